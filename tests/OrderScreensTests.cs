using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelveLor.Classes;
using Xunit;

namespace Enterprise.Tests
{
    // 001 started with the database selvelor_orderscreens_test, the administrator logged in: the order and note screens
    // opened from the main window (MainForm.TabMethod) as the user opens them.
    public class OrderScreensProgram : AdminProgram
    {
        public new static readonly string Name = TestDb.Own("selvelor_orderscreens_test");
        public OrderScreensProgram() : base(Name) { }
    }

    [Collection("SelveLor database")]
    public class OrderScreensTests : IClassFixture<OrderScreensProgram>
    {
        static readonly string Name = OrderScreensProgram.Name;

        static string Scalar(string sql) => Convert.ToString(TestDb.Scalar(Name, sql));

        static void Exec(string sql)
        {
            using (var con = TestDb.Open(Name)) TestDb.Exec(con, sql);
        }

        static T Find<T>(Control parent, string name) where T : Control => AdminProgram.Find<T>(parent, name);

        static void MouseDown(Control c, MouseButtons button = MouseButtons.Left) =>
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new MouseEventArgs(button, 1, 1, 1, 0) });

        // Two notices of new invoices (ConfigFiles/InvSMS.txt: a click prints): a click on one prints its invoice on the
        // invoices' printer (Printer1) and removes that notice only; the notice of an invoice that is not saved stays.
        [Fact]
        public void ANoticeOfANewInvoicePrintsItAndGoesOnlyWhenPrinted()
        {
            CoreDatabase.NewItem("sms-pen", "قلم الإشعار");
            string customer = CoreDatabase.NewAccount("6", "زبون الإشعار");
            Invoices first = CoreDatabase.Invoice("Sell", customer, ("sms-pen", -2, 3)), second = CoreDatabase.Invoice("Sell", customer, ("sms-pen", -1, 3));
            File.WriteAllText("ConfigFiles/InvSMS.txt", "");
            Panel notices = AdminProgram.Home.SMSPanel;
            try
            {
                notices.Controls.Clear();
                AdminProgram.Home.addSMS("طلب " + first.InvoiceId + "|1", 1, first);
                AdminProgram.Home.addSMS("طلب " + second.InvoiceId + "|2", 1, second);
                AdminProgram.Home.addSMS("طلب 0|3", 1, new Invoices());
                int jobs = AlveTroTests.Jobs("Printer1");
                MouseDown(notices.Controls[0]);
                Assert.True(AlveTroTests.Jobs("Printer1") > jobs);
                Assert.Equal(new[] { "2", "3" }, notices.Controls.Cast<Control>().Select(c => c.Tag.ToString()).ToArray());
                MouseDown(notices.Controls[1]);
                Assert.Equal(new[] { "2", "3" }, notices.Controls.Cast<Control>().Select(c => c.Tag.ToString()).ToArray());
            }
            finally
            {
                File.Delete("ConfigFiles/InvSMS.txt");
                notices.Controls.Clear();
            }
        }
    }
}
