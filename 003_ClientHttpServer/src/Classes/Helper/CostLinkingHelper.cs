/*
 * Links invoice detail lines to cost records in MySQL so that each sale or return carries the cost
 * of the stock it draws from, then marks the invoice closed. DoCostLinking dispatches on the
 * invoice type. Buy inserts new cost links, and Sell consumes remaining quantity on closed buy
 * links. ReturnSell and ReturnBuy raise the Used count on closed sell or buy links from the same
 * account. The four lists created in DoCostLinking are filled by the linking helpers and then
 * handed to RollBackCostLinking, which undoes the database writes when linking or closing fails.
 * Every database call goes through the single MySqlCommand passed in by the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ClientHttpServer.Global;
using MySql.Data.MySqlClient;

namespace ClientHttpServer.Classes.Helper
{
    public class CostLinkingHelper
    {
        /// <summary>
        /// Result of one linking run.
        /// </summary>
        public class WorkResult
        {
            /// <summary>
            /// Success has three values. Null means nothing was written: the invoice was invalid,
            /// the return was blocked, or there was not enough stock. False means a step threw and
            /// the caller rolled back. True means the links were saved and the invoice was closed.
            /// </summary>
            public bool? Success { get; set; }

            /// <summary>
            /// Sum of Quantity times Cost over the links created for a Sell or ReturnSell. It stays
            /// 0 for Buy, for ReturnBuy and for every result whose Success is not true.
            /// </summary>
            public double totalCost { get; set; }
        }

        /// <summary>
        /// Entry point. listItemSerial is optional; when it holds serials for a detail line, that
        /// line is linked one unit per serial. IsProd makes sell lines take their price from the
        /// linked cost and rewrites the invoice total afterwards.
        /// </summary>
        public static async Task<WorkResult> DoCostLinking(Invoices invoice, MySqlCommand cmd, List<ItemSerial> listItemSerial = null, bool IsProd = false)
        {
            // An invoice without a saved id cannot be linked or closed, so it is reported as not
            // processed rather than as a failure.
            if (invoice == null || invoice.InvoiceId == 0)
                return new WorkResult
                {
                    Success = null,
                    totalCost = 0
                };

            // Returns are first checked against the original invoices of the same account. A null
            // answer (query error) or a true answer stops the run before any list is built.
            if (invoice.invoiceType == Enums.OpType.ReturnSell.ToString() || invoice.invoiceType == Enums.OpType.ReturnBuy.ToString())
            {
                // ReturnSell is checked against Sell invoices, and ReturnBuy against Buy invoices.
                String InvType = invoice.invoiceType == Enums.OpType.ReturnSell.ToString() ? Enums.OpType.Sell.ToString() : Enums.OpType.Buy.ToString();

                var result = await IsItemNotExistInInvoiceSameAcc(invoice, InvType, cmd);

                if (result == null)
                    return new WorkResult
                    {
                        Success = null,
                        totalCost = 0
                    };

                if (result == true)
                    return new WorkResult
                    {
                        Success = null,
                        totalCost = 0
                    };
            }

            // These lists are owned here and filled by the helper for the invoice type, so
            // RollBackCostLinking sees the records that were inserted or changed.
            List<CostLinking> BuyCostLinkList = new List<CostLinking>();
            List<CostLinking> SellCostLinkList = new List<CostLinking>();
            List<CostLinking> RSellCostLinkList = new List<CostLinking>();
            List<CostLinking> RBuyCostLinkList = new List<CostLinking>();


            WorkResult workResult = null;

            if (invoice.invoiceType == Enums.OpType.Buy.ToString())
            {
                workResult = await BuyLinking(invoice, BuyCostLinkList, listItemSerial, cmd);
            }
            else if (invoice.invoiceType == Enums.OpType.Sell.ToString())
            {
                workResult = await SellLinking(invoice, BuyCostLinkList, SellCostLinkList, listItemSerial, cmd,IsProd);
            }
            else if (invoice.invoiceType == Enums.OpType.ReturnSell.ToString())
            {
                workResult = await ReturnSellLinking(invoice, SellCostLinkList, RSellCostLinkList, listItemSerial, cmd);
            }
            else if (invoice.invoiceType == Enums.OpType.ReturnBuy.ToString())
            {
                workResult = await ReturnBuyLinking(invoice, BuyCostLinkList, RBuyCostLinkList, listItemSerial, cmd);
            }
            // A null Success means nothing was written, so the result is returned without
            // rollback.
            if (workResult.Success == null)
            {
                return workResult;
            }
            else if (workResult.Success == false)
            {
                workResult.totalCost = 0;
                // Undo uses the lists as the helper left them. In the Sell, ReturnSell and
                // ReturnBuy branches, each index in the link list matches the same index in the
                // source list.
                await RollBackCostLinking(invoice.invoiceType, BuyCostLinkList, SellCostLinkList, RSellCostLinkList, RBuyCostLinkList, cmd);
                return new WorkResult
                {
                    Success = false,
                    totalCost = 0
                };
            }
            else if (await ChangeInvoiceStateClose(invoice, cmd) == false)
            {
                // Closing is attempted only after the links are saved. If it fails, the saved
                // links are undone so that links do not stay on an invoice that is not marked
                // closed.
                workResult.totalCost = 0;
                await RollBackCostLinking(invoice.invoiceType, BuyCostLinkList, SellCostLinkList, RSellCostLinkList, RBuyCostLinkList, cmd);
                return new WorkResult
                {
                    Success = false,
                    totalCost = 0
                };
            }


            // For production sell invoices, LinkSellInvoicesDetails has set each detail Price to
            // the linked cost, so the total is rebuilt from absolute quantities. Example: details
            // of -2 at 5 and 3 at 4 give 2*5 + 3*4 = 22.
            if(IsProd && workResult.Success != null && workResult.Success == true)
            {
                invoice.totValue = invoice.InvoiceDetailList.Sum(it => (Math.Abs(it.Quantity) * it.Price));
                invoice.update(cmd, "invoices", "invoicesdet");
            }

            return workResult;
        }

        /// <summary>
        /// Deletes a closed-state record. A record with no positive id has nothing to delete and
        /// counts as success; an exception gives false.
        /// </summary>
        private static async Task<bool> RollBackState(InvoiceClosed invoiceclosed, MySqlCommand cmd)
        {
            try
            {
                if (invoiceclosed == null || invoiceclosed.Id <= 0)
                    return true;
                return await invoiceclosed.DeleteAsync(cmd);
            }
            catch { }

            return false;
        }
        /// <summary>
        /// Inserts an InvoiceClosed row that marks the invoice closed. Success is read from the id
        /// after Insert.
        /// </summary>
        private static async Task<bool> ChangeInvoiceStateClose(Invoices invoice, MySqlCommand cmd)
        {
            try
            {
                if (invoice == null || invoice.InvoiceId == 0)
                    return false;



                InvoiceClosed invoiceclosed = null;
                if (invoiceclosed == null)
                    invoiceclosed = new InvoiceClosed();

                invoiceclosed.InvoiceType = invoice.invoiceType;
                invoiceclosed.theInvoiceId = invoice.InvoiceId;
                invoiceclosed.IsClosed = true;

                if (invoiceclosed.Id == 0)
                    await invoiceclosed.Insert(cmd);
                else
                    await invoiceclosed.Update(cmd);

                // Insert is expected to fill Id. A non-positive Id after the call counts as a
                // failed save and gives false after RollBackState.
                if (invoiceclosed.Id <= 0)
                {
                    await RollBackState(invoiceclosed, cmd);
                    return false;
                }
                return true;

            }
            catch { }


            return false;
        }
        /// <summary>
        /// Creates cost links for a purchase, using each detail's Price as the Cost. Links are
        /// built in memory first and inserted afterwards; each is already in BuyCostLinkList, which
        /// the caller passes to rollback.
        /// </summary>
        private static async Task<WorkResult> BuyLinking(Invoices invoice, List<CostLinking> BuyCostLinkList, List<ItemSerial> listItemSerial, MySqlCommand cmd)
        {
            try
            {
                foreach (InvoicesDet det in invoice.InvoiceDetailList)
                {
                    CostLinking BuyCostLink = new CostLinking();
                    BuyCostLink.InvId = invoice.InvoiceId;
                    BuyCostLink.DetId = det.DetId;
                    BuyCostLink.InvType = invoice.invoiceType;
                    BuyCostLink.Cost = det.Price;
                    BuyCostLink.theItemId = det.theItemId;

                    // Serials are matched on both detail id and item id. With a null
                    // listItemSerial, disent is null and the detail falls to the quantity branch.
                    List<ItemSerial> disent = listItemSerial?.FindAll(it => ((it.InvoiceDetId == det.DetId) && (it.ItemId == det.theItemId)));
                    if (disent != null && disent.Count > 0)
                    {

                        foreach (ItemSerial sermaster in disent)
                        {
                            // Each serial becomes its own link with Quantity 1, copied from the
                            // template so the links are separate objects. Example: a detail of 3
                            // units with 3 serials gives three links of Quantity 1.
                            CostLinking mulitCost = Functions.CopyObject(BuyCostLink);
                            mulitCost.Quantity = 1;
                            mulitCost.SerialString = sermaster.SerialString;
                            BuyCostLinkList.Add(mulitCost);
                        }
                    }
                    else
                    {
                        // Without serials, one link carries the whole detail quantity as stored.
                        BuyCostLink.Quantity = det.Quantity;
                        BuyCostLinkList.Add(BuyCostLink);
                    }

                }

                // An exception during any insert lands in the catch and gives Success false, which
                // makes DoCostLinking call RollBackCostLinking with this list.
                foreach (CostLinking BuyCost in BuyCostLinkList)
                {
                    await BuyCost.Insert(cmd);
                }
                return new WorkResult
                {
                    Success = true,
                    totalCost = 0
                };
            }
            catch { }

            return new WorkResult
            {
                Success = false,
                totalCost = 0
            };
        }
        /// <summary>
        /// Links each sell detail to the remaining quantity on closed buy links. All lookups and
        /// in-memory changes happen first. Only when every detail is fully covered are the buy
        /// links updated and the sell links inserted, so a shortage writes nothing.
        /// </summary>
        private static async Task<WorkResult> SellLinking(Invoices invoice, List<CostLinking> BuyCostLinkList, List<CostLinking> SellCostLinkList, List<ItemSerial> listItemSerial, MySqlCommand cmd, bool IsProd = false)
        {
            BuyCostLinkList.Clear();
            SellCostLinkList.Clear();
            try
            {

                bool NoEnoughItems = false;
                string serialsInfo = "";
                foreach (InvoicesDet det in invoice.InvoiceDetailList)
                {
                    double itemsLeft = 0;

                    // Serial selection works as in BuyLinking: matched on detail id and item id,
                    // and skipped when listItemSerial is null.
                    List<ItemSerial> disent = listItemSerial?.FindAll(it => ((it.InvoiceDetId == det.DetId) && (it.ItemId == det.theItemId)));
                    if (disent != null && disent.Count > 0)
                    {
                        foreach (ItemSerial sermaster in disent)
                        {
                            serialsInfo = "، سيريال: " + sermaster.SerialString;
                            // Each serial asks for exactly one unit tied to that serial string.
                            // The first serial that cannot be covered stops the loop with
                            // itemsLeft above zero.
                            itemsLeft = await LinkSellInvoicesDetails(invoice, det, BuyCostLinkList, SellCostLinkList, cmd, sermaster.SerialString,IsProd);
                            if (itemsLeft > 0)
                                break;
                        }
                    }
                    else
                    {
                        itemsLeft = await LinkSellInvoicesDetails(invoice, det, BuyCostLinkList, SellCostLinkList, cmd,"",IsProd);
                    }

                    // Any uncovered quantity ends the loop for the whole invoice and leads to
                    // Success null. serialsInfo here is built from Items.retreiveItemString for
                    // the item and the last serial tried.
                    if (itemsLeft > 0)
                    {
                        serialsInfo = "الصنف: " + Items.retreiveItemString(det.theItemId, cmd) + serialsInfo;
                        NoEnoughItems = true;
                        break;
                    }
                    // Reset so the next detail starts without the previous serial text.
                    serialsInfo = "";
                }

                if (NoEnoughItems)
                    return new WorkResult
                    {
                        Success = null,
                        totalCost = 0
                    };

                // A buy link drawn from twice appears twice in the list as the same object, so
                // each update saves its final Quantity.
                foreach (CostLinking Buycost in BuyCostLinkList)
                {
                    await Buycost.Update(cmd);
                }
                foreach (CostLinking SellCostLink in SellCostLinkList)
                {
                    await SellCostLink.Insert(cmd);
                }

                // Example: sell links of 3 at cost 10 and 2 at cost 12 give a totalCost of 54.
                double totalCost = SellCostLinkList.Sum(it => (it.Quantity * it.Cost));
                return new WorkResult
                {
                    Success = true,
                    totalCost = totalCost
                };
            }
            catch { }

            return new WorkResult
            {
                Success = false,
                totalCost = 0
            };
        }
        /// <summary>
        /// Draws the quantity of one detail, or one serial unit, from closed buy links for the same
        /// item, store and serial, in the order the query returns them. Returns how much could not
        /// be covered; 0 means the detail is fully linked.
        /// </summary>
        private static async Task<double> LinkSellInvoicesDetails(Invoices invoice, InvoicesDet det, List<CostLinking> BuyCostLinkList, List<CostLinking> SellCostLinkList, MySqlCommand cmd, string SerialString = "", bool IsProd = false)
        {
            CostLinking SellCostLink = new CostLinking();
            SellCostLink.InvId = invoice.InvoiceId;
            SellCostLink.DetId = det.DetId;
            SellCostLink.InvType = invoice.invoiceType;
            SellCostLink.Price = det.Price;
            SellCostLink.SerialString = SerialString;
            SellCostLink.theItemId = det.theItemId;



            List<CostLinking> Costs = await CostLinking.BuyInvoiceClosedByItemId(det.theItemId, det.StoreId.ToString(), SerialString, cmd);
            // Rows already touched by earlier details of this invoice are swapped for the
            // in-memory objects, so their reduced Quantity is seen before anything is written.
            // Without this, two lines for the same item could both draw the same stock.
            Costs = Costs.Select(c => BuyCostLinkList.FirstOrDefault(b => b.Id == c.Id) ?? c).ToList();
            // The absolute value is taken, so a stored quantity of -5 gives itemsLeft 5. A serial
            // always stands for one unit.
            double itemsLeft = String.IsNullOrWhiteSpace(SerialString) ? Math.Abs(det.Quantity) : 1;

            if (itemsLeft > 0)
                foreach (CostLinking cost in Costs)
                {
                    if (itemsLeft <= 0)
                        break;

                    // Available stock on a buy link is Quantity minus Used; links with nothing
                    // left are skipped.
                    double GetusedLeft = cost.Quantity - cost.Used;
                    if (GetusedLeft > 0)
                    {

                        // Example: needing 5 from links with 3 and 4 available takes 3, then 2,
                        // leaving itemsLeft 0.
                        double takenFromMaster = Math.Min(GetusedLeft, itemsLeft);

                        CostLinking Selllink = Functions.CopyObject(SellCostLink);
                        Selllink.Quantity = takenFromMaster;
                        Selllink.Cost = cost.Cost;
                        Selllink.LInvId = cost.InvId;
                        Selllink.LDetId = cost.DetId;
                        // RefId ties the sell link to the buy link it drew from. LInvId and LDetId
                        // record that link's invoice and detail.
                        Selllink.RefId = cost.Id;

                        // In production mode the detail price follows the cost. With several
                        // source links, the last one taken sets det.Price.
                        if (IsProd)
                        {
                            det.Price = cost.Cost;
                            Selllink.Price = cost.Cost;
                        }

                        // A sale lowers Quantity on the buy link, while returns raise Used.
                        // Rollback reverses each in the same field.
                        cost.Quantity -= takenFromMaster;

                        // Adding the buy link alongside the sell link keeps both lists the same
                        // length and index-aligned, which RollBackCostLinking relies on for Sell.
                        BuyCostLinkList.Add(cost);
                        SellCostLinkList.Add(Selllink);

                        itemsLeft -= takenFromMaster;
                    }
                }

            return itemsLeft;
        }


        /// <summary>
        /// Links each return-sell detail to closed sell links of the same account. It has the same
        /// check-then-write shape as SellLinking: nothing is saved unless every detail is covered.
        /// </summary>
        private static async Task<WorkResult> ReturnSellLinking(Invoices invoice, List<CostLinking> SellCostLinkList, List<CostLinking> RSellCostLinkList, List<ItemSerial> listItemSerial, MySqlCommand cmd)
        {
            RSellCostLinkList.Clear();
            SellCostLinkList.Clear();
            try
            {

                bool NoEnoughItems = false;
                string serialsInfo = "";
                foreach (InvoicesDet det in invoice.InvoiceDetailList)
                {
                    double itemsLeft = 0;

                    List<ItemSerial> disent = listItemSerial?.FindAll(it => ((it.InvoiceDetId == det.DetId) && (it.ItemId == det.theItemId)));
                    if (disent != null && disent.Count > 0)
                    {
                        foreach (ItemSerial sermaster in disent)
                        {
                            serialsInfo = "، سيريال: " + sermaster.SerialString;
                            // One unit per serial. The first serial that cannot be matched to a
                            // sell link stops this line and, below, the whole invoice.
                            itemsLeft = await LinkReturnSellInvoicesDetails(invoice, det, SellCostLinkList, RSellCostLinkList, cmd, sermaster.SerialString);
                            if (itemsLeft > 0)
                                break;
                        }
                    }
                    else
                    {
                        itemsLeft = await LinkReturnSellInvoicesDetails(invoice, det, SellCostLinkList, RSellCostLinkList, cmd);
                    }

                    if (itemsLeft > 0)
                    {
                        serialsInfo = "الصنف: " + Items.retreiveItemString(det.theItemId, cmd) + serialsInfo;
                        NoEnoughItems = true;
                        break;
                    }
                    serialsInfo = "";
                }

                if (NoEnoughItems)
                    return new WorkResult
                    {
                        Success = null,
                        totalCost = 0
                    };

                // The sell links are saved with their raised Used counts before the return links
                // are inserted.
                foreach (CostLinking selcostlink in SellCostLinkList)
                {
                    await selcostlink.Update(cmd);
                }
                foreach (CostLinking RSellCostLink in RSellCostLinkList)
                {
                    await RSellCostLink.Insert(cmd);
                }

                // The cost reported is that of the original sale: Quantity times the Cost copied
                // from each sell link, not the return price.
                double totalCost = RSellCostLinkList.Sum(it => (it.Quantity * it.Cost));
                return new WorkResult
                {
                    Success = true,
                    totalCost = totalCost
                };
            }
            catch { }

            return new WorkResult
            {
                Success = false,
                totalCost = 0
            };
        }
        /// <summary>
        /// Finds closed sell links for the item, account, store and serial, and marks part of each
        /// as returned. Returns the quantity that found no sell link.
        /// </summary>
        private static async Task<double> LinkReturnSellInvoicesDetails(Invoices invoice, InvoicesDet det, List<CostLinking> SellCostLinkList, List<CostLinking> RSellCostLinkList, MySqlCommand cmd, string SerialString = "")
        {
            CostLinking RSellCostLink = new CostLinking();
            RSellCostLink.InvId = invoice.InvoiceId;
            RSellCostLink.DetId = det.DetId;
            RSellCostLink.InvType = invoice.invoiceType;
            RSellCostLink.Price = det.Price;
            RSellCostLink.SerialString = SerialString;
            RSellCostLink.theItemId = det.theItemId;



            List<CostLinking> Costs = await CostLinking.SellInvoiceClosedByItemIdSameAcc(det.theItemId, invoice.theAccountId, det.StoreId.ToString(), SerialString, cmd);
            // As in the sell path, sell links already changed by earlier lines are reused from
            // memory, so a returned quantity is not counted twice.
            Costs = Costs.Select(c => SellCostLinkList.FirstOrDefault(s => s.Id == c.Id) ?? c).ToList();
            double itemsLeft = String.IsNullOrWhiteSpace(SerialString) ? Math.Abs(det.Quantity) : 1;

            if (itemsLeft > 0)
                foreach (CostLinking cost in Costs)
                {
                    if (itemsLeft <= 0)
                        break;

                    // Returnable quantity is Quantity minus Used. Example: a sell link of 4 with
                    // Used 1 allows 3 more units to be returned.
                    double GetusedLeft = cost.Quantity - cost.Used;
                    if (GetusedLeft > 0)
                    {

                        double takenFromMaster = Math.Min(GetusedLeft, itemsLeft);

                        CostLinking RSelllink = Functions.CopyObject(RSellCostLink);
                        RSelllink.Quantity = takenFromMaster;
                        RSelllink.Cost = cost.Cost;
                        RSelllink.LInvId = cost.InvId;
                        RSelllink.LDetId = cost.DetId;
                        RSelllink.RefId = cost.Id;



                        // Used grows while Quantity stays the same, so the sold amount stays on
                        // the link and the returned part is tracked separately.
                        cost.Used += takenFromMaster;

                        SellCostLinkList.Add(cost);
                        RSellCostLinkList.Add(RSelllink);

                        itemsLeft -= takenFromMaster;

                    }
                }
            

            return itemsLeft;
        }

        /// <summary>
        /// Links return-buy details to closed buy links of the same account and saves them only
        /// when every detail is covered. totalCost stays 0 on success.
        /// </summary>
        private static async Task<WorkResult> ReturnBuyLinking(Invoices invoice, List<CostLinking> BuyCostLinkList, List<CostLinking> RBuyCostLinkList, List<ItemSerial> listItemSerial, MySqlCommand cmd)
        {
            BuyCostLinkList.Clear();
            RBuyCostLinkList.Clear();
            double totalCost = 0;
            try
            {
                string serialsInfo = "";
                bool NoEnoughItems = false;
                foreach (InvoicesDet det in invoice.InvoiceDetailList)
                {
                    double itemsLeft = 0;
                    List<ItemSerial> disent = listItemSerial?.FindAll(it => ((it.InvoiceDetId == det.DetId) && (it.ItemId == det.theItemId)));
                    if (disent != null && disent.Count > 0)
                    {
                        foreach (ItemSerial sermaster in disent)
                        {
                            serialsInfo = "، سيريال: " + sermaster.SerialString;
                            itemsLeft = await LinkReturnBuyInvoicesDetails(invoice, det, BuyCostLinkList, RBuyCostLinkList, cmd, sermaster.SerialString);
                            if (itemsLeft > 0)
                                break;
                        }
                    }
                    else
                    {
                        itemsLeft = await LinkReturnBuyInvoicesDetails(invoice, det, BuyCostLinkList, RBuyCostLinkList, cmd);
                    }

                    if (itemsLeft > 0)
                    {
                        serialsInfo = "الصنف: " + Items.retreiveItemString(det.theItemId, cmd) + serialsInfo;
                        NoEnoughItems = true;
                        break;
                    }
                    serialsInfo = "";
                }

                if (NoEnoughItems)
                    return new WorkResult
                    {
                        Success = null,
                        totalCost = 0
                    };

                // The buy links are saved with their raised Used before the return links are
                // inserted.
                foreach (CostLinking cost in BuyCostLinkList)
                {
                    await cost.Update(cmd);
                }
                foreach (CostLinking rcost in RBuyCostLinkList)
                {
                    await rcost.Insert(cmd);
                }

                return new WorkResult
                {
                    Success = true,
                    totalCost = totalCost
                };
            }
            catch { }

            return new WorkResult
            {
                Success = false,
                totalCost = 0
            };
        }
        /// <summary>
        /// Draws the returned quantity from closed buy links of the same account, item, store and
        /// serial by raising Used. Returns the quantity left uncovered.
        /// </summary>
        private static async Task<double> LinkReturnBuyInvoicesDetails(Invoices invoice, InvoicesDet det, List<CostLinking> BuyCostLinkList, List<CostLinking> RBuyCostLinkList, MySqlCommand cmd, string SerialString = "")
        {
            CostLinking RBuyCostLink = new CostLinking();
            RBuyCostLink.InvId = invoice.InvoiceId;
            RBuyCostLink.DetId = det.DetId;
            RBuyCostLink.InvType = invoice.invoiceType;
            RBuyCostLink.Price = det.Price;
            RBuyCostLink.SerialString = SerialString;
            RBuyCostLink.theItemId = det.theItemId;


            List<CostLinking> Costs = await CostLinking.BuyInvoiceClosedByItemIdSameAcc(det.theItemId, invoice.theAccountId, det.StoreId.ToString(), SerialString, cmd);
            Costs = Costs.Select(c => BuyCostLinkList.FirstOrDefault(b => b.Id == c.Id) ?? c).ToList();
            double itemsLeft = String.IsNullOrWhiteSpace(SerialString) ? Math.Abs(det.Quantity) : 1;

            if (itemsLeft > 0)
                foreach (CostLinking cost in Costs)
                {
                    if (itemsLeft <= 0)
                        break;

                    // This is the same Quantity minus Used measure that LinkSellInvoicesDetails
                    // uses, so a unit returned here is no longer counted as available to sell.
                    double GetusedLeft = cost.Quantity - cost.Used;
                    if (GetusedLeft > 0)
                    {

                        double takenFromMaster = Math.Min(GetusedLeft, itemsLeft);

                        CostLinking RBuylink = Functions.CopyObject(RBuyCostLink);
                        RBuylink.Quantity = takenFromMaster;
                        RBuylink.Cost = cost.Cost;
                        RBuylink.LInvId = cost.InvId;
                        RBuylink.LDetId = cost.DetId;

                        // Each added pair keeps BuyCostLinkList and RBuyCostLinkList index-aligned
                        // for rollback.
                        cost.Used += takenFromMaster;
                        BuyCostLinkList.Add(cost);
                        RBuyCostLinkList.Add(RBuylink);

                        itemsLeft -= takenFromMaster;

                    }
                }
            

            return itemsLeft;
        }



        /// <summary>
        /// Queries the return invoice against earlier invoices of type InvType from the same
        /// account. A non-empty result gives true, an empty one gives false, and an exception gives
        /// null. DoCostLinking stops on both true and null.
        /// </summary>
        private static async Task<Boolean?> IsItemNotExistInInvoiceSameAcc(Invoices invoice, String InvType, MySqlCommand cmd)
        {
            bool result = true;
            try
            {
                List<ItemAvabilityRes> listitemAvabilityByAcc = await Invoices.IsItemNotExistInInvoiceSameAcc(invoice.InvoiceId, InvType, cmd);

                result = listitemAvabilityByAcc.Count > 0;
            }
            catch { return null; };


            return result;
        }

        /// <summary>
        /// Reverses the writes of a failed run for the given invoice type, walking the lists from
        /// the end. An exception stops the undo at that point.
        /// </summary>
        private static async Task<bool> RollBackCostLinking(String InvType, List<CostLinking> BuyCostLinkList, List<CostLinking> SellCostLinkList, List<CostLinking> RSellCostLinkList, List<CostLinking> RBuyCostLinkList, MySqlCommand cmd)
        {
            try
            {
                if (InvType == Enums.OpType.Buy.ToString())
                {
                    // Buy links were only inserted, so undo deletes them.
                    for (int i = BuyCostLinkList.Count - 1; i >= 0; i--)
                    {
                        await BuyCostLinkList[i].DeleteAsync(cmd);
                    }
                }
                else if (InvType == Enums.OpType.Sell.ToString())
                {
                    // Pairs each sell link with the buy link at the same index, adds the taken
                    // quantity back to Quantity, saves it, then deletes the sell link. Example: a
                    // buy link left at 6 after a sale of 4 returns to 10.
                    for (int i = SellCostLinkList.Count - 1; i >= 0; i--)
                    {
                        CostLinking sellcostlink = SellCostLinkList[i];
                        CostLinking buycostlink = BuyCostLinkList[i];

                        buycostlink.Quantity += sellcostlink.Quantity;
                        await buycostlink.Update(cmd);

                        await sellcostlink.DeleteAsync(cmd);
                    }
                }
                else if (InvType == Enums.OpType.ReturnSell.ToString())
                {
                    for (int i = RSellCostLinkList.Count - 1; i >= 0; i--)
                    {
                        CostLinking sellcostlink = RSellCostLinkList[i];
                        CostLinking scostlink = SellCostLinkList[i];

                        // Removes the Used increase from the sell link before the return link is
                        // deleted.
                        scostlink.Used -= sellcostlink.Quantity;
                        await scostlink.Update(cmd);

                        await sellcostlink.DeleteAsync(cmd);
                    }
                }
                else if (InvType == Enums.OpType.ReturnBuy.ToString())
                {
                    for (int i = RBuyCostLinkList.Count - 1; i >= 0; i--)
                    {
                        CostLinking sellcostlink = RBuyCostLinkList[i];
                        CostLinking bcostlink = BuyCostLinkList[i];

                        // Uses the same pairing as the return-sell branch, removing the Used
                        // increase from the buy link.
                        bcostlink.Used -= sellcostlink.Quantity;
                        await bcostlink.Update(cmd);

                        await sellcostlink.DeleteAsync(cmd);
                    }
                }
            }
            catch { }


            return false;
        }
    }
}
