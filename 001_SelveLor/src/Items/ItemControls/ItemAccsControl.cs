/*
 * Binds one ItemAccounts record to a row of text boxes and a hidden id label: it fills them when
 * built, writes them back in getItemAccounts, and marks the row number when an account id is set.
 * InitializeComponent must run before LoadItemAccounts, which writes into those controls.
 */
using SelveLor.Classes;
using SelveLor.Itqan2024;
using SelveLor.Style;
using MySql.Data.MySqlClient;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Items.ItemControls
{
    public partial class ItemAccsControl : UserControl
    {
        //====================================================Globals
        Panel P2;
        ItemAccounts itemaccount;
        //===========================================================
        public ItemAccsControl(int lbl, Panel P2, ItemAccounts itemacc)
        {
            InitializeComponent();
            this.P2 = P2;
            itemaccount = itemacc;
            this.LoadItemAccounts();
            lbl_Number.Text = (lbl + 1).ToString();
            // Rows alternate style by P2's current control count: a count of 4 uses style 9, and 5
            // uses style 0.
            if (this.P2.Controls.Count % 2 == 0) ControlsStyle.PanelBackground(panel1, 9, 4); else ControlsStyle.PanelBackground(panel1, 0, 4);
            A_Searcher aSearcher = new A_Searcher(panel1, this.P2, txt_AccStr,
                lbl_AccId, lbl_AccId, txt_AccStr, "AccountChild", 4, 4, 0, false, false, true, false);
        }
        void LoadItemAccounts()
        {
            // A null record becomes a fresh one so getItemAccounts has an object to fill; the
            // price box then stays blank.
            if (itemaccount == null) itemaccount = new ItemAccounts();
            else txt_price.Text = itemaccount.ItemPrice.ToString();
            lbl_AccId.Text = itemaccount.ItemAccountId;
            txt_AccStr.Text = Classes.Accounts.RetreiveAccountString(itemaccount.ItemAccountId);
            txt_note.Text = itemaccount.ItemNote;
            this.ChangeCursorType();
        }
        public ItemAccounts getItemAccounts()
        {
            // Fills the same instance held since construction, so callers get that object back.
            itemaccount.ItemAccountId = lbl_AccId.Text;
            itemaccount.ItemNote = txt_note.Text;
            // A blank or non-numeric price is saved as 0; any other text goes through double.TryParse.
            double parsedPrice;
            if (string.IsNullOrWhiteSpace(txt_price.Text)) itemaccount.ItemPrice = 0; else itemaccount.ItemPrice = double.TryParse(txt_price.Text, out parsedPrice) ? parsedPrice : 0;
            this.ChangeCursorType();
            return itemaccount;
        }
        /// <summary>
        /// Called after loading and after read-back so the number label always reflects the current
        /// id.
        /// </summary>
        public void ChangeCursorType()
        {
            //===========================This Method To change Cursor type for the Number Label by the Account =================
            //===========================By Assiging BackColor in the Label also
            if (lbl_AccId.Text.Equals(""))
            {
                lbl_Number.Cursor = Cursors.Default;
                lbl_Number.BackColor = Color.Transparent;
            }
            else if (!lbl_AccId.Text.Equals(""))
            {
                lbl_Number.Cursor = Cursors.Hand;
                lbl_Number.BackColor = Color.DarkGray;
            }
        }
        //================================================================================================
    }
}
