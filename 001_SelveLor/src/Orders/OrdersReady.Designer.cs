namespace SelveLor.Orders
{
    partial class OrdersReady
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        public System.Windows.Forms.Panel PP;
        System.Windows.Forms.Label Title;
        SelveLor.Style.CustomButton btnBack;
        SelveLor.Style.CustomButton btnOk;
        System.Windows.Forms.Label LAccountName;
        System.Windows.Forms.Label lblAccountName;
        System.Windows.Forms.TextBox tbAccountName;
        System.Windows.Forms.Panel PMid;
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

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.PMid = new System.Windows.Forms.Panel();
            this.lblAccountName = new System.Windows.Forms.Label();
            this.LAccountName = new System.Windows.Forms.Label();
            this.tbAccountName = new System.Windows.Forms.TextBox();
            this.btnBack = new SelveLor.Style.CustomButton();
            this.btnOk = new SelveLor.Style.CustomButton();
            this.Title = new System.Windows.Forms.Label();
            this.PP.SuspendLayout();
            this.PMid.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.PMid);
            this.PP.Controls.Add(this.btnBack);
            this.PP.Controls.Add(this.btnOk);
            this.PP.Controls.Add(this.Title);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Margin = new System.Windows.Forms.Padding(0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(936, 604);
            this.PP.TabIndex = 6;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // PMid
            // 
            this.PMid.Controls.Add(this.lblAccountName);
            this.PMid.Controls.Add(this.LAccountName);
            this.PMid.Controls.Add(this.tbAccountName);
            this.PMid.Location = new System.Drawing.Point(305, 230);
            this.PMid.Name = "PMid";
            this.PMid.Size = new System.Drawing.Size(265, 115);
            this.PMid.TabIndex = 14;
            // 
            // lblAccountName
            // 
            this.lblAccountName.Location = new System.Drawing.Point(35, 34);
            this.lblAccountName.Name = "lblAccountName";
            this.lblAccountName.Size = new System.Drawing.Size(104, 20);
            this.lblAccountName.TabIndex = 11;
            this.lblAccountName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LAccountName
            // 
            this.LAccountName.Location = new System.Drawing.Point(155, 34);
            this.LAccountName.Name = "LAccountName";
            this.LAccountName.Size = new System.Drawing.Size(81, 20);
            this.LAccountName.TabIndex = 10;
            this.LAccountName.Text = "اسم الحساب";
            this.LAccountName.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // tbAccountName
            // 
            this.tbAccountName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbAccountName.Location = new System.Drawing.Point(35, 57);
            this.tbAccountName.Name = "tbAccountName";
            this.tbAccountName.Size = new System.Drawing.Size(201, 20);
            this.tbAccountName.TabIndex = 9;
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnBack.color = 1;
            this.btnBack.Enable = true;
            this.btnBack.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btnBack.labelText = "رجوع";
            this.btnBack.Location = new System.Drawing.Point(305, 378);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(60, 60);
            this.btnBack.TabIndex = 13;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnOk.color = 1;
            this.btnOk.Enable = true;
            this.btnOk.Icon = global::SelveLor.Properties.Resources.FunSave;
            this.btnOk.labelText = "تم";
            this.btnOk.Location = new System.Drawing.Point(510, 378);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(60, 60);
            this.btnOk.TabIndex = 12;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // Title
            // 
            this.Title.AutoSize = true;
            this.Title.Location = new System.Drawing.Point(409, 21);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(90, 13);
            this.Title.TabIndex = 8;
            this.Title.Text = "الجاهز من الطلبيات";
            // 
            // OrdersReady
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1041, 664);
            this.Controls.Add(this.PP);
            this.Name = "OrdersReady";
            this.PP.ResumeLayout(false);
            this.PP.PerformLayout();
            this.PMid.ResumeLayout(false);
            this.PMid.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
