/*
 * Each instance is one numbered, striped entry row for items of the "a_storeDate" type, with an
 * item lookup, a date, a quantity and a price, and the disabled total box shows quantity × price.
 * A_Searcher is attached to the item box and the id label. When the id changes, the row looks up
 * the item's type and either clears its values or hands the row over through a ControlChClick
 * button higher up. Every total change is reported through Global.OnChildEventOccurs. Loaded is
 * false during construction and inside NameAndId, which keeps the handlers quiet while the code
 * writes into the boxes itself.
 */
using System;
using System.Windows.Forms;
using SelveLor.OrdersNew.OrderClass;

namespace SelveLor.OrdersNew.StoreControl
{
    public partial class StoreDateControl : UserControl, RInvoiceDets
    {
        private Panel P2;
        private Classes.InvoicesDet InvoiceDet;
        private bool Loaded = false;
        /// <summary>
        /// Used as the key into Global.MyItemTypes, compared with a chosen item's looked-up type,
        /// and returned by ToString.
        /// </summary>
        private string type = "a_storeDate";
        private Classes.A_Searcher MySearcher = null;

        public StoreDateControl(int lbl , Panel P2, Classes.InvoicesDet invDet = null)
        {
            InitializeComponent();
            this.P2 = P2;
            this.InvoiceDet = invDet;
            Style.ControlsStyle.DateTimePicker_LangProblem(txt_Date, "Date");
            InitTypes();
            lbl_Number.Text = (lbl + 1).ToString();
            // lbl is zero-based, so row 0 shows "1"; odd and even rows get opposite panel and
            // number colours.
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
            return InvoiceDet;
        }

        private void InitTypes()
        {
            Classes.ItemsTypes iType = null;
            // The item-type record is fetched once per type string and cached in the shared
            // Global.MyItemTypes, so later rows reuse it.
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
                    // The item belongs to this row's type, so quantity, price and total restart at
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
            // Cleared so the id change below neither erases the row nor starts the type switch.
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
                // Enter moves focus to the next control in tab order, and the key itself never
                // reaches the box.
                SendKeys.Send("{TAB}");
            }
        }
        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded)
                return;
            double q, p;
            // The "0" prefix turns a blank box into 0 and "2.5" into "02.5"; a box that still
            // fails, such as "-3" becoming "0-3", leaves the total unchanged. With 3 and 2.5 the
            // total is 7.5.
            if (!double.TryParse("0" + txt_Quantity.Text, out q) || !double.TryParse("0" + txt_PriceVal.Text, out p))
                return;
            txt_TotPrice.Text = (q * p).ToString();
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

        public double GetTotalPrice()
        {
            return double.Parse(txt_TotPrice.Text);
        }
    }
}
