using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Welcome.Globals;

namespace SelveLor.Money.ChecksOperation
{
    /// <summary>
    /// The search of the cheques by their number, owner, bank, value or account: the incoming
    /// cheques held (Check.ChecksSearcherByCheckNum), or with outPerson the issued ones
    /// (Check.GetPersonalChecksByCheckNum). The ticked incoming cheques are moved to an account
    /// (a cheques' transfer, OperationMovements.Transfer); with returned ("ChecksReturn") they are
    /// given back as returned (راجع). The search panel's number (GlobalVars.SrchSerial) is searched
    /// first; filter is the account. A double click shows the cheque's details.
    /// </summary>
    public class ReturnedChecks : Style.PlainScreen
    {
        readonly bool returned, outPerson;
        readonly TextBox txt_ChId, txt_Owner, txt_Bank, txt_Value;
        readonly Label lbl_AccId, lbl_To;

        public ReturnedChecks(bool returned, bool outPerson, string filter) : base(returned ? "الشيكات الراجعة" : outPerson ? "الشيكات الصادرة" : "الشيكات الواردة", 2)
        {
            this.returned = returned;
            this.outPerson = outPerson;
            txt_ChId = Box("txt_ChId", "رقم الشيك", GlobalVars.SrchSerial);
            GlobalVars.SrchSerial = "";
            txt_Owner = Box("txt_Owner", "صاحب الشيك");
            txt_Bank = Box("txt_Bank", "البنك");
            txt_Value = Box("txt_Value", "المبلغ");
            lbl_AccId = Account("AccId", outPerson ? "إلى حساب" : "من حساب", "Account", filter);
            lbl_To = Account("To", returned ? "إرجاعها إلى حساب" : "نقلها إلى حساب");
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            Button("btn_Move", returned ? "إرجاع" : "نقل", Properties.Resources.Send, Move).Enable = !outPerson;
            ((TextBox)lbl_To.Tag).Enabled = !outPerson;
            BackButton();
            ShowRows();
        }

        void ShowRows()
        {
            string value = txt_Value.Text.Trim() == "" ? "" : Number(txt_Value.Text).ToString();
            DataTable rows = outPerson
                ? Check.GetPersonalChecksByCheckNum(txt_ChId.Text.Trim(), txt_Owner.Text.Trim(), txt_Bank.Text.Trim(), value, "", "", "", "", "", lbl_AccId.Text, "", Enums.CheckDetailStatus.Out.ToString())
                : Check.ChecksSearcherByCheckNum(txt_ChId.Text.Trim(), txt_Owner.Text.Trim(), txt_Bank.Text.Trim(), value, "", "", "", "", "", lbl_AccId.Text, "", Enums.CheckDetailStatus.In.ToString());
            FillTicked(rows, "CheckId");
        }

        /// <summary>Moves the ticked cheques to the chosen account, a transfer for each account that holds some.</summary>
        void Move()
        {
            var rows = Ticked();
            if (rows.Count == 0) { Message("اختر الشيكات"); return; }
            if (lbl_To.Text == "") { Message("اختر الحساب"); return; }
            foreach (var holder in rows.GroupBy(r => r.Cells["رقم الحساب"].Value.ToString()))
            {
                if (holder.Key == lbl_To.Text) continue;
                if (OperationMovements.Transfer(holder.Key, lbl_To.Text, holder.Select(r => Convert.ToInt64(r.Cells["CheckId"].Value)),
                    returned ? Enums.MoneyDetailString.راجع.ToString() : null, LLL.Text, DateTime.Now) == 0) { Message("لم يتم الحفظ"); return; }
            }
            Message("تم النقل", false);
            ShowRows();
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            GlobalVars.check = Check.GetCheckByCheckId(Convert.ToInt64(row.Cells["CheckId"].Value));
            Open("CheckMoreDetail01", "تفاصيل اكثر للشيك");
        }
    }
}
