using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Home;
using Xunit;

namespace Enterprise.Tests
{
    // The admin and system screens, opened from the main window of the program that AdminProgram starts.
    [Collection("SelveLor database")]
    public class AdminScreensTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// The database name that AdminProgram prepared. The log tests query a second database
        /// whose name is this one with "Log" appended.
        /// </summary>
        static readonly string Name = AdminProgram.Name;
        /// <summary>
        /// The class fixture, built once by xUnit and shared by every test here. Only its Dir is
        /// read, as the folder in which the tests write their backups and local files.
        /// </summary>
        readonly AdminProgram program;
        public AdminScreensTests(AdminProgram program) { this.program = program; }
        /// <summary>
        /// The single main window that all tests drive. Its tab 0 is the home page with the tiles
        /// and the search box.
        /// </summary>
        static MainForm Main => AdminProgram.Home;

        /// <summary>
        /// Finds a control by name anywhere under the parent by delegating to AdminProgram.Find.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control => AdminProgram.Find<T>(parent, name);

        // Closes the selected tab, as its back button does, and lets the main window remove it.
        static void Close()
        {
            // TabClose acts on whichever tab is selected, so a test must still have its own screen
            // selected when it calls Close, or it closes another tab.
            Main.TabClose(false);
            AdminProgram.Pump(null, 100);
        }

        static void Exec(string sql)
        {
            // Every statement gets a fresh connection that is disposed right after, so no
            // transaction or session setting carries over between calls.
            using (var con = TestDb.Open(Name)) TestDb.Exec(con, sql);
        }

        /// <summary>
        /// Convert.ToString turns both null and DBNull into an empty string, so a GROUP_CONCAT over
        /// no rows reads as "" in the assertions below.
        /// </summary>
        static string Scalar(string sql) => Convert.ToString(TestDb.Scalar(Name, sql));

