/*
 * Links the cost of stock between invoices when an invoice is closed, then records the invoice as
 * closed. DoCostLinking checks the invoice and picks one of four linking routines by invoice type.
 * Each routine fills lists of CostLinking records that DoCostLinking owns, and writes them through
 * the shared MySqlCommand only after every detail row has been matched. Buy invoices create cost
 * records, sells take quantity from closed buy records, and returns of sells or buys raise the
 * Used amount of earlier sell or buy records. If writing or closing fails, RollBackCostLinking
 * goes back through the same lists in reverse to undo the changes.
 */
using SelveLor.Style;
using SelveLor.Global;
using SelveLor.Itqan2024;
using SelveLor.Itqan2024.Global24;
using Microsoft.Reporting.WinForms;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Global24 = SelveLor.Itqan2024.Global24;

namespace SelveLor.Classes.Helper
{
    public class CostLinkingHelper
    {
        /// <summary>
        /// Result of one linking run, passed from the type-specific routine back through
        /// DoCostLinking to the caller.
        /// </summary>
        public class WorkResult
        {
            /// <summary>
            /// True when the links were written. False when an exception occurred and DoCostLinking
            /// rolled the links back. Null when the invoice was rejected or stock was short; in
            /// those cases a dialog has already been shown and nothing was written.
            /// </summary>
            public bool? Success { get; set; }
            /// <summary>
            /// Sum of Quantity × Cost over the new sell or return-sell records. It is 0 for buy and
            /// return-buy invoices and for any failed run.
            /// </summary>
            public double totalCost { get; set; }
        }

