/*
 * Helpers for one item row (ItemControl) of the Orders24 order and invoice form. They bind the
 * row's combo boxes, pick a default or last price, compute a line total, and color the row by
 * stock and price rules. ColorItemControl gathers the row's item, color and size and passes them
 * to GetItemQuantity. That method weighs the required quantity against free stock and order
 * quantities and returns a pass flag with a color; a red result goes on to ColorRedControl.
 * CheckSellLimited and GetLastPriceControl both resolve the selected unit through GetItemUnit
 * before querying prices, and several methods catch every exception and return a fixed result
 * instead.
 */
using SelveLor.Classes;

using SelveLor.Itqan2024.Controls;
using SelveLor.Itqan2024.Global24;
using SelveLor.Style;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using SelveLor.Global;
using System.Drawing;
using SelveLor.Welcome.Globals;
using static SelveLor.Global.Enums;
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using Color = System.Drawing.Color;

namespace SelveLor.Itqan2024.Global
{
    /// <summary>
    /// Every member is static and works on the row, the form and global tables such as StaticVars,
    /// so no state is kept between calls.
    /// </summary>
    public class OFunctions
    {
        /// <summary>
        /// Each branch configures only the combo passed in, and a box that matches none is left
        /// untouched. The shoes-type list is filled only while it is empty, so repeated calls do
        /// not add the two localized entries twice.
        /// </summary>
        public static async Task SetComboBoxVariables(ItemControl itemControl, System.Windows.Forms.ComboBox box)
        {
            if (box == itemControl.cmb_Color)
            {
                itemControl.cmb_Color.DisplayMember = "Name";
                itemControl.cmb_Color.ValueMember = "NotesTypesString";
            }
            else if (box == itemControl.cmb_Date)
            {
                itemControl.cmb_Date.DisplayMember = "ID";
                itemControl.cmb_Date.ValueMember = "Val";
            }

            else if (box == itemControl.cmb_Unit)
            {
                itemControl.cmb_Unit.DisplayMember = "ItemUnit";
            }
            else if (box == itemControl.cmb_ShoesType)
            {
                if (itemControl.cmb_ShoesType.Items.Count == 0)
                {
                    itemControl.cmb_ShoesType.Items.Add(Functions.getLangStr("Walnut"));
                    itemControl.cmb_ShoesType.Items.Add(Functions.getLangStr("ShoesSet"));
                }

            }
        }

