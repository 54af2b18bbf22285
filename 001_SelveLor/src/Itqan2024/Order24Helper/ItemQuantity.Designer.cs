namespace SelveLor.Itqan2024.Helper24
{
    partial class ItemQuantity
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemQuantity));
            this.PP = new System.Windows.Forms.Panel();
            this.txt_ItemName = new System.Windows.Forms.Label();
            this.PPOrder = new System.Windows.Forms.Panel();
            this.P_DetAll = new System.Windows.Forms.Panel();
            this.txt_ColorAll = new System.Windows.Forms.Label();
            this.txt_TotalStore = new System.Windows.Forms.TextBox();
            this.txt_OtherStore = new System.Windows.Forms.TextBox();
            this.txt_CurrentStore = new System.Windows.Forms.TextBox();
            this.txt_ColorSelected = new System.Windows.Forms.Label();
            this.txt_TotalStoreSelected = new System.Windows.Forms.TextBox();
            this.LTotal1 = new System.Windows.Forms.Label();
            this.txt_OtherStoreSelected = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.L_QuantityInOtherStore = new System.Windows.Forms.Label();
            this.L_QuantityInCurrStore = new System.Windows.Forms.Label();
            this.txt_CurrentStoreSelected = new System.Windows.Forms.TextBox();
            this.P_DetOrder = new System.Windows.Forms.Panel();
            this.Pic_img = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.L_NotReserved = new System.Windows.Forms.Label();
            this.txt_SellTotal = new System.Windows.Forms.TextBox();
            this.txt_BuyTotal = new System.Windows.Forms.TextBox();
            this.L_Reserved = new System.Windows.Forms.Label();
            this.txt_Sell0 = new System.Windows.Forms.TextBox();
            this.txt_Buy0 = new System.Windows.Forms.TextBox();
            this.txt_Sell1 = new System.Windows.Forms.TextBox();
            this.txt_Buy1 = new System.Windows.Forms.TextBox();
            this.L_Total1 = new System.Windows.Forms.Label();
            this.L_QuanInOBuy = new System.Windows.Forms.Label();
            this.L_QuanInOSell = new System.Windows.Forms.Label();
            this.PP.SuspendLayout();
            this.PPOrder.SuspendLayout();
            this.P_DetAll.SuspendLayout();
            this.P_DetOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_img)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.Green;
            this.PP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PP.Controls.Add(this.txt_ItemName);
            this.PP.Controls.Add(this.PPOrder);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(596, 277);
            this.PP.TabIndex = 0;
            this.PP.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // txt_ItemName
            // 
            this.txt_ItemName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txt_ItemName.Dock = System.Windows.Forms.DockStyle.Top;
            this.txt_ItemName.ForeColor = System.Drawing.Color.White;
            this.txt_ItemName.Location = new System.Drawing.Point(0, 0);
            this.txt_ItemName.Name = "txt_ItemName";
            this.txt_ItemName.Size = new System.Drawing.Size(594, 31);
            this.txt_ItemName.TabIndex = 21;
            this.txt_ItemName.Text = "اسم الصنف";
            this.txt_ItemName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txt_ItemName.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // PPOrder
            // 
            this.PPOrder.BackColor = System.Drawing.Color.MediumSeaGreen;
            this.PPOrder.Controls.Add(this.P_DetAll);
            this.PPOrder.Controls.Add(this.P_DetOrder);
            this.PPOrder.Location = new System.Drawing.Point(-1, 30);
            this.PPOrder.Name = "PPOrder";
            this.PPOrder.Size = new System.Drawing.Size(596, 245);
            this.PPOrder.TabIndex = 28;
            // 
            // P_DetAll
            // 
            this.P_DetAll.Controls.Add(this.txt_ColorAll);
            this.P_DetAll.Controls.Add(this.txt_TotalStore);
            this.P_DetAll.Controls.Add(this.txt_OtherStore);
            this.P_DetAll.Controls.Add(this.txt_CurrentStore);
            this.P_DetAll.Controls.Add(this.txt_ColorSelected);
            this.P_DetAll.Controls.Add(this.txt_TotalStoreSelected);
            this.P_DetAll.Controls.Add(this.LTotal1);
            this.P_DetAll.Controls.Add(this.txt_OtherStoreSelected);
            this.P_DetAll.Controls.Add(this.label7);
            this.P_DetAll.Controls.Add(this.L_QuantityInOtherStore);
            this.P_DetAll.Controls.Add(this.L_QuantityInCurrStore);
            this.P_DetAll.Controls.Add(this.txt_CurrentStoreSelected);
            this.P_DetAll.Location = new System.Drawing.Point(0, 113);
            this.P_DetAll.Name = "P_DetAll";
            this.P_DetAll.Size = new System.Drawing.Size(596, 133);
            this.P_DetAll.TabIndex = 28;
            // 
            // txt_ColorAll
            // 
            this.txt_ColorAll.AccessibleDescription = "";
            this.txt_ColorAll.ForeColor = System.Drawing.Color.White;
            this.txt_ColorAll.Location = new System.Drawing.Point(118, 10);
            this.txt_ColorAll.Name = "txt_ColorAll";
            this.txt_ColorAll.Size = new System.Drawing.Size(89, 20);
            this.txt_ColorAll.TabIndex = 31;
            this.txt_ColorAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txt_ColorAll.Visible = false;
            // 
            // txt_TotalStore
            // 
            this.txt_TotalStore.Location = new System.Drawing.Point(118, 97);
            this.txt_TotalStore.Name = "txt_TotalStore";
            this.txt_TotalStore.ReadOnly = true;
            this.txt_TotalStore.Size = new System.Drawing.Size(89, 20);
            this.txt_TotalStore.TabIndex = 30;
            this.txt_TotalStore.TabStop = false;
            this.txt_TotalStore.Text = "0.0";
            this.txt_TotalStore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_TotalStore.Visible = false;
            // 
            // txt_OtherStore
            // 
            this.txt_OtherStore.Location = new System.Drawing.Point(118, 66);
            this.txt_OtherStore.Name = "txt_OtherStore";
            this.txt_OtherStore.ReadOnly = true;
            this.txt_OtherStore.Size = new System.Drawing.Size(89, 20);
            this.txt_OtherStore.TabIndex = 29;
            this.txt_OtherStore.TabStop = false;
            this.txt_OtherStore.Text = "0.0";
            this.txt_OtherStore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_OtherStore.Visible = false;
            // 
            // txt_CurrentStore
            // 
            this.txt_CurrentStore.Location = new System.Drawing.Point(118, 35);
            this.txt_CurrentStore.Name = "txt_CurrentStore";
            this.txt_CurrentStore.ReadOnly = true;
            this.txt_CurrentStore.Size = new System.Drawing.Size(89, 20);
            this.txt_CurrentStore.TabIndex = 28;
            this.txt_CurrentStore.TabStop = false;
            this.txt_CurrentStore.Text = "0.0";
            this.txt_CurrentStore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_CurrentStore.Visible = false;
            // 
            // txt_ColorSelected
            // 
            this.txt_ColorSelected.AccessibleDescription = "";
            this.txt_ColorSelected.ForeColor = System.Drawing.Color.White;
            this.txt_ColorSelected.Location = new System.Drawing.Point(211, 10);
            this.txt_ColorSelected.Name = "txt_ColorSelected";
            this.txt_ColorSelected.Size = new System.Drawing.Size(182, 20);
            this.txt_ColorSelected.TabIndex = 27;
            this.txt_ColorSelected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_TotalStoreSelected
            // 
            this.txt_TotalStoreSelected.Location = new System.Drawing.Point(211, 97);
            this.txt_TotalStoreSelected.Name = "txt_TotalStoreSelected";
            this.txt_TotalStoreSelected.ReadOnly = true;
            this.txt_TotalStoreSelected.Size = new System.Drawing.Size(182, 20);
            this.txt_TotalStoreSelected.TabIndex = 26;
            this.txt_TotalStoreSelected.TabStop = false;
            this.txt_TotalStoreSelected.Text = "0.0";
            this.txt_TotalStoreSelected.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_TotalStoreSelected.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // LTotal1
            // 
            this.LTotal1.AccessibleDescription = "Total1";
            this.LTotal1.ForeColor = System.Drawing.Color.White;
            this.LTotal1.Location = new System.Drawing.Point(395, 97);
            this.LTotal1.Name = "LTotal1";
            this.LTotal1.Size = new System.Drawing.Size(200, 20);
            this.LTotal1.TabIndex = 25;
            this.LTotal1.Text = "المجموع";
            this.LTotal1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LTotal1.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // txt_OtherStoreSelected
            // 
            this.txt_OtherStoreSelected.Location = new System.Drawing.Point(211, 66);
            this.txt_OtherStoreSelected.Name = "txt_OtherStoreSelected";
            this.txt_OtherStoreSelected.ReadOnly = true;
            this.txt_OtherStoreSelected.Size = new System.Drawing.Size(182, 20);
            this.txt_OtherStoreSelected.TabIndex = 24;
            this.txt_OtherStoreSelected.TabStop = false;
            this.txt_OtherStoreSelected.Text = "0.0";
            this.txt_OtherStoreSelected.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_OtherStoreSelected.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(1, 1);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(596, 2);
            this.label7.TabIndex = 15;
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label7.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // L_QuantityInOtherStore
            // 
            this.L_QuantityInOtherStore.AccessibleDescription = "QuantityInOtherStore";
            this.L_QuantityInOtherStore.ForeColor = System.Drawing.Color.White;
            this.L_QuantityInOtherStore.Location = new System.Drawing.Point(395, 66);
            this.L_QuantityInOtherStore.Name = "L_QuantityInOtherStore";
            this.L_QuantityInOtherStore.Size = new System.Drawing.Size(200, 20);
            this.L_QuantityInOtherStore.TabIndex = 23;
            this.L_QuantityInOtherStore.Text = "الكمية في المخازن الأخرى";
            this.L_QuantityInOtherStore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.L_QuantityInOtherStore.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // L_QuantityInCurrStore
            // 
            this.L_QuantityInCurrStore.AccessibleDescription = "QuantityInCurrStore";
            this.L_QuantityInCurrStore.ForeColor = System.Drawing.Color.White;
            this.L_QuantityInCurrStore.Location = new System.Drawing.Point(395, 35);
            this.L_QuantityInCurrStore.Name = "L_QuantityInCurrStore";
            this.L_QuantityInCurrStore.Size = new System.Drawing.Size(200, 20);
            this.L_QuantityInCurrStore.TabIndex = 19;
            this.L_QuantityInCurrStore.Text = "الكمية في المخزن الحالي";
            this.L_QuantityInCurrStore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.L_QuantityInCurrStore.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // txt_CurrentStoreSelected
            // 
            this.txt_CurrentStoreSelected.Location = new System.Drawing.Point(211, 35);
            this.txt_CurrentStoreSelected.Name = "txt_CurrentStoreSelected";
            this.txt_CurrentStoreSelected.ReadOnly = true;
            this.txt_CurrentStoreSelected.Size = new System.Drawing.Size(182, 20);
            this.txt_CurrentStoreSelected.TabIndex = 20;
            this.txt_CurrentStoreSelected.TabStop = false;
            this.txt_CurrentStoreSelected.Text = "0.0";
            this.txt_CurrentStoreSelected.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_CurrentStoreSelected.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // P_DetOrder
            // 
            this.P_DetOrder.Controls.Add(this.Pic_img);
            this.P_DetOrder.Controls.Add(this.label1);
            this.P_DetOrder.Controls.Add(this.L_NotReserved);
            this.P_DetOrder.Controls.Add(this.txt_SellTotal);
            this.P_DetOrder.Controls.Add(this.txt_BuyTotal);
            this.P_DetOrder.Controls.Add(this.L_Reserved);
            this.P_DetOrder.Controls.Add(this.txt_Sell0);
            this.P_DetOrder.Controls.Add(this.txt_Buy0);
            this.P_DetOrder.Controls.Add(this.txt_Sell1);
            this.P_DetOrder.Controls.Add(this.txt_Buy1);
            this.P_DetOrder.Controls.Add(this.L_Total1);
            this.P_DetOrder.Controls.Add(this.L_QuanInOBuy);
            this.P_DetOrder.Controls.Add(this.L_QuanInOSell);
            this.P_DetOrder.Location = new System.Drawing.Point(0, 0);
            this.P_DetOrder.Name = "P_DetOrder";
            this.P_DetOrder.Size = new System.Drawing.Size(596, 110);
            this.P_DetOrder.TabIndex = 27;
            // 
            // Pic_img
            // 
            this.Pic_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.Pic_img.Location = new System.Drawing.Point(10, 20);
            this.Pic_img.Name = "Pic_img";
            this.Pic_img.Size = new System.Drawing.Size(100, 84);
            this.Pic_img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic_img.TabIndex = 31;
            this.Pic_img.TabStop = false;
            this.Pic_img.Click += new System.EventHandler(this.Pic_img_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(596, 2);
            this.label1.TabIndex = 22;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // L_NotReserved
            // 
            this.L_NotReserved.AccessibleDescription = "NotReserved";
            this.L_NotReserved.ForeColor = System.Drawing.Color.White;
            this.L_NotReserved.Location = new System.Drawing.Point(304, 13);
            this.L_NotReserved.Name = "L_NotReserved";
            this.L_NotReserved.Size = new System.Drawing.Size(89, 23);
            this.L_NotReserved.TabIndex = 5;
            this.L_NotReserved.Text = "غير محجوز";
            this.L_NotReserved.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.L_NotReserved.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // txt_SellTotal
            // 
            this.txt_SellTotal.Location = new System.Drawing.Point(118, 79);
            this.txt_SellTotal.Name = "txt_SellTotal";
            this.txt_SellTotal.ReadOnly = true;
            this.txt_SellTotal.Size = new System.Drawing.Size(89, 20);
            this.txt_SellTotal.TabIndex = 13;
            this.txt_SellTotal.TabStop = false;
            this.txt_SellTotal.Text = "0.0";
            this.txt_SellTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_SellTotal.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // txt_BuyTotal
            // 
            this.txt_BuyTotal.Location = new System.Drawing.Point(118, 43);
            this.txt_BuyTotal.Name = "txt_BuyTotal";
            this.txt_BuyTotal.ReadOnly = true;
            this.txt_BuyTotal.Size = new System.Drawing.Size(89, 20);
            this.txt_BuyTotal.TabIndex = 12;
            this.txt_BuyTotal.TabStop = false;
            this.txt_BuyTotal.Text = "0.0";
            this.txt_BuyTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_BuyTotal.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // L_Reserved
            // 
            this.L_Reserved.AccessibleDescription = "Reserved";
            this.L_Reserved.ForeColor = System.Drawing.Color.White;
            this.L_Reserved.Location = new System.Drawing.Point(211, 13);
            this.L_Reserved.Name = "L_Reserved";
            this.L_Reserved.Size = new System.Drawing.Size(89, 23);
            this.L_Reserved.TabIndex = 4;
            this.L_Reserved.Text = "محجوز";
            this.L_Reserved.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.L_Reserved.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // txt_Sell0
            // 
            this.txt_Sell0.Location = new System.Drawing.Point(304, 79);
            this.txt_Sell0.Name = "txt_Sell0";
            this.txt_Sell0.ReadOnly = true;
            this.txt_Sell0.Size = new System.Drawing.Size(89, 20);
            this.txt_Sell0.TabIndex = 11;
            this.txt_Sell0.TabStop = false;
            this.txt_Sell0.Text = "0.0";
            this.txt_Sell0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Sell0.Click += new System.EventHandler(this.btn_Back_Click);
            this.txt_Sell0.TextChanged += new System.EventHandler(this.txt_Buy1_TextChanged);
            // 
            // txt_Buy0
            // 
            this.txt_Buy0.Location = new System.Drawing.Point(304, 43);
            this.txt_Buy0.Name = "txt_Buy0";
            this.txt_Buy0.ReadOnly = true;
            this.txt_Buy0.Size = new System.Drawing.Size(89, 20);
            this.txt_Buy0.TabIndex = 10;
            this.txt_Buy0.TabStop = false;
            this.txt_Buy0.Text = "0.0";
            this.txt_Buy0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Buy0.Click += new System.EventHandler(this.btn_Back_Click);
            this.txt_Buy0.TextChanged += new System.EventHandler(this.txt_Buy1_TextChanged);
            // 
            // txt_Sell1
            // 
            this.txt_Sell1.Location = new System.Drawing.Point(211, 79);
            this.txt_Sell1.Name = "txt_Sell1";
            this.txt_Sell1.ReadOnly = true;
            this.txt_Sell1.Size = new System.Drawing.Size(89, 20);
            this.txt_Sell1.TabIndex = 9;
            this.txt_Sell1.TabStop = false;
            this.txt_Sell1.Text = "0.0";
            this.txt_Sell1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Sell1.Click += new System.EventHandler(this.btn_Back_Click);
            this.txt_Sell1.TextChanged += new System.EventHandler(this.txt_Buy1_TextChanged);
            // 
            // txt_Buy1
            // 
            this.txt_Buy1.Location = new System.Drawing.Point(211, 43);
            this.txt_Buy1.Name = "txt_Buy1";
            this.txt_Buy1.ReadOnly = true;
            this.txt_Buy1.Size = new System.Drawing.Size(89, 20);
            this.txt_Buy1.TabIndex = 8;
            this.txt_Buy1.TabStop = false;
            this.txt_Buy1.Text = "0.0";
            this.txt_Buy1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Buy1.Click += new System.EventHandler(this.btn_Back_Click);
            this.txt_Buy1.TextChanged += new System.EventHandler(this.txt_Buy1_TextChanged);
            // 
            // L_Total1
            // 
            this.L_Total1.AccessibleDescription = "Total1";
            this.L_Total1.ForeColor = System.Drawing.Color.White;
            this.L_Total1.Location = new System.Drawing.Point(118, 13);
            this.L_Total1.Name = "L_Total1";
            this.L_Total1.Size = new System.Drawing.Size(89, 23);
            this.L_Total1.TabIndex = 6;
            this.L_Total1.Text = "المجموع";
            this.L_Total1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.L_Total1.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // L_QuanInOBuy
            // 
            this.L_QuanInOBuy.AccessibleDescription = "QuanInOBuy";
            this.L_QuanInOBuy.ForeColor = System.Drawing.Color.White;
            this.L_QuanInOBuy.Location = new System.Drawing.Point(395, 41);
            this.L_QuanInOBuy.Name = "L_QuanInOBuy";
            this.L_QuanInOBuy.Size = new System.Drawing.Size(200, 23);
            this.L_QuanInOBuy.TabIndex = 2;
            this.L_QuanInOBuy.Text = "الكمية طلبيات الشراء";
            this.L_QuanInOBuy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.L_QuanInOBuy.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // L_QuanInOSell
            // 
            this.L_QuanInOSell.AccessibleDescription = "QuanInOSell";
            this.L_QuanInOSell.ForeColor = System.Drawing.Color.White;
            this.L_QuanInOSell.Location = new System.Drawing.Point(395, 77);
            this.L_QuanInOSell.Name = "L_QuanInOSell";
            this.L_QuanInOSell.Size = new System.Drawing.Size(200, 23);
            this.L_QuanInOSell.TabIndex = 3;
            this.L_QuanInOSell.Text = "الكمية طلبيات البيع";
            this.L_QuanInOSell.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.L_QuanInOSell.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // ItemQuantity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 277);
            this.ControlBox = false;
            this.Controls.Add(this.PP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ItemQuantity";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "الكميات";
            this.PP.ResumeLayout(false);
            this.PPOrder.ResumeLayout(false);
            this.P_DetAll.ResumeLayout(false);
            this.P_DetAll.PerformLayout();
            this.P_DetOrder.ResumeLayout(false);
            this.P_DetOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_img)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Label L_QuanInOBuy;
        private System.Windows.Forms.Label L_Total1;
        private System.Windows.Forms.Label L_NotReserved;
        private System.Windows.Forms.Label L_Reserved;
        private System.Windows.Forms.Label L_QuanInOSell;
        private System.Windows.Forms.TextBox txt_Buy1;
        private System.Windows.Forms.TextBox txt_SellTotal;
        private System.Windows.Forms.TextBox txt_BuyTotal;
        private System.Windows.Forms.TextBox txt_Sell0;
        private System.Windows.Forms.TextBox txt_Buy0;
        private System.Windows.Forms.TextBox txt_Sell1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txt_CurrentStoreSelected;
        private System.Windows.Forms.Label L_QuantityInCurrStore;
        public System.Windows.Forms.Label txt_ItemName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_OtherStoreSelected;
        private System.Windows.Forms.Label L_QuantityInOtherStore;
        private System.Windows.Forms.TextBox txt_TotalStoreSelected;
        private System.Windows.Forms.Label LTotal1;
        private System.Windows.Forms.Panel PPOrder;
        private System.Windows.Forms.Panel P_DetAll;
        private System.Windows.Forms.Panel P_DetOrder;
        private System.Windows.Forms.Label txt_ColorAll;
        private System.Windows.Forms.TextBox txt_TotalStore;
        private System.Windows.Forms.TextBox txt_OtherStore;
        private System.Windows.Forms.TextBox txt_CurrentStore;
        private System.Windows.Forms.Label txt_ColorSelected;
        public System.Windows.Forms.PictureBox Pic_img;
    }
}