        /// <summary>
        /// Entry point for closing an invoice. Serials in listItemSerial are matched to detail rows
        /// by detail id and item id, and each matched serial is linked as one unit. IsProd makes
        /// sell rows take their price from the buy cost that was drawn.
        /// </summary>
        public static async Task<WorkResult> DoCostLinking(Invoices invoice, MySqlCommand cmd, List<ItemSerial> listItemSerial = null,bool IsProd = false)
        {
            // An unsaved invoice, with id 0, returns Success null, so the caller sees a rejection
            // and no rollback runs.
            if (invoice == null || invoice.InvoiceId == 0)
                return new WorkResult() { Success = null, totalCost = 0 };

            // A return must cover items from an invoice of the original kind on the same account.
            // The check looks at Sell invoices for a ReturnSell and at Buy invoices for a
            // ReturnBuy.
            if (invoice.invoiceType == Global24.OpType.ReturnSell.ToString() || invoice.invoiceType == Global24.OpType.ReturnBuy.ToString())
            {
                var OpType = Global24.OpType.Sell;
                if (invoice.invoiceType == Global24.OpType.ReturnSell.ToString()) OpType = Global24.OpType.Sell; else if (invoice.invoiceType == Global24.OpType.ReturnBuy.ToString()) OpType = Global24.OpType.Buy;

                // The helper returns true when at least one item was not found, and null when the
                // lookup threw.
                bool? isItemExist = await IsItemNotExistInInvoiceSameAcc(invoice, OpType.ToString(), cmd);
                if (!isItemExist.HasValue)
                {
                    BeautifulDialog.ShowError("خطأ", "حدث خطأ أثناء التحقق من الأصناف", RightToLeft.Yes);
                    return new WorkResult() { Success = null, totalCost = 0 };
                }
                if (isItemExist.HasValue && isItemExist.Value)
                {
                    BeautifulDialog.ShowError("خطأ", "الأصناف غير تابعة لهذا الحساب", RightToLeft.Yes);
                    return new WorkResult() { Success = null, totalCost = 0 };
                }

            }

            // The linking routine fills these lists and the rollback reads them. Only the lists
            // for the current invoice type get entries.
            List<CostLinking> BuyCostLinkList = new List<CostLinking>();
            List<CostLinking> SellCostLinkList = new List<CostLinking>();
            List<CostLinking> RSellCostLinkList = new List<CostLinking>();
            List<CostLinking> RBuyCostLinkList = new List<CostLinking>();

            WorkResult workResult = null;
            if (invoice.invoiceType == Global24.OpType.Buy.ToString())
                workResult = await BuyLinking(invoice, BuyCostLinkList, listItemSerial, cmd);
            else if (invoice.invoiceType == Global24.OpType.Sell.ToString())
                workResult = await SellLinking(invoice, BuyCostLinkList, SellCostLinkList, listItemSerial, cmd,IsProd);
            else if (invoice.invoiceType == Global24.OpType.ReturnSell.ToString())
                workResult = await ReturnSellLinking(invoice, SellCostLinkList, RSellCostLinkList, listItemSerial, cmd);
            else if (invoice.invoiceType == Global24.OpType.ReturnBuy.ToString())
                workResult = await ReturnBuyLinking(invoice, BuyCostLinkList, RBuyCostLinkList, listItemSerial, cmd);

            // Success null comes only from an empty invoice, a failed item check or a stock
            // shortage. Each of these returns before any record is written, so it is passed on
            // without a rollback.
            if (!workResult.Success.HasValue)
                return workResult;
            // False means an exception occurred while the records were being built or written. The
            // lists still hold every entry added so far, so the rollback can undo them.
            if (workResult.Success == false)
            {
                workResult.totalCost = 0;
                await RollBackCostLinking(invoice.invoiceType, BuyCostLinkList, SellCostLinkList, RSellCostLinkList, RBuyCostLinkList, cmd);
                return new WorkResult() { Success = false, totalCost = 0 };
            }

            // The invoice is marked closed only after the links are stored. If that step fails,
            // the links are undone so the invoice is not left half processed.
            if (!await ChangeInvoiceStateClose(invoice, cmd))
            {
                workResult.totalCost = 0;
                await RollBackCostLinking(invoice.invoiceType, BuyCostLinkList, SellCostLinkList, RSellCostLinkList, RBuyCostLinkList, cmd);
                return new WorkResult() { Success = false, totalCost = 0 };
            }
            // With IsProd, a sell row's Price was overwritten with a buy cost, so the invoice
            // total is recomputed. For example, rows of −2 at 10 and 3 at 4 give 2×10 + 3×4 = 32.
            if (IsProd && workResult.Success is bool es && es != false)
            {
                invoice.totValue = invoice.InvoiceDetailList.Sum(it => Math.Abs(it.Quantity) * it.Price);
                invoice.update(cmd, "invoices", "invoicesdet");
            }

            return workResult;

        }

        /// <summary>
        /// Deletes an InvoiceClosed record. A null record, or one with no positive Id, counts as
        /// nothing to undo and returns true. An exception shows a retry dialog and returns false.
        /// </summary>
        private static async Task<bool> RollBackState(InvoiceClosed invoiceclosed, MySqlCommand cmd)
        {
            try
            {
                if (invoiceclosed == null || invoiceclosed.Id <= 0)
                    return true;
                return await invoiceclosed.DeleteAsync(cmd);
            }
            catch
            {
                BeautifulDialog.ShowError("خطأ", "أعد المحاولة", RightToLeft.Yes);
            }

            return false;
        }

