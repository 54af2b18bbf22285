/*
 * Maintains the holidays of an attendance system. The available systems are fetched once, and
 * their SysString values fill the system combo in the same order. That shared order lets SysId map
 * the selected index back to a system. Choosing a system runs LoadHolidays, which queries its
 * holidays with a parameter, fills the grid and clears the form. Picking a grid row through
 * RowChosen sets `current`. Save then updates that holiday, or inserts a new one when `current` is
 * 0. Delete acts only on a chosen row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Notes
{
    /// <summary>
    /// The holidays and feasts (table holidays, through Classes.Holiday) of an attendance system: a
    /// day and its description; the attendance counts them as days off. Holidays are added, changed
    /// and deleted; the grid lists the chosen system's holidays by date.
    /// </summary>
    public class Agenda : Style.PlainScreen
    {
        readonly ComboBox cmb_System;
        readonly DateTimePicker txt_Date;
        readonly TextBox txt_Description;
        /// <summary>
        /// This list's order must stay the same as the combo items, because SysId indexes it by the
        /// combo's SelectedIndex.
        /// </summary>
        readonly List<Classes.HrAttSystem> systems = Classes.HrAttSystem.GetAvailableAttendanceSystems();
        /// <summary>
        /// `current` is the HolidayId of the row being edited, or 0 for a new holiday. Save and
        /// Delete both branch on it.
        /// </summary>
        int current;

        public Agenda() : base(Functions.getLangStr("Agenda"), 1)
        {
            cmb_System = Combo("cmb_System", Functions.getLangStr("AttendanceSystem"));
            cmb_System.Items.AddRange(systems.Select(s => (object)s.SysString).ToArray());
            txt_Date = Date("txt_Date", Functions.getLangStr("Date"));
            txt_Description = Box("txt_Description", Functions.getLangStr("Description"), span: 2);
            // The description is capped at 30 characters in the box itself.
            txt_Description.MaxLength = 30;
            Button("btn_Save", Functions.getLangStr("Save"), Resources.FunSave, Save);
            Button("btn_New", Functions.getLangStr("New"), Resources.FunNew, Clear);
            Button("btn_Delete", Functions.getLangStr("Delete"), Resources.DeleteIco, Delete);
            BackButton(Functions.getLangStr("Back"));
            // The handler is attached before the first index is set, so the first system's
            // holidays load when the screen opens. With no systems the grid is never filled.
            cmb_System.SelectedIndexChanged += (s, e) => LoadHolidays();
            if (systems.Count > 0) cmb_System.SelectedIndex = 0;
        }

        /// <summary>
        /// No selection gives 0, which Save treats as "no system chosen".
        /// </summary>
        int SysId => cmb_System.SelectedIndex < 0 ? 0 : systems[cmb_System.SelectedIndex].SysId;

        void LoadHolidays()
        {
            // Backticks are stripped from the translated column titles so they cannot end the
            // quoted alias early. The SysId travels as the @SysId parameter.
            DataTable rows = Table("SELECT HolidayId, DATE_FORMAT(Date, '%Y-%m-%d') AS `" + Functions.getLangStr("Date").Replace("`", "") + "`, Description AS `"
                + Functions.getLangStr("Description").Replace("`", "") + "` FROM holidays WHERE SysId = @SysId ORDER BY Date;", "@SysId", SysId);
            Fill(rows, rows.Columns[0].ColumnName);
            // Clearing after every load drops a row chosen under another system, so the next Save
            // inserts instead of updating a holiday that is no longer listed.
            Clear();
        }

        protected override void RowChosen(DataGridViewRow row)
        {
            // Cells 0, 1 and 2 follow the query's column order: HolidayId, the date as %Y-%m-%d
            // text, and the description.
            current = int.Parse(Cell(row, 0));
            txt_Date.Value = DateTime.Parse(Cell(row, 1));
            txt_Description.Text = Cell(row, 2);
        }

        void Clear()
        {
            current = 0;
            // The date picker keeps its value, so a new holiday starts from the last date shown.
            txt_Description.Text = "";
        }

        void Save()
        {
            if (SysId == 0 || txt_Description.Text.Trim() == "")
            {
                Message(Functions.getLangStr("FillAllFields"));
                return;
            }
            Classes.Holiday holiday = new Classes.Holiday { HolidayId = current, SysId = SysId, Date = txt_Date.Value, Description = txt_Description.Text.Trim() };
            if (current == 0 ? holiday.insert() : holiday.Update())
                Message(Functions.getLangStr("SavedSuccessfully"), false);
            else
                Message(Functions.getLangStr("SaveError"));
            // Reloading after a save, even a failed one, also resets `current` through Clear.
            LoadHolidays();
        }

        void Delete()
        {
            // With no row chosen, or the confirmation declined, nothing happens.
            if (current == 0 || !Confirm(Functions.getLangStr("DeleteConfirm"))) return;
            new Classes.Holiday { HolidayId = current }.Delete();
            LoadHolidays();
        }
    }
}
