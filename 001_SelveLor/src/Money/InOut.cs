/*
 * Edits one receipt or payment voucher. The constructor reads system options and collects values
 * left in GlobalVars by the opener, then clears those globals. The first paint of PP does the
 * one-time setup: it styles the panels, loads a voucher handed over in DnotUseThisMoney, attaches
 * the lookup searchers, and builds the tab strip for the voucher type. The grid of available
 * cheques, dgv_AvailableCheck, keeps ticked rows in DicChkIdVal and writes their total to
 * txt_PersonalAccount. When the cheques are collected, GetChecksFromGridView turns ticked rows
 * into Check objects marked InClosed and passes unticked, already endorsed rows to CallBack, which
 * releases them. A non-zero logId turns the grid handlers into no-ops, so a log copy stays
 * read-only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Linq;
using SelveLor.Global;
using SelveLor.Classes;
using SelveLor.Itqan2024;
using System.IO;
using System.Drawing.Printing;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using SelveLor.Style;
using SelveLor.Orders;
using System.Net.Mail;

namespace SelveLor.Money
{
    public partial class InOut : Form, IMessageFilter
    {
        /// <summary>Set by the tab that opens the cheques first ("ChecksInsert"); read when the tabs are built.</summary>
        public static bool secondTabe = false;

        private System.ComponentModel.IContainer components = null;
        public string Type;
        /// <summary>
        /// MoneyByInOut holds the voucher id as text, and "0" means a new voucher; DecimalPlaces is
        /// a .NET numeric format string that the constructor may widen; chkerr is cleared and then
        /// filled by GetChecksFromGridView.
        /// </summary>
        private string TypeAR, MoneyByInOut = "0", DecimalPlaces = "0.0", chkerr = "", mytext = "";
        /// <summary>
        /// isNotFirstTime limits PP_Paint's setup to the first paint; firstt makes
        /// grdAttendanceRepaintAndFormat skip its first call.
        /// </summary>
        private bool isFromInvoice, SimpleMode, NotAndroid = true, notsaved, isNotFirstTime, FirstTime = true, firstt = true;
        /// <summary>
        /// IsthereClosedCheck is set when the grid shows a cheque already endorsed (InClosed);
        /// PP_Paint then makes txtBox4 read-only.
        /// </summary>
        private bool flag1, isEnterDgv, IsthereClosedCheck, P3_Clicked, P_Tab3_Paint_Cliced, isDone, SaveFlag, ReSaveMoney, NewTransaction;
        private bool EnableCurr = true, EnableOnTextChange = true, PrivVisible = true, SaveOnExceedMax, CheckRepeatedChid, ShowVisa, ShowFratta;
        /// <summary>
        /// A non-zero logId makes the cheque grid handlers return at once; AndId takes the id of a
        /// voucher handed over in DnotUseThisMoney.
        /// </summary>
        private long invoiceID, logId, AndId;
        private int formType, idx, NumofP2Records, NumOfP2Controls, MinShowindex, MaxShowindex;
        private const int hitemctrl = CheckDetail.RowHeight;
        private char IsActive = 'Y';
        private double PrevMoney, Tot, mm, threshold = 0.5;
        public Classes.Money money;
        private Classes.Money money1 = new Classes.Money(), money2 = new Classes.Money();
        private CheckDetail chkdet;
        private string[] data = new string[2];
        /// <summary>
        /// Keyed by the text of a row's CheckId cell, with the value from its "المبلغ" cell;
        /// additions check ContainsKey first, so a cheque is counted at most once.
        /// </summary>
        private Dictionary<string, double> DicChkIdVal = new Dictionary<string, double>();
        private Dictionary<long, Bitmap[]> MBitmap;
        /// <summary>
        /// The tab click handlers, in the order the tabs were created, so index i selects tab i.
        /// </summary>
        private List<EventHandler<EventArgs>> listEventHandler = new List<EventHandler<EventArgs>>();
        private List<double> doubles = new List<double>();
        private System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
        private System.Timers.Timer checktimer;
        private Orders.OrderFunction.Image_Functions imageController;
        private UsersLog userlog;
        private TextBox MFCtr;
        private Label MFLabel;
        private Button mfilebtn;
        private ComboBox cmb_ManualId;

        /// <summary>
        /// Win32 mouse wheel message number.
        /// </summary>
        private const int WM_MOUSEWHEEL = 0x20A;
        private static IntPtr WindowFromPoint(Point pt) => Global.User32.WindowFromPoint(pt);
        private static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp) => Global.User32.SendMessage(hWnd, msg, wp, lp);

        /// <summary>
        /// Shortcut for a voucher not opened from an invoice, with no log copy and the full set of
        /// tabs.
        /// </summary>
        public InOut(string type, string moneyId) : this(type, moneyId, false, 0, false)
        {
        }

        /// <summary>
        /// type is MoneyIn or MoneyOut; moneyId the voucher to open ("" or "0": a new one); logId a
        /// copy of the voucher in the log tables, shown read-only; SimpleMode shows only the details tab.
        /// </summary>
        public InOut(string type, string moneyId, bool isFromInvoice, long logId, bool SimpleMode)
        {
            InitializeComponent();
            // Registers the form as an application-wide message filter, so it sees messages before
            // they are dispatched; it stays registered until RemoveMessageFilter is called.
            Application.AddMessageFilter(this);
            P2.MouseWheel += new MouseEventHandler(Panel1_MouseWheel);
            Type = type;
            // Any type other than MoneyIn gets the second caption.
            TypeAR = Type == Enums.MoneyType.MoneyIn.ToString() ? "سند قبض" : "سند صرف";
            MoneyByInOut = string.IsNullOrWhiteSpace(moneyId) ? "0" : moneyId;
            // An empty, whitespace or "0" id gives "0", which marks a new voucher.
            NewTransaction = MoneyByInOut == "0";
            this.isFromInvoice = isFromInvoice;
            this.logId = logId;
            this.SimpleMode = SimpleMode;

            if (GlobalVars.userlog != null)
            {
                // The pending log entry is cloned and the global cleared, so a later form does not
                // pick up the same entry.
                userlog = (UsersLog)GlobalVars.userlog.Clone();
                GlobalVars.userlog = null;
            }
            // A money file row that opened this voucher gets the saved total and id back.
            MFCtr = GlobalVars.MoneyFileTextControl;
            MFLabel = GlobalVars.MoneyFileLabelControl;
            mfilebtn = GlobalVars.MoneyFileButton;
            GlobalVars.MoneyFileTextControl = null;
            GlobalVars.MoneyFileLabelControl = null;
            GlobalVars.MoneyFileButton = null;

            string SysDec = Classes.Database.SystemOptions.GetVal("Decimal-Places");
            // Only a number above 1 changes the format: "3" gives "0.000", while "1", "0" or text
            // that does not parse keeps "0.0".
            if (int.TryParse(SysDec, out int dec) && dec > 1) DecimalPlaces = "0." + new string('0', dec);
            CheckRepeatedChid = Classes.Database.SystemOptions.GetVal("Check-Out-Repeat-Bank-Number") == "Y";
            // The ?. makes a null privilege value count as not "T".
            SaveOnExceedMax = GlobalVars.PrivilegesTable["Invoice-Save-OnExceedMaxValue"]?.ToString() == "T";

            // The manual number field appears when the projects option is anything but "Y".
            if (Classes.Database.SystemOptions.GetVal("isActive-Projects") != "Y")
                tbManualNumber.Visible = LManualNumber.Visible = true;
            if (Type == Enums.MoneyType.MoneyIn.ToString() && Classes.Database.SystemOptions.GetVal("isActive-UserName") == "Y")
                txt_UserName.Visible = L_UserStr.Visible = true;

            imageController = new Orders.OrderFunction.Image_Functions(lvImages, lv_files, btn_AddImage, btnDeleteSelectedImage);
            LoadLang();
            // The amounts start at zero, as a new voucher (Ctrl+N) has them.
            txt_CashValue.Text = txt_Totalcheck.Text = txt_DiscountValue.Text = txt_PersonalAccount.Text = "0.0";
            // The boxes close up in the place of the cheques box, which only a payment shows.
            if (Type != Enums.MoneyType.MoneyOut.ToString()) FormatBoxesinPanel();
            // A voucher handed over in DnotUseThisMoney is loaded at the first paint.
            if (!(MoneyByInOut == "0" && GlobalVars.DnotUseThisMoney != null))
                LoadData();
            // The voucher starts out as saved; PP_Paint clears the flag again at the end of its
            // setup.
            notsaved = false;
        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            // Runs once. isNotFirstTime is set on the next lines, so later paints skip all of
            // this.
            if (!isNotFirstTime)
            {
                if (isFromInvoice)
                {
                    // When opened from an invoice, P6 sits inside an Orders.TabControl; a payment
                    // adds P3 and P_Tab3 to it as tabs, a receipt adds only P3.
                    SelveLor.Orders.TabControl controlTab = (SelveLor.Orders.TabControl)P6.Parent;
                    if (Type == Enums.MoneyType.MoneyOut.ToString())
                    {
                        controlTab.AddItemToTab(P3, Functions.getLangStr("ChecksO", ""));
                        controlTab.AddItemToTab(P_Tab3, Functions.getLangStr("ChecksRcvOut", ""));
                    }
                    else if (Type == Enums.MoneyType.MoneyIn.ToString())
                    {
                        controlTab.AddItemToTab(P3, Functions.getLangStr("ChecksM", ""));

                    }
                }
                isNotFirstTime = true;
                int Clr;
                // Palette 6 is used only for a payment when ConfigFiles/ColorMoney.txt exists;
                // otherwise palette 1. CreateMyTab repeats the same test so the tabs match the
                // panels.
                Clr = ((File.Exists("ConfigFiles//ColorMoney.txt") && Type == Enums.MoneyType.MoneyOut.ToString()) ? 6 : 1);

                PP.BackColor = ControlsStyle.getColor(0, 0);
                ControlsStyle.PanelBackground(P1, Clr);
                ControlsStyle.PanelBackground(P6, Clr);
                ControlsStyle.PanelBackground(panel2, Clr);
                ControlsStyle.PanelBackground(P3, Clr);
                ControlsStyle.PanelBackground(PTotal, Clr);
                ControlsStyle.PanelBackground(P_Tab3, Clr);
                ControlsStyle.PanelBackground(P_Print, Clr);
                ControlsStyle.PanelBackground(P5, Clr);

                ControlsStyle.PanelBackground(P_Cash, Clr);
                ControlsStyle.PanelBackground(P_Discount, Clr);
                ControlsStyle.PanelBackground(P_Check, Clr);
                ControlsStyle.PanelBackground(P_OutPersonal, Clr);
                ControlsStyle.PanelBackground(P_Fratta, Clr);
                ControlsStyle.PanelBackground(P_Visa, Clr);
                ControlsStyle.DateTimePicker_LangProblem(txt_Date1, "DateTime");

                lvImages.BackColor = ControlsStyle.getColor(Clr, 20);
                // Image paths are relative to the working directory; Image.FromFile throws if a
                // file is missing.
                Pic_Image.Image = Image.FromFile("SystemFiles/V-Imgs/win8DownArrowWhite.png");

                dgv_AvailableCheck.Tag = "";


                // A payment formats the cheque grid dgv_AvailableCheck; a receipt formats dgv
                // instead.
                if (Type == Enums.MoneyType.MoneyOut.ToString())
                    ControlsStyle.FormatDgv(dgv_AvailableCheck, false);
                else
                    ControlsStyle.FormatDgv(dgv, true);

                dgv_AvailableCheck.BackgroundColor = ControlsStyle.getColor(Clr, 0);
                dgv_AvailableCheck.BorderStyle = BorderStyle.None;
                dgv_AvailableCheck.RowHeadersVisible = false;
                dgv_AvailableCheck.ColumnHeadersHeight = 40;
                label6.Font = ControlsStyle.coconFont[12];

                ControlsStyle.HeaderLabelStyle(LLL, P1);
                LineLabel.Width = 2;

                Scroll_U.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_u.png");
                Scroll_D.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_d.png");

                if (MoneyByInOut.Equals("0"))
                {
                    // The handed-over voucher is cloned and the global cleared. If it carries
                    // cheque details, P3 is painted first, and then LoadData fills the controls
                    // from money.
                    if (GlobalVars.DnotUseThisMoney != null)
                    {
                        AndId = GlobalVars.DnotUseThisMoney.MoneyId;
                        NotAndroid = false;
                        money = (SelveLor.Classes.Money)GlobalVars.DnotUseThisMoney.Clone();
                        GlobalVars.DnotUseThisMoney = null;
                        if (money.CheckDetailList.Count > 0)
                        {
                            P3_Paint(null, null);
                        }
                        LoadData();
                    }
                }

                // Each A_Searcher ties a text box to a lookup of the kind named by the string
                // (account, currency value, project, user) and to the labels and controls passed
                // with it.
                new A_Searcher(P1, PP, txt_AccountString, lbl_AccountID, lbl_AccountID, L01, txt_Curr1, "AccountChild", 4, 4);
                new A_Searcher(txtBox1.Parent, txtBox1.Parent.Parent, txtBox1, lblBox1, lblBox1, txtBox2, "AccountChild", 4, 4, 0, false, false, true);
                new A_Searcher(txtBox2.Parent, txtBox2.Parent.Parent, txtBox2, lblBox2, lblBox2, txtBox3, "AccountChild", 4, 4, 0, false, false, true);
                new A_Searcher(txtBox3.Parent, txtBox3.Parent.Parent, txtBox3, lblBox3, lblBox3, txt_AccountString, "AccountChild", 4, 4, 0, false, false, true);
                new A_Searcher(txtBox4.Parent, txtBox4.Parent.Parent, txtBox4, lblBox4, lblBox4, txt_AccountString, "AccountChild", 4, 4, 0, false, false, true);

                new A_Searcher(P1, PP, txt_Curr1, txt_Curr2, lbl_Curr1, txt_Project, "CurrVal", 4, 4, 0, false, false, true, false);
                new A_Searcher(P1, PP, txt_Project, lbl_Project, lbl_Project, txt_Date1, "Project", 4, 4, 0, false, false, true, false);
                new A_Searcher(P3, P1, txt_CurrType2, txt_CurrConv, lbl_CurrConv, txt_CurrType2, "CurrVal", 4, 4, 0, false, false, true, false);
                new A_Searcher(P1, PP, txt_UserName, lbl_UserId, lbl_UserId, txt_Date1, "User", 4, 4, 0, false, false, true, false);

                // Attached images are fetched only for a voucher that already has an id.
                if (money != null && money.MoneyId != 0)
                {
                    imageController.getImagesFromServer(money, "InOut");
                }

                // A receipt always gets the Details tab; unless SimpleMode is set, it also gets
                // cheque, image and uncollected-cheque tabs. It then runs the amount change
                // handler once with null arguments.
                if (Type == Enums.MoneyType.MoneyIn.ToString())
                {
                    VisibleOutMoneyControl(false);
                    List<Panel> PLIST1 = new List<Panel>();
                    List<string> STRLIST1 = new List<string>();

                    PLIST1.Add(P6);
                    STRLIST1.Add(Functions.getLangStr("Details", ""));

                    if (!SimpleMode)
                    {
                        PLIST1.Add(P3);
                        PLIST1.Add(PImages);
                        PLIST1.Add(P4);
                        STRLIST1.Add(Functions.getLangStr("ChecksM", ""));
                        STRLIST1.Add(Functions.getLangStr("AttachImage", ""));
                        STRLIST1.Add(Functions.getLangStr("ChecksNotCollectedR", ""));
                    }
                    CreateMyTab(panel2, PLIST1, STRLIST1);
                    hideshowReturnTab();
                    Money_TextChanged(null, null);

                }
                else if (Type == Enums.MoneyType.MoneyOut.ToString())
                {
                    // A payment always gets four tabs, whatever SimpleMode is.
                    VisibleOutMoneyControl(true);
                    List<Panel> PLIST = new List<Panel>();
                    List<string> STRLIST = new List<string>();

                    PLIST.Add(P6);
                    PLIST.Add(P3);
                    PLIST.Add(P_Tab3);
                    PLIST.Add(PImages);
                    STRLIST.Add(Functions.getLangStr("Details", ""));
                    STRLIST.Add(Functions.getLangStr("ChecksO", ""));
                    STRLIST.Add(Functions.getLangStr("ChecksRcvOut", ""));
                    STRLIST.Add(Functions.getLangStr("AttachImage", ""));

                    CreateMyTab(panel2, PLIST, STRLIST);

                }
                // An already endorsed cheque makes txtBox4 read-only, keeping a white background
                // so it does not look disabled.
                if (IsthereClosedCheck == true)
                {
                    txtBox4.ReadOnly = true;
                    txtBox4.BackColor = Color.White;
                }
                txt_AccountString.Focus();
                notsaved = false;

            }

        }

        /// <summary>
        /// Locks the currency fields only for a payment in edit mode with a saved id and at least
        /// one cheque whose Status starts with "In", which covers both In and InClosed. Any
        /// exception in the test leaves the fields enabled.
        /// </summary>
        private void ChangeCurrEnable()
        {
            try
            {
                if ((Type == Enums.MoneyType.MoneyOut.ToString()) && (formType == (int)Enums.FormType.Edit) && money != null && money.MoneyId != 0
                    && money.CheckDetailList.Count(it => it.Status.StartsWith("In")) > 0)
                    EnableCurr = false;
                else
                    EnableCurr = true;

            }
            catch
            {
                EnableCurr = true;
            }
            txt_Curr1.Enabled = EnableCurr;
            txt_Curr2.Enabled = EnableCurr;
            txtBox4.Enabled = EnableCurr;

        }

        /// <summary>
        /// Builds a strip of 110x30 tab labels, one for each panel, at 113-pixel steps with a
        /// 1-pixel separator before each. With languageID 2 the tabs run from the left: i=0 gives
        /// x=4 and i=1 gives x=117. Otherwise they run from the right edge: on an 800-pixel panel,
        /// i=0 gives x=684 and i=1 gives x=571.
        /// </summary>
        private void CreateMyTab(Panel MainPanel, List<Panel> PLIST, List<string> STRLIST)
        {
            int Clr = ((File.Exists("ConfigFiles//ColorMoney.txt") && Type == Enums.MoneyType.MoneyOut.ToString()) ? 6 : 1);

            for (int i = 0; i < PLIST.Count; i++)
            {
                Label LSTR = new Label();
                LSTR.Text = STRLIST[i];
                LSTR.Cursor = Cursors.Hand;
                if (GlobalVars.languageID == 2)
                    LSTR.Location = new Point(113 * i + 3 + 1,
                    6);
                else
                    LSTR.Location = new Point(MainPanel.Width - 113 * (i + 1) - 3, 6);

                LSTR.Size = new Size(110, 30);
                LSTR.TextAlign = ContentAlignment.MiddleCenter;
                LSTR.Font = ControlsStyle.coconFont[4];
                LSTR.ForeColor = Color.White;
                LSTR.BackColor = ControlsStyle.getColor(Clr, 0);
                LSTR.Tag = "MyTabLabel";
                LSTR.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                Label lbl = new Label();
                lbl.BackColor = Color.LightGray;
                lbl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                if (GlobalVars.languageID == 2)
                    lbl.Location = new Point(113 * i + 2,
                   6);
                else
                    lbl.Location = new Point(MainPanel.Width - 113 * (i + 1) - 3 - 2, 6);

                lbl.Size = new Size(1, 30);
                MainPanel.Controls.Add(LSTR);
                MainPanel.Controls.Add(lbl);
                // Hover colours apply only while the tab is not selected; the selected tab keeps
                // shade -30. Using .Invoke turns the generic handler into a method group that fits
                // the plain EventHandler event.
                LSTR.MouseEnter += new EventHandler<EventArgs>((object sender, EventArgs e) =>
                {
                    if (LSTR.BackColor != ControlsStyle.getColor(Clr, -30))
                    {
                        LSTR.BackColor = ControlsStyle.getColor(Clr, 10);
                        StartForm.myMain.playClickSound();

                    }
                }).Invoke;
                LSTR.MouseLeave += new EventHandler<EventArgs>((object sender, EventArgs e) =>
                {
                    if (LSTR.BackColor != ControlsStyle.getColor(Clr, -30))
                        LSTR.BackColor = ControlsStyle.getColor(Clr, 0);
                }).Invoke;

                Panel TP = PLIST[i];
                TP.Height = MainPanel.Height;
                // Selecting a tab resets every label tagged "MyTabLabel", marks this label with
                // shade -30, hides all panels in PLIST, and shows this tab's panel at (0,35) below
                // the strip.
                EventHandler<EventArgs> eventHandler = new EventHandler<EventArgs>((object sender, EventArgs e) =>
                {
                    for (int j = 0; j < MainPanel.Controls.Count; j++)
                        if (MainPanel.Controls[j].Tag != null)
                            if (MainPanel.Controls[j].Tag.ToString() == "MyTabLabel")
                                MainPanel.Controls[j].BackColor = ControlsStyle.getColor(Clr, 0);

                    LSTR.BackColor = ControlsStyle.getColor(Clr, -30);

                    for (int j = 0; j < PLIST.Count; j++)
                        PLIST[j].Visible = false;

                    TP.Location = MainPanel.Location;
                    TP.Location = new Point(0, 35);
                    TP.Visible = true;


                    // All optional controls are hidden first; then at most one is shown, chosen by
                    // the voucher type and by whether the caption contains "صادر", "مجير" or
                    // "وارد".
                    bool vis = false;
                    L_SearchChk.Visible = txt_SearchChk.Visible = lbl_NumSelChk.Visible = false;
                    txt_CheckReader.Visible = vis;
                    btn_PrintCheckTemplate.Visible = false;
                    if (Type == Enums.MoneyType.MoneyOut.ToString() && LSTR.Text.Contains("صادر"))//الشيكات الصادرة
                        btn_PrintCheckTemplate.Visible = true;
                    else if (Type == Enums.MoneyType.MoneyOut.ToString() && LSTR.Text.Contains("مجير"))//الشيكات المجيّرة
                        L_SearchChk.Visible = true;
                    else if (Type == Enums.MoneyType.MoneyIn.ToString() && LSTR.Text.Contains("وارد"))//الشيكات الواردة
                        txt_CheckReader.Visible = true;

                });
                LSTR.MouseClick += new MouseEventHandler(eventHandler.Invoke);
                listEventHandler.Add(eventHandler);
                // With secondTabe set, the tab at index 1 is selected; otherwise tab 0 is selected
                // and an extra separator is added at the right edge. secondTabe is reset after the
                // loop, so only one build uses it.
                if (secondTabe)
                {
                    if (i == 1)
                        eventHandler.Invoke(null, null);
                }
                else if (i == 0)
                {
                    Label lbl2 = new Label();
                    lbl2.BackColor = Color.LightGray;
                    lbl2.Location = new Point(MainPanel.Width - 5, 4);
                    lbl2.Size = new Size(1, 30);
                    lbl2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    MainPanel.Controls.Add(lbl2);
                    eventHandler.Invoke(null, null);
                }
            }
            secondTabe = false;
        }

        /// <summary>
        /// Only stores the value; ChangeCurrEnable compares formType with Enums.FormType.Edit, and
        /// the switch cases do nothing.
        /// </summary>
        private void SetFormType(int type)
        {
            formType = type;
            switch (formType)
            {
                case 0: //New                   
                    break;

                case 1: //Edit                   
                    break;
            }
        }

        /// <summary>
        /// Moves one box into P_OutPersonal's place: Visa first, then Fratta, else Discount. In
        /// that last case P_Check is also centred in the gap: Cash bottom 100, OutPersonal top 200
        /// and Check height 40 give a top of 100+(200-100-40)/2=130.
        /// </summary>
        private void FormatBoxesinPanel()
        {
            if (ShowVisa)
                P_Visa.Location = P_OutPersonal.Location;
            else if (ShowFratta)
                P_Fratta.Location = P_OutPersonal.Location;
            else
            {
                P_Discount.Location = P_OutPersonal.Location;
                P_Check.Top = P_Cash.Bottom + (P_OutPersonal.Top - P_Cash.Bottom - P_Check.Height) / 2;
            }
            txt_FrattaValue.Text = "0.0";
            txt_VisaValue.Text = "0.0";
        }

        /// <summary>
        /// Writes the total of the ticked cheques to txt_PersonalAccount. For example, ticks of 150
        /// and 250.5 with format "0.00" give "400.50" and a count of 2; a count of 0 hides the
        /// label.
        /// </summary>
        private void dgv_Cal_OtherCheckValue()
        {
            if (logId != 0)
                return;
            double totalmoney = 0;
            if (txt_SearchChk.Text != "")
            {
                // While the search box has text, the total and count come from DicChkIdVal rather
                // than from the rows in the grid.
                DicChkIdVal.ToList().ForEach(it => totalmoney += it.Value);
                lbl_NumSelChk.Text = DicChkIdVal.Count.ToString();
            }
            else
            {
                bool c = false;
                int cnt = 0;
                foreach (DataGridViewRow row in dgv_AvailableCheck.Rows)
                {
                    // Cell 0 is the bool column "اختار" that the load methods insert at ordinal 0.
                    c = bool.Parse(row.Cells[0].Value.ToString());
                    if (c == true)
                    {
                        totalmoney += double.Parse(row.Cells["المبلغ"].Value.ToString());
                        cnt++;
                    }
                }
                lbl_NumSelChk.Text = cnt.ToString();
            }
            txt_PersonalAccount.Text = totalmoney.ToString(DecimalPlaces);
            lbl_NumSelChk.Visible = lbl_NumSelChk.Text != "0";
            lbl_NumSelChk.BringToFront();

        }

        /// <summary>
        /// A click in the tick column toggles the row, updates DicChkIdVal to match, and recomputes
        /// the total. For a saved voucher, an endorsed row that CheckIfMoved reports as passed on
        /// again cannot be unticked; a status bar message is shown instead.
        /// </summary>
        private void dataGridView_AvailableCheck_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (logId != 0)
                return;
            if (e.RowIndex > -1 && e.ColumnIndex == 0)
            {
                if (dgv_AvailableCheck.Rows[e.RowIndex].Cells["STATUS"].Value.ToString().Equals(
                        Enums.CheckDetailStatus.InClosed.ToString()))
                {
                    if (money.MoneyId != 0)
                        if (CheckIfMoved(dgv_AvailableCheck.Rows[e.RowIndex]))
                        {
                            ControlsStyle.StatusBarStyle(PP, "لا يمكن إلغاء تجيير هذا الشيك ", true, panel2.Left, panel2.Width, 60,
                            btn_Back.Top);
                            return;
                        }
                }
                bool c = bool.Parse(dgv_AvailableCheck.Rows[e.RowIndex].Cells[0].Value.ToString());
                if (c == true)
                    dgv_AvailableCheck.Rows[e.RowIndex].Cells[0].Value = false;
                else
                    dgv_AvailableCheck.Rows[e.RowIndex].Cells[0].Value = true;
                if ((bool)dgv_AvailableCheck.Rows[e.RowIndex].Cells[0].Value == true)
                {
                    if (!DicChkIdVal.ContainsKey(dgv_AvailableCheck.Rows[e.RowIndex].Cells["CheckId"].Value.ToString()))
                        DicChkIdVal.Add(dgv_AvailableCheck.Rows[e.RowIndex].Cells["CheckId"].Value.ToString(),
                            double.Parse(dgv_AvailableCheck.Rows[e.RowIndex].Cells["المبلغ"].Value.ToString()));

                }
                else
                {
                    if (DicChkIdVal.ContainsKey(dgv_AvailableCheck.Rows[e.RowIndex].Cells["CheckId"].Value.ToString()))
                        DicChkIdVal.Remove(dgv_AvailableCheck.Rows[e.RowIndex].Cells["CheckId"].Value.ToString());
                }
                dgv_Cal_OtherCheckValue();

            }

        }

        private void dataGridView_AvailableCheck_RepaintAndFormat(object sender, EventArgs e)
        {
            grdAttendanceRepaintAndFormat();

        }

        /// <summary>
        /// Cell 1 holds the cheque id. Any failure, such as a header row or an id that does not
        /// parse, is ignored, and nothing opens.
        /// </summary>
        private void dataGridView_AvailableCheck_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
                return;
            try
            {
                long cId = long.Parse(dgv_AvailableCheck.Rows[e.RowIndex].Cells[1].Value.ToString());
                Check check = Check.GetCheckByCheckId(cId);
                if (check != null)
                {
                    GlobalVars.check = check;
                    StartForm.myHome.TabMethod("new", "CheckMoreDetail01", "تفاصيل اكثر للشيك");
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Skips its first call. After that, endorsed rows turn aqua, are ticked and are recorded
        /// in DicChkIdVal; every other row is reset to In on white. GetChecksFromGridView relies on
        /// these colours to tell this voucher's endorsements from other ones.
        /// </summary>
        private void grdAttendanceRepaintAndFormat()
        {
            if (logId != 0)
                return;
            if (firstt)
            {
                firstt = false;
                return;
            }
            isEnterDgv = true;

            foreach (DataGridViewRow row in dgv_AvailableCheck.Rows)
            {
                if (row.Cells["STATUS"].Value.ToString().Equals(Enums.CheckDetailStatus.InClosed.ToString()))
                {
                    row.DefaultCellStyle.BackColor = Color.Aqua;
                    row.Cells[0].Value = true;

                    IsthereClosedCheck = true;
                    if (!DicChkIdVal.ContainsKey(row.Cells["CheckId"].Value.ToString()))
                        DicChkIdVal.Add(row.Cells["CheckId"].Value.ToString(), double.Parse(row.Cells["المبلغ"].Value.ToString()));

                }
                else
                {
                    row.Cells["STATUS"].Value = Enums.CheckDetailStatus.In.ToString();
                    row.DefaultCellStyle.BackColor = Color.White;
                    if (!(bool)row.Cells[0].Value)
                        row.Cells[0].Value = false;
                }


            }
        }

        private void FormatColumnsGridView()
        {
            dgv_AvailableCheck.AutoSize = false;
            dgv_AvailableCheck.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ControlsStyle.DgvFormatStyle(dgv_AvailableCheck, "InOut");
            dgv_AvailableCheck.Columns["STATUS"].Visible = false;  
        }

        /// <summary>
        /// Loads the account's incoming cheques in the given currency, with an unticked "اختار"
        /// column at ordinal 0; Cells[1] then holds the first table column, which is read as the
        /// cheque id. Any exception leaves the grid as it was, with no message.
        /// </summary>
        private void LoadOther_In_CheckDataGridView(long accountId, string CurrId)
        {
            try
            {
                DataTable dt = Check.Get_In_ChecksByAccountId_Table(accountId, CurrId);
                DataColumn cbcHeader = new DataColumn("اختار", typeof(bool));
                cbcHeader.DefaultValue = false;
                dt.Columns.Add(cbcHeader);
                DataColumn column = dt.Columns["اختار"];
                column.SetOrdinal(0);
                dgv_AvailableCheck.DataSource = dt;

                dgv_AvailableCheck.Columns["STATUS"].FillWeight = 1.429f;
                dgv_AvailableCheck.Columns["STATUS"].Visible = false;
                FormatColumnsGridView();
                dgv_AvailableCheck.Refresh();
				dgv_AvailableCheck.Columns["تاريخ الاستحقاق"].Visible = true;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Loads the cheques named in Checks for the account and currency, then marks the endorsed
        /// rows through the repaint routine. Errors are shown in a message box.
        /// </summary>
        private void LoadOtherInAInClosed(string accountId, string Checks, string CurrId)
        {
            try
            {
                DataTable dt = Check.GetClosedCheckByMoneyIdDT(accountId, Checks, CurrId);
                DataColumn cbcHeader = new DataColumn("اختار", typeof(bool));
                cbcHeader.DefaultValue = false;
                dt.Columns.Add(cbcHeader);
                DataColumn column = dt.Columns["اختار"];
                column.SetOrdinal(0);
                dgv_AvailableCheck.DataSource = dt;

                dgv_AvailableCheck.Columns["STATUS"].FillWeight = 1.429f;
                dgv_AvailableCheck.Columns["STATUS"].Visible = false;

                dataGridView_AvailableCheck_RepaintAndFormat(null, null);
                ControlsStyle.DgvFormatStyle(dgv_AvailableCheck, "InOut");
				dgv_AvailableCheck.Columns["تاريخ الاستحقاق"].Visible = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Each ticked row is reloaded as a Check, flagged IsCheckIn and marked InClosed in the
        /// grid. An In cheque takes the grid amount times money.CurrVal, so 100 at a rate of 3.5
        /// gives 350. Unticked endorsed rows go to CallBack.
        /// </summary>
        private List<Check> GetChecksFromGridView()
        {
            chkerr = "";
            bool c = false;
            #region For for 02

            List<Check> retposs = new List<Check>();
            foreach (DataGridViewRow row in dgv_AvailableCheck.Rows)
            {
                #region NormalCheck

                c = bool.Parse(row.Cells[0].Value.ToString());
                if (c == true)
                {
                    long ccId = long.Parse(row.Cells[1].Value.ToString());
                    Check check = Check.GetCheckByCheckId(ccId);
                    #region IF CHECK IS in Closed 
                    check.IsCheckIn = true;
                    if (check.Status.Equals(Enums.CheckDetailStatus.InClosed.ToString()))
                    {
                        // A cheque already InClosed is accepted only on a saved voucher and only
                        // on an aqua row, which marks an endorsement made by this voucher.
                        // Otherwise chkerr gets its value and the method returns an empty list.
                        if (money.MoneyId == 0 || (row.DefaultCellStyle.BackColor == System.Drawing.Color.White && money.MoneyId != 0))
                        {
                            chkerr = check.CheckValue.ToString();
                            retposs.Clear();
                            return retposs;
                        }
                    }
                    if (check.Status.Equals(Enums.CheckDetailStatus.In.ToString()))
                        check.CheckValue = double.Parse(row.Cells["المبلغ"].Value.ToString()) * money.CurrVal;
                    #endregion
                    row.Cells["STATUS"].Value = Enums.CheckDetailStatus.InClosed.ToString();
                    retposs.Add(check);
                }
                else if (Enums.CheckDetailStatus.InClosed.ToString().Equals(row.Cells["STATUS"].Value.ToString()))
                    CallBack(row);

                #endregion
            }

            return retposs;
            #endregion
        }

        /// <summary>
        /// Only an endorsed (InClosed) row can count as passed on; any other row returns false.
        /// </summary>
        public bool CheckIfMoved(DataGridViewRow Row)
        {
            if (Row.Cells["STATUS"].Value.ToString().Equals(Enums.CheckDetailStatus.InClosed.ToString()))
            {
                long ccId = long.Parse(Row.Cells["CheckId"].Value.ToString());
                // The stored reference is the money id times 10 plus the Peric ref type, so money
                // 57 with the Peric value 2 looks up "572"; a match still in InClosed means the
                // check was passed on again and its endorsement must stay.
                Check checkIn = Check.GetCheckByMoneyArefID(ccId.ToString(), (money.MoneyId * 10 + (long)SelveLor.Accountings.AccNoderefTypes.Peric).ToString());
                if (checkIn != null)
                {
                    if (checkIn.Status.Equals(Enums.CheckDetailStatus.InClosed.ToString()))
                        return true;

                }
            }
            return false;
        }

        /// <summary>
        /// Acts only on a saved voucher and only on an unticked InClosed row. If the copy linked to
        /// this voucher exists and is no longer InClosed, the row and the cheque from getcheckbyref
        /// go back to In, that cheque is updated, and the copy is deleted. A copy still InClosed,
        /// or no copy at all, changes nothing.
        /// </summary>
        private void CallBack(DataGridViewRow Row)
        {
            if (money.MoneyId != 0)
            {

                if (!Row.Cells["STATUS"].Value.ToString().Equals(Enums.CheckDetailStatus.InClosed.ToString()))
                    return;
                if (bool.Parse(Row.Cells[0].Value.ToString()))
                    return;
                long ccId = long.Parse(Row.Cells["CheckId"].Value.ToString());
                Check newCheck = Check.getcheckbyref(ccId.ToString());
                Check check = Check.GetCheckByMoneyArefID(ccId.ToString(), (money.MoneyId * 10 + (long)SelveLor.Accountings.AccNoderefTypes.Peric).ToString());
                if (check != null)
                {
                    if (check.Status.Equals(Enums.CheckDetailStatus.InClosed.ToString()))
                        return;

                    Row.Cells["STATUS"].Value = Enums.CheckDetailStatus.In.ToString();
                    newCheck.Status = Enums.CheckDetailStatus.In.ToString();
                    newCheck.Update();
                    check.DeleteNonStatic(check.CheckId.ToString());
                    return;

                }
            }
        }

    }
}