        /// <summary>
        /// Writes an InvoiceClosed row marking this invoice as closed. It returns true only when
        /// the row ends up with a positive Id.
        /// </summary>
        private static async Task<bool> ChangeInvoiceStateClose(Invoices invoice, MySqlCommand cmd)
        {
            try
            {
                if (invoice == null || invoice.InvoiceId == 0)
                {
                    BeautifulDialog.ShowError("خطأ", "لا يمكن إغلاق فاتورة غير محفوظة", RightToLeft.Yes);
                    return false;
                }

                var invoiceclosed = new InvoiceClosed()
                {
                    InvoiceType = invoice.invoiceType,
                    theInvoiceId = invoice.InvoiceId,
                    IsClosed = true
                };

                // The record is newly built and the initializer does not set Id, so this branch
                // decides between Insert and Update based on the Id it holds.
                if (invoiceclosed.Id == 0)
                    await invoiceclosed.Insert(cmd);
                else
                    await invoiceclosed.Update(cmd);

                // A non-positive Id after the write is treated as failure, so the method falls
                // through and returns false.
                if (invoiceclosed.Id <= 0)
                    await RollBackState(invoiceclosed, cmd);
                else
                    return true;
            }
            catch
            {
                BeautifulDialog.ShowError("خطأ", "أعد المحاولة", RightToLeft.Yes);
            }

            return false;
        }

        /// <summary>
        /// Creates one cost record per buy detail row, with Cost taken from the row price. A row
        /// with matched serials gets one record per serial instead of one record for its whole
        /// quantity.
        /// </summary>
        private static async Task<WorkResult> BuyLinking(Invoices invoice, List<CostLinking> BuyCostLinkList, List<ItemSerial> listItemSerial, MySqlCommand cmd)
        {
            try
            {
                foreach (var det in invoice.InvoiceDetailList)
                {
                    var costLinking = new CostLinking()
                    {
                        InvId = invoice.InvoiceId,
                        DetId = det.DetId,
                        InvType = invoice.invoiceType,
                        Cost = det.Price,
                        theItemId = det.theItemId
                    };

                    // listItemSerial may be null. In that case serials is null and the row is
                    // linked by quantity.
                    List<ItemSerial> serials = listItemSerial?.FindAll(it => it.InvoiceDetId == det.DetId && it.ItemId == det.theItemId);
                    if (serials != null && serials.Count > 0)
                    {
                        foreach (var serial in serials)
                        {
                            var serialCostLinking = Functions.CopyObject(costLinking);
                            // Each serial stands for exactly one unit, so three serials on a row
                            // give three records of quantity 1.
                            serialCostLinking.Quantity = 1;
                            serialCostLinking.SerialString = serial.SerialString;
                            BuyCostLinkList.Add(serialCostLinking);
                        }
                    }
                    else
                    {
                        // Without serials, the row's signed Quantity is stored as it is.
                        costLinking.Quantity = det.Quantity;
                        BuyCostLinkList.Add(costLinking);
                    }
                }
                // Inserts start only after all rows are built. If one insert throws, the whole
                // list, including entries already inserted, is left for the rollback.
                foreach (var costlink in BuyCostLinkList)
                    await costlink.Insert(cmd);

                return new WorkResult() { Success = true, totalCost = 0 };
            }
            catch
            {
                BeautifulDialog.ShowError("خطأ", "حدث خطأ خلال حفظ التكلفة", RightToLeft.Yes);
            }

            return new WorkResult() { Success = false, totalCost = 0 };
        }

