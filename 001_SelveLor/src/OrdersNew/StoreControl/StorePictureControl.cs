/*
 * Represents one invoice line for items of the "a_storePicture" type. The user picks an item
 * through an A_Searcher bound to the name box, then enters a quantity and a price. The control
 * keeps the total equal to quantity times price and reports each new total to
 * Global.OnChildEventOccurs. If the chosen item has a different type, the row hands off to a
 * "ControlChClick" button two levels above P2. GetInvoiceDet copies the entered values into the
 * held InvoicesDet.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Style;
using System;
using System.Windows.Forms;

namespace SelveLor.OrdersNew.StoreControl
{
    public partial class StorePictureControl : UserControl, RInvoiceDets
    {
        Panel P2;
        InvoicesDet InvoiceDet;

        /// <summary>
        /// While false, the text-changed handlers skip their main work, so setting fields in code
        /// doesn't trigger totals or type checks.
        /// </summary>
        private bool Loaded = false;
        private string type = "a_storePicture";

        A_Searcher MySearcher = null;
        /// <summary>
        /// lbl is the zero-based row index: index 0 shows "1" with panel style 0, and odd indexes
        /// get the alternate colours.
        /// </summary>
        public StorePictureControl(int lbl, Panel P2, InvoicesDet invDet = null)
        {
            InitializeComponent();
            this.P2 = P2;
            InvoiceDet = invDet;

            InitTypes();
            LoadInvoiceDet();

            lbl_Number.Text = (lbl + 1).ToString();

            if (lbl % 2 != 0)
            {

                ControlsStyle.PanelBackground(panel1, 9, 4); lbl_Number.BackColor = ControlsStyle.getColor(0, 0);
            } else
            {

                ControlsStyle.PanelBackground(panel1, 0, 4);
                lbl_Number.BackColor = ControlsStyle.getColor(9, 0);
            }

            MySearcher = new A_Searcher(panel1, this.P2,
                txt_ItemString, lbl_ItemId, txt_Barcode, txt_ItemString, "ItemBarCode", 4, 4);

            Loaded = true;
            txt_ItemString.Focus();
        }
        void LoadInvoiceDet()
        {
            if (InvoiceDet == null)
            {
                InvoiceDet = new InvoicesDet();
                return;
            }

        }

        public SelveLor.Classes.InvoicesDet GetInvoiceDet()
        {
            // The "0" prefix lets an empty box parse as 0; "12.5" becomes "012.5", which is still
            // 12.5.
            InvoiceDet.Price = double.Parse("0" + txt_PriceVal.Text);
            InvoiceDet.Quantity = double.Parse("0" + txt_Quantity.Text);
            InvoiceDet.Status = "B";
            InvoiceDet.theItemId = lbl_ItemId.Text;

            return InvoiceDet;
        }

        void InitTypes()
        {

            SelveLor.Classes.ItemsTypes itemType = null;
            // The item type is cached in a shared dictionary, so each type is read once per
            // session.
            if (!SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.ContainsKey(type))
            {
                itemType = ItemsTypes.retreiveItemsType(type);
                SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.Add(type, itemType);
            }
            else itemType = SelveLor.OrdersNew.OrderClass.Global.MyItemTypes[type];


            txt_Quantity.Tag = itemType.Tag1;
            txt_PriceVal.Tag = itemType.Tag2;


        }
        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (Loaded && !string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                string ItemType = SelveLor.Classes.Items.retreiveItemType(lbl_ItemId.Text);

                // An item of this control's own type only resets quantity, price and total. Any
                // other type disposes the searcher and asks the parent to swap the row.
                if (type.Equals(ItemType))
                {
                    Erase();
                }
                else
                {
                    MySearcher.Dispose();
                    Button CbutChange = (Button)P2.Parent.Parent.Controls["ControlChClick"];
                    // The Tag is formatted as "number|id|name|type", for example
                    // "3|45|Chair|other".
                    CbutChange.Tag = lbl_Number.Text + "|"
                                   + lbl_ItemId.Text
                                   + "|" + txt_ItemString.Text
                                   + "|" + ItemType;
                    CbutChange.PerformClick();

                }
                return;
            }

            // Reached when Loaded is false, as during NameAndId, or when the id is blank; load
            // failures are ignored.
            try
            {
                if (!string.IsNullOrWhiteSpace(lbl_ItemId.Text))
                {
                    this.Img.Load("http://" + GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/items" + Global.Vars.DirPrefix + "/" + lbl_ItemId.Text + "_0.png");
                }
            }
            catch { }
        }

        public void NameAndId(string ItemNAME, string ItemID)
        {

            // Clearing Loaded makes the id change below load the picture instead of running the
            // type check.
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
            txt_TotPrice.Text = "0.0";
        }
        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                // Enter moves focus to the next control, as Tab would.
                SendKeys.Send("{TAB}");
            }
        }

        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            // For example, quantity "2" and price "3.5" give total "7". This change then fires
            // txt_TotPrice_TextChanged.
            try { txt_TotPrice.Text = (double.Parse("0" + txt_Quantity.Text) * double.Parse("0" + txt_PriceVal.Text)).ToString(); } catch (FormatException) { }
        }

        private void Img_Click(object sender, EventArgs e)
        {
            if (Img.Image == null)
            {
                ControlsStyle.StatusBarStyle((Panel)P2.Parent.Parent.Parent, "لا يوجد صورة مدرجة");
                return;
            }

            // The image is shown in the shared "Pic_DispImg" box, sized to cover P2.
            PictureBox pc1 =(PictureBox)P2.Parent.Parent.Controls["Pic_DispImg"];
            pc1.Image = Img.Image;
            pc1.Width = P2.Width;
            pc1.Height = P2.Height;
            pc1.BringToFront();
            pc1.Visible = true;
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
            // Reads the total text that txt_Quantity_TextChanged keeps up to date.
            return double.Parse(txt_TotPrice.Text);
        }
    }
}
