/*
 * Shows one user's log rows between two dates, using a user list, two date pickers and a show
 * button placed on the base screen. Subclasses can reuse this layout through the protected
 * constructor and override what ShowRows fetches.
 */
using System;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Admin
{
    /// <summary>
    /// The users' actions (a home tile): the screens that a user opened between two dates, as
    /// MainForm.TabMethod records them in the log database's userslog (Classes.UsersLog.UsersLogAll).
    /// </summary>
    public class UsersLog : Style.PlainScreen
    {
        protected readonly ComboBox cmb_User = new ComboBox { Name = "cmb_User", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Value", ValueMember = "Key" };
        protected readonly DateTimePicker dtp_From, dtp_To;

        public UsersLog() : this("حركات المستخدمين") { }

        protected UsersLog(string title, int rows = 1) : base(title, rows)
        {
            Field("المستخدم", cmb_User);
            // The default range runs from midnight seven days ago to the last second of today: on
            // the 10th, from the 3rd at 00:00:00 to the 10th at 23:59:59.
            dtp_From = Date("dtp_From", "من", DateTime.Today.AddDays(-7));
            dtp_To = Date("dtp_To", "إلى", DateTime.Today.AddDays(1).AddSeconds(-1));
            cmb_User.DataSource = Users.GetUsersForLogin();
            // The logged-in user is preselected when there is one.
            if (UserParameter.CurrentUser != null) cmb_User.SelectedValue = UserParameter.CurrentUser.UserId;
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            BackButton();
        }

        protected virtual void ShowRows()
        {
            // Without a chosen user nothing is fetched.
            if (cmb_User.SelectedValue == null) return;
            // Both dates are sent as text in GlobalVars.DateTimeFormat; ltype and ldata are passed
            // to Fill together with the rows.
            Fill(Classes.UsersLog.UsersLogAll(cmb_User.SelectedValue.ToString(), dtp_From.Value.ToString(GlobalVars.DateTimeFormat), dtp_To.Value.ToString(GlobalVars.DateTimeFormat)), "ltype", "ldata");
        }
    }
}
