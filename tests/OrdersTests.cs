using System;
using System.Linq;
using System.Reflection;
using SelveLor.Classes;
using System.Threading;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Home;
using SelveLor.Orders;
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
            // The words of the kinds of invoices, which saving an invoice names its voucher by
            // (the new database has no words).
            TestDb.Exec(TestDb.Open(StartedProgram.Name), "REPLACE INTO words (WordId, LangId, WordString, type) VALUES " +
                "('Sell', 'ar', 'بيع', ''), ('Buy', 'ar', 'شراء', ''), ('ReturnSell', 'ar', 'مرتجع بيع', ''), ('ReturnBuy', 'ar', 'مرتجع شراء', '')");
            // The words that the invoice/order screen reads straight from the table (a missing
            // one would stop it), each standing for itself.
            string[] screenWords = { "AccountName", "ActualWeight", "ActualWeightTotal", "Address", "Amount", "ApproxWeight", "ApproxWeightTotal",
                "BeforeTaxAndDiscount", "BuyOrderEdit", "BuyOrderNew", "GetDate", "GiverSign", "InvoiceBuy", "InvoiceDate", "InvoiceEdit", "InvoiceMachine",
                "InvoiceSell", "InvoiceType", "Length", "MWeight", "ManualId", "Notes", "OrderDate", "OrderEdit", "OrderNumber", "OrderReportTitle", "OrderType",
                "OtherAccount", "ParentBarcode", "PiecesCount", "Project", "ReceiverSign", "SellOrderEdit", "SellOrderNew", "Shelf", "Store", "Tel1", "Tel2",
                "TelNum", "TotalMoney", "TotalWeight" };
            TestDb.Exec(TestDb.Open(StartedProgram.Name), "INSERT IGNORE INTO words (WordId, LangId, WordString, type) VALUES " +
                string.Join(", ", screenWords.Select(w => $"('{w}', 'ar', '{w}', '')")));
            SelveLor.Classes.Words.fillLangTable("ar");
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

        // A click on a control as the user gives it (CustomButton and PictureBox have no PerformClick).
        static void Click(Control c) => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });

        static string Scalar(string sql) => Convert.ToString(TestDb.Scalar(StartedProgram.Name, sql));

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
    
        // Invoices between the dates with what was paid with them: the totals of the screen.
        [Fact]
        public void InvoicesMoneyTotalsTheInvoicesAndTheirPayments()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الدفعات");
            Invoices invoice = CoreDatabase.Invoice("Sell", customer, ("money-pen", 4, 5));
            TestDb.Exec(TestDb.Open(StartedProgram.Name), $"INSERT INTO moneydet (MoneyId, DetId, theAccountId, MoneyPos, MoneyNeg, MoneyDetType, theinvoiceid) VALUES (900, 1, '{customer}', 0, 15, 'dofaaAcc', {invoice.InvoiceId})");
            Control pp = Open("InvoicesMoney");
            DataGridView dgv = Find<DataGridView>(pp, "dgv");
            DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == invoice.InvoiceId.ToString());
            Assert.Equal(new[] { "20", "15", "5" }, new[] { "القيمة", "الدفعة", "المتبقي" }.Select(c => row.Cells[c].Value.ToString()).ToArray());
            Assert.Equal(dgv.Rows.Cast<DataGridViewRow>().Sum(r => Convert.ToDouble(r.Cells["المتبقي"].Value)).ToString("0.0"), Find<TextBox>(pp, "txt_rem").Text);
        }

        // An invoice ticked as closed is saved as closed, and unticked again it is not.
        [Fact]
        public void CloseInvoicesSavesTheClosedMark()
        {
            Invoices invoice = CoreDatabase.Invoice("Sell", CoreDatabase.NewAccount("6", "زبون الإقفال"), ("close-pen", 1, 3));
            Control pp = Open("CloseInvoices");
            DataGridView dgv = Find<DataGridView>(pp, "dgv");
            DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == invoice.InvoiceId.ToString());
            row.Cells["مغلق"].Value = true;
            Click(Find<Control>(pp, "btn_Save"));
            Assert.Equal("True", Scalar($"SELECT isClosed FROM closed WHERE MyId = {invoice.InvoiceId} AND MyType = 'Invoice'"));
            row.Cells["مغلق"].Value = false;
            Click(Find<Control>(pp, "btn_Save"));
            Assert.Equal("0", Scalar($"SELECT COUNT(*) FROM closed WHERE MyId = {invoice.InvoiceId}"));
        }

        // A line typed in the order form is saved with the order.
        [Fact]
        public void AnOrderTypedInTheOrderFormIsSaved()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الطلبية");
            CoreDatabase.NewItem("form-pen", "قلم الطلبية");
            Control pp = Open("order");
            Find<Label>(pp, "lbl_accountId").Text = customer;
            Click(Find<Button>(pp, "button1"));
            OrderDetPanel line = pp.Controls.Find("pnl_OrderDets", true)[0].Controls.OfType<OrderDetPanel>().Single();
            Find<TextBox>(line, "txt_ItemString").Text = "قلم الطلبية";
            Find<Label>(line, "lbl_ItemId").Text = "form-pen";
            Find<TextBox>(line, "txt_Quantity").Text = "3";
            Find<TextBox>(line, "txt_Price").Text = "2.5";
            Click(Find<PictureBox>(pp, "IMGBTN2"));
            Assert.Equal("3.000000|2.5", Scalar($"SELECT CONCAT(d.Quantity, '|', d.Price) FROM ordersdet AS d JOIN orders AS o ON o.OrderId = d.theOrderId WHERE o.theAccountId = '{customer}' AND d.theItemId = 'form-pen'"));
        }
    
        // A click on a free cell of the POS buttons' designer adds a button to the live preview.
        [Fact]
        public void APosButtonAddedInTheDesignerShowsInThePreview()
        {
            SplitContainer split = (SplitContainer)Open("POSButtons");
            Control designer = split.Panel1.Controls[0], grid = designer.Controls[0];
            TableLayoutPanel preview = split.Panel2.Controls.OfType<TableLayoutPanel>().Single();
            int before = preview.Controls.Count;
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, grid.Width - 5, grid.Height - 5, 0) });
            Assert.Equal(before + 1, preview.Controls.Count);
            Assert.Contains(preview.Controls.Cast<Control>(), c => c.Text.StartsWith("Button"));
        }
    
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(o, args);

        // A PlayStation station is opened, played for half an hour at 60 an hour, stopped and
        // saved: its invoice bills the time.
        [Fact]
        public void APlayStationSessionIsTimedAndBilled()
        {
            CoreDatabase.NewItem("ps-time", "وقت اللعب");
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Play-Station-Item-Id", "ps-time");
            Assert.True(new Resources { ResourceString = "شاشة 1", ResourceType = "Room", ResourceF1 = "60", ResourceF7 = "شاشات" }.insert());
            Control pp = Open("PlayStationNew");
            Control tile = Find<Panel>(pp, "P_Tables").Controls.Cast<Control>().Single(c => c.Text == "شاشة 1");
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            Find<TextBox>(pp, "txt_cost").Text = "60";
            Find<Button>(pp, "btn_AddTime").PerformClick();
            DataGridView time = Find<DataGridView>(pp, "dgv_Time");
            time.Rows[0].Cells["start"].Value = DateTime.Now.AddMinutes(-30).ToString("hh:mm:ss tt");
            Find<Button>(pp, "btn_StopTime").PerformClick();
            Assert.Equal(30, double.Parse(Find<TextBox>(pp, "txt_TotTime").Text), 0);
            Click(Find<Control>(pp, "btn_Save"));
            // A sell invoice of the station: its value and its line of the time item (sold
            // quantities are negative).
            Assert.Equal("30|-30", Scalar("SELECT CONCAT(ROUND(i.totValue), '|', ROUND(SUM(d.Quantity * d.Price))) FROM invoicesdet AS d JOIN invoices AS i ON i.InvoiceId = d.theInvoiceId JOIN resources AS r ON r.ResourceId = i.ResourceId WHERE r.ResourceString = 'شاشة 1' AND d.theItemId = 'ps-time' GROUP BY i.InvoiceId"));
        }
            // A sale typed by hand in the invoice screen: a customer, one line of 3 at 2.5; the
        // total follows the line, and the save stores the invoice and posts its voucher (the
        // customer owes the total, the sales account takes it).
        [Fact]
        public void ASellInvoiceEnteredByHandIsSavedAndItsVoucherPosted()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الفاتورة");
            CoreDatabase.NewItem("inv-pen", "قلم الفاتورة");
            Control pp = Open("InvoicesSellNew");
            Find<Label>(pp, "lbl_AccountId").Text = customer;
            Panel line = Find<Panel>(pp, "PAll").Controls.OfType<Panel>().First();
            Find<TextBox>(line, "itemType").Text = "قلم الفاتورة";
            Find<Label>(line, "itemId").Text = "inv-pen";
            Find<TextBox>(line, "T1").Text = "3";
            Find<TextBox>(line, "T3").Text = "2.5";
            Assert.Equal("7.5", Find<TextBox>(pp, "txt_totalAmount").Text);
            Click(Find<Control>(pp, "btn_Save"));
            Pump();
            string invoiceId = Scalar($"SELECT MAX(InvoiceId) FROM invoices WHERE theAccountId = '{customer}' AND InvoiceType = 'Sell'");
            Assert.Equal("7.5|-3.000000|2.5", Scalar($"SELECT CONCAT(i.totValue, '|', d.Quantity, '|', d.Price) FROM invoices AS i JOIN invoicesdet AS d ON d.theInvoiceId = i.InvoiceId WHERE i.InvoiceId = {invoiceId}"));
            Assert.Equal("7.5", Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {invoiceId} AND theAccountId = '{customer}'"));
            Assert.Equal("7.5", Scalar($"SELECT SUM(MoneyNeg) FROM moneydet WHERE theInvoiceId = {invoiceId} AND theAccountId = '4001'"));
        }
    }
}
