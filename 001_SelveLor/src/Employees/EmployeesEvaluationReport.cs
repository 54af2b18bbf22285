/*
 * Builds a report screen on PlainScreen where the project, employee, criterion and month lists
 * decide which EmployeesEvaluationResults call fills a three-column table. That table goes to the
 * report viewer as data source "DS", with the month range and the criterion as report parameters.
 * The show button is the only way into ShowReport, and each run rebuilds the table and the data
 * sources from scratch.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Employees
{
    /// <summary>
    /// The report of the employees' evaluation (Classes.EmployeesEvaluationResults), of a project
    /// and an employee or all: their results of a month, or their marks of the month on one
    /// criterion, or with an end month the average of their results over the months between;
    /// shown in the report viewer.
    /// </summary>
    public class EmployeesEvaluationReport : Style.PlainScreen
    {
        /// <summary>
        /// Each month list holds an empty entry at index 0 followed by "1" to "12", so its
        /// SelectedIndex equals the month number it shows; cmb_EndMonth stays on the empty entry
        /// until an end month is picked.
        /// </summary>
        readonly ComboBox cmb_Employee = EmployeeList(true), cmb_Project, cmb_Par, cmb_Month = Months("cmb_Month"), cmb_EndMonth = Months("cmb_EndMonth");
        readonly Microsoft.Reporting.WinForms.ReportViewer report = new Microsoft.Reporting.WinForms.ReportViewer { Name = "report" };

        static ComboBox Months(string name)
        {
            var months = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList };
            months.Items.AddRange(new object[] { "" }.Concat(Enumerable.Range(1, 12).Select(m => (object)m.ToString())).ToArray());
            months.SelectedIndex = 0;
            return months;
        }

        public EmployeesEvaluationReport() : base("تقرير تقييم الموظفين", 2)
        {
            BackButton();
            DataTable projects = Table("SELECT '' AS ProjectId, 'الكل' AS ProjectString UNION ALL SELECT ProjectId, ProjectString FROM projects WHERE IFNULL(isActive, 'Y') <> 'N';");
            cmb_Project = List("cmb_Project", projects);
            cmb_Par = List("cmb_Par", Table("SELECT '' AS ParId, 'النتيجة' AS ParString UNION ALL SELECT ParId, ParString FROM employeesevaluationpar WHERE isActive = 'Y';"));
            // Because index equals month number, this selects the current month, e.g. index 3 in
            // March.
            cmb_Month.SelectedIndex = DateTime.Today.Month;
            Field("المشروع", cmb_Project);
            Field("الموظف", cmb_Employee);
            Field("المعيار", cmb_Par);
            Field("الشهر", cmb_Month);
            Field("إلى الشهر", cmb_EndMonth);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, () => ShowReport());
            dgv.Visible = false;
            // The viewer takes the grid's place: the grid is hidden and the viewer gets the grid's
            // bounds.
            report.Bounds = dgv.Bounds;
            PP.Controls.Add(report);
        }

        void ShowReport()
        {
            var rows = new DataTable();
            foreach (string c in new[] { "C1", "C2", "C3" }) rows.Columns.Add(c);
            string month = cmb_Month.SelectedItem.ToString();
            // A range needs both an end month and a start month. The month's results are fetched
            // first, then GetEmployeesAvgEval gets the start and end as numbers, e.g. "3" and
            // index 6 for March to June. The criterion list plays no part on this path.
            if (cmb_EndMonth.SelectedIndex > 0 && month != "")
            {
                EmployeesEvaluationResults.GetEmployeesEval(Selected(cmb_Project), Selected(cmb_Employee), "", month, rows);
                EmployeesEvaluationResults.GetEmployeesAvgEval(int.Parse(month), cmb_EndMonth.SelectedIndex, rows);
            }
            else if (Selected(cmb_Par) != "")
                EmployeesEvaluationResults.GetEmployeesDetEval(Selected(cmb_Project), Selected(cmb_Employee), Selected(cmb_Par), month, rows);
            else
                EmployeesEvaluationResults.GetEmployeesEval(Selected(cmb_Project), Selected(cmb_Employee), "", month, rows);
            // Clearing first keeps only this run's table bound under the name "DS".
            report.LocalReport.DataSources.Clear();
            report.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DS", rows));
            // Month reads e.g. "3 - 6" for a range or just "3" otherwise; Par is the criterion
            // list's shown text, which is its first entry when no criterion is picked.
            report.LocalReport.SetParameters(new[] { new Microsoft.Reporting.WinForms.ReportParameter("Month", month + (cmb_EndMonth.SelectedIndex > 0 ? " - " + cmb_EndMonth.SelectedItem : "")),
                new Microsoft.Reporting.WinForms.ReportParameter("Par", cmb_Par.SelectedItem.ToString()) });
            report.RefreshReport();
        }
    }
}
