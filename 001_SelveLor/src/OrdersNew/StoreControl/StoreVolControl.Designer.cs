namespace SelveLor.OrdersNew.StoreControl
{
    partial class StoreVolControl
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
            this.txt_Vol = new System.Windows.Forms.TextBox();
            this.txt_Width = new System.Windows.Forms.TextBox();
            this.txt_Quantity = new System.Windows.Forms.TextBox();
            this.txt_Height = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_Length = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.L_TotPrice = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.L_PriceVal = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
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
            this.panel1.Controls.Add(this.txt_Vol);
            this.panel1.Controls.Add(this.txt_Width);
            this.panel1.Controls.Add(this.txt_Quantity);
            this.panel1.Controls.Add(this.txt_Height);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txt_Length);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.L_TotPrice);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.L_PriceVal);
            this.panel1.Controls.Add(this.label2);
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
            this.lbl_ItemId.Location = new System.Drawing.Point(536, 3);
            this.lbl_ItemId.Name = "lbl_ItemId";
            this.lbl_ItemId.Size = new System.Drawing.Size(146, 20);
            this.lbl_ItemId.TabIndex = 18;
            this.lbl_ItemId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_ItemId.TextChanged += new System.EventHandler(this.lbl_ItemId_TextChanged);
            // 
            // txt_Barcode
            // 
            this.txt_Barcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Barcode.Location = new System.Drawing.Point(460, 26);
            this.txt_Barcode.Name = "txt_Barcode";
            this.txt_Barcode.Size = new System.Drawing.Size(70, 28);
            this.txt_Barcode.TabIndex = 16;
            this.txt_Barcode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(460, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 20);
            this.label1.TabIndex = 15;
            this.label1.Text = "الصنف";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_TotPrice
            // 
            this.txt_TotPrice.Enabled = false;
            this.txt_TotPrice.Location = new System.Drawing.Point(14, 26);
            this.txt_TotPrice.Name = "txt_TotPrice";
            this.txt_TotPrice.Size = new System.Drawing.Size(75, 20);
            this.txt_TotPrice.TabIndex = 5;
            this.txt_TotPrice.TabStop = false;
            this.txt_TotPrice.Tag = "2";
            this.txt_TotPrice.Text = "0.0";
            this.txt_TotPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_TotPrice.TextChanged += new System.EventHandler(this.txt_TotPrice_TextChanged);
            // 
            // txt_PriceVal
            // 
            this.txt_PriceVal.Location = new System.Drawing.Point(95, 26);
            this.txt_PriceVal.Name = "txt_PriceVal";
            this.txt_PriceVal.Size = new System.Drawing.Size(55, 20);
            this.txt_PriceVal.TabIndex = 6;
            this.txt_PriceVal.Tag = "5";
            this.txt_PriceVal.Text = "0.0";
            this.txt_PriceVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_PriceVal.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_PriceVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // txt_Vol
            // 
            this.txt_Vol.Enabled = false;
            this.txt_Vol.Location = new System.Drawing.Point(156, 26);
            this.txt_Vol.Name = "txt_Vol";
            this.txt_Vol.Size = new System.Drawing.Size(55, 20);
            this.txt_Vol.TabIndex = 5;
            this.txt_Vol.TabStop = false;
            this.txt_Vol.Tag = "5";
            this.txt_Vol.Text = "0.0";
            this.txt_Vol.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_Width
            // 
            this.txt_Width.Location = new System.Drawing.Point(339, 26);
            this.txt_Width.Name = "txt_Width";
            this.txt_Width.Size = new System.Drawing.Size(55, 20);
            this.txt_Width.TabIndex = 3;
            this.txt_Width.Tag = "3";
            this.txt_Width.Text = "0.0";
            this.txt_Width.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Width.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Width.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // txt_Quantity
            // 
            this.txt_Quantity.Location = new System.Drawing.Point(217, 26);
            this.txt_Quantity.Name = "txt_Quantity";
            this.txt_Quantity.Size = new System.Drawing.Size(55, 20);
            this.txt_Quantity.TabIndex = 5;
            this.txt_Quantity.Tag = "2";
            this.txt_Quantity.Text = "0.0";
            this.txt_Quantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Quantity.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Quantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // txt_Height
            // 
            this.txt_Height.Location = new System.Drawing.Point(278, 26);
            this.txt_Height.Name = "txt_Height";
            this.txt_Height.Size = new System.Drawing.Size(55, 20);
            this.txt_Height.TabIndex = 4;
            this.txt_Height.Tag = "4";
            this.txt_Height.Text = "0.0";
            this.txt_Height.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Height.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Height.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(95, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 20);
            this.label5.TabIndex = 8;
            this.label5.Text = "السعر";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_Length
            // 
            this.txt_Length.Location = new System.Drawing.Point(399, 26);
            this.txt_Length.Name = "txt_Length";
            this.txt_Length.Size = new System.Drawing.Size(55, 20);
            this.txt_Length.TabIndex = 2;
            this.txt_Length.Tag = "2";
            this.txt_Length.Text = "0.0";
            this.txt_Length.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Length.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Length.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(156, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "الحجم";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L_TotPrice
            // 
            this.L_TotPrice.Location = new System.Drawing.Point(14, 3);
            this.L_TotPrice.Name = "L_TotPrice";
            this.L_TotPrice.Size = new System.Drawing.Size(75, 20);
            this.L_TotPrice.TabIndex = 7;
            this.L_TotPrice.Text = "السعر الكلي";
            this.L_TotPrice.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(217, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 20);
            this.label4.TabIndex = 9;
            this.label4.Text = "العدد";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L_PriceVal
            // 
            this.L_PriceVal.Location = new System.Drawing.Point(339, 3);
            this.L_PriceVal.Name = "L_PriceVal";
            this.L_PriceVal.Size = new System.Drawing.Size(55, 20);
            this.L_PriceVal.TabIndex = 8;
            this.L_PriceVal.Text = "العرض";
            this.L_PriceVal.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(278, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 20);
            this.label2.TabIndex = 9;
            this.label2.Text = "الإرتفاع";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_ItemString
            // 
            this.txt_ItemString.Location = new System.Drawing.Point(536, 26);
            this.txt_ItemString.Name = "txt_ItemString";
            this.txt_ItemString.Size = new System.Drawing.Size(200, 20);
            this.txt_ItemString.TabIndex = 1;
            this.txt_ItemString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // L_QuantityName
            // 
            this.L_QuantityName.Location = new System.Drawing.Point(400, 3);
            this.L_QuantityName.Name = "L_QuantityName";
            this.L_QuantityName.Size = new System.Drawing.Size(54, 20);
            this.L_QuantityName.TabIndex = 9;
            this.L_QuantityName.Text = "الطول";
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
            // StoreVolControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "StoreVolControl";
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
        private System.Windows.Forms.TextBox txt_Width;
        private System.Windows.Forms.TextBox txt_Length;
        private System.Windows.Forms.Label L_TotPrice;
        private System.Windows.Forms.Label L_PriceVal;
        private System.Windows.Forms.TextBox txt_ItemString;
        private System.Windows.Forms.Label L_QuantityName;
        private System.Windows.Forms.Label L_ItemName;
        private System.Windows.Forms.Label lbl_ItemId;
        private System.Windows.Forms.TextBox txt_Vol;
        private System.Windows.Forms.TextBox txt_Quantity;
        private System.Windows.Forms.TextBox txt_Height;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_PriceVal;
        private System.Windows.Forms.Label label5;
    }
}
