namespace SelveLor.Admin
{
    partial class LogOptions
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
            this.LLL = new System.Windows.Forms.Label();
            this.P3 = new System.Windows.Forms.Panel();
            this.cmb_user = new System.Windows.Forms.ComboBox();
            this.L3 = new System.Windows.Forms.Label();
            this.P2 = new System.Windows.Forms.Panel();
            this.L2 = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.cb_rent = new System.Windows.Forms.CheckBox();
            this.cb_Money = new System.Windows.Forms.CheckBox();
            this.cb_Orders = new System.Windows.Forms.CheckBox();
            this.cb_Invoices = new System.Windows.Forms.CheckBox();
            this.L1 = new System.Windows.Forms.Label();
            this.P3_Flow = new System.Windows.Forms.FlowLayoutPanel();
            this.P4_FLow = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P3.SuspendLayout();
            this.P2.SuspendLayout();
            this.P1.SuspendLayout();
            this.P4_FLow.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P3);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            // 
            // LLL
            // 
            this.LLL.Location = new System.Drawing.Point(377, 9);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(157, 29);
            this.LLL.TabIndex = 75;
            this.LLL.Text = "خيارات السجل";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // P3
            // 
            this.P3.Controls.Add(this.cmb_user);
            this.P3.Controls.Add(this.L3);
            this.P3.Location = new System.Drawing.Point(91, 488);
            this.P3.Name = "P3";
            this.P3.Size = new System.Drawing.Size(337, 60);
            this.P3.TabIndex = 73;
            // 
            // cmb_user
            // 
            this.cmb_user.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_user.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_user.FormattingEnabled = true;
            this.cmb_user.Location = new System.Drawing.Point(29, 21);
            this.cmb_user.Name = "cmb_user";
            this.cmb_user.Size = new System.Drawing.Size(196, 21);
            this.cmb_user.TabIndex = 77;
            this.cmb_user.SelectedIndexChanged += new System.EventHandler(this.cmb_user_SelectedIndexChanged);
            // 
            // L3
            // 
            this.L3.AutoSize = true;
            this.L3.Location = new System.Drawing.Point(269, 24);
            this.L3.Name = "L3";
            this.L3.Size = new System.Drawing.Size(48, 13);
            this.L3.TabIndex = 1;
            this.L3.Text = "المستخدم";
            // 
            // P2
            // 
            this.P2.Controls.Add(this.P3_Flow);
            this.P2.Controls.Add(this.L2);
            this.P2.Location = new System.Drawing.Point(91, 53);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(255, 391);
            this.P2.TabIndex = 1;
            // 
            // L2
            // 
            this.L2.Location = new System.Drawing.Point(3, 1);
            this.L2.Name = "L2";
            this.L2.Size = new System.Drawing.Size(249, 36);
            this.L2.TabIndex = 0;
            this.L2.Text = "المراقبين لحركات هذا المستخدم";
            this.L2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.P4_FLow);
            this.P1.Controls.Add(this.L1);
            this.P1.Location = new System.Drawing.Point(559, 53);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(302, 391);
            this.P1.TabIndex = 0;
            // 
            // cb_rent
            // 
            this.cb_rent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_rent.Location = new System.Drawing.Point(3, 93);
            this.cb_rent.Name = "cb_rent";
            this.cb_rent.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cb_rent.Size = new System.Drawing.Size(183, 24);
            this.cb_rent.TabIndex = 4;
            this.cb_rent.Text = "التأجير";
            this.cb_rent.UseVisualStyleBackColor = true;
            // 
            // cb_Money
            // 
            this.cb_Money.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_Money.Location = new System.Drawing.Point(3, 63);
            this.cb_Money.Name = "cb_Money";
            this.cb_Money.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cb_Money.Size = new System.Drawing.Size(183, 24);
            this.cb_Money.TabIndex = 3;
            this.cb_Money.Text = "السندات";
            this.cb_Money.UseVisualStyleBackColor = true;
            // 
            // cb_Orders
            // 
            this.cb_Orders.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_Orders.Location = new System.Drawing.Point(3, 33);
            this.cb_Orders.Name = "cb_Orders";
            this.cb_Orders.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cb_Orders.Size = new System.Drawing.Size(183, 24);
            this.cb_Orders.TabIndex = 2;
            this.cb_Orders.Text = "الطلبيات";
            this.cb_Orders.UseVisualStyleBackColor = true;
            // 
            // cb_Invoices
            // 
            this.cb_Invoices.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_Invoices.Location = new System.Drawing.Point(3, 3);
            this.cb_Invoices.Name = "cb_Invoices";
            this.cb_Invoices.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cb_Invoices.Size = new System.Drawing.Size(183, 24);
            this.cb_Invoices.TabIndex = 1;
            this.cb_Invoices.Text = "الفواتير";
            this.cb_Invoices.UseVisualStyleBackColor = true;
            // 
            // L1
            // 
            this.L1.Location = new System.Drawing.Point(27, 1);
            this.L1.Name = "L1";
            this.L1.Size = new System.Drawing.Size(249, 36);
            this.L1.TabIndex = 0;
            this.L1.Text = "الحركات التي يتم تسجيلها";
            this.L1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // P3_Flow
            // 
            this.P3_Flow.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.P3_Flow.Location = new System.Drawing.Point(29, 39);
            this.P3_Flow.Name = "P3_Flow";
            this.P3_Flow.Size = new System.Drawing.Size(196, 352);
            this.P3_Flow.TabIndex = 76;
            // 
            // P4_FLow
            // 
            this.P4_FLow.Controls.Add(this.cb_Invoices);
            this.P4_FLow.Controls.Add(this.cb_Orders);
            this.P4_FLow.Controls.Add(this.cb_Money);
            this.P4_FLow.Controls.Add(this.cb_rent);
            this.P4_FLow.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.P4_FLow.Location = new System.Drawing.Point(55, 48);
            this.P4_FLow.Name = "P4_FLow";
            this.P4_FLow.Size = new System.Drawing.Size(193, 294);
            this.P4_FLow.TabIndex = 77;
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(737, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 72;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Save.color = 1;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = SelveLor.Properties.Resources.FunSave1;
            this.btn_Save.labelText = "حفظ";
            this.btn_Save.Location = new System.Drawing.Point(810, 488);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(60, 60);
            this.btn_Save.TabIndex = 74;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // LogOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(908, 579);
            this.Controls.Add(this.PP);
            this.Name = "LogOptions";
            this.Text = "LogOptions";
            this.PP.ResumeLayout(false);
            this.P3.ResumeLayout(false);
            this.P3.PerformLayout();
            this.P2.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.P4_FLow.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Label L1;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Label L2;
        private SelveLor.Style.CustomButton btn_Back;
        private System.Windows.Forms.Panel P3;
        private System.Windows.Forms.Label L3;
        private System.Windows.Forms.ComboBox cmb_user;
        private SelveLor.Style.CustomButton btn_Save;
        private System.Windows.Forms.CheckBox cb_Money;
        private System.Windows.Forms.CheckBox cb_Orders;
        private System.Windows.Forms.CheckBox cb_Invoices;
        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.CheckBox cb_rent;
        private System.Windows.Forms.FlowLayoutPanel P3_Flow;
        private System.Windows.Forms.FlowLayoutPanel P4_FLow;
    }
}
