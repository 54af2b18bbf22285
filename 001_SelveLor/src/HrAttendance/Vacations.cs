using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.HrAttendance
{
    /// <summary>
    /// The employees' vacations (table vacationsdays, Classes.VacationsDays): "إضافة" asks a vacation
    /// of the chosen employee, of its kind (normal, sick, or a special holiday), from and to the
    /// times given, with its cause (new until the vacations' board accepts or refuses it); "حذف"
    /// drops the chosen one. The list shows the year's vacations of the employee, or of all.
    /// </summary>
    public class Vacations : Style.PlainScreen
    {
        public static readonly string[] Types = { "Def", "Sick", "Vac" }, TypeNames = { "إجازة عادية", "إجازة مرضية", "عطلة خاصة" };
        readonly ComboBox cmb_Employee = EmployeeList(true);
        readonly ComboBox cmb_Type;
        readonly DateTimePicker dtp_From = new DateTimePicker { Name = "dtp_From" }, dtp_To = new DateTimePicker { Name = "dtp_To" };
        readonly TextBox txt_Cause = new TextBox { Name = "txt_Cause" };

        public Vacations() : base("الإجازات", 2)
        {
            BackButton();
            Field("الموظف", cmb_Employee);
            cmb_Type = Combo("cmb_Type", "نوع الإجازة", TypeNames);
            Field("من", dtp_From);
            Field("إلى", dtp_To);
            Field("السبب", txt_Cause);
            dtp_From.Format = dtp_To.Format = DateTimePickerFormat.Custom;
            dtp_From.CustomFormat = dtp_To.CustomFormat = "yyyy-MM-dd HH:mm";
            dtp_From.Value = DateTime.Today.AddHours(8);
            dtp_To.Value = DateTime.Today.AddHours(16);
            cmb_Employee.SelectedIndexChanged += (s, e) => LoadRows();
            dtp_From.ValueChanged += (s, e) => LoadRows();
            Button("btn_Add", "إضافة", Properties.Resources.FunNew, () => AddVacation());
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, () => DeleteVacation());
            LoadRows();
        }

        void LoadRows()
        {
            int year = dtp_From.Value.Year;
            Fill(VacationsDays.AllvacsDayBetween(Selected(cmb_Employee), year + "-01-01", year + "-12-31", ""), "accepted", "EMPID");
        }

        void AddVacation()
        {
            if (Selected(cmb_Employee) == "" || dtp_To.Value <= dtp_From.Value)
            {
                Message("اختر الموظف ووقتا للإجازة");
                return;
            }
            var vacation = new VacationsDays { EmpID = Selected(cmb_Employee), TransInfo1 = dtp_From.Value, TransInfo2 = dtp_To.Value, type = Types[cmb_Type.SelectedIndex],
                hierarchy = Global.Functions.GetVal("hierarchy", "employees", "EmployeeId", Selected(cmb_Employee)), Accepted = 0, Cause = txt_Cause.Text };
            if (!vacation.insert())
            {
                Message("الإجازة موجودة سابقا");
                return;
            }
            LoadRows();
            Message("تمت إضافة الإجازة", false);
        }

        /// <summary>The vacation of a row of the list (VacationsDays.AllvacsDayBetween).</summary>
        internal static VacationsDays Of(DataRow r) => new VacationsDays
        {
            EmpID = r["EMPID"].ToString(),
            TransInfo1 = DateTime.ParseExact(r["من تاريخ"] + " " + r["من الساعة"], "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture),
            TransInfo2 = DateTime.ParseExact(r["إلى تاريخ"] + " " + r["إلى الساعة"], "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture),
            type = Types[Array.IndexOf(TypeNames, r["نوع الإجازة"].ToString())]
        };

        void DeleteVacation()
        {
            if (Current() == null) return;
            Of(Current()).Delete();
            LoadRows();
        }
    }
}
