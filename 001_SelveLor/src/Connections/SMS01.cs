/*
 * Builds a grid of recipients and sends one text to each through an HTTP GET gateway. Recipients
 * are either accounts found by the search, which bring their stored phone, or numbers typed and
 * confirmed with Enter. The text starts from the SMS-Text option and is replaced whenever a saved
 * SMS is picked. SendAll checks the login option and the input first, then writes each row's
 * outcome into its Status cell and reports the count. Send is static and reads its settings on
 * every call.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Connections
{
    /// <summary>
    /// Sending SMS (MainForm's "SMSHome" and "smshome"): a saved text (table SMS) or one typed, and the
    /// numbers it goes to: accounts picked by name (their phone Tel1) or numbers typed. "Val" in the text is
    /// each account's balance, "\n" a new line. Each message goes through the gateway (Send); its answer
    /// stands in the row.
    /// </summary>
    public class SMS01 : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        /// <summary>
        /// DropDownList allows only saved texts; picking one overwrites whatever is in txt_Text.
        /// </summary>
        readonly ComboBox cmb_SMS = new ComboBox { Name = "cmb_SMS", DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(560, 55, 300, 25) };
        readonly TextBox txt_Text = new TextBox { Name = "txt_Text", Multiline = true, Bounds = new Rectangle(20, 85, 840, 70) };
        readonly TextBox txt_Account = new TextBox { Name = "txt_Account", Bounds = new Rectangle(560, 165, 240, 25) };
        /// <summary>
        /// Hidden; a change of its text is the signal that adds an account row.
        /// </summary>
        readonly Label lbl_AccId = new Label { Name = "lbl_AccId", Visible = false };
        readonly TextBox txt_Phone = new TextBox { Name = "txt_Phone", Bounds = new Rectangle(300, 165, 200, 25) };
        /// <summary>
        /// With no blank new-row line, Rows.Count counts only real recipients, which the totals in
        /// SendAll rely on.
        /// </summary>
        readonly DataGridView dgv = new DataGridView { Name = "dgv", AllowUserToAddRows = false, Bounds = new Rectangle(20, 200, 840, 280) };

        public SMS01()
        {
            ControlsStyle.TitleLabel(PP, "إرسال رسائل نصية");
            PP.Controls.Add(new Label { Text = "الرسالة", ForeColor = Color.White, Bounds = new Rectangle(460, 58, 90, 25) });
            PP.Controls.Add(new Label { Text = "الحساب", ForeColor = Color.White, Bounds = new Rectangle(805, 168, 60, 25) });
            PP.Controls.Add(new Label { Text = "رقم", ForeColor = Color.White, Bounds = new Rectangle(505, 168, 50, 25) });
            foreach (Classes.SMS sms in Classes.SMS.GetSMS())
                cmb_SMS.Items.Add(new SmsItem(sms));
            cmb_SMS.SelectedIndexChanged += (s, e) => txt_Text.Text = ((SmsItem)cmb_SMS.SelectedItem).Sms.SMSText;
            txt_Text.Text = SystemOptions.GetVal("SMS-Text");
            dgv.Columns.Add("AccountId", "الرقم");
            dgv.Columns.Add("AccountString", "الحساب");
            dgv.Columns.Add("Phone", "الهاتف");
            dgv.Columns.Add("Status", "الحالة");
            // Rows of typed numbers keep this cell empty, which is how SendAll knows not to
            // replace Val in them.
            dgv.Columns["AccountId"].Visible = false;
            ControlsStyle.FormatDgv(dgv);
            new Classes.A_Searcher(PP, PP, txt_Account, lbl_AccId, lbl_AccId, txt_Phone, "Account", 4, 4, 0);
            // Runs whenever lbl_AccId's text changes, whatever sets it; AddAccount ignores empty
            // ids and ids already in the list.
            lbl_AccId.TextChanged += (s, e) => AddAccount(lbl_AccId.Text);
            txt_Phone.KeyDown += (s, e) =>
            {
                // Only Enter with a non-empty box adds a row; the number itself is checked only
                // when sending.
                if (e.KeyCode != Keys.Return || txt_Phone.Text.Trim() == "") return;
                dgv.Rows.Add("", "", txt_Phone.Text.Trim(), "");
                txt_Phone.Text = "";
            };
            CustomButton btn_Send = new CustomButton { Name = "btn_Send", labelText = "إرسال", Icon = Properties.Resources.Send, Location = new Point(810, 488) };
            CustomButton btn_Clear = new CustomButton { Name = "btn_Clear", labelText = "جديد", Icon = Properties.Resources.FunNew, Location = new Point(730, 488) };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(650, 488) };
            btn_Send.Click += (s, e) => SendAll();
            // Clears the recipients only; the text stays for the next list.
            btn_Clear.Click += (s, e) => dgv.Rows.Clear();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { cmb_SMS, txt_Text, txt_Account, lbl_AccId, txt_Phone, dgv, btn_Send, btn_Clear, btn_Back });
        }

        /// <summary>
        /// Wraps a saved SMS so the combo box shows its title while keeping the whole record for
        /// SelectedIndexChanged.
        /// </summary>
        class SmsItem
        {
            public readonly Classes.SMS Sms;
            public SmsItem(Classes.SMS sms) { Sms = sms; }
            public override string ToString() { return Sms.SMSTitle; }
        }

        /// <summary>The picked account joins the list with its phone, once.</summary>
        void AddAccount(string accountId)
        {
            // The id is compared with each row's AccountId cell. Typed-number rows hold "", so
            // they never match; an account can be listed once, but a typed number can be added
            // again.
            if (string.IsNullOrWhiteSpace(accountId) || dgv.Rows.Cast<DataGridViewRow>().Any(r => accountId.Equals(r.Cells["AccountId"].Value))) return;
            dgv.Rows.Add(accountId, Classes.Accounts.RetreiveAccountString(accountId), Classes.Accounts.RetreiveAccTelNum(accountId), "");
            // Clears the search box, ready for the next pick.
            txt_Account.Text = "";
        }

        void SendAll()
        {
            // The login must split into at least user, password and sender. It is checked here so
            // that no row is tried; Send checks it again for callers outside this screen.
            if (SystemOptions.GetVal("SMS-Login").Split(GlobalVars.SEP).Length < 3)
            {
                ControlsStyle.StatusBarStyle(PP, "تأكد من إعدادات الإرسال", true);
                return;
            }
            if (txt_Text.Text.Trim() == "" || dgv.Rows.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "أدخل نص الرسالة والأرقام", true);
                return;
            }
            int sent = 0;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                string accountId = row.Cells["AccountId"].Value?.ToString() ?? "";
                // A number that validateTelNum turns into "" is marked on its row and skipped; the
                // row still counts in the total shown at the end.
                string phone = Functions.validateTelNum(row.Cells["Phone"].Value?.ToString());
                if (phone == "")
                {
                    row.Cells["Status"].Value = "رقم غير صحيح";
                    continue;
                }
                // Starts again from the box for every row, so each account gets its own copy;
                // "\\n" is the two typed characters backslash and n, turned into a real line
                // break.
                string text = txt_Text.Text.Replace("\\n", "\n");
                if (accountId != "")
                    text = text.Replace("Val", Classes.Accounts.TotalMoney(accountId).ToString("0.00"));
                try
                {
                    string answer = Send(phone, text);
                    // The answer is trimmed and lowercased, so "Done" followed by a newline also
                    // counts as sent; any other answer is shown as it is. An exception marks only
                    // its own row, and the loop goes on.
                    row.Cells["Status"].Value = answer.Trim().ToLower() == "done" ? "تم الإرسال" : answer;
                    if (answer.Trim().ToLower() == "done") sent++;
                }
                catch (Exception ex) { row.Cells["Status"].Value = ex.Message; }
            }
            // Shown as an error whenever fewer were sent than listed, e.g. 3 of 4.
            ControlsStyle.StatusBarStyle(PP, "تم إرسال " + sent + " من " + dgv.Rows.Count, sent < dgv.Rows.Count);
        }

        /// <summary>
        /// Sends one message through the SMS gateway of option SMS-Server (api.php: user, password, number,
        /// message, sender), with the account of option SMS-Login (user, password and sender, SEP between
        /// them); the gateway's answer ("done" when it is sent).
        /// </summary>
        public static string Send(string number, string text)
        {
            // Read on every call, so changed settings apply without reopening the screen.
            string[] login = SystemOptions.GetVal("SMS-Login").Split(GlobalVars.SEP);
            if (login.Length < 3) throw new InvalidOperationException("SMS-Login");
            // Every value is escaped, so spaces, ampersands, Arabic letters and line breaks
            // survive in the query. The server's trailing slash is trimmed, so a setting with or
            // without one yields a single slash before api.php.
            return Functions.SendAndReceiveGET(SystemOptions.GetVal("SMS-Server").TrimEnd('/') + "/api.php?u=" + Uri.EscapeDataString(login[0]) +
                "&p=" + Uri.EscapeDataString(login[1]) + "&n=" + Uri.EscapeDataString(number) + "&m=" + Uri.EscapeDataString(text) + "&s=" + Uri.EscapeDataString(login[2]));
        }
    }
}
