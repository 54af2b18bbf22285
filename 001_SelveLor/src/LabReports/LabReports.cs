/*
 * Hosts one of five lab-setup screens, chosen by the form type passed to the constructor, and
 * sends every button, search and paint event to the matching controller. The constructor first
 * makes sure the account tree holds the parent account "9" and a matching account type, then
 * builds only the controller for the chosen type; the other controller fields stay null. Data
 * loads on the first paint of PP and again whenever the searcher changes lbl_Id. The
 * account-report screen also has a three-stage Back button, printing, PDF upload and a one-shot
 * SMS send run on a timer tick.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.LabReports.AccountsReportsController;
using SelveLor.LabReports.ComponentsController;
using SelveLor.LabReports.DropDownListController;
using SelveLor.LabReports.NormalRangeController;
using SelveLor.LabReports.ReportsController;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.LabReports
{
    /// <summary>
    /// Also acts as an IMessageFilter that forwards mouse-wheel messages to the control under the
    /// cursor, though only while it is registered as a filter.
    /// </summary>
    public class LabReports : Form, IMessageFilter
    {
        /// <summary>
        /// 0=>reports 1=>Components 2=>DropDownList
        /// </summary>
        public int FormType = 3;//Normal Range
        /// <summary>
        /// Only the controller that matches FormType is created; the rest stay null, so every
        /// dispatch switch must send a type only to its own controller.
        /// </summary>
        ReportsController.TReports reports;
        DropDownListController.TDropDownList dropdownlist;
        public const int _Reports = 0;
        public const int _Components = 1;
        public const int _DropDownLists = 2;
        public const int _NormalRange = 3;
        public const int _AccountReport = 4;
        ComponentsController.TComponent component;
        NormalRangeController.TNormalRange normalrange;
        AccountsReportsController.AccountsReports accountreport;

        private System.ComponentModel.IContainer components = null;

        public LabReports(int FormType, string id = "")
        {
            InitializeComponent();
            this.FormType = FormType; 

            // On failure the tab closes and the constructor returns at once, so no styling is
            // applied and no controller is created.
            if (!CheckParentExist())
            {
                StartForm.myHome.TabClose();
                return;
            }
            
            long n;
            // A numeric id is taken as an account id. For example, "42" fills the account box and
            // lbl_AccId, and the controllers then get "" instead. A non-numeric id such as "abc"
            // is passed on to them unchanged.
            if(long.TryParse(id, out n))
            {
                // The box is disabled while its text is set, the same guard SearchFor uses around
                // its own programmatic changes.
                txt_AccountString.Enabled = false;
                txt_AccountString.Text = Classes.Accounts.RetreiveAccountString(id);
                lbl_AccId.Text = id;
                txt_AccountString.Enabled = true;
                id = "";
            }

            //color and fonts main panels and labels
            PP.BackColor = ControlsStyle.getColor(0);
            ControlsStyle.PanelBackground(P1);
            ControlsStyle.PanelBackground(P2);
            ControlsStyle.PanelBackground(P_HIDE);
            ControlsStyle.PanelBackground(P_Search);

            ControlsStyle.HeaderLabelStyle(LLL, P1);

            // P_HIDE is stretched to cover all of P1 and brought to the front, over the editing
            // area.
            P_HIDE.Width = P1.Width;
            P_HIDE.Height = P1.Height;
            lbl_hidetext.Font = ControlsStyle.coconFont[7];
            LineLabel.Width = 2;
            P_HIDE.BringToFront();


            switch (FormType)
            {
                case _Reports:
                    reports = new ReportsController.TReports(this);
                    break;
                case _DropDownLists:
                    dropdownlist = new DropDownListController.TDropDownList(this);
                    break;
                case _Components:
                    component = new ComponentsController.TComponent(this, id);
                    break;
                case _NormalRange:
                    normalrange = new NormalRangeController.TNormalRange(this, id);
                    break;
                case _AccountReport:
                    accountreport = new AccountsReportsController.AccountsReports(this, id);
                    break;
            }

            LLL.BringToFront();

            ControlsStyle.PanelBackground(P_Header);
        }

        /// <summary>
        /// Returns false, after showing a message, only when parent account "9" has no account
        /// string. A missing account type under "9" is created here instead of failing. The method
        /// then adds the "Patient" searcher linked to that type's AccountTypeId, read after
        /// insert().
        /// </summary>
        private bool CheckParentExist()
        {
            //شجرة المرضى
            if (Classes.Accounts.RetreiveAccountString("9") == "")
            {
                ScreenMessages.GetPanel("تحذير", "الرجاء انشاء حساب رئيسي في شجرة الحسابات", true, false, true, "موافق", "إلغاء", false);
                return false;
            }
            //اصناف المرضى
            if (AccountTypes.retreiveByDefParent("9") == null)
            {
                AccountTypes type = new AccountTypes();
                type.AccountTypeString = "مريض";
                type.DefParent = "9";
                type.canEdit = "N";
                type.isEmp = "N";
                type.isCash = "N";
                type.isLastPrice = "Y";
                type.OrderNum = 6;
                type.isActive = "Y";
                type.insert();

                AccountSearchers searcher = new AccountSearchers();
                searcher.SearcherId = "Patient";
                searcher.SearcherType = type.AccountTypeId.ToString();
                searcher.insert();
            }
            return true;

        }

        A_Searcher searcher;
        /// <summary>
        /// Shows the search box of what the list belongs to (type: its A_Searcher kind; the list stays hidden until one is
        /// chosen); id "value|name" chooses one at once.
        /// </summary>
        public void SearchFor(string title, string type, string id)
        {
            // A null type keeps the earlier searcher and its panel, so only the selection changes.
            if (type != null)
            {
                lbl_Search.Text = title;
                lbl_hidetext.Text = "ادخل اسم " + title;
                P_Search.Visible = true;
                searcher = new A_Searcher(P_Search, PP, txt_Searcher, lbl_Id, lbl_Id, txt_Searcher, type, 4, 4, -180);
            }
            // For example, "12|Blood" sets lbl_Id to "12" and the box to "Blood", while "12" alone
            // leaves the box empty. lbl_Id is set while txt_Searcher is still disabled, so
            // lbl_Id_TextChanged skips LoadData here.
            string[] parts = id.Split('|');
            searcher.DisposeORInitCtrl(true);
            txt_Searcher.Enabled = false;
            txt_Searcher.Text = parts.Length > 1 ? parts[1] : "";
            lbl_Id.Text = parts[0];
            txt_Searcher.Enabled = true;
            searcher.DisposeORInitCtrl(false);
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            // On the account-report screen, Back steps out one level per press. An open report
            // viewer is hidden and the buttons come back; a hidden grid is shown and reloaded.
            // Only after that does the tab close, so closing from an open viewer takes three
            // presses.
            switch (FormType)
            {
                case _AccountReport:
                    if (report.Visible)
                    {
                        report.Visible = false;
                        btn_Save.Enable = true;
                        btn_Print.Enable = true;
                        btn_Upload.Enable = true;
                        btn_New.Enable = true;
                        ControlsStyle.ArrangeButtons(810, 488, 20, new Control[] { btn_Save, btn_New, btn_SMS, btn_Upload, btn_Print, btn_Back });
                        return;
                    }
                    if (!P_dgv.Visible)
                    {
                        P_dgv.BringToFront();
                        P_dgv.Visible = true;
                        LLL.BringToFront();
                        accountreport.LoadDgv();
                        return;
                    }
                    break;
            }
            StartForm.myHome.TabClose();
        }

        [DllImport("user32.dll")]
        private static extern IntPtr WindowFromPoint(Point pt);
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
        /// <summary>
        /// The pointer's screen coordinates sit in LParam as signed 16-bit low and high words. The
        /// message is re-sent to the window under the pointer only when it is a different .NET
        /// control. Returning true then drops the original message, and any other case lets it
        /// through.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == 0x20A)
            {
                // WM_MOUSEWHEEL, find the control at screen position m.LParam
                Point pos = new Point(unchecked((short)(m.LParam.ToInt64() & 0xffff)), unchecked((short)((m.LParam.ToInt64() >> 16) & 0xffff)));
                IntPtr hWnd = WindowFromPoint(pos);
                if (hWnd != IntPtr.Zero && hWnd != m.HWnd && Control.FromHandle(hWnd) != null)
                {
                    SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True until the first paint, so LoadData runs once, after the constructor and any
        /// SearchFor call have set up the controller and lbl_Id.
        /// </summary>
        bool FTime = true;
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (FTime)
            {
                LoadData();
                FTime = false;
            }
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {

            switch (FormType)
            {
                case _Reports:
                    reports.SaveData();
                    break;
                case _DropDownLists:
                    dropdownlist.SaveData();
                    break;
                case _Components:
                    component.SaveData();
                    break;
                case _NormalRange:
                    normalrange.SaveData();
                    break;
                case _AccountReport:
                    accountreport.SaveData();
                    break;
            }
        }

        /// <summary>
        /// Only drop-down lists and account reports handle New; the other types return before
        /// LoadData. For an account report, the keep-the-same-patient question is asked only when
        /// the grid is hidden and a patient account string is filled in. LoadData does nothing for
        /// account reports, since its switch falls to the default case.
        /// </summary>
        private void btn_New_Click(object sender, EventArgs e)
        {
            switch (FormType)
            {
                case _DropDownLists:
                    dropdownlist.NewData();
                    break;
                case _AccountReport:
                    bool reuse = false;
                    if (!dgv.Visible && accountreport.header.txt_AccString.Text.Trim() != "")
                        reuse = ScreenMessages.GetPanel("", "ابقاء نفس المريض?", true, true, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396, false, true, null);
                    accountreport.NewData(reuse);
                    break;
                default:
                    return;
            }
            LoadData();
        }

        /// <summary>
        /// Programmatic changes made while txt_Searcher is disabled are ignored, so only a real
        /// search choice reloads data.
        /// </summary>
        private void lbl_Id_TextChanged(object sender, EventArgs e)
        {
            if (!txt_Searcher.Enabled) return;
            LoadData();

        }
        /// <summary>
        /// Each controller gets the current lbl_Id.Text. Focus returns to the search box only for
        /// the four types handled here.
        /// </summary>
        private void LoadData()
        {
            switch (FormType)
            {
                case _Reports:
                    reports.LoadData();
                    break;
                case _DropDownLists:
                    dropdownlist.LoadData(lbl_Id.Text);
                    break;
                case _Components:
                    component.LoadData(lbl_Id.Text);
                    break;
                case _NormalRange:
                    normalrange.LoadData(lbl_Id.Text);
                    break;
                default:
                    return;
            }
            txt_Searcher.Focus();

        }
        private void btn_Print_Click(object sender, EventArgs e)
        {
            switch (FormType)
            {
                case _AccountReport:
                    accountreport.Print(false);
                    break;
            }

        }
        /// <summary>
        /// Filled by btn_SMS_Click and read by SMSTimer_Tick on the next tick.
        /// </summary>
        string[] SMSStrs = null;
        string SMSText = "";
        private void btn_SMS_Click(object sender, EventArgs e)
        {
            // The "SMS-Login" option must split on GlobalVars.SEP into at least three parts; parts
            // 0, 1 and 2 go into the u, p and s query parameters.
            string value = SystemOptions.GetVal("SMS-Login");
            SMSStrs = value.Split(GlobalVars.SEP);

            if (SMSStrs.Length < 3)
            {
                ControlsStyle.StatusBarStyle(PP, "تأكد من إعدادات الإرسال");
                return;
            }

            SMSText = SystemOptions.GetVal("SMS-Text");
            // The preview puts sample values into a copy of the text; SMSText itself keeps its
            // placeholders.
            DialogResult dr = MessageBox.Show(SMSText.Replace("Val", "999").Replace("Text", "فاتورة بيع").Replace(@"\n", "\n"), "تأكيد نص الإرسال", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == System.Windows.Forms.DialogResult.No)
                return;

            if (dgv.SelectedRows == null || dgv.SelectedRows.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "إختر من الأسطر للإرسال");
                return;
            }


            // The send itself runs on the timer's next tick, one millisecond later, rather than
            // inside the click.
            SMSTimer.Enabled = true;

        }

        private void SMSTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // The phone number comes from the account in the account-report header, so
                    // this path needs accountreport to exist.
                    string url = Classes.Database.SystemOptions.GetVal("SMS-Server").TrimEnd('/') + "/api.php?u=" + SMSStrs[0] + "&p=" + SMSStrs[1] + "&n=" + Classes.Accounts.RetreiveAccTelNum(accountreport.header.lbl_accid.Text) + "&m=" + SMSText + "&s=" + SMSStrs[2];

                    HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);

                    DoWithResponse(request, (responseAction) =>
                    {
                        //get response…
                        var response = new StreamReader(responseAction.GetResponseStream()).ReadToEnd();
                    });
                    // The status is set as soon as the request starts, before any reply arrives.
                    // Any exception skips it silently.
                    ControlsStyle.StatusBarStyle(PP, "تم الإرسال", false);
                }
                catch
                {
                }
            }
            finally
            {
                // Turning the timer off in finally limits each click to one send attempt, whether
                // or not it throws.
                SMSTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the wrapper on a thread-pool thread through the delegate's BeginInvoke, which then
        /// starts the async HTTP request. The response callback runs responseAction on a background
        /// thread and swallows every error, so failures never reach the caller or the UI.
        /// </summary>
        private void DoWithResponse(HttpWebRequest request, Action<HttpWebResponse> responseAction)
        {
            Action wrapperAction = () =>
            {
                request.BeginGetResponse(new AsyncCallback((iar) =>
                {
                    try
                    {
                        var response = (HttpWebResponse)((HttpWebRequest)iar.AsyncState).EndGetResponse(iar);
                        responseAction(response);
                    }
                    catch
                    {
                    }
                }), request);
            };
            wrapperAction.BeginInvoke(new AsyncCallback((iar) =>
            {
                var action = (Action)iar.AsyncState;
                action.EndInvoke(iar);
            }), wrapperAction);
        }
        /// <summary>
        /// تغيير الشكل من إجمالي إلى كل صف بصف وبالعكس
        /// </summary>
        private void chk_group_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the two header boxes exclusive. The other box is disabled while it is
            // unchecked, so its own handler skips this exclusivity block.
            if (chk_reportheader.Enabled && chk_reportheader.Checked)
            {
                chk_reportheader1.Enabled = false;
                chk_reportheader1.Checked = false;
                chk_reportheader1.Enabled = true;
            }

            // While the report viewer is open, any option change prints again so the view picks up
            // the new setting.
            if (report.Visible)
                this.btn_Print_Click(sender, new EventArgs());
        }



        private void btn_Delete_Click(object sender, EventArgs e)
        {

        }

        private void chk_reportheader1_CheckedChanged(object sender, EventArgs e)
        {

            // Mirror of the check in chk_group_CheckedChanged, with the roles of the two header
            // boxes swapped.
            if (chk_reportheader1.Enabled && chk_reportheader1.Checked)
            {
                chk_reportheader.Enabled = false;
                chk_reportheader.Checked = false;
                chk_reportheader.Enabled = true;
            }

            if (report.Visible)
                this.btn_Print_Click(sender, new EventArgs());
        }
        /// <summary>
        /// These controls are public, so anything holding the form, such as the controllers given
        /// this in the constructor, can reach them.
        /// </summary>
        public Panel PP;
        public Panel P1;
        public CustomButton btn_Back;
        public Panel P2;
        public Label LLL;
        public Label LineLabel;
        public PictureBox Scroll_D;
        public PictureBox Scroll_U;
        public CustomButton btn_Save;
        public CustomButton btn_New;
        public Button SAVECLK;
        public Panel PItemsAll;
        public Panel PItems;
        public Panel PCats;
        public Label lblCat;
        public Label lblItem;
        public Button btn;
        public CustomButton btn_Print;
        public Panel P_Header;
        public Panel P_Search;
        public Label lbl_Search;
        public TextBox txt_Searcher;
        public Label lbl_Id;
        public Panel P_HIDE;
        public Panel P_dgv;
        public DataGridView dgv;
        public DateTimePicker txt_Date2;
        public Label label2;
        public DateTimePicker txt_Date1;
        public Label label4;
        public Label lbl_AccId;
        public TextBox txt_AccountString;
        public Label label3;
        public Label lbl_RId;
        public TextBox txt_ReportSrch;
        public Label label6;
        public ReportViewer report;
        public CustomButton btn_SMS;
        private System.Windows.Forms.Timer SMSTimer;
        public CheckBox chk_reportheader;
        public CheckBox chk_group;
        public Label lbl_hidetext;
        public CheckBox chk_reportheader1;
        // دالة تقوم بإزالة العنصر
        private void btn_Click(object sender, EventArgs e)
        {
            // Only account reports act on btn. Its Tag must be an object[] holding a code string
            // and an AccountsReports item, and the code picks the action: "0" deletes the item,
            // "1" its report items, "2" its description tab. Any other code does nothing.
            switch (FormType)
            {
                case _Reports:
                    break;
                case _DropDownLists:
                    break;
                case _Components:
                    break;
                case _NormalRange:
                    break;
                case _AccountReport:
                    object[] list = (object[])btn.Tag;
                    string d = list[0].ToString();
                    SelveLor.Classes.AccountsReports v = (SelveLor.Classes.AccountsReports)list[1];
                    if (d == "0") accountreport.DeleteItem(v);
                    else if (d == "1") accountreport.DeleteReportItems(v);
                    else if (d == "2") accountreport.DeleteReportDescTab(v);
                    break;
            }
        }

        /// <summary>
        /// A non-blank report id selects the first grid row, if there is one. Errors are swallowed.
        /// </summary>
        private void lbl_RId_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(lbl_RId.Text))
                {
                    if (dgv.Rows.Count > 0)
                        dgv.Rows[0].Selected = true;
                }
            }
            catch { }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            switch (FormType)
            {
                case _AccountReport:
                    // button1 has zero size, so its click only passes whatever Tag holds to the
                    // controller's scroll handler.
                    accountreport.btn_scroll(button1.Tag);
                    break;
            }
        }

        private Button button1;

        public CustomButton btn_Upload;
        private void btn_Upload_Click(object sender, EventArgs e)
        {
            switch (FormType)
            {
                
                case _AccountReport:
                    accountreport.UploadingPDF();
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The report viewer, P1 and P_dgv share the same location and size, so Visible and z-order
        /// decide which one shows. SAVECLK, btn and button1 are zero-sized and work only through
        /// their click handlers. btn_SMS sits on btn_Back's spot but starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            PP = new Panel();
            button1 = new Button();
            P_Search = new Panel();
            lbl_Search = new Label();
            txt_Searcher = new TextBox();
            lbl_Id = new Label();
            LLL = new Label();
            SAVECLK = new Button();
            report = new ReportViewer();
            chk_reportheader = new CheckBox();
            chk_group = new CheckBox();
            chk_reportheader1 = new CheckBox();
            P1 = new Panel();
            btn = new Button();
            PItemsAll = new Panel();
            PItems = new Panel();
            PCats = new Panel();
            P2 = new Panel();
            P_Header = new Panel();
            LineLabel = new Label();
            Scroll_D = new PictureBox();
            Scroll_U = new PictureBox();
            P_HIDE = new Panel();
            lbl_hidetext = new Label();
            P_dgv = new Panel();
            lbl_RId = new Label();
            txt_ReportSrch = new TextBox();
            label6 = new Label();
            lbl_AccId = new Label();
            txt_AccountString = new TextBox();
            txt_Date2 = new DateTimePicker();
            label2 = new Label();
            txt_Date1 = new DateTimePicker();
            label4 = new Label();
            dgv = new DataGridView();
            label3 = new Label();
            SMSTimer = new System.Windows.Forms.Timer(components);
            lblCat = new Label();
            lblItem = new Label();
            btn_Upload = new CustomButton();
            btn_Save = new CustomButton();
            btn_New = new CustomButton();
            btn_Print = new CustomButton();
            btn_Back = new CustomButton();
            btn_SMS = new CustomButton();
            PP.SuspendLayout();
            P_Search.SuspendLayout();
            P1.SuspendLayout();
            PItemsAll.SuspendLayout();
            ((ISupportInitialize)Scroll_D).BeginInit();
            ((ISupportInitialize)Scroll_U).BeginInit();
            P_HIDE.SuspendLayout();
            P_dgv.SuspendLayout();
            ((ISupportInitialize)dgv).BeginInit();
            this.SuspendLayout();
            // PP
            PP.AccessibleDescription = "ProductionTemplates";
            PP.BackColor = Color.White;
            PP.Controls.Add(btn_Upload);
            PP.Controls.Add(button1);
            PP.Controls.Add(P_Search);
            PP.Controls.Add(LLL);
            PP.Controls.Add(SAVECLK);
            PP.Controls.Add(btn_Save);
            PP.Controls.Add(btn_New);
            PP.Controls.Add(btn_Print);
            PP.Controls.Add(report);
            PP.Controls.Add(btn_Back);
            PP.Controls.Add(btn_SMS);
            PP.Controls.Add(chk_reportheader);
            PP.Controls.Add(chk_group);
            PP.Controls.Add(chk_reportheader1);
            PP.Controls.Add(P1);
            PP.Controls.Add(P_dgv);
            PP.Location = new Point(0, 0);
            PP.Name = "PP";
            PP.RightToLeft = RightToLeft.Yes;
            PP.Size = new Size(890, 567);
            PP.TabIndex = 0;
            PP.Paint += new PaintEventHandler(PP_Paint);
            // button1
            button1.Location = new Point(880, 39);
            button1.Name = "button1";
            button1.Size = new Size(0, 0);
            button1.TabIndex = 120;
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // P_Search
            P_Search.BorderStyle = BorderStyle.FixedSingle;
            P_Search.Controls.Add(lbl_Search);
            P_Search.Controls.Add(txt_Searcher);
            P_Search.Controls.Add(lbl_Id);
            P_Search.Location = new Point(20, 488);
            P_Search.Margin = new Padding(0);
            P_Search.Name = "P_Search";
            P_Search.Size = new Size(217, 60);
            P_Search.TabIndex = 113;
            P_Search.Visible = false;
            // lbl_Search
            lbl_Search.BackColor = Color.Transparent;
            lbl_Search.Location = new Point(7, 3);
            lbl_Search.Name = "lbl_Search";
            lbl_Search.Size = new Size(200, 20);
            lbl_Search.TabIndex = 115;
            lbl_Search.Text = "التقرير";
            lbl_Search.TextAlign = ContentAlignment.BottomCenter;
            // txt_Searcher
            txt_Searcher.Location = new Point(9, 26);
            txt_Searcher.Name = "txt_Searcher";
            txt_Searcher.Size = new Size(197, 20);
            txt_Searcher.TabIndex = 114;
            // lbl_Id
            lbl_Id.BackColor = Color.Transparent;
            lbl_Id.Location = new Point(26, 0);
            lbl_Id.Name = "lbl_Id";
            lbl_Id.Size = new Size(23, 20);
            lbl_Id.TabIndex = 115;
            lbl_Id.TextAlign = ContentAlignment.BottomCenter;
            lbl_Id.Visible = false;
            lbl_Id.TextChanged += new EventHandler(lbl_Id_TextChanged);
            // LLL
            LLL.BackColor = Color.Transparent;
            LLL.Location = new Point(344, 9);
            LLL.Name = "LLL";
            LLL.Size = new Size(200, 20);
            LLL.TabIndex = 63;
            LLL.Text = "NormalRange";
            LLL.TextAlign = ContentAlignment.BottomCenter;
            // SAVECLK
            SAVECLK.Location = new Point(0, 0);
            SAVECLK.Name = "SAVECLK";
            SAVECLK.Size = new Size(0, 0);
            SAVECLK.TabIndex = 71;
            SAVECLK.UseVisualStyleBackColor = true;
            SAVECLK.Click += new EventHandler(btn_Save_Click);
            // report
            report.Location = new Point(20, 20);
            report.Name = "report";
            report.ServerReport.BearerToken = null;
            report.Size = new Size(850, 448);
            report.TabIndex = 68;
            report.Visible = false;
            report.ZoomMode = ZoomMode.PageWidth;
            // chk_reportheader
            chk_reportheader.Checked = true;
            chk_reportheader.CheckState = CheckState.Checked;
            chk_reportheader.Location = new Point(20, 494);
            chk_reportheader.Name = "chk_reportheader";
            chk_reportheader.Size = new Size(88, 22);
            chk_reportheader.TabIndex = 117;
            chk_reportheader.Text = "ترويسة";
            chk_reportheader.UseVisualStyleBackColor = true;
            chk_reportheader.Visible = false;
            chk_reportheader.CheckedChanged += new EventHandler(chk_group_CheckedChanged);
            // chk_group
            chk_group.Checked = true;
            chk_group.CheckState = CheckState.Checked;
            chk_group.Location = new Point(112, 505);
            chk_group.Name = "chk_group";
            chk_group.Size = new Size(74, 22);
            chk_group.TabIndex = 118;
            chk_group.Text = "تجميع";
            chk_group.UseVisualStyleBackColor = true;
            chk_group.Visible = false;
            chk_group.CheckedChanged += new EventHandler(chk_group_CheckedChanged);
            // chk_reportheader1
            chk_reportheader1.Location = new Point(20, 523);
            chk_reportheader1.Name = "chk_reportheader1";
            chk_reportheader1.Size = new Size(88, 22);
            chk_reportheader1.TabIndex = 119;
            chk_reportheader1.Text = "ترويسة 1";
            chk_reportheader1.UseVisualStyleBackColor = true;
            chk_reportheader1.Visible = false;
            chk_reportheader1.CheckedChanged += new EventHandler(chk_reportheader1_CheckedChanged);
            // P1
            P1.Controls.Add(btn);
            P1.Controls.Add(PItemsAll);
            P1.Controls.Add(P2);
            P1.Controls.Add(P_Header);
            P1.Controls.Add(LineLabel);
            P1.Controls.Add(Scroll_D);
            P1.Controls.Add(Scroll_U);
            P1.Controls.Add(P_HIDE);
            P1.Location = new Point(20, 20);
            P1.Name = "P1";
            P1.Size = new Size(850, 448);
            P1.TabIndex = 0;
            // btn
            btn.Location = new Point(-36, 341);
            btn.Name = "btn";
            btn.Size = new Size(0, 0);
            btn.TabIndex = 120;
            btn.UseVisualStyleBackColor = true;
            btn.Click += new EventHandler(btn_Click);
            // PItemsAll
            PItemsAll.Controls.Add(PItems);
            PItemsAll.Controls.Add(PCats);
            PItemsAll.Location = new Point(524, 90);
            PItemsAll.Name = "PItemsAll";
            PItemsAll.Size = new Size(289, 345);
            PItemsAll.TabIndex = 115;
            PItemsAll.Visible = false;
            // PItems
            PItems.Location = new Point(1, 132);
            PItems.Name = "PItems";
            PItems.Size = new Size(287, 211);
            PItems.TabIndex = 2;
            // PCats
            PCats.Location = new Point(1, 1);
            PCats.Name = "PCats";
            PCats.Size = new Size(287, 129);
            PCats.TabIndex = 1;
            // P2
            P2.BorderStyle = BorderStyle.FixedSingle;
            P2.Location = new Point(39, 90);
            P2.Name = "P2";
            P2.Size = new Size(774, 345);
            P2.TabIndex = 0;
            // P_Header
            P_Header.BorderStyle = BorderStyle.FixedSingle;
            P_Header.Location = new Point(39, 26);
            P_Header.Margin = new Padding(0);
            P_Header.Name = "P_Header";
            P_Header.Size = new Size(774, 61);
            P_Header.TabIndex = 112;
            // LineLabel
            LineLabel.BackColor = SystemColors.ControlLightLight;
            LineLabel.Location = new Point(23, 109);
            LineLabel.Name = "LineLabel";
            LineLabel.Size = new Size(10, 307);
            LineLabel.TabIndex = 111;
            // Scroll_D
            Scroll_D.Cursor = Cursors.Hand;
            Scroll_D.Location = new Point(16, 419);
            Scroll_D.Name = "Scroll_D";
            Scroll_D.Size = new Size(16, 16);
            Scroll_D.TabIndex = 110;
            Scroll_D.TabStop = false;
            // Scroll_U
            Scroll_U.Cursor = Cursors.Hand;
            Scroll_U.Location = new Point(16, 90);
            Scroll_U.Name = "Scroll_U";
            Scroll_U.Size = new Size(16, 16);
            Scroll_U.TabIndex = 109;
            Scroll_U.TabStop = false;
            // P_HIDE
            P_HIDE.Controls.Add(lbl_hidetext);
            P_HIDE.Location = new Point(0, 12);
            P_HIDE.Name = "P_HIDE";
            P_HIDE.Size = new Size(30, 23);
            P_HIDE.TabIndex = 114;
            // lbl_hidetext
            lbl_hidetext.BackColor = Color.Transparent;
            lbl_hidetext.Dock = DockStyle.Fill;
            lbl_hidetext.Location = new Point(0, 0);
            lbl_hidetext.Name = "lbl_hidetext";
            lbl_hidetext.Size = new Size(30, 23);
            lbl_hidetext.TabIndex = 115;
            lbl_hidetext.Text = "ادخل اسم الفحص";
            lbl_hidetext.TextAlign = ContentAlignment.MiddleCenter;
            // P_dgv
            P_dgv.Controls.Add(lbl_RId);
            P_dgv.Controls.Add(txt_ReportSrch);
            P_dgv.Controls.Add(label6);
            P_dgv.Controls.Add(lbl_AccId);
            P_dgv.Controls.Add(txt_AccountString);
            P_dgv.Controls.Add(txt_Date2);
            P_dgv.Controls.Add(label2);
            P_dgv.Controls.Add(txt_Date1);
            P_dgv.Controls.Add(label4);
            P_dgv.Controls.Add(dgv);
            P_dgv.Controls.Add(label3);
            P_dgv.Location = new Point(20, 20);
            P_dgv.Name = "P_dgv";
            P_dgv.Size = new Size(850, 448);
            P_dgv.TabIndex = 115;
            P_dgv.Visible = false;
            // lbl_RId
            lbl_RId.Location = new Point(27, 18);
            lbl_RId.Name = "lbl_RId";
            lbl_RId.Size = new Size(100, 17);
            lbl_RId.TabIndex = 119;
            lbl_RId.TextAlign = ContentAlignment.BottomRight;
            lbl_RId.TextChanged += new EventHandler(lbl_RId_TextChanged);
            // txt_ReportSrch
            txt_ReportSrch.Location = new Point(27, 38);
            txt_ReportSrch.Name = "txt_ReportSrch";
            txt_ReportSrch.Size = new Size(197, 20);
            txt_ReportSrch.TabIndex = 118;
            // label6
            label6.Location = new Point(84, 18);
            label6.Name = "label6";
            label6.Size = new Size(140, 17);
            label6.TabIndex = 117;
            label6.Text = "اسم التقرير";
            label6.TextAlign = ContentAlignment.BottomLeft;
            // lbl_AccId
            lbl_AccId.Location = new Point(626, 18);
            lbl_AccId.Name = "lbl_AccId";
            lbl_AccId.Size = new Size(100, 17);
            lbl_AccId.TabIndex = 116;
            lbl_AccId.TextAlign = ContentAlignment.BottomRight;
            // txt_AccountString
            txt_AccountString.Location = new Point(626, 38);
            txt_AccountString.Name = "txt_AccountString";
            txt_AccountString.Size = new Size(197, 20);
            txt_AccountString.TabIndex = 115;
            // txt_Date2
            txt_Date2.CustomFormat = "yyyy-MM-dd";
            txt_Date2.Format = DateTimePickerFormat.Custom;
            txt_Date2.Location = new Point(230, 38);
            txt_Date2.Name = "txt_Date2";
            txt_Date2.RightToLeft = RightToLeft.No;
            txt_Date2.RightToLeftLayout = true;
            txt_Date2.Size = new Size(189, 20);
            txt_Date2.TabIndex = 45;
            // label2
            label2.Location = new Point(230, 18);
            label2.Name = "label2";
            label2.Size = new Size(189, 17);
            label2.TabIndex = 46;
            label2.Text = "التاريخ إلى";
            label2.TextAlign = ContentAlignment.BottomLeft;
            // txt_Date1
            txt_Date1.CustomFormat = "yyyy-MM-dd";
            txt_Date1.Format = DateTimePickerFormat.Custom;
            txt_Date1.Location = new Point(425, 38);
            txt_Date1.Name = "txt_Date1";
            txt_Date1.RightToLeft = RightToLeft.No;
            txt_Date1.RightToLeftLayout = true;
            txt_Date1.Size = new Size(195, 20);
            txt_Date1.TabIndex = 43;
            // label4
            label4.Location = new Point(425, 18);
            label4.Name = "label4";
            label4.Size = new Size(195, 17);
            label4.TabIndex = 44;
            label4.Text = "التاريخ من";
            label4.TextAlign = ContentAlignment.BottomLeft;
            // dgv
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new Point(27, 69);
            dgv.Name = "dgv";
            dgv.Size = new Size(796, 347);
            dgv.TabIndex = 0;
            // label3
            label3.Location = new Point(683, 18);
            label3.Name = "label3";
            label3.Size = new Size(140, 17);
            label3.TabIndex = 44;
            label3.Text = "اسم الحساب";
            label3.TextAlign = ContentAlignment.BottomLeft;
            // SMSTimer
            SMSTimer.Interval = 1;
            SMSTimer.Tick += new EventHandler(SMSTimer_Tick);
            // lblCat
            lblCat.Location = new Point(896, 64);
            lblCat.Name = "lblCat";
            lblCat.Size = new Size(130, 36);
            lblCat.TabIndex = 9;
            lblCat.Text = "label1";
            lblCat.TextAlign = ContentAlignment.MiddleCenter;
            // lblItem
            lblItem.Location = new Point(896, 129);
            lblItem.Name = "lblItem";
            lblItem.Size = new Size(130, 37);
            lblItem.TabIndex = 10;
            lblItem.Text = "label1";
            lblItem.TextAlign = ContentAlignment.MiddleCenter;
            // btn_Upload
            btn_Upload.BackColor = Color.Gray;
            btn_Upload.color = 1;
            btn_Upload.Enable = false;
            btn_Upload.Icon = SelveLor.Properties.Resources.FunExport;
            btn_Upload.labelText = "رفع";
            btn_Upload.Location = new Point(493, 488);
            btn_Upload.Name = "btn_Upload";
            btn_Upload.Size = new Size(60, 60);
            btn_Upload.TabIndex = 121;
            btn_Upload.Visible = false;
            btn_Upload.Click += new EventHandler(btn_Upload_Click);
            // btn_Save
            btn_Save.BackColor = Color.FromArgb(0, 0, 0);
            btn_Save.color = 1;
            btn_Save.Enable = true;
            btn_Save.Icon = SelveLor.Properties.Resources.FunSave;
            btn_Save.labelText = "حفظ";
            btn_Save.Location = new Point(810, 488);
            btn_Save.Name = "btn_Save";
            btn_Save.Size = new Size(60, 60);
            btn_Save.TabIndex = 70;
            btn_Save.Click += new EventHandler(btn_Save_Click);
            // btn_New
            btn_New.BackColor = Color.FromArgb(0, 0, 0);
            btn_New.color = 1;
            btn_New.Enable = true;
            btn_New.Icon = SelveLor.Properties.Resources.FunNew;
            btn_New.labelText = "جديد";
            btn_New.Location = new Point(650, 488);
            btn_New.Name = "btn_New";
            btn_New.Size = new Size(60, 60);
            btn_New.TabIndex = 2;
            btn_New.Click += new EventHandler(btn_New_Click);
            // btn_Print
            btn_Print.BackColor = Color.Gray;
            btn_Print.color = 1;
            btn_Print.Enable = false;
            btn_Print.Icon = SelveLor.Properties.Resources.FunPrint;
            btn_Print.labelText = "طباعة";
            btn_Print.Location = new Point(730, 488);
            btn_Print.Name = "btn_Print";
            btn_Print.Size = new Size(60, 60);
            btn_Print.TabIndex = 70;
            btn_Print.Click += new EventHandler(btn_Print_Click);
            // btn_Back
            btn_Back.BackColor = Color.FromArgb(0, 0, 0);
            btn_Back.color = 1;
            btn_Back.Enable = true;
            btn_Back.Icon = SelveLor.Properties.Resources.FunBack;
            btn_Back.labelText = "رجوع";
            btn_Back.Location = new Point(570, 488);
            btn_Back.Name = "btn_Back";
            btn_Back.Size = new Size(60, 60);
            btn_Back.TabIndex = 2;
            btn_Back.Click += new EventHandler(btn_Back_Click);
            // btn_SMS
            btn_SMS.BackColor = Color.Gray;
            btn_SMS.color = 1;
            btn_SMS.Enable = false;
            btn_SMS.Icon = SelveLor.Properties.Resources.Send;
            btn_SMS.labelText = "رسالة";
            btn_SMS.Location = new Point(570, 488);
            btn_SMS.Name = "btn_SMS";
            btn_SMS.Size = new Size(60, 60);
            btn_SMS.TabIndex = 116;
            btn_SMS.Visible = false;
            btn_SMS.Click += new EventHandler(btn_SMS_Click);
            // LabReports
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1277, 587);
            this.Controls.Add(lblItem);
            this.Controls.Add(lblCat);
            this.Controls.Add(PP);
            this.Name = "LabReports";
            this.Text = "ProductionTemplates";
            PP.ResumeLayout(false);
            P_Search.ResumeLayout(false);
            P_Search.PerformLayout();
            P1.ResumeLayout(false);
            PItemsAll.ResumeLayout(false);
            ((ISupportInitialize)Scroll_D).EndInit();
            ((ISupportInitialize)Scroll_U).EndInit();
            P_HIDE.ResumeLayout(false);
            P_dgv.ResumeLayout(false);
            P_dgv.PerformLayout();
            ((ISupportInitialize)dgv).EndInit();
            this.ResumeLayout(false);
        }

    }
}
