using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using DetailsRow = SelveLor.Tables.EvaluationDetails.EvaluationDetailsControl;

namespace SelveLor.Employees
{
    /// <summary>
    /// The employees' evaluation of a month: the employees with their result of the month
    /// (employeesevaluationresults); "تقييم" (or a double click) opens the chosen employee's marks
    /// of the month on each criterion, the table of the evaluation's details (Tables.All 13),
    /// which takes its employee and month from its rows' EvaluationDetailsControl.
    /// </summary>
    public class EmployeesEvaluationDetails : Style.PlainScreen
    {
        readonly ComboBox cmb_Month;

        public EmployeesEvaluationDetails() : base("تقييم الموظفين", 1)
        {
            BackButton();
            cmb_Month = Combo("cmb_Month", "الشهر", Enumerable.Range(1, 12).Select(m => m.ToString()).ToArray());
            cmb_Month.SelectedIndex = DateTime.Today.Month - 1;
            cmb_Month.SelectedIndexChanged += (s, e) => LoadRows();
            Button("btn_Evaluate", "تقييم", Properties.Resources.FunEdit, () => Evaluate());
            dgv.CellDoubleClick += (s, e) => Evaluate();
            LoadRows();
        }

        void LoadRows()
        {
            var rows = new DataTable();
            foreach (string c in new[] { "رقم الموظف", "اسم الموظف", "النتيجة" }) rows.Columns.Add(c);
            EmployeesEvaluationResults.GetEmployeesEval("", "", "", (cmb_Month.SelectedIndex + 1).ToString(), rows);
            dgv.DataSource = rows;
        }

        void Evaluate()
        {
            if (dgv.CurrentRow == null) return;
            DetailsRow.EmpID = dgv.CurrentRow.Cells[0].Value.ToString();
            DetailsRow.month = cmb_Month.SelectedIndex + 1;
            DetailsRow.AccountString = dgv.CurrentRow.Cells[1].Value.ToString();
            Open("TableEvaluationDetails", "تقييم " + DetailsRow.AccountString);
        }
    }
}
