/*
 * Builds the account statement shown in the form's report viewer and, when F5Click is set, also
 * prints a compact copy. It reads everything from the form's controls and fields: the account, the
 * date range, the project, the cmb_Type choice, the Type field and several SystemOptions values.
 * After a privilege check it takes one of two paths. The single-account path covers a money
 * statement or a checks list. The many-accounts path covers summaries, bank, commission and in/out
 * reports. Each path picks an RDLC layout, fills generic C1..Cn DataTables through the loader
 * methods (LoadReport, Main*, Bank_Report and others) and binds them as named data sources. It
 * then sets the ReportParameter list and refreshes the viewer. Flags such as CommissionAccReport,
 * CommussionMainReport, thisReportType and AccIds are shared with the rest of the form.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Money
{
    public partial class Account_Money : Form
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Each early return leaves the viewer hidden
        /// behind panel P2 or untouched, so callers can tell the outcome only from what is visible.
        /// The order matters: Reset comes before the layout name is set, DataSources.Clear comes
        /// before the Add calls, and SetParameters comes before RefreshReport.
        /// </summary>
        private void RefreshReport()
        {
            // When the account box holds this fixed Arabic label, the whole request goes to
            // CostByDateReport and returns at once. In that case none of the flag resets or checks
            // below run.
            if (txt_AccountStr.Text.Trim().Equals("تقرير تكلفة البضاعة"))
            {
                CostByDateReport();
                return;
            }
            // The two commission flags are cleared on every run because later steps test them.
            // Only the branch that picks a commission layout sets them to true again, so a
            // previous run's value cannot carry over into an unrelated layout.
            CheckPlaces.Visible = false;
            CommissionAccReport = false;
            CommussionMainReport = false;

            // Unless the totals panel is open, which selects many-accounts mode, an account id
            // must already be resolved into lbl_AccountId. An empty id means the typed name
            // matched no account, so a status message is shown and nothing is rebuilt.
            if (!P_TotalInOut.Visible && lbl_AccountId.Text.Trim().Equals(""))
            {
                ControlsStyle.StatusBarStyle(PP, "تأكد من أن اسم الحساب الذي أدخلته صحيح.", true, 20, 850, 60, 488, 2000);
                return;
            }
            // User_Privilage returns a code string for this account. Codes "0" to "4" block the
            // statement outright. Code "5" passes and later makes the viewer bind the alternate
            // table type2. An empty code passes only if the category check below allows it.
            string up = Welcome.Globals.FunctionsClass.User_Privilage(lbl_AccountId.Text);
            if (up.Equals("4") || up.Equals("3") || up.Equals("2") || up.Equals("1") || up.Equals("0"))
            {
                ControlsStyle.StatusBarStyle(PP, "ليس لديك صلاحيات لعمل كشف حساب", true, 20, 850, 60, 488, 2000);
                // When access is refused, the report is hidden and panel P2 is shown in its place.
                // The same pair of visibility changes marks every "nothing to show" exit in this
                // method.
                report.Visible = false;
                P2.Visible = true;
                return;
            }
            if (up.Equals(""))
            {
                // An empty privilege code is treated as allowed only when the current user has no
                // category-account privilege rows. A count above zero refuses access with the same
                // message used for codes "0" to "4".
                if (Classes.Category_Account.Count_Cat_User_Acc_Privilege(UserParameter.CurrentUser.UserId.ToString()) > 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "ليس لديك صلاحيات لعمل كشف حساب", true, 20, 850, 60, 488, 2000);
                    report.Visible = false;
                    P2.Visible = true;
                    return;
                }
            }
            // The tab caption uses the account's translated name for the current langid under the
            // "Acc" word kind. If the lookup returns null or blank text, the typed account text is
            // used instead.
            string sn = Classes.Words.retreiveWord(lbl_AccountId.Text, langid, "Acc")?.WordString;
            if (string.IsNullOrWhiteSpace(sn)) sn = txt_AccountStr.Text;
            StartForm.myHome.TabMethod("change", "AccountMoney", Functions.getLangStr("AccountMoney", langid) + " " + sn);

            // Both dates are formatted with DateOnlyFormat and swapped if they were entered in
            // reverse, so startDate is never later than endDate. For example, From = the 20th and
            // To = the 5th gives startDate = the 5th and endDate = the 20th.
            string startDate = txt_DateFrom.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            string endDate = txt_DateTo.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            if (txt_DateFrom.Value.Date > txt_DateTo.Value.Date)
            {
                string temp = startDate;
                startDate = endDate;
                endDate = temp;
            }
            if (P_TotalInOut.Visible)
            {
                // For the bank and income-list modes of the totals panel, the DateD1/DateD2
                // pickers replace the main date range. The same swap rule applies to them. Other
                // totals-panel modes keep the dates from txt_DateFrom/txt_DateTo.
                if (txt_TotalIn.Tag.ToString().Equals("BankReport") || txt_TotalIn.Tag.ToString().Equals("IncomeList"))
                {
                    startDate = DateD1.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
                    endDate = DateD2.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
                    if (DateD1.Value.Date > DateD2.Value.Date)
                    {
                        string temp = startDate;
                        startDate = endDate;
                        endDate = temp;
                    }
                }
            }
            // This account object supplies the phone, file and address header text further down,
            // and it is also passed to LoadReport. accId is the trimmed id used for all queries.
            Classes.Accounts account = new Classes.Accounts(lbl_AccountId.Text);
            string accId = lbl_AccountId.Text.Trim();
            string proId = "";

            // The project filter is the selected project's id as a string. Id 0 becomes an empty
            // string, which the loaders receive as "no project filter". With no selection the
            // filter also stays empty.
            if (cmb_Project.SelectedItem != null)
            {
                Projects pro = (Projects)cmb_Project.SelectedItem;
                proId = pro.ProjectId.ToString();
                if (pro.ProjectId == 0) proId = "";

            }


            // An open totals panel always forces the many-accounts path, overriding whatever
            // thisReportType was before. The choice also persists in the field for later runs.
            if (P_TotalInOut.Visible) thisReportType = "General-ManyAccounts";

            // This is the single-account path. The account title (its type label) is resolved from
            // the account's title id and later printed before the account name in the report
            // header.
            if (thisReportType.Equals("General-OneAccount"))
            {
                Classes.Accounts tempAccount = new Classes.Accounts(accId);
                AccountTitle accountTitle = new AccountTitle();
                accountTitle.retreiveAccountTitle(tempAccount.AccountTitle.ToString());


                // Type decides between the money statement (_Type0) and the checks statement
                // (_Type1). Any other value of Type builds nothing in this path.
                if (Type.Equals(_Type0))
                {
                    report.Reset();
                    List<ReportParameter> parameters = new List<ReportParameter>();

                    // The layout is chosen by cmb_Type.SelectedIndex. Index 3 or 4 uses the New
                    // layout, where CheckDetails is "XX" for 4 and empty for 3. Indexes 0, 1, 2, 5
                    // and 6 use the standard layout, or its landscape form when the option is Y
                    // and the index is not 1. Index 9 uses the gold layout. Index 11 uses the
                    // commission layout, but only with Commission_Sys. Every other index falls to
                    // the Simple layout.
                    if (cmb_Type.SelectedIndex == 3 || cmb_Type.SelectedIndex == 4)
                    {
                        report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Account_Money_New_Report.rdlc";
                        if (cmb_Type.SelectedIndex == 4)
                            parameters.Add(new ReportParameter("CheckDetails", "XX"));
                        else
                            parameters.Add(new ReportParameter("CheckDetails", ""));
                    }
                    else if (!(cmb_Type.SelectedIndex > 2 && cmb_Type.SelectedIndex != 5) || cmb_Type.SelectedIndex == 6)
                    {
                        // The landscape form is chosen only when the LandScape-AccountMoney option
                        // is exactly "Y". Index 1 always keeps the portrait standard layout.
                        if (SystemOptions.GetVal("LandScape-AccountMoney").Equals("Y") && cmb_Type.SelectedIndex != 1)
                            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Account_Money_Land_Report.rdlc";
                        else
                            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Account_Money_Report.rdlc";
                    }
                    else if (cmb_Type.SelectedIndex == 9)
                    {
                        report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Account_Money_Gold_Report.rdlc";
                    }
                    else if (Commission_Sys && cmb_Type.SelectedIndex == 11)
                    {
                        // Setting CommissionAccReport here makes later steps bind type2 as DS1 and
                        // skip the sum, word and check parameters for this layout.
                        CommissionAccReport = true;
                        report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Account_Money_Commission.rdlc";
                    }
                    else
                    {
                        if (SystemOptions.GetVal("LandScape-AccountMoney").Equals("Y") && cmb_Type.SelectedIndex != 3)
                            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Simple_Account_Money_Land_Report.rdlc";
                        else
                            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Simple_Account_Money_Report.rdlc";
                    }
                    // These label checks run after the index choice and override it. The OverallQ
                    // label forces the MIn layout. Otherwise, index 5 or 6 rewrites the chosen
                    // name into its _NoHeader form; for example,
                    // "...Account_Money_Land_Report.rdlc" becomes
                    // "...Account_Money_Land_Report_NoHeader.rdlc". Otherwise, the OverallDate
                    // label forces the GDate layout.
                    if (cmb_Type.SelectedItem.ToString().Equals(Functions.getLangStr("OverallQ", langid)))
                        report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.MIn_Account_Money_Report.rdlc";
                    else if (cmb_Type.SelectedIndex == 5 || cmb_Type.SelectedIndex == 6)
                        report.LocalReport.ReportEmbeddedResource = report.LocalReport.ReportEmbeddedResource.Replace("Report.rdlc", "Report_NoHeader.rdlc");
                    else if (cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallDate", langid))
                        report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Account_Money_GDate_Report.rdlc";


                    // Every layout binds the generic columns C1..C16, and type2 shares the same
                    // schema. After a LoadReport call, x1-x2 is used as the opening balance, x3-x4
                    // as the closing balance, and x5/x6 as the in/out sums. Totals is a separate
                    // array that some loader modes fill.
                    DataTable type1 = new DataTable();
                    for (int i = 1; i <= 16; i++) type1.Columns.Add(string.Format("C{0}", i));
                    DataTable type2 = type1.Clone();
                    double x1, x2, x3, x4, x5, x6;
                    x1 = x2 = x3 = x4 = x5 = x6 = 0;
                    double[] Totals;
                    double t7 = 0;
                    double total = 0;
                    string balance = "";
                    string sumIn = "";
                    string sumOut = "";
                    report.LocalReport.DisplayName = Functions.getLangStr("AccountMoney", langid) + " - " + txt_AccountStr.Text;

                    // Clearing the data sources ensures that only the tables added in this run are
                    // bound. This is needed because several branches below add sources one by one.
                    report.LocalReport.DataSources.Clear();

                    // The detailed-by-currency view loads one section per currency. The first
                    // three entries of AllCurrency each go into their own table (type1, type3,
                    // type4) through LoadReport mode 2. A fourth pass, mode 9, fills type5. type6
                    // collects one summary row per currency whose net is not zero.
                    if (cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("DetailedCurrency", langid)))
                    {
                        report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Account_Money_Report_Currecy.rdlc";

                        List<Currency> cu = Currency.AllCurrency();
                        DataTable type3 = type1.Clone(), type4 = type1.Clone(), type5 = type1.Clone();
                        DataTable type6 = type1.Clone();
                        DataTable total2 = type1.Clone();


                        // Each LoadReport call overwrites x1..x6 and Totals. After this block they
                        // therefore hold the values from the last call, mode 9. Those values are
                        // the ones later used for StartDateMoney, EndDateMoney and
                        // CheckSummationDB.
                        LoadReport(2, accId, startDate, endDate, up, proId, account, accountTitle, cu[0], parameters, type1, type2, out x1, out x2, out x3, out x4, out x5, out x6, out Totals, true);
                        t7 = x5 - x6;
                        total += t7;
                        // For each currency, the net t7 is in minus out. If it is not zero, a row
                        // is added with the currency name, its rate to three decimals, the net to
                        // two decimals and the net times the rate. Example: a net of 100 at rate
                        // 3.5 gives "3.500", "100.00" and TotalFormat(350).
                        if (t7 != 0) type6.Rows.Add(new object[] { cu[0].CurrString, cu[0].CurrVal.ToString("0.000"), t7.ToString("0.00"), TotalFormat(t7 * cu[0].CurrVal) });
                        // sumIn, sumOut and balance are built as "|"-joined lists, one entry per
                        // currency, in the same order as the sections. With no trailing separator
                        // after the third entry, the result looks like "10|20|30".
                        sumIn = x5.ToString(DecimalPlaces) + "|";
                        sumOut = x6.ToString(DecimalPlaces) + "|";
                        balance = cu[0].CurrStr + " " + TotalFormat(x5 - x6) + "|";

                        LoadReport(2, accId, startDate, endDate, up, proId, account, accountTitle, cu[1], parameters, type3, type2, out x1, out x2, out x3, out x4, out x5, out x6, out Totals, true);
                        t7 = x5 - x6;
                        total += t7;
                        if (t7 != 0) type6.Rows.Add(new object[] { cu[1].CurrString, cu[1].CurrVal.ToString("0.000"), t7.ToString("0.00"), TotalFormat(t7 * cu[1].CurrVal) });
                        sumIn += x5.ToString(DecimalPlaces) + "|";
                        sumOut += x6.ToString(DecimalPlaces) + "|";
                        balance += cu[1].CurrStr + " " + TotalFormat(x5 - x6) + "|";

                        LoadReport(2, accId, startDate, endDate, up, proId, account, accountTitle, cu[2], parameters, type4, type2, out x1, out x2, out x3, out x4, out x5, out x6, out Totals, true);
                        t7 = x5 - x6;
                        total += t7;
                        if (t7 != 0) type6.Rows.Add(new object[] { cu[2].CurrString, cu[2].CurrVal.ToString("0.000"), t7.ToString("0.00"), TotalFormat(t7 * cu[2].CurrVal) });

                        sumIn += x5.ToString(DecimalPlaces);
                        sumOut += x6.ToString(DecimalPlaces);
                        balance += cu[2].CurrStr + " " + TotalFormat(x5 - x6);

                        // The fourth pass uses mode 9 with the extra flag set. Its net comes from
                        // Totals[0] - Totals[1], not x5 - x6. Its summary row uses a fixed Arabic
                        // label and cu[4]'s rate for the converted value.
                        LoadReport(9, accId, startDate, endDate, up, proId, account, accountTitle, cu[2], parameters, type5, type2, out x1, out x2, out x3, out x4, out x5, out x6, out Totals, false, true);
                        t7 = Totals[0] - Totals[1];
                        // total adds the raw nets t7 of all four passes, not their rate-converted
                        // values. It is printed as D_TOTAL.
                        total += t7;
                        if (t7 != 0) type6.Rows.Add(new object[] { "الحلة", cu[4].CurrVal.ToString("0.000"), t7.ToString("0.00"), TotalFormat(t7 * cu[4].CurrVal) });

                        // The six tables are bound under the dataset names this currency layout
                        // uses. total2 is bound while still empty.
                        report.LocalReport.DataSources.Add(new ReportDataSource("DSS", type1));
                        report.LocalReport.DataSources.Add(new ReportDataSource("DSJ", type3));
                        report.LocalReport.DataSources.Add(new ReportDataSource("DSD", type4));
                        report.LocalReport.DataSources.Add(new ReportDataSource("DSHOLA", type5));
                        report.LocalReport.DataSources.Add(new ReportDataSource("DSCurr", type6));
                        report.LocalReport.DataSources.Add(new ReportDataSource("DSTotal", total2));

                        parameters.Add(new ReportParameter("ReportStr1", "كشف بال" + cu[0].CurrString));
                        parameters.Add(new ReportParameter("ReportStr2", "كشف بال" + cu[1].CurrString));
                        parameters.Add(new ReportParameter("ReportStr3", "كشف بال" + cu[2].CurrString));
                        parameters.Add(new ReportParameter("ReportStr4", "رصيد الحلة"));
                        parameters.Add(new ReportParameter("D_TOTAL", TotalFormat(total)));

                        // Only the three currency tables are checked for emptiness; the mode 9
                        // table type5 is not. Index 1 is exempt, so it renders even with no rows.
                        if (type1.Rows.Count == 0 && type3.Rows.Count == 0 && type4.Rows.Count == 0 && cmb_Type.SelectedIndex != 1)
                        {
                            report.Visible = false;
                            P2.Visible = true;
                            return;
                        }
                    }
                    else
                    {
                        // This is the single-currency statement. Because this code runs only when
                        // Type is _Type0, the mode passed is always the combo index. Curr is the
                        // form's currently selected currency.
                        LoadReport((Type.Equals(_Type0) ? cmb_Type.SelectedIndex : 0), accId, startDate, endDate, up, proId, account, accountTitle, Curr, parameters, type1, type2, out x1, out x2, out x3, out x4, out x5, out x6, out Totals);
                        // Privilege code "5" binds type2 as the main dataset, where every other
                        // code binds type1. The emptiness check below still tests type1.
                        if (up.Equals("5")) report.LocalReport.DataSources.Add(new ReportDataSource("DS", type2));
                        else report.LocalReport.DataSources.Add(new ReportDataSource("DS", type1));

                        // For a single currency, the in/out sums and the balance are plain
                        // formatted numbers rather than "|"-joined lists.
                        sumIn = x5.ToString(DecimalPlaces);
                        sumOut = x6.ToString(DecimalPlaces);
                        balance = TotalFormat(x5 - x6);
                        if (type1.Rows.Count == 0 && cmb_Type.SelectedIndex != 1)
                        {
                            report.Visible = false;
                            P2.Visible = true;
                            return;
                        }
                    }
                    report.Visible = true;
                    P2.Visible = false;

                    // The commission statement needs a second dataset, DS1, which is filled into
                    // type2 by LoadReport.
                    if (CommissionAccReport) report.LocalReport.DataSources.Add(new ReportDataSource("DS1", type2));
                    report.LocalReport.EnableExternalImages = true;
                    // The account header prefers the translated name for langid and falls back to
                    // the typed text. The title falls back to the AccountName word, looked up with
                    // an empty language id and followed by a space. Either way it ends with " : ".
                    string sA = Classes.Words.retreiveWord(lbl_AccountId.Text, langid, "Acc")?.WordString;
                    parameters.Add(new ReportParameter("D_AccountString", !string.IsNullOrWhiteSpace(sA) ? sA : txt_AccountStr.Text));
                    parameters.Add(new ReportParameter("D_AccountTitle", (string.IsNullOrWhiteSpace(accountTitle.AccountTitleString) ? Functions.getLangStr("AccountName", "") + " " : accountTitle.AccountTitleString) + " : "));
                    parameters.Add(new ReportParameter("D_StartDate", startDate));
                    parameters.Add(new ReportParameter("D_EndDate", endDate));
                    if (CommissionAccReport)
                    {
                    }
                    else
                    {
                        parameters.Add(new ReportParameter("D_SumIn", sumIn));
                        parameters.Add(new ReportParameter("D_SumOut", sumOut));
                        parameters.Add(new ReportParameter("D_SumAll", balance));
                        LoadWords(parameters);


                        // The option value is read by its first letters. "Y" or "D" prefixes add
                        // the check totals. "D" also adds detail tables. A "1" suffix limits this
                        // to uncollected checks, a "2" suffix limits it to returned checks, and
                        // bare "Y"/"D" includes both. Any other value gives empty parameters. The
                        // whole block runs only for the standard, small and no-header layouts or
                        // the Overall labels.
                        string val = SystemOptions.GetVal("Returned-Check-OR-Check-Values");
                        if (report.LocalReport.ReportEmbeddedResource.EndsWith(".Account_Money_Report.rdlc") ||
                            report.LocalReport.ReportEmbeddedResource.EndsWith(".Account_Money_Report_Small.rdlc") ||
                            report.LocalReport.ReportEmbeddedResource.EndsWith(".Account_Money_Report_NoHeader.rdlc") ||
                            cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallDate", langid) ||
                            cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallQ", langid))
                        {
                            // When Order-Show-UserNum is "Y", the current user's id is printed
                            // with the translated UserName label.
                            if (SystemOptions.GetVal("Order-Show-UserNum").Equals("Y"))
                                parameters.Add(new ReportParameter("PrinterUserId", Functions.getLangStr("UserName", langid) + ": " + UserParameter.CurrentUser.UserId.ToString()));


                            DataTable dtNot = new DataTable();
                            DataTable dtBounce = new DataTable();
                            ReportDataSource dtN;
                            ReportDataSource dtB;

                            if (val.StartsWith("Y") || val.StartsWith("D"))
                            {
                                double numN = 0;
                                string xcon = "";
                                if (val.Equals("Y") || val.Equals("D") || val.StartsWith("Y1") || val.StartsWith("D1")) //إذا كانت سيكون شيكات لم يتم تحصيلها السابقة ظاهرة
                                {
                                    xcon = Check.getSumChecksAcc(lbl_AccountId.Text); //جلب الشيكات الغير محصلة
                                    // If xcon does not parse as a number, TryParse leaves numN at
                                    // 0, so NotCollected prints as zero.
                                    double.TryParse(xcon.ToString(), out numN);
                                }
                                parameters.Add(new ReportParameter("NotCollected", numN.ToString(DecimalPlaces)));

                                // numN is reset before the returned-check total so that a skipped
                                // lookup prints zero rather than the uncollected total.
                                numN = 0;
                                if (val.Equals("Y") || val.Equals("D") || val.StartsWith("Y2") || val.StartsWith("D2")) //إذا كانت سيكون شيكات مرتجعة سابقة ظاهرة
                                {
                                    xcon = Check.SumMyReturnChecks(lbl_AccountId.Text); //جلب الشيكات المرتجعة السابقة 
                                    double.TryParse(xcon, out numN);
                                }
                                parameters.Add(new ReportParameter("ReturnedCheck", numN.ToString(DecimalPlaces)));                                

                                if (val.StartsWith("D"))
                                {
                                    if (val.Equals("D") || val.Equals("D1"))
                                    {
                                        // With the flag set, getSumChecksAcc returns text split by
                                        // "|", and the second part is a comma list of check ids.
                                        // If that part is missing, the caught exception leaves ids
                                        // empty. A non-empty list becomes the filter " AND
                                        // cd.refid IN (...) " passed to NotCollectedChecks.
                                        string getIDs = Check.getSumChecksAcc(lbl_AccountId.Text, true); //جلب الشيكات الغير محصلة
                                        string ids = "";
                                        try
                                        {
                                            ids = getIDs.Split('|')[1];
                                        }
                                        catch
                                        {
                                            ids = "";
                                        }
                                        ids = string.IsNullOrWhiteSpace(ids) ? "" : " AND cd.refid IN (" + ids + ") ";
                                        dtNot = Check.NotCollectedChecks(ids, startDate);
                                        // The query result has Arabic column names. Each listed
                                        // name is renamed to C1..C7 in list order, because the
                                        // layout binds the generic names. Reordering this list
                                        // changes which value appears in which report column.
                                        List<string> namesNot = new List<string> { "رقم الشيك","الحساب الحالي" , "صاحب الشيك", "تاريخ الإستحقاق", "البنك", "العملة", "المبلغ" };
                                        for (int i = 0; i < namesNot.Count; i++)
                                        {
                                            DataColumn col = dtNot.Columns[namesNot[i]];
                                            col.Caption = "C" + (i + 1).ToString();
                                            col.ColumnName = "C" + (i + 1).ToString();
                                        }

                                    }
                                    if (val.Equals("D") || val.Equals("D2"))
                                    {
                                        dtBounce = Check.ReturnChecks(lbl_AccountId.Text, "0");
                                        // The returned-check table has six columns, renamed C1..C6
                                        // in the listed order for the DSR dataset.
                                        List<string> namesBounce = new List<string> { "رقم الشيك", "الحساب الحالي", "صاحب الشيك", "تاريخ الإستحقاق", "اسم البنك",   "القيمة" };
                                        for (int i = 0; i < namesBounce.Count; i++)
                                        {
                                            DataColumn col = dtBounce.Columns[namesBounce[i]];
                                            col.Caption = "C" + (i + 1).ToString();
                                            col.ColumnName = "C" + (i + 1).ToString();
                                        }
                                    }
                                }

                            }
                            else
                            {
                                parameters.Add(new ReportParameter("NotCollected", ""));
                                parameters.Add(new ReportParameter("ReturnedCheck", ""));
                            }

                            // DSN and DSR are added whenever this layout block runs. They are
                            // added even when their tables were never filled, so the report always
                            // receives both datasets.
                            dtN = new ReportDataSource("DSN", dtNot);
                            dtB = new ReportDataSource("DSR", dtBounce);

                            report.LocalReport.DataSources.Add(dtN);
                            report.LocalReport.DataSources.Add(dtB);

                        }
                    }
                    // The header block covers indexes 0 to 9, the Overall labels, index 11 under
                    // Commission_Sys, and the detailed-by-currency label. Index 10, index 11
                    // without Commission_Sys and indexes of 12 and above skip it, unless their
                    // label matches.
                    if ((cmb_Type.SelectedIndex <= 6 || cmb_Type.SelectedIndex == 7 || cmb_Type.SelectedIndex == 8 || cmb_Type.SelectedIndex == 9 ||
                        cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallDate", langid) ||
                        cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallQ", langid) ||
                        (Commission_Sys && cmb_Type.SelectedIndex == 11)) ||
                        cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("DetailedCurrency", langid)))
                    {

                        ReportVariables rv = null;
                        // The report key is the third dot-separated part of the resource name. For
                        // "SelveLor.Reports.X.rdlc" that is "X". A file path uses its file name
                        // without the extension instead.
                        if (report.LocalReport.ReportEmbeddedResource != null)
                            rv = ReportVariables.GetReportVariables(report.LocalReport.ReportEmbeddedResource.Split('.')[2]);
                        else
                            rv = ReportVariables.GetReportVariables(Path.GetFileName(report.LocalReport.ReportPath).Split('.')[0]);


                        // The Simple layout switches to its _NoHeader form when the report's
                        // ReportVariables has a blank Cover. This runs after the rv lookup, so rv
                        // still belongs to the header version.
                        if (report.LocalReport.ReportEmbeddedResource.Contains("Simple_Account_Money_Report"))
                            if (rv.Cover.Trim() == "") report.LocalReport.ReportEmbeddedResource = report.LocalReport.ReportEmbeddedResource.Replace("Report.rdlc", "Report_NoHeader.rdlc");

                        // A single contact line is joined from Tel1, Tel2, SpecialId and the
                        // address, each with a fixed Arabic prefix. Blank fields are skipped
                        // entirely. Example: with only Tel1 = 123, the line is the prefix followed
                        // by 123.
                        string chk = string.IsNullOrWhiteSpace(account.Tel1) ? "" : "ت: " + account.Tel1;
                        chk += string.IsNullOrWhiteSpace(account.Tel2) ? "" : "  ت1: " + account.Tel2;
                        chk += string.IsNullOrWhiteSpace(account.SpecialId) ? "" : "  ملف " + account.SpecialId;
                        chk += string.IsNullOrWhiteSpace(account.AccountAddress) ? "" : "  عنوان: " + account.AccountAddress;
                        parameters.Add(new ReportParameter("W_ReportTitle", Functions.getLangStr("AccountMoney", langid)));
                        parameters.Add(new ReportParameter("tel", chk));
                        parameters.Add(new ReportParameter("address", ""));
                        // Indexes 5 and 6 use no-header layouts, so no image URLs are sent for
                        // them. For other indexes, the cover and footer are fetched over HTTP from
                        // filesHost on HTTPPORT, falling back to cover.png and footer.png when rv
                        // leaves them empty.
                        if (cmb_Type.SelectedIndex != 5 && cmb_Type.SelectedIndex != 6)
                        {
                            parameters.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/" + (rv.Cover.Equals("") ? "cover.png" : rv.Cover)));
                            parameters.Add(new ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/" + (rv.Footer.Equals("") ? "footer.png" : rv.Footer)));
                        }
                    }
                    // The font comes from the Account-Money-Font-Report option, falling back to
                    // the first style font. An account name that IsHebrew detects as Hebrew always
                    // gets Arial, whatever the option says.
                    string font = SystemOptions.GetVal("Account-Money-Font-Report");
                    if (string.IsNullOrWhiteSpace(font)) font = ControlsStyle.coconFont[0].FontFamily.Name.ToString();
                    if (Global.Functions.IsHebrew(txt_AccountStr.Text))
                        parameters.Add(new ReportParameter("P_FontName", "Arial"));
                    else
                        parameters.Add(new ReportParameter("P_FontName", font));
                    if (CommissionAccReport)
                    {

                    }
                    else
                    {
                        // This condition reduces to: "visible" is "1" when the index is 0, 2, 3,
                        // 4, 5, 6, 8 or 9, or the label is DetailedCurrency, OverallDate or
                        // OverallQ. Otherwise it is "0" for index 1 or 7. Other indexes, such as
                        // 10 and 11, get no "visible" parameter at all.
                        if (!(cmb_Type.SelectedIndex != 0 && cmb_Type.SelectedIndex != 2 &&
                          cmb_Type.SelectedIndex != 3 && cmb_Type.SelectedIndex != 4 &&
                          cmb_Type.SelectedIndex != 5 && cmb_Type.SelectedIndex != 6
                          && cmb_Type.SelectedIndex != 8 && cmb_Type.SelectedIndex != 9 &&
                          !cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("DetailedCurrency", langid)) && cmb_Type.SelectedItem.ToString() != Functions.getLangStr("OverallDate", langid))
                         || cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallQ", langid))
                            parameters.Add(new ReportParameter("visible", "1"));
                        else if ((cmb_Type.SelectedIndex == 1 || cmb_Type.SelectedIndex == 7))
                            parameters.Add(new ReportParameter("visible", "0"));

                        // The opening balance is x1 - x2 and the closing balance is x3 - x4, both
                        // formatted with TotalFormat. Example: x1 = 500 and x2 = 200 gives an
                        // opening balance of 300.
                        parameters.Add(new ReportParameter("StartDateMoney", TotalFormat(x1 - x2)));
                        parameters.Add(new ReportParameter("EndDateMoney", TotalFormat(x3 - x4)));
                        parameters.Add(new ReportParameter("Signature", SystemOptions.GetVal("Account-Money-Signature")));
                        parameters.Add(new ReportParameter("INOUTTOTAL", SystemOptions.GetVal("Account-Money-Total")));
                        // D_CarsVar is added only when the CarsSec-AccountMoney option is "Y" and
                        // landscape is off. It also requires index 0 to 6 or 9, or an Overall
                        // label. Its value comes from RetreiveLessonsData over the same date
                        // range.
                        if ((cmb_Type.SelectedIndex <= 6 || cmb_Type.SelectedIndex == 9 ||
                        cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallDate", langid) ||
                        cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallQ", langid)) && SystemOptions.GetVal("CarsSec-AccountMoney").Equals("Y") && !SystemOptions.GetVal("LandScape-AccountMoney").Equals("Y")) parameters.Add(new ReportParameter("D_CarsVar", Classes.Money.RetreiveLessonsData(accId, startDate, endDate)));

                        // If the lang_In word is missing, the column heading falls back to the
                        // OnHim word, and lang_Out falls back to ForHim.
                        object obj1 = Functions.getLangStr("lang_In", langid);
                        parameters.Add(new ReportParameter("lang_In", obj1 == null ? Functions.getLangStr("OnHim", langid) : obj1.ToString()));

                        obj1 = Functions.getLangStr("lang_Out", langid);
                        parameters.Add(new ReportParameter("lang_Out", obj1 == null ? Functions.getLangStr("ForHim", langid) : obj1.ToString()));
                        // Indexes 7 and 8 always get a DS1 dataset. By default it is an empty
                        // three-column table. When Simple-Account-Money-Total is "Y", it is
                        // replaced by the buy/sell in/out totals for the account and dates.
                        if (cmb_Type.SelectedIndex == 7 || cmb_Type.SelectedIndex == 8)
                        {
                            DataTable det = new DataTable();
                            det.Columns.Add("C1");
                            det.Columns.Add("C2");
                            det.Columns.Add("C3");
                            if (SystemOptions.GetVal("Simple-Account-Money-Total").Equals("Y"))
                                det = Classes.Money.BuySellRBRSInOut(lbl_AccountId.Text, startDate, endDate);
                            ReportDataSource data = new ReportDataSource("DS1", det);
                            report.LocalReport.DataSources.Add(data);
                        }

                    }

                    try
                    {
                        // Parameters are applied first for the on-screen layout. With F5Click, the
                        // layout switches to the embedded Small2 layout, ReportPath is cleared so
                        // the embedded resource is used, CashPhoneNumber is added and the
                        // parameters are set again. The report is then printed to the printer
                        // named in ConfigFiles/PrinterName.txt, or "Printer1" if that file is
                        // absent.
                        report.LocalReport.SetParameters(parameters);
                        if (F5Click)
                        {
                            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Account_Money_Report_Small2.rdlc";
                            report.LocalReport.ReportPath = "";
                            parameters.Add(new ReportParameter("CashPhoneNumber", SystemOptions.GetVal("CashPhoneNumber")));
                            report.LocalReport.SetParameters(parameters);
                            Printer pr2 = new Printer();
                            pr2.Print(report.LocalReport, File.Exists("ConfigFiles/PrinterName.txt") ? File.ReadAllText("ConfigFiles/PrinterName.txt") : "Printer1", "");


                        }
                        // The viewer refreshes with whichever layout is set at this point, which
                        // is Small2 after an F5 print. CheckSummationDB then receives the in/out
                        // sums x5 and x6.
                        report.RefreshReport();
                        CheckSummationDB(x5, x6);
                    }
                    catch (System.Exception ex)
                    {
                        // The inner exception's message is shown when there is one, and the
                        // exception's own message otherwise.
                        MessageBox.Show((ex.InnerException ?? ex).Message);
                    }
                }
                else if (Type.Equals(_Type1))
                {
                    // The checks statement uses the fixed Checks layout with six generic columns.
                    // WhereChecksExists fills type1 and returns the total it sums; it is passed
                    // the current currency's rate as text.
                    report.Reset();
                    report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Checks.rdlc";
                    DataTable type1 = new DataTable();
                    for (int i = 1; i <= 6; i++) type1.Columns.Add(string.Format("C{0}", i));
                    DataTable type2 = type1.Clone();
                    double total = Check.WhereChecksExists(accId, type1, Curr.CurrVal.ToString());
                    if (type1.Rows.Count == 0)
                    {
                        report.Visible = false;
                        P2.Visible = true;
                        return;
                    }


                    // The report key is taken from the resource name the same way as in the money
                    // statement. For "SelveLor.Reports.Checks.rdlc" the key is "Checks".
                    ReportVariables rv = null;
                    if (report.LocalReport.ReportEmbeddedResource != null)
                        rv = ReportVariables.GetReportVariables(report.LocalReport.ReportEmbeddedResource.Split('.')[2]);
                    else
                        rv = ReportVariables.GetReportVariables(Path.GetFileName(report.LocalReport.ReportPath).Split('.')[0]);
                    report.Visible = true;
                    P2.Visible = false;
                    ReportDataSource dr = null;
                    if (up.Equals("3")) dr = new ReportDataSource("DS", type2);
                    else dr = new ReportDataSource("DS", type1);
                    report.LocalReport.DisplayName = "كشف شيكات - " + txt_AccountStr.Text;
                    report.LocalReport.DataSources.Clear();
                    report.LocalReport.DataSources.Add(dr);
                    report.LocalReport.EnableExternalImages = true;
                    // Exactly seven parameters are sent, in a fixed array. The font here always
                    // comes from the style font unless the name is Hebrew; the font option is not
                    // consulted.
                    ReportParameter[] parameters = new ReportParameter[7];
                    string sA = Classes.Words.retreiveWord(lbl_AccountId.Text, langid, "Acc")?.WordString;
                    parameters[0] = new ReportParameter("D_AccountString", !string.IsNullOrWhiteSpace(sA) ? sA : txt_AccountStr.Text);
                    parameters[1] = new ReportParameter("D_AccountTitle", accountTitle.AccountTitleString + " : ");
                    parameters[2] = new ReportParameter("D_SumAll", total.ToString(DecimalPlaces));
                    parameters[3] = new ReportParameter("W_ReportTitle", "كشف شيكات");

                    parameters[4] = new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/" + (rv.Cover.Equals("") ? "cover.png" : rv.Cover));
                    parameters[5] = new ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/" + (rv.Footer.Equals("") ? "footer.png" : rv.Footer));
                    if (Global.Functions.IsHebrew(txt_AccountStr.Text))
                        parameters[6] = new ReportParameter("P_FontName", "Arial");
                    else
                        parameters[6] = new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString());
                    report.LocalReport.SetParameters(parameters);
                    report.RefreshReport();
                }


            }
            else if (thisReportType.Equals("General-ManyAccounts"))
            {
                // The many-accounts layout is chosen in this order: totals panel not in bank mode
                // gives the in/out layout; bank mode gives the bank layout; the IntervalReport
                // label gives the Last4 layout; the CommissionReport label gives a file-based
                // commission layout; any non-Detailed label gives file-based summary layouts;
                // otherwise the detailed layout is used.
                this.report.Reset();
                if (P_TotalInOut.Visible && !txt_TotalIn.Tag.ToString().Equals("BankReport")) report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Accounts_InOut_Money_Report.rdlc";
                else if (txt_TotalIn.Visible && txt_TotalIn.Tag.ToString().Equals("BankReport")) report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Accounts_Money_Report_Bank.rdlc";
                else if (cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("IntervalReport", langid)))
                    report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Accounts_Money_Last4_Report.rdlc";
                else if (cmb_Type.SelectedItem.ToString().Equals(Functions.getLangStr("CommissionReport", langid)))
                {
                    CommussionMainReport = true;
                    ReportMethods customr = new ReportMethods("SystemFiles/Reports/Account_Money_CommissionAll.rdlc");
                    // Commission-ItemS-IDs is a comma list of counter items, and count is the
                    // number of entries. Columns C6..C13 get width 1 for the first count counters
                    // and 0 for the rest. Example: "12,15,20" gives count 3, so C6 to C8 are shown
                    // and C9 to C13 have zero width.
                    string counterId = SystemOptions.GetVal("Commission-ItemS-IDs").ToString().Trim();
                    int count = 0;
                    if (!string.IsNullOrWhiteSpace(counterId))
                    {
                        if (counterId.Contains(',')) count += counterId.Split(',').Length;
                        else count = 1;
                    }

                    customr.setColumnsWidth(new object[] {
                        "C2", 3,
                        "C3", 2,
                        "C4", 1,
                        "C5", 1,
                        "C6", (string.IsNullOrWhiteSpace(counterId) || count < 1 ? 0 : 1),
                        "C7", (string.IsNullOrWhiteSpace(counterId) || count < 2 ? 0 : 1),
                        "C8", (string.IsNullOrWhiteSpace(counterId) || count < 3 ? 0 : 1),
                        "C9", (string.IsNullOrWhiteSpace(counterId) || count < 4 ? 0 : 1),
                        "C10", (string.IsNullOrWhiteSpace(counterId) || count < 5 ? 0 : 1),
                        "C11", (string.IsNullOrWhiteSpace(counterId) || count < 6 ? 0 : 1),
                        "C12", (string.IsNullOrWhiteSpace(counterId) || count < 7 ? 0 : 1),
                        "C13", (string.IsNullOrWhiteSpace(counterId) || count < 8 ? 0 : 1),
                        "C14", 1,
                        "C15", 1

                        });

                    // This layout is loaded from a file path, so the later rv lookup is done by
                    // name in the CommussionMainReport branch.
                    report.LocalReport.ReportPath = "SystemFiles/Reports/Account_Money_CommissionAll.rdlc";


                }
                else if (!cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("Detailed", langid)))
                {
                    string val = SystemOptions.GetVal("Returned-Check-OR-Check-Values");
                    // The width of column C1 comes from ConfigFiles/AccountMoney.txt, defaulting
                    // to "4.5cm", with "cm" removed so "4.5" is passed on. The path adds "_Gold"
                    // under GoldSys and "_NoHeader" when ConfigFiles/NoHeader.txt exists. Example:
                    // both present gives Accounts_Money_Gold_Report_NoHeader.rdlc.
                    string colWidth = "4.5cm";
                    if (File.Exists("ConfigFiles/AccountMoney.txt")) colWidth = File.ReadAllText("ConfigFiles/AccountMoney.txt").Trim();
                    report.LocalReport.ReportPath = "SystemFiles/Reports/Accounts_Money" + (GoldSys ? "_Gold" : "") + "_Report" + (File.Exists("ConfigFiles/NoHeader.txt") ? "_NoHeader" : "") + ".rdlc";
                    List<object> objects = new List<object>() {
                        "C1",colWidth.ToLower().Replace("cm",""),
                        "C2",2.5,
                        "C3",1.5,
                        "C4",2,
                        "C5",2,
                        "C8",1.5
                    };
                    // Unlike the prefix tests in the single-account path, only the exact values
                    // "Y" and "D" switch to the checks layout, which adds C9 and C10 at width 2.
                    // "S" switches to the simple layout and keeps only the C1, C4 and C5 widths.
                    if (val == "Y" || val == "D")
                    {
                        report.LocalReport.ReportPath = "SystemFiles/Reports/Accounts_Money_Report_ChecksNCollectedReturned.rdlc";
                        objects.AddRange(new object[] { "C9", 2, "C10", 2 });
                    }
                    else if (val == "S")
                    {
                        report.LocalReport.ReportPath = "SystemFiles/Reports/Accounts_Money_Simple_Report.rdlc";
                        objects = new List<object>() {
                    "C1",colWidth.ToLower().Replace("cm",""),
                        "C4",2,
                        "C5",2
                    };
                    }

                    // The widths are applied to whichever file path is current after the checks
                    // above, so a changed layout gets its own column list.
                    ReportMethods custom = new ReportMethods(report.LocalReport.ReportPath);
                    custom.setColumnsWidth(objects.ToArray());


                }
                else report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Accounts_Money_Det_Report" + (File.Exists("ConfigFiles/NoHeader.txt") ? "_NoHeader" : "") + ".rdlc";


                // Many-accounts loaders fill eleven generic columns, C1..C11. The commission
                // branch below appends four more.
                DataTable type1 = new DataTable();
                for (int i = 1; i <= 11; i++) type1.Columns.Add(string.Format("C{0}", i));
                DataTable type2 = type1.Clone();

                // Account id "0" stands for all accounts and is passed to the loaders as an empty
                // filter.
                if (accId.Equals("0")) accId = "";
                string lateIds = "";
                // When chk_late is ticked, getLateAcc supplies the id filter for late accounts.
                // Otherwise lateIds stays empty.
                if (chk_late.Checked) lateIds = Classes.Accounts.getLateAcc(accId);
                string sIds = "";
                // Each checked place name is mapped to its AddressId through listPlaces, and the
                // ids are joined with commas, with the trailing comma removed. Example: two
                // checked places give "3,7". Any exception during the mapping, such as a name with
                // no match, empties the filter.
                try
                {
                    foreach (var itemChecked in CheckPlaces.CheckedItems)
                        sIds += listPlaces.FirstOrDefault(it => it.AddressString.Equals(itemChecked.ToString())).AddressId.ToString() + ",";
                    if (!string.IsNullOrWhiteSpace(sIds))
                        sIds = sIds.Substring(0, sIds.Length - 1);
                }
                catch { sIds = ""; }

                List<ReportParameter> parameters = new List<ReportParameter>();


                // Summations starts as two zeros and is replaced by the array each loader returns.
                // Code that reads a third entry checks the length first or relies on Bank_Report's
                // array.
                double[] Summations = new double[2];

                // The balance filter is derived from label text: 0 for all accounts, 1 when the
                // label contains the Debtor word and 2 when it contains the Creditor word. The
                // Debtor test runs first.
                int type = 0;
                if (cmb_Type.SelectedItem != null)
                    if (cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("Debtor", langid))) type = 1;
                    else if (cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("Creditor", langid))) type = 2;



                if (P_TotalInOut.Visible && !txt_TotalIn.Tag.ToString().Equals("BankReport"))
                {
                    // The in/out mode uses قائمةالدخل when STN is set and INOUTReport otherwise,
                    // with the dates joined as "start$end". The method then returns immediately,
                    // so the display steps and the AccIds reset below do not run.
                    if (Classes.Database.GlobalVars.STN) قائمةالدخل(type1, type, sIds, lateIds, proId, startDate + "$" + endDate);
                    else INOUTReport(accId, type1, type, sIds, lateIds, proId, startDate + "$" + endDate);
                    return;
                }
                else if (cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("AccumulateZero", langid)))
                {
                    datepickerVisiblity(false);
                    Summations = MainEgmalyWithZeros(accId, type1, type, sIds, lateIds, proId);
                    if (SystemOptions.GetVal("Last-Dof3a-Account-Money").Equals("Y")) parameters.Add(new ReportParameter("LastDailyDof3a", "آخر دفعة\n(بالأيام)"));
                    parameters.Add(new ReportParameter("langAccountName", Functions.getLangStr("AccountName", langid)));
                    parameters.Add(new ReportParameter("langFromDate", Functions.getLangStr("FromDate", langid)));
                    parameters.Add(new ReportParameter("langToDate", Functions.getLangStr("ToDate", langid)));
                    parameters.Add(new ReportParameter("langPage", Functions.getLangStr("Page", langid)));
                    parameters.Add(new ReportParameter("langFrom", Functions.getLangStr("From", langid)));
                    parameters.Add(new ReportParameter("langChNotCollN", Functions.getLangStr("ChecksNotCollectedN", langid)));
                    parameters.Add(new ReportParameter("langChNotColR", Functions.getLangStr("ChecksNotCollectedR", langid)));

                }
                else if (txt_TotalIn.Tag != null && txt_TotalIn.Tag.ToString().Equals("BankReport"))
                {
                    // The bank statement reads lbl_AccIn rather than the main account id.
                    // Summations[2] is the signed total: it is printed as its absolute value
                    // followed by " +" when positive and " -" otherwise. Example: -250 gives 250
                    // followed by " -", and 0 also gets " -".
                    Summations = Bank_Report(lbl_AccIn.Text, type1, startDate, endDate);
                    parameters.Add(new ReportParameter("W_ReportTitle", "كشف بنكي"));
                    parameters.Add(new ReportParameter("D_AccountString", txt_TotalIn.Text));
                    parameters.Add(new ReportParameter("D_SumIn", Summations[0].ToString(DecimalPlaces)));
                    parameters.Add(new ReportParameter("D_SumOut", Summations[1].ToString(DecimalPlaces)));
                    parameters.Add(new ReportParameter("Total", Math.Abs(Summations[2]).ToString(DecimalPlaces) + (Summations[2] > 0 ? " +" : " -")));
                }
                else if (cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("IntervalReport", langid)))
                {
                    datepickerVisiblity(false);
                    // The interval view takes only the account id and the table, with no date
                    // range, type, place or project filters.
                    Summations = MainTameerZemam(accId, type1);

                }
                else if (cmb_Type.SelectedItem.ToString().Equals(Functions.getLangStr("CommissionReport", langid)))
                {
                    datepickerVisiblity(false);
                    // The commission loader writes C12..C15 in addition to the eleven base
                    // columns, matching the width list set for the commission layout.
                    type1.Columns.Add("C12");
                    type1.Columns.Add("C13");
                    type1.Columns.Add("C14");
                    type1.Columns.Add("C15");
                    Summations = new Classes.Money().GetMainCommissionDetails(lbl_AccountId.Text, type1, proId, Chk_PosANeg.Checked);

                }
                else if (cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("ClipZero", langid)))
                {
                    datepickerVisiblity(true);
                    Summations = MainMoktata3WithZeros(accId, startDate, endDate, type1, type, sIds, lateIds, proId);
                    if (SystemOptions.GetVal("Last-Dof3a-Account-Money").Equals("Y")) parameters.Add(new ReportParameter("LastDailyDof3a", "آخر دفعة\n(بالأيام)"));
                    parameters.Add(new ReportParameter("langAccountName", Functions.getLangStr("AccountName", langid)));
                    parameters.Add(new ReportParameter("langFromDate", Functions.getLangStr("FromDate", langid)));
                    parameters.Add(new ReportParameter("langToDate", Functions.getLangStr("ToDate", langid)));
                    parameters.Add(new ReportParameter("langPage", Functions.getLangStr("Page", langid)));
                    parameters.Add(new ReportParameter("langFrom", Functions.getLangStr("From", langid)));
                    parameters.Add(new ReportParameter("langChNotCollN", Functions.getLangStr("ChecksNotCollectedN", langid)));
                    parameters.Add(new ReportParameter("langChNotColR", Functions.getLangStr("ChecksNotCollectedR", langid)));
                }
                else if (cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("Accumulate", langid)))
                {
                    // A non-empty AccIds list replaces the single account id for this run. It is
                    // cleared at the end of the method, after a successful refresh.
                    if (AccIds != "") accId = AccIds;

                    datepickerVisiblity(false);
                    // The lastMove flag is passed negated. The final argument is true when the
                    // label contains the Accumulate1 word. D_Sum_Gold is added only when the
                    // loader returns a third, non-zero total, formatted to three decimals.
                    Summations = MainEgmalyWithoutZeros(accId, type1, type, sIds, lateIds, proId, false, !chk_lastMove.Checked, "",
                        cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("Accumulate1", langid)));
                    if (Summations.Length > 2)
                        if (Summations[2] != 0) parameters.Add(new ReportParameter("D_Sum_Gold", Summations[2].ToString("0.000")));
                    if (SystemOptions.GetVal("Last-Dof3a-Account-Money").Equals("Y")) parameters.Add(new ReportParameter("LastDailyDof3a", Functions.getLangStr("LastDailyDof3a", langid)));
                    parameters.Add(new ReportParameter("langAccountName", Functions.getLangStr("AccountName", langid)));
                    parameters.Add(new ReportParameter("langFromDate", Functions.getLangStr("FromDate", langid)));
                    parameters.Add(new ReportParameter("langToDate", Functions.getLangStr("ToDate", langid)));
                    parameters.Add(new ReportParameter("langPage", Functions.getLangStr("Page", langid)));
                    parameters.Add(new ReportParameter("langFrom", Functions.getLangStr("From", langid)));
                    parameters.Add(new ReportParameter("langChNotCollN", Functions.getLangStr("ChecksNotCollectedN", langid)));
                    parameters.Add(new ReportParameter("langChNotColR", Functions.getLangStr("ChecksNotCollectedR", langid)));

                }
                else if (cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("Clip", langid)))
                {
                    datepickerVisiblity(true);
                    Summations = MainMoktata3WithoutZeros(accId, startDate, endDate, type1, type, sIds, lateIds, proId);
                    if (SystemOptions.GetVal("Last-Dof3a-Account-Money").Equals("Y")) parameters.Add(new ReportParameter("LastDailyDof3a", "آخر دفعة\n(بالأيام)"));
                    parameters.Add(new ReportParameter("langAccountName", Functions.getLangStr("AccountName", langid)));
                    parameters.Add(new ReportParameter("langFromDate", Functions.getLangStr("FromDate", langid)));
                    parameters.Add(new ReportParameter("langToDate", Functions.getLangStr("ToDate", langid)));
                    parameters.Add(new ReportParameter("langPage", Functions.getLangStr("Page", langid)));
                    parameters.Add(new ReportParameter("langFrom", Functions.getLangStr("From", langid)));
                    parameters.Add(new ReportParameter("langChNotCollN", Functions.getLangStr("ChecksNotCollectedN", langid)));
                    parameters.Add(new ReportParameter("langChNotColR", Functions.getLangStr("ChecksNotCollectedR", langid)));
                }
                else if (cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("Detailed", langid)))
                {
                    datepickerVisiblity(true);
                    // The detailed view fills type1 only. Its sums are not returned, so Summations
                    // keeps its zeros for CheckSummationDB.
                    MainMofassalWithoutZeros(accId, startDate, endDate, type1, type, sIds, lateIds, proId);
                }


                // An empty result shows P2 instead of the report. The exception is when the
                // account text contains the Arabic bank-statement label, where an empty report is
                // still displayed.
                if (type1.Rows.Count == 0 && !txt_AccountStr.Text.Contains("كشف بنكي"))
                {
                    report.Visible = false;
                    P2.Visible = true;
                    return;
                }

                P2.Visible = false;
                report.Visible = true;


                // The shared summary parameters and column headings apply to every view except
                // Detailed and Commission. The Tel1 heading is wrapped so that any exception while
                // adding it is ignored. LastDailyMovement is sent empty when chk_lastMove is off.
                if (!cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("Detailed", langid)) &&
                    !cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("CommissionReport", langid)))
                {
                    report.LocalReport.DisplayName = Functions.getLangStr("AccountMoney", langid) + " - " + txt_AccountStr.Text;
                    General_ManyAccounts_Parameter(parameters, startDate, endDate, Summations);

                    object obj1 = Functions.getLangStr("lang_In", langid);
                    parameters.Add(new ReportParameter("lang_In", obj1 == null ? Functions.getLangStr("Debtor", langid) : obj1.ToString()));

                    obj1 = Functions.getLangStr("lang_Out", langid);
                    parameters.Add(new ReportParameter("lang_Out", obj1 == null ? Functions.getLangStr("Creditor", langid) : obj1.ToString()));
                    try
                    {
                        obj1 = Functions.getLangStr("Tel1", langid);
                        parameters.Add(new ReportParameter("Tel1", obj1 == null ? Functions.getLangStr("TelNum", langid) : obj1.ToString()));
                    }
                    catch { }
                    if (chk_lastMove.Checked)
                        parameters.Add(new ReportParameter("LastDailyMovement", Functions.getLangStr("LastDailyMovement", langid)));
                    else
                        parameters.Add(new ReportParameter("LastDailyMovement", ""));
                }
                else
                {
                    report.LocalReport.DisplayName = Functions.getLangStr("AccountMoney", langid);
                }

                // The commission layout is looked up under its fixed key. Other layouts derive the
                // key from the third dot part of the embedded name, or from the file name without
                // its extension when a path is used.
                ReportVariables rv = null;
                if (CommussionMainReport)
                {
                    rv = ReportVariables.GetReportVariables("Account_Money_CommissionAll");
                }
                else
                {
                    if (report.LocalReport.ReportEmbeddedResource != null)
                        rv = ReportVariables.GetReportVariables(report.LocalReport.ReportEmbeddedResource.Split('.')[2]);
                    else
                        rv = ReportVariables.GetReportVariables(Path.GetFileName(report.LocalReport.ReportPath).Split('.')[0]);
                }


                ReportDataSource dr = null;
                // Privilege code "5" binds type2 instead of type1, as in the single-account path.
                // The data sources are cleared first so only this one dataset is bound.
                if (up.Equals("5")) dr = new ReportDataSource("DS", type2);
                else dr = new ReportDataSource("DS", type1);
                report.LocalReport.DataSources.Clear();
                report.LocalReport.DataSources.Add(dr);
                report.LocalReport.EnableExternalImages = true;
                if (CommussionMainReport)
                {
                    parameters.Add(new ReportParameter("D_AccountString", Classes.Accounts.staticRetreiveAccount(lbl_AccountId.Text).AccountString));

                    parameters.Add(new ReportParameter("W_ReportTitle", Functions.getLangStr("AccountMoney", langid)));

                    // Up to eight counter headings start as fixed placeholders. Each id in
                    // Commission-ItemS-IDs replaces them in order with its item name, and unused
                    // slots keep their placeholders. All eight are then joined with "|" into
                    // CounterItemsNames.
                    string counterId = SystemOptions.GetVal("Commission-ItemS-IDs").ToString().Trim();
                    string[] names = { "ع1", "ع2", "ع3", "ع4", "ع5", "ع6", "ع7", "ع8" };
                    if (!string.IsNullOrWhiteSpace(counterId))
                    {
                        if (counterId.Contains(','))
                        {
                            int jj = 0;
                            foreach (string id in counterId.Split(','))
                            {
                                names[jj++] = Classes.Items.retreiveItemString(id.Trim());
                            }
                        }
                        else names[0] = Classes.Items.retreiveItemString(counterId);
                    }
                    string counters = "";
                    foreach (string name in names)
                    {
                        if (counters.Length > 0) counters += "|";
                        counters += name;
                    }
                    parameters.Add(new ReportParameter("CounterItemsNames", counters));

                    // Summations[0] is sent as the negative total and Summations[1] as the
                    // positive total. TotalSum is the absolute positive total minus the absolute
                    // negative total. Example: -300 and 500 give "200.00".
                    parameters.Add(new ReportParameter("TotalSumNeg", Summations[0].ToString("0.00")));
                    parameters.Add(new ReportParameter("TotalSumPos", Summations[1].ToString("0.00")));
                    parameters.Add(new ReportParameter("TotalSum", (Math.Abs(Summations[1]) - Math.Abs(Summations[0])).ToString("0.00")));
                }
                else
                {
                    parameters.Add(new ReportParameter("D_StartDate", startDate));
                    parameters.Add(new ReportParameter("D_EndDate", endDate));
                }
                if (Global.Functions.IsHebrew(txt_AccountStr.Text))
                    parameters.Add(new ReportParameter("P_FontName", "Arial"));
                else
                    parameters.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
                // The cover and footer images are always requested here, using the same URL rule
                // and defaults as the single-account header.
                parameters.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/" + (rv.Cover.Equals("") ? "cover.png" : rv.Cover)));
                parameters.Add(new ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/" + (rv.Footer.Equals("") ? "footer.png" : rv.Footer)));



                try
                {
                    // Same print sequence as the single-account path, but F5Click prints the Small
                    // layout. The viewer then refreshes and CheckSummationDB receives the first
                    // two totals. On failure, the full exception text is shown and the method
                    // returns before the AccIds reset.
                    report.LocalReport.SetParameters(parameters);
                    if (F5Click)
                    {
                        report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Accounts_Money_Report_Small.rdlc";
                        parameters.Add(new ReportParameter("CashPhoneNumber", SystemOptions.GetVal("CashPhoneNumber")));
                        report.LocalReport.ReportPath = "";
                        report.LocalReport.SetParameters(parameters);
                        Printer pr2 = new Printer();
                        pr2.Print(report.LocalReport, File.Exists("ConfigFiles/PrinterName.txt") ? File.ReadAllText("ConfigFiles/PrinterName.txt") : "Printer1", "");


                    }
                    report.RefreshReport();
                    CheckSummationDB(Summations[0], Summations[1]);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("Error :" + (ex.InnerException ?? ex).ToString());
                    return;
                }
            }

            // After a run that used an AccIds list, the list and both account fields are cleared,
            // so the next refresh does not reuse them. Early returns skip this reset.
            if (AccIds != "")
            {
                AccIds = "";
                lbl_AccountId.Text = "";
                txt_AccountStr.Text = "";
            }
        }
    }
}
