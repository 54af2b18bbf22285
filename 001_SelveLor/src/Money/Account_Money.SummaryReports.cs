/*
 * Builds the Account_Money form's income-statement reports in the `report` viewer, and checks a
 * displayed balance against the database. Both report methods follow the same steps. They require
 * the revenue and expense account labels to be set. They fill DataTables through
 * `MainEgmalyWithoutZeros`, turn each row's two sum columns into a single net figure, and resolve
 * `ReportVariables` from the report's resource or file name. They then bind named data sources and
 * parameters before refreshing. `قائمةالدخل` adds per-store sales, purchase and inventory figures
 * from `Stores` and `Invoices`. `INOUTReport` shows only the two account trees.
 */
using SelveLor.Classes;
using System;
using System.Data;
using System.Windows.Forms;
using SelveLor.Style;
using SelveLor.Global;
using Microsoft.Reporting.WinForms;
using System.IO;
using SelveLor.Classes.Database;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data.SqlTypes;

namespace SelveLor.Money
{
    public partial class Account_Money : Form
    {
        /// <summary>
        /// Runs only when no group is selected and `Curr.CurrVal` is 1. It compares the on-screen
        /// net (SumIn - SumOut) with the database net for `lbl_AccountId`, using an empty project
        /// list, no late accounts and the default currency. It warns when the two differ by more
        /// than 5. For example, SumIn 1000 and SumOut 400 give 600; database values 1000 and 390
        /// give 610; the gap of 10 opens a panel that shows both formatted totals.
        /// </summary>
        private void CheckSummationDB(double SumIn, double SumOut)
        {
            if (String.IsNullOrWhiteSpace(lbl_groupid.Text) && Curr.CurrVal == 1)
            {
                double preCurVal = 1;
                if (this.Curr == null || this.Curr.CurrVal == 0)
                {
                    this.Curr.retreiveCurrencyDef();
                    preCurVal = Curr.CurrVal;
                }
                double total = SumIn - SumOut;
                string AccountID = lbl_AccountId.Text, projids = "", LateAccs = "";
                bool PosOrNegDate = false, byDefultCurr = true;
                string[] Values = MoneyDet.getPosAndNegMoney(AccountID, projids, LateAccs, PosOrNegDate, byDefultCurr, Curr.CurrVal.ToString(), Curr.CurrId.ToString());
                // The database net is divided by `preCurVal`, which stays 1 unless the currency
                // definition was reloaded above.
                double dbTotal = (double.Parse(Values[0]) - double.Parse(Values[1])) / preCurVal;
                if (Math.Abs(total - dbTotal) > 5)
                {
                    ScreenMessages.GetPanel("", TotalFormat(total) + Environment.NewLine + TotalFormat(dbTotal));
                }
            }

        }
        /// <summary>
        /// Builds the income statement for a "from$to" range. Revenue children go into `dt` and
        /// expense children into `dt1`. For each store, four account balances and three inventory
        /// totals are collected. These combine into cost of goods sold (`costt`), and the store
        /// figures are merged with the account trees depending on where the store accounts sit in
        /// the hierarchy.
        /// </summary>
        private void قائمةالدخل(System.Data.DataTable dt, int AllOPosONeg, string PlacesIds, string AccsLate, string prjid, string fromTo = "")
        {
            if (string.IsNullOrWhiteSpace(lbl_AccIn.Text) || string.IsNullOrWhiteSpace(lbl_AccOut.Text))
            {
                ControlsStyle.StatusBarStyle(PP, "تأكد من حساب الإيرادات والمصروفات");
                return;
            }
            // Forces the first report type and hides the date pickers before the tables are
            // filled.
            cmb_Type.SelectedIndex = 0;
            datepickerVisiblity(false);
            double[] Egmaly1 = MainEgmalyWithoutZeros(lbl_AccIn.Text, dt, AllOPosONeg, PlacesIds, AccsLate, prjid, true, true, fromTo);
            double total1 = Egmaly1[0] - Egmaly1[1];
            // `dt1` and the four tables below share `dt`'s schema, so every data source has the
            // same columns and row layout.
            System.Data.DataTable dt1 = dt.Clone();
            dt1.Rows.Clear();
            double[] Egmaly2 = MainEgmalyWithoutZeros(lbl_AccOut.Text, dt1, AllOPosONeg, PlacesIds, AccsLate, prjid, true, true, fromTo);
            double total2 = Egmaly2[0] - Egmaly2[1];
            double costt = 0, StartMwjodat = 0;

            report.Visible = true; P2.Visible = false;
            report.LocalReport.DisplayName = "قائمة الدخل";

            System.Data.DataTable dtIn = dt.Clone();
            dtIn.Rows.Clear();

            System.Data.DataTable dtIn1 = dt.Clone();
            dtIn1.Rows.Clear();

            System.Data.DataTable dtOut = dt.Clone();
            dtOut.Rows.Clear();

            System.Data.DataTable dtOut1 = dt.Clone();
            dtOut1.Rows.Clear();

            // The report variables key is the third dot-separated part of the embedded resource
            // name, or the file name before its first dot when a report path is used. They supply
            // the cover and footer images further down.
            ReportVariables ReportVars = null; if (report.LocalReport.ReportEmbeddedResource != null) ReportVars = ReportVariables.GetReportVariables(report.LocalReport.ReportEmbeddedResource.Split('.')[2]); else ReportVars = ReportVariables.GetReportVariables(Path.GetFileName(report.LocalReport.ReportPath).Split('.')[0]);
            report.LocalReport.DataSources.Clear();
            report.LocalReport.EnableExternalImages = true;

            // `fromTo` must contain a '$', because the store loop reads `fromToArr[1]`. Without
            // one, the array has a single element and that read throws.
            string[] fromToArr = fromTo.Split('$');

            ReportDataSource RD = new ReportDataSource("DS", dtIn);
            ReportDataSource RDIn1 = new ReportDataSource("DS2", dtIn1);
            ReportDataSource RDOut = new ReportDataSource("DS1", dtOut);
            // `dt` (revenue children) is bound as DS3 and `dt1` (expense children) as DS4. The
            // store tables take DS, DS1, DS2 and DS5.
            ReportDataSource RDOut1 = new ReportDataSource("DS3", dt);
            ReportDataSource RDdt1 = new ReportDataSource("DS4", dt1);
            ReportDataSource RDSales = new ReportDataSource("DS5", dtOut1);

            // Replaces the two sum columns with one net value of column 4 minus column 3, and
            // blanks column 4. For example, 200 and 500 become 300 in column 3. Text that does not
            // parse counts as 0.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                double valIn = 0, valOut = 0;
                double.TryParse(dt.Rows[i][3].ToString(), out valIn);
                double.TryParse(dt.Rows[i][4].ToString(), out valOut);
                valIn -= valOut;
                dt.Rows[i][3] = TotalFormat(-valIn);
                dt.Rows[i][4] = "";
            }
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                double valIn = 0, valOut = 0;
                double.TryParse(dt1.Rows[i][3].ToString(), out valIn);
                double.TryParse(dt1.Rows[i][4].ToString(), out valOut);
                valIn -= valOut;
                dt1.Rows[i][3] = TotalFormat(-valIn);
                dt1.Rows[i][4] = "";
            }
            double costInvs = 0;
            List<Stores> st = Stores.AllStores();
            List<double> TotalInV = new List<double>();
            List<double> TotalOutV = new List<double>();
            List<Classes.Accounts> TotalInAcc = new List<Classes.Accounts>();
            List<Classes.Accounts> TotalInAcc1 = new List<Classes.Accounts>();
            List<Classes.Accounts> TotalOutAcc = new List<Classes.Accounts>();
            List<Classes.Accounts> TotalOutAcc1 = new List<Classes.Accounts>();
            // For each store, the first and third accounts each open a new entry in `TotalInV` and
            // `TotalOutV`. The second and fourth accounts are shown negated and subtracted from
            // those entries, so each entry holds a net (for example 1000 - 150 = 850). Only the
            // returns amount is also added to `total1`.
            for (int i = 0; i < st.Count; i++)
            {
                Classes.Accounts dtAcc;
                dtAcc = new Classes.Accounts(st[i].SDefAccount);
                string[] Values = MoneyDet.getPosAndNegMoney(dtAcc.AccountId, fromToArr[0], fromToArr[1]);
                double w1 = Math.Abs(double.Parse(Values[0]) - double.Parse(Values[1]));
                dtIn.Rows.Add(dtAcc.AccountString, "", "", TotalFormat(w1));
                TotalInV.Add(w1);
                TotalInAcc.Add(dtAcc);
                dtAcc = new Classes.Accounts(st[i].RSDefAccount);
                Values = MoneyDet.getPosAndNegMoney(dtAcc.AccountId, fromToArr[0], fromToArr[1]);
                w1 = Math.Abs(double.Parse(Values[0]) - double.Parse(Values[1]));
                dtIn.Rows.Add(dtAcc.AccountString, "", "", TotalFormat(-1 * w1));
                TotalInV[TotalInV.Count - 1] -= w1;
                total1 += w1;
                TotalInAcc1.Add(dtAcc);
                dtAcc = new Classes.Accounts(st[i].DefAccount);
                Values = MoneyDet.getPosAndNegMoney(dtAcc.AccountId, fromToArr[0], fromToArr[1]);
                w1 = Math.Abs(double.Parse(Values[0]) - double.Parse(Values[1]));
                dtOut.Rows.Add(dtAcc.AccountString, "", "", TotalFormat(w1));
                TotalOutV.Add(w1);
                TotalOutAcc.Add(dtAcc);
                dtAcc = new Classes.Accounts(st[i].RBDefAccount);
                Values = MoneyDet.getPosAndNegMoney(dtAcc.AccountId, fromToArr[0], fromToArr[1]);
                w1 = Math.Abs(double.Parse(Values[0]) - double.Parse(Values[1]));
                dtOut.Rows.Add(dtAcc.AccountString, "", "", TotalFormat(-1 * w1));
                TotalOutV[TotalOutV.Count - 1] -= w1;
                TotalOutAcc1.Add(dtAcc);
                // Inventory per store: the opening balance from the ranged `FirstPeriodTotal` and
                // the beginning goods from the priced overload both reduce `costt`. So does the
                // absolute net purchases. Ending goods from `EndPeriodTotal` increase it. With
                // opening 100, beginning 500, purchases 300 and ending 200, `costt` = -100 - 500 -
                // 300 + 200 = -700.
                w1 = 0;
                //بضاعة مبدئيه
                w1 = Invoices.FirstPeriodTotal(st[i].StoreId.ToString(), fromToArr[0], fromToArr[1]);
                // Each inventory row carries "storeId|storeName" in its fifth column alongside the
                // label and amount.
                dtIn1.Rows.Add("الرصيد الإفتتاحي (" + st[i].StoreString + ")", "", "", TotalFormat(w1), st[i].StoreId.ToString() + "|" + st[i].StoreString);
                costt += -w1;
                w1 = 0;
                w1 = double.Parse(Invoices.FirstPeriodTotal(fromToArr[0], CHB_Price.SelectedIndex, st[i].StoreId));
                costt += -w1;
                StartMwjodat += w1;
                costt += -Math.Abs(TotalOutV[TotalOutV.Count - 1]);
                double w2 = 0;
                // An ending total that does not parse leaves `w2` at 0, unlike the beginning
                // total, which uses `double.Parse` and throws on bad text.
                double.TryParse(Invoices.EndPeriodTotal(fromToArr[1], CHB_Price.SelectedIndex, st[i].StoreId), out w2);
                costt += w2;
                costInvs += w2;
                dtIn1.Rows.Add("بضاعة أول المدة (" + st[i].StoreString + ")", "", "", TotalFormat(w1), st[i].StoreId.ToString() + "|" + st[i].StoreString);
                dtIn1.Rows.Add("المشتريات (" + st[i].StoreString + ")", "", "", TotalFormat(TotalOutV[TotalOutV.Count - 1]), st[i].StoreId.ToString() + "|" + st[i].StoreString);
                dtIn1.Rows.Add("بضاعة نهاية المدة (" + st[i].StoreString + ")", "", "", TotalFormat(-w2), st[i].StoreId.ToString() + "|" + st[i].StoreString);

            }
            // Puts a net-sales row at the top of `dt` holding the absolute sum of every store's
            // net sales.
            dt.Rows.InsertAt(dt.NewRow(), 0);
            dt.Rows[0][0] = "صافي المبيعات";
            dt.Rows[0][3] = TotalFormat(Math.Abs(TotalInV.Sum()));
            // Only the first store's account parent is checked, and `TotalInAcc[0]` throws when
            // there are no stores. If the store accounts are not children of the revenue account,
            // their net is added to `total1`. Otherwise they already appear in `dt`, so their rows
            // are removed there. The removal loop walks backwards so deleting a row does not skip
            // the next one.
            if (TotalInAcc[0].ParentId != lbl_AccIn.Text)
                total1 += TotalInV.Sum();
            else
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                    if (TotalInAcc.FirstOrDefault(it => it.AccountString == dt.Rows[i][0].ToString()) != null ||
                        TotalInAcc1.FirstOrDefault(it => it.AccountString == dt.Rows[i][0].ToString()) != null)
                        dt.Rows.Remove(dt.Rows[i]);
            // Same test on the expense side. When the store accounts are outside the expense tree,
            // `|costt|` is added to `total2`. When they are inside, their rows are removed from
            // `dt1`, and `total2` becomes the summed ending inventory minus (expenses + beginning
            // inventory).
            if (TotalOutAcc[0].ParentId != lbl_AccOut.Text)
                total2 += Math.Abs(costt);
            else
            {
                for (int i = dt1.Rows.Count - 1; i >= 0; i--)
                    if (TotalOutAcc.FirstOrDefault(it => it.AccountString == dt1.Rows[i][0].ToString()) != null ||
                        TotalOutAcc1.FirstOrDefault(it => it.AccountString == dt1.Rows[i][0].ToString()) != null)
                        dt1.Rows.Remove(dt1.Rows[i]);
                total2 += StartMwjodat;
                total2 = costInvs - total2;

            }

