/*
 * Runs the program's start-up end to end under xUnit. The fixture builds a fresh temp folder
 * holding copied SystemFiles and ConfigFiles that point at an empty test database, shows
 * StartForm, and pumps the message loop until the home window is visible. Every test then shares
 * that one started program and its static state: StartForm.myHome, StartForm.myMain,
 * UserParameter.CurrentUser and the GlobalVars connection settings. Any test that changes this
 * state puts it back in a finally block. The fixture's Dispose restores the saved settings and
 * working directory, so the rest of the "SelveLor database" collection runs against the shared
 * database again.
 */
using System;
using System.IO;
using System.Linq;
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
    // 001 started the way Main starts it, in a folder whose ConfigFiles point at a database that does
    // not exist yet. It shares the static connection with the other tests of the collection, so it
    // gives that connection back when its tests end.
    public class StartedProgram : IDisposable
    {
        /// <summary>
        /// The log database takes this name with "Log" appended, as the DROP statements and the log
        /// queries below show.
        /// </summary>
        public static readonly string Name = TestDb.Own("selvelor_start_test");
        public readonly StartForm Start;
        readonly string dir0 = Environment.CurrentDirectory;
        /// <summary>
        /// Field initializers run before the constructor body, so these are the settings and user
        /// from before the program is started here.
        /// </summary>
        readonly string[] saved = { GlobalVars.theDBHost, GlobalVars.theDBName, GlobalVars.theDBUser, GlobalVars.theDBPassword };
        readonly Users savedUser = UserParameter.CurrentUser;

        public StartedProgram()
        {
            // Dropping both databases makes the start see a new install; IF EXISTS makes this a
            // no-op on a first run.
            using (var con = TestDb.Open())
                TestDb.Exec(con, $"DROP DATABASE IF EXISTS {Name}; DROP DATABASE IF EXISTS {Name}Log;");
            string dir = Path.Combine(Path.GetTempPath(), Name);
            // A folder left by an earlier run is removed, because File.Copy without overwrite
            // throws when the destination file already exists.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(Path.Combine(dir, "ConfigFiles"));
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemFiles"), "*", SearchOption.AllDirectories))
            {
                // Keeps each file's path relative to the base directory: base "/app/bin" and file
                // "/app/bin/SystemFiles/a.txt" give "SystemFiles/a.txt". Only '/' is trimmed, so a
                // leading backslash would stay.
                string to = Path.Combine(dir, file.Substring(AppDomain.CurrentDomain.BaseDirectory.Length).TrimStart('/'));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
            File.WriteAllText(Path.Combine(dir, "ConfigFiles", "ipaddress.txt"), TestDb.Host);
            File.WriteAllText(Path.Combine(dir, "ConfigFiles", "dbname.txt"), Name);
            File.WriteAllText(Path.Combine(dir, "ConfigFiles", "connect.txt"), "jj" + TestDb.User + "j" + TestDb.Password + "j");
            // Relative paths now resolve inside the temp folder; dir0 restores the old directory
            // in Dispose.
            Environment.CurrentDirectory = dir;
            // With no user set, the first successful login in the tests is the one that sets
            // CurrentUser.
            UserParameter.CurrentUser = null;
            TestDb.StopTimers();
            Start = new StartForm();
            Start.Show();
            // Waits at most 600 × 50 ms = 30 s, with DoEvents running the forms' events on this
            // thread. If the home window never shows, the loop just ends and the first test's
            // Visible assertion fails.
            for (int i = 0; i < 600 && (StartForm.myHome == null || !StartForm.myHome.Visible); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            StartForm.myHome?.Dispose();
            Start.Dispose();
            // The settings go back before the two open calls, so both connections point at the
            // collection's database again.
            GlobalVars.theDBHost = saved[0]; GlobalVars.theDBName = saved[1]; GlobalVars.theDBUser = saved[2];
            GlobalVars.theDBPassword = saved[3];
            MySQLClass.openConnection();
            MySQLClass.OpenLogConnection();
            UserParameter.CurrentUser = savedUser;
            Environment.CurrentDirectory = dir0;
        }
    }

    [Collection("SelveLor database")]
    public class StartTests : IClassFixture<StartedProgram>
    {
        readonly StartedProgram program;
        /// <summary>
        /// xUnit builds the fixture once for the class and passes the same instance to every test.
        /// </summary>
        public StartTests(StartedProgram program) { this.program = program; }

        [Fact]
        public void NewInstallStartsToTheLoginAndTheDefaultUserReachesTheHomeTiles()
        {
            MainForm home = StartForm.myHome;
            Assert.True(home.Visible);
            // The new install holds user 1 as "admin", and its log already has exactly one Login
            // row before this test logs in.
            Assert.Equal("admin", TestDb.Scalar(StartedProgram.Name, "SELECT UserString FROM users WHERE UserId = 1"));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar(StartedProgram.Name + "Log", "SELECT COUNT(*) FROM userslog WHERE OPName = 'Login'")));

            TabPage first = home.tabControl1.TabPages[0];
            Control login = first.Controls[0];
            Assert.Equal("Login", login.Tag);
            // Single throws unless the login control holds exactly one TextBox and one Button.
            TextBox password = login.Controls.OfType<TextBox>().Single();
            Button button = login.Controls.OfType<Button>().Single();
            password.Text = "wrong";
            button.PerformClick();
            Assert.Null(UserParameter.CurrentUser);
            // A refused login leaves the same login control in the first tab.
            Assert.Same(login, first.Controls[0]);

            // The default user logs in with an empty password.
            password.Text = "";
            button.PerformClick();
            Assert.Equal(1, UserParameter.CurrentUser.UserId);
            Assert.Same(home.home.PP, first.Controls[0]);
            // A new administrator's home shows the start page: the styles to choose from.
            Assert.Contains(home.home.PP.Controls.Cast<Control>(), c => c.Tag is Styling && ((Styling)c.Tag).FORM == "StyleITQAN24");
            // No licence is saved: the copy is a trial, and the title says so.
            Assert.EndsWith(" - " + Functions.getLangStr("TrialVersion"), home.Text);
        }

        // A start on a database that exists builds the main window with its options: Logout-Sleep (minutes) logs an
        // idle user out to the login screen, and Order-Status-Notification has the order statuses polled.
        [Fact]
        public void AStartOnADatabaseThatExistsBuildsTheMainWindowWithItsOptions()
        {
            MainForm home0 = StartForm.myHome;
            Users user0 = UserParameter.CurrentUser;
            string log = StartedProgram.Name + "Log";
            // IFNULL turns an empty log into 0, so the cleanup's "id > 0" then removes every row
            // this test added.
            object lastLog = TestDb.Scalar(log, "SELECT IFNULL(MAX(id), 0) FROM userslog");
            const string options = " WHERE OptionDesc IN ('Login-User', 'Logout-Sleep', 'Order-Status-Notification')";
            // FIELD gives each option's position in the list, and ELT picks the value at that
            // position. 'Login-User' (1) gets '0', 'Logout-Sleep' (2) gets 'T|5' and
            // 'Order-Status-Notification' (3) gets 'Y'.
            TestDb.Exec(StartedProgram.Name, "UPDATE systemoptions SET OptionVal = ELT(FIELD(OptionDesc, 'Login-User', 'Logout-Sleep', 'Order-Status-Notification'), '0', 'T|5', 'Y')" + options);
            var start = new StartForm();
            try
            {
                start.Show();
                // Waits for a home window that differs from the fixture's own.
                for (int i = 0; i < 600 && (StartForm.myHome == home0 || !StartForm.myHome.Visible); i++) { Application.DoEvents(); Thread.Sleep(50); }
                MainForm home = StartForm.myHome;
                Assert.True(home.OrderStatusTimer.Enabled);
                home.tabControl1.TabPages[0].Controls[0].Controls.OfType<Button>().Single().PerformClick();
                Assert.Equal(1, UserParameter.CurrentUser.UserId);
                // The timer's tick, as three seconds after six idle minutes.
                SelveLor.Welcome.Globals.GlobalVars.LastDateUsed = DateTime.Now.AddMinutes(-6);
                // Reflection is needed because the handler is non-public; a null sender is passed.
                typeof(MainForm).GetMethod("DateTimeTimer_Tick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(home, new object[] { null, EventArgs.Empty });
                Assert.Null(UserParameter.CurrentUser);
                Assert.Equal("Login", home.tabControl1.TabPages[0].Controls[0].Tag);
            }
            finally
            {
                // The same ELT/FIELD mapping writes back '1', 'N' and 'N', which the other tests
                // start from.
                TestDb.Exec(StartedProgram.Name, "UPDATE systemoptions SET OptionVal = ELT(FIELD(OptionDesc, 'Login-User', 'Logout-Sleep', 'Order-Status-Notification'), '1', 'N', 'N')" + options);
                TestDb.Exec(log, "DELETE FROM userslog WHERE id > " + lastLog);
                // RemoveMessageFilter takes an IMessageFilter, so the home window was registered
                // as one. It and its timer must be cut off before the window is disposed.
                Application.RemoveMessageFilter(StartForm.myHome);
                StartForm.myHome.OrderStatusTimer.Stop();
                // If no new window was made, myHome is still the fixture's, and it must not be
                // disposed here.
                if (StartForm.myHome != home0) StartForm.myHome.Dispose();
                start.Dispose();
                StartForm.myHome = home0;
                StartForm.myMain = program.Start;
                UserParameter.CurrentUser = user0;
            }
        }

        // Each database keeps its own users' log: the program taken to a second database logs its user's
        // login in that database's log, and the first database's log is left as it was.
        [Fact]
        public void EachDatabaseKeepsItsOwnUsersLog()
        {
            string other = StartedProgram.Name + "_2", log = StartedProgram.Name + "Log";
            Users user0 = UserParameter.CurrentUser;
            // COUNT(*) is read as an object, so the later Assert.Equal compares two boxed values
            // of the same type.
            object rows = TestDb.Scalar(log, "SELECT COUNT(*) FROM userslog");
            // The other database does not exist yet. The assertions below expect ConnectNewDB to
            // leave it with a log that records the login.
            var db = StartForm.ReadSettings();
            db.DBName = other;
            try
            {
                MySQLClass.ConnectNewDB(db);
                // After the switch, the test expects the login screen in the first tab again.
                Control login = StartForm.myHome.tabControl1.TabPages[0].Controls[0];
                login.Controls.OfType<TextBox>().Single().Text = "";
                login.Controls.OfType<Button>().Single().PerformClick();
                Assert.Equal(1, UserParameter.CurrentUser.UserId);
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar(other + "Log", "SELECT COUNT(*) FROM userslog WHERE OPName = 'Login'")));
                Assert.Equal(rows, TestDb.Scalar(log, "SELECT COUNT(*) FROM userslog"));
            }
            finally
            {
                // Settings are read anew so the connection returns to the fixture's database
                // before the other one is dropped.
                MySQLClass.ConnectNewDB(StartForm.ReadSettings());
                UserParameter.CurrentUser = user0;
                using (var con = TestDb.Open()) TestDb.Exec(con, $"DROP DATABASE IF EXISTS {other}; DROP DATABASE IF EXISTS {other}Log;");
            }
        }

        // Ctrl+Shift+W closes every tab but the first while another tab is selected and a time picker in it has the focus.
        [Fact]
        public void CtrlShiftWClosesEveryTabButTheFirst()
        {
            MainForm home = StartForm.myHome;
            // With the first tab, these two calls leave three tabs open.
            home.TabMethod("new", "TimeAdd", "TimeAdd");
            home.TabMethod("new", "AccountsTree", "Accounts");
            home.Activate();
            // Short message pumps of 20 × 10 ms let activation and tab selection take effect
            // before the next step.
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
            home.tabControl1.SelectedIndex = 1;
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
            // Find searches all children; [0] throws if no TimeStart control exists in the
            // selected tab.
            home.tabControl1.SelectedTab.Controls[0].Controls.Find("TimeStart", true)[0].Focus();
            // The key handler is called directly with Ctrl+Shift+W, while the time picker holds
            // the focus.
            typeof(MainForm).GetMethod("MainForm_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(home, new object[] { null, new KeyEventArgs(Keys.Control | Keys.Shift | Keys.W) });
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
            Assert.Equal(1, home.tabControl1.TabCount);
        }

        // The new style's main window: "first" while another tab is selected goes back to the first tab and titles it,
        // leaving the selected tab's title as it was.
        [Fact]
        public void TheNewStyleWindowsFirstTitlesTheFirstTab()
        {
            MainForm_New saved = StartForm.myHomeNew;
            // myHomeNew is saved and put back in finally, so whatever this window does to it
            // cannot reach later tests.
            var home = new MainForm_New();
            try
            {
                home.TabMethod("first", "", "Home");
                home.TabMethod("new", "", "Accounts");
                home.TabMethod("first", "", "Main page");
                // Single throws unless exactly one Tab_Panel exists; the titles come in the
                // panel's control order.
                Control[] titles = home.Controls.Find("Tab_Panel", true).Single().Controls.Cast<Control>().ToArray();
                Assert.Equal(new[] { "Main page", "Accounts" }, titles.Select(t => t.Text));
            }
            finally
            {
                home.Dispose();
                StartForm.myHomeNew = saved;
            }
        }

        [Fact]
        public void AGatedLicenceStatusSendsEveryScreenToTheLicenceScreen()
        {
            MainForm home = StartForm.myHome;
            // Precondition: the tests start from the "Free" status.
            Assert.Equal("Free", TheLicenceForm.ConfigStatus);
            home.TabMethod("new", "AccountsTree", "Accounts");
            Control accounts = home.tabControl1.SelectedTab.Controls[0];
            Assert.NotEqual("Licence", accounts.Tag);
            try
            {
                TheLicenceForm.ConfigStatus = "Pending";
                home.TabMethod("new", "AccountsTree", "Accounts");
                Assert.Equal("Licence", home.tabControl1.SelectedTab.Controls[0].Tag);
                // Two tabs remain: the first and the accounts tab. The gated open put the licence
                // screen in that tab instead of adding a third.
                Assert.Equal(2, home.tabControl1.TabCount);
                Assert.True(program.Start.showConnect);
            }
            finally
            {
                TheLicenceForm.ConfigStatus = "Free";
                program.Start.showConnect = false;
                home.tabControl1.SelectedIndex = 0;
                // Selecting the first tab before removing the second keeps the selection on a tab
                // that still exists.
                home.tabControl1.TabPages.RemoveAt(1);
                // The licence screen took the accounts' place in their tab: unpainted, they would first paint in a later
                // test, their database gone.
                accounts.Dispose();
            }
        }
    }
}
