/*
 * Builds the report output for the order form. The tax invoice report is shown in the embedded
 * viewer. A gift slip lists only item names and quantities. A small order or invoice receipt is
 * always printed and sometimes previewed. All three read order lines through getData or
 * getDataFromDgv into the form's order object. If that object was null, a temporary one is created
 * and set back to null afterwards. The receipt handler relies on form state set elsewhere
 * (invoice, point flags, totReplaceNis, payment fields) and resets the point state once printing
 * is done. It may call PrintGiftReport after the receipt has printed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using Microsoft.Reporting.WinForms;
using MySql.Data.MySqlClient;

namespace SelveLor.Orders
{
    /// <summary>
    /// أوامر البيع
    /// </summary>
    public partial class OrdersByHandExperiment : Form, IMessageFilter
    {
        /// <summary>
        /// Shows the tax invoice report in InvoiceReport. It needs a saved invoice that carries a
        /// tax id; otherwise it only shows a status bar message and returns.
        /// </summary>
        public void btn_RepTax_Click(object sender, EventArgs e)
        {
            if (invoice == null)
            {
                ControlsStyle.StatusBarStyle(
                    PP,
                    "قم بحفظ الفاتورة أولاً",
                    true,
                    20,
                    850,
                    60,
                    488,
                    2000,
                    false,
                    null,
                    true
                    );
            }
            else if (invoice.TaxId == 0)
            {
                ControlsStyle.StatusBarStyle(
                    PP,
                    "لا يوجد ضريبة على الفاتورة",
                    true,
                    20,
                    850,
                    60,
                    488,
                    2000,
                    false,
                    null,
                    true
                    );
            }
            else
            {
                // When the button text contains "أصل", a RepTax record is inserted for this
                // invoice. If insert returns false, a message says the invoice was printed before,
                // but the report is still built and shown below.
                if (btn_RepTax.Text.Contains("أصل"))
                {
                    InvoicesData id = new InvoicesData();
                    id.theInvoiceId = invoice.InvoiceId.ToString();
                    id.DetId = 0;
                    id.IType = "RepTax";
                    if (!id.insert())
                        ControlsStyle.StatusBarStyle(
                            PP,
                            "تم طباعة الفاتورة سابقًا",
                            false,
                            20,
                            850,
                            60,
                            488,
                            2000,
                            false,
                            null,
                            true
                            );
                }

                // OldPrice alternates on each click through the taxOldRp field. While taxOldRp is
                // false, the report gets "Y" and the field flips to true; the next click gets "N"
                // and flips it back.
                string OldPrice;
                if (taxOldRp)
                    OldPrice = "N";
                else
                    OldPrice = "Y";

                taxOldRp = !taxOldRp;

                hideThings();

                PInvoiceReportType.Hide();

                // Reset clears the viewer's previous report definition, so the embedded resource,
                // data sources and parameters set below start from empty.
                InvoiceReport.Reset();
                InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Invoice_Tax_Report.rdlc";
                InvoiceReport.LocalReport.EnableExternalImages = true;

                InvoiceReport.ZoomMode = ZoomMode.PageWidth;
                {
                    bool IsGold = false;
                    System.Data.DataTable p, dt2; 

                    double totMinusGold;
                    double totOnlyGold;
                    double totGoldGram;
                    // fillInvoiceTaxReportDt fills both tables and the three gold totals, and
                    // reports through IsGold which table the report should bind to.
                    fillInvoiceTaxReportDt(out p, out dt2, out totMinusGold, out totOnlyGold, out totGoldGram, out IsGold, OldPrice);

                    ReportDataSource rds = null;
                    // The report's dataset is named "DS"; the gold table dt2 is bound when IsGold
                    // is set, otherwise the plain table p.
                    if (IsGold) rds = new ReportDataSource("DS", dt2);
                    else
                        rds = new ReportDataSource("DS", p);

                    InvoiceReport.LocalReport.DataSources.Clear();
                    InvoiceReport.LocalReport.DataSources.Add(rds);
                    List<ReportParameter> p2 = new List<ReportParameter>();
                    p2.AddRange(getSpecificParameters(totMinusGold.ToString(), totOnlyGold.ToString(), totGoldGram.ToString(), OldPrice));
                    // In the "Bon" branch, each of MoneyTotal, MoneyAfter and MoneyBefore is
                    // copied from getInvoiceParameters(true) when present, or sent as an empty
                    // string. Any exception there is swallowed and the parameters gathered so far
                    // are kept.
                    if (InvoiceReport.LocalReport.ReportEmbeddedResource.Contains("Bon"))
                    {
                        try
                        {
                            var invParam = getInvoiceParameters(true);
                            var param = invParam.FirstOrDefault(it => it.Name.Equals("MoneyTotal"));

                            if (param != null)
                                p2.Add(param);
                            else
                                p2.Add(new ReportParameter("MoneyTotal", ""));

                            param = invParam.FirstOrDefault(it => it.Name.Equals("MoneyAfter"));

                            if (param != null)
                                p2.Add(param);
                            else
                                p2.Add(new ReportParameter("MoneyAfter", ""));

                            param = invParam.FirstOrDefault(it => it.Name.Equals("MoneyBefore"));

                            if (param != null)
                                p2.Add(param);
                            else
                                p2.Add(new ReportParameter("MoneyBefore", ""));
                        }
                        catch { }
                    }
                    else
                        p2.Add(new ReportParameter("notes", txt_Note.Text));

                    // Parameters are set after the data source is attached. After the refresh,
                    // LogPrint records the print.
                    InvoiceReport.LocalReport.SetParameters(p2);
                    {
                        InvoiceReport.RefreshReport();
                        InvoiceReport.Visible = true;
                    }

                    LogPrint();
                }
            }
        }

        /// <summary>
        /// Prints a two-column slip (item name, absolute quantity) with no prices, straight to the
        /// printer. The printer name is read from ConfigFiles/PrinterName.txt, or "Printer1" if
        /// that file is absent. invid is used only for the barcode text and its image file name.
        /// </summary>
        public void PrintGiftReport(long invid)
        {
            LocalReport LocalReport1 = new LocalReport();
            LocalReport1.ReportEmbeddedResource = "SelveLor.Reports.Small_InvoiceAll_Just_Quant.rdlc";
            System.Data.DataTable table = new System.Data.DataTable() { Columns = { "C1", "C2" } };
            {
                double quantity = 0d;
                // If the form has no order, a temporary Orders object receives the lines. The
                // finally block sets order back to null, so the form's state is unchanged after
                // printing.
                bool dispose = order == null;
                if (dispose)
                    order = new Classes.Orders();

                // A failure while reading lines (for example a bad number in SPCol7) is swallowed.
                // The slip is still printed with the rows added before the failure.
                try
                {
                    if (!UseDGV)
                        getData();
                    else
                        getDataFromDgv();

                    foreach (var item in order.OrderDetailList)
                    {
                        // In gas mode, lines whose Col5 is "*" are left off the slip.
                        if (item.Col5 != null && IsGaz && item.Col5.Equals("*"))
                            continue;

                        // The quantity source is chosen in order: SPCol7 in gas mode, else SPCol9
                        // when unit equivalents are on, else Quantity. Math.Abs makes a return
                        // line of -3 print as "3".
                        quantity = item.Quantity;

                        if (IsGaz && !string.IsNullOrWhiteSpace(item.SPCol7)) quantity = double.Parse(item.SPCol7);
                        //new item quant
                        else if (EnableItemUnitEquivalent && !string.IsNullOrWhiteSpace(item.SPCol9)) quantity = double.Parse(item.SPCol9);

                        table.Rows.Add(Classes.Items.retreiveItemString(item.theItemId), Math.Abs(quantity).ToString());
                    }
                }
                catch { }
                finally
                {
                    if (dispose)
                        order = null;
                }
            }
            //UserFiles\TempFiles
            generateBrcode("Open" + invid, 140, "UserFiles/TempFiles/Order" + invid + ".png");

            var rds = new ReportDataSource("DS", table);
            LocalReport1.DataSources.Clear();
            LocalReport1.DataSources.Add(rds);
            var plist = new List<ReportParameter>();

            // Report images are loaded over HTTP from the files host and port, so
            // EnableExternalImages must be true before SetParameters.
            plist.Add(new ReportParameter("P_Image1URL", "http://" + GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/black.png"));
            // Arial is used when the account name is Hebrew; otherwise the family of the first
            // coconFont.
            if (Global.Functions.IsHebrew(txt_AccountString.Text))
                plist.Add(new ReportParameter("P_FontName", "Arial"));
            else
                plist.Add(new ReportParameter("P_FontName", Style.ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            // The title number comes from the cached "InvoiceID-Base" option, not from invid; it
            // is "0" when invoiceNumberZero is set.
            plist.Add(new ReportParameter("W_ReportTitle", "فاتورة رقم " + (invoiceNumberZero ? "0" : SystemOptions.OptionsHash["InvoiceID-Base"].ToString())));
            // This URL points at the PNG that generateBrcode has just written under TempFiles for
            // this invoice id.
            plist.Add(new ReportParameter("BarcodePrint", "http://" + GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/TempFiles/Order" + invid + ".png"));
            plist.Add(new ReportParameter("CashPhoneNumber", SystemOptions.GetVal("CashPhoneNumber")));
            LocalReport1.EnableExternalImages = true;
            LocalReport1.SetParameters(plist);

            // SmallReport hands the built report to the form's viewer; the printer call below runs
            // either way.
            Functions.SmallReport(InvoiceReport, LocalReport1, rds, plist);
            Printer printer1 = new Printer();
            printer1.Print(LocalReport1, File.Exists("ConfigFiles/PrinterName.txt") ? File.ReadAllText("ConfigFiles/PrinterName.txt") : "Printer1", "");
        }
        /// <summary>
        /// Prints the small order or invoice receipt. sender acts as a mode flag. The string
        /// "RealPrice" reprices lines from the price list. A bool true triggers the barcode-thread
        /// clear at the end. A bool or btn_Save suppresses the on-screen preview. A right mouse
        /// button marks the receipt for review only and, for a saved invoice, takes the number from
        /// ManualId.
        /// </summary>
        public void btn_RepNew_MouseDown(Object sender, MouseEventArgs e)
        {
            // Gift-Print-Report values: "N" skips the saved-record check, "G" prints only the gift
            // slip, and "Y" asks the user. Cancel returns, the first button becomes "I" (invoice)
            // and the second "G" (gift).
            string printStatus = SystemOptions.GetVal("Gift-Print-Report").Trim();
            try
            {
                if (printStatus == "Y")
                {
                    bool? r = BeautifulDialog.Show(
                        title: "رسالة",
                        text: "اختر نوع التقرير",
                        type: DialogType.Warning,
                        WithCancel: true,
                        loc: System.Windows.Forms.RightToLeft.Yes,
                        btn1caption: "فاتورة",
                        btn2caption: "هدية"
                        );
                    if (!r.HasValue) return;
                    else if (r.Value) printStatus = "I";
                    else printStatus = "G";
                }

                // Unless the option is "N", at least one of invoice or order must exist; otherwise
                // the user is asked to confirm saving and nothing prints.
                if (printStatus != "N")
                {
                    if (invoice == null && order == null)
                    {
                        ControlsStyle.StatusBarStyle(
                        PP,
                        Global.Functions.getLangStr("PleaseConfirmSaving", ""),
                        true,
                        20,
                        850,
                        60,
                        488,
                        2000,
                        false,
                        null,
                        true
                        );
                        return;
                    }
                }
                if (printStatus == "G")
                {
                    PrintGiftReport(invoice.InvoiceId);
                    return;
                }

                int SwitchType = 0;
                if (sender == null || !(sender is string) || !((string)sender).Equals("RealPrice"))
                {
                    SwitchType = 0;
                }
                else SwitchType = 1;

                bool realPrice = SwitchType == 1;


                double totReal = 0;
                // Print-Decimal-Places holds three '|'-separated format strings: quantity, unit
                // price and line total. For example, "0|0.00|0.00" prints 2, 5.50 and 11.00.
                string[] decimalPlaces = SystemOptions.GetVal("Print-Decimal-Places").Split('|');

                PInvoiceReportType.Visible = false;
                LocalReport LocalReport1 = new LocalReport();
                LocalReport1.ReportEmbeddedResource = "SelveLor.Reports.Small_Order_Report.rdlc";

                // The columns are item name, quantity, unit price and line total.
                System.Data.DataTable table = new System.Data.DataTable() { Columns = { "C1", "C2", "C3", "C4" } };

                double amount = 0,
                        price = 0;

                {
                    // Same temporary-order handling as PrintGiftReport, except that errors here
                    // are rethrown. The outer catch then swallows them, so nothing is printed,
                    // while finally still restores order to null.
                    bool dispose = order == null;
                    if (dispose)
                        order = new Classes.Orders();

                    try
                    {
                        if (!UseDGV)
                            getData();
                        else
                            getDataFromDgv();
                        foreach (var item in order.OrderDetailList)
                        {
                            if (item.Col5 != null && IsGaz && item.Col5.Equals("*"))
                                continue;

                            amount = item.Quantity;
                            price = item.Price;

                            // With unit equivalents, the price is scaled by the second
                            // SEP-separated field of SPCol7. A unit price of 5 with a factor of 12
                            // becomes 60 per line unit.
                            if (IsGaz && !string.IsNullOrWhiteSpace(item.SPCol7)) amount = double.Parse(item.SPCol7);
                            //new item quant
                            else if (EnableItemUnitEquivalent && !string.IsNullOrWhiteSpace(item.SPCol9))
                            {
                                amount = double.Parse(item.SPCol9);
                                price *= double.Parse(item.SPCol7.Split(Welcome.Globals.GlobalVars.SEP)[1]);
                            }

                            // In real-price mode, the line price is replaced by price list 1's buy
                            // price (purchases) or sell price. totReal accumulates price ×
                            // |amount| across all printed lines for the totals row.
                            if (realPrice)
                            {
                                string ii = "";
                                if (EnableItemUnitEquivalent)
                                    ii = ItemUnitEquivalent.ItemUnitEquivString(item.SPCol8, null);

                                if (isbuy) price = ItemsPrices.retreiveItemsPrice(1, item.theItemId, ii, null).BuyPrice;
                                else price = ItemsPrices.retreiveItemsPrice(1, item.theItemId, ii, null).SellPrice;

                                if (EnableItemUnitEquivalent)
                                {
                                    totReal += price * Math.Abs(amount);
                                }
                                else totReal += price * Math.Abs(amount);
                            }


                            // The item name is read once per line using MySQLClass.cmd1. When the
                            // chosen unit's quantity is not 1, "[unit,quantity]" is appended, as
                            // in "Water [box,12]". Lookup failures leave the plain name.
                            Classes.Items db = Classes.Items.retreiveItem(item.theItemId, MySQLClass.cmd1);
                            string itemName = db.ItemString;

                            //نضيف وحدة مقابل المادة
                            if (EnableItemUnitEquivalent)
                            {
                                try
                                {
                                    Dictionary<string, ItemUnitEquivalent> tmDic = ItemUnitEquivalent.DicAllItemUnitEquiv(item.theItemId);
                                    if (tmDic.ContainsKey(item.SPCol8))
                                    {
                                        if (tmDic[item.SPCol8].Quantity != 1)
                                            itemName = itemName + " [" + tmDic[item.SPCol8].ItemUnit + "," + tmDic[item.SPCol8].Quantity.ToString() + "]";
                                    }
                                }
                                catch { }
                            }
                            // Store discount items print two rows. The first shows the
                            // pre-discount price: price + Col1 for "Number" types, otherwise price
                            // / (1 − Col1/100), so 90 with Col1 = 10 gives 100. The second row
                            // shows the discount in parentheses, with "%" for "Percentage" types.
                            if (db.ItemType.StartsWith("a_storeDiscount"))
                            {
                                table.Rows.Add(itemName, Math.Abs(amount).ToString(decimalPlaces[0]),
                               ((db.ItemType.Contains("Number")) ? price + item.Col1 : (price) / (1 - (item.Col1) / 100d)).ToString(decimalPlaces[1]),
                               (Math.Abs(amount) * price).ToString(decimalPlaces[2]));
                                table.Rows.Add("الخصم", "", "(" + item.Col1 + (db.ItemType.Contains("Percentage") ? "%" : "") + ")", "");
                            }
                            else
                                table.Rows.Add(itemName, Math.Abs(amount).ToString(decimalPlaces[0]), price.ToString(decimalPlaces[1]), (Math.Abs(amount) * price).ToString(decimalPlaces[2]));
                        }
                    }
                    catch { throw; }
                    finally
                    {
                        if (dispose)
                            order = null;
                    }
                }

                btnBackLeftBefore = btn_Back.Left;

                ReportDataSource rds = new ReportDataSource("DS", table);
                LocalReport1.DataSources.Clear();
                LocalReport1.DataSources.Add(rds);

                // The receipt number comes from the stored InvoiceID-Base option and is written
                // back into OptionsHash, which PrintGiftReport reads for its title.
                long c = SystemOptions.ForTouchOrderStoreOneOption("InvoiceID-Base");
                SystemOptions.OptionsHash["InvoiceID-Base"] = c.ToString();


                // On a right click with a saved invoice, the number is taken from ManualId, using
                // the part after '-' if present ("A-57" gives 57). If parsing fails, the option
                // value is kept.
                if (e != null && e.Button == MouseButtons.Right && invoice != null)
                {
                    try
                    {
                        c = long.Parse(invoice.ManualId.Contains("-") ? invoice.ManualId.Split('-')[1] : invoice.ManualId);
                    }
                    catch { }
                }

                // point becomes the footer text placed after the title. It ends up as
                // "alignment|text", with the alignment part possibly empty.
                string point = "";

                double userpoint = 0;

                try
                {
                    if (!PointAccount.Equals("N"))
                    {
                        // The second '|' field of PNewS.Tag holds the customer's point balance; a
                        // missing Tag throws into the catch below.
                        double.TryParse(PNewS.Tag.ToString().Split('|')[1], out userpoint);

                        // When points were redeemed on this invoice (replace), the old-style
                        // message converts Ptxtbox by dividing by PointSheikl[1] to show a NIS
                        // value.
                        if (IsAccPoint && replace)
                        {
                            if (IsNewPoint)
                                point = "رصيد نقاطك لدينا : " + userpoint + " نقطة";
                            else
                                point = "لديك رصيد مشتريات إضافي بقيمة : " + (double.Parse(Ptxtbox.Text) / double.Parse(PointSheikl[1])).ToString("0.0") + " NIS مقابل نقاطك" + "\nنقاطك المتبقية " + userpoint + " نقطة";
                        }
                        else if (IsAccPoint && userpoint != 0)
                        {
                            if (IsNewPoint)
                                point = "رصيد نقاطك لدينا : " + userpoint + " نقطة";
                            else
                                point = "بعد شرائك لهذه الفاتورة أصبح رصيد نقاطك : " + userpoint + " نقطة";
                        }

                        else if (!SystemOptions.GetVal("Print-Footer-Note").Trim().Equals(""))
                            point = SystemOptions.GetVal("Print-Footer-Note");
                        else if (!txt_Note.Text.Trim().Equals(""))
                            point = "ملاحظة : " + txt_Note.Text.Trim();

                    }
                    else if (!SystemOptions.GetVal("Print-Footer-Note").Trim().Equals(""))
                    {
                        // The footer note may carry an alignment prefix. Without '|' it is
                        // centred; "C", "R" or "L" before the '|' map to Center, Right or Left.
                        // For example, "R|Thanks" becomes "Right|Thanks".
                        point = SystemOptions.GetVal("Print-Footer-Note");
                        if (!point.Contains('|')) point = "Center|" + point;
                        else if (point.Split('|')[0] == "C") point = "Center|" + point.Split('|')[1];
                        else if (point.Split('|')[0] == "R") point = "Right|" + point.Split('|')[1];
                        else if (point.Split('|')[0] == "L") point = "Left|" + point.Split('|')[1];

                    }
                    else if (!txt_Note.Text.Trim().Equals(""))
                        point = "ملاحظة : " + txt_Note.Text.Trim();
                }
                catch
                {
                    // If anything in the points branch throws, the footer falls back to the same
                    // note-or-remark choice used for accounts without points.
                    if (!SystemOptions.GetVal("Print-Footer-Note").Trim().Equals(""))
                    {
                        point = SystemOptions.GetVal("Print-Footer-Note");
                        if (!point.Contains('|')) point = "Center|" + point;
                        else if (point.Split('|')[0] == "C") point = "Center|" + point.Split('|')[1];
                        else if (point.Split('|')[0] == "R") point = "Right|" + point.Split('|')[1];
                        else if (point.Split('|')[0] == "L") point = "Left|" + point.Split('|')[1];
                    }

                    else if (!txt_Note.Text.Trim().Equals(""))
                        point = "ملاحظة : " + txt_Note.Text.Trim();
                }

                string typeName = "";
                // Combo index 4 adds the sales-return label to the title.
                if (comboBox1.SelectedIndex == 4) typeName = "مردود مبيعات";
                // A leading '|' is added when no alignment is present, so the title parameter
                // always splits into title and footer.
                if (!point.Contains("|")) point = "|" + point;

                List<ReportParameter> plist = new List<ReportParameter>();
                plist.Add(new ReportParameter("InvoiceDate", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/black.png"));
                
                plist.Add(new ReportParameter("title", (isInvoice ? "فاتورة " : "طلبية") + typeName
                    + " رقم " + (invoiceNumberZero ? 0 : c) + (e != null && e.Button == MouseButtons.Right ? Environment.NewLine + "للمراجعة فقط" : "") + "|" + point));
                //total
                double totReal1 = realPrice ? Math.Ceiling((double.Parse(txt_totalAmount.Text) - totReplaceNis) * 2) / 2 : 0;
                // total holds "total|discount|before". In real-price mode, the total (minus point
                // discount) is rounded up to the next 0.5; 12.3 becomes ceil(24.6)/2 = 12.5. The
                // discount is totReal minus that value, and "before" is totReal. Otherwise the
                // three fields are the form's total minus totReplaceNis, the discount box, and the
                // before-discount box.
                var totStr = (realPrice ? totReal1 : double.Parse(txt_totalAmount.Text) - totReplaceNis).ToString("0.0") + "|" + (realPrice ? Math.Round(totReal - totReal1, 1) + "" : txt_DiscountValue.Text) + "|" + (realPrice ? totReal : double.Parse(tbTotalBefore.Text)).ToString("0.0");
                plist.Add(new ReportParameter("total", totStr));

                if (Global.Functions.IsHebrew(txt_AccountString.Text))
                    plist.Add(new ReportParameter("P_FontName", "Arial"));
                else
                    plist.Add(new ReportParameter("P_FontName", Style.ControlsStyle.coconFont[0].FontFamily.Name.ToString()));

                // Report-FontSize defaults to 8 and gets a "pt" suffix, for example "8pt".
                string fontsize = SystemOptions.GetVal("Report-FontSize");
                if (string.IsNullOrWhiteSpace(fontsize)) fontsize = "8";
                fontsize += "pt";
                plist.Add(new ReportParameter("FontSize", fontsize));
                // A payment string left in InvoiceReport.Tag is used once and then cleared, so it
                // does not carry over to the next receipt.
                if (InvoiceReport.Tag != null)
                {
                    plist.Add(new ReportParameter("Payment", InvoiceReport.Tag.ToString()));
                    InvoiceReport.Tag = null;
                }
                // The point discount is only shown for point accounts; otherwise it is zeroed
                // before the parameter is built.
                if (!IsAccPoint)
                    totReplaceNis = 0;

                plist.Add(new ReportParameter("discPoint", totReplaceNis == 0 ? "" : totReplaceNis.ToString("0.00")));

                {
                    // The paid amount comes from the in/out form when allowInOut is set, else from
                    // the payment box. A nonzero payment adds "paid|remaining"; a total of 100
                    // with 60 paid gives "60.0|40.0".
                    double moneyT = 0;
                    if (allowInOut)
                        moneyT = inOutForm.getTotalAmmountD();
                    else
                        double.TryParse(txt_DofaaAmount.Text, out moneyT);

                    if (moneyT != 0)
                    {
                        //حتى نعرف الباقي نحتاج المجموع إن لم يدفع
                        double totTxt = 0;
                        double.TryParse(txt_totalAmount.Text, out totTxt);

                        plist.Add(new ReportParameter("Payment", moneyT.ToString("0.0") + "|" + (totTxt - moneyT).ToString("0.0")));
                    }
                }

                plist.Add(new ReportParameter("CashPhoneNumber", SystemOptions.GetVal("CashPhoneNumber")));

                // Order-Show-AccName must start with "Y" to show the account. Account ids listed
                // after '-' are excluded, so "Y-15-20" hides the name and balances for accounts 15
                // and 20.
                string showAccName = SystemOptions.GetVal("Order-Show-AccName");
                string accString = "";
                if (showAccName.StartsWith("Y"))
                {
                    if (showAccName.Split('-').Contains(lbl_AccountId.Text))
                        accString = "";
                    else
                    {
                        accString = txt_AccountString.Text;
                        double mdb;

                        // The current balance comes from the money in/out sums (in minus out) in
                        // the gold system, otherwise from Accounts.TotalMoney.
                        if (GoldSys)
                        {
                            double[] mdbTotal = new Classes.Money().RetreivePrevOrNxtSumInOut(lbl_AccountId.Text, DateTime.Now.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat), "Now", Crr.CurrVal.ToString(), Crr.CurrId.ToString(), lblProject.Text, "", false);
                            moneyTotal = mdbTotal[0] - mdbTotal[1];
                        }
                        else
                            moneyTotal = Classes.Accounts.TotalMoney(lbl_AccountId.Text);

                        moneyBefore = moneyTotal;
                        // moneyBefore rebuilds the balance as it stood before this invoice. The
                        // saved invoice total (divided by the linked money currency value in the
                        // gold system) is added back for types 0 and 4 and subtracted for types 1
                        // to 3. The payment is then subtracted for purchases or added for sales.
                        switch (comboBox1.SelectedIndex)
                        {
                            case 0:
                            case 4:
                                moneyBefore += invoice == null ? 0 : double.Parse(Functions.GetVal("totValue", "Invoices", "InvoiceId", orderId.ToString())) / (GoldSys ? double.Parse(SelveLor.Global.Functions.GetVal("m.currval", "money AS m JOIN moneydet AS mdet  ON m.moneyid=mdet.moneyid ", "mdet.theinvoiceid ", invoice.InvoiceId + "")) : 1);
                                break;
                            case 1:
                            case 2:
                            case 3:
                                moneyBefore -= invoice == null ? 0 : double.Parse(Functions.GetVal("totValue", "Invoices", "InvoiceId", orderId.ToString())) / (GoldSys ? double.Parse(SelveLor.Global.Functions.GetVal("m.currval", "money AS m JOIN moneydet AS mdet  ON m.moneyid=mdet.moneyid ", "mdet.theinvoiceid ", invoice.InvoiceId + "")) : 1);
                                break;
                        }
                        mdb = txt_DofaaAmount.Text.Length == 0 ? 0 : double.Parse(txt_DofaaAmount.Text);
                        if (allowInOut && inOutForm != null)
                        {
                            mdb = double.Parse(inOutForm.getTotalAmmount());
                        }
                        if (isbuy)
                            moneyBefore -= mdb;
                        else
                            moneyBefore += mdb;
                        plist.Add(new ReportParameter("prev", moneyBefore.ToString("0.0")));
                        plist.Add(new ReportParameter("next", moneyTotal.ToString("0.0")));
                    }
                }
                plist.Add(new ReportParameter("AccName", accString));

                // The user number is printed only when Order-Show-UserNum is exactly "Y";
                // otherwise an empty value is still sent.
                if (SystemOptions.GetVal("Order-Show-UserNum").Equals("Y"))
                    plist.Add(new ReportParameter("UsrNum", UserParameter.CurrentUser.UserId.ToString()));
                else
                    plist.Add(new ReportParameter("UsrNum", ""));
                plist.Add(new ReportParameter("exetime", DateTime.Now.ToString("HH:mm:ss yyyy-MM-dd")));
                LocalReport1.EnableExternalImages = true;
                LocalReport1.SetParameters(plist);

                // The preview appears only when sender is non-null, not a bool, and not btn_Save;
                // the receipt is printed in every case that reaches here.
                if (sender != null && !(sender is bool) && !sender.Equals(btn_Save))
                    Functions.SmallReport(InvoiceReport, LocalReport1, rds, plist);

                Printer printer1 = new Printer();
                printer1.Print(LocalReport1, File.Exists("ConfigFiles/PrinterName.txt") ? File.ReadAllText("ConfigFiles/PrinterName.txt") : "Printer1", "");

                // Point and replacement state is reset after printing, so the next receipt does
                // not reuse this invoice's point discount or messages.
                totReplaceNis = 0;
                replace = false;
                IsNewPoint = false;

                IsAccPoint = false;
                // For a bool true sender with Barcode-Thread set to "Y", the account is cleared
                // unless it is the user's default money box, and then ThreadClear runs.
                if (sender != null && sender is bool && (bool)sender && SystemOptions.GetVal("Barcode-Thread") == "Y")
                {
                    if (UserParameter.CurrentUser.DefMoneyBox != lbl_AccountId.Text)
                    {
                        lbl_AccountId.Text = "";
                        txt_AccountString.Text = "";
                    }

                    ThreadClear();
                }

                // An option value of exactly "G" has already returned above, so this prints a gift
                // slip after the receipt for other option values that contain "G".
                if (printStatus.Contains("G") || printStatus == "Y")
                {
                    PrintGiftReport(invoice.InvoiceId);
                }

                // A saved invoice with an empty manual id gets the printed number c, stored in the
                // invoices table and shown in the box.
                if (invoice != null && string.IsNullOrWhiteSpace(txt_ManualId.Text))
                {
                    Functions.setval("manualid", c + "", "invoices", "invoiceid = '" + invoice.InvoiceId + "'");

                    txt_ManualId.Text = c + "";
                }
            }
            catch { }
            finally
            {
                // The home form's date timer is re-enabled whether printing succeeded, returned
                // early, or failed.
                StartForm.myHome.DateTimeTimer.Enabled = true;
            }
        }
    }
}
