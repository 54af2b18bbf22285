/*
 * Builds and shows the money reports for one account on this form. The wrapper methods pass the
 * chosen account, dates, place, project and sort choice to a new Classes.Money instance and return
 * what it computes. btn_Show_Click picks one of three paths from the chosen report type: the
 * services statement (PrintData), RefreshReport, or the monthly chart (Chart). PrintData and Chart
 * reset the shared ReportViewer, load an embedded RDLC and bind data tables and parameters.
 * lbl_AccountId_TextChanged has to run once the account id is set, because it loads Acc, fills the
 * report-type list and sets the currency and start-date defaults the show paths rely on.
 */
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using System.Linq;
using SelveLor.Classes.Database;
using System.Speech.Synthesis;

using System.Net.NetworkInformation;

using System.Net.Mail;
using Ionic.Zip;
using System.Data.SqlTypes;

namespace SelveLor.Money
{
    public partial class Account_Money : Form
    {
        #region     /  ---------------------------------------------------- main queries ---------------------------------------------------- /
        /// <summary>
        /// Returns the summed totals for an account with children over a date range. Besides its
        /// own arguments it also reads the current sort index and group id from the form. The
        /// callee receives place, project, then late-account, so PrjId and LateAcc are passed in a
        /// different order from this method's parameters.
        /// </summary>
        double[] MainMoktata3WithoutZeros(string AccountID, string DFrom, string DTo, DataTable dt, int PosOrNeg,
            string PlaceId,string LateAcc, string PrjId)
        {
            return new Classes.Money().RetreiveSumHasChilds2(AccountID, DFrom, DTo, dt, PosOrNeg, PlaceId, PrjId, LateAcc,
                cmb_Sort.SelectedIndex, lbl_groupid.Text);
        }
        /// <summary>
        /// Same kind of summed totals but with no date range, taking the same sort index and group
        /// id from the form.
        /// </summary>
        double[] MainEgmalyWithZeros(string AccountID, DataTable dt, int PosOrNeg, string PlaceId, string LateAcc, string PrjId)
        {
            return new Classes.Money().RetreiveSumHasChilds3(AccountID, dt, PosOrNeg, PlaceId, PrjId, LateAcc,
                cmb_Sort.SelectedIndex, lbl_groupid.Text);
        }
        /// <summary>
        /// Dated variant that goes to RetreiveSumHasChilds4, with the same argument order and the
        /// same form-read sort and group values as the wrapper above.
        /// </summary>
        double[] MainMoktata3WithZeros(string AccountID, string DFrom, string DTo, DataTable dt, int PosOrNeg,
            string PlaceId, string LateAcc, string PrjId)
        {
            return new Classes.Money().RetreiveSumHasChilds4(AccountID, DFrom, DTo, dt, PosOrNeg, PlaceId, PrjId, LateAcc,
                cmb_Sort.SelectedIndex, lbl_groupid.Text);
        }
        /// <summary>
        /// Returns the bank report figures for the account between the two given date strings.
        /// </summary>
        double[] Bank_Report(string AccountID, DataTable dt, string from, string to)
        {
            return new Classes.Money().BankReport(AccountID, dt, from, to);
        }
        /// <summary>
        /// Fills dt in place and returns nothing. The currency value and id come from the shared
        /// Curr field, not from the parameters.
        /// </summary>
        void MainMofassalWithoutZeros(string AccountID, string DFrom, string DTo, DataTable dt, int PosOrNeg,
            string PlaceId, string LateAcc, string PrjId)
        {
            new Classes.Money().MainMofassalWithoutZeros(AccountID, DFrom, DTo, dt, Curr.CurrVal.ToString(),
                Curr.CurrId.ToString(), PrjId, LateAcc);
        }
        /// <summary>
        /// Returns the last-four-month sums for the account and fills dt.
        /// </summary>
        double[] MainTameerZemam(string AccountID, DataTable dt)
        {
            return new Classes.Money().GetSumLast4Month(AccountID, dt);
        }
        #endregion

