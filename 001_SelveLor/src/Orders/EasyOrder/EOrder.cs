/*
 * Makes a one-line sale or purchase invoice. The `sell` flag picks the title, the invoice type and
 * the sign of the quantity. Total keeps the read-only total in step with quantity and price as
 * they are typed. Save builds a Classes.Invoices with a single detail line, hands it to
 * InsertInvoice, and then reloads today's list. RowOpened passes the invoice id through
 * GlobalVars.idParameter and opens the invoice edit screen.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Orders.EasyOrder
{
    /// <summary>
    /// The invoice of one item ("فاتورة بصنف"): an account, an item, its quantity and price make a sale
    /// (sell) or a purchase invoice of one line in the user's store, saved with its voucher as the invoice
    /// screens save it (Invoices.InsertInvoice). The day's invoices of the kind are listed under the card.
    /// </summary>
    public class EOrder : Style.PlainScreen
    {
        readonly bool sell;
        readonly TextBox txt_AccStr, txt_ItemStr, txt_Quantity, txt_Price, txt_Total;
        readonly Label lbl_AccId = new Label { Name = "lbl_AccId" }, lbl_ItemId = new Label { Name = "lbl_ItemId" };

        public EOrder(bool sell) : base(Functions.getLangStr(sell ? "EasyOrderSell" : "EasyOrderBuy"), 2)
        {
            this.sell = sell;
            txt_AccStr = Searcher("txt_AccStr", Functions.getLangStr("AccountName"), lbl_AccId, "Account");
            txt_ItemStr = Searcher("txt_ItemStr", Functions.getLangStr("ItemName"), lbl_ItemId, "Item");
            txt_Quantity = Box("txt_Quantity", Functions.getLangStr("Amount"));
            txt_Price = Box("txt_Price", Functions.getLangStr("Price"));
            txt_Total = Box("txt_Total", Functions.getLangStr("TotalPrice"));
            txt_Total.ReadOnly = true;
            txt_Quantity.TextChanged += (s, e) => Total();
            txt_Price.TextChanged += (s, e) => Total();
            Button("btn_Save", Functions.getLangStr("Save"), Resources.FunSave, Save);
            BackButton(Functions.getLangStr("Back"));
            LoadDay();
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            // The id goes through the shared idParameter, set before Open is called.
            Welcome.Globals.GlobalVars.idParameter = Cell(row, 0);
            Open("InvoicesEdit", Functions.getLangStr("InvoiceEdit"));
        }

        void Total()
        {
            double quantity, price;
            // If either box is not a number the total is cleared; 3 at 12.5 gives 37.5.
            txt_Total.Text = double.TryParse(txt_Quantity.Text, out quantity) && double.TryParse(txt_Price.Text, out price) ? (quantity * price).ToString() : "";
        }

        /// <summary>Today's invoices of the kind with their first line.</summary>
        void LoadDay()
        {
            // The invoice id appears twice: first as the row key that Fill gets and RowOpened
            // reads, then shown as #. Only detail line DetId 1 is joined, and the left joins with
            // IFNULL show the raw id when a name is missing. ABS shows a sale's negative quantity
            // as positive. "Today" is the database's CURDATE.
            DataTable rows = Table("SELECT i.InvoiceId, i.InvoiceId AS `#`, IFNULL(a.AccountString, i.theAccountId) AS `" + Functions.getLangStr("AccountName").Replace("`", "") + "`, IFNULL(it.ItemString, d.theItemId) AS `"
                + Functions.getLangStr("ItemName").Replace("`", "") + "`, ABS(d.Quantity) AS `" + Functions.getLangStr("Amount").Replace("`", "") + "`, d.Price AS `" + Functions.getLangStr("Price").Replace("`", "")
                + "`, i.totValue AS `" + Functions.getLangStr("TotalPrice").Replace("`", "") + "` FROM invoices AS i JOIN invoicesdet AS d ON d.theInvoiceId = i.InvoiceId AND d.DetId = 1 " +
                "LEFT JOIN accounts AS a ON a.AccountId = i.theAccountId LEFT JOIN items AS it ON it.ItemId = d.theItemId " +
                "WHERE i.InvoiceType = @Type AND DATE(i.InvoiceDate) = CURDATE() ORDER BY i.InvoiceId DESC;", "@Type", sell ? "Sell" : "Buy");
            Fill(rows, rows.Columns[0].ColumnName);
        }

        void Save()
        {
            double quantity, price;
            // Account and item are required and the quantity must be positive; the price only has
            // to be a number.
            if (lbl_AccId.Text == "" || lbl_ItemId.Text == "" || !double.TryParse(txt_Quantity.Text, out quantity) || quantity <= 0 || !double.TryParse(txt_Price.Text, out price))
            {
                Message(Functions.getLangStr("FillAllFields"));
                return;
            }
            int store;
            // The user's DefStore is used when it is a positive number; anything else falls back
            // to store 1.
            if (!int.TryParse(UserParameter.CurrentUser.DefStore, out store) || store <= 0) store = 1;
            // The date is the moment of saving, and the total is quantity times price, e.g. 3 ×
            // 12.5 = 37.5.
            Classes.Invoices invoice = new Classes.Invoices { invoiceType = sell ? "Sell" : "Buy", theAccountId = lbl_AccId.Text, InvoiceDate = DateTime.Now, totValue = quantity * price };
            // What goes out is a negative quantity, what comes in a positive one.
            invoice.InvoiceDetailList.Add(new Classes.InvoicesDet { DetId = 1, theItemId = lbl_ItemId.Text, Quantity = sell ? -quantity : quantity, Price = price, StoreId = store });
            invoice.InsertInvoice(Enums.FormType._ADD, "", MySQLClass.cmd1, 0, 0, "0", "0", 1, 1, 0, store);
            // The message adds whatever InvoiceId the invoice holds after InsertInvoice; quantity
            // and price are cleared in every case.
            Message(Functions.getLangStr("SavedSuccessfully") + " " + invoice.InvoiceId, false);
            // Account and item stay, so the same pair can be entered again with new figures.
            txt_Quantity.Text = txt_Price.Text = "";
            LoadDay();
        }
    }
}
