/*
 * Shows a cheque's saved number, owner, account, value, due date and status read-only, and lets
 * the user change only its bank, branch, note, back text and returned mark, which Save writes back
 * with UpdateSp. The cheque arrives in one of two ways: from GlobalVars.check when the constructor
 * is told to use it, or by typing a serial into txt_CheckId and pressing Enter, which looks it up
 * by id. ShowCheck fills the boxes and sets the check field. Save and the movements button both
 * work on that field, so nothing is saved or opened until a cheque has been shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Money
{
    /// <summary>
    /// More details of a cheque (تفاصيل اكثر للشيك): its number, owner, value and dates as saved, and
    /// its bank, branch, note, back and returned mark, which are kept (Check.UpdateSp). Opened with
    /// the cheque in GlobalVars.check (the voucher's cheques, the searches), or without one
    /// ("CheckMoreDetail") to find a cheque by its serial.
    /// </summary>
    public class CheckMoreDetail : Style.PlainScreen
    {
        /// <summary>
        /// The cheque on screen. It is null until ShowCheck accepts one, and set back to null when
        /// a lookup fails, so Save refuses and the movements button does nothing.
        /// </summary>
        Check check;
        readonly TextBox txt_CheckId, txt_ChId, txt_Owner, txt_OwnerNo, txt_Value, txt_Date, txt_Branch, txt_Note, txt_Back, txt_Status;
        readonly ComboBox cmb_Bank;
        readonly CheckBox chk_Returned = new CheckBox { Name = "chk_Returned", Text = "راجع", ForeColor = System.Drawing.Color.White };

        public CheckMoreDetail(bool withCheck) : base("تفاصيل اكثر للشيك", 3, false)
        {
            txt_CheckId = Box("txt_CheckId", "الرقم التسلسلي");
            txt_ChId = Box("txt_ChId", "رقم الشيك");
            txt_Owner = Box("txt_Owner", "صاحب الشيك");
            txt_OwnerNo = Box("txt_OwnerNo", "رقم حساب صاحب الشيك");
            txt_Value = Box("txt_Value", "المبلغ");
            txt_Date = Box("txt_Date", "تاريخ الاستحقاق");
            txt_Status = Box("txt_Status", "الحالة");
            cmb_Bank = Field("البنك", new ComboBox { Name = "cmb_Bank", DropDownStyle = ComboBoxStyle.DropDownList });
            txt_Branch = Box("txt_Branch", "الفرع");
            txt_Note = Box("txt_Note", "ملاحظة");
            txt_Back = Box("txt_Back", "ظهر الشيك");
            Field("", chk_Returned);
            // These boxes describe the cheque itself and are locked. Only the fields that Save
            // writes stay editable.
            foreach (TextBox t in new[] { txt_ChId, txt_Owner, txt_OwnerNo, txt_Value, txt_Date, txt_Status }) t.ReadOnly = true;
            cmb_Bank.DisplayMember = "Value";
            cmb_Bank.ValueMember = "Key";
            // Bound now, not once the tab shows it, so that a cheque shown by the constructor selects its bank.
            cmb_Bank.BindingContext = new BindingContext();
            // A leading entry with key 0 and empty text gives a blank choice for a cheque without
            // a bank. Its key type is long, which matches the cast in ShowCheck, so SelectedValue
            // can match.
            cmb_Bank.DataSource = new[] { new KeyValuePair<long, string>(0, "") }.Concat(Bank.GetBankDictionary()).ToList();
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, Save);
            Button("btn_Movements", "حركات الشيك", Properties.Resources.File, () => { if (check != null) Open("ChecksMovements" + check.CheckId, "حركات الشيك"); });
            BackButton();
            // Text that is not a number is ignored. A numeric serial is looked up and passed on
            // even if nothing comes back, so ShowCheck reports "not found".
            txt_CheckId.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && long.TryParse(txt_CheckId.Text, out long id)) ShowCheck(Check.GetCheckByCheckId(id)); };
            if (withCheck && GlobalVars.check != null) ShowCheck(GlobalVars.check);
            // Cleared in every case, so a later screen opened with withCheck true shows nothing
            // unless a cheque is set again.
            GlobalVars.check = null;
        }

        void ShowCheck(Check c)
        {
            // A null result and one with CheckId 0 both count as not found. The previous cheque is
            // dropped so Save cannot write the old fields to it.
            if (c == null || c.CheckId == 0) { check = null; Message("الشيك غير موجود"); return; }
            check = c;
            lbl_Message.Visible = false;
            txt_CheckId.Text = c.CheckId.ToString();
            txt_ChId.Text = c.ChID;
            txt_Owner.Text = c.CheckString;
            txt_OwnerNo.Text = c.AccountOwnerNo;
            txt_Value.Text = c.CheckValue.ToString("0.00");
            txt_Date.Text = c.CheckDate.ToString(GlobalVars.DateOnlyFormat);
            txt_Status.Text = c.Status;
            cmb_Bank.SelectedValue = (long)c.BankId;
            txt_Branch.Text = c.BranchBank;
            txt_Note.Text = c.CheckNote;
            txt_Back.Text = c.CheckBack;
            // Returned holds text, and the box is ticked only when it equals the name of the enum
            // member راجع.
            chk_Returned.Checked = c.Returned == Enums.MoneyDetailString.راجع.ToString();
        }

        void Save()
        {
            if (check == null) { Message("اختر الشيك"); return; }
            // With no selection, bank 0 is saved, which is the blank entry.
            check.BankId = Convert.ToInt32(cmb_Bank.SelectedValue ?? 0);
            check.BranchBank = txt_Branch.Text;
            check.CheckNote = txt_Note.Text;
            check.CheckBack = txt_Back.Text;
            // Unticking clears only a راجع mark. Any other Returned text is kept unchanged.
            if (chk_Returned.Checked) check.Returned = Enums.MoneyDetailString.راجع.ToString();
            else if (check.Returned == Enums.MoneyDetailString.راجع.ToString()) check.Returned = "";
            Message(check.UpdateSp() ? "تم الحفظ" : "لم يتم الحفظ", false);
        }
    }
}
