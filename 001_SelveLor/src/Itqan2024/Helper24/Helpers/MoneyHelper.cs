/*
 * Builds the accounting voucher for an order form. PutMoneyData checks the form and fills the
 * voucher header. It then seeds two lines with the invoice total converted by the currency rate,
 * adds discount and tax lines, and passes everything to a builder chosen by operation type. Each
 * builder takes its accounts from the form's labels and decides which side each amount goes on.
 * When InvoiceCloseFun reports the invoice closed, the builders use store, income and cost
 * accounts instead. Every amount is multiplied by form.Crr.CurrVal, and failures are logged and
 * returned as false instead of thrown.
 */
using System;
using System.Threading.Tasks;
using SelveLor.Classes;
using SelveLor.Global;
using static SelveLor.Itqan2024.Global24.StaticVars;
using static SelveLor.Itqan2024.Global24.OpType;

namespace SelveLor.Itqan2024.Helper24.Helpers
{
    internal class MoneyHelper
    {
        /// <summary>
        /// Returns true on success. On failure it logs the error and returns false, so the caller
        /// does not write the voucher whose lines were cleared.
        /// </summary>
        public static async Task<bool> PutMoneyData(Orders24 form, int userid = 0)
        {
            try
            {
                // The "Start" entry is logged before any check, so a call that fails still leaves
                // a start entry, and the catch writes the matching "End" entry with the error.
                Global24.StaticVars.LogStage(form, "Start", "PutMoneyData");
                if (form?.invoice == null)
                    throw new ArgumentNullException("invoice", "Invoice cannot be null");

                // This throw, like the one above, is caught below, so a missing invoice or money
                // object reaches the caller as a false result, not an exception.
                Classes.Money money = form.money ?? throw new ArgumentNullException("money");

                // The header runs first because it clears MoneyDetailList; every line added after
                // this point belongs to the current build.
                SetupMoneyHeader(form, money, userid);

                var moneydet1 = new MoneyDet();
                var moneydet2 = new MoneyDet();
                var moneydet3 = new MoneyDet();
                var moneydet4 = new MoneyDet();
                // These two lines are added only by the type builders, and only when allowInOut is
                // false and the checked side is nonzero.
                var dofaaAccDet = new MoneyDet { MoneyDetType = "dofaaAcc" };
                var dofaaBoxDet = new MoneyDet { MoneyDetType = "dofaaBox" };

                SetInvoiceIdForDetails(form.invoice.InvoiceId, moneydet1, moneydet2, moneydet3, moneydet4, dofaaAccDet, dofaaBoxDet);

                // For example, a total of 250 at a rate of 1.5 gives 375 as both
                // moneydet1.MoneyPos and moneydet2.MoneyNeg. Each builder keeps one of them as the
                // party amount and adjusts or overwrites the other. If the text is not a number,
                // Parse throws and the method returns false.
                double totalAmount = double.Parse(form.txt_TAmount.Text) * form.Crr.CurrVal;
                moneydet1.MoneyPos = totalAmount;
                moneydet2.MoneyNeg = totalAmount;

                // Discount and tax lines are added before the switch, so they come ahead of the
                // party and goods lines in the list.
                AddTaxAndDiscountDetails(form, money);

                // Any operation type not listed here adds no party or goods lines; the voucher
                // keeps only the discount and tax lines and the method still returns true.
                switch (form.opType)
                {
                    case Global24.OpType.Buy:
                        Buy(form, money, moneydet1, moneydet2, dofaaAccDet, dofaaBoxDet);
                        break;
                    case Global24.OpType.ReturnSell:
                        ReturnSell(form, money, moneydet1, moneydet2, moneydet3, moneydet4, dofaaAccDet, dofaaBoxDet);
                        break;
                    // Sell and Machine share one builder; they differ only in the MoneyType it
                    // sets.
                    case Sell:
                        SellOrMachine(form, money, moneydet1, moneydet2, moneydet3, moneydet4, dofaaAccDet, dofaaBoxDet);
                        break;
                    case Machine:
                        SellOrMachine(form, money, moneydet1, moneydet2, moneydet3, moneydet4, dofaaAccDet, dofaaBoxDet);
                        break;
                    case Global24.OpType.ReturnBuy:
                        ReturnBuy(form, money, moneydet1, moneydet2, dofaaAccDet, dofaaBoxDet);
                        break;
                }

                Global24.StaticVars.LogStage(form, "End", "PutMoneyData");
                return true;
            }
            catch (Exception ex)
            {
                // The shared ErrorLogOption flag is raised before the log call, and the message
                // and stack trace are logged under the "End" stage.
                Global24.StaticVars.ErrorLogOption = true;
                Global24.StaticVars.LogStage(form, "End", "PutMoneyData\n" + ex.Message + "\n" + ex.StackTrace);
                // A failure returns false so the caller can stop, on add as on edit.
                return false;
            }
        }

