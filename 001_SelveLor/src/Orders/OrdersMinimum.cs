/*
 * A WinForms screen that turns the user's choices into a draft document and hands it to another
 * tab; it does not save anything itself. Three modes are chosen by radio buttons. A buy order
 * lists items whose free stock is below a limit. An inner transfer pairs receiving lines for one
 * store with negative issuing lines for another. A stagnant-items order covers items with no
 * recent buy or sell activity. The Build button sends control to one processor per mode. Each
 * processor fills an order or transfer object, stores it in a GlobalVars slot, and then opens an
 * edit tab through StartForm.myHome. The Print button runs a separate pass over the buy-order
 * rules and feeds the rows to an embedded RDLC report that is shown over the form.
 */
using SelveLor.Global;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Orders
{
    public partial class OrdersMinimum : Form
    {
        /// <summary>
        /// Replaces the designer's fixed Arabic captions with localized strings from
        /// Global.Functions.getLangStr.
        /// </summary>
        public OrdersMinimum()
        {
            // Must run first: every control assigned below is created inside InitializeComponent,
            // so touching one earlier would throw.
            InitializeComponent();
            groupBox1.Text = Global.Functions.getLangStr("OrderType");
            groupBox2.Text = Global.Functions.getLangStr("Limits");
            rdb_InnerTransfer.Text = Global.Functions.getLangStr("TransferItemsAll");
            rdb_OrderMinimum.Text = Global.Functions.getLangStr("OrderBuy");
            rdb_rkood.Text = Global.Functions.getLangStr("StagnantItems");
            rdb_Minimum1.Text = Global.Functions.getLangStr("Floor1");
            rdb_Minimum2.Text = Global.Functions.getLangStr("Floor2");
            rdb_Max.Text = Global.Functions.getLangStr("Ceil");
            chk_Minimum3.Text = Global.Functions.getLangStr("OrderQuantity");
            chk_UnfinishedProduction.Text = Global.Functions.getLangStr("QntNonRelayProduction");
            cbSpecificAcc.Text = Global.Functions.getLangStr("JustSupplier");
            chk_Includebarcode.Text = Global.Functions.getLangStr("Contains");
            chk_Excludebarcode.Text = Global.Functions.getLangStr("NotContains");
            gbRkood.Text = Global.Functions.getLangStr("Options");
            cbSell.Text = Global.Functions.getLangStr("StagnantSell");
            cbBuy.Text = Global.Functions.getLangStr("StagnantBuy");
            label3.Text = Global.Functions.getLangStr("DefQuantity");
            L01.Text = Global.Functions.getLangStr("Store");
            label6.Text = label12.Text = Global.Functions.getLangStr("Supplier");
            label7.Text = label14.Text = Global.Functions.getLangStr("Item");
            label10.Text = Global.Functions.getLangStr("NumOfDaysLastOperation");
            btn_Save.labelText = Global.Functions.getLangStr("Build");
            btn_Print.labelText = Global.Functions.getLangStr("Print");
            btn_Back.labelText = Global.Functions.getLangStr("Back");
            label8.Text = Global.Functions.getLangStr("From") + " " + Global.Functions.getLangStr("Store");
            label5.Text = Global.Functions.getLangStr("To") + " " + Global.Functions.getLangStr("Store");
            cbox_AlowMaxQuantity.Text = Global.Functions.getLangStr("AllowMaxQuantity");
        }

        /// <summary>
        /// Guard flag: Paint fires on every repaint, and the styling and searcher setup below must
        /// run only once.
        /// </summary>
        bool IsPP_Paint = false;
        /// <summary>
        /// Deferred one-time setup. It styles the panels and creates the lookup searchers on the
        /// first paint of PP rather than in the constructor.
        /// </summary>
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (!IsPP_Paint)
            {
                IsPP_Paint = true;
                PP.BackColor = Style.ControlsStyle.getColor(0, 0);
                Style.ControlsStyle.PanelBackground(P1, 1, Style.ControlsStyle.Down);
                Style.ControlsStyle.PanelBackground(panel2, 1, Style.ControlsStyle.Down);
                Style.ControlsStyle.PanelBackground(panel1, 1, Style.ControlsStyle.Down);
                Style.ControlsStyle.PanelBackground(P2, 1, Style.ControlsStyle.Down);

                // Each searcher pairs an input box with a label and a source name such as "Store",
                // "AccountChild" or "Item". The paired labels are the ones the processing methods
                // later read as the selected ids, for example lbl_StoreId and lbl_SupplierId.
                new Classes.A_Searcher(P1, PP, txt_StoreString, lbl_StoreId, lbl_StoreId, txt_SupplierString, "Store", Style.ControlsStyle.Down, Style.ControlsStyle.Down, Style.A_SearcherStyle.Stander, false, false, true, false);
                new Classes.A_Searcher(P1, PP, txt_SupplierString, lbl_SupplierId, lbl_SupplierId, txt_SupplierString, "AccountChild", Style.ControlsStyle.Down, Style.ControlsStyle.Down, Style.A_SearcherStyle.Stander, false, false, true, false);
                new Classes.A_Searcher(P2, PP, txt_acc, lbl_acc, lbl_acc, txt_acc, "AccountChild", Style.ControlsStyle.Down, Style.ControlsStyle.Down, Style.A_SearcherStyle.Stander, false, false, true, false);
                new Classes.A_Searcher(P1, PP, txt_Item, lblItem, lblItem, txt_Item, "Item", Style.ControlsStyle.Down, Style.ControlsStyle.Down, Style.A_SearcherStyle.Stander, false, false, true, false);
                new Classes.A_Searcher(P2, PP, txt_item2, lbl_item2, lbl_item2, txt_item2, "ItemParentWithTree", Style.ControlsStyle.Down, Style.ControlsStyle.Down, Style.A_SearcherStyle.Stander, false, false, true, false);

                // The two transfer-store searchers feed lbl_storeId1 and lbl_StoreId2.
                // ProccessInnerTransfer requires both labels to be non-blank and numeric.
                new Classes.A_Searcher(panel2, PP, txt_storeString1, lbl_storeId1, lbl_storeId1, txt_StoreString2, "Store", Style.ControlsStyle.Down, Style.ControlsStyle.Down, Style.A_SearcherStyle.Stander, false, false, true, false);
                new Classes.A_Searcher(panel2, PP, txt_StoreString2, lbl_StoreId2, lbl_StoreId2, txt_StoreString2, "Store", Style.ControlsStyle.Down, Style.ControlsStyle.Down, Style.A_SearcherStyle.Stander, false, false, true, false);

            }
        }
        /// <summary>
        /// Back does two jobs. While the report is showing, it hides the report and moves itself
        /// back into the button row. Otherwise it closes the current tab. getData moves the button
        /// to the report corner, so these two positions must stay in step.
        /// </summary>
        private void btn_Back_Click(object sender, EventArgs e)
        {
            if (report.Visible)
            {
                btn_Back.Location = new Point(320, 387);
                report.Visible = false;

            }
            else
                StartForm.myHome.TabClose();
        }
        /// <summary>
        /// Opens another instance of this screen in a new tab through the home form's tab
        /// mechanism.
        /// </summary>
        private void btn_NewForm_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabMethod("new", "OrdersMinimum", "طلبية الحد الادنى");
        }
        /// <summary>
        /// The checks are independent ifs rather than else-ifs. The radios share groupBox1, so only
        /// one can be checked, and exactly one processor runs.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            if (rdb_OrderMinimum.Checked)
                ProccessOrderMinimum();
            if (rdb_InnerTransfer.Checked)
                ProccessInnerTransfer();
            if (rdb_rkood.Checked)
                ProcessRkood();
        }
        /// <summary>
        /// Builds a buy order for stagnant items: items with no buy and/or sell activity since a
        /// cutoff date. It does nothing when neither activity checkbox is ticked.
        /// </summary>
        private void ProcessRkood()
        {
            if (!cbBuy.Checked && !cbSell.Checked) return;

            DateTime ddddd = DateTime.Now;
            int daysOff;
            // An empty or non-numeric day count leaves daysOff at 0, which makes the cutoff "now".
            // For example, "30" moves the cutoff back 30 days.
            int.TryParse(tbDays.Text, out daysOff);
            ddddd = ddddd.AddDays(-1 * daysOff);
            // lbl_item2 is the item or item-group id chosen in P2 through the "ItemParentWithTree"
            // searcher; the two flags choose which activity counts.
            var itms = Classes.Items.StagnantItems(lbl_item2.Text, ddddd, cbBuy.Checked, cbSell.Checked);
            Classes.Orders theorder = new Classes.Orders();
            var acc = lbl_acc.Text;
            // A supplier is required. Without one, the method shows a status message and builds
            // nothing.
            if (string.IsNullOrWhiteSpace(acc))
            {
                Style.ControlsStyle.StatusBarStyle(this.PP
                       , "يرجى ادخال المورد"
                       , true, 20, 850, 60, 488, 2000);
                return;
            }
            long str = 0;
            // The detail store comes from the transfer panel's second store label. A blank label
            // gives store 0, while non-numeric text makes long.Parse throw.
            if (string.IsNullOrWhiteSpace(lbl_StoreId2.Text))
                str = 0;
            else
                str = long.Parse(lbl_StoreId2.Text);

            if (itms.Count == 0)
            {
                Style.ControlsStyle.StatusBarStyle(this.PP
                       , "لايوجد اصناف راكدة"
                       , false, 20, 850, 60, 488, 2000);
                return;
            }
            theorder.theAccountId = acc;
            theorder.OrderNote = "";
            theorder.OrderId = 0;
            theorder.OrderDate = DateTime.Now;
            theorder.GetDate = DateTime.Now;
            theorder.orderType = "Buy";
            theorder.ManualId = "";
            // The order's user field wraps the id in commas, for example ",7,". Detail lines store
            // the bare id.
            theorder.theUserId = "," + UserParameter.CurrentUser.UserId.ToString() + ",";
            theorder.ImagesCount = 0;
            foreach (var item in itms)
            {
                Classes.OrdersDet orderDetails = new Classes.OrdersDet();
                // The default quantity is parsed again for every item and made non-negative. For
                // example, "-5" gives 5, and blank or invalid text gives 0.
                int quan = 0;
                int.TryParse(tbDefaultQuan.Text, out quan);
                orderDetails.Quantity = Math.Abs(quan);

                orderDetails.Status = "B";
                orderDetails.Col1 = orderDetails.Col2 = orderDetails.Col3 = orderDetails.Col4 = 0;
                orderDetails.Cost = 0;
                orderDetails.Price = 0;
                orderDetails.StoreId = (int)str;
                orderDetails.RefId = 0;
                orderDetails.theItemId = item;
                orderDetails.theUserId = UserParameter.CurrentUser.UserId;
                orderDetails.theOrderId = 0;
                theorder.OrderDetailList.Add(orderDetails);
            }
            // The order is handed over through GlobalVars before TabMethod runs, so the global
            // already holds this order when the "OrdersEditNotSaved" tab is created. A fresh Money
            // object is placed in _Money1 in the same way.
            GlobalVars._Order = theorder;
            Classes.Money Cost = new Classes.Money();
            GlobalVars._Money1 = Cost;
            StartForm.myHome.TabMethod("new", "OrdersEditNotSaved", Functions.getLangStr("OrderEdit", ""));

        }
        /// <summary>
        /// Builds an unsaved inner transfer. Store 1 gets positive lines in InvoiceBuy, and store 2
        /// gets the matching negative lines in InvoiceSell, for every item that store 1 lacks.
        /// </summary>
        private void ProccessInnerTransfer()
        {
            Classes.TransferItems TransferItem = new Classes.TransferItems('Y');
            // Both store ids must be chosen. The message is shown and nothing is built if either
            // label is blank.
            if (string.IsNullOrWhiteSpace(lbl_storeId1.Text) || string.IsNullOrWhiteSpace(lbl_StoreId2.Text))
            {
                Style.ControlsStyle.StatusBarStyle(this.PP
                   , "يرجى ادخال مخزن الاول" + "\n"
                   , false, 20, 850, 60, 488, 2000);
                return;
            }
            long strId1 = 0;
            strId1 = long.Parse(lbl_storeId1.Text);
            string AccId1 = "";
            // Each invoice's account is the default account of its store. AccId stays "" when the
            // store has no default account or cannot be found.
            Classes.Accounts acc = GetAccountFromStore(lbl_storeId1.Text);
            if (acc != null)
                AccId1 = acc.AccountId;

            long strId2 = long.Parse(lbl_StoreId2.Text);
            string AccId2 = "";
            acc = GetAccountFromStore(lbl_StoreId2.Text);
            if (acc != null)
                AccId2 = acc.AccountId;

            bool IsMinimum1 = rdb_Minimum1.Checked;
            double totalCostIn = 0;
            List<Classes.Items> allsItems = Classes.Items.allItemsList("<>", false);

            foreach (Classes.Items item in allsItems)
            {
                // Items whose selected minimum (Min1 or Min2, depending on the radio) is zero are
                // skipped entirely, so they are never transferred.
                if ((IsMinimum1 && item.ItemMin1 == 0) || (!IsMinimum1 && (item.ItemMin2 == 0)))
                    continue;

                // free is the free quantity of the item in store 1; the item enters the transfer
                // logic only when that quantity is below ItemMin2.
                double free = Classes.InvoicesDet.FreeQuantityItem(item.ItemId, strId1, "", "", "", "");
                if (free < item.ItemMin2)
                {
                    double free1 = Classes.InvoicesDet.FreeQuantityItem(item.ItemId, strId2, "", "", "", "");
                    // With "allow max quantity" checked, store 1 receives as much of its shortfall
                    // as store 2 can cover.
                    if (cbox_AlowMaxQuantity.Checked)
                    {
                        double QTRemind1 = free1;
                        if (QTRemind1 > 0)
                        {
                            Classes.InvoicesDet invoicesDet = new Classes.InvoicesDet();
                            // Shortfall against the selected minimum. For example, with Min1 = 10
                            // and 4 in store 1, quant is 6.
                            double quant = IsMinimum1 ? item.ItemMin1 - free : item.ItemMin2 - free;
                            double quanToExceute = 0;
                            // The transfer is capped by store 2's free stock. With quant 6 and 5
                            // available in store 2, 5 is moved; with 9 available, 6 is moved.
                            if (free1 > quant)
                            {
                                quanToExceute = quant;
                            }
                            else
                            {
                                quanToExceute = free1;
                            }
                            // totalCostIn adds up the transferred quantities, not prices. It ends
                            // up in both invoices' totValue.
                            totalCostIn += quanToExceute;
                            invoicesDet.Quantity = quanToExceute;
                            invoicesDet.Status = "B";
                            invoicesDet.Col1 = invoicesDet.Col2 = invoicesDet.Col3 = invoicesDet.Col4 = 0;
                            invoicesDet.Price = 0;
                            invoicesDet.StoreId = (int)strId1;
                            invoicesDet.theItemId = item.ItemId;
                            invoicesDet.Used = 0;
                            TransferItem.InvoiceBuy.InvoiceDetailList.Add(invoicesDet);
                            // The sell-side line is a Clone of the buy line, then re-pointed to
                            // store 2 with the quantity negated. The pair therefore has the same
                            // item and opposite signs.
                            invoicesDet = (Classes.InvoicesDet)invoicesDet.Clone();
                            invoicesDet.StoreId = (int)strId2;
                            invoicesDet.Status = "B";
                            invoicesDet.Quantity = quanToExceute * -1;
                            TransferItem.InvoiceSell.InvoiceDetailList.Add(invoicesDet);
                        }
                    }
                    else if (free1 > item.ItemMin2)
                    {
                        // Without the max option, the full shortfall is moved, but only when store
                        // 2's free stock exceeds ItemMin2. For example, Min1 = 10, store 1 holds 4
                        // and store 2 holds 20 with Min2 = 8, so 6 moves.
                        Classes.InvoicesDet invoicesDet = new Classes.InvoicesDet();
                        double quant = IsMinimum1 ? item.ItemMin1 - free : item.ItemMin2 - free;
                        totalCostIn += quant;
                        invoicesDet.Quantity = quant;
                        invoicesDet.Status = "B";
                        invoicesDet.Col1 = invoicesDet.Col2 = invoicesDet.Col3 = invoicesDet.Col4 = 0;
                        invoicesDet.Price = 0;
                        invoicesDet.StoreId = (int)strId1;
                        invoicesDet.theItemId = item.ItemId;
                        invoicesDet.Used = 0;
                        TransferItem.InvoiceBuy.InvoiceDetailList.Add(invoicesDet);
                        invoicesDet = (Classes.InvoicesDet)invoicesDet.Clone();
                        invoicesDet.StoreId = (int)strId2;
                        invoicesDet.Status = "B";
                        invoicesDet.Quantity = quant * -1;
                        TransferItem.InvoiceSell.InvoiceDetailList.Add(invoicesDet);
                    }
                    else
                    {
                        // Remaining case: store 2's stock is not above ItemMin2. It is passed to
                        // NewMethod with store 2's free quantity, and NewMethod's returned total
                        // replaces totalCostIn.
                        totalCostIn = NewMethod(TransferItem, strId1, strId2, totalCostIn, item, free1);
                    }

                }
            }
            // The header fields are set after the loop so that totValue carries the final sum.
            // Both invoices share the "***" manual id, a zero discount and project 1.
            TransferItem.InvoiceBuy.InvoiceDate = DateTime.Now;
            TransferItem.InvoiceBuy.theAccountId = AccId1;
            TransferItem.InvoiceBuy.ManualId = "***";
            TransferItem.InvoiceBuy.InvoiceNote = "";
            TransferItem.InvoiceBuy.GetDate = DateTime.Now;
            TransferItem.InvoiceBuy.invoiceType = "Buy";
            TransferItem.InvoiceBuy.MaintenanceId = 0;
            TransferItem.InvoiceBuy.ResourceId = 0;
            TransferItem.InvoiceBuy.totValue = totalCostIn;
            TransferItem.InvoiceBuy.TaxId = 0;
            TransferItem.InvoiceBuy.DiscountId = 0;
            TransferItem.InvoiceBuy.DiscountValue = "0";
            TransferItem.InvoiceBuy.theProjectId = 1;


            TransferItem.InvoiceSell.InvoiceDate = DateTime.Now;
            TransferItem.InvoiceSell.ManualId = "***";
            TransferItem.InvoiceSell.InvoiceNote = "";
            TransferItem.InvoiceSell.theAccountId = AccId2;
            // On the sell side, the income and outcome accounts are both set to store 2's default
            // account.
            TransferItem.InvoiceSell.theIncomesAccID = TransferItem.InvoiceSell.theOutcomesAccID = AccId2;
            TransferItem.InvoiceSell.GetDate = DateTime.Now;
            TransferItem.InvoiceSell.invoiceType = "Sell";
            TransferItem.InvoiceSell.MaintenanceId = 0;
            TransferItem.InvoiceSell.ResourceId = 0;
            TransferItem.InvoiceSell.totValue = totalCostIn;
            TransferItem.InvoiceSell.TaxId = 0;
            TransferItem.InvoiceSell.DiscountId = 0;
            TransferItem.InvoiceSell.DiscountValue = "0";
            TransferItem.InvoiceSell.theProjectId = 1;
            TransferItem.TransferItemDate = DateTime.Now;
            TransferItem.TransferItemString = "نقل داخلي";

            // The transfer is stored globally before the "TransferItemsNotSaved" tab is opened, so
            // the tab is created after the object is complete.
            GlobalVars._TransferItem = TransferItem;
            StartForm.myHome.TabMethod("new", "TransferItemsNotSaved", "نقل داخلي");
        }
        /// <summary>
        /// Adds a paired buy/sell line for the item when free is positive; the quantity stays at
        /// the local quant value, 0, and totalCostIn is returned with that value added.
        /// </summary>
        private static double NewMethod(Classes.TransferItems transferItem, long storeId1, long storeId2, double totalCostIn, Classes.Items item, double free)
        {
            if (free > 0)
            {
                Classes.InvoicesDet invoicesDet = new Classes.InvoicesDet();
                double quant = 0;
                totalCostIn += quant;
                invoicesDet.Quantity = quant;
                invoicesDet.Status = "B";
                invoicesDet.Col1 = invoicesDet.Col2 = invoicesDet.Col3 = invoicesDet.Col4 = 0;
                invoicesDet.Price = 0;
                invoicesDet.StoreId = (int)storeId1;
                invoicesDet.theItemId = item.ItemId;
                invoicesDet.Used = 0;
                transferItem.InvoiceBuy.InvoiceDetailList.Add(invoicesDet);
                invoicesDet = (Classes.InvoicesDet)invoicesDet.Clone();
                invoicesDet.StoreId = (int)storeId2;
                invoicesDet.Status = "B";
                invoicesDet.Quantity = quant * -1;
                transferItem.InvoiceSell.InvoiceDetailList.Add(invoicesDet);
            }

            return totalCostIn;
        }
        /// <summary>
        /// Resolves a store id string to the store's default account. It returns null for a blank
        /// id, an unknown store, or a store without DefAccount. Non-numeric text throws from
        /// long.Parse.
        /// </summary>
        private Classes.Accounts GetAccountFromStore(string storeId)
        {
            Classes.Accounts acc = null;
            if (!string.IsNullOrWhiteSpace(storeId))
            {
                Classes.Stores store = Classes.Stores.retreiveStore(long.Parse(storeId), Classes.Database.MySQLClass.cmd1);
                if (store != null)
                {
                    if (!string.IsNullOrEmpty(store.DefAccount))
                    {
                        acc = Classes.Accounts.GetAccountByAccountId(store.DefAccount);
                    }
                }
            }
            return acc;
        }
        /// <summary>
        /// Builds a buy order for the selected supplier, covering every selected item whose free
        /// stock, plus optional pending orders and unposted production, is below the chosen limit.
        /// </summary>
        private void ProccessOrderMinimum()
        {
            Classes.Orders theorder = new Classes.Orders();
            string AccountId = lbl_SupplierId.Text;
            if (string.IsNullOrWhiteSpace(AccountId))
            {
                Style.ControlsStyle.StatusBarStyle(this.PP
                       , "يرجى ادخال المورد"
                       , false, 20, 850, 60, 488, 2000);
                return;
            }

            // A blank or invalid store label gives StoreId 0; the free-quantity queries below
            // receive that 0 as the store argument.
            long.TryParse(lbl_StoreId.Text, out long StoreId);
            bool IsMinimum1 = rdb_Minimum1.Checked;
            bool IsMinimum2 = rdb_Minimum2.Checked;
            bool IsMaximum = rdb_Max.Checked;
            bool chkOrders = chk_Minimum3.Checked;
            int quantity = 0;



            theorder.theAccountId = AccountId;
            theorder.OrderNote = "";
            theorder.OrderDate = DateTime.Now;
            theorder.GetDate = DateTime.Now;
            theorder.orderType = "Buy";
            theorder.ManualId = "";
            theorder.theUserId = "," + UserParameter.CurrentUser.UserId.ToString() + ",";
            theorder.ImagesCount = 0;
            double ItemAccQuantity = 0;
            string usedParents = "";
            List<Classes.Items> allsItems = new List<Classes.Items>();
            // lblItem may hold several comma-separated ids. Duplicates are dropped before
            // querying. An empty label still produces one "" entry, so allItemsListOf is called
            // once.
            var scans = lblItem.Text.Split(',');
            scans = scans.Distinct().ToArray();
            for (int i = 0; i < scans.Length; i++)
            {
                // With "only this supplier" ticked, the supplier id narrows each item list. The
                // barcode boxes act as include/exclude filters and are empty when their checkboxes
                // are off.
                if (cbSpecificAcc.Checked)
                    allsItems.AddRange(Classes.Items.allItemsListOf(scans[i], lbl_SupplierId.Text, txt_IncludeBarcode.Text, txt_ExcludeBarcode.Text));
                else
                    allsItems.AddRange(Classes.Items.allItemsListOf(scans[i], "", txt_IncludeBarcode.Text, txt_ExcludeBarcode.Text));
            }

            double quantInvoice = 0;
            double quantUnfinishedProduction = 0;
            foreach (Classes.Items item in allsItems)
            {
                // Both per-item extras are reset on every pass, so an unticked option never
                // carries a value over from the previous item.
                quantInvoice = 0;
                quantUnfinishedProduction = 0;
                double free = Classes.InvoicesDet.FreeQuantityItem(item.ItemId, StoreId, "", "", "", "");
                // The threshold is Min1, Min2 or Max, following the radio. If none matched,
                // quantity would keep the previous item's value; rdb_Minimum1 starts checked.
                if (IsMinimum1)
                    quantity = item.ItemMin1;
                else if (IsMinimum2) quantity = item.ItemMin2;
                else if (IsMaximum) quantity = item.ItemMax;
                // Pending order quantities and unposted production are added to free before the
                // comparison. This can lift an item above the threshold so that it is not ordered.
                if (chkOrders)
                {
                    quantInvoice = Classes.InvoicesDet.FreeOrderQuant(item.ItemId, StoreId);

                    free += quantInvoice;
                }
                if (chk_UnfinishedProduction.Checked)
                {
                    quantUnfinishedProduction = Classes.Production.UnfinishedProductionQuant(item.ItemId, StoreId);
                    free += quantUnfinishedProduction;
                }
                if (free < quantity)
                {
                    // An item with a zero threshold and negative stock is skipped, so a limit of 0
                    // never triggers an order.
                    if (quantity == 0 && free < 0)
                        continue;
                    Classes.OrdersDet orderDetails = new Classes.OrdersDet();
                    double quant = 0;
                    // The order always refills up to ItemMax, whatever threshold triggered it. For
                    // example, Max 50, Min1 10, stock 4 and pending orders 3 give free 7, which is
                    // below 10, so 43 is ordered.
                    quant = item.ItemMax - free;
                    orderDetails.Quantity = quant;
                    orderDetails.Status = "B";
                    orderDetails.Col1 = orderDetails.Col2 = orderDetails.Col3 = orderDetails.Col4 = 0;
                    orderDetails.Cost = 0;
                    orderDetails.Price = 0;
                    orderDetails.StoreId = (int)StoreId;
                    orderDetails.RefId = 0;
                    orderDetails.theItemId = item.ItemId;
                    orderDetails.theUserId = UserParameter.CurrentUser.UserId;
                    // For "b_al" items, Col1 carries prop2 parsed as a number (0 if unparsable).
                    // The item's parent is also added once as a zero-quantity line ahead of its
                    // first child.
                    if (item.ItemType.StartsWith("b_al"))
                    {
                        ItemAccQuantity = 0;
                        double.TryParse(item.prop2, out ItemAccQuantity);
                        orderDetails.Col1 = ItemAccQuantity;
                        // usedParents is a comma-delimited string such as ",12,,15,". Wrapping
                        // each id in commas keeps "1" from matching inside "12".
                        if (!usedParents.Contains("," + item.ItemParent + ","))
                        {
                            Classes.OrdersDet Parent = new Classes.OrdersDet();
                            Parent.Quantity = 0;
                            Parent.Status = "B";
                            Parent.Col1 = orderDetails.Col2 = orderDetails.Col3 = orderDetails.Col4 = 0;
                            Parent.Cost = 0;
                            Parent.Price = 0;
                            Parent.StoreId = (int)StoreId;
                            Parent.RefId = 0;
                            Parent.theItemId = item.ItemParent;
                            Parent.theUserId = UserParameter.CurrentUser.UserId;
                            theorder.OrderDetailList.Add(Parent);
                            usedParents = usedParents + "," + item.ItemParent + ",";
                        }
                    }
                    theorder.OrderDetailList.Add(orderDetails);
                }
            }
            // An empty result stops with a message instead of opening an empty order tab.
            if (theorder.OrderDetailList.Count == 0)
            {
                Style.ControlsStyle.StatusBarStyle(this.PP
                       , "لا يوجد اصناف تحت الحد الادنى"
                       , false, 20, 850, 60, 488, 2000);
                return;
            }
            // The handed-over order is a Clone of the built one, with the type re-set, the id set
            // to 0, and every detail made non-negative and detached from any order id.
            Classes.Orders theorder1 = (Classes.Orders)theorder.Clone();
            theorder1.orderType = "Buy";
            theorder1.OrderId = 0;
            foreach (Classes.OrdersDet dt in theorder1.OrderDetailList)
            {
                dt.Quantity = Math.Abs(dt.Quantity);
                dt.theOrderId = 0;
            }
            GlobalVars._Order = theorder1;
            Classes.Money Cost = new Classes.Money();
            GlobalVars._Money1 = Cost;
            StartForm.myHome.TabMethod("new", "OrdersEditNotSaved", Functions.getLangStr("OrderEdit", ""));
        }
        /// <summary>
        /// Shows the input panel for the checked order type and places it 5 px below panel1. It
        /// runs for both the radio being unchecked and the one being checked. Each run reads the
        /// current Checked states, so the final layout depends only on the selected mode.
        /// </summary>
        private void OrderType_Changed(object sender, EventArgs e)
        {
            // Everything is hidden first, so panels from the previous mode do not stay visible
            // before the new mode's panels are shown.
            panel2.Visible = P1.Visible = P2.Visible = groupBox2.Visible = gbRkood.Visible = false;

            groupBox2.Visible = true;
            if (rdb_InnerTransfer.Checked)
            {
                panel2.Top = panel1.Bottom + 5;
                panel2.Visible = groupBox2.Visible = true;

                // Printing is only offered for the buy-order and stagnant modes.
                btn_Print.Visible = false;
            }
            else if (rdb_OrderMinimum.Checked)
            {
                P1.Top = panel1.Bottom + 5;
                P1.Visible = true;
                btn_Print.Visible = groupBox2.Visible = true;
            }
            else if (rdb_rkood.Checked)
            {
                P2.Top = panel1.Bottom + 5;
                P2.Visible = true;
                btn_Print.Visible = gbRkood.Visible = true;
            }
        }
        /// <summary>
        /// Prepares the hidden viewer with the embedded buy-order report and a fixed size. getData
        /// then builds the rows and shows the viewer, and it shows nothing when validation fails.
        /// </summary>
        private void btn_Print_Click(object sender, EventArgs e)
        {

            report.Size = new Size(848, 464);
            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.OrderMinimumBuyReport.rdlc";
            report.LocalReport.EnableExternalImages = true;
            DataTable dt = new DataTable();

            getData(dt);
        }
        /// <summary>
        /// Recomputes the buy-order lines for printing and writes them into dt's columns C1 to C10
        /// for the "DS" data source. It then sets the report parameters and brings the viewer to
        /// the front.
        /// </summary>
        private void getData(DataTable dt)
        {
            // Rows supply eight values, so C9 and C10 remain empty in every row.
            dt.Columns.Add("C1");
            dt.Columns.Add("C2");
            dt.Columns.Add("C3");
            dt.Columns.Add("C4");
            dt.Columns.Add("C5");
            dt.Columns.Add("C6");
            dt.Columns.Add("C7");
            dt.Columns.Add("C8");
            dt.Columns.Add("C9");
            dt.Columns.Add("C10");
            Classes.Orders theorder = new Classes.Orders();
            string AccountId = lbl_SupplierId.Text;
            if (string.IsNullOrWhiteSpace(AccountId))
            {
                Style.ControlsStyle.StatusBarStyle(this.PP
                       , "يرجى ادخال المورد"
                       , false, 20, 850, 60, 488, 2000);
                return;
            }

            long StoreId = 0;
            if (string.IsNullOrWhiteSpace(lbl_StoreId.Text))
                StoreId = 0;
            else
                StoreId = long.Parse(lbl_StoreId.Text);
            theorder.theAccountId = AccountId;
            theorder.OrderNote = "";
            theorder.OrderDate = DateTime.Now;
            theorder.GetDate = DateTime.Now;
            theorder.orderType = "Buy";
            theorder.ManualId = "";
            theorder.theUserId = "," + UserParameter.CurrentUser.UserId.ToString() + ",";
            theorder.ImagesCount = 0;
            double ItemAccQuantity = 0;
            string usedParents = "";
            List<Classes.Items> allsItems;
            // Unlike ProccessOrderMinimum, this passes the whole lblItem text in a single call,
            // with no barcode filters.
            if (cbSpecificAcc.Checked)
                allsItems = Classes.Items.allItemsListOf(lblItem.Text, lbl_SupplierId.Text, "", "");
            else
                allsItems = Classes.Items.allItemsListOf(lblItem.Text, "", "", "");
            // itemsWitHAcc maps every item id that can appear on an order line, children and their
            // parents alike, to its item. The row-building loop looks each invoice line up here.
            Dictionary<string, Classes.Items> itemsWitHAcc = new Dictionary<string, Classes.Items>();


            bool IsMinimum1 = rdb_Minimum1.Checked;
            bool IsMinimum2 = rdb_Minimum2.Checked;
            bool chkOrders = chk_Minimum3.Checked;
            int quantity = 0;

            // quantBITEM sums, for each parent id, the weight of its "b_al" children: Col1 × prop1
            // × |quantity|, rounded to 2 places per child.
            Dictionary<string, double> quantBITEM = new Dictionary<string, double>();

            foreach (Classes.Items item in allsItems)
            {
                // "a_al" items are never ordered directly here; they only appear as parent lines
                // added for their children.
                if (item.ItemType.StartsWith("a_al"))
                    continue;

                double free = Classes.InvoicesDet.FreeQuantityItem(item.ItemId, StoreId, "", "", "", "");
                // There is no maximum branch. With rdb_Max selected, quantity keeps its value,
                // initially 0, so only items with negative stock qualify.
                if (IsMinimum1) quantity = item.ItemMin1;
                else if (IsMinimum2) quantity = item.ItemMin2;
                if (free < quantity)
                {
                    double quant = 0;
                    // Here the refill amount is computed first and then reduced by pending orders
                    // and unposted production. Those amounts also raise free, and the item is
                    // dropped if free reaches the threshold. For example, Max 50, Min1 10 and
                    // stock 4 give 46; with 8 on order, free becomes 12, so the item is skipped.
                    quant = item.ItemMax - free;
                    if (chkOrders)
                    {
                        double quantInvoice = Classes.InvoicesDet.FreeOrderQuant(item.ItemId, StoreId);
                        quant -= quantInvoice;
                        free += quantInvoice;
                    }
                    if (chk_UnfinishedProduction.Checked)
                    {
                        double quantUnfinishedProduction = Classes.Production.UnfinishedProductionQuant(item.ItemId, StoreId);
                        quant -= quantUnfinishedProduction;
                        free += quantUnfinishedProduction;
                    }
                    if (free >= quantity)
                    {
                        continue;
                    }
                    Classes.OrdersDet orderDetails = new Classes.OrdersDet();
                    orderDetails.Quantity = quant;
                    orderDetails.Status = "B";
                    orderDetails.Col1 = orderDetails.Col2 = orderDetails.Col3 = orderDetails.Col4 = 0;
                    orderDetails.Cost = 0;
                    orderDetails.Price = 0;
                    orderDetails.StoreId = (int)StoreId;
                    orderDetails.RefId = 0;
                    orderDetails.theItemId = item.ItemId;
                    orderDetails.theUserId = UserParameter.CurrentUser.UserId;
                    if (item.ItemType.StartsWith("b_al"))
                    {
                        ItemAccQuantity = 0;
                        double.TryParse(item.prop2, out ItemAccQuantity);
                        orderDetails.Col1 = ItemAccQuantity;
                        if (!usedParents.Contains("," + item.ItemParent + ","))
                        {
                            Classes.OrdersDet Parent = new Classes.OrdersDet();
                            Parent.Quantity = 0;
                            Parent.Status = "B";
                            Parent.Col1 = orderDetails.Col2 = orderDetails.Col3 = orderDetails.Col4 = 0;
                            Parent.Cost = 0;
                            Parent.Price = 0;
                            Parent.StoreId = (int)StoreId;
                            Parent.RefId = 0;
                            Parent.theItemId = item.ItemParent;
                            Parent.theUserId = UserParameter.CurrentUser.UserId;
                            theorder.OrderDetailList.Add(Parent);
                            if (!itemsWitHAcc.ContainsKey(item.ItemParent))
                                itemsWitHAcc.Add(item.ItemParent, Classes.Items.retreiveItem(item.ItemParent, Classes.Database.MySQLClass.cmd1));
                            usedParents = usedParents + "," + item.ItemParent + ",";

                        }
                        // Each child's weight is added to its parent's running total. For example,
                        // prop2 "1.5", prop1 "2" and quantity 38 add 114. double.Parse throws when
                        // prop1 is not numeric.
                        if (quantBITEM.ContainsKey(item.ItemParent)) quantBITEM[item.ItemParent] += Math.Round((orderDetails.Col1 * double.Parse(item.prop1) * Math.Abs(orderDetails.Quantity)), 2);
                        else quantBITEM.Add(item.ItemParent, Math.Round((orderDetails.Col1 * double.Parse(item.prop1) * Math.Abs(orderDetails.Quantity)), 2));
                    }
                    theorder.OrderDetailList.Add(orderDetails);
                    if (!itemsWitHAcc.ContainsKey(item.ItemId))
                        itemsWitHAcc.Add(item.ItemId, item);

                }
            }
            if (theorder.OrderDetailList.Count == 0)
            {
                Style.ControlsStyle.StatusBarStyle(this.PP
                       , "لا بيانات للطباعة"
                       , false, 20, 850, 60, 488, 2000);
                return;
            }
            // The order is converted to an invoice, and its detail lines drive the rows. Each
            // line's item id must be a key in itemsWitHAcc.
            Classes.Invoices theInvoice = Classes.Invoices.invoiceFromOrder(theorder);
            foreach (Classes.InvoicesDet det in theInvoice.InvoiceDetailList)
            {
                Classes.Items itm = itemsWitHAcc[det.theItemId];
                if (itm.ItemType == "b_al")
                {
                    // "b_al" rows show the first barcode segment, name, Col1, prop1, absolute
                    // quantity, rounded weight, the constant 2 in C7, and an item image URL built
                    // from the files host and HTTP port.
                    dt.Rows.Add(itm.Barcode.Split(GlobalVars.SEP)[0], itm.ItemString, det.Col1, itm.prop1, Math.Abs(det.Quantity), Math.Round((det.Col1 * double.Parse(itm.prop1) * Math.Abs(det.Quantity)), 2), 2, "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/items" + Global.Vars.DirPrefix + "/" + itm.ItemId + "_0.png");
                }
                else if (itm.ItemType == "a_al")
                {
                    // Parent rows show the summed child weight from quantBITEM in C3 and put 1 in
                    // C7.
                    dt.Rows.Add(itm.Barcode.Split(GlobalVars.SEP)[0], itm.ItemString, quantBITEM[itm.ItemId], "-", "-", det.Col5, 1,"");
                }
                else
                {
                    // For other items, C7 gets 6 for "a_store"/"a_Serial" types whose lowercased
                    // type contains "note", 0 for other "a_store"/"a_Serial" types, and 1 for
                    // everything else.
                    dt.Rows.Add(itm.Barcode.Split(GlobalVars.SEP)[0], itm.ItemString,( !(det.Quantity==0 && itm.ItemType=="a_al") ? Math.Abs(det.Quantity).ToString():""), "-", "-", det.Col5, itm.ItemType.StartsWith("a_store") || itm.ItemType.StartsWith("a_Serial") ? itm.ItemType.ToLower().Contains("note")?6:0 : 1,"");
                }
            }
            // The data source name "DS" and the parameter names must match the names defined in
            // the embedded RDLC, or the report fails to bind.
            ReportDataSource rds = new ReportDataSource("DS", dt);
            report.LocalReport.DataSources.Clear();
            report.LocalReport.DataSources.Add(rds);
            List<ReportParameter> paramers = new List<ReportParameter>();
            paramers.Add(new ReportParameter("P_FontName", Style.ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            paramers.Add(new ReportParameter("langBarCode", Functions.getLangStr("Barcode", "")));
            paramers.Add(new ReportParameter("langItemName", Functions.getLangStr("ItemName", "")));
            paramers.Add(new ReportParameter("langAmount", Functions.getLangStr("Amount", "")));
            paramers.Add(new ReportParameter("Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/cover.png"));
            paramers.Add(new ReportParameter("Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/footer.png"));
            paramers.Add(new ReportParameter("langTotalPrice", Functions.getLangStr("TotalPrice", "")));
            paramers.Add(new ReportParameter("langMWeight", Functions.getLangStr("MWeight", "")));
            paramers.Add(new ReportParameter("langPiecesCount", Functions.getLangStr("PiecesCount", "")));
            paramers.Add(new ReportParameter("langUnitPrice", Functions.getLangStr("UnitPrice", "")));
            paramers.Add(new ReportParameter("langHeight", Functions.getLangStr("Length", "")));
            paramers.Add(new ReportParameter("title", "طلبية حد أدنى"));
            paramers.Add(new ReportParameter("langTotalWeight", Functions.getLangStr("TotalWeight", "")));
            paramers.Add(new ReportParameter("langBeforeTaxAndDiscount", Functions.getLangStr("BeforeTaxAndDiscount", "")));
            report.LocalReport.SetParameters(paramers);
            report.RefreshReport();
            report.BringToFront();
            // Moves Back to the report corner; btn_Back_Click puts it back when the report is
            // hidden.
            btn_Back.Location = new Point(810, 488);
            report.Visible = true;
        }
        /// <summary>
        /// Refreshes the viewer once on load, while it is still hidden.
        /// </summary>
        private void OrdersMinimum_Load(object sender, EventArgs e)
        {
            report.RefreshReport();
        }
        /// <summary>
        /// Handler for a zero-sized button that acts only when its Tag is "F10" and the buy-order
        /// mode is selected. It opens a list editor over item ids and names.
        /// </summary>
        private void SAVECLK_Click(object sender, EventArgs e)
        {
            if (SAVECLK.Tag != null)
                if (SAVECLK.Tag.ToString().Equals("F10"))
                    if (rdb_OrderMinimum.Checked)
                    {
                        try
                        {
                            List<string>[] Lists = Classes.ItemAccounts.AllItemAccountsString(lbl_SupplierId.Text);
                            List<string> Ids;
                            List<string> Names;
                            // With no item typed, the list starts from all items linked to the
                            // selected supplier. Otherwise it starts from the comma-separated ids
                            // in txt_Item and names in lblItem.
                            if (txt_Item.Text == "")
                            {
                                Ids = Lists[0];
                                Names = Lists[1];
                            }
                            else
                            {
                                Ids = txt_Item.Text.Split(',').ToList();
                                Names = lblItem.Text.Split(',').ToList();
                            }
                            var Result = Style.ListTextBoxes.Show(Ids, Names, "Item", false);
                            // A non-empty result locks txt_Item so the chosen list is not
                            // overwritten by typing; an empty result unlocks it.
                            if (Result[0].Trim() != "")
                            {
                                txt_Item.Enabled = false;
                                txt_Item.ReadOnly = true;
                                txt_Item.Text = Result[0];
                                lblItem.Text = Result[1];
                            }
                            else
                            {
                                txt_Item.Enabled = true;
                                txt_Item.ReadOnly = false;
                                txt_Item.Text = Result[0];
                                lblItem.Text = Result[1];
                            }
                        }
                        catch
                        {
                            txt_Item.Text = "";
                            lblItem.Text = "";
                            txt_Item.Enabled = true;
                            txt_Item.ReadOnly = false;
                        }


                    }
        }

        /// <summary>
        /// The include-barcode box is editable only while its checkbox is ticked. Unticking clears
        /// it so that a stale filter is not passed to allItemsListOf.
        /// </summary>
        private void chk_barcode_CheckedChanged(object sender, EventArgs e)
        {
            txt_IncludeBarcode.Enabled = chk_Includebarcode.Checked;
            if (!txt_IncludeBarcode.Enabled) txt_IncludeBarcode.Text = "";
        }

        /// <summary>
        /// The exclude-barcode box follows the same rule: it is disabled and cleared whenever its
        /// checkbox is off.
        /// </summary>
        private void chk_Excludebarcode_CheckedChanged(object sender, EventArgs e)
        {
            txt_ExcludeBarcode.Enabled = chk_Excludebarcode.Checked;
            if (!txt_ExcludeBarcode.Enabled) txt_ExcludeBarcode.Text = "";
        }
    }
}
