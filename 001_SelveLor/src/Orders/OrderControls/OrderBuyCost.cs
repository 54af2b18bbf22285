using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Orders.OrderControls
{
    /// <summary>
    /// The tab of a buy invoice that shares its extra costs out to its items (the "ExpensesDetails"
    /// tab): P2 is the tab's panel, PALL the list of its rows (one OrderBuyCostControl an item,
    /// with the part of the costs that the item takes). list is what was saved before (ItemsBuyCost).
    /// </summary>
    public class OrderBuyCost
    {
        public Panel P2 = new Panel { Name = "P2", BackColor = Color.White };
        public Panel PALL = new Panel { Name = "PALL", Dock = DockStyle.Fill, AutoScroll = true };
        private readonly List<ItemsBuyCost> list;
        private readonly Button add = new Button { Text = "+", Dock = DockStyle.Top, Height = 30, FlatStyle = FlatStyle.Flat };

        public OrderBuyCost(List<ItemsBuyCost> list)
        {
            this.list = list ?? new List<ItemsBuyCost>();
            P2.Controls.Add(PALL);
            P2.Controls.Add(add);
            add.Click += (s, e) => AddRow(new ItemsBuyCost());
        }

        /// <summary>Shows the saved shares, one row each, and an empty row to add one more.</summary>
        public void LoadItemCost()
        {
            PALL.Controls.Clear();
            foreach (ItemsBuyCost cost in list)
                AddRow(cost);
            AddRow(new ItemsBuyCost());
        }

        private void AddRow(ItemsBuyCost cost)
        {
            var row = new OrderBuyCostControl(cost) { Top = PALL.Controls.Count * 32, Width = 560 };
            PALL.Controls.Add(row);
        }
    }

    /// <summary>One item's share of a buy invoice's extra costs: the item (searched by name) and the amount.</summary>
    public class OrderBuyCostControl : UserControl
    {
        private readonly TextBox txt_Item = new TextBox { Bounds = new Rectangle(200, 4, 350, 24) };
        private readonly Label lbl_ItemId = new Label { Visible = false };
        private readonly TextBox txt_Cost = new TextBox { Bounds = new Rectangle(10, 4, 180, 24) };
        private readonly ItemsBuyCost cost;

        public OrderBuyCostControl(ItemsBuyCost cost)
        {
            this.cost = cost ?? new ItemsBuyCost();
            Height = 32;
            RightToLeft = RightToLeft.Yes;
            Controls.Add(txt_Item);
            Controls.Add(lbl_ItemId);
            Controls.Add(txt_Cost);
            txt_Item.Text = string.IsNullOrWhiteSpace(this.cost.theItemId) ? "" : Classes.Items.retreiveItemString(this.cost.theItemId);
            lbl_ItemId.Text = this.cost.theItemId ?? "";
            txt_Cost.Text = this.cost.Cost == 0 ? "" : this.cost.Cost.ToString();
            new A_Searcher(this, this, txt_Item, lbl_ItemId, lbl_ItemId, txt_Cost, "Item", 4, 4, 0, false, false, true);
        }

        /// <summary>The row as an ItemsBuyCost: its item and amount (0 when it is not a number).</summary>
        public ItemsBuyCost GetItemsBuyCost()
        {
            double value;
            double.TryParse(txt_Cost.Text, out value);
            cost.theItemId = lbl_ItemId.Text;
            cost.Cost = value;
            return cost;
        }
    }
}
