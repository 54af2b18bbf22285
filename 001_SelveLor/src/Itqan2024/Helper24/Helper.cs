/*
 * Runs order-screen actions for an Orders24 form: splitting an order into new orders by line
 * readiness or item stock, converting an order into an invoice, returning an archived order,
 * recolouring item rows by available quantity, checking return quantities, and copying and pasting
 * lines between forms. Every method is static and works on the form passed in, reading and
 * changing its order, invoice, item scroller rows and header state. Clipboard data and split
 * orders are passed through shared fields in Welcome.Globals.GlobalVars. ReColorByQuantity writes
 * the "G"/"R"/"B" line statuses that ManageColorSplit later groups by.
 */
using SelveLor.Itqan2024.Global24;
using System;
using System.Linq;
using System.Timers;
using SelveLor.Classes;
using SelveLor.Itqan2024.Scroller;
using System.Threading.Tasks;
using SelveLor.Style;
using SelveLor.Itqan2024.Helper24.Helpers;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using SelveLor.Classes.Database;

namespace SelveLor.Itqan2024.Helper24
{

    public class Helper
    {
        /// <summary>
        /// Asks the user how to split, groups the order lines, can remove the chosen lines from the
        /// current order, and then opens one new order screen per non-empty group, one after
        /// another.
        /// </summary>
        public static async Task ManageColorSplit(Orders24 form)
        {
            // When the form is in an error state, nothing is split.
            if (form.isError)
                return;
            // Splitting works from the saved order. A new order, or one with a warning, is refused
            // unless the "Print-Without-Save" option allows it.
            if ((form.isWarning || form.ProcessType != ProcessType.Edit) && SystemOptions.GetVal("Print-Without-Save") == "N")
            {
                Messages.ShowError(form, SelveLor.Global.Functions.getLangStr("PleaseConfirmSaving", ""), true);
                return;
            }
            // The first button (Yes) splits by the stored readiness status of each line. The
            // second button (No) splits by live item quantity. Closing the dialog leaves
            // UserClickedYes null and cancels.
            BeautifulDialog ReadinessORItQnt = new BeautifulDialog(SelveLor.Global.Functions.getLangStr("SplitOrder", ""), SelveLor.Global.Functions.getLangStr("SplitByReadinessItQnt", ""),
                DialogType.Info, true, RightToLeft.Yes, SelveLor.Global.Functions.getLangStr("Readiness", ""), SelveLor.Global.Functions.getLangStr("ItemQuantity", ""));

            ReadinessORItQnt.ShowDialog();

            if (!ReadinessORItQnt.UserClickedYes.HasValue)
                return;

            // This dialog is built with UserClickedYes preset to true and is not shown, so the
            // checks below find a value of true and the new-screen branch runs.
            BeautifulDialog OpenAnotherScreen = new BeautifulDialog(SelveLor.Global.Functions.getLangStr("Warning", ""), SelveLor.Global.Functions.getLangStr("OpenAnotherScreen", ""),
                DialogType.Warning, true, RightToLeft.Yes, SelveLor.Global.Functions.getLangStr("Yes", ""), SelveLor.Global.Functions.getLangStr("No", ""))
            {
                UserClickedYes = true
            };

            if (!OpenAnotherScreen.UserClickedYes.HasValue)
                return;

            bool BuyOrSell = false;
            bool WithdrawItem = false;
            // The flags record which readiness groups the user ticked. They stay false on the
            // item-quantity path, so on that path the withdraw step below removes no lines.
            bool Ready = false, NotReady = false, Undefined = false, Partial = false;

            if (OpenAnotherScreen.UserClickedYes.Value)
            {

                // The first button chooses Buy and the second chooses Sell for the new orders.
                // This choice later sets the OpType passed to OpenInvoice.
                BeautifulDialog BuySellDialog = new BeautifulDialog(SelveLor.Global.Functions.getLangStr("Warning", ""), SelveLor.Global.Functions.getLangStr("SplitOrder", ""),
                DialogType.Warning, true, RightToLeft.Yes, SelveLor.Global.Functions.getLangStr("Buy", ""), SelveLor.Global.Functions.getLangStr("Sell", ""));

                BuySellDialog.ShowDialog();

                if (!BuySellDialog.UserClickedYes.HasValue)
                    return;

                // Yes removes the split lines from the current order before the new orders are
                // opened.
                BeautifulDialog RemoveItemsDialog = new BeautifulDialog(SelveLor.Global.Functions.getLangStr("Warning", ""), SelveLor.Global.Functions.getLangStr("RemoveItems", ""),
                DialogType.Warning, true, RightToLeft.Yes, SelveLor.Global.Functions.getLangStr("Yes", ""), SelveLor.Global.Functions.getLangStr("No", ""));

                RemoveItemsDialog.ShowDialog();

                if (!RemoveItemsDialog.UserClickedYes.HasValue)
                    return;

                BuyOrSell = BuySellDialog.UserClickedYes.Value;
                WithdrawItem = RemoveItemsDialog.UserClickedYes.Value;
            }

            // A list left null means that group is not split. The withdraw and open steps below
            // check for null before using a list.
            List<OrdersDet> ListUndefinded = null, ListPartialReady = null, ListNotReady, ListReady;

            // Readiness path. The status codes are "G" (green), "R" (red) and "B" (neither), as
            // written by ReColorByQuantity. A status that starts with "M" marks a partly ready
            // line.
            if (ReadinessORItQnt.UserClickedYes.Value)
            {
                ListUndefinded = form.order.OrderDetailList.FindAll(it => it.Status == "B");

                ListNotReady = form.order.OrderDetailList.FindAll(it => it.Status == "R");

                ListReady = form.order.OrderDetailList.FindAll(it => it.Status == "G");

                // The partial lines go through CopyObject before their Quantity and Status are
                // changed here. The withdraw step later finds the form's own lines by DetId, not
                // by object reference.
                ListPartialReady = SelveLor.Global.Functions.CopyObject(form.order.OrderDetailList.FindAll(it => it.Status.StartsWith("M")));

                foreach (var partDet in ListPartialReady)
                {
                    // For an "M" status, the second SEP-separated field is the ready quantity. If
                    // it does not parse, readyQnt is 0.
                    double.TryParse(partDet.Status.Split(Welcome.Globals.GlobalVars.SEP)[1], out double readyQnt);
                    // Sell and ReturnBuy lines hold negative quantities. For example, a ready
                    // quantity of 3 on a Sell order becomes -3.
                    int sign = form.opType == OpType.Sell || form.opType == OpType.ReturnBuy ? -1 : 1;
                    partDet.Quantity = Math.Abs(readyQnt) * sign;

                    // The ready part of a partial line is carried into its new order as an
                    // ordinary "B" line.
                    partDet.Status = "B";
                }
                // Only groups that have lines are offered, and each one starts out ticked. Ids 0
                // to 3 stand for Ready, NotReady, Undefined and PartialReady.
                List<string> liststr = new List<string>();
                List<string> listids = new List<string>();
                List<string> listSelected = new List<string>();

                if (ListReady.Count > 0)
                {
                    liststr.Add(SelveLor.Global.Functions.getLangStr("Ready", ""));
                    listids.Add("0");
                    listSelected.Add("0");
                }
                if (ListNotReady.Count > 0)
                {
                    liststr.Add(SelveLor.Global.Functions.getLangStr("NotReady", ""));
                    listids.Add("1");
                    listSelected.Add("1");
                }
                if (ListUndefinded.Count > 0)
                {
                    liststr.Add(SelveLor.Global.Functions.getLangStr("Undefined", ""));
                    listids.Add("2");
                    listSelected.Add("2");
                }
                if (ListPartialReady.Count > 0)
                {
                    liststr.Add(SelveLor.Global.Functions.getLangStr("PartialReady", ""));
                    listids.Add("3");
                    listSelected.Add("3");
                }

                var box = ListCheckBox.Show(liststr, listids, false, false, SelveLor.Global.Functions.getLangStr("OrderByS", ""), false, false, false, listSelected, form.btn_Print);

                // A null or empty result means the user cancelled or ticked nothing.
                if (box == null || box == "") return;

                // The ids are single digits, so a Contains check on the returned string is enough
                // to read each tick.
                Ready = box.Contains("0");
                NotReady = box.Contains("1");
                Undefined = box.Contains("2");
                Partial = box.Contains("3");

                if (!Ready) ListReady = null;
                if (!NotReady) ListNotReady = null;
                if (!Undefined) ListUndefinded = null;
                if (!Partial) ListPartialReady = null;
            }
            else
            {
                // Item-quantity path. Stock is looked up again for every line, without using its
                // stored status, and each line goes into exactly one of the two lists.
                ListReady = new List<OrdersDet>();
                ListNotReady = new List<OrdersDet>();

                for (int i = 0; i < form.order.OrderDetailList.Count; i++)
                {
                    OrdersDet odet = form.order.OrderDetailList[i];

                    string ColorString = "";
                    // Colour and size are part of the stock lookup only when the item type is
                    // defined with a colour or size.
                    if (StaticVars.ItemIdType[odet.theItemId].Color == SelveLor.Global.Enums.Color.Color)
                        ColorString = odet.Color == null ? "" : odet.Color;

                    string SizeString = "";
                    if (StaticVars.ItemIdType[odet.theItemId].Size == SelveLor.Global.Enums.Size.Size)
                        SizeString = odet.Size;

                    Tuple<bool, Color?> tuple = await Global.OFunctions.GetItemQuantity(form, odet.theItemId, ColorString, SizeString);

                    // A line is not ready only when the lookup fails and returns red. Any other
                    // result, including no colour at all, counts as ready.
                    if (!tuple.Item1 && tuple.Item2 == Color.Red)
                        ListNotReady.Add(odet);
                    else
                        ListReady.Add(odet);
                }


            }
            if (OpenAnotherScreen.UserClickedYes.Value)
            {
                List<Classes.Orders> OpenOrder = new List<Classes.Orders>();

                if (WithdrawItem)
                {
                    // Lines are removed by reference. This uses the same OrdersDet objects that
                    // FindAll returned from OrderDetailList.
                    if (Undefined && ListUndefinded != null)
                    {

                        foreach (OrdersDet det in ListUndefinded)
                            form.order.OrderDetailList.Remove(det);
                    }

                    if (Ready && ListReady != null)
                    {
                        foreach (OrdersDet det in ListReady)
                            form.order.OrderDetailList.Remove(det);
                    }

                    if (NotReady && ListNotReady != null)
                    {
                        foreach (OrdersDet det in ListNotReady)
                            form.order.OrderDetailList.Remove(det);
                    }
                    // A partial line is reduced by its ready part and keeps its sign. For example,
                    // on a Sell order, -10 less a ready 3 gives (10 - 3) * -1 = -7. A line with
                    // nothing left is removed.
                    if (Partial && ListPartialReady != null)
                    {
                        foreach (OrdersDet partDet in ListPartialReady)
                        {

                            OrdersDet dettoupdate = form.order.OrderDetailList.Find(it => it.DetId == partDet.DetId);
                            int sign = form.opType == OpType.Sell || form.opType == OpType.ReturnBuy ? -1 : 1;

                            dettoupdate.Quantity = (Math.Abs(dettoupdate.Quantity) - Math.Abs(partDet.Quantity)) * sign;
                            if (dettoupdate.Quantity == 0)
                                form.order.OrderDetailList.Remove(dettoupdate);
                        }
                    }

                    // The item scroller is reloaded so the current screen shows the reduced order.
                    await form.ItemVScroll.ReLoadData(form.order);
                }

                // Each group becomes a new order copied from the current one's header. OrderId is
                // set to 0 and the group's lines replace the detail list. The orders are queued in
                // the order Ready, NotReady, Undefined, Partial.
                if (ListReady != null && ListReady.Count > 0)
                {
                    Welcome.Globals.GlobalVars._OrderSplited = Classes.Orders.orderFromorder(form.order);

                    Welcome.Globals.GlobalVars._OrderSplited.OrderId = 0;
                    Welcome.Globals.GlobalVars._OrderSplited.OrderDetailList.Clear();
                    Welcome.Globals.GlobalVars._OrderSplited.OrderDetailList = OrdersDet.getFromListOrderDet(ListReady);

                    OpenOrder.Add(Welcome.Globals.GlobalVars._OrderSplited);
                }

                if (ListNotReady != null && ListNotReady.Count > 0)
                {
                    Welcome.Globals.GlobalVars._OrderSplited = Classes.Orders.orderFromorder(form.order);

                    Welcome.Globals.GlobalVars._OrderSplited.OrderId = 0;
                    Welcome.Globals.GlobalVars._OrderSplited.OrderDetailList.Clear();
                    Welcome.Globals.GlobalVars._OrderSplited.OrderDetailList = OrdersDet.getFromListOrderDet(ListNotReady);

                    OpenOrder.Add(Welcome.Globals.GlobalVars._OrderSplited);

                }

                if (ListUndefinded != null && ListUndefinded.Count > 0)
                {
                    Welcome.Globals.GlobalVars._OrderSplited = Classes.Orders.orderFromorder(form.order);

                    Welcome.Globals.GlobalVars._OrderSplited.OrderId = 0;
                    Welcome.Globals.GlobalVars._OrderSplited.OrderDetailList.Clear();
                    Welcome.Globals.GlobalVars._OrderSplited.OrderDetailList = OrdersDet.getFromListOrderDet(ListUndefinded);

                    OpenOrder.Add(Welcome.Globals.GlobalVars._OrderSplited);

                }

                if (ListPartialReady != null && ListPartialReady.Count > 0)
                {
                    Welcome.Globals.GlobalVars._OrderSplited = Classes.Orders.orderFromorder(form.order);

                    Welcome.Globals.GlobalVars._OrderSplited.OrderId = 0;
                    Welcome.Globals.GlobalVars._OrderSplited.OrderDetailList.Clear();
                    Welcome.Globals.GlobalVars._OrderSplited.OrderDetailList = OrdersDet.getFromListOrderDet(ListPartialReady);

                    OpenOrder.Add(Welcome.Globals.GlobalVars._OrderSplited);

                }

                // _OrderSplited is used above only as a scratch variable. It is cleared here so
                // the timer's first tick does not treat any queued order as already opened.
                Welcome.Globals.GlobalVars._OrderSplited = null;


                // Polls every 500 ms. Opening happens on the UI thread through BeginInvoke, and
                // the timer stops itself once the queue is empty.
                var opentimer = new System.Timers.Timer(500) { Enabled = true };
                opentimer.Elapsed += (sendeeeem, asmda) =>
                {
                    // A tick does nothing until InvoiceLoaded is true. The flag is cleared before
                    // each open, so the next order is opened only after something sets it true
                    // again.
                    if (Welcome.Globals.GlobalVars.InvoiceLoaded)
                    {
                        // The order opened last is still in _OrderSplited, so it is taken off the
                        // queue here.
                        if (Welcome.Globals.GlobalVars._OrderSplited != null)
                            OpenOrder.Remove(Welcome.Globals.GlobalVars._OrderSplited);

                        if (OpenOrder.Count == 0)
                        {
                            Welcome.Globals.GlobalVars._OrderSplited = null;
                            opentimer.Enabled = false;
                        }
                        else
                        {

                            Welcome.Globals.GlobalVars.InvoiceLoaded = false;
                            StartForm.myHome.BeginInvoke(new Action(() =>
                            {
                                // The new screen is opened with FormType.Order and "new". It does
                                // not receive the order as an argument, so the order is handed
                                // over through _OrderSplited.
                                Welcome.Globals.GlobalVars._OrderSplited = OpenOrder.First();
                                if (BuyOrSell)
                                    Welcome.Globals.GlobalVars._OrderSplited.OrderDetailList.ForEach((item) =>
                                    {
                                        // For Buy, quantities are made positive, so a Sell line of
                                        // -7 becomes 7.
                                        item.Quantity = Math.Abs(item.Quantity);
                                    });
                                SelveLor.Global.Functions.OpenInvoice("", FormType.Order,
                                    BuyOrSell ? OpType.Buy : OpType.Sell, "", "new");
                            }));
                        }
                    }
                };
            }
        }

