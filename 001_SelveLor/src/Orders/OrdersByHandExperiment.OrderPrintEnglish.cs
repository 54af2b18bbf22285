/*
 * Builds the English order report in the form's ReportViewer and handles clicks inside it, and
 * also prepares the parameter list for a consignment report. OrderPrint3 loads the English word
 * table and picks the embedded RDLC. It fills the rows through fillOrderReportDt, builds every
 * report parameter, stores that list in InvoiceReport.Tag, binds the rows as "DS" and renders.
 * InvoiceReport_Drillthrough later reads the same Tag list and the first data source, swaps chosen
 * entries and renders again, so it needs a prior print to have set both. getConsignmentParameters
 * only returns its list and sets the display name; the caller has to apply the list.
 */
namespace SelveLor.Orders
{
    using System;
    using SelveLor.Classes;
    using SelveLor.Classes.Database;
    using SelveLor.Global;
    using SelveLor.Style;
    using SelveLor.Welcome.Globals;
    using Microsoft.Reporting.WinForms;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    public partial class OrdersByHandExperiment : Form, IMessageFilter, IDisposable
    {





        /// <summary>
        /// RightClick hides the total price behind "***" and allows the al_title line, and Lang is
        /// passed on to fillOrderReportDt, while the label table below is always the English one.
        /// </summary>
        private void OrderPrint3(bool RightClick = true, string Lang = "ar")
        {
            Hashtable LangTable = Words.getLangWords("en");
            // An empty English table means no labels can be shown, so the method hides the
            // report-type panel, shows a status message and returns without touching the viewer.
            if (LangTable.Count == 0)
            {
                POrderReportType.Visible = false;
                ControlsStyle.StatusBarStyle(PP, "اللغة الانجليزية غير معرّفة", true, 20, 850, 60, 488, 2000);
                return;
            }
            else
            {
                POrderReportType.Hide();
                // Reset drops the previous report definition, its parameters and its data sources
                // before the new resource is loaded.
                this.InvoiceReport.Reset();

                {
                    string NoHeader = "";
                    // The file's existence alone selects the variant: with it the resource becomes
                    // "SelveLor.Reports.EnglishOrderReport-NoHeader.rdlc".
                    if (System.IO.File.Exists("ConfigFiles//NoHeader.txt"))
                    {
                        NoHeader = "-NoHeader";
                    }

                    InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.EnglishOrderReport" + NoHeader + ".rdlc";
                    // External images must be enabled, or the viewer will not load the cover and
                    // footer, which are given as HTTP URLs.
                    InvoiceReport.LocalReport.EnableExternalImages = true;
                    InvoiceReport.ZoomMode = ZoomMode.PageWidth;
                    List<ReportParameter> parameters = new List<ReportParameter>();

                    string orderTitle = "";

                    // Only indices 0 and 1 set a title; any other selection leaves it empty, so
                    // the display name then starts with " - ".
                    switch (this.comboBox1.SelectedIndex)
                    {
                        case 0:
                            orderTitle = LangTable["PurchaseOrder"].ToString();
                            break;
                        case 1:
                            orderTitle = LangTable["SalesOrder"].ToString();
                            break;
                    }

                    DataTable dt; double grossWeight = 0, netWeight = 0; bool hideNotes = false;
                    // fillOrderReportDt returns the data rows and the weight totals; hideNotes is
                    // not used after this call.
                    fillOrderReportDt(out dt, out grossWeight, out netWeight, out hideNotes, false, RightClick, Lang);
                    // Zero totals print as blanks instead of "0.0"; otherwise one decimal is kept,
                    // e.g. a gross weight of 12.36 prints as "12.4".
                    if (grossWeight == 0 && netWeight == 0)
                    {
                        parameters.Add(new ReportParameter("totalApproxWeight", ""));
                        parameters.Add(new ReportParameter("totalActualWeight", ""));
                    }
                    else
                    {
                        parameters.Add(new ReportParameter("totalApproxWeight", grossWeight.ToString("0.0")));
                        parameters.Add(new ReportParameter("totalActualWeight", netWeight.ToString("0.0")));
                    }

                    parameters.Add(new ReportParameter("title", orderTitle));

                    parameters.Add(new ReportParameter("AccountString", txt_AccountString.Text));
                    parameters.Add(new ReportParameter("InvoiceDate", txt_Date.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat)));


                    if (Functions.IsHebrew(txt_AccountString.Text))
                        parameters.Add(new ReportParameter("P_FontName", "Arial"));
                    else
                        parameters.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
                    // The resource name splits as "SelveLor", "Reports", report name, "rdlc", so
                    // index 2 picks the report name, including the "-NoHeader" suffix when that
                    // file exists, and that name selects the cover and footer images.
                    ReportVariables Vals = ReportVariables.GetReportVar(InvoiceReport.LocalReport.ReportEmbeddedResource.Split('.')[2]);
                    // Each image URL joins the files host, the HTTP port and the relative path
                    // held in Vals.
                    parameters.Add(new ReportParameter("Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/" + Vals.Cover));

                    parameters.Add(new ReportParameter("Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/" + Vals.Footer));


                    parameters.Add(new ReportParameter("TotalPrice", RightClick ? "***" : txt_totalAmount.Text));
                    parameters.Add(new ReportParameter("Note", txt_Note.Text));

                    // Each of these keys has to exist in the English table: a missing key makes
                    // the Hashtable indexer return null and ToString throw, and nothing here
                    // catches it.
                    parameters.Add(new ReportParameter("langClientName", LangTable["ClientName"].ToString()));
                    parameters.Add(new ReportParameter("langSalesOrder", LangTable["SalesOrder"].ToString()));
                    parameters.Add(new ReportParameter("langPurchaseOrder", LangTable["PurchaseOrder"].ToString()));
                    parameters.Add(new ReportParameter("langOrderDate", LangTable["OrderDate"].ToString()));
                    parameters.Add(new ReportParameter("langOrderID", LangTable["OrderID"].ToString()));
                    parameters.Add(new ReportParameter("langBarcode", LangTable["Barcode"].ToString()));
                    parameters.Add(new ReportParameter("langItemName", LangTable["ItemName"].ToString()));
                    parameters.Add(new ReportParameter("langShelf", LangTable["Shelf"].ToString()));
                    parameters.Add(new ReportParameter("langTotalPrice", LangTable["TotalPrice"].ToString()));
                    parameters.Add(new ReportParameter("langUnitPrice", LangTable["UnitPrice"].ToString()));
                    parameters.Add(new ReportParameter("langApproxWeight", LangTable["Approx.Weight"].ToString()));
                    parameters.Add(new ReportParameter("langWeight", LangTable["Weight"].ToString()));
                    parameters.Add(new ReportParameter("langMeterWeight", LangTable["MeterWeight"].ToString()));
                    parameters.Add(new ReportParameter("langPiecesCount", LangTable["PiecesCount"].ToString()));
                    parameters.Add(new ReportParameter("langActualQuantity", LangTable["ActualQuantity"].ToString()));

                    parameters.Add(new ReportParameter("langNotes", LangTable["Notes"].ToString()));
                    parameters.Add(new ReportParameter("langClientSignature", LangTable["ClientSignature"].ToString()));
                    parameters.Add(new ReportParameter("langEmplyeeSignature", LangTable["EmplyeeSignature"].ToString()));

                    parameters.Add(new ReportParameter("langAmount", (comboBox1.SelectedIndex == 1 || comboBox1.SelectedIndex == 2) ? "Actual Quantity" : ""));

                    // Starts empty; the "ClickMe" drill-through action fills it with text the user
                    // types.
                    parameters.Add(new ReportParameter("ClickMeAndChange", ""));

                    string invID = "";
                    // When order is null the exception is swallowed and invID stays empty, so only
                    // a manual id can fill it.
                    try { invID = order.OrderId.ToString(); } catch { }
                    // A missing title entry is stored with a placeholder value and added to the
                    // in-memory table, so the lookup on the next line finds it; the drill-through
                    // handler compares against this "mylang" value.
                    try { if (LangTable["OrderReportTitle"] == null) { new Words("OrderReportTitle", "en", "Defualt").insert(true); LangTable.Add("OrderReportTitle", "Defualt"); } } catch { }
                    parameters.Add(new ReportParameter("mylang", LangTable["OrderReportTitle"].ToString()));

                    string manualOrderString = "";
                    // The combo box wins whenever it exists, even with nothing selected, in which
                    // case the manual id is empty.
                    if (cmb_ManualId != null)
                        manualOrderString = cmb_ManualId.SelectedItem?.ToString() ?? "";
                    else
                        manualOrderString = txt_ManualId.Text.Trim();

                    // Both ids are joined when present, e.g. order 57 with manual id "A-3" gives
                    // "57 \ A-3".
                    if (!manualOrderString.Equals(""))
                    {
                        if (invID.Equals(""))
                            invID = manualOrderString;
                        else
                            invID = invID + " \\ " + manualOrderString;
                    }

                    // The extra title only appears on a right-click print of a loaded order that
                    // has a detail with Col5 equal to "**". It is the ManualId, a line break, then
                    // the first detail's quantity as a positive value, e.g. -12.34 gives "12.3
                    // Kg".
                    if (RightClick && order != null && order.OrderDetailList.FirstOrDefault(it => it.Col5 == "**") != null)
                    {
                        parameters.Add(new ReportParameter("al_title",
                                      order.ManualId + Environment.NewLine
                                      + (order.OrderDetailList.Count > 0 ? Math.Abs(order.OrderDetailList[0].Quantity).ToString("0.0") + " Kg" : "")));
                    }
                    else
                    {
                        parameters.Add(new ReportParameter("al_title", ""));
                    }
                    parameters.Add(new ReportParameter("InvoiceId", invID));

                    this.InvoiceReport.LocalReport.DisplayName = orderTitle + " - " + invID;
                    // The same list object goes into Tag so the drill-through handler can edit it
                    // and apply it again.
                    this.InvoiceReport.Tag = parameters;
                    InvoiceReport.LocalReport.SetParameters(parameters);
                    // "DS" has to match the dataset name inside the RDLC, or the report has no
                    // rows.
                    ReportDataSource r1 = new ReportDataSource("DS", dt);
                    InvoiceReport.LocalReport.DataSources.Clear();
                    InvoiceReport.LocalReport.DataSources.Add(r1);
                    InvoiceReport.RefreshReport();
                    InvoiceReport.Visible = true;
                    hideThings();
                    LogPrint();
                    // The print counter for this order is kept in data4 of its "OrderReport"
                    // record. A missing record or an unparseable count starts from 0, so the first
                    // print stores "1". This branch reads order.OrderId without a null check.
                    if (Show_User_Num)
                    {
                        var InvData = InvoicesData.retreiveInvoicesData(order.OrderId.ToString(), "OrderReport", "");
                        if (InvData == null)
                            InvData = new InvoicesData();
                        InvData.theInvoiceId = order.OrderId.ToString();
                        InvData.IType = "OrderReport";
                        long n = 0; long.TryParse(InvData.data4, out n);
                        InvData.data4 = (++n).ToString();
                        InvData.replace();
                    }
                }

            }



        }

