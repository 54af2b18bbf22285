/*
 * Links stock movements to the purchase rows that supplied them, and saves invoices together with
 * their money vouchers. The putConnection methods compare a quantity with each supplying invoice
 * detail's free amount (Quantity minus Used). They copy that detail's Price as the cost, write the
 * link back through update calls on the shared MySqlCommand, and can add the linked value to the
 * voucher of the cost row's own invoice. InsertInvoiceAsync first writes or updates the invoice.
 * When the invoice is being closed it then runs cost linking through CostLinkingHelper. Only after
 * that does it build and store the money voucher, so the voucher can carry the linked total.
 */
using SelveLor.Classes.Helper;
using SelveLor.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static SelveLor.Global.Enums;

namespace SelveLor.Classes
{
    public partial class Invoices : ICloneable
    {
        /// <summary>
        /// Walks the given invoice rows and, for each one, keeps pulling pending cost rows of the
        /// same item in store 1. It stops when the row's free quantity reaches zero or no pending
        /// row is left. Each pulled cost row is priced at the invoice row's Price, marked as
        /// linked, and its amount is added to the voucher of the cost row's own invoice.
        /// </summary>
        public static double putConnectionsUsing(List<InvoicesDet> invoicedets, MySql.Data.MySqlClient.MySqlCommand cmd1)
        {
            int size = invoicedets.Count;

            // value is reassigned on every link rather than summed, so the method returns the
            // amount of the last cost row linked, or 0 when nothing was linked.
            double value = 0;
            for (int i = 0; i < size; i++) // Loop For Every Item
            {

                // Get the Item
                InvoicesDet invdet = invoicedets[i];

                // Rows whose item type is "b_al" get no cost rows; the type is looked up per row
                // through cmd1.
                if (Items.retreiveItemType(invdet.theItemId, cmd1).Equals("b_al")) // If Item is Combine Item dont get any connection
                    continue;

                // The requested quantity shrinks as Used grows, so each lookup asks only for what
                // is still free. Example: Quantity 10 and Used 0, then a pending row of 6, make
                // Used 6, and the next lookup asks for 4.
                for (CostsDet costdet = CostsDet.retriveInvoicePending(invdet.theItemId, invdet.Quantity - invdet.Used, 1L, cmd1); (invdet.Quantity - invdet.Used != 0) && costdet != null; costdet = CostsDet.retriveInvoicePending(invdet.theItemId, invdet.Quantity - invdet.Used, 1L, cmd1))
                {
                    // relatedDetId is the 1-based position of the row in the passed list, not the
                    // row's DetId.
                    costdet.relatedDetId = i + 1;
                    // Every link points at the invoice of the first row, so all rows in the list
                    // are taken to belong to that one invoice.
                    costdet.relatedInvoiceId = invoicedets[0].theInvoiceId;
                    costdet.Cost = invdet.Price;
                    // Raising Used here is what moves the loop condition toward zero.
                    invdet.Used += costdet.Quantity;
                    value = costdet.Cost * costdet.Quantity;
                    // The voucher found is the one of the cost row's own invoice (theInvoiceId),
                    // not the invoice being linked to.
                    Money money = SelveLor.Classes.Money.getMoneyFromInvoiceId(costdet.theInvoiceId, cmd1, "money", "moneydet", 0L, true);
                    if (money != null)
                    {
                        foreach (MoneyDet moneydet in money.MoneyDetailList)
                        {
                            // Detail type "2" receives the amount on its negative side and type
                            // "4" on its positive side; other detail types are left unchanged.
                            if (moneydet.MoneyDetType == "2")
                                moneydet.MoneyNeg += value;
                            else if (moneydet.MoneyDetType == "4")
                                moneydet.MoneyPos += value;
                        }
                        // The voucher is saved with a null command, while the cost and invoice
                        // rows below go through cmd1.
                        money.Update(null, "money", "moneydet");
                    }
                    // Both rows are written on every pass of the loop, not once at the end.
                    costdet.update(cmd1);
                    invdet.update(cmd1);
                }
            }
            return value;
        }
        /// <summary>
        /// Same pull loop as the public overload, but it searches the caller's store instead of
        /// store 1.
        /// </summary>
        private static double putConnectionsUsing(List<InvoicesDet> invoicedets, long storeId, MySql.Data.MySqlClient.MySqlCommand cmd1)
        {
            int size = invoicedets.Count;

            double value = 0;
            for (int i = 0; i < size; i++) // Loop For Every Item
            {

                // Get the Item
                InvoicesDet invdet = invoicedets[i];

                // The item type here is read through the global Database.MySQLClass.cmd1, not the
                // passed command.
                if (Items.retreiveItem(invdet.theItemId, Database.MySQLClass.cmd1).ItemType.Equals("b_al")) // If Item is Combine Item dont get any connection
                    continue;

                for (CostsDet costdet = CostsDet.retriveInvoicePending(invdet.theItemId, invdet.Quantity - invdet.Used, storeId, cmd1); (invdet.Quantity - invdet.Used != 0) && costdet != null; costdet = CostsDet.retriveInvoicePending(invdet.theItemId, invdet.Quantity - invdet.Used, storeId, cmd1))
                {
                    costdet.relatedDetId = i + 1;
                    costdet.relatedInvoiceId = invoicedets[0].theInvoiceId;
                    costdet.Cost = invdet.Price;
                    invdet.Used += costdet.Quantity;
                    value = costdet.Cost * costdet.Quantity;
                    Money money = SelveLor.Classes.Money.getMoneyFromInvoiceId(costdet.theInvoiceId, cmd1, "money", "moneydet", 0L, true);
                    if (money != null)
                    {
                        foreach (MoneyDet moneydet in money.MoneyDetailList)
                        {
                            if (moneydet.MoneyDetType == "2")
                                moneydet.MoneyNeg += value;
                            else if (moneydet.MoneyDetType == "4")
                                moneydet.MoneyPos += value;

                        }
                        // Unlike the public overload, the voucher is saved through cmd1.
                        money.Update(cmd1, "money", "moneydet");
                    }
                    costdet.update(cmd1);
                    invdet.update(cmd1);

                }
            }
            return value;
        }

