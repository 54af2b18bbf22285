/*
 * Turns a scanned item id into a line on the order form, either as a DataGridView row or as a
 * panel in the panel list, depending on form.UseDGV. When the id label gets text, the work is
 * queued onto the home form's UI thread. It then looks for a line that already holds the same
 * item, and the same unit, colour, size, date or serial when those features are on. If it finds
 * one it raises that line's quantity; if not, it fills a new row or panel with the name, barcode,
 * quantity and price. Weighed barcodes ("010", 18 characters) and gathering or unit-equivalent
 * packs change how much is added, with Apply3rd handling the pack case for panels. After a change,
 * CheckOffers reprices lines against offers when form.ArodMoreThanOne is set, and BarCode_AutoSave
 * exports the invoice.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using static SelveLor.Global.Offline;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Orders.OrderFunction
{
    /// <summary>
    /// Static helpers that work only on the OrdersByHandExperiment passed in; the class keeps no
    /// state of its own, so all shared values (ShoesBarcode, itembarcode, LastRowChanged,
    /// LastPanelChanged) live on the form.
    /// </summary>
    public class lblBarCodeItemId_TextChanged
    {
        /// <summary>
        /// Item has been successfully founded in DB, till the focus goest back to startform myhome and allow founded item to be added into the list in form
        /// </summary>
        public static void TextChangedEvent(OrdersByHandExperiment form)
        {

            // The queued callback sets this label back to empty, so a later call that sees empty
            // text does nothing instead of adding the item a second time.
            if (form.lblBarCodeItemId.Text !="")
            {
                // BeginInvoke queues the work on the home form's UI thread and returns at once, so
                // the label text and barcode fields are read when the callback runs, not at this
                // moment.
                StartForm.myHome.BeginInvoke((MethodInvoker)(() =>
                {
                    // UseDGV picks the grid layout; otherwise items go into the panels held in
                    // form.PAll.
                    if (form.UseDGV)
                        addItemToDGV(form, form.lblBarCodeItemId.Text, "");
                    else
                        addItemToList(form, form.lblBarCodeItemId.Text);

                    // Clearing must come after the add, because both add methods read
                    // ShoesBarcode, itembarcode and lbl_BarCodeId while they work; leaving them
                    // set would apply this scan's weight, serial or date to the next one.
                    form.lblBarCodeItemId.Text = form.lbl_BarCodeId.Text = form.txt_BarCode.Text = "";
                    form.itembarcode = "";
                    form.ShoesBarcode = "";
                    // Focus goes back to the barcode box so the next scan can be typed straight
                    // away.
                    form.txt_BarCode.Focus();
                }));
            }
        }


        /// <summary>
        /// Increases the quantity of a matching grid row, or appends a new row with price and
        /// starting quantity, then saves when BarCode_AutoSave is on. Grid columns used: 2 unit
        /// combo, 3 quantity, 4 and 5 price, 6 item id.
        /// </summary>
        public static void addItemToDGV(OrdersByHandExperiment form, string itemId, string barcode = "")
        {
            // A blank id leaves the grid unchanged.
            if (string.IsNullOrWhiteSpace(itemId))
                return;

            // TryParse leaves Defprc at 0 when the account has no numeric DefPrc.
            var Defprc = 0;
            int.TryParse(Functions.GetVal("DefPrc", "Accounts", "AccountId", form.lbl_AccountId.Text), out Defprc);
            // The account's own price list wins only when an account is chosen and its DefPrc is
            // nonzero. Example: account with DefPrc 3 uses list 3; no account, or DefPrc 0, uses
            // form.defaultPriceList.
            var priceList = form.lbl_AccountId.Text != "" && Defprc != 0 ? Defprc : form.defaultPriceList;
            string unit = "";

            // The unit is the last space-separated word of the barcode box's Tag. Example: Tag
            // "123 Carton" gives "Carton"; a Tag with no space gives the whole string, since
            // LastIndexOf returns -1 and -1 + 1 is 0.
            if (form.EnableItemUnitEquivalent && form.txt_BarCode.Tag != null)
            {
                unit = form.txt_BarCode.Tag.ToString().Substring(
                    form.txt_BarCode.Tag.ToString().Trim().LastIndexOf(' ') + 1);
            }

            // An id that retreiveItem cannot resolve ends the method with no row added.
            var item = Classes.Items.retreiveItem(itemId);

            if (item == null)
                return;

            // fRow stays -1 when no row matches, which sends control to the new-row branch.
            int fRow = -1;
            foreach (DataGridViewRow row in form.dgv.Rows)
            {
                // A row matches on item id, and also on unit when unit equivalents are on. The
                // first row that matches and is not skipped below is used.
                if (row.Cells[6].Value.ToString() == itemId && (form.EnableItemUnitEquivalent && row.Cells[2].Value.ToString().Trim().Equals(unit.Trim()) || !form.EnableItemUnitEquivalent))
                {
                    // Rows tagged "G" (a gathered pack row) or with "Arod" on the price cell
                    // (priced by an offer) are passed over, so the scan lands on another row or a
                    // new one.
                    if ((row.Cells[6].Tag != null && row.Cells[6].Tag.ToString().Equals("G")) ||
                        (row.Cells[4].Tag != null && row.Cells[4].Tag.ToString().Equals("Arod")))
                    {
                        continue;
                    }
                    fRow = row.Index;
                    break;
                }

            }

            if (fRow >= 0)
            {
                // LastRowChanged points at the row being raised.
                form.LastRowChanged = form.dgv.Rows[fRow];
                // if you find, increment by one the quantity
                double count = 0;
                // An unparsable quantity cell counts as 0, so the scan leaves it at 1.
                double.TryParse(form.dgv.Rows[fRow].Cells[3].Value.ToString(), out count);

                // Weighed barcodes are recognised only by the "010" prefix and a length of exactly
                // 18; anything else adds 1.
                if (!string.IsNullOrWhiteSpace(form.ShoesBarcode) && form.ShoesBarcode.StartsWith("010") &&
                    form.ShoesBarcode.Length == 18)
                {
                    // استخراج الوزن الكلي (من 8 إلى 12)
                    double total = 0;
                    // From index 7 on, the first three digits become the whole part and the next
                    // two the decimals. Example: characters "01250" there give "012.50", which
                    // parses to 12.5.
                    string quantityStr = form.ShoesBarcode.Substring(7);
                    quantityStr = quantityStr.Substring(0, 3) + "." + quantityStr.Substring(3, 2);
                    double.TryParse(quantityStr, out total);

                    double resultPrice = 0;
                    // The sell price comes from the chosen price list, with the item id escaped
                    // for the SQL string. Example: total 12.5 and price 2.5 add 5 to the quantity.
                    double.TryParse(Functions.GetVal2("sellPrice", "itemsprices",
                        "pricelistid = '" + priceList + "' AND itemid = '" + MySqlHelper.EscapeString(itemId) + "' "), out resultPrice);
                    // The quantity added is the total divided by the price list's sell price, so a
                    // weighed scan adds a fraction of a unit rather than 1; a missing or zero
                    // price adds 1 as an ordinary scan does.
                    if (resultPrice != 0)
                        count += total / resultPrice;
                    else
                        count += 1;
                }
                else
                {
                    count += 1;
                }

                // Rounding to three decimals keeps repeated fractional adds from piling up binary
                // leftovers such as 0.30000000000000004.
                count = Math.Round(count, 3);

                // Only one of the two is looked up, chosen by ItemUnitEquivalent3rod; index [1] is
                // the item's second unit equivalent. Any exception, such as a list with fewer than
                // two entries, leaves both null.
                ItemsGathering ig = null;
                ItemUnitEquivalent itqu = null;
                try
                {
                    if (form.ItemUnitEquivalent3rod)
                        itqu = ItemUnitEquivalent.AllItemUnitEquiv(itemId)[1];
                    else
                        ig = ItemsGathering.retrieveItem(itemId);
                }
                catch
                {
                }
                // Reads as (no gathering pack and no pack unit) or ArodMoreThanOne. In that case
                // the row just takes the new quantity, is saved, and offers are checked again.
                if ((ig == null || !form.EnableGathering) && (itqu == null || !form.ItemUnitEquivalent3rod) || form.ArodMoreThanOne)
                {
                    form.dgv.Rows[fRow].Cells[3].Value = count.ToString();
                    if (form.BarCode_AutoSave)
                        UsedFunction.ExportInvoice(form, ref form.newName, ref form.LoadFromFile, true, false);
                    CheckOffers(form);
                    return;
                }
                // In this gathering path the pack definition is read again; its Quantity is the
                // pack size.
                var ItemGat = ItemsGathering.retrieveItem(itemId);
                // The pack step runs only when the new count is a whole number of packs. Example:
                // pack Quantity 6 and count 12 gives 12 % 6 == 0. Any other count only writes the
                // quantity.
                if (ItemGat != null && form.EnableGathering && count % ItemGat.Quantity == 0)
                {
                    // When a gathered "G" row for the item already exists, this row's count is
                    // added to it and this row is removed.
                    foreach (DataGridViewRow row in form.dgv.Rows)
                    {
                        if (row.Cells[6].Tag != null && row.Cells[6].Tag.ToString().Equals("G") && row.Cells[6].Value.ToString().Equals(itemId))
                        {
                            double countG = 0;
                            double.TryParse(row.Cells[3].Value.ToString(), out countG);
                            row.Cells[3].Value = (countG + count).ToString();
                            // Removing a row while looping over the rows is followed straight away
                            // by a return, so the enumeration is never resumed.
                            form.dgv.Rows.RemoveAt(fRow);
                            if (form.BarCode_AutoSave)
                                UsedFunction.ExportInvoice(form, ref form.newName, ref form.LoadFromFile, true, false);
                            return;
                        }
                    }
                    {
                        // With no gathered row yet, this row becomes it: it keeps the count and
                        // gets the "G" tag, so later scans pass it by and start a fresh row.
                        form.dgv.Rows[fRow].Cells[3].Value = count.ToString();
                        form.dgv.Rows[fRow].Cells[6].Tag = "G";
                        // The price is that of the pack's reference item (RefItemId), not of the
                        // scanned item.
                        var priceObj = ItemsPrices.retreiveItemsPrice(priceList, ItemGat.RefItemId);
                        double price = 0;
                        // comboBox1 index 1 to 3 or above 4 uses the sell price; index 0 or 4 uses
                        // the buy price.
                        if (form.comboBox1.SelectedIndex >= 1 && form.comboBox1.SelectedIndex != 4)
                            price = priceObj.SellPrice;
                        else
                            price = priceObj.BuyPrice;

                        // Dividing by pack size gives a per-unit price. Example: a pack selling at
                        // 30 with Quantity 6 shows 5.00.
                        price /= ItemGat.Quantity;

                        form.dgv.Rows[fRow].Cells[4].Value = price.ToString("0.00");
                    }
                }
                else
                {
                    // A count that is not a whole number of packs just updates the quantity; this
                    // path and the pack paths do not call CheckOffers.
                    form.dgv.Rows[fRow].Cells[3].Value = count.ToString();
                }



            }
            else
            {
                // New row: theUnit is the starting quantity text, "1" unless a weighed barcode
                // changes it.
                double retreivedPrice = 0;
                string theUnit = "1";
                // With islastprice, the last cost for this account, item and unit is tried first;
                // no record gives 0.
                if (form.islastprice)
                {
                    var lastcost = ItemsLastPrices.GetLastCostOf(form.lbl_AccountId.Text, itemId, unit);
                    retreivedPrice = lastcost == null ? 0 : lastcost.Cost;
                }

                // A zero price, whether from no last cost or a zero cost, falls back to the price
                // list.
                if (retreivedPrice == 0)
                {
                    try
                    {
                        // The billFormat.كمية_وارد format and index 3 use the buy price; every
                        // other format uses the sell price. Any exception in the lookup leaves the
                        // price at 0.
                        if (form.comboBox1.SelectedIndex == (int)billFormat.كمية_وارد || form.comboBox1.SelectedIndex == 3)
                            retreivedPrice = ItemsPrices.retreiveItemsPrice(priceList, itemId, unit).BuyPrice;
                        else
                            retreivedPrice = ItemsPrices.retreiveItemsPrice(priceList, itemId, unit).SellPrice;
                    }
                    catch
                    {
                        retreivedPrice = 0;
                    }

                }
                // Same weighed parsing as for an existing row, but here it sets the starting
                // quantity.
                if (!string.IsNullOrWhiteSpace(form.ShoesBarcode) && form.ShoesBarcode.StartsWith("010") &&
                    form.ShoesBarcode.Length == 18)
                {
                    // استخراج الوزن الكلي (من 8 إلى 12)
                    double total = 0;
                    string quantityStr = form.ShoesBarcode.Substring(7);
                    quantityStr = quantityStr.Substring(0, 3) + "." + quantityStr.Substring(3, 2);
                    double.TryParse(quantityStr, out total);

                    // For a weighed barcode the starting quantity is the encoded total divided by
                    // the price, written with three decimals; a zero price keeps the quantity at 1.
                    if (retreivedPrice != 0)
                        theUnit = (total / retreivedPrice).ToString("0.000");
                }
                // Values in column order: name, barcode, unit (set below), quantity, the price in
                // both columns 4 and 5, and item id in column 6, which is where the row search and
                // CheckOffers read it.
                form.dgv.Rows.Add(new object[] { item.ItemString, item.Barcode, null, theUnit, retreivedPrice.ToString(), retreivedPrice.ToString(), itemId });

                form.LastRowChanged = form.dgv.Rows[form.dgv.Rows.Count - 1];
                // The unit cell is a combo cell bound to all of the item's unit equivalents, shown
                // by their itemunit field.
                var cell = ((form.dgv.Rows[form.dgv.Rows.Count - 1].Cells[2]) as DataGridViewComboBoxCell);
                var allItemUnitEquiv = ItemUnitEquivalent.AllItemUnitEquiv(itemId);
                cell.DataSource = allItemUnitEquiv;
                cell.DisplayMember = "itemunit";
                // The cell shows the equivalent whose ItemUnit equals the scanned unit, or nothing
                // when none matches, for example when the unit is empty.
                cell.Value = allItemUnitEquiv.FirstOrDefault(it => it.ItemUnit == unit);
                // Totals are recomputed only on this new-row path.
                form.updateTotal();
                form.LastRowChanged = form.dgv.Rows[form.dgv.Rows.Count - 1];

            }
            // Saves after a new row and after the gathering paths that did not return earlier.
            if (form.BarCode_AutoSave)
                UsedFunction.ExportInvoice(form, ref form.newName, ref form.LoadFromFile, true, false);

        }

        /// <summary>
        /// Handles a panel scan when gathering packs or pack units are on. It returns 1 when the
        /// caller should skip this panel and try the next, 0 when the count was merged into another
        /// panel and p was cleared, and 2 when p itself was updated. The caller only gets here when
        /// one of itqu and itG is set.
        /// </summary>
        public static int Apply3rd(OrdersByHandExperiment form, ItemUnitEquivalent itqu, ItemsGathering itG, double count, Panel p, string unit)
        {

            // unitCount is the pack size, taken from the gathering definition when there is one,
            // otherwise from the unit equivalent.
            double unitCount = itG == null ? itqu.Quantity : itG.Quantity;

            // Returns 1 when, in the billFormat.صرف_قطاعي_جملة format or index 4, the panel
            // already held a whole number of packs before this scan, so the new item starts
            // another panel. Example: pack 6 and count 7 gives 6 % 6 == 0, so the result is 1.
            // Under ItemUnitEquivalent3rod this applies only when the unit is the localised
            // "Segment".
            if (((count - 1) != 0) && ((count - 1) % unitCount == 0) && ((!form.ItemUnitEquivalent3rod) || unit.Trim() == Functions.getLangStr("Segment")) && (form.comboBox1.SelectedIndex == (int)billFormat.صرف_قطاعي_جملة || form.comboBox1.SelectedIndex == 4))
            {
                return 1;
            }
            // Panel fields: itemId holds the item, T1 the quantity, T3 the unit price, TPrice the
            // line total.
            var Deputy7aga = p.Controls["itemId"].Text;
            var t1 = p.Controls["T1"];
            var t3 = p.Controls["T3"];
            var tPrice = p.Controls["TPrice"];

            // The count is written before any check, so a return of 2 without the pack branch
            // still leaves p with the new quantity.
            t1.Text = count.ToString();
            // The pack branch runs when the count is a nonzero whole number of packs, in the same
            // bill formats as above.
            if (count != 0 && count % unitCount == 0 && ((form.EnableGathering && itG != null) || (form.ItemUnitEquivalent3rod && itqu != null && unit.Trim() == Functions.getLangStr("Segment")))
                && (form.comboBox1.SelectedIndex == (int)billFormat.صرف_قطاعي_جملة || form.comboBox1.SelectedIndex == 4))
            {
                // update the exist item
                int.TryParse(Functions.GetVal("DefPrc", "Accounts", "AccountId", form.lbl_AccountId.Text), out int Defprc);
                // Same price list rule as addItemToDGV.
                var priceList = form.lbl_AccountId.Text != "" && Defprc != 0 ? Defprc : form.defaultPriceList;

                // Searches the other panels for the same item to merge this full pack into.
                foreach (var item in form.PAll.Controls)
                {
                    Panel itemP = item as Panel;
                    if (item == p)
                        continue;
                    var itemTextBox = form.getField(itemP, "T1");
                    var itemPriceTextBox = form.getField(itemP, "TPrice");
                    var item7aga = itemP.Controls["itemId"].Text;

                    // With gathering, only a panel whose quantity is already a whole number of
                    // packs can take the merge; under ItemUnitEquivalent3rod any panel of the item
                    // can.
                    if (item7aga == Deputy7aga && (form.ItemUnitEquivalent3rod || double.Parse(itemTextBox.Text) % itG.Quantity == 0))
                    {
                        // Under ItemUnitEquivalent3rod the other panel counts in larger units, so
                        // it gains exactly 1 whatever the scanned count was.
                        if (form.ItemUnitEquivalent3rod)
                            count = 1;
                        count += double.Parse(itemTextBox.Text);
                        itemTextBox.Text = count.ToString();
                        // The pack price is rounded to the number of decimals stored in the TPrice
                        // box's Tag.
                        double itemDiscountedPrice = (1 * Math.Round(ItemsPrices.retreiveItemsPrice(priceList, (form.ItemUnitEquivalent3rod ? itqu.theItemId : itG.RefItemId),
                            (form.ItemUnitEquivalent3rod ? itqu.ItemUnit : "")).SellPrice
                            , int.Parse(itemPriceTextBox.Tag.ToString())));
                        // Example with gathering: pack price 30, pack 6, other panel at 6 plus
                        // this 6 gives 12, so TPrice becomes 30 × 12 / 6 = 60.
                        itemPriceTextBox.Text = (itemDiscountedPrice * (count / (form.ItemUnitEquivalent3rod ? 1 : unitCount))).ToString();

                        // p is cleared and focus moves to the panel that took the merge, and 0
                        // tells the caller to stop.
                        form.clearItemPanel(p);
                        form.focusPanel(itemP, false);
                        if (form.BarCode_AutoSave)
                            UsedFunction.ExportInvoice(form, ref form.newName, ref form.LoadFromFile, true, false);
                        return 0;
                    }

                }
                // p itself becomes the pack panel: it is tagged with this marker and priced below.
                p.Tag = "3r9'";

                // Under ItemUnitEquivalent3rod the panel switches to the larger unit (the first
                // entry when no match is found) and its quantity becomes 1. Failures leave the
                // panel as it was.
                if (form.ItemUnitEquivalent3rod)
                {
                    try
                    {
                        ComboBox cmb_unit = (ComboBox)p.Controls["cmb_unit"];
                        var list = ((List<ItemUnitEquivalent>)cmb_unit.DataSource);
                        cmb_unit.SelectedItem = list.FirstOrDefault(it => it.ItemUnit == itqu.ItemUnit);
                        if (cmb_unit.SelectedIndex < 0)
                        {
                            cmb_unit.SelectedIndex = 0;
                        }
                        t1.Text = "1";
                    }
                    catch
                    {
                    }
                }
                // Pack price, rounded to the decimals in TPrice's Tag.
                double discountedPrice1 = (1 * Math.Round(ItemsPrices.retreiveItemsPrice(priceList,
                    (form.ItemUnitEquivalent3rod ? itqu.theItemId : itG.RefItemId),
                    (form.ItemUnitEquivalent3rod ? itqu.ItemUnit : "")).SellPrice
                    ,
                    int.Parse(tPrice.Tag.ToString())));
                // The unit price is the pack price over pack size (undivided under
                // ItemUnitEquivalent3rod), rounded to the decimals in T3's Tag. Example: pack 30
                // and size 6 give T3 = 5.
                var discountedPrice = Math.Round(discountedPrice1 / (form.ItemUnitEquivalent3rod ? 1 : unitCount),
                    int.Parse(t3.Tag.ToString()));
                t3.Text = discountedPrice.ToString();
                // The line total is the pack price times the number of packs. Example: count 12
                // and size 6 give 30 × 2 = 60.
                tPrice.Text = (discountedPrice1 * (count / unitCount)).ToString();
            }
            // Returns 2 both after the pack branch and when only T1 was updated.
            return 2;
        }

        /// <summary>
        /// Panel version of the add: raises a matching panel's quantity, or fills the first empty
        /// panel, adding a panel if none is empty. unit may be given by the caller; otherwise it
        /// comes from the barcode box's Tag.
        /// </summary>
        public static void addItemToList(OrdersByHandExperiment form, string itemId, string unit = "")
        {
            // Any exception anywhere below ends the scan with no message, and changes already made
            // to the panels stay.
            try
            {

                // int.Parse is used here, so a non-numeric DefPrc ends the whole scan through the
                // outer catch instead of falling back to the default list.
                int Defprc = form.lbl_AccountId.Text == "" ? 0 : int.Parse(Functions.GetVal("DefPrc", "Accounts", "AccountId", form.lbl_AccountId.Text));
                var priceList = form.lbl_AccountId.Text != "" && Defprc != 0 ? Defprc : form.defaultPriceList;

                string color = "";
                string size = "";
                double weight = 0;

                bool isShoes = false;

                form.ShoesBarcode = FunctionsClass.changeLang(form.ShoesBarcode, true);

                // An item whose type contains "a_shoes" (ignoring case) gets size, colour and
                // weight handling.
                var itemtype = Functions.GetVal("itemtype", "items", "itemid", itemId);
                isShoes = itemtype.ToLower().Contains("a_shoes");

                if (isShoes)
                {
                    // Size and colour are read from the barcode only in one of the three shoe
                    // barcode modes; otherwise they stay empty and shoe panels cannot match below.
                    if (SelveLor.Global.Vars.Shoes_Muti_Barcode || form.ShoesBarcode.StartsWith("*") || form.Enable_Spec_Shoes_Barcode)
                    {
                        // A stored barcode-to-size/colour mapping is tried first.
                        ItemsShoesMap mp = ItemsShoesMap.GetItemsMap(form.ShoesBarcode);
                        if (mp != null)
                        {
                            size = mp.Size.ToString();
                            color = mp.Color.ToString();
                        }
                        else
                        {
                            // Without a mapping, the last Spec_Shoes_Barcode_digit characters are
                            // used: the first two are the size and the rest the colour. Example:
                            // with 4 digits and a barcode ending "4207", the size is "42" and the
                            // colour "07".
                            var last = form.ShoesBarcode.Substring(form.ShoesBarcode.Length - form.Spec_Shoes_Barcode_digit);
                            size = last.Substring(0, 2).Trim();
                            color = last.Substring(2);
                        }

                        // A weight may follow a '|' in the barcode. Example: "...|1.5" gives 1.5;
                        // a value that cannot be parsed leaves 0.
                        if (form.ShoesBarcode.Contains("|"))
                        {
                            try
                            {
                                weight = double.Parse(form.ShoesBarcode.Split('|')[1]);
                            }
                            catch
                            {
                            }
                        }
                    }

                }

                // The Tag is used only when the caller passed no unit.
                if (form.EnableItemUnitEquivalent)
                    if (string.IsNullOrWhiteSpace(unit) && form.txt_BarCode.Tag != null)
                    {
                        unit = form.txt_BarCode.Tag.ToString().Substring(
                            form.txt_BarCode.Tag.ToString().Trim().LastIndexOf(' ') + 1);

                    }


                // date defaults to now; a 13-character barcode starting with "$" carries a day
                // count from index 7, added to DateTime.MinValue.
                DateTime date = DateTime.Now;
                if (!string.IsNullOrWhiteSpace(form.ShoesBarcode) && form.ShoesBarcode.StartsWith("$") && form.ShoesBarcode.Length == 13)
                {
                    date = DateTime.MinValue.AddDays(double.Parse(form.ShoesBarcode.Substring(7)));
                }

                // These live outside the loop: itemTextBox and unitTextBox keep the controls of
                // the last panel seen, and islostCounted carries into the new-panel path.
                ComboBox cmb_Shoes_Color = null;
                Panel EmptyPanel = null;
                bool islostCounted = false;
                Control itemTextBox = null;
                Control unitTextBox = null;
                // Panels are scanned in order; the first one that matches and is not skipped takes
                // the scan and the method returns.
                foreach (Panel p in form.PAll.Controls)
                {
                    cmb_Shoes_Color = null;
                    var thePro = p.Controls["itemId"].Text;
                    // The first panel with an empty item id is kept as the target for a new line.
                    if (thePro.Equals("") && EmptyPanel == null)
                        EmptyPanel = p;
                    // In GoldSys no panel is ever reused; every scan goes to a new panel.
                    if (form.GoldSys)
                    {
                        continue;
                    }

                    itemTextBox = form.getField(p, "T1");
                    unitTextBox = form.getField(p, "T3");
                    var priceTextBox = form.getField(p, "TPrice");
                    var SerialTextBox = form.getField(p, "T2");
                    var colourPanel = form.getField(p, "cmb_Shoes_Color");
                    if (colourPanel != null)
                        cmb_Shoes_Color = (ComboBox)colourPanel;
                    // LastPanelChanged is updated for each panel examined; it is overwritten again
                    // if a new panel is used.
                    form.LastPanelChanged = p;
                    // Non-shoe items match on id only. Shoes also need a shoe barcode mode, the
                    // same colour, a T2 equal to the size, and either no weight with a non-empty
                    // T3 or a T3 equal to the weight.
                    if ((!isShoes && thePro == itemId) || (isShoes && thePro == itemId &&
                        (
                        (form.ShoesBarcode.StartsWith("*") || form.Enable_Spec_Shoes_Barcode || SelveLor.Global.Vars.Shoes_Muti_Barcode)
                        && IsSameColor(cmb_Shoes_Color, color)
                        && SerialTextBox != null && SerialTextBox.Text.Equals(size) && (weight == 0 && unitTextBox.Text.Trim() != "" || weight == double.Parse(unitTextBox.Text)))))
                    {

                        // A panel whose selected unit differs from the scanned unit is skipped. If
                        // the unit combo cannot be read, the exception is swallowed and the panel
                        // still counts as a match.
                        if (form.EnableItemUnitEquivalent)
                        {
                            try
                            {
                                ComboBox itemT = (ComboBox)p.Controls["cmb_unit"];

                                if (!((ItemUnitEquivalent)itemT.SelectedItem).ItemUnit.Equals(unit))
                                {
                                    continue;
                                }
                            }
                            catch
                            {
                            }
                        }
                        // itemCost is the amount a scan adds. It comes from prop5 at the same
                        // position as the barcode (in the item's GlobalVars.SEP-separated list)
                        // that contains the scanned barcode id. Example: barcodes A and B with
                        // prop5 values 1 and 12, and scanning B, add 12.
                        Classes.Items item2 = Classes.Items.retreiveItem(itemId);
                        double itemCost = 0;
                        int rowSerial = Array.FindIndex(item2.Barcode.Split(GlobalVars.SEP), row => row.Contains(form.lbl_BarCodeId.Text));
                        if (rowSerial >= 0 && item2.prop5 != null)
                            double.TryParse(item2.prop5.Split(GlobalVars.SEP)[rowSerial], out itemCost);

                        // No matching barcode, no prop5, an unparsable value or a value of 0 or
                        // less all add 1.
                        if (itemCost <= 0)
                            itemCost = 1;
                        // Weighed barcode for panels: two numbers are read.
                        if (!string.IsNullOrWhiteSpace(form.ShoesBarcode) && form.ShoesBarcode.StartsWith("010") &&
                            form.ShoesBarcode.Length == 18)
                        {
                            // استخراج الوزن الكلي (من 8 إلى 12)
                            double total = 0;
                            // The five characters from index 7 give the first value as three
                            // digits, then a point, then two. Example: "01250" gives 12.50.
                            string quantityStr = form.ShoesBarcode.Substring(7, 5);
                            quantityStr = quantityStr.Substring(0, 3) + "." + quantityStr.Substring(3);
                            double.TryParse(quantityStr, out total);

                            // The six characters from index 12 give the second value as three
                            // digits, then a point, then three. Example: "002500" gives 2.500.
                            quantityStr = form.ShoesBarcode.Substring(12);
                            quantityStr = quantityStr.Substring(0, 3) + "." + quantityStr.Substring(3);
                            // When ConfigFiles/weight.txt exists, the second value is what gets
                            // added and T3 gets first / second. Example: 12.5 and 2.5 add 2.5 and
                            // set T3 to 5. The lines that give dffd 0 and then 1 are overwritten
                            // by the division.
                            if (System.IO.File.Exists("ConfigFiles/weight.txt"))
                            {
                                double dffd = 0;
                                double.TryParse(quantityStr, out itemCost);
                                if (dffd == 0)
                                    dffd = 1;
                                dffd = total / itemCost;
                                try
                                {
                                    p.Controls["T3"].Text = dffd.ToString();
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // Without that file, T3 gets the second value (1 when it is zero
                                // or unparsable) and the amount added is first / second. Example:
                                // 12.5 and 2.5 set T3 to 2.5 and add 5.
                                double dffd = 0;
                                double.TryParse(quantityStr, out dffd);
                                if (dffd == 0)
                                    dffd = 1;
                                itemCost = total / dffd;
                                try
                                {
                                    p.Controls["T3"].Text = dffd.ToString();
                                }
                                catch
                                {
                                }
                            }

                        }
                        else if (!string.IsNullOrWhiteSpace(form.ShoesBarcode) && form.ShoesBarcode.StartsWith("$") &&
                                 form.ShoesBarcode.Length == 13)
                        {
                            // For a date barcode on a purchase, the panel matches only if its
                            // IDate holds the same day. A missing IDate control throws, the
                            // exception is swallowed, and the panel still matches.
                            if (form.isbuy)
                            {
                                try
                                {
                                    if (date.Date != ((DateTimePicker)p.Controls["IDate"]).Value.Date)
                                    {
                                        continue;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // On a sale the date must match the selected entry in
                                // cmb_ItemDate; a panel with nothing selected is skipped.
                                ComboBox ItemDate = null;
                                try
                                {
                                    ItemDate = (ComboBox)p.Controls["cmb_ItemDate"];
                                }
                                catch
                                {
                                }

                                string selecteddate = date.ToString(GlobalVars.DateOnlyFormat);
                                if (ItemDate.SelectedItem == null)
                                {
                                    continue;
                                }

                                // Only the text before the first triple space of the entry's first
                                // column is compared with the barcode date in
                                // GlobalVars.DateOnlyFormat.
                                if (((DataRowView)ItemDate.SelectedItem).Row[0].ToString().Split(new string[] { "   " },
                                    StringSplitOptions.None)[0] != selecteddate)
                                {
                                    continue;
                                }
                            }
                        }

                        if (form.GoldSys && !string.IsNullOrWhiteSpace(form.ShoesBarcode) && form.ShoesBarcode.Length == 9)
                        {
                            itemTextBox.Text = (double.Parse(form.ShoesBarcode.Substring(4)) / 100).ToString("0.00");
                            return;
                        }

                        // Same pack lookup as in addItemToDGV: a unit equivalent under
                        // ItemUnitEquivalent3rod, otherwise a gathering definition.
                        ItemsGathering ig = null;
                        ItemUnitEquivalent itqu = null;
                        try
                        {
                            if (form.ItemUnitEquivalent3rod)
                                itqu = ItemUnitEquivalent.AllItemUnitEquiv(itemId)[1];
                            else
                                ig = ItemsGathering.retrieveItem(itemId);
                        }
                        catch
                        {
                        }
                        // Panels that already have offer prices are not increased; the scan goes
                        // on to another panel before a serial is recorded on this one.
                        if (((ig == null || !form.EnableGathering) && (itqu == null || !form.ItemUnitEquivalent3rod) || form.ArodMoreThanOne)
                            && p.Controls["L3"].Tag != null && p.Controls["L3"].Tag.ToString() == "Arod")
                        {
                            continue;
                        }

                        #region SuitableUnits
                        // itembarcode holds a serial number scanned for this item; serials are
                        // stored one per line in T2.
                        if (!string.IsNullOrWhiteSpace(form.itembarcode))
                        {
                            var itotb = p.Controls["T2"];
                            // A serial already in T2, compared without regard to case, only shows
                            // a status message and returns; the quantity does not change.
                            if (itotb.Text.ToLower().Split(new string[] { Environment.NewLine },
                                StringSplitOptions.None).Contains(form.itembarcode.ToLower()))
                            {
                                ControlsStyle.StatusBarStyle(form.PP, "تم إضافة السيريال",
                                    true);
                                if (form.BarCode_AutoSave)
                                    UsedFunction.ExportInvoice(form, ref form.newName, ref form.LoadFromFile, true, false);
                                return;
                            }
                            // In every format except billFormat.كمية_وارد, the serial must be one
                            // of the item's available serials shown as check boxes.
                            if (form.comboBox1.SelectedIndex != (int)billFormat.كمية_وارد)
                            {
                                form.VisiblePserail1(p, (TextBox)itotb);

                                bool found = false;
                                // found is set on the first check box with the same text, but the
                                // loop only stops at one that is not yet ticked. If every matching
                                // box is already ticked, none changes.
                                foreach (CheckBox item in form.P_SerialNew_Inner.Controls)
                                {
                                    if (item.Text.ToLower().Equals(form.itembarcode.ToLower()))
                                    {
                                        found = true;
                                        if (!item.Checked)
                                        {
                                            item.Checked = true;
                                            break;
                                        }


                                    }
                                }

                                // An unknown serial sets islostCounted: a message is shown and the
                                // scan adds nothing to the quantity, though the serial is still
                                // written to T2.
                                if (!found)
                                {
                                    islostCounted = true;
                                    ControlsStyle.StatusBarStyle(form.PP, "لا يوجد كميات من هذا السيريال", true);
                                }
                            }

                            // The serial is appended with a trailing newline and itembarcode is
                            // cleared so it is used only once.
                            var cc = p.Controls["T2"];
                            cc.Text = cc.Text + form.itembarcode + Environment.NewLine;
                            form.itembarcode = "";
                        }
                        #endregion

                        // The new quantity is the panel's T1 plus itemCost.
                        double count = double.Parse(itemTextBox.Text) + itemCost;

                        // Takes back the itemCost added just above when the serial was not
                        // available.
                        if (islostCounted)
                            count -= itemCost;

                        // Same plain case as in the grid: no pack handling, or ArodMoreThanOne.
                        if ((ig == null || !form.EnableGathering) && (itqu == null || !form.ItemUnitEquivalent3rod) || form.ArodMoreThanOne)
                        {
                            // For "a_storeArea" items the amount goes into T22 and T1 is left
                            // alone.
                            if (item2.ItemType == "a_storeArea")
                                form.getField(p, "T22").Text = (double.Parse(form.getField(p, "T22").Text) + itemCost).ToString();
                            else
                                itemTextBox.Text = count.ToString();
                            if (form.BarCode_AutoSave)
                                UsedFunction.ExportInvoice(form, ref form.newName, ref form.LoadFromFile, true, false);
                            CheckOffers(form);
                            form.SuccessSound.Play();
                            return;
                        }

                        // 1 skips to the next panel, 0 means Apply3rd merged and cleared this
                        // panel, and 2 falls through to finish on this panel.
                        int number = Apply3rd(form, itqu, ig, count, p, unit);
                        if (number == 1)
                        {
                            continue;
                        }
                        else if (number == 0)
                            return;

                        // After Apply3rd updated p, it is focused, the success sound plays and the
                        // invoice is saved; CheckOffers is not called on this path.
                        form.focusPanel(p, false);

                        form.SuccessSound.Play();
                        if (form.BarCode_AutoSave)
                            UsedFunction.ExportInvoice(form, ref form.newName, ref form.LoadFromFile, true, false);
                        return;
                    }
                }

                // if item doesn't exist, create a new panel and them fill it with the info
                int columns = form.PAll.Controls.Count;
                // With no empty panel, Scroll_D_Click is called until the panel count changes, and
                // the first added panel is taken.
                if (EmptyPanel == null)
                {
                    while (form.PAll.Controls.Count == columns)
                        form.Scroll_D_Click(null, null);
                    EmptyPanel = (Panel)form.PAll.Controls[columns];
                }
                // The panel is focused only while the panel list is visible.
                if (form.PAll.Visible)
                    form.focusPanel(EmptyPanel, false);
                form.LastPanelChanged = EmptyPanel;
                // Here the item is read with MySQLClass.cmd1; its name and id fill the panel, and
                // the stock label gets the first GlobalVars.SEP-separated barcode.
                Classes.Items itemSD = Classes.Items.retreiveItem(itemId, MySQLClass.cmd1);


                var itemType = form.getField(EmptyPanel, "itemType");
                var stock = form.getField(EmptyPanel, "lblBarCode");
                var itemlbl = form.getField(EmptyPanel, "itemId");

                itemType.Enabled = false;
                itemType.Text = itemSD.ItemString;
                itemlbl.Text = itemSD.ItemId;
                stock.Text = itemSD.Barcode.Split(GlobalVars.SEP)[0];
                itemType.Enabled = true;
                itemTextBox = form.getField(EmptyPanel, "T1");
                // isRemoved starts from islostCounted, which is true when an unknown serial was
                // met on a panel that Apply3rd later passed over.
                bool isRemoved = islostCounted;



                // In GoldSys a 9-character barcode sets the quantity from its characters after
                // index 4, read as hundredths. Example: "01250" gives 12.50. The method returns
                // before units, sounds and offers.
                if (form.GoldSys && !string.IsNullOrWhiteSpace(form.ShoesBarcode) && form.ShoesBarcode.Length == 9)
                {
                    itemTextBox.Text = (double.Parse(form.ShoesBarcode.Substring(4)) / 100).ToString("0.00");
                    if (form.BarCode_AutoSave)
                        UsedFunction.ExportInvoice(form, ref form.newName, ref form.LoadFromFile, true, false);
                    return;
                }

                // The unit combo takes the scanned unit, or its first entry when none matches. An
                // empty stock label is then filled from that unit's first barcode.
                if (form.EnableItemUnitEquivalent)
                {
                    try
                    {
                        ComboBox itemT = (ComboBox)EmptyPanel.Controls["cmb_unit"];
                        var list = ((List<ItemUnitEquivalent>)itemT.DataSource);
                        itemT.SelectedItem = list.FirstOrDefault(it => it.ItemUnit == unit);
                        if (itemT.SelectedIndex < 0)
                            itemT.SelectedIndex = 0;

                        if (string.IsNullOrWhiteSpace(stock.Text))
                        {
                            try
                            {
                                var empty = ((ItemUnitEquivalent)itemT.SelectedItem).Barcode;
                                stock.Text = empty.Split(GlobalVars.SEP)[0];
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // New shoe panel: size goes into T2, the colour combo is set, and the type combo
                // gets the localised "Walnut".
                if (isShoes)
                {
                    var serail = EmptyPanel.Controls["T2"];
                    var color1 = (ComboBox)EmptyPanel.Controls["cmb_Shoes_Color"];
                    var type = (ComboBox)EmptyPanel.Controls["cmb_Shoes_Type"];


                    try
                    {
                        // A colour that cannot be parsed becomes 0.
                        var obj = (List<NotesTypes>)color1.DataSource;
                        int.TryParse(color, out int ColorInt);
                        // With the "Shoes-Shifting" option on, the colour is used as a position in
                        // the list; otherwise it is matched against NotesTypesID. Any failure
                        // shows an error dialog and the scan goes on.
                        if (SystemOptions.GetVal("Shoes-Shifting") == "Y")
                        {
                            color1.SelectedItem = obj[ColorInt];
                        }
                        else
                            color1.SelectedItem = obj.FirstOrDefault(it => it.NotesTypesID == ColorInt);
                    }
                    catch
                    {
                        BeautifulDialog.ShowError("خطأ", "تأكد من الوان الصنف", RightToLeft.Yes, "", "");
                    }
                    type.SelectedItem = Functions.getLangStr("Walnut");
                    serail.Text = size;
                    if (form.ShoesBarcode.Contains("|"))
                    {
                        try
                        {
                            // The weight from after '|' goes into T3.
                            EmptyPanel.Controls["T3"].Text = weight.ToString();
                        }
                        catch
                        {
                        }
                    }
                }
                else if (!string.IsNullOrWhiteSpace(form.ShoesBarcode) && form.ShoesBarcode.StartsWith("$") && form.ShoesBarcode.Length == 13)
                {
                    // A date barcode sets IDate on purchases; on sales it selects the first
                    // cmb_ItemDate entry whose text before the triple space equals the date. No
                    // match leaves the selection as it was.
                    if (form.isbuy)
                    {
                        try
                        {
                            ((DateTimePicker)EmptyPanel.Controls["IDate"]).Value = date.Date;
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        ComboBox ItemDate = null;
                        try
                        {
                            ItemDate = (ComboBox)EmptyPanel.Controls["cmb_ItemDate"];
                        }
                        catch
                        {
                        }

                        string selecteddate = date.ToString(GlobalVars.DateOnlyFormat);
                        foreach (DataRowView item in ItemDate.Items)
                        {
                            if (item.Row[0].ToString().Split(new string[] { "   " },
                                StringSplitOptions.None)[0] == selecteddate)
                            {
                                ItemDate.SelectedItem = item;
                                break;
                            }
                        }
                    }
                }
                else if (!string.IsNullOrWhiteSpace(form.itembarcode))
                {
                    var itotb = EmptyPanel.Controls["T2"];
                    if (itotb.Text.ToLower().Split(new string[] { Environment.NewLine },
                        StringSplitOptions.None).Contains(form.itembarcode.ToLower()))
                    {
                        ControlsStyle.StatusBarStyle(form.PP, "تم إضافة السيريال", true);
                        return;
                    }
                    if (form.comboBox1.SelectedIndex != (int)billFormat.كمية_وارد)
                    {
                        form.VisiblePserail1(EmptyPanel, (TextBox)itotb);

                        bool found = false;
                        foreach (CheckBox item in form.P_SerialNew_Inner.Controls)
                        {
                            if (item.Text.ToLower().Equals(form.itembarcode.ToLower()))
                            {
                                found = true;
                                if (!item.Checked)
                                {                                  
                                    item.Checked = true;
                                    break;
                                }
                           
                            }
                        }

                        if (!found)
                        {
                            // An unknown serial sets the new panel's quantity to 0.
                            isRemoved = true;
                            ControlsStyle.StatusBarStyle(form.PP, "لا يوجد كميات من هذا السيريال", true);
                        }
                    }

                    itotb.Text = itotb.Text + form.itembarcode + Environment.NewLine;
                    form.itembarcode = "";

                }

                // isRemoved leaves the new line at quantity 0 instead of itemCost.
                if (isRemoved)
                    itemTextBox.Text = "0";
                else
                {
                    // itemCost is worked out the same way as for a matched panel, but here a prop5
                    // lookup that fails is caught and leaves 1.
                    double itemCost = 0;
                    int rowSerial = Array.FindIndex(itemSD.Barcode.Split(GlobalVars.SEP), row => row.Contains(form.lbl_BarCodeId.Text));
                    try
                    {
                        if (rowSerial >= 0 && itemSD.prop5 != null)
                            double.TryParse(itemSD.prop5.Split(GlobalVars.SEP)[rowSerial], out itemCost);


                    }
                    catch
                    {
                    }
                    if (itemCost <= 0)
                        itemCost = 1;
                    // Same two-value weighed parsing and weight.txt switch as for a matched panel,
                    // writing T3 of the new panel.
                    if (!string.IsNullOrWhiteSpace(form.ShoesBarcode) && form.ShoesBarcode.StartsWith("010") &&
                        form.ShoesBarcode.Length == 18)

                    {
                        // استخراج الوزن الكلي (من 8 إلى 12)
                        double total = 0;
                        string quantityStr = form.ShoesBarcode.Substring(7, 5);
                        quantityStr = quantityStr.Substring(0, 3) + "." + quantityStr.Substring(3);
                        double.TryParse(quantityStr, out total);

                        quantityStr = form.ShoesBarcode.Substring(12);
                        quantityStr = quantityStr.Substring(0, 3) + "." + quantityStr.Substring(3);
                        if (System.IO.File.Exists("ConfigFiles/weight.txt"))
                        {
                            double dffd = 0;
                            double.TryParse(quantityStr, out itemCost);
                            if (dffd == 0)
                                dffd = 1;
                            dffd = total / itemCost;
                            try
                            {
                                EmptyPanel.Controls["T3"].Text = dffd.ToString();
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            double dffd = 0;
                            double.TryParse(quantityStr, out dffd);
                            if (dffd == 0)
                                dffd = 1;
                            itemCost = total / dffd;
                            try
                            {
                                EmptyPanel.Controls["T3"].Text = dffd.ToString();
                            }
                            catch
                            {
                            }
                        }
                    }

                    // The starting amount is written with three decimals. Example: itemCost 1
                    // gives "1.000". For "a_storeArea" items it goes into T22.
                    if (itemSD.ItemType == "a_storeArea")
                        form.getField(EmptyPanel, "T22").Text = itemCost.ToString("0.000");
                    else
                        itemTextBox.Text = itemCost.ToString("0.000");
                }


                // T3 is read after everything above; an empty or unparsable T3 counts as 0.
                double zero = 0;
                unitTextBox = form.getField(EmptyPanel, "T3");
                double.TryParse(unitTextBox.Text, out zero);
                // With BarcodeEmptyAlarm, a zero T3 plays the alarm sound file.
                if (form.BarcodeEmptyAlarm)
                {
                    if (zero == 0)
                    {
                        System.Media.SoundPlayer tt = new SoundPlayer("SystemFiles/Sounds/Alarm.wav");
                        tt.Play();
                    }
                }
                // A nonzero T3 plays the success sound instead.
                if (zero != 0 && form.SuccessSound != null)
                    form.SuccessSound.Play();

                // The new panel is saved, then offers are checked again.
                if (form.BarCode_AutoSave)
                    UsedFunction.ExportInvoice(form, ref form.newName, ref form.LoadFromFile, true, false);
                CheckOffers(form);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Tells whether a panel's colour combo holds the barcode colour. A missing combo or a
        /// blank colour gives false, so such shoe panels are never reused.
        /// </summary>
        private static bool IsSameColor(ComboBox cmb_Shoes_Color, string color)
        {

            if (cmb_Shoes_Color == null || string.IsNullOrWhiteSpace(color))
                return false;
            else if (SystemOptions.GetVal("Shoes-Shifting") == "Y")
            {
                // With "Shoes-Shifting" on, the colour is compared as a list position; no
                // selection gives false. A non-numeric colour makes int.Parse throw, which ends
                // the scan in addItemToList's catch.
                if (cmb_Shoes_Color.SelectedIndex < 0)
                    return false;
                // Example: colour "07" parses to 7 and matches only when the combo's SelectedIndex
                // is 7.
                return cmb_Shoes_Color.SelectedIndex == int.Parse(color);
            }
            else
                return cmb_Shoes_Color.SelectedItem != null && int.Parse(color) == ((SelveLor.Classes.NotesTypes)cmb_Shoes_Color.SelectedItem).NotesTypesID;
        }

        /// <summary>
        /// Reprices lines against stored offers, and only when form.ArodMoreThanOne is set;
        /// otherwise it does nothing. Lines already priced by an offer ("Arod") are left as they
        /// are.
        /// </summary>
        public static void CheckOffers(OrdersByHandExperiment form)
        {
            if (form.ArodMoreThanOne)
            {
                // symbol collects (item id, quantity, unit id) for each line and for each parent
                // group. diamond sums quantities per parent item.
                List<Tuple<string, double, long>> symbol = new List<Tuple<string, double, long>>();
                Dictionary<string, double> diamond = new Dictionary<string, double>();

                double qnt = 0;
                string itemparent = "";
                if (form.UseDGV)
                {
                    foreach (DataGridViewRow row in form.dgv.Rows)
                    {
                        var prc = row.Cells[6].Value.ToString();
                        // Only lines with an item and no "Arod" tag take part; for these the Tag
                        // is already null, so clearing it changes nothing.
                        if (!prc.Equals("") && (row.Cells[4].Tag == null || row.Cells[4].Tag.ToString() != "Arod"))
                        {
                            row.Cells[4].Tag = null;
                            qnt = double.Parse(row.Cells[3].Value.ToString());
                            symbol.Add(new Tuple<string, double, long>(prc, qnt, 0));
                            itemparent = Classes.Items.retreiveItemParent(prc);
                            if (!diamond.ContainsKey(itemparent))
                                diamond.Add(itemparent, 0);

                            diamond[itemparent] += qnt;
                        }
                    }
                }
                else
                {
                    foreach (Panel p in form.PAll.Controls)
                    {
                        var prc = p.Controls["itemId"].Text;
                        // Panels use T1 as quantity and the Tag on L3 as the offer marker.
                        if (!prc.Equals("") && (p.Controls["L3"].Tag == null || p.Controls["L3"].Tag.ToString() != "Arod"))
                        {
                            p.Controls["L3"].Tag = null;
                            qnt = double.Parse(p.Controls["T1"].Text);

                            // The unit id is that of the selected unit equivalent, or 0 when none
                            // is selected.
                            var sss = (ComboBox)p.Controls["cmb_unit"];
                            long UnitId = sss.SelectedItem == null ? 0 : ((ItemUnitEquivalent)sss.SelectedItem).Id;
                            symbol.Add(new Tuple<string, double, long>(prc, qnt, UnitId));
                            itemparent = Classes.Items.retreiveItemParent(prc);
                            if (!diamond.ContainsKey(itemparent))
                                diamond.Add(itemparent, 0);

                            diamond[itemparent] += qnt;
                        }
                    }
                }
                // Each parent total is added as one more entry with unit 0, so offers can be set
                // on a parent's combined quantity.
                foreach (KeyValuePair<string, double> item in diamond)
                {
                    symbol.Add(new Tuple<string, double, long>(item.Key, item.Value, 0));
                }
                // offerString holds SQL WHERE fragments. Each entry gets one fragment for itself
                // and, if later entries exist, one fragment that ORs it with each of them.
                List<string> offerString = new List<string>();
                for (int i = 0; i < symbol.Count; i++)
                {
                    // Quantities are written with ToString, so a value such as 3 gives '3'.
                    string condition = "(itemid = '" + MySqlHelper.EscapeString(symbol[i].Item1) + "' AND Quantity = '" + symbol[i].Item2.ToString() + "' AND UnitId = '" + symbol[i].Item3.ToString() + "')";
                    offerString.Add(condition);
                    condition = "";
                    // Example with entries A, B, C: A gives "(A)" and "(A) OR (B) OR(A) OR (C)
                    // OR"; B gives "(B)" and "(B) OR (C) OR"; C gives only "(C)" because the inner
                    // loop is empty.
                    for (int j = i + 1; j < symbol.Count; j++)
                    {
                        condition = condition + "(itemid = '" + MySqlHelper.EscapeString(symbol[i].Item1) + "' AND Quantity = '" + symbol[i].Item2.ToString() + "'  AND UnitId = '" + symbol[i].Item3.ToString() + "') OR (itemid = '" + MySqlHelper.EscapeString(symbol[j].Item1) + "' AND Quantity = '" + symbol[j].Item2.ToString() + "'  AND UnitId = '" + symbol[j].Item3.ToString() + "') OR";
                    }

                    if (!string.IsNullOrWhiteSpace(condition))
                    {
                        // Cuts the trailing "OR" left by the last pair.
                        condition = condition.Substring(0, condition.Length - 2);
                        offerString.Add(condition);
                    }
                }
                // Each fragment is checked in order; a nonzero IsOffer result is an offer id.
                // Lines priced by an earlier match are tagged "Arod" and skipped by later ones.
                int IsOffer = 0;
                List<Classes.Offers> offers = null;
                for (int i = 0; i < offerString.Count; i++)
                {
                    IsOffer = (int)Offers.IsOffer(offerString[i]);
                    if (IsOffer != 0)
                    {

                        // An offer id that loads no offer lines moves on to the next fragment.
                        offers = Offers.AllOffers(IsOffer.ToString());
                        if (offers == null || offers.Count == 0)
                            continue;
                        // counter sums the value of every line that matches this offer. DicOf
                        // stores each matching line's own value under a key built from the offer
                        // item, the line item, the quantity and the row index (grid) or unit id
                        // (panels).
                        double counter = 0;
                        Dictionary<string, double> DicOf = new Dictionary<string, double>();

                        if (form.UseDGV)
                        {
                            foreach (DataGridViewRow row in form.dgv.Rows)
                            {
                                var id = row.Cells[6].Value.ToString();

                                if (id.Equals("") || (row.Cells[4].Tag != null && row.Cells[4].Tag.ToString() == "Arod"))
                                {
                                    continue;
                                }
                                qnt = double.Parse(row.Cells[3].Value.ToString());
                                // A line matches on its own id and exact quantity (and, for
                                // panels, unit). Failing that, it can match an offer on its parent
                                // item whose Quantity is at least the line's quantity.
                                var x = offers.Find(it => it.ItemId == id && it.Quantity == qnt);
                                if (x == null)
                                {
                                    itemparent = Classes.Items.retreiveItemParent(id);
                                    x = offers.Find(it => it.ItemId == itemparent && it.Quantity >= qnt);
                                }

                                if (x != null)
                                {
                                    // On the grid the line value is column 5, which starts out as
                                    // the price.
                                    double count = double.Parse(row.Cells[5].Value.ToString());
                                    counter += count;
                                    DicOf.Add(x.ItemId + id + "|" + qnt.ToString() + "|" + row.Index.ToString(), count);
                                }
                            }
                        }
                        else
                        {
                            foreach (Panel p in form.PAll.Controls)
                            {
                                var id = p.Controls["itemId"].Text;

                                if (id.Equals("") || (p.Controls["L3"].Tag != null && p.Controls["L3"].Tag.ToString() == "Arod"))
                                {
                                    continue;
                                }

                                var unit = (ComboBox)p.Controls["cmb_unit"];
                                long UnitId = unit.SelectedItem == null ? 0 : ((ItemUnitEquivalent)unit.SelectedItem).Id;

                                qnt = double.Parse(p.Controls["T1"].Text);
                                var x = offers.Find(it => it.ItemId == id && it.Quantity == qnt && it.UnitId == UnitId);
                                if (x == null)
                                {
                                    itemparent = Classes.Items.retreiveItemParent(id);
                                    x = offers.Find(it => it.ItemId == itemparent && it.Quantity >= qnt);
                                }

                                if (x != null)
                                {
                                    // On panels the line value is the TPrice total.
                                    double count = double.Parse(p.Controls["TPrice"].Text);
                                    counter += count;
                                    DicOf.Add(x.ItemId + id + "|" + qnt.ToString() + (UnitId != 0 ? "|" + UnitId.ToString() : ""), count);
                                }
                            }
                        }

                        // A second pass finds the same lines again and gives each one its share of
                        // the offer price.
                        if (form.UseDGV)
                        {
                            foreach (DataGridViewRow row in form.dgv.Rows)
                            {
                                var id = row.Cells[6].Value.ToString();

                                if (id.Equals("") || (row.Cells[4].Tag != null && row.Cells[4].Tag.ToString() == "Arod"))
                                {
                                    continue;
                                }
                                qnt = double.Parse(row.Cells[3].Value.ToString());
                                var x = offers.Find(it => it.ItemId == id && it.Quantity == qnt);
                                if (x == null)
                                {
                                    itemparent = Classes.Items.retreiveItemParent(id);
                                    x = offers.Find(it => it.ItemId == itemparent && it.Quantity >= qnt);
                                }

                                if (x != null)
                                {
                                    // Each line's unit price is its share of the total value times
                                    // the offer price, divided by its quantity. Example: line
                                    // values 60 and 40 (counter 100), offer price 80, and a first
                                    // line of quantity 3 give 60 / 100 × 80 / 3 = 16.0000.
                                    row.Cells[4].Value = (DicOf[x.ItemId + id + "|" + qnt.ToString() + "|" + row.Index.ToString()] / counter * x.Price / qnt).ToString("0.0000");
                                    // The "Arod" tag keeps this line out of later fragments and
                                    // out of quantity merges in the add methods.
                                    row.Cells[4].Tag = "Arod";
                                }
                            }
                        }
                        else
                        {
                            foreach (Panel p in form.PAll.Controls)
                            {
                                var id = p.Controls["itemId"].Text;

                                if (id.Equals("") || (p.Controls["L3"].Tag != null && p.Controls["L3"].Tag.ToString() == "Arod"))
                                {
                                    continue;
                                }
                                qnt = double.Parse(p.Controls["T1"].Text);

                                var unit = (ComboBox)p.Controls["cmb_unit"];
                                long UnitId = unit.SelectedItem == null ? 0 : ((ItemUnitEquivalent)unit.SelectedItem).Id;
                                var x = offers.Find(it => it.ItemId == id && it.Quantity == qnt && it.UnitId == UnitId);
                                if (x == null)
                                {
                                    itemparent = Classes.Items.retreiveItemParent(id);
                                    x = offers.Find(it => it.ItemId == itemparent && it.Quantity >= qnt);
                                }

                                if (x != null)
                                {
                                    // Panels get the same share-based unit price in T3, then L3 is
                                    // tagged "Arod".
                                    p.Controls["T3"].Text = (DicOf[x.ItemId + id + "|" + qnt.ToString() + (UnitId != 0 ? "|" + UnitId.ToString() : "")] / counter * x.Price / qnt).ToString("0.0000");
                                    p.Controls["L3"].Tag = "Arod";
                                }
                            }
                        }



                    }
                }
            }
        }
    }
}
