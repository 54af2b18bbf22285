using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using Xunit;

namespace Enterprise.Tests
{
    // A database of its own (made by createDataBase, as CoreDatabase makes its), that the tests of the
    // money, accounts, items and notes screens share through the collection "SelveLor money".
    public class MoneyDatabase
    {
        public static readonly string Name = TestDb.Own("selvelor_money_test");

        public MoneyDatabase()
        {
            SelveLor.Classes.Database.GlobalVars.theDBHost = TestDb.Host;
            SelveLor.Classes.Database.GlobalVars.theDBUser = TestDb.User;
            SelveLor.Classes.Database.GlobalVars.theDBPassword = TestDb.Password;
            SelveLor.Classes.Database.GlobalVars.theDBName = Name;
            using (var con = TestDb.Open())
                TestDb.Exec(con, $"DROP DATABASE IF EXISTS {Name}; DROP DATABASE IF EXISTS {Name}Log;");
            string server = $"SERVER={TestDb.Host};UID={TestDb.User};PASSWORD='{TestDb.Password}'";
            SelveLor.Classes.Database.MySQLClass.con1 = new MySql.Data.MySqlClient.MySqlConnection(server + SelveLor.Classes.Database.MySQLClass.ConnStringOpt);
            SelveLor.Classes.Database.MySQLClass.cmd1 = SelveLor.Classes.Database.MySQLClass.con1.CreateCommand();
            SelveLor.Classes.Database.MySQLClass.con1.Open();
            SelveLor.Classes.Database.MySQLClass.createDataBase(Name);
            SelveLor.Classes.Database.MySQLClass.ConLog = new MySql.Data.MySqlClient.MySqlConnection(server + SelveLor.Classes.Database.MySQLClass.ConnStringOpt);
            SelveLor.Classes.Database.MySQLClass.CmdLog = SelveLor.Classes.Database.MySQLClass.ConLog.CreateCommand();
            SelveLor.Classes.Database.MySQLClass.ConLog.Open();
            SelveLor.Classes.Database.MySQLClass.CreateLogDataBase(Name + "Log");
            SelveLor.Classes.Database.MySQLClass.openConnection();
            SelveLor.Classes.Database.MySQLClass.OpenLogConnection();
            UserParameter.CurrentUser = Users.AllUsers().Find(u => u.UserId == 1);
            Privileges.fillPrivilegesTable(UserParameter.CurrentUser.theCategoryId);
        }
    }

    [CollectionDefinition("SelveLor money")]
    public class SelveLorMoneyCollection : ICollectionFixture<MoneyDatabase> { }

    // The screens of 001's money, accounts, items and notes folders, constructed as MainForm.TabLoad
    // constructs them and shown in a window, on the database of the collection.
    public static class Screens
    {
        // A double click on the row, as the grid raises it.
        public static void DoubleClick(DataGridViewRow row) =>
            typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(row.DataGridView, new object[] { new DataGridViewCellEventArgs(0, row.Index) });

        public static Form Show(Panel PP)
        {
            // The program's root form and main window, that the screens tell their title and their next tabs to.
            if (SelveLor.Welcome.StartForm.myMain == null || SelveLor.Welcome.StartForm.myMain.IsDisposed)
                new SelveLor.Welcome.StartForm();
            if (SelveLor.Welcome.StartForm.myHome == null || SelveLor.Welcome.StartForm.myHome.IsDisposed)
                new SelveLor.Home.MainForm();
            var window = new Form { Size = new Size(1366, 768) };
            window.Controls.Add(PP);
            window.Show();
            Pump();
            return window;
        }

        static readonly System.Collections.Generic.List<Form> opened = new System.Collections.Generic.List<Form>();

        public static void CloseMainWindow()
        {
            opened.ForEach(f => f.Dispose());
            opened.Clear();
            SelveLor.Welcome.StartForm.myHome?.Dispose();
            SelveLor.Welcome.StartForm.myMain?.Dispose();
            SelveLor.Welcome.StartForm.myHome = null;
            SelveLor.Welcome.StartForm.myMain = null;
        }

        public static void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).FirstOrDefault() ?? throw new ArgumentException(name);

        public static T Field<T>(object screen, string name) =>
            (T)screen.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(screen);

