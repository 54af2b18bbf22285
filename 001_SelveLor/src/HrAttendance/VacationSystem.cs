/*
 * Edits vacation systems in the upper grid and lists the employees joined to the selected system
 * in a second grid placed below it. The field system is the card's current system. Clicking a row
 * of the upper grid takes that entry from the list systems and loads its employees, and Save,
 * Delete and Join all act on it. Database calls run asynchronously through MySQLClass.cmd1, and
 * each change reloads the affected grid from the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Style;

namespace SelveLor.HrAttendance
{
    /// <summary>
    /// The vacation systems (table vacationsystem, Classes.VacationSystem): each with its yearly
    /// days of vacation and of sick leave, added or saved from the card ("جديد", "حفظ") or deleted;
    /// and under them the employees of the chosen system (vacationsystememployees) from the date
    /// given, with the days left them from before, joined ("إضافة") or taken out ("إزالة").
    /// </summary>
    public class VacationSystem : Style.PlainScreen
    {
        /// <summary>
        /// Kept in the same order as the upper grid's rows, so a row index picks its system
        /// directly.
        /// </summary>
        List<Classes.VacationSystem> systems = new List<Classes.VacationSystem>();
        Classes.VacationSystem system = new Classes.VacationSystem();
        readonly TextBox txt_Name = new TextBox { Name = "txt_Name" }, txt_Vac = new TextBox { Name = "txt_Vac" }, txt_Sick = new TextBox { Name = "txt_Sick" },
            txt_PreVac = new TextBox { Name = "txt_PreVac", Text = "0" };
        readonly ComboBox cmb_Employee = EmployeeList();
        readonly DateTimePicker dtp_Start = new DateTimePicker { Name = "dtp_Start" };
        readonly DataGridView dgv_Employees = new DataGridView { Name = "dgv_Employees" };

        public VacationSystem() : base("أنظمة الإجازات", 2)
        {
            BackButton();
            Field("اسم النظام", txt_Name);
            Field("أيام الإجازة", txt_Vac);
            Field("الإجازة المرضية", txt_Sick);
            NextLine();
            Field("الموظف", cmb_Employee);
            Field("من تاريخ", dtp_Start);
            Field("رصيد سابق", txt_PreVac);
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, async () => await Save());
            Button("btn_New", "جديد", Properties.Resources.FunNew, () => Show(new Classes.VacationSystem()));
            // Only a saved system is deleted. The card is emptied either way and the lists reload,
            // and the employees grid empties because the new card's Id is 0.
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, async () => { if (system.Id != 0) Classes.VacationSystem.Delete(system.Id.ToString()); Show(new Classes.VacationSystem()); await LoadRows(); });
            Button("btn_Join", "إضافة", Properties.Resources.Send, async () => await Join());
            Button("btn_Remove", "إزالة", Properties.Resources.DeleteIco, async () => await Remove());
            ControlsStyle.FormatDgv(dgv_Employees, false, false, false, true);
            PP.Controls.Add(dgv_Employees);
            // Halves the upper grid and places the employees grid 10 pixels below it at the same
            // height.
            dgv.Height = dgv.Height / 2 - 5;
            dgv_Employees.Bounds = new Rectangle(20, dgv.Bottom + 10, 850, dgv.Height);
            // Depends on the grid rows following the order of systems as set in LoadRows.
            dgv.CellClick += async (s, e) => { if (dgv.CurrentRow != null) { Show(systems[dgv.CurrentRow.Index]); await LoadEmployees(); } };
            Show(system);
            var loading = LoadRows();
        }

        async System.Threading.Tasks.Task LoadRows()
        {
            systems = await Classes.VacationSystem.AllVacations(MySQLClass.cmd1);
            var rows = new DataTable();
            foreach (string c in new[] { "الرقم", "اسم النظام", "أيام الإجازة", "الإجازة المرضية" }) rows.Columns.Add(c);
            foreach (Classes.VacationSystem v in systems) rows.Rows.Add(v.Id, v.SystemName, v.NumOfVac, v.NumOfVacSick);
            dgv.DataSource = rows;
            // Also reloads the employees of the current system, so both grids match after a save
            // or a delete.
            await LoadEmployees();
        }

        async System.Threading.Tasks.Task LoadEmployees()
        {
            var rows = new DataTable();
            foreach (string c in new[] { "الرقم", "رقم الموظف", "من تاريخ", "رصيد سابق" }) rows.Columns.Add(c);
            // An unsaved system (Id 0) shows an empty employees grid with only its headers.
            if (system.Id != 0)
                foreach (VacationSystemEmployees v in await VacationSystemEmployees.AllVacations(system.Id.ToString(), MySQLClass.cmd1))
                    rows.Rows.Add(v.Id, v.EmpID, v.StartDate.ToString("yyyy-MM-dd"), v.PreVac);
            dgv_Employees.DataSource = rows;
        }

        void Show(Classes.VacationSystem v)
        {
            system = v;
            txt_Name.Text = v.SystemName;
            txt_Vac.Text = v.NumOfVac.ToString();
            txt_Sick.Text = v.NumOfVacSick.ToString();
        }

        async System.Threading.Tasks.Task Save()
        {
            if (txt_Name.Text.Trim() == "")
            {
                Message("أدخل اسم النظام");
                return;
            }
            system.SystemName = txt_Name.Text.Trim();
            system.NumOfVac = Number(txt_Vac.Text);
            system.NumOfVacSick = Number(txt_Sick.Text);
            // Inserts when Id is 0 and updates otherwise. The message is marked as an error only
            // when the save failed, and the lists reload in both cases.
            bool saved = system.Id == 0 ? await system.insert(MySQLClass.cmd1) : await system.update(MySQLClass.cmd1);
            Message(saved ? "تم الحفظ بنجاح" : "لم يتم الحفظ", !saved);
            await LoadRows();
        }

        async System.Threading.Tasks.Task Join()
        {
            // Joining needs a saved system and a chosen employee.
            if (system.Id == 0 || Selected(cmb_Employee) == "")
            {
                Message("اختر النظام والموظف");
                return;
            }
            // The previous balance is read through Number, like the other numeric fields, and the
            // date is taken as picked.
            await new VacationSystemEmployees { SystemId = system.Id, EmpID = Selected(cmb_Employee), StartDate = dtp_Start.Value, PreVac = Number(txt_PreVac.Text) }.insert(MySQLClass.cmd1);
            await LoadEmployees();
        }

        async System.Threading.Tasks.Task Remove()
        {
            if (dgv_Employees.CurrentRow == null) return;
            // Cell 0 holds the id of the join record, the first column LoadEmployees adds.
            VacationSystemEmployees.Delete(dgv_Employees.CurrentRow.Cells[0].Value.ToString());
            await LoadEmployees();
        }
    }
}
