/*
 * Builds an account money summary report for one user over a date range. The constructor styles
 * the form, sets up a user search over the text box and id label, and sets the start date one
 * month back. The Print handler orders the two dates and reads the user's default money box
 * balance and the per-type summary rows. It formats them into a two-column table, adds their
 * signed sum as a total, and binds everything to an embedded RDLC report with font, title and
 * image parameters.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace SelveLor.Money 
{
    public partial class AccountMoneySummary : Form
    {
        /// <summary>
        /// Guards the one-time focus in PP_Paint, so later repaints do not pull focus back to the
        /// user box.
        /// </summary>
        bool firsttime = true;
        public AccountMoneySummary()
        {
            InitializeComponent();

            PP.BackColor = ControlsStyle.getColor(0, 0);

            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.DateTimePicker_LangProblem(txt_DateFrom, "Date");
            ControlsStyle.DateTimePicker_LangProblem(txt_DateTo, "Date");
            // The searcher is built with P1, PP, txt_UserStr and lbl_UserId and is not kept;
            // btn_Print_Click later reads lbl_UserId.Text as the user key.
            var user_SW = new A_Searcher(P1, PP, this.txt_UserStr, this.lbl_UserId, this.lbl_UserId, this.txt_UserStr, "User", 4, 4, 0, false, false, true, false);

            // Moves only the start picker back one month from its current value, so the default
            // range ends at the To picker's value.
            txt_DateFrom.Value = txt_DateFrom.Value.AddMonths(-1);


            txt_UserStr.Focus();
        }
        private void btn_Print_Click(object sender, EventArgs e)
        {

            string FromDate, ToDate;
            // If From is later than To, the two values are swapped, so the queries always get an
            // ascending range.
            if (this.txt_DateFrom.Value <= this.txt_DateTo.Value)
            {
                FromDate = this.txt_DateFrom.Value.ToString(GlobalVars.DateOnlyFormat);
                ToDate = this.txt_DateTo.Value.ToString(GlobalVars.DateOnlyFormat);
            }
            else
            {
                FromDate = this.txt_DateTo.Value.ToString(GlobalVars.DateOnlyFormat);
                ToDate = this.txt_DateFrom.Value.ToString(GlobalVars.DateOnlyFormat);
            }





            // Maps the summary's type codes to Arabic row labels; a code not in the map is shown
            // as it is.
            Dictionary<string, string> Types_dic = new Dictionary<string, string>()
            {
                {"MoneyIn"   ,"سندات قبض"},
                {"MoneyOut"  ,"سندات صرف"},
                {"Invoice_S" ,"فواتير بيع"},
                {"Invoice_B" ,"فواتير شراء"},
                {"Invoice_RS","فواتير م. بيع"},
                {"Invoice_RB","فواتير م. شراء"},

            };



            double Total = 0;

            // Report rows are plain strings: C1 holds the label and C2 the amount already
            // formatted by TotalFormat, and the table is bound as data source "DS".
            System.Data.DataTable dt = new System.Data.DataTable();

            dt.Columns.Add("C1");
            dt.Columns.Add("C2");


            Classes.Accounts DefaultMoneyBox = new Classes.Accounts(Users.retriveDefMoneyBox(this.lbl_UserId.Text));

            var current_Money = SelveLor.Classes.MoneyDet.getPosAndNegMoney(DefaultMoneyBox.AccountId, FromDate, ToDate);
            // The box balance keeps its sign, so a net payout renders with "-" and reduces
            // Total. Example: in 100, out 250 gives -150.
            double sum1 = double.Parse(current_Money[0]) - double.Parse(current_Money[1]);
            dt.Rows.Add(DefaultMoneyBox.AccountString, TotalFormat(sum1, "0.0"));

            Total += sum1;


            // Each row is read with column 0 as a type code and column 1 as a signed number that
            // double.Parse must accept.
            System.Data.DataTable newDT = Classes.Money.MoneySummaryTable(FromDate, ToDate, lbl_UserId.Text);



            #region fillTable

            for (int i = 0; i < newDT.Rows.Count; i++)
            {
                // Total adds the signed box balance to each summary row's raw signed amount, so the
                // grand total and the individual row signs are on the same basis.
                Total += double.Parse(newDT.Rows[i][1].ToString());

                string type = Types_dic.ContainsKey(newDT.Rows[i][0].ToString()) ? Types_dic[newDT.Rows[i][0].ToString()] : newDT.Rows[i][0].ToString();

                dt.Rows.Add(type, TotalFormat(double.Parse(newDT.Rows[i][1].ToString()), "0.0"));
            }
            #endregion



            #region litReport
            // Reset comes before swapping the embedded resource, so this report replaces the
            // designer's Account_Money_Report definition.
            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.AccountMoneySummary.rdlc";
            report.Visible = true;
            report.BringToFront();
            report.LocalReport.DisplayName = "";


            report.ZoomMode = ZoomMode.PageWidth;
            report.LocalReport.EnableExternalImages = true;

            // Report Variabls
            ReportVariables RepVar = null;
            // The variables key is the third dot-separated segment of the resource name. For
            // "SelveLor.Reports.AccountMoneySummary.rdlc" that is "AccountMoneySummary", so
            // renaming the resource path shifts the key.
            if (report.LocalReport.ReportEmbeddedResource != null)
                RepVar = ReportVariables.GetReportVariables(report.LocalReport.ReportEmbeddedResource.Split('.')[2]);

            else
                RepVar = ReportVariables.GetReportVariables(Path.GetFileName(report.LocalReport.ReportPath).Split('.')[0]);


            var parameter = new List<ReportParameter>();

            // A configured font option wins; when it is blank or missing, the first style font's
            // family name is used.
            string font = Classes.Database.SystemOptions.GetVal("Account-Money-Font-Report");
            if (string.IsNullOrWhiteSpace(font)) font = ControlsStyle.coconFont[0].FontFamily.Name.ToString(); // default font for the report

            // Text in the user box that passes the Hebrew check switches the report font to Arial,
            // ignoring the configured font.
            if (Global.Functions.IsHebrew(txt_UserStr.Text))
                parameter.Add(new ReportParameter("P_FontName", "Arial"));
            else
                parameter.Add(new ReportParameter("P_FontName", font));

            parameter.Add(new ReportParameter("W_ReportTitle", "ملخص كشف حساب"));
            // Image URLs come from the files host and HTTP port; an empty Cover or Footer name
            // falls back to cover.png or footer.png.
            parameter.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + SelveLor.Global.Vars.HTTPPORT + "/" + (RepVar.Cover.Equals("") ? "cover.png" : RepVar.Cover)));
            parameter.Add(new ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + SelveLor.Global.Vars.HTTPPORT + "/" + (RepVar.Footer.Equals("") ? "footer.png" : RepVar.Footer)));
            parameter.Add(new ReportParameter("D_AccountString", txt_UserStr.Text));
            parameter.Add(new ReportParameter("D_StartDate", FromDate));
            parameter.Add(new ReportParameter("D_EndDate", ToDate));
            parameter.Add(new ReportParameter("total", TotalFormat(Total)));

            ReportDataSource Source = new ReportDataSource("DS", dt);

            // Clearing first leaves "DS" as the only data source when Print is clicked again.
            report.LocalReport.DataSources.Clear();

            report.LocalReport.DataSources.Add(Source);
            report.LocalReport.SetParameters(parameter);

            report.RefreshReport();
            #endregion
        }


        /// <summary>
        /// Puts the sign after the absolute value: 12.5 gives "12.5  +", -3 gives "3.0  -", and
        /// exactly 0 gives the format string with three spaces. Rounding happens after the sign
        /// test, so 0.01 gives "0.0  +".
        /// </summary>
        string TotalFormat(double val, string DecPlaces = "0.0")
        {
            if (val > 0)
                return val.ToString(DecPlaces) + "  +";

            else if (val < 0)
                return Math.Abs(val).ToString(DecPlaces) + "  -";

            else
                return DecPlaces + "   ";
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            // Closes the hosting tab through the home form instead of closing this form.
            Welcome.StartForm.myHome.TabClose();
        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            
            // Focus set in the constructor can fail before the form is shown, so it is tried again
            // on the first paint.
            if (firsttime)
            {
                firsttime = false;
                txt_UserStr.Focus();
            }
        }
    }
}
