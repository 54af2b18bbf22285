/*
 * Drives the administration program's connection screens against a database of their own and
 * against local servers: an SMS gateway and web server writing JSON files in a temporary folder,
 * an FTP server, a relay, the program's own link server and a second program copy in another
 * AppDomain. ConnectionsProgram is the class fixture that every test of ConnectionsTests shares.
 * It creates the database, starts the helper server on a free port and points the SMS-Server and
 * Web-Server-IP options at it. Sent and Kept then read back what that server stored. Most tests
 * open a screen through AdminProgram, fill its controls, click its buttons, check the database,
 * the server's files or the screen, and close the tab. Several tests put changed options back in
 * finally blocks, since the fixture and the program's statics outlive each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using SelveLor.Classes.Database;
using Xunit;

namespace Enterprise.Tests
{
    // 001 started with the database selvelor_connections_test; its outside services (the SMS gateway, the web
    // server) are the stand-in on this machine, as the options that name them point there.
    public class ConnectionsProgram : AdminProgram, IDisposable
    {
        /// <summary>
        /// Hides AdminProgram's static Name; the database name goes through TestDb.Own and reaches
        /// the base constructor through the parameterless constructor below.
        /// </summary>
        public new static readonly string Name = TestDb.Own("selvelor_connections_test");
        /// <summary>
        /// Folder under the system temp directory that the helper server writes into; Sent and Kept
        /// read from it, and the FTP test builds its tree inside it.
        /// </summary>
        public readonly string ServerDir;
        public readonly HelperServers.Server Server;
        /// <summary>
        /// Chosen once per fixture; the options filled in by the constructor point at this port.
        /// </summary>
        public readonly int Port = Folder.FreePort();

        public ConnectionsProgram() : this(Name, "UPDATE systemoptions SET OptionVal = 'http://127.0.0.1:{0}' WHERE OptionDesc = 'SMS-Server';" +
            "UPDATE systemoptions SET OptionVal = '127.0.0.1:{0}' WHERE OptionDesc = 'Web-Server-IP';") { }

        // The program with a database of its own, name, and the stand-in's folder name_server; options points the options at the stand-in's port ({0}).
        protected ConnectionsProgram(string name, string options) : base(name)
        {
            // Built from the database name, so two fixtures with different databases get different
            // folders.
            ServerDir = Path.Combine(Path.GetTempPath(), name + "_server");
            // A folder left from before is removed, so Kept cannot read files that this fixture's
            // server never wrote.
            if (Directory.Exists(ServerDir)) Directory.Delete(ServerDir, true);
            // CreateDirectory returns the new folder's info, so the server is started on the
            // emptied folder's full path.
            Server = new HelperServers.Server(Port, Directory.CreateDirectory(ServerDir).FullName);
            // Runs after base(name), on that same database.
            TestDb.Exec(name, string.Format(options, Port));
            // Rereads the options into the program, so later code sees the addresses just written
            // to the table.
            SystemOptions.loadOptions();
        }

        // What the stand-in kept in file, which the test then takes away.
        public JArray Sent(string file)
        {
            // Reads the file first, so an empty or absent file returns an empty array.
            JArray kept = Kept(file);
            // The file is deleted only when something was kept, so the next Sent sees only
            // messages stored since this call.
            if (kept.Count > 0) File.Delete(Path.Combine(ServerDir, file));
            return kept;
        }

        /// <summary>
        /// A missing file reads as an empty array, so a test can expect nothing sent even when the
        /// server never wrote the file.
        /// </summary>
        public JArray Kept(string file) => File.Exists(Path.Combine(ServerDir, file)) ? JArray.Parse(File.ReadAllText(Path.Combine(ServerDir, file))) : new JArray();

        /// <summary>
        /// ConnectionsProgram lists IDisposable again, so the interface maps to this method rather
        /// than the hidden base one; the helper server is stopped before base.Dispose runs.
        /// </summary>
        public new void Dispose()
        {
            // Stops the helper server first.
            Server.Dispose();
            // Then the base part is disposed.
            base.Dispose();
        }
    }

    /// <summary>
    /// Runs in the xUnit collection "SelveLor database", so these tests never run in parallel with
    /// the other classes of that collection.
    /// </summary>
    [Collection("SelveLor database")]
    public class ConnectionsTests : IClassFixture<ConnectionsProgram>
    {
        /// <summary>
        /// Short alias for the fixture's database name, used by the queries below.
        /// </summary>
        static readonly string Name = ConnectionsProgram.Name;
        readonly ConnectionsProgram program;

        /// <summary>
        /// xUnit passes the single shared fixture to every test instance.
        /// </summary>
        public ConnectionsTests(ConnectionsProgram program) => this.program = program;

        /// <summary>
        /// Forwards to AdminProgram.Find to keep the calls short.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control => AdminProgram.Find<T>(parent, name);

        /// <summary>
        /// Clicks any named button of screen, btn_Save by default; the tests also use it for their
        /// other buttons.
        /// </summary>
        static void Save(Control screen, string button = "btn_Save") => Screens.Click(Find<Control>(screen, button));

        [Fact]
        public void TheSmsTableSavesEditsAndDeletesTheTextsAndRefusesOneWithoutTitle()
        {
            // Starts from an empty sms table, so the ordered concatenation below holds only this
            // test's rows.
            TestDb.Exec(Name, "DELETE FROM sms;");
            Control screen = AdminProgram.Open("TableSMS");
            // Row(i) is the i-th child of panel P2, one row per text; the later steps also use a
            // third row, index 2.
            Control Row(int i) => Find<Panel>(screen, "P2").Controls[i];
            Find<TextBox>(Row(0), "SMSTitle").Text = "Balance";
            Find<TextBox>(Row(0), "SMSText").Text = "Your balance is Val";
            Find<TextBox>(Row(1), "SMSTitle").Text = "Thanks";
            Find<TextBox>(Row(1), "SMSText").Text = "Thank you";
            // Saves both rows at once.
            Save(screen);
            Assert.Equal("Balance:Your balance is Val,Thanks:Thank you", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(CONCAT(SMSTitle, ':', SMSText) ORDER BY Id) FROM sms"));

            // Emptied, the first is deleted; the second is changed; a text without its title is refused.
            Find<TextBox>(Row(0), "SMSTitle").Text = "";
            // Emptying both boxes of a row is how its text is deleted on save.
            Find<TextBox>(Row(0), "SMSText").Text = "";
            Find<TextBox>(Row(1), "SMSText").Text = "Thank you!";
            Find<TextBox>(Row(2), "SMSText").Text = "No title";
            // The untitled row makes this save fail.
            Save(screen);
            // The refused row is marked by its red background.
            Assert.Equal(System.Drawing.Color.Red, Row(2).BackColor);
            // Still two rows: the refused row stops the whole save, so the emptied first row is
            // not yet deleted.
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar(Name, "SELECT COUNT(*) FROM sms")));
            Find<TextBox>(Row(2), "SMSText").Text = "";
            // With the untitled text cleared, this save deletes the first row and changes the
            // second.
            Save(screen);
            Assert.Equal("Thanks:Thank you!", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(CONCAT(SMSTitle, ':', SMSText)) FROM sms"));
            // Closes the screen's tab so the next test starts from the main window.
            AdminProgram.Home.TabClose(false);
        }

        [Fact]
        public void TheGatewaysAccountIsSavedAndATrialMessageReachesIt()
        {
            // The gateway account screen; a trial number is set before the user.
            Control screen = AdminProgram.Open("SMSAPI");
            Find<TextBox>(screen, "txt_Password").Text = "secret";
            Find<TextBox>(screen, "txt_TestNumber").Text = "0591234567";
            // Without a user nothing is saved or sent.
            Save(screen, "btn_Test");
            // Sent also empties the file, so the Single below sees only the trial message.
            Assert.Empty(program.Sent("sms/sent.json"));
            Find<TextBox>(screen, "txt_User").Text = "shop";
            Find<TextBox>(screen, "txt_Sender").Text = "Shop";
            // Now with user and sender, the test button stores the account and sends the trial
            // message.
            Save(screen, "btn_Test");

            // The login is stored in option SMS-Login as user, password and sender joined by the
            // '█' character.
            Assert.Equal("shop█secret█Shop", TestDb.Scalar(Name, "SELECT OptionVal FROM systemoptions WHERE OptionDesc = 'SMS-Login'"));
            JObject sent = (JObject)program.Sent("sms/sent.json").Single();
            // The gateway gets fields u, p, n, m, s. The number 0591234567 goes out as
            // 972591234567: the leading 0 is dropped and 972 is put in front. The message is the
            // fixed trial text.
            Assert.Equal(new[] { "shop", "secret", "972591234567", "SMS Test", "Shop" }, new[] { "u", "p", "n", "m", "s" }.Select(f => (string)sent[f]));
            AdminProgram.Home.TabClose(false);
        }

        [Fact]
        public void AMessageGoesToEachPickedAccountWithItsBalanceAndNotToOneWithoutPhone()
        {
            // Stores the login directly, so this test does not depend on the gateway screen's test
            // running first.
            SystemOptions.StoreOneOption("SMS-Login", "shop█secret█Shop");
            // Three customer accounts under parent 6; c is left without a phone.
            string a = CoreDatabase.NewAccount("6", "زبون رسالة 1"), b = CoreDatabase.NewAccount("6", "زبون رسالة 2"), c = CoreDatabase.NewAccount("6", "زبون بلا هاتف");
            // Only a and b get a Tel1.
            TestDb.Exec(Name, $"UPDATE accounts SET Tel1 = '0591111111' WHERE AccountId = '{a}'; UPDATE accounts SET Tel1 = '0592222222' WHERE AccountId = '{b}';");
            // A voucher against account 1001 gives a a balance of 40, so Val in its message
            // becomes 40.00, while b, with no entries, gets 0.00.
            CoreDatabase.Voucher(DateTime.Now, CoreDatabase.Line("1001", 0, 40), CoreDatabase.Line(a, 40, 0));
            Control screen = AdminProgram.Open("SMSHome");
            // Val in the text is replaced by each account's balance.
            Find<TextBox>(screen, "txt_Text").Text = "Balance Val";
            // Each assignment of the account label picks that account, and the grid ends up with
            // the three accounts in order, as the three statuses below show.
            foreach (string account in new[] { a, b, c })
                Find<Label>(screen, "lbl_AccId").Text = account;
            // Sends the text to every account in the grid.
            Save(screen, "btn_Send");

            // The numbers with the country's prefix (option Phone-Validate-Add-Prefix).
            Assert.Equal(new[] { "972591111111:Balance 40.00", "972592222222:Balance 0.00" }, program.Sent("sms/sent.json").Select(m => (string)m["n"] + ":" + (string)m["m"]));
            // One status per grid row, in the order the accounts were picked.
            var status = Find<DataGridView>(screen, "dgv").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Status"].Value).ToList();
            // a and b share one status and c, without a phone, gets another; only a and b reach
            // the gateway.
            Assert.Equal(new object[] { "تم الإرسال", "تم الإرسال", "رقم غير صحيح" }, status);

            // Without the gateway's account nothing goes.
            SystemOptions.StoreOneOption("SMS-Login", "Empty");
            // Sends again to the same three accounts.
            Save(screen, "btn_Send");
            Assert.Empty(program.Sent("sms/sent.json"));
            AdminProgram.Home.TabClose(false);
        }

        // The statement of a parent account sends each of its accounts with a phone its balance, through the
        // gateway of option SMS-Server.
        [Fact]
        public void TheStatementSendsItsAccountsBalancesThroughTheGatewayOfTheOption()
        {
            // The login, text and server options are stored here, so the statement's sending uses
            // this fixture's gateway whatever earlier tests changed.
            SystemOptions.StoreOneOption("SMS-Login", "shop█secret█Shop");
            SystemOptions.StoreOneOption("SMS-Text", "Balance Val");
            SystemOptions.StoreOneOption("SMS-Server", $"http://127.0.0.1:{program.Port}");
            // a is made a child of group, the parent account whose statement is opened.
            string group = CoreDatabase.NewAccount("6", "زبائن كشف الرسائل"), a = CoreDatabase.NewAccount(group, "زبون كشف الرسائل");
            TestDb.Exec(Name, $"UPDATE accounts SET Tel1 = '0593333333' WHERE AccountId = '{a}';");
            // Gives a a balance of 25; in this path the text becomes "Balance 25", with no
            // decimals, unlike the SMS screen's 40.00.
            CoreDatabase.Voucher(DateTime.Now, CoreDatabase.Line("1001", 0, 25), CoreDatabase.Line(a, 25, 0));
            // The statement screen, opened on the parent account.
            Control screen = AdminProgram.Open("AccountMoney");
            Find<Label>(screen, "lbl_AccountId").Text = group;
            Screens.Answering(() => Save(screen, "btn_SMSD"));
            // Waits up to 10000 ms, checking with Kept, which leaves the file in place for the
            // Sent below; here the number goes out as stored, 0593333333, with no prefix.
            AdminProgram.Pump(() => program.Kept("sms/sent.json").Any(m => (string)m["n"] == "0593333333"), 10000);
            // Single on the number ignores any messages to other accounts in the same file.
            Assert.Equal("Balance 25", (string)program.Sent("sms/sent.json").Single(m => (string)m["n"] == "0593333333")["m"]);
            AdminProgram.Home.TabClose(false);
        }

        [Fact]
        public void TheSmsOptionsAreStored()
        {
            // The SMS options screen.
            Control screen = AdminProgram.Open("adminpanel_sms");
            // Each box is named txt_ followed by an option's description and stores that option.
            Find<TextBox>(screen, "txt_SMS-Text").Text = "Hello Val";
            // Sets the option TouchScreen-UsingSMS to "Y".
            Find<TextBox>(screen, "txt_TouchScreen-UsingSMS").Text = "Y";
            Save(screen);
            // The table holds the new text after the save.
            Assert.Equal("Hello Val", TestDb.Scalar(Name, "SELECT OptionVal FROM systemoptions WHERE OptionDesc = 'SMS-Text'"));
            // GetVal reads the loaded options, so the save also refreshed the program's own copy,
            // not only the table.
            Assert.Equal("Y", SystemOptions.GetVal("TouchScreen-UsingSMS"));
            AdminProgram.Home.TabClose(false);
        }
        [Fact]
        public void FilesAreDownloadedFromAFolderOfTheFtpServer()
        {
            // The FTP root is ServerDir/ftp. It holds a folder named backups with db.sql and a
            // file named readme.txt.
            string dir = Directory.CreateDirectory(Path.Combine(program.ServerDir, "ftp", "backups")).FullName;
            File.WriteAllText(Path.Combine(dir, "db.sql"), "CREATE TABLE t (a INT);");
            File.WriteAllText(Path.Combine(program.ServerDir, "ftp", "readme.txt"), "files");
            // A second free port, separate from the fixture's.
            int port = Folder.FreePort();
            // Starts pyftpdlib with python3 on that port, with the ftp folder as root and "files"
            // as both user and password.
            var ftp = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("/usr/bin/python3",
                $"-m pyftpdlib -i 127.0.0.1 -p {port} -d {Path.GetDirectoryName(dir)} -u files -P files") { UseShellExecute = false, RedirectStandardError = true });
            // stderr is redirected, so it is read asynchronously to keep the pipe from filling and
            // blocking the server.
            ftp.BeginErrorReadLine();
            // The try ensures the FTP process is killed whatever the assertions do.
            try
            {
                // Retries a TCP connect until the server accepts one or 10 s pass; each failed
                // connect is caught and counted as not ready.
                AdminProgram.Pump(() => { try { new System.Net.Sockets.TcpClient("127.0.0.1", port).Close(); return true; } catch { return false; } }, 10000);
                // FTP-Server holds the URL the screen browses, ending in '/'.
                SystemOptions.StoreOneOption("FTP-Server", $"ftp://127.0.0.1:{port}/");
                Control screen = AdminProgram.Open("FtpServerDownload");
                var list = Find<ListView>(screen, "list");
                Find<TextBox>(screen, "txt_User").Text = "files";
                // A wrong password lists nothing.
                Find<TextBox>(screen, "txt_Password").Text = "wrong";
                // With the wrong password, Show fills no items.
                Save(screen, "btn_Show");
                Assert.Empty(list.Items);
                Find<TextBox>(screen, "txt_Password").Text = "files";
                Save(screen, "btn_Show");
                // The root lists the folder, then the file.
                Assert.Equal(new[] { "backups", "readme.txt" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                // Selects the backups folder.
                list.Items[0].Selected = true;
                // OnDoubleClick is protected, so it is called by reflection as a double click on
                // the selected folder. The list then shows that folder, with ".." above its files.
                typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
                Assert.Equal(new[] { "..", "db.sql" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                // Selects db.sql, the entry after "..".
                list.Items[1].Selected = true;
                Save(screen, "btn_Download");
                // The download lands in the program's UserFiles/Downloads folder under the file's
                // own name.
                Assert.Equal("CREATE TABLE t (a INT);", File.ReadAllText(Path.Combine(program.Dir, "UserFiles", "Downloads", "db.sql")));
                AdminProgram.Home.TabClose(false);
            }
            finally { ftp.Kill(); }
        }
        [Fact]
        public void TwoCopiesOfTheProgramChatThroughTheServerCopy()
        {
            // Two free ports: the chat server's and this copy's listener.
            int serverPort = Folder.FreePort(), clientPort = Folder.FreePort();
            // Both ports are stored as options before the home screen opens.
            SystemOptions.StoreOneOption("ServerChat-Port", serverPort.ToString());
            SystemOptions.StoreOneOption("ClientChat-Port", clientPort.ToString());
            // This copy's database host is 127.0.0.1: its home opens the chat's server and its own listener.
            AdminProgram.Home.TabMethod("first", "homeform", "");
            // The home form whose chat server and listener are checked and closed below.
            SelveLor.Home.HomeForm home = AdminProgram.Home.home;
            // A second AppDomain with the same setup loads the program again with its own statics,
            // so its ChatManagerNew.Members list is separate from this copy's.
            var other = AppDomain.CreateDomain("SecondCopy", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The home screen's server class is connected.
                Assert.True(home.serverclass.isConnected);
                // This copy's listener took clientPort.
                Assert.Equal(clientPort, home.clientAsServerVS.Port);
                // The other copy reaches the database (and so the chat's server) by the host's other name; this machine's
                // port is taken by the first copy, so it listens on the next.
                var copy = (ChatCopy)other.CreateInstanceAndUnwrap(typeof(ChatCopy).Assembly.FullName, typeof(ChatCopy).FullName);
                // Join returns 0 when it could not connect, so this check also fails on a failed
                // join.
                Assert.Equal(clientPort + 1, copy.Join("localhost", serverPort, clientPort));
                // Waits until this copy's member list holds both users.
                AdminProgram.Pump(() => SelveLor.Connections.ChatNew.ChatManagerNew.Members.Count == 2, 5000);
                // openedChat is cleared so that the chat screen can open; the test after this
                // shows that the flag blocks a second chat or link server while set.
                SelveLor.Home.MainForm.openedChat = false;
                // The chat screen of this copy.
                Control screen = AdminProgram.Open("ChatManagerNew");
                // This copy's screen lists only the other user, while the other copy's Members
                // holds both names.
                Assert.Equal(new[] { "مندوب" }, Find<ListBox>(screen, "list_Members").Items.Cast<SelveLor.Connections.ChatNew.ChatMember>().Select(m => m.Name));
                // The other copy's list, read across the domain boundary.
                Assert.Equal(new[] { "admin", "مندوب" }, copy.Members());

                // The other copy writes to the administrator: his copy opens the conversation.
                Assert.Null(copy.Send(1, "مرحبا"));
                // Waits until a conversation box opens here.
                AdminProgram.Pump(() => SelveLor.Connections.ChatNew.ChatManagerNew.ListChatBox.Count == 1, 5000);
                // Single: exactly one box is open.
                var box = SelveLor.Connections.ChatNew.ChatManagerNew.ListChatBox.Single();
                // The box shows the sender's name before the text.
                Assert.Equal(new[] { "مندوب: مرحبا" }, Find<TextBox>(box, "txt_Messages").Lines);
                Find<TextBox>(box, "txt_Input").Text = "أهلا";
                // Answers through the box's own send button.
                Find<Button>(box, "btn_Send").PerformClick();
                // copy.Lines(1) is the other copy's conversation with user 1; it reaches two lines
                // once the answer has arrived.
                AdminProgram.Pump(() => copy.Lines(1).Length == 2, 5000);
                Assert.Equal(new[] { "مندوب: مرحبا", "admin: أهلا" }, copy.Lines(1));

                // A copy that leaves the chat leaves the lists; a message to it says so.
                copy.Leave();
                // Waits until the member list of this copy is empty.
                AdminProgram.Pump(() => Find<ListBox>(screen, "list_Members").Items.Count == 0, 5000);
                Assert.Empty(Find<ListBox>(screen, "list_Members").Items);
                Find<TextBox>(box, "txt_Input").Text = "هل أنت هنا؟";
                Find<Button>(box, "btn_Send").PerformClick();
                // The text stays in the input box, since the message to the departed user was not
                // sent.
                Assert.Equal("هل أنت هنا؟", Find<TextBox>(box, "txt_Input").Text);
                box.Close();
                AdminProgram.Home.TabClose(false);
            }
            finally
            {
                // Unloads the second copy and closes this copy's chat server and listener;
                // ServerChat-Port is then set to "0", so later tests do not find the chat sockets
                // open.
                AppDomain.Unload(other);
                home.serverclass?.Close();
                home.clientAsServerVS?.Close();
                SystemOptions.StoreOneOption("ServerChat-Port", "0");
            }
        }
        // The chat and the program's link server open one at a time; closing either lets either open again.
        [Fact]
        public void ClosingTheChatOrTheLinkServerLetsEitherOpenAgain()
        {
            // Starts from a cleared flag.
            SelveLor.Home.MainForm.openedChat = false;
            // Chat, link server, chat: closing each resets the flag, so the next can open.
            foreach (string name in new[] { "ChatManagerNew", "ITQANHTTPSERVER", "ChatManagerNew" })
            {
                // Opening either screen sets openedChat.
                AdminProgram.Open(name);
                Assert.True(SelveLor.Home.MainForm.openedChat);
                AdminProgram.Home.TabClose(false);
                Assert.False(SelveLor.Home.MainForm.openedChat);
            }
            // So does closing all the tabs (Ctrl+Shift+W).
            AdminProgram.Open("ChatManagerNew");
            // Closing all tabs clears the flag as closing one tab does.
            AdminProgram.Home.CloseAllTabs();
            Assert.False(SelveLor.Home.MainForm.openedChat);
        }

        [Fact]
        public void TheAndroidHomeButtonsAreReorderedTakenOffAndPutBack()
        {
            // The screen that arranges the phone app's home buttons.
            Control screen = AdminProgram.Open("AndroidGuiArrangement");
            // Style reads option Android-Style of profile 0: entries of the form screen|title
            // joined by '█'.
            string Style() => (string)TestDb.Scalar(Name, "SELECT OptionVal FROM androidsystemoptions WHERE ProfileID = '0' AND OptionDesc = 'Android-Style'");
            // A new database is given the default profile's options.
            string[] first = Style().Split('█').Take(3).ToArray();
            Assert.Equal("AccountMoney|كشف حساب", first[0]);
            var phone = Find<FlowLayoutPanel>(screen, "P_Buttons");
            // Selects the second button and moves it before the first, which swaps them.
            Screens.Click(phone.Controls[1]);
            Save(screen, "btn_Before");
            // After the swap, index 2 is still the third button, which is taken off.
            Screens.Click(phone.Controls[2]);
            Save(screen, "btn_Remove");
            // Saves the new order to the option.
            Save(screen);
            // The option starts with the former second, the former first, then whatever follows
            // now, and the third entry is gone.
            Assert.StartsWith(first[1] + "█" + first[0] + "█" + Style().Split('█')[2], Style());
            // The entry taken off is no longer in the option.
            Assert.DoesNotContain(first[2], Style());

            // The list of buttons not on the home screen.
            var other = Find<ListBox>(screen, "list_Other");
            // The entry taken off is the only one offered in list_Other.
            Assert.Equal(new object[] { first[2] }, other.Items.Cast<object>());
            other.SelectedIndex = 0;
            // Puts the chosen entry back.
            Save(screen, "btn_Add");
            Save(screen);
            // Put back, it goes to the end, and the stored value ends with a separator after the
            // last entry.
            Assert.EndsWith("█" + first[2] + "█", Style());
            AdminProgram.Home.TabClose(false);
        }
        // Runs act while the text panels that it opens (ScreenMessages.GetPanelEditText) are answered with the texts, in turn.
        static void Answering(Action act, params string[] texts)
        {
            // Counts the texts used so far; each dialog takes the next text, and once they run out
            // dialogs get an empty text.
            int next = 0;
            // A WinForms timer ticks on the UI thread whenever a message loop runs, including a
            // modal dialog's own loop. So the handler can fill and close the dialog while act is
            // still blocked waiting for it.
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // Each tick answers every open text dialog it finds.
                timer.Tick += (s, e) =>
                {
                    // ToList copies the open forms first, since clicking Ok closes a form and
                    // changes Application.OpenForms during the loop. Only modal forms with a
                    // txt_ItemStr box are answered.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Controls["txt_ItemStr"] != null).ToList())
                    {
                        // Fills the dialog's text box before Ok is clicked.
                        f.Controls["txt_ItemStr"].Text = next < texts.Length ? texts[next++] : "";
                        ((Button)f.Controls["btn_Ok"]).PerformClick();
                    }
                };
                // Started before act, so the first dialog act opens is answered within about 200
                // ms.
                timer.Start();
                // act runs on this thread; leaving the using block disposes the timer and ends the
                // answering.
                act();
            }
        }

        /// <summary>
        /// Written with single quotes, which each use swaps for double quotes. It holds two money
        /// rows and one detail row, plus a null image and a null user list, which get no tabs.
        /// </summary>
        const string AndroidData = "{'cMoney':{'listMoney':[{'MoneyId':1,'MoneyString':'سند قبض'},{'MoneyId':2,'MoneyString':'سند صرف'}]," +
            "'listMoneyDet':[{'MoneyId':1,'theAccountId':'1001','MoneyPos':50.5}],'ImageMoney':null},'listUsers':null}";

        [Fact]
        public void TheAdminPanelShowsAnAndroidDevicesDataAndWritesItToExcel()
        {
            Control admin = AdminProgram.Open("adminpanel");
            // "$@" before the JSON opens the device-data view with Excel export; the plain-text
            // case below gets no Excel button.
            Answering(() => Find<Button>(admin, "B36").PerformClick(), "$@" + AndroidData.Replace('\'', '"'));
            // The data view opened by the answered dialog.
            Control screen = AdminProgram.Screen;
            var tabs = Find<TabControl>(screen, "tabs");
            // Each array in the data gets a tab named by its path and row count.
            Assert.Equal(new[] { "cMoney.listMoney (2)", "cMoney.listMoneyDet (1)" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
            var money = Find<DataGridView>(screen, "dgv_cMoney.listMoney");
            // The grids are right-to-left.
            Assert.Equal(RightToLeft.Yes, money.RightToLeft);
            // The grid's DataTable keeps the rows in the data's order.
            Assert.Equal("سند صرف", ((System.Data.DataTable)money.DataSource).Rows[1]["MoneyString"]);

            // Writes every table into one Excel file.
            Save(screen, "btn_Excel");
            // The file goes to UserFiles/Excel with a name starting "Android "; Single requires
            // exactly one.
            string file = Directory.GetFiles(Path.Combine(program.Dir, "UserFiles", "Excel"), "Android *.xlsx").Single();
            var excel = new Microsoft.Office.Interop.Excel.Application();
            // Opens the workbook through Excel interop to read the cells back.
            var sheet = excel.Workbooks.Open(file).Worksheets[1];
            // Row 1 holds the first table's name, row 2 its headers, and rows 3 and 4 its rows.
            // After a blank row, row 6 names the second table and row 8 holds its one row, where
            // column 3 is MoneyPos.
            Assert.Equal(new[] { "cMoney.listMoney", "MoneyId", "1", "سند صرف", "cMoney.listMoneyDet", "50.5" },
                new object[] { sheet.Cells[1, 1].Value, sheet.Cells[2, 1].Value, sheet.Cells[3, 1].Value, sheet.Cells[4, 2].Value, sheet.Cells[6, 1].Value, sheet.Cells[8, 3].Value }.Select(v => v.ToString()));
            // Quits Excel before the file is deleted.
            excel.Quit();
            File.Delete(file);
            AdminProgram.Home.TabClose(false);

            // Data that is no JSON: a row a line, its columns between '|'; no Excel without '@'.
            Answering(() => Find<Button>(admin, "B36").PerformClick(), "x|Ahmad|0591111111\nx|Sami|0592222222");
            screen = AdminProgram.Screen;
            // Row 1, column 1 is the second line's name.
            Assert.Equal("Sami", ((System.Data.DataTable)Find<DataGridView>(screen, "dgv_data").DataSource).Rows[1][1]);
            // No Excel button for plain data.
            Assert.False(Find<Control>(screen, "btn_Excel").Visible);
            // Two closes: the data view and then the admin panel.
            AdminProgram.Home.TabClose(false);
            AdminProgram.Home.TabClose(false);
        }

        /// <summary>
        /// Serializes a message as the link server and the relay receive it.
        /// </summary>
        static string Json(HttpHolderJson message) => Newtonsoft.Json.JsonConvert.SerializeObject(message);

        /// <summary>
        /// Posts the JSON to the root of the link server and returns the raw answer; WebClient
        /// throws on an HTTP error status.
        /// </summary>
        static string Post(int port, HttpHolderJson message) =>
            new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 }.UploadString($"http://127.0.0.1:{port}/", Json(message));

        /// <summary>
        /// The request shape for the link server and the relay; CustomerId defaults to 10001, the
        /// id the program also registers with the relay in the relay test.
        /// </summary>
        public class HttpHolderJson
        {
            /// <summary>
            /// Changed only in the refused request and in the Server-ID test.
            /// </summary>
            public string CustomerId = "10001";
            public int UserId = 1;
            /// <summary>
            /// The operation name, such as SELECT, INSERT, DELETE or AND_EXPORT.
            /// </summary>
            public string HttpOperationType;
            /// <summary>
            /// The SQL, or a device's JSON for AND_EXPORT.
            /// </summary>
            public string Data;
        }

        [Fact]
        public void TheProgramsOwnLinkServerAnswersTheDevicesAndShowsTheDataTheySend()
        {
            // Cleared so the link server's screen can open.
            SelveLor.Home.MainForm.openedChat = false;
            Control screen = AdminProgram.Open("ITQANHTTPSERVER");
            int port = Folder.FreePort();
            // The server listens on a free port typed into the screen.
            Find<TextBox>(screen, "txt_Port").Text = port.ToString();
            // Starts the link server on that port.
            Save(screen, "btn_Start");
            // The finally block closes the tab and removes the kept device data even if a check
            // fails.
            try
            {
                // A SELECT is run on the database and its rows come back.
                JObject answer = JObject.Parse(Post(port, new HttpHolderJson { HttpOperationType = "SELECT", Data = "SELECT UserString FROM users WHERE UserId = 1" }));
                // The answer to this query carries 2, the refused request below carries 1.
                Assert.Equal(2, (int)answer["HttpOperationType"]);
                // Data is the result rows as a JSON array inside a string, so it is parsed a
                // second time.
                Assert.Equal("admin", (string)JArray.Parse((string)answer["Data"])[0]["UserString"]);

                // An Android device's data is taken, kept and shown in a tab of its own.
                string data = AndroidData.Replace('\'', '"');
                // An AND_EXPORT request carries a device's data.
                answer = JObject.Parse(Post(port, new HttpHolderJson { HttpOperationType = "AND_EXPORT", Data = data }));
                Assert.Equal("تم قبول البيانات", (string)answer["Data"]);
                // The data is kept exactly as received, under UserFiles/CommingData/1/1.json.
                Assert.Equal(data, File.ReadAllText(Path.Combine(program.Dir, "UserFiles", "CommingData", "1", "1.json")));
                // Waits up to 5 s for the tab that shows the data.
                AdminProgram.Pump(() => AdminProgram.Screen.Controls.Find("tabs", true).Any(), 5000);
                Assert.Equal(new[] { "cMoney.listMoney (2)", "cMoney.listMoneyDet (1)" }, Find<TabControl>(AdminProgram.Screen, "tabs").TabPages.Cast<TabPage>().Select(t => t.Text));
                AdminProgram.Home.TabClose(false);

                // Another licence id is refused and runs nothing.
                answer = JObject.Parse(Post(port, new HttpHolderJson { CustomerId = "4242", HttpOperationType = "DELETE", Data = "DELETE FROM users" }));
                // The refused request gets 1.
                Assert.Equal(1, (int)answer["HttpOperationType"]);
                // The users table still has rows, so the DELETE did not run.
                Assert.NotEqual(0L, Convert.ToInt64(TestDb.Scalar(Name, "SELECT COUNT(*) FROM users")));
                // Waits for the third log entry, one per request.
                AdminProgram.Pump(() => Find<ListBox>(screen, "list_Log").Items.Count == 3, 2000);
                // The newest entry comes first: the refused DELETE.
                Assert.Contains("DELETE -> UNREG", (string)Find<ListBox>(screen, "list_Log").Items[0]);
                // The log tells what the data holds, though the device sent no version.
                Assert.Contains("AND_EXPORT -> RESPONSE هناك بيانات قادمة من تطبيق  ( السندات )", (string)Find<ListBox>(screen, "list_Log").Items[1]);
            }
            finally
            {
                // screen.Parent is the link server's tab page; selecting it first makes the close
                // below act on that tab.
                AdminProgram.Home.tabControl1.SelectedTab = (TabPage)screen.Parent;
                AdminProgram.Home.TabClose(false);
                // Removes the kept device data.
                Directory.Delete(Path.Combine(program.Dir, "UserFiles", "CommingData"), true);
            }
        }

        [Fact]
        public void TheProgramLinksToTheRelayAndAnswersItsMessages()
        {
            // The relay listens on a free port.
            int port = Folder.FreePort();
            // The relay is disposed when the test ends.
            using (var relay = new Stubs.Relay.Relay(port))
            {
                // The screen that links the program to a relay over WebSocket.
                Control screen = AdminProgram.Open("ClientHttpServer");
                Find<TextBox>(screen, "txt_Server").Text = $"ws://127.0.0.1:{port}/";
                // Connects to the relay address typed into txt_Server.
                Save(screen, "btn_Connect");
                // Waits up to 10 s for the program's registration to reach the relay.
                AdminProgram.Pump(() => relay.Registration != null, 10000);
                // The program registers under the default customer id.
                Assert.Equal("10001", (string)JObject.Parse(relay.Registration)["CustomerId"]);
                // Connecting also stored the address as option HTTP-Web-Server.
                Assert.Equal($"ws://127.0.0.1:{port}/", SystemOptions.GetVal("HTTP-Web-Server"));
                // Forward passes a request through the relay and returns the program's answer. An
                // INSERT's Data is the new row's id, which the query below uses.
                JObject answer = JObject.Parse(relay.Forward(Json(new HttpHolderJson { HttpOperationType = "INSERT", Data = "INSERT INTO sms (SMSTitle, SMSText) VALUES ('Relay', 'By the relay')" })));
                Assert.Equal(2, (int)answer["HttpOperationType"]);
                // The new row's id comes from the answer's Data.
                Assert.Equal("By the relay", TestDb.Scalar(Name, "SELECT SMSText FROM sms WHERE Id = " + (string)answer["Data"]));
                // The state label may change after the click returns, so it is pumped for.
                AdminProgram.Pump(() => Find<Label>(screen, "lbl_State").Text == "متصل", 3000);
                Assert.Equal("متصل", Find<Label>(screen, "lbl_State").Text);
                // The log also changes after the click returns.
                AdminProgram.Pump(() => Find<ListBox>(screen, "list_Log").Items.Cast<string>().Any(l => l.Contains("INSERT")), 3000);
                Assert.Contains(Find<ListBox>(screen, "list_Log").Items.Cast<string>(), l => l.Contains("INSERT"));

                // Closed, the link stays closed.
                Save(screen, "btn_Close");
                // Pump with no condition runs the message loop for 3 s, long enough for a
                // reconnect to show if the link reopened.
                AdminProgram.Pump(null, 3000);
                // The state label shows that the link is closed.
                Assert.Equal("غير متصل", Find<Label>(screen, "lbl_State").Text);
                AdminProgram.Home.TabClose(false);
            }
        }

        [Fact]
        public void ALinkThatCannotReachTheRelayDialsItAgainWaitingLongerEachTime()
        {
            // Nothing listens on this port yet.
            int port = Folder.FreePort();
            // Stored as HTTP-Web-Server and reloaded.
            TestDb.Exec(Name, $"UPDATE systemoptions SET OptionVal = 'ws://127.0.0.1:{port}/' WHERE OptionDesc = 'HTTP-Web-Server';");
            SystemOptions.loadOptions();
            // The client's log is named by today's date in DateOnlyFormat, under a path relative
            // to the working directory.
            string log = Path.Combine("UserFiles", "Logs", "ClientHttpServer " + DateTime.Now.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat) + ".txt");
            // Lines already in today's log are skipped, so only this test's attempts are checked.
            int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            // Rereads the file on each call, from the first new line.
            Func<string[]> lines = () => File.ReadAllLines(log).Skip(before).ToArray();

            // The relay is not there yet: each attempt that fails is told, and the next waits longer.
            global::ClientHttpServer.Classes.ClientAsyncHttpServer.ConnectAsync($"ws://127.0.0.1:{port}/").Wait();
            // Waits until attempt 2 is scheduled with a 4 s delay; failed is taken at that point,
            // before the relay exists.
            AdminProgram.Pump(() => lines().Any(l => l.Contains("Reconnect attempt #2 in 4s")), 10000);
            string[] failed = lines();
            // Opening the relay on the port lets attempt 2 succeed.
            using (var relay = new Stubs.Relay.Relay(port))
            {
                // Waits for the program's registration.
                AdminProgram.Pump(() => relay.Registration != null, 10000);
                // Stops the link so it does not outlive the test.
                global::ClientHttpServer.Classes.ClientAsyncHttpServer.CloseAsync().Wait();
                Assert.Contains(failed, l => l.Contains("Reconnect attempt #1 failed"));
                Assert.Contains(failed, l => l.Contains("Reconnect attempt #2 in 4s"));
                // Before the relay existed, no attempt had succeeded.
                Assert.DoesNotContain(failed, l => l.Contains("Reconnected successfully"));
                Assert.NotNull(relay.Registration);
                // The success is logged against the attempt that reached the relay.
                Assert.Contains(lines(), l => l.Contains("Reconnected successfully on attempt #2"));
            }
        }

        [Fact]
        public void TheStartLinksThePhonesThroughTheWebAsTheServerId()
        {
            // Each run gets a free port.
            int port = Folder.FreePort();
            using (var relay = new Stubs.Relay.Relay(port))
            {
                // An empty WebBased.txt in ConfigFiles makes the start create WebBasedAnd.
                File.WriteAllText(Path.Combine(program.Dir, "ConfigFiles", "WebBased.txt"), "");
                // Server-ID 777 becomes the id the link registers under, in place of 10001.
                TestDb.Exec(Name, $"UPDATE systemoptions SET OptionVal = 'ws://127.0.0.1:{port}/' WHERE OptionDesc = 'HTTP-Web-Server';" +
                    "UPDATE systemoptions SET OptionVal = '777' WHERE OptionDesc = 'Server-ID';");
                // The finally block undoes the marker file, the link and the option.
                try
                {
                    // Reconnects with the start's settings, which runs the start's setup again.
                    MySQLClass.ConnectNewDB(SelveLor.Welcome.StartForm.ReadSettings());
                    // The start's setup created the web link.
                    Assert.NotNull(SelveLor.Welcome.StartForm.myMain.WebBasedAnd);
                    // It dials once a user has logged in.
                    AdminProgram.Pump(null, 2500);
                    Assert.Null(relay.Registration);
                    AdminProgram.LogIn();
                    // After the login, the link dials the relay.
                    AdminProgram.Pump(() => relay.Registration != null, 10000);
                    // The link registers under the stored Server-ID.
                    Assert.Equal("777", (string)JObject.Parse(relay.Registration)["CustomerId"]);
                    // A query forwarded under id 777 is answered.
                    JObject answer = JObject.Parse(relay.Forward(Json(new HttpHolderJson { CustomerId = "777", HttpOperationType = "SELECT", Data = "SELECT OptionVal FROM systemoptions WHERE OptionDesc = 'Server-ID'" })));
                    Assert.Equal("777", (string)JArray.Parse((string)answer["Data"])[0]["OptionVal"]);
                }
                finally
                {
                    // Removes the marker file, closes and drops the link, and empties Server-ID,
                    // so later tests start without it.
                    File.Delete(Path.Combine(program.Dir, "ConfigFiles", "WebBased.txt"));
                    SelveLor.Welcome.StartForm.myMain.WebBasedAnd?.CloseConnection();
                    SelveLor.Welcome.StartForm.myMain.WebBasedAnd = null;
                    TestDb.Exec(Name, "UPDATE systemoptions SET OptionVal = '' WHERE OptionDesc = 'Server-ID';");
                    SystemOptions.loadOptions();
                }
            }
        }
        [Fact]
        public void TheFilesHostKeepsAFileSentToItAndItsWebServerGivesItBackUntilItIsDeleted()
        {
            // An item whose picture is sent below.
            TestDb.Exec(Name, "INSERT INTO items (ItemId, ItemString, ItemParent) VALUES (9911, 'مصباح', 0);");
            // Runs with the files host set up by WithFilesHost.
            WithFilesHost(() =>
            {
                // A 4 × 4 picture with one red pixel at (1, 1).
                using (var picture = new System.Drawing.Bitmap(4, 4))
                {
                    // An item's picture, sent as its card sends it, is shown by the full search with pictures.
                    picture.SetPixel(1, 1, System.Drawing.Color.Red);
                    // Sends the picture's bytes to the item's path; true means the host took them.
                    Assert.True(SelveLor.Welcome.Globals.FunctionsClass.SendFile(SelveLor.Welcome.Globals.FunctionsClass.imageToByteArray(picture), "UserFiles/Items/9911_0.png"));
                    // The full search with pictures.
                    Control screen = AdminProgram.Open("FullSearchImage");
                    Find<TextBox>(screen, "txt_Search").Text = "مصباح";
                    // Each call searches again and returns the first row's Image cell as a Bitmap,
                    // or null when there is none.
                    System.Drawing.Bitmap Shown()
                    {
                        Save(screen, "btn_Search");
                        return ((System.Data.DataTable)Find<DataGridView>(screen, "dgv").DataSource).Rows[0]["Image"] as System.Drawing.Bitmap;
                    }
                    // Waits up to 5 s until the search shows a picture.
                    AdminProgram.Pump(() => Shown() != null, 5000);
                    // The red pixel at (1, 1) comes back unchanged.
                    Assert.Equal(System.Drawing.Color.Red.ToArgb(), Shown().GetPixel(1, 1).ToArgb());
                    // Deleted, as the card deletes a picture taken off, it is gone.
                    SelveLor.Welcome.Globals.FunctionsClass.DeleteFilesOrDir("File|UserFiles/Items/9911_0.png");
                    // Waits until the search shows no picture.
                    AdminProgram.Pump(() => Shown() == null, 5000);
                    Assert.Null(Shown());
                    // A row without a picture is shown without one (Mono's image cell could not take the row's DBNull).
                    Assert.Null(Find<DataGridView>(screen, "dgv").Rows[0].Cells["Image"].FormattedValue);
                    AdminProgram.Home.TabClose(false);
                }
            });
            // Removes the item after the files host is closed.
            TestDb.Exec(Name, "DELETE FROM items WHERE ItemId = 9911;");
        }

        // The program on the files host (the database's: this machine) on free ports keeps the files sent to it once a user
        // has logged in (first it tells that the web server of its Windows install is not there: the stand-in on UserFiles is).
        void WithFilesHost(Action work)
        {
            // Free ports for the upload service and the http server. They are stored as options
            // Upload-Port and Http-Port before the reconnect, so the program started by
            // ConnectNewDB uses them.
            int upload = Folder.FreePort(), http = Folder.FreePort();
            TestDb.Exec(Name, $"UPDATE systemoptions SET OptionVal = '{upload}' WHERE OptionDesc = 'Upload-Port';" +
                $"UPDATE systemoptions SET OptionVal = '{http}' WHERE OptionDesc = 'Http-Port';");
            try
            {
                // Reconnects so the start reads the new ports.
                MySQLClass.ConnectNewDB(SelveLor.Welcome.StartForm.ReadSettings());
                // Logs in while answering the start's dialogs.
                Screens.Answering(AdminProgram.LogIn);
                // A helper server on the http port serves program.Dir/UserFiles, where the sent
                // files are kept, so the screens can read them back over http.
                using (new HelperServers.Server(http, Directory.CreateDirectory(Path.Combine(program.Dir, "UserFiles")).FullName))
                    work();
            }
            finally
            {
                // Both ports go back to '0' and the options are reloaded, even when work fails.
                TestDb.Exec(Name, "UPDATE systemoptions SET OptionVal = '0' WHERE OptionDesc IN ('Upload-Port', 'Http-Port');");
                SystemOptions.loadOptions();
            }
        }

        [Fact]
        public void AVouchersPictureTakenOffIsGoneFromTheFilesHost()
        {
            // Runs with the files host set up by WithFilesHost.
            WithFilesHost(() =>
            {
                // A customer account for the receipt.
                string customer = CoreDatabase.NewAccount("6", "زبون الصور");
                // A receipt with two pictures is saved; the second is taken off and the receipt saved again.
                Control screen = AdminProgram.Open("MoneyIn");
                // Fills the receipt: customer, box account 1001 and a cash value of 10.
                Find<Label>(screen, "lbl_AccountID").Text = customer;
                Find<TextBox>(screen, "txt_AccountString").Text = "زبون الصور";
                Find<Label>(screen, "lblBox1").Text = "1001";
                Find<TextBox>(screen, "txt_CashValue").Text = "10";
                // Two pictures are written as files and added one by one.
                foreach (string name in new[] { "a.png", "b.png" })
                {
                    // A blank 4 × 4 picture saved as a file.
                    using (var picture = new System.Drawing.Bitmap(4, 4)) picture.Save(Path.Combine(program.Dir, name));
                    AdminProgram.ChoosingFile(Path.Combine(program.Dir, name), () => Save(screen, "btn_AddImage"));
                }
                // Saving the receipt sends its pictures to the host.
                Save(screen);
                // The receipt just saved has the highest MoneyId.
                string id = TestDb.Scalar(Name, "SELECT MAX(MoneyId) FROM money").ToString();
                // A voucher's pictures are kept under UserFiles/InOut plus DirPrefix as id_n.png,
                // counting from 0, so the second is id_1.png.
                string second = Path.Combine(program.Dir, "UserFiles", "InOut" + SelveLor.Global.Vars.DirPrefix, id + "_1.png");
                // The upload finishes after the save returns, so the test waits for the file.
                AdminProgram.Pump(() => File.Exists(second), 5000);
                Assert.True(File.Exists(second));
                // Selects the second picture.
                Find<ListView>(screen, "lvImages").Items[1].Selected = true;
                // Takes the selected picture off the receipt.
                Save(screen, "btnDeleteSelectedImage");
                Save(screen);
                // The second save deletes it from the host; the wait ends once the file is gone.
                AdminProgram.Pump(() => !File.Exists(second), 5000);
                AdminProgram.Home.TabClose(false);
                // Opened again, it shows the one picture left.
                screen = AdminProgram.Open("MoneyIn" + id);
                // The receipt was saved with one picture left.
                Assert.Equal(1, Find<ListView>(screen, "lvImages").Items.Count);
                AdminProgram.Home.TabClose(false);
            });
        }

        [Fact]
        public void TheWebsitesItemsAreKeptAndSentWithTheirPrices()
        {
            // Two items, and a sell price of 35 for 9101 in price list 1.
            CoreDatabase.NewItem("9101", "قميص");
            CoreDatabase.NewItem("9102", "بنطال");
            TestDb.Exec(Name, "INSERT INTO itemsprices (PriceListId, ItemId, SellPrice, BuyPrice, ItemUnit, Equation) VALUES (1, '9101', 35, 20, 'حبة', '');");
            // prefix.txt names the file the export writes: shop.WebItems.json under websync on the
            // helper server.
            File.WriteAllText(Path.Combine(program.Dir, "ConfigFiles", "prefix.txt"), "shop");
            Control screen = AdminProgram.Open("ExportToWeb");
            // Without an item nothing is added.
            Save(screen, "btn_Add");
            foreach (var item in new[] { ("9101", "Cotton shirt"), ("9102", "Jeans") })
            {
                // txt_Item is given any text; the id in lbl_ItemId and the value are what is
                // stored.
                Find<TextBox>(screen, "txt_Item").Text = "x";
                Find<Label>(screen, "lbl_ItemId").Text = item.Item1;
                Find<TextBox>(screen, "txt_Value").Text = item.Item2;
                Save(screen, "btn_Add");
            }
            // Both items are kept with their values in itemsweb.
            Assert.Equal("9101:Cotton shirt,9102:Jeans", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(CONCAT(theItemId, ':', Value) ORDER BY theItemId) FROM itemsweb"));
            var dgv = Find<DataGridView>(screen, "dgv");
            // Only the second row is selected before the delete.
            dgv.ClearSelection();
            dgv.Rows[1].Selected = true;
            Save(screen, "btn_Delete");
            // Only 9101 is left.
            Assert.Equal("9101", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(theItemId) FROM itemsweb"));

            // Exports the items to the web.
            Save(screen, "btn_Export");
            // Sent also deletes the file for the next test.
            JObject sent = (JObject)program.Sent("websync/shop.WebItems.json").Single();
            // The one item left goes out with its sell price 35 from the price list, a quantity of
            // 0, its name from items and its value.
            Assert.Equal(new[] { "9101", "قميص", "35", "0", "Cotton shirt" }, new[] { "ItemId", "ItemString", "SellPrice", "Quantity", "Value" }.Select(f => sent[f].ToString()));
            // Removes the prefix file.
            File.Delete(Path.Combine(program.Dir, "ConfigFiles", "prefix.txt"));
            AdminProgram.Home.TabClose(false);
        }
        [Fact]
        public void AClientCopyTakesTheServersAccountsAndItemsAndSendsItsVouchersThroughTheWeb()
        {
            // The server copy's side of the link: the service beside its own database, registered with the relay.
            using (var server = new ServiceFixture())
            {
                // The server copy's own database.
                string serverDb = ServiceFixture.Database;
                // An account and an item that exist only on the server.
                TestDb.Exec(serverDb, "INSERT INTO accounts (AccountId, ParentId, AccountString, AccountType) VALUES ('6500', '6', 'زبون السيرفر', 1);" +
                    "INSERT INTO items (ItemId, ItemString, ItemType) VALUES ('7700', 'صنف السيرفر', 'a_store');");
                // The client uses the relay address that the server copy's database holds, and
                // C#-ID-Sync-Web names the server copy by its registration id.
                SystemOptions.StoreOneOption("HTTP-Web-Server", (string)TestDb.Scalar(serverDb, "SELECT OptionVal FROM systemoptions WHERE OptionDesc = 'HTTP-Web-Server'"));
                SystemOptions.StoreOneOption("C#-ID-Sync-Web", server.Registration.CustomerId);
                Control screen = AdminProgram.Open("ClientImport");
                // Importing answers each message box with Ok.
                AdminProgram.AnsweringOk(() => Save(screen, "btn_Import"));
                // The server's account arrived.
                Assert.Equal("زبون السيرفر", TestDb.Scalar(Name, "SELECT AccountString FROM accounts WHERE AccountId = '6500'"));
                // After the import the client's items match the server's, and so does its account
                // count.
                Assert.Equal(TestDb.Scalar(serverDb, "SELECT GROUP_CONCAT(ItemString ORDER BY ItemId) FROM items"), TestDb.Scalar(Name, "SELECT GROUP_CONCAT(ItemString ORDER BY ItemId) FROM items"));
                Assert.Equal(TestDb.Scalar(serverDb, "SELECT COUNT(*) FROM accounts"), TestDb.Scalar(Name, "SELECT COUNT(*) FROM accounts"));

                // A voucher from 1001 to the server's account 6500.
                var voucher = CoreDatabase.Voucher(DateTime.Today, CoreDatabase.Line("1001", 75, 0), CoreDatabase.Line("6500", 0, 75));
                // The other tests' vouchers count as sent; this one is named apart.
                TestDb.Exec(Name, $"UPDATE money SET MonayHand = '$$$' WHERE MoneyId <> {voucher.MoneyId}; UPDATE money SET MoneyString = 'سند الفرع' WHERE MoneyId = {voucher.MoneyId};");
                // The marked, named voucher's details in db as account:pos/neg in detail order;
                // null when there is none.
                string Sent(string db) => TestDb.Scalar(db, "SELECT GROUP_CONCAT(CONCAT(d.theAccountId, ':', d.MoneyPos, '/', d.MoneyNeg) ORDER BY d.DetId) FROM money AS m " +
                    "JOIN moneydet AS d ON d.MoneyId = m.MoneyId WHERE m.MonayHand = '$$$' AND m.MoneyString = 'سند الفرع'") as string;
                // The server has its own voucher under the same id: this one takes a new id there.
                TestDb.Exec(serverDb, $"INSERT INTO money (MoneyId, MoneyString, MonayHand) VALUES ({voucher.MoneyId}, 'سند السيرفر', ''); INSERT INTO moneydet (MoneyId, DetId, theAccountId, MoneyPos, MoneyNeg) VALUES ({voucher.MoneyId}, 1, '6500', 5, 0);");
                // Another server's id is refused: nothing goes, nothing is marked.
                SystemOptions.StoreOneOption("C#-ID-Sync-Web", "99999");
                AdminProgram.AnsweringOk(() => Save(screen, "btn_Export"));
                // Null: the refused export left the client's voucher unmarked.
                Assert.Null(Sent(Name));
                SystemOptions.StoreOneOption("C#-ID-Sync-Web", server.Registration.CustomerId);
                // Export(true) runs on a new ClientImportForm instead of through the screen's
                // button.
                AdminProgram.AnsweringOk(() => new SelveLor.Home.ClientImportForm().Export(true));
                // The server received the details under the voucher's name.
                Assert.Equal("1001:75/0,6500:0/75", Sent(serverDb));
                // The client's voucher is now marked as sent.
                Assert.Equal("1001:75/0,6500:0/75", Sent(Name));
                // Sent once only.
                AdminProgram.AnsweringOk(() => Save(screen, "btn_Export"));
                // A second export adds nothing: the server holds two vouchers in all.
                Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar(serverDb, "SELECT COUNT(*) FROM money")));
                // The server's own voucher at the shared id keeps its one detail.
                Assert.Equal("6500:5/0", TestDb.Scalar(serverDb, $"SELECT GROUP_CONCAT(CONCAT(theAccountId, ':', MoneyPos, '/', MoneyNeg)) FROM moneydet WHERE MoneyId = {voucher.MoneyId}"));
                AdminProgram.Home.TabClose(false);
            }
        }
        [Fact]
        public void ASalesmansExportedInvoicesAndVouchersAreTakenOnceWithTheReturnsInTheirStore()
        {
            // A customer and an item for the salesman's invoices.
            string customer = CoreDatabase.NewAccount("6", "زبون المندوب");
            CoreDatabase.NewItem("8801", "عصير");
            // Builds one detail line of item 8801 at a price of 2 in store 1, for the given
            // invoice and quantity.
            var det = new Func<long, int, SelveLor.Classes.InvoicesDet>((invoice, qnt) => new SelveLor.Classes.InvoicesDet { theInvoiceId = invoice, DetId = 1, theItemId = "8801", Quantity = qnt, Price = 2, StoreId = 1 });
            // The salesman's export: a sale of 10 (invoice 50), a return of 3 (invoice 51) and a
            // receipt of 14 (voucher 9).
            var export = new SelveLor.Connections.ItqanServer.ClassesHolder
            {
                cInvoice = new SelveLor.Connections.ItqanServer.CInvoice
                {
                    listinvoice = new[] { ("Sell", 50L), ("ReturnSell", 51L) }.Select(i => new SelveLor.Classes.Invoices { InvoiceId = i.Item2, invoiceType = i.Item1, theAccountId = customer, InvoiceDate = DateTime.Today, GetDate = DateTime.Today }).ToList(),
                    listinvoicesdets = new System.Collections.Generic.List<SelveLor.Classes.InvoicesDet> { det(50, 10), det(51, 3) }
                },
                cMoney = new SelveLor.Connections.ItqanServer.CMoney
                {
                    listMoney = new System.Collections.Generic.List<SelveLor.Classes.Money> { new SelveLor.Classes.Money { MoneyId = 9, MoneyType = "MoneyIn", MoneyString = "قبض المندوب", MoneyDate = DateTime.Today, isActive = 'Y' } },
                    listMoneyDet = new System.Collections.Generic.List<SelveLor.Classes.MoneyDet> { CoreDatabase.Line("1001", 14, 0), CoreDatabase.Line(customer, 0, 14) }
                }
            };
            // The voucher's details take its id 9.
            export.cMoney.listMoneyDet.ForEach(d => d.MoneyId = 9);
            // Turns on the salesman import and sends returns to store 2.
            SystemOptions.StoreOneOption("Sales-Man-Import", "Y");
            SystemOptions.StoreOneOption("Sales-Man-ReturnSell-StoreId", "2");
            // The finally block turns the import off again.
            try
            {
                Control admin = AdminProgram.Open("adminpanel");
                // "ExportSalesMan" before the JSON opens the data view with a save button.
                Answering(() => Find<Button>(admin, "B36").PerformClick(), "ExportSalesMan" + Newtonsoft.Json.JsonConvert.SerializeObject(export));
                // Waits up to 5 s for the view's save button.
                AdminProgram.Pump(() => AdminProgram.Screen.Controls.Find("btn_Save", true).Any(), 5000);
                Control screen = AdminProgram.Screen;
                // The invoices have their own tab.
                Assert.Contains("cInvoice.listinvoice (2)", Find<TabControl>(screen, "tabs").TabPages.Cast<TabPage>().Select(t => t.Text));
                // Saved twice: the rows below appear once, so the second save adds nothing.
                Save(screen);
                Save(screen);
                // The sale keeps store 1, and the return goes to store 2 as the option says.
                Assert.Equal("Sell:1:10,ReturnSell:2:3", TestDb.Scalar(Name, "SELECT GROUP_CONCAT(CONCAT(i.invoiceType, ':', d.StoreId, ':', ROUND(d.Quantity)) ORDER BY i.InvoiceId) " +
                    $"FROM invoices AS i JOIN invoicesdet AS d ON d.theInvoiceId = i.InvoiceId WHERE i.theAccountId = '{customer}'"));
                // The receipt of 14 from the customer gives a total of -14.
                Assert.Equal(-14.0, SelveLor.Classes.Accounts.TotalMoney(customer));
                // Two closes: the data view and the admin panel.
                AdminProgram.Home.TabClose(false);
                AdminProgram.Home.TabClose(false);
            }
            finally
            {
                // Turns the salesman import off again.
                SystemOptions.StoreOneOption("Sales-Man-Import", "N");
            }
        }
    }

    // A second copy of the program in an AppDomain of its own (its own statics, as in its own process): its user,
    // the salesman (user 2), and its database's host; it joins the chat as its home does.
    public class ChatCopy : MarshalByRefObject
    {
        /// <summary>
        /// The copy's connection to the chat server.
        /// </summary>
        SelveLor.Connections.ChatNew.ClientClass client;
        /// <summary>
        /// The copy's own listener; it is null when the connection failed.
        /// </summary>
        SelveLor.Connections.ChatNew.ClientAsServer listener;

        /// <summary>
        /// Returns the listener's port, or 0 when the copy could not connect.
        /// </summary>
        public int Join(string host, int serverPort, int clientPort)
        {
            // Sets this domain's database host, the name by which the copy reaches the chat
            // server.
            GlobalVars.theDBHost = host;
            // The copy's user: user 2.
            SelveLor.Global.UserParameter.CurrentUser = new SelveLor.Classes.Users { UserId = 2, UserString = "مندوب" };
            // Connects to the chat server on serverPort; only then is a listener opened.
            client = new SelveLor.Connections.ChatNew.ClientClass(null, null, null, serverPort);
            if (client.ConnectToServer())
                listener = new SelveLor.Connections.ChatNew.ClientAsServer(clientPort);
            // Waits up to 100 × 50 ms, that is 5 s, for the member list to reach two.
            for (int i = 0; i < 100 && SelveLor.Connections.ChatNew.ChatManagerNew.Members.Count < 2; i++) System.Threading.Thread.Sleep(50);
            // A listener that is open reports its port.
            return listener?.Port ?? 0;
        }

        /// <summary>
        /// The names of the members as this copy sees them.
        /// </summary>
        public string[] Members() => SelveLor.Connections.ChatNew.ChatManagerNew.Members.Select(m => m.Name).ToArray();

        /// <summary>
        /// Single throws unless exactly one member has that user id.
        /// </summary>
        public string Send(int userId, string text) => SelveLor.Connections.ChatNew.ChatManagerNew.Send(SelveLor.Connections.ChatNew.ChatManagerNew.Members.Single(m => m.UserId == userId), text);

        /// <summary>
        /// This copy's conversation lines with that user.
        /// </summary>
        public string[] Lines(int userId) => SelveLor.Connections.ChatNew.ChatManagerNew.Lines(userId);

        /// <summary>
        /// Closes the listener before the client connection; it expects Join to have opened both.
        /// </summary>
        public void Leave()
        {
            listener.Close();
            client.Close();
        }
    }
}
