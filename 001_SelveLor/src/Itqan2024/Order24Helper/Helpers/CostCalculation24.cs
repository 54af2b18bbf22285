/*
 * Collects the extra-cost rows entered on a buy or return-buy invoice, spreads their total into
 * the invoice line prices, saves them, and then refreshes stored item costs. GetListCost24 builds
 * the list of complete cost rows from the scroll control, and SaveCost24 writes them only once the
 * invoice has a nonzero InvoiceId. ApplyChangetoPriceAfterCost rewrites each detail Price and
 * keeps the pre-cost price in InvCost. UpdateItemCost24 reads those detail prices to update item
 * costs in one of two modes. All database writes go through the form's shared cmd24 command.
 */
using SelveLor.Classes;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Helper24.Cost;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SelveLor.Itqan2024.Helper24.Helpers
{
    internal class CostCalculation24
    {
        public static async Task<List<Cost24>> GetListCost24(Orders24 form)
        {
            // Returns null rather than an empty list when the form is not a valid invoice, is not
            // a buy or return-buy, or has no cost control, so callers must tell "not applicable"
            // apart from "no costs".
            if (!(form.formType == FormType.Invoice && form.invoice != null && !form.isError))
                return null;

            if (form.opType != OpType.Buy
                && form.opType != OpType.ReturnBuy)
                return null;

            if (form.CostItemVScroll == null)
                return null;


            StaticVars.LogStage(form, "Start ", "GetListCost24");

            List<Cost24> listcost = new List<Cost24>();

            try
            {
                // Only the first rscindex controls are read, and each one is cast to
                // Cost24Control, so any other control type throws. The catch only rethrows.
                for (int i = 0; i < form.CostItemVScroll.rscindex; i++)
                {

                    Cost24 cost24 = ((Cost.Cost24Control)form.CostItemVScroll.MyControl[i]).GetCost24();
                    // A row counts as complete only when it has at least two money details, both
                    // account ids are set, the first has a nonzero MoneyPos and the second a
                    // nonzero MoneyNeg.
                    if (cost24.money.MoneyDetailList.Count >= 2 
                        && !string.IsNullOrWhiteSpace(cost24.money.MoneyDetailList[0].theAccountId)
                        && !string.IsNullOrWhiteSpace(cost24.money.MoneyDetailList[1].theAccountId)
                        && cost24.money.MoneyDetailList[0].MoneyPos != 0
                        && cost24.money.MoneyDetailList[1].MoneyNeg != 0
                        )
                    {
                        listcost.Add(cost24);
                    }
                    else
                    {
                        // An incomplete row that was saved before (MoneyId not 0) has its money
                        // record deleted. MoneyId is reset to 0 so that a later save inserts a new
                        // record instead of updating the deleted one.
                        if (cost24.money != null && cost24.money.MoneyId != 0)
                        {
                            cost24.money.PermenantDeleteMoney();
                            cost24.money.MoneyId = 0L;
                        }
                    }
                }

            }
            catch
            {
                throw;
            }
            StaticVars.LogStage(form, "End ", "GetListCost24");
            return listcost;
        }
        public static async Task<bool> ApplyChangetoPriceAfterCost(Orders24 form, double totalCostMoney)
        {
            if (!(form.formType == FormType.Invoice && form.invoice != null))
                return true;

            if (form.isError)
                return true;
            
            if (form.opType != OpType.Buy
                && form.opType != OpType.ReturnBuy)
                return false;

            StaticVars.LogStage(form, "Start ", "ApplyChangetoPriceAfterCost");

            // Each line gets a share of totalCostMoney proportional to its value. For example,
            // Price 10 and Quantity 5 give a line value of 50. With totValue 200 and a total cost
            // of 40, the share is 50/200*40 = 10, which is 2 per unit, so Price becomes 12 and
            // InvCost stores "10".
            double TotWithoutTax = form.invoice.totValue;

            form.invoice.InvoiceDetailList.ForEach(odet =>
            {
                double totaltemcost = Math.Abs(odet.Price * odet.Quantity);
                if (totaltemcost != 0)
                {

                    if (totalCostMoney != 0)
                    {
                        odet.InvCost = odet.Price.ToString();
                        odet.Price += (totaltemcost / TotWithoutTax) * totalCostMoney / odet.Quantity;
                    }
                    else
                        odet.InvCost = "0";
                    

                    // A NaN price is reset to 0 so that it does not reach the saved invoice.
                    if (double.IsNaN(odet.Price))
                        odet.Price = 0;
                }
            });
            
            StaticVars.LogStage(form, "End ", "ApplyChangetoPriceAfterCost");
            return true;
        }
        public static async Task<bool> SaveCost24(Orders24 form, List<Cost24> listcost)
        {
            // Requires a saved invoice (InvoiceId not 0). Callers therefore run this after the
            // invoice insert, with the list returned by GetListCost24.
            if (!(form.formType == FormType.Invoice && form.invoice != null && form.invoice.InvoiceId != 0 && !form.isError && listcost != null))
                return true;

            if (form.opType != OpType.Buy
                && form.opType != OpType.ReturnBuy)
                return false;

            StaticVars.LogStage(form, "Start ", "SaveCost24");


            for (int i = 0; i < listcost.Count; i++)
            {
                Cost24 cost24 = listcost[i];

                // The money record is inserted or updated first. The cost row is then linked to
                // the invoice id and inserted or updated itself, depending on whether its Id is
                // still 0.
                if (cost24.money.MoneyId == 0)
                    cost24.money.Insert(form.DB24.cmd24);
                else
                    cost24.money.Update(form.DB24.cmd24);

                cost24.InvOrdId = form.invoice.InvoiceId;
                if (cost24.Id == 0)
                    cost24.INSERT(form.DB24.cmd24);
                else
                    cost24.UPDATE(form.DB24.cmd24);
            }

            try
            {
                // Refreshes each cost control's background after saving. Any failure here is
                // swallowed, so it cannot make the save report false.
                for (int i = 0; i < form.CostItemVScroll.rscindex; i++)
                {
                    ((Cost.Cost24Control)form.CostItemVScroll.MyControl[i]).ChangeBackGround();
                }
            }
            catch
            {
            }

            StaticVars.LogStage(form, "End ", "SaveCost24");
            return true;
        }
        public static async Task<bool> UpdateItemCost24(Orders24 form)
        {
            if (!(form.formType == FormType.Invoice && form.invoice != null && form.invoice.InvoiceId != 0) || form.isError)
                return true;

            if (form.opType != OpType.Buy
                && form.opType != OpType.ReturnBuy)
                return true;

            try
            {
                StaticVars.LogStage(form, "Start ", "UpdateItemCost24");
                List<string> ItemIds = new List<string>();
                List<double> ItemCosts = new List<double>();
                form.invoice.InvoiceDetailList.ForEach(odet =>
                {
                    // Builds distinct item ids in first-seen order, with a parallel list holding
                    // the price of the first line for each item. For example, lines A@5, B@7, A@9
                    // give ids [A, B] and costs [5, 7].
                    if (!ItemIds.Contains(odet.theItemId))
                    {
                        ItemIds.Add(odet.theItemId);
                        ItemCosts.Add(odet.Price);
                    }

                });
                // Mode "A" also adds item ids from the old invoice, so items removed during an
                // edit are recalculated too. ItemCosts is not used in this branch.
                if (StaticVars.ItemCost24 == "A")
                {
                    if (form.oldInvoice != null)
                        form.oldInvoice.InvoiceDetailList.ForEach(odet =>
                        {
                            if (!ItemIds.Contains(odet.theItemId))
                                ItemIds.Add(odet.theItemId);

                        });

                    // Produces an escaped, quoted, comma-separated list. For ids A and B it builds
                    // "'A','B'," and the trailing comma is removed before the list is passed with
                    // the invoice id.
                    string ids = "";
                    ItemIds.ForEach(it => { ids += "'" + global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(it ?? "") + "',"; });
                    if (!string.IsNullOrWhiteSpace(ids))
                    {
                        ids = ids.Substring(0, ids.Length - 1);

                        Classes.Items.UpdateItemsCost(ids, form.invoice.InvoiceId.ToString(), form.DB24.cmd24);
                    }
                }
                else if (StaticVars.ItemCost24 == "L")
                {
                    // Mode "L" writes each item's first-line price directly as its cost. Any other
                    // mode value updates nothing and still returns true.
                    await UpdateCostLast(form, ItemIds, ItemCosts);
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                StaticVars.LogStage(form, "End ", "UpdateItemCost24");
            }

            return true;
        }
        private static async Task<bool> UpdateCostLast(Orders24 form, List<string> ItemIds, List<double> ItemCosts)
        {
            if (!(form.formType == FormType.Invoice && form.invoice != null && form.invoice.InvoiceId != 0) || form.isError)
                return true;

            // The loop builds the format string "0.00", so costs are written with two decimals in
            // the invariant culture. For example, 7 becomes "7.00".
            int costNumDigits = 2;

            string round = "0.";
            for (int i = 0; i < costNumDigits; i++)
            {
                round += "0";
            }

            // All updates are joined into one batch of semicolon-ended statements. The batch
            // overwrites the shared command's CommandText and runs with a single ExecuteNonQuery.
            string UpdateQuery = ""; 
            for (int i = 0; i < ItemIds.Count; i++)
            {
                UpdateQuery += QueryCostLast(ItemIds[i], ItemCosts[i], round);
            }
            if (!string.IsNullOrWhiteSpace(UpdateQuery))
            {
                form.DB24.cmd24.CommandText = UpdateQuery;
                form.DB24.cmd24.ExecuteNonQuery();
            }
            return true;
        }
        private static string QueryCostLast(string itemid, double Cost, string round)
        {
            return "update items set itemcost = '" + Cost.ToString(round, System.Globalization.CultureInfo.InvariantCulture) + "'  where itemid = '" + global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(itemid ?? "") + "' ;";
        }
    }
}
