/*
 * Edits one property-value row: it shows a property's text read-only beside an editable value box
 * and a 1-based row number, and turns the row back into an ItemsPropValue. The constructor loads
 * the property's dumpItemsPropValue into the hidden id labels and the text boxes.
 * getItemsPropValue later reads those same labels back, so the hidden labels carry the ids between
 * loading and saving.
 */
using SelveLor.Classes;
using SelveLor.Style;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace SelveLor.Items.ItemControls
{
        public partial class ItemPropControl : UserControl
        {
                Panel P2;
                ItemsPropValue itemsPropValue; ItemsProp itemsProp;
                /// <summary>
                /// lbl is the zero-based row index, shown plus one (0 gives "1"). The background
                /// shade is 9 when P2 holds an even number of controls at construction time, and 0
                /// otherwise.
                /// </summary>
                public ItemPropControl(int lbl, Panel P2, ItemsProp itemsProp)
                {
                        InitializeComponent(); this.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                        this.P2 = P2; this.itemsProp = itemsProp;
                        // If itemsProp is null, itemsPropValue stays null here and
                        // LoadItemsPropValue replaces it with a new instance.
                        itemsPropValue = itemsProp?.dumpItemsPropValue;
                        LoadItemsPropValue();
                        lbl_Number.Text = (lbl + 1).ToString();
                        if (P2.Controls.Count % 2 == 0)
                                ControlsStyle.PanelBackground(panel1, 9, 4);
                        else ControlsStyle.PanelBackground(panel1, 0, 4);
                }
                /// <summary>
                /// With no stored value, the labels stay empty, so getItemsPropValue later yields
                /// Id 0 and Prop 0.
                /// </summary>
                void LoadItemsPropValue()
                {
                        if (itemsPropValue == null)
                                itemsPropValue = new ItemsPropValue();
                        else
                        {
                                lbl_Id.Text = itemsPropValue.Id.ToString();
                                txt_Value.Text = itemsPropValue.Value.ToString();
                        }
                        if (itemsProp != null)
                        {
                                lbl_PropId.Text = itemsProp.Id.ToString();
                                txt_PropString.Text = itemsProp.prop;
                        }
                        ChangeCursorType();
                }
                /// <summary>
                /// Writes the text into the same object it loaded rather than a copy. An empty
                /// label maps to 0, and any other text must parse as a long.
                /// </summary>
                public ItemsPropValue getItemsPropValue()
                {
                        itemsPropValue.Value = txt_Value.Text;
                        if (string.IsNullOrWhiteSpace(lbl_PropId.Text))
                                itemsPropValue.Prop = 0;
                        else itemsPropValue.Prop = long.Parse(lbl_PropId.Text);
                        if (string.IsNullOrWhiteSpace(lbl_Id.Text))
                                itemsPropValue.Id = 0;
                        else itemsPropValue.Id = long.Parse(lbl_Id.Text);
                        ChangeCursorType();
                        return itemsPropValue;
                }

                /// <summary>
                /// An empty or "0" id marks the value as unsaved, so the row number is left plain.
                /// Any other id shows a hand cursor and a dark gray back.
                /// </summary>
                public void ChangeCursorType()
                {
                        if (lbl_Id.Text.Equals("") || lbl_Id.Text.Equals("0"))
                        {
                                lbl_Number.Cursor = Cursors.Default;
                                lbl_Number.BackColor = Color.Transparent;
                        }
                        else
                        {
                                lbl_Number.Cursor = Cursors.Hand;
                                lbl_Number.BackColor = Color.DarkGray;
                        }
                }
                /// <summary>
                /// Only the label changes here, and the highlight updates on the next
                /// getItemsPropValue or ChangeCursorType call.
                /// </summary>
                public void SetId(string id)
                {
                        lbl_Id.Text = id;
                }
                /// <summary>
                /// Enter moves focus as Tab would. Suppressing the key keeps it from reaching the
                /// text box.
                /// </summary>
                private void txt_Value_KeyDown(object sender, KeyEventArgs e)
                {
                        if (e.KeyCode == Keys.Return)
                        {
                                e.Handled = e.SuppressKeyPress = true;
                                SendKeys.Send("{TAB}");
                        }
                }
        }
}
