using System;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.HrAttendance;

namespace SelveLor.Employees
{
    /// <summary>
    /// The employees' history (table employeeslog, Classes.EmployeesLog): the start and end of a
    /// contract and the changes of salary, each with its date, salary and the vacation days it brings
    /// (normal, sick); "إضافة" adds one to the chosen employee, "حذف" drops the chosen row. With an
    /// employee's number it shows his history only (his card holds it).
    /// </summary>
    public class EmployeeLog : HrScreen
    {
        public static readonly string[] Operations = { "بداية عقد عمل", "نهاية عقد عمل", "تغيير الراتب" };
        readonly string employeeId;
        readonly ComboBox cmb_Employee;
        readonly ComboBox cmb_Operation = new ComboBox { Name = "cmb_Operation", DropDownStyle = ComboBoxStyle.DropDownList };
        readonly DateTimePicker dtp_Date = new DateTimePicker { Name = "dtp_Date" };
        readonly TextBox txt_Value = new TextBox { Name = "txt_Value" }, txt_VacNormal = new TextBox { Name = "txt_VacNormal", Text = "0" },
            txt_VacSick = new TextBox { Name = "txt_VacSick", Text = "0" };

        public EmployeeLog(string empId) : base("سجل الموظفين")
        {
            employeeId = empId ?? "";
            if (employeeId == "")
            {
                cmb_Employee = Box(EmployeeList(), "الموظف", 200);
                cmb_Employee.SelectedIndexChanged += (s, e) => LoadRows();
            }
            cmb_Operation.Items.AddRange(Operations);
            cmb_Operation.SelectedIndex = 0;
            Box(cmb_Operation, "الحركة", 140);
            Box(dtp_Date, "التاريخ", 120);
            Box(txt_Value, "الراتب", 90);
            Box(txt_VacNormal, "إجازات عادية", 80);
            Box(txt_VacSick, "إجازات مرضية", 80);
            AddButton("btn_Add", "إضافة", Properties.Resources.FunNew, (s, e) => AddRow());
            AddButton("btn_Delete", "حذف", Properties.Resources.DeleteIco, (s, e) => DeleteRow());
            PlaceGrid();
            dgv.DataBindingComplete += (s, e) => { if (dgv.Columns.Contains("id")) dgv.Columns["id"].Visible = false; };
            LoadRows();
        }

        string Employee() => employeeId != "" ? employeeId : Selected(cmb_Employee);

        public void LoadRows()
        {
            dgv.DataSource = EmployeesLog.getLogs(Employee());
        }

        void AddRow()
        {
            if (Employee() == "")
            {
                Status("اختر الموظف", true);
                return;
            }
            var log = new EmployeesLog { EmpID = Employee(), EOpName = cmb_Operation.SelectedIndex.ToString(), EDate = dtp_Date.Value, EValue = Number(txt_Value.Text),
                VacNormal = Number(txt_VacNormal.Text), VacSick = Number(txt_VacSick.Text) };
            if (!log.insert())
            {
                Status("لم تتم الإضافة", true);
                return;
            }
            LoadRows();
            Status("تمت الإضافة");
        }

        void DeleteRow()
        {
            if (dgv.CurrentRow == null) return;
            EmployeesLog.Delete(dgv.CurrentRow.Cells["id"].Value.ToString());
            LoadRows();
        }
    }
}
