/*
 * Reads an order entry form into `order` and a fresh `orderdets` list, checking as it goes and
 * reporting problems on the status bar `PP`. `getData` checks the header fields first and returns
 * on the first gap. It then totals extra costs and cost allocations, and collects every item id on
 * the screen into one lookup that loads `DicItems`. Next it walks each line panel in `PAll`,
 * turning its fields into an `OrdersDet` through a switch on item type, followed by shared
 * currency, cost, sign, price-list and composite steps. After the loop it runs dated-stock,
 * serial, sold-date, negative-stock and return checks over the whole list, and `PanelIndexOfDet`
 * maps a failing detail back to its panel through the `itemId` tags written during the loop.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Orders;
using SelveLor.Orders.OrderFunction;
using SelveLor.Properties;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Ionic.Zip;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlTypes;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment : Form, IMessageFilter
    {
        /// <summary>
        /// Reads the entry screen into `order` and its `OrderDetailList` and checks each line. It
        /// returns false on the first missing header field. Otherwise it keeps reading after most
        /// line errors, so several status messages can appear, and returns the combined result in
        /// `fl`.
        /// </summary>
        public bool getData(bool isreport = false, bool selected = false, int orderbycolor = 0, String removeColor = "")
        {
            // `totalCost` is reset to zero at the start and is not changed again anywhere in this
            // method.
            totalCost = 0;
            // `fl` starts true and is only ever set to false from here on. Header failures return
            // at once, while most line failures set `fl` and keep reading so
            // `order.OrderDetailList` is still filled at the end.
            bool fl = true;
            // Quantities of dated items already on the stored invoice, keyed by item id and date
            // text (SPCol7). It is filled only when editing a buy.
            Dictionary<KeyValuePair<string, string?>, double> bu = new();
            // Quantities of dated items on the screen, keyed the same way, so two lines with the
            // same item and date are added together before stock is checked.
            Dictionary<KeyValuePair<string, string?>, double> sr = new();
            // The header checks run in this order and stop at the first failure, so the user
            // always sees one missing field at a time.
            if (lbl_AccountId.Text == "" && check_errors)
            {
                // This check only blocks when `check_errors` is set. With it cleared, an empty
                // account id passes and `order.theAccountId` becomes the empty text.
                ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("enterAccName"), true);
                return false;
            }
            else if (isInvoice && lbl_StoreId.Text == "")
            {
                // The store, store-account, buy, sell, discount and tax checks all apply only when
                // `isInvoice` is true, so a non-invoice order can go on with those labels empty.
                ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال المخزن", true);
                return false;
            }
            else if (!Classes.Database.GlobalVars.STN && isInvoice && lbl_OtherAccountId.Text == "")
            {
                // When `Classes.Database.GlobalVars.STN` is set, the store account is not
                // required, and the buy and sell account gaps below show the store message instead
                // of their own.
                ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال حساب المخزن", true);
                return false;
            }
            else if (isInvoice && txt_BuyAccountString.Visible && lbl_BuyAccountId.Text == "")
            {
                // The buy and sell account checks fire only while their text boxes are visible, so
                // a hidden `txt_BuyAccountString` or `txt_SellAccountString` removes that
                // requirement.
                if (Classes.Database.GlobalVars.STN)
                    ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال المخزن", true);
                else
                    ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال حساب إيرادات المبيعات", true);
                return false;
            }
            else if (isInvoice && txt_SellAccountString.Visible && lbl_SellAccountId.Text == "")
            {
                if (Classes.Database.GlobalVars.STN)
                    ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال المخزن", true);
                else
                    ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال حساب تكلفة الأصناف المباعة", true);
                return false;
            }
            else if (isInvoice && lbl_DiscountAccountString.Visible && lbl_DiscountAccountString.Text == "")
            {
                // For the discount and tax accounts, the visible label itself must carry text; a
                // hidden label is not checked at all.
                ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد من تعريف حساب الخصم", true);
                return false;
            }
            else if (isInvoice && lblTaxAccount.Visible && lblTaxAccount.Text == "")
            {
                ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد من تعريف حساب الضريبة", true);
                return false;
            }
            else
            {
                // Consignment mode only maps the first two entries. Any other index leaves the
                // previous `orderType` in place.
                if (!isConsignment)
                {
                    // These indexes are the ones tested all through the method: 0 (Buy) and 4
                    // (ReturnSell) bring stock in and keep positive quantities, while 1, 2 and 3
                    // take stock out and get their quantities negated further down.
                    if (comboBox1.SelectedIndex == 0)
                        order.orderType = "Buy";
                    else if (comboBox1.SelectedIndex == 1)
                        order.orderType = "Sell";
                    else if (comboBox1.SelectedIndex == 2)
                        order.orderType = "Machine";
                    else if (comboBox1.SelectedIndex == 3)
                        order.orderType = "ReturnBuy";
                    else if (comboBox1.SelectedIndex == 4)
                        order.orderType = "ReturnSell";
                }
                else
                {
                    // In consignment mode indexes 0 and 1 map to CBuy and CSell, while every later
                    // index test in this method still uses the same numbers as the normal mode.
                    if (comboBox1.SelectedIndex == 0)
                        order.orderType = "CBuy";
                    else if (comboBox1.SelectedIndex == 1)
                        order.orderType = "CSell";
                }
                // Reset before summing, so the total reflects only the current extra-cost rows and
                // does not carry over from an earlier call.
                totalCostMoney = 0;

                MoneyDet? moin;
                // Total of the extra-cost rows. A row with no account or a zero amount adds
                // nothing.
                for (int indx = 0; indx < rscindex; indx++)
                {
                    // Only the first `rscindex` entries of `orderEXPControl` are read. Each
                    // supplies a `MoneyDet` whose `MoneyNeg` amount feeds the total.
                    moin = orderEXPControl[indx].getmoneyDet();
                    if (string.IsNullOrWhiteSpace(moin.theAccountId) || moin.MoneyNeg == 0)
                        continue;
                    // `MoneyNeg` is added as it stands, so a negative amount lowers the total. For
                    // example, rows of 40 and -10 give 30.
                    totalCostMoney += moin.MoneyNeg;
                }

                // A new list is built on each call. `order.OrderDetailList` keeps pointing at the
                // previous list until it is replaced at the very end.
                orderdets = new List<OrdersDet>();
                order.theAccountId = lbl_AccountId.Text;
                // When `removeOrder` is set, the dates already on `order` are kept, and the
                // minimum-date check below runs against those kept values.
                if (!removeOrder)
                {
                    order.OrderDate = txt_Date.Value;
                    order.GetDate = getDate.Value;
                }
                // A date still at `DateTime.MinValue` (1/1/0001) means no real date was set, so
                // saving is refused.
                if (order.GetDate.Year == 1 && order.GetDate.Month == 1
                && order.GetDate.Day == 1)
                {
                    ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد من تاريخ الفاتورة", true);
                    return false;
                }

                order.OrderNote = txt_Note.Text;
                order.NoteInVis = txt_NoteInVis.Text;
                // The status comes from `SelectedValue`. `Convert.ToInt32` turns a null selected
                // value into 0.
                if (cmb_status.ValueMember != null)
                    order.orderstatus = Convert.ToInt32(cmb_status.SelectedValue);
                else
                    order.orderstatus = 0;
                if (cmb_OutDateState.SelectedValue != null)
                    order.outdateId = Convert.ToInt32(cmb_OutDateState.SelectedValue);
                else
                    order.outdateId = 0;
                // The manual id prefers the combo's selected item. It falls back to `txt_ManualId`
                // when the combo is null or nothing is selected.
                if (cmb_ManualId != null && cmb_ManualId.SelectedItem != null)
                    order.ManualId = cmb_ManualId.SelectedItem.ToString();
                else
                    order.ManualId = txt_ManualId.Text;
                order.ImagesCount = lvImages.Items.Count;

                // `ccurrnt` counts panels from 0. It also advances for panels skipped later for an
                // empty item id, so it follows panel position, and it picks the matching entry of
                // `detsUsers`.
                int ccurrnt = -1;
                int d = 0;
                // `f` totals the quantities of serial-numbered lines across the whole screen and
                // is compared with `_ItemSerials.Count` after the loop.
                int f = 0;
                // The serial and dated-stock collections and the popup panels are cleared first,
                // so a second call does not see entries left from the first.
                _ItemSerials.Clear();
                _ItemDate.Clear();
                // The serial and shoe popups are taken down, and `P_ItemsStores` and
                // `P_ShoesQuantity` are removed from `PAll`, so the line loop walks only line
                // panels.
                RemovePSerail1();
                RemovePShoes();
                PAll.Controls.Remove(P_ItemsStores);
                PAll.Controls.Remove(P_ShoesQuantity);

                // When costs are allocated per line, the allocated total must equal the invoice
                // extra costs exactly. For example, 30 + 20 allocated against 50 in costs passes;
                // 30 + 15 fails.
                if (obuycost != null)
                {
                    // When `obuycost` is null, `DicCostBuy` is not touched here, so whatever it
                    // already holds decides which cost path the buy-price step takes later.
                    DicCostBuy = new Dictionary<int, ItemsBuyCost>();
                    int icost = 1;
                    double totalmoney = 0;
                    foreach (Control masi in obuycost.PALL.Controls)
                    {
                        if (masi is OrderControls.OrderBuyCostControl)
                        {
                            var buyc = ((OrderControls.OrderBuyCostControl)masi).GetItemsBuyCost();
                            // A skipped row still advances `icost`, so each key stays equal to the
                            // row's position. For example, with row 2 empty, rows 1 and 3 get keys
                            // 1 and 3 and key 2 is absent.
                            if (buyc.theItemId == "" || buyc.Cost == 0)
                            {
                                icost++;
                                continue;
                            }
                            ItemsBuyCost buycc = buyc;
                            // The allocation is converted by `CostCrr.CurrVal` before it is added
                            // to the total that is compared above.
                            buycc.Cost *= CostCrr.CurrVal;
                            // Keys start at 1 and follow the order of the cost rows. Later they
                            // are matched against the 1-based line counter `d`.
                            DicCostBuy.Add(icost++, buyc);
                            totalmoney += buyc.Cost;
                        }
                    }
                    // The comparison is exact equality on doubles, so the allocated and invoice
                    // totals must match to the last digit.
                    if (totalCostMoney != totalmoney)
                    {
                        ControlsStyle.StatusBarStyle(PP, "تخصيص التكاليف غير مساوي لمصاريف الفاتورة", true);
                        return false;
                    }
                }

                // Builds an escaped, quoted, comma-separated id list such as `'12','15'` so all
                // items are loaded in one query. The last comma is cut off before the call.
                NewItemsIds = "";
                // Every panel in `PAll` is scanned for its `itemId` box and then for the inner
                // item panels of `innerPanelCollection`, or of `innerPanelAll` when that is
                // absent. Component items are therefore loaded in the same query as line items.
                foreach (Control cn in PAll.Controls)
                {
                    Control t = cn.Controls["itemId"];
                    if (t != null && !t.Text.Equals(""))
                    {
                        NewItemsIds += "'" + MySqlHelper.EscapeString(t.Text) + "',";
                    }
                    // A panel that has `innerPanelCollection` reads its inner ids only from there
                    // and never looks at `innerPanelAll`.
                    t = cn.Controls["innerPanelCollection"];
                    if (t != null)
                    {
                        foreach (Control cc in t.Controls)
                            if (cc is InnerItemPanelCollection)
                            {
                                // Inner panels keep their item id in the `LItemId` label inside
                                // their `PP` child. An empty label is left out of the list.
                                string str = cc.Controls["PP"].Controls["LItemId"].Text;
                                if (!str.Equals(""))
                                    NewItemsIds += "'" + MySqlHelper.EscapeString(str) + "',";
                            }
                    }
                    else
                    {
                        t = cn.Controls["innerPanelAll"];
                        if (t != null)
                        {
                            foreach (Control c in t.Controls)
                                if (c is InnerItemPanel)
                                {
                                    string str = c.Controls["PP"].Controls["LItemId"].Text;
                                    if (!str.Equals(""))
                                        NewItemsIds += "'" + MySqlHelper.EscapeString(str) + "',";
                                }
                        }
                    }
                }
                // Cleared first so an empty screen leaves no items from an earlier call.
                DicItems.Clear();
                if (!String.IsNullOrWhiteSpace(NewItemsIds))
                {
                    // The trailing comma is cut off, so `'12','15',` becomes `'12','15'` before
                    // the lookup.
                    NewItemsIds = NewItemsIds.Substring(0, NewItemsIds.Length - 1);
                    // `DicItems` is keyed by item id. The line loop and the negative-stock check
                    // index it directly by `theItemId`.
                    DicItems = Classes.Items.retreiveInvItemDic(NewItemsIds, Classes.Database.MySQLClass.cmd1);
                }

                // `isgold` is set only for shoe-set lines. Together with `gsPI`, it drives the
                // repeat at the bottom of the per-line loop.
                Boolean isgold = false;
                int gsPI = 0;
                // `totalcol1` holds the quantity as entered, read before any unit conversion. Shoe
                // lines later use it as the number of sets.
                double totalcol1 = 0;
                string[]? colors = null;
                string[]? quans = null;
                Dictionary<string, double>? dicc = null;
                // `dicc` exists only when negative stock is not allowed ("T").
                if (UserNegativeAmount != "T")
                    dicc = new Dictionary<string, double>();
                RemovePSerail();
                bool removecolor = false;
                // `removecolor` from `al_Functions.RedOrBlue` is computed once and passed to every
                // `SplitByColor` call for both lines and components.
                if (orderbycolor > 0)
                    removecolor = al_Functions.RedOrBlue(this, orderbycolor);
                PP.Controls.Remove(PSerial);
                OrdersDet detorder;
                // `stopLoop` is set where a rule must end the whole read. A plain `break` inside
                // the inner loop would only end the current line.
                bool stopLoop = false;
                foreach (Control pin in PAll.Controls)
                {
                    // The serial popup panel sits among the line panels and is not an item line.
                    if (pin.Name.Equals("P_SerialNew"))
                        continue;
                    // `d` is the 1-based line number. It keys the cost allocation and the serial
                    // lookups and is stored in Col4 for several item types.
                    d++;
                    // Both counters move before the empty-item test below, so blank panels still
                    // use up a line number. For example, if panel 2 is blank, the next filled
                    // panel gets `d` = 3.
                    ccurrnt++;
                    gsPI = 0;
                    isgold = false;
                    // Each panel starts a fresh detail. For shoe sets, the later details are
                    // copies of this one rather than new objects.
                    detorder = new OrdersDet();
                    // Remembers the position this line will take in `orderdets`.
                    if (pin.Controls["itemId"] != null)
                        pin.Controls["itemId"].Tag = orderdets.Count + 1;

                    // The header store id is parsed as an integer for each line. With several
                    // stores, it is replaced below by the line's own store.
                    if (lbl_StoreId.Text != "")
                        detorder.StoreId = Int32.Parse(lbl_StoreId.Text);
                    // A line with no store falls back to store 1.
                    if (detorder.StoreId == 0)
                        detorder.StoreId = 1;
                    // `@var` is the item id box. A panel without one but with `txt_Serials` is
                    // skipped, and a panel with neither goes on into the loop.
                    Control @var = pin.Controls["itemId"];
                    if(@var != null)
                    {
                        if (@var.Text.Equals(""))
                            continue;
                        // In selected mode, a line is read only when its `LItemType` label is
                        // green. The test runs after `theItemId` is set but before anything is
                        // added.
                        detorder.theItemId = @var.Text;
                        // In selected mode only lines whose type label is green are read.
                        if (selected)
                            if (!String.IsNullOrWhiteSpace(@var.Text))
                                if (pin.Controls["LItemType"].BackColor != Color.Green)
                                    continue;
                    }
                    else if ((@var = pin.Controls["txt_Serials"]) != null)
                        continue;
                    // This loop runs once per line. Only a shoe set repeats it, once for each
                    // size, and it stops at the `break` at the bottom.
                    while (true)
                    {
                        // Every item id was collected into `DicItems` above, so the lookup should
                        // find it.
                        Classes.Items item = DicItems[detorder.theItemId];

                        // `pin.Controls[...]` returns null for a missing key, so reading `.Text`
                        // throws and the catch turns it into an empty string.
                        string t1;
                        // A field the line does not have is read as an empty string.
                        try { t1 = pin.Controls["T1"].Text; } catch { t1 = ""; }
                        string t2;
                        // T2 goes through `getDataFromField` with the item type, so its text can
                        // depend on the kind of line. Any failure gives an empty string.
                        try { t2 = getDataFromField((Panel)pin, "T2", item.ItemType); } catch { t2 = ""; }
                        string t21;
                        try { t21 = pin.Controls["T21"].Text; } catch { t21 = ""; }
                        string t22;
                        try { t22 = pin.Controls["T22"].Text; } catch { t22 = ""; }
                        string t23;
                        try { t23 = pin.Controls["T23"].Text; } catch { t23 = ""; }
                        string t3;
                        try { t3 = pin.Controls["T3"].Text; } catch { t3 = ""; }
                        string tPrice;
                        try { tPrice = pin.Controls["TPrice"].Text; } catch { tPrice = ""; }
                        string cbEncountx;
                        // The `cbEncount` index is kept as text and is used only by
                        // vegetable-market buy lines under the commission system.
                        try { cbEncountx = ((ComboBox)pin.Controls["cbEncount"]).SelectedIndex.ToString(); } catch { cbEncountx = ""; }

                        // Blank numeric fields count as zero, so the parses below do not fail on
                        // them.
                        if (String.IsNullOrWhiteSpace(t3)) t3 = "0.0";
                        if (String.IsNullOrWhiteSpace(t1)) t1 = "0.0";
                        if (String.IsNullOrWhiteSpace(t23)) t23 = "0.0";
                        if (String.IsNullOrWhiteSpace(t22)) t22 = "0.0";

                        // `t3` and `t1` are parsed with the current culture. `Price` and
                        // `Quantity` now hold the entered values, before any unit, type or
                        // currency change.
                        detorder.Price = double.Parse(t3);
                        detorder.Quantity = double.Parse(t1);
                        // Taken before the unit conversion, so shoe sets multiply by the entered
                        // set count and not by the converted base quantity.
                        totalcol1 = detorder.Quantity;
                        ItemUnitEquivalent? theIie = null;
                        try
                        {
                            // `GetUnitEquivalent` is asked only for `Panel` lines. Any exception
                            // during conversion is swallowed, and the line keeps its entered price
                            // and quantity.
                            if (pin is Panel)
                                theIie = GetUnitEquivalent((Panel)pin);
                            if (theIie != null)
                            {
                                // Converts an alternate unit to base units. For example, 2 boxes
                                // of 12 at 120 per box become 24 units at 10 each. The entered
                                // price, its unit size, the unit id and the entered count are kept
                                // in Col6 and SPCol7–9.
                                if (theIie.ItemUnit is object && theIie.ItemUnit.Trim() != "")
                                {
                                    // Col6 keeps the entered unit price already in the base
                                    // currency. `Price` itself is converted later together with
                                    // all other types.
                                    detorder.Col6 = (detorder.Price * Crr.CurrVal) + "";
                                    detorder.SPCol7 = "IEU" + GlobalVars.SEP + theIie.Quantity + "";
                                    detorder.SPCol8 = theIie.Id + "";
                                    detorder.SPCol9 = detorder.Quantity + "";
                                    // Quantity and price are scaled by the same unit size before
                                    // rounding, so the line total stays the same: 2 × 120 equals
                                    // 24 × 10.
                                    detorder.Quantity *= theIie.Quantity;
                                    // A unit with a zero size gives a zero price instead of
                                    // dividing by zero.
                                    if (theIie.Quantity == 0)
                                        detorder.Price = 0;
                                    else
                                        detorder.Price = detorder.Price / theIie.Quantity;
                                    // Both values are rounded to three decimals. For example, 100
                                    // per box of 3 gives 33.333 per unit.
                                    detorder.Quantity = Math.Round(detorder.Quantity, 3);
                                    detorder.Price = Math.Round(detorder.Price, 3);
                                }
                            }
                        }
                        catch { }

                        // Applies only to sales when the user lacks unlimited pricing. The lowest
                        // price on the user's minimum price list for this item and unit is a
                        // floor, and going below it stops the whole read.
                        if (!isreport && comboBox1.SelectedIndex == 1 && GlobalVars.PrivilegesTable["Sell-Price-Unlimited"].ToString().Equals("F"))
                        {
                            // `curPrice` comes from the entered T3 text, so the floor is compared
                            // with the price before unit conversion and currency conversion.
                            double curPrice = 0;
                            double.TryParse(t3, out curPrice);

                            String lnum = pin.Controls["LNumber"].Text;
                            String itemid = pin.Controls["itemId"].Text;
                            String user = UserParameter.CurrentUser.MinPriceList;
                            // The query asks `itemsprices` for the smallest `sellprice` for the
                            // user's minimum list, the item and the unit, with every value passed
                            // through `MySqlHelper.EscapeString`. The unit is empty unless units
                            // are enabled and one was found for the line.
                            String minp = Functions.GetVal3("MIN(sellprice)", "itemsprices", "pricelistid = '" + MySqlHelper.EscapeString(user ?? "") + "' AND itemid = '" + MySqlHelper.EscapeString(itemid) + "' AND itemunit = '" + MySqlHelper.EscapeString((EnableItemUnitEquivalent && theIie != null ? theIie.ItemUnit : "") ?? "") + "' ");
                            // An empty result means no floor is defined for this item and unit, so
                            // any price passes.
                            if (!String.IsNullOrWhiteSpace(minp))
                            {
                                double min = 0;
                                double.TryParse(minp, out min);
                                if (curPrice < min)
                                {
                                    ControlsStyle.StatusBarStyle(PP, "لا يمكن ان يكون سعر الصنف " + lnum + " اقل من " + min.ToString(), true);
                                    fl = false;
                                    stopLoop = true;
                                    // Leaving the inner loop here skips `orderdets.Add`, so the
                                    // line below the floor is not in the list. `stopLoop` then
                                    // ends the outer loop.
                                    break;
                                }
                            }
                        }

                        // AllowZeroQuantity "Y" accepts a zero quantity, "N" marks the line and
                        // blocks saving, and "R" only marks and warns.
                        if (AllowZeroQuantity != "Y" && detorder.Quantity == 0)
                        {
                            if (AllowZeroQuantity == "N")
                            {
                                pin.BackColor = Color.IndianRed;

                                // The message includes the panel's `itemType` label text. The
                                // extra arguments shape the status bar for this warning.
                                ControlsStyle.StatusBarStyle(PP, "الكمية صفر [" + pin.Controls["itemType"].Text + "] ،، لا يمكن الحفظ", true, 20, 850, 60, 488, 2000, true);
                                fl = false;
                            }
                            else if (AllowZeroQuantity == "R")
                            {
                                pin.BackColor = Color.IndianRed;

                                ControlsStyle.StatusBarStyle(PP, "تحذير: الكمية صفر", true, 20, 850, 60, 488, 2000, true);
                            }
                        }
                        // Each case fills only the fields its item type uses. Types without a case
                        // keep the entered price and quantity unchanged.
                        switch (item.ItemType)
                        {
                            case "a_Shoes_C":
                                // Colour-only shoes store the colour value, the line number in
                                // Col4 and `ShoesOrderId` in Col5. No size is set for them.
                                ComboBox shoescolor = (ComboBox)pin.Controls["cmb_Shoes_Color"];
                                detorder.Color = shoescolor.SelectedValue.ToString();
                                detorder.Col4 = d;
                                detorder.Col5 = ShoesOrderId;
                                break;
                            case "a_Shoes_SC":
                            case "a_Shoes_S":
                            case "a_Shoes":
                                // Shoe lines need a size; without one the line fails.
                                if (String.IsNullOrWhiteSpace(t2))
                                {
                                    ControlsStyle.StatusBarStyle(PP, "حقل النمرة فارغ", true);
                                    fl = false;
                                    // A `break` in these shoe checks leaves only the switch. The
                                    // failed line still goes through the shared steps and is added
                                    // to `orderdets` with `fl` false.
                                    break;
                                }
                                ComboBox shoestype = (ComboBox)pin.Controls["cmb_Shoes_Type"];
                                if (item.ItemType.Equals("a_Shoes") || item.ItemType.Equals("a_Shoes_SC"))
                                {
                                    ComboBox shoescolor2 = (ComboBox)pin.Controls["cmb_Shoes_Color"];
                                    if (shoescolor2.SelectedValue == null)
                                    {
                                        ControlsStyle.StatusBarStyle(PP, "الرجاء إختيار اللون", true);
                                        fl = false;
                                        break;
                                    }
                                    // The color is stored as type and color joined by SEP. The
                                    // stock check later splits it the same way.
                                    detorder.Color = shoestype.SelectedItem.ToString() + GlobalVars.SEP + shoescolor2.SelectedValue.ToString();
                                }
                                else
                                {
                                    // For `a_Shoes_S`, only the type is stored as the colour, and
                                    // the negative-stock check later groups by that first part.
                                    detorder.Color = shoestype.SelectedItem.ToString();
                                }
                                detorder.Col4 = d;

                                // A shoe set stores all sizes in the T2 tag and their quantities
                                // in T2 text. Each pass writes one size. Its quantity is taken
                                // from the quantity list counted from the end and multiplied by
                                // the number of sets. For example, with quantities "1,2,1" and 3
                                // sets, the first pass uses 1 × 3.
                                if (shoestype.SelectedItem.Equals(Functions.getLangStr("ShoesSet")))
                                {
                                    // A tag on L1 other than "0" is appended after another SEP, so
                                    // a set line's colour can carry three parts: type, colour and
                                    // this tag.
                                    if (!pin.Controls["L1"].Tag.ToString().Equals("0"))
                                        detorder.Color += GlobalVars.SEP + pin.Controls["L1"].Tag.ToString();
                                    isgold = true;
                                    colors = pin.Controls["T2"].Tag.ToString().Split(',');
                                    quans = t2.Split(',');
                                    detorder.Col1 = totalcol1;
                                    // Sizes are read from the front and quantities from the back.
                                    // For example, sizes "38,39,40" with quantities "1,2,1" give
                                    // size 38 with quans[2] = 1 on the first pass, and size 39
                                    // with quans[1] = 2 on the second.
                                    detorder.Size = colors.Length <= 0 ? "0" : colors[gsPI].ToUpper();
                                    // `tSize` and `tQnts` keep the full size and quantity lists on
                                    // every copy, so each detail of a set carries the whole set.
                                    detorder.tSize = pin.Controls["T2"].Tag.ToString().ToUpper();
                                    detorder.tQnts = t2;
                                    detorder.Quantity = quans.Length <= 0 ? 0 : double.Parse(quans[quans.Length - gsPI - 1]);
                                    // `totalcol1` is the number of sets, so the pass quantity is
                                    // pairs per set times sets. For example, 2 × 3 gives 6.
                                    detorder.Quantity = detorder.Quantity * totalcol1;
                                    try
                                    {
                                        detorder.Col3 = 0;
                                        // The total pairs per set is computed only on the first
                                        // size. The copies made later keep it unchanged. If the
                                        // expression fails, the total is 1.
                                        if (gsPI == 0)
                                        {
                                            // A fresh `DataTable` is used only to evaluate the sum
                                            // expression.
                                            var dt = new DataTable();
                                            // Turns "1,2,1" into "1+2+1" and adds it up, giving 4.
                                            var v = dt.Compute(t2.Replace(",", "+"), "");
                                            // An int result is stored as it is. Any other result
                                            // is unboxed as decimal, and a failure there drops
                                            // into the catch, which sets Col3 to 1.
                                            if (v is int) detorder.Col3 = (int)v;
                                            else detorder.Col3 = (double)(decimal)v;
                                        }
                                    }
                                    catch { detorder.Col3 = 1; }

                                }
                                else
                                {
                                    // A single-size line keeps the entered quantity in Col1 and
                                    // clears `tSize`.
                                    detorder.Col1 = totalcol1;
                                    detorder.tSize = "";
                                    // The cut happens only when the text contains a dot and also
                                    // parses as a number. Any other size is only upper-cased.
                                    double dvv;
                                    // A numeric size with a decimal part is cut to its whole part,
                                    // so "40.5" becomes "40".
                                    if (t2.Contains(".") && double.TryParse(t2, out dvv))
                                        detorder.Size = t2.Split('.')[0].ToString().ToUpper();
                                    else
                                        detorder.Size = t2.ToUpper();
                                }
                                // Every shoe kind except colour-only gets `ShoesOrderId` in Col5
                                // after its size handling.
                                detorder.Col5 = ShoesOrderId;
                                break;
                            case "a_ProdAuto":
                                // Auto-production lines only record their line number in Col4.
                                detorder.Col4 = d;
                                break;
                            case "a_Gold":
                                // SPCol7 holds the gold type index as text, and the branches below
                                // compare it with "2" and "1".
                                detorder.SPCol8 = item.ItemType;
                                detorder.SPCol7 = ((ComboBox)pin.Controls["cmb_Gold_Type"]).SelectedIndex + "";
                                // Gold type 2 takes the line total from TPrice. The unit price is
                                // that total divided by quantity, and zero when the quantity is
                                // zero. The total in Col2 is converted to the base currency here.
                                if (detorder.SPCol7 == "2")
                                {
                                    // The "0" prefix lets an empty field parse as zero: "" becomes
                                    // "0", and "5" becomes "05", which is 5.
                                    detorder.Col1 = double.Parse("0" + t2);
                                    detorder.Quantity = double.Parse("0" + t1);
                                    detorder.Col2 = double.Parse("0" + tPrice);
                                    if (detorder.Quantity == 0)
                                        detorder.Price = 0;
                                    else
                                        detorder.Price = double.Parse(tPrice)/detorder.Quantity;
                                    // Only Col2 is converted here. `Price` is converted after the
                                    // switch, together with every other type.
                                    detorder.Col2 *= Crr.CurrVal;
                                }
                                else if (detorder.SPCol7 == "1")
                                {
                                    detorder.Col1 = double.Parse("0" + t2);
                                    // Type 1 reads the quantity from T1 again, with Col1 from T2.
                                    detorder.Quantity = double.Parse(t1);
                                }
                                else
                                {
                                    // Any other gold type sets only Col1 and keeps the quantity
                                    // and price already read.
                                    detorder.Col1 = double.Parse("0" + t2);
                                }
                                break;
                            case "a_al":
                                // Outside invoices, a zero-quantity line is only painted red and
                                // does not change `fl`.
                                if (!isInvoice && detorder.Quantity == 0)
                                    pin.BackColor = Color.Red;
                                if (t2 == "")
                                    t2 = "0";
                                // `TotalQuan` comes from T2, with an empty value treated as 0.
                                detorder.TotalQuan = double.Parse(t2);
                                break;
                            case "a_storeNote":
                            case "a_storeNoteC1":
                            case "a_storeNotePicture":
                                detorder.Col5 = t2;
                                // The second note goes into Col6 only when the
                                // `a_store_SecondNote2` option is "Y".
                                if (SystemOptions.GetVal("a_store_SecondNote2") == "Y")
                                    detorder.Col6 = t22;
                                break;
                            case "a_storeTax":
                                // The tax rate is stored in Col1. This case leaves the unit price
                                // unchanged.
                                detorder.Col1 = double.Parse(t2);
                                break;
                            case "a_storeDiscountPercentage":
                                detorder.Col1 = double.Parse(t2);
                                // Percentage discount on the entered price. For example, 200 with
                                // 10 gives 180.
                                double zxx = EnableItemUnitEquivalent ? detorder.Price : double.Parse(t3);
                                // With units enabled, the already-converted unit price is
                                // discounted. Otherwise the entered T3 price is used.
                                zxx -= zxx * (detorder.Col1 / 100);
                                detorder.Price = zxx;
                                break;
                            // The quantity includes the bonus, and the price is spread over it.
                            // For example, a line total of 100 for 10 plus 2 free gives 12 units
                            // at 8.333. DumpVal keeps the entered price.
                            case "a_storeDiscbonusPercentage":
                                // With units enabled, the converted price and quantity are the
                                // starting point. Otherwise T3 and T1 are parsed again as entered.
                                double M3 = 0, T1 = 0;
                                if (EnableItemUnitEquivalent)
                                {
                                    M3 = detorder.Price;
                                    T1 = detorder.Quantity;
                                }
                                else
                                {
                                    M3 = double.Parse(t3);
                                    T1 = double.Parse(t1);
                                }
                                // Col2 is the bonus quantity from T21, and Col1 is the rate from
                                // T2.
                                detorder.Col2 = double.Parse(t21);
                                detorder.Quantity = T1 + detorder.Col2;
                                detorder.Col1 = double.Parse(t2);
                                if (detorder.Quantity == 0)
                                    M3 = 0;
                                else
                                    M3 = double.Parse(tPrice) / detorder.Quantity;
                                detorder.Price = M3;
                                // `DumpVal` keeps the entered price text, so the price before
                                // spreading is still available.
                                detorder.DumpVal = t3;
                                break;
                            case "a_storeTaxbonusPercentage":
                                // Same steps as the discount-bonus case: bonus from T21 into Col2,
                                // rate from T2 into Col1, and the unit price spread from TPrice
                                // over paid plus bonus. For example, 120 over 10 plus 2 gives 10.
                                double T3 = 0, T1x = 0;
                                if (EnableItemUnitEquivalent)
                                {
                                    T3 = detorder.Price;
                                    T1x = detorder.Quantity;
                                }
                                else
                                {
                                    T3 = double.Parse(t3);
                                    T1x = double.Parse(t1);
                                }
                                detorder.Col2 = double.Parse(t21);
                                detorder.Quantity = T1x + detorder.Col2;
                                detorder.Col1 = double.Parse(t2);
                                if (detorder.Quantity == 0)
                                    T3 = 0;
                                else
                                    T3 = double.Parse(tPrice) / detorder.Quantity;
                                detorder.Price = T3;
                                detorder.DumpVal = t3;
                                break;
                            // Fixed discount per unit. For example, 50 less 5 gives 45. With units
                            // enabled the converted price is used.
                            case "a_storeDiscountNumber":
                                double zx = 0;
                                if (EnableItemUnitEquivalent)
                                    zx = detorder.Price;
                                else
                                    zx = double.Parse(t3);
                                // Col1 holds the discount per unit from T2, which is then taken
                                // off the unit price.
                                detorder.Col1 = double.Parse(t2);
                                zx -= detorder.Col1;
                                detorder.Price = zx;
                                break;
                            case "a_storeArea":
                                // Col1 to Col3 come from T2, T21 and T22. For example, a T23 of 4
                                // with a Col3 of 2.5 gives a quantity of 10.
                                detorder.Col1 = double.Parse(t2);
                                detorder.Col2 = double.Parse(t21);
                                detorder.Col3 = double.Parse(t22);
                                // The quantity is the count in T23 times the size in Col3.
                                detorder.Quantity = double.Parse(t23) * detorder.Col3;
                                break;
                            case "a_storeArea_Note":
                                detorder.Col1 = double.Parse(t2);
                                detorder.Col2 = double.Parse(t21);
                                detorder.Col3 = double.Parse(t22);
                                detorder.Quantity = double.Parse(t1) * detorder.Col3;
                                // A three-character value here is the "0.0" default set for a
                                // blank T23, so a blank note is stored as an empty string.
                                detorder.Col5 = t23.Length == 3 ? t23.Replace("0.0", "") : t23;
                                break;
                            case "a_storeVol":
                                // Col1 to Col4 come from T2 through T23. The quantity is the T1
                                // count times Col4, so 3 × 2 gives 6.
                                detorder.Col1 = double.Parse(t2);
                                detorder.Col2 = double.Parse(t21);
                                detorder.Col3 = double.Parse(t22);
                                detorder.Col4 = double.Parse(t23);
                                detorder.Quantity = double.Parse(t1) * detorder.Col4;
                                break;
                            // `prop1` is the pack size. A quantity above the pack that is not a
                            // whole number of packs can be rounded down. For example, 25 with
                            // packs of 10 becomes 20, and T23 drops by the 5 removed.
                            case "a_storeCount":

                                // The pack size comes from `item.prop1`. Text that does not parse
                                // leaves it at 0, and then no rounding is offered.
                                double B6t = 0;
                                double.TryParse(item.prop1, out B6t);
                                if (B6t != 0)
                                    if (detorder.Quantity > B6t && detorder.Quantity % B6t != 0)
                                    {
                                        // A zero pack size never gets here, but the NaN guard
                                        // keeps the value usable.
                                        B6t = B6t * ((int)(detorder.Quantity / B6t));
                                        // Rounds down to whole packs. For example, 25 with packs
                                        // of 10 gives 10 × 2 = 20.
                                        if (double.IsNaN(B6t)) B6t = 0;

                                        // The change happens only if the user confirms. Otherwise
                                        // the entered quantity stays.
                                        if (ScreenMessages.GetPanel("تأكيد !!", "هل تود تغيير الكمية إلى (" + B6t + ")", true, true, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396))
                                        {
                                            try
                                            {
                                                // The old T23 reading is saved in Col4 and in the L1
                                                // tag, and T23 then drops by the excess. For
                                                // example, a T23 of 100 with 25 entered and 20 kept
                                                // becomes 95.
                                                detorder.Col4 = double.Parse(t23);
                                                pin.Controls["L1"].Tag = detorder.Col4;
                                                pin.Controls["T23"].Text = (double.Parse(t23) - (detorder.Quantity - B6t)) + "";
                                                t23 = pin.Controls["T23"].Text;
                                            }
                                            catch { }
                                            detorder.Quantity = B6t;
                                            t1 = detorder.Quantity + "";
                                        }

                                    }
                                    else
                                    {
                                        // Otherwise a quantity that is not a whole number of packs
                                        // offers to reset the current reading to T22 and set the
                                        // quantity to zero.
                                        if (detorder.Quantity % B6t != 0)
                                            if (ScreenMessages.GetPanel("تأكيد !!", "هل تود تغيير القراءة الحالية إلى (" + t22 + ")", true, true, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396))
                                            {

                                                // This branch covers a quantity at or below one pack
                                                // that is not a whole pack. For example, 5 with
                                                // packs of 10 offers to reset T23 to T22 and set the
                                                // quantity to zero.
                                                detorder.Col4 = double.Parse(t23);
                                                pin.Controls["L1"].Tag = detorder.Col4;

                                                t23 = t22;
                                                pin.Controls["T23"].Text = pin.Controls["T22"].Text;
                                                detorder.Quantity = 0;
                                                t1 = detorder.Quantity + "";

                                            }

                                    }
                                // The value saved in the L1 tag above wins over the previous Col4.
                                if (pin.Controls["L1"].Tag != null)
                                    detorder.Col4 = double.Parse(pin.Controls["L1"].Tag.ToString());
                                // Col5, Col2 and Col3 are read after any change above, so Col3
                                // holds the updated T23 reading.
                                detorder.Col5 = t21;
                                detorder.Col2 = double.Parse(t22);
                                detorder.Col3 = double.Parse(t23);
                                break;
                            case "a_Yard":
                                detorder.Col5 = t21;
                                break;
                            case "a_Volume":
                                detorder.Col1 = double.Parse(t2);
                                detorder.Col2 = double.Parse(t21);
                                detorder.Col3 = double.Parse(t22);
                                break;
                            case "a_VegetableMarket":
                                // Here Col1 comes from T21 and Col2 from T2, the reverse of the
                                // measured types above. Col3 comes from T22, and Col4 keeps the
                                // TPrice line total.
                                detorder.Col1 = double.Parse(t21);
                                detorder.Col2 = double.Parse(t2);
                                detorder.Col3 = double.Parse(t22);
                                if (Commission_Sys && comboBox1.SelectedIndex == 0)
                                {
                                    // SPCol9 receives the `cbEncount` index only on buys under
                                    // `Commission_Sys`.
                                    detorder.SPCol9 = cbEncountx;
                                }
                                detorder.Col4 = double.Parse(tPrice);
                                break;
                            case "a_storeDate":
                                ItemDate itemdt = new ItemDate();

                                // A buy takes the expiry date from the picker. A sale takes it
                                // from the chosen row, whose text has the date first and the
                                // available quantity last, separated by three spaces. A sale
                                // larger than that quantity fails unless this is a report.
                                DateTime IDATA = DateTime.Now;
                                // `isbuy` decides whether the date comes from the `IDate` picker
                                // or from the selected `cmb_ItemDate` row.
                                if (isbuy)
                                {
                                    DateTimePicker picker = null;
                                    try { picker = (DateTimePicker)pin.Controls["IDate"]; } catch { }
                                    IDATA = picker.Value;
                                }
                                else
                                {
                                    ComboBox? picker = null;
                                    try { picker = (ComboBox)pin.Controls["cmb_ItemDate"]; } catch { }
                                    if (picker.SelectedItem == null)
                                    {
                                        ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال التاريخ للصنف", true);
                                        fl = false;
                                        break;
                                    }
                                    DataRowView dr = (DataRowView)picker.SelectedItem;

                                    // The row text is split on exactly three spaces. `arr[0]` is
                                    // the date, and the last part is the quantity, which
                                    // `GetDateQuantity` turns into the number text parsed next.
                                    string[] arr = dr.Row[0].ToString().Split(new[] { "   " }, StringSplitOptions.None);
                                    if (!string.IsNullOrWhiteSpace(arr[arr.Length - 1]))
                                    {
                                        arr[arr.Length - 1] = this.GetDateQuantity(arr[arr.Length - 1]);
                                    }
                                    // Reports skip the quantity limit, so a report can read a
                                    // dated line larger than its stock.
                                    if (!isreport && double.Parse(arr[arr.Length - 1]) < detorder.Quantity)
                                    {
                                        ControlsStyle.StatusBarStyle(PP, "لا توجد كميات كافية من الصنف بتاريخ (" + arr[0] + ")", true);
                                        fl = false;
                                        break;
                                    }
                                    // `DateTime.Parse` reads the first part of the row with the
                                    // current culture.
                                    IDATA = DateTime.Parse(arr[0]);
                                    // `UsedINum` is set only for sales. On buys it keeps its
                                    // default.
                                    itemdt.UsedINum = detorder.Quantity;
                                }
                                // This text is the date key shared with `sr`, `bu` and the stored
                                // invoice's SPCol7, so all of them depend on the same
                                // `DateOnlyFormat`.
                                detorder.SPCol7 = IDATA.ToString(GlobalVars.DateOnlyFormat);
                                detorder.SPCol8 = item.ItemType;

                                itemdt.INum = detorder.Quantity;
                                itemdt.ItemId = item.ItemId;
                                itemdt.IDate = IDATA;

                                // Every dated line adds its own `ItemDate`, even when the same
                                // item and date repeat.
                                _ItemDate.Add(itemdt);
                                // Adds the quantity to `sr` so several lines of one item and date
                                // are checked together below.
                                if (sr.ContainsKey(new KeyValuePair<string, string?>(item.ItemId, detorder.SPCol7)))
                                    sr[new KeyValuePair<string, string?>(item.ItemId, detorder.SPCol7) ] += detorder.Quantity;
                                else
                                    sr.Add(new KeyValuePair<string, string?>(item.ItemId, detorder.SPCol7),detorder.Quantity);

                                break;
                            case "a_SerialNumberDate":
                                // Outside an invoice the serial text is only stored in Col5.
                                if (!isInvoice)
                                {
                                    // Outside an invoice, the serial text is kept only in Col5,
                                    // and none of the serial checks run.
                                    if (!String.IsNullOrWhiteSpace(t2))
                                        detorder.Col5 = t2;
                                    break;
                                }
                                // `IDatser` stays at the current time when the line has no `IDate`
                                // picker or that control is not a `DateTimePicker`.
                                DateTime IDatser = DateTime.Now;
                                try
                                {
                                    DateTimePicker picker = (DateTimePicker)pin.Controls["IDate"];
                                    IDatser = picker.Value;
                                }
                                catch
                                {

                                }
                                // Indexes 0 (Buy) and 4 (ReturnSell) bring serials in. The rest
                                // take serials out.
                                bool isbuy0 = comboBox1.SelectedIndex == 0 || comboBox1.SelectedIndex == 4;//شراء

                                List<String> serialsit = new List<String>();
                                if (!String.IsNullOrWhiteSpace(t2))
                                    serialsit = GetListOfSerial(t2.Trim());
                                double quan = 0;
                                double.TryParse(t1, out quan);
                                // `f` adds up serial quantities over all lines. It is compared
                                // with the number of collected serials at the end.
                                f += (int)quan;
                                // `f` is a running total over all lines. Once any earlier serial
                                // line had a quantity, this block also runs for a line whose own
                                // quantity is 0.
                                if (f > 0)
                                {
                                    detorder.SerialDumpVal = t2;
                                    if (serialsit.Count > 0)
                                        foreach (String s in serialsit)
                                        {
                                            if (!String.IsNullOrWhiteSpace(s))
                                            {
                                                // An outgoing serial must be available, leaving out
                                                // this invoice when it is being edited.
                                                if (!isbuy0)
                                                {
                                                    ItemSerial? tempserv = null;
                                                    // Passing the open invoice's id lets serials already
                                                    // on this invoice count as available when it is
                                                    // edited. A new invoice passes 0.
                                                    if (invoice != null && invoice.InvoiceId > 0)
                                                        tempserv = ItemSerial.GetItemserialAvailable(s.Trim(), invoice.InvoiceId);
                                                    else
                                                        tempserv = ItemSerial.GetItemserialAvailable(s.Trim(), 0);
                                                    if (tempserv == null)
                                                    {
                                                        ControlsStyle.StatusBarStyle(PP, "السيريال " + s + " غير متوفر لصنف ( " + item.ItemString + " )", true);
                                                        fl = false;
                                                    }
                                                }
                                                ItemSerial iss = new ItemSerial();
                                                iss.ItemId = item.ItemId;
                                                iss.SerialString = s;
                                                iss.Status = order.orderType;
                                                iss.EndDate = IDatser;
                                                // `InvoiceDetId` is the 1-based position the line
                                                // will take in `orderdets`, the same value written
                                                // to the `itemId` tag at the top of the loop.
                                                iss.InvoiceDetId = orderdets.Count + 1;

                                                // The same serial, item and store may appear only
                                                // once in the invoice.
                                                ItemSerial tt = _ItemSerials.FirstOrDefault(x => x.ItemId == iss.ItemId && x.SerialString == iss.SerialString && x.StoreId == iss.StoreId);
                                                if (tt == null)
                                                {
                                                    // An incoming serial must not already be on another
                                                    // buy invoice.
                                                    if (isbuy0)
                                                        if (ItemSerial.CheckIFExist(item.ItemId, s, "Buy", invoice != null ? invoice.InvoiceId.ToString() : "", "", null))
                                                        {
                                                            // A serial found on another buy invoice is still
                                                            // added to `_ItemSerials`, so it also counts toward
                                                            // the final serial total.
                                                            ControlsStyle.StatusBarStyle(PP, "تم إضافة هذا السيريال في فاتورة أخرى لصنف ( " + item.ItemString + " )", true);
                                                            fl = false;
                                                        }

                                                    _ItemSerials.Add(iss);
                                                }
                                                else
                                                {
                                                    ControlsStyle.StatusBarStyle(PP, "يوجد سيريال مكرر في الفاتورة لصنف ( " + item.ItemString + " )", true);
                                                    // A duplicate is not added again, so
                                                    // `_ItemSerials.Count` falls short of `f`, and the
                                                    // final count check fails as well.
                                                    fl = false;
                                                }
                                            }
                                        }
                                    // When editing an incoming invoice, every serial of this line
                                    // that the lookup returns must still be listed. Otherwise the
                                    // edit is refused.
                                    if (isbuy0)
                                    {
                                        if (invoice != null)
                                        {
                                            // The lookup is limited to this invoice, this item and
                                            // line number `d`, so each line is matched only
                                            // against serials stored for the same line.
                                            var l = ItemSerial.GetListOfAvailableItemserial(invoice.InvoiceId.ToString(), item.ItemId, -1, "", false, d.ToString());
                                            foreach (String s in l)
                                            {
                                                if (!String.IsNullOrWhiteSpace(s))
                                                {
                                                    if (!serialsit.Contains(s))
                                                    {
                                                        ControlsStyle.StatusBarStyle(PP, "السيريال ( " + s + " ) مباع لا يمكن تعديله سطر ( " + d.ToString() + " )", true);
                                                        fl = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // The serial count must equal the whole quantity of the line.
                                if ((int)quan != serialsit.Count)
                                {
                                    // This runs per line even after earlier failures, so one line
                                    // can raise several messages. For example, a quantity of 3
                                    // with two serials fails here.
                                    ControlsStyle.StatusBarStyle(PP, "عدد السيريالات غير مكتمل لصنف ( " + item.ItemString + " )", true);
                                    fl = false;
                                }
                                break;
                            case "a_SerialNumber":
                                if (!isInvoice)
                                {
                                    if (!String.IsNullOrWhiteSpace(t2))
                                        detorder.Col5 = t2;
                                    break;
                                }
                                // Same rules as the dated-serial case above, without the date.
                                bool isbuy1 = comboBox1.SelectedIndex == 0 || comboBox1.SelectedIndex == 4;//شراء

                                // Same flow as the dated case, without `EndDate`.
                                List<String> serialsit1 = new List<String>();
                                if (!String.IsNullOrWhiteSpace(t2))
                                    serialsit1 = GetListOfSerial(t2.Trim());
                                double quan1 = 0;
                                double.TryParse(t1, out quan1);
                                // Both serial cases add to the same `f`, so the final check
                                // compares all serial lines together.
                                f += (int)quan1;
                                if (f > 0)
                                {
                                    detorder.SerialDumpVal = t2;
                                    if (serialsit1.Count > 0)
                                        foreach (String s in serialsit1)
                                        {
                                            if (!String.IsNullOrWhiteSpace(s))
                                            {
                                                if (!isbuy1)
                                                {
                                                    ItemSerial? tempserv = null;
                                                    if (invoice != null && invoice.InvoiceId > 0)
                                                        tempserv = ItemSerial.GetItemserialAvailable(s.Trim(), invoice.InvoiceId);
                                                    else
                                                        tempserv = ItemSerial.GetItemserialAvailable(s.Trim(), 0);
                                                    if (tempserv == null)
                                                    {
                                                        ControlsStyle.StatusBarStyle(PP, "السيريال " + s + " غير متوفر لصنف ( " + item.ItemString + " )", true);
                                                        fl = false;
                                                    }
                                                }
                                                ItemSerial iss = new ItemSerial();
                                                iss.ItemId = item.ItemId;
                                                iss.SerialString = s;
                                                iss.Status = order.orderType;
                                                iss.InvoiceDetId = orderdets.Count + 1;

                                                ItemSerial tt = _ItemSerials.FirstOrDefault(x => x.ItemId == iss.ItemId && x.SerialString == iss.SerialString && x.StoreId == iss.StoreId);
                                                if (tt == null)
                                                {
                                                    if (isbuy1)
                                                        if (ItemSerial.CheckIFExist(item.ItemId, s, "Buy", invoice != null ? invoice.InvoiceId.ToString() : "", "", null))
                                                        {
                                                            ControlsStyle.StatusBarStyle(PP, "تم إضافة هذا السيريال في فاتورة أخرى لصنف ( " + item.ItemString + " )", true);
                                                            fl = false;
                                                        }

                                                    _ItemSerials.Add(iss);
                                                }
                                                else
                                                {
                                                    ControlsStyle.StatusBarStyle(PP, "يوجد سيريال مكرر في الفاتورة لصنف ( " + item.ItemString + " )", true);
                                                    fl = false;
                                                }
                                            }
                                        }

                                    if (isbuy1)
                                    {
                                        if (invoice != null)
                                        {
                                            var l = ItemSerial.GetListOfAvailableItemserial(invoice.InvoiceId.ToString(), item.ItemId, -1, "", false, d.ToString());
                                            foreach (String s in l)
                                            {
                                                if (!String.IsNullOrWhiteSpace(s))
                                                {
                                                    if (!serialsit1.Contains(s))
                                                    {
                                                        ControlsStyle.StatusBarStyle(PP, "السيريال ( " + s + " ) مباع لا يمكن تعديله سطر ( " + d.ToString() + " )", true);
                                                        fl = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                if ((int)quan1 != serialsit1.Count)
                                {
                                    ControlsStyle.StatusBarStyle(PP, "عدد السيريالات غير مكتمل لصنف ( " + item.ItemString + " )", true);
                                    fl = false;
                                }
                                break;
                            case "a_multiply":
                                // Col1 and Col2 keep the two factors from T21 and T22. For
                                // example, 3 and 4 give a quantity of 12, which replaces the T1
                                // quantity.
                                detorder.Col1 = double.Parse(t21);
                                detorder.Col2 = double.Parse(t22);
                                // The quantity is the product of the two entered factors.
                                detorder.Quantity = double.Parse(t21) * double.Parse(t22);
                                break;

                            case "a_storeVolumeCM":
                                // Same layout as `a_storeVol`: Col1 to Col4 come from T2 through
                                // T23, and the quantity is T1 times Col4.
                                detorder.Col1 = double.Parse(t2);
                                detorder.Col2 = double.Parse(t21);
                                detorder.Col3 = double.Parse(t22);
                                detorder.Col4 = double.Parse(t23);
                                detorder.Quantity = double.Parse(t1) * detorder.Col4;
                                break;
                            case "a_storeAreaCM_Note":
                                // Same as `a_storeArea_Note`, except that Col5 takes T23
                                // unchanged, so a blank note stays "0.0".
                                detorder.Col1 = double.Parse(t2);
                                detorder.Col2 = double.Parse(t21);
                                detorder.Col3 = double.Parse(t22);
                                detorder.Col5 = t23;
                                detorder.Quantity = double.Parse(t1) * detorder.Col3;
                                break;
                            case "a_withUnit":
                                ComboBox withunit = (ComboBox)pin.Controls["cmb_Item_With_Unit"];
                                // The unit index is kept as text in SPCol7. Col1 and Col3 keep the
                                // entered quantity and price.
                                detorder.SPCol7 = withunit.SelectedIndex + "";
                                double withQuan = double.Parse(t1);
                                detorder.Col1 = double.Parse(t1);
                                detorder.Col3 = double.Parse(t3);
                                // Index 1 means the quantity is in packs. For example, 3 packs of
                                // 12 at 60 become 36 units at 5. Col1 to Col3 keep the entered
                                // values.
                                if (withunit.SelectedIndex == 1)
                                {
                                    // The pack size comes from T2 and is kept in Col2, and T22
                                    // goes to SPCol8.
                                    withQuan *= double.Parse(t2);
                                    detorder.Col2 = double.Parse(t2);
                                    detorder.SPCol8 = t22;
                                    detorder.Price = detorder.Price / double.Parse(t2);
                                    // A 0 / 0 price becomes 0, and the price is then rounded to
                                    // five decimals.
                                    if (double.IsNaN(detorder.Price)) detorder.Price = 0;
                                    detorder.Price = Math.Round(detorder.Price, 5);
                                }
                                detorder.Quantity = withQuan;
                                break;
                            // The paid value is spread over paid plus bonus units. For example, 10
                            // units at 10 with 2 free gives 100 / 12 = 8.333.
                            case "a_storeBonus":
                                Double m = 0;
                                if (EnableItemUnitEquivalent)
                                    m = detorder.Price;
                                else
                                    m = double.Parse(t3);
                                detorder.Col2 = double.Parse(t21);
                                // Col3 keeps the unit price before the bonus is spread, while
                                // `DumpVal` keeps the entered text.
                                detorder.Col3 = m;
                                m *= detorder.Quantity;
                                detorder.Quantity += detorder.Col2;
                                detorder.Col5 = t2;
                                m /= detorder.Quantity;
                                // When the paid and bonus quantities are both zero, the division
                                // gives NaN, which is turned into a zero price.
                                if (double.IsNaN(m))
                                    m = 0;
                                detorder.Price = m;
                                detorder.DumpVal = t3;
                                break;
                            case "a_subscription":
                                // Subscriptions read quantity and price again from T1 and T3,
                                // overriding any unit conversion above. The start date text goes
                                // to Col5 and the period index to Col1.
                                ComboBox cmbPeriods = (ComboBox)pin.Controls["cmbPeriods"];
                                DateTimePicker dayTime = (DateTimePicker)pin.Controls["IDate"];
                                detorder.Quantity = double.Parse(t1);
                                detorder.Price = double.Parse(t3);
                                detorder.Col5 = dayTime.Value.ToString(GlobalVars.DateOnlyFormat);
                                detorder.Col1 = cmbPeriods.SelectedIndex;
                                break;
                        }

                        // Converts to the base currency after each type has set its price, so
                        // every type is converted exactly once here.
                        detorder.Price *= Crr.CurrVal;

                        // Extra costs are added to buy prices only. InvCost keeps the price before
                        // costs.
                        if (Enable_Invoice_Costs && isInvoice && comboBox1.SelectedIndex == 0)
                        {
                            // A blank or zero TPrice skips cost handling entirely and leaves
                            // `InvCost` as it was.
                            if (!String.IsNullOrWhiteSpace(tPrice) && double.Parse(tPrice) != 0)
                            {
                                if (DicCostBuy != null)
                                {
                                    // Cost allocated to this line number is spread per unit. For
                                    // example, 20 over 10 units adds 2.
                                    if (DicCostBuy.ContainsKey(d) && DicCostBuy[d].Cost != 0)
                                    {
                                        // `InvCost` keeps the price as text, already in the base
                                        // currency, before any cost is added.
                                        detorder.InvCost = detorder.Price + "";
                                        // The cost stored under key `d` is spread over this line's
                                        // quantity. The quantity is still positive here because
                                        // the sign is applied later.
                                        detorder.Price += DicCostBuy[d].Cost / detorder.Quantity;
                                    }
                                    else
                                        detorder.InvCost = "0";
                                }
                                else if (totalCostMoney != 0)
                                {
                                    detorder.InvCost = detorder.Price + "";
                                    // Without an allocation, costs are shared by line value. For
                                    // example, a 400 line out of 1000, with 50 in costs over 10
                                    // units, adds 2 per unit.
                                    detorder.Price += double.Parse(tPrice) / TotWithoutTax * totalCostMoney / detorder.Quantity;
                                }
                                else
                                    detorder.InvCost = "0";

                                if (double.IsNaN(detorder.Price)) detorder.Price = 0;
                            }
                        }

                        // With several stores, each line takes its own store, and incoming line
                        // totals are added up per store.
                        if (MStores)
                        {
                            // The line store replaces the header store. The stock checks and the
                            // composite components then use this store.
                            Stores store = (Stores)((ComboBox)pin.Controls["cmb_store"]).SelectedItem;
                            detorder.StoreId = (int)store.StoreId;
                            // Only Buy and ReturnSell add their TPrice, and other types still
                            // create a store key with 0. For example, two buy lines of 100 and 50
                            // in store 2 give 150.
                            string price1 = (comboBox1.SelectedIndex == 0 || comboBox1.SelectedIndex == 4) ? tPrice : "0";
                            if (ItemPrice.ContainsKey(detorder.StoreId))
                                ItemPrice[detorder.StoreId] = new Tuple<double, double>(ItemPrice[detorder.StoreId].Item1 + double.Parse(price1), 0);
                            else
                                ItemPrice.Add(detorder.StoreId, new Tuple<double, double>(double.Parse(price1), 0));
                        }

                        // The line number color is saved as a status code: G, R, M with its key,
                        // or B.
                        if (pin.Controls["LNumber"].BackColor == Color.Green)
                            detorder.Status = "G";
                        else if (pin.Controls["LNumber"].BackColor == Color.Red)
                            detorder.Status = "R";
                        else if (pin.Controls["LNumber"].BackColor == Color.Magenta)
                        {
                            try
                            {
                                // `keyval` is looked up by the line number text. A missing key, or
                                // any other failure, stores "B".
                                detorder.Status = "M" + GlobalVars.SEP + keyval[pin.Controls["LNumber"].Text];
                            }
                            catch { detorder.Status = "B"; }
                        }
                        else
                            detorder.Status = "B";
                        try
                        {
                            // A blank or non-numeric TPrice throws inside the try and is ignored,
                            // so only a real negative total fails the line.
                            if (double.Parse(tPrice) < 0)
                            {
                                ControlsStyle.StatusBarStyle(PP, "لا يمكن ان يكون السعر بالسالب", false);
                                fl = false;
                            }
                        }
                        catch { }
                        // Indexes 1–3 take stock out and are stored as negative quantities. Buy
                        // (0) and ReturnSell (4) stay positive.
                        if (comboBox1.SelectedIndex >= 1 && comboBox1.SelectedIndex != 4)
                            detorder.Quantity *= -1;

                        // `pinp` is the row for the account's default price list `acc.DefPrc`, the
                        // item and the unit. It can be null, and it is built below only where
                        // needed.
                        ItemsPrices pinp = ItemsPrices.retreiveItemsPrice(acc.DefPrc, item.ItemId, EnableItemUnitEquivalent ? theIie.ItemUnit : "");
                        // Fills only a missing buy or sell price in the account's default price
                        // list. A type '1' list keeps both prices equal.
                        if (Global.Vars.addPriceToPriceList)
                        {
                            // The price-list step runs only when `Global.Vars.addPriceToPriceList`
                            // is on.
                            PriceLists priceList = new PriceLists();
                            if (pinp == null)
                            {
                                pinp = new ItemsPrices();
                                pinp.PriceListId = acc.DefPrc;
                                pinp.ItemId = item.ItemId;
                                pinp.itemunit = EnableItemUnitEquivalent ? theIie.ItemUnit : "";
                            }
                            priceList.retreivePriceList(pinp.PriceListId);
                            double price2 = detorder.Price;
                            double price21 = price2;
                            // `price21` scales the base-unit price back up to the chosen unit. For
                            // example, 10 per unit with a box of 12 gives 120.
                            if (theIie != null && theIie.Id != 0)
                                price21 *= theIie.Quantity;

                            if (item.ItemType.Equals("a_storeDiscbonusPercentage") || item.ItemType.Equals("a_storeTaxbonusPercentage"))
                                price2 = double.Parse(t3) * Crr.CurrVal;
                            // An existing non-zero price is never overwritten here. Buys fill
                            // `BuyPrice`, and sales and machine orders fill `SellPrice`.
                            if (pinp.BuyPrice == 0 && comboBox1.SelectedIndex == 0)
                            {
                                pinp.BuyPrice = price21;
                                if (priceList.PriceListType == '1')
                                    pinp.BuyPrice = pinp.SellPrice = price21;
                            }
                            else if (pinp.SellPrice == 0 && (comboBox1.SelectedIndex == 1 || comboBox1.SelectedIndex == 2))
                            {
                                pinp.SellPrice = price21;
                                if (priceList.PriceListType == '1')
                                    pinp.BuyPrice = pinp.SellPrice = price21;
                            }
                            // The row is looked up again to choose between insert and update,
                            // since `pinp` may be a newly built object.
                            if (ItemsPrices.retreiveItemsPrice(acc.DefPrc, item.ItemId, EnableItemUnitEquivalent ? theIie.ItemUnit : "") == null)
                                pinp.insert();
                            else
                                pinp.update();
                        }
                        // `detsUsers` is matched by panel position and not by saved line count.
                        if (detsUsers != null && ccurrnt < detsUsers.Count)
                            detorder.theUserId = detsUsers[ccurrnt];
                        if (double.IsNaN(detorder.Price))
                            detorder.Price = 0;
                        if (double.IsNaN(detorder.Quantity))
                            detorder.Quantity = 0;
                        // The detail is added before the composite, below-cost and last-price
                        // steps, so a later stop still leaves it in `orderdets`.
                        orderdets.Add(detorder);
                        // Colour splitting is skipped for any type containing "a_al".
                        if (orderbycolor > 0 && !item.ItemType.Contains("a_al"))
                            al_Functions.SplitByColor(this, pin, orderbycolor, orderdets, detorder, detorder, removecolor, removeColor);

                        // A composite line adds its component lines after it. For a gathering
                        // line, the header quantity moves to Col1 and becomes zero, and each
                        // component is multiplied by it.
                        if (pin.Controls["isBigLabel"].Text == "1")
                        {
                            // Col5 "**" marks the composite header line, and gathering components
                            // are marked with a single "*".
                            detorder.Col5 = "**";
                            // For Gaz composites, SPCol7 keeps the entered quantity text.
                            if (item.ItemType.Contains("Gaz"))
                                detorder.SPCol7 = t1;
                            if (item.ItemType.StartsWith("a_Gathering"))
                            {
                                // The header quantity is already negated for outgoing orders, so
                                // Col1 may be negative, and components use its absolute value. For
                                // example, a sale of 3 gives Col1 = -3, and a component of 2
                                // becomes -2 × 3 = -6.
                                detorder.Col1 = detorder.Quantity;
                                detorder.Quantity = 0;
                                foreach (Control cc in pin.Controls["innerPanelCollection"].Controls)
                                {
                                    if (cc is InnerItemPanelCollection)
                                    {
                                        OrdersDet od = ((InnerItemPanelCollection)cc).getOrderDet();
                                        if (od != null)
                                        {
                                            // Components get their own currency conversion here
                                            // because they are built outside the shared step
                                            // above.
                                            od.Price *= Crr.CurrVal;
                                            // Each component item is loaded on its own and placed
                                            // in the header line's store.
                                            Classes.Items citem = Classes.Items.retreiveItem(od.theItemId, Classes.Database.MySQLClass.cmd1);
                                            od.StoreId = detorder.StoreId;
                                            od.Col5 = "*";
                                            // For outgoing orders, each component quantity is
                                            // compared with stock in the header's store, leaving
                                            // out this invoice. The per-set quantity is checked
                                            // before it is multiplied by the header count.
                                            if (comboBox1.SelectedIndex >= 1 && comboBox1.SelectedIndex != 4)
                                            {
                                                // Outgoing components are checked against stock in
                                                // this store, leaving out this invoice. Under "F1"
                                                // the line is only marked and warned about.
                                                if (UserNegativeAmount != "T")
                                                    if (od.Quantity > citem.getItemCountWithout((invoice == null ? 0 : invoice.InvoiceId), detorder.StoreId))
                                                    {
                                                        cc.Controls["PP"].BackColor = Color.Red;
                                                        if (isInvoice)
                                                        {
                                                            ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("OrderCauseZero"), true);
                                                            // Under "F1" the component is marked and the message
                                                            // shown, but `fl` stays as it was.
                                                            if (UserNegativeAmount != "F1")
                                                                fl = false;
                                                        }
                                                    }
                                                od.Quantity *= -1;
                                            }
                                            // Multiplying after the sign change keeps outgoing
                                            // components negative.
                                            od.Quantity *= Math.Abs(detorder.Col1);
                                            od.Col1 = detorder.Col1;
                                            orderdets.Add(od);
                                        }
                                    }
                                }
                            }
                            else
                                foreach (Control p in pin.Controls)
                                    if (p is Panel)
                                        foreach (Control con in p.Controls)
                                            if (con is InnerItemPanel)
                                            {
                                                // Other composites scan every child `Panel` for
                                                // `InnerItemPanel` components. Unlike gathering
                                                // lines, their quantities are not multiplied by the
                                                // header and their prices are not converted here.
                                                OrdersDet od = ((InnerItemPanel)con).getOrderDet();
                                                if (od != null)
                                                {
                                                    Classes.Items citem = Classes.Items.retreiveItem(od.theItemId, Classes.Database.MySQLClass.cmd1);
                                                    od.StoreId = detorder.StoreId;
                                                    if (comboBox1.SelectedIndex >= 1 && comboBox1.SelectedIndex != 4)
                                                    {
                                                        // Components of type `a_storeNoteC1` skip this stock
                                                        // comparison.
                                                        if (UserNegativeAmount != "T")
                                                            if ((!citem.ItemType.Equals("a_storeNoteC1")) && od.Quantity > citem.getItemCountWithout((invoice == null ? 0 : invoice.InvoiceId), detorder.StoreId))
                                                            {
                                                                con.Controls["PP"].BackColor = Color.Red;
                                                                if (isInvoice)
                                                                {
                                                                    ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("OrderCauseZero"), true);
                                                                    if (UserNegativeAmount != "F1")
                                                                        fl = false;
                                                                }
                                                            }
                                                        od.Quantity *= -1;
                                                    }
                                                    // Each component can be split by colour against its
                                                    // own `PP` panel before it is added.
                                                    if (orderbycolor > 0)
                                                    {
                                                        al_Functions.SplitByColor(this, con.Controls["PP"], orderbycolor, orderdets, detorder, od, removecolor, removeColor);
                                                    }
                                                    orderdets.Add(od);
                                                }
                                            }
                        }
                        // check if item sell under cost price
                        if (!isreport && isInvoice && issell && GlobalVars.PrivilegesTable["Invoice-Item-Cost"].ToString() == "T" && !SystemOptions.GetVal("Invoice-Allow-Less-Than-Cost").Equals("Y"))
                        {
                            // The cost from `GetPriceOfItem` is compared with the final unit
                            // price, after currency conversion and any extra cost.
                            double itemCost = Classes.Items.GetPriceOfItem(detorder.theItemId);
                            if (detorder.Price < itemCost)
                            {
                                // Confirming keeps the line and goes on. Declining paints the
                                // panel, fails the read and stops all remaining lines.
                                if (!ScreenMessages.GetPanel("اقل من التكلفة", String.Format("سعر بيع بعض الاصناف اقل من تكلفة شرائها, هل تود حفظ الفاتورة؟")))
                                {
                                    pin.BackColor = Color.Red;
                                    fl = false;
                                    stopLoop = true;
                                    break;
                                }
                            }
                        }
                        // end check
                        String itemunit = "";
                        // The unit name is part of the last-price key, so each unit of an item
                        // keeps its own last price.
                        if (theIie != null && !string.IsNullOrWhiteSpace(theIie.ItemUnit))
                            itemunit = theIie.ItemUnit;
                        // Saves the entered price in the base currency as this account's last
                        // price for the item and unit.
                        if (Classes.ItemLastPriceManage.Item_Privilage(detorder.theItemId))
                            {
                            // The last-price row is keyed by account, item and unit, and
                            // `Item_Privilage` decides whether it is written at all.
                            ItemsLastPrices last = new ItemsLastPrices(acc.AccountId, detorder.theItemId, itemunit);
                            if (pinp != null && (comboBox1.SelectedIndex <= 0 || detorder.Price != pinp.SellPrice) && (comboBox1.SelectedIndex != 0 || detorder.Price != pinp.BuyPrice))
                                last.Cost = double.Parse(t3) * Crr.CurrVal;
                            else
                                last.Cost = double.Parse(t3) * Crr.CurrVal;
                            // For discount and tax types, the rate in Col1 is saved as `Field1`
                            // only when it is positive, differs from the stored value and differs
                            // from the item's default in `prop3`.
                            if (item.ItemType == "a_storeDiscountNumber" || item.ItemType == "a_storeDiscountPercentage" || item.ItemType == "a_storeTax")
                            {
                                double dfa = 0;
                                double.TryParse(item.prop3, out dfa);
                                if (last != null && detorder.Col1 > 0 && detorder.Col1 != last.Field1 && dfa != detorder.Col1)
                                {
                                    last.Field1 = detorder.Col1;
                                }
                            }
                            // When several offers are allowed and L3 has a tag, the last price is
                            // not saved.
                            if (!ArodMoreThanOne || pin.Controls["L3"].Tag == null)
                                last.update();
                        }

                        // The sell price on the line can update the price list only for a new buy
                        // invoice.
                        if (EnableEditSellPrice && isInvoice && comboBox1.SelectedIndex == 0)
                            if (invoice == null || invoice.InvoiceId == 0)
                                if (pin.Controls["TSell"].Visible)
                                {
                                    // A blank or non-numeric TSell gives 0, and the price list is
                                    // left untouched.
                                    double sellpricew; double.TryParse(pin.Controls["TSell"].Text, out sellpricew);
                                    if (sellpricew != 0)
                                    {
                                        if (pinp == null)
                                        {
                                            pinp = new ItemsPrices();
                                            pinp.PriceListId = acc.DefPrc;
                                            pinp.ItemId = item.ItemId;
                                            pinp.itemunit = EnableItemUnitEquivalent ? theIie.ItemUnit : "";
                                        }
                                        PriceLists priceList = new PriceLists();
                                        priceList.retreivePriceList(pinp.PriceListId);
                                        // The TSell value is multiplied by the unit size, as
                                        // `price21` is above.
                                        if (theIie != null && theIie.Id != 0)
                                            sellpricew *= theIie.Quantity;
                                        // Bonus types ignore TSell and store the entered T3 price
                                        // in the base currency instead.
                                        if (item.ItemType.Equals("a_storeDiscbonusPercentage") || item.ItemType.Equals("a_storeTaxbonusPercentage"))
                                            sellpricew = double.Parse(t3) * Crr.CurrVal;
                                        if (sellpricew != 0)
                                        {
                                            pinp.SellPrice = sellpricew;
                                            // A type '1' list keeps buy and sell equal, as in the
                                            // earlier price-list step.
                                            if (priceList.PriceListType == '1')
                                                pinp.BuyPrice = pinp.SellPrice = sellpricew;
                                        }
                                        if (ItemsPrices.retreiveItemsPrice(acc.DefPrc, item.ItemId, EnableItemUnitEquivalent ? theIie.ItemUnit : "") == null)
                                            pinp.insert();
                                        else
                                            pinp.update();
                                    }
                                }

                        // For a shoe set, a copy of this line is made and the loop runs again for
                        // the next size.
                        if (isgold && gsPI < quans.Length - 1)
                        {
                            gsPI++;
                            // `orderDetFromOrderDet` with false builds the next size's detail from
                            // this one. The whole loop body, including the price-list and
                            // last-price updates, runs again for it.
                            detorder = OrdersDet.orderDetFromOrderDet(detorder, false);
                            continue;
                        }
                        // Every other line leaves after one pass.
                        break;
                    }
                    // `stopLoop` ends the reading of all remaining lines, not just this one.
                    if (stopLoop)
                        break;
                }
                // `mingazdet` and `rosomgazdet` are appended after all lines: the first when its
                // quantity is non-zero, the second only when it is positive.
                if (mingazdet != null && mingazdet.Quantity != 0)
                {
                    orderdets.Add(mingazdet);
                }
                if (rosomgazdet != null && rosomgazdet.Quantity > 0)
                {
                    orderdets.Add(rosomgazdet);
                }
                // When editing a buy, the dated quantity on the stored invoice, less what the
                // screen still holds, must not exceed what has already been used from that date.
                if (isbuy && invoice != null)
                {
                    // `bu` sums the stored dated quantities per item and date. Each stored
                    // detail's item is loaded to learn its type.
                    foreach (InvoicesDet detin in invoice.InvoiceDetailList)
                    {
                        Classes.Items item = Classes.Items.retreiveItem(detin.theItemId);
                        if (item.ItemType.Equals("a_storeDate"))
                            if (bu.ContainsKey(new KeyValuePair<string, string?>(item.ItemId, detin.SPCol7)))
                                bu[new KeyValuePair<string, string?>(item.ItemId, detin.SPCol7)] += detin.Quantity;
                            else
                                bu.Add(new KeyValuePair<string, string?>(item.ItemId, detin.SPCol7), detin.Quantity);

                    }
                    foreach (var kv in bu)
                    {
                        // For example, 10 stored, 4 on screen and 7 already used gives 10 - 4 = 6,
                        // which passes. With 2 on screen, 8 exceeds 7 and fails.
                        double quaninv = ItemDate.getInvItemDetUsed(kv.Key.Key, kv.Key.Value);
                        double sselled = sr.ContainsKey(kv.Key) ? sr[kv.Key] : 0;
                        // The loop stops at the first item and date that fails.
                        if (kv.Value - sselled > quaninv)
                        {
                            ControlsStyle.StatusBarStyle(PP, "قد تصبح الكمية سالبة للصنف بتاريخ ( " + Classes.Items.retreiveItemString(kv.Key.Key) + " " + kv.Key.Value + ")", true);
                            fl = false;
                            break;
                        }
                    }
                }
                // A sale of dated items is checked against the available quantity of each date,
                // added up over all matching rows.
                if (issell)
                {

                    foreach (var kv in sr)
                    {
                        double qaul = kv.Value;
                        // When editing, the available rows leave out this invoice. Column 1 holds
                        // the date text compared with the key, and column 0 the display text whose
                        // part after three spaces is the quantity.
                        DataTable dt = ItemDate.GetAvailableItemDate(kv.Key.Key, invoice == null ? "" : invoice.InvoiceId.ToString());
                        Double availab = 0;
                        foreach (DataRow dtr in dt.Rows)
                        {
                            if (dtr[1].ToString().Equals(kv.Key.Value))
                                availab += double.Parse(GetDateQuantity(dtr[0].ToString().Split(new[] { "   " }, StringSplitOptions.None)[1]));
                        }
                        // For example, two lines of 3 and 4 for one date sum to 7 in `sr`, so rows
                        // totalling 6 fail.
                        if (availab < qaul)
                        {
                            ControlsStyle.StatusBarStyle(PP, "لا توجد كميات كافية من الصنف بتاريخ (" + Classes.Items.retreiveItemString(kv.Key.Key) + " " + kv.Key.Value + ")", true);
                            fl = false;
                            break;
                        }
                    }
                }
                // The total serial quantity over all lines must equal the number of serials
                // collected.
                if (fl)
                    if (isInvoice)
                        if (f != _ItemSerials.Count)
                    {
                        // This runs only for invoices and only if nothing has failed yet. For
                        // example, two serial lines of 2 and 3 need five collected serials.
                        ControlsStyle.StatusBarStyle(PP, "عدد السيريالات غير مكتمل  ", true);
                        fl = false;
                    }

                if (fl)
                {
                    // When editing a purchase, a date that has already been sold from must stay on
                    // the invoice.
                    if (invoice != null && (comboBox1.SelectedIndex == 0 || comboBox1.SelectedIndex == 4))
                        if (orderdets.FirstOrDefault(x => !Classes.Items.retreiveItem(x.theItemId).ItemType.Contains("a_storeNote")) != null)
                        {
                            // `CheckSaledItems` returns the sold date texts of this invoice. The
                            // check runs only when some line is not a note type.
                            var dtitem = ItemDate.CheckSaledItems(invoice.InvoiceId.ToString());
                            foreach (String itemdate in dtitem)
                            {
                                // Joining the id and SPCol7 with three spaces and taking the
                                // second part compares just SPCol7 with the sold date.
                                if (orderdets.FirstOrDefault(x => (x.theItemId + "   " + x.SPCol7).Split(new[] { "   " }, StringSplitOptions.None)[1] == itemdate) == null)
                                {
                                    ControlsStyle.StatusBarStyle(PP, "هناك كمية مباعة من ( " + itemdate + " ) ولا يمكن إزالتها", true);
                                    fl = false;
                                    break;
                                }
                            }
                        }
                    // Negative stock check, skipped when negative stock is allowed ("T"). A line
                    // that runs short marks the panel it was read from (PanelIndexOfDet).
                    if (UserNegativeAmount != "T")
                    {
                        // `q` is reused for each detail and holds the signed total of matching
                        // details until `Math.Abs` is applied.
                        double q = 0;

                        for (int i = 0; i < orderdets.Count; i++)
                        {
                            try
                            {
                                // Types containing "b_al", and details whose item is missing from
                                // `DicItems`, are skipped.
                                if (DicItems[orderdets[i].theItemId].ItemType.Contains("b_al"))
                                    continue;
                            }
                            catch { continue; }
                            string t = DicItems[orderdets[i].theItemId].ItemType;
                            double myquan = 0;
                            if (t.ToLower().StartsWith("a_shoes"))
                            {
                                string joe = "";
                                string siz = "";
                                try
                                {
                                    if (t.ToLower().Equals("a_shoes") || t.ToLower().Equals("a_shoes_sc") || t.ToLower().Equals("a_shoes_c"))
                                    {
                                        // `joe` is the colour part: the whole Color when it has no
                                        // SEP, otherwise its second piece, matching the
                                        // type-SEP-colour layout built for shoe lines.
                                        if (orderdets[i].Color.Split(GlobalVars.SEP).Count() == 1)
                                            joe = orderdets[i].Color;
                                        else
                                            joe = orderdets[i].Color.Split(GlobalVars.SEP)[1];
                                    }
                                    // Shoe quantities are added up by size and color, by type, or
                                    // by color depending on the kind. Other items are added up by
                                    // item and store. The total is compared, without its sign,
                                    // with stock that leaves out this invoice.
                                    if (t.ToLower().Equals("a_shoes") || t.ToLower().Equals("a_shoes_sc"))
                                        q = (orderdets.FindAll(x => x.theItemId == orderdets[i].theItemId && x.Size == orderdets[i].Size && x.Color != null && x.Color.Split(GlobalVars.SEP)[x.Color.Split(GlobalVars.SEP).Count() - 1] == joe)).Sum(x => x.Quantity);
                                    else if (t.ToLower().Equals("a_shoes_s"))
                                        q = (orderdets.FindAll(x => x.theItemId == orderdets[i].theItemId && x.Color != null && !String.IsNullOrWhiteSpace(x.Color) && x.Color.Split(GlobalVars.SEP)[0] == orderdets[i].Color.Split(GlobalVars.SEP)[0])).Sum(x => x.Quantity);
                                    else
                                        q = (orderdets.FindAll(x => x.theItemId == orderdets[i].theItemId && x.Color != null && ((from c in x.Color.Split(GlobalVars.SEP) where c == joe select c).Count() > 0))).Sum(x => x.Quantity);

                                    // Only the sized kinds pass a size to the stock lookup.
                                    // Colour-only shoes pass an empty size.
                                    if (t.ToLower().Equals("a_shoes") || t.ToLower().Equals("a_shoes_sc") || t.ToLower().Equals("a_shoes_s"))
                                    {
                                        siz = orderdets[i].Size.ToString();
                                    }
                                }
                                catch { }
                                // Shoe stock is looked up by item, store, colour and size, leaving
                                // out this invoice.
                                myquan = Classes.Items.getShoesCountWithout1((invoice == null ? 0 : invoice.InvoiceId), orderdets[i].theItemId, orderdets[i].StoreId, joe, siz);
                            }
                            else
                            {
                                myquan = Classes.Items.getItemCountWithout1((invoice == null ? 0 : invoice.InvoiceId), orderdets[i].theItemId, orderdets[i].StoreId);
                                // Every detail of the same item and store is summed, including
                                // composite components. For example, -3 and -2 give q = 5 after
                                // `Math.Abs`.
                                q = (orderdets.FindAll(x => x.theItemId == orderdets[i].theItemId && x.StoreId == orderdets[i].StoreId)).Sum(x => x.Quantity);
                            }
                            q = Math.Abs(q);
                            orderdets[i].DumpColor = "";
                            // Only outgoing orders are compared, and `a_storeNoteC1` never is. A
                            // shortage marks both the panel and the detail's `DumpColor`.
                            if (!t.Equals("a_storeNoteC1") && comboBox1.SelectedIndex >= 1 && comboBox1.SelectedIndex != 4 && q > myquan)
                            {
                                PAll.Controls[PanelIndexOfDet(i)].BackColor = Color.Red;
                                orderdets[i].DumpColor = "Red";
                                if (isInvoice)
                                {
                                    ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("OrderCauseZero"), true);
                                    if (UserNegativeAmount != "F1")
                                        fl = false;
                                    // On an invoice the scan stops at the first shortage. Outside
                                    // an invoice it goes on and marks every short line.
                                    break;
                                }

                            }
                            // When editing a Buy or ReturnSell, the quantity removed from the
                            // invoice must not exceed what is still free in stock.
                            if (invoice != null && invoice.InvoiceId > 0)
                                if (comboBox1.SelectedIndex == 0 || comboBox1.SelectedIndex == 4)
                                {
                                    // `FreeQuantityItem` gives the free stock for this item and
                                    // store, and `invqty` sums the stored invoice quantities for
                                    // the same pair.
                                    double qty = InvoicesDet.FreeQuantityItem(orderdets[i].theItemId, orderdets[i].StoreId, "");
                                    double invqty = 0;
                                    foreach (InvoicesDet invdet in invoice.InvoiceDetailList)
                                    {
                                        if (invdet.theItemId == orderdets[i].theItemId && invdet.StoreId == orderdets[i].StoreId)
                                        {
                                            invqty += invdet.Quantity;
                                        }
                                    }
                                    // For example, 10 stored with 4 now on screen removes 6. If
                                    // only 5 is free, the edit fails.
                                    if (invqty - q > qty)
                                    {
                                        PAll.Controls[PanelIndexOfDet(i)].BackColor = Color.Red;
                                        if (isInvoice)
                                        {
                                            ControlsStyle.StatusBarStyle(PP, "كمية صنف " + DicItems[orderdets[i].theItemId].ItemString + " تؤدي قيم سالبة", true);
                                            if (UserNegativeAmount != "F1")
                                                fl = false;
                                            break;
                                        }
                                    }
                                }
                        }
                    }
                    // Returns are compared with what was sold to this account or what is in stock.
                    // This only shows a warning; it does not block saving.
                    if (fl && CheckReturnItem && (comboBox1.SelectedIndex == 3 || comboBox1.SelectedIndex == 4))
                    {
                        // The check runs only for ReturnBuy (3) and ReturnSell (4), when
                        // `CheckReturnItem` is set and nothing has failed.
                        double x = 0;
                        for (int i = 0; i < orderdets.Count; i++)
                        {
                            try
                            {
                                if (DicItems[orderdets[i].theItemId].ItemType.Contains("b_al"))
                                    continue;
                            }
                            catch { continue; }
                            // هل الصنف الذي تود ارجاعه هو ضمن هذه الفاتورة
                            // هل الكمية متوفرة في المخزن حتى لا يكون سالب

                            x = orderdets.FindAll(y => y.theItemId == orderdets[i].theItemId).Sum(y => y.Quantity);
                            // `x` is the signed total of all details of this item. `availableQuan`
                            // is the quantity for this account, item and store, leaving out this
                            // invoice.
                            double availableQuan = InvoicesDet.GetItemQuantity(orderdets[i].theItemId, "", orderdets[i].StoreId, "", "", "", lbl_AccountId.Text, invoice != null ? invoice.InvoiceId.ToString() : "");
                            // For ReturnSell the warning shows when the account's quantity is
                            // above zero or -x is below it. For ReturnBuy it shows when that
                            // quantity is negative, when -x exceeds it, or when -x exceeds the
                            // quantity across all accounts.
                            if (comboBox1.SelectedIndex == 4 ? availableQuan > 0 || -x < availableQuan : availableQuan < 0 || -x > availableQuan
                                || -x > InvoicesDet.GetItemQuantity(orderdets[i].theItemId, "", orderdets[i].StoreId, "", "", "", "", invoice != null ? invoice.InvoiceId.ToString() : ""))
                            {
                                // The message is shown for each offending detail, and `fl` is not
                                // changed.
                                ControlsStyle.StatusBarStyle(PP, "الكمية من ( " + DicItems[orderdets[i].theItemId].ItemString + " ) أكبر من " + (comboBox1.SelectedIndex == 4 ? "المباع" : "المتوفر") + " لديك", true, 20, 850, 60, 488, 2000, true);
                            }
                        }
                    }
                    // end check
                }
                // The lines are assigned even when a check failed, so the caller always gets what
                // was read.
                order.OrderDetailList = orderdets;
                // The result is true only when no check set `fl` to false.
                return fl;
            }
        }

        // Finds the panel whose item field tag holds the latest line position not after the
        // given 0-based line index.
        private int PanelIndexOfDet(int detIndex)
        {
            // `found` starts at 0, so index 0 is returned when no tag matches.
            int found = 0, best = 0;
            for (int j = 0; j < PAll.Controls.Count; j++)
            {
                // For example, with tags 1, 2 and 4 because the second panel holds a two-size set,
                // detail index 2 gives 3 and the best tag is 2, so the second panel is returned. A
                // blank panel shares its tag with the next filled one, and `>=` lets the later
                // panel win the tie.
                if (PAll.Controls[j].Controls["itemId"]?.Tag is int tag && tag <= detIndex + 1 && tag >= best)
                {
                    best = tag;
                    found = j;
                }
            }
            return found;
        }
    }
}
