using SelveLor.Classes;

using System.Windows.Forms;

namespace SelveLor.Itqan2024.SubItem
{
    partial class ProfilReport
    {
        private string ParentId;
        private System.Windows.Forms.Panel P1;
        private SelveLor.Style.CustomButton btn_Back;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.Button SAVECLK;
        public System.Windows.Forms.Panel PP;
        private DataGridView dgv;
        private bool FTime = true;

        /// <summary>
        ///Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///Clean up all used resources.
        ///</summary>
        ///<param name="disposing">True to release managed and unmanaged resources; false only releases unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        ///<summary>
        /// Designer supporting functions.
        /// Do not edit the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            P1 = new System.Windows.Forms.Panel();
            dgv = new DataGridView();
            LLL = new System.Windows.Forms.Label();
            SAVECLK = new System.Windows.Forms.Button();
            PP = new System.Windows.Forms.Panel();
            btn_Back = new SelveLor.Style.CustomButton();
            P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            PP.SuspendLayout();
            SuspendLayout();
            // 
            // P1
            // 
            P1.Controls.Add(dgv);
            P1.Location = new System.Drawing.Point(27, 25);
            P1.Margin = new System.Windows.Forms.Padding(4);
            P1.Name = "P1";
            P1.Size = new System.Drawing.Size(1133, 555);
            P1.TabIndex = 1;
            P1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // dgv
            // 
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new System.Drawing.Point(25, 59);
            dgv.Margin = new System.Windows.Forms.Padding(4);
            dgv.Name = "dgv";
            dgv.RowHeadersWidth = 51;
            dgv.Size = new System.Drawing.Size(1083, 476);
            dgv.TabIndex = 0;
            dgv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // LLL
            // 
            LLL.BackColor = System.Drawing.Color.Transparent;
            LLL.Location = new System.Drawing.Point(451, 6);
            LLL.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            LLL.Name = "LLL";
            LLL.Size = new System.Drawing.Size(267, 25);
            LLL.TabIndex = 64;
            LLL.Text = "تقرير البروفيلات";
            LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // SAVECLK
            // 
            SAVECLK.Location = new System.Drawing.Point(0, 0);
            SAVECLK.Margin = new System.Windows.Forms.Padding(4);
            SAVECLK.Name = "SAVECLK";
            SAVECLK.Size = new System.Drawing.Size(0, 0);
            SAVECLK.TabIndex = 65;
            SAVECLK.UseVisualStyleBackColor = true;
            // 
            // PP
            // 
            PP.AccessibleDescription = "SubItemTree";
            PP.BackColor = System.Drawing.Color.White;
            PP.Controls.Add(SAVECLK);
            PP.Controls.Add(LLL);
            PP.Controls.Add(P1);
            PP.Controls.Add(btn_Back);
            PP.Dock = System.Windows.Forms.DockStyle.Fill;
            PP.Location = new System.Drawing.Point(0, 0);
            PP.Margin = new System.Windows.Forms.Padding(4);
            PP.Name = "PP";
            PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            PP.Size = new System.Drawing.Size(1187, 699);
            PP.TabIndex = 0;
            PP.Paint += PP_Paint;
            PP.Resize += PP_Resize;
            // 
            // btn_Back
            // 
            btn_Back.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            btn_Back.color = 1;
            btn_Back.Enable = true;
            btn_Back.Icon = Properties.Resources.FunBack;
            btn_Back.labelText = "رجوع";
            btn_Back.Location = new System.Drawing.Point(1080, 601);
            btn_Back.Margin = new System.Windows.Forms.Padding(4);
            btn_Back.Name = "btn_Back";
            btn_Back.Size = new System.Drawing.Size(80, 74);
            btn_Back.TabIndex = 1;
            btn_Back.Click += new System.EventHandler(Btn_Back_Click);
            // 
            // ProfilReport
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1187, 699);
            Controls.Add(PP);
            Margin = new System.Windows.Forms.Padding(4);
            Name = "ProfilReport";
            Text = "SubItemTreeForm";
            P1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            PP.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
