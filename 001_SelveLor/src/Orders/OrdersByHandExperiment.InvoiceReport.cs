/*
 * Builds the order form's invoice and consignment reports in a ReportViewer, then either shows
 * them or prints them, and records each print in the user log. Each click handler first blocks
 * unsaved work when a system option forbids printing without saving. It then picks an embedded
 * RDLC layout and collects report parameters from form controls, system options and account
 * lookups. Next it fills a DataTable through its fill helper, binds it as data source "DS", sets
 * the parameters and refreshes the viewer. Both handlers finish by calling LogPrint. The invoice
 * handler also leaves its final parameter list in the viewer's Tag.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Money;
using SelveLor.Properties;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.Json;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment
    {
        /// <summary>
        /// Produces the invoice report for the form's order or invoice. The clicked button selects
        /// the variant: the A5 client receipt, a second-price layout, or the default layout. The
        /// silent and printRightAway fields decide whether the viewer is touched, shown or bypassed
        /// in favour of direct printing.
        /// </summary>
        public void btnInvoiceReport_Click(object sender, EventArgs e)
        {
            // Printing is blocked when there are unsaved changes, or when no saved order or
            // invoice of the current kind exists. The block applies only when "Print-Without-Save"
            // is exactly "N"; any other value lets printing go ahead on unsaved data.
            if ((ischanged || ((!isInvoice) && (order == null)) || (isInvoice && (invoice == null))) && SystemOptions.GetVal("Print-Without-Save") == "N")
            {
                ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("PleaseConfirmSaving", ""), true, 20, 850, 60, 488, 2000);
            }
            else
            {
                DataTable tbInv; DataTable tbsec;
                List<ReportParameter> paramList = new List<ReportParameter>();
                bool isClient = false;
                bool orderReturnedCheckVal = false;
                bool isSymbol = false;
                // This option's value drives orderReturnedCheckVal below. It also becomes the
                // "CostVis" parameter for the client receipt.
                var vexa = SystemOptions.GetVal("Report-Cost-Preview");
                // In silent mode the panels and the viewer are left as they are, so the report can
                // be prepared without changing the visible form.
                if (!this.silent)
                {
                    hideThings();
                    PInvoiceReportType.Hide();
                    this.InvoiceReport.Reset();
                }
                // A value starting with "Y" turns cheque totals on. A part after '-' is read as a
                // comma list of account ids that are excluded. For example, "Y-12,15" gives false
                // for account 15 and true for account 7, and a plain "Y" gives true for everyone.
                // A value not starting with "Y" leaves it false.
                if (vexa.Trim().StartsWith("Y"))
                {
                    if (vexa.Split('-').Count() > 1)
                    {
                        var areas = vexa.Split('-')[1].Split(',').ToList();
                        orderReturnedCheckVal = true;
                        foreach (var it in areas)
                            if (it.Trim() == lbl_AccountId.Text)
                                orderReturnedCheckVal = false;
                    }

                    else
                        orderReturnedCheckVal = true;
                }

                // plistId stays empty unless a price list is picked, and takePurchase stays true
                // unless the buy price is chosen. Both are passed on to fillInvoiceReportDt.
                var plistId = "";
                bool takePurchase = true;
                // The A5 receipt path skips every parameter collected in the else branch below.
                // Its own parameters are added later under isClient.
                if (sender == this.btn_GazA5)
                {
                    isClient = true;
                    InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.InvoiceA5Report.rdlc";

                }
                else
                {
                    var noh = "";
                    // The presence of this file switches the default layout to its "-NoHeader"
                    // variant, for example InvoiceReport-NoHeader.rdlc. The price layout and the
                    // A5 layout are not affected.
                    if (File.Exists("ConfigFiles/NoHeader.txt"))
                        noh = "-NoHeader";
                    if (sender == this.btn_PrintPrices)
                    {
                        InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Invoice2PriceReport.rdlc";
                        // The user picks a price list from buttons showing each list's string.
                        // ListButtons.Show returns the id of the chosen list, which then selects
                        // the matching list object.
                        var plist = PriceLists.AllPriceLists(false);
                        var ids = plist.Select(it => it.PriceListId.ToString()).ToList();
                        var strs = plist.Select(it => it.PriceListString).ToList();
                        plistId = ListButtons.Show(strs, ids);
                        var howToTakePrice = "";
                        if (plistId != null)
                        {
                            var pry = plist.FirstOrDefault(it => it.PriceListId.ToString() == plistId);
                            if (pry != null)
                            {
                                // Only lists of type '2' ask whether the sell price or the buy
                                // price should be shown. The choice comes back as the same
                                // localized text that was offered.
                                if (pry.PriceListType == '2')
                                {
                                    howToTakePrice = ListButtons.Show(
                                        new List<string> { Global.Functions.getLangStr("SellPrice", ""), Global.Functions.getLangStr("BuyPrice", "") },
                                        new List<string> { Global.Functions.getLangStr("SellPrice", ""), Global.Functions.getLangStr("BuyPrice", "") });
                                }


                                paramList.Add(new ReportParameter("langTotalPrice2", pry.PriceListString));

                            }

                        }


                        // The choice is matched against the localized strings. Choosing the buy
                        // price sets takePurchase to false, and no choice or a cancelled choice
                        // falls back to the generic "Price" label.
                        if (howToTakePrice == Global.Functions.getLangStr("SellPrice", ""))
                            paramList.Add(new ReportParameter("langPrice2", Global.Functions.getLangStr("SellPrice", "")));
                        else if (howToTakePrice == Global.Functions.getLangStr("BuyPrice", ""))
                        {
                            paramList.Add(new ReportParameter("langPrice2", Global.Functions.getLangStr("BuyPrice", "")));
                            takePurchase = false;
                        }
                        else
                            paramList.Add(new ReportParameter("langPrice2", Global.Functions.getLangStr("Price", "")));
                    }
                    else
                        InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.InvoiceReport" + noh + ".rdlc";
                    // This option overrides whichever layout was picked above, including the
                    // price-list layout.
                    if (SystemOptions.GetVal("Invoice-Vexa-Report") == "Y")
                        InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.InvoiceVexaReport.rdlc";

                    // The first line of the note containing this word is passed trimmed as
                    // "Moshtah". The parameter is added only when the note contains the word.
                    if (txt_Note.Text.Contains("مشاتيح"))
                    {
                        var ff = txt_Note.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None).FirstOrDefault(it => it.Contains("مشاتيح"));
                        paramList.Add(new ReportParameter("Moshtah", ff.Trim()));
                    }
                    paramList.Add(new ReportParameter("langNotes", Global.Functions.getLangStr("NoteOfferPrice", "")));

                    paramList.Add(new ReportParameter("langUser", Global.Functions.getLangStr("UserString", "")));
                    if (SystemOptions.GetVal("Order-Show-Man-Report") == "Y")
                        paramList.Add(new ReportParameter("langNumber", Global.Functions.getLangStr("Number", "")));
                    paramList.Add(new ReportParameter("userstring", UserParameter.CurrentUser.UserString));
                    var cash = "";
                    var checks = "";
                    var disc = "";
                    // Cash, cheque and discount parameters exist only when in/out entry is allowed
                    // and its form has been created. Their values are read back from that form.
                    if (allowInOut && inOutForm != null)
                    {
                        cash = inOutForm.getCash(); checks = inOutForm.getChecks(); disc = inOutForm.getDiscount();
                        paramList.Add(new ReportParameter("Cash", cash));
                        paramList.Add(new ReportParameter("Checks", checks));
                        paramList.Add(new ReportParameter("DiscInOut", disc));
                        paramList.Add(new ReportParameter("langCash", Global.Functions.getLangStr("Cash", "")));
                        paramList.Add(new ReportParameter("langChecks", Global.Functions.getLangStr("Checks", "")));
                        paramList.Add(new ReportParameter("langDisc", Global.Functions.getLangStr("Discount", "")));
                        paramList.Add(new ReportParameter("ShowInOut", SystemOptions.GetVal("Invoice-InOut-Details")));
                    }
                    // A barcode image is written for this invoice id into the temp files folder.
                    // The report loads it over HTTP from the files host and port, which works only
                    // because external images are enabled further down.
                    if (SystemOptions.GetVal("Invoice-Report-Barcode") == "Y")
                    {
                        generateBrcode("Open" + invoice.InvoiceId.ToString(), 140, @"UserFiles/TempFiles/Order" + invoice.InvoiceId.ToString() + ".png");
                        paramList.Add(new ReportParameter("ImageBarcode", "http://" + Classes.Database.GlobalVars.filesHost + ":" + SelveLor.Global.Vars.HTTPPORT + @"/TempFiles/Order" + invoice.InvoiceId.ToString() + ".png"));
                    }
                    // Header options "1" to "4" each add one label and value pair: store or
                    // project, address, address with phone, or phone alone. Option "1" picks
                    // project over store when projects are active. Any other value adds neither
                    // parameter.
                    switch (SystemOptions.GetVal("Invoice-Header-Report-Options"))
                    {
                        case "1":
                            if (SystemOptions.GetVal("isActive-Project") != "Y")
                            {
                                paramList.Add(new ReportParameter("langAddress", Global.Functions.getLangStr("Store", "")));
                                paramList.Add(new ReportParameter("AddressName", this.txt_StoreString.Text));
                            }
                            else
                            {
                                paramList.Add(new ReportParameter("langAddress", Global.Functions.getLangStr("Project", "")));
                                paramList.Add(new ReportParameter("AddressName", this.txt_ProjectString.Text));
                            }
                            break;
                        case "2":
                            paramList.Add(new ReportParameter("langAddress", Global.Functions.getLangStr("Address", "")));
                            paramList.Add(new ReportParameter("AddressName", Global.Functions.GetVal("accountaddress", "accounts", "accountid", lbl_AccountId.Text)));
                            break;
                        case "3":
                            paramList.Add(new ReportParameter("langAddress", Global.Functions.getLangStr("Address", "") + " - " + Functions.getLangStr("TelNum", "")));
                            paramList.Add(new ReportParameter("AddressName", Global.Functions.GetVal("accountaddress", "accounts", "accountid", lbl_AccountId.Text) + " - " + Global.Functions.GetVal("tel1", "accounts", "accountid", lbl_AccountId.Text)));
                            break;
                        case "4":
                            paramList.Add(new ReportParameter("langAddress", Global.Functions.getLangStr("TelNum", "")));
                            paramList.Add(new ReportParameter("AddressName", Global.Functions.GetVal("tel1", "accounts", "accountid", lbl_AccountId.Text)));
                            break;
                        default:
                            break;
                    }
                    // Cheque totals are added only when orderReturnedCheckVal is true and the
                    // option is "Y" or "D". getSumChecksAcc returns a '|'-separated string whose
                    // first part is the uncollected amount. A part that fails to parse stays 0 and
                    // prints as "0.0". Otherwise both parameters are sent as empty strings.
                    if (orderReturnedCheckVal && (SystemOptions.GetVal("Order-Returned-Check-OR-Check-Values") == "Y" || SystemOptions.GetVal("Order-Returned-Check-OR-Check-Values") == "D"))
                    {
                        var ff1 = Classes.Check.getSumChecksAcc(lbl_AccountId.Text, true);
                        var fff1 = ff1.ToString().Split('|');
                        double amtcheques = 0;
                        double.TryParse(fff1[0], out amtcheques);
                        paramList.Add(new ReportParameter("NotCollected", amtcheques.ToString("0.0")));
                        amtcheques = 0;
                        ff1 = Classes.Check.SumMyReturnChecks(lbl_AccountId.Text);
                        double.TryParse(ff1, out amtcheques);
                        paramList.Add(new ReportParameter("ReturnedCheck", amtcheques.ToString("0.0")));
                    }
                    else
                    {
                        paramList.Add(new ReportParameter("NotCollected", ""));
                        paramList.Add(new ReportParameter("ReturnedCheck", ""));
                    }
                    // The footer note is normalised to "Alignment|text". A note with no '|'
                    // becomes "Center|text", "R|Thanks" becomes "Right|Thanks", and "L|..."
                    // becomes "Left|...". Any other prefix is passed unchanged. For R and L, text
                    // after a second '|' is dropped.
                    var note = SystemOptions.GetValFromDB("Print-Footer-Note");
                    if (!note.Contains('|'))
                        note = "Center|" + note;
                    else
                    {
                        if (note.Split('|')[0] == "R")
                            note = "Right|" + note.Split('|')[1];
                        else
                        if (note.Split('|')[0] == "L")
                            note = "Left|" + note.Split('|')[1];
                    }
                    paramList.Add(new ReportParameter("Note", note));
                    paramList.Add(new ReportParameter("VisTelAddr", SystemOptions.GetVal("Order-Report-Tel1-Tel2-Address")));
                    paramList.Add(new ReportParameter("langTel1", Functions.getLangStr("Tel1", "")));
                    paramList.Add(new ReportParameter("langTel2", GlobalVars.langTable["Tel2"]?.ToString()));
                    paramList.Add(new ReportParameter("langAddress1", GlobalVars.langTable["Address"]?.ToString()));
                    // The account's phones and address are filled from acc only when the option is
                    // "Y". The same option value is also sent as VisTelAddr so the layout can hide
                    // the fields.
                    if (SystemOptions.GetVal("Order-Report-Tel1-Tel2-Address") == "Y")
                    {
                        paramList.Add(new ReportParameter("tel1", acc.Tel1));
                        paramList.Add(new ReportParameter("tel2", acc.Tel2));
                        paramList.Add(new ReportParameter("address", acc.AccountAddress));
                    }
                    else
                    {
                        paramList.Add(new ReportParameter("tel1", ""));
                        paramList.Add(new ReportParameter("tel2", ""));
                        paramList.Add(new ReportParameter("address", ""));
                    }
                }

                // External images must be enabled for the barcode URL parameter to render.
                InvoiceReport.LocalReport.EnableExternalImages = true;
                InvoiceReport.ZoomMode = ZoomMode.PageWidth;
                // fillInvoiceReportDt yields two tables and sets isSymbol. Only one table is bound
                // as "DS", and which one is chosen by isSymbol.
                fillInvoiceReportDt(out tbInv, out tbsec, out isSymbol, isClient, plistId, takePurchase);
                ReportDataSource rsc33;
                if (isSymbol)
                    rsc33 = new ReportDataSource("DS", tbsec);
                else
                    rsc33 = new ReportDataSource("DS", tbInv);
                this.InvoiceReport.LocalReport.DataSources.Clear();
                this.InvoiceReport.LocalReport.DataSources.Add(rsc33);
                // The general, shared and invoice parameter sets are appended after the
                // variant-specific ones. The third argument tells the general set whether the Vexa
                // layout is in use.
                paramList.AddRange(getGeneralParameters(null, "ar", SystemOptions.GetVal("Invoice-Vexa-Report") == "Y"));
                paramList.AddRange(getSharedParameters());
                paramList.AddRange(getInvoiceParameters( orderReturnedCheckVal));
                // The gold system adds a currency value read from the Currency table by a match on
                // its name, plus a Signature flag. Other systems send an empty Onsaa.
                if (GoldSys)
                {
                    paramList.Add(new ReportParameter("Onsaa", Functions.GetVal1(MySQLClass.cmd1, "CurrVal", "Currency", "currstring like '%ونص%'", true)));
                    paramList.Add(new ReportParameter("Signature", "Y"));
                }
                else
                    paramList.Add(new ReportParameter("Onsaa", ""));
                // The non-symbol table gets the form's total discount. The symbol table instead
                // gets a tax/discount column label, but only when some invoice detail has a
                // nonzero Col1.
                if (!isSymbol)
                    paramList.Add(new ReportParameter("Disc", tbTotalDiscount.Text));
                else
                if (invoice != null && invoice.InvoiceDetailList.FirstOrDefault(it => it.Col1 != 0) != null)
                    paramList.Add(new ReportParameter("langTaxDisc", "ض/خ"));
                // The receipt layout removes InvoiceQuan and every parameter whose name starts
                // with "txt" or "lbl". Decrementing i after RemoveAt keeps the loop on the element
                // that shifted into the removed slot. Receipt-specific values are then added.
                if (isClient)
                {
                    var title = paramList.FirstOrDefault(it => it.Name.Equals("title"));
                    for (int i = 0; i < paramList.Count; i++)
                        if (paramList[i].Name == "InvoiceQuan" || (paramList[i].Name.StartsWith("txt")) || paramList[i].Name.StartsWith("lbl"))
                        {
                            paramList.RemoveAt(i);
                            i--;
                        }

                    paramList.Add(new ReportParameter("CostVis", SystemOptions.GetVal("Report-Cost-Preview")));
                    paramList.Add(new ReportParameter("langBeforeTaxAndDiscount", Functions.getLangStr("BeforeTaxAndDiscount", "")));
                    paramList.Add(new ReportParameter("MoneyBefore", this.moneyBefore.ToString("0.0")));
                    paramList.Add(new ReportParameter("MoneyTotal", this.moneyTotal.ToString("0.0")));
                    // double.Parse throws when the total amount box does not hold a number. The
                    // currency name is then appended, for example "150.0" plus the currency
                    // string.
                    paramList.Add(new ReportParameter("TotalBefore", double.Parse(txt_totalAmount.Text).ToString("0.0") + " " + Functions.GetVal("CurrStr", "Currency", "CurrId", lbl_Curr1.Text)));
                    // The existing title parameter's first value is replaced with the
                    // original-copy heading. title1 carries the copy heading.
                    title.Values[0] = "وصل إستلام - أصل";
                    btn_GazA5.Tag = "2";
                    paramList.Add(new ReportParameter("title1", "وصل إستلام - نسخة"));
                    paramList.Add(new ReportParameter("date", txt_Date.Value.ToString(GlobalVars.DateOnlyFormat)));
                    paramList.Add(new ReportParameter("time", txt_Date.Value.ToString(GlobalVars.TimeOnlyFormat)));
                    paramList.Add(new ReportParameter("CheckVal", Classes.Check.getSumChecksAcc(lbl_AccountId.Text)));
                    paramList.Add(new ReportParameter("CheckReturn", Classes.Check.SumMyReturnChecks(lbl_AccountId.Text)));
                }
                // The list is stored in Tag before SetParameters, so it is kept even when setting
                // the parameters fails.
                try
                {
                    InvoiceReport.Tag = paramList;
                    this.InvoiceReport.LocalReport.SetParameters(paramList);
                }
                catch (Exception ev)
                {
                    // The inner exception's message is shown when there is one, since it holds
                    // the specific cause; otherwise the exception's own message.
                    MessageBox.Show((ev.InnerException ?? ev).Message);
                }
                // The refresh runs even after a parameter failure, once the message box has been
                // shown.
                InvoiceReport.RefreshReport();
                // Direct printing renders EMF at A4 size (8.27 by 11.69 inches) with zero margins.
                // It uses the printer named in PrinterName.txt, or "Printer1" when that file is
                // absent. The flag is cleared, so the next run previews again.
                if(printRightAway)
                {
                    Global.Printer pp = new Global.Printer();
                    var xmldevice = "<DeviceInfo>\r\n                <OutputFormat>EMF</OutputFormat>\r\n                <PageWidth>8.27in</PageWidth>\r\n                <PageHeight>11.69in</PageHeight>\r\n                <MarginTop>0in</MarginTop>\r\n                <MarginLeft>0in</MarginLeft>\r\n                <MarginRight>0in</MarginRight>\r\n                <MarginBottom>0in</MarginBottom>\r\n            </DeviceInfo>";
                    pp.Print(InvoiceReport.LocalReport, (File.Exists(@"ConfigFiles/PrinterName.txt") ? File.ReadAllText(@"ConfigFiles/PrinterName.txt") : "Printer1"), xmldevice);
                    printRightAway = false;
                }
                else
                if(!silent)
                InvoiceReport.Visible = true;
                // The print is logged whether the report was printed directly, shown, or prepared
                // silently.
                LogPrint();
            }
        }

        /// <summary>
        /// Writes a "Print" user-log entry when the "User-Log" option is "Y" and an invoice or
        /// order exists. The current user's log options must also contain "I" for invoices or "O"
        /// for orders. The entry records the invoice or order type and id and the user's monitor
        /// setting, and NewTransaction is then set to false. Any exception is swallowed, so logging
        /// cannot interrupt the print flow.
        /// </summary>
        public void LogPrint()
        {
            try
            {
                if (SystemOptions.GetVal("User-Log").Equals("Y") && (invoice != null || order != null))
                {
                    var lo = Classes.LogOptions.retrieveLogOption(UserParameter.CurrentUser.UserId);
                    if (lo != null)
                        if (lo.Options.Contains(isInvoice ? "I" : "O"))
                        {
                            Classes.UserLog userLog = new Classes.UserLog("");
                            userLog.Action = "Print";
                            userLog.LType = (isInvoice ? "Invoice" : "Order");
                            userLog.OPName = isInvoice ? invoice.invoiceType : order.orderType;
                            userLog.TDate = DateTime.Now;
                            userLog.UserId = UserParameter.CurrentUser.UserId;
                            userLog.UserMonitor = lo.UserMonitor;
                            userLog.Insert(isInvoice ? invoice.InvoiceId : order.OrderId);
                            NewTransaction = false;
                        }
                }
            }
            catch { }
        }

        /// <summary>
        /// Produces the consignment report for the saved invoice, using the same save check, viewer
        /// reset, data binding and logging sequence as the invoice report.
        /// </summary>
        public void btnConsignmentReport_Click(object sender, EventArgs e)
        {
            if ((ischanged || ((!isInvoice) && (order == null)) || (isInvoice && (invoice == null))) && SystemOptions.GetVal("Print-Without-Save") == "N")
            {
                ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("PleaseConfirmSaving", ""), true, 20, 850, 60, 488, 2000);
            }
            else
            {
                DataTable tbInv;
                // Printing the original records a ConsignmentReport row for the invoice. If that
                // insert fails, the user is told the invoice was already printed, but the report
                // is still produced. A form with no saved invoice records nothing.
                if (btn_ConsignmentReport.Text.Contains("أصل") && invoice != null)
                {
                    var insData = new Classes.InvoicesData();
                    insData.theInvoiceId = invoice.InvoiceId.ToString();
                    insData.DetId = 0;
                    insData.IType = "ConsignmentReport";
                    if (!insData.insert())
                        ControlsStyle.StatusBarStyle(PP, "تم طباعة الفاتورة سابقًا", false, 20, 850, 60, 488, 2000);
                }
                hideThings();
                PInvoiceReportType.Hide();
                this.InvoiceReport.Reset();
                // The second consignment button selects the alternate layout. Every other sender
                // uses the standard one.
                if (sender == this.btn_ConsignmentReport1)
                    InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.ConsignmentReport1.rdlc";
                else
                    InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.ConsignmentReport.rdlc";
                InvoiceReport.LocalReport.EnableExternalImages = true;
                InvoiceReport.ZoomMode = ZoomMode.PageWidth;
                fillConsignmentReportDt(out tbInv);
                ReportDataSource rsc66 = new ReportDataSource("DS", tbInv);
                this.InvoiceReport.LocalReport.DataSources.Clear();
                this.InvoiceReport.LocalReport.DataSources.Add(rsc66);
                var paramList = new List<ReportParameter>();
                paramList.AddRange(getGeneralParameters());
                paramList.AddRange(getConsignmentParameters());
                // Type1 carries the current status text, and Type3 reduces it to "Original" or
                // "Copy" depending on whether the status begins with the original marker.
                paramList.Add(new ReportParameter("Type1", ConsignmentReportStatus));
                paramList.Add(new ReportParameter("Type3", ConsignmentReportStatus.StartsWith("أصل") ? "Original" : "Copy"));
                // The option has the form "store:tel", for example "T:F". A "T" in the first part
                // prints the store name, and a "T" in the second part prints the account's contact
                // lines. Any other value sends "F", which the layout receives instead of a value.
                var fff8 = SystemOptions.GetVal("Consignment-Store-TelNum").Split(':');
                if (fff8.Length != 0 && fff8[0].Equals("T"))
                    paramList.Add(new ReportParameter("StoreName", txt_StoreString.Text));
                else
                    paramList.Add(new ReportParameter("StoreName", "F"));
                // The contact block joins the account's phone, tel2 and specialid on separate
                // lines.
                if (fff8.Length > 1 && fff8[1].Equals("T"))
                    paramList.Add(new ReportParameter("TelNum", Classes.Accounts.RetreiveAccTelNum(lbl_AccountId.Text) + System.Environment.NewLine +
                        Functions.GetVal("tel2", "accounts", "accountid", lbl_AccountId.Text) +
                        System.Environment.NewLine + Functions.GetVal("specialid", "accounts", "accountid", lbl_AccountId.Text)));
                else
                    paramList.Add(new ReportParameter("TelNum", "F"));
                // A blank or whitespace-only note is sent as an empty string.
                if (!String.IsNullOrWhiteSpace(txt_Note.Text))
                    paramList.Add(new ReportParameter("note", txt_Note.Text));
                else
                    paramList.Add(new ReportParameter("note", ""));
                // "time" carries both date and time, while "outtime" carries only the time of the
                // same form date.
                paramList.Add(new ReportParameter("time", txt_Date.Value.ToString(GlobalVars.DateTimeFormat)));
                paramList.Add(new ReportParameter("outtime", txt_Date.Value.ToString(GlobalVars.TimeOnlyFormat)));
                this.InvoiceReport.LocalReport.SetParameters(paramList);
                InvoiceReport.RefreshReport();
                InvoiceReport.Visible = true;
                LogPrint();
            }
        }
    }
}
