using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.Helper24
{
    partial class ListToPrint
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListToPrint));
            this.P_Print = new System.Windows.Forms.Panel();
            this.btnClone = new System.Windows.Forms.Button();
            this.P_Print.SuspendLayout();
            this.SuspendLayout();
            // 
            // P_Print
            // 
            this.P_Print.BorderStyle = BorderStyle.FixedSingle;
            this.P_Print.Controls.Add(this.btnClone);
            this.P_Print.Location = new Point(1, 1);
            this.P_Print.Name = "P_Print";
            this.P_Print.Size = new Size(176, 202);
            this.P_Print.TabIndex = 0;
            // 
            // btnClone
            // 
            this.btnClone.Cursor = Cursors.Hand;
            this.btnClone.FlatAppearance.BorderColor = Color.FromArgb(128, 128, 255);
            this.btnClone.FlatAppearance.BorderSize = 2;
            this.btnClone.FlatStyle = FlatStyle.Flat;
            this.btnClone.Location = new Point(4, 3);
            this.btnClone.Name = "btnClone";
            this.btnClone.Size = new Size(167, 35);
            this.btnClone.TabIndex = 1;
            this.btnClone.Text = "B1";
            this.btnClone.UseVisualStyleBackColor = true;
            this.btnClone.KeyDown += new KeyEventHandler(btn_KeyDown);
            // 
            // ListToPrint
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(178, 204);
            this.ControlBox = false;
            this.Controls.Add(this.P_Print);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ListToPrint";
            this.Text = "قائمة الطباعة";
            this.Load += new System.EventHandler(this.ListToPrint_Load);
            this.P_Print.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public Panel P_Print;
        public Button btnClone;
    }
}
