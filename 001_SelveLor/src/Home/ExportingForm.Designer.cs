namespace SelveLor.Home
{
    partial class ExportingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.RepairCheckRoyal = new System.Windows.Forms.Button();
            this.symevio = new System.Windows.Forms.Button();
            this.LLL = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.P1 = new System.Windows.Forms.Panel();
            this.BTT14 = new System.Windows.Forms.Button();
            this.btn_ExcelItems24 = new System.Windows.Forms.Button();
            this.btn_ExcelShoes24 = new System.Windows.Forms.Button();
            this.BTT13 = new System.Windows.Forms.Button();
            this.BTT12 = new System.Windows.Forms.Button();
            this.BTT11 = new System.Windows.Forms.Button();
            this.btn_ImportChecks = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_invID = new System.Windows.Forms.TextBox();
            this.B09 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BTT15 = new System.Windows.Forms.Button();
            this.P2 = new System.Windows.Forms.Panel();
            this.BTB1 = new System.Windows.Forms.Button();
            this.FromDateTime = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ToDateTime = new System.Windows.Forms.DateTimePicker();
            this.BTT3_1 = new System.Windows.Forms.Button();
            this.btn_ImportWords = new System.Windows.Forms.Button();
            this.btn_ExportWords = new System.Windows.Forms.Button();
            this.BTT1 = new System.Windows.Forms.Button();
            this.BTT9 = new System.Windows.Forms.Button();
            this.BTT8 = new System.Windows.Forms.Button();
            this.BTT7 = new System.Windows.Forms.Button();
            this.BTT6 = new System.Windows.Forms.Button();
            this.BTT2 = new System.Windows.Forms.Button();
            this.BTT5 = new System.Windows.Forms.Button();
            this.BTB2 = new System.Windows.Forms.Button();
            this.btn_CompareAcc = new System.Windows.Forms.Button();
            this.BTT10 = new System.Windows.Forms.Button();
            this.BTT3 = new System.Windows.Forms.Button();
            this.BTT4 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.P3 = new System.Windows.Forms.Panel();
            this.CloseWind = new System.Windows.Forms.Button();
            this.BTImAcc = new System.Windows.Forms.Button();
            this.radio_Arabi = new System.Windows.Forms.RadioButton();
            this.radio_Txt = new System.Windows.Forms.RadioButton();
            this.radio_Excel = new System.Windows.Forms.RadioButton();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.P2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.P3.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.RepairCheckRoyal);
            this.PP.Controls.Add(this.symevio);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.button3);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.button2);
            this.PP.Controls.Add(this.button1);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Margin = new System.Windows.Forms.Padding(4);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(1188, 698);
            this.PP.TabIndex = 5;
            this.PP.Resize += new System.EventHandler(this.PP_Resize);
            // 
            // RepairCheckRoyal
            // 
            this.RepairCheckRoyal.Location = new System.Drawing.Point(27, 601);
            this.RepairCheckRoyal.Margin = new System.Windows.Forms.Padding(4);
            this.RepairCheckRoyal.Name = "RepairCheckRoyal";
            this.RepairCheckRoyal.Size = new System.Drawing.Size(105, 47);
            this.RepairCheckRoyal.TabIndex = 44;
            this.RepairCheckRoyal.Text = "RepairCheck";
            this.RepairCheckRoyal.UseVisualStyleBackColor = true;
            this.RepairCheckRoyal.Visible = false;
            this.RepairCheckRoyal.Click += new System.EventHandler(this.RepairCheckRoyal_Click);
            // 
            // symevio
            // 
            this.symevio.Location = new System.Drawing.Point(343, 599);
            this.symevio.Margin = new System.Windows.Forms.Padding(4);
            this.symevio.Name = "symevio";
            this.symevio.Size = new System.Drawing.Size(69, 48);
            this.symevio.TabIndex = 44;
            this.symevio.Text = "symevio";
            this.symevio.UseVisualStyleBackColor = true;
            this.symevio.Visible = false;
            this.symevio.Click += new System.EventHandler(this.symevio_Click);
            // 
            // LLL
            // 
            this.LLL.Location = new System.Drawing.Point(488, 11);
            this.LLL.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(240, 30);
            this.LLL.TabIndex = 39;
            this.LLL.Text = "استيراد وتصدير";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(343, 641);
            this.button3.Margin = new System.Windows.Forms.Padding(4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(56, 48);
            this.button3.TabIndex = 43;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(1080, 601);
            this.btn_Back.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(80, 74);
            this.btn_Back.TabIndex = 33;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // P1
            // 
            this.P1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P1.Controls.Add(this.BTT14);
            this.P1.Controls.Add(this.btn_ExcelItems24);
            this.P1.Controls.Add(this.btn_ExcelShoes24);
            this.P1.Controls.Add(this.BTT13);
            this.P1.Controls.Add(this.BTT12);
            this.P1.Controls.Add(this.BTT11);
            this.P1.Controls.Add(this.btn_ImportChecks);
            this.P1.Controls.Add(this.label1);
            this.P1.Controls.Add(this.txt_invID);
            this.P1.Controls.Add(this.B09);
            this.P1.Controls.Add(this.groupBox1);
            this.P1.Controls.Add(this.BTT3_1);
            this.P1.Controls.Add(this.btn_ImportWords);
            this.P1.Controls.Add(this.btn_ExportWords);
            this.P1.Controls.Add(this.BTT1);
            this.P1.Controls.Add(this.BTT9);
            this.P1.Controls.Add(this.BTT8);
            this.P1.Controls.Add(this.BTT7);
            this.P1.Controls.Add(this.BTT6);
            this.P1.Controls.Add(this.BTT2);
            this.P1.Controls.Add(this.BTT5);
            this.P1.Controls.Add(this.BTB2);
            this.P1.Controls.Add(this.btn_CompareAcc);
            this.P1.Controls.Add(this.BTT10);
            this.P1.Controls.Add(this.BTT3);
            this.P1.Controls.Add(this.BTT4);
            this.P1.Controls.Add(this.groupBox2);
            this.P1.Location = new System.Drawing.Point(27, 25);
            this.P1.Margin = new System.Windows.Forms.Padding(4);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(1133, 550);
            this.P1.TabIndex = 38;
            // 
            // BTT14
            // 
            this.BTT14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTT14.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT14.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT14.FlatAppearance.BorderSize = 5;
            this.BTT14.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT14.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT14.Location = new System.Drawing.Point(322, 237);
            this.BTT14.Margin = new System.Windows.Forms.Padding(4);
            this.BTT14.Name = "BTT14";
            this.BTT14.Size = new System.Drawing.Size(263, 47);
            this.BTT14.TabIndex = 55;
            this.BTT14.TabStop = false;
            this.BTT14.Text = "استيراد العطل";
            this.BTT14.UseVisualStyleBackColor = true;
            this.BTT14.Click += new System.EventHandler(this.BTT14_Click);
            // 
            // btn_ExcelItems24
            // 
            this.btn_ExcelItems24.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_ExcelItems24.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ExcelItems24.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.btn_ExcelItems24.FlatAppearance.BorderSize = 5;
            this.btn_ExcelItems24.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btn_ExcelItems24.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.btn_ExcelItems24.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ExcelItems24.Location = new System.Drawing.Point(322, 369);
            this.btn_ExcelItems24.Margin = new System.Windows.Forms.Padding(4);
            this.btn_ExcelItems24.Name = "btn_ExcelItems24";
            this.btn_ExcelItems24.Size = new System.Drawing.Size(263, 47);
            this.btn_ExcelItems24.TabIndex = 56;
            this.btn_ExcelItems24.TabStop = false;
            this.btn_ExcelItems24.Text = "استيراد أصناف 24";
            this.btn_ExcelItems24.UseVisualStyleBackColor = true;
            this.btn_ExcelItems24.Click += new System.EventHandler(this.btn_ExcelItems24_Click);
            // 
            // btn_ExcelShoes24
            // 
            this.btn_ExcelShoes24.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_ExcelShoes24.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ExcelShoes24.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.btn_ExcelShoes24.FlatAppearance.BorderSize = 5;
            this.btn_ExcelShoes24.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btn_ExcelShoes24.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.btn_ExcelShoes24.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ExcelShoes24.Location = new System.Drawing.Point(322, 303);
            this.btn_ExcelShoes24.Margin = new System.Windows.Forms.Padding(4);
            this.btn_ExcelShoes24.Name = "btn_ExcelShoes24";
            this.btn_ExcelShoes24.Size = new System.Drawing.Size(263, 47);
            this.btn_ExcelShoes24.TabIndex = 56;
            this.btn_ExcelShoes24.TabStop = false;
            this.btn_ExcelShoes24.Text = "استيراد السيريالات 24";
            this.btn_ExcelShoes24.UseVisualStyleBackColor = true;
            this.btn_ExcelShoes24.Click += new System.EventHandler(this.btn_ExcelShoes24_Click);
            // 
            // BTT13
            // 
            this.BTT13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTT13.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT13.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT13.FlatAppearance.BorderSize = 5;
            this.BTT13.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT13.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT13.Location = new System.Drawing.Point(322, 171);
            this.BTT13.Margin = new System.Windows.Forms.Padding(4);
            this.BTT13.Name = "BTT13";
            this.BTT13.Size = new System.Drawing.Size(263, 47);
            this.BTT13.TabIndex = 54;
            this.BTT13.TabStop = false;
            this.BTT13.Text = "استيراد باركودات نمرة ولون";
            this.BTT13.UseVisualStyleBackColor = true;
            this.BTT13.Click += new System.EventHandler(this.BTT13_Click);
            // 
            // BTT12
            // 
            this.BTT12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTT12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT12.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT12.FlatAppearance.BorderSize = 5;
            this.BTT12.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT12.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT12.Location = new System.Drawing.Point(593, 435);
            this.BTT12.Margin = new System.Windows.Forms.Padding(4);
            this.BTT12.Name = "BTT12";
            this.BTT12.Size = new System.Drawing.Size(263, 47);
            this.BTT12.TabIndex = 53;
            this.BTT12.TabStop = false;
            this.BTT12.Text = "استيراد أسعار الأصناف";
            this.BTT12.UseVisualStyleBackColor = true;
            this.BTT12.Click += new System.EventHandler(this.BTT12_Click);
            // 
            // BTT11
            // 
            this.BTT11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTT11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT11.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT11.FlatAppearance.BorderSize = 5;
            this.BTT11.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT11.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT11.Location = new System.Drawing.Point(322, 105);
            this.BTT11.Margin = new System.Windows.Forms.Padding(4);
            this.BTT11.Name = "BTT11";
            this.BTT11.Size = new System.Drawing.Size(263, 47);
            this.BTT11.TabIndex = 52;
            this.BTT11.TabStop = false;
            this.BTT11.Text = "استيراد صور الأصناف";
            this.BTT11.UseVisualStyleBackColor = true;
            this.BTT11.Click += new System.EventHandler(this.BTT11_Click);
            // 
            // btn_ImportChecks
            // 
            this.btn_ImportChecks.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_ImportChecks.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ImportChecks.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.btn_ImportChecks.FlatAppearance.BorderSize = 5;
            this.btn_ImportChecks.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btn_ImportChecks.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.btn_ImportChecks.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ImportChecks.Location = new System.Drawing.Point(322, 39);
            this.btn_ImportChecks.Margin = new System.Windows.Forms.Padding(4);
            this.btn_ImportChecks.Name = "btn_ImportChecks";
            this.btn_ImportChecks.Size = new System.Drawing.Size(263, 47);
            this.btn_ImportChecks.TabIndex = 51;
            this.btn_ImportChecks.TabStop = false;
            this.btn_ImportChecks.Text = "استيراد شيكات ووضع قيد اقفال";
            this.btn_ImportChecks.UseVisualStyleBackColor = true;
            this.btn_ImportChecks.Click += new System.EventHandler(this.btn_ImportChecks_Click);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.Location = new System.Drawing.Point(680, 440);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 28);
            this.label1.TabIndex = 50;
            this.label1.Text = "رقم الفاتورة";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.label1.Visible = false;
            // 
            // txt_invID
            // 
            this.txt_invID.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txt_invID.Location = new System.Drawing.Point(680, 472);
            this.txt_invID.Margin = new System.Windows.Forms.Padding(4);
            this.txt_invID.Name = "txt_invID";
            this.txt_invID.Size = new System.Drawing.Size(132, 22);
            this.txt_invID.TabIndex = 49;
            this.txt_invID.Visible = false;
            // 
            // B09
            // 
            this.B09.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.B09.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B09.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B09.FlatAppearance.BorderSize = 5;
            this.B09.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B09.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B09.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B09.Location = new System.Drawing.Point(859, 455);
            this.B09.Margin = new System.Windows.Forms.Padding(4);
            this.B09.Name = "B09";
            this.B09.Size = new System.Drawing.Size(263, 57);
            this.B09.TabIndex = 48;
            this.B09.TabStop = false;
            this.B09.Text = "إعادة حفظ الفواتير";
            this.B09.UseVisualStyleBackColor = true;
            this.B09.Visible = false;
            this.B09.Click += new System.EventHandler(this.B09_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.P2);
            this.groupBox1.Location = new System.Drawing.Point(2, 301);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(315, 244);
            this.groupBox1.TabIndex = 46;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "فواتير وسندات";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.BTT15);
            this.panel1.Location = new System.Drawing.Point(11, 162);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(292, 73);
            this.panel1.TabIndex = 56;
            // 
            // BTT15
            // 
            this.BTT15.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT15.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT15.FlatAppearance.BorderSize = 5;
            this.BTT15.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT15.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT15.Location = new System.Drawing.Point(11, 14);
            this.BTT15.Margin = new System.Windows.Forms.Padding(4);
            this.BTT15.Name = "BTT15";
            this.BTT15.Size = new System.Drawing.Size(271, 47);
            this.BTT15.TabIndex = 38;
            this.BTT15.TabStop = false;
            this.BTT15.Text = "استيراد";
            this.BTT15.UseVisualStyleBackColor = true;
            this.BTT15.Click += new System.EventHandler(this.BTT15_Click);
            // 
            // P2
            // 
            this.P2.Controls.Add(this.BTB1);
            this.P2.Controls.Add(this.FromDateTime);
            this.P2.Controls.Add(this.label3);
            this.P2.Controls.Add(this.label4);
            this.P2.Controls.Add(this.ToDateTime);
            this.P2.Location = new System.Drawing.Point(11, 28);
            this.P2.Margin = new System.Windows.Forms.Padding(4);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(292, 124);
            this.P2.TabIndex = 38;
            // 
            // BTB1
            // 
            this.BTB1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTB1.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTB1.FlatAppearance.BorderSize = 5;
            this.BTB1.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTB1.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTB1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTB1.Location = new System.Drawing.Point(11, 62);
            this.BTB1.Margin = new System.Windows.Forms.Padding(4);
            this.BTB1.Name = "BTB1";
            this.BTB1.Size = new System.Drawing.Size(271, 47);
            this.BTB1.TabIndex = 32;
            this.BTB1.TabStop = false;
            this.BTB1.Text = "تصدير";
            this.BTB1.UseVisualStyleBackColor = true;
            this.BTB1.Click += new System.EventHandler(this.BTB1_Click);
            // 
            // FromDateTime
            // 
            this.FromDateTime.CustomFormat = "yyyy-MM-dd";
            this.FromDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.FromDateTime.Location = new System.Drawing.Point(151, 32);
            this.FromDateTime.Margin = new System.Windows.Forms.Padding(4);
            this.FromDateTime.Name = "FromDateTime";
            this.FromDateTime.Size = new System.Drawing.Size(131, 22);
            this.FromDateTime.TabIndex = 34;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(155, 4);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label3.Size = new System.Drawing.Size(127, 25);
            this.label3.TabIndex = 36;
            this.label3.Text = "من تاريخ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(4, 4);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label4.Size = new System.Drawing.Size(132, 25);
            this.label4.TabIndex = 37;
            this.label4.Text = "إلى تاريخ";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ToDateTime
            // 
            this.ToDateTime.CustomFormat = "yyyy-MM-dd";
            this.ToDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ToDateTime.Location = new System.Drawing.Point(11, 32);
            this.ToDateTime.Margin = new System.Windows.Forms.Padding(4);
            this.ToDateTime.Name = "ToDateTime";
            this.ToDateTime.Size = new System.Drawing.Size(131, 22);
            this.ToDateTime.TabIndex = 35;
            // 
            // BTT3_1
            // 
            this.BTT3_1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTT3_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT3_1.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT3_1.FlatAppearance.BorderSize = 5;
            this.BTT3_1.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT3_1.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT3_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT3_1.Location = new System.Drawing.Point(859, 237);
            this.BTT3_1.Margin = new System.Windows.Forms.Padding(4);
            this.BTT3_1.Name = "BTT3_1";
            this.BTT3_1.Size = new System.Drawing.Size(263, 47);
            this.BTT3_1.TabIndex = 45;
            this.BTT3_1.TabStop = false;
            this.BTT3_1.Text = "استيراد السيريالات";
            this.BTT3_1.UseVisualStyleBackColor = true;
            this.BTT3_1.Click += new System.EventHandler(this.BTT3_1_Click);
            // 
            // btn_ImportWords
            // 
            this.btn_ImportWords.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_ImportWords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ImportWords.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.btn_ImportWords.FlatAppearance.BorderSize = 5;
            this.btn_ImportWords.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btn_ImportWords.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.btn_ImportWords.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ImportWords.Location = new System.Drawing.Point(859, 369);
            this.btn_ImportWords.Margin = new System.Windows.Forms.Padding(4);
            this.btn_ImportWords.Name = "btn_ImportWords";
            this.btn_ImportWords.Size = new System.Drawing.Size(263, 47);
            this.btn_ImportWords.TabIndex = 44;
            this.btn_ImportWords.TabStop = false;
            this.btn_ImportWords.Text = "استيراد الكلمات";
            this.btn_ImportWords.UseVisualStyleBackColor = true;
            this.btn_ImportWords.Click += new System.EventHandler(this.btn_ImportWords_Click);
            // 
            // btn_ExportWords
            // 
            this.btn_ExportWords.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_ExportWords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ExportWords.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.btn_ExportWords.FlatAppearance.BorderSize = 5;
            this.btn_ExportWords.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btn_ExportWords.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.btn_ExportWords.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ExportWords.Location = new System.Drawing.Point(54, 105);
            this.btn_ExportWords.Margin = new System.Windows.Forms.Padding(4);
            this.btn_ExportWords.Name = "btn_ExportWords";
            this.btn_ExportWords.Size = new System.Drawing.Size(263, 47);
            this.btn_ExportWords.TabIndex = 43;
            this.btn_ExportWords.TabStop = false;
            this.btn_ExportWords.Text = "تصدير الكلمات";
            this.btn_ExportWords.UseVisualStyleBackColor = true;
            this.btn_ExportWords.Click += new System.EventHandler(this.btn_ExportWords_Click);
            // 
            // BTT1
            // 
            this.BTT1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTT1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT1.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT1.FlatAppearance.BorderSize = 5;
            this.BTT1.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT1.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT1.Location = new System.Drawing.Point(859, 39);
            this.BTT1.Margin = new System.Windows.Forms.Padding(4);
            this.BTT1.Name = "BTT1";
            this.BTT1.Size = new System.Drawing.Size(263, 47);
            this.BTT1.TabIndex = 32;
            this.BTT1.TabStop = false;
            this.BTT1.Text = "استيراد الفواتير والسندات";
            this.BTT1.UseVisualStyleBackColor = true;
            this.BTT1.Click += new System.EventHandler(this.BTT1_Click);
            // 
            // BTT9
            // 
            this.BTT9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTT9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT9.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT9.FlatAppearance.BorderSize = 5;
            this.BTT9.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT9.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT9.Location = new System.Drawing.Point(593, 303);
            this.BTT9.Margin = new System.Windows.Forms.Padding(4);
            this.BTT9.Name = "BTT9";
            this.BTT9.Size = new System.Drawing.Size(263, 47);
            this.BTT9.TabIndex = 32;
            this.BTT9.TabStop = false;
            this.BTT9.Text = "استيراد فاتورة بيع";
            this.BTT9.UseVisualStyleBackColor = true;
            this.BTT9.Click += new System.EventHandler(this.BTT9_Click);
            // 
            // BTT8
            // 
            this.BTT8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTT8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT8.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT8.FlatAppearance.BorderSize = 5;
            this.BTT8.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT8.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT8.Location = new System.Drawing.Point(593, 237);
            this.BTT8.Margin = new System.Windows.Forms.Padding(4);
            this.BTT8.Name = "BTT8";
            this.BTT8.Size = new System.Drawing.Size(263, 47);
            this.BTT8.TabIndex = 32;
            this.BTT8.TabStop = false;
            this.BTT8.Text = "استيراد فاتورة الشراء";
            this.BTT8.UseVisualStyleBackColor = true;
            this.BTT8.Click += new System.EventHandler(this.BTT8_Click);
            // 
            // BTT7
            // 
            this.BTT7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTT7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT7.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT7.FlatAppearance.BorderSize = 5;
            this.BTT7.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT7.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT7.Location = new System.Drawing.Point(593, 171);
            this.BTT7.Margin = new System.Windows.Forms.Padding(4);
            this.BTT7.Name = "BTT7";
            this.BTT7.Size = new System.Drawing.Size(263, 47);
            this.BTT7.TabIndex = 32;
            this.BTT7.TabStop = false;
            this.BTT7.Text = "استيراد الشيكات الصادرة";
            this.BTT7.UseVisualStyleBackColor = true;
            this.BTT7.Click += new System.EventHandler(this.BTT7_Click);
            // 
            // BTT6
            // 
            this.BTT6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTT6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT6.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT6.FlatAppearance.BorderSize = 5;
            this.BTT6.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT6.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT6.Location = new System.Drawing.Point(593, 105);
            this.BTT6.Margin = new System.Windows.Forms.Padding(4);
            this.BTT6.Name = "BTT6";
            this.BTT6.Size = new System.Drawing.Size(263, 47);
            this.BTT6.TabIndex = 32;
            this.BTT6.TabStop = false;
            this.BTT6.Text = "استيراد الشيكات الواردة";
            this.BTT6.UseVisualStyleBackColor = true;
            this.BTT6.Click += new System.EventHandler(this.BTT6_Click);
            // 
            // BTT2
            // 
            this.BTT2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTT2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT2.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT2.FlatAppearance.BorderSize = 5;
            this.BTT2.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT2.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT2.Location = new System.Drawing.Point(859, 105);
            this.BTT2.Margin = new System.Windows.Forms.Padding(4);
            this.BTT2.Name = "BTT2";
            this.BTT2.Size = new System.Drawing.Size(263, 47);
            this.BTT2.TabIndex = 32;
            this.BTT2.TabStop = false;
            this.BTT2.Text = "استيراد الحسابات";
            this.BTT2.UseVisualStyleBackColor = true;
            this.BTT2.Click += new System.EventHandler(this.BTT2_Click);
            // 
            // BTT5
            // 
            this.BTT5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTT5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT5.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT5.FlatAppearance.BorderSize = 5;
            this.BTT5.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT5.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT5.Location = new System.Drawing.Point(593, 39);
            this.BTT5.Margin = new System.Windows.Forms.Padding(4);
            this.BTT5.Name = "BTT5";
            this.BTT5.Size = new System.Drawing.Size(263, 47);
            this.BTT5.TabIndex = 32;
            this.BTT5.TabStop = false;
            this.BTT5.Text = "استيراد الحد الأدنى والأعلى";
            this.BTT5.UseVisualStyleBackColor = true;
            this.BTT5.Click += new System.EventHandler(this.BTT5_Click);
            // 
            // BTB2
            // 
            this.BTB2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTB2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTB2.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTB2.FlatAppearance.BorderSize = 5;
            this.BTB2.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTB2.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTB2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTB2.Location = new System.Drawing.Point(54, 39);
            this.BTB2.Margin = new System.Windows.Forms.Padding(4);
            this.BTB2.Name = "BTB2";
            this.BTB2.Size = new System.Drawing.Size(263, 47);
            this.BTB2.TabIndex = 32;
            this.BTB2.TabStop = false;
            this.BTB2.Text = "تصدير الأصناف ملف اكسل";
            this.BTB2.UseVisualStyleBackColor = true;
            this.BTB2.Click += new System.EventHandler(this.BTB2_Click);
            // 
            // btn_CompareAcc
            // 
            this.btn_CompareAcc.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_CompareAcc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_CompareAcc.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.btn_CompareAcc.FlatAppearance.BorderSize = 5;
            this.btn_CompareAcc.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btn_CompareAcc.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.btn_CompareAcc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_CompareAcc.Location = new System.Drawing.Point(54, 171);
            this.btn_CompareAcc.Margin = new System.Windows.Forms.Padding(4);
            this.btn_CompareAcc.Name = "btn_CompareAcc";
            this.btn_CompareAcc.Size = new System.Drawing.Size(263, 47);
            this.btn_CompareAcc.TabIndex = 32;
            this.btn_CompareAcc.TabStop = false;
            this.btn_CompareAcc.Text = "مطابقة الأرصدة";
            this.btn_CompareAcc.UseVisualStyleBackColor = true;
            this.btn_CompareAcc.Click += new System.EventHandler(this.btn_CompareAcc_Click);
            // 
            // BTT10
            // 
            this.BTT10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTT10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT10.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT10.FlatAppearance.BorderSize = 5;
            this.BTT10.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT10.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT10.Location = new System.Drawing.Point(593, 369);
            this.BTT10.Margin = new System.Windows.Forms.Padding(4);
            this.BTT10.Name = "BTT10";
            this.BTT10.Size = new System.Drawing.Size(263, 47);
            this.BTT10.TabIndex = 32;
            this.BTT10.TabStop = false;
            this.BTT10.Text = "استيراد أصناف أحذية";
            this.BTT10.UseVisualStyleBackColor = true;
            this.BTT10.Click += new System.EventHandler(this.BTT10_Click);
            // 
            // BTT3
            // 
            this.BTT3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTT3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT3.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT3.FlatAppearance.BorderSize = 5;
            this.BTT3.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT3.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT3.Location = new System.Drawing.Point(859, 171);
            this.BTT3.Margin = new System.Windows.Forms.Padding(4);
            this.BTT3.Name = "BTT3";
            this.BTT3.Size = new System.Drawing.Size(263, 47);
            this.BTT3.TabIndex = 32;
            this.BTT3.TabStop = false;
            this.BTT3.Text = "استيراد الأصناف";
            this.BTT3.UseVisualStyleBackColor = true;
            this.BTT3.Click += new System.EventHandler(this.BTT3_Click);
            // 
            // BTT4
            // 
            this.BTT4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BTT4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTT4.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTT4.FlatAppearance.BorderSize = 5;
            this.BTT4.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTT4.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTT4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTT4.Location = new System.Drawing.Point(859, 303);
            this.BTT4.Margin = new System.Windows.Forms.Padding(4);
            this.BTT4.Name = "BTT4";
            this.BTT4.Size = new System.Drawing.Size(263, 47);
            this.BTT4.TabIndex = 32;
            this.BTT4.TabStop = false;
            this.BTT4.Text = "استيراد الأًصول";
            this.BTT4.UseVisualStyleBackColor = true;
            this.BTT4.Click += new System.EventHandler(this.BTT4_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupBox2.Controls.Add(this.P3);
            this.groupBox2.Location = new System.Drawing.Point(537, 47);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(293, 308);
            this.groupBox2.TabIndex = 47;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "استيراد حسابات";
            this.groupBox2.Visible = false;
            // 
            // P3
            // 
            this.P3.Controls.Add(this.CloseWind);
            this.P3.Controls.Add(this.BTImAcc);
            this.P3.Controls.Add(this.radio_Arabi);
            this.P3.Controls.Add(this.radio_Txt);
            this.P3.Controls.Add(this.radio_Excel);
            this.P3.Cursor = System.Windows.Forms.Cursors.Default;
            this.P3.Location = new System.Drawing.Point(8, 34);
            this.P3.Margin = new System.Windows.Forms.Padding(4);
            this.P3.Name = "P3";
            this.P3.Size = new System.Drawing.Size(277, 260);
            this.P3.TabIndex = 42;
            // 
            // CloseWind
            // 
            this.CloseWind.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseWind.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.CloseWind.FlatAppearance.BorderSize = 4;
            this.CloseWind.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.CloseWind.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.CloseWind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CloseWind.Location = new System.Drawing.Point(11, 201);
            this.CloseWind.Margin = new System.Windows.Forms.Padding(4);
            this.CloseWind.Name = "CloseWind";
            this.CloseWind.Size = new System.Drawing.Size(125, 43);
            this.CloseWind.TabIndex = 1;
            this.CloseWind.Text = "اغلاق";
            this.CloseWind.UseVisualStyleBackColor = true;
            this.CloseWind.Click += new System.EventHandler(this.CloseWind_Click);
            // 
            // BTImAcc
            // 
            this.BTImAcc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTImAcc.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BTImAcc.FlatAppearance.BorderSize = 4;
            this.BTImAcc.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BTImAcc.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.BTImAcc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTImAcc.Location = new System.Drawing.Point(144, 201);
            this.BTImAcc.Margin = new System.Windows.Forms.Padding(4);
            this.BTImAcc.Name = "BTImAcc";
            this.BTImAcc.Size = new System.Drawing.Size(123, 43);
            this.BTImAcc.TabIndex = 1;
            this.BTImAcc.Text = "استيراد";
            this.BTImAcc.UseVisualStyleBackColor = true;
            this.BTImAcc.Click += new System.EventHandler(this.BTImAcc_Click);
            // 
            // radio_Arabi
            // 
            this.radio_Arabi.Location = new System.Drawing.Point(57, 134);
            this.radio_Arabi.Margin = new System.Windows.Forms.Padding(4);
            this.radio_Arabi.Name = "radio_Arabi";
            this.radio_Arabi.Size = new System.Drawing.Size(163, 30);
            this.radio_Arabi.TabIndex = 0;
            this.radio_Arabi.Text = "العربي";
            this.radio_Arabi.UseVisualStyleBackColor = true;
            // 
            // radio_Txt
            // 
            this.radio_Txt.Location = new System.Drawing.Point(57, 71);
            this.radio_Txt.Margin = new System.Windows.Forms.Padding(4);
            this.radio_Txt.Name = "radio_Txt";
            this.radio_Txt.Size = new System.Drawing.Size(163, 30);
            this.radio_Txt.TabIndex = 0;
            this.radio_Txt.Text = "Txt File";
            this.radio_Txt.UseVisualStyleBackColor = true;
            // 
            // radio_Excel
            // 
            this.radio_Excel.Checked = true;
            this.radio_Excel.Location = new System.Drawing.Point(57, 9);
            this.radio_Excel.Margin = new System.Windows.Forms.Padding(4);
            this.radio_Excel.Name = "radio_Excel";
            this.radio_Excel.Size = new System.Drawing.Size(163, 30);
            this.radio_Excel.TabIndex = 0;
            this.radio_Excel.TabStop = true;
            this.radio_Excel.Text = "Excel File";
            this.radio_Excel.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(420, 641);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(52, 41);
            this.button2.TabIndex = 41;
            this.button2.Text = "Temp1";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(420, 601);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(52, 34);
            this.button1.TabIndex = 40;
            this.button1.Text = "TempButton";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ExportingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1188, 698);
            this.Controls.Add(this.PP);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ExportingForm";
            this.Text = "Exporting";
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.P3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Style.CustomButton btn_Back;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Button BTB2;
        private System.Windows.Forms.Button btn_CompareAcc;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Button BTB1;
        private System.Windows.Forms.DateTimePicker FromDateTime;
        private System.Windows.Forms.Button BTT2;
        private System.Windows.Forms.Button BTT3;
        private System.Windows.Forms.Button BTT1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button BTT4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker ToDateTime;
        private System.Windows.Forms.Button BTT5;
        private System.Windows.Forms.Panel P3;
        private System.Windows.Forms.Button BTImAcc;
        private System.Windows.Forms.RadioButton radio_Arabi;
        private System.Windows.Forms.RadioButton radio_Txt;
        private System.Windows.Forms.RadioButton radio_Excel;
        private System.Windows.Forms.Button CloseWind;
        private System.Windows.Forms.Button B09;
        private System.Windows.Forms.Button BTT6;
        private System.Windows.Forms.Button BTT7;
        private System.Windows.Forms.Button BTT9;
        private System.Windows.Forms.Button BTT8;
        private System.Windows.Forms.Button BTT10;
        private System.Windows.Forms.TextBox txt_invID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button BTT11;
        private System.Windows.Forms.Button btn_ImportChecks;
        private System.Windows.Forms.Button BTT3_1;
        private System.Windows.Forms.Button btn_ImportWords;
        private System.Windows.Forms.Button btn_ExportWords;
        private System.Windows.Forms.Button btn_ExcelShoes24;
        private System.Windows.Forms.Button BTT13;
        private System.Windows.Forms.Button BTT12;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button BTT15;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button symevio;
        private System.Windows.Forms.Button BTT14;
        private System.Windows.Forms.Button RepairCheckRoyal;
        private System.Windows.Forms.Button btn_ExcelItems24;
    }
}
