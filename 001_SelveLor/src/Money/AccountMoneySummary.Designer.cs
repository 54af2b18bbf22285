namespace SelveLor.Money
{
    partial class AccountMoneySummary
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
            this.report = new Microsoft.Reporting.WinForms.ReportViewer();
            this.PP = new System.Windows.Forms.Panel();
            this.P1 = new System.Windows.Forms.Panel();
            this.lbl_UserId = new System.Windows.Forms.Label();
            this.txt_DateTo = new System.Windows.Forms.DateTimePicker();
            this.L_ToDate = new System.Windows.Forms.Label();
            this.L_FromDate = new System.Windows.Forms.Label();
            this.txt_DateFrom = new System.Windows.Forms.DateTimePicker();
            this.L_UserName = new System.Windows.Forms.Label();
            this.txt_UserStr = new System.Windows.Forms.TextBox();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Print = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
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
            this.report.Location = new System.Drawing.Point(20, 140);
            this.report.Name = "report";
            this.report.ServerReport.BearerToken = null;
            this.report.Size = new System.Drawing.Size(851, 400);
            this.report.TabIndex = 6;
            this.report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.report);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // P1
            // 
            this.P1.Controls.Add(this.btn_Back);
            this.P1.Controls.Add(this.btn_Print);
            this.P1.Controls.Add(this.lbl_UserId);
            this.P1.Controls.Add(this.txt_DateTo);
            this.P1.Controls.Add(this.L_ToDate);
            this.P1.Controls.Add(this.L_FromDate);
            this.P1.Controls.Add(this.txt_DateFrom);
            this.P1.Controls.Add(this.L_UserName);
            this.P1.Controls.Add(this.txt_UserStr);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(851, 100);
            this.P1.TabIndex = 0;
            // 
            // lbl_UserId
            // 
            this.lbl_UserId.BackColor = System.Drawing.Color.Transparent;
            this.lbl_UserId.Location = new System.Drawing.Point(624, 31);
            this.lbl_UserId.Name = "lbl_UserId";
            this.lbl_UserId.Size = new System.Drawing.Size(64, 20);
            this.lbl_UserId.TabIndex = 107;
            this.lbl_UserId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_DateTo
            // 
            this.txt_DateTo.CustomFormat = "yyyy-MM-dd";
            this.txt_DateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_DateTo.Location = new System.Drawing.Point(341, 54);
            this.txt_DateTo.Name = "txt_DateTo";
            this.txt_DateTo.RightToLeftLayout = true;
            this.txt_DateTo.Size = new System.Drawing.Size(120, 20);
            this.txt_DateTo.TabIndex = 106;
            // 
            // L_ToDate
            // 
            this.L_ToDate.BackColor = System.Drawing.Color.Transparent;
            this.L_ToDate.Location = new System.Drawing.Point(380, 31);
            this.L_ToDate.Name = "L_ToDate";
            this.L_ToDate.Size = new System.Drawing.Size(85, 20);
            this.L_ToDate.TabIndex = 103;
            this.L_ToDate.Text = "إلى تاريخ";
            this.L_ToDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // L_FromDate
            // 
            this.L_FromDate.BackColor = System.Drawing.Color.Transparent;
            this.L_FromDate.Location = new System.Drawing.Point(510, 31);
            this.L_FromDate.Name = "L_FromDate";
            this.L_FromDate.Size = new System.Drawing.Size(85, 20);
            this.L_FromDate.TabIndex = 105;
            this.L_FromDate.Text = "من تاريخ";
            this.L_FromDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_DateFrom
            // 
            this.txt_DateFrom.CustomFormat = "yyyy-MM-dd";
            this.txt_DateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_DateFrom.Location = new System.Drawing.Point(473, 54);
            this.txt_DateFrom.Name = "txt_DateFrom";
            this.txt_DateFrom.RightToLeftLayout = true;
            this.txt_DateFrom.Size = new System.Drawing.Size(120, 20);
            this.txt_DateFrom.TabIndex = 104;
            // 
            // L_UserName
            // 
            this.L_UserName.BackColor = System.Drawing.Color.Transparent;
            this.L_UserName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.L_UserName.Location = new System.Drawing.Point(709, 31);
            this.L_UserName.Name = "L_UserName";
            this.L_UserName.Size = new System.Drawing.Size(128, 20);
            this.L_UserName.TabIndex = 62;
            this.L_UserName.Text = "المستخدم";
            this.L_UserName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_UserStr
            // 
            this.txt_UserStr.Location = new System.Drawing.Point(624, 54);
            this.txt_UserStr.Name = "txt_UserStr";
            this.txt_UserStr.Size = new System.Drawing.Size(213, 20);
            this.txt_UserStr.TabIndex = 0;
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 0;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(20, 20);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 109;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_Print
            // 
            this.btn_Print.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Print.color = 0;
            this.btn_Print.Enable = true;
            this.btn_Print.Icon = SelveLor.Properties.Resources.FunSearch;
            this.btn_Print.labelText = "عرض";
            this.btn_Print.Location = new System.Drawing.Point(86, 20);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(60, 60);
            this.btn_Print.TabIndex = 108;
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // AccountMoneySummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 567);
            this.Controls.Add(this.PP);
            this.Name = "AccountMoneySummary";
            this.Text = "AccountMoneySummary";
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.ResumeLayout(false);

        }

        private Microsoft.Reporting.WinForms.ReportViewer report;
        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.TextBox txt_UserStr;
        private System.Windows.Forms.Label L_UserName;
        private System.Windows.Forms.DateTimePicker txt_DateTo;
        private System.Windows.Forms.Label L_ToDate;
        private System.Windows.Forms.Label L_FromDate;
        private System.Windows.Forms.DateTimePicker txt_DateFrom;
        private System.Windows.Forms.Label lbl_UserId;
        private SelveLor.Style.CustomButton btn_Back;
        private SelveLor.Style.CustomButton btn_Print;
    }
}
