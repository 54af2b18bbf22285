using System.Data;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Employees
{
    /// <summary>
    /// The list of the employees in service (Employee.AllEmployeesList: those whose contract has not
    /// ended), found by words of their number or name; "بطاقة" (or a double click) opens the chosen
    /// employee's card.
    /// </summary>
    public class Employees_Show : Style.PlainScreen
    {
        readonly TextBox txt_Search = new TextBox { Name = "txt_Search" };

        public Employees_Show() : base("الموظفون", 1)
        {
            BackButton();
            Field("بحث", txt_Search, 2);
            txt_Search.TextChanged += (s, e) => LoadRows();
            Button("btn_Card", "بطاقة", Properties.Resources.File, () => OpenCard());
            dgv.CellDoubleClick += (s, e) => OpenCard();
            LoadRows();
        }

        void LoadRows()
        {
            var rows = new DataTable();
            foreach (string c in new[] { "رقم الموظف", "اسم الموظف", "التسلسل الوظيفي", "سعر الساعة", "نظام الدوام" }) rows.Columns.Add(c);
            var systems = HrAttSystem.GetDicAllHrAttSystems();
            foreach (Employee e in Employee.AllEmployeesList(txt_Search.Text))
                rows.Rows.Add(e.EmployeeId, e.EmployeeString, e.hierarchy, e.CostPerHour, systems.ContainsKey(e.AttendanceID) ? systems[e.AttendanceID].SysString : "");
            dgv.DataSource = rows;
        }

        void OpenCard()
        {
            if (dgv.CurrentRow == null) return;
            Classes.Accounts account = Classes.Accounts.GetAccountByEmpId(dgv.CurrentRow.Cells[0].Value.ToString());
            if (account.AccountId == "0") return;
            Open("EmployeesCard" + account.AccountId, "بطاقة موظف " + account.AccountString);
        }
    }
}
