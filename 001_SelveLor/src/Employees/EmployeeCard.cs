/*
 * Loads the account, and the employee linked to it when that link is set and the employee is
 * found; otherwise it proposes the number after the largest numeric EmployeeId. The fields are
 * built with PlainScreen's helpers and written back through Employee.insert or update. After the
 * first successful save the card acts as an existing employee: the number locks and later saves
 * update.
 */
using System.Data;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Employees
{
    /// <summary>
    /// The employee's card of an account (the accounts' tree opens it for the chosen account): his
    /// number, hierarchy, children, hour cost, attendance system and workplace (project), saved to
    /// the employees table (the account is linked to a new employee under the number given), and his
    /// history (employeeslog) under them.
    /// </summary>
    public class EmployeeCard : Style.PlainScreen
    {
        readonly Classes.Accounts account;
        readonly Employee employee = new Employee();
        /// <summary>
        /// Decides whether the number is read-only and whether Save updates or inserts; Save sets
        /// it once a save succeeds.
        /// </summary>
        bool exists;
        readonly TextBox txt_EmpNum = new TextBox { Name = "txt_EmpNum" }, txt_Hierarchy = new TextBox { Name = "txt_Hierarchy" },
            txt_Children = new TextBox { Name = "txt_Children" }, txt_Cost = new TextBox { Name = "txt_Cost" };
        readonly ComboBox cmb_System, cmb_Project;

        public EmployeeCard(string accountId) : base("بطاقة موظف", 2)
        {
            BackButton();
            account = new Classes.Accounts(accountId);
            LLL.Text = "بطاقة موظف - " + account.AccountString;
            // Both "" and "0" mean no link; a link to an employee that cannot be retrieved is also
            // treated as a new employee.
            exists = account.EmployeeId != "" && account.EmployeeId != "0" && employee.retreiveEmployee(account.EmployeeId);
            // The cast makes ids compare as numbers: with 9 and 10 stored, the text maximum "9"
            // would give 10, which is taken, while this gives 11. An empty table gives 0 + 1 = 1.
            if (!exists) employee.EmployeeId = Global.Functions.GetVal("IFNULL(MAX(CAST(EmployeeId AS UNSIGNED)), 0) + 1", "employees");
            DataTable systems = Table("SELECT SysId, SysString FROM hrattsystems WHERE isActive = 'Y' ORDER BY SysId;");
            // The inserted first row is -1, the same value Save stores when nothing is selected,
            // so "no attendance system" can be picked.
            systems.Rows.InsertAt(systems.NewRow(), 0);
            systems.Rows[0].ItemArray = new object[] { -1, "بدون نظام دوام" };
            cmb_System = List("cmb_System", systems);
            // Projects whose isActive is null count as active.
            cmb_Project = List("cmb_Project", Table("SELECT ProjectId, ProjectString FROM projects WHERE IFNULL(isActive, 'Y') <> 'N' ORDER BY ProjectId;"));
            Field("رقم الموظف", txt_EmpNum).Text = employee.EmployeeId;
            txt_EmpNum.ReadOnly = exists;
            Field("التسلسل الوظيفي", txt_Hierarchy).Text = employee.hierarchy;
            Field("عدد الأولاد", txt_Children).Text = employee.NumOfChildren.ToString();
            Field("سعر الساعة", txt_Cost).Text = employee.CostPerHour.ToString();
            Field("نظام الدوام", cmb_System);
            Field("المشروع", cmb_Project);
            Choose(cmb_System, employee.AttendanceID);
            Choose(cmb_Project, employee.ProjectId);
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, () => Save());
            Fill(EmployeesLog.getLogs(employee.EmployeeId), "id");
        }

        void Save()
        {
            // An account without an id, or an employee number that is empty or 0, is refused
            // before anything is written.
            if (account.AccountId is "" or "0" || txt_EmpNum.Text.Trim() == "" || txt_EmpNum.Text.Trim() == "0")
            {
                Message("رقم الموظف غير مسموح");
                return;
            }
            // Uniqueness is checked only for a new employee; an existing employee's number cannot
            // be edited.
            if (!exists && Employee.CheckExistByEmpID(txt_EmpNum.Text.Trim()))
            {
                Message("رقم الموظف موجود سابقا");
                return;
            }
            employee.EmployeeId = txt_EmpNum.Text.Trim();
            employee.EmployeeString = account.AccountString;
            employee.hierarchy = txt_Hierarchy.Text;
            employee.NumOfChildren = (int)Number(txt_Children.Text);
            employee.CostPerHour = Number(txt_Cost.Text);
            employee.AttendanceID = Selected(cmb_System) == "" ? -1 : int.Parse(Selected(cmb_System));
            // With no project selected, project 1 is stored.
            employee.ProjectId = Selected(cmb_Project) == "" ? 1 : long.Parse(Selected(cmb_Project));
            // The conditional operator binds looser than &&, so a new employee is inserted first
            // and the account is linked only if that insert succeeded; any false result shows the
            // not-saved message.
            if (!(exists ? employee.update() : employee.insert() && Classes.Accounts.UpdateEmpId(employee.EmployeeId, account.AccountId)))
            {
                Message("لم يتم الحفظ");
                return;
            }
            // The chained assignment sets both to true: later saves update, and the number stays
            // locked.
            exists = txt_EmpNum.ReadOnly = true;
            // The history is reloaded under the number just saved.
            Fill(EmployeesLog.getLogs(employee.EmployeeId), "id");
            Message("تم الحفظ بنجاح", false);
        }
    }
}