        /// <summary>
        /// Returns false when a sale line's price is below the minimum for its unit in the user's
        /// minimum price list, and true otherwise. The check runs only for sell operations whose
        /// Sell-Price-Unlimited privilege is not "T", and only for rows holding an item. Any
        /// exception, including a price text that does not parse, ends in true.
        /// </summary>
        public static async Task<bool> CheckSellLimited(ItemControl itemControl)
        {
            try
            {
                if ((itemControl.form.opType == OpType.Sell && Welcome.Globals.GlobalVars.PrivilegesTable["Sell-Price-Unlimited"].ToString() != "T") && !string.IsNullOrWhiteSpace(itemControl.lbl_ItemId.Text))
                {
                    string ItemId = itemControl.lbl_ItemId.Text;
                    string MinList = UserParameter.CurrentUser.MinPriceList;
                    // Stays empty when no unit equivalent is selected, so the lookup then matches
                    // price rows stored with an empty unit.
                    string Unit = "";
                    var itemequiv = await GetItemUnit(itemControl);
                    if (itemequiv != null)
                        Unit = itemequiv.ItemUnit.ToString();
                    // Values are escaped before being joined into the condition. An empty result
                    // means no minimum row exists, and the price is accepted.
                    string MinValue = Functions.GetVal3("MIN(sellprice)", "itemsprices", "pricelistid = '" + MySqlHelper.EscapeString(MinList ?? "") + "' AND itemid = '" + MySqlHelper.EscapeString(ItemId) + "' AND itemunit = '" + MySqlHelper.EscapeString(Unit ?? "") + "' ");
                    if (!string.IsNullOrWhiteSpace(MinValue))
                    {
                        double MinVal = 0;
                        double.TryParse(MinValue, out MinVal);
                        double CurrPrice = double.Parse(itemControl.txt_PriceVal.Text);
                        // A zero current or minimum price never counts as below the limit.
                        // Example: minimum 12 and price 10 marks the label and returns false,
                        // while price 0 passes.
                        if (CurrPrice != 0 && MinVal != 0 && CurrPrice < MinVal)
                        {
                            itemControl.L_Price.BackColor = Color.DarkSlateGray;
                            // Only the "F1" privilege value blocks with a message; other values
                            // just mark the label. The price is cleared only once the row has
                            // finished loading.
                            if (Welcome.Globals.GlobalVars.PrivilegesTable["Sell-Price-Unlimited"].ToString() == "F1")
                            {
                                Messages.ShowError(itemControl.form, "لا يمكن ان يكون سعر الصنف " + itemControl.txt_ItemString.Text + " اقل من " + MinVal.ToString());
                                if (itemControl.Loaded == true)
                                    itemControl.txt_PriceVal.Text = 0.ToString();
                            }
                            return false;
                        }
                    }
                }
            }

            catch { }
            return true;
        }
        /// <summary>
        /// Checks stock for one row, recolors the row to match, and returns whether the quantity is
        /// available.
        /// </summary>
        public static async Task<bool> ColorItemControl(ItemControl itemControl, bool ReqQntAtLoad = false)
        {
            try
            {
                // Users allowed negative stock, and rows without an item, skip the check and count
                // as available.
                if (StaticVars.UserNegativeAmount == "T" || string.IsNullOrWhiteSpace(itemControl.lbl_ItemId.Text))
                {
                    return true;
                }

                if (!string.IsNullOrWhiteSpace(itemControl.lbl_ItemId.Text) && (StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].SubItem == SelveLor.Global.Enums.SubItem.Gathering || StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].SubItem == SelveLor.Global.Enums.SubItem.Aluminium))
                    return true;
                // Color and size take part only when the item type uses them, so other items are
                // matched with empty strings.
                string ColorString = "";
                if (StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].Color == SelveLor.Global.Enums.Color.Color)
                    ColorString = itemControl.cmb_Color.SelectedValue == null ? "" : itemControl.cmb_Color.SelectedValue.ToString();
                string SizeString = "";
                if (StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].Size == SelveLor.Global.Enums.Size.Size)
                    SizeString = itemControl.txt_Size.Text;

                // With ReqQntAtLoad, the required amount is the sum of absolute quantities over
                // every order line with the same item, color and size; lines of 3 and -2 give 5.
                // Left at 0, GetItemQuantity asks the form's item list instead.
                double RequeredQnt = 0;
                if (ReqQntAtLoad)
                    RequeredQnt = itemControl.form.order.OrderDetailList.Where((it) => it.theItemId == itemControl.OrderDet.theItemId && it.Color == ColorString && it.Size == SizeString).Sum(itqnt => Math.Abs(itqnt.Quantity));
                var getitemqnt = await GetItemQuantity(itemControl.form, itemControl.lbl_ItemId.Text, ColorString, SizeString, RequeredQnt);

                if (getitemqnt.Item1)
                {
                    // Rows that pass get the alternating striped background: odd row numbers use
                    // style 9, even ones style 0.
                    if (int.Parse(itemControl.L_Number.Text) % 2 != 0)
                        ControlsStyle.PanelBackground(itemControl.PP, 9, 4);
                    else
                        ControlsStyle.PanelBackground(itemControl.PP, 0, 4);
                }
                else
                {

                    // Red also triggers the invoice message and the possible quantity reset. Other
                    // colors are only painted, and a null color, as from a failed check, leaves
                    // the background unchanged.
                    if (getitemqnt.Item2 == Color.Red)
                        await ColorRedControl(itemControl, ColorString, SizeString);
                    else
                    {
                        if (getitemqnt.Item2 != null)
                            itemControl.PP.BackColor = (Color)getitemqnt.Item2;
                    }
                }
                return getitemqnt.Item1;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Returns whether the required quantity of one item, color and size is covered, plus a
        /// warning color when it is not. The tiers are tested in order and the first match wins:
        /// Red against free stock alone, Orange against free stock plus reserved order quantities,
        /// and DarkSalmon once non-reserved order quantities are added too. Empty item ids pass,
        /// and an exception yields false with no color.
        /// </summary>
        public static async Task<Tuple<bool, Color?>> GetItemQuantity(Orders24 form, string ItemId, string ColorString, string SizeString, double RequeredQnt = 0)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(ItemId))
                    return new Tuple<bool, Color?>(true, null);

                string StoreId = form.lbl_StoreId.Text;
                // When an existing invoice is being edited, its id is passed to the free-quantity
                // lookup; otherwise "0" is passed.
                string InvoiceId = form.formType == Global24.FormType.Invoice && form.ProcessType == ProcessType.Edit ? form.invoice.InvoiceId.ToString() : "0";

                // A zero argument means the caller has no figure, so the form's item list supplies
                // the quantity for this item, color and size.
                if (RequeredQnt == 0)
                    RequeredQnt = await form.ItemVScroll.getQuantityOfItem(ItemId, ColorString, SizeString);

                // Order quantities are queried with the status filter on only when order statuses
                // exist in the database.
                bool EnableOrderStatus = OrderStatus.CountInDB(form.DB24.cmd24) > 0;
                // On order forms the store filter is dropped and the current order's id is passed;
                // on invoices the store is used and no order id is given. The next call, with the
                // reserved flag false, gives the non-reserved amount.
                double ReservedOrder = OrdersDet.GetOrderQuantity24(ItemId, form.formType == Global24.FormType.Order ? "" : StoreId, ColorString, SizeString, "", form.formType == Global24.FormType.Order && form.order != null ? form.order.OrderId.ToString() : "", EnableOrderStatus, true, form.DB24.cmd24);

                double NonReservedOrder = OrdersDet.GetOrderQuantity24(ItemId, form.formType == Global24.FormType.Order ? "" : StoreId, ColorString, SizeString, "", form.formType == Global24.FormType.Order && form.order != null ? form.order.OrderId.ToString() : "", EnableOrderStatus, false, form.DB24.cmd24);

                // Outgoing operations compare the required quantity directly with stock.
                if (form.opType == OpType.Sell || form.opType == OpType.Machine || form.opType == OpType.ReturnBuy)
                {
                    double FreeQuantity = InvoicesDet.FreeQuantityItem24(ItemId, StoreId, ColorString, SizeString, "", InvoiceId, form.DB24.cmd24);

                    if (RequeredQnt > FreeQuantity)
                        return new Tuple<bool, Color?>(false, Color.Red);
                    if (RequeredQnt > (FreeQuantity + ReservedOrder))
                        return new Tuple<bool, Color?>(false, Color.Orange);
                    if (RequeredQnt > (FreeQuantity + ReservedOrder + NonReservedOrder))
                        return new Tuple<bool, Color?>(false, Color.DarkSalmon);

                    return new Tuple<bool, Color?>(true, null);
                }
                else if ((form.opType == OpType.Buy || form.opType == OpType.ReturnSell) && form.formType == Global24.FormType.Invoice && form.invoice != null && form.invoice.InvoiceId > 0)
                {
                    // Incoming operations on a saved invoice instead check whether lowering the
                    // recorded lines would take more than the free stock.
                    double FreeQuantity = InvoicesDet.FreeQuantityItem24(ItemId, StoreId, ColorString, SizeString, "", "", form.DB24.cmd24);

                    // Sums the quantities of the form's order lines for this item and store. An
                    // empty color or size matches any line, and colors are compared trimmed.
                    double beforeUpdate = form.order == null ? 0 :
                        form.order.OrderDetailList.FindAll(it => it.theItemId.Equals(ItemId) && it.StoreId.ToString() == StoreId &&
                        ((string.IsNullOrWhiteSpace(ColorString) ? true : it.Color.Trim().Equals(ColorString.Trim())) &&
                        (string.IsNullOrWhiteSpace(SizeString) || it.Size == SizeString))).Sum(it => it.Quantity);
                    // Example: 10 already recorded, 4 now required and free stock 5 give 10 - 4 =
                    // 6, which exceeds 5, so the row is Red.
                    if (beforeUpdate - RequeredQnt > FreeQuantity)
                        return new Tuple<bool, Color?>(false, Color.Red);
                    if (beforeUpdate - RequeredQnt > FreeQuantity + ReservedOrder)
                        return new Tuple<bool, Color?>(false, Color.Orange);
                    if (beforeUpdate - RequeredQnt > FreeQuantity + ReservedOrder + NonReservedOrder)
                        return new Tuple<bool, Color?>(false, Color.DarkSalmon);
                    return new Tuple<bool, Color?>(true, null);
                }
                else
                    return new Tuple<bool, Color?>(true, null);
            }
            catch { }
            return new Tuple<bool, Color?>(false, null);
        }

        /// <summary>
        /// Paints the row red and, on invoices only, shows a message naming the item with its color
        /// and size when present. Unless the negative-amount setting is "F1", a loaded row's
        /// quantity text is put back to the absolute stored quantity of its order line.
        /// </summary>
        private static async Task ColorRedControl(ItemControl itemControl, string ColorStr = "", string SizeStr = "")
        {
            itemControl.PP.BackColor = Color.Red;
            if (itemControl.form.formType == Global24.FormType.Invoice)
            {
                Messages.Show(itemControl.form, "كمية صنف (" + itemControl.txt_ItemString.Text + (!string.IsNullOrWhiteSpace(ColorStr) ? " - " + ColorStr : "") + (!string.IsNullOrWhiteSpace(SizeStr) ? " - " + SizeStr : "") + ") تؤدي قيم سالبة");
                if (StaticVars.UserNegativeAmount != "F1")
                {
                    if (itemControl.Loaded == true)
                        itemControl.txt_Quantity.Text = Math.Abs(itemControl.OrderDet.Quantity).ToString();
                }
            }
        }
        /// <summary>
        /// For aluminium items, marks a row olive when its total weight differs from its quantity
        /// by more than the Aluminum-Round percentage, and otherwise restores the striped
        /// background. Red rows keep their color, and a parse failure leaves the row as it is.
        /// </summary>
        public static async Task isRoundAluminum(ItemControl itemControl)
        {
            if (StaticVars.ItemIdType[itemControl.item.ItemId].SubItem != SelveLor.Global.Enums.SubItem.Aluminium)
                return;
            try
            {
                if (itemControl.PP.BackColor != Color.Red)
                {
                    // The option is stored as a percentage such as "5%", which is read here as 5.
                    double a_alround = double.Parse(SystemOptions.GetVal("Aluminum-Round").Replace("%", ""));
                    // Example: quantity 100 and weight 93 deviate by 7 percent, above 5, so the
                    // row turns olive. With quantity 0 the division gives infinity, which is
                    // olive, or NaN if the weight is also 0; NaN fails the comparison and the row
                    // is striped.
                    if (Math.Abs((double.Parse(itemControl.txt_Quantity.Text) - double.Parse(itemControl.txt_TotWeight.Text))) / double.Parse(itemControl.txt_Quantity.Text) * 100 > a_alround)
                        itemControl.PP.BackColor = Color.Olive;

                    else
                        if (int.Parse(itemControl.L_Number.Text) % 2 != 0)
                        ControlsStyle.PanelBackground(itemControl.PP, 9, 4);
                    else
                        ControlsStyle.PanelBackground(itemControl.PP, 0, 4);
                }
            }
            catch { }
        }

        /// <summary>
        /// Gives the selected unit equivalent only when an item is loaded, a unit is chosen and
        /// unit equivalents are enabled. Callers treat null as no unit.
        /// </summary>
        public static async Task<ItemUnitEquivalent> GetItemUnit(ItemControl itemControl)
        {
            if (itemControl.item != null && itemControl.cmb_Unit.SelectedItem != null && StaticVars.EnableItemUnitEquivalent)
            {
                return (ItemUnitEquivalent)itemControl.cmb_Unit.SelectedItem;
            }
            return null;
        }
        /// <summary>
        /// Resolves the selected unit name, or an empty one, and delegates to GetLastPrice.
        /// </summary>
        public static async Task<double> GetLastPriceControl(ItemControl itemControl)
        {
            var itemequiv = await GetItemUnit(itemControl);
            string ItemUnit = itemequiv != null ? itemequiv.ItemUnit : "";
            return await GetLastPrice(itemControl.form, itemControl.lbl_ItemId.Text, ItemUnit);
        }
        /// <summary>
        /// Picks a price for an item and unit. In last-price mode a missing unit yields 0, and an
        /// item with the last-price privilege returns the last cost for the current account when
        /// that cost is non-zero. Otherwise the account's default price list is read: buy price for
        /// Buy and ReturnBuy, sell price for other operations. No price row gives 0.
        /// </summary>
        public static async Task<double> GetLastPrice(Orders24 form, string ItemId, string ItemUnit = "")
        {
            if (form.IsLastPrice && string.IsNullOrWhiteSpace(ItemUnit))
                return 0;
            if (form.IsLastPrice && ItemLastPriceManage.Item_Privilage(ItemId, form.DB24.cmd24))
            {
                double cost = ItemsLastPrices.LastCostOf(StaticVars.Acc.AccountId, ItemId, ItemUnit);
                if (cost != 0)
                    return cost;
            }
            ItemsPrices itemsPrices = ItemsPrices.retreiveItemsPrice(StaticVars.Acc.DefPrc, ItemId, ItemUnit, form.DB24.cmd24);
            if (itemsPrices != null)
            {

                // An equation derives this list's price from another list, written as "(list
                // id)*factor"; "(3)*1.1" reads list 3 and multiplies by 1.1. If that list has no
                // row for the item, the code falls through to this list's own prices.
                if (!string.IsNullOrWhiteSpace(itemsPrices.Equation))
                {
                    string[] split = itemsPrices.Equation.Split('*');
                    long prc2id = long.Parse(split[0].Replace("(", "").Replace(")", "").Trim());
                    double factor = double.Parse(split[1]);
                    ItemsPrices itmprc2 = ItemsPrices.retreiveItemsPrice(prc2id, ItemId, ItemUnit, form.DB24.cmd24);
                    if (itmprc2 != null)
                        if (form.opType == OpType.Buy || form.opType == OpType.ReturnBuy)
                            return itmprc2.BuyPrice * factor;
                        else
                            return itmprc2.SellPrice * factor;

                }
                if (form.opType == OpType.Buy || form.opType == OpType.ReturnBuy)
                    return itemsPrices.BuyPrice;
                else
                    return itemsPrices.SellPrice;
            }
            return 0;
        }
        /// <summary>
        /// Returns quantity times price for one line, or 0 if anything throws.
        /// </summary>
        public static async Task<double> CalcTot(string ItemId, double Quantity, double Price, string ShoesType, string textSizes)
        {
            try
            {

                // Only sized items sold as shoe sets are priced per set.
                if (StaticVars.ItemIdType[ItemId].Size == SelveLor.Global.Enums.Size.Size && ShoesType == Functions.getLangStr("ShoesSet"))//مجموعة 
                {
                    double Quantities;
                    try
                    {
                        // A sizes text that cannot be evaluated counts as one pair, which leaves
                        // the price unchanged.
                        DataTable dt = new DataTable();

                        // The pairs per size typed as "2,3,1" become "2+3+1" and evaluate to 6.
                        // DataTable.Compute gives an int for whole sums and a decimal otherwise,
                        // which is why both casts are needed.
                        var v = dt.Compute(textSizes.Trim().Replace(",", "+"), "");
                        if (v is int) Quantities = (int)v; else Quantities = (double)((double)(decimal)v);
                    }
                    catch { Quantities = 1; }
                    // A set's price is that of its pairs: "2,1" at 5 is 15 a set.
                    Price *= Quantities;
                }

                // Items whose quantity has no digits are counted once, so the total equals the
                // price, or the set price for shoe sets. Example: sets of "2,3,1" at 5 with
                // quantity 3 give 30 a set and 90 in all.
                if (StaticVars.ItemIdType[ItemId].Quantity == Digits.None) Quantity = 1;//quantity=1
                return Quantity * Price;
            }
            catch { return 0; }
        }
    }
}
