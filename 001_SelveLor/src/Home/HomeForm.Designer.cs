namespace SelveLor.Home
{
    partial class HomeForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeForm));
            this.PP = new System.Windows.Forms.Panel();
            this.PPagesContainer = new System.Windows.Forms.Panel();
            this.PPages = new System.Windows.Forms.Panel();
            this.LPPlus = new System.Windows.Forms.Label();
            this.LP1 = new System.Windows.Forms.Label();
            this.PP.SuspendLayout();
            this.PPagesContainer.SuspendLayout();
            this.PPages.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.PPagesContainer);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 3;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            this.PP.MouseHover += new System.EventHandler(this.PP_MouseHover);
            this.PP.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PP_MouseMove);
            // 
            // PPagesContainer
            // 
            this.PPagesContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PPagesContainer.Controls.Add(this.PPages);
            this.PPagesContainer.Location = new System.Drawing.Point(851, -1);
            this.PPagesContainer.Name = "PPagesContainer";
            this.PPagesContainer.Size = new System.Drawing.Size(40, 61);
            this.PPagesContainer.TabIndex = 7;
            this.PPagesContainer.MouseEnter += new System.EventHandler(this.PPagesContainer_MouseEnter);
            // 
            // PPages
            // 
            this.PPages.BackColor = System.Drawing.Color.Maroon;
            this.PPages.Controls.Add(this.LPPlus);
            this.PPages.Controls.Add(this.LP1);
            this.PPages.Location = new System.Drawing.Point(3, 2);
            this.PPages.Name = "PPages";
            this.PPages.Size = new System.Drawing.Size(34, 56);
            this.PPages.TabIndex = 6;
            this.PPages.Visible = false;
            this.PPages.VisibleChanged += new System.EventHandler(this.PPages_VisibleChanged);
            // 
            // LPPlus
            // 
            this.LPPlus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LPPlus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LPPlus.ForeColor = System.Drawing.Color.White;
            this.LPPlus.Location = new System.Drawing.Point(3, 29);
            this.LPPlus.Name = "LPPlus";
            this.LPPlus.Size = new System.Drawing.Size(28, 24);
            this.LPPlus.TabIndex = 8;
            this.LPPlus.Text = "+";
            this.LPPlus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LPPlus.Click += new System.EventHandler(this.LPPlus_Click);
            // 
            // LP1
            // 
            this.LP1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LP1.ForeColor = System.Drawing.Color.White;
            this.LP1.Location = new System.Drawing.Point(3, 1);
            this.LP1.Name = "LP1";
            this.LP1.Size = new System.Drawing.Size(28, 24);
            this.LP1.TabIndex = 7;
            this.LP1.Text = "1";
            this.LP1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LP1.Click += new System.EventHandler(this.LPageClick);
            // 
            // HomeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(891, 569);
            this.Controls.Add(this.PP);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "HomeForm";
            this.Text = "HomeForm";
            this.PP.ResumeLayout(false);
            this.PPagesContainer.ResumeLayout(false);
            this.PPages.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
