namespace SelveLor.Accounts
{
    partial class EnveleopePrint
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
            this.report = new Microsoft.Reporting.WinForms.ReportViewer();
            this.LLL = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.pPhone = new System.Windows.Forms.Panel();
            this.pchk2 = new System.Windows.Forms.Panel();
            this.cbHeadPhone = new System.Windows.Forms.CheckBox();
            this.cbPhone = new System.Windows.Forms.CheckBox();
            this.tbPhone = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.pNotes = new System.Windows.Forms.Panel();
            this.pchk7 = new System.Windows.Forms.Panel();
            this.cbHeadNote = new System.Windows.Forms.CheckBox();
            this.cbNotes = new System.Windows.Forms.CheckBox();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.pCustomer = new System.Windows.Forms.Panel();
            this.tbCoustomer = new System.Windows.Forms.TextBox();
            this.pchk1 = new System.Windows.Forms.Panel();
            this.cbHeadCustomer = new System.Windows.Forms.CheckBox();
            this.cbCustomer = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pAddress = new System.Windows.Forms.Panel();
            this.pchk3 = new System.Windows.Forms.Panel();
            this.cbHeadAddress = new System.Windows.Forms.CheckBox();
            this.cbAddress = new System.Windows.Forms.CheckBox();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.lbl_Itemid = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chBx_PrintHeader = new System.Windows.Forms.CheckBox();
            this.btn_Print = new SelveLor.Style.CustomButton();
            this.btn_back = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            this.pPhone.SuspendLayout();
            this.pchk2.SuspendLayout();
            this.pNotes.SuspendLayout();
            this.pchk7.SuspendLayout();
            this.pCustomer.SuspendLayout();
            this.pchk1.SuspendLayout();
            this.pAddress.SuspendLayout();
            this.pchk3.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.AccessibleDescription = "ItemSerialReports";
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.PRINTCLK);
            this.PP.Controls.Add(this.report);
            this.PP.Controls.Add(this.btn_Print);
            this.PP.Controls.Add(this.btn_back);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P1);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            // 
            // PRINTCLK
            // 
            this.PRINTCLK.Location = new System.Drawing.Point(0, 0);
            this.PRINTCLK.Name = "PRINTCLK";
            this.PRINTCLK.Size = new System.Drawing.Size(0, 0);
            this.PRINTCLK.TabIndex = 15;
            this.PRINTCLK.UseVisualStyleBackColor = true;
            this.PRINTCLK.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // report
            // 
            this.report.DocumentMapWidth = 98;
            this.report.Location = new System.Drawing.Point(20, 20);
            this.report.Name = "report";
            this.report.Size = new System.Drawing.Size(100, 100);
            this.report.TabIndex = 13;
            this.report.Visible = false;
            this.report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // 
            // LLL
            // 
            this.LLL.Location = new System.Drawing.Point(351, 4);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(180, 24);
            this.LLL.TabIndex = 10;
            this.LLL.Text = "طباعة مغلف";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.chBx_PrintHeader);
            this.P1.Controls.Add(this.pPhone);
            this.P1.Controls.Add(this.pNotes);
            this.P1.Controls.Add(this.pCustomer);
            this.P1.Controls.Add(this.pAddress);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 368);
            this.P1.TabIndex = 1;
            // 
            // pPhone
            // 
            this.pPhone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pPhone.Controls.Add(this.pchk2);
            this.pPhone.Controls.Add(this.tbPhone);
            this.pPhone.Controls.Add(this.label13);
            this.pPhone.Location = new System.Drawing.Point(113, 56);
            this.pPhone.Name = "pPhone";
            this.pPhone.Size = new System.Drawing.Size(306, 56);
            this.pPhone.TabIndex = 20;
            // 
            // pchk2
            // 
            this.pchk2.Controls.Add(this.cbHeadPhone);
            this.pchk2.Controls.Add(this.cbPhone);
            this.pchk2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pchk2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pchk2.Location = new System.Drawing.Point(260, 0);
            this.pchk2.Name = "pchk2";
            this.pchk2.Size = new System.Drawing.Size(44, 54);
            this.pchk2.TabIndex = 18;
            this.pchk2.Click += new System.EventHandler(this.pchk1_Click);
            // 
            // cbHeadPhone
            // 
            this.cbHeadPhone.AutoSize = true;
            this.cbHeadPhone.Checked = true;
            this.cbHeadPhone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbHeadPhone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbHeadPhone.Location = new System.Drawing.Point(14, 8);
            this.cbHeadPhone.Name = "cbHeadPhone";
            this.cbHeadPhone.Size = new System.Drawing.Size(15, 14);
            this.cbHeadPhone.TabIndex = 16;
            this.cbHeadPhone.UseVisualStyleBackColor = true;
            // 
            // cbPhone
            // 
            this.cbPhone.AutoSize = true;
            this.cbPhone.Checked = true;
            this.cbPhone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPhone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbPhone.Location = new System.Drawing.Point(14, 28);
            this.cbPhone.Name = "cbPhone";
            this.cbPhone.Size = new System.Drawing.Size(15, 14);
            this.cbPhone.TabIndex = 15;
            this.cbPhone.UseVisualStyleBackColor = true;
            this.cbPhone.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // tbPhone
            // 
            this.tbPhone.Location = new System.Drawing.Point(30, 25);
            this.tbPhone.Name = "tbPhone";
            this.tbPhone.Size = new System.Drawing.Size(226, 20);
            this.tbPhone.TabIndex = 14;
            // 
            // label13
            // 
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(163, 2);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(96, 20);
            this.label13.TabIndex = 13;
            this.label13.Text = "رقم الهاتف";
            this.label13.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pNotes
            // 
            this.pNotes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pNotes.Controls.Add(this.pchk7);
            this.pNotes.Controls.Add(this.tbNote);
            this.pNotes.Controls.Add(this.label11);
            this.pNotes.Location = new System.Drawing.Point(113, 122);
            this.pNotes.Name = "pNotes";
            this.pNotes.Size = new System.Drawing.Size(306, 107);
            this.pNotes.TabIndex = 20;
            // 
            // pchk7
            // 
            this.pchk7.Controls.Add(this.cbHeadNote);
            this.pchk7.Controls.Add(this.cbNotes);
            this.pchk7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pchk7.Dock = System.Windows.Forms.DockStyle.Right;
            this.pchk7.Location = new System.Drawing.Point(260, 0);
            this.pchk7.Name = "pchk7";
            this.pchk7.Size = new System.Drawing.Size(44, 105);
            this.pchk7.TabIndex = 18;
            this.pchk7.Click += new System.EventHandler(this.pchk1_Click);
            // 
            // cbHeadNote
            // 
            this.cbHeadNote.AutoSize = true;
            this.cbHeadNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbHeadNote.Location = new System.Drawing.Point(15, 10);
            this.cbHeadNote.Name = "cbHeadNote";
            this.cbHeadNote.Size = new System.Drawing.Size(15, 14);
            this.cbHeadNote.TabIndex = 16;
            this.cbHeadNote.UseVisualStyleBackColor = true;
            // 
            // cbNotes
            // 
            this.cbNotes.AutoSize = true;
            this.cbNotes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbNotes.Location = new System.Drawing.Point(15, 30);
            this.cbNotes.Name = "cbNotes";
            this.cbNotes.Size = new System.Drawing.Size(15, 14);
            this.cbNotes.TabIndex = 15;
            this.cbNotes.UseVisualStyleBackColor = true;
            this.cbNotes.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // tbNote
            // 
            this.tbNote.Enabled = false;
            this.tbNote.Location = new System.Drawing.Point(30, 27);
            this.tbNote.Multiline = true;
            this.tbNote.Name = "tbNote";
            this.tbNote.Size = new System.Drawing.Size(226, 75);
            this.tbNote.TabIndex = 14;
            // 
            // label11
            // 
            this.label11.Enabled = false;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(163, 4);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(96, 20);
            this.label11.TabIndex = 13;
            this.label11.Text = "ملاحظات";
            this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pCustomer
            // 
            this.pCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pCustomer.Controls.Add(this.tbCoustomer);
            this.pCustomer.Controls.Add(this.pchk1);
            this.pCustomer.Controls.Add(this.label3);
            this.pCustomer.Location = new System.Drawing.Point(436, 56);
            this.pCustomer.Name = "pCustomer";
            this.pCustomer.Size = new System.Drawing.Size(306, 56);
            this.pCustomer.TabIndex = 16;
            // 
            // tbCoustomer
            // 
            this.tbCoustomer.Location = new System.Drawing.Point(30, 25);
            this.tbCoustomer.Name = "tbCoustomer";
            this.tbCoustomer.Size = new System.Drawing.Size(226, 20);
            this.tbCoustomer.TabIndex = 14;
            // 
            // pchk1
            // 
            this.pchk1.Controls.Add(this.cbHeadCustomer);
            this.pchk1.Controls.Add(this.cbCustomer);
            this.pchk1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pchk1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pchk1.Location = new System.Drawing.Point(260, 0);
            this.pchk1.Name = "pchk1";
            this.pchk1.Size = new System.Drawing.Size(44, 54);
            this.pchk1.TabIndex = 16;
            this.pchk1.Click += new System.EventHandler(this.pchk1_Click);
            // 
            // cbHeadCustomer
            // 
            this.cbHeadCustomer.AutoSize = true;
            this.cbHeadCustomer.Checked = true;
            this.cbHeadCustomer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbHeadCustomer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbHeadCustomer.Location = new System.Drawing.Point(13, 8);
            this.cbHeadCustomer.Name = "cbHeadCustomer";
            this.cbHeadCustomer.Size = new System.Drawing.Size(15, 14);
            this.cbHeadCustomer.TabIndex = 16;
            this.cbHeadCustomer.UseVisualStyleBackColor = true;
            // 
            // cbCustomer
            // 
            this.cbCustomer.AutoSize = true;
            this.cbCustomer.Checked = true;
            this.cbCustomer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCustomer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbCustomer.Location = new System.Drawing.Point(13, 28);
            this.cbCustomer.Name = "cbCustomer";
            this.cbCustomer.Size = new System.Drawing.Size(15, 14);
            this.cbCustomer.TabIndex = 15;
            this.cbCustomer.UseVisualStyleBackColor = true;
            this.cbCustomer.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(163, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 20);
            this.label3.TabIndex = 13;
            this.label3.Text = "اسم الزبون";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pAddress
            // 
            this.pAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pAddress.Controls.Add(this.pchk3);
            this.pAddress.Controls.Add(this.tbAddress);
            this.pAddress.Controls.Add(this.lbl_Itemid);
            this.pAddress.Controls.Add(this.label1);
            this.pAddress.Location = new System.Drawing.Point(435, 122);
            this.pAddress.Name = "pAddress";
            this.pAddress.Size = new System.Drawing.Size(306, 107);
            this.pAddress.TabIndex = 15;
            // 
            // pchk3
            // 
            this.pchk3.Controls.Add(this.cbHeadAddress);
            this.pchk3.Controls.Add(this.cbAddress);
            this.pchk3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pchk3.Dock = System.Windows.Forms.DockStyle.Right;
            this.pchk3.Location = new System.Drawing.Point(260, 0);
            this.pchk3.Name = "pchk3";
            this.pchk3.Size = new System.Drawing.Size(44, 105);
            this.pchk3.TabIndex = 17;
            this.pchk3.Click += new System.EventHandler(this.pchk1_Click);
            // 
            // cbHeadAddress
            // 
            this.cbHeadAddress.AutoSize = true;
            this.cbHeadAddress.Checked = true;
            this.cbHeadAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbHeadAddress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbHeadAddress.Location = new System.Drawing.Point(14, 8);
            this.cbHeadAddress.Name = "cbHeadAddress";
            this.cbHeadAddress.Size = new System.Drawing.Size(15, 14);
            this.cbHeadAddress.TabIndex = 16;
            this.cbHeadAddress.UseVisualStyleBackColor = true;
            // 
            // cbAddress
            // 
            this.cbAddress.AutoSize = true;
            this.cbAddress.Checked = true;
            this.cbAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAddress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbAddress.Location = new System.Drawing.Point(14, 28);
            this.cbAddress.Name = "cbAddress";
            this.cbAddress.Size = new System.Drawing.Size(15, 14);
            this.cbAddress.TabIndex = 15;
            this.cbAddress.UseVisualStyleBackColor = true;
            this.cbAddress.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // tbAddress
            // 
            this.tbAddress.Location = new System.Drawing.Point(30, 25);
            this.tbAddress.Multiline = true;
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(226, 77);
            this.tbAddress.TabIndex = 14;
            // 
            // lbl_Itemid
            // 
            this.lbl_Itemid.Location = new System.Drawing.Point(23, 4);
            this.lbl_Itemid.Name = "lbl_Itemid";
            this.lbl_Itemid.Size = new System.Drawing.Size(96, 20);
            this.lbl_Itemid.TabIndex = 13;
            this.lbl_Itemid.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_Itemid.TextChanged += new System.EventHandler(this.txt_Date1_ValueChanged);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(163, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 20);
            this.label1.TabIndex = 13;
            this.label1.Text = "العنوان";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // chBx_PrintHeader
            // 
            this.chBx_PrintHeader.AutoSize = true;
            this.chBx_PrintHeader.Checked = true;
            this.chBx_PrintHeader.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBx_PrintHeader.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chBx_PrintHeader.Location = new System.Drawing.Point(645, 251);
            this.chBx_PrintHeader.Name = "chBx_PrintHeader";
            this.chBx_PrintHeader.Size = new System.Drawing.Size(95, 17);
            this.chBx_PrintHeader.TabIndex = 17;
            this.chBx_PrintHeader.Text = "طباعة الترويسة";
            this.chBx_PrintHeader.UseVisualStyleBackColor = true;
            // 
            // btn_Print
            // 
            this.btn_Print.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Print.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Print.Enable = true;
            this.btn_Print.Icon = global::SelveLor.Properties.Resources.FunPrint;
            this.btn_Print.labelText = "طباعة";
            this.btn_Print.Location = new System.Drawing.Point(810, 488);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(60, 60);
            this.btn_Print.TabIndex = 12;
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // btn_back
            // 
            this.btn_back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_back.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_back.Enable = true;
            this.btn_back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_back.labelText = "رجوع";
            this.btn_back.Location = new System.Drawing.Point(730, 488);
            this.btn_back.Name = "btn_back";
            this.btn_back.Size = new System.Drawing.Size(60, 60);
            this.btn_back.TabIndex = 11;
            this.btn_back.Click += new System.EventHandler(this.btn_back_Click);
            // 
            // EnveleopePrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1219, 593);
            this.Controls.Add(this.PP);
            this.Name = "EnveleopePrint";
            this.Text = "EnveleopePrint";
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.pPhone.ResumeLayout(false);
            this.pPhone.PerformLayout();
            this.pchk2.ResumeLayout(false);
            this.pchk2.PerformLayout();
            this.pNotes.ResumeLayout(false);
            this.pNotes.PerformLayout();
            this.pchk7.ResumeLayout(false);
            this.pchk7.PerformLayout();
            this.pCustomer.ResumeLayout(false);
            this.pCustomer.PerformLayout();
            this.pchk1.ResumeLayout(false);
            this.pchk1.PerformLayout();
            this.pAddress.ResumeLayout(false);
            this.pAddress.PerformLayout();
            this.pchk3.ResumeLayout(false);
            this.pchk3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel P1;
        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Label LLL;
        private Style.CustomButton btn_back;
        private Style.CustomButton btn_Print;
        private Microsoft.Reporting.WinForms.ReportViewer report;
        private System.Windows.Forms.Button PRINTCLK;
        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_Itemid;
        private System.Windows.Forms.Panel pCustomer;
        private System.Windows.Forms.CheckBox cbCustomer;
        private System.Windows.Forms.TextBox tbCoustomer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pAddress;
        private System.Windows.Forms.Panel pPhone;
        private System.Windows.Forms.TextBox tbPhone;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel pNotes;
        private System.Windows.Forms.TextBox tbNote;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel pchk1;
        private System.Windows.Forms.Panel pchk2;
        private System.Windows.Forms.CheckBox cbPhone;
        private System.Windows.Forms.Panel pchk7;
        private System.Windows.Forms.CheckBox cbNotes;
        private System.Windows.Forms.Panel pchk3;
        private System.Windows.Forms.CheckBox cbAddress;
        private System.Windows.Forms.CheckBox cbHeadPhone;
        private System.Windows.Forms.CheckBox cbHeadCustomer;
        private System.Windows.Forms.CheckBox cbHeadAddress;
        private System.Windows.Forms.CheckBox cbHeadNote;
        private System.Windows.Forms.CheckBox chBx_PrintHeader;
    }
}
