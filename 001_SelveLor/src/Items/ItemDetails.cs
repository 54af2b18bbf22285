/*
 * Builds an item's movement table between two dates. The first row holds the balance of every
 * earlier line of the item, for the chosen account or for all accounts when the account label is
 * empty. Each line in the range follows, in date, invoice and line order, with its quantity split
 * into in or out and the running balance after it. Both queries share one filter and one parameter
 * list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SelveLor.Global;

namespace SelveLor.Items
{
    /// <summary>
    /// An item's movement (حركة صنف, MainForm's "ItemsDetails" and "ItemsDetailsEdit" + an account; the
    /// invoices' line menus open it for "D" + the item's id): each invoice line of the item between two
    /// dates, of one account or all, with what came in and went out and the balance after it, starting
    /// from the balance before the first date.
    /// </summary>
    public class ItemDetails : Style.PlainScreen
    {
        readonly Label lbl_ItemId, lbl_AccountId;
        readonly DateTimePicker dtp_From, dtp_To;

        public ItemDetails(string itemId, string accountId) : base("", 2)
        {
            lbl_ItemId = Account("Item", "الصنف", "item");
            lbl_AccountId = Account("Account", Functions.getLangStr("AccountName", ""), "Account");
            dtp_From = Date("dtp_From", "من تاريخ", DateTime.Today.AddMonths(-1));
            // Ends one second before tomorrow, so today's lines fall inside the BETWEEN.
            dtp_To = Date("dtp_To", "إلى تاريخ", DateTime.Today.AddDays(1).AddSeconds(-1));
            Field("", lbl_Total);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            BackButton(Functions.getLangStr("Back", ""));
            itemId = itemId ?? "";
            // Only one leading "D" is removed; an id without it is used as it is.
            itemId = itemId.StartsWith("D") ? itemId.Substring(1) : itemId;
            SetAccount(lbl_ItemId, itemId, Classes.Items.retreiveItemString(itemId));
            SetAccount(lbl_AccountId, accountId);
            if (lbl_ItemId.Text != "") ShowRows();
        }

        void ShowRows()
        {
            const string filter = "FROM invoicesdet AS d JOIN invoices AS i ON i.InvoiceId = d.theInvoiceId WHERE d.theItemId = @item AND (@acc = '' OR i.theAccountId = @acc) ";
            object[] values = { "@item", lbl_ItemId.Text, "@acc", lbl_AccountId.Text, "@from", dtp_From.Value, "@to", dtp_To.Value };
            // IFNULL gives 0 when no earlier line exists, so the opening balance is never DBNull.
            double balance = Convert.ToDouble(Table("SELECT IFNULL(SUM(d.Quantity), 0) " + filter + "AND i.InvoiceDate < @from;", values).Rows[0][0]);
            // The filter holds one WHERE, so Replace puts the accounts join just before it; LEFT
            // JOIN keeps lines with no account row, shown with an empty name.
            DataTable lines = Table("SELECT i.InvoiceId, DATE_FORMAT(i.InvoiceDate, '%Y-%m-%d'), i.InvoiceType, IFNULL(a.AccountString, ''), d.Quantity, d.Price " +
                filter.Replace("WHERE", "LEFT JOIN accounts AS a ON a.AccountId = i.theAccountId WHERE") + "AND i.InvoiceDate BETWEEN @from AND @to ORDER BY i.InvoiceDate, i.InvoiceId, d.DetId;",
                values);
            DataTable dt = new DataTable();
            foreach (string c in new[] { "رقم الفاتورة", "التاريخ", "النوع", "الحساب", "وارد", "صادر", "السعر", "الرصيد" }) dt.Columns.Add(c);
            dt.Rows.Add("", "", "رصيد سابق", "", "", "", "", Math.Round(balance, 3));
            foreach (DataRow r in lines.Rows)
            {
                double quantity = Convert.ToDouble(r[4]);
                // Example: an opening balance of 10, then -3, shows 3 as out with balance 7; then
                // +5 shows 5 as in with balance 12. A zero quantity leaves both columns empty.
                balance += quantity;
                dt.Rows.Add(r[0], r[1], Functions.getLangStr(r[2].ToString()), r[3], quantity > 0 ? Math.Round(quantity, 3).ToString() : "",
                    quantity < 0 ? Math.Round(-quantity, 3).ToString() : "", r[5], Math.Round(balance, 3));
            }
            dgv.DataSource = dt;
            lbl_Total.Text = "الرصيد: " + Math.Round(balance, 3);
        }
    }
}
