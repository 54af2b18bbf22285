using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelveLor.Attendance.Helper;
using SelveLor.Classes;

namespace SelveLor.Attendance
{
    /// <summary>
    /// The results of the attendance days (AttendanceView's days) under each employee's attendance
    /// system (attendancesystems): the time worked, the overtime and the missing time of each day,
    /// by shifts (type 0: the break and its rules) or by hours (type 1), and a last row of the
    /// totals.
    /// </summary>
    public class AttendanceViewResults : AttendanceView
    {
        public AttendanceViewResults() : this("نتائج الدوام") { }

        protected AttendanceViewResults(string title) : base(title)
        {
            LoadRows();
        }

        protected override void LoadRows()
        {
            dgv.DataSource = Results(Selected(cmb_Employee), dtp_From.Value.Date, dtp_To.Value.Date);
        }

        public static DataTable Results(string empId, DateTime from, DateTime to)
        {
            DataTable days = Days(empId, from, to);
            foreach (string c in new[] { "ساعات العمل", "الإضافي", "النقص" }) days.Columns.Add(c);
            var systems = new Dictionary<string, AttendanceSystems>();
            int[] totals = new int[3];
            foreach (DataRow row in days.Rows)
            {
                string emp = row[0].ToString();
                if (!systems.ContainsKey(emp)) systems[emp] = Employee.GetAttendanceSystemForEmployee(emp) ?? new AttendanceSystems();
                if (!AttendanceHelper.GetAttendanceFromDataRow(row, out AttendanceReady day)) continue;
                string total, extra, negative = "00:00";
                if (systems[emp].AttendanceType == 1) AttendanceHelper.CalculateWorkHours_HoursSystem(day, systems[emp], out total, out extra);
                else AttendanceHelper.CalculateWorkHours1(day, systems[emp], out total, out extra, out negative);
                row["ساعات العمل"] = total;
                row["الإضافي"] = extra;
                row["النقص"] = negative;
                totals[0] += AttendanceHelper.GetMinetsFromString(total);
                totals[1] += AttendanceHelper.GetMinetsFromString(extra);
                totals[2] += AttendanceHelper.GetMinetsFromString(negative);
            }
            DataRow sum = days.NewRow();
            sum[1] = "المجموع";
            for (int i = 0; i < 3; i++) sum[days.Columns.Count - 3 + i] = AttendanceHelper.ConvertMinitesToString(totals[i]);
            days.Rows.Add(sum);
            return days;
        }
    }
}
