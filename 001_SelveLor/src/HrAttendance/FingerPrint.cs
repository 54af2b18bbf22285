/*
 * Windows Forms screen that enrolls and identifies fingerprints with the Suprema UFScanner and
 * UFMatcher libraries. The constructor sets up template buffers and then runs the refresh handler,
 * which releases and re-initializes the scanner manager, subscribes to scanner events and creates
 * the matcher. Enrollment captures a finger into the next free slot of the in-memory buffers and
 * saves that template on an Employee record. Identification reloads every stored template from
 * Employee, matches a fresh capture against them and shows the matching user ID. The scanner has
 * to be initialized first, and Uninit must run before the tab closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SelveLor.Style;
using Suprema;
using SelveLor.Classes;
using SelveLor.Welcome;

namespace SelveLor.HrAttendance
{
    public class FingerPrint : Form
    {
        // Fields
        private UFScannerManager m_ScannerManager;
        /// <summary>
        /// Created again on every refresh, so Identify always uses the matcher from the last
        /// refresh.
        /// </summary>
        private UFMatcher m_Matcher;
        /// <summary>
        /// Reused by every error path as the out target of GetErrorString, so it only holds the
        /// latest message.
        /// </summary>
        private string m_strError;
        /// <summary>
        /// Preallocated MAX_TEMPLATE_NUM buffers of MAX_TEMPLATE_SIZE bytes each, indexed by
        /// m_template_num; the matching size array holds the valid length of each buffer.
        /// </summary>
        private byte[][] m_template1;
        private int[] m_template_size1;
        /// <summary>
        /// Second template set, written only by the successNum != 0 branch of enrollment.
        /// </summary>
        private byte[][] m_template2;
        private int[] m_template_size2;
        /// <summary>
        /// Shared by enrollment and identification: enrollment treats it as the next free slot,
        /// while Identify overwrites it with the number of templates loaded from storage.
        /// </summary>
        private int m_template_num;
        /// <summary>
        /// Parallel to the template list loaded by Identify, so a match position indexes straight
        /// into it.
        /// </summary>
        private string[] m_UserID;
        /// <summary>
        /// Minimum extraction quality an enrollment capture must reach; set to 70 in the
        /// constructor.
        /// </summary>
        private int m_quality;

        // Constants
        private const int MAX_TEMPLATE_SIZE = 1024;
        private const int MAX_TEMPLATE_NUM = 50;
        private const int MAX_USERID_SIZE = 10;
        private const int MAX_TEMPLATE_INPUT_NUM = 4;
        private const int MAX_TEMPLATE_OUTPUT_NUM = 2;
        private const int FINGERDATA_COL_SERIAL = 0;
        private const int FINGERDATA_COL_USERID = 1;
        private const int FINGERDATA_COL_TEMPLATE1 = 2;
        private const int FINGERDATA_COL_TEMPLATE2 = 3;

        private CustomButton btn_Back;
        public Panel PP;
        private Panel P2;
        private Label LLL;
        private CustomButton btn_Refresh;
        private Label label1;
        private TextBox txt_Messages;
        private Button btn_Clear;
        private Label lbl_Status;
        private Button btn_Enroll;
        private PictureBox pbImageFrame;
        private Button Identify;
        private Label lbl_EmpName;
        private System.ComponentModel.IContainer components = null;


        public FingerPrint()
        {
            // Initialize UI components
            InitializeComponent();

            // These style calls run after InitializeComponent, so they replace the designer
            // colors, including the fixed button border colors.
            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P2, 1, 4);
            ControlsStyle.HeaderLabelStyle(LLL, P2);

            lbl_Status.BackColor = ControlsStyle.getColor(2, 0);
            lbl_EmpName.BackColor = ControlsStyle.getColor(2, 0);
            Identify.FlatAppearance.BorderColor = btn_Clear.FlatAppearance.BorderColor = btn_Enroll.FlatAppearance.BorderColor = ControlsStyle.getColor(2, 0);

            // Initialize data members
            m_template1 = new byte[MAX_TEMPLATE_NUM][];
            m_template2 = new byte[MAX_TEMPLATE_NUM][];
            // All 50 slots get their full 1024-byte buffers up front, which lets ExtractEx write
            // into a slot without allocating.
            for (int i = 0; i < MAX_TEMPLATE_NUM; i++)
            {
                m_template1[i] = new byte[MAX_TEMPLATE_SIZE];
                m_template2[i] = new byte[MAX_TEMPLATE_SIZE];
            }
            m_template_size1 = new int[MAX_TEMPLATE_NUM];
            m_template_size2 = new int[MAX_TEMPLATE_NUM];
            m_template_num = 0;
            m_UserID = new string[MAX_TEMPLATE_NUM];

            m_quality = 70;

            // Initialize UFScannerManager
            m_ScannerManager = new UFScannerManager(this);
            // Runs the same Uninit, Init, subscribe and matcher setup sequence as the Refresh
            // button.
            btn_Refresh_Click(null, null);
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            // Releases the scanner and removes the event handler before the tab is closed.
            Uninit();
            StartForm.myHome.TabClose(false, null);
        }

        /// <summary>
        /// Releases the scanner manager and unsubscribes ScannerEvent only when Uninit reports OK;
        /// otherwise it just logs the error text. The wait cursor covers the blocking call.
        /// </summary>
        private void Uninit()
        {
            Cursor.Current = Cursors.WaitCursor;
            UFS_STATUS status = m_ScannerManager.Uninit();
            Cursor.Current = this.Cursor;

            if (status == UFS_STATUS.OK)
            {
                txt_Messages.AppendText("UFScanner Uninit: OK");
                m_ScannerManager.ScannerEvent -= new UFS_SCANNER_PROC(this.ScannerEvent);
            }
            else
            {
                UFScanner.GetErrorString(status, out m_strError);
                txt_Messages.AppendText("UFScanner Uninit: " + m_strError);
            }
        }

        private void btn_Refresh_Click(object sender, EventArgs e)
        {
            // Uninit runs first so that a repeated refresh does not stack a second ScannerEvent
            // subscription on top of the one from the earlier Init.
            Uninit();

            Cursor.Current = Cursors.WaitCursor;
            // Initialize UFScanner
            UFS_STATUS status = m_ScannerManager.Init();
            if (status == UFS_STATUS.OK)
                txt_Messages.AppendText("UFScanner Init: OK");
            else
            {
                UFScanner.GetErrorString(status, out m_strError);
                txt_Messages.AppendText("UFScanner Init: " + m_strError);
                Cursor.Current = this.Cursor;
                // On init failure the handler returns before subscribing to events or creating the
                // matcher, so m_Matcher keeps whatever value it had.
                return;
            }

            m_ScannerManager.ScannerEvent += new UFS_SCANNER_PROC(this.ScannerEvent);

            int numScanners = m_ScannerManager.Scanners.Count;
            txt_Messages.AppendText("UFScanner GetScannerNumber: " + numScanners);
            UpdateScannerList();

            // Initialize UFMatcher
            m_Matcher = new UFMatcher();
            // A failed matcher init shows the employee-name label as a warning; a successful one
            // hides it.
            if (m_Matcher.InitResult == UFM_STATUS.OK)
            {
                txt_Messages.AppendText("UFMatcher Init: OK");
                lbl_EmpName.Visible = false;
            }
            else
            {
                UFMatcher.GetErrorString(m_Matcher.InitResult, out m_strError);
                txt_Messages.AppendText("UFMatcher Init: " + m_strError);
                lbl_EmpName.Visible = true;
                lbl_EmpName.Text = "تأكد من توصيل البصمة";
            }
            Cursor.Current = this.Cursor;
        }

        /// <summary>
        /// Rebuilds the scanner list whether the sensor was switched on or off.
        /// </summary>
        public void ScannerEvent(object sender, UFScannerManagerScannerEventArgs e)
        {

            if (e.SensorOn == true)
            {
                UpdateScannerList();
            }
            else
            {
                UpdateScannerList();
            }
        }

        /// <summary>
        /// Logs each scanner's serial and overwrites the status label on every pass, so the label
        /// ends up showing only the last scanner, for example "1: SFR300 &lt;id&gt;" with two
        /// scanners. With no scanners the label stays empty.
        /// </summary>
        private void UpdateScannerList()
        {
            int numScanners = m_ScannerManager.Scanners.Count;
            lbl_Status.Text = "";
            for (int i = 0; i < numScanners; i++)
            {
                UFScanner scanner = m_ScannerManager.Scanners[i];
                txt_Messages.AppendText("Scanner " + i + " serial: " + scanner.Serial);
                UFS_SCANNER_TYPE type = scanner.ScannerType;
                string strType;
                string strId = scanner.ID;
                GetScannerTypeString(type, out strType);
                string item = i.ToString() + ": " + strType + " " + strId;
                lbl_Status.Text = item;
            }
        }

        private void btn_Clear_Click(object sender, EventArgs e)
        {
            txt_Messages.Text = "";
        }

        private void GetScannerTypeString(UFS_SCANNER_TYPE ScannerType, out string strScannerType)
        {
            // Types not listed here come out as "Error".
            if (ScannerType == UFS_SCANNER_TYPE.SFR200)
                strScannerType = "SFR200";
            else if (ScannerType == UFS_SCANNER_TYPE.SFR300)
                strScannerType = "SFR300";
            else if (ScannerType == UFS_SCANNER_TYPE.SFR300v2)
                strScannerType = "SFR300v2";
            else if (ScannerType == UFS_SCANNER_TYPE.BIOMINI_PLUS)
                strScannerType = "BioMini Plus";
            else if (ScannerType == UFS_SCANNER_TYPE.BIOMINI_SLIM)
                strScannerType = "BioMini SLIM";
            else
                strScannerType = "Error";
        }

        /// <summary>
        /// Always takes the first scanner in the manager's list; the false branch runs only when
        /// that entry is null, and it then shows the connect prompt.
        /// </summary>
        private bool GetGetCurrentScanner(out UFScanner Scanner)
        {
            Scanner = m_ScannerManager.Scanners[0];
            if (Scanner != null)
            {
                return true;
            }
            else
            {
                lbl_EmpName.Text = "قم بتوصيل البصمة";
                lbl_EmpName.Visible = true;
                txt_Messages.AppendText("Selected Scanner is not connected");
                return false;
            }
        }

        private void btn_Enroll_Click(object sender, EventArgs e)
        {
            UFScanner Scanner;
            UFS_STATUS status;
            Emp_Name emp_name_Form;
            int quality;
            int successNum = 0;

            // The scanner check runs before the user dialog, so no ID is asked for when no scanner
            // is connected.
            if (!GetGetCurrentScanner(out Scanner))
                return;
            // The same template type value is set on the scanner here and on both the scanner and
            // the matcher in Identify.
            Scanner.nTemplateType = 2002;
            emp_name_Form = new Emp_Name();

            txt_Messages.AppendText("Input user data");
            if (emp_name_Form.ShowDialog(this) != DialogResult.OK)
            {
                txt_Messages.AppendText("User data input is cancelled by user");
                return;
            }

            this.Refresh();
            // Clearing the buffer before capture keeps DrawCapturedImage from showing an earlier
            // image.
            Scanner.ClearCaptureImageBuffer();
            txt_Messages.AppendText("Place Finger");
            // Repeats the capture until it gets a template of good enough quality or an extraction
            // error-free result; a capture failure or full memory ends the loop.
            while (true)
            {
                status = Scanner.CaptureSingleImage();
                if (status != UFS_STATUS.OK)
                {
                    UFScanner.GetErrorString(status, out m_strError);
                    txt_Messages.AppendText("UFScanner CaptureSingleImage: " + m_strError);
                    return;
                }

                // The check uses m_template_num + 1, so enrollment stops once 49 slots are used,
                // and the last of the 50 slots is never filled.
                if (m_template_num + 1 >= MAX_TEMPLATE_NUM)
                {
                    txt_Messages.AppendText("Template memory is full");
                    return;
                }

                // successNum is still 0 on the first pass, and the method returns after its first
                // success, so this branch picks the first template set.
                if (successNum == 0)
                    status = Scanner.ExtractEx(MAX_TEMPLATE_SIZE, m_template1[m_template_num], out m_template_size1[m_template_num], out quality);
                else
                    status = Scanner.ExtractEx(MAX_TEMPLATE_SIZE, m_template2[m_template_num], out m_template_size2[m_template_num], out quality);

                // The image is drawn whether extraction succeeded or not.
                DrawCapturedImage(Scanner);

                if (status == UFS_STATUS.OK)
                {
                    // A capture below m_quality, for example Q:55 against 70, shows the retry
                    // message and loops for a new capture without saving.
                    if (quality < m_quality)
                    {

                        lbl_EmpName.Text = "أعد المحاولة : دقة البصمة منخفضة";
                        lbl_EmpName.Visible = true;

                        txt_Messages.AppendText("Too low quality [Q:" + quality.ToString() + "]");
                        continue;
                    }
                    else
                    {
                        lbl_EmpName.Visible = false;
                    }

                    Employee emp = new Employee();
                    // The dialog's UserID is looked up as an account; when no account or employee
                    // ID is found, an empty string is passed to retreiveEmployee.
                    emp.retreiveEmployee(Classes.Accounts.GetAccountByAccountId(emp_name_Form.UserID)?.EmployeeId ?? "", null);

                    // The template bytes and size saved on the employee come from the slot just
                    // filled by ExtractEx.
                    emp.fingerprint = m_template1[m_template_num];
                    emp.fingersize = m_template_size1[m_template_num];
                    emp.update();
                    
                    successNum++;
                    txt_Messages.AppendText("Enrollment success (No." + m_template_num.ToString() + ") [Q:" + quality.ToString() + "]");
                    // The slot counter moves forward only after a successful save, so a failed
                    // attempt reuses the same slot.
                    m_template_num++;
                    return;
                }
                else
                {
                    UFScanner.GetErrorString(status, out m_strError);
                    txt_Messages.AppendText("UFScanner Extract: " + m_strError);
                }
            }
        }

        /// <summary>
        /// Draws the scanner's capture buffer straight onto the picture box surface, scaled to its
        /// full client rectangle; the finally block disposes the Graphics even if drawing throws.
        /// </summary>
        private void DrawCapturedImage(UFScanner Scanner)
        {
            Graphics graphics = this.pbImageFrame.CreateGraphics();
            Rectangle r = new Rectangle(0, 0, this.pbImageFrame.Width, this.pbImageFrame.Height);
            try
            {
                Scanner.DrawCaptureImageBuffer(graphics, r, false);
            }
            finally
            {
                graphics.Dispose();
            }
        }

        /// <summary>
        /// Each call reloads every stored template, so enrollments made since the last call are
        /// included.
        /// </summary>
        private void Identify_Click(object sender, EventArgs e)
        {
            UFScanner Scanner;
            UFS_STATUS status;
            UFM_STATUS Mstatus;
            byte[] pbTemplate = new byte[MAX_TEMPLATE_SIZE];
            int nTemplateSize, quality, nMatchPosition;


            byte[][] templates;
            int[] sizes;
            Employee employee = new Employee();
            // The result array is read by position: templates at index 0, sizes at 1 and user IDs
            // at 2, all parallel.
            object[] results = employee.retreiveAllTemplatesAndSize();
            templates = (byte[][])results[0];
            sizes = (int[])results[1];
            m_UserID = (string[])results[2];
            m_template_num = templates.Length;

            int[] MatchPositions = new int[m_template_num];
            int nMatchTemplateNum = m_template_num;


            if (!GetGetCurrentScanner(out Scanner))
                return;

            Scanner.ClearCaptureImageBuffer();
            txt_Messages.AppendText("Place Finger");
            status = Scanner.CaptureSingleImage();
            // Only one capture is tried; unlike enrollment, a failure here is not retried and no
            // quality threshold is applied.
            if (status != UFS_STATUS.OK)
            {
                UFScanner.GetErrorString(status, out m_strError);
                txt_Messages.AppendText("UFScanner CaptureSingleImage: " + m_strError);
                return;
            }

            Scanner.nTemplateType = 2002;
            status = Scanner.ExtractEx(MAX_TEMPLATE_SIZE, pbTemplate, out nTemplateSize, out quality);
            if (status == UFS_STATUS.OK)
                this.DrawCapturedImage(Scanner);
            else
            {
                UFScanner.GetErrorString(status, out m_strError);
                txt_Messages.AppendText("UFScanner ExtractEx: " + m_strError);
                return;
            }


            m_Matcher.nTemplateType = 2002;

            Cursor.Current = Cursors.WaitCursor;
            // Compares the new template against all nMatchTemplateNum stored templates and returns
            // the index of the match, or -1 when none matches.
            Mstatus = m_Matcher.Identify(pbTemplate, nTemplateSize, templates, sizes, nMatchTemplateNum, 5000, out nMatchPosition);
            Cursor.Current = this.Cursor;

            // A matcher error, a match and no match each set a different label text; the label is
            // made visible only when there is a match.
            if (Mstatus != UFM_STATUS.OK)
            {
                UFMatcher.GetErrorString(Mstatus, out m_strError);
                txt_Messages.AppendText("UFMatcher Identify: " + m_strError);
                lbl_EmpName.Text = "الرجاء أعد المحاولة";
            }
            else if (nMatchPosition != -1)
            {
                // nMatchPosition indexes m_UserID because it runs parallel to the templates array
                // passed to Identify.
                txt_Messages.AppendText("Identification succeed (ID." + m_UserID[nMatchPosition] + ")");
                lbl_EmpName.Visible = true;
                lbl_EmpName.Text = m_UserID[nMatchPosition];
            }
            else
            {
                txt_Messages.AppendText("Identification failed");
                lbl_EmpName.Text = "الفحص خاطئ";
            }
        }

        /// <summary>
        /// Disposes the designer container; it does not release the scanner, which is done by
        /// Uninit in the back handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: an outer panel PP holds the header label, the content panel P2 and
        /// the refresh and back buttons, and P2 holds the image frame, message box, status and name
        /// labels and the enroll, identify and clear buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.LLL = new System.Windows.Forms.Label();
            this.P2 = new System.Windows.Forms.Panel();
            this.Identify = new System.Windows.Forms.Button();
            this.pbImageFrame = new System.Windows.Forms.PictureBox();
            this.btn_Enroll = new System.Windows.Forms.Button();
            this.btn_Clear = new System.Windows.Forms.Button();
            this.lbl_EmpName = new System.Windows.Forms.Label();
            this.lbl_Status = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Messages = new System.Windows.Forms.TextBox();
            this.btn_Refresh = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImageFrame)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.btn_Refresh);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            // 
            // LLL
            // 
            this.LLL.Location = new System.Drawing.Point(355, 13);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(180, 24);
            this.LLL.TabIndex = 8;
            this.LLL.Text = "قراءة البصمة";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P2
            // 
            this.P2.Controls.Add(this.Identify);
            this.P2.Controls.Add(this.pbImageFrame);
            this.P2.Controls.Add(this.btn_Enroll);
            this.P2.Controls.Add(this.btn_Clear);
            this.P2.Controls.Add(this.lbl_EmpName);
            this.P2.Controls.Add(this.lbl_Status);
            this.P2.Controls.Add(this.label1);
            this.P2.Controls.Add(this.txt_Messages);
            this.P2.Location = new System.Drawing.Point(20, 20);
            this.P2.Name = "P2";
            this.P2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.P2.Size = new System.Drawing.Size(850, 447);
            this.P2.TabIndex = 1;
            // 
            // Identify
            // 
            this.Identify.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Identify.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.Identify.FlatAppearance.BorderSize = 4;
            this.Identify.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Identify.Location = new System.Drawing.Point(381, 316);
            this.Identify.Name = "Identify";
            this.Identify.Size = new System.Drawing.Size(85, 51);
            this.Identify.TabIndex = 6;
            this.Identify.Text = "فحص";
            this.Identify.UseVisualStyleBackColor = true;
            this.Identify.Click += new System.EventHandler(this.Identify_Click);
            // 
            // pbImageFrame
            // 
            this.pbImageFrame.Location = new System.Drawing.Point(58, 80);
            this.pbImageFrame.Name = "pbImageFrame";
            this.pbImageFrame.Size = new System.Drawing.Size(274, 230);
            this.pbImageFrame.TabIndex = 5;
            this.pbImageFrame.TabStop = false;
            // 
            // btn_Enroll
            // 
            this.btn_Enroll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Enroll.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btn_Enroll.FlatAppearance.BorderSize = 4;
            this.btn_Enroll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Enroll.Location = new System.Drawing.Point(472, 317);
            this.btn_Enroll.Name = "btn_Enroll";
            this.btn_Enroll.Size = new System.Drawing.Size(353, 50);
            this.btn_Enroll.TabIndex = 4;
            this.btn_Enroll.Text = "إضافة جديد";
            this.btn_Enroll.UseVisualStyleBackColor = true;
            this.btn_Enroll.Click += new System.EventHandler(this.btn_Enroll_Click);
            // 
            // btn_Clear
            // 
            this.btn_Clear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Clear.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btn_Clear.FlatAppearance.BorderSize = 4;
            this.btn_Clear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Clear.Location = new System.Drawing.Point(381, 80);
            this.btn_Clear.Name = "btn_Clear";
            this.btn_Clear.Size = new System.Drawing.Size(85, 230);
            this.btn_Clear.TabIndex = 3;
            this.btn_Clear.Text = "مسح";
            this.btn_Clear.UseVisualStyleBackColor = true;
            this.btn_Clear.Click += new System.EventHandler(this.btn_Clear_Click);
            // 
            // lbl_EmpName
            // 
            this.lbl_EmpName.Location = new System.Drawing.Point(61, 320);
            this.lbl_EmpName.Name = "lbl_EmpName";
            this.lbl_EmpName.Size = new System.Drawing.Size(274, 43);
            this.lbl_EmpName.TabIndex = 2;
            this.lbl_EmpName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_EmpName.Visible = false;
            // 
            // lbl_Status
            // 
            this.lbl_Status.Location = new System.Drawing.Point(58, 34);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Size = new System.Drawing.Size(274, 43);
            this.lbl_Status.TabIndex = 2;
            this.lbl_Status.Text = "الحالة";
            this.lbl_Status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(728, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "الحالة";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Messages
            // 
            this.txt_Messages.Location = new System.Drawing.Point(472, 80);
            this.txt_Messages.Multiline = true;
            this.txt_Messages.Name = "txt_Messages";
            this.txt_Messages.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Messages.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_Messages.Size = new System.Drawing.Size(353, 231);
            this.txt_Messages.TabIndex = 0;
            // 
            // btn_Refresh
            // 
            this.btn_Refresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Refresh.color = 1;
            this.btn_Refresh.Enable = true;
            this.btn_Refresh.Icon = global::SelveLor.Properties.Resources.Refresh;
            this.btn_Refresh.labelText = "تحديث";
            this.btn_Refresh.Location = new System.Drawing.Point(810, 488);
            this.btn_Refresh.Name = "btn_Refresh";
            this.btn_Refresh.Size = new System.Drawing.Size(60, 60);
            this.btn_Refresh.TabIndex = 9;
            this.btn_Refresh.Click += new System.EventHandler(this.btn_Refresh_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(730, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 0;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // FingerPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(919, 611);
            this.Controls.Add(this.PP);
            this.Name = "FingerPrint";
            this.Text = "FingerPrint";
            this.PP.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            this.P2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImageFrame)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