        /// <summary>
        /// Places two tiles on the administrator's page 0 with the tile editor, deletes one of them
        /// and checks the styling and myforms rows written. Then it opens the remaining tile's
        /// screen.
        /// </summary>
        [Fact]
        public void TheTileEditorPutsTilesOnTheHomePageAndTakesOneOff()
        {
            // Tab 0 is the home page; the tiles and the editor panel live in its PP panel.
            Main.tabControl1.SelectedIndex = 0;
            Panel home = Main.home.PP;
            // SingleOrDefault returns null for a cell that a wider tile covers, as checked further
            // down. It would throw if two controls claimed the same cell.
            Control Cell(int x, int y) => home.Controls.Cast<Control>().SingleOrDefault(c => c.Tag is Styling s && s.x == x && s.y == y);
            // The start page's tile of the default style gives the administrator its ten tiles (page 0).
            Control start = home.Controls.Cast<Control>().FirstOrDefault(c => c.Tag is Styling s && s.FORM == "StyleDefault");
            // When no start tile is shown, the administrator's tiles are taken to be already
            // present, and the step is skipped.
            if (start != null)
            {
                // Controls[0] is the tile's clickable part. Opening the style page applies the
                // style, which then returns to the home page, so the Close and the reselection of
                // tab 0 tidy up whatever tab remains.
                Screens.Click(start.Controls[0]);
                Close();
                Main.tabControl1.SelectedIndex = 0;
            }
            // P05 toggles the tile editor: this click shows it, and the second click further down
            // hides it.
            Screens.Click(Find<Control>(Main, "P05"));
            Panel editor = Find<Panel>(home, "PImages");
            Assert.True(editor.Visible);
            // A letter typed while the editor is open goes to its fields, not to the home page's search.
            typeof(MainForm).GetMethod("MainForm_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Main, new object[] { null, new KeyEventArgs(Keys.Q) });
            // The search box sits in a panel that a typed letter would otherwise show; that panel
            // must stay hidden while the editor is open.
            Assert.False(Find<TextBox>(home, "tbSearch").Parent.Visible);
            ComboBox forms = Find<ComboBox>(editor, "cmb_Form");
            // The screens to choose from: those of the home tiles.
            forms.SelectedItem = forms.Items.Cast<MyForms>().Single(f => f.FormString == "MoneyIn");
            // With a screen chosen and the editor open, clicking an empty cell places a tile
            // there. The tile takes the chosen screen's name as its caption, size 1 and the
            // editor's starting colour.
            Screens.Click(Cell(7, 1));
            // A tile of the colour that the editor starts with shows on either of the home page's backgrounds.
            Assert.DoesNotContain(Cell(7, 1).BackColor, new[] { SelveLor.Style.ControlsStyle.getColor(0), SelveLor.Style.ControlsStyle.MyColors[0] });
            // clr3 picks colour 3 for the next tile, which the stored row shows below.
            Screens.Click(Find<Label>(editor, "clr3"));
            // Setting Text rather than SelectedItem also selects the screen, since the combo
            // matches the typed name.
            forms.Text = "QueryExecution";
            Find<TextBox>(editor, "txt_Caption").Text = "Queries";
            // Size "2" makes a wide tile that takes two cells, (1,3) and (2,3).
            Find<ComboBox>(editor, "cmb_Size").SelectedItem = "2";
            Screens.Click(Cell(1, 3));

            // Worked example of the stored rows, ordered by y: (7,1) holds MoneyIn, captioned with
            // its own name, size 1, the starting colour 2; (1,3) holds QueryExecution captioned
            // Queries, size 2, colour 3.
            Assert.Equal("7,1:MoneyIn:MoneyIn:1:2;1,3:QueryExecution:Queries:2:3", Scalar("SELECT GROUP_CONCAT(CONCAT(x, ',', y, ':', FORM, ':', styleString, ':', Size, ':', Color) " +
                "ORDER BY y SEPARATOR ';') FROM styling WHERE StyleId = 'admin' AND Page = 0 AND (x, y) IN ((7, 1), (1, 3))"));
            // The caption typed in the editor is also written to the screen's Formtext in myforms,
            // not only to the tile.
            Assert.Equal("Queries", Scalar("SELECT Formtext FROM myforms WHERE FormString = 'QueryExecution'"));
            // The wide tile covers the cell beside it.
            Assert.Null(Cell(2, 3));

            // A click on a tile selects it for deleting.
            Screens.Click(Cell(7, 1));
            Screens.Click(Find<Control>(editor, "btn_Delete"));
            // The styling row is gone, but the cell keeps a control whose Styling tag has an empty
            // FORM, so the grid keeps its empty placeholder there.
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM styling WHERE StyleId = 'admin' AND Page = 0 AND x = 7 AND y = 1"));
            Assert.Equal("", ((Styling)Cell(7, 1).Tag).FORM);

            // With no screen chosen an empty cell takes no tile.
            forms.Text = "";
            // forms.Text is empty, so this click on the empty cell must leave no row.
            Screens.Click(Cell(7, 1));
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM styling WHERE StyleId = 'admin' AND Page = 0 AND x = 7 AND y = 1"));

            // Once the editor is closed, the new tile opens its screen.
            Screens.Click(Find<Control>(Main, "P05"));
            Assert.False(editor.Visible);
            int tabs = Main.tabControl1.TabCount;
            // Opening the tile adds exactly one tab, captioned with the tile's caption rather than
            // the screen's name, and selects it.
            Screens.Click(Cell(1, 3).Controls[0]);
            Assert.Equal(tabs + 1, Main.tabControl1.TabCount);
            Assert.Equal("Queries", Main.tabControl1.SelectedTab.Text);
            Close();
        }
    
        // A style chosen on the start page (its tile opens "StyleDefault" in a new tab) gives the home page
        // its tiles and goes back to it: no empty tab stays, on which any key closed the program.
        [Fact]
        public void AStyleChosenOnTheStartPageGivesTheHomePageItsTiles()
        {
            // Opens the style page in a new tab the way its tile does; the Arabic text is the
            // tab's caption.
            Main.tabControl1.SelectedIndex = 0;
            int tabs = Main.tabControl1.TabCount;
            Main.TabMethod("new", "StyleDefault", "البرنامج العام");
            // Gives the main window 300 ms to apply the style, close the style's tab and return to
            // the home page before the counts are read.
            AdminProgram.Pump(null, 300);
            // The tab count is unchanged, so the style's tab was removed and not left empty, and
            // tab 0 is selected again.
            Assert.Equal(tabs, Main.tabControl1.TabCount);
            Assert.Equal(0, Main.tabControl1.SelectedIndex);
            // AccountsTree on page 0 is one of the tiles that the chosen style writes for the
            // administrator.
            Assert.Contains(Main.home.PP.Controls.Cast<Control>(), c => c.Tag is Styling s && s.FORM == "AccountsTree" && s.Page == 0);
            // No administrator tile is left on page -1 after the style is applied.
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM styling WHERE StyleId = 'admin' AND Page = -1"));
        }

        // The buttons of the screens, laid out before their tab gives them their size, stay in sight once it
        // does, and the selected row of their lists can be read; so do the tile editor's fields (its screen,
        // caption, icon, size and colours) lie in sight.
        [Fact]
        public void TheScreensButtonsFieldsAndSelectedRowsCanBeReachedAndRead()
        {
            // Each screen is opened through the same path a tile uses. Its layout is then checked
            // after the tab has given it its final size.
            foreach (string name in new[] { "LangAll", "UsersLog", "TextFiles", "TextToSpeech", "Admin_UploadOptions", "Privileges", "BackUpForm", "FullSearch",
                "TablePoliceReport", "PaintForm", "FilesTree", "attachment", "ProductionTemplates", "WordTemplates", "PrivilegesManager", "NotesTypes" })
            {
                Control screen = AdminProgram.Open(name);
                // Only visible custom buttons are checked. Each one's whole rectangle must lie
                // inside the screen's client area, and the failure message names the screen, the
                // button and its bounds.
                foreach (Control button in screen.Controls.OfType<SelveLor.Style.CustomButton>().Where(b => b.Visible))
                    Assert.True(screen.ClientRectangle.Contains(button.Bounds), name + " " + button.Name + " " + button.Bounds);
                // A selection whose back and fore colours are equal would make the selected row's
                // text invisible, so their ARGB values must differ.
                foreach (DataGridView grid in screen.Controls.OfType<DataGridView>())
                    Assert.NotEqual(grid.DefaultCellStyle.SelectionBackColor.ToArgb(), grid.DefaultCellStyle.SelectionForeColor.ToArgb());
                // Each screen is closed before the next opens, so the selected tab is always the
                // one under test.
                Close();
            }
            Main.tabControl1.SelectedIndex = 0;
            Screens.Click(Find<Control>(Main, "P05"));
            Panel editor = Find<Panel>(Main.home.PP, "PImages");
            // These are the editor's field panels: screen, caption, icon, size and colours. Each
            // must fit inside the editor panel's client area.
            foreach (string field in new[] { "cmb_Form", "txt_Caption", "cmb_Icon", "cmb_Size", "P_Colors" })
                Assert.True(editor.ClientRectangle.Contains(Find<Control>(editor, field).Bounds), field);
            // Hides the editor again so later tests find the home page in its normal state.
            Screens.Click(Find<Control>(Main, "P05"));
        }

        /// <summary>
        /// Saves words for Arabic and then for a newly added language. The test checks that empty
        /// words are deleted, that a delete removes a word in every language, and that captions
        /// read the words at once.
        /// </summary>
        [Fact]
        public void TheLanguageSettingsSaveWordsOfTwoLanguagesThatTheCaptionsRead()
        {
            Control screen = AdminProgram.Open("LangAll");
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            // Two words typed in the grid's last row, one after the other, are saved; so is a third, typed after
            // the save, while its row is still being edited.
            Screens.TypeRow(dgv, 0, "Typed1", "مكتوبة");
            // TypeRow fills the grid's last, new row from the given column onward; the second call
            // starts a fresh row after the first.
            Screens.TypeRow(dgv, 0, "Typed2", "ثانية");
            Screens.Click(Find<Control>(screen, "btn_Save"));
            dgv.Focus();
            // The third word is left mid-edit: the cell is in edit mode and no row has been
            // committed when Save is clicked, so the save must commit the pending edit.
            dgv.CurrentCell = dgv.Rows[dgv.Rows.Count - 1].Cells[0];
            dgv.BeginEdit(true);
            dgv.EditingControl.Text = "Typed3";
            // Moves to the "ar" column of the same row before typing, so both of the new row's
            // cells are entered.
            dgv.CurrentCell = dgv.Rows[dgv.CurrentCell.RowIndex].Cells["ar"];
            dgv.BeginEdit(true);
            dgv.EditingControl.Text = "ثالثة";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            // All three words are saved, ordered by WordId: Typed1, Typed2, Typed3, each with its
            // Arabic word.
            Assert.Equal("Typed1:مكتوبة,Typed2:ثانية,Typed3:ثالثة", Scalar("SELECT GROUP_CONCAT(CONCAT(WordId, ':', WordString) ORDER BY WordId) FROM words WHERE WordId LIKE 'Typed%' AND LangId = 'ar'"));

            // btn_NewLang asks for the language's name in a dialog; Answering fills txt_ItemStr
            // with "en" and accepts it. The grid then gains an "en" column.
            Screens.Answering(() => Screens.Click(Find<Control>(screen, "btn_NewLang")), f => Find<TextBox>(f, "txt_ItemStr").Text = "en");
            var table = (DataTable)dgv.DataSource;
            // The sort puts WordId first, because n != "WordId" is false for it and false sorts
            // before true; the other columns follow in alphabetical order. The expected order is
            // therefore WordId, ar, en.
            Assert.Equal(new[] { "WordId", "ar", "en" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).OrderBy(n => n != "WordId").ThenBy(n => n));
            table.Rows.Add("Hello1", "مرحبا", "Hello");
            // Bye1 has an empty English word, so only its Arabic row is written, as the next
            // assertion shows.
            table.Rows.Add("Bye1", "وداعا", "");
            Screens.Click(Find<Control>(screen, "btn_Save"));
            string Words() => Scalar("SELECT GROUP_CONCAT(CONCAT(WordId, ':', LangId, ':', WordString) ORDER BY WordId, LangId) FROM words WHERE WordId IN ('Hello1', 'Bye1')");
            Assert.Equal("Bye1:ar:وداعا,Hello1:ar:مرحبا,Hello1:en:Hello", Words());
            // The captions read the new words at once.
            Assert.Equal("مرحبا", SelveLor.Global.Functions.getLangStr("Hello1"));

            // An emptied word is deleted in its language; "حذف" deletes the selected word in all.
            table = (DataTable)dgv.DataSource;
            // The table is read again after the save so that the edit goes to the table the grid
            // now shows. Setting "en" to empty is meant to delete Hello1's English row only.
            table.Rows.Cast<DataRow>().Single(r => r[0].ToString() == "Hello1")["en"] = "";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            Assert.Equal("Bye1:ar:وداعا,Hello1:ar:مرحبا", Words());
            // Selects a cell in Bye1's row; btn_Delete removes that WordId in every language after
            // its confirmation is answered OK.
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => "Bye1".Equals(r.Cells[0].Value)).Cells[1];
            AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(screen, "btn_Delete")));
            Assert.Equal("Hello1:ar:مرحبا", Words());
            Close();
        }
    
        [Fact]
        public void TheUsersActionsListTheScreensThatAUserOpened()
        {
            // Opening two screens with their own captions writes two entries to the user log. Each
            // is closed at once.
            Main.TabMethod("new", "QueryExecution", "Queries of today");
            Close();
            Main.TabMethod("new", "LangAll", "Words of today");
            Close();
            Control screen = AdminProgram.Open("UsersLog");
            Screens.Click(Find<Control>(screen, "btn_Show"));
            var rows = ((DataTable)Find<DataGridView>(screen, "dgv").DataSource).Rows.Cast<DataRow>().Select(r => r[1].ToString()).ToList();
            // The log may already hold earlier entries, so the list is read from the first of the
            // new captions. UsersLog appears last because opening this screen is itself logged.
            Assert.Equal(new[] { "Queries of today", "Words of today", "UsersLog" }, rows.Skip(rows.IndexOf("Queries of today")));
            // None from tomorrow on.
            Find<DateTimePicker>(screen, "dtp_From").Value = DateTime.Today.AddDays(1);
            Screens.Click(Find<Control>(screen, "btn_Show"));
            Assert.Empty(((DataTable)Find<DataGridView>(screen, "dgv").DataSource).Rows);
            Close();
        }

        /// <summary>
        /// Seeds the log database with two entries for voucher 71, one for voucher 72 and one files
        /// change. It then checks the voucher's own log, the entries the user watches and the
        /// filtered day list.
        /// </summary>
        [Fact]
        public void TheLogOfChangesListsOneVouchersEntriesOrThoseTheUserWatches()
        {
            using (var con = TestDb.Open(Name + "Log"))
            {
                // Entries 901 and 902 are an add and an edit of voucher 71, 903 adds voucher 72,
                // and 904 is a FilesTree edit. The logmonitor row makes user 1 watch entry 903.
                // The amounts 100, 150 and 40 come from the details rows.
                TestDb.Exec(con, "INSERT INTO userslog (Id, UserId, TDate, Action, OPName, LType) VALUES (901, 1, NOW(), 'Add', 'MoneyIn', 'Money'), " +
                    "(902, 1, NOW(), 'Edit', 'MoneyIn', 'Money'), (903, 1, NOW(), 'Add', 'MoneyOut', 'Money'), (904, 1, NOW(), 'Edit', 'FilesTree', 'FilesTree');" +
                    "INSERT INTO moneylog (MoneyId, LogId, MoneyType, MoneyString, TypeCNTR) VALUES (71, 901, 'MoneyIn', 'سند قبض', 1), (71, 902, 'MoneyIn', 'سند قبض', 1), (72, 903, 'MoneyOut', 'سند صرف', 1);" +
                    "INSERT INTO moneydetlog (MoneyId, LogId, DetId, MoneyPos) VALUES (71, 901, 1, 100), (71, 902, 1, 150), (72, 903, 1, 40);" +
                    "INSERT INTO logmonitor VALUES (903, 1);");
            }
            // Reads the grid as id, action caption and amount from columns 0, 4 and 6.
            string Rows(Control s) => string.Join(",", ((DataTable)Find<DataGridView>(s, "dgv").DataSource).Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[4] + ":" + r[6]));
            // The voucher's log button: its own entries, newest first (not the files' changes).
            char sep = SelveLor.Welcome.Globals.GlobalVars.SEP;
            // The tab name carries the log type, the day and the voucher id, separated by SEP,
            // just as the voucher's log button builds it.
            Control one = AdminProgram.Open("UserLog|Money" + sep + DateTime.Today.ToString("yyyy-MM-dd") + sep + "71");
            // Only voucher 71's entries appear, newest first: 902 with 150, then 901 with 100.
            // Entry 903 belongs to voucher 72, and 904 is not a money entry.
            Assert.Equal("902:تعديل:150,901:اضافة:100", Rows(one));
            // Column 1 shows the user's name for UserId 1, not the id.
            Assert.Equal("admin", ((DataTable)Find<DataGridView>(one, "dgv").DataSource).Rows[0][1]);
            Close();
            // The entries that the user watches.
            Control watched = AdminProgram.Open("UserLog|M|");
            // Only entry 903, the one named in logmonitor, is listed.
            Assert.Equal("903:اضافة:40", Rows(watched));
            Close();
            // All the vouchers' edits of the day.
            Control all = AdminProgram.Open("UserLog");
            Find<ComboBox>(all, "cmb_Type").SelectedValue = "Money";
            Find<ComboBox>(all, "cmb_Action").SelectedValue = "Edit";
            Screens.Click(Find<Control>(all, "btn_Show"));
            // Of the money entries only 902 is an edit, so the type and action filters leave just
            // that one.
            Assert.Equal("902:تعديل:150", Rows(all));
            Close();
        }
    
        [Fact]
        public void TheBackUpDumpsTheDatabaseIntoTheBackUpFolderAndKeepsTheNewestCopies()
        {
            // Both folders sit under the fixture's Dir; bin is where the backup looks for
            // mysqldump.exe.
            string folder = Path.Combine(program.Dir, "backups"), bin = Path.Combine(program.Dir, "UserFiles", "MYSQL", "bin");
            // The backup path option is stored with a leading "|" before the folder.
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Path-Backup", "|" + folder);
            // One copy is kept, so a second backup must remove the first.
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("SQLBackupCopies", "1");
            Control screen = AdminProgram.Open("BackUpForm");
            // Without mysqldump the backup says so and writes nothing.
            AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(screen, "btn_BackUp")));
            // The folder may not exist yet, so a missing folder counts as empty.
            Assert.Empty(Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0]);

            Directory.CreateDirectory(bin);
            // A marker row whose text must appear in the dump, proving the dump holds the
            // database's rows.
            Exec($"INSERT INTO words (WordId, LangId, WordString, type) VALUES ('BackUpMark', 'ar', 'x', '')");
            // ln links the system's mysqldump under the name the program looks for, so this step
            // needs a Unix host with mysqldump installed.
            System.Diagnostics.Process.Start("ln", $"-s /usr/bin/mysqldump \"{Path.Combine(bin, "mysqldump.exe")}\"").WaitForExit();
            Screens.Click(Find<Control>(screen, "btn_BackUp"));
            // Waits a little over a second between the two backups so the two copies are taken in
            // different seconds.
            System.Threading.Thread.Sleep(1100);
            Screens.Click(Find<Control>(screen, "btn_BackUp"));
            // Only the newest copy stays (SQLBackupCopies), and it holds the database's rows.
            string file = Directory.GetFiles(folder).Single();
            // The screen's file list shows the same single file that is on disk.
            Assert.Equal(Path.GetFileName(file), Find<ListBox>(screen, "lst_Files").Items.Cast<string>().Single());
            // The copy is a zip archive whose entry is the database name plus ".sql"; it is read
            // through Ionic.Zip.
            using (var zip = Ionic.Zip.ZipFile.Read(file))
            using (var reader = new StreamReader(zip[Name + ".sql"].OpenReader()))
                Assert.Contains("'BackUpMark'", reader.ReadToEnd());
            Close();
        }
    
        [Fact]
        public void TheSearchPanelsChoicesOpenTheFoundAccountsStatementAndCard()
        {
            // An account 1001 subscription whose end date is in the past, so the options panel
            // reports that it has ended.
            Exec("INSERT INTO participation (PType, AccountId, StartDate, EndDate, NumVisit, Cost, fingerprint, fingersize) VALUES (1, '1001', '2020-01-01', '2020-02-01', 0, 0, '', 0)");
            Main.tabControl1.SelectedIndex = 0;
            Control home = Main.tabControl1.TabPages[0].Controls[0];
            var search = Find<TextBox>(home, "tbSearch");
            ListView found = Find<ListView>(home, "listView1");
            // Pick opens the search with the S key, types the text, selects the list item with
            // that exact text and clicks the list through its protected OnMouseClick. This is the
            // same path the user takes.
            void Pick(string text)
            {
                typeof(MainForm).GetMethod("MainForm_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Main, new object[] { null, new KeyEventArgs(Keys.S) });
                search.Text = text;
                found.Items.Cast<ListViewItem>().First(i => i.Text == text).Selected = true;
                typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(found, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            }
            Pick("الصندوق");
            // The options panel has no name that is looked up here, so it is reached as the parent
            // of its state label.
            Panel options = (Panel)Find<Label>(home, "lbl_State").Parent;
            Assert.True(options.Visible);
            // The account's subscription has ended.
            Assert.StartsWith("انتهى الاشتراك", Find<Label>(options, "lbl_State").Text);
            // The statement button hides the options panel and opens the account's statement. Its
            // tab text ends with the account's name, and the action is logged as AccountMoney.
            Find<Button>(options, "btn_Statement").PerformClick();
            Assert.False(options.Visible);
            Assert.EndsWith("الصندوق", Main.tabControl1.SelectedTab.Text);
            Assert.Equal("AccountMoney", TestDb.Scalar(Name + "Log", "SELECT OPName FROM userslog ORDER BY Id DESC LIMIT 1"));
            Close();

            // The home page is reselected because Close leaves another tab selected, and the
            // search panel lives on tab 0.
            Main.tabControl1.SelectedIndex = 0;
            Pick("الصندوق");
            // The card opens in a tab captioned with the account's name alone, and it is logged as
            // Account_ plus the account id.
            Find<Button>(options, "btn_AccountCard").PerformClick();
            Assert.Equal("الصندوق", Main.tabControl1.SelectedTab.Text);
            Assert.Equal("Account_1001", TestDb.Scalar(Name + "Log", "SELECT OPName FROM userslog ORDER BY Id DESC LIMIT 1"));
            Close();
        }
    
        [Fact]
        public void TheFullSearchFindsAccountsItemsAndVouchersAndOpensTheOneChosen()
        {
            // An item and a money voucher whose texts contain the searched word, so the search
            // must find all three kinds.
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, "INSERT INTO items (ItemId, ItemString, ItemParent, Barcode) VALUES (9901, 'صندوق خشب', 0, '77001');" +
                    "INSERT INTO money (MoneyId, MoneyType, MoneyString, MoneyDate) VALUES (9902, 'MoneyIn', 'دفعة الصندوق الأول', NOW());");
            Control screen = AdminProgram.Open("FullSearch");
            Find<TextBox>(screen, "txt_Search").Text = "صندوق";
            Screens.Click(Find<Control>(screen, "btn_Search"));
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            string Rows() => string.Join(",", ((DataTable)dgv.DataSource).Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]));
            // Each result row is kind and id: the account 1001 whose name holds the word, the new
            // item and the new voucher.
            Assert.Equal("Account:1001,Item:9901,MoneyIn:9902", Rows());
            // A barcode finds its item.
            Find<TextBox>(screen, "txt_Search").Text = "77001";
            Screens.Click(Find<Control>(screen, "btn_Search"));
            // A barcode search returns only the item that carries that barcode.
            Assert.Equal("Item:9901", Rows());
            // F2 opens the one chosen.
            Find<TextBox>(screen, "txt_Search").Text = "الصندوق";
            Screens.Click(Find<Control>(screen, "btn_Search"));
            dgv.CurrentCell = dgv.Rows[0].Cells[0];
            // SAVECLK is the screen's hidden key button; setting its Tag to "F2" and clicking it
            // stands for pressing F2 on the selected row.
            Button key = Find<Button>(screen, "SAVECLK");
            key.Tag = "F2";
            key.PerformClick();
            Assert.Equal("Account_1001", TestDb.Scalar(Name + "Log", "SELECT OPName FROM userslog ORDER BY Id DESC LIMIT 1"));
            // The first Close takes the account tab that F2 opened; the second closes the search
            // screen.
            Close();
            Close();
        }
    
        [Fact]
        public void TheUsersOptionsSaveTheDefaultsAndAPasswordTypedTwiceTheSame()
        {
            // Opened as UserOptions, the screen edits the current user only, so its user combo is
            // disabled.
            Control screen = AdminProgram.Open("UserOptions");
            Assert.False(Find<ComboBox>(screen, "cmb_User").Enabled);
            Choose(screen, "txt_DefMoneyBox", "3001");
            // The sales box is chosen by its name; the save stores that account's id.
            Choose(screen, "txt_DefSellBox", "مردودات المشتريات");
            Find<TextBox>(screen, "txt_Pass").Text = "abc";
            Find<TextBox>(screen, "txt_RepPass").Text = "abd";
            // Two passwords that differ save nothing.
            Screens.Click(Find<Control>(screen, "btn_Save"));
            string User() => Scalar("SELECT CONCAT(UserPassword, ':', DefMoneyBox, ':', DefSellBox, ':', DefBuyBox) FROM users WHERE UserId = 1");
            // The two passwords differ, so the saved values are unchanged: an empty password and
            // the defaults 1001, 4001 and 5001.
            Assert.Equal(":1001:4001:5001", User());
            Find<TextBox>(screen, "txt_RepPass").Text = "abc";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            // The defaults left alone keep their values.
            Assert.Equal("abc:3001:4002:5001", User());
            // The logged-in user's object is updated as well, not only the table.
            Assert.Equal("3001", UserParameter.CurrentUser.DefMoneyBox);
            // Saved again without a password, the password stays.
            Screens.Click(Find<Control>(screen, "btn_Save"));
            Assert.Equal("abc:3001:4002:5001", User());
            // Clears the password again so later tests and logins find the user as before.
            Exec("UPDATE users SET UserPassword = '' WHERE UserId = 1");
            Close();
        }

        [Fact]
        public void TheUserOptionsScreenLeavesTheUsersDefaultsFreeToChooseAnyUser()
        {
            AdminProgram.Open("UserOptions");
            Close();
            // Opening UserOptions first must not leave the combo disabled for DefUser, where any
            // user can be chosen.
            Assert.True(Find<ComboBox>(AdminProgram.Open("DefUser"), "cmb_User").Enabled);
            Close();
        }
    
        [Fact]
        public void APrivilegeGroupIsAddedWithTheChosenGroupsPrivilegesEditedAndDeleted()
        {
            Control screen = AdminProgram.Open("Privileges");
            ListBox groups = Find<ListBox>(screen, "lst_Groups");
            // The current user's own group is selected when the screen opens.
            long own = UserParameter.CurrentUser.theCategoryId;
            Assert.Equal(own, ((PrivilegesCategories)groups.SelectedItem).CategoryID);
            // btn_New asks for the group's name, and the new group becomes the selected one.
            Screens.Answering(() => Screens.Click(Find<Control>(screen, "btn_New")), f => Find<TextBox>(f, "txt_ItemStr").Text = "Cashiers");
            long added = ((PrivilegesCategories)groups.SelectedItem).CategoryID;
            Assert.NotEqual(own, added);
            string Count(long group) => Scalar($"SELECT COUNT(*) FROM privileges WHERE theCategoryId = {group}");
            // The new group starts with as many privileges as the selected group had.
            Assert.Equal(Count(own), Count(added));
            var rows = (DataTable)Find<DataGridView>(screen, "dgv").DataSource;
            // Column 2 holds the value; Do-BackUp is switched off in the new group only.
            rows.Rows.Cast<DataRow>().Single(r => r[0].ToString() == "Do-BackUp")[2] = "F";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            string Value(long group) => Scalar($"SELECT PrivilegeVal FROM privileges WHERE PrivilegeId = 'Do-BackUp' AND theCategoryId = {group}");
            Assert.Equal("F", Value(added));
            // The source group keeps its own value, so the new group's rows were separate copies.
            Assert.Equal("T", Value(own));

            // A group that a user belongs to stays; an empty one goes with its privileges.
            groups.SelectedItem = groups.Items.Cast<PrivilegesCategories>().Single(c => c.CategoryID == own);
            // The own group has a user in it, so this delete is refused and no confirmation has to
            // be answered.
            Screens.Click(Find<Control>(screen, "btn_Delete"));
            groups.SelectedItem = groups.Items.Cast<PrivilegesCategories>().Single(c => c.CategoryID == added);
            AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(screen, "btn_Delete")));
            // Worked example: one of the two groups remains (the own group), and the new group has
            // 0 privilege rows left.
            Assert.Equal($"1:0", Scalar($"SELECT CONCAT((SELECT COUNT(*) FROM privilegescategories WHERE CategoryID IN ({own}, {added})), ':', COUNT(*)) FROM privileges WHERE theCategoryId = {added}"));
            Assert.NotEqual("0", Count(own));
            Close();
        }

        [Fact]
        public void TheControlsThatAGroupDoesNotSeeAreHiddenWhenItsUserOpensTheScreen()
        {
            Control screen = AdminProgram.Open("PrivilegesManager");
            ComboBox group = Find<ComboBox>(screen, "cmb_Group");
            // The group is chosen by the current user's category so that the hidden controls apply
            // to this same user.
            group.SelectedItem = group.Items.Cast<PrivilegesCategories>().Single(c => c.CategoryID == UserParameter.CurrentUser.theCategoryId);
            Find<TextBox>(screen, "txt_Form").Text = "QueryExecution";
            // btn_Save is added twice, to check that a control is stored only once per screen.
            foreach (string component in new[] { "btn_Save", "btn_Execute", "btn_Save" })
            {
                Find<TextBox>(screen, "txt_Component").Text = component;
                Screens.Click(Find<Control>(screen, "btn_Add"));
            }
            // A control is named once.
            Assert.Equal("btn_Execute,btn_Save", Scalar("SELECT GROUP_CONCAT(ComponentName ORDER BY ComponentName) FROM privilegesmanager WHERE FormName = 'QueryExecution'"));
            // QueryExecution, opened now, hides the listed btn_Save but leaves btn_New, which is
            // not listed, in sight.
            Control queries = AdminProgram.Open("QueryExecution");
            Assert.False(Find<Control>(queries, "btn_Save").Visible);
            Assert.True(Find<Control>(queries, "btn_New").Visible);
            Close();
            ListBox list = Find<ListBox>(screen, "lst_Components");
            list.SelectedItem = "btn_Save";
            Screens.Click(Find<Control>(screen, "btn_Delete"));
            // Only btn_Execute remains after btn_Save is deleted from the list.
            Assert.Equal("btn_Execute", Scalar("SELECT GROUP_CONCAT(ComponentName) FROM privilegesmanager"));
            // Clears the table so no later test finds QueryExecution's buttons hidden.
            Exec("DELETE FROM privilegesmanager");
            Close();
        }
    
        [Fact]
        public void TheKindsOfNotesAreAddedEditedStoppedAndBroughtBack()
        {
            Control screen = AdminProgram.Open("NotesTypes");
            // Save fills the name and the description, picks a colour label only when one is
            // given, and clicks Save.
            void Save(string name, string desc, string color)
            {
                Find<TextBox>(screen, "txt_Name").Text = name;
                Find<TextBox>(screen, "txt_Desc").Text = desc;
                // A null colour leaves the colour that the screen holds at that moment.
                if (color != null) Screens.Click(Find<Label>(screen, color));
                Screens.Click(Find<Control>(screen, "btn_Save"));
            }
            string Types() => Scalar("SELECT GROUP_CONCAT(CONCAT(NotesTypesString, ':', NotesTypesDesc, ':', NotesColor, ':', isActive) ORDER BY NotesTypesID SEPARATOR ',') FROM notestypes");
            string sep = SelveLor.Welcome.Globals.GlobalVars.SEP.ToString();
            // A kind without a name is not saved.
            Save("", "none", null);
            // The count is "0" when nothing was saved; removing the zeros turns it into "".
            Assert.Equal("", Scalar("SELECT COUNT(*) FROM notestypes").Replace("0", ""));
            // btn_New clears the form so the next save inserts a new kind rather than editing the
            // last one.
            Screens.Click(Find<Control>(screen, "btn_New"));
            Save("Call", "a phone call", "clr2");
            Screens.Click(Find<Control>(screen, "btn_New"));
            Save("Visit", "", null);
            // The first, chosen in the list, is edited and stopped.
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            // OnCellClick is protected, so it is invoked by reflection to load row 0 into the
            // fields as a click would.
            typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(dgv, new object[] { new DataGridViewCellEventArgs(0, 0) });
            Assert.Equal("Call", Find<TextBox>(screen, "txt_Name").Text);
            Save("Calls", "a phone call", null);
            Screens.Click(Find<Control>(screen, "btn_Active"));
            // Worked example: the colour is stored as its three parts joined by SEP, 192, 57 and
            // 43 for clr2, or 0, 0, 0 with none picked. btn_Active switched the first kind to N.
            Assert.Equal($"Calls:a phone call:192{sep}57{sep}43:N,Visit::0{sep}0{sep}0:Y", Types());
            Screens.Click(Find<Control>(screen, "btn_Active"));
            // A second click on btn_Active brings the first kind back to Y.
            Assert.EndsWith(":Y,Visit::0" + sep + "0" + sep + "0:Y", Types());
            Close();
        }
    
        [Fact]
        public void TheCustomersScreenShowsTheSlideshowAndTheOrdersLines()
        {
            // The presence of Capture.txt makes a new main window open the customers' screen.
            File.WriteAllText(Path.Combine("ConfigFiles", "Capture.txt"), "");
            Directory.CreateDirectory(Path.Combine("UserFiles", "Touch"));
            // A 20 by 10 picture in the slideshow folder; its width is checked to recognise it.
            using (var picture = new System.Drawing.Bitmap(20, 10)) picture.Save(Path.Combine("UserFiles", "Touch", "a.png"));
            // Main is kept so that the finally block can restore it after the second main window
            // replaces it.
            MainForm main = Main, second = null;
            try
            {
                // The main window made as the program makes it after the login.
                second = new MainForm();
                // The customers' screen is held in a static of MainForm, set by the constructor
                // above.
                ScreenCapture screen = MainForm.screenCapture;
                Assert.True(screen.Visible);
                Assert.Equal(20, screen.pictureBox1.Image.Width);
                // Four columns make an order line for ShowSecondScreen, followed by a total of
                // "15" and a time.
                var lines = new DataTable();
                foreach (string c in new[] { "C1", "C2", "C3", "C4" }) lines.Columns.Add(c);
                lines.Rows.Add("Tea", "2", "5", "10");
                lines.Rows.Add("Cake", "1", "5", "5");
                Functions.ShowSecondScreen(null, lines, "15", "12:00");
                // The lines are beside the slideshow, whose next image leaves them; with none the slideshow is alone.
                typeof(MainForm).GetMethod("ScreenShot_Elapsed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(second, new object[] { null, null });
                Assert.True(screen.linesBox.Visible && screen.linesBox.Image != null && screen.pictureBox1.Image.Width == 20);
                // Clone copies only the columns, so this call passes an order with no lines and a
                // total of "0". That hides the lines box.
                Functions.ShowSecondScreen(null, lines.Clone(), "0", "");
                Assert.False(screen.linesBox.Visible);
            }
            finally
            {
                // Disposes and clears the static slideshow timer and capture screen so no later
                // test or window sees them.
                MainForm.ScreenShot?.Dispose();
                MainForm.ScreenShot = null;
                MainForm.screenCapture?.Dispose();
                MainForm.screenCapture = null;
                second?.Dispose();
                // The new MainForm replaced StartForm.myHome, so the shared main window is put
                // back.
                SelveLor.Welcome.StartForm.myHome = main;
                File.Delete(Path.Combine("ConfigFiles", "Capture.txt"));
            }
        }
    
        [Fact]
        public void AnUpdateFrom2025TakesTheDatabaseToTheCurrentVersionAndOpensTheLogin()
        {
            // Sets the stored version back and drops myforms, so the update must rebuild that
            // table.
            Exec("UPDATE systemoptions SET OptionVal = '1990' WHERE OptionDesc = 'SQL-Version'; DROP TABLE myforms;");
            // The start's connect sequence: a version of 1981 or later opens the newer update.
            SelveLor.Classes.Database.MySQLClass.ConnectNewDB(SelveLor.Welcome.StartForm.ReadSettings());
            Control update = Main.tabControl1.TabPages[0].Controls[0];
            Assert.Equal("Update", update.Tag);
            Find<Button>(update, "btn_Update").PerformClick();
            // After the update the stored version equals DB_Version, and myforms exists again with
            // no rows.
            Assert.Equal(SelveLor.Classes.Database.MySQLClass.DB_Version.ToString(), Scalar("SELECT OptionVal FROM systemoptions WHERE OptionDesc = 'SQL-Version'"));
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM myforms"));
            Assert.Equal("Login", Main.tabControl1.TabPages[0].Controls[0].Tag);
            // The update leaves the login screen up, so the fixture's user is logged in again for
            // later tests.
            AdminProgram.LogIn();
        }
    
        [Fact]
        public void TheFileServersPortsAndPrefixAreSavedWhenThePortsAreNumbers()
        {
            Control screen = AdminProgram.Open("Admin_UploadOptions");
            // The options are ordered by OptionDesc: Directory-Files-Prefix, then Http-Port, then
            // Upload-Port.
            string Options() => Scalar("SELECT GROUP_CONCAT(OptionVal ORDER BY OptionDesc) FROM systemoptions WHERE OptionDesc IN ('Upload-Port', 'Http-Port', 'Directory-Files-Prefix')");
            string before = Options();
            Find<TextBox>(screen, "txt_UploadPort").Text = "port";
            Find<TextBox>(screen, "txt_HttpPort").Text = "8091";
            Find<TextBox>(screen, "txt_Prefix").Text = "_b";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            // A port that is not a number saves none of the three, not even the valid HTTP port or
            // the prefix.
            Assert.Equal(before, Options());
            Find<TextBox>(screen, "txt_UploadPort").Text = "8090";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            // Worked example: in option-name order the values read "_b", 8091 and 8090.
            Assert.Equal("_b,8091,8090", Options());
            // The saved values are also applied to Vars at once.
            Assert.Equal(8090, Vars.UPLOADPORT);
            Assert.Equal("_b", Vars.DirPrefix);
            // Puts the ports back to 0 and the prefix back to empty, so later upload tests start
            // from the same options.
            Find<TextBox>(screen, "txt_UploadPort").Text = Find<TextBox>(screen, "txt_HttpPort").Text = "0";
            Find<TextBox>(screen, "txt_Prefix").Text = "";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            Close();
        }

        [Fact]
        public void TheSettingsFilesAreMadeWrittenAndDeleted()
        {
            Control screen = AdminProgram.Open("TextFiles");
            ListBox files = Find<ListBox>(screen, "lst_Files");
            // The screen lists the files of ConfigFiles, which already holds dbname.txt.
            Assert.Contains("dbname.txt", files.Items.Cast<string>());
            foreach (string name in new[] { "prefix", "home.txt", "../outside" })
                Screens.Answering(() => Screens.Click(Find<Control>(screen, "btn_New")), f => Find<TextBox>(f, "txt_ItemStr").Text = name);
            // A name with a folder in it makes no file.
            Assert.False(File.Exists("outside.txt"));
            files.SelectedItem = "prefix.txt";
            Find<TextBox>(screen, "txt_Text").Text = "SHOP1";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            // The text box's contents are written to the selected file without any change.
            Assert.Equal("SHOP1", File.ReadAllText(Path.Combine("ConfigFiles", "prefix.txt")));
            files.SelectedItem = "home.txt";
            AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(screen, "btn_Delete")));
            // After the delete is confirmed, the file is gone from disk and from the list.
            Assert.False(File.Exists(Path.Combine("ConfigFiles", "home.txt")));
            Assert.DoesNotContain("home.txt", files.Items.Cast<string>());
            // prefix.txt is removed by hand so the settings folder is as before.
            File.Delete(Path.Combine("ConfigFiles", "prefix.txt"));
            Close();
        }

        [Fact]
        public void TheSpokenCallOfAnOrderIsSavedOrSwitchedOff()
        {
            Control screen = AdminProgram.Open("TextToSpeech");
            CheckBox on = Find<CheckBox>(screen, "chk_On");
            // Text to speech starts switched off.
            Assert.False(on.Checked);
            on.Checked = true;
            Find<ComboBox>(screen, "cmb_Voice").Text = "Microsoft Hoda";
            Find<NumericUpDown>(screen, "num_Rate").Value = 3;
            // The text keeps the word invoiceid as it was typed.
            Find<TextBox>(screen, "txt_Text").Text = "طلبية رقم invoiceid";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            string Option() => Scalar("SELECT OptionVal FROM systemoptions WHERE OptionDesc = 'TextToSpeech'");
            // Stored as voice, rate and text joined by "|".
            Assert.Equal("Microsoft Hoda|3|طلبية رقم invoiceid", Option());
            // Without a text nothing is saved; switched off it is N.
            Find<TextBox>(screen, "txt_Text").Text = "";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            // An empty text leaves the saved option untouched.
            Assert.Equal("Microsoft Hoda|3|طلبية رقم invoiceid", Option());
            on.Checked = false;
            Screens.Click(Find<Control>(screen, "btn_Save"));
            // Switched off, the option is stored as the single value N, whatever the other fields
            // hold.
            Assert.Equal("N", Option());
            Close();
        }
    
        [Fact]
        public void TheFilesTreeAddsFoldersAndAnUploadedFileRenamesAndDeletesAFolderWithAllItHolds()
        {
            Control screen = AdminProgram.Open("FilesTree");
            TreeView tree = Find<TreeView>(screen, "tv_Files");
            // Ask clicks a button whose dialog asks for a name and answers it with the given text.
            void Ask(string button, string answer) => Screens.Answering(() => Screens.Click(Find<Control>(screen, button)), f => Find<TextBox>(f, "txt_ItemStr").Text = answer);
            Ask("btn_NewDir", "Contracts");
            // Created while Contracts is selected, 2024 becomes its child.
            Ask("btn_NewDir", "2024");
            // A file of this computer goes to the file server.
            string local = Path.Combine(program.Dir, "deal.pdf");
            File.WriteAllText(local, "PDF");
            // Port 0 lets the system choose a free port; the program's upload port is pointed at
            // this listener and restored in finally.
            var server = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            server.Start();
            int port = Vars.UPLOADPORT;
            Vars.UPLOADPORT = ((System.Net.IPEndPoint)server.LocalEndpoint).Port;
            try
            {
                AdminProgram.ChoosingFile(local, () => Screens.Click(Find<Control>(screen, "btn_AddFile")));
                // Worked example of the frame: the file is sent to Files/ under its id 10101,
                // followed by its content, PDF.
                Assert.EndsWith("Files/10101.pdfPDF", Received(server));
            }
            finally { server.Stop(); Vars.UPLOADPORT = port; }
            string Files() => Scalar("SELECT GROUP_CONCAT(CONCAT(FileId, ':', FileString, ':', FileParent, ':', FileType) ORDER BY FileId) FROM dirfiles");
            // Ids grow by two digits per level, 0 then 1 then 101 then 10101. The file keeps its
            // name and its extension as its type.
            Assert.Equal("0:الملفات::Dir,1:Contracts:0:Dir,101:2024:1:Dir,10101:deal.pdf:101:pdf", Files());
            tree.SelectedNode = tree.Nodes.Find("101", true).Single();
            Screens.Answering(() => Screens.Click(Find<Control>(screen, "btn_Rename")), f => Find<TextBox>(f, "txt_ItemStr").Text = "2025");
            Assert.Equal("2025", Scalar("SELECT FileString FROM dirfiles WHERE FileId = '101'"));
            tree.SelectedNode = tree.Nodes.Find("1", true).Single();
            // The listener was stopped after the upload, so it is started again for the delete's
            // message on a new port.
            server.Start();
            Vars.UPLOADPORT = ((System.Net.IPEndPoint)server.LocalEndpoint).Port;
            try
            {
                // The folder's file is deleted from the file server too.
                AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(screen, "btn_Delete")));
                // Pending shows that the delete opened a connection before Received blocks on it.
                Assert.True(server.Pending());
                // The delete names the file's path under UserFiles/Files with the id as its name.
                Assert.EndsWith("DeleteFiles:*File|UserFiles/Files/10101.pdf", Received(server));
            }
            finally { server.Stop(); Vars.UPLOADPORT = port; }
            // Deleting folder 1 removes 2025 and its file, leaving only the root.
            Assert.Equal("0:الملفات::Dir", Files());
            Close();
        }
    
        [Fact]
        public void AnAttachmentIsSavedForAnAccountWithItsFileUploadedThenDeleted()
        {
            Control screen = AdminProgram.Open("attachment");
            // Choose types the account and presses Enter, which takes the account into the screen.
            Choose(screen, "txt_Account", "1001");
            // No description, nothing saved.
            Screens.Click(Find<Control>(screen, "btn_Save"));
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM files"));
            Find<TextBox>(screen, "txt_Desc").Text = "Lease";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            // Two saves with a description leave one row: the second edits the first. The
            // GROUP_CONCAT below then yields a single id for the tab name.
            Screens.Click(Find<Control>(screen, "btn_Save"));
            string id = Scalar("SELECT GROUP_CONCAT(FileId) FROM files");
            // FileExt is empty because no file has been chosen yet.
            Assert.Equal("Lease:1001:", Scalar("SELECT CONCAT(FileDesc, ':', AccountId, ':', FileExt) FROM files"));
            Close();

            // Opened again (the attachments' list opens "attachment_" + its id), a file is chosen and uploaded.
            screen = AdminProgram.Open("attachment_" + id);
            Assert.Equal("Lease", Find<TextBox>(screen, "txt_Desc").Text);
            string local = Path.Combine(program.Dir, "lease.txt");
            File.WriteAllText(local, "DATA");
            var server = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            server.Start();
            int port = Vars.UPLOADPORT;
            Vars.UPLOADPORT = ((System.Net.IPEndPoint)server.LocalEndpoint).Port;
            try
            {
                // ChoosingFile answers the open-file dialog that btn_Choose shows with the local
                // file.
                AdminProgram.ChoosingFile(local, () => Screens.Click(Find<Control>(screen, "btn_Choose")));
                Screens.Click(Find<Control>(screen, "btn_Save"));
                // The upload is named by the attachment's id plus the file's extension, under
                // Attachments/, followed by the content DATA.
                Assert.EndsWith("Attachments/" + id + ".txtDATA", Received(server));
                // The extension is now stored with the row.
                Assert.Equal("Lease:1001:txt", Scalar("SELECT CONCAT(FileDesc, ':', AccountId, ':', FileExt) FROM files"));
                // Deleted, it is deleted from the file server too.
                AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(screen, "btn_Delete")));
                Assert.True(server.Pending());
                // The delete message names the same path under UserFiles/Attachments.
                Assert.EndsWith("DeleteFiles:*File|UserFiles/Attachments/" + id + ".txt", Received(server));
            }
            finally { server.Stop(); Vars.UPLOADPORT = port; }
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM files"));
            // No Close here: the delete is expected to have closed the screen already. The pump
            // lets the main window finish before the next test.
            AdminProgram.Pump(null, 100);
        }
    
        // The frame that the file server (a listener in its place) received, without its header's padding.
        static string Received(System.Net.Sockets.TcpListener server)
        {
            // AcceptTcpClient blocks until the program connects, and ReadToEnd returns only when
            // the program closes its side.
            using (var client = server.AcceptTcpClient())
            using (var read = new StreamReader(client.GetStream()))
                return read.ReadToEnd().Replace("\0", "");
        }

        // The item or account typed in a searcher's box and taken with Enter, as the user takes it.
        static void Choose(Control screen, string box, string text)
        {
            TextBox t = Find<TextBox>(screen, box);
            t.Text = text;
            // OnKeyDown is protected, so it is invoked by reflection with Return, as a user
            // pressing Enter in the box.
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(t, new object[] { new KeyEventArgs(Keys.Return) });
        }

        [Fact]
        public void AProductionTemplateTakesEachItemOnceWithAQuantity()
        {
            // Two items created for the template; they are found by name through Choose.
            Exec("INSERT INTO items (ItemId, ItemString, ItemParent) VALUES ('99501', 'Flour', '0'), ('99502', 'Sugar', '0');");
            Control screen = AdminProgram.Open("ProductionTemplates");
            Find<ComboBox>(screen, "cmb_Template").Text = "Cake";
            // The lines are Flour 2, Sugar 0.5, Flour 3 (already present) and Sugar 0 (no
            // quantity); only the first two may be stored.
            foreach (var line in new[] { new[] { "Flour", "2" }, new[] { "Sugar", "0.5" }, new[] { "Flour", "3" }, new[] { "Sugar", "0" } })
            {
                Choose(screen, "txt_Item", line[0]);
                Find<TextBox>(screen, "txt_Quantity").Text = line[1];
                Screens.Click(Find<Control>(screen, "btn_Add"));
            }
            string Lines() => Scalar("SELECT GROUP_CONCAT(CONCAT(TempString, ':', theitemid, ':', Quantity) ORDER BY Id) FROM productiontemplates");
            // An item already in the template, or no quantity, adds no line.
            Assert.Equal("Cake:99501:2,Cake:99502:0.5", Lines());
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            // Column 2 of the grid shows the item's name, so row 1 is Sugar.
            Assert.Equal("Sugar", dgv.Rows[1].Cells[2].Value);
            dgv.CurrentCell = dgv.Rows[1].Cells[2];
            // btn_Delete removes the line of the current row, Sugar here.
            Screens.Click(Find<Control>(screen, "btn_Delete"));
            Assert.Equal("Cake:99501:2", Lines());
            Close();
        }
    
        // The mouse wheel turned over a master table (currencies): the screen's application-wide filter hands it to the rows under
        // the mouse, which move (under Mono the filter's user32 WindowFromPoint threw and ended the program).
        [Fact]
        public void TheWheelOverAMasterTableMovesItsRows()
        {
            Control screen = AdminProgram.Open("TableCurrency");
            Panel rows = Find<Panel>(screen, "P2");
            // Lists the indexes of the visible rows; scrolling changes which of them are shown.
            string Shown() => string.Join(",", Enumerable.Range(0, rows.Controls.Count).Where(i => rows.Controls[i].Visible));
            string before = Shown();
            // Places the cursor over the rows, 30 pixels from the panel's top, so the filter finds
            // them under the mouse.
            Cursor.Position = rows.PointToScreen(new System.Drawing.Point(rows.Width / 2, 30));
            // A wheel message whose wParam carries the wheel delta of -120 in its high word, a
            // turn toward the user.
            Message wheel = Message.Create(Main.Handle, 0x20A, (IntPtr)(-120 << 16), IntPtr.Zero);
            // FilterMessage returns true only when a filter consumed the message, here by
            // scrolling the rows.
            Assert.True(Application.FilterMessage(ref wheel));
            Assert.NotEqual(before, Shown());
            Close();
        }

        [Fact]
        public void ThePoliceRecordKeepsTheDaysCustomersAndReportsThemBetweenTwoDays()
        {
            Control screen = AdminProgram.Open("TablePoliceReport");
            // Save fills the customer's name, identity and items and clicks Save.
            void Save(string name, string identity, string items)
            {
                Find<TextBox>(screen, "txt_Name").Text = name;
                Find<TextBox>(screen, "txt_Identity").Text = identity;
                Find<TextBox>(screen, "txt_Items").Text = items;
                Screens.Click(Find<Control>(screen, "btn_Save"));
            }
            // This first row has no identity, so it must not be saved.
            Save("Omar", "", "ring");
            Save("Omar", "901", "ring 21k");
            Save("Huda", "902", "chain");
            string Rows() => Scalar("SELECT GROUP_CONCAT(CONCAT(AccountString, ':', Identity, ':', Items, ':', DATE(InvoiceDate) = CURDATE()) ORDER BY Id) FROM policereport");
            // A row without an identity is not saved.
            Assert.Equal("Omar:901:ring 21k:1,Huda:902:chain:1", Rows());
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            // Clicking row 1 loads the second customer for editing, so the next save updates that
            // row instead of adding one.
            typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(dgv, new object[] { new DataGridViewCellEventArgs(1, 1) });
            Save("Huda", "902", "chain 18k");
            Assert.Equal("Omar:901:ring 21k:1,Huda:902:chain 18k:1", Rows());
            Screens.Click(Find<Control>(screen, "btn_Report"));
            var report = Find<Microsoft.Reporting.WinForms.ReportViewer>(screen, "report");
            // The report's single data source holds the listed rows, with the names in column C2.
            var rows = (DataTable)report.LocalReport.DataSources.Single().Value;
            Assert.Equal(new[] { "Omar", "Huda" }, rows.Rows.Cast<DataRow>().Select(r => r["C2"].ToString()));
            // The next day lists none of them.
            Find<DateTimePicker>(screen, "dtp_Date").Value = DateTime.Today.AddDays(1);
            Assert.Empty(((DataTable)dgv.DataSource).Rows);
            Close();
        }
    
        [Fact]
        public void AWordTemplateKeepsEachVariableOnceWithItsValue()
        {
            Control screen = AdminProgram.Open("WordTemplates");
            Find<ComboBox>(screen, "cmb_Template").Text = "Contract";
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            // Fields typed one after the other into the grid's last row.
            Screens.TypeRow(dgv, 1, "«name»", "AccountString", "الاسم");
            Screens.TypeRow(dgv, 1, "«phone»", "Tel1", "الهاتف");
            // The same variable a second time, with another value.
            Screens.TypeRow(dgv, 1, "«name»", "AccountId");
            string Fields() => Scalar("SELECT GROUP_CONCAT(CONCAT(TempString, ':', WordVariable, ':', WordValue, ':', WordName) ORDER BY Id) FROM wordtemplates");
            // A variable twice saves nothing.
            Screens.Click(Find<Control>(screen, "btn_Save"));
            // GROUP_CONCAT over no rows gives "", so the duplicate stopped the whole save.
            Assert.Equal("", Fields());
            var fields = (DataTable)dgv.DataSource;
            // Row 2 is the duplicate; once it is removed the save goes through.
            fields.Rows.RemoveAt(2);
            Screens.Click(Find<Control>(screen, "btn_Save"));
            Assert.Equal("Contract:«name»:AccountString:الاسم,Contract:«phone»:Tel1:الهاتف", Fields());
            // The grid lists the saved fields.
            Assert.Equal(new[] { "«name»", "«phone»" }, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).Where(v => v != ""));
            fields = (DataTable)dgv.DataSource;
            // Edits the second field's value in the table the grid now shows.
            fields.Rows[1][2] = "Tel2";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            Assert.Equal("Contract:«name»:AccountString:الاسم,Contract:«phone»:Tel2:الهاتف", Fields());
            dgv.CurrentCell = dgv.Rows[0].Cells[1];
            // Deletes the field of the current row, «name».
            Screens.Click(Find<Control>(screen, "btn_Delete"));
            Assert.Equal("Contract:«phone»:Tel2:الهاتف", Fields());
            Close();
        }
    
        [Fact]
        public void ThePainterDrawsInTheChosenColoursAndSavesThePicture()
        {
            Control screen = AdminProgram.Open("PaintForm");
            PictureBox page = Find<PictureBox>(screen, "pic_Page");
            // Mouse invokes the protected OnMouseDown, OnMouseMove or OnMouseUp of the picture
            // with a left button at the given point.
            void Mouse(string what, int x, int y) => typeof(Control).GetMethod("OnMouse" + what, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(page, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
            Screens.Click(Find<Label>(screen, "clr1"));
            // A red stroke along y 10 from 10 to 100. Pixel 80 lies between the move and the
            // release, so it is red only if the stroke reaches the release point.
            Mouse("Down", 10, 10); Mouse("Move", 60, 10); Mouse("Up", 100, 10);
            Screens.Click(Find<Label>(screen, "clr3"));
            // A blue stroke with no move between press and release, from y 50 to 150 at x 10.
            Mouse("Down", 10, 50); Mouse("Up", 10, 150);
            string file = Path.Combine(program.Dir, "drawing.png");
            // The save dialog blocks the Click call below, so a WinForms timer, ticking in the
            // dialog's message loop, fills it in and presses Save.
            var answer = new System.Windows.Forms.Timer { Interval = 200 };
            answer.Tick += (s, e) =>
            {
                // Returns until the modal file dialog is open.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().FullName.Contains("CommonDialog"));
                if (dialog == null) return;
                answer.Stop();
                var all = new System.Collections.Generic.List<Control> { dialog };
                // The list grows while it is walked, so every nested control of the dialog is
                // collected.
                for (int i = 0; i < all.Count; i++) all.AddRange(all[i].Controls.Cast<Control>());
                // The dialog's editable combo is its file-name box.
                all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                // The "&" is stripped because the button text may carry an access key.
                all.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            };
            answer.Start();
            Screens.Click(Find<Control>(screen, "btn_Save"));
            answer.Dispose();
            using (var saved = new System.Drawing.Bitmap(file))
            {
                // Pixel (80,10) is red and (10,100) is blue; (80,100) lies on neither stroke and
                // stays white.
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), saved.GetPixel(80, 10).ToArgb());
                Assert.Equal(System.Drawing.Color.Blue.ToArgb(), saved.GetPixel(10, 100).ToArgb());
                Assert.Equal(System.Drawing.Color.White.ToArgb(), saved.GetPixel(80, 100).ToArgb());
            }
            Screens.Click(Find<Control>(screen, "btn_Clear"));
            // Clear repaints the page white where the red stroke was.
            Assert.Equal(System.Drawing.Color.White.ToArgb(), ((System.Drawing.Bitmap)page.Image).GetPixel(80, 10).ToArgb());
            Close();
        }
    
        [Fact]
        public void F1ListsTheKeysOfTheMainWindowAndOfTheScreenShown()
        {
            // FullSearch is the screen shown, so F1 must list its keys alongside the main
            // window's.
            AdminProgram.Open("FullSearch");
            string[] keys = null;
            // F1 shows a dialog whose grid lists key and meaning; Answering reads those rows while
            // the dialog is open.
            Screens.Answering(() => typeof(MainForm).GetMethod("MainForm_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(Main, new object[] { null, new KeyEventArgs(Keys.F1) }),
                f => keys = Find<DataGridView>(f, "dgv").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + ":" + r.Cells[1].Value).ToArray());
            // A key of the main window itself.
            Assert.Contains("Ctrl+Shift+W:إغلاق جميع الصفحات", keys);
            // FullSearch's own F2 key.
            Assert.Contains("F2:فتح المختار", keys);
            // Not the keys of another screen.
            Assert.DoesNotContain("F8:شيك", keys);
            // Closes FullSearch; the keys dialog was already closed by Answering.
            Close();
        }
    }
}
