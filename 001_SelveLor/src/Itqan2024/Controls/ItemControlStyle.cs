using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Style;

namespace SelveLor.Itqan2024.Controls
{
    /// <summary>
    /// The look of an item line: its number and stripe colour, the colour of its status, and the
    /// boxes that its item type shows, laid out from right to left.
    /// </summary>
    public class ItemControlStyle
    {
        readonly ItemControl itemControl;

        public ItemControlStyle(ItemControl itemControl)
        {
            this.itemControl = itemControl;
        }

        /// <summary>
        /// Odd lines and even lines take opposite colours, the number the other one.
        /// </summary>
        public async Task InitColorANumber(int idx)
        {
            itemControl.L_Number.Text = idx.ToString();
            ControlsStyle.PanelBackground(itemControl.PP, idx % 2 != 0 ? 9 : 0, 4);
            LNumberBackColor("B");
        }

        /// <summary>
        /// The line's status: G ready (green), R not ready (red), M partly ready (magenta), else
        /// none.
        /// </summary>
        public void LNumberBackColor(string Status)
        {
            Status = Status ?? "";
            itemControl.L_Number.BackColor = Status.StartsWith("G") ? Color.Green : Status.StartsWith("R") ? Color.Red
                : Status.StartsWith("M") ? Color.Magenta : ControlsStyle.getColor(int.Parse(itemControl.L_Number.Text == "" ? "0" : itemControl.L_Number.Text) % 2 != 0 ? 0 : 9, 0);
        }

        /// <summary>
        /// Shows the boxes of the item's type; a blank line shows the item, quantity, price and
        /// total only.
        /// </summary>
        public async Task InitTypes(string ItemId = "")
        {
            ItemsTypes24 type = string.IsNullOrWhiteSpace(ItemId) || !StaticVars.ItemIdType.ContainsKey(ItemId) ? new ItemsTypes24() : StaticVars.ItemIdType[ItemId] ?? new ItemsTypes24();
            var form = itemControl.form;
            bool buySide = form.opType == OpType.Buy || form.opType == OpType.ReturnSell;
            var show = new Dictionary<Control, bool>
            {
                { itemControl.cmb_Unit, StaticVars.EnableItemUnitEquivalent && ItemId != "" },
                { itemControl.cmb_Color, type.Color == Enums.Color.Color },
                { itemControl.cmb_ShoesType, type.Size == Enums.Size.Size },
                { itemControl.txt_Size, type.Size == Enums.Size.Size },
                { itemControl.txt_Serial, type.Serial == Enums.Serial.Serial || type.Serial == Enums.Serial.SerialWQ },
                { itemControl.cmb_Date, type.IDate == Enums.IDate.Date && !buySide },
                { itemControl.txt_Date, type.IDate == Enums.IDate.Date && buySide },
                { itemControl.txt_TotWeight, type.SubItem == Enums.SubItem.Aluminium },
                { itemControl.txt_Quantity, true },
                { itemControl.txt_Bonus, type.Bonus == Enums.Bonus.Both || type.Bonus.ToString() == form.opType.ToString() },
                { itemControl.txt_PriceVal, true },
                { itemControl.txt_TotPrice, true },
            };
            foreach (var pair in show)
                pair.Key.Visible = pair.Value;
            itemControl.P_OpenProfile.Visible = type.SubItem == Enums.SubItem.Aluminium || type.SubItem == Enums.SubItem.Gathering;
            itemControl.txt_PriceVal.Enabled = !itemControl.SecondGUI;

            int width = itemControl.PP.Width > 0 ? itemControl.PP.Width : itemControl.Width;
            int top = 2, height = 25;
            itemControl.L_Number.Bounds = new Rectangle(width - 34, top, 32, 2 * height + 2);
            int searcher = (int)(width * (StaticVars.ItemSearcherWidth > 0 ? StaticVars.ItemSearcherWidth : 0.25));
            itemControl.txt_ItemString.Bounds = new Rectangle(itemControl.L_Number.Left - searcher - 2, top, searcher, height);
            int right = itemControl.txt_ItemString.Left - 2;
            if (itemControl.P_OpenProfile.Visible)
            {
                itemControl.P_OpenProfile.Bounds = new Rectangle(right - height, top, height, height);
                right = itemControl.P_OpenProfile.Left - 2;
            }
            Control[] boxes = show.Where(it => it.Value).Select(it => it.Key).Reverse().ToArray();
            ControlsStyle.setBoxesBounds(top, height, 2, null, 2, right, null, boxes);

            // The second row: barcode, price note and the notes the type takes.
            var notes = new List<Control> { itemControl.txt_Barcode, itemControl.L_Price };
            itemControl.txt_Note1.Visible = type.Note >= Enums.Notes.Note1;
            itemControl.txt_Note2.Visible = type.Note >= Enums.Notes.Note2;
            itemControl.txt_Note3.Visible = type.Note >= Enums.Notes.Note3;
            notes.AddRange(new Control[] { itemControl.txt_Note1, itemControl.txt_Note2, itemControl.txt_Note3 }.Where(it => it.Visible));
            notes.Reverse();
            ControlsStyle.setBoxesBounds(top + height + 2, height, 2, null, 2, itemControl.L_Number.Left - 2, null, notes.ToArray());
        }
    }
}
