using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.HrAttendance
{
    /// <summary>
    /// The vacations' board: the year's balance of each employee (VacationsDays.AllEmpoyeeLog: the
    /// vacations of his contract and of his system, those taken and those left), and under it the
    /// vacations asked of the year, the new ones to accept ("قبول") or refuse ("رفض").
    /// </summary>
    public class VacationsDashBoard : Style.PlainScreen
    {
        readonly DataGridView dgv_Balance = new DataGridView { Name = "dgv_Balance" };

        public VacationsDashBoard() : base("لوحة الإجازات", 0)
        {
            BackButton();
            ControlsStyle.FormatDgv(dgv_Balance, false, false, false, true);
            PP.Controls.Add(dgv_Balance);
            Button("btn_Accept", "قبول", Properties.Resources.FunActive, () => Answer(1));
            Button("btn_Refuse", "رفض", Properties.Resources.DeleteIco, () => Answer(2));
            dgv_Balance.Bounds = new Rectangle(20, dgv.Top, 850, dgv.Height / 2 - 5);
            dgv.Bounds = new Rectangle(20, dgv_Balance.Bottom + 10, 850, dgv.Height - dgv_Balance.Height - 10);
            LoadRows();
        }

        void LoadRows()
        {
            dgv_Balance.DataSource = VacationsDays.AllEmpoyeeLog();
            int year = DateTime.Today.Year;
            Fill(VacationsDays.AllvacsDayBetween("", year + "-01-01", year + "-12-31", ""), "accepted", "EMPID");
        }

        /// <summary>Accepts (1) or refuses (2) the chosen vacation.</summary>
        void Answer(int accepted)
        {
            if (Current() == null) return;
            VacationsDays vacation = Vacations.Of(Current());
            Execute("UPDATE vacationsdays SET Accepted = @accepted WHERE EmpID = @emp AND TransInfo1 = @start AND type = @type;",
                "@accepted", accepted, "@emp", vacation.EmpID, "@start", vacation.TransInfo1, "@type", vacation.type);
            LoadRows();
        }
    }
}
