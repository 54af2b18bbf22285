/*
 * Lets an administrator pick a user, choose which one-letter activity codes are recorded for that
 * user, and choose which other users monitor them, then persist the result. The constructor builds
 * the combo list and one checkbox per user from the same users list, so combo indexes line up with
 * list indexes. Selecting a user loads or creates that user's record into logoption, and Save
 * fills that same object from the checkboxes and calls Update on it.
 */
using SelveLor.Classes;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Drawing;
using SelveLor.Classes.Database;
using SelveLor.Style;
namespace SelveLor.Admin
{
    public partial class LogOptions : Form
    {
        /// <summary>
        /// Record of the user currently selected in cmb_user; null until a load succeeds or after a
        /// failed insert, which makes Save refuse.
        /// </summary>
        Classes.LogOptions logoption;
        List<Users> users;
        public LogOptions()
        {
            InitializeComponent();
            

            // The form stays empty unless the system option "User-Log" is exactly "Y"; otherwise
            // the tab is closed and setup stops here.
            if (!Classes.Database.SystemOptions.GetVal("User-Log").Equals("Y"))
            {
                MessageBox.Show("هذه الخدمة غير مفعلة لديك! اتصل بالشركة لتفعيلها");
                Welcome.StartForm.myHome.TabClose(false);
                return;

            }

            ControlsStyle.PanelBackground(PP, 0, 4);
            users = Users.AllUsers(false);
            foreach (Users one in users)
            {
                cmb_user.Items.Add(one.UserString);
            
                // One monitor checkbox per user; Tag holds the UserId so Save and the load handler
                // can parse it back with int.Parse.
                CheckBox C = new CheckBox();
                C.AutoSize = false;
                C.RightToLeft = RightToLeft.Yes;
                C.ForeColor = Color.White;
                C.Cursor = Cursors.Hand;
                P3_Flow.Controls.Add(C);
                C.Text = one.UserString;
                C.Tag = one.UserId;
            }

            ControlsStyle.PanelBackground(P1 , 1, 4);
            ControlsStyle.PanelBackground(P2, 1, 4);
            ControlsStyle.PanelBackground(P3, 1, 4);
            ControlsStyle.PanelBackground(P3_Flow, 1, 4);
            ControlsStyle.PanelBackground(P4_FLow, 1, 4);
            LLL.ForeColor = Color.Black;
            LLL.BackColor = Color.White;

            LLL.Font = ControlsStyle.coconFont[5];
            cb_Invoices.ForeColor = cb_Money.ForeColor = cb_Orders.ForeColor = cb_rent.ForeColor = Color.White;
            // Setting the index raises SelectedIndexChanged, so the first user's settings are
            // loaded before the form is shown.
            cmb_user.SelectedIndex = 0;
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabClose(false);
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Without a loaded record with a positive UserId there is nothing to update.
            if (logoption == null || logoption.UserId <= 0) { ControlsStyle.StatusBarStyle(PP, "لم يتم اختيار مستخدم !"); return; }
            List<string> xoption = new List<string>();
            // Each checked activity box adds its code, e.g. Invoices and Money checked gives ["I",
            // "M"].
            if (cb_Invoices.Checked) xoption.Add("I");
            if (cb_Orders.Checked) xoption.Add("O");
            if (cb_Money.Checked) xoption.Add("M");
            if (cb_rent.Checked) xoption.Add("W");

            logoption.Options = xoption;
            List<int> xuser = new List<int>();

            foreach (Control C in P3_Flow.Controls)
            {
                // Hidden boxes are skipped, so the selected user's own checkbox never ends up in
                // their monitor list.
                if (C is CheckBox && ((CheckBox)C).Visible && ((CheckBox)C).Checked)
                    xuser.Add(int.Parse(C.Tag.ToString()));
            }

            logoption.UserMonitor = xuser;
            if (logoption.Update())
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false);
            else
                ControlsStyle.StatusBarStyle(PP, "لم يتم الحفظ", true);
            
        }

        private void cmb_user_SelectedIndexChanged(object sender, EventArgs e)
        {
            L2.Text = string.Format("المراقبين لحركات ({0}) ", cmb_user.SelectedItem);
            // The label is updated before this check, so with no selection it shows empty
            // parentheses.
            if (cmb_user.SelectedIndex < 0) return;
         
            int userId = users[cmb_user.SelectedIndex].UserId;
            // All boxes are cleared and made visible first so nothing carries over from the
            // previously selected user.
            foreach (Control C in P4_FLow.Controls)
            {
                if (C is CheckBox) ((CheckBox)C).Checked = false;
            }
          foreach (Control C in P3_Flow.Controls)
            {
                if (C is CheckBox)
                {
                    ((CheckBox)C).Checked = false;
                    C.Visible = true ;
                }
            }

            // No stored record means a new one is inserted with only UserId set; if that insert
            // fails the handler stops with logoption left null.
            logoption = Classes.LogOptions.retrieveLogOption(userId);
            if (logoption == null)
            {
                logoption = new Classes.LogOptions();
                logoption.UserId = userId;
                if (logoption.Insert()) ControlsStyle.StatusBarStyle(PP, "تم اضافة سجل جديد لهذا المستخدم", false);
                else
                {
                    logoption = null;
                    ControlsStyle.StatusBarStyle(PP, "خطا في الحصول على اعدادات هذا المستخدم", true);
                    return;
                }

            }
            foreach (string opt in logoption.Options)
            {
                if (opt.Equals("I"))
                    cb_Invoices.Checked = true;
                else if (opt.Equals("O"))
                    cb_Orders.Checked = true;
                else if (opt.Equals("M"))
                    cb_Money.Checked = true;
                else if (opt.Equals("W"))
                    cb_rent.Checked = true;
            }
            foreach (Control C in P3_Flow.Controls)
            {
                if (C is CheckBox)
                {
                    // Tags and UserIds are compared as strings; a match marks the selected user's
                    // own box, which is hidden and not checked.
                    if (C.Tag.ToString().Equals(users[cmb_user.SelectedIndex].UserId.ToString()))
                    {
                        C.Visible = false ;
                        continue;
                    }
                    if (logoption.UserMonitor.Contains(int.Parse(C.Tag.ToString())))
                    {
                        ((CheckBox)C).Checked = true;
                    }
                    
                }
            }

        }
    }
}
