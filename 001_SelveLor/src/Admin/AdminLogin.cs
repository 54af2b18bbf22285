/*
 * Hosts an administration screen for the accounting database and the machine it runs on. A login
 * step (two text boxes, or a password dialog for non-admin users) calls ControlPage, which reveals
 * a grid of buttons. Each button opens a tab through Welcome.StartForm.myHome.TabMethod, runs a
 * bulk repair or rebuild directly through the shared MySQLClass.cmd1 command, or changes machine
 * settings such as NAT port mappings, network addressing, the licence file or backup paths.
 * Several handlers share form state: the keystroke counters that close the application, the chosen
 * restore file, the discovered NAT device and a text box created in code. The static
 * ManageChecksIn and ManageChecksOut helpers turn check lists into paired voucher entries and
 * offset them against a matching opening entry in a caller-supplied list.
 */
using SelveLor.Android;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Classes.Helper;
using SelveLor.Global;
using SelveLor.Home;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Mono.Nat;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Admin
{
    /// <summary>
    /// Every control lives inside the docked panel PP, so lookups by name such as
    /// PP.Controls["dgv"] and the colour loop in ControlPage only see PP's children.
    /// </summary>
    public class AdminLogin : Form {
        /// <summary>
        /// Full path of the file picked in B19_Click; RestoreTablesToAnotherDB reads it later from
        /// a worker thread.
        /// </summary>
        private string dbname;
        /// <summary>
        /// Maps an invoice id to that invoice's serial dictionary. saveinvoice reads it without a
        /// null check, so it must be assigned before saveinvoice runs.
        /// </summary>
        public System.Collections.Generic.Dictionary<long, System.Collections.Generic.Dictionary<int, string>> LInvItemSerial;
        /// <summary>
        /// Public panel that fills the form and is passed to ControlsStyle and Functions helpers as
        /// the host for status messages and error files.
        /// </summary>
        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Label LL01;
        private System.Windows.Forms.TextBox TXT2;
        private System.Windows.Forms.TextBox TXT1;
        private System.Windows.Forms.Button BTN1;
        private System.Windows.Forms.Button B01;
        private System.Windows.Forms.Button B02;
        private System.Windows.Forms.Button B03;
        private System.Windows.Forms.Button B04;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Panel panelHD;
        private System.Windows.Forms.TextBox textBoxHD;
        private System.Windows.Forms.ComboBox comboBoxHD;
        private System.Windows.Forms.Button B05;
        private System.Windows.Forms.Button B06;
        private System.Windows.Forms.Panel panelLicence;
        private System.Windows.Forms.TextBox textHD;
        private System.Windows.Forms.TextBox textPath;
        private System.Windows.Forms.TextBox textInterval;
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.TextBox T_DATE;
        private System.Windows.Forms.TextBox T_ID;
        private System.Windows.Forms.Button B07;
        private System.Windows.Forms.Button B08;
        private System.Windows.Forms.Button B09;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_invID;
        private System.Windows.Forms.Button B10;
        private System.Windows.Forms.Button B11;
        private System.Windows.Forms.Button B12;
        private System.Windows.Forms.Button B13;
        private System.Windows.Forms.Button B14;
        private System.Windows.Forms.Button B15;
        private System.Windows.Forms.Button B16;
        private System.Windows.Forms.Button B17;
        private System.Windows.Forms.Button B18;
        private System.Windows.Forms.Button B19;
        private System.Windows.Forms.Button B20;
        private System.Windows.Forms.Button B21;
        private System.Windows.Forms.Button B22;
        private System.Windows.Forms.Button B23;
        private System.Windows.Forms.Button B24;
        private System.Windows.Forms.Button B25;
        private System.Windows.Forms.Button B26;
        private System.Windows.Forms.Button B27;
        private System.Windows.Forms.Button B28;
        private System.Windows.Forms.Button B29;
        private System.Windows.Forms.Button BTEST;
        private System.Windows.Forms.Button B30;
        private System.Windows.Forms.Button B35;
        private System.Windows.Forms.Button B34;
        private System.Windows.Forms.Button B33;
        private System.Windows.Forms.Button B32;
        private System.Windows.Forms.Button B31;
        private System.Windows.Forms.Button B36;
        private System.Windows.Forms.Button B37;
        private System.Windows.Forms.Button B38;
        private System.Windows.Forms.Button B39;
        private System.Windows.Forms.Button B40;
        private System.Windows.Forms.Button B41;
        private System.Windows.Forms.Button B42;
        private System.Windows.Forms.Button B43;
        private System.Windows.Forms.Button B44;
        private System.Windows.Forms.Button B45;
        private System.Windows.Forms.Button B46;
        /// <summary>
        /// Set on the first PP paint so the admin password prompt in PP_Paint appears only once per
        /// form instance.
        /// </summary>
        private bool isNotFirstTime = false;
        /// <summary>
        /// Counts text changes in TXT1 and TXT2 together; once the count passes 50, the main form
        /// is closed.
        /// </summary>
        private int someCounter = 0;
        /// <summary>
        /// Despite its name, this counts textBox1 text changes, not time; at 51 the application
        /// exits.
        /// </summary>
        private int Timer = 0;
        private System.Windows.Forms.Button B47;
        private System.Windows.Forms.Button B48;
        private System.Windows.Forms.Button B49;
        private System.Windows.Forms.Button B50;
        private System.Windows.Forms.Button B51;
        /// <summary>
        /// Multiline output box built in the constructor rather than the designer; it stays hidden
        /// until B41 shows it.
        /// </summary>
        TextBox txt = new TextBox();
        /// <summary>
        /// NAT device reported by Mono.Nat discovery. It stays null until DeviceFound runs with a
        /// non-null sender, and openPort dereferences it.
        /// </summary>
        private INatDevice myDevice = null;
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeComponent must run first because LoginPage and ControlPage touch the controls
        /// it creates. An admin user skips the login boxes entirely because ControlPage hides them
        /// right away.
        /// </summary>
        public AdminLogin()
        {
            InitializeComponent();
            LoginPage();
            ControlsStyle.PanelBackground(PP, 0, 4);
            if (Functions.IsAdmin()) ControlPage();
            // Places the code-built text box to the right of the first button column, sized to
            // cover most of the 890x567 panel.
            txt.Location = new System.Drawing.Point(231, 7);
            txt.Multiline = true;
            txt.Name = "txt";
            txt.Size = new System.Drawing.Size(639, 477);
            txt.TabIndex = 41;
            txt.ScrollBars = ScrollBars.Vertical;
            txt.Visible = false;
            txt.WordWrap = false;
            txt.Font = ControlsStyle.coconFont[6];
            // Adding it to PP, not to the form, lets B41's BringToFront raise it above the buttons
            // that share that panel.
            PP.Controls.Add(txt);
        }
        /// <summary>
        /// Moves the login label, boxes and button to fixed coordinates near the panel centre. The
        /// designer places them around y 576-602, below the 567-pixel client area, so they can't be
        /// seen until this runs.
        /// </summary>
        private void LoginPage()
        {
            LL01.Font = TXT1.Font = TXT2.Font = ControlsStyle.coconFont[6];
            LL01.Left = TXT1.Left = TXT2.Left = 350;
            BTN1.Left = 370;
            LL01.Top = 180;
            TXT1.Top = 240;
            TXT2.Top = 280;
            BTN1.Top = 320;
        }
        /// <summary>
        /// Switches the panel from login mode to tool mode. B15 is left out of the long chain, so
        /// it only appears after textBox1 receives the admin password.
        /// </summary>
        private void ControlPage()
        {
            B01.Visible = B02.Visible = B03.Visible = B04.Visible = B05.Visible = B06.Visible = B07.Visible = B08.Visible = B09.Visible = B10.Visible =
            B11.Visible = B12.Visible = B13.Visible = B14.Visible = B16.Visible = B17.Visible = B18.Visible = B19.Visible = B20.Visible =
            B21.Visible = B22.Visible = B23.Visible = B24.Visible = B25.Visible = B26.Visible = B27.Visible = B28.Visible = B29.Visible = B30.Visible =
            B31.Visible = B32.Visible = B33.Visible = B34.Visible = B35.Visible = B36.Visible = B37.Visible = B38.Visible = B39.Visible = B40.Visible =
            B41.Visible = B42.Visible = B43.Visible = B44.Visible = B45.Visible = B46.Visible = B47.Visible = B48.Visible = B49.Visible = B50.Visible =
            B51.Visible = true;

            // The repair button BTEST stays hidden in every path shown.
            BTEST.Visible = false;

            // B09 was made visible in the chain above and is hidden again here together with its
            // invoice-id label and box. The net result is that the single-invoice re-save tool
            // stays hidden.
            label1.Visible = txt_invID.Visible = B09.Visible = false;
            B01.Visible = true;

            // Hides the login controls so they can't be used again once the tools are showing.
            LL01.Visible = TXT1.Visible = TXT2.Visible = BTN1.Visible = false;

            // Only direct children of PP are walked, so buttons inside panelHD or panelLicence
            // keep their colours; hidden buttons are recoloured too.
            foreach (Control c in PP.Controls)
                if (c is Button)
                {
                    c.ForeColor = Color.White;
                }
        }

        private void AdminLogin_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on every repaint of PP, but the password branch only runs on the first one because
        /// the flag is set before the dialog opens. A repaint triggered while the dialog is up
        /// therefore can't open a second prompt.
        /// </summary>
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (isNotFirstTime == false)
            {
                isNotFirstTime = true;
                if (!Functions.IsAdmin())
                {
                    // Shadows the form's txt field. Inside the lambda it refers to the dialog's
                    // own text box, taken from the event sender.
                    TextBox txt = null;
                    // The dialog raises this handler for its text box. When the text equals
                    // adminpass, ControlPage runs and the dialog's btn_Ok is clicked so that it
                    // closes without the user pressing OK.
                    EventHandler ev = new EventHandler((s, es) => {
                        txt = (TextBox)s;
                        if (txt.Text.Equals(Global.Vars.adminpass))
                        {
                            ControlPage();
                            ((Button)txt.Parent.Controls["btn_Ok"]).PerformClick();
                        }
                    });

                    string str = ScreenMessages.GetPanelEditText("Enter Password", true, true, "OK", "CANCEL", "", "Password", ev, null);
                    // Any result other than the admin password, including cancel, closes the
                    // current tab and discards this admin screen.
                    if (str != Global.Vars.adminpass)
                        Welcome.StartForm.myHome.TabClose();
                }
            }
            // The flag is always true by this point, so every paint moves focus back to the
            // user-name box, even after the login controls are hidden.
            if (isNotFirstTime) TXT1.Focus();
        }

        /// <summary>
        /// someCounter++ compares the old value, so the 52nd combined change in TXT1 and TXT2
        /// closes myMain.
        /// </summary>
        private void TXT1_TextChanged(object sender, EventArgs e)
        { if (someCounter++ > 50) Welcome.StartForm.myMain.Close(); }

        private void TXT2_TextChanged(object sender, EventArgs e)
        {
            if (someCounter++ > 50) Welcome.StartForm.myMain.Close();
            else if (TXT2.Text.Equals("7"))
            {
                // Typing exactly "7" switches the UI thread's culture and the keyboard input
                // language to en-US. Any later text continues in that layout.
                System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture("en-Us");
                Thread.CurrentThread.CurrentCulture = ci;
                InputLanguage il = InputLanguage.FromCulture(ci);

                InputLanguage.CurrentInputLanguage = il;
            }
        }

        /// <summary>
        /// Enter moves from the user box to the password box; SuppressKeyPress stops the key from
        /// reaching the single-line box.
        /// </summary>
        private void TXT1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                TXT2.Focus();
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Enter in the password box only moves focus to BTN1, so the user still has to press or
        /// click the button.
        /// </summary>
        private void TXT2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                BTN1.Focus();
            }
        }

        /// <summary>
        /// Both boxes must match the values in Global.Vars exactly, including case. A mismatch does
        /// nothing and shows no message.
        /// </summary>
        private void BTN1_Click(object sender, EventArgs e)
        {
            if (TXT1.Text.Equals(Global.Vars.adminuser) && TXT2.Text.Equals(Global.Vars.adminpass))
            {
                ControlPage();
            }
        }

        /// <summary>
        /// Like most tool buttons, this opens a new tab by passing a form key and a tab title to
        /// TabMethod; the key decides which screen myHome creates.
        /// </summary>
        private void B01_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "adminpanel_sms", "لوحة الإدارة");
        }

        private void B02_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "LangAll", "اعدادات اللغة");
        }

        private void B03_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "Admin_UploadOptions", "لوحة الإدارة");
        }

        /// <summary>
        /// Prepares the shared GlobalVars state that the "InvoicesEditNotSaved" tab reads, then
        /// opens that tab, so the assignments must all finish before TabMethod is called.
        /// </summary>
        private void saveinvoice(Classes.Invoices newinvoice)
        {
            // Zeroing each detail's parent id detaches the lines from the stored invoice, so the
            // edit tab handles them as unsaved lines.
            foreach (InvoicesDet invdet in newinvoice.InvoiceDetailList)
                invdet.theInvoiceId = 0;

            // Loads this invoice's serials if they were recorded in LInvItemSerial; otherwise it
            // empties the shared serial dictionary so serials from a previous invoice don't carry
            // over.
            if (LInvItemSerial.ContainsKey(newinvoice.InvoiceId))
                GlobalVars.serials = LInvItemSerial[newinvoice.InvoiceId];
            else GlobalVars.serials.Clear();

            GlobalVars._Invoice = newinvoice;
            GlobalVars._Invoice.InvoiceId = newinvoice.InvoiceId;

            var _Money = new Classes.Money();
            GlobalVars._Money = _Money;

            // putMoneyData fills the new Money object from the invoice through cmd1; the zeros,
            // empty strings and false flags are passed as shown.
            Classes.Money.putMoneyData(_Money, newinvoice, MySQLClass.cmd1, 0, 0, 0, "", "", false, false, 0);

            // A numeric DumString overrides the voucher's user id; int.Parse throws on any other
            // non-blank text.
            if (!string.IsNullOrWhiteSpace(Classes.Database.GlobalVars.DumString))
            {
                _Money.MoneyUserId = int.Parse(Classes.Database.GlobalVars.DumString);
            }

            Welcome.StartForm.myHome.TabMethod("new", "InvoicesEditNotSaved",
                SelveLor.Global.Functions.getLangStr("InvoiceEdit"));
        }

        /// <summary>
        /// Rebuilds invoices. It removes invoice-linked vouchers and all cost detail rows, deletes
        /// every invoice, resets the id counter and reinserts the invoices it loaded. The button
        /// stays disabled until textBox1 receives the admin password.
        /// </summary>
        private void B04_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("لا يمكن الإستخدام في حالة وجود نقل أو إنتاج؟", "تأكيد !!؟؟", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;
            // DBSomeCopy must return true before any row is touched; a false result aborts the
            // whole rebuild.
            if (!Global.Functions.DBSomeCopy()) return;

            // Builds a comma-separated list of voucher ids for the IN clause below, for example
            // "12,15,".
            string IDS = "";
            MySQLClass.cmd1.CommandText = "Select distinct moneyid from moneydet where theinvoiceid != '0';";
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader(); while (dr.Read()) {
                IDS += dr.GetValue<string>(0) +","; }
            dr.Close();
            // Trims the trailing comma, so "12,15," becomes "12,15". When no voucher is linked to
            // an invoice, the method returns before anything is deleted.
            if (!string.IsNullOrWhiteSpace(IDS)) IDS = IDS.Substring(0, IDS.Length - 1); else return;
            // Every cost detail row is removed, not just those of the affected vouchers.
            MySQLClass.cmd1.CommandText = "Delete from costsdet;";
            MySQLClass.cmd1.ExecuteNonQuery();
            // Money headers go first, using ids collected from moneydet, then their moneydet
            // lines.
            MySQLClass.cmd1.CommandText = "Delete from Money where moneyid in (" + IDS + ");";
            MySQLClass.cmd1.ExecuteNonQuery();
            MySQLClass.cmd1.CommandText = "Delete from Moneydet where theinvoiceid != '0';";
            MySQLClass.cmd1.ExecuteNonQuery();
            // The invoices to reinsert must be read into memory here, before the next statements
            // delete every invoice and detail row.
            List<Classes.Invoices> invoices = Classes.Invoices.liAllInvoices("", "Buy", "");
            MySQLClass.cmd1.CommandText =
"Delete from invoices;" +
"Delete from invoicesdet;";
            MySQLClass.cmd1.ExecuteNonQuery();
            MySQLClass.cmd1.CommandText =
"ALTER TABLE invoices AUTO_INCREMENT = 1;";
            MySQLClass.cmd1.ExecuteNonQuery();

            // Each invoice is inserted as a new record with _ADD, so its vouchers are created
            // again by InsertInvoice rather than copied from the deleted rows.
            foreach (Classes.Invoices invoice in invoices)
            {
                invoice.InsertInvoice(Global.Enums.FormType._ADD, "", null, 0, 0, "0", "0",  1, 1, 0, 1, null, false, true, "", 0,null, "");
            }
        }

        /// <summary>
        /// Hidden unlock box on the tool page. Every text change counts toward the exit limit,
        /// including the change caused when the box is cleared.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            Timer++;
            // At 51 counted changes, ForceClose is set and the application exits.
            if (Timer > 50)
            {
                GlobalVars.ForceClose = true;
                Application.Exit();
            }
            // The admin password unlocks the rebuild (B04) and licence (B06) buttons and shows B15
            // on top of B01, which shares its location.
            if (textBox1.Text.Equals(Global.Vars.adminpass))
            {
                B04.Enabled = true;
                B06.Enabled = true;
                B15.Visible = true;
                B15.BringToFront();
                // Clearing the box raises TextChanged again, adding one more to Timer.
                textBox1.Text = "";
            }
            else if (textBox1.Text.Equals("2"))
            {
                // Typing exactly "2" switches the thread culture and input language to en-US, as
                // "7" does in TXT2.
                System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture("en-Us");
                Thread.CurrentThread.CurrentCulture = ci;
                InputLanguage il = InputLanguage.FromCulture(ci);

                InputLanguage.CurrentInputLanguage = il;
            }
        }

        /// <summary>
        /// Two-step button. The first click shows the drive panel and fills it; the second click,
        /// with the panel visible, stores the text of textBoxHD as the "Path-Backup" option.
        /// </summary>
        private void B05_Click(object sender, EventArgs e)
        {
            if (panelHD.Visible == true)
            {
                SystemOptions.StoreOneOption("Path-Backup", textBoxHD.Text);
            }
            else
            {
                panelHD.Visible = true;
                panelHD.BringToFront();
                // The combo box is filled only on the first click, because later clicks take the
                // store branch, so drives don't appear twice.
                DriveInfo[] drives = DriveInfo.GetDrives();

                foreach (DriveInfo drive in drives)
                {
                    try
                    {
                        // Keeps only the drive letter: a root of "C:\" adds "C". Drives whose root
                        // can't be read are skipped.
                        comboBoxHD.Items.Add(drive.RootDirectory.ToString().Substring(0, 1));
                    }
                    catch
                    {
                    }
                }

                B05.Text = "حفظ النسخ الاحتياطي";
            }
        }

        /// <summary>
        /// Converts the selected drive letter through FunctionsClass.GetHD and shows the result;
        /// any failure, such as an empty selection, leaves the box unchanged.
        /// </summary>
        private void comboBoxHD_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                textBoxHD.Text = FunctionsClass.GetHD(comboBoxHD.SelectedItem.ToString());
            }
            catch
            {
            }
        }

        private void textBoxHD_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Two-step licence button, enabled only after the admin password. The first click shows
        /// and prefills the licence panel; the second click copies the panel's fields into
        /// TheLicenceForm, saves them and restarts the application.
        /// </summary>
        private void B06_Click(object sender, EventArgs e)
        {
            if (panelLicence.Visible == true)
            {
                TheLicenceForm.LocalCusId = T_ID.Text.Trim();
                TheLicenceForm.LocalCusName = textName.Text.Trim();
                TheLicenceForm.LocalPeriod = textInterval.Text;
                TheLicenceForm.LocalLocation = textPath.Text;
                TheLicenceForm.LocalDate = T_DATE.Text;
                // The same date text fills both LocalDate and PublicDate.
                TheLicenceForm.PublicDate = T_DATE.Text;
                TheLicenceForm.LocalHD = textHD.Text;
                // ConfigStatus "Reg" is written together with the other fields by
                // saveToFile(true).
                TheLicenceForm.ConfigStatus = "Reg";
                TheLicenceForm.saveToFile(true);
                // ForceClose is raised before Restart, as in the other restart paths in this form.
                GlobalVars.ForceClose = true;
                Application.Restart();
            }
            else
            {
                panelLicence.Visible = true;
                panelLicence.BringToFront();
                textName.Text = "الاسم";
                // Prefilled defaults: period "100" and id "10000"; both can be edited before the
                // second click.
                textInterval.Text = "100";
                textPath.Text = Application.StartupPath;
                // Uses the first character of the startup path as the drive; a startup path of
                // "D:\App" looks up "D".
                textHD.Text = FunctionsClass.GetHD(textPath.Text.Substring(0, 1));
                T_DATE.Text = DateTime.Now.ToString(GlobalVars.DateOnlyFormat);
                T_ID.Text = "10000";
                B06.Text = "ترخيص";
            }
        }

        private void B07_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "TableItemsTypes", "أنواع الأصناف");
        }

        private void B08_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "TableSystemOption", "خصائص النظام");
        }

        private void B10_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "AndroidGuiArrangement", "شاشة أندرويد");
        }

        private void B11_Click(object sender, EventArgs e)
        {
            Global.Functions.CopyItemsAndImages("","");
        }

        private void B12_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "TableItemUnit", "وحدات الأصناف");
        }

        private void B13_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "TableReportVariables", "خصائص النظام");
        }

        private void B14_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "TablePrivileges", "صلاحيات المستخدم");
        }

        private void B16_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "TableCategoryAccount", "الصلاحيات");
        }

        private void B17_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "UsersLog", "حركات المستخدمين");
        }

        /// <summary>
        /// Reachable only after textBox1 receives the admin password. It runs DeleteElvizaData and
        /// then closes this tab.
        /// </summary>
        private void B15_Click(object sender, EventArgs e)
        {
            Global.Functions.DeleteElvizaData();
            Welcome.StartForm.myHome.TabClose();
        }

        /// <summary>
        /// Looks up the invoice id through Invoices.getnext and, when that gives a non-blank id,
        /// opens the invoice editor with AutoSave set. The button is hidden by ControlPage.
        /// </summary>
        private void B09_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txt_invID.Text)) return;
            GlobalVars.idParameter = Classes.Invoices.getnext(txt_invID.Text);
            if (!string.IsNullOrWhiteSpace(GlobalVars.idParameter))
            {
                GlobalVars.AutoSave = true;
                Welcome.StartForm.myHome.TabMethod("new", "InvoicesEdit", SelveLor.Global.Functions.getLangStr("InvoiceEdit"));
            }
        }

        /// <summary>
        /// Opening a new financial year requires a logged-in user; without one, a message is shown
        /// and nothing opens.
        /// </summary>
        private void B18_Click(object sender, EventArgs e)
        {
            if (UserParameter.CurrentUser == null)
            { ScreenMessages.GetPanel("", "Please Login First !", true, false, true, "موافق", "إلغاء", false); return; }
            Welcome.StartForm.myHome.TabMethod("new", "MoneyNewYear", "سنة مالية جديدة");
        }

        /// <summary>
        /// Turns a list of checks into a receipt voucher added to listmoney, then either offsets an
        /// existing opening entry or adds a reversing hand entry. UserParameter.CurrentUser must be
        /// set and its DefProject must parse as an int. An empty list changes nothing.
        /// </summary>
        internal static void ManageChecksIn(List<Classes.Money> listmoney, List<Classes.Check> InChecks, string CapitalAccId, string InAccId, bool KeepChecksNotCollected = false) {
            if (InChecks.Count > 0)
            {
                // x is the total value of all checks; every amount below uses it, multiplied by
                // CurrVal, which is fixed at 1.
                double x = InChecks.Sum(it => it.CheckValue);
                var InChecksMoney = new Classes.Money();
                InChecksMoney.MoneyString = "سند قبض";
                InChecksMoney.MoneyType = Global.Enums.MoneyType.MoneyIn.ToString();
                InChecksMoney.MoneyUserId = UserParameter.CurrentUser.UserId;
                InChecksMoney.MoneyPrjId = int.Parse(UserParameter.CurrentUser.DefProject);
                InChecksMoney.CurrVal = 1;
                InChecksMoney.CurrId = 1;

                // First line: x on the MoneyNeg side of CapitalAccId; the second line mirrors it
                // on the MoneyPos side of InAccId, so the voucher balances.
                Classes.MoneyDet InChecksMoneydet = new Classes.MoneyDet();
                InChecksMoneydet.MoneyNeg = x* InChecksMoney.CurrVal;
                InChecksMoneydet.MoneyPos = 0;
                InChecksMoneydet.theAccountId = CapitalAccId;
                InChecksMoneydet.Checks = 1;
                InChecksMoneydet.MoneyDetString = Global.Functions.getLangStr("Checks");
                InChecksMoneydet.MoneyDetType = Global.Enums.MoneyDetailType.Checks.ToString();
                InChecksMoney.MoneyDetailList.Add(InChecksMoneydet);

                InChecksMoneydet = new Classes.MoneyDet();
                InChecksMoneydet.MoneyNeg = 0;
                InChecksMoneydet.MoneyPos = x * InChecksMoney.CurrVal;
                InChecksMoneydet.theAccountId = InAccId;
                InChecksMoneydet.Checks = 1;
                InChecksMoneydet.MoneyDetString = Global.Functions.getLangStr("Checks");
                InChecksMoneydet.MoneyDetType = Global.Enums.MoneyDetailType.Checks.ToString();
                InChecksMoney.MoneyDetailList.Add(InChecksMoneydet);

                // The checks themselves ride on the voucher, which is appended to the caller's
                // list before the target search below, so that search can also see it.
                InChecksMoney.CheckDetailList = InChecks;
                listmoney.Add(InChecksMoney);

                Classes.Money targetMoney = null;
                if (!KeepChecksNotCollected)
                {
                    // Looks for the first ImptMoney voucher whose first line uses InAccId. The
                    // predicate reads MoneyDetailList[0] of every entry it visits, so those
                    // entries must each have at least one line.
                    targetMoney = listmoney.FirstOrDefault(it => it.MoneyDetailList[0].theAccountId == InAccId && it.MoneyType == Global.Enums.MoneyType.ImptMoney.ToString());
                }
                else
                {
                    // Reversing mode: builds a ByHand voucher that copies the receipt's header
                    // fields and lines, with the Checks flag cleared.
                    targetMoney = new Classes.Money();
                    targetMoney.MoneyString = "بدل شيكات - واردة";
                    targetMoney.MoneyType = Global.Enums.MoneyType.ByHand.ToString();
                    targetMoney.MoneyDate = InChecksMoney.MoneyDate;
                    targetMoney.MoneyUserId = InChecksMoney.MoneyUserId;
                    targetMoney.MoneyPrjId = InChecksMoney.MoneyPrjId;
                    targetMoney.MoneyNotes1 = InChecksMoney.MoneyNotes1;
                    targetMoney.MoneyNotes2 = InChecksMoney.MoneyNotes2;
                    targetMoney.MoneyHand = InChecksMoney.MoneyHand;

                    // clone copies each of the receipt's lines into a fresh MoneyDet, so later
                    // edits to the copy don't touch the receipt's own lines.
                    for (int i = 0; i < InChecksMoney.MoneyDetailList.Count; i++)
                    {
                        targetMoney.MoneyDetailList.Add(new MoneyDet());
                        targetMoney.MoneyDetailList[i].clone(InChecksMoney.MoneyDetailList[i]);
                        targetMoney.MoneyDetailList[i].Checks = 0;
                    }
                    // Swapping the accounts of the two lines reverses the entry: CapitalAccId
                    // moves to the MoneyPos line and InAccId to the MoneyNeg line.
                    var accid = targetMoney.MoneyDetailList[0].theAccountId;
                    targetMoney.MoneyDetailList[0].theAccountId = targetMoney.MoneyDetailList[1].theAccountId;
                    targetMoney.MoneyDetailList[1].theAccountId = accid;

                    listmoney.Add(targetMoney);
                    // The reversing entry replaces the offset step entirely, so no opening entry
                    // is adjusted in this mode.
                    return;
                }
                if (targetMoney != null)
                {
                    double accval = targetMoney.MoneyDetailList[0].MoneyPos - x;
                    if (accval < 0)
                    {
                        targetMoney.MoneyDetailList[0].MoneyNeg = Math.Abs(accval);
                        targetMoney.MoneyDetailList[0].MoneyPos = 0;
                        targetMoney.MoneyDetailList[1].MoneyPos = Math.Abs(accval);
                        targetMoney.MoneyDetailList[1].MoneyNeg = 0;
                    }
                    else if (accval > 0)
                    {
                        targetMoney.MoneyDetailList[0].MoneyPos = accval;
                        targetMoney.MoneyDetailList[0].MoneyNeg = 0;
                        targetMoney.MoneyDetailList[1].MoneyNeg = accval;
                        targetMoney.MoneyDetailList[1].MoneyPos = 0;
                    }
                    else
                    {
                        // When the checks exactly cover the opening amount, the opening voucher is
                        // dropped from the list. If no target was found at all, nothing is
                        // adjusted.
                        listmoney.Remove(targetMoney);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as ManageChecksIn for payments. The MoneyOut voucher puts x on OutAccId's
        /// MoneyNeg side and on otherAccId's MoneyPos side, and the target search matches OutAccId.
        /// </summary>
        internal static void ManageChecksOut(List<Classes.Money> listmoney, List<Classes.Check> OutChecks, string otherAccId, string OutAccId, bool OutMoneyReverse = false) {
            if (OutChecks.Count > 0)
            {
                double x = OutChecks.Sum(it => it.CheckValue);
                var OutChecksMoney = new Classes.Money();
                OutChecksMoney.MoneyString = "سند صرف";
                OutChecksMoney.MoneyType = Global.Enums.MoneyType.MoneyOut.ToString();
                OutChecksMoney.MoneyUserId = UserParameter.CurrentUser.UserId;
                OutChecksMoney.MoneyPrjId = int.Parse(UserParameter.CurrentUser.DefProject);
                OutChecksMoney.CurrVal = 1;
                OutChecksMoney.CurrId = 1;

                Classes.MoneyDet OutChecksMoneydet = new Classes.MoneyDet();
                OutChecksMoneydet.MoneyNeg = x * OutChecksMoney.CurrVal;
                OutChecksMoneydet.MoneyPos = 0;
                OutChecksMoneydet.theAccountId = OutAccId;
                OutChecksMoneydet.Checks = 1;
                OutChecksMoneydet.MoneyDetString = Global.Functions.getLangStr("Checks");
                OutChecksMoneydet.MoneyDetType = Global.Enums.MoneyDetailType.Checks.ToString();
                OutChecksMoney.MoneyDetailList.Add(OutChecksMoneydet);

                OutChecksMoneydet = new Classes.MoneyDet();
                OutChecksMoneydet.MoneyNeg = 0;
                OutChecksMoneydet.MoneyPos = x * OutChecksMoney.CurrVal;
                OutChecksMoneydet.theAccountId = otherAccId;
                OutChecksMoneydet.Checks = 1;
                OutChecksMoneydet.MoneyDetString = Global.Functions.getLangStr("Checks");
                OutChecksMoneydet.MoneyDetType = Global.Enums.MoneyDetailType.Checks.ToString();
                OutChecksMoney.MoneyDetailList.Add(OutChecksMoneydet);

                OutChecksMoney.CheckDetailList = OutChecks;
                listmoney.Add(OutChecksMoney);

                Classes.Money targetMoney = null;
                if (!OutMoneyReverse)
                {
                    // The matching ImptMoney voucher is found by its first line's account, with
                    // the same need for at least one line per scanned entry.
                    targetMoney = listmoney.FirstOrDefault(it => it.MoneyDetailList[0].theAccountId == OutAccId && it.MoneyType == Global.Enums.MoneyType.ImptMoney.ToString());
                }
                else
                {
                    // Reversing mode builds a ByHand copy with swapped line accounts and returns
                    // without touching any opening voucher.
                    targetMoney = new Classes.Money();
                    targetMoney.MoneyString = "بدل شيكات - صادرة";
                    targetMoney.MoneyType = Global.Enums.MoneyType.ByHand.ToString();
                    targetMoney.MoneyDate = OutChecksMoney.MoneyDate;
                    targetMoney.MoneyUserId = OutChecksMoney.MoneyUserId;
                    targetMoney.MoneyPrjId = OutChecksMoney.MoneyPrjId;
                    targetMoney.MoneyNotes1 = OutChecksMoney.MoneyNotes1;
                    targetMoney.MoneyNotes2 = OutChecksMoney.MoneyNotes2;
                    targetMoney.MoneyHand = OutChecksMoney.MoneyHand;

                    for (int i = 0; i < OutChecksMoney.MoneyDetailList.Count; i++)
                    {
                        targetMoney.MoneyDetailList.Add(new MoneyDet());
                        targetMoney.MoneyDetailList[i].clone(OutChecksMoney.MoneyDetailList[i]);
                        targetMoney.MoneyDetailList[i].Checks = 0;
                    }
                    var accid = targetMoney.MoneyDetailList[0].theAccountId;
                    targetMoney.MoneyDetailList[0].theAccountId = targetMoney.MoneyDetailList[1].theAccountId;
                    targetMoney.MoneyDetailList[1].theAccountId = accid;

                    listmoney.Add(targetMoney);
                    return;
                }
                if (targetMoney != null)
                {
                    double accval = targetMoney.MoneyDetailList[0].MoneyNeg - x;
                    if (accval < 0)
                    {
                        targetMoney.MoneyDetailList[0].MoneyNeg = Math.Abs(accval);
                        targetMoney.MoneyDetailList[0].MoneyPos = 0;
                        targetMoney.MoneyDetailList[1].MoneyPos = Math.Abs(accval);
                        targetMoney.MoneyDetailList[1].MoneyNeg = 0;
                    }
                    else if (accval > 0)
                    {
                        targetMoney.MoneyDetailList[0].MoneyPos = accval;
                        targetMoney.MoneyDetailList[0].MoneyNeg = 0;
                        targetMoney.MoneyDetailList[1].MoneyNeg = accval;
                        targetMoney.MoneyDetailList[1].MoneyPos = 0;
                    }
                    else
                    {
                        listmoney.Remove(targetMoney);
                    }
                }
            }
        }

        /// <summary>
        /// Picks a database file and runs the restore on the UI thread, passing a null
        /// DoWorkEventArgs; a cancelled dialog does nothing.
        /// </summary>
        private void B19_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            if (open.ShowDialog() == DialogResult.OK)
            {
                dbname = open.FileName;
                RestoreTablesToAnotherDB(sender, null);
            }
        }

        /// <summary>
        /// Shows the restoration-finished box; its signature matches a BackgroundWorker's
        /// RunWorkerCompleted event.
        /// </summary>
        private void FinishedRestoration(object sender, RunWorkerCompletedEventArgs e)
        {
            MessageBox.Show("إنتهت الإستعادة", "إستعادة قاعدة البيانات", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        /// <summary>
        /// The import starts on a new thread only when the modal AsyncLoading dialog is shown, so
        /// the dialog can paint while ImportDB works. ShowDialog blocks until that dialog closes.
        /// </summary>
        private void RestoreTablesToAnotherDB(object sender, DoWorkEventArgs e)
        {
            using (AsyncLoading dialog = new AsyncLoading())
            {
                try
                {
                    // The try covers only the event subscription; an exception thrown inside
                    // ImportDB on the worker thread isn't caught here.
                    dialog.Shown += (s, a) => new Thread(() =>
                    {
                        dialog.ImportDB(dbname);
                    }).Start();
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                }
             // Only an OK result restarts the application. Any other result just disposes the
             // dialog through the using block.
             if(   dialog.ShowDialog()==DialogResult.OK)
                {
                    SelveLor.Style.ScreenMessages.GetPanel("Restore Complete", "Restart Application", true, false, true, "RESTART", "إلغاء", false);
                    GlobalVars.ForceClose = true;
                    Application.Restart();
                }
            }
        }

        /// <summary>
        /// Inserts missing default rows, repairs privilege categories and, when a user is logged
        /// in, reloads that user's privilege table before confirming.
        /// </summary>
        private void B20_Click(object sender, EventArgs e)
        {
            DefValues.InsertDefaultsIFNOTEXIST();
            PrivilegesCategories.FixPrivilegeCat();
            if (UserParameter.CurrentUser != null)
                Classes.Privileges.fillPrivilegesTable(UserParameter.CurrentUser.theCategoryId);
            SelveLor.Style.ScreenMessages.GetPanel("", "تمت العملية بنجاح", true, false, true, "موافق", "إلغاء", false);
        }

        /// <summary>
        /// Exposes the local database to the network in four steps: it maps TCP port 3306 on the
        /// router, reads the public address, registers that address with a remote service under a
        /// user-entered id, and sets bind-address in my.ini to 0.0.0.0. The outer catch swallows
        /// every failure, and any failure before the my.ini step skips that step.
        /// </summary>
        private void B21_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // The UPnP COM mapping is tried first; any exception from it falls back to
                    // Mono.Nat, which discovers devices asynchronously, so DeviceFound may run
                    // after this method has returned.
                    CreateMaping();
                }
                catch
                {
                    if (myDevice == null){
                        NatUtility.DeviceFound += DeviceFound;
                        NatUtility.DeviceLost += DeviceLost;
                        NatUtility.StartDiscovery();
                    }
                    else DeviceFound(null,null);
                    
                }

                // Fetches the machine's public address as plain text from an external address echo
                // service; a network failure jumps to the outer catch.
                string address = new WebClient().DownloadString("http://icanhazip.com");
                if (!string.IsNullOrEmpty(address))
                {
                    address = address.Trim();
                    SelveLor.Style.ScreenMessages.GetPanel("Success", address, false, false, true, "موافق", "إلغاء", false);
                    // A config file that already contains this address means registration was done
                    // earlier, so the method returns here, which also skips the my.ini edit below.
                    if (System.IO.File.Exists("ConfigFiles//YourNatingID.txt") && System.IO.File.ReadAllText("ConfigFiles//YourNatingID.txt").Contains(address))
                    {
                        SelveLor.Style.ScreenMessages.GetPanel("DONE DONE DONE", "Configuration Saved", true, false, true, "موافق", "إلغاء", false);
                        return;
                    }


                    string ID = ScreenMessages.GetPanelEditText("Enter Users Authontication ID", false, true, "OK", "Cancel", "","");

                    if (!string.IsNullOrWhiteSpace(ID))
                    {
                        // Registers the public address under the entered id by a form-encoded
                        // POST; only a reply of "done", ignoring case and surrounding spaces,
                        // counts as success.
                        var res = Functions.SendAndReceivePOST("type=SetPublicIP" + "&UserVar=" + ID + "&PublicIP=" + address, "", "x-www-form-urlencoded");
                        if (res.Trim().ToLower().Equals("done"))
                        {

                            // Saves the id and address on two lines, which the Contains check
                            // above matches on the next run.
                            System.IO.File.WriteAllText("ConfigFiles//YourNatingID.txt", ID + Environment.NewLine + address);
                            SelveLor.Style.ScreenMessages.GetPanel("DONE DONE DONE", "Please Restart Your Application Now !!!", false, false, true, "موافق", "إلغاء", false);
                        }
                        else SelveLor.Style.ScreenMessages.GetPanel("خطأ", "ERROR", true, false, true, "موافق", "إلغاء", false);
                    }

                }
                else SelveLor.Style.ScreenMessages.GetPanel("خطأ", "Empty Public IP", true, false, true, "موافق", "إلغاء", false);

                if (File.Exists(Vars.DBPath + "my.ini"))
                {
                    try
                    {
                        string[] lines = File.ReadAllLines(Vars.DBPath + "my.ini");
                        int i = 0;
                        foreach (string l in lines)
                        {
                            if (l.Contains("bind-address"))
                            {
                                lines[i] = l.Split('=')[0].Trim() + " = 0.0.0.0";
                                break;
                            }
                            i++;
                        }
                        System.IO.File.WriteAllLines(Vars.DBPath + "my.ini", lines);
                    }
                    catch { }
                }
            }
            catch { }

        }

        /// <summary>
        /// Uses the Windows UPnP NAT COM object to remove any static 3306/TCP mapping and add one
        /// that forwards 3306 to this machine's IPv4 address. Exceptions propagate to B21_Click,
        /// which then falls back to Mono.Nat.
        /// </summary>
        void CreateMaping()
        {
            NATUPNPLib.UPnPNATClass UpnpNat = new NATUPNPLib.UPnPNATClass();
            NATUPNPLib.IStaticPortMappingCollection mappings = UpnpNat.StaticPortMappingCollection;
            mappings.Remove(3306, "TCP");
            mappings.Add(3306, "TCP", 3306, Functions.GetIP4Address().ToString(), true, "Client Nating");
        }

        /// <summary>
        /// Called by discovery (non-null sender, stores the device) or directly from B21 (null
        /// sender, keeps the stored device). It maps port 3306 and stops discovery after the first
        /// device.
        /// </summary>
        private void DeviceFound(object sender, DeviceEventArgs args)
        {
            if (sender != null) myDevice = args.Device;
            int port = 3306;
            openPort(port);
            NatUtility.StopDiscovery();
        }

        /// <summary>
        /// Any lost device ends discovery; myDevice keeps its last value.
        /// </summary>
        private void DeviceLost(object sender, DeviceEventArgs args)
        {
            INatDevice device = args.Device;
            NatUtility.StopDiscovery();
        }

        /// <summary>
        /// Creates a Mono.Nat mapping from external port to the same internal port. It first
        /// refuses ports that local connections already use, and it deletes an existing router
        /// mapping unless the port already answers from outside.
        /// </summary>
        private void openPort(int port)
        {
            List<Tuple<string, string, int>> PortTBL = new List<Tuple<string, string, int>>();
            ListAvailableTCPPort(ref PortTBL);
            // Item3 is the local port and Item1 the local endpoint, so only connections bound to a
            // non-loopback address on this port count as in use.
            Tuple<string, string, int> r = PortTBL.Find(it => it.Item3 == port && it.Item1.StartsWith("127.0.0.1") == false);
            if (r != null)
            {
                SelveLor.Style.ScreenMessages.GetPanel("Port In Use", r.Item1, false, false, true, "موافق", "إلغاء", false);
                return;
            }
            try
            {
                bool alreadyExist = false;
                alreadyExist = false;
                var newMapping = myDevice.GetSpecificMapping(Protocol.Tcp, port);
                // A PublicPort other than -1 means the router returned a mapping for this port, so
                // the code checks whether it already reaches this machine.
                if (newMapping.PublicPort != -1)
                {
                    try
                    {
                        using (TcpClient tcp = new TcpClient())
                        {
                            // Tries a TCP connection to the router's external address on the port;
                            // success means the existing mapping already works.
                            IAsyncResult ar = tcp.BeginConnect(myDevice.GetExternalIP(), port, null, null);
                            System.Threading.WaitHandle wh = ar.AsyncWaitHandle;
                            try
                            {
                                // Waits at most 3 seconds. On timeout the client is closed and a
                                // TimeoutException is thrown into the catch below, leaving
                                // alreadyExist false.
                                if (!ar.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(3), false))
                                {
                                    tcp.Close();
                                    throw new TimeoutException();
                                }

                                tcp.EndConnect(ar);
                            }
                            finally
                            {
                                wh.Close();
                            }
                        }

                        alreadyExist = true;
                    }
                    catch (Exception es)
                    {
                        // Only a null-reference error is reported and stops the method; any other
                        // connection failure falls through and replaces the mapping.
                        if (es.Message.Equals("Object reference not set to an instance of an object."))
                        {
                            SelveLor.Style.ScreenMessages.GetPanel("Message", es.Message, false, false, true, "موافق", "إلغاء", false);
                            return;
                        }
                    }
                    
                    try
                    {
                        // A reachable port is reported with the external address and port, and no
                        // new mapping is made.
                        if (alreadyExist) { SelveLor.Style.ScreenMessages.GetPanel("Port In Use", myDevice.GetExternalIP().ToString() + "\r" + port, false, false, true, "موافق", "إلغاء", false); return; }
                        else
                            myDevice.DeletePortMap(new Mapping(Protocol.Tcp, newMapping.PrivatePort, newMapping.PublicPort));
                    }
                    catch { }

                }
                // Runs when no mapping existed or after the stale one was deleted; any failure
                // here or above is shown as a message.
                myDevice.CreatePortMap(new Mapping(Protocol.Tcp, port, port));
            }
            catch (Exception ex)
            {
                SelveLor.Style.ScreenMessages.GetPanel("Message", ex.Message, false, false, true, "موافق", "إلغاء", false);
            }
        }

        /// <summary>
        /// Despite the name, it collects ports that are in use: one (local endpoint, remote
        /// endpoint, local port) entry per active TCP connection. It clears the list first, so the
        /// caller always receives a fresh snapshot.
        /// </summary>
        static void ListAvailableTCPPort(ref List<Tuple<string, string, int>> usedPort)
        {
            usedPort.Clear();
            var ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            var tcpConnectionInformations = ipGlobalProperties.GetActiveTcpConnections();
            var tcpConnectionInformationsEnumerator = tcpConnectionInformations.GetEnumerator();
            while (tcpConnectionInformationsEnumerator.MoveNext())
            {
                var tcpConnectionInformation = (TcpConnectionInformation)tcpConnectionInformationsEnumerator.Current;
                usedPort.Add(new Tuple<string, string, int>(tcpConnectionInformation.LocalEndPoint.ToString(), tcpConnectionInformation.RemoteEndPoint.ToString(), tcpConnectionInformation.LocalEndPoint.Port));
            }

        }

        /// <summary>
        /// Wired to B22 in InitializeComponent; it opens the settings import and export tab.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "HomeExporting", "استيراد وتصدير");
        }

        private void B23_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "LangNew", "اللغة والكلمات");
        }

        private void B24_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "TableAndroidSystemOption", "ANDROID-خيارات النظام");
        }

        /// <summary>
        /// Moves invoice vouchers to per-store default accounts for STN mode. It reassigns accounts
        /// in memory, saves every voucher, then clears and rebuilds item costs. It refuses to run
        /// unless STN is on and every store has all five default accounts.
        /// </summary>
        private void B25_Click(object sender, EventArgs e)
        {
            if (!Classes.Database.GlobalVars.STN)
            {
                ScreenMessages.GetPanel("لا يمكن التحويل !",
                   "يجب تغيير النظام إلى نظام STN", true, false, true, "موافق", "إلغاء", false);
                return;
            }
            string IDS = "";
            List<Classes.Stores> liStores = Classes.Stores.AllStores(false, false, "", null, true, null);

            foreach (Classes.Stores store in liStores)
            {
                // The first store missing any default account aborts the conversion and opens the
                // stores table so it can be filled in.
                if (string.IsNullOrWhiteSpace(store.DefAccount)
                    || string.IsNullOrWhiteSpace(store.SDefAccount)
                    || string.IsNullOrWhiteSpace(store.RBDefAccount)
                    || string.IsNullOrWhiteSpace(store.RSDefAccount)
                    || string.IsNullOrWhiteSpace(store.FDefAccount))
                {
                    ScreenMessages.GetPanel("سيتم إنهاء عملية التحويل !!!",
                   "أدخل الحسابات الإفتراضية للمخازن", true, false, true, "موافق", "إلغاء", false);
                    Welcome.StartForm.myHome.TabMethod("new", "TableStores", "المخازن");
                    return;
                }
            }


            // Cancelling only returns focus to textBox1; nothing has been changed yet.
            if (!ScreenMessages.GetPanel("تأكيد العملية ؟",
                       "البرنامج غير مسؤول عن هذه العملية نهائيا", true, true, true, "موافق", "إلغاء", false))
            {
                textBox1.Focus();
                return;
            }

            // Each call returns the vouchers of one invoice type and appends their invoice ids to
            // IDS with a trailing comma, so IDS covers all four types.
            var money_B = Classes.Money.GetMoneyInvoice("B", ref IDS);
            var money_S = Classes.Money.GetMoneyInvoice("S", ref IDS);
            var money_RB = Classes.Money.GetMoneyInvoice("RB", ref IDS);
            var money_RS = Classes.Money.GetMoneyInvoice("RS", ref IDS);

            if (string.IsNullOrWhiteSpace(IDS))
            {
                ScreenMessages.GetPanel("سيتم إغلاف الشاشة",
                       "لا يوجد فواتير لتحويلها", true, false, true, "موافق", "إلغاء", false);
                return;
            }

            // Drops the trailing comma before IDS is used as a list. DBSomeCopy must succeed
            // before any voucher is changed.
            IDS = IDS.Substring(0, IDS.Length - 1);
            if (!Global.Functions.DBSomeCopy()) return;

           
            // Maps each invoice id to the store of its detail lines. Invoices missing from it fall
            // back to liStores[0], so at least one store must exist.
            var dicS = Classes.InvoicesDet.listInvStore(IDS);


            foreach (Classes.Money m in money_B)
            {
                // Purchase vouchers: the line of type "2" receives the store's DefAccount, looked
                // up by the invoice id on the voucher's first line.
                if (!dicS.ContainsKey(m.MoneyDetailList[0].invoiceId))
                    m.MoneyDetailList.First(it => it.MoneyDetType == "2").theAccountId =
                   liStores[0].DefAccount;
                else m.MoneyDetailList.First(it => it.MoneyDetType == "2").theAccountId =
              liStores.First(it => it.StoreId == dicS[m.MoneyDetailList[0].invoiceId]).DefAccount;
            }
            // Sale vouchers lose their type "2" and "4" lines when present; First throws on a
            // missing line and the empty catch ignores that. The type "3" line then gets the
            // store's SDefAccount and DetId 2.
            foreach (Classes.Money m in money_S)
            {
                try
                {
                    m.MoneyDetailList.Remove(m.MoneyDetailList.First(it => it.MoneyDetType == "2"));
                } catch { }
                try
                {
                    m.MoneyDetailList.Remove(m.MoneyDetailList.First(it => it.MoneyDetType == "4"));
                }
                catch { }


                if (!dicS.ContainsKey(m.MoneyDetailList[0].invoiceId))
                {
                    m.MoneyDetailList.First(it => it.MoneyDetType == "3").theAccountId =
                 liStores[0].SDefAccount;
                    m.MoneyDetailList.First(it => it.MoneyDetType == "3").DetId = 2;
                }
                else
                {
                    m.MoneyDetailList.First(it => it.MoneyDetType == "3").theAccountId =
                 liStores.First(it => it.StoreId == dicS[m.MoneyDetailList[0].invoiceId]).SDefAccount;
                    m.MoneyDetailList.First(it => it.MoneyDetType == "3").DetId = 2;
                } }

                // Sale-return vouchers keep all lines; only the type "2" line moves to
                // RSDefAccount.
                foreach (Classes.Money m in money_RS)
            {
                if (!dicS.ContainsKey(m.MoneyDetailList[0].invoiceId))
                    m.MoneyDetailList.First(it => it.MoneyDetType == "2").theAccountId =
                  liStores[0].RSDefAccount;
                else m.MoneyDetailList.First(it => it.MoneyDetType == "2").theAccountId =
              liStores.First(it => it.StoreId == dicS[m.MoneyDetailList[0].invoiceId]).RSDefAccount;
            }
            // Purchase-return vouchers follow the sale pattern: drop lines "2" and "4", then point
            // line "3" at RBDefAccount with DetId 2.
            foreach (Classes.Money m in money_RB)
            {
                try
                {
                    m.MoneyDetailList.Remove(m.MoneyDetailList.First(it => it.MoneyDetType == "2"));
                }
                catch { }
                try
                {
                    m.MoneyDetailList.Remove(m.MoneyDetailList.First(it => it.MoneyDetType == "4"));
                }
                catch { }
                if (!dicS.ContainsKey(m.MoneyDetailList[0].invoiceId)) {
                    m.MoneyDetailList.First(it => it.MoneyDetType == "3").theAccountId =
                 liStores[0].RBDefAccount;
                    m.MoneyDetailList.First(it => it.MoneyDetType == "3").DetId = 2;
                }
                else
                {
                    m.MoneyDetailList.First(it => it.MoneyDetType == "3").theAccountId =
              liStores.First(it => it.StoreId == dicS[m.MoneyDetailList[0].invoiceId]).RBDefAccount;
                    m.MoneyDetailList.First(it => it.MoneyDetType == "3").DetId = 2;

                }
            }




            
                // Nothing is written to the database until every voucher has been reassigned; each
                // Update then rewrites the money and moneydet rows.
                foreach (Classes.Money m in money_B)
                    m.Update(null, "money", "moneydet");
                foreach (Classes.Money m in money_S)
                    m.Update(null, "money", "moneydet");
                foreach (Classes.Money m in money_RS)
                    m.Update(null, "money", "moneydet");
                foreach (Classes.Money m in money_RB)
                    m.Update(null, "money", "moneydet");

            // Cost detail rows are emptied so that UpdateItemsCost rebuilds them under the new
            // accounts.
            MySQLClass.cmd1.CommandText = "TRUNCATE TABLE costsdet;";
            MySQLClass.cmd1.ExecuteNonQuery();
            Classes.Items.UpdateItemsCost("","");
            ControlsStyle.StatusBarStyle(PP, "تمت العملية بنجاح");
           
        }

        private void B26_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "LogOptions", "خيارات السجل");
        }

        private void B27_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "UserLog", "سجل التعديلات");
        }

        /// <summary>
        /// Recalculates the cost of every item, but only in STN mode and after confirmation.
        /// </summary>
        private void B28_Click(object sender, EventArgs e)
        {
            if (!Classes.Database.GlobalVars.STN)
            {
                ScreenMessages.GetPanel("تحذير", "يجب تغيير النظام إلى  STN", true, false, true, "موافق", "إلغاء", false);
                return;
            }
            if (!ScreenMessages.GetPanel("تأكيد", "سيتم تعديل تكلفة جميع الأصناف", true, true, true, "موافق", "إلغاء", false)) return;
            Classes.Items.UpdateItemsCost("","");
            ControlsStyle.StatusBarStyle(PP, "تم تعديل التكلفة بنجاح");
        }

        /// <summary>
        /// Shows which system options to set for each link type; the first button picks the Android
        /// text, anything else picks the desktop-to-desktop text.
        /// </summary>
        private void B29_Click(object sender, EventArgs e)
        {
            if (ScreenMessages.GetPanel("شرح الاتصال بالانترنت", "اختر نوعية الاتصال", false, true, true, "الأندرويد", "السي شارب"))
            {
                ScreenMessages.GetPanel("الأندرويد بالسي شارب", "C#-Server-SystemOption (Server-ID)" + Environment.NewLine + "Android-SystemOption (C#-ID-Sync-Web)" + Environment.NewLine + "Android-SystemOption (Web-Client) Contains (I OR E)",
                    false, false, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 550);
            }
            else {
                ScreenMessages.GetPanel("السي شارب بالسي شارب", "C#-Server-SystemOption (Server-ID)" + Environment.NewLine + "C#-Client-SystemOption (C#-ID-Sync-Web)",
                   false, false, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 500);
            }
        }

        /// <summary>
        /// Repairs serial rows that point at the wrong invoice line. Each serial is given the DetId
        /// of the first line in its invoice with the same item id, and then saved. First throws if
        /// the invoice has no line for that item.
        /// </summary>
        private void BTEST_Click(object sender, EventArgs e)
        {
            Dictionary<long, Classes.Invoices> notUpdError = new System.Collections.Generic.Dictionary<long, Classes.Invoices>();
            List<Classes.ItemSerial> listErSerials = Classes.ItemSerial.GetItemserialError();

           
           for (int i = 0; i < listErSerials.Count; i++)
            {
                // Each invoice is read once and cached by id, so many serials on one invoice cost
                // a single retrieval.
                if (!notUpdError.ContainsKey(listErSerials[i].InvoiceId)) notUpdError.Add(listErSerials[i].InvoiceId, Classes.Invoices.retreiveInvoice(listErSerials[i].InvoiceId, MySQLClass.cmd1,
                    "invoices", "invoicesdet", 0));
                listErSerials[i].InvoiceDetId = notUpdError[listErSerials[i].InvoiceId].InvoiceDetailList.First(it => it.theItemId == listErSerials[i].ItemId).DetId;
            }

            // Saving starts only after every serial's detail id has been resolved, so a lookup
            // failure leaves all serials unsaved.
            for (int i = 0; i < listErSerials.Count; i++)
            {               
                    listErSerials[i].UpdateErr();
            }

            SelveLor.Style.ScreenMessages.GetPanel("", "تم تم تم تم", false, false, true, "موافق", "إلغاء", false);
        }

        private void B30_Click(object sender, EventArgs e)
        {
            Classes.Helper.MYSQLFunction.StartSpeed();
        }

        /// <summary>
        /// The status bar changes only when RepairRollBack reports success.
        /// </summary>
        private void B31_Click(object sender, EventArgs e)
        {
            if (Global.Functions.RepairRollBack())ControlsStyle.StatusBarStyle(PP, "تم إصلاح جميع المشاكل");
        }

        private void B32_Click(object sender, EventArgs e)
        {
            DefValues.DGVFormatFunc(true);
            ControlsStyle.StatusBarStyle(PP, "تم اصلاح تنسيق الجداول");
        }

        private void B33_Click(object sender, EventArgs e)
        {
            if (Classes.ItemUnitEquivalent.ConvertToItemUnitEquiv())ControlsStyle.StatusBarStyle(PP, "تم تحويل الاصناف المخزينة الى وحدات مكافئة");
            else ControlsStyle.StatusBarStyle(PP, "فشل تحويل الاصناف المخزنية الى وحدات مكافئة",true);
        }

        /// <summary>
        /// Resets each item's per-barcode quantities to 1. Barcodes are separated by '█', and prop5
        /// gets one "1█" per separator plus a final "1". For example, a barcode field "A█B█C" has
        /// two separators and gets "1█1█1".
        /// </summary>
        private void B34_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("سيتم اعادة تعيين الكميات للباركود الى واحد", "اعادة تعيين الكميات", MessageBoxButtons.YesNo) == DialogResult.Yes)
                try
                {
                    MySQLClass.cmd1.CommandText = "UPDATE items SET prop5 = CONCAT( REPEAT('1█', (CHAR_LENGTH(barcode) - CHAR_LENGTH(REPLACE(barcode, '█', ''))) ) , '1') WHERE barcode != ''";
                    MySQLClass.cmd1.ExecuteNonQuery();
                    ControlsStyle.StatusBarStyle(PP, "تم اعادة تعيين كميات الباركود الى 1");
                }
                catch { ControlsStyle.StatusBarStyle(PP, "فشل اعادة تعيين الكميات ! قد تحدث مشاكل",true); }
        }

        /// <summary>
        /// Splits the opening purchase invoices (type Buy on the user's default capital account)
        /// into new invoices of at most "Import-Invoice-Det-Count" lines each, and repoints cost
        /// rows to the new line positions. With a limit of 50 and 120 lines, it produces invoices
        /// of 50, 50 and 20 lines.
        /// </summary>
        private void B35_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("سيتم تجزئة الفواتير الافتتاحية الى عدة فواتير, قم بعمل نسخة احتياطية", "تجزئة الفواتير الافتتاحية", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                int count = 0;
                Int32.TryParse(SystemOptions.GetVal("Import-Invoice-Det-Count"), out count);
                // A missing, non-numeric or non-positive limit stops the split before anything is
                // read.
                if (count <= 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "عدد تفاصيل الفاتورة غير محدد في خصائص النظام", true);
                    return;
                }

                // GetVal3 returns the matching invoice ids joined by commas; empty entries are
                // skipped when they are split below.
                string invid = Global.Functions.GetVal3("invoiceid", "invoices",
                    "invoicetype = 'Buy' AND theaccountid = '" + UserParameter.CurrentUser.DefCapitalAcc + "'");


                List<Classes.InvoicesDet> liInvDet = new System.Collections.Generic.List<Classes.InvoicesDet>();

                foreach (string id in invid.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    foreach (Classes.InvoicesDet invDet in Classes.InvoicesDet.retreiveInvoiceDetList(long.Parse(id), MySQLClass.cmd1, "invoicesdet", 0))
                    {
                        liInvDet.Add(invDet);
                    }
                }
                // With no detail lines there is nothing to split, so no rows are deleted.
                if (liInvDet.Count == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "لا يوجد شيئ لاعادة تجزئته", true);
                    return;
                }
                string liInvDetStr = "";
                try
                {
                    // All four deletes run as one batch before any insert. The money delete reads
                    // ids from moneydet, so it must precede the moneydet delete.
                    MySQLClass.cmd1.CommandText =
                        " Delete from invoices where invoiceid in (" + invid + ") ;";
                    MySQLClass.cmd1.CommandText +=
                       " Delete from invoicesdet where theinvoiceid in (" + invid + ") ;";
                    MySQLClass.cmd1.CommandText +=
                        "Delete from money where Moneyid in (select Moneyid from moneydet where theinvoiceid in (" + invid + ")) ;";
                    MySQLClass.cmd1.CommandText +=
                        "Delete from moneyDet where  theinvoiceid in (" + invid + ") ;";
                    MySQLClass.cmd1.ExecuteNonQuery();


                    while (liInvDet.Count != 0)
                    {
                        Classes.Invoices invoice = new Classes.Invoices();
                        invoice.theAccountId = UserParameter.CurrentUser.DefCapitalAcc;
                        invoice.InvoiceDate = DateTime.Now;
                        invoice.GetDate = DateTime.Now;
                        invoice.DiscountId = 0;
                        invoice.invoiceType = "Buy";
                        invoice.theProjectId = 1;
                        List<string> oldidet = new List<string>();
                        // Lines are taken from the end of the list, so the new invoices hold the
                        // original lines in reverse order.
                        for (int i = 0; i < count && liInvDet.Count != 0; i++)
                        {
                            invoice.InvoiceDetailList.Add(liInvDet[liInvDet.Count - 1]);
                            // Records the old "invoiceid|detid" pair before DetId is renumbered,
                            // because the cost update below needs the old pair to find its rows.
                            oldidet.Add(invoice.InvoiceDetailList[i].theInvoiceId.ToString() + "|" + invoice.InvoiceDetailList[i].DetId.ToString());
                            invoice.InvoiceDetailList[i].DetId = i + 1;
                            // The total uses the absolute quantity times price; for example, -3 at
                            // 10 adds 30.
                            invoice.totValue += Math.Abs(invoice.InvoiceDetailList[i].Quantity) * invoice.InvoiceDetailList[i].Price;
                            liInvDet.RemoveAt(liInvDet.Count - 1);
                        }
                        invoice.InsertInvoice(Global.Enums.FormType._ADD, "", null, 0, 0, "0", "0",  1, 1, 0, 1, null, false, true, "", 0);

                        for (int i = 0; i < invoice.InvoiceDetailList.Count; i++)
                        {
                            // Runs after InsertInvoice, so the new invoice id is read from each
                            // line, and cost rows keyed by the old pair move to the new invoice
                            // and position i+1.
                            MySQLClass.cmd1.CommandText = "Update Costsdet set relatedinvoiceid = '" + invoice.InvoiceDetailList[i].theInvoiceId.ToString() + "' , relateddetid = '" + (i + 1).ToString() +
                                "' where relatedinvoiceid = '"+ oldidet[i].Split('|')[0] + "' AND relateddetid = '" + oldidet[i].Split('|')[1] + "' ";
                            MySQLClass.cmd1.ExecuteNonQuery();

                        }
                        liInvDetStr += (!string.IsNullOrWhiteSpace(liInvDetStr) ? "," : "") + invoice.InvoiceId.ToString();
                    }


                    ControlsStyle.StatusBarStyle(PP, "تم اعادة تجزئة الفواتير");
                }
                catch(Exception)
                {
                    // The originals are already deleted by the time an insert can fail, so the
                    // message sends the user to the backup.
                    ControlsStyle.StatusBarStyle(PP, "فشل التجزئة , قم باستعادة البيانات من النسخة الاحتياطية");                    
                }
            }
        }


        /// <summary>
        /// Asks for a data key up to three times. The first non-blank answer wins and sets no flag,
        /// olddata or olddata1 depending on which prompt it came from; all blank cancels. Both
        /// flags are cleared first so that an earlier choice doesn't leak into this one.
        /// </summary>
        private void B36_Click(object sender, EventArgs e)
        {
            DisplayDataIn.olddata = false;
            DisplayDataIn.olddata1 = false;
            string DataToPassed = ScreenMessages.GetPanelEditText("DataToPassed", true, false, "موافق", "إلغاء", "", "", null, null, false, false, "", true);
            if (DataToPassed.Trim() == "")
            {
                DataToPassed = ScreenMessages.GetPanelEditText("Pass Old Data", true, false, "موافق", "إلغاء", "", "", null, null, false, false, "", true);
                if (DataToPassed.Trim() != "")
                    DisplayDataIn.olddata = true;
                else if (DataToPassed.Trim() == "")
                {
                    DataToPassed = ScreenMessages.GetPanelEditText("Pass Old Data 1", true, false, "موافق", "إلغاء", "", "", null, null, false, false, "", true);
                    if (DataToPassed.Trim() == "") return;
                    DisplayDataIn.olddata1 = true;
                }
            }
            // In sales-man import mode, the entered text itself becomes the tab key and is opened
            // through BeginInvoke on myHome. Otherwise the key is "DisplayDataIn" followed by the
            // text.
            if (SystemOptions.GetVal("Sales-Man-Import").Equals("Y"))
            {
                try
                {
                    Welcome.StartForm.myHome.BeginInvoke((MethodInvoker)delegate ()
                    {
                        Welcome.StartForm.myHome.TabMethod("new", DataToPassed, "تصدير");
                    });
                }
                catch { }
            }
            else Welcome.StartForm.myHome.TabMethod("new", "DisplayDataIn" + DataToPassed, "بيانات اندرويد");


        }

        /// <summary>
        /// Moves every check returned by CheckCatastrophe from status "InClosed" back to "In",
        /// saves each one and reports how many changed.
        /// </summary>
        private void B37_Click(object sender, EventArgs e)
        {
            if (!ScreenMessages.GetPanel("I'm Not Responsible For Any Operation !", "Confirm ?", true, true, true, "Yes", "No")) return;
            int counter = 0;
            List<Classes.Check> checks = Classes.Check.CheckCatastrophe();
            for (int i = 0; i < checks.Count; i++)
            {
                if (checks[i].Status == "InClosed")
                {
                    checks[i].Status = "In";
                    checks[i].Update();
                    counter++;
                }
            }

            if (counter != 0) ControlsStyle.StatusBarStyle(PP, "تمت العملية " + counter.ToString());
            else ControlsStyle.StatusBarStyle(PP, "الوضع ممتاز");


        }

        /// <summary>
        /// Stores "No" for the "Exporting-Button" option and restarts the application.
        /// </summary>
        private void B38_Click(object sender, EventArgs e)
        {
            SystemOptions.StoreOneOption("Exporting-Button", "No");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Stops any running SQLCopies processes, then starts a fresh one from a working directory
        /// relative to the current directory. On OS major version 6 or later the "runas" verb asks
        /// for elevation.
        /// </summary>
        private void B39_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (Process p in Process.GetProcessesByName("SQLCopies"))
                {
                    p.Kill();
                }
            } catch { }
            using (Process pro = new Process())
            {
                pro.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                pro.StartInfo.WorkingDirectory = @"SystemFiles/C-Progs/SQLCopies/";
                pro.StartInfo.FileName = "SQLCopies.exe";
                if (!(Environment.OSVersion.Version.Major < 6))
                {
                    pro.StartInfo.Verb = "runas";
                }
                pro.Start();
            }
        }

        /// <summary>
        /// Merges the sales invoices in a date range into grouped invoices per account. It first
        /// copies the database data folder to a timestamped folder, then builds the new invoices in
        /// memory, deletes the originals and their vouchers, and inserts the new ones.
        /// </summary>
        private void B40_Click(object sender, EventArgs e)
        {
            if (!Classes.Database.GlobalVars.STN)
            {
                SelveLor.Style.ScreenMessages.GetPanel("لا يمكن الإستمرار !", "يجب أن يكون النظام STN", true, false, true, "موافق", "إلغاء", false);
                return;
            }

            //Part 1 Copying
            DateTime[] x = SelveLor.Style.ScreenMessages.GetPanel2Date("حدد التاريخ", true, true, "موافق", "إلغاء", DateTime.Now.AddMonths(-1));
            // A null result means the date dialog was cancelled.
            if (x == null) return;

            string from;
            string to;
            // Dates entered in reverse order are swapped, so "from" is always the earlier one.
            if (x[0] > x[1])
            {
                var dt = x[0];
                x[0] = x[1];
                x[1] = dt;
            }
            from = x[0].ToString(GlobalVars.DateOnlyFormat);
            to = x[1].ToString(GlobalVars.DateOnlyFormat);

            string SourcePath = Vars.DBPath + "data\\";
            string DestinationPath = "UserFiles/" + DateTime.Now.ToString(GlobalVars.DateTimeFileFormat) + "/";
            try
            {
                // Recreates the directory tree and then copies every file under the data folder,
                // mapping each path by replacing the source prefix. Any failure stops before
                // invoices are touched.
                foreach (string dirPath in Directory.GetDirectories(SourcePath, "*", SearchOption.AllDirectories))
                    Directory.CreateDirectory(dirPath.Replace(SourcePath, DestinationPath));

                //Copy all the files  
                foreach (string newPath in Directory.GetFiles(SourcePath, "*.*", SearchOption.AllDirectories))
                    File.Copy(newPath, newPath.Replace(SourcePath, DestinationPath), true);
            }
            catch
            {
                SelveLor.Style.ScreenMessages.GetPanel("#ERR", "Could not Copy DB", true, false, true, "موافق", "إلغاء", false);
                return;
            }

            //Part 2 Merging
            string invs = Classes.Invoices.GetSellInvIdBetween2Date(from,to);
            if(string.IsNullOrWhiteSpace(invs))
            {
                SelveLor.Style.ScreenMessages.GetPanel("", "لا يوجد فواتير بيع لدمجها", true, false, true, "موافق", "إلغاء", false);
                return;
            }
            List<Classes.Stores> liStores =  Classes.Stores.AllStores(false, false, "", null, true, null);
            List<Classes.Invoices> listInvs = new List<Classes.Invoices>();

            foreach(Classes.Stores store in liStores)
            {
                // Parsed once per store with int.Parse outside the try, so a missing or
                // non-numeric option throws here.
                int invColCount = int.Parse(SystemOptions.GetVal("Import-Invoice-Det-Count"));
                try
                {
                    // A failed read of the sales throws here: the catch below reports it and no invoice is deleted.
                    var liitemPrices= Classes.Items.GetSellGroupedItemsQuantity(store.StoreId.ToString(), from, to);
                    foreach (var item in liitemPrices)
                    {

                        foreach(var ii in item.Value)
                        {
                            // A new invoice starts when there is none yet, when the account
                            // differs from the last invoice, or when the last one already holds
                            // invColCount lines. With a limit of 30, an account with 70 lines gets
                            // invoices of 30, 30 and 10. The list is shared across stores, so one
                            // invoice can mix stores.
                            if (listInvs.Count == 0 || listInvs[listInvs.Count - 1].theAccountId != item.Key||
                               listInvs[listInvs.Count - 1].InvoiceDetailList.Count >=  invColCount) {

                                Classes.Invoices inv = new Classes.Invoices();
                                inv.theAccountId = item.Key;
                                inv.InvoiceNote = "";
                                inv.ManualId = "";
                                inv.DiscountValue = "0";
                                // Every merged invoice is dated at the end of the selected range.
                                inv.GetDate =x[1];
                                inv.InvoiceDate =  x[1];
                                inv.invoiceType = "Sell";
                                inv.theProjectId = 1;
                                listInvs.Add(inv);                        
                            }

                            Classes.InvoicesDet invdet = new Classes.InvoicesDet();
                            invdet.Quantity = ii.Item2;
                            invdet.Status = "B";
                            invdet.Price = ii.Item3;
                            invdet.StoreId = (int)store.StoreId;
                            invdet.Used = 0;
                            invdet.theItemId = ii.Item1;
                            listInvs[listInvs.Count - 1].InvoiceDetailList.Add(invdet);
                            // totValue adds the absolute line value; for example, quantity -2 at
                            // price 5 adds 10.
                            listInvs[listInvs.Count - 1].totValue += Math.Abs(invdet.Quantity * invdet.Price);
                        }
                       
                    }
                }catch{
                    MessageBox.Show("هناك مشكلة في تجميع الأصناف");
                    return;
                }
            }

            // Deletion runs only after every store grouped without error, so a grouping failure
            // leaves the original invoices in place.
            Classes.Invoices.PermenantDeleteByIds(invs);
            Classes.Money.PermenantDeleteByIds(invs);
            for (int k = 0; k < listInvs.Count; k++)
            {
                // Invoices without lines are skipped; the rest are inserted as new invoices.
                if (listInvs[k].InvoiceDetailList.Count > 0)
                    listInvs[k].InsertInvoice(Global.Enums.FormType._ADD, "", null, 0, 0, "0", "0", 1, 1, 0, 1, null, false, true, "", 0);
            }

            SelveLor.Style.ScreenMessages.GetPanel("", "تم دمج فواتير البيع بنجاح", false, false, true, "موافق", "إلغاء", false);
        }



        private void txt_invID_TextChanged(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the code-built text box above the buttons.
        /// </summary>
        private void B41_Click(object sender, EventArgs e)
        {
            txt.Visible = true;
            txt.BringToFront();
        }

        private void B42_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "ItemsCostRepair", "تعديل التكلفة");
        }

        /// <summary>
        /// Rebuilds an order from a users-log entry and opens it unsaved. It needs a logged-in
        /// user, and any failure, including the result not being an Orders object, is silently
        /// ignored.
        /// </summary>
        private void B43_Click(object sender, EventArgs e)
        {
            if (UserParameter.CurrentUser == null)
            {
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "الرجاء تسجيل الدخول أولاً", true);
                return;
            }
            try
            {
            string DataToPassed = ScreenMessages.GetPanelEditText("DataToPassed", true, false, "موافق", "إلغاء", "", "", null, null, false, false, "", true);
            if (DataToPassed.Trim() == "") return;

            var _order1 = Classes.UsersLog.retreiveData(DataToPassed);
            // Two ids joined by GlobalVars.SEPSTOP are passed as the id parameter for the order
            // editor.
            GlobalVars.idParameter = "-1" + GlobalVars.SEPSTOP + "-2";
            GlobalVars._Order = (Classes.Orders)_order1;
            GlobalVars._Order.OrderId = GlobalVars._Order.OrderId;
            Welcome.StartForm.myHome.TabMethod("new", "OrdersEditNotSaved", SelveLor.Global.Functions.getLangStr("OrderEdit"));
            }catch { }
        }

        private void B44_Click(object sender, EventArgs e)
        {
            Global.Functions.CheckTheExistanceOfACatastrophe(true);
        }

        /// <summary>
        /// Copies a batch of diagnostic SELECTs to the clipboard. They look for invoices without
        /// vouchers, orphaned detail rows, last check states ending in "Closed", vouchers without
        /// lines and the reverse, invoice vouchers with no invoice id, and detail rows with a
        /// sentinel quantity.
        /// </summary>
        private void B45_Click(object sender, EventArgs e)
        {
            string str = " SELECT * FROM invoices WHERE invoiceid NOT IN (SELECT DISTINCT(theinvoiceid) FROM moneydet WHERE theinvoiceid > 0) LIMIT 1; " + Environment.NewLine +
                " SELECT DISTINCT idet.theInvoiceId,i.* FROM invoices AS i RIGHT JOIN invoicesdet AS idet ON idet.theInvoiceId = i.InvoiceId WHERE ISNULL(i.InvoiceId); " + Environment.NewLine +
                " SELECT* FROM( " + Environment.NewLine +
                " SELECT* FROM( " + Environment.NewLine +
                " SELECT* FROM checksdet ORDER BY checkid DESC) AS r " + Environment.NewLine +
                " GROUP BY r.refid) AS res " + Environment.NewLine +
                " WHERE res.status LIKE '%Closed' LIMIT 1; " + Environment.NewLine +
                " SELECT * FROM Money LEFT JOIN Moneydet ON money.moneyid = moneydet.moneyid WHERE moneydet.moneyid IS NULL; " + Environment.NewLine +
                " SELECT * FROM Moneydet LEFT JOIN Money ON money.moneyid = moneydet.moneyid WHERE money.moneyid IS NULL; " + Environment.NewLine +
                " SELECT * FROM money JOIN moneydet ON money.moneyid = moneydet.moneyid WHERE money.moneytype LIKE 'INVOICE%' AND moneydet.theinvoiceid = 0; " + Environment.NewLine +
                " SELECT * FROM invoicesdet WHERE theinvoiceid = 0; " + Environment.NewLine +
                " SELECT * FROM ordersdet WHERE theorderid not in (select orderid from orders); " + Environment.NewLine +
                " SELECT * FROM invoicesdet AS idet WHERE quantity = '999999.999999';";
            try
            {
                // If SetText throws, SetDataObject retries up to 10 times, 100 ms apart; a second
                // failure is ignored and the status message still says the text was copied.
                Clipboard.SetText(str);
            } catch
            {
                try { Clipboard.SetDataObject(str, true, 10, 100); }
                catch { }
            }
                ControlsStyle.StatusBarStyle(PP, "Queries Copied to Clipboard");
        }

        /// <summary>
        /// Lists orders, then invoices, that checkorders flags; with findings it writes them to
        /// ErrorFile.txt through Functions.TextErrorFile, otherwise it reports no errors.
        /// </summary>
        private void B46_Click(object sender, EventArgs e)
        {
            List<string> ordernotupdated = checkorders("order");
            List<string> invoicenotupdated = checkorders("invoice");
            
            string ss = "";
            if (ordernotupdated.Count > 0)
            {
                ss = "الطلبيات" + Environment.NewLine;
                ordernotupdated.ForEach(it => ss += it + Environment.NewLine);
            }
            if (invoicenotupdated.Count > 0)
            { 
                ss += "--------------------------------" + Environment.NewLine + "الفواتير" + Environment.NewLine;
                invoicenotupdated.ForEach(it => ss += it + Environment.NewLine);         
            }
            if (ss != "") Functions.TextErrorFile(PP, ss, "ErrorFile.txt");
            else SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "لا يوجد اخطاء");
        }

        /// <summary>
        /// Flags documents with an id above 70000 and at least one "**" marker line, where a "b_al"
        /// line's item id doesn't start with the item id of the last marker line. Returns each
        /// flagged document id once.
        /// </summary>
        private  List<string> checkorders(string STR)
        {
            MySQLClass.cmd1.CommandText = " SELECT DISTINCT idet1.theitemid,idet1.col5,it.itemtype,idet1.theorderid,idet1.detid" +
                                          "  FROM ordersdet AS idet1 JOIN   " +
                                          "(  SELECT  idet.* " +
                                          " FROM ordersdet AS idet " +
                                          " WHERE idet.col5 = '**' " +
                                          "  AND idet.theorderid > 70000  " +
                                          "  ) AS idet ON " +
                                          "  idet.theorderId = idet1.theorderId " +
                                          "JOIN items AS it ON it.itemid = idet1.theItemId " +
                                          " WHERE it.itemtype = 'b_al' OR it.itemtype = 'a_al' " +
                                          " order BY idet1.theorderid,idet1.detid; ";
            // The query is written for orders. "order BY" is hidden behind "XXX" so that only
            // table and column names change: with STR "invoice", ordersdet becomes invoicesdet and
            // theorderid becomes theinvoiceid, while the ORDER BY clause survives.
            MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText.Replace("order BY", "XXX").Replace("order", STR).Replace("XXX", "order BY");

            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader(); string ItemId = "";
            List<string> ids = new List<string>();
            while (dr.Read())
            {
                // Rows arrive sorted by document and line. A marker row sets the current prefix;
                // with prefix "A10", a "b_al" item "A10-2" passes and "B7" flags the document. The
                // prefix isn't reset between documents.
                if (dr.GetValue<string>(1) == "**")
                {
                    ItemId = dr.GetValue<string>(0);
                } else  if (dr.GetValue<string>(2) == "b_al" && !dr.GetValue<string>(0).StartsWith(ItemId))
                {
                    if(!ids.Contains(dr.GetValue<string>(3)))
                    ids.Add(dr.GetValue<string>(3));
                }
            }
            dr.Close();
            return ids;
        }

        /// <summary>
        /// Lists sales serial rows whose serial and item also have a Buy row with usedinvoice and
        /// usedinvoicedetid both zero. A query failure is swallowed and leaves the grid empty.
        /// </summary>
        private void B47_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT sell.SerialString,sell.invoiceid,sell.itemid FROM itemserials AS sell JOIN (  SELECT * FROM itemserials WHERE  STATUS = 'Buy' AND usedinvoice = 0 AND usedinvoicedetid = 0) AS buy  ON sell.`serialstring` = buy.serialstring  AND sell.`itemid` = buy.`itemid`  WHERE sell.STATUS = 'Sell' ";
                MySqlDataAdapter mysda = new MySqlDataAdapter(MySQLClass.cmd1);
                mysda.Fill(dt);
            }
            catch
            {

            }
            finally
            {
            }
            // Reuses an existing grid named "dgv" on PP. Casting a null control yields null, which
            // triggers creation below.
            var d = PP.Controls["dgv"];
            DataGridView dgv =(DataGridView)d;
            if (d == null)
            {
                dgv = new DataGridView();
                dgv.Name = "dgv";
                dgv.Left = 50;
                dgv.Top = 50;
                dgv.Width = PP.Width - 100;
                dgv.Height = PP.Height - 100;
                dgv.CellDoubleClick += Dgv_CellDoubleClick;
                PP.Controls.Add(dgv);
                dgv.BringToFront();
                ControlsStyle.FormatDgv(dgv);
            }
            
            // Rebinding the data source replaces the rows of a reused grid.
            dgv.DataSource = dt;
               
        }

        /// <summary>
        /// Double-clicking a data row opens the invoice whose id is in column 1 (invoiceid), then
        /// always removes the grid from PP in the finally block.
        /// </summary>
        private void Dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || ((DataGridView)sender).Rows[e.RowIndex].Cells[1].Value == null) return;
            try
            {
                // When Vars.ITQAN2024 is set, the invoice opens through
                // Global.Functions.OpenInvoice as a Buy operation, and the method returns without
                // opening a tab.
                if (Vars.ITQAN2024)
                {
                    Global.Functions.OpenInvoice(((DataGridView)sender).Rows[e.RowIndex].Cells[1].Value.ToString(), Itqan2024.Global24.FormType.Invoice, Itqan2024.Global24.OpType.Buy);

                    return;
                }
                GlobalVars.idParameter = ((DataGridView)sender).Rows[e.RowIndex].Cells[1].Value.ToString();
                Welcome.StartForm.myHome.TabMethod("new", "InvoicesEdit", SelveLor.Global.Functions.getLangStr("InvoiceEdit"));
            }
            finally {
                try { PP.Controls.Remove(PP.Controls["dgv"]); } catch { }
            }
        }

        /// <summary>
        /// When PP becomes visible again while the serial grid is still on it, B47 is clicked to
        /// reload the grid. Contains(null) is false, so nothing happens without a grid.
        /// </summary>
        private void PP_VisibleChanged(object sender, EventArgs e)
        {
            if(PP.Visible)
            if (PP.Controls.Contains(PP.Controls["dgv"]))
            {
                B47.PerformClick();
            }
        }

        /// <summary>
        /// Opens two image files from SystemFiles/M-Files with the shell's default program; missing
        /// files are ignored.
        /// </summary>
        private void B48_Click(object sender, EventArgs e)
        {
            try {
                Process.Start(Application.StartupPath + "/SystemFiles/M-Files/img_weight1.jpg");
                Process.Start(Application.StartupPath + "/SystemFiles/M-Files/img_weight2.jpg"); } catch { }
        }

        /// <summary>
        /// Removes the control named "PPanel" from PP.
        /// </summary>
        private void PictureBox_Click(object sender, EventArgs e)
        {
            PP.Controls.Remove(PP.Controls["PPanel"]);
        }

        /// <summary>
        /// Shows setup notes for touch images and a Capture.txt config file.
        /// </summary>
        private void B49_Click(object sender, EventArgs e)
        {
            SelveLor.Style.ScreenMessages.GetPanel("", 
                "1) Put Images in (UserFiles\\Touch)" + Environment.NewLine + " Folder As *.png " + Environment.NewLine +
                Environment.NewLine + "2) Create ConfigFiles/Capture.txt" +Environment.NewLine, true, false, true, "موافق", "إلغاء", false);
        }

        private void B50_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "TextFiles", "الملفات");
        }

        /// <summary>
        /// Asks for a static or automatic address. A null answer means the dialog was cancelled,
        /// true applies the static setup with the given mask and server list, and false switches to
        /// DHCP. Errors are shown in an error dialog.
        /// </summary>
        private void B51_Click(object sender, EventArgs e)
        {
            try
            {
                var ans = BeautifulDialog.Show("رسالة", "هل تود ضبط الاعدادات تلقائي أم ثابت", DialogType.Info, true, RightToLeft.Yes, "ثابت", "تلقائي");
                if (ans == null) return;
                if (ans == true)
                    NetworkHelper.SetAutoStaticIP("255.255.255.0", new[] { "8.8.8.8", "8.8.4.4" });
                else NetworkHelper.EnableDHCP();
            }
            catch (Exception ex) { SelveLor.Style.BeautifulDialog.Show("Error", ex.Message, SelveLor.Style.DialogType.Error, true, RightToLeft.Yes,"",""); }
        }

        /// <summary>
        /// Disposes the designer container, then lets the base Form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. B22 is wired to button1_Click, B15 sits exactly over B01, and B09
        /// shares B48's spot. B04 and B06 start disabled, and the login controls start below the
        /// visible area until LoginPage moves them.
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.B51 = new System.Windows.Forms.Button();
            this.B50 = new System.Windows.Forms.Button();
            this.B49 = new System.Windows.Forms.Button();
            this.B47 = new System.Windows.Forms.Button();
            this.B32 = new System.Windows.Forms.Button();
            this.B28 = new System.Windows.Forms.Button();
            this.B18 = new System.Windows.Forms.Button();
            this.B41 = new System.Windows.Forms.Button();
            this.B45 = new System.Windows.Forms.Button();
            this.B43 = new System.Windows.Forms.Button();
            this.B44 = new System.Windows.Forms.Button();
            this.B29 = new System.Windows.Forms.Button();
            this.B46 = new System.Windows.Forms.Button();
            this.B39 = new System.Windows.Forms.Button();
            this.B37 = new System.Windows.Forms.Button();
            this.B40 = new System.Windows.Forms.Button();
            this.B33 = new System.Windows.Forms.Button();
            this.B38 = new System.Windows.Forms.Button();
            this.B34 = new System.Windows.Forms.Button();
            this.B36 = new System.Windows.Forms.Button();
            this.B21 = new System.Windows.Forms.Button();
            this.B25 = new System.Windows.Forms.Button();
            this.B42 = new System.Windows.Forms.Button();
            this.B35 = new System.Windows.Forms.Button();
            this.B27 = new System.Windows.Forms.Button();
            this.B26 = new System.Windows.Forms.Button();
            this.B22 = new System.Windows.Forms.Button();
            this.B30 = new System.Windows.Forms.Button();
            this.B20 = new System.Windows.Forms.Button();
            this.B19 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_invID = new System.Windows.Forms.TextBox();
            this.B17 = new System.Windows.Forms.Button();
            this.B31 = new System.Windows.Forms.Button();
            this.B16 = new System.Windows.Forms.Button();
            this.B14 = new System.Windows.Forms.Button();
            this.B13 = new System.Windows.Forms.Button();
            this.B11 = new System.Windows.Forms.Button();
            this.B10 = new System.Windows.Forms.Button();
            this.B12 = new System.Windows.Forms.Button();
            this.B08 = new System.Windows.Forms.Button();
            this.B07 = new System.Windows.Forms.Button();
            this.B06 = new System.Windows.Forms.Button();
            this.B05 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.B04 = new System.Windows.Forms.Button();
            this.B03 = new System.Windows.Forms.Button();
            this.B02 = new System.Windows.Forms.Button();
            this.B01 = new System.Windows.Forms.Button();
            this.BTN1 = new System.Windows.Forms.Button();
            this.TXT2 = new System.Windows.Forms.TextBox();
            this.TXT1 = new System.Windows.Forms.TextBox();
            this.B15 = new System.Windows.Forms.Button();
            this.B23 = new System.Windows.Forms.Button();
            this.B24 = new System.Windows.Forms.Button();
            this.panelHD = new System.Windows.Forms.Panel();
            this.textBoxHD = new System.Windows.Forms.TextBox();
            this.comboBoxHD = new System.Windows.Forms.ComboBox();
            this.panelLicence = new System.Windows.Forms.Panel();
            this.T_ID = new System.Windows.Forms.TextBox();
            this.T_DATE = new System.Windows.Forms.TextBox();
            this.textHD = new System.Windows.Forms.TextBox();
            this.textName = new System.Windows.Forms.TextBox();
            this.textInterval = new System.Windows.Forms.TextBox();
            this.textPath = new System.Windows.Forms.TextBox();
            this.B48 = new System.Windows.Forms.Button();
            this.B09 = new System.Windows.Forms.Button();
            this.LL01 = new System.Windows.Forms.Label();
            this.BTEST = new System.Windows.Forms.Button();
            this.PP.SuspendLayout();
            this.panelHD.SuspendLayout();
            this.panelLicence.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.B51);
            this.PP.Controls.Add(this.B50);
            this.PP.Controls.Add(this.B49);
            this.PP.Controls.Add(this.B47);
            this.PP.Controls.Add(this.B32);
            this.PP.Controls.Add(this.B28);
            this.PP.Controls.Add(this.B18);
            this.PP.Controls.Add(this.B41);
            this.PP.Controls.Add(this.B45);
            this.PP.Controls.Add(this.B43);
            this.PP.Controls.Add(this.B44);
            this.PP.Controls.Add(this.B29);
            this.PP.Controls.Add(this.B46);
            this.PP.Controls.Add(this.B39);
            this.PP.Controls.Add(this.B37);
            this.PP.Controls.Add(this.B40);
            this.PP.Controls.Add(this.B33);
            this.PP.Controls.Add(this.B38);
            this.PP.Controls.Add(this.B34);
            this.PP.Controls.Add(this.B36);
            this.PP.Controls.Add(this.B21);
            this.PP.Controls.Add(this.B25);
            this.PP.Controls.Add(this.B42);
            this.PP.Controls.Add(this.B35);
            this.PP.Controls.Add(this.B27);
            this.PP.Controls.Add(this.B26);
            this.PP.Controls.Add(this.B22);
            this.PP.Controls.Add(this.B30);
            this.PP.Controls.Add(this.B20);
            this.PP.Controls.Add(this.B19);
            this.PP.Controls.Add(this.label1);
            this.PP.Controls.Add(this.txt_invID);
            this.PP.Controls.Add(this.B17);
            this.PP.Controls.Add(this.B31);
            this.PP.Controls.Add(this.B16);
            this.PP.Controls.Add(this.B14);
            this.PP.Controls.Add(this.B13);
            this.PP.Controls.Add(this.B11);
            this.PP.Controls.Add(this.B10);
            this.PP.Controls.Add(this.B12);
            this.PP.Controls.Add(this.B08);
            this.PP.Controls.Add(this.B07);
            this.PP.Controls.Add(this.B06);
            this.PP.Controls.Add(this.B05);
            this.PP.Controls.Add(this.textBox1);
            this.PP.Controls.Add(this.B04);
            this.PP.Controls.Add(this.B03);
            this.PP.Controls.Add(this.B02);
            this.PP.Controls.Add(this.B01);
            this.PP.Controls.Add(this.BTN1);
            this.PP.Controls.Add(this.TXT2);
            this.PP.Controls.Add(this.TXT1);
            this.PP.Controls.Add(this.B15);
            this.PP.Controls.Add(this.B23);
            this.PP.Controls.Add(this.B24);
            this.PP.Controls.Add(this.panelHD);
            this.PP.Controls.Add(this.panelLicence);
            this.PP.Controls.Add(this.B48);
            this.PP.Controls.Add(this.B09);
            this.PP.Controls.Add(this.LL01);
            this.PP.Controls.Add(this.BTEST);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 1;
            this.PP.VisibleChanged += new System.EventHandler(this.PP_VisibleChanged);
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // B51
            // 
            this.B51.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B51.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B51.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B51.FlatAppearance.BorderSize = 5;
            this.B51.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B51.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B51.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B51.Location = new System.Drawing.Point(199, 501);
            this.B51.Name = "B51";
            this.B51.Size = new System.Drawing.Size(160, 46);
            this.B51.TabIndex = 47;
            this.B51.TabStop = false;
            this.B51.Text = "Config IP Address";
            this.B51.UseVisualStyleBackColor = true;
            this.B51.Visible = false;
            this.B51.Click += new System.EventHandler(this.B51_Click);
            // 
            // B50
            // 
            this.B50.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B50.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B50.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B50.FlatAppearance.BorderSize = 5;
            this.B50.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B50.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B50.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B50.Location = new System.Drawing.Point(365, 501);
            this.B50.Name = "B50";
            this.B50.Size = new System.Drawing.Size(160, 46);
            this.B50.TabIndex = 46;
            this.B50.TabStop = false;
            this.B50.Text = "TextFiles";
            this.B50.UseVisualStyleBackColor = true;
            this.B50.Visible = false;
            this.B50.Click += new System.EventHandler(this.B50_Click);
            // 
            // B49
            // 
            this.B49.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B49.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B49.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B49.FlatAppearance.BorderSize = 5;
            this.B49.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B49.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B49.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B49.Location = new System.Drawing.Point(531, 501);
            this.B49.Name = "B49";
            this.B49.Size = new System.Drawing.Size(160, 46);
            this.B49.TabIndex = 45;
            this.B49.TabStop = false;
            this.B49.Text = "ملاحظات نقطة البيع";
            this.B49.UseVisualStyleBackColor = true;
            this.B49.Visible = false;
            this.B49.Click += new System.EventHandler(this.B49_Click);
            // 
            // B47
            // 
            this.B47.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B47.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B47.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B47.FlatAppearance.BorderSize = 5;
            this.B47.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B47.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B47.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B47.Location = new System.Drawing.Point(199, 188);
            this.B47.Name = "B47";
            this.B47.Size = new System.Drawing.Size(160, 46);
            this.B47.TabIndex = 44;
            this.B47.TabStop = false;
            this.B47.Text = "Serials Relation";
            this.B47.UseVisualStyleBackColor = true;
            this.B47.Visible = false;
            this.B47.Click += new System.EventHandler(this.B47_Click);
            // 
            // B32
            // 
            this.B32.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B32.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B32.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B32.FlatAppearance.BorderSize = 5;
            this.B32.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B32.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B32.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B32.Location = new System.Drawing.Point(33, 448);
            this.B32.Name = "B32";
            this.B32.Size = new System.Drawing.Size(160, 46);
            this.B32.TabIndex = 37;
            this.B32.TabStop = false;
            this.B32.Text = "DGV Fix";
            this.B32.UseVisualStyleBackColor = true;
            this.B32.Visible = false;
            this.B32.Click += new System.EventHandler(this.B32_Click);
            // 
            // B28
            // 
            this.B28.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B28.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B28.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B28.FlatAppearance.BorderSize = 5;
            this.B28.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B28.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B28.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B28.Location = new System.Drawing.Point(33, 396);
            this.B28.Name = "B28";
            this.B28.Size = new System.Drawing.Size(160, 46);
            this.B28.TabIndex = 34;
            this.B28.TabStop = false;
            this.B28.Text = "UpdateItemsCost";
            this.B28.UseVisualStyleBackColor = true;
            this.B28.Visible = false;
            this.B28.Click += new System.EventHandler(this.B28_Click);
            // 
            // B18
            // 
            this.B18.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B18.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B18.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B18.FlatAppearance.BorderSize = 5;
            this.B18.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B18.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B18.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B18.Location = new System.Drawing.Point(199, 397);
            this.B18.Name = "B18";
            this.B18.Size = new System.Drawing.Size(160, 46);
            this.B18.TabIndex = 24;
            this.B18.TabStop = false;
            this.B18.Text = ";++YEAR";
            this.B18.UseVisualStyleBackColor = true;
            this.B18.Visible = false;
            this.B18.Click += new System.EventHandler(this.B18_Click);
            // 
            // B41
            // 
            this.B41.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B41.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B41.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B41.FlatAppearance.BorderSize = 5;
            this.B41.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B41.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B41.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B41.Location = new System.Drawing.Point(33, 344);
            this.B41.Name = "B41";
            this.B41.Size = new System.Drawing.Size(160, 46);
            this.B41.TabIndex = 40;
            this.B41.TabStop = false;
            this.B41.Text = "TextBox Show";
            this.B41.UseVisualStyleBackColor = true;
            this.B41.Visible = false;
            this.B41.Click += new System.EventHandler(this.B41_Click);
            // 
            // B45
            // 
            this.B45.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B45.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B45.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B45.FlatAppearance.BorderSize = 5;
            this.B45.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B45.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B45.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B45.Location = new System.Drawing.Point(365, 344);
            this.B45.Name = "B45";
            this.B45.Size = new System.Drawing.Size(160, 46);
            this.B45.TabIndex = 42;
            this.B45.TabStop = false;
            this.B45.Text = "نسخ الكويري";
            this.B45.UseVisualStyleBackColor = true;
            this.B45.Visible = false;
            this.B45.Click += new System.EventHandler(this.B45_Click);
            // 
            // B43
            // 
            this.B43.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B43.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B43.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B43.FlatAppearance.BorderSize = 5;
            this.B43.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B43.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B43.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B43.Location = new System.Drawing.Point(33, 292);
            this.B43.Name = "B43";
            this.B43.Size = new System.Drawing.Size(160, 46);
            this.B43.TabIndex = 40;
            this.B43.TabStop = false;
            this.B43.Text = "LData UserLog";
            this.B43.UseVisualStyleBackColor = true;
            this.B43.Visible = false;
            this.B43.Click += new System.EventHandler(this.B43_Click);
            // 
            // B44
            // 
            this.B44.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B44.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B44.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B44.FlatAppearance.BorderSize = 5;
            this.B44.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B44.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B44.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B44.Location = new System.Drawing.Point(365, 396);
            this.B44.Name = "B44";
            this.B44.Size = new System.Drawing.Size(160, 46);
            this.B44.TabIndex = 41;
            this.B44.TabStop = false;
            this.B44.Text = "فحص أخطاء";
            this.B44.UseVisualStyleBackColor = true;
            this.B44.Visible = false;
            this.B44.Click += new System.EventHandler(this.B44_Click);
            // 
            // B29
            // 
            this.B29.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B29.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B29.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B29.FlatAppearance.BorderSize = 5;
            this.B29.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B29.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B29.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B29.Location = new System.Drawing.Point(33, 188);
            this.B29.Name = "B29";
            this.B29.Size = new System.Drawing.Size(160, 46);
            this.B29.TabIndex = 34;
            this.B29.TabStop = false;
            this.B29.Text = "C# to C# Or Android";
            this.B29.UseVisualStyleBackColor = true;
            this.B29.Visible = false;
            this.B29.Click += new System.EventHandler(this.B29_Click);
            // 
            // B46
            // 
            this.B46.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B46.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B46.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B46.FlatAppearance.BorderSize = 5;
            this.B46.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B46.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B46.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B46.Location = new System.Drawing.Point(199, 240);
            this.B46.Name = "B46";
            this.B46.Size = new System.Drawing.Size(160, 46);
            this.B46.TabIndex = 43;
            this.B46.TabStop = false;
            this.B46.Text = "Synebex";
            this.B46.UseVisualStyleBackColor = true;
            this.B46.Visible = false;
            this.B46.Click += new System.EventHandler(this.B46_Click);
            // 
            // B39
            // 
            this.B39.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B39.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B39.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B39.FlatAppearance.BorderSize = 5;
            this.B39.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B39.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B39.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B39.Location = new System.Drawing.Point(199, 344);
            this.B39.Name = "B39";
            this.B39.Size = new System.Drawing.Size(160, 46);
            this.B39.TabIndex = 40;
            this.B39.TabStop = false;
            this.B39.Text = "SQLBackupCopies";
            this.B39.UseVisualStyleBackColor = true;
            this.B39.Visible = false;
            this.B39.Click += new System.EventHandler(this.B39_Click);
            // 
            // B37
            // 
            this.B37.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B37.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B37.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B37.FlatAppearance.BorderSize = 5;
            this.B37.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B37.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B37.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B37.Location = new System.Drawing.Point(33, 136);
            this.B37.Name = "B37";
            this.B37.Size = new System.Drawing.Size(160, 46);
            this.B37.TabIndex = 40;
            this.B37.TabStop = false;
            this.B37.Text = "Check InClosed";
            this.B37.UseVisualStyleBackColor = true;
            this.B37.Visible = false;
            this.B37.Click += new System.EventHandler(this.B37_Click);
            // 
            // B40
            // 
            this.B40.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B40.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B40.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B40.FlatAppearance.BorderSize = 5;
            this.B40.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B40.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B40.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B40.Location = new System.Drawing.Point(531, 344);
            this.B40.Name = "B40";
            this.B40.Size = new System.Drawing.Size(160, 46);
            this.B40.TabIndex = 40;
            this.B40.TabStop = false;
            this.B40.Text = "دمج فواتير البيع";
            this.B40.UseVisualStyleBackColor = true;
            this.B40.Visible = false;
            this.B40.Click += new System.EventHandler(this.B40_Click);
            // 
            // B33
            // 
            this.B33.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B33.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B33.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B33.FlatAppearance.BorderSize = 5;
            this.B33.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B33.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B33.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B33.Location = new System.Drawing.Point(33, 84);
            this.B33.Name = "B33";
            this.B33.Size = new System.Drawing.Size(160, 46);
            this.B33.TabIndex = 38;
            this.B33.TabStop = false;
            this.B33.Text = "Convert to Unit Equiv";
            this.B33.UseVisualStyleBackColor = true;
            this.B33.Visible = false;
            this.B33.Click += new System.EventHandler(this.B33_Click);
            // 
            // B38
            // 
            this.B38.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B38.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B38.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B38.FlatAppearance.BorderSize = 5;
            this.B38.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B38.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B38.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B38.Location = new System.Drawing.Point(365, 292);
            this.B38.Name = "B38";
            this.B38.Size = new System.Drawing.Size(160, 46);
            this.B38.TabIndex = 40;
            this.B38.TabStop = false;
            this.B38.Text = "تعطيل الاستيراد والتصدير";
            this.B38.UseVisualStyleBackColor = true;
            this.B38.Visible = false;
            this.B38.Click += new System.EventHandler(this.B38_Click);
            // 
            // B34
            // 
            this.B34.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B34.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B34.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B34.FlatAppearance.BorderSize = 5;
            this.B34.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B34.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B34.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B34.Location = new System.Drawing.Point(33, 240);
            this.B34.Name = "B34";
            this.B34.Size = new System.Drawing.Size(160, 46);
            this.B34.TabIndex = 39;
            this.B34.TabStop = false;
            this.B34.Text = "Fix MultiBarcode";
            this.B34.UseVisualStyleBackColor = true;
            this.B34.Visible = false;
            this.B34.Click += new System.EventHandler(this.B34_Click);
            // 
            // B36
            // 
            this.B36.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B36.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B36.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B36.FlatAppearance.BorderSize = 5;
            this.B36.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B36.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B36.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B36.Location = new System.Drawing.Point(365, 449);
            this.B36.Name = "B36";
            this.B36.Size = new System.Drawing.Size(160, 46);
            this.B36.TabIndex = 40;
            this.B36.TabStop = false;
            this.B36.Text = "بيانات اندرويد";
            this.B36.UseVisualStyleBackColor = true;
            this.B36.Visible = false;
            this.B36.Click += new System.EventHandler(this.B36_Click);
            // 
            // B21
            // 
            this.B21.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B21.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B21.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B21.FlatAppearance.BorderSize = 5;
            this.B21.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B21.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B21.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B21.Location = new System.Drawing.Point(199, 136);
            this.B21.Name = "B21";
            this.B21.Size = new System.Drawing.Size(160, 46);
            this.B21.TabIndex = 29;
            this.B21.TabStop = false;
            this.B21.Text = "Server Nating";
            this.B21.UseVisualStyleBackColor = true;
            this.B21.Visible = false;
            this.B21.Click += new System.EventHandler(this.B21_Click);
            // 
            // B25
            // 
            this.B25.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B25.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B25.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B25.FlatAppearance.BorderSize = 5;
            this.B25.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B25.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B25.Location = new System.Drawing.Point(199, 292);
            this.B25.Name = "B25";
            this.B25.Size = new System.Drawing.Size(160, 46);
            this.B25.TabIndex = 32;
            this.B25.TabStop = false;
            this.B25.Text = "STN";
            this.B25.UseVisualStyleBackColor = true;
            this.B25.Visible = false;
            this.B25.Click += new System.EventHandler(this.B25_Click);
            // 
            // B42
            // 
            this.B42.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B42.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B42.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B42.FlatAppearance.BorderSize = 5;
            this.B42.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B42.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B42.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B42.Location = new System.Drawing.Point(33, 32);
            this.B42.Name = "B42";
            this.B42.Size = new System.Drawing.Size(160, 46);
            this.B42.TabIndex = 40;
            this.B42.TabStop = false;
            this.B42.Text = "CostDet Repair";
            this.B42.UseVisualStyleBackColor = true;
            this.B42.Visible = false;
            this.B42.Click += new System.EventHandler(this.B42_Click);
            // 
            // B35
            // 
            this.B35.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B35.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B35.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B35.FlatAppearance.BorderSize = 5;
            this.B35.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B35.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B35.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B35.Location = new System.Drawing.Point(365, 240);
            this.B35.Name = "B35";
            this.B35.Size = new System.Drawing.Size(160, 46);
            this.B35.TabIndex = 40;
            this.B35.TabStop = false;
            this.B35.Text = "تجزئة الفواتير الافتتاحية";
            this.B35.UseVisualStyleBackColor = true;
            this.B35.Visible = false;
            this.B35.Click += new System.EventHandler(this.B35_Click);
            // 
            // B27
            // 
            this.B27.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B27.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B27.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B27.FlatAppearance.BorderSize = 5;
            this.B27.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B27.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B27.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B27.Location = new System.Drawing.Point(365, 188);
            this.B27.Name = "B27";
            this.B27.Size = new System.Drawing.Size(160, 46);
            this.B27.TabIndex = 34;
            this.B27.TabStop = false;
            this.B27.Text = "سجل التعديلات";
            this.B27.UseVisualStyleBackColor = true;
            this.B27.Visible = false;
            this.B27.Click += new System.EventHandler(this.B27_Click);
            // 
            // B26
            // 
            this.B26.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B26.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B26.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B26.FlatAppearance.BorderSize = 5;
            this.B26.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B26.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B26.Location = new System.Drawing.Point(365, 135);
            this.B26.Name = "B26";
            this.B26.Size = new System.Drawing.Size(160, 46);
            this.B26.TabIndex = 33;
            this.B26.TabStop = false;
            this.B26.Text = "خيارات السجل";
            this.B26.UseVisualStyleBackColor = true;
            this.B26.Visible = false;
            this.B26.Click += new System.EventHandler(this.B26_Click);
            // 
            // B22
            // 
            this.B22.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B22.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B22.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B22.FlatAppearance.BorderSize = 5;
            this.B22.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B22.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B22.Location = new System.Drawing.Point(365, 32);
            this.B22.Name = "B22";
            this.B22.Size = new System.Drawing.Size(160, 46);
            this.B22.TabIndex = 30;
            this.B22.TabStop = false;
            this.B22.Text = "استيراد وتصدير الاعدادت";
            this.B22.UseVisualStyleBackColor = true;
            this.B22.Visible = false;
            this.B22.Click += new System.EventHandler(this.button1_Click);
            // 
            // B30
            // 
            this.B30.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B30.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B30.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B30.FlatAppearance.BorderSize = 5;
            this.B30.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B30.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B30.Location = new System.Drawing.Point(199, 32);
            this.B30.Name = "B30";
            this.B30.Size = new System.Drawing.Size(160, 46);
            this.B30.TabIndex = 35;
            this.B30.TabStop = false;
            this.B30.Text = "Speed Up";
            this.B30.UseVisualStyleBackColor = true;
            this.B30.Visible = false;
            this.B30.Click += new System.EventHandler(this.B30_Click);
            // 
            // B20
            // 
            this.B20.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B20.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B20.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B20.FlatAppearance.BorderSize = 5;
            this.B20.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B20.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B20.Location = new System.Drawing.Point(531, 396);
            this.B20.Name = "B20";
            this.B20.Size = new System.Drawing.Size(160, 46);
            this.B20.TabIndex = 29;
            this.B20.TabStop = false;
            this.B20.Text = "البيانات الافتراضية";
            this.B20.UseVisualStyleBackColor = true;
            this.B20.Visible = false;
            this.B20.Click += new System.EventHandler(this.B20_Click);
            // 
            // B19
            // 
            this.B19.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B19.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B19.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B19.FlatAppearance.BorderSize = 5;
            this.B19.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B19.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B19.Location = new System.Drawing.Point(531, 449);
            this.B19.Name = "B19";
            this.B19.Size = new System.Drawing.Size(160, 46);
            this.B19.TabIndex = 28;
            this.B19.TabStop = false;
            this.B19.Text = "إستعادة قاعدة بيانات";
            this.B19.UseVisualStyleBackColor = true;
            this.B19.Visible = false;
            this.B19.Click += new System.EventHandler(this.B19_Click);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.Location = new System.Drawing.Point(563, 488);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 26;
            this.label1.Text = "رقم الفاتورة";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.label1.Visible = false;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // txt_invID
            // 
            this.txt_invID.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txt_invID.Location = new System.Drawing.Point(563, 514);
            this.txt_invID.Name = "txt_invID";
            this.txt_invID.Size = new System.Drawing.Size(100, 20);
            this.txt_invID.TabIndex = 25;
            this.txt_invID.Visible = false;
            this.txt_invID.TextChanged += new System.EventHandler(this.txt_invID_TextChanged);
            // 
            // B17
            // 
            this.B17.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B17.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B17.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B17.FlatAppearance.BorderSize = 5;
            this.B17.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B17.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B17.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B17.Location = new System.Drawing.Point(531, 292);
            this.B17.Name = "B17";
            this.B17.Size = new System.Drawing.Size(160, 46);
            this.B17.TabIndex = 24;
            this.B17.TabStop = false;
            this.B17.Text = "حركات الحسابات";
            this.B17.UseVisualStyleBackColor = true;
            this.B17.Visible = false;
            this.B17.Click += new System.EventHandler(this.B17_Click);
            // 
            // B31
            // 
            this.B31.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B31.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B31.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B31.FlatAppearance.BorderSize = 5;
            this.B31.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B31.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B31.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B31.Location = new System.Drawing.Point(199, 84);
            this.B31.Name = "B31";
            this.B31.Size = new System.Drawing.Size(160, 46);
            this.B31.TabIndex = 36;
            this.B31.TabStop = false;
            this.B31.Text = "Repair DB";
            this.B31.UseVisualStyleBackColor = true;
            this.B31.Visible = false;
            this.B31.Click += new System.EventHandler(this.B31_Click);
            // 
            // B16
            // 
            this.B16.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B16.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B16.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B16.FlatAppearance.BorderSize = 5;
            this.B16.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B16.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B16.Location = new System.Drawing.Point(531, 240);
            this.B16.Name = "B16";
            this.B16.Size = new System.Drawing.Size(160, 46);
            this.B16.TabIndex = 24;
            this.B16.TabStop = false;
            this.B16.Text = "صلاحيات الحسابات";
            this.B16.UseVisualStyleBackColor = true;
            this.B16.Visible = false;
            this.B16.Click += new System.EventHandler(this.B16_Click);
            // 
            // B14
            // 
            this.B14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B14.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B14.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B14.FlatAppearance.BorderSize = 5;
            this.B14.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B14.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B14.Location = new System.Drawing.Point(531, 188);
            this.B14.Name = "B14";
            this.B14.Size = new System.Drawing.Size(160, 46);
            this.B14.TabIndex = 24;
            this.B14.TabStop = false;
            this.B14.Text = "صلاحيات المستخدم";
            this.B14.UseVisualStyleBackColor = true;
            this.B14.Visible = false;
            this.B14.Click += new System.EventHandler(this.B14_Click);
            // 
            // B13
            // 
            this.B13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B13.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B13.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B13.FlatAppearance.BorderSize = 5;
            this.B13.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B13.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B13.Location = new System.Drawing.Point(531, 136);
            this.B13.Name = "B13";
            this.B13.Size = new System.Drawing.Size(160, 46);
            this.B13.TabIndex = 24;
            this.B13.TabStop = false;
            this.B13.Text = "خصائص التقارير";
            this.B13.UseVisualStyleBackColor = true;
            this.B13.Visible = false;
            this.B13.Click += new System.EventHandler(this.B13_Click);
            // 
            // B11
            // 
            this.B11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B11.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B11.FlatAppearance.BorderSize = 5;
            this.B11.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B11.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B11.Location = new System.Drawing.Point(531, 84);
            this.B11.Name = "B11";
            this.B11.Size = new System.Drawing.Size(160, 46);
            this.B11.TabIndex = 24;
            this.B11.TabStop = false;
            this.B11.Text = "نسخ الأصناف وصورها";
            this.B11.UseVisualStyleBackColor = true;
            this.B11.Visible = false;
            this.B11.Click += new System.EventHandler(this.B11_Click);
            // 
            // B10
            // 
            this.B10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B10.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B10.FlatAppearance.BorderSize = 5;
            this.B10.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B10.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B10.Location = new System.Drawing.Point(531, 32);
            this.B10.Name = "B10";
            this.B10.Size = new System.Drawing.Size(160, 46);
            this.B10.TabIndex = 24;
            this.B10.TabStop = false;
            this.B10.Text = "شاشة أندرويد";
            this.B10.UseVisualStyleBackColor = true;
            this.B10.Visible = false;
            this.B10.Click += new System.EventHandler(this.B10_Click);
            // 
            // B12
            // 
            this.B12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B12.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B12.FlatAppearance.BorderSize = 5;
            this.B12.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B12.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B12.Location = new System.Drawing.Point(697, 449);
            this.B12.Name = "B12";
            this.B12.Size = new System.Drawing.Size(160, 46);
            this.B12.TabIndex = 24;
            this.B12.TabStop = false;
            this.B12.Text = "وحدات الأصناف";
            this.B12.UseVisualStyleBackColor = true;
            this.B12.Visible = false;
            this.B12.Click += new System.EventHandler(this.B12_Click);
            // 
            // B08
            // 
            this.B08.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B08.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B08.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B08.FlatAppearance.BorderSize = 5;
            this.B08.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B08.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B08.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B08.Location = new System.Drawing.Point(697, 397);
            this.B08.Name = "B08";
            this.B08.Size = new System.Drawing.Size(160, 46);
            this.B08.TabIndex = 24;
            this.B08.TabStop = false;
            this.B08.Text = "خصائص النظام";
            this.B08.UseVisualStyleBackColor = true;
            this.B08.Visible = false;
            this.B08.Click += new System.EventHandler(this.B08_Click);
            // 
            // B07
            // 
            this.B07.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B07.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B07.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B07.FlatAppearance.BorderSize = 5;
            this.B07.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B07.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B07.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B07.Location = new System.Drawing.Point(697, 345);
            this.B07.Name = "B07";
            this.B07.Size = new System.Drawing.Size(160, 46);
            this.B07.TabIndex = 23;
            this.B07.TabStop = false;
            this.B07.Text = "أنواع الأصناف";
            this.B07.UseVisualStyleBackColor = true;
            this.B07.Visible = false;
            this.B07.Click += new System.EventHandler(this.B07_Click);
            // 
            // B06
            // 
            this.B06.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B06.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B06.Enabled = false;
            this.B06.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B06.FlatAppearance.BorderSize = 5;
            this.B06.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B06.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B06.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B06.Location = new System.Drawing.Point(697, 292);
            this.B06.Name = "B06";
            this.B06.Size = new System.Drawing.Size(160, 46);
            this.B06.TabIndex = 21;
            this.B06.TabStop = false;
            this.B06.Text = "ترخيص محلي";
            this.B06.UseVisualStyleBackColor = true;
            this.B06.Visible = false;
            this.B06.Click += new System.EventHandler(this.B06_Click);
            // 
            // B05
            // 
            this.B05.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B05.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B05.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B05.FlatAppearance.BorderSize = 5;
            this.B05.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B05.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B05.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B05.Location = new System.Drawing.Point(697, 240);
            this.B05.Name = "B05";
            this.B05.Size = new System.Drawing.Size(160, 46);
            this.B05.TabIndex = 19;
            this.B05.TabStop = false;
            this.B05.Text = "رقم النسخ الاحتياطي";
            this.B05.UseVisualStyleBackColor = true;
            this.B05.Visible = false;
            this.B05.Click += new System.EventHandler(this.B05_Click);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Location = new System.Drawing.Point(33, 514);
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '*';
            this.textBox1.Size = new System.Drawing.Size(145, 20);
            this.textBox1.TabIndex = 18;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // B04
            // 
            this.B04.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B04.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B04.Enabled = false;
            this.B04.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B04.FlatAppearance.BorderSize = 5;
            this.B04.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B04.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B04.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B04.Location = new System.Drawing.Point(697, 188);
            this.B04.Name = "B04";
            this.B04.Size = new System.Drawing.Size(160, 46);
            this.B04.TabIndex = 17;
            this.B04.TabStop = false;
            this.B04.Text = "إعادة حفظ الفواتير";
            this.B04.UseVisualStyleBackColor = true;
            this.B04.Visible = false;
            this.B04.Click += new System.EventHandler(this.B04_Click);
            // 
            // B03
            // 
            this.B03.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B03.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B03.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B03.FlatAppearance.BorderSize = 5;
            this.B03.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B03.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B03.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B03.Location = new System.Drawing.Point(697, 136);
            this.B03.Name = "B03";
            this.B03.Size = new System.Drawing.Size(160, 46);
            this.B03.TabIndex = 16;
            this.B03.TabStop = false;
            this.B03.Text = "إعدادات عامة";
            this.B03.UseVisualStyleBackColor = true;
            this.B03.Visible = false;
            this.B03.Click += new System.EventHandler(this.B03_Click);
            // 
            // B02
            // 
            this.B02.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B02.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B02.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B02.FlatAppearance.BorderSize = 5;
            this.B02.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B02.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B02.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B02.Location = new System.Drawing.Point(697, 84);
            this.B02.Name = "B02";
            this.B02.Size = new System.Drawing.Size(160, 46);
            this.B02.TabIndex = 15;
            this.B02.TabStop = false;
            this.B02.Text = "إعدادات اللغة";
            this.B02.UseVisualStyleBackColor = true;
            this.B02.Visible = false;
            this.B02.Click += new System.EventHandler(this.B02_Click);
            // 
            // B01
            // 
            this.B01.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B01.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B01.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B01.FlatAppearance.BorderSize = 5;
            this.B01.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B01.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B01.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B01.Location = new System.Drawing.Point(697, 32);
            this.B01.Name = "B01";
            this.B01.Size = new System.Drawing.Size(160, 46);
            this.B01.TabIndex = 14;
            this.B01.TabStop = false;
            this.B01.Text = "الرسائل القصيرة";
            this.B01.UseVisualStyleBackColor = true;
            this.B01.Visible = false;
            this.B01.Click += new System.EventHandler(this.B01_Click);
            // 
            // BTN1
            // 
            this.BTN1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTN1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTN1.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTN1.FlatAppearance.BorderSize = 5;
            this.BTN1.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTN1.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTN1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN1.Location = new System.Drawing.Point(725, 576);
            this.BTN1.Name = "BTN1";
            this.BTN1.Size = new System.Drawing.Size(160, 46);
            this.BTN1.TabIndex = 12;
            this.BTN1.TabStop = false;
            this.BTN1.Text = "دخول";
            this.BTN1.UseVisualStyleBackColor = true;
            this.BTN1.Click += new System.EventHandler(this.BTN1_Click);
            // 
            // TXT2
            // 
            this.TXT2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TXT2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT2.Location = new System.Drawing.Point(519, 576);
            this.TXT2.Name = "TXT2";
            this.TXT2.PasswordChar = '*';
            this.TXT2.Size = new System.Drawing.Size(200, 20);
            this.TXT2.TabIndex = 11;
            this.TXT2.Text = "<password>";
            this.TXT2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TXT2.TextChanged += new System.EventHandler(this.TXT2_TextChanged);
            this.TXT2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TXT2_KeyDown);
            // 
            // TXT1
            // 
            this.TXT1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TXT1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TXT1.Location = new System.Drawing.Point(519, 602);
            this.TXT1.Name = "TXT1";
            this.TXT1.PasswordChar = '*';
            this.TXT1.Size = new System.Drawing.Size(200, 20);
            this.TXT1.TabIndex = 10;
            this.TXT1.Text = "adminuser";
            this.TXT1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TXT1.TextChanged += new System.EventHandler(this.TXT1_TextChanged);
            this.TXT1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TXT1_KeyDown);
            // 
            // B15
            // 
            this.B15.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B15.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B15.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B15.FlatAppearance.BorderSize = 5;
            this.B15.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B15.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B15.Location = new System.Drawing.Point(697, 32);
            this.B15.Name = "B15";
            this.B15.Size = new System.Drawing.Size(160, 46);
            this.B15.TabIndex = 24;
            this.B15.TabStop = false;
            this.B15.Text = "حذف كلشي";
            this.B15.UseVisualStyleBackColor = true;
            this.B15.Visible = false;
            this.B15.Click += new System.EventHandler(this.B15_Click);
            // 
            // B23
            // 
            this.B23.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B23.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B23.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B23.FlatAppearance.BorderSize = 5;
            this.B23.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B23.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B23.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B23.Location = new System.Drawing.Point(365, 84);
            this.B23.Name = "B23";
            this.B23.Size = new System.Drawing.Size(160, 46);
            this.B23.TabIndex = 31;
            this.B23.TabStop = false;
            this.B23.Text = "اللغة والكلمات";
            this.B23.UseVisualStyleBackColor = true;
            this.B23.Visible = false;
            this.B23.Click += new System.EventHandler(this.B23_Click);
            // 
            // B24
            // 
            this.B24.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B24.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B24.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B24.FlatAppearance.BorderSize = 5;
            this.B24.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B24.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B24.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B24.Location = new System.Drawing.Point(199, 448);
            this.B24.Name = "B24";
            this.B24.Size = new System.Drawing.Size(160, 46);
            this.B24.TabIndex = 32;
            this.B24.TabStop = false;
            this.B24.Text = "خيارات النظام - Android";
            this.B24.UseVisualStyleBackColor = true;
            this.B24.Visible = false;
            this.B24.Click += new System.EventHandler(this.B24_Click);
            // 
            // panelHD
            // 
            this.panelHD.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelHD.Controls.Add(this.textBoxHD);
            this.panelHD.Controls.Add(this.comboBoxHD);
            this.panelHD.Location = new System.Drawing.Point(22, 91);
            this.panelHD.Name = "panelHD";
            this.panelHD.Size = new System.Drawing.Size(200, 91);
            this.panelHD.TabIndex = 20;
            this.panelHD.Visible = false;
            // 
            // textBoxHD
            // 
            this.textBoxHD.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxHD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxHD.Location = new System.Drawing.Point(15, 52);
            this.textBoxHD.Name = "textBoxHD";
            this.textBoxHD.Size = new System.Drawing.Size(171, 20);
            this.textBoxHD.TabIndex = 21;
            this.textBoxHD.TextChanged += new System.EventHandler(this.textBoxHD_TextChanged);
            // 
            // comboBoxHD
            // 
            this.comboBoxHD.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboBoxHD.FormattingEnabled = true;
            this.comboBoxHD.Location = new System.Drawing.Point(15, 17);
            this.comboBoxHD.Name = "comboBoxHD";
            this.comboBoxHD.Size = new System.Drawing.Size(171, 21);
            this.comboBoxHD.TabIndex = 21;
            this.comboBoxHD.SelectedIndexChanged += new System.EventHandler(this.comboBoxHD_SelectedIndexChanged);
            // 
            // panelLicence
            // 
            this.panelLicence.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelLicence.Controls.Add(this.T_ID);
            this.panelLicence.Controls.Add(this.T_DATE);
            this.panelLicence.Controls.Add(this.textHD);
            this.panelLicence.Controls.Add(this.textName);
            this.panelLicence.Controls.Add(this.textInterval);
            this.panelLicence.Controls.Add(this.textPath);
            this.panelLicence.Location = new System.Drawing.Point(22, 188);
            this.panelLicence.Name = "panelLicence";
            this.panelLicence.Size = new System.Drawing.Size(200, 192);
            this.panelLicence.TabIndex = 22;
            this.panelLicence.Visible = false;
            // 
            // T_ID
            // 
            this.T_ID.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.T_ID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.T_ID.Location = new System.Drawing.Point(14, 150);
            this.T_ID.Name = "T_ID";
            this.T_ID.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.T_ID.Size = new System.Drawing.Size(170, 20);
            this.T_ID.TabIndex = 24;
            this.T_ID.Tag = "0";
            this.T_ID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // T_DATE
            // 
            this.T_DATE.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.T_DATE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.T_DATE.Location = new System.Drawing.Point(14, 124);
            this.T_DATE.Name = "T_DATE";
            this.T_DATE.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.T_DATE.Size = new System.Drawing.Size(170, 20);
            this.T_DATE.TabIndex = 23;
            this.T_DATE.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textHD
            // 
            this.textHD.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textHD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textHD.Location = new System.Drawing.Point(14, 98);
            this.textHD.Name = "textHD";
            this.textHD.Size = new System.Drawing.Size(170, 20);
            this.textHD.TabIndex = 21;
            this.textHD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textName
            // 
            this.textName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textName.Location = new System.Drawing.Point(14, 20);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(170, 20);
            this.textName.TabIndex = 18;
            this.textName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textInterval
            // 
            this.textInterval.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textInterval.Location = new System.Drawing.Point(14, 46);
            this.textInterval.Name = "textInterval";
            this.textInterval.Size = new System.Drawing.Size(170, 20);
            this.textInterval.TabIndex = 19;
            this.textInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textPath
            // 
            this.textPath.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textPath.Location = new System.Drawing.Point(14, 72);
            this.textPath.Name = "textPath";
            this.textPath.Size = new System.Drawing.Size(170, 20);
            this.textPath.TabIndex = 20;
            this.textPath.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // B48
            // 
            this.B48.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B48.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B48.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B48.FlatAppearance.BorderSize = 5;
            this.B48.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B48.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B48.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B48.Location = new System.Drawing.Point(697, 501);
            this.B48.Name = "B48";
            this.B48.Size = new System.Drawing.Size(160, 46);
            this.B48.TabIndex = 45;
            this.B48.TabStop = false;
            this.B48.Text = "ملاحظات باركود الميزان";
            this.B48.UseVisualStyleBackColor = true;
            this.B48.Visible = false;
            this.B48.Click += new System.EventHandler(this.B48_Click);
            // 
            // B09
            // 
            this.B09.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B09.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B09.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B09.FlatAppearance.BorderSize = 5;
            this.B09.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B09.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B09.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B09.Location = new System.Drawing.Point(697, 501);
            this.B09.Name = "B09";
            this.B09.Size = new System.Drawing.Size(160, 46);
            this.B09.TabIndex = 24;
            this.B09.TabStop = false;
            this.B09.Text = "إعادة حفظ الفواتير";
            this.B09.UseVisualStyleBackColor = true;
            this.B09.Visible = false;
            this.B09.Click += new System.EventHandler(this.B09_Click);
            // 
            // LL01
            // 
            this.LL01.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LL01.Location = new System.Drawing.Point(685, 532);
            this.LL01.Name = "LL01";
            this.LL01.Size = new System.Drawing.Size(200, 30);
            this.LL01.TabIndex = 9;
            this.LL01.Text = "دخول لوحة التحكم";
            this.LL01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BTEST
            // 
            this.BTEST.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTEST.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTEST.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTEST.FlatAppearance.BorderSize = 5;
            this.BTEST.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTEST.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTEST.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTEST.Location = new System.Drawing.Point(12, 501);
            this.BTEST.Name = "BTEST";
            this.BTEST.Size = new System.Drawing.Size(160, 46);
            this.BTEST.TabIndex = 34;
            this.BTEST.TabStop = false;
            this.BTEST.Text = "HHHDontTouch";
            this.BTEST.UseVisualStyleBackColor = true;
            this.BTEST.Visible = false;
            this.BTEST.Click += new System.EventHandler(this.BTEST_Click);
            // 
            // AdminLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 567);
            this.Controls.Add(this.PP);
            this.Name = "AdminLogin";
            this.Text = "AdminLogin";
            this.Load += new System.EventHandler(this.AdminLogin_Load);
            this.PP.ResumeLayout(false);
            this.PP.PerformLayout();
            this.panelHD.ResumeLayout(false);
            this.panelHD.PerformLayout();
            this.panelLicence.ResumeLayout(false);
            this.panelLicence.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
