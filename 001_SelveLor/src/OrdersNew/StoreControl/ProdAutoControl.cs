/*
 * Runs one invoice row in a Windows Forms list: an item search box, quantity, price and a computed
 * total. The constructor builds the controls, applies the cached item type's Tags to the quantity
 * and price boxes, colors the row by its index, then attaches an A_Searcher; only then does Loaded
 * become true, so handlers ignore text set during setup. Editing quantity or price recomputes the
 * total, and each total change is pushed to the shared Global.OnChildEventOccurs callback.
 * Choosing an item of another type hands the row over through a button on an ancestor control.
 * GetInvoiceDet copies the box values into the InvoicesDet record.
 */
using SelveLor.Classes;
using System;
using System.Windows.Forms;
using SelveLor.Itqan2024;
using SelveLor.OrdersNew.OrderClass;
using SelveLor.Style;
using SelveLor.Orders;

namespace SelveLor.OrdersNew.StoreControl
{
    public class ProdAutoControl : UserControl, RInvoiceDets
    {
        Panel P2;
        private InvoicesDet InvoiceDet;
        private Panel panel1;
        private Label lbl_Number;
        private Label L_ItemName;
        private TextBox txt_ItemString;
        private Label lbl_ItemId;
        private TextBox txt_Quantity;
        private Label L_QuantityName;
        private TextBox txt_TotPrice;
        private TextBox txt_PriceVal;
        private Label L_TotPrice;
        private Label L_PriceVal;
        private Label txt_Barcode;
        private Label label1;
        private Label lbl_InvDetId;
        /// <summary>
        /// Gates every TextChanged handler here; it stays false during construction and inside
        /// NameAndId, so text set by code triggers no type check, total or callback.
        /// </summary>
        private bool Loaded=false;
        /// <summary>
        /// Row's item type name: the cache key in InitTypes, the value written to Col6, the type
        /// compared against the chosen item, and the ToString result.
        /// </summary>
        private String type="a_ProdAuto";
        private A_Searcher MySearcher = null;
        private System.ComponentModel.IContainer components = null;
        public ProdAutoControl(int lbl, Panel P2,InvoicesDet invDet = null)
        {
            InitializeComponent();
            this.P2 = P2;
            InvoiceDet = invDet;
            InitTypes();
            LoadInvoiceDet();
            // lbl is zero-based, so lbl 0 shows "1"; odd and even lbl values get swapped panel and
            // number colors, alternating rows.
            lbl_Number.Text = (lbl+1) + "";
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
            MySearcher = new A_Searcher(panel1, this.P2, txt_ItemString, (Control)lbl_ItemId, txt_Barcode, txt_ItemString, "ItemBarCode",4,4,0,false,false,true,false);
            Loaded = true;
        }


        private void LoadInvoiceDet()
        {
            // A record passed in is kept as it is; its values are not copied into the boxes.
            if (InvoiceDet == null)
            {
                InvoiceDet = new InvoicesDet();
            }
            else
            {
              
                
            }
        
        }
        public InvoicesDet GetInvoiceDet()
        {
            // The "0" prefix makes an empty box give 0 and "0.5" become "00.5", which is still
            // 0.5; text that is not a number makes double.Parse throw a FormatException to the
            // caller.
            InvoiceDet.Col4 = double.Parse(lbl_Number.Text);
            InvoiceDet.Col6 = type;
            InvoiceDet.Quantity = double.Parse("0"+ txt_Quantity.Text);
           InvoiceDet.Price = double.Parse("0" + txt_PriceVal.Text);
            InvoiceDet.Status = "B";
            InvoiceDet.theItemId = lbl_ItemId.Text;
            return InvoiceDet;
        }

        private void InitTypes()
        {
            ItemsTypes type1 = null;
            // Item types are cached in SelveLor.OrdersNew.OrderClass.Global.MyItemTypes by type name, so the lookup runs once
            // per type. The Tag values set on the boxes below come from that type.
            if (!SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.ContainsKey(type))
            {
                type1 = ItemsTypes.retreiveItemsType(type);
                SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.Add(type, type1);
            }
            else
                type1 = SelveLor.OrdersNew.OrderClass.Global.MyItemTypes[type];
            txt_Quantity.Tag = type1.Tag1;
            txt_PriceVal.Tag = type1.Tag2;
        }

        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            // When an item id arrives, an item of this row's type resets the numbers through
            // Erase; any other type closes the searcher and passes "number|id|name|type", for
            // example "3|17|X|b", in the Tag of the button named "ControlChClick" found two
            // parents above P2, then clicks it.
            if (Loaded && !string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                String itemtype = Classes.Items.retreiveItemType(lbl_ItemId.Text, null);
                if (type.Equals(itemtype))
                {
                    Erase();
                }
                else
                {
                    MySearcher.Dispose();
                    Button btn = (Button)P2.Parent.Parent.Controls["ControlChClick"];
                    btn.Tag = (lbl_Number.Text) + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text
                                + "|" + itemtype;
                    btn.PerformClick();
                }
            }
        }

