/*
 * Each instance is one numbered, striped entry row for items of the "a_storeTax" type, with an
 * item lookup, quantity, price and tax percent. The disabled total box holds quantity × price
 * raised by that percent. A_Searcher is attached to the item box and the id label. A new id either
 * resets the row or hands it over through a ControlChClick button higher up. Every total change
 * goes to Global.OnChildEventOccurs, and GetInvoiceDet copies the current box values into the
 * row's InvoicesDet. Loaded keeps the handlers silent during construction and inside NameAndId.
 */
using System;
using System.Windows.Forms;
using SelveLor.OrdersNew.OrderClass;

namespace SelveLor.OrdersNew.StoreControl
{
    public partial class StoreTaxControl : UserControl, RInvoiceDets
    {
        private Panel P2;
        private Classes.InvoicesDet InvoiceDet;
        private bool Loaded = false;
        private string type = "a_storeTax";
        private Classes.A_Searcher MySearcher = null;

        public StoreTaxControl(int lbl, Panel P2, Classes.InvoicesDet invDet = null)
        {
            InitializeComponent();
            this.P2 = P2;
            this.InvoiceDet = invDet;

            InitTypes();
            // Runs after InitTypes and makes sure InvoiceDet is never null, so GetInvoiceDet
            // always has an object to fill.
            LoadInvoiceDet();
            lbl_Number.Text = (lbl + 1).ToString();
            if (lbl % 2 != 0)
            {
                Style.ControlsStyle.PanelBackground(panel1, 9, 4);
                lbl_Number.BackColor = Style.ControlsStyle.getColor(0, 0);
            }
            else
            {
                Style.ControlsStyle.PanelBackground(panel1, 0, 4);
                lbl_Number.BackColor = Style.ControlsStyle.getColor(9, 0);
            }
            MySearcher = new Classes.A_Searcher(panel1, P2, txt_ItemString, lbl_ItemId, txt_Barcode, txt_ItemString, "ItemBarCode", 4, 4, 0);
            Loaded = true;
        }
        private void LoadInvoiceDet()
        {
            if (InvoiceDet != null)
            {
                
            }
            else
            {
                this.InvoiceDet = new Classes.InvoicesDet();
            }
        }
        public Classes.InvoicesDet GetInvoiceDet()
        {
            // The "0" prefix lets a blank box store as 0, as in the live total.
            InvoiceDet.Col1 = double.Parse("0" + txt_Tax.Text);
            InvoiceDet.Quantity = double.Parse("0" + txt_Quantity.Text);
            InvoiceDet.Price = double.Parse("0" + txt_PriceVal.Text);
            // Status is always "B", and theItemId takes whatever the id label shows, which is
            // empty if no item was picked.
            InvoiceDet.Status = "B";
            InvoiceDet.theItemId = this.lbl_ItemId.Text;
            return InvoiceDet;
        }
       
        private void InitTypes()
        {
            Classes.ItemsTypes iType = null;
            // The item-type record is fetched once per type string and cached in the shared
            // Global.MyItemTypes for later rows.
            if (!SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.ContainsKey(type))
            {
                iType = Classes.ItemsTypes.retreiveItemsType(type);
                SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.Add(type, iType);
            }
            else iType = SelveLor.OrdersNew.OrderClass.Global.MyItemTypes[type];

            txt_Quantity.Tag = iType.Tag1;
            txt_PriceVal.Tag = iType.Tag2;
        }
        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (Loaded && !string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                string t = Classes.Items.retreiveItemType(lbl_ItemId.Text);
                if (type.Equals(t))
                {
                    // The item fits this row, so quantity, price, tax and total all restart at
                    // 0.0.
                    Erase();
                }
                else
                {
                    MySearcher.Dispose();
                    // The cast needs P2's grandparent to hold a Button named ControlChClick; its
                    // Tag carries "row|id|text|type" to the click handler.
                    Button btn = (Button)P2.Parent.Parent.Controls["ControlChClick"];
                    btn.Tag = lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text + "|" + t;
                    btn.PerformClick();
                }
            }
        }
        public void NameAndId(string ItemNAME, string ItemID)
        {
            // Cleared so setting the id below neither erases the row nor starts the type switch.
            Loaded = false;
            txt_ItemString.Enabled = false;
            txt_ItemString.Text = ItemNAME;
            lbl_ItemId.Text = ItemID;
            txt_ItemString.Enabled = true;
            Loaded = true;
        }
        private void Erase()
        {
            txt_Quantity.Text = "0.0";
            txt_PriceVal.Text = "0.0";
            // Each assignment fires the recompute and then the total notification while Loaded is
            // true.
            txt_Tax.Text = "0.0";
            txt_TotPrice.Text = "0.0";
        }
        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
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
            // A box that still fails to parse, such as "-3" becoming "0-3", throws
            // FormatException, which is caught here so the total keeps its previous value.
            try
            {
                double t = 0;
                // With quantity 2, price 10 and tax 15, this gives 20, and the next line adds 0.15
                // × 20 for 23; blank boxes count as 0 through the "0" prefix.
                t = double.Parse("0" + txt_Quantity.Text) * double.Parse("0" + txt_PriceVal.Text);
                t += (double.Parse("0" + txt_Tax.Text) / 100) * t;
                txt_TotPrice.Text = t.ToString();
            }
            catch (FormatException) { }
        }
        public override string ToString()
        {
            return type;
        }
        private void txt_TotPrice_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded)
                return;
            // Fires for each recomputed or erased total, passing the total text and null.
            SelveLor.OrdersNew.OrderClass.Global.OnChildEventOccurs(txt_TotPrice.Text, null);
        }

        public double GetTotalPrice()
        {
            // txt_TotPrice is disabled, and only the recompute and Erase write to it.
            return double.Parse(txt_TotPrice.Text);
        }
    }
}
