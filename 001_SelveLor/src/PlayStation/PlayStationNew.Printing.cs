/*
 * Printing for the PlayStation session form. The kitchen tickets, the customer's bill and the
 * returned-food tickets are all built as four-column tables (C1 to C4: quantity, name, price,
 * amount) by Ticket. Each table is rendered through the embedded TouchOrderNewReport.rdlc report
 * to a printer given by name. Print shows any failure in the status bar instead of throwing, so
 * one failing printer does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.PlayStation
{
    public partial class PlayStationNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// After a save: the kitchen gets, on the printer that each item names (its raf column),
        /// the food lines that it has not had yet, which are then marked as sent (red, and in their
        /// "printed" cell, which the next save keeps); the customer's bill (time, food, payments
        /// and what remains) goes to the receipt printer.
        /// </summary>
        private void Btn_Print_Click(object sender, EventArgs e)
        {
            if (invoice == null) return;
            Dictionary<string, DataTable> kitchen = new Dictionary<string, DataTable>();
            DataTable bill = Ticket();
            // Time rows drawn black and rows with an empty total are left off the bill.
            foreach (DataGridViewRow r in dgv_Time.Rows)
                if (r.DefaultCellStyle.BackColor != Color.Black && Convert.ToString(r.Cells["المجموع"].Value) != "")
                    bill.Rows.Add("", "الوقت " + r.Cells["start"].Value, r.Cells["cost"].Value, r.Cells["المجموع"].Value);
            List<string> sent = new List<string>();
            foreach (DataGridViewRow r in dgv_Foods.Rows)
            {
                if (Convert.ToString(r.Cells["itemid"].Value) == "") continue;
                // The "0" prefix lets empty cells count as 0. Quantity 2 at price 7.5 prints "x2"
                // and an amount of "15.0".
                double quantity = double.Parse("0" + r.Cells["العدد"].Value), price = double.Parse("0" + r.Cells["السعر"].Value);
                bill.Rows.Add("x" + quantity, r.Cells["الصنف"].Value, price, (quantity * price).ToString("0.0"));
                // Rows already red were sent before, so they appear on the bill again but not on
                // the kitchen tickets.
                if (r.DefaultCellStyle.BackColor == Color.Red) continue;
                // The raf cell may name several printers, so "1,2" puts the line on the tickets
                // for printer "1" and printer "2". Blank names are skipped.
                foreach (string printer in Convert.ToString(r.Cells["raf"].Value).Split(','))
                {
                    if (printer.Trim() == "") continue;
                    // Each printer's ticket is created when its first item arrives.
                    if (!kitchen.ContainsKey(printer)) kitchen.Add(printer, Ticket());
                    kitchen[printer].Rows.Add("x" + quantity, r.Cells["الصنف"].Value, "", "");
                }
                sent.Add(Convert.ToString(r.Cells["DetIdd"].Value));
                r.Cells["printed"].Value = 1;
                r.DefaultCellStyle.BackColor = r.DefaultCellStyle.SelectionBackColor = Color.Red;
            }
            foreach (var k in kitchen)
                Print(k.Value, k.Key, "المطبخ", "");
            // Only rows with a DetIdd get Col4 set to 1 in invoicesdet. Rows without one carry the
            // mark in the grid alone. The id is escaped with MySqlHelper before it is placed in
            // the condition.
            foreach (string detId in sent.Where(d => d != ""))
                Functions.setval(MySQLClass.cmd1, "Col4", "1", "invoicesdet", "theInvoiceId = '" + invoice.InvoiceId + "' AND DetId = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(detId) + "'");
            bill.Rows.Add("", "الدفعات", "", txt_TotMoney.Text);
            bill.Rows.Add("", "الخصم", "", txt_Discount.Text);
            // The receipt printer is named in ConfigFiles/PrinterName.txt when that file exists,
            // and is "Printer1" otherwise.
            Print(bill, File.Exists("ConfigFiles/PrinterName.txt") ? File.ReadAllText("ConfigFiles/PrinterName.txt").Trim() : "Printer1", LTables.Text, LTOTALCOSTS.Text);
        }

        /// <summary>The kitchen tickets of the food that was taken back: each printer gets the items that it had had.</summary>
        private void PrintRetured()
        {
            foreach (var k in DicInvoiceReturned)
            {
                if (k.Key.Trim() == "") continue;
                DataTable data = Ticket();
                // Distinct prints an item once, with its quantity taken from DicQuantReturned, or
                // 0 if the item is missing there.
                foreach (string itemId in k.Value.Distinct())
                    data.Rows.Add("x" + (DicQuantReturned.ContainsKey(itemId) ? DicQuantReturned[itemId] : 0), Classes.Items.retreiveItemString(itemId), "", "");
                Print(data, k.Key, "مرتجع", "");
            }
        }

        static DataTable Ticket()
        {
            DataTable data = new DataTable();
            foreach (string c in new[] { "C1", "C2", "C3", "C4" }) data.Columns.Add(c);
            return data;
        }

        void Print(DataTable data, string printer, string title, string total)
        {
            // The counter parameter joins the current time in the file-date format with theId, and
            // the note box goes on every ticket.
            LocalReport report = new LocalReport { ReportEmbeddedResource = "SelveLor.Reports.TouchOrderNewReport.rdlc", DisplayName = title };
            report.DataSources.Add(new ReportDataSource("DS", data));
            report.SetParameters(new List<ReportParameter> {
                new ReportParameter("InOutTitle", title), new ReportParameter("AccStr", txt_ScreenName.Text),
                new ReportParameter("DateTimeCounter", DateTime.Now.ToString(Welcome.Globals.GlobalVars.DateTimeFileFormat) + "-" + theId),
                new ReportParameter("Total", total), new ReportParameter("Note", txt_Note.Text), new ReportParameter("Footer", "") });
            try
            {
                new Printer().Print(report, printer, "");
            }
            catch (Exception ex)
            {
                // The error message shows for 2000 over the bottom of P_Time_Foods_Money, and
                // printing goes on.
                ControlsStyle.StatusBarStyle(PP, ex.Message, true, P_Time_Foods_Money.Left, P_Time_Foods_Money.Width, 60, P_Time_Foods_Money.Bottom - 60, 2000);
            }
        }
    }
}
