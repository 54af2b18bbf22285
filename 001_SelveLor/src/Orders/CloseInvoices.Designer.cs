namespace SelveLor.Orders
{
    partial class CloseInvoices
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
            this.P2 = new System.Windows.Forms.Panel();
            this.txt_val = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_dof = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_rem = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.LLL = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.cmb_type = new System.Windows.Forms.ComboBox();
            this.LDate2 = new System.Windows.Forms.Label();
            this.LDate1 = new System.Windows.Forms.Label();
            this.date1 = new System.Windows.Forms.DateTimePicker();
            this.date2 = new System.Windows.Forms.DateTimePicker();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.report = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P2.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.report);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            // 
            // P2
            // 
            this.P2.Controls.Add(this.txt_val);
            this.P2.Controls.Add(this.label3);
            this.P2.Controls.Add(this.txt_dof);
            this.P2.Controls.Add(this.label2);
            this.P2.Controls.Add(this.txt_rem);
            this.P2.Controls.Add(this.label1);
            this.P2.Location = new System.Drawing.Point(20, 488);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(434, 60);
            this.P2.TabIndex = 69;
            this.P2.Visible = false;
            // 
            // txt_val
            // 
            this.txt_val.Location = new System.Drawing.Point(278, 26);
            this.txt_val.Name = "txt_val";
            this.txt_val.Size = new System.Drawing.Size(116, 20);
            this.txt_val.TabIndex = 74;
            this.txt_val.Text = "0.0";
            this.txt_val.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(278, 3);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label3.Size = new System.Drawing.Size(119, 20);
            this.label3.TabIndex = 73;
            this.label3.Text = "القيمة";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_dof
            // 
            this.txt_dof.Location = new System.Drawing.Point(158, 26);
            this.txt_dof.Name = "txt_dof";
            this.txt_dof.Size = new System.Drawing.Size(116, 20);
            this.txt_dof.TabIndex = 72;
            this.txt_dof.Text = "0.0";
            this.txt_dof.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(158, 3);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label2.Size = new System.Drawing.Size(119, 20);
            this.label2.TabIndex = 71;
            this.label2.Text = "الدفعة";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_rem
            // 
            this.txt_rem.Location = new System.Drawing.Point(38, 26);
            this.txt_rem.Name = "txt_rem";
            this.txt_rem.Size = new System.Drawing.Size(116, 20);
            this.txt_rem.TabIndex = 70;
            this.txt_rem.Text = "0.0";
            this.txt_rem.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(38, 3);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(119, 20);
            this.label1.TabIndex = 15;
            this.label1.Text = "المتبقي";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(335, 7);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(260, 20);
            this.LLL.TabIndex = 68;
            this.LLL.Text = "الفواتير";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.cmb_type);
            this.P1.Controls.Add(this.LDate2);
            this.P1.Controls.Add(this.LDate1);
            this.P1.Controls.Add(this.date1);
            this.P1.Controls.Add(this.date2);
            this.P1.Controls.Add(this.dgv);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 452);
            this.P1.TabIndex = 67;
            // 
            // cmb_type
            // 
            this.cmb_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_type.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_type.FormattingEnabled = true;
            this.cmb_type.Items.AddRange(new object[] {
            "الفواتير",
            "الحجوزات"});
            this.cmb_type.Location = new System.Drawing.Point(20, 50);
            this.cmb_type.Name = "cmb_type";
            this.cmb_type.Size = new System.Drawing.Size(121, 21);
            this.cmb_type.TabIndex = 15;
            this.cmb_type.Visible = false;
            // 
            // LDate2
            // 
            this.LDate2.Location = new System.Drawing.Point(578, 27);
            this.LDate2.Name = "LDate2";
            this.LDate2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LDate2.Size = new System.Drawing.Size(120, 20);
            this.LDate2.TabIndex = 14;
            this.LDate2.Text = "تاريخ النهاية";
            this.LDate2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // LDate1
            // 
            this.LDate1.Location = new System.Drawing.Point(710, 28);
            this.LDate1.Name = "LDate1";
            this.LDate1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LDate1.Size = new System.Drawing.Size(120, 20);
            this.LDate1.TabIndex = 13;
            this.LDate1.Text = "تاريخ البداية";
            this.LDate1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // date1
            // 
            this.date1.CustomFormat = "yyyy-MM-dd";
            this.date1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date1.Location = new System.Drawing.Point(710, 50);
            this.date1.Name = "date1";
            this.date1.Size = new System.Drawing.Size(120, 20);
            this.date1.TabIndex = 11;
            this.date1.ValueChanged += new System.EventHandler(this.date1_ValueChanged);
            // 
            // date2
            // 
            this.date2.CustomFormat = "yyyy-MM-dd";
            this.date2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date2.Location = new System.Drawing.Point(578, 50);
            this.date2.Name = "date2";
            this.date2.Size = new System.Drawing.Size(120, 20);
            this.date2.TabIndex = 12;
            this.date2.ValueChanged += new System.EventHandler(this.date1_ValueChanged);
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(20, 87);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(810, 345);
            this.dgv.TabIndex = 0;
            this.dgv.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_CellMouseDown);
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
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(730, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 70;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Save.color = 1;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = global::SelveLor.Properties.Resources.FunSave;
            this.btn_Save.labelText = "حفظ";
            this.btn_Save.Location = new System.Drawing.Point(810, 488);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(60, 60);
            this.btn_Save.TabIndex = 66;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // CloseInvoices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 587);
            this.Controls.Add(this.PP);
            this.Name = "CloseInvoices";
            this.Text = "DelivieryOrders";
            this.PP.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            this.P2.PerformLayout();
            this.P1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