            // `tempT2` keeps `total2` before the cost is taken out. It feeds `totalOutParentAll`
            // and `Summation`.
            double tempT2 = total2;

            // Strips cost of goods sold from the expense figure. For example, `total2` 1500 and
            // `costt` -700 give -(1500 - 700) = -800, which is shown as expenses.
            total2 = -(Math.Abs(total2) - Math.Abs(costt));
            dtOut1.Rows.Add("تكلفة البضاعة المباعة", "", "", TotalFormat(costt));
            dtOut1.Rows.Add("المصروفات", "", "", TotalFormat(-Math.Abs(total2)));


            List<ReportParameter> parameters = new List<ReportParameter>();
            parameters.Add(new ReportParameter("totalIn", TotalFormat(Math.Abs(TotalInV.Sum()))));
            parameters.Add(new ReportParameter("totalOut", TotalFormat(Math.Abs(TotalOutV.Sum()))));
            parameters.Add(new ReportParameter("cost2", TotalFormat(Math.Abs(costt))));
            parameters.Add(new ReportParameter("totalInParent", TotalFormat(Math.Abs(total1))));
            parameters.Add(new ReportParameter("totalOutParent", TotalFormat(-Math.Abs(total2))));
            parameters.Add(new ReportParameter("totalOutParentAll", TotalFormat(-Math.Abs(tempT2))));
            parameters.Add(new ReportParameter("D_AccountString", "المبيعات"));
            parameters.Add(new ReportParameter("D_AccountString1", "المشتريات"));
            parameters.Add(new ReportParameter("D_AccountString2", "تكلفة البضاعة المباعة"));
            parameters.Add(new ReportParameter("D_AccountString3", "الإيرادات"));
            parameters.Add(new ReportParameter("D_AccountString4", "المصروفات"));
            parameters.Add(new ReportParameter("D_AccountString5", "مجموع المصروفات"));
            // Net result is |revenue| minus |expenses including cost|. For example, 2000 and 1500
            // give 500.
            parameters.Add(new ReportParameter("Summation", TotalFormat(Math.Abs(total1) - Math.Abs(tempT2))));
            parameters.Add(new ReportParameter("lang_In", Functions.getLangStr("Total", langid)));
            parameters.Add(new ReportParameter("LastDailyMovement", ""));
            parameters.Add(new ReportParameter("D_StartDate", ""));
            parameters.Add(new ReportParameter("D_EndDate", ""));
            parameters.Add(new ReportParameter("W_ReportTitle", "قائمة الدخل (" + fromTo.Replace("$", " - ") + ") " + CHB_Price.SelectedItem.ToString()));
            // Hebrew account text switches the report font to Arial. Otherwise the first font in
            // `ControlsStyle.coconFont` is used.
            if (Functions.IsHebrew(txt_AccountStr.Text))
                parameters.Add(new ReportParameter("P_FontName", "Arial"));
            else
                parameters.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            // Images are fetched over HTTP from the files host and port. An empty cover or footer
            // name falls back to cover.png or footer.png.
            parameters.Add(new ReportParameter("P_Image1URL", "http://" + GlobalVars.filesHost + ":" + SelveLor.Global.Vars.HTTPPORT + "/" + (ReportVars.Cover.Equals("") ? "cover.png" : ReportVars.Cover)));
            parameters.Add(new ReportParameter("P_Image2URL", "http://" + GlobalVars.filesHost + ":" + SelveLor.Global.Vars.HTTPPORT + "/" + (ReportVars.Footer.Equals("") ? "footer.png" : ReportVars.Footer)));
            parameters.Add(new ReportParameter("Tel1", ""));
            // Data sources are attached before the emptiness check here, so they are already bound
            // even when the placeholder panel is shown.
            report.LocalReport.DataSources.Add(RD);
            report.LocalReport.DataSources.Add(RDIn1);
            report.LocalReport.DataSources.Add(RDOut);
            report.LocalReport.DataSources.Add(RDOut1);
            report.LocalReport.DataSources.Add(RDdt1);
            report.LocalReport.DataSources.Add(RDSales);

