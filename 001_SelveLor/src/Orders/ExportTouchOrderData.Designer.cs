namespace SelveLor.Orders
{
    partial class ExportTouchOrderData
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
            if (disposing && components != null)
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
            this.PP = new System.Windows.Forms.Panel();
            this.Title = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txt_ManualId = new System.Windows.Forms.TextBox();
            this.CHK_DelManualId = new System.Windows.Forms.CheckBox();
            this.lbl_PlaceId = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txt_AccountString = new System.Windows.Forms.TextBox();
            this.CHK_DelInvoiceAcc = new System.Windows.Forms.CheckBox();
            this.lbl_AccId = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chk_KeepQnt = new System.Windows.Forms.CheckBox();
            this.CHK_DelInvoice = new System.Windows.Forms.CheckBox();
            this.CHK_RestartCounter = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.date1 = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.date2 = new System.Windows.Forms.DateTimePicker();
            this.CHK_ExportExcel = new System.Windows.Forms.CheckBox();
            this.btn_DelDelivery = new System.Windows.Forms.Button();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.Title);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            this.PP.Resize += new System.EventHandler(this.PP_Resize);
            // 
            // Title
            // 
            this.Title.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Title.AutoSize = true;
            this.Title.Location = new System.Drawing.Point(398, 9);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(70, 13);
            this.Title.TabIndex = 68;
            this.Title.Text = "تصدير الفواتير";
            // 
            // P1
            // 
            this.P1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P1.Controls.Add(this.groupBox4);
            this.P1.Controls.Add(this.groupBox2);
            this.P1.Controls.Add(this.groupBox3);
            this.P1.Controls.Add(this.groupBox1);
            this.P1.Controls.Add(this.btn_DelDelivery);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 448);
            this.P1.TabIndex = 67;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.panel4);
            this.groupBox4.Location = new System.Drawing.Point(32, 158);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(314, 132);
            this.groupBox4.TabIndex = 62;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "حذف حسب الرقم اليدوي";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.txt_ManualId);
            this.panel4.Controls.Add(this.CHK_DelManualId);
            this.panel4.Controls.Add(this.lbl_PlaceId);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Location = new System.Drawing.Point(6, 19);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(293, 100);
            this.panel4.TabIndex = 0;
            // 
            // txt_ManualId
            // 
            this.txt_ManualId.Location = new System.Drawing.Point(37, 63);
            this.txt_ManualId.Name = "txt_ManualId";
            this.txt_ManualId.Size = new System.Drawing.Size(223, 20);
            this.txt_ManualId.TabIndex = 58;
            this.txt_ManualId.Visible = false;
            // 
            // CHK_DelManualId
            // 
            this.CHK_DelManualId.Location = new System.Drawing.Point(37, 13);
            this.CHK_DelManualId.Name = "CHK_DelManualId";
            this.CHK_DelManualId.Size = new System.Drawing.Size(223, 24);
            this.CHK_DelManualId.TabIndex = 57;
            this.CHK_DelManualId.Text = "حذف الفواتير بالرقم اليدوي";
            this.CHK_DelManualId.UseVisualStyleBackColor = true;
            this.CHK_DelManualId.CheckedChanged += new System.EventHandler(this.CHK_DelManualId_CheckedChanged);
            // 
            // lbl_PlaceId
            // 
            this.lbl_PlaceId.Location = new System.Drawing.Point(37, 40);
            this.lbl_PlaceId.Name = "lbl_PlaceId";
            this.lbl_PlaceId.Size = new System.Drawing.Size(133, 20);
            this.lbl_PlaceId.TabIndex = 59;
            this.lbl_PlaceId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_PlaceId.Visible = false;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(176, 37);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 23);
            this.label5.TabIndex = 60;
            this.label5.Text = "ابحث";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label5.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panel2);
            this.groupBox2.Location = new System.Drawing.Point(32, 20);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(314, 132);
            this.groupBox2.TabIndex = 61;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "حذف باسم الحساب";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txt_AccountString);
            this.panel2.Controls.Add(this.CHK_DelInvoiceAcc);
            this.panel2.Controls.Add(this.lbl_AccId);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Location = new System.Drawing.Point(6, 19);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(293, 100);
            this.panel2.TabIndex = 0;
            // 
            // txt_AccountString
            // 
            this.txt_AccountString.Location = new System.Drawing.Point(37, 63);
            this.txt_AccountString.Name = "txt_AccountString";
            this.txt_AccountString.Size = new System.Drawing.Size(223, 20);
            this.txt_AccountString.TabIndex = 58;
            this.txt_AccountString.Visible = false;
            // 
            // CHK_DelInvoiceAcc
            // 
            this.CHK_DelInvoiceAcc.Location = new System.Drawing.Point(37, 13);
            this.CHK_DelInvoiceAcc.Name = "CHK_DelInvoiceAcc";
            this.CHK_DelInvoiceAcc.Size = new System.Drawing.Size(223, 24);
            this.CHK_DelInvoiceAcc.TabIndex = 57;
            this.CHK_DelInvoiceAcc.Text = "حذف فواتير حساب معين";
            this.CHK_DelInvoiceAcc.UseVisualStyleBackColor = true;
            this.CHK_DelInvoiceAcc.CheckedChanged += new System.EventHandler(this.CHK_DelInvoiceAcc_CheckedChanged);
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.Location = new System.Drawing.Point(37, 40);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new System.Drawing.Size(133, 20);
            this.lbl_AccId.TabIndex = 59;
            this.lbl_AccId.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbl_AccId.Visible = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(37, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(226, 23);
            this.label4.TabIndex = 60;
            this.label4.Text = "اسم الحساب";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label4.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.panel3);
            this.groupBox3.Location = new System.Drawing.Point(512, 249);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(314, 132);
            this.groupBox3.TabIndex = 61;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "معلومات";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.chk_KeepQnt);
            this.panel3.Controls.Add(this.CHK_DelInvoice);
            this.panel3.Controls.Add(this.CHK_RestartCounter);
            this.panel3.Location = new System.Drawing.Point(6, 19);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(293, 100);
            this.panel3.TabIndex = 0;
            // 
            // chk_KeepQnt
            // 
            this.chk_KeepQnt.Location = new System.Drawing.Point(35, 38);
            this.chk_KeepQnt.Name = "chk_KeepQnt";
            this.chk_KeepQnt.Size = new System.Drawing.Size(223, 24);
            this.chk_KeepQnt.TabIndex = 57;
            this.chk_KeepQnt.Text = "ابقاء الكميات الموجودة في البرنامج";
            this.chk_KeepQnt.UseVisualStyleBackColor = true;
            this.chk_KeepQnt.Visible = false;
            // 
            // CHK_DelInvoice
            // 
            this.CHK_DelInvoice.Location = new System.Drawing.Point(39, 12);
            this.CHK_DelInvoice.Name = "CHK_DelInvoice";
            this.CHK_DelInvoice.Size = new System.Drawing.Size(219, 24);
            this.CHK_DelInvoice.TabIndex = 57;
            this.CHK_DelInvoice.Text = "حذف الفواتير";
            this.CHK_DelInvoice.UseVisualStyleBackColor = true;
            this.CHK_DelInvoice.CheckedChanged += new System.EventHandler(this.CHK_DelInvoice_CheckedChanged);
            // 
            // CHK_RestartCounter
            // 
            this.CHK_RestartCounter.Location = new System.Drawing.Point(39, 64);
            this.CHK_RestartCounter.Name = "CHK_RestartCounter";
            this.CHK_RestartCounter.Size = new System.Drawing.Size(219, 24);
            this.CHK_RestartCounter.TabIndex = 57;
            this.CHK_RestartCounter.Text = "تصفير العداد جميع العدادات";
            this.CHK_RestartCounter.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Location = new System.Drawing.Point(512, 20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(314, 197);
            this.groupBox1.TabIndex = 61;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "تصدير ملف اكسل";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.date1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.date2);
            this.panel1.Controls.Add(this.CHK_ExportExcel);
            this.panel1.Location = new System.Drawing.Point(6, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(293, 155);
            this.panel1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(170, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 53;
            this.label2.Text = "من تاريخ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // date1
            // 
            this.date1.CustomFormat = "yyyy-MM-dd";
            this.date1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date1.Location = new System.Drawing.Point(173, 55);
            this.date1.Name = "date1";
            this.date1.Size = new System.Drawing.Size(97, 20);
            this.date1.TabIndex = 54;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(48, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 56;
            this.label3.Text = "إلى تاريخ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // date2
            // 
            this.date2.CustomFormat = "yyyy-MM-dd";
            this.date2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date2.Location = new System.Drawing.Point(51, 55);
            this.date2.Name = "date2";
            this.date2.Size = new System.Drawing.Size(97, 20);
            this.date2.TabIndex = 55;
            // 
            // CHK_ExportExcel
            // 
            this.CHK_ExportExcel.Checked = true;
            this.CHK_ExportExcel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CHK_ExportExcel.Location = new System.Drawing.Point(48, 101);
            this.CHK_ExportExcel.Name = "CHK_ExportExcel";
            this.CHK_ExportExcel.Size = new System.Drawing.Size(222, 24);
            this.CHK_ExportExcel.TabIndex = 57;
            this.CHK_ExportExcel.Text = "تصدير ملف إكسل";
            this.CHK_ExportExcel.UseVisualStyleBackColor = true;
            // 
            // btn_DelDelivery
            // 
            this.btn_DelDelivery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_DelDelivery.BackColor = System.Drawing.Color.YellowGreen;
            this.btn_DelDelivery.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_DelDelivery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_DelDelivery.Location = new System.Drawing.Point(32, 320);
            this.btn_DelDelivery.Name = "btn_DelDelivery";
            this.btn_DelDelivery.Size = new System.Drawing.Size(314, 61);
            this.btn_DelDelivery.TabIndex = 51;
            this.btn_DelDelivery.Text = "حذف طلبات الديليفري";
            this.btn_DelDelivery.UseVisualStyleBackColor = false;
            this.btn_DelDelivery.Click += new System.EventHandler(this.btn_DelDelivery_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Save.color = 1;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = global::SelveLor.Properties.Resources.FunSave;
            this.btn_Save.labelText = "تأكيد";
            this.btn_Save.Location = new System.Drawing.Point(810, 488);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(60, 60);
            this.btn_Save.TabIndex = 69;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(730, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 66;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // ExportTouchOrderData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 567);
            this.Controls.Add(this.PP);
            this.Name = "ExportTouchOrderData";
            this.Text = "ExportTouchOrderData";
            this.PP.ResumeLayout(false);
            this.PP.PerformLayout();
            this.P1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private SelveLor.Style.CustomButton btn_Back;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.DateTimePicker date2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker date1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label Title;
        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.CheckBox CHK_RestartCounter;
        private System.Windows.Forms.CheckBox CHK_DelInvoice;
        private System.Windows.Forms.CheckBox CHK_ExportExcel;
        private System.Windows.Forms.CheckBox CHK_DelInvoiceAcc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl_AccId;
        private System.Windows.Forms.TextBox txt_AccountString;
        private SelveLor.Style.CustomButton btn_Save;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox txt_ManualId;
        private System.Windows.Forms.CheckBox CHK_DelManualId;
        private System.Windows.Forms.Label lbl_PlaceId;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btn_DelDelivery;
        private System.Windows.Forms.CheckBox chk_KeepQnt;
    }
}
