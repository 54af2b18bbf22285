using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Admin
{
    /// <summary>
    /// The users' actions (a home tile): the screens that a user opened between two dates, as
    /// MainForm.TabMethod records them in the log database's userslog (Classes.UsersLog.UsersLogAll).
    /// </summary>
    public class UsersLog : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public DataGridView dgv = new DataGridView { Name = "dgv" };
        protected readonly ComboBox cmb_User = new ComboBox { Name = "cmb_User", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Value", ValueMember = "Key" };
        protected readonly DateTimePicker dtp_From = new DateTimePicker { Name = "dtp_From" }, dtp_To = new DateTimePicker { Name = "dtp_To" };

        public UsersLog() : this("حركات المستخدمين") { }

        protected UsersLog(string title)
        {
            ControlsStyle.PanelBackground(PP, 0);
            Label LLL = new Label { Text = title, Bounds = new Rectangle(0, 10, 890, 30) };
            PP.Controls.Add(LLL);
            ControlsStyle.HeaderLabelStyle(LLL, PP);
            ControlsStyle.DateTimePicker_LangProblem(dtp_From, "StartDate");
            ControlsStyle.DateTimePicker_LangProblem(dtp_To, "EndDate");
            dtp_From.Value = DateTime.Today.AddDays(-7);
            cmb_User.DataSource = Users.GetUsersForLogin();
            if (UserParameter.CurrentUser != null) cmb_User.SelectedValue = UserParameter.CurrentUser.UserId;
            Filter("المستخدم", cmb_User, 870);
            Filter("من", dtp_From, 640);
            Filter("إلى", dtp_To, 440);
            dgv.Bounds = new Rectangle(20, 105, 850, 370);
            ControlsStyle.FormatDgv(dgv);
            PP.Controls.Add(dgv);
            CustomButton btn_Show = new CustomButton { Name = "btn_Show", labelText = "عرض", Icon = Properties.Resources.FunSearch };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_Show.Click += (s, e) => ShowRows();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            ControlsStyle.ArrangeButtonsNew(PP, 870, 485, 10, btn_Show, btn_Back);
        }

        /// <summary>A filter's caption and box, from right.</summary>
        protected void Filter(string caption, Control box, int right, int width = 190)
        {
            Label l = new Label { Text = caption, Bounds = new Rectangle(right - width, 48, width, 22), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] };
            box.Bounds = new Rectangle(right - width, 72, width, 26);
            box.Font = ControlsStyle.coconFont[3];
            PP.Controls.Add(l);
            PP.Controls.Add(box);
        }

        protected virtual void ShowRows()
        {
            if (cmb_User.SelectedValue == null) return;
            DataTable rows = Classes.UsersLog.UsersLogAll(cmb_User.SelectedValue.ToString(), dtp_From.Value.ToString(GlobalVars.DateTimeFormat), dtp_To.Value.ToString(GlobalVars.DateTimeFormat));
            dgv.DataSource = rows;
            foreach (string hidden in new[] { "ltype", "ldata" }.Where(c => dgv.Columns.Contains(c))) dgv.Columns[hidden].Visible = false;
        }
    }
}
