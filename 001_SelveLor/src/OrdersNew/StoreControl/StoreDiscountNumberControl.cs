/*
 * Provides one invoice row for an item with a fixed-amount discount. The item is picked through
 * A_Searcher, which fills lbl_ItemId. If the picked item has this control's own type, the numbers
 * are reset. Otherwise the row disposes its searcher and clicks a button named ControlChClick two
 * parents above P2, passing row data in the button's Tag. Quantity, price and discount edits
 * recompute total = quantity × (price − discount), and each total change is reported to
 * OrderClass.Global.OnChildEventOccurs. GetInvoiceDet copies the fields into an InvoicesDet, and
 * Loaded stops the handlers from running during construction and NameAndId.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

using SelveLor.Classes;


using SelveLor.OrdersNew;
using SelveLor.OrdersNew.OrderClass;
using SelveLor;

namespace SelveLor.OrdersNew.StoreControl
{
    public class StoreDiscountNumberControl : UserControl, RInvoiceDets
    {
        /// <summary>
        /// False until the constructor finishes and while NameAndId runs, so text changes made in
        /// code do not recalculate, notify or reroute the row.
        /// </summary>
        Boolean Loaded = false;
        Panel P2;
        private SelveLor.Classes.InvoicesDet InvoiceDet;
        /// <summary>
        /// Key for the item-type cache, the value compared with a picked item's type, and the
        /// ToString result.
        /// </summary>
        string type = "a_storeDiscountNumber";

        A_Searcher MySearcher = null;
        /// <summary>
        /// lbl is the zero-based row index and is shown as lbl + 1. Odd rows use background 9 with
        /// number colour 0, and even rows swap the two. The searcher is created and Loaded set only
        /// after every field is filled.
        /// </summary>
        public StoreDiscountNumberControl(int lbl, Panel P2, SelveLor.Classes.InvoicesDet invDet = null)
        {
            InitializeComponent();
            this.P2 = P2;
            InvoiceDet = invDet;
            InitTypes();
            LoadInvoiceDet();

            lbl_Number.Text = (lbl + 1).ToString();
            if (lbl % 2 != 0)
            {
                Style.ControlsStyle.PanelBackground(panel1, 9);
                lbl_Number.BackColor = Style.ControlsStyle.getColor(0);
            }
            else
            {
                Style.ControlsStyle.PanelBackground(panel1, 0);
                lbl_Number.BackColor = Style.ControlsStyle.getColor(9);
            }
            MySearcher = new A_Searcher(panel1, this.P2, txt_ItemString, lbl_ItemId
        , txt_Barcode, txt_ItemString, "ItemBarCode", 4, 4, 0, false, false, true, false, null, null, null, null);
            Loaded = true;
        }


        /// <summary>
        /// Guarantees InvoiceDet is non-null, so GetInvoiceDet can always write into it.
        /// </summary>
        private void LoadInvoiceDet()
        {
            if (InvoiceDet == null)
            {
                InvoiceDet = new SelveLor.Classes.InvoicesDet();
            }
        }

        /// <summary>
        /// The "0" prefix makes empty text parse as 0, and text that does not parse throws to the
        /// caller. Example: price 10 and discount 2 give Col1 = 2 and Price = 8.
        /// </summary>
        public SelveLor.Classes.InvoicesDet GetInvoiceDet()
        {
            InvoiceDet.Col1 = double.Parse("0" + txt_Disc.Text);
            double d1 = double.Parse("0" + txt_PriceVal.Text);

            d1 -= (InvoiceDet.Col1);
            InvoiceDet.Price = d1;
            InvoiceDet.Quantity = double.Parse("0" + txt_Quantity.Text);
            InvoiceDet.Status = "B";
            InvoiceDet.theItemId = lbl_ItemId.Text;
            return InvoiceDet;
        }

        /// <summary>
        /// The first control of this type loads the ItemsTypes record and caches it in
        /// Global.MyItemTypes, and later controls reuse it. Its Tag1 and Tag2 replace the designer
        /// tags on quantity and price.
        /// </summary>
        private void InitTypes()
        {
            ItemsTypes x = null;
            if (!OrderClass.Global.MyItemTypes.ContainsKey(type))
            {
                x = ItemsTypes.retreiveItemsType(type);
                OrderClass.Global.MyItemTypes.Add(type, x);
            }
            else
                x = OrderClass.Global.MyItemTypes[type];
            txt_Quantity.Tag = x.Tag1;
            txt_PriceVal.Tag = x.Tag2;
        }

        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (Loaded && !string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                // Re-picking an item of this same type only clears the numbers. Any other type
                // packs "row|id|text|type" into the button Tag and clicks it.
                string itemType = Classes.Items.retreiveItemType(lbl_ItemId.Text, null);
                if (type.Equals(itemType))
                {
                    Erase();
                    return;
                }
                MySearcher.Dispose();
                Button CControlChClick = (Button)P2.Parent.Parent.Controls["ControlChClick"];
                CControlChClick.Tag = lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text + "|" + itemType;
                CControlChClick.PerformClick();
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
        /// Loaded is still true here, so each reset raises a recalculation and a total
        /// notification.
        /// </summary>
        private void Erase()
        {
            txt_Quantity.Text = "0.0";
            txt_PriceVal.Text = "0.0";

            txt_Disc.Text = "0.0";
            txt_TotPrice.Text = "0.0";
        }

        /// <summary>
        /// Enter is swallowed and turned into Tab, moving focus forward. This handler is shared by
        /// the item, quantity, discount and price boxes.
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
        /// Shared by quantity, price and discount. Example: quantity 3, price 10 and discount 2
        /// give 3 × 8 = 24. Unparsable input leaves the previous total unchanged.
        /// </summary>
        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            try
            {
                double d1 = double.Parse("0" + txt_PriceVal.Text);

                d1 -= double.Parse("0" + txt_Disc.Text);
                double d = double.Parse("0" + txt_Quantity.Text) * d1;
                txt_TotPrice.Text = d.ToString();
            }
            catch (FormatException) { }
        }

        public override string ToString()
        {
            return type;
        }

        private void txt_TotPrice_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            OrderClass.Global.OnChildEventOccurs(txt_TotPrice.Text, null);
        }

        /// <summary>
        /// There is no "0" prefix here, so an empty total throws. The total box is disabled, so
        /// only code sets it.
        /// </summary>
        public double GetTotalPrice()
        {
            return double.Parse(txt_TotPrice.Text);
        }

        private Panel panel1;
        private Label lbl_Number;
        private Label txt_Barcode;
        private Label label1;
        private TextBox txt_TotPrice;
        private TextBox txt_PriceVal;
        private TextBox txt_Quantity;
        private Label L_TotPrice;
        private Label L_PriceVal;
        private TextBox txt_ItemString;
        private Label L_QuantityName;
        private Label L_ItemName;
        private Label label2;
        private Label lbl_ItemId;
        private TextBox txt_Disc;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 787×58 row with the number at the right. The designer Tag values on quantity
        /// and price are overwritten later by InitTypes.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            lbl_ItemId = new Label();
            txt_Barcode = new Label();
            label1 = new Label();
            txt_TotPrice = new TextBox();
            txt_PriceVal = new TextBox();
            txt_Disc = new TextBox();
            txt_Quantity = new TextBox();
            L_TotPrice = new Label();
            label2 = new Label();
            L_PriceVal = new Label();
            txt_ItemString = new TextBox();
            L_QuantityName = new Label();
            L_ItemName = new Label();
            lbl_Number = new Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(lbl_ItemId);
            panel1.Controls.Add(txt_Barcode);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txt_TotPrice);
            panel1.Controls.Add(txt_PriceVal);
            panel1.Controls.Add(txt_Disc);
            panel1.Controls.Add(txt_Quantity);
            panel1.Controls.Add(L_TotPrice);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(L_PriceVal);
            panel1.Controls.Add(txt_ItemString);
            panel1.Controls.Add(L_QuantityName);
            panel1.Controls.Add(L_ItemName);
            panel1.Controls.Add(lbl_Number);
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(787, 58);
            panel1.TabIndex = 0;
            // 
            // lbl_ItemId
            // 
            lbl_ItemId.Location = new Point(505, 3);
            lbl_ItemId.Name = "lbl_ItemId";
            lbl_ItemId.Size = new Size(177, 20);
            lbl_ItemId.TabIndex = 18;
            lbl_ItemId.TextAlign = ContentAlignment.BottomRight;
            lbl_ItemId.TextChanged += new EventHandler(lbl_ItemId_TextChanged);
            // 
            // txt_Barcode
            // 
            txt_Barcode.BorderStyle = BorderStyle.FixedSingle;
            txt_Barcode.Location = new Point(426, 26);
            txt_Barcode.Name = "txt_Barcode";
            txt_Barcode.Size = new Size(73, 28);
            txt_Barcode.TabIndex = 16;
            txt_Barcode.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            label1.Location = new Point(426, 3);
            label1.Name = "label1";
            label1.Size = new Size(72, 20);
            label1.TabIndex = 15;
            label1.Text = "الصنف";
            label1.TextAlign = ContentAlignment.BottomCenter;
            // 
            // txt_TotPrice
            // 
            txt_TotPrice.Enabled = false;
            txt_TotPrice.Location = new Point(14, 26);
            txt_TotPrice.Name = "txt_TotPrice";
            txt_TotPrice.Size = new Size(103, 20);
            txt_TotPrice.TabIndex = 5;
            txt_TotPrice.Tag = "2";
            txt_TotPrice.Text = "0.0";
            txt_TotPrice.TextAlign = HorizontalAlignment.Center;
            txt_TotPrice.TextChanged += new EventHandler(txt_TotPrice_TextChanged);
            // 
            // txt_PriceVal
            // 
            txt_PriceVal.Location = new Point(123, 26);
            txt_PriceVal.Name = "txt_PriceVal";
            txt_PriceVal.Size = new Size(95, 20);
            txt_PriceVal.TabIndex = 4;
            txt_PriceVal.Tag = "2";
            txt_PriceVal.Text = "0.0";
            txt_PriceVal.TextAlign = HorizontalAlignment.Center;
            txt_PriceVal.TextChanged += new EventHandler(txt_Quantity_TextChanged);
            txt_PriceVal.KeyDown += new KeyEventHandler(txt_ItemString_KeyDown);
            // 
            // txt_Disc
            // 
            txt_Disc.Location = new Point(224, 26);
            txt_Disc.Name = "txt_Disc";
            txt_Disc.Size = new Size(95, 20);
            txt_Disc.TabIndex = 3;
            txt_Disc.Tag = "1";
            txt_Disc.Text = "0.0";
            txt_Disc.TextAlign = HorizontalAlignment.Center;
            txt_Disc.TextChanged += new EventHandler(txt_Quantity_TextChanged);
            txt_Disc.KeyDown += new KeyEventHandler(txt_ItemString_KeyDown);
            // 
            // txt_Quantity
            // 
            txt_Quantity.Location = new Point(325, 26);
            txt_Quantity.Name = "txt_Quantity";
            txt_Quantity.Size = new Size(95, 20);
            txt_Quantity.TabIndex = 2;
            txt_Quantity.Tag = "2";
            txt_Quantity.Text = "0.0";
            txt_Quantity.TextAlign = HorizontalAlignment.Center;
            txt_Quantity.TextChanged += new EventHandler(txt_Quantity_TextChanged);
            txt_Quantity.KeyDown += new KeyEventHandler(txt_ItemString_KeyDown);
            // 
            // L_TotPrice
            // 
            L_TotPrice.Location = new Point(14, 3);
            L_TotPrice.Name = "L_TotPrice";
            L_TotPrice.Size = new Size(103, 20);
            L_TotPrice.TabIndex = 7;
            L_TotPrice.Text = "السعر الكلي";
            L_TotPrice.TextAlign = ContentAlignment.BottomCenter;
            // 
            // label2
            // 
            label2.Location = new Point(224, 3);
            label2.Name = "label2";
            label2.Size = new Size(95, 20);
            label2.TabIndex = 8;
            label2.Text = "الخصم";
            label2.TextAlign = ContentAlignment.BottomCenter;
            // 
            // L_PriceVal
            // 
            L_PriceVal.Location = new Point(123, 3);
            L_PriceVal.Name = "L_PriceVal";
            L_PriceVal.Size = new Size(95, 20);
            L_PriceVal.TabIndex = 8;
            L_PriceVal.Text = "السعر";
            L_PriceVal.TextAlign = ContentAlignment.BottomCenter;
            // 
            // txt_ItemString
            // 
            txt_ItemString.Location = new Point(504, 26);
            txt_ItemString.Name = "txt_ItemString";
            txt_ItemString.Size = new Size(232, 20);
            txt_ItemString.TabIndex = 1;
            txt_ItemString.KeyDown += new KeyEventHandler(txt_ItemString_KeyDown);
            // 
            // L_QuantityName
            // 
            L_QuantityName.Location = new Point(325, 3);
            L_QuantityName.Name = "L_QuantityName";
            L_QuantityName.Size = new Size(95, 20);
            L_QuantityName.TabIndex = 9;
            L_QuantityName.Text = "الكمية";
            L_QuantityName.TextAlign = ContentAlignment.BottomCenter;
            // 
            // L_ItemName
            // 
            L_ItemName.Location = new Point(688, 3);
            L_ItemName.Name = "L_ItemName";
            L_ItemName.Size = new Size(48, 20);
            L_ItemName.TabIndex = 10;
            L_ItemName.Text = "الصنف";
            L_ItemName.TextAlign = ContentAlignment.BottomRight;
            // 
            // lbl_Number
            // 
            lbl_Number.Font = new Font("Tahoma", 9.75f);
            lbl_Number.Location = new Point(742, 0);
            lbl_Number.Name = "lbl_Number";
            lbl_Number.Size = new Size(42, 58);
            lbl_Number.TabIndex = 0;
            lbl_Number.Text = "11";
            lbl_Number.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // StoreDiscountNumberControl
            // 
            BackColor = Color.Transparent;
            Controls.Add(panel1);
            Name = "StoreDiscountNumberControl";
            Size = new Size(787, 58);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