        public void NameAndId(String ItemNAME, String ItemID)
        {
            // With Loaded false, setting lbl_ItemId below skips the type check in
            // lbl_ItemId_TextChanged.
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
            txt_Quantity.Text = "0.0";
            txt_TotPrice.Text = "0.0";
        }

        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the item, quantity or price box is turned into Tab so focus moves to the
            // next field; SuppressKeyPress keeps the key out of the box.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                SendKeys.Send("{TAB}");
            }
        }


        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded)
                return;
            // Recomputes the total as quantity times price. The "0" prefix makes an empty box
            // parse as 0, so "" times "2.5" gives 0. Text that still cannot be parsed, such as
            // "-3", which becomes "0-3", leaves the total as it was. Both the quantity box and
            // the price box are wired to this handler.
            try { txt_TotPrice.Text = (double.Parse("0" + txt_Quantity.Text) * double.Parse("0" + txt_PriceVal.Text)) + ""; } catch (FormatException) { }
        }

        public override string ToString()
        {
            return type;
        }

        private void txt_TotPrice_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded)
                return;
            // Sends the total text as the sender with null event args; Erase also triggers this
            // once Loaded is true.
            SelveLor.OrdersNew.OrderClass.Global.OnChildEventOccurs.Invoke(txt_TotPrice.Text, null);
        }

        public double GetTotalPrice()
        {
            // No "0" prefix here; the total box is disabled, so its text comes only from the
            // designer value, Erase or the computed product.
            return double.Parse(txt_TotPrice.Text);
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
            this.lbl_InvDetId = new System.Windows.Forms.Label();
            this.txt_Barcode = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_TotPrice = new System.Windows.Forms.TextBox();
            this.txt_PriceVal = new System.Windows.Forms.TextBox();
            this.txt_Quantity = new System.Windows.Forms.TextBox();
            this.L_TotPrice = new System.Windows.Forms.Label();
            this.lbl_ItemId = new System.Windows.Forms.Label();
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
            this.panel1.Controls.Add(this.lbl_InvDetId);
            this.panel1.Controls.Add(this.txt_Barcode);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txt_TotPrice);
            this.panel1.Controls.Add(this.txt_PriceVal);
            this.panel1.Controls.Add(this.txt_Quantity);
            this.panel1.Controls.Add(this.L_TotPrice);
            this.panel1.Controls.Add(this.lbl_ItemId);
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
            this.txt_TotPrice.Size = new System.Drawing.Size(135, 20);
            this.txt_TotPrice.TabIndex = 4;
            this.txt_TotPrice.Tag = "2";
            this.txt_TotPrice.Text = "0.0";
            this.txt_TotPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_TotPrice.TextChanged += new System.EventHandler(this.txt_TotPrice_TextChanged);
            // 
            // txt_PriceVal
            // 
            this.txt_PriceVal.Location = new System.Drawing.Point(153, 26);
            this.txt_PriceVal.Name = "txt_PriceVal";
            this.txt_PriceVal.Size = new System.Drawing.Size(111, 20);
            this.txt_PriceVal.TabIndex = 3;
            this.txt_PriceVal.Tag = "2";
            this.txt_PriceVal.Text = "0.0";
            this.txt_PriceVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_PriceVal.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_PriceVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // txt_Quantity
            // 
            this.txt_Quantity.Location = new System.Drawing.Point(270, 26);
            this.txt_Quantity.Name = "txt_Quantity";
            this.txt_Quantity.Size = new System.Drawing.Size(111, 20);
            this.txt_Quantity.TabIndex = 2;
            this.txt_Quantity.Tag = "2";
            this.txt_Quantity.Text = "0.0";
            this.txt_Quantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Quantity.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Quantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // L_TotPrice
            // 
            this.L_TotPrice.Location = new System.Drawing.Point(14, 3);
            this.L_TotPrice.Name = "L_TotPrice";
            this.L_TotPrice.Size = new System.Drawing.Size(135, 20);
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
            this.L_PriceVal.Location = new System.Drawing.Point(155, 3);
            this.L_PriceVal.Name = "L_PriceVal";
            this.L_PriceVal.Size = new System.Drawing.Size(109, 20);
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
            // L_QuantityName
            // 
            this.L_QuantityName.Location = new System.Drawing.Point(270, 3);
            this.L_QuantityName.Name = "L_QuantityName";
            this.L_QuantityName.Size = new System.Drawing.Size(111, 20);
            this.L_QuantityName.TabIndex = 1;
            this.L_QuantityName.Text = "الكمية";
            this.L_QuantityName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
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
            // ProdAutoControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "ProdAutoControl";
            this.Size = new System.Drawing.Size(787, 58);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }

}
