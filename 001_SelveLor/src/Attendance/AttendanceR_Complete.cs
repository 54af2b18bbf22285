using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Attendance
{
    /// <summary>
    /// The report of the complete attendance days: for each employee of the accounts given (all
    /// employees when none), in the period, his days of punches, how many are complete, and the
    /// dates of those that are not (AttendanceView's days); shown in the report viewer.
    /// </summary>
    public class AttendanceR_Complete : Style.PlainScreen
    {
        readonly List<string> employees;
        readonly DateTimePicker dtp_From = new DateTimePicker { Name = "dtp_From" }, dtp_To = new DateTimePicker { Name = "dtp_To" };
        readonly Microsoft.Reporting.WinForms.ReportViewer report = new Microsoft.Reporting.WinForms.ReportViewer { Name = "report" };

        public AttendanceR_Complete(DateTime from, DateTime to, List<Classes.Accounts> accounts) : base("تقرير اكتمال الدوام", 1)
        {
            BackButton();
            employees = (accounts ?? new List<Classes.Accounts>()).Select(a => a.EmployeeId).Where(e => e != "" && e != "0").ToList();
            dtp_From.Value = from;
            dtp_To.Value = to;
            Field("من", dtp_From);
            Field("إلى", dtp_To);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, () => ShowReport());
            dgv.Visible = false;
            report.Bounds = dgv.Bounds;
            PP.Controls.Add(report);
            ShowReport();
        }

        void ShowReport()
        {
            var rows = new DataTable();
            foreach (string c in new[] { "C1", "C2", "C3", "C4", "C5" }) rows.Columns.Add(c);
            foreach (var employee in AttendanceView.Days("", dtp_From.Value.Date, dtp_To.Value.Date).Rows.Cast<DataRow>()
                .Where(r => employees.Count == 0 || employees.Contains(r[0].ToString())).GroupBy(r => r[0].ToString()))
                rows.Rows.Add(employee.Key, employee.First()[1], employee.Count(), employee.Count(r => r["مكتمل"].ToString() == "Y"),
                    string.Join(", ", employee.Where(r => r["مكتمل"].ToString() != "Y").Select(r => r["التاريخ"])));
            report.LocalReport.DataSources.Clear();
            report.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DS", rows));
            report.RefreshReport();
        }
    }
}
