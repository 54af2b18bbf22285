using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Helper24;
using SelveLor.Style;

namespace SelveLor.Itqan2024.Production.Stage2
{
    partial class Stage2RightControl
    {
        // Stage2RightControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Collections.Generic.List<OrdersDet> leftodetList = new System.Collections.Generic.List<OrdersDet>();
        public OrdersDet odet;
        Panel P2;
        StartProduction startProduction;
        Panel PP;
        TextBox txt_Item;
        Label lbl_Number;
        PictureBox Pic_Open;
        public Label lbl_ItemId;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            PP = new Panel();
            Pic_Open = new PictureBox();
            txt_Item = new TextBox();
            lbl_Number = new Label();
            lbl_ItemId = new Label();
            PP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) Pic_Open).BeginInit();
            SuspendLayout();
            // 
            // PP
            // 
            PP.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            PP.Controls.Add(Pic_Open);
            PP.Controls.Add(txt_Item);
            PP.Controls.Add(lbl_Number);
            PP.Controls.Add(lbl_ItemId);
            PP.Location = new System.Drawing.Point(0, 0);
            PP.Name = "PP";
            PP.Size = new System.Drawing.Size(263, 35);
            PP.TabIndex = 1;
            // 
            // Pic_Open
            // 
            Pic_Open.Cursor = Cursors.Hand;
            Pic_Open.Location = new System.Drawing.Point(3, 4);
            Pic_Open.Name = "Pic_Open";
            Pic_Open.Size = new System.Drawing.Size(27, 27);
            Pic_Open.SizeMode = PictureBoxSizeMode.StretchImage;
            Pic_Open.TabIndex = 10;
            Pic_Open.TabStop = false;
            Pic_Open.Click += Pic_Open_Click;
            Pic_Open.MouseDown += Pic_Open_MouseDown;
            // 
            // txt_Item
            // 
            txt_Item.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            txt_Item.BorderStyle = BorderStyle.FixedSingle;
            txt_Item.Location = new System.Drawing.Point(43, 5);
            txt_Item.Name = "txt_Item";
            txt_Item.ReadOnly = true;
            txt_Item.Size = new System.Drawing.Size(182, 22);
            txt_Item.TabIndex = 2;
            txt_Item.KeyDown += txt_Quantity_KeyDown;
            // 
            // lbl_Number
            // 
            lbl_Number.Anchor = AnchorStyles.Right;
            lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
            lbl_Number.Location = new System.Drawing.Point(231, 0);
            lbl_Number.Name = "lbl_Number";
            lbl_Number.Size = new System.Drawing.Size(32, 35);
            lbl_Number.TabIndex = 1;
            lbl_Number.Text = "11";
            lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_ItemId
            // 
            lbl_ItemId.AutoSize = true;
            lbl_ItemId.Location = new System.Drawing.Point(382, 9);
            lbl_ItemId.Name = "lbl_ItemId";
            lbl_ItemId.Size = new System.Drawing.Size(0, 16);
            lbl_ItemId.TabIndex = 9;
            lbl_ItemId.Visible = false;
            // 
            // Stage2RightControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(PP);
            Name = "Stage2RightControl";
            Size = new System.Drawing.Size(263, 35);
            PP.ResumeLayout(false);
            PP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) Pic_Open).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
