namespace SelveLor.Money.MFile
{
    partial class DRAppointmentAll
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRAppointmentAll));
            this.PP = new System.Windows.Forms.Panel();
            this.btn_Del = new SelveLor.Style.CustomButton();
            this.btn_New = new SelveLor.Style.CustomButton();
            this.LLL = new System.Windows.Forms.Label();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.p_dgv = new System.Windows.Forms.Panel();
            this.Cmb_User = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_AccId = new System.Windows.Forms.Label();
            this.txt_AccStr = new System.Windows.Forms.TextBox();
            this.label = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txt_Date2 = new System.Windows.Forms.DateTimePicker();
            this.label23 = new System.Windows.Forms.Label();
            this.txt_Date1 = new System.Windows.Forms.DateTimePicker();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.P_AccData = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txt_info = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chk_entertodoctor = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmb_ComeWithDate = new System.Windows.Forms.ComboBox();
            this.txt_AccountStr = new System.Windows.Forms.TextBox();
            this.lbl_AccountStr = new System.Windows.Forms.Label();
            this.cmb_DRUserIdAdd = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_ADate = new System.Windows.Forms.DateTimePicker();
            this.PP.SuspendLayout();
            this.p_dgv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.P_AccData.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.btn_New);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.p_dgv);
            this.PP.Controls.Add(this.btn_Del);
            this.PP.Controls.Add(this.P_AccData);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            // 
            // btn_Del
            // 
            this.btn_Del.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Del.color = 1;
            this.btn_Del.Enable = true;
            this.btn_Del.Icon = ((System.Drawing.Image)(resources.GetObject("btn_Del.Icon")));
            this.btn_Del.labelText = "حذف";
            this.btn_Del.Location = new System.Drawing.Point(730, 488);
            this.btn_Del.Name = "btn_Del";
            this.btn_Del.Size = new System.Drawing.Size(60, 60);
            this.btn_Del.TabIndex = 70;
            this.btn_Del.Visible = false;
            this.btn_Del.Click += new System.EventHandler(this.btn_Del_Click);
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
            this.btn_New.TabIndex = 67;
            this.btn_New.Click += new System.EventHandler(this.btn_New_Click);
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
            this.btn_Save.TabIndex = 69;
            this.btn_Save.Visible = false;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // p_dgv
            // 
            this.p_dgv.Controls.Add(this.Cmb_User);
            this.p_dgv.Controls.Add(this.label2);
            this.p_dgv.Controls.Add(this.lbl_AccId);
            this.p_dgv.Controls.Add(this.txt_AccStr);
            this.p_dgv.Controls.Add(this.label);
            this.p_dgv.Controls.Add(this.label27);
            this.p_dgv.Controls.Add(this.txt_Date2);
            this.p_dgv.Controls.Add(this.label23);
            this.p_dgv.Controls.Add(this.txt_Date1);
            this.p_dgv.Controls.Add(this.dgv);
            this.p_dgv.Location = new System.Drawing.Point(20, 20);
            this.p_dgv.Name = "p_dgv";
            this.p_dgv.Size = new System.Drawing.Size(850, 448);
            this.p_dgv.TabIndex = 0;
            // 
            // Cmb_User
            // 
            this.Cmb_User.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_User.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cmb_User.FormattingEnabled = true;
            this.Cmb_User.Location = new System.Drawing.Point(27, 43);
            this.Cmb_User.Name = "Cmb_User";
            this.Cmb_User.Size = new System.Drawing.Size(195, 21);
            this.Cmb_User.TabIndex = 18;
            this.Cmb_User.SelectedIndexChanged += new System.EventHandler(this.txt_Date1_ValueChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(133, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 20);
            this.label2.TabIndex = 17;
            this.label2.Text = "الموعد مع";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.Location = new System.Drawing.Point(625, 22);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new System.Drawing.Size(110, 20);
            this.lbl_AccId.TabIndex = 16;
            this.lbl_AccId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_AccId.TextChanged += new System.EventHandler(this.txt_Date1_ValueChanged);
            // 
            // txt_AccStr
            // 
            this.txt_AccStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccStr.Location = new System.Drawing.Point(625, 44);
            this.txt_AccStr.Name = "txt_AccStr";
            this.txt_AccStr.Size = new System.Drawing.Size(197, 20);
            this.txt_AccStr.TabIndex = 4;
            // 
            // label
            // 
            this.label.BackColor = System.Drawing.Color.Transparent;
            this.label.Location = new System.Drawing.Point(715, 23);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(110, 20);
            this.label.TabIndex = 13;
            this.label.Text = "اسم الزبون";
            this.label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Location = new System.Drawing.Point(289, 23);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(132, 20);
            this.label27.TabIndex = 13;
            this.label27.Text = "إلى تاريخ";
            this.label27.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Date2
            // 
            this.txt_Date2.CustomFormat = "dd-MM-yyyy  hh:mm tt";
            this.txt_Date2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date2.Location = new System.Drawing.Point(248, 44);
            this.txt_Date2.Name = "txt_Date2";
            this.txt_Date2.Size = new System.Drawing.Size(173, 20);
            this.txt_Date2.TabIndex = 3;
            this.txt_Date2.ValueChanged += new System.EventHandler(this.txt_Date1_ValueChanged);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(475, 23);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(129, 20);
            this.label23.TabIndex = 12;
            this.label23.Text = "من تاريخ";
            this.label23.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Date1
            // 
            this.txt_Date1.CustomFormat = "dd-MM-yyyy  hh:mm tt";
            this.txt_Date1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date1.Location = new System.Drawing.Point(437, 44);
            this.txt_Date1.Name = "txt_Date1";
            this.txt_Date1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Date1.RightToLeftLayout = true;
            this.txt_Date1.Size = new System.Drawing.Size(167, 20);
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
            this.dgv.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_CellMouseDown);
            // 
            // P_AccData
            // 
            this.P_AccData.Controls.Add(this.groupBox1);
            this.P_AccData.Location = new System.Drawing.Point(20, 20);
            this.P_AccData.Name = "P_AccData";
            this.P_AccData.Size = new System.Drawing.Size(850, 448);
            this.P_AccData.TabIndex = 68;
            this.P_AccData.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Location = new System.Drawing.Point(63, 37);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(747, 359);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "معلومات الزبون";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txt_info);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.chk_entertodoctor);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.cmb_ComeWithDate);
            this.panel2.Controls.Add(this.txt_AccountStr);
            this.panel2.Controls.Add(this.lbl_AccountStr);
            this.panel2.Controls.Add(this.cmb_DRUserIdAdd);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.txt_ADate);
            this.panel2.Location = new System.Drawing.Point(7, 19);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(734, 334);
            this.panel2.TabIndex = 0;
            // 
            // txt_info
            // 
            this.txt_info.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_info.Location = new System.Drawing.Point(488, 210);
            this.txt_info.Multiline = true;
            this.txt_info.Name = "txt_info";
            this.txt_info.Size = new System.Drawing.Size(202, 89);
            this.txt_info.TabIndex = 25;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(592, 188);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.TabIndex = 26;
            this.label3.Text = "ملاحظات";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // chk_entertodoctor
            // 
            this.chk_entertodoctor.Location = new System.Drawing.Point(63, 209);
            this.chk_entertodoctor.Name = "chk_entertodoctor";
            this.chk_entertodoctor.Size = new System.Drawing.Size(152, 21);
            this.chk_entertodoctor.TabIndex = 24;
            this.chk_entertodoctor.Text = "تم الفحص";
            this.chk_entertodoctor.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(288, 187);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(117, 20);
            this.label5.TabIndex = 23;
            this.label5.Text = "حضر بموعد";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cmb_ComeWithDate
            // 
            this.cmb_ComeWithDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_ComeWithDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_ComeWithDate.FormattingEnabled = true;
            this.cmb_ComeWithDate.Items.AddRange(new object[] {
            "لا",
            "نعم"});
            this.cmb_ComeWithDate.Location = new System.Drawing.Point(288, 209);
            this.cmb_ComeWithDate.Name = "cmb_ComeWithDate";
            this.cmb_ComeWithDate.Size = new System.Drawing.Size(114, 21);
            this.cmb_ComeWithDate.TabIndex = 22;
            // 
            // txt_AccountStr
            // 
            this.txt_AccountStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccountStr.Location = new System.Drawing.Point(489, 119);
            this.txt_AccountStr.Name = "txt_AccountStr";
            this.txt_AccountStr.Size = new System.Drawing.Size(202, 20);
            this.txt_AccountStr.TabIndex = 15;
            // 
            // lbl_AccountStr
            // 
            this.lbl_AccountStr.Location = new System.Drawing.Point(489, 97);
            this.lbl_AccountStr.Name = "lbl_AccountStr";
            this.lbl_AccountStr.Size = new System.Drawing.Size(98, 20);
            this.lbl_AccountStr.TabIndex = 17;
            this.lbl_AccountStr.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // cmb_DRUserIdAdd
            // 
            this.cmb_DRUserIdAdd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_DRUserIdAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_DRUserIdAdd.FormattingEnabled = true;
            this.cmb_DRUserIdAdd.Location = new System.Drawing.Point(63, 118);
            this.cmb_DRUserIdAdd.Name = "cmb_DRUserIdAdd";
            this.cmb_DRUserIdAdd.Size = new System.Drawing.Size(152, 21);
            this.cmb_DRUserIdAdd.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(593, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.TabIndex = 19;
            this.label4.Text = "اسم الزبون";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(63, 96);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(155, 20);
            this.label9.TabIndex = 21;
            this.label9.Text = "الموعد مع";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(288, 97);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 20);
            this.label1.TabIndex = 18;
            this.label1.Text = "تاريخ الحضور";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_ADate
            // 
            this.txt_ADate.CustomFormat = "yyyy-MM-dd hh:mm tt";
            this.txt_ADate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_ADate.Location = new System.Drawing.Point(246, 119);
            this.txt_ADate.Name = "txt_ADate";
            this.txt_ADate.Size = new System.Drawing.Size(197, 20);
            this.txt_ADate.TabIndex = 16;
            // 
            // DRAppointmentAll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(923, 587);
            this.Controls.Add(this.PP);
            this.Name = "DRAppointmentAll";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "MFileNotes";
            this.PP.ResumeLayout(false);
            this.p_dgv.ResumeLayout(false);
            this.p_dgv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.P_AccData.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private SelveLor.Style.CustomButton btn_Back;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.DataGridView dgv;
        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Panel p_dgv;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.DateTimePicker txt_Date2;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.DateTimePicker txt_Date1;
        private System.Windows.Forms.Label lbl_AccId;
        private System.Windows.Forms.TextBox txt_AccStr;
        private System.Windows.Forms.Label label;
        private SelveLor.Style.CustomButton btn_New;
        private System.Windows.Forms.ComboBox Cmb_User;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel P_AccData;
        private System.Windows.Forms.ComboBox cmb_ComeWithDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmb_DRUserIdAdd;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker txt_ADate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl_AccountStr;
        private System.Windows.Forms.TextBox txt_AccountStr;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel2;
        private SelveLor.Style.CustomButton btn_Save;
        private SelveLor.Style.CustomButton btn_Del;
        private System.Windows.Forms.CheckBox chk_entertodoctor;
        private System.Windows.Forms.TextBox txt_info;
        private System.Windows.Forms.Label label3;
    }
}
