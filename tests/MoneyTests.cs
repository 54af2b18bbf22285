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
            var window = new Form { Size = new Size(1366, 768) };
            window.Controls.Add(PP);
            window.Show();
            Pump();
            return window;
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

        // A handler of the screen, as its button or key runs it.
        public static void Run(object screen, string handler) =>
            screen.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(screen, new object[] { null, null });
    }

    [Collection("SelveLor database")]
    public class MoneyTests
    {
        public MoneyTests(CoreDatabase db) { }

        // A receipt voucher: 100 in cash and a cheque of 50, from a customer; the cheque row's value
        // is the voucher's cheque total, and the saved voucher balances.
        [Fact]
        public void ReceiptVoucherWithACheckIsSaved()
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
        }
    }
}
