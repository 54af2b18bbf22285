using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Items.ItemControls
{
    /// <summary>
    /// A row of the item card's production tab (P11, the scroller kind "ItemsProduction"): a material
    /// of the item's recipe (itemsproduction), its number, its unit and the quantity of it that one of
    /// the item takes. Written for this port from the card, which saves getItemsProduction() of its rows.
    /// </summary>
    public class ItemProductionControl : ItemCardRow
    {
        readonly ItemsProduction material;
        public readonly Label lbl_Unit = new Label();
        public readonly TextBox txt_Quantity = new TextBox();

        public ItemProductionControl(int lbl, Panel P2, ItemsProduction material) : base(lbl, 5)
        {
            this.material = material ?? new ItemsProduction();
            if (material != null)
                txt_Quantity.Text = material.Quantity.ToString();
            ControlsStyle.TextBox_Effects(txt_Quantity, "3");
            lbl_Unit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lbl_ItemId.TextChanged += (s, e) => lbl_Unit.Text = lbl_ItemId.Text == "" ? "" : Functions.GetVal("ItemUnit", "items", "ItemId", lbl_ItemId.Text);
            Columns(txt_ItemStr, lbl_ItemId, lbl_Unit, txt_Quantity);
            PickItem(P2, this.material.theItemId, txt_Quantity);
        }

        /// <summary>The material as the row shows it (theItemId "" for an empty row).</summary>
        public ItemsProduction getItemsProduction()
        {
            material.theItemId = lbl_ItemId.Text;
            material.Quantity = Number(txt_Quantity);
            return material;
        }
    }
}
