using System.Threading.Tasks;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Itqan2024.Global24;
using SelveLor.Style;

namespace SelveLor.Itqan2024.Helper24.Helpers
{
    /// <summary>
    /// Closing of a 2024 invoice (table InvoiceClosed): a closed invoice takes no more changes
    /// (its save button and account boxes go), and its screen shows it closed.
    /// </summary>
    public class InvoiceCloseFun
    {
        readonly Orders24 form;
        public InvoiceClosed invoiceClosed;

        public InvoiceCloseFun(Orders24 form)
        {
            this.form = form;
        }

        public static bool IsInvoiceClosed(Orders24 form)
        {
            return form.formType == FormType.Invoice && form.invoiceCloseFun?.invoiceClosed != null && form.invoiceCloseFun.invoiceClosed.IsClosed;
        }

        public async Task LoadInvoiceClosed()
        {
            invoiceClosed = form.invoice == null || form.invoice.InvoiceId == 0 ? null
                : await InvoiceClosed.RetrieveInvoiceClosedAsync(form.invoice.InvoiceId.ToString(), form.DB24.cmd24);
        }

        /// <summary>
        /// Asks, then closes the saved invoice: its costs are linked (CostLinkingHelper.DoCostLinking,
        /// the entry point of closing an invoice), it is marked closed and its voucher takes their cost. Returns whether it is closed.
        /// </summary>
        public async Task<bool> CloseInvoice()
        {
            if (form.formType != FormType.Invoice || form.invoice == null || form.invoice.InvoiceId == 0)
                return false;
            if (BeautifulDialog.Show("تأكيد !", "إغلاق الفاتورة؟", DialogType.Warning, true, RightToLeft.Yes) != true)
                return false;
            var linked = await Classes.Helper.CostLinkingHelper.DoCostLinking(form.invoice, form.DB24.cmd24);
            await LoadInvoiceClosed();
            if (linked.Success != true || invoiceClosed == null || !invoiceClosed.IsClosed)
            {
                Messages.ShowError(form, "أعد المحاولة");
                return false;
            }
            // The voucher is built again as a closed invoice's (MoneyHelper), with the cost that closing linked
            // and the invoice's tax and discount, as its save works them out.
            form.totalCost = linked.totalCost;
            TaxDiscClass.AddToInvoiceDet(form, out form.taxValue, out form.discountValue);
            if (await MoneyHelper.PutMoneyData(form, form.money.MoneyUserId))
                form.money.Update(form.DB24.cmd24, "money", "moneydet");
            await StyleAndDefault.InvoiceClosedStyle(form);
            return true;
        }
    }
}
