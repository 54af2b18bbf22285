namespace SelveLor.Money.MLessons
{
    partial class AccMoney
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
            this.PP = new System.Windows.Forms.Panel();
            this.PRINTCLK = new System.Windows.Forms.Button();
            this.P2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.report = new Microsoft.Reporting.WinForms.ReportViewer();
            this.P1 = new System.Windows.Forms.Panel();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Show = new SelveLor.Style.CustomButton();
            this.lbl_AccountId = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label23 = new System.Windows.Forms.Label();
            this.txt_AccountStr = new System.Windows.Forms.TextBox();
            this.L01 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.CHKZERO = new System.Windows.Forms.CheckBox();
            this.PP.SuspendLayout();
            this.P2.SuspendLayout();
            this.P1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.AccessibleDescription = "AccMoney";
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.PRINTCLK);
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.report);
            this.PP.Controls.Add(this.P1);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // PRINTCLK
            // 
            this.PRINTCLK.Location = new System.Drawing.Point(0, 0);
            this.PRINTCLK.Name = "PRINTCLK";
            this.PRINTCLK.Size = new System.Drawing.Size(0, 0);
            this.PRINTCLK.TabIndex = 14;
            this.PRINTCLK.UseVisualStyleBackColor = true;
            this.PRINTCLK.Click += new System.EventHandler(this.btn_Show_Click);
            // 
            // P2
            // 
            this.P2.Controls.Add(this.label4);
            this.P2.Location = new System.Drawing.Point(20, 270);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(850, 146);
            this.P2.TabIndex = 11;
            this.P2.Visible = false;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label4.Location = new System.Drawing.Point(246, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(357, 70);
            this.label4.TabIndex = 9;
            this.label4.Text = "لا يوجد شيء لعرضه";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // report
            // 
            this.report.DocumentMapWidth = 98;
            this.report.IsDocumentMapWidthFixed = true;
            this.report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Account_Money_Report.rdlc";
            this.report.Location = new System.Drawing.Point(20, 120);
            this.report.Name = "report";
            this.report.Size = new System.Drawing.Size(850, 427);
            this.report.TabIndex = 9;
            this.report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.CHKZERO);
            this.P1.Controls.Add(this.btn_Back);
            this.P1.Controls.Add(this.btn_Show);
            this.P1.Controls.Add(this.lbl_AccountId);
            this.P1.Controls.Add(this.dateTimePicker2);
            this.P1.Controls.Add(this.dateTimePicker1);
            this.P1.Controls.Add(this.label23);
            this.P1.Controls.Add(this.txt_AccountStr);
            this.P1.Controls.Add(this.L01);
            this.P1.Controls.Add(this.label3);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 80);
            this.P1.TabIndex = 8;
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 0;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(12, 10);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 106;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_Show
            // 
            this.btn_Show.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Show.color = 0;
            this.btn_Show.Enable = true;
            this.btn_Show.Icon = SelveLor.Properties.Resources.FunSearch;
            this.btn_Show.labelText = "عرض";
            this.btn_Show.Location = new System.Drawing.Point(82, 10);
            this.btn_Show.Name = "btn_Show";
            this.btn_Show.Size = new System.Drawing.Size(60, 60);
            this.btn_Show.TabIndex = 105;
            this.btn_Show.Click += new System.EventHandler(this.btn_Show_Click);
            // 
            // lbl_AccountId
            // 
            this.lbl_AccountId.BackColor = System.Drawing.Color.Transparent;
            this.lbl_AccountId.Location = new System.Drawing.Point(607, 15);
            this.lbl_AccountId.Name = "lbl_AccountId";
            this.lbl_AccountId.Size = new System.Drawing.Size(152, 20);
            this.lbl_AccountId.TabIndex = 104;
            this.lbl_AccountId.Tag = "";
            this.lbl_AccountId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(196, 36);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.RightToLeftLayout = true;
            this.dateTimePicker2.Size = new System.Drawing.Size(120, 20);
            this.dateTimePicker2.TabIndex = 102;
            this.dateTimePicker2.Visible = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(342, 36);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.RightToLeftLayout = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(120, 20);
            this.dateTimePicker1.TabIndex = 99;
            this.dateTimePicker1.Visible = false;
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(235, 15);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(85, 20);
            this.label23.TabIndex = 88;
            this.label23.Text = "إلى تاريخ";
            this.label23.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label23.Visible = false;
            // 
            // txt_AccountStr
            // 
            this.txt_AccountStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccountStr.Location = new System.Drawing.Point(607, 36);
            this.txt_AccountStr.MaxLength = 200;
            this.txt_AccountStr.Name = "txt_AccountStr";
            this.txt_AccountStr.Size = new System.Drawing.Size(223, 20);
            this.txt_AccountStr.TabIndex = 85;
            // 
            // L01
            // 
            this.L01.BackColor = System.Drawing.Color.Transparent;
            this.L01.Location = new System.Drawing.Point(775, 15);
            this.L01.Name = "L01";
            this.L01.Size = new System.Drawing.Size(58, 20);
            this.L01.TabIndex = 61;
            this.L01.Text = "الحساب";
            this.L01.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(379, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 20);
            this.label3.TabIndex = 100;
            this.label3.Text = "من تاريخ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label3.Visible = false;
            // 
            // CHKZERO
            // 
            this.CHKZERO.AutoSize = true;
            this.CHKZERO.Location = new System.Drawing.Point(487, 36);
            this.CHKZERO.Name = "CHKZERO";
            this.CHKZERO.Size = new System.Drawing.Size(88, 17);
            this.CHKZERO.TabIndex = 107;
            this.CHKZERO.Text = "إخفاء الصفري";
            this.CHKZERO.UseVisualStyleBackColor = true;
            this.CHKZERO.CheckedChanged += new System.EventHandler(this.CHKZERO_CheckedChanged);
            // 
            // AccMoney
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(981, 603);
            this.Controls.Add(this.PP);
            this.Name = "AccMoney";
            this.Text = "AccMoney";
            this.PP.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Panel P1;
        private SelveLor.Style.CustomButton btn_Back;
        private SelveLor.Style.CustomButton btn_Show;
        private System.Windows.Forms.Label lbl_AccountId;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txt_AccountStr;
        private System.Windows.Forms.Label L01;
        private System.Windows.Forms.Label label3;
        private Microsoft.Reporting.WinForms.ReportViewer report;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button PRINTCLK;
        private System.Windows.Forms.CheckBox CHKZERO;
    }
}
