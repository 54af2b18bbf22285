/*
 * Prepares data for the invoice's money record: it parses serial-number text, adds cost detail
 * lines, and builds the full set of MoneyDet lines for the invoice kind chosen in comboBox1.
 * putMoneyData clears the detail list and rebuilds it from form fields and the tax and discount
 * totals. Under FIFO it also uses the totalCost field left by the cost-linking methods. The type
 * "2", "2"-plus-store and "4" lines it writes are the ones those methods later adjust. Form totals
 * are multiplied by Crr.CurrVal.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment
    {

        /// <summary>
        /// Splits on Environment.NewLine, drops blank lines and trims the rest; for example "A1", a
        /// blank line and " B2 " give A1 and B2.
        /// </summary>
        public List<string> GetListOfSerial(string str)
        {
            List<string> serials = new List<string>();
            string[] lines = str.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            if (lines != null)
            {
                serials = lines.ToList();
                serials.RemoveAll(it => string.IsNullOrWhiteSpace(it));
                serials = serials.Select(it => it.Trim()).ToList();
            }
            return serials;
        }

        /// <summary>
        /// Appends listmdets to money, each stamped with the invoice id, then adds one "C" line
        /// whose MoneyPos equals the sum of their MoneyNeg; for example, 10 and 15 give 25. An
        /// empty list adds nothing.
        /// </summary>
        public void putCostDetsData(Classes.Money money, List<MoneyDet> listmdets)
        {
            if (listmdets.Count == 0)
                return;
            double totalNeg = 0;
            MoneyDet mdetCost;
            for (int i = 0; i < listmdets.Count; i++)
            {
                listmdets[i].invoiceId = invoice.InvoiceId;
                totalNeg += listmdets[i].MoneyNeg;
                money.MoneyDetailList.Add(listmdets[i]);
            }
            mdetCost = new MoneyDet();
            // The balancing account is the buy account under STN, otherwise lbl_OtherAccountId.
            if (Classes.Database.GlobalVars.STN)
                mdetCost.theAccountId = lbl_BuyAccountId.Text;
            else
                mdetCost.theAccountId = lbl_OtherAccountId.Text;
            mdetCost.MoneyDetType = "C";
            mdetCost.MoneyPos = totalNeg;
            mdetCost.invoiceId = invoice.InvoiceId;
            money.MoneyDetailList.Add(mdetCost);
        }

        public void putMoneyData(Classes.Money money, int userid = 0)
        {
            // A userid of 0 means the current user. The detail list is cleared below, so each call
            // rebuilds every line from scratch.
            if (userid == 0)
                money.MoneyUserId = UserParameter.CurrentUser.UserId;
            else
                money.MoneyUserId = userid;

            if (lblProject.Text != "")
                money.MoneyPrjId = long.Parse(lblProject.Text);
            money.MoneyDate = txt_Date.Value;
            money.MoneyInsertDate = DateTime.Now;
            money.MoneyNotes1 = txt_Note.Text;

            money.MoneyDetailList.Clear();

            MoneyDet mdetTD = new MoneyDet();       //Create two objects for total amount
            MoneyDet mdetTDS = new MoneyDet();     //Create two objects for total amount

            MoneyDet mdetTC = new MoneyDet();       //Create two objects for total amount
            MoneyDet mdetTCS = new MoneyDet();     //Create two objects for total amount

            MoneyDet mdetTax = null, mdetDiscount = null;     //Create two objects for Tax and Discount


            MoneyDet mdetData = new MoneyDet();     //Create an object from MD class
            MoneyDet mdetCapital = new MoneyDet();  //Create an object from MD class

            mdetTD.invoiceId = mdetTDS.invoiceId = mdetTC.invoiceId = mdetTCS.invoiceId = mdetData.invoiceId = mdetCapital.invoiceId = invoice.InvoiceId;

            // mdetTD and mdetTC both start from the invoice total; the branch below decides which
            // one is used and with what account.
            mdetTD.MoneyPos = double.Parse(txt_totalAmount.Text) * Crr.CurrVal;
            mdetTC.MoneyNeg = double.Parse(txt_totalAmount.Text) * Crr.CurrVal;

            mdetData.theAccountId = lbl_AccountId.Text;
            mdetCapital.theAccountId = lbl_BoxAccountId.Text;

            mdetData.MoneyDetType = "dofaaAcc";
            mdetCapital.MoneyDetType = "dofaaBox";



            // Empty tax and discount boxes are set to "0.0" before putTaxAndDiscountOnInvoice
            // yields the totals.
            if (tbTotalTax.Text == "")
                tbTotalTax.Text = "0.0";
            if (tbTotalDiscount.Text == "")
                tbTotalDiscount.Text = "0.0";

            putTaxAndDiscountOnInvoice(out double totalTax, out double totalDiscount);

            if (lblProject.Text != "")
                money.MoneyPrjId = long.Parse(lblProject.Text);

            // Tax (type "5") and discount (type "6") lines are added now and filled in later
            // through the same references. For indices 0 and 4 the discount is negative and the
            // tax positive; otherwise the sides are reversed. A zero total adds no line.
            if (totalDiscount != 0)
            {
                mdetDiscount = new MoneyDet();
                mdetDiscount.MoneyDetType = "6";
                mdetDiscount.theAccountId = lbl_DiscountAccountString.Text;
                mdetDiscount.invoiceId = invoice.InvoiceId;
                money.MoneyDetailList.Add(mdetDiscount);
            }

            if (totalTax != 0)
            {
                mdetTax = new MoneyDet();
                mdetTax.MoneyDetType = "5";
                mdetTax.theAccountId = lblTaxAccount.Text;
                mdetTax.invoiceId = invoice.InvoiceId;
                money.MoneyDetailList.Add(mdetTax);
            }

            // For indices 0 and 4, the account line (type "1") takes the total as MoneyNeg and
            // mdetTD, when added, takes it as MoneyPos. The else branch mirrors the sides for the
            // other indices.
            if (comboBox1.SelectedIndex == 0 || comboBox1.SelectedIndex == 4)
            {
                money.MoneyType = comboBox1.SelectedIndex == 4 ? "Invoice_RS" : "Invoice_B";
                mdetData.MoneyPos = double.Parse(txt_DofaaAmount.Text) * Crr.CurrVal;     //Get the amount for Money Acc
                mdetCapital.MoneyNeg = double.Parse(txt_DofaaAmount.Text) * Crr.CurrVal;  //Get the amount for Money Box
                mdetTC.theAccountId = lbl_AccountId.Text;             //Account's id
                mdetTC.MoneyDetType = "1";               //Detail Account's type
                money.MoneyDetailList.Add(mdetTC);
                if (Classes.Database.GlobalVars.STN)
                {
                    if (lbl_BuyAccountId.Text == "")
                        mdetTD.theAccountId = UserParameter.CurrentUser.DefBuyBox;
                    else
                        mdetTD.theAccountId = lbl_BuyAccountId.Text;

                    mdetTD.MoneyDetType = "2";               //Detail Account's type
                    // Example at CurrVal 1: total 100, discount 10 and tax 5 give a MoneyPos of
                    // 100 + 5 = 105.
                    mdetTD.MoneyPos += Math.Round(totalDiscount - totalTax, 2, MidpointRounding.AwayFromZero) * Crr.CurrVal;
                    money.MoneyDetailList.Add(mdetTD);

                    String itemParentId = "";
                    int accountCount = 0;
                    // Under STN, each order line whose item parent has an entry in ItemMAcc moves
                    // its price times quantity out of mdetTD into a clone typed "2" plus a running
                    // counter. The clone's account is chosen by invoice kind. Because mdetTD is
                    // already in the list, the subtraction changes the listed line; for example,
                    // 105 with lines of 60 and 30 leaves 15.
                    for (int i = 0; i < order.OrderDetailList.Count; i++)
                    {
                        itemParentId = DicItems[order.OrderDetailList[i].theItemId].ItemParent;
                        if (ItemMAcc.Keys.Contains(itemParentId))
                        {
                            accountCount++;
                            ItemsMoneyAccounts mdetsObj = ItemMAcc[itemParentId];
                            MoneyDet mdetsMAcc = (MoneyDet)mdetTD.Clone();
                            mdetsMAcc.DetId = 0;
                            if (comboBox1.SelectedIndex == 0 && lbl_AccountId.Text == UserParameter.CurrentUser.DefCapitalAcc)
                            {
                                mdetsMAcc.theAccountId = mdetsObj.FDefAccount;
                            }
                            else
                                mdetsMAcc.theAccountId = comboBox1.SelectedIndex == 0 ? mdetsObj.BDefAccount : mdetsObj.RSDefAccount;
                            mdetsMAcc.MoneyDetType += accountCount.ToString();               //Detail Account's type
                            mdetsMAcc.MoneyPos = order.OrderDetailList[i].Price * order.OrderDetailList[i].Quantity;
                            // The amount leaves mdetTD before the empty-account check, so a mapped
                            // parent with no account lowers mdetTD without adding a line.
                            mdetTD.MoneyPos -= mdetsMAcc.MoneyPos;

                            if (string.IsNullOrWhiteSpace(mdetsMAcc.theAccountId))
                                continue;
                            // A line for the same account is merged into the last existing one
                            // instead of being added again.
                            if (money.MoneyDetailList.LastOrDefault(it => it.theAccountId == mdetsMAcc.theAccountId) != null)
                                money.MoneyDetailList.LastOrDefault(it => it.theAccountId == mdetsMAcc.theAccountId).MoneyPos += mdetsMAcc.MoneyPos;
                            else
                                money.MoneyDetailList.Add(mdetsMAcc);
                        }
                    }

                }
                else if (Classes.Database.GlobalVars.FIFO && !MStores)
                {
                    mdetTD.theAccountId = lbl_OtherAccountId.Text;
                    mdetTD.MoneyDetType = "2";               //Detail Account's type
                    mdetTD.MoneyPos += Math.Round(totalDiscount - totalTax, 2, MidpointRounding.AwayFromZero) * Crr.CurrVal;
                    money.MoneyDetailList.Add(mdetTD);
                }

                if (mdetTax != null)
                    mdetTax.MoneyPos = totalTax * Crr.CurrVal;
                if (mdetDiscount != null)
                    mdetDiscount.MoneyNeg = Math.Round(totalDiscount, 2, MidpointRounding.AwayFromZero) * Crr.CurrVal;


                // The payment pair (dofaaAcc and dofaaBox) is added only when allowInOut is false
                // and the paid amount is nonzero.
                if (!allowInOut && mdetData.MoneyPos != 0)
                {
                    money.MoneyDetailList.Add(mdetData);
                    money.MoneyDetailList.Add(mdetCapital);
                }
            }
            else
            {
                mdetData.MoneyNeg = double.Parse(txt_DofaaAmount.Text) * Crr.CurrVal;     //Get the amount for Money Acc
                mdetCapital.MoneyPos = double.Parse(txt_DofaaAmount.Text) * Crr.CurrVal;  //Get the amount for Money Box
                // Index 1 maps to "Invoice_S", 2 to "Invoice_M", and any other index reaching here
                // to "Invoice_RB".
                if (comboBox1.SelectedIndex == 1)
                    money.MoneyType = "Invoice_S";
                else if (comboBox1.SelectedIndex == 2)
                    money.MoneyType = "Invoice_M";
                else
                    money.MoneyType = "Invoice_RB";
                mdetTD.theAccountId = lbl_AccountId.Text;             //Account's id
                mdetTD.MoneyDetType = "1";               //Detail Account's type
                money.MoneyDetailList.Add(mdetTD);
                if (mdetTax != null)
                    mdetTax.MoneyNeg = totalTax * Crr.CurrVal;
                if (mdetDiscount != null)
                    mdetDiscount.MoneyPos = Math.Round(totalDiscount, 2, MidpointRounding.AwayFromZero) * Crr.CurrVal;


                // Under FIFO without separate stores, the type "2" line takes totalCost from the
                // cost-linking methods as MoneyNeg.
                if (Classes.Database.GlobalVars.FIFO && !MStores)
                {
                    mdetTC.theAccountId = lbl_OtherAccountId.Text;
                    mdetTC.MoneyDetType = "2";
                    mdetTC.MoneyNeg = totalCost * Crr.CurrVal;
                    money.MoneyDetailList.Add(mdetTC);
                }
                if (lbl_SellAccountId.Text == "")
                    mdetTDS.theAccountId = UserParameter.CurrentUser.DefSellBox;
                else
                    mdetTDS.theAccountId = lbl_SellAccountId.Text;

                // The sale line (type "3") holds the total plus discount minus tax, rounded to two
                // places, before the per-account split below takes amounts out of it.
                mdetTDS.MoneyNeg = double.Parse(txt_totalAmount.Text) * Crr.CurrVal;
                mdetTDS.MoneyDetType = "3";
                mdetTDS.MoneyNeg += Math.Round(totalDiscount - totalTax, 2, MidpointRounding.AwayFromZero) * Crr.CurrVal;
                money.MoneyDetailList.Add(mdetTDS);

                if (Classes.Database.GlobalVars.STN)
                {
                    String itemParentId = "";
                    int accountCount = 0;
                    for (int i = 0; i < order.OrderDetailList.Count; i++)
                    {
                        itemParentId = DicItems[order.OrderDetailList[i].theItemId].ItemParent;
                        if (ItemMAcc.Keys.Contains(itemParentId))
                        {
                            accountCount++;
                            ItemsMoneyAccounts mdetsObj = ItemMAcc[itemParentId];
                            MoneyDet mdetsMAcc = (MoneyDet)mdetTDS.Clone();
                            mdetsMAcc.DetId = 0;
                            mdetsMAcc.theAccountId = comboBox1.SelectedIndex == 3 ? mdetsObj.RBDefAccount : mdetsObj.SDefAccount;
                            mdetsMAcc.MoneyDetType += accountCount.ToString();               //Detail Account's type
                            // Math.Abs keeps these split amounts positive even when order prices
                            // or quantities are negative.
                            mdetsMAcc.MoneyNeg = Math.Abs(order.OrderDetailList[i].Price * order.OrderDetailList[i].Quantity);
                            mdetTDS.MoneyNeg -= mdetsMAcc.MoneyNeg;

                            if (string.IsNullOrWhiteSpace(mdetsMAcc.theAccountId))
                                continue;
                            if (money.MoneyDetailList.LastOrDefault(it => it.theAccountId == mdetsMAcc.theAccountId) != null)
                                money.MoneyDetailList.LastOrDefault(it => it.theAccountId == mdetsMAcc.theAccountId).MoneyNeg += mdetsMAcc.MoneyNeg;
                            else
                                money.MoneyDetailList.Add(mdetsMAcc);
                        }
                    }
                }
                if (lbl_BuyAccountId.Text == "")
                    mdetTCS.theAccountId = UserParameter.CurrentUser.DefBuyBox;
                else
                    mdetTCS.theAccountId = lbl_BuyAccountId.Text;
                // Unlike the type "2" line, the type "4" line takes totalCost as MoneyPos under
                // FIFO whether or not stores are separate.
                if (Classes.Database.GlobalVars.FIFO)
                {
                    mdetTCS.MoneyPos = totalCost * Crr.CurrVal;
                    mdetTCS.MoneyDetType = "4";
                    money.MoneyDetailList.Add(mdetTCS);

                }

                if (!allowInOut && mdetData.MoneyNeg != 0)
                {
                    money.MoneyDetailList.Add(mdetData);
                    money.MoneyDetailList.Add(mdetCapital);
                }
            }

            // With FIFO and separate stores, one line per ItemPrice entry goes to that store's
            // default account, typed "2" plus the store id. The amount is Item2 when nonzero,
            // otherwise Item1. It is positive for indices 0 and 4 and negative otherwise, and zero
            // amounts are dropped.
            if (Classes.Database.GlobalVars.FIFO && MStores)
            {
                MoneyDet objMf;
                int iMSt = 1;
                foreach (KeyValuePair<int, Tuple<double, double>> it in ItemPrice)
                {
                    {
                        objMf = new MoneyDet();
                        Stores st = Stores.retreiveStore(it.Key);
                        objMf.theAccountId = st.DefAccount;
                        objMf.MoneyDetType = "2" + st.StoreId;
                        if (comboBox1.SelectedIndex == 0 || comboBox1.SelectedIndex == 4)
                            objMf.MoneyPos = (it.Value.Item2 != 0 ? it.Value.Item2 : it.Value.Item1) * Crr.CurrVal;
                        else
                            objMf.MoneyNeg = (it.Value.Item2 != 0 ? it.Value.Item2 : it.Value.Item1) * Crr.CurrVal;
                        objMf.invoiceId =  invoice.InvoiceId;
                        if (objMf.MoneyNeg != 0 || objMf.MoneyPos != 0)
                            money.MoneyDetailList.Add(objMf);
                        iMSt++;
                    }
                }
            }
        }
    }
}
