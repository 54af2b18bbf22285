using System;
using System.Windows.Forms;
using SelveLor.Global;

namespace SelveLor.Money.Masroof
{
    /// <summary>
    /// The expenses paid from a box (مصروف دفعة, entries of the type MasroofDof, that the account
    /// statement opens in the journal entry): an expense's account, the box (the user's money box to
    /// begin with), the amount and the statement; the list shows the expenses paid between two
    /// dates (Money.MoneyBetween) with their total, a double click opens the entry.
    /// </summary>
    public class MasroofDof3a : Style.PlainScreen
    {
        readonly Label lbl_Expense, lbl_Box;
        readonly TextBox txt_Value, txt_Statement;
        readonly DateTimePicker txt_Date, txt_Date1, txt_Date2;
        const string Condition = " money.MoneyType = 'MasroofDof' AND ";

        public MasroofDof3a() : base("المصاريف المدفوعة", 3)
        {
            lbl_Expense = Account("Expense", "حساب المصروف");
            lbl_Box = Account("Box", "الصندوق", "Account", UserParameter.CurrentUser.DefMoneyBox ?? "");
            txt_Value = Box("txt_Value", "المبلغ");
            txt_Date = Date("txt_Date", "التاريخ", DateTime.Today);
            txt_Statement = Field("البيان", new TextBox { Name = "txt_Statement", Text = "مصروف" }, 4);
            txt_Date1 = Date("txt_Date1", "من تاريخ", DateTime.Today);
            txt_Date2 = Date("txt_Date2", "إلى تاريخ", DateTime.Today);
            Field("المجموع", lbl_Total);
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, Save);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            BackButton();
            ShowRows();
        }

        async void ShowRows()
        {
            Fill(await Classes.Money.MoneyBetween(Condition, "", "", 0, txt_Date1.Value, txt_Date2.Value, true, "", true), "MoneyType", "theinvoiceid");
            lbl_Total.Text = Classes.Money.TotalInOutMoneyBetween(Condition, "", "", 0, txt_Date1.Value, txt_Date2.Value, "", "");
        }

        void Save()
        {
            if (lbl_Expense.Text == "" || lbl_Box.Text == "") { Message("اختر المصروف والصندوق"); return; }
            if (!Number(txt_Value, out double value) || value <= 0) { Message("أدخل المبلغ"); return; }
            if (!SaveEntry(new Classes.Money(), Enums.MoneyType.MasroofDof.ToString(), txt_Statement.Text, txt_Date.Value, lbl_Expense.Text, true, lbl_Box.Text, value))
            { Message("لم يتم الحفظ"); return; }
            txt_Value.Text = "";
            Message("تم الحفظ", false);
            ShowRows();
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            Open("MoneyByHandNew" + row.Cells["#"].Value, "تعديل قيد");
        }
    }
}
