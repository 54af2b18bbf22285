/*
 * Runs the order/invoice form's helper actions: loading purchase costs into a cost tab, counting
 * serial lines, laying out the header row, toggling the consignment print mode, building a
 * stock-count report, scrolling, clearing an invoice and disposing the form. These methods share
 * the form's state, including obuycost, isInvoice, CostCrr, invoice, order, ischanged,
 * ConsignmentReportStatus, passThrough and ScrollClickReturn. LoadItemsBuyCost only builds its tab
 * while obuycost is null or the form is an invoice. btn_CollectSum_MouseDown needs a saved,
 * unchanged order, and it calls getData before reading invoice.InvoiceDetailList. ArrangeHeader
 * works on whichever header controls are visible and parented to PUp, so it takes effect only
 * after those controls are set up.
 */
#undef DEBUG
#define TRACE
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using System.IO;
using SelveLor.Classes.Database;
using System.Linq;
using Microsoft.Reporting.WinForms;

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {
        /// <summary>
        /// Builds the cost tab only when no cost panel exists yet or the form is an invoice, and
        /// only when the list has entries. The first entry's currency fills the currency fields.
        /// Every entry's Cost is then divided in place by that rate, so the caller's objects
        /// change: Cost 150 at rate 1.5 becomes 100. Any exception is swallowed.
        /// </summary>
        public void LoadItemsBuyCost(List<Classes.ItemsBuyCost> list, bool show)
        {
            try
            {
                if ((obuycost == null || isInvoice) && list.Count > 0)
                {
                    // Once the cost tab is built from this list, the details button is disabled.
                    btn_CostDetails.Enabled = false;

                    if (list.Count > 0)
                    {
                        Classes.Currency c = new Classes.Currency();
                        c.retreiveCurrency(list[0].CostCurrId, null);
                        txt_CostCurrStr.Enabled = false;
                        txt_CostCurrStr.Text = c.CurrString;
                        lbl_CostCrrId.Text = c.CurrId.ToString();
                        txt_CostCurrVal.Text = list[0].CostCurrVal.ToString(Global.Vars.CurrencyAccuracy);
                        txt_CostCurrStr.Enabled = true;
                        // The rate must be stored here first, because the lambda below reads
                        // CostCrr.CurrVal for each entry.
                        CostCrr.CurrVal = list[0].CostCurrVal;

                        // تمريرهم الى العملة المعيارية
                        list.ForEach(it => it.Cost /= CostCrr.CurrVal);
                    }
                    // The new OrderBuyCost is kept in obuycost, so later calls skip this block
                    // unless the form is an invoice.
                    obuycost = new OrderControls.OrderBuyCost(list);
                    PTab.AddItemToTab(obuycost.P2, Global.Functions.getLangStr("ExpensesDetails", ""), show, 0, null, false);
                }
            }
            catch
            {
            }
        }

        public void txt_Serials_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The text is trimmed before splitting, so leading and trailing blank lines drop
                // out. For example, "A\r\n\r\nB" gives three parts, of which two are non-blank and
                // are counted.
                var arr = txt_Serials.Text.Trim().Split(new string[] { Environment.NewLine }, StringSplitOptions.None).ToList();
                var count = arr.AsParallel().Count(it => it.Trim() != "");
                // BeginInvoke posts the label update to the home form's UI thread and returns at
                // once, without waiting for it.
                Welcome.StartForm.myHome.BeginInvoke(new MethodInvoker(() =>
                {
                    P_SerialCounterBuy.Text = count + "";
                }));
            }
            catch
            {
            }
        }

        public void LLL_Click(object sender, EventArgs e)
        {
            try
            {
                // Acts only for an invoice that has a nonzero id. Concatenating money?.MoneyId
                // leaves the money line empty when money is null.
                if (isInvoice && invoice != null && invoice.InvoiceId != 0)
                {
                    Style.ScreenMessages.GetPanelEditText("", true, false, "موافق", "إلغاء", "", "", null, null, false, false, "invoice:" + invoice.InvoiceId + Environment.NewLine + "money:" + money?.MoneyId, true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes the prompt panel and then dispatches on its Tag: "1" runs ShoesToInvoice and "2"
        /// runs ItemProdToInvoice. The returned invoice is discarded. There is no try block here,
        /// so a null Tag throws to the caller.
        /// </summary>
        private void btn_CONShoesOpenProd_Click(object sender, EventArgs e)
        {
            PP.Controls.Remove(P_CONShoes);
            Classes.Invoices inv = null;
            if (P_CONShoes.Tag.ToString() == "1")
                ShoesToInvoice(out inv, false, 4, false);
            else if (P_CONShoes.Tag.ToString() == "2")
                ItemProdToInvoice(out inv, false, 4);
        }

        #region Methods

        private void ArrangeHeader()
        {
            try
            {
                // A collapsed container has no usable width, so layout is skipped entirely.
                if (PP.Width == 0 || PP.Height == 0) return;
                #region Control Status combobox's Width

                // The loop starts from the current DropDownWidth, so the list never gets narrower.
                // Another 10 pixels are added after the widest status text is measured.
                int width = cmb_status.DropDownWidth;
                foreach (Classes.OrderStatus status in cmb_status.Items)
                {
                    int CurLongestItemPixelLength = TextRenderer.MeasureText(status.StatusStr, cmb_status.Font).Width;
                    width = CurLongestItemPixelLength > width ? CurLongestItemPixelLength : width;
                }
                cmb_status.DropDownWidth = width + 10;
                #endregion
                // These three lists are parallel: index i pairs a control, its caption label and
                // its ratio. The order of the Add calls sets their order across the header.
                List<Control> ControlsToArrange = new List<Control>();
                List<Control> LabelsToArrange = new List<Control>();
                List<double> ratios = new List<double>();

                if (txt_Date.Visible)
                {
                    // Date Calendar
                    ControlsToArrange.Add(txt_Date);
                    LabelsToArrange.Add(LOrderDate);
                    ratios.Add(0.8);
                }
                if (getDate.Visible)
                {
                    // QuantDate Calendar
                    ControlsToArrange.Add(getDate);
                    LabelsToArrange.Add(LGetDate);
                    ratios.Add(0.8);
                }
                if (cmb_status.Visible)
                {
                    // Status
                    ControlsToArrange.Add(cmb_status);
                    LabelsToArrange.Add(lbl_state);
                    ratios.Add(0.5);
                }
                // Only controls currently hosted in PUp take part in the layout; a control moved
                // to another parent is left alone.
                if (tbResource.Visible && tbResource.Parent == PUp)
                {
                    // Resource
                    ControlsToArrange.Add(tbResource);
                    LabelsToArrange.Add(LResource);
                    ratios.Add(0.7);
                }
                if (txt_StoreString.Visible && txt_StoreString.Parent == PUp)
                {
                    // Store
                    ControlsToArrange.Add(txt_StoreString);
                    LabelsToArrange.Add(LStore);
                    ratios.Add(0.7);
                }

                if (txt_ProjectString.Visible && txt_ProjectString.Parent == PUp)
                {
                    // Project
                    ControlsToArrange.Add(txt_ProjectString);
                    LabelsToArrange.Add(LProject);
                    ratios.Add(0.7);
                }
                // Both currency boxes depend on txt_Curr1's visibility. txt_Curr2 is added first,
                // so it comes before txt_Curr1 in the row.
                if (txt_Curr1.Visible)
                {
                    // Currency
                    ControlsToArrange.Add(txt_Curr2);
                    LabelsToArrange.Add(LCurr2);
                    ratios.Add(0.3);
                    ControlsToArrange.Add(txt_Curr1);
                    LabelsToArrange.Add(LCurr1);
                    ratios.Add(0.4);
                }
                // Only one of the text box and the combo is laid out against LManualId. The combo
                // is used only when the text box is not in PUp and cmb_ManualId exists.
                if (txt_ManualId.Visible && txt_ManualId.Parent == PUp)
                {
                    // نوع العملية
                    ControlsToArrange.Add(txt_ManualId);
                    LabelsToArrange.Add(LManualId);
                    ratios.Add(1);
                }
                else if (cmb_ManualId != null && cmb_ManualId.Visible && cmb_ManualId.Parent == PUp)
                {
                    ControlsToArrange.Add(cmb_ManualId);
                    LabelsToArrange.Add(LManualId);
                    ratios.Add(0.8);
                }
                if (txt_BarCode.Visible)
                {
                    ControlsToArrange.Add(txt_BarCode);
                    LabelsToArrange.Add(LAddByBarCode);
                    ratios.Add(1);
                }

                if (txt_AccountString.Visible)
                {
                    // Account Name
                    ControlsToArrange.Add(txt_AccountString);
                    LabelsToArrange.Add(LAccountName);
                    ratios.Add(1);
                }

                // Controls and labels receive the same ratios array, so each label lines up with
                // its control's slot. Only the first argument differs between the two calls (40
                // for controls, 20 for labels).
                Style.ControlsStyle.setBoxesBounds(40, 20, 5, null, 10, PUp.Width - 10, ratios.ToArray(), ControlsToArrange.ToArray());
                Style.ControlsStyle.setBoxesBounds(20, 20, 5, null, 10, PUp.Width - 10, ratios.ToArray(), LabelsToArrange.ToArray());
                // Each hidden-id label takes its caption's top and height and the left edge of its
                // text box, so it depends on the bounds set just above.
                lbl_AccountId.Top = LAccountName.Top;
                lbl_AccountId.Height = LAccountName.Height;
                lbl_AccountId.Left = txt_AccountString.Left;

                lblProject.Height = LProject.Height;
                lblProject.Top = LProject.Top;
                lblProject.Left = txt_ProjectString.Left;

                lbl_StoreId.Height = LStore.Height;
                lbl_StoreId.Top = LStore.Top;
                lbl_StoreId.Left = txt_StoreString.Left;

                lblResource.Height = LResource.Height;
                lblResource.Top = LResource.Top;
                lblResource.Left = tbResource.Left;

                // When the out-date-state combo has items, it and its label take over the exact
                // bounds of the getDate picker and its label.
                if (cmb_OutDateState.Items.Count > 0)
                {
                    cmb_OutDateState.Size = getDate.Size;
                    cmb_OutDateState.Location = getDate.Location;

                    lbl_OutDateState.Size = LGetDate.Size;
                    lbl_OutDateState.Location = LGetDate.Location;
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// يقوم بالتحويل ما بين طباعة النسخة والأصل
        /// </summary>
        private void btn_ConsignmentReport_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right click toggles the mode. Any value other than the original marker
            // becomes the original marker, and the button text comes from the matching language
            // key.
            if (e.Button == MouseButtons.Right)
            {
                if (ConsignmentReportStatus.Equals("أصل"))
                {
                    ConsignmentReportStatus = "نسخة";
                    btn_ConsignmentReport.Text = Global.Functions.getLangStr("ConsignmentReportCopy", "");
                }
                else
                {
                    ConsignmentReportStatus = "أصل";
                    btn_ConsignmentReport.Text = Global.Functions.getLangStr("ConsignmentReportOrg", "");
                }
            }
        }

        private void txt_totalAmount_TextChanged(object sender, EventArgs e)
        {
            // While PaymentOn is set, the payment amount mirrors the total on every edit.
            if (PaymentOn)
                txt_DofaaAmount.Text = txt_totalAmount.Text;
        }

        private void btn_AccMoney_Click(object sender, EventArgs e)
        {
            try
            {
                // An account must be chosen first; the id label is what TotalMoney is queried
                // with.
                if (string.IsNullOrWhiteSpace(lbl_AccountId.Text))
                {
                    Style.BeautifulDialog.Show("تحذير", "أدخل اسم الحساب في الفاتورة", Style.DialogType.Warning, true, RightToLeft.Yes, "", "");
                    return;
                }
                var res = Classes.Accounts.TotalMoney(lbl_AccountId.Text, null);
                // The balance is shown with two decimals, so 1234.5 shows as "1234.50".
                Style.BeautifulDialog.Show("رسالة", "قيد الحساب " + res.ToString("0.00"), Style.DialogType.Info, true, RightToLeft.Yes, "", "");
            }
            catch
            {
            }
        }

        public void btn_CollectSum_MouseDown(object sender, MouseEventArgs e)
        {
            // Printing is refused until the order exists and has no unsaved changes. Instead the
            // viewer is hidden and a status message asks the user to save.
            if (order == null || ischanged)
            {
                InvoiceReport.Visible = false;
                Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("PleaseConfirmSaving", ""));
            }
            else
            {
                try
                {
                    hideThings();
                    POrderReportType.Hide();
                    PInvoiceReportType.Hide();
                    // جلب بيانات الفاتورة من الحقول
                    getData(true, false, 0, "");
                    // تفريغ عارض التقارير
                    InvoiceReport.Reset();
                    // اختيار التقرير
                    if (e.Button == MouseButtons.Left)
                        InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Invoice_Quant.rdlc";
                    else
                        InvoiceReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Invoice_Quant_Date.rdlc";

                    // إعداد القيم المطلوبة لخلية الجدول داخل التقرير
                    DataTable dt = new DataTable();
                    // The columns C1 to C7 hold, in order: item id, item name, quantity on this
                    // invoice, count excluding this invoice, store-wide count, all-stores count
                    // and unit text.
                    dt.Columns.Add("C1");
                    dt.Columns.Add("C2");
                    dt.Columns.Add("C3");
                    dt.Columns.Add("C4");
                    dt.Columns.Add("C5");
                    dt.Columns.Add("C6");
                    dt.Columns.Add("C7");

                    // If the store label is not numeric, StoreId stays 0.
                    int StoreId; int.TryParse(lbl_StoreId.Text, out StoreId);
                    List<string> idet_with_consideration = new List<string>();
                    double q_withoutConsiderationThisInvoice = 0, q_ofThisInvoice = 0, q_withoutConsiderationForRetailInvoice = 0, q_withoutConsiderationForMassInvoice = 0;
                    string strUnit = "";
                    foreach (Classes.InvoicesDet idet in invoice.InvoiceDetailList)
                    {
                        // The first detail for each combination of theItemId and SPCol8 adds a
                        // row; later details with the same combination are skipped.
                        if (idet_with_consideration.Contains(idet.theItemId + idet.SPCol8))
                            continue;
                        else
                            idet_with_consideration.Add(idet.theItemId + idet.SPCol8);

                        strUnit = "";
                        Classes.ItemUnitEquivalent IUE = null;
                        // Unit text is added only for equivalence units. For example, unit "Box"
                        // with quantity 12 gives " [Box , 12]", and quantity 1 gives just "
                        // [Box]".
                        if (EnableItemUnitEquivalent && idet.SPCol7.StartsWith("IEU"))
                        {
                            var ltq = Classes.ItemUnitEquivalent.DicAllItemUnitEquiv(idet.theItemId);
                            if (ltq.ContainsKey(idet.SPCol8))
                                if (ltq[idet.SPCol8].Quantity != 1)
                                    strUnit = " [" + ltq[idet.SPCol8].ItemUnit + " , " + ltq[idet.SPCol8].Quantity.ToString() + "]";
                                else
                                    strUnit = " [" + ltq[idet.SPCol8].ItemUnit + "]";
                            IUE = ltq.ContainsKey(idet.SPCol8) ? ltq[idet.SPCol8] : null;
                        }

                        // This sums every detail line of the same item regardless of unit, so the
                        // row shows the item's whole quantity on the invoice.
                        q_ofThisInvoice = invoice.InvoiceDetailList.FindAll(it => it.theItemId == idet.theItemId).Sum(it => it.Quantity);
                        // The left button passes "<>" and the right button passes "<" as the
                        // comparison argument of getItemCountWithout.
                        q_withoutConsiderationThisInvoice = Classes.Items.getItemCountWithout(invoice == null ? 0 : idet.theInvoiceId, idet.theItemId, StoreId, "", e.Button == MouseButtons.Left ? "<>" : "<", null);
                        // Only the left button fetches the store count and the all-stores count
                        // (store 0), and it makes both invoice figures non-negative. On the
                        // right-button path the last two figures stay 0 and the excluding count
                        // keeps its sign.
                        if (e.Button == MouseButtons.Left)
                        {
                            q_withoutConsiderationForRetailInvoice = Classes.Items.getItemCountWithout(0, idet.theItemId, StoreId, "", "<>", null);
                            q_withoutConsiderationForMassInvoice = Classes.Items.getItemCountWithout(0, idet.theItemId, 0, "", "<>", null);
                            q_ofThisInvoice = q_ofThisInvoice < 0 ? (-q_ofThisInvoice) : q_ofThisInvoice;
                            q_withoutConsiderationThisInvoice = q_withoutConsiderationThisInvoice < 0 ? (-q_withoutConsiderationThisInvoice) : q_withoutConsiderationThisInvoice;
                        }
                        else
                        {
                            q_ofThisInvoice = q_ofThisInvoice < 0 ? (-q_ofThisInvoice) : q_ofThisInvoice;
                        }
                        // If an item id is missing from DicItems, the lookup throws; the catch
                        // below reports it and no report is shown.
                        dt.Rows.Add(new object[] { idet.theItemId, DicItems[idet.theItemId].ItemString,
                                q_ofThisInvoice, q_withoutConsiderationThisInvoice,
                                Math.Abs(q_withoutConsiderationForRetailInvoice), Math.Abs(q_withoutConsiderationForMassInvoice), strUnit});
                    }
                    // This early return leaves the method, so LogPrint below is not called when
                    // there are no rows.
                    if (dt.Rows.Count == 0)
                    {
                        InvoiceReport.Visible = false;
                        Style.ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة");
                        return;
                    }
                    #region Status Bar
                    LLL.Visible = false;
                    InvoiceReport.Visible = true;
                    #endregion

                    InvoiceReport.LocalReport.DisplayName = "تقرير جرد (" + txt_StoreString.Text + ")";

                    // تحديد الصور
                    var Image1 = "cover.png";
                    // When cover.txt has a non-blank second line, the user picks a header image:
                    // the first option uses line one, otherwise line two is used. With a single
                    // line, the whole trimmed text is the file name.
                    if (System.IO.File.Exists("ConfigFiles/cover.txt"))
                    {
                        Image1 = System.IO.File.ReadAllText("ConfigFiles/cover.txt").Trim();
                        var figs = Image1.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                        if (figs.Length > 1 && figs[1].Trim() != "")
                        {
                            var r1 = Style.ScreenMessages.GetPanel("", "اختر الرويسة", true, true, true, "الأولى", "الثانية");
                            if (r1)
                                Image1 = figs[0];
                            else
                                Image1 = figs[1];

                        }
                    }

                    var Image2 = "footer.png";
                    if (System.IO.File.Exists("ConfigFiles/footer.txt"))
                        Image2 = System.IO.File.ReadAllText("ConfigFiles/footer.txt").Trim();

                    // The images are passed as HTTP URLs, so external images must be enabled for
                    // the report to load them.
                    InvoiceReport.LocalReport.EnableExternalImages = true;

                    ReportParameter[] objRptParm = new ReportParameter[4];
                    // When IsHebrew reports the account name as Hebrew, Arial is used; otherwise
                    // the report uses the application's first configured font.
                    if (Global.Functions.IsHebrew(txt_AccountString.Text))
                        objRptParm[0] = new ReportParameter("P_FontName", "Arial");
                    else
                        objRptParm[0] = new ReportParameter("P_FontName", Style.ControlsStyle.coconFont[0].FontFamily.Name.ToString());
                    // The image URLs point at the files host and HTTP port held in global
                    // settings.
                    objRptParm[1] = new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/" + Image1);
                    objRptParm[2] = new ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/" + Image2);
                    objRptParm[3] = new ReportParameter("W_ReportTitle", "تقرير جرد (" + txt_StoreString.Text + ")");

                    ReportDataSource rds = new ReportDataSource("DS", dt);

                    // اعادة ضبط قيم الخميننة
                    InvoiceReport.LocalReport.DataSources.Clear();
                    // The data sources are cleared before the new set is added, so the "DS" source
                    // is not left with an old table. Parameters are set before the refresh renders
                    // the report.
                    InvoiceReport.LocalReport.SetParameters(objRptParm);
                    InvoiceReport.LocalReport.DataSources.Add(rds);

                    // تهيئة التقرير
                    InvoiceReport.RefreshReport();

                }
                catch (Exception ex)
                {
                    // Errors are shown in a message box, and execution then continues to LogPrint.
                    MessageBox.Show(ex.Message);
                }

                // Runs after a successful build or a caught error, but not after the no-rows
                // return.
                LogPrint();
            }
        }
        public void Scroll_U_MouseDown(object sender, MouseEventArgs e)
        {
            // Counts the hidden controls at the start of PAll, up to the first visible one, and
            // calls Scroll_U_Click one time more than that count. With hidden, hidden, visible the
            // count is 2, so there are three calls. If none are visible, the count is the number
            // of controls. ScrollClickReturn stays true during those calls, and both flags are
            // reset afterwards on every path.
            if (passThrough || e.Button == MouseButtons.Right)
            {
                ScrollClickReturn = true;
                int i = 0;

                foreach (Control c in PAll.Controls)
                {

                    if (c.Visible)
                    {
                        break;
                    }
                    i++;
                }
                for (int j = 0; j <= i; j++)
                    Scroll_U_Click(null, null);
            }
            passThrough = false;
            ScrollClickReturn = false;
        }

        public bool ClearInvoice(double qnt)
        {
            // If the user declines the prompt, nothing is changed and false is returned.
            if (!Style.ScreenMessages.GetPanel("حذف الفاتورة", "هل ترغب في حذف الفاتورة الحالية"))
            {
                return false;
            }
            // In order, these calls restore the status, return the quantity qnt, and then delete
            // the invoice and its details, each by orderId.
            Classes.Invoices.ReturnStatus(orderId.ToString());
            Global.Functions.returnQuantity(orderId.ToString(), qnt);
            Classes.Invoices.ClearInvoiceAndDet(orderId.ToString());
            Style.ScreenMessages.GetPanel("حذف فاتورة بيع", "تم حذف الفاتورة واعادة الكميات", false, false);
            return true;

        }

        public void FitComboBoxDropDownListSize(ComboBox cb)
        {
            int width = cb.DropDownWidth;
            foreach (Object obj in cb.Items)
            {
                // Every item is cast to NotesTypes, so a combo holding other item types throws
                // here. The width only grows, with 5 pixels added at the end.
                int val = TextRenderer.MeasureText(((Classes.NotesTypes)obj).Name, cb.Font).Width;
                width = val > width ? val : width;
            }
            cb.DropDownWidth = width + 5;
        }


        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, before the base
            // Form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion
    }
}
