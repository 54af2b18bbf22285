/*
 * Adds and removes hand-made punches for one employee and lists that employee's punches on the
 * chosen day. Changing the employee or the time reloads the list, so it always follows the
 * controls. Adding inserts a row and reloads; deleting removes the selected row's time and
 * reloads.
 */
using System;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Attendance
{
    /// <summary>
    /// A punch added by hand (table attendancenotready, Classes.AttendanceNotReady): the chosen
    /// employee at the time given, marked edited and not approved; the list shows the employee's
    /// punches of that day, "حذف" drops the chosen one.
    /// </summary>
    public class AttendanceAddNotReady : Style.PlainScreen
    {
        readonly ComboBox cmb_Employee = EmployeeList();
        readonly DateTimePicker dtp_Time = new DateTimePicker { Name = "dtp_Time", Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm" };

        public AttendanceAddNotReady() : base("إضافة حركة دوام", 1)
        {
            BackButton();
            Field("الموظف", cmb_Employee);
            Field("الوقت", dtp_Time);
            // Any change of employee or time reloads the list, even a change of minutes only.
            cmb_Employee.SelectedIndexChanged += (s, e) => LoadRows();
            dtp_Time.ValueChanged += (s, e) => LoadRows();
            Button("btn_Add", "إضافة", Properties.Resources.FunNew, () => AddPunch());
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, () =>
            {
                // Deletes by employee and by the time in the row's first column, so every row of
                // that employee at that exact time goes.
                if (Current() != null) Execute("DELETE FROM attendancenotready WHERE EmpID = @emp AND TransInfo = @time;", "@emp", Selected(cmb_Employee), "@time", Current()[0]);
                LoadRows();
            });
            LoadRows();
        }

        void LoadRows()
        {
            // Only rows whose date equals the picker's date; Edited Y shows as manual and anything
            // else as clock, Processed Y as approved.
            dgv.DataSource = Table("SELECT TransInfo AS 'الوقت', IF(Edited = 'Y', 'يدوي', 'الساعة') AS 'المصدر', IF(Processed = 'Y', 'معتمد', '') AS 'الحالة' " +
                "FROM attendancenotready WHERE EmpID = @emp AND DATE(TransInfo) = @day ORDER BY TransInfo;", "@emp", Selected(cmb_Employee), "@day", dtp_Time.Value.Date);
        }

        void AddPunch()
        {
            // Nothing is added without an employee.
            if (Selected(cmb_Employee) == "") return;
            // A false result from insert is reported as an existing punch, the one message the
            // code gives for any refusal.
            if (!new AttendanceNotReady { EmpID = Selected(cmb_Employee), TransInfo = dtp_Time.Value, Edited = 'Y', Processed = 'N' }.insert())
            {
                Message("الحركة موجودة سابقا");
                return;
            }
            LoadRows();
            Message("تمت إضافة الحركة", false);
        }
    }
}
