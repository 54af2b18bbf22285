/*
 * Edits one shoe item row: a quantity box, an item text box, a state checkbox, and either an item
 * id label or a color drop-down. The constructor fills the color list, loads any given ItemsShoes
 * into the controls, numbers and shades the row, and passes the panel, text box and id label to
 * A_Searcher. Each change of the id label's text looks up the item type and switches which
 * controls show. getItemsShoes writes the controls back into the same ItemsShoes object it was
 * built with and returns it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Style;
using SelveLor.Global;
using SelveLor.Classes;
using SelveLor.Welcome.Globals;
using SelveLor.Welcome;
using SelveLor;
using SelveLor.Orders;
using SelveLor.Notes;
using Mysqlx.Crud;

namespace SelveLor.Items.ItemControls
{
    public partial class ItemShoesControl : UserControl
    {

        #region [ للتحكم بالشكل و العرض و البيانات  ]

        #region [ متغيرات و وصول و اسناد ]

        private Panel P2;
        ItemsShoes itemshoes;
        List<Classes.NotesTypes> listnotes;

        #endregion

        #region [ Constructor ]
        public ItemShoesControl(int lbl, Panel P2, ItemsShoes itemshoes)
        {
            InitializeComponent();

            this.P2 = P2;
            this.itemshoes = itemshoes;

            // listnotes is the same List object as GlobalVars.listColors, so the Remove below also
            // drops that entry from the shared list; with no match FirstOrDefault gives null and
            // Remove removes nothing.
            listnotes = SelveLor.Welcome.Globals.GlobalVars.listColors;
            var item = listnotes.FirstOrDefault(it => it.NotesTypesString == "تلقائي");
            listnotes.Remove(item);
            // The data source must be set before LoadItemAccounts, which selects a color item from
            // it.
            cmb_Shoes_Color.DataSource = listnotes;
            cmb_Shoes_Color.DisplayMember = "NotesTypesString";
            cmb_Shoes_Color.ValueMember = "NotesTypesString";



            LoadItemAccounts();

            // lbl is a zero-based row index, so index 0 shows "1".
            lbl_Number.Text = (lbl + 1).ToString();

            // Even rows get style 9 and odd rows style 0, giving alternating row shading.
            if (lbl % 2 == 0)
                ControlsStyle.PanelBackground(panel1, 9, 4);
            else
                ControlsStyle.PanelBackground(panel1, 0, 4);

            A_Searcher SearcherObj = new A_Searcher(panel1, P2, txt_ItemStr, lbl_ItemId, lbl_ItemId, txt_ItemStr, "ItemShoes", 4, 4, 0, false, false, true, false);
        }
        #endregion

        #region [ LoadItemAccounts ]
        private void LoadItemAccounts()
        {
            // A null object means a new, empty row; creating one here lets getItemsShoes always
            // fill and return an object.
            if (itemshoes == null)
            {
                itemshoes = new ItemsShoes();
            }
            else
            {
                txt_quantity.Text = itemshoes.Quantity.ToString();
                txt_ItemStr.Text = Functions.GetVal("ItemString", "Items", "ItemId", itemshoes.theItemId, null);
                Chk_State.Checked = itemshoes.State;
                try
                {
                    // SColor holds a color id as text; long.Parse throws on empty or non-numeric
                    // text, and the empty catch then leaves the drop-down's selection unchanged.
                    var item = listnotes.FirstOrDefault(it => it.NotesTypesID == long.Parse(itemshoes.SColor));
                    if (item != null)
                    {
                        this.cmb_Shoes_Color.SelectedItem = item;
                    }
                    else
                    {
                        this.cmb_Shoes_Color.SelectedIndex = 0;
                    }
                }
                catch { }
            }
            // When this changes the label's text, lbl_ItemId_TextChanged runs and picks which
            // controls are visible.
            lbl_ItemId.Text = itemshoes.theItemId;
            ChangeCursorType();
        }
        #endregion


        #endregion

        #region [ لنقل البيانات الى الخارج]

        #region [ getItemsShoes ]
        public ItemsShoes getItemsShoes()
        {
          
            itemshoes.theItemId = lbl_ItemId.Text;

            // A blank or non-numeric quantity counts as 0. Other text is parsed with the current
            // culture.
            double quantity;
            if (string.IsNullOrWhiteSpace(txt_quantity.Text) || !double.TryParse(this.txt_quantity.Text, out quantity))
                itemshoes.Quantity = 0;
            else
                itemshoes.Quantity = quantity;

            // The color is only taken while the drop-down is visible; otherwise SColor keeps
            // whatever value it was loaded with.
            if (cmb_Shoes_Color.Visible)
            {
                Classes.NotesTypes item = (Classes.NotesTypes)cmb_Shoes_Color.SelectedItem;
                if (item != null)
                {
                    itemshoes.SColor = item.NotesTypesID.ToString();
                }
            }
            itemshoes.State = Chk_State.Checked;

           ChangeCursorType();
            return itemshoes;
        }
        #endregion

        /// <summary>
        /// The row number is shown as clickable (hand cursor, dark gray) only while an item id is
        /// set.
        /// </summary>
        public void ChangeCursorType()
        {
            if (  lbl_ItemId.Text.Equals(""))
            {
                lbl_Number.Cursor = Cursors.Default;
                lbl_Number.BackColor = Color.Transparent;
            }
            else if (!lbl_ItemId.Text.Equals(""))
            {
                lbl_Number.Cursor = Cursors.Hand;
                lbl_Number.BackColor = Color.DarkGray;
            }
        }

        #endregion

        #region [ لتحديث الواجهة بعد اجراءات المستخدم ]
        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                // The type code picks the layout: "a_Shoes_SC" shows the drop-down and lbl_Num,
                // "a_Shoes_C" the drop-down only, "a_Shoes_S" the id label and lbl_Num, and any
                // other type the id label alone.
                string t = Functions.GetVal("Itemtype", "items", "ItemId", lbl_ItemId.Text, null);
                lbl_Num.Visible = false;
                if (t.Equals("a_Shoes_SC"))
                {
                    lbl_ItemId.Visible = false;
                    cmb_Shoes_Color.Visible = true;
                    lbl_Num.Visible = true;
                }
                else if (t.Equals("a_Shoes_C"))
                {
                    lbl_ItemId.Visible = false;
                    cmb_Shoes_Color.Visible = true;
                }
                else
                {
                    cmb_Shoes_Color.Visible = false;
                    lbl_ItemId.Visible = true;
                    if (t.Equals("a_Shoes_S"))

                        lbl_Num.Visible = true;
                }
                ChangeCursorType();
            }
            else
            {
                lbl_ItemId.Visible = true;
                cmb_Shoes_Color.Visible = false;
                lbl_Num.Visible = false;
                ChangeCursorType();
            }

        }
        #endregion

        #region [ لمعالجة الادخال من المستخدم ]
        private void txt_ItemStr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus on as Tab would; suppressing the key press keeps it from
                // reaching the text box. Both text boxes share this handler.
                SendKeys.Send("{TAB}");
                e.Handled = e.SuppressKeyPress = true;
            }

        }
        #endregion

    }
}
