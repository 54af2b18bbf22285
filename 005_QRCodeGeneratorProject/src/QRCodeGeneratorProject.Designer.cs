namespace QRCodeGeneratorProject
{
    partial class QRCodeGeneratorProject
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QRCodeGeneratorProject));
            this.reportviewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // reportviewer
            // 
            this.reportviewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportviewer.Location = new System.Drawing.Point(0, 0);
            this.reportviewer.Name = "reportviewer";
            this.reportviewer.ServerReport.BearerToken = null;
            this.reportviewer.Size = new System.Drawing.Size(413, 554);
            this.reportviewer.TabIndex = 68;
            this.reportviewer.Visible = false;
            this.reportviewer.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.FullPage;
            // 
            // QRCodeGeneratorProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 554);
            this.Controls.Add(this.reportviewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "QRCodeGeneratorProject";
            this.Text = "QRCodeGenerator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
