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

        // The user's choice of the list name: the row of that id.
        static void Choose(Control screen, string name, object id)
        {
            ComboBox list = Screens.Find<ComboBox>(screen, name);
            list.SelectedItem = list.Items.Cast<SelveLor.HrAttendance.HrScreen.Item>().Single(i => i.Id.ToString() == id.ToString());
        }

        static object Chosen(Control screen, string name) => ((SelveLor.HrAttendance.HrScreen.Item)Screens.Find<ComboBox>(screen, name).SelectedItem).Id;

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
        // An attendance system of the HR systems (hrattsystems), its id.
        static int HrSystem(string name)
        {
            var system = new SelveLor.Classes.HrAttSystem { SysString = name, SysType = 0, StartHour = new TimeSpan(8, 0, 0), EndHour = new TimeSpan(16, 0, 0), TotalMinutes = 480, WeakHolidays = "", NumHoldayDays = "0" };
            Assert.True(system.Insert());
            return system.SysId;
        }

        // The employee's card of an account links it to a new employee with its data, and saves
        // his changes.
        [Fact]
        public void EmployeeCardMakesTheAccountsEmployeeAndSavesHisChanges()
        {
            int system = HrSystem("نظام البطاقة");
            string account = CoreDatabase.NewAccount("8", "موظف البطاقة");
            Control card = Screens.Open("EmployeesCard" + account);
            Screens.Find<TextBox>(card, "txt_EmpNum").Text = "7301";
            Screens.Find<TextBox>(card, "txt_Hierarchy").Text = "المحاسبة";
            Screens.Find<TextBox>(card, "txt_Cost").Text = "15";
            Choose(card, "cmb_System", system);
            Screens.Click(Screens.Find<CustomButton>(card, "btn_Save"));
            Assert.Equal("7301", Scalar($"SELECT EmployeeId FROM accounts WHERE AccountId = '{account}'"));
            Assert.Equal($"موظف البطاقة|المحاسبة|15|{system}", Scalar("SELECT CONCAT(EmployeeString, '|', hierarchy, '|', CostPerHour, '|', AttendanceID) FROM employees WHERE EmployeeId = '7301'"));

            card = Screens.Open("EmployeesCard" + account);
            Assert.True(Screens.Find<TextBox>(card, "txt_EmpNum").ReadOnly);
            Assert.Equal(system.ToString(), Chosen(card, "cmb_System").ToString());
            Screens.Find<TextBox>(card, "txt_Cost").Text = "17.5";
            Screens.Click(Screens.Find<CustomButton>(card, "btn_Save"));
            Assert.Equal(17.5, Convert.ToDouble(Scalar("SELECT CostPerHour FROM employees WHERE EmployeeId = '7301'")));
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM employees WHERE EmployeeId = '7301'")));
        }

        // The employees' history takes a contract's start and a salary change of an employee and
        // drops the one chosen; the list of the employees leaves out him whose contract ended.
        [Fact]
        public void EmployeeHistoryAddsAndDropsRowsAndTheListLeavesOutEndedContracts()
        {
            string[] ids = TwoEmployees("موظف السجل 1", "موظف السجل 2");
            int system = HrSystem("نظام السجل");
            TestDb.Exec(TestDb.Open(Db), $"UPDATE employees SET AttendanceID = {system} WHERE EmployeeId IN ('{ids[0]}', '{ids[1]}')");
            Control screen = Screens.Open("EmployeesLog");
            Choose(screen, "cmb_Employee", ids[0]);
            foreach (var (operation, value) in new[] { (0, "1200"), (2, "1350") })
            {
                Screens.Find<ComboBox>(screen, "cmb_Operation").SelectedIndex = operation;
                Screens.Find<TextBox>(screen, "txt_Value").Text = value;
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_Add"));
            }
            Assert.Equal(new[] { "تغيير الراتب|1350", "بداية عقد عمل|1200" }, GridRows(screen).Select(r => r["الحركة"] + "|" + r["الراتب"]));
            Screens.Find<DataGridView>(screen, "dgv").CurrentCell = Screens.Find<DataGridView>(screen, "dgv").Rows[0].Cells[1];
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Delete"));
            Assert.Equal("0|1200", Scalar($"SELECT GROUP_CONCAT(EOpName, '|', EValue) FROM employeeslog WHERE EmpID = '{ids[0]}'"));

            // The second's contract ends: the list finds the first (once) and not him.
            Choose(screen, "cmb_Employee", ids[1]);
            Screens.Find<ComboBox>(screen, "cmb_Operation").SelectedIndex = 0;
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Add"));
            Screens.Find<ComboBox>(screen, "cmb_Operation").SelectedIndex = 1;
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Add"));
            Control list = Screens.Open("Employees_Show");
            Screens.Find<TextBox>(list, "txt_Search").Text = "موظف السجل";
            Assert.Equal(new[] { ids[0] }, GridRows(list).Select(r => r["رقم الموظف"].ToString()));
            Screens.Click(Screens.Find<CustomButton>(list, "btn_Card"));
            Assert.Equal(ids[0], Screens.Find<TextBox>(Screens.Current(), "txt_EmpNum").Text);
        }
    }
}
