namespace SelveLor.Items
{
    partial class WarrantyReport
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
            this.btn_Print = new SelveLor.Style.CustomButton();
            this.btn_back = new SelveLor.Style.CustomButton();
            this.LLL = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.pPhone = new System.Windows.Forms.Panel();
            this.pchk2 = new System.Windows.Forms.Panel();
            this.cbPhone = new System.Windows.Forms.CheckBox();
            this.tbPhone = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.pNotes = new System.Windows.Forms.Panel();
            this.pchk7 = new System.Windows.Forms.Panel();
            this.cbNotes = new System.Windows.Forms.CheckBox();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.pSerial = new System.Windows.Forms.Panel();
            this.pchk4 = new System.Windows.Forms.Panel();
            this.cbSerial = new System.Windows.Forms.CheckBox();
            this.tbSerial = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pSellDate = new System.Windows.Forms.Panel();
            this.pchk5 = new System.Windows.Forms.Panel();
            this.cbSellDate = new System.Windows.Forms.CheckBox();
            this.dtSell = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.pExpDate = new System.Windows.Forms.Panel();
            this.pchk6 = new System.Windows.Forms.Panel();
            this.cbExpDate = new System.Windows.Forms.CheckBox();
            this.dtExp = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.pCustomer = new System.Windows.Forms.Panel();
            this.tbCoustomer = new System.Windows.Forms.TextBox();
            this.pchk1 = new System.Windows.Forms.Panel();
            this.cbCustomer = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pItem = new System.Windows.Forms.Panel();
            this.pchk3 = new System.Windows.Forms.Panel();
            this.cbItemName = new System.Windows.Forms.CheckBox();
            this.txt_ItemStr = new System.Windows.Forms.TextBox();
            this.lbl_Itemid = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.P_SerialNew = new System.Windows.Forms.Panel();
            this.txt_SerSearch = new System.Windows.Forms.TextBox();
            this.P_SerialNew_Inner = new System.Windows.Forms.Panel();
            this.btn_ClosePanelSerial1 = new System.Windows.Forms.Button();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            this.pPhone.SuspendLayout();
            this.pchk2.SuspendLayout();
            this.pNotes.SuspendLayout();
            this.pchk7.SuspendLayout();
            this.pSerial.SuspendLayout();
            this.pchk4.SuspendLayout();
            this.pSellDate.SuspendLayout();
            this.pchk5.SuspendLayout();
            this.pExpDate.SuspendLayout();
            this.pchk6.SuspendLayout();
            this.pCustomer.SuspendLayout();
            this.pchk1.SuspendLayout();
            this.pItem.SuspendLayout();
            this.pchk3.SuspendLayout();
            this.P_SerialNew.SuspendLayout();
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
            this.report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.FullPage;
            // 
            // btn_Print
            // 
            this.btn_Print.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Print.color = 1;
            this.btn_Print.Enable = true;
            this.btn_Print.Icon = SelveLor.Properties.Resources.FunPrint;
            this.btn_Print.labelText = "طباعة";
            this.btn_Print.Location = new System.Drawing.Point(810, 488);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(60, 60);
            this.btn_Print.TabIndex = 12;
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // btn_back
            // 
            this.btn_back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_back.color = 1;
            this.btn_back.Enable = true;
            this.btn_back.Icon = SelveLor.Properties.Resources.FunBack;
            this.btn_back.labelText = "رجوع";
            this.btn_back.Location = new System.Drawing.Point(730, 488);
            this.btn_back.Name = "btn_back";
            this.btn_back.Size = new System.Drawing.Size(60, 60);
            this.btn_back.TabIndex = 11;
            this.btn_back.Click += new System.EventHandler(this.btn_back_Click);
            // 
            // LLL
            // 
            this.LLL.Location = new System.Drawing.Point(351, 4);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(180, 24);
            this.LLL.TabIndex = 10;
            this.LLL.Text = "طباعة كفالة";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.pPhone);
            this.P1.Controls.Add(this.pNotes);
            this.P1.Controls.Add(this.pSerial);
            this.P1.Controls.Add(this.pSellDate);
            this.P1.Controls.Add(this.pExpDate);
            this.P1.Controls.Add(this.pCustomer);
            this.P1.Controls.Add(this.pItem);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 447);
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
            this.pPhone.Enter += new System.EventHandler(this.pItem_Enter);
            // 
            // pchk2
            // 
            this.pchk2.Controls.Add(this.cbPhone);
            this.pchk2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pchk2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pchk2.Location = new System.Drawing.Point(260, 0);
            this.pchk2.Name = "pchk2";
            this.pchk2.Size = new System.Drawing.Size(44, 54);
            this.pchk2.TabIndex = 18;
            this.pchk2.Click += new System.EventHandler(this.pchk1_Click);
            // 
            // cbPhone
            // 
            this.cbPhone.AutoSize = true;
            this.cbPhone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbPhone.Location = new System.Drawing.Point(14, 22);
            this.cbPhone.Name = "cbPhone";
            this.cbPhone.Size = new System.Drawing.Size(15, 14);
            this.cbPhone.TabIndex = 15;
            this.cbPhone.UseVisualStyleBackColor = true;
            this.cbPhone.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // tbPhone
            // 
            this.tbPhone.Enabled = false;
            this.tbPhone.Location = new System.Drawing.Point(30, 25);
            this.tbPhone.Name = "tbPhone";
            this.tbPhone.Size = new System.Drawing.Size(226, 20);
            this.tbPhone.TabIndex = 14;
            // 
            // label13
            // 
            this.label13.Enabled = false;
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
            this.pNotes.Location = new System.Drawing.Point(261, 325);
            this.pNotes.Name = "pNotes";
            this.pNotes.Size = new System.Drawing.Size(306, 107);
            this.pNotes.TabIndex = 20;
            this.pNotes.Enter += new System.EventHandler(this.pItem_Enter);
            // 
            // pchk7
            // 
            this.pchk7.Controls.Add(this.cbNotes);
            this.pchk7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pchk7.Dock = System.Windows.Forms.DockStyle.Right;
            this.pchk7.Location = new System.Drawing.Point(260, 0);
            this.pchk7.Name = "pchk7";
            this.pchk7.Size = new System.Drawing.Size(44, 105);
            this.pchk7.TabIndex = 18;
            this.pchk7.Click += new System.EventHandler(this.pchk1_Click);
            // 
            // cbNotes
            // 
            this.cbNotes.AutoSize = true;
            this.cbNotes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbNotes.Location = new System.Drawing.Point(16, 44);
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
            // pSerial
            // 
            this.pSerial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pSerial.Controls.Add(this.pchk4);
            this.pSerial.Controls.Add(this.tbSerial);
            this.pSerial.Controls.Add(this.label9);
            this.pSerial.Location = new System.Drawing.Point(112, 122);
            this.pSerial.Name = "pSerial";
            this.pSerial.Size = new System.Drawing.Size(306, 56);
            this.pSerial.TabIndex = 16;
            // 
            // pchk4
            // 
            this.pchk4.Controls.Add(this.cbSerial);
            this.pchk4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pchk4.Dock = System.Windows.Forms.DockStyle.Right;
            this.pchk4.Location = new System.Drawing.Point(260, 0);
            this.pchk4.Name = "pchk4";
            this.pchk4.Size = new System.Drawing.Size(44, 54);
            this.pchk4.TabIndex = 17;
            this.pchk4.Click += new System.EventHandler(this.pchk1_Click);
            // 
            // cbSerial
            // 
            this.cbSerial.AutoSize = true;
            this.cbSerial.Checked = true;
            this.cbSerial.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSerial.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbSerial.Location = new System.Drawing.Point(14, 22);
            this.cbSerial.Name = "cbSerial";
            this.cbSerial.Size = new System.Drawing.Size(15, 14);
            this.cbSerial.TabIndex = 15;
            this.cbSerial.UseVisualStyleBackColor = true;
            this.cbSerial.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // tbSerial
            // 
            this.tbSerial.Location = new System.Drawing.Point(30, 25);
            this.tbSerial.Name = "tbSerial";
            this.tbSerial.Size = new System.Drawing.Size(226, 20);
            this.tbSerial.TabIndex = 14;
            this.tbSerial.Enter += new System.EventHandler(this.tbSerial_Enter);
            // 
            // label9
            // 
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(163, 2);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(96, 20);
            this.label9.TabIndex = 13;
            this.label9.Text = "سيريال نمبر";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pSellDate
            // 
            this.pSellDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pSellDate.Controls.Add(this.pchk5);
            this.pSellDate.Controls.Add(this.dtSell);
            this.pSellDate.Controls.Add(this.label5);
            this.pSellDate.Location = new System.Drawing.Point(261, 189);
            this.pSellDate.Name = "pSellDate";
            this.pSellDate.Size = new System.Drawing.Size(306, 56);
            this.pSellDate.TabIndex = 18;
            this.pSellDate.Enter += new System.EventHandler(this.pItem_Enter);
            // 
            // pchk5
            // 
            this.pchk5.Controls.Add(this.cbSellDate);
            this.pchk5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pchk5.Dock = System.Windows.Forms.DockStyle.Right;
            this.pchk5.Location = new System.Drawing.Point(260, 0);
            this.pchk5.Name = "pchk5";
            this.pchk5.Size = new System.Drawing.Size(44, 54);
            this.pchk5.TabIndex = 17;
            this.pchk5.Click += new System.EventHandler(this.pchk1_Click);
            // 
            // cbSellDate
            // 
            this.cbSellDate.AutoSize = true;
            this.cbSellDate.Checked = true;
            this.cbSellDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSellDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbSellDate.Location = new System.Drawing.Point(14, 22);
            this.cbSellDate.Name = "cbSellDate";
            this.cbSellDate.Size = new System.Drawing.Size(15, 14);
            this.cbSellDate.TabIndex = 15;
            this.cbSellDate.UseVisualStyleBackColor = true;
            this.cbSellDate.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // dtSell
            // 
            this.dtSell.CustomFormat = "yyyy-MM-dd";
            this.dtSell.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtSell.Location = new System.Drawing.Point(30, 25);
            this.dtSell.Name = "dtSell";
            this.dtSell.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dtSell.Size = new System.Drawing.Size(160, 20);
            this.dtSell.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(182, 2);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 20);
            this.label5.TabIndex = 13;
            this.label5.Text = "تاريخ البيع";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pExpDate
            // 
            this.pExpDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pExpDate.Controls.Add(this.pchk6);
            this.pExpDate.Controls.Add(this.dtExp);
            this.pExpDate.Controls.Add(this.label2);
            this.pExpDate.Location = new System.Drawing.Point(261, 257);
            this.pExpDate.Name = "pExpDate";
            this.pExpDate.Size = new System.Drawing.Size(306, 56);
            this.pExpDate.TabIndex = 17;
            this.pExpDate.Enter += new System.EventHandler(this.pItem_Enter);
            // 
            // pchk6
            // 
            this.pchk6.Controls.Add(this.cbExpDate);
            this.pchk6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pchk6.Dock = System.Windows.Forms.DockStyle.Right;
            this.pchk6.Location = new System.Drawing.Point(260, 0);
            this.pchk6.Name = "pchk6";
            this.pchk6.Size = new System.Drawing.Size(44, 54);
            this.pchk6.TabIndex = 19;
            this.pchk6.Click += new System.EventHandler(this.pchk1_Click);
            // 
            // cbExpDate
            // 
            this.cbExpDate.AutoSize = true;
            this.cbExpDate.Checked = true;
            this.cbExpDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbExpDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbExpDate.Location = new System.Drawing.Point(14, 22);
            this.cbExpDate.Name = "cbExpDate";
            this.cbExpDate.Size = new System.Drawing.Size(15, 14);
            this.cbExpDate.TabIndex = 15;
            this.cbExpDate.UseVisualStyleBackColor = true;
            this.cbExpDate.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // dtExp
            // 
            this.dtExp.CustomFormat = "yyyy-MM-dd";
            this.dtExp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtExp.Location = new System.Drawing.Point(30, 25);
            this.dtExp.Name = "dtExp";
            this.dtExp.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dtExp.Size = new System.Drawing.Size(160, 20);
            this.dtExp.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(153, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 20);
            this.label2.TabIndex = 17;
            this.label2.Text = "تاريخ انتهاء الكفالة";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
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
            this.pCustomer.Enter += new System.EventHandler(this.pItem_Enter);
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
            this.pchk1.Controls.Add(this.cbCustomer);
            this.pchk1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pchk1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pchk1.Location = new System.Drawing.Point(260, 0);
            this.pchk1.Name = "pchk1";
            this.pchk1.Size = new System.Drawing.Size(44, 54);
            this.pchk1.TabIndex = 16;
            this.pchk1.Click += new System.EventHandler(this.pchk1_Click);
            // 
            // cbCustomer
            // 
            this.cbCustomer.AutoSize = true;
            this.cbCustomer.Checked = true;
            this.cbCustomer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCustomer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbCustomer.Location = new System.Drawing.Point(14, 22);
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
            // pItem
            // 
            this.pItem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pItem.Controls.Add(this.pchk3);
            this.pItem.Controls.Add(this.txt_ItemStr);
            this.pItem.Controls.Add(this.lbl_Itemid);
            this.pItem.Controls.Add(this.label1);
            this.pItem.Location = new System.Drawing.Point(435, 122);
            this.pItem.Name = "pItem";
            this.pItem.Size = new System.Drawing.Size(306, 56);
            this.pItem.TabIndex = 15;
            this.pItem.Enter += new System.EventHandler(this.pItem_Enter);
            // 
            // pchk3
            // 
            this.pchk3.Controls.Add(this.cbItemName);
            this.pchk3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pchk3.Dock = System.Windows.Forms.DockStyle.Right;
            this.pchk3.Location = new System.Drawing.Point(260, 0);
            this.pchk3.Name = "pchk3";
            this.pchk3.Size = new System.Drawing.Size(44, 54);
            this.pchk3.TabIndex = 17;
            this.pchk3.Click += new System.EventHandler(this.pchk1_Click);
            // 
            // cbItemName
            // 
            this.cbItemName.AutoSize = true;
            this.cbItemName.Checked = true;
            this.cbItemName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbItemName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbItemName.Location = new System.Drawing.Point(14, 22);
            this.cbItemName.Name = "cbItemName";
            this.cbItemName.Size = new System.Drawing.Size(15, 14);
            this.cbItemName.TabIndex = 15;
            this.cbItemName.UseVisualStyleBackColor = true;
            this.cbItemName.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // txt_ItemStr
            // 
            this.txt_ItemStr.Location = new System.Drawing.Point(30, 25);
            this.txt_ItemStr.Name = "txt_ItemStr";
            this.txt_ItemStr.Size = new System.Drawing.Size(226, 20);
            this.txt_ItemStr.TabIndex = 14;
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
            this.label1.Text = "اسم الصنف";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // P_SerialNew
            // 
            this.P_SerialNew.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P_SerialNew.Controls.Add(this.txt_SerSearch);
            this.P_SerialNew.Controls.Add(this.P_SerialNew_Inner);
            this.P_SerialNew.Controls.Add(this.btn_ClosePanelSerial1);
            this.P_SerialNew.Location = new System.Drawing.Point(896, 232);
            this.P_SerialNew.Name = "P_SerialNew";
            this.P_SerialNew.Size = new System.Drawing.Size(306, 194);
            this.P_SerialNew.TabIndex = 62;
            // 
            // txt_SerSearch
            // 
            this.txt_SerSearch.Location = new System.Drawing.Point(4, 126);
            this.txt_SerSearch.Name = "txt_SerSearch";
            this.txt_SerSearch.Size = new System.Drawing.Size(297, 20);
            this.txt_SerSearch.TabIndex = 2;
            this.txt_SerSearch.TextChanged += new System.EventHandler(this.txt_SerSearch_TextChanged);
            // 
            // P_SerialNew_Inner
            // 
            this.P_SerialNew_Inner.AutoScroll = true;
            this.P_SerialNew_Inner.Location = new System.Drawing.Point(-1, -1);
            this.P_SerialNew_Inner.Name = "P_SerialNew_Inner";
            this.P_SerialNew_Inner.Size = new System.Drawing.Size(304, 121);
            this.P_SerialNew_Inner.TabIndex = 1;
            // 
            // btn_ClosePanelSerial1
            // 
            this.btn_ClosePanelSerial1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ClosePanelSerial1.Location = new System.Drawing.Point(3, 159);
            this.btn_ClosePanelSerial1.Name = "btn_ClosePanelSerial1";
            this.btn_ClosePanelSerial1.Size = new System.Drawing.Size(298, 29);
            this.btn_ClosePanelSerial1.TabIndex = 0;
            this.btn_ClosePanelSerial1.Text = "موافق";
            this.btn_ClosePanelSerial1.UseVisualStyleBackColor = true;
            this.btn_ClosePanelSerial1.Click += new System.EventHandler(this.btn_ClosePanelSerial1_Click);
            // 
            // WarrantyReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1219, 593);
            this.Controls.Add(this.P_SerialNew);
            this.Controls.Add(this.PP);
            this.Name = "WarrantyReport";
            this.Text = "WarrantyReport";
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.pPhone.ResumeLayout(false);
            this.pPhone.PerformLayout();
            this.pchk2.ResumeLayout(false);
            this.pchk2.PerformLayout();
            this.pNotes.ResumeLayout(false);
            this.pNotes.PerformLayout();
            this.pchk7.ResumeLayout(false);
            this.pchk7.PerformLayout();
            this.pSerial.ResumeLayout(false);
            this.pSerial.PerformLayout();
            this.pchk4.ResumeLayout(false);
            this.pchk4.PerformLayout();
            this.pSellDate.ResumeLayout(false);
            this.pchk5.ResumeLayout(false);
            this.pchk5.PerformLayout();
            this.pExpDate.ResumeLayout(false);
            this.pchk6.ResumeLayout(false);
            this.pchk6.PerformLayout();
            this.pCustomer.ResumeLayout(false);
            this.pCustomer.PerformLayout();
            this.pchk1.ResumeLayout(false);
            this.pchk1.PerformLayout();
            this.pItem.ResumeLayout(false);
            this.pItem.PerformLayout();
            this.pchk3.ResumeLayout(false);
            this.pchk3.PerformLayout();
            this.P_SerialNew.ResumeLayout(false);
            this.P_SerialNew.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel P1;
        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Label LLL;
        private SelveLor.Style.CustomButton btn_back;
        private SelveLor.Style.CustomButton btn_Print;
        private Microsoft.Reporting.WinForms.ReportViewer report;
        private System.Windows.Forms.Button PRINTCLK;
        private System.Windows.Forms.TextBox txt_ItemStr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_Itemid;
        private System.Windows.Forms.Panel pCustomer;
        private System.Windows.Forms.CheckBox cbCustomer;
        private System.Windows.Forms.TextBox tbCoustomer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pItem;
        private System.Windows.Forms.Panel pPhone;
        private System.Windows.Forms.TextBox tbPhone;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel pNotes;
        private System.Windows.Forms.TextBox tbNote;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel pSerial;
        private System.Windows.Forms.TextBox tbSerial;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel pSellDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel pExpDate;
        private System.Windows.Forms.DateTimePicker dtSell;
        private System.Windows.Forms.DateTimePicker dtExp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pchk1;
        private System.Windows.Forms.Panel pchk2;
        private System.Windows.Forms.CheckBox cbPhone;
        private System.Windows.Forms.Panel pchk7;
        private System.Windows.Forms.CheckBox cbNotes;
        private System.Windows.Forms.Panel pchk4;
        private System.Windows.Forms.CheckBox cbSerial;
        private System.Windows.Forms.Panel pchk5;
        private System.Windows.Forms.CheckBox cbSellDate;
        private System.Windows.Forms.Panel pchk6;
        private System.Windows.Forms.CheckBox cbExpDate;
        private System.Windows.Forms.Panel pchk3;
        private System.Windows.Forms.CheckBox cbItemName;
        private System.Windows.Forms.Panel P_SerialNew;
        private System.Windows.Forms.TextBox txt_SerSearch;
        private System.Windows.Forms.Panel P_SerialNew_Inner;
        private System.Windows.Forms.Button btn_ClosePanelSerial1;
    }
}
