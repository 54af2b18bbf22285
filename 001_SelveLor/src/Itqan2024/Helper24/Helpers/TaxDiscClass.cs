/*
 * Fills an invoice form's tax and discount combo boxes and turns the chosen tax and discount into
 * footer totals, then on save into adjusted item prices. Loading runs LoadTaxesAndDiscDataSource
 * to bind the lists, then LoadTaxesAndDiscountsData. That step selects the saved entries, fills
 * account and value fields, and for edited invoices backs tax and discount out of the stored
 * prices. CalculateTaxDiscount recomputes txt_TDisc, txt_TTax, txt_TTaxDisc and txt_TAmount, and
 * AddToInvoiceDet reads those totals back to fold item-cost discounts and taxes into
 * InvoiceDetailList prices. Tax and discount values are either a plain amount or a percentage
 * ending in "%". Every method returns early for non-invoice forms.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.Helper24.Helpers
{
    class TaxDiscClass
    {
        /// <summary>
        /// The finally re-arranges the footer on every call, including non-invoice forms and failed
        /// loads.
        /// </summary>
        public static async Task LoadTaxesAndDiscDataSource(Orders24 form)
        {
            try
            {
                if (form.formType != Global24.FormType.Invoice)
                    return;
                await LoadTaxesDataSource(form);
                await LoadDiscountsDataSource(form);
            }
            catch
            { }
            finally
            {
                Global24.StyleAndDefault.FooterArrangeSummation(form);
            }
        }
        /// <summary>
        /// Order matters. In Edit mode the saved TaxId and DiscountId are selected before LoadTaxes
        /// and LoadDiscounts, which read SelectedValue, so the data sources must already be bound.
        /// When no item matches, FirstOrDefault sets the selection to null.
        /// </summary>
        public static async Task LoadTaxesAndDiscountsData(Orders24 form)
        {
            try
            {
                if (form.formType != Global24.FormType.Invoice)
                    return;
                if (form.ProcessType == Global24.ProcessType.Edit)
                {
                    if (form.invoice.TaxId > 0)
                    {
                        List<Taxes> listTax = (List<Taxes>)form.cmb_TaxType.DataSource;
                        form.cmb_TaxType.SelectedItem = listTax.Where(it => it.TaxId == form.invoice.TaxId).FirstOrDefault();
                    }
                    if (form.invoice.DiscountId > 0)
                    {
                        List<Discounts> listDisc = (List<Discounts>)form.cmb_DiscType.DataSource;
                        form.cmb_DiscType.SelectedItem = listDisc.Where(it => it.DiscountId == form.invoice.DiscountId).FirstOrDefault();
                    }
                }
                await LoadTaxes(form);
                await LoadDiscounts(form);

                //-- إعادة حساب المجاميع من خلال الضريبة و الخصم عند التحميل مباشرل 
                if (form.ProcessType == Global24.ProcessType.Edit && (form.invoice.DiscountId > 0 || form.invoice.TaxId != 0))
                {
                    // LoadDiscounts has just written the discount's default value, so the
                    // invoice's stored DiscountValue replaces it before the reversal uses it.
                    form.txt_DiscValue.Text = form.invoice.DiscountValue;
                    await LoadTaxAndDiscountFromInvoice(form);
                }
            }
            catch (Exception)
            { }
            finally
            {
                Global24.StyleAndDefault.FooterArrangeSummation(form);
            }
        }

        /// <summary>
        /// Undoes the tax and discount held in totValue and item prices of an invoice opened for
        /// edit, so CalculateTaxDiscount and AddToInvoiceDet can apply them again. Empty boxes
        /// become "0.0". A plain number is taken as the amount, and only a non-numeric text is
        /// treated as a percentage.
        /// </summary>
        static async Task LoadTaxAndDiscountFromInvoice(Orders24 form)
        {
            //--من اجل حساب المجاميع بعد معرفة الخصم والضريبة
            if (form.formType != Global24.FormType.Invoice) return;
            form.txt_TaxValue.Text = form.txt_TaxValue.Text == "" ? "0.0" : form.txt_TaxValue.Text;
            form.txt_DiscValue.Text = form.txt_DiscValue.Text == "" ? "0.0" : form.txt_DiscValue.Text;
            // No ValueMember is set, so SelectedValue is the bound object itself, which is why it
            // can be cast to Discounts or Taxes.
            Discounts disc = (Discounts)form.cmb_DiscType.SelectedValue;
            Taxes tax = (Taxes)form.cmb_TaxType.SelectedValue;
            double taxValue;
            if (!double.TryParse(form.txt_TaxValue.Text, out taxValue))
            {
                // Extracts the tax share from a tax-inclusive total. For example, totValue 115
                // with "15%" gives 115 − 11500/115 = 15.
                taxValue = form.invoice.totValue - (form.invoice.totValue * 100) / (100 + double.Parse(form.txt_TaxValue.Text.Replace("%", "").Trim()));
            }

            // totValue now excludes the tax, so 100 in the example.
            form.invoice.totValue -= taxValue;

            double discountValue;
            try
            {
                if (!double.TryParse(form.txt_DiscValue.Text, out discountValue))
                {
                    // Grosses the net total back up to find the discount. For example, totValue 90
                    // with "10%" gives 9000/90 − 90 = 10. If parsing throws, the catch sets the
                    // text to "0", which parses to a zero discount.
                    discountValue = (form.invoice.totValue * 100) / (100 - double.Parse(form.txt_DiscValue.Text.Replace("%", "").Trim())) - form.invoice.totValue;
                }
            }
            catch
            {
                form.txt_DiscValue.Text = "0";
                if (!double.TryParse(form.txt_DiscValue.Text, out discountValue))
                {
                    discountValue = (form.invoice.totValue * 100) / (100 - double.Parse(form.txt_DiscValue.Text.Replace("%", "").Trim())) - form.invoice.totValue;
                }
            }
            double fraction = 0.0;
            
            double newTotal = 0.0;
            double oldValue;
            //--We need to distribute the initial values before [.totValue] calculation in 
            //--InvoiceDetail because we instances init vaules are updated to save if taxation
            //--and discount options for avoid future changes, as we mentioned the InvoiceDetail
            //--List return backs later with formula edit, so we chose to update the initial value
            //--in invoiceDetail before calculation formula and recalculate again
            if (form.invoice.TaxId > 0 && tax.TaxType == Taxes.Type.ItemCostExclusive)
            {
                // oldValue equals totValue here, so fraction is totValue/(totValue + tax). With
                // 100 and 15, each price is multiplied by 100/115, which undoes the 115/100
                // scaling applied by AddToInvoiceDet. A non-positive total makes fraction 0 and
                // zeroes every price.
                newTotal = form.invoice.totValue + taxValue;
                oldValue = newTotal - taxValue;
                if (newTotal <= 0)
                    fraction = 0;
                else
                    fraction = oldValue / newTotal;
                
                foreach (var det in form.invoice.InvoiceDetailList)
                    det.Price *= fraction;
            }
            if (disc.DiscountId > 0 && disc.DiscountType == Discounts.Type.ItemCostExclusive)
            {
                // fraction is (totValue + discount)/totValue. With 90 and 10, prices are
                // multiplied by 100/90, which undoes the 0.9 discount scaling applied by
                // AddToInvoiceDet.
                newTotal = form.invoice.totValue;
                oldValue = newTotal + discountValue;
                if (newTotal <= 0)
                    fraction = 0;
                else
                    fraction = oldValue / newTotal;
        
                foreach (var det in form.invoice.InvoiceDetailList)
                    det.Price *= fraction;
            }
        }

        static async Task LoadTaxesDataSource(Orders24 form)
        {
            form.cmb_TaxType.DataSource = Taxes.AllTaxes(true, form.DB24.cmd24);
            form.cmb_TaxType.DisplayMember = "TaxString";
        }
        /// <summary>
        /// An entry with TaxId −1 clears the account text and title, but its TaxValue is still
        /// copied into the value box. lbl_AccTax keeps the raw AccountId, and txt_TaxAcc shows the
        /// looked-up account string.
        /// </summary>
        public static async Task LoadTaxes(Orders24 form)
        {
            Taxes tax = (Taxes)form.cmb_TaxType.SelectedValue;
            form.lbl_AccTax.Text = tax.AccountId;

            if (tax.TaxId != -1)
                form.txt_TaxAcc.Text = Classes.Accounts.RetreiveAccountString(tax.AccountId, form.DB24.cmd24);
            else
                form.txt_TaxAcc.Text = "";

            if (tax.TaxId != -1)
                form.L_TaxTitle.Text = Functions.getLangStr(tax.TaxType.ToString());
            else
                form.L_TaxTitle.Text = "";

            form.txt_TaxValue.Text = tax.TaxValue.ToString();
        }


        static async Task LoadDiscountsDataSource(Orders24 form)
        {
            form.cmb_DiscType.DataSource = Discounts.AllDiscounts(true, form.DB24.cmd24);
            form.cmb_DiscType.DisplayMember = "DiscountString";
        }
        /// <summary>
        /// Sell and return-sell operations use the discount's sell account, and all others use its
        /// buy account. The account lookup reads the label that was just set. A percentage discount
        /// makes the value box read-only, so only fixed amounts are editable.
        /// </summary>
        public static async Task LoadDiscounts(Orders24 form)
        {
            Discounts disc = (Discounts)form.cmb_DiscType.SelectedValue;

            if (form.opType == Global24.OpType.Sell || form.opType == Global24.OpType.ReturnSell)
                form.lbl_AccDisc.Text = disc.SellAccountId;
            else
                form.lbl_AccDisc.Text = disc.BuyAccountId;

            if (disc.DiscountId != -1)
                form.txt_DiscAcc.Text = Classes.Accounts.RetreiveAccountString(form.lbl_AccDisc.Text, form.DB24.cmd24);
            else
                form.txt_DiscAcc.Text = "";

            if (disc.DiscountId != -1)
                form.L_DiscTitle.Text = Functions.getLangStr(disc.DiscountType.ToString());
            else
                form.L_DiscTitle.Text = "";

            form.txt_DiscValue.Text = disc.DiscountValue.ToString();

            if (disc.DiscountValue.Contains("%"))
                form.txt_DiscValue.ReadOnly = true;
            else
                form.txt_DiscValue.ReadOnly = false;
        }

        /// <summary>
        /// txt_TAmount on entry is the pre-discount total and is saved in txt_TTaxDisc. The
        /// discount is applied first, then the tax on the discounted total. For example, TAmount
        /// 200 with "10%" gives DiscValue 20, TDisc 20.00 and TAmount 180.00.
        /// </summary>
        public static async Task CalculateTaxDiscount(Orders24 form)
        {
            if (form.formType != Global24.FormType.Invoice)
                return;

            if (form.cmb_TaxType.SelectedValue == null && form.cmb_DiscType.SelectedValue == null)
                return;

            Discounts disc = (Discounts)form.cmb_DiscType.SelectedValue;
            double total = Double.Parse(form.txt_TAmount.Text);

            form.txt_TTaxDisc.Text = form.txt_TAmount.Text;

            if (disc != null && disc.DiscountId > 0)
            {
                double DiscValue;
                if (!double.TryParse(form.txt_DiscValue.Text, out DiscValue))
                {
                    try
                    {
                        DiscValue = double.Parse(form.txt_DiscValue.Text.Replace("%", "").Trim()) * total / 100;
                    }
                    catch
                    {
                        DiscValue = 0;
                    }
                }
                // When the discount exceeds the total, an error is shown, the text is set to
                // "100%", and the method returns with the tax fields untouched.
                if (DiscValue > total)
                {
                    Global24.Messages.ShowError(form, "قيمة الخصم اكبر من الحد المسموح به!");
                    form.txt_DiscValue.Text = "100%";
                    return;
                }
                if (total - DiscValue < 0)
                    DiscValue = 0;
                total = total - DiscValue;

                // Every discount type takes the same branch here. The types only differ in
                // AddToInvoiceDet.
                switch (disc.DiscountType)
                {
                    case Discounts.Type.accDiscountsInclusive:
                    case Discounts.Type.accDiscountsExclusive:
                    default:
                        form.txt_TDisc.Text = DiscValue.ToString("0.00");
                        form.txt_TAmount.Text = (double.Parse(form.txt_TTaxDisc.Text) - DiscValue).ToString("0.00");
                        break;
                }
            }
            else
            {
                form.txt_TDisc.Text = "0.0";
                form.txt_TAmount.Text = form.txt_TTaxDisc.Text;
            }

            if (double.Parse(form.txt_TAmount.Text) < 0)
                return;

            Taxes tax = (Taxes)form.cmb_TaxType.SelectedValue;
            if (tax != null && tax.TaxId > 0)
            {
                double taxValue = 0;
                switch (tax.TaxType)
                {
                    case Taxes.Type.accTaxesInclusive:
                    case Taxes.Type.ItemCostInclusive:
                        // A plain number is the tax amount itself. A percentage is extracted from
                        // the already-inclusive amount, so 180 with "20%" gives 180 − 18000/120 =
                        // 30.
                        if (double.TryParse(form.txt_TaxValue.Text, out taxValue))
                            form.txt_TTax.Text = taxValue.ToString("0.00");
                        else
                            form.txt_TTax.Text = (double.Parse(form.txt_TAmount.Text) - ((double.Parse(form.txt_TAmount.Text) * 100) / (100 + double.Parse(form.txt_TaxValue.Text.Replace("%", "").Trim())))).ToString("0.00");

                        // TTaxDisc becomes the base before tax and discount, so 180 − 30 + 20 =
                        // 170. TAmount stays unchanged because the tax is already inside it.
                        form.txt_TTaxDisc.Text = (double.Parse(form.txt_TAmount.Text) - double.Parse(form.txt_TTax.Text) + double.Parse(form.txt_TDisc.Text)).ToString("0.00");
                        break;
                    case Taxes.Type.accTaxesExclusive:
                    case Taxes.Type.ItemCostExclusive:
                        // A percentage is taken of the discounted total and added on top, so 180
                        // with "10%" gives 18 and TAmount 198. Empty text leaves taxValue at 0,
                        // and a plain number is used as is.
                        if (form.txt_TaxValue.Text != "" && !double.TryParse(form.txt_TaxValue.Text, out taxValue))
                            taxValue = double.Parse(form.txt_TaxValue.Text.Replace("%", "").Trim()) * total / 100;

                        form.txt_TTax.Text = taxValue.ToString("0.00");
                        form.txt_TAmount.Text = (taxValue + double.Parse(form.txt_TAmount.Text)).ToString("0.00");
                        break;
                }
            }
            else
            {
                form.txt_TTax.Text = "0.0";
            }
        }

        /// <summary>
        /// Folds item-cost discounts and taxes into each detail Price and zeroes the matching out
        /// value so it is not booked again as a separate amount. It returns false when a parse or
        /// lookup inside the try throws. The first two parses sit outside the try, so their errors
        /// reach the caller.
        /// </summary>
        public static bool AddToInvoiceDet(Orders24 form, out double taxValue, out double discountValue)
        {
            taxValue = double.Parse(form.txt_TTax.Text);
            discountValue = double.Parse(form.txt_TDisc.Text);

            try
            {
                //--Distributing TDisc proportion of prices in InvoicesDet Price and setting DiscValue to Zero

                double fraction = (double.Parse(form.txt_TTaxDisc.Text) - discountValue) / double.Parse(form.txt_TTaxDisc.Text);
                Discounts disc = (Discounts)form.cmb_DiscType.SelectedValue;
                // fraction is (TTaxDisc − TDisc)/TTaxDisc, so 200 and 20 give 0.9. Rows with an
                // InvCost lose only InvCost × (1 − fraction), so an InvCost of 50 lowers the price
                // by 5. Other rows are scaled whole.
                if (disc.DiscountId > 0 && disc.DiscountType == Discounts.Type.ItemCostExclusive)
                {
                    foreach (var det in form.invoice.InvoiceDetailList)
                    {
                        if (!string.IsNullOrWhiteSpace(det.InvCost) && det.InvCost != "0")
                            det.Price -= double.Parse(det.InvCost) - (double.Parse(det.InvCost) * fraction);
                        else
                        {
                            det.Price *= fraction;
                        }
                    }
                    discountValue = 0;
                }

                //--Distributing the rest as fraction as Original and setting TaxItemCost = 0
                fraction = (double.Parse(form.txt_TTaxDisc.Text) - double.Parse(form.txt_TDisc.Text) + taxValue) / (double.Parse(form.txt_TTaxDisc.Text) - double.Parse(form.txt_TDisc.Text));
                // The tax fraction is (TTaxDisc − TDisc + tax)/(TTaxDisc − TDisc), so 200, 20 and
                // 18 give 198/180 = 1.1. A zero base would divide by zero, so after the warning
                // fraction is set to 0.
                if (double.Parse(form.txt_TTaxDisc.Text) - double.Parse(form.txt_TDisc.Text) == 0)
                {
                    Global24.Messages.Show(form, "قد يحدث مشكلة عندما يكون مجموع صافي السعر = 0");
                    fraction = 0.0;
                }
                Taxes tax = (Taxes)form.cmb_TaxType.SelectedValue;
                if (form.invoice.TaxId > 0)
                {
                    // Item-cost exclusive tax is pushed into prices, with InvCost rows gaining
                    // InvCost × (fraction − 1), so taxValue is zeroed. Item-cost inclusive tax is
                    // already in the prices and is zeroed as well.
                    if (tax.TaxType == Taxes.Type.ItemCostExclusive)
                    {
                        foreach (var det in form.invoice.InvoiceDetailList)
                            if (!string.IsNullOrWhiteSpace(det.InvCost) && det.InvCost != "0")
                                det.Price += (double.Parse(det.InvCost) * fraction) - double.Parse(det.InvCost);
                            else
                            {
                                det.Price *= fraction;
                            }

                        taxValue = 0;
                    }
                    if (tax.TaxType == Taxes.Type.ItemCostInclusive)
                        taxValue = 0;

                }

                // TaxTypeChk is −1 when the invoice has no tax. Otherwise it is the numeric enum
                // value of the stored tax's type, compared below with 1 and 3.
                double TaxTypeChk = 0;
                if (form.invoice.TaxId == 0)
                    TaxTypeChk = -1;
                else
                    TaxTypeChk = (double)Taxes.retreiveTax(form.invoice.TaxId).TaxType;

                // Under these conditions the returned discountValue is scaled by the tax fraction
                // computed above.
                if (form.invoice.DiscountId > 0 && disc.DiscountType == Discounts.Type.ItemCostExclusive && (TaxTypeChk == 1 || TaxTypeChk == (double)3) && fraction != 0.0)
                {
                    discountValue = discountValue * fraction;
                }
            }
            catch { return false; }
            return true;
        }
    }
}
