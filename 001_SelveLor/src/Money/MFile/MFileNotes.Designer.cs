namespace SelveLor.Money.MFile
{
    partial class MFileNotes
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
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.P1 = new System.Windows.Forms.Panel();
            this.lbl_AccId = new System.Windows.Forms.Label();
            this.txt_AccStr = new System.Windows.Forms.TextBox();
            this.txt_SearchStr = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txt_Date2 = new System.Windows.Forms.DateTimePicker();
            this.label23 = new System.Windows.Forms.Label();
            this.txt_Date1 = new System.Windows.Forms.DateTimePicker();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.P1);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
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
            this.btn_Back.Icon = SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(810, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 1;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // P1
            // 
            this.P1.Controls.Add(this.lbl_AccId);
            this.P1.Controls.Add(this.txt_AccStr);
            this.P1.Controls.Add(this.txt_SearchStr);
            this.P1.Controls.Add(this.label1);
            this.P1.Controls.Add(this.label);
            this.P1.Controls.Add(this.label27);
            this.P1.Controls.Add(this.txt_Date2);
            this.P1.Controls.Add(this.label23);
            this.P1.Controls.Add(this.txt_Date1);
            this.P1.Controls.Add(this.dgv);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 448);
            this.P1.TabIndex = 0;
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.Location = new System.Drawing.Point(27, 22);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new System.Drawing.Size(110, 20);
            this.lbl_AccId.TabIndex = 16;
            this.lbl_AccId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_AccId.TextChanged += new System.EventHandler(this.txt_Date1_ValueChanged);
            // 
            // txt_AccStr
            // 
            this.txt_AccStr.Location = new System.Drawing.Point(27, 44);
            this.txt_AccStr.Name = "txt_AccStr";
            this.txt_AccStr.Size = new System.Drawing.Size(197, 20);
            this.txt_AccStr.TabIndex = 4;
            // 
            // txt_SearchStr
            // 
            this.txt_SearchStr.Location = new System.Drawing.Point(591, 44);
            this.txt_SearchStr.Name = "txt_SearchStr";
            this.txt_SearchStr.Size = new System.Drawing.Size(231, 20);
            this.txt_SearchStr.TabIndex = 1;
            this.txt_SearchStr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_SearchStr_KeyPress);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(591, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(234, 20);
            this.label1.TabIndex = 13;
            this.label1.Text = "كلمة البحث";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label
            // 
            this.label.BackColor = System.Drawing.Color.Transparent;
            this.label.Location = new System.Drawing.Point(117, 23);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(110, 20);
            this.label.TabIndex = 13;
            this.label.Text = "اسم الحساب";
            this.label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Location = new System.Drawing.Point(317, 23);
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
            this.txt_Date2.Location = new System.Drawing.Point(276, 44);
            this.txt_Date2.Name = "txt_Date2";
            this.txt_Date2.Size = new System.Drawing.Size(120, 20);
            this.txt_Date2.TabIndex = 3;
            this.txt_Date2.ValueChanged += new System.EventHandler(this.txt_Date1_ValueChanged);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(475, 23);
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
            this.txt_Date1.Location = new System.Drawing.Point(437, 44);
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
            // 
            // MFileNotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(923, 587);
            this.Controls.Add(this.PP);
            this.Name = "MFileNotes";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "MFileNotes";
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private SelveLor.Style.CustomButton btn_Back;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.DataGridView dgv;
        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.DateTimePicker txt_Date2;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.DateTimePicker txt_Date1;
        private System.Windows.Forms.TextBox txt_SearchStr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_AccId;
        private System.Windows.Forms.TextBox txt_AccStr;
        private System.Windows.Forms.Label label;
    }
}
