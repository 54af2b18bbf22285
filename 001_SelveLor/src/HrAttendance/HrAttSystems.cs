/*
 * Lists the active attendance systems and edits one at a time through the field system, which
 * holds the system shown in the card. Show copies a system into the controls, and Save copies the
 * controls back into the same object, inserting it when its SysId is 0 and updating it otherwise.
 * Delete acts on the same object. Clicking a grid row reloads that system by id before showing it.
 * The kind is stored as 1 to 3 while the combo's indexes run 0 to 2, and the days off are kept as
 * one character per day.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.HrAttendance
{
    /// <summary>
    /// The attendance systems of the employees (table hrattsystems, Classes.HrAttSystem): the list
    /// of the active ones and the card of the chosen one (its name, kind, hours, minutes of work,
    /// overtime factor, the days of the month, of vacation and sick leave, lateness and overtime
    /// margins, whether the cost is by month, and the week's days off, Saturday first); "جديد"
    /// empties the card, "حفظ" adds or saves it, "حذف" retires the chosen system.
    /// </summary>
    public class HrAttSystems : Style.PlainScreen
    {
        /// <summary>
        /// Index 0 is blank so that SysType 1 to 3 maps straight to its name; the combo takes its
        /// entries from index 1 on.
        /// </summary>
        public static readonly string[] Kinds = { "", "ساعات", "راتب شهري", "راتب ثابت" };
        static readonly string[] WeekDays = { "السبت", "الأحد", "الاثنين", "الثلاثاء", "الأربعاء", "الخميس", "الجمعة" };
        HrAttSystem system = new HrAttSystem();
        readonly TextBox txt_Name = new TextBox { Name = "txt_Name" }, txt_Start = new TextBox { Name = "txt_Start" }, txt_End = new TextBox { Name = "txt_End" },
            txt_Minutes = new TextBox { Name = "txt_Minutes" }, txt_OverTime = new TextBox { Name = "txt_OverTime" }, txt_Days = new TextBox { Name = "txt_Days" },
            txt_Vac = new TextBox { Name = "txt_Vac" }, txt_Sick = new TextBox { Name = "txt_Sick" }, txt_Late = new TextBox { Name = "txt_Late" },
            txt_Extra = new TextBox { Name = "txt_Extra" }, txt_Shift = new TextBox { Name = "txt_Shift" };
        readonly ComboBox cmb_Kind;
        readonly CheckBox chk_ByMonth = new CheckBox { Name = "chk_ByMonth", Text = "التكلفة شهرية" };
        /// <summary>
        /// Seven boxes in the order of WeekDays; box i stands for character i of WeakHolidays.
        /// </summary>
        readonly CheckBox[] chk_Days = WeekDays.Select((d, i) => new CheckBox { Name = "chk_Day" + i, Text = d }).ToArray();

        public HrAttSystems() : base("أنظمة الدوام", 5)
        {
            BackButton();
            Field("اسم النظام", txt_Name);
            cmb_Kind = Combo("cmb_Kind", "النوع", Kinds.Skip(1).ToArray());
            Field("بداية الدوام", txt_Start);
            Field("نهاية الدوام", txt_End);
            Field("دقائق العمل", txt_Minutes);
            Field("معامل الإضافي", txt_OverTime);
            Field("أيام الشهر", txt_Days);
            Field("أيام الإجازة", txt_Vac);
            Field("الإجازة المرضية", txt_Sick);
            Field("تأخير بعد (دقيقة)", txt_Late);
            Field("إضافي بعد (دقيقة)", txt_Extra);
            Field("إزاحة الوردية (دقيقة)", txt_Shift);
            Field("", chk_ByMonth);
            // Only the first day box gets the caption; the rest get an empty label.
            foreach (CheckBox day in chk_Days) Field(day == chk_Days[0] ? "العطلة الأسبوعية" : "", day);
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, () => Save());
            Button("btn_New", "جديد", Properties.Resources.FunNew, () => Show(new HrAttSystem()));
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, () => Delete());
            // Column 0 of the grid holds SysId, the first column LoadRows adds, converted to int
            // for the lookup. A null result leaves the card as it was, because Show returns on
            // null.
            dgv.CellClick += (s, e) => { if (Current() != null) Show(HrAttSystem.GetAttendanceSystemsByID(Convert.ToInt32(Current()[0]))); };
            Show(system);
            LoadRows();
        }

        void LoadRows()
        {
            var rows = new DataTable();
            foreach (string c in new[] { "الرقم", "اسم النظام", "النوع", "بداية الدوام", "نهاية الدوام", "دقائق العمل", "معامل الإضافي", "أيام الإجازة" }) rows.Columns.Add(c);
            foreach (HrAttSystem s in HrAttSystem.GetAvailableAttendanceSystems())
                rows.Rows.Add(s.SysId, s.SysString, s.SysType > 0 && s.SysType < Kinds.Length ? Kinds[s.SysType] : "", s.StartHour.ToString(@"hh\:mm"), s.EndHour.ToString(@"hh\:mm"), s.TotalMinutes, s.OverTimeFactor, s.NumVacDay);
            dgv.DataSource = rows;
        }

        void Show(HrAttSystem s)
        {
            if (s == null) return;
            system = s;
            txt_Name.Text = s.SysString;
            // SysType 1 to 3 becomes combo index 0 to 2, and any other value falls back to the
            // first entry. For example, SysType 2 ("راتب شهري") selects index 1.
            cmb_Kind.SelectedIndex = s.SysType > 0 && s.SysType < Kinds.Length ? s.SysType - 1 : 0;
            txt_Start.Text = s.StartHour.ToString(@"hh\:mm");
            txt_End.Text = s.EndHour.ToString(@"hh\:mm");
            txt_Minutes.Text = s.TotalMinutes.ToString();
            txt_OverTime.Text = s.OverTimeFactor.ToString();
            txt_Days.Text = s.NumDay.ToString();
            txt_Vac.Text = s.NumVacDay.ToString();
            txt_Sick.Text = s.NumVacSick.ToString();
            txt_Late.Text = s.LateAfter.ToString();
            txt_Extra.Text = s.ExtraAfter.ToString();
            txt_Shift.Text = s.ShiftMinutes.ToString();
            chk_ByMonth.Checked = s.costbymonth;
            // A null or short WeakHolidays leaves the missing days unchecked, and only 'Y' checks
            // a box. For example, "NNNNNNY" checks only Friday.
            for (int i = 0; i < chk_Days.Length; i++) chk_Days[i].Checked = (s.WeakHolidays ?? "").Length > i && s.WeakHolidays[i] == 'Y';
        }

        void Save()
        {
            TimeSpan start, end;
            // Only the name and the two times are checked here, and the times must parse as
            // TimeSpan (for example 08:00). The other fields go through Number unchecked.
            if (txt_Name.Text.Trim() == "" || !TimeSpan.TryParse(txt_Start.Text, out start) || !TimeSpan.TryParse(txt_End.Text, out end))
            {
                Message("أدخل اسم النظام وساعات الدوام (08:00)");
                return;
            }
            system.SysString = txt_Name.Text.Trim();
            // Reverses the mapping in Show: combo index 0 to 2 is stored as SysType 1 to 3.
            system.SysType = cmb_Kind.SelectedIndex + 1;
            system.StartHour = start;
            system.EndHour = end;
            system.TotalMinutes = (int)Number(txt_Minutes.Text);
            system.OverTimeFactor = Number(txt_OverTime.Text);
            system.NumDay = (int)Number(txt_Days.Text);
            system.NumVacDay = (int)Number(txt_Vac.Text);
            system.NumVacSick = (int)Number(txt_Sick.Text);
            system.LateAfter = (int)Number(txt_Late.Text);
            system.ExtraAfter = (int)Number(txt_Extra.Text);
            system.ShiftMinutes = (int)Number(txt_Shift.Text);
            system.costbymonth = chk_ByMonth.Checked;
            // Seven characters, one per box in WeekDays order: 'Y' for checked and 'N' for
            // unchecked.
            system.WeakHolidays = string.Concat(chk_Days.Select(c => c.Checked ? 'Y' : 'N'));
            // Set only when the system has none yet, from the count of checked days. A stored
            // value is kept even when the days change.
            system.NumHoldayDays = system.NumHoldayDays ?? chk_Days.Count(c => c.Checked).ToString();
            // A new system has '\0' in both flags, so it gets 'N' for Ramadan and 'Y' for active.
            // Values loaded from a stored system stay as they are.
            if (system.isRamadanActive == '\0') system.isRamadanActive = 'N';
            if (system.isActive == '\0') system.isActive = 'Y';
            // Inserts when SysId is 0 and updates otherwise. A false result leaves the card as
            // entered and the grid not reloaded.
            if (!(system.SysId == 0 ? system.Insert() : system.Update()))
            {
                Message("لم يتم الحفظ");
                return;
            }
            LoadRows();
            Message("تم الحفظ بنجاح", false);
        }

        void Delete()
        {
            // An unsaved card has nothing to delete.
            if (system.SysId == 0) return;
            system.Delete();
            // Emptying the card sets SysId back to 0, so a following Save inserts a new system
            // instead of writing to the retired one.
            Show(new HrAttSystem());
            LoadRows();
        }
    }
}
