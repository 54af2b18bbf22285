namespace SelveLor.Orders
{
    partial class OrdersMinimum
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
            this.SAVECLK = new System.Windows.Forms.Button();
            this.P2 = new System.Windows.Forms.Panel();
            this.lbl_acc = new System.Windows.Forms.Label();
            this.lbl_item2 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbDays = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txt_acc = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txt_item2 = new System.Windows.Forms.TextBox();
            this.P1 = new System.Windows.Forms.Panel();
            this.lbl_SupplierId = new System.Windows.Forms.Label();
            this.lblItem = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_Item = new System.Windows.Forms.TextBox();
            this.lbl_AccId1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_SupplierString = new System.Windows.Forms.TextBox();
            this.lbl_StoreId = new System.Windows.Forms.Label();
            this.L01 = new System.Windows.Forms.Label();
            this.txt_StoreString = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbox_AlowMaxQuantity = new System.Windows.Forms.CheckBox();
            this.lbl_StoreId2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_StoreString2 = new System.Windows.Forms.TextBox();
            this.lbl_storeId1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txt_storeString1 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdb_rkood = new System.Windows.Forms.RadioButton();
            this.rdb_InnerTransfer = new System.Windows.Forms.RadioButton();
            this.rdb_OrderMinimum = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txt_ExcludeBarcode = new System.Windows.Forms.TextBox();
            this.chk_Excludebarcode = new System.Windows.Forms.CheckBox();
            this.txt_IncludeBarcode = new System.Windows.Forms.TextBox();
            this.chk_Includebarcode = new System.Windows.Forms.CheckBox();
            this.cbSpecificAcc = new System.Windows.Forms.CheckBox();
            this.chk_UnfinishedProduction = new System.Windows.Forms.CheckBox();
            this.chk_Minimum3 = new System.Windows.Forms.CheckBox();
            this.rdb_Minimum2 = new System.Windows.Forms.RadioButton();
            this.rdb_Minimum1 = new System.Windows.Forms.RadioButton();
            this.gbRkood = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbDefaultQuan = new System.Windows.Forms.TextBox();
            this.cbSell = new System.Windows.Forms.CheckBox();
            this.cbBuy = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.report = new Microsoft.Reporting.WinForms.ReportViewer();
            this.rdb_Max = new System.Windows.Forms.RadioButton();
            this.btn_Print = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P2.SuspendLayout();
            this.P1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbRkood.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.AccessibleDescription = "OrdersMinimum";
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.SAVECLK);
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.btn_Print);
            this.PP.Controls.Add(this.panel1);
            this.PP.Controls.Add(this.button1);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.report);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.panel2);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 3;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // SAVECLK
            // 
            this.SAVECLK.Location = new System.Drawing.Point(0, 0);
            this.SAVECLK.Name = "SAVECLK";
            this.SAVECLK.Size = new System.Drawing.Size(0, 0);
            this.SAVECLK.TabIndex = 109;
            this.SAVECLK.UseVisualStyleBackColor = true;
            this.SAVECLK.Click += new System.EventHandler(this.SAVECLK_Click);
            // 
            // P2
            // 
            this.P2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.P2.Controls.Add(this.lbl_acc);
            this.P2.Controls.Add(this.lbl_item2);
            this.P2.Controls.Add(this.label10);
            this.P2.Controls.Add(this.tbDays);
            this.P2.Controls.Add(this.label11);
            this.P2.Controls.Add(this.label12);
            this.P2.Controls.Add(this.txt_acc);
            this.P2.Controls.Add(this.label14);
            this.P2.Controls.Add(this.txt_item2);
            this.P2.Location = new System.Drawing.Point(158, 484);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(575, 79);
            this.P2.TabIndex = 108;
            this.P2.Visible = false;
            // 
            // lbl_acc
            // 
            this.lbl_acc.Location = new System.Drawing.Point(177, 22);
            this.lbl_acc.Name = "lbl_acc";
            this.lbl_acc.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_acc.Size = new System.Drawing.Size(88, 19);
            this.lbl_acc.TabIndex = 98;
            this.lbl_acc.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lbl_item2
            // 
            this.lbl_item2.Location = new System.Drawing.Point(346, 22);
            this.lbl_item2.Name = "lbl_item2";
            this.lbl_item2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_item2.Size = new System.Drawing.Size(73, 19);
            this.lbl_item2.TabIndex = 107;
            this.lbl_item2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(3, 21);
            this.label10.Name = "label10";
            this.label10.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label10.Size = new System.Drawing.Size(163, 20);
            this.label10.TabIndex = 106;
            this.label10.Text = "عدد الايام منذ اخر عملية";
            this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbDays
            // 
            this.tbDays.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDays.Location = new System.Drawing.Point(13, 42);
            this.tbDays.MaxLength = 200;
            this.tbDays.Name = "tbDays";
            this.tbDays.Size = new System.Drawing.Size(153, 20);
            this.tbDays.TabIndex = 105;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(187, 22);
            this.label11.Name = "label11";
            this.label11.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label11.Size = new System.Drawing.Size(65, 19);
            this.label11.TabIndex = 104;
            this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(272, 19);
            this.label12.Name = "label12";
            this.label12.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label12.Size = new System.Drawing.Size(64, 20);
            this.label12.TabIndex = 97;
            this.label12.Text = "المورد";
            this.label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_acc
            // 
            this.txt_acc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_acc.Location = new System.Drawing.Point(177, 42);
            this.txt_acc.MaxLength = 200;
            this.txt_acc.Name = "txt_acc";
            this.txt_acc.Size = new System.Drawing.Size(156, 20);
            this.txt_acc.TabIndex = 3;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(411, 20);
            this.label14.Name = "label14";
            this.label14.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label14.Size = new System.Drawing.Size(145, 20);
            this.label14.TabIndex = 61;
            this.label14.Text = "الصنف";
            this.label14.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_item2
            // 
            this.txt_item2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_item2.Location = new System.Drawing.Point(344, 42);
            this.txt_item2.MaxLength = 200;
            this.txt_item2.Name = "txt_item2";
            this.txt_item2.Size = new System.Drawing.Size(210, 20);
            this.txt_item2.TabIndex = 1;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.lbl_SupplierId);
            this.P1.Controls.Add(this.lblItem);
            this.P1.Controls.Add(this.label7);
            this.P1.Controls.Add(this.txt_Item);
            this.P1.Controls.Add(this.lbl_AccId1);
            this.P1.Controls.Add(this.label6);
            this.P1.Controls.Add(this.txt_SupplierString);
            this.P1.Controls.Add(this.lbl_StoreId);
            this.P1.Controls.Add(this.L01);
            this.P1.Controls.Add(this.txt_StoreString);
            this.P1.Location = new System.Drawing.Point(158, 326);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(575, 91);
            this.P1.TabIndex = 1;
            // 
            // lbl_SupplierId
            // 
            this.lbl_SupplierId.Location = new System.Drawing.Point(249, 22);
            this.lbl_SupplierId.Name = "lbl_SupplierId";
            this.lbl_SupplierId.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_SupplierId.Size = new System.Drawing.Size(88, 19);
            this.lbl_SupplierId.TabIndex = 98;
            this.lbl_SupplierId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lblItem
            // 
            this.lblItem.Location = new System.Drawing.Point(11, 22);
            this.lblItem.Name = "lblItem";
            this.lblItem.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblItem.Size = new System.Drawing.Size(159, 19);
            this.lblItem.TabIndex = 107;
            this.lblItem.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(184, 21);
            this.label7.Name = "label7";
            this.label7.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label7.Size = new System.Drawing.Size(62, 20);
            this.label7.TabIndex = 106;
            this.label7.Text = "الصنف";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Item
            // 
            this.txt_Item.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Item.Location = new System.Drawing.Point(13, 42);
            this.txt_Item.MaxLength = 200;
            this.txt_Item.Name = "txt_Item";
            this.txt_Item.Size = new System.Drawing.Size(230, 20);
            this.txt_Item.TabIndex = 105;
            // 
            // lbl_AccId1
            // 
            this.lbl_AccId1.Location = new System.Drawing.Point(249, 22);
            this.lbl_AccId1.Name = "lbl_AccId1";
            this.lbl_AccId1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_AccId1.Size = new System.Drawing.Size(65, 19);
            this.lbl_AccId1.TabIndex = 104;
            this.lbl_AccId1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(344, 19);
            this.label6.Name = "label6";
            this.label6.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label6.Size = new System.Drawing.Size(64, 20);
            this.label6.TabIndex = 97;
            this.label6.Text = "المورد";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_SupplierString
            // 
            this.txt_SupplierString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SupplierString.Location = new System.Drawing.Point(249, 42);
            this.txt_SupplierString.MaxLength = 200;
            this.txt_SupplierString.Name = "txt_SupplierString";
            this.txt_SupplierString.Size = new System.Drawing.Size(156, 20);
            this.txt_SupplierString.TabIndex = 3;
            // 
            // lbl_StoreId
            // 
            this.lbl_StoreId.Location = new System.Drawing.Point(411, 20);
            this.lbl_StoreId.Name = "lbl_StoreId";
            this.lbl_StoreId.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_StoreId.Size = new System.Drawing.Size(75, 19);
            this.lbl_StoreId.TabIndex = 93;
            this.lbl_StoreId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // L01
            // 
            this.L01.BackColor = System.Drawing.Color.Transparent;
            this.L01.Location = new System.Drawing.Point(411, 20);
            this.L01.Name = "L01";
            this.L01.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.L01.Size = new System.Drawing.Size(145, 20);
            this.L01.TabIndex = 61;
            this.L01.Text = "المخزن";
            this.L01.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_StoreString
            // 
            this.txt_StoreString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_StoreString.Location = new System.Drawing.Point(411, 42);
            this.txt_StoreString.MaxLength = 200;
            this.txt_StoreString.Name = "txt_StoreString";
            this.txt_StoreString.Size = new System.Drawing.Size(143, 20);
            this.txt_StoreString.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel2.Controls.Add(this.cbox_AlowMaxQuantity);
            this.panel2.Controls.Add(this.lbl_StoreId2);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.txt_StoreString2);
            this.panel2.Controls.Add(this.lbl_storeId1);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.txt_storeString1);
            this.panel2.Location = new System.Drawing.Point(192, 326);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(465, 91);
            this.panel2.TabIndex = 73;
            this.panel2.Visible = false;
            // 
            // cbox_AlowMaxQuantity
            // 
            this.cbox_AlowMaxQuantity.Checked = true;
            this.cbox_AlowMaxQuantity.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbox_AlowMaxQuantity.Location = new System.Drawing.Point(24, 61);
            this.cbox_AlowMaxQuantity.Name = "cbox_AlowMaxQuantity";
            this.cbox_AlowMaxQuantity.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbox_AlowMaxQuantity.Size = new System.Drawing.Size(188, 24);
            this.cbox_AlowMaxQuantity.TabIndex = 105;
            this.cbox_AlowMaxQuantity.Text = "نقل اكبر كمية ممكنة";
            this.cbox_AlowMaxQuantity.UseVisualStyleBackColor = true;
            // 
            // lbl_StoreId2
            // 
            this.lbl_StoreId2.Location = new System.Drawing.Point(24, 12);
            this.lbl_StoreId2.Name = "lbl_StoreId2";
            this.lbl_StoreId2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_StoreId2.Size = new System.Drawing.Size(45, 19);
            this.lbl_StoreId2.TabIndex = 104;
            this.lbl_StoreId2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(23, 12);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label4.Size = new System.Drawing.Size(68, 19);
            this.label4.TabIndex = 98;
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(87, 10);
            this.label5.Name = "label5";
            this.label5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label5.Size = new System.Drawing.Size(125, 20);
            this.label5.TabIndex = 97;
            this.label5.Text = "نقل من المخزن :";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_StoreString2
            // 
            this.txt_StoreString2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_StoreString2.Location = new System.Drawing.Point(24, 33);
            this.txt_StoreString2.MaxLength = 200;
            this.txt_StoreString2.Name = "txt_StoreString2";
            this.txt_StoreString2.Size = new System.Drawing.Size(188, 20);
            this.txt_StoreString2.TabIndex = 3;
            // 
            // lbl_storeId1
            // 
            this.lbl_storeId1.Location = new System.Drawing.Point(250, 12);
            this.lbl_storeId1.Name = "lbl_storeId1";
            this.lbl_storeId1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_storeId1.Size = new System.Drawing.Size(57, 19);
            this.lbl_storeId1.TabIndex = 93;
            this.lbl_storeId1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(311, 12);
            this.label8.Name = "label8";
            this.label8.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label8.Size = new System.Drawing.Size(127, 20);
            this.label8.TabIndex = 61;
            this.label8.Text = "نقل إلى المخزن :";
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_storeString1
            // 
            this.txt_storeString1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_storeString1.Location = new System.Drawing.Point(250, 33);
            this.txt_storeString1.MaxLength = 200;
            this.txt_storeString1.Name = "txt_storeString1";
            this.txt_storeString1.Size = new System.Drawing.Size(188, 20);
            this.txt_storeString1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.gbRkood);
            this.panel1.Location = new System.Drawing.Point(192, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(519, 294);
            this.panel1.TabIndex = 72;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdb_rkood);
            this.groupBox1.Controls.Add(this.rdb_InnerTransfer);
            this.groupBox1.Controls.Add(this.rdb_OrderMinimum);
            this.groupBox1.Location = new System.Drawing.Point(285, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox1.Size = new System.Drawing.Size(214, 274);
            this.groupBox1.TabIndex = 107;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "نوع الطلب";
            // 
            // rdb_rkood
            // 
            this.rdb_rkood.Location = new System.Drawing.Point(21, 134);
            this.rdb_rkood.Name = "rdb_rkood";
            this.rdb_rkood.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rdb_rkood.Size = new System.Drawing.Size(172, 24);
            this.rdb_rkood.TabIndex = 107;
            this.rdb_rkood.Text = "طلبية الاصناف الراكدة";
            this.rdb_rkood.UseVisualStyleBackColor = false;
            this.rdb_rkood.CheckedChanged += new System.EventHandler(this.OrderType_Changed);
            // 
            // rdb_InnerTransfer
            // 
            this.rdb_InnerTransfer.Location = new System.Drawing.Point(54, 74);
            this.rdb_InnerTransfer.Name = "rdb_InnerTransfer";
            this.rdb_InnerTransfer.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rdb_InnerTransfer.Size = new System.Drawing.Size(139, 24);
            this.rdb_InnerTransfer.TabIndex = 105;
            this.rdb_InnerTransfer.Text = "نقل داخلي";
            this.rdb_InnerTransfer.UseVisualStyleBackColor = true;
            this.rdb_InnerTransfer.CheckedChanged += new System.EventHandler(this.OrderType_Changed);
            // 
            // rdb_OrderMinimum
            // 
            this.rdb_OrderMinimum.Checked = true;
            this.rdb_OrderMinimum.Location = new System.Drawing.Point(54, 104);
            this.rdb_OrderMinimum.Name = "rdb_OrderMinimum";
            this.rdb_OrderMinimum.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rdb_OrderMinimum.Size = new System.Drawing.Size(139, 24);
            this.rdb_OrderMinimum.TabIndex = 106;
            this.rdb_OrderMinimum.TabStop = true;
            this.rdb_OrderMinimum.Text = "طلبية شراء";
            this.rdb_OrderMinimum.UseVisualStyleBackColor = false;
            this.rdb_OrderMinimum.CheckedChanged += new System.EventHandler(this.OrderType_Changed);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdb_Max);
            this.groupBox2.Controls.Add(this.txt_ExcludeBarcode);
            this.groupBox2.Controls.Add(this.chk_Excludebarcode);
            this.groupBox2.Controls.Add(this.txt_IncludeBarcode);
            this.groupBox2.Controls.Add(this.chk_Includebarcode);
            this.groupBox2.Controls.Add(this.cbSpecificAcc);
            this.groupBox2.Controls.Add(this.chk_UnfinishedProduction);
            this.groupBox2.Controls.Add(this.chk_Minimum3);
            this.groupBox2.Controls.Add(this.rdb_Minimum2);
            this.groupBox2.Controls.Add(this.rdb_Minimum1);
            this.groupBox2.Location = new System.Drawing.Point(19, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox2.Size = new System.Drawing.Size(260, 274);
            this.groupBox2.TabIndex = 108;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "الحد الادنى";
            // 
            // txt_ExcludeBarcode
            // 
            this.txt_ExcludeBarcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_ExcludeBarcode.Enabled = false;
            this.txt_ExcludeBarcode.Location = new System.Drawing.Point(22, 229);
            this.txt_ExcludeBarcode.MaxLength = 200;
            this.txt_ExcludeBarcode.Name = "txt_ExcludeBarcode";
            this.txt_ExcludeBarcode.Size = new System.Drawing.Size(139, 20);
            this.txt_ExcludeBarcode.TabIndex = 115;
            this.txt_ExcludeBarcode.Tag = "0";
            // 
            // chk_Excludebarcode
            // 
            this.chk_Excludebarcode.Location = new System.Drawing.Point(167, 229);
            this.chk_Excludebarcode.Name = "chk_Excludebarcode";
            this.chk_Excludebarcode.Size = new System.Drawing.Size(84, 22);
            this.chk_Excludebarcode.TabIndex = 114;
            this.chk_Excludebarcode.Text = "لا يحتوي";
            this.chk_Excludebarcode.UseVisualStyleBackColor = true;
            this.chk_Excludebarcode.CheckedChanged += new System.EventHandler(this.chk_Excludebarcode_CheckedChanged);
            // 
            // txt_IncludeBarcode
            // 
            this.txt_IncludeBarcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_IncludeBarcode.Enabled = false;
            this.txt_IncludeBarcode.Location = new System.Drawing.Point(22, 194);
            this.txt_IncludeBarcode.MaxLength = 200;
            this.txt_IncludeBarcode.Name = "txt_IncludeBarcode";
            this.txt_IncludeBarcode.Size = new System.Drawing.Size(139, 20);
            this.txt_IncludeBarcode.TabIndex = 113;
            this.txt_IncludeBarcode.Tag = "0";
            // 
            // chk_Includebarcode
            // 
            this.chk_Includebarcode.Location = new System.Drawing.Point(167, 194);
            this.chk_Includebarcode.Name = "chk_Includebarcode";
            this.chk_Includebarcode.Size = new System.Drawing.Size(84, 22);
            this.chk_Includebarcode.TabIndex = 112;
            this.chk_Includebarcode.Text = "يحتوي";
            this.chk_Includebarcode.UseVisualStyleBackColor = true;
            this.chk_Includebarcode.CheckedChanged += new System.EventHandler(this.chk_barcode_CheckedChanged);
            // 
            // cbSpecificAcc
            // 
            this.cbSpecificAcc.Location = new System.Drawing.Point(11, 165);
            this.cbSpecificAcc.Name = "cbSpecificAcc";
            this.cbSpecificAcc.Size = new System.Drawing.Size(240, 22);
            this.cbSpecificAcc.TabIndex = 111;
            this.cbSpecificAcc.Text = "فقط لهذا المورد";
            this.cbSpecificAcc.UseVisualStyleBackColor = true;
            // 
            // chk_UnfinishedProduction
            // 
            this.chk_UnfinishedProduction.Location = new System.Drawing.Point(11, 137);
            this.chk_UnfinishedProduction.Name = "chk_UnfinishedProduction";
            this.chk_UnfinishedProduction.Size = new System.Drawing.Size(240, 22);
            this.chk_UnfinishedProduction.TabIndex = 110;
            this.chk_UnfinishedProduction.Text = "احتساب الكميات من الانتاج غير المرحل";
            this.chk_UnfinishedProduction.UseVisualStyleBackColor = true;
            // 
            // chk_Minimum3
            // 
            this.chk_Minimum3.Location = new System.Drawing.Point(61, 109);
            this.chk_Minimum3.Name = "chk_Minimum3";
            this.chk_Minimum3.Size = new System.Drawing.Size(190, 22);
            this.chk_Minimum3.TabIndex = 109;
            this.chk_Minimum3.Text = "احتساب الكميات من الطلبيات";
            this.chk_Minimum3.UseVisualStyleBackColor = true;
            // 
            // rdb_Minimum2
            // 
            this.rdb_Minimum2.Location = new System.Drawing.Point(60, 49);
            this.rdb_Minimum2.Name = "rdb_Minimum2";
            this.rdb_Minimum2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rdb_Minimum2.Size = new System.Drawing.Size(190, 24);
            this.rdb_Minimum2.TabIndex = 106;
            this.rdb_Minimum2.Text = "استخدام الحد الأدنى 2";
            this.rdb_Minimum2.UseVisualStyleBackColor = false;
            // 
            // rdb_Minimum1
            // 
            this.rdb_Minimum1.Checked = true;
            this.rdb_Minimum1.Location = new System.Drawing.Point(60, 19);
            this.rdb_Minimum1.Name = "rdb_Minimum1";
            this.rdb_Minimum1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rdb_Minimum1.Size = new System.Drawing.Size(190, 24);
            this.rdb_Minimum1.TabIndex = 105;
            this.rdb_Minimum1.TabStop = true;
            this.rdb_Minimum1.Text = "استخدام الحد الأدنى 1";
            this.rdb_Minimum1.UseVisualStyleBackColor = true;
            // 
            // gbRkood
            // 
            this.gbRkood.Controls.Add(this.label3);
            this.gbRkood.Controls.Add(this.label1);
            this.gbRkood.Controls.Add(this.tbDefaultQuan);
            this.gbRkood.Controls.Add(this.cbSell);
            this.gbRkood.Controls.Add(this.cbBuy);
            this.gbRkood.Location = new System.Drawing.Point(19, 11);
            this.gbRkood.Name = "gbRkood";
            this.gbRkood.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gbRkood.Size = new System.Drawing.Size(260, 274);
            this.gbRkood.TabIndex = 110;
            this.gbRkood.TabStop = false;
            this.gbRkood.Text = "خيارات";
            this.gbRkood.Visible = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(51, 82);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label3.Size = new System.Drawing.Size(163, 20);
            this.label3.TabIndex = 112;
            this.label3.Text = "الكمية الافتراضية";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(25, 16);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(45, 19);
            this.label1.TabIndex = 104;
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // tbDefaultQuan
            // 
            this.tbDefaultQuan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDefaultQuan.Location = new System.Drawing.Point(61, 103);
            this.tbDefaultQuan.MaxLength = 200;
            this.tbDefaultQuan.Name = "tbDefaultQuan";
            this.tbDefaultQuan.Size = new System.Drawing.Size(153, 20);
            this.tbDefaultQuan.TabIndex = 111;
            this.tbDefaultQuan.Tag = "0";
            // 
            // cbSell
            // 
            this.cbSell.Checked = true;
            this.cbSell.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSell.Location = new System.Drawing.Point(43, 22);
            this.cbSell.Name = "cbSell";
            this.cbSell.Size = new System.Drawing.Size(190, 22);
            this.cbSell.TabIndex = 110;
            this.cbSell.Text = "راكدة في عمليات البيع";
            this.cbSell.UseVisualStyleBackColor = true;
            // 
            // cbBuy
            // 
            this.cbBuy.Checked = true;
            this.cbBuy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbBuy.Location = new System.Drawing.Point(43, 52);
            this.cbBuy.Name = "cbBuy";
            this.cbBuy.Size = new System.Drawing.Size(190, 22);
            this.cbBuy.TabIndex = 109;
            this.cbBuy.Text = "راكدة في عمليات الشراء";
            this.cbBuy.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(19, 104);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0, 0);
            this.button1.TabIndex = 69;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // report
            // 
            this.report.DocumentMapWidth = 98;
            this.report.Location = new System.Drawing.Point(20, 20);
            this.report.Name = "report";
            this.report.ServerReport.BearerToken = null;
            this.report.Size = new System.Drawing.Size(100, 100);
            this.report.TabIndex = 75;
            this.report.Visible = false;
            this.report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // 
            // rdb_Max
            // 
            this.rdb_Max.Location = new System.Drawing.Point(60, 79);
            this.rdb_Max.Name = "rdb_Max";
            this.rdb_Max.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rdb_Max.Size = new System.Drawing.Size(190, 24);
            this.rdb_Max.TabIndex = 116;
            this.rdb_Max.Text = "استخدام الحد الأعلى";
            this.rdb_Max.UseVisualStyleBackColor = false;
            // 
            // btn_Print
            // 
            this.btn_Print.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_Print.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Print.color = 1;
            this.btn_Print.Enable = true;
            this.btn_Print.Icon = SelveLor.Properties.Resources.FunPrint;
            this.btn_Print.labelText = "طباعة";
            this.btn_Print.Location = new System.Drawing.Point(442, 423);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(60, 60);
            this.btn_Print.TabIndex = 74;
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(343, 423);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 11;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Save.color = 1;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = SelveLor.Properties.Resources.FunSave;
            this.btn_Save.labelText = "بناء الطلبية";
            this.btn_Save.Location = new System.Drawing.Point(540, 423);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(60, 60);
            this.btn_Save.TabIndex = 9;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // OrdersMinimum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 572);
            this.Controls.Add(this.PP);
            this.Name = "OrdersMinimum";
            this.Text = "MinimumOrder";
            this.Load += new System.EventHandler(this.OrdersMinimum_Load);
            this.PP.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            this.P2.PerformLayout();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbRkood.ResumeLayout(false);
            this.gbRkood.PerformLayout();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Button button1;
        private SelveLor.Style.CustomButton btn_Back;
        private SelveLor.Style.CustomButton btn_Save;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Label lbl_AccId1;
        private System.Windows.Forms.Label lbl_SupplierId;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txt_SupplierString;
        private System.Windows.Forms.Label lbl_StoreId;
        private System.Windows.Forms.Label L01;
        private System.Windows.Forms.TextBox txt_StoreString;
        private System.Windows.Forms.RadioButton rdb_Minimum2;
        private System.Windows.Forms.RadioButton rdb_Minimum1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdb_InnerTransfer;
        private System.Windows.Forms.RadioButton rdb_OrderMinimum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbl_StoreId2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt_StoreString2;
        private System.Windows.Forms.Label lbl_storeId1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txt_storeString1;
        private System.Windows.Forms.CheckBox cbox_AlowMaxQuantity;
        private System.Windows.Forms.Label lblItem;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txt_Item;
        private System.Windows.Forms.CheckBox chk_Minimum3;
        private SelveLor.Style.CustomButton btn_Print;
        private Microsoft.Reporting.WinForms.ReportViewer report;
        private System.Windows.Forms.RadioButton rdb_rkood;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Label lbl_acc;
        private System.Windows.Forms.Label lbl_item2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbDays;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txt_acc;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txt_item2;
        private System.Windows.Forms.GroupBox gbRkood;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbDefaultQuan;
        private System.Windows.Forms.CheckBox cbSell;
        private System.Windows.Forms.CheckBox cbBuy;
        private System.Windows.Forms.CheckBox chk_UnfinishedProduction;
        private System.Windows.Forms.CheckBox cbSpecificAcc;
        private System.Windows.Forms.Button SAVECLK;
        private System.Windows.Forms.TextBox txt_IncludeBarcode;
        private System.Windows.Forms.CheckBox chk_Includebarcode;
        private System.Windows.Forms.TextBox txt_ExcludeBarcode;
        private System.Windows.Forms.CheckBox chk_Excludebarcode;
        private System.Windows.Forms.RadioButton rdb_Max;
    }
}
