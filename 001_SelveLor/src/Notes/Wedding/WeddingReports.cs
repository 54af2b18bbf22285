/*
 * Six report buttons each fetch one or more DataTables from data helpers, mostly using the two
 * date pickers as a range, and render them into the single shared ReportViewer through an embedded
 * RDLC file. The viewer starts hidden; showing a report hides the header label, and the back
 * button first hides the viewer again and only closes the tab when no report is shown. Each report
 * handler follows the same order: fetch data, stop with a status-bar message if there are no rows,
 * reset the viewer, load the embedded report, lay it over P1, bind data sources by name, set
 * parameters, then refresh. The constructor decides which report buttons are visible from a stored
 * option string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using SelveLor.Classes;
using SelveLor.Style;
using Microsoft.Reporting.WinForms;

namespace SelveLor.Notes.Wedding
{
    public partial class WeddingReports : Form
    {
        #region Controls

        public Panel PP;
        /// <summary>
        /// The one ReportViewer reused by every report handler; the designer creates it hidden and
        /// each handler repositions and resizes it over P1 before showing it.
        /// </summary>
        ReportViewer report;
        Style.CustomButton btn_Back;
        Label LLL;
        public Panel P1;
        Label label6;
        Label label1;
        DateTimePicker date1;
        DateTimePicker date2;
        Button btn_Report1;
        Button btn_Report2;
        Button btn_Report3;
        Button btn_Report4;
        Button btn_Report5;
        Button btn_Report6;
        System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        #endregion

        #region Initializing

        public WeddingReports()
        {
            // Must run first, because every styling call below touches controls that
            // InitializeComponent creates.
            InitializeComponent();

            #region Style initialization

            this.PP.BackColor = SelveLor.Style.ControlsStyle.getColor(0, 0);

            SelveLor.Style.ControlsStyle.PanelBackground(this.P1,1, 4);
            SelveLor.Style.ControlsStyle.PanelBackground(this.flowLayoutPanel1,1, 4);
            SelveLor.Style.ControlsStyle.DateTimePicker_LangProblem(date1, "Date");
            SelveLor.Style.ControlsStyle.DateTimePicker_LangProblem(date2, "Date");

            // Chained assignment sets ForeColor to white on buttons one to five, and color_btn
            // receives the same value.
            Color color_btn = btn_Report1.ForeColor = btn_Report2.ForeColor = btn_Report3.ForeColor = btn_Report4.ForeColor = btn_Report5.ForeColor = Color.White;
            
            #endregion
            // The option is split on '-' and control i in the flow panel is visible only when part
            // i is "Y". The flow panel holds the buttons in designer order, Report1 to Report6, so
            // "Y-N-Y-Y-Y-Y" hides only the second button. If the lookup or split throws, or the
            // string has fewer parts than there are controls, the empty catch stops the loop and
            // the controls not yet reached keep their designer visibility.
            try
            {
                string[] spltx = Classes.Database.SystemOptions.GetVal("Wedding-Report-Visibility").Split('-');
                for (int i = 0; i < flowLayoutPanel1.Controls.Count; i++)
                { flowLayoutPanel1.Controls[i].Visible = spltx[i] == "Y"; }
            }
            catch
            { }

            // LLL overlaps the top edge of P1, so it is raised above it before the header style is
            // applied.
            this.LLL.BringToFront();
            ControlsStyle.HeaderLabelStyle(LLL, P1);
        }
        #endregion
        #region Print form
        /// <summary>
        /// Two-level back: first return from an open report to the button panel, and only on a
        /// second press close the tab.
        /// </summary>
        void btn_Back_Click(object sender, EventArgs e)
        {
            if (report.Visible)
            {
                report.Visible = false;
                LLL.Visible = true;
            }
            else
                StartForm.myHome.TabClose();
        }

        /// <summary>
        /// Daily report: queries 0 and 1 are called with empty date strings, while queries 2 and 3
        /// receive the chosen range. The report is built when at least one of the four tables has
        /// rows.
        /// </summary>
        void btn_Report1_Click(object sender, EventArgs e)
        {
            string D1 = date1.Value.ToString(GlobalVars.DateOnlyFormat);
            string D2 = date2.Value.ToString(GlobalVars.DateOnlyFormat);
            DataTable DT1 = SelveLor.Classes.Notes.getNotesReport(0, "", "");
            DataTable DT2 = SelveLor.Classes.Notes.getNotesReport(1, "", "");
            DataTable DT3 = SelveLor.Classes.Notes.getNotesReport(2, D1, D2);
            DataTable DT4 = SelveLor.Classes.Notes.getNotesReport(3, D1, D2);

            if (DT1.Rows.Count == 0 && DT2.Rows.Count == 0 && DT3.Rows.Count == 0 && DT4.Rows.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true);
                return;
            }

            report.Visible = true;
            LLL.Visible = false;

            report.BringToFront();
            // Reset clears the definition and state of any previously shown report, so a different
            // embedded resource, data sources and parameters can be loaded into the same viewer.
            report.Reset();

            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Wedding_A4_New_Report.rdlc";
            report.Left = P1.Left;
            report.Top = P1.Top;
            report.Width = P1.Width;
            report.Height = 455;

            report.LocalReport.DisplayName = "التقرير اليومي للتأجير";
            report.LocalReport.EnableExternalImages = true;

            List<ReportParameter> param = new List<ReportParameter>();
            // Each parameter passed here must be declared in the RDLC, because
            // LocalReport.SetParameters throws for an undeclared name.
            param.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            param.Add(new ReportParameter("W_ReportTitle", "التقرير اليومي للتأجير"));

            report.LocalReport.DataSources.Clear();
            // The names DS to DS3 must match the dataset names inside the RDLC; each name is bound
            // to one of the four query results in order.
            report.LocalReport.DataSources.Add(new ReportDataSource("DS", DT1));
            report.LocalReport.DataSources.Add(new ReportDataSource("DS1", DT2));
            report.LocalReport.DataSources.Add(new ReportDataSource("DS2", DT3));
            report.LocalReport.DataSources.Add(new ReportDataSource("DS3", DT4));
            report.LocalReport.SetParameters(param);
            report.RefreshReport();
        }

        /// <summary>
        /// The grouping below assumes rows with equal C2 values are consecutive, so the query
        /// result should already be ordered by C2.
        /// </summary>
        void btn_Report2_Click(object sender, EventArgs e)
        {
            string D1 = date1.Value.ToString(GlobalVars.DateOnlyFormat);
            string D2 = date2.Value.ToString(GlobalVars.DateOnlyFormat);
            DataTable DT = SelveLor.Classes.Notes.getNotesReport(4, D1, D2);

            if (DT.Rows.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true);
                return;
            }

            string cat = "";
            int catid = 1, itemid = 1;
            // The loop rewrites DT in place and reads DT.Rows.Count again on every pass, so the
            // bound grows as rows are inserted. When C2 changes, itemid resets to 1. Every group
            // after the first increments catid and gets a blank spacer row, and then a header row
            // with C1 set to the name and C5 set to catid is inserted. i is moved past each
            // inserted row so that DT.Rows[i] is again the data row. Example: C2 values A, A, B
            // become header A "1", "1.1", "1.2", blank, header B "2", "2.1". A first row whose C2
            // is empty matches the initial cat and gets no header.
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                if (cat != DT.Rows[i]["C2"].ToString())
                {
                    itemid = 1;
                    cat = DT.Rows[i]["C2"].ToString();
                    if (i != 0)
                    {
                        catid += 1;
                        DT.Rows.InsertAt(DT.NewRow(), i);
                        i++;
                    }
                    DataRow r = DT.NewRow();
                    r["C1"] = cat;
                    r["C5"] = catid.ToString();
                    DT.Rows.InsertAt(r, i);
                    i++;
                }
                DT.Rows[i]["C5"] = (catid.ToString() + "." + itemid++.ToString()).ToString();
            }

            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Wedding_A4_New1_Report.rdlc";
            report.Left = P1.Left;
            report.Top = P1.Top;
            report.Width = P1.Width;
            report.Height = 455;
            report.Visible = true;
            LLL.Visible = false;
            report.BringToFront();

            report.LocalReport.DisplayName = "تقرير الإيجار حسب رقم البدلة";
            report.LocalReport.EnableExternalImages = true;

            List<ReportParameter> param = new List<ReportParameter>();
            param.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            param.Add(new ReportParameter("W_ReportTitle", "تقرير الإيجار حسب رقم البدلة"));

            report.LocalReport.DataSources.Clear();
            DataTable dsDT1 = new DataTable();
            DataTable dsDT2 = new DataTable();
            DataTable dsDT3 = new DataTable();
            report.LocalReport.DataSources.Add(new ReportDataSource("DS", DT));
            // This RDLC also has datasets DS1 to DS3, so they are bound to empty tables.
            report.LocalReport.DataSources.Add(new ReportDataSource("DS1", dsDT1));
            report.LocalReport.DataSources.Add(new ReportDataSource("DS2", dsDT2));
            report.LocalReport.DataSources.Add(new ReportDataSource("DS3", dsDT3));
            report.LocalReport.SetParameters(param);
            report.RefreshReport();
        }

        void btn_Report3_Click(object sender, EventArgs e)
        {
            // An empty or whitespace answer, including a cancelled prompt, ends the handler with a
            // cancellation message before any query runs.
            string Pload = ScreenMessages.GetPanelEditText("أدخل اسم الصنف", true, true, "موافق", "إلغاء", "ItemParent2");
            if (string.IsNullOrWhiteSpace(Pload))
            {
                ControlsStyle.StatusBarStyle(PP, "تم الالغاء", true);
                return;
            }

            string D1 = date1.Value.ToString(GlobalVars.DateOnlyFormat);
            string D2 = date2.Value.ToString(GlobalVars.DateOnlyFormat);
            DataTable TDT = SelveLor.Classes.Notes.getUnRentedNotesReport(D1, D2, Pload);

            if (TDT.Rows.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true);
                return;
            }

            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Wedding_A4_New2_Report.rdlc";
            report.Left = P1.Left;
            report.Top = P1.Top;
            report.Width = P1.Width;
            report.Height = 455;
            report.Visible = true;
            LLL.Visible = false;
            report.BringToFront();

            report.LocalReport.DisplayName = "بدلات غير مؤجرة";
            report.LocalReport.EnableExternalImages = true;

            List<ReportParameter> param = new List<ReportParameter>();
            param.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            // The title carries both dates, so the printed page shows the range that the entered
            // name was checked against.
            param.Add(new ReportParameter("W_ReportTitle", "بدلات غير مؤجرة  " + D1 + "  " + D2));

            report.LocalReport.DataSources.Clear();
            DataTable dsDT1 = new DataTable();
            DataTable dsDT2 = new DataTable();
            DataTable dsDT3 = new DataTable();
            report.LocalReport.DataSources.Add(new ReportDataSource("DS", TDT));
            report.LocalReport.SetParameters(param);
            report.RefreshReport();
        }

        void btn_Report4_Click(object sender, EventArgs e)
        {
            string D1 = date1.Value.ToString(GlobalVars.DateOnlyFormat);
            // This account report uses only the start date; date2 is ignored.
            DataTable TDT = Classes.Accounts.WeddingAccDT(D1);

            if (TDT.Rows.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true);
                return;
            }

            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Wedding_A4_New3_Report.rdlc";
            report.Left = P1.Left;
            report.Top = P1.Top;
            report.Width = P1.Width;
            report.Height = 455;
            report.Visible = true;
            LLL.Visible = false;
            report.BringToFront();

            // The display name and title come from the button's own text, so renaming the button
            // changes the printed title.
            report.LocalReport.DisplayName = btn_Report4.Text;
            report.LocalReport.EnableExternalImages = true;

            List<ReportParameter> param = new List<ReportParameter>();
            param.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            param.Add(new ReportParameter("W_ReportTitle", btn_Report4.Text + " " + D1));

            report.LocalReport.DataSources.Clear();
            report.LocalReport.DataSources.Add(new ReportDataSource("DS", TDT));

            report.LocalReport.SetParameters(param);
            report.RefreshReport();
        }

        void btn_Report5_Click(object sender, EventArgs e)
        {
            string D1 = date1.Value.ToString(GlobalVars.DateOnlyFormat);
            string D2 = date2.Value.ToString(GlobalVars.DateOnlyFormat);
            // Summary report: the same range is passed to five sections, numbered 0 to 4, that are
            // bound to DS to DS4 below, and the report is built when any one of them has rows.
            DataTable DT1 = SelveLor.Classes.Notes.getNotesReport5(0, D1, D2);
            DataTable DT2 = SelveLor.Classes.Notes.getNotesReport5(1, D1, D2);
            DataTable DT3 = SelveLor.Classes.Notes.getNotesReport5(2, D1, D2);
            DataTable DT4 = SelveLor.Classes.Notes.getNotesReport5(3, D1, D2);
            DataTable DT5 = SelveLor.Classes.Notes.getNotesReport5(4, D1, D2);

            if (DT1.Rows.Count == 0 && DT2.Rows.Count == 0 && DT3.Rows.Count == 0 && DT4.Rows.Count == 0 && DT5.Rows.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true);
                return;
            }

            report.Visible = true;
            LLL.Visible = false;

            report.BringToFront();
            report.Reset();

            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Wedding_R5_Report.rdlc";
            report.Left = P1.Left;
            report.Top = P1.Top;
            report.Width = P1.Width;
            report.Height = 455;

            report.LocalReport.DisplayName = "تقرير ملخص";
            report.LocalReport.EnableExternalImages = true;

            List<ReportParameter> param = new List<ReportParameter>();
            param.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            param.Add(new ReportParameter("W_ReportTitle", "تقرير ملخص"));

            report.LocalReport.DataSources.Clear();
            report.LocalReport.DataSources.Add(new ReportDataSource("DS", DT1));
            report.LocalReport.DataSources.Add(new ReportDataSource("DS1", DT2));
            report.LocalReport.DataSources.Add(new ReportDataSource("DS2", DT3));
            report.LocalReport.DataSources.Add(new ReportDataSource("DS3", DT4));
            report.LocalReport.DataSources.Add(new ReportDataSource("DS4", DT5));
            report.LocalReport.SetParameters(param);
            report.RefreshReport();
        }

        void btn_Report6_Click(object sender, EventArgs e)
        {
            string D1 = date1.Value.ToString(GlobalVars.DateOnlyFormat);
            string D2 = date2.Value.ToString(GlobalVars.DateOnlyFormat);
            DataTable DT = SelveLor.Classes.Notes.AllNotesMoney(D1, D2);

            if (DT.Rows.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true);
                return;
            }

            Dictionary<string, List<string[]>> dd = null;
            string NI = "";
            // Builds one condition for each row from its noteid and accountid, joined by OR; for
            // two rows the text is "(n.noteid = '5' AND acc.accountId = '9') OR (...) OR ".
            foreach (DataRow d in DT.Rows)
                NI += string.Format(" (n.noteid = '{0}' AND acc.accountId = '{1}') OR ", d["noteid"], d["accountid"]);
            double T1 = 0, T2 = 0;
            if (!string.IsNullOrWhiteSpace(NI))
            {
                // Dropping the last three characters removes the trailing "OR " and leaves a
                // space. The whole condition is then wrapped in parentheses and limited to money
                // dates within D1 to D2.
                NI = NI.Substring(0, NI.Length - 3);
                NI = " (" + NI + ") AND DATE(m.moneydate) BETWEEN DATE('" + D1 + "') AND DATE('" + D2 + "') ";
                dd = SelveLor.Classes.Notes.getNotesDof3a(NI);
                // The loop runs backwards from the last original row, so rows appended by
                // DT.Rows.Add land past the starting index and are never revisited. T1 sums C5 of
                // the original rows only, and T2 sums element 6 of every appended payment array.
                for (int i = DT.Rows.Count - 1; i >= 0; i--)
                {
                    DataRow d1 = DT.Rows[i];
                    // double.Parse uses the current culture, so the decimal separator in C5 and in
                    // element 6 must follow it.
                    T1 += double.Parse(d1["C5"].ToString());

                    if (dd.ContainsKey(d1["noteid"].ToString()))
                        foreach (string[] d2 in dd[d1["noteid"].ToString()])
                        {
                            T2 += double.Parse(d2[6]);
                            // The string array is passed as the row's item array, so its values
                            // fill the columns by position and must match DT's column order and
                            // count.
                            DT.Rows.Add(d2);
                        }

                }
            }

            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Wedding_A4_New4_Report.rdlc";
            // Unlike the other handlers, this one takes P1's full location and size instead of a
            // fixed height of 455.
            report.Location = P1.Location;
            report.Size = P1.Size;
            report.Visible = true;
            LLL.Visible = false;
            report.BringToFront();

            report.LocalReport.DisplayName = btn_Report4.Text;
            report.LocalReport.EnableExternalImages = true;

            List<ReportParameter> param = new List<ReportParameter>();
            param.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            param.Add(new ReportParameter("W_ReportTitle", btn_Report4.Text + " من " + D1 + " الى " + D2));
            // Totals are formatted to one decimal place; for example, 1234.56 is passed as
            // "1234.6".
            param.Add(new ReportParameter("total", T1.ToString("0.0")));
            param.Add(new ReportParameter("totalIn", T2.ToString("0.0")));

            report.LocalReport.DataSources.Clear();
            report.LocalReport.DataSources.Add(new ReportDataSource("DS", DT));
            report.LocalReport.SetParameters(param);
            report.RefreshReport();
        }

        #endregion
    }
}