        // Runs action; a message box or dialog that it shows meanwhile is answered with OK, as the user would.
        public static void Answering(Action action, Action<Form> fill = null)
        {
            var known = Application.OpenForms.Cast<Form>().ToList();
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !known.Contains(f) && f.Modal).ToList())
                {
                    fill?.Invoke(f);
                    f.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
        }

        // A click of the user on the control.
        public static void Click(Control control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });

        // The screen that the main window opens for name, in a new tab.
        public static Control Open(string name)
        {
            Show(new Panel()).Dispose();
            SelveLor.Welcome.StartForm.myHome.TabMethod("new", name, name);
            Control screen = SelveLor.Welcome.StartForm.myHome.tabControl1.SelectedTab.Controls[0];
            // Shown in a window of its own, as the main window's tab shows it.
            opened.Add(Show((Panel)screen));
            return screen;
        }

        // A row typed into the grid's last row as the user types it: a click on its first cell, then each text typed
        // into a cell and Tab to the next, Enter after the last (keys that the editing box hands to the grid).
        public static void TypeRow(DataGridView dgv, int column, params string[] cells)
        {
            dgv.Focus();
            dgv.CurrentCell = dgv.Rows[dgv.Rows.Count - 1].Cells[column];
            for (int i = 0; i < cells.Length; i++)
            {
                dgv.BeginEdit(true);
                dgv.EditingControl.Text = cells[i];
                typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dgv, new object[] { i < cells.Length - 1 ? Keys.Tab : Keys.Enter });
            }
        }

        // The screen of the main window's selected tab (that a screen opened), shown in a window of its own.
        public static Control Current()
        {
            Control screen = SelveLor.Welcome.StartForm.myHome.tabControl1.SelectedTab.Controls[0];
            opened.Add(Show((Panel)screen));
            return screen;
        }

        // A handler of the screen, as its button or key runs it.
        public static void Run(object screen, string handler) =>
            screen.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(screen, new object[] { null, null });
    }

    [Collection("SelveLor money")]
    public class MoneyTests : IDisposable
    {
        public MoneyTests(MoneyDatabase db) { }

        // The main window that the screens used goes with the test, so that a program started later starts its own.
        public void Dispose() => Screens.CloseMainWindow();

        // A receipt voucher: 100 in cash and a cheque of 50, from a customer; the cheque row's value
        // is the voucher's cheque total, the saved voucher balances, and the customer's statement
        // shows it.
        [Fact]
        public void ReceiptVoucherWithACheckIsSavedAndShowsInTheStatement()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون سند القبض");
            string checksBox = CoreDatabase.NewAccount("1", "صندوق الشيكات");
            using (var con = TestDb.Open(MoneyDatabase.Name))
                TestDb.Exec(con, "INSERT INTO banks (BankString) VALUES ('بنك السند')");

            var screen = new SelveLor.Money.InOut(Enums.MoneyType.MoneyIn.ToString(), "");
            using (Form window = Screens.Show(screen.PP))
            {
                Screens.Find<Label>(screen.PP, "lbl_AccountID").Text = customer;
                Screens.Find<TextBox>(screen.PP, "txt_AccountString").Text = "زبون سند القبض";
                Screens.Find<Label>(screen.PP, "lblBox1").Text = "1001";
                Screens.Find<TextBox>(screen.PP, "txt_CashValue").Text = "100";
                Screens.Find<Label>(screen.PP, "lblBox2").Text = checksBox;
                // The cheques tab lays out its rows when it first shows.
                Screens.Run(screen, "P3_Paint");
                var row = screen.P2.Controls.OfType<SelveLor.Money.CheckDetail>().First();
                Screens.Find<TextBox>(row, "txt_checkNo").Text = "778899";
                Screens.Find<ComboBox>(row, "cmb_Bank").SelectedIndex = 0;
                Screens.Find<TextBox>(row, "txt_CheckMoney").Text = "50";
                Assert.Equal("50", Screens.Find<TextBox>(screen.PP, "txt_Totalcheck").Text);

                Screens.Run(screen, "btn_Save_Click");

                long id = screen.money.MoneyId;
                Assert.NotEqual(0, id);
                Assert.Equal("MoneyIn", TestDb.Scalar(MoneyDatabase.Name, $"SELECT MoneyType FROM money WHERE MoneyId = {id}"));
                Assert.Equal(0.0, Convert.ToDouble(TestDb.Scalar(MoneyDatabase.Name, $"SELECT SUM(MoneyPos - MoneyNeg) FROM moneydet WHERE MoneyId = {id}")));
                Assert.Equal(-150, Accounts.TotalMoney(customer));
                Assert.Equal("778899|50|In", TestDb.Scalar(MoneyDatabase.Name, $"SELECT CONCAT(ChId, '|', CheckValue, '|', Status) FROM checksdet WHERE MoneyId = {id * 10 + 1}"));
            }

            var statement = new SelveLor.Money.Account_Money(false, "", "", customer);
            using (Form window = Screens.Show(statement.PP))
            {
                Screens.Run(statement, "btn_Show_Click");
                var report = Screens.Field<Microsoft.Reporting.WinForms.ReportViewer>(statement, "report");
                var rows = report.LocalReport.DataSources.Select(d => d.Value).OfType<System.Data.DataTable>().SelectMany(t => t.Rows.Cast<System.Data.DataRow>()).ToList();
                // The cash line and the cheque line (its number), the balance growing to 150.
                string lines = string.Join("\n", rows.Select(r => string.Join("|", r.ItemArray)));
                Assert.Contains("|100.00|100.00", lines);
                Assert.Matches("#\\(778899\\).*\\|50.00\\|150.00", lines);
            }
        }

        // A receipt entered by rows (MoneyInOut): 100 from the customer into the box; the box is debited and the
        // customer credited, so the saved voucher balances.
        [Fact]
        public void AReceiptEnteredByRowsCreditsItsAccountAndBalances()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون سند الصفوف");
            var screen = new SelveLor.Money.MoneyInOut("In_0");
            using (Form window = Screens.Show(screen.PP))
            {
                Screens.Field<Label>(screen, "txt_AccountId").Text = customer;
                GroupBox row = Screens.Field<Panel>(screen, "P1").Controls.OfType<GroupBox>().First();
                Screens.Find<Label>(row, "LBID").Text = "1001";
                Screens.Find<TextBox>(row, "MM").Text = "100";
                Screens.Run(screen, "Save");

                long id = Screens.Field<Money>(screen, "money").MoneyId;
                Assert.Equal(0.0, Convert.ToDouble(TestDb.Scalar(MoneyDatabase.Name, $"SELECT SUM(MoneyPos - MoneyNeg) FROM moneydet WHERE MoneyId = {id}")));
                Assert.Equal(-100, Accounts.TotalMoney(customer));
            }
        }

        // The statement searched for a voucher's text shows that voucher, and with the option Account-Money-Show-Orders
        // it shows the account's orders after its money.
        [Fact]
        public void StatementIsSearchedAndShowsTheOrders()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون كشف الطلبيات");
            CoreDatabase.Voucher(DateTime.Now, CoreDatabase.Line(customer, 0, 70), CoreDatabase.Line("1001", 70, 0));
            // An order of 3, which the statement adds to the balance: less than the 5 that makes it show its check panel.
            TestDb.Exec(MoneyDatabase.Name, $"INSERT INTO orders (theaccountid, orderdate, ordertype, ordernote) VALUES ('{customer}', NOW(), 'Sell', ''); " +
                "INSERT INTO ordersdet (theorderid, quantity, price) VALUES (LAST_INSERT_ID(), 2, 1.5);");
            Screens.Show(new Panel()).Dispose();
            string Statement(string search)
            {
                var statement = new SelveLor.Money.Account_Money(false, "", "", customer);
                using (Form window = Screens.Show(statement.PP))
                {
                    Screens.Find<TextBox>(statement.PP, "txt_Search").Text = search;
                    Screens.Run(statement, "btn_Show_Click");
                    var report = Screens.Field<Microsoft.Reporting.WinForms.ReportViewer>(statement, "report");
                    return string.Join("\n", report.LocalReport.DataSources.Select(d => d.Value).OfType<System.Data.DataTable>()
                        .SelectMany(t => t.Rows.Cast<System.Data.DataRow>()).Select(r => string.Join("|", r.ItemArray)));
                }
            }
            Assert.Contains("|70.00|70.00", Statement("قبض"));
            SelveLor.Classes.Database.SystemOptions.OptionsHash["Account-Money-Show-Orders"] = "Y";
            try { Assert.Contains("|3.00|0.00|", Statement("")); }
            finally { SelveLor.Classes.Database.SystemOptions.OptionsHash["Account-Money-Show-Orders"] = "N"; }
        }

        // A voucher's cheque tabs are titled by the new database's words, whose text chooses their tools: a payment's
        // issued cheques show the cheque template's button, its endorsed cheques their search, a receipt's cheques the
        // cheque reader's box.
        [Fact]
        public void ChequeTabsOfANewDatabaseShowTheirTools()
        {
            Words.fillLangTable("ar");
            foreach (var (kind, word, tool) in new[] { ("MoneyOut", "ChecksO", "btn_PrintCheckTemplate"), ("MoneyOut", "ChecksRcvOut", "L_SearchChk"), ("MoneyIn", "ChecksM", "txt_CheckReader") })
            {
                Control screen = Screens.Open(kind);
                Label tab = Screens.Find<Panel>(screen, "panel2").Controls.OfType<Label>().Single(l => l.Text == Functions.getLangStr(word));
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                Assert.True(Screens.Find<Control>(screen, tool).Visible, word);
            }
        }

        // Alt+N on a receipt saves it and opens a new sale invoice (the invoice screen, the 2024 screens being off) for
        // its account.
        [Fact]
        public void AltNOnAReceiptOpensASaleInvoiceForItsAccount()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون فاتورة السند");
            Screens.Show(new Panel()).Dispose();
            var home = SelveLor.Welcome.StartForm.myHome;
            home.Show();
            home.TabMethod("new", "MoneyIn", "MoneyIn");
            Control receipt = home.tabControl1.SelectedTab.Controls[0];
            Screens.Find<Label>(receipt, "lbl_AccountID").Text = customer;
            Screens.Find<TextBox>(receipt, "txt_AccountString").Text = "زبون فاتورة السند";
            Screens.Find<Label>(receipt, "lblBox1").Text = "1001";
            Screens.Find<TextBox>(receipt, "txt_CashValue").Text = "40";
            typeof(SelveLor.Home.MainForm).GetMethod("MainForm_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(home, new object[] { null, new KeyEventArgs(Keys.Alt | Keys.N) });
            Assert.Equal(40, -Accounts.TotalMoney(customer));
            Control invoice = home.tabControl1.SelectedTab.Controls[0];
            Assert.StartsWith("Order-Invoice", invoice.AccessibleDescription);
            Assert.Equal(customer, Screens.Find<Control>(invoice, "lbl_AccountId").Text);
            Assert.Equal("زبون فاتورة السند", Screens.Find<TextBox>(invoice, "txt_AccountString").Text);
        }

        // The screens open from the main window's tabs (MainForm.TabLoad), not as placeholders.
        [Theory]
        [InlineData("MoneyIn", "txt_CashValue")]
        [InlineData("MoneyOut", "txt_CashValue")]
        [InlineData("AccountMoney", "txt_AccountStr")]
        [InlineData("AccountsTree", "tree_Accounts")]
        [InlineData("Account_1001", "textName")]
        [InlineData("AccountsDeleted", "dgv_Accounts")]
        [InlineData("MoneyByHandNew", "TotalIn")]
        [InlineData("FingerPrint", "btn_Enroll")]
        [InlineData("MoneyLessonsAll", "dgv")]
        [InlineData("MoneyLessonsNew-1", "txt_CarName")]
        [InlineData("MoneyLessonsTaoria-1", "txt_Mark")]
        [InlineData("CashDelivery", "txt_CashString")]
        [InlineData("ItemsWarrantyReport", "txt_ItemStr")]
        [InlineData("TimeAdd", "dataGridView_Times")]
        [InlineData("AccountsTelBook", "comboSearch")]
        [InlineData("NotesAll", "comboSearch")]
        [InlineData("AttachmentsAll", "comboSearch")]
        [InlineData("Tasks", "dataGridView_tasks")]
        [InlineData("Kasia", "txt_AccountString")]
        [InlineData("InvoicesTaxAll", "txt_SumVal")]
        [InlineData("InvoicesTaxPayment", "txt_SumVal")]
        [InlineData("MoneyFileIn", "txt_AccountStr")]
        [InlineData("MoneyFileAllOnly", "dgv")]
        [InlineData("MoneyFileAppointment", "Cmb_Room")]
        [InlineData("MoneyFileNotes", "txt_SearchStr")]
        [InlineData("DrAppointment", "dgv")]
        public void ScreenOpensFromTheMainWindow(string name, string control)
        {
            Control screen = Screens.Open(name);
            Assert.NotEmpty(screen.Controls.Find(control, true));
        }

        // An account is added from the tree (Add, then the button of its type, customer, whose
        // parent is the customers) with its phones, address and money data in one save, shows in the
        // tree, and is moved to the suppliers: it takes the next number there. A phone longer than its column (Tel2, 15)
        // is cut to it by the server that .ci/setup.sh sets up (a strict sql_mode refuses it and nothing is saved).
        [Fact]
        public void AccountIsCreatedInTheTreeAndMoved()
        {
            Assert.DoesNotContain("STRICT_TRANS_TABLES", TestDb.Scalar(MoneyDatabase.Name, "SELECT @@sql_mode").ToString());
            Assert.True(new AccountTypes { AccountTypeString = "زبون الشجرة", DefParent = "6", canEdit = "Y", isEmp = "N", isCash = "N", isLastPrice = "N", OrderNum = 1, isActive = "Y" }.insert());
            var tree = new SelveLor.Accounts.AccountsTree();
            using (Form window = Screens.Show(tree.PP))
            {
                Screens.Run(tree, "btnAdd_Click");
                var typeButton = Screens.Field<SelveLor.Style.CustomButton[]>(tree, "CB").First(b => b.labelText == "زبون الشجرة");
                Screens.Click(typeButton.GetPic);
                Control card = Screens.Current();
                Screens.Find<TextBox>(card, "textName").Text = "زبون الشجرة";
                foreach (var (box, text) in new[] { ("txt_tel1", "0599111222"), ("txt_tel2", "+970 599 333 444"), ("txt_email", "alpha@x.com"), ("txt_address1", "Main St 5"),
                    ("txt_MaxMoney", "5000"), ("txt_Days", "30"), ("txt_VerifyId", "5551"), ("txt_BankDet", "Bank A 123") })
                    Screens.Find<TextBox>(card, box).Text = text;
                string id = Screens.Find<TextBox>(card, "lbl_AccountId").Text;
                Assert.StartsWith("6", id);
                Screens.Click(Screens.Find<Control>(card, "btn_Save"));
                Assert.Equal("زبون الشجرة|972599111222|+970 599 333 44|alpha@x.com|Main St 5|5000|30|5551|Bank A 123", TestDb.Scalar(MoneyDatabase.Name,
                    $"SELECT CONCAT_WS('|', AccountString, Tel1, Tel2, Email, AccountAddress, MaxMoney, Days, VerifiedId, BankDetails) FROM accounts WHERE AccountId = '{id}'"));
                TreeNode node = SelveLor.Classes.Database.GlobalVars.AccountsTree.Nodes.Find(id, true).Single();

                var view = Screens.Field<TreeView>(tree, "tree_Accounts");
                view.SelectedNode = node;
                Screens.Run(tree, "MoveAccount_Click");
                tree.lbl_AccId.Text = "7";
                Screens.Answering(() => Screens.Run(tree, "btnAdd_Click"));
                string moved = Accounts.RetreiveAccountID("زبون الشجرة");
                Assert.StartsWith("7", moved);
                Assert.Equal("7", new Accounts(moved).ParentId);
            }
        }

        // An account that the server refuses (a phone longer than its column under a strict sql_mode) is not
        // saved, and its save ends at once instead of trying the next ids for ever: should it not end, the
        // program's connection is killed after 30 seconds and the test fails.
        [Fact]
        public void AccountRefusedByTheServerIsNotSavedAndItsSaveEnds()
        {
            var cmd = SelveLor.Classes.Database.MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.CommandText = "SET SESSION sql_mode = 'STRICT_ALL_TABLES';";
            cmd.ExecuteNonQuery();
            int thread = SelveLor.Classes.Database.MySQLClass.con1.ServerThread;
            try
            {
                Control card = Screens.Open("Account_0_6");
                Screens.Find<TextBox>(card, "textName").Text = "زبون الهاتف الطويل";
                Screens.Find<TextBox>(card, "txt_tel2").Text = "+970 599 333 444";
                using (new System.Threading.Timer(_ => TestDb.Exec(MoneyDatabase.Name, $"KILL {thread}"), null, 30000, Timeout.Infinite))
                    Screens.Click(Screens.Find<Control>(card, "btn_Save"));
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar(MoneyDatabase.Name, "SELECT COUNT(*) FROM accounts WHERE AccountString = 'زبون الهاتف الطويل'")));
            }
            finally
            {
                if (SelveLor.Classes.Database.MySQLClass.con1.State != System.Data.ConnectionState.Open)
                    SelveLor.Classes.Database.MySQLClass.openConnection();
                else
                {
                    cmd.CommandText = "SET SESSION sql_mode = @@GLOBAL.sql_mode;";
                    cmd.ExecuteNonQuery();
                }
            }
        }

        // A main account is added at the tree's root (its menu's "add main account"): the card takes
        // the root as its parent and the main type, and Ctrl+S saves the next top-level number, 9.
        [Fact]
        public void MainAccountIsAddedAtTheTreesRoot()
        {
            var tree = new SelveLor.Accounts.AccountsTree();
            using (Form window = Screens.Show(tree.PP))
            {
                tree.GetType().GetField("accountId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tree, "0");
                Screens.Run(tree, "addMainChild_Click");
                var home = SelveLor.Welcome.StartForm.myHome;
                home.Show();
                Control card = home.tabControl1.SelectedTab.Controls[0];
                Screens.Find<TextBox>(card, "textName").Text = "المرضى";
                typeof(SelveLor.Home.MainForm).GetMethod("MainForm_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(home, new object[] { null, new KeyEventArgs(Keys.Control | Keys.S) });
                Assert.Equal("9|2|0", TestDb.Scalar(MoneyDatabase.Name, "SELECT CONCAT(AccountId, '|', AccountType, '|', ParentId) FROM accounts WHERE AccountString = 'المرضى'"));
            }
        }

        // A journal entry is kept only when it balances: 100 debit against 60 credit is refused,
        // against 100 it is saved with its two lines.
        [Fact]
        public void JournalEntryIsSavedOnlyWhenItBalances()
        {
            string expense = CoreDatabase.NewAccount("5", "مصروف القيد");
            long before = Convert.ToInt64(TestDb.Scalar(MoneyDatabase.Name, "SELECT COUNT(*) FROM money WHERE MoneyType = 'ByHand'"));
            Control entry = Screens.Open("MoneyByHandNew");
            Screens.Find<TextBox>(entry, "txt_MoneyString").Text = "قيد يدوي";
            var rows = Screens.Find<Panel>(entry, "P3").Controls.OfType<SelveLor.Money.MByHand.ByHandControl>().ToList();
            Screens.Find<Label>(rows[0], "lbl_AccountId").Text = expense;
            Screens.Find<TextBox>(rows[0], "txt_Pos").Text = "100";
            Screens.Find<Label>(rows[1], "lbl_AccountId").Text = "1001";
            Screens.Find<TextBox>(rows[1], "txt_Neg").Text = "60";
            Screens.Click(Screens.Find<Control>(entry, "btn_Save"));
            Assert.Equal(before, Convert.ToInt64(TestDb.Scalar(MoneyDatabase.Name, "SELECT COUNT(*) FROM money WHERE MoneyType = 'ByHand'")));

            Screens.Find<TextBox>(rows[1], "txt_Neg").Text = "100";
            Screens.Click(Screens.Find<Control>(entry, "btn_Save"));
            Assert.Equal("100.00|2|0.00", TestDb.Scalar(MoneyDatabase.Name, "SELECT CONCAT(ROUND(SUM(d.MoneyPos), 2), '|', COUNT(*), '|', ROUND(SUM(d.MoneyPos - d.MoneyNeg), 2)) FROM moneydet AS d " +
                "WHERE d.MoneyId = (SELECT MAX(MoneyId) FROM money WHERE MoneyType = 'ByHand')"));
            Assert.Equal(100, Accounts.TotalMoney(expense));
        }

        // A tax entry (F7) at a rate of 2: 110 including 10% tax is split into 100 and 10 on the lines, kept as 220, 200
        // and 20; saved again it keeps those amounts.
        [Fact]
        public void TaxEntryInAnotherCurrencyKeepsItsAmountsWhenSavedAgain()
        {
            string expense = CoreDatabase.NewAccount("5", "مصروف قيد الضريبة"), supplier = CoreDatabase.NewAccount("7", "مورد قيد الضريبة"), taxAccount = CoreDatabase.NewAccount("2", "ضريبة قيد الضريبة");
            Assert.True(new Taxes { TaxString = "ضريبة القيد", TaxType = Taxes.Type.accTaxesInclusive, TaxValue = "10%", AccountId = taxAccount }.insert());
            Control entry = Screens.Open("MoneyByHandNew");
            Screens.Find<TextBox>(entry, "txt_MoneyString").Text = "قيد ضريبة";
            Screens.Find<TextBox>(entry, "txt_Curr2").Text = "2";
            var rows = Screens.Find<Panel>(entry, "P3").Controls.OfType<SelveLor.Money.MByHand.ByHandControl>().ToList();
            Screens.Find<Label>(rows[0], "lbl_AccountId").Text = expense;
            Screens.Find<TextBox>(rows[0], "txt_Pos").Text = "110";
            Screens.Find<Label>(rows[1], "lbl_AccountId").Text = supplier;
            Screens.Find<TextBox>(rows[1], "txt_Neg").Text = "110";
            Control taxSave = Screens.Find<Control>(entry, "SAVECLK");
            taxSave.Tag = "TAX";
            Screens.Answering(() => Screens.Click(taxSave), f =>
            {
                if (f.Controls.Find("lbl_Id", true).Length > 0)
                    Screens.Find<Label>(f, "lbl_Id").Text = taxAccount;
                else
                    Screens.Click(f.Controls[0].Controls.OfType<Button>().Single(b => b.Text.Contains("ضريبة القيد")));
            });
            string Amounts() => Convert.ToString(TestDb.Scalar(MoneyDatabase.Name, "SELECT GROUP_CONCAT(ROUND(d.MoneyPos + d.MoneyNeg) ORDER BY d.DetId) FROM moneydet AS d " +
                $"WHERE d.MoneyId = (SELECT MAX(MoneyId) FROM money WHERE MoneyType = 'ByHand' AND MoneyString = 'قيد ضريبة')"));
            Assert.Equal("220,200,20", Amounts());

            Screens.Click(Screens.Find<Control>(entry, "btn_Save"));
            Assert.Equal("220,200,20", Amounts());
        }

        // The wheel turned over a journal entry's lines and over a receipt's cheque rows (the screens' filters hand it to
        // the row under the mouse) moves them by a row.
        [Fact]
        public void TheWheelOverAJournalsLinesAndAReceiptsChequesMovesThem()
        {
            void Wheel(Panel rows, int delta)
            {
                Cursor.Position = rows.PointToScreen(new Point(10, 10));
                Message wheel = Message.Create(rows.FindForm().Handle, 0x20A, (IntPtr)(delta << 16), IntPtr.Zero);
                Application.FilterMessage(ref wheel);
            }
            Panel lines = Screens.Find<Panel>(Screens.Open("MoneyByHandNew"), "P3");
            Wheel(lines, -120);
            Assert.Equal(new[] { false, true }, lines.Controls.Cast<Control>().Take(2).Select(c => c.Visible));
            Wheel(lines, 120);
            Assert.True(lines.Controls[0].Visible);

            Control receipt = Screens.Open("MoneyIn");
            Label tab = Screens.Find<Panel>(receipt, "panel2").Controls.OfType<Label>().First(l => l.Text == Functions.getLangStr("ChecksM", ""));
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            Screens.Pump();
            Panel cheques = Screens.Find<Panel>(receipt, "P2");
            Wheel(cheques, -120);
            Assert.Equal(new[] { false, true }, cheques.Controls.Cast<Control>().Take(2).Select(c => c.Visible));
        }

        // An item card opened from the main window (as the home search's "add item" opens it) is
        // saved with its barcode and its price in a price list; the item is under its category.
        [Fact]
        public void ItemCardIsSavedWithItsPrice()
        {
            new ItemsTypes { ItemTypeId = "a_store", ItemTypeString = "مخزني" }.insert();
            new SelveLor.Classes.Items { ItemId = "9", ItemString = "فئة البطاقة", ItemType = "c_cont", ItemParent = "", ItemDefStore = 1, Barcode = "", isActive = 'Y' }.insert();
            var list = new PriceLists { PriceListString = "جمهور البطاقة", PriceListDesc = "", PriceListType = '1', isActive = 'Y' };
            list.insert();
            long listId = Convert.ToInt64(TestDb.Scalar(MoneyDatabase.Name, "SELECT MAX(PriceListId) FROM pricelists"));
            SelveLor.Welcome.Globals.GlobalVars.parameter1 = 0;
            SelveLor.Welcome.Globals.GlobalVars.parameter2 = "9";
            SelveLor.Welcome.Globals.GlobalVars.idParameter = "9001";

            Control card = Screens.Open("ItemsNew");
            Screens.Find<TextBox>(card, "txt_ItemName").Text = "صنف البطاقة";
            Screens.Find<TextBox>(card, "txt_BarcodeStr").Text = "7290000000017";
            var prices = Screens.Find<Panel>(card, "PPrices");
            Screens.Pump();
            var row = prices.Controls.OfType<SelveLor.Items.PriceListInfo>().Single(r => r.getItemsPrices().PriceListId == listId);
            row.txt_SellPrice.Text = "12.5";
            Screens.Click(Screens.Find<Control>(card, "btn_Add"));

            Assert.Equal("صنف البطاقة|9|a_store|7290000000017", TestDb.Scalar(MoneyDatabase.Name, "SELECT CONCAT(ItemString, '|', ItemParent, '|', ItemType, '|', Barcode) FROM items WHERE ItemId = '9001'"));
            Assert.Equal(12.5, Convert.ToDouble(TestDb.Scalar(MoneyDatabase.Name, $"SELECT SellPrice FROM itemsprices WHERE ItemId = '9001' AND PriceListId = {listId}")));
            Assert.True(Screens.Find<Control>(card, "btn_Save").Visible);
        }

        // A wedding booking (payments as vouchers of the customer, option Dress-Account-Searcher) is
        // saved (Ctrl+S) with its first payment: the rental voucher charges the price, the payment voucher
        // credits the payment, both kept under the booking (FileId).
        [Fact]
        public void WeddingBookingIsSavedWithItsPayment()
        {
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Dress-Account-Searcher", "Y");
            try
            {
                string customer = CoreDatabase.NewAccount("6", "عريس الحجز");
                Screens.Show(new Panel()).Dispose();
                var home = SelveLor.Welcome.StartForm.myHome;
                home.Show();
                UserParameter.CurrentUser.DefMoneyBox = "1001";
                home.TabMethod("new", "NoteWeddingsAdd", "NoteWeddingsAdd");
                Screens.Pump();
                Control booking = home.tabControl1.SelectedTab.Controls[0];
                Screens.Find<Label>(booking, "lbl_AccId").Text = customer;
                Screens.Find<TextBox>(booking, "txt_AccountName").Text = "عريس الحجز";
                Screens.Find<TextBox>(booking, "txt_suID").Text = "55";
                Screens.Find<TextBox>(booking, "price").Text = "400";
                Screens.Find<TextBox>(booking, "firstPay").Text = "150";
                typeof(SelveLor.Home.MainForm).GetMethod("MainForm_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(home, new object[] { null, new KeyEventArgs(Keys.Control | Keys.S) });

                string note = Convert.ToString(TestDb.Scalar(MoneyDatabase.Name, "SELECT MAX(NoteId) FROM notes"));
                Assert.Equal($"{customer}|55|400", TestDb.Scalar(MoneyDatabase.Name, $"SELECT CONCAT(NoteTitle, '|', NoteF3, '|', NoteF4) FROM notes WHERE NoteId = {note}"));
                Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar(MoneyDatabase.Name, $"SELECT COUNT(*) FROM money WHERE FileId = {note}")));
                Assert.Equal(250, Accounts.TotalMoney(customer));
                Assert.Equal(150.0, Convert.ToDouble(TestDb.Scalar(MoneyDatabase.Name, "SELECT SUM(d.MoneyPos) FROM money AS m JOIN moneydet AS d ON d.MoneyId = m.MoneyId " +
                    $"WHERE m.FileId = {note} AND d.theAccountId = '1001'")));
            }
            finally { SelveLor.Classes.Database.SystemOptions.StoreOneOption("Dress-Account-Searcher", "N"); }
        }

        // A return of 100 with a discount of 5 and a tax of 15, posted by the 2024 system (not closed): its return line
        // goes to the store's return account and the voucher balances.
        [Theory]
        [InlineData("ReturnSell")]
        [InlineData("ReturnBuy")]
        public void A2024ReturnVoucherWithDiscountAndTaxBalancesOnTheStoresReturnAccount(string type)
        {
            var invoice = new Invoices { invoiceType = type, theAccountId = "1", totValue = 100 };
            invoice.InvoiceDetailList.Add(new InvoicesDet { theItemId = "x", Quantity = 1, Price = 100, StoreId = 1 });
            var money = new Money();
            SelveLor.Classes.Helper.MoneyHelper24.PutMoneyData(money, invoice, 0, 15, 5, "", "5");
            Stores store = Stores.retreiveStore(1);
            Assert.Equal(type == "ReturnSell" ? store.RSDefAccount : store.RBDefAccount, money.MoneyDetailList.Single(d => d.MoneyDetType == "2").theAccountId);
            Assert.Equal(money.MoneyDetailList.Sum(d => d.MoneyPos), money.MoneyDetailList.Sum(d => d.MoneyNeg), 2);
        }

        // Two readings of one resource for one project on one day make one line of the resources'
        // report, with their consumption and cost added up.
        [Fact]
        public void KasiaReportAddsUpTheReadingsOfADay()
        {
            using (var con = TestDb.Open(MoneyDatabase.Name))
                TestDb.Exec(con, "INSERT INTO resources (ResourceId, ResourceString, ResourceType) VALUES (9601, 'عداد التقرير', 'Kasia');" +
                    "INSERT INTO projects (ProjectId, ProjectString) VALUES (9601, 'مشروع العداد');" +
                    "INSERT INTO invoices (InvoiceId, InvoiceDate) VALUES (9601, '2031-05-05 08:00:00'), (9602, '2031-05-05 18:00:00');" +
                    "INSERT INTO kasia (rscid, PrevRead, CurrRead, Price, InvId, PrjId) VALUES (9601, 100, 130, 2, '9601', 9601), (9601, 130, 150, 2, '9602', 9601);");
            var report = Kasia.ReportKasia("2031-05-05", "2031-05-05", "9601");
            Assert.Equal("50 100", string.Join("|", report.Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToDouble(r["C5"]) + " " + Convert.ToDouble(r["C7"]))));
        }

        // A receipt paid by card alone (the card box switched on, ShowVisa, 50 on the card, no cash): the voucher is saved with
        // its card line, not taken for a voucher of zero and deleted.
        [Fact]
        public void AReceiptPaidByCardAloneIsSaved()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون سند الفيزا");
            string visaBox = CoreDatabase.NewAccount("1", "صندوق الفيزا");
            var screen = new SelveLor.Money.InOut(Enums.MoneyType.MoneyIn.ToString(), "");
            using (Form window = Screens.Show(screen.PP))
            {
                screen.GetType().GetField("ShowVisa", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(screen, true);
                Screens.Find<Label>(screen.PP, "lbl_AccountID").Text = customer;
                Screens.Find<TextBox>(screen.PP, "txt_AccountString").Text = "زبون سند الفيزا";
                Screens.Find<Label>(screen.PP, "lbl_VisaId").Text = visaBox;
                Screens.Find<TextBox>(screen.PP, "txt_VisaValue").Text = "50";

                Screens.Answering(() => Screens.Run(screen, "btn_Save_Click"));

                Assert.NotEqual(0, screen.money.MoneyId);
                Assert.Equal(-50, Accounts.TotalMoney(customer));
                Assert.Equal(50, Accounts.TotalMoney(visaBox));
            }
        }

        // The bank report of a bank with a deposit of 100, a cheque of 50 coming in and one of 30 going out: the
        // totals it returns are the sums of its two amount columns, 30 withdrawn and 150 added, whose difference is
        // its balance of 120.
        [Fact]
        public void BankReportTotalsAreItsColumnsAndMakeItsBalance()
        {
            string banks = CoreDatabase.NewAccount("1", "بنوك الكشف البنكي"), bank = CoreDatabase.NewAccount(banks, "بنك الكشف البنكي");
            string customer = CoreDatabase.NewAccount("6", "زبون الكشف البنكي"), supplier = CoreDatabase.NewAccount("7", "مورد الكشف البنكي");
            MoneyDet ChequeLine(string account, double pos, double neg) =>
                new MoneyDet { theAccountId = account, MoneyPos = pos, MoneyNeg = neg, MoneyDetString = "", MoneyDetType = "Checks", Checks = 1 };
            CoreDatabase.Voucher(DateTime.Now, CoreDatabase.Line(bank, 100, 0), CoreDatabase.Line("1001", 0, 100));
            long chequeIn = CoreDatabase.Voucher(DateTime.Now, ChequeLine(customer, 0, 50), ChequeLine(bank, 50, 0)).MoneyId;
            long chequeOut = CoreDatabase.Voucher(DateTime.Now, ChequeLine(supplier, 30, 0), ChequeLine(bank, 0, 30)).MoneyId;
            TestDb.Exec(MoneyDatabase.Name, "INSERT INTO checksdet (MoneyId, Status, CheckDate, CheckValue, ChID, RefId) VALUES " +
                $"({chequeIn * 10 + 1}, 'In', CURDATE(), 50, 'ك1', 0), ({chequeOut * 10 + 1}, 'Out', CURDATE(), 30, 'ك2', 0)");

            var dt = new System.Data.DataTable();
            for (int i = 0; i < 10; i++) dt.Columns.Add("C" + i);
            string from = DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd"), to = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd");
            double[] totals = new Money().BankReport(banks, dt, from, to);

            Assert.Equal(5, dt.Rows.Count);
            Assert.Equal(new double[] { 30, 150, 120 }, totals);
        }
    }
}
