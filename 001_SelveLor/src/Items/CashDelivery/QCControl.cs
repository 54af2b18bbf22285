/*
 * Shows one numbered row of a cash delivery list, backed by either a CashDeliveryItems record
 * (type 2: editable item search, quantities hidden) or a CashDelivery record (item plus program
 * and user quantities). The constructor picks the record, stripes the row, loads the record into
 * the controls and attaches an A_Searcher to the item text and ID controls. The Get methods write
 * the control values back into that same record object. The hidden lbl_Id holds the stored ID, and
 * a blank or "0" ID marks an unsaved row for ChangeColor.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using MySql.Data.MySqlClient;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Items.CashDelivery
{
    public partial class QCControl : UserControl
    {
        public QCControl(int i, Panel P2, object obj,int type)
        {
            InitializeComponent();
            // Any obj that is not CashDeliveryItems is cast to CashDelivery. A null obj leaves
            // both fields null, and the Load method then creates an empty record.
            if (obj is SelveLor.Classes.CashDeliveryItems)
                cashdeliveryitems = (SelveLor.Classes.CashDeliveryItems)obj;
            else
                cashdelivery = (SelveLor.Classes.CashDelivery)obj;

            // The shown number is one-based, so i = 0 displays "1".
            lbl_Number.Text = (i + 1).ToString();

            // The two style indices swap between even and odd rows. ChangeColor later replaces the
            // number's back color set here.
            if (i % 2 == 0)
            {
                ControlsStyle.PanelBackground(panel1, 9, 4);
                lbl_Number.BackColor = ControlsStyle.getColor(0, 0);
            }
            else
            {
                ControlsStyle.PanelBackground(panel1, 0, 4);
                lbl_Number.BackColor = ControlsStyle.getColor(9, 0);
            }
            if(type==2)
            {
                txt_ItemString.ReadOnly = false;
                txt_progquantity.Visible = false;
                txt_userquantity.Visible = false;
                LoadCarDeliveryItems();
            }
            else
            LoadCarDelivery();
            // This runs after the Load step, so the searcher receives controls that already hold
            // the loaded item.
            new A_Searcher(panel1, P2, txt_ItemString, lbl_ItemId, lbl_ItemId, txt_ItemString, "ItemBarCode", 4, 4, 0, false, false, true, false, null, null, null, null);
        }

        void LoadCarDeliveryItems()
        {
            if (cashdeliveryitems == null)
            {
                cashdeliveryitems = new SelveLor.Classes.CashDeliveryItems();
            }
            else
            {
                lbl_Id.Text = cashdeliveryitems.ID.ToString();
                txt_ItemString.Enabled = false;
                lbl_ItemId.Enabled = false;
                txt_ItemString.Text = SelveLor.Classes.Items.retreiveItemString(cashdeliveryitems.itemaccid,null);
                lbl_ItemId.Text = cashdeliveryitems.itemaccid;
                txt_ItemString.Enabled = true;
                lbl_ItemId.Enabled = true;
            }
            // Sets the number's color from lbl_Id: transparent for a new record, gray for a stored
            // one.
            ChangeColor();
        }

        void LoadCarDelivery()
        {
            if (cashdelivery == null)
            {
                cashdelivery = new SelveLor.Classes.CashDelivery();
            }
            else
            {
                lbl_Id.Text = cashdelivery.ID.ToString();
                txt_ItemString.Enabled = false;
                lbl_ItemId.Enabled = false;
                txt_ItemString.Text = SelveLor.Classes.Items.retreiveItemString(cashdelivery.itemaccid,null);
                lbl_ItemId.Text = cashdelivery.itemaccid;
                txt_ItemString.Enabled = true;
                lbl_ItemId.Enabled = true;
                // The quantities are assigned after the item ID. Setting the item ID fires
                // lbl_ItemId_TextChanged, so the stored program quantity replaces anything that
                // handler wrote.
                txt_progquantity.Text = cashdelivery.progquantity;
                txt_userquantity.Text = cashdelivery.userquantity;
            }
            ChangeColor();
        }

        public SelveLor.Classes.CashDelivery GetCashDelivery()
        {
            // A blank ID leaves the record's ID unchanged. Non-numeric text makes long.Parse
            // throw.
            if(!string.IsNullOrWhiteSpace(lbl_Id.Text))
                cashdelivery.ID = long.Parse(lbl_Id.Text);
            cashdelivery.itemaccid = lbl_ItemId.Text;
            cashdelivery.progquantity = txt_progquantity.Text;
            cashdelivery.userquantity = txt_userquantity.Text;
            return cashdelivery;
        }
        /// <summary>
        /// Only the ID and the item are copied back, because type 2 rows hide the quantity boxes.
        /// </summary>
        public SelveLor.Classes.CashDeliveryItems GetCashDeliveryItems()
        {
            if(!string.IsNullOrWhiteSpace(lbl_Id.Text))
                cashdeliveryitems.ID = long.Parse(lbl_Id.Text);
            cashdeliveryitems.itemaccid = lbl_ItemId.Text;
            return cashdeliveryitems;
        }

        public string GetItemId()
        {
            return lbl_ItemId.Text;
        }

        public void ChangeColor()
        {
            if (lbl_Id.Text == "" || lbl_Id.Text=="0")
                lbl_Number.BackColor = Color.Transparent;
            else
                lbl_Number.BackColor = Color.Gray;
        }
        /// <summary>
        /// Enter is turned into Tab, so it moves focus onward. Suppressing the key keeps the Enter
        /// from reaching the text box.
        /// </summary>
        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        public void SetFocus()
        {
            this.txt_ItemString.Focus();
        }

        /// <summary>
        /// This does not call ChangeColor, so the row color updates only when the caller calls it.
        /// </summary>
        public void SetId(string ID)
        {
            lbl_Id.Text = ID;
        }

        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            // This fires only for an unsaved CashDelivery row (ID 0) that shows quantities and has
            // an item. It fills the program quantity with the item's free quantity in the user's
            // default store, formatted with one decimal: 12 becomes "12.0". DefStore must parse as
            // a long.
            if (cashdelivery != null && cashdelivery.ID == 0 && txt_progquantity.Visible && !string.IsNullOrWhiteSpace(lbl_ItemId.Text))
                txt_progquantity.Text = InvoicesDet.FreeQuantityItem(lbl_ItemId.Text, long.Parse(UserParameter.CurrentUser.DefStore), "","","","").ToString("0.0");
        }
    }

}
