/*
 * A WinForms row for one volume-priced invoice line. The user picks an item through an A_Searcher,
 * then types length, width, height and unit price, and the row computes the volume and total
 * price. The constructor first loads the tags for the "a_Volume" item type, makes sure an
 * InvoicesDet exists, then numbers and colours the row, creates the searcher and only then sets
 * Loaded. Loaded keeps the TextChanged handlers quiet while text is set from code. GetInvoiceDet
 * copies the fields into the InvoicesDet, and every total change is reported through
 * Global.OnChildEventOccurs.
 */
using SelveLor.Classes;
using SelveLor.OrdersNew.OrderClass;
using System;
using System.Windows.Forms;

namespace SelveLor.OrdersNew.StoreControl
{
    public partial class VolumeControl : UserControl, RInvoiceDets
    {
        Panel P2 { get; set; }
        InvoicesDet InvoiceDet { get; set; }
        /// <summary>
        /// lbl is a zero-based row index, shown plus one; for example, lbl 0 shows "1" and takes
        /// the even colouring branch, while lbl 1 shows "2" and takes the odd one.
        /// </summary>
        public VolumeControl(int lbl, Panel P2, InvoicesDet invDet = null)
        {
            InitializeComponent();
            this.P2 = P2;
            this.InvoiceDet = invDet;

            InitTypes();
            LoadInvoiceDet();
            lbl_Number.Text = (lbl + 1) + "";
            if (lbl % 2 != 0)
            {
                SelveLor.Style.ControlsStyle.PanelBackground(panel1, 9, 4);
                lbl_Number.BackColor = SelveLor.Style.ControlsStyle.getColor(0, 0);
            }
            else
            {
                SelveLor.Style.ControlsStyle.PanelBackground(panel1, 0, 4);
                lbl_Number.BackColor = SelveLor.Style.ControlsStyle.getColor(9, 0);
            }
            MySearcher = new A_Searcher(this.panel1, this.P2, txt_ItemString, this.lbl_ItemId, this.txt_Barcode, this.txt_ItemString, "ItemBarCode", 4, 4, 0);
            // Set last, so text set during construction does not start the recalculation or the
            // item-type check.
            Loaded = true;
        }
        private void LoadInvoiceDet()
        {
            if (InvoiceDet == null)
            {
                InvoiceDet = new InvoicesDet();
            }
        }
        /// <summary>
        /// Overwrites and returns the same InvoicesDet on each call; Quantity holds the computed
        /// volume, not a count.
        /// </summary>
        public InvoicesDet GetInvoiceDet()
        {
            InvoiceDet.Col1 = double.Parse("0" + txt_Length.Text);
            InvoiceDet.Col2 = double.Parse("0" + txt_Width.Text);
            InvoiceDet.Col3 = double.Parse("0" + txt_Height.Text);
            // The leading "0" lets an empty size, volume or price parse as zero, e.g. "" gives 0
            // and "12.5" gives "012.5", which is 12.5.
            InvoiceDet.Quantity = double.Parse("0" + txt_Vol.Text);
            InvoiceDet.Price = double.Parse("0" + txt_PriceVal.Text);
            InvoiceDet.Status = "B";
            InvoiceDet.theItemId = lbl_ItemId.Text;
            return InvoiceDet;
        }
        private void InitTypes()
        {
            ItemsTypes myTypeX = null;
            // Item types are fetched once and then cached in SelveLor.OrdersNew.OrderClass.Global.MyItemTypes under the type
            // name.
            if (!SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.ContainsKey(type))
            {

                myTypeX = ItemsTypes.retreiveItemsType(type);
                SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.Add(type, myTypeX);
            }
            else myTypeX = SelveLor.OrdersNew.OrderClass.Global.MyItemTypes[type];
            // These type tags replace the Tag values set in the designer for the size and price
            // boxes.
            this.txt_Length.Tag = myTypeX.Tag1;
            this.txt_Width.Tag = myTypeX.Tag2;
            this.txt_Height.Tag = myTypeX.Tag3;
            this.txt_PriceVal.Tag = myTypeX.Tag4;
        }
        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (Loaded)
                if (!string.IsNullOrWhiteSpace(lbl_ItemId.Text))
                {
                    string ItemType = Classes.Items.retreiveItemType(lbl_ItemId.Text, null);
                    // An item of this row's own type only clears the values. Any other type passes
                    // the row to the button "ControlChClick" found above P2, with a Tag in the
                    // form "rowNumber|itemId|itemText|itemType", and disposes this row's searcher
                    // first.
                    if (this.type.Equals(ItemType))
                    {
                        Erase();
                    }
                    else
                    {
                        MySearcher.Dispose();
                        Button B = (Button)P2.Parent.Parent.Controls["ControlChClick"];
                        B.Tag = lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text + "|" + ItemType;
                        B.PerformClick();
                    }
                }

        }
        public void NameAndId(string ItemNAME, string ItemID)
        {
            // Loaded is cleared while both texts change, so setting lbl_ItemId does not run the
            // item-type check.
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
            txt_Length.Text = "0.0";
            txt_PriceVal.Text = "0.0";
            txt_Width.Text = "0.0";
            txt_Height.Text = "0.0";
            txt_Vol.Text = "0.0";
            txt_TotPrice.Text = "0.0";
        }
        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is suppressed and replaced by a Tab keystroke, so Enter moves focus to the
            // next field.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                SendKeys.Send("{TAB}");
            }
        }
        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            try
            {
                // For example, 2 × 3 × 0.5 gives a volume of 3, and a price of 10 gives a total of
                // 30. Setting txt_TotPrice fires its TextChanged handler, which passes the total
                // on. Non-numeric input throws a FormatException, which is swallowed and leaves
                // the last results in place.
                if (txt_Length.Text != "" && txt_Width.Text != "" && txt_Height.Text != "")
                    txt_Vol.Text = (double.Parse(txt_Length.Text) * double.Parse(txt_Width.Text) * double.Parse(txt_Height.Text)).ToString();
                if (txt_Length.Text != "" && txt_Width.Text != "" && txt_Height.Text != "" && txt_PriceVal.Text != "")
                    txt_TotPrice.Text = (double.Parse(txt_Vol.Text) * double.Parse(txt_PriceVal.Text)).ToString();
            }
            catch (FormatException) { }
        }
        public override string ToString()
        {
            return this.type;
        }
        private void txt_TotPrice_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            SelveLor.OrdersNew.OrderClass.Global.OnChildEventOccurs(txt_TotPrice.Text, null);
        }

        public double GetTotalPrice()
        {
            // Reads the value last written by the volume calculation, or "0.0" after Erase.
            return double.Parse(this.txt_TotPrice.Text);
        }

        /// <summary>
        /// Guards the TextChanged handlers and is false until the constructor ends.
        /// </summary>
        bool Loaded = false;
        string type = "a_Volume";

        /// <summary>
        /// Created in the constructor and disposed when the chosen item belongs to another type.
        /// </summary>
        A_Searcher MySearcher = null;
    }
}
