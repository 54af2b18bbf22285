using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Items.ItemControls
{
    /// <summary>
    /// A row of the item card's accessories tab (P12, the scroller kind "ItemsAccessory"): an item that
    /// goes with the item (itemsaccessory) and its number. Written for this port from the card, which
    /// saves getItemsAccessory() of its rows.
    /// </summary>
    public class ItemAccessoryControl : ItemCardRow
    {
        readonly ItemsAccessory accessory;

        public ItemAccessoryControl(int lbl, Panel P2, ItemsAccessory accessory) : base(lbl, 4)
        {
            this.accessory = accessory ?? new ItemsAccessory();
            Columns(txt_ItemStr, lbl_ItemId);
            PickItem(P2, this.accessory.theItemId, txt_ItemStr);
        }

        /// <summary>The accessory as the row shows it (theItemId "" for an empty row).</summary>
        public ItemsAccessory getItemsAccessory()
        {
            accessory.theItemId = lbl_ItemId.Text;
            accessory.DitemName = txt_ItemStr.Text;
            return accessory;
        }
    }
}
