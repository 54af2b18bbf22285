/*
 * Turns the items in a TouchOrder form's grid into order tickets. It either builds local RDLC
 * reports, sends them to a named printer and shows them in the form's report viewer, or builds a
 * delimited text payload and sends it to a server for printing. Both paths walk form.dgvItems,
 * skip rows with a red background or an empty cell 2, and add cell 2 times cell 3 to the ticket
 * total. Outside server mode, each DicInvoice key gets its own ticket, unless
 * ConfigFiles/dontsepprinter1.txt exists; then a single ticket takes every row. Other config files
 * and SystemOptions values switch the language tables, printer name, detail lines and sticker
 * printing.
 */
using Microsoft.Reporting.WinForms;
using SelveLor.Welcome.Globals;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using SelveLor.Classes.Database;
using System;
using SelveLor.Classes;
using System.Drawing;
using SelveLor.Global;
using System.Linq;
using SelveLor.Style;

namespace SelveLor.Orders
{
    /// <summary>
    /// Has only static methods; each reads and partly writes the public controls and fields of the
    /// TouchOrder form it is given.
    /// </summary>
    public class TouchOrderPrint
    {
        /// <summary>
        /// Builds one four-column ticket per invoice group on the TouchOrderNewReport layout. C1 is
        /// a quantity marker, C2 the item, note or detail text, C3 the text of cell 3 and C4 the
        /// text of cell 6. Each ticket is printed and then previewed.
        /// </summary>
        public static void PrintNewStyle(TouchOrder form)
        {
            // When this file exists, only the first DicInvoice key yields a ticket, and that
            // ticket takes every grid row instead of just the items listed under the key.
            bool sep = File.Exists("ConfigFiles/dontsepprinter1.txt");
            bool firstTicket = true;
            int i = 0;
            double total = 0;
            // A points account with no invoice groups gets one placeholder key "" mapped to [""],
            // so the loop below still runs once and prints a single ticket.
            if (!form.PointAccount.Equals("N") && form.DicInvoice.Keys.Count == 0)
                form.DicInvoice.Add("", new List<string> { "" });
            Hashtable langItems = null;
            Hashtable langWords = null;

            // Hebrew mode loads a word table and an item-name table. Otherwise only the global
            // word table is used and langItems stays null, so item names come straight from grid
            // cell 1.
            if (File.Exists("ConfigFiles//he.txt"))
            {
                langWords = Words.getLangWords("he");
                langItems = Words.getLangWords("he", "Item");
            }
            else
                langWords = global::SelveLor.Welcome.Globals.GlobalVars.langTable;

            // Read once per call. When it is Y, each printed item is followed by its spec lines or
            // its item note lines.
            var printDetails = SystemOptions.GetVal("TouchOrder-Print-Details") == "Y";
            var serviceValue = 0.0;
            var reportName = "";
            // Each pass builds, prints and previews one ticket. total is reset inside the pass, so
            // it covers only the rows on that ticket.
            foreach (string key in form.DicInvoice.Keys)
            {
                i++;
                // The non-short-circuit & still checks both sides. With sep set, every key after
                // the first is skipped, so only one ticket is made.
                if (i > 1 & sep)
                    continue;
                reportName = "";
                // A fresh LocalReport per ticket keeps data sources and parameters from one group
                // out of the next.
                LocalReport localReport = new LocalReport();

                localReport.ReportEmbeddedResource = "SelveLor.Reports.TouchOrderNewReport.rdlc";
                DataTable data = new DataTable();
                data.Columns.Add("C1");
                data.Columns.Add("C2");
                data.Columns.Add("C3");
                data.Columns.Add("C4");
                total = 0;
                // Cell 0 is matched against the DicInvoice lists and langItems keys, cell 1 is the
                // printed name, and cells 2 and 3 are multiplied into the total (2 and 7.5 add
                // 15).
                foreach (DataGridViewRow r in form.dgvItems.Rows)
                {
                    reportName = "";
                    // Rows painted red are left off the ticket and out of the total.
                    if (r.DefaultCellStyle.BackColor == Color.Red)
                        continue;
                    // Rows with an empty cell 2 are skipped, so the double.Parse calls below see
                    // only non-empty text. Non-numeric text would still throw, and nothing in this
                    // method catches that.
                    if (r.Cells[2].Value.ToString().Trim().Equals(""))
                        continue;
                    // When the column named اضافي is blank, reportName becomes two spaces. C1 then
                    // holds those spaces instead of "x" plus cell 2, and the name in C2 is
                    // indented by them. With a non-blank cell and cell 2 = "3", C1 is "x3".
                    if (r.Cells["اضافي"].Value.ToString().Trim() == "")
                        reportName = "  ";
                    // In separate-printer-off mode every surviving row is printed, whatever the
                    // key, and the name comes from cell 1 without the langItems lookup.
                    if (sep)
                    {
                        total += double.Parse(r.Cells[2].Value.ToString()) * double.Parse(r.Cells[3].Value.ToString());
                        data.Rows.Add(new object[] {
                            reportName != "" ? reportName : "x"+r.Cells[2].Value.ToString(),
                            reportName + r.Cells[1].Value.ToString(),
                            r.Cells[3].Value.ToString(),
                            r.Cells[6].Value.ToString()
                        });
                        // A non-empty cell in the column named ملاحظة adds its own row, with the
                        // text in C2 and the other columns blank.
                        if(r.Cells["ملاحظة"].Value.ToString() != "")
                            data.Rows.Add(new object[] { "",
                                r.Cells["ملاحظة"].Value.ToString(),
                                "",
                                ""
                            });
                        if (printDetails)
                        {
                            // ItemsSpec is keyed by the grid row object. Each non-blank line "a|b"
                            // prints as " b X a". A line without '|' makes Split return one
                            // element, so index 1 throws.
                            if (form.ItemsSpec.ContainsKey(r))
                            {
                                foreach (var spc in form.ItemsSpec[r].Split('\n'))
                                {
                                    if (string.IsNullOrWhiteSpace(spc))
                                        continue;
                                    data.Rows.Add(new object[] { "",
                                                " " + spc.Split('|')[1]+" X "+spc.Split('|')[0],
                                                "",
                                                ""
                                    });
                                }
                            }
                            else
                            {
                                // Without a spec entry, the stored note for the item id in cell 0
                                // is split into lines. "Size|L" gives C2 "Size" and C3 "L", text
                                // after a second '|' is dropped, and a line without '|' prints
                                // whole with an empty C3.
                                var itemId = r.Cells[0].Value.ToString();
                                var itemDetails = Classes.Items.retreiveItemNote(itemId).Split('\n');
                                foreach (var detail in itemDetails)
                                {
                                    if (string.IsNullOrWhiteSpace(detail))
                                        continue;
                                    var detailString = detail;
                                    var detailValue = "";
                                    if (detail.Contains("|"))
                                    {
                                        detailString = detail.Split('|')[0];
                                        detailValue = detail.Split('|')[1];
                                    }
                                    if (detail != "")
                                        data.Rows.Add(new object[] { "",
                                            detailString,
                                            detailValue,
                                            ""
                                    });
                                }
                            }
                        }
                    }
                    else if (form.DicInvoice[key].Contains(r.Cells[0].Value.ToString()))
                    {
                        // Rows reach this branch only when cell 0 is listed under the current key.
                        // In Hebrew mode the name is replaced by the langItems entry for that id
                        // when one exists.
                        total += double.Parse(r.Cells[2].Value.ToString()) * double.Parse(r.Cells[3].Value.ToString());
                        data.Rows.Add(new object[] {
                            reportName != "" ? reportName : "x"+r.Cells[2].Value.ToString(),
                            reportName + (langItems != null && langItems[r.Cells[0].Value.ToString()] != null ? langItems[r.Cells[0].Value.ToString()].ToString() : r.Cells[1].Value.ToString()),
                            r.Cells[3].Value.ToString(),
                            r.Cells[6].Value.ToString()
                        });
                        if (r.Cells["ملاحظة"].Value.ToString() != "")
                            data.Rows.Add(new object[] { "",
                                    r.Cells["ملاحظة"].Value.ToString(),
                                    "",
                                    ""
                            });
                        if (printDetails)
                        {
                            // Same spec and note handling as the sep branch above, so both
                            // branches print item details identically.
                            if (form.ItemsSpec.ContainsKey(r))
                            {
                                foreach (var spc in form.ItemsSpec[r].Split('\n'))
                                {
                                    if (string.IsNullOrWhiteSpace(spc))
                                        continue;
                                    data.Rows.Add(new object[] { "",
                                                " " + spc.Split('|')[1]+" X "+spc.Split('|')[0],
                                                "",
                                                ""
                                    });
                                }
                            }
                            else
                            {
                                var itemId = r.Cells[0].Value.ToString();
                                var itemDetails = Classes.Items.retreiveItemNote(itemId).Split('\n');
                                foreach (var detail in itemDetails)
                                {
                                    if (string.IsNullOrWhiteSpace(detail))
                                        continue;
                                    var detailString = detail;
                                    var detailValue = "";
                                    if (detail.Contains("|"))
                                    {
                                        detailString = detail.Split('|')[0];
                                        detailValue = detail.Split('|')[1];
                                    }
                                    if (detail != "")
                                        data.Rows.Add(new object[] { "",
                                            detailString,
                                            detailValue,
                                            ""
                                    });
                                }
                            }
                        }
                    }
                    // A blank row follows every row that passed the red and empty-quantity checks.
                    // That includes rows not listed under the current key, so other groups' items
                    // still leave blank lines on this ticket.
                    data.Rows.Add(new object[] { "",
                                "",
                                "",
                                ""
                            });
                }
                // A RoomId above zero switches the InOutTitle parameter to the second fixed title.
                string outOrIn = "داخل المطعم";
                if (form.RoomId > 0)
                    outOrIn = "خارج المطعم";
                // Normalises the footer to "Alignment|text". Plain "Thanks" becomes
                // "Center|Thanks", "R|Thanks" becomes "Right|Thanks" and "L|Thanks" becomes
                // "Left|Thanks". Any other prefix passes unchanged, and text after a second '|' is
                // dropped for R and L.
                string footer = SystemOptions.GetValFromDB("Print-Footer-Note");
                if (!footer.Contains('|'))
                {
                    footer = "Center|" + footer;
                }
                else if (footer.Split('|')[0] == "R")
                {
                    footer = "Right|" + footer.Split('|')[1];
                }
                else if (footer.Split('|')[0] == "L")
                    footer = "Left|" + footer.Split('|')[1];
                // The QR image is regenerated for every ticket into UserFiles/TempFiles. Any
                // failure is swallowed, leaving whatever QRCODE.png was there before, or none.
                try
                {
                    QRCodeGeneratorItqan qrGenerator = new QRCodeGeneratorItqan();
                    var image = qrGenerator.Encoding("https://vendor.example/", 3, 7, "M");
                    if (!Directory.Exists("UserFiles/TempFiles"))
                        Directory.CreateDirectory("UserFiles/TempFiles");
                    image.Save("UserFiles/TempFiles/QRCODE.png");
                }
                catch
                {
                }

                string printAccountNote = "";
                string printInvoiceNote = "";
                // The account text goes to AccStr untrimmed, while the invoice note is trimmed and
                // given a fixed label prefix.
                if (!form.txt_AccString.Text.Equals(""))
                    printAccountNote = form.txt_AccString.Text;
                if (!form.txt_NoteStr.Text.Trim().Equals(""))
                    printInvoiceNote = "ملاحظة : " + form.txt_NoteStr.Text.Trim();

                // The data source name "DS" must match the dataset name in the embedded report.
                ReportDataSource rs1 = new ReportDataSource("DS", data);
                localReport.DataSources.Clear();
                localReport.DataSources.Add(rs1);
                List<ReportParameter> p = new List<ReportParameter>();
                // The three images are passed as http URLs on filesHost and HTTPPORT. They load
                // only because EnableExternalImages is set before SetParameters.
                p.Add(new ReportParameter("image1", "http://" + global::SelveLor.Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/black1.png"));
                p.Add(new ReportParameter("image2", "http://" + global::SelveLor.Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/black2.png"));
                p.Add(new ReportParameter("image3", "http://" + global::SelveLor.Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/TempFiles/QRCODE.png"));
                p.Add(new ReportParameter("InOutTitle", outOrIn));
                p.Add(new ReportParameter("AccStr", printAccountNote));
                // Formats the invoice date with DateTimeFileFormat, then a hyphen, then the
                // invoice id, or 0 when invoiceNumberZero is set.
                p.Add(new ReportParameter("DateTimeCounter", form.invoice.InvoiceDate.ToString(global::SelveLor.Welcome.Globals.GlobalVars.DateTimeFileFormat) + "-" + (form.invoiceNumberZero ? 0 : form.theId).ToString()));
                // One decimal place, so a total of 15 prints as "15.0".
                p.Add(new ReportParameter("Total", total.ToString("0.0")));
                p.Add(new ReportParameter("P_FontName", "VEXA"));
                p.Add(new ReportParameter("Footer", footer));
                p.Add(new ReportParameter("Note", printInvoiceNote));
                localReport.EnableExternalImages = true;
                localReport.SetParameters(p);
                // The printer name is the whole file content, untrimmed, and the sticker check
                // compares it to "Printer2" exactly. Without the file, "Printer1" is used.
                string pname = File.Exists("ConfigFiles/PrinterName.txt") ? File.ReadAllText("ConfigFiles/PrinterName.txt") : "Printer1";
                // Physical printing is skipped only when the form is in cashier mode and
                // OptionType equals the text of L03. The preview below runs either way.
                if (!form.isCasher || !form.OptionType.Equals(form.L03.Text))
                {
                    try
                    {
                        Printer pr = new Printer();
                        // Sticker mode prints one small ticket per group of table rows instead of
                        // one ticket for the whole table.
                        if (pname == "Printer2" && SystemOptions.GetVal("Print-Stickers") == "Y")
                        {
                            // Each group is row r plus the following rows whose C2 contains "X",
                            // which is how spec lines read (" b X a"). r moves past them. Reading
                            // past the last row throws, and the empty catch ends the group there.
                            // Blank separator rows have no X, so each prints as its own sticker.
                            for (int r = 0; r < data.Rows.Count; r++)
                            {
                                var tempdata = data.Clone();
                                tempdata.Rows.Clear();
                                tempdata.Rows.Add(data.Rows[r].ItemArray);
                                try
                                {
                                    while (data.Rows[r + 1][1].ToString().Contains("X"))
                                    {
                                        tempdata.Rows.Add(data.Rows[r + 1].ItemArray);
                                        r++;
                                    }
                                }
                                catch
                                {
                                }
                                // The data source is swapped for each group, so afterwards
                                // localReport holds only the last group. The preview below is
                                // given rs1 with the full table separately.
                                localReport.DataSources.Clear();
                                localReport.DataSources.Add(new ReportDataSource("DS", tempdata));
                                pr.Print(localReport, pname, "");
                            }
                        }
                        else
                        {
                            pr.Print(localReport, pname, "");
                        }
                    }
                    catch (Exception ex1)
                    {
                        // A print failure is shown to the user, and processing continues with the
                        // preview and the next group.
                        MessageBox.Show(ex1.Message);
                    }
                }
                if (firstTicket)
                {
                    firstTicket = false;
                }

                // Shows the ticket in the form's reportViewer1 using the full table and the
                // parameter list built above.
                global::SelveLor.Global.Functions.SmallReport(form.reportViewer1, localReport, rs1, p);
            }
            if (!form.PointAccount.Equals("N") && form.DicInvoice.Keys.Count == 0)
                form.DicInvoice.Clear();
        }
        /// <summary>
        /// Sends the order either as a text payload to a print server or as local six-column RDLC
        /// tickets. The local layout is chosen by paperType and SmallReport.
        /// </summary>
        public static void PrintReport(TouchOrder form)
        {
            // Either file switches on server mode and skips local reports entirely. When both
            // exist, the payload is sent to both targets.
            bool printOnServer = File.Exists("ConfigFiles/printonserver.txt"),
                printOnServer2 = File.Exists("ConfigFiles/printonserver2.txt");
            if (printOnServer || printOnServer2)
            {
                string products = "";
                double total = 0;
                foreach (DataGridViewRow r in form.dgvItems.Rows)
                {
                    if (r.DefaultCellStyle.BackColor == Color.Red)
                        continue;
                    if (r.Cells[2].Value.ToString().Trim().Equals(""))
                        continue;
                    total += double.Parse(r.Cells[2].Value.ToString()) * double.Parse(r.Cells[3].Value.ToString());
                    // Builds "name,cell2,cell3*" per row. Tea 2 3.5 and Cake 1 10 give
                    // "Tea,2,3.5*Cake,1,10*", which the next step turns into
                    // "Tea,2,3.5*Cake,1,10&".
                    products += r.Cells[1].Value.ToString() + "," + r.Cells[2].Value.ToString() + "," + r.Cells[3].Value.ToString() + "*";
                }
                // When no row survives the filters, nothing is sent.
                if (!string.IsNullOrWhiteSpace(products))
                {
                    products = products.Substring(0, products.Length - 1);
                    products += "&";
                    string printAccountNote = "";
                    string printInvoiceNote = "";
                    // On paperType 1 the option prefix is never added.
                    if (form.paperType != 1)
                        if (!form.OptionType.Equals(""))
                        {
                            // An OptionType containing سفري is overwritten on the form with the
                            // global Safari word, or with that literal when the table has no
                            // entry. The change stays on the form after this call.
                            if (form.OptionType.Contains("سفري"))
                                form.OptionType = (global::SelveLor.Welcome.Globals.GlobalVars.langTable["Safari"] == null ? "سفري" : global::SelveLor.Welcome.Globals.GlobalVars.langTable["Safari"].ToString());
                            if (!string.IsNullOrWhiteSpace(form.OptionType))
                                printAccountNote = $"({form.OptionType})\n";
                        }
                    if (!form.txt_NoteStr.Text.Trim().Equals(""))
                        printInvoiceNote = "ملاحظة : " + form.txt_NoteStr.Text.Trim();

                    // Payload fields are separated by '&' in this order: items, image URL, title
                    // and note joined by '|', total, font name and font size.
                    products += "http://" + global::SelveLor.Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/black.png&";
                    // The invoice number is 0 when invoiceNumberZero is set, otherwise theId.
                    products += printAccountNote + $"فاتورة رقم {(form.invoiceNumberZero ? 0 : form.theId)}|" + printInvoiceNote + "&";
                    products += total.ToString("0.0") + "&";
                    products += ControlsStyle.coconFont[0].FontFamily.Name.ToString() + "&";
                    // An empty setting falls back to "8", so the field is "8pt"; a setting of "10"
                    // gives "10pt".
                    var FontSize = SystemOptions.GetVal("Report2-FontSize");
                    if (string.IsNullOrWhiteSpace(FontSize))
                        FontSize = "8";
                    FontSize += "pt";

                    products += FontSize;
                    if (printOnServer)
                    {
                        // Each char is copied as its two raw UTF-16 bytes in machine byte order.
                        // "A&" becomes 41 00 26 00 on little-endian hardware, so the buffer is
                        // twice the string length.
                        byte[] buffer = new byte[products.Length * 2];
                        Buffer.BlockCopy(products.ToCharArray(), 0, buffer, 0, buffer.Length);
                        FunctionsClass.SendFile(buffer, "PrintOnServer");
                    }
                    // This is a separate if, not an else, so with both flags set the same bytes go
                    // to both targets.
                    if (printOnServer2)
                    {
                        byte[] buffer = new byte[products.Length * 2];
                        Buffer.BlockCopy(products.ToCharArray(), 0, buffer, 0, buffer.Length);
                        FunctionsClass.SendFile(buffer, "PrintOnServer2");
                    }
                }
            }
            else
            {
                // The local branch repeats PrintNewStyle's setup: sep limits output to one ticket
                // with every row, and a points account with no groups gets a placeholder key.
                bool sep = File.Exists("ConfigFiles/dontsepprinter1.txt");
                bool firstTicket = true;
                string value = form.txt_DiscountAmount.Text;
                int i = 0;
                double PPoints = 0;
                if (!form.PointAccount.Equals("N") && form.DicInvoice.Keys.Count == 0)
                    form.DicInvoice.Add("", new List<string> { "" });
                Hashtable langItems = null;
                Hashtable langWords = null;
                if (File.Exists("ConfigFiles//he.txt"))
                {
                    langWords = Words.getLangWords("he");
                    langItems = Words.getLangWords("he", "Item");
                }
                else
                    langWords = global::SelveLor.Welcome.Globals.GlobalVars.langTable;

                var total = 0.0;
                string reportName = "";
                foreach (string key in form.DicInvoice.Keys)
                {
                    i++;
                    if (i > 1 & sep)
                        continue;
                    reportName = "";
                    LocalReport localReport = new LocalReport();
                    // paperType 1 with SmallReport selects TouchOrderSimpleReport.rdlc, and any
                    // other paperType without SmallReport selects TouchWOrderReport.rdlc.
                    if (form.paperType == 1) localReport.ReportEmbeddedResource = "SelveLor.Reports.TouchOrder" + ((form.SmallReport) ? "Simple" : "") + "Report.rdlc";
                    else localReport.ReportEmbeddedResource = "SelveLor.Reports.TouchWOrder" + ((form.SmallReport) ? "Simple" : "") + "Report.rdlc";

                    // C1 holds the text, C2 the quantity or marker, C3 cell 3 and C4 cell 6. C5
                    // and C6 carry the strings Solid or None to the layout: item rows get Solid in
                    // C5, and note and detail rows get None.
                    DataTable data = new DataTable();
                    data.Columns.Add("C1");
                    data.Columns.Add("C2");
                    data.Columns.Add("C3");
                    data.Columns.Add("C4");
                    data.Columns.Add("C5");
                    data.Columns.Add("C6");

                    // Read per ticket here, not once per call.
                    var printDetails = SystemOptions.GetVal("TouchOrder-Print-Details") == "Y";
                    
                    total = 0;
                    foreach (DataGridViewRow r in form.dgvItems.Rows)
                    {
                        reportName = "";
                        if (r.DefaultCellStyle.BackColor == Color.Red)
                            continue;
                        if (r.Cells[2].Value.ToString().Trim().Equals(""))
                            continue;
                        // Here the two-space marker replaces cell 2 in C2 with no "x" prefix, and
                        // it indents the name in C1.
                        if (r.Cells["اضافي"].Value.ToString().Trim() == "")
                            reportName = "  ";
                        if (sep)
                        {
                            total += double.Parse(r.Cells[2].Value.ToString()) * double.Parse(r.Cells[3].Value.ToString());
                            data.Rows.Add(new object[] { reportName + r.Cells[1].Value.ToString(), reportName != "" ? reportName : r.Cells[2].Value.ToString(), r.Cells[3].Value.ToString(), r.Cells[6].Value.ToString(), "Solid", "None" });
                            if (r.Cells["ملاحظة"].Value.ToString() != "")
                                data.Rows.Add(new object[] { r.Cells["ملاحظة"].Value.ToString(), "", "", "", "None", "None" });
                            if(printDetails)
                            {
                                if (form.ItemsSpec.ContainsKey(r))
                                {
                                    foreach (var spc in form.ItemsSpec[r].Split('\n'))
                                    {
                                        if (string.IsNullOrWhiteSpace(spc))
                                            continue;
                                        // Spec lines use the same " b X a" text as PrintNewStyle,
                                        // but they go in C1.
                                        data.Rows.Add(new object[] { " " + spc.Split('|')[1] + " X " + spc.Split('|')[0], "", "", "", "None", "None" });

                                    }
                                }
                                else
                                {
                                    var itemId = r.Cells[0].Value.ToString();
                                    var itemDetails = Classes.Items.retreiveItemNote(itemId).Split('\n');
                                    foreach (var detail in itemDetails)
                                    {
                                        // Item note lines are added whole, with no '|' split. Only
                                        // exactly empty lines are skipped, so whitespace-only
                                        // lines still become rows.
                                        if(detail != "")
                                        data.Rows.Add(new object[] { detail , "", "", "", "None", "None" });

                                    }
                                }
                                // Marks the last row added so far with Solid in C6. That is the
                                // item row itself when it has no note and no detail rows. This
                                // happens only when printDetails is on.
                                data.Rows[data.Rows.Count - 1]["C6"] = "Solid";
                            }
                        }
                        else if (form.DicInvoice[key].Contains(r.Cells[0].Value.ToString()))
                        {
                            total += double.Parse(r.Cells[2].Value.ToString()) * double.Parse(r.Cells[3].Value.ToString());
                            // Rows enter only when cell 0 is listed under the current key. The
                            // Hebrew item name is used when langItems has the id.
                            data.Rows.Add(new object[] { reportName + (langItems != null && langItems[r.Cells[0].Value.ToString()] != null ? langItems[r.Cells[0].Value.ToString()].ToString() : r.Cells[1].Value.ToString()), reportName != "" ? reportName : r.Cells[2].Value.ToString(), r.Cells[3].Value.ToString(), r.Cells[6].Value.ToString(), "Solid", "None" });
                            if (r.Cells["ملاحظة"].Value.ToString() != "")
                                data.Rows.Add(new object[] { r.Cells["ملاحظة"].Value.ToString(), "", "", "", "None", "None" });

                            if (printDetails)
                            {
                                if (form.ItemsSpec.ContainsKey(r))
                                {
                                    foreach (var spc in form.ItemsSpec[r].Split('\n'))
                                    {
                                        if (string.IsNullOrWhiteSpace(spc))
                                            continue;
                                        data.Rows.Add(new object[] { " " + spc.Split('|')[1] + " X " + spc.Split('|')[0], "", "", "", "None", "None" });

                                    }
                                }
                                else
                                {
                                    var itemId = r.Cells[0].Value.ToString();
                                    var itemDetails = Classes.Items.retreiveItemNote(itemId).Split('\n');
                                    foreach (var detail in itemDetails)
                                    {
                                        if (detail != "")
                                            data.Rows.Add(new object[] { detail, "", "", "", "None", "None" });

                                    }
                                }
                                data.Rows[data.Rows.Count - 1]["C6"] = "Solid";
                            }
                        }
                    }

                    ReportDataSource rs1 = new ReportDataSource("DS", data);
                    localReport.DataSources.Clear();
                    localReport.DataSources.Add(rs1);
                    
                    List<ReportParameter> parameters = new List<ReportParameter>();

                    string printAccountNote = "";
                    // Unlike the server path, this uses langWords, which is the Hebrew table in
                    // Hebrew mode. The rewritten OptionType is also what the cashier check further
                    // down compares against L03.
                    if (form.paperType != 1)
                        if (!form.OptionType.Equals("") && !form.SmallReport)
                        {

                            if (form.OptionType.Contains("سفري"))
                                form.OptionType = (langWords[("Safari")] == null ? "سفري" : langWords[("Safari")].ToString());
                            if (!string.IsNullOrWhiteSpace(form.OptionType))
                                printAccountNote = $"({form.OptionType})\n";
                        }

                    string printInvoiceNote = "";
                    // The points message needs a points account and a non-blank account id label.
                    // Otherwise the plain note and account text are used.
                    if (!form.PointAccount.Equals("N") && !form.lblAccId.Text.Trim().Equals(""))
                    {

                        // Remaining points come from the second '|' field of the static PNewS
                        // control's Tag. A failed parse leaves 0, and a Tag without '|' throws.
                        double.TryParse(TouchOrder.PNewS.Tag.ToString().Split('|')[1], out PPoints);


                        // Precedence is replace credit, then a non-zero point balance, then the
                        // plain note. The credit is the Ptxtbox value divided by PointSheikl[1],
                        // so 50 and 10 print "5.0".
                        if (form.replace)
                            printInvoiceNote = $"لديك رصيد مشتريات إضافي بقيمة {(double.Parse(TouchOrder.Ptxtbox.Text) / double.Parse(form.PointSheikl[1])).ToString("0.0")} NIS مقابل نقاطك\nنقاطك المتبقية {PPoints.ToString()} نقطة";
                        else if (PPoints != 0)
                            printInvoiceNote = $"بعد شرائك لهذه الفاتورة أصبح رصيد نقاطك {PPoints.ToString()} نقطة";
                        else if (!form.txt_NoteStr.Text.Trim().Equals(""))
                            printInvoiceNote = "ملاحظة : " + form.txt_NoteStr.Text.Trim();
                    }
                    else if(!form.txt_NoteStr.Text.Trim().Equals("") || !form.txt_AccString.Text.Trim().Equals(""))
                    {
                        // The note label is written even when only the account text is filled,
                        // with the account text on the next line.
                        printInvoiceNote = "ملاحظة : " + form.txt_NoteStr.Text.Trim();
                        if (!form.txt_AccString.Text.Equals(""))
                            printInvoiceNote += $"\n{form.txt_AccString.Text}";
                    }
                    // Matches only the full wide layout, because "TouchWOrderSimpleReport" does
                    // not contain this substring. langWords must hold these keys, or ToString on a
                    // missing entry throws.
                    if (localReport.ReportEmbeddedResource.Contains("TouchWOrderReport"))
                    {
                        parameters.Add(new ReportParameter("langItemName", langWords["ItemName"].ToString()));
                        parameters.Add(new ReportParameter("langQuantity", langWords["Amount"].ToString()));
                        parameters.Add(new ReportParameter("langPrice", langWords["Price"].ToString()));
                        parameters.Add(new ReportParameter("langTotal", langWords["TotalPrice"].ToString()));
                        parameters.Add(new ReportParameter("langDate", langWords["Date"].ToString()));
                        parameters.Add(new ReportParameter("langForPayment", langWords["Dof3a"].ToString()));
                    }


                    // The parameter named InvoiceDate carries the image URL.
                    parameters.Add(new ReportParameter("InvoiceDate", "http://" + global::SelveLor.Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/black.png"));
                    // A non-empty headerText overrides the title. Otherwise the title is the
                    // option note, an ID or Invoice ID label, the number, '|' and the note. When
                    // not in sep mode, a key such as "Kitchen:2" adds "\nKitchen".
                    if (!form.headerText.Equals(""))
                        parameters.Add(new ReportParameter("title", form.headerText + "|" + printInvoiceNote));
                    else if (key.Equals(""))
                        parameters.Add(new ReportParameter("title", printAccountNote + (form.SmallReport ? langWords["ID"].ToString() + " " : langWords["Invoice"].ToString() + " " + langWords["ID"].ToString() + " ") + (form.invoiceNumberZero ? 0 : form.theId).ToString() + "|" + printInvoiceNote));
                    else
                        parameters.Add(new ReportParameter("title", printAccountNote + (form.SmallReport ? langWords["ID"].ToString() + " " : langWords["Invoice"].ToString()+" "+langWords["ID"].ToString()+" ") + (form.invoiceNumberZero ? 0 : form.theId).ToString() + (sep ? "" : "\n" + (key.Contains(':') ? key.Split(':')[0] : key)) + "|" + printInvoiceNote));
                    // The tax and service lines are "label (%rate): |amount" when non-zero.
                    // Otherwise they are passed as empty strings, so the parameters always exist.
                    if (form.TaxAdditional != 0)
                        parameters.Add(new ReportParameter("TaxAdditional", "ضريبة إضافية (%" + form.GetTaxValue().ToString() + "): |"+ form.TaxAdditional.ToString()));
                    else parameters.Add(new ReportParameter("TaxAdditional", ""));
                    if (form.ServiceAdditional != 0)
                        parameters.Add(new ReportParameter("ServiceAdditional", "خدمة مطعم إضافية (%" + form.addServiceToTouch+ "): |" + form.ServiceAdditional.ToString()));
                    else parameters.Add(new ReportParameter("ServiceAdditional", ""));

                    parameters.Add(new ReportParameter("CashPhoneNumber", SystemOptions.GetVal("CashPhoneNumber")));
                    double disc;
                    // The % sign is stripped before parsing, so "10%" gives 10. Unparseable text
                    // gives 0, and then the Disc label is printed without an amount.
                    double.TryParse(form.txt_DiscountAmount.Text.Replace("%", ""), out disc);
                    // Sent as "payment|discount tag|total". PrintDof3a wins when it is not blank;
                    // otherwise the PInfo Tag is used.
                    parameters.Add(new ReportParameter("total",  (string.IsNullOrWhiteSpace(form.PrintDof3a)? form.PInfo.Tag.ToString() : form.PrintDof3a) + "|" + form.txt_DiscountAmount.Tag?.ToString() + "|" + total.ToString("0.0")));
                    parameters.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
                    // In Hebrew mode the printed-by label is dropped and only the user string
                    // remains.
                    parameters.Add(new ReportParameter("r_username", (langItems != null? "" : "طبعت بواسطة : ")+UserParameter.CurrentUser.UserString + "\n"));
                    parameters.Add(new ReportParameter("Disc", langWords["DiscountValue"].ToString() + " " + (disc == 0? "": form.txt_DiscountAmount.Text) + " :"));
                    // Only the full wide layout takes Dof3a. "N|N|N|N" stands in when no payment
                    // and change are shown or PaymentFlag is off.
                    if (localReport.ReportEmbeddedResource.Contains("TouchWOrder") && !localReport.ReportEmbeddedResource.Contains("Simple"))
                    {
                        if(!string.IsNullOrWhiteSpace(form.p_Back.Text) && !string.IsNullOrWhiteSpace(form.p_Payment.Text) && form.PaymentFlag)
                            parameters.Add(new ReportParameter("Dof3a", "تم دفع:|" + form.p_Payment.Text+"|تم ارجاع:|" + form.p_Back.Text));
                        else parameters.Add(new ReportParameter("Dof3a", "N|N|N|N"));
                    }
                    // Same footer normalisation as PrintNewStyle, but here it is passed as the
                    // Note parameter.
                    string footer = SystemOptions.GetValFromDB("Print-Footer-Note");
                    if (!footer.Contains('|'))
                    {
                        footer = "Center|" + footer;
                    }
                    else if (footer.Split('|')[0] == "R")
                    {
                        footer = "Right|" + footer.Split('|')[1];
                    }
                    else if (footer.Split('|')[0] == "L")
                        footer = "Left|" + footer.Split('|')[1];
                    parameters.Add(new ReportParameter("Note", footer));
                    string pname = File.Exists("ConfigFiles/PrinterName.txt") ? File.ReadAllText("ConfigFiles/PrinterName.txt") : "Printer1";
                    // Sticker mode swaps in the sticker layout after every parameter is built,
                    // then keeps only the parameters that layout takes.
                    if (pname == "Printer2" && SystemOptions.GetVal("Print-Stickers") == "Y")
                    {
                        localReport.ReportEmbeddedResource = "SelveLor.Reports.TouchWOrderStickersReport.rdlc";
                        var FontSize = SystemOptions.GetVal("Report2-FontSize");
                        if (string.IsNullOrWhiteSpace(FontSize))
                            FontSize = "8";
                        FontSize += "pt";
                        parameters.Add(new ReportParameter("FontSize", FontSize));
                        var allowedFields = new[] { "P_FontName", "title", "TaxAdditional", "ServiceAdditional","FontSize" };
                        // Iterates backwards so that removing an entry does not shift the entries
                        // still to be checked.
                        for (int p = parameters.Count - 1; p >= 0; p--)
                            if (!allowedFields.Contains(parameters[p].Name))
                                parameters.Remove(parameters[p]);
                    }
                    localReport.EnableExternalImages = true;
                    localReport.SetParameters(parameters);
                    // Uses the OptionType that may have been rewritten above, so a rewritten value
                    // can stop it matching L03.
                    if (!form.isCasher || !form.OptionType.Equals(form.L03.Text))
                    {
                        try
                        {
                            Printer pr = new Printer();
                            if (pname == "Printer2" && SystemOptions.GetVal("Print-Stickers") =="Y")
                            {
                                // Groups row r with the following rows whose C1 contains an
                                // uppercase X. C1 holds both spec lines and item names here, so
                                // any such row joins the group. The empty catch ends the last
                                // group when r + 1 runs past the table.
                                for (int r = 0; r < data.Rows.Count; r++)
                                {
                                    var tempdata = data.Clone();
                                    tempdata.Rows.Clear();
                                    tempdata.Rows.Add(data.Rows[r].ItemArray);
                                    try
                                    {
                                        while (data.Rows[r + 1][0].ToString().Contains("X"))
                                        {
                                            tempdata.Rows.Add(data.Rows[r + 1].ItemArray);
                                            r++;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    // After the loop the report holds only the last group's data.
                                    // The preview below uses rs1 with the full table.
                                    localReport.DataSources.Clear();
                                    localReport.DataSources.Add(new ReportDataSource("DS", tempdata));
                                    pr.Print(localReport, pname, "");
                                }
                            }
                            else
                            {
                                pr.Print(localReport, pname, "");
                            }
                        }
                        catch(Exception ex1)
                        {
                            MessageBox.Show(ex1.Message);
                        }
                    }
                    if (firstTicket)
                    {
                        firstTicket = false;
                        value = "0.0";
                    }
                    // Previews each ticket in reportViewer1 whether or not it was printed.
                    global::SelveLor.Global.Functions.SmallReport(form.reportViewer1, localReport, rs1, parameters);
                }
            }
            if (!form.PointAccount.Equals("N") && form.DicInvoice.Keys.Count == 0)
                form.DicInvoice.Clear();
        }
    }
}
