namespace SelveLor.Money
{
    public partial class InOut
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support 
        /// do not use code editor to modify
        /// the contents of this method. 
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.PRINTCLK = new System.Windows.Forms.Button();
            this.SAVECLK = new System.Windows.Forms.Button();
            this.report = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btn_Print = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_New = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.LLL = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.lbl_UserId = new System.Windows.Forms.Label();
            this.L_UserStr = new System.Windows.Forms.Label();
            this.txt_UserName = new System.Windows.Forms.TextBox();
            this.lbl_Curr1 = new System.Windows.Forms.Label();
            this.lbl_AccountID = new System.Windows.Forms.Label();
            this.lbl_Project = new System.Windows.Forms.Label();
            this.LProject = new System.Windows.Forms.Label();
            this.L_Date = new System.Windows.Forms.Label();
            this.txt_Date1 = new System.Windows.Forms.DateTimePicker();
            this.L_Curr2 = new System.Windows.Forms.Label();
            this.L_Curr1 = new System.Windows.Forms.Label();
            this.txt_Curr2 = new System.Windows.Forms.TextBox();
            this.txt_Curr1 = new System.Windows.Forms.TextBox();
            this.L01 = new System.Windows.Forms.Label();
            this.txt_AccountString = new System.Windows.Forms.TextBox();
            this.tbManualNumber = new System.Windows.Forms.TextBox();
            this.LManualNumber = new System.Windows.Forms.Label();
            this.txt_Project = new System.Windows.Forms.TextBox();
            this.PTotal = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_TotalPrevious = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TotalOut = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TotalIn = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbl_NumSelChk = new System.Windows.Forms.Label();
            this.L_SearchChk = new System.Windows.Forms.Label();
            this.txt_SearchChk = new System.Windows.Forms.TextBox();
            this.txt_CheckReader = new System.Windows.Forms.TextBox();
            this.btn_PrintCheckTemplate = new System.Windows.Forms.Button();
            this.PImages = new System.Windows.Forms.Panel();
            this.btnDeleteSelectedImage = new System.Windows.Forms.Button();
            this.lv_files = new System.Windows.Forms.ListView();
            this.btnOpenImages = new System.Windows.Forms.Button();
            this.btn_AddImage = new System.Windows.Forms.Button();
            this.lvImages = new System.Windows.Forms.ListView();
            this.P5 = new System.Windows.Forms.Panel();
            this.txt_Rassed = new System.Windows.Forms.Label();
            this.txt_ResVal = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lbl_CurrConv = new System.Windows.Forms.Label();
            this.txt_CurrConv = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txt_CurrType2 = new System.Windows.Forms.TextBox();
            this.P6 = new System.Windows.Forms.Panel();
            this.txt_threshold = new System.Windows.Forms.TextBox();
            this.lbl_NoteReport = new System.Windows.Forms.Label();
            this.txt_NoteReport = new System.Windows.Forms.TextBox();
            this.lbl_Note = new System.Windows.Forms.Label();
            this.txt_Note = new System.Windows.Forms.TextBox();
            this.P_Cash = new System.Windows.Forms.Panel();
            this.lblBox1 = new System.Windows.Forms.Label();
            this.txtBox1 = new System.Windows.Forms.TextBox();
            this.label_Box1 = new System.Windows.Forms.Label();
            this.txt_CashValue = new System.Windows.Forms.TextBox();
            this.lbl_CashValue = new System.Windows.Forms.Label();
            this.P_Check = new System.Windows.Forms.Panel();
            this.lblBox2 = new System.Windows.Forms.Label();
            this.txtBox2 = new System.Windows.Forms.TextBox();
            this.label_Box2 = new System.Windows.Forms.Label();
            this.lbl_Totalcheck = new System.Windows.Forms.Label();
            this.txt_Totalcheck = new System.Windows.Forms.TextBox();
            this.P_Discount = new System.Windows.Forms.Panel();
            this.lblBox3 = new System.Windows.Forms.Label();
            this.txtBox3 = new System.Windows.Forms.TextBox();
            this.label_Box3 = new System.Windows.Forms.Label();
            this.txt_DiscountValue = new System.Windows.Forms.TextBox();
            this.lbl_DiscountValue = new System.Windows.Forms.Label();
            this.P_OutPersonal = new System.Windows.Forms.Panel();
            this.lblBox4 = new System.Windows.Forms.Label();
            this.txtBox4 = new System.Windows.Forms.TextBox();
            this.label_Box4 = new System.Windows.Forms.Label();
            this.txt_PersonalAccount = new System.Windows.Forms.TextBox();
            this.lbl_PersonalAccount = new System.Windows.Forms.Label();
            this.P_Fratta = new System.Windows.Forms.Panel();
            this.lbl_FrattaId = new System.Windows.Forms.Label();
            this.txt_AccStrFratta = new System.Windows.Forms.TextBox();
            this.LFrattaStrAcc = new System.Windows.Forms.Label();
            this.txt_FrattaValue = new System.Windows.Forms.TextBox();
            this.LFrattaVal = new System.Windows.Forms.Label();
            this.P_Visa = new System.Windows.Forms.Panel();
            this.LVisaValue = new System.Windows.Forms.Label();
            this.lbl_VisaId = new System.Windows.Forms.Label();
            this.txt_VisaValue = new System.Windows.Forms.TextBox();
            this.txt_AccStrVisa = new System.Windows.Forms.TextBox();
            this.LVisaStrAcc = new System.Windows.Forms.Label();
            this.P_Tab3 = new System.Windows.Forms.Panel();
            this.dgv_AvailableCheck = new System.Windows.Forms.DataGridView();
            this.label6 = new System.Windows.Forms.Label();
            this.P4 = new System.Windows.Forms.Panel();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.P3 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.btn_PrintOutChE1 = new System.Windows.Forms.Button();
            this.btn_PrintOutChE = new System.Windows.Forms.Button();
            this.btn_PrintOutCh1 = new System.Windows.Forms.Button();
            this.btn_PrintOutCh = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.lbl_TotalChecks = new System.Windows.Forms.Label();
            this.lbl_TotalNoChecksUsed = new System.Windows.Forms.Label();
            this.LineLabel = new System.Windows.Forms.Label();
            this.Scroll_D = new System.Windows.Forms.PictureBox();
            this.Scroll_U = new System.Windows.Forms.PictureBox();
            this.P2 = new System.Windows.Forms.Panel();
            this.ImageCheck = new System.Windows.Forms.PictureBox();
            this.ImageCheck1 = new System.Windows.Forms.PictureBox();
            this.P_LC = new System.Windows.Forms.Panel();
            this.LC3 = new System.Windows.Forms.Label();
            this.LC6 = new System.Windows.Forms.Label();
            this.LC4 = new System.Windows.Forms.Label();
            this.LC8 = new System.Windows.Forms.Label();
            this.LC7 = new System.Windows.Forms.Label();
            this.LC5 = new System.Windows.Forms.Label();
            this.LC2 = new System.Windows.Forms.Label();
            this.LC1 = new System.Windows.Forms.Label();
            this.pBox_ShowImage = new System.Windows.Forms.PictureBox();
            this.LogClick = new System.Windows.Forms.Button();
            this.P_Print = new System.Windows.Forms.Panel();
            this.btn_Print2 = new System.Windows.Forms.Button();
            this.btn_Print1 = new System.Windows.Forms.Button();
            this.Pic_Image = new System.Windows.Forms.PictureBox();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            this.PTotal.SuspendLayout();
            this.panel2.SuspendLayout();
            this.PImages.SuspendLayout();
            this.P5.SuspendLayout();
            this.P6.SuspendLayout();
            this.P_Cash.SuspendLayout();
            this.P_Check.SuspendLayout();
            this.P_Discount.SuspendLayout();
            this.P_OutPersonal.SuspendLayout();
            this.P_Fratta.SuspendLayout();
            this.P_Visa.SuspendLayout();
            this.P_Tab3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_AvailableCheck)).BeginInit();
            this.P4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.P3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCheck1)).BeginInit();
            this.P_LC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_ShowImage)).BeginInit();
            this.P_Print.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Image)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.AccessibleDescription = "InOut";
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.PRINTCLK);
            this.PP.Controls.Add(this.SAVECLK);
            this.PP.Controls.Add(this.report);
            this.PP.Controls.Add(this.btn_Print);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_New);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.PTotal);
            this.PP.Controls.Add(this.panel2);
            this.PP.Controls.Add(this.LogClick);
            this.PP.Controls.Add(this.P_Print);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Margin = new System.Windows.Forms.Padding(4);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(1187, 698);
            this.PP.TabIndex = 4;
            this.PP.Tag = "InOut";
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            this.PP.Resize += new System.EventHandler(this.PP_Resize);
            // 
            // PRINTCLK
            // 
            this.PRINTCLK.Location = new System.Drawing.Point(0, 0);
            this.PRINTCLK.Margin = new System.Windows.Forms.Padding(4);
            this.PRINTCLK.Name = "PRINTCLK";
            this.PRINTCLK.Size = new System.Drawing.Size(0, 0);
            this.PRINTCLK.TabIndex = 101;
            this.PRINTCLK.UseVisualStyleBackColor = true;
            this.PRINTCLK.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // SAVECLK
            // 
            this.SAVECLK.Location = new System.Drawing.Point(0, 0);
            this.SAVECLK.Margin = new System.Windows.Forms.Padding(4);
            this.SAVECLK.Name = "SAVECLK";
            this.SAVECLK.Size = new System.Drawing.Size(0, 0);
            this.SAVECLK.TabIndex = 100;
            this.SAVECLK.UseVisualStyleBackColor = true;
            this.SAVECLK.Click += new System.EventHandler(this.SAVECLK_Click);
            // 
            // report
            // 
            this.report.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.report.DocumentMapWidth = 98;
            this.report.Location = new System.Drawing.Point(27, 25);
            this.report.Margin = new System.Windows.Forms.Padding(4);
            this.report.Name = "report";
            this.report.ServerReport.BearerToken = null;
            this.report.Size = new System.Drawing.Size(133, 123);
            this.report.TabIndex = 99;
            this.report.Visible = false;
            this.report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.FullPage;
            // 
            // btn_Print
            // 
            this.btn_Print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Print.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Print.color = SelveLor.Style.CustomButton.colorType.Green;
            this.btn_Print.Enable = true;
            this.btn_Print.Icon = global::SelveLor.Properties.Resources.FunPrint;
            this.btn_Print.labelText = "طباعة";
            this.btn_Print.Location = new System.Drawing.Point(867, 601);
            this.btn_Print.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(80, 74);
            this.btn_Print.TabIndex = 98;
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = SelveLor.Style.CustomButton.colorType.Green;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(760, 601);
            this.btn_Back.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(80, 74);
            this.btn_Back.TabIndex = 97;
            this.btn_Back.Click += new System.EventHandler(this.FunBack);
            // 
            // btn_New
            // 
            this.btn_New.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_New.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_New.color = SelveLor.Style.CustomButton.colorType.Green;
            this.btn_New.Enable = true;
            this.btn_New.Icon = global::SelveLor.Properties.Resources.FunNew;
            this.btn_New.labelText = "جديد";
            this.btn_New.Location = new System.Drawing.Point(973, 601);
            this.btn_New.Margin = new System.Windows.Forms.Padding(4);
            this.btn_New.Name = "btn_New";
            this.btn_New.Size = new System.Drawing.Size(80, 74);
            this.btn_New.TabIndex = 96;
            this.btn_New.Click += new System.EventHandler(this.btn_New_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Save.color = SelveLor.Style.CustomButton.colorType.Green;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = global::SelveLor.Properties.Resources.FunSave;
            this.btn_Save.labelText = "حفظ";
            this.btn_Save.Location = new System.Drawing.Point(1080, 601);
            this.btn_Save.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(80, 74);
            this.btn_Save.TabIndex = 95;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // LLL
            // 
            this.LLL.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LLL.Location = new System.Drawing.Point(420, 11);
            this.LLL.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(400, 25);
            this.LLL.TabIndex = 93;
            this.LLL.Text = "FormHeader";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // P1
            // 
            this.P1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P1.Controls.Add(this.lbl_UserId);
            this.P1.Controls.Add(this.L_UserStr);
            this.P1.Controls.Add(this.txt_UserName);
            this.P1.Controls.Add(this.lbl_Curr1);
            this.P1.Controls.Add(this.lbl_AccountID);
            this.P1.Controls.Add(this.lbl_Project);
            this.P1.Controls.Add(this.LProject);
            this.P1.Controls.Add(this.L_Date);
            this.P1.Controls.Add(this.txt_Date1);
            this.P1.Controls.Add(this.L_Curr2);
            this.P1.Controls.Add(this.L_Curr1);
            this.P1.Controls.Add(this.txt_Curr2);
            this.P1.Controls.Add(this.txt_Curr1);
            this.P1.Controls.Add(this.L01);
            this.P1.Controls.Add(this.txt_AccountString);
            this.P1.Controls.Add(this.tbManualNumber);
            this.P1.Controls.Add(this.LManualNumber);
            this.P1.Controls.Add(this.txt_Project);
            this.P1.Location = new System.Drawing.Point(27, 25);
            this.P1.Margin = new System.Windows.Forms.Padding(4);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(1133, 108);
            this.P1.TabIndex = 7;
            // 
            // lbl_UserId
            // 
            this.lbl_UserId.BackColor = System.Drawing.Color.Transparent;
            this.lbl_UserId.Location = new System.Drawing.Point(59, 9);
            this.lbl_UserId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_UserId.Name = "lbl_UserId";
            this.lbl_UserId.Size = new System.Drawing.Size(65, 25);
            this.lbl_UserId.TabIndex = 97;
            this.lbl_UserId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_UserId.Visible = false;
            // 
            // L_UserStr
            // 
            this.L_UserStr.BackColor = System.Drawing.Color.Transparent;
            this.L_UserStr.Location = new System.Drawing.Point(120, 9);
            this.L_UserStr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L_UserStr.Name = "L_UserStr";
            this.L_UserStr.Size = new System.Drawing.Size(119, 25);
            this.L_UserStr.TabIndex = 96;
            this.L_UserStr.Text = "المستخدم";
            this.L_UserStr.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.L_UserStr.Visible = false;
            // 
            // txt_UserName
            // 
            this.txt_UserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_UserName.Location = new System.Drawing.Point(59, 34);
            this.txt_UserName.Margin = new System.Windows.Forms.Padding(4);
            this.txt_UserName.MaxLength = 200;
            this.txt_UserName.Name = "txt_UserName";
            this.txt_UserName.Size = new System.Drawing.Size(174, 22);
            this.txt_UserName.TabIndex = 98;
            this.txt_UserName.Visible = false;
            // 
            // lbl_Curr1
            // 
            this.lbl_Curr1.Location = new System.Drawing.Point(625, 21);
            this.lbl_Curr1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Curr1.Name = "lbl_Curr1";
            this.lbl_Curr1.Size = new System.Drawing.Size(37, 28);
            this.lbl_Curr1.TabIndex = 93;
            this.lbl_Curr1.Visible = false;
            this.lbl_Curr1.TextChanged += new System.EventHandler(this.lbl_Curr1_TextChanged);
            // 
            // lbl_AccountID
            // 
            this.lbl_AccountID.BackColor = System.Drawing.Color.Transparent;
            this.lbl_AccountID.Location = new System.Drawing.Point(815, 41);
            this.lbl_AccountID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_AccountID.Name = "lbl_AccountID";
            this.lbl_AccountID.Size = new System.Drawing.Size(124, 25);
            this.lbl_AccountID.TabIndex = 92;
            this.lbl_AccountID.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_AccountID.TextChanged += new System.EventHandler(this.Money_TextChanged);
            // 
            // lbl_Project
            // 
            this.lbl_Project.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Project.Location = new System.Drawing.Point(293, 41);
            this.lbl_Project.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Project.Name = "lbl_Project";
            this.lbl_Project.Size = new System.Drawing.Size(65, 25);
            this.lbl_Project.TabIndex = 91;
            this.lbl_Project.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // LProject
            // 
            this.LProject.BackColor = System.Drawing.Color.Transparent;
            this.LProject.Location = new System.Drawing.Point(355, 41);
            this.LProject.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LProject.Name = "LProject";
            this.LProject.Size = new System.Drawing.Size(119, 25);
            this.LProject.TabIndex = 90;
            this.LProject.Text = "المشروع";
            this.LProject.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // L_Date
            // 
            this.L_Date.BackColor = System.Drawing.Color.Transparent;
            this.L_Date.Location = new System.Drawing.Point(145, 41);
            this.L_Date.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L_Date.Name = "L_Date";
            this.L_Date.Size = new System.Drawing.Size(113, 25);
            this.L_Date.TabIndex = 88;
            this.L_Date.Text = "تاريخ القيد";
            this.L_Date.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Date1
            // 
            this.txt_Date1.CustomFormat = "tt mm:hh       yyyy-MM-dd";
            this.txt_Date1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date1.Location = new System.Drawing.Point(25, 66);
            this.txt_Date1.Margin = new System.Windows.Forms.Padding(4);
            this.txt_Date1.Name = "txt_Date1";
            this.txt_Date1.Size = new System.Drawing.Size(228, 22);
            this.txt_Date1.TabIndex = 4;
            this.txt_Date1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Date1_KeyDown);
            // 
            // L_Curr2
            // 
            this.L_Curr2.BackColor = System.Drawing.Color.Transparent;
            this.L_Curr2.Location = new System.Drawing.Point(505, 41);
            this.L_Curr2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L_Curr2.Name = "L_Curr2";
            this.L_Curr2.Size = new System.Drawing.Size(119, 25);
            this.L_Curr2.TabIndex = 86;
            this.L_Curr2.Text = "قيمة العملة";
            this.L_Curr2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // L_Curr1
            // 
            this.L_Curr1.BackColor = System.Drawing.Color.Transparent;
            this.L_Curr1.Location = new System.Drawing.Point(625, 41);
            this.L_Curr1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L_Curr1.Name = "L_Curr1";
            this.L_Curr1.Size = new System.Drawing.Size(145, 25);
            this.L_Curr1.TabIndex = 85;
            this.L_Curr1.Text = "عملة القيد";
            this.L_Curr1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Curr2
            // 
            this.txt_Curr2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Curr2.Location = new System.Drawing.Point(505, 66);
            this.txt_Curr2.Margin = new System.Windows.Forms.Padding(4);
            this.txt_Curr2.MaxLength = 200;
            this.txt_Curr2.Name = "txt_Curr2";
            this.txt_Curr2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Curr2.Size = new System.Drawing.Size(115, 22);
            this.txt_Curr2.TabIndex = 2;
            this.txt_Curr2.Tag = "4";
            this.txt_Curr2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Curr2.TextChanged += new System.EventHandler(this.txt_CashValue_TextChanged);
            // 
            // txt_Curr1
            // 
            this.txt_Curr1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Curr1.Location = new System.Drawing.Point(625, 66);
            this.txt_Curr1.Margin = new System.Windows.Forms.Padding(4);
            this.txt_Curr1.MaxLength = 200;
            this.txt_Curr1.Name = "txt_Curr1";
            this.txt_Curr1.Size = new System.Drawing.Size(145, 22);
            this.txt_Curr1.TabIndex = 1;
            this.txt_Curr1.TextChanged += new System.EventHandler(this.txtBox1_TextChanged);
            // 
            // L01
            // 
            this.L01.BackColor = System.Drawing.Color.Transparent;
            this.L01.Location = new System.Drawing.Point(947, 41);
            this.L01.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L01.Name = "L01";
            this.L01.Size = new System.Drawing.Size(164, 25);
            this.L01.TabIndex = 61;
            this.L01.Text = "اسم الحساب";
            this.L01.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.L01.Click += new System.EventHandler(this.L01_Click);
            // 
            // txt_AccountString
            // 
            this.txt_AccountString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccountString.Location = new System.Drawing.Point(815, 66);
            this.txt_AccountString.Margin = new System.Windows.Forms.Padding(4);
            this.txt_AccountString.MaxLength = 200;
            this.txt_AccountString.Name = "txt_AccountString";
            this.txt_AccountString.Size = new System.Drawing.Size(295, 22);
            this.txt_AccountString.TabIndex = 0;
            // 
            // tbManualNumber
            // 
            this.tbManualNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbManualNumber.Location = new System.Drawing.Point(293, 66);
            this.tbManualNumber.Margin = new System.Windows.Forms.Padding(4);
            this.tbManualNumber.MaxLength = 200;
            this.tbManualNumber.Name = "tbManualNumber";
            this.tbManualNumber.Size = new System.Drawing.Size(174, 22);
            this.tbManualNumber.TabIndex = 94;
            this.tbManualNumber.Visible = false;
            // 
            // LManualNumber
            // 
            this.LManualNumber.BackColor = System.Drawing.Color.Transparent;
            this.LManualNumber.Location = new System.Drawing.Point(355, 41);
            this.LManualNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LManualNumber.Name = "LManualNumber";
            this.LManualNumber.Size = new System.Drawing.Size(119, 25);
            this.LManualNumber.TabIndex = 95;
            this.LManualNumber.Text = "رقم يدوي";
            this.LManualNumber.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LManualNumber.Visible = false;
            // 
            // txt_Project
            // 
            this.txt_Project.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Project.Location = new System.Drawing.Point(293, 66);
            this.txt_Project.Margin = new System.Windows.Forms.Padding(4);
            this.txt_Project.MaxLength = 200;
            this.txt_Project.Name = "txt_Project";
            this.txt_Project.Size = new System.Drawing.Size(174, 22);
            this.txt_Project.TabIndex = 3;
            // 
            // PTotal
            // 
            this.PTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.PTotal.Controls.Add(this.label1);
            this.PTotal.Controls.Add(this.txt_TotalPrevious);
            this.PTotal.Controls.Add(this.label4);
            this.PTotal.Controls.Add(this.TotalOut);
            this.PTotal.Controls.Add(this.label5);
            this.PTotal.Controls.Add(this.TotalIn);
            this.PTotal.Location = new System.Drawing.Point(27, 601);
            this.PTotal.Margin = new System.Windows.Forms.Padding(4);
            this.PTotal.Name = "PTotal";
            this.PTotal.Size = new System.Drawing.Size(585, 74);
            this.PTotal.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(372, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 22);
            this.label1.TabIndex = 110;
            this.label1.Text = "الرصيد قبل";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_TotalPrevious
            // 
            this.txt_TotalPrevious.BackColor = System.Drawing.Color.White;
            this.txt_TotalPrevious.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_TotalPrevious.Location = new System.Drawing.Point(369, 31);
            this.txt_TotalPrevious.Margin = new System.Windows.Forms.Padding(4);
            this.txt_TotalPrevious.MaxLength = 200;
            this.txt_TotalPrevious.Name = "txt_TotalPrevious";
            this.txt_TotalPrevious.ReadOnly = true;
            this.txt_TotalPrevious.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_TotalPrevious.Size = new System.Drawing.Size(145, 22);
            this.txt_TotalPrevious.TabIndex = 109;
            this.txt_TotalPrevious.TabStop = false;
            this.txt_TotalPrevious.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(67, 6);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(145, 22);
            this.label4.TabIndex = 108;
            this.label4.Text = "الرصيد بعد";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // TotalOut
            // 
            this.TotalOut.BackColor = System.Drawing.Color.White;
            this.TotalOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TotalOut.Location = new System.Drawing.Point(63, 31);
            this.TotalOut.Margin = new System.Windows.Forms.Padding(4);
            this.TotalOut.MaxLength = 200;
            this.TotalOut.Name = "TotalOut";
            this.TotalOut.ReadOnly = true;
            this.TotalOut.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TotalOut.Size = new System.Drawing.Size(145, 22);
            this.TotalOut.TabIndex = 107;
            this.TotalOut.TabStop = false;
            this.TotalOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(220, 6);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(144, 22);
            this.label5.TabIndex = 106;
            this.label5.Text = "إجمالي السند";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // TotalIn
            // 
            this.TotalIn.BackColor = System.Drawing.Color.White;
            this.TotalIn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TotalIn.Location = new System.Drawing.Point(216, 31);
            this.TotalIn.Margin = new System.Windows.Forms.Padding(4);
            this.TotalIn.MaxLength = 200;
            this.TotalIn.Name = "TotalIn";
            this.TotalIn.ReadOnly = true;
            this.TotalIn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TotalIn.Size = new System.Drawing.Size(145, 22);
            this.TotalIn.TabIndex = 105;
            this.TotalIn.TabStop = false;
            this.TotalIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TotalIn.TextChanged += new System.EventHandler(this.TotalIn_TextChanged);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.lbl_NumSelChk);
            this.panel2.Controls.Add(this.L_SearchChk);
            this.panel2.Controls.Add(this.txt_SearchChk);
            this.panel2.Controls.Add(this.txt_CheckReader);
            this.panel2.Controls.Add(this.btn_PrintCheckTemplate);
            this.panel2.Controls.Add(this.P3);
            this.panel2.Controls.Add(this.pBox_ShowImage);
            this.panel2.Controls.Add(this.PImages);
            this.panel2.Controls.Add(this.P5);
            this.panel2.Controls.Add(this.P6);
            this.panel2.Controls.Add(this.P_Tab3);
            this.panel2.Controls.Add(this.P4);
            this.panel2.Location = new System.Drawing.Point(27, 158);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1133, 423);
            this.panel2.TabIndex = 94;
            // 
            // lbl_NumSelChk
            // 
            this.lbl_NumSelChk.BackColor = System.Drawing.Color.Transparent;
            this.lbl_NumSelChk.Location = new System.Drawing.Point(0, 5);
            this.lbl_NumSelChk.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_NumSelChk.Name = "lbl_NumSelChk";
            this.lbl_NumSelChk.Size = new System.Drawing.Size(52, 31);
            this.lbl_NumSelChk.TabIndex = 121;
            this.lbl_NumSelChk.Text = "0";
            this.lbl_NumSelChk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_NumSelChk.Visible = false;
            // 
            // L_SearchChk
            // 
            this.L_SearchChk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.L_SearchChk.Location = new System.Drawing.Point(81, 7);
            this.L_SearchChk.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L_SearchChk.Name = "L_SearchChk";
            this.L_SearchChk.Size = new System.Drawing.Size(213, 28);
            this.L_SearchChk.TabIndex = 97;
            this.L_SearchChk.Text = "بحث في الشيكات";
            this.L_SearchChk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.L_SearchChk.Visible = false;
            this.L_SearchChk.Click += new System.EventHandler(this.L_SearchChk_Click);
            // 
            // txt_SearchChk
            // 
            this.txt_SearchChk.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SearchChk.Location = new System.Drawing.Point(81, 10);
            this.txt_SearchChk.Margin = new System.Windows.Forms.Padding(4);
            this.txt_SearchChk.Name = "txt_SearchChk";
            this.txt_SearchChk.Size = new System.Drawing.Size(213, 22);
            this.txt_SearchChk.TabIndex = 98;
            this.txt_SearchChk.Visible = false;
            this.txt_SearchChk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_SearchChk_KeyDown);
            this.txt_SearchChk.Leave += new System.EventHandler(this.txt_SearchChk_Leave);
            // 
            // txt_CheckReader
            // 
            this.txt_CheckReader.Location = new System.Drawing.Point(60, 9);
            this.txt_CheckReader.Margin = new System.Windows.Forms.Padding(4);
            this.txt_CheckReader.Name = "txt_CheckReader";
            this.txt_CheckReader.Size = new System.Drawing.Size(265, 22);
            this.txt_CheckReader.TabIndex = 120;
            this.txt_CheckReader.TextChanged += new System.EventHandler(this.txt_CheckReader_TextChanged);
            // 
            // btn_PrintCheckTemplate
            // 
            this.btn_PrintCheckTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintCheckTemplate.FlatAppearance.BorderSize = 2;
            this.btn_PrintCheckTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintCheckTemplate.Location = new System.Drawing.Point(68, 2);
            this.btn_PrintCheckTemplate.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintCheckTemplate.Name = "btn_PrintCheckTemplate";
            this.btn_PrintCheckTemplate.Size = new System.Drawing.Size(259, 41);
            this.btn_PrintCheckTemplate.TabIndex = 112;
            this.btn_PrintCheckTemplate.Text = "النموذج";
            this.btn_PrintCheckTemplate.UseVisualStyleBackColor = true;
            this.btn_PrintCheckTemplate.Visible = false;
            this.btn_PrintCheckTemplate.Click += new System.EventHandler(this.btn_PrintCheckTemplate_Click);
            // 
            // PImages
            // 
            this.PImages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PImages.Controls.Add(this.btnDeleteSelectedImage);
            this.PImages.Controls.Add(this.lv_files);
            this.PImages.Controls.Add(this.btnOpenImages);
            this.PImages.Controls.Add(this.btn_AddImage);
            this.PImages.Controls.Add(this.lvImages);
            this.PImages.Location = new System.Drawing.Point(0, 43);
            this.PImages.Margin = new System.Windows.Forms.Padding(4);
            this.PImages.Name = "PImages";
            this.PImages.Size = new System.Drawing.Size(1133, 380);
            this.PImages.TabIndex = 111;
            // 
            // btnDeleteSelectedImage
            // 
            this.btnDeleteSelectedImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteSelectedImage.BackColor = System.Drawing.Color.YellowGreen;
            this.btnDeleteSelectedImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteSelectedImage.Location = new System.Drawing.Point(804, 303);
            this.btnDeleteSelectedImage.Margin = new System.Windows.Forms.Padding(4);
            this.btnDeleteSelectedImage.Name = "btnDeleteSelectedImage";
            this.btnDeleteSelectedImage.Size = new System.Drawing.Size(171, 33);
            this.btnDeleteSelectedImage.TabIndex = 49;
            this.btnDeleteSelectedImage.Text = "حذف الملف";
            this.btnDeleteSelectedImage.UseVisualStyleBackColor = false;
            // 
            // lv_files
            // 
            this.lv_files.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lv_files.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lv_files.HideSelection = false;
            this.lv_files.Location = new System.Drawing.Point(24, 18);
            this.lv_files.Margin = new System.Windows.Forms.Padding(4);
            this.lv_files.Name = "lv_files";
            this.lv_files.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lv_files.Size = new System.Drawing.Size(262, 273);
            this.lv_files.TabIndex = 52;
            this.lv_files.UseCompatibleStateImageBehavior = false;
            // 
            // btnOpenImages
            // 
            this.btnOpenImages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenImages.BackColor = System.Drawing.Color.YellowGreen;
            this.btnOpenImages.Enabled = false;
            this.btnOpenImages.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenImages.Location = new System.Drawing.Point(804, 303);
            this.btnOpenImages.Margin = new System.Windows.Forms.Padding(4);
            this.btnOpenImages.Name = "btnOpenImages";
            this.btnOpenImages.Size = new System.Drawing.Size(171, 33);
            this.btnOpenImages.TabIndex = 50;
            this.btnOpenImages.Text = "فتح الصور المحددة";
            this.btnOpenImages.UseVisualStyleBackColor = false;
            this.btnOpenImages.Visible = false;
            // 
            // btn_AddImage
            // 
            this.btn_AddImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_AddImage.BackColor = System.Drawing.Color.YellowGreen;
            this.btn_AddImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_AddImage.Location = new System.Drawing.Point(984, 303);
            this.btn_AddImage.Margin = new System.Windows.Forms.Padding(4);
            this.btn_AddImage.Name = "btn_AddImage";
            this.btn_AddImage.Size = new System.Drawing.Size(127, 33);
            this.btn_AddImage.TabIndex = 48;
            this.btn_AddImage.Text = "إضافة ملف";
            this.btn_AddImage.UseVisualStyleBackColor = false;
            // 
            // lvImages
            // 
            this.lvImages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvImages.HideSelection = false;
            this.lvImages.Location = new System.Drawing.Point(295, 18);
            this.lvImages.Margin = new System.Windows.Forms.Padding(4);
            this.lvImages.Name = "lvImages";
            this.lvImages.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lvImages.RightToLeftLayout = true;
            this.lvImages.Size = new System.Drawing.Size(815, 272);
            this.lvImages.TabIndex = 0;
            this.lvImages.UseCompatibleStateImageBehavior = false;
            // 
            // P5
            // 
            this.P5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P5.Controls.Add(this.txt_Rassed);
            this.P5.Controls.Add(this.txt_ResVal);
            this.P5.Controls.Add(this.label14);
            this.P5.Controls.Add(this.label13);
            this.P5.Controls.Add(this.lbl_CurrConv);
            this.P5.Controls.Add(this.txt_CurrConv);
            this.P5.Controls.Add(this.label10);
            this.P5.Controls.Add(this.label12);
            this.P5.Controls.Add(this.txt_CurrType2);
            this.P5.Location = new System.Drawing.Point(0, 43);
            this.P5.Margin = new System.Windows.Forms.Padding(4);
            this.P5.Name = "P5";
            this.P5.Size = new System.Drawing.Size(1133, 380);
            this.P5.TabIndex = 113;
            this.P5.Visible = false;
            this.P5.VisibleChanged += new System.EventHandler(this.P5_VisibleChanged);
            // 
            // txt_Rassed
            // 
            this.txt_Rassed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txt_Rassed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Rassed.Location = new System.Drawing.Point(264, 137);
            this.txt_Rassed.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txt_Rassed.Name = "txt_Rassed";
            this.txt_Rassed.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Rassed.Size = new System.Drawing.Size(202, 33);
            this.txt_Rassed.TabIndex = 13;
            this.txt_Rassed.Text = "0.0";
            this.txt_Rassed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_ResVal
            // 
            this.txt_ResVal.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txt_ResVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_ResVal.Location = new System.Drawing.Point(761, 218);
            this.txt_ResVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txt_ResVal.Name = "txt_ResVal";
            this.txt_ResVal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_ResVal.Size = new System.Drawing.Size(202, 33);
            this.txt_ResVal.TabIndex = 13;
            this.txt_ResVal.Text = "0.0";
            this.txt_ResVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txt_ResVal.Click += new System.EventHandler(this.txt_ResVal_Click);
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label14.Location = new System.Drawing.Point(260, 108);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label14.Size = new System.Drawing.Size(207, 25);
            this.label14.TabIndex = 14;
            this.label14.Text = "الرصيد";
            this.label14.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label13.Location = new System.Drawing.Point(757, 190);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label13.Size = new System.Drawing.Size(207, 25);
            this.label13.TabIndex = 14;
            this.label13.Text = "النتيجة";
            this.label13.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lbl_CurrConv
            // 
            this.lbl_CurrConv.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_CurrConv.AutoSize = true;
            this.lbl_CurrConv.Location = new System.Drawing.Point(736, 71);
            this.lbl_CurrConv.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_CurrConv.Name = "lbl_CurrConv";
            this.lbl_CurrConv.Size = new System.Drawing.Size(0, 16);
            this.lbl_CurrConv.TabIndex = 10;
            this.lbl_CurrConv.Visible = false;
            // 
            // txt_CurrConv
            // 
            this.txt_CurrConv.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txt_CurrConv.BackColor = System.Drawing.Color.White;
            this.txt_CurrConv.Location = new System.Drawing.Point(705, 123);
            this.txt_CurrConv.Margin = new System.Windows.Forms.Padding(4);
            this.txt_CurrConv.Name = "txt_CurrConv";
            this.txt_CurrConv.Size = new System.Drawing.Size(143, 22);
            this.txt_CurrConv.TabIndex = 12;
            this.txt_CurrConv.Tag = "3";
            this.txt_CurrConv.TextChanged += new System.EventHandler(this.txt_CurrConv_TextChanged);
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label10.Location = new System.Drawing.Point(724, 95);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label10.Size = new System.Drawing.Size(125, 25);
            this.label10.TabIndex = 8;
            this.label10.Text = "قيمة العملة";
            this.label10.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label12.Location = new System.Drawing.Point(900, 95);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label12.Size = new System.Drawing.Size(125, 25);
            this.label12.TabIndex = 9;
            this.label12.Text = "عملة التحويل";
            this.label12.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_CurrType2
            // 
            this.txt_CurrType2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txt_CurrType2.Location = new System.Drawing.Point(857, 123);
            this.txt_CurrType2.Margin = new System.Windows.Forms.Padding(4);
            this.txt_CurrType2.Name = "txt_CurrType2";
            this.txt_CurrType2.Size = new System.Drawing.Size(167, 22);
            this.txt_CurrType2.TabIndex = 11;
            this.txt_CurrType2.TextChanged += new System.EventHandler(this.txt_CurrType2_TextChanged);
            // 
            // P6
            // 
            this.P6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P6.Controls.Add(this.txt_threshold);
            this.P6.Controls.Add(this.lbl_NoteReport);
            this.P6.Controls.Add(this.txt_NoteReport);
            this.P6.Controls.Add(this.lbl_Note);
            this.P6.Controls.Add(this.txt_Note);
            this.P6.Controls.Add(this.P_Cash);
            this.P6.Controls.Add(this.P_Check);
            this.P6.Controls.Add(this.P_Discount);
            this.P6.Controls.Add(this.P_OutPersonal);
            this.P6.Controls.Add(this.P_Fratta);
            this.P6.Controls.Add(this.P_Visa);
            this.P6.Location = new System.Drawing.Point(0, 43);
            this.P6.Margin = new System.Windows.Forms.Padding(4);
            this.P6.Name = "P6";
            this.P6.Size = new System.Drawing.Size(1133, 380);
            this.P6.TabIndex = 66;
            this.P6.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // txt_threshold
            // 
            this.txt_threshold.Location = new System.Drawing.Point(37, 7);
            this.txt_threshold.Margin = new System.Windows.Forms.Padding(4);
            this.txt_threshold.Name = "txt_threshold";
            this.txt_threshold.Size = new System.Drawing.Size(69, 22);
            this.txt_threshold.TabIndex = 120;
            this.txt_threshold.Tag = "3";
            this.txt_threshold.Text = "0.5";
            this.txt_threshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_threshold.Visible = false;
            // 
            // lbl_NoteReport
            // 
            this.lbl_NoteReport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbl_NoteReport.BackColor = System.Drawing.Color.Transparent;
            this.lbl_NoteReport.Location = new System.Drawing.Point(37, 174);
            this.lbl_NoteReport.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_NoteReport.Name = "lbl_NoteReport";
            this.lbl_NoteReport.Size = new System.Drawing.Size(516, 25);
            this.lbl_NoteReport.TabIndex = 110;
            this.lbl_NoteReport.Text = "ملاحظة تظهر بالكشف";
            this.lbl_NoteReport.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_NoteReport
            // 
            this.txt_NoteReport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txt_NoteReport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_NoteReport.Location = new System.Drawing.Point(37, 202);
            this.txt_NoteReport.Margin = new System.Windows.Forms.Padding(4);
            this.txt_NoteReport.MaxLength = 200;
            this.txt_NoteReport.Multiline = true;
            this.txt_NoteReport.Name = "txt_NoteReport";
            this.txt_NoteReport.Size = new System.Drawing.Size(515, 97);
            this.txt_NoteReport.TabIndex = 9;
            // 
            // lbl_Note
            // 
            this.lbl_Note.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Note.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Note.Location = new System.Drawing.Point(37, 36);
            this.lbl_Note.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Note.Name = "lbl_Note";
            this.lbl_Note.Size = new System.Drawing.Size(516, 25);
            this.lbl_Note.TabIndex = 107;
            this.lbl_Note.Text = "ملاحظة لا تظهر بالكشف";
            this.lbl_Note.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Note
            // 
            this.txt_Note.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txt_Note.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Note.Location = new System.Drawing.Point(37, 64);
            this.txt_Note.Margin = new System.Windows.Forms.Padding(4);
            this.txt_Note.MaxLength = 200;
            this.txt_Note.Multiline = true;
            this.txt_Note.Name = "txt_Note";
            this.txt_Note.Size = new System.Drawing.Size(515, 97);
            this.txt_Note.TabIndex = 8;
            this.txt_Note.TextChanged += new System.EventHandler(this.txtBox1_TextChanged);
            // 
            // P_Cash
            // 
            this.P_Cash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.P_Cash.Controls.Add(this.lblBox1);
            this.P_Cash.Controls.Add(this.txtBox1);
            this.P_Cash.Controls.Add(this.label_Box1);
            this.P_Cash.Controls.Add(this.txt_CashValue);
            this.P_Cash.Controls.Add(this.lbl_CashValue);
            this.P_Cash.Location = new System.Drawing.Point(596, 30);
            this.P_Cash.Margin = new System.Windows.Forms.Padding(4);
            this.P_Cash.Name = "P_Cash";
            this.P_Cash.Size = new System.Drawing.Size(473, 68);
            this.P_Cash.TabIndex = 131;
            // 
            // lblBox1
            // 
            this.lblBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBox1.BackColor = System.Drawing.Color.Transparent;
            this.lblBox1.Location = new System.Drawing.Point(1, 4);
            this.lblBox1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBox1.Name = "lblBox1";
            this.lblBox1.Size = new System.Drawing.Size(124, 25);
            this.lblBox1.TabIndex = 92;
            this.lblBox1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblBox1.TextChanged += new System.EventHandler(this.lblBox1_TextChanged);
            // 
            // txtBox1
            // 
            this.txtBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBox1.Location = new System.Drawing.Point(1, 32);
            this.txtBox1.Margin = new System.Windows.Forms.Padding(4);
            this.txtBox1.MaxLength = 200;
            this.txtBox1.Name = "txtBox1";
            this.txtBox1.Size = new System.Drawing.Size(295, 22);
            this.txtBox1.TabIndex = 2;
            this.txtBox1.TextChanged += new System.EventHandler(this.txtBox1_TextChanged);
            // 
            // label_Box1
            // 
            this.label_Box1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Box1.BackColor = System.Drawing.Color.Transparent;
            this.label_Box1.Location = new System.Drawing.Point(133, 4);
            this.label_Box1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Box1.Name = "label_Box1";
            this.label_Box1.Size = new System.Drawing.Size(164, 25);
            this.label_Box1.TabIndex = 61;
            this.label_Box1.Text = "صندوق النقدي";
            this.label_Box1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_CashValue
            // 
            this.txt_CashValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_CashValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_CashValue.Location = new System.Drawing.Point(335, 32);
            this.txt_CashValue.Margin = new System.Windows.Forms.Padding(4);
            this.txt_CashValue.MaxLength = 200;
            this.txt_CashValue.Name = "txt_CashValue";
            this.txt_CashValue.Size = new System.Drawing.Size(135, 22);
            this.txt_CashValue.TabIndex = 1;
            this.txt_CashValue.Tag = "1";
            this.txt_CashValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_CashValue.TextChanged += new System.EventHandler(this.txt_CashValue_TextChanged);
            this.txt_CashValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_CashValue_KeyDown);
            // 
            // lbl_CashValue
            // 
            this.lbl_CashValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_CashValue.BackColor = System.Drawing.Color.Transparent;
            this.lbl_CashValue.Location = new System.Drawing.Point(335, 4);
            this.lbl_CashValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_CashValue.Name = "lbl_CashValue";
            this.lbl_CashValue.Size = new System.Drawing.Size(136, 25);
            this.lbl_CashValue.TabIndex = 102;
            this.lbl_CashValue.Text = "المبلغ";
            this.lbl_CashValue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // P_Check
            // 
            this.P_Check.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.P_Check.Controls.Add(this.lblBox2);
            this.P_Check.Controls.Add(this.txtBox2);
            this.P_Check.Controls.Add(this.label_Box2);
            this.P_Check.Controls.Add(this.lbl_Totalcheck);
            this.P_Check.Controls.Add(this.txt_Totalcheck);
            this.P_Check.Location = new System.Drawing.Point(596, 100);
            this.P_Check.Margin = new System.Windows.Forms.Padding(4);
            this.P_Check.Name = "P_Check";
            this.P_Check.Size = new System.Drawing.Size(473, 68);
            this.P_Check.TabIndex = 132;
            // 
            // lblBox2
            // 
            this.lblBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBox2.BackColor = System.Drawing.Color.Transparent;
            this.lblBox2.Location = new System.Drawing.Point(4, 1);
            this.lblBox2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBox2.Name = "lblBox2";
            this.lblBox2.Size = new System.Drawing.Size(124, 25);
            this.lblBox2.TabIndex = 95;
            this.lblBox2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblBox2.TextChanged += new System.EventHandler(this.lblBox2_TextChanged);
            // 
            // txtBox2
            // 
            this.txtBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBox2.Location = new System.Drawing.Point(4, 30);
            this.txtBox2.Margin = new System.Windows.Forms.Padding(4);
            this.txtBox2.MaxLength = 200;
            this.txtBox2.Name = "txtBox2";
            this.txtBox2.Size = new System.Drawing.Size(295, 22);
            this.txtBox2.TabIndex = 3;
            this.txtBox2.TextChanged += new System.EventHandler(this.txtBox1_TextChanged);
            // 
            // label_Box2
            // 
            this.label_Box2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Box2.BackColor = System.Drawing.Color.Transparent;
            this.label_Box2.Location = new System.Drawing.Point(136, 1);
            this.label_Box2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Box2.Name = "label_Box2";
            this.label_Box2.Size = new System.Drawing.Size(164, 25);
            this.label_Box2.TabIndex = 94;
            this.label_Box2.Text = "صندوق الشيكات";
            this.label_Box2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_Totalcheck
            // 
            this.lbl_Totalcheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Totalcheck.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Totalcheck.Location = new System.Drawing.Point(337, 1);
            this.lbl_Totalcheck.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Totalcheck.Name = "lbl_Totalcheck";
            this.lbl_Totalcheck.Size = new System.Drawing.Size(136, 25);
            this.lbl_Totalcheck.TabIndex = 104;
            this.lbl_Totalcheck.Text = "المبلغ";
            this.lbl_Totalcheck.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Totalcheck
            // 
            this.txt_Totalcheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_Totalcheck.BackColor = System.Drawing.Color.White;
            this.txt_Totalcheck.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Totalcheck.Location = new System.Drawing.Point(337, 30);
            this.txt_Totalcheck.Margin = new System.Windows.Forms.Padding(4);
            this.txt_Totalcheck.MaxLength = 200;
            this.txt_Totalcheck.Name = "txt_Totalcheck";
            this.txt_Totalcheck.ReadOnly = true;
            this.txt_Totalcheck.Size = new System.Drawing.Size(135, 22);
            this.txt_Totalcheck.TabIndex = 108;
            this.txt_Totalcheck.TabStop = false;
            this.txt_Totalcheck.Tag = "1";
            this.txt_Totalcheck.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Totalcheck.Click += new System.EventHandler(this.txt_Totalcheck_Click);
            this.txt_Totalcheck.TextChanged += new System.EventHandler(this.txt_Totalcheck_TextChanged);
            // 
            // P_Discount
            // 
            this.P_Discount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.P_Discount.Controls.Add(this.lblBox3);
            this.P_Discount.Controls.Add(this.txtBox3);
            this.P_Discount.Controls.Add(this.label_Box3);
            this.P_Discount.Controls.Add(this.txt_DiscountValue);
            this.P_Discount.Controls.Add(this.lbl_DiscountValue);
            this.P_Discount.Location = new System.Drawing.Point(596, 170);
            this.P_Discount.Margin = new System.Windows.Forms.Padding(4);
            this.P_Discount.Name = "P_Discount";
            this.P_Discount.Size = new System.Drawing.Size(473, 68);
            this.P_Discount.TabIndex = 133;
            // 
            // lblBox3
            // 
            this.lblBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBox3.BackColor = System.Drawing.Color.Transparent;
            this.lblBox3.Location = new System.Drawing.Point(1, 2);
            this.lblBox3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBox3.Name = "lblBox3";
            this.lblBox3.Size = new System.Drawing.Size(124, 25);
            this.lblBox3.TabIndex = 98;
            this.lblBox3.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblBox3.TextChanged += new System.EventHandler(this.lblBox3_TextChanged);
            // 
            // txtBox3
            // 
            this.txtBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBox3.Location = new System.Drawing.Point(1, 31);
            this.txtBox3.Margin = new System.Windows.Forms.Padding(4);
            this.txtBox3.MaxLength = 200;
            this.txtBox3.Name = "txtBox3";
            this.txtBox3.Size = new System.Drawing.Size(295, 22);
            this.txtBox3.TabIndex = 4;
            this.txtBox3.TextChanged += new System.EventHandler(this.txtBox1_TextChanged);
            // 
            // label_Box3
            // 
            this.label_Box3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Box3.BackColor = System.Drawing.Color.Transparent;
            this.label_Box3.Location = new System.Drawing.Point(133, 2);
            this.label_Box3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Box3.Name = "label_Box3";
            this.label_Box3.Size = new System.Drawing.Size(164, 25);
            this.label_Box3.TabIndex = 97;
            this.label_Box3.Text = "حساب الخصم";
            this.label_Box3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_DiscountValue
            // 
            this.txt_DiscountValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_DiscountValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_DiscountValue.Location = new System.Drawing.Point(335, 31);
            this.txt_DiscountValue.Margin = new System.Windows.Forms.Padding(4);
            this.txt_DiscountValue.MaxLength = 200;
            this.txt_DiscountValue.Name = "txt_DiscountValue";
            this.txt_DiscountValue.Size = new System.Drawing.Size(135, 22);
            this.txt_DiscountValue.TabIndex = 5;
            this.txt_DiscountValue.Tag = "1";
            this.txt_DiscountValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_DiscountValue.TextChanged += new System.EventHandler(this.txt_DiscountValue_TextChanged);
            this.txt_DiscountValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_CashValue_KeyDown);
            // 
            // lbl_DiscountValue
            // 
            this.lbl_DiscountValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_DiscountValue.BackColor = System.Drawing.Color.Transparent;
            this.lbl_DiscountValue.Location = new System.Drawing.Point(335, 2);
            this.lbl_DiscountValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_DiscountValue.Name = "lbl_DiscountValue";
            this.lbl_DiscountValue.Size = new System.Drawing.Size(136, 25);
            this.lbl_DiscountValue.TabIndex = 103;
            this.lbl_DiscountValue.Text = "المبلغ";
            this.lbl_DiscountValue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // P_OutPersonal
            // 
            this.P_OutPersonal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.P_OutPersonal.Controls.Add(this.lblBox4);
            this.P_OutPersonal.Controls.Add(this.txtBox4);
            this.P_OutPersonal.Controls.Add(this.label_Box4);
            this.P_OutPersonal.Controls.Add(this.txt_PersonalAccount);
            this.P_OutPersonal.Controls.Add(this.lbl_PersonalAccount);
            this.P_OutPersonal.Location = new System.Drawing.Point(596, 240);
            this.P_OutPersonal.Margin = new System.Windows.Forms.Padding(4);
            this.P_OutPersonal.Name = "P_OutPersonal";
            this.P_OutPersonal.Size = new System.Drawing.Size(473, 68);
            this.P_OutPersonal.TabIndex = 134;
            // 
            // lblBox4
            // 
            this.lblBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBox4.BackColor = System.Drawing.Color.Transparent;
            this.lblBox4.Location = new System.Drawing.Point(1, 1);
            this.lblBox4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBox4.Name = "lblBox4";
            this.lblBox4.Size = new System.Drawing.Size(124, 25);
            this.lblBox4.TabIndex = 115;
            this.lblBox4.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblBox4.TextChanged += new System.EventHandler(this.lblBox4_TextChanged);
            // 
            // txtBox4
            // 
            this.txtBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBox4.Location = new System.Drawing.Point(1, 30);
            this.txtBox4.Margin = new System.Windows.Forms.Padding(4);
            this.txtBox4.MaxLength = 200;
            this.txtBox4.Name = "txtBox4";
            this.txtBox4.Size = new System.Drawing.Size(295, 22);
            this.txtBox4.TabIndex = 7;
            this.txtBox4.TextChanged += new System.EventHandler(this.txtBox1_TextChanged);
            // 
            // label_Box4
            // 
            this.label_Box4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Box4.BackColor = System.Drawing.Color.Transparent;
            this.label_Box4.Location = new System.Drawing.Point(133, 1);
            this.label_Box4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Box4.Name = "label_Box4";
            this.label_Box4.Size = new System.Drawing.Size(164, 25);
            this.label_Box4.TabIndex = 114;
            this.label_Box4.Text = "حساب الشخصي";
            this.label_Box4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_PersonalAccount
            // 
            this.txt_PersonalAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_PersonalAccount.BackColor = System.Drawing.Color.White;
            this.txt_PersonalAccount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_PersonalAccount.Location = new System.Drawing.Point(335, 30);
            this.txt_PersonalAccount.Margin = new System.Windows.Forms.Padding(4);
            this.txt_PersonalAccount.MaxLength = 200;
            this.txt_PersonalAccount.Name = "txt_PersonalAccount";
            this.txt_PersonalAccount.ReadOnly = true;
            this.txt_PersonalAccount.Size = new System.Drawing.Size(135, 22);
            this.txt_PersonalAccount.TabIndex = 6;
            this.txt_PersonalAccount.Tag = "1";
            this.txt_PersonalAccount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_PersonalAccount.Click += new System.EventHandler(this.txt_PersonalAccount_Click);
            this.txt_PersonalAccount.TextChanged += new System.EventHandler(this.txt_PersonalAccount_TextChanged);
            this.txt_PersonalAccount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_CashValue_KeyDown);
            // 
            // lbl_PersonalAccount
            // 
            this.lbl_PersonalAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_PersonalAccount.BackColor = System.Drawing.Color.Transparent;
            this.lbl_PersonalAccount.Location = new System.Drawing.Point(335, 1);
            this.lbl_PersonalAccount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_PersonalAccount.Name = "lbl_PersonalAccount";
            this.lbl_PersonalAccount.Size = new System.Drawing.Size(136, 25);
            this.lbl_PersonalAccount.TabIndex = 116;
            this.lbl_PersonalAccount.Text = "المبلغ";
            this.lbl_PersonalAccount.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // P_Fratta
            // 
            this.P_Fratta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.P_Fratta.Controls.Add(this.lbl_FrattaId);
            this.P_Fratta.Controls.Add(this.txt_AccStrFratta);
            this.P_Fratta.Controls.Add(this.LFrattaStrAcc);
            this.P_Fratta.Controls.Add(this.txt_FrattaValue);
            this.P_Fratta.Controls.Add(this.LFrattaVal);
            this.P_Fratta.Location = new System.Drawing.Point(596, 310);
            this.P_Fratta.Margin = new System.Windows.Forms.Padding(4);
            this.P_Fratta.Name = "P_Fratta";
            this.P_Fratta.Size = new System.Drawing.Size(473, 68);
            this.P_Fratta.TabIndex = 135;
            // 
            // lbl_FrattaId
            // 
            this.lbl_FrattaId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_FrattaId.BackColor = System.Drawing.Color.Transparent;
            this.lbl_FrattaId.Location = new System.Drawing.Point(1, 2);
            this.lbl_FrattaId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_FrattaId.Name = "lbl_FrattaId";
            this.lbl_FrattaId.Size = new System.Drawing.Size(124, 25);
            this.lbl_FrattaId.TabIndex = 124;
            this.lbl_FrattaId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_FrattaId.Visible = false;
            // 
            // txt_AccStrFratta
            // 
            this.txt_AccStrFratta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_AccStrFratta.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccStrFratta.Location = new System.Drawing.Point(1, 31);
            this.txt_AccStrFratta.Margin = new System.Windows.Forms.Padding(4);
            this.txt_AccStrFratta.MaxLength = 200;
            this.txt_AccStrFratta.Name = "txt_AccStrFratta";
            this.txt_AccStrFratta.Size = new System.Drawing.Size(295, 22);
            this.txt_AccStrFratta.TabIndex = 122;
            this.txt_AccStrFratta.Visible = false;
            // 
            // LFrattaStrAcc
            // 
            this.LFrattaStrAcc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LFrattaStrAcc.BackColor = System.Drawing.Color.Transparent;
            this.LFrattaStrAcc.Location = new System.Drawing.Point(133, 2);
            this.LFrattaStrAcc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LFrattaStrAcc.Name = "LFrattaStrAcc";
            this.LFrattaStrAcc.Size = new System.Drawing.Size(164, 25);
            this.LFrattaStrAcc.TabIndex = 123;
            this.LFrattaStrAcc.Text = "صندوق الفراطة";
            this.LFrattaStrAcc.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LFrattaStrAcc.Visible = false;
            // 
            // txt_FrattaValue
            // 
            this.txt_FrattaValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_FrattaValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_FrattaValue.Location = new System.Drawing.Point(335, 31);
            this.txt_FrattaValue.Margin = new System.Windows.Forms.Padding(4);
            this.txt_FrattaValue.MaxLength = 200;
            this.txt_FrattaValue.Name = "txt_FrattaValue";
            this.txt_FrattaValue.Size = new System.Drawing.Size(135, 22);
            this.txt_FrattaValue.TabIndex = 121;
            this.txt_FrattaValue.Tag = "1";
            this.txt_FrattaValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_FrattaValue.Visible = false;
            // 
            // LFrattaVal
            // 
            this.LFrattaVal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LFrattaVal.BackColor = System.Drawing.Color.Transparent;
            this.LFrattaVal.Location = new System.Drawing.Point(335, 2);
            this.LFrattaVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LFrattaVal.Name = "LFrattaVal";
            this.LFrattaVal.Size = new System.Drawing.Size(136, 25);
            this.LFrattaVal.TabIndex = 125;
            this.LFrattaVal.Text = "المبلغ";
            this.LFrattaVal.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LFrattaVal.Visible = false;
            // 
            // P_Visa
            // 
            this.P_Visa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P_Visa.Controls.Add(this.LVisaValue);
            this.P_Visa.Controls.Add(this.lbl_VisaId);
            this.P_Visa.Controls.Add(this.txt_VisaValue);
            this.P_Visa.Controls.Add(this.txt_AccStrVisa);
            this.P_Visa.Controls.Add(this.LVisaStrAcc);
            this.P_Visa.Location = new System.Drawing.Point(80, 310);
            this.P_Visa.Margin = new System.Windows.Forms.Padding(4);
            this.P_Visa.Name = "P_Visa";
            this.P_Visa.Size = new System.Drawing.Size(473, 68);
            this.P_Visa.TabIndex = 136;
            // 
            // LVisaValue
            // 
            this.LVisaValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LVisaValue.BackColor = System.Drawing.Color.Transparent;
            this.LVisaValue.Location = new System.Drawing.Point(336, 2);
            this.LVisaValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LVisaValue.Name = "LVisaValue";
            this.LVisaValue.Size = new System.Drawing.Size(136, 25);
            this.LVisaValue.TabIndex = 130;
            this.LVisaValue.Text = "المبلغ";
            this.LVisaValue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LVisaValue.Visible = false;
            // 
            // lbl_VisaId
            // 
            this.lbl_VisaId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_VisaId.BackColor = System.Drawing.Color.Transparent;
            this.lbl_VisaId.Location = new System.Drawing.Point(3, 2);
            this.lbl_VisaId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_VisaId.Name = "lbl_VisaId";
            this.lbl_VisaId.Size = new System.Drawing.Size(124, 25);
            this.lbl_VisaId.TabIndex = 129;
            this.lbl_VisaId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_VisaId.Visible = false;
            // 
            // txt_VisaValue
            // 
            this.txt_VisaValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_VisaValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_VisaValue.Location = new System.Drawing.Point(336, 31);
            this.txt_VisaValue.Margin = new System.Windows.Forms.Padding(4);
            this.txt_VisaValue.MaxLength = 200;
            this.txt_VisaValue.Name = "txt_VisaValue";
            this.txt_VisaValue.Size = new System.Drawing.Size(135, 22);
            this.txt_VisaValue.TabIndex = 126;
            this.txt_VisaValue.Tag = "1";
            this.txt_VisaValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_VisaValue.Visible = false;
            // 
            // txt_AccStrVisa
            // 
            this.txt_AccStrVisa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_AccStrVisa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccStrVisa.Location = new System.Drawing.Point(3, 31);
            this.txt_AccStrVisa.Margin = new System.Windows.Forms.Padding(4);
            this.txt_AccStrVisa.MaxLength = 200;
            this.txt_AccStrVisa.Name = "txt_AccStrVisa";
            this.txt_AccStrVisa.Size = new System.Drawing.Size(295, 22);
            this.txt_AccStrVisa.TabIndex = 127;
            this.txt_AccStrVisa.Visible = false;
            // 
            // LVisaStrAcc
            // 
            this.LVisaStrAcc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LVisaStrAcc.BackColor = System.Drawing.Color.Transparent;
            this.LVisaStrAcc.Location = new System.Drawing.Point(135, 2);
            this.LVisaStrAcc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LVisaStrAcc.Name = "LVisaStrAcc";
            this.LVisaStrAcc.Size = new System.Drawing.Size(164, 25);
            this.LVisaStrAcc.TabIndex = 128;
            this.LVisaStrAcc.Text = "صندوق الفيزا";
            this.LVisaStrAcc.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LVisaStrAcc.Visible = false;
            // 
            // P_Tab3
            // 
            this.P_Tab3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P_Tab3.Controls.Add(this.dgv_AvailableCheck);
            this.P_Tab3.Controls.Add(this.label6);
            this.P_Tab3.Location = new System.Drawing.Point(0, 43);
            this.P_Tab3.Margin = new System.Windows.Forms.Padding(4);
            this.P_Tab3.Name = "P_Tab3";
            this.P_Tab3.Size = new System.Drawing.Size(1133, 380);
            this.P_Tab3.TabIndex = 96;
            this.P_Tab3.Paint += new System.Windows.Forms.PaintEventHandler(this.P_Tab3_Paint);
            // 
            // dgv_AvailableCheck
            // 
            this.dgv_AvailableCheck.AllowUserToAddRows = false;
            this.dgv_AvailableCheck.AllowUserToDeleteRows = false;
            this.dgv_AvailableCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_AvailableCheck.BackgroundColor = System.Drawing.Color.White;
            this.dgv_AvailableCheck.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_AvailableCheck.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dgv_AvailableCheck.Location = new System.Drawing.Point(31, 28);
            this.dgv_AvailableCheck.Margin = new System.Windows.Forms.Padding(4);
            this.dgv_AvailableCheck.Name = "dgv_AvailableCheck";
            this.dgv_AvailableCheck.ReadOnly = true;
            this.dgv_AvailableCheck.RowHeadersWidth = 51;
            this.dgv_AvailableCheck.Size = new System.Drawing.Size(1072, 324);
            this.dgv_AvailableCheck.TabIndex = 94;
            this.dgv_AvailableCheck.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_AvailableCheck_CellContentClick);
            this.dgv_AvailableCheck.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_AvailableCheck_CellDoubleClick);
            this.dgv_AvailableCheck.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_AvailableCheck_CellMouseDown);
            this.dgv_AvailableCheck.Sorted += new System.EventHandler(this.dataGridView_AvailableCheck_RepaintAndFormat);
            this.dgv_AvailableCheck.Resize += new System.EventHandler(this.dataGridView_AvailableCheck_RepaintAndFormat);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(27, 25);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(1080, 330);
            this.label6.TabIndex = 95;
            this.label6.Text = "لا يوجد شيكات";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label6.Visible = false;
            // 
            // P4
            // 
            this.P4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P4.Controls.Add(this.dgv);
            this.P4.Location = new System.Drawing.Point(0, 43);
            this.P4.Margin = new System.Windows.Forms.Padding(4);
            this.P4.Name = "P4";
            this.P4.Size = new System.Drawing.Size(1133, 380);
            this.P4.TabIndex = 99;
            this.P4.Visible = false;
            // 
            // dgv
            // 
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(19, 32);
            this.dgv.Margin = new System.Windows.Forms.Padding(4);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersWidth = 51;
            this.dgv.Size = new System.Drawing.Size(1089, 315);
            this.dgv.TabIndex = 0;
            this.dgv.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvReturnCC_CurrentCellDirtyStateChanged);
            // 
            // P3
            // 
            this.P3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P3.Controls.Add(this.button2);
            this.P3.Controls.Add(this.btn_PrintOutChE1);
            this.P3.Controls.Add(this.btn_PrintOutChE);
            this.P3.Controls.Add(this.btn_PrintOutCh1);
            this.P3.Controls.Add(this.btn_PrintOutCh);
            this.P3.Controls.Add(this.button1);
            this.P3.Controls.Add(this.lbl_TotalChecks);
            this.P3.Controls.Add(this.lbl_TotalNoChecksUsed);
            this.P3.Controls.Add(this.LineLabel);
            this.P3.Controls.Add(this.Scroll_D);
            this.P3.Controls.Add(this.Scroll_U);
            this.P3.Controls.Add(this.P2);
            this.P3.Controls.Add(this.ImageCheck);
            this.P3.Controls.Add(this.ImageCheck1);
            this.P3.Controls.Add(this.P_LC);
            this.P3.Location = new System.Drawing.Point(0, 43);
            this.P3.Margin = new System.Windows.Forms.Padding(4);
            this.P3.Name = "P3";
            this.P3.Size = new System.Drawing.Size(1133, 380);
            this.P3.TabIndex = 67;
            this.P3.Paint += new System.Windows.Forms.PaintEventHandler(this.P3_Paint);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(391, 12);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(0, 0);
            this.button2.TabIndex = 113;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btn_PrintOutChE1
            // 
            this.btn_PrintOutChE1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btn_PrintOutChE1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintOutChE1.FlatAppearance.BorderSize = 2;
            this.btn_PrintOutChE1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintOutChE1.Location = new System.Drawing.Point(451, 327);
            this.btn_PrintOutChE1.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintOutChE1.Name = "btn_PrintOutChE1";
            this.btn_PrintOutChE1.Size = new System.Drawing.Size(107, 36);
            this.btn_PrintOutChE1.TabIndex = 112;
            this.btn_PrintOutChE1.Text = "طباعة E1";
            this.btn_PrintOutChE1.UseVisualStyleBackColor = true;
            this.btn_PrintOutChE1.Visible = false;
            this.btn_PrintOutChE1.Click += new System.EventHandler(this.btn_PrintOutCh_Click);
            // 
            // btn_PrintOutChE
            // 
            this.btn_PrintOutChE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btn_PrintOutChE.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintOutChE.FlatAppearance.BorderSize = 2;
            this.btn_PrintOutChE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintOutChE.Location = new System.Drawing.Point(667, 327);
            this.btn_PrintOutChE.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintOutChE.Name = "btn_PrintOutChE";
            this.btn_PrintOutChE.Size = new System.Drawing.Size(107, 36);
            this.btn_PrintOutChE.TabIndex = 112;
            this.btn_PrintOutChE.Text = "طباعة E";
            this.btn_PrintOutChE.UseVisualStyleBackColor = true;
            this.btn_PrintOutChE.Visible = false;
            this.btn_PrintOutChE.Click += new System.EventHandler(this.btn_PrintOutCh_Click);
            // 
            // btn_PrintOutCh1
            // 
            this.btn_PrintOutCh1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btn_PrintOutCh1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintOutCh1.FlatAppearance.BorderSize = 2;
            this.btn_PrintOutCh1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintOutCh1.Location = new System.Drawing.Point(559, 327);
            this.btn_PrintOutCh1.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintOutCh1.Name = "btn_PrintOutCh1";
            this.btn_PrintOutCh1.Size = new System.Drawing.Size(107, 36);
            this.btn_PrintOutCh1.TabIndex = 112;
            this.btn_PrintOutCh1.Text = "طباعة 1";
            this.btn_PrintOutCh1.UseVisualStyleBackColor = true;
            this.btn_PrintOutCh1.Visible = false;
            this.btn_PrintOutCh1.Click += new System.EventHandler(this.btn_PrintOutCh_Click);
            // 
            // btn_PrintOutCh
            // 
            this.btn_PrintOutCh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btn_PrintOutCh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintOutCh.FlatAppearance.BorderSize = 2;
            this.btn_PrintOutCh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintOutCh.Location = new System.Drawing.Point(781, 327);
            this.btn_PrintOutCh.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintOutCh.Name = "btn_PrintOutCh";
            this.btn_PrintOutCh.Size = new System.Drawing.Size(107, 36);
            this.btn_PrintOutCh.TabIndex = 112;
            this.btn_PrintOutCh.Text = "طباعة";
            this.btn_PrintOutCh.UseVisualStyleBackColor = true;
            this.btn_PrintOutCh.Visible = false;
            this.btn_PrintOutCh.Click += new System.EventHandler(this.btn_PrintOutCh_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(1093, 10);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0, 0);
            this.button1.TabIndex = 97;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lbl_TotalChecks
            // 
            this.lbl_TotalChecks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_TotalChecks.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_TotalChecks.Location = new System.Drawing.Point(45, 329);
            this.lbl_TotalChecks.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_TotalChecks.Name = "lbl_TotalChecks";
            this.lbl_TotalChecks.Size = new System.Drawing.Size(247, 25);
            this.lbl_TotalChecks.TabIndex = 95;
            this.lbl_TotalChecks.Text = "TotalChecks";
            this.lbl_TotalChecks.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_TotalNoChecksUsed
            // 
            this.lbl_TotalNoChecksUsed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_TotalNoChecksUsed.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_TotalNoChecksUsed.Location = new System.Drawing.Point(905, 329);
            this.lbl_TotalNoChecksUsed.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_TotalNoChecksUsed.Name = "lbl_TotalNoChecksUsed";
            this.lbl_TotalNoChecksUsed.Size = new System.Drawing.Size(196, 25);
            this.lbl_TotalNoChecksUsed.TabIndex = 94;
            this.lbl_TotalNoChecksUsed.Text = "TotalNoChecksUsed";
            // 
            // LineLabel
            // 
            this.LineLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.LineLabel.Location = new System.Drawing.Point(19, 73);
            this.LineLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new System.Drawing.Size(13, 230);
            this.LineLabel.TabIndex = 74;
            // 
            // Scroll_D
            // 
            this.Scroll_D.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Scroll_D.Location = new System.Drawing.Point(9, 306);
            this.Scroll_D.Margin = new System.Windows.Forms.Padding(4);
            this.Scroll_D.Name = "Scroll_D";
            this.Scroll_D.Size = new System.Drawing.Size(21, 20);
            this.Scroll_D.TabIndex = 73;
            this.Scroll_D.TabStop = false;
            this.Scroll_D.Click += new System.EventHandler(this.Scroll_D_Click);
            // 
            // Scroll_U
            // 
            this.Scroll_U.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Scroll_U.Location = new System.Drawing.Point(9, 50);
            this.Scroll_U.Margin = new System.Windows.Forms.Padding(4);
            this.Scroll_U.Name = "Scroll_U";
            this.Scroll_U.Size = new System.Drawing.Size(21, 20);
            this.Scroll_U.TabIndex = 72;
            this.Scroll_U.TabStop = false;
            this.Scroll_U.Click += new System.EventHandler(this.Scroll_U_Click);
            // 
            // P2
            // 
            this.P2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P2.Location = new System.Drawing.Point(45, 49);
            this.P2.Margin = new System.Windows.Forms.Padding(4);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(1067, 277);
            this.P2.TabIndex = 75;
            // 
            // ImageCheck
            // 
            this.ImageCheck.Location = new System.Drawing.Point(45, 49);
            this.ImageCheck.Margin = new System.Windows.Forms.Padding(4);
            this.ImageCheck.Name = "ImageCheck";
            this.ImageCheck.Size = new System.Drawing.Size(1067, 246);
            this.ImageCheck.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ImageCheck.TabIndex = 111;
            this.ImageCheck.TabStop = false;
            this.ImageCheck.Visible = false;
            this.ImageCheck.Click += new System.EventHandler(this.ImageCheck_MouseLeave);
            this.ImageCheck.MouseLeave += new System.EventHandler(this.ImageCheck_MouseLeave);
            // 
            // ImageCheck1
            // 
            this.ImageCheck1.Location = new System.Drawing.Point(45, 49);
            this.ImageCheck1.Margin = new System.Windows.Forms.Padding(4);
            this.ImageCheck1.Name = "ImageCheck1";
            this.ImageCheck1.Size = new System.Drawing.Size(1067, 250);
            this.ImageCheck1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ImageCheck1.TabIndex = 114;
            this.ImageCheck1.TabStop = false;
            this.ImageCheck1.Visible = false;
            this.ImageCheck1.Click += new System.EventHandler(this.ImageCheck_MouseLeave);
            this.ImageCheck1.MouseLeave += new System.EventHandler(this.ImageCheck_MouseLeave);
            // 
            // P_LC
            // 
            this.P_LC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P_LC.Controls.Add(this.LC3);
            this.P_LC.Controls.Add(this.LC6);
            this.P_LC.Controls.Add(this.LC4);
            this.P_LC.Controls.Add(this.LC8);
            this.P_LC.Controls.Add(this.LC7);
            this.P_LC.Controls.Add(this.LC5);
            this.P_LC.Controls.Add(this.LC2);
            this.P_LC.Controls.Add(this.LC1);
            this.P_LC.Location = new System.Drawing.Point(45, 7);
            this.P_LC.Margin = new System.Windows.Forms.Padding(4);
            this.P_LC.Name = "P_LC";
            this.P_LC.Size = new System.Drawing.Size(1067, 43);
            this.P_LC.TabIndex = 117;
            // 
            // LC3
            // 
            this.LC3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LC3.Location = new System.Drawing.Point(693, 16);
            this.LC3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LC3.Name = "LC3";
            this.LC3.Size = new System.Drawing.Size(68, 25);
            this.LC3.TabIndex = 124;
            this.LC3.Text = "الفرع";
            this.LC3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.LC3.Visible = false;
            // 
            // LC6
            // 
            this.LC6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LC6.Location = new System.Drawing.Point(291, 16);
            this.LC6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LC6.Name = "LC6";
            this.LC6.Size = new System.Drawing.Size(73, 25);
            this.LC6.TabIndex = 123;
            this.LC6.Text = "صورة";
            this.LC6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // LC4
            // 
            this.LC4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LC4.Location = new System.Drawing.Point(519, 16);
            this.LC4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LC4.Name = "LC4";
            this.LC4.Size = new System.Drawing.Size(157, 25);
            this.LC4.TabIndex = 122;
            this.LC4.Text = "رقم الحساب البنكي";
            this.LC4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // LC8
            // 
            this.LC8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LC8.Location = new System.Drawing.Point(31, 16);
            this.LC8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LC8.Name = "LC8";
            this.LC8.Size = new System.Drawing.Size(95, 25);
            this.LC8.TabIndex = 121;
            this.LC8.Text = "المبلغ";
            this.LC8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // LC7
            // 
            this.LC7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LC7.Location = new System.Drawing.Point(143, 16);
            this.LC7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LC7.Name = "LC7";
            this.LC7.Size = new System.Drawing.Size(131, 25);
            this.LC7.TabIndex = 120;
            this.LC7.Text = "تاريخ الاستحقاق";
            this.LC7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // LC5
            // 
            this.LC5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LC5.Location = new System.Drawing.Point(381, 16);
            this.LC5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LC5.Name = "LC5";
            this.LC5.Size = new System.Drawing.Size(120, 25);
            this.LC5.TabIndex = 119;
            this.LC5.Text = "صاحب الشيك";
            this.LC5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // LC2
            // 
            this.LC2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.LC2.Location = new System.Drawing.Point(779, 16);
            this.LC2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LC2.Name = "LC2";
            this.LC2.Size = new System.Drawing.Size(105, 25);
            this.LC2.TabIndex = 118;
            this.LC2.Text = "اسم البنك";
            this.LC2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // LC1
            // 
            this.LC1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.LC1.Location = new System.Drawing.Point(901, 16);
            this.LC1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LC1.Name = "LC1";
            this.LC1.Size = new System.Drawing.Size(105, 25);
            this.LC1.TabIndex = 117;
            this.LC1.Text = "رقم الشيك";
            this.LC1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // pBox_ShowImage
            // 
            this.pBox_ShowImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pBox_ShowImage.Location = new System.Drawing.Point(0, 43);
            this.pBox_ShowImage.Margin = new System.Windows.Forms.Padding(4);
            this.pBox_ShowImage.Name = "pBox_ShowImage";
            this.pBox_ShowImage.Size = new System.Drawing.Size(1133, 380);
            this.pBox_ShowImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pBox_ShowImage.TabIndex = 112;
            this.pBox_ShowImage.TabStop = false;
            this.pBox_ShowImage.Visible = false;
            this.pBox_ShowImage.Click += new System.EventHandler(this.pBox_ShowImage_Click);
            // 
            // LogClick
            // 
            this.LogClick.Location = new System.Drawing.Point(31, 98);
            this.LogClick.Margin = new System.Windows.Forms.Padding(4);
            this.LogClick.Name = "LogClick";
            this.LogClick.Size = new System.Drawing.Size(15, 28);
            this.LogClick.TabIndex = 118;
            this.LogClick.Text = "button3";
            this.LogClick.UseVisualStyleBackColor = true;
            this.LogClick.Click += new System.EventHandler(this.LogClick_Click);
            // 
            // P_Print
            // 
            this.P_Print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.P_Print.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P_Print.Controls.Add(this.btn_Print2);
            this.P_Print.Controls.Add(this.btn_Print1);
            this.P_Print.Controls.Add(this.Pic_Image);
            this.P_Print.Location = new System.Drawing.Point(808, 457);
            this.P_Print.Margin = new System.Windows.Forms.Padding(4);
            this.P_Print.Name = "P_Print";
            this.P_Print.Size = new System.Drawing.Size(185, 131);
            this.P_Print.TabIndex = 117;
            this.P_Print.Visible = false;
            // 
            // btn_Print2
            // 
            this.btn_Print2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Print2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Print2.Location = new System.Drawing.Point(39, 76);
            this.btn_Print2.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Print2.Name = "btn_Print2";
            this.btn_Print2.Size = new System.Drawing.Size(117, 37);
            this.btn_Print2.TabIndex = 31;
            this.btn_Print2.Text = "حراري";
            this.btn_Print2.UseVisualStyleBackColor = true;
            this.btn_Print2.Click += new System.EventHandler(this.btn_Print2_Click);
            // 
            // btn_Print1
            // 
            this.btn_Print1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Print1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Print1.Location = new System.Drawing.Point(39, 28);
            this.btn_Print1.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Print1.Name = "btn_Print1";
            this.btn_Print1.Size = new System.Drawing.Size(117, 37);
            this.btn_Print1.TabIndex = 31;
            this.btn_Print1.Text = "عادي";
            this.btn_Print1.UseVisualStyleBackColor = true;
            this.btn_Print1.Click += new System.EventHandler(this.btn_Print1_Click);
            // 
            // Pic_Image
            // 
            this.Pic_Image.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pic_Image.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Pic_Image.Location = new System.Drawing.Point(4, 4);
            this.Pic_Image.Margin = new System.Windows.Forms.Padding(4);
            this.Pic_Image.Name = "Pic_Image";
            this.Pic_Image.Size = new System.Drawing.Size(33, 30);
            this.Pic_Image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic_Image.TabIndex = 30;
            this.Pic_Image.TabStop = false;
            this.Pic_Image.Click += new System.EventHandler(this.Pic_Image_Click);
            // 
            // InOut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1187, 698);
            this.Controls.Add(this.PP);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "InOut";
            this.Text = "InOut";
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.PTotal.ResumeLayout(false);
            this.PTotal.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.PImages.ResumeLayout(false);
            this.P5.ResumeLayout(false);
            this.P5.PerformLayout();
            this.P6.ResumeLayout(false);
            this.P6.PerformLayout();
            this.P_Cash.ResumeLayout(false);
            this.P_Cash.PerformLayout();
            this.P_Check.ResumeLayout(false);
            this.P_Check.PerformLayout();
            this.P_Discount.ResumeLayout(false);
            this.P_Discount.PerformLayout();
            this.P_OutPersonal.ResumeLayout(false);
            this.P_OutPersonal.PerformLayout();
            this.P_Fratta.ResumeLayout(false);
            this.P_Fratta.PerformLayout();
            this.P_Visa.ResumeLayout(false);
            this.P_Visa.PerformLayout();
            this.P_Tab3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_AvailableCheck)).EndInit();
            this.P4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.P3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCheck1)).EndInit();
            this.P_LC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pBox_ShowImage)).EndInit();
            this.P_Print.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Image)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Button PRINTCLK;
        private System.Windows.Forms.Button SAVECLK;
        private Microsoft.Reporting.WinForms.ReportViewer report;
        private SelveLor.Style.CustomButton btn_Print;
        private SelveLor.Style.CustomButton btn_Back;
        private SelveLor.Style.CustomButton btn_New;
        private SelveLor.Style.CustomButton btn_Save;
        private System.Windows.Forms.Label LLL;
        public System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Label lbl_UserId;
        private System.Windows.Forms.Label L_UserStr;
        private System.Windows.Forms.TextBox txt_UserName;
        private System.Windows.Forms.Label lbl_Curr1;
        private System.Windows.Forms.Label lbl_AccountID;
        private System.Windows.Forms.Label lbl_Project;
        private System.Windows.Forms.Label LProject;
        private System.Windows.Forms.Label L_Date;
        private System.Windows.Forms.DateTimePicker txt_Date1;
        private System.Windows.Forms.Label L_Curr2;
        private System.Windows.Forms.Label L_Curr1;
        private System.Windows.Forms.TextBox txt_Curr2;
        private System.Windows.Forms.TextBox txt_Curr1;
        private System.Windows.Forms.Label L01;
        private System.Windows.Forms.TextBox txt_AccountString;
        private System.Windows.Forms.TextBox tbManualNumber;
        private System.Windows.Forms.Label LManualNumber;
        private System.Windows.Forms.TextBox txt_Project;
        private System.Windows.Forms.Panel PTotal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_TotalPrevious;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TotalOut;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TotalIn;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbl_NumSelChk;
        private System.Windows.Forms.Label L_SearchChk;
        private System.Windows.Forms.TextBox txt_SearchChk;
        private System.Windows.Forms.TextBox txt_CheckReader;
        private System.Windows.Forms.Button btn_PrintCheckTemplate;
        private System.Windows.Forms.Panel PImages;
        private System.Windows.Forms.Button btnDeleteSelectedImage;
        private System.Windows.Forms.ListView lv_files;
        private System.Windows.Forms.Button btnOpenImages;
        private System.Windows.Forms.Button btn_AddImage;
        private System.Windows.Forms.ListView lvImages;
        private System.Windows.Forms.Panel P5;
        private System.Windows.Forms.Label txt_Rassed;
        private System.Windows.Forms.Label txt_ResVal;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lbl_CurrConv;
        private System.Windows.Forms.TextBox txt_CurrConv;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txt_CurrType2;
        public System.Windows.Forms.Panel P6;
        private System.Windows.Forms.TextBox txt_threshold;
        private System.Windows.Forms.Label lbl_NoteReport;
        private System.Windows.Forms.TextBox txt_NoteReport;
        private System.Windows.Forms.Label lbl_Note;
        private System.Windows.Forms.TextBox txt_Note;
        private System.Windows.Forms.Panel P_Cash;
        private System.Windows.Forms.Label lblBox1;
        private System.Windows.Forms.TextBox txtBox1;
        private System.Windows.Forms.Label label_Box1;
        private System.Windows.Forms.TextBox txt_CashValue;
        private System.Windows.Forms.Label lbl_CashValue;
        private System.Windows.Forms.Panel P_Check;
        private System.Windows.Forms.Label lblBox2;
        private System.Windows.Forms.TextBox txtBox2;
        private System.Windows.Forms.Label label_Box2;
        private System.Windows.Forms.Label lbl_Totalcheck;
        private System.Windows.Forms.TextBox txt_Totalcheck;
        private System.Windows.Forms.Panel P_Discount;
        private System.Windows.Forms.Label lblBox3;
        private System.Windows.Forms.TextBox txtBox3;
        private System.Windows.Forms.Label label_Box3;
        private System.Windows.Forms.TextBox txt_DiscountValue;
        private System.Windows.Forms.Label lbl_DiscountValue;
        private System.Windows.Forms.Panel P_OutPersonal;
        private System.Windows.Forms.Label lblBox4;
        private System.Windows.Forms.TextBox txtBox4;
        private System.Windows.Forms.Label label_Box4;
        private System.Windows.Forms.TextBox txt_PersonalAccount;
        private System.Windows.Forms.Label lbl_PersonalAccount;
        private System.Windows.Forms.Panel P_Fratta;
        private System.Windows.Forms.Label lbl_FrattaId;
        private System.Windows.Forms.TextBox txt_AccStrFratta;
        private System.Windows.Forms.Label LFrattaStrAcc;
        private System.Windows.Forms.TextBox txt_FrattaValue;
        private System.Windows.Forms.Label LFrattaVal;
        private System.Windows.Forms.Panel P_Visa;
        private System.Windows.Forms.Label LVisaValue;
        private System.Windows.Forms.Label lbl_VisaId;
        private System.Windows.Forms.TextBox txt_VisaValue;
        private System.Windows.Forms.TextBox txt_AccStrVisa;
        private System.Windows.Forms.Label LVisaStrAcc;
        private System.Windows.Forms.Panel P_Tab3;
        private System.Windows.Forms.DataGridView dgv_AvailableCheck;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel P4;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Panel P3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btn_PrintOutChE1;
        private System.Windows.Forms.Button btn_PrintOutChE;
        private System.Windows.Forms.Button btn_PrintOutCh1;
        private System.Windows.Forms.Button btn_PrintOutCh;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lbl_TotalChecks;
        private System.Windows.Forms.Label lbl_TotalNoChecksUsed;
        private System.Windows.Forms.Label LineLabel;
        private System.Windows.Forms.PictureBox Scroll_D;
        private System.Windows.Forms.PictureBox Scroll_U;
        public System.Windows.Forms.Panel P2;
        private System.Windows.Forms.PictureBox ImageCheck;
        private System.Windows.Forms.PictureBox ImageCheck1;
        private System.Windows.Forms.Panel P_LC;
        private System.Windows.Forms.Label LC3;
        private System.Windows.Forms.Label LC6;
        private System.Windows.Forms.Label LC4;
        private System.Windows.Forms.Label LC8;
        private System.Windows.Forms.Label LC7;
        private System.Windows.Forms.Label LC5;
        private System.Windows.Forms.Label LC2;
        private System.Windows.Forms.Label LC1;
        private System.Windows.Forms.PictureBox pBox_ShowImage;
        private System.Windows.Forms.Button LogClick;
        private System.Windows.Forms.Panel P_Print;
        private System.Windows.Forms.Button btn_Print2;
        private System.Windows.Forms.Button btn_Print1;
        private System.Windows.Forms.PictureBox Pic_Image;

    }
}
