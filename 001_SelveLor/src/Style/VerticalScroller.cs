using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelveLor.Style
{
    /// <summary>
    /// A list of row controls on a panel, one a record and a page of empty rows after them for new
    /// records, stacked from the top and scrolled a row at a time by the up and down pictures.
    /// The type string names the rows' class (RowTypes); a row's constructor takes, in its own
    /// order, the row's index, the panel, the record (null for an empty row) and the objects
    /// handed to the scroller, each matched by its type.
    /// </summary>
    public class VerticalScroller
    {
        /// <summary>The row class of each type string.</summary>
        public static readonly Dictionary<string, string> RowTypes = new Dictionary<string, string>
        {
            { "Stage2", "SelveLor.Itqan2024.Production.Stage2.Stage2LeftControl" },
            { "Stage2Right", "SelveLor.Itqan2024.Production.Stage2.Stage2RightControl" },
            { "Stage3", "SelveLor.Itqan2024.Production.Stage3.Stage3LeftControl" },
            { "Stage3Right", "SelveLor.Itqan2024.Production.Stage3.Stage3RightControl" },
            { "SubItemGatheringPro", "SelveLor.Itqan2024.Production.SubItemProdControl" },
            { "SubItemAlmPro", "SelveLor.Itqan2024.Production.SubItemAlmProdControl" },
            { "SubItemGathering", "SelveLor.Itqan2024.Controls.SubItemFolder.SubItemControl" },
            { "SubItemAlm", "SelveLor.Itqan2024.Controls.SubItemAlmFolder.SubItemAlmControl" },
            { "InvoiceCost24", "SelveLor.Itqan2024.Helper24.Cost.Cost24Control" },
            { "SubItem", "SelveLor.Itqan2024.SubItem.QCControl" },
            { "SubItemCustom", "SelveLor.Itqan2024.SubItem.QCCustomControl" },
        };

        public List<Control> MyControl = new List<Control>();
        /// <summary>What the rows take besides their index, panel and record (the screen, the parent row...).</summary>
        public object[] objects = new object[0];
        /// <summary>The number of rows.</summary>
        public int rscindex;
        /// <summary>The rows that a page shows.</summary>
        public int NumofP2Records;
        int idx;
        readonly Control panel;
        readonly PictureBox Scroll_U, Scroll_D;
        readonly string Formname;
        readonly Label LineLabel;

        public VerticalScroller(Control panel, PictureBox ScrollUpButton, PictureBox ScrollDownButton, string Formname, int NumP2Rec, Form form, bool IsLabel = false, Label LineLabel = null)
        {
            this.panel = panel;
            this.Formname = Formname;
            NumofP2Records = NumP2Rec;
            this.LineLabel = IsLabel ? LineLabel : null;
            Scroll_U = ScrollUpButton;
            Scroll_D = ScrollDownButton;
            if (Scroll_U != null) Scroll_U.MouseDown += (s, e) => Scroll(-1);
            if (Scroll_D != null) Scroll_D.MouseDown += (s, e) => Scroll(1);
            panel.MouseWheel += (s, e) => Scroll(e.Delta > 0 ? -1 : 1);
        }

        /// <summary>Makes a row for each record, then a page of empty rows.</summary>
        public void LoadData<T>(List<T> records, object unused = null)
        {
            Clear();
            Type rowType = Type.GetType(RowTypes[Formname] + ", " + typeof(VerticalScroller).Assembly.FullName, true);
            foreach (T record in records ?? new List<T>())
                AddRow(rowType, record, typeof(T));
            for (int i = 0; i < Math.Max(NumofP2Records, 1); i++)
                AddRow(rowType, null, typeof(T));
            orderItems();
        }

        void AddRow(Type rowType, object record, Type recordType)
        {
            ConstructorInfo ctor = rowType.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var extra = new List<object>(objects ?? new object[0]);
            bool indexGiven = false, panelGiven = false, recordGiven = false;
            object[] args = ctor.GetParameters().Select(p =>
            {
                if (!indexGiven && p.ParameterType == typeof(int)) { indexGiven = true; return (object)rscindex; }
                if (!panelGiven && p.ParameterType.IsAssignableFrom(typeof(Panel)) && p.ParameterType != typeof(object)) { panelGiven = true; return panel; }
                if (!recordGiven && p.ParameterType.IsAssignableFrom(recordType) && p.ParameterType != typeof(object)) { recordGiven = true; return record; }
                object given = extra.FirstOrDefault(o => o != null && p.ParameterType.IsInstanceOfType(o));
                if (given != null) { extra.Remove(given); return given; }
                return p.HasDefaultValue ? p.DefaultValue : null;
            }).ToArray();
            Control row = (Control)ctor.Invoke(args);
            row.Width = panel.Width;
            row.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            MyControl.Add(row);
            panel.Controls.Add(row);
            rscindex++;
        }

        public void Clear()
        {
            foreach (Control row in MyControl)
            {
                panel.Controls.Remove(row);
                row.Dispose();
            }
            MyControl.Clear();
            rscindex = 0;
            idx = 0;
        }

        /// <summary>Stacks the rows from the row at the top of the page.</summary>
        public async Task orderItems()
        {
            int top = 0;
            for (int i = 0; i < MyControl.Count; i++)
            {
                MyControl[i].Visible = i >= idx;
                if (i < idx) continue;
                MyControl[i].Top = top;
                MyControl[i].Width = panel.Width;
                top += MyControl[i].Height;
            }
            if (LineLabel != null && Scroll_U != null && Scroll_D != null)
            {
                LineLabel.Top = Scroll_U.Bottom + 2;
                LineLabel.Height = Math.Max(0, Scroll_D.Top - Scroll_U.Bottom - 4);
            }
        }

        void Scroll(int step)
        {
            int next = idx + step;
            if (next < 0 || next > Math.Max(0, rscindex - NumofP2Records))
                return;
            idx = next;
            orderItems();
        }
    }
}
