using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Home;
using SelveLor.Welcome;
using Xunit;

namespace Enterprise.Tests
{
    // The screens of orders, POS, PlayStation and tables, opened as the home's menus open them:
    // through MainForm.TabMethod in the program that StartedProgram starts, with the default
    // administrator logged in.
    [Collection("SelveLor database")]
    public class OrdersTests : IClassFixture<StartedProgram>
    {
        readonly MainForm home = StartForm.myHome;

        public OrdersTests(StartedProgram program)
        {
            if (UserParameter.CurrentUser != null) return;
            Control login = home.tabControl1.TabPages[0].Controls[0];
            login.Controls.OfType<TextBox>().Single().Text = "";
            login.Controls.OfType<Button>().Single().PerformClick();
        }

        static void Pump()
        {
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        // Opens a screen by its name in a new tab and lets it paint; gives the tab's panel.
        Control Open(string name)
        {
            home.TabMethod("new", name, name);
            Pump();
            return home.tabControl1.SelectedTab.Controls[0];
        }

        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        [Fact]
        public void ATaxRowTypedInTheTablesScreenIsSaved()
        {
            Control pp = Open("TableTaxes");
            Control row = pp.Controls.Find("TaxControl", true).First(r => r.Visible);
            Find<TextBox>(row, "TaxString").Text = "ضريبة المبيعات";
            Find<TextBox>(row, "TaxValue").Text = "16%";
            Find<TextBox>(row, "AccountString").Text = "الصندوق";
            Find<Label>(row, "AccountStringId").Text = "1001";
            Find<Button>(pp, "SAVECLK").PerformClick();

            Assert.Equal("16%|1001|Y", TestDb.Scalar(StartedProgram.Name, "SELECT CONCAT(TaxValue, '|', AccountId, '|', isActive) FROM taxes WHERE TaxString = 'ضريبة المبيعات'"));
            // Saving again updates the same row: a value without % is refused.
            Find<TextBox>(row, "TaxValue").Text = "16";
            Find<Button>(pp, "SAVECLK").PerformClick();
            Assert.Equal("16%", TestDb.Scalar(StartedProgram.Name, "SELECT TaxValue FROM taxes WHERE TaxString = 'ضريبة المبيعات'"));
        }
    }
}
