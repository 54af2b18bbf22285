/*
 * Edits one insurance record and keeps its two money entries in step with it. The constructor
 * builds the fields and, when given a positive id that loads, fills them through ShowInsurance,
 * which also replaces the held insurance object so that Save updates it rather than inserting a
 * new one. Save checks the inputs and copies them into that object. It then writes the charge
 * entry and the optional first-installment entry through SaveEntry, stores their ids on the
 * insurance, and only then inserts or updates the record. Delete removes both entries before the
 * record and then shows an empty one.
 */
using System;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Money.Insurances
{
    /// <summary>
    /// The card of an insurance (Classes.GeneralInsurance), "InsuranceGeneral" + its id ("-1" a new
    /// one): the customer insured, the account that takes the insurance (المورد), its type, amount,
    /// installment and dates. Saved, the customer owes the amount to that account (its entry,
    /// MoneyInsurance) and pays the first installment into the user's money box (a receipt, MoneyIn).
    /// </summary>
    public class GeneralInsurance : Style.PlainScreen
    {
        readonly Label lbl_Client, lbl_Income;
        readonly TextBox txt_String, txt_Type, txt_Amount, txt_Installment, txt_Note;
        readonly DateTimePicker txt_Date, txt_Start, txt_End;
        /// <summary>
        /// Starts as a blank insurance with InsuranceId 0, which Save treats as new; ShowInsurance
        /// swaps it for the loaded one.
        /// </summary>
        Classes.GeneralInsurance insurance = new Classes.GeneralInsurance();

        public GeneralInsurance(string insuranceId) : base("تأمين جديد", 3, false)
        {
            txt_String = Box("txt_String", "البيان");
            lbl_Client = Account("Client", "الزبون");
            lbl_Income = Account("Income", "المورد");
            txt_Type = Box("txt_Type", "نوع التأمين");
            txt_Amount = Box("txt_Amount", "قيمة التأمين");
            txt_Installment = Box("txt_Installment", "قيمة القسط");
            txt_Date = Date("txt_Date", "التاريخ", DateTime.Today);
            txt_Note = Box("txt_Note", "ملاحظة");
            txt_Start = Date("txt_Start", "بداية التأمين", DateTime.Today);
            txt_End = Date("txt_End", "نهاية التأمين", DateTime.Today.AddYears(1));
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, Save);
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, Delete);
            Button("btn_All", "التأمينات", Properties.Resources.NotesAll, () => Open("InsuranceAll", "التأمينات"));
            BackButton();
            // An id that is not a positive number, such as "-1" or plain text, leaves the card
            // blank, as does an id that finds no saved insurance.
            if (long.TryParse(insuranceId, out long id) && id > 0)
            {
                Classes.GeneralInsurance saved = Classes.GeneralInsurance.GetGeneralInsuranceByInsuranceId(id);
                if (saved != null) ShowInsurance(saved);
            }
        }

        void ShowInsurance(Classes.GeneralInsurance i)
        {
            // Keeping the loaded object carries its InsuranceId and its MoneyInsurance and MoneyIn
            // entries, so a later Save reuses those entries instead of creating new ones.
            insurance = i;
            LLL.Text = "تأمين رقم " + i.InsuranceId;
            txt_String.Text = i.InsuranceString;
            SetAccount(lbl_Client, i.ClientAccountId);
            SetAccount(lbl_Income, i.IncomeAccountId);
            txt_Type.Text = i.InsuranceType;
            txt_Amount.Text = i.InsuranceAmount.ToString();
            txt_Installment.Text = i.InstallmentValue.ToString();
            txt_Date.Value = i.InsuranceDate;
            txt_Start.Value = i.StartDate;
            txt_End.Value = i.EndDate;
            txt_Note.Text = i.Note;
        }

        void Save()
        {
            if (lbl_Client.Text == "" || lbl_Income.Text == "") { Message("اختر الزبون والمورد"); return; }
            if (!Number(txt_Amount, out double amount) || amount <= 0) { Message("أدخل قيمة التأمين"); return; }
            Number(txt_Installment, out double installment);
            // The installment may be zero but must lie between 0 and the amount: with an amount of
            // 1200, an installment of 300 passes and 1500 is refused.
            if (installment < 0 || installment > amount) { Message("قيمة القسط أكبر من قيمة التأمين"); return; }
            if (txt_End.Value.Date < txt_Start.Value.Date) { Message("نهاية التأمين قبل بدايته"); return; }
            string box = UserParameter.CurrentUser.DefMoneyBox;
            // A box is needed only when there is an installment to pay into it; an empty, blank or
            // "0" default box stops the save before anything is written.
            if (installment > 0 && (string.IsNullOrWhiteSpace(box) || box == "0")) { Message("أدخل الصندوق الافتراضي للمستخدم"); return; }
            insurance.InsuranceString = txt_String.Text;
            insurance.ClientAccountId = lbl_Client.Text;
            insurance.IncomeAccountId = lbl_Income.Text;
            insurance.InsuranceType = txt_Type.Text;
            insurance.InsuranceAmount = amount;
            insurance.InstallmentValue = installment;
            insurance.InsuranceDate = txt_Date.Value.Date;
            insurance.StartDate = txt_Start.Value.Date;
            insurance.EndDate = txt_End.Value.Date;
            insurance.Note = txt_Note.Text;
            string statement = "تأمين " + txt_String.Text;
            // The insurance's entry: the customer owes the amount to the insurance's account.
            Classes.Money charge = insurance.MoneyInsurance ?? new Classes.Money();
            // The customer is the side passed with true and the insurance's account is the other
            // side, for the whole amount; reusing the existing entry object means an edit changes
            // the charge rather than adding a second one.
            SaveEntry(charge, Enums.MoneyType.ByHand.ToString(), statement, txt_Date.Value, lbl_Client.Text, true, lbl_Income.Text, amount);
            // The first installment, paid by the customer into the box.
            Classes.Money paid = insurance.MoneyIn ?? new Classes.Money();
            if (installment > 0) SaveEntry(paid, Enums.MoneyType.MoneyIn.ToString(), statement, txt_Date.Value, lbl_Client.Text, false, box, installment);
            else if (paid.MoneyId != 0) { paid.PermenantDeleteMoney(); paid = new Classes.Money(); }
            insurance.MoneyInsurance = charge;
            insurance.MoneyIn = paid;
            // The ids are copied only after both entries are written, because a new entry has its
            // MoneyId only once it is saved.
            insurance.MoneyInsuranceId = charge.MoneyId;
            insurance.MoneyInId = paid.MoneyId;
            // InsuranceId 0 means the insurance was never saved, so it is inserted; otherwise the
            // update runs on MySQLClass.cmd1.
            bool saved = insurance.InsuranceId == 0 ? insurance.Insert() : insurance.Update(Classes.Database.MySQLClass.cmd1);
            if (!saved) { Message("لم يتم الحفظ"); return; }
            LLL.Text = "تأمين رقم " + insurance.InsuranceId;
            Message("تم الحفظ", false);
        }

        void Delete()
        {
            if (insurance.InsuranceId == 0) { Message("التأمين غير محفوظ"); return; }
            if (!Style.ScreenMessages.GetPanel("حذف", "هل تريد حذف التأمين وقيوده؟", true, true, false)) return;
            // The receipt and the charge are deleted first, each only when it exists and has been
            // saved, and then the insurance itself.
            if (insurance.MoneyIn != null && insurance.MoneyIn.MoneyId != 0) insurance.MoneyIn.PermenantDeleteMoney();
            if (insurance.MoneyInsurance != null && insurance.MoneyInsurance.MoneyId != 0) insurance.MoneyInsurance.PermenantDeleteMoney();
            insurance.Delete();
            // Showing a blank insurance clears the fields and resets the held object to id 0, so a
            // further Save creates a new insurance.
            ShowInsurance(new Classes.GeneralInsurance());
            LLL.Text = "تأمين جديد";
            Message("تم الحذف", false);
        }
    }
}
