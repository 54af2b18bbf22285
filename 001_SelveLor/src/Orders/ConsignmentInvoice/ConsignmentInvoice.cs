/*
 * Edits the consignment rows of the chosen date and posts them as journal entries. LoadDay
 * rebuilds the grid from two queries for the day, unposted rows first. RowChosen copies the picked
 * row into `current` and into the searchers. Save updates `current`, or inserts when it is null;
 * Clear sets it back to null, so after any save, delete or post the next save starts a new row. A
 * nonzero MoneyId, which Post fills in, locks a row: Save and Delete refuse it.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Properties;
using Consignment = SelveLor.Classes.ConsignmentInvoice;

namespace SelveLor.Orders.ConsignmentInvoice
{
    /// <summary>
    /// The consignment invoices of a day (table consignmentinvoice, through Classes.ConsignmentInvoice):
    /// an account takes a quantity of an item at a price; the row names the account debited and the
    /// account credited. "ترحيل" posts each row of the day that has no voucher yet as a journal entry
    /// (MoneyType ByHand: the debit account owes quantity x price, the credit account takes it) and keeps
    /// the voucher's id on the row; a posted row is no longer changed or deleted.
    /// </summary>
    public class ConsignmentInvoice : Style.PlainScreen
    {
        readonly DateTimePicker txt_Date;
        readonly TextBox txt_AccStr, txt_ItemStr, txt_Quantity, txt_Price, txt_DRStr, txt_CRStr;
        readonly Label lbl_AccId = new Label { Name = "lbl_AccId" }, lbl_ItemId = new Label { Name = "lbl_ItemId" },
            lbl_DRId = new Label { Name = "lbl_DRId" }, lbl_CRId = new Label { Name = "lbl_CRId" };
        /// <summary>
        /// The row open in the card, or null for a new one.
        /// </summary>
        Consignment current;

        public ConsignmentInvoice() : base(Functions.getLangStr("ConsignmentInvoice"), 2)
        {
            txt_Date = Date("txt_Date", Functions.getLangStr("Date"));
            txt_AccStr = Searcher("txt_AccStr", Functions.getLangStr("AccountName"), lbl_AccId, "Account");
            txt_ItemStr = Searcher("txt_ItemStr", Functions.getLangStr("ItemName"), lbl_ItemId, "Item");
            txt_Quantity = Box("txt_Quantity", Functions.getLangStr("Amount"));
            txt_Price = Box("txt_Price", Functions.getLangStr("Price"));
            txt_DRStr = Searcher("txt_DRStr", Functions.getLangStr("Debit"), lbl_DRId, "Account");
            txt_CRStr = Searcher("txt_CRStr", Functions.getLangStr("Credit"), lbl_CRId, "Account");
            Button("btn_Save", Functions.getLangStr("Save"), Resources.FunSave, Save);
            Button("btn_New", Functions.getLangStr("New"), Resources.FunNew, Clear);
            Button("btn_Delete", Functions.getLangStr("Delete"), Resources.DeleteIco, Delete);
            Button("btn_Post", Functions.getLangStr("Post"), Resources.FunActive, Post);
            BackButton(Functions.getLangStr("Back"));
            txt_Date.ValueChanged += (s, e) => LoadDay();
            LoadDay();
        }

        /// <summary>The day's rows: those without a voucher, then the posted ones.</summary>
        void LoadDay()
        {
            // The date as text in the program's date-only format, the form both queries take.
            string day = txt_Date.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            DataTable rows = new DataTable();
            // Captions come from language strings, and rows are added by position, so this order
            // must match the values added below.
            foreach (string c in new[] { "Id", "AccountName", "ItemName", "Amount", "Price", "Total", "Debit", "Credit", "Voucher" })
                rows.Columns.Add(Functions.getLangStr(c));
            // The false call gives the rows Post works on and the true call the rest;
            // concatenating them puts unposted rows first.
            foreach (Consignment c in Consignment.liConsignmentInv(day, false).Concat(Consignment.liConsignmentInv(day, true)))
                rows.Rows.Add(c.Id, Classes.Accounts.RetreiveAccountString(c.AccId), Classes.Items.retreiveItemString(c.ItemId), c.Quantity, c.Price,
                    c.Quantity * c.Price, Classes.Accounts.RetreiveAccountString(c.DRId), Classes.Accounts.RetreiveAccountString(c.CRId), c.MoneyId);
            Fill(rows, rows.Columns[0].ColumnName);
        }

        protected override void RowChosen(DataGridViewRow row)
        {
            // The id is parsed from column 0; when no row comes back `current` stays null, the
            // card keeps its old values, and Save would then insert.
            current = Consignment.staticRetreiveConsignment(long.Parse(Cell(row, 0)));
            if (current == null) return;
            SetAccount(lbl_AccId, current.AccId);
            // The item goes through SetAccount with its name given, the three accounts without
            // one.
            SetAccount(lbl_ItemId, current.ItemId, Classes.Items.retreiveItemString(current.ItemId));
            SetAccount(lbl_DRId, current.DRId);
            SetAccount(lbl_CRId, current.CRId);
            txt_Quantity.Text = current.Quantity.ToString();
            // The date picker is not set from the row, so the card keeps the chosen day.
            txt_Price.Text = current.Price.ToString();
        }

        void Clear()
        {
            current = null;
            // Texts and id labels are both cleared, emptying all four searchers; the date stays,
            // so the next row lands on the same day.
            foreach (TextBox box in new[] { txt_AccStr, txt_ItemStr, txt_Quantity, txt_Price, txt_DRStr, txt_CRStr }) box.Text = "";
            foreach (Label id in new[] { lbl_AccId, lbl_ItemId, lbl_DRId, lbl_CRId }) id.Text = "";
        }

        void Save()
        {
            double quantity, price;
            // An empty id label, a quantity or price that is not a number, or a quantity of 0 or
            // less stops the save; the price itself has no lower bound.
            if (new[] { lbl_AccId, lbl_ItemId, lbl_DRId, lbl_CRId }.Any(l => l.Text == "") || !double.TryParse(txt_Quantity.Text, out quantity)
                || !double.TryParse(txt_Price.Text, out price) || quantity <= 0)
            {
                Message(Functions.getLangStr("FillAllFields"));
                return;
            }
            // A posted row keeps the values its voucher was made from.
            if (current != null && current.MoneyId != 0)
            {
                Message(Functions.getLangStr("PostedCannotModified"));
                return;
            }
            // Reusing `current` updates its record in place; otherwise a new object takes the
            // card's values.
            Consignment row = current ?? new Consignment();
            row.AccId = lbl_AccId.Text; row.ItemId = lbl_ItemId.Text; row.DRId = lbl_DRId.Text; row.CRId = lbl_CRId.Text;
            // CDate takes the picker's date, so changing the date while a row is open moves that
            // row to the new day on save.
            row.Quantity = quantity; row.Price = price; row.CDate = txt_Date.Value;
            // Insert and update report success; on failure the card is kept for another try.
            if (current == null ? row.insert() : row.update())
            {
                Message(Functions.getLangStr("SavedSuccessfully"), false);
                Clear();
                LoadDay();
            }
            else Message(Functions.getLangStr("SaveError"));
        }

        void Delete()
        {
            if (current == null) return;
            // A posted row cannot be deleted while its voucher stands.
            if (current.MoneyId != 0)
            {
                Message(Functions.getLangStr("PostedCannotModified"));
                return;
            }
            if (!Confirm(Functions.getLangStr("DeleteConfirm"))) return;
            current.delete();
            Clear();
            LoadDay();
        }

        /// <summary>Each row of the day without a voucher gets a journal entry of its own.</summary>
        void Post()
        {
            int posted = 0;
            // Only the picked date's rows without a voucher are read, and each gets a voucher of
            // its own rather than one per day.
            foreach (Consignment row in Consignment.liConsignmentInv(txt_Date.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat), false))
            {
                // The two lines balance: quantity 4 at price 2.5 gives 10, MoneyPos 10 on the
                // debit account and MoneyNeg 10 on the credit account.
                double value = row.Quantity * row.Price;
                string text = Functions.getLangStr("ConsignmentInvoice") + " " + row.Id;
                Classes.Money money = new Classes.Money { MoneyType = Enums.MoneyType.ByHand.ToString(), MoneyString = text, MoneyDate = row.CDate };
                money.MoneyDetailList.Add(new Classes.MoneyDet { theAccountId = row.DRId, MoneyPos = value, MoneyNeg = 0, MoneyDetString = text, MoneyDetType = "ByHand" });
                money.MoneyDetailList.Add(new Classes.MoneyDet { theAccountId = row.CRId, MoneyPos = 0, MoneyNeg = value, MoneyDetString = text, MoneyDetType = "ByHand" });
                // A failed insert skips the row, leaving MoneyId 0 so the next Post tries it
                // again; it is not counted.
                if (!money.Insert()) continue;
                row.MoneyId = money.MoneyId;
                // Storing the voucher's id marks the row as posted, and from then on Save and
                // Delete refuse it.
                row.update();
                posted++;
            }
            // With nothing posted the nothing-to-post text is shown with true as second argument;
            // otherwise the posted count follows the success text.
            Message(posted == 0 ? Functions.getLangStr("NothingToPost") : Functions.getLangStr("PostedSuccessfully") + " " + posted, posted == 0);
            Clear();
            LoadDay();
        }
    }
}
