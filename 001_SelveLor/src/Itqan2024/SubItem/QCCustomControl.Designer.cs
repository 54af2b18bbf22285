using System.Windows.Forms;

namespace SelveLor.Itqan2024.SubItem
{
    partial class QCCustomControl
    {
        private System.Windows.Forms.TextBox txt_ItemString;
        private System.Windows.Forms.Label lbl_Number;
        public System.Windows.Forms.Panel PP;
        private TextBox txt_Height;
        private TextBox txt_Max;
        private TextBox txt_Raf;
        private TextBox txt_Weight;
        private TextBox txt_Barcode;
        private TextBox txt_Min1;
        private PictureBox Pic_img;
        private TextBox txt_Min2;
        private System.Windows.Forms.Label lbl_itemid;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            PP = new Panel();
            lbl_itemid = new System.Windows.Forms.Label();
            txt_Min2 = new TextBox();
            Pic_img = new PictureBox();
            txt_Barcode = new TextBox();
            txt_Min1 = new TextBox();
            txt_Max = new TextBox();
            txt_Raf = new TextBox();
            txt_Weight = new TextBox();
            txt_Height = new TextBox();
            txt_ItemString = new TextBox();
            lbl_Number = new System.Windows.Forms.Label();
            PP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Pic_img).BeginInit();
            SuspendLayout();
            // 
            // PP
            // 
            PP.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            PP.BackColor = System.Drawing.Color.White;
            PP.Controls.Add(lbl_itemid);
            PP.Controls.Add(txt_Min2);
            PP.Controls.Add(Pic_img);
            PP.Controls.Add(txt_Barcode);
            PP.Controls.Add(txt_Min1);
            PP.Controls.Add(txt_Max);
            PP.Controls.Add(txt_Raf);
            PP.Controls.Add(txt_Weight);
            PP.Controls.Add(txt_Height);
            PP.Controls.Add(txt_ItemString);
            PP.Controls.Add(lbl_Number);
            PP.Location = new System.Drawing.Point(0, 0);
            PP.Margin = new Padding(0);
            PP.Name = "PP";
            PP.Size = new System.Drawing.Size(777, 37);
            PP.TabIndex = 2;
            PP.Resize += PP_Resize;
            // 
            // lbl_itemid
            // 
            lbl_itemid.AutoSize = true;
            lbl_itemid.Location = new System.Drawing.Point(342, 14);
            lbl_itemid.Name = "lbl_itemid";
            lbl_itemid.Size = new System.Drawing.Size(0, 16);
            lbl_itemid.TabIndex = 10;
            lbl_itemid.Visible = false;
            // 
            // txt_Min2
            // 
            txt_Min2.Location = new System.Drawing.Point(8, 6);
            txt_Min2.Margin = new Padding(1, 2, 1, 2);
            txt_Min2.Name = "txt_Min2";
            txt_Min2.RightToLeft = RightToLeft.Yes;
            txt_Min2.Size = new System.Drawing.Size(55, 22);
            txt_Min2.TabIndex = 8;
            txt_Min2.Tag = "0";
            txt_Min2.TextAlign = HorizontalAlignment.Center;
            txt_Min2.KeyDown += txt_ItemString_KeyDown;
            // 
            // Pic_img
            // 
            Pic_img.BorderStyle = BorderStyle.FixedSingle;
            Pic_img.Cursor = Cursors.Default;
            Pic_img.Location = new System.Drawing.Point(363, 6);
            Pic_img.Name = "Pic_img";
            Pic_img.Size = new System.Drawing.Size(28, 21);
            Pic_img.SizeMode = PictureBoxSizeMode.StretchImage;
            Pic_img.TabIndex = 9;
            Pic_img.TabStop = false;
            // 
            // txt_Barcode
            // 
            txt_Barcode.Cursor = Cursors.Hand;
            txt_Barcode.Location = new System.Drawing.Point(395, 6);
            txt_Barcode.Margin = new Padding(1, 2, 1, 2);
            txt_Barcode.Name = "txt_Barcode";
            txt_Barcode.ReadOnly = true;
            txt_Barcode.RightToLeft = RightToLeft.Yes;
            txt_Barcode.Size = new System.Drawing.Size(156, 22);
            txt_Barcode.TabIndex = 2;
            txt_Barcode.TabStop = false;
            txt_Barcode.Tag = "";
            txt_Barcode.TextAlign = HorizontalAlignment.Center;
            txt_Barcode.KeyDown += txt_ItemString_KeyDown;
            // 
            // txt_Min1
            // 
            txt_Min1.Location = new System.Drawing.Point(65, 6);
            txt_Min1.Margin = new Padding(1, 2, 1, 2);
            txt_Min1.Name = "txt_Min1";
            txt_Min1.RightToLeft = RightToLeft.Yes;
            txt_Min1.Size = new System.Drawing.Size(55, 22);
            txt_Min1.TabIndex = 7;
            txt_Min1.Tag = "0";
            txt_Min1.TextAlign = HorizontalAlignment.Center;
            txt_Min1.KeyDown += txt_ItemString_KeyDown;
            // 
            // txt_Max
            // 
            txt_Max.Location = new System.Drawing.Point(122, 6);
            txt_Max.Margin = new Padding(1, 2, 1, 2);
            txt_Max.Name = "txt_Max";
            txt_Max.RightToLeft = RightToLeft.Yes;
            txt_Max.Size = new System.Drawing.Size(55, 22);
            txt_Max.TabIndex = 6;
            txt_Max.Tag = "0";
            txt_Max.TextAlign = HorizontalAlignment.Center;
            txt_Max.KeyDown += txt_ItemString_KeyDown;
            // 
            // txt_Raf
            // 
            txt_Raf.Location = new System.Drawing.Point(179, 6);
            txt_Raf.Margin = new Padding(1, 2, 1, 2);
            txt_Raf.Name = "txt_Raf";
            txt_Raf.RightToLeft = RightToLeft.Yes;
            txt_Raf.Size = new System.Drawing.Size(55, 22);
            txt_Raf.TabIndex = 5;
            txt_Raf.Tag = "";
            txt_Raf.TextAlign = HorizontalAlignment.Center;
            txt_Raf.KeyDown += txt_ItemString_KeyDown;
            // 
            // txt_Weight
            // 
            txt_Weight.Location = new System.Drawing.Point(236, 6);
            txt_Weight.Margin = new Padding(1, 2, 1, 2);
            txt_Weight.Name = "txt_Weight";
            txt_Weight.RightToLeft = RightToLeft.Yes;
            txt_Weight.Size = new System.Drawing.Size(55, 22);
            txt_Weight.TabIndex = 4;
            txt_Weight.Tag = "3";
            txt_Weight.TextAlign = HorizontalAlignment.Center;
            txt_Weight.KeyDown += txt_ItemString_KeyDown;
            // 
            // txt_Height
            // 
            txt_Height.Location = new System.Drawing.Point(293, 6);
            txt_Height.Margin = new Padding(1, 2, 1, 2);
            txt_Height.Name = "txt_Height";
            txt_Height.RightToLeft = RightToLeft.Yes;
            txt_Height.Size = new System.Drawing.Size(66, 22);
            txt_Height.TabIndex = 3;
            txt_Height.Tag = "3";
            txt_Height.TextAlign = HorizontalAlignment.Center;
            txt_Height.KeyDown += txt_ItemString_KeyDown;
            // 
            // txt_ItemString
            // 
            txt_ItemString.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            txt_ItemString.Location = new System.Drawing.Point(553, 6);
            txt_ItemString.Margin = new Padding(1, 2, 1, 2);
            txt_ItemString.Name = "txt_ItemString";
            txt_ItemString.RightToLeft = RightToLeft.Yes;
            txt_ItemString.Size = new System.Drawing.Size(193, 22);
            txt_ItemString.TabIndex = 1;
            txt_ItemString.Tag = "";
            txt_ItemString.KeyDown += txt_ItemString_KeyDown;
            // 
            // lbl_Number
            // 
            lbl_Number.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
            lbl_Number.Location = new System.Drawing.Point(748, 0);
            lbl_Number.Margin = new Padding(1, 0, 1, 0);
            lbl_Number.Name = "lbl_Number";
            lbl_Number.Size = new System.Drawing.Size(26, 37);
            lbl_Number.TabIndex = 5;
            lbl_Number.Text = "11";
            lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // QCCustomControl
            // 
            Controls.Add(PP);
            Margin = new Padding(0);
            Name = "QCCustomControl";
            Size = new System.Drawing.Size(777, 37);
            PP.ResumeLayout(false);
            PP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)Pic_img).EndInit();
            ResumeLayout(false);
        }
    }
}
