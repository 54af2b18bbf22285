using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Attendance.Helper;
using SelveLor.Classes;

namespace SelveLor.Attendance
{
    /// <summary>
    /// The attendance days of the punches (table attendancenotready), of one employee or all, in a
    /// period: a row a day (in the columns that AttendanceHelper reads: the employee, the date, the
    /// day, the start, the break's start and end, the end, the time, and whether the day is complete,
    /// edited and approved), the first punch the start, the last the end, the second and third the
    /// break. The times can be corrected in the list: "حفظ" puts the day's punches as the row says
    /// (marked edited); "اعتماد" approves the days shown.
    /// </summary>
    public class AttendanceView : Style.PlainScreen
    {
        protected readonly ComboBox cmb_Employee = EmployeeList(true);
        protected readonly DateTimePicker dtp_From = new DateTimePicker { Name = "dtp_From" }, dtp_To = new DateTimePicker { Name = "dtp_To" };

        public AttendanceView() : this("عرض الدوام")
        {
            AddEditButtons();
            LoadRows();
        }

        protected AttendanceView(string title) : base(title, 1)
        {
            BackButton();
            dtp_From.Value = DateTime.Today.AddDays(1 - DateTime.Today.Day);
            Field("الموظف", cmb_Employee);
            Field("من", dtp_From);
            Field("إلى", dtp_To);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, () => LoadRows());
        }

        protected void AddEditButtons()
        {
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, () => Save());
            Button("btn_Approve", "اعتماد", Properties.Resources.FunActive, () => Approve());
            dgv.ReadOnly = false;
            dgv.DataBindingComplete += (s, e) => { for (int i = 0; i < dgv.Columns.Count; i++) dgv.Columns[i].ReadOnly = i < 4 || i > 7; };
        }

        protected virtual void LoadRows()
        {
            dgv.DataSource = Days(Selected(cmb_Employee), dtp_From.Value.Date, dtp_To.Value.Date);
        }

        /// <summary>The days of the punches of the employee (all when "") between two dates.</summary>
        public static DataTable Days(string empId, DateTime from, DateTime to)
        {
            DataTable punches = Table("SELECT n.EmpID, e.EmployeeString, n.TransInfo, n.Edited, n.Processed FROM attendancenotready AS n JOIN employees AS e ON e.EmployeeId = n.EmpID " +
                "WHERE DATE(n.TransInfo) BETWEEN @from AND @to" + (empId == "" ? "" : " AND n.EmpID = @emp") + " ORDER BY CAST(n.EmpID AS UNSIGNED), n.EmpID, n.TransInfo;",
                "@from", from, "@to", to, "@emp", empId);
            var days = new DataTable();
            foreach (string c in new[] { "رقم الموظف", "اسم الموظف", "التاريخ", "اليوم", "الدخول", "بداية الاستراحة", "نهاية الاستراحة", "الخروج", "المدة", "مكتمل", "معدل", "معتمد" })
                days.Columns.Add(c);
            foreach (var day in punches.Rows.Cast<DataRow>().GroupBy(r => r[0] + "|" + ((DateTime)r[2]).Date.ToString("yyyy-MM-dd")))
            {
                List<DateTime> t = day.Select(r => (DateTime)r[2]).ToList();
                DateTime start = t[0], end = t.Count > 1 ? t[t.Count - 1] : DateTime.MinValue;
                DateTime breakStart = t.Count > 3 ? t[1] : DateTime.MinValue, breakEnd = t.Count > 3 ? t[2] : DateTime.MinValue;
                string Time(DateTime d) => d == DateTime.MinValue ? "" : d.ToString("HH:mm");
                days.Rows.Add(day.First()[0], day.First()[1], start.ToString("dd-MM-yyyy"), Global.Functions.GetArabicName("", (int)start.DayOfWeek),
                    Time(start), Time(breakStart), Time(breakEnd), Time(end), AttendanceHelper.ConvertMinitesToString(AttendanceHelper.calculateMinutes(start, end)),
                    AttendanceHelper.IsComplete(start.TimeOfDay, end.TimeOfDay, breakStart.TimeOfDay, breakEnd.TimeOfDay) ? "Y" : "N",
                    day.Any(r => r[3].ToString() == "Y") ? "Y" : "N", day.All(r => r[4].ToString() == "Y") ? "Y" : "N");
            }
            days.AcceptChanges();
            return days;
        }

        /// <summary>Puts the punches of each day changed as its row says.</summary>
        void Save()
        {
            dgv.EndEdit();
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                if ((dgv.Rows[i].DataBoundItem as DataRowView)?.Row.RowState != DataRowState.Modified || !AttendanceHelper.GetAttendanceFromGridRow(i, dgv, out AttendanceReady day)) continue;
                Execute("DELETE FROM attendancenotready WHERE EmpID = @emp AND DATE(TransInfo) = @day;", "@emp", day.EmpID, "@day", day.TDate);
                foreach (DateTime time in new[] { day.StartHour, day.StartBreak, day.EndBreak, day.EndHour }.Where(d => d != DateTime.MinValue))
                    new AttendanceNotReady { EmpID = day.EmpID, TransInfo = day.TDate + time.TimeOfDay, Edited = 'Y', Processed = day.Processed }.insert();
            }
            LoadRows();
            Message("تم الحفظ بنجاح", false);
        }

        /// <summary>Approves the punches of the days shown.</summary>
        void Approve()
        {
            DataTable punches = Table("SELECT EmpID, TransInfo, Edited FROM attendancenotready WHERE DATE(TransInfo) BETWEEN @from AND @to" + (Selected(cmb_Employee) == "" ? "" : " AND EmpID = @emp") + ";",
                "@from", dtp_From.Value.Date, "@to", dtp_To.Value.Date, "@emp", Selected(cmb_Employee));
            foreach (DataRow r in punches.Rows)
                new AttendanceNotReady { EmpID = r[0].ToString(), TransInfo = (DateTime)r[1], Edited = r[2].ToString().FirstOrDefault(), Processed = 'Y' }.Update();
            LoadRows();
            Message("تم الاعتماد", false);
        }
    }
}
