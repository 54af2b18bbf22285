/*
 * Each instance is one invoice row for items of the "a_storeTaxbonusPercentage" type. The user
 * picks an item and enters quantity, bonus, price and tax percent. Editing quantity, bonus, price
 * or tax recomputes the total in txt_TotPrice, and each change to the total is reported through
 * Global.OnChildEventOccurs. Picking an item of a different type hands the row off by clicking the
 * ControlChClick button on an ancestor control. When saving, GetInvoiceDet copies the fields into
 * one InvoicesDet object that stays with the row.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.OrdersNew.OrderClass;

namespace SelveLor.OrdersNew.StoreControl
{
    public partial class StoreTaxbonusPercentageControl : UserControl, RInvoiceDets
    {
        Panel P2;
        InvoicesDet InvoiceDet;
        /// <summary>
        /// Stays false until the constructor ends, so the TextChanged handlers ignore values set
        /// while the controls are built.
        /// </summary>
        bool Loaded = false;
        /// <summary>
        /// Used as the cache key in Global.MyItemTypes, compared with the selected item's type, and
        /// returned by ToString.
        /// </summary>
        string type = "a_storeTaxbonusPercentage";
        A_Searcher MySearcher = null;

        public StoreTaxbonusPercentageControl(int lbl, Panel P2, InvoicesDet invDet = null)
        {
            InitializeComponent();

            this.P2 = P2;
            this.InvoiceDet = invDet;

            InitTypes();
            LoadInvoiceDet();

            this.lbl_Number.Text = (lbl + 1).ToString();

            // Odd and even row indexes swap the two color indexes between the panel and the number
            // cell, which stripes consecutive rows.
            if (lbl % 2 != 0)
            {
                Style.ControlsStyle.PanelBackground(panel1, 9, 4);

                this.lbl_Number.BackColor = Style.ControlsStyle.getColor(0, 0);
            }
            else
            {
                Style.ControlsStyle.PanelBackground(panel1, 0, 4);

                this.lbl_Number.BackColor = Style.ControlsStyle.getColor(9, 0);
            }
            
            this.MySearcher = new A_Searcher(panel1, P2, this.txt_ItemString, lbl_ItemId, this.txt_Barcode, this.txt_ItemString, "ItemBarCode", 4, 4, 0, false, false, true, false, null, null, null, null);

            this.Loaded = true;
        }

        /// <summary>
        /// Ensures InvoiceDet is never null so GetInvoiceDet can write into it. An object passed by
        /// the caller is reused, so the caller's instance receives the values.
        /// </summary>
        private void LoadInvoiceDet()
        {
            if (InvoiceDet == null)
            {
                InvoiceDet = new InvoicesDet();
            }
            else
            {

            }
        }

        /// <summary>
        /// txt_TotPrice is parsed without the "0" prefix, so it must hold numeric text, which
        /// txt_Quantity_TextChanged and Erase keep it holding.
        /// </summary>
        public InvoicesDet GetInvoiceDet()
        {
            InvoiceDet.Col2 = double.Parse("0" + txt_Bonus.Text);
            // The bonus is added to the quantity, so the saved quantity covers both paid and free
            // units. An empty box counts as 0; non-numeric text here throws FormatException.
            InvoiceDet.Quantity = double.Parse("0" + txt_Quantity.Text) + InvoiceDet.Col2;

            InvoiceDet.Col1 = double.Parse("0" + txt_Tax.Text);

            double p = double.Parse("0" + txt_PriceVal.Text);
            // The unit price is spread over paid plus bonus units. For example, quantity 10, bonus
            // 2, price 5 and tax 2 give a total of 51.000, so Price is 51/12 = 4.25. If quantity
            // plus bonus is 0, Price becomes infinity or NaN instead of throwing.
            p = (double.Parse(txt_TotPrice.Text) / InvoiceDet.Quantity);

            InvoiceDet.Price = p;
            

            // Keeps the price text as typed, alongside the per-unit Price derived above.
            InvoiceDet.DumpVal = txt_PriceVal.Text;
            InvoiceDet.Status = "B";

            InvoiceDet.theItemId = this.lbl_ItemId.Text;

            return InvoiceDet;
        }

        /// <summary>
        /// Loads the settings for this item type only on first use and caches them globally; later
        /// rows reuse the cached entry. Tag1 and Tag2 replace the Tag values set in the designer.
        /// </summary>
        private void InitTypes()
        {
            ItemsTypes tempo = null;
            if (!SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.ContainsKey(type))
            {
                tempo = ItemsTypes.retreiveItemsType(type);
                SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.Add(type, tempo);
            }
            else
                tempo = SelveLor.OrdersNew.OrderClass.Global.MyItemTypes[type];

            txt_Quantity.Tag = tempo.Tag1;
            txt_PriceVal.Tag = tempo.Tag2;
        }

        /// <summary>
        /// An item of this row's own type clears the numbers for fresh entry. Any other type
        /// disposes the searcher and packs row number, id, name and type into the button's Tag,
        /// separated by "|", before clicking it. For example, row 3 gives "3|17|name|type".
        /// </summary>
        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (this.Loaded && !string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                string ItemType = Classes.Items.retreiveItemType(lbl_ItemId.Text, null);

                if (this.type.Equals(ItemType))
                {
                    Erase();
                }
                else
                {
                    this.MySearcher.Dispose();

                    Button ControlChClick = (Button)this.P2.Parent.Parent.Controls["ControlChClick"];
                    ControlChClick.Tag = lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + this.txt_ItemString.Text + "|" + ItemType;

                    ControlChClick.PerformClick();
                }
            }
        }

        /// <summary>
        /// Clears Loaded during the writes, so setting lbl_ItemId here skips the type check and
        /// handoff in lbl_ItemId_TextChanged.
        /// </summary>
        public void NameAndId(string ItemNAME, string ItemID)
        {
            Loaded = false;

            this.txt_ItemString.Enabled = false;

            this.txt_ItemString.Text = ItemNAME;
            this.lbl_ItemId.Text = ItemID;

            this.txt_ItemString.Enabled = true;

            Loaded = true;
        }

        /// <summary>
        /// Each assignment fires txt_Quantity_TextChanged, which recomputes the total from partly
        /// cleared fields. The last line then sets the total to "0.0".
        /// </summary>
        private void Erase()
        {
            this.txt_Quantity.Text = "0.0";
            this.txt_PriceVal.Text = "0.0";
            this.txt_Bonus.Text = "0.0";
            this.txt_Tax.Text = "0.0";
            this.txt_TotPrice.Text = "0.0";
        }

        /// <summary>
        /// Enter acts like Tab and moves focus to the next field. Suppressing the key press keeps
        /// Enter from reaching the box.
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
        /// Shared by the quantity, price, tax and bonus boxes. A bonus edit also runs it, although
        /// the bonus does not change the total.
        /// </summary>
        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded)
                return;

            // The "0" prefix lets an empty box parse as 0, and ".5" parses as 0.5. A leading minus
            // sign becomes "0-3", which counts as 0.
            double theVal = ParseOrZero("0" + this.txt_PriceVal.Text);

            // The tax is a percentage added to the price. For example, price 5 with tax 2 gives
            // 5.1, and quantity 10 then gives a total of 51.000. Bonus units are not charged.
            theVal += (theVal * (ParseOrZero("0" + this.txt_Tax.Text) / 100.000));

            double TotPrice = ParseOrZero("0" + this.txt_Quantity.Text) * theVal;

            // The result always has three decimals. Writing it fires txt_TotPrice_TextChanged.
            this.txt_TotPrice.Text = TotPrice.ToString("0.000");
        }

        /// <summary>
        /// Returns 0 for any text double.TryParse rejects, so typing never throws here.
        /// </summary>
        private static double ParseOrZero(string s)
        {
            double v;
            return double.TryParse(s, out v) ? v : 0;
        }

        public override string ToString()
        {
            return type;
        }

        private void txt_TotPrice_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded)
                return;

            SelveLor.OrdersNew.OrderClass.Global.OnChildEventOccurs(txt_TotPrice.Text, null);
        }

        /// <summary>
        /// Parses the displayed total directly, so non-numeric text throws.
        /// </summary>
        public double GetTotalPrice()
        {
            return double.Parse(this.txt_TotPrice.Text);
        }
    }
}
