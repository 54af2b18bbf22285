/*
 * Shows one numbered invoice row for serial-number items: an item search box, quantity, serial,
 * unit price and a read-only total equal to quantity times price. The constructor lays out the
 * row, loads this type's settings through the shared Global.MyItemTypes cache, stripes the row by
 * its index and attaches an A_Searcher to the name box and the id and barcode labels. When the id
 * label changes to an item of another type, the row hands off to its host by clicking a
 * ControlChClick button. The Loaded flag gates both change handlers.
 */
using SelveLor.Classes;
using SelveLor.OrdersNew.OrderClass;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.OrdersNew.StoreControl
{
    public class SerialNumberControl : UserControl
    {
        private Panel P2;
        private InvoicesDet InvoiceDet;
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
        private TextBox txt_SerialStr;
        private Label label2;
        private Label lbl_ItemId;
        /// <summary>
        /// False while the constructor runs and while NameAndId writes its values, so designer
        /// defaults such as "0.0" trigger neither a total nor a type check.
        /// </summary>
        private bool Loaded = false;
        private IContainer components = null;
        public SerialNumberControl(int lbl, Panel P2, InvoicesDet invDet = null)
        {
            InitializeComponent();
            this.P2 = P2;
            InvoiceDet = invDet;
            InitTypes();
            // lbl is the zero-based row index: row 0 shows "1" and, being even, gets panel style 0
            // with number color 9, while row 1 shows "2" with the colors swapped.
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
            
            // Built before Loaded becomes true because lbl_ItemId_TextChanged disposes it on a
            // type change.
            MySearcher = new A_Searcher(panel1, P2, txt_ItemString, lbl_ItemId, txt_Barcode, txt_ItemString);

            Loaded = true;
        }
        /// <summary>
        /// Key into Global.MyItemTypes, the value compared with a chosen item's type, and the
        /// ToString result.
        /// </summary>
        string type = "a_SerialNumber";
        private A_Searcher MySearcher = null;
        /// <summary>
        /// The item type is cached process-wide in SelveLor.OrdersNew.OrderClass.Global.MyItemTypes, so only the first row of
        /// this type queries it.
        /// </summary>
        private void InitTypes()
        {
            ItemsTypes itemT = null;
            if (!SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.ContainsKey(type))
            {
                itemT = ItemsTypes.retreiveItemsType(type);
                SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.Add(type, itemT);
            }
            else
                itemT = SelveLor.OrdersNew.OrderClass.Global.MyItemTypes[type];

            txt_Quantity.Tag = itemT.Tag1;
            txt_PriceVal.Tag = itemT.Tag2;
        }
        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (Loaded && !string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                string itemType = Classes.Items.retreiveItemType(lbl_ItemId.Text);
                if (type.Equals(itemType))//if there item == this type, then cant change 
                {
                    // Same type keeps the row and clears price, serial and total; the quantity is
                    // left as it is.
                    Erase();
                    return;
                }
                else
                {
                    MySearcher.Dispose();

                    // P2's grandparent must hold a Button named ControlChClick. For row 3 with id
                    // "17", name "Cable" and type "a_Other", the Tag is "3|17|Cable|a_Other".
                    Button btn = (Button)P2.Parent.Parent.Controls["ControlChClick"];
                    btn.Tag = lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text + "|" + itemType;
                    btn.PerformClick();
                }

            }
        }
        public void NameAndId(string ItemNAME, string ItemID)
        {
            // Clearing Loaded stops the id assignment below from running the type check and the
            // hand-off.
            Loaded = false;
            txt_ItemString.Enabled = false;
            txt_ItemString.Text = ItemNAME;
            lbl_ItemId.Text = ItemID;
            txt_ItemString.Enabled = true;
            Loaded = true;
        }
        private void Erase()
        {
            txt_PriceVal.Text = "0.0";
            txt_SerialStr.Text = "";
            txt_TotPrice.Text = "0.0";
        }
        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter acts as Tab, and SuppressKeyPress keeps the key from reaching the box. The
                // name, serial, quantity and price boxes all share this handler.
                e.Handled = e.SuppressKeyPress = true;
                SendKeys.Send("{TAB}");
            }
        }
        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            // Runs for both quantity and price changes. "2" and "1.5" give 3, shown as "3". An
            // empty box counts as 0, and unparsable text leaves the total unchanged.
            try { txt_TotPrice.Text = (double.Parse("0" + txt_Quantity.Text) * double.Parse("0" + txt_PriceVal.Text)).ToString(); } catch (FormatException) { }
        }
        public override string ToString()
        {
            return type;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// txt_TotPrice is disabled, so only the handler sets it. lbl_ItemId's TextChanged is wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            lbl_ItemId = new Label();
            txt_SerialStr = new TextBox();
            txt_Barcode = new Label();
            label1 = new Label();
            txt_TotPrice = new TextBox();
            txt_PriceVal = new TextBox();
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
            panel1.Controls.Add(txt_SerialStr);
            panel1.Controls.Add(txt_Barcode);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txt_TotPrice);
            panel1.Controls.Add(txt_PriceVal);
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
            // txt_SerialStr
            // 
            txt_SerialStr.Location = new Point(226, 26);
            txt_SerialStr.Name = "txt_SerialStr";
            txt_SerialStr.Size = new Size(97, 20);
            txt_SerialStr.TabIndex = 3;
            txt_SerialStr.Tag = "";
            txt_SerialStr.TextAlign = HorizontalAlignment.Center;
            txt_SerialStr.KeyDown += new KeyEventHandler(txt_ItemString_KeyDown);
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
            // 
            // txt_PriceVal
            // 
            txt_PriceVal.Location = new Point(123, 26);
            txt_PriceVal.Name = "txt_PriceVal";
            txt_PriceVal.Size = new Size(97, 20);
            txt_PriceVal.TabIndex = 4;
            txt_PriceVal.Tag = "2";
            txt_PriceVal.Text = "0.0";
            txt_PriceVal.TextAlign = HorizontalAlignment.Center;
            txt_PriceVal.TextChanged += new EventHandler(txt_Quantity_TextChanged);
            txt_PriceVal.KeyDown += new KeyEventHandler(txt_ItemString_KeyDown);
            // 
            // txt_Quantity
            // 
            txt_Quantity.Location = new Point(329, 26);
            txt_Quantity.Name = "txt_Quantity";
            txt_Quantity.Size = new Size(91, 20);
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
            label2.Location = new Point(226, 3);
            label2.Name = "label2";
            label2.Size = new Size(97, 20);
            label2.TabIndex = 8;
            label2.Text = "السيريال";
            label2.TextAlign = ContentAlignment.BottomCenter;
            // 
            // L_PriceVal
            // 
            L_PriceVal.Location = new Point(123, 3);
            L_PriceVal.Name = "L_PriceVal";
            L_PriceVal.Size = new Size(97, 20);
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
            L_QuantityName.Location = new Point(329, 3);
            L_QuantityName.Name = "L_QuantityName";
            L_QuantityName.Size = new Size(91, 20);
            L_QuantityName.TabIndex = 9;
            L_QuantityName.Text = "العدد";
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
            // SerialNumberControl
            // 
            BackColor = Color.Transparent;
            Controls.Add(panel1);
            Name = "SerialNumberControl";
            Size = new Size(787, 58);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
