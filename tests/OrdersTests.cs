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

        // A key pressed on the main window.
        void Key(Keys key) => typeof(MainForm).GetMethod("MainForm_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(home, new object[] { null, new KeyEventArgs(key) });

        // The touch screen opened on a category (prefix-cat) of a tea (prefix-tea) sold at 3 from the first price list, the tea tapped taps times.
        Control TouchTea(string prefix, string name, int taps)
        {
            Assert.True(new Items { ItemId = prefix + "-cat", ItemString = "مشروبات " + name, ItemType = "c_cont" }.insert());
            Assert.True(new Items { ItemId = prefix + "-tea", ItemString = "شاي " + name, ItemType = "a_store", ItemParent = prefix + "-cat" }.insert());
            new ItemsPrices { PriceListId = 1, ItemId = prefix + "-tea", SellPrice = 3, BuyPrice = 1, itemunit = "" }.insert();
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Touch-Orders-Price-List", "1");
            TouchOrder.ResetVars();
            Control pp = Open("OrdersTouch");
            Screens.Click(Find<Panel>(pp, "PCats").Controls.OfType<Label>().Single(l => l.Tag is Items i && i.ItemId == prefix + "-cat"));
            Label tea = Find<Panel>(pp, "PItems").Controls.OfType<Label>().Single(l => l.Tag.ToString().StartsWith(prefix + "-tea"));
            MethodInfo mouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int i = 0; i < taps; i++) mouseDown.Invoke(tea, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            return pp;
        }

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

        // A discount saved twice stays one row, an edit of it is saved in that row, and its emptied account is refused.
        [Fact]
        public void ADiscountSavedTwiceStaysOneRowItsEditIsSavedAndItsEmptiedAccountRefused()
        {
            Control pp = Open("TableDiscounts");
            Control row = pp.Controls.Find("DiscountControl", true).First(r => r.Visible);
            Find<TextBox>(row, "DisString").Text = "خصم الجملة";
            Find<TextBox>(row, "DisValue").Text = "5%";
            foreach (string account in new[] { "BuyAccountString", "SellAccountString" })
            {
                Find<TextBox>(row, account).Text = "الصندوق";
                Find<Label>(row, account + "Id").Text = "1001";
            }
            Find<Button>(pp, "SAVECLK").PerformClick();
            Find<Button>(pp, "SAVECLK").PerformClick();
            Find<TextBox>(row, "DisValue").Text = "7%";
            Find<Button>(pp, "SAVECLK").PerformClick();
            Assert.Equal("7%", Scalar("SELECT GROUP_CONCAT(DiscountValue) FROM discounts WHERE DiscountString = 'خصم الجملة'"));
            // Its purchase account box emptied, it is refused: the message shows and the account stays.
            Find<TextBox>(row, "BuyAccountString").Text = "";
            Find<Button>(pp, "SAVECLK").PerformClick();
            Assert.Contains(pp.Controls.OfType<Label>(), l => l.Text == "أدخل اسم حساب خصم المشتريات");
            Assert.Equal("1001", Scalar("SELECT BuyAccountId FROM discounts WHERE DiscountString = 'خصم الجملة'"));
        }

        // Rows with a search box (the account types' main account) leave empty rows in sight under the saved ones, so
        // three types are typed one after the other, and the scroll arrows stand on the panel beside the rows.
        [Fact]
        public void ThreeAccountTypesAreTypedOneAfterTheOtherInTheRowsInSight()
        {
            Control pp = Open("TableAccountType");
            Panel p2 = Find<Panel>(pp, "P2");
            string[] names = { "نوع أول", "نوع ثان", "نوع ثالث" };
            foreach (string name in names)
            {
                Control row = p2.Controls.OfType<SelveLor.Tables.AccountTypes.AccountTypesControl>().First(r => r.Visible && Find<TextBox>(r, "AccountTypeString").Text == "");
                Assert.True(row.Bottom <= p2.Height);
                Assert.InRange(Find<Control>(p2, "Scroll_U").Left, 0, row.Left - Find<Control>(p2, "Scroll_U").Width);
                Find<TextBox>(row, "AccountTypeString").Text = name;
                Find<Button>(pp, "SAVECLK").PerformClick();
            }
            Assert.Equal("3", Scalar($"SELECT COUNT(*) FROM accounttypes WHERE AccountTypeString IN ('{string.Join("', '", names)}')"));
        }

        // A currency typed as the headers ask (abbreviation, name, value) is saved with its abbreviation as its code.
        [Fact]
        public void ACurrencyTypedAsTheHeadersAskIsSaved()
        {
            Control pp = Open("TableCurrency");
            TextBox[] boxes = pp.Controls.Find("CurrencyControl", true).Where(r => r.Visible).Select(r => r.Controls[0].Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<TextBox>().ToArray()).First(b => b[0].Text == "");
            Control[] titles = pp.Controls.Find("CurrencyHeaderControl", true)[0].Controls[0].Controls.Cast<Control>().Skip(1).ToArray();
            var typed = new System.Collections.Generic.Dictionary<string, string> { { "الاختصار", "USD" }, { "العملة", "Dollar" }, { "القيمة", "3.5" } };
            for (int i = 0; i < titles.Length; i++) boxes[i].Text = typed[titles[i].Text];
            Find<Button>(pp, "SAVECLK").PerformClick();
            Assert.Equal("USD|Dollar|3.5", Scalar("SELECT CONCAT(CurrStr, '|', CurrString, '|', CurrVal) FROM currency WHERE CurrString = 'Dollar'"));
        }
    
        // Invoices between the dates with what was paid with them: the totals of the screen.
        [Fact]
        public void InvoicesMoneyTotalsTheInvoicesAndTheirPayments()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الدفعات");
            Invoices invoice = CoreDatabase.Invoice("Sell", customer, ("money-pen", 4, 5));
            TestDb.Exec(StartedProgram.Name, $"INSERT INTO moneydet (MoneyId, DetId, theAccountId, MoneyPos, MoneyNeg, MoneyDetType, theinvoiceid) VALUES (900, 1, '{customer}', 0, 15, 'dofaaAcc', {invoice.InvoiceId})");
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
            Screens.Click(Find<Control>(pp, "btn_Save"));
            Assert.Equal("True", Scalar($"SELECT isClosed FROM closed WHERE MyId = {invoice.InvoiceId} AND MyType = 'Invoice'"));
            row.Cells["مغلق"].Value = false;
            Screens.Click(Find<Control>(pp, "btn_Save"));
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
            Screens.Click(Find<Button>(pp, "button1"));
            OrderDetPanel line = pp.Controls.Find("pnl_OrderDets", true)[0].Controls.OfType<OrderDetPanel>().Single();
            Find<TextBox>(line, "txt_ItemString").Text = "قلم الطلبية";
            Find<Label>(line, "lbl_ItemId").Text = "form-pen";
            Find<TextBox>(line, "txt_Quantity").Text = "3";
            Find<TextBox>(line, "txt_Price").Text = "2.5";
            Screens.Click(Find<PictureBox>(pp, "IMGBTN2"));
            Assert.Equal("3.000000|2.5", Scalar($"SELECT CONCAT(d.Quantity, '|', d.Price) FROM ordersdet AS d JOIN orders AS o ON o.OrderId = d.theOrderId WHERE o.theAccountId = '{customer}' AND d.theItemId = 'form-pen'"));
        }

        // A sale order typed in the invoice/order screen: with no order status entered the status box is hidden and the
        // order is saved without one; once statuses are entered, the user's default status (privilege 4) is chosen and
        // saved with the order.
        [Fact]
        public void AnOrderTypedInTheOrderScreenIsSavedWithItsDefaultStatus()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون حالة الطلبية");
            CoreDatabase.NewItem("status-pen", "قلم حالة الطلبية");
            string Save()
            {
                Saved("OrdersSellNew", customer, ("status-pen", "2", "4"));
                return Scalar($"SELECT CONCAT(COUNT(*), '|', MAX(orderstatus)) FROM orders WHERE theAccountId = '{customer}' AND OrderId = (SELECT MAX(OrderId) FROM orders WHERE theAccountId = '{customer}')");
            }
            Assert.Equal("1|0", Save());
            var first = new OrderStatus { StatusStr = "جديدة" };
            var second = new OrderStatus { StatusStr = "مؤكدة" };
            Assert.True(first.insert() && second.insert());
            Assert.True(new OrderStatusPrivilege { userid = 1, StatusId = second.ID, OpType = "4" }.insert());
            try
            {
                Assert.Equal("1|" + second.ID, Save());
            }
            finally
            {
                OrderStatusPrivilege.delete("1");
                first.delete();
                second.delete();
            }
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
        // saved (Ctrl+S): its invoice bills the time.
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
            // The hour's price stays under the time grid as the screen grows to its tab.
            Assert.True(time.Bottom <= Find<TextBox>(pp, "txt_cost").Top);
            time.Rows[0].Cells["start"].Value = DateTime.Now.AddMinutes(-30).ToString("hh:mm:ss tt");
            Find<Button>(pp, "btn_StopTime").PerformClick();
            Assert.Equal(30, double.Parse(Find<TextBox>(pp, "txt_TotTime").Text), 0);
            // Ctrl+S on the main window saves it.
            Key(Keys.Control | Keys.S);
            // A sell invoice of the station: its value and its line of the time item (sold
            // quantities are negative).
            Assert.Equal("30|-30", Scalar("SELECT CONCAT(ROUND(i.totValue), '|', ROUND(SUM(d.Quantity * d.Price))) FROM invoicesdet AS d JOIN invoices AS i ON i.InvoiceId = d.theInvoiceId JOIN resources AS r ON r.ResourceId = i.ResourceId WHERE r.ResourceString = 'شاشة 1' AND d.theItemId = 'ps-time' GROUP BY i.InvoiceId"));
        }

        // Two stations' bills, saved one after the other, take two numbers (the station's name, then the number).
        [Fact]
        public void EachNewPlayStationBillTakesTheNextNumber()
        {
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Play-Station-Item-Id", CoreDatabase.NewItem("ps-bills", "وقت الفواتير"));
            string[] stations = { "شاشة أ", "شاشة ب" };
            foreach (string name in stations)
                Assert.True(new Resources { ResourceString = name, ResourceType = "Room", ResourceF1 = "60", ResourceF7 = "شاشات" }.insert());
            Control pp = Open("PlayStationNew");
            foreach (string name in stations)
            {
                Control tile = Find<Panel>(pp, "P_Tables").Controls.Cast<Control>().Single(c => c.Text == name);
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                Key(Keys.Control | Keys.S);
                Screens.Click(Find<Control>(pp, "btn_Back"));
            }
            long[] numbers = stations.Select(name => long.Parse(Scalar($"SELECT i.ManualId FROM invoices AS i JOIN resources AS r ON r.ResourceId = i.ResourceId WHERE r.ResourceString = '{name}'").Split('-').Last())).ToArray();
            Assert.Equal(numbers[0] + 1, numbers[1]);
        }

        // A station's bill whose first line is its play time, then a tea: the station opens with the tea.
        [Fact]
        public void AStationWhoseBillStartsWithItsTimeOpens()
        {
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Play-Station-Item-Id", CoreDatabase.NewItem("ps-first", "وقت أولا"));
            CoreDatabase.NewItem("ps-tea", "شاي الشاشة");
            var room = new Resources { ResourceString = "شاشة ج", ResourceType = "Room", ResourceF1 = "60", ResourceF7 = "شاشات" };
            Assert.True(room.insert());
            var invoice = new Invoices { invoiceType = "Sell", theAccountId = "4001", ResourceId = room.ResourceId };
            invoice.InvoiceDetailList.Add(new InvoicesDet { theItemId = "ps-first", Quantity = -1, Price = 60, StoreId = 1 });
            invoice.InvoiceDetailList.Add(new InvoicesDet { theItemId = "ps-tea", Quantity = -2, Price = 3, StoreId = 1, Col5 = "1" });
            Assert.True(invoice.insert());
            Control pp = Open("PlayStationNew");
            Control tile = Find<Panel>(pp, "P_Tables").Controls.Cast<Control>().Single(c => c.Tag.ToString().Split('\n')[0].Trim() == room.ResourceId.ToString());
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            Assert.Equal("ps-tea", Find<DataGridView>(pp, "dgv_Foods").Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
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
            Screens.Click(Find<Control>(pp, "btn_Save"));
            Pump();
            string invoiceId = Scalar($"SELECT MAX(InvoiceId) FROM invoices WHERE theAccountId = '{customer}' AND InvoiceType = 'Sell'");
            Assert.Equal("7.5|-3.000000|2.5", Scalar($"SELECT CONCAT(i.totValue, '|', d.Quantity, '|', d.Price) FROM invoices AS i JOIN invoicesdet AS d ON d.theInvoiceId = i.InvoiceId WHERE i.InvoiceId = {invoiceId}"));
            Assert.Equal("7.5", Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {invoiceId} AND theAccountId = '{customer}'"));
            Assert.Equal("7.5", Scalar($"SELECT SUM(MoneyNeg) FROM moneydet WHERE theInvoiceId = {invoiceId} AND theAccountId = '4001'"));
            // The payment's box, filled in on the save, opens no list over the screen.
            Assert.DoesNotContain(home.tabControl1.SelectedTab.Controls[0].Controls.OfType<ListBox>(), l => l.Visible && l.Items.Contains("الصندوق"));
        }
            // The rules of the invoice's totals: a line of 10 at 10 is 100; a tax of 10% on top
        // makes 110; a fixed discount of 5 comes off first, so the tax is 9.5 and the total
        // 104.5. The saved voucher takes the tax and the discount on their accounts.
        [Fact]
        public void AnInvoiceTotalsItsLinesThenTheDiscountThenTheTax()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الضريبة");
            CoreDatabase.NewItem("tax-pen", "قلم الضريبة");
            TestDb.Exec(StartedProgram.Name, "INSERT INTO taxes (TaxValue, AccountId, TaxType, TaxString, isActive) VALUES ('10%', '1001', 1, 'ضريبة العشرة', 'Y');" +
                "INSERT INTO discounts (DiscountValue, BuyAccountId, SellAccountId, DiscountType, DiscountString, isActive) VALUES ('5', '4001', '4001', 0, 'خصم الخمسة', 'Y');");
            Control pp = Filled("InvoicesSellNew", customer, ("tax-pen", "10", "10"));
            Assert.Equal("100", Find<TextBox>(pp, "txt_totalAmount").Text);
            ComboBox taxes = Find<ComboBox>(pp, "cbTaxes"), discounts = Find<ComboBox>(pp, "cbox_Discounts");
            taxes.SelectedIndex = taxes.Items.IndexOf("ضريبة العشرة");
            Assert.Equal("110", Find<TextBox>(pp, "txt_totalAmount").Text);
            discounts.SelectedIndex = discounts.Items.IndexOf("خصم الخمسة");
            Assert.Equal(new[] { "5", "9.5", "104.5" }, new[] { "tbTotalDiscount", "tbTotalTax", "txt_totalAmount" }.Select(n => Find<TextBox>(pp, n).Text).ToArray());
            Screens.Click(Find<Control>(pp, "btn_Save"));
            string invoiceId = Scalar($"SELECT MAX(InvoiceId) FROM invoices WHERE theAccountId = '{customer}'");
            Assert.Equal("104.5", Scalar($"SELECT totValue FROM invoices WHERE InvoiceId = {invoiceId}"));
            Assert.Equal("104.5", Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {invoiceId} AND theAccountId = '{customer}'"));
            Assert.Equal("9.5", Scalar($"SELECT SUM(MoneyNeg) FROM moneydet WHERE theInvoiceId = {invoiceId} AND MoneyDetType = '5' AND theAccountId = '1001'"));
            Assert.Equal("5", Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {invoiceId} AND MoneyDetType = '6' AND theAccountId = '4001'"));
        }

        // A saved invoice opened again from the list shows its account and its lines.
        [Fact]
        public void ASavedInvoiceOpensWithItsLines()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الفتح");
            CoreDatabase.NewItem("open-pen", "قلم الفتح");
            Invoices invoice = CoreDatabase.Invoice("Sell", customer, ("open-pen", -4, 1.5));
            SelveLor.Welcome.Globals.GlobalVars.idParameter = invoice.InvoiceId.ToString();
            Control pp = Open("InvoicesEdit");
            for (int i = 0; i < 10 && Find<Panel>(pp, "PAll").Controls.OfType<Panel>().All(p => p.Controls["itemId"]?.Text != "open-pen"); i++) Pump();
            Assert.Equal("زبون الفتح", Find<TextBox>(pp, "txt_AccountString").Text);
            Panel line = Find<Panel>(pp, "PAll").Controls.OfType<Panel>().First(p => p.Controls["itemId"]?.Text == "open-pen");
            Assert.Equal(new[] { "قلم الفتح", "4", "1.5", "6" }, new[] { "itemType", "T1", "T3", "TPrice" }.Select(n => line.Controls[n].Text).ToArray());
            Assert.Equal(1, Find<ComboBox>(pp, "comboBox1").SelectedIndex);
            Assert.Single(Find<Panel>(pp, "PAll").Controls.OfType<Panel>(), p => p.Controls["itemId"]?.Text == "open-pen");
            Assert.Equal("6", Find<TextBox>(pp, "txt_totalAmount").Text);
            // Opened and not changed, it prints (its report shows, from the print choices) without asking for a save first.
            Screens.Click(Find<Control>(pp, "btn_Report"));
            Screens.Click(Find<Control>(pp, "btn_InvoiceReport"));
            Assert.True(Find<Control>(pp, "InvoiceReport").Visible);
        }

        // The invoice/order screen opened as name, for customer, with a line of each (item, quantity, price), saved.
        Control Saved(string name, string customer, params (string item, string quantity, string price)[] lines)
        {
            Control pp = Filled(name, customer, lines);
            Screens.Click(Find<Control>(pp, "btn_Save"));
            Pump();
            return pp;
        }

        // The screen opened with its account and lines typed, not saved.
        Control Filled(string name, string customer, params (string item, string quantity, string price)[] lines)
        {
            Control pp = Open(name);
            Find<Label>(pp, "lbl_AccountId").Text = customer;
            for (int i = 0; i < lines.Length; i++)
            {
                Panel line = Find<Panel>(pp, "PAll").Controls.OfType<Panel>().ElementAt(i);
                Find<Label>(line, "itemId").Text = lines[i].item;
                Find<TextBox>(line, "T1").Text = lines[i].quantity;
                Find<TextBox>(line, "T3").Text = lines[i].price;
            }
            return pp;
        }

        // The print button of a saved sale of two lines shows the invoice's print choices, not the order's; the receipt
        // choice puts them away and prints the receipt on the receipt printer (Printer1) with both lines and the total.
        [Fact]
        public void ThePrintButtonShowsTheChoicesOfAnInvoiceAndItsReceiptPrints()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الطباعة");
            CoreDatabase.NewItem("prn-pen", "قلم الطباعة");
            CoreDatabase.NewItem("prn-book", "دفتر الطباعة");
            Control pp = Saved("InvoicesSellNew", customer, ("prn-pen", "2", "3"), ("prn-book", "1", "5"));
            Screens.Click(Find<Control>(pp, "btn_Report"));
            Assert.True(Find<Panel>(pp, "PInvoiceReportType").Visible);
            Assert.False(Find<Panel>(pp, "POrderReportType").Visible);
            int jobs = AlveTroTests.Jobs("Printer1");
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Find<Button>(pp, "btn_RepNew"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            Assert.False(Find<Panel>(pp, "PInvoiceReportType").Visible);
            Assert.Contains(AlveTroTests.JobIds("Printer1"), id => id > jobs);
            string printed = System.Text.Encoding.UTF8.GetString(Find<Microsoft.Reporting.WinForms.ReportViewer>(pp, "InvoiceReport").LocalReport.Render("PDF"));
            Assert.Contains("قلم الطباعة\t2.0\t3.0\t6.0", printed);
            Assert.Contains("دفتر الطباعة\t1.0\t5.0\t5.0", printed);
            Assert.Contains("total: 11.0|", printed);
        }

        // A saved order of two lines becomes a sale from its Invoice button, once the question is agreed: the invoice
        // holds both lines and its voucher, the order goes to the archive marked invoiced.
        [Fact]
        public void ASavedOrderBecomesAnInvoiceFromItsInvoiceButton()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الفوترة");
            CoreDatabase.NewItem("toinv-pen", "قلم الفوترة");
            CoreDatabase.NewItem("toinv-book", "دفتر الفوترة");
            Control pp = Saved("OrdersSellNew", customer, ("toinv-pen", "2", "3"), ("toinv-book", "1", "5"));
            string order = Scalar($"SELECT MAX(OrderId) FROM orders WHERE theAccountId = '{customer}'");
            Screens.Answering(() => Screens.Click(Find<Control>(pp, "btn_Invoice")), f => ((Button)f.Controls["btn_Ok"]).PerformClick());
            Assert.Equal("0", Scalar($"SELECT COUNT(*) FROM orders WHERE OrderId = {order}"));
            Assert.Contains("تمت الفوترة", Scalar($"SELECT OrderNote FROM archivedorders WHERE OrderId = {order}"));
            string invoice = Scalar($"SELECT MAX(InvoiceId) FROM invoices WHERE theAccountId = '{customer}' AND InvoiceType = 'Sell'");
            Assert.Equal("-2.000000|3,-1.000000|5", Scalar($"SELECT GROUP_CONCAT(CONCAT(Quantity, '|', Price) ORDER BY Price) FROM invoicesdet WHERE theInvoiceId = {invoice}"));
            Assert.Equal("11", Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {invoice} AND theAccountId = '{customer}'"));
        }

        // The main window's keys act on an order: Ctrl+S saves it new, then its change once saved; Ctrl+P shows its print choices.
        [Fact]
        public void AnOrdersCtrlSSavesItNewAndSavedAndCtrlPShowsItsPrintChoices()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون مفاتيح الطلبية");
            CoreDatabase.NewItem("key-pen", "قلم مفاتيح الطلبية");
            Control pp = Filled("OrdersSellNew", customer, ("key-pen", "2", "4"));
            foreach (string quantity in new[] { "2", "5" })
            {
                Find<TextBox>(Find<Panel>(pp, "PAll").Controls.OfType<Panel>().First(), "T1").Text = quantity;
                Key(Keys.Control | Keys.S);
                Pump();
                Assert.Equal("1|-" + quantity + ".000000", Scalar($"SELECT CONCAT(COUNT(*), '|', MAX(d.Quantity)) FROM orders AS o JOIN ordersdet AS d ON d.theOrderId = o.OrderId WHERE o.theAccountId = '{customer}'"));
            }
            Key(Keys.Control | Keys.P);
            Assert.True(Find<Panel>(pp, "POrderReportType").Visible);
        }

        // With option Invoice-Allow-InOut an order turned into a sale shows the sale's receipt tab: with its account changed
        // and a payment typed in that tab, its save keeps the invoice on the new account and the receipt tied to it.
        [Fact]
        public void WithTheInvoicesVoucherOptionAnOrderTurnedIntoASaleSavesItsReceiptAfterItsAccountChanged()
        {
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Invoice-Allow-InOut", "Y");
            try
            {
                string customer = CoreDatabase.NewAccount("6", "زبون الطلبية"), other = CoreDatabase.NewAccount("6", "زبون السند");
                CoreDatabase.NewItem("inout-pen", "قلم السند");
                CoreDatabase.NewItem("inout-book", "دفتر السند");
                Control pp = Saved("OrdersSellNew", customer, ("inout-pen", "2", "3"), ("inout-book", "1", "5"));
                Screens.Answering(() => Screens.Click(Find<Control>(pp, "btn_Invoice")), f => ((Button)f.Controls["btn_Ok"]).PerformClick());
                string invoice = Scalar($"SELECT MAX(InvoiceId) FROM invoices WHERE theAccountId = '{customer}'");
                Find<TextBox>(pp, "txt_AccountString").Text = "زبون السند";
                Find<Label>(pp, "lbl_AccountId").Text = other;
                Find<SelveLor.Orders.TabControl>(pp, "PTab").SelectTab(Functions.getLangStr("MoneyIn"));
                Pump();
                Find<Label>(pp, "lblBox1").Text = "1001";
                Find<TextBox>(pp, "txt_CashValue").Text = "4";
                Screens.Answering(() => Screens.Click(Find<Control>(pp, "btn_Save")));
                Pump();
                Assert.Equal(other + "|11", Scalar($"SELECT CONCAT(theAccountId, '|', totValue) FROM invoices WHERE InvoiceId = {invoice}"));
                Assert.Equal("4|4", Scalar($"SELECT CONCAT(SUM(IF(d.theAccountId = '{other}', d.MoneyNeg, 0)), '|', SUM(IF(d.theAccountId = '1001', d.MoneyPos, 0))) FROM money AS m JOIN moneydet AS d ON d.MoneyId = m.MoneyId WHERE m.MoneyType = 'MoneyIn' AND d.theInvoiceId = {invoice}"));
            }
            finally { SelveLor.Classes.Database.SystemOptions.StoreOneOption("Invoice-Allow-InOut", "N"); }
        }

        // An order's Delete asks first: refused, the order stays; agreed, it goes to the archive with its line and its
        // tab closes.
        [Fact]
        public void AnOrderIsDeletedToTheArchiveOnceItsQuestionIsAgreed()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الحذف");
            CoreDatabase.NewItem("del-pen", "قلم الحذف");
            Control pp = Saved("OrdersSellNew", customer, ("del-pen", "4", "2"));
            string order = Scalar($"SELECT MAX(OrderId) FROM orders WHERE theAccountId = '{customer}'");
            Screens.Answering(() => Screens.Click(Find<Control>(pp, "btn_DeleteOrder")));
            Assert.Equal("1", Scalar($"SELECT COUNT(*) FROM orders WHERE OrderId = {order}"));
            Screens.Answering(() => Screens.Click(Find<Control>(pp, "btn_DeleteOrder")), f => ((Button)f.Controls["btn_Ok"]).PerformClick());
            Assert.Equal("0|del-pen", Scalar($"SELECT CONCAT((SELECT COUNT(*) FROM orders WHERE OrderId = {order}), '|', theItemId) FROM archivedordersdet WHERE theOrderId = {order}"));
            // The main window takes the closed tab away after the click.
            for (int i = 0; i < 20 && home.tabControl1.TabPages.Cast<TabPage>().Any(t => t.Controls.Contains(pp)); i++) Pump();
            Assert.DoesNotContain(home.tabControl1.TabPages.Cast<TabPage>(), t => t.Controls.Contains(pp));
        }

        // The orders' details report of the archive (OrdersAll) totals an archived order from its archived lines.
        [Fact]
        public void TheArchivesOrdersDetailsReportTotalsAnArchivedOrder()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون تقرير الأرشيف");
            CoreDatabase.NewItem("arch-pen", "قلم تقرير الأرشيف");
            TestDb.Exec(StartedProgram.Name, $"INSERT INTO archivedorders (OrderId, theAccountId, OrderDate, GetDate, OrderType) VALUES (990001, '{customer}', '2001-02-03', '2001-02-03', 'Sell');" +
                "INSERT INTO archivedordersdet (theOrderId, DetId, Quantity, Price, theItemId) VALUES (990001, 1, 2, 3, 'arch-pen');");
            var report = new System.Data.DataTable();
            for (int i = 0; i < 8; i++) report.Columns.Add();
            Assert.Equal(6, SelveLor.Classes.Orders.AddOrdersDetailsToReport("2001-02-03", "2001-02-03", report, "", "", "", true));
        }

        // With option Invoice-Allow-InOut a sale shows its receipt among its tabs; a cheque typed in the receipt's cheques
        // tab is saved with the invoice, in a receipt tied to it, and held in the cheques' box.
        [Fact]
        public void WithTheInvoicesVoucherOptionASaleKeepsTheChequeOfItsReceipt()
        {
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Invoice-Allow-InOut", "Y");
            try
            {
                string customer = CoreDatabase.NewAccount("6", "زبون الشيك");
                CoreDatabase.NewItem("chq-pen", "قلم الشيك");
                TestDb.Exec(StartedProgram.Name, "INSERT INTO banks (BankString) VALUES ('بنك الفاتورة')");
                Control pp = Filled("InvoicesSellNew", customer, ("chq-pen", "5", "2"));
                var tabs = Find<SelveLor.Orders.TabControl>(pp, "PTab");
                tabs.SelectTab(Functions.getLangStr("MoneyIn"));
                Pump();
                Find<Label>(pp, "lblBox2").Text = "1001";
                tabs.SelectTab(Functions.getLangStr("ChecksM", ""));
                Pump();
                Control row = pp.Controls.Find("txt_checkNo", true)[0].Parent;
                Find<TextBox>(row, "txt_checkNo").Text = "556677";
                Find<ComboBox>(row, "cmb_Bank").SelectedIndex = 0;
                Find<TextBox>(row, "txt_CheckMoney").Text = "10";
                Screens.Click(Find<Control>(pp, "btn_Save"));
                Pump();
                string invoice = Scalar($"SELECT MAX(InvoiceId) FROM invoices WHERE theAccountId = '{customer}'");
                string receipt = Scalar($"SELECT MAX(m.MoneyId) FROM money AS m JOIN moneydet AS d ON d.MoneyId = m.MoneyId WHERE m.MoneyType = 'MoneyIn' AND d.theInvoiceId = {invoice}");
                Assert.Equal("556677|10|In", Scalar($"SELECT CONCAT(ChId, '|', CheckValue, '|', Status) FROM checksdet WHERE MoneyId = {receipt} * 10 + 1"));
                Assert.Equal("10", Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE MoneyId = {receipt} AND theAccountId = '1001'"));
            }
            finally { SelveLor.Classes.Database.SystemOptions.StoreOneOption("Invoice-Allow-InOut", "N"); }
        }
            // The list of invoices shows a saved sale with its value and counts it in the sales'
        // total; a double click on it opens the invoice.
        [Fact]
        public void TheListOfInvoicesShowsASaleAndOpensIt()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون القائمة");
            CoreDatabase.NewItem("list-pen", "قلم القائمة");
            Invoices invoice = CoreDatabase.Invoice("Sell", customer, ("list-pen", 2, 7));
            Control pp = Open("InvoicesAll");
            DataGridView dgv = Find<DataGridView>(pp, "dgv");
            DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == invoice.InvoiceId.ToString());
            Assert.Equal(new[] { "14", "زبون القائمة" }, new[] { row.Cells[3].Value.ToString(), row.Cells[5].Value.ToString() });
            Assert.True(double.Parse(Find<TextBox>(pp, "sellTot").Text) >= 14);
            Find<TextBox>(pp, "txt_AccStr").Text = "زبون القائمة";
            Find<Label>(pp, "lbl_AccId").Text = customer;
            Assert.Equal(new[] { invoice.InvoiceId.ToString() }, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToArray());
            typeof(DataGridView).GetMethod("OnCellMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dgv, new object[] { new DataGridViewCellMouseEventArgs(1, 0, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0)) });
            Pump();
            Control opened = home.tabControl1.SelectedTab.Controls[0];
            Assert.Equal("زبون القائمة", Find<TextBox>(opened, "txt_AccountString").Text);
        }
            // A touch order: two teas tapped from their category are 6; a digit key opens the payment box,
        // the customer pays 10 and gets 4 back; saving makes a paid sale whose voucher takes the 6 into the money box.
        [Fact]
        public void ATouchOrderIsPaid()
        {
            Control pp = TouchTea("touch", "اللمس", 2);
            Assert.Equal("6", Find<TextBox>(pp, "total").Text);
            Key(Keys.NumPad1);
            Assert.True(Find<Panel>(pp, "NumbersP").Visible);
            Assert.True(pp.Controls.GetChildIndex(Find<Panel>(pp, "NumbersP")) < pp.Controls.GetChildIndex(Find<Panel>(pp, "PItemsAll")));
            Assert.Equal("1.0", Find<TextBox>(pp, "p_Payment").Text);
            Find<TextBox>(pp, "p_Payment").Text = "10";
            Assert.Equal("4.0", Find<TextBox>(pp, "p_Back").Text);
            Find<CheckBox>(pp, "checkBox1").Checked = false;
            Screens.Click(Find<Control>(pp, "btnReport"));
            string invoiceId = Scalar("SELECT MAX(theInvoiceId) FROM invoicesdet WHERE theItemId = 'touch-tea'");
            Assert.Equal("-2.000000|3|6", Scalar($"SELECT CONCAT(d.Quantity, '|', d.Price, '|', i.totValue) FROM invoicesdet AS d JOIN invoices AS i ON i.InvoiceId = d.theInvoiceId WHERE i.InvoiceId = {invoiceId}"));
            Assert.Equal("6", Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {invoiceId} AND MoneyDetType = 'dofaaBox' AND theAccountId = '1001'"));
            Assert.Equal(0, Find<DataGridView>(pp, "dgvItems").Rows.Count);
        }

        // A discount of 1 on a delivery of two teas (6) with its delivery cost (2) is taken off the total once: 10 paid on 7
        // gives 3 back; the saved sale books the discount on the account that the voucher's own rule gives it (the user's
        // discount account), not on account 1.
        [Fact]
        public void ATouchDiscountComesOffTheChangeOnceAndIsBookedOnTheUsersDiscountAccount()
        {
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Touch-Order-Delivery-Cost", "2|tdisc-cat");
            Control pp = TouchTea("tdisc", "الخصم", 2);
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Touch-Order-Delivery-Cost", "0");
            Screens.Click(Find<Label>(pp, "L02"));
            Find<TextBox>(pp, "txt_DiscountAmount").Text = "1";
            Assert.Equal("7", Find<TextBox>(pp, "total").Text);
            Find<TextBox>(pp, "p_Payment").Text = "10";
            Assert.Equal("3.0", Find<TextBox>(pp, "p_Back").Text);
            Find<CheckBox>(pp, "checkBox1").Checked = false;
            Screens.Click(Find<Control>(pp, "btnReport"));
            string invoiceId = Scalar("SELECT MAX(theInvoiceId) FROM invoicesdet WHERE theItemId = 'tdisc-tea'");
            Assert.Equal(UserParameter.CurrentUser.DefDiscountInBox + "|1", Scalar($"SELECT CONCAT(theAccountId, '|', MoneyPos) FROM moneydet WHERE theInvoiceId = {invoiceId} AND MoneyDetType = '6'"));
        }
            // The touch screen's keys on the main window: F9 asks for the last line's quantity (5 teas make 15), F12 opens
        // the cash drawer (its pulse goes to the receipt printer, Printer1) and says so, F2 saves the paid sale.
        [Fact]
        public void TheTouchScreensKeysEditTheLastLineOpenTheDrawerAndSave()
        {
            Control pp = TouchTea("keys", "المفاتيح", 1);
            Screens.Answering(() => Key(Keys.F9), f => Find<TextBox>(f, "txt_ItemStr").Text = "5");
            Assert.Equal("15", Find<TextBox>(pp, "total").Text);
            int jobs = AlveTroTests.Jobs("Printer1");
            string said = "";
            Screens.Answering(() => Key(Keys.F12), f => said = f.Controls.Cast<Control>().Select(c => c.Text).FirstOrDefault(t => t == "تم إرسال الأمر"));
            Assert.True(AlveTroTests.Jobs("Printer1") > jobs);
            Assert.Equal("تم إرسال الأمر", said);
            Find<CheckBox>(pp, "checkBox1").Checked = false;
            Key(Keys.F2);
            Assert.Equal("-5.000000|3|15", Scalar("SELECT CONCAT(d.Quantity, '|', d.Price, '|', i.totValue) FROM invoicesdet AS d JOIN invoices AS i ON i.InvoiceId = d.theInvoiceId WHERE d.theItemId = 'keys-tea'"));
            Assert.Equal(0, Find<DataGridView>(pp, "dgvItems").Rows.Count);
        }
            // The new invoice screen: a line of 2 at 4 chosen on its plain line makes 8; saved for a
        // customer it is a sale of 8 with its voucher.
        [Fact]
        public void TheNewInvoiceScreenSavesASale()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الشاشة الجديدة");
            CoreDatabase.NewItem("new-pen", "قلم الشاشة الجديدة");
            Control pp = Open("OrdersNew");
            Find<ComboBox>(pp, "cmb_Kind").SelectedIndex = 1;
            Find<Label>(pp, "lbl_AccountId").Text = customer;
            Control line = Find<Panel>(pp, "P2").Controls.OfType<SelveLor.OrdersNew.StoreControl.StoreControl>().First();
            Find<TextBox>(line, "txt_ItemString").Text = "قلم الشاشة الجديدة";
            Find<Label>(line, "lbl_ItemId").Text = "new-pen";
            Find<TextBox>(line, "txt_Quantity").Text = "2";
            Find<TextBox>(line, "txt_PriceVal").Text = "4";
            Assert.Equal("8", Find<TextBox>(pp, "txt_Total").Text);
            Screens.Click(Find<Control>(pp, "btn_Save"));
            Assert.Equal("8|-2.000000|4", Scalar($"SELECT CONCAT(i.totValue, '|', d.Quantity, '|', d.Price) FROM invoices AS i JOIN invoicesdet AS d ON d.theInvoiceId = i.InvoiceId WHERE i.theAccountId = '{customer}' AND i.InvoiceType = 'Sell'"));
            Assert.Equal("8", Scalar($"SELECT SUM(d.MoneyPos) FROM moneydet AS d JOIN invoices AS i ON i.InvoiceId = d.theInvoiceId WHERE i.theAccountId = '{customer}' AND d.theAccountId = '{customer}'"));
        }
        // The new invoice screen's line of bonus and tax, its item read by barcode: 10 at 5 with 10% tax and 2 free makes
        // 55 (the tax, not the bonus, goes on the price); saved, the line holds the 12 units with their tax and bonus.
        [Fact]
        public void TheNewInvoiceScreensBonusAndTaxLineAddsTheTaxAndGivesTheBonusFree()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون البونص والضريبة");
            new ItemsTypes { ItemTypeId = "a_storeTaxbonusPercentage", ItemTypeString = "مخزني بونص / ضريبة نسبة" }.insert();
            Assert.True(new Items { ItemId = "tb-pen", ItemString = "قلم البونص والضريبة", ItemType = "a_storeTaxbonusPercentage" }.insert());
            Control pp = Open("OrdersNewBarcode");
            Find<Label>(pp, "lbl_AccountId").Text = customer;
            // The barcode box's searcher puts the item it finds in the box's hidden label, which has no name.
            Find<Label>(pp, "lbl_AccountId").Parent.Controls.OfType<Label>().Single(l => l.Name == "" && l.Text == "").Text = "tb-pen";
            Control line = Find<Panel>(pp, "P2").Controls.OfType<SelveLor.OrdersNew.StoreControl.StoreTaxbonusPercentageControl>().Single();
            foreach (var (box, text) in new[] { ("txt_Quantity", "10"), ("txt_PriceVal", "5"), ("txt_Tax", "10"), ("txt_Bonus", "2") })
                Find<TextBox>(line, box).Text = text;
            Assert.Equal("55", Find<TextBox>(pp, "txt_Total").Text);
            Screens.Click(Find<Control>(pp, "btn_Save"));
            Assert.Equal("55|-12.000000|10|2", Scalar($"SELECT CONCAT(i.totValue, '|', d.Quantity, '|', d.Col1, '|', d.Col2) FROM invoices AS i JOIN invoicesdet AS d ON d.theInvoiceId = i.InvoiceId WHERE i.theAccountId = '{customer}'"));
        }
        // The barcode screen: a barcode read into the barcode box (Return) puts its item on a
        // line with a quantity of 1; read again, the same line takes 2.
        [Fact]
        public void ABarcodeReadInTheInvoiceAddsItsItem()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الباركود");
            Assert.True(new Items { ItemId = "bar-pen", ItemString = "قلم الباركود", ItemType = "a_store", Barcode = "777001" }.insert());
            Control pp = Open("InvoicesSellBarcode");
            Find<Label>(pp, "lbl_AccountId").Text = customer;
            TextBox box = Find<TextBox>(pp, "txt_BarCode");
            MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int i = 0; i < 2; i++)
            {
                box.Text = "777001";
                keyDown.Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
                Pump();
            }
            Panel line = Find<Panel>(pp, "PAll").Controls.OfType<Panel>().Single(p => p.Controls["itemId"]?.Text == "bar-pen");
            Assert.Equal(2, double.Parse(line.Controls["T1"].Text));
            Assert.Equal("قلم الباركود", line.Controls["itemType"].Text);
        }
        // A serial item bought with two serials, typed in the serial panel that Return on its
        // line's quantity opens, then one of them sold by reading it (F10) in the barcode sale:
        // the serials' report shows the other in stock and the sold one's movement both invoices.
        [Fact]
        public void ASerialItemIsBoughtWithTwoSerialsAndOneOfThemSold()
        {
            string supplier = CoreDatabase.NewAccount("7", "مورد السيريال"), customer = CoreDatabase.NewAccount("6", "زبون السيريال");
            Assert.True(new Items { ItemId = "sn-phone", ItemString = "هاتف السيريال", ItemType = "a_SerialNumber" }.insert());
            MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            Control pp = Open("InvoicesBuyNew");
            Find<Label>(pp, "lbl_AccountId").Text = supplier;
            Panel line = Find<Panel>(pp, "PAll").Controls.OfType<Panel>().First();
            Find<Label>(line, "itemId").Text = "sn-phone";
            Find<TextBox>(line, "T1").Text = "2";
            Find<TextBox>(line, "T3").Text = "100";
            keyDown.Invoke(Find<TextBox>(line, "T1"), new object[] { new KeyEventArgs(Keys.Return) });
            Find<TextBox>(pp, "txt_Serials").Text = "SN-A" + Environment.NewLine + "SN-B";
            Screens.Click(Find<Control>(pp, "btn_ClosePanelSerial"));
            Screens.Click(Find<Control>(pp, "btn_Save"));
            string buy = Scalar("SELECT MAX(theInvoiceId) FROM invoicesdet WHERE theItemId = 'sn-phone'");
            pp = Open("InvoicesSellBarcode");
            Find<Label>(pp, "lbl_AccountId").Text = customer;
            Find<TextBox>(pp, "txt_BarCode").Text = "SN-A";
            keyDown.Invoke(Find<TextBox>(pp, "txt_BarCode"), new object[] { new KeyEventArgs(Keys.F10) });
            Pump();
            Screens.Click(Find<Control>(pp, "btn_Save"));
            string sell = Scalar("SELECT MAX(theInvoiceId) FROM invoicesdet WHERE theItemId = 'sn-phone'");
            Assert.NotEqual(buy, sell);
            Control report = Open("ItemsSerialReportsn-phone");
            Screens.Click(Find<Control>(report, "btn_Show"));
            Assert.Equal(new[] { "SN-B" }, Find<DataGridView>(report, "dgv").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["رقم السيريال"].Value.ToString()));
            var movement = Find<DataGridView>(Open("ItemsSerialMovementsn-phone*SN-A"), "dgv").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["invoiceid"].Value.ToString());
            Assert.Equal(new[] { buy, sell }, movement.OrderBy(long.Parse));
        }

        // In the commission system a saved sale of market produce, opened to edit, is cleared (UsedFunction.ClearInvoiceOrder,
        // the sale's kind chosen) with the quantity of its line, 2.5 kg: once agreed the sale is gone and the 2.5 are given
        // back to the bought line it was taken from.
        [Fact]
        public void ACommissionSaleOfAFractionalQuantityIsCleared()
        {
            string old = SelveLor.Classes.Database.SystemOptions.GetVal("Commission-Sys");
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Commission-Sys", "Y");
            try
            {
                string supplier = CoreDatabase.NewAccount("7", "مزارع الحسبة"), customer = CoreDatabase.NewAccount("6", "زبون الحسبة");
                Assert.True(new Items { ItemId = "veg-tomato", ItemString = "بندورة الحسبة", ItemType = "a_VegetableMarket" }.insert());
                Invoices bought = CoreDatabase.Invoice("Buy", supplier, ("veg-tomato", 10, 1));
                Invoices sold = CoreDatabase.Invoice("Sell", customer, ("veg-tomato", -2.5, 2));
                TestDb.Exec(StartedProgram.Name, $"UPDATE invoicesdet SET Used = 2.5 WHERE theInvoiceId = {bought.InvoiceId};" +
                    $"INSERT INTO costsdet (theInvoiceId, DetId, Quantity, theItemId, relatedInvoiceId, relatedDetId) VALUES ({sold.InvoiceId}, 1, 2.5, 'veg-tomato', {bought.InvoiceId}, 1);");
                // The sale opened in a tab of its own, as the main window opens an invoice to edit.
                home.tabControl1.TabPages.Add("تعديل فاتورة");
                home.tabControl1.SelectedIndex = home.tabControl1.TabPages.Count - 1;
                var form = new OrdersByHandExperiment((int)sold.InvoiceId, true, 0);
                home.tabControl1.SelectedTab.Controls.Add(form.PP);
                Assert.Equal(1, form.comboBox1.SelectedIndex);
                for (int i = 0; i < 10 && Find<Panel>(form.PP, "PAll").Controls.OfType<Panel>().All(p => p.Controls["itemId"]?.Text != "veg-tomato"); i++) Pump();
                Panel line = Find<Panel>(form.PP, "PAll").Controls.OfType<Panel>().First(p => p.Controls["itemId"]?.Text == "veg-tomato");
                Find<TextBox>(line, "T1").Text = "2.5";
                Screens.Answering(() => SelveLor.Orders.OrderFunction.UsedFunction.ClearInvoiceOrder(form, line), f => (f.Controls["btn_Ok"] as Button)?.PerformClick());
                Assert.Equal("0", Scalar($"SELECT COUNT(*) FROM invoices WHERE InvoiceId = {sold.InvoiceId}"));
                Assert.Equal("0", Scalar($"SELECT Used FROM invoicesdet WHERE theInvoiceId = {bought.InvoiceId}"));
            }
            finally { SelveLor.Classes.Database.SystemOptions.StoreOneOption("Commission-Sys", old == "9999" ? "" : old); }
        }

        // The touch screen's next order number on a connection that the server ends: no number is given, rather than 0,
        // and the counter keeps its value.
        [Fact]
        public void NoOrderNumberIsGivenWhenTheConnectionIsLost()
        {
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("InvoiceID-Base-Safari", "41");
            using (var con = TestDb.Open(StartedProgram.Name))
            {
                var cmd = con.CreateCommand();
                Assert.Equal(42L, SelveLor.Classes.Database.SystemOptions.ForTouchOrderStoreOneOption("InvoiceID-Base-Safari", cmd));
                TestDb.Exec("", "KILL " + new MySql.Data.MySqlClient.MySqlCommand("SELECT CONNECTION_ID()", con).ExecuteScalar());
                Assert.ThrowsAny<Exception>(() => SelveLor.Classes.Database.SystemOptions.ForTouchOrderStoreOneOption("InvoiceID-Base-Safari", cmd));
                Assert.Equal("42", Scalar("SELECT OptionVal FROM systemoptions WHERE OptionDesc = 'InvoiceID-Base-Safari'"));
            }
        }

        // A new consignment, not yet saved, printed as the original (its button's word holds "أصل") where printing without
        // saving is allowed: there is no invoice to mark as printed, so the report is shown with nothing recorded.
        [Fact]
        public void ANewConsignmentIsPrintedAsTheOriginalBeforeItIsSaved()
        {
            string old = SelveLor.Classes.Database.SystemOptions.GetVal("Print-Without-Save");
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Print-Without-Save", "Y");
            SelveLor.Welcome.Globals.GlobalVars.langTable["ConsignmentReportOrg"] = "طباعة أصل الإرسالية";
            try
            {
                home.tabControl1.TabPages.Add("إرسالية");
                home.tabControl1.SelectedIndex = home.tabControl1.TabPages.Count - 1;
                var form = new OrdersByHandExperiment(-1, false, 1, "", false, false, true);
                home.tabControl1.SelectedTab.Controls.Add(form.PP);
                Pump();
                form.btnConsignmentReport_Click(form.btn_ConsignmentReport, EventArgs.Empty);
                Assert.True(form.InvoiceReport.Visible);
            }
            finally
            {
                SelveLor.Welcome.Globals.GlobalVars.langTable.Remove("ConsignmentReportOrg");
                SelveLor.Classes.Database.SystemOptions.StoreOneOption("Print-Without-Save", old == "9999" ? "" : old);
            }
        }
    }
}
