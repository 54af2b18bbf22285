/*
 * Provides one invoice row for an item sold by the yard. The user picks the item through an
 * A_Searcher and enters a yard quantity and a unit price. The row converts yards to meters and
 * computes the total price, then pushes every total change to the global OnChildEventOccurs
 * callback. If the picked item has a different type, the row hands over to the ControlChClick
 * button on an ancestor control. The Loaded flag mutes the change handlers during construction and
 * programmatic updates.
 */
using SelveLor.Classes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using SelveLor.Style;
using MySql.Data.MySqlClient;
using SelveLor.OrdersNew.OrderClass;
using SelveLor.OrdersNew;

namespace SelveLor.OrdersNew.StoreControl
{
    public class YardControl : UserControl, RInvoiceDets
    {

        /// <summary>
        /// Stays false until the constructor finishes. NameAndId clears it for a moment so its own
        /// writes skip the type check and the recalculation.
        /// </summary>
        private bool Loaded = false;
        /// <summary>
        /// This type key is used three ways: as the item-type cache key, for comparison against the
        /// picked item's type, and as the ToString result.
        /// </summary>
        private String type = "a_Yard";
        private Panel P2;
        InvoicesDet InvoiceDet;
        A_Searcher MySearcher = null;

        private Panel panel1;
        private Label lbl_Number;
        private Label txt_Barcode;
        private Label label1;
        private TextBox txt_TotPrice;
        private TextBox txt_PriceVal;
        private TextBox txt_QuantityYard;
        private Label L_TotPrice;
        private Label L_PriceVal;
        private TextBox txt_ItemString;
        private Label L_QuantityName;
        private Label L_ItemName;
        private TextBox txt_QuantityMeter;
        private Label label2;
        private Label lbl_ItemId;
        private IContainer components = null;


        /// <summary>
        /// lbl is a zero-based row index and is shown plus one. Odd indexes get the alternate
        /// background, so lbl 0 shows "1" with style 0.
        /// </summary>
        public YardControl(int lbl, Panel P2, InvoicesDet invDet = null)
        {
            InitializeComponent();
            this.P2 = P2;
            InvoiceDet = invDet;
            InitTypes();
            LoadInvoiceDet();
            lbl_Number.Text = (lbl + 1).ToString();
            if (lbl % 2 != 0)
            {
                ControlsStyle.PanelBackground(panel1, 9, 4);
                lbl_Number.BackColor = ControlsStyle.getColor(0, 0);
            }
            else
            {
                ControlsStyle.PanelBackground(panel1, 0, 4);
                lbl_Number.BackColor = ControlsStyle.getColor(9, 0);
            }

            MySearcher = new A_Searcher
           (panel1,
            this.P2,
            txt_ItemString,
            lbl_ItemId,
            txt_Barcode,
            txt_ItemString,
            "ItemBarCode",
            4,
            4,
           0,
             false, false, true, false,
            null, null,
            null, null);
            Loaded = true;


        }



        /// <summary>
        /// Keeps a passed-in InvoicesDet so that editing updates it. Otherwise it creates a new
        /// one, so GetInvoiceDet never dereferences null.
        /// </summary>
        private void LoadInvoiceDet()
        {
            if (InvoiceDet == null)
            {
                InvoiceDet = new InvoicesDet();
                return;
            }
        }


        /// <summary>
        /// The "0" prefix lets empty text parse as zero, so "12.5" becomes "012.5" and parses as
        /// 12.5. Text that is not numeric throws a FormatException here. Quantity stores meters,
        /// while Col5 keeps the raw yard text.
        /// </summary>
        public InvoicesDet GetInvoiceDet()
            {
            InvoiceDet.Col5 = txt_QuantityYard.Text;
            InvoiceDet.Quantity = double.Parse("0" + txt_QuantityMeter.Text);
            InvoiceDet.Price = double.Parse("0" + txt_PriceVal.Text);
            InvoiceDet.Status = "B";
            InvoiceDet.theItemId = lbl_ItemId.Text;
            return InvoiceDet;
        }






        private void InitTypes()
        {
            ItemsTypes itype = null;
            // Item type settings are looked up once per type and cached in SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.
            if (!SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.ContainsKey(type))
            {
                itype = ItemsTypes.retreiveItemsType(type);
                SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.Add(type, itype);
            }
            else itype = SelveLor.OrdersNew.OrderClass.Global.MyItemTypes[type];
            // These tags come from the cached type settings and override the tags set in the
            // designer.
            txt_QuantityYard.Tag = itype.Tag1;
            txt_QuantityMeter.Tag = itype.Tag2;
            txt_PriceVal.Tag = itype.Tag3;
        }


