/*
 * Keeps postponed payments for accounts on one screen: a list filtered by account, due-date range
 * and state, and a card for the selected payment. The held note is the card's payment. ShowNote
 * puts a payment into it, either from a double-clicked row or as a blank one, while Save,
 * SetActive and Delete act on it and then refresh the list. Choosing an account both sets the
 * card's account and refreshes the list.
 */
using System;
using System.Windows.Forms;
using SelveLor.Global;

namespace SelveLor.Money.NPostMoney
{
    /// <summary>
    /// The postponed money (Classes.NPostMoney): amounts due from an account (قبض, MoneyPos) or to it
    /// (صرف, MoneyNeg) on a date, numbered by kind, followed until they are paid (isActive N). The
    /// list (NPostMoney.AllMoneyDT) of the due dates between two days, of the chosen account and
    /// state; a double click takes a row into the card, which adds, changes, settles or deletes it.
    /// </summary>
    public class NPostMoney : Style.PlainScreen
    {
        readonly Label lbl_AccId;
        readonly ComboBox cmb_Kind, cmb_State;
        readonly TextBox txt_Value, txt_Note;
        readonly DateTimePicker txt_ReqDate, txt_Date1, txt_Date2;
        /// <summary>
        /// Id 0 means the card holds an unsaved payment.
        /// </summary>
        Classes.NPostMoney note = new Classes.NPostMoney();

        public NPostMoney() : base("الدفعات المؤجلة", 3)
        {
            lbl_AccId = Account("AccId", "الحساب");
            cmb_Kind = Combo("cmb_Kind", "النوع", "قبض", "صرف");
            txt_Value = Box("txt_Value", "المبلغ");
            txt_ReqDate = Date("txt_ReqDate", "تاريخ الاستحقاق", DateTime.Today);
            txt_Note = Field("ملاحظة", new TextBox { Name = "txt_Note" }, 4);
            txt_Date1 = Date("txt_Date1", "استحقاق من", DateTime.Today.AddMonths(-1));
            txt_Date2 = Date("txt_Date2", "إلى", DateTime.Today.AddMonths(1));
            cmb_State = Combo("cmb_State", "الحالة", "الكل", "قيد المتابعة", "تم التسديد");
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, Save);
            Button("btn_New", "جديد", Properties.Resources.FunNew, () => ShowNote(new Classes.NPostMoney()));
            Button("btn_Paid", "تسديد", Properties.Resources.FunActive, () => SetActive('N'));
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, Delete);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            BackButton();
            lbl_AccId.TextChanged += (s, e) => ShowRows();
            ShowRows();
        }

        void ShowRows()
        {
            string f = Welcome.Globals.GlobalVars.DateOnlyFormat;
            Fill(Classes.NPostMoney.AllMoneyDT(lbl_AccId.Text, txt_Date1.Value.ToString(f), txt_Date2.Value.ToString(f), "",
                cmb_State.SelectedIndex == 1 ? 'Y' : cmb_State.SelectedIndex == 2 ? 'N' : '\0'));
        }

        void ShowNote(Classes.NPostMoney n)
        {
            note = n;
            SetAccount(lbl_AccId, n.theAccountId);
            // Only MoneyOut selects the second kind; any other type, including a blank payment's,
            // shows as the first.
            cmb_Kind.SelectedIndex = n.MoneyType == Enums.MoneyType.MoneyOut.ToString() ? 1 : 0;
            // The amount is whichever side is set, since the other side is 0: MoneyPos 500 with
            // MoneyNeg 0 shows 500, and a blank payment shows an empty field.
            txt_Value.Text = n.Id == 0 ? "" : Math.Abs(n.MoneyPos - n.MoneyNeg).ToString();
            txt_ReqDate.Value = n.ReqDate;
            txt_Note.Text = n.Note;
            LLL.Text = n.Id == 0 ? "الدفعات المؤجلة" : n.MoneyString + " #" + n.TypeCntr;
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            ShowNote(Classes.NPostMoney.RetrieveNPostMoney(row.Cells["الرقم"].Value.ToString()));
        }

        void Save()
        {
            if (lbl_AccId.Text == "") { Message("اختر الحساب"); return; }
            if (!Number(txt_Value, out double value) || value <= 0) { Message("أدخل المبلغ"); return; }
            string kind = (cmb_Kind.SelectedIndex == 1 ? Enums.MoneyType.MoneyOut : Enums.MoneyType.MoneyIn).ToString();
            // A new number is drawn only for a new payment or one whose kind changed, so an edit
            // of the same kind keeps its number while a changed kind is numbered in the new kind's
            // sequence.
            if (note.Id == 0 || note.MoneyType != kind)
            {
                note.TypeCntr = Classes.NPostMoney.getnextTypeCntr(kind);
                note.MoneyString = cmb_Kind.SelectedIndex == 1 ? "دفعة مؤجلة صرف" : "دفعة مؤجلة قبض";
            }
            note.MoneyType = kind;
            note.theAccountId = lbl_AccId.Text;
            // Exactly one side carries the value, chosen by kind: receipts go in MoneyPos and
            // payments in MoneyNeg.
            note.MoneyPos = cmb_Kind.SelectedIndex == 0 ? value : 0;
            note.MoneyNeg = cmb_Kind.SelectedIndex == 1 ? value : 0;
            note.ReqDate = txt_ReqDate.Value.Date;
            note.Note = txt_Note.Text;
            if (note.Id == 0) note.insert(); else note.update();
            // Success is judged by the payment having an id after the call, and on failure the
            // message is shown as an error.
            Message(note.Id == 0 ? "لم يتم الحفظ" : "تم الحفظ", note.Id == 0);
            LLL.Text = note.MoneyString + " #" + note.TypeCntr;
            ShowRows();
        }

        void SetActive(char active)
        {
            if (note.Id == 0) { Message("اختر الدفعة"); return; }
            // The settle button passes only 'N', which marks the payment paid; the rest of the
            // note is written as it was last loaded or saved.
            note.isActive = active;
            Message(note.update() ? "تم التسديد" : "لم يتم الحفظ", false);
            ShowRows();
        }

        void Delete()
        {
            if (note.Id == 0) { Message("اختر الدفعة"); return; }
            note.DeleteById();
            // The card is cleared to a blank payment so a following Save creates a new one instead
            // of updating the deleted id.
            ShowNote(new Classes.NPostMoney());
            Message("تم الحذف", false);
            ShowRows();
        }
    }
}
