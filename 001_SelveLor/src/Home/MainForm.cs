/*
 * Hosts the program's tabbed main window. Each screen opens as a page of tabControl1 through
 * TabPage_Add, and the first page stays as the home page. A column of side buttons, P01 to P11,
 * stands beside the tabs, and MainForm_Resize lays it out again whenever the size, the selected
 * tab or the P03_Opened and P07_Opened flags change. Timers started in the constructor drive a
 * slideshow window and DateTimeTimer, which turns new invoices into clickable order notices
 * (addSMS, then LoadDriverListBox and DriverListBox_SelectedIndexChanged) and logs the user out
 * after Logout-Sleep minutes without use. The form also closes tabs one at a time or all together,
 * confirms leaving the program, and reads or writes Encryptor's list of databases.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using SelveLor.Classes;
using SelveLor.Global;

using MySql.Data.MySqlClient;
using SelveLor.Orders;
using Newtonsoft.Json.Linq;
using System.Management;
using System.Runtime.InteropServices;
using ExcelDataReader;
using Ionic.Zip;
using System.Timers;
using SelveLor.Classes.Database;
using System.IO;
using Newtonsoft.Json;
using SelveLor.Admin;
using SelveLor.Accounts;
using SelveLor.Connections.ChatNew;
using System.Net.Http;
using System.Text.Json;
using SelveLor.Orders.Printing;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Home
{
    public partial class MainForm : Form, IMessageFilter
    {
        /// <summary>
        /// The home page object. P05_Click and timer1_Tick check it for null before using it;
        /// SetLangParams uses it inside a try whose catch falls back to the default title.
        /// </summary>
        public HomeForm home;
        /// <summary>
        /// Thin wrappers over the User32 calls in Global. PreFilterMessage uses them to find the
        /// window under the cursor and to forward the wheel message to it.
        /// </summary>
        private static IntPtr WindowFromPoint(Point pt) => Global.User32.WindowFromPoint(pt);

        private static IntPtr SendMessage(IntPtr hWnd, Int32 msg, IntPtr wp, IntPtr lp) => Global.User32.SendMessage(hWnd, msg, wp, lp);

        /// <summary>
        /// Added as an application message filter only when a logout delay is set (see the
        /// constructor). A wheel message (0x20a) is sent straight to the control of this program
        /// that lies under the cursor, so the wheel scrolls what the mouse points at rather than
        /// what has the focus. Returning true drops the original message; every other message
        /// passes on unchanged.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == 0x20a)
            {
                // The low 16 bits of LParam hold the screen X and the high 16 bits hold Y; a
                // packed value of 0x00C80064 gives X = 100, Y = 200. Each is read as a signed
                // 16-bit value, so a negative X or Y on a second monitor keeps its sign.
                Point pos = new Point(
                    unchecked((short)(m.LParam.ToInt64() & 0xffff)),
                    unchecked((short)((m.LParam.ToInt64() >> 16) & 0xffff)));
                IntPtr hWndHere = WindowFromPoint(pos);
                // Nothing is forwarded when the cursor is over no window or over the window that
                // already got the message. Nothing is forwarded either when the window under it is
                // not a Windows Forms control of this process, because FromHandle then returns
                // null.
                if (hWndHere != IntPtr.Zero && hWndHere != m.HWnd &&
                    Control.FromHandle(hWndHere) != null)
                {
                    SendMessage(hWndHere, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }

        private ToolTip ToolTip1;

        /// <summary>
        /// Static, so every MainForm shares it. deletetab sets it back to false when it closes a
        /// tab whose first control's Tag contains "Chat".
        /// </summary>
        public static bool openedChat = false;
        public ChatManagerNew chatmanagernew = null;

        public List<string> listopened = new List<string>();

        /// <summary>
        /// The slideshow's PNG files from UserFiles/Touch, read once in the constructor. imgidx is
        /// the index of the next one to show.
        /// </summary>
        private FileInfo[] Images;
        public static ScreenCapture screenCapture;
        /// <summary>
        /// Hooked to this form's MouseWheel in the constructor, only when a logout delay is set. A
        /// wheel turn counts as use, and DateTimeTimer_Tick measures the logout delay from that
        /// time.
        /// </summary>
        private void Panel1_MouseWheel(object sender, MouseEventArgs e)
        {
            GlobalVars.LastDateUsed = DateTime.Now;
        }
        /// <summary>
        /// A Windows Forms timer, so its ticks run on the UI thread. The System.Timers timer below
        /// raises Elapsed on a pool thread instead.
        /// </summary>
        System.Windows.Forms.Timer WebSyncTimer = new System.Windows.Forms.Timer();
        public System.Timers.Timer OrderStatusTimer = new System.Timers.Timer();

        /// <summary>
        /// Static and checked for null in the constructor, so once one MainForm has started the
        /// slideshow, later ones do not start another.
        /// </summary>
        public static System.Timers.Timer ScreenShot;

        public bool EnableExportShortCut = false;
        /// <summary>
        /// Minutes without use before DateTimeTimer_Tick logs out, where 0 turns the logout off.
        /// time holds the raw Logout-Sleep option that this value is parsed from.
        /// </summary>
        double timeSleep = 0;
        string time = "";
        /// <summary>
        /// The margins between the form and tabControl1, taken once in the constructor.
        /// MainForm_Resize keeps the tab control smaller than the form by exactly these amounts.
        /// </summary>
        int diffwidth = 0;
        int diffheight = 0;
        int imgidx = 0;
        /// <summary>
        /// Set in MainForm_Load when the HTTP port or the upload port is 0 and the licence is not
        /// Pending. In MainForm_Resize it shows P04 and hides P08.
        /// </summary>
        bool UploadOptionsEnabled = false;
        /// <summary>
        /// True when the licence status is Pending or Removed; MainForm_Resize then hides P06 and
        /// P04.
        /// </summary>
        bool isPending = false;

        /// <summary>
        /// The millisecond times of the last two tab closes, oldest first, with -1 until a close
        /// happens. TabClose offers to close every tab when a close comes within mx_diff (30 000
        /// ms) of the close before the previous one. After that offer is declined, wait holds it
        /// back for a few closes.
        /// </summary>
        long[] times = new long[] { -1, -1 };
        long mx_diff = 30000;
        int wait = 0;

        Panel searchPanel = null;
        OptionPanel searchOptionPanel = null;

        private Panel PImages = null;
        /// <summary>
        /// Flags set by the key-down handling. handled swallows the key's character in
        /// MainForm_KeyPress, and the newlyFocused pair lets the character go into the text box
        /// that has just got the focus. MainForm_KeyUp clears all three.
        /// </summary>
        bool handled = false, newlyFocused = false, newlyFocused1 = false;
        private ClientImportForm ClientHome = null;
        bool OpenShutDownBackUp = false;
        /// <summary>
        /// The margins for MainForm_Resize are read after the tab control is anchored. Two early
        /// returns below skip everything after them, including the logout setup and the log move:
        /// one when Capture.txt is present but UserFiles/Touch holds no PNG, the other when
        /// Login-User holds a positive id.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            Functions.LogLogin("Start ", "MainForm");
            lbl_Title.BackColor = Color.White;
            lbl_Title.ForeColor = Style.ControlsStyle.getColor(0);
            lbl_Title.Font = Style.ControlsStyle.coconFont[9];
            // Start is called before Enabled is set from the file check, so this timer ends up
            // stopped when ConfigFiles/WebSync.txt is missing.
            WebSyncTimer.Tick += new EventHandler(TimerEventProcessor);
            this.WebSyncTimer.Interval = 5000;
            WebSyncTimer.Start();
            Application.DoEvents();
            WebSyncTimer.Enabled = File.Exists("ConfigFiles/WebSync.txt");
            OrderStatusTimer.Elapsed += OrderStatusTimer_Elapsed;
            OrderStatusTimer.Interval = 10000;
            OrderStatusTimer.Start();
            // The handler is attached and the timer started first; Enabled then follows the
            // Order-Status-Notification option, which stops the timer unless the option is exactly
            // "Y".
            OrderStatusTimer.Enabled = Classes.Database.SystemOptions.GetVal("Order-Status-Notification") == "Y";
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            diffwidth = this.Width - tabControl1.Width;
            diffheight = this.Height - tabControl1.Height;
            // Turning off the cross-thread check lets System.Timers handlers that run on pool
            // threads touch controls without invoking.
            CheckForIllegalCrossThreadCalls = false;
            Welcome.StartForm.myHome = this;
            // The export shortcut is on only when the user's style includes the ClientImport form
            // and the C#-ID-Sync-Web option is not blank.
            EnableExportShortCut = Classes.Styling.ISFormInUserStyle("ClientImport", 1)
                && Classes.Database.SystemOptions.GetVal("C#-ID-Sync-Web").Trim() != "";
            if (File.Exists("ConfigFiles/Capture.txt") && ScreenShot == null)
            {
                if (Directory.Exists("UserFiles/Touch"))
                {
                    DirectoryInfo dir = new DirectoryInfo("UserFiles/Touch");
                    Images = dir.GetFiles("*.png");
                    // With the folder present but holding no PNG, the constructor returns here and
                    // skips everything after it.
                    if (Images.Length == 0)
                        return;
                }
                ScreenShot = new System.Timers.Timer();
                screenCapture = new ScreenCapture();
                screenCapture.Show();
                // With two or more monitors the window goes to the second monitor's working area.
                // With one monitor its left edge is put at the right edge of the primary working
                // area. Either way it is then maximized.
                if (Screen.AllScreens.Length > 1)
                    screenCapture.Location = Screen.AllScreens[1].WorkingArea.Location;
                else
                {
                    screenCapture.Left = Screen.AllScreens[0].WorkingArea.Width;
                    screenCapture.Top = Screen.AllScreens[0].WorkingArea.Top;
                }
                screenCapture.WindowState = FormWindowState.Maximized;
                // Called directly, before the handler is attached and the timer started, so the
                // first picture appears at once rather than after the first 5-second interval.
                ScreenShot_Elapsed(null, null);
                // Slideshow ticks run on the capture window's UI thread, which owns the picture box.
                ScreenShot.SynchronizingObject = screenCapture;
                ScreenShot.Elapsed += ScreenShot_Elapsed;
                ScreenShot.Interval = 5000;
                ScreenShot.Start();
                ScreenShot.Enabled = true;
            }

            // A positive Login-User id ends the constructor here, so neither the automatic logout
            // nor the log move below is set up. A blank or non-numeric value parses to 0, and the
            // constructor goes on.
            string id = Classes.Database.SystemOptions.GetVal("Login-User");
            int i = 0;
            int.TryParse(id, out i);
            if (i > 0)
                return;

            // Logout-Sleep is either a plain number of minutes, such as "15", or a value with '|'
            // whose second part is the number. "Y|20" fails the first parse (timeSleep 0), and the
            // second parse gives 20. "20|x" ends as 0, because a failed TryParse sets its out
            // value to 0.
            time = Classes.Database.SystemOptions.GetVal("Logout-Sleep");
            double.TryParse(time, out timeSleep);
            try
            {
                if (time.Contains('|'))
                    double.TryParse(time.Split('|')[1], out timeSleep);
            }
            catch
            {

            }
            // Only with a logout delay are the global mouse handler (gmh_TheMouseMoved), this
            // form's wheel-forwarding filter and the wheel handler installed. So PreFilterMessage
            // works only when Logout-Sleep is set.
            if (timeSleep != 0)
            {
                GlobalMouseHandler gmh = new GlobalMouseHandler();
                gmh.TheMouseMoved += gmh_TheMouseMoved;
                Application.AddMessageFilter(gmh);
                Application.AddMessageFilter(this);
                this.MouseWheel += new MouseEventHandler(Panel1_MouseWheel);
            }
            // Moves the MySQL general log aside. The first my.ini line containing general_log_file
            // gives the path after its '=', so "general_log_file = logs/g.log" gives "logs/g.log".
            // If that file exists, it is moved into a logfiles folder beside it. Any failure is
            // swallowed and startup goes on, for example a line without '=' or a file still held
            // open.
            if (File.Exists(Vars.DBPath + "my.ini"))
            {
                try
                {

                    string fireLocation = "";
                    string[] iniLines = File.ReadAllLines(Vars.DBPath + "my.ini");
                    int iniLinePos = 0;
                    foreach (string s in iniLines)
                    {
                        if (s.Contains("general_log_file"))
                        {
                            fireLocation = s.Split('=')[1].Trim();
                            break;
                        }
                        iniLinePos++;
                    }
                    if (fireLocation != "" && File.Exists(fireLocation))
                    {
                        DirectoryInfo dir = Directory.GetParent(fireLocation);
                        if (!Directory.Exists(dir.FullName + "/logfiles"))
                            Directory.CreateDirectory(dir.FullName + "/logfiles");
                        // The moved file's whole name is the current time in DateTimeFileFormat,
                        // with no extension added.
                        File.Move(fireLocation, dir.FullName + "/logfiles/" + DateTime.Now.ToString(GlobalVars.DateTimeFileFormat));
                    }
                }
                catch { }
            }
            Functions.LogLogin("End ", "MainForm");
        }

        bool startSearch = false;
        Dictionary<int, List<TabPage>> tabsremoved = new Dictionary<int, List<TabPage>>();
        /// <summary>
        /// Shows the next slideshow picture and wraps round. With 3 images, imgidx goes 0, 1, 2,
        /// then equals Length and goes back to 0. The timer is off while a picture loads and is
        /// switched back on in finally, so a slow load does not let ticks pile up. A load error is
        /// swallowed.
        /// </summary>
        private void ScreenShot_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                try
                {
                    ScreenShot.Enabled = false;
                    if (ScreenShot == null)
                        return;
                    if (Images.Length == imgidx)
                        imgidx = 0;
                    screenCapture.pictureBox1.Image = Image.FromFile(Images[imgidx++].FullName);

                }
                catch { }
            }
            finally
            {
                try
                {
                    ScreenShot.Enabled = true;
                }
                catch { }
            }
        }


        /// <summary>
        /// Sets the window title from the first line of ConfigFiles/ProgInfo.txt, taking the text
        /// after its first '=' ("Title=Shop" gives "Shop"), and lightens home.PP. If the file is
        /// missing, or any step there throws (a line with no '=', or home still null), the title
        /// falls back to the ApplicationTitle string. A Free licence adds a display or trial
        /// marker, and the side buttons are laid out again.
        /// </summary>
        public void SetLangParams()
        {
            try
            {
                if (File.Exists("ConfigFiles/ProgInfo.txt"))
                {
                    this.Text = File.ReadAllLines("ConfigFiles/ProgInfo.txt")[0].Split('=')[1];
                    home.PP.BackColor = Color.FromArgb(250, 250, 250);
                }
                else
                    this.Text = Functions.getLangStr("ApplicationTitle");
            }
            catch { this.Text = Functions.getLangStr("ApplicationTitle"); }
            if (TheLicenceForm.ConfigStatus.Equals("Free"))
                this.Text += " - " + (Vars.DisplayApp ? "نسخة عرض" : Functions.getLangStr("TrialVersion"));
            MainForm_Resize(null, null);
        }

        /// <summary>
        /// Marks a Pending or Removed licence and loads the ten side icons from
        /// SystemFiles/S-Icons. Then it puts the server address QR code on P11, reads the ports
        /// that decide UploadOptionsEnabled, sets the tooltips, and loads the accounts and account
        /// types into GlobalVars. The icons and flags are ready before MainForm_Resize places the
        /// buttons.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            if (TheLicenceForm.ConfigStatus.Equals("Pending") || TheLicenceForm.ConfigStatus.Equals("Removed"))
                isPending = true;
            if (SystemOptions.GetVal("Full-Screen").Equals("1")) WindowState = FormWindowState.Maximized;
            P01.Image = Image.FromFile("SystemFiles/S-Icons/Home0.png");
            P01.BackColor = Style.ControlsStyle.getColor(1);
            P02.Image = Image.FromFile("SystemFiles/S-Icons/Logout0.png");
            P02.BackColor = Style.ControlsStyle.getColor(1);
            P03.Image = Image.FromFile("SystemFiles/S-Icons/Options0.png");
            P03.BackColor = Style.ControlsStyle.getColor(1);
            P04.Image = Image.FromFile("SystemFiles/S-Icons/Upload0.png");
            P04.BackColor = Style.ControlsStyle.getColor(1);
            P05.Image = Image.FromFile("SystemFiles/S-Icons/Style0.png");
            P05.BackColor = Style.ControlsStyle.getColor(1);
            P06.Image = Image.FromFile("SystemFiles/S-Icons/Key0.png");
            P06.BackColor = Style.ControlsStyle.getColor(1);
            P07.Image = Image.FromFile("SystemFiles/S-Icons/Report0.png");
            P07.BackColor = Style.ControlsStyle.getColor(1);
            P08.Image = Image.FromFile("SystemFiles/S-Icons/Backup0.png");
            P08.BackColor = Style.ControlsStyle.getColor(1);
            P09.Image = Image.FromFile("SystemFiles/S-Icons/Import0.png");
            P09.BackColor = Style.ControlsStyle.getColor(1);
            P10.Image = Image.FromFile("SystemFiles/S-Icons/Download0.png");
            P10.BackColor = Style.ControlsStyle.getColor(1);

            try
            {
                // The QR code encodes the address of StartForm.myMain.ipPoints, and the image's
                // Tag keeps that same text. If the code cannot be made, the error is swallowed and
                // P11 keeps whatever image it had.
                QRCodeGeneratorItqan generator = new QRCodeGeneratorItqan();
                P11.Image = generator.Encoding(Welcome.StartForm.myMain.ipPoints.Address.ToString(), 3, 7, "M");
                P11.Image.Tag = Welcome.StartForm.myMain.ipPoints.Address.ToString();
            }
            catch { }

            // Both ports are read straight from the database. Upload-Port must hold an integer,
            // since int.Parse throws otherwise. A 0 in either port enables the upload settings
            // button unless the licence is Pending.
            Vars.HTTPPORT = SystemOptions.GetValFromDB("Http-Port");
            Vars.UPLOADPORT = int.Parse(SystemOptions.GetValFromDB("Upload-Port"));
            if (Vars.HTTPPORT.Equals("0") || Vars.UPLOADPORT == 0)
                UploadOptionsEnabled = true;
            if (TheLicenceForm.ConfigStatus.Equals("Pending"))
                UploadOptionsEnabled = false;
            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.UseFading = true;
            ToolTip1.UseAnimation = true;
            ToolTip1.IsBalloon = true;
            this.ToolTip1.SetToolTip(P01, Functions.getLangStr("MainPage"));
            this.ToolTip1.SetToolTip(P02, Functions.getLangStr("LogOut"));
            this.ToolTip1.SetToolTip(P03, Functions.getLangStr("ChangePassword"));
            this.ToolTip1.SetToolTip(P04, Functions.getLangStr("FileUploadSetting"));
            this.ToolTip1.SetToolTip(P05, Functions.getLangStr("ChangeStyle"));
            // P06 gets a tooltip only for the Free and Reg statuses; any other status leaves it
            // without one.
            if (TheLicenceForm.ConfigStatus.Equals("Free"))
                this.ToolTip1.SetToolTip(P06, Functions.getLangStr("TestV"));
            else if (TheLicenceForm.ConfigStatus.Equals("Reg"))
                this.ToolTip1.SetToolTip(P06, Functions.getLangStr("LicensedVersion"));
            this.ToolTip1.SetToolTip(P07, Functions.getLangStr("SendSuggestion"));
            this.ToolTip1.SetToolTip(P08, Functions.getLangStr("BackUp"));
            this.ToolTip1.SetToolTip(P09, Functions.getLangStr("ImportExport"));
            this.ToolTip1.SetToolTip(P10, Functions.getLangStr("Update"));
            DriverListBox.Font = Style.ControlsStyle.coconFont[8];
            MainForm_Resize(null, null);
            this.Icon = Welcome.StartForm.myMain.Icon;
            this.BackColor = Color.White;
            this.tabControl1.Font = Style.ControlsStyle.coconFont[3];
            GlobalVars.AccountsInfo = Classes.Accounts.GetAccounts();
            GlobalVars.AccountTypes = Classes.AccountTypes.GetAccountsTypes();
        }
        string PrevDate = "";
        int count = 1;

        /// <summary>
        /// Adds one clickable order notice to SMSPanel. Text is "caption|tag": the caption becomes
        /// the label text and the part after the first '|' becomes its Tag, so "Order 42|42" gives
        /// the label "Order 42" tagged "42". The click handler keeps the whole Text and the invoice
        /// for later.
        /// </summary>
        public void addSMS(string Text, int ColorIdx, Classes.Invoices invoice = null)
        {
            // Text containing "05" or "02" passes this check even without a '|'. The split for Tag
            // then throws inside the try, and no notice is added.
            if (!Text.Contains("05") && !Text.Contains("02") && !Text.Contains('|'))
                return;
            try
            {

                if (ColorIdx > 9)
                    ColorIdx = 1;
                Label LL = new Label();
                LL.Text = Text.Split('|')[0];
                LL.Tag = Text.Split('|')[1];
                LL.TextAlign = ContentAlignment.MiddleCenter;
                LL.Cursor = Cursors.Hand;
                // Notices are stacked 50 pixels apart by the panel's current control count, so the
                // third notice gets Top 100. A ColorIdx above 9 falls back to style colour 1.
                LL.Top = SMSPanel.Controls.Count * 50;
                LL.Size = new Size(100, 40);
                LL.BackColor = Style.ControlsStyle.getColor(ColorIdx);
                // DateTimeTimer is stopped while a click is handled and started again in finally,
                // so none of its ticks runs until the handling is done. The mode is checked in
                // this order: a TextToSpeech option other than "N", then ConfigFiles/InvSMS.txt,
                // then the plain place list. Errors are swallowed.
                LL.MouseDown += (sender, e) =>
                {
                    DateTimeTimer.Enabled = false;
                    try
                    {
                        string Tospeech = SystemOptions.GetVal("TextToSpeech");
                        if (e.Button == MouseButtons.Left)
                        {

                            if (!Tospeech.Equals("N"))
                            {
                                try
                                {

                                    // TextToSpeech is read as three '|' parts. The first is passed
                                    // as is, the second must be an integer, and every "invoiceid"
                                    // in the third is replaced by the invoice's id. The notice is
                                    // removed and the invoice's ManualId set to 'R' only after
                                    // Speak returns; on any error the notice stays.
                                    string speechText = Tospeech.Split('|')[2].Trim();
                                    speechText = speechText.Replace("invoiceid", invoice.InvoiceId.ToString());

                                    // Out of line: the speech library, which Mono lacks, is loaded only when a notice speaks.
                                    TextToSpeech.Speak(Tospeech.Split('|')[0].Trim(), int.Parse(Tospeech.Split('|')[1].Trim()), speechText);
                                    SMSPanel.Controls.Remove(LL);

                                    Functions.setval("ManualId", "'R'", "invoices", string.Format("invoiceid = '{0}'", invoice.InvoiceId));
                                }
                                catch { }
                                return;
                            }

                            // With InvSMS.txt, a left click prints the invoice and removes the
                            // notice only when PrintInvoice reports success.
                            if (File.Exists("ConfigFiles/InvSMS.txt"))
                            {
                                PrintInvoiceHelper printHelper = new PrintInvoiceHelper();
                                if (printHelper.PrintInvoice(invoice))
                                    SMSPanel.Controls.Remove(LL);
                                return;
                            }
                            // A notice whose text contains that word opens the OrdersDelivery list
                            // in a new tab and clears every notice. Any other notice opens the
                            // place list.
                            if (LL.Text.Contains("مزيد"))
                            {
                                TabMethod("new", "OrdersDelivery", "قائمة الطلبات");
                                SMSPanel.Controls.Clear();
                                return;
                            }
                            LoadDriverListBox(LL, null, Text);
                        }
                        else if (e.Button == MouseButtons.Right)
                        {
                            // A right click asks for confirmation first. In speech mode it sets
                            // the invoice's ManualId to 'C'; with InvSMS.txt it permanently
                            // deletes the invoice from invoices2 and invoicesdet2. In the plain
                            // mode a right click does nothing.
                            if (!Tospeech.Equals("N"))
                            {
                                if (Style.ScreenMessages.GetPanel("تأكيد !", "حذف الطلب ؟", true, true))
                                {
                                    Functions.setval("ManualId", "'C'", "invoices", string.Format("invoiceid = '{0}'", invoice.InvoiceId));
                                    SMSPanel.Controls.Remove(LL);
                                }
                                return;
                            }

                            if (File.Exists("ConfigFiles/InvSMS.txt"))
                            {
                                if (Style.ScreenMessages.GetPanel("تأكيد !", "حذف الطلب ؟", true, true))
                                {
                                    invoice.PermenantDelete(invoice.InvoiceId.ToString(), "invoices2", "invoicesdet2", null);
                                    SMSPanel.Controls.Remove(LL);
                                }
                                return;
                            }
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        DateTimeTimer.Enabled = true;
                    }
                };
                SMSPanel.Controls.Add(LL);
            }
            catch { }
        }
        /// <summary>
        /// The notice label and grid that LoadDriverListBox was opened for;
        /// DriverListBox_SelectedIndexChanged reads them back. ch keeps the last character
        /// MainForm_KeyPress saw.
        /// </summary>
        object[] ClickedNum;
        char ch;
        /// <summary>
        /// Swaps the notices panel for a list of every place's address, with a close entry last,
        /// placed to the right of the tab control. The list's Tag gets nine characters of the
        /// number, then '|', then the whole text. For "0551234567|x", IndexOf gives 0, so the nine
        /// characters start at 1: "551234567". Text with "05" needs nine characters after that '0',
        /// or Substring throws. Without "05", the number is "0000".
        /// </summary>
        public void LoadDriverListBox(Label LL, DataGridView dgv, string Text)
        {
            string add = "";
            if (Text.Contains("05"))
                add = Text.Substring(Text.IndexOf("05") + 1, 9);
            else
                add = "0000";
            DriverListBox.Visible = true;
            DriverListBox.BringToFront();
            DriverListBox.Items.Clear();
            ClickedNum = new object[] { LL, dgv };
            DriverListBox.Tag = add + '|' + Text;
            List<Places> places = Places.AllPlaces(false);
            for (int i = 0; i < places.Count; i++)
            {
                DriverListBox.Items.Add(places[i].AddressString);
            }
            DriverListBox.Items.Add("إغلاق");
            DriverListBox.Top = tabControl1.Top;
            DriverListBox.Left = tabControl1.Left + tabControl1.Width + 10;
            SMSPanel.Visible = false;
        }

        private List<Tuple<string, string>> NumSMSText = new List<Tuple<string, string>>();
        bool ClickNumOne = true;
        bool EnableTimer = true;
        /// <summary>
        /// Lays out the tab control, title, notices panel, place list and side buttons. Each
        /// visible button goes one 36-pixel row below the previous one, in a column 37 pixels left
        /// of the tab control (or 5 pixels right of it when languageID is 2). A hidden button is
        /// parked at (-50, -50). Every button except P01 and P02 needs the home tab, so elsewhere
        /// only those two show: P01 at Ytop, P02 at Ytop+36.
        /// </summary>
        public void MainForm_Resize(object sender, System.EventArgs e)
        {
            // A resize while InitializeComponent scales the form (a screen font other than the
            // designer's) comes before the constructor has taken the margins.
            if (diffwidth == 0 && diffheight == 0) return;
            tabControl1.Size = new Size(this.Width - diffwidth, this.Height - diffheight);
            tabControl1.Left = (this.Width - tabControl1.Width) / 2 - 6;
            tabControl1.Top = (this.Height - tabControl1.Height) / 2 - 15;

            // With a user logged in and any notice mode on, the tab control gives up 50 pixels and
            // moves 30 to the left, leaving room for the notices panel at its right. The modes are
            // TouchScreen-UsingSMS "Y", InvSMS.txt, or a TextToSpeech option other than "N" and
            // "9999".
            string Tospeech = SystemOptions.GetVal("TextToSpeech");
            if (UserParameter.CurrentUser != null
                && ((SystemOptions.GetVal("TouchScreen-UsingSMS").Equals("Y") || File.Exists("ConfigFiles/InvSMS.txt"))
                    || (!Tospeech.Equals("N") && !Tospeech.Equals("9999"))))
            {
                tabControl1.Width -= 50;
                tabControl1.Left -= 30;
            }
            lbl_Title.Width = this.Width;
            lbl_Title.Left = 0;

            // The title spans the whole form width and sits 3 pixels above the tab control.
            lbl_Title.Top = tabControl1.Top - lbl_Title.Height - 3;
            SMSPanel.Top = tabControl1.Top;
            SMSPanel.Left = tabControl1.Left + tabControl1.Width + 10;
            SMSPanel.Height = this.Height;

            DriverListBox.Top = tabControl1.Top;
            DriverListBox.Left = tabControl1.Left + tabControl1.Width + 10;

            int KnowWidth = 0;
            int Xleft = tabControl1.Left - 37;
            int Ytop = tabControl1.Top;

            // The first control on the selected tab marks its screen through its Tag. A "Login" or
            // "Update" tag hides several of the buttons below.
            bool isLogin = tabControl1.SelectedTab.Controls.Count != 0
                        && tabControl1.SelectedTab.Controls[0].Tag != null
                        && tabControl1.SelectedTab.Controls[0].Tag.ToString().Equals("Login");
            bool isUpdate = tabControl1.SelectedTab.Controls.Count != 0
                        && tabControl1.SelectedTab.Controls[0].Tag != null
                        && tabControl1.SelectedTab.Controls[0].Tag.ToString().Equals("Update");

            // The import and export button shows unless Exporting-Button is exactly "No".
            bool isExporting = !SystemOptions.GetVal("Exporting-Button").Equals("No");

            if (GlobalVars.languageID == 2)
            {
                Xleft = tabControl1.Left + tabControl1.Width + 5;
            }
            if (tabControl1.SelectedIndex != 0)
            {
                P01.Location = new Point(Xleft, Ytop + KnowWidth * 36);
                P01.BringToFront();
                KnowWidth++;
            }
            else
                P01.Location = new Point(-50, -50);
            P02.Location = new Point(Xleft, Ytop + KnowWidth * 36);
            P02.BringToFront();
            KnowWidth++;
            if (!isPending && tabControl1.SelectedIndex == 0 && !P07_Opened)
            {
                // P06 takes style colour 2 once Vars.TotalRecords reaches 100; this method does
                // not set it back.
                if (Vars.TotalRecords >= 100)
                    P06.BackColor = Style.ControlsStyle.getColor(2);
                P06.Location = new Point(Xleft, Ytop + KnowWidth * 36);
                P06.BringToFront();
                KnowWidth++;
            }
            else
                P06.Location = new Point(-50, -50);

            // The suggestion button is also hidden while P03_Opened is set.
            if (tabControl1.SelectedIndex == 0 && !P07_Opened && !P03_Opened)
            {
                P07.Location = new Point(Xleft, Ytop + KnowWidth * 36);
                P07.BringToFront();
                KnowWidth++;
            }
            else
                P07.Location = new Point(-50, -50);
            if (!isPending && tabControl1.SelectedIndex == 0 && UploadOptionsEnabled && !P07_Opened && !isUpdate)
            {
                P04.Location = new Point(Xleft, Ytop + KnowWidth * 36);
                P04.BringToFront();
                KnowWidth++;
            }
            else
                P04.Location = new Point(-50, -50);
            if (tabControl1.SelectedIndex == 0 && !isLogin && !P07_Opened && !UserParameter.ForwardLogin && !isUpdate)
            {
                P03.Location = new Point(Xleft, Ytop + KnowWidth * 36);
                P03.BringToFront();
                KnowWidth++;
            }
            else
                P03.Location = new Point(-50, -50);
            // The Change-Style privilege must be present and not "F". The null checks keep a
            // missing entry from throwing here.
            if (tabControl1.SelectedIndex == 0 && !isLogin && !P07_Opened && !isUpdate
                    && Vars.allowChangeStyle
                    && GlobalVars.PrivilegesTable["Change-Style"] != null
                    && GlobalVars.PrivilegesTable["Change-Style"].ToString() != "F")
            {
                P05.Location = new Point(Xleft, Ytop + KnowWidth * 36);
                P05.BringToFront();
                KnowWidth++;
            }
            else
                P05.Location = new Point(-50, -50);
            // P04 and P08 are never shown together, because P04 needs UploadOptionsEnabled and P08
            // needs it false. With a user logged in, P08 also needs Do-BackUp to be "T"; with
            // nobody logged in, it shows.
            if (!P07_Opened && tabControl1.SelectedIndex == 0 && !UploadOptionsEnabled)
            {
                if (UserParameter.CurrentUser != null && GlobalVars.PrivilegesTable["Do-BackUp"].ToString() != "T")
                    P08.Location = new Point(-50, -50);
                else
                {
                    P08.Location = new Point(Xleft, Ytop + KnowWidth * 36);
                    P08.BringToFront();
                    KnowWidth++;
                }
            }
            else
                P08.Location = new Point(-50, -50);
            if (!P07_Opened && tabControl1.SelectedIndex == 0 && isExporting && !isUpdate)
            {
                P09.Location = new Point(Xleft, Ytop + KnowWidth * 36);
                P09.BringToFront();
                KnowWidth++;
            }
            else
                P09.Location = new Point(-50, -50);
            // The update button does not check P07_Opened, so it stays visible while a suggestion
            // is being written.
            if (tabControl1.SelectedIndex == 0 && !isLogin && !isUpdate)
            {
                P10.Location = new Point(Xleft, Ytop + KnowWidth * 36);
                P10.BringToFront();
                KnowWidth++;
            }
            else
                P10.Location = new Point(-50, -50);
            if (tabControl1.SelectedIndex == 0 && !P07_Opened)
            {
                P11.Location = new Point(Xleft, Ytop + KnowWidth * 36);
                P11.BringToFront();
                KnowWidth++;
            }
            else
                P11.Location = new Point(-50, -50);
        }

        public void CloseAllTabs()
        {
            // Goes backwards and stops before index 0, so the first tab always stays and the
            // indexes of tabs not yet removed do not shift. The first tab is selected first: Mono's
            // tab control reads a removed selected tab when the focus leaves it.
            tabControl1.SelectedIndex = 0;
            for (int i = tabControl1.TabCount - 1; i > 0; i--)
            {
                // Guards against an index past the current page count.
                if (i <= 0 || i >= tabControl1.TabPages.Count) { continue; }
                // Off the UI thread, each removal is queued with BeginInvoke. i is copied into
                // index because a for loop shares one variable across its iterations, so every
                // delegate would otherwise see its last value.
                if (this.InvokeRequired)
                {
                    int index = i;
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        deletetab(tabControl1.TabPages[index]);
                    });
                }
                else
                {
                    deletetab(tabControl1.TabPages[i]);
                }
            }
        }
        /// <summary>
        /// Clears openedChat when the page's first control has a Tag containing "Chat". The page's
        /// Tag is then marked "deleted" for any code still holding the page, and the page is
        /// disposed, which also takes it out of tabControl1.
        /// </summary>
        private void deletetab(TabPage tab)
        {
            if (tab.Controls.Count > 0 && (tab.Controls[0].Tag + "").Contains("Chat")) openedChat = false;
            tab.Hide();
            tab.Tag = "deleted";
            tab.Dispose();
        }
        /// <summary>
        /// Closes the selected tab unless it is the home tab, asking first when showMessageBox is
        /// true. CloseEventHandler is handed on to the confirmation panel. Before that, it removes
        /// any dgv_help control from the form and checks for quick repeated closes.
        /// </summary>
        public void TabClose(bool showMessageBox = true, EventHandler CloseEventHandler = null)
        {

            // The constructor sets StartForm.myHome to this form, so this turns key preview on for
            // it.
            Welcome.StartForm.myHome.KeyPreview = true;
            try
            {
                this.Controls.Remove(this.Controls["dgv_help"]);
            }
            catch { }
            // Example: closes at 0 s, 10 s and 20 s leave 0 in times[0] at the third close, so
            // diff is 20 000 ms, which is within 30 000. With more than three tabs open, closing
            // all is then offered. While times[0] is -1, diff is the whole clock value and far
            // above the limit.
            long curTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            long diff = curTime - times[0];
            if (wait <= 0 && diff <= mx_diff && tabControl1.TabCount > 3)
            {
                if (Style.ScreenMessages.GetPanel("تأكيد الإغلاق", "هل تود إغلاق جميع النوافذ؟", true, true))
                {
                    CloseAllTabs();
                    return;
                }
                // Declining sets wait to 5, and the decrement below makes it 4, so the offer is
                // held back for the next four closes. Accepting closes all tabs and returns
                // without recording this close.
                wait = 5;
            }
            wait--;

            curTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            // The pair shifts: the older time drops out and this close becomes times[1].
            times[0] = times[1];
            times[1] = curTime;

            if (tabControl1.SelectedIndex != 0)
            {
                if (showMessageBox)
                {
                    if (Style.ScreenMessages.GetPanel(Functions.getLangStr("CloseSure"),
                            Functions.getLangStr("ClosePage"), true, true,
                                true, Functions.getLangStr("OK"), Functions.getLangStr("Cancel"),
                        eventHandler: CloseEventHandler))
                        TabCloseFunction();
                }
                else
                    TabCloseFunction();
            }
        }

        string LastMssg = "";
        bool mssgshown = false;
        List<string> ListOfEmployeeToOpen = new List<string>();
        public List<string> ListOpenedParticipation = null;
        bool threadrun = false;


        /// <summary>
        /// While either flag is set, MainForm_Resize hides most side buttons. P07_Click sets
        /// P07_Opened for as long as its prompt is open.
        /// </summary>
        public bool P07_Opened = false;
        public bool P03_Opened = false;

        private void tabPage1_Click(object sender, EventArgs e)
        {
            PanelMouseClicked(sender, e);
        }

        /// <summary>
        /// A tab change counts as use for the logout timer and lays out the side buttons for the
        /// new tab.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalVars.LastDateUsed = DateTime.Now;
            MainForm_Resize(null, null);
        }

        /// <summary>
        /// A click on the "X" that ChangeTitle puts at the start of a tab's title, or a middle
        /// click on the tab, closes it.
        /// </summary>
        private void tabControl1_MouseClick(object sender, MouseEventArgs e)
        {
            // The click counts only inside the selected tab's header, and the home tab never
            // closes this way. The X zone is the first 20 pixels of the header: at its left edge,
            // or at its right edge when the form is right to left.
            Rectangle r = tabControl1.GetTabRect(tabControl1.SelectedIndex);
            if (!r.Contains(e.Location) || tabControl1.SelectedIndex == 0) return;
            bool onX = tabControl1.SelectedTab.Text.StartsWith("X") && (RightToLeft == RightToLeft.Yes ? e.X >= r.Right - 20 : e.X <= r.Left + 20);
            if (onX || e.Button == MouseButtons.Middle)
                TabClose();
        }

        private void tabControl1_MouseMove(object sender, MouseEventArgs e)
        {
            GlobalVars.LastDateUsed = DateTime.Now;
        }

        // The side buttons: home, (log out: P02_MouseDown), password, upload settings, style,
        // licence, suggestion, backup, import and export, update, and the phones' QR code.
        private void P01_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 0;
        }

        private void P03_Click(object sender, EventArgs e)
        {
            TabMethod("new", "UserOptions", Functions.getLangStr("ChangePassword"));
        }

        private void P04_Click(object sender, EventArgs e)
        {
            TabMethod("new", "Admin_UploadOptions", Functions.getLangStr("FileUploadSetting"));
        }

        /// <summary>Shows or hides the icons panel, in which the home tiles are arranged.</summary>
        private void P05_Click(object sender, EventArgs e)
        {
            // GlobalVars.formEdit follows the panel's new visibility before home.LoadIcon runs, so
            // the reload sees the new value. While PImages or home is null, the click does
            // nothing.
            if (PImages == null || home == null) return;
            PImages.Visible = !PImages.Visible;
            GlobalVars.formEdit = PImages.Visible;
            home.LoadIcon();
        }

        private void P06_Click(object sender, EventArgs e)
        {
            TabMethod("new", "Admin_TheLicenceForm", "ترخيص البرنامج");
        }

        /// <summary>Asks for the suggestion and keeps it in the day's Suggestions log.</summary>
        private void P07_Click(object sender, EventArgs e)
        {
            // P07_Opened is set and the buttons laid out before the prompt opens, which hides most
            // of them while it is up; both are undone afterwards. A blank answer writes nothing.
            // With nobody logged in, the line starts with just ": ".
            P07_Opened = true;
            MainForm_Resize(null, null);
            string text = Style.ScreenMessages.GetPanelEditText(Functions.getLangStr("SendSuggestion"), true, true, Functions.getLangStr("OK"), Functions.getLangStr("Cancel"), multiline: true);
            if (!string.IsNullOrWhiteSpace(text))
                Functions.AppendLog("Suggestions", (UserParameter.CurrentUser?.UserString ?? "") + ": " + text);
            P07_Opened = false;
            MainForm_Resize(null, null);
        }

        private void P08_Click(object sender, EventArgs e)
        {
            TabMethod("new", "BackUpForm", Functions.getLangStr("BackUp"));
        }

        private void P09_Click(object sender, EventArgs e)
        {
            TabMethod("new", "HomeExporting", Functions.getLangStr("ImportExport"));
        }

        private void P10_Click(object sender, EventArgs e)
        {
            TabMethod("new", "UpdateDetails", Functions.getLangStr("Update"));
        }

        /// <summary>Shows the QR code that connects the phones' application to this server.</summary>
        private void P11_Click(object sender, EventArgs e)
        {
            // The panel opens only when QRCodeAndroidConn returns an image, and it shows that
            // image with an OK button.
            Image qr = QRCodeAndroidConn();
            if (qr != null)
                Style.ScreenMessages.GetPanel(Functions.getLangStr("Android"), "", true, false, true, Functions.getLangStr("OK"), "", false, qr);
        }

        private void btn_Invoice_Click(object sender, EventArgs e)
        {
            TabMethod("new", "InvoicesSellNew", Functions.getLangStr("InvoiceNew"));
        }

        private void btn_MoneyIn_Click(object sender, EventArgs e)
        {
            TabMethod("new", "MoneyIn", Functions.getLangStr("MoneyIn"));
        }

        /// <summary>When the day changes while the program runs, the home's daily work runs again (the counters that restart each day).</summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Dates are compared as strings in DateOnlyFormat. PrevDate is empty at the first
            // tick, so that tick only records the date. DoFirst runs on a later tick that sees a
            // new date, and only when both home and a user are present. The date is recorded on
            // every tick, so a day change that passes with nobody logged in does not trigger
            // DoFirst later.
            string today = DateTime.Now.ToString(GlobalVars.DateOnlyFormat);
            if (PrevDate != "" && PrevDate != today && home != null && UserParameter.CurrentUser != null)
                home.DoFirst();
            PrevDate = today;
        }

        /// <summary>
        /// With ConfigFiles/InvSMS.txt, a notice of each new invoice (invoices2, its lines printed) that has none yet
        /// (SMSLIST keeps those noticed); then logs the user out after Logout-Sleep minutes without a mouse move or a key.
        /// </summary>
        private void DateTimeTimer_Tick(object sender, EventArgs e)
        {
            // Each tick takes the current new invoices and skips those whose id is already in
            // SMSLIST, so an invoice gets one notice while its id stays there. Errors are
            // swallowed, so the logout check below still runs.
            if (UserParameter.CurrentUser != null && File.Exists("ConfigFiles/InvSMS.txt"))
                try
                {
                    foreach (Classes.Invoices invoice in Classes.Invoices.liAllInvoicesnew().Where(i => !SMSLIST.Items.Contains(i.InvoiceId)))
                    {
                        SMSLIST.Items.Add(invoice.InvoiceId);
                        addSMS("طلب " + invoice.InvoiceId + "|" + invoice.InvoiceId, 1, invoice);
                    }
                }
                catch { }
            // Logout needs a positive delay, a logged-in user, and at least timeSleep minutes
            // since the last use. With 15, a last use 16 minutes ago logs out and 14 minutes does
            // not. CurrentUser is cleared first, so later ticks return here until someone logs in
            // again.
            if (timeSleep <= 0 || UserParameter.CurrentUser == null || DateTime.Now.Subtract(GlobalVars.LastDateUsed).TotalMinutes < timeSleep)
                return;
            UserParameter.CurrentUser = null;
            TabMethod("onlyme", "Login", Functions.getLangStr("LogIn"));
        }

        /// <summary>
        /// The place chosen for an order notice is written on the notice, which turns green; the
        /// last entry closes the list.
        /// </summary>
        private void DriverListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection (-1) is ignored. The last item is the close entry, so picking
            // it, or having no notice label, only hides the list. Any other place is appended to
            // the notice as " - place", and the notice takes style colour 6. The notices panel
            // comes back either way.
            if (DriverListBox.SelectedIndex < 0) return;
            if (DriverListBox.SelectedIndex < DriverListBox.Items.Count - 1 && ClickedNum != null && ClickedNum[0] is Label)
            {
                Label LL = (Label)ClickedNum[0];
                LL.Text += " - " + DriverListBox.SelectedItem;
                LL.BackColor = Style.ControlsStyle.getColor(6);
            }
            DriverListBox.Visible = false;
            SMSPanel.Visible = true;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A forced close, or one the user did not start (such as Windows shutting down or an
            // Application.Exit call), goes ahead without asking. Otherwise Cancel keeps the window
            // open, and OK closes the whole application through StartForm.myMain.
            if (GlobalVars.ForceClose || e.CloseReason != CloseReason.UserClosing) return;
            if (!Style.ScreenMessages.GetPanel(Functions.getLangStr("CloseSure"), Functions.getLangStr("ApplicationTitle"), true, true, true,
                    Functions.getLangStr("OK"), Functions.getLangStr("Cancel")))
                e.Cancel = true;
            else
                Welcome.StartForm.myMain.CloseApplication(false);
        }

        /// <summary>
        /// A key that KeyDown has handled does not reach the screen; one that moved the focus to a
        /// tree's search box is typed there.
        /// </summary>
        private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            ch = e.KeyChar;
            if (handled)
                e.Handled = true;
            else if ((newlyFocused || newlyFocused1) && !char.IsControl(ch) && ActiveControl != null)
            {
                // The focused control is searched for only inside the selected tab. The character
                // replaces a focused TextBox's selection, or is inserted at its caret; other
                // controls get it normally. Control characters such as Enter and Backspace are
                // never redirected.
                Control box = tabControl1.SelectedTab.ContainsFocus ? FindFocused(tabControl1.SelectedTab) : null;
                if (box is TextBox)
                {
                    ((TextBox)box).SelectedText = ch.ToString();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Searches depth-first down the branch that contains the focus. It returns the focused
        /// control itself, or null when no child of c holds the focus.
        /// </summary>
        static Control FindFocused(Control c)
        {
            foreach (Control child in c.Controls)
                if (child.Focused) return child;
                else if (child.ContainsFocus) return FindFocused(child);
            return null;
        }

        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            // Clearing the flags on key up makes each one apply to a single key press only.
            handled = newlyFocused = newlyFocused1 = false;
        }

        /// <summary>Shows the tabs' headers (show) or hides them.</summary>
        public void showtabs(bool show)
        {
            // Hidden headers are fixed at 1 pixel high, so the pages fill nearly the whole
            // control. In Normal mode, each header sizes to its own text.
            tabControl1.SizeMode = show ? TabSizeMode.Normal : TabSizeMode.Fixed;
            tabControl1.ItemSize = show ? new Size(0, 22) : new Size(0, 1);
        }

        /// <summary>
        /// Opens main in a new tab titled title; with single, a tab of the same kind that is open
        /// already is selected instead.
        /// </summary>
        public void TabPage_Add(string title, Control main, Global.TabsName tabName, bool single)
        {
            // Tabs are matched by Name, which holds the TabsName value as text, so single finds
            // any open tab of that kind. The new page's Tag keeps the tab that was selected before
            // it.
            TabPage open = tabControl1.TabPages.Cast<TabPage>().FirstOrDefault(t => t.Name == tabName.ToString());
            if (single && open != null)
            {
                tabControl1.SelectedTab = open;
                return;
            }
            TabPage page = new TabPage(title) { Name = tabName.ToString(), BackColor = Color.White, Tag = tabControl1.SelectedTab };
            // A Form is turned into a borderless child first, because a top-level form cannot be
            // added to a control's Controls.
            if (main is Form)
            {
                ((Form)main).TopLevel = false;
                ((Form)main).FormBorderStyle = FormBorderStyle.None;
            }
            main.Dock = DockStyle.Fill;
            page.Controls.Add(main);
            main.Show();
            tabControl1.TabPages.Add(page);
            tabControl1.SelectedTab = page;
        }

        public void OpenSmallAdminPanel()
        {
            TabMethod("new", "SmallAdminPanel", "لوحة الإدارة");
        }

        /// <summary>
        /// Lists the databases of the database file (Encryptor) and connects to the one that is
        /// double-clicked.
        /// </summary>
        public async void OpenNewDBS()
        {
            // Without the database file, a NoResults message goes to the current tab's status bar
            // and nothing else happens.
            if (!Encryptor.isFileExist())
            {
                Style.ControlsStyle.StatusBarStyle(tabControl1.SelectedTab, Functions.getLangStr("NoResults"), true);
                return;
            }
            ListDataBases list = await Encryptor.ReadDBSFile();
            ListBox box = new ListBox { Font = Style.ControlsStyle.coconFont[5], Dock = DockStyle.Fill, RightToLeft = RightToLeft.No };
            // Items are added in list order, so the selected index also picks the right entry of
            // list when connecting.
            box.Items.AddRange(list.Select(db => (object)(db.DBName + " @ " + db.DBHost)).ToArray());
            box.DoubleClick += (s, e) =>
            {
                if (box.SelectedIndex < 0) return;
                // The dialog is closed before connecting. The using block disposes it once
                // ShowDialog returns.
                box.FindForm().Close();
                Classes.Database.MySQLClass.ConnectNewDB(list[box.SelectedIndex]);
            };
            using (Form f = new Form { Text = "قواعد البيانات", StartPosition = FormStartPosition.CenterParent, Size = new Size(400, 300) })
            {
                f.Controls.Add(box);
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// Starts the database file (Encryptor): marks this computer as working with it
        /// (Encryptor.DBMSFile) and adds the open database to it.
        /// </summary>
        public async void RunDBS()
        {
            ListDataBases list = await Encryptor.ReadDBSFile();
            DataBases now = Classes.Database.GlobalVars.database;
            // The open database is added only when no entry has the same name and host, so running
            // this twice does not duplicate it.
            if (now != null && !list.Any(db => db.DBName == now.DBName && db.DBHost == now.DBHost))
                list.Add(now);
            // DBMSFile is emptied, the whole list is written back as JSON through
            // Encryptor.WriteToFile, and a saved message goes to the current tab's status bar.
            File.WriteAllText(Encryptor.DBMSFile, "");
            Encryptor.WriteToFile(JsonConvert.SerializeObject(list));
            Style.ControlsStyle.StatusBarStyle(tabControl1.SelectedTab, "تم الحفظ بنجاح", false);
        }
    }


}
