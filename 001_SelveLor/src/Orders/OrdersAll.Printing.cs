/*
 * Builds and shows the invoice or order report for the rows listed in the form's grid, in the
 * report viewer. dgv_Print picks a report by two things: the isInvoice flag and the print mode
 * Det. It then fills one DataTable, InvoicesAll, either from the grid rows or from the Invoices
 * and Orders query helpers, and collects report parameters along the way. Each branch either
 * returns early with a status message or falls through to a shared tail. That tail binds the table
 * as data source "DS", adds the common title, date, image and total parameters, and refreshes the
 * viewer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Welcome.Globals;
using System.IO;
using SelveLor.Global;
using SelveLor.Style;
using System.Data;
using System.Drawing;
using Microsoft.Reporting.WinForms;
using System.Text;
using System.Linq;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using System.Speech.Recognition;

namespace SelveLor.Orders
{
    public partial class OrdersAll : Form
    {
        /// <summary>
        /// Det selects the print mode. Invoices use 1 to 5 and 7, and orders use 1 to 5. The same
        /// number means different reports in the two branches.
        /// </summary>
        private void dgv_Print(int Det)
        {
            string noHeader = "";
            // When ConfigFiles/NoHeader.txt exists, every embedded report name built with noHeader
            // gets "-NoHeader" before ".rdlc". For example, OrderAll.rdlc becomes
            // OrderAll-NoHeader.rdlc.
            if (File.Exists("ConfigFiles//NoHeader.txt")) noHeader = "-NoHeader";
            Report_InvoiceAll.BringToFront();
            Panel_Search.Visible = false;
            Panel_Print.Visible = false;
            int CountRow = dgv.Rows.Count;
            // Invoice mode 4 is let through with an empty grid because it fills its table from the
            // Invoices queries rather than from the grid rows. An empty grid stops every other
            // mode here.
            if (CountRow <= 0 && Det != 4)
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("NoResults"), true, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000);
                return;
            }

            // firstMonth is set here and adjusted in the swap below, but nothing later in this
            // method reads it.
            int firstMonth = date1.Value.Date.Month;
            string date1Str = date1.Value.Date.ToString(GlobalVars.DateOnlyFormat) + " 00:00:00";
            string date2Str = date2.Value.Date.ToString(GlobalVars.DateOnlyFormat) + " 23:59:59";

            // When the pickers are reversed, the two dates are swapped and the strings rebuilt, so the
            // start keeps " 00:00:00" and the end keeps " 23:59:59". For example, 2024-05-10 to 2024-05-01
            // becomes 2024-05-01 00:00:00 to 2024-05-10 23:59:59. firstMonth follows the earlier
            // date.
            if (date1.Value.Date > date2.Value.Date)
            {
                firstMonth = date2.Value.Date.Month;
                var tempDate = date1.Value.Date;
                date1Str = date2.Value.Date.ToString(GlobalVars.DateOnlyFormat) + " 00:00:00";
                date2Str = tempDate.ToString(GlobalVars.DateOnlyFormat) + " 23:59:59";
            }
            // Nine text columns C1..C9 are the base layout the reports bind to. Some branches add
            // more columns or replace the table outright.
            DataTable InvoicesAll = new DataTable();
            for (int i = 1; i <= 9; i++)
                InvoicesAll.Columns.Add($"C{i}");

            // These two tables get columns and rows only in the invoice mode 4 gas branch.
            // Otherwise they are still bound as DS1 and DS2 for invoice mode 4.
            DataTable ChequesTable = new DataTable();
            DataTable DebStack = new DataTable();
            Report_InvoiceAll.Reset();
            var parameters = new List<ReportParameter>();
            // Totals ends up in the D_SumAll parameter. Depending on the branch, it is either
            // summed from grid cells or returned by a query helper.
            double Totals = 0;
            string reportHeader = "كشف الفواتير";

            string s_invoiceType = "";
            // Maps the show-type combo's Tag to the invoice type string passed to the query
            // helpers. Tags 1 and 6 both map to "Buy", and 7 to 9 map to "Ready". Any other tag
            // leaves an empty string.
            switch (cmb_ShowType.Tag.ToString().Trim())
            {
                case "1":
                case "6":
                    s_invoiceType = "Buy";
                    break;
                case "2":
                    s_invoiceType = "Sell";
                    break;
                case "3":
                    s_invoiceType = "Machine";
                    break;
                case "4":
                    s_invoiceType = "ReturnBuy";
                    break;
                case "5":
                    s_invoiceType = "ReturnSell";
                    break;
                case "7":
                case "8":
                case "9":
                    s_invoiceType = "Ready";
                    break;
            }

            if (isInvoice)
            {
                // The "Ready" types print with the InvoiceReady layout whatever Det is.
                if (s_invoiceType == "Ready")
                    Report_InvoiceAll.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.InvoiceReady" + noHeader + ".rdlc";
                else
                {
                    // With useNewReport, the file-based InvoiceAll.rdlc layout is used. Its
                    // columns are set at runtime from the grid's current column order, visibility
                    // and widths, instead of using a fixed embedded layout.
                    if (useNewReport)
                    {
                        var rep = new Welcome.Globals.ReportMethods(@"SystemFiles/Reports/InvoiceAll.rdlc");
                        var cols = new List<object>();
                        var indexes = new List<int>();
                        // For each display position i, this finds the grid column index j shown at
                        // that position. indexes then lists the column indexes in the order the
                        // user sees them.
                        for (var i = 0; i < dgv.Columns.Count; i++)
                        {
                            for (var j = 0; i < dgv.Columns.Count; j++)
                            {
                                if (dgv.Columns[j].DisplayIndex == i)
                                {
                                    indexes.Add(j);
                                    break;
                                }
                            }
                        }
                        // Each visible column adds a triple to cols: header text, bound field
                        // name, and width. For example, grid column index 2, shown first with
                        // header "Total" and width 80, adds "Total", "C3", 80. Field names are the
                        // column index plus one, so they line up with InvoicesAll's C-columns.
                        foreach (var col in indexes)
                        {
                            if (!dgv.Columns[col].Visible)
                                continue;
                            cols.Add(dgv.Columns[col].HeaderText);
                            cols.Add("C" + (col + 1));
                            cols.Add((dgv.Columns[col].Visible ? 1 : 0) * dgv.Columns[col].Width);
                        }
                        rep.SetColumns(cols.ToArray());
                        Report_InvoiceAll.LocalReport.ReportPath = @"SystemFiles/Reports/InvoiceAll.rdlc";
                    }
                    else
                        Report_InvoiceAll.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.InvoiceAll" + noHeader + ".rdlc";
                }
                // From here on, each invoice mode fills InvoicesAll, and some also set their own
                // report and extra parameters.
                switch (Det)
                {
                    case 1:
                        // The new layout copies every grid cell of each row in grid column order.
                        // This matches the C(index+1) field names set above.
                        if (useNewReport)
                        {
                            for (int i = 0; i < CountRow; i++)
                            {
                                // A value in grid column 3 that starts with "*" still goes into
                                // the report, but it is left out of the total. Any other value
                                // must parse as a double.
                                if (!dgv.Rows[i].Cells[3].Value.ToString().StartsWith("*")) Totals += double.Parse(dgv.Rows[i].Cells[3].Value.ToString());
                                var row = new List<object>();
                                for (int j = 0; j < dgv.Columns.Count; j++)
                                {
                                    row.Add(dgv.Rows[i].Cells[j].Value.ToString());
                                }
                                InvoicesAll.Rows.Add(row.ToArray());
                            }
                        }
                        else
                        {
                            for (int i = 0; i < CountRow; i++)
                            {
                                if (!dgv.Rows[i].Cells[3].Value.ToString().StartsWith("*")) Totals += double.Parse(dgv.Rows[i].Cells[3].Value.ToString());
                                // The embedded layout takes a fixed selection: grid columns 1, 3,
                                // 4, 5 and 6, then the literal "2", then column 0, into C1..C7.
                                InvoicesAll.Rows.Add(dgv.Rows[i].Cells[1].Value.ToString(), dgv.Rows[i].Cells[3].Value.ToString(), dgv.Rows[i].Cells[4].Value.ToString(), dgv.Rows[i].Cells[5].Value.ToString(), dgv.Rows[i].Cells[6].Value.ToString(), "2", dgv.Rows[i].Cells[0].Value.ToString());
                            }
                        }
                        break;
                    case 2:
                        // Empty account and project labels are sent as "0". The helper fills
                        // InvoicesAll with detail rows and returns the total.
                        Totals = Invoices.AddInvoicesDetailsToReport(date1Str, date2Str, InvoicesAll, lbl_AccId.Text == "" ? "0" : lbl_AccId.Text, txt_manualId.Text.Trim(), lbl_ProjectId.Text == "" ? "0" : lbl_ProjectId.Text, txt_itemStr.Text, s_invoiceType);
                        break;
                    case 3:
                        // With grid rows selected, invoice mode 3 prints a collection report for
                        // those invoices. With none selected, it prints a detail report over the
                        // date range.
                        if (dgv.SelectedRows.Count > 0)
                        {
                            string invsStr = "";
                            foreach (DataGridViewRow row in dgv.SelectedRows)
                            {
                                // Builds a quoted, comma-separated list of invoice numbers from
                                // cell 0. For example, rows 12 and 15 give "'12','15',", and the
                                // trailing comma is cut below.
                                invsStr += "'" + row.Cells[0].Value.ToString() + "',";
                            }

                            if (string.IsNullOrWhiteSpace(invsStr))
                            {
                                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("NoResults"), true, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000);
                                return;
                            }
                            invsStr = invsStr.Substring(0, invsStr.Length - 1);
                            Report_InvoiceAll.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.CollectionReport" + noHeader + ".rdlc";
                            // The grouping helper fills InvoicesAll. An empty result ends the
                            // print with the no-results message.
                            Invoices.GroupByQuantityReport(date1Str, date2Str, InvoicesAll, invsStr);
                            if (InvoicesAll.Rows.Count == 0)
                            {
                                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("NoResults"), true, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000);
                                return;
                            }

                            reportHeader = "تقرير تجميع";
                            // The collection report's captions are passed as fixed Arabic strings
                            // rather than through getLangStr.
                            parameters.Add(new ReportParameter("langPage", "الصفحة"));
                            parameters.Add(new ReportParameter("langFrom", "من"));
                            parameters.Add(new ReportParameter("langBarCode", "باركود"));
                            parameters.Add(new ReportParameter("langItemName", "اسم الصنف"));
                            parameters.Add(new ReportParameter("langAmount", "الكمية"));
                            parameters.Add(new ReportParameter("langTotalWeight", "الوزن"));
                            parameters.Add(new ReportParameter("time", DateTime.Now.ToString(GlobalVars.DateTimeFormat)));

                        }
                        else
                        {
                            // The system option "Order-Shoes-Print" set to "Y" switches to the
                            // shoes detail query and sets the "shoes" parameter. Otherwise the
                            // detail query returns two numbers: the total, and the quantity sum
                            // passed as QuantitySum.
                            if (SelveLor.Classes.Database.SystemOptions.GetVal("Order-Shoes-Print").Equals("Y"))
                            {
                                parameters.Add(new ReportParameter("shoes", true.ToString()));
                                Totals = Invoices.AddInvoicesDetailsShoes1ToReport(date1Str, date2Str, InvoicesAll, lbl_AccId.Text == "" ? "0" : lbl_AccId.Text, txt_manualId.Text.Trim(), lbl_ProjectId.Text == "" ? "0" : lbl_ProjectId.Text, txt_itemStr.Text, s_invoiceType);
                            }
                            else
                            {
                                double[] res = Invoices.AddInvoicesDetails1ToReport(date1Str, date2Str, InvoicesAll, lbl_AccId.Text == "" ? "0" : lbl_AccId.Text, txt_manualId.Text.Trim(), lbl_ProjectId.Text == "" ? "0" : lbl_ProjectId.Text, txt_itemStr.Text, s_invoiceType);
                                Totals = res[0];
                                parameters.Add(new ReportParameter("QuantitySum", res[1].ToString()));
                            }
                        }
                        break;
                    case 4:
                        // Invoice mode 4 widens the table to C18 here. The gas branch then adds
                        // C19 and C20, and the monthly sales branch adds up to C37.
                        InvoicesAll.Columns.Add("C10");
                        InvoicesAll.Columns.Add("C11");
                        InvoicesAll.Columns.Add("C12");
                        InvoicesAll.Columns.Add("C13");
                        InvoicesAll.Columns.Add("C14");
                        InvoicesAll.Columns.Add("C15");
                        InvoicesAll.Columns.Add("C16");
                        InvoicesAll.Columns.Add("C17");
                        InvoicesAll.Columns.Add("C18");
                        Report_InvoiceAll.Reset();
                        // A non-empty "Gaz-Report" system option selects the gas station daily
                        // report. The option must hold exactly nine pipe-separated item entries.
                        // An empty option falls back to the monthly sales report.
                        string itemsSet = SelveLor.Classes.Database.SystemOptions.GetVal("Gaz-Report");
                        if (!string.IsNullOrWhiteSpace(itemsSet))
                        {
                            DebStack.Columns.Add("C1");
                            DebStack.Columns.Add("C2");
                            DebStack.Columns.Add("C3");
                            ChequesTable.Columns.Add("C1");
                            ChequesTable.Columns.Add("C2");
                            ChequesTable.Columns.Add("C3");
                            ChequesTable.Columns.Add("C4");
                            ChequesTable.Columns.Add("C5");
                            ChequesTable.Columns.Add("C6");
                            // This report also binds DS1 (DebStack, three columns) and DS2
                            // (ChequesTable, six columns) in the shared tail.
                            Report_InvoiceAll.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Invoice_Month_Acc_Report.rdlc";
                            reportHeader = "كشف حركات يومية / محطة الغاز " + date1.Value.ToString(GlobalVars.DateOnlyFormat) + " إلى " + date2.Value.ToString(GlobalVars.DateOnlyFormat);
                            string[] items = itemsSet.Split('|');
                            if (items.Length != 9)
                            {
                                ControlsStyle.StatusBarStyle(PP, "تأكد من عدد الأصناف في الإعدادات", true, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000);
                                return;
                            }
                            InvoicesAll.Columns.Add("C19");

                            InvoicesAll.Columns.Add("C20");
                            string otherItems = "";
                            // The item list is passed comma-separated. The helper fills
                            // InvoicesAll, may write extra item ids into otherItems, and returns
                            // an array of sums. A null return is shown as no results.
                            double[] otherItemsVal = Invoices.Month_Acc_Report1(InvoicesAll, date1Str, date2Str, itemsSet.Replace('|', ','), ref otherItems);
                            if (otherItemsVal == null)
                            {
                                Title.Visible = true;
                                Report_InvoiceAll.Visible = false;
                                ControlsStyle.StatusBarStyle(PP, SelveLor.Global.Functions.getLangStr("NoResults"), true, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000);
                                return;
                            }
                            string otherItemsValStr = "";
                            // Joins the sums with "|" and drops the last pipe. For example, {10,
                            // 2.5} becomes "10|2.5", passed as Summm.
                            for (int i = 0; i < otherItemsVal.Length; i++)
                                otherItemsValStr += otherItemsVal[i] + "|";
                            if (!string.IsNullOrWhiteSpace(otherItemsValStr)) otherItemsValStr = otherItemsValStr.Substring(0, otherItemsValStr.Length - 1);
                            parameters.Add(new ReportParameter("Summm", otherItemsValStr));
                            // IT1..IT9 carry the display strings of the nine configured items, in
                            // option order.
                            for (int i = 0; i < items.Length && i < 9; i++)
                                parameters.Add(new ReportParameter("IT" + (i + 1).ToString(), Classes.Items.retreiveItemString(items[i])));

                            // Day is built from today's abbreviated weekday name in ar-SA culture,
                            // not from the chosen dates.
                            parameters.Add(new ReportParameter("Day", Functions.GetArabicName(DateTime.Now.ToString("ddd", new System.Globalization.CultureInfo("ar-SA")), 10)));
                            parameters.Add(new ReportParameter("date", date1.Value.ToString(GlobalVars.DateOnlyFormat) + " إلى " + date2.Value.ToString(GlobalVars.DateOnlyFormat)));
                            parameters.Add(new ReportParameter("date1", date1.Value.ToString(GlobalVars.DateOnlyFormat)));

                            // The four totals use only the first configured item's gathering entry
                            // and date1. Tot2 counts with "<=" and Tot1 with "<" that date. Tot3
                            // and Tot4 are absolute counts on that date, split by sell/return-buy
                            // and buy/return-sell. Any exception here leaves the remaining Tot
                            // parameters unset.
                            try
                            {
                                var sum = 0.0;
                                var itemCode = ItemsGathering.retreiveitemsgathering(items[0])[0].theItemId;
                                sum = Classes.Items.getItemCountWithoutDate(itemCode, date1.Value.ToString(GlobalVars.DateOnlyFormat), "<=");
                                parameters.Add(new ReportParameter("Tot2", sum.ToString("0.0")));
                                sum = Classes.Items.getItemCountWithoutDate(itemCode, date1.Value.ToString(GlobalVars.DateOnlyFormat), "<");
                                parameters.Add(new ReportParameter("Tot1", sum.ToString("0.0")));
                                sum = Math.Abs(Classes.Items.getItemCountWithoutDate(itemCode, date1.Value.ToString(GlobalVars.DateOnlyFormat), "=", " (invoicetype = 'Sell' OR invoicetype = 'ReturnBuy') AND "));
                                parameters.Add(new ReportParameter("Tot3", sum.ToString("0.0")));
                                sum = Math.Abs(Classes.Items.getItemCountWithoutDate(itemCode, date1.Value.ToString(GlobalVars.DateOnlyFormat), "=", " (invoicetype = 'Buy' OR invoicetype = 'ReturnSell') AND "));
                                parameters.Add(new ReportParameter("Tot4", sum.ToString("0.0")));
                            }
                            catch
                            {
                            }

                            try
                            {
                                // "Gaz-Inbox-Value" is read as two pipe-separated numbers, an in
                                // value then an out value, and passed through as inbox.
                                string[] DayInOut = SelveLor.Classes.Database.SystemOptions.GetVal("Gaz-Inbox-Value").Split('|');
                                parameters.Add(new ReportParameter("inbox", DayInOut[0] + "|" + DayInOut[1]));

                                double Out_Sum = Invoices.Month_Acc_OutValues_Report(DebStack, date1Str, date2Str, false, true);
                                parameters.Add(new ReportParameter("Out_Sum", Out_Sum.ToString("0.0")));
                                // SendMoney joins five parts with "|". The first is (sum 11 −
                                // Out_Sum) + (in − out). The next three are sums 12, 13 and 14,
                                // and the last is the count of incoming cheques. For example, sum
                                // 11 = 500, Out_Sum = 120 and inbox "50|30" give a first part of
                                // "400.0". This reads at least 15 entries from otherItemsVal.
                                parameters.Add(new ReportParameter("SendMoney", ((otherItemsVal[11] - Out_Sum) + (Double.Parse(DayInOut[0]) - Double.Parse(DayInOut[1]))).ToString("0.0") + "|" + otherItemsVal[12].ToString() + "|" + otherItemsVal[13].ToString() + "|" + otherItemsVal[14].ToString() + "|" + Check.getChecksInByDateCount("In", date1Str, date2Str)));
                                // Only when the report query put extra item ids into otherItems
                                // does ChequesTable get replaced by their rows.
                                if (!string.IsNullOrWhiteSpace(otherItems))
                                    ChequesTable = Invoices.Month_Acc_Others_Report(otherItems, itemsSet.Replace('|', ','), date1Str, date2Str);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            InvoicesAll.Columns.Add("C19");

                            InvoicesAll.Columns.Add("C20");
                            InvoicesAll.Columns.Add("C21");
                            InvoicesAll.Columns.Add("C22");
                            InvoicesAll.Columns.Add("C23");
                            InvoicesAll.Columns.Add("C24");
                            InvoicesAll.Columns.Add("C25");
                            InvoicesAll.Columns.Add("C26");
                            InvoicesAll.Columns.Add("C27");
                            InvoicesAll.Columns.Add("C28");
                            InvoicesAll.Columns.Add("C29");
                            InvoicesAll.Columns.Add("C30");
                            InvoicesAll.Columns.Add("C31");
                            InvoicesAll.Columns.Add("C32");
                            InvoicesAll.Columns.Add("C33");
                            InvoicesAll.Columns.Add("C34");
                            InvoicesAll.Columns.Add("C35");
                            InvoicesAll.Columns.Add("C36");
                            InvoicesAll.Columns.Add("C37");
                            string ColName = "";
                            // A Tag of "2" on btn_PrintDet3 selects the grouped monthly layout and
                            // calls Month_Report with its grouping flag. Any other Tag gives the
                            // plain monthly layout.
                            if (btn_PrintDet3.Tag != null && btn_PrintDet3.Tag.ToString() == "2")
                            {
                                Report_InvoiceAll.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Invoice_Month_Group_Report.rdlc";
                                Invoices.Month_Report(InvoicesAll, date1Str, date2Str, lbl_ItemStringId.Text, lbl_detAccID.Text, true);
                            }
                            else
                            {
                                Report_InvoiceAll.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Invoice_Month_Report.rdlc";
                                Invoices.Month_Report(InvoicesAll, date1Str, date2Str, lbl_ItemStringId.Text, lbl_detAccID.Text);
                            }
                            // The sort combo picks the sort column. Index 0 sorts C1 as text, and
                            // indexes 1 and 2 sort C33 and C35 as numbers.
                            if (cmb_sort.SelectedIndex == 0)
                            {
                                ColName = "C1";
                            }

                            else if (cmb_sort.SelectedIndex == 1)
                            {
                                ColName = "C33";
                            }

                            else if (cmb_sort.SelectedIndex == 2)
                            {
                                ColName = "C35";
                            }

                            if (InvoicesAll.Rows.Count == 0)
                            {
                                Report_InvoiceAll.Visible = false;
                                // An empty monthly result hides the viewer and shows a message
                                // panel instead of the status bar.
                                ScreenMessages.GetPanel("", Functions.getLangStr("NoResults"), true, false, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396);
                                return;
                            }

                            if (cmb_sort.SelectedIndex == 0)
                            {
                                // CopyToDataTable builds a new table in sorted order, which
                                // replaces InvoicesAll before binding.
                                if (cmb_sorttype.SelectedIndex == 0)
                                    InvoicesAll = InvoicesAll.AsEnumerable().OrderBy(x1 => x1.Field<string>(ColName)).Select(x1 => x1).CopyToDataTable();
                                else
                                    InvoicesAll = InvoicesAll.AsEnumerable().OrderByDescending(x1 => x1.Field<string>(ColName)).Select(x1 => x1).CopyToDataTable();
                            }
                            else
                            {
                                // Numeric sort parses each C33 or C35 value as a double, so every
                                // row must hold a parseable number in that column.
                                if (cmb_sorttype.SelectedIndex == 0)
                                    InvoicesAll = InvoicesAll.AsEnumerable().OrderBy(x1 => double.Parse(x1.Field<string>(ColName))).Select(x1 => x1).CopyToDataTable();
                                else
                                    InvoicesAll = InvoicesAll.AsEnumerable().OrderByDescending(x1 => double.Parse(x1.Field<string>(ColName))).Select(x1 => x1).CopyToDataTable();
                            }

                            reportHeader = "تقرير مبيعات";
                        }
                        break;
                    case 5:
                        Report_InvoiceAll.Reset();
                        Report_InvoiceAll.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.MInvoiceReport" + noHeader + ".rdlc";

                        string selInvsStr = "";
                        foreach (DataGridViewRow invsRow in dgv.SelectedRows)
                        {
                            // Mode 5 reads the invoice number from the grid column whose name is
                            // the localized "Number" string, not from a fixed index.
                            selInvsStr += invsRow.Cells[Functions.getLangStr("Number")].Value.ToString() + ",";
                        }
                        if (string.IsNullOrWhiteSpace(selInvsStr))
                        {
                            Title.Visible = true;
                            Report_InvoiceAll.Visible = false;
                            ControlsStyle.StatusBarStyle(PP, SelveLor.Global.Functions.getLangStr("PleaseSelectItemFirst"), true, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000);
                            return;
                        }
                        selInvsStr = selInvsStr.Substring(0, selInvsStr.Length - 1);
                        // fillInvoiceReportDt gets the comma-separated numbers, fills InvoicesAll
                        // and adds its own parameters to the shared list. This mode skips the
                        // shared title, date and total parameters below.
                        Invoices.fillInvoiceReportDt(InvoicesAll, parameters, selInvsStr);
                        break;
                    case 7:
                        // Mode 7 discards the prepared table. ReadyInvoiceForPrint returns a new
                        // one for the selected invoice numbers, joined with commas without a
                        // trailing comma.
                        InvoicesAll.Clear();
                        StringBuilder sb = new StringBuilder();
                        foreach (DataGridViewRow r in dgv.SelectedRows)
                        {
                            if (sb.Length != 0) sb.Append(",");
                            sb.Append(r.Cells[0].Value.ToString());
                        }
                        // The first argument is "$_$" for show types 7 and 8 and "$$$" for type 9.
                        // The last argument is true only for type 8.
                        InvoicesAll = Invoices.ReadyInvoiceForPrint((cmb_ShowType.Tag.ToString() == "7" || cmb_ShowType.Tag.ToString() == "8") ? "$_$" : "$$$", date1.Value.ToString(GlobalVars.DateOnlyFormat), date2.Value.ToString(GlobalVars.DateOnlyFormat), sb.ToString(), cmb_ShowType.Tag.ToString().Equals("8"));

                        // Details, costs and cost details are kept in form fields, so
                        // SubreportProc can read them when the subreport renders.
                        InvoicesAllDetails = InvoicesDet.GetInvoicesDetails(readyInvoicesMod);
                        InvoicesAllCosts = InvoicesDet.GetAllInvCosts();
                        InvoicesAllCostsDetails = InvoicesDet.GetAllInvCostsDetails();
                        var DetailsItemsSumTemp = new Dictionary<string, double>();
                        var ItemsDetailsStr = new StringBuilder();
                        var TotalCommissionAll = 0.0;
                        // For each ready invoice, this sums detail quantities per item, subtracts
                        // the invoice's costs from its value, and writes the results back into the
                        // row.
                        foreach (DataRow r in InvoicesAll.Rows)
                        {
                            bool found = false;
                            string invNumber = r[0].ToString();
                            // Column 4 holding "0" sets the NullCommissionVal flag, which the tail
                            // checks after refresh.
                            if (r[4].ToString() == "0")
                                NullCommissionVal = true;
                            DetailsItemsSumTemp.Clear();
                            // The inner scan stops at the first non-matching row after a match.
                            // Detail rows for one invoice must therefore be consecutive, or later
                            // rows for that invoice are missed.
                            foreach (DataRow r1 in InvoicesAllDetails.Rows)
                            {
                                if (r1[7].ToString() == invNumber)
                                {

                                    found = true;
                                    if (!DetailsItemsSumTemp.ContainsKey(r1[1].ToString()))
                                        DetailsItemsSumTemp.Add(r1[1].ToString(), 0);
                                    // Unparseable detail quantities count as 0. Quantities for the
                                    // same key in column 1 are added together.
                                    var detailVal = 0.0; double.TryParse(r1[2].ToString(), out detailVal);
                                    DetailsItemsSumTemp[r1[1].ToString()] += detailVal;
                                }
                                else
                                {
                                    if (found)
                                    {
                                        break;
                                    }
                                    else continue;
                                }
                            }

                            // invValue comes from column 8. The first costs row whose column 0
                            // matches the invoice number supplies the cost, and 0 is used when
                            // none matches.
                            var invValue = 0.0; double.TryParse(r[8].ToString(), out invValue);
                            var invCosts = 0.0;
                            foreach (DataRow c1 in InvoicesAllCosts.Rows)
                            {
                                if (c1[0].ToString() == invNumber)
                                {
                                    double.TryParse(c1[1].ToString(), out invCosts);
                                    break;
                                }
                            }
                            invValue -= invCosts;

                            ItemsDetailsStr.Clear();
                            // Builds "key X sum" pairs joined by " | ". For example, a key K with
                            // quantities 1 and 2 gives "KX3".
                            foreach (var itemSumT in DetailsItemsSumTemp)
                            {
                                if (ItemsDetailsStr.Length != 0) ItemsDetailsStr.Append(" | ");
                                ItemsDetailsStr.Append(itemSumT.Key + "X" + itemSumT.Value.ToString());
                            }
                            r[11] = ItemsDetailsStr.ToString();
                            // With column 8 = 100 and costs 12.5, column 9 becomes "12.50" and
                            // column 10 becomes "87.5".
                            r[9] = invCosts.ToString("0.00");
                            r[10] = invValue.ToString("0.0");
                            // The commission total is the sum of column "C11" over all rows. It is
                            // shown in a message panel before the report renders, and each value
                            // must parse as a double.
                            TotalCommissionAll += double.Parse(r["C11"].ToString());
                        }

                        ScreenMessages.GetPanel("المجموع", TotalCommissionAll.ToString("0.0"), true, false, true, "موافق", "إلغاء", false, null, null, null, 9, 9, 396);
                        // The ready report has a subreport. SubreportProc is attached so the
                        // viewer can ask it for that subreport's data.
                        Report_InvoiceAll.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(SubreportProc);
                        break;
                }
            }
            else
            {
                // Orders use the OrderAll layout unless a mode replaces it.
                reportHeader = "كشف الطلبية";
                Report_InvoiceAll.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.OrderAll" + noHeader + ".rdlc";
                switch (Det)
                {
                    case 1:
                        if (dgv.SelectedRows.Count == 0)
                        {
                            Title.Visible = true;
                            Report_InvoiceAll.Visible = false;
                            ControlsStyle.StatusBarStyle(PP, SelveLor.Global.Functions.getLangStr("PleaseSelectItemFirst"), true, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000);
                            return;
                        }
                        // For each selected order, a localized "Sell" type subtracts the Total and
                        // any other type adds it. The value column gets a leading "-" for a
                        // non-zero sell. For example, total "150" on a sell order gives "-150" and
                        // reduces Totals by 150.
                        foreach (DataGridViewRow row in dgv.SelectedRows)
                        {
                            Totals += double.Parse(row.Cells[Functions.getLangStr("Total")].Value.ToString()) * (row.Cells[Functions.getLangStr("Type")].Value.ToString().Trim().Equals(Functions.getLangStr("Sell")) ? -1 : 1);
                            var val = $"{(double.Parse(row.Cells[Functions.getLangStr("Total")].Value.ToString()) != 0 && row.Cells[Functions.getLangStr("Type")].Value.ToString().Trim().Equals(Functions.getLangStr("Sell")) ? "-" : "")}{row.Cells[Functions.getLangStr("Total")].Value.ToString()}";
                            InvoicesAll.Rows.Add(row.Cells[2].Value.ToString(), row.Cells[5].Value.ToString(), val, row.Cells[3].Value.ToString(), row.Cells[4].Value.ToString(), "2", row.Cells[8].Value.ToString(), row.Cells[9].Value.ToString(), row.Cells[0].Value.ToString());
                        }
                        break;
                    case 2:
                        // Unlike the invoice helpers, this call passes lbl_AccId.Text as it is,
                        // even when empty, and adds the archived flag.
                        Totals = SelveLor.Classes.Orders.AddOrdersDetailsToReport(date1Str, date2Str, InvoicesAll, lbl_AccId.Text, txt_manualId.Text.Trim(), txt_itemStr.Text, archived, s_invoiceType);
                        break;
                    case 3:
                        if (dgv.SelectedRows.Count == 0)
                        {
                            Title.Visible = true;
                            Report_InvoiceAll.Visible = false;
                            ControlsStyle.StatusBarStyle(PP, SelveLor.Global.Functions.getLangStr("PleaseSelectItemFirst"), true, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000);
                            return;
                        }
                        Report_InvoiceAll.Reset();
                        Report_InvoiceAll.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.MOrderAll" + noHeader + ".rdlc";
                        string selInvsStr = "";
                        // Selected order numbers from cell 0 are joined with commas. This mode
                        // skips the shared parameter block below.
                        foreach (DataGridViewRow invsRow in dgv.SelectedRows)
                            selInvsStr += invsRow.Cells[0].Value.ToString() + ",";
                        if (!string.IsNullOrWhiteSpace(selInvsStr))
                            selInvsStr = selInvsStr.Substring(0, selInvsStr.Length - 1);
                        SelveLor.Classes.Orders.AddOrdersDetailsToReport(InvoicesAll, parameters, selInvsStr, false);
                        break;
                    case 4:
                        // Hidden date pickers send empty date strings, which the shared tail
                        // prints as " - ".
                        if (!date1.Visible)
                            date1Str = "";
                        if (!date2.Visible)
                            date2Str = "";
                        Totals = SelveLor.Classes.Orders.AddOrdersDetails1ToReport(date1Str, date2Str, InvoicesAll, lbl_AccId.Text == "" ? "0" : lbl_AccId.Text, txt_manualId.Text.Trim(), lbl_ProjectId.Text == "" ? "0" : lbl_ProjectId.Text, txt_itemStr.Text, s_invoiceType);
                        break;
                    case 5:
                        if (dgv.SelectedRows.Count == 0)
                        {
                            Title.Visible = true;
                            Report_InvoiceAll.Visible = false;
                            ControlsStyle.StatusBarStyle(PP, SelveLor.Global.Functions.getLangStr("PleaseSelectItemFirst"), true, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000);
                            return;
                        }
                        Report_InvoiceAll.Reset();
                        Report_InvoiceAll.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.OrderReportAll" + noHeader + ".rdlc";
                        // fillOrderReportDt replaces InvoicesAll through its out parameter with an
                        // Arabic-language table.
                        fillOrderReportDt(out InvoicesAll, "ar");

                        parameters.Add(new ReportParameter("langItemName", SelveLor.Global.Functions.getLangStr("ItemName")));
                        parameters.Add(new ReportParameter("langTotalPrice", SelveLor.Global.Functions.getLangStr("TotalPrice")));
                        parameters.Add(new ReportParameter("langMWeight", SelveLor.Global.Functions.getLangStr("MWeight")));
                        parameters.Add(new ReportParameter("langPiecesCount", SelveLor.Global.Functions.getLangStr("PiecesCount")));
                        parameters.Add(new ReportParameter("langUnitPrice", SelveLor.Global.Functions.getLangStr("UnitPrice")));
                        parameters.Add(new ReportParameter("langHeight", SelveLor.Global.Functions.getLangStr("Length")));
                        parameters.Add(new ReportParameter("langNotes", SelveLor.Global.Functions.getLangStr("Notes")));
                        parameters.Add(new ReportParameter("langShelf", SelveLor.Global.Functions.getLangStr("Shelf")));
                        parameters.Add(new ReportParameter("langApproxWeight", SelveLor.Global.Functions.getLangStr("ApproxWeight")));
                        parameters.Add(new ReportParameter("langParentBarcode", SelveLor.Global.Functions.getLangStr("ParentBarcode")));
                        parameters.Add(new ReportParameter("langActualWeight", SelveLor.Global.Functions.getLangStr("ActualWeight")));
                        parameters.Add(new ReportParameter("langBarCode", SelveLor.Global.Functions.getLangStr("Barcode")));
                        parameters.Add(new ReportParameter("langPage", SelveLor.Global.Functions.getLangStr("Page")));
                        parameters.Add(new ReportParameter("langFrom", SelveLor.Global.Functions.getLangStr("From")));
                        parameters.Add(new ReportParameter("langAmount", SelveLor.Global.Functions.getLangStr("Amount")));
                        parameters.Add(new ReportParameter("langReceiverSign", SelveLor.Global.Functions.getLangStr("ReceiverSign")));
                        parameters.Add(new ReportParameter("langGiverSign", SelveLor.Global.Functions.getLangStr("GiverSign")));
                        // The report variable key is the third dot-separated part of the resource
                        // name, with "_" and the language code added for non-Arabic UI. For
                        // example, "SelveLor.Reports.OrderReportAll.rdlc" in English gives
                        // "OrderReportAll_en". Its Cover and Footer paths become image URLs on
                        // filesHost.
                        var var = ReportVariables.GetReportVar(Report_InvoiceAll.LocalReport.ReportEmbeddedResource.Split('.')[2] + (GlobalVars.lang == "ar" ? "" : "_" + GlobalVars.lang));
                        parameters.Add(new ReportParameter("P_Image1URL", "http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/" + var.Cover));
                        parameters.Add(new ReportParameter("P_Image2URL", "http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/" + var.Footer));
                        break;
                }

            }

            Title.Visible = false;
            Report_InvoiceAll.Visible = true;
            // The name "DS" must match the dataset name inside each layout for the table to bind.
            ReportDataSource rptDataInvoices = new ReportDataSource("DS", InvoicesAll);
            Report_InvoiceAll.LocalReport.DisplayName = reportHeader;
            Report_InvoiceAll.LocalReport.DataSources.Clear();
            Report_InvoiceAll.LocalReport.DataSources.Add(rptDataInvoices);

            if (isInvoice && Det == 4)
            {
                Report_InvoiceAll.LocalReport.DataSources.Add(new ReportDataSource("DS1", DebStack));
                Report_InvoiceAll.LocalReport.DataSources.Add(new ReportDataSource("DS2", ChequesTable));
            }

            // Needed so the viewer loads the http cover and footer images passed as parameters.
            Report_InvoiceAll.LocalReport.EnableExternalImages = true;

            // DiscSum is sent only when the active layout is the embedded InvoiceAll, the
            // file-based InvoiceAll.rdlc, or the Account_Bayment_Chart resource.
            if ((Report_InvoiceAll.LocalReport.ReportEmbeddedResource != null && Report_InvoiceAll.LocalReport.ReportEmbeddedResource == "SelveLor.Reports.InvoiceAll" + noHeader + ".rdlc") || (Report_InvoiceAll.LocalReport.ReportPath != null && Report_InvoiceAll.LocalReport.ReportPath.EndsWith("InvoiceAll.rdlc")) || (Report_InvoiceAll.LocalReport.ReportEmbeddedResource != null && Report_InvoiceAll.LocalReport.ReportEmbeddedResource == "SelveLor.Reports.Account_Bayment_Chart" + noHeader + ".rdlc"))
                parameters.Add(new ReportParameter("DiscSum", DiscountSum.ToString()));

            // Invoice mode 5 and order mode 3 already fill their own parameters, so they skip this
            // whole block. Inside it, invoice mode 4 and order mode 5 skip the name, date and
            // image parameters.
            if ((!isInvoice && Det != 3) || (isInvoice && Det != 5))
            {
                if ((!isInvoice && Det != 5) || (isInvoice && Det != 4))
                {
                    // The name shown is the selected show type when no account is chosen, and the
                    // account text otherwise.
                    parameters.Add(new ReportParameter("D_InvoiceName", string.IsNullOrWhiteSpace(lbl_AccId.Text) ? cmb_ShowType.SelectedItem.ToString() : txt_AccStr.Text));
                    parameters.Add(new ReportParameter("InvoiceStartDate", date1Str == "" ? " - " : date1Str));
                    parameters.Add(new ReportParameter("InvoiceEndDate", date2Str == "" ? " - " : date2Str));
                    // The key is taken from the embedded resource name when one is set, otherwise
                    // from the report file name. For example,
                    // "SystemFiles/Reports/InvoiceAll.rdlc" gives "InvoiceAll".
                    var var = ReportVariables.GetReportVar(Report_InvoiceAll.LocalReport.ReportEmbeddedResource != null ? Report_InvoiceAll.LocalReport.ReportEmbeddedResource.Split('.')[2] : Path.GetFileNameWithoutExtension(Report_InvoiceAll.LocalReport.ReportPath));
                    parameters.Add(new ReportParameter("P_Image1URL", "http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/" + var.Cover));
                    parameters.Add(new ReportParameter("P_Image2URL", "http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/" + var.Footer));
                }
                parameters.Add(new ReportParameter("W_ReportTitle", reportHeader));
                parameters.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
                // Mode 7 prints the current time instead of a sum total.
                if (Det != 7)
                    parameters.Add(new ReportParameter("D_SumAll", Totals.ToString("0.00")));
                else
                {
                    parameters.Add(new ReportParameter("PrintDate", DateTime.Now.ToString(GlobalVars.DateTimeFormat)));
                }
            }

            // The localized captions are added only for the exact name
            // "SelveLor.Reports.OrderAll.rdlc", so the -NoHeader variant does not get them.
            if (Report_InvoiceAll.LocalReport.ReportEmbeddedResource == "SelveLor.Reports.OrderAll.rdlc")
            {
                AddParameter(parameters, "langAccountName");
                AddParameter(parameters, "langFromDate");
                AddParameter(parameters, "langToDate");
                AddParameter(parameters, "langPage");
                AddParameter(parameters, "langFrom");
                AddParameter(parameters, "langNumber");
                AddParameter(parameters, "langOrderType");
                AddParameter(parameters, "langValue");
                AddParameter(parameters, "langOrderDate");
                AddParameter(parameters, "langGetDate");
                AddParameter(parameters, "langSubOrdersCount");
                AddParameter(parameters, "langSubOrdersReady");
                AddParameter(parameters, "langTheItem");
                AddParameter(parameters, "langAmount");
                AddParameter(parameters, "langPrice");
                AddParameter(parameters, "langTotal1");
            }

            try
            {
                // SetParameters throws when a parameter is not defined in the active layout. The
                // inner exception's message, if any, is shown instead of the wrapper's.
                Report_InvoiceAll.LocalReport.SetParameters(parameters);
                Report_InvoiceAll.RefreshReport();
                // The commission warning appears only for Det 6 while the flag set in mode 7 is
                // still true. The flag is then reset.
                if (Det == 6 && NullCommissionVal)
                {
                    NullCommissionVal = false;
                    MessageBox.Show("هناك بعض الحسابات لديها قيمة الكومسيون غير محددة");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show((ex.InnerException ?? ex).Message);
            }
        }
    }
}