        /// <summary>
        /// Disables the totals panels and P1, and passes false to the scroller's DisableItems.
        /// DisableItems below does the same but passes true.
        /// </summary>
        public static void DisableForm(Orders24 form)
        {
            form.P_Flow_Total.Enabled = false;
            form.P_Total.Enabled = false;
            form.P1.Enabled = false;

            form.ItemVScroll.DisableItems(false);

        }

        public static void DisableItems(Orders24 form)
        {
            form.P_Flow_Total.Enabled = false;
            form.P_Total.Enabled = false;
            form.P1.Enabled = false;

            form.ItemVScroll.DisableItems(true);
        }

        /// <summary>
        /// Turns a saved order into a new invoice and saves it. If the save fails, the form goes
        /// back to the order. If it succeeds, the original order is deleted and its status is
        /// logged.
        /// </summary>
        public static async Task ConvertOrder(Orders24 form)
        {
            // Only an existing order, opened for editing, can be converted.
            if (form.formType != FormType.Order || form.ProcessType != ProcessType.Edit)
                return;

            bool? isconvert = BeautifulDialog.Show("تأكيد !", "تحويل الطلبية لفاتورة؟", DialogType.Info, true);

            if (isconvert != true)
                return;

            // This snapshot is used both to restore the form if the save fails and as the record
            // that is deleted once the save succeeds.
            Classes.Orders OrdertobeDeteted = SelveLor.Global.Functions.CopyObject(form.order);

            // Serials are loaded into the invoice before the form changes type. A failure here
            // stops the conversion while the form is still an order.
            bool done = await DataItemControl.LoadSerialsFromOrdertoInvoice(form);
            if (!done)
                return;

            // The form is switched to invoice add mode, and its title, header, taxes, discounts
            // and store-dependent data are reloaded, so that PerformSave saves a new invoice.
            Global24.StyleAndDefault.SetFormType(form, FormType.Invoice, form.opType, ProcessType.Add);
            Global24.StyleAndDefault.SetTitle(form);
            Global24.StyleAndDefault.ArrangeHeader(form);

            await TaxDiscClass.LoadTaxesAndDiscDataSource(form);
            await TaxDiscClass.LoadTaxesAndDiscountsData(form);
            await Global24.LoadGetData.onlblStoreIdTextChanged(form);

            bool saved = await form.PerformSave();
            // On failure, the order is restored from the snapshot, both invoice fields are
            // cleared, and the form is set back to editing an order.
            if (!saved || form.isError)
            {
                form.order = SelveLor.Global.Functions.CopyObject(OrdertobeDeteted);
                form.invoice = null;
                form.oldInvoice = null;
                Global24.StyleAndDefault.SetFormType(form, FormType.Order, form.opType, ProcessType.Edit);
                Global24.StyleAndDefault.SetTitle(form);
                Global24.StyleAndDefault.ArrangeHeader(form);
                return;
            }

            // The original order is deleted with a billed reason text only after the invoice save
            // succeeds, so a failed save leaves the order in place.
            OrdertobeDeteted.delete("تمت الفوترة", true, null, true);
            await OrderStatusHelper.LogStatus(OrdertobeDeteted, form.DB24.cmd24);
            // The saved invoice's rows are recoloured by stock.
            await ReColorByQuantity(form);
        }

