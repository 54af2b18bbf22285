/*
 * Edits one machine maintenance and the workers' hours logged against it. The constructor lays out
 * the fields, buttons and grid through the PlainScreen helpers, then loads a stored maintenance
 * only in mode 1. The shared `maintenance` object ties the actions together: a MaintenanceId of 0
 * means it has not been saved yet. Save inserts it while the id is 0 and updates it afterwards.
 * AddWork and Delete refuse to run until the maintenance has an id. ShowWork rebuilds the hours
 * grid from MaintenanceEmployees whenever a maintenance is loaded or a worker row is added.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Money
{
    /// <summary>
    /// A machine's maintenance (Classes.Maintenance): new (0, "MaintenanceNew") or the one in
    /// GlobalVars.idParameter (1, "MaintenanceEdit"): the machine, the state (مفتوح / مغلق), the dates,
    /// the cause, problem and solution, the estimated cost and time, and the workers' hours on it
    /// (MaintenanceEmployees: a worker, a day, from and to, the cost), which the workers' report
    /// (MaintEmpReport) sums once the maintenance is closed.
    /// </summary>
    public class TestTab : Style.PlainScreen
    {
        /// <summary>
        /// These labels hold the chosen account ids as text, filled by SetAccount or the Account
        /// picker. Save and AddWork read them with int.TryParse, so empty or non-numeric text
        /// counts as nothing chosen.
        /// </summary>
        readonly Label lbl_Machine, lbl_EmpId;
        readonly ComboBox cmb_State;
        readonly DateTimePicker txt_Start, txt_End, txt_WorkDate;
        readonly TextBox txt_Cost, txt_Time, txt_Cause, txt_Problem, txt_Solution, txt_Notes, txt_From, txt_To, txt_WorkCost;
        /// <summary>
        /// A new, unsaved maintenance is the starting state, so mode 0 and a failed load both end
        /// in an insert on Save.
        /// </summary>
        Classes.Maintenance maintenance = new Classes.Maintenance();

        public TestTab(int mode) : base("صيانة جديدة", 5)
        {
            lbl_Machine = Account("Machine", "الماكنة", "Resource");
            cmb_State = Combo("cmb_State", "الوضع", "مفتوح", "مغلق");
            txt_Start = Date("txt_Start", "تاريخ البدء", DateTime.Today);
            txt_End = Date("txt_End", "تاريخ الانتهاء", DateTime.Today);
            txt_Cost = Box("txt_Cost", "التكلفة المقدرة", "0");
            txt_Time = Box("txt_Time", "الوقت المقدر", "0");
            txt_Cause = Box("txt_Cause", "السبب");
            txt_Problem = Box("txt_Problem", "المشكلة");
            txt_Solution = Box("txt_Solution", "الحل");
            txt_Notes = Field("ملاحظات", new TextBox { Name = "txt_Notes" }, 3);
            lbl_EmpId = Account("EmpId", "العامل", "Employee");
            txt_WorkDate = Date("txt_WorkDate", "يوم العمل", DateTime.Today);
            txt_From = Box("txt_From", "من ساعة", "08:00");
            txt_To = Box("txt_To", "إلى ساعة", "16:00");
            txt_WorkCost = Box("txt_WorkCost", "تكلفة العمل", "0");
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, Save);
            Button("btn_AddWork", "إضافة عامل", Properties.Resources.FunNew, AddWork);
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, Delete);
            BackButton();
            // Only mode 1 with a numeric idParameter loads a record. Any other case leaves the
            // blank maintenance built at field initialisation.
            if (mode == 1 && int.TryParse(Welcome.Globals.GlobalVars.idParameter, out int id)) ShowMaintenance(id);
        }

        void ShowMaintenance(int id)
        {
            // A fresh object is created before the lookup so fields from an earlier record cannot
            // leak into this one.
            maintenance = new Classes.Maintenance();
            maintenance.retreiveMaintenance(id);
            // If the lookup leaves MaintenanceId at 0, the screen stays as a new maintenance and
            // nothing below is filled.
            if (maintenance.MaintenanceId == 0) return;
            LLL.Text = "صيانة رقم " + id;
            SetAccount(lbl_Machine, maintenance.ResourceId.ToString(), Classes.Resources.retreiveResourceString(maintenance.ResourceId.ToString()));
            // The stored state string selects the combo item only when it equals one of the two
            // items added in the constructor.
            cmb_State.SelectedItem = maintenance.State;
            txt_Start.Value = maintenance.StartDate;
            txt_End.Value = maintenance.EndDate;
            txt_Cost.Text = maintenance.ETCost;
            txt_Time.Text = maintenance.ETTime;
            txt_Cause.Text = maintenance.Cause;
            txt_Problem.Text = maintenance.Problem;
            txt_Solution.Text = maintenance.Solution;
            txt_Notes.Text = maintenance.Notes;
            ShowWork();
        }

        void ShowWork()
        {
            DataTable rows = new DataTable();
            // The first column, MaintEmpId, is named as the row key for Fill. The other headers
            // are display text only.
            foreach (string c in new[] { "MaintEmpId", "العامل", "اليوم", "من", "إلى", "التكلفة" }) rows.Columns.Add(c);
            foreach (MaintenanceEmployees w in MaintenanceEmployees.AllMaintenancesEmployees(maintenance.MaintenanceId))
                rows.Rows.Add(w.MaintEmpId, Classes.Accounts.RetreiveAccountString(w.EmpID.ToString()), w.Mdate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat),
                    w.StartHour.ToString("HH:mm"), w.EndHour.ToString("HH:mm"), w.TCost);
            Fill(rows, "MaintEmpId");
        }

        void Save()
        {
            // The checks run in order machine, then cost and time. The first failure shows its
            // message and nothing is written.
            if (!int.TryParse(lbl_Machine.Text, out int machine)) { Message("اختر الماكنة"); return; }
            if (!Number(txt_Cost, out double cost) || !Number(txt_Time, out double time)) { Message("أدخل التكلفة والوقت"); return; }
            maintenance.ResourceId = machine;
            maintenance.State = cmb_State.SelectedItem.ToString();
            maintenance.StartDate = txt_Start.Value.Date;
            maintenance.EndDate = txt_End.Value.Date;
            // The estimated cost and time are stored as the text of the parsed doubles, so input
            // "12.50" is saved as "12.5".
            maintenance.ETCost = cost.ToString();
            maintenance.ETTime = time.ToString();
            maintenance.Cause = txt_Cause.Text;
            maintenance.Problem = txt_Problem.Text;
            maintenance.Solution = txt_Solution.Text;
            maintenance.Notes = txt_Notes.Text;
            // A MaintenanceId of 0 selects insert; otherwise update runs. On failure the header
            // keeps its old text.
            if (!(maintenance.MaintenanceId == 0 ? maintenance.insert() : maintenance.update())) { Message("لم يتم الحفظ"); return; }
            // The header shows the MaintenanceId as it stands after the save.
            LLL.Text = "صيانة رقم " + maintenance.MaintenanceId;
            Message("تم الحفظ", false);
        }

        void AddWork()
        {
            // Worker rows are tied to the maintenance's id, so an unsaved maintenance (id 0)
            // cannot take any.
            if (maintenance.MaintenanceId == 0) { Message("احفظ الصيانة أولا"); return; }
            if (!int.TryParse(lbl_EmpId.Text, out int emp)) { Message("اختر العامل"); return; }
            // Both hours must match exactly HH:mm after trimming, and the end must be later than
            // the start. With 08:00 and 16:00 the row is accepted; with 16:00 and 08:00, or two
            // equal hours, it is rejected, so a shift cannot cross midnight. Both values carry the
            // same current date from TryParseExact, so comparing them compares the hours alone.
            if (!DateTime.TryParseExact(txt_From.Text.Trim(), "HH:mm", null, System.Globalization.DateTimeStyles.None, out DateTime from)
                || !DateTime.TryParseExact(txt_To.Text.Trim(), "HH:mm", null, System.Globalization.DateTimeStyles.None, out DateTime to) || to <= from)
            { Message("أدخل الساعات"); return; }
            if (!Number(txt_WorkCost, out double cost)) { Message("أدخل التكلفة"); return; }
            // Only the date part of the work day is kept. The insert result is not checked, and
            // the grid is reloaded either way.
            new MaintenanceEmployees { MaintenanceId = maintenance.MaintenanceId, EmpID = emp, Mdate = txt_WorkDate.Value.Date, StartHour = from, EndHour = to, TCost = cost.ToString() }.insert();
            ShowWork();
            Message("تمت الإضافة", false);
        }

        void Delete()
        {
            if (maintenance.MaintenanceId == 0) { Message("الصيانة غير محفوظة"); return; }
            // The confirmation panel must return true, otherwise nothing is deleted.
            if (!Style.ScreenMessages.GetPanel("حذف", "هل تريد حذف الصيانة؟", true, true, false)) return;
            Classes.Maintenance.Permenantdelete(maintenance.MaintenanceId.ToString());
            Message("تم الحذف", false);
            // The tab closes after deletion because the screen's record no longer exists.
            Welcome.StartForm.myHome.TabClose(false);
        }
    }
}
