namespace SelveLor.OrdersNew.StoreControl
{
    partial class StoreDiscbonusPercentageControl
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_ItemId = new System.Windows.Forms.Label();
            this.txt_Barcode = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_TotPrice = new System.Windows.Forms.TextBox();
            this.txt_PriceVal = new System.Windows.Forms.TextBox();
            this.txt_Disc = new System.Windows.Forms.TextBox();
            this.txt_Bonus = new System.Windows.Forms.TextBox();
            this.txt_Quantity = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.L_TotPrice = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.L_PriceVal = new System.Windows.Forms.Label();
            this.txt_ItemString = new System.Windows.Forms.TextBox();
            this.L_QuantityName = new System.Windows.Forms.Label();
            this.L_ItemName = new System.Windows.Forms.Label();
            this.lbl_Number = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_ItemId);
            this.panel1.Controls.Add(this.txt_Barcode);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txt_TotPrice);
            this.panel1.Controls.Add(this.txt_PriceVal);
            this.panel1.Controls.Add(this.txt_Disc);
            this.panel1.Controls.Add(this.txt_Bonus);
            this.panel1.Controls.Add(this.txt_Quantity);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.L_TotPrice);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.L_PriceVal);
            this.panel1.Controls.Add(this.txt_ItemString);
            this.panel1.Controls.Add(this.L_QuantityName);
            this.panel1.Controls.Add(this.L_ItemName);
            this.panel1.Controls.Add(this.lbl_Number);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(787, 58);
            this.panel1.TabIndex = 0;
            // 
            // lbl_ItemId
            // 
            this.lbl_ItemId.Location = new System.Drawing.Point(505, 3);
            this.lbl_ItemId.Name = "lbl_ItemId";
            this.lbl_ItemId.Size = new System.Drawing.Size(177, 20);
            this.lbl_ItemId.TabIndex = 18;
            this.lbl_ItemId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_ItemId.TextChanged += new System.EventHandler(this.lbl_ItemId_TextChanged);
            // 
            // txt_Barcode
            // 
            this.txt_Barcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Barcode.Location = new System.Drawing.Point(426, 26);
            this.txt_Barcode.Name = "txt_Barcode";
            this.txt_Barcode.Size = new System.Drawing.Size(73, 28);
            this.txt_Barcode.TabIndex = 16;
            this.txt_Barcode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(426, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 20);
            this.label1.TabIndex = 15;
            this.label1.Text = "الصنف";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_TotPrice
            // 
            this.txt_TotPrice.Enabled = false;
            this.txt_TotPrice.Location = new System.Drawing.Point(14, 26);
            this.txt_TotPrice.Name = "txt_TotPrice";
            this.txt_TotPrice.Size = new System.Drawing.Size(103, 20);
            this.txt_TotPrice.TabIndex = 5;
            this.txt_TotPrice.Tag = "2";
            this.txt_TotPrice.Text = "0.0";
            this.txt_TotPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_TotPrice.TextChanged += new System.EventHandler(this.txt_TotPrice_TextChanged);
            // 
            // txt_PriceVal
            // 
            this.txt_PriceVal.Location = new System.Drawing.Point(183, 26);
            this.txt_PriceVal.Name = "txt_PriceVal";
            this.txt_PriceVal.Size = new System.Drawing.Size(85, 20);
            this.txt_PriceVal.TabIndex = 4;
            this.txt_PriceVal.Tag = "2";
            this.txt_PriceVal.Text = "0.0";
            this.txt_PriceVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_PriceVal.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_PriceVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // txt_Disc
            // 
            this.txt_Disc.Location = new System.Drawing.Point(123, 26);
            this.txt_Disc.Name = "txt_Disc";
            this.txt_Disc.Size = new System.Drawing.Size(54, 20);
            this.txt_Disc.TabIndex = 5;
            this.txt_Disc.Tag = "1";
            this.txt_Disc.Text = "0.0";
            this.txt_Disc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Disc.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Disc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // txt_Bonus
            // 
            this.txt_Bonus.Location = new System.Drawing.Point(274, 26);
            this.txt_Bonus.Name = "txt_Bonus";
            this.txt_Bonus.Size = new System.Drawing.Size(55, 20);
            this.txt_Bonus.TabIndex = 3;
            this.txt_Bonus.Tag = "1";
            this.txt_Bonus.Text = "0.0";
            this.txt_Bonus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Bonus.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Bonus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // txt_Quantity
            // 
            this.txt_Quantity.Location = new System.Drawing.Point(335, 26);
            this.txt_Quantity.Name = "txt_Quantity";
            this.txt_Quantity.Size = new System.Drawing.Size(85, 20);
            this.txt_Quantity.TabIndex = 2;
            this.txt_Quantity.Tag = "2";
            this.txt_Quantity.Text = "0.0";
            this.txt_Quantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Quantity.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Quantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(123, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "الخصم %";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L_TotPrice
            // 
            this.L_TotPrice.Location = new System.Drawing.Point(14, 3);
            this.L_TotPrice.Name = "L_TotPrice";
            this.L_TotPrice.Size = new System.Drawing.Size(103, 20);
            this.L_TotPrice.TabIndex = 7;
            this.L_TotPrice.Text = "السعر الكلي";
            this.L_TotPrice.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(274, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 20);
            this.label2.TabIndex = 8;
            this.label2.Text = "بونص";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L_PriceVal
            // 
            this.L_PriceVal.Location = new System.Drawing.Point(183, 3);
            this.L_PriceVal.Name = "L_PriceVal";
            this.L_PriceVal.Size = new System.Drawing.Size(85, 20);
            this.L_PriceVal.TabIndex = 8;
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
            // L_QuantityName
            // 
            this.L_QuantityName.Location = new System.Drawing.Point(335, 3);
            this.L_QuantityName.Name = "L_QuantityName";
            this.L_QuantityName.Size = new System.Drawing.Size(85, 20);
            this.L_QuantityName.TabIndex = 9;
            this.L_QuantityName.Text = "الكمية";
            this.L_QuantityName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L_ItemName
            // 
            this.L_ItemName.Location = new System.Drawing.Point(688, 3);
            this.L_ItemName.Name = "L_ItemName";
            this.L_ItemName.Size = new System.Drawing.Size(48, 20);
            this.L_ItemName.TabIndex = 10;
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
            // StoreDiscbonusPercentageControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "StoreDiscbonusPercentageControl";
            this.Size = new System.Drawing.Size(787, 58);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_Number;
        private System.Windows.Forms.Label txt_Barcode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_TotPrice;
        private System.Windows.Forms.TextBox txt_PriceVal;
        private System.Windows.Forms.TextBox txt_Quantity;
        private System.Windows.Forms.Label L_TotPrice;
        private System.Windows.Forms.Label L_PriceVal;
        private System.Windows.Forms.TextBox txt_ItemString;
        private System.Windows.Forms.Label L_QuantityName;
        private System.Windows.Forms.Label L_ItemName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_ItemId;
        private System.Windows.Forms.TextBox txt_Bonus;
        private System.Windows.Forms.TextBox txt_Disc;
        private System.Windows.Forms.Label label3;
    }
}
