/*
 * Builds an account statement report for the account picked in the text box and the range set in
 * the two date pickers. The constructor styles the panels, defaults the range to one month back up
 * to GlobalVars.NowDate, and attaches an A_Searcher to the account box and id label.
 * btn_Show_Click turns the label's id and the dates into a table from Money.RetreiveDTLessons,
 * totals it, and binds it to the ReportViewer, or shows panel P2 when no rows return. The hidden
 * print button and the zero-hiding checkbox both rerun that same method.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SelveLor.Style;
using Microsoft.Reporting.WinForms;
using System.Data;
using SelveLor.Welcome.Globals;
using SelveLor.Classes;
using SelveLor.Itqan2024;
using SelveLor.Orders;
using MySql.Data.MySqlClient;

namespace SelveLor.Money.MLessons
{
    public partial class AccMoney : Form
    {

        public AccMoney()
        {
            InitializeComponent();
            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.PanelBackground(P2, 1, 4);
            ControlsStyle.DateTimePicker_LangProblem(dateTimePicker1, "StartDate");
            ControlsStyle.DateTimePicker_LangProblem(dateTimePicker2, "EndDate");
            label4.Font = ControlsStyle.coconFont[12];
            dateTimePicker1.Value = GlobalVars.NowDate.AddMonths(-1);
            dateTimePicker2.Value = GlobalVars.NowDate;
            // The searcher is created only for its effect on these controls; no reference to it is
            // kept.
            new A_Searcher(P1, PP, txt_AccountStr, lbl_AccountId, lbl_AccountId, txt_AccountStr, "AccountParent", 4, 4, 0, false, false, true, false, null, null, null, null);
        }

        private void btn_Show_Click(object sender, EventArgs e)
        {
            // The id label, not the typed text, decides whether an account was chosen, so typed
            // text alone is refused with a status message.
            if (string.IsNullOrWhiteSpace(lbl_AccountId.Text))
            {
                ControlsStyle.StatusBarStyle(PP, "أدخل اسم الحساب", true, 20, 850, 60, 488, 2000, false, null, true);
                txt_AccountStr.Focus();
                return;
            }
            btn_Show.Focus();
            String startDate = dateTimePicker1.Value.Date.ToString(GlobalVars.DateOnlyFormat), endDate = dateTimePicker2.Value.Date.ToString(GlobalVars.DateOnlyFormat);


            // Dates are compared before swapping the strings, so the query and the report
            // parameters always get the earlier date as start.
            if (dateTimePicker1.Value.Date > dateTimePicker2.Value.Date)
            {
                String temp = startDate;
                startDate = endDate;
                endDate = temp;
            }

            P2.Visible = false;
            report.Visible = true;
            ReportParameter[] parameters;

            // Reset clears the viewer's earlier state, including the designer's embedded report,
            // before the lessons report is set.
            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Lessons_AccMoneyReport.rdlc";
            System.Data.DataTable dt = SelveLor.Classes.Money.RetreiveDTLessons(lbl_AccountId.Text, startDate, endDate, CHKZERO.Checked);
            if (dt.Rows.Count == 0)
            {
                report.Visible = false;
                P2.Visible = true;
                return;
            }
            double sumIn = 0, sumOut = 0;
            // Sums C5 and C6 and rewrites each C7 as formatted text; a non-numeric cell makes
            // double.Parse throw. Example: C5 values 100 and 50, C6 values 30 and 0 give sumIn
            // 150, sumOut 30, and D_SumAll from TotalFormat(120, "0.0").
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                sumIn += double.Parse(dt.Rows[i]["C5"].ToString());
                sumOut += double.Parse(dt.Rows[i]["C6"].ToString());
                dt.Rows[i]["C7"] = SelveLor.Classes.Money.TotalFormat(double.Parse(dt.Rows[i]["C7"].ToString()),"0.0");
            }
            ReportDataSource reportDataSource = new ReportDataSource();
            reportDataSource.Name = "DS"; //Name of the report dataset in our .RDLC file
            reportDataSource.Value = dt;
            report.LocalReport.DisplayName = "كشف حساب - " + txt_AccountStr.Text;
            report.LocalReport.DataSources.Clear();

            report.LocalReport.DataSources.Add(reportDataSource);
            // Needed so the report can load the cover and footer images from the URL parameters
            // built below from the files host and HTTP port.
            report.LocalReport.EnableExternalImages = true;
            parameters = new ReportParameter[] {
            new ReportParameter("D_StartDate",startDate),
            new ReportParameter("D_EndDate",endDate),
            new ReportParameter("D_AccountString",txt_AccountStr.Text),
            new ReportParameter("W_ReportTitle","كشف حساب"),
            new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()),
            new ReportParameter("P_Image1URL","http://"+SelveLor.Classes.Database.GlobalVars.filesHost+":"+SelveLor.Global.Vars.HTTPPORT+"/cover.png"),
            new ReportParameter("P_Image2URL","http://"+SelveLor.Classes.Database.GlobalVars.filesHost+":"+SelveLor.Global.Vars.HTTPPORT+"/footer.png"),
            new ReportParameter("D_SumIn", sumIn.ToString("0.0")),
            new ReportParameter("D_SumOut", sumOut.ToString("0.0")),
            new ReportParameter("D_SumAll", SelveLor.Classes.Money.TotalFormat(sumIn- sumOut,"0.0")),
            };

            this.report.LocalReport.SetParameters(parameters);
            report.RefreshReport();
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            // Leaving closes this tab through the home form rather than closing the form itself.
            SelveLor.Welcome.StartForm.myHome.TabClose(false, null);
        }

      
        /// <summary>
        /// Set false after the first paint, so focus moves to the account box only once.
        /// </summary>
        bool load = true;
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (load)
            {
                txt_AccountStr.Focus();
                load = false;
            }
        }

        private void CHKZERO_CheckedChanged(object sender, EventArgs e)
        {
            // The handler ignores its arguments, so nulls are fine; with no account chosen this
            // shows the status message instead.
            btn_Show_Click(null, null);
        }
    }
}
