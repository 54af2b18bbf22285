/*
 * Runs as a polling print agent: settings come from ConfigFiles.txt, and a timer repeatedly
 * fetches pending orders through Parser and renders each as an embedded RDLC LocalReport. Cashier
 * orders go to every printer listed on the order, and kitchen orders are split so each printer
 * gets only its own items. After an order prints on at least one printer, a GET request with
 * location_id or orderid goes to the configured URL. Progress and exceptions are appended to
 * OnlinePrinting.txt under path. When ShowEXE is true the window is shown and the last report is
 * previewed in the embedded viewer.
 */
using Newtonsoft.Json;
using Microsoft.Reporting.WinForms;
using OnlinePrinting.Classes;
using OnlinePrinting.Global;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace OnlinePrinting
{
    public partial class OnlinePrinting : Form
    {
        /// <summary>
        /// Static table shared by all form instances; nothing in this file reads or writes it.
        /// </summary>
        public static Hashtable langTable = new Hashtable();
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, which is
        /// why SmallReportView marshals through BeginInvoke.
        /// </summary>
        System.Timers.Timer timer = new System.Timers.Timer();
        public ReportViewer reportviewer;

        /// <summary>
        /// Prefix for the log file and QRCODE.png; empty means both are written to the current
        /// working directory.
        /// </summary>
        public static string path = "";
        /// <summary>
        /// Latest result of Parser.ParseOrdersAsync, replaced on every poll and read by timer1_Tick
        /// right after getDataAsync returns.
        /// </summary>
        OrderJSNClass myorder = null;
        WordsJSNClass mywords = null;
        /// <summary>
        /// Static so SetVisibleCore, the print methods and the constructor share one settings
        /// object; replaced by the deserialized file when ConfigFiles.txt exists.
        /// </summary>
        public static ConfigJSON ConfigJSON = new ConfigJSON();
        public OnlinePrinting()
        {
            InitializeComponent();


            // On first run the default ConfigJSON is written out so there is a file to edit; later
            // runs load that file instead.
            if (!System.IO.File.Exists("ConfigFiles.txt"))
                System.IO.File.WriteAllText("ConfigFiles.txt", JsonConvert.SerializeObject(ConfigJSON));
            else
                ConfigJSON = JsonConvert.DeserializeObject<Classes.ConfigJSON>(System.IO.File.ReadAllText("ConfigFiles.txt"));

            // Strips a unit suffix so sizes can be written as "80mm" and stored as "80".
            ConfigJSON.Printer1Width = ConfigJSON.Printer1Width.Replace("mm", "").Trim();
            ConfigJSON.Printer2Width = ConfigJSON.Printer2Width.Replace("mm", "").Trim();
            ConfigJSON.Printer1Height = ConfigJSON.Printer1Height.Replace("mm", "").Trim();
            ConfigJSON.Printer2Height = ConfigJSON.Printer2Height.Replace("mm", "").Trim();
            ConfigJSON.URL += (ConfigJSON.URL.Trim().EndsWith("?") ? "" : "&");

            // ReqTime is in seconds with an optional "s" suffix; "5s" gives 5 * 1000 = 5000 ms.
            // Text that is not a whole number makes int.Parse throw here, in the constructor.
            timer.Interval = (int.Parse(ConfigJSON.ReqTime.Replace("s", "").Trim())) * 1000;
            timer.Elapsed += timer1_Tick;
            timer.Enabled = true;

        }
        /// <summary>
        /// Ignores the requested visibility and uses ShowEXE instead, so Application.Run leaves the
        /// form hidden when ShowEXE is false.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(ConfigJSON.ShowEXE);
        }

        /// <summary>
        /// async void handler: exceptions must be caught here because no caller observes them.
        /// </summary>
        private async void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Disabling the timer for the whole poll stops a slow fetch or print from
                // overlapping the next tick; the finally block turns it back on.
                timer.Enabled = false;
                System.IO.File.AppendAllText(path + "OnlinePrinting.txt", "Start Timer" + Environment.NewLine);
                await getDataAsync();
                // Iterates data whenever it is present, even if status was not "success".
                if (myorder != null && myorder.data != null)
                    foreach (orders order in myorder.data)
                    {
                        // Per-order try lets one bad order, such as an unknown order_type key, be
                        // logged while the remaining orders are still processed.
                        try
                        {
                            bool printed = false;
                            // order_form selects the layout; any value other than "Casher" or
                            // "Kitchen" is neither printed nor acknowledged.
                            if (order.order_form == "Casher")
                                printed = PrintCasher(order);
                            else if (order.order_form == "Kitchen")
                                printed = PrintKitchen(order);

                            // The acknowledgment is sent only when at least one printer reported
                            // success, so failed orders are not acknowledged.
                            if (printed)
                            {
                                if (order.order_form == "Casher")
                                    await Functions.SendAndReceiveGET(ConfigJSON.URL + "location_id=" + order.location_id);
                                else if (order.order_form == "Kitchen")
                                    await Functions.SendAndReceiveGET(ConfigJSON.URL + "orderid=" + order.order_id);
                            }
                        }
                        catch (Exception ex)
                        {
                            System.IO.File.AppendAllText(path + "OnlinePrinting.txt", ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                        }
                    }
            }
            catch (Exception ex)
            {
                System.IO.File.AppendAllText(path + "OnlinePrinting.txt", ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
            }
            finally
            {
                timer.Enabled = true;
            }
        }
        /// <summary>
        /// Fetches orders first; the words list is requested only when the orders response has
        /// status "success".
        /// </summary>
        public async Task getDataAsync()
        {
            myorder = await Parser.ParseOrdersAsync();
            if (myorder == null || myorder.status != "success")
                return;
            mywords = await Parser.ParsewordsAsync();
        }
        /// <summary>
        /// Prints one cashier receipt per printer named in the comma-separated printer_name and
        /// returns true if any printer call returned true.
        /// </summary>
        public bool PrintCasher(orders order)
        {
            if (order == null)
                return false;
            System.IO.File.AppendAllText(path + "OnlinePrinting.txt", "Print Casher" + Environment.NewLine);
            bool final = false;
            // Each entry gets its own LocalReport; blank entries, such as the one after a trailing
            // comma, are skipped.
            foreach (string prname in order.printer_name.Split(','))
            {
                if (string.IsNullOrWhiteSpace(prname))
                {
                    continue;
                }
                System.IO.File.AppendAllText(path + "OnlinePrinting.txt", "PrintCasher " + prname + Environment.NewLine);
                LocalReport report = new LocalReport();

                report.ReportEmbeddedResource = "OnlinePrinting.Reports.TouchOrderCasherReport.rdlc";

                // Line-item table for data source "DS": C1 is the name with quantity (e.g. "Tea
                // X2"), C2 the amount, and C3 a style flag, "Bold" for items and "Normal" for
                // their options.
                DataTable kitchendata = new DataTable();
                kitchendata.Columns.Add("C1");
                kitchendata.Columns.Add("C2");
                kitchendata.Columns.Add("C3");
                foreach (Classes.OrderItem item in order.order_items)
                {
                    kitchendata.Rows.Add(item.item_name + "  X" + item.item_quantity, item.item_total, "Bold");
                    foreach (Classes.ItemDetail detail in item.item_details)
                    {
                        kitchendata.Rows.Add(detail.option_name, detail.option_price, "Normal");
                    }
                }

                // Single-row totals table for "DS1"; C3 and C4 each hold two lines, e.g. discount
                // 10 and final 45 give C4 = "10%" newline "45".
                DataTable recepdata = new DataTable();
                recepdata.Columns.Add("C1");
                recepdata.Columns.Add("C2");
                recepdata.Columns.Add("C3");
                recepdata.Columns.Add("C4");
                recepdata.Rows.Add("المجموع الكلي", order.total_amount, "الخصم" + Environment.NewLine + "المبلغ النهائي للدفع", order.discount_percent + "%" + Environment.NewLine + order.final_amount);


                #region
                // Builds a QR image from a fixed URL and saves it as QRCODE.png under path; any
                // failure is swallowed so printing continues without it.
                try
                {
                    string URL = "https://printvendor.example/";

                    System.Drawing.Image imgBarCode = new Classes.QRCodeGeneratorJalmetro().Encoding(URL, 3, 7, "M");
                    imgBarCode.Save(path + "QRCODE.png");
                }
                catch
                {
                }
                #endregion



                List<ReportParameter> parameters = new List<ReportParameter>();
                parameters.Add(new ReportParameter("company_logo", order.company_logo));
                parameters.Add(new ReportParameter("company_phone", order.company_phone));
                parameters.Add(new ReportParameter("resto_logo", order.resto_logo));
                parameters.Add(new ReportParameter("resto_phone", order.resto_phone));
                parameters.Add(new ReportParameter("order_date", order.order_date));
                parameters.Add(new ReportParameter("location_name", order.location_name));
                // Maps the lowercased, trimmed order_type to its Arabic caption; a value not in
                // this table throws KeyNotFoundException, which the per-order catch in timer1_Tick
                // logs.
                Dictionary<string, string> keyValuePairs = new Dictionary<string, string>() {
                    { "inside" ,"طاولات"},
                    { "out" ,"سفري"},
                    { "outd" ,"ديليفري"}
                };

                parameters.Add(new ReportParameter("order_type", keyValuePairs[order.order_type.ToLower().Trim() + (order.delivery_details == null ? "" : "")] + Environment.NewLine + order.order_id));
                parameters.Add(new ReportParameter("langOrderDetails", "تفاصيل الطلبية"));
                parameters.Add(new ReportParameter("langDelivery", "معلومات الديلفري"));

                parameters.Add(new ReportParameter("printed_by", "طبعت بواسطة " + order.printed_by));
                parameters.Add(new ReportParameter("footer_note", order.footer_note));

                // is_delivery is always set, to "no" when there are no delivery details.
                // DeliveryDetails is added only when is_delivery is "yes".
                if (order.delivery_details != null)
                {
                    parameters.Add(new ReportParameter("is_delivery", order.delivery_details.is_delivery.ToLower().Trim()));
                    if (order.delivery_details.is_delivery.ToLower().Trim() == "yes")
                    {
                        parameters.Add(new ReportParameter("DeliveryDetails", "الاسم: " + order.delivery_details.person_name + Environment.NewLine + "العنوان: " + order.delivery_details.person_address + Environment.NewLine + "رقم الهاتف: " + order.delivery_details.person_phone1 + Environment.NewLine + "رقم الهاتف: " + order.delivery_details.person_phone2));
                    }
                }
                else
                    parameters.Add(new ReportParameter("is_delivery", "no"));

                #region SelveLor


                parameters.Add(new ReportParameter("P_FontName", "SelveLor"));
                parameters.Add(new ReportParameter("P_Font_AlElnetec", "SelveLor"));

                #endregion

                ReportDataSource rds = new ReportDataSource("DS", kitchendata);
                ReportDataSource rds1 = new ReportDataSource("DS1", recepdata);

                // Clearing before adding leaves exactly the two named sources the cashier report
                // expects.
                report.DataSources.Clear();
                report.DataSources.Add(rds);
                report.DataSources.Add(rds1);
                System.IO.File.AppendAllText(path + "OnlinePrinting.txt", "PrintCasher Set Parameter" + Environment.NewLine);
                report.EnableExternalImages = true;
                report.SetParameters(parameters);

                // A printing exception is logged and this printer counts as not printed, but the
                // loop still tries the remaining printers.
                try
                {
                    System.IO.File.AppendAllText(path + "OnlinePrinting.txt", "PrintCasher Start Printing" + Environment.NewLine);
                    Printer thisprinter = new Printer();
                    // A name ending in "1" goes through Print with an empty third argument, any
                    // other name through Print2. The test runs on the untrimmed name, so a
                    // trailing space sends it to Print2.
                    if (prname.EndsWith("1"))
                        final |= thisprinter.Print(report, prname.Trim(), "");
                    else
                        final |= thisprinter.Print2(report, prname.Trim());

                }
                catch (Exception ex)
                {
                    if (ConfigJSON.ShowEXE)
                        MessageBox.Show(ex.Message);
                    System.IO.File.AppendAllText(path + "OnlinePrinting.txt", ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                }
                // When the window is visible, each report is handed to the preview, so the last
                // printer's report is the one left on screen.
                if (ConfigJSON.ShowEXE)
                    SmallReportView(report, rds, parameters);
            }
            System.IO.File.AppendAllText(path + "OnlinePrinting.txt", "Final " + Environment.NewLine);
            return final;
        }
        /// <summary>
        /// Groups the order's items by each item's printer_name and prints one kitchen ticket per
        /// group, returning true if any printer call returned true.
        /// </summary>
        public bool PrintKitchen(orders order)
        {
            if (order == null)
                return false;
            bool final = false;
            Dictionary<string, DataTable> kitchendatas = new Dictionary<string, DataTable>();
            foreach (Classes.OrderItem item in order.order_items)
            {
                DataTable dt;
                // The first item for a printer creates that printer's table; later items append to
                // it, so items keep their original order within each ticket.
                if (!kitchendatas.ContainsKey(item.printer_name))
                {
                    dt = new DataTable();
                    dt.Columns.Add("C1");
                    dt.Columns.Add("C2");
                    dt.Columns.Add("C3");
                    dt.Columns.Add("C4");
                    kitchendatas.Add(item.printer_name, dt);
                }
                else
                    dt = kitchendatas[item.printer_name];

                // Columns are C1 name with quantity, C2 option value (empty on the item row), C3
                // amount and C4 the "Bold"/"Normal" style flag.
                dt.Rows.Add(item.item_name + "  X" + item.item_quantity, "", item.item_total, "Bold");
                foreach (Classes.ItemDetail detail in item.item_details)
                {
                    dt.Rows.Add(detail.option_name, detail.option_value, detail.option_price, "Normal");
                }
            }
            foreach (KeyValuePair<string, DataTable> kv in kitchendatas)
            {
                string prname = kv.Key;
                DataTable dt = kv.Value;
                // Items with a blank printer_name were grouped but are never printed.
                if (string.IsNullOrWhiteSpace(prname))
                    continue;
                System.IO.File.AppendAllText(path + "OnlinePrinting.txt", "PrintKitchen " + prname + Environment.NewLine);
                LocalReport report = new LocalReport();

                report.ReportEmbeddedResource = "OnlinePrinting.Reports.TouchOrderKitchenReport.rdlc";

                List<ReportParameter> parameters = new List<ReportParameter>();


                parameters.Add(new ReportParameter("order_date", order.order_date));
                parameters.Add(new ReportParameter("location_name", order.location_name));
                // The kitchen ticket shows the order id in the order_type parameter.
                parameters.Add(new ReportParameter("order_type", order.order_id));
                parameters.Add(new ReportParameter("langOrderDetails", "تفاصيل الطلبية"));



                #region SelveLor


                parameters.Add(new ReportParameter("P_FontName", "SelveLor"));
                parameters.Add(new ReportParameter("P_Font_AlElnetec", "SelveLor"));

                #endregion

                ReportDataSource rds = new ReportDataSource("DS", dt);

                report.DataSources.Clear();
                report.DataSources.Add(rds);
                System.IO.File.AppendAllText(path + "OnlinePrinting.txt", "PrintKitchen SetParameters" + Environment.NewLine);
                // SetParameters is inside the try here, so a parameter mismatch is logged for this
                // printer instead of aborting the remaining printers.
                try
                {
                    report.EnableExternalImages = true;
                    report.SetParameters(parameters);
                    Printer thisprinter = new Printer();
                    if (prname.EndsWith("1"))
                        final |= thisprinter.Print(report, prname.Trim(), "");
                    else
                        final |= thisprinter.Print2(report, prname.Trim());
                }
                catch (Exception ex)
                {
                    if (ConfigJSON.ShowEXE)
                        MessageBox.Show(ex.Message);
                    System.IO.File.AppendAllText(path + "OnlinePrinting.txt", ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                }
                if (ConfigJSON.ShowEXE)
                    SmallReportView(report, rds, parameters);
            }
            System.IO.File.AppendAllText(path + "OnlinePrinting.txt", "Final " + Environment.NewLine);

            return final;
        }

        /// <summary>
        /// Stops and releases the polling timer while the form closes; errors during disposal are
        /// ignored.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (timer != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    timer = null;
                }
            }
            catch { }
        }
        /// <summary>
        /// Previews a report in the embedded ReportViewer. It is called from the timer thread, so
        /// the work is queued to the UI thread, and nothing happens before the window handle
        /// exists.
        /// </summary>
        public void SmallReportView(LocalReport report, ReportDataSource rds, IEnumerable<ReportParameter> parameters)
        {
            if (this.IsHandleCreated)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    {
                        reportviewer.Visible = true;
                        // Reset clears the previous report before the new definition, sources and
                        // parameters are loaded.
                        reportviewer.Reset();


                        reportviewer.LocalReport.ReportEmbeddedResource = report.ReportEmbeddedResource;
                        reportviewer.LocalReport.DisplayName = "Test";
                        reportviewer.LocalReport.DataSources.Clear();

                        // Reuses the ReportDataSource objects already attached to the printed
                        // report rather than rebuilding them.
                        for (int i = 0; i < report.DataSources.Count; i++)
                            reportviewer.LocalReport.DataSources.Add(report.DataSources[i]);

                        reportviewer.LocalReport.EnableExternalImages = true;
                        reportviewer.LocalReport.SetParameters(parameters);
                        reportviewer.RefreshReport();
                        reportviewer.BringToFront();
                    }
                }));
            }
        }
    }
}
