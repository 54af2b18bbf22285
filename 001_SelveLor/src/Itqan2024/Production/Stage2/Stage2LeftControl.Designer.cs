using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Controls;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Helper24;
using SelveLor.Orders;
using SelveLor.Style;
using SelveLor.Welcome.Globals;

namespace SelveLor.Itqan2024.Production.Stage2
{
    partial class Stage2LeftControl
    {
        // Stage2LeftControl overrides dispose to clean up the component list.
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
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Collections.Generic.List<SelveLor.Classes.OrdersDet> odetSubItem = new System.Collections.Generic.List<OrdersDet>();
        public OrdersDet odet;
        private Panel P2;
        public StartProduction startProduction;
        public ComboBox cmb_Color;
        public Panel PP;
        public Label lbl_ItemId;
        public TextBox txt_Price;
        public TextBox txt_Quantity;
        public TextBox txt_Item;
        public TextBox txt_TotalPrice;
        public Label lbl_Number;
        public PictureBox Pic_Open;
        public TextBox txt_TotWeight;
        public ComboBox cmb_Unit;

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            PP = new Panel();
            txt_TotWeight = new TextBox();
            Pic_Open = new PictureBox();
            cmb_Color = new ComboBox();
            txt_TotalPrice = new TextBox();
            txt_Price = new TextBox();
            txt_Quantity = new TextBox();
            txt_Item = new TextBox();
            lbl_Number = new Label();
            lbl_ItemId = new Label();
            cmb_Unit = new ComboBox();
            PP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) Pic_Open).BeginInit();
            SuspendLayout();
            // 
            // PP
            // 
            PP.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            PP.Controls.Add(cmb_Unit);
            PP.Controls.Add(txt_TotWeight);
            PP.Controls.Add(Pic_Open);
            PP.Controls.Add(cmb_Color);
            PP.Controls.Add(txt_TotalPrice);
            PP.Controls.Add(txt_Price);
            PP.Controls.Add(txt_Quantity);
            PP.Controls.Add(txt_Item);
            PP.Controls.Add(lbl_Number);
            PP.Controls.Add(lbl_ItemId);
            PP.Location = new System.Drawing.Point(0, 0);
            PP.Name = "PP";
            PP.Size = new System.Drawing.Size(600, 35);
            PP.TabIndex = 1;
            PP.Resize += PP_Resize;
            // 
            // txt_TotWeight
            // 
            txt_TotWeight.Enabled = false;
            txt_TotWeight.Location = new System.Drawing.Point(303, 12);
            txt_TotWeight.Name = "txt_TotWeight";
            txt_TotWeight.ReadOnly = true;
            txt_TotWeight.Size = new System.Drawing.Size(31, 22);
            txt_TotWeight.TabIndex = 20;
            txt_TotWeight.TabStop = false;
            txt_TotWeight.Tag = "2";
            txt_TotWeight.Text = "0.00";
            txt_TotWeight.TextAlign = HorizontalAlignment.Center;
            txt_TotWeight.Visible = false;
            // 
            // Pic_Open
            // 
            Pic_Open.Cursor = Cursors.Hand;
            Pic_Open.Location = new System.Drawing.Point(3, 3);
            Pic_Open.Name = "Pic_Open";
            Pic_Open.Size = new System.Drawing.Size(27, 27);
            Pic_Open.SizeMode = PictureBoxSizeMode.StretchImage;
            Pic_Open.TabIndex = 13;
            Pic_Open.TabStop = false;
            Pic_Open.Visible = false;
            Pic_Open.Click += Pic_Open_Click;
            // 
            // cmb_Color
            // 
            cmb_Color.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_Color.FlatStyle = FlatStyle.Flat;
            cmb_Color.FormattingEnabled = true;
            cmb_Color.Location = new System.Drawing.Point(294, 5);
            cmb_Color.Name = "cmb_Color";
            cmb_Color.Size = new System.Drawing.Size(65, 24);
            cmb_Color.TabIndex = 12;
            cmb_Color.Visible = false;
            // 
            // txt_TotalPrice
            // 
            txt_TotalPrice.BorderStyle = BorderStyle.FixedSingle;
            txt_TotalPrice.Enabled = false;
            txt_TotalPrice.Location = new System.Drawing.Point(12, 5);
            txt_TotalPrice.Name = "txt_TotalPrice";
            txt_TotalPrice.Size = new System.Drawing.Size(88, 22);
            txt_TotalPrice.TabIndex = 5;
            txt_TotalPrice.Tag = "1";
            txt_TotalPrice.Text = "0.0";
            txt_TotalPrice.TextAlign = HorizontalAlignment.Center;
            // 
            // txt_Price
            // 
            txt_Price.BorderStyle = BorderStyle.FixedSingle;
            txt_Price.Enabled = false;
            txt_Price.Location = new System.Drawing.Point(106, 5);
            txt_Price.Name = "txt_Price";
            txt_Price.Size = new System.Drawing.Size(88, 22);
            txt_Price.TabIndex = 4;
            txt_Price.Tag = "1";
            txt_Price.Text = "0.0";
            txt_Price.TextAlign = HorizontalAlignment.Center;
            txt_Price.TextChanged += txt_Quantity_TextChanged;
            // 
            // txt_Quantity
            // 
            txt_Quantity.BorderStyle = BorderStyle.FixedSingle;
            txt_Quantity.Location = new System.Drawing.Point(200, 5);
            txt_Quantity.Name = "txt_Quantity";
            txt_Quantity.Size = new System.Drawing.Size(88, 22);
            txt_Quantity.TabIndex = 3;
            txt_Quantity.Tag = "1";
            txt_Quantity.Text = "0.0";
            txt_Quantity.TextAlign = HorizontalAlignment.Center;
            txt_Quantity.TextChanged += txt_Quantity_TextChanged;
            txt_Quantity.KeyDown += txt_Quantity_KeyDown;
            // 
            // txt_Item
            // 
            txt_Item.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            txt_Item.BorderStyle = BorderStyle.FixedSingle;
            txt_Item.Location = new System.Drawing.Point(365, 5);
            txt_Item.Name = "txt_Item";
            txt_Item.Size = new System.Drawing.Size(197, 22);
            txt_Item.TabIndex = 2;
            txt_Item.KeyDown += txt_Quantity_KeyDown;
            // 
            // lbl_Number
            // 
            lbl_Number.Anchor = AnchorStyles.Right;
            lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
            lbl_Number.Location = new System.Drawing.Point(568, 0);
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
            lbl_ItemId.TextChanged += lbl_ItemId_TextChanged;
            // 
            // cmb_Unit
            // 
            cmb_Unit.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_Unit.FlatStyle = FlatStyle.Flat;
            cmb_Unit.FormattingEnabled = true;
            cmb_Unit.Location = new System.Drawing.Point(248, 5);
            cmb_Unit.Name = "cmb_Unit";
            cmb_Unit.Size = new System.Drawing.Size(65, 24);
            cmb_Unit.TabIndex = 21;
            cmb_Unit.Visible = false;
            cmb_Unit.SelectedIndexChanged += cmb_Unit_SelectedIndexChanged;
            // 
            // Stage2LeftControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(PP);
            Name = "Stage2LeftControl";
            Size = new System.Drawing.Size(600, 35);
            PP.ResumeLayout(false);
            PP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) Pic_Open).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
