using System;
using System.Windows.Forms;
using SelveLor.Global;

namespace SelveLor.Money
{
    /// <summary>
    /// Transmits money to an account (تحويل رصيد): an account's balance (Accounts.TotalMoney), or a
    /// part of it, goes to another account in a journal entry (ByHand): the receiving account takes
    /// what the first one held, debit or credit.
    /// </summary>
    public class TransmitMoney2Account : Style.PlainScreen
    {
        readonly Label lbl_From, lbl_To, lbl_Balance = new Label { Name = "lbl_Balance", ForeColor = System.Drawing.Color.White };
        readonly TextBox txt_Value, txt_Note;
        readonly DateTimePicker txt_Date;

        public TransmitMoney2Account() : base("تحويل رصيد إلى حساب", 2, false)
        {
            lbl_From = Account("From", "من حساب");
            Field("رصيده", lbl_Balance);
            lbl_To = Account("To", "إلى حساب");
            txt_Value = Box("txt_Value", "المبلغ المحول");
            txt_Date = Date("txt_Date", "التاريخ", DateTime.Today);
            txt_Note = Field("البيان", new TextBox { Name = "txt_Note", Text = "تحويل رصيد" }, 3);
            Button("btn_Save", "تحويل", Properties.Resources.Send, Save);
            BackButton();
            lbl_From.TextChanged += (s, e) =>
            {
                double balance = lbl_From.Text == "" ? 0 : Classes.Accounts.TotalMoney(lbl_From.Text);
                lbl_Balance.Text = balance.ToString("0.00");
                txt_Value.Text = balance.ToString();
            };
        }

        void Save()
        {
            if (lbl_From.Text == "" || lbl_To.Text == "") { Message("اختر الحسابين"); return; }
            if (lbl_From.Text == lbl_To.Text) { Message("الحسابان متشابهان"); return; }
            if (!Number(txt_Value, out double value) || value == 0) { Message("أدخل المبلغ"); return; }
            // A debit balance leaves the first account by a credit and goes to the second as a debit; a credit balance the other way.
            if (!SaveEntry(new Classes.Money(), Enums.MoneyType.ByHand.ToString(), txt_Note.Text, txt_Date.Value, lbl_To.Text, value > 0, lbl_From.Text, Math.Abs(value)))
            { Message("لم يتم الحفظ"); return; }
            lbl_Balance.Text = Classes.Accounts.TotalMoney(lbl_From.Text).ToString("0.00");
            Message("تم التحويل", false);
        }
    }
}
