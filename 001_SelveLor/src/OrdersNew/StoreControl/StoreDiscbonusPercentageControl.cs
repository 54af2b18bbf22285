/*
 * Drives one editable invoice row for an item whose type is "a_storeDiscbonusPercentage". Edits to
 * quantity, bonus, discount or price recompute the total, and each total change is reported to
 * `Global.OnChildEventOccurs`. When the searcher sets an item id, a matching type clears the row;
 * any other type hands the row to the button "ControlChClick" so it can be swapped.
 * `GetInvoiceDet` packs the fields into one `InvoicesDet`. The `Loaded` flag keeps the handlers
 * silent while the constructor or `NameAndId` sets values.
 */
using SelveLor.Classes;
using SelveLor.OrdersNew;
using SelveLor.OrdersNew.OrderClass;
using SelveLor.Style;
using MySql.Data.MySqlClient;
using System;
using System.Windows.Forms;

namespace SelveLor.OrdersNew.StoreControl
{
    public partial class StoreDiscbonusPercentageControl : UserControl, RInvoiceDets
    {
        Panel P2;
        /// <summary>
        /// Stays false until the constructor finishes, so text set during setup triggers no
        /// recalculation, event or type check.
        /// </summary>
        private bool Loaded = false;
        InvoicesDet InvoiceDet = null;
        string type = "a_storeDiscbonusPercentage";
        A_Searcher MySearcher = null;

        public StoreDiscbonusPercentageControl(int lbl, Panel P2, InvoicesDet invDet = null)
        {
            InitializeComponent();
            this.P2 = P2;
            InvoiceDet = invDet;
            InitTypes();
            LoadInvoiceDet();
            // The row number shown is one-based: `lbl` 0 displays "1".
            lbl_Number.Text = (lbl + 1).ToString();

            // Odd and even rows get swapped panel and number colours, so neighbouring rows
            // alternate.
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
            MySearcher = new A_Searcher(panel1, this.P2, txt_ItemString, lbl_ItemId, this.txt_Barcode, this.txt_ItemString, "ItemBarCode", 4, 4, 0, false, false, true, false);
            Loaded = true;
        }

        private void LoadInvoiceDet()
        {
            if (InvoiceDet == null)//new form
            {
                InvoiceDet = new InvoicesDet();
            }
        }

        /// <summary>
        /// return the data
        /// </summary>
        public InvoicesDet GetInvoiceDet()
        {
            // Prefixing "0" makes empty text parse as 0 and ".5" as 0.5, but "-5" becomes "0-5"
            // and throws `FormatException`.
            InvoiceDet.Col2 = Double.Parse("0" + txt_Bonus.Text);
            // The stored quantity includes the bonus units.
            InvoiceDet.Quantity = Double.Parse("0" + txt_Quantity.Text) + InvoiceDet.Col2;
            InvoiceDet.Col1 = Double.Parse("0" + txt_Disc.Text);
            double txtPriceVal = Double.Parse("0" + txt_PriceVal.Text);
            // Unit price is the total spread over quantity plus bonus. For example, quantity 10,
            // bonus 2 and total 90 give 90 / 12 = 7.5. With both at zero, the double division
            // yields NaN or infinity.
            txtPriceVal =  Double.Parse(txt_TotPrice.Text) / InvoiceDet.Quantity;
            InvoiceDet.Price = txtPriceVal;
            InvoiceDet.DumpVal = txt_PriceVal.Text;
            InvoiceDet.Status = "B";
            InvoiceDet.theItemId = lbl_ItemId.Text;

            return InvoiceDet;
        }

        void InitTypes()
        {
            ItemsTypes itemType = null;
            // Item kinds are cached in SelveLor.OrdersNew.OrderClass.Global.MyItemTypes, so each kind is fetched only once.
            if (!SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.ContainsKey(type))
            {
                itemType = ItemsTypes.retreiveItemsType(type);
                SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.Add(type, itemType);
            }
            else
                itemType = SelveLor.OrdersNew.OrderClass.Global.MyItemTypes[type];
            // Tags from the cached item type replace the ones the designer set on these two boxes.
            this.txt_Quantity.Tag = itemType.Tag1;
            this.txt_PriceVal.Tag = itemType.Tag2;
        }

        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (Loaded && !String.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                string itemType = Classes.Items.retreiveItemType(lbl_ItemId.Text, null);
                // If the picked item belongs to another type, the searcher is dropped and row
                // number, id, text and type are passed as one "|"-joined tag to the button two
                // parents above `P2`.
                if (type.Equals(itemType))
                    Erase();
                else
                {
                    MySearcher.Dispose();
                    Button theOtherControl = (Button)P2.Parent.Parent.Controls["ControlChClick"];
                    theOtherControl.Tag = lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text + "|" + itemType;
                    theOtherControl.PerformClick();
                }
            }
        }

        public void NameAndId(string ItemNAME, string ItemID)
        {
            // `Loaded` is cleared so setting `lbl_ItemId` does not run the type check.
            Loaded = false;
            txt_ItemString.Enabled = false;
            txt_ItemString.Text = ItemNAME;
            lbl_ItemId.Text = ItemID;
            txt_ItemString.Enabled = true;
            Loaded = true;
        }

        void Erase()
        {
            txt_Quantity.Text = "0.0";
            txt_PriceVal.Text = "0.0";
            txt_Bonus.Text = "0.0";
            txt_Disc.Text = "0.0";
            txt_TotPrice.Text = "0.0";
        }

        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                // Enter is turned into Tab, moving focus to the next field.
                SendKeys.Send("{TAB}");
            }
        }

        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            try
            {
                double PriceVal = Double.Parse("0" + txt_PriceVal.Text);
                // The discount is a percentage: price 20 and discount 10 give 18, and quantity 3
                // gives a total of "54.000". Bad input keeps the previous total.
                PriceVal = PriceVal - (PriceVal * (Double.Parse("0" + txt_Disc.Text) / 100));
                double TotalPrice = Double.Parse("0" + txt_Quantity.Text) * PriceVal;
                txt_TotPrice.Text = TotalPrice.ToString("0.000");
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
            SelveLor.OrdersNew.OrderClass.Global.OnChildEventOccurs(txt_TotPrice.Text, null);
        }

        public double GetTotalPrice()
        {
            // This parses without the "0" prefix, because the text is always "0.0" or written by
            // the recalculation.
            return Double.Parse(txt_TotPrice.Text);
        }
    }
}
