/*
 * Lists each sale invoice that HesbaAllInvoices returns for the chosen item, with the item's
 * quantity and value in it, and shows their totals in the label. The list is rebuilt whenever the
 * item label changes and when the show button is pressed.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Items.ItemHesba
{
    /// <summary>
    /// The sales of a produce-market item (الحسبة, MainForm's "ItemsHesbaAccountsInvoice"): every sale
    /// invoice of the item (Invoices.HesbaAllInvoices), to whom it was sold, the item's quantity and
    /// value in it, with their totals.
    /// </summary>
    public class HesbaAccountsInvoice : Style.PlainScreen
    {
        readonly Label lbl_ItemId;

        public HesbaAccountsInvoice() : base("", 1)
        {
            lbl_ItemId = Account("Item", "الصنف", "item");
            Field("", lbl_Total, 2);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            BackButton(Global.Functions.getLangStr("Back", ""));
            lbl_ItemId.TextChanged += (s, e) => ShowRows();
        }

        void ShowRows()
        {
            DataTable dt = new DataTable();
            foreach (string c in new[] { "رقم الفاتورة", "التاريخ", "الحساب", "الكمية", "القيمة" }) dt.Columns.Add(c);
            double quantity = 0, value = 0;
            foreach (Invoices invoice in Invoices.HesbaAllInvoices(lbl_ItemId.Text))
            {
                var lines = invoice.InvoiceDetailList.Where(d => d.theItemId == lbl_ItemId.Text).ToList();
                // Only the item's own lines count. The quantity is the absolute value of their
                // sum, and the value sums absolute quantity times price line by line, so stored
                // signs never make the figures negative. For example, lines of −3 at 5 and −2 at 4
                // give quantity 5 and value 23.
                double q = Math.Abs(lines.Sum(d => d.Quantity)), v = lines.Sum(d => Math.Abs(d.Quantity) * d.Price);
                quantity += q;
                value += v;
                dt.Rows.Add(invoice.InvoiceId, invoice.InvoiceDate.ToString("yyyy-MM-dd"), Classes.Accounts.RetreiveAccountString(invoice.theAccountId), Math.Round(q, 3), Math.Round(v, 2));
            }
            dgv.DataSource = dt;
            lbl_Total.Text = "الكمية: " + Math.Round(quantity, 3) + "    القيمة: " + Math.Round(value, 2);
        }
    }
}
