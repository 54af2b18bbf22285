/*
 * Runs a hidden Windows Forms form that polls for orders on a timer and prints them. Each tick
 * reads connection and interval settings from files under path, reopens the shared MySQL
 * connection if needed, and reloads the print options. It then calls getData to load an invoice
 * and group its unprinted lines by printer key in DicInvoice. Next it prints twice through
 * PrintNewStyle or Print_Invoice: first per printer key with PrintOnMain false, then the whole
 * invoice with PrintOnMain true. sendprint then prints the kitchen tickets. If any of these
 * reports success, every line of the invoice is marked "P" and saved.
 */
using System;
using MySql.Data.MySqlClient;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using AlveTro.Classes;
using Microsoft.Reporting.WinForms;
using System.Timers;
using AlveTro.Global;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using System.Collections;
namespace AlveTro
{
    /// <summary>
    /// Keeps its state in instance fields that each tick rewrites, so getData must run before the
    /// print methods within the same tick.
    /// </summary>
    public class AlveTro : Form
    {
        /// <summary>
        /// Holds one of the two texts that getData checks before adding the service charge. The
        /// print methods may overwrite it with the language table's Safari word, and that change
        /// persists across ticks.
        /// </summary>
        string OptionType = "سفري";
        /// <summary>
        /// Shared by the whole process. StartProg reuses it while it is open and replaces it
        /// otherwise, and the form's closing handler closes it.
        /// </summary>
        public static MySqlConnection con;
        /// <summary>
        /// Created from con in StartProg and passed to the Words lookups that fill or fetch
        /// language tables.
        /// </summary>
        public static MySqlCommand cmdtemp;
        /// <summary>
        /// While this is anything other than "N", the print methods add an empty key to DicInvoice
        /// when it has no keys, so that one report still prints.
        /// </summary>
        string PointAccount = "N";
        /// <summary>
        /// Read from the Touch-Order-Header option. When it is not empty, Print_Invoice uses it as
        /// the whole title in place of the built invoice-number title.
        /// </summary>
        string headerText = "";
        bool isQuantity = false;
        bool SmallReport = false;
        bool isCasher = false;
        bool PrintOnMain = false;
        bool DONTPrintSafari = false;
        bool ReportNewStyle = false;
        /// <summary>
        /// Set each tick to the loaded invoice's id, or 0 when there is none. Titles show it unless
        /// invoiceNumberZero is set, in which case they show 0.
        /// </summary>
        long theId = 0;
        /// <summary>
        /// Becomes 1 when the printer setting starts with "1". That value selects the non-W report
        /// layouts in sendprint and Print_Invoice.
        /// </summary>
        int paperType = 0;
        string theDBHost;
        string theDBName;
        string theDBUser;
        string theDBPassword;
        bool invoiceNumberZero;
        bool Orders_Unified_Number;
        Classes.Invoices invoice = null;
        /// <summary>
        /// Maps a printer key, meaning one comma-separated entry of an item's prop1, to the ids of
        /// the unprinted items routed to that key. An id is added once per matching line, so the
        /// same id can appear more than once.
        /// </summary>
        Dictionary<string, List<string>> DicInvoice = new Dictionary<string, List<string>>();
        /// <summary>
        /// Cleared together with DicInvoice at the start of each getData.
        /// </summary>
        Dictionary<string, string> DicInvoiceReturned = new Dictionary<string, string>();
        /// <summary>
        /// Looked up by key for label words such as Safari. A missing key yields null, which the
        /// callers replace with a fallback.
        /// </summary>
        public static Hashtable langTable = new Hashtable();
        /// <summary>
        /// Relative to the process's working directory, two levels up. Every config file, log file
        /// and temp file in this class resolves under it.
        /// </summary>
        public static string path = $"..{Path.DirectorySeparatorChar}..{Path.DirectorySeparatorChar}";
        /// <summary>
        /// Service-charge percentage taken from the Touch-Order-TaxValue option with the percent
        /// sign removed. Any value above 100 is reset to 0.
        /// </summary>
        private double addToTouch = 0;
        /// <summary>
        /// Service charge that getData adds to the invoice total, e.g. a total of 200 at 10% gives
        /// 20. Print_Invoice shows it when it is non-zero.
        /// </summary>
        double Additional = 0;
        /// <summary>
        /// A System.Timers timer, so its Elapsed handler runs on a thread-pool thread and not on
        /// the form's UI thread.
        /// </summary>
        System.Timers.Timer timer = new System.Timers.Timer();
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The first tick fires after 500 ms. From then on, each tick's StartProg sets the interval
        /// from the config file.
        /// </summary>
        public AlveTro()
        {
            InitializeComponent();
            timer.Interval = 500;
            timer.Elapsed += new ElapsedEventHandler(timer1_Tick);
            timer.Enabled = true;
        }
        private async Task StartProg()
        {
            try
            {
                string[] lines = null;
                if (File.Exists(path + "ConfigFiles/AlveTro.txt")) lines = File.ReadAllLines(path + "ConfigFiles/AlveTro.txt");

                // The file stores seconds and the timer takes milliseconds, e.g. "5" gives 5000.
                timer.Interval = int.Parse(lines[0]) * 1000;


                theDBHost = lines[1];
                theDBName = lines[2];
                theDBUser = lines[3];
                theDBPassword = lines[4];
                // Opens a new connection only when there is none or it is not open.
                // GetTempConnection returns null on failure, and the tick checks for that right
                // after this call.
                if (con == null || con.State != System.Data.ConnectionState.Open)
                    con = await GetTempConnection();
                if (con != null)
                {
                    // Created only when a connection exists, so cmdtemp keeps its previous command
                    // when connecting fails.
                    cmdtemp = con.CreateCommand();
                    Classes.Words.fillLangTable(cmdtemp, "ar");
                }
            }
            catch (Exception ex)
            {
                File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Always passes false, so the form stays hidden even when it is shown as the application's
        /// main form.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(false);
        }

        /// <summary>
        /// Builds a connection string from the four database fields with a one-second connect
        /// timeout and zero-date handling, then opens it synchronously. Any exception during
        /// building or opening makes it return null.
        /// </summary>
        public async Task<MySqlConnection> GetTempConnection()
        {
            try
            {
                // The password is wrapped in single quotes inside the connection string.
                string MyConString = "SERVER= " + theDBHost + ";DATABASE=" + theDBName + ";" + "UID=" + theDBUser + ";" + "PASSWORD='" + theDBPassword + "';charset=utf8; Connection Timeout=1;" +
                    "Convert Zero Datetime=True;Allow Zero Datetime=True;";
                MySqlConnection con = new MySqlConnection(MyConString);
                con.Open();
                return con;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Does one full poll-and-print cycle. The timer is disabled for the whole cycle and
        /// re-enabled in finally, so a slow print never overlaps the next tick, even when an
        /// exception is thrown.
        /// </summary>
        private async void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                timer.Enabled = false;
                // StartProg reloads the settings file each tick, so changes to it take effect
                // without a restart.
                await StartProg();
                if (con == null)
                {
                    // WriteAllText truncates the log, so after each tick the log holds only that
                    // tick's entries.
                    File.WriteAllText(path + "ConfigFiles/AlveTroErr.txt", "No Connection to DB" + Environment.NewLine);
                    return;
                }
                else
                {
                    File.WriteAllText(path + "ConfigFiles/AlveTroErr.txt", "Connected DB" + Environment.NewLine);
                }
                // The options are re-read on every tick. New style is chosen when the
                // TouchOrder-NewStyle value contains "printer" in any letter case.
                ReportNewStyle = (SystemOptions.getsystemoption("TouchOrder-NewStyle").ToLower().Contains("printer"));
                SmallReport = SystemOptions.getsystemoption("Touch-Order-Small-Report").Equals("Y");
                headerText = SystemOptions.getsystemoption("Touch-Order-Header");
                isCasher = File.Exists(path + "ConfigFiles/casher.txt");
                invoiceNumberZero = SystemOptions.getsystemoption("Touch-Orders-Zero-Number") == "Y";
                Orders_Unified_Number = SystemOptions.getsystemoption("Orders-Unified-Number").Equals("Y");
                isQuantity = File.Exists(path + "ConfigFiles/printquantity.txt");
                DONTPrintSafari = File.Exists(path + "ConfigFiles/dontprintsafari.txt");
                // A missing or unparsable tax option throws and is swallowed here, which leaves
                // addToTouch at its value from the previous tick. For example, "15%" becomes 15.
                try
                {
                    string value = SystemOptions.getsystemoption("Touch-Order-TaxValue");
                    value = value.Replace("%", "");
                    addToTouch = double.Parse(value);
                    if (addToTouch > 100)
                        addToTouch = 0;
                }
                catch { }
                string Multi = SystemOptions.getsystemoption("TouchScreen-MultiPrinters");
                // Printer settings take precedence in this order: printer.txt, then
                // AlveTroConfiguration.txt, then the TouchScreen-MultiPrinters option.
                if (File.Exists(path + "ConfigFiles/AlveTroConfiguration.txt"))
                {
                    Multi = File.ReadAllText(path + "ConfigFiles/AlveTroConfiguration.txt");
                }
                if (File.Exists(path + "ConfigFiles/printer.txt"))
                {
                    StreamReader I = new StreamReader(path + "ConfigFiles/printer.txt");
                    Multi = I.ReadToEnd().Trim();
                    I.Close();
                }
                // Only a value starting with "1" changes paperType, e.g. "1,Printer1" gives 1.
                // Other values leave the field as it is.
                if (Multi.StartsWith("1")) paperType = 1;
                File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", "GetData" + Environment.NewLine);
                // getData leaves invoice null when there is nothing to print, and every print
                // method then returns false right away.
                getData();
                File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", "Data is : " + (invoice == null ? "No Data" : ("InvoiceId : " + invoice.InvoiceId)) + Environment.NewLine);
                theId = 0;
                if (invoice != null)
                    theId = invoice.InvoiceId;
                // The first pass prints only unprinted lines, one report per printer key. The
                // second pass, with PrintOnMain true, prints one report covering all lines,
                // including ones already printed.
                PrintOnMain = false;
                bool printed = false;
                if (ReportNewStyle)
                    printed |= PrintNewStyle();
                else
                    printed |= Print_Invoice();
                PrintOnMain = true;
                if (ReportNewStyle)
                    printed |= PrintNewStyle();
                else
                    printed |= Print_Invoice();
                PrintOnMain = false;
                // Kitchen tickets come last, always with PrintOnMain false.
                printed |= sendprint();
                if (printed)
                {
                    // Runs when any pass reported success. It marks every line as printed, not
                    // only the ones just printed, and update stores that. The next getData then
                    // skips them.
                    invoice.InvoiceDetailList.ForEach(it => it.Status = "P");
                    invoice.update();
                }
            }
            catch (Exception ex)
            {
                File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
            }
            finally
            {
                PrintOnMain = false;
                timer.Enabled = true;
            }

        }
        /// <summary>
        /// Reloads the invoice from the database and builds DicInvoice from its unprinted lines. It
        /// also adds the service charge for eligible order types. It resets invoice, Additional and
        /// both dictionaries first, so nothing from the previous tick carries over.
        /// </summary>
        public void getData()
        {
            Additional = 0;
            invoice = null;
            DicInvoice.Clear();
            DicInvoiceReturned.Clear();
            invoice = Classes.Invoices.retreiveInvoice();
            if (invoice == null || invoice.InvoiceDetailList.Count == 0)
            {
                // The invoice is found through an unprinted line, so no lines means that they could not be read.
                invoice = null;
                return;
            }
            foreach (var item in invoice.InvoiceDetailList)
            {
                if (item.Status.StartsWith("P")) continue;
                try
                {
                    // prop1 is split on commas, so an item whose prop1 is "Printer1,Printer2" is
                    // listed under both keys. A failing lookup is logged, and that line is left
                    // out of every key.
                    string[] prop = Classes.Items.retreiveItem(item.theItemId).prop1.Split(',');
                    foreach (var it in prop)
                    {
                        if (!DicInvoice.ContainsKey(it)) DicInvoice.Add(it, new List<string>() { item.theItemId });
                        else DicInvoice[it].Add(item.theItemId);
                    }
                }
                catch { File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", "Item May Be Null : " + item.theItemId + Environment.NewLine); }

            }


            // The charge applies only when OptionType contains neither of the two texts and a rate
            // is set. For example, a total of 200 at 10 gives Additional 20, a total of 220 and
            // TaxId 1.
            if (!OptionType.Contains("سفري") && !OptionType.Contains("ديلفري") && addToTouch != 0)
            {
                try
                {
                    Additional = invoice.totValue * (addToTouch / 100);
                    invoice.TaxId = 1;
                    invoice.totValue += (invoice.totValue * (addToTouch / 100));
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// Prints the kitchen tickets: one three-column report per DicInvoice key, built from the
        /// unprinted lines routed to that key. It returns true if any Print2 call reports success.
        /// An exception stops the remaining keys, is logged, and leaves any earlier success in the
        /// result.
        /// </summary>
        private bool sendprint()
        {
            if (invoice == null)
                return false;

            File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", "Kitchen: Start Printing" + Environment.NewLine);
            bool rt = false;
            try
            {

                foreach (string item in DicInvoice.Keys)
                {

                    LocalReport report = new LocalReport();

                    // With paperType 1 it uses the TouchOrderReport2 layout, otherwise the
                    // TouchWOrderReport2 layout.
                    if (paperType == 1) report.ReportEmbeddedResource = "AlveTro.Reports.TouchOrderReport2.rdlc";
                    else report.ReportEmbeddedResource = "AlveTro.Reports.TouchWOrderReport2.rdlc";

                    DataTable dtt = new DataTable();
                    dtt.Columns.Add("C1");
                    dtt.Columns.Add("C2");
                    dtt.Columns.Add("C3");
                    // Running ticket counter across all lines of this key; it goes into column C3.
                    double counter2 = 0;
                    foreach (Classes.InvoicesDet I in invoice.InvoiceDetailList)
                    {
                        if (I.Status.StartsWith("P")) continue;
                        if (DicInvoice[item].Contains(I.theItemId))
                        {
                            string Print2 = "##";
                            double theQuantity = Math.Abs(I.Quantity);
                            // Below 20 units, and without printquantity.txt, each unit gets its
                            // own numbered row. For example, a quantity of 2.5 gives rows with
                            // quantities 1, 1 and 0.5 and counters 1, 2 and 3. Otherwise one row
                            // carries the full quantity and "*".
                            if (theQuantity < 20 && !isQuantity)
                            {
                                for (int q = 0; q < theQuantity; q++)
                                {
                                    Print2 = "";
                                    counter2++;
                                    double itemCount = theQuantity - q;
                                    if (itemCount < 1)
                                        dtt.Rows.Add(Classes.Items.retreiveItem(I.theItemId).ItemString, itemCount, Print2 != "" ? Print2 : counter2.ToString());
                                    else
                                        dtt.Rows.Add(Classes.Items.retreiveItem(I.theItemId).ItemString, 1, Print2 != "" ? Print2 : counter2.ToString());

                                }
                                // The line's free-text note, SPCol8, gets a row of its own under
                                // the item.
                                if (I.SPCol8.Trim() != "")
                                    dtt.Rows.Add(I.SPCol8.Trim(), "", "");
                            }
                            else
                            {
                                Print2 = "";
                                counter2 += theQuantity;
                                dtt.Rows.Add(Classes.Items.retreiveItem(I.theItemId).ItemString, theQuantity, Print2 != "" ? Print2 : "*");
                                if (I.SPCol8.Trim() != "")
                                    dtt.Rows.Add(I.SPCol8.Trim(), "", "");
                            }

                        }
                    }
                    ReportDataSource reportDataSource2 = new ReportDataSource("DS", dtt);
                    report.DataSources.Clear();
                    report.DataSources.Add(reportDataSource2);
                    string title = "";
                    if (!OptionType.Equals(""))
                    {
                        if (OptionType.Contains("سفري"))
                        {
                            // Falls back to the original text when the Safari word is missing. The
                            // field itself is overwritten.
                            OptionType = langTable["Safari"]?.ToString() ?? "سفري";
                        }
                        if (!string.IsNullOrWhiteSpace(OptionType))
                            title = $"({OptionType}) - ";
                    }
                    // An invoice with ResourceId above zero gets the second text. The title sent
                    // to the report is this in/out line followed by a line break.
                    string inOut = @"داخل المطعم";
                    if (invoice.ResourceId > 0) inOut = "خارج المطعم";

                    title = $"({inOut})\r\n";
                    string NoteOut = "";
                    Users U = new Users();
                    U.retreiveUser("1");
                    // A note block is added when the invoice has a note or when its account
                    // differs from user "1"'s DefDiscountOutBox. In the second case the account's
                    // string goes on a new line.
                    if (!invoice.InvoiceNote.Trim().Equals("") || U.DefDiscountOutBox != invoice.theAccountId)
                    {
                        NoteOut = "ملاحظة : " + invoice.InvoiceNote.Trim();
                        if (U.DefDiscountOutBox != invoice.theAccountId)
                            NoteOut += ("\n" + Accounts.RetreiveAccountString(invoice.theAccountId));
                    }
                    List<ReportParameter> p1 = new List<ReportParameter>();
                    // The InvoiceDate parameter carries an image URL served from the database host
                    // on the Http-Port option.
                    p1.Add(new ReportParameter("InvoiceDate", "http://" + theDBHost + ":" + SystemOptions.getsystemoption("Http-Port") + "/black.png"));

                    // An empty key adds no routing line to the title. Otherwise the part after a
                    // colon is shown, e.g. "Printer1:Grill" shows "Grill", and a key without a
                    // colon is shown whole.
                    if (item.Equals(""))
                        p1.Add(new ReportParameter("title", title + "فاتورة رقم " + (invoiceNumberZero ? 0 : theId).ToString() + "|" + NoteOut));
                    else
                        p1.Add(new ReportParameter("title", title + "فاتورة رقم " + (invoiceNumberZero ? 0 : theId).ToString() + "\n" + (item.Contains(':') ? item.Split(':')[1] : item) + "|" + NoteOut));

                    p1.Add(new ReportParameter("total", invoice.totValue.ToString("0.0")));

                    p1.Add(new ReportParameter("P_FontName", "SelveLor"));
                    // The option gives a point size. When it is empty the default is 8, so the
                    // report receives "8pt".
                    string reportFontSize = SystemOptions.getsystemoption("Report2-FontSize");
                    if (string.IsNullOrWhiteSpace(reportFontSize)) reportFontSize = "8";
                    reportFontSize += "pt";
                    p1.Add(new ReportParameter("FontSize", reportFontSize));

                    // On the Printer2 key with stickers enabled, the sticker layout is used.
                    // Parameters not in the list are removed, because the sticker layout takes
                    // only those names.
                    if ((item.Contains(':') ? item.Split(':')[0] : item) == "Printer2" && SystemOptions.getsystemoption("Print-Stickers") == "Y")
                    {

                        report.ReportEmbeddedResource = "AlveTro.Reports.TouchWOrderStickersReport.rdlc";
                        string[] listOfUsedKeys = new string[] { "P_FontName", "title", "additional", "FontSize" };
                        for (int i = p1.Count - 1; i >= 0; i--)
                            if (!listOfUsedKeys.Contains(p1[i].Name))
                                p1.Remove(p1[i]);
                    }

                    report.EnableExternalImages = true;
                    report.SetParameters(p1);

                    File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", "Kitchen: Send to Printer" + Environment.NewLine);
                    // The "NoPrint" key and dontprintsafari.txt both suppress kitchen printing.
                    // Keys starting with "Printer" print to the named printer, and any other key
                    // prints to Printer2.
                    if (!item.Equals("NoPrint"))
                    {
                        if (!DONTPrintSafari)
                        {
                            if (item.StartsWith("Printer"))
                            {
                                // A key holding several comma-separated printers prints the same
                                // report to each one. The name is each entry's part before any
                                // colon.
                                if (item.Contains(','))
                                {
                                    string[] li = item.Split(',');
                                    foreach (var it in li)
                                    {
                                        if (string.IsNullOrWhiteSpace(it)) continue;
                                        Printer pss = new Printer();
                                        if ((item.Contains(':') ? item.Split(':')[0] : item) == "Printer2" && SystemOptions.getsystemoption("Print-Stickers") == "Y")
                                        {
                                            // Splits the rows into stickers. Each row starts a
                                            // label, and the rows that follow with "X" in the
                                            // first column join it. For example, rows A, "X
                                            // sauce", B make two labels, [A, X sauce] and [B].
                                            // Reading past the last row throws, and the empty
                                            // catch ends the scan there.
                                            for (int j = 0; j < dtt.Rows.Count; j++)
                                            {
                                                DataTable dt = dtt.Clone();
                                                dt.Rows.Clear();
                                                dt.Rows.Add(dtt.Rows[j].ItemArray);
                                                try
                                                {
                                                    while (dtt.Rows[j + 1][0].ToString().Contains("X"))
                                                    {
                                                        dt.Rows.Add(dtt.Rows[j + 1].ItemArray);
                                                        j++;
                                                    }
                                                }
                                                catch { }
                                                report.DataSources.Clear();
                                                report.DataSources.Add(new ReportDataSource("DS", dt));
                                                // Each label prints separately. rt records whether
                                                // at least one Print2 call succeeded.
                                                rt |= pss.Print2(report, (it.Contains(':') ? it.Split(':')[0] : it));
                                            }
                                        }
                                        else
                                        {
                                            rt |= pss.Print2(report, (it.Contains(':') ? it.Split(':')[0] : it));
                                        }
                                    }

                                }
                                else
                                {
                                    Printer ps = new Printer();
                                    if ((item.Contains(':') ? item.Split(':')[0] : item) == "Printer2" && SystemOptions.getsystemoption("Print-Stickers") == "Y")
                                    {
                                        for (int j = 0; j < dtt.Rows.Count; j++)
                                        {
                                            DataTable dt = dtt.Clone();
                                            dt.Rows.Clear();
                                            dt.Rows.Add(dtt.Rows[j].ItemArray);
                                            try
                                            {
                                                while (dtt.Rows[j + 1][0].ToString().Contains("X"))
                                                {
                                                    dt.Rows.Add(dtt.Rows[j + 1].ItemArray);
                                                    j++;
                                                }
                                            }
                                            catch { }
                                            report.DataSources.Clear();
                                            report.DataSources.Add(new ReportDataSource("DS", dt));
                                            rt |= ps.Print2(report, (item.Contains(':') ? item.Split(':')[0] : item));
                                        }
                                    }
                                    else
                                    {
                                        rt |= ps.Print2(report, (item.Contains(':') ? item.Split(':')[0] : item));
                                    }
                                }
                            }
                            else
                            {
                                // Keys that do not name a printer go to Printer2, and are split
                                // into stickers when the Print-Stickers option is "Y".
                                Printer ps = new Printer();
                                if (SystemOptions.getsystemoption("Print-Stickers") == "Y")
                                {
                                    for (int j = 0; j < dtt.Rows.Count; j++)
                                    {
                                        DataTable dt = dtt.Clone();
                                        dt.Rows.Clear();
                                        dt.Rows.Add(dtt.Rows[j].ItemArray);
                                        try
                                        {
                                            while (dtt.Rows[j + 1][0].ToString().Contains("X"))
                                            {
                                                dt.Rows.Add(dtt.Rows[j + 1].ItemArray);
                                                j++;
                                            }
                                        }
                                        catch { }
                                        report.DataSources.Clear();
                                        report.DataSources.Add(new ReportDataSource("DS", dt));
                                        rt |= ps.Print2(report, "Printer2");
                                    }
                                }
                                else
                                {
                                    rt |= ps.Print2(report, "Printer2");
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex2)
            {
                // Exceptions are appended to the log with a "Kitchen:" prefix.
                File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", "Kitchen: " + ex2.Message + Environment.NewLine + ex2.StackTrace);
            }
            return rt;
        }

        /// <summary>
        /// Prints the new-style order layout, with four columns: "x" plus quantity, name, unit
        /// price and line total. With PrintOnMain or dontsepprinter1.txt, only the first key is
        /// used and every line goes into that one report. Otherwise each DicInvoice key gets a
        /// report of its own lines. With no keys and no PointAccount fallback, nothing prints. It
        /// returns true if any Print call succeeds.
        /// </summary>
        public bool PrintNewStyle()
        {
            if (invoice == null)
                return false;
            bool rt = false;
            bool generalPrinter = PrintOnMain || File.Exists(path + "ConfigFiles/dontsepprinter1.txt");
            bool isFirstPrint = true;
            string discValue = invoice.DiscountValue;
            int currentCounter = 0;
            double totalPrice = 0;
            if (!PointAccount.Equals("N") && DicInvoice.Keys.Count == 0)
                DicInvoice.Add("", new List<string>() { "" });
            Hashtable langItems = null;
            Hashtable labelWords = langTable;
            // With he.txt, label words and item names come from the "he" tables. In the per-key
            // branch, item names are looked up in langItems by item id.
            if (File.Exists(path + "ConfigFiles/he.txt"))
            {
                labelWords = Words.getLangWords(cmdtemp, "he");
                langItems = Words.getLangWords(cmdtemp, "he", "Item");
            }
            File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", "Printing InvoiceId : " + invoice.InvoiceId + Environment.NewLine);
            bool hasDetailsForNote = SystemOptions.getsystemoption("TouchOrder-Print-Details") == "Y";
            int mainCounter = 1;
            double totalSellPriceForPoints = 0;
            string part = "";
            foreach (string item in DicInvoice.Keys)
            {
                currentCounter++;
                // The non-short-circuit & has the same effect as && here: with generalPrinter, the
                // loop stops after the first key.
                if (currentCounter > 1 & generalPrinter) break;
                part = "";
                LocalReport report = new LocalReport();
                report.ReportEmbeddedResource = "AlveTro.Reports.TouchOrderNewReport.rdlc";
                DataTable dt = new DataTable();
                dt.Columns.Add("C1");
                dt.Columns.Add("C2");
                dt.Columns.Add("C3");
                dt.Columns.Add("C4");
                mainCounter = 1;
                File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", string.Format("Step {0} ", mainCounter++) + Environment.NewLine);
                double total = 0;
                foreach (Classes.InvoicesDet I in invoice.InvoiceDetailList)
                {
                    part = "";
                    // On the main pass, printed lines are included too. On the per-printer pass,
                    // only unprinted ones are.
                    if (!PrintOnMain && I.Status.StartsWith("P")) continue;
                    if (generalPrinter)
                    {

                        // total uses the absolute quantity, while C4 uses the signed one. For
                        // example, -2 at 5 adds 10 to total but shows "-10" in the row.
                        total += Math.Abs(I.Quantity) * I.Price;
                        dt.Rows.Add(part != "" ? part : "x" + Math.Abs(I.Quantity),
                        part + Classes.Items.retreiveItem(I.theItemId).ItemString, I.Price, (I.Quantity * I.Price).ToString());
                        if (I.SPCol8.Trim() != "")
                        {
                            // Each note line that contains "|" is split into two columns, e.g.
                            // "Sauce|Extra" puts "Sauce" in C2 and "Extra" in C3. Only the first
                            // two parts are kept.
                            string[] notes = I.SPCol8.Trim().Split('\n');
                            foreach (string note in notes)
                            {
                                if (string.IsNullOrWhiteSpace(note)) continue;
                                string noteLeft = note;
                                string noteRight = "";
                                if (note.Contains("|"))
                                {
                                    noteLeft = note.Split('|')[0].Trim();
                                    noteRight = note.Split('|')[1].Trim();
                                }

                                if (note != "")
                                    dt.Rows.Add("", noteLeft, noteRight, "");
                            }
                        }
                        if (hasDetailsForNote)
                        {
                            // When TouchOrder-Print-Details is "Y", the item's stored note lines
                            // are added in the same two-column form.
                            string[] notes = Items.retreiveItemNote(I.theItemId).Split('\n');
                            foreach (string note in notes)
                            {
                                if (string.IsNullOrWhiteSpace(note)) continue;
                                string noteLeft = note;
                                string noteRight = "";
                                if (note.Contains("|"))
                                {
                                    noteLeft = note.Split('|')[0].Trim();
                                    noteRight = note.Split('|')[1].Trim();
                                }

                                if (note != "")
                                    dt.Rows.Add("", noteLeft, noteRight, "");
                            }
                        }
                    }
                    else if (DicInvoice[item].Contains(I.theItemId))
                    {
                        total += Math.Abs(I.Quantity) * I.Price;
                        dt.Rows.Add(part != "" ? part : "x" + Math.Abs(I.Quantity),
                        part + (langItems != null ? langItems[I.theItemId].ToString() : Classes.Items.retreiveItem(I.theItemId).ItemString), I.Price, (I.Quantity * I.Price).ToString());
                        if (I.SPCol8.Trim() != "")
                        {
                            string[] notes = I.SPCol8.Trim().Split('\n');
                            foreach (string note in notes)
                            {
                                if (string.IsNullOrWhiteSpace(note)) continue;

                                string noteLeft = note;
                                string noteRight = "";
                                if (note.Contains("|"))
                                {
                                    noteLeft = note.Split('|')[0].Trim();
                                    noteRight = note.Split('|')[1].Trim();
                                }

                                if (note != "")
                                    dt.Rows.Add("", noteLeft, noteRight, "");
                            }
                        }
                        if (hasDetailsForNote)
                        {
                            string[] notes = Items.retreiveItemNote(I.theItemId).Split('\n');
                            foreach (string note in notes)
                            {
                                if (string.IsNullOrWhiteSpace(note)) continue;
                                string noteLeft = note;
                                string noteRight = "";
                                if (note.Contains("|"))
                                {
                                    noteLeft = note.Split('|')[0].Trim();
                                    noteRight = note.Split('|')[1].Trim();
                                }

                                if (note != "")
                                    dt.Rows.Add("", noteLeft, noteRight, "");
                            }
                        }
                    }
                    // A blank spacer row is added for every line that was not skipped above. That
                    // includes lines routed to other keys, which add only this blank row.
                    dt.Rows.Add("", "", "", "");
                }
                string inOut = @"داخل المطعم";
                if (invoice.ResourceId > 0) inOut = "خارج المطعم";
                // Sets the footer alignment. Text without "|" becomes "Center|text", "R|text"
                // becomes "Right|text" and "L|text" becomes "Left|text". Any other prefix is
                // passed through unchanged.
                string cashPhoneNumber = SystemOptions.getsystemoption("Print-Footer-Note");
                if (!cashPhoneNumber.Contains('|'))
                    cashPhoneNumber = "Center|" + cashPhoneNumber;
                else if (cashPhoneNumber.Split('|')[0] == "R")
                {
                    cashPhoneNumber = "Right|" + cashPhoneNumber.Split('|')[1];
                }
                else if (cashPhoneNumber.Split('|')[0] == "L")
                {
                    cashPhoneNumber = "Left|" + cashPhoneNumber.Split('|')[1];
                }
                try
                {
                    // Renders a QR image and saves it under UserFiles/TempFiles, where the report
                    // fetches it over HTTP as image3. Any failure is swallowed, and the report
                    // then uses whatever file is already there.
                    QRCodeGeneratorJalmetro qr = new QRCodeGeneratorJalmetro();
                    string myqrcode = "";
                    myqrcode = "https://vendor.example/";
                    var qrcode = qr.Encoding(myqrcode, 3, 7, "M");
                    if (!Directory.Exists(path + "UserFiles/TempFiles"))
                        Directory.CreateDirectory(path + "UserFiles/TempFiles");
                    qrcode.Save(path + "UserFiles/TempFiles/QRCODE.png");
                }
                catch { }
                Users U = new Users();
                U.retreiveUser("1");
                string AccStr = "";
                string NoteOut = "";
                // The account string is shown only when the invoice's account differs from user
                // "1"'s DefDiscountOutBox.
                if (U.DefDiscountOutBox != invoice.theAccountId)
                    AccStr = Accounts.RetreiveAccountString(invoice.theAccountId);
                if (!invoice.InvoiceNote.Trim().Equals(""))
                    NoteOut = "ملاحظة : " + invoice.InvoiceNote.Trim();
                ReportDataSource reportDataSource = new ReportDataSource("DS", dt);
                report.DataSources.Clear();
                report.DataSources.Add(reportDataSource);
                List<ReportParameter> p2 = new List<ReportParameter>();
                p2.Add(new ReportParameter("image1", "http://" + theDBHost + ":" + SystemOptions.getsystemoption("Http-Port") + "/black1.png"));
                p2.Add(new ReportParameter("image2", "http://" + theDBHost + ":" + SystemOptions.getsystemoption("Http-Port") + "/black2.png"));
                p2.Add(new ReportParameter("image3", "http://" + theDBHost + ":" + SystemOptions.getsystemoption("Http-Port") + "/TempFiles/QRCODE.png"));
                p2.Add(new ReportParameter("InOutTitle", inOut));
                p2.Add(new ReportParameter("AccStr", AccStr + ""));
                p2.Add(new ReportParameter("DateTimeCounter", invoice.InvoiceDate.ToString("yyyy-MM-dd-HH-mm-ss")));

                p2.Add(new ReportParameter("theId", (invoiceNumberZero ? 0 : theId).ToString() + ""));
                // Total is the sum for this report's lines only, not invoice.totValue.
                p2.Add(new ReportParameter("Total", total.ToString("0.0")));
                p2.Add(new ReportParameter("P_FontName", "VEXA"));
                p2.Add(new ReportParameter("Footer", cashPhoneNumber));
                p2.Add(new ReportParameter("Note", NoteOut));
                p2.Add(new ReportParameter("P_Font_AlElnetec", "SelveLor"));
                report.EnableExternalImages = true;
                report.SetParameters(p2);

                // The file's content is used as-is, without trimming. Printer1 is the default.
                string PrinterName = File.Exists(path + "ConfigFiles/PrinterName.txt") ? File.ReadAllText(path + "ConfigFiles/PrinterName.txt") : "Printer1";
                // With casher.txt present, the report is built but not printed, and rt stays false
                // for this key.
                if (!isCasher)
                {
                    try
                    {
                        Printer ps = new Printer();
                        if (PrinterName == "Printer2" && SystemOptions.getsystemoption("Print-Stickers") == "Y")
                        {
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                DataTable labelRows = dt.Clone();
                                labelRows.Rows.Clear();
                                labelRows.Rows.Add(dt.Rows[j].ItemArray);
                                try
                                {
                                    // In this layout the name sits in column 1, so stickers are
                                    // grouped on that column, unlike Print_Invoice, which checks
                                    // column 0.
                                    while (dt.Rows[j + 1][1].ToString().Contains("X"))
                                    {
                                        labelRows.Rows.Add(dt.Rows[j + 1].ItemArray);
                                        j++;
                                    }
                                }
                                catch { }

                                report.DataSources.Clear();
                                report.DataSources.Add(new ReportDataSource("DS", labelRows));
                                File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", string.Format("Step {0} ", mainCounter++) + Environment.NewLine);
                                rt |= ps.Print(report, PrinterName);
                            }
                        }
                        else
                        {
                            // A comma-separated printer list is honoured only on the main pass. It
                            // prints the same report to each non-blank name.
                            if (PrintOnMain && PrinterName.Contains(','))
                            {
                                foreach (string printname in PrinterName.Split(','))
                                {
                                    if (printname.Trim() != "")
                                        rt |= ps.Print(report, printname);
                                }
                            }
                            else
                                rt |= ps.Print(report, PrinterName);
                        }
                    }
                    catch (Exception ex1)
                    {
                        // Print errors are shown in a message box and not logged, and the loop
                        // continues with the next key.
                        MessageBox.Show(ex1.Message);
                    }
                }
                if (isFirstPrint)
                {
                    isFirstPrint = false;
                }
            }
            File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", "Final " + Environment.NewLine);
            if (!PointAccount.Equals("N") && DicInvoice.Keys.Count == 0)
                DicInvoice.Clear();
            return rt;
        }

        /// <summary>
        /// Prints the classic order layouts, or hands the order to the server when
        /// printonserver.txt or printonserver2.txt exists. Otherwise it follows the same key,
        /// branch and printer rules as PrintNewStyle, with six columns, border-style columns and a
        /// discount and service-charge footer.
        /// </summary>
        private bool Print_Invoice()
        {
            if (invoice == null)
                return false;
            File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", "Start Printing" + Environment.NewLine);
            bool printOnServer = File.Exists(path + "ConfigFiles/printonserver.txt");
            bool printOnServer2 = File.Exists(path + "ConfigFiles/printonserver2.txt");
            bool rt = false;
            // The server path builds one text. Item entries "name,quantity,price" are joined by
            // "*", and sections are joined by "&": items, image URL, title, total and font name.
            // For example, two lines give "Tea,2,5*Cake,1,10&..." once the trailing "*" is
            // replaced.
            if (printOnServer || printOnServer2)
            {
                string printText = "";
                double total = 0;
                foreach (Classes.InvoicesDet I in invoice.InvoiceDetailList)
                {
                    if (I.Status.StartsWith("P")) continue;
                    total += Math.Abs(I.Quantity) * I.Price;
                    printText += (Classes.Items.retreiveItem(I.theItemId).ItemString + "," + Math.Abs(I.Quantity) + "," + I.Price + "*");
                }
                // Sent only on the per-printer pass and only when there are unprinted lines. The
                // method still returns true on both passes, so the tick marks the lines printed
                // either way.
                if (!PrintOnMain && !string.IsNullOrWhiteSpace(printText))
                {
                    printText = printText.Substring(0, printText.Length - 1);
                    printText += "&";
                    string optionTypeLine = "";
                    if (paperType != 1)
                        if (!OptionType.Equals(""))
                        {
                            if (OptionType.Contains("سفري"))
                            {
                                OptionType = langTable["Safari"]?.ToString() ?? "سفري";
                            }
                            if (!string.IsNullOrWhiteSpace(OptionType))
                                optionTypeLine = "(" + OptionType + ")\n";
                        }
                    string NoteOut = "";
                    if (!invoice.InvoiceNote.Trim().Equals(""))
                        NoteOut = "ملاحظة : " + invoice.InvoiceNote.Trim();
                    printText += ("http://" + theDBHost + ":" + SystemOptions.getsystemoption("Http-Port") + "/black.png" + "&");
                    printText += (optionTypeLine + "فاتورة رقم " + (invoiceNumberZero ? 0 : theId).ToString() + "|" + NoteOut + "&");
                    printText += (total.ToString("0.0") + "&");
                    printText += ("SelveLor");

                    if (printOnServer)
                    {
                        // Copies the string's UTF-16 code units, two bytes per character, so 10
                        // characters give 20 bytes. The route name, PrintOnServer or
                        // PrintOnServer2, tells the receiver which target to use.
                        byte[] bytes = new byte[printText.Length * sizeof(char)];
                        System.Buffer.BlockCopy(printText.ToCharArray(), 0, bytes, 0, bytes.Length);
                        Functions.SendFile(bytes, "PrintOnServer", theDBHost, int.Parse(SystemOptions.getsystemoption("Http-Port")));
                    }
                    if (printOnServer2)
                    {
                        byte[] bytes = new byte[printText.Length * sizeof(char)];
                        System.Buffer.BlockCopy(printText.ToCharArray(), 0, bytes, 0, bytes.Length);
                        Functions.SendFile(bytes, "PrintOnServer2", theDBHost, int.Parse(SystemOptions.getsystemoption("Http-Port")));
                    }
                }
                return true;
            }
            bool generalPrinter = PrintOnMain || File.Exists(path + "ConfigFiles/dontsepprinter1.txt");
            bool isFirstPrint = true;
            string discValue = invoice.DiscountValue;
            int currentCounter = 0;
            double totalPrice = 0;
            if (!PointAccount.Equals("N") && DicInvoice.Keys.Count == 0)
                DicInvoice.Add("", new List<string>() { "" });
            Hashtable langItems = null;
            Hashtable labelWords = langTable;
            if (File.Exists(path + "ConfigFiles/he.txt"))
            {
                labelWords = Words.getLangWords(cmdtemp, "he");
                langItems = Words.getLangWords(cmdtemp, "he", "Item");
            }
            // A word missing from the words table shows as its key.
            string Word(string key) => labelWords[key] as string ?? key;
            bool hasDetailsForNote = SystemOptions.getsystemoption("TouchOrder-Print-Details") == "Y";
            File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", "Printing InvoiceId : " + invoice.InvoiceId + Environment.NewLine);
            int mainCounter = 1;
            double totalSellPriceForPoints = 0;
            string part = "";
            foreach (string item in DicInvoice.Keys)
            {
                currentCounter++;
                if (currentCounter > 1 & generalPrinter) break;
                part = "";
                mainCounter = 1;
                File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", string.Format("Step {0} ", mainCounter++) + Environment.NewLine);
                part = "";
                LocalReport report = new LocalReport();
                // The layout name is built from paperType and SmallReport. For example, paperType
                // 1 with SmallReport gives TouchOrderSimpleReport, and paperType 0 without it
                // gives TouchWOrderReport.
                if (paperType == 1) report.ReportEmbeddedResource = "AlveTro.Reports.TouchOrder" + (SmallReport ? "Simple" : "") + "Report.rdlc"; else report.ReportEmbeddedResource = "AlveTro.Reports.TouchWOrder" + (SmallReport ? "Simple" : "") + "Report.rdlc";
                DataTable dt = new DataTable();
                dt.Columns.Add("C1");
                dt.Columns.Add("C2");
                dt.Columns.Add("C3");
                // C5 and C6 hold border styles. "Solid" in C5 draws the line above an item row,
                // and setting C6 to "Solid" on a block's last row closes the block.
                dt.Columns.Add("C4");
                dt.Columns.Add("C5");
                dt.Columns.Add("C6");
                File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", string.Format("Step {0} ", mainCounter++) + Environment.NewLine);
                double total = 0;
                foreach (Classes.InvoicesDet I in invoice.InvoiceDetailList)
                {
                    part = "";
                    if (!PrintOnMain && I.Status.StartsWith("P")) continue;
                    if (generalPrinter)
                    {
                        total += Math.Abs(I.Quantity) * I.Price;
                        // The quantity column uses the signed quantity and total uses the absolute
                        // one, as in PrintNewStyle.
                        dt.Rows.Add(part + Classes.Items.retreiveItem(I.theItemId).ItemString,
                              part != "" ? part : I.Quantity.ToString(), I.Price, (I.Quantity * I.Price).ToString(), "Solid", "None");
                        if (I.SPCol8.Trim() != "")
                            dt.Rows.Add(I.SPCol8.Trim(), "", "", "", "None", "None");
                        if (hasDetailsForNote)
                        {
                            string[] notes = Items.retreiveItemNote(I.theItemId).Split('\n');
                            foreach (string note in notes)
                            {
                                if (note != "")
                                    dt.Rows.Add(note, "", "", "", "None", "None");
                            }
                            // In the general branch, the closing border is set only when detail
                            // notes are printed. In the per-key branch it is set on every item's
                            // last row.
                            dt.Rows[dt.Rows.Count - 1]["C6"] = "Solid";
                        }
                    }
                    else if (DicInvoice[item].Contains(I.theItemId))
                    {
                        total += Math.Abs(I.Quantity) * I.Price;

                        dt.Rows.Add(part + (langItems != null ? langItems[I.theItemId].ToString() : Classes.Items.retreiveItem(I.theItemId).ItemString),
                        part != "" ? part : I.Quantity.ToString(), I.Price, (I.Quantity * I.Price).ToString(), "Solid", "None");

                        if (I.SPCol8.Trim() != "")
                            dt.Rows.Add(I.SPCol8.Trim(), "", "", "", "None", "None");

                        if (hasDetailsForNote)
                        {
                            string[] notes = Items.retreiveItemNote(I.theItemId).Split('\n');
                            foreach (string note in notes)
                            {
                                if (note != "")
                                    dt.Rows.Add(note, "", "", "", "None", "None");
                            }
                        }
                        dt.Rows[dt.Rows.Count - 1]["C6"] = "Solid";
                    }
                }
                File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", string.Format("Step {0} ", mainCounter++) + Environment.NewLine);
                ReportDataSource reportDataSource = new ReportDataSource("DS", dt);
                report.DataSources.Clear();
                report.DataSources.Add(reportDataSource);
                string title = "";
                File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", string.Format("Step {0} ", mainCounter++) + Environment.NewLine);

                // The order-type line appears only on the W layouts and without SmallReport. It
                // uses labelWords, which holds the Hebrew words when he.txt is present.
                if (paperType != 1)
                    if (!OptionType.Equals("") && !SmallReport)
                    {
                        if (OptionType.Contains("سفري"))
                        {
                            OptionType = labelWords["Safari"]?.ToString() ?? "سفري";
                        }
                        if (!string.IsNullOrWhiteSpace(OptionType))
                            title = "(" + OptionType + ")\n";
                    }
                string NoteOut = "";
                Users U = new Users();
                U.retreiveUser("1");
                if (!invoice.InvoiceNote.Trim().Equals("") || U.DefDiscountOutBox != invoice.theAccountId)
                {
                    NoteOut = "ملاحظة : " + invoice.InvoiceNote.Trim();
                    if (U.DefDiscountOutBox != invoice.theAccountId)
                        NoteOut += ("\n" + Accounts.RetreiveAccountString(invoice.theAccountId));
                }
                List<ReportParameter> p1 = new List<ReportParameter>();
                // The W layouts need these labels.
                if (report.ReportEmbeddedResource.Contains("TouchWOrderReport"))
                {
                    p1.Add(new ReportParameter("langItemName", Word("ItemName")));
                    p1.Add(new ReportParameter("langQuantity", Word("Amount")));
                    p1.Add(new ReportParameter("langPrice", Word("Price")));
                    p1.Add(new ReportParameter("langTotal", Word("TotalPrice")));
                    p1.Add(new ReportParameter("langDate", Word("Date")));
                    p1.Add(new ReportParameter("langForPayment", Word("Dof3a")));
                }
                p1.Add(new ReportParameter("InvoiceDate", "http://" + theDBHost + ":" + SystemOptions.getsystemoption("Http-Port") + "/black.png"));

                // Title priority is headerText first, then the plain invoice-number title for the
                // empty key. Otherwise the key's part before any colon is added unless
                // generalPrinter is set, e.g. "Printer1:Grill" adds "Printer1".
                if (!headerText.Equals(""))
                    p1.Add(new ReportParameter("title", headerText + "|" + NoteOut));
                else if (item.Equals(""))
                    p1.Add(new ReportParameter("title", title + (SmallReport ? (Word("ID") + " ") : (Word("Invoice") + " " + Word("ID") + " ")) + (invoiceNumberZero ? 0 : theId).ToString() + "|" + NoteOut));
                else
                    p1.Add(new ReportParameter("title", title + (SmallReport ? (Word("ID") + " ") : (Word("Invoice") + " " + Word("ID") + " ")) + (invoiceNumberZero ? 0 : theId).ToString() + (generalPrinter ? "" : ("\n" + (item.Contains(':') ? item.Split(':')[0] : item))) + "|" + NoteOut));

                // Shows the rate and amount, e.g. "(%10): |20". When there is no charge the
                // parameter is empty, because the layout still expects it.
                if (Additional != 0)
                {
                    p1.Add(new ReportParameter("additional", "خدمة مطعم إضافية (%" + addToTouch + "): |" + Additional));
                    double xxx = 0;
                    xxx = invoice.totValue;
                    xxx += Additional;
                }
                else
                {
                    p1.Add(new ReportParameter("additional", ""));
                }
                p1.Add(new ReportParameter("CashPhoneNumber", SystemOptions.getsystemoption("CashPhoneNumber")));
                File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", string.Format("Step {0} ", mainCounter++) + Environment.NewLine);
                double jj = 0;
                jj = invoice.totValue;

                double disc2 = 0;
                double.TryParse(invoice.DiscountValue.Replace("%", ""), out disc2);
                // Packs three values as "invoice total|discount|lines total", e.g. "220|5%|200.0".
                p1.Add(new ReportParameter("total", invoice.totValue.ToString() + "|" + invoice.DiscountValue + "|" + total.ToString("0.0")));

                p1.Add(new ReportParameter("P_FontName", "SelveLor"));
                p1.Add(new ReportParameter("r_username", (langItems != null ? "" : "طبعت بواسطة : ") + U.UserString + "\n"));
                // A discount that parses as zero, or not at all, is shown as the label alone.
                p1.Add(new ReportParameter("Disc", Word("DiscountValue") + " " + (disc2 == 0 ? "" : invoice.DiscountValue) + " :"));

                // Only the full W layout declares Dof3a. It gets four "N" flags.
                if (report.ReportEmbeddedResource.Contains("TouchWOrder") && !report.ReportEmbeddedResource.Contains("Simple"))
                {
                    p1.Add(new ReportParameter("Dof3a", "N" + "|" + "N" + "|" + "N" + "|" + "N"));
                }
                string cashPhoneNumber = SystemOptions.getsystemoption("Print-Footer-Note");
                if (!cashPhoneNumber.Contains('|'))
                    cashPhoneNumber = "Center|" + cashPhoneNumber;
                else if (cashPhoneNumber.Split('|')[0] == "R")
                {
                    cashPhoneNumber = "Right|" + cashPhoneNumber.Split('|')[1];
                }
                else if (cashPhoneNumber.Split('|')[0] == "L")
                {
                    cashPhoneNumber = "Left|" + cashPhoneNumber.Split('|')[1];
                }
                p1.Add(new ReportParameter("Note", cashPhoneNumber));

                string PrinterName = File.Exists(path + "ConfigFiles/PrinterName.txt") ? File.ReadAllText(path + "ConfigFiles/PrinterName.txt") : "Printer1";

                // Switching to the sticker layout after the parameters are built keeps only the
                // listed names. The language labels and totals added above are removed.
                if (PrinterName == "Printer2" && SystemOptions.getsystemoption("Print-Stickers") == "Y")
                {
                    report.ReportEmbeddedResource = "AlveTro.Reports.TouchWOrderStickersReport.rdlc";
                    string reportFontSize = SystemOptions.getsystemoption("Report2-FontSize");
                    if (string.IsNullOrWhiteSpace(reportFontSize)) reportFontSize = "8";
                    reportFontSize += "pt";
                    p1.Add(new ReportParameter("FontSize", reportFontSize));

                    string[] listOfUsedKeys = new string[] { "P_FontName", "title", "additional", "FontSize" };
                    for (int i = p1.Count - 1; i >= 0; i--)
                        if (!listOfUsedKeys.Contains(p1[i].Name))
                            p1.Remove(p1[i]);

                }

                File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", string.Format("Step {0} ", mainCounter++) + Environment.NewLine);
                report.EnableExternalImages = true;
                report.SetParameters(p1);
                File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", string.Format("Step {0} ", mainCounter++) + Environment.NewLine);
                if (!isCasher)
                {
                    try
                    {
                        File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", string.Format("Step {0} ", mainCounter++) + Environment.NewLine);
                        Printer ps = new Printer();
                        if (PrinterName == "Printer2" && SystemOptions.getsystemoption("Print-Stickers") == "Y")
                        {
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                DataTable labelRows = dt.Clone();
                                labelRows.Rows.Clear();
                                labelRows.Rows.Add(dt.Rows[j].ItemArray);
                                try
                                {
                                    // Stickers are grouped on column 0, where this layout keeps
                                    // the item name and note rows.
                                    while (dt.Rows[j + 1][0].ToString().Contains("X"))
                                    {
                                        labelRows.Rows.Add(dt.Rows[j + 1].ItemArray);
                                        j++;
                                    }
                                }
                                catch { }

                                report.DataSources.Clear();
                                report.DataSources.Add(new ReportDataSource("DS", labelRows));
                                File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", string.Format("Step {0} ", mainCounter++) + Environment.NewLine);
                                rt |= ps.Print(report, PrinterName);
                            }
                        }
                        else
                        {
                            File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", string.Format("Step {0} ", mainCounter++) + Environment.NewLine);
                            if (PrintOnMain && PrinterName.Contains(','))
                            {
                                foreach (string printname in PrinterName.Split(','))
                                {
                                    if (printname.Trim() != "")
                                        rt |= ps.Print(report, printname);
                                }
                            }
                            else
                                rt |= ps.Print(report, PrinterName);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // After the first key, discValue is set to "0.0".
                if (isFirstPrint)
                {
                    isFirstPrint = false;
                    discValue = "0.0";
                }
            }
            File.AppendAllText(path + "ConfigFiles/AlveTroErr.txt", "Final " + Environment.NewLine);
            if (!PointAccount.Equals("N") && DicInvoice.Keys.Count == 0)
                DicInvoice.Clear();
            return rt;
        }

        /// <summary>
        /// Closes the shared connection when the form closes, if one was ever opened.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (con != null)
                con.Close();
        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the form's size, title and icon from its resources and hooks the closing handler
        /// that closes con.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlveTro));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AlveTro";
            this.Text = "AlveTro";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
