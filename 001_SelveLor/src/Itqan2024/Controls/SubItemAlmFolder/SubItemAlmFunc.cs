/*
 * Static helpers that drive the aluminium sub-item panel of an order line: they open a
 * VerticalScroller of SubItemAlmControl rows, copy those rows back into ItemControl.odetAlm, and
 * keep the weight and price totals on the line and on its header copy in step. SetHeaderAlmImage
 * builds the header copy (itemControlViewAlm); UpdateViewTotalWeight, SwitchGUISubItem and
 * CheckParentSubItem later read it, and ClearAlum disposes it. Stock checks flow from ColorSubItem
 * through GetProfileItemQuantity, which compares the required quantity with free and reserved
 * stock, and then into CheckParentSubItem, which marks the whole order line. getExtraData and
 * ShowCompany handle the barcode and label columns listed in form.ItemVScroll.choices. Most
 * methods catch and discard exceptions, so a failure leaves the UI partly updated and nothing
 * reaches the caller.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static SelveLor.Itqan2024.Global24.StaticVars;

namespace SelveLor.Itqan2024.Controls.SubItemAlmFolder
{
    /// <summary>
    /// Has only static members; each method takes the ItemControl or form it acts on, so no state
    /// is kept here between calls.
    /// </summary>
    public class SubItemAlmFunc
    {
        /// <summary>
        /// Maps each chosen column key to its text for one sub-item. Keys starting with "L" are
        /// word or label columns read from the database. Any other key is one letter followed by a
        /// 1-based index into the barcode split on SEP: if the barcode splits into [a, b, c], "B2"
        /// gives "b" and "B5" is skipped. An exception stops the loop, and the keys collected so
        /// far are returned.
        /// </summary>
        public static Dictionary<string, string> getExtraData(Orders24 form, Classes.SubItem subitem, SubItemCustom subItemCustom)
        {
            Dictionary<string, string> extraData = new Dictionary<string, string>();
            try
            {
                // With no sub-item, brr is empty, so the length check below skips every non-L key.
                string[] brr = subitem == null ? new string[] { } : subitem.Barcode.Split(Welcome.Globals.GlobalVars.SEP);
                // The word list is loaded at most once, when the first L key is met, and only if a
                // sub-item exists.
                List<SubItemWords> words = null;
                // When subitem is null, an L key falls into the else branch, but brr is empty
                // there, so nothing is added for it.
                foreach (var it in form.ItemVScroll.choices)
                    if (it.StartsWith("L") && subitem != null)
                    {
                        if (words == null && subitem != null)
                            words = SubItemWords.AllSubItemWords(subitem.Id, "", form.DB24.cmd24);
                        switch (it)
                        {
                            case "L1":
                                // L1 is null when there is no custom record for the sub-item.
                                extraData.Add(it, subItemCustom == null ? null : subItemCustom.raf);
                                break;
                            case "L2":
                                // L2 is read by the parent id, not from the word list loaded
                                // above.
                                extraData.Add(it, SubItemWords.retreiveSubItemString(subitem.ParentId, "", form.DB24.cmd24));
                                break;
                            case "L3":
                                // L3 and L4 take the second and third word entries and are blank
                                // when the list is shorter.
                                extraData.Add(it, words.Count > 1 ? words[1].WordString : "");
                                break;
                            case "L4":
                                extraData.Add(it, words.Count > 2 ? words[2].WordString : "");
                                break;
                        }
                    }
                    else
                    {
                        // For example, "B3" gives index 2. A non-numeric suffix, or a key repeated
                        // in choices (Add throws on duplicates), ends the loop through the catch,
                        // so later keys are missing from the result.
                        var i = int.Parse(it.Substring(1)) - 1;
                        if (i < brr.Length)
                            extraData.Add(it, brr[i++]);
                    }
            }
            catch (Exception)
            {
                // There is no adequate extra data.
            }
            return extraData;
        }
        
        /// <summary>
        /// Rebuilds odetAlm from the rows now in the scroller, stamps each record with the line's
        /// item, detail and order ids, and writes the summed weight to the line (and the price in
        /// the second GUI). The weight is reset to 0.0 first, so it shows zero when the item is not
        /// aluminium or the rebuild fails.
        /// </summary>
        public async static Task GetAlumItems(ItemControl itemControl)
        {
            try
            {
                itemControl.odetAlm.Clear();
                itemControl.txt_TotWeight.Text = 0.ToString("0.0");

                // This gate recurs in several methods: a scroller exists, the line has an item id,
                // and that id's type in ItemIdType is aluminium. An id missing from ItemIdType
                // throws and is caught.
                if (itemControl.SubItemAlmVScroller != null && itemControl.item.ItemId != "" && ItemIdType[itemControl.item.ItemId].SubItem == Enums.SubItem.Aluminium && itemControl.item.ItemId != "")
                {
                    double sumWeight = 0;
                    double sumTotals = 0;
                    // Only the first rscindex rows are read, even if MyControl holds more
                    // controls.
                    for (int i = 0; i < itemControl.SubItemAlmVScroller.rscindex; i++)
                    {
                        SubItemAlmControl subItemControl = (SubItemAlmControl)itemControl.SubItemAlmVScroller.MyControl[i];
                        OrdersDetProfiles odetProf = subItemControl.GetSubItem();
                        // A row with no sub-item id and Id 0 counts as blank and is left out of
                        // both odetAlm and the totals.
                        if (odetProf == null || (string.IsNullOrWhiteSpace(odetProf.SubItemId) && odetProf.Id == 0))
                            continue;
                        odetProf.theItemId = itemControl.lbl_ItemId.Text;
                        odetProf.theDetId = itemControl.OrderDet.DetId;
                        odetProf.theOrderId = itemControl.OrderDet.theOrderId;
                        itemControl.odetAlm.Add(odetProf);
                        sumWeight += subItemControl.GetTotalWeight();
                        sumTotals += subItemControl.GetTotal();
                    }
                    itemControl.txt_TotWeight.Text = sumWeight.ToString("0.00");
                    if (itemControl.SecondGUI)
                    {
                        itemControl.txt_TotPrice.Text = sumTotals.ToString("0.00");
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Replaces odetAlm with the given list and pushes its entries into the visible rows by
        /// position; the count is the smaller of rscindex and the list size, so 5 rows and 8
        /// entries fill only the first 5. Clearing first empties the old list object, which also
        /// empties it for any holder of the same reference, such as the header copy. There is no
        /// try/catch here, so errors reach the awaiting caller.
        /// </summary>
        public async static Task LoadSubItemsAlm(ItemControl itemControl,List<OrdersDetProfiles> odetAlmNew)
        {
            itemControl.odetAlm.Clear();
            itemControl.odetAlm = odetAlmNew;

            if (itemControl.SubItemAlmVScroller != null && itemControl.item.ItemId != "" && ItemIdType[itemControl.item.ItemId].SubItem == Enums.SubItem.Aluminium && itemControl.item.ItemId != "")
            {
                for (int i = 0; i < itemControl.SubItemAlmVScroller.rscindex && i < itemControl.odetAlm.Count; i++)
                {
                    SubItemAlmControl subItemControl = (SubItemAlmControl)itemControl.SubItemAlmVScroller.MyControl[i];
                    subItemControl.SetProfSubItem(itemControl.odetAlm[i]);

                }
                
            }
            
        }
        /// <summary>
        /// Hides and empties the panel and disposes the header copy, nulling it so later methods
        /// skip it. Only withdata also empties odetAlm; by default the records survive, so
        /// reopening shows the same rows.
        /// </summary>
        public async static Task ClearAlum(ItemControl itemControl,bool withdata=false)
        {
            try
            {
                if (itemControl.SubItemAlmVScroller != null)
                {
                    itemControl.SubItemAlmVScroller.Clear();
                    itemControl.form.P_SubItemsAll_Alm.Visible = false;
                    // Tag held the owning line's index in PAll, set when the panel opened.
                    itemControl.form.P_SubItemsAll_Alm.Tag = null;
                    if (itemControl.itemControlViewAlm != null)
                        itemControl.itemControlViewAlm.Dispose();
                    itemControl.itemControlViewAlm = null;
                }
                if (withdata)
                    itemControl.odetAlm.Clear();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Recomputes the sums from the visible rows and writes them to the header copy only, not
        /// to the line. Blank rows are detected here by an empty lbl_SubItemId, a different test
        /// from the one in GetAlumItems.
        /// </summary>
        public async static Task UpdateViewTotalWeight(ItemControl itemControl)
        {
            if (itemControl.itemControlViewAlm != null)
            {
                try
                {
                    double sumWeight = 0;
                    double sumTotals = 0;
                    for (int i = 0; i < itemControl.SubItemAlmVScroller.rscindex; i++)
                    {
                        SubItemAlmControl subItemControl = (SubItemAlmControl)itemControl.SubItemAlmVScroller.MyControl[i];

                        if (string.IsNullOrWhiteSpace(subItemControl.lbl_SubItemId.Text))
                            continue;

                        sumWeight += subItemControl.GetTotalWeight();
                        sumTotals += subItemControl.GetTotal();
                    }
                    itemControl.itemControlViewAlm.txt_TotWeight.Text = sumWeight.ToString("0.00");
                    if (itemControl.SecondGUI)
                    {
                        itemControl.itemControlViewAlm.txt_TotPrice.Text = sumTotals.ToString("0.00");
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Computes the price from the odetAlm records, not the rows, reading each sub-item's
        /// weight from the database: Height × Quantity × weight × Price, so 2 × 3 × 1.5 × 10 gives
        /// 90. Records without theItemId, which GetAlumItems has not stamped, are skipped.
        /// </summary>
        public async static Task UpdateTotalSecondGUI(ItemControl itemControl)
        {
            try
            {
                if (itemControl.SecondGUI)
                {
                    double sumTotals = 0;
                    for (int i = 0; i < itemControl.odetAlm.Count; i++)
                    {
                        if (string.IsNullOrWhiteSpace(itemControl.odetAlm[i].theItemId))
                            continue;
                        Classes.SubItem subitem = Classes.SubItem.retreiveSubItem(itemControl.odetAlm[i].SubItemId, itemControl.form.DB24.cmd24);
                        sumTotals += itemControl.odetAlm[i].Height * itemControl.odetAlm[i].Quantity * subitem.weight * itemControl.odetAlm[i].Price;
                    }
                    // The absolute value is taken after summing, so a total of -90 shows 90, while
                    // mixed signs cancel out first.
                    sumTotals = Math.Abs(sumTotals);
                    itemControl.txt_TotPrice.Text = sumTotals.ToString("0.00");
                }
                
            }
            catch
            {
            }
        }
        /// <summary>
        /// Awaits each row's ShowBarcode in turn; if one row throws, the remaining rows are not
        /// updated.
        /// </summary>
        public async static Task ShowBarcodeCompany(ItemControl itemControl)
        {
            if (itemControl.SubItemAlmVScroller != null && itemControl.item.ItemId != "" && ItemIdType[itemControl.item.ItemId].SubItem == Enums.SubItem.Aluminium && itemControl.item.ItemId != "")
            {
                try
                {
                    for (int i = 0; i < itemControl.SubItemAlmVScroller.rscindex; i++)
                    {
                        SubItemAlmControl subItemControl = (SubItemAlmControl)itemControl.SubItemAlmVScroller.MyControl[i];
                        await subItemControl.ShowBarcode();
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Switches every visible row, then copies the SecondGUI flag to the header copy and
        /// re-runs its style setup for the line's item id.
        /// </summary>
        public async static Task SwitchGUISubItem(ItemControl itemControl)
        {
            if (itemControl.SubItemAlmVScroller != null && itemControl.item.ItemId != "" && ItemIdType[itemControl.item.ItemId].SubItem == Enums.SubItem.Aluminium && itemControl.item.ItemId != "")
            {
                try
                {
                    for (int i = 0; i < itemControl.SubItemAlmVScroller.rscindex; i++)
                    {
                        SubItemAlmControl subItemControl = (SubItemAlmControl)itemControl.SubItemAlmVScroller.MyControl[i];
                        await subItemControl.SwitchGUI();
                    }
                    if (itemControl.itemControlViewAlm != null)
                    {
                        itemControl.itemControlViewAlm.SecondGUI = itemControl.SecondGUI;
                        await itemControl.itemControlViewAlm.itemControlStyle.InitTypes(itemControl.lbl_ItemId.Text);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it, and its own catch is the only error
        /// handling. The scroller is created on the first open only; later opens just clear and
        /// reload it.
        /// </summary>
        public async static void OpenPanelSubItemAlm(ItemControl itemControl)
        {
            try
            {
                if (itemControl.SubItemAlmVScroller == null)
                {
                    var PAllHeight = itemControl.form.P_SubItemsAll_Alm.Height - itemControl.form.P_SubItem_Alm.Top;
                    // The row count is the whole number of 29-high steps that fit: 600 - 40 = 560
                    // gives 19, and the panel is then set to 551, so no partial row shows.
                    var NumofP2Records = (int)PAllHeight / 29;
                    itemControl.form.P_SubItem_Alm.Height = NumofP2Records * 29;
                    itemControl.SubItemAlmVScroller = new VerticalScroller(itemControl.form.P_SubItem_Alm, itemControl.form.Scroll_U_2, itemControl.form.Scroll_D_2, "SubItemAlm", NumofP2Records, itemControl.form, true, itemControl.form.LineLabelSubItemAlm);
                    // On first open the price mode turns on only if some record has a positive
                    // price; later opens keep the current mode.
                    itemControl.SecondGUI = itemControl.odetAlm.FirstOrDefault(it => it.Price > 0) != null;
                }
                else
                    itemControl.SubItemAlmVScroller.Clear();
                // objects hands the owning line and its item id to the scroller's rows.
                itemControl.SubItemAlmVScroller.objects = new object[] { itemControl, itemControl.lbl_ItemId.Text };
                itemControl.form.P_SubItemsAll_Alm.BringToFront();
                itemControl.form.P_SubItemsAll_Alm.Visible = true;
                // Stores this line's index in form.PAll; ShowCompany later reads it to pick the
                // line to relabel.
                itemControl.form.P_SubItemsAll_Alm.Tag = itemControl.form.PAll.Controls.IndexOf(itemControl);
                itemControl.SubItemAlmVScroller.LoadData(itemControl.odetAlm);
                ((SubItemAlmControl)itemControl.SubItemAlmVScroller.MyControl[0]).SetFocus();
                // The header is built last so it copies the line's current totals.
                await SetHeaderAlmImage(itemControl);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Replaces the header contents with a new ItemControl mirroring this line. L_Number is
        /// 1-based and the constructor gets number - 1. The copy shares the same odetAlm list
        /// object, while its text fields are copied only once here; UpdateViewTotalWeight later
        /// refreshes the weight and price.
        /// </summary>
        public async static Task SetHeaderAlmImage(ItemControl itemControl)
        {
            try
            {
                itemControl.form.P_Header_Alm.Controls.Clear();
                itemControl.itemControlViewAlm = new ItemControl(int.Parse(itemControl.L_Number.Text) - 1, itemControl.form, itemControl.GetInvoiceDet(), false, itemControl.SecondGUI, true);
                itemControl.itemControlViewAlm.Dock = System.Windows.Forms.DockStyle.Fill;
                itemControl.itemControlViewAlm.odetAlm = itemControl.odetAlm;
                itemControl.itemControlViewAlm.txt_ItemString.Text = itemControl.txt_ItemString.Text;
                itemControl.itemControlViewAlm.txt_TotWeight.Text = itemControl.txt_TotWeight.Text;
                itemControl.itemControlViewAlm.txt_PriceVal.Text = itemControl.txt_PriceVal.Text;
                itemControl.itemControlViewAlm.txt_TotPrice.Text = itemControl.txt_TotPrice.Text;
                itemControl.form.P_Header_Alm.Controls.Add(itemControl.itemControlViewAlm);
                // Disables every child of the copy except P_OpenProfile, so the header is
                // display-only apart from that panel.
                foreach (Control it in itemControl.itemControlViewAlm.PP.Controls)
                {
                    if (it == itemControl.itemControlViewAlm.P_OpenProfile)
                        continue;
                    it.Enabled = false;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Offers a checkbox list of company names from the "Profil-Company" option, split on
        /// commas and keyed B1..Bn, plus four localized entries keyed L1..L4, the same keys
        /// getExtraData reads. Current choices are pre-checked; an empty answer changes nothing.
        /// </summary>
        public async static Task ShowCompany(Orders24 form)
        {
            var listCompany = SelveLor.Classes.Database.SystemOptions.GetVal("Profil-Company").Split(',').ToList();
            var listindex = new List<string>();
            var x = 1;
            // x increases for each company, so three companies give B1, B2, B3.
            listCompany.ForEach(it => listindex.Add(string.Format("B{0}", x++)));

            listCompany.Add(SelveLor.Global.Functions.getLangStr("Shelf", ""));
            listCompany.Add(SelveLor.Global.Functions.getLangStr("GroupName", ""));
            listCompany.Add(SelveLor.Global.Functions.getLangStr("NameInSecondLang", ""));
            listCompany.Add(SelveLor.Global.Functions.getLangStr("NameInThirdLang", ""));
            for (var i = 1; i <= 4; i++)
                listindex.Add(string.Format("L{0}", i));

            var choice = ListCheckBox.Show(listCompany, listindex, false,
                true, "", false, false, false, form.ItemVScroll.choices == null ? null : form.ItemVScroll.choices.Select(it => it.ToString()).ToList());
            if (string.IsNullOrWhiteSpace(choice))
                return;
            var lst = choice.Split(',').ToList();
            // The sort is by string, so ["L1", "B2", "B10"] becomes ["B10", "B2", "L1"].
            lst.Sort();
            // Tag is the line index stored by OpenPanelSubItemAlm.
            await form.ItemVScroll.ShowBarcode((int)form.P_SubItemsAll_Alm.Tag, lst);
        }
        /// <summary>
        /// Checks stock for one row, colours it, and returns true when the row needs no warning.
        /// Because finally runs before any return, the parent line is updated on every path,
        /// including the early ones. The normal stripe is pink for odd numbers: row 3 is pink, row
        /// 4 transparent.
        /// </summary>
        public static async Task<bool> ColorSubItem(SubItemAlmControl subItemControl)
        {
            bool normalColor = true;

            try
            {
                // Early returns with normalColor already set to true
                if (StaticVars.UserNegativeAmount == "T" || string.IsNullOrWhiteSpace(subItemControl.lbl_SubItemId.Text))
                    return normalColor;

                // The magnitude is checked, so -5 is treated as 5. Non-numeric text throws; after
                // the catch and finally the method returns true.
                double requiredQnt = Math.Abs(double.Parse(subItemControl.txt_Quantity.Text));
                if (requiredQnt == 0)
                    return normalColor;
                string ColorString = "";
                // A colour is passed only when the parent item type uses colours; otherwise "" is
                // passed.
                if (ItemIdType[subItemControl.ParentItemId].Color == Enums.Color.Color)
                    ColorString = subItemControl.itemControl.cmb_Color.SelectedValue == null ? "" : subItemControl.itemControl.cmb_Color.SelectedValue.ToString();

                Tuple<bool, Color?> result = await GetProfileItemQuantity(
                    subItemControl.itemControl.form,
                    subItemControl.subitem.Id,
                    subItemControl.ParentItemId,
                    ColorString,
                    "",//SizeString
                    requiredQnt);

                // On success the row is painted here and again in finally, since normalColor is
                // still true.
                if (result.Item1)
                {
                    // Setting background based on control number oddity
                    ControlsStyle.PanelBackground(subItemControl.PP, int.Parse(subItemControl.LNumber.Text) % 2 != 0 ? (int)ControlsStyle.BackColorType.Pink : (int)ControlsStyle.BackColorType.Transparent, (int)ControlsStyle.ControlType.Panel);
                }
                else
                {
                    // Red also goes through ColorRedControl; orange and dark salmon are only
                    // painted.
                    if (result.Item2 == Color.Red)
                    {
                        await ColorRedControl(subItemControl, ColorString);
                        normalColor = false;
                    }
                    else if (result.Item2.HasValue)
                    {
                        subItemControl.PP.BackColor = result.Item2.Value;
                        normalColor = false;
                    }
                }
                // When the lookup failed (false, null), normalColor stays true, so the row is painted
                // normally even though false is returned.
                return result.Item1;
            }
            catch
            {
            }
            finally
            {
                // normalColor is true unless a shortage colour was applied, so this repaint never
                // overwrites a warning colour.
                if (normalColor)
                {
                    ControlsStyle.PanelBackground(subItemControl.PP, int.Parse(subItemControl.LNumber.Text) % 2 != 0 ? (int)ControlsStyle.BackColorType.Pink : (int)ControlsStyle.BackColorType.Transparent, (int)ControlsStyle.ControlType.Panel);
                }
                CheckParentSubItem(normalColor, subItemControl.itemControl);
            }
            return normalColor;
        }

        /// <summary>
        /// Paints the row red. On invoice forms it shows a message and, unless UserNegativeAmount
        /// is "F1", resets the quantity text to the absolute quantity of the loaded record.
        /// </summary>
        private static async Task ColorRedControl(SubItemAlmControl subItemControl, string ColorStr = "", string SizeStr = "")
        {
            subItemControl.PP.BackColor = Color.Red;
            if (subItemControl.itemControl.form.formType == FormType.Invoice)
            {
                Messages.Show(subItemControl.itemControl.form, Functions.getLangStr("OrderCauseZero", ""), true, true);
                if (StaticVars.UserNegativeAmount != "F1")
                {
                    if (subItemControl.Loaded && subItemControl.odetprof != null)
                        subItemControl.txt_Quantity.Text = Math.Abs(subItemControl.odetprof.Quantity).ToString();
                }
            }
        }
        /// <summary>
        /// Returns (passed, warning colour). Missing ids or a zero requirement pass at once. The
        /// reserved and non-reserved order quantities pass the current order id only on order forms
        /// with a loaded order, and otherwise "". EnableOrderStatus is true when any OrderStatus
        /// rows exist.
        /// </summary>
        public async static Task<Tuple<bool, Color?>> GetProfileItemQuantity(Orders24 form, string subitemid, string ParentItemId, string ColorString, string SizeString, double RequeredQnt = 0)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(subitemid) || string.IsNullOrWhiteSpace(ParentItemId))
                    return new Tuple<bool, Color?>(true, null);
                if (RequeredQnt == 0)
                    return new Tuple<bool, Color?>(true, null);
                var EnableOrderStatus = OrderStatus.CountInDB(form.DB24.cmd24) > 0;
                double ReservedOrder = OrdersDetProfiles.GetQuantityReserved(subitemid, ParentItemId, true, (form.formType != FormType.Order || form.order == null ? "" : form.order.OrderId.ToString()), ColorString, EnableOrderStatus, form.DB24.cmd24);
                double NonReservedOrder = OrdersDetProfiles.GetQuantityReserved(subitemid, ParentItemId, false, (form.formType != FormType.Order || form.order == null ? "" : form.order.OrderId.ToString()), ColorString, EnableOrderStatus, form.DB24.cmd24);
                // Example: free 10, reserved 2, non-reserved 3. Required 8 fails none of the tests
                // (8 > 10, 8 > 12, 8 > 15) and passes; required 12 exceeds free 10 and returns
                // red.
                if (form.opType == OpType.Sell || form.opType == OpType.Machine || form.opType == OpType.ReturnBuy)
                {
                    // Only when an invoice is being edited is its id passed; otherwise "".
                    var FreeQuantity = InvoicesDetProfiles.GetQuantity(subitemid, ParentItemId, (form.formType == FormType.Invoice && form.ProcessType == ProcessType.Edit ? form.invoice.InvoiceId.ToString() : ""), ColorString, form.DB24.cmd24);
                    if (RequeredQnt > FreeQuantity)
                        return new Tuple<bool, Color?>(false, Color.Red);
                    else if (RequeredQnt > FreeQuantity + ReservedOrder)
                        return new Tuple<bool, Color?>(false, Color.Orange);
                    else if (RequeredQnt > FreeQuantity + ReservedOrder + NonReservedOrder)
                        return new Tuple<bool, Color?>(false, Color.DarkSalmon);
                    else
                        return new Tuple<bool, Color?>(true, null);
                }
                else if ((form.opType == OpType.Buy || form.opType == OpType.ReturnSell) && form.formType == FormType.Invoice && form.invoice != null && form.invoice.InvoiceId > 0)
                {
                    var FreeQuantity = InvoicesDetProfiles.GetQuantity(subitemid, ParentItemId, "", ColorString, form.DB24.cmd24);
                    // Sums this sub-item's quantities across the loaded order's detail lines,
                    // filtered by colour and size when given, or 0 without an order. Example: 20
                    // before, 5 required, free 10 gives 15 > 10, so red.
                    var beforeUpdate = form.order == null ? 0 : form.order.OrderDetailList.Sum(det => det.odetProfList.FindAll(prof => (prof.SubItemId == subitemid) && ((string.IsNullOrWhiteSpace(ColorString) || det.Color.Trim().Equals(ColorString.Trim())) && (string.IsNullOrWhiteSpace(SizeString) || det.Size == SizeString))).Sum(itt => itt.Quantity));
                    if (beforeUpdate - RequeredQnt > FreeQuantity)
                        return new Tuple<bool, Color?>(false, Color.Red);
                    else if (beforeUpdate - RequeredQnt > FreeQuantity + ReservedOrder)
                        return new Tuple<bool, Color?>(false, Color.Orange);
                    else if (beforeUpdate - RequeredQnt > FreeQuantity + ReservedOrder + NonReservedOrder)
                        return new Tuple<bool, Color?>(false, Color.DarkSalmon);
                    else
                        return new Tuple<bool, Color?>(true, null);
                }
                // Operation types not handled above always pass.
                return new Tuple<bool, Color?>(true, null);
            }
            catch
            {
            }
            // An exception yields (false, null); ColorSubItem then returns false but still paints
            // the normal stripe.
            return new Tuple<bool, Color?>(false, null);
        }
        /// <summary>
        /// Sets the line's "Status" ("R" or "B") and "PPBackClr" in ItemVScroll.listCtrls, plus the
        /// line panel colour, red if this row failed or any row shows a warning colour. The header
        /// copy is given the same colour.
        /// </summary>
        private static void CheckParentSubItem(bool rowPassed, ItemControl itemcontrol)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(itemcontrol.lbl_ItemId.Text) && ItemIdType[itemcontrol.lbl_ItemId.Text].SubItem == Enums.SubItem.Aluminium)
                {
                    bool otherRowsPass = true;
                    // A failing row (rowPassed false) already decides the result, so the other rows are
                    // only scanned when this row passed.
                    if (rowPassed)
                    {
                        // Scans every control in MyControl, not only the first rscindex, and casts
                        // each one to SubItemAlmControl.
                        foreach (SubItemAlmControl subitem in itemcontrol.SubItemAlmVScroller.MyControl)
                        {
                            if (subitem.PP.BackColor == Color.Red || subitem.PP.BackColor == Color.Orange || subitem.PP.BackColor == Color.DarkSalmon)
                            {
                                otherRowsPass = false;
                                break;
                            }
                        }

                    }
                    // The line's own number is used directly as the key into listCtrls.
                    var j = int.Parse(itemcontrol.L_Number.Text);
                    if (!rowPassed || !otherRowsPass)
                        itemcontrol.form.ItemVScroll.listCtrls[j]["Status"] = "R";
                    else
                        itemcontrol.form.ItemVScroll.listCtrls[j]["Status"] = "B";
                    if (!rowPassed || !otherRowsPass)
                        itemcontrol.form.ItemVScroll.listCtrls[j]["PPBackClr"] = Color.Red;
                    else if (j % 2 == 0)
                        itemcontrol.form.ItemVScroll.listCtrls[j]["PPBackClr"] = ControlsStyle.getColor((int)ControlsStyle.BackColorType.Pink, (int)ControlsStyle.ControlType.Control);
                    else
                        itemcontrol.form.ItemVScroll.listCtrls[j]["PPBackClr"] = ControlsStyle.getColor((int)ControlsStyle.BackColorType.Transparent, (int)ControlsStyle.ControlType.Control);

                    if (!rowPassed || !otherRowsPass)
                        itemcontrol.PP.BackColor = Color.Red;
                    else if (int.Parse(itemcontrol.L_Number.Text) % 2 != 0)
                        ControlsStyle.PanelBackground(itemcontrol.PP, (int)ControlsStyle.BackColorType.Pink, (int)ControlsStyle.ControlType.Panel);
                    else
                        ControlsStyle.PanelBackground(itemcontrol.PP, (int)ControlsStyle.BackColorType.Transparent, (int)ControlsStyle.ControlType.Panel);

                    if (itemcontrol.itemControlViewAlm != null)
                        itemcontrol.itemControlViewAlm.PP.BackColor = itemcontrol.PP.BackColor;
                }

            }
            catch
            {
            }
        }


    }

}
