using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Items
{
    /// <summary>
    /// A row of the item card's prices' tab (PPrices), 35 pixels high, for one price list: its name,
    /// its description, and the item's sell and buy prices in it (the card's header labels, from
    /// the right: price list, details, sell price, buy price). Written for this port from the card,
    /// which makes a row a price list and saves getItemsPrices() of each.
    /// </summary>
    public class PriceListInfo : UserControl
    {
        private readonly PriceLists priceList;
        private readonly string itemId;
        private readonly string itemUnit;
        private readonly Label lblName = new Label();
        private readonly Label lblDesc = new Label();
        public readonly TextBox txt_SellPrice = new TextBox();
        public readonly TextBox txt_BuyPrice = new TextBox();
        private string equation = "";

        /// <summary>
        /// The row of price list pl for the item itemId: row is its number from 1 (rows alternate
        /// their shade); itemUnit is the unit the prices are for ("" for the item itself); the
        /// prices already saved are shown. form, decimals, itemType and add are what the card knows
        /// of itself and are kept for the row's use (the prices are typed the same for every type).
        /// </summary>
        public PriceListInfo(ItemsNew form, PriceLists pl, string itemId, int row, string itemUnit, int decimals, string itemType, bool add)
        {
            priceList = pl;
            this.itemId = itemId;
            this.itemUnit = itemUnit ?? "";
            Height = 35;
            RightToLeft = RightToLeft.Yes;
            BackColor = row % 2 == 0 ? Color.WhiteSmoke : Color.White;
            lblName.Text = pl.PriceListString;
            lblDesc.Text = pl.PriceListDesc;
            foreach (Label l in new[] { lblName, lblDesc })
            {
                l.AutoSize = false;
                l.TextAlign = ContentAlignment.MiddleCenter;
            }
            ControlsStyle.TextBox_Effects(txt_SellPrice, "1");
            ControlsStyle.TextBox_Effects(txt_BuyPrice, "1");
            Controls.AddRange(new Control[] { lblName, lblDesc, txt_SellPrice, txt_BuyPrice });
            ItemsPrices saved = string.IsNullOrEmpty(itemId) ? null : ItemsPrices.retreiveItemsPrice(pl.PriceListId, itemId, this.itemUnit);
            if (saved != null)
            {
                txt_SellPrice.Text = saved.SellPrice.ToString();
                txt_BuyPrice.Text = saved.BuyPrice.ToString();
                equation = saved.Equation ?? "";
            }
            Resize += (s, e) => Arrange();
            Arrange();
        }

        /// <summary>The four columns in equal shares, from the right as the header's.</summary>
        private void Arrange()
        {
            ControlsStyle.setBoxesBounds(5, 25, 4, null, 5, Width - 5, null, txt_BuyPrice, txt_SellPrice, lblDesc, lblName);
        }

        /// <summary>The item's prices in this price list, as typed (a blank price is 0).</summary>
        public ItemsPrices getItemsPrices()
        {
            return new ItemsPrices
            {
                PriceListId = priceList.PriceListId,
                ItemId = itemId,
                SellPrice = double.TryParse(txt_SellPrice.Text, out double sell) ? sell : 0,
                BuyPrice = double.TryParse(txt_BuyPrice.Text, out double buy) ? buy : 0,
                itemunit = itemUnit,
                Equation = equation
            };
        }
    }
}
