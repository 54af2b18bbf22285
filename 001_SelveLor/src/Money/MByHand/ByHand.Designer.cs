namespace SelveLor.Money.MByHand
{
    partial class ByHand
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ByHand));
            this.PP = new System.Windows.Forms.Panel();
            this.LLL = new System.Windows.Forms.Label();
            this.SAVECLK = new System.Windows.Forms.Button();
            this.P1 = new System.Windows.Forms.Panel();
            this.lbl_Curr1 = new System.Windows.Forms.Label();
            this.lbl_Project = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txt_Project = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txt_Date1 = new System.Windows.Forms.DateTimePicker();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txt_Curr2 = new System.Windows.Forms.TextBox();
            this.txt_Curr1 = new System.Windows.Forms.TextBox();
            this.L01 = new System.Windows.Forms.Label();
            this.txt_MoneyString = new System.Windows.Forms.TextBox();
            this.PTotal = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.TotalOut = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TotalIn = new System.Windows.Forms.TextBox();
            this.report = new Microsoft.Reporting.WinForms.ReportViewer();
            this.P2 = new System.Windows.Forms.Panel();
            this.Scroll_D = new System.Windows.Forms.PictureBox();
            this.Scroll_U = new System.Windows.Forms.PictureBox();
            this.LineLabel = new System.Windows.Forms.Label();
            this.P3 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.PH = new System.Windows.Forms.Panel();
            this.L1 = new System.Windows.Forms.Label();
            this.L2 = new System.Windows.Forms.Label();
            this.L3 = new System.Windows.Forms.Label();
            this.L4 = new System.Windows.Forms.Label();
            this.L5 = new System.Windows.Forms.Label();
            this.P_Main = new System.Windows.Forms.Panel();
            this.PImages = new System.Windows.Forms.Panel();
            this.btnDeleteSelectedImage = new System.Windows.Forms.Button();
            this.lv_files = new System.Windows.Forms.ListView();
            this.btnOpenImages = new System.Windows.Forms.Button();
            this.btn_AddImage = new System.Windows.Forms.Button();
            this.lvImages = new System.Windows.Forms.ListView();
            this.LClickSearch = new System.Windows.Forms.Label();
            this.txt_SearchStr = new System.Windows.Forms.TextBox();
            this.btn_Print = new SelveLor.Style.CustomButton();
            this.btn_Delete = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            this.PTotal.SuspendLayout();
            this.P2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).BeginInit();
            this.PH.SuspendLayout();
            this.P_Main.SuspendLayout();
            this.PImages.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.AccessibleDescription = "ByHand";
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.btn_Print);
            this.PP.Controls.Add(this.SAVECLK);
            this.PP.Controls.Add(this.btn_Delete);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.PTotal);
            this.PP.Controls.Add(this.report);
            this.PP.Controls.Add(this.P_Main);
            this.PP.Controls.Add(this.PImages);
            this.PP.Controls.Add(this.P2);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            this.PP.VisibleChanged += new System.EventHandler(this.PP_VisibleChanged);
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            this.PP.Resize += new System.EventHandler(this.PP_Resize);
            // 
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(364, 4);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(200, 20);
            this.LLL.TabIndex = 63;
            this.LLL.Text = "حركات القيد";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // SAVECLK
            // 
            this.SAVECLK.Location = new System.Drawing.Point(0, 0);
            this.SAVECLK.Name = "SAVECLK";
            this.SAVECLK.Size = new System.Drawing.Size(0, 0);
            this.SAVECLK.TabIndex = 101;
            this.SAVECLK.Tag = "ByHand";
            this.SAVECLK.UseVisualStyleBackColor = true;
            this.SAVECLK.Click += new System.EventHandler(this.SAVECLK_Click);
            // 
            // P1
            // 
            this.P1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P1.Controls.Add(this.lbl_Curr1);
            this.P1.Controls.Add(this.lbl_Project);
            this.P1.Controls.Add(this.label22);
            this.P1.Controls.Add(this.txt_Project);
            this.P1.Controls.Add(this.label23);
            this.P1.Controls.Add(this.txt_Date1);
            this.P1.Controls.Add(this.label24);
            this.P1.Controls.Add(this.label25);
            this.P1.Controls.Add(this.txt_Curr2);
            this.P1.Controls.Add(this.txt_Curr1);
            this.P1.Controls.Add(this.L01);
            this.P1.Controls.Add(this.txt_MoneyString);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 80);
            this.P1.TabIndex = 8;
            // 
            // lbl_Curr1
            // 
            this.lbl_Curr1.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Curr1.Location = new System.Drawing.Point(376, 6);
            this.lbl_Curr1.Name = "lbl_Curr1";
            this.lbl_Curr1.Size = new System.Drawing.Size(29, 20);
            this.lbl_Curr1.TabIndex = 92;
            this.lbl_Curr1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbl_Curr1.Visible = false;
            this.lbl_Curr1.TextChanged += new System.EventHandler(this.lbl_Curr1_TextChanged);
            // 
            // lbl_Project
            // 
            this.lbl_Project.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Project.Location = new System.Drawing.Point(220, 16);
            this.lbl_Project.Name = "lbl_Project";
            this.lbl_Project.Size = new System.Drawing.Size(49, 20);
            this.lbl_Project.TabIndex = 91;
            this.lbl_Project.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Location = new System.Drawing.Point(220, 16);
            this.label22.Name = "label22";
            this.label22.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label22.Size = new System.Drawing.Size(135, 20);
            this.label22.TabIndex = 90;
            this.label22.Text = "المشروع";
            this.label22.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Project
            // 
            this.txt_Project.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Project.Location = new System.Drawing.Point(220, 43);
            this.txt_Project.MaxLength = 200;
            this.txt_Project.Name = "txt_Project";
            this.txt_Project.Size = new System.Drawing.Size(131, 20);
            this.txt_Project.TabIndex = 3;
            this.txt_Project.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_MoneyString_KeyDown);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(109, 16);
            this.label23.Name = "label23";
            this.label23.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label23.Size = new System.Drawing.Size(85, 20);
            this.label23.TabIndex = 88;
            this.label23.Text = "تاريخ القيد";
            this.label23.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Date1
            // 
            this.txt_Date1.CustomFormat = "tt mm:hh       yyyy-MM-dd";
            this.txt_Date1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date1.Location = new System.Drawing.Point(19, 43);
            this.txt_Date1.Name = "txt_Date1";
            this.txt_Date1.Size = new System.Drawing.Size(172, 20);
            this.txt_Date1.TabIndex = 4;
            this.txt_Date1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Date1_KeyDown);
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Location = new System.Drawing.Point(379, 16);
            this.label24.Name = "label24";
            this.label24.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label24.Size = new System.Drawing.Size(89, 20);
            this.label24.TabIndex = 86;
            this.label24.Text = "قيمة العملة";
            this.label24.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location = new System.Drawing.Point(469, 16);
            this.label25.Name = "label25";
            this.label25.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label25.Size = new System.Drawing.Size(109, 20);
            this.label25.TabIndex = 85;
            this.label25.Text = "عملة القيد";
            this.label25.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Curr2
            // 
            this.txt_Curr2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Curr2.Location = new System.Drawing.Point(379, 43);
            this.txt_Curr2.MaxLength = 200;
            this.txt_Curr2.Name = "txt_Curr2";
            this.txt_Curr2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Curr2.Size = new System.Drawing.Size(87, 20);
            this.txt_Curr2.TabIndex = 2;
            this.txt_Curr2.Tag = "3";
            this.txt_Curr2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Curr2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_MoneyString_KeyDown);
            // 
            // txt_Curr1
            // 
            this.txt_Curr1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Curr1.Location = new System.Drawing.Point(469, 43);
            this.txt_Curr1.MaxLength = 200;
            this.txt_Curr1.Name = "txt_Curr1";
            this.txt_Curr1.Size = new System.Drawing.Size(109, 20);
            this.txt_Curr1.TabIndex = 1;
            this.txt_Curr1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_MoneyString_KeyDown);
            // 
            // L01
            // 
            this.L01.BackColor = System.Drawing.Color.Transparent;
            this.L01.Location = new System.Drawing.Point(638, 16);
            this.L01.Name = "L01";
            this.L01.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.L01.Size = new System.Drawing.Size(195, 20);
            this.L01.TabIndex = 61;
            this.L01.Text = "بيان القيد";
            this.L01.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_MoneyString
            // 
            this.txt_MoneyString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_MoneyString.Location = new System.Drawing.Point(611, 43);
            this.txt_MoneyString.MaxLength = 200;
            this.txt_MoneyString.Name = "txt_MoneyString";
            this.txt_MoneyString.Size = new System.Drawing.Size(222, 20);
            this.txt_MoneyString.TabIndex = 0;
            this.txt_MoneyString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_MoneyString_KeyDown);
            // 
            // PTotal
            // 
            this.PTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.PTotal.Controls.Add(this.label4);
            this.PTotal.Controls.Add(this.TotalOut);
            this.PTotal.Controls.Add(this.label5);
            this.PTotal.Controls.Add(this.TotalIn);
            this.PTotal.Location = new System.Drawing.Point(20, 488);
            this.PTotal.Name = "PTotal";
            this.PTotal.Size = new System.Drawing.Size(335, 60);
            this.PTotal.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(69, 5);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label4.Size = new System.Drawing.Size(90, 18);
            this.label4.TabIndex = 108;
            this.label4.Text = "إجمالي دائن";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // TotalOut
            // 
            this.TotalOut.BackColor = System.Drawing.Color.White;
            this.TotalOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TotalOut.Location = new System.Drawing.Point(47, 25);
            this.TotalOut.MaxLength = 200;
            this.TotalOut.Name = "TotalOut";
            this.TotalOut.ReadOnly = true;
            this.TotalOut.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TotalOut.Size = new System.Drawing.Size(109, 20);
            this.TotalOut.TabIndex = 107;
            this.TotalOut.TabStop = false;
            this.TotalOut.Text = "0.0";
            this.TotalOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(183, 5);
            this.label5.Name = "label5";
            this.label5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label5.Size = new System.Drawing.Size(90, 18);
            this.label5.TabIndex = 106;
            this.label5.Text = "إجمالي مدين";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // TotalIn
            // 
            this.TotalIn.BackColor = System.Drawing.Color.White;
            this.TotalIn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TotalIn.Location = new System.Drawing.Point(162, 25);
            this.TotalIn.MaxLength = 200;
            this.TotalIn.Name = "TotalIn";
            this.TotalIn.ReadOnly = true;
            this.TotalIn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TotalIn.Size = new System.Drawing.Size(109, 20);
            this.TotalIn.TabIndex = 105;
            this.TotalIn.TabStop = false;
            this.TotalIn.Text = "0.0";
            this.TotalIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // report
            // 
            this.report.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.report.DocumentMapWidth = 98;
            this.report.Location = new System.Drawing.Point(20, 20);
            this.report.Name = "report";
            this.report.ServerReport.BearerToken = null;
            this.report.Size = new System.Drawing.Size(100, 100);
            this.report.TabIndex = 103;
            this.report.Visible = false;
            this.report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // 
            // P2
            // 
            this.P2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P2.Controls.Add(this.Scroll_D);
            this.P2.Controls.Add(this.Scroll_U);
            this.P2.Controls.Add(this.LineLabel);
            this.P2.Controls.Add(this.P3);
            this.P2.Controls.Add(this.button1);
            this.P2.Controls.Add(this.PH);
            this.P2.Location = new System.Drawing.Point(20, 120);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(850, 348);
            this.P2.TabIndex = 9;
            // 
            // Scroll_D
            // 
            this.Scroll_D.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Scroll_D.Location = new System.Drawing.Point(20, 313);
            this.Scroll_D.Name = "Scroll_D";
            this.Scroll_D.Size = new System.Drawing.Size(16, 16);
            this.Scroll_D.TabIndex = 72;
            this.Scroll_D.TabStop = false;
            // 
            // Scroll_U
            // 
            this.Scroll_U.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Scroll_U.Location = new System.Drawing.Point(19, 29);
            this.Scroll_U.Name = "Scroll_U";
            this.Scroll_U.Size = new System.Drawing.Size(16, 16);
            this.Scroll_U.TabIndex = 71;
            this.Scroll_U.TabStop = false;
            // 
            // LineLabel
            // 
            this.LineLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.LineLabel.Location = new System.Drawing.Point(26, 48);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new System.Drawing.Size(10, 259);
            this.LineLabel.TabIndex = 73;
            // 
            // P3
            // 
            this.P3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P3.Location = new System.Drawing.Point(42, 29);
            this.P3.Name = "P3";
            this.P3.Size = new System.Drawing.Size(805, 306);
            this.P3.TabIndex = 71;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(8, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0, 0);
            this.button1.TabIndex = 65;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // PH
            // 
            this.PH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PH.Controls.Add(this.L1);
            this.PH.Controls.Add(this.L2);
            this.PH.Controls.Add(this.L3);
            this.PH.Controls.Add(this.L4);
            this.PH.Controls.Add(this.L5);
            this.PH.Location = new System.Drawing.Point(41, 0);
            this.PH.Name = "PH";
            this.PH.Size = new System.Drawing.Size(806, 30);
            this.PH.TabIndex = 74;
            // 
            // L1
            // 
            this.L1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.L1.BackColor = System.Drawing.Color.Transparent;
            this.L1.Location = new System.Drawing.Point(767, 6);
            this.L1.Name = "L1";
            this.L1.Size = new System.Drawing.Size(25, 20);
            this.L1.TabIndex = 70;
            this.L1.Text = "#";
            this.L1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L2
            // 
            this.L2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.L2.BackColor = System.Drawing.Color.Transparent;
            this.L2.Location = new System.Drawing.Point(611, 6);
            this.L2.Name = "L2";
            this.L2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.L2.Size = new System.Drawing.Size(147, 20);
            this.L2.TabIndex = 66;
            this.L2.Text = "اسم الحساب";
            this.L2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // L3
            // 
            this.L3.BackColor = System.Drawing.Color.Transparent;
            this.L3.Location = new System.Drawing.Point(272, 6);
            this.L3.Name = "L3";
            this.L3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.L3.Size = new System.Drawing.Size(193, 20);
            this.L3.TabIndex = 67;
            this.L3.Text = "ملاحظة";
            this.L3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // L4
            // 
            this.L4.BackColor = System.Drawing.Color.Transparent;
            this.L4.Location = new System.Drawing.Point(105, 6);
            this.L4.Name = "L4";
            this.L4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.L4.Size = new System.Drawing.Size(71, 20);
            this.L4.TabIndex = 68;
            this.L4.Text = "مدين";
            this.L4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L5
            // 
            this.L5.BackColor = System.Drawing.Color.Transparent;
            this.L5.Location = new System.Drawing.Point(14, 6);
            this.L5.Name = "L5";
            this.L5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.L5.Size = new System.Drawing.Size(73, 20);
            this.L5.TabIndex = 69;
            this.L5.Text = "دائن";
            this.L5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P_Main
            // 
            this.P_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P_Main.Controls.Add(this.txt_SearchStr);
            this.P_Main.Controls.Add(this.LClickSearch);
            this.P_Main.Location = new System.Drawing.Point(20, 120);
            this.P_Main.Name = "P_Main";
            this.P_Main.Size = new System.Drawing.Size(850, 348);
            this.P_Main.TabIndex = 113;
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
            this.PImages.Location = new System.Drawing.Point(20, 121);
            this.PImages.Name = "PImages";
            this.PImages.Size = new System.Drawing.Size(850, 306);
            this.PImages.TabIndex = 112;
            // 
            // btnDeleteSelectedImage
            // 
            this.btnDeleteSelectedImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteSelectedImage.BackColor = System.Drawing.Color.YellowGreen;
            this.btnDeleteSelectedImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteSelectedImage.Location = new System.Drawing.Point(604, 269);
            this.btnDeleteSelectedImage.Name = "btnDeleteSelectedImage";
            this.btnDeleteSelectedImage.Size = new System.Drawing.Size(128, 27);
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
            this.lv_files.Location = new System.Drawing.Point(26, 18);
            this.lv_files.Name = "lv_files";
            this.lv_files.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lv_files.Size = new System.Drawing.Size(190, 244);
            this.lv_files.TabIndex = 52;
            this.lv_files.UseCompatibleStateImageBehavior = false;
            // 
            // btnOpenImages
            // 
            this.btnOpenImages.BackColor = System.Drawing.Color.YellowGreen;
            this.btnOpenImages.Enabled = false;
            this.btnOpenImages.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenImages.Location = new System.Drawing.Point(604, 269);
            this.btnOpenImages.Name = "btnOpenImages";
            this.btnOpenImages.Size = new System.Drawing.Size(128, 27);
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
            this.btn_AddImage.Location = new System.Drawing.Point(739, 269);
            this.btn_AddImage.Name = "btn_AddImage";
            this.btn_AddImage.Size = new System.Drawing.Size(95, 27);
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
            this.lvImages.Location = new System.Drawing.Point(222, 18);
            this.lvImages.Name = "lvImages";
            this.lvImages.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lvImages.RightToLeftLayout = true;
            this.lvImages.Size = new System.Drawing.Size(612, 244);
            this.lvImages.TabIndex = 0;
            this.lvImages.UseCompatibleStateImageBehavior = false;
            // 
            // LClickSearch
            // 
            this.LClickSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LClickSearch.Location = new System.Drawing.Point(5, 5);
            this.LClickSearch.Name = "LClickSearch";
            this.LClickSearch.Size = new System.Drawing.Size(203, 27);
            this.LClickSearch.TabIndex = 106;
            this.LClickSearch.Text = "بحث";
            this.LClickSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LClickSearch.Click += new System.EventHandler(this.LClickSearch_Click);
            // 
            // txt_SearchStr
            // 
            this.txt_SearchStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SearchStr.Location = new System.Drawing.Point(5, 5);
            this.txt_SearchStr.MaxLength = 200;
            this.txt_SearchStr.Name = "txt_SearchStr";
            this.txt_SearchStr.Size = new System.Drawing.Size(203, 20);
            this.txt_SearchStr.TabIndex = 107;
            this.txt_SearchStr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_SearchStr.Visible = false;
            this.txt_SearchStr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_SearchStr_KeyDown);
            this.txt_SearchStr.Leave += new System.EventHandler(this.txt_SearchStr_Leave);
            // 
            // btn_Print
            // 
            this.btn_Print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Print.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Print.color = 1;
            this.btn_Print.Enable = true;
            this.btn_Print.Icon = global::SelveLor.Properties.Resources.FunPrint;
            this.btn_Print.labelText = "طباعة";
            this.btn_Print.Location = new System.Drawing.Point(730, 488);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(60, 60);
            this.btn_Print.TabIndex = 102;
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // btn_Delete
            // 
            this.btn_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Delete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Delete.color = 1;
            this.btn_Delete.Enable = true;
            this.btn_Delete.Icon = ((System.Drawing.Image)(resources.GetObject("btn_Delete.Icon")));
            this.btn_Delete.labelText = "حذف";
            this.btn_Delete.Location = new System.Drawing.Point(650, 488);
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.Size = new System.Drawing.Size(60, 60);
            this.btn_Delete.TabIndex = 64;
            this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(570, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 11;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Save.color = 1;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = global::SelveLor.Properties.Resources.FunSave;
            this.btn_Save.labelText = "حفظ";
            this.btn_Save.Location = new System.Drawing.Point(810, 488);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(60, 60);
            this.btn_Save.TabIndex = 10;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // ByHand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 567);
            this.Controls.Add(this.PP);
            this.Name = "ByHand";
            this.Text = "ByHandNew";
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.PTotal.ResumeLayout(false);
            this.PTotal.PerformLayout();
            this.P2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).EndInit();
            this.PH.ResumeLayout(false);
            this.P_Main.ResumeLayout(false);
            this.P_Main.PerformLayout();
            this.PImages.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Panel PTotal;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TotalOut;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TotalIn;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Label lbl_Curr1;
        private System.Windows.Forms.Label lbl_Project;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txt_Project;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.DateTimePicker txt_Date1;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txt_Curr2;
        private System.Windows.Forms.TextBox txt_Curr1;
        private System.Windows.Forms.Label L01;
        private System.Windows.Forms.TextBox txt_MoneyString;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Label L1;
        private System.Windows.Forms.Label L5;
        private System.Windows.Forms.Label L4;
        private System.Windows.Forms.Label L3;
        private System.Windows.Forms.Label L2;
        private SelveLor.Style.CustomButton btn_Back;
        private SelveLor.Style.CustomButton btn_Save;
        private System.Windows.Forms.Label LLL;
        private SelveLor.Style.CustomButton btn_Delete;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button SAVECLK;
        private SelveLor.Style.CustomButton btn_Print;
        private Microsoft.Reporting.WinForms.ReportViewer report;
        private System.Windows.Forms.Panel P3;
        private System.Windows.Forms.Panel PImages;
        private System.Windows.Forms.Button btnDeleteSelectedImage;
        private System.Windows.Forms.ListView lv_files;
        private System.Windows.Forms.Button btnOpenImages;
        private System.Windows.Forms.Button btn_AddImage;
        private System.Windows.Forms.ListView lvImages;
        private System.Windows.Forms.Panel P_Main;
        private System.Windows.Forms.PictureBox Scroll_D;
        private System.Windows.Forms.PictureBox Scroll_U;
        private System.Windows.Forms.Label LineLabel;
        private System.Windows.Forms.Panel PH;
        public System.Windows.Forms.Label LClickSearch;
        public System.Windows.Forms.TextBox txt_SearchStr;
    }
}