            // When all four tables are empty, `P2` replaces the viewer. Otherwise the parameters
            // are applied, and any error from setting them or refreshing is shown in a message box
            // rather than thrown.
            if (dt.Rows.Count == 0 && dt1.Rows.Count == 0 && dtIn1.Rows.Count == 0 && dtIn.Rows.Count == 0)
            {
                report.Visible = false; P2.Visible = true;
            }
            else
            {
                try
                {
                    report.LocalReport.SetParameters(parameters);

                    report.RefreshReport();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// A simpler income report that shows only the revenue and expense account trees, with no
        /// store or inventory figures. It uses the same table preparation and image and font
        /// parameters as `قائمةالدخل`.
        /// </summary>
        private void INOUTReport(string Account, System.Data.DataTable dt, int AllOPosONeg, string PlacesIds, string AccsLate, string prjid, string fromTo = "")
        {
            if (string.IsNullOrWhiteSpace(lbl_AccIn.Text) || string.IsNullOrWhiteSpace(lbl_AccOut.Text))
            {
                ControlsStyle.StatusBarStyle(PP, "تأكد من حساب الإيرادات والمصروفات");
                return;
            }

            cmb_Type.SelectedIndex = 0;
            datepickerVisiblity(false);
            double[] Egmaly1 = MainEgmalyWithoutZeros(lbl_AccIn.Text, dt, AllOPosONeg, PlacesIds, AccsLate, prjid, true, true, fromTo);
            // `dtOut` receives the expense children. `dt2`–`dt5` below are empty clones, present
            // only so the report has tables for DS2–DS5.
            System.Data.DataTable dtOut = dt.Clone();
            dtOut.Rows.Clear();
            double[] Egmaly2 = MainEgmalyWithoutZeros(lbl_AccOut.Text, dtOut, AllOPosONeg, PlacesIds, AccsLate, prjid, true, true, fromTo);
            report.Visible = true; P2.Visible = false;
            report.LocalReport.DisplayName = "قائمة الدخل";
            // Same net conversion as the income statement: column 3 becomes column 4 minus column
            // 3, and column 4 is blanked.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                double valIn = 0, valOut = 0;
                double.TryParse(dt.Rows[i][3].ToString(), out valIn);
                double.TryParse(dt.Rows[i][4].ToString(), out valOut);
                valIn -= valOut;
                dt.Rows[i][3] = TotalFormat(-valIn);
                dt.Rows[i][4] = "";
            }
            for (int i = 0; i < dtOut.Rows.Count; i++)
            {
                double valIn = 0, valOut = 0;
                double.TryParse(dtOut.Rows[i][3].ToString(), out valIn);
                double.TryParse(dtOut.Rows[i][4].ToString(), out valOut);
                valIn -= valOut;
                dtOut.Rows[i][3] = TotalFormat(-valIn);
                dtOut.Rows[i][4] = "";
            }
            System.Data.DataTable dt2 = dt.Clone();
            dt2.Rows.Clear();

            System.Data.DataTable dt3 = dt.Clone();
            dt3.Rows.Clear();

            System.Data.DataTable dt4 = dt.Clone();
            dt4.Rows.Clear();

            System.Data.DataTable dt5 = dt.Clone();
            dt5.Rows.Clear();


            ReportVariables ReportVars = null; if (report.LocalReport.ReportEmbeddedResource != null) ReportVars = ReportVariables.GetReportVariables(report.LocalReport.ReportEmbeddedResource.Split('.')[2]); else ReportVars = ReportVariables.GetReportVariables(Path.GetFileName(report.LocalReport.ReportPath).Split('.')[0]);
            report.LocalReport.DataSources.Clear();
            report.LocalReport.EnableExternalImages = true;

            List<ReportParameter> parameters = new List<ReportParameter>();
            parameters.Add(new ReportParameter("D_StartDate", "" ));
            parameters.Add(new ReportParameter("D_EndDate", ""));
            parameters.Add(new ReportParameter("W_ReportTitle", "قائمة الدخل (" + fromTo.Replace("$", " - ") + ")"));
            if (Functions.IsHebrew(txt_AccountStr.Text))
                parameters.Add(new ReportParameter("P_FontName", "Arial"));
            else
                parameters.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            parameters.Add(new ReportParameter("P_Image1URL", "http://" + GlobalVars.filesHost + ":" + SelveLor.Global.Vars.HTTPPORT + "/" + (ReportVars.Cover.Equals("") ? "cover.png" : ReportVars.Cover)));
            parameters.Add(new ReportParameter("P_Image2URL", "http://" + GlobalVars.filesHost + ":" + SelveLor.Global.Vars.HTTPPORT + "/" + (ReportVars.Footer.Equals("") ? "footer.png" : ReportVars.Footer)));
            try
            { parameters.Add(new ReportParameter("Tel1", "")); }
            catch { }
            parameters.Add(new ReportParameter("LastDailyMovement", ""));

            ReportDataSource RD = new ReportDataSource("DS", dt);
            ReportDataSource RDOut = new ReportDataSource("DS1", dtOut);
            ReportDataSource RDSalesMix = new ReportDataSource("DS2", dt2);
            ReportDataSource RDCopInf = new ReportDataSource("DS3", dt3);
            ReportDataSource RDSales = new ReportDataSource("DS4", dt4);
            // DS4 and DS5 are both bound to `dt4`.
            ReportDataSource RDSales1 = new ReportDataSource("DS5", dt4);
            // If no label is found for "lang_In" or "lang_Out", the `??` falls back to the Debtor
            // and Creditor labels.
            parameters.Add(new ReportParameter("lang_In", Functions.getLangStr("lang_In", langid)?? Functions.getLangStr("Debtor", langid)));
            parameters.Add(new ReportParameter("lang_Out", Functions.getLangStr("lang_Out", langid) ?? Functions.getLangStr("Creditor", langid)));
            parameters.Add(new ReportParameter("D_SumIn", Egmaly1[0].ToString(DecimalPlaces)));
            parameters.Add(new ReportParameter("D_SumOut", Egmaly1[1].ToString(DecimalPlaces)));
            // Totals are second sum minus first sum, which makes a credit-heavy revenue account
            // positive. For example, sums 100 and 900 give 800.
            parameters.Add(new ReportParameter("totalIn", TotalFormat((Egmaly1[1] - Egmaly1[0]))));
            parameters.Add(new ReportParameter("totalOut", TotalFormat((Egmaly2[1] - Egmaly2[0]))));
            parameters.Add(new ReportParameter("D_SumIn2", ""));
            parameters.Add(new ReportParameter("D_AccountString", txt_TotalIn.Text));
            parameters.Add(new ReportParameter("D_AccountString1", txt_TotalOut.Text));
            // Revenue net as an absolute value minus the expense net. Revenue 100/900 and expenses
            // 500/50 give 800 - 450 = 350.
            parameters.Add(new ReportParameter("Summation", TotalFormat(Math.Abs(Egmaly1[0] - Egmaly1[1]) - (Egmaly2[0] - Egmaly2[1]))));

            // Data sources and parameters are applied only when there is something to show.
            // Otherwise `P2` replaces the viewer.
            if (dt.Rows.Count == 0 && dtOut.Rows.Count == 0 && dt2.Rows.Count == 0 && dt3.Rows.Count == 0)
            {
                report.Visible = false; P2.Visible = true;
            }
            else
            {
                report.LocalReport.DataSources.Add(RD);
                report.LocalReport.DataSources.Add(RDOut);
                report.LocalReport.DataSources.Add(RDSalesMix);
                report.LocalReport.DataSources.Add(RDCopInf);
                report.LocalReport.DataSources.Add(RDSales);
                report.LocalReport.DataSources.Add(RDSales1);
                report.LocalReport.SetParameters(parameters);
                report.RefreshReport();
            }
        }

        /// <summary>
        /// Appends the common header parameters for single-account and trial-balance reports to the
        /// caller's list. `Sum[0]` and `Sum[1]` are always read. The interval branch also reads
        /// `Sum[2]` to `Sum[5]`, so the array needs six entries there.
        /// </summary>
        private void General_ManyAccounts_Parameter(List<ReportParameter> parameters, string from, string to, double[] Sum)
        {
            // Uses the translated account name for `langid` when one exists and is not blank.
            // Otherwise the text box value is used.
            string _accNam = Words.retreiveWord(lbl_AccountId.Text, langid, "Acc")?.WordString;
            parameters.Add(new ReportParameter("D_AccountString", !string.IsNullOrWhiteSpace(_accNam)?_accNam: txt_AccountStr.Text));
            parameters.Add(new ReportParameter("D_StartDate", from));
            parameters.Add(new ReportParameter("D_EndDate", to));
            // Formats with `SysDec` decimals and group separators. For example, with `SysDec` 2,
            // 1234.5 becomes "1,234.50" (separators follow the current culture).
            parameters.Add(new ReportParameter("D_SumIn", String.Format("{0:n" + SysDec + "}", Sum[0])));
            parameters.Add(new ReportParameter("D_SumOut", String.Format("{0:n" + SysDec + "}", Sum[1])));
            // Interval (aging) mode is detected by the type combo's text containing the localized
            // IntervalReport label.
            if (cmb_Type.Text.Contains(Functions.getLangStr("IntervalReport", langid)))
            {
                parameters.Add(new ReportParameter("W_ReportTitle", Functions.getLangStr("IntervalReport", langid)));
                // Each region is labelled with its day count and a MM/dd range. The range runs
                // from N months before today to one day after N+1 months before today, so
                // consecutive regions do not overlap.
                parameters.Add(new ReportParameter("Region1", "30 يوم \n" + DateTime.Now.ToString("MM/dd") + "-" + DateTime.Now.AddDays(1).AddMonths(-1).ToString("MM/dd")));
                parameters.Add(new ReportParameter("Region2", "60 يوم \n" + DateTime.Now.AddMonths(-1).ToString("MM/dd") + "-" + DateTime.Now.AddDays(1).AddMonths(-2).ToString("MM/dd")));
                parameters.Add(new ReportParameter("Region3", "90 يوم \n" + DateTime.Now.AddMonths(-2).ToString("MM/dd") + "-" + DateTime.Now.AddDays(1).AddMonths(-3).ToString("MM/dd")));
                parameters.Add(new ReportParameter("Region4", "اقدم"));
                // Shows the absolute bucket value followed by " -" when negative, " +" when
                // positive, or two spaces when zero. For example, -250 becomes "250 -" formatted
                // with `DecimalPlaces`.
                parameters.Add(new ReportParameter("sum1", Math.Abs(Sum[2]).ToString(DecimalPlaces) + (Sum[2] < 0 ? " -" : Sum[2] == 0 ? "  " : " +")));
                parameters.Add(new ReportParameter("sum2", Math.Abs(Sum[3]).ToString(DecimalPlaces) + (Sum[3] < 0 ? " -" : Sum[3] == 0 ? "  " : " +")));
                parameters.Add(new ReportParameter("sum3", Math.Abs(Sum[4]).ToString(DecimalPlaces) + (Sum[4] < 0 ? " -" : Sum[4] == 0 ? "  " : " +")));
                parameters.Add(new ReportParameter("sum4", Math.Abs(Sum[5]).ToString(DecimalPlaces) + (Sum[5] < 0 ? " -" : Sum[5] == 0 ? "  " : " +")));
            }
            else
                parameters.Add(new ReportParameter("W_ReportTitle", lbl_AccountId.Text.Equals("0")?Functions.getLangStr("TrialBalance", langid): Functions.getLangStr("AccountMoney", langid)));
        }
        /// <summary>
        /// Delegates to `Classes.Money.RetreiveSumHasChilds1`, which fills `dt` with the account's
        /// child rows. Callers treat result elements 0 and 1 as the two side sums to subtract. The
        /// current sort index, `GoldSys` and selected group id are also passed. Note the project id
        /// is forwarded before the late-accounts list, the reverse of this method's own parameter
        /// order.
        /// </summary>
        private double[] MainEgmalyWithoutZeros(string AccountID, System.Data.DataTable dt, int PosOrNeg, string PlaceId, string LateAcc, string PrjId, bool hideTel = false, bool HideMovement = false, string fromTo = "", bool Egmaly1 = false)
        {
            return new Classes.Money().RetreiveSumHasChilds1(AccountID, dt, PosOrNeg, PlaceId, PrjId, LateAcc, cmb_Sort.SelectedIndex, hideTel, HideMovement, fromTo, GoldSys, Egmaly1, lbl_groupid.Text);
        }

    }
}