        /// <summary>
        /// ReportPath is used as a command string. Its prefix picks the action, and the edited Tag
        /// list and table are then applied and rendered again.
        /// </summary>
        public void InvoiceReport_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            try
            {
                // Cancelling stops the viewer from trying to open the path as a real report.
                e.Cancel = true;
                string txtTag = e.ReportPath.Trim();

                List<ReportParameter> par = (List<ReportParameter>)this.InvoiceReport.Tag;

                if (txtTag.StartsWith("Invoice"))
                {
                    txtTag = txtTag.Substring("Invoice".Length);
                    // The bound DataTable is edited in place, so the later refresh shows the "---"
                    // values without binding again.
                    DataTable dt = (DataTable)InvoiceReport.LocalReport.DataSources[0].Value;
                    for (int i = 0; i < dt.Rows.Count; i++)
                        if (!dt.Rows[i]["C8"].ToString().Contains("http"))
                        {
                            dt.Rows[i]["C4"] = "---";
                            dt.Rows[i]["C5"] = "---";
                        }

                    // First throws when a txt_ parameter is absent; the per-index catch skips just
                    // that one.
                    for (int i = 1; i <= 7; i++)
                        try
                        {
                            par.Remove(par.First(it => it.Name == "txt_" + i));
                            par.Add(new ReportParameter("txt_" + i, "---"));
                        }
                        catch { }

                    // Both swaps share one try, so if "NotCollected" is absent, "ReturnedCheck" is
                    // left unchanged as well.
                    try
                    {
                        par.Remove(par.First(it => it.Name == "NotCollected"));
                        par.Add(new ReportParameter("NotCollected", "---"));
                        par.Remove(par.First(it => it.Name == "ReturnedCheck"));
                        par.Add(new ReportParameter("ReturnedCheck", "---"));
                    }
                    catch { }
                }
                else if (txtTag.StartsWith("ClickMe"))
                {
                    string val = Style.ScreenMessages.GetPanelEditText(Functions.getLangStr("EnterText"), true, false, Functions.getLangStr("OK"), Functions.getLangStr("Cancel"));
                    par.Remove(par.First(it => it.Name == "ClickMeAndChange"));
                    par.Add(new ReportParameter("ClickMeAndChange", val));
                }
                else if (txtTag.StartsWith("AccountString"))
                {
                    // A blank entry returns before SetParameters, so the report stays as it was.
                    string val = Style.ScreenMessages.GetPanelEditText(Functions.getLangStr("enterAccName"), true, false, Functions.getLangStr("OK"), Functions.getLangStr("Cancel"), "AccountChild", "", null, null, true);
                    if (string.IsNullOrWhiteSpace(val)) return;
                    par.Remove(par.First(it => it.Name == "AccountString"));
                    par.Add(new ReportParameter("AccountString", Accounts.RetreiveAccountString(val)));
                }
                else
                {

                    // Every row's C12 is set to "hide". Substring(10) removes the ten-character
                    // "OrderTitle" prefix, and the user is only prompted when the rest equals the
                    // stored mylang label. Otherwise that label becomes the title, e.g. mylang
                    // "Order" with tag "OrderTitleOrder" opens a prompt filled with "Order".
                    if (txtTag.StartsWith("OrderTitle"))
                    {
                        DataTable dt = (DataTable)InvoiceReport.LocalReport.DataSources[0].Value;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            dt.Rows[i]["C12"] = "hide";
                        }
                        par.Remove(par.First(it => it.Name == "title"));
                        string defLabel = par.First(it => it.Name == "mylang").Values[0];
                        if (defLabel == txtTag.Substring(10))
                            defLabel = Style.ScreenMessages.GetPanelEditText(Functions.getLangStr("EnterReportTitle"), true, false, Functions.getLangStr("OK"), Functions.getLangStr("Cancel"), "", "", null, null, false, false, txtTag.Substring(10));
                        par.Add(new ReportParameter("title", defLabel));
                    }

                    else
                    {
                        // Every "EOrderTitle" is removed from the tag. If the rest equals mylang,
                        // the prompt text gets the ManualId and the first quantity added, e.g.
                        // "Order M7 12.5 Kg"; otherwise mylang is used unchanged.
                        par.Remove(par.First(it => it.Name == "title"));
                        string defLabel = par.First(it => it.Name == "mylang").Values[0];
                        if (defLabel == txtTag.Replace("EOrderTitle", ""))
                        {
                            txtTag = txtTag.Replace("EOrderTitle", "");
                            txtTag = txtTag + " " + order.ManualId + (order.OrderDetailList.Count > 0 ? " " + Math.Abs(order.OrderDetailList[0].Quantity).ToString("0.0") + " Kg" : "");
                            defLabel = Style.ScreenMessages.GetPanelEditText(Functions.getLangStr("EnterReportTitle"), true, false, Functions.getLangStr("OK"), Functions.getLangStr("Cancel"), "", "", null, null, false, false, txtTag.Replace("EOrderTitle", ""));
                        }
                        par.Add(new ReportParameter("title", defLabel));
                    }
                }
                // The edited list is applied again and both refresh calls render the changed
                // parameters and table rows.
                InvoiceReport.LocalReport.SetParameters(par);
                InvoiceReport.Refresh();
                InvoiceReport.RefreshReport();
            }
            catch (Exception ex)
            {
                // Any failure, including a missing parameter in the First calls, is shown in a
                // message box instead of reaching the viewer.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the parameters for a consignment report without applying them, and sets the
        /// viewer's display name on the way.
        /// </summary>
        public List<ReportParameter> getConsignmentParameters()
        {

            List<ReportParameter> parameters = new List<ReportParameter>();

            // The title is a fixed string and is not taken from the language table.
            string orderTitle = "شهادة إرسال";
            parameters.Add(new ReportParameter("title", orderTitle));

            parameters.Add(new ReportParameter("langTotalWeight", Functions.getLangStr("TotalWeight", "")));

            parameters.Add(new ReportParameter("D_MushtagleID", SystemOptions.GetVal("Company-ID")));

            // The address is looked up by the account id shown in lbl_AccountId.
            parameters.Add(new ReportParameter("address", Functions.GetVal("accountaddress", "accounts", "accountid", lbl_AccountId.Text)));

            string manualOrderString = "";
            if (cmb_ManualId != null)
                manualOrderString = cmb_ManualId.SelectedItem?.ToString() ?? "";
            else
                manualOrderString = txt_ManualId.Text.Trim();

            try
            {
                // Without a manual id the number falls back to money.TypeCNTR. If that throws,
                // CarNo is skipped as well, because both sit in one try.
                parameters.Add(new ReportParameter("invoiceNum", string.IsNullOrWhiteSpace(manualOrderString) ? money.TypeCNTR.ToString() : manualOrderString));

                parameters.Add(new ReportParameter("CarNo", string.IsNullOrWhiteSpace(lbl_CarId.Text) ? "" : Resources.retreiveResourceString(lbl_CarId.Text)));
            }
            catch { }

            // The display name uses the same choice, and a null money leaves the part after the
            // dash empty.
            this.InvoiceReport.LocalReport.DisplayName = "ارسالية - " + (!string.IsNullOrWhiteSpace(manualOrderString) ? manualOrderString : money?.TypeCNTR.ToString());

            return parameters;
        }
    }
}
