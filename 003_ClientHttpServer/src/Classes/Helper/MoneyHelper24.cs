/*
 * Turns a saved invoice into a balanced money record. PutMoneyData resets the header, prepares the
 * detail lines tagged with the invoice id, adds discount and tax lines, and resolves the store. It
 * then hands off by invoiceType to Buy, ReturnSell, SellOrMachine or ReturnBuy. Each of these sets
 * MoneyType and appends its own account lines to money.MoneyDetailList. Whether
 * InvoiceClosed.ISClosed reports the invoice closed decides between the store account with cost
 * lines and the plain sell, buy or return account. An unknown invoiceType leaves only the header
 * and any discount or tax lines.
 */
using System;
using MySql.Data.MySqlClient;
using ClientHttpServer.Global;

namespace ClientHttpServer.Classes.Helper
{
    internal class MoneyHelper24
    {
        /// <summary>
        /// Fills the caller's money object in place. userid 0 means the current user. totalCost is
        /// used only by the closed branches of ReturnSell and Sell/Machine. cmd1 is passed to the
        /// store lookup and to every ISClosed check.
        /// </summary>
        public static void PutMoneyData(Money money, Invoices invoice, double totalCost = 0, double TaxVal = 0, double DiscVal = 0, string DisAcc = "", string TaxAcc = "", int userid = 0, MySqlCommand cmd1 = null)
        {
            // Any exception is passed on to the caller, since a failure may leave money partly
            // filled.
            try
            {
                // Invoice is checked before money, so a call with both null reports the invoice.
                if (invoice is null)
                {
                    throw new ArgumentNullException("invoice", "Invoice cannot be null");
                }

                money = money ?? throw new ArgumentNullException("money");
                // The header step clears MoneyDetailList, so it must run before any line is added.
                SetupMoneyHeader(money, invoice, userid);

                MoneyDet moneydet1 = new MoneyDet();
                MoneyDet moneydet2 = new MoneyDet();
                MoneyDet moneydet3 = new MoneyDet();
                MoneyDet moneydet4 = new MoneyDet();
                MoneyDet dofaaAccDet = new MoneyDet() { MoneyDetType = "dofaaAcc" };
                MoneyDet dofaaBoxDet = new MoneyDet() { MoneyDetType = "dofaaBox" };

                // Every prepared line carries the invoice id, including ones that later go unused.
                SetInvoiceIdForDetails(invoice.InvoiceId, moneydet1, moneydet2, moneydet3, moneydet4, dofaaAccDet, dofaaBoxDet);

                // The total sits on both sides: moneydet1 positive, moneydet2 negative. Each
                // branch then decides which of the two is the customer line; e.g. totValue 100
                // gives moneydet1.MoneyPos 100 and moneydet2.MoneyNeg 100.
                double totalValue = invoice.totValue;
                moneydet1.MoneyPos = totalValue;
                moneydet2.MoneyNeg = totalValue;

                // Added before the type-specific lines, so the discount and tax lines come first
                // in the list.
                AddTaxAndDiscountDetails(money, invoice, TaxVal, DiscVal, DisAcc, TaxAcc);

                Stores store = null;
                // The first detail line's store is used for the whole invoice. An invoice with no
                // lines falls back to the user's default store.
                if (invoice.InvoiceDetailList.Count != 0)
                {
                    store = Stores.retreiveStore(invoice.InvoiceDetailList[0].StoreId, cmd1);
                }
                else
                {
                    // long.Parse throws when DefStore is not numeric, and the exception reaches
                    // the caller.
                    store = Stores.retreiveStore(long.Parse(UserParameter.CurrentUser.DefStore), cmd1);
                }


                // These are passed on as the sales income and cost accounts for the closed-invoice
                // lines.
                string sellBoxAcc = UserParameter.CurrentUser.DefSellBox;
                string buyBoxAcc = UserParameter.CurrentUser.DefBuyBox;

                // No default case: other types get no MoneyType and no account lines.
                switch (invoice.invoiceType)
                {
                    case "Buy":
                        Buy(money, invoice, moneydet1, moneydet2, dofaaAccDet, dofaaBoxDet, TaxVal, DiscVal, store.FDefAccount, store.DefAccount, cmd1);
                        break;
                    case "ReturnSell":
                        ReturnSell(money, invoice, moneydet1, moneydet2, moneydet3, moneydet4, dofaaAccDet, dofaaBoxDet, totalCost, TaxVal, DiscVal,
                            store.FDefAccount, store.RSDefAccount, sellBoxAcc, buyBoxAcc, cmd1);
                        break;
                    case "Machine":
                    case "Sell":
                        SellOrMachine(money, invoice, moneydet1, moneydet2, moneydet3, moneydet4, dofaaAccDet, dofaaBoxDet, totalCost, TaxVal, DiscVal,
                            store.FDefAccount, store.SDefAccount, sellBoxAcc, buyBoxAcc, cmd1);
                        break;
                    case "ReturnBuy":
                        ReturnBuy(money, invoice, moneydet1, moneydet2, dofaaAccDet, dofaaBoxDet, store.FDefAccount, store.RBDefAccount, cmd1);
                        // Completes the return line that ReturnBuy set to the customer amount.
                        // With total 100, discount 10 and tax 15 it becomes 100 + (10 - 15) = 95.
                        // That balances against customer 100, discount 10 positive and tax 15
                        // negative.
                        moneydet2.MoneyNeg += Math.Round(DiscVal - TaxVal, 2, MidpointRounding.AwayFromZero);
                        break;
                }

            }
            catch (Exception _)
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        private static void SetupMoneyHeader(Money money, Invoices invoice, int userid)
        {
            money.MoneyUserId = (userid == 0) ? UserParameter.CurrentUser.UserId : userid;
            money.MoneyPrjId = invoice.theProjectId;
            money.MoneyDate = invoice.InvoiceDate;
            money.MoneyInsertDate = DateTime.Now;
            money.MoneyNotes1 = invoice.InvoiceNote;
            // Clearing lets the same money object be rebuilt without duplicating lines.
            money.MoneyDetailList.Clear();
        }

        private static void SetInvoiceIdForDetails(long invoiceId, params MoneyDet[] details)
        {
            foreach (var detail in details)
            {
                detail.invoiceId = invoiceId;
            }
        }
        /// <summary>
        /// Sell, ReturnBuy and Machine put the discount on the positive side and the tax on the
        /// negative side; Buy and ReturnSell reverse this. Amounts are rounded to two places away
        /// from zero, e.g. 0.125 becomes 0.13.
        /// </summary>
        private static void AddTaxAndDiscountDetails(Money money, Invoices invoice, double TaxVal, double DiscVal, string DisAcc, string TaxAcc)
        {
            // A zero amount adds no line; a negative amount still adds one.
            if (DiscVal != 0)
            {
                double moneypos = 0;
                double moneyneg = 0;
                // The match is against the enum names, so invoiceType must spell them exactly.
                if (invoice.invoiceType == Enums.OpType.Sell.ToString()
                    || invoice.invoiceType == Enums.OpType.ReturnBuy.ToString()
                    || invoice.invoiceType == Enums.OpType.Machine.ToString())
                    moneypos = DiscVal;
                else
                    moneyneg = DiscVal;

                money.MoneyDetailList.Add(new MoneyDet()
                {
                    MoneyDetType = "6",
                    theAccountId = (DisAcc == "" || DisAcc == "0") ? UserParameter.CurrentUser.DefDiscountInBox : DisAcc,
                    invoiceId = invoice.InvoiceId,
                    MoneyPos = Math.Round(moneypos, 2, MidpointRounding.AwayFromZero),
                    MoneyNeg = Math.Round(moneyneg, 2, MidpointRounding.AwayFromZero),
                });
            }

            if (TaxVal != 0)
            {
                double moneypos = 0;
                double moneyneg = 0;
                if (invoice.invoiceType == Enums.OpType.Sell.ToString()
                    || invoice.invoiceType == Enums.OpType.ReturnBuy.ToString()
                        || invoice.invoiceType == Enums.OpType.Machine.ToString())
                    moneyneg = TaxVal;
                else
                    moneypos = TaxVal;

                money.MoneyDetailList.Add(new MoneyDet()
                {
                    MoneyDetType = "5",
                    theAccountId = TaxAcc,
                    invoiceId = invoice.InvoiceId,
                    MoneyPos = Math.Round(moneypos, 2, MidpointRounding.AwayFromZero),
                    MoneyNeg = Math.Round(moneyneg, 2, MidpointRounding.AwayFromZero),
                });
            }
        }

        /// <summary>
        /// The supplier line takes the total negative. The other line takes total + discount - tax.
        /// With 100, 10 and 15 that is 95, and 95 + tax 15 equals 100 + discount 10, so the entry
        /// balances.
        /// </summary>
        private static void Buy(Money money, Invoices invoice, MoneyDet moneydet1, MoneyDet moneydet2, MoneyDet dofaaAccDet, MoneyDet dofaaBoxDet,
           double TaxVal, double DiscVal, string StoreAccId, string BuyAccId, MySqlCommand cmd1)
        {
            money.MoneyType = Enums.MoneyType.Invoice_B.ToString();

            moneydet2.theAccountId = invoice.theAccountId;
            moneydet2.MoneyDetType = "1";
            money.MoneyDetailList.Add(moneydet2);

            moneydet1.MoneyDetType = "2";
            moneydet1.MoneyPos += Math.Round(DiscVal - TaxVal, 2, MidpointRounding.AwayFromZero);
            // A closed invoice posts to the store account, an open one to the buy account.
            if (InvoiceClosed.ISClosed(invoice.InvoiceId.ToString(), cmd1))
                moneydet1.theAccountId = StoreAccId;
            else
                moneydet1.theAccountId = BuyAccId;

            money.MoneyDetailList.Add(moneydet1);

            if (dofaaAccDet.MoneyPos != 0)
            {
                money.MoneyDetailList.Add(dofaaAccDet);
                money.MoneyDetailList.Add(dofaaBoxDet);
            }
        }

        /// <summary>
        /// The customer line takes the total negative. An open invoice puts total + discount - tax
        /// on the return account. A closed one moves cost between the store and cost accounts, and
        /// puts the adjusted total on the sales income line.
        /// </summary>
        private static void ReturnSell(Money money, Invoices invoice, MoneyDet moneydet1,
            MoneyDet moneydet2, MoneyDet moneydet3, MoneyDet moneydet4, MoneyDet dofaaAccDet, MoneyDet dofaaBoxDet,
            double totalCost, double TaxVal, double DiscVal, string StoreAccId, string RSellAccId, string SellIncomeAcc, string CostBuyAcc, MySqlCommand cmd1)
        {
            money.MoneyType = Enums.MoneyType.Invoice_RS.ToString();

            moneydet2.theAccountId = invoice.theAccountId;
            moneydet2.MoneyDetType = "1";
            money.MoneyDetailList.Add(moneydet2);

            moneydet1.MoneyDetType = "2";
            moneydet1.MoneyPos += Math.Round(DiscVal - TaxVal, 2, MidpointRounding.AwayFromZero);
            bool inStore = InvoiceClosed.ISClosed(invoice.InvoiceId.ToString(), cmd1);
            if (inStore)
            {
                moneydet1.theAccountId = StoreAccId;
                // With total 100, cost 60, discount 10 and tax 15, the lines are: positive 60 + 95
                // + tax 15 = 170; negative 100 + cost 60 + discount 10 = 170.
                moneydet1.MoneyPos = totalCost;
            }
            else
            {
                moneydet1.theAccountId = RSellAccId;
                // The line equals the customer amount plus the discount and tax adjustment.
                moneydet1.MoneyPos = moneydet2.MoneyNeg + Math.Round(DiscVal - TaxVal, 2, MidpointRounding.AwayFromZero);
            }
            money.MoneyDetailList.Add(moneydet1);

            if (inStore)
            {
                moneydet3.theAccountId = SellIncomeAcc;
                moneydet3.MoneyPos = invoice.totValue;
                moneydet3.MoneyDetType = "3";
                moneydet3.MoneyPos += Math.Round(DiscVal - TaxVal, 2, MidpointRounding.AwayFromZero);
                money.MoneyDetailList.Add(moneydet3);

                moneydet4.theAccountId = CostBuyAcc;
                moneydet4.MoneyNeg = totalCost;
                moneydet4.MoneyDetType = "4";
                money.MoneyDetailList.Add(moneydet4);
            }
            // Here the added-line check looks at MoneyPos; the sell and return-buy paths check
            // MoneyNeg.
            if (dofaaAccDet.MoneyPos != 0)
            {
                money.MoneyDetailList.Add(dofaaAccDet);
                money.MoneyDetailList.Add(dofaaBoxDet);
            }
        }

        private static void SellOrMachine(Money money, Invoices invoice, MoneyDet moneydet1, MoneyDet moneydet2, MoneyDet moneydet3, MoneyDet moneydet4, MoneyDet dofaaAccDet, MoneyDet dofaaBoxDet,
           double totalCost, double TaxVal, double DiscVal, string StoreAccId, string SellAccId, string SellIncomeAcc, string CostBuyAcc, MySqlCommand cmd1)
        {
            // Checked first, because it decides both the second line's account and amount and
            // whether the cost lines exist.
            bool inStore = InvoiceClosed.ISClosed(invoice.InvoiceId.ToString(), cmd1);

            // Any type other than Sell reaching here is treated as Machine.
            money.MoneyType = invoice.invoiceType == Enums.OpType.Sell.ToString()
                ? Enums.MoneyType.Invoice_S.ToString()
                : Enums.MoneyType.Invoice_M.ToString();

            moneydet1.theAccountId = invoice.theAccountId;
            moneydet1.MoneyDetType = "1";
            money.MoneyDetailList.Add(moneydet1);

            // Closed: the store line is cost negative. Open: the sell account gets total +
            // discount - tax. With 100, 10 and 15 that is 95, balancing customer 100 + discount 10
            // against 95 + tax 15.
            if (inStore)
            {
                moneydet2.theAccountId = StoreAccId;
                moneydet2.MoneyNeg = totalCost;
            }
            else
            {
                moneydet2.theAccountId = SellAccId;
                moneydet2.MoneyNeg = moneydet1.MoneyPos;
                moneydet2.MoneyNeg += Math.Round(DiscVal - TaxVal, 2, MidpointRounding.AwayFromZero);
            }
            moneydet2.MoneyDetType = "2";
            money.MoneyDetailList.Add(moneydet2);

            // With total 100 and cost 60: positive customer 100 + cost 60 + discount 10 = 170;
            // negative store 60 + income 95 + tax 15 = 170.
            if (inStore)
            {
                moneydet3.theAccountId = SellIncomeAcc;
                moneydet3.MoneyNeg = invoice.totValue;
                moneydet3.MoneyDetType = "3";
                moneydet3.MoneyNeg += Math.Round(DiscVal - TaxVal, 2, MidpointRounding.AwayFromZero);
                money.MoneyDetailList.Add(moneydet3);

                moneydet4.theAccountId = CostBuyAcc;
                moneydet4.MoneyPos = totalCost;
                moneydet4.MoneyDetType = "4";
                money.MoneyDetailList.Add(moneydet4);

                // For sales the two extra lines are only considered on a closed invoice.
                if (dofaaAccDet.MoneyNeg != 0)
                {
                    money.MoneyDetailList.Add(dofaaAccDet);
                    money.MoneyDetailList.Add(dofaaBoxDet);
                }
            }
        }

        /// <summary>
        /// The return account, or the store account once closed, is set here to the customer amount;
        /// the caller then adds the discount-minus-tax adjustment to it.
        /// </summary>
        private static void ReturnBuy(Money money, Invoices invoice, MoneyDet moneydet1, MoneyDet moneydet2, MoneyDet dofaaAccDet, MoneyDet dofaaBoxDet,
            string StoreAccId, string RBuyAccId, MySqlCommand cmd1)
        {

            // The closed check only picks the account here; the amount is the same either way.
            bool inStore = InvoiceClosed.ISClosed(invoice.InvoiceId.ToString(), cmd1);

            money.MoneyType = Enums.MoneyType.Invoice_RB.ToString();

            moneydet1.theAccountId = invoice.theAccountId;
            moneydet1.MoneyDetType = "1";
            money.MoneyDetailList.Add(moneydet1);

            if (inStore)
                moneydet2.theAccountId = StoreAccId;
            else
                moneydet2.theAccountId = RBuyAccId;

            // Copies the customer total; PutMoneyData adds the discount and tax adjustment once
            // this returns.
            moneydet2.MoneyNeg = moneydet1.MoneyPos;
            moneydet2.MoneyDetType = "2";
            money.MoneyDetailList.Add(moneydet2);

            if (dofaaAccDet.MoneyNeg != 0)
            {
                money.MoneyDetailList.Add(dofaaAccDet);
                money.MoneyDetailList.Add(dofaaBoxDet);
            }
        }

    }
}
