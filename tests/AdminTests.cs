/*
 * Drives the whole desktop program through its own forms, against a MySQL database of its own.
 * AdminProgram copies the program's SystemFiles into a temporary folder and writes ConfigFiles
 * there. It makes that folder the working folder, shows StartForm, waits for the home form and
 * logs the administrator in. xUnit builds that fixture once for AdminTests and disposes it after
 * the last test, so all tests share one running program, one database and the logged-in user. Most
 * tests open their screen through MainForm.TabMethod, read results from the controls and straight
 * from the database through TestDb, and close their tab again. Dialogs raised during a click are
 * answered by WinForms timers, and UpdateStep runs one update step in a second application domain
 * whose statics are apart from the test's.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Home;
using SelveLor.Welcome;
using Xunit;

namespace Enterprise.Tests
{
    // 001 started the way Main starts it, in its own folder whose ConfigFiles name the database
    // selvelor_admin_test, and the administrator logged in (an empty password). The screens of the admin,
    // import and report folders are opened from it as the user opens them: MainForm.TabMethod.
    public class AdminProgram : IDisposable
    {
        /// <summary>
        /// The database every test of the class works in. The constructor drops it together with
        /// its Log and _copy companions, and the tests query it directly through TestDb.
        /// </summary>
        public static readonly string Name = TestDb.Own("selvelor_admin_test");
        public readonly string Dir;
        /// <summary>
        /// Field initializers run before the constructor body, so these keep the working folder,
        /// the four connection settings and the current user as they were before the constructor
        /// changes them. Dispose puts them back.
        /// </summary>
        readonly string dir0 = Environment.CurrentDirectory;
        readonly string[] saved = { GlobalVars.theDBHost, GlobalVars.theDBName, GlobalVars.theDBUser, GlobalVars.theDBPassword };
        readonly Users savedUser = UserParameter.CurrentUser;
        /// <summary>
        /// The program's start form, disposed in Dispose after the home form.
        /// </summary>
        readonly StartForm start;

        public AdminProgram() : this(Name) { }

        // The program with a database of its own: name.
        protected AdminProgram(string name)
        {
            // The program's folder is named after the database and sits under the system temp
            // folder, apart from the test binaries.
            Dir = Path.Combine(Path.GetTempPath(), name);
            // Dropping the database and its Log and _copy companions lets each run start without
            // the previous run's data.
            using (var con = TestDb.Open())
                TestDb.Exec(con, $"DROP DATABASE IF EXISTS {name}; DROP DATABASE IF EXISTS {name}Log; DROP DATABASE IF EXISTS {name}_copy;");
            // A recursive delete removes what a previous run left. File.Copy below, called without
            // overwrite, throws on a file that already exists.
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
            // bin is the test's base folder, which holds the SystemFiles tree that is copied
            // whole.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "SystemFiles"), "*", SearchOption.AllDirectories))
            {
                // For example, bin "/tmp/bin/" and file "/tmp/bin/SystemFiles/a/x.txt" give
                // "SystemFiles/a/x.txt". The leading '/' is trimmed because Path.Combine returns a
                // rooted second part unchanged, which would drop Dir.
                string to = Path.Combine(Dir, file.Substring(bin.Length).TrimStart('/'));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
            // The program reads these three files relative to its working folder: the host, the
            // database name, and connect.txt with the user and password between the separators
            // written here.
            Directory.CreateDirectory(Path.Combine(Dir, "ConfigFiles"));
            File.WriteAllText(Path.Combine(Dir, "ConfigFiles", "ipaddress.txt"), TestDb.Host);
            File.WriteAllText(Path.Combine(Dir, "ConfigFiles", "dbname.txt"), name);
            File.WriteAllText(Path.Combine(Dir, "ConfigFiles", "connect.txt"), "jj" + TestDb.User + "j" + TestDb.Password + "j");
            // Set before StartForm is made. The program finds ConfigFiles relative to this folder,
            // and the tests find their .xlsx files and MultiDB.txt here too.
            Environment.CurrentDirectory = Dir;
            // No user is logged in until LogIn below, so its check on user id 1 tests this login
            // and not a user left over from before.
            UserParameter.CurrentUser = null;
            TestDb.StopTimers();
            // Show returns at once. Pump then keeps the message loop running until the home form
            // exists and is visible, for at most 30 seconds. It does not throw on timeout, so a
            // start that failed shows up in LogIn.
            start = new StartForm();
            start.Show();
            Pump(() => StartForm.myHome != null && StartForm.myHome.Visible);
            LogIn();
        }

        /// <summary>
        /// The home form lives in a static of StartForm, so it is shared by every test rather than
        /// held by the fixture instance.
        /// </summary>
        public static MainForm Home => StartForm.myHome;

        // The panel of the selected tab.
        public static Control Screen => Home.tabControl1.SelectedTab.Controls[0];

        // Logs the administrator in on the login tab.
        public static void LogIn()
        {
            // The login panel is the first control of tab 0. Single on its TextBox and Button
            // throws unless each appears there exactly once.
            Control login = Home.tabControl1.TabPages[0].Controls[0];
            login.Controls.OfType<TextBox>().Single().Text = "";
            login.Controls.OfType<Button>().Single().PerformClick();
            // User id 1 is taken as the administrator. The 300 ms pump lets the home page paint
            // after the login.
            Assert.Equal(1, UserParameter.CurrentUser.UserId);
            Pump(null, 300);
        }

        // Opens a screen as the program does and lets it paint.
        public static Control Open(string name)
        {
            // TabMethod gets the screen's name twice. After the 300 ms pump the selected tab's
            // panel is returned, so callers rely on the new tab being the selected one.
            Home.TabMethod("new", name, name);
            Pump(null, 300);
            return Screen;
        }

        public static void Pump(Func<bool> until = null, int ms = 30000)
        {
            // This runs ms / 20 rounds of DoEvents followed by a 20 ms sleep: the default 30000
            // gives up to 1500 rounds, and 300 gives 15. until is checked before each round, and
            // the loop ends quietly when time runs out, so callers assert afterwards.
            for (int i = 0; i < ms / 20 && (until == null || !until()); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Searches every nested control by Name. Single throws when none or more than one matches,
        /// and the cast throws when the match is of another type.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        // Runs act while the message panels it opens (ScreenMessages) are answered with OK.
        public static void AnsweringOk(Action act)
        {
            // A WinForms timer ticks on the UI thread only while messages are pumped, which a
            // modal panel's loop does, so its ticks reach panels that act opened. Leaving the
            // using disposes the timer and stops the answering.
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    // The open forms are copied to a list first, since clicking OK can close a
                    // form and change Application.OpenForms while it is walked. Every 200 ms, each
                    // modal form with a button named btn_Ok is answered.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.Modal && f.Controls["btn_Ok"] is Button ok) ok.PerformClick();
                };
                timer.Start();
                act();
            }
        }


        // Runs act while the file dialog it opens is answered with the path (the name typed, then Open or Save).
        public static void ChoosingFile(string path, Action act)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    // The dialog is taken as the modal open form whose type name contains
                    // CommonDialog. A tick does nothing until such a form exists.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().FullName.Contains("CommonDialog"));
                    if (dialog == null) return;
                    // The timer is stopped before answering, so the path is typed and the button
                    // clicked once even if the dialog stays open for another tick.
                    timer.Stop();
                    var all = Descendants(dialog).ToList();
                    // The path goes into the first editable combo box. The button is matched with
                    // '&' removed, so a mnemonic text such as "&Open" still matches Open.
                    all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                    all.OfType<Button>().First(b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save").PerformClick();
                };
                timer.Start();
                act();
            }
        }

        /// <summary>
        /// Lists every control below c, depth first: each child comes before its own descendants.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Descendants(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));

        public void Dispose()
        {
            // Closing runs in this order. ForceClose is set, then the home and start forms are
            // disposed. The saved connection settings are restored before openConnection and
            // OpenLogConnection reopen with them, and last the user and working folder are put
            // back.
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            StartForm.myHome?.Dispose();
            start.Dispose();
            GlobalVars.theDBHost = saved[0]; GlobalVars.theDBName = saved[1]; GlobalVars.theDBUser = saved[2];
            GlobalVars.theDBPassword = saved[3];
            MySQLClass.openConnection();
            MySQLClass.OpenLogConnection();
            UserParameter.CurrentUser = savedUser;
            Environment.CurrentDirectory = dir0;
        }
    }

    /// <summary>
    /// xUnit runs the tests of one collection one at a time, so no two of them touch the database
    /// at once. IClassFixture builds one AdminProgram for all tests here and disposes it after the
    /// last.
    /// </summary>
    [Collection("SelveLor database")]
    public class AdminTests : IClassFixture<AdminProgram>
    {
        static readonly string Name = AdminProgram.Name;

        [Fact]
        public void UpdateFormTakesAnOldDatabaseToTheCurrentVersionAndOpensTheLogin()
        {
            // The stored version is set back to 1194 and queryexecution is dropped, so the update
            // has steps to run.
            TestDb.Exec(Name, "UPDATE systemoptions SET OptionVal = '1194' WHERE OptionDesc = 'SQL-Version'; DROP TABLE queryexecution;");
            // The start's connect sequence: an older SQL-Version replaces the login by the update.
            MySQLClass.ConnectNewDB(StartForm.ReadSettings());
            Control update = AdminProgram.Home.tabControl1.TabPages[0].Controls[0];
            // Only one step button is visible, the one after the stored version: 1194 leads to
            // B1195.
            Button step = update.Controls.OfType<Button>().Single(b => b.Visible);
            Assert.Equal("B1195", step.Name);
            step.PerformClick();

            // After the click the stored version equals DB_Version. COUNT(*) on queryexecution
            // returns 0, so the table exists again and is empty.
            Assert.Equal(MySQLClass.DB_Version.ToString(), TestDb.Scalar(Name, "SELECT OptionVal FROM systemoptions WHERE OptionDesc = 'SQL-Version'"));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar(Name, "SELECT COUNT(*) FROM queryexecution")));
            // The login is back on tab 0, and the administrator logs in again so that later tests
            // find a logged-in program.
            Assert.Equal("Login", AdminProgram.Home.tabControl1.TabPages[0].Controls[0].Tag);
            AdminProgram.LogIn();
        }

        // Step 1017 on a database whose option NegativeAmount holds a value stores its version, so the update goes on
        // to 1018. The step ends by restarting the program, which a second domain of it refuses: it runs there.
        [Fact]
        public void UpdateStep1017StoresItsVersionWhenNegativeAmountHoldsAValue()
        {
            // REPLACE INTO makes option 9 hold 'Y' whether or not the row was there before. The
            // finally block deletes it again.
            TestDb.Exec(Name, "UPDATE systemoptions SET OptionVal = '1016' WHERE OptionDesc = 'SQL-Version'; REPLACE INTO systemoptions (OptionId, OptionVal, OptionDesc) VALUES (9, 'Y', 'NegativeAmount');");
            // The new domain gets the test's setup, so it loads the same assemblies from the same
            // folder, while its statics, GlobalVars included, are its own.
            var other = AppDomain.CreateDomain("UpdateStep", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // UpdateStep derives from MarshalByRefObject, so this is a proxy and Click runs
                // inside the other domain. The connection settings go across as strings because
                // that domain does not see this one's GlobalVars.
                var step = (UpdateStep)other.CreateInstanceAndUnwrap(typeof(UpdateStep).Assembly.FullName, typeof(UpdateStep).FullName);
                step.Click(GlobalVars.theDBHost, Name, GlobalVars.theDBUser, GlobalVars.theDBPassword, "B1017");
                // The result is read from the database, since the step's state stays in the other
                // domain: the version moved from 1016 to 1017.
                Assert.Equal("1017", TestDb.Scalar(Name, "SELECT OptionVal FROM systemoptions WHERE OptionDesc = 'SQL-Version'"));
            }
            finally
            {
                // Unloading ends the other domain. The version is set back to DB_Version so that
                // later connects find the current version, and option 9 is removed.
                AppDomain.Unload(other);
                TestDb.Exec(Name, $"UPDATE systemoptions SET OptionVal = '{MySQLClass.DB_Version}' WHERE OptionDesc = 'SQL-Version'; DELETE FROM systemoptions WHERE OptionId = 9;");
            }
        }

        [Fact]
        public void MyDBsAddsADatabaseAndConnectsToIt()
        {
            // A second database beside the test's, named with the suffix _2. The finally block
            // drops it and its Log database.
            string other = Name + "_2";
            // An empty database: the program makes its tables as it connects.
            using (var con = TestDb.Open()) TestDb.Exec(con, $"CREATE DATABASE {other};");
            try
            {
                Control dbs = AdminProgram.Open("MyDBs");
                Panel list = AdminProgram.Find<Panel>(dbs, "P_DBs");
                // The list is built when the screen first paints.
                AdminProgram.Pump(() => list.Controls.OfType<Button>().Any());
                // Before adding, the list holds one entry.
                Assert.Single(list.Controls.OfType<Button>());
                // btn_Add followed by btn_Online adds an online entry, whose button comes last in
                // the panel and is named 2.
                Screens.Click(AdminProgram.Find<Control>(dbs, "btn_Add"));
                AdminProgram.Find<Button>(dbs, "btn_Online").PerformClick();
                Button added = list.Controls.OfType<Button>().Last();
                Assert.Equal("2", added.Name);

                // The right button opens the connection's settings.
                var settings = new System.Windows.Forms.Timer { Interval = 200 };
                settings.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is SelveLor.Admin.MyDBs.dialog);
                    if (dialog == null) return;
                    settings.Stop();
                    string[] values = { "Second", TestDb.Host, other, TestDb.User, TestDb.Password };
                    for (int i = 0; i < 5; i++) AdminProgram.Find<TextBox>(dialog, "O" + (i + 1)).Text = values[i];
                    AdminProgram.Find<Button>(dialog, "btn_Ok_O").PerformClick();
                };
                settings.Start();
                // OnMouseDown is protected on Control, so reflection calls it with a right-button
                // press. Invoke returns only after the dialog it opens has closed, and the timer's
                // ticks fire inside that dialog's loop.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(added, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
                settings.Dispose();
                Assert.Equal("Second", added.Text);

                // A left press connects to the entry, and AnsweringOk presses OK on the message
                // panels that the connect raises.
                AdminProgram.AnsweringOk(() => typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(added, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) }));
                // The switch shows in GlobalVars.theDBName. MultiDB.txt ends with the entry's name
                // 2 and holds its line: id, name, kind, host, database and a string with the
                // password before the user, joined by " | ".
                Assert.Equal(other, GlobalVars.theDBName);
                string[] file = File.ReadAllLines(Path.Combine("ConfigFiles", "MultiDB.txt"));
                Assert.Equal("2", file.Last());
                Assert.Contains("2 | Second | Online | " + TestDb.Host + " | " + other + " | jj" + TestDb.Password + "j" + TestDb.User, file);
                // The program returns to its login, whose combo box shows an admin user of the new
                // database.
                Assert.Equal("Login", AdminProgram.Home.tabControl1.TabPages[0].Controls[0].Tag);
                Assert.Contains("admin", AdminProgram.Home.tabControl1.TabPages[0].Controls[0].Controls.OfType<ComboBox>().Single().Text);
            }
            finally
            {
                // Restores what later tests need: MultiDB.txt is removed, the program reconnects
                // with the settings that ReadSettings gives, and the administrator logs in again.
                File.Delete(Path.Combine("ConfigFiles", "MultiDB.txt"));
                MySQLClass.ConnectNewDB(StartForm.ReadSettings());
                AdminProgram.LogIn();
                // The extra databases are dropped last, once the program has reconnected to the
                // test database.
                using (var con = TestDb.Open()) TestDb.Exec(con, $"DROP DATABASE IF EXISTS {other}; DROP DATABASE IF EXISTS {other}Log;");
            }
        }

        // Of three entries the middle one is deleted and a new one added: the new entry's button takes a name of its own,
        // so the settings typed for it are its own and the last entry keeps its name.
        [Fact]
        public void MyDBsGivesAnEntryAddedAfterAMiddleOneIsDeletedANameOfItsOwn()
        {
            try
            {
                Control dbs = AdminProgram.Open("MyDBs");
                Panel list = AdminProgram.Find<Panel>(dbs, "P_DBs");
                AdminProgram.Pump(() => list.Controls.OfType<Button>().Any());
                // Each call adds one entry through btn_Client, whose button is placed last in the
                // panel.
                Action add = () => { Screens.Click(AdminProgram.Find<Control>(dbs, "btn_Add")); AdminProgram.Find<Button>(dbs, "btn_Client").PerformClick(); };
                // The right button opens an entry's settings; button is clicked there once the texts are typed.
                Action<Control, string, string> settings = (entry, button, name) =>
                {
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        // Only a visible dialog is taken. L1 gets the name and L2 the path /db/
                        // before the given button is pressed.
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is SelveLor.Admin.MyDBs.dialog && f.Visible);
                        if (dialog == null) return;
                        timer.Stop();
                        AdminProgram.Find<TextBox>(dialog, "L1").Text = name;
                        AdminProgram.Find<TextBox>(dialog, "L2").Text = "/db/";
                        AdminProgram.Find<Button>(dialog, button).PerformClick();
                    };
                    timer.Start();
                    // The right press runs under AnsweringOk, so message panels raised by a save
                    // or a delete are answered too.
                    AdminProgram.AnsweringOk(() => typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(entry, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) }));
                    timer.Dispose();
                };
                // Trace of the list: 1 entry, then 3 after two adds. The entry named 2 is deleted,
                // leaving 2, and a third add makes 3 again. The new last button is then given the
                // name Fourth.
                add();
                add();
                settings(list.Controls["2"], "btn_Del_LC", "");
                add();
                settings(list.Controls.OfType<Button>().Last(), "btn_Ok_LC", "Fourth");

                // Skip(1) leaves out the entry present from the start. The older added entry keeps
                // Name 3, the new one shows Fourth, and the three buttons carry three distinct
                // names.
                Assert.Equal(new[] { "Name 3", "Fourth" }, list.Controls.OfType<Button>().Skip(1).Select(b => b.Text));
                Assert.Equal(3, list.Controls.OfType<Button>().Select(b => b.Name).Distinct().Count());
                AdminProgram.Home.TabClose(false);
            }
            finally
            {
                // Deleted even when an assertion fails, so later tests that count entries start
                // from one entry again.
                File.Delete(Path.Combine("ConfigFiles", "MultiDB.txt"));
            }
        }

        [Fact]
        public void TheAdministratorReachesTheAdminPanelAndResetsTheGridLayouts()
        {
            // Rows for users 1 and 2 are added, so the reset below is expected to remove every
            // user's layouts, not only the administrator's.
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, "REPLACE INTO dgvformat (UserId, DgvName, DgvString, DgvSize) VALUES (1, 'CheckOut', 'a,b', '10,20'), (2, 'CheckOut', 'a', '10');");
            Control admin = AdminProgram.Open("adminpanel");
            // For the administrator the panel opens with TXT2 hidden and the reset button B32
            // shown.
            Assert.False(AdminProgram.Find<TextBox>(admin, "TXT2").Visible);
            Button reset = AdminProgram.Find<Button>(admin, "B32");
            Assert.True(reset.Visible);
            reset.PerformClick();
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar(Name, "SELECT COUNT(*) FROM dgvformat")));
            AdminProgram.Home.TabClose(false);
        }

        [Fact]
        public void QueryExecutionSavesAQueryAndRunsItWithItsTotal()
        {
            Control screen = AdminProgram.Open("QueryExecution");
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_New"));
            AdminProgram.Find<TextBox>(screen, "txt_QueryName").Text = "Main accounts";
            // The query lists the accounts whose ParentId is 0. The part after the semicolon,
            // Count:AccountId, asks the screen for a total over AccountId.
            AdminProgram.Find<Control>(screen, "txt_Query").Text = "SELECT AccountId, AccountString FROM accounts WHERE ParentId = '0';Count:AccountId";
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Execute"));

            DataGridView result = AdminProgram.Find<DataGridView>(screen, "dgvResult");
            // The 8 rows are counted into L_Sum, whose text ends with the count padded as ":
            // 8".
            Assert.Equal(8, ((System.Data.DataTable)result.DataSource).Rows.Count);
            Assert.EndsWith(":    8", AdminProgram.Find<Label>(screen, "L_Sum").Text);
            Assert.Equal("Main accounts", TestDb.Scalar(Name, "SELECT QueryName FROM queryexecution"));
            AdminProgram.Home.TabClose(false);
        }

        // The accounts are not deleted without the invoices and vouchers that name them: ticking
        // the accounts' box of a fresh start ticks the invoices' box too.
        [Fact]
        public void AFreshStartWithTheAccountsDeletesTheirInvoicesToo()
        {
            Control screen = AdminProgram.Open("FreshVersion");
            // Setting Checked raises CheckedChanged, through which the screen ticks
            // chk_InvoiceMoney as well.
            AdminProgram.Find<CheckBox>(screen, "chk_Accounts").Checked = true;
            Assert.True(AdminProgram.Find<CheckBox>(screen, "chk_InvoiceMoney").Checked);
            AdminProgram.Home.TabClose(false);
        }

        [Fact]
        public void AWordIsTranslatedInTheWordsOfALanguage()
        {
            // The test expects insert to return an empty string when it stores the ar word under
            // the id Greeting.
            Assert.Equal("", new Words { WordId = "Greeting", LangId = "ar", WordString = "مرحبا" }.insert());
            // The language is set to en before the screen opens.
            SelveLor.Welcome.Globals.GlobalVars.idParameter = "en";
            Control screen = AdminProgram.Open("LangEdit");
            DataGridView words = AdminProgram.Find<DataGridView>(screen, "gridviewWords");
            // Equals is called on the literal, so a row whose first cell is null is compared
            // without throwing.
            DataGridViewRow row = words.Rows.Cast<DataGridViewRow>().Single(r => "Greeting".Equals(r.Cells[0].Value));
            row.Cells[1].Value = "Hello";
            // The save control is the child that holds a label with the translated Save text, and
            // Single requires exactly one such child.
            Screens.Click(screen.Controls.Cast<Control>().Single(c => c.Controls.OfType<Label>().Any(l => l.Text == Functions.getLangStr("Save"))));

            Assert.Equal("Hello", TestDb.Scalar(Name, "SELECT WordString FROM words WHERE WordId = 'Greeting' AND LangId = 'en'"));
            // fillLangTable reloads the en words, so getLangStr reads the saved translation rather
            // than an earlier cached one.
            Words.fillLangTable("en");
            Assert.Equal("Hello", Functions.getLangStr("Greeting", "en"));
            AdminProgram.Home.TabClose(false);
        }

        // The items' translations saved with the repeated names removed, and no weight asked (the
        // items are no "b_al"): the items keep their weights (prop1).
        [Fact]
        public void ItemTranslationsSavedWithoutRepeatsKeepTheItemsWeights()
        {
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, "REPLACE INTO items (ItemId, ItemString, ItemType, prop1) VALUES ('9101', 'صنف موزون', 'I', '2.5'), ('9102', 'صنف موزون', 'I', '4');");
            Control screen = AdminProgram.Open("LangItemAccountEdit");
            // Sets the second item type, removal of repeated names and the shared name as search
            // text, then saves with message panels answered OK.
            AdminProgram.Find<ComboBox>(screen, "cb_type").SelectedIndex = 1;
            AdminProgram.Find<CheckBox>(screen, "chk_Rredundance").Checked = true;
            AdminProgram.Find<TextBox>(screen, "txt_SearchStr").Text = "صنف موزون";
            AdminProgram.AnsweringOk(() => Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save")));

            // GROUP_CONCAT in ItemId order gives "2.5,4" only if both weights are unchanged.
            Assert.Equal("2.5,4", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(prop1 ORDER BY ItemId) FROM items WHERE ItemId IN ('9101', '9102')"));
            AdminProgram.Home.TabClose(false);
        }

        [Fact]
        public void AccountsAreImportedFromAnExcelFileWithTheirOpeningBalances()
        {
            // The workbook is written into the program's folder, the working folder.
            string file = Path.Combine(Environment.CurrentDirectory, "accounts.xlsx");
            var excel = new Microsoft.Office.Interop.Excel.Application();
            var book = excel.Workbooks.Add();
            var sheet = book.Worksheets[1];
            // Row 1 holds the titles, rows 2 and 3 each hold an account of parent 6 with a debit
            // or a credit, and the "#" row ends the list. Null cells stay blank.
            object[][] rows =
            {
                new object[] { "الحساب", "النوع", "الأب", "مدين", "دائن" },
                new object[] { "Ahmad", "زبون", "6", 100.0, null },
                new object[] { "Sami", "زبون", "6", null, 40.0 },
                new object[] { "#", "", "" }
            };
            // Excel's cells count from 1, hence r + 1 and c + 1.
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c] != null) sheet.Cells[r + 1, c + 1] = rows[r][c];
            // The workbook is saved and Excel quit before the import opens the file.
            book.SaveAs(file);
            book.Close();
            excel.Quit();

            Control screen = AdminProgram.Open("HomeExporting");
            // BTT2 shows the accounts' group box. BTImAcc opens the file dialog, which
            // ChoosingFile answers with the workbook's path.
            AdminProgram.Find<Button>(screen, "BTT2").PerformClick();
            Assert.True(AdminProgram.Find<GroupBox>(screen, "groupBox2").Visible);
            AdminProgram.ChoosingFile(file, () => AdminProgram.Find<Button>(screen, "BTImAcc").PerformClick());

            Assert.Equal("Ahmad,Sami", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(AccountString ORDER BY AccountId) FROM accounts WHERE ParentId = '6'"));
            // The opening entry balances with a third line. Debits of 100 against credits of 40
            // leave 100 − 40 = 60 on the credit side of the third account named here, so 100 = 40
            // + 60.
            Assert.Equal("Ahmad:100/0,Sami:0/40,رأس المال:0/60", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(CONCAT(a.AccountString, ':', d.MoneyPos, '/', d.MoneyNeg) ORDER BY d.DetId) " +
                "FROM money AS m JOIN moneydet AS d ON d.MoneyId = m.MoneyId JOIN accounts AS a ON a.AccountId = d.theAccountId WHERE m.MoneyString = 'أرصدة افتتاحية'"));
            Assert.Contains(screen.Controls.OfType<Label>(), l => l.Text == "تم إستيراد الحسابات بنجاح");
            AdminProgram.Home.TabClose(false);
        }

        // An .xlsx file of the rows (row 1 first, a null a blank cell) for the imports of HomeExporting.
        static string Sheet(string name, object[][] rows)
        {
            // Writes the rows cell by cell, counting from 1 and leaving nulls blank, saves the
            // book in the working folder and quits Excel before the path is returned.
            string file = Path.Combine(Environment.CurrentDirectory, name);
            var excel = new Microsoft.Office.Interop.Excel.Application();
            var book = excel.Workbooks.Add();
            var sheet = book.Worksheets[1];
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c] != null) sheet.Cells[r + 1, c + 1] = rows[r][c];
            book.SaveAs(file);
            book.Close();
            excel.Quit();
            return file;
        }

        [Fact]
        public void ASellInvoiceIsImportedFromAnExcelFileWithABlankPriceTakenAsZero()
        {
            // The items must be inserted for the import to find them, and insert is expected to
            // return true.
            Assert.True(new Items { ItemId = "9121", ItemString = "قلم مستورد", ItemType = "a_store" }.insert());
            Assert.True(new Items { ItemId = "9122", ItemString = "هدية مستوردة", ItemType = "a_store" }.insert());
            // Row 1 names the invoice kind, row 2 holds the invoice's heading values and row 3 the
            // titles. Then comes one item per row until the "#" row, with 9122's price cell left
            // blank.
            string file = Sheet("sell.xlsx", new[]
            {
                new object[] { "فاتورة بيع" },
                new object[] { "1001", "4001", "1", "المخزن" },
                new object[] { "الصنف", "الكمية", "السعر" },
                new object[] { "9121", 2.0, 5.0 },
                new object[] { "9122", 1.0, null },
                new object[] { "#", "#" }
            });
            Control screen = AdminProgram.Open("HomeExporting");
            AdminProgram.ChoosingFile(file, () => AdminProgram.Find<Button>(screen, "BTT9").PerformClick());

            // The line with no price is sold at 0, beside the priced one.
            Assert.Equal("9121:-2@5,9122:-1@0", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(CONCAT(d.theItemId, ':', ROUND(d.Quantity), '@', d.Price) ORDER BY d.theItemId) " +
                "FROM invoices AS i JOIN invoicesdet AS d ON d.theInvoiceId = i.InvoiceId WHERE i.theAccountId = '1001' AND i.InvoiceType = 'Sell'"));
            AdminProgram.Home.TabClose(false);
        }

        // A row whose minimum 1 (B) is below its minimum 2 (C): each is saved as the file gives it, for an item of whole
        // quantities and for a category alike.
        [Fact]
        public void MinimumsImportedFromAnExcelFileKeepTheirColumns()
        {
            // A store item and a c_cont category with ChRange 2 both take their limits from the
            // sheet.
            Assert.True(new Items { ItemId = "9131", ItemString = "صنف الحدود", ItemType = "a_store" }.insert());
            Assert.True(new Items { ItemId = "94", ItemString = "فئة الحدود", ItemType = "c_cont", ChRange = 2 }.insert());
            string file = Sheet("minmax.xlsx", new[]
            {
                new object[] { "الصنف", "الحد الأدنى 1", "الحد الأدنى 2", "الحد الأعلى" },
                new object[] { "9131", 3.0, 5.0, 10.0 },
                new object[] { "94", 2.0, 4.0, 8.0 }
            });
            Control screen = AdminProgram.Open("HomeExporting");
            AdminProgram.ChoosingFile(file, () => AdminProgram.Find<Button>(screen, "BTT5").PerformClick());

            // Columns B, C and D of a row give ItemMin1, ItemMin2 and ItemMax, so "3/5/10,2/4/8"
            // shows that neither minimum was swapped or dropped.
            Assert.Equal("3/5/10,2/4/8", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(CONCAT(ItemMin1, '/', ItemMin2, '/', ItemMax) ORDER BY ItemId) FROM items WHERE ItemId IN ('9131', '94')"));
            AdminProgram.Home.TabClose(false);
        }

        // The items' import (row 1 its options, row 2 the titles, from row 3 an item a row): a carton whose packaging
        // cell holds the text "12" is saved with its carton of 12 and its piece (the word Segment) of 1.
        [Fact]
        public void AnItemsPackagingGivenAsTextIsImportedWithItsUnits()
        {
            Assert.True(new Items { ItemId = "95", ItemString = "فئة الكراتين", ItemType = "c_cont", ChRange = 2 }.insert());
            string file = Sheet("items_units.xlsx", new[]
            {
                new object[] { "تحديث الكميات", "لا" },
                new object[] { "الاسم", "النوع", "الأب", "باركود", "الكمية", "سعر البيع", "سعر الشراء", "سعر البيع جملة", "الاسم بالإنجليزي", "الوحدة", "التعبئة" },
                new object[] { "عصير بالكرتونة", "مخزني", "95", null, 0.0, 10.0, 8.0, 9.0, null, "كرتونة", null }
            });
            // The packaging cell, row 3 column 11, is left blank by Sheet and is filled here
            // through ClosedXML with the string "12", so the import meets text rather than a
            // number.
            using (var book = new ClosedXML.Excel.XLWorkbook(file))
            {
                book.Worksheet(1).Cell(3, 11).Value = "12";
                book.Save();
            }
            Control screen = AdminProgram.Open("HomeExporting");
            AdminProgram.ChoosingFile(file, () => AdminProgram.Find<Button>(screen, "BTT3").PerformClick());

            // Units are listed by quantity: the piece of 1, under the translated word Segment,
            // then the carton of 12.
            Assert.Equal(Functions.getLangStr("Segment") + ":1,كرتونة:12", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(CONCAT(u.ItemUnit, ':', ROUND(u.Quantity)) ORDER BY u.Quantity) " +
                "FROM itemunitequivalent AS u JOIN items AS i ON i.ItemId = u.theItemId WHERE i.ItemString = 'عصير بالكرتونة'"));
            AdminProgram.Home.TabClose(false);
        }

        // A purchase sheet whose end mark "#" has its quantity cell empty: the invoice is saved as a purchase of the
        // sheet's account, with its total.
        [Fact]
        public void ABuyInvoiceWhoseEndMarkHasNoQuantityIsSavedForItsAccount()
        {
            Assert.True(new Items { ItemId = "9141", ItemString = "دفتر مشترى", ItemType = "a_store" }.insert());
            string file = Sheet("buy.xlsx", new[]
            {
                new object[] { "فاتورة شراء" },
                new object[] { "1001", "4001", "1", "المخزن" },
                new object[] { "الصنف", "الكمية", "السعر" },
                new object[] { "9141", 3.0, 4.0 },
                new object[] { "#" }
            });
            Control screen = AdminProgram.Open("HomeExporting");
            AdminProgram.ChoosingFile(file, () => AdminProgram.Find<Button>(screen, "BTT8").PerformClick());

            // IFNULL shows a missing account or type as "-". The total of 12 is 3 at 4.
            Assert.Equal("1001:Buy:12", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(CONCAT(IFNULL(i.theAccountId, '-'), ':', IFNULL(i.InvoiceType, '-'), ':', ROUND(i.totValue))) " +
                "FROM invoices AS i JOIN invoicesdet AS d ON d.theInvoiceId = i.InvoiceId WHERE d.theItemId = '9141'"));
            AdminProgram.Home.TabClose(false);
        }

        [Fact]
        public void SerialsImportedWithoutTheInvoicesAccountLeaveNoItemsBehind()
        {
            // Category 93 and price list 1 exist before the import. INSERT IGNORE leaves an
            // existing price list as it is.
            Assert.True(new Items { ItemId = "93", ItemString = "أجهزة مستوردة", ItemType = "c_cont", ChRange = 2 }.insert());
            TestDb.Exec(Name, "INSERT IGNORE INTO pricelists (PriceListId, PriceListString, PriceListDesc, PriceListType, isActive) VALUES (1, 'عام', '', '0', 'Y');");
            string file = Sheet("serials.xlsx", new[]
            {
                new object[] { "الفئة", "الباركود", "الاسم", "السيريال", "الكلفة", "السعر" },
                new object[] { "أجهزة مستوردة", "880", "هاتف مستورد", "SN-1", 100.0, 150.0 }
            });
            Control screen = AdminProgram.Open("HomeExporting");
            AdminProgram.ChoosingFile(file, () => AdminProgram.Find<Button>(screen, "BTT3_1").PerformClick());

            // The sheet names no account, so no purchase invoice is made: the item and its price go too.
            Assert.Equal("0/0", TestDb.Scalar(Name, "SELECT CONCAT((SELECT COUNT(*) FROM items WHERE ItemString = 'هاتف مستورد'), '/', " +
                "(SELECT COUNT(*) FROM itemsprices WHERE ItemId LIKE '93%'))"));
            AdminProgram.Home.TabClose(false);
        }

        [Fact]
        public void AUserDefinedReportListsTheRowsThatPassItsFilters()
        {
            using (var con = TestDb.Open(Name))
            {
                // LAST_INSERT_ID is read on the same connection, where it gives the new report's
                // id.
                TestDb.Exec(con, "INSERT INTO reports (ReportName, DataSorce, Priority) VALUES ('الحسابات', 'SELECT AccountId, AccountString, ParentId FROM accounts', 1);");
                long id = Convert.ToInt64(new MySql.Data.MySqlClient.MySqlCommand("SELECT LAST_INSERT_ID()", con).ExecuteScalar());
                // Three fields: AccountId is shown with no filter, AccountString is shown with a
                // text Like filter, and ParentId is hidden with an Equal filter.
                TestDb.Exec(con, "INSERT INTO reportsfields (ReportId, FieldName, Type, FilterBy, DefaultFilter, DefaultShow, DefaultTitle, OrderField, OrderFilter) VALUES " +
                    $"({id}, 'AccountId', 'System_Int64', 'None', 'None', 1, 'الرقم', 1, 0), ({id}, 'AccountString', 'System_String', 'Text', 'Like', 1, 'الاسم', 2, 2), " +
                    $"({id}, 'ParentId', 'System_Int64', 'Equal', 'None', 0, 'الأب', 3, 1);");
                // The report's screen is opened by name, with its id appended.
                Control report = AdminProgram.Open("ReportSearcher" + id);
                var parent = AdminProgram.Find<TextBox>(report, "txt_ParentId0");
                DataGridView rows = AdminProgram.Find<DataGridView>(report, "dgv");

                parent.Text = "4";
                Screens.Click(AdminProgram.Find<Control>(report, "btn_Show"));
                var table = (System.Data.DataTable)rows.DataSource;
                // Only shown fields become columns, titled by DefaultTitle. ParentId 4 lists
                // accounts 4001 and 4002.
                Assert.Equal(new[] { "الرقم", "الاسم" }, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(new[] { "4001", "4002" }, table.Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()));

                // Adding the name filter leaves only 4001 of the two.
                AdminProgram.Find<TextBox>(report, "txt_AccountString1").Text = "مبيع";
                Screens.Click(AdminProgram.Find<Control>(report, "btn_Show"));
                Assert.Equal("4001", ((System.Data.DataTable)rows.DataSource).Rows.Cast<System.Data.DataRow>().Single()[0].ToString());

                // A filter of numbers refuses text and lists nothing new.
                parent.Text = "four";
                // DataSource is cleared first, so a null after Show proves that no new table was
                // bound.
                rows.DataSource = null;
                Screens.Click(AdminProgram.Find<Control>(report, "btn_Show"));
                Assert.Null(rows.DataSource);
                // The error names the failing filter by its title.
                Assert.Contains("الأب", AdminProgram.Find<Label>(report, "lbl_Error").Text);
                AdminProgram.Home.TabClose(false);
            }
        }

        [Fact]
        public void TheWordsTableSavesANewWordAndRefusesARepeatedIndex()
        {
            Control screen = AdminProgram.Open("LangNew");
            var table = AdminProgram.Find<SelveLor.Tables.TableControl>(screen, "Language");
            // The rows stand under the titles, where the user types.
            Assert.True(table.Rows[0].Top >= table.Controls[0].Bottom);
            // Types into the last row's first three boxes: id, index and text.
            void Type(string id, string index, string text)
            {
                var boxes = table.Rows.Last().Controls.OfType<TextBox>().ToList();
                boxes[0].Text = id; boxes[1].Text = index; boxes[2].Text = text;
            }
            // The second call writes into the row that the checks read as Rows[1], so the test
            // relies on the table adding an empty last row once the first is typed.
            Type("W1", "Hello", "مرحبا");
            Type("W2", "Hello", "أهلا");
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            // The second row repeats the first's index: it is marked and only the first is saved.
            Assert.Equal(System.Drawing.Color.Red, table.Rows[1].BackColor);
            // Only the first row's index and text are stored under LanguageId 1.
            Assert.Equal("Hello:مرحبا", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(CONCAT(WordIndex, ':', WordString)) FROM word WHERE LanguageId = 1"));

            // With its index changed to Welcome, the second row saves too, and LanguageTable
            // carries its text at once.
            table.Rows[1].Controls.OfType<TextBox>().ElementAt(1).Text = "Welcome";
            Screens.Click(AdminProgram.Find<Control>(screen, "btn_Save"));
            Assert.Equal("أهلا", SelveLor.Welcome.Globals.GlobalVars.LanguageTable["Welcome"]);
            AdminProgram.Home.TabClose(false);
        }

        [Fact]
        public void TheSearchPanelOfTheHomeFindsAnAccountByItsName()
        {
            AdminProgram.Home.tabControl1.SelectedIndex = 0;
            Control home = AdminProgram.Home.tabControl1.TabPages[0].Controls[0];
            var search = AdminProgram.Find<TextBox>(home, "tbSearch");
            Assert.False(search.Parent.Visible);
            // A function key does not open it (F1's code reads as the letter p); a letter typed on the home page does.
            typeof(MainForm).GetMethod("MainForm_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AdminProgram.Home, new object[] { null, new KeyEventArgs(Keys.F2) });
            Assert.False(search.Parent.Visible);
            typeof(MainForm).GetMethod("MainForm_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AdminProgram.Home, new object[] { null, new KeyEventArgs(Keys.S) });
            Assert.True(search.Visible);
            search.Text = "الصندوق";
            // listView1 holds the matches. The cash account is found by its text and a Tag
            // starting with 1001.
            var found = AdminProgram.Find<ListView>(home, "listView1").Items.Cast<ListViewItem>().ToList();
            Assert.Contains(found, i => i.Text == "الصندوق" && i.Tag.ToString().StartsWith("1001"));
            // Cleared so that the home page is left as the other tests expect it.
            search.Text = "";
        }

        // An accounts file whose first rows name a store's and a cash box's default account and whose later row is an
        // account that exists already: the import is undone, and the stores and the user keep their defaults.
        [Fact]
        public void AnAccountsImportUndoneLeavesTheDefaultsItsRowsNamed()
        {
            // The INSERT and LAST_INSERT_ID run as one batch, and the scalar is the new StoreId.
            string store = Convert.ToString(TestDb.Scalar(Name, "INSERT INTO stores (StoreString, DefAccount, FDefAccount, isActive) VALUES ('مخزن الافتراضي', '1001', '1001', 'Y'); SELECT LAST_INSERT_ID();"));
            // The user's default cash box before the import, compared with the one after it.
            string box = UserParameter.CurrentUser.DefMoneyBox;
            // Rows 2 and 3 set a store default and a cash default in column 7, row 4 repeats an
            // existing account, and row 5 would be new.
            string file = Sheet("accounts_undone.xlsx", new[]
            {
                new object[] { "الحساب", "النوع", "الأب", "مدين", "دائن", "التسلسل", "الافتراضي" },
                new object[] { "مخزن مستورد", "زبون", "6", null, null, null, "مخزن" },
                new object[] { "صندوق مستورد", "زبون", "6", null, null, null, "نقدي" },
                new object[] { "الصندوق", "زبون", "6" },
                new object[] { "حساب أخير", "زبون", "6" },
                new object[] { "#", "", "" }
            });
            Control screen = AdminProgram.Open("HomeExporting");
            AdminProgram.Find<Button>(screen, "BTT2").PerformClick();
            AdminProgram.ChoosingFile(file, () => AdminProgram.Find<Button>(screen, "BTImAcc").PerformClick());

            // None of the new accounts remains, and the store's and the user's defaults equal
            // those from before.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar(Name, "SELECT COUNT(*) FROM accounts WHERE AccountString IN ('مخزن مستورد', 'صندوق مستورد', 'حساب أخير')")));
            Assert.Equal("1001|1001", TestDb.Scalar(Name, $"SELECT CONCAT(DefAccount, '|', FDefAccount) FROM stores WHERE StoreId = {store}"));
            Assert.Equal(box, UserParameter.CurrentUser.DefMoneyBox);
            AdminProgram.Home.TabClose(false);
        }

        // The employees' import (from row 4: the code in column 3, the section in 4, the name in 6, the attendance
        // number in 7): a file ending with a bare "#" is taken with no message; a row whose attendance number is no
        // number stops the import with a message that names its employee.
        [Fact]
        public void AnEmployeesImportStoppedByARowSaysWhere()
        {
            // Rows 1 to 3 are headings, so the employees start at row 4.
            object[] head = { "الموظفون" };
            string good = Sheet("employees.xlsx", new[] { head, head, head,
                new object[] { null, null, "E901", "33", null, "موظف مستورد", 901.0 },
                new object[] { null, null, null, null, null, "#" } });
            // E902 has a numeric attendance number. E903's is text, so the import stops there
            // after E902 has been taken.
            string bad = Sheet("employees_bad.xlsx", new[] { head, head, head,
                new object[] { null, null, "E902", "33", null, "موظف ثان", 902.0 },
                new object[] { null, null, "E903", "33", null, "موظف بلا رقم", "بلا" },
                new object[] { null, null, null, null, null, "#" } });
            Control screen = AdminProgram.Open("HomeExporting");
            // Screens.Click presses button1, whose file dialog ChoosingFile answers. The good file
            // must leave no stop label.
            AdminProgram.ChoosingFile(good, () => Screens.Click(AdminProgram.Find<Button>(screen, "button1")));
            Assert.DoesNotContain(screen.Controls.OfType<Label>(), l => l.Text.StartsWith("توقف الاستيراد"));
            AdminProgram.ChoosingFile(bad, () => Screens.Click(AdminProgram.Find<Button>(screen, "button1")));

            // E901 and E902 are saved in id order, and E903 is missing.
            Assert.Equal("موظف مستورد,موظف ثان", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(EmployeeString ORDER BY EmployeeId) FROM employees WHERE EmployeeId IN ('E901', 'E902', 'E903')"));
            Assert.Contains(screen.Controls.OfType<Label>(), l => l.Text == "توقف الاستيراد عند الموظف موظف بلا رقم");
            AdminProgram.Home.TabClose(false);
        }

        // The attendance import (from row 4: the employee's number in column 1, the day in 5, the time in 6): a row
        // whose time cell is empty stops the import, no punch of the file written, with a message that names its employee.
        [Fact]
        public void AnAttendanceImportStoppedByARowSaysWhere()
        {
            TestDb.Exec(Name, "INSERT INTO employees (EmployeeId, EmployeeString, AttendanceID) VALUES ('E911', 'موظف الدوام المستورد', 1)");
            object[] head = { "الدوام" };
            // The first row has a time of 0.375 of a day, 0.375 × 24 = 9 hours, that is 9:00. The
            // second row has no time cell.
            string bad = Sheet("attendance_bad.xlsx", new[] { head, head, head,
                new object[] { "E911", null, null, null, 45113.0, 0.375 },
                new object[] { "E911", null, null, null, 45113.0 } });
            Control screen = AdminProgram.Open("HomeExporting");
            AdminProgram.ChoosingFile(bad, () => Screens.Click(AdminProgram.Find<Button>(screen, "button2")));

            // The valid first row is not written either: hrattnotready holds no punch of E911.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar(Name, "SELECT COUNT(*) FROM hrattnotready WHERE EmpID = 'E911'")));
            Assert.Contains(screen.Controls.OfType<Label>(), l => l.Text == "توقف الاستيراد عند الموظف E911");
            AdminProgram.Home.TabClose(false);
        }
    }

    // The update screen in a second domain of the program, connected to a database: a step's button clicked. Its
    // closing restart is refused there (the domain has no entry program).
    public class UpdateStep : MarshalByRefObject
    {
        public void Click(string host, string name, string user, string password, string button)
        {
            // These statics belong to this domain, so they are set here before openConnection
            // reads them.
            GlobalVars.theDBHost = host; GlobalVars.theDBName = name; GlobalVars.theDBUser = user; GlobalVars.theDBPassword = password;
            MySQLClass.openConnection();
            var form = new UpdateForm();
            // For example, "B1017" calls the private handler B1017_Click with a null sender.
            // Reflection wraps the handler's exceptions in TargetInvocationException. Only one
            // whose inner exception is NotSupportedException, the refused restart, is swallowed,
            // and any other reaches the test through the proxy. finally disposes the form and
            // closes the database either way.
            try { typeof(UpdateForm).GetMethod(button + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }); }
            catch (TargetInvocationException e) when (e.InnerException is NotSupportedException) { }
            finally { form.Dispose(); MySQLClass.CloseDB(); }
        }
    }
}
