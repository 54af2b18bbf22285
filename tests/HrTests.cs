/*
 * Drives the HR, attendance, subscription, fingerprint, group, vacation and evaluation screens
 * through their controls, then checks with direct SQL the rows they leave in the shared database.
 * Each test builds its own employees, accounts and systems through the helpers (TwoEmployees,
 * EmployeesOfSystem, HrSystem, SubscriptionType), opens screens by name through Screens, fills
 * fields, clicks buttons and then queries the tables. Before a read, Clocks sets the clock
 * addresses option, and Folder.Run supplies a folder where the clock, face and fingerprint files
 * are written. Any option or thread culture a test changes is put back in a finally block, and
 * Dispose closes the main window after each test.
 */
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
        /// <summary>
        /// Every Scalar and Exec call in the class runs against this database name, which is taken
        /// from the fixture type that xUnit passes to the constructor through the collection.
        /// </summary>
        static readonly string Db = MoneyDatabase.Name;

        // The salaries' and subscriptions' numbers are their vouchers' files (FileId): they are
        // kept apart from the other tests' files (notes, money files) of the shared database.
        public HrTests(MoneyDatabase db)
        {
            // xUnit builds a new instance for each test, so this runs before every test. In MySQL,
            // an AUTO_INCREMENT set at or below a table's current maximum becomes maximum plus
            // one, so repeating the statement never reuses a number. New salary Ids and
            // subscription PIds therefore stay at 900000 or above, and a money query joined on
            // FileId matches only these vouchers. Both series start from the same number, so a
            // salary Id can equal a subscription PId, which
            // SubscriptionKeepsToItsOwnVouchersOfItsNumber depends on.
            TestDb.Exec(Db, "ALTER TABLE employeessalaries AUTO_INCREMENT = 900000; ALTER TABLE participation AUTO_INCREMENT = 900000;");
        }

        /// <summary>
        /// Called after each test, so the screens one test opened are closed before the next test
        /// opens its own through Screens.Open.
        /// </summary>
        public void Dispose() => Screens.CloseMainWindow();

        // The user's choice of the list name: the row of that id.
        static void Choose(Control screen, string name, object id)
        {
            // Find is given the control's name, so a renamed combo fails here before any item is
            // compared.
            ComboBox list = Screens.Find<ComboBox>(screen, name);
            // Ids are compared as strings, so an int system id or a long criterion id matches an
            // item whose Id holds the same digits. Single throws when no item or more than one
            // item has that id. Setting SelectedItem raises the combo's selection events, as a
            // user's pick does, so screens that reload on a change of employee do so here.
            list.SelectedItem = list.Items.Cast<SelveLor.Style.PlainScreen.Item>().Single(i => i.Id.ToString() == id.ToString());
        }

        /// <summary>
        /// Casts the selected item back to PlainScreen.Item and returns its Id. With nothing
        /// selected the cast gives null and reading Id throws, which fails the calling assert.
        /// </summary>
        static object Chosen(Control screen, string name) => ((SelveLor.Style.PlainScreen.Item)Screens.Find<ComboBox>(screen, name).SelectedItem).Id;

        // A click of the user on the current row of the list.
        static void CellClick(DataGridView dgv) =>
            typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(dgv, new object[] { new DataGridViewCellEventArgs(1, dgv.CurrentRow.Index) });

        /// <summary>
        /// Every database check in the tests goes through here against Db. Callers turn the result
        /// with Convert so that numeric columns compare the same whatever type the provider
        /// returns.
        /// </summary>
        static object Scalar(string sql) => TestDb.Scalar(Db, sql);

        /// <summary>
        /// Reads the DataRow behind each row of the grid named dgv, in displayed order, so ordered
        /// asserts also check the grid's sort. Tests write hours or values into these rows and then
        /// click save, and that edits the table the grid is bound to.
        /// </summary>
        static DataRow[] GridRows(Control screen) =>
            Screens.Find<DataGridView>(screen, "dgv").Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).ToArray();

        // Two employees added on the "add employee" screen, their numbers.
        static string[] TwoEmployees(string name1, string name2, string cost = "10")
        {
            // A single AddEmployee screen is opened and refilled for both employees, so the two
            // rows come from two clicks of the same add button.
            Control screen = Screens.Open("AddEmployee");
            foreach (string name in new[] { name1, name2 })
            {
                // The name is set before each click. Every test passes names of its own, which the
                // lookup at the end depends on.
                Screens.Find<TextBox>(screen, "txt_Name").Text = name;
                // Cost goes in as text, as typed, so "12.5" checks that the screen parses the
                // decimal. Both employees of a call get the same cost.
                Screens.Find<TextBox>(screen, "txt_Cost").Text = cost;
                // Each click of btn_AddEmp adds one employee from the current text. The employee's
                // number is not read from the screen.
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_AddEmp"));
            }
            // Each number is fetched afterwards by the employee's name. The array keeps the order
            // of the names, so ids[0] belongs to name1 and ids[1] to name2.
            return new[] { name1, name2 }.Select(n => Scalar($"SELECT EmployeeId FROM employees WHERE EmployeeString = '{n}'").ToString()).ToArray();
        }

        // The day's hours of two employees are saved with their vouchers: each employee's account
        // is owed hours x price against the wages' account; clearing a row's hours drops it.
        [Fact]
        public void DailyHoursAreSavedWithTheirVouchers()
        {
            // Both day workers cost 12.5 an hour, and the voucher amounts below follow from that
            // price.
            string[] ids = TwoEmployees("عامل اليومية 1", "عامل اليومية 2", "12.5");
            // The new account's id is returned and used as the wages account credited against the
            // employees.
            string wages = CoreDatabase.NewAccount("5", "أجور اليومية");
            Control screen = Screens.Open("EmployeesPayment");
            // The same day, 2023-05-07, is the filter of the Day query below, so the screen's date
            // decides which employeepayment rows are checked.
            Screens.Find<DateTimePicker>(screen, "dtp_Date").Value = new DateTime(2023, 5, 7);
            // The screen reads the account to charge from this label's text.
            // HrScreensRefuseWhatTheyCannotSave leaves it empty and nothing is saved.
            Screens.Find<Label>(screen, "lbl_WageAccId").Text = wages;
            // The rows are taken once. Hours written into them reach the bound table before the
            // save reads it.
            DataRow[] rows = GridRows(screen);
            rows.Single(r => r["رقم الموظف"].ToString() == ids[0])["عدد الساعات"] = 8;
            rows.Single(r => r["رقم الموظف"].ToString() == ids[1])["عدد الساعات"] = 4;
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));

            // Joins a day's hours and cost with the total MoneyNeg of its voucher lines on the
            // employee's own account. MySQL's CONCAT gives NULL when any part is NULL, and when
            // the day has no row at all Convert.ToString gives an empty string. A day that was
            // dropped therefore reads as "".
            string Day(string id) => Convert.ToString(Scalar($"SELECT CONCAT(NoHour, '|', Cost, '|', (SELECT SUM(MoneyNeg) FROM moneydet d JOIN accounts a ON a.AccountId = d.theAccountId WHERE d.MoneyId = p.MoneyId AND a.EmployeeId = p.EmployeeId)) FROM employeepayment p WHERE EmployeeId = '{id}' AND MDate = '2023-05-07'"));
            // 8 hours × 12.5 = 100 owed on the first employee's account.
            Assert.Equal("8|12.5|100", Day(ids[0]));
            // 4 hours × 12.5 = 50 for the second employee.
            Assert.Equal("4|12.5|50", Day(ids[1]));
            // The wages account is credited 100 + 50 = 150 over active vouchers only. The isActive
            // filter means a dropped voucher stops counting whether it is removed or only
            // deactivated.
            Assert.Equal(150.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos) FROM moneydet d JOIN money m ON m.MoneyId = d.MoneyId WHERE theAccountId = '{wages}' AND m.isActive = 'Y'")));

            // Its hours cleared, the second day is dropped with its voucher.
            GridRows(screen).Single(r => r["رقم الموظف"].ToString() == ids[1])["عدد الساعات"] = 0;
            // The second save runs on the same screen after the second employee's hours were set
            // to 0. It must drop his day and voucher and leave the first employee's as they were.
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
            // No employeepayment row is left for that day, so CONCAT has nothing to join and Day
            // gives "".
            Assert.Equal("", Day(ids[1]));
            // Only the first employee's 100 remains credited: 150 − 50.
            Assert.Equal(100.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos) FROM moneydet d JOIN money m ON m.MoneyId = d.MoneyId WHERE theAccountId = '{wages}' AND m.isActive = 'Y'")));
        }
        // The month's salaries are paid to two employees, each from his last salary change (else
        // his cost) with its voucher; the statement's voucher opens the month at that salary, whose
        // deletion takes its voucher back.
        [Fact]
        public void MonthSalariesArePaidWithTheirVouchersAndOneIsTakenBack()
        {
            // Both employees cost 900. Only the second employee is paid at this cost, because the
            // first has a salary change below.
            string[] ids = TwoEmployees("موظف الراتب 1", "موظف الراتب 2", "900");
            // A history row with operation "2" sets the first employee's salary to 1500 from
            // January, so the June payment must take 1500 instead of his cost of 900.
            Assert.True(new SelveLor.Classes.EmployeesLog { EmpID = ids[0], EOpName = "2", EValue = 1500, EDate = new DateTime(2023, 1, 1) }.insert());
            string salaries = CoreDatabase.NewAccount("5", "رواتب الموظفين");
            Control screen = Screens.Open("EmployeesSalaries");
            // The statement date, June 30, is also the TransDate that Paid filters on.
            Screens.Find<DateTimePicker>(screen, "dtp_Date").Value = new DateTime(2023, 6, 30);
            Screens.Find<Label>(screen, "lbl_SalaryAccId").Text = salaries;
            // One save pays every employee at once. No employee is chosen on the screen.
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));

            // Links a salary row to its active voucher by FileId = Id (the numbers kept apart at
            // construction) and keeps only the voucher line with a positive MoneyNeg, so the
            // result is salary, voucher type and amount.
            string Paid(string id) => Convert.ToString(Scalar($"SELECT CONCAT(s.Salary, '|', m.MoneyType, '|', d.MoneyNeg) FROM employeessalaries s JOIN money m ON m.FileId = s.Id AND m.isActive = 'Y' JOIN moneydet d ON d.MoneyId = m.MoneyId AND d.MoneyNeg > 0 WHERE s.EmpId = '{id}' AND s.TransDate = '2023-06-30'"));
            // The salary comes from the history row: 1500, with a voucher of 1500.
            Assert.Equal("1500|EmpSalary|1500", Paid(ids[0]));
            // With no history row the cost of 900 is used.
            Assert.Equal("900|EmpSalary|900", Paid(ids[1]));
            // Paid once: a second save pays no one again.
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
            // The second save finds the month already paid and adds no second row for the first
            // employee.
            Assert.Equal(1L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM employeessalaries WHERE EmpId = '{ids[0]}'")));

            // The second employee's salary row, whose Id the statement screen is opened at.
            string salaryId = Scalar($"SELECT Id FROM employeessalaries WHERE EmpId = '{ids[1]}'").ToString();
            // "*" followed by an Id in the screen name opens the statement at that salary row
            // instead of a new month.
            screen = Screens.Open("EmployeesSalaries*" + salaryId);
            // The grid's current row must be the salary row asked for, so the delete below removes
            // that row.
            Assert.Equal(salaryId, ((DataRowView)Screens.Find<DataGridView>(screen, "dgv").CurrentRow.DataBoundItem)["Id"].ToString());
            // Delete works on the current row, the second employee's salary.
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Delete"));
            // His voucher is gone or inactive, since Paid joins only active vouchers.
            Assert.Equal("", Paid(ids[1]));
            // The salary row itself is deleted along with its voucher.
            Assert.Equal(0L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM employeessalaries WHERE Id = {salaryId}")));
            // The first employee's payment and voucher are untouched by the delete.
            Assert.Equal("1500|EmpSalary|1500", Paid(ids[0]));
        }
        // Two employees added under a new attendance system (its columns set as set says), their numbers.
        static string[] EmployeesOfSystem(string name1, string name2, string system, string set = "")
        {
            // The employees are made first so that the system update below can point them at the
            // new system.
            string[] ids = TwoEmployees(name1, name2);
            // Each call makes a new system, so employees of different tests never share one.
            int id = HrSystem(system);
            // set is a SQL fragment put inside an UPDATE of the new system's row, for example
            // "ShiftMinutes = 60". When set is empty only the employees' UPDATE runs. Both
            // statements go through a single Exec, so the system's columns are set before any
            // screen reads them.
            TestDb.Exec(Db, (set == "" ? "" : $"UPDATE hrattsystems SET {set} WHERE SysId = {id}; ") + $"UPDATE employees SET AttendanceID = {id} WHERE EmployeeId IN ('{ids[0]}', '{ids[1]}')");
            return ids;
        }

        // The clocks' addresses in the option Attendance-IP while run runs; the option's value is put back after.
        static void Clocks(string addresses, Action run)
        {
            // The current value is read first so that it can be restored. Other tests and the
            // program read the same option.
            string saved = SelveLor.Classes.Database.SystemOptions.GetVal("Attendance-IP");
            // A comma-separated list of addresses, as the clocks' screen writes it. An empty
            // string means no clocks.
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Attendance-IP", addresses);
            // The finally block restores the option even when an assert inside run fails, so a
            // failed test leaves later tests with the same clocks.
            try { run(); }
            finally { SelveLor.Classes.Database.SystemOptions.StoreOneOption("Attendance-IP", saved); }
        }

        // An attendance system of the HR systems (hrattsystems), its id.
        static int HrSystem(string name)
        {
            // A system from 08:00 to 16:00, where 480 minutes = 8 hours, with no weekly holidays
            // and "0" holiday days. The test systems built on it differ only in the columns that
            // EmployeesOfSystem sets.
            var system = new SelveLor.Classes.HrAttSystem { SysString = name, SysType = 0, StartHour = new TimeSpan(8, 0, 0), EndHour = new TimeSpan(16, 0, 0), TotalMinutes = 480, WeakHolidays = "", NumHoldayDays = "0" };
            // Insert must succeed. Otherwise the SysId read below would not be a saved system.
            Assert.True(system.Insert());
            // The id is read from the object after Insert, so it is the key of the row just saved.
            return system.SysId;
        }

        // The employee's card of an account links it to a new employee with its data, and saves
        // his changes.
        [Fact]
        public void EmployeeCardMakesTheAccountsEmployeeAndSavesHisChanges()
        {
            // The system is made before the card opens, so the card's system list already contains
            // it.
            int system = HrSystem("نظام البطاقة");
            // An account with no employee yet. The card opened with its id makes the employee.
            string account = CoreDatabase.NewAccount("8", "موظف البطاقة");
            Control card = Screens.Open("EmployeesCard" + account);
            Screens.Find<TextBox>(card, "txt_EmpNum").Text = "7301";
            Screens.Find<TextBox>(card, "txt_Hierarchy").Text = "المحاسبة";
            Screens.Find<TextBox>(card, "txt_Cost").Text = "15";
            // Choose selects the item by the system's int id, compared as a string.
            Choose(card, "cmb_System", system);
            Screens.Click(Screens.Find<CustomButton>(card, "btn_Save"));
            // The account now carries the number 7301 typed on the card.
            Assert.Equal("7301", Scalar($"SELECT EmployeeId FROM accounts WHERE AccountId = '{account}'"));
            // The employee row takes its name from the account, along with the hierarchy, the cost
            // and the chosen system.
            Assert.Equal($"موظف البطاقة|المحاسبة|15|{system}", Scalar("SELECT CONCAT(EmployeeString, '|', hierarchy, '|', CostPerHour, '|', AttendanceID) FROM employees WHERE EmployeeId = '7301'"));

            // The card is opened again for the same account, so it loads the saved employee.
            card = Screens.Open("EmployeesCard" + account);
            // A saved employee's number is read-only, so the account's link cannot be moved to
            // another number.
            Assert.True(Screens.Find<TextBox>(card, "txt_EmpNum").ReadOnly);
            // The system saved before is selected again when the card loads.
            Assert.Equal(system.ToString(), Chosen(card, "cmb_System").ToString());
            Screens.Find<TextBox>(card, "txt_Cost").Text = "17.5";
            // Saving a second time must update the same employee.
            Screens.Click(Screens.Find<CustomButton>(card, "btn_Save"));
            // 17.5 replaces 15.
            Assert.Equal(17.5, Convert.ToDouble(Scalar("SELECT CostPerHour FROM employees WHERE EmployeeId = '7301'")));
            // Still one row for 7301, so the second save updated the employee and did not add one.
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM employees WHERE EmployeeId = '7301'")));
        }

        // The employees' history takes a contract's start and a salary change of an employee and
        // drops the one chosen; the list of the employees leaves out him whose contract ended.
        [Fact]
        public void EmployeeHistoryAddsAndDropsRowsAndTheListLeavesOutEndedContracts()
        {
            // Both employees share a new system. Their names share a prefix that the list search
            // uses below.
            string[] ids = EmployeesOfSystem("موظف السجل 1", "موظف السجل 2", "نظام السجل");
            Control screen = Screens.Open("EmployeesLog");
            // The history that follows belongs to the first employee.
            Choose(screen, "cmb_Employee", ids[0]);
            // Operation index 0 with 1200, then index 2 with 1350. The second row is the salary
            // change that is dropped below.
            foreach (var (operation, value) in new[] { (0, "1200"), (2, "1350") })
            {
                Screens.Find<ComboBox>(screen, "cmb_Operation").SelectedIndex = operation;
                Screens.Find<TextBox>(screen, "txt_Value").Text = value;
                // Each click adds a history row from the current operation and value.
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_Add"));
            }
            // The newest row comes first: the change to 1350, then the contract start at 1200.
            Assert.Equal(new[] { "تغيير الراتب|1350", "بداية عقد عمل|1200" }, GridRows(screen).Select(r => r["الحركة"] + "|" + r["الراتب"]));
            // Row 0, the salary change, is made current, because delete works on the current row.
            Screens.Find<DataGridView>(screen, "dgv").CurrentCell = Screens.Find<DataGridView>(screen, "dgv").Rows[0].Cells[1];
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Delete"));
            // Only the contract start of 1200, operation 0, remains in the first employee's
            // history.
            Assert.Equal("0|1200", Scalar($"SELECT GROUP_CONCAT(EOpName, '|', EValue) FROM employeeslog WHERE EmpID = '{ids[0]}'"));

            // The second's contract ends: the list finds the first (once) and not him.
            Choose(screen, "cmb_Employee", ids[1]);
            // The second employee gets a contract start (index 0).
            Screens.Find<ComboBox>(screen, "cmb_Operation").SelectedIndex = 0;
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Add"));
            // Index 1 ends that contract, so the list below leaves him out.
            Screens.Find<ComboBox>(screen, "cmb_Operation").SelectedIndex = 1;
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Add"));
            Control list = Screens.Open("Employees_Show");
            // The search text matches both names, so the filter is the only reason the second
            // employee is missing.
            Screens.Find<TextBox>(list, "txt_Search").Text = "موظف السجل";
            // Only the first employee appears, and just once even though his history has rows of
            // two kinds.
            Assert.Equal(new[] { ids[0] }, GridRows(list).Select(r => r["رقم الموظف"].ToString()));
            // btn_Card opens the card of the selected row.
            Screens.Click(Screens.Find<CustomButton>(list, "btn_Card"));
            // The card that opens is the current screen and shows the first employee's number.
            Assert.Equal(ids[0], Screens.Find<TextBox>(Screens.Current(), "txt_EmpNum").Text);
        }
        // The attendance systems: two are added from the card, one is changed, the other retired.
        [Fact]
        public void AttendanceSystemsAreAddedChangedAndRetired()
        {
            // Adds two systems from one card screen, changes the first and retires the second. The
            // checks below read hrattsystems directly.
            Control screen = Screens.Open("HrAttSystems");
            // Each tuple is a name, a start time and the weekday numbers to check. The second
            // system has two holidays, so the flag order can be read.
            foreach (var (name, start, days) in new[] { ("نظام الصباح", "08:00", new[] { 6 }), ("نظام المساء", "14:00", new[] { 5, 6 }) })
            {
                // btn_New clears the card, so the second save adds a new system and does not
                // overwrite the first.
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_New"));
                Screens.Find<TextBox>(screen, "txt_Name").Text = name;
                Screens.Find<ComboBox>(screen, "cmb_Kind").SelectedIndex = 1;
                Screens.Find<TextBox>(screen, "txt_Start").Text = start;
                Screens.Find<TextBox>(screen, "txt_End").Text = "22:00";
                Screens.Find<TextBox>(screen, "txt_Minutes").Text = "480";
                // txt_Vac is stored as NumVacDay.
                Screens.Find<TextBox>(screen, "txt_Vac").Text = "14";
                // Checking chk_Day{d} sets the character at position d of WeakHolidays: day 6
                // gives NNNNNNY, and days 5 and 6 give NNNNNYY.
                foreach (int d in days) Screens.Find<CheckBox>(screen, "chk_Day" + d).Checked = true;
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
            }
            // The morning system is saved with type 2, start 08:00:00, 480 minutes, 14 vacation
            // days, Saturday's flag and active.
            Assert.Equal("2|08:00:00|480|14|NNNNNNY|Y", Scalar("SELECT CONCAT(SysType, '|', StartHour, '|', TotalMinutes, '|', NumVacDay, '|', WeakHolidays, '|', isActive) FROM hrattsystems WHERE SysString = 'نظام الصباح'"));
            Assert.Equal("NNNNNYY", Scalar("SELECT WeakHolidays FROM hrattsystems WHERE SysString = 'نظام المساء'"));

            DataGridView dgv = Screens.Find<DataGridView>(screen, "dgv");
            // The row is found by its system name, and cell 1 is made current for the click.
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["اسم النظام"].Value.ToString() == "نظام الصباح").Cells[1];
            // The click loads the row into the card. Setting CurrentCell alone would not do this,
            // so the save below edits this system.
            CellClick(dgv);
            // Only the minutes are changed. The other fields keep what the click loaded.
            Screens.Find<TextBox>(screen, "txt_Minutes").Text = "420";
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
            // The morning system now has 420 minutes.
            Assert.Equal(420, Convert.ToInt32(Scalar("SELECT TotalMinutes FROM hrattsystems WHERE SysString = 'نظام الصباح'")));

            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["اسم النظام"].Value.ToString() == "نظام المساء").Cells[1];
            // The evening system is loaded so that delete works on it.
            CellClick(dgv);
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Delete"));
            // Delete retires the system: its row stays with isActive 'N'.
            Assert.Equal("N", Scalar("SELECT isActive FROM hrattsystems WHERE SysString = 'نظام المساء'"));
            // A retired system no longer shows in the screen's list.
            Assert.DoesNotContain(GridRows(screen), r => r["اسم النظام"].ToString() == "نظام المساء");
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM hrattsystems WHERE SysString = 'نظام الصباح'")));
        }

        // The clocks' list keeps its rows with an address in the option Attendance-IP: rows typed one
        // after the other into its last row, each ended with Enter.
        [Fact]
        public void ClocksListIsKeptInTheOption()
        {
            // The option starts empty, so the saved value is made only of the rows typed here.
            Clocks("", () =>
            {
                Control screen = Screens.Open("HrDevices");
                DataGridView dgv = Screens.Find<DataGridView>(screen, "dgv");
                // Fills row 0 from column 0: address, then port.
                Screens.TypeRow(dgv, 0, "127.0.0.1", "4370");
                // A second address with no port. Per the class's comment, typing goes into the
                // grid's last row, so this is a new row.
                Screens.TypeRow(dgv, 0, "127.0.0.2");
                // Only a port, in column 1 of the next row. That row has no address and is left
                // out of the option.
                Screens.TypeRow(dgv, 1, "5001");
                // Saving writes the grid into the option.
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
                // Rows are joined with commas, each as address:port, or the address alone when the
                // port is empty. The port-only row does not appear.
                Assert.Equal("127.0.0.1:4370,127.0.0.2", Scalar("SELECT OptionVal FROM systemoptions WHERE OptionDesc = 'Attendance-IP'"));
                // Devices() reads the option back as address and port pairs, with an empty port
                // where none was saved.
                Assert.Equal(new[] { "127.0.0.1|4370", "127.0.0.2|" }, SelveLor.HrAttendance.HrDevicesForm.Devices().Select(d => d[0] + "|" + d[1]));
            });
        }

        // The fingerprint clock's punches of two employees are read into hrattnotready (an unknown
        // number is left out) and made into their days: the first punch the start, the last the
        // end, the work without the break.
        [Fact]
        public void ClockPunchesAreReadAndMadeIntoDays()
        {
            // The employees need a system so that their punches can be made into days.
            string[] ids = EmployeesOfSystem("موظف الساعة 1", "موظف الساعة 2", "نظام الساعة");
            // A single clock. Its punches are read from zkem/127.0.0.1.txt, named after the
            // address.
            Clocks("127.0.0.1", () =>
            {
                // The punch file is written with a relative path inside the folder that Folder.Run
                // supplies, and the read happens there.
                Folder.Run(dir =>
                {
                    System.IO.Directory.CreateDirectory("zkem");
                    // Each line is number|time|flag. The first employee comes in at 08:00, leaves
                    // at 12:00, returns at 12:30 and leaves at 16:30. The second works 09:00 to
                    // 17:15. Number 999777 belongs to no employee.
                    System.IO.File.WriteAllLines("zkem/127.0.0.1.txt", new[] { $"{ids[0]}|2023-07-03 08:00:00|0", $"{ids[0]}|2023-07-03 12:00:00|1", $"{ids[0]}|2023-07-03 12:30:00|0",
                        $"{ids[0]}|2023-07-03 16:30:00|1", $"{ids[1]}|2023-07-03 09:00:00|0", $"{ids[1]}|2023-07-03 17:15:00|1", "999777|2023-07-03 09:00:00|0" });
                    Control screen = Screens.Open("HrAttendanceHome");
                    // The read stores the punches without making days yet. Days are made by
                    // btn_Process below.
                    Screens.Click(Screens.Find<CustomButton>(screen, "btn_Read"));
                });
                // 4 + 2 = 6 punches are waiting, none processed.
                Assert.Equal(6L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM hrattnotready WHERE EmpID IN ('{ids[0]}', '{ids[1]}') AND Processed = 'N'")));
                // The unknown number's punch is not stored.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM hrattnotready WHERE EmpID = '999777'")));

                // A fresh home screen is opened for the processing step.
                Control home = Screens.Open("HrAttendanceHome");
                Screens.Find<DateTimePicker>(home, "dtp_From").Value = new DateTime(2023, 7, 1);
                Screens.Find<DateTimePicker>(home, "dtp_To").Value = new DateTime(2023, 7, 31);
                // Processing makes days from the waiting punches of July 2023.
                Screens.Click(Screens.Find<CustomButton>(home, "btn_Process"));
                // First employee: 08:00 to 16:30 is 8:30, minus the 00:30 gap between 12:00 and
                // 12:30, which gives 08:00 worked. Second employee: 09:00 to 17:15 is 08:15 with
                // no break.
                Assert.Equal(new[] { $"{ids[0]}|08:00|16:30|08:00|00:30|مكتمل", $"{ids[1]}|09:00|17:15|08:15|00:00|مكتمل" },
                    GridRows(home).Where(r => ids.Contains(r["رقم الموظف"].ToString())).Select(r => string.Join("|", r["رقم الموظف"], r["الدخول"], r["الخروج"], r["ساعات العمل"], r["الاستراحة"], r["الحالة"])));
                // Processing marks every waiting punch as processed.
                Assert.Equal(0L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM hrattnotready WHERE EmpID IN ('{ids[0]}', '{ids[1]}') AND Processed = 'N'")));
            });
        }

        // The face clock's punches are read through nFaceReader: a known employee's, and a new
        // number's whose employee is made (Auto-Employee); the clock is emptied after the read,
        // and a clock that does not answer is told.
        [Fact]
        public void FaceClockPunchesAreReadAndAnUnknownNumberMakesItsEmployee()
        {
            // Both employees share the face system. ids[0] has a punch in the file, ids[1] does
            // not.
            string[] ids = EmployeesOfSystem("موظف الوجه 1", "موظف الوجه 2", "نظام الوجه");
            Clocks("127.0.0.1,127.0.0.9", () =>
            {
                Folder.Run(dir =>
                {
                    System.IO.Directory.CreateDirectory("faceclock");
                    // A JSON array with one punch of the known employee and one of number 88991,
                    // which has no employee yet.
                    System.IO.File.WriteAllText("faceclock/127.0.0.1.json", $"[{{\"EmpId\":{ids[0]},\"TransDate\":\"2023-07-04 08:05:00\"}},{{\"EmpId\":88991,\"TransDate\":\"2023-07-04 08:10:00\"}}]");
                    Control screen = Screens.Open("HrAttendanceNew");
                    // The clock is asked to be emptied after a successful read.
                    Screens.Find<CheckBox>(screen, "chk_Delete").Checked = true;
                    // The read goes on while the button stays disabled, so the test pumps messages
                    // until the button is enabled again.
                    Screens.Click(Screens.Find<CustomButton>(screen, "btn_Read"));
                    // At most 300 pumps. If the button never comes back, the asserts below fail
                    // and the test does not hang.
                    for (int i = 0; i < 300 && !Screens.Find<CustomButton>(screen, "btn_Read").Enable; i++) Screens.Pump();
                    // Both punches are listed to the minute, including the new number's, because
                    // Auto-Employee made his employee.
                    Assert.Equal(new[] { ids[0] + "|2023-07-04 08:05", "88991|2023-07-04 08:10" }, GridRows(screen).Select(r => r["رقم الموظف"] + "|" + r["الوقت"]));
                    // The clock that did not answer is named in the messages box.
                    Assert.Contains("127.0.0.9", Screens.Find<TextBox>(screen, "txt_Messages").Text);
                    // The answering clock's file is now an empty JSON array.
                    Assert.Equal("[]", System.IO.File.ReadAllText("faceclock/127.0.0.1.json"));
                });
                // The known employee's punch is stored to the second and marked CL in Edited.
                Assert.Equal("2023-07-04 08:05:00|CL", Scalar($"SELECT CONCAT(DATE_FORMAT(TransInfo, '%Y-%m-%d %H:%i:%s'), '|', Edited) FROM hrattnotready WHERE EmpID = '{ids[0]}'"));
                // He works under the first attendance system.
            Assert.Equal("موظف 88991|" + Scalar("SELECT MIN(SysId) FROM hrattsystems WHERE isActive = 'Y'"), Scalar("SELECT CONCAT(EmployeeString, '|', AttendanceID) FROM employees WHERE EmployeeId = '88991'"));
                // The new employee's punch is stored once.
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM hrattnotready WHERE EmpID = '88991'")));
            });
        }
        // Without Auto-Employee a clock's number of no employee is not taken: the clock is then not
        // emptied though its clearing is asked, and keeps that punch for a read once he is defined.
        [Fact]
        public void AFaceClockWithAPunchNotTakenIsNotEmptied()
        {
            // ids[0] has the punch that is taken. Number 88992 has no employee and is never
            // defined by this test.
            string[] ids = EmployeesOfSystem("موظف المسح 1", "موظف المسح 2", "نظام المسح");
            // The same text is compared with the file after the read, to show that it was left
            // untouched.
            string punches = $"[{{\"EmpId\":{ids[0]},\"TransDate\":\"2023-07-08 08:05:00\"}},{{\"EmpId\":88992,\"TransDate\":\"2023-07-08 08:10:00\"}}]";
            // Auto-Employee is saved so that the finally block can put it back for the other face
            // tests.
            string auto = SelveLor.Classes.Database.SystemOptions.GetVal("Auto-Employee");
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Auto-Employee", "N");
            // With Auto-Employee at "N" a punch of an unknown number is refused instead of making
            // an employee.
            try
            {
                Clocks("127.0.0.1", () => Folder.Run(dir =>
                {
                    System.IO.Directory.CreateDirectory("faceclock");
                    System.IO.File.WriteAllText("faceclock/127.0.0.1.json", punches);
                    Control screen = Screens.Open("HrAttendanceNew");
                    // Clearing is asked for even though the clock will not be emptied.
                    Screens.Find<CheckBox>(screen, "chk_Delete").Checked = true;
                    Screens.Click(Screens.Find<CustomButton>(screen, "btn_Read"));
                    // Waits for the read to finish, as in the face test above.
                    for (int i = 0; i < 300 && !Screens.Find<CustomButton>(screen, "btn_Read").Enable; i++) Screens.Pump();
                    // The refused number is named in the messages box.
                    Assert.Contains("88992", Screens.Find<TextBox>(screen, "txt_Messages").Text);
                    // The file is exactly as written, so 88992's punch is still there for a later
                    // read.
                    Assert.Equal(punches, System.IO.File.ReadAllText("faceclock/127.0.0.1.json"));
                }));
            }
            finally { SelveLor.Classes.Database.SystemOptions.StoreOneOption("Auto-Employee", auto); }
            // The known employee's punch is stored anyway.
            Assert.Equal(1L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM hrattnotready WHERE EmpID = '{ids[0]}'")));
            // No employee was made for 88992.
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM employees WHERE EmployeeId = '88992'")));
        }
        // Under a system whose shift moves the day by 60 minutes, the same punches give the same
        // day from the fingerprint clock and from the face clock: each punch moved back once.
        [Fact]
        public void BothClocksPunchesAreMovedOnceByTheShift()
        {
            // The fragment sets ShiftMinutes to 60 on the system both employees share.
            string[] ids = EmployeesOfSystem("موظف الوردية 1", "موظف الوردية 2", "نظام الوردية", "ShiftMinutes = 60");
            Clocks("127.0.0.1", () =>
            {
                Folder.Run(dir =>
                {
                    System.IO.Directory.CreateDirectory("zkem");
                    // The first employee punches at 08:00 and 16:00 on the fingerprint clock.
                    System.IO.File.WriteAllLines("zkem/127.0.0.1.txt", new[] { $"{ids[0]}|2023-07-05 08:00:00|0", $"{ids[0]}|2023-07-05 16:00:00|1" });
                    System.IO.Directory.CreateDirectory("faceclock");
                    // The second employee has the same times on the face clock at the same
                    // address.
                    System.IO.File.WriteAllText("faceclock/127.0.0.1.json", $"[{{\"EmpId\":{ids[1]},\"TransDate\":\"2023-07-05 08:00:00\"}},{{\"EmpId\":{ids[1]},\"TransDate\":\"2023-07-05 16:00:00\"}}]");
                    // The fingerprint read runs first and finishes within the click.
                    Screens.Click(Screens.Find<CustomButton>(Screens.Open("HrAttendanceHome"), "btn_Read"));
                    Control face = Screens.Open("HrAttendanceNew");
                    // The face read starts after it, with no clearing asked.
                    Screens.Click(Screens.Find<CustomButton>(face, "btn_Read"));
                    for (int i = 0; i < 300 && !Screens.Find<CustomButton>(face, "btn_Read").Enable; i++) Screens.Pump();
                });
                // Processing runs outside the folder, on the punches both reads stored.
                Screens.Click(Screens.Find<CustomButton>(Screens.Open("HrAttendanceHome"), "btn_Process"));
                // 08:00 − 60 = 07:00 and 16:00 − 60 = 15:00 for both employees. Moving a punch
                // twice would give 06:00.
                Assert.Equal(new[] { "07:00|15:00", "07:00|15:00" }, ids.Select(id => Scalar($"SELECT CONCAT(TIME_FORMAT(StartHour, '%H:%i'), '|', TIME_FORMAT(EndHour, '%H:%i')) FROM hrattready WHERE EmpID = '{id}' AND TDate = '2023-07-05'")));
            });
        }

        // The face clock's punches on the first and the last day of the system's Ramadan take its
        // Ramadan shift.
        [Fact]
        public void FaceClockPunchesOnRamadansFirstAndLastDayTakeItsShift()
        {
            // Ramadan from 2023-03-23 to 2023-04-20 with a 30-minute shift.
            string[] ids = EmployeesOfSystem("موظف رمضان 1", "موظف رمضان 2", "نظام رمضان", "isRamadanActive = 'Y', StartDateRam = '2023-03-23', EndDateRam = '2023-04-20', RamShiftMinutes = 30");
            Clocks("127.0.0.1", () => Folder.Run(dir =>
            {
                System.IO.Directory.CreateDirectory("faceclock");
                // One punch on Ramadan's first day and one on its last, so both ends of the period
                // are checked.
                System.IO.File.WriteAllText("faceclock/127.0.0.1.json", $"[{{\"EmpId\":{ids[0]},\"TransDate\":\"2023-03-23 08:00:00\"}},{{\"EmpId\":{ids[1]},\"TransDate\":\"2023-04-20 08:00:00\"}}]");
                Control face = Screens.Open("HrAttendanceNew");
                Screens.Click(Screens.Find<CustomButton>(face, "btn_Read"));
                // Waits for the read to finish before the stored punches are queried.
                for (int i = 0; i < 300 && !Screens.Find<CustomButton>(face, "btn_Read").Enable; i++) Screens.Pump();
            }));
            // Each punch is stored with ShiftMinutes 30, so neither end of the period is left out.
            Assert.Equal(new[] { "30", "30" }, ids.Select(id => Scalar($"SELECT ShiftMinutes FROM hrattnotready WHERE EmpID = '{id}'").ToString()));
        }

        // The punches imported from an Excel sheet (from row 4: the employee's number, the day in
        // column 5, the time in column 6) are moved back once by their four-hour shift, as a clock's.
        [Fact]
        public void ExcelPunchesAreMovedOnceByTheirShift()
        {
            // Only the first employee is used. The second is made only because the helper makes
            // two.
            string id = TwoEmployees("موظف الإكسل 1", "موظف الإكسل 2")[0];
            // He gets a system of his own here, without EmployeesOfSystem.
            TestDb.Exec(Db, $"UPDATE employees SET AttendanceID = {HrSystem("نظام الإكسل")} WHERE EmployeeId = '{id}'");
            Folder.Run(dir =>
            {
                // The sheet is built through Excel's COM interop, so the test needs Excel
                // installed.
                var excel = new Microsoft.Office.Interop.Excel.Application();
                var book = excel.Workbooks.Add();
                var sheet = book.Worksheets[1];
                // Row 1 holds a heading only, so the importer must start lower down.
                sheet.Cells[1, 1] = "الدوام";
                foreach (int hour in new[] { 12, 20 })
                {
                    // Rows come from the hour: 12 / 4 + 1 = 4 and 20 / 4 + 1 = 6. The first punch
                    // is on row 4, where the import starts.
                    sheet.Cells[hour / 4 + 1, 1] = id;
                    // Column 5 holds the day and column 6 the time.
                    sheet.Cells[hour / 4 + 1, 5] = new DateTime(2023, 7, 6);
                    sheet.Cells[hour / 4 + 1, 6] = new DateTime(2023, 7, 6, hour, 0, 0);
                }
                // The book is saved into the folder from Folder.Run, the path that is handed to
                // the import.
                book.SaveAs(System.IO.Path.Combine(dir, "punches.xlsx"));
                // The book is closed and Excel quit before the import opens the file.
                book.Close();
                excel.Quit();
                Control screen = Screens.Open("HomeExporting");
                // The file's path is passed to ChoosingFile around the click of button2, which
                // starts the import from that file.
                AdminProgram.ChoosingFile(System.IO.Path.Combine(dir, "punches.xlsx"), () => Screens.Click(Screens.Find<Button>(screen, "button2")));
            });
            // Processing makes the day from the imported punches.
            Screens.Click(Screens.Find<CustomButton>(Screens.Open("HrAttendanceHome"), "btn_Process"));
            // 12:00 → 08:00 and 20:00 → 16:00, each four hours earlier, moved only once.
            Assert.Equal("08:00|16:00", Scalar($"SELECT CONCAT(TIME_FORMAT(StartHour, '%H:%i'), '|', TIME_FORMAT(EndHour, '%H:%i')) FROM hrattready WHERE EmpID = '{id}' AND TDate = '2023-07-06'"));
        }

        // A finger placed on the scanner stand-in (Fingerprint/): its picture, of grey levels
        // given by the point's place.
        static void PlaceFinger(string name, Func<int, int, int> grey)
        {
            // A 64 × 64 picture, disposed after saving.
            using (var picture = new System.Drawing.Bitmap(64, 64))
            {
                for (int x = 0; x < 64; x++)
                    for (int y = 0; y < 64; y++) picture.SetPixel(x, y, System.Drawing.Color.FromArgb(grey(x, y), grey(x, y), grey(x, y)));
                // The Fingerprint folder must already exist. Each test creates it before placing a
                // finger.
                picture.Save(System.IO.Path.Combine("Fingerprint", name + ".png"));
            }
            // The write time is set to now plus one second for each file in the folder,
            // scanner.txt included. A picture placed later gets a later time even within the same
            // second, so the pictures' times follow the order they were placed in.
            System.IO.File.SetLastWriteTimeUtc(System.IO.Path.Combine("Fingerprint", name + ".png"), DateTime.UtcNow.AddSeconds(System.IO.Directory.GetFiles("Fingerprint").Length));
        }

        /// <summary>
        /// Makes a subscription kind and returns its id for the assert on PType.
        /// </summary>
        static long SubscriptionType(string name, double price)
        {
            // One month, 12 visits and the given price. The new subscription's end date, visits
            // and cost come from these.
            var type = new SelveLor.Classes.ParticipationType { PTString = name, PTType = 0, POC = 1, PMVisit = 12, PMonth = 1, PPirce = price };
            // insert must succeed, or the kind's Id would not be a saved row.
            Assert.True(type.insert());
            return type.Id;
        }

        // The subscription opened by the main window as a voucher opens it (FingerPrintAdd).
        static Control Subscription(string pid)
        {
            // A throwaway panel is shown through Screens and disposed before the main window is
            // used directly.
            Screens.Show(new Panel()).Dispose();
            // The main window shows (its handle made), as the program's does.
            Assert.NotEqual(IntPtr.Zero, SelveLor.Welcome.StartForm.myHome.Handle);
            // Opens the subscription tab by name, "FingerPrintAdd" followed by the PId: an empty
            // pid gives a new subscription, a number opens a saved one.
            SelveLor.Welcome.StartForm.myHome.TabMethod("new", "FingerPrintAdd" + pid, "إشتراك");
            // One pump lets the tab load before it is returned as the current screen.
            Screens.Pump();
            return Screens.Current();
        }

        // A new subscription takes its kind's months, visits and price, the member's finger, its
        // charge and first payment; a second payment and a visit are added to it; the list of the
        // subscriptions shows what was paid and what is left. A finger of too little contrast is
        // not taken.
        [Fact]
        public void SubscriptionIsSavedWithItsFingerChargeAndPaymentsAndListed()
        {
            // A kind priced 200, the amount charged to the member below.
            long type = SubscriptionType("اشتراك شهري", 200);
            string member = CoreDatabase.NewAccount("6", "مشترك البصمة");
            long pid = 0;
            Folder.Run(dir =>
            {
                System.IO.Directory.CreateDirectory("Fingerprint");
                // The scanner's description file is written before the screen opens.
                System.IO.File.WriteAllText("Fingerprint/scanner.txt", "SFR300|S1|desk");
                // An empty pid, so the screen starts a new subscription.
                Control screen = Subscription("");
                Screens.Find<Label>(screen, "lbl_AccId").Text = member;
                Screens.Find<DateTimePicker>(screen, "dtp_Start").Value = new DateTime(2023, 8, 1);
                ComboBox types = Screens.Find<ComboBox>(screen, "cmb_Type");
                // The kind is chosen by its text. Choosing it fills cost, visits and end date.
                types.SelectedIndex = types.Items.IndexOf("اشتراك شهري");
                // 200, 12 visits, and an end one month after 2023-08-01, which is 2023-09-01.
                Assert.Equal("200|12|2023-09-01", Screens.Find<TextBox>(screen, "txt_Cost").Text + "|" + Screens.Find<TextBox>(screen, "txt_Visits").Text + "|" + Screens.Find<DateTimePicker>(screen, "dtp_End").Value.ToString("yyyy-MM-dd"));

                // A uniform grey of 128 has no contrast, so this finger is not taken.
                PlaceFinger("flat", (x, y) => 128);
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_Finger"));
                // A left-to-right gradient from 0 to 252, which is taken as the member's finger.
                PlaceFinger("finger", (x, y) => x * 4);
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_Finger"));
                // The first payment is saved together with the subscription.
                Screens.Find<TextBox>(screen, "txt_Pay").Text = "50";
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
                pid = Convert.ToInt64(Scalar($"SELECT PId FROM participation WHERE AccountId = '{member}'"));
                // The stored template's size is 256, from the second finger. The flat one left
                // nothing.
                Assert.Equal($"{type}|200|12|256|2023-09-01", Scalar($"SELECT CONCAT(PType, '|', Cost, '|', NumVisit, '|', fingersize, '|', DATE(EndDate)) FROM participation WHERE PId = {pid}"));
                // A ByHand voucher charges the member the full 200 of the kind.
                Assert.Equal("ByHand|200", Scalar($"SELECT CONCAT(m.MoneyType, '|', d.MoneyPos) FROM money m JOIN moneydet d ON d.MoneyId = m.MoneyId AND d.theAccountId = '{member}' WHERE m.FileId = {pid} AND m.MoneyType = 'ByHand'"));

                Screens.Find<TextBox>(screen, "txt_Pay").Text = "30";
                // A second payment of 30 on the saved subscription.
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_Pay"));
                // A visit is recorded against the subscription.
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_Visit"));
                // Both payments are listed in the order paid.
                Assert.Equal(new[] { "50", "30" }, GridRows(screen).Select(r => r["الدفعات"].ToString()));
            });
            // MoneyIn vouchers credit the member 50 + 30 = 80.
            Assert.Equal(80.0, Convert.ToDouble(Scalar($"SELECT SUM(d.MoneyNeg) FROM money m JOIN moneydet d ON d.MoneyId = m.MoneyId WHERE m.FileId = {pid} AND m.MoneyType = 'MoneyIn' AND d.theAccountId = '{member}'")));
            // One visit row, keyed by the subscription's PId.
            Assert.Equal(1L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM participationvisit WHERE PVID = {pid}")));

            Control list = Screens.Open("FingerPrintAll");
            Screens.Find<DateTimePicker>(list, "dtp_From").Value = new DateTime(2023, 8, 1);
            Screens.Find<DateTimePicker>(list, "dtp_To").Value = new DateTime(2023, 8, 31);
            // August's subscriptions are listed, this one among them.
            Screens.Click(Screens.Find<CustomButton>(list, "btn_Show"));
            DataRow row = GridRows(list).Single(r => r["PId"].ToString() == pid.ToString());
            // 12 − 1 = 11 visits left, 80.00 paid and 200 − 80 = 120 still owed.
            Assert.Equal("مشترك البصمة|11|80.00|120", string.Join("|", row["اسم المشترك"], row["باقي زيارات"], row["الدفعات"], row["المتبقي"]));
            // Opening the selected row opens the subscription's own tab, titled with its number.
            Screens.Click(Screens.Find<CustomButton>(list, "btn_Open"));
            Screens.Pump();
            Assert.Equal("إشتراك رقم " + pid, Screens.Find<Label>(Screens.Current(), "LLL").Text);
        }

        // The employees' fingerprint screen keeps the finger placed as the finger of the employee
        // chosen by his name (an employee's account, as the employees' screens make it), and then
        // names him when his finger is placed again (a finger whose bytes, two by two, made chars
        // that the text column does not keep).
        [Fact]
        public void EmployeeFingerIsEnrolledToTheEmployeeChosenAndIdentified()
        {
            // ids[1] is enrolled and ids[0] is a second employee who must keep an empty finger.
            string[] ids = TwoEmployees("موظف الإصبع 1", "موظف الإصبع 2");
            Folder.Run(dir =>
            {
                System.IO.Directory.CreateDirectory("Fingerprint");
                System.IO.File.WriteAllText("Fingerprint/scanner.txt", "SFR300|S1|desk");
                Control screen = Screens.Open("FingerPrint");
                // Vertical stripes 4 pixels wide, alternating grey 20 and 220.
                PlaceFinger("enrol", (x, y) => x / 4 % 2 == 0 ? 20 : 220);
                // The enroll button opens a dialog. The callback fills it in while it is open.
                Screens.Answering(() => Screens.Click(Screens.Find<Button>(screen, "btn_Enroll")), dialog =>
                {
                    TextBox name = Screens.Find<TextBox>(dialog, "txt_EmpStr");
                    name.Text = "موظف الإصبع 2";
                    // OnKeyDown is protected, so it is called through reflection with Return, as
                    // pressing Enter in the name box does.
                    typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(name, new object[] { new KeyEventArgs(Keys.Return) });
                });
                // GROUP_CONCAT ordered by whether the id is ids[1] puts ids[0] (false) first: his
                // size is 0, and the enrolled employee's is 256.
                Assert.Equal("0|256", Scalar($"SELECT GROUP_CONCAT(fingersize ORDER BY EmployeeId = '{ids[1]}') FROM employees WHERE EmployeeId IN ('{ids[0]}', '{ids[1]}')").ToString().Replace(",", "|"));

                // The same stripes placed again as a new picture. Identification must match them
                // to the template saved.
                PlaceFinger("identify", (x, y) => x / 4 % 2 == 0 ? 20 : 220);
                Screens.Click(Screens.Find<Button>(screen, "Identify"));
                // The label names the enrolled employee.
                Assert.Equal("موظف الإصبع 2", Screens.Find<Label>(screen, "lbl_EmpName").Text);
            });
        }

        // A subscription's payments are its own vouchers: an employee's salary voucher of the same
        // number (salary row) is neither listed with them nor deleted with the subscription.
        [Fact]
        public void SubscriptionKeepsToItsOwnVouchersOfItsNumber()
        {
            // The kind's id is not needed, only its name in the list.
            SubscriptionType("اشتراك الرقم", 100);
            // A member, an employee account and a salaries account for the voucher that shares the
            // subscription's number.
            string member = CoreDatabase.NewAccount("6", "مشترك الرقم"), employee = CoreDatabase.NewAccount("8", "موظف الرقم"), salaries = CoreDatabase.NewAccount("5", "رواتب الرقم");
            Control screen = Subscription("");
            Screens.Find<Label>(screen, "lbl_AccId").Text = member;
            ComboBox types = Screens.Find<ComboBox>(screen, "cmb_Type");
            types.SelectedIndex = types.Items.IndexOf("اشتراك الرقم");
            Screens.Find<TextBox>(screen, "txt_Pay").Text = "40";
            // Saves the subscription with a first payment of 40.
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
            long pid = Convert.ToInt64(Scalar($"SELECT PId FROM participation WHERE AccountId = '{member}'"));
            // FileId is set to the subscription's PId. Since salary Ids and PIds are both counted
            // from 900000 (constructor), a salary voucher can have this number.
            var salary = new SelveLor.Classes.Money { MoneyType = "EmpSalary", MoneyString = "راتب موظف الرقم", MoneyDate = DateTime.Today, FileId = pid };
            salary.MoneyDetailList = new System.Collections.Generic.List<SelveLor.Classes.MoneyDet> {
                new SelveLor.Classes.MoneyDet { theAccountId = salaries, MoneyPos = 700, MoneyNeg = 0, MoneyDetString = salary.MoneyString },
                new SelveLor.Classes.MoneyDet { theAccountId = employee, MoneyPos = 0, MoneyNeg = 700, MoneyDetString = salary.MoneyString } };
            // The salary voucher moves 700 between the salaries and employee accounts.
            Assert.True(salary.Insert());

            // The saved subscription is opened again by its PId.
            screen = Subscription(pid.ToString());
            // Only the subscription's payment of 40 is listed, not the salary's 700.
            Assert.Equal(new[] { "40" }, GridRows(screen).Select(r => r["الدفعات"].ToString()));
            // Once the tab shows, the list still hides the vouchers' numbers.
            Screens.Pump();
            // Only the date and payment columns stay visible after the tab has shown.
            Assert.Equal("التاريخ,الدفعات", string.Join(",", Screens.Find<DataGridView>(screen, "dgv").Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name)));
            // Deleting the subscription must take only its own vouchers.
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Delete"));
            // The EmpSalary voucher is the only one left with that FileId.
            Assert.Equal("EmpSalary", Scalar($"SELECT GROUP_CONCAT(MoneyType) FROM money WHERE FileId = {pid}"));
        }

        // Under a culture that writes a comma for the decimal point (the user's regional settings), fractions are stored as
        // they are, added and changed: an employee's cost per hour and salary, an overtime factor, a kind's price, a
        // subscription's cost and its charge's amounts.
        [Fact]
        public void FractionsAreStoredUnderACommaCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE formats 12.5 as "12,5". The values saved must still read back as 12.5 in
            // MySQL.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                // Both the cost per hour and the salary are fractions.
                var employee = new SelveLor.Classes.Employee { EmployeeId = "7390", EmployeeString = "موظف الفاصلة", CostPerHour = 12.5, Salary = 900.25 };
                // Insert and the update below each pass the current culture's formatting.
                Assert.True(employee.insert());
                employee.CostPerHour = 17.75;
                Assert.True(employee.update());
                // MySQL shows the stored values with a decimal point: 17.75 and 900.25.
                Assert.Equal("17.75|900.25", Scalar("SELECT CONCAT(CostPerHour, '|', Salary) FROM employees WHERE EmployeeId = '7390'"));

                // Clears the table, as the other attendance-day tests do, so the system's
                // AttendanceID is the only row.
                TestDb.Exec(Db, "DELETE FROM attendancesystems");
                var sys = new SelveLor.Classes.AttendanceSystems { AttendanceString = "إضافي بكسر", AttendanceType = 1, TotalMinutes = 480, OverTimeFactor = 1.5 };
                Assert.True(sys.Insert());
                // 1.5 is stored as is, not 15.
                Assert.Equal(1.5, Convert.ToDouble(Scalar($"SELECT OverTimeFactor FROM attendancesystems WHERE AttendanceID = {sys.AttendanceID}")));
                sys.OverTimeFactor = 1.25;
                Assert.True(sys.Update());
                // The update stores 1.25.
                Assert.Equal(1.25, Convert.ToDouble(Scalar($"SELECT OverTimeFactor FROM attendancesystems WHERE AttendanceID = {sys.AttendanceID}")));

                var type = new SelveLor.Classes.ParticipationType { PTString = "اشتراك الكسر", PTType = 0, POC = 1, PMVisit = 12, PMonth = 1, PPirce = 12.5 };
                Assert.True(type.insert());
                // The kind's price 12.5 is stored, not 125.
                Assert.Equal(12.5, Convert.ToDouble(Scalar($"SELECT PPirce FROM participationtype WHERE id = {type.Id}")));
                type.PPirce = 7.25;
                Assert.True(type.update());
                Assert.Equal(7.25, Convert.ToDouble(Scalar($"SELECT PPirce FROM participationtype WHERE id = {type.Id}")));

                string member = CoreDatabase.NewAccount("6", "مشترك الكسر");
                var subscription = new SelveLor.Classes.Participation { AccountId = member, PType = (int)type.Id, Cost = 12.5 };
                Assert.True(subscription.insert());
                // The subscription's cost is stored at 12.5.
                Assert.Equal(12.5, Convert.ToDouble(Scalar($"SELECT Cost FROM participation WHERE PId = {subscription.PId}")));
                subscription.Cost = 7.25;
                Assert.True(subscription.update());
                // After the update the cost is 7.25.
                Assert.Equal(7.25, Convert.ToDouble(Scalar($"SELECT Cost FROM participation WHERE PId = {subscription.PId}")));

                // A charge voucher on the subscription's number with amounts of 7.25.
                var charge = new SelveLor.Classes.Money { MoneyType = "ByHand", MoneyString = "اشتراك الكسر", MoneyDate = DateTime.Today, FileId = subscription.PId };
                charge.MoneyDetailList = new System.Collections.Generic.List<SelveLor.Classes.MoneyDet> {
                    new SelveLor.Classes.MoneyDet { theAccountId = member, MoneyPos = 7.25, MoneyNeg = 0, MoneyDetString = charge.MoneyString },
                    new SelveLor.Classes.MoneyDet { theAccountId = "6", MoneyPos = 0, MoneyNeg = 7.25, MoneyDetString = charge.MoneyString } };
                Assert.True(charge.Insert());
                // Both sides sum to 7.25, so the voucher balances with the fraction kept.
                Assert.Equal("7.25|7.25", Scalar($"SELECT CONCAT(SUM(MoneyPos), '|', SUM(MoneyNeg)) FROM moneydet WHERE MoneyId = {charge.MoneyId}"));
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        // The home page's reader matches a finger placed against the members' fingers and records
        // that member's visit; a finger of no member records none.
        [Fact]
        public void FingerReaderRecordsTheVisitOfTheMemberWhoseFingerIsPlaced()
        {
            // Two members. Only the second member's finger is placed at the reader.
            string[] members = { CoreDatabase.NewAccount("6", "عضو الإصبع 1"), CoreDatabase.NewAccount("6", "عضو الإصبع 2") };
            // A throwaway panel is shown through Screens and disposed first, as in Subscription.
            Screens.Show(new Panel()).Dispose();
            Folder.Run(dir =>
            {
                System.IO.Directory.CreateDirectory("Fingerprint");
                System.IO.File.WriteAllText("Fingerprint/scanner.txt", "SFR300|S1|desk");
                // Member 0 has a left-to-right gradient and member 1 a top-to-bottom one, so the
                // two templates differ.
                var fingers = new Func<int, int, int>[] { (x, y) => x * 4, (x, y) => y * 4 };
                // The scanner library is used directly to make the templates the reader compares
                // against.
                var device = new Suprema.UFScannerManager(null);
                device.Init();
                for (int i = 0; i < 2; i++)
                {
                    PlaceFinger("member" + i, fingers[i]);
                    byte[] template = new byte[1024];
                    // Captures the picture just placed. Scanner 0 is used.
                    device.Scanners[0].CaptureSingleImage();
                    // Extracts a template into a 1024-byte buffer. size gives the bytes used and
                    // is stored as fingersize.
                    device.Scanners[0].ExtractEx(1024, template, out int size, out int quality);
                    // Each member's subscription stores the template and its size.
                    Assert.True(new SelveLor.Classes.Participation { AccountId = members[i], fingerprint = template, fingersize = size }.insert());
                }
                var reader = new SelveLor.Home.FingerPrintClass();
                // The reader's Init must succeed before it starts identifying.
                Assert.True(reader.Init());
                // loopme keeps IdentifyFinger running. The finally block sets it false so that the
                // thread ends.
                SelveLor.Home.FingerPrintClass.loopme = true;
                // IdentifyFinger runs on its own thread while the test places fingers and pumps.
                var thread = new System.Threading.Thread(reader.IdentifyFinger);
                thread.Start();
                try
                {
                    // An 8-pixel checkerboard of 0 and 255 matches no member, so it records no
                    // visit.
                    PlaceFinger("unknown", (x, y) => (x / 8 + y / 8) % 2 * 255);
                    // Then member 1's gradient is placed again.
                    PlaceFinger("visit", fingers[1]);
                    // Pumps up to 500 times, until member 1's visit appears.
                    for (int i = 0; i < 500 && Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM fingerprintvisit WHERE accid = '{members[1]}'")) == 0; i++) Screens.Pump();
                }
                finally { SelveLor.Home.FingerPrintClass.loopme = false; }
                // Waits up to 500 pumps for the thread to stop after loopme is cleared.
                for (int i = 0; i < 500 && thread.IsAlive; i++) Screens.Pump();
            });
            // One visit for the member whose finger was placed.
            Assert.Equal(1L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM fingerprintvisit WHERE accid = '{members[1]}'")));
            // None for member 0 and none for the checkerboard.
            Assert.Equal(0L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM fingerprintvisit WHERE accid = '{members[0]}'")));
        }
        // A new group is saved with two accounts joined (one of them twice, refused), one taken
        // out; the groups' list opens it.
        [Fact]
        public void GroupIsSavedWithItsAccountsAndOpenedFromTheList()
        {
            string[] accounts = { CoreDatabase.NewAccount("6", "عضو المجموعة 1"), CoreDatabase.NewAccount("6", "عضو المجموعة 2") };
            Control screen = Screens.Open("Groups");
            Screens.Find<TextBox>(screen, "txt_Name").Text = "مجموعة الاختبار";
            Screens.Find<TextBox>(screen, "txt_Desc").Text = "زبائن";
            // The group must be saved first, because the joins below need its id.
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
            // `groups` is quoted because GROUPS is a reserved word in MySQL 8.
            string id = Scalar("SELECT GroupId FROM `groups` WHERE GroupString = 'مجموعة الاختبار'").ToString();
            // The accounts and then the first one again: the third join is refused.
            foreach (string account in accounts.Concat(accounts.Take(1)))
            {
                Screens.Find<Label>(screen, "lbl_AccId").Text = account;
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_Join"));
            }
            // Each account appears once. The comparison sorts the grid's ids.
            Assert.Equal(accounts, GridRows(screen).Select(r => r[0].ToString()).OrderBy(a => a));
            DataGridView dgv = Screens.Find<DataGridView>(screen, "dgv");
            // Makes the first account's row current, because remove works on it.
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == accounts[0]).Cells[0];
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Remove"));
            // Only the second account stays joined.
            Assert.Equal(accounts[1], Scalar($"SELECT GROUP_CONCAT(AccountId) FROM groupjoins WHERE GroupId = {id}"));

            Control list = Screens.Open("GroupsAll");
            dgv = Screens.Find<DataGridView>(list, "dgv");
            // The group's row is found in the list by its id in cell 0.
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == id).Cells[0];
            Screens.Click(Screens.Find<CustomButton>(list, "btn_Open"));
            // Opening the group brings its card to the front as the current screen.
            Control card = Screens.Current();
            Assert.Equal("زبائن", Screens.Find<TextBox>(card, "txt_Desc").Text);
            // The card lists only the remaining account.
            Assert.Equal(new[] { accounts[1] }, GridRows(card).Select(r => r[0].ToString()));
        }
        // Vacations are asked for two employees (one dropped again); the board accepts one and
        // refuses the other, and the first's balance of the year counts the accepted one.
        [Fact]
        public void VacationsAreAskedAndTheBoardAcceptsOrRefusesThem()
        {
            // The system gives 14 vacation days a year.
            string[] ids = EmployeesOfSystem("موظف الإجازة 1", "موظف الإجازة 2", "نظام الإجازات", "NumVacDay = 14");
            foreach (string id in ids) Assert.True(new SelveLor.Classes.EmployeesLog { EmpID = id, EOpName = "0", EValue = 1000, VacNormal = 3 }.insert());
            // The vacations are dated in the current year, the year the balance counts.
            int year = DateTime.Today.Year;
            Control screen = Screens.Open("HrAttVacations");
            // First employee: type 0 on January 5 and 6. Second employee: type 1 on January 5.
            foreach (var (id, type, day) in new[] { (ids[0], 0, 5), (ids[0], 0, 6), (ids[1], 1, 5) })
            {
                Choose(screen, "cmb_Employee", id);
                Screens.Find<ComboBox>(screen, "cmb_Type").SelectedIndex = type;
                // Each vacation runs from 08:00 to 16:00 on its day.
                Screens.Find<DateTimePicker>(screen, "dtp_From").Value = new DateTime(year, 1, day, 8, 0, 0);
                Screens.Find<DateTimePicker>(screen, "dtp_To").Value = new DateTime(year, 1, day, 16, 0, 0);
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_Add"));
            }
            // Choosing the first employee lists only his vacations.
            Choose(screen, "cmb_Employee", ids[0]);
            DataGridView dgv = Screens.Find<DataGridView>(screen, "dgv");
            // The January 6 row is made current, and the delete removes it.
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["من تاريخ"].Value.ToString() == $"{year}-01-06").Cells[1];
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Delete"));
            // One vacation is left: January 5 at 08:00, type Def, Accepted 0 (not yet decided).
            Assert.Equal($"{year}-01-05 08:00|Def|0", Scalar($"SELECT GROUP_CONCAT(DATE_FORMAT(TransInfo1, '%Y-%m-%d %H:%i'), '|', type, '|', Accepted) FROM vacationsdays WHERE EmpID = '{ids[0]}'"));

            Control board = Screens.Open("VacationsDashBoard");
            dgv = Screens.Find<DataGridView>(board, "dgv");
            foreach (var (id, button) in new[] { (ids[0], "btn_Accept"), (ids[1], "btn_Refuse") })
            {
                // The board's rows are found by the EMPID column. The first employee is accepted
                // and the second refused.
                dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["EMPID"].Value.ToString() == id).Cells[1];
                Screens.Click(Screens.Find<CustomButton>(board, button));
            }
            // Ordered with the second employee last: Accepted 1 for the accepted vacation and 2
            // for the refused one.
            Assert.Equal("1|2", Scalar($"SELECT GROUP_CONCAT(Accepted ORDER BY EmpID = '{ids[1]}' SEPARATOR '|') FROM vacationsdays WHERE EmpID IN ('{ids[0]}', '{ids[1]}')"));
            var balance = ((DataTable)Screens.Find<DataGridView>(board, "dgv_Balance").DataSource).Rows.Cast<DataRow>();
            // 14 + 3 = 17 days for each. The first employee has taken 1 and has 16 left. The
            // refused vacation is not counted, so the second has 17.
            Assert.Equal(new[] { "17|1|16", "17|0|17" }, ids.Select(id => balance.Single(r => r["الرقم"].ToString() == id)).Select(r => $"{r["مجموع الاجازات"]}|{r["اجازات المأخوذة"]}|{r["المتبقي"]}"));
            // A newer row of the first employee's history gives his balance.
            Assert.True(new SelveLor.Classes.EmployeesLog { EmpID = ids[0], EOpName = "0", EValue = 1000, VacNormal = 5 }.insert());
            // The board is reopened so that the balance is read again.
            balance = ((DataTable)Screens.Find<DataGridView>(Screens.Open("VacationsDashBoard"), "dgv_Balance").DataSource).Rows.Cast<DataRow>();
            DataRow first = balance.Single(r => r["الرقم"].ToString() == ids[0]);
            // 14 + 5 = 19 days, 1 taken, 18 left. The newer history row replaces the 3 and is not
            // added to it.
            Assert.Equal("19|1|18", $"{first["مجموع الاجازات"]}|{first["اجازات المأخوذة"]}|{first["المتبقي"]}");
        }
        // Two vacation systems are added from the card; two employees join the first, one is
        // taken out again.
        [Fact]
        public void VacationSystemsAreAddedWithTheirEmployees()
        {
            string[] ids = TwoEmployees("موظف نظام الإجازة 1", "موظف نظام الإجازة 2");
            Control screen = Screens.Open("HrVacationSystem");
            foreach (var (name, days) in new[] { ("إجازات الإداريين", "21"), ("إجازات العمال", "14") })
            {
                // btn_New starts a new system, so the second save adds one.
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_New"));
                Screens.Find<TextBox>(screen, "txt_Name").Text = name;
                Screens.Find<TextBox>(screen, "txt_Vac").Text = days;
                Screens.Find<TextBox>(screen, "txt_Sick").Text = "7";
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
                // One pump after each save lets the list refresh before the next new system.
                Screens.Pump();
            }
            // The system stores 21 vacation days and 7 sick days.
            Assert.Equal("21|7", Scalar("SELECT CONCAT(NumOfVac, '|', NumOfVacSick) FROM vacationsystem WHERE SystemName = 'إجازات الإداريين'"));
            string system = Scalar("SELECT Id FROM vacationsystem WHERE SystemName = 'إجازات الإداريين'").ToString();

            DataGridView dgv = Screens.Find<DataGridView>(screen, "dgv");
            // The system's row is found by its id in cell 0. The click loads it so that employees
            // can be joined to it.
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == system).Cells[1];
            CellClick(dgv);
            Screens.Pump();
            foreach (string id in ids)
            {
                Choose(screen, "cmb_Employee", id);
                // Each employee starts on 2023-01-01 with 2 earlier vacation days.
                Screens.Find<DateTimePicker>(screen, "dtp_Start").Value = new DateTime(2023, 1, 1);
                Screens.Find<TextBox>(screen, "txt_PreVac").Text = "2";
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_Join"));
                Screens.Pump();
            }
            DataGridView employees = Screens.Find<DataGridView>(screen, "dgv_Employees");
            // Both employees are listed in the order they joined.
            Assert.Equal(ids, employees.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["رقم الموظف"].Value.ToString()));
            // The first employee's row is made current for remove.
            employees.CurrentCell = employees.Rows[0].Cells[1];
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Remove"));
            Screens.Pump();
            // Only the second employee stays, with his start and earlier vacation days.
            Assert.Equal(ids[1] + "|2023-01-01|2", Scalar($"SELECT GROUP_CONCAT(EmpID, '|', StartDate, '|', PreVac) FROM vacationsystememployees WHERE SystemId = {system}"));
        }
        // An employee's allowance and deduction of the table's kinds are kept, fixed or of the
        // month; a value emptied is dropped.
        [Fact]
        public void AllowancesAndDeductionsOfAnEmployeeAreKeptAndDropped()
        {
            string[] ids = TwoEmployees("موظف البدلات 1", "موظف البدلات 2");
            // One kind with AType true and one with false. The grid lists both kinds by name.
            var kinds = new[] { new SelveLor.Classes.HrAddDisc { ANAME = "بدل مواصلات", AType = true, APer = 0 }, new SelveLor.Classes.HrAddDisc { ANAME = "خصم سلفة", AType = false, APer = 0 } };
            // AVal is set through reflection to the string "0" before each insert.
            foreach (var k in kinds) { typeof(SelveLor.Classes.HrAddDisc).GetProperty("AVal").SetValue(k, "0"); Assert.True(k.insert()); }
            Control screen = Screens.Open("HrAttAdditionalNew");
            Choose(screen, "cmb_Employee", ids[0]);
            // Kind index 1 is the month's values, stored with isActive 'D'.
            Screens.Find<ComboBox>(screen, "cmb_Kind").SelectedIndex = 1;
            // The date saved with each value is 2023-09-15.
            Screens.Find<DateTimePicker>(screen, "dtp_Month").Value = new DateTime(2023, 9, 15);
            DataRow[] rows = GridRows(screen);
            // 120 for the first kind, 75 for the second.
            rows.Single(r => r["البند"].ToString() == "بدل مواصلات")["القيمة"] = 120;
            rows.Single(r => r["البند"].ToString() == "خصم سلفة")["القيمة"] = 75;
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
            string Values() => Convert.ToString(Scalar($"SELECT GROUP_CONCAT(d.ANAME, '|', n.Val, '|', n.isActive, '|', n.HRDate ORDER BY n.Id) FROM hrattadditionalnew n JOIN hradddisc d ON d.Id = n.ADId WHERE n.EmpId = '{ids[0]}'"));
            // Ordered by Id, the deduction comes before the allowance, so the second kind was
            // saved first.
            Assert.Equal("خصم سلفة|75|D|2023-09-15,بدل مواصلات|120|D|2023-09-15", Values());

            // A value of 0 drops the deduction on the next save.
            GridRows(screen).Single(r => r["البند"].ToString() == "خصم سلفة")["القيمة"] = 0;
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
            // Only the allowance is left.
            Assert.Equal("بدل مواصلات|120|D|2023-09-15", Values());
            // The fixed values are apart from the month's.
            Screens.Find<ComboBox>(screen, "cmb_Kind").SelectedIndex = 0;
            // Every fixed value is 0, so the month's 120 is not listed among them.
            Assert.All(GridRows(screen), r => Assert.Equal(0.0, (double)r["القيمة"]));
        }

        // The older additions of the employees' months: an addition and a deduction are added to
        // two employees, one is dropped.
        [Fact]
        public void MonthAdditionsAreAddedAndDropped()
        {
            string[] ids = TwoEmployees("موظف الإضافة 1", "موظف الإضافة 2");
            Control screen = Screens.Open("HrAttAddtional");
            // Both additions are dated 2023-10-03.
            Screens.Find<DateTimePicker>(screen, "dtp_Date").Value = new DateTime(2023, 10, 3);
            // A positive addition of 40 and a negative one of −15.
            foreach (var (id, value) in new[] { (ids[0], "40"), (ids[1], "-15") })
            {
                Choose(screen, "cmb_Employee", id);
                Screens.Find<TextBox>(screen, "txt_Value").Text = value;
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_Add"));
            }
            Choose(screen, "cmb_Employee", "");
            // Both values are listed under their employees.
            Assert.Equal(new[] { ids[0] + "|40", ids[1] + "|-15" }, GridRows(screen).Where(r => ids.Contains(r["رقم الموظف"].ToString())).Select(r => r["رقم الموظف"] + "|" + r["القيمة"]));
            // Choosing the first employee makes his addition the one that delete removes.
            Choose(screen, "cmb_Employee", ids[0]);
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Delete"));
            // Only the second employee's −15 on 2023-10-03 remains.
            Assert.Equal(ids[1] + "|2023-10-03|-15", Scalar($"SELECT GROUP_CONCAT(EmpId, '|', HRDate, '|', Val) FROM hrattaddtional WHERE EmpId IN ('{ids[0]}', '{ids[1]}')"));
        }
        // The month's evaluation opens the chosen employee's marks of that month on each
        // criterion (the table of the evaluation's details), his saved mark in its row.
        [Fact]
        public void EvaluationOpensTheMarksOfTheChosenEmployeeAndMonth()
        {
            string[] ids = TwoEmployees("موظف التقييم 1", "موظف التقييم 2");
            // One active criterion with weight 100.
            var par = new SelveLor.Classes.EmployeesEvaluationPar { ParString = "الالتزام", ParDescription = "", ParWieght = 100, isActive = 'Y' };
            Assert.True(par.insert());
            // The second employee's mark of 8, with a note, for month 3.
            Assert.True(new SelveLor.Classes.EmployeesEvaluationDetails { EmpID = ids[1], month = 3, ParId = par.ParId, ParValue = 8, Note = "جيد" }.insert());
            Control screen = Screens.Open("EmployeesEvaluationDetails");
            // Month index 2 is month 3, so the combo's index is the month minus one.
            Screens.Find<ComboBox>(screen, "cmb_Month").SelectedIndex = 2;
            DataGridView dgv = Screens.Find<DataGridView>(screen, "dgv");
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["رقم الموظف"].Value.ToString() == ids[1]).Cells[1];
            // Evaluate opens the details of the selected employee and month.
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Evaluate"));
            Control details = Screens.Current();
            // The details screen is titled with the employee's name.
            Assert.Equal("موظف التقييم 2", Screens.Find<Label>(details, "LLL").Text);
            // Finds the control named ParString that shows the criterion, then its parent, which
            // holds the mark and note boxes.
            Control row = details.Controls.Find("ParString", true).Single(c => c.Text == "الالتزام").Parent;
            // The saved mark of 8 and its note are shown in the criterion's row.
            Assert.Equal("8|جيد", row.Controls["ParValue"].Text + "|" + row.Controls["Note"].Text);
        }

        // The marks given to an employee are saved with his month's result worked out from them
        // (each mark by its criterion's weight), which the month's evaluation lists.
        [Fact]
        public void EvaluationIsSavedWithTheResultOfTheMarksGiven()
        {
            string[] ids = TwoEmployees("موظف النتيجة 1", "موظف النتيجة 2");
            // A criterion of weight 50.
            var par = new SelveLor.Classes.EmployeesEvaluationPar { ParString = "السرعة", ParDescription = "", ParWieght = 50, isActive = 'Y' };
            Assert.True(par.insert());
            Control screen = Screens.Open("EmployeesEvaluationDetails");
            // Index 5 is month 6, the Month that Result is read under.
            Screens.Find<ComboBox>(screen, "cmb_Month").SelectedIndex = 5;
            DataGridView dgv = Screens.Find<DataGridView>(screen, "dgv");
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["رقم الموظف"].Value.ToString() == ids[0]).Cells[1];
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Evaluate"));
            Control details = Screens.Current();
            // A mark of 80 is typed into the criterion's row.
            details.Controls.Find("ParString", true).Single(c => c.Text == "السرعة").Parent.Controls["ParValue"].Text = "80";
            Screens.Click(Screens.Find<CustomButton>(details, "btn_Save"));
            // 80 at weight 50 gives a result of 40, consistent with 80 × 50 / 100.
            Assert.Equal(40.0, Convert.ToDouble(Scalar($"SELECT Result FROM employeesevaluationresults WHERE EmployeeId = '{ids[0]}' AND Month = 6")));

            screen = Screens.Open("EmployeesEvaluationDetails");
            Screens.Find<ComboBox>(screen, "cmb_Month").SelectedIndex = 5;
            // Reopened for month 6, the list shows the saved 40.
            Assert.Equal(40.0, Convert.ToDouble(GridRows(screen).Single(r => r["رقم الموظف"].ToString() == ids[0])["النتيجة"]));
        }

        // The month's evaluation lists an employee whose only result is of another month, with 0.
        [Fact]
        public void EvaluationListsAnEmployeeWithAResultOfAnotherMonthOnly()
        {
            string[] ids = TwoEmployees("موظف شهر آخر 1", "موظف شهر آخر 2");
            // The second employee has a result of 70 for month 9 only.
            Assert.True(new SelveLor.Classes.EmployeesEvaluationResults { EmpID = ids[1], month = 9, Result = 70, Pos = "", Neg = "" }.insert());
            Control screen = Screens.Open("EmployeesEvaluationDetails");
            // Index 9 is month 10, where neither employee has a result.
            Screens.Find<ComboBox>(screen, "cmb_Month").SelectedIndex = 9;
            // Both employees are listed with 0. The 70 of month 9 is not shown.
            Assert.Equal(ids.Select(id => id + "|0").OrderBy(r => r), GridRows(screen).Where(r => ids.Contains(r["رقم الموظف"].ToString()))
                .Select(r => r["رقم الموظف"] + "|" + r["النتيجة"]).OrderBy(r => r));
        }

        // The evaluation report: the month's results of the employees, best first; their marks on
        // one criterion; and with an end month their average over the months.
        [Fact]
        public void EvaluationReportShowsResultsMarksAndAverages()
        {
            string[] ids = TwoEmployees("موظف التقرير 1", "موظف التقرير 2");
            var par = new SelveLor.Classes.EmployeesEvaluationPar { ParString = "الدقة", ParDescription = "", ParWieght = 100, isActive = 'Y' };
            Assert.True(par.insert());
            // Month 4 results of 60 and 90, and a month 5 result of 80 for the first employee.
            foreach (var (id, month, result) in new[] { (ids[0], 4, 60.0), (ids[1], 4, 90.0), (ids[0], 5, 80.0) })
                Assert.True(new SelveLor.Classes.EmployeesEvaluationResults { EmpID = id, month = month, Result = result, Pos = "", Neg = "" }.insert());
            // Only the first employee has a mark, 6, on the criterion.
            Assert.True(new SelveLor.Classes.EmployeesEvaluationDetails { EmpID = ids[0], month = 4, ParId = par.ParId, ParValue = 6, Note = "" }.insert());
            Control screen = Screens.Open("EmployeesEvaluationReport");
            var report = Screens.Find<Microsoft.Reporting.WinForms.ReportViewer>(screen, "report");
            // Reads the report's data rows for the two employees: id and the third column.
            string[] Shown() => ((DataTable)report.LocalReport.DataSources[0].Value).Rows.Cast<DataRow>().Where(r => ids.Contains(r[0].ToString())).Select(r => r[0] + "|" + r[2]).ToArray();

            // The month list holds strings, so the item is "4".
            Screens.Find<ComboBox>(screen, "cmb_Month").SelectedItem = "4";
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Show"));
            // Month 4 with the best result first: 90, then 60.
            Assert.Equal(new[] { ids[1] + "|90", ids[0] + "|60" }, Shown());

            Choose(screen, "cmb_Par", par.ParId);
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Show"));
            // With the criterion chosen the marks are shown: 6 for the first employee, 0 for the
            // second, who has none.
            Assert.Equal(new[] { ids[0] + "|6", ids[1] + "|0" }, Shown());

            Screens.Find<ComboBox>(screen, "cmb_EndMonth").SelectedItem = "5";
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Show"));
            // From month 4 to month 5: the second has only 90 (90.00), and the first (60 + 80) / 2
            // = 70.00.
            Assert.Equal(new[] { ids[1] + "|90.00", ids[0] + "|70.00" }, Shown());
        }
        // The attendance systems of the attendance days, one a kind: a system by shifts and one by
        // hours are added, the first is changed, a second of the same kind is refused, the other
        // retired.
        [Fact]
        public void AttendanceDaySystemsAreOneAKind()
        {
            // The table is cleared so that the GROUP_CONCAT checks see only this test's systems.
            TestDb.Exec(Db, "DELETE FROM attendancesystems");
            Control screen = Screens.Open("AttendanceSystem");
            // Adds a system from the card with the same times. Only the name and type differ.
            void Add(string name, int type)
            {
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_New"));
                Screens.Find<TextBox>(screen, "txt_Name").Text = name;
                Screens.Find<ComboBox>(screen, "cmb_Type").SelectedIndex = type;
                Screens.Find<TextBox>(screen, "txt_Start").Text = "08:00";
                Screens.Find<TextBox>(screen, "txt_End").Text = "16:00";
                Screens.Find<TextBox>(screen, "txt_BreakStart").Text = "12:00";
                Screens.Find<TextBox>(screen, "txt_BreakEnd").Text = "12:30";
                Screens.Find<TextBox>(screen, "txt_Minutes").Text = "450";
                Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
            }
            // Type 0 is by shifts.
            Add("ورديات المصنع", 0);
            // Type 1 is by hours.
            Add("ساعات المكتب", 1);
            // A second system of type 0 is refused.
            Add("ورديات أخرى", 0);
            // Only the first two are stored, each with EndBreak 12:30 and 450 minutes.
            Assert.Equal("ورديات المصنع|0|08:00:00|12:30:00|450|Y,ساعات المكتب|1|08:00:00|12:30:00|450|Y",
                Scalar("SELECT GROUP_CONCAT(AttendanceString, '|', AttendanceType, '|', StartHour, '|', EndBreak, '|', TotalMinutes, '|', isActive ORDER BY AttendanceID) FROM attendancesystems"));

            DataGridView dgv = Screens.Find<DataGridView>(screen, "dgv");
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["اسم النظام"].Value.ToString() == "ورديات المصنع").Cells[1];
            // The click loads the shifts system into the card before the edit.
            CellClick(dgv);
            Screens.Find<TextBox>(screen, "txt_Minutes").Text = "420";
            // The save stores 420 for the shifts system.
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["اسم النظام"].Value.ToString() == "ساعات المكتب").Cells[1];
            CellClick(dgv);
            // Delete retires the hours system.
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Delete"));
            // The hours system is kept with isActive 'N'. The shifts system has 420 minutes.
            Assert.Equal("ورديات المصنع|420|Y,ساعات المكتب|450|N", Scalar("SELECT GROUP_CONCAT(AttendanceString, '|', TotalMinutes, '|', isActive ORDER BY AttendanceID) FROM attendancesystems"));
            // Only the active system is listed.
            Assert.Equal(new[] { "ورديات المصنع" }, GridRows(screen).Select(r => r["اسم النظام"].ToString()));
        }

        // The attendance days: the clock's punches of two employees are read into
        // attendancenotready (an unknown number left out) and made into days; a day's end corrected
        // in the list replaces its punches (marked edited), the day left alone keeps its own; the
        // days shown are approved.
        [Fact]
        public void AttendanceDaysAreReadCorrectedAndApproved()
        {
            string[] ids = TwoEmployees("موظف الأيام 1", "موظف الأيام 2");
            Clocks("127.0.0.1", () =>
            {
                Folder.Run(dir =>
                {
                    System.IO.Directory.CreateDirectory("zkem");
                    // The same pattern as the hr clock: the first employee has a break from 12:00
                    // to 12:30, the second works 09:00 to 16:00, and 999778 is unknown.
                    System.IO.File.WriteAllLines("zkem/127.0.0.1.txt", new[] { $"{ids[0]}|2023-11-06 08:00:00|0", $"{ids[0]}|2023-11-06 12:00:00|1", $"{ids[0]}|2023-11-06 12:30:00|0",
                        $"{ids[0]}|2023-11-06 16:30:00|1", $"{ids[1]}|2023-11-06 09:00:00|0", $"{ids[1]}|2023-11-06 16:00:00|1", "999778|2023-11-06 09:00:00|0" });
                    // The read stores the punches in attendancenotready.
                    Screens.Click(Screens.Find<CustomButton>(Screens.Open("AttendanceHome"), "btn_Read"));
                });
            });
            // 4 + 2 = 6 punches, neither edited nor processed.
            Assert.Equal(6L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM attendancenotready WHERE EmpID IN ('{ids[0]}', '{ids[1]}') AND Edited = 'N' AND Processed = 'N'")));
            // The unknown number is left out.
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM attendancenotready WHERE EmpID = '999778'")));

            Control screen = Screens.Open("AttendanceView");
            Screens.Find<DateTimePicker>(screen, "dtp_From").Value = new DateTime(2023, 11, 6);
            Screens.Find<DateTimePicker>(screen, "dtp_To").Value = new DateTime(2023, 11, 6);
            // Lists November 6.
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Show"));
            // A day's text is every column after the first four.
            string Day(DataRow r) => string.Join("|", r.ItemArray.Skip(4));
            // Only this test's employees, in the grid's order.
            DataRow[] days = GridRows(screen).Where(r => ids.Contains(r[0].ToString())).ToArray();
            // First employee: 08:00, break out 12:00 and in 12:30, out 16:30, 08:30 in all. Second
            // employee: no break times and 07:00 from 09:00 to 16:00.
            Assert.Equal(new[] { "08:00|12:00|12:30|16:30|08:30|Y|N|N", "09:00|||16:00|07:00|N|N|N" }, days.Select(Day));

            // The second employee's leaving time is changed in the grid's row.
            days[1]["الخروج"] = "17:15";
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Save"));
            // His punches are replaced by 09:00 and 17:15, both marked Edited 'Y'.
            Assert.Equal("2023-11-06 09:00:00|Y,2023-11-06 17:15:00|Y", Scalar($"SELECT GROUP_CONCAT(TransInfo, '|', Edited ORDER BY TransInfo) FROM attendancenotready WHERE EmpID = '{ids[1]}'"));
            // The first employee's punches are unchanged.
            Assert.Equal(0L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM attendancenotready WHERE EmpID = '{ids[0]}' AND Edited <> 'N'")));
            // Approve marks the days shown as processed.
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Approve"));
            // No punch of the two employees is left unprocessed.
            Assert.Equal(0L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM attendancenotready WHERE EmpID IN ('{ids[0]}', '{ids[1]}') AND Processed <> 'Y'")));
            // The second employee's day now runs 09:00 to 17:15, which is 08:15, with the last two
            // flags Y.
            Assert.Equal("09:00|||17:15|08:15|N|Y|Y", Day(GridRows(screen).Single(r => r[0].ToString() == ids[1])));
        }

        // The results of the days under the employees' systems: by shifts, the break of the system
        // taken off and the time over counted; by hours, the time worked; and their totals. The
        // complete days' report counts the days with a break.
        [Fact]
        public void AttendanceResultsFollowTheEmployeesSystems()
        {
            string[] ids = TwoEmployees("موظف النتائج 1", "موظف النتائج 2");
            // The table is cleared so that only these two systems exist.
            TestDb.Exec(Db, "DELETE FROM attendancesystems");
            // Shifts: 08:00–16:00, break 12:00–12:30 taken off, 450 minutes = 7:30.
            var shifts = new SelveLor.Classes.AttendanceSystems { AttendanceString = "ورديات", AttendanceType = 0, StartHour = new TimeSpan(8, 0, 0), EndHour = new TimeSpan(16, 0, 0),
                StartBreak = new TimeSpan(12, 0, 0), EndBreak = new TimeSpan(12, 30, 0), ForceBreak = true, TotalMinutes = 450 };
            // By hours: 480 minutes.
            var hours = new SelveLor.Classes.AttendanceSystems { AttendanceString = "ساعات", AttendanceType = 1, TotalMinutes = 480 };
            // && skips the second Insert when the first fails. Either way the assert fails.
            Assert.True(shifts.Insert() && hours.Insert());
            // Punches are written straight into attendancenotready, unedited and unprocessed,
            // without a clock read.
            TestDb.Exec(Db, $"UPDATE employees SET AttendanceID = {shifts.AttendanceID} WHERE EmployeeId = '{ids[0]}'; UPDATE employees SET AttendanceID = {hours.AttendanceID} WHERE EmployeeId = '{ids[1]}';" +
                $"INSERT INTO attendancenotready VALUES ('{ids[0]}', '2023-12-04 08:00', 'N', 'N'), ('{ids[0]}', '2023-12-04 12:00', 'N', 'N'), ('{ids[0]}', '2023-12-04 12:30', 'N', 'N'), ('{ids[0]}', '2023-12-04 16:30', 'N', 'N')," +
                $"('{ids[1]}', '2023-12-04 09:00', 'N', 'N'), ('{ids[1]}', '2023-12-04 16:00', 'N', 'N')");
            Control screen = Screens.Open("AttendanceViewResults");
            Screens.Find<DateTimePicker>(screen, "dtp_From").Value = new DateTime(2023, 12, 4);
            Screens.Find<DateTimePicker>(screen, "dtp_To").Value = new DateTime(2023, 12, 4);
            Choose(screen, "cmb_Employee", ids[0]);
            // Shows the first employee's day.
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Show"));
            string Results(DataRow r) => string.Join("|", r["ساعات العمل"], r["الإضافي"], r["النقص"]);
            // 08:00–16:30 is 8:30, minus the 0:30 break, which gives 07:30 worked with 00:30 over.
            // Both rows are equal, since the total covers one day.
            Assert.Equal(new[] { "07:30|00:30|00:00", "07:30|00:30|00:00" }, GridRows(screen).Select(Results));
            Choose(screen, "cmb_Employee", ids[1]);
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Show"));
            // By hours, 09:00–16:00 gives 07:00, with 00:00 in the other two columns.
            Assert.Equal(new[] { "07:00|00:00|00:00", "07:00|00:00|00:00" }, GridRows(screen).Select(Results));

            Control complete = Screens.Open("AttendanceR_Complete");
            Screens.Find<DateTimePicker>(complete, "dtp_From").Value = new DateTime(2023, 12, 1);
            Screens.Find<DateTimePicker>(complete, "dtp_To").Value = new DateTime(2023, 12, 31);
            Screens.Click(Screens.Find<CustomButton>(complete, "btn_Show"));
            var report = Screens.Find<Microsoft.Reporting.WinForms.ReportViewer>(complete, "report");
            // Column 3 is 1 for the shifts employee and 0 for the hours employee, and only the
            // latter's column 4 holds the date 04-12-2023.
            Assert.Equal(new[] { ids[0] + "|1|1|", ids[1] + "|1|0|04-12-2023" }, ((DataTable)report.LocalReport.DataSources[0].Value).Rows.Cast<DataRow>()
                .Where(r => ids.Contains(r[0].ToString())).Select(r => $"{r[0]}|{r[2]}|{r[3]}|{r[4]}"));
        }

        // A day of an hours-system employee with one punch only (no leaving punch) has no hours, not
        // hours counted from year one.
        [Fact]
        public void ADayWithOnePunchHasNoHoursUnderTheHoursSystem()
        {
            string[] ids = TwoEmployees("موظف البصمة الواحدة 1", "موظف البصمة الواحدة 2");
            TestDb.Exec(Db, "DELETE FROM attendancesystems");
            var hours = new SelveLor.Classes.AttendanceSystems { AttendanceString = "ساعات", AttendanceType = 1, TotalMinutes = 480 };
            Assert.True(hours.Insert());
            // A single 09:00 punch with no punch for leaving.
            TestDb.Exec(Db, $"UPDATE employees SET AttendanceID = {hours.AttendanceID} WHERE EmployeeId = '{ids[0]}';" +
                $"INSERT INTO attendancenotready VALUES ('{ids[0]}', '2023-12-05 09:00', 'N', 'N')");
            // Results is called directly, without the screen, for one day.
            DataTable results = SelveLor.Attendance.AttendanceViewResults.Results(ids[0], new DateTime(2023, 12, 5), new DateTime(2023, 12, 5));
            // Both rows, the day and its total, show 00:00 worked and 00:00 over.
            Assert.Equal(new[] { "00:00|00:00", "00:00|00:00" }, results.Rows.Cast<DataRow>().Select(r => r["ساعات العمل"] + "|" + r["الإضافي"]));
        }

        // The first and the last day of the system's temporary period take its temporary minutes (6 hours, not 8).
        [Fact]
        public void TheTemporaryPeriodsFirstAndLastDayTakeItsMinutes()
        {
            string[] ids = TwoEmployees("موظف المؤقت 1", "موظف المؤقت 2");
            TestDb.Exec(Db, "DELETE FROM attendancesystems");
            // 360 minutes from December 6 to December 8 instead of 480.
            var hours = new SelveLor.Classes.AttendanceSystems { AttendanceString = "ساعات", AttendanceType = 1, TotalMinutes = 480, TempTotalMinutes = 360,
                TempStartDate = new DateTime(2023, 12, 6), TempEndDate = new DateTime(2023, 12, 8) };
            Assert.True(hours.Insert());
            // 09:00–16:00 on December 6 and 8, with no punches on the 7th.
            TestDb.Exec(Db, $"UPDATE employees SET AttendanceID = {hours.AttendanceID} WHERE EmployeeId = '{ids[0]}';" +
                $"INSERT INTO attendancenotready VALUES ('{ids[0]}', '2023-12-06 09:00', 'N', 'N'), ('{ids[0]}', '2023-12-06 16:00', 'N', 'N'), ('{ids[0]}', '2023-12-08 09:00', 'N', 'N'), ('{ids[0]}', '2023-12-08 16:00', 'N', 'N')");
            DataTable results = SelveLor.Attendance.AttendanceViewResults.Results(ids[0], new DateTime(2023, 12, 6), new DateTime(2023, 12, 8));
            // Each day's 7:00 is 06:00 worked and 01:00 over against 360 minutes. The total is
            // 12:00 and 02:00 over two days, so no row is made for the 7th.
            Assert.Equal(new[] { "06:00|01:00", "06:00|01:00", "12:00|02:00" }, results.Rows.Cast<DataRow>().Select(r => r["ساعات العمل"] + "|" + r["الإضافي"]));
        }

        // What the HR screens refuse: hours or salaries without the account to charge them to, an
        // employee's number that another employee has or a card without its account, a vacation that ends before it starts, a
        // subscription without its member; nothing of them is saved.
        [Fact]
        public void HrScreensRefuseWhatTheyCannotSave()
        {
            string[] ids = TwoEmployees("موظف الرفض 1", "موظف الرفض 2");
            // The wages account label is left empty.
            Control daily = Screens.Open("EmployeesPayment");
            Screens.Find<DateTimePicker>(daily, "dtp_Date").Value = new DateTime(2023, 2, 7);
            GridRows(daily).Single(r => r["رقم الموظف"].ToString() == ids[0])["عدد الساعات"] = 5;
            // The save is refused for want of the account.
            Screens.Click(Screens.Find<CustomButton>(daily, "btn_Save"));
            // No employeepayment row for the employee.
            Assert.Equal(0L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM employeepayment WHERE EmployeeId = '{ids[0]}'")));

            Control salaries = Screens.Open("EmployeesSalaries");
            Screens.Find<DateTimePicker>(salaries, "dtp_Date").Value = new DateTime(2023, 2, 28);
            // No salaries account has been set, so no salary is paid.
            Screens.Click(Screens.Find<CustomButton>(salaries, "btn_Save"));
            Assert.Equal(0L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM employeessalaries WHERE EmpId = '{ids[0]}'")));

            string account = CoreDatabase.NewAccount("8", "موظف برقم مكرر");
            Control card = Screens.Open("EmployeesCard" + account);
            // The number typed is one that the second employee already has.
            Screens.Find<TextBox>(card, "txt_EmpNum").Text = ids[1];
            Screens.Click(Screens.Find<CustomButton>(card, "btn_Save"));
            // The account keeps EmployeeId "0". No employee is linked.
            Assert.Equal("0", Scalar($"SELECT EmployeeId FROM accounts WHERE AccountId = '{account}'"));
            // The existing employee's name is not overwritten by the account's name.
            Assert.Equal("موظف الرفض 2", Scalar($"SELECT EmployeeString FROM employees WHERE EmployeeId = '{ids[1]}'"));
            // A card opened with no account.
            card = Screens.Open("EmployeesCard");
            Screens.Find<TextBox>(card, "txt_EmpNum").Text = "7399";
            Screens.Click(Screens.Find<CustomButton>(card, "btn_Save"));
            // No employee 7399 is made.
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM employees WHERE EmployeeId = '7399'")));

            Control vacations = Screens.Open("HrAttVacations");
            Choose(vacations, "cmb_Employee", ids[0]);
            Screens.Find<DateTimePicker>(vacations, "dtp_From").Value = new DateTime(2023, 3, 2, 16, 0, 0);
            // The vacation ends at 08:00, before it starts at 16:00 on the same day.
            Screens.Find<DateTimePicker>(vacations, "dtp_To").Value = new DateTime(2023, 3, 2, 8, 0, 0);
            Screens.Click(Screens.Find<CustomButton>(vacations, "btn_Add"));
            // Nothing is stored for the employee.
            Assert.Equal(0L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM vacationsdays WHERE EmpID = '{ids[0]}'")));

            // Counts all subscriptions before the save, because a refused save adds no PId to look
            // for.
            long before = Convert.ToInt64(Scalar("SELECT COUNT(*) FROM participation"));
            Control subscription = Subscription("");
            // The save is refused with no member set.
            Screens.Click(Screens.Find<CustomButton>(subscription, "btn_Save"));
            // The count is unchanged.
            Assert.Equal(before, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM participation")));
        }
    }
}
