/*
 * Saves edits to a commission invoice, either the buy side or the sell side. EditCommissionSys_Buy
 * walks the item panels in PAll and checks each entered quantity and weight against what is
 * already used. It then collects expense lines and rebuilds the invoice's details before calling
 * updateCommission_Buy. EditCommissionSys_Sell handles a one-line sell invoice: it checks the new
 * quantity and weight against what remains on the related buy line, then rebuilds the line and
 * calls updateCommission_Sell. CopyMembers appends the order and its lines to the user log.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using SelveLor.Classes.Database;
using SelveLor.Classes;
using System.Speech.Synthesis;
using SelveLor.Style;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using SelveLor.Welcome;
using MySql.Data.MySqlClient;

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment : Form
    {



        public void EditCommissionSys_Buy()
        {
            // quant and weight are the stored values of a line; askedQuant and askedWeight are the
            // values now entered. R indexes InvoiceDetailList and counts only panels that have a
            // stored detail.
            double quant = 0, askedQuant = 0;
            double weight = 0, askedWeight = 0;
            string detId = "";
            int R = 0;
            double sq = 0;
            // Both lists get exactly one entry per control in PAll, including non-item controls
            // and new lines as 0. This lets the second loop index them by the same control
            // position, R1.
            var quantList = new List<double>();
            var quantList2 = new List<double>();
            double usedC = 0;

            foreach (Control c in PAll.Controls)
            {
                detId = "";
                // Only panels whose ItemType box has text count as item lines.
                if (c is Panel && !string.IsNullOrWhiteSpace(((Panel)c).Controls["ItemType"].Text))
                {
                    try
                    {
                        // The tag carries the stored detail id; a new line without a tag throws
                        // and is treated as having none.
                        detId = ((Panel)c).Controls["itemId"].Tag.ToString();
                    }
                    catch
                    {
                        detId = "";
                    }
                    if (string.IsNullOrWhiteSpace(detId))
                    {
                        // New lines are not checked and do not advance R, so the stored lines must
                        // appear in PAll in the same order as InvoiceDetailList.
                        quantList.Add(0);
                        quantList2.Add(0);
                        continue;
                    }
                    // Prefixing "0" lets an empty box parse as 0, while "5" becomes "05", which is
                    // 5.
                    askedQuant = double.Parse("0" + ((Panel)c).Controls["T1"].Text);
                    quant = this.invoice.InvoiceDetailList[R].Quantity;

                    askedWeight = double.Parse("0" + ((Panel)c).Controls["T21"].Text);
                    weight = this.invoice.InvoiceDetailList[R].Col1;

                    sq = 0;
                    // sq is the line's stored used quantity; if the lookup fails to parse, it
                    // stays 0.
                    double.TryParse(Functions.GetVal1(MySQLClass.cmd1, "used", "invoicesdet", "theinvoiceid = '" + this.invoice.InvoiceId
                    + "' and detid='" + detId + "' ", true), out sq);
                    usedC = InvoicesDet.GetUsedWt(invoice.InvoiceId.ToString(), detId);

                    // Only a lowered quantity is checked. For example, with 10 stored and 6 used,
                    // entering 5 is refused while 7 passes.
                    if (askedQuant < quant)
                    {

                        if (sq > askedQuant)
                        {
                            ScreenMessages.GetPanel("اجراء ممنوع", "لا يمكن ان تكون كمية الصنف " + (R + 1).ToString() + " اقل من الكمية المبيوعة منه", true);
                            return;

                        }

                    }
                    // When the stored weight is 0 and a weight is now entered, the edit is refused
                    // if any weight was already used. It is also refused when no quantity is left,
                    // for example 4 entered and 4 used.
                    if (weight == 0)
                    {
                        if (!(askedWeight == 0))
                        {
                            if (usedC != 0)
                            {
                                ScreenMessages.GetPanel("اجراء ممنوع", "وزن الصنف " + (R + 1).ToString() + "يساوي صفر ويوجد كمية مبيوعة منه", true);
                                return;

                            }
                            else
                            {
                                if (askedQuant - sq == 0)
                                {
                                    ScreenMessages.GetPanel("اجراء ممنوع", "الصنف " + (R + 1).ToString() + "لم يتبقى منه اي كمية", true);
                                    return;

                                }
                            }

                        }
                    }
                    else
                    {
                        // Lowering a weight is refused when it would fall below the weight already
                        // used; raising it is not checked here.
                        if (askedWeight < weight)
                        {

                            if (usedC > askedWeight)
                            {
                                ScreenMessages.GetPanel("اجراء ممنوع", "لا يمكن ان يكون وزن الصنف " + (R + 1).ToString() + " اقل من الوزن المبيوع منه", true);
                                return;
                            }

                        }
                    }
                    // A line must keep a non-zero quantity or weight.
                    if (askedWeight == 0 && askedQuant == 0)
                    {
                        ScreenMessages.GetPanel("اجراء ممنوع", "لا يمكن ان يكون وزن وكمية الصنف " + (R + 1).ToString() + " يساويان 0", true);
                        return;

                    }
                    quantList.Add(sq);
                    quantList2.Add(usedC);
                    R++;
                }
                else
                {
                    quantList.Add(0);
                    quantList2.Add(0);
                }
            }

            //---------------------------
            var moneyDetArray = new List<MoneyDet>();

            double costPrice = 0;
            MoneyDet m = new MoneyDet();
            long sId = 0;
            long.TryParse(lbl_StoreId.Text, out sId);
            // An empty or non-numeric store label falls back to the current user's default store,
            // whose default account receives the balancing money line.
            if (sId == 0) long.TryParse(UserParameter.CurrentUser.DefStore, out sId);
            string moneyAccId = Stores.retreiveStore(sId).DefAccount;

            //----------
            for (int i = 0; i < rscindex; i++)
            {
                // Each expense row must have both an account and an amount; a row with only one of
                // them stops the save, and a row with neither is skipped.
                m = orderEXPControl[i].getmoneyDet();
                if (!string.IsNullOrWhiteSpace(m.theAccountId) && m.MoneyNeg == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "أدخل قيمة المصروف لحساب " + Classes.Accounts.RetreiveAccountString(m.theAccountId), true, 20, 850, 60, 488, 2000);
                    return;
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(m.theAccountId) && !(m.MoneyNeg == 0))
                    {
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم الحساب للمصروفات", true, 20, 850, 60, 488, 2000);
                        return;
                    }

                }
                if (string.IsNullOrWhiteSpace(m.theAccountId))
                    continue;
                if (m.MoneyNeg == 0)
                    continue;


                // Amounts are summed in the entry currency and then scaled by CostCrr.CurrVal. For
                // example, expenses of 100 and 50 at a rate of 2 become lines of 200 and 100, with
                // a balancing MoneyPos of 300.
                costPrice = costPrice + m.MoneyNeg;
                m.MoneyNeg *= CostCrr.CurrVal;
                m.MoneyPos *= CostCrr.CurrVal;
                m.invoiceId = invoice.InvoiceId;
                m.MoneyDetType = "C";
                moneyDetArray.Add(m);

            }

            /////
            MoneyDet m1 = new MoneyDet();
            m1.theAccountId = moneyAccId;
            m1.MoneyNeg = 0;
            m1.MoneyPos = costPrice * CostCrr.CurrVal;
            m1.MoneyDetType = "C";
            m1.invoiceId = invoice.InvoiceId;
            moneyDetArray.Add(m1);

            /////

            int R2 = 1;
            // The existing money id is read before the money rows are deleted, so the update can
            // reuse it.
            string moneyId = Functions.GetVal1(MySQLClass.cmd1, " DISTINCT moneyid ", "moneydet", " theinvoiceid = '" + invoice.InvoiceId.ToString() + "' ", true);
            // The stored money and detail rows of the invoice are deleted before the list is
            // rebuilt from the panels.
            Functions.DeleteFromFunction("moneydet", "theinvoiceid = '" + invoice.InvoiceId.ToString() + "' ");
            Functions.DeleteFromFunction("invoicesdet", "theinvoiceid = '" + invoice.InvoiceId.ToString() + "' ");

            if (invoice.InvoiceDetailList.Count != 0)
            {
                R2 = invoice.InvoiceDetailList[invoice.InvoiceDetailList.Count - 1].DetId + 1;
            }
            invoice.InvoiceDetailList.Clear();
            invoice.InvoiceNote = txt_Note.Text;
            // An index loop is used so that R1 matches the positions recorded in quantList and
            // quantList2.
            for (int R1 = 0; R1 < PAll.Controls.Count; R1++)
            {
                detId = "";
                Control c = PAll.Controls[R1];
                if (c is Panel && !string.IsNullOrWhiteSpace(((Panel)c).Controls["ItemType"].Text))
                {
                    InvoicesDet s = new InvoicesDet();
                    try
                    {
                        detId = ((Panel)c).Controls["ItemId"].Tag.ToString();
                    }
                    catch
                    {
                        detId = "";
                    }

                    // Every rebuilt line starts with DetId 0; after a successful update, the
                    // panels' ItemId tags are read back from these details.
                    s.DetId = 0;
                    s.Quantity = double.Parse("0" + ((Panel)c).Controls["T1"].Text);
                    s.Used = quantList[R1];
                    s.Col1 = double.Parse("0" + ((Panel)c).Controls["T21"].Text);
                    // "G" means the full quantity is used and the weight is either untracked (0)
                    // or fully used; anything else is "B". For example, quantity 5 with 5 used and
                    // weight 0 gives "G", while 5 with 3 used gives "B".
                    s.Status = (s.Used == s.Quantity && (s.Col1 == 0 || (s.Col1 <= quantList2[R1]))) ? "G" : "B";

                    s.Col2 = double.Parse("0" + ((Panel)c).Controls["T2"].Text);
                    s.Col3 = double.Parse("0" + ((Panel)c).Controls["T22"].Text);
                    s.Col4 = double.Parse("0" + ((Panel)c).Controls["TPrice"].Text);
                    // The unit price is left at 0; the entered line total goes into Col4 from
                    // TPrice.
                    s.Price = 0;
                    s.theItemId = ((Panel)c).Controls["itemId"].Text;
                    s.StoreId = int.Parse("0" + lbl_StoreId.Text);
                    // The encounter choice is stored as its combo index in text form, for example
                    // "2".
                    s.SPCol9 = ((ComboBox)c.Controls["cbEncount"]).SelectedIndex.ToString();
                    invoice.InvoiceDetailList.Add(s);
                }
            }
            //--------
            if (!string.IsNullOrWhiteSpace(tbTotalDiscount.Text))
            {
                // A discount is set only when its value is non-zero, and always with DiscountId 1.
                if (double.Parse("0" + tbTotalDiscount.Text) != 0)
                {
                    invoice.DiscountId = 1;
                    invoice.DiscountValue = tbTotalDiscount.Text;
                }
            }
            if (!string.IsNullOrWhiteSpace(tbTotalTax.Text))
            {
                // A tax is set only when its value is non-zero and an entry other than the first
                // is chosen; TaxId is the combo index.
                if ((double.Parse("0" + tbTotalTax.Text) != 0) && (cbTaxes.SelectedIndex != 0))
                {
                    invoice.TaxId = cbTaxes.SelectedIndex;
                }
            }
            invoice.theAccountId = lbl_AccountId.Text;
            invoice.InvoiceDate = txt_Date.Value;
            invoice.totValue = double.Parse("0" + txt_totalAmount.Text);
            invoice.theOutcomesAccID = "0";
            if (this.invoice.updateCommission_Buy(MySQLClass.cmd1, moneyId, invoice.totValue, moneyDetArray, 0, 0,
            "0", "0", 1, 1, 0))
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("OpAccompSuc"), false, 20, 850, 60, 488, 2000);
                _IsNotSave = false;
                ischanged = false;
                // itemsIndex walks the item panels in the same order they were added to
                // InvoiceDetailList, so each panel gets its own detail's DetId.
                int itemsIndex = 0;
                for (int i = 0; i < PAll.Controls.Count; i++)
                {
                    Control cnt = PAll.Controls[i];
                    if (cnt is Panel && !string.IsNullOrWhiteSpace(cnt.Controls["ItemType"].Text))
                    {
                        cnt.Controls["ItemId"].Tag = invoice.InvoiceDetailList[itemsIndex++].DetId;
                    }
                }
            }
            else
            {
                ControlsStyle.StatusBarStyle(PP, "فشل التعديل ", true, 20, 850, 60, 488, 2000);
            }

        }



        /// <summary>
        /// Works on one line only: PAll's first control must be the item panel, and
        /// InvoiceDetailList must hold its stored detail.
        /// </summary>
        public void EditCommissionSys_Sell()
        {
            double availableQ = Invoices.availableQnt(orderId.ToString());
            double quantity = double.Parse("0" + PAll.Controls[0].Controls["T1"].Text);
            double oldQuantity = System.Math.Abs(invoice.InvoiceDetailList[0].Quantity);
            double usedW = 0;
            // usedW is the total weight of every invoice linked in costsdet to the same related
            // buy line as this invoice, this invoice included.
            double.TryParse(Functions.GetVal1(MySQLClass.cmd1, "SUM(col1)", "invoicesdet", " theinvoiceid IN " +
            "(SELECT theinvoiceid FROM costsdet WHERE CONCAT(relatedinvoiceid, relateddetid) =" +
            " (SELECT CONCAT(relatedinvoiceid, relateddetid) FROM costsdet WHERE theinvoiceid = '" + orderId.ToString() + "'))", true), out usedW);

            double w = 0;
            // w is the weight of that related buy line.
            double.TryParse(Functions.GetVal1(MySQLClass.cmd1, "col1", " invoicesdet", " CONCAT(theinvoiceid,detid) =" +
            " (SELECT CONCAT(relatedinvoiceid,relateddetid) FROM costsdet WHERE theinvoiceid = " + orderId.ToString() + ")", true), out w);


            // For example, w 100 and usedW 70 leave 30; a negative result is clamped to 0.
            double availableW = w - usedW;
            if (availableW < 0) availableW = 0;
            double weight = double.Parse("0" + PAll.Controls[0].Controls["T21"].Text);
            double oldWeight = System.Math.Abs(invoice.InvoiceDetailList[0].Col1);
            if (quantity == 0 && weight == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يمكن ان تكون الكمية والوزن  تساوي 0 ", true, 20, 850, 60, 488, 2000);
                return;
            }
            // Only the increase over the old quantity is checked. For example, old 5, new 8 and 2
            // available gives an increase of 3, which exceeds 2, so the edit is refused; lowering
            // always passes.
            if ((quantity - oldQuantity > availableQ))
            { // if quanttity is to much than available
                ControlsStyle.StatusBarStyle(PP, "لا تتوفر الكمية المطلوبة من الصنف الحالي ", true, 20, 850, 60, 488, 2000);
                return;
            }
            // The weight check is skipped when the buy line carries no weight.
            if ((weight - oldWeight > availableW) && !(w == 0))
            { // if weight is to much than available
                ControlsStyle.StatusBarStyle(PP, "لا يتوفر الوزن المطلوب من الصنف الحالي ", true, 20, 850, 60, 488, 2000);
                return;
            }
            // The old quantity is passed here, and the new line's negative quantity is passed
            // again before the update.
            Functions.returnQuantity(orderId.ToString(), System.Math.Abs(invoice.InvoiceDetailList[0].Quantity));
            // The related ids are read before the costs rows are deleted, because they come from
            // costsdet.
            string[] relatedInvoice = CostsDet.GetRelatedInvoiceFromCostsDet(orderId.ToString());
            MoneyDet.DeleteMoneyDetByMoneyID_Rent(relatedInvoice[2]);
            CostsDet.deleteCosts(invoice.InvoiceId.ToString());

            InvoicesDet.deleteInvoiceDetList(this.invoice.InvoiceId, MySQLClass.cmd1, "invoicesdet");
            invoice.InvoiceDetailList.Clear();

            InvoicesDet in1 = new InvoicesDet();
            in1.DetId = 1;
            // Sell lines are stored with a negative quantity, which is why the old values are read
            // through Math.Abs.
            in1.Quantity = -1 * quantity;
            in1.Col1 = double.Parse("0" + PAll.Controls[0].Controls["T21"].Text);
            in1.Status = "B";
            in1.Col2 = double.Parse("0" + PAll.Controls[0].Controls["T2"].Text);
            in1.Col3 = double.Parse("0" + PAll.Controls[0].Controls["T22"].Text);
            in1.Col4 = double.Parse("0" + txt_totalAmount.Text);
            in1.Price = double.Parse("0" + PAll.Controls[0].Controls["T3"].Text);
            in1.theItemId = PAll.Controls[0].Controls["itemId"].Text;
            in1.StoreId = 1;
            invoice.InvoiceDetailList.Add(in1);


            if (!string.IsNullOrWhiteSpace(tbTotalDiscount.Text))
            {
                if (double.Parse("0" + tbTotalDiscount.Text) != 0)
                {
                    invoice.DiscountId = 1;
                    invoice.DiscountValue = tbTotalDiscount.Text;
                }
            }

            invoice.theAccountId = lbl_AccountId.Text;
            if (!string.IsNullOrWhiteSpace(tbTotalTax.Text))
            {
                if ((double.Parse("0" + tbTotalTax.Text) != 0) && (cbTaxes.SelectedIndex != 0))
                {
                    invoice.TaxId = cbTaxes.SelectedIndex;
                }
            }
            invoice.totValue = double.Parse("0" + txt_totalAmount.Text);

            invoice.InvoiceDate = txt_Date.Value;
            invoice.InvoiceNote = txt_Note.Text;


            // The first two related ids, parsed as numbers, link this sell invoice to its buy
            // line.
            invoice.CommissionDet[0] = long.Parse(relatedInvoice[0]);
            invoice.CommissionDet[1] = long.Parse(relatedInvoice[1]);


            invoice.theOutcomesAccID = "0";

            Functions.returnQuantity(orderId.ToString(), invoice.InvoiceDetailList[0].Quantity);
            if (invoice.updateCommission_Sell(MySQLClass.cmd1, relatedInvoice[2], 0, 0, "0", "0", 1, 1, 0))
            {
                Invoices.ReturnStatus(orderId.ToString());
                // After a successful update, the header columns are also written directly to the
                // invoices row of orderId, with text values escaped.
                Functions.setvalmultiple(MySQLClass.cmd1, "totvalue = '" + this.invoice.totValue.ToString() +
                 "',discountid ='" + invoice.DiscountId.ToString() + "',discountvalue = '" + MySqlHelper.EscapeString(invoice.DiscountValue ?? "") +
                 "',theaccountid ='" + MySqlHelper.EscapeString(invoice.theAccountId ?? "") +
                 "',invoicedate = '" + txt_Date.Value.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "' ",
                 "invoices", " invoiceid ='" + orderId.ToString() + "' ");
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("OpAccompSuc"), false, 20, 850, 60, 488, 2000);
                _IsNotSave = false;
                ischanged = false;
            }
            else
            {
                ControlsStyle.StatusBarStyle(PP, "فشل التعديل ", true, 20, 850, 60, 488, 2000);
            }


        }



        public void CopyMembers()
        {
            try
            {
                // Nothing is recorded when the connection type is "online".
                if (Classes.Database.GlobalVars.theConnType == "online")
                    return;
                if (this.isInvoice)
                {
                    userlog.LType = "Invoice";
                }
                else
                {
                    userlog.LType = "Order";
                }
                // LData is appended to, so repeated calls accumulate both the header and line
                // data.
                userlog.LData += userlog.GetClassMemberData(order, userlog.ListColName("orders"));
                List<string> colOrder = userlog.ListColName("ordersdet");
                for (int i = 0; i < order.OrderDetailList.Count; i++)
                {
                    userlog.LData += userlog.GetClassMemberData(order.OrderDetailList[i], colOrder);
                }
            }
            catch
            {
            }


        }
    }
}
