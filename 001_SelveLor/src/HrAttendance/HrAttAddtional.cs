using System;
using System.Windows.Forms;

namespace SelveLor.HrAttendance
{
    /// <summary>
    /// The additions (a positive value) and deductions (a negative one) of the employees' months
    /// (table hrattaddtional, the older form of the allowances and deductions): the month's rows,
    /// of one employee or all; "إضافة" adds the value given to the chosen employee on the date
    /// given, "حذف" drops the chosen row.
    /// </summary>
    public class HrAttAddtional : Style.PlainScreen
    {
        readonly ComboBox cmb_Employee = EmployeeList(true);
        readonly DateTimePicker dtp_Date = new DateTimePicker { Name = "dtp_Date" };
        readonly TextBox txt_Value = new TextBox { Name = "txt_Value" };

        public HrAttAddtional() : base("إضافات الدوام", 1)
        {
            BackButton();
            Field("الموظف", cmb_Employee);
            Field("التاريخ", dtp_Date);
            Field("القيمة", txt_Value);
            cmb_Employee.SelectedIndexChanged += (s, e) => LoadRows();
            dtp_Date.ValueChanged += (s, e) => LoadRows();
            Button("btn_Add", "إضافة", Properties.Resources.FunNew, () => AddRow());
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, () => { if (Current() != null) Execute("DELETE FROM hrattaddtional WHERE Id = @id;", "@id", Current()["Id"]); LoadRows(); });
            LoadRows();
        }

        void LoadRows()
        {
            Fill(Table("SELECT h.Id, h.EmpId AS 'رقم الموظف', e.EmployeeString AS 'اسم الموظف', DATE_FORMAT(h.HRDate, '%Y-%m-%d') AS 'التاريخ', h.Val AS 'القيمة' " +
                "FROM hrattaddtional AS h JOIN employees AS e ON e.EmployeeId = h.EmpId WHERE YEAR(h.HRDate) = @y AND MONTH(h.HRDate) = @m" +
                (Selected(cmb_Employee) == "" ? "" : " AND h.EmpId = @emp") + " ORDER BY h.HRDate, h.Id;",
                "@y", dtp_Date.Value.Year, "@m", dtp_Date.Value.Month, "@emp", Selected(cmb_Employee)), "Id");
        }

        void AddRow()
        {
            if (Selected(cmb_Employee) == "" || Number(txt_Value.Text) == 0)
            {
                Message("اختر الموظف والقيمة");
                return;
            }
            Execute("INSERT INTO hrattaddtional (EmpId, HRDate, Val, isActive) VALUES (@emp, @date, @val, 'Y');",
                "@emp", Selected(cmb_Employee), "@date", dtp_Date.Value.Date, "@val", Number(txt_Value.Text));
            txt_Value.Text = "";
            LoadRows();
        }
    }
}
