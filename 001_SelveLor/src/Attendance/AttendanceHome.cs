using System;
using System.Collections.Generic;
using SelveLor.Classes;
using SelveLor.HrAttendance;
using zkemkeeper;

namespace SelveLor.Attendance
{
    /// <summary>
    /// The home of the attendance days: "قراءة الساعة" reads the punches of the fingerprint clocks
    /// (the devices of HrDevicesForm) into attendancenotready, not edited nor approved, for the
    /// employees known; the buttons open the attendance's screens: the days, their results and
    /// report, the complete days' report, a punch by hand and the systems. The list shows the
    /// punches waiting for approval.
    /// </summary>
    public class AttendanceHome : HrScreen
    {
        public AttendanceHome() : base("الدوام")
        {
            AddButton("btn_Read", "قراءة الساعة", Properties.Resources.Refresh, (s, e) => { Status(ReadClocks()); LoadRows(); });
            foreach (var (screen, text) in new[] { ("View", "الأيام"), ("ViewResults", "النتائج"), ("ViewReport", "التقرير"), ("R_Complete", "الاكتمال"), ("AddNotReady", "حركة يدوية"), ("System", "الأنظمة") })
                AddButton("btn_" + screen, text, Properties.Resources.File, (s, e) => Welcome.StartForm.myHome.TabMethod("new", "Attendance" + screen, text));
            PlaceGrid();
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
            string message = "";
            int total = 0;
            foreach (string[] device in HrDevicesForm.Devices())
            {
                var clock = new CZKEMClass();
                if (!clock.Connect_Net(device[0], device[1] == "" ? 4370 : int.Parse(device[1])))
                {
                    message += "تأكد من توصيل الساعة (" + device[0] + ") ";
                    continue;
                }
                int workCode = 0;
                while (clock.SSR_GetGeneralLogData(1, out string enroll, out int verify, out int inOut, out int year, out int month, out int day, out int hour, out int minute, out int second, ref workCode))
                    if (employees.Contains(enroll) && new AttendanceNotReady { EmpID = enroll, TransInfo = new DateTime(year, month, day, hour, minute, second), Edited = 'N', Processed = 'N' }.insert())
                        total++;
                clock.Disconnect();
            }
            return message + "تمت قراءة (" + total + ") سجلات بنجاح";
        }
    }
}
