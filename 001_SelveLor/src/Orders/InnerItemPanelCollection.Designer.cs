namespace SelveLor.Orders
{
    partial class InnerItemPanelCollection
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel PP;
        private System.Windows.Forms.TextBox Ttot;
        private System.Windows.Forms.TextBox T1;
        private System.Windows.Forms.TextBox itemstring;
        private System.Windows.Forms.Label LNumber;
        private System.Windows.Forms.TextBox T2;
        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.Label LItemId;
        private System.Windows.Forms.TextBox TotPreview;
        private System.Windows.Forms.TextBox T2Preview;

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
            this.TotPreview = new System.Windows.Forms.TextBox();
            this.T2Preview = new System.Windows.Forms.TextBox();
            this.LItemId = new System.Windows.Forms.Label();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.T2 = new System.Windows.Forms.TextBox();
            this.LNumber = new System.Windows.Forms.Label();
            this.Ttot = new System.Windows.Forms.TextBox();
            this.T1 = new System.Windows.Forms.TextBox();
            this.itemstring = new System.Windows.Forms.TextBox();
            this.PP.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.PaleTurquoise;
            this.PP.Controls.Add(this.TotPreview);
            this.PP.Controls.Add(this.T2Preview);
            this.PP.Controls.Add(this.LItemId);
            this.PP.Controls.Add(this.lblBarCode);
            this.PP.Controls.Add(this.T2);
            this.PP.Controls.Add(this.LNumber);
            this.PP.Controls.Add(this.Ttot);
            this.PP.Controls.Add(this.T1);
            this.PP.Controls.Add(this.itemstring);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(742, 29);
            this.PP.TabIndex = 0;
            // 
            // TotPreview
            // 
            this.TotPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TotPreview.Enabled = false;
            this.TotPreview.Location = new System.Drawing.Point(20, 1);
            this.TotPreview.Name = "TotPreview";
            this.TotPreview.Size = new System.Drawing.Size(100, 20);
            this.TotPreview.TabIndex = 34;
            this.TotPreview.Tag = "1";
            this.TotPreview.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // T2Preview
            // 
            this.T2Preview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.T2Preview.Enabled = false;
            this.T2Preview.Location = new System.Drawing.Point(129, 1);
            this.T2Preview.Name = "T2Preview";
            this.T2Preview.Size = new System.Drawing.Size(110, 20);
            this.T2Preview.TabIndex = 33;
            this.T2Preview.Tag = "1";
            this.T2Preview.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LItemId
            // 
            this.LItemId.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LItemId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LItemId.Location = new System.Drawing.Point(0, 2);
            this.LItemId.Name = "LItemId";
            this.LItemId.Size = new System.Drawing.Size(14, 20);
            this.LItemId.TabIndex = 32;
            this.LItemId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LItemId.Visible = false;
            this.LItemId.TextChanged += new System.EventHandler(this.LItemId_TextChanged);
            // 
            // lblBarCode
            // 
            this.lblBarCode.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblBarCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBarCode.Location = new System.Drawing.Point(371, 5);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(80, 20);
            this.lblBarCode.TabIndex = 31;
            this.lblBarCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBarCode.Click += new System.EventHandler(this.lblBarCode_Click);
            // 
            // T2
            // 
            this.T2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.T2.Location = new System.Drawing.Point(129, 1);
            this.T2.Name = "T2";
            this.T2.Size = new System.Drawing.Size(110, 20);
            this.T2.TabIndex = 29;
            this.T2.Tag = "1";
            this.T2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.T2.TextChanged += new System.EventHandler(this.T2_TextChanged);
            this.T2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.itemType_KeyDown);
            // 
            // LNumber
            // 
            this.LNumber.BackColor = System.Drawing.Color.White;
            this.LNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LNumber.Location = new System.Drawing.Point(692, 0);
            this.LNumber.Name = "LNumber";
            this.LNumber.Size = new System.Drawing.Size(50, 29);
            this.LNumber.TabIndex = 0;
            this.LNumber.Text = "1";
            this.LNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ttot
            // 
            this.Ttot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Ttot.Enabled = false;
            this.Ttot.Location = new System.Drawing.Point(20, 1);
            this.Ttot.Name = "Ttot";
            this.Ttot.Size = new System.Drawing.Size(100, 20);
            this.Ttot.TabIndex = 28;
            this.Ttot.Tag = "";
            this.Ttot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Ttot.TextChanged += new System.EventHandler(this.Ttot_TextChanged);
            this.Ttot.KeyDown += new System.Windows.Forms.KeyEventHandler(this.itemType_KeyDown);
            // 
            // T1
            // 
            this.T1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.T1.Location = new System.Drawing.Point(245, 1);
            this.T1.Name = "T1";
            this.T1.Size = new System.Drawing.Size(110, 20);
            this.T1.TabIndex = 24;
            this.T1.Tag = "1";
            this.T1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.T1.TextChanged += new System.EventHandler(this.T1_TextChanged);
            this.T1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.itemType_KeyDown);
            // 
            // itemstring
            // 
            this.itemstring.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.itemstring.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.itemstring.Location = new System.Drawing.Point(453, 1);
            this.itemstring.Name = "itemstring";
            this.itemstring.Size = new System.Drawing.Size(239, 20);
            this.itemstring.TabIndex = 21;
            this.itemstring.KeyDown += new System.Windows.Forms.KeyEventHandler(this.itemType_KeyDown);
            // 
            // InnerItemPanelCollection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.PP);
            this.Name = "InnerItemPanelCollection";
            this.Size = new System.Drawing.Size(742, 29);
            this.PP.ResumeLayout(false);
            this.PP.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
