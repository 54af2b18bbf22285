/*
 * Records a customer's cash receipt and shows his history. Choosing a customer sets lbl_AccId,
 * whose TextChanged runs LoadCustomer for the balance and the grid of his receipt lines. Save
 * writes one MoneyIn voucher of two lines and reloads the same view. The money box starts as the
 * user's DefMoneyBox when one is set.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Orders.CustomerPayment
{
    /// <summary>
    /// A customer's payment in cash: a receipt voucher (MoneyIn) as the receipt screen makes it, the
    /// customer credited with the amount and the money box (the user's, or the one chosen) debited.
    /// The customer's balance and his receipts are shown under the card.
    /// </summary>
    public class CustomerPayment : Style.PlainScreen
    {
        readonly TextBox txt_AccStr, txt_BoxStr, txt_Amount, txt_Note, txt_Balance;
        readonly Label lbl_AccId = new Label { Name = "lbl_AccId" }, lbl_BoxId = new Label { Name = "lbl_BoxId" };
        readonly DateTimePicker txt_Date;

        public CustomerPayment() : base(Functions.getLangStr("CustomerPayment"), 2)
        {
            txt_AccStr = Searcher("txt_AccStr", Functions.getLangStr("AccountName"), lbl_AccId, "Account");
            txt_Balance = Box("txt_Balance", Functions.getLangStr("Balance"));
            txt_Balance.ReadOnly = true;
            txt_Amount = Box("txt_Amount", Functions.getLangStr("Amount"));
            txt_Date = Date("txt_Date", Functions.getLangStr("Date"));
            txt_BoxStr = Searcher("txt_BoxStr", Functions.getLangStr("MoneyBox"), lbl_BoxId, "Account");
            txt_Note = Box("txt_Note", Functions.getLangStr("Note"), span: 3);
            // No user or no default box gives an empty string, leaving the box to be chosen.
            string box = UserParameter.CurrentUser?.DefMoneyBox ?? "";
            if (box != "") SetAccount(lbl_BoxId, box);
            Button("btn_Save", Functions.getLangStr("Save"), Resources.FunSave, Save);
            BackButton(Functions.getLangStr("Back"));
            // Clearing the customer also runs LoadCustomer, which then empties the balance.
            lbl_AccId.TextChanged += (s, e) => LoadCustomer();
        }

        /// <summary>The customer's balance and receipts.</summary>
        void LoadCustomer()
        {
            // Two decimals, e.g. 1234.5 shows 1234.50; empty when no customer is chosen.
            txt_Balance.Text = lbl_AccId.Text == "" ? "" : Classes.Accounts.TotalMoney(lbl_AccId.Text).ToString("0.00");
            // Backticks are stripped from the captions because they quote the aliases, and the
            // account goes in as the parameter @Acc. Only active MoneyIn vouchers with a credit
            // line for this account (MoneyNeg not 0) are listed, newest date first, the higher
            // MoneyId first within a day.
            DataTable rows = Table("SELECT m.MoneyId, DATE_FORMAT(m.MoneyDate, '%Y-%m-%d') AS `" + Functions.getLangStr("Date").Replace("`", "") + "`, d.MoneyNeg AS `"
                + Functions.getLangStr("Amount").Replace("`", "") + "`, m.MoneyNotes1 AS `" + Functions.getLangStr("Note").Replace("`", "") + "` FROM money AS m JOIN moneydet AS d ON d.MoneyId = m.MoneyId " +
                "WHERE m.MoneyType = 'MoneyIn' AND m.isActive = 'Y' AND d.theAccountId = @Acc AND d.MoneyNeg <> 0 ORDER BY m.MoneyDate DESC, m.MoneyId DESC;", "@Acc", lbl_AccId.Text);
            Fill(rows, rows.Columns[0].ColumnName);
        }

        void Save()
        {
            double amount;
            // Customer and box are both required and the amount must be a positive number.
            if (lbl_AccId.Text == "" || lbl_BoxId.Text == "" || !double.TryParse(txt_Amount.Text, out amount) || amount <= 0)
            {
                Message(Functions.getLangStr("FillAllFields"));
                return;
            }
            Classes.Money money = new Classes.Money { MoneyType = Enums.MoneyType.MoneyIn.ToString(), MoneyString = Functions.getLangStr("MoneyIn"),
                MoneyDate = txt_Date.Value, MoneyNotes1 = txt_Note.Text.Trim(), MoneyUserId = UserParameter.CurrentUser.UserId };
            string cash = Functions.getLangStr("Cash"), type = Enums.MoneyDetailType.Cash.ToString();
            // Customer credited and box debited with the same amount, e.g. 50 as MoneyNeg on the
            // customer and 50 as MoneyPos on the box.
            money.MoneyDetailList.Add(new Classes.MoneyDet { theAccountId = lbl_AccId.Text, MoneyPos = 0, MoneyNeg = amount, MoneyDetString = cash, MoneyDetType = type });
            money.MoneyDetailList.Add(new Classes.MoneyDet { theAccountId = lbl_BoxId.Text, MoneyPos = amount, MoneyNeg = 0, MoneyDetString = cash, MoneyDetType = type });
            if (money.Insert())
            {
                Message(Functions.getLangStr("SavedSuccessfully"), false);
                // Only amount and note are cleared; customer, box and date stay for the next
                // receipt.
                txt_Amount.Text = txt_Note.Text = "";
            }
            else Message(Functions.getLangStr("SaveError"));
            // Reloads after success or failure, so the balance always reflects what is stored.
            LoadCustomer();
        }
    }
}
