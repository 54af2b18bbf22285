using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Style;

namespace SelveLor.Itqan2024.Helper24
{
    /// <summary>
    /// A table shown in a window (the quantities of an item's parts or profiles), under its title.
    /// </summary>
    public class SDGV : Form
    {
        public DataGridView dgv_Stores = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };

        public SDGV(DataTable dt, string[] numberColumnNames = null, string[] dateColumnNames = null, string[] stringColumnNames = null)
        {
            Text = stringColumnNames == null ? "" : string.Join(" ", stringColumnNames);
            StartPosition = FormStartPosition.CenterScreen;
            RightToLeft = RightToLeft.Yes;
            Size = new Size(700, 450);
            Controls.Add(dgv_Stores);
            dgv_Stores.DataSource = dt;
        }

        /// <summary>The columns fill the width; the columns named are wider.</summary>
        public void FillDgvFit(DataGridView dgv, string[] wideColumns)
        {
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (DataGridViewColumn column in dgv.Columns)
                column.FillWeight = wideColumns != null && wideColumns.Contains(column.Name) ? 300 : 100;
        }
    }

    /// <summary>
    /// Serial numbers pasted one a line, to find their items.
    /// </summary>
    public class SerialSearcherPanel : Form
    {
        public TextBox txt_SerialsLines = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

        public SerialSearcherPanel()
        {
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(400, 450);
            var ok = new Button { Text = "موافق", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Height = 35 };
            Controls.Add(txt_SerialsLines);
            Controls.Add(ok);
            AcceptButton = null;
        }
    }
}