        /// <summary>
        /// Asks for confirmation, then calls delete on the archived order with the "Back" reason
        /// text. On success it shows both messages and closes the current tab.
        /// </summary>
        public static async Task ReturnfromArchiveOrder(Orders24 form)
        {
            if (form.formType != FormType.ArchiveOrder)
                return;

            bool? returnme = ScreenMessages.GetPanelWithNull("تأكيد !", "ارجاع الطلبية المؤرشفة؟", true, true);

            if (returnme != true)
                return;

            if (form.order.delete(SelveLor.Global.Functions.getLangStr("Back", ""), false, null, true))
            {
                Messages.Show(form, SelveLor.Global.Functions.getLangStr("OpAccompSuc", ""));
                ScreenMessages.GetPanel("", "تم الإرجاع", true, false);


                StartForm.myHome.TabClose();
            }
            else
                Messages.Show(form, SelveLor.Global.Functions.getLangStr("أعد المحاولة", ""));
        }

        /// <summary>
        /// Returns the same value as ReColorByQuantity: true when at least one row is short of
        /// stock.
        /// </summary>
        internal static async Task<bool> CheckNegativeQuantity(Orders24 form)
        {
            return await ReColorByQuantity(form);
        }

        /// <summary>
        /// Sets the status and background colour of every item row from a live stock lookup,
        /// reloads the visible rows, and returns true if any row or aluminium profile is red.
        /// </summary>
        public static async Task<bool> ReColorByQuantity(Orders24 form)
        {
            bool colorDone = false;

            try
            {
                if (form.isError)
                    return colorDone;

                // Each row in listCtrls is a dictionary keyed by control names, so the keys are
                // taken from the first row control. If MyControl is empty, the exception is caught
                // and false is returned.
                string ItemIdKey = form.ItemVScroll.MyControl[0].lbl_ItemId.Name;
                string ColorKey = form.ItemVScroll.MyControl[0].cmb_Color.Name;
                string SizeKey = form.ItemVScroll.MyControl[0].txt_Size.Name;

                for (int i = 0; i < form.ItemVScroll.listCtrls.Count; i++)
                {
                    string ItemId = form.ItemVScroll.listCtrls[i][ItemIdKey].ToString();

                    // Empty rows have no item id and are skipped, so they keep their current
                    // colour.
                    if (string.IsNullOrWhiteSpace(ItemId))
                        continue;

                    string ColorString = "";
                    if (StaticVars.ItemIdType[ItemId].Color == SelveLor.Global.Enums.Color.Color)
                        ColorString = form.ItemVScroll.listCtrls[i][ColorKey] != null ? form.ItemVScroll.listCtrls[i][ColorKey].ToString() : "";

                    string SizeString = "";
                    if (StaticVars.ItemIdType[ItemId].Size == SelveLor.Global.Enums.Size.Size)
                        SizeString = form.ItemVScroll.listCtrls[i][SizeKey] != null ? form.ItemVScroll.listCtrls[i][SizeKey].ToString() : "";

                    Tuple<bool, Color?> tuple = await Global.OFunctions.GetItemQuantity(form, ItemId, ColorString, SizeString);

                    // Green is stored as "G", red as "R", and any other result as "B".
                    // ManageColorSplit later groups lines by these codes.
                    form.ItemVScroll.listCtrls[i]["Status"] = tuple.Item2 == Color.Green ? "G" : (tuple.Item2 == Color.Red ? "R" : "B");
                    // Rows with no stock colour get alternating backgrounds: style colour (9, 0)
                    // on even rows and (0, 0) on odd rows.
                    if (tuple.Item2 != null)
                        form.ItemVScroll.listCtrls[i]["PPBackClr"] = tuple.Item2;
                    else if ((i % 2) == 0)
                        form.ItemVScroll.listCtrls[i]["PPBackClr"] = ControlsStyle.getColor(9, 0);
                    else
                        form.ItemVScroll.listCtrls[i]["PPBackClr"] = ControlsStyle.getColor(0, 0);

                    // A red row needs no profile check. For other aluminium rows, each profile's
                    // stock is checked as well.
                    if (tuple.Item2 == Color.Red)
                        colorDone = true;
                    else if (StaticVars.ItemIdType[ItemId].SubItem == SelveLor.Global.Enums.SubItem.Aluminium && form.ItemVScroll.listCtrls[i].ContainsKey("alm"))
                    {
                        List<OrdersDetProfiles> ordersDetProfiles = OrdersDetProfiles.FromListProf(((List<OrdersDetProfiles>)form.ItemVScroll.listCtrls[i]["alm"]), true);

                        for (int x = 0; x < ordersDetProfiles.Count; x++)
                        {
                            // The amount requested is the sum of all profiles with the same
                            // SubItemId. For example, profiles A:2, B:1 and A:3 ask for 5 of A.
                            double ReqQuant = ordersDetProfiles.FindAll(it => it.SubItemId == ordersDetProfiles[x].SubItemId).Sum(it => it.Quantity);

                            Tuple<bool, Color?> subtuple = await Itqan2024.Controls.SubItemAlmFolder.SubItemAlmFunc.GetProfileItemQuantity(form, ordersDetProfiles[x].SubItemId, ItemId, ColorString, SizeString, Math.Abs(ReqQuant));

                            // The first red profile marks the whole row red and ends that row's
                            // profile loop.
                            if (subtuple.Item2 == Color.Red)
                            {
                                colorDone = true;
                                form.ItemVScroll.listCtrls[i]["Status"] = "R";
                                form.ItemVScroll.listCtrls[i]["PPBackClr"] = subtuple.Item2;
                                break;
                            }

                        }
                    }
                }

                // The new Status and PPBackClr values reach the screen only after loadCurrent.
                await form.ItemVScroll.loadCurrent();

            }
            catch { }

            return colorDone;
        }

