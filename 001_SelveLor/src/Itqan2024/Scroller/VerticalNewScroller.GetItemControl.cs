/*
 * Converts the scroller's in-memory rows (`scroller.listCtrls`, one dictionary of field values per
 * row) into the `OrdersDet` list that is saved for an order or invoice. `getOrdersDets` walks each
 * row and fills one detail from its item id, quantity, price and notes. It then runs the helpers
 * on that same object in a fixed order: profiles, unit equivalent, currency rate, bonus, date,
 * serials, shoe size and colour, gathering sub-items, zero-quantity check and offer price. The
 * helpers also append to lists and dictionaries the caller passes in. Serial entries are keyed by
 * `listorder.Count + 1`, the 1-based position the current row will take in the returned list, so
 * the serial step must run before the row is added. Problems are reported through
 * `scroller.form.isError` and on-screen messages, and the list built so far is still returned.
 */
using SelveLor.Classes;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Itqan2024.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Helper24.Helpers;
using SelveLor.Welcome.Globals;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace SelveLor.Itqan2024.Scroller
{
    /// <summary>
    /// Static helpers only; the class keeps no state of its own and all work goes through the
    /// scroller, its form and the collections passed in.
    /// </summary>
    public class GetItemControl
    {
        /// <summary>
        /// When `listitemDates` is null, no item dates are collected. When the collection for the
        /// form's type is null, no serials are collected: `ODicInvSerial` for orders,
        /// `DicInvSerial` for invoices. The caller must check `scroller.form.isError` after the
        /// call, because the list is returned whether or not an error was raised.
        /// </summary>
        public static async Task<List<OrdersDet>> getOrdersDets(VerticalNewScroller scroller, List<ItemDate> listitemDates = null,
           Dictionary<int, List<ItemSerialNew>> DicInvSerial = null, Dictionary<int, List<ItemSerialNew>> DicInvSerialRemoved = null,
           Dictionary<int, List<OrderItemSerial>> ODicInvSerial = null, Dictionary<int, List<OrderItemSerial>> ODicInvSerialRemoved = null)
        {
            StaticVars.LogStage(scroller.form, "Start ", "getOrdersDets");
            List<OrdersDet> listorder = new List<OrdersDet>();

            // Incremented for every row dictionary, including rows skipped for a blank item id, so
            // it is the row's 1-based position in `listCtrls`. It is used as the `Col4` group
            // marker for size and gathering rows.
            int index = 0;
            try
            {
                StaticVars.LogStage(scroller.form, "Start ", "getOrdersDets getCurrent()");
                // Awaited before `listCtrls` is read, so the loop runs only after `getCurrent` has
                // completed.
                await scroller.getCurrent();
                StaticVars.LogStage(scroller.form, "End ", "getOrdersDets getCurrent()");
                // Held true for the whole loop and reset in the finally block, so it is cleared
                // even when the loop ends with an exception.
                scroller.PauseChanges = true;
                // `Sell` and `ReturnBuy` rows get negative quantities and every other operation
                // type gets positive ones. For example, 3 entered on a `Sell` becomes -3.
                int sign = scroller.form.opType == OpType.Sell || scroller.form.opType == OpType.ReturnBuy ? -1 : 1;
                foreach (Dictionary<string, object> dic in scroller.listCtrls)
                {
                    index++;
                    OrdersDet odet = new OrdersDet();
                    // A failure while reading these fields is swallowed, and the row goes on with
                    // whatever values were assigned before the failure.
                    try
                    {
                        odet.theItemId = dic[scroller.MyControl[0].lbl_ItemId.Name].ToString();
                        if (string.IsNullOrWhiteSpace(odet.theItemId))
                            continue;
                        // The "0" prefix lets an empty field parse as 0, while "5" becomes "05",
                        // which is still 5.
                        odet.Quantity = sign *
                                        double.Parse("0" + dic[scroller.MyControl[0].txt_Quantity.Name].ToString());
                        odet.Price =
                            double.Parse("0" + dic[scroller.MyControl[0].txt_PriceVal.Name].ToString());
                        odet.Status = dic["Status"].ToString();

                    }
                    catch { }

                    // The "alm" entry holds the row's profile list, which is copied through
                    // `FromListProf` before use.
                    if (dic.ContainsKey("alm"))
                    {
                        odet.odetProfList = OrdersDetProfiles.FromListProf((List<OrdersDetProfiles>)dic["alm"], true);
                        // When any profile has a price, the line total is rebuilt from the
                        // profiles. Each profile is weighted by |Quantity| × Height × item weight.
                        // For example, (10×2 + 20×3) / (2+3) gives a price of 16 at a quantity of
                        // 5. The quantity is summed as a magnitude, then given the direction sign.
                        bool SecondGUI = odet.odetProfList.FirstOrDefault(it => it.Price > 0) != null;
                        if (SecondGUI)
                        {
                            double totprice = odet.odetProfList.Sum(it => it.Price * Math.Abs(it.Quantity) * it.Height * SelveLor.Classes.SubItem.retreiveWeight(it.SubItemId, scroller.form.DB24.cmd24));
                            double totQnt = odet.odetProfList.Sum(it => Math.Abs(it.Quantity) * it.Height * SelveLor.Classes.SubItem.retreiveWeight(it.SubItemId, scroller.form.DB24.cmd24));
                            odet.Quantity = sign * totQnt;
                            odet.Price = totprice / totQnt;
                        }

                    }
                    // Item types whose quantity setting is `Digits.None` are forced to a quantity
                    // of ±1, whatever was typed. This runs before `GetUnitEquiv`, which can still
                    // multiply that 1 by the unit's quantity.
                    if (StaticVars.ItemIdType[odet.theItemId].Quantity == Digits.None)
                        odet.Quantity = sign;

                    odet.Note1 = dic[scroller.MyControl[0].txt_Note1.Name].ToString();
                    // Note3 is appended to Note2 after `GlobalVars.SEP` only when Note3 is not
                    // blank; otherwise Note2 is stored alone.
                    odet.Note2 = dic[scroller.MyControl[0].txt_Note2.Name].ToString() + (!string.IsNullOrWhiteSpace(dic[scroller.MyControl[0].txt_Note3.Name].ToString()) ? GlobalVars.SEP + dic[scroller.MyControl[0].txt_Note3.Name].ToString() : "");

                    StaticVars.LogStage(scroller.form, "Start ", "getOrdersDets GetUnitEquiv() " + odet.theItemId);
                    // Converts quantity and price to base units before the currency rate and bonus
                    // steps. The returned unit is not used here.
                    await GetUnitEquiv(scroller, dic, odet);
                    StaticVars.LogStage(scroller.form, "End ", "getOrdersDets GetUnitEquiv()" + odet.theItemId);

                    // A currency rate of 0 is treated as 1. For example, a price of 2 at a rate of
                    // 3.75 becomes 7.5.
                    odet.Price *= scroller.form.Crr.CurrVal == 0 ? 1 : scroller.form.Crr.CurrVal;

                    StaticVars.LogStage(scroller.form, "Start ", "getOrdersDets GetBonus() " + odet.theItemId);
                    await GetBonus(scroller, dic, odet);
                    StaticVars.LogStage(scroller.form, "End ", "getOrdersDets GetBonus()" + odet.theItemId);

                    StaticVars.LogStage(scroller.form, "Start ", "getOrdersDets GetItemDate()" + odet.theItemId);
                    await GetItemDate(scroller, dic, listitemDates, odet);
                    StaticVars.LogStage(scroller.form, "End ", "getOrdersDets GetItemDate()" + odet.theItemId);

                    StaticVars.LogStage(scroller.form, "Start ", "getOrdersDets GetItemSerial()" + odet.theItemId);
                    // Must run before `listorder.Add`, because its dictionary keys use
                    // `listorder.Count + 1` as this row's position.
                    await GetItemSerial(scroller, dic, listorder, DicInvSerial, DicInvSerialRemoved,
                        ODicInvSerial, ODicInvSerialRemoved, odet);
                    StaticVars.LogStage(scroller.form, "End ", "getOrdersDets GetItemSerial()" + odet.theItemId);
                    listorder.Add(odet);

                    StaticVars.LogStage(scroller.form, "Start ", "getOrdersDets GetItemShoesColor()" + odet.theItemId);
                    // Runs after the row is added because a shoe set updates that added row in
                    // place and appends one extra row per further size right after it.
                    await GetItemShoesColor(scroller, index, dic, listorder, odet);
                    StaticVars.LogStage(scroller.form, "End ", "getOrdersDets GetItemShoesColor()" + odet.theItemId);

                    // The "gath" entry holds the row's sub-item details. They are copied and
                    // appended after the main row only when the item type is `Gathering`.
                    if (dic.ContainsKey("gath"))
                    {
                        List<OrdersDet>
                            odetSubItem = OrdersDet.getFromListOrderDet((List<OrdersDet>)dic["gath"], true);
                        await GetItemGathering(scroller, index, dic, listorder, odetSubItem, odet);
                    }

                    // "Y" allows a zero quantity, "N" raises an error and blocks the save, and "R"
                    // only warns. Any other setting does nothing. The check sees the final
                    // quantity after the unit, bonus and size steps.
                    if (StaticVars.AllowZeroQuantity != "Y" && odet.Quantity == 0)
                    {
                        if (StaticVars.AllowZeroQuantity == "N")
                        {
                            scroller.form.isError = true;
                            Messages.ShowError(scroller.form, string.Format("الكمية صفر [{0}] ،، لا يمكن الحفظ", dic[scroller.MyControl[0].txt_ItemString.Name]));
                        }
                        else if (StaticVars.AllowZeroQuantity == "R")
                        {
                            Messages.Show(scroller.form, "تحذير: الكمية صفر", false, true, true);
                        }
                    }
                    // For rows flagged "Offer", the last price is fetched for the item and unit,
                    // and its text is stored in `DumpVal`.
                    if (StaticVars.ShowOfferPrice && dic.ContainsKey("Offer") && (bool)dic["Offer"])
                    {
                        string itemunit = "";
                        if (StaticVars.EnableItemUnitEquivalent)
                        {
                            // At this point the row is already in `listorder`, so this continue
                            // only skips setting `DumpVal` for it.
                            if (dic[scroller.MyControl[0].cmb_Unit.Name] == null)
                                continue;

                            ItemUnitEquivalent SelectedUnit = (ItemUnitEquivalent)dic[scroller.MyControl[0].cmb_Unit.Name];
                            if (SelectedUnit == null)
                                continue;
                            itemunit = SelectedUnit.ItemUnit;
                        }
                        double newPrice = await OFunctions.GetLastPrice(scroller.form, odet.theItemId, itemunit);

                        odet.DumpVal = (bool)dic["Offer"] ? newPrice.ToString() : 0.ToString();
                    }
                }
            }
            catch
            {
                // An exception escaping a row stops the loop. Rows not yet reached are left out of
                // the returned list, and the error is signalled through `isError`.
                scroller.form.isError = true;
            }
            finally
            {
                scroller.PauseChanges = false;
            }
            StaticVars.LogStage(scroller.form, "End ", "getOrdersDets");
            return listorder;
        }

        /// <summary>
        /// Does nothing and returns null when unit equivalents are disabled. Otherwise it
        /// multiplies the quantity by the unit's quantity and divides the price by it. For example,
        /// 2 boxes of 12 at a price of 24 become a quantity of 24 at a price of 2.
        /// </summary>
        private static async Task<ItemUnitEquivalent> GetUnitEquiv(VerticalNewScroller scroller, Dictionary<string, object> dic, OrdersDet odet)
        {
            if (!StaticVars.EnableItemUnitEquivalent)
                return null;

            object unitselectedobj = dic[scroller.MyControl[0].cmb_Unit.Name];

            // A missing unit leaves the row's quantity and price unconverted and marks the form as
            // in error.
            if (unitselectedobj == null)
            {
                // Held until clicked: the save's "try again" covers it for its two seconds.
                Messages.Show(scroller.form, "خلل بالوحدات المكافئة", true, true, true);
                scroller.form.isError = true;
                return null;
            }
            ItemUnitEquivalent SelectedUnit = (ItemUnitEquivalent)unitselectedobj;

            if (SelectedUnit == null)
            {
                Messages.Show(scroller.form, "خلل بالوحدات المكافئة");
                scroller.form.isError = true;
                return null;
            }
            // The chosen unit's id is stored on the detail so the row records which unit the
            // quantity was entered in.
            odet.UnitId = SelectedUnit.Id;
            odet.Quantity *= SelectedUnit.Quantity;


            // A unit quantity of 0 sets the price to 0 instead of dividing by zero; the quantity
            // has already become 0 from the multiplication above.
            if (SelectedUnit.Quantity == 0)
                odet.Price = 0;
            else
                odet.Price = odet.Price / SelectedUnit.Quantity;
            return SelectedUnit;
        }

        /// <summary>
        /// Applies only when the item type's bonus setting has the same enum name as the form's
        /// operation type, or is `Both`. A blank, unparsable or zero bonus leaves the row
        /// unchanged.
        /// </summary>
        private static async Task GetBonus(VerticalNewScroller scroller, Dictionary<string, object> dic, OrdersDet odet)
        {
            if (StaticVars.ItemIdType[odet.theItemId].Bonus.ToString() != scroller.form.opType.ToString() && StaticVars.ItemIdType[odet.theItemId].Bonus != Bonus.Both)
                return;
            double bonus;
            double.TryParse(dic[scroller.MyControl[0].txt_Bonus.Name].ToString(), out bonus);
            if (bonus == 0) return;
            double totPrice;
            double.TryParse(dic[scroller.MyControl[0].txt_TotPrice.Name].ToString(), out totPrice);
            // The quantity is taken as a magnitude so the bonus adds to it; the sign is restored
            // at the end.
            odet.Quantity = Math.Abs(odet.Quantity);
            odet.Col2 = bonus;
            odet.Quantity += bonus;
            // The total price is spread over paid and bonus units together. For example, a total
            // of 120 for 10 units plus a bonus of 2 gives a quantity of 12 at a price of 10.
            totPrice /= odet.Quantity;
            // 0/0 yields NaN when both the total price and the quantity are zero; that case is
            // stored as a price of 0.
            if (double.IsNaN(totPrice))
                totPrice = 0;
            odet.Price = totPrice;
            // Same sign rule as in `getOrdersDets`, reapplied because the quantity was made
            // positive above.
            int sign = (scroller.form.opType == OpType.Sell || scroller.form.opType == OpType.ReturnBuy ? -1 : 1);

            odet.Quantity *= sign;
        }

        /// <summary>
        /// Runs only for date-tracked items without serials, because serial items carry their dates
        /// on each serial. It adds one `ItemDate` record to the caller's list and writes the date
        /// as text into `SPCol7`.
        /// </summary>
        private static async Task GetItemDate(VerticalNewScroller scroller, Dictionary<string, object> dic, List<ItemDate> listitemDates, OrdersDet odet)
        {
            if (StaticVars.ItemIdType[odet.theItemId].IDate != IDate.Date
                || StaticVars.ItemIdType[odet.theItemId].Serial != Serial.None)
                return;
            if (listitemDates == null) return;
            ItemDate itemdate = new ItemDate();
            DateTime DTIdate = DateTime.Now;
            // On `Buy` the date comes from the date field as a `DateTime`. On other operations it
            // is parsed from the date combo's text, and the quantity is also recorded as used.
            if (scroller.form.opType == OpType.Buy)
            {
                DTIdate = (DateTime)dic[scroller.MyControl[0].txt_Date.Name];
            }
            else
            {
                DTIdate = DateTime.Parse(dic[scroller.MyControl[0].cmb_Date.Name].ToString());
                itemdate.UsedINum = Math.Abs(odet.Quantity);
            }
            // Quantities in the date record are stored as magnitudes, whatever the row's sign.
            itemdate.INum = Math.Abs(odet.Quantity);
            itemdate.ItemId = odet.theItemId;
            itemdate.IDate = DTIdate;
            listitemDates.Add(itemdate);
            odet.SPCol7 = DTIdate.ToString(GlobalVars.DateOnlyFormat);
        }

        private static async Task GetItemSerial(VerticalNewScroller scroller, Dictionary<string, object> dic, List<OrdersDet> listorder,
            Dictionary<int, List<ItemSerialNew>> DicInvSerial, Dictionary<int, List<ItemSerialNew>> DicInvSerialRemoved,
            Dictionary<int, List<OrderItemSerial>> ODicInvSerial, Dictionary<int, List<OrderItemSerial>> ODicInvSerialRemoved, OrdersDet odet)
        {
            if (StaticVars.ItemIdType[odet.theItemId].Serial == Serial.None)
                return;

            // These four entries must exist in the row dictionary. A missing key throws, which
            // ends the whole run in the outer catch of `getOrdersDets`.
            List<ItemSerialNew> SerialsInDic = (List<ItemSerialNew>)dic["Serials"];
            List<ItemSerialNew> RemovedSerialsInDic = (List<ItemSerialNew>)dic["SerialsRemoved"];
            List<OrderItemSerial> OSerialsInDic = (List<OrderItemSerial>)dic["OSerials"];
            List<OrderItemSerial> ORemovedSerialsInDic = (List<OrderItemSerial>)dic["OSerialsRemoved"];
            // as we need to change end date and we don't want to change dic object, we copy
            SerialsInDic = Functions.CopyObject(SerialsInDic);
            OSerialsInDic = Functions.CopyObject(OSerialsInDic);
            // Defaults to the current time. For date-tracked items it is replaced by the row's
            // date, and if that read fails it stays as the current time.
            DateTime DTIdate = DateTime.Now;
            if (StaticVars.ItemIdType[odet.theItemId].IDate == IDate.Date)
            {
                try
                {
                    DTIdate = (DateTime)dic[scroller.MyControl[0].txt_Date.Name];
                }
                catch { }
            }


            // Order forms collect serials into `ODicInvSerial` and invoice forms into
            // `DicInvSerial`; any other form type collects no serials.
            if (scroller.form.formType == Global24.FormType.Order)
            {
                if (ODicInvSerial == null) return;
                if (OSerialsInDic.Count > 0)
                {
                    // if serials prepare in the dictionary of serial
                    foreach (OrderItemSerial itemSerNew in OSerialsInDic)
                    {
                        OrderItemSerial serialNew = Functions.CopyObject(itemSerNew);
                        if (StaticVars.ItemIdType[odet.theItemId].IDate == IDate.Date)
                            serialNew.EndDate = DTIdate;
                        // The key is `listorder.Count + 1`, so each row's serials go under its
                        // 1-based position in the returned list, not its position in `listCtrls`.
                        if (!ODicInvSerial.ContainsKey(listorder.Count + 1))
                            ODicInvSerial.Add(listorder.Count + 1, new List<OrderItemSerial>());

                        ODicInvSerial[listorder.Count + 1].Add(serialNew);
                    }
                }
            }
            else if (scroller.form.formType == Global24.FormType.Invoice)
            {
                if (DicInvSerial == null) return;
                if (SerialsInDic.Count > 0)
                {
                    // if serials prepare in the dictionary of serial
                    foreach (ItemSerialNew itemSerNew in SerialsInDic)
                    {
                        // The serials already collected for this line are passed in, so the check
                        // can see repeats within the line. A non-empty message stops this line,
                        // and serials added before it stay in the dictionary.
                        string mssg = await SerialFunctions.CheckSerialQuantity(scroller.form, odet.theItemId,
                            dic[scroller.MyControl[0].txt_ItemString.Name].ToString(), itemSerNew.SerialString.Trim(),
                            (DicInvSerial.ContainsKey(listorder.Count + 1)
                            ? DicInvSerial[listorder.Count + 1].Select(it => it.SerialString).ToList()
                            : new List<string>()), (listorder.Count + 1).ToString());

                        if (!string.IsNullOrWhiteSpace(mssg))
                        {
                            Messages.Show(scroller.form, mssg);
                            scroller.form.isError = true;
                            return;
                        }

                        ItemSerialNew serialNew = Functions.CopyObject(itemSerNew);
                        if (StaticVars.ItemIdType[odet.theItemId].IDate == IDate.Date)
                            serialNew.EndDate = DTIdate;
                        if (!DicInvSerial.ContainsKey(listorder.Count + 1))
                            DicInvSerial.Add(listorder.Count + 1, new List<ItemSerialNew>());

                        DicInvSerial[listorder.Count + 1].Add(serialNew);
                    }
                }
                // `buy` is true for `Sell` and `ReturnSell`, and together with edit mode it
                // decides whether the sold-serial checks run.
                long id = scroller.form.invoice != null ? scroller.form.invoice.InvoiceId : 0;
                bool buy = scroller.form.opType == OpType.Sell || scroller.form.opType == OpType.ReturnSell;
                if (buy && scroller.form.invoice != null && scroller.form.ProcessType == ProcessType.Edit)
                {
                    // to prevent deleteing sold serials
                    List<string> liststr = ItemSerialNew.ListSoldSerials(id.ToString(),
                        odet.theItemId, (listorder.Count + 1).ToString());
                    foreach (string str in liststr)
                    {
                        // Each serial already recorded as sold for this line must still be present
                        // in the row's list; otherwise the line is rejected.
                        if (!string.IsNullOrWhiteSpace(str) && SerialsInDic.FirstOrDefault(it => it.SerialString == str) == null)
                        {
                            scroller.form.isError = true;
                            Messages.Show(scroller.form, string.Format("السيريال ({0}) مباع لا يمكن تعديله سطر ({1})", str, listorder.Count + 1));
                            return;
                        }
                    }
                    List<ItemSerialNew> dbSerials = ItemSerialNew.GetListSerialInvDetItemId(scroller.form.invoice.InvoiceId, (listorder.Count + 1).ToString(), odet.theItemId, scroller.form.DB24.cmd24);
                    // If the database holds serials for this line but the row has none, the row's
                    // serials were not loaded, so the save is blocked.
                    if (dbSerials.Count > 0 && SerialsInDic.Count == 0)
                    {
                        scroller.form.isError = true;
                        Messages.Show(scroller.form, "خطأ في تحميل السيريالات للصنف: "+ odet.theItemId);
                        return;
                    }

                }
                // The key is created even when no serials were removed, so every serial-tracked
                // invoice line gets an entry, possibly an empty list.
                if (DicInvSerialRemoved != null)
                {
                    if (!DicInvSerialRemoved.ContainsKey(listorder.Count + 1))
                        DicInvSerialRemoved.Add(listorder.Count + 1, new List<ItemSerialNew>());
                    DicInvSerialRemoved[listorder.Count + 1].AddRange(Functions.CopyObject(RemovedSerialsInDic));
                }
            }

        }

        /// <summary>
        /// Applies only to `Gathering` items. The parent row and each copied sub-row share `Col4 =
        /// index` and carry the parent's item id in `SPCol7`, which ties them together. The
        /// sub-rows are appended directly after the parent.
        /// </summary>
        private static async Task GetItemGathering(VerticalNewScroller scroller, int index, Dictionary<string, object> dic, List<OrdersDet> listorder, List<OrdersDet> listSubitems, OrdersDet odet)
        {
            if (!(StaticVars.ItemIdType[odet.theItemId].SubItem == SelveLor.Global.Enums.SubItem.Gathering))
                return;
            odet.Col4 = index;
            odet.SPCol7 = odet.theItemId;
            for (int i = 0; i < listSubitems.Count; i++)
            {
                OrdersDet orderdet = OrdersDet.orderDetFromOrderDet(listSubitems[i], true);
                orderdet.Col4 = index;
                orderdet.SPCol7 = odet.theItemId;
                listorder.Add(orderdet);
            }
        }

        /// <summary>
        /// Applies only to items tracked by size or colour. `Color` is built as the shoes type,
        /// then `GlobalVars.SEP`, then the colour, depending on which of the two the item uses.
        /// After that, only size items go on to the quantity handling.
        /// </summary>
        private static async Task GetItemShoesColor(VerticalNewScroller scroller, int index, Dictionary<string, object> dic, List<OrdersDet> listorder, OrdersDet odet)
        {
            if (StaticVars.ItemIdType[odet.theItemId].Size != Size.Size
                && !(StaticVars.ItemIdType[odet.theItemId].Color == Color.Color))
                return;
            // A size item with an empty size field raises an error, and its colour and quantities
            // are not filled in.
            if (StaticVars.ItemIdType[odet.theItemId].Size == Size.Size
                && string.IsNullOrWhiteSpace(dic[scroller.MyControl[0].txt_Size.Name].ToString()))
            {
                scroller.form.isError = true;
                Messages.Show(scroller.form, "حقل النمرة فارغ");
                return;
            }
            if (StaticVars.ItemIdType[odet.theItemId].Size == Size.Size)
                odet.Color = dic[scroller.MyControl[0].cmb_ShoesType.Name].ToString();
            if (StaticVars.ItemIdType[odet.theItemId].Color == Color.Color)
            {
                if (!string.IsNullOrWhiteSpace(odet.Color))
                    odet.Color += GlobalVars.SEP;
                odet.Color += dic[scroller.MyControl[0].cmb_Color.Name].ToString();
            }

            if (!(StaticVars.ItemIdType[odet.theItemId].Size == Size.Size))
                return;
            odet.Col4 = index;
            // A shoe set is detected by comparing the shoes type with the localized "ShoesSet"
            // text.
            if (dic[scroller.MyControl[0].cmb_ShoesType.Name].ToString().Equals(Functions.getLangStr("ShoesSet")))
            {
                // In shoes set case we will update the quantity to the shoes set not to shoes quantity
                string Quantities = "";
                string Sizes = "";

                // `GroupQuan` is the signed number of sets entered on the row, and each size's
                // quantity is scaled by it.
                double GroupQuan = odet.Quantity;

                // Shoes size shoulb separated by comma
                Quantities = dic[scroller.MyControl[0].txt_Size.Name].ToString();
                // The size list is read from the companion "tag" entry of the size field and
                // upper-cased, while the per-size quantities come from the field itself.
                Sizes = dic[scroller.MyControl[0].txt_Size.Name + "tag"].ToString().ToUpper();

                string[] listShoesSizes = Sizes.Split(',');
                string[] listShoesQuant = Quantities.Split(',');
                try
                {
                    odet.Col3 = 0;
                    DataTable dt = new DataTable();
                    // The comma list is summed by turning it into an expression, so "2,3,1"
                    // becomes "2+3+1" and `Col3` is 6. Any failure falls back to 1.
                    var v = dt.Compute(Quantities.Replace(",", "+"), "");
                    if (v is int) odet.Col3 = ((int)v);
                    else odet.Col3 = (double)((decimal)v);
                }
                catch
                {
                    odet.Col3 = 1;
                }
                // `Col1` stores the number of sets as a positive value.
                odet.Col1 = GroupQuan > 0 ? GroupQuan : -GroupQuan;
                odet.tSize = Sizes;
                odet.tQnts = Quantities;
                odet.Col5 = "";
                OrdersDet orderdet = new OrdersDet();
                // For the first size, `orderdet` is the same object as `odet`, which is already in
                // `listorder`, so that row is overwritten in place rather than added again.
                orderdet = odet;
                for (int i = 0; i < listShoesQuant.Length; i++)
                {
                    if (i != 0)
                        orderdet = OrdersDet.orderDetFromOrderDet(odet, true);
                    orderdet.Size = listShoesSizes.Length > 0 ? listShoesSizes[i] : "0";
                    // Each size row's quantity is its per-set count times the signed set count.
                    // For example, 2 sets on a `Sell` with quantities "1,2" give -2 and -4.
                    orderdet.Quantity = listShoesQuant.Length > 0 ? double.Parse(listShoesQuant[i]) : 0;
                    orderdet.Quantity *= GroupQuan;

                    // Quantites will be saved in the first record only
                    if (i != 0)
                        listorder.Add(orderdet);

                }
            }
            else
            {
                // if we don't have shoes set we save the quantity multiplied by the physical type w/ size
                odet.Col1 = odet.Quantity;
                odet.tSize = "";
                // A single-size row keeps its own quantity, and the size text is taken directly
                // from the size field.
                odet.Size = dic[scroller.MyControl[0].txt_Size.Name].ToString();
            }
        }

    }

}
