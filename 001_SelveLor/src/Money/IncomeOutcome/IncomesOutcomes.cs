using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;

namespace SelveLor.Money.IncomeOutcome
{
    /// <summary>
    /// An income (إيراد, EradInc: the account owes it to the income's account) or an expense (مصروف,
    /// MasrofOut: the expense's account owes it to the account), "MoneyIncomesNew" / "MoneyOutcomesNew"
    /// + its id (mode 1) or new (mode 0); "with a payment" (IncomesOutcomesOneTOne) the money is
    /// paid at once into or out of a box instead (InWithMony, OutWthMony).
    /// </summary>
    public class IncomesOutcomes : Style.PlainScreen
    {
        /// <summary>The screen (MainForm name) of each money type of the incomes and expenses.</summary>
        public static readonly Dictionary<string, string> Screens = new Dictionary<string, string>
        {
            { Enums.MoneyType.EradInc.ToString(), "MoneyIncomesNew" }, { Enums.MoneyType.MasrofOut.ToString(), "MoneyOutcomesNew" },
            { Enums.MoneyType.InWithMony.ToString(), "MoneyIncomesNewOne" }, { Enums.MoneyType.OutWthMony.ToString(), "MoneyOutcomesNewOne" },
        };

        readonly bool income, payment;
        readonly Label lbl_AccId, lbl_KindAcc;
        readonly TextBox txt_Value, txt_Statement, txt_Note;
        readonly DateTimePicker txt_Date;
        Classes.Money money = new Classes.Money();

        public IncomesOutcomes(int mode, string kind, int moneyId) : this(mode, kind, moneyId, false) { }

        protected IncomesOutcomes(int mode, string kind, int moneyId, bool payment) : base(kind, 2, false)
        {
            income = kind.StartsWith("إيراد");
            this.payment = payment;
            lbl_KindAcc = Account("KindAcc", income ? "حساب الإيراد" : "حساب المصروف");
            lbl_AccId = Account("AccId", payment ? "الصندوق" : income ? "من حساب" : "إلى حساب", "Account", payment ? UserParameter.CurrentUser.DefMoneyBox ?? "" : "");
            txt_Value = Box("txt_Value", "المبلغ");
            txt_Date = Date("txt_Date", "التاريخ", DateTime.Today);
            txt_Statement = Box("txt_Statement", "البيان", kind);
            txt_Note = Field("ملاحظة", new TextBox { Name = "txt_Note" }, 3);
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, Save);
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, Delete);
            Button("btn_All", "الإيرادات والمصاريف", Properties.Resources.NotesAll, () => Open("MoneyIncomes", "الإيرادات والمصاريف"));
            BackButton();
            if (mode == 1 && moneyId > 0) ShowMoney(moneyId);
        }

        string Type => (income ? payment ? Enums.MoneyType.InWithMony : Enums.MoneyType.EradInc : payment ? Enums.MoneyType.OutWthMony : Enums.MoneyType.MasrofOut).ToString();

        void ShowMoney(long id)
        {
            Classes.Money m = Classes.Money.retreiveMoney(id);
            if (m == null || m.MoneyType != Type || m.MoneyDetailList.Count < 2) return;
            money = m;
            LLL.Text = m.MoneyString + " رقم " + m.TypeCNTR;
            // The first line is the one debited: the account for an income, the expense's account for an expense.
            SetAccount(income ? lbl_AccId : lbl_KindAcc, m.MoneyDetailList[0].theAccountId);
            SetAccount(income ? lbl_KindAcc : lbl_AccId, m.MoneyDetailList[1].theAccountId);
            txt_Value.Text = (m.MoneyDetailList[0].MoneyPos / m.CurrVal).ToString();
            txt_Date.Value = m.MoneyDate;
            txt_Statement.Text = m.MoneyString;
            txt_Note.Text = m.MoneyNotes1;
        }

        void Save()
        {
            if (lbl_AccId.Text == "" || lbl_KindAcc.Text == "") { Message("اختر الحسابين"); return; }
            if (lbl_AccId.Text == lbl_KindAcc.Text) { Message("الحسابان متشابهان"); return; }
            if (!Number(txt_Value, out double value) || value <= 0) { Message("أدخل المبلغ"); return; }
            money.MoneyNotes1 = txt_Note.Text;
            bool saved = income ? SaveEntry(money, Type, txt_Statement.Text, txt_Date.Value, lbl_AccId.Text, true, lbl_KindAcc.Text, value)
                : SaveEntry(money, Type, txt_Statement.Text, txt_Date.Value, lbl_KindAcc.Text, true, lbl_AccId.Text, value);
            if (!saved) { Message("لم يتم الحفظ"); return; }
            LLL.Text = money.MoneyString + " رقم " + money.TypeCNTR;
            Message("تم الحفظ", false);
        }

        void Delete()
        {
            if (money.MoneyId == 0) { Message("القيد غير محفوظ"); return; }
            if (!Style.ScreenMessages.GetPanel("حذف", "هل تريد حذف القيد؟", true, true, false)) return;
            money.PermenantDeleteMoney();
            Message("تم الحذف", false);
            Welcome.StartForm.myHome.TabClose(false);
        }
    }

    /// <summary>An income or an expense paid at once into or out of a box (IncomesOutcomes with a payment).</summary>
    public class IncomesOutcomesOneTOne : IncomesOutcomes
    {
        public IncomesOutcomesOneTOne(int mode, string kind, int moneyId) : base(mode, kind, moneyId, true) { }
    }
}
