/*
 * Lists the stock still unsold, by item and store, from table costlinking and valued at each
 * link's own cost, in a grid on panel PP with the sum beneath it. The store box is a searcher that
 * writes the chosen store's id into the hidden lbl_StoreId. Each change of that label re-runs
 * ShowRows, and an empty id means all stores.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Style;

namespace SelveLor.Forms24
{
    /// <summary>
    /// The value of the stock by the 2024 costs (table CostLinking): for each item in each store (or
    /// the chosen store), what the closed purchases and returned sales brought in and is not sold
    /// yet, at the cost it came in at, with the total.
    /// </summary>
    public class InventoryValue : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public readonly DataGridView dgv = new DataGridView { Name = "dgv", Bounds = new Rectangle(20, 110, 850, 340) };
        public readonly TextBox txt_Store = new TextBox { Name = "txt_Store", Bounds = new Rectangle(680, 27, 160, 25) };
        public readonly Label lbl_StoreId = new Label { Name = "lbl_StoreId", Visible = false };
        public readonly Label lbl_Total = new Label { Name = "lbl_Total", Bounds = new Rectangle(20, 452, 850, 30), ForeColor = Color.White };

        public InventoryValue()
        {
            Panel P1 = ControlsStyle.TitledPanel(PP, "قيمة المخزون", 60, dgv, lbl_Total);
            P1.Controls.AddRange(new Control[] { new Label { Text = "المخزن", Bounds = new Rectangle(680, 3, 160, 22), ForeColor = Color.White }, txt_Store, lbl_StoreId });
            new A_Searcher(P1, PP, txt_Store, lbl_StoreId, lbl_StoreId, null, "Store");
            // Choosing a store reloads the grid through this label's change event.
            lbl_StoreId.TextChanged += (s, e) => ShowRows();
            ControlsStyle.FormatDgv(dgv, false, false, false, true);
            ControlsStyle.ShowBackButtons(PP, ShowRows);
            ShowRows();
        }

        public void ShowRows()
        {
            // The command is shared through MySQLClass.cmd1, so its parameters are cleared both
            // before and after this query.
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@StoreId", lbl_StoreId.Text);
            // Each link adds Quantity - Used at its own Cost, e.g. 10 in and 4 used at 2.5 adds 6
            // units worth 15. Only links of purchases and returned sales count, rows are grouped
            // by item and by the store of the invoice line, and groups with nothing left are
            // dropped. With no store chosen, links without a matching line or store still count,
            // under an empty store name.
            cmd.CommandText = "SELECT cl.theItemId AS 'رقم الصنف', it.ItemString AS 'الصنف', IFNULL(st.StoreString, '') AS 'المخزن', " +
                "ROUND(SUM(cl.Quantity - cl.Used), 3) AS 'الكمية', ROUND(SUM((cl.Quantity - cl.Used) * cl.Cost), 2) AS 'القيمة' " +
                "FROM costlinking AS cl JOIN items AS it ON it.ItemId = cl.theItemId " +
                "LEFT JOIN invoicesdet AS idet ON idet.theInvoiceId = cl.InvId AND idet.DetId = cl.DetId " +
                "LEFT JOIN stores AS st ON st.StoreId = idet.StoreId " +
                "WHERE cl.InvType IN ('Buy', 'ReturnSell') AND (@StoreId = '' OR idet.StoreId = @StoreId) " +
                "GROUP BY cl.theItemId, idet.StoreId HAVING SUM(cl.Quantity - cl.Used) > 0 ORDER BY it.ItemString;";
            DataTable rows = new DataTable();
            new MySqlDataAdapter(cmd).Fill(rows);
            cmd.Parameters.Clear();
            dgv.DataSource = rows;
            // The total adds up the already rounded group values, so it can differ slightly from
            // rounding the exact sum; an empty result gives 0.
            lbl_Total.Text = "قيمة المخزون: " + Math.Round(rows.Rows.Cast<DataRow>().Sum(r => Convert.ToDouble(r["القيمة"])), 2);
        }
    }
}
