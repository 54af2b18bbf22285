/*
 * One read-only row in the stage-2 right list showing an item with its color and number. It
 * gathers the left-list details whose Col1 equals its zero-based index, and pressing the icon
 * loads them into the left panel and saves. A right click on a gathering item first offers to
 * rebuild them from the gathering formula. ColorSelected marks the number of the selected row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Helper24;
using SelveLor.Style;

namespace SelveLor.Itqan2024.Production.Stage2
{
    public partial class Stage2RightControl : UserControl
    {
        public Stage2RightControl(int i, Panel P2, OrdersDet odet, StartProduction startProduction)
        {
            InitializeComponent();
            this.P2 = P2;
            this.startProduction = startProduction;
            Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.odet = odet;
            LoadItems();
            lbl_Number.Text = (i + 1).ToString();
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

            // FindAll returns a new list, so the Clear and Add calls in Pic_Open_MouseDown change
            // this row's copy and not OrderDetailList itself.
            leftodetList = startProduction.production24.Order2.OrderDetailList.FindAll(it =>
                it.Col1 == int.Parse(lbl_Number.Text) - 1);
            Pic_Open.Image = Image.FromFile("SystemFiles/C-Icons/upload-1.png");
            Pic_Open.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
        }

        private void LoadItems()
        {
            if (odet != null)
            {
                txt_Item.Text = SelveLor.Classes.Items.retreiveItemString(odet.theItemId) + " " + odet.Color;
                lbl_ItemId.Text = odet.theItemId;
            }
        }

        private void txt_Quantity_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        private void Pic_Open_Click(object sender, EventArgs e)
        {
        }

        private async void Pic_Open_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right click on a known gathering item offers the rebuild; ContainsKey guards
            // the lookup for an empty or unknown id.
            if (e.Button == MouseButtons.Right && StaticVars.ItemIdType.ContainsKey(lbl_ItemId.Text) &&
                StaticVars.ItemIdType[lbl_ItemId.Text].SubItem ==
                Enums.SubItem.Gathering)
            {
                var state = BeautifulDialog.Show("رسالة", "نسخ الأصناف من معادلة التجميعي", DialogType.Warning);
                if (state.HasValue && state.Value)
                {
                    leftodetList.Clear();
                    SelveLor.Classes.ItemsGathering.retreiveitemsgathering(lbl_ItemId.Text).ForEach(it =>
                    {
                        // Each formula quantity is scaled by this row's quantity, e.g. 2 per unit
                        // × 5 = 10, and priced at the item's cost price.
                        var leftodet = new SelveLor.Classes.OrdersDet
                        {
                            theItemId = it.theItemId,
                            Quantity = it.Quantity * odet.Quantity,
                            Price = double.Parse(Stage2Fun.getCostPrice(startProduction.form, it.theItemId))
                        };
                        leftodetList.Add(leftodet);
                    });
                    startProduction.form.isWarning = true;
                }
            }

            // Any mouse button on a row with an item loads its left details into the left panel,
            // then saves them.
            if (!string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                Stage2Fun.LoadStage2Left(startProduction, leftodetList, int.Parse(lbl_Number.Text) - 1);
                await startProduction.SaveLeftPro();
            }
        }

        /// <summary>
        /// idx is the selected zero-based row; it gets palette entry 3, and every other row returns
        /// to its parity color.
        /// </summary>
        public void ColorSelected(int idx)
        {
            var id = int.Parse(lbl_Number.Text) - 1;
            if (id == idx) lbl_Number.BackColor = ControlsStyle.getColor(3, 0);
            else if (id % 2 == 0) lbl_Number.BackColor = ControlsStyle.getColor(0, 0);
            else lbl_Number.BackColor = ControlsStyle.getColor(9, 0);
        }
    }
}