        /// <summary>
        /// Draws each sell row's quantity from closed buy records of the same item and store. It
        /// reduces those buy records and creates sell records that point back to them.
        /// </summary>
        private static async Task<WorkResult> SellLinking(Invoices invoice, List<CostLinking> BuyCostLinkList, List<CostLinking> SellCostLinkList
            , List<ItemSerial> listItemSerial, MySqlCommand cmd, bool IsProd = false)
        {
            // The lists are cleared so the index pairing used by the rollback starts from zero.
            BuyCostLinkList.Clear();
            SellCostLinkList.Clear();

            try
            {
                bool NoEnoughItems = false;
                var serialsInfo = "";
                foreach (var det in invoice.InvoiceDetailList)
                {
                    double remainingQuantity = 0;
                    List<ItemSerial> serials = listItemSerial?.FindAll(it => it.InvoiceDetId == det.DetId && it.ItemId == det.theItemId);
                    if (serials != null && serials.Count > 0)
                    {
                        foreach (var serial in serials)
                        {
                            // This holds the serial currently being linked, so a shortage message
                            // can name it.
                            serialsInfo = "، سيريال: " + serial.SerialString;
                            // A serial that cannot be covered stops the remaining serials of this
                            // row.
                            remainingQuantity = await LinkSellInvoicesDetails(invoice, det, BuyCostLinkList, SellCostLinkList, cmd, serial.SerialString,IsProd);
                            if (remainingQuantity > 0)
                                break;
                        }
                    }
                    else
                        remainingQuantity = await LinkSellInvoicesDetails(invoice, det, BuyCostLinkList, SellCostLinkList, cmd,"",IsProd);

                    // One short row ends the whole run. The rows after it are not linked.
                    if (remainingQuantity > 0)
                    {
                        serialsInfo = "الصنف: " + Items.retreiveItemString(det.theItemId, cmd) + serialsInfo;
                        NoEnoughItems = true;
                        break;
                    }
                    // The serial text is cleared once a row succeeds, so it cannot leak into a
                    // later row's message.
                    serialsInfo = "";
                }

                // The shortage is reported before any database write. The changes to the buy
                // records exist only in memory and are dropped.
                if (NoEnoughItems)
                {
                    BeautifulDialog.ShowError("خطأ", "لا يوجد كمية كافية لإتمام عملية الإغلاق" + Environment.NewLine + serialsInfo, RightToLeft.Yes);
                    return new WorkResult() { Success = null, totalCost = 0 };
                }

                // A buy record drawn more than once appears several times in the list and is
                // updated each time. The stored state is its final reduced Quantity.
                foreach (var Buycostlink in BuyCostLinkList)
                    await Buycostlink.Update(cmd);

                foreach (var Sellcostlink in SellCostLinkList)
                    await Sellcostlink.Insert(cmd);

                // For example, 3 units at cost 10 and 2 units at cost 12 give 30 + 24 = 54.
                double totalCost = SellCostLinkList.Sum(it => it.Quantity * it.Cost);

                return new WorkResult() { Success = true, totalCost = totalCost };
            }
            catch
            {
                BeautifulDialog.ShowError("خطأ", "حدث خطأ خلال ربط التكلفة", RightToLeft.Yes);
            }

            return new WorkResult() { Success = false, totalCost = 0 };
        }

        /// <summary>
        /// Matches one detail row, or one serial, against closed buy records. It returns the
        /// quantity still uncovered, so a result of 0 means the row is fully linked.
        /// </summary>
        private static async Task<double> LinkSellInvoicesDetails(Invoices invoice, InvoicesDet det, List<CostLinking> BuyCostLinkList, List<CostLinking> SellCostLinkList, MySqlCommand cmd
            , string SerialString = "",bool IsProd = false)
        {
            var SellCostLink = new CostLinking()
            {
                InvId = invoice.InvoiceId,
                DetId = det.DetId,
                InvType = invoice.invoiceType,
                Price = det.Price,
                SerialString = SerialString,
                theItemId = det.theItemId
            };

            // Links already drawn from in this run are reused, so their reduced quantity is seen.
            var listBuyClosed = (await CostLinking.BuyInvoiceClosedByItemId(det.theItemId, det.StoreId.ToString(), SerialString, cmd))
                .Select(b => BuyCostLinkList.FirstOrDefault(x => x.Id == b.Id) ?? b).ToList();

            // A serial always needs 1 unit. Otherwise the absolute row quantity is used, so a row
            // of −5 needs 5, and a row of 0 creates no links.
            double remainingQuantity = !string.IsNullOrWhiteSpace(SerialString) ? 1 : Math.Abs(det.Quantity);
            if (remainingQuantity > 0)
                foreach (var BuyCostLink in listBuyClosed)
                {
                    if (remainingQuantity <= 0)
                        break;
                    // Used is the part of a buy record that return-buy linking has taken. What is
                    // left after Quantity minus Used can be sold.
                    double availableQuantity = BuyCostLink.Quantity - BuyCostLink.Used;
                    if (availableQuantity <= 0)
                        continue;
                    // For example, 5 needed with 3 available draws 3 and leaves 2 for the next buy
                    // record.
                    double ExistQuantity = Math.Min(availableQuantity, remainingQuantity);
                    var newSellCostLink = Functions.CopyObject(SellCostLink);
                    newSellCostLink.Quantity = ExistQuantity;
                    newSellCostLink.Cost = BuyCostLink.Cost;
                    newSellCostLink.LInvId = BuyCostLink.InvId;
                    newSellCostLink.LDetId = BuyCostLink.DetId;
                    newSellCostLink.RefId = BuyCostLink.Id;
                    // When several buy records are drawn for one row, the row ends with the cost
                    // of the last record drawn.
                    if (IsProd)
                    {
                        det.Price = BuyCostLink.Cost;
                        newSellCostLink.Price = BuyCostLink.Cost;
                    }
                    // Selling reduces Quantity itself, while returns raise Used. The rollback of a
                    // sell restores Quantity to match.
                    BuyCostLink.Quantity -= ExistQuantity;
                    // Each draw adds exactly one entry to both lists, so BuyCostLinkList[i] is the
                    // source of SellCostLinkList[i]. The rollback depends on this.
                    BuyCostLinkList.Add(BuyCostLink);
                    SellCostLinkList.Add(newSellCostLink);

                    remainingQuantity -= ExistQuantity;
                }

            return remainingQuantity;
        }

