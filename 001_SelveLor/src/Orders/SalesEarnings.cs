using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using A_Searcher = SelveLor.Classes.A_Searcher;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Orders
{
    /// <summary>
    /// The earnings of the sales by their costs (Classes.Items.SalesEarnings: each sold line with the cost
    /// it was linked to and the supplier of that cost) between two dates, filtered by the customer, the
    /// supplier, the project, the place, the store or the manual number (filterType: the index of the
    /// first filter), and by an item; the totals of the sales, the costs and the
    /// profit under the rows. A double click opens the invoice.
    /// </summary>
    public class SalesEarnings : Style.PlainScreen
    {
        static readonly string[] filters = { "Account", "Supplier", "Project", "Place", "Store", "ManualId" };
        static readonly string[] searchers = { "Account", "Account", "Project", "Place", "Store", "" };
        readonly DateTimePicker date1, date2;
        readonly ComboBox cmb_Filter;
        readonly TextBox txt_FilterStr, txt_ItemStr, txt_Total, txt_Cost, txt_Profit;
        readonly Label lbl_FilterId = new Label { Name = "lbl_FilterId" }, lbl_ItemId = new Label { Name = "lbl_ItemId" };
        readonly A_Searcher filterSearcher;

        public SalesEarnings(int filterType) : base(Functions.getLangStr("SalesEarnings"), 2)
        {
            date1 = Date("date1", Functions.getLangStr("FromDate"));
            date2 = Date("date2", Functions.getLangStr("ToDate"));
            date1.Value = DateTime.Today.AddMonths(-1);
            cmb_Filter = Combo("cmb_Filter", Functions.getLangStr("SearchBy"));
            cmb_Filter.Items.AddRange(filters.Select(f => (object)Functions.getLangStr(f)).ToArray());
            txt_FilterStr = Box("txt_FilterStr", "");
            lbl_FilterId.Visible = false;
            P1.Controls.Add(lbl_FilterId);
            filterSearcher = new A_Searcher(P1, PP, txt_FilterStr, lbl_FilterId, lbl_FilterId, null, "Account");
            txt_ItemStr = Searcher("txt_ItemStr", Functions.getLangStr("ItemName"), lbl_ItemId, "Item");
            txt_Total = Box("txt_Total", Functions.getLangStr("TotalPrice"));
            txt_Cost = Box("txt_Cost", Functions.getLangStr("TotalCost"));
            txt_Profit = Box("txt_Profit", Functions.getLangStr("Profit"));
            foreach (TextBox box in new[] { txt_Total, txt_Cost, txt_Profit }) box.ReadOnly = true;
            cmb_Filter.SelectedIndexChanged += (s, e) =>
            {
                filterSearcher.theType = searchers[cmb_Filter.SelectedIndex];
                txt_FilterStr.Text = lbl_FilterId.Text = "";
            };
            cmb_Filter.SelectedIndex = Math.Min(Math.Max(filterType, 0), filters.Length - 1);
            Button("btn_Show", Functions.getLangStr("Show"), Resources.FunSearch, ShowRows);
            BackButton(Functions.getLangStr("Back"));
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            Welcome.Globals.GlobalVars.idParameter = Cell(row, 0);
            Open("InvoicesEdit", Functions.getLangStr("InvoiceEdit"));
        }

        void ShowRows()
        {
            string filter = filters[cmb_Filter.SelectedIndex];
            string item = lbl_ItemId.Text;
            DataTable rows = Classes.Items.SalesEarnings(date1.Value, date2.Value, filter, item,
                filter == "ManualId" ? "" : lbl_FilterId.Text, filter == "ManualId" ? txt_FilterStr.Text.Trim() : "", item == "" ? "" : Classes.Items.retreiveItemType(item));
            Fill(rows, rows.Columns[0].ColumnName);
            txt_Total.Text = rows.Rows.Cast<DataRow>().Sum(r => Number(r["السعر الكلي"])).ToString("0.00");
            txt_Cost.Text = rows.Rows.Cast<DataRow>().Sum(r => Number(r["التكلفة الكلية"])).ToString("0.00");
            txt_Profit.Text = rows.Rows.Cast<DataRow>().Sum(r => Number(r["صافي الربح"])).ToString("0.00");
        }
    }
}