        #region     /  ---------------------------------------------------- Private methods & functions ---------------------------------------------------- /
        /// <summary>
        /// Shows or hides both date labels and both date pickers together, so the range input is
        /// never half visible.
        /// </summary>
        void datepickerVisiblity(bool flag)
        {
            L_FromDate.Visible = flag;
            L_ToDate.Visible = flag;
            txt_DateFrom.Visible = flag;
            txt_DateTo.Visible = flag;
        }
        /// <summary>
        /// Writes the magnitude first and the sign after it. With a format of "0.00", 12.5 gives
        /// "12.50  +" and -3 gives "3.00  -". Zero, and also NaN (it fails both comparisons),
        /// returns the format string itself followed by three spaces without formatting any number.
        /// </summary>
        string TotalFormat(double val)
        {
            if (val > 0)
                return val.ToString(DecimalPlaces) + "  +";
            else if (val < 0)
                return Math.Abs(val).ToString(DecimalPlaces) + "  -";
            else return DecimalPlaces + "   ";
        }
        #endregion

        #region     /  ---------------------------------------------------- Settings & vars ---------------------------------------------------- /
        #endregion

        #region     /  ---------------------------------------------------- Events ---------------------------------------------------- /
        /// <summary>
        /// Paint fires again and again, so the isNotFirstTime flag makes the styling, image loading
        /// and focus below run only on the first paint.
        /// </summary>
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (!isNotFirstTime)
            {
                PP.BackColor = ControlsStyle.getColor();
                ControlsStyle.PanelBackground(P1);
                ControlsStyle.PanelBackground(P2);
                ControlsStyle.PanelBackground(PRed);
                ControlsStyle.PanelBackground(PGreen);
                ControlsStyle.PanelBackground(P_TotalInOut);
                ControlsStyle.DateTimePicker_LangProblem(txt_DateFrom, "StartDate");
                ControlsStyle.DateTimePicker_LangProblem(txt_DateTo, "EndDate");
                label4.Font = ControlsStyle.coconFont[12];
                // Setting Left to the negative width puts the red and green panels just off the
                // left edge until they are slid in.
                PRed.Left = -PRed.Width;
                PGreen.Left = -PGreen.Width;
                // Each picture box loads its own Image instance, so flipping the second one leaves
                // the first unchanged.
                Pic_PrevInv.Image = Image.FromFile("SystemFiles/V-Imgs/win8DownArrowWhite.png");
                Pic_NextInv.Image = Image.FromFile("SystemFiles/V-Imgs/win8DownArrowWhite.png");
                // The 180-degree rotation with an X flip turns the second copy of the down arrow
                // to point the opposite way.
                Pic_NextInv.Image.RotateFlip(RotateFlipType.Rotate180FlipX);
                // Focus goes to the account box when an account id is already set or when the box
                // is empty.
                if (!string.IsNullOrWhiteSpace(lbl_AccountId.Text) || string.IsNullOrWhiteSpace(txt_AccountStr.Text)) txt_AccountStr.Focus();
                isNotFirstTime = true;
            }
        }
        private void btn_Show_Click(object sender, EventArgs e)
        {
            // Resets Type to its default before any report path runs.
            Type = _Type0;
            txt_AccountStr.Focus();
            // Nothing can be shown without a resolved account id unless the totals panel is open,
            // so the user gets a status-bar prompt instead.
            if (!P_TotalInOut.Visible && lbl_AccountId.Text.Trim().Equals(""))
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("enterAccName", langid), true, 20, 850, 60, 488, 2000, false, null, true);
                return;
            }
            // When no report type is chosen and the account text contains the Arabic word for
            // income, the code simulates Return to resolve the account and then raises the
            // id-changed handler by hand to rebuild the type list. It also sets DateD1 and DateD2
            // to the whole current year.
            if (cmb_Type.SelectedItem == null && txt_AccountStr.Text.Contains("الدخل"))
            {
                txt_AccountStr_KeyDown(txt_AccountStr, new KeyEventArgs(Keys.Return));
                lbl_AccountId_TextChanged(sender, e);
                DateD1.Value = new DateTime(DateTime.Now.Year, 1, 1);
                DateD2.Value = new DateTime(DateTime.Now.Year, 12, 31);
            }
            // Dispatch order matters. Services goes to the statement. Any other chosen type that
            // is not graphic, or the IncomeList tag, goes to RefreshReport. What is left,
            // including the case where no type is chosen, draws the chart.
            if (cmb_Type.SelectedItem != null && cmb_Type.SelectedItem.ToString() == Functions.getLangStr("Services", langid))
                PrintData();
            else if ((cmb_Type.SelectedItem != null && !cmb_Type.SelectedItem.ToString().Contains(Functions.getLangStr("GraphicReport", langid))) ||
                (txt_TotalIn.Tag != null && txt_TotalIn.Tag.ToString() == "IncomeList"))
                RefreshReport();
            else
                Chart();
            txt_AccountStr.Focus();
        }
        #endregion

        #region     /  ---------------------------------------------------- print report ---------------------------------------------------- /
        //functions
        void PrintData()
        {
            #region variables
            // Both ends use the global date-only format, and the same strings are later passed to
            // the queries and shown as report parameters.
            string DateF = txt_DateFrom.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            string DateT = txt_DateTo.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);

            // A reversed range only swaps the strings. The pickers keep the order the user
            // entered.
            if (txt_DateFrom.Value > txt_DateTo.Value)
            {
                string datex = DateT;
                DateT = DateF;
                DateF = datex;
            }

            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Accounts_Money_Khedmeh.rdlc";

            // dt1 holds the service rows and dt2 the payments. Both use the same id, range and
            // group flag.
            DataTable dt1 = Invoices.AccMoneyKhedmehReport(lbl_AccountId.Text, DateF, DateT, chk_Group.Checked);
            DataTable dt2 = Classes.Money.AccMoneyKhedmehDofa3Report(lbl_AccountId.Text, DateF, DateT, chk_Group.Checked);

            double dof3a = 0;
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                // Adds up column 1 of the payments table. double.Parse throws on an empty or
                // non-numeric cell and follows the current culture's decimal separator.
                dof3a += double.Parse(dt2.Rows[i][1].ToString());
            }
            double interval = 0;
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                // Adds column 4 of each service row into the period total and overwrites column 0
                // with a 1-based row number. Three rows get 1, 2 and 3, whatever column 0 held
                // before.
                interval += double.Parse(dt1.Rows[i][4].ToString());
                dt1.Rows[i][0] = (i + 1).ToString();
            }

            report.BringToFront();
            report.Visible = true;
            P2.Visible = false;
            report.LocalReport.DisplayName = Functions.getLangStr("AccountMoney", langid) + " - " + txt_AccountStr.Text;
            report.LocalReport.EnableExternalImages = true;
            List<ReportParameter> paramarr = new List<ReportParameter>();
            // Hebrew account text gets Arial in the report; any other text uses the app's first
            // custom font family.
            if (Functions.IsHebrew(txt_AccountStr.Text))
                paramarr.Add(new ReportParameter("P_FontName", "Arial"));
            else
                paramarr.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            // The cover and footer images load from the files host over HTTP, which is why
            // external images are turned on above.
            paramarr.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/cover.png"));
            paramarr.Add(new ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/footer.png"));
            paramarr.Add(new ReportParameter("D_StartDate", DateF));
            paramarr.Add(new ReportParameter("D_EndDate", DateT));
            paramarr.Add(new ReportParameter("W_ReportTitle", ""));
            Words w = Words.retreiveWord(lbl_AccountId.Text, langid, "Acc");
            // A translated account word is used when it exists and is not blank; otherwise the
            // text typed in the account box is used.
            paramarr.Add(new ReportParameter("D_AccountString", (!string.IsNullOrWhiteSpace(w?.WordString)) ? w.WordString : txt_AccountStr.Text));

            var g1 = new Classes.Accounts(lbl_AccountId.Text);
            var g2 = new AccountTitle();
            // Looks up the title through the account's title id, and falls back to the localized
            // AccountName label when no title text is found.
            g2.retreiveAccountTitle(g1.AccountTitle.ToString());

            paramarr.Add(new ReportParameter("D_AccountTitle", ((string.IsNullOrWhiteSpace(g2.AccountTitleString)) ? Functions.getLangStr("AccountName", langid) + " " : g2.AccountTitleString) + " : "));

            // Opening balance is computed up to DateF and the closing balance up to DateT; both
            // values fall back to "0" when empty.
            var prev = Classes.Money.PrevMoney(lbl_AccountId.Text, "", DateF, "", true, false, true);
            var after = Classes.Money.PrevMoney(lbl_AccountId.Text, "", "", DateT, true, false, true);

            if (string.IsNullOrWhiteSpace(prev))
                prev = "0";

            // The fallback to "0" matters because double.Parse below would throw on an empty
            // balance string.
            if (string.IsNullOrWhiteSpace(after))
                after = "0";

            // The total comes from the account id alone, with no date range, unlike the opening
            // and closing balances.
            var total = Classes.Accounts.TotalMoney(lbl_AccountId.Text);

            // Every parameter name in this list has to match one declared in the RDLC, because
            // SetParameters rejects names the report does not define.
            paramarr.Add(new ReportParameter("interval", interval.ToString(DecimalPlaces)));
            paramarr.Add(new ReportParameter("Prev", double.Parse(prev).ToString(DecimalPlaces)));
            paramarr.Add(new ReportParameter("after", double.Parse(after).ToString(DecimalPlaces)));
            paramarr.Add(new ReportParameter("Dof3", dof3a.ToString(DecimalPlaces)));
            paramarr.Add(new ReportParameter("total", total.ToString(DecimalPlaces)));

            paramarr.Add(new ReportParameter("t1", Functions.getLangStr("Note", langid)));
            paramarr.Add(new ReportParameter("t2", Functions.getLangStr("Item", langid)));
            paramarr.Add(new ReportParameter("t3", Functions.getLangStr("Date", langid)));
            paramarr.Add(new ReportParameter("t4", Functions.getLangStr("Price", langid)));

            paramarr.Add(new ReportParameter("langtotal", Functions.getLangStr("Total1", langid)));
            paramarr.Add(new ReportParameter("langprev", Functions.getLangStr("PrevBalance", langid) + " " + DateF));
            paramarr.Add(new ReportParameter("langdof3ainterval", Functions.getLangStr("PaymentDuration", langid)));
            paramarr.Add(new ReportParameter("langtotalend", Functions.getLangStr("FullBalance", langid)));
            paramarr.Add(new ReportParameter("langPayments", Functions.getLangStr("Payments", langid)));
            paramarr.Add(new ReportParameter("langDof3a", Functions.getLangStr("Dof3a", langid)));
            paramarr.Add(new ReportParameter("langdate", Functions.getLangStr("Date", langid)));
            paramarr.Add(new ReportParameter("langToDate", Functions.getLangStr("ToDate", langid)));
            paramarr.Add(new ReportParameter("langFromDate", Functions.getLangStr("FromDate", langid)));
            paramarr.Add(new ReportParameter("langFrom", Functions.getLangStr("From", langid)));
            paramarr.Add(new ReportParameter("langPage", Functions.getLangStr("Page", langid)));
            paramarr.Add(new ReportParameter("langafter", Functions.getLangStr("NewBalance", langid) + " " + DateT));

            #region Bind Data
            // DS and DS1 must match the dataset names in the report definition. Old sources are
            // cleared before the new ones are added so that a source from an earlier report cannot
            // stay bound.
            ReportDataSource rds1 = new ReportDataSource("DS", dt1);
            ReportDataSource rds2 = new ReportDataSource("DS1", dt2);
            report.LocalReport.DataSources.Clear();
            report.LocalReport.SetParameters(paramarr);
            report.LocalReport.DataSources.Add(rds1);
            report.LocalReport.DataSources.Add(rds2);
            report.RefreshReport();

            #endregion
            #endregion
        }

        private void Chart()
        {
            // Moves the pickers themselves to whole months. A from-date in mid-month becomes day
            // 1, and a to-date in a 30-day month becomes day 30.
            txt_DateFrom.Value = new DateTime(txt_DateFrom.Value.Year, txt_DateFrom.Value.Month, 1);
            txt_DateTo.Value = new DateTime(txt_DateTo.Value.Year, txt_DateTo.Value.Month,
                DateTime.DaysInMonth(txt_DateTo.Value.Year, txt_DateTo.Value.Month));

            string from = txt_DateFrom.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            string to = txt_DateTo.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);

            // A reversed range rebuilds the strings from the opposite pickers so they still cover
            // whole months, but the pickers themselves keep the reversed order.
            if (txt_DateFrom.Value.Date > txt_DateTo.Value.Date) // من اكبر من الى
            {
                from = new DateTime(txt_DateTo.Value.Year, txt_DateTo.Value.Month, 1).ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
                to = new DateTime(txt_DateFrom.Value.Year, txt_DateFrom.Value.Month,
                    DateTime.DaysInMonth(txt_DateFrom.Value.Year, txt_DateFrom.Value.Month)).ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            }

            #region تهيئة التقرير
            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Account_Bayment_Chart.rdlc";

            var dt = new DataTable();
            // The new table created just above is replaced by the query result, which is filtered
            // by the current currency value.
            dt = Classes.Money.AccChartBetween(lbl_AccountId.Text, from, to, Curr.CurrVal.ToString() ?? "");
            // C4 and C5 are added empty. The gap-filled table built below has only C1 to C3.
            dt.Columns.Add("C4");
            dt.Columns.Add("C5");
            #endregion

            #region تغطية الفجوات الشهرية
            var newDt = new DataTable();
            // Gap filling runs only when the pickers differ and the query returned rows. An empty
            // result goes straight to the no-data panel.
            if (!txt_DateFrom.Value.Equals(txt_DateTo.Value) && dt.Rows.Count != 0)
            {
                // Counts months as month plus twelve times year. From the third month to the sixth
                // of the same year gives |-3| = 3, so DFrom + 1 = 4 rows are expected.
                var sum = (txt_DateFrom.Value.Month + txt_DateFrom.Value.Year * 12) - (txt_DateTo.Value.Month + txt_DateTo.Value.Year * 12);

                var DFrom = Math.Abs(sum);

                // The table is rebuilt only when some months are missing; a complete table is used
                // as returned.
                if (dt.Rows.Count < DFrom + 1)
                {
                    DateTime temp = new DateTime();
                    // The walk starts at the earlier picker. Only month and year are compared, so
                    // the day drift that AddMonths causes from a month's last day does no harm.
                    if (txt_DateFrom.Value.CompareTo(txt_DateTo.Value) == -1)
                        temp = txt_DateFrom.Value;
                    else
                        temp = txt_DateTo.Value;

                    newDt.Clear();
                    for (int i = 1; i <= 3; i++)
                        newDt.Columns.Add("C" + i);

                    for (int i = 0; i < dt.Rows.Count; )
                    {
                        // The label is split on '-' and read as year first, then month; int.Parse
                        // throws if the label does not have that shape.
                        var thisRow = dt.Rows[i][0].ToString().Split('-');

                        int month = int.Parse(thisRow[1]);
                        int year = int.Parse(thisRow[0]);

                        // A month with no row gets a zero row labelled in MM-yyyy and i stays put.
                        // A matching row is copied with absolute in and out values and i moves on.
                        // This needs the rows in ascending month order with none before the
                        // starting month, because i only advances when temp reaches a row's month.
                        if (month != temp.Month || year != temp.Year)
                            newDt.Rows.Add(temp.ToString("MM-yyyy"), "0", "0");
                        else
                        {
                            double in1, out1;
                            // A value that fails to parse leaves 0, so a bad cell becomes a zero
                            // bar instead of throwing.
                            double.TryParse(dt.Rows[i][1].ToString(), out in1);
                            double.TryParse(dt.Rows[i][2].ToString(), out out1);
                            newDt.Rows.Add(dt.Rows[i][0].ToString(), Math.Abs(in1).ToString(), Math.Abs(out1).ToString());
                            i++;
                        }

                        temp = temp.AddMonths(1);
                    }

                    // Adds zero rows after the last data row until the table covers all DFrom + 1
                    // months.
                    while (newDt.Rows.Count < DFrom + 1)
                    {
                        newDt.Rows.Add(temp.ToString("MM-yyyy"), "0", "0");
                        temp = temp.AddMonths(1);
                    }
                    dt.Clear();
                    dt = newDt;
                }
            }
            #endregion

            // With no rows the viewer is hidden and the P2 panel is shown instead.
            if (dt.Rows.Count == 0)
            {
                report.Visible = false;
                P2.Visible = true;
            }
            else
            {
                #region التقرير
                ReportDataSource rds = new ReportDataSource("DS", dt);
                report.LocalReport.DisplayName = "تقرير المقبوضات والمبيعات";
                report.LocalReport.DataSources.Clear();
                report.LocalReport.DataSources.Add(rds);
                report.LocalReport.EnableExternalImages = true;

                // The start and end parameters keep only the first two dash-separated parts of
                // each formatted date. If the date format has no dash, indexing sd[1] throws.
                var sd = from.Split('-');
                var sd1 = to.Split('-');

                List<ReportParameter> paramarr = new List<ReportParameter>();
                paramarr.Add(new ReportParameter("W_ReportTitle", "رسم بياني للبيع والقبض"));
                if (Functions.IsHebrew(txt_AccountStr.Text))
                    paramarr.Add(new ReportParameter("P_FontName", "Arial"));
                else
                    paramarr.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
                paramarr.Add(new ReportParameter("InvoiceStartDate", sd[0] + "-" + sd[1]));
                paramarr.Add(new ReportParameter("InvoiceEndDate", sd1[0] + "-" + sd1[1]));
                paramarr.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/cover.png"));
                paramarr.Add(new ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/footer.png"));
                // A parameter the RDLC does not accept throws here, and the catch shows the
                // message instead of crashing the form.
                try
                {
                    report.LocalReport.SetParameters(paramarr);
                    report.RefreshReport();
                    report.BringToFront();
                    report.Visible = true;
                    P2.Visible = false;
                }
                catch (Exception ee)
                {
                    // ReportViewer parameter errors usually wrap the real message in the inner
                    // exception; one without an inner exception shows its own message.
                    MessageBox.Show((ee.InnerException ?? ee).Message);
                }
                #endregion
            }
        }

        private void lbl_AccountId_TextChanged(object sender, EventArgs e)
        {
            // The type list is rebuilt from scratch every time the account id changes, so entries
            // from the previous account never remain.
            cmb_Type.Items.Clear();
            #region optionBox filling
            //optionBox filling
            Acc = new Classes.Accounts(lbl_AccountId.Text);

            // A non-empty id whose account is not active still loads, but the user sees a warning
            // panel first.
            if (lbl_AccountId.Text != "" && Acc.IsActive != 'Y') ScreenMessages.GetPanel("تحذير", "هذا الحساب تم حذفه", true);

            // Account type 2 gets the multi-account report list. Every other type gets the
            // single-account list in the else branch.
            if (Acc.AccountType == 2)
            {
                L_CurrString.Text = Functions.getLangStr("ShowInReport", langid);
                cmb_Type.Items.Add(Functions.getLangStr("Accumulate", langid));
                cmb_Type.Items.Add(Functions.getLangStr("Accumulate1", langid));
                cmb_Type.Items.Add(Functions.getLangStr("Clip", langid));
                cmb_Type.Items.Add(Functions.getLangStr("AccumulateZero", langid));
                cmb_Type.Items.Add(Functions.getLangStr("ClipZero", langid));
                cmb_Type.Items.Add(Functions.getLangStr("AccumulateDebtor", langid));
                cmb_Type.Items.Add(Functions.getLangStr("AccumulateCreditor", langid));
                cmb_Type.Items.Add(Functions.getLangStr("ClipDebtor", langid));
                cmb_Type.Items.Add(Functions.getLangStr("ClipCreditor", langid));
                cmb_Type.Items.Add(Functions.getLangStr("AccumulateZeroDebtor", langid));
                cmb_Type.Items.Add(Functions.getLangStr("AccumulateZeroCreditor", langid));
                cmb_Type.Items.Add(Functions.getLangStr("ClipZeroDebtor", langid));
                cmb_Type.Items.Add(Functions.getLangStr("ClipZeroCreditor", langid));
                cmb_Type.Items.Add(Functions.getLangStr("GraphicReport", langid));
                cmb_Type.Items.Add(Functions.getLangStr("IntervalReport", langid));
                cmb_Type.Items.Add(Functions.getLangStr("Gold", langid));
                // The commission entry appears only when the commission system is on, which moves
                // the index of every entry added after it.
                if (Commission_Sys)
                    cmb_Type.Items.Add(Functions.getLangStr("CommissionReport", langid));

                List<string> cuuu = Currency.AllCurrencyString(true);
                // One "Detailed" entry is added for each currency, after all the fixed entries.
                foreach (var curr in cuuu)
                {
                    cmb_Type.Items.Add(Functions.getLangStr("Detailed", langid) + " " + curr);
                }

                thisReportType = "General-ManyAccounts";

                cmb_Place.DataSource = Places.AllPlaces(true);
                cmb_Place.DisplayMember = "AddressString";
                cmb_Place.ValueMember = "AddressId";
                CheckPlaces.Items.Clear();
                // CheckPlaces items are added in listPlaces order, so a checked index there
                // matches the same index in listPlaces.
                listPlaces = Places.AllPlaces(false);
                foreach (Places p in listPlaces)
                    CheckPlaces.Items.Add(p.AddressString);

                // The saved default is a '|'-separated setting: part 0 is the index for this list
                // and part 1 the index for the single-account list. A value that is not a number,
                // or an index past the list, throws.
                cmb_Type.SelectedIndex = int.Parse(SystemOptions.GetVal("Report-Account-Money").Split('|')[0]);
                L_PlaceName.Visible = false; cmb_Place.Visible = false;
                L_Sort.Visible = PlaceVis; cmb_Sort.Visible = PlaceVis;
                cmb_Curr.Visible = false; L_CurrString.Visible = false;
                btn_SMSD.Visible = false;
            }
            else // Mofradat
            {
                // VisOneAccount runs before the list is built and again after the default type is
                // selected, so visibility ends up the same whatever that selection changes.
                VisOneAccount();

                L_CurrString.Text = Functions.getLangStr("ReportCurrency", langid);
                cmb_Type.Items.Add(Functions.getLangStr("Overall", langid));
                cmb_Type.Items.Add(Functions.getLangStr("Clip", langid));
                cmb_Type.Items.Add(Functions.getLangStr("Detailed1", langid));
                cmb_Type.Items.Add(Functions.getLangStr("Detailed2", langid));
                cmb_Type.Items.Add(Functions.getLangStr("Detailed3", langid));
                cmb_Type.Items.Add(Functions.getLangStr("Detailed1NHead", langid));
                cmb_Type.Items.Add(Functions.getLangStr("OverallNHead", langid));
                cmb_Type.Items.Add(Functions.getLangStr("ClipShort", langid));
                cmb_Type.Items.Add(Functions.getLangStr("DetailedShort", langid));
                cmb_Type.Items.Add(Functions.getLangStr("DetailedGold", langid));
                cmb_Type.Items.Add(Functions.getLangStr("GraphicReport", langid));
                if (Commission_Sys)
                    cmb_Type.Items.Add(Functions.getLangStr("CommissionReport", langid));
                cmb_Type.Items.Add(Functions.getLangStr("DetailedCurrency", langid));
                cmb_Type.Items.Add(Functions.getLangStr("Services", langid));
                cmb_Type.Items.Add(Functions.getLangStr("OverallDate", langid));
                cmb_Type.Items.Add(Functions.getLangStr("OverallQ", langid));

                thisReportType = "General-OneAccount";
                cmb_Curr.Items.Clear();
                cmb_Curr.Items.AddRange(Currency.AllCurrencyString(true).ToArray());

                // A nonzero default currency loads into the shared Curr field and is selected by
                // name; otherwise the first currency is selected.
                if (Acc.DefCurr != 0)
                {
                    Curr.retreiveCurrency(Acc.DefCurr);
                    cmb_Curr.SelectedItem = Curr.CurrString;
                }
                else
                    cmb_Curr.SelectedIndex = 0;

                cmb_Type.SelectedIndex = int.Parse(SystemOptions.GetVal("Report-Account-Money").Split('|')[1]);

                VisOneAccount();
                // With LastMoveDate on, the start date moves to the account's latest money-out,
                // money-in or by-hand movement. The id is escaped before it goes into the query
                // text. If there is no movement or the value cannot be parsed, the exception is
                // swallowed and the picker keeps its value.
                if (LastMoveDate)
                {
                    try
                    {
                        txt_DateFrom.Value = DateTime.Parse(Functions.GetVal1(MySQLClass.cmd1, "max(m.moneydate)", "money AS m JOIN moneydet AS mdet ON m.moneyid = mdet.moneyid", "mdet.theaccountid = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(lbl_AccountId.Text) + "' AND (m.moneytype = '" + Enums.MoneyType.MoneyOut + "' OR m.moneytype = '" + Enums.MoneyType.MoneyIn + "' OR m.moneytype = '" + Enums.MoneyType.ByHand + "')", true));
                    }
                    catch
                    {

                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Sets the controls for one account: currency choice visible, place, sort and SMS controls
        /// hidden.
        /// </summary>
        void VisOneAccount()
        {
            cmb_Curr.Visible = true;
            L_CurrString.Visible = true;
            L_PlaceName.Visible = false; cmb_Place.Visible = false;
            L_Sort.Visible = false; cmb_Sort.Visible = false;
            btn_SMSD.Visible = false;
        }
        #endregion
    }
}