        /// <summary>
        /// Matches return-sell rows against closed sell records of the same item, store and
        /// account. It marks those records as partly returned and creates return records that point
        /// to them.
        /// </summary>
        private static async Task<WorkResult> ReturnSellLinking(Invoices invoice, List<CostLinking> SellCostLinkList, List<CostLinking> RSellCostLinkList
            , List<ItemSerial> listItemSerial, MySqlCommand cmd)
        {
            RSellCostLinkList.Clear();
            SellCostLinkList.Clear();

            try
            {
                bool NoEnoughItems = false;
                var serialsInfo = "";
                foreach (var det in invoice.InvoiceDetailList)
                {
                    double remainingQuantity = 0;
                    List<ItemSerial> serials = listItemSerial?.FindAll(it => it.InvoiceDetId == det.DetId && it.ItemId == det.theItemId);
                    if (serials != null && serials.Count > 0)
                    {
                        foreach (var serial in serials)
                        {
                            serialsInfo = "، سيريال: " + serial.SerialString;
                            remainingQuantity = await LinkReturnSellInvoicesDetails(invoice, det, SellCostLinkList, RSellCostLinkList, cmd, serial.SerialString);
                            if (remainingQuantity > 0)
                                break;
                        }
                    }
                    else
                        remainingQuantity = await LinkReturnSellInvoicesDetails(invoice, det, SellCostLinkList, RSellCostLinkList, cmd);

                    if (remainingQuantity > 0)
                    {
                        serialsInfo = "الصنف: " + Items.retreiveItemString(det.theItemId, cmd) + serialsInfo;
                        NoEnoughItems = true;
                        break;
                    }
                    serialsInfo = "";
                }

                if (NoEnoughItems)
                {
                    BeautifulDialog.ShowError("خطأ", "لا يوجد كمية كافية لإتمام عملية الإغلاق" + Environment.NewLine + serialsInfo, RightToLeft.Yes);
                    return new WorkResult() { Success = null, totalCost = 0 };
                }

                // The sell records are stored with their increased Used amount, so the same sale
                // cannot be returned twice.
                foreach (var Sellcostlink in SellCostLinkList)
                    await Sellcostlink.Update(cmd);

                foreach (var RSellcostlink in RSellCostLinkList)
                    await RSellcostlink.Insert(cmd);

                // This is the cost of the returned goods, taken from the original sell records.
                double totalCost = RSellCostLinkList.Sum(it => it.Quantity * it.Cost);

                return new WorkResult() { Success = true, totalCost = totalCost };
            }
            catch
            {
                BeautifulDialog.ShowError("خطأ", "حدث خطأ خلال ربط التكلفة", RightToLeft.Yes);
            }

            return new WorkResult() { Success = false, totalCost = 0 };
        }

