/*
 * Works out an order form's tax, discount and grand total, and turns the form's grid into an order
 * with its detail rows. loadTaxesAndDiscounts fills the tax and discount combo boxes together with
 * the parallel id lists TaxesIds and DiscountsIds. updateTotal sums the line totals into
 * tbTotalBefore and calls updateTaxAndDiscount, which reads the tax and discount boxes and writes
 * the discount, tax and grand total boxes. In those boxes a plain number is an amount, and a value
 * with one trailing character, such as the "100%" set on overflow, is a percentage. When saving,
 * putTaxAndDiscountOnInvoice folds item-cost-exclusive discount or tax into the detail prices, and
 * LoadTaxAndDiscountFromInvoice divides them back out when an invoice is loaded.
 */
namespace SelveLor.Orders
{
    using global::SelveLor.Classes;
    using global::SelveLor.Classes.Database;
    using global::SelveLor.Global;
    using global::SelveLor.Properties;
    using global::SelveLor.Style;
    using global::SelveLor.Welcome.Globals;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    
    public partial class OrdersByHandExperiment : Form, IMessageFilter
    {
        /// <summary>
        /// Each entry of allTaxes or allDiscounts is split on GlobalVars.SEP into an id (part 0)
        /// and a name (part 1). The id goes into TaxesIds or DiscountsIds at the same index the
        /// name takes in its combo box, so a selected index maps straight to an id. Index 0 is
        /// always the added tax-free or no-discount entry, with id 0.
        /// </summary>
        public void loadTaxesAndDiscounts()
        {
            cbTaxes.Visible = LTaxes.Visible = cbox_Discounts.Visible = LDiscounts.Visible = true;
            var ListOfTaxes = Taxes.allTaxes();
            this.TaxesIds.Add(0);
            this.cbTaxes.Items.Add(Functions.getLangStr("TaxFree", ""));
            var ListOfDiscounts = Discounts.allDiscounts();
            this.DiscountsIds.Add(0);
            this.cbox_Discounts.Items.Add(Functions.getLangStr("NoDiscount", ""));
            foreach (var ListEntry in ListOfTaxes)
            {
                // An entry without a SEP, or whose first part is not an integer, throws here.
                this.TaxesIds.Add(int.Parse(ListEntry.Split(global::SelveLor.Welcome.Globals.GlobalVars.SEP)[0]));
                this.cbTaxes.Items.Add(ListEntry.Split(global::SelveLor.Welcome.Globals.GlobalVars.SEP)[1]);
            }

            this.cbTaxes.SelectedIndex = 0;
            foreach (var ListEntry in ListOfDiscounts)
            {
                this.DiscountsIds.Add(int.Parse(ListEntry.Split(global::SelveLor.Welcome.Globals.GlobalVars.SEP)[0]));
                this.cbox_Discounts.Items.Add(ListEntry.Split(global::SelveLor.Welcome.Globals.GlobalVars.SEP)[1]);
            }

            this.cbox_Discounts.SelectedIndex = 0;
        }

