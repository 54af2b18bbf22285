/*
 * Shows the cost links of one invoice in two grids on panel PP. The number in the box, or the one
 * passed in, is parsed and its invoice type looked up, and ShowLinks uses that type to pick which
 * CostLinking queries fill the upper grid and its total. Only a "Buy" invoice shows the lower grid
 * with the value not yet sold; any type other than "Sell" or "ReturnSell" runs the same purchase
 * queries, but with the lower grid hidden. Pressing Enter in the box calls ShowLinks, and
 * ShowBackButtons is given ShowLinks as well.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Style;

namespace SelveLor.Forms24
{
    /// <summary>
    /// The cost links of a 2024 invoice (table CostLinking, Classes.CostLinking), as MainForm opens
    /// it for "CostLinking" + the invoice's number: for a sale, the buy invoices it took its items
    /// from with its profit; for a return of a sale, the sales it returns; for a purchase, the sales
    /// that took its items with their profit, and what of it is not sold yet; with their totals.
    /// </summary>
    public class CostLinkingForm : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public readonly TextBox txt_InvoiceId = new TextBox { Name = "txt_InvoiceId", Bounds = new Rectangle(690, 27, 150, 25) };
        public readonly Label lbl_Invoice = new Label { Name = "lbl_Invoice", Bounds = new Rectangle(300, 27, 380, 25), ForeColor = Color.White };
        public readonly DataGridView dgv = new DataGridView { Name = "dgv", Bounds = new Rectangle(20, 110, 850, 200) };
        public readonly DataGridView dgv_Left = new DataGridView { Name = "dgv_Left", Bounds = new Rectangle(20, 345, 850, 135) };
        public readonly Label lbl_Total = new Label { Name = "lbl_Total", Bounds = new Rectangle(20, 312, 850, 30), ForeColor = Color.White };
        public readonly Label lbl_LeftTotal = new Label { Name = "lbl_LeftTotal", Bounds = new Rectangle(20, 482, 500, 30), ForeColor = Color.White };

        public CostLinkingForm(string invoiceId)
        {
            Panel P1 = ControlsStyle.TitledPanel(PP, "ربط التكاليف", 60, dgv, lbl_Total, dgv_Left, lbl_LeftTotal);
            P1.Controls.AddRange(new Control[] { new Label { Text = "رقم الفاتورة", Bounds = new Rectangle(690, 3, 150, 22), ForeColor = Color.White }, txt_InvoiceId, lbl_Invoice });
            ControlsStyle.FormatDgv(dgv, false, false, false, true);
            ControlsStyle.FormatDgv(dgv_Left, false, false, false, true);
            ControlsStyle.ShowBackButtons(PP, ShowLinks);
            txt_InvoiceId.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) ShowLinks(); };
            txt_InvoiceId.Text = invoiceId;
            // An empty number shows nothing at first; any other text is looked up at once.
            if (invoiceId != "") ShowLinks();
        }

        public void ShowLinks()
        {
            long id;
            // Text that does not parse, or a number of 0 or below, leaves id at 0 and skips the
            // lookup, so e.g. "abc" reports the invoice as missing.
            long.TryParse(txt_InvoiceId.Text.Trim(), out id);
            string type = id > 0 ? Invoices.retreiveInvoiceType(id.ToString()) : "";
            // Both grids and both totals are cleared first, so a failed lookup leaves no rows from
            // the previous invoice.
            dgv.DataSource = dgv_Left.DataSource = null;
            lbl_Total.Text = lbl_LeftTotal.Text = "";
            dgv_Left.Visible = type == "Buy";
            if (string.IsNullOrWhiteSpace(type))
            {
                lbl_Invoice.Text = "الفاتورة غير موجودة";
                return;
            }
            string invoice = id.ToString();
            // The caption joins the translated type with the name of the invoice's account.
            lbl_Invoice.Text = Functions.getLangStr(type) + " - " + Classes.Accounts.RetreiveAccountString(Functions.GetVal("theAccountId", "invoices", "invoiceid", invoice));
            if (type == "Sell")
                Show(CostLinking.RetrieveSellProfit(invoice), "الربح", CostLinking.RetrieveSellProfitSum(invoice));
            else if (type == "ReturnSell")
                Show(CostLinking.RetrieveSellForRSell(invoice), "الربح", CostLinking.RetrieveSellForRSellSum(invoice));
            else
            {
                // For a purchase, the upper grid lists the sales linked to it, hence OpType.Sell.
                Show(CostLinking.RetrieveCostLinkingProfit(invoice, OpType.Sell), "الربح", CostLinking.RetrieveCostLinkingProfitSum(invoice, OpType.Sell));
                dgv_Left.DataSource = CostLinking.RetrieveCostNotLinkingBuy(invoice);
                // The unsold value is rounded to two places, e.g. 1234.567 shows as 1234.57.
                lbl_LeftTotal.Text = "قيمة غير المباع: " + Math.Round(CostLinking.RetrieveCostNotLinkingBuySum(invoice), 2);
            }
        }

        void Show(DataTable rows, string caption, double total)
        {
            dgv.DataSource = rows;
            // Only the InvId column gets a new header; the other columns keep the names the query
            // gave them.
            if (dgv.Columns.Contains("InvId")) dgv.Columns["InvId"].HeaderText = "رقم الفاتورة";
            lbl_Total.Text = caption + ": " + Math.Round(total, 2);
        }
    }
}