        /// <summary>
        /// Works like LinkSellInvoicesDetails, but draws from sell records of the invoice's
        /// account. It raises Used on those records instead of lowering Quantity.
        /// </summary>
        private static async Task<double> LinkReturnSellInvoicesDetails(Invoices invoice, InvoicesDet det, List<CostLinking> SellCostLinkList, List<CostLinking> RSellCostLinkList, MySqlCommand cmd, string SerialString = "")
        {
            var RSellCostLink = new CostLinking()
            {
                InvId = invoice.InvoiceId,
                DetId = det.DetId,
                InvType = invoice.invoiceType,
                Price = det.Price,
                SerialString = SerialString,
                theItemId = det.theItemId
            };

            // Sell records already touched in this run are substituted from the list, so Used
            // amounts raised by earlier rows are taken into account.
            var listSellClosed = (await CostLinking.SellInvoiceClosedByItemIdSameAcc(det.theItemId, invoice.theAccountId, det.StoreId.ToString(), SerialString, cmd))
                .Select(s => SellCostLinkList.FirstOrDefault(x => x.Id == s.Id) ?? s).ToList();

            double remainingQuantity = !string.IsNullOrWhiteSpace(SerialString) ? 1 : Math.Abs(det.Quantity);
            if (remainingQuantity > 0)
                foreach (var SellCostLink in listSellClosed)
                {
                    if (remainingQuantity <= 0) break;
                    double availableQuantity = SellCostLink.Quantity - SellCostLink.Used;
                    if (availableQuantity <= 0) continue;
                    double ExistQuantity = Math.Min(availableQuantity, remainingQuantity);
                    var newRSellCostLink = Functions.CopyObject(RSellCostLink);
                    newRSellCostLink.Quantity = ExistQuantity;
                    newRSellCostLink.Cost = SellCostLink.Cost;
                    newRSellCostLink.LInvId = SellCostLink.InvId;
                    newRSellCostLink.LDetId = SellCostLink.DetId;
                    newRSellCostLink.RefId = SellCostLink.Id;
                    // For example, a sale of 5 with Used 1 that is returning 3 ends with Used 4,
                    // leaving 1 that can still be returned.
                    SellCostLink.Used += ExistQuantity;
                    // Each draw adds one entry to both lists, so SellCostLinkList[i] pairs with
                    // RSellCostLinkList[i] for the rollback.
                    SellCostLinkList.Add(SellCostLink);
                    RSellCostLinkList.Add(newRSellCostLink);

                    remainingQuantity -= ExistQuantity;
                }

            return remainingQuantity;
        }

