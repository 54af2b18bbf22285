using System;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.HrAttendance;

namespace SelveLor.Attendance
{
    /// <summary>
    /// A punch added by hand (table attendancenotready, Classes.AttendanceNotReady): the chosen
    /// employee at the time given, marked edited and not approved; the list shows the employee's
    /// punches of that day, "حذف" drops the chosen one.
    /// </summary>
    public class AttendanceAddNotReady : HrScreen
    {
        readonly ComboBox cmb_Employee = EmployeeList();
        readonly DateTimePicker dtp_Time = new DateTimePicker { Name = "dtp_Time", Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm" };

        public AttendanceAddNotReady() : base("إضافة حركة دوام")
        {
            Box(cmb_Employee, "الموظف", 200);
            Box(dtp_Time, "الوقت", 150);
            dtp_Time.Format = DateTimePickerFormat.Custom;
            cmb_Employee.SelectedIndexChanged += (s, e) => LoadRows();
            dtp_Time.ValueChanged += (s, e) => LoadRows();
            AddButton("btn_Add", "إضافة", Properties.Resources.FunNew, (s, e) => AddPunch());
            AddButton("btn_Delete", "حذف", Properties.Resources.DeleteIco, (s, e) =>
            {
                if (Current() != null) Execute("DELETE FROM attendancenotready WHERE EmpID = @emp AND TransInfo = @time;", "@emp", Selected(cmb_Employee), "@time", Current()[0]);
                LoadRows();
            });
            PlaceGrid();
            LoadRows();
        }

        void LoadRows()
        {
            dgv.DataSource = Table("SELECT TransInfo AS 'الوقت', IF(Edited = 'Y', 'يدوي', 'الساعة') AS 'المصدر', IF(Processed = 'Y', 'معتمد', '') AS 'الحالة' " +
                "FROM attendancenotready WHERE EmpID = @emp AND DATE(TransInfo) = @day ORDER BY TransInfo;", "@emp", Selected(cmb_Employee), "@day", dtp_Time.Value.Date);
        }

        void AddPunch()
        {
            if (Selected(cmb_Employee) == "") return;
            if (!new AttendanceNotReady { EmpID = Selected(cmb_Employee), TransInfo = dtp_Time.Value, Edited = 'Y', Processed = 'N' }.insert())
            {
                Status("الحركة موجودة سابقا", true);
                return;
            }
            LoadRows();
            Status("تمت إضافة الحركة");
        }
    }
}
