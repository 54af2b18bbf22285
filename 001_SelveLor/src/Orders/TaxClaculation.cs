/*
 * Lets the user pick a year and month and tick which purchases and tax entries count toward that
 * month's tax. LoadMonth fetches the three tables, turns the status columns of purchases and
 * entries into check boxes, and remembers which were already ticked. ShowKind puts one table in
 * the grid, and each committed tick recomputes the totals. Save sends both the ticked ids and the
 * previously counted ids that are now unticked, then reloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Orders
{
    /// <summary>
    /// The tax of a month (table taxcalculations): the month's sales with the tax they hold
    /// (Invoices.GetInvoicesByMonth "Sell"), the purchases and the tax entries (journal entries of
    /// kind TAX, Money.GetMoneyForMonthAndYear) that are free or counted in this month, each ticked to
    /// count it here and saved (Invoices.AttatchBuyInvoicesWithDate, Money.AttatchTransActionWithDate).
    /// The totals: the sales' tax, the ticked purchases' tax, the ticked entries' tax and what is due
    /// (the sales' less the others).
    /// </summary>
    public class TaxClaculation : Style.PlainScreen
    {
        readonly TextBox txt_Year, txt_SellTax, txt_BuyTax, txt_EntriesTax, txt_Due;
        readonly ComboBox cmb_Month, cmb_Kind;
        DataTable sales = new DataTable(), purchases = new DataTable(), entries = new DataTable();
        // The ids that were counted in the month when it was shown: a tick taken off them frees them.
        List<string> buyCounted = new List<string>(), entriesCounted = new List<string>();

        public TaxClaculation() : base(Functions.getLangStr("TaxCalculation"), 2)
        {
            txt_Year = Box("txt_Year", Functions.getLangStr("Year"));
            txt_Year.Text = DateTime.Today.Year.ToString();
            cmb_Month = Combo("cmb_Month", Functions.getLangStr("Month"));
            cmb_Month.Items.AddRange(Enumerable.Range(1, 12).Select(m => (object)m.ToString()).ToArray());
            cmb_Month.SelectedIndex = DateTime.Today.Month - 1;
            cmb_Kind = Combo("cmb_Kind", Functions.getLangStr("Show"));
            cmb_Kind.Items.AddRange(new object[] { Functions.getLangStr("Sales"), Functions.getLangStr("Purchases"), Functions.getLangStr("TaxEntries") });
            txt_SellTax = Box("txt_SellTax", Functions.getLangStr("SalesTax"));
            txt_BuyTax = Box("txt_BuyTax", Functions.getLangStr("PurchasesTax"));
            txt_EntriesTax = Box("txt_EntriesTax", Functions.getLangStr("TaxEntries"));
            txt_Due = Box("txt_Due", Functions.getLangStr("TaxDue"));
            foreach (TextBox box in new[] { txt_SellTax, txt_BuyTax, txt_EntriesTax, txt_Due }) box.ReadOnly = true;
            dgv.ReadOnly = false;
            Button("btn_Show", Functions.getLangStr("Show"), Resources.FunSearch, LoadMonth);
            Button("btn_Save", Functions.getLangStr("Save"), Resources.FunSave, Save);
            BackButton(Functions.getLangStr("Back"));
            cmb_Kind.SelectedIndexChanged += (s, e) => ShowKind();
            dgv.CellValueChanged += (s, e) => Totals();
            // Commits a check-box edit at once, so CellValueChanged fires on the click and the
            // totals update without leaving the cell.
            dgv.CurrentCellDirtyStateChanged += (s, e) => { if (dgv.IsCurrentCellDirty) dgv.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            LoadMonth();
        }

        /// <summary>
        /// The month is 1-based: index 0 gives "1".
        /// </summary>
        string Month => (cmb_Month.SelectedIndex + 1).ToString();

        void LoadMonth()
        {
            int year;
            // A non-numeric year shows a message and keeps the tables already loaded.
            if (!int.TryParse(txt_Year.Text, out year))
            {
                Message(Functions.getLangStr("FillAllFields"));
                return;
            }
            sales = Classes.Invoices.GetInvoicesByMonth("Sell", txt_Year.Text, Month);
            // The status column is named "Status" for invoices and "status" for money entries.
            purchases = Ticks(Classes.Invoices.GetInvoicesByMonth("Buy", txt_Year.Text, Month), "Status");
            entries = Ticks(Classes.Money.GetMoneyForMonthAndYear(txt_Year.Text, Month), "status");
            buyCounted = Ids(purchases, 1);
            entriesCounted = Ids(entries, 1);
            // Setting SelectedIndex to 0 fires SelectedIndexChanged, which calls ShowKind. When
            // the index is already 0 the event does not fire, so ShowKind is called directly.
            if (cmb_Kind.SelectedIndex == 0) ShowKind();
            else cmb_Kind.SelectedIndex = 0;
        }

        /// <summary>The table with its status column as ticks.</summary>
        static DataTable Ticks(DataTable table, string column)
        {
            // Clone copies the schema without rows, so the status column's type can become bool
            // before any row is added. Each stored value that is not zero becomes true.
            DataTable ticks = table.Clone();
            ticks.Columns[column].DataType = typeof(bool);
            foreach (DataRow row in table.Rows)
                ticks.Rows.Add(row.ItemArray.Select((v, i) => i == table.Columns[column].Ordinal ? (object)(Convert.ToInt64(v) != 0) : v).ToArray());
            return ticks;
        }

        /// <summary>
        /// The tick is read from column 0, so the status column must come first. Passing ticked =
        /// false returns the unticked ids.
        /// </summary>
        static List<string> Ids(DataTable table, int idColumn, bool ticked = true) =>
            table.Rows.Cast<DataRow>().Where(r => (bool)r[0] == ticked).Select(r => r[idColumn].ToString()).ToList();

        void ShowKind()
        {
            // A selection of -1 falls back to the sales table.
            dgv.DataSource = new[] { sales, purchases, entries }[Math.Max(cmb_Kind.SelectedIndex, 0)];
            // Only column 0, the tick, is editable, and nothing is editable for sales.
            foreach (DataGridViewColumn column in dgv.Columns) column.ReadOnly = column.Index != 0 || cmb_Kind.SelectedIndex == 0;
            Totals();
        }

        static double Sum(IEnumerable<DataRow> rows, string column) => rows.Sum(r => Number(r[column]));

        void Totals()
        {
            // All sales count, but only ticked purchases and entries. Due is sales less both: 500
            // - 120 - 30 = 350.
            double sell = Sum(sales.Rows.Cast<DataRow>(), "الضريبة"), buy = Sum(purchases.Rows.Cast<DataRow>().Where(r => (bool)r[0]), "الضريبة"),
                taxEntries = Sum(entries.Rows.Cast<DataRow>().Where(r => (bool)r[0]), "الضريبة");
            txt_SellTax.Text = sell.ToString("0.00");
            txt_BuyTax.Text = buy.ToString("0.00");
            txt_EntriesTax.Text = taxEntries.ToString("0.00");
            txt_Due.Text = (sell - buy - taxEntries).ToString("0.00");
        }

        void Save()
        {
            // Pushes any pending cell edit into the table before the ticks are read.
            dgv.EndEdit();
            List<string> buy = Ids(purchases, 1), taxEntries = Ids(entries, 1);
            // Ids that were counted at load and are now unticked are freed. Counted {A, B} and
            // ticked {B, C} attach B and C and free A. If the invoices call fails, && skips saving
            // the entries.
            bool saved = Classes.Invoices.AttatchBuyInvoicesWithDate(buy, buyCounted.Except(buy).ToList(), txt_Year.Text, Month)
                && Classes.Money.AttatchTransActionWithDate(taxEntries, entriesCounted.Except(taxEntries).ToList(), txt_Year.Text, Month);
            Message(Functions.getLangStr(saved ? "SavedSuccessfully" : "SaveError"), !saved);
            // Reloading resets buyCounted and entriesCounted to what was just saved.
            LoadMonth();
        }
    }
}
