/*
 * A single store-note line in an order. It shows a one-based row number on alternating colours and
 * lets an item be searched into lbl_ItemId. It returns an InvoicesDet filled with the note, the
 * price, quantity 1 and status "B". If the chosen item's type is not a_storeNoteC1, the row hands
 * itself over to its host through the ControlChClick button. Every change to the total box is
 * announced through Global.OnChildEventOccurs. The Loaded flag keeps the change handlers quiet
 * while the constructor or NameAndId fills the fields.
 */
using System;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;
using SelveLor.OrdersNew.OrderClass;

namespace SelveLor.OrdersNew.StoreControl
{ 
    partial class StoreNoteC1Control
    {
        Panel P2;
        InvoicesDet InvoiceDet = null;
        private bool Loaded = false;
        String type = "a_storeNoteC1";
        Classes.A_Searcher MySearcher = null;
        /// <summary>
        /// lbl is the zero-based row index, and the label shows lbl + 1. Odd indexes take palette 9
        /// for the panel and 0 for the number, and even indexes take the reverse, so index 0 shows
        /// "1" on background 0. Loaded becomes true only at the end, so the fields set up here
        /// raise no handler work.
        /// </summary>
        public StoreNoteC1Control(int lbl, Panel P2, InvoicesDet invDet = null)
        {
            InitializeComponent();
            this.P2 = P2;
            this.InvoiceDet = invDet;
            this.InitTypes();
            this.LoadInvoiceDet();
            this.lbl_Number.Text = (lbl + 1).ToString();
            if (lbl % 2 != 0)
            {
                ControlsStyle.PanelBackground(this.panel1, 9, 4);
                this.lbl_Number.BackColor = ControlsStyle.getColor(0, 0);
            }
            else
            {
                ControlsStyle.PanelBackground(this.panel1, 0, 4);
                this.lbl_Number.BackColor = ControlsStyle.getColor(9, 0);
            }

            MySearcher = new Classes.A_Searcher(this.panel1, this.P2, this.txt_ItemString, this.lbl_ItemId,
                this.txt_Barcode, this.txt_ItemString, "ItemBarCode", 4, 4, 0,
                false, false, true, false, null, null, null, null);
            this.Loaded = true;
        }

        void LoadInvoiceDet()
        {
            // A missing detail is replaced by a new one, so GetInvoiceDet always has an object to
            // write into. A detail that was passed in is kept and overwritten field by field.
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
            InvoiceDet.Col5 = this.txt_Note.Text;
            // The "0" prefix lets an empty price box parse as 0, and "12.5" becomes "012.5", which
            // is 12.5.
            InvoiceDet.Price = double.Parse("0" + this.txt_PriceVal.Text);
            InvoiceDet.Quantity = 1;
            InvoiceDet.Status = "B";
            InvoiceDet.theItemId = this.lbl_ItemId.Text;
            return InvoiceDet;
        }



        void InitTypes()
        {
            ItemsTypes typC = null;
            // Global.MyItemTypes caches item types by name, so the type is read once and every
            // later row reuses it. Its Tag1 is kept on the price box.
            if (!SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.ContainsKey(type))
            {
                typC = ItemsTypes.retreiveItemsType(type);
                SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.Add(type, typC);
            }
            else typC = SelveLor.OrdersNew.OrderClass.Global.MyItemTypes[type];

            txt_PriceVal.Tag = typC.Tag1;
        }

        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (Loaded && !string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                string get0 = Classes.Items.retreiveItemType(lbl_ItemId.Text, null);

                // An item of this row's own type only clears the price, note and total. Any other
                // type disposes this row's searcher and asks the host to switch the row.
                if (type.Equals(get0))
                {
                    Erase();
                }
                else
                {
                    this.MySearcher.Dispose();
                    // The button is looked up by name on the grandparent of P2. Its Tag carries
                    // "number|id|name|type", so row 3 sends a Tag that starts with "3|".
                    Button btn = (Button)(P2.Parent.Parent.Controls["ControlChClick"]);
                    btn.Tag = (lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text + "|" + get0);
                    btn.PerformClick();
                }
            }
            
        }
        public void NameAndId(string ItemNAME, string ItemID)
        {
            // With Loaded false, setting lbl_ItemId below does not start the type check in
            // lbl_ItemId_TextChanged.
            this.Loaded = false;
            //Name
            this.txt_ItemString.Enabled = false;
            this.txt_ItemString.Text = ItemNAME;
            //id
            lbl_ItemId.Text = ItemID;
            this.txt_ItemString.Enabled = true;
            this.Loaded = true;
        }

        void Erase()
        {
            this.txt_PriceVal.Text = "0.0";
            this.txt_Note.Text = "";
            this.txt_TotPrice.Text = "0.0";
        }

        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter is swallowed and turned into Tab, so the focus moves on to the next field.
                e.Handled = e.SuppressKeyPress = true;
                SendKeys.Send("{TAB}");
            }
        }

        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            // The total simply copies the price, because GetInvoiceDet always fixes the quantity
            // at 1.
            this.txt_TotPrice.Text = this.txt_PriceVal.Text.ToString();
        }

        public override string ToString()
        {
            return type;
        }

        private void txt_TotPrice_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            SelveLor.OrdersNew.OrderClass.Global.OnChildEventOccurs(this.txt_TotPrice.Text, null);
        }
        public double GetTotalPrice()
        {
            // The total box holds "0.0" after Erase, so it parses as 0 then.
            return double.Parse(this.txt_TotPrice.Text);
        }
    }
}
