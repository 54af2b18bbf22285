using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.HrAttendance;

namespace SelveLor.Attendance
{
    /// <summary>
    /// The attendance systems of the attendance days (table attendancesystems, Classes.
    /// AttendanceSystems), one a kind: by shifts (0) or by hours (1); the list of those in use and
    /// the card of the chosen one (the system given, or a new one for -1): its hours and break, the
    /// minutes of a day's work, the overtime factor, whether the break is forced and whether time
    /// over makes up for time missed, and the minutes of a day between two dates (Ramadan). "حفظ"
    /// adds or saves it, "حذف" retires it.
    /// </summary>
    public class AttendanceSystem : HrScreen
    {
        public static readonly string[] Types = { "ورديات", "ساعات" };
        AttendanceSystems system = new AttendanceSystems();
        readonly TextBox txt_Name = new TextBox { Name = "txt_Name" }, txt_Start = new TextBox { Name = "txt_Start" }, txt_End = new TextBox { Name = "txt_End" },
            txt_BreakStart = new TextBox { Name = "txt_BreakStart" }, txt_BreakEnd = new TextBox { Name = "txt_BreakEnd" }, txt_Minutes = new TextBox { Name = "txt_Minutes" },
            txt_OverTime = new TextBox { Name = "txt_OverTime" }, txt_TempMinutes = new TextBox { Name = "txt_TempMinutes" };
        readonly ComboBox cmb_Type = new ComboBox { Name = "cmb_Type", DropDownStyle = ComboBoxStyle.DropDownList };
        readonly CheckBox chk_ForceBreak = new CheckBox { Name = "chk_ForceBreak", Text = "استراحة إجبارية" }, chk_Substitute = new CheckBox { Name = "chk_Substitute", Text = "تعويض النقص" };
        readonly DateTimePicker dtp_TempStart = new DateTimePicker { Name = "dtp_TempStart" }, dtp_TempEnd = new DateTimePicker { Name = "dtp_TempEnd" };

        public AttendanceSystem(int id) : base("أنظمة الدوام")
        {
            cmb_Type.Items.AddRange(Types);
            Box(txt_Name, "اسم النظام", 150);
            Box(cmb_Type, "النوع", 90);
            Box(txt_Start, "بداية الدوام", 70);
            Box(txt_End, "نهاية الدوام", 70);
            Box(txt_BreakStart, "بداية الاستراحة", 80);
            Box(txt_BreakEnd, "نهاية الاستراحة", 80);
            Box(txt_Minutes, "دقائق العمل", 70);
            Box(txt_OverTime, "معامل الإضافي", 70);
            Box(chk_ForceBreak, "", 120);
            Box(chk_Substitute, "", 120);
            Box(dtp_TempStart, "من تاريخ (رمضان)", 110);
            Box(dtp_TempEnd, "إلى تاريخ", 110);
            Box(txt_TempMinutes, "دقائق العمل فيها", 90);
            AddButton("btn_Save", "حفظ", Properties.Resources.FunSave, (s, e) => Save());
            AddButton("btn_New", "جديد", Properties.Resources.FunNew, (s, e) => Show(new AttendanceSystems()));
            AddButton("btn_Delete", "حذف", Properties.Resources.DeleteIco, (s, e) => { if (system.AttendanceID != 0) system.Delete(); Show(new AttendanceSystems()); LoadRows(); });
            PlaceGrid();
            dgv.CellClick += (s, e) => { if (Current() != null) Show(AttendanceSystems.GetAttendanceSystemsByID(Convert.ToInt32(Current()[0]))); };
            Show(id > 0 ? AttendanceSystems.GetAttendanceSystemsByID(id) : system);
            LoadRows();
        }

        void LoadRows()
        {
            var rows = new DataTable();
            foreach (string c in new[] { "الرقم", "اسم النظام", "النوع", "بداية الدوام", "نهاية الدوام", "دقائق العمل" }) rows.Columns.Add(c);
            foreach (AttendanceSystems s in AttendanceSystems.GetAvailableAttendanceSystems().Where(s => s.isActive != 'N'))
                rows.Rows.Add(s.AttendanceID, s.AttendanceString, s.AttendanceType == 1 ? Types[1] : Types[0], s.StartHour.ToString(@"hh\:mm"), s.EndHour.ToString(@"hh\:mm"), s.TotalMinutes);
            dgv.DataSource = rows;
        }

        void Show(AttendanceSystems s)
        {
            system = s;
            txt_Name.Text = s.AttendanceString;
            cmb_Type.SelectedIndex = s.AttendanceType == 1 ? 1 : 0;
            txt_Start.Text = s.StartHour.ToString(@"hh\:mm");
            txt_End.Text = s.EndHour.ToString(@"hh\:mm");
            txt_BreakStart.Text = s.StartBreak.ToString(@"hh\:mm");
            txt_BreakEnd.Text = s.EndBreak.ToString(@"hh\:mm");
            txt_Minutes.Text = s.TotalMinutes.ToString();
            txt_OverTime.Text = s.OverTimeFactor.ToString();
            chk_ForceBreak.Checked = s.ForceBreak;
            chk_Substitute.Checked = s.Substitute;
            if (s.TempStartDate > DateTimePicker.MinimumDateTime) dtp_TempStart.Value = s.TempStartDate;
            if (s.TempEndDate > DateTimePicker.MinimumDateTime) dtp_TempEnd.Value = s.TempEndDate;
            txt_TempMinutes.Text = s.TempTotalMinutes.ToString();
        }

        void Save()
        {
            TimeSpan start, end, breakStart, breakEnd;
            if (txt_Name.Text.Trim() == "" || !TimeSpan.TryParse(txt_Start.Text, out start) || !TimeSpan.TryParse(txt_End.Text, out end)
                || !TimeSpan.TryParse(txt_BreakStart.Text, out breakStart) || !TimeSpan.TryParse(txt_BreakEnd.Text, out breakEnd))
            {
                Status("أدخل اسم النظام وساعاته (08:00)", true);
                return;
            }
            system.AttendanceString = txt_Name.Text.Trim();
            system.AttendanceType = cmb_Type.SelectedIndex;
            system.StartHour = start;
            system.EndHour = end;
            system.StartBreak = breakStart;
            system.EndBreak = breakEnd;
            system.TotalMinutes = (int)Number(txt_Minutes.Text);
            system.OverTimeFactor = Number(txt_OverTime.Text);
            system.ForceBreak = chk_ForceBreak.Checked;
            system.Substitute = chk_Substitute.Checked;
            system.TempStartDate = dtp_TempStart.Value.Date;
            system.TempEndDate = dtp_TempEnd.Value.Date;
            system.TempTotalMinutes = (int)Number(txt_TempMinutes.Text);
            if (system.isActive == '\0') system.isActive = 'Y';
            if (!(system.AttendanceID == 0 ? system.Insert() : system.Update()))
            {
                Status("لم يتم الحفظ (لكل نوع نظام واحد)", true);
                return;
            }
            LoadRows();
            Status("تم الحفظ بنجاح");
        }
    }
}
