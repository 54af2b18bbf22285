/*
 * Edits attendance systems: a grid of the active ones and a card for the system held in the field
 * system. Show copies a system into the controls and makes it the current one. Save parses the
 * controls back into that same object and inserts it when its AttendanceID is 0, otherwise updates
 * it. The grid's click, the new button and the delete button all go through Show, and LoadRows
 * rebuilds the grid after a save or a delete.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;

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
    public class AttendanceSystem : Style.PlainScreen
    {
        /// <summary>
        /// The index matches AttendanceType: 0 for shifts and 1 for hours; any other type is shown
        /// as shifts.
        /// </summary>
        public static readonly string[] Types = { "ورديات", "ساعات" };
        /// <summary>
        /// The system on the card; AttendanceID 0 means it is not stored yet.
        /// </summary>
        AttendanceSystems system = new AttendanceSystems();
        readonly TextBox txt_Name = new TextBox { Name = "txt_Name" }, txt_Start = new TextBox { Name = "txt_Start" }, txt_End = new TextBox { Name = "txt_End" },
            txt_BreakStart = new TextBox { Name = "txt_BreakStart" }, txt_BreakEnd = new TextBox { Name = "txt_BreakEnd" }, txt_Minutes = new TextBox { Name = "txt_Minutes" },
            txt_OverTime = new TextBox { Name = "txt_OverTime" }, txt_TempMinutes = new TextBox { Name = "txt_TempMinutes" };
        readonly ComboBox cmb_Type;
        readonly CheckBox chk_ForceBreak = new CheckBox { Name = "chk_ForceBreak", Text = "استراحة إجبارية" }, chk_Substitute = new CheckBox { Name = "chk_Substitute", Text = "تعويض النقص" };
        readonly DateTimePicker dtp_TempStart = new DateTimePicker { Name = "dtp_TempStart" }, dtp_TempEnd = new DateTimePicker { Name = "dtp_TempEnd" };

        public AttendanceSystem(int id) : base("أنظمة الدوام", 4)
        {
            BackButton();
            Field("اسم النظام", txt_Name);
            cmb_Type = Combo("cmb_Type", "النوع", Types);
            Field("بداية الدوام", txt_Start);
            Field("نهاية الدوام", txt_End);
            Field("بداية الاستراحة", txt_BreakStart);
            Field("نهاية الاستراحة", txt_BreakEnd);
            Field("دقائق العمل", txt_Minutes);
            Field("معامل الإضافي", txt_OverTime);
            Field("", chk_ForceBreak);
            Field("", chk_Substitute);
            Field("من تاريخ (رمضان)", dtp_TempStart);
            Field("إلى تاريخ", dtp_TempEnd);
            Field("دقائق العمل فيها", txt_TempMinutes);
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, () => Save());
            Button("btn_New", "جديد", Properties.Resources.FunNew, () => Show(new AttendanceSystems()));
            // Delete runs only for a stored system; the card is cleared either way.
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, () => { if (system.AttendanceID != 0) system.Delete(); Show(new AttendanceSystems()); LoadRows(); });
            // The grid's first column holds the ID.
            dgv.CellClick += (s, e) => { if (Current() != null) Show(AttendanceSystems.GetAttendanceSystemsByID(Convert.ToInt32(Current()[0]))); };
            // An id of 0 or less starts with a blank system.
            Show(id > 0 ? AttendanceSystems.GetAttendanceSystemsByID(id) : system);
            LoadRows();
        }

        void LoadRows()
        {
            var rows = new DataTable();
            foreach (string c in new[] { "الرقم", "اسم النظام", "النوع", "بداية الدوام", "نهاية الدوام", "دقائق العمل" }) rows.Columns.Add(c);
            // Systems with isActive N are left out, so a deleted system disappears from the grid.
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
            // A picker is set only for a date above its minimum, because assigning a smaller date
            // throws; otherwise it keeps the date it showed before, which Save then writes back.
            if (s.TempStartDate > DateTimePicker.MinimumDateTime) dtp_TempStart.Value = s.TempStartDate;
            if (s.TempEndDate > DateTimePicker.MinimumDateTime) dtp_TempEnd.Value = s.TempEndDate;
            txt_TempMinutes.Text = s.TempTotalMinutes.ToString();
        }

        void Save()
        {
            TimeSpan start, end, breakStart, breakEnd;
            // All four times must parse, as in 08:00; the minutes and the factor are not checked
            // here.
            if (txt_Name.Text.Trim() == "" || !TimeSpan.TryParse(txt_Start.Text, out start) || !TimeSpan.TryParse(txt_End.Text, out end)
                || !TimeSpan.TryParse(txt_BreakStart.Text, out breakStart) || !TimeSpan.TryParse(txt_BreakEnd.Text, out breakEnd))
            {
                Message("أدخل اسم النظام وساعاته (08:00)");
                return;
            }
            system.AttendanceString = txt_Name.Text.Trim();
            system.AttendanceType = cmb_Type.SelectedIndex;
            system.StartHour = start;
            system.EndHour = end;
            system.StartBreak = breakStart;
            system.EndBreak = breakEnd;
            // The cast to int drops any fraction of the minutes.
            system.TotalMinutes = (int)Number(txt_Minutes.Text);
            system.OverTimeFactor = Number(txt_OverTime.Text);
            system.ForceBreak = chk_ForceBreak.Checked;
            system.Substitute = chk_Substitute.Checked;
            // Only the date parts are kept.
            system.TempStartDate = dtp_TempStart.Value.Date;
            system.TempEndDate = dtp_TempEnd.Value.Date;
            system.TempTotalMinutes = (int)Number(txt_TempMinutes.Text);
            // '\0' is a char's default value; a system still holding it becomes active, and any
            // system with a stored flag keeps that flag.
            if (system.isActive == '\0') system.isActive = 'Y';
            // Any refused insert or update is reported with the one-system-per-type message.
            if (!(system.AttendanceID == 0 ? system.Insert() : system.Update()))
            {
                Message("لم يتم الحفظ (لكل نوع نظام واحد)");
                return;
            }
            LoadRows();
            Message("تم الحفظ بنجاح", false);
        }
    }
}