        /// <summary>
        /// Matches return-buy rows against closed buy records of the same item, store and account,
        /// raising their Used amount.
        /// </summary>
        private static async Task<WorkResult> ReturnBuyLinking(Invoices invoice, List<CostLinking> BuyCostLinkList, List<CostLinking> RBuyCostLinkList
            , List<ItemSerial> listItemSerial, MySqlCommand cmd)
        {
            BuyCostLinkList.Clear();
            RBuyCostLinkList.Clear();

            // Nothing adds to this value, so a return-buy always reports a total cost of 0.
            double totalCost = 0;

            try
            {
                var serialsInfo = "";
                bool NoEnoughItems = false;
                foreach (var det in invoice.InvoiceDetailList)
                {
                    double remainingQuantity = 0;
                    List<ItemSerial> serials = listItemSerial?.FindAll(it => it.InvoiceDetId == det.DetId && it.ItemId == det.theItemId);
                    if (serials != null && serials.Count > 0)
                    {
                        foreach (var serial in serials)
                        {
                            serialsInfo = "، سيريال: " + serial.SerialString;
                            remainingQuantity = await LinkReturnBuyInvoicesDetails(invoice, det, BuyCostLinkList, RBuyCostLinkList, cmd, serial.SerialString);
                            if (remainingQuantity > 0)
                                break;
                        }
                    }
                    else
                        remainingQuantity = await LinkReturnBuyInvoicesDetails(invoice, det, BuyCostLinkList, RBuyCostLinkList, cmd);
                    if (remainingQuantity > 0)
                    {
                        serialsInfo = "الصنف: " + Items.retreiveItemString(det.theItemId, cmd) + serialsInfo;
                        NoEnoughItems = true;
                        break;
                    }
                    serialsInfo = "";
                }

                if (NoEnoughItems)
                {
                    BeautifulDialog.ShowError("خطأ", "لا يوجد كمية كافية لإتمام عملية الإغلاق" + Environment.NewLine + serialsInfo, RightToLeft.Yes);
                    return new WorkResult() { Success = null, totalCost = 0 };
                }

                // Raising Used here also shrinks what later sells can draw, because sell linking
                // subtracts Used from Quantity.
                foreach (var BuyCostLink in BuyCostLinkList)
                    await BuyCostLink.Update(cmd);

                foreach (var RBuyCostLink in RBuyCostLinkList)
                    await RBuyCostLink.Insert(cmd);

                return new WorkResult() { Success = true, totalCost = totalCost };
            }
            catch
            {
                BeautifulDialog.ShowError("خطأ", "حدث خطأ خلال ربط التكلفة", RightToLeft.Yes);
            }

            return new WorkResult() { Success = false, totalCost = 0 };
        }

        /// <summary>
        /// Works like the other linking helpers, but these return records copy the buy record's
        /// invoice and detail ids and do not set RefId.
        /// </summary>
        private static async Task<double> LinkReturnBuyInvoicesDetails(Invoices invoice, InvoicesDet det, List<CostLinking> BuyCostLinkList, List<CostLinking> RBuyCostLinkList, MySqlCommand cmd, string SerialString = "")
        {
            var RBuyCostLink = new CostLinking()
            {
                InvId = invoice.InvoiceId,
                DetId = det.DetId,
                InvType = invoice.invoiceType,
                Price = det.Price,
                SerialString = SerialString,
                theItemId = det.theItemId
            };
            // Records already drawn in this run are reused from BuyCostLinkList, so their raised
            // Used values are seen.
            var listBuyClosed = (await CostLinking.BuyInvoiceClosedByItemIdSameAcc(det.theItemId, invoice.theAccountId, det.StoreId.ToString(), SerialString, cmd))
                .Select(b => BuyCostLinkList.FirstOrDefault(x => x.Id == b.Id) ?? b).ToList();

            double remainingQuantity = !string.IsNullOrWhiteSpace(SerialString) ? 1 : Math.Abs(det.Quantity);
            if (remainingQuantity > 0)
                foreach (var BuyCostLink in listBuyClosed)
                {
                    if (remainingQuantity <= 0)
                        break;
                    double availableQuantity = BuyCostLink.Quantity - BuyCostLink.Used;
                    if (availableQuantity <= 0)
                        continue;
                    double ExistQuantity = Math.Min(availableQuantity, remainingQuantity);
                    var newRBuyCostLink = Functions.CopyObject(RBuyCostLink);
                    newRBuyCostLink.Quantity = ExistQuantity;
                    newRBuyCostLink.Cost = BuyCostLink.Cost;
                    newRBuyCostLink.LInvId = BuyCostLink.InvId;
                    newRBuyCostLink.LDetId = BuyCostLink.DetId;
                    // Each draw adds one entry to both lists, so BuyCostLinkList[i] pairs with
                    // RBuyCostLinkList[i].
                    BuyCostLink.Used += ExistQuantity;
                    BuyCostLinkList.Add(BuyCostLink);
                    RBuyCostLinkList.Add(newRBuyCostLink);

                    remainingQuantity -= ExistQuantity;
                }

            return remainingQuantity;
        }

