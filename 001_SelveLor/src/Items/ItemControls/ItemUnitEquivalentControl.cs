using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Items.ItemControls
{
    /// <summary>
    /// A row of the item card's unit equivalents (its tab P7, the scroller kind "ItemUnitEquivalent"):
    /// for each price list the unit's sell price, then the unit's barcode, its quantity (how many of
    /// the item it holds) and its unit, in the widths of the tab's header (ItemsNew's
    /// LoadItemUnitEquivalentPriceHeader: 1 or 2 a price list, 3, 1, 2). Written for this port from
    /// the card, which reads getItemUnitEquivalent() and txt_Barcode of its rows.
    /// </summary>
    public class ItemUnitEquivalentControl : UserControl
    {
        private readonly ItemUnitEquivalent unit;
        private readonly string itemId;
        private readonly List<PriceLists> priceLists = PriceLists.AllPriceLists();
        private readonly List<TextBox> prices = new List<TextBox>();
        public readonly TextBox txt_Barcode = new TextBox();
        public readonly TextBox txt_Quantity = new TextBox();
        public readonly ComboBox cmb_Unit = new ComboBox();

        /// <summary>
        /// Row number index in panel P2 for the unit equivalent iue (null for an empty row); itemId is
        /// the card's item, multibarcode and multiUnit its options, form the card.
        /// </summary>
        public ItemUnitEquivalentControl(int index, Control P2, ItemUnitEquivalent iue, string itemId, bool multibarcode, bool multiUnit, ItemsNew form)
        {
            unit = iue ?? new ItemUnitEquivalent { OrderNum = index + 1 };
            this.itemId = itemId;
            Height = 32;
            BackColor = index % 2 == 0 ? Color.White : Color.WhiteSmoke;
            cmb_Unit.Items.AddRange(ItemUnit.AllItemUnit().ToArray());
            cmb_Unit.Text = unit.ItemUnit ?? "";
            txt_Quantity.Text = iue == null ? "" : unit.Quantity.ToString();
            txt_Barcode.Text = unit.Barcode ?? "";
            ControlsStyle.TextBox_Effects(txt_Quantity, "1");
            foreach (PriceLists pl in priceLists)
            {
                var box = new TextBox();
                ControlsStyle.TextBox_Effects(box, "1");
                ItemsPrices saved = iue == null || string.IsNullOrEmpty(itemId) ? null : ItemsPrices.retreiveItemsPrice(pl.PriceListId, itemId, unit.ItemUnit);
                if (saved != null)
                    box.Text = saved.SellPrice.ToString();
                prices.Add(box);
                Controls.Add(box);
            }
            Controls.AddRange(new Control[] { txt_Barcode, txt_Quantity, cmb_Unit });
            Resize += (s, e) => Arrange();
            Arrange();
        }

        /// <summary>The boxes in the header's shares, from the left: the price lists' prices (last list first), barcode, quantity, unit.</summary>
        private void Arrange()
        {
            var controls = new List<Control>();
            var widths = new List<double>();
            for (int i = priceLists.Count - 1; i >= 0; i--)
            {
                controls.Add(prices[i]);
                widths.Add(priceLists[i].PriceListType.Equals('1') ? 1.05 : 2.05);
            }
            controls.AddRange(new Control[] { txt_Barcode, txt_Quantity, cmb_Unit });
            widths.AddRange(new double[] { 3, 1, 2 });
            ControlsStyle.setBoxesBounds(3, 26, 2, null, 10, Width - 60, widths.ToArray(), controls.ToArray());
        }

        /// <summary>The unit as typed (Id 0 for a new one).</summary>
        public ItemUnitEquivalent getItemUnitEquivalent()
        {
            unit.ItemUnit = cmb_Unit.Text.Trim();
            unit.Quantity = double.TryParse(txt_Quantity.Text, out double q) ? q : 0;
            unit.Barcode = txt_Barcode.Text.Trim();
            unit.theItemId = itemId;
            return unit;
        }

        /// <summary>The unit's sell prices, one a price list.</summary>
        public IEnumerable<ItemsPrices> getItemsPrices()
        {
            string u = cmb_Unit.Text.Trim();
            return priceLists.Select((pl, i) => new ItemsPrices
            {
                PriceListId = pl.PriceListId,
                ItemId = itemId,
                SellPrice = double.TryParse(prices[i].Text, out double p) ? p : 0,
                BuyPrice = 0,
                itemunit = u,
                Equation = ""
            });
        }
    }
}