        /// <summary>
        /// A userid of 0 falls back to the current user. A blank project label leaves MoneyPrjId
        /// unchanged. MoneyDate comes from the form's date picker, while MoneyInsertDate records
        /// the clock time.
        /// </summary>
        private static void SetupMoneyHeader(Orders24 form, Classes.Money money, int userid)
        {
            money.MoneyUserId = userid == 0 ? UserParameter.CurrentUser.UserId : userid;
            if (!string.IsNullOrWhiteSpace(form.lbl_Project.Text))
                money.MoneyPrjId = long.Parse(form.lbl_Project.Text);
            money.MoneyDate = form.txt_Date.Value;
            money.MoneyInsertDate = DateTime.Now;
            money.MoneyNotes1 = form.txt_Note.Text;
            money.MoneyDetailList.Clear();
        }

        /// <summary>
        /// Stamps one invoice id on every line passed in, so all lines link back to the same
        /// invoice.
        /// </summary>
        private static void SetInvoiceIdForDetails(long invoiceId, params MoneyDet[] details)
        {
            foreach (var det in details)
                det.invoiceId = invoiceId;
        }

        /// <summary>
        /// Discount goes to MoneyPos for Sell, ReturnBuy and Machine and to MoneyNeg for the other
        /// types; tax goes the opposite way. Each value is rounded to 2 decimals, away from zero,
        /// before the rate is applied. For example, a discount of 12.345 at a rate of 2 becomes
        /// 12.35 × 2 = 24.70, and the product itself is not rounded again.
        /// </summary>
        private static void AddTaxAndDiscountDetails(Orders24 form, Classes.Money money)
        {
            if (form.discountValue != 0)
            {
                double discPos = 0, discNeg = 0;
                if (form.opType == Sell || form.opType == Global24.OpType.ReturnBuy || form.opType == Machine)
                    discPos = form.discountValue;
                else
                    discNeg = form.discountValue;

                // Discount lines use type "6" and the account in lbl_AccDisc; tax lines below use
                // type "5" and lbl_AccTax.
                money.MoneyDetailList.Add(new MoneyDet
                {
                    MoneyDetType = "6",
                    theAccountId = form.lbl_AccDisc.Text,
                    invoiceId = form.invoice.InvoiceId,
                    MoneyPos = Math.Round(discPos, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal,
                    MoneyNeg = Math.Round(discNeg, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal
                });
            }

            if (form.taxValue != 0)
            {
                double taxPos = 0, taxNeg = 0;
                if (form.opType == Sell || form.opType == Global24.OpType.ReturnBuy || form.opType == Machine)
                    taxNeg = form.taxValue;
                else
                    taxPos = form.taxValue;

                money.MoneyDetailList.Add(new MoneyDet
                {
                    MoneyDetType = "5",
                    theAccountId = form.lbl_AccTax.Text,
                    invoiceId = form.invoice.InvoiceId,
                    MoneyPos = Math.Round(taxPos, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal,
                    MoneyNeg = Math.Round(taxNeg, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal
                });
            }
        }

        /// <summary>
        /// Keeps the voucher balanced. With a total of 100, discount 10, tax 5 and rate 1, the
        /// debit side is goods 105 plus tax 5, which is 110. The credit side is party 100 plus
        /// discount 10, also 110.
        /// </summary>
        private static void Buy(Orders24 form, Classes.Money money, MoneyDet moneydet1, MoneyDet moneydet2, MoneyDet dofaaAccDet, MoneyDet dofaaBoxDet)
        {
            money.MoneyType = Enums.MoneyType.Invoice_B.ToString();
            moneydet2.theAccountId = form.lbl_AccId.Text;
            moneydet2.MoneyDetType = "1";
            money.MoneyDetailList.Add(moneydet2);

            moneydet1.MoneyDetType = "2";

            // Adds the rounded difference of discount minus tax to the goods line, so it offsets
            // the separate discount and tax lines.
            moneydet1.MoneyPos += Math.Round(form.discountValue - form.taxValue, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal;

            // A closed invoice posts the goods to the store account; an open one posts them to the
            // purchases account.
            var isClosed = InvoiceCloseFun.IsInvoiceClosed(form);
            if (isClosed)
                moneydet1.theAccountId = form.lbl_StoreAccId.Text;
            else
                moneydet1.theAccountId = form.lbl_BuyAccId.Text;

            money.MoneyDetailList.Add(moneydet1);

            // The dofaa pair is added only on the MoneyPos side for this type.
            if (!allowInOut && dofaaAccDet.MoneyPos != 0)
            {
                money.MoneyDetailList.Add(dofaaAccDet);
                money.MoneyDetailList.Add(dofaaBoxDet);
            }
        }

        /// <summary>
        /// Mirrors Buy, but the goods line goes to the sell-return account. When the invoice is
        /// closed, it also adds income and cost lines.
        /// </summary>
        private static void ReturnSell(Orders24 form, Classes.Money money, MoneyDet moneydet1, MoneyDet moneydet2, MoneyDet moneydet3, MoneyDet moneydet4, MoneyDet dofaaAccDet, MoneyDet dofaaBoxDet)
        {
            money.MoneyType = Enums.MoneyType.Invoice_RS.ToString();
            moneydet2.theAccountId = form.lbl_AccId.Text;
            moneydet2.MoneyDetType = "1";
            money.MoneyDetailList.Add(moneydet2);

            moneydet1.MoneyDetType = "2";
            moneydet1.MoneyPos += Math.Round(form.discountValue - form.taxValue, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal;

            var isClosed = InvoiceCloseFun.IsInvoiceClosed(form);
            if (isClosed)
            {
                moneydet1.theAccountId = form.lbl_StoreAccId.Text;
                // Closed: the goods line carries the stock cost (totalCost × rate) instead of the
                // invoice value; the invoice value moves to the income line below.
                moneydet1.MoneyPos = form.totalCost * form.Crr.CurrVal;
            }
            else
            {
                moneydet1.theAccountId = form.lbl_RSellAccId.Text;
                // When open, this resets the goods line to the plain total plus the discount and
                // tax adjustment.
                moneydet1.MoneyPos = moneydet2.MoneyNeg + Math.Round(form.discountValue - form.taxValue, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal;
            }

            money.MoneyDetailList.Add(moneydet1);

            // With a total of 100, cost 60, discount 10, tax 5 and rate 1, the debit side is store
            // 60 + income 95 + tax 5 = 160. The credit side is party 100 + cost 60 = 160.
            if (isClosed)
            {
                moneydet3.theAccountId = form.lbl_SellIncomeAcc.Text;
                moneydet3.MoneyPos = double.Parse(form.txt_TAmount.Text) * form.Crr.CurrVal;
                moneydet3.MoneyDetType = "3";
                moneydet3.MoneyPos += Math.Round(form.discountValue - form.taxValue, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal;
                money.MoneyDetailList.Add(moneydet3);

                moneydet4.theAccountId = form.lbl_CostBuyId.Text;
                moneydet4.MoneyNeg = form.totalCost * form.Crr.CurrVal;
                moneydet4.MoneyDetType = "4";
                money.MoneyDetailList.Add(moneydet4);
            }

            if (!allowInOut && dofaaAccDet.MoneyPos != 0)
            {
                money.MoneyDetailList.Add(dofaaAccDet);
                money.MoneyDetailList.Add(dofaaBoxDet);
            }
        }

        /// <summary>
        /// The party line is on the debit side with the plain total. When the invoice is open, the
        /// sale account takes the total plus the discount/tax adjustment. When it is closed, the
        /// store is credited at cost, income is credited at the invoice value, and the cost account
        /// is debited at cost.
        /// </summary>
        private static void SellOrMachine(Orders24 form, Classes.Money money, MoneyDet moneydet1, MoneyDet moneydet2, MoneyDet moneydet3, MoneyDet moneydet4, MoneyDet dofaaAccDet, MoneyDet dofaaBoxDet)
        {
            var isClosed = InvoiceCloseFun.IsInvoiceClosed(form);
            money.MoneyType = form.opType == Sell ? Enums.MoneyType.Invoice_S.ToString() : Enums.MoneyType.Invoice_M.ToString();

            moneydet1.theAccountId = form.lbl_AccId.Text;
            moneydet1.MoneyDetType = "1";
            money.MoneyDetailList.Add(moneydet1);

            if (isClosed)
            {
                moneydet2.theAccountId = form.lbl_StoreAccId.Text;
                moneydet2.MoneyNeg = form.totalCost * form.Crr.CurrVal;
            }
            else
            {
                moneydet2.theAccountId = form.lbl_SellAccId.Text;
                // Starts from the party amount (the converted total) and then adds the rounded
                // discount minus tax.
                moneydet2.MoneyNeg = moneydet1.MoneyPos;
                moneydet2.MoneyNeg += Math.Round(form.discountValue - form.taxValue, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal;
            }
            moneydet2.MoneyDetType = "2";
            money.MoneyDetailList.Add(moneydet2);

            if (isClosed)
            {
                moneydet3.theAccountId = form.lbl_SellIncomeAcc.Text;
                moneydet3.MoneyNeg = double.Parse(form.txt_TAmount.Text) * form.Crr.CurrVal;
                moneydet3.MoneyDetType = "3";
                moneydet3.MoneyNeg += Math.Round(form.discountValue - form.taxValue, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal;
                money.MoneyDetailList.Add(moneydet3);

                moneydet4.theAccountId = form.lbl_CostBuyId.Text;
                moneydet4.MoneyPos = form.totalCost * form.Crr.CurrVal;
                moneydet4.MoneyDetType = "4";
                money.MoneyDetailList.Add(moneydet4);

                // Unlike the other builders, this check sits inside the closed branch, so an open
                // Sell or Machine invoice never adds the dofaa pair.
                if (!allowInOut && dofaaAccDet.MoneyNeg != 0)
                {
                    money.MoneyDetailList.Add(dofaaAccDet);
                    money.MoneyDetailList.Add(dofaaBoxDet);
                }
            }
        }

        /// <summary>
        /// The party line is on the debit side with the total. The credit line goes to the store
        /// when the invoice is closed and to the purchase-return account when it is open; its
        /// amount is the same in both cases.
        /// </summary>
        private static void ReturnBuy(Orders24 form, Classes.Money money, MoneyDet moneydet1, MoneyDet moneydet2, MoneyDet dofaaAccDet, MoneyDet dofaaBoxDet)
        {
            var isClosed = InvoiceCloseFun.IsInvoiceClosed(form);
            money.MoneyType = Enums.MoneyType.Invoice_RB.ToString();
            moneydet1.theAccountId = form.lbl_AccId.Text;
            moneydet1.MoneyDetType = "1";
            money.MoneyDetailList.Add(moneydet1);

            if (isClosed)
            {
                moneydet2.theAccountId = form.lbl_StoreAccId.Text;
            }
            else
            {
                moneydet2.theAccountId = form.lbl_RBuyAccId.Text;
            }
            // For a total of 100, discount 10, tax 5 and rate 1, this gives 105. Together with the
            // discount line's debit of 10 and the tax line's credit of 5, each side totals 110.
            moneydet2.MoneyNeg = moneydet1.MoneyPos;
            moneydet2.MoneyNeg += Math.Round(form.discountValue - form.taxValue, 2, MidpointRounding.AwayFromZero) * form.Crr.CurrVal;
            moneydet2.MoneyDetType = "2";
            money.MoneyDetailList.Add(moneydet2);

            if (!allowInOut && dofaaAccDet.MoneyNeg != 0)
            {
                money.MoneyDetailList.Add(dofaaAccDet);
                money.MoneyDetailList.Add(dofaaBoxDet);
            }
        }
    }
}
