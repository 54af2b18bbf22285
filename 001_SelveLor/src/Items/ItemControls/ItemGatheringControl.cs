using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Items.ItemControls
{
    /// <summary>
    /// A row of the item card's gathering tab (P8, the scroller kind "ItemGathering"): an item that
    /// the gathered item holds, its number, its quantity in it and its price there; the part of a
    /// gathering item (itemsgathering) or, with the option Items-Collecting on another type, of the
    /// item's collecting (itemscollecting): the scroller's objects, collecting and the card's item.
    /// Written for this port from the card, which saves getItemsGathering() or getItemsCollecting()
    /// of its rows.
    /// </summary>
    public class ItemGatheringControl : ItemCardRow
    {
        readonly ItemsGathering part;
        public readonly TextBox txt_Quantity = new TextBox(), txt_Price = new TextBox();

        public ItemGatheringControl(int lbl, Panel P2, ItemsGathering part, bool collecting, string RefItemId) : base(lbl, 6)
        {
            this.part = part ?? new ItemsGathering { RefItemId = RefItemId };
            if (part != null)
            {
                txt_Quantity.Text = part.Quantity.ToString();
                txt_Price.Text = part.Price.ToString();
            }
            ControlsStyle.TextBox_Effects(txt_Quantity, "3");
            ControlsStyle.TextBox_Effects(txt_Price, "2");
            Columns(txt_ItemStr, lbl_ItemId, txt_Quantity, txt_Price);
            PickItem(P2, this.part.theItemId, txt_Quantity);
        }

        public ItemGatheringControl(int lbl, Panel P2, ItemsCollecting part, bool collecting, string RefItemId)
            : this(lbl, P2, part == null ? null : new ItemsGathering { theItemId = part.theItemId, Quantity = part.Quantity, Price = part.Price, RefItemId = part.RefItemId }, collecting, RefItemId)
        {
        }

        /// <summary>The part as the row shows it (theItemId "" for an empty row).</summary>
        public ItemsGathering getItemsGathering()
        {
            part.theItemId = lbl_ItemId.Text;
            part.Quantity = Number(txt_Quantity);
            part.Price = Number(txt_Price);
            return part;
        }

        public ItemsCollecting getItemsCollecting()
        {
            ItemsGathering p = getItemsGathering();
            return new ItemsCollecting { theItemId = p.theItemId, Quantity = p.Quantity, Price = p.Price, RefItemId = p.RefItemId };
        }
    }
}
