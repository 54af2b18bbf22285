using System;
using System.ComponentModel;

namespace SelveLor.Money
{
    partial class Account_Money
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.report = new Microsoft.Reporting.WinForms.ReportViewer();
            this.P1 = new System.Windows.Forms.Panel();
            this.PRed = new System.Windows.Forms.Panel();
            this.txt_Search = new System.Windows.Forms.TextBox();
            this.cmb_Sort = new System.Windows.Forms.ComboBox();
            this.cmb_Project = new System.Windows.Forms.ComboBox();
            this.chk_OrderBy = new System.Windows.Forms.CheckBox();
            this.chk_late = new System.Windows.Forms.CheckBox();
            this.L_Search = new System.Windows.Forms.Label();
            this.L_Sort = new System.Windows.Forms.Label();
            this.L_Project = new System.Windows.Forms.Label();
            this.PGreen = new System.Windows.Forms.Panel();
            this.chk_lastMove = new System.Windows.Forms.CheckBox();
            this.lbl_groupid = new System.Windows.Forms.Label();
            this.txt_group = new System.Windows.Forms.TextBox();
            this.L_Group = new System.Windows.Forms.Label();
            this.chk_Group = new System.Windows.Forms.CheckBox();
            this.Pic_PrevInv = new System.Windows.Forms.PictureBox();
            this.Pic_NextInv = new System.Windows.Forms.PictureBox();
            this.btn_SMSD = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Print = new SelveLor.Style.CustomButton();
            this.L_AccMoneyType = new System.Windows.Forms.Label();
            this.cmb_Type = new System.Windows.Forms.ComboBox();
            this.lbl_AccountId = new System.Windows.Forms.Label();
            this.txt_DateTo = new System.Windows.Forms.DateTimePicker();
            this.L_PlaceName = new System.Windows.Forms.Label();
            this.L_ToDate = new System.Windows.Forms.Label();
            this.txt_AccountStr = new System.Windows.Forms.TextBox();
            this.L_AccountName = new System.Windows.Forms.Label();
            this.L_FromDate = new System.Windows.Forms.Label();
            this.L_CurrString = new System.Windows.Forms.Label();
            this.Chk_PosANeg = new System.Windows.Forms.CheckBox();
            this.txt_DateFrom = new System.Windows.Forms.DateTimePicker();
            this.cmb_Place = new System.Windows.Forms.ComboBox();
            this.cmb_Curr = new System.Windows.Forms.ComboBox();
            this.CheckPlaces = new System.Windows.Forms.CheckedListBox();
            this.PP = new System.Windows.Forms.Panel();
            this.SAVECLK = new System.Windows.Forms.Button();
            this.CHB_Price = new System.Windows.Forms.ComboBox();
            this.PRINTCLK = new System.Windows.Forms.Button();
            this.L_Green = new System.Windows.Forms.Label();
            this.L_Red = new System.Windows.Forms.Label();
            this.P2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.P_TotalInOut = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.DateD1 = new System.Windows.Forms.DateTimePicker();
            this.DateD2 = new System.Windows.Forms.DateTimePicker();
            this.lblD2 = new System.Windows.Forms.Label();
            this.lblD1 = new System.Windows.Forms.Label();
            this.txt_TotalOut = new System.Windows.Forms.TextBox();
            this.lbl_AccOut = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbl_AccIn = new System.Windows.Forms.Label();
            this.txt_Percentage = new System.Windows.Forms.TextBox();
            this.txt_TotalIn = new System.Windows.Forms.TextBox();
            this.SMSTimer = new System.Windows.Forms.Timer(this.components);
            this.chk_Serial = new System.Windows.Forms.CheckBox();
            this.P1.SuspendLayout();
            this.PRed.SuspendLayout();
            this.PGreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_PrevInv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_NextInv)).BeginInit();
            this.PP.SuspendLayout();
            this.P2.SuspendLayout();
            this.P_TotalInOut.SuspendLayout();
            this.SuspendLayout();
            // 
            // report
            // 
            this.report.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.report.DocumentMapWidth = 82;
            this.report.IsDocumentMapWidthFixed = true;
            this.report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Account_Money_Report.rdlc";
            this.report.Location = new System.Drawing.Point(20, 120);
            this.report.Name = "report";
            this.report.ServerReport.BearerToken = null;
            this.report.Size = new System.Drawing.Size(100, 100);
            this.report.TabIndex = 6;
            this.report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            this.report.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.report_General_OneAccount_Drillthrough);
            // 
            // P1
            // 
            this.P1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.P1.Controls.Add(this.PRed);
            this.P1.Controls.Add(this.PGreen);
            this.P1.Controls.Add(this.btn_SMSD);
            this.P1.Controls.Add(this.btn_Back);
            this.P1.Controls.Add(this.btn_Print);
            this.P1.Controls.Add(this.L_AccMoneyType);
            this.P1.Controls.Add(this.cmb_Type);
            this.P1.Controls.Add(this.lbl_AccountId);
            this.P1.Controls.Add(this.txt_DateTo);
            this.P1.Controls.Add(this.L_PlaceName);
            this.P1.Controls.Add(this.L_ToDate);
            this.P1.Controls.Add(this.txt_AccountStr);
            this.P1.Controls.Add(this.L_AccountName);
            this.P1.Controls.Add(this.L_FromDate);
            this.P1.Controls.Add(this.L_CurrString);
            this.P1.Controls.Add(this.Chk_PosANeg);
            this.P1.Controls.Add(this.txt_DateFrom);
            this.P1.Controls.Add(this.cmb_Place);
            this.P1.Controls.Add(this.cmb_Curr);
            this.P1.Location = new System.Drawing.Point(35, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(835, 80);
            this.P1.TabIndex = 7;
            this.P1.Paint += new System.Windows.Forms.PaintEventHandler(this.P1_Paint);
            // 
            // PRed
            // 
            this.PRed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PRed.Controls.Add(this.txt_Search);
            this.PRed.Controls.Add(this.cmb_Sort);
            this.PRed.Controls.Add(this.cmb_Project);
            this.PRed.Controls.Add(this.chk_OrderBy);
            this.PRed.Controls.Add(this.chk_late);
            this.PRed.Controls.Add(this.L_Search);
            this.PRed.Controls.Add(this.L_Sort);
            this.PRed.Controls.Add(this.L_Project);
            this.PRed.Location = new System.Drawing.Point(-697, 0);
            this.PRed.Name = "PRed";
            this.PRed.Size = new System.Drawing.Size(697, 80);
            this.PRed.TabIndex = 12;
            // 
            // txt_Search
            // 
            this.txt_Search.Location = new System.Drawing.Point(4, 35);
            this.txt_Search.Name = "txt_Search";
            this.txt_Search.Size = new System.Drawing.Size(121, 20);
            this.txt_Search.TabIndex = 90;
            this.txt_Search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Search_KeyDown);
            // 
            // cmb_Sort
            // 
            this.cmb_Sort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Sort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Sort.FormattingEnabled = true;
            this.cmb_Sort.Items.AddRange(new object[] {
            "الإفتراضي",
            "أبجدي",
            "المنطقة",
            "آخر حركة"});
            this.cmb_Sort.Location = new System.Drawing.Point(369, 36);
            this.cmb_Sort.Name = "cmb_Sort";
            this.cmb_Sort.Size = new System.Drawing.Size(133, 21);
            this.cmb_Sort.TabIndex = 89;
            this.cmb_Sort.SelectedIndexChanged += new System.EventHandler(this.ComboSort_SelectedIndexChanged);
            // 
            // cmb_Project
            // 
            this.cmb_Project.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Project.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Project.FormattingEnabled = true;
            this.cmb_Project.Location = new System.Drawing.Point(508, 36);
            this.cmb_Project.Name = "cmb_Project";
            this.cmb_Project.Size = new System.Drawing.Size(165, 21);
            this.cmb_Project.TabIndex = 88;
            // 
            // chk_OrderBy
            // 
            this.chk_OrderBy.Location = new System.Drawing.Point(130, 33);
            this.chk_OrderBy.Name = "chk_OrderBy";
            this.chk_OrderBy.Size = new System.Drawing.Size(96, 24);
            this.chk_OrderBy.TabIndex = 87;
            this.chk_OrderBy.Text = "ترتيب الكشف";
            this.chk_OrderBy.UseVisualStyleBackColor = true;
            // 
            // chk_late
            // 
            this.chk_late.Location = new System.Drawing.Point(232, 33);
            this.chk_late.Name = "chk_late";
            this.chk_late.Size = new System.Drawing.Size(125, 24);
            this.chk_late.TabIndex = 87;
            this.chk_late.Text = "المتأخرين عن الدفع";
            this.chk_late.UseVisualStyleBackColor = true;
            // 
            // L_Search
            // 
            this.L_Search.Location = new System.Drawing.Point(4, 12);
            this.L_Search.Name = "L_Search";
            this.L_Search.Size = new System.Drawing.Size(115, 20);
            this.L_Search.TabIndex = 0;
            this.L_Search.Text = "بحث";
            this.L_Search.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L_Sort
            // 
            this.L_Sort.Location = new System.Drawing.Point(369, 15);
            this.L_Sort.Name = "L_Sort";
            this.L_Sort.Size = new System.Drawing.Size(133, 20);
            this.L_Sort.TabIndex = 0;
            this.L_Sort.Text = "ترتيب حسب";
            this.L_Sort.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // L_Project
            // 
            this.L_Project.Location = new System.Drawing.Point(576, 15);
            this.L_Project.Name = "L_Project";
            this.L_Project.Size = new System.Drawing.Size(100, 20);
            this.L_Project.TabIndex = 0;
            this.L_Project.Text = "المشروع";
            this.L_Project.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // PGreen
            // 
            this.PGreen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PGreen.Controls.Add(this.chk_Serial);
            this.PGreen.Controls.Add(this.chk_lastMove);
            this.PGreen.Controls.Add(this.lbl_groupid);
            this.PGreen.Controls.Add(this.txt_group);
            this.PGreen.Controls.Add(this.L_Group);
            this.PGreen.Controls.Add(this.chk_Group);
            this.PGreen.Controls.Add(this.Pic_PrevInv);
            this.PGreen.Controls.Add(this.Pic_NextInv);
            this.PGreen.Location = new System.Drawing.Point(0, 0);
            this.PGreen.Name = "PGreen";
            this.PGreen.Size = new System.Drawing.Size(697, 80);
            this.PGreen.TabIndex = 12;
            // 
            // chk_lastMove
            // 
            this.chk_lastMove.Checked = true;
            this.chk_lastMove.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_lastMove.Location = new System.Drawing.Point(374, 26);
            this.chk_lastMove.Name = "chk_lastMove";
            this.chk_lastMove.Size = new System.Drawing.Size(113, 25);
            this.chk_lastMove.TabIndex = 118;
            this.chk_lastMove.Text = "آخر حركة";
            this.chk_lastMove.UseVisualStyleBackColor = true;
            this.chk_lastMove.CheckedChanged += new System.EventHandler(this.chk_lastMove_CheckedChanged);
            // 
            // lbl_groupid
            // 
            this.lbl_groupid.BackColor = System.Drawing.Color.Transparent;
            this.lbl_groupid.Location = new System.Drawing.Point(73, 10);
            this.lbl_groupid.Name = "lbl_groupid";
            this.lbl_groupid.Size = new System.Drawing.Size(78, 20);
            this.lbl_groupid.TabIndex = 117;
            this.lbl_groupid.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_group
            // 
            this.txt_group.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_group.Location = new System.Drawing.Point(72, 31);
            this.txt_group.MaxLength = 200;
            this.txt_group.Name = "txt_group";
            this.txt_group.Size = new System.Drawing.Size(149, 20);
            this.txt_group.TabIndex = 116;
            // 
            // L_Group
            // 
            this.L_Group.BackColor = System.Drawing.Color.Transparent;
            this.L_Group.Cursor = System.Windows.Forms.Cursors.Hand;
            this.L_Group.Location = new System.Drawing.Point(157, 10);
            this.L_Group.Name = "L_Group";
            this.L_Group.Size = new System.Drawing.Size(67, 20);
            this.L_Group.TabIndex = 115;
            this.L_Group.Text = "المجموعة";
            this.L_Group.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // chk_Group
            // 
            this.chk_Group.Checked = true;
            this.chk_Group.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Group.Location = new System.Drawing.Point(493, 26);
            this.chk_Group.Name = "chk_Group";
            this.chk_Group.Size = new System.Drawing.Size(104, 25);
            this.chk_Group.TabIndex = 114;
            this.chk_Group.Text = "تجميع";
            this.chk_Group.UseVisualStyleBackColor = true;
            this.chk_Group.CheckedChanged += new System.EventHandler(this.chk_Group_CheckedChanged);
            // 
            // Pic_PrevInv
            // 
            this.Pic_PrevInv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Pic_PrevInv.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Pic_PrevInv.Location = new System.Drawing.Point(628, 28);
            this.Pic_PrevInv.Name = "Pic_PrevInv";
            this.Pic_PrevInv.Size = new System.Drawing.Size(25, 25);
            this.Pic_PrevInv.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic_PrevInv.TabIndex = 112;
            this.Pic_PrevInv.TabStop = false;
            this.Pic_PrevInv.Click += new System.EventHandler(this.Pic_PrevInv_Click);
            // 
            // Pic_NextInv
            // 
            this.Pic_NextInv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Pic_NextInv.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Pic_NextInv.Location = new System.Drawing.Point(652, 28);
            this.Pic_NextInv.Name = "Pic_NextInv";
            this.Pic_NextInv.Size = new System.Drawing.Size(25, 25);
            this.Pic_NextInv.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic_NextInv.TabIndex = 113;
            this.Pic_NextInv.TabStop = false;
            this.Pic_NextInv.Click += new System.EventHandler(this.Pic_NextInv_Click);
            // 
            // btn_SMSD
            // 
            this.btn_SMSD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_SMSD.color = 0;
            this.btn_SMSD.Enable = true;
            this.btn_SMSD.Icon = global::SelveLor.Properties.Resources.Send;
            this.btn_SMSD.labelText = "رسالة";
            this.btn_SMSD.Location = new System.Drawing.Point(138, 10);
            this.btn_SMSD.Name = "btn_SMSD";
            this.btn_SMSD.Size = new System.Drawing.Size(60, 60);
            this.btn_SMSD.TabIndex = 110;
            this.btn_SMSD.Visible = false;
            this.btn_SMSD.Click += new System.EventHandler(this.btn_SMSD_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = 0;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(6, 10);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 106;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_Print
            // 
            this.btn_Print.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Print.color = 0;
            this.btn_Print.Enable = true;
            this.btn_Print.Icon = global::SelveLor.Properties.Resources.FunSearch;
            this.btn_Print.labelText = "عرض";
            this.btn_Print.Location = new System.Drawing.Point(72, 10);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(60, 60);
            this.btn_Print.TabIndex = 105;
            this.btn_Print.Click += new System.EventHandler(this.btn_Show_Click);
            // 
            // L_AccMoneyType
            // 
            this.L_AccMoneyType.Location = new System.Drawing.Point(564, 15);
            this.L_AccMoneyType.Name = "L_AccMoneyType";
            this.L_AccMoneyType.Size = new System.Drawing.Size(100, 20);
            this.L_AccMoneyType.TabIndex = 108;
            this.L_AccMoneyType.Text = "نوع الكشف";
            this.L_AccMoneyType.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cmb_Type
            // 
            this.cmb_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Type.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Type.FormattingEnabled = true;
            this.cmb_Type.Location = new System.Drawing.Point(532, 36);
            this.cmb_Type.Name = "cmb_Type";
            this.cmb_Type.Size = new System.Drawing.Size(129, 21);
            this.cmb_Type.TabIndex = 107;
            this.cmb_Type.SelectedIndexChanged += new System.EventHandler(this.ComboType_SelectedIndexChanged);
            // 
            // lbl_AccountId
            // 
            this.lbl_AccountId.BackColor = System.Drawing.Color.Transparent;
            this.lbl_AccountId.Location = new System.Drawing.Point(673, 15);
            this.lbl_AccountId.Name = "lbl_AccountId";
            this.lbl_AccountId.Size = new System.Drawing.Size(95, 20);
            this.lbl_AccountId.TabIndex = 104;
            this.lbl_AccountId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_AccountId.TextChanged += new System.EventHandler(this.lbl_AccountId_TextChanged);
            // 
            // txt_DateTo
            // 
            this.txt_DateTo.CustomFormat = "yyyy-MM-dd";
            this.txt_DateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_DateTo.Location = new System.Drawing.Point(150, 35);
            this.txt_DateTo.Name = "txt_DateTo";
            this.txt_DateTo.RightToLeftLayout = true;
            this.txt_DateTo.Size = new System.Drawing.Size(120, 20);
            this.txt_DateTo.TabIndex = 102;
            // 
            // L_PlaceName
            // 
            this.L_PlaceName.BackColor = System.Drawing.Color.Transparent;
            this.L_PlaceName.Location = new System.Drawing.Point(406, 14);
            this.L_PlaceName.Name = "L_PlaceName";
            this.L_PlaceName.Size = new System.Drawing.Size(109, 20);
            this.L_PlaceName.TabIndex = 85;
            this.L_PlaceName.Text = "المنطقة";
            this.L_PlaceName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.L_PlaceName.Visible = false;
            // 
            // L_ToDate
            // 
            this.L_ToDate.BackColor = System.Drawing.Color.Transparent;
            this.L_ToDate.Location = new System.Drawing.Point(189, 14);
            this.L_ToDate.Name = "L_ToDate";
            this.L_ToDate.Size = new System.Drawing.Size(85, 20);
            this.L_ToDate.TabIndex = 88;
            this.L_ToDate.Text = "إلى تاريخ";
            this.L_ToDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_AccountStr
            // 
            this.txt_AccountStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccountStr.Location = new System.Drawing.Point(672, 39);
            this.txt_AccountStr.MaxLength = 200;
            this.txt_AccountStr.Name = "txt_AccountStr";
            this.txt_AccountStr.Size = new System.Drawing.Size(149, 20);
            this.txt_AccountStr.TabIndex = 85;
            this.txt_AccountStr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountStr_KeyDown);
            // 
            // L_AccountName
            // 
            this.L_AccountName.BackColor = System.Drawing.Color.Transparent;
            this.L_AccountName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.L_AccountName.Location = new System.Drawing.Point(766, 15);
            this.L_AccountName.Name = "L_AccountName";
            this.L_AccountName.Size = new System.Drawing.Size(58, 20);
            this.L_AccountName.TabIndex = 61;
            this.L_AccountName.Text = "الحساب";
            this.L_AccountName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // L_FromDate
            // 
            this.L_FromDate.BackColor = System.Drawing.Color.Transparent;
            this.L_FromDate.Location = new System.Drawing.Point(319, 14);
            this.L_FromDate.Name = "L_FromDate";
            this.L_FromDate.Size = new System.Drawing.Size(85, 20);
            this.L_FromDate.TabIndex = 100;
            this.L_FromDate.Text = "من تاريخ";
            this.L_FromDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // L_CurrString
            // 
            this.L_CurrString.BackColor = System.Drawing.Color.Transparent;
            this.L_CurrString.Location = new System.Drawing.Point(413, 14);
            this.L_CurrString.Name = "L_CurrString";
            this.L_CurrString.Size = new System.Drawing.Size(109, 20);
            this.L_CurrString.TabIndex = 85;
            this.L_CurrString.Text = "عملة التقرير";
            this.L_CurrString.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // Chk_PosANeg
            // 
            this.Chk_PosANeg.Location = new System.Drawing.Point(253, 35);
            this.Chk_PosANeg.Name = "Chk_PosANeg";
            this.Chk_PosANeg.Size = new System.Drawing.Size(142, 24);
            this.Chk_PosANeg.TabIndex = 112;
            this.Chk_PosANeg.Text = "مدين ودائن صفري";
            this.Chk_PosANeg.UseVisualStyleBackColor = true;
            this.Chk_PosANeg.Visible = false;
            // 
            // txt_DateFrom
            // 
            this.txt_DateFrom.CustomFormat = "yyyy-MM-dd";
            this.txt_DateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_DateFrom.Location = new System.Drawing.Point(282, 35);
            this.txt_DateFrom.Name = "txt_DateFrom";
            this.txt_DateFrom.RightToLeftLayout = true;
            this.txt_DateFrom.Size = new System.Drawing.Size(120, 20);
            this.txt_DateFrom.TabIndex = 99;
            // 
            // cmb_Place
            // 
            this.cmb_Place.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Place.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Place.FormattingEnabled = true;
            this.cmb_Place.Location = new System.Drawing.Point(386, 36);
            this.cmb_Place.Name = "cmb_Place";
            this.cmb_Place.Size = new System.Drawing.Size(133, 21);
            this.cmb_Place.TabIndex = 109;
            this.cmb_Place.Visible = false;
            // 
            // cmb_Curr
            // 
            this.cmb_Curr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Curr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Curr.FormattingEnabled = true;
            this.cmb_Curr.Location = new System.Drawing.Point(413, 36);
            this.cmb_Curr.Name = "cmb_Curr";
            this.cmb_Curr.Size = new System.Drawing.Size(106, 21);
            this.cmb_Curr.TabIndex = 109;
            this.cmb_Curr.SelectedIndexChanged += new System.EventHandler(this.ComboCurr_SelectedIndexChanged);
            // 
            // CheckPlaces
            // 
            this.CheckPlaces.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.CheckPlaces.FormattingEnabled = true;
            this.CheckPlaces.Location = new System.Drawing.Point(20, 103);
            this.CheckPlaces.Name = "CheckPlaces";
            this.CheckPlaces.ScrollAlwaysVisible = true;
            this.CheckPlaces.Size = new System.Drawing.Size(154, 409);
            this.CheckPlaces.TabIndex = 90;
            this.CheckPlaces.Visible = false;
            // 
            // PP
            // 
            this.PP.AccessibleDescription = "Account_Money";
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.SAVECLK);
            this.PP.Controls.Add(this.CHB_Price);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.CheckPlaces);
            this.PP.Controls.Add(this.PRINTCLK);
            this.PP.Controls.Add(this.L_Green);
            this.PP.Controls.Add(this.L_Red);
            this.PP.Controls.Add(this.report);
            this.PP.Controls.Add(this.P2);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 3;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            this.PP.Resize += new System.EventHandler(this.PP_Resize);
            // 
            // SAVECLK
            // 
            this.SAVECLK.Location = new System.Drawing.Point(0, 0);
            this.SAVECLK.Name = "SAVECLK";
            this.SAVECLK.Size = new System.Drawing.Size(0, 0);
            this.SAVECLK.TabIndex = 93;
            this.SAVECLK.UseVisualStyleBackColor = true;
            this.SAVECLK.Click += new System.EventHandler(this.SAVECLK_Click);
            // 
            // CHB_Price
            // 
            this.CHB_Price.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CHB_Price.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CHB_Price.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CHB_Price.FormattingEnabled = true;
            this.CHB_Price.Items.AddRange(new object[] {
            "سعر (المعدل)",
            "آخر سعر"});
            this.CHB_Price.Location = new System.Drawing.Point(749, 544);
            this.CHB_Price.Name = "CHB_Price";
            this.CHB_Price.Size = new System.Drawing.Size(121, 21);
            this.CHB_Price.TabIndex = 92;
            this.CHB_Price.Visible = false;
            // 
            // PRINTCLK
            // 
            this.PRINTCLK.Location = new System.Drawing.Point(0, 0);
            this.PRINTCLK.Name = "PRINTCLK";
            this.PRINTCLK.Size = new System.Drawing.Size(0, 0);
            this.PRINTCLK.TabIndex = 13;
            this.PRINTCLK.UseVisualStyleBackColor = true;
            this.PRINTCLK.Click += new System.EventHandler(this.btn_Show_Click);
            // 
            // L_Green
            // 
            this.L_Green.BackColor = System.Drawing.Color.Green;
            this.L_Green.Cursor = System.Windows.Forms.Cursors.Hand;
            this.L_Green.Location = new System.Drawing.Point(20, 65);
            this.L_Green.Name = "L_Green";
            this.L_Green.Size = new System.Drawing.Size(14, 35);
            this.L_Green.TabIndex = 12;
            this.L_Green.Click += new System.EventHandler(this.L_LEFTGreen_Click);
            this.L_Green.MouseHover += new System.EventHandler(this.L_LEFTPanel_MouseHover);
            // 
            // L_Red
            // 
            this.L_Red.BackColor = System.Drawing.Color.Red;
            this.L_Red.Cursor = System.Windows.Forms.Cursors.Hand;
            this.L_Red.Location = new System.Drawing.Point(20, 20);
            this.L_Red.Name = "L_Red";
            this.L_Red.Size = new System.Drawing.Size(14, 35);
            this.L_Red.TabIndex = 12;
            this.L_Red.Click += new System.EventHandler(this.L_LEFTPanel_Click);
            this.L_Red.MouseHover += new System.EventHandler(this.L_LEFTPanel_MouseHover);
            // 
            // P2
            // 
            this.P2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P2.Controls.Add(this.label4);
            this.P2.Location = new System.Drawing.Point(20, 271);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(850, 146);
            this.P2.TabIndex = 10;
            this.P2.Visible = false;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label4.Location = new System.Drawing.Point(246, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(357, 70);
            this.label4.TabIndex = 9;
            this.label4.Text = "لا يوجد شيء لعرضه";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // P_TotalInOut
            // 
            this.P_TotalInOut.Controls.Add(this.label8);
            this.P_TotalInOut.Controls.Add(this.DateD1);
            this.P_TotalInOut.Controls.Add(this.DateD2);
            this.P_TotalInOut.Controls.Add(this.lblD2);
            this.P_TotalInOut.Controls.Add(this.lblD1);
            this.P_TotalInOut.Controls.Add(this.txt_TotalOut);
            this.P_TotalInOut.Controls.Add(this.lbl_AccOut);
            this.P_TotalInOut.Controls.Add(this.label7);
            this.P_TotalInOut.Controls.Add(this.label5);
            this.P_TotalInOut.Controls.Add(this.lbl_AccIn);
            this.P_TotalInOut.Controls.Add(this.txt_Percentage);
            this.P_TotalInOut.Controls.Add(this.txt_TotalIn);
            this.P_TotalInOut.Location = new System.Drawing.Point(204, 601);
            this.P_TotalInOut.Name = "P_TotalInOut";
            this.P_TotalInOut.Size = new System.Drawing.Size(666, 80);
            this.P_TotalInOut.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(244, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(113, 20);
            this.label8.TabIndex = 61;
            this.label8.Text = "حساب المصروفات";
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // DateD1
            // 
            this.DateD1.CustomFormat = "yyyy-MM-dd";
            this.DateD1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateD1.Location = new System.Drawing.Point(104, 36);
            this.DateD1.Name = "DateD1";
            this.DateD1.RightToLeftLayout = true;
            this.DateD1.Size = new System.Drawing.Size(95, 20);
            this.DateD1.TabIndex = 109;
            // 
            // DateD2
            // 
            this.DateD2.CustomFormat = "yyyy-MM-dd";
            this.DateD2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateD2.Location = new System.Drawing.Point(3, 36);
            this.DateD2.Name = "DateD2";
            this.DateD2.RightToLeftLayout = true;
            this.DateD2.Size = new System.Drawing.Size(100, 20);
            this.DateD2.TabIndex = 107;
            // 
            // lblD2
            // 
            this.lblD2.BackColor = System.Drawing.Color.Transparent;
            this.lblD2.Location = new System.Drawing.Point(16, 13);
            this.lblD2.Name = "lblD2";
            this.lblD2.Size = new System.Drawing.Size(85, 20);
            this.lblD2.TabIndex = 106;
            this.lblD2.Text = "إلى تاريخ";
            this.lblD2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lblD1
            // 
            this.lblD1.BackColor = System.Drawing.Color.Transparent;
            this.lblD1.Location = new System.Drawing.Point(114, 13);
            this.lblD1.Name = "lblD1";
            this.lblD1.Size = new System.Drawing.Size(85, 20);
            this.lblD1.TabIndex = 108;
            this.lblD1.Text = "من تاريخ";
            this.lblD1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_TotalOut
            // 
            this.txt_TotalOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_TotalOut.Location = new System.Drawing.Point(205, 36);
            this.txt_TotalOut.MaxLength = 200;
            this.txt_TotalOut.Name = "txt_TotalOut";
            this.txt_TotalOut.Size = new System.Drawing.Size(152, 20);
            this.txt_TotalOut.TabIndex = 105;
            // 
            // lbl_AccOut
            // 
            this.lbl_AccOut.BackColor = System.Drawing.Color.Transparent;
            this.lbl_AccOut.Location = new System.Drawing.Point(202, 15);
            this.lbl_AccOut.Name = "lbl_AccOut";
            this.lbl_AccOut.Size = new System.Drawing.Size(48, 20);
            this.lbl_AccOut.TabIndex = 104;
            this.lbl_AccOut.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_AccOut.TextChanged += new System.EventHandler(this.lbl_AccountId_TextChanged);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(378, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(137, 20);
            this.label7.TabIndex = 61;
            this.label7.Text = "النسبة المئوية";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(401, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(114, 20);
            this.label5.TabIndex = 61;
            this.label5.Text = "حساب الإيرادات";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lbl_AccIn
            // 
            this.lbl_AccIn.BackColor = System.Drawing.Color.Transparent;
            this.lbl_AccIn.Location = new System.Drawing.Point(360, 15);
            this.lbl_AccIn.Name = "lbl_AccIn";
            this.lbl_AccIn.Size = new System.Drawing.Size(44, 20);
            this.lbl_AccIn.TabIndex = 104;
            this.lbl_AccIn.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_AccIn.TextChanged += new System.EventHandler(this.lbl_AccountId_TextChanged);
            // 
            // txt_Percentage
            // 
            this.txt_Percentage.Location = new System.Drawing.Point(378, 36);
            this.txt_Percentage.Name = "txt_Percentage";
            this.txt_Percentage.Size = new System.Drawing.Size(137, 20);
            this.txt_Percentage.TabIndex = 111;
            this.txt_Percentage.Text = "5%";
            this.txt_Percentage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Percentage.Visible = false;
            // 
            // txt_TotalIn
            // 
            this.txt_TotalIn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_TotalIn.Location = new System.Drawing.Point(363, 36);
            this.txt_TotalIn.MaxLength = 200;
            this.txt_TotalIn.Name = "txt_TotalIn";
            this.txt_TotalIn.Size = new System.Drawing.Size(152, 20);
            this.txt_TotalIn.TabIndex = 85;
            this.txt_TotalIn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountStr_KeyDown);
            // 
            // SMSTimer
            // 
            this.SMSTimer.Interval = 1;
            this.SMSTimer.Tick += new System.EventHandler(this.SMSTimer_Tick);
            // 
            // chk_Serial
            // 
            this.chk_Serial.Checked = true;
            this.chk_Serial.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Serial.Location = new System.Drawing.Point(231, 26);
            this.chk_Serial.Name = "chk_Serial";
            this.chk_Serial.Size = new System.Drawing.Size(135, 25);
            this.chk_Serial.TabIndex = 119;
            this.chk_Serial.Text = "اظهار السيريال";
            this.chk_Serial.UseVisualStyleBackColor = true;
            this.chk_Serial.CheckedChanged += new System.EventHandler(this.cmb_Serial_CheckedChanged);
            // 
            // Account_Money
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1159, 706);
            this.Controls.Add(this.P_TotalInOut);
            this.Controls.Add(this.PP);
            this.Name = "Account_Money";
            this.Text = "Account_Money";
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.PRed.ResumeLayout(false);
            this.PRed.PerformLayout();
            this.PGreen.ResumeLayout(false);
            this.PGreen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_PrevInv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_NextInv)).EndInit();
            this.PP.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            this.P_TotalInOut.ResumeLayout(false);
            this.P_TotalInOut.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
