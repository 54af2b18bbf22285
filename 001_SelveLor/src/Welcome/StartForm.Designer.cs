namespace SelveLor.Welcome
{
    partial class StartForm
    {
        private System.Windows.Forms.Label lbl_Connecting;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartForm));
            this.lbl_Connecting = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl_Connecting
            // 
            this.lbl_Connecting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Connecting.ForeColor = System.Drawing.Color.White;
            this.lbl_Connecting.Name = "lbl_Connecting";
            this.lbl_Connecting.Text = "جار الاتصال بقاعدة البيانات ...";
            this.lbl_Connecting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StartForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.ClientSize = new System.Drawing.Size(360, 120);
            this.Controls.Add(this.lbl_Connecting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "StartForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SelveLor";
            this.Shown += new System.EventHandler(this.StartForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
