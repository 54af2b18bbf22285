namespace SelveLor.Money.InvoiceTax
{
    partial class InvoiceTaxPayment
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
            this.P_Tot = new System.Windows.Forms.Panel();
            this.txt_SumNekoy = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txt_SumTax = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txt_SumVal = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.LLL = new System.Windows.Forms.Label();
            this.P_dgv = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_Percentage3 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_Invoice = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_Percentage2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_DiffId = new System.Windows.Forms.Label();
            this.txt_Differece = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_AccId = new System.Windows.Forms.Label();
            this.txt_Percentage1 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lbl_BankId = new System.Windows.Forms.Label();
            this.ToDateTime = new System.Windows.Forms.DateTimePicker();
            this.txt_BankStr = new System.Windows.Forms.TextBox();
            this.FromDateTime = new System.Windows.Forms.DateTimePicker();
            this.txt_Value = new System.Windows.Forms.TextBox();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.txt_AccStr = new System.Windows.Forms.TextBox();
            this.L_CompSearch = new System.Windows.Forms.Label();
            this.btn_Back = new global::SelveLor.Style.CustomButton();
            this.btn_Save = new global::SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P_Tot.SuspendLayout();
            this.P_dgv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.P_Tot);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.P_dgv);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 568);
            this.PP.TabIndex = 0;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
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
            this.P_Tot.Size = new System.Drawing.Size(264, 60);
            this.P_Tot.TabIndex = 131;
            this.P_Tot.Visible = false;
            // 
            // txt_SumNekoy
            // 
            this.txt_SumNekoy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SumNekoy.Enabled = false;
            this.txt_SumNekoy.Location = new System.Drawing.Point(10, 29);
            this.txt_SumNekoy.MaxLength = 200;
            this.txt_SumNekoy.Name = "txt_SumNekoy";
            this.txt_SumNekoy.Size = new System.Drawing.Size(79, 20);
            this.txt_SumNekoy.TabIndex = 126;
            this.txt_SumNekoy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(10, 7);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(79, 20);
            this.label18.TabIndex = 127;
            this.label18.Text = "Nekoy";
            this.label18.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_SumTax
            // 
            this.txt_SumTax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SumTax.Enabled = false;
            this.txt_SumTax.Location = new System.Drawing.Point(93, 29);
            this.txt_SumTax.MaxLength = 200;
            this.txt_SumTax.Name = "txt_SumTax";
            this.txt_SumTax.Size = new System.Drawing.Size(79, 20);
            this.txt_SumTax.TabIndex = 124;
            this.txt_SumTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Location = new System.Drawing.Point(93, 7);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(79, 20);
            this.label17.TabIndex = 125;
            this.label17.Text = "الضريبة";
            this.label17.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_SumVal
            // 
            this.txt_SumVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SumVal.Enabled = false;
            this.txt_SumVal.Location = new System.Drawing.Point(176, 29);
            this.txt_SumVal.MaxLength = 200;
            this.txt_SumVal.Name = "txt_SumVal";
            this.txt_SumVal.Size = new System.Drawing.Size(79, 20);
            this.txt_SumVal.TabIndex = 122;
            this.txt_SumVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(176, 8);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(79, 20);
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
            this.LLL.Text = "الدفع لفواتير الضريبة";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P_dgv
            // 
            this.P_dgv.Controls.Add(this.label7);
            this.P_dgv.Controls.Add(this.txt_Percentage3);
            this.P_dgv.Controls.Add(this.label6);
            this.P_dgv.Controls.Add(this.txt_Invoice);
            this.P_dgv.Controls.Add(this.label5);
            this.P_dgv.Controls.Add(this.txt_Percentage2);
            this.P_dgv.Controls.Add(this.label1);
            this.P_dgv.Controls.Add(this.lbl_DiffId);
            this.P_dgv.Controls.Add(this.txt_Differece);
            this.P_dgv.Controls.Add(this.label2);
            this.P_dgv.Controls.Add(this.label4);
            this.P_dgv.Controls.Add(this.lbl_AccId);
            this.P_dgv.Controls.Add(this.txt_Percentage1);
            this.P_dgv.Controls.Add(this.label13);
            this.P_dgv.Controls.Add(this.label3);
            this.P_dgv.Controls.Add(this.label14);
            this.P_dgv.Controls.Add(this.lbl_BankId);
            this.P_dgv.Controls.Add(this.ToDateTime);
            this.P_dgv.Controls.Add(this.txt_BankStr);
            this.P_dgv.Controls.Add(this.FromDateTime);
            this.P_dgv.Controls.Add(this.txt_Value);
            this.P_dgv.Controls.Add(this.dgv);
            this.P_dgv.Controls.Add(this.txt_AccStr);
            this.P_dgv.Controls.Add(this.L_CompSearch);
            this.P_dgv.Location = new System.Drawing.Point(20, 20);
            this.P_dgv.Name = "P_dgv";
            this.P_dgv.Size = new System.Drawing.Size(850, 448);
            this.P_dgv.TabIndex = 129;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(20, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 20);
            this.label7.TabIndex = 141;
            this.label7.Text = "Nekoy";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_Percentage3
            // 
            this.txt_Percentage3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Percentage3.Location = new System.Drawing.Point(20, 86);
            this.txt_Percentage3.MaxLength = 200;
            this.txt_Percentage3.Name = "txt_Percentage3";
            this.txt_Percentage3.Size = new System.Drawing.Size(69, 20);
            this.txt_Percentage3.TabIndex = 8;
            this.txt_Percentage3.Tag = "";
            this.txt_Percentage3.Text = "2%";
            this.txt_Percentage3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Percentage3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Value_KeyDown);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(437, 65);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(125, 20);
            this.label6.TabIndex = 139;
            this.label6.Text = "الحوالة";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_Invoice
            // 
            this.txt_Invoice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Invoice.Location = new System.Drawing.Point(437, 86);
            this.txt_Invoice.MaxLength = 200;
            this.txt_Invoice.Name = "txt_Invoice";
            this.txt_Invoice.Size = new System.Drawing.Size(125, 20);
            this.txt_Invoice.TabIndex = 4;
            this.txt_Invoice.Tag = "1";
            this.txt_Invoice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Invoice.TextChanged += new System.EventHandler(this.txt_Invoice_TextChanged);
            this.txt_Invoice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Value_KeyDown);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(96, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 20);
            this.label5.TabIndex = 137;
            this.label5.Text = "الضريبة";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_Percentage2
            // 
            this.txt_Percentage2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Percentage2.Location = new System.Drawing.Point(96, 86);
            this.txt_Percentage2.MaxLength = 200;
            this.txt_Percentage2.Name = "txt_Percentage2";
            this.txt_Percentage2.Size = new System.Drawing.Size(81, 20);
            this.txt_Percentage2.TabIndex = 7;
            this.txt_Percentage2.Tag = "";
            this.txt_Percentage2.Text = "17%";
            this.txt_Percentage2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Percentage2.TextChanged += new System.EventHandler(this.txt_Percentage2_TextChanged);
            this.txt_Percentage2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Value_KeyDown);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(654, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 20);
            this.label1.TabIndex = 134;
            this.label1.Text = "حساب الفرقيات";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_DiffId
            // 
            this.lbl_DiffId.BackColor = System.Drawing.Color.Transparent;
            this.lbl_DiffId.Location = new System.Drawing.Point(568, 65);
            this.lbl_DiffId.Name = "lbl_DiffId";
            this.lbl_DiffId.Size = new System.Drawing.Size(80, 20);
            this.lbl_DiffId.TabIndex = 135;
            this.lbl_DiffId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_Differece
            // 
            this.txt_Differece.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Differece.Location = new System.Drawing.Point(568, 86);
            this.txt_Differece.MaxLength = 200;
            this.txt_Differece.Name = "txt_Differece";
            this.txt_Differece.Size = new System.Drawing.Size(262, 20);
            this.txt_Differece.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(386, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 20);
            this.label2.TabIndex = 122;
            this.label2.Text = "حساب البنك";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(183, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 20);
            this.label4.TabIndex = 132;
            this.label4.Text = "النسبة الزبون";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.BackColor = System.Drawing.Color.Transparent;
            this.lbl_AccId.Location = new System.Drawing.Point(568, 13);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new System.Drawing.Size(80, 20);
            this.lbl_AccId.TabIndex = 120;
            this.lbl_AccId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_AccId.TextChanged += new System.EventHandler(this.lbl_CmpId_TextChanged);
            // 
            // txt_Percentage1
            // 
            this.txt_Percentage1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Percentage1.Location = new System.Drawing.Point(182, 86);
            this.txt_Percentage1.MaxLength = 200;
            this.txt_Percentage1.Name = "txt_Percentage1";
            this.txt_Percentage1.Size = new System.Drawing.Size(81, 20);
            this.txt_Percentage1.TabIndex = 6;
            this.txt_Percentage1.Tag = "";
            this.txt_Percentage1.Text = "2%";
            this.txt_Percentage1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Percentage1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Value_KeyDown);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(50, 13);
            this.label13.Name = "label13";
            this.label13.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label13.Size = new System.Drawing.Size(92, 20);
            this.label13.TabIndex = 116;
            this.label13.Text = "إلى تاريخ";
            this.label13.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(300, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(125, 20);
            this.label3.TabIndex = 128;
            this.label3.Text = "الفاتورة";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(173, 13);
            this.label14.Name = "label14";
            this.label14.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label14.Size = new System.Drawing.Size(92, 20);
            this.label14.TabIndex = 115;
            this.label14.Text = "من تاريخ";
            this.label14.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_BankId
            // 
            this.lbl_BankId.BackColor = System.Drawing.Color.Transparent;
            this.lbl_BankId.Location = new System.Drawing.Point(300, 13);
            this.lbl_BankId.Name = "lbl_BankId";
            this.lbl_BankId.Size = new System.Drawing.Size(80, 20);
            this.lbl_BankId.TabIndex = 123;
            this.lbl_BankId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // ToDateTime
            // 
            this.ToDateTime.CustomFormat = "yyyy-MM-dd";
            this.ToDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ToDateTime.Location = new System.Drawing.Point(20, 35);
            this.ToDateTime.Name = "ToDateTime";
            this.ToDateTime.Size = new System.Drawing.Size(119, 20);
            this.ToDateTime.TabIndex = 114;
            this.ToDateTime.ValueChanged += new System.EventHandler(this.ToDateTime_ValueChanged);
            // 
            // txt_BankStr
            // 
            this.txt_BankStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_BankStr.Location = new System.Drawing.Point(300, 35);
            this.txt_BankStr.MaxLength = 200;
            this.txt_BankStr.Name = "txt_BankStr";
            this.txt_BankStr.Size = new System.Drawing.Size(262, 20);
            this.txt_BankStr.TabIndex = 2;
            // 
            // FromDateTime
            // 
            this.FromDateTime.CustomFormat = "yyyy-MM-dd";
            this.FromDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.FromDateTime.Location = new System.Drawing.Point(145, 35);
            this.FromDateTime.Name = "FromDateTime";
            this.FromDateTime.Size = new System.Drawing.Size(119, 20);
            this.FromDateTime.TabIndex = 113;
            this.FromDateTime.ValueChanged += new System.EventHandler(this.FromDateTime_ValueChanged);
            // 
            // txt_Value
            // 
            this.txt_Value.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Value.Location = new System.Drawing.Point(300, 86);
            this.txt_Value.MaxLength = 200;
            this.txt_Value.Name = "txt_Value";
            this.txt_Value.Size = new System.Drawing.Size(125, 20);
            this.txt_Value.TabIndex = 5;
            this.txt_Value.Tag = "1";
            this.txt_Value.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Value.TextChanged += new System.EventHandler(this.txt_Value_TextChanged);
            this.txt_Value.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Value_KeyDown);
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(20, 120);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(810, 311);
            this.dgv.TabIndex = 112;
            this.dgv.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellContentClick);
            // 
            // txt_AccStr
            // 
            this.txt_AccStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccStr.Location = new System.Drawing.Point(568, 35);
            this.txt_AccStr.MaxLength = 200;
            this.txt_AccStr.Name = "txt_AccStr";
            this.txt_AccStr.Size = new System.Drawing.Size(262, 20);
            this.txt_AccStr.TabIndex = 1;
            // 
            // L_CompSearch
            // 
            this.L_CompSearch.BackColor = System.Drawing.Color.Transparent;
            this.L_CompSearch.Location = new System.Drawing.Point(674, 13);
            this.L_CompSearch.Name = "L_CompSearch";
            this.L_CompSearch.Size = new System.Drawing.Size(156, 20);
            this.L_CompSearch.TabIndex = 119;
            this.L_CompSearch.Text = "اسم الزبون";
            this.L_CompSearch.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(740, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 67;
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
            this.btn_Save.TabIndex = 66;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // InvoiceTaxPayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 568);
            this.Controls.Add(this.PP);
            this.Name = "InvoiceTaxPayment";
            this.Text = "InvoiceTax";
            this.PP.ResumeLayout(false);
            this.P_Tot.ResumeLayout(false);
            this.P_Tot.PerformLayout();
            this.P_dgv.ResumeLayout(false);
            this.P_dgv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Panel PP;
        private global::SelveLor.Style.CustomButton btn_Back;
        private global::SelveLor.Style.CustomButton btn_Save;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.Panel P_dgv;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DateTimePicker ToDateTime;
        private System.Windows.Forms.DateTimePicker FromDateTime;
        private System.Windows.Forms.Label lbl_AccId;
        private System.Windows.Forms.TextBox txt_AccStr;
        private System.Windows.Forms.Label L_CompSearch;
        private System.Windows.Forms.Panel P_Tot;
        private System.Windows.Forms.TextBox txt_SumVal;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txt_SumNekoy;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txt_SumTax;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbl_BankId;
        private System.Windows.Forms.TextBox txt_BankStr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_Percentage1;
        private System.Windows.Forms.TextBox txt_Value;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt_Percentage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_DiffId;
        private System.Windows.Forms.TextBox txt_Differece;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txt_Invoice;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txt_Percentage3;
    }
}
