namespace SelveLor.Money.MFile
{
    partial class MoneyFile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoneyFile));
            this.PP = new System.Windows.Forms.Panel();
            this.btn_Print = new SelveLor.Style.CustomButton();
            this.L_LEFTPanel = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.SAVECLK = new System.Windows.Forms.Button();
            this.btn_Del = new SelveLor.Style.CustomButton();
            this.btn_Choices = new SelveLor.Style.CustomButton();
            this.PTotal = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_total = new System.Windows.Forms.TextBox();
            this.TotalOut = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TotalIn = new System.Windows.Forms.TextBox();
            this.btn_Switch = new SelveLor.Style.CustomButton();
            this.btn_Note = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Close = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.LLL = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.Cmb_NoteType = new System.Windows.Forms.ComboBox();
            this.IMG_validTel1 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_AccId = new System.Windows.Forms.Label();
            this.txt_PhoneNum = new System.Windows.Forms.TextBox();
            this.txt_FNumber = new System.Windows.Forms.TextBox();
            this.txt_AccountStr = new System.Windows.Forms.TextBox();
            this.P_AccIdMoney = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txt_totalin = new System.Windows.Forms.TextBox();
            this.txt_Check = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txt_Cash = new System.Windows.Forms.TextBox();
            this.P3 = new System.Windows.Forms.Panel();
            this.listView2 = new System.Windows.Forms.ListView();
            this.btn_DelPhoto = new System.Windows.Forms.Button();
            this.btn_UploadPhoto = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.P4 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_Replace = new System.Windows.Forms.Button();
            this.txt_WordString = new System.Windows.Forms.TextBox();
            this.Cmb_Word = new System.Windows.Forms.ComboBox();
            this.startdate = new System.Windows.Forms.DateTimePicker();
            this.lbl_Curr1 = new System.Windows.Forms.Label();
            this.lbl_Project = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txt_Project = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txt_Hour = new System.Windows.Forms.TextBox();
            this.txt_Min = new System.Windows.Forms.TextBox();
            this.txt_Curr2 = new System.Windows.Forms.TextBox();
            this.txt_Curr1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_AccMoney = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_MInStr = new System.Windows.Forms.TextBox();
            this.lbl_AccMoneyId = new System.Windows.Forms.Label();
            this.lbl_MInAccId = new System.Windows.Forms.Label();
            this.P5 = new System.Windows.Forms.Panel();
            this.cmb_Color = new System.Windows.Forms.ComboBox();
            this.txt_noteMF = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.report = new Microsoft.Reporting.WinForms.ReportViewer();
            this.P2 = new System.Windows.Forms.Panel();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.LineLabel = new System.Windows.Forms.Label();
            this.Scroll_D = new System.Windows.Forms.PictureBox();
            this.Scroll_U = new System.Windows.Forms.PictureBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.BtnFillInvoiceAccount = new System.Windows.Forms.Button();
            this.PP.SuspendLayout();
            this.PTotal.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IMG_validTel1)).BeginInit();
            this.P_AccIdMoney.SuspendLayout();
            this.P3.SuspendLayout();
            this.P4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.P5.SuspendLayout();
            this.P2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.AccessibleDescription = "MoneyFile";
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.btn_Print);
            this.PP.Controls.Add(this.L_LEFTPanel);
            this.PP.Controls.Add(this.button2);
            this.PP.Controls.Add(this.SAVECLK);
            this.PP.Controls.Add(this.btn_Del);
            this.PP.Controls.Add(this.btn_Choices);
            this.PP.Controls.Add(this.PTotal);
            this.PP.Controls.Add(this.btn_Switch);
            this.PP.Controls.Add(this.btn_Note);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_Close);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.P_AccIdMoney);
            this.PP.Controls.Add(this.P3);
            this.PP.Controls.Add(this.P4);
            this.PP.Controls.Add(this.P5);
            this.PP.Controls.Add(this.report);
            this.PP.Controls.Add(this.P2);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            this.PP.VisibleChanged += new System.EventHandler(this.PP_VisibleChanged);
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // btn_Print
            // 
            this.btn_Print.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Print.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Print.Enable = true;
            this.btn_Print.Icon = global::SelveLor.Properties.Resources.FunPrint;
            this.btn_Print.labelText = "طباعة";
            this.btn_Print.Location = new System.Drawing.Point(390, 488);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(60, 60);
            this.btn_Print.TabIndex = 110;
            this.btn_Print.Visible = false;
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // L_LEFTPanel
            // 
            this.L_LEFTPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.L_LEFTPanel.Location = new System.Drawing.Point(3, 488);
            this.L_LEFTPanel.Name = "L_LEFTPanel";
            this.L_LEFTPanel.Size = new System.Drawing.Size(14, 60);
            this.L_LEFTPanel.TabIndex = 109;
            this.L_LEFTPanel.Click += new System.EventHandler(this.L_LEFTPanel_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(23, 106);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(0, 0);
            this.button2.TabIndex = 82;
            this.button2.Tag = " ";
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // SAVECLK
            // 
            this.SAVECLK.Location = new System.Drawing.Point(0, 0);
            this.SAVECLK.Name = "SAVECLK";
            this.SAVECLK.Size = new System.Drawing.Size(0, 0);
            this.SAVECLK.TabIndex = 101;
            this.SAVECLK.UseVisualStyleBackColor = true;
            this.SAVECLK.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Del
            // 
            this.btn_Del.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Del.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Del.Enable = true;
            this.btn_Del.Icon = ((System.Drawing.Image)(resources.GetObject("btn_Del.Icon")));
            this.btn_Del.labelText = "حذف";
            this.btn_Del.Location = new System.Drawing.Point(390, 488);
            this.btn_Del.Name = "btn_Del";
            this.btn_Del.Size = new System.Drawing.Size(60, 60);
            this.btn_Del.TabIndex = 73;
            this.btn_Del.Visible = false;
            this.btn_Del.Click += new System.EventHandler(this.btn_Del_Click);
            // 
            // btn_Choices
            // 
            this.btn_Choices.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Choices.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Choices.Enable = true;
            this.btn_Choices.Icon = global::SelveLor.Properties.Resources.NotesAll;
            this.btn_Choices.labelText = "خيارات";
            this.btn_Choices.Location = new System.Drawing.Point(670, 488);
            this.btn_Choices.Name = "btn_Choices";
            this.btn_Choices.Size = new System.Drawing.Size(60, 60);
            this.btn_Choices.TabIndex = 71;
            this.btn_Choices.Click += new System.EventHandler(this.btn_Choices_Click);
            // 
            // PTotal
            // 
            this.PTotal.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.PTotal.Controls.Add(this.label12);
            this.PTotal.Controls.Add(this.label1);
            this.PTotal.Controls.Add(this.txt_total);
            this.PTotal.Controls.Add(this.TotalOut);
            this.PTotal.Controls.Add(this.label2);
            this.PTotal.Controls.Add(this.TotalIn);
            this.PTotal.Location = new System.Drawing.Point(20, 488);
            this.PTotal.Name = "PTotal";
            this.PTotal.Size = new System.Drawing.Size(303, 60);
            this.PTotal.TabIndex = 69;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(12, 4);
            this.label12.Name = "label12";
            this.label12.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label12.Size = new System.Drawing.Size(74, 18);
            this.label12.TabIndex = 108;
            this.label12.Text = "الرصيد";
            this.label12.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(89, 4);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(106, 18);
            this.label1.TabIndex = 108;
            this.label1.Text = "إجمالي المدفوع";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_total
            // 
            this.txt_total.BackColor = System.Drawing.Color.White;
            this.txt_total.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_total.Location = new System.Drawing.Point(12, 25);
            this.txt_total.MaxLength = 200;
            this.txt_total.Name = "txt_total";
            this.txt_total.ReadOnly = true;
            this.txt_total.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_total.Size = new System.Drawing.Size(71, 20);
            this.txt_total.TabIndex = 107;
            this.txt_total.TabStop = false;
            this.txt_total.Text = "0.0";
            this.txt_total.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TotalOut
            // 
            this.TotalOut.BackColor = System.Drawing.Color.White;
            this.TotalOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TotalOut.Location = new System.Drawing.Point(89, 25);
            this.TotalOut.MaxLength = 200;
            this.TotalOut.Name = "TotalOut";
            this.TotalOut.ReadOnly = true;
            this.TotalOut.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TotalOut.Size = new System.Drawing.Size(103, 20);
            this.TotalOut.TabIndex = 107;
            this.TotalOut.TabStop = false;
            this.TotalOut.Text = "0.0";
            this.TotalOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TotalOut.TextChanged += new System.EventHandler(this.TotalIn_TextChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(198, 5);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label2.Size = new System.Drawing.Size(96, 18);
            this.label2.TabIndex = 106;
            this.label2.Text = "إجمالي القيمة";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // TotalIn
            // 
            this.TotalIn.BackColor = System.Drawing.Color.White;
            this.TotalIn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TotalIn.Location = new System.Drawing.Point(198, 25);
            this.TotalIn.MaxLength = 200;
            this.TotalIn.Name = "TotalIn";
            this.TotalIn.ReadOnly = true;
            this.TotalIn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TotalIn.Size = new System.Drawing.Size(94, 20);
            this.TotalIn.TabIndex = 105;
            this.TotalIn.TabStop = false;
            this.TotalIn.Text = "0.0";
            this.TotalIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TotalIn.TextChanged += new System.EventHandler(this.TotalIn_TextChanged);
            // 
            // btn_Switch
            // 
            this.btn_Switch.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Switch.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Switch.Enable = true;
            this.btn_Switch.Icon = global::SelveLor.Properties.Resources.File;
            this.btn_Switch.labelText = "مرفقات";
            this.btn_Switch.Location = new System.Drawing.Point(740, 488);
            this.btn_Switch.Name = "btn_Switch";
            this.btn_Switch.Size = new System.Drawing.Size(60, 60);
            this.btn_Switch.TabIndex = 68;
            this.btn_Switch.Click += new System.EventHandler(this.btn_Switch_Click);
            // 
            // btn_Note
            // 
            this.btn_Note.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Note.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Note.Enable = true;
            this.btn_Note.Icon = global::SelveLor.Properties.Resources.NotesAll;
            this.btn_Note.labelText = "ملاحظة";
            this.btn_Note.Location = new System.Drawing.Point(530, 488);
            this.btn_Note.Name = "btn_Note";
            this.btn_Note.Size = new System.Drawing.Size(60, 60);
            this.btn_Note.TabIndex = 67;
            this.btn_Note.Click += new System.EventHandler(this.btn_Note_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(460, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 67;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.BackColor = System.Drawing.Color.Gray;
            this.btn_Close.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Close.Enable = false;
            this.btn_Close.Icon = global::SelveLor.Properties.Resources.FunActive;
            this.btn_Close.labelText = "إغلاق";
            this.btn_Close.Location = new System.Drawing.Point(600, 488);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(60, 60);
            this.btn_Close.TabIndex = 66;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Save.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = global::SelveLor.Properties.Resources.FunSave;
            this.btn_Save.labelText = "حفظ";
            this.btn_Save.Location = new System.Drawing.Point(810, 488);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(60, 60);
            this.btn_Save.TabIndex = 65;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(366, 103);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(200, 20);
            this.LLL.TabIndex = 64;
            this.LLL.Text = "ملف مالي";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.Cmb_NoteType);
            this.P1.Controls.Add(this.IMG_validTel1);
            this.P1.Controls.Add(this.label7);
            this.P1.Controls.Add(this.label8);
            this.P1.Controls.Add(this.label3);
            this.P1.Controls.Add(this.label4);
            this.P1.Controls.Add(this.lbl_AccId);
            this.P1.Controls.Add(this.txt_PhoneNum);
            this.P1.Controls.Add(this.txt_FNumber);
            this.P1.Controls.Add(this.txt_AccountStr);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 80);
            this.P1.TabIndex = 2;
            // 
            // Cmb_NoteType
            // 
            this.Cmb_NoteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_NoteType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cmb_NoteType.FormattingEnabled = true;
            this.Cmb_NoteType.Location = new System.Drawing.Point(198, 33);
            this.Cmb_NoteType.Name = "Cmb_NoteType";
            this.Cmb_NoteType.Size = new System.Drawing.Size(136, 21);
            this.Cmb_NoteType.TabIndex = 6;
            this.Cmb_NoteType.Visible = false;
            // 
            // IMG_validTel1
            // 
            this.IMG_validTel1.Location = new System.Drawing.Point(377, 34);
            this.IMG_validTel1.Name = "IMG_validTel1";
            this.IMG_validTel1.Size = new System.Drawing.Size(16, 16);
            this.IMG_validTel1.TabIndex = 5;
            this.IMG_validTel1.TabStop = false;
            this.IMG_validTel1.Visible = false;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(399, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(162, 20);
            this.label7.TabIndex = 4;
            this.label7.Text = "رقم الهاتف";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label7.Visible = false;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(198, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(139, 20);
            this.label8.TabIndex = 4;
            this.label8.Text = "ملاحظة";
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label8.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(19, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(140, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "رقم الملف";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(732, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.TabIndex = 4;
            this.label4.Text = "اسم الحساب";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.Location = new System.Drawing.Point(591, 12);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new System.Drawing.Size(135, 20);
            this.lbl_AccId.TabIndex = 3;
            this.lbl_AccId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_AccId.TextChanged += new System.EventHandler(this.lbl_AccId_TextChanged);
            // 
            // txt_PhoneNum
            // 
            this.txt_PhoneNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_PhoneNum.Location = new System.Drawing.Point(399, 34);
            this.txt_PhoneNum.Name = "txt_PhoneNum";
            this.txt_PhoneNum.Size = new System.Drawing.Size(160, 20);
            this.txt_PhoneNum.TabIndex = 1;
            this.txt_PhoneNum.Visible = false;
            this.txt_PhoneNum.TextChanged += new System.EventHandler(this.txt_PhoneNum_TextChanged);
            // 
            // txt_FNumber
            // 
            this.txt_FNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_FNumber.Location = new System.Drawing.Point(19, 34);
            this.txt_FNumber.Name = "txt_FNumber";
            this.txt_FNumber.Size = new System.Drawing.Size(137, 20);
            this.txt_FNumber.TabIndex = 1;
            // 
            // txt_AccountStr
            // 
            this.txt_AccountStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccountStr.Location = new System.Drawing.Point(591, 34);
            this.txt_AccountStr.Name = "txt_AccountStr";
            this.txt_AccountStr.Size = new System.Drawing.Size(239, 20);
            this.txt_AccountStr.TabIndex = 0;
            // 
            // P_AccIdMoney
            // 
            this.P_AccIdMoney.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.P_AccIdMoney.Controls.Add(this.label15);
            this.P_AccIdMoney.Controls.Add(this.label16);
            this.P_AccIdMoney.Controls.Add(this.txt_totalin);
            this.P_AccIdMoney.Controls.Add(this.txt_Check);
            this.P_AccIdMoney.Controls.Add(this.label23);
            this.P_AccIdMoney.Controls.Add(this.txt_Cash);
            this.P_AccIdMoney.Location = new System.Drawing.Point(20, 488);
            this.P_AccIdMoney.Name = "P_AccIdMoney";
            this.P_AccIdMoney.Size = new System.Drawing.Size(303, 60);
            this.P_AccIdMoney.TabIndex = 69;
            this.P_AccIdMoney.Visible = false;
            this.P_AccIdMoney.Click += new System.EventHandler(this.P_AccIdMoney_Click);
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(12, 4);
            this.label15.Name = "label15";
            this.label15.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label15.Size = new System.Drawing.Size(74, 18);
            this.label15.TabIndex = 108;
            this.label15.Text = "الرصيد العام";
            this.label15.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.label15.Click += new System.EventHandler(this.P_AccIdMoney_Click);
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(92, 4);
            this.label16.Name = "label16";
            this.label16.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label16.Size = new System.Drawing.Size(103, 18);
            this.label16.TabIndex = 108;
            this.label16.Text = "شيكات";
            this.label16.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.label16.Click += new System.EventHandler(this.P_AccIdMoney_Click);
            // 
            // txt_totalin
            // 
            this.txt_totalin.BackColor = System.Drawing.Color.White;
            this.txt_totalin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_totalin.Location = new System.Drawing.Point(12, 25);
            this.txt_totalin.MaxLength = 200;
            this.txt_totalin.Name = "txt_totalin";
            this.txt_totalin.ReadOnly = true;
            this.txt_totalin.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_totalin.Size = new System.Drawing.Size(74, 20);
            this.txt_totalin.TabIndex = 107;
            this.txt_totalin.TabStop = false;
            this.txt_totalin.Text = "0.0";
            this.txt_totalin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_totalin.Click += new System.EventHandler(this.P_AccIdMoney_Click);
            // 
            // txt_Check
            // 
            this.txt_Check.BackColor = System.Drawing.Color.White;
            this.txt_Check.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Check.Location = new System.Drawing.Point(92, 25);
            this.txt_Check.MaxLength = 200;
            this.txt_Check.Name = "txt_Check";
            this.txt_Check.ReadOnly = true;
            this.txt_Check.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Check.Size = new System.Drawing.Size(100, 20);
            this.txt_Check.TabIndex = 107;
            this.txt_Check.TabStop = false;
            this.txt_Check.Text = "0.0";
            this.txt_Check.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Check.Click += new System.EventHandler(this.P_AccIdMoney_Click);
            this.txt_Check.TextChanged += new System.EventHandler(this.TotalIn_TextChanged);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ForeColor = System.Drawing.Color.White;
            this.label23.Location = new System.Drawing.Point(198, 5);
            this.label23.Name = "label23";
            this.label23.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label23.Size = new System.Drawing.Size(96, 18);
            this.label23.TabIndex = 106;
            this.label23.Text = "نقدي";
            this.label23.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.label23.Click += new System.EventHandler(this.P_AccIdMoney_Click);
            // 
            // txt_Cash
            // 
            this.txt_Cash.BackColor = System.Drawing.Color.White;
            this.txt_Cash.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Cash.Location = new System.Drawing.Point(198, 25);
            this.txt_Cash.MaxLength = 200;
            this.txt_Cash.Name = "txt_Cash";
            this.txt_Cash.ReadOnly = true;
            this.txt_Cash.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Cash.Size = new System.Drawing.Size(94, 20);
            this.txt_Cash.TabIndex = 105;
            this.txt_Cash.TabStop = false;
            this.txt_Cash.Text = "0.0";
            this.txt_Cash.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Cash.Click += new System.EventHandler(this.P_AccIdMoney_Click);
            this.txt_Cash.TextChanged += new System.EventHandler(this.TotalIn_TextChanged);
            // 
            // P3
            // 
            this.P3.Controls.Add(this.listView2);
            this.P3.Controls.Add(this.btn_DelPhoto);
            this.P3.Controls.Add(this.btn_UploadPhoto);
            this.P3.Controls.Add(this.listView1);
            this.P3.Location = new System.Drawing.Point(20, 120);
            this.P3.Name = "P3";
            this.P3.Size = new System.Drawing.Size(850, 347);
            this.P3.TabIndex = 70;
            this.P3.Visible = false;
            // 
            // listView2
            // 
            this.listView2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView2.HideSelection = false;
            this.listView2.Location = new System.Drawing.Point(12, 21);
            this.listView2.Name = "listView2";
            this.listView2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.listView2.Size = new System.Drawing.Size(186, 287);
            this.listView2.TabIndex = 2;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.DoubleClick += new System.EventHandler(this.listView2_DoubleClick);
            // 
            // btn_DelPhoto
            // 
            this.btn_DelPhoto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_DelPhoto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_DelPhoto.Location = new System.Drawing.Point(567, 311);
            this.btn_DelPhoto.Name = "btn_DelPhoto";
            this.btn_DelPhoto.Size = new System.Drawing.Size(146, 30);
            this.btn_DelPhoto.TabIndex = 1;
            this.btn_DelPhoto.Text = "حذف المحددة";
            this.btn_DelPhoto.UseVisualStyleBackColor = true;
            this.btn_DelPhoto.Click += new System.EventHandler(this.btn_DelPhoto_Click);
            // 
            // btn_UploadPhoto
            // 
            this.btn_UploadPhoto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_UploadPhoto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_UploadPhoto.Location = new System.Drawing.Point(719, 311);
            this.btn_UploadPhoto.Name = "btn_UploadPhoto";
            this.btn_UploadPhoto.Size = new System.Drawing.Size(110, 30);
            this.btn_UploadPhoto.TabIndex = 1;
            this.btn_UploadPhoto.Text = "رفع ملف";
            this.btn_UploadPhoto.UseVisualStyleBackColor = true;
            this.btn_UploadPhoto.Click += new System.EventHandler(this.btn_UploadPhoto_Click);
            // 
            // listView1
            // 
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(213, 21);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(616, 287);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // P4
            // 
            this.P4.Controls.Add(this.panel1);
            this.P4.Controls.Add(this.startdate);
            this.P4.Controls.Add(this.lbl_Curr1);
            this.P4.Controls.Add(this.lbl_Project);
            this.P4.Controls.Add(this.label22);
            this.P4.Controls.Add(this.txt_Project);
            this.P4.Controls.Add(this.label9);
            this.P4.Controls.Add(this.label11);
            this.P4.Controls.Add(this.label10);
            this.P4.Controls.Add(this.label24);
            this.P4.Controls.Add(this.label25);
            this.P4.Controls.Add(this.txt_Hour);
            this.P4.Controls.Add(this.txt_Min);
            this.P4.Controls.Add(this.txt_Curr2);
            this.P4.Controls.Add(this.txt_Curr1);
            this.P4.Controls.Add(this.label6);
            this.P4.Controls.Add(this.txt_AccMoney);
            this.P4.Controls.Add(this.label5);
            this.P4.Controls.Add(this.txt_MInStr);
            this.P4.Controls.Add(this.lbl_AccMoneyId);
            this.P4.Controls.Add(this.lbl_MInAccId);
            this.P4.Location = new System.Drawing.Point(20, 120);
            this.P4.Name = "P4";
            this.P4.Size = new System.Drawing.Size(850, 347);
            this.P4.TabIndex = 72;
            this.P4.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btn_Replace);
            this.panel1.Controls.Add(this.txt_WordString);
            this.panel1.Controls.Add(this.Cmb_Word);
            this.panel1.Location = new System.Drawing.Point(39, 89);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(208, 174);
            this.panel1.TabIndex = 104;
            // 
            // btn_Replace
            // 
            this.btn_Replace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Replace.FlatAppearance.BorderSize = 2;
            this.btn_Replace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Replace.Location = new System.Drawing.Point(23, 120);
            this.btn_Replace.Name = "btn_Replace";
            this.btn_Replace.Size = new System.Drawing.Size(163, 31);
            this.btn_Replace.TabIndex = 105;
            this.btn_Replace.Text = "حفظ";
            this.btn_Replace.UseVisualStyleBackColor = true;
            this.btn_Replace.Click += new System.EventHandler(this.btn_Replace_Click);
            // 
            // txt_WordString
            // 
            this.txt_WordString.Location = new System.Drawing.Point(23, 77);
            this.txt_WordString.Name = "txt_WordString";
            this.txt_WordString.Size = new System.Drawing.Size(163, 20);
            this.txt_WordString.TabIndex = 103;
            // 
            // Cmb_Word
            // 
            this.Cmb_Word.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_Word.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cmb_Word.FormattingEnabled = true;
            this.Cmb_Word.Location = new System.Drawing.Point(23, 30);
            this.Cmb_Word.Name = "Cmb_Word";
            this.Cmb_Word.Size = new System.Drawing.Size(163, 21);
            this.Cmb_Word.TabIndex = 102;
            // 
            // startdate
            // 
            this.startdate.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.startdate.Location = new System.Drawing.Point(676, 243);
            this.startdate.Name = "startdate";
            this.startdate.Size = new System.Drawing.Size(127, 20);
            this.startdate.TabIndex = 101;
            // 
            // lbl_Curr1
            // 
            this.lbl_Curr1.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Curr1.Location = new System.Drawing.Point(564, 133);
            this.lbl_Curr1.Name = "lbl_Curr1";
            this.lbl_Curr1.Size = new System.Drawing.Size(29, 20);
            this.lbl_Curr1.TabIndex = 100;
            this.lbl_Curr1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbl_Curr1.Visible = false;
            this.lbl_Curr1.TextChanged += new System.EventHandler(this.lbl_Curr1_TextChanged);
            // 
            // lbl_Project
            // 
            this.lbl_Project.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Project.Location = new System.Drawing.Point(291, 143);
            this.lbl_Project.Name = "lbl_Project";
            this.lbl_Project.Size = new System.Drawing.Size(76, 20);
            this.lbl_Project.TabIndex = 99;
            this.lbl_Project.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Location = new System.Drawing.Point(399, 143);
            this.label22.Name = "label22";
            this.label22.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label22.Size = new System.Drawing.Size(135, 20);
            this.label22.TabIndex = 98;
            this.label22.Text = "المشروع";
            this.label22.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Project
            // 
            this.txt_Project.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Project.Location = new System.Drawing.Point(291, 164);
            this.txt_Project.MaxLength = 200;
            this.txt_Project.Name = "txt_Project";
            this.txt_Project.Size = new System.Drawing.Size(239, 20);
            this.txt_Project.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(715, 220);
            this.label9.Name = "label9";
            this.label9.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label9.Size = new System.Drawing.Size(91, 20);
            this.label9.TabIndex = 97;
            this.label9.Text = "بداية الدوام";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(394, 220);
            this.label11.Name = "label11";
            this.label11.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label11.Size = new System.Drawing.Size(139, 20);
            this.label11.TabIndex = 97;
            this.label11.Text = "عدد ساعات الدوام";
            this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(581, 220);
            this.label10.Name = "label10";
            this.label10.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label10.Size = new System.Drawing.Size(89, 20);
            this.label10.TabIndex = 97;
            this.label10.Text = "عدد الدقائق";
            this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Location = new System.Drawing.Point(584, 143);
            this.label24.Name = "label24";
            this.label24.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label24.Size = new System.Drawing.Size(89, 20);
            this.label24.TabIndex = 97;
            this.label24.Text = "قيمة العملة";
            this.label24.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location = new System.Drawing.Point(697, 143);
            this.label25.Name = "label25";
            this.label25.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label25.Size = new System.Drawing.Size(109, 20);
            this.label25.TabIndex = 96;
            this.label25.Text = "عملة القيد";
            this.label25.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Hour
            // 
            this.txt_Hour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Hour.Location = new System.Drawing.Point(377, 243);
            this.txt_Hour.MaxLength = 200;
            this.txt_Hour.Name = "txt_Hour";
            this.txt_Hour.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Hour.Size = new System.Drawing.Size(153, 20);
            this.txt_Hour.TabIndex = 5;
            this.txt_Hour.Tag = "0";
            this.txt_Hour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_Min
            // 
            this.txt_Min.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Min.Location = new System.Drawing.Point(564, 243);
            this.txt_Min.MaxLength = 200;
            this.txt_Min.Name = "txt_Min";
            this.txt_Min.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Min.Size = new System.Drawing.Size(103, 20);
            this.txt_Min.TabIndex = 5;
            this.txt_Min.Tag = "0";
            this.txt_Min.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_Curr2
            // 
            this.txt_Curr2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Curr2.Location = new System.Drawing.Point(567, 164);
            this.txt_Curr2.MaxLength = 200;
            this.txt_Curr2.Name = "txt_Curr2";
            this.txt_Curr2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Curr2.Size = new System.Drawing.Size(103, 20);
            this.txt_Curr2.TabIndex = 5;
            this.txt_Curr2.Tag = "3";
            this.txt_Curr2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_Curr1
            // 
            this.txt_Curr1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Curr1.Location = new System.Drawing.Point(676, 164);
            this.txt_Curr1.MaxLength = 200;
            this.txt_Curr1.Name = "txt_Curr1";
            this.txt_Curr1.Size = new System.Drawing.Size(130, 20);
            this.txt_Curr1.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(433, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 20);
            this.label6.TabIndex = 4;
            this.label6.Text = "حساب الإيرادات";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_AccMoney
            // 
            this.txt_AccMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccMoney.Location = new System.Drawing.Point(567, 89);
            this.txt_AccMoney.Name = "txt_AccMoney";
            this.txt_AccMoney.Size = new System.Drawing.Size(239, 20);
            this.txt_AccMoney.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(695, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(114, 20);
            this.label5.TabIndex = 4;
            this.label5.Text = "حساب الصندوق";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_MInStr
            // 
            this.txt_MInStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_MInStr.Location = new System.Drawing.Point(291, 89);
            this.txt_MInStr.Name = "txt_MInStr";
            this.txt_MInStr.Size = new System.Drawing.Size(239, 20);
            this.txt_MInStr.TabIndex = 3;
            // 
            // lbl_AccMoneyId
            // 
            this.lbl_AccMoneyId.Location = new System.Drawing.Point(567, 67);
            this.lbl_AccMoneyId.Name = "lbl_AccMoneyId";
            this.lbl_AccMoneyId.Size = new System.Drawing.Size(106, 20);
            this.lbl_AccMoneyId.TabIndex = 3;
            this.lbl_AccMoneyId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lbl_MInAccId
            // 
            this.lbl_MInAccId.Location = new System.Drawing.Point(291, 67);
            this.lbl_MInAccId.Name = "lbl_MInAccId";
            this.lbl_MInAccId.Size = new System.Drawing.Size(142, 20);
            this.lbl_MInAccId.TabIndex = 3;
            this.lbl_MInAccId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // P5
            // 
            this.P5.Controls.Add(this.cmb_Color);
            this.P5.Controls.Add(this.txt_noteMF);
            this.P5.Controls.Add(this.label14);
            this.P5.Controls.Add(this.label13);
            this.P5.Location = new System.Drawing.Point(20, 120);
            this.P5.Name = "P5";
            this.P5.Size = new System.Drawing.Size(850, 347);
            this.P5.TabIndex = 102;
            this.P5.Visible = false;
            // 
            // cmb_Color
            // 
            this.cmb_Color.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Color.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Color.FormattingEnabled = true;
            this.cmb_Color.Items.AddRange(new object[] {
            "أخضر",
            "أحمر"});
            this.cmb_Color.Location = new System.Drawing.Point(12, 13);
            this.cmb_Color.Name = "cmb_Color";
            this.cmb_Color.Size = new System.Drawing.Size(136, 21);
            this.cmb_Color.TabIndex = 5;
            this.cmb_Color.SelectedIndexChanged += new System.EventHandler(this.cmb_Color_SelectedIndexChanged);
            // 
            // txt_noteMF
            // 
            this.txt_noteMF.Location = new System.Drawing.Point(12, 45);
            this.txt_noteMF.Multiline = true;
            this.txt_noteMF.Name = "txt_noteMF";
            this.txt_noteMF.Size = new System.Drawing.Size(818, 282);
            this.txt_noteMF.TabIndex = 3;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(154, 14);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(93, 20);
            this.label14.TabIndex = 4;
            this.label14.Text = "لون الملاحظة";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(630, 21);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(197, 20);
            this.label13.TabIndex = 4;
            this.label13.Text = "الملاحظة";
            this.label13.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // report
            // 
            this.report.DocumentMapWidth = 98;
            this.report.Location = new System.Drawing.Point(20, 20);
            this.report.Name = "report";
            this.report.ServerReport.BearerToken = null;
            this.report.Size = new System.Drawing.Size(100, 100);
            this.report.TabIndex = 99;
            this.report.Visible = false;
            this.report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.FullPage;
            // 
            // P2
            // 
            this.P2.Controls.Add(this.listBox1);
            this.P2.Controls.Add(this.button1);
            this.P2.Controls.Add(this.LineLabel);
            this.P2.Controls.Add(this.Scroll_D);
            this.P2.Controls.Add(this.Scroll_U);
            this.P2.Controls.Add(this.label21);
            this.P2.Controls.Add(this.label20);
            this.P2.Controls.Add(this.label19);
            this.P2.Controls.Add(this.label18);
            this.P2.Controls.Add(this.label17);
            this.P2.Controls.Add(this.BtnFillInvoiceAccount);
            this.P2.Location = new System.Drawing.Point(20, 120);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(850, 347);
            this.P2.TabIndex = 63;
            // 
            // listBox1
            // 
            this.listBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(456, 3);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(294, 95);
            this.listBox1.TabIndex = 74;
            this.listBox1.Visible = false;
            this.listBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseClick);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0, 0);
            this.button1.TabIndex = 70;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // LineLabel
            // 
            this.LineLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.LineLabel.Location = new System.Drawing.Point(19, 69);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new System.Drawing.Size(10, 239);
            this.LineLabel.TabIndex = 81;
            // 
            // Scroll_D
            // 
            this.Scroll_D.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Scroll_D.Location = new System.Drawing.Point(12, 311);
            this.Scroll_D.Name = "Scroll_D";
            this.Scroll_D.Size = new System.Drawing.Size(16, 16);
            this.Scroll_D.TabIndex = 80;
            this.Scroll_D.TabStop = false;
            this.Scroll_D.Click += new System.EventHandler(this.Scroll_D_Click);
            // 
            // Scroll_U
            // 
            this.Scroll_U.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Scroll_U.Location = new System.Drawing.Point(12, 50);
            this.Scroll_U.Name = "Scroll_U";
            this.Scroll_U.Size = new System.Drawing.Size(16, 16);
            this.Scroll_U.TabIndex = 79;
            this.Scroll_U.TabStop = false;
            this.Scroll_U.Click += new System.EventHandler(this.Scroll_U_Click);
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Location = new System.Drawing.Point(783, 30);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(44, 20);
            this.label21.TabIndex = 78;
            this.label21.Text = "#";
            this.label21.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(39, 30);
            this.label20.Name = "label20";
            this.label20.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label20.Size = new System.Drawing.Size(104, 20);
            this.label20.TabIndex = 77;
            this.label20.Text = "الدفعة";
            this.label20.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Location = new System.Drawing.Point(154, 30);
            this.label19.Name = "label19";
            this.label19.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label19.Size = new System.Drawing.Size(74, 20);
            this.label19.TabIndex = 76;
            this.label19.Text = "القيمة";
            this.label19.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(248, 30);
            this.label18.Name = "label18";
            this.label18.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label18.Size = new System.Drawing.Size(101, 20);
            this.label18.TabIndex = 75;
            this.label18.Text = "التاريخ";
            this.label18.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Location = new System.Drawing.Point(610, 30);
            this.label17.Name = "label17";
            this.label17.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label17.Size = new System.Drawing.Size(169, 20);
            this.label17.TabIndex = 74;
            this.label17.Text = "البيان";
            this.label17.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // BtnFillInvoiceAccount
            // 
            this.BtnFillInvoiceAccount.Location = new System.Drawing.Point(0, 0);
            this.BtnFillInvoiceAccount.Name = "BtnFillInvoiceAccount";
            this.BtnFillInvoiceAccount.Size = new System.Drawing.Size(1, 1);
            this.BtnFillInvoiceAccount.TabIndex = 110;
            this.BtnFillInvoiceAccount.Text = "button3";
            this.BtnFillInvoiceAccount.UseVisualStyleBackColor = true;
            this.BtnFillInvoiceAccount.Click += new System.EventHandler(this.BtnFillInvoiceAccount_Click);
            // 
            // MoneyFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(923, 587);
            this.Controls.Add(this.PP);
            this.Name = "MoneyFile";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.Text = "MoneyFile";
            this.PP.ResumeLayout(false);
            this.PTotal.ResumeLayout(false);
            this.PTotal.PerformLayout();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IMG_validTel1)).EndInit();
            this.P_AccIdMoney.ResumeLayout(false);
            this.P_AccIdMoney.PerformLayout();
            this.P3.ResumeLayout(false);
            this.P4.ResumeLayout(false);
            this.P4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.P5.ResumeLayout(false);
            this.P5.PerformLayout();
            this.P2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
