/*
 * Records a currency conversion as two linked Money rows, one per currency, each with two cash
 * lines against the user's exchange-difference account. All line amounts are in base value,
 * meaning the amount times its rate. ShowConversion loads either half by id, finds its partner
 * through FileId, and orders the pair so money1 is the receiving side. Save rewrites both headers
 * and lines, inserts or updates the pair, then points each row's FileId at the other. money1 and
 * money2 carry state from loading to saving: stored objects with ids are updated, fresh ones are
 * inserted.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Money
{
    /// <summary>
    /// A currency conversion (تحويل عملة), as "MoneyCurrencyConversion" + its id opens it: an account
    /// takes an amount in one currency and an account gives its worth in another, through the user's
    /// currencies' difference account (DefMExchAcc), as the voucher's conversion does: two entries of
    /// the type Conversion, one in each currency, each pointing at the other (FileId).
    /// </summary>
    public class CurrencyConversion : Style.PlainScreen
    {
        readonly Label lbl_Acc1, lbl_Acc2;
        readonly ComboBox cmb_Curr1, cmb_Curr2;
        readonly TextBox txt_Rate1, txt_Rate2, txt_Value1, txt_Value2, txt_Note;
        readonly DateTimePicker txt_Date;
        /// <summary>
        /// Read once. The combo items follow this array's order, and the rate handlers and Save
        /// index into it by SelectedIndex.
        /// </summary>
        readonly Currency[] currencies = Currency.AllCurrency().ToArray();
        /// <summary>
        /// These start as unsaved objects. ShowConversion replaces them with the stored pair, and
        /// Save chooses between Insert and Update from money1's id.
        /// </summary>
        Classes.Money money1 = new Classes.Money(), money2 = new Classes.Money();

        public CurrencyConversion(string moneyId) : base("تحويل عملة", 3, false)
        {
            string[] names = currencies.Select(c => c.CurrString).ToArray();
            lbl_Acc1 = Account("Acc1", "الحساب المستلم");
            cmb_Curr1 = Combo("cmb_Curr1", "العملة المستلمة", names);
            txt_Rate1 = Box("txt_Rate1", "سعرها");
            txt_Value1 = Box("txt_Value1", "المبلغ المستلم");
            lbl_Acc2 = Account("Acc2", "الحساب الدافع");
            cmb_Curr2 = Combo("cmb_Curr2", "العملة المدفوعة", names);
            txt_Rate2 = Box("txt_Rate2", "سعرها");
            txt_Value2 = Box("txt_Value2", "المبلغ المدفوع");
            txt_Date = Date("txt_Date", "التاريخ", DateTime.Today);
            txt_Note = Field("ملاحظة", new TextBox { Name = "txt_Note" }, 3);
            cmb_Curr1.SelectedIndexChanged += (s, e) => txt_Rate1.Text = currencies[cmb_Curr1.SelectedIndex].CurrVal.ToString();
            cmb_Curr2.SelectedIndexChanged += (s, e) => txt_Rate2.Text = currencies[cmb_Curr2.SelectedIndex].CurrVal.ToString();
            if (currencies.Length > 0) { txt_Rate1.Text = txt_Rate2.Text = currencies[0].CurrVal.ToString(); }
            // The amount given is worth the amount taken at the two rates, until the user sets it.
            txt_Value1.TextChanged += (s, e) =>
            {
                // Runs only when the taken amount changes; changing a rate later does not
                // recompute. For example, 100 at rate 1 against rate 4 gives 25. Unparsable input
                // or a zero second rate leaves the given amount as it was.
                if (Number(txt_Value1, out double v) && Number(txt_Rate1, out double r1) && Number(txt_Rate2, out double r2) && r2 != 0)
                    txt_Value2.Text = Math.Round(v * r1 / r2, 2).ToString();
            };
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, Save);
            BackButton();
            // An id that is not a positive number opens an empty conversion.
            if (long.TryParse(moneyId, out long id) && id > 0) ShowConversion(id);
        }

        void ShowConversion(long id)
        {
            Classes.Money a = Classes.Money.retreiveMoney(id);
            // Ids that are not found or not of the Conversion type leave the form empty.
            if (a == null || a.MoneyType != Enums.MoneyType.Conversion.ToString()) return;
            // If the partner is missing, an empty Money with id 0 stands in for it.
            Classes.Money b = Classes.Money.retreiveMoney(a.FileId) ?? new Classes.Money();
            // The half with the lower id, or the only half found, becomes money1, the receiving
            // side.
            money1 = a.MoneyId < b.MoneyId || b.MoneyId == 0 ? a : b;
            money2 = money1 == a ? b : a;
            LLL.Text = "تحويل عملة رقم " + money1.MoneyId;
            string exch = UserParameter.CurrentUser.DefMExchAcc;
            // Each half's own account is its first line not on the difference account. If there is
            // none, an empty MoneyDet is used.
            MoneyDet d1 = money1.MoneyDetailList.FirstOrDefault(d => d.theAccountId != exch) ?? new MoneyDet(), d2 = money2.MoneyDetailList.FirstOrDefault(d => d.theAccountId != exch) ?? new MoneyDet();
            SetAccount(lbl_Acc1, d1.theAccountId);
            SetAccount(lbl_Acc2, d2.theAccountId);
            cmb_Curr1.SelectedIndex = Array.FindIndex(currencies, c => c.CurrId == money1.CurrId);
            cmb_Curr2.SelectedIndex = Array.FindIndex(currencies, c => c.CurrId == money2.CurrId);
            // Set after the currency because selecting a currency fires the handler that writes
            // its current rate. This line restores the rate stored with the conversion.
            txt_Rate1.Text = money1.CurrVal.ToString();
            txt_Rate2.Text = money2.CurrVal.ToString();
            txt_Value1.Text = Math.Round(d1.MoneyPos / money1.CurrVal, 2).ToString();
            txt_Value2.Text = Math.Round(d2.MoneyNeg / money2.CurrVal, 2).ToString();
            txt_Date.Value = money1.MoneyDate;
            txt_Note.Text = money1.MoneyNotes1;
        }

        void Save()
        {
            string exch = UserParameter.CurrentUser.DefMExchAcc;
            // Both halves need the exchange-difference account, so an empty or "0" setting stops
            // the save.
            if (string.IsNullOrWhiteSpace(exch) || exch == "0") { Message("أنشأ حساب فرق العملات"); return; }
            if (lbl_Acc1.Text == "" || lbl_Acc2.Text == "") { Message("اختر الحسابين"); return; }
            // The same currency on both sides is refused, and the received currency must be
            // chosen.
            if (cmb_Curr1.SelectedIndex < 0 || cmb_Curr1.SelectedIndex == cmb_Curr2.SelectedIndex) { Message("اختر عملتين مختلفتين"); return; }
            if (!Number(txt_Rate1, out double r1) || !Number(txt_Rate2, out double r2) || !Number(txt_Value1, out double v1) || !Number(txt_Value2, out double v2)
                || r1 <= 0 || r2 <= 0 || v1 <= 0 || v2 <= 0) { Message("أدخل القيمة للتحويل"); return; }
            Currency c1 = currencies[cmb_Curr1.SelectedIndex], c2 = currencies[cmb_Curr2.SelectedIndex];
            // Both halves get the same label, date and note, but each keeps its own currency and
            // rate. Old lines are cleared so a resave replaces them rather than adding to them.
            foreach (var (m, c, rate) in new[] { (money1, c1, r1), (money2, c2, r2) })
            {
                m.MoneyType = Enums.MoneyType.Conversion.ToString();
                m.MoneyString = c1.CurrString + " إلى " + c2.CurrString;
                m.MoneyDate = txt_Date.Value;
                m.MoneyNotes1 = txt_Note.Text;
                m.CurrId = (int)c.CurrId;
                m.CurrVal = rate;
                m.MoneyDetailList.Clear();
            }
            string cash = Enums.MoneyDetailType.Cash.ToString();
            // Amounts are stored in base value: 100 at rate 4 becomes 400 on both lines, so each
            // half balances on its own between one account and the difference account.
            money1.MoneyDetailList.Add(new MoneyDet { theAccountId = exch, MoneyNeg = v1 * r1, MoneyDetType = cash });
            money1.MoneyDetailList.Add(new MoneyDet { theAccountId = lbl_Acc1.Text, MoneyPos = v1 * r1, MoneyDetType = cash });
            money2.MoneyDetailList.Add(new MoneyDet { theAccountId = exch, MoneyPos = v2 * r2, MoneyDetType = cash });
            money2.MoneyDetailList.Add(new MoneyDet { theAccountId = lbl_Acc2.Text, MoneyNeg = v2 * r2, MoneyDetType = cash });
            // An existing pair is updated and a new one inserted, money1 first. Because &&
            // short-circuits, money2 is not attempted if money1 fails.
            bool saved = money1.MoneyId != 0 ? money1.Update() && money2.Update() : money1.Insert() && money2.Insert();
            if (!saved) { Message("لم يتم الحفظ"); return; }
            // The links need both ids, which exist only after saving. ShowConversion follows
            // FileId to find the other half.
            Functions.setval(Classes.Database.MySQLClass.cmd1, "fileid", money2.MoneyId.ToString(), "money", "moneyid", money1.MoneyId.ToString(), true);
            Functions.setval(Classes.Database.MySQLClass.cmd1, "fileid", money1.MoneyId.ToString(), "money", "moneyid", money2.MoneyId.ToString(), true);
            LLL.Text = "تحويل عملة رقم " + money1.MoneyId;
            Message("تم الحفظ", false);
        }
    }
}
