using System;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Employees
{
    /// <summary>
    /// The employees' history (table employeeslog, Classes.EmployeesLog): the start and end of a
    /// contract and the changes of salary, each with its date, salary and the vacation days it brings
    /// (normal, sick); "إضافة" adds one to the chosen employee, "حذف" drops the chosen row. With an
    /// employee's number it shows his history only (his card holds it).
    /// </summary>
    public class EmployeeLog : Style.PlainScreen
    {
        public static readonly string[] Operations = { "بداية عقد عمل", "نهاية عقد عمل", "تغيير الراتب" };
        readonly string employeeId;
        readonly ComboBox cmb_Employee;
        readonly ComboBox cmb_Operation;
        readonly DateTimePicker dtp_Date = new DateTimePicker { Name = "dtp_Date" };
        readonly TextBox txt_Value = new TextBox { Name = "txt_Value" }, txt_VacNormal = new TextBox { Name = "txt_VacNormal", Text = "0" },
            txt_VacSick = new TextBox { Name = "txt_VacSick", Text = "0" };

        public EmployeeLog(string empId) : base("سجل الموظفين", 2)
        {
            BackButton();
            employeeId = empId ?? "";
            if (employeeId == "")
            {
                cmb_Employee = Field("الموظف", EmployeeList());
                cmb_Employee.SelectedIndexChanged += (s, e) => LoadRows();
            }
            cmb_Operation = Combo("cmb_Operation", "الحركة", Operations);
            Field("التاريخ", dtp_Date);
            Field("الراتب", txt_Value);
            Field("إجازات عادية", txt_VacNormal);
            Field("إجازات مرضية", txt_VacSick);
            Button("btn_Add", "إضافة", Properties.Resources.FunNew, () => AddRow());
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, () => DeleteRow());
            LoadRows();
        }

        string Employee() => employeeId != "" ? employeeId : Selected(cmb_Employee);

        public void LoadRows()
        {
            Fill(EmployeesLog.getLogs(Employee()), "id");
        }

        void AddRow()
        {
            if (Employee() == "")
            {
                Message("اختر الموظف");
                return;
            }
            var log = new EmployeesLog { EmpID = Employee(), EOpName = cmb_Operation.SelectedIndex.ToString(), EDate = dtp_Date.Value, EValue = Number(txt_Value.Text),
                VacNormal = Number(txt_VacNormal.Text), VacSick = Number(txt_VacSick.Text) };
            if (!log.insert())
            {
                Message("لم تتم الإضافة");
                return;
            }
            LoadRows();
            Message("تمت الإضافة", false);
        }

        void DeleteRow()
        {
            if (dgv.CurrentRow == null) return;
            EmployeesLog.Delete(dgv.CurrentRow.Cells["id"].Value.ToString());
            LoadRows();
        }
    }
}
