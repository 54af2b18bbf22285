/*
 * Turns the cost lines entered on an invoice or order form into Cost24 records, spreads their
 * amounts over the detail line prices, saves them with their money vouchers, and updates stored
 * item costs. Every method first checks that the form's type and operation type, joined as one
 * string, appear in CostPanel24 and that form.isError is false; otherwise it does nothing and
 * returns null or true. GetListCost24 builds the list that ApplyChangetoPriceAfterCost and
 * SaveCost24 take, and all database writes go through form.DB24.cmd24.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SelveLor.Classes;
using static SelveLor.Itqan2024.Global24.StaticVars;
using static SelveLor.Global.Enums;
using SelveLor.Itqan2024.Helper24.Cost;

namespace SelveLor.Itqan2024.Helper24.Helpers
{
    class CostCalculation24
    {
        /// <summary>
        /// Reads one Cost24 from each of the first rscindex cost controls and keeps only complete
        /// ones: two or more money lines, both of the first two with an account, a nonzero MoneyPos
        /// on the first and a nonzero MoneyNeg on the second. An incomplete cost that already has a
        /// saved voucher has it deleted and MoneyId cleared, so a later save inserts it instead of
        /// updating it.
        /// </summary>
        public static async Task<List<Cost24>> GetListCost24(Orders24 form)
        {
            if ((!CostPanel24.Contains((form.formType.ToString() + form.opType.ToString())) | form.isError) | form.CostItemVScroll == null) return null;

            LogStage(form, "Start ", "GetListCost24");
            List<Cost24> listcost = new List<Cost24>();
            try
            {
                for (int i = 0; i < form.CostItemVScroll.rscindex; i++)
                {
                    var cost24 = ((Cost24Control)form.CostItemVScroll.MyControl[i]).GetCost24();
                    if (cost24.money.MoneyDetailList.Count >= 2 && !string.IsNullOrWhiteSpace(cost24.money.MoneyDetailList[0].theAccountId) &&
                        !string.IsNullOrWhiteSpace(cost24.money.MoneyDetailList[1].theAccountId) && (cost24.money.MoneyDetailList[0].MoneyPos != 0) && (cost24.money.MoneyDetailList[1].MoneyNeg != 0))
                        listcost.Add(cost24);
                    else if (cost24.money != null && cost24.money.MoneyId != 0)
                    {
                        // Tables follow the cost's own FormType, so the voucher is removed from
                        // the tables it was saved in.
                        string TblMoney = cost24.FormType == Global24.FormType.Invoice ? "money" : "money24";
                        string TblMoneyDet = cost24.FormType == Global24.FormType.Invoice ? "moneydet" : "moneydet24";
                        string TblChecks = cost24.FormType == Global24.FormType.Invoice ? "checksdet" : "checksdet24";
                        cost24.money.PermenantDeleteMoney(TblMoney, TblMoneyDet, TblChecks, form.DB24.cmd24);
                        cost24.money.MoneyId = 0;
                    }
                }
            }
            catch
            {
                throw;
            }
            LogStage(form, "End ", "GetListCost24");
            return listcost;
        }
        /// <summary>
        /// Adds each cost's first-line MoneyPos onto the detail unit prices and keeps the price
        /// from before the first change in InvCost, which stays "0" when no cost applies. Totals
        /// are taken once up front, so shares come from the original prices even when several costs
        /// are applied.
        /// </summary>
        public static bool ApplyChangetoPriceAfterCost(Orders24 form, List<OrdersDet> ListODet, List<Cost24> ListCost24)
        {
            if (!CostPanel24.Contains((form.formType.ToString() + form.opType.ToString())) | form.isError) return true;
            LogStage(form, "Start ", "ApplyChangetoPriceAfterCost");

            double TotalMoneyPos = Math.Abs(ListODet.Sum(it => it.Quantity * it.Price));
            double TotalQuantityPos = Math.Abs(ListODet.Sum(it => it.Quantity));

            foreach (var itOd in ListODet)
            {
                itOd.InvCost = "0";
                double ItemMoneyPost = Math.Abs(itOd.Price * itOd.Quantity);
                foreach (Cost24 itc in ListCost24)
                {
                    double MoneyPos = itc.money.MoneyDetailList.Count > 0 ? itc.money.MoneyDetailList[0].MoneyPos : 0;
                    if (itc.CostType == CostType.Quantity && MoneyPos != 0)
                    {
                        // Quantity costs give every unit MoneyPos / TotalQuantityPos: quantities 2
                        // and 3 with a cost of 100 get 40 and 60, adding 20 to each unit price.
                        if (itOd.Quantity != 0)
                        {
                            if (itOd.InvCost == "0") itOd.InvCost = itOd.Price.ToString();
                            double a = itOd.Quantity / TotalQuantityPos;
                            itOd.Price += (a * MoneyPos) / itOd.Quantity;
                        }
                    }
                    else if (itc.CostType == Global.Enums.CostType.Money && MoneyPos != 0)
                    {
                        // Money costs are split by line value: lines worth 20 (2 × 10) and 30 (1 ×
                        // 30) with a cost of 100 get 40 and 60, so unit prices become 30 and 90.
                        if (ItemMoneyPost != 0 && itOd.Quantity != 0)
                        {
                            if (itOd.InvCost == "0") itOd.InvCost = itOd.Price.ToString();
                            double a = (ItemMoneyPost / TotalMoneyPos);
                            itOd.Price += (a * MoneyPos) / itOd.Quantity;
                        }
                    }
                    if (double.IsNaN(itOd.Price)) itOd.Price = 0;
                }
            }

            LogStage(form, "End ", "ApplyChangetoPriceAfterCost");
            return true;
        }
        /// <summary>
        /// Saves each cost's voucher in the money tables for the form's type, then the cost row
        /// linked to the current invoice or order id; a zero id means insert, any other means
        /// update.
        /// </summary>
        public static async Task<bool> SaveCost24(Orders24 form, List<Cost24> listcost)
        {
            if ((!CostPanel24.Contains((form.formType.ToString() + form.opType.ToString())) | form.isError) | listcost == null) return true;
            LogStage(form, "Start ", "SaveCost24");

            string TblMoney = form.formType == Global24.FormType.Invoice ? "money" : "money24";
            string TblMoneyDet = form.formType == Global24.FormType.Invoice ? "moneydet" : "moneydet24";

            for (int i = 0; i < listcost.Count; i++)
            {
                Cost24 cost24 = listcost[i];

                // A cost still marked as an order on a form of another type has its voucher
                // deleted from the order tables and all its ids, detail lines included, zeroed, so
                // the insert below recreates it in the form's tables.
                if (cost24.FormType != form.formType && cost24.FormType == Global24.FormType.Order)
                {
                    if (cost24.money != null && cost24.money.MoneyId != 0)
                    {
                        cost24.money.PermenantDeleteMoney("money24", "moneydet24", "checksdet24", form.DB24.cmd24);
                        cost24.money.MoneyId = 0;
                        cost24.money.MoneyDetailList.ForEach(mdet => mdet.MoneyId = 0);
                    }
                }
                cost24.FormType = form.formType;
                if (cost24.money.MoneyId == 0)
                    cost24.money.Insert(form.DB24.cmd24, TblMoney, TblMoneyDet);
                else
                    cost24.money.Update(form.DB24.cmd24, TblMoney, TblMoneyDet);

                if (form.formType == Global24.FormType.Invoice)
                    cost24.InvOrdId = form.invoice.InvoiceId;
                else
                    cost24.InvOrdId = form.order.OrderId;


                if (cost24.Id == 0)
                    cost24.INSERT(form.DB24.cmd24);
                else
                    cost24.UPDATE(form.DB24.cmd24);

            }
            // Repaints the cost controls after saving; errors here are ignored and cannot make the
            // save report failure.
            try
            {
                for (int i = 0; i < form.CostItemVScroll.rscindex; i++)
                {
                    ((Cost24Control)form.CostItemVScroll.MyControl[i]).ChangeBackGround();
                }
            }
            catch
            {

            }

            LogStage(form, "End ", "SaveCost24");
            return true;
        }
        /// <summary>
        /// Runs only for a saved invoice and updates stored item costs according to ItemCost24; any
        /// exception gives false, and the end is logged in every case.
        /// </summary>
        public static async Task<bool> UpdateItemCost24(Orders24 form)
        {
            if (!((form.formType == Global24.FormType.Invoice) && form.invoice != null && form.invoice.InvoiceId != 0) || form.isError) return true;
            if (!CostPanel24.Contains((form.formType.ToString() + form.opType.ToString()))) return true;
            try
            {
                LogStage(form, "Start ", "UpdateItemCost24");


                List<string> ItemIds = new List<string>();
                List<double> ItemCosts = new List<double>();

                // Takes each item id once, paired by position with the price from its first detail
                // line.
                form.invoice.InvoiceDetailList.ForEach(odet => { if (!ItemIds.Contains(odet.theItemId)) { ItemIds.Add(odet.theItemId); ItemCosts.Add(odet.Price); } });

                if (ItemCost24 == "A") // الكلفة المتوسطة
                {

                    // Items found only on the previous version of the invoice are recalculated
                    // too.
                    if (form.oldInvoice != null)
                        form.oldInvoice.InvoiceDetailList.ForEach(odet => { if (!ItemIds.Contains(odet.theItemId)) ItemIds.Add(odet.theItemId); });

                    string ids = "";
                    // Quotes each id for an SQL list, doubling backslashes and single quotes and
                    // treating null as empty: A1 and O'K give 'A1','O''K', and the trailing comma
                    // is cut below.
                    ItemIds.ForEach(it => { ids += "'" + (it ?? "").Replace("\\", "\\\\").Replace("'", "''") + "'" + ","; });

                    if (!string.IsNullOrWhiteSpace(ids))
                    {
                        ids = ids.Substring(0, ids.Length - 1);
                        Items.UpdateItemsCost(ids, form.invoice.InvoiceId.ToString(), form.DB24.cmd24);
                    }
                }
                else if (ItemCost24 == "L") // اخر سعر شراء
                    {
                    if (!((form.formType == Global24.FormType.Invoice) && form.invoice != null && form.invoice.InvoiceId != 0) || form.isError) return true;

                    await Items.UpdateCostLast(ItemIds, ItemCosts, form.DB24.cmd24);
                }

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                LogStage(form, "End ", "UpdateItemCost24");
            }
        }
    }
}
