/*
 * Holds one entry row for a volume-priced item. The constructor builds the controls, loads the
 * field tags for the "a_storeVol" type, makes sure an InvoicesDet exists, colors the row by its
 * index and attaches an item searcher. Editing the length, width, height, price or count
 * recomputes the volume and the total, and each change to the total is reported through a global
 * event. If the user picks an item of a different type, the row passes its details to a container
 * button and clicks it. The Loaded flag keeps the handlers idle during setup and during
 * programmatic updates.
 */
using System;
using System.Windows.Forms;

using SelveLor.Style;

namespace SelveLor.OrdersNew.StoreControl
{
    public partial class StoreVolControl : UserControl , RInvoiceDets
    {
        Panel P2;

        Classes.InvoicesDet InvoiceDet;

        /// <summary>
        /// While false, the TextChanged handlers return at once, so text set by code does not
        /// recompute anything or raise events.
        /// </summary>
        bool Loaded = false;
        /// <summary>
        /// Used as the key into the shared item-type cache, compared with the type of each chosen
        /// item, and returned by ToString.
        /// </summary>
        string type = "a_storeVol";

        Classes.A_Searcher MySearcher = null;

        public StoreVolControl(int lbl, Panel P2, Classes.InvoicesDet invDet = null) 
        {

            {
                InitializeComponent();
                this.P2 = P2;
                InvoiceDet = invDet;
                InitTypes();
                LoadInvoiceDet();

                // The displayed number is one-based, so row index 0 shows "1".
                lbl_Number.Text = (lbl+1).ToString();

                // Odd and even rows swap the panel and number colors, so neighbouring rows look
                // different.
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

                MySearcher = new Classes.A_Searcher(panel1, P2, txt_ItemString, lbl_ItemId
                                          , txt_Barcode, txt_ItemString, "ItemBarCode", 4, 4);
               
                // Loaded becomes true only after the searcher exists and every box holds its
                // initial text.
                Loaded = true;
            }
        }

        private void LoadInvoiceDet()
        {
            if (InvoiceDet == null)
            {
                InvoiceDet = new Classes.InvoicesDet();
            }
        }


        public Classes.InvoicesDet GetInvoiceDet()
        {
            // Prefixing "0" leaves ordinary numbers unchanged, for example "2.5" is read as 02.5,
            // which is 2.5.
            InvoiceDet.Col1 = double.Parse("0" + txt_Length.Text);
            InvoiceDet.Col2 = double.Parse("0" + txt_Width.Text);
            InvoiceDet.Col3 = double.Parse("0" + txt_Height.Text);
            InvoiceDet.Col4 = double.Parse("0" + txt_Quantity.Text);

            // Quantity stored is volume times count, e.g. 2*1*0.5 = 1.0 volume and count 3 gives
            // 3.0. An empty box counts as 0; these parses throw on non-numeric text.
            InvoiceDet.Quantity = double.Parse("0" + txt_Vol.Text) * InvoiceDet.Col4;
            InvoiceDet.Price = double.Parse("0" + txt_PriceVal.Text);

            InvoiceDet.Status = "B";
            InvoiceDet.theItemId = lbl_ItemId.Text;
            return InvoiceDet;
        }
        private void InitTypes()
        {
            //get active type
            Classes.ItemsTypes t = null;
            // The first row of this type loads the tags from storage and caches them globally, and
            // later rows reuse the cached entry.
            if (!OrderClass.Global.MyItemTypes.ContainsKey(type))
            {
                t = Classes.ItemsTypes.retreiveItemsType(type);
                OrderClass.Global.MyItemTypes.Add(type, t);
            }
            else
                t = OrderClass.Global.MyItemTypes[type];

            //set active tags
            txt_Length.Tag = t.Tag1;
            txt_Width.Tag = t.Tag2;
            txt_Height.Tag = t.Tag3;
            txt_Vol.Tag = t.Tag4;
        }

        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (Loaded && !string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                // If the item has this row's type, the numeric boxes are reset for fresh entry.
                // Any other type disposes the searcher and hands the row off to the container.
                string desType = Classes.Items.retreiveItemType(lbl_ItemId.Text, null);
                if (type.Equals(desType))
                {
                    Erase();
                }
                else
                {
                    MySearcher.Dispose();
                    Button controlClick = (Button)P2.Parent.Parent.Controls["ControlChClick"];
                    // The Tag carries the row number, item id, typed text and item type, separated
                    // by '|'.
                    controlClick.Tag = lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text + "|" + desType;
                    controlClick.PerformClick();
                }
            }
        }

        public void NameAndId(string ItemNAME, string ItemID)
        {
            // Clearing Loaded stops the id change below from running the type check and row
            // replacement.
            Loaded = false;
            txt_ItemString.Enabled = false;
            lbl_ItemId.Enabled = false;

            txt_ItemString.Text = ItemNAME;

            lbl_ItemId.Text = ItemID;
            lbl_ItemId.Enabled = true;
            txt_ItemString.Enabled = true;
            Loaded = true;
        }
        private void Erase()
        {
            txt_Quantity.Text = "0.0"; 
            txt_PriceVal.Text = "0.0";
            txt_Length.Text = "0.0";
            txt_Height.Text = "0.0";
            txt_Vol.Text = "0.0";
            txt_Width.Text = "0.0";
            txt_TotPrice.Text = "0.0";
        }

        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter is turned into Tab, so it moves focus to the next box, and suppressing the
                // key stops it from reaching the box itself.
                e.Handled = e.SuppressKeyPress = true;
                SendKeys.Send("{TAB}");
            }
        }

        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if(!Loaded)return;
            double len, wid, hei, vol, price, count;
            // All three dimensions must parse. For example 2, 1.5 and 0.5 give a volume of 1.5,
            // and with price 10 and count 4 the total is 60. If any dimension fails to parse, the
            // volume and total keep their old values.
            if (double.TryParse(txt_Length.Text, out len) && double.TryParse(txt_Width.Text, out wid) && double.TryParse(txt_Height.Text, out hei))
            {
                txt_Vol.Text = (len * wid * hei).ToString();

                if (double.TryParse(txt_Vol.Text, out vol) && 
                    double.TryParse(txt_PriceVal.Text, out price) && double.TryParse(txt_Quantity.Text, out count))
                    txt_TotPrice.Text = (vol * price * count).ToString();
            }
        }

        public override string ToString()
        {
            return type;
        }

        private void txt_TotPrice_TextChanged(object sender, EventArgs e)
        {

            if(!Loaded)return;

            // The total's text is passed as the event's sender argument.
            OrderClass.Global.OnChildEventOccurs(txt_TotPrice.Text, null);

        }

        

        public double GetTotalPrice()
        {
            // This throws if the total text is not numeric.
            return double.Parse(txt_TotPrice.Text);
        }
    }
}
