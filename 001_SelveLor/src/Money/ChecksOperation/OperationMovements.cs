using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Money.ChecksOperation
{
    /// <summary>
    /// A cheques' transfer (نقل شيكات, MoneyChckB), as "ChecksOperations" + its id opens it: the
    /// cheques that an account holds (Check.ChecksSearcher) are ticked and moved to another account
    /// (a box, a bank, a supplier), returned cheques marked راجع. A saved transfer shows its cheques.
    /// </summary>
    public class OperationMovements : Style.PlainScreen
    {
        readonly Label lbl_From, lbl_To;
        readonly DateTimePicker txt_Date;
        readonly TextBox txt_Note;
        readonly CheckBox chk_Returned = new CheckBox { Name = "chk_Returned", Text = "شيكات راجعة", ForeColor = System.Drawing.Color.White };
        readonly Style.CustomButton btn_Save;

        public OperationMovements(string moneyId) : base("نقل شيكات", 2)
        {
            lbl_From = Account("From", "من حساب");
            lbl_To = Account("To", "إلى حساب");
            txt_Date = Date("txt_Date", "التاريخ", DateTime.Today);
            txt_Note = Box("txt_Note", "ملاحظة");
            Field("", chk_Returned);
            btn_Save = Button("btn_Save", "حفظ", Properties.Resources.FunSave, Save);
            Button("btn_Details", "تفاصيل الشيك", Properties.Resources.File, () =>
            {
                if (dgv.CurrentRow != null) Open("ChecksMovements" + dgv.CurrentRow.Cells["CheckId"].Value, "حركات الشيك");
            });
            BackButton();
            lbl_From.TextChanged += (s, e) => { if (btn_Save.Enable) ShowChecks(); };
            if (long.TryParse(moneyId, out long id) && id > 0) ShowTransfer(id);
        }

        void ShowChecks()
        {
            FillTicked(Check.ChecksSearcher(lbl_From.Text, "", ""), "CheckId");
        }

        /// <summary>A saved transfer: its accounts, date and cheques, not to be saved again.</summary>
        void ShowTransfer(long id)
        {
            Classes.Money money = Classes.Money.retreiveMoney(id);
            if (money == null) return;
            LLL.Text = "نقل شيكات رقم " + id;
            btn_Save.Enable = false;
            SetAccount(lbl_From, money.MoneyDetailList.FirstOrDefault(d => d.MoneyNeg != 0)?.theAccountId);
            SetAccount(lbl_To, money.MoneyDetailList.FirstOrDefault(d => d.MoneyPos != 0)?.theAccountId);
            txt_Date.Value = money.MoneyDate;
            txt_Note.Text = money.MoneyNotes1;
            Fill(Check.GetChecksByMoneyId(id.ToString()), "CheckId", "STATUS");
        }

        void Save()
        {
            var ids = Ticked().Select(r => Convert.ToInt64(r.Cells["CheckId"].Value)).ToList();
            if (lbl_From.Text == "" || lbl_To.Text == "") { Message("اختر الحسابين"); return; }
            if (lbl_From.Text == lbl_To.Text) { Message("الحسابان متشابهان"); return; }
            if (ids.Count == 0) { Message("اختر الشيكات"); return; }
            long id = Transfer(lbl_From.Text, lbl_To.Text, ids, chk_Returned.Checked ? Enums.MoneyDetailString.راجع.ToString() : null, txt_Note.Text, txt_Date.Value);
            if (id == 0) { Message("لم يتم الحفظ"); return; }
            Message("تم الحفظ", false);
            ShowTransfer(id);
        }

        /// <summary>
        /// Moves the cheques (by CheckId) that account from holds to account to, in one transfer
        /// (MoneyChckB): from's line credits and to's line debits their total; each cheque's row is
        /// closed and the transfer's row follows it (Check.Insert of a moved cheque), marked returned
        /// when returned is given (its lines too). Gives the transfer's id, 0 when it is not saved.
        /// </summary>
        public static long Transfer(string from, string to, IEnumerable<long> checkIds, string returned, string note, DateTime date)
        {
            var money = new Classes.Money { MoneyType = Enums.MoneyType.MoneyChckB.ToString(), MoneyString = "نقل شيكات", MoneyNotes1 = note ?? "", MoneyDate = date };
            foreach (long checkId in checkIds)
            {
                Check check = Check.GetCheckByCheckId(checkId);
                check.IsCheckMove = true;
                check.Status = Enums.CheckDetailStatus.In.ToString();
                if (returned != null) check.Returned = returned;
                money.CheckDetailList.Add(check);
            }
            double total = money.CheckDetailList.Sum(c => c.CheckValue);
            string type = Enums.MoneyDetailType.Checks.ToString();
            money.MoneyDetailList.Add(new MoneyDet { theAccountId = to, MoneyPos = total, MoneyDetType = type, MoneyDetString = returned ?? "", Checks = 1 });
            money.MoneyDetailList.Add(new MoneyDet { theAccountId = from, MoneyNeg = total, MoneyDetType = type, MoneyDetString = returned ?? "", Checks = 1 });
            return money.Insert() ? money.MoneyId : 0;
        }
    }
}