        /// <summary>
        /// Takes tax and then discount back out of invoice.totValue and the detail prices. This
        /// reverses putTaxAndDiscountOnInvoice, which applies discount first and tax second, so the
        /// order of the two steps matters.
        /// </summary>
        public void LoadTaxAndDiscountFromInvoice()
        {
            this.tbTaxValue.Text = tbTaxValue.Text == "" ? "0.0" : tbTaxValue.Text;
            this.txt_DiscountValue.Text = txt_DiscountValue.Text == "" ? "0.0" : txt_DiscountValue.Text;
            // A box that does not parse is read as a percentage p of a tax-inclusive total:
            // totValue 115 with "15%" gives 115 - 11500/115 = 15, leaving totValue at 100.
            double totalTax; if (!double.TryParse(this.tbTaxValue.Text, out totalTax))
                totalTax = (invoice.totValue - (invoice.totValue * 100) / (100 + double.Parse(this.tbTaxValue.Text.Substring(0, this.tbTaxValue.Text.Length - 1))));
            invoice.totValue -= totalTax;
            // For a percentage d, this gives the amount that d took off: totValue 90 with "10%"
            // gives 9000/90 - 90 = 10. If parsing fails, the box is set to "0", and the retry then
            // parses to a discount of 0.
            double totalDiscount; try { if (!double.TryParse(this.txt_DiscountValue.Text, out totalDiscount)) totalDiscount = invoice.totValue * 100 / (100 - double.Parse(this.txt_DiscountValue.Text.Substring(0, this.txt_DiscountValue.Text.Length - 1))) - invoice.totValue; }
            catch { this.txt_DiscountValue.Text = "0"; if (!double.TryParse(this.txt_DiscountValue.Text, out totalDiscount)) totalDiscount = invoice.totValue * 100 / (100 - double.Parse(this.txt_DiscountValue.Text.Substring(0, this.txt_DiscountValue.Text.Length - 1))) - invoice.totValue; }
            // This reduces to totValue / (totValue + tax), with totValue already net of tax;
            // 100/115 ≈ 0.87 scales item-cost-exclusive prices back down. A sum of zero or less
            // gives 0.
            var _discountPercentage = (invoice.totValue + totalTax) <= 0 ? 0 : (invoice.totValue + totalTax - totalTax) / (invoice.totValue + totalTax);
            if (invoice.TaxId != 0 && Taxes.retreiveTax(invoice.TaxId).TaxType == Taxes.Type.ItemCostExclusive)
            {
                foreach (var detail in this.invoice.InvoiceDetailList)
                {
                    detail.Price *= _discountPercentage;
                }
            }
            // The ratio (net + discount) / net, for example 100/90 ≈ 1.11, restores prices that an
            // item-cost-exclusive discount had scaled down. A net of zero or less gives 0.
            _discountPercentage = (invoice.totValue) <= 0 ? 0 : (invoice.totValue + totalDiscount) / (invoice.totValue);
            if (invoice.DiscountId != 0 && Discounts.retreiveDiscount(invoice.DiscountId).DiscountType == Discounts.Type.ItemCostExclusive)
            {
                foreach (var detail in this.invoice.InvoiceDetailList)
                {
                    detail.Price *= _discountPercentage;
                }
            }
        }

