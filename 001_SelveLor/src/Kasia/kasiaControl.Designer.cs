namespace SelveLor.Kasia
{
    partial class kasiaControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_Id = new System.Windows.Forms.Label();
            this.lbl_PrjId = new System.Windows.Forms.Label();
            this.lbl_ResId = new System.Windows.Forms.Label();
            this.txt_Total = new System.Windows.Forms.TextBox();
            this.txt_Price = new System.Windows.Forms.TextBox();
            this.txt_CurrRead = new System.Windows.Forms.TextBox();
            this.txt_PrevRead = new System.Windows.Forms.TextBox();
            this.txt_Different = new System.Windows.Forms.TextBox();
            this.txt_ResString = new System.Windows.Forms.TextBox();
            this.lbl_Number = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_Id);
            this.panel1.Controls.Add(this.lbl_PrjId);
            this.panel1.Controls.Add(this.lbl_ResId);
            this.panel1.Controls.Add(this.txt_Total);
            this.panel1.Controls.Add(this.txt_Price);
            this.panel1.Controls.Add(this.txt_CurrRead);
            this.panel1.Controls.Add(this.txt_PrevRead);
            this.panel1.Controls.Add(this.txt_Different);
            this.panel1.Controls.Add(this.txt_ResString);
            this.panel1.Controls.Add(this.lbl_Number);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(593, 37);
            this.panel1.TabIndex = 0;
            // 
            // lbl_Id
            // 
            this.lbl_Id.AutoSize = true;
            this.lbl_Id.Location = new System.Drawing.Point(302, 6);
            this.lbl_Id.Name = "lbl_Id";
            this.lbl_Id.Size = new System.Drawing.Size(0, 13);
            this.lbl_Id.TabIndex = 9;
            this.lbl_Id.Visible = false;
            // 
            // lbl_PrjId
            // 
            this.lbl_PrjId.AutoSize = true;
            this.lbl_PrjId.Location = new System.Drawing.Point(308, 2);
            this.lbl_PrjId.Name = "lbl_PrjId";
            this.lbl_PrjId.Size = new System.Drawing.Size(0, 13);
            this.lbl_PrjId.TabIndex = 6;
            this.lbl_PrjId.Visible = false;
            // 
            // lbl_ResId
            // 
            this.lbl_ResId.AutoSize = true;
            this.lbl_ResId.Location = new System.Drawing.Point(431, 2);
            this.lbl_ResId.Name = "lbl_ResId";
            this.lbl_ResId.Size = new System.Drawing.Size(0, 13);
            this.lbl_ResId.TabIndex = 6;
            this.lbl_ResId.Visible = false;
            // 
            // txt_Total
            // 
            this.txt_Total.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Total.Enabled = false;
            this.txt_Total.Location = new System.Drawing.Point(9, 8);
            this.txt_Total.Name = "txt_Total";
            this.txt_Total.ReadOnly = true;
            this.txt_Total.Size = new System.Drawing.Size(101, 20);
            this.txt_Total.TabIndex = 6;
            this.txt_Total.Tag = "";
            this.txt_Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Total.TextChanged += new System.EventHandler(this.txt_Total_TextChanged);
            this.txt_Total.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // txt_Price
            // 
            this.txt_Price.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Price.Location = new System.Drawing.Point(116, 8);
            this.txt_Price.Name = "txt_Price";
            this.txt_Price.Size = new System.Drawing.Size(69, 20);
            this.txt_Price.TabIndex = 5;
            this.txt_Price.Tag = "3";
            this.txt_Price.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Price.TextChanged += new System.EventHandler(this.txt_PrevRead_TextChanged);
            this.txt_Price.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // txt_CurrRead
            // 
            this.txt_CurrRead.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_CurrRead.Location = new System.Drawing.Point(265, 8);
            this.txt_CurrRead.Name = "txt_CurrRead";
            this.txt_CurrRead.Size = new System.Drawing.Size(80, 20);
            this.txt_CurrRead.TabIndex = 4;
            this.txt_CurrRead.Tag = "3";
            this.txt_CurrRead.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_CurrRead.TextChanged += new System.EventHandler(this.txt_PrevRead_TextChanged);
            this.txt_CurrRead.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // txt_PrevRead
            // 
            this.txt_PrevRead.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_PrevRead.Location = new System.Drawing.Point(351, 8);
            this.txt_PrevRead.Name = "txt_PrevRead";
            this.txt_PrevRead.Size = new System.Drawing.Size(77, 20);
            this.txt_PrevRead.TabIndex = 3;
            this.txt_PrevRead.Tag = "3";
            this.txt_PrevRead.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_PrevRead.TextChanged += new System.EventHandler(this.txt_PrevRead_TextChanged);
            this.txt_PrevRead.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // txt_Different
            // 
            this.txt_Different.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Different.Enabled = false;
            this.txt_Different.Location = new System.Drawing.Point(191, 8);
            this.txt_Different.Name = "txt_Different";
            this.txt_Different.ReadOnly = true;
            this.txt_Different.Size = new System.Drawing.Size(68, 20);
            this.txt_Different.TabIndex = 2;
            this.txt_Different.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // txt_ResString
            // 
            this.txt_ResString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_ResString.Enabled = false;
            this.txt_ResString.Location = new System.Drawing.Point(434, 8);
            this.txt_ResString.Name = "txt_ResString";
            this.txt_ResString.ReadOnly = true;
            this.txt_ResString.Size = new System.Drawing.Size(115, 20);
            this.txt_ResString.TabIndex = 1;
            this.txt_ResString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // lbl_Number
            // 
            this.lbl_Number.Location = new System.Drawing.Point(554, 9);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new System.Drawing.Size(29, 19);
            this.lbl_Number.TabIndex = 3;
            this.lbl_Number.Text = "11";
            this.lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Number.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_Number_MouseDown);
            // 
            // kasiaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "kasiaControl";
            this.Size = new System.Drawing.Size(593, 37);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txt_Different;
        private System.Windows.Forms.TextBox txt_ResString;
        private System.Windows.Forms.Label lbl_Number;
        private System.Windows.Forms.TextBox txt_Price;
        private System.Windows.Forms.TextBox txt_PrevRead;
        private System.Windows.Forms.Label lbl_PrjId;
        private System.Windows.Forms.Label lbl_Id;
        private System.Windows.Forms.Label lbl_ResId;
        private System.Windows.Forms.TextBox txt_CurrRead;
        private System.Windows.Forms.TextBox txt_Total;
    }
}
