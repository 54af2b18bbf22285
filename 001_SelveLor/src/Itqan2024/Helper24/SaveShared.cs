/*
 * Runs save-time steps for the Orders24 form: a date check on edited invoice lines, copying each
 * line's price into last-price and price-list records, and storing the order's chosen shipment.
 * Each public method takes the form and reads from it the order or invoice, the command object and
 * the operation type, and logs start and end stage markers. On the price path, UpdateLastPrice
 * calls UpdateLastPriceItem and then AddToPriceList for each detail line. Both of those scale a
 * unit-based price by the unit's equivalence quantity before writing it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using static SelveLor.Global.Enums;
using SelveLor.Itqan2024.Global24;
using System.Data;
using System.Threading.Tasks;
using SelveLor.Style;
using SelveLor.Classes;
using System.Security.Principal;
using static SelveLor.Itqan2024.Global24.StaticVars;

namespace SelveLor.Itqan2024.Helper24
{
    public class SaveShared
    {
        public static async Task<bool> CheckItemDateQuantities(Orders24 form)
        {
            StaticVars.LogStage(form, "Start ", nameof(CheckItemDateQuantities));
            List<Tuple<string, string>> idsitemdate = new List<Tuple<string, string>>();

            // Only an edited, existing invoice is checked; new documents and orders skip the check
            // and return true.
            if (form.ProcessType == ProcessType.Edit && form.invoice != null)
            {
                // Keeps only lines whose item is flagged as date-tracked, pairing each item id
                // with the date value held in SPCol7.
                idsitemdate.AddRange(form.invoice.InvoiceDetailList.Where(det => StaticVars.ItemIdType[det.theItemId].IDate == IDate.Date).Select(det => new Tuple<string, string>(det.theItemId, det.SPCol7)));

                if (idsitemdate.Count > 0)
                {
                    string mssg = await ItemDate.CheckItemDate(idsitemdate, form.DB24.cmd24);

                    // Any non-blank message blocks the save: the warning is shown and false is
                    // returned before the end stage is logged.
                    if (!String.IsNullOrWhiteSpace(mssg))
                    {
                        BeautifulDialog.Show("تحذير", mssg, DialogType.Warning, true, System.Windows.Forms.RightToLeft.Yes);
                        return false;
                    }
                }
            }
            StaticVars.LogStage(form, "End ", nameof(CheckItemDateQuantities));
            return true;
        }
        public static async Task<bool> UpdateLastPrice(Orders24 form)
        {
            // Order-type forms copy the order and other forms copy the invoice, so both go through
            // the same per-line loop.
            Classes.Orders order = form.formType == Global24.FormType.Order ? Classes.Orders.orderFromorder(form.order, true) : Classes.Orders.orderFromInvoice(form.invoice, true);

            order.OrderDetailList.ForEach(async (odet) =>
            {
                StaticVars.LogStage(form, "Start ", nameof(UpdateLastPriceItem));
                // Items whose type record has zero Quantity skip the last-price update; the
                // price-list step below depends only on the global flag.
                if (StaticVars.ItemIdType[odet.theItemId].Quantity != 0)
                    await UpdateLastPriceItem(form.DB24.cmd24, odet.theItemId, odet.Price, odet.UnitId);
                StaticVars.LogStage(form, "End ", nameof(UpdateLastPriceItem));

                StaticVars.LogStage(form, "Start ", nameof(AddToPriceList));
                if (SelveLor.Global.Vars.addPriceToPriceList)
                    await AddToPriceList(form, form.DB24.cmd24, odet.theItemId, odet.Price, odet.UnitId);
                StaticVars.LogStage(form, "End ", nameof(AddToPriceList));
            });
            return true;
        }
        private static async Task AddToPriceList(Orders24 form, MySql.Data.MySqlClient.MySqlCommand cmd, string ItemId, double Price, long UnitId)
        {
            // Only operation types ordered at or below Machine in the enum continue.
            if (form.opType > OpType.Machine)
                return;

            string unit = "";

            ItemUnitEquivalent itq = null;
            // Example: a price of 5 per base unit, on a unit whose equivalence quantity is 12, is
            // stored as 60 under that unit's name; with no unit, the empty unit name and the
            // original price are used.
            if (StaticVars.EnableItemUnitEquivalent && UnitId > 0)
            {
                itq = ItemUnitEquivalent.RetreiveItemUnitEquiv(UnitId.ToString(), cmd);
                unit = itq.ItemUnit;
                Price *= itq.Quantity;
            }

            ItemsPrices itemprice = ItemsPrices.retreiveItemsPrice(StaticVars.Acc.DefPrc, ItemId, unit, cmd);
            Boolean Insert = false;
            if (itemprice == null)
            {
                Insert = true;
                itemprice = new ItemsPrices();
                itemprice.PriceListId = StaticVars.Acc.DefPrc;
                itemprice.ItemId = ItemId;
                itemprice.itemunit = unit;
            }
            else
            {
                // An existing entry is not overwritten: if the side matching the operation already
                // holds a non-zero price the method returns, so only empty prices get filled.
                if (itemprice.BuyPrice != 0 && form.opType == OpType.Buy)
                    return;

                if (itemprice.SellPrice != 0 && (form.opType == OpType.Sell || form.opType == OpType.Machine))
                    return;

            }

            double prc = Price;

            double newprc = prc;

            PriceLists pricelist = new PriceLists();
            pricelist.retreivePriceList(itemprice.PriceListId);


            if (form.opType == OpType.Buy)
            {
                itemprice.BuyPrice = newprc;
                // Price list type '1' keeps one price for both sides, so buy and sell are set
                // together.
                if (pricelist.PriceListType == '1')
                    itemprice.BuyPrice = itemprice.SellPrice = newprc;
            }
            else if (form.opType == OpType.Sell || form.opType == OpType.Machine)
            {
                itemprice.SellPrice = newprc;
                if (pricelist.PriceListType == '1')
                    itemprice.BuyPrice = itemprice.SellPrice = newprc;
            }

            if (Insert)
                itemprice.insert();
            else
                itemprice.update();

        }

        private static async Task<bool> UpdateLastPriceItem(MySql.Data.MySqlClient.MySqlCommand cmd, string ItemId, double Price, long UnitId)
        {
            // Nothing is written when Item_Privilage returns false; the method returns true either
            // way.
            if (ItemLastPriceManage.Item_Privilage(ItemId, cmd))
            {
                string unit = "";
                // Unlike AddToPriceList, this conversion does not depend on
                // EnableItemUnitEquivalent.
                if (UnitId > 0)
                {
                    ItemUnitEquivalent itemunit = ItemUnitEquivalent.RetreiveItemUnitEquiv(UnitId.ToString(), cmd);
                    unit = itemunit.ItemUnit;
                    Price *= itemunit.Quantity;
                }

                // The last-price record is keyed by the current account, the item and the unit
                // name.
                ItemsLastPrices lastPrice = new ItemsLastPrices(StaticVars.Acc.AccountId, ItemId, unit);
                lastPrice.Cost = Price;
                lastPrice.update(cmd);
            }
            return true;
        }

        public static async Task<bool> SaveShipments(Orders24 form)
        {
            // An empty shipment list stops the save with a prompt and returns false.
            if (form.cmb_Shipment.Items.Count == 0)
            {
                Messages.Show(form, "أدخل الشحنات", true, true);
                return false;
            }

            StaticVars.LogStage(form, "Start ", nameof(SaveShipments));
            // An order reuses its existing shipment row; an ID of 0 marks a new row, which is
            // inserted instead of updated.
            OrderShipment orderShipment = OrderShipment.RetrieveOrderShipment(form.order.OrderId.ToString());
                if (orderShipment == null)
                    orderShipment = new OrderShipment();

            orderShipment.OrderId = form.order.OrderId;
            orderShipment.ShId = ((Shipments)form.cmb_Shipment.SelectedItem).Id;
            // NumItem records the number of order detail lines, not a sum of their quantities.
            orderShipment.NumItem = form.order.OrderDetailList.Count;

            if (orderShipment.ID != 0)
                orderShipment.Update();
            else
                orderShipment.Insert();
            StaticVars.LogStage(form, "End ", nameof(SaveShipments));
            return true;
        }
    }
}