        /// <summary>
        /// Empty boxes become "0.0" first, so the Parse calls below do not throw on them.
        /// </summary>
        public void updateTaxAndDiscount()
        {
            if (tbTaxValue.Text == "") tbTaxValue.Text = "0.0";
            if (txt_DiscountValue.Text == "") txt_DiscountValue.Text = "0.0";
            if (this.tbTotalBefore.Text == "") this.tbTotalBefore.Text = "0.0";
            double totalBeforeOrders = double.Parse(this.tbTotalBefore.Text);
            // A discount that is not a plain amount is taken as a percentage of tbTotalBefore: 200
            // with "10%" gives 20. A box that still will not parse gives 0.
            double totalDiscount; if (!double.TryParse(this.txt_DiscountValue.Text, out totalDiscount))
            {
                try { totalDiscount = double.Parse(this.txt_DiscountValue.Text.Substring(0, this.txt_DiscountValue.Text.Length - 1)) * totalBeforeOrders / 100; }
                catch { totalDiscount = 0; }
            }
            // If finshedItems is set, a discount above the total only shows a status message and
            // resets the box to "100%". Nothing else is recalculated in this call.
            if (totalDiscount > totalBeforeOrders && finshedItems)
            {
                ControlsStyle.StatusBarStyle(this.PP, "قيمة الخصم اكبر من الحد المسموح به!");
                this.txt_DiscountValue.Text = "100%";
            }
            else
            {
                // This guard is only reached when finshedItems is false: a discount that would
                // make the net negative is dropped.
                if ((totalBeforeOrders - totalDiscount) < 0) totalDiscount = 0;
                totalBeforeOrders -= totalDiscount;
                // Tax is charged on the net after discount: 200 - 20 = 180, and "15%" gives 27. A
                // non-numeric value without a numeric prefix throws here; when called from
                // updateTotal, that call's catch ends the update.
                double totalTax; if (!double.TryParse(tbTaxValue.Text, out totalTax)) totalTax = double.Parse(tbTaxValue.Text.Substring(0, tbTaxValue.Text.Length - 1)) * totalBeforeOrders / 100;
                // Only invoices with a tax or a discount chosen get the wide PInfo panel and the
                // breakdown. Everything else copies tbTotalBefore as the total.
                if ((cbTaxes.SelectedIndex != 0 || cbox_Discounts.SelectedIndex != 0) && isInvoice)
                {
                    PInfo.Size = new Size(557, 60);
                    if (this.cbox_Discounts.SelectedIndex > 0)
                    {
                        // Both listed discount types write the same figures. Any other discount
                        // type leaves the discount and total boxes as they were.
                        switch (Discounts.retreiveDiscount(this.DiscountsIds[this.cbox_Discounts.SelectedIndex]).DiscountType)
                        {
                            case Discounts.Type.accDiscountsInclusive:
                                this.tbTotalDiscount.Text = totalDiscount.ToString();
                                this.txt_totalAmount.Text = (double.Parse(tbTotalBefore.Text) - totalDiscount).ToString();
                                break;
                            case Discounts.Type.accDiscountsExclusive:
                                this.tbTotalDiscount.Text = (totalDiscount).ToString();
                                this.txt_totalAmount.Text = (double.Parse(tbTotalBefore.Text) - totalDiscount).ToString();
                                break;
                        }
                    }
                    else
                    {
                        this.tbTotalDiscount.Text = "0.0";
                        this.txt_totalAmount.Text = this.tbTotalBefore.Text;
                    }
                    if (double.Parse(txt_totalAmount.Text) < 0) return;
                    // For the inclusive types, the tax is taken out of the total rather than added
                    // to it: 180 with "15%" gives 180 - 18000/115 ≈ 23.48. tbTotalBefore then
                    // becomes total - tax + discount (180 - 23.48 + 20 = 176.52), and the grand
                    // total stays 180.
                    if (cbTaxes.SelectedIndex != 0) switch (Taxes.retreiveTax(TaxesIds[cbTaxes.SelectedIndex]).TaxType)
                        {
                            case Taxes.Type.accTaxesInclusive:
                            case Taxes.Type.ItemCostInclusive:
                                if (double.TryParse(tbTaxValue.Text, out totalTax)) tbTotalTax.Text = (totalTax).ToString();
                                else tbTotalTax.Text = ((double.Parse(txt_totalAmount.Text) - ((double.Parse(txt_totalAmount.Text)) * 100) / (100 + double.Parse(tbTaxValue.Text.Substring(0, tbTaxValue.Text.Length - 1))))).ToString();
                                this.tbTotalBefore.Text = (double.Parse(this.txt_totalAmount.Text) - double.Parse(this.tbTotalTax.Text) + double.Parse(this.tbTotalDiscount.Text)).ToString();
                                break;
                            // For the exclusive types, the tax computed on the net is added on
                            // top: 180 + 27 = 207.
                            case Taxes.Type.accTaxesExclusive:
                            case Taxes.Type.ItemCostExclusive:
                                this.tbTotalTax.Text = totalTax.ToString();
                                this.txt_totalAmount.Text = (totalTax + double.Parse(this.txt_totalAmount.Text)).ToString();
                                break;
                        }
                    else
                    {
                        this.tbTotalTax.Text = "0.0";
                    }
                }
                else
                {
                    this.txt_totalAmount.Text = this.tbTotalBefore.Text;
                    PInfo.Size = new Size(147, 60);
                }
            }
        }

