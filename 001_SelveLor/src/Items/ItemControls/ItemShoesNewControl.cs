/*
 * Edits one shoe-variant row: a size box, a color drop-down, a barcode box and a 1-based row
 * number. The constructor binds the color list, fills the fields from the given ItemShoesNew, and
 * getItemsShoes writes them back into that same object. The hidden lbl_id holds the stored ID,
 * where "0" means unsaved, and the row highlight keys off it. The delete menu on the row number
 * keys off the object's ID instead. A confirmed, successful delete resets the row to unsaved.
 */
using SelveLor.Classes;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace SelveLor.Items.ItemControls
{
        public partial class ItemShoesNewControl : UserControl
        {
                Panel P2;
                ItemShoesNew itemshoes;
                System.Collections.Generic.List<NotesTypes> listnotes;
                /// <summary>
                /// The DataSource must be bound before LoadItemAccounts, because that method sets
                /// SelectedIndex from itemshoes.Color and needs the items already present. Rows are
                /// striped by lbl parity: row 0 gets shade 9 and row 1 gets shade 0.
                /// </summary>
                public ItemShoesNewControl(int lbl, Panel P2, ItemShoesNew itemshoes)
                {
                        InitializeComponent();
                        this.P2 = P2; this.itemshoes = itemshoes;
                        listnotes = GlobalVars.listColors;
                        cmb_Shoes_Color.DataSource = listnotes;
                        cmb_Shoes_Color.DisplayMember = "NotesTypesString";
                        cmb_Shoes_Color.ValueMember = "NotesTypesString";
                        LoadItemAccounts();
                        lbl_Number.Text = (lbl + 1).ToString();
                        if (lbl % 2 == 0)
                                ControlsStyle.PanelBackground(panel1, 9, 4);
                        else ControlsStyle.PanelBackground(panel1, 0, 4);
                }
                /// <summary>
                /// Color is stored as an index into GlobalVars.listColors, so it depends on that
                /// list's order. With a null item, lbl_id keeps its designer default "0".
                /// </summary>
                void LoadItemAccounts()
                {
                        if (itemshoes == null) itemshoes = new ItemShoesNew();
                        else
                        {
                                lbl_id.Text = itemshoes.ID.ToString();
                                txt_Barcode.Text = itemshoes.Barcode;
                                txt_Size.Text = itemshoes.Size.ToString();
                                cmb_Shoes_Color.SelectedIndex = itemshoes.Color;
                        }
                        ChangeCursorType();
                }
                /// <summary>
                /// The ID comes from lbl_id through int.Parse. Size is kept unchanged when the box
                /// is blank or not an integer, so "41a" leaves the previous Size.
                /// </summary>
                public ItemShoesNew getItemsShoes()
                {
                        itemshoes.ID = int.Parse(lbl_id.Text);
                        itemshoes.Barcode = txt_Barcode.Text;
                        itemshoes.Color = cmb_Shoes_Color.SelectedIndex;
                        int size;
                        if (!string.IsNullOrWhiteSpace(txt_Size.Text) && int.TryParse(txt_Size.Text, out size))
                                itemshoes.Size = size;
                        ChangeCursorType();
                        return itemshoes;
                }
                /// <summary>
                /// This runs only after a Yes answer, and the row is cleared only if delete()
                /// returns true. The color selection is left as it was.
                /// </summary>
                void delete_Click(object sender, System.EventArgs e)
                {
                        if (MessageBox.Show("هل تود الحذف فعلاً ؟", "تأكيد حذف", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                                if (itemshoes.delete())
                                {
                                        itemshoes.ID = 0;
                                        lbl_id.Text = "0";
                                        txt_Barcode.Text = "";
                                        txt_Size.Text = "";
                                        ChangeCursorType();
                                }
                        }
                }
                /// <summary>
                /// Wired to MouseDown. Only rows with a nonzero ID get a one-item menu, and it is
                /// assigned to lbl_Number so a later right-click shows it. A new menu is built on
                /// each press.
                /// </summary>
                private void lbl_Number_Click(object sender, MouseEventArgs e)
                {
                        if (itemshoes.ID != 0)
                        {
                                var cms = new ContextMenuStrip();
                                cms.Font = ControlsStyle.coconFont[3];
                                cms.Items.Add("حذف");
                                cms.Items[0].Click += delete_Click;
                                lbl_Number.ContextMenuStrip = cms;
                        }
                }
                /// <summary>
                /// Only the exact text "0" counts as unsaved. Any other text, including empty,
                /// gives the hand cursor and dark gray back.
                /// </summary>
                public void ChangeCursorType()
                {
                        if (lbl_id.Text.Equals("0"))
                        {
                                lbl_Number.Cursor = Cursors.Default;
                                lbl_Number.BackColor = Color.Transparent;
                        }
                        else if (!lbl_id.Text.Equals("0"))
                        {
                                lbl_Number.Cursor = Cursors.Hand;
                                lbl_Number.BackColor = Color.DarkGray;
                        }
                }
                /// <summary>
                /// Only the label changes here, and itemshoes.ID follows on the next getItemsShoes
                /// call.
                /// </summary>
                public void setid(string id)
                {
                        lbl_id.Text = id;
                }
                /// <summary>
                /// Shared by the size and barcode boxes: Enter is turned into Tab, moving to the
                /// next control.
                /// </summary>
                private void txt_ItemStr_KeyDown(object sender, KeyEventArgs e)
                {
                        if (e.KeyCode == Keys.Return)
                        {
                                SendKeys.Send("{TAB}");
                                e.Handled = e.SuppressKeyPress = true;
                        }
                }
        }
}
