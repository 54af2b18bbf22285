namespace SelveLor.Money.MFile
{
    partial class MFileAppointment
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
            this.report = new Microsoft.Reporting.WinForms.ReportViewer();
            this.LLL = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.Cmb_Room = new System.Windows.Forms.ComboBox();
            this.Cmb_User = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txt_Date2 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txt_Date1 = new System.Windows.Forms.DateTimePicker();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.btn_Print = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.AccessibleDescription = "MFileAppointment";
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.PRINTCLK);
            this.PP.Controls.Add(this.report);
            this.PP.Controls.Add(this.btn_Print);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.P1);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            // 
            // PRINTCLK
            // 
            this.PRINTCLK.Location = new System.Drawing.Point(0, 0);
            this.PRINTCLK.Name = "PRINTCLK";
            this.PRINTCLK.Size = new System.Drawing.Size(0, 0);
            this.PRINTCLK.TabIndex = 69;
            this.PRINTCLK.UseVisualStyleBackColor = true;
            this.PRINTCLK.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // report
            // 
            this.report.DocumentMapWidth = 98;
            this.report.Location = new System.Drawing.Point(20, 20);
            this.report.Name = "report";
            this.report.Size = new System.Drawing.Size(100, 100);
            this.report.TabIndex = 68;
            this.report.Visible = false;
            this.report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // 
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(321, 9);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(200, 20);
            this.LLL.TabIndex = 66;
            this.LLL.Text = "الملاحظات";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.Cmb_Room);
            this.P1.Controls.Add(this.Cmb_User);
            this.P1.Controls.Add(this.label2);
            this.P1.Controls.Add(this.label27);
            this.P1.Controls.Add(this.txt_Date2);
            this.P1.Controls.Add(this.label1);
            this.P1.Controls.Add(this.label23);
            this.P1.Controls.Add(this.txt_Date1);
            this.P1.Controls.Add(this.dgv);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 448);
            this.P1.TabIndex = 0;
            // 
            // Cmb_Room
            // 
            this.Cmb_Room.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_Room.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cmb_Room.FormattingEnabled = true;
            this.Cmb_Room.Location = new System.Drawing.Point(630, 43);
            this.Cmb_Room.Name = "Cmb_Room";
            this.Cmb_Room.Size = new System.Drawing.Size(192, 21);
            this.Cmb_Room.TabIndex = 14;
            this.Cmb_Room.SelectedIndexChanged += new System.EventHandler(this.Cmb_User_SelectedIndexChanged);
            // 
            // Cmb_User
            // 
            this.Cmb_User.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_User.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cmb_User.FormattingEnabled = true;
            this.Cmb_User.Location = new System.Drawing.Point(27, 43);
            this.Cmb_User.Name = "Cmb_User";
            this.Cmb_User.Size = new System.Drawing.Size(195, 21);
            this.Cmb_User.TabIndex = 14;
            this.Cmb_User.SelectedIndexChanged += new System.EventHandler(this.Cmb_User_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(133, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 20);
            this.label2.TabIndex = 13;
            this.label2.Text = "الموعد مع";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Location = new System.Drawing.Point(319, 23);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(82, 20);
            this.label27.TabIndex = 13;
            this.label27.Text = "إلى تاريخ";
            this.label27.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Date2
            // 
            this.txt_Date2.CustomFormat = "yyyy-MM-dd";
            this.txt_Date2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date2.Location = new System.Drawing.Point(278, 44);
            this.txt_Date2.Name = "txt_Date2";
            this.txt_Date2.Size = new System.Drawing.Size(120, 20);
            this.txt_Date2.TabIndex = 3;
            this.txt_Date2.ValueChanged += new System.EventHandler(this.txt_Date1_ValueChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(740, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 20);
            this.label1.TabIndex = 12;
            this.label1.Text = "المكان";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(477, 23);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(85, 20);
            this.label23.TabIndex = 12;
            this.label23.Text = "من تاريخ";
            this.label23.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Date1
            // 
            this.txt_Date1.CustomFormat = "yyyy-MM-dd";
            this.txt_Date1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date1.Location = new System.Drawing.Point(439, 44);
            this.txt_Date1.Name = "txt_Date1";
            this.txt_Date1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Date1.RightToLeftLayout = true;
            this.txt_Date1.Size = new System.Drawing.Size(120, 20);
            this.txt_Date1.TabIndex = 2;
            this.txt_Date1.ValueChanged += new System.EventHandler(this.txt_Date1_ValueChanged);
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(27, 101);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(795, 309);
            this.dgv.TabIndex = 0;
            this.dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellDoubleClick);
            // 
            // btn_Print
            // 
            this.btn_Print.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Print.color = 1;
            this.btn_Print.Enable = true;
            this.btn_Print.Icon = global::SelveLor.Properties.Resources.FunPrint;
            this.btn_Print.labelText = "طباعة";
            this.btn_Print.Location = new System.Drawing.Point(810, 488);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(60, 60);
            this.btn_Print.TabIndex = 67;
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(730, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 1;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // MFileAppointment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(923, 587);
            this.Controls.Add(this.PP);
            this.Name = "MFileAppointment";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "MFileNotes";
            this.Load += new System.EventHandler(this.MFileAppointment_Load);
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        private SelveLor.Style.CustomButton btn_Back;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.DataGridView dgv;
        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.DateTimePicker txt_Date2;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.DateTimePicker txt_Date1;
        private System.Windows.Forms.ComboBox Cmb_Room;
        private System.Windows.Forms.ComboBox Cmb_User;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private SelveLor.Style.CustomButton btn_Print;
        private Microsoft.Reporting.WinForms.ReportViewer report;
        private System.Windows.Forms.Button PRINTCLK;
    }
}
