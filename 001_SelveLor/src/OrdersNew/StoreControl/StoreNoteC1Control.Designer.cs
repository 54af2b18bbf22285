using System;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;
using SelveLor.OrdersNew.OrderClass;

namespace SelveLor.OrdersNew.StoreControl
{
    public partial class StoreNoteC1Control : System.Windows.Forms.UserControl, RInvoiceDets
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
            // Only components placed through the designer sit in this container; the searcher
            // built in the constructor is not held here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_Number;
        private System.Windows.Forms.Label L_ItemName;
        private System.Windows.Forms.TextBox txt_ItemString;
        /// <summary>
        /// Setting this label's text is what triggers the item type check, so NameAndId clears
        /// Loaded before writing it to skip that check.
        /// </summary>
        private System.Windows.Forms.Label lbl_ItemId;
        /// <summary>
        /// Copies the price text as it stands, because this row's quantity is always 1; each change
        /// is reported to the host as the line total.
        /// </summary>
        private System.Windows.Forms.TextBox txt_TotPrice;
        private System.Windows.Forms.TextBox txt_PriceVal;
        private System.Windows.Forms.Label L_TotPrice;
        private System.Windows.Forms.Label L_PriceVal;
        private System.Windows.Forms.Label txt_Barcode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_InvDetId;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Stored in Col5 of the invoice line and cleared when another item of this type is picked.
        /// </summary>
        private System.Windows.Forms.TextBox txt_Note;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.txt_Note = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_InvDetId = new System.Windows.Forms.Label();
            this.txt_Barcode = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_TotPrice = new System.Windows.Forms.TextBox();
            this.txt_PriceVal = new System.Windows.Forms.TextBox();
            this.L_TotPrice = new System.Windows.Forms.Label();
            this.lbl_ItemId = new System.Windows.Forms.Label();
            this.L_PriceVal = new System.Windows.Forms.Label();
            this.txt_ItemString = new System.Windows.Forms.TextBox();
            this.L_ItemName = new System.Windows.Forms.Label();
            this.lbl_Number = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txt_Note);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lbl_InvDetId);
            this.panel1.Controls.Add(this.txt_Barcode);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txt_TotPrice);
            this.panel1.Controls.Add(this.txt_PriceVal);
            this.panel1.Controls.Add(this.L_TotPrice);
            this.panel1.Controls.Add(this.lbl_ItemId);
            this.panel1.Controls.Add(this.L_PriceVal);
            this.panel1.Controls.Add(this.txt_ItemString);
            this.panel1.Controls.Add(this.L_ItemName);
            this.panel1.Controls.Add(this.lbl_Number);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(787, 58);
            this.panel1.TabIndex = 0;
            // 
            // txt_Note
            // 
            this.txt_Note.Location = new System.Drawing.Point(123, 26);
            this.txt_Note.Name = "txt_Note";
            this.txt_Note.Size = new System.Drawing.Size(178, 20);
            this.txt_Note.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(123, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(178, 20);
            this.label2.TabIndex = 10;
            this.label2.Text = "ملاحظات";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lbl_InvDetId
            // 
            this.lbl_InvDetId.AutoSize = true;
            this.lbl_InvDetId.Location = new System.Drawing.Point(10, 24);
            this.lbl_InvDetId.Name = "lbl_InvDetId";
            this.lbl_InvDetId.Size = new System.Drawing.Size(0, 13);
            this.lbl_InvDetId.TabIndex = 7;
            this.lbl_InvDetId.Visible = false;
            // 
            // txt_Barcode
            // 
            this.txt_Barcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Barcode.Location = new System.Drawing.Point(387, 26);
            this.txt_Barcode.Name = "txt_Barcode";
            this.txt_Barcode.Size = new System.Drawing.Size(111, 28);
            this.txt_Barcode.TabIndex = 6;
            this.txt_Barcode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(387, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "الصنف";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_TotPrice
            // 
            this.txt_TotPrice.Enabled = false;
            this.txt_TotPrice.Location = new System.Drawing.Point(14, 26);
            this.txt_TotPrice.Name = "txt_TotPrice";
            this.txt_TotPrice.Size = new System.Drawing.Size(103, 20);
            this.txt_TotPrice.TabIndex = 4;
            this.txt_TotPrice.Tag = "2";
            this.txt_TotPrice.Text = "0.0";
            this.txt_TotPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_TotPrice.TextChanged += new System.EventHandler(this.txt_TotPrice_TextChanged);
            // 
            // txt_PriceVal
            // 
            this.txt_PriceVal.Location = new System.Drawing.Point(307, 26);
            this.txt_PriceVal.Name = "txt_PriceVal";
            this.txt_PriceVal.Size = new System.Drawing.Size(74, 20);
            this.txt_PriceVal.TabIndex = 2;
            this.txt_PriceVal.Tag = "2";
            this.txt_PriceVal.Text = "0.0";
            this.txt_PriceVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_PriceVal.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_PriceVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // L_TotPrice
            // 
            this.L_TotPrice.Location = new System.Drawing.Point(14, 3);
            this.L_TotPrice.Name = "L_TotPrice";
            this.L_TotPrice.Size = new System.Drawing.Size(103, 20);
            this.L_TotPrice.TabIndex = 1;
            this.L_TotPrice.Text = "السعر الكلي";
            this.L_TotPrice.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lbl_ItemId
            // 
            this.lbl_ItemId.Location = new System.Drawing.Point(501, 3);
            this.lbl_ItemId.Name = "lbl_ItemId";
            this.lbl_ItemId.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_ItemId.Size = new System.Drawing.Size(170, 20);
            this.lbl_ItemId.TabIndex = 3;
            this.lbl_ItemId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_ItemId.TextChanged += new System.EventHandler(this.lbl_ItemId_TextChanged);
            // 
            // L_PriceVal
            // 
            this.L_PriceVal.Location = new System.Drawing.Point(309, 3);
            this.L_PriceVal.Name = "L_PriceVal";
            this.L_PriceVal.Size = new System.Drawing.Size(74, 20);
            this.L_PriceVal.TabIndex = 1;
            this.L_PriceVal.Text = "السعر";
            this.L_PriceVal.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_ItemString
            // 
            this.txt_ItemString.Location = new System.Drawing.Point(504, 26);
            this.txt_ItemString.Name = "txt_ItemString";
            this.txt_ItemString.Size = new System.Drawing.Size(232, 20);
            this.txt_ItemString.TabIndex = 1;
            this.txt_ItemString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // L_ItemName
            // 
            this.L_ItemName.Location = new System.Drawing.Point(692, 3);
            this.L_ItemName.Name = "L_ItemName";
            this.L_ItemName.Size = new System.Drawing.Size(44, 20);
            this.L_ItemName.TabIndex = 1;
            this.L_ItemName.Text = "الصنف";
            this.L_ItemName.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lbl_Number
            // 
            this.lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbl_Number.Location = new System.Drawing.Point(742, 0);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new System.Drawing.Size(42, 58);
            this.lbl_Number.TabIndex = 0;
            this.lbl_Number.Text = "11";
            this.lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StoreNoteC1Control
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "StoreNoteC1Control";
            this.Size = new System.Drawing.Size(787, 58);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
