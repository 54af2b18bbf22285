/*
 * Runs the lab screens end to end against a test database: report definitions with components and
 * normal ranges, patient sheets saved, reopened, edited and printed, drop-down lists, web export
 * and import of accounts and items, orders read from a link file, and update details. LabProgram
 * is a shared fixture whose base constructor gets the database name and option updates. Each test
 * drives the forms through AdminProgram and Screens helpers, then checks the saved rows with a
 * TestDb query that folds them into one string. Patient() runs first in the sheet tests, because a
 * sheet needs patient 9001 and its account type.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using Xunit;

namespace Enterprise.Tests
{
    // 001 started with the database selvelor_lab_test, its web servers the stand-in on this machine (the
    // options Web-Server-IP, Orders-Link-Server and Update-Server, as the start loads them).
    public class LabProgram : ConnectionsProgram
    {
        public new static readonly string Name = TestDb.Own("selvelor_lab_test");

        /// <summary>
        /// Both statements carry a {0} placeholder in string.Format style, and the three options
        /// are pointed at 127.0.0.1.
        /// </summary>
        public LabProgram() : base(Name, "UPDATE systemoptions SET OptionVal = '127.0.0.1:{0}' WHERE OptionDesc = 'Web-Server-IP';" +
            "UPDATE systemoptions SET OptionVal = 'http://127.0.0.1:{0}' WHERE OptionDesc IN ('Orders-Link-Server', 'Update-Server');") { }
    }

    /// <summary>
    /// xUnit does not run tests of the same collection in parallel, so these tests never share the
    /// database with other SelveLor classes at the same time.
    /// </summary>
    [Collection("SelveLor database")]
    public class LabReportsTests : IClassFixture<LabProgram>
    {
        /// <summary>
        /// The tests' own copy of the fixture's database name, used by every TestDb call here.
        /// </summary>
        static readonly string Name = LabProgram.Name;
        readonly LabProgram program;

        public LabReportsTests(LabProgram program) => this.program = program;

        // The rows of the list of a lab reports' screen, in their order (the list is loaded at the first paint).
        static Control[] Rows(Control screen)
        {
            var list = AdminProgram.Find<Panel>(screen, "P2");
            // The rows are added only after the panel is painted, so this waits until P2 has at
            // least one child, with 5000 as Pump's limit.
            AdminProgram.Pump(() => list.Controls.Count > 0, 5000);
            return list.Controls.Cast<Control>().ToArray();
        }

        /// <summary>
        /// Finds the named control inside a row and sets its Text, as typing would.
        /// </summary>
        static void Type(Control row, string name, string text) => AdminProgram.Find<Control>(row, name).Text = text;

        // The patients' tree (main account 9) and a patient of 30 years, a man, of the patients' type that the lab
        // screens make.
        static void Patient()
        {
            // INSERT IGNORE keeps account 9 from failing when Patient() runs in a second test. The
            // title insert has no IGNORE, so each call adds one more title, and the patient below
            // takes the newest one through MAX(AccountTitleId).
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, "INSERT IGNORE INTO accounts (AccountId, AccountString, AccountType, ParentId, ChRange, IsActive) VALUES ('9', 'المرضى', 2, '0', 3, 'Y');" +
                    "INSERT INTO accounttitles (AccountTitleString, AccountGender, isActive) VALUES ('السيد', 'M', 'Y');");
            // Opening TableReports comes before the patient insert: that insert reads the account
            // type whose DefParent is '9'. With no such type, its SELECT returns no row and no
            // patient is made.
            Control reports = AdminProgram.Open("TableReports");
            AdminProgram.Home.TabClose(false);
            // The birth date is 30 years before today, which the first test finds as an age of
            // 10950.
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, "INSERT IGNORE INTO accounts (AccountId, AccountString, AccountType, ParentId, ChRange, AccountTitle, BirthDate, IsActive) " +
                    "SELECT '9001', 'Sami', AccountTypeId, '9', 0, (SELECT MAX(AccountTitleId) FROM accounttitles), DATE_SUB(CURDATE(), INTERVAL 30 YEAR), 'Y' FROM accounttypes WHERE DefParent = '9';");
        }

        [Fact]
        public void ALabReportIsMadeWithItsComponentsAndNormalRangesAndSavedAndPrinted()
        {
            // The patient must exist before the sheet header is filled with 9001.
            Patient();
            // The report's definition, its components, and the normal ranges of the first, each screen opened from the one before.
            Control screen = AdminProgram.Open("TableReports");
            Type(Rows(screen)[0], "txt_ReportString", "CBC");
            Type(Rows(screen)[0], "txt_ReportDesc", "Blood count");
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            // Each button opens a new screen, and AdminProgram.Screen is read right after the
            // click to get it.
            AdminProgram.Find<Button>(Rows(screen)[0], "btn_OpenComponent").PerformClick();
            screen = AdminProgram.Screen;
            Type(Rows(screen)[0], "txt_ComponentString", "Hemoglobin");
            Type(Rows(screen)[1], "txt_ComponentString", "WBC");
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            AdminProgram.Find<Button>(Rows(screen)[0], "btn_NormalRange").PerformClick();
            screen = AdminProgram.Screen;
            // Each row holds gender, age from, age to, the unit item "Y", and the text shown as
            // normal. The third row leaves gender as a space and the ages empty.
            string[][] ranges = { new[] { "M", "18", "100", "Y", "13.5 - 17.5" }, new[] { "F", "18", "100", "Y", "12 - 15.5" }, new[] { " ", "", "", "", "11 - 16" } };
            for (int i = 0; i < ranges.Length; i++)
            {
                AdminProgram.Find<ComboBox>(Rows(screen)[i], "cmb_Gender").SelectedItem = ranges[i][0];
                Type(Rows(screen)[i], "txt_From", ranges[i][1]);
                Type(Rows(screen)[i], "txt_To", ranges[i][2]);
                AdminProgram.Find<ComboBox>(Rows(screen)[i], "cmb_Unit").SelectedItem = ranges[i][3];
                Type(Rows(screen)[i], "txt_Value", ranges[i][4]);
            }
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            // Ages are stored in days at 365 a year: 18 gives 6570 and 100 gives 36500. The empty
            // ages of the third row are saved as -1.
            Assert.Equal("M:6570-36500:13.5 - 17.5,F:6570-36500:12 - 15.5, :-1--1:11 - 16", TestDb.Scalar(Name,
                "SELECT GROUP_CONCAT(CONCAT(r.Gender, ':', r.fromAge, '-', r.toAge, ':', r.Value) ORDER BY r.Id) FROM tnormalrange AS r JOIN tcomponents AS c ON c.Id = r.ComponentID WHERE c.TComponentString = 'Hemoglobin'"));

            // The patient's sheet: the report added from the side, the normal range of a man of 30, the values typed.
            screen = AdminProgram.Open("LabReportsAdd");
            // The header is the first child of P_Header, and FillAcc sets the sheet's patient by
            // name and account id.
            var header = (SelveLor.LabReports.AccountsReportsController.AccountsReportsHeaderControl)AdminProgram.Find<Panel>(screen, "P_Header").Controls[0];
            header.FillAcc("Sami", "9001");
            // Single throws unless exactly one category button reads CBC. Clicking it adds one row
            // per component, in the order they were saved.
            AdminProgram.Find<Panel>(screen, "PCats").Controls.OfType<Button>().Single(b => b.Text == "CBC").PerformClick();
            Control[] rows = Rows(screen);
            Assert.Equal(new[] { "Hemoglobin", "WBC" }, rows.Select(r => AdminProgram.Find<Label>(r, "lbl_Component").Text));
            // A man of 30 is 10950 days old, which falls in M 6570-36500. So the man's range is
            // shown, not the woman's or the one with a space for gender.
            Assert.Equal("13.5 - 17.5", AdminProgram.Find<Label>(rows[0], "lbl_Normal").Text);
            Type(rows[0], "txt_Value", "14.2");
            Type(rows[1], "txt_Value", "6.1");
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            // Grouping by GID gives one row per sheet. The expected row is account 9001, GID 1,
            // age 10950 days, with both values in row order.
            Assert.Equal("9001:1:10950:Hemoglobin=14.2,WBC=6.1", TestDb.Scalar(Name, "SELECT CONCAT(r.AccId, ':', r.GID, ':', r.AgeatthisPoint, ':', " +
                "GROUP_CONCAT(CONCAT(c.TComponentString, '=', r.ComponentValue) ORDER BY r.Id)) FROM accountsreports AS r JOIN tcomponents AS c ON c.Id = r.ComponentID GROUP BY r.GID"));

            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Print"));
            var viewer = AdminProgram.Find<Microsoft.Reporting.WinForms.ReportViewer>(screen, "report");
            Assert.True(viewer.Visible);
            // The report is rendered to PDF and the bytes are read as UTF-8, so the text written
            // into the PDF can be searched.
            string printed = System.Text.Encoding.UTF8.GetString(viewer.LocalReport.Render("PDF"));
            Assert.Contains("Patient: Sami", printed);
            Assert.Contains("CBC\tBlood count\tHemoglobin\t14.2\t13.5 - 17.5", printed);
            AdminProgram.Home.TabClose(false);
        }

        [Fact]
        public void ASheetReopenedFromTheListDeletesTheRowsTakenOffWhenSavedAgain()
        {
            Patient();
            // A second report made straight in the tables. Only LDL gets a normal range, with ages
            // -1 and gender a space, as the first test saves them.
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, "INSERT INTO treports (TReportString, TReportDesc, isActive) VALUES ('Lipids', '', 'Y');" +
                    "INSERT INTO tcomponents (ReportId, TComponentString, isActive) SELECT MAX(Id), 'LDL', 'Y' FROM treports;" +
                    "INSERT INTO tcomponents (ReportId, TComponentString, isActive) SELECT MAX(Id), 'HDL', 'Y' FROM treports;" +
                    "INSERT INTO tnormalrange (ComponentID, fromAge, toAge, Gender, Value) SELECT Id, -1, -1, ' ', '< 130' FROM tcomponents WHERE TComponentString = 'LDL';");
            Control screen = AdminProgram.Open("LabReportsAdd");
            ((SelveLor.LabReports.AccountsReportsController.AccountsReportsHeaderControl)AdminProgram.Find<Panel>(screen, "P_Header").Controls[0]).FillAcc("Sami", "9001");
            AdminProgram.Find<Panel>(screen, "PCats").Controls.OfType<Button>().Single(b => b.Text == "Lipids").PerformClick();
            Type(Rows(screen)[0], "txt_Value", "150");
            Type(Rows(screen)[1], "txt_Value", "50");
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            // The newest GID is the sheet just saved, used later to find it in the list and to
            // check it is not saved again under a new GID.
            long gid = Convert.ToInt64(TestDb.Scalar(Name, "SELECT MAX(GID) FROM accountsreports"));

            // Back to the list of the day's sheets; the sheet opened again with its values and normal ranges.
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Back"));
            DataGridView list = AdminProgram.Find<DataGridView>(screen, "dgv");
            // The grid row is matched on its first cell, compared as text with the GID.
            Screens.DoubleClick(list.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == gid.ToString()));
            Control[] rows = Rows(screen);
            Assert.Equal(new[] { "150", "50" }, rows.Select(r => AdminProgram.Find<TextBox>(r, "txt_Value").Text));
            Assert.Equal("< 130", AdminProgram.Find<Label>(rows[0], "lbl_Normal").Text);

            // HDL taken off by its row's menu; LDL changed.
            Label number = AdminProgram.Find<Label>(rows[1], "lbl_Number");
            // OnMouseDown is protected, so reflection raises a right-button press on HDL's number
            // label before an item of its context menu is clicked.
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(number, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
            number.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "حذف").PerformClick();
            // The taken-off row leaves the screen at once, so LDL is the only row left.
            Assert.Single(Rows(screen));
            Type(Rows(screen)[0], "txt_Value", "120");
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            // Saving again keeps HDL's row with isActive N, and its NormalValue is 0. LDL's row is
            // updated to 120 and stays active, with a NormalValue above 0.
            Assert.Equal("LDL=120:Y:1,HDL=50:N:0", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(CONCAT(c.TComponentString, '=', r.ComponentValue, ':', r.isActive, ':', r.NormalValue > 0) ORDER BY r.Id) " +
                $"FROM accountsreports AS r JOIN tcomponents AS c ON c.Id = r.ComponentID WHERE r.GID = {gid}"));
            // The max GID is unchanged, so the second save wrote into the same sheet and made no
            // new one.
            Assert.Equal(gid, Convert.ToInt64(TestDb.Scalar(Name, "SELECT MAX(GID) FROM accountsreports")));
            AdminProgram.Home.TabClose(false);
        }

        [Fact]
        public void ANewDropDownListIsNamedAndItsEntriesSaved()
        {
            Patient();
            Control screen = AdminProgram.Open("TableDropDownList");
            // btn_New opens a modal dialog and its Click returns only when the dialog closes. The
            // timer's ticks still run inside the dialog's message loop and answer it.
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    // Ticks before the dialog is shown find nothing and return. The dialog is
                    // known by its txt_ItemStr box.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Controls.Find("txt_ItemStr", true).Any());
                    if (dialog == null) return;
                    dialog.Controls.Find("txt_ItemStr", true)[0].Text = "Urine color";
                    ((Button)dialog.Controls["btn_Ok"]).PerformClick();
                };
                // The timer must start before the click, because the click blocks until the dialog
                // is closed. It is disposed once the click returns, so it stops ticking.
                timer.Start();
                Screens.Click(AdminProgram.Find<Control>(screen, "btn_New"));
            }
            Type(Rows(screen)[0], "txt_String", "Yellow");
            Type(Rows(screen)[1], "txt_String", "Red");
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            // Both entries carry the name given in the dialog and share the newest GroupID, in the
            // order they were typed.
            Assert.Equal("Urine color:Yellow,Urine color:Red", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(CONCAT(tname, ':', TDropDownListString) ORDER BY Id) FROM tdropdownlist " +
                "WHERE GroupID = (SELECT MAX(GroupID) FROM tdropdownlist)"));
            AdminProgram.Home.TabClose(false);
        }

        [Fact]
        public void AccountsAndItemsExportedToTheWebServerAreImportedFromIt()
        {
            // ConfigFiles/prefix.txt is written with T1 before the export screens are opened.
            File.WriteAllText(Path.Combine("ConfigFiles", "prefix.txt"), "T1");
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, "INSERT INTO items (ItemId, ItemString, Barcode, ItemType, ItemCost, ItemUnit, ItemParent, ItemDefStore, ItemMax, ItemMin1, ItemMin2, ExpDays, ItemNote, ChRange, isActive) " +
                    "VALUES ('501', 'Sugar', '', 'a_store', 2.5, 'kg', '0', 1, 0, 0, 0, 0, '', 0, 'Y');" +
                    "INSERT INTO itemunitequivalent (itemunit, quantity, Barcode, theitemid, OrderNum) VALUES ('kg', 1, '111█112', '501', 1);" +
                    "INSERT INTO itemsprices (PriceListId, ItemId, SellPrice, BuyPrice, ItemUnit) VALUES (1, '501', 3, 2, 'kg');");
            // The accounts are read before the export, so after the import the whole list can be
            // compared with it.
            string accounts = "SELECT GROUP_CONCAT(CONCAT(AccountId, ':', AccountString, ':', ParentId) ORDER BY AccountId) FROM accounts";
            string all = (string)TestDb.Scalar(Name, accounts);

            Control export = AdminProgram.Open("ExportAccountsItemsWeb");
            // Each export ends in a message, which AnsweringOk answers with OK while the click
            // runs.
            AdminProgram.AnsweringOk(() => AdminProgram.Find<Button>(export, "B_ExportAccounts").PerformClick());
            AdminProgram.AnsweringOk(() => AdminProgram.Find<Button>(export, "B_ExportItems").PerformClick());
            AdminProgram.Home.TabClose(false);
            // Account 1001, the item's units and prices, and its name are changed or removed
            // locally. Only the import can bring them back.
            TestDb.Exec(Name, "DELETE FROM accounts WHERE AccountId = '1001'; TRUNCATE itemunitequivalent; TRUNCATE itemsprices; UPDATE items SET ItemString = 'Salt';");

            Control import = AdminProgram.Open("ImportAccountsItemsWeb");
            AdminProgram.AnsweringOk(() => AdminProgram.Find<Button>(import, "B_ImportAccounts").PerformClick());
            AdminProgram.AnsweringOk(() => AdminProgram.Find<Button>(import, "B_ImportItems").PerformClick());
            AdminProgram.Home.TabClose(false);

            // The whole accounts list matches its state before the export: 1001 is back, and no
            // account was added or lost.
            Assert.Equal(all, TestDb.Scalar(Name, accounts));
            // ItemId '0' is left out of the query, so 501 must be the only other item, with its
            // name back to Sugar and its cost 2.5.
            Assert.Equal("501:Sugar:2.5", TestDb.Scalar(Name, "SELECT CONCAT(ItemId, ':', ItemString, ':', ItemCost) FROM items WHERE ItemId <> '0'"));
            Assert.Equal("kg:111█112:3/2", TestDb.Scalar(Name, "SELECT CONCAT(u.itemunit, ':', u.Barcode, ':', p.SellPrice, '/', p.BuyPrice) " +
                "FROM itemunitequivalent AS u JOIN itemsprices AS p ON p.ItemId = u.theitemid AND p.ItemUnit = u.itemunit WHERE u.theitemid = '501'"));
        }

        [Fact]
        public void OrdersOfTheChosenDaysAreImportedFromTheLink()
        {
            // The orders file sits in the fixture's server folder under link.
            Directory.CreateDirectory(Path.Combine(program.ServerDir, "link"));
            // Each line is split on "//" into date, account, item, quantity, price and a manual
            // id, as the expected W7 order shows. Both May 1 lines share W7 and come back as one
            // order with two items.
            File.WriteAllLines(Path.Combine(program.ServerDir, "link", "orders.txt"), new[]
            {
                "2024-05-01 10:00//٤٠٠١//501//2//3.5//W7",
                "2024-05-01 10:00//4001//502//1//10//W7",
                "2024-05-02 09:30//4002//501//4//3//W8",
                "2024-06-01 09:30//4002//501//9//3//W9"
            });
            Control screen = AdminProgram.Open("ImportOrdersFromLink");
            // Date1 is set after Date2. Still, both May days are imported and the June line is
            // not.
            AdminProgram.Find<DateTimePicker>(screen, "txt_Date1").Value = new DateTime(2024, 5, 2);
            AdminProgram.Find<DateTimePicker>(screen, "txt_Date2").Value = new DateTime(2024, 5, 1);
            AdminProgram.Find<Button>(screen, "btn_ImportData").PerformClick();
            // The import's thread ends with its message, answered here with OK: no window of it is left open after the test.
            Button ok = null;
            // ToList copies OpenForms before it is searched. The wait lasts until a modal form
            // with a btn_Ok button appears from the import's thread.
            AdminProgram.Pump(() => (ok = Application.OpenForms.Cast<Form>().ToList().Where(f => f.Modal).Select(f => f.Controls["btn_Ok"] as Button).FirstOrDefault(b => b != null)) != null);
            ok.PerformClick();
            // After OK, the wait lasts until label1 ends with "Out of 2", matching the two orders
            // of the chosen days.
            AdminProgram.Pump(() => AdminProgram.Find<Label>(screen, "label1").Text.EndsWith("Out of 2"));
            AdminProgram.Home.TabClose(false);

            // Orders are sorted as whole strings and items by item id, so the expected string does
            // not depend on insert order. Quantities are rounded: 2 stays 2.
            Assert.Equal("W7:4001:2024-05-01:501x2@3.5,502x1@10;W8:4002:2024-05-02:501x4@3", TestDb.Scalar(Name,
                "SELECT GROUP_CONCAT(o ORDER BY o SEPARATOR ';') FROM (SELECT CONCAT(o.ManualId, ':', o.theAccountId, ':', DATE(o.OrderDate), ':', " +
                "GROUP_CONCAT(CONCAT(d.theItemId, 'x', ROUND(d.Quantity), '@', d.Price) ORDER BY d.theItemId)) AS o FROM orders AS o JOIN ordersdet AS d ON d.theOrderId = o.OrderId GROUP BY o.OrderId) AS t"));
        }

        [Fact]
        public void TheUpdateDetailsListTheInstalledChangesAndOfferTheNewerBuild()
        {
            string support = Directory.CreateDirectory(Path.Combine(program.ServerDir, "support")).FullName;
            // The build file offers the installed SQL-Version plus one, so the screen has a newer
            // build to offer.
            int version = int.Parse(SystemOptions.GetVal("SQL-Version"));
            File.WriteAllText(Path.Combine(support, "build.json"), "{\"version\":\"" + (version + 1) + "\"}");
            // Lines are split on "*": version, number, date, kind and text. The first line belongs
            // to the installed version and the second to the next one.
            File.WriteAllLines(Path.Combine(support, "changes.txt"), new[] { version + "*1*2024-01-01*إضافة*old", (version + 1) + "*2*2024-02-01*إصلاح*new" });

            Control screen = AdminProgram.Open("UpdateDetails");
            var status = AdminProgram.Find<Label>(screen, "L_Status");
            var list = AdminProgram.Find<DataGridView>(screen, "dgv");
            // The grid and the status label are filled after the screen opens, so this waits until
            // both have values.
            AdminProgram.Pump(() => list.DataSource != null && status.Text != "");
            // Only the installed version's line is listed, and its version field is not among the
            // row's columns.
            Assert.Equal("1|2024-01-01|إضافة|old", string.Join("|", ((System.Data.DataTable)list.DataSource).Rows.Cast<System.Data.DataRow>().Single().ItemArray));
            Assert.Equal("يوجد تحديث . اضغط لتثبيته", status.Text);
            AdminProgram.Home.TabClose(false);
        }
    }
}
