/*
 * Turns the Orders24 screen into a stored invoice, together with its journal entry, its per-date
 * stock counters and its serial numbers. Save drives the sequence. GetData reads the header and
 * rows into form.invoice and collects each row's dates and serials. Checks run, costs, discounts
 * and taxes are applied, and the invoice is inserted or updated. PutMoneyData then rebuilds the
 * lines of form.money, and SaveDate, SaveSerial and the cost helpers write their parts. All
 * database work goes through form.DB24.cmd24. After a successful save, form.oldInvoice holds a
 * copy of what was saved, and SaveDate reads it on the next edit to undo the previous quantities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;

using SelveLor.Itqan2024.Helper24.Helpers;
using SelveLor.Itqan2024.Scroller;

namespace SelveLor.Itqan2024.Helper24
{
    /// <summary>
    /// Save Invoice
    /// </summary>
    public class SaveInvoice
    {

        #region Save Invoice


        /// <summary>
        /// Shows a message and returns false when form.isError is set or the tax, discount or money
        /// step fails; returns true once everything is written. The steps depend on their order.
        /// Rows are read before the totals and serial list are built. The invoice is written before
        /// PutMoneyData copies form.invoice.InvoiceId into the journal lines. form.oldInvoice is
        /// replaced only at the end, after SaveDate has used the previous copy.
        /// </summary>
        public static async Task<bool> Save(Orders24 form)
        {


            StaticVars.LogStage(form, "Start ", "SaveInvoice Save");

            List<ItemDate> listitemDates = new List<ItemDate>();
            List<ItemSerial> listItemSerial = new List<ItemSerial>();
            // The rows give their serials by line number (the line's DetId).
            var DicInvSerial = new Dictionary<int, List<ItemSerialNew>>();
            await GetData(form, listitemDates, DicInvSerial);
            // Dictionary keys are 1-based row positions, so key 3 takes its ItemId from
            // InvoiceDetailList[2]. Each serial becomes one ItemSerial tagged with that row
            // number, its end date and the operation type as Status.
            listItemSerial.AddRange(DicInvSerial.SelectMany(line => line.Value.Select(it => new ItemSerial { SerialString = it.SerialString, InvoiceDetId = line.Key,
                ItemId = form.invoice.InvoiceDetailList[line.Key - 1].theItemId, Status = form.opType.ToString(), EndDate = it.EndDate })));

            // Abs keeps the total positive whatever the sign of the quantities: rows 2 × 10 and -5
            // × 10 sum to -30, which is stored as 30.
            form.invoice.totValue = Math.Abs(form.invoice.InvoiceDetailList.Sum(it => it.Quantity * it.Price));

            await Serializer.SerializeData(form, true, false);

            // return item state to an available (minus) state
            await Helper.CheckReturnItem(form);

            Helpers.SerialFunctions.CheckSerialDateQuantity(form);

            // Clearing the flag after the message lets the user's next attempt run instead of
            // stopping at this check again.
            if (form.isError)
            {
                Messages.Show(form, "أعد المحاولة", true);
                form.isError = false;
                return false;
            }

            // calculate Cost/
            var ListCost24 = await Helpers.CostCalculation24.GetListCost24(form);

            if (ListCost24 != null)
            {
                // Each cost entry contributes the MoneyPos of its first money line, or 0 when it
                // has none. A null list skips the price adjustment.
                var totcost = ListCost24.Sum(it => it.money.MoneyDetailList.Count > 0 ? it.money.MoneyDetailList[0].MoneyPos : 0);

                await Helpers.CostCalculation24.ApplyChangetoPriceAfterCost(form, totcost);
            }


            //---------------------calculate discounts and taxes--------------------------------
            double taxValue;
            double discountValue;

            // Writes tax and discount into the rows. PutMoneyData calls it again to get taxValue
            // and discountValue for its journal lines.
            var StateTaxDis = TaxDiscClass.AddToInvoiceDet(form, out taxValue, out discountValue);

            if (!StateTaxDis)
            {
                Messages.Show(form, "مشكلة في حساب الخصم أو الضريبة", true);
                form.isError = false;
                return false;
            }
            //----------------------------------------------------------------------

            if (form.ProcessType == ProcessType.Edit)
            {
                // Edit rewrites the existing invoice and its rows, and Add inserts them. Any other
                // ProcessType writes no invoice row, but the rest of the save still runs.
                StaticVars.LogStage(form, "Start ", "form.invoice.update");
                form.invoice.update(form.DB24.cmd24, "invoices", "invoicesdet");
                StaticVars.LogStage(form, "End ", "form.invoice.update");

            }
            else if (form.ProcessType == ProcessType.Add)
            {
                StaticVars.LogStage(form, "Start ", "form.invoice.insert");
                form.invoice.insert(form.DB24.cmd24, "invoices", "invoicesdet");
                StaticVars.LogStage(form, "End ", "form.invoice.insert");
            }

            // A missing money object is created so the invoice still gets a journal entry; it
            // takes its currency from the form's current currency.
            if (form.money == null)
                form.money = new Classes.Money();
            form.money.CurrVal = form.Crr.CurrVal;
            form.money.CurrId = (int)form.Crr.CurrId;

                        // On Edit the existing MoneyUserId is passed so the entry keeps its user.
                        // Passing 0 on Add makes PutMoneyData take the current user.
                        bool State = await PutMoneyData(form,form.ProcessType == ProcessType.Edit ? form.money.MoneyUserId : 0);

            if (!State)
            {
                Messages.Show(form, "مشكلة في الحساب المالي للفاتورة", true);
                return false;
            }


            // A blank description is filled with the localized form type, operation type and the
            // word for Number, followed by the count getTypeCount returns for this money type.
            if (string.IsNullOrWhiteSpace(form.money.MoneyString))
                form.money.MoneyString = Functions.getLangStr(form.formType.ToString(), "") + " " + Functions.getLangStr(form.opType.ToString(), "") + " " +
                                                          Functions.getLangStr("Number", "") + " " + Classes.Money.getTypeCount(form.money.MoneyType, form.DB24.cmd24);

            // The entry is written only when PutMoneyData produced lines. MoneyId 0 means it was
            // never stored, so it is inserted; otherwise it is updated.
            if (form.money.MoneyDetailList.Count != 0)
                if (form.money.MoneyId == 0)
                    form.money.Insert(form.DB24.cmd24, "money", "moneydet");
                else
                    form.money.Update(form.DB24.cmd24, "money", "moneydet");

            // SaveDate runs while form.oldInvoice is still the copy from the previous save, which
            // it needs in order to reverse the old quantities.
            await SaveDate(form, listitemDates);

            await SaveSerial(form, listItemSerial);

            await Helpers.CostCalculation24.SaveCost24(form, ListCost24);

            await Helpers.CostCalculation24.UpdateItemCost24(form);

            // This copy becomes the baseline that SaveDate reverses on the next edit; form.order
            // is then rebuilt from the saved invoice.
            form.oldInvoice = Invoices.CopyInvoice(form.invoice, true);

            form.order = Classes.Orders.orderFromInvoice(form.invoice, true);

            StaticVars.LogStage(form, "End ", "SaveInvoice Save");

            return true;
        }

        /// <summary>
        /// Reads the header and the rows of the screen into form.invoice; the rows' expiry dates
        /// go to listitemDates, their serials to DicInvSerial.
        /// </summary>
        public static async Task GetData(Orders24 form, List<ItemDate> listitemDates = null, Dictionary<int, List<ItemSerialNew>> DicInvSerial = null)
        {
            // int.Parse throws if the store label is empty or not a number.
            int StoreId = int.Parse(form.lbl_StoreId.Text);

            form.invoice.invoiceType = form.opType.ToString();
            form.invoice.theAccountId = form.lbl_AccId.Text;
            // GetDate is stamped only when adding, so an edit keeps the original value.
            if (form.ProcessType == ProcessType.Add)
                form.invoice.GetDate = DateTime.Now;
            form.invoice.InvoiceNote = form.txt_Note.Text;
            form.invoice.InvoiceDate = form.txt_Date.Value;
            form.invoice.ManualId = form.txt_ManualId.Text;
            var tax = (Taxes)form.cmb_TaxType.SelectedValue;
            // A null selection or a TaxId of 0 or less stores 0.
            form.invoice.TaxId = tax != null && tax.TaxId > 0 ? tax.TaxId : 0;
            var disc = (Discounts)form.cmb_DiscType.SelectedValue;
            // With no discount chosen, the DiscountId and DiscountValue of the invoice are
            // cleared.
            if (disc != null && disc.DiscountId > 0)
            {
                form.invoice.DiscountId = disc.DiscountId > 0 ? disc.DiscountId : 0;
                form.invoice.DiscountValue = form.txt_DiscValue.Text;
            }
            else
            {
                form.invoice.DiscountId = 0;
                form.invoice.DiscountValue = "0";
            }
            // A blank project label stores project 0.
            form.invoice.theProjectId = string.IsNullOrWhiteSpace(form.lbl_Project.Text) ? 0 : int.Parse(form.lbl_Project.Text);

            // Rows are rebuilt from scratch, so rows removed on screen drop out of the invoice.
            // Each rebuilt row is given the header's store.
            form.invoice.InvoiceDetailList.Clear();

            (await GetItemControl.getOrdersDets(form.ItemVScroll, listitemDates, DicInvSerial)).ForEach(it =>
            {
                it.StoreId = StoreId;
                form.invoice.InvoiceDetailList.Add(InvoicesDet.invoiceDetFromOrderDet(it, true));
            });
        }

        /// <summary>
        /// On Edit, the serials already stored for the invoice are read and deleted, and every
        /// current serial is inserted again, so the table ends up matching the screen. The early
        /// return comes after the delete, so an edit that removes every serial still clears the old
        /// rows.
        /// </summary>
        private static async Task SaveSerial(Orders24 form, List<ItemSerial> listItemSerial )
        {
          

            StaticVars.LogStage(form, "Start ", "SaveSerial");

            List<ItemSerial> UsedSerials = null;
            if (form.ProcessType == ProcessType.Edit)
            {
                UsedSerials = ItemSerial.GetItemSerialByInvoiceId(form.invoice.InvoiceId.ToString(), form.DB24.cmd24);
                ItemSerial.RemoveItemSerialByInvoiceId(form.invoice.InvoiceId, form.DB24.cmd24);
            }

            if (listItemSerial.Count == 0) return;

            foreach (var serial in listItemSerial)
            {
                serial.InvoiceId = form.invoice.InvoiceId;

                //----------------available----------------
                if (form.opType != OpType.Buy)
                {
                    // For every operation except Buy, the available record for this item and
                    // serial is marked as used by this invoice and row. If none is found, the
                    // serial is still inserted below.
                    var ser = ItemSerial.GetItemserialAvailable24(serial.ItemId, serial.SerialString, form.invoice.InvoiceId, serial.InvoiceDetId, form.opType, form.DB24.cmd24);
                    if (ser != null)
                    {
                        ser.UsedInvoice = form.invoice.InvoiceId;
                        ser.UsedInvoiceDetId= serial.InvoiceDetId;
                        ser.Update(null);
                    }
                }
                //-----------------------------------------

                if (form.ProcessType == ProcessType.Edit && UsedSerials != null && UsedSerials.Count > 0)
                {
                    // When the same item and serial were on the invoice before, their UsedInvoice
                    // and UsedInvoiceDetId are copied over, so the record of which invoice used
                    // this serial survives the delete and reinsert.
                    var usdserial = UsedSerials.FirstOrDefault(it => it.SerialString == serial.SerialString && it.ItemId == serial.ItemId);
                    if (usdserial != null)
                    {
                        serial.UsedInvoice = usdserial.UsedInvoice;
                        serial.UsedInvoiceDetId = usdserial.UsedInvoiceDetId;
                    }
                }

                serial.Insert(form.DB24.cmd24);
            }

            StaticVars.LogStage(form, "End ", "SaveSerial");

        }

        /// <summary>
        /// Keeps per-item, per-date counters: Buy adds to INum, other operations add to UsedINum.
        /// On Edit it first undoes the previous save using form.oldInvoice and then applies
        /// listitemDates. The undo is written first because the second pass reads the stored record
        /// and adds to it.
        /// </summary>
        private static async Task SaveDate(Orders24 form, List<ItemDate> listitemDates)
        {

            StaticVars.LogStage(form, "Start ", "SaveDate");

            //for edit only

            if (form.ProcessType == ProcessType.Edit && form.oldInvoice != null)
            {



                foreach (var det in form.oldInvoice.InvoiceDetailList)
                {
                    // Only date-tracked items are reversed. SPCol7 of the old row holds the date
                    // used to find the record, and a row with no stored record is skipped.
                    if (StaticVars.ItemIdType[det.theItemId].IDate == SelveLor.Global.Enums.IDate.Date)
                    {
                        var iDate = ItemDate.retreiveItemDate(det.theItemId, det.SPCol7, form.DB24.cmd24);
                        if (iDate == null)
                        {
                            continue;
                        }

                        // A negative quantity lowers UsedINum (used 10 with quantity -3 gives 7);
                        // a positive one is subtracted from INum (20 with quantity 5 gives 15).
                        if (det.Quantity < 0)
                            iDate.UsedINum += det.Quantity;
                        else
                            iDate.INum -= det.Quantity;

                        iDate.Replace(null);
                    }
                }
            }
            //---------------------------------------------


            if (listitemDates.Count == 0) return;
            listitemDates.ForEach(it =>
            {
                // The stored record is looked up by item and by the date formatted with
                // DateOnlyFormat.
                var itold = ItemDate.retreiveItemDate(it.ItemId, it.IDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat), form.DB24.cmd24);

                // Buy adds the new INum to the stored one and keeps UsedINum: stored 15/7 plus 4
                // in gives 19/7. Other operations keep INum and add to UsedINum. With no stored
                // record, the new values are written as they are.
                if (form.opType == OpType.Buy)
                {
                    if (itold != null)
                    {
                        it.INum = itold.INum + it.INum;
                        it.UsedINum = itold.UsedINum;
                    }
                }
                else
                {
                    if (itold != null)
                    {
                        it.INum = itold.INum;
                        it.UsedINum = itold.UsedINum + it.UsedINum;
                    }
                }

                it.Replace(form.DB24.cmd24);
            });



            StaticVars.LogStage(form, "End ", "SaveDate");
        }

        /// <summary>
        /// Save Money data
        /// </summary>
        /// <param name="form"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public static async Task<bool> PutMoneyData(Orders24 form, int userid = 0)
        {

            // Rebuilds form.money as a balanced entry: amounts are the screen total, tax and
            // discount, each times form.Crr.CurrVal. Example Buy with rate 1, total 100, discount
            // 10 and tax 15: MoneyNeg is 100 on the party and 10 on discount. MoneyPos is 100 +
            // (10 - 15) = 95 on goods and 15 on tax, so both sides total 110. Sales swap the
            // sides. Returns false only when the tax and discount step fails.
            StaticVars.LogStage(form, "Start ", "PutMoneyData");


            var money = form.money;

            double totalCost = 0;


            // store accounts defined for each item parent 
            var ItemMAcc = ItemsMoneyAccounts.RetreiveItemMAccDic();


            // 0 takes the current user; any other value is kept.
            if (userid == 0)
                money.MoneyUserId = UserParameter.CurrentUser.UserId;
            else
                money.MoneyUserId = userid;
            if (!string.IsNullOrWhiteSpace(form.lbl_Project.Text))
                money.MoneyPrjId = long.Parse(form.lbl_Project.Text);

            money.MoneyDate = form.txt_Date.Value;
            money.MoneyInsertDate = DateTime.Now;
            money.MoneyNotes1 = form.txt_Note.Text;

            // Clearing the list means a re-save keeps no lines from an earlier run. On the buy
            // side moneydet2 is the party line and moneydet1 the goods line; on the sell side
            // moneydet1 is the party line.
            money.MoneyDetailList.Clear();
            var moneydet1 = new MoneyDet();
            var moneydet2 = new MoneyDet();
            var moneydet3 = new MoneyDet();
            var moneydet4 = new MoneyDet();


            MoneyDet moneydet5 = null;
            MoneyDet moneydet6 = null;

            var moneydet7 = new MoneyDet();
            var moneydet8 = new MoneyDet();



            moneydet7.invoiceId = moneydet8.invoiceId = moneydet1.invoiceId = moneydet2.invoiceId = moneydet3.invoiceId = moneydet4.invoiceId = form.invoice.InvoiceId;

            // double.Parse throws if the total box does not hold a number.
            moneydet1.MoneyPos = double.Parse(form.txt_TAmount.Text) * form.Crr.CurrVal;
            moneydet2.MoneyNeg = double.Parse(form.txt_TAmount.Text) * form.Crr.CurrVal;

            moneydet7.MoneyDetType = "dofaaAcc";
            moneydet8.MoneyDetType = "dofaaBox";

            //---------------------calculate discounts and taxes--------------------------------
            double taxValue;
            double discountValue;

            var StateTaxDis = TaxDiscClass.AddToInvoiceDet(form, out taxValue, out discountValue);

            if (!StateTaxDis)
            {
                Messages.Show(form, "مشكلة في حساب الخصم أو الضريبة.", true);
                return false;
            }

            //----------------------------------------------------------------------

            if (form.lbl_Project.Text != "")
                money.MoneyPrjId = long.Parse(form.lbl_Project.Text);


            //------------------- discounts and taxes -----------------------------------
            if (discountValue != 0)
            {
                // Discount (type 6) and tax (type 5) lines exist only when their values are
                // nonzero. Their amounts are set later because their side depends on the
                // operation.
                moneydet6 = new MoneyDet();
                moneydet6.MoneyDetType = "6";
                moneydet6.theAccountId = form.lbl_AccDisc.Text;
                moneydet6.invoiceId = form.invoice.InvoiceId;
                money.MoneyDetailList.Add(moneydet6);
            }

            if (taxValue != 0)
            {
                moneydet5 = new MoneyDet();
                moneydet5.MoneyDetType = "5";
                moneydet5.theAccountId = form.lbl_AccTax.Text;
                moneydet5.invoiceId = form.invoice.InvoiceId;
                money.MoneyDetailList.Add(moneydet5);
            }
            //------------------- discounts and taxes -----------------------------------

            if (form.opType == OpType.Buy || form.opType == OpType.ReturnSell)
            {
                // Buy and ReturnSell put the total as MoneyNeg on the party account with type 1.
                money.MoneyType = Enums.MoneyType.Invoice_B.ToString();
                if (form.opType == OpType.ReturnSell)
                    money.MoneyType = Enums.MoneyType.Invoice_RS.ToString();
                moneydet2.theAccountId = form.lbl_AccId.Text;
                moneydet2.MoneyDetType = "1";

                money.MoneyDetailList.Add(moneydet2);

                // With STN set, the goods line uses the buy account label or the user's default
                // buy account. Its amount is moved by the rounded discount minus tax.
                if (Classes.Database.GlobalVars.STN)
                {
                    //stores as item caterogy

                    if (form.lbl_BuyAccId.Text == "")
                        moneydet1.theAccountId = UserParameter.CurrentUser.DefBuyBox;
                    else
                        moneydet1.theAccountId = form.lbl_BuyAccId.Text;

                    moneydet1.MoneyDetType = "2";
                    moneydet1.MoneyPos += Math.Round(discountValue - taxValue, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal; ;

                    money.MoneyDetailList.Add(moneydet1);


                    var parentid = "";
                    int idx = 0;

                    // Rows whose item parent has its own accounts are split out of moneydet1. Each
                    // gets a clone with DetId 0, type "2" plus a running number ("21", "22") and
                    // price × quantity, and that amount is taken off moneydet1. Example: goods 95
                    // with a mapped row of 60 leaves moneydet1 at 35.
                    for (int i = 0; i < form.invoice.InvoiceDetailList.Count; i++)
                    {
                        parentid = Classes.Items.retreiveItemParent(form.invoice.InvoiceDetailList[i].theItemId, null);
                        if (ItemMAcc.ContainsKey(parentid))
                        {
                            idx++;
                            var itemsma = ItemMAcc[parentid];

                            var mdetsMAcc = (MoneyDet)moneydet1.Clone();
                            mdetsMAcc.DetId = 0;

                            // A purchase whose party is the user's default capital account uses
                            // FDefAccount. Otherwise Buy uses BDefAccount and ReturnSell uses
                            // RSDefAccount.
                            if (form.opType == OpType.Buy && form.lbl_AccId.Text == UserParameter.CurrentUser.DefCapitalAcc)
                                mdetsMAcc.theAccountId = itemsma.FDefAccount;
                            else
                                mdetsMAcc.theAccountId = form.opType == OpType.Buy ? itemsma.BDefAccount : itemsma.RSDefAccount;
                            mdetsMAcc.MoneyDetType += idx;
                            mdetsMAcc.MoneyPos = form.invoice.InvoiceDetailList[i].Price * form.invoice.InvoiceDetailList[i].Quantity;
                            moneydet1.MoneyPos -= mdetsMAcc.MoneyPos;

                            if (string.IsNullOrWhiteSpace(mdetsMAcc.theAccountId)) continue;

                            // An amount landing on an account already in the list is added to the
                            // last line with that account instead of adding a new line.
                            if (money.MoneyDetailList.LastOrDefault(it => it.theAccountId == mdetsMAcc.theAccountId) != null)
                                money.MoneyDetailList.LastOrDefault(it => it.theAccountId == mdetsMAcc.theAccountId).MoneyPos += mdetsMAcc.MoneyPos;
                            else
                                money.MoneyDetailList.Add(mdetsMAcc);
                        }

                    }



                }
                else if (Classes.Database.GlobalVars.FIFO && !StaticVars.MStores)
                {
                    // With FIFO and without MStores, the goods line goes to the store's account
                    // with the same adjusted amount.
                    moneydet1.theAccountId = form.lbl_StoreAccId.Text;
                    moneydet1.MoneyDetType = "2";
                    moneydet1.MoneyPos += Math.Round(discountValue - taxValue, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal;
                    money.MoneyDetailList.Add(moneydet1);
                }

                //--------------------------------------------------------------

                if (moneydet5 != null) moneydet5.MoneyPos = taxValue * form.Crr.CurrVal;
                // Here tax is MoneyPos and the rounded discount is MoneyNeg, matching the
                // adjustment made to the goods line.
                if (moneydet6 != null) moneydet6.MoneyNeg = Math.Round(discountValue, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal;

                if (!StaticVars.allowInOut)
                    //invoice has submovement
                    if (moneydet7.MoneyPos != 0)
                    {
                        money.MoneyDetailList.Add(moneydet7);
                        money.MoneyDetailList.Add(moneydet8);
                    }

            }

            //--------------------------------------sell business-------------
            else
            {
                // Sell, Machine and ReturnBuy set their own MoneyType; any other operation keeps
                // the MoneyType already on form.money.
                if (form.opType == OpType.Sell)
                    money.MoneyType = Enums.MoneyType.Invoice_S.ToString();
                else if (form.opType == OpType.Machine)
                    money.MoneyType = Enums.MoneyType.Invoice_M.ToString();
                else if (form.opType == OpType.ReturnBuy)
                    money.MoneyType = Enums.MoneyType.Invoice_RB.ToString();


                // The party line carries the total as MoneyPos with type 1. Below, tax becomes
                // MoneyNeg and the rounded discount MoneyPos.
                moneydet1.theAccountId = form.lbl_AccId.Text;
                moneydet1.MoneyDetType = "1";

                money.MoneyDetailList.Add(moneydet1);

                if (moneydet5 != null) moneydet5.MoneyNeg = taxValue * form.Crr.CurrVal;
                if (moneydet6 != null) moneydet6.MoneyPos = Math.Round(discountValue, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal;


                if (Classes.Database.GlobalVars.FIFO && !StaticVars.MStores)
                {
                    moneydet2.theAccountId = form.lbl_StoreAccId.Text;
                    moneydet2.MoneyDetType = "2";
                    moneydet2.MoneyNeg = totalCost * form.Crr.CurrVal;
                    money.MoneyDetailList.Add(moneydet2);
                }

                // The sales line (type 3) uses the sell account label or the user's default sell
                // account. Its MoneyNeg is the total plus the rounded discount minus tax: 100 +
                // (10 - 15) = 95 in the example above.
                if (form.lbl_SellAccId.Text == "")
                    moneydet3.theAccountId = UserParameter.CurrentUser.DefSellBox;
                else
                    moneydet3.theAccountId = form.lbl_SellAccId.Text;

                moneydet3.MoneyNeg = double.Parse(form.txt_TAmount.Text) * form.Crr.CurrVal;
                moneydet3.MoneyDetType = "3";
                moneydet3.MoneyNeg += Math.Round(discountValue - taxValue, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal;

                money.MoneyDetailList.Add(moneydet3);

                //stores as item caterogy
                if (Classes.Database.GlobalVars.STN)
                {

                    var parentid = "";
                    int idx = 0;

                    // As on the buy side, mapped rows move from moneydet3 to the category's
                    // SDefAccount, or to RBDefAccount for ReturnBuy. Abs keeps the amount positive
                    // for rows with negative quantities.
                    for (int i = 0; i < form.invoice.InvoiceDetailList.Count; i++)
                    {
                        parentid = Classes.Items.retreiveItemParent(form.invoice.InvoiceDetailList[i].theItemId, null);
                        if (ItemMAcc.ContainsKey(parentid))
                        {
                            idx++;
                            var itemsma = ItemMAcc[parentid];

                            var mdetsMAcc = (MoneyDet)moneydet3.Clone();
                            mdetsMAcc.DetId = 0;
                            mdetsMAcc.theAccountId = form.opType == OpType.ReturnBuy ? itemsma.RBDefAccount : itemsma.SDefAccount;
                            mdetsMAcc.MoneyDetType += idx;
                            mdetsMAcc.MoneyNeg = Math.Abs(form.invoice.InvoiceDetailList[i].Price * form.invoice.InvoiceDetailList[i].Quantity);
                            moneydet3.MoneyNeg -= mdetsMAcc.MoneyNeg;

                            if (string.IsNullOrWhiteSpace(mdetsMAcc.theAccountId)) continue;

                            if (money.MoneyDetailList.LastOrDefault(it => it.theAccountId == mdetsMAcc.theAccountId) != null)
                                money.MoneyDetailList.LastOrDefault(it => it.theAccountId == mdetsMAcc.theAccountId).MoneyNeg += mdetsMAcc.MoneyNeg;
                            else
                                money.MoneyDetailList.Add(mdetsMAcc);
                        }
                    }

                }


                // moneydet4 (type 4) uses the buy account label or the user's default buy account
                // and is added only under FIFO.
                if (form.lbl_BuyAccId.Text == "")
                    moneydet4.theAccountId = UserParameter.CurrentUser.DefBuyBox;
                else
                    moneydet4.theAccountId = form.lbl_BuyAccId.Text;

                if (Classes.Database.GlobalVars.FIFO)
                {
                    moneydet4.MoneyPos = totalCost * form.Crr.CurrVal;
                    moneydet4.MoneyDetType = "4";
                    money.MoneyDetailList.Add(moneydet4);

                }

                if (!StaticVars.allowInOut)
                    //invoice has submovement
                    if (moneydet7.MoneyNeg != 0)
                    {
                        money.MoneyDetailList.Add(moneydet7);
                        money.MoneyDetailList.Add(moneydet8);
                    }

            }

            StaticVars.LogStage(form, "End ", "PutMoneyData");

            return true;
        }



        #endregion//Save Invoice

        //---------------------------------------
    }
}
