/*
 * Builds a list of chosen items and shows a report of their buying prices over the grid. Picking
 * an item in the item searcher sets lbl_ItemId, and its TextChanged handler adds the item to both
 * the items list and the grid. Remove takes the current row out of both, so the two stay in step.
 * Show checks the inputs, then loads the report with rows from Classes.InvoicesDet.OrderBestPrice.
 * Back hides a shown report first, and closes the tab only when no report is showing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Orders.OrderBestPrice
{
    /// <summary>
    /// The best buying prices of items (InvoicesDet.OrderBestPrice): the items are added to the list one
    /// by one; the report shows for each the first prices it was bought at (how many: the count), the
    /// lowest or the highest first, each with its supplier, of one supplier when one is chosen.
    /// </summary>
    public class OrderBestPrice : Style.PlainScreen
    {
        readonly TextBox txt_ItemStr, txt_AccStr, txt_Count;
        readonly Label lbl_ItemId = new Label { Name = "lbl_ItemId" }, lbl_AccId = new Label { Name = "lbl_AccId" };
        readonly ComboBox cmb_Order;
        /// <summary>
        /// Mirrors the ids in the grid's hidden column 0; it blocks duplicates and supplies the
        /// comma list sent to the report query.
        /// </summary>
        readonly List<string> items = new List<string>();
        public ReportViewer report = new ReportViewer { Name = "report", Visible = false };

        public OrderBestPrice() : base(Functions.getLangStr("OrderBestPrice"), 2)
        {
            txt_ItemStr = Searcher("txt_ItemStr", Functions.getLangStr("ItemName"), lbl_ItemId, "Item");
            txt_AccStr = Searcher("txt_AccStr", Functions.getLangStr("Supplier"), lbl_AccId, "Account");
            txt_Count = Box("txt_Count", Functions.getLangStr("Count"));
            // The count defaults to 3 prices per item.
            txt_Count.Text = "3";
            cmb_Order = Combo("cmb_Order", Functions.getLangStr("Order"));
            cmb_Order.Items.AddRange(new object[] { Functions.getLangStr("LowestPrice"), Functions.getLangStr("HighestPrice") });
            cmb_Order.SelectedIndex = 0;
            dgv.Columns.Add("ItemId", "");
            dgv.Columns.Add("ItemName", Functions.getLangStr("ItemName"));
            dgv.Columns[0].Visible = false;
            // The viewer takes the grid's bounds so that, once brought to front, it covers the
            // grid exactly.
            report.Bounds = dgv.Bounds;
            PP.Controls.Add(report);
            // Runs every time the searcher writes a new id into the label, which is the only path
            // that adds an item.
            lbl_ItemId.TextChanged += (s, e) => AddItem();
            Button("btn_Show", Functions.getLangStr("Show"), Resources.FunSearch, ShowReport);
            Button("btn_Remove", Functions.getLangStr("Remove"), Resources.DeleteIco, () =>
            {
                if (dgv.CurrentRow == null) return;
                // Removal is by the id in the hidden column, so the list and the grid lose the
                // same item.
                items.Remove(Cell(dgv.CurrentRow, 0));
                dgv.Rows.Remove(dgv.CurrentRow);
            });
            Button("btn_Back", Functions.getLangStr("Back"), Resources.FunBack, () =>
            {
                if (report.Visible) report.Visible = false;
                else Welcome.StartForm.myHome.TabClose(false);
            });
        }

        /// <summary>The chosen item goes to the list once.</summary>
        void AddItem()
        {
            string id = lbl_ItemId.Text;
            // An empty id (a cleared searcher) or an id already listed is ignored, so each item
            // appears at most once.
            if (id == "" || items.Contains(id)) return;
            items.Add(id);
            dgv.Rows.Add(id, Classes.Items.retreiveItemString(id));
        }

        void ShowReport()
        {
            int count;
            // The count must parse as a whole number of at least 1; "0", "-2" or "abc" show the
            // fill-all-fields message, as does an empty list.
            if (items.Count == 0 || !int.TryParse(txt_Count.Text, out count) || count < 1)
            {
                Message(Functions.getLangStr("FillAllFields"));
                return;
            }
            // Reset clears the viewer's previous report before a new definition and data source
            // are set, so each Show starts fresh.
            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.OrderBestPriceReport.rdlc";
            report.LocalReport.DisplayName = Functions.getLangStr("OrderBestPrice");
            report.LocalReport.DataSources.Clear();
            // For example, items "12" and "40" with count 3 and lowest first pass "12,40", "3",
            // "ASC"; with no supplier chosen, lbl_AccId's text is passed as it stands.
            report.LocalReport.DataSources.Add(new ReportDataSource("DS",
                Classes.InvoicesDet.OrderBestPrice(string.Join(",", items), count.ToString(), cmb_Order.SelectedIndex == 0 ? "ASC" : "DESC", lbl_AccId.Text)));
            report.RefreshReport();
            report.Visible = true;
            report.BringToFront();
        }
    }
}
