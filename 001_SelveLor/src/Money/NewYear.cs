using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Money
{
    /// <summary>
    /// A new financial year (سنة مالية جديدة): each account's balance (MoneyDet.NewYear) becomes its
    /// opening balance (أرصدة افتتاحية, ImptMoney against the capital account, dated the year's first
    /// day); the cheques still held (Check.GetCheckInOut, in and issued) are carried in vouchers of
    /// their own, taken out of their accounts' opening balances (AdminLogin.ManageChecksIn and
    /// ManageChecksOut), or with "بدل الشيكات" also in an entry instead of the cheques; then the
    /// year's entries and cheques give way to them.
    /// </summary>
    public class NewYear : Style.PlainScreen
    {
        readonly DateTimePicker txt_Date;
        readonly Label lbl_Capital;
        readonly CheckBox chk_Keep = new CheckBox { Name = "chk_Keep", Text = "بدل الشيكات", ForeColor = System.Drawing.Color.White };

        public NewYear() : base("سنة مالية جديدة", 1)
        {
            txt_Date = Date("txt_Date", "بداية السنة", new DateTime(DateTime.Today.Year, 1, 1));
            lbl_Capital = Account("Capital", "حساب رأس المال", "Account", UserParameter.CurrentUser.DefCapitalAcc ?? "");
            Field("", chk_Keep);
            Button("btn_Start", "بدء السنة", Properties.Resources.Process, Start);
            BackButton();
            ShowBalances();
        }

        void ShowBalances()
        {
            DataTable rows = new DataTable();
            rows.Columns.Add("رقم الحساب");
            rows.Columns.Add("اسم الحساب");
            rows.Columns.Add("الرصيد", typeof(double));
            foreach (var b in MoneyDet.NewYear()) rows.Rows.Add(b.Key, Classes.Accounts.RetreiveAccountString(b.Key), Math.Round(b.Value, 2));
            Fill(rows);
        }

        void Start()
        {
            string capital = lbl_Capital.Text;
            if (capital == "" || capital == "0") { Message("اختر حساب رأس المال"); return; }
            if (!Style.ScreenMessages.GetPanel("هل أنت متأكد؟", "ستحذف قيود السنة وشيكاتها وتبقى الأرصدة الافتتاحية، خذ نسخة احتياطية قبل ذلك", true, true, false, "موافق", "إلغاء")) return;
            var entries = new List<Classes.Money>();
            Dictionary<string, double> balances = MoneyDet.NewYear();
            foreach (var b in balances.Where(b => b.Key != capital))
            {
                var money = new Classes.Money { MoneyType = Enums.MoneyType.ImptMoney.ToString(), MoneyString = "أرصدة افتتاحية" };
                string type = Enums.MoneyType.ImptMoney.ToString();
                money.MoneyDetailList.Add(new MoneyDet { theAccountId = b.Key, MoneyPos = Math.Max(b.Value, 0), MoneyNeg = Math.Max(-b.Value, 0), MoneyDetType = type });
                money.MoneyDetailList.Add(new MoneyDet { theAccountId = capital, MoneyPos = Math.Max(-b.Value, 0), MoneyNeg = Math.Max(b.Value, 0), MoneyDetType = type });
                entries.Add(money);
            }
            foreach (string account in balances.Keys.Append(capital).Distinct())
            {
                foreach (var held in Check.GetCheckInOut(Enums.CheckDetailStatus.In.ToString(), account))
                    Admin.AdminLogin.ManageChecksIn(entries, held.Value, capital, account, chk_Keep.Checked);
                foreach (var issued in Check.GetCheckInOut(Enums.CheckDetailStatus.Out.ToString(), account))
                    Admin.AdminLogin.ManageChecksOut(entries, issued.Value, capital, account, chk_Keep.Checked);
            }
            if (!Classes.Money.DeleteAll() || !MoneyDet.DeleteAll() || !Check.DeleteAll()) { Message("لم يتم الحذف"); return; }
            foreach (Classes.Money money in entries)
            {
                money.MoneyDate = txt_Date.Value.Date;
                if (!money.Insert()) { Message("لم يتم الحفظ"); return; }
            }
            Message("تم بدء السنة الجديدة", false);
            ShowBalances();
        }
    }
}
