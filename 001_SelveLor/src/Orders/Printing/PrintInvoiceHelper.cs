using System;
using SelveLor.Orders;

namespace SelveLor.Orders.Printing
{
    /// <summary>
    /// Prints a saved invoice without showing it, through the invoice's own print path: the invoice
    /// screen opens it, loads its lines and prints its report straight to the invoices' printer
    /// (ConfigFiles/PrinterName.txt, or "Printer1"), as its print button does with printRightAway.
    /// </summary>
    public class PrintInvoiceHelper
    {
        /// <summary>True once the invoice's report went to the printer; false when the invoice is not saved or printing failed.</summary>
        public bool PrintInvoice(Classes.Invoices invoice)
        {
            if (invoice == null || invoice.InvoiceId <= 0) return false;
            // The screen names the tab and the title that the user is on; they keep their own names.
            System.Windows.Forms.TabPage tab = Welcome.StartForm.myHome?.tabControl1.SelectedTab;
            string tabText = tab?.Text, title = Welcome.StartForm.myHome?.lbl_Title.Text;
            try
            {
                using (OrdersByHandExperiment form = new OrdersByHandExperiment((int)invoice.InvoiceId, true, 0))
                {
                    if (form.invoice == null) return false;
                    // The lines, that the screen loads on its timer once it shows.
                    form.timer2_Tick(null, null);
                    form.printRightAway = true;
                    form.btnInvoiceReport_Click(form.btn_InvoiceReport, EventArgs.Empty);
                    // The print path clears the flag once the report went to the printer.
                    return !form.printRightAway;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (tab != null) tab.Text = tabText;
                if (title != null) Welcome.StartForm.myHome.lbl_Title.Text = title;
            }
        }
    }
}
