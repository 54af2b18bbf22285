/*
 * Builds the order printouts shown in the form's embedded report viewer and keeps per-order print
 * counters. OrderPrint picks one of several RDLC layouts from system options and the item types in
 * the order. It collects a ReportParameter list and a single data table, then applies them in a
 * fixed order: set the layout, set the parameters, rebind the "DS" data source, refresh.
 * button2_MouseDown runs the same sequence for image and barcode layouts. button3_MouseDown either
 * lists shoe and production problems in a panel or offers a language choice that leads to
 * OrderPrint3. Print counts are stored in InvoicesData rows of type "OrderReport", in data1, data2
 * or data3 depending on the print kind.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;
using SelveLor.Style;
using SelveLor.Orders.OrderFunction;
using Image = System.Drawing.Image;

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment : System.Windows.Forms.Form , System.Windows.Forms.IMessageFilter , System.IDisposable
    {
        /// <summary>
        /// RightClick masks the total price as "***" in the unit-equivalent layout and is passed on
        /// to the table fill, while Lang selects label strings and the print counter slot. An empty
        /// account label shows a status message and prints nothing.
        /// </summary>
        public void OrderPrint(bool RightClick = true, string Lang = "ar")
        {
            if (lbl_AccountId.Text == "")
            {
                ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("enterAccName", Lang), true, 20, 850, 60, 488, 2000);
                return;
            }
            // Any failure while preparing the toolstrip for a copied order is swallowed, so
            // printing goes on regardless.
            try { if (sameorder != null) ToolStripItemManage.PrepareNoColorItem(this, true, null, null, true, true); } catch { }

            // A non-Arabic print with no ConfigFiles/Lang.txt loads that language's words. Any
            // other case uses the global table, which the title check below may add entries to.
            System.Collections.Hashtable langTable = null;
            if (Lang != "ar" && !System.IO.File.Exists("ConfigFiles/Lang.txt"))
                langTable = Words.getLangWords(Lang);
            else
                langTable = Welcome.Globals.GlobalVars.langTable;
            bool showAlContract = false;
            // Both flags read the same option, so at most one is true. A shoes layout is used only
            // when at least one detail line's item type contains "Shoes"; otherwise the general
            // layout is used even with the option set. The same two tests are repeated when the
            // data table is filled, so that the layout and its table stay paired.
            bool useShoesReport = SystemOptions.GetVal("Order-Shoes-Print").Equals("Y");
            bool useShoes_COL_SIZReport = SystemOptions.GetVal("Order-Shoes-Print").Equals("N-1");
            List<ReportParameter> param = new List<ReportParameter>();
            string header = "";
            if (useShoesReport && order.OrderDetailList.FirstOrDefault(it => Classes.Items.retreiveItemType(it.theItemId).Contains("Shoes")) != null)
                InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.OrderShoesReport.rdlc";
            else if (useShoes_COL_SIZReport && order.OrderDetailList.FirstOrDefault(it => Classes.Items.retreiveItemType(it.theItemId).Contains("Shoes")) != null)
                InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.OrderShoesReport_COL_SIZ.rdlc";
            else
            {
                string noheader = "";
                // A NoHeader.txt file switches the general layout to its "-NoHeader" variant. The
                // alternative "_al" layout ignores this suffix.
                if (System.IO.File.Exists("ConfigFiles//NoHeader.txt")) noheader = "-NoHeader";
                // The user is asked to choose between the new and old report only when
                // "OrderReport-al" is "Y". Choosing the first option selects the "_al" layout,
                // which needs four extra label parameters.
                if (SystemOptions.GetVal("OrderReport-al") == "Y")
                    showAlContract = ScreenMessages.GetPanel("تأكيد؟", "اختر نوع التقرير", true, true, true, "التقرير الجديد", "التقرير القديم", false);
                if (showAlContract)
                {
                    InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.OrderReport_al.rdlc";
                    param.Add(new ReportParameter("langTotalQuantity", Global.Functions.getLangStr("TotalQuantity", Lang)));
                    param.Add(new ReportParameter("langTotalWeight", Global.Functions.getLangStr("TotalWeight", Lang)));
                    param.Add(new ReportParameter("langGroupingNote", Global.Functions.getLangStr("GroupingNote", Lang)));
                    param.Add(new ReportParameter("langQuantityInStore", Global.Functions.getLangStr("QuantityInStore", Lang)));
                }
                else
                    InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.OrderReport" + noheader + ".rdlc";

                // When no entry in DicItems has ItemType "a_al", FirstOrDefault returns the
                // default pair, its Key is null, and the header is set to "store". Otherwise the
                // header stays empty.
                if (DicItems.FirstOrDefault(it => it.Value.ItemType == "a_al").Key == null)
                    header = "store";


                // VisTelAddr carries the raw option value. The phone and address parameters are
                // supplied either way, filled from the account only when the option is "Y" and
                // left blank otherwise.
                param.Add(new ReportParameter("VisTelAddr", SystemOptions.GetVal("Order-Report-Tel1-Tel2-Address")));
                param.Add(new ReportParameter("header", header));
                if (SystemOptions.GetVal("Order-Report-Tel1-Tel2-Address") == "Y")
                {
                    param.Add(new ReportParameter("tel1", acc.Tel1));
                    param.Add(new ReportParameter("tel2", acc.Tel2));
                    param.Add(new ReportParameter("address", acc.AccountAddress));
                }
                else
                {
                    param.Add(new ReportParameter("tel1", ""));
                    param.Add(new ReportParameter("tel2", ""));
                    param.Add(new ReportParameter("address", ""));
                }


                param.Add(new ReportParameter("OutDate", order.GetDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat)));
                param.AddRange(getGeneralParameters(langTable, Lang));
                param.AddRange(getOrderParameters(langTable, Lang));
                param.Add(new ReportParameter("langTel1", Global.Functions.getLangStr("Tel1", Lang)));
                param.Add(new ReportParameter("langTel2", Global.Functions.getLangStr("Tel2", Lang)));
                param.Add(new ReportParameter("langAddress", Global.Functions.getLangStr("Address", Lang)));
                param.Add(new ReportParameter("langOutDate", Global.Functions.getLangStr("GetDate", Lang)));
                param.Add(new ReportParameter("langOrderNum", Global.Functions.getLangStr("OrderNumber", Lang)));


                // Hebrew prints skip the user and print-number stamp entirely, so their count is
                // not incremented.
                if (Lang != "he")
                {
                    if (Show_User_Num)
                    {
                        // Loads the counter row for this order, or creates one when none exists.
                        // The Arabic count is kept in data1 and every other language's count in
                        // data2. For example, data1 "4" becomes 5, is stored back as "5", and the
                        // stamp reads "<UserName label>: <user id> ط#5". Empty or unparsable text
                        // parses to 0, so the first print is 1. replace() persists the row before
                        // the report is built.
                        var dt = Classes.InvoicesData.retreiveInvoicesData(order.OrderId.ToString(), "OrderReport");
                        if (dt == null) dt = new InvoicesData();
                        dt.theInvoiceId = order.OrderId.ToString();
                        dt.IType = "OrderReport";
                        long printCount = 0;
                        if (Lang == "ar") { long.TryParse(dt.data1, out printCount); dt.data1 = (++printCount).ToString(); }
                        else { long.TryParse(dt.data2, out printCount); dt.data2 = (++printCount).ToString(); }
                        dt.replace();
                        param.Add(new ReportParameter("PrinterUserId", Global.Functions.getLangStr("UserName", Lang) + ": " + Global.UserParameter.CurrentUser.UserId.ToString() + " ط#" + printCount.ToString()));
                    }
                }


                param.Add(new ReportParameter("langNotes", Global.Functions.getLangStr("Notes", Lang)));
                // The unit-equivalent layout gets its own label set, a hard-coded unit label and a
                // total that is masked on right-click. The actual-weight label is blanked in this
                // layout. The other branch adds the weight and shelf labels and the shared
                // parameters instead.
                if (EnableItemUnitEquivalent)
                {
                    param.Add(new ReportParameter("langShelf", "الوحدة"));
                    param.Add(new ReportParameter("langTotalPrice", Global.Functions.getLangStr("TotalPrice", Lang)));
                    param.Add(new ReportParameter("langUnitPrice", Global.Functions.getLangStr("UnitPrice", Lang)));
                    param.Add(new ReportParameter("TotalPrice", RightClick ? "***" : this.txt_totalAmount.Text));

                    param.Add(new ReportParameter("langMWeight", Global.Functions.getLangStr("MWeight", Lang)));
                    param.Add(new ReportParameter("langPiecesCount", Global.Functions.getLangStr("PiecesCount", Lang)));
                    param.Add(new ReportParameter("langHeight", Global.Functions.getLangStr("Length", Lang)));
                    param.Add(new ReportParameter("langActualWeight", ""));
                }
                else
                {
                    param.Add(new ReportParameter("langActualWeight", Global.Functions.getLangStr("ActualWeight", Lang)));
                    param.Add(new ReportParameter("langApproxWeight", Global.Functions.getLangStr("ApproxWeight", Lang)));
                    param.Add(new ReportParameter("langShelf", Global.Functions.getLangStr("Shelf", Lang)));

                    // langAmount1 may already be in the list from the general or order parameters.
                    // Overwriting its value, rather than adding it again, keeps a single entry
                    // with that name.
                    var item = param.FirstOrDefault(it => it.Name == "langAmount1");
                    if (item == null) param.Add(new ReportParameter("langAmount1", Global.Functions.getLangStr("Amount", Lang)));
                    else item.Values[0] = Global.Functions.getLangStr("Amount", Lang);
                    param.AddRange(getSharedParameters(langTable, RightClick));
                }


                param.Add(new ReportParameter("langActualWeightTotal", Global.Functions.getLangStr("ActualWeightTotal", Lang)));
                param.Add(new ReportParameter("langApproxWeightTotal", Global.Functions.getLangStr("ApproxWeightTotal", Lang)));
                param.Add(new ReportParameter("langParentBarcode", Global.Functions.getLangStr("ParentBarcode", Lang)));


                try
                {
                    // A missing report title key is inserted into Words storage and into the
                    // in-memory table with the placeholder text "Defualt". Errors here are
                    // swallowed, and the title is then read from the table on the next step.
                    if (langTable["OrderReportTitle"] == null)
                    {
                        new Classes.Words("OrderReportTitle", Lang, "Defualt", "").insert(true);
                        langTable.Add("OrderReportTitle", "Defualt");
                    }
                }
                catch { }
                param.Add(new ReportParameter("mylang", langTable["OrderReportTitle"].ToString()));


            }
            // External images are enabled for every layout picked above, before any data is bound.
            InvoiceReport.LocalReport.EnableExternalImages = true;
            InvoiceReport.ZoomMode = ZoomMode.PageWidth;


            // The totals stay 0 for the shoes layouts. dt_short is replaced through the out
            // parameter in the general branch.
            double totalApproxWeight = 0; double totalActualWeight = 0; System.Data.DataTable dt_short = new System.Data.DataTable();
            if (useShoesReport && order.OrderDetailList.FirstOrDefault(it => Classes.Items.retreiveItemType(it.theItemId).Contains("Shoes")) != null)
            {
                // The shoes layout takes its rows from fillOrderShoesReport plus signature,
                // account, id and date parameters. None of the general block's parameters are
                // added for this layout.
                fillOrderShoesReport(dt_short);
                string ReceiverSign = Global.Functions.getLangStr("ReceiverSign", Lang);
                string GiverSign = Global.Functions.getLangStr("GiverSign", Lang);

                param.Add(new ReportParameter("langReceiverSign", ReceiverSign));
                param.Add(new ReportParameter("langGiverSign", GiverSign));
                param.Add(new ReportParameter("AccountString", txt_AccountString.Text));
                param.Add(new ReportParameter("InvoiceId", this.order.OrderId.ToString()));
                param.Add(new ReportParameter("InvoiceDate", txt_Date.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat)));
            }
            else if (useShoes_COL_SIZReport && order.OrderDetailList.FirstOrDefault(it => Classes.Items.retreiveItemType(it.theItemId).Contains("Shoes")) != null)
            {
                fillOrderShoesSimpleReport(dt_short);
                string titleInv = "";
                // The title depends on comboBox1: indexes 0–2 join "Invoice" or "Order" with Buy,
                // Sell or Machine to form a word key. Indexes 3 and 4 prefix an Arabic invoice or
                // order word to the return text. Any other index leaves the title empty.
                string _InvoicsOrOrders = isInvoice ? "Invoice" : "Order";
                switch (comboBox1.SelectedIndex)
                {
                    case 0: titleInv = Global.Functions.getLangStr(_InvoicsOrOrders + "Buy", ""); break;
                    case 1: titleInv = Global.Functions.getLangStr(_InvoicsOrOrders + "Sell", ""); break;
                    case 2: titleInv = Global.Functions.getLangStr(_InvoicsOrOrders + "Machine", ""); break;
                    case 3: titleInv = (isInvoice ? "فاتورة " : "طلبية ") + Global.Functions.getLangStr("ReturnBuy", ""); break;
                    case 4: titleInv = (isInvoice ? "فاتورة " : "طلبية ") + Global.Functions.getLangStr("ReturnSell", ""); break;
                }

                param.Add(new ReportParameter("langAccountString", Global.Functions.getLangStr("AccountName", Lang)));
                param.Add(new ReportParameter("langInvoiceDate", "التاريخ"));
                // langOrderNum is added here for the first time, because this branch skipped the
                // general block that also adds it.
                param.Add(new ReportParameter("langOrderNum", isInvoice ? "رقم الفاتورة" : Global.Functions.getLangStr("OrderNumber", Lang)));
                param.Add(new ReportParameter("title", titleInv));
                param.Add(new ReportParameter("AccountID", Classes.Accounts.RetreiveAccountString(this.order.theAccountId)));
                param.Add(new ReportParameter("OutDate", this.order.GetDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat)));

                string ReceiverSign = Global.Functions.getLangStr("ReceiverSign", Lang);
                string GiverSign = Global.Functions.getLangStr("GiverSign", Lang);

                param.Add(new ReportParameter("langReceiverSign", ReceiverSign));
                param.Add(new ReportParameter("langGiverSign", GiverSign));
                param.Add(new ReportParameter("AccountString", txt_AccountString.Text));
                // The id is the invoice's when isInvoice is true, otherwise the order's. AccountID
                // is looked up from the order's account rather than read from the text box.
                param.Add(new ReportParameter("InvoiceId", isInvoice ? this.invoice.InvoiceId.ToString() : this.order.OrderId.ToString()));
                param.Add(new ReportParameter("InvoiceDate", txt_Date.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat)));
            }
            else
            {
                bool shownKarat = false;
                // The general layout's rows and weight totals come from fillOrderReportDt.
                // shownKarat adds a bonus label.
                fillOrderReportDt(out dt_short, out totalApproxWeight, out totalActualWeight, out shownKarat, false, RightClick, Lang, showAlContract);
                if (shownKarat) param.Add(new ReportParameter("langBonus", "بونص"));
                // When both totals are zero, the total cells are blanked. Otherwise each is shown
                // with one decimal, for example 12.34 becomes "12.3".
                if (totalApproxWeight == 0 && totalActualWeight == 0)
                {
                    param.Add(new ReportParameter("totalApproxWeight", ""));
                    param.Add(new ReportParameter("totalActualWeight", ""));
                }
                else
                {
                    param.Add(new ReportParameter("totalApproxWeight", totalApproxWeight.ToString("0.0")));
                    param.Add(new ReportParameter("totalActualWeight", totalActualWeight.ToString("0.0")));
                }
            }

            // Parameters are applied to the chosen layout before its data source is cleared and
            // rebound, and the viewer is refreshed last.
            InvoiceReport.LocalReport.SetParameters(param);
            ReportDataSource DS_ = new ReportDataSource("DS", dt_short);
            InvoiceReport.LocalReport.DataSources.Clear();
            InvoiceReport.LocalReport.DataSources.Add(DS_);
            InvoiceReport.RefreshReport();
            // With silent set, the report is still built and the print is logged, but the viewer
            // is not shown.
            if (!silent)
            {
                InvoiceReport.Visible = true;
                hideThings();
            }
            // The parameter list is kept on the viewer's Tag.
            this.InvoiceReport.Tag = param;
            LogPrint();
        }

        /// <summary>
        /// Image and barcode printout. It refuses to print when there is no order or unsaved
        /// changes exist. Reset clears the previous report definition before a new layout is
        /// assigned.
        /// </summary>
        public void button2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (order == null || ischanged)
            {
                POrderReportType.Visible = false;
                ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("PleaseConfirmSaving", ""), true, 20, 850, 60, 488, 2000);
                return;
            }
            POrderReportType.Hide();
            InvoiceReport.Reset();
            string noheader = "";
            if (System.IO.File.Exists("ConfigFiles//NoHeader.txt")) noheader = "-NoHeader";
            // Orders with any shoe item, or any line whose Col6 contains "ProdAuto", use a
            // generator layout: the right button selects variant 2 and the left button the
            // default. Other orders use the images layout, which honours the NoHeader suffix.
            if (order.OrderDetailList.FirstOrDefault(it => Classes.Items.retreiveItemType(it.theItemId).Contains("Shoes") || it.Col6.Contains("ProdAuto")) != null)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Shoes_Generator_Report_2.rdlc";
                else
                    InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Shoes_Generator_Report.rdlc";
            }
            else
                InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.OrderImagesReport" + noheader + ".rdlc";
            InvoiceReport.LocalReport.EnableExternalImages = true;
            InvoiceReport.ZoomMode = ZoomMode.PageWidth;

            System.Data.DataTable dt_short = new System.Data.DataTable();
            if (order.OrderDetailList.FirstOrDefault(it => Classes.Items.retreiveItemType(it.theItemId).Contains("Shoes") || it.Col6.Contains("ProdAuto")) != null)
            {
                List<ReportParameter> param = new List<ReportParameter>();
                // The left button passes 3 as MultiQuantity and the right button passes 2. The
                // right button also asks for a font size defaulting to "28", and a blank answer
                // falls back to it. An entry of "32" becomes the parameter "32pt".
                int MultiQuantity = 3;
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    MultiQuantity = 2;
                    string FontSize = ScreenMessages.GetPanelEditText("أدخل حجم الخط؟", false, false, "موافق", "إلغاء", "", "", null, null, false, false, "28", false);
                    if (string.IsNullOrWhiteSpace(FontSize)) FontSize = "28";
                    FontSize = FontSize + "pt";
                    param.Add(new ReportParameter("FontSize", FontSize));
                }
                fillOrderShoesBarcodeReport(dt_short, MultiQuantity);
                // An account name that IsHebrew recognises is printed in Arial. Any other name
                // uses the family of the first coconFont entry.
                if (Global.Functions.IsHebrew(txt_AccountString.Text)) param.Add(new ReportParameter("P_FontName", "Arial"));
                else param.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
                InvoiceReport.LocalReport.SetParameters(param);
                ReportDataSource DS_ = new ReportDataSource("DS", dt_short);
                InvoiceReport.LocalReport.DataSources.Clear();
                InvoiceReport.LocalReport.DataSources.Add(DS_);
                InvoiceReport.RefreshReport();
            }
            else
            {
                double totalApproxWeight = 0; double totalActualWeight = 0;
                bool shownKarat = false;
                // Non-shoe orders are filled in Arabic with the first flag true and the right
                // button as the masking flag. The totals and shownKarat are ignored here.
                fillOrderReportDt(out dt_short, out totalApproxWeight, out totalActualWeight, out shownKarat, true, e.Button == System.Windows.Forms.MouseButtons.Right, "ar", false);

                List<ReportParameter> param = new List<ReportParameter>();
                // Null is passed instead of a language table, so these builders get no table from
                // this path.
                param.AddRange(getGeneralParameters(null, "ar"));
                param.AddRange(getSharedParameters(null, false));
                param.AddRange(getOrderParameters(null, "ar"));
                InvoiceReport.LocalReport.SetParameters(param);

                ReportDataSource DS_ = new ReportDataSource("DS", dt_short);
                InvoiceReport.LocalReport.DataSources.Clear();
                InvoiceReport.LocalReport.DataSources.Add(DS_);
                InvoiceReport.RefreshReport();

                // This print kind counts in data3, separately from OrderPrint's data1 and data2.
                // The count is only stored, not printed.
                if (Show_User_Num)
                {
                    var dt = Classes.InvoicesData.retreiveInvoicesData(order.OrderId.ToString(), "OrderReport");
                    if (dt == null) dt = new InvoicesData();
                    dt.theInvoiceId = order.OrderId.ToString();
                    dt.IType = "OrderReport";
                    long printCount = 0;
                    long.TryParse(dt.data3, out printCount); dt.data3 = (++printCount).ToString();
                    dt.replace();
                }
            }

            InvoiceReport.Visible = true;
            hideThings();
            LogPrint();
        }

        /// <summary>
        /// Report button handler, with the same saved-order guard as above.
        /// </summary>
        public void button3_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (order == null || ischanged)
            {
                POrderReportType.Visible = false;
                ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("PleaseConfirmSaving", ""), true, 20, 850, 60, 488, 2000);
                return;
            }
            POrderReportType.Visible = false;
            if (order.OrderDetailList.FirstOrDefault(it => Classes.Items.retreiveItemType(it.theItemId).Contains("Shoes") || it.Col6.Contains("ProdAuto")) != null)
            {
                POrderReportType.Visible = false;
                LBox_Shoes.Height = P_ShoesQuantity.Height - label4.Height;
                // ChkInvoiceDetShoes returns "return" to abort. A value starting with "true1" runs
                // the shoe conversion, and one starting with "true2" runs the production
                // conversion. Any other value only shows a fixed message in the list.
                string check = ChkInvoiceDetShoes();
                if (check.Equals("return")) return;
                LBox_Shoes.Items.Clear();
                PAll.Controls.Add(P_ShoesQuantity);
                // The quantity panel is added to PAll at a fixed position, and its list is cleared
                // before each run.
                P_ShoesQuantity.Location = new System.Drawing.Point(150, 80);
                if (!check.StartsWith("true"))
                {
                    LBox_Shoes.Items.Add("الطلبية تحتوي فقط على أصناف مع نمر أو ألوان أو انتاج اوتوماتيكي");
                }
                else
                {
                    Classes.Invoices _Invoice;
                    string res = "";
                    if (check.StartsWith("true1"))
                        res = ShoesToInvoice(out _Invoice, true, 1);
                    else if (check.StartsWith("true2"))
                        res = ItemProdToInvoice(out _Invoice, true, 1);
                    string[] arr2;
                    List<string> hs = new List<string>();
                    // The result holds "||"-separated entries. Blank and repeated entries are
                    // skipped, and each remaining entry shows its second SEPR2 field, numbered
                    // from 1. For example, entries A, A, B produce "1) …" and "2) …". An empty
                    // result leads to the "no problems" line.
                    string[] r = res.Split(new string[] { "||" }, StringSplitOptions.None);
                    int index = 1;
                    for (int i = 0; i < r.Length; i++)
                    {
                        if (!String.IsNullOrWhiteSpace(r[i]) && !hs.Contains(r[i]))
                        {
                            arr2 = r[i].Split(Welcome.Globals.GlobalVars.SEPR2);
                            LBox_Shoes.Items.Add(index + ") " + arr2[1]);
                            LBox_Shoes.ForeColor = System.Drawing.Color.Black;
                            hs.Add(r[i]);
                            index++;
                        }
                    }
                    if (LBox_Shoes.Items.Count == 0) LBox_Shoes.Items.Add("لا يوجد أي مشاكل");
                    P_ShoesQuantity.BringToFront();
                    P_ShoesQuantity.Visible = true;
                    LogPrint();
                }
                return;
            }
            // With "Report-Different-Lang" set to "Y", the old language panel is removed and a new
            // one is placed above the report button, shifted left by half the button's width. Each
            // of the panel's controls calls OrderPrint3_Click on mouse down. Without that option,
            // OrderPrint3 runs at once in the global language, and a null event argument counts as
            // a left click.
            if (SystemOptions.GetVal("Report-Different-Lang") == "Y")
            {
                try
                {
                    PP.Controls.Remove(BLang);
                    BLang = new SelveLor.Orders.Orders_Sub_Panel.Panels().P_LanguageEn;
                    PP.Controls.Add(BLang);
                    BLang.Location = this.btn_Report.Location;
                    BLang.Top -= BLang.Height;
                    BLang.Left -= btn_Report.Width / 2;
                    BLang.Visible = true;
                    BLang.BringToFront();
                    foreach (System.Windows.Forms.Control item in BLang.Controls)
                        item.MouseDown += new System.Windows.Forms.MouseEventHandler(OrderPrint3_Click);
                }
                catch { }

            }
            else
                OrderPrint3(e?.Button == System.Windows.Forms.MouseButtons.Right, Welcome.Globals.GlobalVars.lang);
        }

        /// <summary>
        /// The clicked control must be a Button whose Tag holds the language code, otherwise the
        /// cast or ToString throws. The panel is removed before printing, with the right button
        /// passed as the masking flag.
        /// </summary>
        private void OrderPrint3_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            string Lang = ((System.Windows.Forms.Button)sender).Tag.ToString();
            PP.Controls.Remove(BLang);
            OrderPrint3(e.Button == System.Windows.Forms.MouseButtons.Right, Lang);
        }
    }
}