        /// <summary>
        /// For return invoices, when return checking is allowed, this compares each item's total
        /// return quantity against stock. It shows an error message for every line that exceeds it,
        /// and returns false on every path.
        /// </summary>
        public static async Task<bool> CheckReturnItem(Orders24 form)
        {
            // The check runs only on invoices, and only when ReturnItemInvoiceAllow is set.
            if (!StaticVars.ReturnItemInvoiceAllow || form.formType != FormType.Invoice)
                return false;


            StaticVars.LogStage(form, "Start ", "CheckReturnItem");


            if (form.opType == OpType.ReturnBuy || form.opType == OpType.ReturnSell)
            {
                InvoicesDet idet;
                double Quantty = 0;
                for (int i = 0; i < form.invoice.InvoiceDetailList.Count; i++)
                {
                    idet = form.invoice.InvoiceDetailList[i];

                    // The quantity is summed over every line with the same item. As a result, an
                    // item spread over two lines is checked, and can be reported, once per line.
                    Quantty = form.invoice.InvoiceDetailList.FindAll(it => it.theItemId.Equals(idet.theItemId)).Sum(it => it.Quantity);

                    // This quantity is looked up for the selected account, with the current
                    // invoice's id passed in.
                    double accquant = InvoicesDet.GetItemQuantity(idet.theItemId, "",
                         idet.StoreId, "", "", "", form.lbl_AccId.Text, form.invoice.InvoiceId.ToString());


                    // The conditional binds loosest. For ReturnSell, only the two account tests
                    // apply. For ReturnBuy, the error also shows when the returned amount is
                    // larger than the store quantity for all accounts, which is the second lookup.
                    // For example, ReturnBuy lines summing to -5 give 5, which fails against an
                    // account quantity of 3.
                    if (form.opType == OpType.ReturnSell ? (accquant > 0) || (-Quantty < accquant) : ((accquant < 0) || (-Quantty > accquant)) || -Quantty > InvoicesDet.GetItemQuantity(idet.theItemId, "",
                         idet.StoreId, "", "", "", "", form.invoice.InvoiceId.ToString()))
                    {
                        Messages.ShowError(form, "الكمية من ( " + Classes.Items.retreiveItemString(idet.theItemId) + " ) أكبر من " + ((form.opType == OpType.ReturnSell) ? "المباع" : "المتوفر") + " لديك", true, true);
                    }
                }
            }


            StaticVars.LogStage(form, "End ", "CheckReturnItem");

            return false;
        }
        /// <summary>
        /// Stores a copy of the current order or invoice in the shared clipboard fields, for
        /// PasteData.
        /// </summary>
        internal static async Task CopyData(Orders24 form)
        {
            try
            {
                // Both clipboard fields are cleared first, so only the type copied now can be
                // pasted. The shared serials list is cleared as well.
                Welcome.Globals.GlobalVars._Invoice = null;
                Welcome.Globals.GlobalVars._Order = null;
                Welcome.Globals.GlobalVars.serials.Clear();

                if (form.formType == FormType.Order)
                {
                    // GetData pulls the on-screen values into the model before it is copied.
                    await SaveOrder.GetData(form);

                    Welcome.Globals.GlobalVars._Order = SelveLor.Global.Functions.CopyObject(form.order);
                    // The Id is set to 0 so that a paste creates new data instead of pointing at
                    // the source record.
                    Welcome.Globals.GlobalVars._Order.OrderId = 0;
                }
                else if (form.formType == FormType.Invoice)
                {
                    await SaveInvoice.GetData(form);

                    Welcome.Globals.GlobalVars._Invoice = SelveLor.Global.Functions.CopyObject(form.invoice);
                    Welcome.Globals.GlobalVars._Invoice.InvoiceId = 0;
                }

                Messages.Show(form, "تم النسخ بنجاح");
            }
            catch { }

        }