        /// <summary>
        /// Returns true when items of this return are missing from invoices of type InvType on the
        /// same account. It returns false when all items are found, and null when the lookup
        /// throws.
        /// </summary>
        private static async Task<bool?> IsItemNotExistInInvoiceSameAcc(Invoices invoice, string InvType, MySqlCommand cmd)
        {
            bool isNotExist = true;
            try
            {
                List<string> itemsNotExist = await Invoices.IsItemNotExistInInvoiceSameAcc(invoice.InvoiceId, InvType, cmd);
                // Any returned item name counts as missing. An empty list means all items were
                // found.
                isNotExist = itemsNotExist.Count > 0;
            }
            catch
            {
                // No dialog is shown here. DoCostLinking shows the error for a null result.
                return null;
            }

            return isNotExist;
        }

        /// <summary>
        /// Undoes a run by walking the lists of the given invoice type from last entry to first. It
        /// uses the index pairing set up by the linking helpers. It returns false on every path,
        /// and DoCostLinking does not read the result.
        /// </summary>
        private static async Task<bool> RollBackCostLinking(string InvType, List<CostLinking> BuyCostLinkList, List<CostLinking> SellCostLinkList, List<CostLinking> RSellCostLinkList, List<CostLinking> RBuyCostLinkList, MySqlCommand cmd)
        {
            try
            {
                if (InvType == Global24.OpType.Buy.ToString())
                {
                    // Buy links are only inserted, so undoing them means deleting each one.
                    for (int i = BuyCostLinkList.Count - 1; i >= 0; i--)
                    {
                        var costlink = BuyCostLinkList[i];
                        await costlink.DeleteAsync(cmd);
                    }
                }
                else if (InvType == Global24.OpType.Sell.ToString())
                {
                    for (int i = SellCostLinkList.Count - 1; i >= 0; i--)
                    {
                        var sellcostlink = SellCostLinkList[i];
                        // BuyCostLinkList[i] is the buy record this sell record drew from, so its
                        // Quantity is given back before the sell record is deleted.
                        var buycostlink = BuyCostLinkList[i];
                        buycostlink.Quantity += sellcostlink.Quantity;
                        await buycostlink.Update(cmd);
                        await sellcostlink.DeleteAsync(cmd);
                    }
                }
                else if (InvType == Global24.OpType.ReturnSell.ToString())
                {
                    for (int i = RSellCostLinkList.Count - 1; i >= 0; i--)
                    {
                        var rsellcostlink = RSellCostLinkList[i];
                        var sellcostlink = SellCostLinkList[i];
                        // The returned amount is taken off the sell record's Used, so that
                        // quantity can be returned again.
                        sellcostlink.Used -= rsellcostlink.Quantity;
                        await sellcostlink.Update(cmd);
                        await rsellcostlink.DeleteAsync(cmd);
                    }
                }
                else if (InvType == Global24.OpType.ReturnBuy.ToString())
                {
                    for (int i = RBuyCostLinkList.Count - 1; i >= 0; i--)
                    {
                        var rbuycostlink = RBuyCostLinkList[i];
                        // Here sellcostlink holds the buy record paired with this return, and its
                        // Used is lowered by the returned quantity.
                        var sellcostlink = BuyCostLinkList[i];
                        sellcostlink.Used -= rbuycostlink.Quantity;
                        await sellcostlink.Update(cmd);
                        await rbuycostlink.DeleteAsync(cmd);
                    }
                }
            }
            catch
            {
                // An exception shows the dialog and ends the loop. Entries not yet reached stay as
                // they are.
                BeautifulDialog.ShowError("خطأ في التكلفة", "أعد المحاولة", RightToLeft.Yes);
            }

            return false;
        }
    }
}
