using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Helper24;

namespace SelveLor.Itqan2024.Controls
{
    /// <summary>
    /// The menu of an item line's number: the item's quantities in the stores and orders, and its
    /// serials when it has them.
    /// </summary>
    public class ItemToolStripItemManage
    {
        readonly ItemControl itemControl;

        public ItemToolStripItemManage(ItemControl itemControl)
        {
            this.itemControl = itemControl;
        }

        public async Task CreateMenu()
        {
            ContextMenuStrip itemMenu = new ContextMenuStrip();
            itemMenu.Items.Add(Functions.getLangStr("ItemQuantities"), null, (s, e) => new ItemQuantity(itemControl).ShowDialog());
            if (StaticVars.ItemIdType.ContainsKey(itemControl.lbl_ItemId.Text) && StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].Serial != Enums.Serial.None)
                itemMenu.Items.Add(Functions.getLangStr("Serials"), null, (s, e) => new SerialPanel(itemControl).ShowDialog());
            itemControl.L_Number.ContextMenuStrip = itemMenu;
        }

        public async Task RemoveMenu()
        {
            itemControl.L_Number.ContextMenuStrip = null;
        }

    }
}
