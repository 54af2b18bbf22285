/*
 * One editable row in the stage-2 left list, bound to an OrdersDet: item, quantity, price, unit,
 * color and, for aluminium items, total profile weight. The constructor numbers and stripes the
 * row, then fills it through LoadOrdersDet. Quantity, price and unit edits recompute the total and
 * save through StartProduction once the row is loaded. Choosing a new item in lbl_ItemId resets
 * units, profiles, colors and price. GetOrdersDet writes the fields back, converted by the
 * selected unit. Pic_Open opens the profile or gathering sub-item editor for this row's index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Controls;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Helper24;
using SelveLor.Orders;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;

namespace SelveLor.Itqan2024.Production.Stage2
{
    public partial class Stage2LeftControl : UserControl
    {
        /// <summary>
        /// Set at the end of the constructor; until then SaveItems and lbl_ItemId_TextChanged
        /// return early, so text assigned during construction does not save or reload the item.
        /// </summary>
        private bool loaded = false;

        /// <summary>
        /// i is the zero-based row index; the label shows i + 1, and handlers recover the index by
        /// parsing lbl_Number and subtracting one.
        /// </summary>
        public Stage2LeftControl(int i, Panel P2, OrdersDet odet, StartProduction startProduction)
        {
            InitializeComponent();
            this.P2 = P2;
            this.startProduction = startProduction;
            Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.odet = odet;
            // LoadOrdersDet is async void and is not awaited, so the code after its first await
            // can run after the constructor has returned.
            LoadOrdersDet();
            lbl_Number.Text = (i + 1).ToString();
            // Even and odd rows swap palette entries 9 and 0 between the panel background and the
            // number label.
            if (i % 2 == 0)
            {
                ControlsStyle.PanelBackground(PP, 9, 4);
                lbl_Number.BackColor = ControlsStyle.getColor(0, 0);
            }
            else
            {
                ControlsStyle.PanelBackground(PP, 0, 4);
                lbl_Number.BackColor = ControlsStyle.getColor(9, 0);
            }
            A_Searcher search = new A_Searcher(PP, PP.Parent, txt_Item, lbl_ItemId, lbl_ItemId, lbl_Number, txt_Item, "ItemBarCode24", 4, 4);
            // The icon is read from a relative path and rotated 270 degrees in place.
            Pic_Open.Image = Image.FromFile("SystemFiles/C-Icons/upload-1.png");
            Pic_Open.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
            loaded = true;
        }

        /// <summary>
        /// A null odet is replaced by an empty OrdersDet so GetOrdersDet and the handlers always
        /// have an object to use.
        /// </summary>
        private async void LoadOrdersDet()
        {
            if (odet == null) odet = new OrdersDet();
            else
            {
                // Awaited before the StaticVars.ItemIdType lookup on this item id further down.
                await LoadItemData.AddItemsTypes24RunTime(odet.theItemId, startProduction.form.DB24.cmd24);
                txt_Item.Text = Classes.Items.retreiveItemString(odet.theItemId);
                lbl_ItemId.Text = odet.theItemId;
                // The absolute value is shown, so a negative stored quantity is displayed and
                // later written back as positive.
                txt_Quantity.Text = Math.Abs(odet.Quantity).ToString();
                txt_Price.Text = odet.Price.ToString();
                // Weight is the sum over profiles of |Quantity| × Height × unit weight, e.g. 3 ×
                // 2.0 × 1.5 + 1 × 4.0 × 0.5 = 11.0, shown as "11.0".
                if (StaticVars.ItemIdType[lbl_ItemId.Text].SubItem ==
                    Enums.SubItem.Aluminium) txt_TotWeight.Text = odet.odetProfList
                    .Sum(it => Math.Abs(it.Quantity) * it.Height *
                               SelveLor.Classes.SubItem.retreiveWeight(it.SubItemId, startProduction.form.DB24.cmd24)).ToString("0.0");
                Stage2Fun.LoadUnitEquivalent(startProduction.form, this, odet);
                LoadShoesColorItem(lbl_ItemId.Text);
            }
        }


        public OrdersDet GetOrdersDet()
        {
            odet.theItemId = lbl_ItemId.Text;
            // Prefixing "0" makes an empty box parse as 0; "12.5" becomes "012.5", which is 12.5.
            odet.Quantity = double.Parse("0" + txt_Quantity.Text);
            odet.Price = double.Parse("0" + txt_Price.Text);
            odet.Color = "";
            // With a unit chosen, quantity is multiplied and price divided by unit.Quantity, e.g.
            // 4 units of 12 at 60 become quantity 48 at price 5, keeping the total 240; a zero
            // unit quantity gives price 0.
            if (cmb_Unit.SelectedItem != null)
            {
                var unit = (ItemUnitEquivalent) cmb_Unit.SelectedItem;
                if (unit == null) return null;
                odet.UnitId = unit.Id;
                odet.Quantity = odet.Quantity * unit.Quantity;
                if (unit.Quantity == 0) odet.Price = 0;
                else odet.Price = odet.Price / unit.Quantity;
            }

            // For color-typed items the selected NotesTypesString becomes the color; because Color
            // was emptied above, no separator is added before it.
            if (StaticVars.ItemIdType[odet.theItemId].Color == Enums.Color.Color)
            {
                if (!string.IsNullOrWhiteSpace(odet.Color)) odet.Color += GlobalVars.SEP;
                odet.Color += cmb_Color.SelectedValue.ToString();
            }

            return odet;
        } 

        /// <summary>
        /// Shared by the quantity and price boxes. An unparsable value leaves the total unchanged,
        /// and the save runs either way.
        /// </summary>
        private async void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txt_TotalPrice.Text = (double.Parse("0" + txt_Quantity.Text) * double.Parse("0" + txt_Price.Text))
                    .ToString();
            }
            catch
            {
            }
            await SaveItems();
        }

        /// <summary>
        /// Order is fixed: recolor the left rows by quantity, save them, then flag the form with
        /// isWarning.
        /// </summary>
        private async Task SaveItems()
        {
            if (!loaded) return;
            await Stage2Fun.ReColorByQuantityLeftStage2(startProduction);
            await startProduction.SaveLeftPro();
            startProduction.form.isWarning = true;
        }

        /// <summary>
        /// Shared by txt_Item and txt_Quantity: Enter moves focus as Tab would and the key itself
        /// is suppressed.
        /// </summary>
        private void txt_Quantity_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// On a new item id the row clears its profiles, recording whether any existed, and reloads
        /// units, types and colors.
        /// </summary>
        private async void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (!loaded) return;
            Stage2Fun.LoadUnitEquivalent(startProduction.form, this, null);
            bool containsPROFIL = odet.odetProfList.Count > 0;
            odet.odetProfList.Clear();
            bool finished = false;
            try
            {
                if (!string.IsNullOrWhiteSpace(lbl_ItemId.Text))
                {
                    await StyleProduction.InitTypes(lbl_ItemId.Text, this);
                    await LoadShoesColorItem(lbl_ItemId.Text, true);
                    // A row from a saved order (nonzero theOrderId) with a nonzero price keeps its
                    // price; otherwise the cost price is filled in.
                    if (odet.theOrderId != 0 && double.Parse("0" + txt_Price.Text) != 0)
                    {
                        finished = true;
                    }
                    else
                    {
                        // Setting the price raises txt_Quantity_TextChanged, which saves as well,
                        // before the save below.
                        txt_Price.Text = Stage2Fun.getCostPrice(startProduction.form, lbl_ItemId.Text);
                        if (SelveLor.Classes.Database.GlobalVars.STN) finished = true;
                    }
                }
            }
            catch
            {
            }

            await SaveItems();
            if (finished) return;
            // The removal warning is shown only when the item was cleared and profiles had
            // existed; reaching here sets isWarning again.
            if (containsPROFIL && string.IsNullOrWhiteSpace(lbl_ItemId.Text))
                BeautifulDialog.Show("تحذير", "تم ازالة البروفيلات", DialogType.Warning);
            startProduction.form.isWarning = true;
        }

        /// <summary>
        /// Re-runs StyleProduction.InitTypes for the current item on every resize to a nonzero
        /// size; errors are ignored.
        /// </summary>
        private async void PP_Resize(object sender, EventArgs e)
        {
            try
            {
                if (PP.Width == 0 || PP.Height == 0) return;
                await StyleProduction.InitTypes(lbl_ItemId.Text,
                    this);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only aluminium and gathering items open an editor; the row index passed on is the number
        /// label minus one.
        /// </summary>
        private void Pic_Open_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                if (StaticVars.ItemIdType[lbl_ItemId.Text].SubItem == Enums.SubItem.Aluminium)
                {
                    // When this row has no profiles yet, it offers to copy those of the right-hand
                    // row currently open (RightStage2OpenedIdx) and recomputes the weight with the
                    // same formula used at load.
                    if (odet.odetProfList.Count == 0)
                    {
                        var sourceList =
                            startProduction.RightStage2VScroller
                                .MyControl[startProduction.RightStage2OpenedIdx] as Stage2RightControl;
                        if (sourceList != null)
                        {
                            var defaultList = sourceList.odet.odetProfList;
                            if (defaultList != null && defaultList.Count > 0)
                            {
                                if (BeautifulDialog.Show("رسالة", "تحميل البروفيلات الافتراضية", DialogType.Info)
                                    .GetValueOrDefault())
                                {
                                    odet.odetProfList = OrdersDetProfiles.FromListProf(defaultList);
                                    txt_TotWeight.Text = odet.odetProfList
                                        .Sum(it => Math.Abs(it.Quantity) * it.Height *
                                                   SelveLor.Classes.SubItem.retreiveWeight(it.SubItemId, startProduction.form.DB24.cmd24))
                                        .ToString("0.0");
                                }
                            }
                        }
                    }

                    Stage2Fun.LoadLeftSubItemAlm(startProduction, odet.odetProfList, lbl_ItemId.Text, int.Parse(lbl_Number.Text) - 1);
                }
                else if (StaticVars.ItemIdType[lbl_ItemId.Text].SubItem == Enums.SubItem.Gathering)
                {
                    Stage2Fun.LoadLeftSubItem(startProduction, odetSubItem, lbl_ItemId.Text,
                        int.Parse(lbl_Number.Text) - 1);
                }
            }
        }

        /// <summary>
        /// Saves only when unit equivalents are enabled, the row is loaded and the combo box is
        /// enabled.
        /// </summary>
        private async void cmb_Unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (StaticVars.EnableItemUnitEquivalent && loaded && cmb_Unit.Enabled)
                await SaveItems();
        }

        /// <summary>
        /// prop2 is split on '|': the second part filters the note types and the first is the
        /// default type id, e.g. "7|12" filters by "12" and defaults to 7. An empty filtered list
        /// falls back to all types and clears the default. initialize selects the default or the
        /// first entry; otherwise the stored odet.Color is restored.
        /// </summary>
        public async Task LoadShoesColorItem(string ItemId, bool initialize = false)
        {
            if (StaticVars.ItemIdType[ItemId].Color != Enums.Color.Color) return;
            var item = Classes.Items.retreiveItem(ItemId, startProduction.form.DB24.cmd24);
            var spliter = item?.prop2.Split('|');
            var noteIds = spliter.Length > 1 ? spliter[1] : "";
            var listNotesType = NotesTypes.AllNotesTypes(false, "عرض الكل", noteIds, "", true, startProduction.form.DB24.cmd24);
            if (listNotesType.Count == 0)
            {
                spliter[0] = "";
                listNotesType = NotesTypes.AllNotesTypes(false, "عرض الكل", "", "", true, startProduction.form.DB24.cmd24);
            }

            cmb_Color.DataSource = listNotesType;
            cmb_Color.DisplayMember = "Name";
            cmb_Color.ValueMember = "NotesTypesString";
            // With no entries the combo box is left without a selection.
            if (cmb_Color.Items.Count == 0) return;
            if (initialize)
            {
                try
                {
                    if (!string.IsNullOrWhiteSpace(spliter[0]))
                        cmb_Color.SelectedValue = listNotesType.FirstOrDefault(it1 => it1.NotesTypesID.ToString() == spliter[0])
                            .NotesTypesString;
                    else cmb_Color.SelectedValue = listNotesType[0].NotesTypesString;
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    if (!string.IsNullOrWhiteSpace(odet.Color))
                    {
                        var typecolor = odet.Color;
                        // A stored color containing SEP contributes the part after it, e.g. "A" +
                        // SEP + "B" restores "B"; any other value is used whole.
                        if (typecolor.Contains(GlobalVars.SEP)) typecolor = odet.Color.Split(GlobalVars.SEP)[1];
                        else typecolor = odet.Color;
                        cmb_Color.SelectedValue = typecolor;
                    }
                }
                catch
                {
                }
            }
        }
    }
}
