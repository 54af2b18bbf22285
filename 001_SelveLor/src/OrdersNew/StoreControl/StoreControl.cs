/*
 * An invoice row for items of type "a_store". An A_Searcher is wired to the name box, the id label
 * and the barcode label, so it fills in the chosen item. Quantity times price gives the row total,
 * and each change to the total is reported through Global.OnChildEventOccurs. If the chosen item
 * belongs to another type, the row passes it on by tagging and clicking the ControlChClick button.
 * GetInvoiceDet copies the entered values into the row's InvoicesDet.
 */
using System;
using System.Windows.Forms;
using SelveLor.Classes;
using MySql.Data.MySqlClient;

using SelveLor.Orders;
using SelveLor.Style;
using SelveLor.OrdersNew.OrderClass;

namespace SelveLor.OrdersNew.StoreControl
{
    public partial class StoreControl : UserControl, RInvoiceDets
    {
        Panel P2; InvoicesDet InvoiceDet;
        /// <summary>
        /// Loaded stays false until the constructor finishes and again while NameAndId runs, so the
        /// text-changed handlers ignore those edits.
        /// </summary>
        bool Loaded = false;
        string type = "a_store";
        A_Searcher MySearcher = null;
        public StoreControl(int lbl, Panel P2, InvoicesDet invDet = null)
        {
            InitializeComponent();
            this.P2 = P2;
            this.InvoiceDet = invDet;
            InitTypes();
            LoadInvoiceDet();
            lbl_Number.Text = (lbl + 1).ToString();


            // lbl is zero-based, and its parity picks the row colours: lbl 3 shows "4" and gets
            // background 9 with a number colour of (0,0).
            if (lbl % 2 != 0)
            {
                ControlsStyle.PanelBackground(panel1, 9, 4); lbl_Number.BackColor = ControlsStyle.getColor(0, 0);
            }
            else { ControlsStyle.PanelBackground(panel1, 0, 4); lbl_Number.BackColor = ControlsStyle.getColor(9, 0); }



            MySearcher = new A_Searcher(panel1, this.P2, txt_ItemString, lbl_ItemId, txt_Barcode, txt_ItemString, "ItemBarCode", 4, 4, 0);
            this.Loaded = true;
        }
        private void LoadInvoiceDet()
        {
            if (this.InvoiceDet == null)
            {
                this.InvoiceDet = new InvoicesDet();
            }
            else
            {
            }
        }
        public InvoicesDet GetInvoiceDet()
        {
            // The "0" prefix turns empty text into 0, and "12.5" becomes "012.5", which is 12.5;
            // text that isn't numeric throws here uncaught.
            InvoiceDet.Quantity = double.Parse("0" + txt_Quantity.Text);
            InvoiceDet.Price = double.Parse("0" + txt_PriceVal.Text);
            InvoiceDet.Status = "B";
            InvoiceDet.theItemId = lbl_ItemId.Text;
            return InvoiceDet;
        }

        private void InitTypes()
        {
            ItemsTypes it = null;
            // Only the first row of this type loads the type with retreiveItemsType; later rows
            // reuse the cached entry, and its Tag1/Tag2 replace the designer's "2" tags.
            if (!SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.ContainsKey(this.type))
            {
                it = ItemsTypes.retreiveItemsType(this.type);
                SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.Add(this.type, it);
            }
            else it = SelveLor.OrdersNew.OrderClass.Global.MyItemTypes[this.type];
            txt_Quantity.Tag = it.Tag1;
            txt_PriceVal.Tag = it.Tag2;
        }
        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {

            if (this.Loaded)
            {
                if (!string.IsNullOrWhiteSpace(lbl_ItemId.Text))
                {
                    string ItemType = Classes.Items.retreiveItemType(lbl_ItemId.Text);
                    // A matching type keeps this row and only resets its amounts; any other type
                    // disposes the searcher and hands the item to the host.
                    if (this.type.Equals(ItemType))
                    {
                        Erase();
                    }
                    else
                    {
                        MySearcher.Dispose();

                        Button B1 = (Button)P2.Parent.Parent.Controls["ControlChClick"];
                        // The message is row|id|name|type, for example "4|17|Bolt|a_storeNote",
                        // and the ControlChClick button must exist two levels above P2.
                        string data = lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text + "|" + ItemType;
                        B1.Tag = data;
                        B1.PerformClick();
                    }
                }
            }
        }

        public void NameAndId(string ItemNAME, string ItemID)
        {
            // Clearing Loaded makes the id change skip the type check, so an item set by code is
            // neither erased nor handed off.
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
            if (!this.Loaded) return;
            // The quantity and price boxes share this handler; quantity 3 and price 2.5 give
            // "7.5", and unparsable input leaves the old total.
            try { txt_TotPrice.Text = (double.Parse("0" + txt_Quantity.Text) * double.Parse("0" + txt_PriceVal.Text)).ToString(); } catch (FormatException) { }

        }

        public override string ToString()
        {
            return type;
        }

        private void txt_TotPrice_TextChanged(object sender, EventArgs e)
        {
            // SelveLor.OrdersNew.OrderClass.Global.OnChildEventOccurs must be assigned before any total changes while Loaded is
            // true, because it is invoked without a null check.
            if (!Loaded) return;
            SelveLor.OrdersNew.OrderClass.Global.OnChildEventOccurs(txt_TotPrice.Text, null);
        }

        public double GetTotalPrice()
        {
            // No "0" prefix is needed here, because the total box is disabled and only ever holds
            // "0.0" or a product formatted by ToString.
            return double.Parse(this.txt_TotPrice.Text);
        }
    }
}
