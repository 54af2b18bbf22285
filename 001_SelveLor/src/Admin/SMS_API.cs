/*
 * Edits the SMS gateway's login and address, and can send a test message through the gateway. The
 * constructor reads option SMS-Login, split on SEP, into the user, password and sender boxes, and
 * reads option SMS-Server into the address box. Save checks the boxes and writes both options
 * back. Test needs a valid number and saves before it sends, so a message goes out only with the
 * values on screen. The gateway's reply, or the text of any exception, ends up in the status bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Style;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Admin
{
    /// <summary>
    /// The SMS gateway's account (MainForm's "SMSAPI" + the gateway's name): its user, password and sender,
    /// kept in option SMS-Login with SEP between them as the senders read it, and the gateway's address (option
    /// SMS-Server). "تجربة" sends a message to the number typed, through the gateway as saved.
    /// </summary>
    public class SMS_API : Form
    {
        /// <summary>
        /// Every control of the screen is added to this panel, not to the form itself.
        /// </summary>
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly TextBox txt_User = new TextBox { Name = "txt_User" }, txt_Password = new TextBox { Name = "txt_Password" },
            txt_Sender = new TextBox { Name = "txt_Sender" }, txt_Server = new TextBox { Name = "txt_Server", RightToLeft = RightToLeft.No },
            txt_TestNumber = new TextBox { Name = "txt_TestNumber" };

        public SMS_API(string api)
        {
            ControlsStyle.TitleLabel(PP, ("إعدادات خدمة الرسائل " + api).Trim());
            // A stored value that splits into fewer than three parts leaves the user, password and
            // sender boxes empty.
            string[] login = SystemOptions.GetVal("SMS-Login").Split(GlobalVars.SEP);
            TextBox[] boxes = { txt_User, txt_Password, txt_Sender, txt_Server, txt_TestNumber };
            string[] titles = { "اسم المستخدم", "كلمة المرور", "اسم المرسل", "عنوان الخدمة", "رقم للتجربة" };
            // Rows are 40 pixels apart from y 60, with the label at x 700 and the box at x 340, so
            // the fourth row (the address) sits at y 180.
            for (int i = 0; i < boxes.Length; i++)
            {
                PP.Controls.Add(new Label { Text = titles[i], ForeColor = Color.White, Bounds = new Rectangle(700, 60 + i * 40, 150, 25) });
                boxes[i].Bounds = new Rectangle(340, 60 + i * 40, 350, 25);
                // Only the first three boxes take login parts; the address comes from its own
                // option, and the test number is never stored.
                if (i < 3 && login.Length >= 3) boxes[i].Text = login[i];
                PP.Controls.Add(boxes[i]);
            }
            txt_Password.UseSystemPasswordChar = true;
            txt_Server.Text = SystemOptions.GetVal("SMS-Server");
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = "حفظ", Icon = Properties.Resources.FunSave, Location = new Point(810, 488) };
            CustomButton btn_Test = new CustomButton { Name = "btn_Test", labelText = "تجربة", Icon = Properties.Resources.Send, Location = new Point(730, 488) };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(650, 488) };
            btn_Save.Click += (s, e) => Save();
            btn_Test.Click += (s, e) => Test();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { btn_Save, btn_Test, btn_Back });
        }

        /// <summary>The user, the sender and the address are needed; no part may hold the separator.</summary>
        bool Save()
        {
            // The password may be empty. SEP is refused in all three parts, because a SEP inside
            // one of them would add parts when the option is split again and shift the sender; the
            // address goes to its own option and is not checked for it.
            if (txt_User.Text.Trim() == "" || txt_Sender.Text.Trim() == "" || txt_Server.Text.Trim() == ""
                || (txt_User.Text + txt_Password.Text + txt_Sender.Text).IndexOf(GlobalVars.SEP) >= 0)
            {
                ControlsStyle.StatusBarStyle(PP, "أدخل اسم المستخدم واسم المرسل وعنوان الخدمة", true);
                return false;
            }
            // User and sender are stored trimmed, but the password is stored exactly as typed,
            // with any spaces around it.
            SystemOptions.StoreOneOption("SMS-Login", txt_User.Text.Trim() + GlobalVars.SEP + txt_Password.Text + GlobalVars.SEP + txt_Sender.Text.Trim());
            SystemOptions.StoreOneOption("SMS-Server", txt_Server.Text.Trim());
            ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح");
            // The true result lets Test go on to send.
            return true;
        }

        void Test()
        {
            // validateTelNum gives an empty string for a number it refuses; its result, not the
            // raw text, is what gets sent.
            if (Global.Functions.validateTelNum(txt_TestNumber.Text) == "")
            {
                ControlsStyle.StatusBarStyle(PP, "أدخل رقم الهاتف للتجربة", true);
                return;
            }
            // Saving first means the send uses the options just written; a failed check stops the
            // test and leaves Save's own status message.
            if (!Save()) return;
            try
            {
                string answer = Connections.SMS01.Send(Global.Functions.validateTelNum(txt_TestNumber.Text), "SMS Test");
                // The reply counts as success only if it reads done, ignoring case and surrounding
                // spaces; any other reply is itself shown as the error text.
                ControlsStyle.StatusBarStyle(PP, answer.Trim().ToLower() == "done" ? "تم الإرسال" : answer, answer.Trim().ToLower() != "done");
            }
            catch (Exception ex) { ControlsStyle.StatusBarStyle(PP, ex.Message, true); }
        }
    }
}