        /// <summary>
        /// Inserts, appends or replaces lines from the clipboard fields set by CopyData, then
        /// leaves the form in invoice add mode.
        /// </summary>
        internal static async Task PasteData(Orders24 form)
        {
            try
            {
                if (Welcome.Globals.GlobalVars._Invoice == null && Welcome.Globals.GlobalVars._Order == null)
                    return;

                bool? accept = BeautifulDialog.Show("رسالة", "هل تود لصق البيانات؟", DialogType.Info, true, RightToLeft.Yes,
                    SelveLor.Global.Functions.getLangStr("Yes", ""), SelveLor.Global.Functions.getLangStr("No", ""));

                if (accept != true)
                    return;

                // "1" inserts at the start, "2" appends at the end and "3" replaces. Any other
                // result, such as closing the choice, reaches the default case and changes nothing
                // further.
                string res = ListButtons.Show(new List<string> { "لصق في البداية", "لصق في النهاية",
                    "استبدال" }, new List<string> { "1", "2", "3" });

                if (form.formType == FormType.Order)
                {
                    await SaveOrder.GetData(form);
                }
                else if (form.formType == FormType.Invoice)
                {
                    await SaveInvoice.GetData(form);
                    // On an invoice form, the order model is rebuilt from the invoice, because the
                    // item scroller always reloads from form.order.
                    form.order = Classes.Orders.orderFromInvoice(form.invoice);
                }

                switch (res)
                {
                    case "1":
                        // An invoice clipboard takes priority. Its lines are added to the invoice,
                        // and then the order and its detail list are rebuilt from the invoice
                        // before the reload.
                        if (Welcome.Globals.GlobalVars._Invoice != null)
                        {
                            List<InvoicesDet> newList = SelveLor.Global.Functions.CopyObject(Welcome.Globals.GlobalVars._Invoice.InvoiceDetailList);
                            form.invoice.InvoiceDetailList.InsertRange(0, newList);
                            form.order = Classes.Orders.orderFromInvoice(form.invoice);
                            form.order.OrderDetailList = OrdersDet.getFromListInvoiceDet(form.invoice.InvoiceDetailList);
                            await form.ItemVScroll.ReLoadData(form.order);
                        }
                        else if (Welcome.Globals.GlobalVars._Order != null)
                        {
                            // Order lines are copied before they are inserted, so pasting again
                            // does not reuse the same objects.
                            List<OrdersDet> newList = SelveLor.Global.Functions.CopyObject(Welcome.Globals.GlobalVars._Order.OrderDetailList);
                            form.order.OrderDetailList.InsertRange(0, newList);
                            await form.ItemVScroll.ReLoadData(form.order);
                        }
                        break;
                    case "2":
                        if (Welcome.Globals.GlobalVars._Invoice != null)
                        {
                            List<InvoicesDet> newList = SelveLor.Global.Functions.CopyObject(Welcome.Globals.GlobalVars._Invoice.InvoiceDetailList);
                            form.invoice.InvoiceDetailList.AddRange(newList);
                            form.order = Classes.Orders.orderFromInvoice(form.invoice);
                            form.order.OrderDetailList = OrdersDet.getFromListInvoiceDet(form.invoice.InvoiceDetailList);
                            await form.ItemVScroll.ReLoadData(form.order);
                        }
                        else if (Welcome.Globals.GlobalVars._Order != null)
                        {
                            List<OrdersDet> newList = SelveLor.Global.Functions.CopyObject(Welcome.Globals.GlobalVars._Order.OrderDetailList);
                            form.order.OrderDetailList.AddRange(newList);
                            await form.ItemVScroll.ReLoadData(form.order);
                        }
                        break;
                    case "3":
                        if (Welcome.Globals.GlobalVars._Invoice != null)
                        {
                            // Replacing swaps the whole invoice or order for a copy taken from the
                            // clipboard.
                            form.invoice = SelveLor.Global.Functions.CopyObject(Welcome.Globals.GlobalVars._Invoice);
                            form.order = Classes.Orders.orderFromInvoice(form.invoice);
                            form.order.OrderDetailList = OrdersDet.getFromListInvoiceDet(form.invoice.InvoiceDetailList);
                            await form.ItemVScroll.ReLoadData(form.order);
                        }
                        else if (Welcome.Globals.GlobalVars._Order != null)
                        {
                            form.order = SelveLor.Global.Functions.CopyObject(Welcome.Globals.GlobalVars._Order);
                            await form.ItemVScroll.ReLoadData(form.order);
                        }
                        break;
                    default:
                        return;
                }
                // After any paste, the form is set to invoice add mode, whatever its type was
                // before, and taxes and discounts are reloaded for the new lines.
                Global24.StyleAndDefault.SetFormType(form, FormType.Invoice, form.opType, ProcessType.Add);
                Global24.StyleAndDefault.SetTitle(form);
                Global24.StyleAndDefault.ArrangeHeader(form);

                await TaxDiscClass.LoadTaxesAndDiscDataSource(form);
                await TaxDiscClass.LoadTaxesAndDiscountsData(form);

                BeautifulDialog.Show("رسالة", "تم لصق البيانات بنجاح"
                    , DialogType.Success);

            }
            catch
            {
                // Any exception during the paste only shows a retry warning. Changes made before
                // the failure stay on the form.
                BeautifulDialog.Show("تحذير", "حاول مرة أخرى"
                   , DialogType.Warning);

            }

        }


    }
}
