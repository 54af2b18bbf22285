/*
 * Turns an invoice into the balanced lines of a Money voucher. PutMoneyData fills the header and
 * adds a discount line and a tax line when those values are nonzero. It then picks the main lines
 * by invoice type: Buy, ReturnSell, Sell/Machine and ReturnBuy each set the voucher type and
 * assign accounts to detail objects that PutMoneyData created and pre-loaded with the invoice
 * total. InvoiceClosed.ISClosed decides between the store's inventory account, priced at
 * totalCost, and the type's own account at the selling amount. Closed sales and sales returns also
 * get income and cost lines.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Itqan2024;
using SelveLor.Itqan2024.Global24;
using System;

namespace SelveLor.Classes.Helper
{
    internal class MoneyHelper24
    {
        /// <summary>
        /// Every line goes into money.MoneyDetailList; nothing is stored to the database here. Any
        /// exception, including the two null checks below, is caught by the empty catch at the end
        /// and not rethrown, so a failed call returns with the voucher partly filled. cmd1 is
        /// passed on to the store lookup and to the closed-invoice checks.
        /// </summary>
        public static void PutMoneyData(
            Money money,
            Invoices invoice,
            double totalCost = 0.0,
            double TaxVal = 0.0,
            double DiscVal = 0.0,
            string DisAcc = "",
            string TaxAcc = "",
            int userid = 0,
            MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            try
            {
                if (invoice == null)
                    throw new ArgumentNullException(nameof(invoice), "Invoice cannot be null");

                money = money ?? throw new ArgumentNullException(nameof(money));

                // Mark: 1. Setup basic money header
                SetupMoneyHeader(money, invoice, userid);


                // Mark: 2. Create money detail objects
                MoneyDet detailPositive = new MoneyDet();
                MoneyDet detailNegative = new MoneyDet();
                MoneyDet detailCost = new MoneyDet();
                MoneyDet detailCosted = new MoneyDet();
                // The two dofaa details carry only their type and invoice id here. The handlers
                // add them as a pair, and only when the account detail has a nonzero amount on the
                // side they check.
                MoneyDet detailTaxAndDiscount = new MoneyDet { MoneyDetType = "dofaaAcc" };
                MoneyDet detailTaxAndDiscountBox = new MoneyDet { MoneyDetType = "dofaaBox" };


                // Mark: 3. Set common properties for all details
                SetInvoiceIdForDetails(invoice.InvoiceId, detailPositive, detailNegative, detailCost, detailCosted, detailTaxAndDiscount, detailTaxAndDiscountBox);

                // Mark: 4. Set amounts based on invoice total
                double totalAmount = invoice.totValue;
                // Both sides start at the invoice total; the type handlers decide which detail is
                // the invoice account line and may overwrite amounts. For a Sell with total 100,
                // detailPositive becomes the customer line with MoneyPos 100.
                detailPositive.MoneyPos = totalAmount;
                detailNegative.MoneyNeg = totalAmount;

                // Mark: 5. Add tax and discount details
                AddTaxAndDiscountDetails(money, invoice, TaxVal, DiscVal, DisAcc, TaxAcc);


                // Mark: 6. Get store and box information
                Stores store = null;
                // The store comes from the first invoice line. An invoice with no lines falls back
                // to the current user's default store, whose id must parse as a long or the call
                // ends in the catch.
                if (invoice.InvoiceDetailList.Count != 0)
                    store = Stores.retreiveStore(invoice.InvoiceDetailList[0].StoreId, cmd1);
                else
                    store = Stores.retreiveStore(long.Parse(UserParameter.CurrentUser.DefStore), cmd1);

                // These user defaults are passed on as the income and cost accounts for Sell,
                // Machine and ReturnSell.
                string defSellBox = UserParameter.CurrentUser.DefSellBox;
                string defBuyBox = UserParameter.CurrentUser.DefBuyBox;


                // Mark: 7. Process based on invoice type
                switch (invoice.invoiceType)
                {
                    // Invoice types other than the five cases here add no main lines; the voucher
                    // then holds only the header and any tax or discount lines.
                    case "Buy":
                        Buy(money, invoice, detailPositive, detailNegative,
                            detailTaxAndDiscount, detailTaxAndDiscountBox, TaxVal, DiscVal,
                            store.FDefAccount, store.DefAccount,cmd1);
                        break;

                    case "ReturnSell":
                        ReturnSell(money, invoice, detailPositive, detailNegative,
                                 detailCost, detailCosted, detailTaxAndDiscount, detailTaxAndDiscountBox,
                                 totalCost, TaxVal, DiscVal, store.FDefAccount, store.RSDefAccount, defSellBox, defBuyBox, cmd1);
                        break;

                    case "Machine":
                    case "Sell":
                        SellOrMachine(money, invoice, detailPositive, detailNegative,
                                    detailCost, detailCosted, detailTaxAndDiscount, detailTaxAndDiscountBox,
                                    totalCost, TaxVal, DiscVal, store.FDefAccount, store.SDefAccount,
                                    defSellBox, defBuyBox,cmd1);
                        break;

                    case "ReturnBuy":
                        ReturnBuy(money, invoice, detailPositive, detailNegative,
                                 detailTaxAndDiscount, detailTaxAndDiscountBox,
                                 store.FDefAccount, store.RBDefAccount,cmd1);
                        // ReturnBuy leaves the counter line equal to the total, so the
                        // discount-minus-tax adjustment is added here. Take total 100, discount 5
                        // and tax 15. The invoice account line is MoneyPos 100 and the counter
                        // line MoneyNeg 100 + (5 - 15) = 90. With the discount line (MoneyPos 5)
                        // and the tax line (MoneyNeg 15), each side totals 105.
                        detailNegative.MoneyNeg += System.Math.Round(DiscVal - TaxVal, 2, System.MidpointRounding.AwayFromZero);
                        break;
                }
            }
            catch (System.Exception)
            {
            }


        }

        /// <summary>
        /// userid 0 means the current user. The detail list must be cleared before
        /// AddTaxAndDiscountDetails adds to it. Clearing also makes a second call on the same Money
        /// rebuild its lines rather than append to old ones.
        /// </summary>
        private static void SetupMoneyHeader(Money money, Invoices invoice, int userid)
        {
            money.MoneyUserId = userid==0?UserParameter.CurrentUser.UserId: userid;
            money.MoneyPrjId = invoice.theProjectId;
            money.MoneyDate = invoice.InvoiceDate;
            money.MoneyInsertDate = System.DateTime.Now;
            money.MoneyNotes1 = invoice.InvoiceNote;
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
        /// Which side a line lands on depends on the invoice type. For Sell, ReturnBuy and Machine
        /// the discount is MoneyPos and the tax MoneyNeg; for every other type it is the reverse.
        /// Amounts are rounded to 2 places away from zero, so 0.125 becomes 0.13.
        /// </summary>
        private static void AddTaxAndDiscountDetails(
            Money money,
            Invoices invoice,
            double TaxVal,
            double DiscVal,
            string DisAcc,
            string TaxAcc)
        {
            // Add discount detail if applicable
            if (DiscVal != 0)
            {
                double discountAmount = 0;
                double discountAmount1 = 0;

                if (invoice.invoiceType == OpType.Sell.ToString() ||
                    invoice.invoiceType == OpType.ReturnBuy.ToString() ||
                    invoice.invoiceType == OpType.Machine.ToString())
                    discountAmount = DiscVal;
                else
                    discountAmount1 = DiscVal;

                // An empty or "0" DisAcc falls back to the current user's DefDiscountInBox; TaxAcc
                // below is used as given, with no fallback.
                money.MoneyDetailList.Add(new MoneyDet
                {
                    MoneyDetType = "6",
                    theAccountId = (DisAcc == "" || DisAcc == "0")
                        ? UserParameter.CurrentUser.DefDiscountInBox
                        : DisAcc,
                    invoiceId = invoice.InvoiceId,
                    MoneyPos = System.Math.Round(discountAmount, 2, System.MidpointRounding.AwayFromZero),
                    MoneyNeg = System.Math.Round(discountAmount1, 2, System.MidpointRounding.AwayFromZero)
                });
            }

            // Mark: 5.2. Add tax details if applicable
            if (TaxVal != 0)
            {
                double taxAmount = 0;
                double taxAmount1 = 0;

                if (invoice.invoiceType == OpType.Sell.ToString() ||
                    invoice.invoiceType == OpType.ReturnBuy.ToString() ||
                    invoice.invoiceType == OpType.Machine.ToString())
                    taxAmount1 = TaxVal;
                else
                    taxAmount = TaxVal;

                money.MoneyDetailList.Add(new MoneyDet
                {
                    MoneyDetType = "5",
                    theAccountId = TaxAcc,
                    invoiceId = invoice.InvoiceId,
                    MoneyPos = System.Math.Round(taxAmount, 2, System.MidpointRounding.AwayFromZero),
                    MoneyNeg = System.Math.Round(taxAmount1, 2, System.MidpointRounding.AwayFromZero)
                });
            }
        }

        /// <summary>
        /// The invoice account gets MoneyNeg equal to the total. The counter line gets total plus
        /// discount minus tax, on the store's inventory account if the invoice is closed or on the
        /// purchase account if not. With total 100, discount 5 and tax 15: invoice account MoneyNeg
        /// 100, counter MoneyPos 90, discount MoneyNeg 5, tax MoneyPos 15, so each side totals 105.
        /// </summary>
        private static void Buy(Money money, Invoices invoice, MoneyDet moneydet1, MoneyDet moneydet2,
                      MoneyDet dofaaAccDet, MoneyDet dofaaBoxDet, double TaxVal, double DiscVal,
                      string StoreAccId, string BuyAccId, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            // Setup money type and account details
            money.MoneyType = MoneyType.Invoice_B.ToString();
            moneydet2.theAccountId = invoice.theAccountId;
            moneydet2.MoneyDetType = "1";
            money.MoneyDetailList.Add(moneydet2);
            moneydet1.MoneyDetType = "2";
            moneydet1.MoneyPos += System.Math.Round(DiscVal - TaxVal, 2, System.MidpointRounding.AwayFromZero);

            bool isClosed = InvoiceClosed.ISClosed(invoice.InvoiceId.ToString(), cmd1);
            if (isClosed)
                moneydet1.theAccountId = StoreAccId;
            else
                moneydet1.theAccountId = BuyAccId;

                money.MoneyDetailList.Add(moneydet1);

            // Add any discount/tax adjustments detail record if applicable
            if (dofaaAccDet.MoneyPos != 0)
            {
                money.MoneyDetailList.Add(dofaaAccDet);
                money.MoneyDetailList.Add(dofaaBoxDet);
            }
        }

        /// <summary>
        /// The invoice account gets MoneyNeg equal to the total. On an open invoice the counter
        /// line goes to the return-sales account at total plus discount minus tax. On a closed one
        /// it goes to the store account at totalCost, and an income line (positive) and a cost line
        /// (negative) are added.
        /// </summary>
        private static void ReturnSell(Money money, Invoices invoice, MoneyDet moneydet1, MoneyDet moneydet2,
                                     MoneyDet moneydet3, MoneyDet moneydet4, MoneyDet dofaaAccDet, MoneyDet dofaaBoxDet,
                                     double totalCost, double TaxVal, double DiscVal, string StoreAccId, string RSellAccId,
                                     string SellIncomeAcc, string CostBuyAcc,MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            // Setup money type and account details
            money.MoneyType = MoneyType.Invoice_RS.ToString();
            moneydet2.theAccountId = invoice.theAccountId;
            moneydet2.MoneyDetType = "1";
            money.MoneyDetailList.Add(moneydet2);
            moneydet1.MoneyDetType = "2";
            moneydet1.MoneyPos += System.Math.Round(DiscVal - TaxVal, 2, System.MidpointRounding.AwayFromZero);

            // Check if invoice is closed and add appropriate accounts
            bool isClosed = InvoiceClosed.ISClosed(invoice.InvoiceId.ToString(), cmd1);
            // Closed example with total 100, discount 5, tax 15 and cost 60: invoice account
            // MoneyNeg 100, store MoneyPos 60, income MoneyPos 100 + (5 - 15) = 90, cost MoneyNeg
            // 60, discount MoneyNeg 5, tax MoneyPos 15. Each side totals 165.
            if (isClosed)
            {
                moneydet1.theAccountId = StoreAccId;
                moneydet1.MoneyPos = totalCost;
            }
            else
            {
                moneydet1.theAccountId = RSellAccId;
                // The customer line's amount, the invoice total, plus discount minus tax.
                moneydet1.MoneyPos = moneydet2.MoneyNeg + System.Math.Round(DiscVal - TaxVal, 2, System.MidpointRounding.AwayFromZero);
            }
            money.MoneyDetailList.Add(moneydet1);

            // Add income and cost records if invoice is closed
            if (isClosed)
            {
                // Sales income record
                moneydet3.theAccountId = SellIncomeAcc;
                moneydet3.MoneyPos = invoice.totValue;
                moneydet3.MoneyDetType = "3";
                moneydet3.MoneyPos += System.Math.Round(DiscVal - TaxVal, 2, System.MidpointRounding.AwayFromZero);
                money.MoneyDetailList.Add(moneydet3);

                // Cost of goods sold record
                moneydet4.theAccountId = CostBuyAcc;
                moneydet4.MoneyNeg = totalCost;
                moneydet4.MoneyDetType = "4";
                money.MoneyDetailList.Add(moneydet4);
            }

            // Add any discount/tax adjustments detail record if applicable
            if (dofaaAccDet.MoneyPos != 0)
            {
                money.MoneyDetailList.Add(dofaaAccDet);
                money.MoneyDetailList.Add(dofaaBoxDet);
            }
        }

        /// <summary>
        /// The invoice account gets MoneyPos equal to the total; the voucher type is Invoice_S for
        /// Sell and Invoice_M for Machine. ISClosed is read first because it picks both the counter
        /// account and whether income and cost lines follow.
        /// </summary>
        private static void SellOrMachine(Money money, Invoices invoice, MoneyDet moneydet1, MoneyDet moneydet2,
                        MoneyDet moneydet3, MoneyDet moneydet4, MoneyDet dofaaAccDet, MoneyDet dofaaBoxDet,
                        double totalCost, double TaxVal, double DiscVal, string StoreAccId, string SellAccId,
                        string SellIncomeAcc, string CostBuyAcc, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            // Check if invoice is closed
            bool isClosed = InvoiceClosed.ISClosed(invoice.InvoiceId.ToString(), cmd1);

            // Setup money type based on invoice type
            money.MoneyType = invoice.invoiceType == OpType.Sell.ToString()
                ? MoneyType.Invoice_S.ToString()
                : MoneyType.Invoice_M.ToString();

            // Setup customer account
            moneydet1.theAccountId = invoice.theAccountId;
            moneydet1.MoneyDetType = "1";
            money.MoneyDetailList.Add(moneydet1);

            // Configure store account record
            if (isClosed)
            {
                // If invoice is closed, store account gets cost price (not selling price)
                moneydet2.theAccountId = StoreAccId;
                // Closed example with total 100, discount 5, tax 15 and cost 60: customer MoneyPos
                // 100, store MoneyNeg 60, income MoneyNeg 90, cost MoneyPos 60, discount MoneyPos
                // 5, tax MoneyNeg 15. Each side totals 165.
                moneydet2.MoneyNeg = totalCost;
            }
            else
            {
                // If invoice is not closed, store account gets selling price
                moneydet2.theAccountId = SellAccId;
                // Open example with total 100, discount 5 and tax 15: the sales account gets
                // MoneyNeg 100 + (5 - 15) = 90. With discount MoneyPos 5 and tax MoneyNeg 15, each
                // side totals 105.
                moneydet2.MoneyNeg = moneydet1.MoneyPos;
                moneydet2.MoneyNeg += System.Math.Round(DiscVal - TaxVal, 2, System.MidpointRounding.AwayFromZero);
            }
            moneydet2.MoneyDetType = "2";
            money.MoneyDetailList.Add(moneydet2);

            // Only add income and cost entries if invoice is closed
            if (!isClosed)
                return;

            // Income record - revenue from sale
            moneydet3.theAccountId = SellIncomeAcc;
            moneydet3.MoneyNeg = invoice.totValue;
            moneydet3.MoneyDetType = "3";
            moneydet3.MoneyNeg += System.Math.Round(DiscVal - TaxVal, 2, System.MidpointRounding.AwayFromZero);
            money.MoneyDetailList.Add(moneydet3);

            // Cost record - product cost
            moneydet4.theAccountId = CostBuyAcc;
            moneydet4.MoneyPos = totalCost;
            moneydet4.MoneyDetType = "4";
            money.MoneyDetailList.Add(moneydet4);

            // Add discount/tax details if needed
            if (dofaaAccDet.MoneyNeg != 0)
            {
                // Reached only for closed invoices because of the early return above. The pair is
                // added when the account detail's MoneyNeg is nonzero.
                money.MoneyDetailList.Add(dofaaAccDet);
                money.MoneyDetailList.Add(dofaaBoxDet);
            }
        }

        /// <summary>
        /// Posts a purchase return. The counter line mirrors the supplier's positive total; the
        /// caller then adds discount minus tax to it.
        /// </summary>
        private static void ReturnBuy(Money money, Invoices invoice, MoneyDet moneydet1, MoneyDet moneydet2,
                                    MoneyDet dofaaAccDet, MoneyDet dofaaBoxDet, string StoreAccId,
                                    string RBuyAccId, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            // Check if invoice is closed
            bool isClosed = InvoiceClosed.ISClosed(invoice.InvoiceId.ToString(), cmd1);

            // Setup money type and account details
            money.MoneyType = MoneyType.Invoice_RB.ToString();
            moneydet1.theAccountId = invoice.theAccountId;
            moneydet1.MoneyDetType = "1";
            money.MoneyDetailList.Add(moneydet1);

            // Configure destination account based on invoice status
            if (isClosed)
            {
                moneydet2.theAccountId = StoreAccId;
            }
            else
            {
                moneydet2.theAccountId = RBuyAccId;
            }

            // The amount is the same whether the invoice is closed or not; only the account
            // differs, the store account or the return-buy account.
            moneydet2.MoneyNeg = moneydet1.MoneyPos;
            moneydet2.MoneyDetType = "2";
            money.MoneyDetailList.Add(moneydet2);

            // Add any discount/tax adjustments detail record if applicable
            if (dofaaAccDet.MoneyNeg != 0)
            {
                money.MoneyDetailList.Add(dofaaAccDet);
                money.MoneyDetailList.Add(dofaaBoxDet);
            }
        }
    }
}