        // قيمة المقيد
        public static double putConnectionOn(List<CostsDet> costdets, Invoices invoice, MySql.Data.MySqlClient.MySqlCommand cmd1, bool updateMoney = false)
        {
            // Prices each unlinked cost row from invoice rows that hold its item, in the order
            // retriveInvoiceHasItem returns them. If the current row's free quantity covers the
            // cost row, the cost row is linked whole. Otherwise the free part is split off into a
            // new cost row appended to costdets, and the rest moves on to the next invoice row.
            // Returns the summed cost of everything linked in this call.
            double returnVal = 0;
            int size = costdets.Count;
            // storeId stays 0 and is passed to the lookup as is, so this overload never narrows
            // the search by a caller's store.
            long storeId = 0;

            // size is fixed before the loop, so split rows appended during the loop are not
            // visited again; they are already linked when created.
            for (int i = 0; i < size; i++)
            {
                // Get Cost Det
                CostsDet costdet = costdets[i];

                // Continue If It Has Cost
                if (costdet.relatedInvoiceId != 0)
                    continue;


                // Getting Invoices Detail List that if has the item With the storeId
                List<InvoicesDet> invdets =InvoicesDet.retriveInvoiceHasItem(costdet.theItemId, storeId, cmd1);

                // Cost Detirmination
                bool done = false;
                // Stops at the first invoice row that covers the rest. If the rows run out first,
                // the cost row keeps its reduced Quantity and stays unlinked, with
                // relatedInvoiceId still 0.
                for (int j = 0; (!done) && (j != invdets.Count); j++)
                {
                    double tempReturnVal = 0;
                    // For a "ReturnBuy" invoice, only rows from invoices of the same account are
                    // used. The supplying invoice is loaded through the global command to compare
                    // accounts, and a skipped row adds nothing to the voucher.
                    if (invoice.invoiceType == "ReturnBuy" && retreiveInvoice(invdets[j].theInvoiceId, Database.MySQLClass.cmd1, "invoices", "invoicesdet", 0L).theAccountId != invoice.theAccountId)
                        continue;
                    // Q = CostIN Q
                    if (costdet.Quantity - (invdets[j].Quantity - invdets[j].Used) <= 0)
                    {
                        // Worked case: a cost row of Quantity 10 meets rows with 4 free at price
                        // 5, then 8 free at price 6. The first pass splits off 4 at cost 5 (20)
                        // and leaves 6. The second finds 6 - 8 = -2, links the 6 whole at cost 6
                        // (36), and the call returns 56.
                        costdet.Cost = invdets[j].Price;

                        // Used grows by the whole cost quantity; the test above guarantees Used
                        // plus that quantity stays within Quantity.
                        invdets[j].Used += costdet.Quantity;

                        // The link stores the supplier row's DetId, unlike putConnectionsUsing,
                        // which stores the list position.
                        costdet.relatedDetId = invdets[j].DetId;
                        costdet.relatedInvoiceId = invdets[j].theInvoiceId;
                        returnVal += costdet.Cost * costdet.Quantity;
                        tempReturnVal = costdet.Cost * costdet.Quantity;
                        invdets[j].update(cmd1);
                        done = true;
                    }
                    else //Q > CostIN Q
                    {
                        // The split row copies invoice, item and selling Price from the original,
                        // but takes the supplier row's Price as Cost and exactly that row's free
                        // quantity.
                        CostsDet cost2 = new CostsDet();

                        // Splitting
                        cost2.theInvoiceId = costdet.theInvoiceId;
                        cost2.theItemId = costdet.theItemId;
                        cost2.Price = costdet.Price;

                        cost2.Cost = invdets[j].Price; // Cost
                        cost2.Quantity = invdets[j].Quantity - invdets[j].Used; // Quantity
                        // The original keeps only what is still uncovered; since this branch means
                        // its quantity exceeded the free part, the remainder is positive.
                        costdet.Quantity -= cost2.Quantity;

                        cost2.relatedDetId = invdets[j].DetId;
                        cost2.relatedInvoiceId = invdets[j].theInvoiceId;

                        // Appending to the caller's list is the only way the split row reaches the
                        // caller; nothing in this method inserts it.
                        costdets.Add(cost2);

                        // The supplier row is marked fully used and saved at once.
                        invdets[j].Used = invdets[j].Quantity;
                        returnVal += cost2.Cost * cost2.Quantity;
                        tempReturnVal = cost2.Cost * cost2.Quantity;
                        invdets[j].update(cmd1);
                    }
                    // tempReturnVal holds only this pass's amount, so the voucher receives one
                    // addition per invoice row touched.
                    if (updateMoney)
                    {
                        // The voucher of the cost row's own invoice is looked up again on every
                        // pass.
                        Money money = SelveLor.Classes.Money.getMoneyFromInvoiceId(costdet.theInvoiceId, cmd1, "money", "moneydet", 0L, true);
                        if (money != null)
                        {
                            foreach (MoneyDet moneydet in money.MoneyDetailList)
                            {
                                if (moneydet.MoneyDetType == "2")
                                    moneydet.MoneyNeg += tempReturnVal;
                                else if (moneydet.MoneyDetType == "4")
                                    moneydet.MoneyPos += tempReturnVal;
                            }
                            money.Update(cmd1, "money", "moneydet");
                        }
                    }
                }

            }
            return returnVal;
        }
        /// <summary>
        /// Links only the first cost row, and only to the single invoice row named by theinvoiceid
        /// and thedetid. Quantities are compared by absolute value, so a negative quantity counts
        /// by its size. Example: Quantity -3 against Used 5 of 10 fits (3 + 5 &lt;= 10), Used
        /// becomes 8, and the return is |Cost × -3|.
        /// </summary>
        public static double putConnectionOnCommision(List<CostsDet> costdets, long theinvoiceid, long thedetid, long storeId, MySql.Data.MySqlClient.MySqlCommand cmd1, bool updateMoney = false)
        {
            double returnVal = 0;
            // An empty list, or a first row that is already linked, returns 0 with nothing
            // written.
            if (costdets.Count == 0)
                return returnVal;
            CostsDet costdet = costdets[0];
            // Continue If It Has Cost
            if (costdet.relatedInvoiceId != 0)
                return returnVal;
            InvoicesDet invdet = InvoicesDet.retreiveInvoiceDet(theinvoiceid, (int)thedetid, cmd1);
            // Q = CostIN Q
            if (Math.Abs(costdet.Quantity) + invdet.Used <= invdet.Quantity)
            {
                // Reached only when the absolute quantity fits in the free part; otherwise no link
                // is made and the return stays 0.
                costdet.Cost = invdet.Price;

                invdet.Used += Math.Abs(costdet.Quantity);

                costdet.relatedDetId = invdet.DetId;
                costdet.relatedInvoiceId = invdet.theInvoiceId;
                returnVal = Math.Abs(costdet.Cost * costdet.Quantity);
                invdet.update(cmd1);
            }

            // The voucher step runs even when no link was made; it then adds 0 and still saves the
            // voucher, with a null command.
            if (updateMoney)
            {
                Money money = SelveLor.Classes.Money.getMoneyFromInvoiceId(costdet.theInvoiceId, cmd1, "money", "moneydet", 0L, true);
                if (money != null)
                {
                    foreach (MoneyDet moneydet in money.MoneyDetailList)
                    {
                        if (moneydet.MoneyDetType == "2")
                            moneydet.MoneyNeg += returnVal;
                        else if (moneydet.MoneyDetType == "4")
                            moneydet.MoneyPos += returnVal;

                    }
                    money.Update(null, "money", "moneydet");
                }
            }
            return returnVal;
        }
        /// <summary>
        /// Same matching as the putConnectionOn that has no store parameter, but it searches the
        /// given store and reads the supplying invoice's account through Functions.GetVal on cmd1.
        /// It also sets InsertMe: false on the original once it is linked or split, and true on
        /// each split-off row.
        /// </summary>
        public static double putConnectionOn(List<CostsDet> costdets, Invoices invoice, long storeId, MySql.Data.MySqlClient.MySqlCommand cmd1, bool updateMoney = false)
        {
            double returnVal = 0;
            int size = costdets.Count;


            for (int i = 0; i < size; i++)
            {
                // Get Cost Det
                CostsDet costdet = costdets[i];

                // Continue If It Has Cost
                if (costdet.relatedInvoiceId != 0)
                    continue;

                // Getting Invoices Detail List that if has the item With the storeId
                List<InvoicesDet> invdets = InvoicesDet.retriveInvoiceHasItem(costdet.theItemId, storeId, cmd1);

                // Cost Detirmination
                bool done = false;
                for (int j = 0; (!done) && (j != invdets.Count); j++)
                {
                    double tempReturnVal = 0;
                    // The account read here is compared with invoice.theAccountId only for
                    // "ReturnBuy" invoices; other types accept every row found.
                    if (invoice.invoiceType == "ReturnBuy" && SelveLor.Global.Functions.GetVal("theAccountId", "invoices", "invoiceid", invdets[j].theInvoiceId.ToString(), cmd1) != invoice.theAccountId)
                        continue;
                    // Q = CostIN Q
                    if (costdet.Quantity - (invdets[j].Quantity - invdets[j].Used) <= 0)
                    {
                        costdet.Cost = invdets[j].Price;

                        invdets[j].Used += costdet.Quantity;

                        costdet.relatedDetId = invdets[j].DetId;
                        costdet.relatedInvoiceId = invdets[j].theInvoiceId;
                        returnVal += costdet.Cost * costdet.Quantity;
                        tempReturnVal = costdet.Cost * costdet.Quantity;
                        invdets[j].update(cmd1);
                        // A cost row linked whole is marked as not to be inserted.
                        costdet.InsertMe = false;
                        done = true;
                    }
                    else //Q > CostIN Q
                    {
                        CostsDet cost2 = new CostsDet();

                        // Splitting
                        cost2.theInvoiceId = costdet.theInvoiceId;
                        cost2.theItemId = costdet.theItemId;
                        cost2.Price = costdet.Price;

                        cost2.Cost = invdets[j].Price; // Cost
                        cost2.Quantity = invdets[j].Quantity - invdets[j].Used; // Quantity
                        costdet.Quantity -= cost2.Quantity;

                        cost2.relatedDetId = invdets[j].DetId;
                        cost2.relatedInvoiceId = invdets[j].theInvoiceId;

                        costdets.Add(cost2);

                        invdets[j].Used = invdets[j].Quantity;
                        returnVal += cost2.Cost * cost2.Quantity;
                        tempReturnVal = cost2.Cost * cost2.Quantity;
                        // The split-off row is marked for insertion, and the reduced original is
                        // marked not to be inserted even though it may still be unlinked.
                        cost2.InsertMe = true;
                        costdet.InsertMe = false;
                        invdets[j].update(cmd1);
                    }
                    if (updateMoney)
                    {
                        Money money = SelveLor.Classes.Money.getMoneyFromInvoiceId(costdet.theInvoiceId, cmd1, "money", "moneydet", 0L, true);
                        if (money != null)
                        {
                            foreach (MoneyDet moneydet in money.MoneyDetailList)
                            {
                                if (moneydet.MoneyDetType == "2")
                                    moneydet.MoneyNeg += tempReturnVal;
                                else if (moneydet.MoneyDetType == "4")
                                    moneydet.MoneyPos += tempReturnVal;

                            }
                            // This overload saves the voucher with a null command, while the
                            // invoice rows go through cmd1.
                            money.Update(null, "money", "moneydet");

                        }
                    }
                }
            }
            return returnVal;
        }
        /// <summary>
        /// Works like the store overload, but each cost row is searched in the store of the invoice
        /// detail at the same index. The cost linked for that row is added to Item1 of the
        /// ItemPrice entry for that store, and Item2 is left unchanged. This ties costdets[i] to
        /// invoice.InvoiceDetailList[i] for every index below the starting count.
        /// </summary>
        public static double putConnectionOnTest(Dictionary<int, Tuple<double, double>> ItemPrice, List<CostsDet> costdets, Invoices invoice, long storeId, MySql.Data.MySqlClient.MySqlCommand cmd1, bool updateMoney = false)
        {
            double returnVal = 0;
            // storeIdVal is reset for each cost row, so a store entry receives one row's linked
            // cost at a time. Example: two rows in store 3 costing 20 and 36 raise Item1 for store
            // 3 by 56 in total.
            double storeIdVal = 0;
            int size = costdets.Count;


            for (int i = 0; i < size; i++)
            {
                // Get Cost Det
                storeIdVal = 0;
                CostsDet costdet = costdets[i];

                // Continue If It Has Cost
                if (costdet.relatedInvoiceId != 0)
                    continue;

                // Getting Invoices Detail List that if has the item With the storeId
                List<InvoicesDet> invdets = InvoicesDet.retriveInvoiceHasItem(costdet.theItemId, invoice.InvoiceDetailList[i].StoreId, cmd1);

                // Cost Detirmination
                bool done = false;
                for (int j = 0; (!done) && (j != invdets.Count); j++)
                {
                    double tempReturnVal = 0;
                    // Unlike the first putConnectionOn, the supplying invoice here is loaded
                    // through cmd1.
                    if (invoice.invoiceType == "ReturnBuy" && retreiveInvoice(invdets[j].theInvoiceId, cmd1, "invoices", "invoicesdet", 0L).theAccountId != invoice.theAccountId)
                        continue;
                    // Q = CostIN Q
                    if (costdet.Quantity - (invdets[j].Quantity - invdets[j].Used) <= 0)
                    {
                        costdet.Cost = invdets[j].Price;

                        invdets[j].Used += costdet.Quantity;

                        costdet.relatedDetId = invdets[j].DetId;
                        costdet.relatedInvoiceId = invdets[j].theInvoiceId;
                        returnVal += costdet.Cost * costdet.Quantity;
                        storeIdVal += costdet.Cost * costdet.Quantity;
                        tempReturnVal = costdet.Cost * costdet.Quantity;
                        invdets[j].update(cmd1);
                        done = true;
                    }
                    else //Q > CostIN Q
                    {
                        CostsDet cost2 = new CostsDet();

                        // Splitting
                        cost2.theInvoiceId = costdet.theInvoiceId;
                        cost2.theItemId = costdet.theItemId;
                        cost2.Price = costdet.Price;

                        cost2.Cost = invdets[j].Price; // Cost
                        cost2.Quantity = invdets[j].Quantity - invdets[j].Used; // Quantity
                        costdet.Quantity -= cost2.Quantity;

                        cost2.relatedDetId = invdets[j].DetId;
                        cost2.relatedInvoiceId = invdets[j].theInvoiceId;

                        costdets.Add(cost2);

                        invdets[j].Used = invdets[j].Quantity;
                        returnVal += cost2.Cost * cost2.Quantity;
                        storeIdVal += cost2.Cost * cost2.Quantity;
                        tempReturnVal = cost2.Cost * cost2.Quantity;
                        invdets[j].update(cmd1);
                    }
                    if (updateMoney)
                    {
                        Money money = SelveLor.Classes.Money.getMoneyFromInvoiceId(costdet.theInvoiceId, cmd1, "money", "moneydet", 0L, true);
                        if (money != null)
                        {
                            foreach (MoneyDet moneydet in money.MoneyDetailList)
                            {
                                if (moneydet.MoneyDetType == "2")
                                    moneydet.MoneyNeg += tempReturnVal;
                                else if (moneydet.MoneyDetType == "4")
                                    moneydet.MoneyPos += tempReturnVal;

                            }
                            money.Update(null, "money", "moneydet");

                        }
                    }
                }
                // Cost rows skipped at the top because they were already linked never reach this
                // point, so they add nothing to ItemPrice.
                try
                {
                    // Reading the entry throws when the store id is not a key of ItemPrice. The
                    // catch then shows a message and the row's cost is not recorded, while the
                    // links already saved stay in place.
                    ItemPrice[invoice.InvoiceDetailList[i].StoreId] =
                    new Tuple<double, double>(ItemPrice[invoice.InvoiceDetailList[i].StoreId].Item1 + storeIdVal,
                                              ItemPrice[invoice.InvoiceDetailList[i].StoreId].Item2);
                }
                catch
                {
                    MessageBox.Show("xx");
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Inserts each cost row through cmd1 in list order, including any rows split off by the
        /// linking methods that were appended to the same list.
        /// </summary>
        private static void insertCostsDets(List<CostsDet> costsdets, MySql.Data.MySqlClient.MySqlCommand cmd1)
        {
            foreach (CostsDet cost in costsdets)
            {

                cost.insert(cmd1);
            }

        }

        /// <summary>
        /// Saves the invoice in add or edit mode and writes its money voucher. Returns false when
        /// the invoice is closed, when its rows cannot be written, or when cost linking fails; by
        /// then an added invoice is already inserted.
        /// </summary>
        public async Task<bool> InsertInvoiceAsync(FormType mode, string theID = "", MySql.Data.MySqlClient.MySqlCommand cmd1 = null, double disc = 0, double tax = 0, string disid = "0", string taxid = "0", int currid = 1, double currval = 1, int userid = 0, int storeId = 1, InvoicesData invmoney = null, bool Paid = false, string ConnItemId = "", double dofaa = 0, List<MoneyDet> listCostmdets = null, string CostsAccid = "", bool CloseInvoice = false, bool IsProd = false)
        {
            // A missing command falls back to the global command, and a userid of 0 means the
            // logged-in user.
            if (cmd1 == null) cmd1 = Database.MySQLClass.cmd1;
            if (userid == 0) userid = UserParameter.CurrentUser.UserId;

            if (mode == FormType._ADD)
            {
                // These three types receive the linked total as the voucher's cost figure and
                // always get a voucher. Any other type passes 0 and gets a voucher only if it ends
                // up with detail lines. The type comparison is case-sensitive.
                if ((invoiceType == "Sell") || (invoiceType == "Machine") || invoiceType == "returnBuy")
                {

                    if (!insert(cmd1, "invoices", "invoicesdet")) return false;

                    CostLinkingHelper.WorkResult costLinkResult = null;
                    // Cost linking runs only when the invoice is being closed. A null Success
                    // counts as failure just like false, and in both cases no voucher is written.
                    if (CloseInvoice)
                    {
                        costLinkResult = await CostLinkingHelper.DoCostLinking(this, cmd1, null, IsProd);
                        if (!costLinkResult.Success.HasValue) return false;
                        if (!costLinkResult.Success.Value) return false;
                    }


                    Money money = new Money();
                    money.CurrVal = currval;
                    money.CurrId = currid;
                    // Without linking, costLinkResult stays null and 0 is passed as the total
                    // cost.
                    MoneyHelper24.PutMoneyData(money, this, costLinkResult != null ? costLinkResult.totalCost : 0, tax, disc, disid, taxid, 0, cmd1);
                    Money.putCostDetsData(money, this, listCostmdets, CostsAccid);
                    money.MoneyUserId = userid;
                    // With an empty theID, the caption's number is the current count of vouchers
                    // of this money type; otherwise theID is used as the number.
                    if (theID.Equals(""))
                        money.MoneyString = "فاتورة " + Welcome.Globals.GlobalVars.langTable[invoiceType].ToString() + " رقم " + Money.getTypeCount(money.MoneyType, cmd1).ToString();
                    else
                        money.MoneyString = "فاتورة " + Welcome.Globals.GlobalVars.langTable[invoiceType].ToString() + " رقم " + theID;

                    // invmoney takes the voucher's MoneyId after this insert and is then inserted
                    // itself with a null command.
                    money.Insert(cmd1, "money", "moneydet");

                    if (invmoney != null)
                    {
                        invmoney.theInvoiceId = money.MoneyId.ToString();
                        invmoney.insert(null);
                    }
                }
                else
                {
                    if (!insert(cmd1, "invoices", "invoicesdet")) return false;

                    CostLinkingHelper.WorkResult costLinkResult = null;
                    if (CloseInvoice)
                    {
                        costLinkResult = await CostLinkingHelper.DoCostLinking(this, cmd1, null, IsProd);
                        if (!costLinkResult.Success.HasValue) return false;
                        if (!costLinkResult.Success.Value) return false;
                    }

                    Money money = new Money();
                    money.CurrVal = currval;
                    money.CurrId = currid;
                    // Cost 0 is passed even when linking ran, so the linked total does not reach
                    // the voucher for these types.
                    MoneyHelper24.PutMoneyData(money, this, 0, tax, disc, disid, taxid, 0, cmd1);
                    Money.putCostDetsData(money, this, listCostmdets, CostsAccid);
                    money.MoneyUserId = userid;
                    // Types outside the three above may produce no voucher lines; in that case
                    // neither a voucher nor an invmoney record is written.
                    if (money.MoneyDetailList.Count != 0)
                    {
                        if (theID.Equals(""))
                            money.MoneyString = "فاتورة " + Welcome.Globals.GlobalVars.langTable[invoiceType].ToString() + " رقم " + Money.getTypeCount(money.MoneyType, cmd1).ToString();
                        else
                            money.MoneyString = "فاتورة " + Welcome.Globals.GlobalVars.langTable[invoiceType].ToString() + " رقم " + theID;

                        money.Insert(cmd1, "money", "moneydet");

                        if (invmoney != null)
                        {
                            invmoney.theInvoiceId = money.MoneyId.ToString();
                            invmoney.insert(null);
                        }
                    }
                }


            }
            else if (mode == FormType._EDIT)
            {
                // A closed invoice is refused before anything is changed.
                bool IsClosed = await InvoiceClosed.ISClosedAsync(InvoiceId.ToString(), cmd1);
                if (IsClosed)
                    return false;

                // An invoice with no rows has its total forced to 0 before it is saved.
                if (InvoiceDetailList.Count == 0)
                    totValue = 0;

                if ((invoiceType == "Sell") || (invoiceType == "Machine") || invoiceType == "returnBuy")
                {
                    // Used is cleared on every row before saving, so linking on close starts from
                    // the full quantities instead of the usage left by an earlier run.
                    InvoiceDetailList.ForEach(it => it.Used = 0);
                    if (!update(cmd1, "invoices", "invoicesdet")) return false;

                    CostLinkingHelper.WorkResult costLinkResult = null;
                    if (CloseInvoice)
                    {
                        costLinkResult = await CostLinkingHelper.DoCostLinking(this, cmd1, null, IsProd);
                        if (!costLinkResult.Success.HasValue) return false;
                        if (!costLinkResult.Success.Value) return false;
                    }

                    // The existing voucher is found by invoice id. When there is none, a new one
                    // is built as in add mode, except that its caption always uses the running
                    // count and ignores theID.
                    Money money = SelveLor.Classes.Money.getMoneyFromInvoiceId(InvoiceId, cmd1, "money", "moneydet", 0L, true);
                    if (money == null)
                    {
                        money = new Money();
                        money.CurrVal = currval;
                        money.CurrId = currid;
                        MoneyHelper24.PutMoneyData(money, this, costLinkResult != null ? costLinkResult.totalCost : 0, tax, disc, disid, taxid, 0, cmd1);
                        Money.putCostDetsData(money, this, listCostmdets, CostsAccid);
                        money.MoneyUserId = userid;
                        money.MoneyString = "فاتورة " + Welcome.Globals.GlobalVars.langTable[invoiceType].ToString() + " رقم " + Money.getTypeCount(money.MoneyType, cmd1).ToString();
                        money.Insert(cmd1, "money", "moneydet");
                    }
                    else
                    {
                        // An existing voucher is refilled from the edited invoice and updated in
                        // place, and no new caption is set here.
                        money.CurrVal = currval;
                        money.CurrId = currid;
                        MoneyHelper24.PutMoneyData(money, this, costLinkResult != null ? costLinkResult.totalCost : 0, tax, disc, disid, taxid, 0, cmd1);
                        Money.putCostDetsData(money, this, listCostmdets, CostsAccid);
                        money.MoneyUserId = userid;
                        money.Update(cmd1, "money", "moneydet");
                    }

                    // In edit mode too, invmoney is pointed at the voucher found or created and
                    // then inserted.
                    if (invmoney != null)
                    {
                        invmoney.theInvoiceId = money.MoneyId.ToString();
                        invmoney.insert(null);
                    }
                }
                else
                {
                    InvoiceDetailList.ForEach(it => it.Used = 0);
                    if (!update(cmd1, "invoices", "invoicesdet")) return false;

                    CostLinkingHelper.WorkResult costLinkResult = null;
                    if (CloseInvoice)
                    {
                        costLinkResult = await CostLinkingHelper.DoCostLinking(this, cmd1, null, IsProd);
                        if (!costLinkResult.Success.HasValue) return false;
                        if (!costLinkResult.Success.Value) return false;
                    }

                    Money money = SelveLor.Classes.Money.getMoneyFromInvoiceId(InvoiceId, cmd1, "money", "moneydet", 0L, true);
                    if (money == null)
                    {
                        money = new Money();
                        money.CurrVal = currval;
                        money.CurrId = currid;
                        MoneyHelper24.PutMoneyData(money, this, 0, tax, disc, disid, taxid, 0, cmd1);
                        Money.putCostDetsData(money, this, listCostmdets, CostsAccid);
                        money.MoneyUserId = userid;
                        money.MoneyString = "فاتورة " + Welcome.Globals.GlobalVars.langTable[invoiceType].ToString() + " رقم " + Money.getTypeCount(money.MoneyType, cmd1).ToString();
                        money.Insert(cmd1, "money", "moneydet");
                    }
                    else
                    {
                        money.CurrVal = currval;
                        money.CurrId = currid;
                        MoneyHelper24.PutMoneyData(money, this, 0, tax, disc, disid, taxid, 0, cmd1);
                        Money.putCostDetsData(money, this, listCostmdets, CostsAccid);
                        money.MoneyUserId = userid;
                        money.Update(cmd1, "money", "moneydet");
                    }

                    if (invmoney != null)
                    {
                        invmoney.theInvoiceId = money.MoneyId.ToString();
                        invmoney.insert(null);
                    }

                    // Only this branch reloads the invoice from the database into this object
                    // after saving.
                    retreiveInvoice(this, InvoiceId, cmd1, "invoices", "invoicesdet");
                }

            }

            // Modes other than add and edit fall through to here and report success without
            // writing anything.
            return true;
        }
    }
}
