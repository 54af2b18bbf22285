/*
 * The form's code handles cheque scanning, keyboard shortcuts and report printing for money in/out
 * vouchers. StartScan picks the focused cheque row, or the first one, and starts the Epson scanner
 * with FillChequeReaderData as its callback. Each callback fills the current row from a text file
 * and two images, then moves idx and chkdet to the next row, scrolling when needed. SAVECLK_Click
 * branches on the Tag text of SAVECLK to start a new voucher, export, import, send an SMS, copy,
 * scan, save and reopen or close, or save and open an invoice. btn_PrintOutCh_Click and printme
 * build DataTables from the cheque rows and text boxes and pass them to RDLC reports, and
 * calculate converts TotalIn with the currency values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Orders;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Money
{
    public partial class InOut : Form, IMessageFilter
    {
        /// <summary>
        /// Sets idx and chkdet to the cheque row whose GetFocusedControl returns true. The scanner
        /// callback writes into chkdet and moves on from idx, so these fields must be set before
        /// scanning starts. NumOfDocument is passed on to the scanner: SAVECLK_Click sends 0 for
        /// the "Cheque" tag and 1 for "OneCheque".
        /// </summary>
        private void StartScan(int NumOfDocument)
        {
            idx = 0;
            // With no cheque rows there is nowhere to put scanned data, so the scan is never
            // started.
            if (P2.Controls.Count == 0)
                return;
            bool rowFocused = false;
            for (; idx < P2.Controls.Count; idx++)
            {
                chkdet = (CheckDetail)P2.Controls[idx];
                if (chkdet.GetFocusedControl())
                {
                    rowFocused = true;
                    break;
                }
            }

            // If no row had focus, the loop ends with idx equal to Controls.Count. It is reset to
            // the first row, whose cheque-number box gets focus. Example: 3 rows with none focused
            // leave idx at 3, and it is reset to 0.
            if (!rowFocused)
            {
                idx = 0;
                chkdet = (CheckDetail)P2.Controls[idx];
                chkdet.Controls["panel1"].Controls["txt_checkNo"].Focus();

            }

            try
            {
                // The scanner is created on first use and kept in Vars.scannerEpson. Later calls
                // reuse that instance, which was built with the form and callback given on the
                // first call.
                if (Vars.scannerEpson == null)
                    Vars.scannerEpson = new ScannerCheque.ScannerEpson(this, FillChequeReaderData);
                Vars.scannerEpson.StartScan(NumOfDocument);
            }
            catch { }


        }

        /// <summary>
        /// Callback given to the scanner with the path of a text file. The two images are read from
        /// beside it, with ".txt" replaced by "_Image_Front.jpg" and "_Image_Back.jpg". It returns
        /// false only for a blank path. Any other input returns true, including a failed read or
        /// parse, whose exception message is shown in a message box.
        /// </summary>
        private bool FillChequeReaderData(string pathfile)
        {

            try
            {
                if (pathfile.Trim() == "")
                    return false;
                var data = File.ReadAllText(pathfile);
                // The trimmed text is split on single spaces. The code reads the first three
                // fields as cheque id, bank field and account field.
                var datax = data.Trim().Split(' ');

                if (chkdet != null)
                {

                    chkdet.Check.Image_Front = Image.FromFile(pathfile.Replace(".txt", "_Image_Front.jpg"));
                    chkdet.Check.Image_Back = Image.FromFile(pathfile.Replace(".txt", "_Image_Back.jpg"));

                    using (var ms = new MemoryStream())
                    {
                        chkdet.Check.Image_Front.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

                    }

                    using (var ms = new MemoryStream())
                    {
                        chkdet.Check.Image_Back.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    }

                    // Field 0 loses its first character to give ChID. The part of field 1 before
                    // '/' loses its first character and is parsed as BankId. Field 2 loses its
                    // last character. Example: "A123 B45/67 890C" gives ChID "123", BankId 45 and
                    // AccountOwnerNo "890".
                    chkdet.Check.ChID = datax[0].Substring(1);
                    // If this part is not numeric, int.Parse throws and the catch shows the
                    // message. The row keeps the images and ChID already assigned, and LoadData is
                    // not called.
                    chkdet.Check.BankId = int.Parse(datax[1].Split('/')[0].Substring(1));
                    chkdet.Check.AccountOwnerNo = datax[2].Substring(0, datax[2].Length - 1);
                    chkdet.LoadData(true);
                    // idx moves to the next row, so the next scanned cheque lands there.
                    idx++;

                    // The callback may arrive off the UI thread. If so, BeginInvoke on
                    // StartForm.myHome queues the scrolling and focus work on that thread. Because
                    // that call does not wait, the lambda reads idx and P2 when it runs. The else
                    // branch does the same work directly when no invoke is needed.
                    if (StartForm.myHome.InvokeRequired)
                    {
                        StartForm.myHome.BeginInvoke((MethodInvoker)(() =>
                        {
                            // When idx is past the last row, or the row at idx is hidden,
                            // Scroll_D_Click runs before that row is read and focused.
                            if (idx > P2.Controls.Count - 1)
                            {
                                Scroll_D_Click(null, null);
                            }
                            if (!P2.Controls[idx].Visible)
                            {
                                Scroll_D_Click(null, null);
                            }
                            // chkdet is re-pointed to the new row, making it the target of the
                            // next scan callback.
                            chkdet = (CheckDetail)P2.Controls[idx];
                            chkdet.Controls["panel1"].Controls["txt_checkNo"].Focus();

                        }));
                    }
                    else
                    {
                        if (idx > P2.Controls.Count - 1)
                            Scroll_D_Click(null, null);
                        if (!P2.Controls[idx].Visible)
                            Scroll_D_Click(null, null);
                        chkdet = (CheckDetail)P2.Controls[idx];
                        chkdet.Controls["panel1"].Controls["txt_checkNo"].Focus();
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return true;
        }

        // استقبال التحكم بلوحة المفاتيح
        private void SAVECLK_Click(object sender, EventArgs e)
        {
            // Tags are matched by prefix in the order written, and the first match wins. The new,
            // export and import branches and the OpenNew/CloseTab branch end the handler or skip
            // the final check. The SMS, Copy and scan branches fall through to the Alt+N check at
            // the end. Any other Tag, including one starting with "Alt+N", first goes through
            // btn_Save_Click. A null Tag throws at the first ToString, and the outer catch ends
            // the handler with no action.
            try
            {
                if (SAVECLK.Tag.ToString().StartsWith("Ctrl+N"))
                {
                    try { 
                        // The new-voucher branch goes on only if the confirmation panel returns
                        // true. Otherwise the current voucher is left as it is.
                        if (!ScreenMessages.GetPanel( "تحذير !",  "تعديل سند جديد",  true,true,  true, "موافق", "إلغاء", false, null, null,null, 6,7, 396, false))
                        {
                            return;
                        }
                        SaveFlag = false;
                        // A fresh Money object replaces the current one, so later saves, SMS and
                        // log entries use its MoneyId.
                        money = new Classes.Money();
                        // txt_AccountString is disabled while its text and the account id label
                        // are cleared, then enabled again.
                        txt_AccountString.Enabled = false;
                        txt_AccountString.Text = "";
                        lbl_AccountID.Text = "";
                        txt_AccountString.Enabled = true;
                        // Every amount box goes back to "0.0" and both note boxes are emptied.
                        txt_CashValue.Text = "0.0";
                        txt_Totalcheck.Text = "0.0";
                        txt_DiscountValue.Text = "0.0";
                        txt_PersonalAccount.Text = "0.0";
                        txt_FrattaValue.Text = "0.0";
                        txt_VisaValue.Text = "0.0";
                        txt_Note.Text = "";
                        txt_NoteReport.Text = "";
                        SetFormType(0);
                        // SetFormType(0) switches the form type, and clearing P2 removes every
                        // cheque row.
                        P2.Controls.Clear();

                        if (Type == Enums.MoneyType.MoneyIn.ToString())
                            LLL.Text = Functions.getLangStr("MoneyIn", "") + " " + Functions.getLangStr("New", "");
                        else if (Type == Enums.MoneyType.MoneyOut.ToString())
                        {
                            LLL.Text = Functions.getLangStr("MoneyOut", "") + " " + Functions.getLangStr("New", "");
                            // For MoneyOut, lblBox4_TextChanged is run by hand once the reset is
                            // done.
                            lblBox4_TextChanged(null, null);
                        }

                        ControlsStyle.StatusBarStyle(PP, "تم فتح سند جديد", false, panel2.Left, panel2.Width, 60, btn_Back.Top);

                    }
                    catch
                    {
                        // If any reset step throws, FunBack is called instead.
                        FunBack(null, null);
                    }
                    return;
                }
                else if (SAVECLK.Tag.ToString().StartsWith("Ctrl+E"))
                {
                    try
                    {
                        // P3_Paint runs first if P3_Clicked is still false. printme does the same
                        // before reading the totals.
                        if (!P3_Clicked)
                            P3_Paint(null, null);

                        string operation = "Add0";
                        bool done = false;
                        // operation starts as "Add0" and done as false. Both are passed by
                        // reference, so ExportMoney can change them.
                        Orders.OrderFunction.UsedFunction.ExportMoney(this, ref operation, ref done, false, false);
                    }
                    catch
                    {
                    }
                    return;
                }
                else if (SAVECLK.Tag.ToString().StartsWith("Ctrl+I"))
                {
                    try
                    {
                        if (!P3_Clicked)
                            P3_Paint(null, null);
                        Orders.OrderFunction.UsedFunction.ImportMoney(this);
                    }
                    catch { }
                    return;
                }
                else if (SAVECLK.Tag.ToString().StartsWith("Ctrl+Shift+S"))
                {
                    // Opens the SMS panel with the account id, the account name, the current
                    // voucher's MoneyId and its type.
                    Functions.SMSPanel(
                      PP,
                       lbl_AccountID.Text,
                       txt_AccountString.Text,
                       money.MoneyId.ToString(),
                       Type.ToString());
                }
                else if (SAVECLK.Tag != null && SAVECLK.Tag.ToString().StartsWith("Copy"))
                    Welcome.Globals.FunctionsClass.ChecksInOutF6(P2, new Action(() => Scroll_D_Click(sender, e)));
                else if (SAVECLK.Tag != null && SAVECLK.Tag.ToString().StartsWith("Cheque"))
                {
                    try
                    {
                        StartScan(0);
                    }
                    catch { }
                }
                else if (SAVECLK.Tag != null && SAVECLK.Tag.ToString().StartsWith("OneCheque"))
                {
                    try
                    {
                        StartScan(1);
                    }
                    catch { }
                }
                else if (SAVECLK.Tag != null && (SAVECLK.Tag.ToString().Equals("OpenNew") || SAVECLK.Tag.ToString().Equals("CloseTab")))
                {
                    SaveFlag = false;
                    btn_Save_Click(sender, e);
                    if (SaveFlag)
                    {
                        if (SAVECLK.Tag.ToString().Equals("OpenNew"))
                        {
                            StartForm.myHome.TabMethod("replace", Type == Enums.MoneyType.MoneyIn.ToString() ? "MoneyIn" : "MoneyOut", Type == Enums.MoneyType.MoneyIn.ToString() ? Functions.getLangStr("MoneyIn", "") : Functions.getLangStr("MoneyOut", ""));
                        }
                        else if (SAVECLK.Tag.ToString().Equals("CloseTab"))
                        {
                            StartForm.myHome.TabClose();

                        }

                    }

                    SaveFlag = false;

                }
                else
                    btn_Save_Click(sender, e);

                // Stores the account id in GlobalVars.InvAccountID and opens a new tab. For
                // MoneyOut that tab is InvoicesBuyNew. Otherwise it is InvoicesSellNew, or
                // InvoicesSellNewB when Styling.ISFormInUserStyle reports that variant.
                if (SAVECLK.Tag.ToString().StartsWith("Alt+N"))
                {
                    try
                    {
                        btn_Save_Click(sender, e);
                        GlobalVars.InvAccountID = lbl_AccountID.Text;
                        if (Type == Enums.MoneyType.MoneyOut.ToString())
                            StartForm.myHome.TabMethod("new", "InvoicesBuyNew", SelveLor.Global.Functions.getLangStr("InvoiceNew"));
                        else
                            StartForm.myHome.TabMethod("new", "InvoicesSellNew" + (Styling.ISFormInUserStyle("InvoicesSellNewB") ? "B" : ""), SelveLor.Global.Functions.getLangStr("InvoiceNew"));
                    }
                    catch { }

                    return;
                }


            }
            catch { }

        }




        /// <summary>
        /// Shared by four buttons. The two "1" buttons use ChecksInOut1.rdlc and the others use
        /// ChecksInOut3.rdlc. The two "E" buttons take the account name from NameLang1 in the
        /// accounts table, falling back to the text box when that is blank. New or unsaved vouchers
        /// are refused with a status message.
        /// </summary>
        private void btn_PrintOutCh_Click(object sender, EventArgs e)
        {
            if (formType == (int)Enums.FormType.New || notsaved)
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("PleaseConfirmSaving"), true, panel2.Left, panel2.Width, 60, btn_Back.Top);

            }
            else
            {
                bool accstrfromdata = false;
                string accstr = txt_AccountString.Text;
                if (btn_PrintOutChE == sender || btn_PrintOutChE1 == sender)
                {
                    accstr = Functions.GetVal("NameLang1", "accounts", "accountid", lbl_AccountID.Text.ToString());
                    if (string.IsNullOrWhiteSpace(accstr))
                        accstr = txt_AccountString.Text;
                    accstrfromdata = true;
                }



                report.Reset();

                if (sender == btn_PrintOutCh1 || sender == btn_PrintOutChE1)
                    report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.ChecksInOut1.rdlc";
                else
                    report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.ChecksInOut3.rdlc";

                // Six string columns: date, account name, value with one decimal, value in words,
                // item number and report note.
                var tbl = new System.Data.DataTable();


                tbl.Columns.Add("C1");
                tbl.Columns.Add("C2");
                tbl.Columns.Add("C3");
                tbl.Columns.Add("C4");
                tbl.Columns.Add("C5");
                tbl.Columns.Add("C6");

                int itemNum = 0;

                foreach (CheckDetail cc in P2.Controls)
                {
                    var check = cc.GetCheckData1();

                    // Zero-value cheques are skipped, so itemNum counts only printed cheques.
                    // Example: values 100, 0 and 50 get numbers 0 and 1.
                    if (check.CheckValue == 0)
                        continue;

                    // The words come from two NumberToTextString paths. When the name came from
                    // the text box, GetNumberAr is used on the value's string with a fixed Arabic
                    // suffix. When the name came from the database, IntegerToWords is used.
                    if (!accstrfromdata)
                    {
                        NumberToTextString n2 = new NumberToTextString(check.CheckValue.ToString());

                        tbl.Rows.Add(new object[] { check.CheckDate.ToString(GlobalVars.DateOnlyFormat), accstr, check.CheckValue.ToString("0.0"), n2.GetNumberAr() + "فقط لا غير", itemNum++, txt_NoteReport.Text });

                    }
                    else
                    {

                        NumberToTextString n2 = new NumberToTextString();

                        tbl.Rows.Add(new object[] { check.CheckDate.ToString(GlobalVars.DateOnlyFormat), accstr, check.CheckValue.ToString("0.0"), n2.IntegerToWords(check.CheckValue), itemNum++, txt_NoteReport.Text });

                    }
                }

                LLL.Visible = false;

                report.Visible = true;

                report.LocalReport.DisplayName = LLL.Text;
                report.LocalReport.EnableExternalImages = true;

                var reportParameterCollection = new List<Microsoft.Reporting.WinForms.ReportParameter>();
                // The font parameter is Arial when Functions.IsHebrew accepts the account name.
                // Otherwise it is the family of the first coconFont entry.
                if (Functions.IsHebrew(txt_AccountString.Text))
                    reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_FontName", "Arial"));
                else
                    reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));

                Microsoft.Reporting.WinForms.ReportDataSource rds = new Microsoft.Reporting.WinForms.ReportDataSource("DS", tbl);
                // Old data sources are cleared before "DS" is added, so printing again does not
                // stack sources on the viewer.
                report.LocalReport.DataSources.Clear();

                report.LocalReport.SetParameters(reportParameterCollection);
                report.LocalReport.DataSources.Add(rds);
                report.RefreshReport();
            }
        }

        private void btn_Print1_Click(object sender, EventArgs e)
        {
            printme(0);
        }

        private void btn_Print2_Click(object sender, EventArgs e)
        {
            printme(1);
        }
        /// <summary>
        /// type 0 shows InOut_Report.rdlc in the form's viewer. Any other value uses
        /// InOut_Report_Small.rdlc, sends it to a printer and then calls Functions.SmallReport.
        /// Nothing happens while btn_Print is hidden or disabled.
        /// </summary>
        private void printme(int type = 0)
        {
            if (!btn_Print.Visible || !btn_Print.Enable)
                return;
            Microsoft.Reporting.WinForms.LocalReport local_report;


            // A new or unsaved voucher is refused with the same status message as the cheque
            // print.
            if (formType == (int)Enums.FormType.New || notsaved)
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("PleaseConfirmSaving"), true, panel2.Left, panel2.Width, 60, btn_Back.Top);

            }
            else if (notsaved && SystemOptions.GetVal("Print-Without-Save") == "N")
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("PleaseConfirmSaving"), true, panel2.Left, panel2.Width, 60, btn_Back.Top);

            }
            else
            {
                P_Print.Visible = false;

                local_report = new Microsoft.Reporting.WinForms.LocalReport();
                if (type == 0)
                    local_report.ReportEmbeddedResource = "SelveLor.Reports.InOut_Report.rdlc";
                else
                    local_report.ReportEmbeddedResource = "SelveLor.Reports.InOut_Report_Small.rdlc";
                System.Data.DataTable tbl;

                System.Data.DataTable tbl2;

                tbl = new System.Data.DataTable();
                // tbl has eight columns, C1 to C8. Payment lines put "-" in C1 to C6, a label in
                // C7 and the amount text in C8. Cheque lines fill C1 to C5 with owner number,
                // cheque id, bank name, CheckString and date, and put the status in C7.
                for (int j = 1; j <= 8; j++) tbl.Columns.Add(string.Format("C{0}", j));

                tbl2 = new System.Data.DataTable();
                tbl2.Columns.Add("C1");
                tbl2.Columns.Add("C2");
                tbl2.Columns.Add("C3");
                if (!P3_Clicked)
                    P3_Paint(null, null);
                // Cash, discount, Fratta and Visa are each parsed in turn, and a line is added
                // only when the value is nonzero. Text that fails to parse becomes 0 and adds no
                // line.
                double res = 0;
                double.TryParse(txt_CashValue.Text, out res);
                if (res != 0)
                {
                    tbl.Rows.Add(new object[] { "-", "-", "-", "-",
                        "-", "-", Functions.getLangStr("Cash"), txt_CashValue.Text });
                }
                double.TryParse(txt_DiscountValue.Text, out res);
                if (res != 0)
                {
                    tbl.Rows.Add(new object[] { "-", "-", "-", "-",
                        "-", "-", Functions.getLangStr("Discount"), txt_DiscountValue.Text });
                }
                double.TryParse(txt_FrattaValue.Text, out res);
                if (res != 0)
                {
                    tbl.Rows.Add(new object[] { "-", "-", "-", "-",
                        "-", "-", LFrattaStrAcc.Text, txt_FrattaValue.Text });
                }
                double.TryParse(txt_VisaValue.Text, out res);
                if (res != 0)
                {

                    tbl.Rows.Add(new object[] { "-", "-", "-", "-",
                        "-", "-", LVisaStrAcc.Text, txt_VisaValue.Text });
                }



                // The status column is "-" for MoneyIn and a fixed Arabic label for MoneyOut.
                // Cheques picked from the grid below get a different label.
                string statuscheck = "-";
                if (Type == Enums.MoneyType.MoneyOut.ToString())
                    statuscheck = "صادر";

                foreach (CheckDetail cc in P2.Controls)
                {
                    var check = cc.GetCheckData1();
                    if (check.CheckValue == 0)
                        continue;
                    // The bank name is looked up once per cheque through Functions.GetVal on the
                    // Banks table by BankId.
                    tbl.Rows.Add(new object[] { check.AccountOwnerNo, check.ChID,
                        Functions.GetVal("BankString","Banks","BankId",check.BankId.ToString()),
                        check.CheckString,  check.CheckDate.ToString(GlobalVars.DateOnlyFormat),"-", statuscheck,check.CheckValue.ToString("0.0") });
                }

                // For MoneyOut, each checked row of dgv_AvailableCheck is added using its
                // Arabic-named columns. P_Tab3_Paint runs first if it has not run yet.
                if (Type == Enums.MoneyType.MoneyOut.ToString())
                {
                    if (!P_Tab3_Paint_Cliced)
                        P_Tab3_Paint(null, null);

                    statuscheck = "مجيَّر";
                    bool val1;
                    foreach (DataGridViewRow row in dgv_AvailableCheck.Rows)
                    {
                        // Cell 0 holds the selection flag as text, which is read with bool.Parse.
                        val1 = bool.Parse(row.Cells[0].Value.ToString());
                        if (val1 == true)
                        {

                            tbl.Rows.Add(new object[] { row.Cells["رقم صاحب الشيك"].Value.ToString(), row.Cells["رقم الشيك"].Value.ToString(),
                       row.Cells["البنك"].Value.ToString(),
                        row.Cells["صاحب الشيك"].Value.ToString(),  row.Cells["تاريخ الاستحقاق"].Value.ToString(),"-", statuscheck,row.Cells["المبلغ"].Value.ToString() });
                        }

                    }
                }

                string CNTRNum = "";
                // The voucher's TypeCNTR is added to the report title only when it is nonzero.
                if (money.TypeCNTR != 0)
                {
                    CNTRNum = " رقم " + money.TypeCNTR;
                }
                // showhide starts as "d1|d2". When no data lines were added, it becomes "h1|d2".
                string showhide = "d1|d2";

                if (tbl.Rows.Count == 0)
                    showhide = showhide.Replace("d1", "h1");

                LLL.Visible = false;


                double T_Discount = 0;
                double.TryParse(txt_DiscountValue.Text, out T_Discount);

                var reportParameterCollection = new List<Microsoft.Reporting.WinForms.ReportParameter>();

                // Parameters

                if (Functions.IsHebrew(txt_AccountString.Text))
                    reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_FontName", "Arial"));
                else
                    reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));

                // The cover and footer image parameters are HTTP URLs built from filesHost and
                // HTTPPORT. The report can load them because EnableExternalImages is set to true
                // before rendering.
                reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_Image1URL",
                  "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/cover.png"));
                reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/footer.png"));
                reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("W_ReportTitle", Type == Enums.MoneyType.MoneyIn.ToString() ?
                    Functions.getLangStr("MoneyIn") + CNTRNum : Functions.getLangStr("MoneyOut") + CNTRNum));
                reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("type", Type == Enums.MoneyType.MoneyIn.ToString() ? "1" : "2"));
                reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("showhide", showhide));
                reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("AccName", "اسم الحساب : " + txt_AccountString.Text));
                reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("InOutDate", "التاريخ : " + txt_Date1.Value.ToString(GlobalVars.DateOnlyFormat)));
                reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("CurrName", "العملة : " + txt_Curr1.Text));
                reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("CurrVal", "قيمة العملة : " + txt_Curr2.Text));
                // DisVis is "Y" when the discount is zero or unparsable, and empty otherwise.
                reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("DisVis", T_Discount == 0 ? "Y" : ""));
                reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("RS1", label1.Text));
                reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("RS2", label4.Text));
                reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("note", txt_NoteReport.Text));
                reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("ShowMoney",
                    SystemOptions.GetVal("Show-Money-InOut-Report")));

                // PrinterUserId is set only when the Order-Show-UserNum option is "Y".
                if (SystemOptions.GetVal("Order-Show-UserNum").Equals("Y"))
                    reportParameterCollection.Add(new Microsoft.Reporting.WinForms.ReportParameter("PrinterUserId", Functions.getLangStr("UserName") + ": " + UserParameter.CurrentUser.UserId));

                // tbl2 always holds one row with the previous total, TotalIn and TotalOut, and is
                // bound as "DS2".
                tbl2.Rows.Add(new object[] { txt_TotalPrevious.Text, TotalIn.Text, TotalOut.Text });

                Microsoft.Reporting.WinForms.ReportDataSource rds = new Microsoft.Reporting.WinForms.ReportDataSource("DS", tbl);

                Microsoft.Reporting.WinForms.ReportDataSource rds2 = new Microsoft.Reporting.WinForms.ReportDataSource("DS2", tbl2);


                // The viewer is reset and gets the report name from local_report, then both data
                // sources and the parameters are bound before refreshing.
                if (type == 0)
                {
                    report.Visible = true;

                    report.Reset();
                    report.LocalReport.ReportEmbeddedResource = local_report.ReportEmbeddedResource;

                    report.LocalReport.DisplayName = LLL.Text;
                    report.LocalReport.DataSources.Clear();
                    report.LocalReport.EnableExternalImages = true;

                    report.LocalReport.DataSources.Add(rds);
                    report.LocalReport.DataSources.Add(rds2);
                    report.LocalReport.SetParameters(reportParameterCollection);
                    report.RefreshReport();

                    report.BringToFront();
                }
                else
                {

                    local_report.ReportEmbeddedResource = local_report.ReportEmbeddedResource;

                    local_report.DisplayName = LLL.Text;
                    local_report.DataSources.Clear();
                    local_report.EnableExternalImages = true;

                    local_report.DataSources.Add(rds);
                    local_report.DataSources.Add(rds2);
                    local_report.SetParameters(reportParameterCollection);


                    Printer pp = new Printer();
                    // The printer name is read from ConfigFiles/PrinterName.txt, relative to the
                    // working directory, when that file exists. Otherwise "Printer1" is used.
                    pp.Print(local_report, File.Exists("ConfigFiles/PrinterName.txt") ? File.ReadAllText("ConfigFiles/PrinterName.txt") : "Printer1", "");

                    Functions.SmallReport(report, local_report, rds, reportParameterCollection);
                }


                // The print is logged only when User-Log is "Y" and the current user's LogOptions
                // include "M". The entry is recorded against the voucher's MoneyId.
                if (SystemOptions.GetVal("User-Log").Equals("Y"))
                {
                    LogOptions lg = LogOptions.retrieveLogOption(UserParameter.CurrentUser.UserId);
                    if (lg != null && lg.Options.Contains("M"))
                    {
                        UserLog ul = new UserLog("");
                        ul.Action = "Print";
                        ul.LType = "Money";
                        ul.OPName = money.MoneyType;
                        ul.TDate = DateTime.Now;
                        ul.UserId = UserParameter.CurrentUser.UserId;
                        ul.UserMonitor = lg.UserMonitor;
                        ul.Insert(money.MoneyId);

                    }

                }
            }
        }

        private void Pic_Image_Click(object sender, EventArgs e)
        {
            P_Print.Visible = false;
        }

        /// <summary>
        /// A dirty cell is committed at once, so a checkbox toggle in dgv reaches its value without
        /// the user leaving the cell.
        /// </summary>
        private void dgvReturnCC_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgv.IsCurrentCellDirty)
            {
                dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Scrolls down, then sets focus in the last cheque row. Exceptions, such as the one raised
        /// when there are no rows, are ignored.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {

            try
            {

                Scroll_D_Click(sender, e);

                ((CheckDetail)P2.Controls[P2.Controls.Count - 1]).setfocusto();
            }
            catch { }
        }

        private void L01_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each of these getters returns the box text as shown, without parsing it.
        /// </summary>
        public string getCash()
        {
            return txt_CashValue.Text;
        }
        public string getChecks()
        {
            return txt_Totalcheck.Text;
        }

        public string getPersonal()
        {
            return txt_PersonalAccount.Text;
        }


        public string getDiscount()
        {
            return txt_DiscountValue.Text;
        }
        public string getTotalAmmount()
        {
            return TotalIn.Text;
        }
        /// <summary>
        /// Unlike getTotalAmmount, this returns the value computed by totCost rather than TotalIn's
        /// text.
        /// </summary>
        public double getTotalAmmountD()
        {
            return totCost();
        }


        private void LogClick_Click(object sender, EventArgs e)
        {
            if (money == null)
                return;
            // The log key joins "Money", the insert date and MoneyId with GlobalVars.SEP. It is
            // opened in a tab named "UserLog|" plus that key.
            string opid = "Money" + GlobalVars.SEP + money.MoneyInsertDate.ToString(GlobalVars.DateOnlyFormat) + GlobalVars.SEP + money.MoneyId;

            StartForm.myHome.TabMethod("new", "UserLog|" + opid, "سجل الحركات");
        }

        /// <summary>
        /// Calls the handler at index 1 of listEventHandler. Any exception is ignored, including an
        /// index that does not exist.
        /// </summary>
        private void txt_Totalcheck_Click(object sender, EventArgs e)
        {
            try
            {
                listEventHandler[1](sender, e);
            }
            catch { }
        }

        private void txt_PersonalAccount_Click(object sender, EventArgs e)
        {
            try
            {
                // Calls the handler at index 2 of listEventHandler, with the same handling.
                listEventHandler[2](sender, e);
            }
            catch { }
        }


        private void pBox_ShowImage_Click(object sender, EventArgs e)
        {
            pBox_ShowImage.Image = null;
            pBox_ShowImage.Visible = false;
        }

        private void txt_CurrType2_TextChanged(object sender, EventArgs e)
        {
            calculate();
        }
        /// <summary>
        /// Result = TotalIn × txt_Curr2 ÷ txt_CurrConv, shown with three decimals. Example: 100 ×
        /// 3.5 ÷ 0.5 gives "700.000". Unparsable boxes count as 0, and a zero divisor gives "0.0".
        /// </summary>
        void calculate()
        {
            try
            {
                double t1;
                double.TryParse(TotalIn.Text, out t1);
                double t2;
                double.TryParse(txt_Curr2.Text, out t2);
                double t3;
                double.TryParse(txt_CurrConv.Text, out t3);

                double res = t1 * t2;

                if (t3 != 0)
                {
                    res = res / t3;

                    txt_ResVal.Text = res.ToString("0.000");
                }
                else
                    txt_ResVal.Text = "0.0";
            }
            catch
            {
                txt_ResVal.Text = "0.0";
            }
        }

        private void TotalIn_TextChanged(object sender, EventArgs e)
        {
            calculate();
        }

        private void txt_CurrConv_TextChanged(object sender, EventArgs e)
        {
            calculate();
        }

        private void txt_ResVal_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The account balance is refreshed each time P5 becomes visible while an account id is
        /// set.
        /// </summary>
        private void P5_VisibleChanged(object sender, EventArgs e)
        {
            if (P5.Visible && !string.IsNullOrWhiteSpace(lbl_AccountID.Text))
            {
                txt_Rassed.Text = Classes.Accounts.TotalMoney(lbl_AccountID.Text).ToString();
            }
        }

        /// <summary>
        /// Times the gaps between changes in the length of the reader text. Each length change adds
        /// the stopwatch's elapsed seconds to doubles and restarts it. Empty text stops and resets
        /// the stopwatch and clears mytext. Nothing runs while txt_CheckReader is disabled.
        /// </summary>
        private void txt_CheckReader_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!txt_CheckReader.Enabled)
                    return;
                // The timer is created once, on the first change, with a 200 ms interval, and its
                // handler calls checklist.
                if (checktimer == null)
                {
                    checktimer = new System.Timers.Timer();
                    checktimer.Enabled = true;
                    checktimer.Interval = 200;
                    checktimer.Elapsed += Checktimer_Elapsed;
                }

                string text = txt_CheckReader.Text.Trim();
                if (string.IsNullOrWhiteSpace(text))
                {
                    stopwatch.Stop();
                    stopwatch.Reset();
                    mytext = "";
                    return;
                }

                if (text.Length != mytext.Length)
                {
                    stopwatch.Stop();
                    doubles.Add(stopwatch.Elapsed.TotalSeconds);
                    mytext = text;
                    stopwatch.Reset();
                    stopwatch.Start();
                }
            }
            catch { }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread. The timer is disabled while
        /// checklist runs so a long run does not overlap the next tick, then enabled again.
        /// </summary>
        private void Checktimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            checktimer.Enabled = false;
            checklist();
            checktimer.Enabled = true;
        }
    }
}
