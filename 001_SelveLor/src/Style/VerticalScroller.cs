using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelveLor.Style
{
    /// <summary>
    /// The rows of a list in a panel, NumofP2Records of them shown at a time, with an up and a down
    /// arrow and the wheel over the panel. Each row is the row control of the scroller's kind, made with its number, the panel,
    /// its item (null for an empty row) and, when it takes them, the objects the screen set.
    /// Scrolling down past the last row adds an empty one when the rows may grow (IsLabel).
    /// </summary>
    public class VerticalScroller
    {
        /// <summary>The row control of each kind of list.</summary>
        static readonly Dictionary<string, string> RowTypes = new Dictionary<string, string>
        {
            { "ByHand", "SelveLor.Money.MByHand.ByHandControl" },
            { "CashDelivery", "SelveLor.Items.CashDelivery.QCControl" },
            { "ItemAccAllowed", "SelveLor.Items.ItemAccountAllowed.QCControl" },
            { "Kasia", "SelveLor.Kasia.kasiaControl" },
            { Global.Enums.MoneyType.KasiaDain.ToString(), "SelveLor.Kasia.DainControl" },
            { "ItemAccounts", "SelveLor.Items.ItemControls.ItemAccsControl" },
            { "ItemProp", "SelveLor.Items.ItemControls.ItemPropControl" },
            { "ItemShoes", "SelveLor.Items.ItemControls.ItemShoesControl" },
            { "ItemShoesNew", "SelveLor.Items.ItemControls.ItemShoesNewControl" },
            { "ItemUnitEquivalent", "SelveLor.Items.ItemControls.ItemUnitEquivalentControl" },
            { "ItemsProduction", "SelveLor.Items.ItemControls.ItemProductionControl" },
            { "ItemGathering", "SelveLor.Items.ItemControls.ItemGatheringControl" },
            { "ItemsAccessory", "SelveLor.Items.ItemControls.ItemAccessoryControl" },
            { "ItemShoesStages", "SelveLor.Items.ItemControls.ItemShoesStagesControl" },
            { "ItemsStores", "SelveLor.Items.ItemControls.ItemStoresControl" },
            { "TReports", "SelveLor.LabReports.ReportsController.ReportsControl" },
            { "TComponents", "SelveLor.LabReports.ComponentsController.ComponentsControl" },
            { "TNormalRange", "SelveLor.LabReports.NormalRangeController.NormalRangeControl" },
            { "TDropDownList", "SelveLor.LabReports.DropDownListController.DropDownListControl" },
            { "AccountsReports", "SelveLor.LabReports.AccountsReportsController.AccountsReportsControl" },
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

        readonly Control panel;
        readonly PictureBox up, down;
        readonly string kind;
        readonly bool grows;
        int first;

        public List<Control> MyControl = new List<Control>();
        /// <summary>How many rows there are.</summary>
        public int rscindex;
        public int NumofP2Records;
        /// <summary>What the screen gives its rows beside their item (see the row controls' constructors).</summary>
        public object[] objects = new object[0];

        public VerticalScroller(Control panel, PictureBox ScrollUpButton, PictureBox ScrollDownButton, string Formname, int NumP2Rec, Form form, bool IsLabel = false, Label LineLabel = null)
        {
            this.panel = panel;
            up = ScrollUpButton;
            down = ScrollDownButton;
            kind = Formname;
            NumofP2Records = NumP2Rec;
            grows = IsLabel;
            if (up != null) up.Click += Scroll_U_Click;
            if (down != null) down.Click += Scroll_D_Click;
            panel.MouseWheel += (s, e) => { if (e.Delta > 0) Scroll_U_Click(null, null); else Scroll_D_Click(null, null); };
        }

        /// <summary>The lists of the lab reports' screens (class_name their kind, index the rows shown), whose rows may grow.</summary>
        public VerticalScroller(Control panel, PictureBox ScrollUpButton, PictureBox ScrollDownButton, int index, string class_name, Form form)
            : this(panel, ScrollUpButton, ScrollDownButton, class_name, index, form, true)
        {
        }

        public void LoadData(System.Collections.IList li) => LoadData(li.Cast<object>().ToList());

        /// <summary>A row for each item, and empty rows to fill the panel when the rows may grow.</summary>
        public void LoadData<T>(List<T> items, object unused = null)
        {
            Clear();
            // A kind whose row control the port has not got yet shows no rows.
            if (!RowTypes.ContainsKey(kind))
                return;
            foreach (T item in items) Add(item);
            while (grows && rscindex < NumofP2Records) Add(null);
            orderItems();
        }

        private Control Add(object item)
        {
            Type type = typeof(VerticalScroller).Assembly.GetType(RowTypes[kind]);
            var args = new List<object> { rscindex, panel, item };
            // A row of two kinds of item (the gathering's) has a constructor for each.
            var ctor = type.GetConstructors().OrderBy(c => item != null && !c.GetParameters().Any(p => p.ParameterType.IsInstanceOfType(item))).FirstOrDefault(c => c.GetParameters().Length == 3 + objects.Length)
                ?? type.GetConstructors().First(c => c.GetParameters().Length == 3);
            args.AddRange(objects.Take(ctor.GetParameters().Length - 3));
            // Each parameter takes the first of these of its type (a row that takes the screen
            // before the panel, as Cost24Control does), else the empty item.
            var left = new List<object>(args);
            object[] ordered = ctor.GetParameters().Select(p =>
            {
                object a = left.FirstOrDefault(o => o != null && p.ParameterType.IsInstanceOfType(o)) ?? left.FirstOrDefault(o => o == null);
                left.Remove(a);
                return a;
            }).ToArray();
            Control row = (Control)ctor.Invoke(ordered);
            row.Width = panel.Width;
            panel.Controls.Add(row);
            MyControl.Add(row);
            rscindex++;
            return row;
        }

        public void Clear()
        {
            foreach (Control row in MyControl)
            {
                panel.Controls.Remove(row);
                row.Dispose();
            }
            MyControl.Clear();
            rscindex = first = 0;
        }

        public void Scroll_D_Click(object sender, EventArgs e)
        {
            if (first + NumofP2Records >= rscindex)
            {
                if (!grows || !RowTypes.ContainsKey(kind)) return;
                Add(null);
            }
            if (rscindex > NumofP2Records) first++;
            orderItems();
        }

        public void Scroll_U_Click(object sender, EventArgs e)
        {
            if (first > 0) first--;
            orderItems();
        }

        /// <summary>Shows the rows from the first one in view, one under the other.</summary>
        public void orderItems()
        {
            int top = 0;
            for (int i = 0; i < MyControl.Count; i++)
            {
                bool shown = i >= first && i < first + NumofP2Records;
                MyControl[i].Visible = shown;
                if (!shown) continue;
                MyControl[i].Top = top;
                MyControl[i].Left = 0;
                top += MyControl[i].Height;
            }
        }

        /// <summary>Shows NumofP2Records rows now.</summary>
        public Task Refresh(int NumofP2Records)
        {
            this.NumofP2Records = NumofP2Records;
            first = Math.Max(0, Math.Min(first, rscindex - NumofP2Records));
            orderItems();
            return Task.CompletedTask;
        }
    }
}
