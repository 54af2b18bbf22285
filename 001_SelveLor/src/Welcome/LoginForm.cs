/*
 * Builds the login panel and fills the user list. After a successful password check it sets up the
 * session and opens the home screen in the first tab. The list is bound to key/value pairs, so the
 * selected item gives the user id directly. Login validates that id with the typed password. It
 * then loads the user, fills the privileges for the user's category and sets the home type. It
 * does these in that order and only then opens the home tab and applies the language settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Welcome
{
    /// <summary>
    /// The login screen of the first tab (its panel's Tag is "Login"): the active users, with the
    /// one of option Login-User chosen, and the password. A valid login (Users.ValidateLogin by
    /// user id) makes the user current, fills the privileges of the user's category and opens
    /// the home screen of the login type ("" gives the tiles' home, "Orders").
    /// </summary>
    public class LoginForm : Form
    {
        public Panel PP = new Panel();
        public ComboBox cmb_Users = new ComboBox();
        public TextBox txt_Password = new TextBox();
        public Button btn_Login = new Button();
        public Label lbl_Message = new Label();
        /// <summary>
        /// The login type from the caller. An empty value becomes Orders when Login sets the home
        /// type.
        /// </summary>
        readonly string type;

        public LoginForm(string type)
        {
            this.type = type;
            PP.Dock = DockStyle.Fill;
            PP.Tag = "Login";
            PP.RightToLeft = RightToLeft.Yes;
            ControlsStyle.PanelBackground(PP, 0);
            Label lbl_User = new Label { Text = Functions.getLangStr("UserName"), Bounds = new Rectangle(520, 150, 150, 30), ForeColor = Color.White, Font = ControlsStyle.coconFont[5] };
            Label lbl_Pass = new Label { Text = Functions.getLangStr("Password"), Bounds = new Rectangle(520, 200, 150, 30), ForeColor = Color.White, Font = ControlsStyle.coconFont[5] };
            cmb_Users.Bounds = new Rectangle(260, 150, 250, 30);
            cmb_Users.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_Users.Font = ControlsStyle.coconFont[5];
            cmb_Users.DisplayMember = "Value";
            // Each item is a KeyValuePair of user id and name. The name is shown, and the id is
            // the value.
            cmb_Users.ValueMember = "Key";
            txt_Password.Bounds = new Rectangle(260, 200, 250, 30);
            txt_Password.UseSystemPasswordChar = true;
            txt_Password.Font = ControlsStyle.coconFont[5];
            btn_Login.Bounds = new Rectangle(260, 250, 250, 40);
            btn_Login.Text = Functions.getLangStr("LogIn");
            btn_Login.FlatStyle = FlatStyle.Flat;
            btn_Login.BackColor = ControlsStyle.getColor(6);
            btn_Login.ForeColor = Color.White;
            btn_Login.Font = ControlsStyle.coconFont[5];
            lbl_Message.Bounds = new Rectangle(260, 300, 410, 30);
            lbl_Message.ForeColor = Color.White;
            lbl_Message.Font = ControlsStyle.coconFont[4];
            PP.Controls.AddRange(new Control[] { lbl_User, lbl_Pass, cmb_Users, txt_Password, btn_Login, lbl_Message });
            btn_Login.Click += (s, e) => Login();
            txt_Password.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) { e.SuppressKeyPress = true; Login(); } };
            try
            {
                List<KeyValuePair<int, string>> users = Users.GetUsersForLogin();
                cmb_Users.DataSource = users;
                int loginUser;
                // A missing or non-numeric option leaves loginUser at 0. Then no user is picked
                // unless one has id 0, and the list keeps its default selection.
                int.TryParse(SystemOptions.GetVal("Login-User"), out loginUser);
                int idx = users.FindIndex(u => u.Key == loginUser);
                if (idx >= 0) cmb_Users.SelectedIndex = idx;
            }
            catch { }
            // Each time the panel becomes visible, focus moves to the password box so typing can
            // start at once.
            PP.VisibleChanged += (s, e) => { if (PP.Visible) txt_Password.Focus(); };
        }

        /// <summary>Logs the chosen user in with the typed password; false (and a message) when they do not match.</summary>
        public bool Login()
        {
            // With no selected user, for example when the list is empty, it returns false without
            // a message or a log entry.
            if (cmb_Users.SelectedItem == null) return false;
            string id = ((KeyValuePair<int, string>)cmb_Users.SelectedItem).Key.ToString();
            Functions.LogLogin("Start ", "LoginForm Login User " + id);
            if (!Users.ValidateLogin(id, txt_Password.Text, "id"))
            {
                lbl_Message.Text = Functions.getLangStr("WrongPassword");
                // Selecting the whole password lets the next attempt replace it by simply typing.
                txt_Password.SelectAll();
                txt_Password.Focus();
                return false;
            }
            // The user is loaded before the privileges because fillPrivilegesTable needs that
            // user's theCategoryId. Both happen before the home tab opens.
            UserParameter.CurrentUser = new Users();
            UserParameter.CurrentUser.retreiveUser(id);
            Privileges.fillPrivilegesTable(UserParameter.CurrentUser.theCategoryId);
            GlobalVars.HomeType = type == "" ? "Orders" : type;
            Functions.LogLogin("End ", "LoginForm Login User " + id);
            StartForm.myHome.TabMethod("first", "homeform", Functions.getLangStr("MainPage"));
            StartForm.myHome.SetLangParams();
            return true;
        }
    }
}