        /// <summary>
        /// Returns the tax and the discount that the invoice records. An item-cost-exclusive amount
        /// is instead spread into each detail price, and its returned value is set to 0 so it is
        /// not counted twice.
        /// </summary>
        public void putTaxAndDiscountOnInvoice(out double taxValue, out double discountValue)
        {
            taxValue = double.Parse(this.tbTotalTax.Text);
            discountValue = double.Parse(this.tbTotalDiscount.Text);
            // This is the share kept after the discount: before 200 and discount 20 give 0.9, so
            // each detail price is multiplied by 0.9.
            var _discountPercentage = (double.Parse(this.tbTotalBefore.Text) - discountValue) / double.Parse(this.tbTotalBefore.Text);
            int taxType;
            if (this.invoice.DiscountId != 0 && Discounts.retreiveDiscount(invoice.DiscountId).DiscountType == Discounts.Type.ItemCostExclusive)
            {
                foreach (var detail in this.invoice.InvoiceDetailList)
                {
                    detail.Price *= _discountPercentage;
                }

                // Only for MStores and order types Buy or ReturnSell: the second member of each
                // ItemPrice entry becomes the first member times the ratio, and the first member
                // is kept.
                if (this.MStores && (this.comboBox1.SelectedIndex == 0 || this.comboBox1.SelectedIndex == 4))
                {
                    foreach (var key in this.ItemPrice.Keys.ToList()) this.ItemPrice[key] = new Tuple<double, double>(this.ItemPrice[key].Item1, this.ItemPrice[key].Item1 * _discountPercentage);
                }

                discountValue = 0;
            }

            // This reads tbTotalDiscount again rather than discountValue, so a discount already
            // folded into the prices still counts toward the net. Net 180 and tax 27 give 207/180
            // = 1.15.
            _discountPercentage = ((double.Parse(this.tbTotalBefore.Text) - double.Parse(this.tbTotalDiscount.Text)) + taxValue) / (double.Parse(this.tbTotalBefore.Text) - double.Parse(this.tbTotalDiscount.Text));
            // A net of zero shows a warning and sets the ratio to 0, which also skips the discount
            // scaling at the end.
            if ((double.Parse(this.tbTotalBefore.Text) - double.Parse(this.tbTotalDiscount.Text)) == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "قد يحدث مشكلة عندما يكون مجموع صافي السعر = 0", false);
                _discountPercentage = 0;
            }

            if (this.invoice.TaxId != 0)
            {
                if (Taxes.retreiveTax(invoice.TaxId).TaxType == Taxes.Type.ItemCostExclusive)
                {
                    foreach (var detail in this.invoice.InvoiceDetailList)
                    {
                        detail.Price *= _discountPercentage;
                    }

                    taxValue = 0;
                }

                // An item-cost-inclusive tax is already inside the prices, so only the returned
                // tax is zeroed; the prices stay as they are.
                if (Taxes.retreiveTax(invoice.TaxId).TaxType == Taxes.Type.ItemCostInclusive)
                    taxValue = 0;
            }

            // -1 marks "no tax", so it can match no tax type in the check below.
            taxType = 0;
            if (invoice.TaxId == 0) taxType = -1;
            else taxType = (int)Taxes.retreiveTax(invoice.TaxId).TaxType;
            // An accDiscountsInclusive discount combined with an exclusive tax is scaled by the
            // same (net + tax) / net ratio: 20 × 1.15 = 23.
            if (this.invoice.DiscountId != 0 && Discounts.retreiveDiscount(invoice.DiscountId).DiscountType == Discounts.Type.accDiscountsInclusive && (taxType == (int)Taxes.Type.accTaxesExclusive || taxType == (int)Taxes.Type.ItemCostExclusive)
                && _discountPercentage != 0)
                discountValue = discountValue * _discountPercentage;
        }

