/*
 * Handles the TouchOrder form's order-type buttons, sends the current invoice to a delivery
 * endpoint, queues invoices on disk when sending fails and retries them later, and prints tickets
 * per printer destination through RDLC local reports. The grid rows in dgvItems feed two things: a
 * separator-delimited text payload built by SendInvoice_TO_Server, and three-column DataTables (C1
 * text, C2 quantity, C3 marker) built per destination by sendprint and PrintRetured. Red-backed
 * rows are excluded from sending and printing. Clicking a red row records returned units in
 * DicQuantReturned and DicInvoiceReturned, and PrintRetured prints those after btnSend_Click has
 * printed the new items through sendprint. The option buttons write OptionType, which both print
 * methods turn into a title prefix and may overwrite.
 */
using SelveLor.Classes;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Welcome.Globals;
using SelveLor.Style;
using SelveLor.Global;
using System;
using System.IO;
using System.Net;
using SelveLor.Welcome;
using System.Data;
using SelveLor.Classes.Database;
using System.Drawing;
using Global = SelveLor.Global;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Orders
{
    public partial class TouchOrder : Form
    {
        /// <summary>
        /// Selects the L02 order type. Any room selection is dropped first: RoomId and RoomName are
        /// cleared, the delete handler runs, L03 gets its table caption back and NumbersP is
        /// hidden. When TouchAccount is "N", the account controls are also hidden and the note area
        /// is rearranged.
        /// </summary>
        public void L02_Click(object sender, EventArgs e)
        {
            if (RoomId != 0)
            {
                RoomId = 0;
                RoomName = "";
                // Invokes the delete handler directly with null sender and args, as part of
                // leaving the room selection.
                btnDelete_Click(null, null);
                if (Tables)
                    L03.Text = TableLang;
                NumbersP.Visible = false;
            }
            // OptionType takes the button's caption, so the text later printed in ticket titles is
            // whatever L02 currently shows.
            OptionType = L02.Text;
            // The chained assignment resets all four option buttons to the base color first; only
            // then is the chosen button highlighted on the next line, otherwise the highlight
            // would be overwritten.
            L02_2.BackColor = L03.BackColor = L01.BackColor = L02.BackColor = SelveLor.Style.ControlsStyle.getColor(1, 0);
            L02.BackColor = SelveLor.Style.ControlsStyle.getColor(5, -30);
            P_Salat.Visible = false;
            if (TouchAccount == "N")
            {
                lblAccId.Visible = txt_AccString.Visible = LAccountName.Visible = false;
                ArrangeNoteAcc();
            }
        }
        /// <summary>
        /// Same flow as L02_Click for the L02_2 option, but without the TouchAccount step, so the
        /// account controls keep their visibility.
        /// </summary>
        public void L02_2_Click(object sender, EventArgs e)
        {
            if (RoomId != 0)
            {
                RoomId = 0;
                RoomName = "";
                btnDelete_Click(null, null);
                if (Tables)
                    L03.Text = TableLang;
                NumbersP.Visible = false;
            }
            OptionType = L02_2.Text;
            L02_2.BackColor = L03.BackColor = L01.BackColor = L02.BackColor = SelveLor.Style.ControlsStyle.getColor(1, 0);
            L02_2.BackColor = SelveLor.Style.ControlsStyle.getColor(5, -30);
            P_Salat.Visible = false;
        }
        /// <summary>
        /// Selects the L03 option. Unlike L02 and L02_2, it keeps RoomId and RoomName. It hides
        /// grid column 4 and, when Tables is set, calls LoadSalat.
        /// </summary>
        public void L03_Click(object sender, EventArgs e)
        {
            NumbersP.Visible = false;
            dgvItems.Columns[4].Visible = false;
            OptionType = L03.Text;
            L02_2.BackColor = L03.BackColor = L01.BackColor = L02.BackColor = SelveLor.Style.ControlsStyle.getColor(1, 0);
            L03.BackColor = SelveLor.Style.ControlsStyle.getColor(5, -30);
            if (Tables)
            {
                LoadSalat();
                
            }
        }



        /// <summary>
        /// Does nothing when DisplayApp is set. A Tag of "0" reveals L_JD, L_DR and L_YR and hides
        /// the button itself. Any other Tag, including null, opens the "Account_0_3" tab instead.
        /// </summary>
        public void btn_AddClient_Click(object sender, EventArgs e)
        {
            if (SelveLor.Global.Vars.DisplayApp) return;
            if (btn_AddClient.Tag != null && btn_AddClient.Tag.ToString() == "0")
            {

                L_JD.Visible = true;
                L_DR.Visible = true;
                L_YR.Visible = true;
                btn_AddClient.Visible = false;
            }
            else
            {
                // idParameter is assigned before TabMethod runs, which passes the typed account
                // text on through shared global state.
                GlobalVars.idParameter = txt_AccString.Text;
                SelveLor.Welcome.StartForm.myHome.TabMethod("new", "Account_0_3", "إضافة حساب جديد");
            }
        }
        public void txt_DiscountAmount_TextChanged(object sender, EventArgs e)
        {
            updateTot();
        }

        /// <summary>
        /// Builds the invoice payload and sends it with a GET request. It returns true only on an
        /// exact "INSERT-DONE" reply. A missing link, any other reply or any exception saves the
        /// payload locally and returns false, and an empty grid returns false without saving. Each
        /// qualifying row becomes all of its cell values joined by SEPR2, and rows are joined by
        /// SEPD2. After that come SEPT1-separated fields: invoice number, note, account, cost,
        /// discount, L02 caption, payment and change.
        /// </summary>
        public bool SendInvoice_TO_Server()
        {
            String output = "";
            double cost = 0;
            foreach (DataGridViewRow item in dgvItems.Rows)
            {
                // Red rows are skipped. CellClick treats this same color as already-sent rows
                // whose removal is recorded as a return.
                if (item.DefaultCellStyle.BackColor == Color.Red)
                    continue;
                // Rows with a blank quantity cell are left out of both the cost and the payload.
                if (item.Cells[2].Value.ToString().Trim().Equals(""))
                    continue;
                // Cost sums quantity (cell 2) times price (cell 3). For example, rows of 2 × 5.5
                // and 1 × 3 give 14, which is later written as "14.0".
                cost += double.Parse(item.Cells[2].Value.ToString()) * double.Parse(item.Cells[3].Value.ToString());
                for (int i = 0; i < dgvItems.Columns.Count; i++)
                    output += item.Cells[i].Value.ToString() + GlobalVars.SEPR2.ToString();
                // Removes one character, the trailing SEPR2 when that separator is one character
                // long, and ends the row with SEPD2.
                output = output.Substring(0, output.Length - 1) + GlobalVars.SEPD2.ToString();
            }
            // output stays empty only when no row qualified. In that case a status message is
            // shown and nothing is queued.
            if (!string.IsNullOrWhiteSpace(output))
            {
                // Drops the final SEPD2 so the row block ends cleanly before the first SEPT1.
                output = output.Substring(0, output.Length - 1);
                output +=GlobalVars.SEPT1;
                string notedelivery = "";
                if (!txt_NoteStr.Text.Trim().Equals(""))
                    notedelivery = txt_NoteStr.Text.Trim();

                string theaccount = txt_AccString.Text;
                // The invoice number is 0 when invoiceNumberZero is set, otherwise theId. Note and
                // account can be empty, which leaves adjacent SEPT1 separators.
                output += (invoiceNumberZero ? 0 : theId).ToString() + GlobalVars.SEPT1 + notedelivery + GlobalVars.SEPT1 + theaccount + GlobalVars.SEPT1;
                output += cost.ToString("0.0") + GlobalVars.SEPT1;
                output += txt_DiscountAmount.Text + GlobalVars.SEPT1;
                output += L02.Text + GlobalVars.SEPT1;
                output += p_Payment.Text + GlobalVars.SEPT1 + p_Back.Text;
                string result = string.Empty;
                string Delivery_Link = this.Delivery_Link;
                // Without a configured link, the invoice goes straight to the waiting folder.
                // SendHttpAsync also returns early without a link, so queued files stay there
                // until a link exists.
                if (string.IsNullOrWhiteSpace(Delivery_Link))
                {
                    SaveLocalData(output, "" + theId);
                    return false;
                }
                // The whole payload travels URL-escaped in the query string as the body parameter
                // of the fun=insert call.
                Delivery_Link = Delivery_Link + "&fun=insert" + "&body=" + Uri.EscapeDataString(output);
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Delivery_Link);
                    request.AutomaticDecompression = DecompressionMethods.GZip;
                    // A 2000 ms timeout throws on a slow server, and the catch below then queues
                    // the invoice instead of blocking the form.
                    request.Timeout = 2000;
                    using (HttpWebResponse res = (HttpWebResponse)request.GetResponse())
                    using (Stream stream = res.GetResponseStream())
                    using (StreamReader str = new StreamReader(stream))
                    {
                        result = str.ReadToEnd();
                    }
                    // The comparison is exact and case-sensitive, so a reply with extra whitespace
                    // or different text counts as a failure and is queued.
                    if (result.Equals("INSERT-DONE"))
                    {
                        ControlsStyle.StatusBarStyle(PP, "تم اضافة الفاتورة بنجاح", false, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                        return true;
                    }
                    else
                    {
                        // The queued file is named from theId, so queuing the same id again
                        // overwrites the earlier file rather than adding another one.
                        SaveLocalData(output, "" + theId);
                        return false;
                    }
                }
                catch
                {
                    SaveLocalData(output, "" + theId);
                    return false;
                }
            }
            else
            {
                ControlsStyle.StatusBarStyle(PP, "لم يتم ارسال شيئ!", true, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                return false;
            }
        }
        /// <summary>
        /// Performs a plain GET that accepts GZip or Deflate and returns the whole body as text. No
        /// timeout is set, so the HttpWebRequest default applies, and any network or HTTP error
        /// propagates to the caller.
        /// </summary>
        public string Get(string uri)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Resends queued invoice files one by one on the calling thread, since Get blocks. It
        /// returns early when the folder is missing, holds no .IF files or no link is set. A file
        /// is deleted only after an exact "INSERT-DONE" reply.
        /// </summary>
        public void SendHttpAsync(Object sender, EventArgs e)
        {
            if (!Directory.Exists("UserFiles/WaitingInvoices"))
            {
                return;
            }
            // Uses the same relative path that SaveLocalData writes to, resolved against the
            // process's current directory. The files are sent in the order GetFiles returns them.
            string[] files = Directory.GetFiles("UserFiles/WaitingInvoices", "*.IF");
            if (files.Length == 0)
                return;
            string result = string.Empty;
            string Delivery_Link = this.Delivery_Link;
            if (string.IsNullOrWhiteSpace(Delivery_Link))
            {
                return;
            }
            foreach (string filePath in files)
            {
                try
                {
                    string output = File.ReadAllText(filePath);
                    // The file text is sent as-is, so it must be a payload in the exact format
                    // that SendInvoice_TO_Server builds.
                    string link = Delivery_Link + "&fun=insert" + "&body=" + Uri.EscapeDataString(output);
                    result = Get(link);
                    if (result.Equals("INSERT-DONE"))
                    {
                        File.Delete(filePath);
                    }
                    else
                    {
                        // Stops at the first rejected file rather than continuing, so that file
                        // and all later ones stay queued for the next call.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Errors from reading the file or from Get are shown to the user, and the
                    // batch stops, leaving the remaining files in place.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the payload to UserFiles/WaitingInvoices/Inv{ID}.IF and shows a status message.
        /// It returns true on success and false on any exception. CreateDirectory does nothing when
        /// the folder already exists, and WriteAllText replaces an existing file with the same ID.
        /// </summary>
        public bool SaveLocalData(string str, string ID)
        {
            try
            {
                Directory.CreateDirectory("UserFiles/WaitingInvoices");
                File.WriteAllText("UserFiles/WaitingInvoices/Inv" + ID + ".IF", str);
                ControlsStyle.StatusBarStyle(PP, "تم جدولة الفاتورة للارسال لاحقا", false, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                return true;
            }
            catch
            {
                ControlsStyle.StatusBarStyle(PP, "فشل جدولة الفاتورة !", true, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                return false;
            }
        }

        /// <summary>
        /// Runs only while checkBox1 is checked. If the "TouchOrder-NewStyle" option contains
        /// "itqan" in any letter case, PrintNewStyle is used; otherwise PrintReport is used.
        /// </summary>
        public void btn_Print_Click(object sender, EventArgs e)
        {
            if (!checkBox1.Checked)
                return;
            if (SystemOptions.GetVal("TouchOrder-NewStyle").ToLower().Contains("itqan"))
                TouchOrderPrint.PrintNewStyle(this);
            else
                TouchOrderPrint.PrintReport(this);
        }
        /// <summary>
        /// Runs only while checkBox2 is checked. New items are printed per destination first, then
        /// the send button's green state is cleared, and finally the recorded returns are printed.
        /// </summary>
        public void btnSend_Click(object sender, EventArgs e)
        {
            if (!checkBox2.Checked)
                return;            
            sendprint(dgvItems, DicInvoice);
            btnSend.SetGreenColor(false);
            PrintRetured();
        }

        /// <summary>
        /// Builds and prints one LocalReport per key in DicInvoice. Each key is a destination
        /// string, and its list holds the item ids (grid cell 0) routed there. The report is also
        /// always shown in reportViewer1 through SmallReport, even when nothing is sent to a
        /// printer. paperType 1 selects TouchOrderReport2; any other value selects
        /// TouchWOrderReport2.
        /// </summary>
        public void sendprint(DataGridView dgvItems, Dictionary<string, List<string>> DicInvoice)
        {
            foreach (string dst in DicInvoice.Keys)
            {
                Microsoft.Reporting.WinForms.LocalReport lr = new Microsoft.Reporting.WinForms.LocalReport();
                if (paperType == 1)
                    lr.ReportEmbeddedResource = "SelveLor.Reports.TouchOrderReport2.rdlc";
                else
                    lr.ReportEmbeddedResource = "SelveLor.Reports.TouchWOrderReport2.rdlc";
                DataTable dta = new DataTable();
                dta.Columns.Add("C1");
                dta.Columns.Add("C2");
                dta.Columns.Add("C3");
                // count runs across all rows for this destination and numbers the units of rows
                // whose اضافي cell is non-empty.
                double count = 0;
                foreach (DataGridViewRow drv in dgvItems.Rows)
                {
                    if (drv.DefaultCellStyle.BackColor == Color.Red)
                        continue;
                    if (drv.Cells[2].Value.ToString().Trim().Equals(""))
                        continue;
                    if (DicInvoice[dst].Contains(drv.Cells[0].Value.ToString()))
                    {
                        string s = "##";
                        double n = double.Parse(drv.Cells[2].Value.ToString());
                        // Quantities under 20 are split into unit rows unless isQuantity is set.
                        // For n = 2.5, i = 0 gives m = 2.5 and a row of 1, i = 1 gives m = 1.5 and
                        // a row of 1, and i = 2 gives m = 0.5 and a row of 0.5, so three rows are
                        // printed in total.
                        if (n < 20 && !isQuantity)
                        {
                            for (int i = 0; i < n; i++)
                            {
                                s = "";
                                // A non-empty اضافي cell makes C3 the running unit number (1, 2,
                                // 3, and so on). Otherwise C3 holds "##".
                                if (drv.Cells["اضافي"].Value.ToString().Trim() != "")
                                    count++;
                                else
                                    s = "##";
                                double m = n - i;
                                if (m < 1)
                                    dta.Rows.Add(drv.Cells[1].Value.ToString(), m, s != "" ? s : count.ToString());
                                else
                                    dta.Rows.Add(drv.Cells[1].Value.ToString(), 1, s != "" ? s : count.ToString());
                                // ItemsSpec is keyed by the grid row object. Its spec lines are
                                // repeated after every unit row, so each split unit carries its
                                // own specs.
                                if ((ItemsSpec.ContainsKey(drv)))
                                {
                                    string[] spc = ItemsSpec[drv].Split('\n');
                                    foreach(string item in spc)
                                    {
                                        if (string.IsNullOrWhiteSpace(item))
                                            continue;
                                        // A spec line of the form "a|b" prints as " b X a" with
                                        // empty C2 and C3. The " X " is what the sticker grouping
                                        // below uses to attach specs to the item row above them.
                                        dta.Rows.Add(" " + item.Split('|')[1] + " X " + item.Split('|')[0], "","");
                                    }
                                }
                            }
                            // The row's ملاحظة note is added once, after all unit rows and their
                            // specs.
                            if (drv.Cells["ملاحظة"].Value.ToString() != "")
                                dta.Rows.Add(drv.Cells["ملاحظة"].Value.ToString(), "" , "");
                        }
                        else
                        {
                            // Large or isQuantity rows print as one row with the full quantity. C3
                            // is "*" when اضافي is non-empty and "##" otherwise. Here the note
                            // comes before the specs, which is the reverse of the unit branch.
                            s = "";
                            if (drv.Cells["اضافي"].Value.ToString().Trim() != "")
                                count+=n;
                            else
                                s = "##";
                            dta.Rows.Add(drv.Cells[1].Value.ToString(), n,  s != "" ? s : "*");
                            if (drv.Cells["ملاحظة"].Value.ToString()!="")
                                dta.Rows.Add(drv.Cells["ملاحظة"].Value.ToString(), "", "");
                            if ((ItemsSpec.ContainsKey(drv)))
                            {
                                string[] spc = ItemsSpec[drv].Split('\n');
                                foreach (string item in spc)
                                {
                                    if (string.IsNullOrWhiteSpace(item))
                                        continue;
                                    dta.Rows.Add(" " + item.Split('|')[1] + " X " + item.Split('|')[0], "", "");
                                }
                            }
                        }
                    }
                }
                Microsoft.Reporting.WinForms.ReportDataSource datasource = new Microsoft.Reporting.WinForms.ReportDataSource("DS", dta);
                lr.DataSources.Clear();
                lr.DataSources.Add(datasource);
                string ty = "";
                // A type containing SafariLang is reduced to exactly SafariLang. This overwrites
                // the shared OptionType field, so the shortened value remains after printing.
                if (!OptionType.Equals(""))
                {
                    if (OptionType.Contains(SafariLang))
                    {
                        OptionType = SafariLang;
                    }
                    if (!string.IsNullOrWhiteSpace(OptionType))
                        ty = "(" + OptionType + ") - ";
                }
                string _notestr = "";
                // The note block is built when either the note or the account is non-empty. The
                // account goes on its own line under the note label.
                if (!txt_NoteStr.Text.Trim().Equals("") || !txt_AccString.Text.Trim().Equals(""))
                {
                    _notestr = "ملاحظة : " + txt_NoteStr.Text.Trim();
                    if (!txt_AccString.Text.Equals(""))
                        _notestr += "\n" + txt_AccString.Text;
                }
                List<Microsoft.Reporting.WinForms.ReportParameter> parameters = new List<Microsoft.Reporting.WinForms.ReportParameter>();
                // The InvoiceDate parameter carries an image URL on filesHost at HTTPPORT. That
                // external image can only load because EnableExternalImages is turned on before
                // SetParameters.
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("InvoiceDate", "http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + @"/black.png"));
                // With a destination such as "PrinterX:Label", the title's second line shows
                // "Label", while "PrinterX" is the printer name. A key without ':' shows in full.
                // The text after '|' is the note block.
                if (dst.Equals(""))
                    parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("title", ty + "فاتورة رقم " + (invoiceNumberZero ? 0 : theId) +"|" + _notestr));
                else
                    parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("title", ty + "فاتورة رقم " + (invoiceNumberZero ? 0 : theId) + "\n" + (dst.Contains(":") ? dst.Split(':')[1] : dst) + "|" + _notestr));
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("total", total.Text));
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
                // The "Report2-FontSize" option falls back to 8 when blank, and "pt" is appended,
                // so "10" becomes "10pt".
                string y = SystemOptions.GetVal("Report2-FontSize");
                if (string.IsNullOrWhiteSpace(y))
                    y = "8";
                y += "pt";
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("FontSize", y));

                //start: To Check Print-Stickers
                if ((dst.Contains(":") ? dst.Split(':')[0] : dst) == "Printer2" && SystemOptions.GetVal("Print-Stickers")=="Y")
                {
                    // Sticker mode applies when the printer part of the destination is Printer2
                    // and Print-Stickers is "Y". It swaps in the sticker report and keeps only the
                    // parameters named in the list. The loop runs backwards so that removing an
                    // entry does not skip the next one.
                    lr.ReportEmbeddedResource = "SelveLor.Reports.TouchWOrderStickersReport.rdlc";
                    string[] parameterstoDelete = new string[] { "P_FontName", "title", "additional", "FontSize" };
                    for (int i = parameters.Count - 1; i >= 0; i--)
                        if (!parameterstoDelete.Contains(parameters[i].Name))
                            parameters.Remove(parameters[i]);
                }
                //end: To Check Print-Stickers

                lr.EnableExternalImages = true;
                lr.SetParameters(parameters);
                // "NoPrint" destinations and DONTPrintSafari skip physical printing only; the
                // SmallReport preview at the end still runs.
                if (!dst.Equals("NoPrint") && !DONTPrintSafari)
                {
                    if (dst.StartsWith("Printer"))
                    {
                        // A comma-separated destination prints the same report to every non-blank
                        // part, using each part's text before ':' as the printer name. The sticker
                        // test reads the whole dst, so every part follows the decision made from
                        // dst's first ':' segment.
                        if (dst.Contains(','))
                        {
                            string[] prts = dst.Split(',');
                            foreach (string prt in prts)
                            {
                                if (string.IsNullOrWhiteSpace(prt))
                                    continue;
                                Printer prn = new Printer();
                                if ((dst.Contains(":") ? dst.Split(':')[0] : dst) == "Printer2" && SystemOptions.GetVal("Print-Stickers") == "Y")
                                {
                                    // Each label table holds one row plus the following rows whose
                                    // C1 contains "X". Rows "A", " 1 X B" and "C" therefore print
                                    // as two labels: ["A", " 1 X B"] and ["C"]. The matching is
                                    // case-sensitive and also absorbs any item name containing
                                    // "X".
                                    for (int i = 0; i < dta.Rows.Count; i++)
                                    {
                                        DataTable dta2 = dta.Clone();
                                        dta2.Rows.Clear();
                                        dta2.Rows.Add(dta.Rows[i].ItemArray);
                                        try
                                        {
                                            while (dta.Rows[i + 1][0].ToString().Contains("X"))
                                            {
                                                dta2.Rows.Add(dta.Rows[i + 1].ItemArray);
                                                i++;
                                            }
                                        }
                                        catch { }
                                        // The report's data source is replaced for each label, so
                                        // after the loop lr holds only the last label's table. The
                                        // preview at the end receives the full datasource
                                        // separately.
                                        lr.DataSources.Clear();
                                        lr.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DS", dta2));
                                        prn.Print2(lr, (prt.Contains(":") ? prt.Split(':')[0] : prt));
                                    }
                                }
                                else
                                {
                                    prn.Print2(lr, (prt.Contains(":") ? prt.Split(':')[0] : prt));
                                }
                                
                            }
                        }
                        else
                        {
                            Printer prn = new Printer();
                            if ((dst.Contains(":") ? dst.Split(':')[0] : dst) == "Printer2" && SystemOptions.GetVal("Print-Stickers") == "Y")
                            {
                                for (int i = 0; i < dta.Rows.Count; i++)
                                {
                                    DataTable dta2 = dta.Clone();
                                    dta2.Rows.Clear();
                                    dta2.Rows.Add(dta.Rows[i].ItemArray);
                                    try
                                    {
                                        while (dta.Rows[i + 1][0].ToString().Contains("X"))
                                        {
                                            dta2.Rows.Add(dta.Rows[i + 1].ItemArray);
                                            i++;
                                        }
                                    }
                                    catch { }
                                    lr.DataSources.Clear();
                                    lr.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DS", dta2));
                                    prn.Print2(lr, (dst.Contains(":") ? dst.Split(':')[0] : dst));
                                }
                            }
                            else
                            {
                                prn.Print2(lr, (dst.Contains(":") ? dst.Split(':')[0] : dst));
                            }
                        }
                    }
                    else
                    {
                        // A destination not starting with "Printer", for example an empty key, is
                        // printed on Printer2. Here the sticker option alone splits the output
                        // into labels, but the report resource was not switched to the sticker
                        // report because dst did not start with Printer2.
                        Printer prn = new Printer();
                        if(SystemOptions.GetVal("Print-Stickers") == "Y")
                        {
                            for (int i = 0; i < dta.Rows.Count; i++)
                            {
                                DataTable dta2 = dta.Clone();
                                dta2.Rows.Clear();
                                dta2.Rows.Add(dta.Rows[i].ItemArray);
                                try
                                {
                                    while (dta.Rows[i + 1][0].ToString().Contains("X"))
                                    {
                                        dta2.Rows.Add(dta.Rows[i + 1].ItemArray);
                                        i++;
                                    }
                                }
                                catch { }
                                lr.DataSources.Clear();
                                lr.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DS", dta2));
                                prn.Print2(lr, "Printer2");
                            }
                        }
                        else
                        {
                            prn.Print2(lr, "Printer2");
                        }
                    }
                }

                // Runs for every destination key, whether or not anything was printed, using the
                // full table and the final parameter list.
                SelveLor.Global.Functions.SmallReport(reportViewer1, lr, datasource , parameters);
            }
        }

        /// <summary>
        /// Prints return tickets per destination key in DicInvoiceReturned. Each row is an item's
        /// display string, its returned count and "*". The title prefix comes from RoomName when
        /// one is set. There is no sticker mode, no DONTPrintSafari check and no preview, and
        /// neither dictionary is cleared by this method.
        /// </summary>
        public void PrintRetured()
        {
            foreach (KeyValuePair<string,List<string>> dst in DicInvoiceReturned)
            {
                Microsoft.Reporting.WinForms.LocalReport lr = new Microsoft.Reporting.WinForms.LocalReport();
                if (paperType == 1)
                    lr.ReportEmbeddedResource = "SelveLor.Reports.TouchOrderReport2.rdlc";
                else
                    lr.ReportEmbeddedResource = "SelveLor.Reports.TouchWOrderReport2.rdlc";
                DataTable dta = new DataTable();
                dta.Columns.Add("C1");
                dta.Columns.Add("C2");
                dta.Columns.Add("C3");
                foreach (KeyValuePair<string, double> ite in DicQuantReturned)
                {
                    // Rows come from DicQuantReturned, so an id listed several times under one key
                    // still prints once. Its count is the total over all clicks. Clicking a red
                    // row for item 7 twice with cell 5 "Printer1,Printer3" prints "7" with 2 on
                    // both printers.
                    if (DicInvoiceReturned[dst.Key].Contains(ite.Key))
                    {
                        dta.Rows.Add(Classes.Items.retreiveItemString(ite.Key), ite.Value ,"*");
                    }
                }

                Microsoft.Reporting.WinForms.ReportDataSource datasource = new Microsoft.Reporting.WinForms.ReportDataSource("DS", dta);
                lr.DataSources.Clear();
                lr.DataSources.Add(datasource);
                string ty = "";
                if (!OptionType.Equals(""))
                {
                    if (OptionType.Contains(SafariLang))
                    {
                        // A Safari type is replaced by the "Safari" entry of langTable when that
                        // entry exists, otherwise by SafariLang. This also overwrites the shared
                        // OptionType.
                        OptionType = GlobalVars.langTable["Safari"] == null ? SafariLang : GlobalVars.langTable["Safari"].ToString();
                    }
                    if (!string.IsNullOrWhiteSpace(OptionType))
                        ty = "(" + OptionType + ") - ";
                }
                string _notestr = "";
                if (!txt_NoteStr.Text.Trim().Equals(""))
                    _notestr = "ملاحظة : " + txt_NoteStr.Text.Trim();
                List<Microsoft.Reporting.WinForms.ReportParameter> parameters = new List<Microsoft.Reporting.WinForms.ReportParameter>();
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("InvoiceDate", "http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + @"/black.png"));
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("title", "إلغاء" + (!string.IsNullOrWhiteSpace(RoomName) ? " (" + RoomName + ")" : "") + "|" + _notestr));
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("total", total.Text));
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
                string y = SystemOptions.GetVal("Report2-FontSize");
                if (string.IsNullOrWhiteSpace(y))
                    y = "8";
                y += "pt";
                parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("FontSize", y));
                lr.EnableExternalImages = true;
                lr.SetParameters(parameters);
                // Keys starting with "Printer" use their text before ':' as the printer name; any
                // other key except "NoPrint" goes to Printer2.
                if (!dst.Key.Equals("NoPrint"))
                {
                    Printer prn = new Printer();
                    if (dst.Key.StartsWith("Printer"))
                        prn.Print2(lr, (dst.Key.Contains(":") ? dst.Key.Split(':')[0] : dst.Key));
                    else
                        prn.Print2(lr, "Printer2");
                }
            }
        }
        /// <summary>
        /// A click in the اضافي column opens the item-collecting picker and never changes
        /// quantities. A click anywhere else removes one unit from the row. On a red row, that unit
        /// is first recorded as a return for each destination in cell 5. Any exception, for example
        /// from header clicks with RowIndex -1, is swallowed by the outer catch.
        /// </summary>
        public void dgvItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == dgvItems.Columns["اضافي"].Index)
                {
                    // RowIndexClick is reset here and then set before each addToDGV call, placing
                    // the picked extras right below the clicked row.
                    RowIndexClick = -1;
                    try
                    {
                        string id = dgvItems.Rows[e.RowIndex].Cells[0].Value.ToString();
                        string typeid = Classes.Items.retreiveItemType(id);
                        string invid = dgvItems.Rows[e.RowIndex].Cells[5].Value.ToString();
                        // The picker appears only when the item's type does not start with
                        // "a_gathering" and the "Items-Collecting" option is "Y".
                        if (!typeid.ToLower().StartsWith("a_gathering") && SystemOptions.GetVal("Items-Collecting")=="Y")
                        {
                            List<ItemsCollecting> list = ItemsCollecting.retreiveItemsCollecting(id);
                            List<string> listids = new List<string>();
                            List<string> listitems = new List<string>();
                            list.ForEach(it => listids.Add(it.theItemId));
                            list.ForEach(it => listitems.Add(Classes.Items.retreiveItemString(it.theItemId)));

                            string txtr = dgvItems.Rows[e.RowIndex].Cells["ملاحظة"].Value.ToString();
                            // The picker edits the row's note through ref and returns the chosen
                            // ids as comma-separated text. The note is written back to the grid
                            // before the cancel check runs.
                            string r = ListCheckBox.ShowTextBox(listitems, listids,ref txtr,false,false,"",true);
                            dgvItems.Rows[e.RowIndex].Cells["ملاحظة"].Value = txtr;
                            // Cancels only when nothing was picked and the note is blank. An
                            // edited note alone therefore is kept.
                            if((r == null || r == "") && string.IsNullOrWhiteSpace(txtr))
                            {
                                ControlsStyle.StatusBarStyle(PP, "تم الغاء", true, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                                return;
                            }
                            if (list.Count == 0)
                                return;
                            listids = r.Split(',').ToList();
                            for (int i = 0; i < listids.Count; i++)
                            {
                                ItemsCollecting ic = list.Find(it => it.theItemId == listids[i]);
                                Classes.Items item = Classes.Items.retreiveItem(listids[i]);
                                // For a click on row 3 with two picks, RowIndexClick becomes 4 and
                                // then 5, so the extras are added in pick order directly beneath
                                // the row.
                                RowIndexClick = e.RowIndex + i+1;
                                // Price and quantity come from the item-collecting entry, not from
                                // the item itself. The clicked row's cell 5 destinations are
                                // copied onto the extra so it prints at the same destinations.
                                addToDGV(item.ItemId, item.ItemString, ic.Price.ToString("0.0"), list.Find(it => it.theItemId == listids[i]).Quantity,invid,item.ItemParent,item.ItemType,"",item.prop3);
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Returning here keeps a click in the اضافي column from also removing a unit
                    // below.
                    return;
                }
                if (dgvItems.Rows[e.RowIndex].DefaultCellStyle.BackColor == Color.Red)
                {
                    // Removing sent rows requires the "TouchOrder-Cancel" option to be "Y";
                    // otherwise a message panel is shown and the row stays.
                    if (SystemOptions.GetVal("TouchOrder-Cancel") != "Y")
                    {
                        ScreenMessages.GetPanel("لا يمكن الحذف !", "تم الإرسال للمطبخ", true);
                        return;
                    }
                    // Each click records one returned unit per item id. The id is added to each
                    // destination listed in cell 5, so PrintRetured can route the return to the
                    // same printers the item was sent to.
                    if (!DicQuantReturned.ContainsKey(dgvItems.Rows[e.RowIndex].Cells[0].Value.ToString()))
                        DicQuantReturned.Add(dgvItems.Rows[e.RowIndex].Cells[0].Value.ToString(), 1);
                    else
                        DicQuantReturned[dgvItems.Rows[e.RowIndex].Cells[0].Value.ToString()] +=1;
                    string[] invs = dgvItems.Rows[e.RowIndex].Cells[5].Value.ToString().Split(',');
                    foreach (string inv in invs)
                    {
                        if (!DicInvoiceReturned.ContainsKey(inv))
                            DicInvoiceReturned.Add(inv, new List<string>() { dgvItems.Rows[e.RowIndex].Cells[0].Value.ToString() });
                        else
                            DicInvoiceReturned[inv].Add(dgvItems.Rows[e.RowIndex].Cells[0].Value.ToString());
                    }
                }
                // A quantity above 1 drops by one, so "3" becomes "2" and "1.5" becomes "0.5". A
                // quantity of 1 or less removes the row, and updateTot then recalculates the
                // totals.
                double quan = double.Parse(dgvItems.Rows[e.RowIndex].Cells[2].Value.ToString());
                if (quan > 1)
                    dgvItems.Rows[e.RowIndex].Cells[2].Value = (quan - 1) + "";
                else
                    dgvItems.Rows.RemoveAt(e.RowIndex);
                updateTot();                
            }
            catch { }
        }

        /// <summary>
        /// Runs its body only on the first paint. FTimeLoad is cleared before the work, so later
        /// paints do nothing. PP is sized to its grandparent, 20 pixels shorter, and sizing errors
        /// are ignored. The note box gets focus unless PointAccount is "N".
        /// </summary>
        public void PP_Paint(object sender, PaintEventArgs e)
        {
            if (FTimeLoad)
            {
                FTimeLoad = false;
                try
                {
                    PP.Width = PP.Parent.Parent.Width;
                    PP.Height = PP.Parent.Parent.Height - 20;
                }
                catch { }
                if(!PointAccount.Equals("N"))
                txt_NoteStr.Focus();
            }
            
        }
    }
}
