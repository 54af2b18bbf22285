/*
 * Links stock cost rows (CostsDet) to the invoice rows (InvoicesDet) that supply them, or removes
 * those links, and moves the matching amounts in each cost's money record. Linking can start from
 * invoice rows: putConnectionsUsing and putConnectionsUsing1 fill each row's remaining Quantity
 * minus Used from pending costs. It can also start from cost rows: putConnectionOn searches the
 * invoice rows that hold the cost's item. removeConnections undoes a link and lowers Used again.
 * Each method writes the totalCost field that putMoneyData reads. Each also adjusts money details
 * of type "4" and of type "2", or "2" plus the store id when MStores is set.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment
    {


        /// <summary>
        /// Processes costdets in order until neededCount is used up; with the default
        /// double.MaxValue every row is processed. A linked row gives its quantity back to the
        /// source invoice row by lowering that row's Used.
        /// </summary>
        public void removeConnections(List<CostsDet> costdets, MySqlCommand cmd1, double neededCount = double.MaxValue)
        {
            string str = "";
            foreach (CostsDet c in costdets)
            {
                // Reset for each row so a previous row's store id never reaches the money-detail
                // match below.
                str = "";
                if (c.relatedInvoiceId != 0)
                {   // if it's from revenue
                    var inv = InvoicesDet.retreiveInvoiceDet(c.relatedInvoiceId, c.relatedDetId, cmd1);
                    if (inv != null)
                    {
                        if (MStores)
                            str = inv.StoreId.ToString();
                        inv.Used -= c.Quantity;
                        inv.update(cmd1);
                    }
			
			// For serial items, each serial of this cost row is deleted when it has no usage
			// record, or when its record is not "Buy" and has zero UsedInvoice and
			// UsedInvoiceDetId.
			if(Classes.Items.retreiveItemType(c.theItemId).StartsWith("a_SerialNumber"))
			{
			   var repeatedSerial = ItemSerial.GetItemserialBy3Parameter(c.theInvoiceId,c.DetId,inv.theItemId);
		
			    if (repeatedSerial != null)
			    {
			     foreach(var serialitem in repeatedSerial)
			     {
			      var replacedItem = ItemSerial.GetItemserialUsed(serialitem.SerialString, c.theInvoiceId, c.DetId);
			      if (replacedItem != null && !replacedItem.Status.Equals("Buy") && replacedItem.UsedInvoice == 0 &&
			               replacedItem.UsedInvoiceDetId == 0)
			       {
			        replacedItem.UsedInvoice = 0;
			        replacedItem.UsedInvoiceDetId = 0;
			        replacedItem.Update(null);
			       }
			      if(replacedItem==null || (!replacedItem.Status.Equals("Buy") && replacedItem.UsedInvoice == 0 &&
			               replacedItem.UsedInvoiceDetId == 0)) 
			        serialitem.Delete();
			     }
			    }
			}
			
                }


                // Computed before c.Cost is zeroed. Example: Cost 5 and Quantity 4 give 20 when
                // neededCount is at least 4; with neededCount 3 the result is 15.
                if (neededCount - c.Quantity >= 0) // more than needed the used 
                    totalCost = c.Cost * c.Quantity;
                else //using less
                    totalCost = c.Cost * neededCount;

                // Clearing the link lets putConnectionOn, which skips rows that have
                // relatedInvoiceId set, link this row again.
                c.Cost = c.relatedInvoiceId = c.relatedDetId = 0;

                //update the cost
                Classes.Money money = Classes.Money.getMoneyFromInvoiceId(c.theInvoiceId, cmd1);
                if (money != null)
                {
                    // Reverses what the linking methods added: the type "2" detail loses MoneyNeg
                    // and the type "4" detail loses MoneyPos.
                    foreach (MoneyDet omd in money.MoneyDetailList)
                        if (omd.MoneyDetType == "2" + str) //if it's linked with that item as a cost
                            omd.MoneyNeg -= totalCost;
                        else if (omd.MoneyDetType == "4")
                            omd.MoneyPos -= totalCost;
                    money.Update(null, "money", "moneydet");
                }
                c.update(cmd1);
                // The full row quantity is subtracted even when only part of it was costed, so a
                // partly costed row ends the loop.
                neededCount -= c.Quantity;
                if (neededCount <= 0)
                    break;

            }
        }

        /// <summary>
        /// For each invoice row whose item type is not "b_al", repeatedly fetches one pending cost
        /// for the item, the remainder and the store, and links it. This continues until the
        /// remainder is zero or nothing is pending.
        /// </summary>
        public void putConnectionsUsing(List<InvoicesDet> invoicedets, MySqlCommand cmd1, long storeId)
        {
            int ii = invoicedets.Count();
            string str = "";
            for (int y = 0; y < ii; y++)
            {
                InvoicesDet obj = invoicedets[y];
                if (Classes.Items.retreiveItem(obj.theItemId,cmd1).ItemType.Equals("b_al"))
                    continue;
                // With several stores, the row's own store replaces the storeId argument for both
                // the query and the money-detail match.
                if (MStores)
                {
                    str = obj.StoreId.ToString();
                    storeId = obj.StoreId;
                }
                CostsDet objC = CostsDet.retriveInvoicePending(obj.theItemId, obj.Quantity - obj.Used, storeId, cmd1);

                while (obj.Quantity - obj.Used != 0 && objC != null)
                {
                    // Links point to invoicedets[0]'s invoice and use the 1-based list position,
                    // with skipped "b_al" rows counted.
                    objC.relatedDetId = y + 1;
                    objC.relatedInvoiceId = invoicedets[0].theInvoiceId;
                    objC.Cost = obj.Price;

                    obj.Used += objC.Quantity;

                    totalCost = objC.Cost * objC.Quantity;
                    //update the cost
                    Classes.Money money = Classes.Money.getMoneyFromInvoiceId(objC.theInvoiceId, cmd1);
                    foreach (MoneyDet omd in money.MoneyDetailList)
                        if (omd.MoneyDetType == "2" + str) //if it's linked with that item as a cost
                            omd.MoneyNeg += totalCost;
                        else if (omd.MoneyDetType == "4")
                            omd.MoneyPos += totalCost;

                    objC.update(cmd1);
                    obj.update(cmd1);
                    money.Update(cmd1, "money", "moneydet");

                    objC = CostsDet.retriveInvoicePending(obj.theItemId, obj.Quantity - obj.Used, storeId, cmd1);
                }
            }
        }
        /// <summary>
        /// Same goal as putConnectionsUsing, but consumes the whole list of pending costs in order
        /// and splits any cost that holds more than is needed. Example: remainder 5 with pending
        /// costs of 3 and 4: the 3 is linked whole, leaving 2; the 4 is split into a new linked row
        /// of 2 and a pending row of 2.
        /// </summary>
        public void putConnectionsUsing1(List<InvoicesDet> invoicedets, long storeId, MySqlCommand cmd1)
        {
            int y = 0;
            foreach (var obj in invoicedets)
            {
                double quantity = obj.Quantity - obj.Used;
                // This continue also skips the y++ at the end, so y and relatedDetId count only
                // the rows that are processed.
                if (Global.Functions.GetVal("ItemType", "items", "itemid", obj.theItemId, null).Equals("b_al"))
                    continue;
                var str = "";
                if (MStores)
                {
                    str = obj.StoreId.ToString();
                    storeId = obj.StoreId;
                }

                var objC = CostsDet.retriveCostPending(obj.theItemId, storeId,cmd1);
                foreach (var objCost in objC)
                {
                    if (quantity <= 0)
                        break;
                    //using all what the item have from that cost
                    if (objCost.Quantity > quantity)
                    {
                        obj.Used += quantity;

                        totalCost = obj.Price * quantity;

                        CostsDet objCostdet = new CostsDet();
                        objCostdet.Quantity = quantity;

                        objCostdet.relatedDetId = y + 1;
                        objCostdet.relatedInvoiceId = invoicedets[0].theInvoiceId;
                        objCostdet.Cost = obj.Price;

                        objCostdet.theItemId = objCost.theItemId;
                        objCostdet.theInvoiceId = objCost.theInvoiceId;
                        // The split row takes the next detail id after the highest one on the
                        // cost's invoice.
                        objCostdet.DetId = CostsDet.GetLastDetIdFromInvoiceId(objCost.theInvoiceId) + 1;
                        objCostdet.Price = objCost.Price;
                        objCost.Quantity -= objCostdet.Quantity;
                        Classes.Money money = Classes.Money.getMoneyFromInvoiceId(objCostdet.theInvoiceId, cmd1);
                        // Without a money record, nothing from this step is saved and the loop
                        // moves to the next pending cost; obj.Used and objCost.Quantity keep the
                        // changes already made in memory.
                        if (money == null || money.MoneyDetailList == null)
                        {
                            continue;
                        }
                        foreach (MoneyDet omd in money.MoneyDetailList)
                        {
                            if (omd.MoneyDetType == "2" + str) //if it's linked with that item as a cost
                            {
                                omd.MoneyNeg += totalCost;
                            }
                            else if (omd.MoneyDetType == "4")
                            {
                                omd.MoneyPos += totalCost;
                            }
                        }

                        objCost.update(cmd1);
                        objCostdet.insert(cmd1);
                        obj.update(cmd1);

                        money.Update(cmd1, "money", "moneydet");
                        // After a split the invoice row is fully covered.
                        break;
                    }
                    //using all what the cost have from that invoice
                    obj.Used += objCost.Quantity;

                    totalCost = obj.Price * objCost.Quantity;
                    //update the cost
                    objCost.relatedDetId = y + 1;
                    objCost.relatedInvoiceId = invoicedets[0].theInvoiceId;
                    objCost.Cost = obj.Price;

                    Classes.Money money1 = Classes.Money.getMoneyFromInvoiceId(objCost.theInvoiceId, cmd1);

                    foreach (MoneyDet omd in money1.MoneyDetailList)
                    {
                        if (omd.MoneyDetType == "2" + str) //if it's linked with that item as a cost
                        {
                            omd.MoneyNeg += totalCost;

                        }

                        else if (omd.MoneyDetType == "4")
                        {

                            omd.MoneyPos += totalCost;
                        }
                    }


                    objCost.update(cmd1);
                    obj.update(cmd1);

                    money1.Update(cmd1, "money", "moneydet");

                    // Recomputed so the check at the top of the loop stops it once the row is
                    // covered.
                    quantity = obj.Quantity - obj.Used;
                }
                y++;
            }
        }
        /// <summary>
        /// Links each cost row that has no relatedInvoiceId to invoice rows holding its item in the
        /// store, taking stock from them in order. totalCost is reset here and accumulates over all
        /// rows. Money records change only when updateMoney is true.
        /// </summary>
        public void putConnectionOn(List<CostsDet> costdets, long storeId, MySqlCommand cmd1, bool updateMoney = false)
        {
            totalCost = 0;
            string str = "";
            // ii is read once, so split rows appended to costdets below are not visited again;
            // they already carry their link.
            int ii = costdets.Count();
            for (int y = 0; y < ii; y++)
            {
                CostsDet c = costdets[y];
                if (c.relatedInvoiceId != 0)
                    continue;
                str = "";
                if (MStores)
                {
                    InvoicesDet ii1 = InvoicesDet.retreiveInvoiceDet(c.theInvoiceId, c.DetId, cmd1);
                    if (ii1 != null)
                    {
                        str = ii1.StoreId.ToString();
                        storeId = ii1.StoreId;
                    }
                }
                var invoicedets = InvoicesDet.retriveInvoiceHasItem(c.theItemId, storeId, MySQLClass.cmd1);
                bool found = false;
                int i = 0;
                double cost = 0;//last added cost
                // Example: a cost of 10 units against invoice rows with 4 and 8 left. The first
                // row is drained into a new 4-unit cost row and c drops to 6. The second row
                // covers the 6, c takes its price and link, and the search stops.
                while (!found && i != invoicedets.Count)
                {
                    //if this cost is for these item in some store, it should be searched for same store
                    if ((comboBox1.SelectedIndex == 3 && invoice.theAccountId !=
                        Global.Functions.GetVal("theAccountId", "invoices", "invoiceid", invoicedets[i].theInvoiceId.ToString(), cmd1)))
                    {
                        //search for the next item
                        i++;
                        // Reached when comboBox1 is at index 3 and the row's invoice has a
                        // different account from the current invoice; that row is passed over.
                        continue;
                    }
                    else if ((c.Quantity - (invoicedets[i].Quantity - invoicedets[i].Used)) <= 0)
                    {
                        c.Cost = invoicedets[i].Price;
                        invoicedets[i].Used += c.Quantity;

                        c.relatedDetId = invoicedets[i].DetId;
                        c.relatedInvoiceId = invoicedets[i].theInvoiceId;

                        totalCost += (c.Cost * c.Quantity);
                        cost = (c.Cost * c.Quantity);

                        invoicedets[i].update(cmd1);
                        found = true;
                    }
                    else
                    {
                        //could be more efficent

                        CostsDet objtt = new CostsDet();
                        objtt.theInvoiceId = c.theInvoiceId;
                        objtt.theItemId = c.theItemId;
                        objtt.Price = c.Price;

                        objtt.Cost = invoicedets[i].Price;
                        objtt.Quantity = invoicedets[i].Quantity - invoicedets[i].Used;
                        c.Quantity -= objtt.Quantity;

                        objtt.relatedDetId = invoicedets[i].DetId;
                        objtt.relatedInvoiceId = invoicedets[i].theInvoiceId;

                        costdets.Add(objtt);

                        invoicedets[i].Used = invoicedets[i].Quantity;

                        totalCost += (objtt.Cost * objtt.Quantity);
                        cost = (objtt.Cost * objtt.Quantity);
                        invoicedets[i].update(cmd1);
                    }

                    // cost holds only this step's amount, so each step adds its own share rather
                    // than the running totalCost.
                    if (updateMoney)
                    {

                        Classes.Money money = Classes.Money.getMoneyFromInvoiceId(c.theInvoiceId, cmd1);

                        foreach (MoneyDet omd in money.MoneyDetailList)
                        {
                            if (omd.MoneyDetType == "2" + str) //if it's linked with that item as a cost
                            {
                                omd.MoneyNeg += cost;

                            }


                            else if (omd.MoneyDetType == "4")
                            {

                                omd.MoneyPos += cost;
                            }
                        }

                        money.Update(cmd1, "money", "moneydet");
                    }

                    i++;
                }
            }
        }

        /// <summary>
        /// Inserts each row in list order through MySQLClass.cmd1.
        /// </summary>
        public void insertCostsDets(List<CostsDet> costsdets)
        {
            foreach (CostsDet c in costsdets)
            {
                c.insert(MySQLClass.cmd1);
            }

        }

    }
}
