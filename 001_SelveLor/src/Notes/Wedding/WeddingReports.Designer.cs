namespace SelveLor.Notes.Wedding
{
    partial class WeddingReports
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.LLL = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.btn_Report6 = new System.Windows.Forms.Button();
            this.btn_Report5 = new System.Windows.Forms.Button();
            this.btn_Report4 = new System.Windows.Forms.Button();
            this.btn_Report3 = new System.Windows.Forms.Button();
            this.btn_Report2 = new System.Windows.Forms.Button();
            this.btn_Report1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.date1 = new System.Windows.Forms.DateTimePicker();
            this.date2 = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.report = new Microsoft.Reporting.WinForms.ReportViewer();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.report);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 568);
            this.PP.TabIndex = 0;
            // 
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(313, 5);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(200, 20);
            this.LLL.TabIndex = 128;
            this.LLL.Text = "تقارير البدلات";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.label1);
            this.P1.Controls.Add(this.date1);
            this.P1.Controls.Add(this.date2);
            this.P1.Controls.Add(this.label6);
            this.P1.Controls.Add(this.flowLayoutPanel1);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 448);
            this.P1.TabIndex = 0;
            // 
            // btn_Report6
            // 
            this.btn_Report6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Report6.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.btn_Report6.FlatAppearance.BorderSize = 2;
            this.btn_Report6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Report6.Location = new System.Drawing.Point(3, 258);
            this.btn_Report6.Name = "btn_Report6";
            this.btn_Report6.Size = new System.Drawing.Size(330, 45);
            this.btn_Report6.TabIndex = 76;
            this.btn_Report6.Text = "تقرير مالي";
            this.btn_Report6.UseVisualStyleBackColor = true;
            this.btn_Report6.Click += new System.EventHandler(this.btn_Report6_Click);
            // 
            // btn_Report5
            // 
            this.btn_Report5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Report5.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.btn_Report5.FlatAppearance.BorderSize = 2;
            this.btn_Report5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Report5.Location = new System.Drawing.Point(3, 207);
            this.btn_Report5.Name = "btn_Report5";
            this.btn_Report5.Size = new System.Drawing.Size(330, 45);
            this.btn_Report5.TabIndex = 75;
            this.btn_Report5.Text = "تقرير ملخص";
            this.btn_Report5.UseVisualStyleBackColor = true;
            this.btn_Report5.Click += new System.EventHandler(this.btn_Report5_Click);
            // 
            // btn_Report4
            // 
            this.btn_Report4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Report4.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.btn_Report4.FlatAppearance.BorderSize = 2;
            this.btn_Report4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Report4.Location = new System.Drawing.Point(3, 156);
            this.btn_Report4.Name = "btn_Report4";
            this.btn_Report4.Size = new System.Drawing.Size(330, 45);
            this.btn_Report4.TabIndex = 74;
            this.btn_Report4.Text = "تقرير حسابات";
            this.btn_Report4.UseVisualStyleBackColor = true;
            this.btn_Report4.Click += new System.EventHandler(this.btn_Report4_Click);
            // 
            // btn_Report3
            // 
            this.btn_Report3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Report3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.btn_Report3.FlatAppearance.BorderSize = 2;
            this.btn_Report3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Report3.Location = new System.Drawing.Point(3, 105);
            this.btn_Report3.Name = "btn_Report3";
            this.btn_Report3.Size = new System.Drawing.Size(330, 45);
            this.btn_Report3.TabIndex = 74;
            this.btn_Report3.Text = "بدلات غير مؤجرة";
            this.btn_Report3.UseVisualStyleBackColor = true;
            this.btn_Report3.Click += new System.EventHandler(this.btn_Report3_Click);
            // 
            // btn_Report2
            // 
            this.btn_Report2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Report2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.btn_Report2.FlatAppearance.BorderSize = 2;
            this.btn_Report2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Report2.Location = new System.Drawing.Point(3, 54);
            this.btn_Report2.Name = "btn_Report2";
            this.btn_Report2.Size = new System.Drawing.Size(330, 45);
            this.btn_Report2.TabIndex = 73;
            this.btn_Report2.Text = "تقرير الإيجار حسب رقم البدلة";
            this.btn_Report2.UseVisualStyleBackColor = true;
            this.btn_Report2.Click += new System.EventHandler(this.btn_Report2_Click);
            // 
            // btn_Report1
            // 
            this.btn_Report1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Report1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.btn_Report1.FlatAppearance.BorderSize = 2;
            this.btn_Report1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Report1.Location = new System.Drawing.Point(3, 3);
            this.btn_Report1.Name = "btn_Report1";
            this.btn_Report1.Size = new System.Drawing.Size(330, 45);
            this.btn_Report1.TabIndex = 72;
            this.btn_Report1.Text = "التقرير اليومي للتأجير";
            this.btn_Report1.UseVisualStyleBackColor = true;
            this.btn_Report1.Click += new System.EventHandler(this.btn_Report1_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(435, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(177, 20);
            this.label1.TabIndex = 70;
            this.label1.Text = "من تاريخ";
            // 
            // date1
            // 
            this.date1.CustomFormat = "yyyy-MM-dd";
            this.date1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date1.Location = new System.Drawing.Point(435, 57);
            this.date1.Name = "date1";
            this.date1.Size = new System.Drawing.Size(177, 20);
            this.date1.TabIndex = 68;
            // 
            // date2
            // 
            this.date2.CustomFormat = "yyyy-MM-dd";
            this.date2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date2.Location = new System.Drawing.Point(239, 57);
            this.date2.Name = "date2";
            this.date2.Size = new System.Drawing.Size(177, 20);
            this.date2.TabIndex = 69;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(239, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(177, 20);
            this.label6.TabIndex = 71;
            this.label6.Text = "إلى تاريخ";
            // 
            // report
            // 
            this.report.DocumentMapWidth = 42;
            this.report.Location = new System.Drawing.Point(20, 20);
            this.report.Name = "report";
            this.report.ServerReport.BearerToken = null;
            this.report.Size = new System.Drawing.Size(80, 63);
            this.report.TabIndex = 65;
            this.report.Visible = false;
            this.report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btn_Report1);
            this.flowLayoutPanel1.Controls.Add(this.btn_Report2);
            this.flowLayoutPanel1.Controls.Add(this.btn_Report3);
            this.flowLayoutPanel1.Controls.Add(this.btn_Report4);
            this.flowLayoutPanel1.Controls.Add(this.btn_Report5);
            this.flowLayoutPanel1.Controls.Add(this.btn_Report6);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(258, 103);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(335, 309);
            this.flowLayoutPanel1.TabIndex = 77;
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(810, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 67;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // WeddingReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 568);
            this.Controls.Add(this.PP);
            this.Name = "WeddingReports";
            this.Text = "InvoiceTax";
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
