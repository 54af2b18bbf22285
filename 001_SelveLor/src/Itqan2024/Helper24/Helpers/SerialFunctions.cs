/*
 * Validates serial numbers and dated quantities on invoice lines. CheckSerialQuantity returns an
 * error text, or an empty string when the serial passes: it rejects duplicates among the item's
 * listed serials and the rest of ItemVScroll, then checks the serial against stored serials in a
 * way that depends on opType. CheckSerialDateQuantity totals dated lines per item and SPCol7 date
 * and compares them with stock for each date. It reports the first failure through a message and
 * form.isError.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace SelveLor.Itqan2024.Helper24.Helpers
{
    public class SerialFunctions
    {

        public static async Task<string> CheckSerialQuantity(Orders24 form, string ItemId, string ItemString, string SerialStr, List<string> listItemSerial, string count)
        {
            // Only invoices are checked, and a blank serial passes.
            if (form.formType != Global24.FormType.Invoice || string.IsNullOrWhiteSpace(SerialStr))
                return "";
            // For Buy and ReturnSell the serial must not exist yet; for every other type an
            // available serial must be found.
            bool buy = form.opType == OpType.Buy || form.opType == OpType.ReturnSell;
            //check if there is same serial in the same vscroll
            string matchSerial = listItemSerial.FirstOrDefault(it => it == SerialStr);
            if (matchSerial != null) return "يوجد سيريال مكرر في الفاتورة لصنف (" + ItemString + ")";

            //check other items in the same vscroll
            List<string> ExistInSameInv = await form.ItemVScroll.getListSerials(count);
            if (ExistInSameInv.Contains(SerialStr)) return "يوجد سيريال مكرر في الفاتورة لصنف (" + ItemString + ")";

            //check in buys if exist or not
            if (buy)
            {
                // Passes the current invoice id, or an empty string when there is no invoice.
                if (ItemSerial.CheckIFExist(ItemId, SerialStr, form.opType.ToString(), form.invoice != null ? form.invoice.InvoiceId.ToString() : "", "", form.DB24.cmd24))
                    return "تم إضافة هذا السيريال في فاتورة أخرى لصنف ( " + ItemString + " )";
            }
            else
            {
                ItemSerial serial;
                // Uses the saved invoice id, or 0 when there is no invoice or its id is not
                // positive; only this path trims the serial.
                if (form.invoice != null && form.invoice.InvoiceId > 0)
                    serial = ItemSerial.GetItemserialAvailable(SerialStr.Trim(), form.invoice.InvoiceId, form.DB24.cmd24);
                else
                    serial = ItemSerial.GetItemserialAvailable(SerialStr.Trim(), 0, form.DB24.cmd24);
                if (serial == null)
                    return "السيريال " + SerialStr + " غير متوفر لصنف ( " + ItemString + " )";
            }
            return "";
        }


        public static void CheckSerialDateQuantity(Orders24 form)
        {
            // Since && binds tighter than ||, it returns when there is no invoice, or when the new
            // invoice has no dated line and an old invoice exists with none either; a new invoice
            // with no old one goes on.
            if (form.invoice == null || form.invoice.InvoiceDetailList.FirstOrDefault(it => StaticVars.ItemIdType[it.theItemId].IDate == SelveLor.Global.Enums.IDate.Date) == null
                && form.oldInvoice != null && form.oldInvoice.InvoiceDetailList.FirstOrDefault(it => StaticVars.ItemIdType[it.theItemId].IDate == SelveLor.Global.Enums.IDate.Date) == null)
                return;
            StaticVars.LogStage(form, "Start ", "CheckSerialQuantityDate");
            try
            {

                // Quantities are summed by absolute value per item and date, so negative lines
                // count by their size; the query is lazy and runs again each time Dates is
                // enumerated.
                var Dates = form.invoice.InvoiceDetailList.Where(h => StaticVars.ItemIdType[h.theItemId].IDate == SelveLor.Global.Enums.IDate.Date)
                    .GroupBy(s => new
                    {
                        s.theItemId,
                        s.SPCol7,
                    }).Select(g => new
                    {
                        itemid = g.Key.theItemId,
                        date = g.Key.SPCol7,
                        totqnt = g.Sum(x => Math.Abs(x.Quantity)),
                    });

                // For Sell and ReturnBuy, the available amount is summed from rows whose column 1
                // equals the date, with the quantity read from column 0 text; e.g. rows giving 3
                // and 2 total 5, so a total of 6 fails.
                if (form.opType == OpType.Sell || form.opType == OpType.ReturnBuy)
                {
                    foreach (var dt in Dates)
                    {
                        double chkqty = dt.totqnt;
                        var itmdt = ItemDate.GetAvailableItemDate(dt.itemid, form.invoice == null ? "" : form.invoice.InvoiceId.ToString(), form.DB24.cmd24);
                        double retmdt = 0;
                        foreach (DataRow row in itmdt.Rows)
                        {
                            if (row[1].ToString().Equals(dt.date))
                                retmdt = retmdt + double.Parse(GetDateQuantity(row[0].ToString()));
                        }
                        if (retmdt < chkqty)
                        {
                            Messages.Show(form, "لا توجد كميات كافية من الصنف بتاريخ (" + Classes.Items.retreiveItemString(dt.itemid) + " " + dt.date + ")", true, true);
                            form.isError = true;
                            return;
                        }
                    }
                }
                else
                {
                    // Other types check only against the old invoice, so with none there is
                    // nothing to compare.
                    if (form.oldInvoice == null)
                        return;

                    // Incoming stock: when an edit lowers a quantity, the drop must not exceed
                    // what is left of that date unused. For example, old 10, new 4 and 5 left gives
                    // a drop of 6, which is more than 5, so it is an error.
                    var oldDates = form.oldInvoice.InvoiceDetailList.Where(h => StaticVars.ItemIdType[h.theItemId].IDate == SelveLor.Global.Enums.IDate.Date)
                    .GroupBy(s => new
                    {
                        s.theItemId,
                        s.SPCol7,
                    }).Select(g => new
                    {
                        itemid = g.Key.theItemId,
                        date = g.Key.SPCol7,
                        totqnt = g.Sum(x => Math.Abs(x.Quantity)),
                    });

                    foreach (var olditm in oldDates)
                    {
                        double itmdt = ItemDate.getInvItemDetUsed(olditm.itemid, olditm.date, form.DB24.cmd24);
                        // A date dropped from the new invoice counts as 0, so its whole old total
                        // is the drop.
                        double newqnt = Dates.FirstOrDefault(it => it.itemid == olditm.itemid && it.date == olditm.date)?.totqnt ?? 0;
                        if ((olditm.totqnt - newqnt) > itmdt)
                        {
                            Messages.ShowError(form, "قد تصبح الكمية سالبة للصنف بتاريخ ( " + Classes.Items.retreiveItemString(olditm.itemid) + " " + olditm.date + ")", true);
                            form.isError = true;
                            return;
                        }
                    }
                }
            }
            catch { form.isError = true; }
            StaticVars.LogStage(form, "End ", "CheckSerialQuantityDate");
        }

        /// <summary>
        /// Takes the text after the first three-space separator and blanks the parentheses, e.g. "x
        /// (5)" gives "5"; with no separator, indexing fails, the catch swallows it, and the input
        /// comes back unchanged.
        /// </summary>
        private static string GetDateQuantity(string s)
        {
            try
            {
                s = s.Split(new string[] { "   " }, StringSplitOptions.None)[1];
                if (!string.IsNullOrWhiteSpace(s))
                {
                    s = s.Replace('(', ' ');
                    s = s.Replace(')', ' ');
                    s = s.Trim();
                }
            }
            catch { }
            return s;
        }
    }
}
