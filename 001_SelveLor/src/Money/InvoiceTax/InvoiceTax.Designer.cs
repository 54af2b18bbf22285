namespace SelveLor.Money.InvoiceTax
{
    partial class InvoiceTax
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
            this.P_Tot = new System.Windows.Forms.Panel();
            this.txt_SumNekoy = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txt_SumTax = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txt_SumVal = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.LLL = new System.Windows.Forms.Label();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_New = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.P_dgv = new System.Windows.Forms.Panel();
            this.cmb_dgv_status = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lbl_CmpId = new System.Windows.Forms.Label();
            this.cmb_Search = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.ToDateTime = new System.Windows.Forms.DateTimePicker();
            this.FromDateTime = new System.Windows.Forms.DateTimePicker();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.txt_Search = new System.Windows.Forms.TextBox();
            this.L_CompSearch = new System.Windows.Forms.Label();
            this.txt_CompSearch = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.cmb_Status = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.chk_Other = new System.Windows.Forms.CheckBox();
            this.label55 = new System.Windows.Forms.Label();
            this.txt_MoneyString = new System.Windows.Forms.TextBox();
            this.chk_Nekoy = new System.Windows.Forms.CheckBox();
            this.txt_OtherTax = new System.Windows.Forms.TextBox();
            this.txt_NekoyTax = new System.Windows.Forms.TextBox();
            this.txt_OtherVal = new System.Windows.Forms.TextBox();
            this.txt_NekoyVal = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txt_CompanyTax = new System.Windows.Forms.TextBox();
            this.txt_MandobTax = new System.Windows.Forms.TextBox();
            this.txt_MaktabTax = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.L_TAX = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.L_INVOICE = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.L_Total = new System.Windows.Forms.Label();
            this.txt_CompVal = new System.Windows.Forms.TextBox();
            this.txt_MandVal = new System.Windows.Forms.TextBox();
            this.txt_MakVal = new System.Windows.Forms.TextBox();
            this.txt_AccVal = new System.Windows.Forms.TextBox();
            this.lbl_CompanyId = new System.Windows.Forms.Label();
            this.txt_Company = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lbl_MandobId = new System.Windows.Forms.Label();
            this.txt_Mandob = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lbl_MaktabId = new System.Windows.Forms.Label();
            this.txt_Maktab = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_Tax = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_TotInvoice = new System.Windows.Forms.TextBox();
            this.lbl_AccId = new System.Windows.Forms.Label();
            this.txt_AccountString = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.PP.SuspendLayout();
            this.P_Tot.SuspendLayout();
            this.P_dgv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.P1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.P_Tot);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_New);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.P_dgv);
            this.PP.Controls.Add(this.P1);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 568);
            this.PP.TabIndex = 0;
            // 
            // P_Tot
            // 
            this.P_Tot.Controls.Add(this.txt_SumNekoy);
            this.P_Tot.Controls.Add(this.label18);
            this.P_Tot.Controls.Add(this.txt_SumTax);
            this.P_Tot.Controls.Add(this.label17);
            this.P_Tot.Controls.Add(this.txt_SumVal);
            this.P_Tot.Controls.Add(this.label16);
            this.P_Tot.Location = new System.Drawing.Point(20, 488);
            this.P_Tot.Name = "P_Tot";
            this.P_Tot.Size = new System.Drawing.Size(369, 60);
            this.P_Tot.TabIndex = 131;
            this.P_Tot.Visible = false;
            // 
            // txt_SumNekoy
            // 
            this.txt_SumNekoy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SumNekoy.Enabled = false;
            this.txt_SumNekoy.Location = new System.Drawing.Point(23, 28);
            this.txt_SumNekoy.MaxLength = 200;
            this.txt_SumNekoy.Name = "txt_SumNekoy";
            this.txt_SumNekoy.Size = new System.Drawing.Size(103, 20);
            this.txt_SumNekoy.TabIndex = 126;
            this.txt_SumNekoy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(23, 6);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(103, 20);
            this.label18.TabIndex = 127;
            this.label18.Text = "Nekoy";
            this.label18.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_SumTax
            // 
            this.txt_SumTax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SumTax.Enabled = false;
            this.txt_SumTax.Location = new System.Drawing.Point(134, 28);
            this.txt_SumTax.MaxLength = 200;
            this.txt_SumTax.Name = "txt_SumTax";
            this.txt_SumTax.Size = new System.Drawing.Size(103, 20);
            this.txt_SumTax.TabIndex = 124;
            this.txt_SumTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Location = new System.Drawing.Point(134, 6);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(103, 20);
            this.label17.TabIndex = 125;
            this.label17.Text = "الضريبة";
            this.label17.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_SumVal
            // 
            this.txt_SumVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SumVal.Enabled = false;
            this.txt_SumVal.Location = new System.Drawing.Point(243, 28);
            this.txt_SumVal.MaxLength = 200;
            this.txt_SumVal.Name = "txt_SumVal";
            this.txt_SumVal.Size = new System.Drawing.Size(103, 20);
            this.txt_SumVal.TabIndex = 122;
            this.txt_SumVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(243, 6);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(103, 20);
            this.label16.TabIndex = 123;
            this.label16.Text = "القيمة";
            this.label16.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(313, 5);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(200, 20);
            this.LLL.TabIndex = 128;
            this.LLL.Text = "عمولة الفواتير";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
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
            this.btn_Back.TabIndex = 67;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_New
            // 
            this.btn_New.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_New.color = 1;
            this.btn_New.Enable = true;
            this.btn_New.Icon = global::SelveLor.Properties.Resources.FunNew;
            this.btn_New.labelText = "جديد";
            this.btn_New.Location = new System.Drawing.Point(810, 488);
            this.btn_New.Name = "btn_New";
            this.btn_New.Size = new System.Drawing.Size(60, 60);
            this.btn_New.TabIndex = 130;
            this.btn_New.Click += new System.EventHandler(this.btn_New_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            // P_dgv
            // 
            this.P_dgv.Controls.Add(this.cmb_dgv_status);
            this.P_dgv.Controls.Add(this.label20);
            this.P_dgv.Controls.Add(this.label15);
            this.P_dgv.Controls.Add(this.lbl_CmpId);
            this.P_dgv.Controls.Add(this.cmb_Search);
            this.P_dgv.Controls.Add(this.label13);
            this.P_dgv.Controls.Add(this.label14);
            this.P_dgv.Controls.Add(this.ToDateTime);
            this.P_dgv.Controls.Add(this.FromDateTime);
            this.P_dgv.Controls.Add(this.dgv);
            this.P_dgv.Controls.Add(this.txt_Search);
            this.P_dgv.Controls.Add(this.L_CompSearch);
            this.P_dgv.Controls.Add(this.txt_CompSearch);
            this.P_dgv.Controls.Add(this.label12);
            this.P_dgv.Location = new System.Drawing.Point(20, 20);
            this.P_dgv.Name = "P_dgv";
            this.P_dgv.Size = new System.Drawing.Size(850, 448);
            this.P_dgv.TabIndex = 129;
            // 
            // cmb_dgv_status
            // 
            this.cmb_dgv_status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_dgv_status.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_dgv_status.FormattingEnabled = true;
            this.cmb_dgv_status.Items.AddRange(new object[] {
            "غير محتسب",
            "محتسب"});
            this.cmb_dgv_status.Location = new System.Drawing.Point(287, 55);
            this.cmb_dgv_status.Name = "cmb_dgv_status";
            this.cmb_dgv_status.Size = new System.Drawing.Size(118, 21);
            this.cmb_dgv_status.TabIndex = 153;
            this.cmb_dgv_status.SelectedIndexChanged += new System.EventHandler(this.cmb_dgv_status_SelectedIndexChanged);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(287, 33);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(118, 20);
            this.label20.TabIndex = 154;
            this.label20.Text = "الحالة";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(411, 33);
            this.label15.Name = "label15";
            this.label15.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label15.Size = new System.Drawing.Size(151, 20);
            this.label15.TabIndex = 121;
            this.label15.Text = "البحث";
            this.label15.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lbl_CmpId
            // 
            this.lbl_CmpId.BackColor = System.Drawing.Color.Transparent;
            this.lbl_CmpId.Location = new System.Drawing.Point(568, 32);
            this.lbl_CmpId.Name = "lbl_CmpId";
            this.lbl_CmpId.Size = new System.Drawing.Size(80, 20);
            this.lbl_CmpId.TabIndex = 120;
            this.lbl_CmpId.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbl_CmpId.Visible = false;
            this.lbl_CmpId.TextChanged += new System.EventHandler(this.lbl_CmpId_TextChanged);
            // 
            // cmb_Search
            // 
            this.cmb_Search.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Search.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Search.FormattingEnabled = true;
            this.cmb_Search.Items.AddRange(new object[] {
            "افتراضي",
            "اسم الشركة",
            "اسم الزبون"});
            this.cmb_Search.Location = new System.Drawing.Point(411, 55);
            this.cmb_Search.Name = "cmb_Search";
            this.cmb_Search.Size = new System.Drawing.Size(151, 21);
            this.cmb_Search.TabIndex = 117;
            this.cmb_Search.SelectedIndexChanged += new System.EventHandler(this.cmb_Search_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(50, 33);
            this.label13.Name = "label13";
            this.label13.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label13.Size = new System.Drawing.Size(100, 20);
            this.label13.TabIndex = 116;
            this.label13.Text = "إلى تاريخ";
            this.label13.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(181, 33);
            this.label14.Name = "label14";
            this.label14.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label14.Size = new System.Drawing.Size(100, 20);
            this.label14.TabIndex = 115;
            this.label14.Text = "من تاريخ";
            this.label14.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ToDateTime
            // 
            this.ToDateTime.CustomFormat = "yyyy-MM-dd";
            this.ToDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ToDateTime.Location = new System.Drawing.Point(20, 55);
            this.ToDateTime.Name = "ToDateTime";
            this.ToDateTime.Size = new System.Drawing.Size(127, 20);
            this.ToDateTime.TabIndex = 114;
            this.ToDateTime.ValueChanged += new System.EventHandler(this.ToDateTime_ValueChanged);
            // 
            // FromDateTime
            // 
            this.FromDateTime.CustomFormat = "yyyy-MM-dd";
            this.FromDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.FromDateTime.Location = new System.Drawing.Point(153, 55);
            this.FromDateTime.Name = "FromDateTime";
            this.FromDateTime.Size = new System.Drawing.Size(127, 20);
            this.FromDateTime.TabIndex = 113;
            this.FromDateTime.ValueChanged += new System.EventHandler(this.FromDateTime_ValueChanged);
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(20, 92);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(810, 324);
            this.dgv.TabIndex = 112;
            this.dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellDoubleClick);
            // 
            // txt_Search
            // 
            this.txt_Search.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Search.Location = new System.Drawing.Point(568, 55);
            this.txt_Search.MaxLength = 200;
            this.txt_Search.Name = "txt_Search";
            this.txt_Search.Size = new System.Drawing.Size(262, 20);
            this.txt_Search.TabIndex = 110;
            this.txt_Search.TextChanged += new System.EventHandler(this.txt_Search_TextChanged);
            this.txt_Search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Search_KeyDown);
            // 
            // L_CompSearch
            // 
            this.L_CompSearch.BackColor = System.Drawing.Color.Transparent;
            this.L_CompSearch.Location = new System.Drawing.Point(674, 33);
            this.L_CompSearch.Name = "L_CompSearch";
            this.L_CompSearch.Size = new System.Drawing.Size(156, 20);
            this.L_CompSearch.TabIndex = 119;
            this.L_CompSearch.Text = "اسم الشركة";
            this.L_CompSearch.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.L_CompSearch.Visible = false;
            // 
            // txt_CompSearch
            // 
            this.txt_CompSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_CompSearch.Location = new System.Drawing.Point(568, 55);
            this.txt_CompSearch.MaxLength = 200;
            this.txt_CompSearch.Name = "txt_CompSearch";
            this.txt_CompSearch.Size = new System.Drawing.Size(262, 20);
            this.txt_CompSearch.TabIndex = 118;
            this.txt_CompSearch.Visible = false;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(568, 32);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(262, 21);
            this.label12.TabIndex = 111;
            this.label12.Text = "بحث";
            this.label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.cmb_Status);
            this.P1.Controls.Add(this.label19);
            this.P1.Controls.Add(this.chk_Other);
            this.P1.Controls.Add(this.label55);
            this.P1.Controls.Add(this.txt_MoneyString);
            this.P1.Controls.Add(this.chk_Nekoy);
            this.P1.Controls.Add(this.txt_OtherTax);
            this.P1.Controls.Add(this.txt_NekoyTax);
            this.P1.Controls.Add(this.txt_OtherVal);
            this.P1.Controls.Add(this.txt_NekoyVal);
            this.P1.Controls.Add(this.label8);
            this.P1.Controls.Add(this.label11);
            this.P1.Controls.Add(this.txt_CompanyTax);
            this.P1.Controls.Add(this.txt_MandobTax);
            this.P1.Controls.Add(this.txt_MaktabTax);
            this.P1.Controls.Add(this.label10);
            this.P1.Controls.Add(this.L_TAX);
            this.P1.Controls.Add(this.label3);
            this.P1.Controls.Add(this.L_INVOICE);
            this.P1.Controls.Add(this.label5);
            this.P1.Controls.Add(this.L_Total);
            this.P1.Controls.Add(this.txt_CompVal);
            this.P1.Controls.Add(this.txt_MandVal);
            this.P1.Controls.Add(this.txt_MakVal);
            this.P1.Controls.Add(this.txt_AccVal);
            this.P1.Controls.Add(this.lbl_CompanyId);
            this.P1.Controls.Add(this.txt_Company);
            this.P1.Controls.Add(this.label7);
            this.P1.Controls.Add(this.lbl_MandobId);
            this.P1.Controls.Add(this.txt_Mandob);
            this.P1.Controls.Add(this.label9);
            this.P1.Controls.Add(this.lbl_MaktabId);
            this.P1.Controls.Add(this.txt_Maktab);
            this.P1.Controls.Add(this.label4);
            this.P1.Controls.Add(this.label2);
            this.P1.Controls.Add(this.txt_Tax);
            this.P1.Controls.Add(this.label1);
            this.P1.Controls.Add(this.txt_TotInvoice);
            this.P1.Controls.Add(this.lbl_AccId);
            this.P1.Controls.Add(this.txt_AccountString);
            this.P1.Controls.Add(this.label6);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 448);
            this.P1.TabIndex = 0;
            // 
            // cmb_Status
            // 
            this.cmb_Status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Status.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Status.FormattingEnabled = true;
            this.cmb_Status.Items.AddRange(new object[] {
            "عدم احتساب",
            "احتساب"});
            this.cmb_Status.Location = new System.Drawing.Point(21, 65);
            this.cmb_Status.Name = "cmb_Status";
            this.cmb_Status.Size = new System.Drawing.Size(201, 21);
            this.cmb_Status.TabIndex = 151;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(228, 65);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(102, 20);
            this.label19.TabIndex = 152;
            this.label19.Text = "الحالة";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chk_Other
            // 
            this.chk_Other.Location = new System.Drawing.Point(728, 396);
            this.chk_Other.Name = "chk_Other";
            this.chk_Other.Size = new System.Drawing.Size(106, 28);
            this.chk_Other.TabIndex = 150;
            this.chk_Other.Text = "تفعيل";
            this.chk_Other.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chk_Other.UseVisualStyleBackColor = true;
            this.chk_Other.CheckedChanged += new System.EventHandler(this.txt_Tax_TextChanged);
            // 
            // label55
            // 
            this.label55.BackColor = System.Drawing.Color.Transparent;
            this.label55.Location = new System.Drawing.Point(402, 42);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(320, 20);
            this.label55.TabIndex = 149;
            this.label55.Text = "البيان";
            this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_MoneyString
            // 
            this.txt_MoneyString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_MoneyString.Location = new System.Drawing.Point(402, 65);
            this.txt_MoneyString.MaxLength = 200;
            this.txt_MoneyString.Name = "txt_MoneyString";
            this.txt_MoneyString.Size = new System.Drawing.Size(320, 20);
            this.txt_MoneyString.TabIndex = 148;
            // 
            // chk_Nekoy
            // 
            this.chk_Nekoy.Location = new System.Drawing.Point(728, 343);
            this.chk_Nekoy.Name = "chk_Nekoy";
            this.chk_Nekoy.Size = new System.Drawing.Size(106, 28);
            this.chk_Nekoy.TabIndex = 147;
            this.chk_Nekoy.Text = "تفعيل";
            this.chk_Nekoy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chk_Nekoy.UseVisualStyleBackColor = true;
            this.chk_Nekoy.CheckedChanged += new System.EventHandler(this.txt_Tax_TextChanged);
            // 
            // txt_OtherTax
            // 
            this.txt_OtherTax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_OtherTax.Location = new System.Drawing.Point(342, 401);
            this.txt_OtherTax.MaxLength = 200;
            this.txt_OtherTax.Name = "txt_OtherTax";
            this.txt_OtherTax.Size = new System.Drawing.Size(54, 20);
            this.txt_OtherTax.TabIndex = 145;
            this.txt_OtherTax.Tag = "";
            this.txt_OtherTax.Text = "2%";
            this.txt_OtherTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_OtherTax.TextChanged += new System.EventHandler(this.txt_Tax_TextChanged);
            // 
            // txt_NekoyTax
            // 
            this.txt_NekoyTax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_NekoyTax.Location = new System.Drawing.Point(342, 347);
            this.txt_NekoyTax.MaxLength = 200;
            this.txt_NekoyTax.Name = "txt_NekoyTax";
            this.txt_NekoyTax.Size = new System.Drawing.Size(54, 20);
            this.txt_NekoyTax.TabIndex = 144;
            this.txt_NekoyTax.Tag = "";
            this.txt_NekoyTax.Text = "2%";
            this.txt_NekoyTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_NekoyTax.TextChanged += new System.EventHandler(this.txt_Tax_TextChanged);
            // 
            // txt_OtherVal
            // 
            this.txt_OtherVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_OtherVal.Enabled = false;
            this.txt_OtherVal.Location = new System.Drawing.Point(402, 401);
            this.txt_OtherVal.MaxLength = 200;
            this.txt_OtherVal.Name = "txt_OtherVal";
            this.txt_OtherVal.ReadOnly = true;
            this.txt_OtherVal.Size = new System.Drawing.Size(112, 20);
            this.txt_OtherVal.TabIndex = 143;
            this.txt_OtherVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_NekoyVal
            // 
            this.txt_NekoyVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_NekoyVal.Enabled = false;
            this.txt_NekoyVal.Location = new System.Drawing.Point(402, 347);
            this.txt_NekoyVal.MaxLength = 200;
            this.txt_NekoyVal.Name = "txt_NekoyVal";
            this.txt_NekoyVal.ReadOnly = true;
            this.txt_NekoyVal.Size = new System.Drawing.Size(112, 20);
            this.txt_NekoyVal.TabIndex = 142;
            this.txt_NekoyVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(527, 401);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(195, 20);
            this.label8.TabIndex = 141;
            this.label8.Text = "فوق الـ Maam";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(524, 346);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(198, 20);
            this.label11.TabIndex = 140;
            this.label11.Text = "Nekoy";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_CompanyTax
            // 
            this.txt_CompanyTax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_CompanyTax.Location = new System.Drawing.Point(342, 293);
            this.txt_CompanyTax.MaxLength = 200;
            this.txt_CompanyTax.Name = "txt_CompanyTax";
            this.txt_CompanyTax.Size = new System.Drawing.Size(54, 20);
            this.txt_CompanyTax.TabIndex = 137;
            this.txt_CompanyTax.Tag = "";
            this.txt_CompanyTax.Text = "8%";
            this.txt_CompanyTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_CompanyTax.TextChanged += new System.EventHandler(this.txt_Tax_TextChanged);
            // 
            // txt_MandobTax
            // 
            this.txt_MandobTax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_MandobTax.Location = new System.Drawing.Point(342, 237);
            this.txt_MandobTax.MaxLength = 200;
            this.txt_MandobTax.Name = "txt_MandobTax";
            this.txt_MandobTax.Size = new System.Drawing.Size(54, 20);
            this.txt_MandobTax.TabIndex = 136;
            this.txt_MandobTax.Tag = "";
            this.txt_MandobTax.Text = "3%";
            this.txt_MandobTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_MandobTax.TextChanged += new System.EventHandler(this.txt_Tax_TextChanged);
            // 
            // txt_MaktabTax
            // 
            this.txt_MaktabTax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_MaktabTax.Location = new System.Drawing.Point(342, 181);
            this.txt_MaktabTax.MaxLength = 200;
            this.txt_MaktabTax.Name = "txt_MaktabTax";
            this.txt_MaktabTax.Size = new System.Drawing.Size(54, 20);
            this.txt_MaktabTax.TabIndex = 135;
            this.txt_MaktabTax.Tag = "";
            this.txt_MaktabTax.Text = "6%";
            this.txt_MaktabTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_MaktabTax.TextChanged += new System.EventHandler(this.txt_Tax_TextChanged);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.LightGray;
            this.label10.Location = new System.Drawing.Point(228, 329);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(102, 45);
            this.label10.TabIndex = 134;
            this.label10.Text = "الضريبة";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // L_TAX
            // 
            this.L_TAX.BackColor = System.Drawing.Color.LightGray;
            this.L_TAX.Location = new System.Drawing.Point(21, 329);
            this.L_TAX.Name = "L_TAX";
            this.L_TAX.Size = new System.Drawing.Size(201, 45);
            this.L_TAX.TabIndex = 133;
            this.L_TAX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.LightGray;
            this.label3.Location = new System.Drawing.Point(228, 275);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 45);
            this.label3.TabIndex = 132;
            this.label3.Text = "الفاتورة";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // L_INVOICE
            // 
            this.L_INVOICE.BackColor = System.Drawing.Color.LightGray;
            this.L_INVOICE.Location = new System.Drawing.Point(21, 275);
            this.L_INVOICE.Name = "L_INVOICE";
            this.L_INVOICE.Size = new System.Drawing.Size(201, 45);
            this.L_INVOICE.TabIndex = 131;
            this.L_INVOICE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.LightGray;
            this.label5.Location = new System.Drawing.Point(228, 383);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(102, 45);
            this.label5.TabIndex = 130;
            this.label5.Text = "المجموع";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // L_Total
            // 
            this.L_Total.BackColor = System.Drawing.Color.LightGray;
            this.L_Total.Location = new System.Drawing.Point(21, 383);
            this.L_Total.Name = "L_Total";
            this.L_Total.Size = new System.Drawing.Size(201, 45);
            this.L_Total.TabIndex = 129;
            this.L_Total.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_CompVal
            // 
            this.txt_CompVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_CompVal.Enabled = false;
            this.txt_CompVal.Location = new System.Drawing.Point(402, 293);
            this.txt_CompVal.MaxLength = 200;
            this.txt_CompVal.Name = "txt_CompVal";
            this.txt_CompVal.ReadOnly = true;
            this.txt_CompVal.Size = new System.Drawing.Size(112, 20);
            this.txt_CompVal.TabIndex = 127;
            this.txt_CompVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_MandVal
            // 
            this.txt_MandVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_MandVal.Enabled = false;
            this.txt_MandVal.Location = new System.Drawing.Point(402, 237);
            this.txt_MandVal.MaxLength = 200;
            this.txt_MandVal.Name = "txt_MandVal";
            this.txt_MandVal.ReadOnly = true;
            this.txt_MandVal.Size = new System.Drawing.Size(112, 20);
            this.txt_MandVal.TabIndex = 126;
            this.txt_MandVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_MakVal
            // 
            this.txt_MakVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_MakVal.Enabled = false;
            this.txt_MakVal.Location = new System.Drawing.Point(402, 181);
            this.txt_MakVal.MaxLength = 200;
            this.txt_MakVal.Name = "txt_MakVal";
            this.txt_MakVal.ReadOnly = true;
            this.txt_MakVal.Size = new System.Drawing.Size(112, 20);
            this.txt_MakVal.TabIndex = 125;
            this.txt_MakVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_AccVal
            // 
            this.txt_AccVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccVal.Enabled = false;
            this.txt_AccVal.Location = new System.Drawing.Point(402, 124);
            this.txt_AccVal.MaxLength = 200;
            this.txt_AccVal.Name = "txt_AccVal";
            this.txt_AccVal.ReadOnly = true;
            this.txt_AccVal.Size = new System.Drawing.Size(112, 20);
            this.txt_AccVal.TabIndex = 124;
            this.txt_AccVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbl_CompanyId
            // 
            this.lbl_CompanyId.BackColor = System.Drawing.Color.Transparent;
            this.lbl_CompanyId.Location = new System.Drawing.Point(521, 270);
            this.lbl_CompanyId.Name = "lbl_CompanyId";
            this.lbl_CompanyId.Size = new System.Drawing.Size(111, 20);
            this.lbl_CompanyId.TabIndex = 123;
            this.lbl_CompanyId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_Company
            // 
            this.txt_Company.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Company.Location = new System.Drawing.Point(521, 293);
            this.txt_Company.MaxLength = 200;
            this.txt_Company.Name = "txt_Company";
            this.txt_Company.Size = new System.Drawing.Size(201, 20);
            this.txt_Company.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(728, 293);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(106, 20);
            this.label7.TabIndex = 122;
            this.label7.Text = "حساب الشركة";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_MandobId
            // 
            this.lbl_MandobId.BackColor = System.Drawing.Color.Transparent;
            this.lbl_MandobId.Location = new System.Drawing.Point(521, 214);
            this.lbl_MandobId.Name = "lbl_MandobId";
            this.lbl_MandobId.Size = new System.Drawing.Size(111, 20);
            this.lbl_MandobId.TabIndex = 120;
            this.lbl_MandobId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_Mandob
            // 
            this.txt_Mandob.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Mandob.Location = new System.Drawing.Point(521, 237);
            this.txt_Mandob.MaxLength = 200;
            this.txt_Mandob.Name = "txt_Mandob";
            this.txt_Mandob.Size = new System.Drawing.Size(201, 20);
            this.txt_Mandob.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(728, 237);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(106, 20);
            this.label9.TabIndex = 119;
            this.label9.Text = "حساب المندوب";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_MaktabId
            // 
            this.lbl_MaktabId.BackColor = System.Drawing.Color.Transparent;
            this.lbl_MaktabId.Location = new System.Drawing.Point(521, 158);
            this.lbl_MaktabId.Name = "lbl_MaktabId";
            this.lbl_MaktabId.Size = new System.Drawing.Size(111, 20);
            this.lbl_MaktabId.TabIndex = 117;
            this.lbl_MaktabId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_Maktab
            // 
            this.txt_Maktab.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Maktab.Location = new System.Drawing.Point(521, 181);
            this.txt_Maktab.MaxLength = 200;
            this.txt_Maktab.Name = "txt_Maktab";
            this.txt_Maktab.Size = new System.Drawing.Size(201, 20);
            this.txt_Maktab.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(728, 181);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 20);
            this.label4.TabIndex = 116;
            this.label4.Text = "حساب المكتب";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(228, 179);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 20);
            this.label2.TabIndex = 114;
            this.label2.Text = "قيمة الضريبة";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_Tax
            // 
            this.txt_Tax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Tax.Location = new System.Drawing.Point(21, 179);
            this.txt_Tax.MaxLength = 200;
            this.txt_Tax.Name = "txt_Tax";
            this.txt_Tax.Size = new System.Drawing.Size(201, 20);
            this.txt_Tax.TabIndex = 6;
            this.txt_Tax.Tag = "";
            this.txt_Tax.Text = "17%";
            this.txt_Tax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Tax.TextChanged += new System.EventHandler(this.txt_Tax_TextChanged);
            this.txt_Tax.Enter += new System.EventHandler(this.txt_Tax_Enter);
            this.txt_Tax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TotInvoice_KeyDown);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(228, 122);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 20);
            this.label1.TabIndex = 112;
            this.label1.Text = "قيمة الفاتورة";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_TotInvoice
            // 
            this.txt_TotInvoice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_TotInvoice.Location = new System.Drawing.Point(21, 122);
            this.txt_TotInvoice.MaxLength = 200;
            this.txt_TotInvoice.Name = "txt_TotInvoice";
            this.txt_TotInvoice.Size = new System.Drawing.Size(201, 20);
            this.txt_TotInvoice.TabIndex = 5;
            this.txt_TotInvoice.Tag = "2";
            this.txt_TotInvoice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_TotInvoice.TextChanged += new System.EventHandler(this.txt_Tax_TextChanged);
            this.txt_TotInvoice.Enter += new System.EventHandler(this.txt_TotInvoice_Enter);
            this.txt_TotInvoice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TotInvoice_KeyDown);
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.BackColor = System.Drawing.Color.Transparent;
            this.lbl_AccId.Location = new System.Drawing.Point(521, 101);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new System.Drawing.Size(111, 20);
            this.lbl_AccId.TabIndex = 110;
            this.lbl_AccId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_AccountString
            // 
            this.txt_AccountString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccountString.Location = new System.Drawing.Point(521, 124);
            this.txt_AccountString.MaxLength = 200;
            this.txt_AccountString.Name = "txt_AccountString";
            this.txt_AccountString.Size = new System.Drawing.Size(201, 20);
            this.txt_AccountString.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(728, 124);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(106, 20);
            this.label6.TabIndex = 109;
            this.label6.Text = "حساب الزبون";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InvoiceTax
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 568);
            this.Controls.Add(this.PP);
            this.Name = "InvoiceTax";
            this.Text = "InvoiceTax";
            this.PP.ResumeLayout(false);
            this.P_Tot.ResumeLayout(false);
            this.P_Tot.PerformLayout();
            this.P_dgv.ResumeLayout(false);
            this.P_dgv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel PP;
        private SelveLor.Style.CustomButton btn_Back;
        private SelveLor.Style.CustomButton btn_Save;
        private System.Windows.Forms.Label lbl_AccId;
        private System.Windows.Forms.TextBox txt_AccountString;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txt_TotInvoice;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_Tax;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_CompanyId;
        private System.Windows.Forms.TextBox txt_Company;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbl_MandobId;
        private System.Windows.Forms.TextBox txt_Mandob;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lbl_MaktabId;
        private System.Windows.Forms.TextBox txt_Maktab;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_CompVal;
        private System.Windows.Forms.TextBox txt_MandVal;
        private System.Windows.Forms.TextBox txt_MakVal;
        private System.Windows.Forms.TextBox txt_AccVal;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label L_Total;
        public System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label L_TAX;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label L_INVOICE;
        private System.Windows.Forms.TextBox txt_CompanyTax;
        private System.Windows.Forms.TextBox txt_MandobTax;
        private System.Windows.Forms.TextBox txt_MaktabTax;
        private System.Windows.Forms.TextBox txt_OtherTax;
        private System.Windows.Forms.TextBox txt_NekoyTax;
        private System.Windows.Forms.TextBox txt_OtherVal;
        private System.Windows.Forms.TextBox txt_NekoyVal;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel P_dgv;
        private System.Windows.Forms.TextBox txt_Search;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.CheckBox chk_Nekoy;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.TextBox txt_MoneyString;
        private SelveLor.Style.CustomButton btn_New;
        private System.Windows.Forms.CheckBox chk_Other;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DateTimePicker ToDateTime;
        private System.Windows.Forms.DateTimePicker FromDateTime;
        private System.Windows.Forms.ComboBox cmb_Search;
        private System.Windows.Forms.Label lbl_CmpId;
        private System.Windows.Forms.TextBox txt_CompSearch;
        private System.Windows.Forms.Label L_CompSearch;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel P_Tot;
        private System.Windows.Forms.TextBox txt_SumVal;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txt_SumNekoy;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txt_SumTax;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmb_Status;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cmb_dgv_status;
        private System.Windows.Forms.Label label20;
    }
}
