/*
 * An invoice row for items of type "a_storeNote", which adds a free-text note to the quantity,
 * price and total fields. The item searcher fills the name, id and barcode. A change to quantity
 * or price recomputes the total, and Global.OnChildEventOccurs receives each new total. An item of
 * a different type is handed to the host through the ControlChClick button two levels above P2.
 * The note is stored in Col5 when GetInvoiceDet builds the record.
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
    public partial class StoreNoteControl : UserControl, RInvoiceDets
    {
        Panel P2; InvoicesDet InvoiceDet;
        /// <summary>
        /// While this flag is false, the handlers for the id, quantity, price and total boxes all
        /// return without acting; it turns true only once the constructor has finished.
        /// </summary>
        bool Loaded = false;
        string type = "a_storeNote";
        A_Searcher MySearcher = null;
        public StoreNoteControl(int lbl, Panel P2, InvoicesDet invDet = null)
        {
            InitializeComponent();
            this.P2 = P2;
            this.InvoiceDet = invDet;
            InitTypes();
            LoadInvoiceDet();
            lbl_Number.Text = (lbl + 1).ToString();


            // An even lbl, such as 0 (shown as "1"), gets panel background 0 and number colour
            // (9,0); odd rows swap the pair.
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
            // The note is copied as typed and may be empty; price and quantity parse "0" plus the
            // text, so "" gives 0 and "4" gives 4.
            InvoiceDet.Col5 = txt_Note.Text;
            InvoiceDet.Price = double.Parse("0" + txt_PriceVal.Text);
            InvoiceDet.Quantity = double.Parse("0" + txt_Quantity.Text);

            InvoiceDet.Status = "B";
            InvoiceDet.theItemId = lbl_ItemId.Text;
            return InvoiceDet;
        }

        private void InitTypes()
        {
            ItemsTypes it = null;
            // The type record is fetched once per type name and cached globally; its Tag1 and Tag2
            // then go on the quantity and price boxes.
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
                    // Picking another item of the same type clears quantity, price, note and
                    // total; any other type disposes the searcher before the row number, id, name
                    // and type go to the host.
                    if (this.type.Equals(ItemType))
                    {
                        Erase();
                    }
                    else
                    {
                        MySearcher.Dispose();

                        Button B1 = (Button)P2.Parent.Parent.Controls["ControlChClick"];
                        string data = lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text + "|" + ItemType;
                        B1.Tag = data;
                        B1.PerformClick();
                    }
                }
            }
        }
        public void NameAndId(string ItemNAME, string ItemID)
        {
            // Setting the name and id with Loaded false keeps lbl_ItemId_TextChanged from erasing
            // the row or sending it to the host.
            Loaded = false;
            txt_ItemString.Enabled = false;
            txt_ItemString.Text = ItemNAME;
            lbl_ItemId.Text = ItemID;
            txt_ItemString.Enabled = true;
            Loaded = true;

        }
        private void Erase()
        {
            // Because Loaded is true here, resetting quantity and price reruns the total handler,
            // which reports a total of 0 to the shared callback.
            txt_Quantity.Text = "0.0";
            txt_PriceVal.Text = "0.0";
            txt_Note.Text = "";
            txt_TotPrice.Text = "0.0";
        }

        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            // On Enter, the key is suppressed and a Tab is sent, so focus moves to the next box;
            // the name, quantity, price and note boxes share this handler.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                SendKeys.Send("{TAB}");
            }
        }


        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if (!this.Loaded) return;
            // Example: quantity "2" and price "" give 2 × 0, so the total is "0"; a
            // FormatException keeps the previous total.
            try { txt_TotPrice.Text = (double.Parse("0" + txt_Quantity.Text) * double.Parse("0" + txt_PriceVal.Text)).ToString(); } catch (FormatException) { }

        }

        public override string ToString()
        {
            return type;
        }

        private void txt_TotPrice_TextChanged(object sender, EventArgs e)
        {
            // SelveLor.OrdersNew.OrderClass.Global.OnChildEventOccurs must be set by the screen first, because it is called
            // directly.
            if (!Loaded) return;
            SelveLor.OrdersNew.OrderClass.Global.OnChildEventOccurs(txt_TotPrice.Text, null);
        }

        public double GetTotalPrice()
        {
            // This parses the total without the "0" prefix; that holds because only Erase and the
            // product calculation write to the disabled total box.
            return double.Parse(this.txt_TotPrice.Text);
        }
    }
}
