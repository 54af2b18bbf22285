/*
 * Acts as one row of an order form for a single item type. The constructor wires a searcher that
 * fills the item name and id, and the Loaded flag keeps the TextChanged handlers quiet until
 * construction ends. Edits to the number boxes recompute the total, and each total change is
 * passed to Global.OnChildEventOccurs. Picking an item of another type hands the row off through a
 * button on an outer form. GetInvoiceDet copies the box values into one InvoicesDet kept for the
 * row's lifetime.
 */
using SelveLor.Classes;
using SelveLor.OrdersNew.OrderClass;
using SelveLor.Orders;
using SelveLor.Style;
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Itqan2024;

namespace SelveLor.OrdersNew.StoreControl
{
    public partial class VegetableMarketControl : UserControl, RInvoiceDets
    {
        private Panel P2;
        /// <summary>
        /// Set false while text is changed in code so that the handlers skip recalculation, type
        /// checks and notifications.
        /// </summary>
        private bool Loaded = false;

        private InvoicesDet InvoiceDet;

        /// <summary>
        /// Key into the shared item-type cache, compared with each chosen item's type and returned
        /// by ToString.
        /// </summary>
        private string type = "a_VegetableMarket";

        A_Searcher MySearcher = null;
        /// <summary>
        /// lbl is the zero-based row index, shown as lbl + 1; odd and even rows get different panel
        /// and number colours.
        /// </summary>
        public VegetableMarketControl(int lbl, Panel P2,    InvoicesDet invDet = null)
        {

            InitializeComponent();
            this.P2 = P2;
            InvoiceDet = invDet;
            InitTypes();

            LoadInvoiceDet();
            lbl_Number.Text = (lbl + 1).ToString();
            if (lbl % 2 != 0)
            {
                SelveLor.Style.ControlsStyle.PanelBackground(panel1, 9, 4);
                lbl_Number.BackColor = ControlsStyle.getColor(0, 0);
             }
            else
            {
                SelveLor.Style.ControlsStyle.PanelBackground(panel1, 0, 4);
                lbl_Number.BackColor = ControlsStyle.getColor(9, 0);
            }
            MySearcher = new A_Searcher(panel1, P2, txt_ItemString, lbl_ItemId, txt_Barcode, txt_ItemString,
                "ItemBarCode", 4, 4, 0, false, false, true
                    );

            Loaded = true;
        }

        private void LoadInvoiceDet()
        {
            if (InvoiceDet == null)
            {
                InvoiceDet = new SelveLor.Classes.InvoicesDet();

            }
        }

        /// <summary>
        /// Writes into the same InvoicesDet on every call and sets Status to "B" each time.
        /// </summary>
        public InvoicesDet GetInvoiceDet()
        {
            InvoiceDet.Col1 = double.Parse("0" + txt_Weight.Text);
            InvoiceDet.Col2 = double.Parse("0" + txt_F.Text);
            InvoiceDet.Col3 = double.Parse("0" + txt_Baladiah.Text);
            InvoiceDet.Col4 = double.Parse(txt_TotPrice.Text);
            
            // The "0" prefix lets an empty box parse as zero, as for the Col fields above.
            InvoiceDet.Quantity = double.Parse("0" + txt_Quantity.Text);
            InvoiceDet.Price = double.Parse("0" + txt_PriceVal.Text);
            InvoiceDet.Status = "B";
            InvoiceDet.theItemId = lbl_ItemId.Text;

            return InvoiceDet;
        }

        private void InitTypes()
        {
            ItemsTypes MyItemType = null;
            // Caches the item type per key in a shared dictionary, so retreiveItemsType runs once
            // per key; its Tag1 and Tag2 replace the designer Tags.
            if (!SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.ContainsKey(type))
            {
                MyItemType = ItemsTypes.retreiveItemsType(type);
                SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.Add(type, MyItemType);
            }
            else
                MyItemType = SelveLor.OrdersNew.OrderClass.Global.MyItemTypes[type];

            txt_Quantity.Tag = MyItemType.Tag1;
            txt_PriceVal.Tag = MyItemType.Tag2;
        }

        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            // An item of this row's type resets the numbers. Any other type disposes the searcher
            // and clicks "ControlChClick" on P2's grandparent, with row number, id, name and type
            // joined by "|" in its Tag; that control must exist there.
            if (Loaded && !string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                String theType = Classes.Items.retreiveItemType(lbl_ItemId.Text);
                if (type.Equals(theType))
                {
                    Erase();
                }
                else
                {
                    MySearcher.Dispose();
                    Button b = (Button)P2.Parent.Parent.Controls["ControlChClick"];
                    b.Tag = lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text + "|" + theType;
                    b.PerformClick();
                }
            }
        }

        public void NameAndId(string ItemNAME, string ItemID)
        {

            // Clearing Loaded stops lbl_ItemId_TextChanged from treating this assignment as a new
            // pick.
            Loaded = false;
            txt_ItemString.Enabled = false;
            txt_ItemString.Text = ItemNAME;
            lbl_ItemId.Text = ItemID;
            txt_ItemString.Enabled = true;

            Loaded = true;

        }

        /// <summary>
        /// When Loaded is true, each assignment fires the recompute and the total notification.
        /// </summary>
        void Erase()
        {

            txt_Quantity.Text = "0.0";
            txt_PriceVal.Text = "0.0";
            txt_F.Text = "0.0";
            txt_Weight.Text = "0.0";
            txt_Baladiah.Text = "0.0";
            txt_TotPrice.Text = "0.0";
        }

        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            // Suppresses the Enter key and sends Tab, so Enter moves focus to the next box.
            if (e.KeyCode == Keys.Return)
            {
                 e.Handled = e.SuppressKeyPress = true;
                SendKeys.Send("{TAB}");

            }
        }

        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            // Shared TextChanged handler for quantity, price, weight, F and the municipal fields,
            // so any edit recomputes the total. It is skipped until the constructor finishes.
            // An empty or non-numeric box counts as zero.
            if (!Loaded) return;
            double Price = ParseOrZero(txt_PriceVal.Text);
            double total = 0;
            // Weight, when nonzero, replaces quantity as the base. Quantity 10, price 2, Baladiah
            // 5, F 0.5, weight 0: total 20 plus 5% of 20 (1) plus 10 × 0.5 (5) gives 26. With
            // weight 3 instead: 6 + 0.3 + 5 = 11.3.
            if (ParseOrZero(txt_Weight.Text) == 0)
            {
                total = ParseOrZero(txt_Quantity.Text) * Price;
                txt_TotPrice.Text = (total + (
                    ParseOrZero(txt_Baladiah.Text) * total / 100 
                    + ParseOrZero(txt_Quantity.Text) * ParseOrZero(txt_F.Text))

                    ).ToString();
            }
            else
            {
                total = ParseOrZero(txt_Weight.Text) * Price;
                txt_TotPrice.Text = (total + ( ParseOrZero(txt_Baladiah.Text) * total / 100
                + ParseOrZero(txt_Quantity.Text) * ParseOrZero(txt_F.Text))).ToString();
            }
        }

        /// <summary>
        /// Returns 0 for empty or non-numeric text, parsed with the current culture.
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
            // Reports every total change made after construction, including the resets from Erase.
            if (!Loaded) return;
            SelveLor.OrdersNew.OrderClass.Global.OnChildEventOccurs(txt_TotPrice.Text, null);
        }

        public Double GetTotalPrice()
        {
            return Double.Parse(txt_TotPrice.Text);
        }
    }
}
