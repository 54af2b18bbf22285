/*
 * One editable order line holding an item searcher box, a quantity, a price and a delete button. A
 * searcher ties the item box to the hidden lbl_ItemId. When that id changes and an account is
 * known, the price is replaced by the account's last cost for the item. The order form reads the
 * line back through getOrderDet, which writes the boxes into the same OrdersDet kept since
 * construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Orders
{
    /// <summary>
    /// A line of the OrderForm: its item (found by name or barcode), quantity and price. A new
    /// item takes the account's last price for it.
    /// </summary>
    public class OrderDetPanel : UserControl
    {
        readonly string accountId;
        readonly OrdersDet det;
        readonly TextBox txt_ItemString = new TextBox { Name = "txt_ItemString", Width = 330 },
            txt_Quantity = new TextBox { Name = "txt_Quantity", Width = 100, Text = "1" }, txt_Price = new TextBox { Name = "txt_Price", Width = 100, Text = "0" };
        readonly Label lbl_ItemId = new Label { Name = "lbl_ItemId", Visible = false };

        public OrderDetPanel(string accountId, OrdersDet det = null)
        {
            this.accountId = accountId;
            // A new line gets a fresh OrdersDet, so getOrderDet always has an object to fill and
            // return.
            this.det = det ?? new OrdersDet();
            Size = new Size(780, 32);
            RightToLeft = RightToLeft.Yes;
            FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            row.Controls.Add(new Label { Text = Global.Functions.getLangStr("Item"), Width = 60, TextAlign = ContentAlignment.MiddleRight });
            row.Controls.Add(txt_ItemString);
            row.Controls.Add(new Label { Text = Global.Functions.getLangStr("Quantity"), Width = 60, TextAlign = ContentAlignment.MiddleRight });
            row.Controls.Add(txt_Quantity);
            row.Controls.Add(new Label { Text = Global.Functions.getLangStr("Price"), Width = 60, TextAlign = ContentAlignment.MiddleRight });
            row.Controls.Add(txt_Price);
            Button btn_Delete = new Button { Text = "X", Width = 30 };
            // The panel removes itself from whatever container holds it, which drops the line from
            // the order.
            btn_Delete.Click += (s, e) => Parent.Controls.Remove(this);
            row.Controls.Add(btn_Delete);
            Controls.Add(row);
            Controls.Add(lbl_ItemId);
            // This tests the parameter, not the field. The boxes are filled before the TextChanged
            // handler is attached, so loading a saved line keeps its stored price instead of
            // fetching the last cost.
            if (det != null)
            {
                lbl_ItemId.Text = det.theItemId;
                txt_ItemString.Text = Classes.Items.retreiveItemString(det.theItemId);
                txt_Quantity.Text = det.Quantity.ToString();
                txt_Price.Text = det.Price.ToString();
            }
            lbl_ItemId.TextChanged += (s, e) =>
            {
                // Nothing happens when the id is cleared or the line has no account; otherwise a
                // typed price is overwritten on each new item.
                if (lbl_ItemId.Text != "" && !string.IsNullOrEmpty(this.accountId))
                    txt_Price.Text = ItemsLastPrices.LastCostOf(this.accountId, lbl_ItemId.Text).ToString();
            };
            new A_Searcher(this, this, txt_ItemString, lbl_ItemId, lbl_ItemId, txt_Quantity, "ItemBarCode", 4, 4, 0);
        }

        public OrdersDet getOrderDet()
        {
            double value;
            // A blank item box saves an empty id even when the hidden label still holds an earlier
            // item's id.
            det.theItemId = txt_ItemString.Text.Trim() == "" ? "" : lbl_ItemId.Text;
            // A quantity or price that does not parse is stored as 0.
            det.Quantity = double.TryParse(txt_Quantity.Text, out value) ? value : 0;
            det.Price = double.TryParse(txt_Price.Text, out value) ? value : 0;
            return det;
        }
    }
}
