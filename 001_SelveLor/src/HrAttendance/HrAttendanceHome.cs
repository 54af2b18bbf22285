using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using zkemkeeper;

namespace SelveLor.HrAttendance
{
    /// <summary>
    /// The employees' attendance: "قراءة الساعة" reads the punches of the fingerprint clocks
    /// (ZKTeco, the devices of HrDevicesForm) into hrattnotready, as the older POS screen does,
    /// each punch under the employee's attendance system and its shift; "معالجة" makes the days of
    /// the punches not processed yet (Functions.Processing: hrattready, the first punch the start,
    /// the last the end, the work and break minutes of a complete day). The list shows the days of
    /// the period, of one employee or all, with their hours.
    /// </summary>
    public class HrAttendanceHome : Style.PlainScreen
    {
        readonly DateTimePicker dtp_From = new DateTimePicker { Name = "dtp_From" }, dtp_To = new DateTimePicker { Name = "dtp_To" };
        readonly ComboBox cmb_Employee = EmployeeList(true);

        public HrAttendanceHome() : base("دوام الموظفين", 1)
        {
            BackButton();
            dtp_From.Value = DateTime.Today.AddDays(1 - DateTime.Today.Day);
            Field("من", dtp_From);
            Field("إلى", dtp_To);
            Field("الموظف", cmb_Employee);
            dtp_From.ValueChanged += (s, e) => LoadRows();
            dtp_To.ValueChanged += (s, e) => LoadRows();
            cmb_Employee.SelectedIndexChanged += (s, e) => LoadRows();
            Button("btn_Read", "قراءة الساعة", Properties.Resources.Refresh, () => { Message(ReadClocks(), false); LoadRows(); });
            Button("btn_Process", "معالجة", Properties.Resources.Process, () => { Functions.Processing(); LoadRows(); Message("تمت المعالجة", false); });
            LoadRows();
        }

        void LoadRows()
        {
            DataTable days = Table("SELECT r.EmpID, e.EmployeeString, r.TDate, r.StartHour, r.EndHour, IFNULL(r.TotalMinutes, 0), IFNULL(r.TotalBreakMinutes, 0), r.Complete " +
                "FROM hrattready AS r JOIN employees AS e ON e.EmployeeId = r.EmpID WHERE r.TDate BETWEEN @from AND @to" +
                (Selected(cmb_Employee) == "" ? "" : " AND r.EmpID = @emp") + " ORDER BY CAST(r.EmpID AS UNSIGNED), r.TDate;",
                "@from", dtp_From.Value.Date, "@to", dtp_To.Value.Date, "@emp", Selected(cmb_Employee));
            var rows = new DataTable();
            foreach (string c in new[] { "رقم الموظف", "اسم الموظف", "التاريخ", "الدخول", "الخروج", "ساعات العمل", "الاستراحة", "الحالة" }) rows.Columns.Add(c);
            foreach (DataRow d in days.Rows)
                rows.Rows.Add(d[0], d[1], ((DateTime)d[2]).ToString("yyyy-MM-dd"), d[3] is DateTime start ? start.ToString("HH:mm") : "",
                    d[4] is DateTime end ? end.ToString("HH:mm") : "", Functions.ConvertMinitesToString(Convert.ToDouble(d[5])),
                    Functions.ConvertMinitesToString(Convert.ToDouble(d[6])), d[7].ToString() == "Y" ? "مكتمل" : "ناقص");
            dgv.DataSource = rows;
        }

        /// <summary>
        /// Reads the punches of every clock into hrattnotready (a punch of an unknown employee is
        /// left out); the message tells how many were read, or which clock did not answer.
        /// </summary>
        public static string ReadClocks()
        {
            Dictionary<string, Employee> employees = Employee.AllEmployees();
            Dictionary<int, HrAttSystem> systems = HrAttSystem.GetAvailableAttendanceSystemsDic();
            string message = ReadPunches((enroll, time) =>
            {
                if (!employees.TryGetValue(enroll, out Employee employee)) return false;
                systems.TryGetValue(employee.AttendanceID, out HrAttSystem system);
                return new HrAttNotReady { EmpID = enroll, TransInfo = time, ShiftMinutes = system?.ShiftMinutes ?? 0, Edited = "User", Processed = 'N', sysid = employee.AttendanceID }.insert(null);
            });
            if (SystemOptions.GetVal("Hr-Attendance-Auto-Process") == "Y") Functions.Processing();
            return message;
        }

        /// <summary>
        /// Hands each punch of every clock (ZKTeco, the devices of HrDevicesForm) to save, which
        /// tells whether it kept it; the message tells how many were kept, or which clock did not answer.
        /// </summary>
        public static string ReadPunches(Func<string, DateTime, bool> save)
        {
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
                    if (save(enroll, new DateTime(year, month, day, hour, minute, second))) total++;
                clock.Disconnect();
            }
            return message + "تمت قراءة (" + total + ") سجلات بنجاح";
        }
    }
}
