using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Style;
using Xunit;

namespace Enterprise.Tests
{
    // The HR screens (employees, attendance, fingerprint, groups, vacations) as the main window
    // opens them (MainForm.TabLoad), on the database of the money collection.
    [Collection("SelveLor money")]
    public class HrTests : IDisposable
    {
        static readonly string Db = MoneyDatabase.Name;

        public HrTests(MoneyDatabase db) { }

        public void Dispose() => Screens.CloseMainWindow();

        static object Scalar(string sql) => TestDb.Scalar(Db, sql);

        static DataRow[] GridRows(Control screen) =>
            Screens.Find<DataGridView>(screen, "dgv").Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).ToArray();

        // Two employees added on the "add employee" screen, their numbers.
        static string[] TwoEmployees(string name1, string name2, string cost = "10")
        {
            Control screen = Screens.Open("AddEmployee");
            foreach (string name in new[] { name1, name2 })
            {
                Screens.Find<TextBox>(screen, "txt_Name").Text = name;
                Screens.Find<TextBox>(screen, "txt_Cost").Text = cost;
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_AddEmp"));
            }
            return new[] { name1, name2 }.Select(n => Scalar($"SELECT EmployeeId FROM employees WHERE EmployeeString = '{n}'").ToString()).ToArray();
        }

        // The day's hours of two employees are saved with their vouchers: each employee's account
        // is owed hours x price against the wages' account; clearing a row's hours drops it.
        [Fact]
        public void DailyHoursAreSavedWithTheirVouchers()
        {
            string[] ids = TwoEmployees("عامل اليومية 1", "عامل اليومية 2", "12.5");
            string wages = CoreDatabase.NewAccount("5", "أجور اليومية");
            Control screen = Screens.Open("EmployeesPayment");
            Screens.Find<DateTimePicker>(screen, "dtp_Date").Value = new DateTime(2023, 5, 7);
            Screens.Find<Label>(screen, "lbl_WageAccId").Text = wages;
            DataRow[] rows = GridRows(screen);
            rows.Single(r => r["رقم الموظف"].ToString() == ids[0])["عدد الساعات"] = 8;
            rows.Single(r => r["رقم الموظف"].ToString() == ids[1])["عدد الساعات"] = 4;
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));

            string Day(string id) => Convert.ToString(Scalar($"SELECT CONCAT(NoHour, '|', Cost, '|', (SELECT SUM(MoneyNeg) FROM moneydet d JOIN accounts a ON a.AccountId = d.theAccountId WHERE d.MoneyId = p.MoneyId AND a.EmployeeId = p.EmployeeId)) FROM employeepayment p WHERE EmployeeId = '{id}' AND MDate = '2023-05-07'"));
            Assert.Equal("8|12.5|100", Day(ids[0]));
            Assert.Equal("4|12.5|50", Day(ids[1]));
            Assert.Equal(150.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos) FROM moneydet d JOIN money m ON m.MoneyId = d.MoneyId WHERE theAccountId = '{wages}' AND m.isActive = 'Y'")));

            // Its hours cleared, the second day is dropped with its voucher.
            GridRows(screen).Single(r => r["رقم الموظف"].ToString() == ids[1])["عدد الساعات"] = 0;
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
            Assert.Equal("", Day(ids[1]));
            Assert.Equal(100.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos) FROM moneydet d JOIN money m ON m.MoneyId = d.MoneyId WHERE theAccountId = '{wages}' AND m.isActive = 'Y'")));
        }
        // The month's salaries are paid to two employees, each from his last salary change (else
        // his cost) with its voucher; the statement's voucher opens the month at that salary, whose
        // deletion takes its voucher back.
        [Fact]
        public void MonthSalariesArePaidWithTheirVouchersAndOneIsTakenBack()
        {
            string[] ids = TwoEmployees("موظف الراتب 1", "موظف الراتب 2", "900");
            Assert.True(new SelveLor.Classes.EmployeesLog { EmpID = ids[0], EOpName = "2", EValue = 1500, EDate = new DateTime(2023, 1, 1) }.insert());
            string salaries = CoreDatabase.NewAccount("5", "رواتب الموظفين");
            Control screen = Screens.Open("EmployeesSalaries");
            Screens.Find<DateTimePicker>(screen, "dtp_Date").Value = new DateTime(2023, 6, 30);
            Screens.Find<Label>(screen, "lbl_SalaryAccId").Text = salaries;
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));

            string Paid(string id) => Convert.ToString(Scalar($"SELECT CONCAT(s.Salary, '|', m.MoneyType, '|', d.MoneyNeg) FROM employeessalaries s JOIN money m ON m.FileId = s.Id AND m.isActive = 'Y' JOIN moneydet d ON d.MoneyId = m.MoneyId AND d.MoneyNeg > 0 WHERE s.EmpId = '{id}' AND s.TransDate = '2023-06-30'"));
            Assert.Equal("1500|EmpSalary|1500", Paid(ids[0]));
            Assert.Equal("900|EmpSalary|900", Paid(ids[1]));
            // Paid once: a second save pays no one again.
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
            Assert.Equal(1L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM employeessalaries WHERE EmpId = '{ids[0]}'")));

            string salaryId = Scalar($"SELECT Id FROM employeessalaries WHERE EmpId = '{ids[1]}'").ToString();
            screen = Screens.Open("EmployeesSalaries*" + salaryId);
            Assert.Equal(salaryId, ((DataRowView)Screens.Find<DataGridView>(screen, "dgv").CurrentRow.DataBoundItem)["Id"].ToString());
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Delete"));
            Assert.Equal("", Paid(ids[1]));
            Assert.Equal(0L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM employeessalaries WHERE Id = {salaryId}")));
            Assert.Equal("1500|EmpSalary|1500", Paid(ids[0]));
        }
    }
}
