/*
 * Event handlers for the account-money report screen: they switch controls by report type, slide
 * two side panels, open other editing tabs when a report cell is drilled into, and build the
 * cost-by-date report. The shared string thisReportType steers several handlers, and InOutData or
 * the Return key on txt_AccountStr sets it to "General-ManyAccounts". The drill-through handler
 * can store a date range in Dakheldate as two values joined by '$'. CostByDateReport reads that
 * range back into the date pickers and clears it after a successful run. The ForwAback flags pair
 * with timer and timer1 to decide which way PRed and PGreen move on each step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Classes.Database;

namespace SelveLor.Money
{
    public partial class Account_Money
    {
        private void ComboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Restore the default layout first, so that widening cmb_Place below for detailed or
            // clip types does not carry over to the next selection.
            Chk_PosANeg.Visible = false;
            cmb_Place.Width = ComPlaceWidth;
            cmb_Place.Left = ComPlaceLeft;

            // For many-account reports, only the detailed and clip types show the date pickers and
            // let cmb_Place take the currency combo's width and position; the others hide the
            // dates, and only the commission report shows the positive/negative check box.
            if (thisReportType.Equals("General-ManyAccounts"))
            {

                if (cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("Detailed", langid)) || cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("Clip", langid)))
                {
                    datepickerVisiblity(true);
                    cmb_Place.Width = cmb_Curr.Width;
                    cmb_Place.Left = cmb_Curr.Left;
                }
                else
                {
                    datepickerVisiblity(false);
                    if (cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("CommissionReport", langid)))
                        Chk_PosANeg.Visible = true;
                }
            }
            else
                datepickerVisiblity(true);


            // A detailed many-account type carries its currency in its own text: the first five
            // characters are dropped and the rest is passed as the currency string, instead of
            // reading it from cmb_Curr.
            if (thisReportType.Equals("General-ManyAccounts") && cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("Detailed", langid)))
            {
                Curr.retreiveCurrencyByCurrString(cmb_Type.SelectedItem.ToString().Substring(5));
            }
            // The graphic report works by month: cmb_Curr is refilled from all currencies with the
            // first one selected, and the pickers show only year and month, ranging from now to
            // one month ahead.
            if (cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("GraphicReport", langid)))
            {
                datepickerVisiblity(true);
                cmb_Curr.Items.Clear();
                cmb_Curr.Items.AddRange(Classes.Currency.AllCurrencyString(true).ToArray());
                if (cmb_Curr.Items.Count > 0)
                    cmb_Curr.SelectedIndex = 0;
                cmb_Curr.Visible = true;
                L_CurrString.Visible = true;
                L_CurrString.Text = "عملة التقرير";
                txt_DateFrom.CustomFormat = "yyyy-MM";
                txt_DateFrom.Format = DateTimePickerFormat.Custom;
                txt_DateTo.CustomFormat = "yyyy-MM";
                txt_DateTo.Format = DateTimePickerFormat.Custom;
                txt_DateFrom.Value = DateTime.Now;
                txt_DateTo.Value = DateTime.Now.AddMonths(1);
            }
            else
            {
                // Any other type resets both pickers through the shared style helper, which undoes
                // the month-only format a graphic report may have left.
                Style.ControlsStyle.DateTimePicker_LangProblem(txt_DateFrom, "StartDate");
                Style.ControlsStyle.DateTimePicker_LangProblem(txt_DateTo, "EndDate");
            }

            // This test uses exact equality, while the other type tests use Contains, so only the
            // exact "Services" text shows chk_Group.
            if (cmb_Type.SelectedItem.ToString() == Global.Functions.getLangStr("Services", langid))
                chk_Group.Visible = true;
            else
                chk_Group.Visible = false;

            // Reposition the header controls after the visibility and size changes above.
            ArrangeHeaderPerfect();
        }


        private void ComboCurr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A currency picked here is applied only when it is not a many-account report, or when
            // it is a graphic report; for detailed many-account types the currency comes from
            // cmb_Type in ComboType_SelectedIndexChanged.
            if (!thisReportType.Equals("General-ManyAccounts") || cmb_Type.Text.Contains(Functions.getLangStr("GraphicReport",langid)))
                Curr.retreiveCurrencyByCurrString(cmb_Curr.SelectedItem.ToString());
        }
        /// <summary>
        /// Back undoes one layer per click: first the income/outgoing panel, then the red options
        /// panel, then the green panel, and only when none of these is open does it close the tab
        /// and clear the selected account.
        /// </summary>
        private void btn_Back_Click(object sender, EventArgs e)
        {
            if (P_TotalInOut.Visible == true)
            {
                P_TotalInOut.Visible = false;
                txt_AccountStr.Visible = L_AccountName.Visible = lbl_AccountId.Visible = true;
                return;
            }

            // A panel counts as open when its timer is still running or its Left is past -685. The
            // panel is snapped fully off-screen to the left with ForwAback set, so a later click
            // on L_Red slides it back in.
            if (timer.Enabled || PRed.Left > -685)
            {
                ForwAback = true;
                timer.Enabled = false;
                PRed.Left = -PRed.Width;
                txt_AccountStr.Focus();
                CheckPlaces.Visible = false;
                return;
            }

            if (timer1.Enabled || PGreen.Left > -685)
            {
                ForwAback1 = true;
                timer1.Enabled = false;
                PGreen.Left = -PGreen.Width;
                txt_AccountStr.Focus();
                return;
            }

            // Clear the account fields after closing the tab, so that no old account id, name or
            // type remains.
            Welcome.StartForm.myHome.TabClose();
            accountId = "";
            accountName = "";
            Type = "";
        }


        /// <summary>
        /// Moves PRed one 20-pixel step per call. Forward (ForwAback false) stops once Left reaches
        /// 145 and then snaps to the right edge of btn_Print. Backward stops at -PRed.Width, fully
        /// hidden. For example, a Left of -40 becomes -20 on the next forward step. Each end also
        /// turns off timer and moves focus.
        /// </summary>
        private void RedPanelP3(object sender, EventArgs e)
        {
            if (ForwAback == false)
            {
                PRed.Left += 20;
                if (PRed.Left >= 145)
                {
                    PRed.Left = btn_Print.Right;
                    timer.Enabled = false;
                    cmb_Project.Focus();
                }
            }
            else
            {
                PRed.Left -= 20;
                if (PRed.Left <= -PRed.Width)
                {
                    PRed.Left = -PRed.Width;
                    timer.Enabled = false;
                    txt_AccountStr.Focus();
                }
            }
        }

        /// <summary>
        /// Same stepping as RedPanelP3 for PGreen with timer1 and ForwAback1. On the first full
        /// slide-in it also creates the group searcher over txt_group and lbl_groupid; the null
        /// check keeps later slides from creating a second one.
        /// </summary>
        private void GreenPanelP4(object sender, EventArgs e)
        {
            if (ForwAback1 == false)
            {
                PGreen.Left += 20;
                if (PGreen.Left >= 145)
                {
                    PGreen.Left = btn_Print.Right;
                    timer1.Enabled = false;
                    if (GroupsSearch == null)
                        GroupsSearch = new Classes.A_Searcher(PGreen, P1, txt_group, lbl_groupid, lbl_groupid, txt_group, "Group", 4, 4, 0, false, false, true, false, null);
                }
            }
            else
            {
                PGreen.Left -= 20;
                if (PGreen.Left <= -PGreen.Width)
                {
                    PGreen.Left = -PGreen.Width;
                    timer1.Enabled = false;
                    txt_AccountStr.Focus();
                }
            }
        }

        /// <summary>
        /// Toggles the red panel. If it is fully hidden and moving back, it is set to slide in. If
        /// it is fully out and moving forward, it is set to slide back. In every other case
        /// (moving, or stopped part way) it snaps hidden at once. Open dropdowns are closed first
        /// so they do not cover the panel.
        /// </summary>
        private void L_LEFTPanel_Click(object sender, EventArgs e)
        {
            cmb_Place.DroppedDown = cmb_Curr.DroppedDown = cmb_Type.DroppedDown = false;
            PRed.BringToFront();
            if (ForwAback && timer.Enabled == false && !(PRed.Left > -PRed.Width))
            {
                ForwAback = false;
                timer.Enabled = true;
            }
            else if (ForwAback == false && timer.Enabled == false && !(PRed.Left < 145))
            {
                ForwAback = true;
                timer.Enabled = true;
            }
            else
            {
                ForwAback = true;
                timer.Enabled = false;
                PRed.Left = -PRed.Width;
                txt_AccountStr.Focus();
            }
        }

        /// <summary>
        /// Each hover creates a new balloon ToolTip for L_Red with no initial delay.
        /// </summary>
        private void L_LEFTPanel_MouseHover(object sender, EventArgs e)
        {
            ToolTip toolTip = new ToolTip();
            toolTip.UseFading = true;
            toolTip.UseAnimation = true;
            toolTip.IsBalloon = true;
            toolTip.ShowAlways = true;
            toolTip.InitialDelay = 0;
            toolTip.SetToolTip(L_Red, "خيارات أخرى");
        }



        /// <summary>
        /// Sort option index 2 shows the places checklist. Any other index hides it and unchecks
        /// every item, so hidden place choices do not affect the next report.
        /// </summary>
        private void ComboSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmb_Sort.SelectedIndex == 2)
            {
                CheckPlaces.Visible = true;
                CheckPlaces.BringToFront();
            }
            else
            {
                CheckPlaces.Visible = false;

                for (int i = 0; !(i > CheckPlaces.Items.Count - 1); i++)
                {
                    CheckPlaces.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                }
            }
        }

        /// <summary>
        /// Handles a click on a drill-through link in the report. The viewer's own navigation is
        /// always cancelled, and ReportPath is read as a value that chooses what to open.
        /// Balance-at-period links ask for a new date and rerun the report. Goods-cost links open
        /// the cost report tab. For account-type 2 the value is an account id. Otherwise it is a
        /// money id, whose stored type chooses the editing tab. Any exception is swallowed, so a
        /// failed lookup simply opens nothing.
        /// </summary>
        private void report_General_OneAccount_Drillthrough(object sender, Microsoft.Reporting.WinForms.DrillthroughEventArgs e)
        {
            try
            {
                e.Cancel = true;
                // The rest of the method runs only when the "Account-Money-Link" privilege holds
                // exactly "T".
                if (Welcome.Globals.GlobalVars.PrivilegesTable["Account-Money-Link"].ToString() != "T")
                    return;

                string mPath = e.ReportPath.Trim();
                // Strip the fixed URL prefix the viewer may add, so that mPath keeps only the bare
                // link value.
                if (mPath.StartsWith("http://reports.example/"))
                    mPath = mPath.Substring("http://reports.example/".Length);
                string type;
                if (mPath.Trim().Contains("رصيد") && mPath.Trim().Contains("المدة"))
                {
                    DateTime theDate;

                    // The start date is edited when the link text contains "بداية", otherwise the
                    // end date. The chosen date then goes back into that same picker before the
                    // report is rebuilt by btn_Show_Click.
                    if (mPath.Trim().Contains("بداية"))
                        theDate = txt_DateFrom.Value; else theDate = txt_DateTo.Value;

                    theDate = Style.ScreenMessages.GetPanelDate("اختر التاريخ", true, false, "موافق", "إلغاء", theDate, "Date");

                    if (mPath.Trim().Contains("بداية"))
                        txt_DateFrom.Value = theDate; else txt_DateTo.Value = theDate;

                    btn_Show_Click(null, null);
                    return;

                }
                else if (mPath.Trim().Contains("بضاعة") && mPath.Trim().Contains("المدة") || mPath.Trim().Contains("الرصيد الإفتتاحي"))
                {
                    Type = _Type0;
                    accountId = "";
                    accountName = "تقرير تكلفة البضاعة";
                    // Save the current DateD1/DateD2 range as "from$to". CostByDateReport splits
                    // it on '$' to fill its pickers, then clears it.
                    Dakheldate = DateD1.Value.ToString() + "$" + DateD2.Value.ToString();
                    spliter = mPath.Split('|');
                    Welcome.StartForm.myHome.TabMethod("new", "AccountMoney", "تقرير تكلفة البضاعة");

                }
                else if (Acc.AccountType == 2)
                {
                    Type = _Type0;
                    accountId = mPath;
                    accountName = Classes.Accounts.RetreiveAccountString(mPath, null);
                    // When langid is set it is appended after '|' to the tab key, and the tab
                    // title uses the localized label plus the account name.
                    Welcome.StartForm.myHome.TabMethod("new", "AccountMoney" + (string.IsNullOrWhiteSpace(langid) ? "" : ("|" + langid)), Functions.getLangStr("AccountMoney", langid) + " " + accountName);
                }
                else
                {
                    // The money row's moneytype chooses the branch. The checks run in order and
                    // use substring tests, so the specific "Invoice_BT", "Invoice_ST" and
                    // "Production" types must be tested before the general "Invoice" one.
                    type = Functions.GetVal("moneytype", "money", "moneyid", mPath, null);
                    if (type.Equals(Global.Enums.MoneyType.Tax.ToString()))
                    {
                        Welcome.StartForm.myHome.TabMethod("new", "InvoicesTax" + mPath, "تعديل قيد عمولة");
                    }
                    else if (type.Contains("Invoice_BT") || type.Contains("Invoice_ST") || type.Contains("Production"))
                    {
                        // The transfer screen is the default. A production-type money row, or an
                        // invoice with no matching transfer item, opens the production screen
                        // instead, using the production id found through the cost or invoice
                        // column.
                        bool productionScreen = true;
                        if (type.Contains("Production"))
                        {
                            productionScreen = false;
                            Welcome.Globals.GlobalVars.idParameter = Functions.GetVal("productionid", "production", "costmoneyid", mPath, null);
                        }
                        else
                        {
                            // For invoice types the money id is replaced by the linked invoice id,
                            // which is then looked up in the transfer and production tables.
                            mPath = Functions.GetVal("theInvoiceId", "moneydet", "moneyid", mPath, null);

                            if (type.Contains("Invoice_BT"))
                            {
                                Welcome.Globals.GlobalVars.idParameter = Functions.GetVal("transferitemid", "transferitems", "invoicebuyid", mPath, null);
                                if (string.IsNullOrWhiteSpace(Welcome.Globals.GlobalVars.idParameter))
                                {
                                    Welcome.Globals.GlobalVars.idParameter = Functions.GetVal("productionid", "production", "invoicebuyid", mPath, null);
                                    productionScreen = false;
                                }
                            }
                            else if (type.Contains("Invoice_ST"))
                            {
                                Welcome.Globals.GlobalVars.idParameter = Functions.GetVal("transferitemid", "transferitems", "invoicesellid", mPath, null);
                                if (string.IsNullOrWhiteSpace(Welcome.Globals.GlobalVars.idParameter))
                                {
                                    Welcome.Globals.GlobalVars.idParameter = Functions.GetVal("productionid", "production", "invoicesellid", mPath, null);
                                    productionScreen = false;
                                }
                            }
                        }

                        // If no transfer or production id was found, nothing is opened.
                        if (string.IsNullOrWhiteSpace(Welcome.Globals.GlobalVars.idParameter))
                            return;

                        if (productionScreen)
                            Welcome.StartForm.myHome.TabMethod("new", "TransferItems" + Welcome.Globals.GlobalVars.idParameter, Functions.getLangStr("ItemMovement",langid));
                        else
                            Welcome.StartForm.myHome.TabMethod("new", "ItemsProduction" + Welcome.Globals.GlobalVars.idParameter, "تعديل انتاج " + Welcome.Globals.GlobalVars.idParameter);
                    }
                    else if (type.Contains("Invoice"))
                    {
                        Welcome.Globals.GlobalVars.idParameter = Functions.GetVal("theInvoiceId", "moneydet", "moneyid", mPath, null);
                        string resourceId = Functions.GetVal("resourceid", "invoices", "invoiceid", Welcome.Globals.GlobalVars.idParameter, null);

                        // An invoice whose resourceid is "-99" opens its own tab. The others open
                        // through Functions.OpenInvoice as a buy invoice when the global flag is
                        // set, or otherwise through the general invoice edit tab, with idParameter
                        // already holding the invoice id.
                        if (resourceId == "-99")
                            Welcome.StartForm.myHome.TabMethod("new", "BananaSystem" + Welcome.Globals.GlobalVars.idParameter, SelveLor.Global.Functions.getLangStr("InvoiceEdit"));
                        else
                        {
                            if (Global.Vars.ITQAN2024)
                                Global.Functions.OpenInvoice(Welcome.Globals.GlobalVars.idParameter, Itqan2024.Global24.FormType.Invoice, Itqan2024.Global24.OpType.Buy, "", "new");
                            else
                                Welcome.StartForm.myHome.TabMethod("new", "InvoicesEdit", SelveLor.Global.Functions.getLangStr("InvoiceEdit"));
                        }
                    }
                    else if (type.Contains("MoneyIn"))
                        Welcome.StartForm.myHome.TabMethod("new", "MoneyIn" + mPath, "تعديل قيد");
                    else if (type.Contains("MoneyOut"))
                        Welcome.StartForm.myHome.TabMethod("new", "MoneyOut" + mPath, "تعديل قيد");
                    else if ((type.Contains("MoneyChckI") || type.Contains("MoneyChckB")))
                        Welcome.StartForm.myHome.TabMethod("new", "ChecksOperations" + mPath, "حركات الشيكات");
                    else if (type.Contains("EradInc"))
                        Welcome.StartForm.myHome.TabMethod("new", "MoneyIncomesNew" + mPath, "تعديل الإيراد");
                    else if (type.Contains("MasrofOut"))
                        Welcome.StartForm.myHome.TabMethod("new", "MoneyOutcomesNew" + mPath, "تعديل الصرف");
                    else if (type.Contains("InWithMony"))
                        Welcome.StartForm.myHome.TabMethod("new", "MoneyIncomesNewOne" + mPath, "تعديل الإيراد");
                    else if (type.Contains("OutWthMony"))
                        Welcome.StartForm.myHome.TabMethod("new", "MoneyOutcomesNewOne" + mPath, "تعديل الصرف");
                    else if (type.Contains("Maint"))
                    {
                        Welcome.StartForm.myHome.TabMethod("new", "MaintenanceForm" + Functions.GetVal("maintenanceid", "maintenancenew", "moneyid", mPath, null), "أمر صيانة");
                    }
                    else if (type.Contains("ByHand") || type.Contains("Kasia") || type.Contains("MasroofDof") || type.Contains("MoneyPrev") || type.Contains(Global.Enums.MoneyType.Tax.ToString()))
                    {
                        // These manual entry types are matched in turn against a participation
                        // record through the money's Fileid, then a car rental by moneyid, then a
                        // note through the same Fileid. The first match chooses the tab, and with
                        // no match the plain manual entry editor opens.
                        string memId = Functions.GetVal("Fileid", "money", "moneyid", mPath, null);
                        string memId2 = "";
                        if (!string.IsNullOrWhiteSpace(memId))
                            memId2 = Functions.GetVal("pid", "participation", "pid", memId, null);

                        if (!string.IsNullOrWhiteSpace(memId2))
                            Welcome.StartForm.myHome.TabMethod("new", "FingerPrintAdd" + memId2, "إشتراك جديد");
                        else
                        {
                            // mPath is escaped before it is placed inside the quoted WHERE text,
                            // and a null is treated as empty.
                            memId2 = Functions.GetVal1(MySQLClass.cmd1, "id", "carrent", "moneyid ='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(mPath ?? "") + "' ");

                            if (!string.IsNullOrWhiteSpace(memId2))
                                Welcome.StartForm.myHome.TabMethod("new", "CarRentingRent" + memId2, "تعديل التأجير");
                            else
                            {
                                memId2 = Functions.GetVal("noteid", "notes", "noteid", memId, null);
                                if (!string.IsNullOrWhiteSpace(memId2))
                                {
                                    Welcome.Globals.GlobalVars.idParameter = memId2;
                                    Welcome.StartForm.myHome.TabMethod("new", "NoteWeddingsEdit", "تعديل سجل #" + memId2);
                                }
                                else
                                    Welcome.StartForm.myHome.TabMethod("new", "MoneyByHandNew" + mPath, "تعديل قيد");
                            }
                        }
                    }
                    else if (type.Contains("ShoesMoney"))
                    {
                        Welcome.StartForm.myHome.TabMethod("new", "OrdersShoes" + mPath, "تعديل قيد");
                    }
                    else if (type.Contains("ImptMoney"))
                    {
                        Welcome.StartForm.myHome.TabMethod("new", "MoneyByHandNew" + mPath, "تعديل قيد");
                    }
                    else if (type.Contains("Conversion"))
                    {
                        Welcome.StartForm.myHome.TabMethod("new", "MoneyCurrencyConversion" + mPath, "تحويل عملة");
                    }
                    else if (type.Contains("MFile"))
                    {
                        // The money row gives the file id, and the file's type is then read from
                        // moneyfile. The tab key joins "Money", that type and the id.
                        string fileid = Functions.GetVal1(MySQLClass.cmd1, "fileid", "money", "moneyid ='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(mPath ?? "") + "' ");
                        string filetype = Functions.GetVal1(MySQLClass.cmd1, "mfiletype", "moneyfile", "moneyfileid = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(fileid ?? "") + "' ");
                        Welcome.StartForm.myHome.TabMethod("new", "Money" + filetype + fileid, "ملف مالي");
                    }
                    else if (type.Contains("EmpSalary"))
                    {
                        // Salary entries open the salaries tab for the money row's fileid. The key
                        // uses '*' as its separator.
                        string fileId = Functions.GetVal2("fileid", "money", "moneyid = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(mPath ?? "") + "'");
                        Welcome.StartForm.myHome.TabMethod("new", "EmployeesSalaries*" + fileId, "رواتب الموظفين");
                    }

                }
            }
            catch { }
        }

        /// <summary>
        /// Builds the goods-cost report for the DateD1–DateD2 range with the percentage from
        /// txt_Percentage, computes column totals as report parameters, and shows the viewer in
        /// place of P2. Any exception is shown in a message box.
        /// </summary>
        private void CostByDateReport()
        {
            try
            {
                double PercentageForPrice = 0;

                // A trailing '%' is allowed, so "15%" parses as 15. Text that will not parse, or a
                // zero value, shows a status message and stops without building the report.
                Double.TryParse(txt_Percentage.Text.Replace('%', ' ').Trim(), out PercentageForPrice);
                if (PercentageForPrice == 0)
                {
                    Style.ControlsStyle.StatusBarStyle(PP, "أدخل النسبة المئوية", true, 20, 850, 60, 488);
                    return;
                }

                // A range saved by the drill-through handler overrides the pickers. Both parts are
                // parsed back with DateTime.Parse, the inverse of the DateTime.ToString used when
                // saving.
                if (!string.IsNullOrWhiteSpace(Dakheldate))
                {
                    string[] thedates = Dakheldate.Split('$');
                    DateD1.Value = DateTime.Parse(thedates[0]);
                    DateD2.Value = DateTime.Parse(thedates[1]);
                }

                string datefrom1 = DateD1.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
                string dateto1 = DateD2.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
                // A reversed range is swapped, so the query always gets the earlier date first.
                // The pickers themselves are not changed.
                if (DateD1.Value.Date > DateD2.Value.Date)
                {
                    string temp = datefrom1;
                    datefrom1 = dateto1;
                    dateto1 = temp;
                }

                // Reset the viewer before the new data source, embedded layout and parameters are
                // set.
                report.Reset();

                DataTable DTableResult = Classes.Invoices.CostByDate(datefrom1, dateto1, PercentageForPrice, CHB_Price.Text, 2);
                EnumerableRowCollection<DataRow> DTRowCollection = DTableResult.AsEnumerable();

                List<Microsoft.Reporting.WinForms.ReportParameter> param = new List<Microsoft.Reporting.WinForms.ReportParameter>();
             
                param.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/cover.png"));
                param.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/footer.png"));

                // Text in txt_AccountStr detected as Hebrew switches the report font to Arial.
                // Otherwise the first style font family is used.
                if (SelveLor.Global.Functions.IsHebrew(txt_AccountStr.Text))
                    param.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_FontName", "Arial"));
                else
                    param.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_FontName", SelveLor.Style.ControlsStyle.coconFont[0].FontFamily.Name.ToString()));

                param.Add(new Microsoft.Reporting.WinForms.ReportParameter("InvoiceStartDate", datefrom1));
                param.Add(new Microsoft.Reporting.WinForms.ReportParameter("InvoiceEndDate", dateto1));
                param.Add(new Microsoft.Reporting.WinForms.ReportParameter("W_ReportTitle", "تقرير تكلفة البضاعة (" + CHB_Price.Tag.ToString() + ")"));

                param.Add(new Microsoft.Reporting.WinForms.ReportParameter("Q1", DTRowCollection.Sum(x => Convert.ToDouble(x["C4"])).ToString(DecimalPlaces)));
                param.Add(new Microsoft.Reporting.WinForms.ReportParameter("Q2", DTRowCollection.Sum(x => Convert.ToDouble(x["C5"])).ToString(DecimalPlaces)));
                param.Add(new Microsoft.Reporting.WinForms.ReportParameter("Q3", DTRowCollection.Sum(x => Convert.ToDouble(x["C6"])).ToString(DecimalPlaces)));
                param.Add(new Microsoft.Reporting.WinForms.ReportParameter("Q4", DTRowCollection.Sum(x => Convert.ToDouble(x["C9"])).ToString(DecimalPlaces)));
                param.Add(new Microsoft.Reporting.WinForms.ReportParameter("Q5", DTRowCollection.Sum(x => Convert.ToDouble(x["C10"])).ToString(DecimalPlaces)));
                param.Add(new Microsoft.Reporting.WinForms.ReportParameter("Q6", DTRowCollection.Sum(x => Convert.ToDouble(x["C11"])).ToString(DecimalPlaces)));

                // Every cell that reads "0.00" becomes an empty string so zeros print blank.
                // Column 0 is skipped and keeps its value.
                for (int i = 0; i < DTableResult.Rows.Count; i++)
                {
                    for (int j = 1; j < DTableResult.Columns.Count; j++)
                        if (DTableResult.Rows[i][j].ToString().Equals("0.00"))
                            DTableResult.Rows[i][j] = "";
                }
                Microsoft.Reporting.WinForms.ReportDataSource collectionDataSource = new Microsoft.Reporting.WinForms.ReportDataSource("DS", DTableResult);

                report.LocalReport.DataSources.Clear();
                report.LocalReport.DataSources.Add(collectionDataSource);
                report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.CostByDate.rdlc";

                report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
                report.BringToFront();
                report.LocalReport.EnableExternalImages = true;
                report.LocalReport.DisplayName = "تقرير تكلفة البضاعة (" + CHB_Price.Tag.ToString() + ")";
                report.LocalReport.SetParameters(param);
                report.RefreshReport();
                report.Visible = true;
                P2.Visible = false;
                // Clear the saved range so the next run uses whatever the pickers show.
                Dakheldate = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows P_TotalInOut across P1, to the right of btn_Print, and sets the screen for a
        /// many-account report. Both account fields are preset to the ids "4" and "5", and the
        /// dates to two months either side of now. txtVis true switches to the goods-cost layout:
        /// the account fields are hidden and the percentage box is shown.
        /// </summary>
        private void InOutData(bool txtVis = false)
        {
            if (!P1.Controls.Contains(P_TotalInOut))
                P1.Controls.Remove(P_TotalInOut);

            P_TotalInOut.Width = P1.Width - btn_Print.Right - 2;
            P_TotalInOut.Left = btn_Print.Right + 2;
            P_TotalInOut.Top = 0;
            P_TotalInOut.Visible = true;
            P1.Controls.Add(P_TotalInOut);
            P_TotalInOut.BringToFront();
            thisReportType = "General-ManyAccounts";
            lblD1.Visible = true;
            lblD2.Visible = true;
            DateD1.Visible = true;
            DateD2.Visible = true;
            DateD1.Value = DateTime.Now.AddMonths(-2);
            DateD2.Value = DateTime.Now.AddMonths(2);

            // Detach the id-label handler while the ids are set in code, so it does not fire for
            // these preset values. It is reattached after setup.
            lbl_AccIn.TextChanged -= lbl_AccountId_TextChanged;
            lbl_AccOut.TextChanged -= lbl_AccountId_TextChanged;
            txt_TotalIn.Enabled = false;
            txt_TotalOut.Enabled = false;
            label5.Text = "حساب الإيرادات";
            label8.Text = "حساب المصروفات";


            label8.Visible = true;
            txt_TotalOut.Visible = true;
            lbl_AccOut.Visible = true;

            // Fill the visible names from the same ids written into lbl_AccIn and lbl_AccOut just
            // below, so names and ids agree.
            txt_TotalIn.Text = Classes.Accounts.RetreiveAccountString("4");
            txt_TotalOut.Text = Classes.Accounts.RetreiveAccountString("5");
            lbl_AccIn.Text = "4";
            lbl_AccOut.Text = "5";
            txt_TotalIn.Focus();
            txt_TotalIn.Tag = "IncomeList";

            lbl_AccIn.Visible = !txtVis;
            lbl_AccOut.Visible = !txtVis;

            label5.Visible = !txtVis;
            label8.Visible = !txtVis;
            txt_TotalIn.Visible = !txtVis;
            txt_TotalOut.Visible = !txtVis;
            txt_Percentage.Visible = txtVis;
            label7.Visible = txtVis;

            txt_TotalIn.Enabled = true;
            txt_TotalOut.Enabled = true;


            lbl_AccIn.TextChanged += lbl_AccountId_TextChanged;
            lbl_AccOut.TextChanged += lbl_AccountId_TextChanged;

            // The labels are forced left-to-right before setBoxesBounds lays out the label row and
            // the input row across the panel width.
            lblD1.RightToLeft = label5.RightToLeft = label8.RightToLeft = lblD2.RightToLeft = System.Windows.Forms.RightToLeft.No;

            Style.ControlsStyle.setBoxesBounds(13, 20, 5, null, 10, P_TotalInOut.Width - 10, null, lblD2, lblD1, label8, label5);
            Style.ControlsStyle.setBoxesBounds(36, 25, 5, null, 10, P_TotalInOut.Width - 10, null, DateD2, DateD1, txt_TotalOut, txt_TotalIn);

            Style.ControlsStyle.PanelBackground(P_TotalInOut, 2, 4);
            DateD1.Focus();
        }

        /// <summary>
        /// Return on txt_AccountStr picks a layout from the exact trimmed text. The two report
        /// names open InOutData, and the one containing "بضاعة" opens the percentage variant. The
        /// bank-statement text opens a single-account variant. Any other text removes and hides
        /// P_TotalInOut and clears txt_TotalIn.Tag.
        /// </summary>
        private void txt_AccountStr_KeyDown(object sender, KeyEventArgs e)
        {
            if (!sender.Equals(txt_AccountStr))
                return;

            if (e.KeyCode == Keys.Return)
            {
                // Mark the key handled and suppress it, so Return does nothing else in the box.
                e.Handled = e.SuppressKeyPress = true;

                if (txt_AccountStr.Text.Trim() == "قائمة الدخل" || txt_AccountStr.Text.Trim() == "تقرير تكلفة البضاعة")
                {
                    InOutData(txt_AccountStr.Text.Contains("بضاعة"));
                }
                else if (txt_AccountStr.Text.Trim() == "كشف بنكي")
                {
                    if (!P1.Controls.Contains(P_TotalInOut))
                        P1.Controls.Remove(P_TotalInOut);

                    // Here the panel ends at txt_AccountStr's left edge rather than at P1's width,
                    // so the account box stays visible. Only the main-account field is shown, and
                    // it is preset by name with its id looked up.
                    P_TotalInOut.Width = txt_AccountStr.Left - btn_Print.Right - 2;
                    P_TotalInOut.Left = btn_Print.Right + 2;
                    P_TotalInOut.Top = 0;
                    P_TotalInOut.Visible = true;
                    P1.Controls.Add(P_TotalInOut);
                    P_TotalInOut.BringToFront();
                    thisReportType = "General-ManyAccounts";
                    // txt_TotalIn.Tag records which layout is active: "BankReport" here,
                    // "IncomeList" in InOutData, and empty when the panel is hidden.
                    txt_TotalIn.Tag = "BankReport";

                    lblD1.Visible = true;
                    lblD2.Visible = true;
                    DateD1.Visible = true;
                    DateD2.Visible = true;
                    DateD1.Value = DateTime.Now;
                    DateD2.Value = DateTime.Now.AddMonths(4);
                    txt_TotalIn.Enabled = false;
                    label5.Text = "الحساب الرئيسي";
                    label5.Visible = txt_TotalIn.Visible = lbl_AccIn.Visible = true;
                    txt_Percentage.Visible = label7.Visible = false;

                    label8.Visible = false;
                    txt_TotalOut.Visible = false;
                    lbl_AccOut.Visible = false;

                    txt_TotalIn.Text = "الموجودات";
                    lbl_AccIn.Text = Classes.Accounts.RetreiveAccountID("الموجودات");

                    txt_TotalIn.Enabled = true;
                    txt_TotalIn.Focus();

                }
                else
                {
                    if (P1.Controls.Contains(P_TotalInOut))
                        P1.Controls.Remove(P_TotalInOut);

                    P_TotalInOut.Visible = false;
                    txt_TotalIn.Tag = "";
                }
            }
        }

        /// <summary>
        /// Return in the search box runs btn_Show_Click with this box as sender, then empties the
        /// box, so each search term is used once.
        /// </summary>
        private void txt_Search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                btn_Show_Click(sender, e);
                txt_Search.Text = "";
            }
        }
    }
}
