/*
 * Fills and checks the second production stage of an order form. The Load methods build or clear
 * the VerticalScroller panels on StartProduction and size each panel to a whole number of rows.
 * They put the StartProduction (and sometimes a parent item id) into the scroller's objects array,
 * then hand it the detail lists. LoadStage2Left needs RightStage2VScroller to exist already, which
 * LoadStage2Right creates on its first call. The quantity checks then tint each row red, orange or
 * dark salmon, using the stock, reserved-order and non-reserved-order totals read through
 * form.DB24.cmd24.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Production.Stage2;
using SelveLor.Itqan2024.Scroller;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Ionic.Zip;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.Production
{
    /// <summary>
    /// Static helpers only. All state lives on the StartProduction and the Orders24 form passed in.
    /// </summary>
    class Stage2Fun
    {
        /// <summary>
        /// Fills a row's unit combo with the item's unit equivalents and picks one. A new row (odet
        /// null) takes the last saved unit from a text file. An existing detail takes its saved
        /// unit and has its price and quantity converted into that unit.
        /// </summary>
        public static void LoadUnitEquivalent(Orders24 form, Stage2LeftControl itemControl, OrdersDet odet = null)
        {
            // A row with no item id has no units to load, so it is left untouched.
            if (string.IsNullOrWhiteSpace(itemControl.lbl_ItemId.Text))
                return;
            //
            itemControl.cmb_Unit.Enabled = false;

            // The empty second argument is passed as is. The list is read through the form's cmd24
            // command.
            List<ItemUnitEquivalent> ItemUnits = ItemUnitEquivalent.AllItemUnitEquiv(itemControl.lbl_ItemId.Text, "", form.DB24.cmd24);
            
            itemControl.cmb_Unit.DataSource = ItemUnits;
            itemControl.cmb_Unit.DisplayMember = "ItemUnit";

            // The combo stays disabled while DataSource and DisplayMember are assigned, then is
            // enabled again.
            itemControl.cmb_Unit.Enabled = true;

            if (odet == null)
            {
                try
                {
                    // The per-direction file is tried first: "Buy" for Buy and ReturnSell, "Sell"
                    // for every other op type. The generic file for the item is the fallback.
                    string path = "UserFiles/TempFiles/" + itemControl.lbl_ItemId.Text + (form.opType == Global24.OpType.Buy || form.opType == Global24.OpType.ReturnSell ? "Buy" : "Sell") + "DefEquivalent.txt";
                    if (!File.Exists(path))
                        path = "UserFiles/TempFiles/" + itemControl.lbl_ItemId.Text + "DefEquivalent.txt";

                    if (File.Exists(path))
                    {
                        var LastUnit = File.ReadAllText(path).Trim();
                        // The match ignores surrounding spaces on both sides. If no unit matches,
                        // SelectedItem is set to null and no unit is selected.
                        itemControl.cmb_Unit.SelectedItem = ItemUnits.FirstOrDefault(it => it.ItemUnit.Trim() == LastUnit);
                    }
                }
                catch { }
            }
            else
            {
                // Prefers the unit the detail was saved with, matched by Id.
                ItemUnitEquivalent curEquivalent = ItemUnits.FirstOrDefault(it => it.Id == odet.UnitId);

                itemControl.cmb_Unit.SelectedItem = curEquivalent;

                if (itemControl.cmb_Unit.SelectedItem == null)
                {
                    // If the saved unit is gone, falls back to the unit whose Quantity is 1. If
                    // none has Quantity 1, curEquivalent stays null.
                    curEquivalent = ItemUnits.FirstOrDefault(it => it.Quantity == (double)1);
                    itemControl.cmb_Unit.SelectedItem = curEquivalent;

                }

                // These are numeric format strings. Each stays empty, which means the default
                // ToString format, when the item type's stored value is 0.
                var strdata = "";
                var strdataQ = "";

                // Otherwise the format is "N" followed by the stored value's text with its first
                // character dropped.
                if (Global24.StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].Price != 0)
                    strdata = "N" + Global24.StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].Price.ToString().Substring(1, Global24.StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].Price.ToString().Length - 1);
                if (Global24.StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].Quantity != 0)
                    strdataQ = "N" + Global24.StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].Quantity.ToString().Substring(1, Global24.StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].Quantity.ToString().Length - 1);
                // Converts from the base unit to the chosen unit. With unit Quantity 12,
                // odet.Price 2.5 and odet.Quantity -36, the price shows 30 and the quantity shows
                // 3. A null curEquivalent throws here, and the catch leaves both text boxes as
                // they were.
                try
                {
                    itemControl.txt_Price.Text = (odet.Price * curEquivalent.Quantity).ToString(strdata);
                    itemControl.txt_Quantity.Text = (Math.Abs(odet.Quantity) / curEquivalent.Quantity).ToString(strdataQ);
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Returns the item's cost as a string. ItemCost24 "A" or "L" reads it from the 2024
        /// database command. Otherwise, with the STN flag set, the older lookup is used. In every
        /// other case the result is "0".
        /// </summary>
        public static string getCostPrice(Orders24 form, string ItemId)
        {
            if (Global24.StaticVars.ItemCost24 == "A" || Global24.StaticVars.ItemCost24 == "L") //  average
                return Classes.Items.retreiveItemCost24(ItemId, form.DB24.cmd24);
            else if (SelveLor.Classes.Database.GlobalVars.STN)
                return Classes.Items.retreiveItemCost(ItemId);
            else
                return "0";
        }
        /// <summary>
        /// Rebuilds the left Stage2 list for one right-side row (idx). It links sub-item lists to
        /// the row controls, highlights the selected right row and recolors the left rows by stock.
        /// </summary>
        public static async void LoadStage2Left(StartProduction startProduction, List<OrdersDet> listOdets, int idx)
        {
            // Resets the opened left index, since the left list is being replaced.
            startProduction.LeftStage2OpenedIdx = -1;
            
            if (startProduction.LeftStage2VScroller == null)
            {
                // Sizes the panel to whole 35-pixel rows. With P_Stage2 height 400 and panel top
                // 40, 360/35 gives 10 rows and a panel height of 350. Later calls reuse the
                // scroller and only clear it.
                int PAllHeight = startProduction.form.P_Stage2.Height - startProduction.form.P_Stage2_Left.Top;
                int NumofP2Records = PAllHeight / 35;
                startProduction.form.P_Stage2_Left.Height = NumofP2Records * 35;
                startProduction.LeftStage2VScroller =
                    new VerticalScroller(
                        startProduction.form.P_Stage2_Left,
                        startProduction.form.Scroll_U_Stage2,
                        startProduction.form.Scroll_D_Stage2,
                        "Stage2",
                        NumofP2Records,
                        startProduction.form,
                        true,
                        startProduction.form.LineStage2);
            }
            else
                startProduction.LeftStage2VScroller.Clear();
            
            // objects is set before LoadData is called. Keep that order if LoadData or the row
            // controls read objects[0].
            startProduction.LeftStage2VScroller.objects = new object[1];
            startProduction.LeftStage2VScroller.objects[0] = startProduction;
            // Awaited before LoadData. The returned dictionary maps the integer Col4 value to that
            // detail's sub-item list.
            var DicodetSubItem = await VerticalNewScroller.RemoveDuplicatesGath(startProduction.form, listOdets);
            startProduction.LeftStage2VScroller.LoadData(listOdets);

            // For each row position that has a detail, Col4 is a 1-based index into MyControl, and
            // 0 means the detail gets no assignment. A detail whose Col4 key is missing assigns
            // null. The list is passed through CopyObject, not handed over as the dictionary's own
            // list.
            for (int i = 0; i < startProduction.LeftStage2VScroller.rscindex; i++)
            {
                List<OrdersDet> listsubitem = new List<OrdersDet>();
                if (i < listOdets.Count)
                {
                    listsubitem = DicodetSubItem.ContainsKey((int)listOdets[i].Col4) ? SelveLor.Global.Functions.CopyObject(DicodetSubItem[(int)listOdets[i].Col4]) : null;
                    if (listOdets[i].Col4 != (double)0)
                        ((Stage2LeftControl)startProduction.LeftStage2VScroller.MyControl[(int)listOdets[i].Col4 - 1]).odetSubItem = listsubitem;
                }
                else
                    ((Stage2LeftControl)startProduction.LeftStage2VScroller.MyControl[i]).odetSubItem = listsubitem;
            }

            // Highlights the chosen right row. This dereferences RightStage2VScroller, so
            // LoadStage2Right must have run first.
            startProduction.RightStage2OpenedIdx = idx;
            for (int i = 0; i < startProduction.RightStage2VScroller.rscindex; i++)
            {
                ((Stage2RightControl)startProduction.RightStage2VScroller.MyControl[i]).ColorSelected(startProduction.RightStage2OpenedIdx);
            }

            // The recolor runs with isZero false, so zero quantities are not flagged at this
            // point.
            await ReColorByQuantityLeftStage2(startProduction, false);
        }

        /// <summary>
        /// Shows the production account from Order2 if one is set. On the first call only, it
        /// builds the right scroller over Order1's details and places the account label and text
        /// box under it. Later calls do not reload the right list.
        /// </summary>
        public static async void LoadStage2Right(StartProduction startProduction)
        {
            if (startProduction.production24.Order2 != null && !string.IsNullOrWhiteSpace(startProduction.production24.Order2.theAccountId))
            {
                // The account box is disabled while its text is set, then re-enabled.
                startProduction.form.txt_AccountPro.Enabled = false;
                startProduction.form.txt_AccountPro.Text = Classes.Accounts.RetreiveAccountString(startProduction.production24.Order2.theAccountId);
                startProduction.form.lbl_AccProId.Text = startProduction.production24.Order2.theAccountId;
                startProduction.form.txt_AccountPro.Enabled = true;
            }

            if (startProduction.RightStage2VScroller == null)
            {
                startProduction.RightStage2OpenedIdx = 0;

                int PAllHeight = startProduction.form.P_Stage2.Height - startProduction.form.P_Stage2_Right.Top;
                // Two rows are held back from the available height. With 360 pixels free, 10 rows
                // become 8 and the panel becomes 280 pixels high.
                int NumofP2Records = PAllHeight / 35;
                NumofP2Records -= 2;
                startProduction.form.P_Stage2_Right.Height = NumofP2Records * 35;
                // This scroller has no up/down buttons or line label, unlike the left one.
                startProduction.RightStage2VScroller =
                    new VerticalScroller(
                        startProduction.form.P_Stage2_Right,
                        null,
                        null,
                        "Stage2Right",
                        NumofP2Records,
                        startProduction.form,
                        true);

                startProduction.RightStage2VScroller.objects = new object[1];

                startProduction.RightStage2VScroller.objects[0] = startProduction;

                startProduction.RightStage2VScroller.LoadData(startProduction.production24.Order1.OrderDetailList);
                // The label column is 35 pixels high, the same as a row, and sits right under the
                // panel. The account text box goes directly below the label.
                startProduction.form.lbl_AccProId.Height = startProduction.form.LAccountNamePro.Height = 35;
                startProduction.form.lbl_AccProId.Top = startProduction.form.LAccountNamePro.Top = startProduction.form.P_Stage2_Right.Bottom;
                startProduction.form.txt_AccountPro.Top = startProduction.form.LAccountNamePro.Bottom;
            }
        }

        /// <summary>
        /// Opens the sub-item profile popup for the parent item at left row idx. It fills the
        /// popup's scroller with the given profiles.
        /// </summary>
        public static async void LoadLeftSubItemAlm(StartProduction startProduction, List<OrdersDetProfiles> listDetProfiles, string ParentItemId, int idx)
        {
            startProduction.LeftStage2OpenedIdx = idx;
            
            if (startProduction.LeftSubItemAlmVScroller == null)
            {
                int PAllHeight = startProduction.form.P_SubItemsAlmProdAll.Height - startProduction.form.P_SubItemsAlmProd.Top;
                // Profile rows are 29 pixels high. With 300 pixels free, that gives 10 rows and a
                // 290-pixel panel.
                int NumofP2Records = PAllHeight / 29;
                startProduction.form.P_SubItemsAlmProd.Height = NumofP2Records * 29;
                startProduction.LeftSubItemAlmVScroller =
                     new VerticalScroller(
                         startProduction.form.P_SubItemsAlmProd,
                         startProduction.form.Scroll_U_SubItemAlmPro,
                         startProduction.form.Scroll_D_SubItemAlmPro,
                         "SubItemAlmPro",
                         NumofP2Records,
                         startProduction.form,
                         true,
                         startProduction.form.LineLabelSubItemAlmPro);
            }
            else
                startProduction.LeftSubItemAlmVScroller.Clear();

            // The popup is brought to the front and shown before its data loads.
            startProduction.form.P_SubItemsAlmProdAll.BringToFront();
            startProduction.form.P_SubItemsAlmProdAll.Visible = true;

            // Three slots are made, but only the first two are filled. objects[2] stays null.
            startProduction.LeftSubItemAlmVScroller.objects = new object[3];
            startProduction.LeftSubItemAlmVScroller.objects[0] = startProduction;
            startProduction.LeftSubItemAlmVScroller.objects[1] = ParentItemId;
            startProduction.LeftSubItemAlmVScroller.LoadData(listDetProfiles);
        }

        /// <summary>
        /// Opens the gathering sub-item popup for the parent item at left row idx. It loads the
        /// details, then refreshes the total weight and focuses the first row. Any exception,
        /// including an empty control list, is swallowed and the popup keeps whatever state it
        /// reached.
        /// </summary>
        internal static void LoadLeftSubItem(StartProduction startProduction, List<OrdersDet> listDet, string ParentItemId, int idx)
        {
            try
            {
                startProduction.LeftStage2OpenedIdx = idx;
                
                if (startProduction.LeftSubItemVScroller == null)
                {
                    int PAllHeight = startProduction.form.P_SubItemsProAll.Height - startProduction.form.P_SubItemsPro.Top;
                    int NumofP2Records = PAllHeight / 29;
                    startProduction.form.P_SubItemsPro.Height = NumofP2Records * 29;
                    startProduction.LeftSubItemVScroller =
                         new VerticalScroller(
                             startProduction.form.P_SubItemsPro,
                             startProduction.form.Scroll_U_SubItemPro,
                             startProduction.form.Scroll_D_SubItemPro,
                             "SubItemGatheringPro",
                             NumofP2Records,
                             startProduction.form,
                             true,
                             startProduction.form.LineLabelSubItemPro);
                }
                else
                    startProduction.LeftSubItemVScroller.Clear();
                // Slot 0 holds the StartProduction and slot 1 holds the parent item id. This is
                // the same layout as the profile popup.
                startProduction.LeftSubItemVScroller.objects = new object[] { startProduction, ParentItemId };

                startProduction.form.P_SubItemsProAll.BringToFront();
                startProduction.form.P_SubItemsProAll.Visible = true;

                // UpdateViewTotalWeight and SetFocus are called on MyControl[0] only after
                // LoadData has run.
                startProduction.LeftSubItemVScroller.LoadData(listDet);

                ((SubItemProdControl)startProduction.LeftSubItemVScroller.MyControl[0]).UpdateViewTotalWeight();
                ((SubItemProdControl)startProduction.LeftSubItemVScroller.MyControl[0]).SetFocus();
            }
            catch { }
        }

        /// <summary>
        /// Same result as ReColorByQuantityLeftStage2. With isZero true, rows with quantity 0 also
        /// count as invalid.
        /// </summary>
        internal static async Task<bool> CheckNegQntLeftStage2(StartProduction startProduction , bool isZero = false )
        {
            return await ReColorByQuantityLeftStage2(startProduction , isZero);
        }

        /// <summary>
        /// Walks the left rows and checks each row's sub-item profiles against stock. It returns
        /// false as soon as any profile comes back red. Otherwise it returns true, and it also
        /// returns true when the form is in error or when an exception is thrown.
        /// </summary>
        public static async Task<bool> CheckNegQntLeftSubItemAlmStage2(StartProduction startProduction )
        {
            bool isValid = true;
            try
            {
                if (startProduction.form.isError) return isValid;

                for (int i = 0; i < startProduction.LeftStage2VScroller.rscindex; i++)
                {
                    Stage2LeftControl leftControl = ((Stage2LeftControl)startProduction.LeftStage2VScroller.MyControl[i]);
                    var odet = leftControl.GetOrdersDet();
                    if (string.IsNullOrWhiteSpace(odet.theItemId))
                        continue;

                    // Keeps the part after GlobalVars.SEP when present, otherwise the whole color.
                    // This only applies when the item type uses colors.
                    string ColorString = "";
                    if (Global24.StaticVars.ItemIdType[odet.theItemId].Color == Enums.Color.Color)
                        if (odet.Color.Contains(GlobalVars.SEP))
                            ColorString = odet.Color.Split(GlobalVars.SEP)[1];
                        else ColorString = (odet.Color);
                    string SizeString = "";
                    if (Global24.StaticVars.ItemIdType[odet.theItemId].Size == Enums.Size.Size)
                        SizeString = odet.Size;

                    foreach (var subitem in odet.odetProfList)
                    {
                        // Quantities are compared as absolute values, so negative entries are
                        // checked by size.
                        var PC = await GetProfileItemQuantity(startProduction.form, subitem.SubItemId.ToString(), odet.theItemId, ColorString, SizeString, Math.Abs(subitem.Quantity));

                        if (PC.Item2 == Color.Red)
                            return false;
                    }
                }
            }
            catch { }
            return true;
        }

        /// <summary>
        /// Tiers a sub-item's required quantity against sold-invoice quantity minus reservations.
        /// Blank ids or a zero requirement give (true, null), and an exception gives (false, null).
        /// With SellInvoiceQuantity 20, ReservedOrder 5 and NonReservedOrder 4: 22 gives Red, 17
        /// gives Orange (over 15), 12 gives DarkSalmon (over 11) and 10 passes.
        /// </summary>
        private static async Task<Tuple<bool, Color?>> GetProfileItemQuantity(Orders24 form , string subitemid, string ParentItemId, string colorString, string sizeString, double RequeredQnt)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(subitemid) || string.IsNullOrWhiteSpace(ParentItemId))
                    return new Tuple<bool, Color?>(true, null);

                if (RequeredQnt == 0)
                    return new Tuple<bool, Color?>(true, null);
                //
                string ColorString = "";
                // The reservation and invoice lookups use the local ColorString, which is empty,
                // not the colorString argument.
                double ReservedOrder = OrdersDetProfiles.GetQuantityReserved(subitemid, ParentItemId, true, form.ProcessType == ProcessType.Edit ? form.order.OrderId.ToString() : "", ColorString, false, form.DB24.cmd24);
                // When editing, the current order's id is passed so the lookup can tell it apart.
                // Otherwise an empty string is sent.
                double NonReservedOrder = OrdersDetProfiles.GetQuantityReserved(subitemid, ParentItemId, false, form.ProcessType == ProcessType.Edit ? form.order.OrderId.ToString() : "", ColorString, false, form.DB24.cmd24);
                double SellInvoiceQuantity = InvoicesDetProfiles.GetQuantity(subitemid, ParentItemId, form.formType == FormType.Invoice && form.ProcessType == ProcessType.Edit ? form.invoice.InvoiceId.ToString() : "", ColorString, form.DB24.cmd24);
                if (RequeredQnt > SellInvoiceQuantity)
                    return new Tuple<bool, Color?>(false, Color.Red);
                else if (RequeredQnt > SellInvoiceQuantity - ReservedOrder)
                    return new Tuple<bool, Color?>(false, Color.Orange);
                else if (RequeredQnt > SellInvoiceQuantity - ReservedOrder - NonReservedOrder)
                    return new Tuple<bool, Color?>(false, Color.DarkSalmon);
                else
                    return new Tuple<bool, Color?>(true, null);
            }
            catch { }
            return new Tuple<bool, Color?>(false, null);
        }


        /// <summary>
        /// Paints every left row by its stock check and reports whether none of them is red. Rows
        /// with no stock issue get alternating stripe colors, getColor(9,0) on even rows and
        /// getColor(0,0) on odd rows. An exception stops the loop and returns the validity found so
        /// far.
        /// </summary>
        public static async Task<bool> ReColorByQuantityLeftStage2(StartProduction startProduction , bool isZero = false)
        {
            bool isValid = true;
            try
            {
                // While the form is flagged in error, nothing is painted and the result is true.
                if (startProduction.form.isError) return isValid;

                for (int i = 0; i < startProduction.LeftStage2VScroller.rscindex; i++)
                {
                    Stage2LeftControl leftControl = ((Stage2LeftControl)startProduction.LeftStage2VScroller.MyControl[i]);
                    var odet = leftControl.GetOrdersDet();
                    if (string.IsNullOrWhiteSpace(odet.theItemId))
                        continue;

                    string ColorString = "";
                    if (Global24.StaticVars.ItemIdType[odet.theItemId].Color == Enums.Color.Color)
                        if (odet.Color.Contains(GlobalVars.SEP))
                            ColorString = odet.Color.Split(GlobalVars.SEP)[1];
                        else ColorString = (odet.Color);
                    string SizeString = "";
                    if (Global24.StaticVars.ItemIdType[odet.theItemId].Size == Enums.Size.Size)
                        SizeString = odet.Size;

                    // With isZero set, a zero quantity is marked red and invalid, and no stock
                    // query is made for that row.
                    if (isZero && odet.Quantity == 0)
                    {
                        leftControl.PP.BackColor = Color.Red;
                        isValid = false;
                    }
                    else
                    {
                        var PC = await GetItemQuantity(startProduction.form, odet.theItemId, ColorString, SizeString, Math.Abs(odet.Quantity));

                        if (PC.Item2 != null)
                            leftControl.PP.BackColor = PC.Item2.Value;
                        else if (i % 2 == 0)
                            leftControl.PP.BackColor = ControlsStyle.getColor(9, 0);
                        else leftControl.PP.BackColor = ControlsStyle.getColor(0, 0);

                        // Only red makes the list invalid. Orange, dark salmon and the (false,
                        // null) error result leave it valid.
                        if (PC.Item2 == Color.Red)
                            isValid = false;
                    }
                }
            }
            catch { }
            return isValid;
        }
        /// <summary>
        /// Checks whether an item's required quantity fits the store's free stock for the form's op
        /// type. It returns a pass flag and an optional warning color. Blank items or a zero
        /// requirement pass with no color, and an exception returns (false, null).
        /// </summary>
        public static async Task<Tuple<bool, Color?>> GetItemQuantity(Orders24 form, string ItemId, string ColorString, string SizeString, double RequeredQnt = 0)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(ItemId))
                    return new Tuple<bool, Color?>(true, null);
                //
                string StoreId = form.lbl_StoreId.Text;
                // "0" is passed as the invoice id unless an existing invoice is being edited.
                string InvoiceId = form.formType == FormType.Invoice && form.ProcessType == ProcessType.Edit ? form.invoice.InvoiceId.ToString() : "0";
                if (RequeredQnt == 0)
                    return new Tuple<bool, Color?>(true, null);
                //
                bool EnableOrderStatus = OrderStatus.CountInDB(form.DB24.cmd24) > 0;
                // Order forms query without a store filter and pass their own order id. Other
                // forms filter by lbl_StoreId.
                double ReservedOrder = OrdersDet.GetOrderQuantity24(ItemId, form.formType == FormType.Order ? "" : StoreId, ColorString, SizeString, "",
                        form.formType == FormType.Order && form.order != null ? form.order.OrderId.ToString() : "", EnableOrderStatus, true, form.DB24.cmd24);
                double NonReservedOrder = OrdersDet.GetOrderQuantity24(ItemId, form.formType == FormType.Order ? "" : StoreId, ColorString, SizeString, "",
                        form.formType == FormType.Order && form.order != null ? form.order.OrderId.ToString() : "", EnableOrderStatus, false, form.DB24.cmd24);
                // Outgoing stock: Sell, Machine and ReturnBuy. With FreeQuantity 10, a requirement
                // of 12 returns Red. With ReservedOrder and NonReservedOrder at 0, a requirement
                // of 8 passes.
                if (form.opType == Global24.OpType.Sell || form.opType == Global24.OpType.Machine || form.opType == Global24.OpType.ReturnBuy)
                {
                    double FreeQuantity = InvoicesDet.FreeQuantityItem24(ItemId, StoreId, ColorString, SizeString, "", InvoiceId, form.DB24.cmd24);
                    if (RequeredQnt > FreeQuantity)
                        return new Tuple<bool, Color?>(false, Color.Red);
                    else if (RequeredQnt > FreeQuantity + ReservedOrder)
                        return new Tuple<bool, Color?>(false, Color.Orange);
                    else if (RequeredQnt > FreeQuantity + ReservedOrder + NonReservedOrder)
                        return new Tuple<bool, Color?>(false, Color.DarkSalmon);
                    else
                        return new Tuple<bool, Color?>(true, null);
                }
                else if ((form.opType == Global24.OpType.Buy || form.opType == Global24.OpType.ReturnSell) && form.formType == FormType.Invoice && form.invoice != null && form.invoice.InvoiceId > 0)
                // if editing, we have to add the current invoice quantity to the used quantity
                {
                    // Incoming stock on a saved invoice: free stock is read without excluding any
                    // invoice. beforeUpdate sums the quantities of form.order's matching lines
                    // (item, store, and color and size when given), or is 0 when there is no
                    // order. For example, with beforeUpdate 5, a requirement of 2 and FreeQuantity
                    // 2, the difference of 3 is over 2, so the result is Red.
                    double FreeQuantity = InvoicesDet.FreeQuantityItem24(ItemId, StoreId, ColorString, SizeString, "", "", form.DB24.cmd24);
                    var beforeUpdate = form.order == null ? 0 : form.order.OrderDetailList
                        .FindAll(it => it.theItemId.Equals(ItemId) && it.StoreId.ToString() == StoreId && (string.IsNullOrWhiteSpace(ColorString) || it.Color.Trim().Equals(ColorString.Trim())) && (string.IsNullOrWhiteSpace(SizeString) || it.Size == SizeString))
                        .Sum(it => it.Quantity);
                    if (beforeUpdate - RequeredQnt > FreeQuantity)
                        return new Tuple<bool, Color?>(false, Color.Red);
                    else if (beforeUpdate - RequeredQnt > FreeQuantity + ReservedOrder)
                        return new Tuple<bool, Color?>(false, Color.Orange);
                    else if (beforeUpdate - RequeredQnt > FreeQuantity + ReservedOrder + NonReservedOrder)
                        return new Tuple<bool, Color?>(false, Color.DarkSalmon);
                    else
                        return new Tuple<bool, Color?>(true, null);
                }
                else
                    return new Tuple<bool, Color?>(true, null);
            }
            catch { }
            return new Tuple<bool, Color?>(false, null);
        }

        /// <summary>
        /// Colors a profile popup row by its quantity, using the same tiers as
        /// GetProfileItemQuantity. It returns true when no color applies, when the quantity is
        /// blank or zero, or when parsing or a lookup throws. It returns false when red, orange or
        /// dark salmon was set.
        /// </summary>
        public static async Task<bool> ColorSubItemAlm(SubItemAlmProdControl subItemProControl)
        {
            try
            {
                if (subItemProControl.txt_Quantity.Text.Trim() == "")
                    return true;
                // double.Parse throws on non-numeric text, and the catch then returns true.
                double RequeredQnt = Math.Abs(double.Parse(subItemProControl.txt_Quantity.Text));
                if (RequeredQnt == 0)
                    return true;
                //
                string ColorString = "";
                double ReservedOrder = OrdersDetProfiles.GetQuantityReserved(subItemProControl.subitem.Id, subItemProControl.ParentItemId, true, subItemProControl.startProduction.form.ProcessType == ProcessType.Edit ? subItemProControl.startProduction.form.order.OrderId.ToString() : "", ColorString, false, subItemProControl.startProduction.form.DB24.cmd24);
                double NonReservedOrder = OrdersDetProfiles.GetQuantityReserved(subItemProControl.subitem.Id, subItemProControl.ParentItemId, false, subItemProControl.startProduction.form.ProcessType == ProcessType.Edit ? subItemProControl.startProduction.form.order.OrderId.ToString() : "", ColorString, false, subItemProControl.startProduction.form.DB24.cmd24);
                double SellInvoiceQuantity = InvoicesDetProfiles.GetQuantity(subItemProControl.subitem.Id, subItemProControl.ParentItemId,
                                subItemProControl.startProduction.form.formType == FormType.Invoice && subItemProControl.startProduction.form.ProcessType == Global24.ProcessType.Edit 
                                    ? subItemProControl.startProduction.form.invoice.InvoiceId.ToString() : "", ColorString, subItemProControl.startProduction.form.DB24.cmd24);
                // Red tier. On invoice forms a message is shown. If UserNegativeAmount is not "F1"
                // and the row is loaded with a saved profile, the quantity is put back to that
                // profile's absolute quantity.
                if (RequeredQnt > SellInvoiceQuantity)
                {
                    subItemProControl.PP.BackColor = Color.Red;
                    if (subItemProControl.startProduction.form.formType == FormType.Invoice)
                    {
                        Global24.Messages.Show(subItemProControl.startProduction.form, SelveLor.Global.Functions.getLangStr("OrderCauseZero"));
                        if (Global24.StaticVars.UserNegativeAmount != "F1" && subItemProControl.Loaded && subItemProControl.odetprof != null)
                            subItemProControl.txt_Quantity.Text = Math.Abs(subItemProControl.odetprof.Quantity).ToString();
                    }
                }
                else if (RequeredQnt > SellInvoiceQuantity - ReservedOrder)
                    subItemProControl.PP.BackColor = Color.Orange;
                else if (RequeredQnt > SellInvoiceQuantity - ReservedOrder - NonReservedOrder)
                    subItemProControl.PP.BackColor = Color.DarkSalmon;
                else
                    return true;

            }
            catch { return true; }
            // Reached only after one of the three colors has been applied.
            return false;
        }
    }
}
