/*
 * Shows the attendance results in a report viewer instead of the inherited grid. The constructor
 * puts the viewer on the grid's bounds and hides the grid. Each LoadRows rebinds the viewer's rows
 * and its From and To dates, then redraws it.
 */
namespace SelveLor.Attendance
{
    /// <summary>The results of the attendance days (AttendanceViewResults) printed: shown in the report viewer.</summary>
    public class AttendanceViewReport : AttendanceViewResults
    {
        readonly Microsoft.Reporting.WinForms.ReportViewer report = new Microsoft.Reporting.WinForms.ReportViewer { Name = "report" };

        public AttendanceViewReport() : base("تقرير الدوام")
        {
            report.Bounds = dgv.Bounds;
            dgv.Visible = false;
            PP.Controls.Add(report);
        }

        protected override void LoadRows()
        {
            // Cleared first so that each reload keeps a single DS source instead of adding another
            // one.
            report.LocalReport.DataSources.Clear();
            report.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DS", Results(Selected(cmb_Employee), dtp_From.Value.Date, dtp_To.Value.Date)));
            report.LocalReport.SetParameters(new[] { new Microsoft.Reporting.WinForms.ReportParameter("From", dtp_From.Value.ToString("yyyy-MM-dd")),
                new Microsoft.Reporting.WinForms.ReportParameter("To", dtp_To.Value.ToString("yyyy-MM-dd")) });
            report.RefreshReport();
        }
    }
}
