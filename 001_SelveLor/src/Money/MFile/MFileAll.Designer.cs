namespace SelveLor.Money.MFile
{
    partial class MFileAll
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
            this.PP = new System.Windows.Forms.Panel();
            this.PRINTCLK = new System.Windows.Forms.Button();
            this.btn_print = new SelveLor.Style.CustomButton();
            this.P4 = new System.Windows.Forms.Panel();
            this.rad_Alpha = new System.Windows.Forms.RadioButton();
            this.rad_Bydate = new System.Windows.Forms.RadioButton();
            this.Cmb_User = new System.Windows.Forms.ComboBox();
            this.dt_report1 = new System.Windows.Forms.DateTimePicker();
            this.dt_report2 = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.P3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_SearchStr = new System.Windows.Forms.TextBox();
            this.btn_MFileOnly = new SelveLor.Style.CustomButton();
            this.btn_MFileOut = new SelveLor.Style.CustomButton();
            this.btn_MFileIn = new SelveLor.Style.CustomButton();
            this.LLL = new System.Windows.Forms.Label();
            this.P2 = new System.Windows.Forms.Panel();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.P1 = new System.Windows.Forms.Panel();
            this.Cmb_Note = new System.Windows.Forms.ComboBox();
            this.Cmb_Type = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Cmb_State = new System.Windows.Forms.ComboBox();
            this.lbl_AccId = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_AccStr = new System.Windows.Forms.TextBox();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.report = new Microsoft.Reporting.WinForms.ReportViewer();
            this.PP.SuspendLayout();
            this.P4.SuspendLayout();
            this.P3.SuspendLayout();
            this.P2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.P1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.AccessibleDescription = "MFileAll";
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.PRINTCLK);
            this.PP.Controls.Add(this.btn_print);
            this.PP.Controls.Add(this.P4);
            this.PP.Controls.Add(this.P3);
            this.PP.Controls.Add(this.btn_MFileOnly);
            this.PP.Controls.Add(this.btn_MFileOut);
            this.PP.Controls.Add(this.btn_MFileIn);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.report);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            this.PP.VisibleChanged += new System.EventHandler(this.PP_VisibleChanged);
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // PRINTCLK
            // 
            this.PRINTCLK.Location = new System.Drawing.Point(0, 0);
            this.PRINTCLK.Name = "PRINTCLK";
            this.PRINTCLK.Size = new System.Drawing.Size(0, 0);
            this.PRINTCLK.TabIndex = 72;
            this.PRINTCLK.UseVisualStyleBackColor = true;
            this.PRINTCLK.Click += new System.EventHandler(this.btn_print_Click);
            // 
            // btn_print
            // 
            this.btn_print.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_print.color = 1;
            this.btn_print.Enable = true;
            this.btn_print.Icon = global::SelveLor.Properties.Resources.FunPrint;
            this.btn_print.labelText = "تقرير";
            this.btn_print.Location = new System.Drawing.Point(570, 488);
            this.btn_print.Name = "btn_print";
            this.btn_print.Size = new System.Drawing.Size(60, 60);
            this.btn_print.TabIndex = 70;
            this.btn_print.Click += new System.EventHandler(this.btn_print_Click);
            // 
            // P4
            // 
            this.P4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P4.Controls.Add(this.rad_Alpha);
            this.P4.Controls.Add(this.rad_Bydate);
            this.P4.Controls.Add(this.Cmb_User);
            this.P4.Controls.Add(this.dt_report1);
            this.P4.Controls.Add(this.dt_report2);
            this.P4.Controls.Add(this.label7);
            this.P4.Controls.Add(this.label6);
            this.P4.Location = new System.Drawing.Point(473, 365);
            this.P4.Name = "P4";
            this.P4.Size = new System.Drawing.Size(237, 114);
            this.P4.TabIndex = 69;
            this.P4.Visible = false;
            // 
            // rad_Alpha
            // 
            this.rad_Alpha.AutoSize = true;
            this.rad_Alpha.Checked = true;
            this.rad_Alpha.Location = new System.Drawing.Point(137, 57);
            this.rad_Alpha.Name = "rad_Alpha";
            this.rad_Alpha.Size = new System.Drawing.Size(54, 17);
            this.rad_Alpha.TabIndex = 74;
            this.rad_Alpha.TabStop = true;
            this.rad_Alpha.Text = "ابجدي";
            this.rad_Alpha.UseVisualStyleBackColor = true;
            // 
            // rad_Bydate
            // 
            this.rad_Bydate.AutoSize = true;
            this.rad_Bydate.Location = new System.Drawing.Point(32, 57);
            this.rad_Bydate.Name = "rad_Bydate";
            this.rad_Bydate.Size = new System.Drawing.Size(83, 17);
            this.rad_Bydate.TabIndex = 73;
            this.rad_Bydate.Text = "حسب التاريخ";
            this.rad_Bydate.UseVisualStyleBackColor = true;
            // 
            // Cmb_User
            // 
            this.Cmb_User.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_User.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cmb_User.FormattingEnabled = true;
            this.Cmb_User.Location = new System.Drawing.Point(56, 84);
            this.Cmb_User.Name = "Cmb_User";
            this.Cmb_User.Size = new System.Drawing.Size(121, 21);
            this.Cmb_User.TabIndex = 72;
            this.Cmb_User.Visible = false;
            // 
            // dt_report1
            // 
            this.dt_report1.CustomFormat = "yyyy-MM-dd";
            this.dt_report1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_report1.Location = new System.Drawing.Point(124, 27);
            this.dt_report1.Name = "dt_report1";
            this.dt_report1.Size = new System.Drawing.Size(97, 20);
            this.dt_report1.TabIndex = 71;
            // 
            // dt_report2
            // 
            this.dt_report2.CustomFormat = "yyyy-MM-dd";
            this.dt_report2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_report2.Location = new System.Drawing.Point(15, 26);
            this.dt_report2.Name = "dt_report2";
            this.dt_report2.Size = new System.Drawing.Size(103, 20);
            this.dt_report2.TabIndex = 71;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(15, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(106, 20);
            this.label7.TabIndex = 70;
            this.label7.Text = "إلى تاريخ";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(124, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 20);
            this.label6.TabIndex = 70;
            this.label6.Text = "من تاريخ";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P3
            // 
            this.P3.Controls.Add(this.label5);
            this.P3.Controls.Add(this.txt_SearchStr);
            this.P3.Location = new System.Drawing.Point(20, 488);
            this.P3.Name = "P3";
            this.P3.Size = new System.Drawing.Size(271, 60);
            this.P3.TabIndex = 69;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(20, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(227, 20);
            this.label5.TabIndex = 70;
            this.label5.Text = "كلمة البحث";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_SearchStr
            // 
            this.txt_SearchStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SearchStr.Location = new System.Drawing.Point(20, 26);
            this.txt_SearchStr.Name = "txt_SearchStr";
            this.txt_SearchStr.Size = new System.Drawing.Size(224, 20);
            this.txt_SearchStr.TabIndex = 2;
            this.txt_SearchStr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_SearchStr_KeyPress);
            // 
            // btn_MFileOnly
            // 
            this.btn_MFileOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_MFileOnly.color = 1;
            this.btn_MFileOnly.Enable = true;
            this.btn_MFileOnly.Icon = global::SelveLor.Properties.Resources.FunNew;
            this.btn_MFileOnly.labelText = "مرفقات";
            this.btn_MFileOnly.Location = new System.Drawing.Point(650, 488);
            this.btn_MFileOnly.Name = "btn_MFileOnly";
            this.btn_MFileOnly.Size = new System.Drawing.Size(60, 60);
            this.btn_MFileOnly.TabIndex = 68;
            this.btn_MFileOnly.Click += new System.EventHandler(this.btn_MFileOnly_Click);
            // 
            // btn_MFileOut
            // 
            this.btn_MFileOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_MFileOut.color = 1;
            this.btn_MFileOut.Enable = true;
            this.btn_MFileOut.Icon = global::SelveLor.Properties.Resources.FunNew;
            this.btn_MFileOut.labelText = "مصروف";
            this.btn_MFileOut.Location = new System.Drawing.Point(730, 488);
            this.btn_MFileOut.Name = "btn_MFileOut";
            this.btn_MFileOut.Size = new System.Drawing.Size(60, 60);
            this.btn_MFileOut.TabIndex = 67;
            this.btn_MFileOut.Click += new System.EventHandler(this.btn_MFileOut_Click);
            // 
            // btn_MFileIn
            // 
            this.btn_MFileIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_MFileIn.color = 1;
            this.btn_MFileIn.Enable = true;
            this.btn_MFileIn.Icon = global::SelveLor.Properties.Resources.FunNew;
            this.btn_MFileIn.labelText = "إيراد";
            this.btn_MFileIn.Location = new System.Drawing.Point(810, 488);
            this.btn_MFileIn.Name = "btn_MFileIn";
            this.btn_MFileIn.Size = new System.Drawing.Size(60, 60);
            this.btn_MFileIn.TabIndex = 66;
            this.btn_MFileIn.Click += new System.EventHandler(this.btn_MFileIn_Click);
            // 
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(334, 108);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(200, 20);
            this.LLL.TabIndex = 65;
            this.LLL.Text = "الملفات";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P2
            // 
            this.P2.Controls.Add(this.dgv);
            this.P2.Location = new System.Drawing.Point(20, 120);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(850, 347);
            this.P2.TabIndex = 3;
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(20, 24);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(810, 303);
            this.dgv.TabIndex = 0;
            this.dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellDoubleClick);
            this.dgv.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_CellMouseDown);
            this.dgv.Sorted += new System.EventHandler(this.dgv_Sorted);
            this.dgv.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseUp);
            // 
            // P1
            // 
            this.P1.Controls.Add(this.Cmb_Note);
            this.P1.Controls.Add(this.Cmb_Type);
            this.P1.Controls.Add(this.label4);
            this.P1.Controls.Add(this.label3);
            this.P1.Controls.Add(this.label2);
            this.P1.Controls.Add(this.Cmb_State);
            this.P1.Controls.Add(this.lbl_AccId);
            this.P1.Controls.Add(this.label1);
            this.P1.Controls.Add(this.txt_AccStr);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 80);
            this.P1.TabIndex = 2;
            // 
            // Cmb_Note
            // 
            this.Cmb_Note.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_Note.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cmb_Note.FormattingEnabled = true;
            this.Cmb_Note.Location = new System.Drawing.Point(190, 35);
            this.Cmb_Note.Name = "Cmb_Note";
            this.Cmb_Note.Size = new System.Drawing.Size(121, 21);
            this.Cmb_Note.TabIndex = 109;
            this.Cmb_Note.Visible = false;
            this.Cmb_Note.SelectedIndexChanged += new System.EventHandler(this.Cmb_Note_SelectedIndexChanged);
            // 
            // Cmb_Type
            // 
            this.Cmb_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_Type.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cmb_Type.FormattingEnabled = true;
            this.Cmb_Type.Items.AddRange(new object[] {
            "جميع الأنواع",
            "إيراد",
            "مصروف",
            "مرفقات"});
            this.Cmb_Type.Location = new System.Drawing.Point(20, 35);
            this.Cmb_Type.Name = "Cmb_Type";
            this.Cmb_Type.Size = new System.Drawing.Size(132, 21);
            this.Cmb_Type.TabIndex = 108;
            this.Cmb_Type.Visible = false;
            this.Cmb_Type.SelectedIndexChanged += new System.EventHandler(this.Cmb_Type_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(190, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(124, 20);
            this.label4.TabIndex = 107;
            this.label4.Text = "ملاحظة";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label4.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(346, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(135, 20);
            this.label3.TabIndex = 107;
            this.label3.Text = "الحالة";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(86, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 20);
            this.label2.TabIndex = 107;
            this.label2.Text = "النوع";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label2.Visible = false;
            // 
            // Cmb_State
            // 
            this.Cmb_State.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_State.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cmb_State.FormattingEnabled = true;
            this.Cmb_State.Items.AddRange(new object[] {
            "مفتوح",
            "مغلق"});
            this.Cmb_State.Location = new System.Drawing.Point(346, 34);
            this.Cmb_State.Name = "Cmb_State";
            this.Cmb_State.Size = new System.Drawing.Size(132, 21);
            this.Cmb_State.TabIndex = 106;
            this.Cmb_State.SelectedIndexChanged += new System.EventHandler(this.Cmb_State_SelectedIndexChanged);
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.Location = new System.Drawing.Point(612, 14);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new System.Drawing.Size(128, 20);
            this.lbl_AccId.TabIndex = 105;
            this.lbl_AccId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_AccId.TextChanged += new System.EventHandler(this.lbl_AccId_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(735, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 20);
            this.label1.TabIndex = 104;
            this.label1.Text = "اسم الحساب";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_AccStr
            // 
            this.txt_AccStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccStr.Location = new System.Drawing.Point(612, 35);
            this.txt_AccStr.Name = "txt_AccStr";
            this.txt_AccStr.Size = new System.Drawing.Size(218, 20);
            this.txt_AccStr.TabIndex = 1;
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(490, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 0;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // report
            // 
            this.report.DocumentMapWidth = 98;
            this.report.Location = new System.Drawing.Point(20, 20);
            this.report.Name = "report";
            this.report.ServerReport.BearerToken = null;
            this.report.Size = new System.Drawing.Size(100, 100);
            this.report.TabIndex = 71;
            this.report.Visible = false;
            this.report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            this.report.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.report_Drillthrough);
            // 
            // MFileAll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(923, 587);
            this.Controls.Add(this.PP);
            this.Name = "MFileAll";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "MFileAll";
            this.Load += new System.EventHandler(this.MFileAll_Load);
            this.PP.ResumeLayout(false);
            this.P4.ResumeLayout(false);
            this.P4.PerformLayout();
            this.P3.ResumeLayout(false);
            this.P3.PerformLayout();
            this.P2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private SelveLor.Style.CustomButton btn_Back;
        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.DataGridView dgv;
        private SelveLor.Style.CustomButton btn_MFileIn;
        private System.Windows.Forms.Label lbl_AccId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_AccStr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox Cmb_State;
        private System.Windows.Forms.ComboBox Cmb_Type;
        private System.Windows.Forms.Label label3;
        private SelveLor.Style.CustomButton btn_MFileOut;
        private SelveLor.Style.CustomButton btn_MFileOnly;
        private System.Windows.Forms.ComboBox Cmb_Note;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel P3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt_SearchStr;
        private SelveLor.Style.CustomButton btn_print;
        private Microsoft.Reporting.WinForms.ReportViewer report;
        private System.Windows.Forms.Panel P4;
        private System.Windows.Forms.DateTimePicker dt_report2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button PRINTCLK;
        private System.Windows.Forms.DateTimePicker dt_report1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox Cmb_User;
        private System.Windows.Forms.RadioButton rad_Alpha;
        private System.Windows.Forms.RadioButton rad_Bydate;
    }
}
