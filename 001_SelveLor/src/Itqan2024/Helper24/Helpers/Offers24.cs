/*
 * Reprices invoice grid rows that together match a stored offer. CheckOffer collects each
 * unflagged row's item, quantity and unit, plus quantities summed per parent item, and turns them
 * into SQL filter strings. It passes the filters to Offers.IsOffer one by one. For each offer
 * found, it spreads the offer price over the matching rows in proportion to their unit prices. It
 * then flags those rows with "Offer", so later filters and later calls skip them.
 */
using SelveLor.Itqan2024.Scroller;
using SelveLor.Classes;
using SelveLor.Itqan2024.Controls;
using SelveLor.Global;
using ExcelDataReader;
using System;
using System.Collections.Generic;
using static SelveLor.Itqan2024.Global24.OpType;
using SelveLor.Itqan2024.Global24;
using static SelveLor.Itqan2024.Global24.StaticVars;

namespace SelveLor.Itqan2024.Helper24.Helpers
{
    internal class Offers24
    {
        /// <summary>
        /// Doubles each backslash and each single quote so the value can sit inside a single-quoted
        /// SQL literal; for example, it's becomes it''s. A null input returns null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value?.Replace("\\", "\\\\").Replace("'", "''");
        }

        public static void CheckOffer(VerticalNewScroller scroller)
        {
            if (!Global24.StaticVars.EnableOffer)
                return;


            // Each entry holds the item id, the quantity text and the unit id, all as strings for
            // the filter text.
            List<Tuple<string, string, string>> invoice = new List<Tuple<string, string, string>>();
            Dictionary<String, double> parentQuantities = new Dictionary<String, double>();
            foreach (var record in scroller.listCtrls)
            {
                String itemid = record[scroller.MyControl[0].lbl_ItemId.Name].ToString();
                // Rows with a blank item id, or already flagged by an earlier offer, are left out,
                // so a row is never repriced twice.
                if (string.IsNullOrWhiteSpace(itemid) || (record.ContainsKey("Offer") && record["Offer"] is bool && (bool)record["Offer"]))
                    continue;
                String qnt = record[scroller.MyControl[0].txt_Quantity.Name].ToString();
                String UnitStr = record[scroller.MyControl[0].cmb_Unit.Name].ToString();
                var obj = record[scroller.MyControl[0].cmb_Unit.Name];
                // The unit column holds the unit object itself, and its Id is the value that gets
                // matched.
                var SelectedUnit = (ItemUnitEquivalent)obj;
                invoice.Add(new Tuple<string, string, string>(SqlText(itemid), SqlText(qnt), SelectedUnit.Id.ToString()));
                // Quantities are also summed per parent item. For example, two child items of the
                // same parent with quantities 2 and 3 add one parent entry of 5.
                String itemPrn = SelveLor.Classes.Items.retreiveItemParent(itemid, scroller.form.DB24.cmd24);
                if (!parentQuantities.ContainsKey(itemPrn))
                    parentQuantities.Add(itemPrn, 0);
                parentQuantities[itemPrn] += double.Parse(qnt);
            }


            foreach (var qItem in parentQuantities)
            {
                // Parent entries use unit "0", so an offer defined on a parent matches regardless
                // of which unit was chosen on the child rows.
                invoice.Add(new Tuple<string, string, string>(SqlText(qItem.Key), qItem.Value.ToString(), "0"));
            }

            List<String> queryFilter = new List<string>();
            // Each entry gets a filter of its own, and each entry except the last also gets one
            // filter that ORs it with every later entry. For entries A, B and C this gives A, (A
            // OR B OR A OR C), B, (B OR C), C: 2n − 1 filters for n entries.
            for (int i = 0; i < invoice.Count; i++)
            {
                String record = "(itemid = '" + invoice[i].Item1 + "' AND Quantity = '" + invoice[i].Item2 + "' AND UnitId = '" + invoice[i].Item3 + "')";
                queryFilter.Add(record);

                record = "";
                for (int j = i + 1; j < invoice.Count; j++)
                    record += "(itemid = '" + invoice[i].Item1 + "' AND Quantity = '" + invoice[i].Item2 + "'  AND UnitId = '" + invoice[i].Item3 + "') OR " +
                        "(itemid = '" + invoice[j].Item1 + "' AND Quantity = '" + invoice[j].Item2 + "'  AND UnitId = '" + invoice[j].Item3 + "') OR";
                if (!string.IsNullOrWhiteSpace(record))
                {
                    // Removes the "OR" left after the last pair.
                    record = record.Substring(0, record.Length - 2);
                    queryFilter.Add(record);
                }
            }



            List<Offers> offer = null;
            for (int i = 0; i < queryFilter.Count; i++)
            {




                // Filters are tried in order. Each hit loads that offer's records into offer,
                // replacing the previous ones.
                var offerId = Offers.IsOffer(queryFilter[i], true, scroller.form.DB24.cmd24);
                if (offerId != 0)
                {
                    offer = Offers.AllOffers(offerId.ToString(), true, scroller.form.DB24.cmd24);
                    if (offer == null || offer.Count == 0)
                        continue;
                    var invoiceCost = 0.0;
                    Dictionary<String, double> cost = new Dictionary<String, double>();
                    // First pass: adds up the unit prices of the rows this offer covers and stores
                    // each row's price under a key, for the second pass to use.
                    foreach (var record in scroller.listCtrls)
                    {

                        String itemid = record[scroller.MyControl[0].lbl_ItemId.Name].ToString();
                        if (string.IsNullOrWhiteSpace(itemid) || (record.ContainsKey("Offer") && record["Offer"] is bool && (bool)record["Offer"]))
                            continue;
                        double qnt = double.Parse(record[scroller.MyControl[0].txt_Quantity.Name].ToString());
                        double price = double.Parse(record[scroller.MyControl[0].txt_PriceVal.Name].ToString());
                        var obj = record[scroller.MyControl[0].cmb_Unit.Name];
                        var SelectedUnit = (ItemUnitEquivalent)obj;
                        foreach (var filterrecord in offer)
                        {

                            // A row matches an offer record with the same item, exact quantity and
                            // unit. Failing that, it matches a record for its parent item whose
                            // quantity is at least the row's quantity.
                            Offers filter = offer.Find(it => it.ItemId == itemid && it.Quantity == qnt && it.UnitId == SelectedUnit.Id );
                            if (filter == null)
                            {
                                String itemparent = SelveLor.Classes.Items.retreiveItemParent(itemid, scroller.form.DB24.cmd24);
                                filter = offer.Find(it => it.ItemId == itemparent && it.Quantity >= qnt);
                            }
                            // The inner loop visits every offer record, but Find returns one
                            // record per row, so this equality counts each row once.
                            if (filter != null && filter == filterrecord)
                            {
                                invoiceCost += price;
                                // The key joins the offer item, the line item, the quantity and,
                                // when nonzero, the unit. A line gets one key, for the offer
                                // record it matches. An identical key throws on Add.
                                cost.Add(filterrecord.ItemId + "|" + itemid + "|" + qnt.ToString() + (SelectedUnit.Id != 0 ? "|" + SelectedUnit.Id.ToString() : ""), price);
                            }
                        }
                    }

                    // Second pass: matches the rows again with the same rules and rewrites the
                    // price of each match.
                    foreach (var record in scroller.listCtrls)
                    {

                        String itemid = record[scroller.MyControl[0].lbl_ItemId.Name].ToString();
                        if (string.IsNullOrWhiteSpace(itemid) || (record.ContainsKey("Offer") && record["Offer"] is bool && (bool)record["Offer"]))
                            continue;
                        double myqnt;
                        double.TryParse(record[scroller.MyControl[0].txt_Quantity.Name].ToString(), out myqnt);
                        double myprice;
                        double.TryParse(record[scroller.MyControl[0].txt_PriceVal.Name].ToString(), out myprice);
                        var obj = record[scroller.MyControl[0].cmb_Unit.Name];
                        var SelectedUnit = (ItemUnitEquivalent)obj;
                        Offers filter = offer.Find(it => it.ItemId == itemid && it.Quantity == myqnt && it.UnitId == SelectedUnit.Id);

                        if (filter == null)
                        {
                            String itemparent = SelveLor.Classes.Items.retreiveItemParent(itemid, scroller.form.DB24.cmd24);
                            filter = offer.Find(it => it.ItemId == itemparent && it.Quantity >= myqnt);
                        }
                        if (filter != null)
                        {
                            // The new unit price is row price ÷ invoiceCost × offer price ÷
                            // quantity. For example, with rows priced 30 (qty 2) and 10 (qty 1),
                            // and an offer price of 20, invoiceCost is 40. The first row becomes
                            // 30/40 × 20 / 2 = 7.5000 and the second 10/40 × 20 / 1 = 5.0000, so
                            // the line totals are 15 and 5, which add up to the offer price.
                            record[scroller.MyControl[0].txt_PriceVal.Name] = ((cost[filter.ItemId + "|" + itemid + "|" + myqnt.ToString() + (SelectedUnit.Id != 0 ? "|" + SelectedUnit.Id.ToString() : "")] / invoiceCost) * filter.Price / myqnt).ToString("0.0000");
                            record["Offer"] = true;
                            // The line total is recomputed from the new price and rounded to 1
                            // decimal.
                            record[scroller.MyControl[0].txt_TotPrice.Name] = Math.Round(double.Parse(record[scroller.MyControl[0].txt_Quantity.Name].ToString()) * double.Parse(record[scroller.MyControl[0].txt_PriceVal.Name].ToString()), 1);
                        }
                    }

                }
            }
        }
    }
}