        /// <summary>
        /// A pick of the same type resets the numbers. A pick of another type disposes the searcher
        /// and clicks the ancestor button with the tag "number|id|name|type", for example
        /// "3|45|name|typ".
        /// </summary>
        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (Loaded && !String.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                String typ = Classes.Items.retreiveItemType(lbl_ItemId.Text, null);
                if (type.Equals(typ))
                {
                    Erase();
                }
                else
                {
                    MySearcher.Dispose();
                    Button MyButton = (Button)P2.Parent.Parent.Controls["ControlChClick"];
                    MyButton.Tag = lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text + "|" + typ;
                    MyButton.PerformClick();
                }
            }
        }
        public void NameAndId(String ItemNAME, String ItemID)
        {
            Loaded = false;
            txt_ItemString.Enabled = false;
            txt_ItemString.Text = ItemNAME;
            lbl_ItemId.Text = ItemID;
            txt_ItemString.Enabled = true;
            Loaded = true;

        }
        /// <summary>
        /// Loaded is true here, so these writes fire the recalculation and total handlers.
        /// </summary>
        private void Erase()
        {
            txt_QuantityMeter.Text = "0.0";
            txt_PriceVal.Text = "0.0";
            txt_QuantityYard.Text = "0.0";
            txt_TotPrice.Text = "0.0";
        }


        /// <summary>
        /// Turns Enter into Tab so that focus moves on. The item, yard, price and meter boxes share
        /// this handler.
        /// </summary>
        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                SendKeys.Send("{TAB}");
            }
        }
        /// <summary>
        /// Shared by the yard and price boxes. Meters are yards × 0.9144, and the total is meters ×
        /// price, so 10 yards at price 5 gives 9.144 m and 45.72. Input that cannot be parsed
        /// leaves the old values in place.
        /// </summary>
        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            try
            {
                txt_QuantityMeter.Text = ((Convert.ToDouble("0" + txt_QuantityYard.Text)) * 0.9144).ToString();
                txt_TotPrice.Text = ((Convert.ToDouble("0" + txt_QuantityMeter.Text)) * (Convert.ToDouble("0" + txt_PriceVal.Text))).ToString();
            }
            catch (FormatException) { }
        }

        public override string ToString()
        {
            return type;
        }


        /// <summary>
        /// Passes the total's text as the sender argument.
        /// </summary>
        private void txt_TotPrice_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            SelveLor.OrdersNew.OrderClass.Global.OnChildEventOccurs.Invoke(txt_TotPrice.Text, null);
        }
        /// <summary>
        /// There is no "0" prefix here, so empty or non-numeric text throws.
        /// </summary>
        public double GetTotalPrice()
        {
            return Convert.ToDouble(txt_TotPrice.Text);
        }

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
            this.txt_QuantityMeter = new System.Windows.Forms.TextBox();
            this.txt_Barcode = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_TotPrice = new System.Windows.Forms.TextBox();
            this.txt_PriceVal = new System.Windows.Forms.TextBox();
            this.txt_QuantityYard = new System.Windows.Forms.TextBox();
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
            this.panel1.Controls.Add(this.txt_QuantityMeter);
            this.panel1.Controls.Add(this.txt_Barcode);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txt_TotPrice);
            this.panel1.Controls.Add(this.txt_PriceVal);
            this.panel1.Controls.Add(this.txt_QuantityYard);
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
            // txt_QuantityMeter
            // 
            this.txt_QuantityMeter.Enabled = false;
            this.txt_QuantityMeter.Location = new System.Drawing.Point(226, 26);
            this.txt_QuantityMeter.Name = "txt_QuantityMeter";
            this.txt_QuantityMeter.Size = new System.Drawing.Size(97, 20);
            this.txt_QuantityMeter.TabIndex = 3;
            this.txt_QuantityMeter.TabStop = false;
            this.txt_QuantityMeter.Tag = "1";
            this.txt_QuantityMeter.Text = "0.0";
            this.txt_QuantityMeter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_QuantityMeter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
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
            this.txt_PriceVal.Location = new System.Drawing.Point(123, 26);
            this.txt_PriceVal.Name = "txt_PriceVal";
            this.txt_PriceVal.Size = new System.Drawing.Size(97, 20);
            this.txt_PriceVal.TabIndex = 4;
            this.txt_PriceVal.Tag = "2";
            this.txt_PriceVal.Text = "0.0";
            this.txt_PriceVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_PriceVal.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_PriceVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // txt_QuantityYard
            // 
            this.txt_QuantityYard.Location = new System.Drawing.Point(329, 26);
            this.txt_QuantityYard.Name = "txt_QuantityYard";
            this.txt_QuantityYard.Size = new System.Drawing.Size(91, 20);
            this.txt_QuantityYard.TabIndex = 2;
            this.txt_QuantityYard.Tag = "2";
            this.txt_QuantityYard.Text = "0.0";
            this.txt_QuantityYard.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_QuantityYard.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_QuantityYard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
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
            this.label2.Location = new System.Drawing.Point(226, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 20);
            this.label2.TabIndex = 8;
            this.label2.Text = "الكمية (متر)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L_PriceVal
            // 
            this.L_PriceVal.Location = new System.Drawing.Point(123, 3);
            this.L_PriceVal.Name = "L_PriceVal";
            this.L_PriceVal.Size = new System.Drawing.Size(97, 20);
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
            this.L_QuantityName.Location = new System.Drawing.Point(329, 3);
            this.L_QuantityName.Name = "L_QuantityName";
            this.L_QuantityName.Size = new System.Drawing.Size(91, 20);
            this.L_QuantityName.TabIndex = 9;
            this.L_QuantityName.Text = "الكمية (يارد)";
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
            // YardControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "YardControl";
            this.Size = new System.Drawing.Size(787, 58);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
