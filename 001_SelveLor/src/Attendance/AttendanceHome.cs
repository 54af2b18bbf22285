using System;
using System.Collections.Generic;
using SelveLor.Classes;
using SelveLor.HrAttendance;

namespace SelveLor.Attendance
{
    /// <summary>
    /// The home of the attendance days: "قراءة الساعة" reads the punches of the fingerprint clocks
    /// (the devices of HrDevicesForm) into attendancenotready, not edited nor approved, for the
    /// employees known; the buttons open the attendance's screens: the days, their results and
    /// report, the complete days' report, a punch by hand and the systems. The list shows the
    /// punches waiting for approval.
    /// </summary>
    public class AttendanceHome : Style.PlainScreen
    {
        public AttendanceHome() : base("الدوام", 0)
        {
            BackButton();
            Button("btn_Read", "قراءة الساعة", Properties.Resources.Refresh, () => { Message(ReadClocks(), false); LoadRows(); });
            foreach (var (screen, text) in new[] { ("View", "الأيام"), ("ViewResults", "النتائج"), ("ViewReport", "التقرير"), ("R_Complete", "الاكتمال"), ("AddNotReady", "حركة يدوية"), ("System", "الأنظمة") })
                Button("btn_" + screen, text, Properties.Resources.File, () => Open("Attendance" + screen, text));
            LoadRows();
        }

        void LoadRows()
        {
            dgv.DataSource = AttendanceNotReady.IsNotReadyExisted()
                ? Table("SELECT n.EmpID AS 'رقم الموظف', e.EmployeeString AS 'اسم الموظف', COUNT(*) AS 'حركات غير معتمدة', MIN(n.TransInfo) AS 'من', MAX(n.TransInfo) AS 'إلى' " +
                    "FROM attendancenotready AS n JOIN employees AS e ON e.EmployeeId = n.EmpID WHERE n.Processed = 'N' GROUP BY n.EmpID, e.EmployeeString;")
                : null;
        }

        /// <summary>Reads every clock's punches of the employees known; the message tells how many were read.</summary>
        public static string ReadClocks()
        {
            List<string> employees = Employee.allEmployees() ?? new List<string>();
            return HrAttendanceHome.ReadPunches((enroll, time) =>
                employees.Contains(enroll) && new AttendanceNotReady { EmpID = enroll, TransInfo = time, Edited = 'N', Processed = 'N' }.insert());
        }
    }
}