        /// <summary>
        /// Any exception is swallowed, and the steps after it are skipped. That includes making the
        /// total read-only again and disabling the three boxes.
        /// </summary>
        public void updateTotal()
        {
            try
            {
                this.totalUpdated = true;
                this.PTransfer.Visible = false;
                this.txt_totalAmount.BackColor = SystemColors.Control;
                this.txt_totalAmount.ReadOnly = false;
                this.tbTotalBefore.Enabled = this.tbTotalTax.Enabled = this.tbTotalDiscount.Enabled = true;
                double totalWithoutTax = 0.0;
                // In panel mode, each child Panel contributes its "TPrice" text, and non-numeric
                // text is skipped. In grid mode, cell 5 holds the line total, and a null cell
                // value throws into the catch.
                if (!UseDGV)
                {
                    foreach (Control ctrl in PAll.Controls)
                        if (ctrl is Panel)
                        {
                            string totalpriceText = this.getDataFromField((Panel)ctrl, "TPrice");
                            double totalValue = 0;
                            if (double.TryParse(totalpriceText, out totalValue)) totalWithoutTax += totalValue;
                        }
                }
                else
                {
                    foreach (DataGridViewRow row in this.dgv.Rows)
                    {
                        double totalprice = 0;
                        double.TryParse(row.Cells[5].Value.ToString(), out totalprice);
                        totalWithoutTax += totalprice;
                    }
                }

                // The stored sum is written to tbTotalBefore before updateTaxAndDiscount runs,
                // because that method reads its figures from the boxes.
                this.TotWithoutTax = totalWithoutTax;
                this.tbTotalBefore.Text = totalWithoutTax.ToString();
                this.updateTaxAndDiscount();
                this.txt_totalAmount.ReadOnly = true;
                this.tbTotalBefore.Enabled = this.tbTotalTax.Enabled = this.tbTotalDiscount.Enabled = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the Text of the first direct child named controlName, or "" when there is none.
        /// The match is focused unless itemType is null or starts with a_SerialNumber or a_Shoes,
        /// or the name is "TPrice". This keeps updateTotal's summing from moving the focus.
        /// </summary>
        public string getDataFromField(Panel p, string controlName, string itemType = "")
        {
            string foundedText = "";

            {
                foreach (Control c in p.Controls)
                {
                    if (c.Name == controlName)
                    {
                        if (itemType != null && !itemType.StartsWith("a_SerialNumber") && !itemType.StartsWith("a_Shoes") && controlName != "TPrice")
                            c.Focus();
                        return c.Text;
                    }
                }
            }

            return foundedText;
        }

        /// <summary>
        /// Searches direct children only and returns null when no name matches.
        /// </summary>
        public Control getField(Panel p, string controlName)
        {
            foreach (Control c in p.Controls) if (c.Name == controlName) return c;
            return null;
        }

        /// <summary>
        /// Turns every parenthesis into a space and then trims: "(12)" gives "12", and "(3) (4)"
        /// gives "3   4". Null or whitespace input is returned unchanged.
        /// </summary>
        public string GetDateQuantity(string s)
        {
            if (!string.IsNullOrWhiteSpace(s))
            {
                s = s.Replace('(', ' ');
                s = s.Replace(')', ' ');
                s = s.Trim();
            }

            return s;
        }

        /// <summary>
        /// The first missing required field shows a status message and returns false before
        /// anything is built. The discount and tax account checks are made only when their labels
        /// are visible, and the store-account check is made only when STN is off.
        /// </summary>
        public bool getDataFromDgv()
        {
            this.totalCost = 0;
            bool returnedValue = true;
            if (this.lbl_AccountId.Text == "" && this.check_errors)
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("enterAccName"));
                return false;
            }
            else
            {
                if (this.isInvoice)
                {
                    if (lbl_StoreId.Text == "")
                    {
                        ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال المخزن");
                        return false;
                    }
                    if (!global::SelveLor.Classes.Database.GlobalVars.STN && lbl_OtherAccountId.Text == "")
                    {
                        ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال حساب المخزن");
                        return false;
                    }
                    if (this.txt_BuyAccountString.Visible && lbl_BuyAccountId.Text == "")
                    {
                        if (global::SelveLor.Classes.Database.GlobalVars.STN) ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال المخزن");
                        else ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال حساب إيرادات المبيعات");
                        return false;
                    }
                    if (this.txt_SellAccountString.Visible && lbl_SellAccountId.Text == "")
                    {
                        if (global::SelveLor.Classes.Database.GlobalVars.STN) ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال المخزن");
                        else ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال حساب تكلفة الأصناف المباعة");
                        return false;
                    }
                    if (this.lbl_DiscountAccountString.Visible && this.lbl_DiscountAccountString.Text == "")
                    {
                        ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد من تعريف حساب الخصم");
                        return false;
                    }
                    if (this.lblTaxAccount.Visible && this.lblTaxAccount.Text == "")
                    {
                        ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد من تعريف حساب الضريبة");
                        return false;
                    }
                }
            }

            // Maps comboBox1 to the order type: 0 Buy, 1 Sell, 2 Machine, 3 ReturnBuy, 4
            // ReturnSell. Any other index leaves orderType as it was.
            if (this.comboBox1.SelectedIndex == 0) order.orderType = "Buy";
            else if (comboBox1.SelectedIndex == 1) order.orderType = "Sell";
            else if (comboBox1.SelectedIndex == 2) order.orderType = "Machine";
            else if (comboBox1.SelectedIndex == 3) order.orderType = "ReturnBuy";
            else if (comboBox1.SelectedIndex == 4) order.orderType = "ReturnSell";
            orderdets = new List<OrdersDet>();
            order.theAccountId = this.lbl_AccountId.Text;
            order.OrderDate = this.txt_Date.Value;
            order.OrderNote = this.txt_Note.Text;
            order.GetDate = this.getDate.Value;
            if (this.cmb_ManualId != null && cmb_ManualId.SelectedItem != null) order.ManualId = cmb_ManualId.SelectedItem.ToString(); else order.ManualId = txt_ManualId.Text;
            order.ImagesCount = this.lvImages.Items.Count;
            NewItemsIds = "";
            foreach (DataGridViewRow row in this.dgv.Rows)
            {
                // Grid columns used: 2 unit, 3 quantity, 4 price, 6 item id. Rows with a blank
                // item id are skipped.
                if (string.IsNullOrWhiteSpace(row.Cells[6].Value.ToString())) continue;
                OrdersDet orderdet = new OrdersDet();
                orderdet.theItemId = row.Cells[6].Value.ToString();
                orderdet.Status = "B";
                orderdet.theUserId = UserParameter.CurrentUser.UserId;
                orderdet.StoreId = int.Parse(lbl_StoreId.Text);
                double q = 0, p = 0;
                // Unparsable quantity or price becomes 0, and both are rounded to 3 decimals.
                double.TryParse(row.Cells[3].Value.ToString(), out q);
                double.TryParse(row.Cells[4].Value.ToString(), out p);
                orderdet.Quantity = Math.Round(q, 3);
                orderdet.Price = Math.Round(p, 3);
                // This builds a quoted, escaped, comma-separated id list. Its trailing comma is
                // cut after the loop.
                NewItemsIds += "'" + global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(orderdet.theItemId) + "',";
                var strItemUnit = row.Cells[2].Value?.ToString();
                double dItemUnitVal;
                // When the chosen unit matches a trimmed ItemUnit in the cell's DataSource, the
                // factor and unit id are recorded, and the typed quantity is kept in SPCol9.
                // Quantity is then converted to base units and price to a per-base-unit price: 2
                // boxes of 12 at 60 become quantity 24 and price 5. With no match, both are left
                // unchanged.
                if (strItemUnit != null)
                {
                    List<ItemUnitEquivalent> _itemUnitEquivalentList = ((DataGridViewComboBoxCell)row.Cells[2]).DataSource as List<ItemUnitEquivalent>;
                    dItemUnitVal = 1; long itemUnitId = -1;

                    foreach (var it in _itemUnitEquivalentList)
                    {
                        if (it.ItemUnit.Trim().Equals(strItemUnit.Trim()))
                        {
                            dItemUnitVal = it.Quantity;
                            itemUnitId = it.Id;
                            break;
                        }
                    }

                    if (itemUnitId != -1)
                    {
                        orderdet.SPCol7 = "IEU" + global::SelveLor.Welcome.Globals.GlobalVars.SEP + dItemUnitVal;
                        orderdet.SPCol8 = itemUnitId.ToString();
                        orderdet.SPCol9 = orderdet.Quantity.ToString();
                        orderdet.Quantity *= dItemUnitVal;
                        orderdet.Price /= dItemUnitVal;
                    }
                }

                var itemObj = new Items();
                itemObj.ItemId = orderdet.theItemId;
                var currentStoresQuantities = itemObj.getItemCountWithout(invoice == null ? 0 : invoice.InvoiceId);
                // Sell, Machine and ReturnBuy are stored as negative quantities; Buy and
                // ReturnSell stay positive.
                if (comboBox1.SelectedIndex >= 1 && comboBox1.SelectedIndex != 4)
                    orderdet.Quantity *= -1;
                // On a purchase invoice, the item cost becomes a weighted average, rounded to
                // costNumDigits: stock 10 at cost 4 plus 5 bought at 7 with CurrVal 1 gives (40 +
                // 35) / 15 = 5. This runs per row, as each row is read.
                if (isInvoice && comboBox1.SelectedIndex == 0)
                {
                    string s = "update items set itemcost = ROUND( ("
                         + currentStoresQuantities + "* ItemCost + "
                         + Math.Abs(orderdet.Quantity) * orderdet.Price * Crr.CurrVal + ") / "
                         + (currentStoresQuantities + Math.Abs(orderdet.Quantity)) + ","
                         + costNumDigits + ")" + Environment.NewLine + " where itemid = @itemId ;";
                    MySQLClass.cmd1.CommandText = s;
                    MySQLClass.cmd1.Parameters.Clear();
                    MySQLClass.cmd1.Parameters.AddWithValue("@itemId", orderdet.theItemId);
                    MySQLClass.cmd1.ExecuteNonQuery();
                    MySQLClass.cmd1.Parameters.Clear();
                }

                // Looks up the price row by the account's default price list. The unit is part of
                // the key only when EnableItemUnitEquivalent is set.
                var Item_Price = ItemsPrices.retreiveItemsPrice(acc.DefPrc, orderdet.theItemId, this.EnableItemUnitEquivalent ? strItemUnit : "");
                if (Global.Vars.addPriceToPriceList)
                {
                    PriceLists pr = new PriceLists();

                    // A missing price row is created in memory for the default list, item and
                    // unit. It is inserted below.
                    if (Item_Price == null)
                    {
                        Item_Price = new ItemsPrices();
                        Item_Price.PriceListId = acc.DefPrc;
                        Item_Price.ItemId = orderdet.theItemId;
                        Item_Price.itemunit = strItemUnit;
                    }

                    pr.retreivePriceList(Item_Price.PriceListId);
                    var newPrice = orderdet.Price;
                    {
                        // Only an empty (zero) price is filled: the buy price on a Buy, the sell
                        // price on a Sell. A price list of type '1' sets both to the same value.
                        if (Item_Price.BuyPrice == 0 && this.comboBox1.SelectedIndex == 0)
                        {
                            Item_Price.BuyPrice = newPrice;
                            if (pr.PriceListType == '1') Item_Price.BuyPrice = Item_Price.SellPrice = newPrice;
                        }
                        else if (Item_Price.SellPrice == 0 && (this.comboBox1.SelectedIndex == 1 || this.comboBox1.SelectedIndex == 1))
                        {
                            Item_Price.SellPrice = newPrice;
                            if (pr.PriceListType == '1') Item_Price.BuyPrice = Item_Price.SellPrice = newPrice;
                        }
                    }
                    // The lookup is repeated to choose insert or update. The row is written even
                    // when neither price changed.
                    if (ItemsPrices.retreiveItemsPrice(acc.DefPrc, orderdet.theItemId, this.EnableItemUnitEquivalent ? strItemUnit : "") == null)
                        Item_Price.insert();
                    else Item_Price.update();
                }

                this.orderdets.Add(orderdet);
            }

            // DicItems is refreshed only when at least one row was read; otherwise it keeps its
            // earlier value.
            if (!string.IsNullOrWhiteSpace(NewItemsIds))
            {
                NewItemsIds = NewItemsIds.Substring(0, NewItemsIds.Length - 1);
                DicItems = Items.retreiveInvItemDic(NewItemsIds, MySQLClass.cmd1);
            }

            order.OrderDetailList = orderdets;
            return returnedValue;
        }
    }
}
