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
    // The screens of 001's money, accounts, items and notes folders, constructed as MainForm.TabLoad
    // constructs them and shown in a window, on the database of the collection.
    public static class Screens
    {
        public static Form Show(Panel PP)
        {
            if (SelveLor.Welcome.Globals.GlobalVars.PrivilegesTable.Count == 0)
                Privileges.fillPrivilegesTable(UserParameter.CurrentUser.theCategoryId);
            if (SelveLor.Classes.Database.MySQLClass.CmdLog == null)
                SelveLor.Classes.Database.MySQLClass.OpenLogConnection();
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

        public static void CloseMainWindow()
        {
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
        public static void Answering(Action action)
        {
            var known = Application.OpenForms.Cast<Form>().ToList();
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !known.Contains(f) && f.Modal).ToList())
                    f.DialogResult = DialogResult.OK;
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
            Pump();
            return SelveLor.Welcome.StartForm.myHome.tabControl1.SelectedTab.Controls[0];
        }

        // A handler of the screen, as its button or key runs it.
        public static void Run(object screen, string handler) =>
            screen.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(screen, new object[] { null, null });
    }

    [Collection("SelveLor database")]
    public class MoneyTests : IDisposable
    {
        public MoneyTests(CoreDatabase db) { }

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
            using (var con = TestDb.Open(CoreDatabase.Name))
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
                Assert.Equal("MoneyIn", TestDb.Scalar(CoreDatabase.Name, $"SELECT MoneyType FROM money WHERE MoneyId = {id}"));
                Assert.Equal(0.0, Convert.ToDouble(TestDb.Scalar(CoreDatabase.Name, $"SELECT SUM(MoneyPos - MoneyNeg) FROM moneydet WHERE MoneyId = {id}")));
                Assert.Equal(-150, Accounts.TotalMoney(customer));
                Assert.Equal("778899|50|In", TestDb.Scalar(CoreDatabase.Name, $"SELECT CONCAT(ChId, '|', CheckValue, '|', Status) FROM checksdet WHERE MoneyId = {id * 10 + 1}"));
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

        // The screens open from the main window's tabs (MainForm.TabLoad), not as placeholders.
        [Theory]
        [InlineData("MoneyIn", "txt_CashValue")]
        [InlineData("MoneyOut", "txt_CashValue")]
        [InlineData("AccountMoney", "txt_AccountStr")]
        [InlineData("AccountsTree", "tree_Accounts")]
        [InlineData("Account_1001", "textName")]
        [InlineData("AccountsDeleted", "dgv_Accounts")]
        public void ScreenOpensFromTheMainWindow(string name, string control)
        {
            Control screen = Screens.Open(name);
            Assert.NotEmpty(screen.Controls.Find(control, true));
            var tabs = SelveLor.Welcome.StartForm.myHome.tabControl1;
            tabs.TabPages.Remove(tabs.SelectedTab);
        }

        // An account is added under the customers from the tree's account card, shows in the
        // tree, and is moved to the suppliers: it takes the next number there.
        [Fact]
        public void AccountIsCreatedInTheTreeAndMoved()
        {
            var tree = new SelveLor.Accounts.AccountsTree();
            using (Form window = Screens.Show(tree.PP))
            {
                Control card = Screens.Open("Account_0_6" + SelveLor.Welcome.Globals.GlobalVars.SEPD2 + "فرعي");
                Screens.Find<TextBox>(card, "textName").Text = "زبون الشجرة";
                string id = Screens.Find<TextBox>(card, "lbl_AccountId").Text;
                Assert.StartsWith("6", id);
                Screens.Click(Screens.Find<Control>(card, "btn_Save"));
                Assert.Equal("زبون الشجرة", Accounts.RetreiveAccountString(id));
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
    }
}
