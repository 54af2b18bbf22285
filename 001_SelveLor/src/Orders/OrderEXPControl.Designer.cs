namespace SelveLor.Orders
{
    partial class OrderEXPControl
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_accid = new System.Windows.Forms.Label();
            this.txt_NegVal = new System.Windows.Forms.TextBox();
            this.txt_NoteStr = new System.Windows.Forms.TextBox();
            this.txt_AccountString = new System.Windows.Forms.TextBox();
            this.lbl_Number = new System.Windows.Forms.Label();
            this.txt_CurrStr = new System.Windows.Forms.TextBox();
            this.lbl_CurrId = new System.Windows.Forms.Label();
            this.txt_CurrVal = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txt_CurrVal);
            this.panel1.Controls.Add(this.lbl_CurrId);
            this.panel1.Controls.Add(this.txt_CurrStr);
            this.panel1.Controls.Add(this.lbl_accid);
            this.panel1.Controls.Add(this.txt_NegVal);
            this.panel1.Controls.Add(this.txt_NoteStr);
            this.panel1.Controls.Add(this.txt_AccountString);
            this.panel1.Controls.Add(this.lbl_Number);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(591, 31);
            this.panel1.TabIndex = 0;
            // 
            // lbl_accid
            // 
            this.lbl_accid.AutoSize = true;
            this.lbl_accid.Location = new System.Drawing.Point(371, 9);
            this.lbl_accid.Name = "lbl_accid";
            this.lbl_accid.Size = new System.Drawing.Size(0, 13);
            this.lbl_accid.TabIndex = 8;
            this.lbl_accid.Visible = false;
            // 
            // txt_NegVal
            // 
            this.txt_NegVal.Location = new System.Drawing.Point(3, 5);
            this.txt_NegVal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_NegVal.Name = "txt_NegVal";
            this.txt_NegVal.Size = new System.Drawing.Size(64, 20);
            this.txt_NegVal.TabIndex = 9;
            this.txt_NegVal.Tag = "1";
            this.txt_NegVal.Text = "0.0";
            this.txt_NegVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_NegVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // txt_NoteStr
            // 
            this.txt_NoteStr.Location = new System.Drawing.Point(211, 5);
            this.txt_NoteStr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_NoteStr.Name = "txt_NoteStr";
            this.txt_NoteStr.Size = new System.Drawing.Size(194, 20);
            this.txt_NoteStr.TabIndex = 6;
            this.txt_NoteStr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // txt_AccountString
            // 
            this.txt_AccountString.Location = new System.Drawing.Point(411, 5);
            this.txt_AccountString.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_AccountString.Name = "txt_AccountString";
            this.txt_AccountString.Size = new System.Drawing.Size(144, 20);
            this.txt_AccountString.TabIndex = 5;
            this.txt_AccountString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // lbl_Number
            // 
            this.lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbl_Number.Location = new System.Drawing.Point(558, 5);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new System.Drawing.Size(26, 20);
            this.lbl_Number.TabIndex = 4;
            this.lbl_Number.Text = "11";
            this.lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_CurrStr
            // 
            this.txt_CurrStr.Location = new System.Drawing.Point(142, 5);
            this.txt_CurrStr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_CurrStr.Name = "txt_CurrStr";
            this.txt_CurrStr.Size = new System.Drawing.Size(63, 20);
            this.txt_CurrStr.TabIndex = 7;
            // 
            // lbl_CurrId
            // 
            this.lbl_CurrId.AutoSize = true;
            this.lbl_CurrId.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbl_CurrId.Location = new System.Drawing.Point(85, 4);
            this.lbl_CurrId.Name = "lbl_CurrId";
            this.lbl_CurrId.Size = new System.Drawing.Size(0, 16);
            this.lbl_CurrId.TabIndex = 10;
            this.lbl_CurrId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_CurrVal
            // 
            this.txt_CurrVal.Location = new System.Drawing.Point(73, 5);
            this.txt_CurrVal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_CurrVal.Name = "txt_CurrVal";
            this.txt_CurrVal.Size = new System.Drawing.Size(63, 20);
            this.txt_CurrVal.TabIndex = 8;
            this.txt_CurrVal.Tag = "4";
            // 
            // OrderEXPControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "OrderEXPControl";
            this.Size = new System.Drawing.Size(591, 31);
            this.Tag = "1";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txt_NegVal;
        private System.Windows.Forms.TextBox txt_NoteStr;
        private System.Windows.Forms.TextBox txt_AccountString;
        private System.Windows.Forms.Label lbl_Number;
        private System.Windows.Forms.Label lbl_accid;
        private System.Windows.Forms.Label lbl_CurrId;
        private System.Windows.Forms.TextBox txt_CurrStr;
        private System.Windows.Forms.TextBox txt_CurrVal;
    }
}
