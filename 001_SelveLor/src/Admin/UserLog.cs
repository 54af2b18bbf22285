using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Admin
{
    /// <summary>
    /// The log of the changes of vouchers, invoices, orders and notes (Classes.UserLog.GetAllLog): who added,
    /// edited or printed them between two dates. Opened as "UserLog|" + kind + SEP + date + SEP + id by a
    /// voucher's or a note's log button, it lists that one transaction's entries; "UserLog|M|" lists the
    /// entries that the user watches (table logmonitor).
    /// </summary>
    public class UserLog : UsersLog
    {
        readonly ComboBox cmb_Type = new ComboBox { Name = "cmb_Type", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Value", ValueMember = "Key" };
        readonly ComboBox cmb_Action = new ComboBox { Name = "cmb_Action", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Value", ValueMember = "Key" };
        string transactionId = "";

        public UserLog(string subname) : base("سجل التعديلات", 2)
        {
            cmb_User.DataSource = new[] { new KeyValuePair<int, string>(0, "الكل") }.Concat(Users.GetUsersForLogin()).ToList();
            // The lists take their rows now, so that the kind of the log button's transaction is chosen below.
            cmb_Type.BindingContext = cmb_Action.BindingContext = new BindingContext();
            cmb_Type.DataSource = new Dictionary<string, string> { { "", "الكل" }, { "Money", "السندات" }, { "Invoice", "الفواتير" }, { "Order", "الطلبيات" },
                { "Note", "الحجوزات" }, { "FilesTree", "الملفات" } }.ToList();
            cmb_Action.DataSource = new Dictionary<string, string> { { "", "الكل" }, { "Add", "اضافة" }, { "Edit", "تعديل" }, { "Print", "طباعة" } }.ToList();
            Field("النوع", cmb_Type);
            Field("الاجراء", cmb_Action);
            string[] parts = (subname ?? "").Split(GlobalVars.SEP, '|');
            if (parts[0] == "M") transactionId = "M";
            else if (parts.Length >= 3 && parts[2] != "")
            {
                cmb_Type.SelectedValue = parts[0];
                DateTime from;
                if (DateTime.TryParse(parts[1], out from)) dtp_From.Value = from;
                transactionId = parts[2];
            }
            if (transactionId != "") ShowRows();
        }

        protected override void ShowRows()
        {
            string user = cmb_User.SelectedValue?.ToString() ?? "0";
            dgv.DataSource = Classes.UserLog.GetAllLog(dtp_From.Value.ToString(GlobalVars.DateTimeFormat), dtp_To.Value.ToString(GlobalVars.DateTimeFormat),
                user == "0" ? "" : user, cmb_Action.SelectedValue?.ToString() ?? "", cmb_Type.SelectedValue?.ToString() ?? "", transactionId);
        }
    }
}
