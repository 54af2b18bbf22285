using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Style;

namespace SelveLor.HrAttendance
{
    /// <summary>
    /// The face clocks' screen: "قراءة الساعات" reads every clock of HrDevicesForm through
    /// Helper.nFaceReader, which reports here: its steps in the messages (AppendText), its state
    /// (settext), the punches it saved to hrattnotready (ListHrNotRRR, listed by ManageGui) and the
    /// clocks or employees it could not take (mssgerrors). A clock's number of an unknown employee
    /// makes him when the option Auto-Employee is on (getAutoEmployee); with "مسح الساعة" the clock
    /// read is emptied. "معالجة" (shown by the option HrAtt-Calculate-Button, run after each read by
    /// Hr-Attendance-Auto-Process) makes the days of the punches read.
    /// </summary>
    public class HRAttendanceNew : Style.PlainScreen
    {
        static HRAttendanceNew current;
        public List<string> mssgerrors = new List<string>();
        public List<HrAttNotReady> ListHrNotRRR = new List<HrAttNotReady>();
        public bool flagDelete;
        readonly TextBox txt_Messages = new TextBox { Name = "txt_Messages", Multiline = true, ScrollBars = ScrollBars.Vertical, ReadOnly = true, RightToLeft = RightToLeft.Yes };
        readonly Label lbl_State = new Label { Name = "lbl_State", ForeColor = Color.White };
        readonly CheckBox chk_Delete = new CheckBox { Name = "chk_Delete", Text = "مسح الساعة بعد القراءة" };
        readonly CustomButton btn_Read;

        public HRAttendanceNew() : base("قراءة ساعات الوجه", 1)
        {
            BackButton();
            current = this;
            chk_Delete.Checked = SystemOptions.GetVal("Clear-HrAtt-Clock") == "Y";
            Field("", chk_Delete);
            Field("الحالة", lbl_State, 2);
            btn_Read = Button("btn_Read", "قراءة الساعات", Properties.Resources.Refresh, async () => await ReadClocks());
            Button("btn_Process", "معالجة", Properties.Resources.Process, () => { Functions.Processing(); settext("تمت المعالجة"); })
                .Visible = SystemOptions.GetVal("HrAtt-Calculate-Button") == "Y";
            txt_Messages.Bounds = new Rectangle(20, dgv.Top, 280, dgv.Height);
            dgv.Bounds = new Rectangle(310, dgv.Top, 560, dgv.Height);
            PP.Controls.Add(txt_Messages);
            ManageGui();
        }

        /// <summary>Reads every clock in turn; the messages tell what each gave.</summary>
        public async System.Threading.Tasks.Task ReadClocks()
        {
            btn_Read.Enable = false;
            mssgerrors.Clear();
            ListHrNotRRR.Clear();
            flagDelete = chk_Delete.Checked;
            try
            {
                List<string[]> devices = HrDevicesForm.Devices();
                if (devices.Count == 0) mssgerrors.Add("لم تعرف ساعات الدوام");
                foreach (string[] device in devices)
                    await Helper.nFaceReader.ReadClock(this, device[0], device[1] == "" ? "5001" : device[1]);
                foreach (string error in mssgerrors) AppendText(error);
                if (SystemOptions.GetVal("Hr-Attendance-Auto-Process") == "Y") Functions.Processing();
            }
            finally
            {
                btn_Read.Enable = true;
                ManageGui();
            }
        }

        /// <summary>Adds a line to the messages of the screen that is reading.</summary>
        public static void AppendText(string text)
        {
            HRAttendanceNew form = current;
            if (form == null || form.txt_Messages.IsDisposed) return;
            if (form.txt_Messages.InvokeRequired) form.txt_Messages.BeginInvoke(new Action(() => AppendText(text)));
            else form.txt_Messages.AppendText(text + Environment.NewLine);
        }

        public void settext(string text)
        {
            if (lbl_State.InvokeRequired) lbl_State.BeginInvoke(new Action(() => settext(text)));
            else lbl_State.Text = text;
        }

        /// <summary>The employee of a clock's number that no employee has yet, under the first attendance system (null when none can be made).</summary>
        public Employee getAutoEmployee(string empId)
        {
            Employee employee = NewEmployee(empId, "موظف " + empId, 0);
            HrAttSystem system = HrAttSystem.GetAvailableAttendanceSystems().FirstOrDefault();
            if (employee == null || system == null) return employee;
            employee.AttendanceID = system.SysId;
            employee.update();
            return employee;
        }

        /// <summary>Lists the punches read.</summary>
        public void ManageGui()
        {
            if (dgv.InvokeRequired)
            {
                dgv.BeginInvoke(new Action(ManageGui));
                return;
            }
            var rows = new DataTable();
            rows.Columns.Add("رقم الموظف");
            rows.Columns.Add("الوقت");
            foreach (HrAttNotReady punch in ListHrNotRRR) rows.Rows.Add(punch.EmpID, punch.TransInfo.ToString("yyyy-MM-dd HH:mm"));
            dgv.DataSource = rows;
        }
    }
}
