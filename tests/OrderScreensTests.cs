using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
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

        static void Exec(string sql) => TestDb.Exec(Name, sql);

        static T Find<T>(Control parent, string name) where T : Control => AdminProgram.Find<T>(parent, name);

        static void MouseDown(Control c, MouseButtons button = MouseButtons.Left) =>
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new MouseEventArgs(button, 1, 1, 1, 0) });

        // The touch screens' drinks: a category (prefix-cat) of a tea (prefix-tea) at 3 and a coffee (prefix-coffee) at 4 of
        // their price list.
        static void Drinks(string prefix, string word)
        {
            Assert.True(new Items { ItemId = prefix + "-cat", ItemString = "مشروبات " + word, ItemType = "c_cont" }.insert());
            foreach (var (id, name, price) in new[] { (prefix + "-tea", "شاي " + word, 3.0), (prefix + "-coffee", "قهوة " + word, 4.0) })
            {
                Assert.True(new Items { ItemId = id, ItemString = name, ItemType = "a_store", ItemParent = prefix + "-cat" }.insert());
                new ItemsPrices { PriceListId = 1, ItemId = id, SellPrice = price, BuyPrice = 1, itemunit = "" }.insert();
            }
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Touch-Orders-Price-List", "1");
        }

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
        // A new invoice in invoices2 (its lines printed, "P"), with ConfigFiles/InvSMS.txt: the main window's timer raises
        // its notice once; a click prints it on the invoices' printer (the user's tab keeps its name) and removes the notice,
        // which does not come again.
        [Fact]
        public void ANewInvoiceInInvoices2RaisesItsNotice()
        {
            CoreDatabase.NewItem("new-sms-pen", "قلم الطلب الجديد");
            Invoices invoice = CoreDatabase.Invoice("Sell", CoreDatabase.NewAccount("6", "زبون الطلب الجديد"), ("new-sms-pen", -2, 3));
            string id = invoice.InvoiceId.ToString();
            Exec($"INSERT INTO invoices2 SELECT * FROM invoices WHERE InvoiceId = {id}; INSERT INTO invoicesdet2 SELECT * FROM invoicesdet WHERE theInvoiceId = {id};" +
                $"UPDATE invoicesdet2 SET Status = 'P' WHERE theInvoiceId = {id};");
            File.WriteAllText("ConfigFiles/InvSMS.txt", "");
            Panel notices = AdminProgram.Home.SMSPanel;
            Control Notice() => notices.Controls.Cast<Control>().SingleOrDefault(c => c.Tag.ToString() == id);
            try
            {
                for (int i = 0; i < 50 && Notice() == null; i++) Screens.Pump();
                Assert.NotNull(Notice());
                int jobs = AlveTroTests.Jobs("Printer1");
                string tab = AdminProgram.Home.tabControl1.SelectedTab.Text;
                MouseDown(Notice());
                Assert.True(AlveTroTests.Jobs("Printer1") > jobs);
                Assert.Equal(tab, AdminProgram.Home.tabControl1.SelectedTab.Text);
                for (int i = 0; i < 20; i++) Screens.Pump();
                Assert.Null(Notice());
            }
            finally
            {
                File.Delete("ConfigFiles/InvSMS.txt");
                Exec($"DELETE FROM invoices2 WHERE InvoiceId = {id}; DELETE FROM invoicesdet2 WHERE theInvoiceId = {id};");
                notices.Controls.Clear();
            }
        }
            static void ClickRow(DataGridView dgv, int row) =>
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dgv, new object[] { new DataGridViewCellEventArgs(1, row) });

        static void Pick(Control screen, string box, string label, string id, string text = "x")
        {
            Find<TextBox>(screen, box).Text = text;
            Find<Label>(screen, label).Text = id;
        }

        // Two consignments of a day typed in the card are saved; "ترحيل" posts each as a journal entry (the debit account
        // owes quantity x price, the credit account takes it) and keeps the voucher on the row. A posted row is not
        // deleted, and a quantity that is not a number saves nothing. The title spans the card.
        [Fact]
        public void ConsignmentsOfADayAreSavedAndPosted()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الإرسالية"), sales = CoreDatabase.NewAccount("4", "مبيعات الإرسالية");
            CoreDatabase.NewItem("cons-pen", "قلم الإرسالية");
            Control screen = AdminProgram.Open("ConsignmentInvoice");
            Find<DateTimePicker>(screen, "txt_Date").Value = new DateTime(2012, 4, 5);
            foreach (string quantity in new[] { "2", "3" })
            {
                Pick(screen, "txt_AccStr", "lbl_AccId", customer);
                Pick(screen, "txt_ItemStr", "lbl_ItemId", "cons-pen");
                Pick(screen, "txt_DRStr", "lbl_DRId", customer);
                Pick(screen, "txt_CRStr", "lbl_CRId", sales);
                Find<TextBox>(screen, "txt_Quantity").Text = quantity;
                Find<TextBox>(screen, "txt_Price").Text = "1.5";
                Screens.Click(Find<Control>(screen, "btn_Save"));
            }
            Assert.Equal("2|1.5,3|1.5", Scalar("SELECT GROUP_CONCAT(CONCAT(Quantity, '|', Price) ORDER BY Id) FROM consignmentinvoice WHERE DATE(CDate) = '2012-04-05'"));
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            Assert.Equal(2, dgv.Rows.Count);
            Assert.Equal(Find<Panel>(screen, "P1").Width, Find<Label>(screen, "LLL").Width);

            Screens.Click(Find<Control>(screen, "btn_Post"));
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM consignmentinvoice WHERE DATE(CDate) = '2012-04-05' AND MoneyId = 0"));
            Assert.Equal("7.5|7.5", Scalar($"SELECT CONCAT(SUM(d.MoneyPos * (d.theAccountId = '{customer}')), '|', SUM(d.MoneyNeg * (d.theAccountId = '{sales}'))) FROM moneydet AS d JOIN consignmentinvoice AS c ON c.MoneyId = d.MoneyId WHERE DATE(c.CDate) = '2012-04-05'"));

            ClickRow(dgv, 0);
            AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(screen, "btn_Delete")));
            Assert.Equal("2", Scalar("SELECT COUNT(*) FROM consignmentinvoice WHERE DATE(CDate) = '2012-04-05'"));
            Screens.Click(Find<Control>(screen, "btn_New"));
            Pick(screen, "txt_AccStr", "lbl_AccId", customer);
            Pick(screen, "txt_ItemStr", "lbl_ItemId", "cons-pen");
            Pick(screen, "txt_DRStr", "lbl_DRId", customer);
            Pick(screen, "txt_CRStr", "lbl_CRId", sales);
            Find<TextBox>(screen, "txt_Quantity").Text = "two";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            Assert.Equal("2", Scalar("SELECT COUNT(*) FROM consignmentinvoice WHERE DATE(CDate) = '2012-04-05'"));
            AdminProgram.Home.TabClose(false);
        }
        // Collecting a supplier's consignments: the pens of his two purchases of no value are gathered at 2 into a new
        // purchase, and each purchase keeps its line of ink.
        [Fact]
        public void CollectedConsignmentsLeaveTheOtherItemsOnTheirPurchases()
        {
            string supplier = CoreDatabase.NewAccount("7", "مورد التجميع");
            CoreDatabase.NewItem("col-pen", "قلم التجميع");
            CoreDatabase.NewItem("col-ink", "حبر التجميع");
            foreach (int day in new[] { 3, 4 })
            {
                var invoice = new Invoices { invoiceType = "Buy", theAccountId = supplier, InvoiceDate = new DateTime(2013, 5, day) };
                invoice.InvoiceDetailList.Add(new InvoicesDet { theItemId = "col-pen", Quantity = 5, StoreId = 1 });
                invoice.InvoiceDetailList.Add(new InvoicesDet { theItemId = "col-ink", Quantity = 1, StoreId = 1 });
                Assert.True(invoice.insert());
            }
            Control screen = AdminProgram.Open("CollectingConsignment");
            Find<DateTimePicker>(screen, "date1").Value = new DateTime(2013, 5, 1);
            Find<DateTimePicker>(screen, "date2").Value = new DateTime(2013, 5, 31);
            Pick(screen, "txt_AccStr", "lbl_AccId", supplier);
            Pick(screen, "txt_ItemStr", "lbl_ItemId", "col-pen");
            Find<TextBox>(screen, "txt_Price").Text = "2";
            Screens.Answering(() => Screens.Click(Find<Control>(screen, "btn_Gathering")));
            Assert.Equal("col-ink,col-ink", Scalar($"SELECT GROUP_CONCAT(d.theItemId) FROM invoicesdet AS d JOIN invoices AS i ON i.InvoiceId = d.theInvoiceId WHERE i.theAccountId = '{supplier}' AND i.totValue = 0"));
            Assert.Equal("20|col-pen,col-pen", Scalar($"SELECT CONCAT(i.totValue, '|', GROUP_CONCAT(d.theItemId)) FROM invoicesdet AS d JOIN invoices AS i ON i.InvoiceId = d.theInvoiceId WHERE i.theAccountId = '{supplier}' AND i.totValue > 0 GROUP BY i.InvoiceId"));
            AdminProgram.Pump(null, 300);
            AdminProgram.Home.TabClose(false);
            AdminProgram.Home.TabClose(false);
        }
            // A sale order of the given items (a line of 1 at 1 each), saved through Classes.Orders.
        static long Order(string customer, params string[] items)
        {
            var order = new SelveLor.Classes.Orders { orderType = "Sell", theAccountId = customer, OrderDate = DateTime.Now };
            foreach (string item in items) order.OrderDetailList.Add(new OrdersDet { theItemId = item, Quantity = 1, Price = 1, StoreId = 1 });
            Assert.True(order.insert());
            return order.OrderId;
        }

        // The screen that MainForm opens for "OrdersDateConfirm" + an order: the order's items are offered; a date with its
        // note is saved for each of two items, one is changed and one deleted; with no item chosen nothing is saved.
        [Fact]
        public void DatesAreConfirmedForTheItemsOfAnOrder()
        {
            CoreDatabase.NewItem("date-pen", "قلم التأكيد");
            CoreDatabase.NewItem("date-book", "دفتر التأكيد");
            long order = Order(CoreDatabase.NewAccount("6", "زبون التأكيد"), "date-pen", "date-book");
            Control screen = AdminProgram.Open("OrdersDateConfirm" + order);
            ComboBox items = Find<ComboBox>(screen, "cmb_Item");
            Assert.Equal(2, items.Items.Count);
            for (int i = 0; i < 2; i++)
            {
                items.SelectedIndex = i;
                Find<DateTimePicker>(screen, "txt_Date").Value = new DateTime(2013, 1, 10 + i);
                Find<TextBox>(screen, "txt_Note").Text = "موعد " + i;
                Screens.Click(Find<Control>(screen, "btn_Save"));
            }
            Assert.Equal("date-pen|2013-01-10|موعد 0,date-book|2013-01-11|موعد 1", Scalar($"SELECT GROUP_CONCAT(CONCAT(ItemId, '|', IDate, '|', INote) ORDER BY Id) FROM orderdateconfirm WHERE OrderId = {order}"));
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            ClickRow(dgv, 1);
            Assert.Equal("دفتر التأكيد", items.Text);
            Find<TextBox>(screen, "txt_Note").Text = "موعد جديد";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            ClickRow(dgv, 0);
            AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(screen, "btn_Delete")));
            Assert.Equal("date-book|موعد جديد", Scalar($"SELECT GROUP_CONCAT(CONCAT(ItemId, '|', INote)) FROM orderdateconfirm WHERE OrderId = {order}"));

            Control empty = AdminProgram.Open("OrdersDateConfirm");
            Screens.Click(Find<Control>(empty, "btn_Save"));
            Assert.Equal("1", Scalar($"SELECT COUNT(*) FROM orderdateconfirm"));
            AdminProgram.Home.TabClose(false);
            AdminProgram.Home.TabClose(false);
        }
            // Two statuses typed in the statuses' screen are saved (one reserves stock and asks for two fields); one is
        // renamed and the other deleted; a status without a name is not saved.
        [Fact]
        public void OrderStatusesAreAddedChangedAndDeleted()
        {
            Control screen = AdminProgram.Open("OrdersStatus");
            foreach (var (name, fields, reserved) in new[] { ("محجوزة", "السائق,الموعد", true), ("ملغاة", "", false) })
            {
                Find<TextBox>(screen, "txt_StatusStr").Text = name;
                Find<TextBox>(screen, "txt_ColumnsName").Text = fields;
                Find<CheckBox>(screen, "chk_Reserved").Checked = reserved;
                Screens.Click(Find<Control>(screen, "btn_Save"));
            }
            Assert.Equal("محجوزة|السائق,الموعد|1,ملغاة||0", Scalar("SELECT GROUP_CONCAT(CONCAT(StatusStr, '|', ColumnsName, '|', Reserved) ORDER BY Id) FROM orderstatus WHERE StatusStr IN ('محجوزة', 'ملغاة')"));
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            int row = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == "محجوزة").Index;
            ClickRow(dgv, row);
            Assert.True(Find<CheckBox>(screen, "chk_Reserved").Checked);
            Find<TextBox>(screen, "txt_StatusStr").Text = "محجوزة للتسليم";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            ClickRow(dgv, dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == "ملغاة").Index);
            AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(screen, "btn_Delete")));
            Find<TextBox>(screen, "txt_StatusStr").Text = " ";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            Assert.Equal("محجوزة للتسليم", Scalar("SELECT GROUP_CONCAT(StatusStr) FROM orderstatus WHERE StatusStr LIKE 'محجوزة%' OR StatusStr IN ('ملغاة', '')"));
            AdminProgram.Home.TabClose(false);
        }

        // The administrator's privileges on two statuses: he sees the orders of both, chooses only the first, which is his
        // default; the order screens read them back (AllorderstatusPriv). Two default statuses are refused.
        [Fact]
        public void PrivilegesOnOrderStatusesAreSavedForAUser()
        {
            var first = new SelveLor.Classes.OrderStatus { StatusStr = "جديدة" };
            var second = new SelveLor.Classes.OrderStatus { StatusStr = "منجزة" };
            Assert.True(first.insert() && second.insert());
            Control screen = AdminProgram.Open("OrdersStatusPrivilege");
            Pick(screen, "txt_UserStr", "lbl_UserId", "1", "admin");
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            DataGridViewRow Row(SelveLor.Classes.OrderStatus status) => dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == status.ID.ToString());
            try
            {
                Row(first).Cells["View"].Value = Row(second).Cells["View"].Value = true;
                Row(first).Cells["Choose"].Value = Row(first).Cells["Default"].Value = true;
                Screens.Click(Find<Control>(screen, "btn_Save"));
                Assert.Equal($"{first.ID},{second.ID}", OrderStatusPrivilege.AllorderstatusPriv(0));
                Assert.Equal($"{first.ID}", OrderStatusPrivilege.AllorderstatusPriv(3));
                Assert.Equal($"{first.ID}", OrderStatusPrivilege.AllorderstatusPriv(4));
                Assert.True((bool)Row(first).Cells["Choose"].Value);

                Row(second).Cells["Default"].Value = true;
                Screens.Click(Find<Control>(screen, "btn_Save"));
                Assert.Equal($"{first.ID}", OrderStatusPrivilege.AllorderstatusPriv(4));
            }
            finally
            {
                OrderStatusPrivilege.delete("1");
                AdminProgram.Home.TabClose(false);
            }
        }

        // Two statuses that notify the administrator (the second for the orders of user 1 only) are added from the
        // tables' screen; the main window's timer reads them (Allorderstatusnotification); one is deleted.
        [Fact]
        public void StatusesThatNotifyAUserAreAddedAndDeleted()
        {
            Assert.True(new SelveLor.Classes.OrderStatus { StatusStr = "للإشعار" }.insert());
            Control screen = AdminProgram.Open("TableOrderStatusNotification");
            Pick(screen, "txt_UserStr", "lbl_UserId", "1", "admin");
            ComboBox statuses = Find<ComboBox>(screen, "cmb_Status");
            statuses.SelectedIndex = statuses.Items.IndexOf("للإشعار");
            Screens.Click(Find<Control>(screen, "btn_Add"));
            Find<TextBox>(screen, "txt_PrjId").Text = "u1";
            Screens.Click(Find<Control>(screen, "btn_Add"));
            Assert.Equal(new[] { "", "u1" }, OrderStatusNotification.Allorderstatusnotification(1).Select(n => n.PrjId).ToArray());
            ClickRow(Find<DataGridView>(screen, "dgv"), 0);
            AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(screen, "btn_Delete")));
            Assert.Equal(new[] { "u1" }, OrderStatusNotification.Allorderstatusnotification(1).Select(n => n.PrjId).ToArray());
            AdminProgram.Home.TabClose(false);
        }
            // The quality sheets of two production orders: each saved with its checks and figures under a sheet id of its own;
        // one is changed, the other deleted; without an order nothing is saved.
        [Fact]
        public void QualitySheetsOfOrdersAreSavedChangedAndDeleted()
        {
            CoreDatabase.NewItem("qual-bar", "قضيب الجودة");
            string customer = CoreDatabase.NewAccount("6", "زبون الجودة");
            long first = Order(customer, "qual-bar"), second = Order(customer, "qual-bar");
            Control screen = AdminProgram.Open("OrdersQuality");
            Screens.Click(Find<Control>(screen, "btn_Save"));
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM orderquality"));
            foreach (var (order, paint) in new[] { (first, "أبيض"), (second, "أسود") })
            {
                Pick(screen, "txt_OrderStr", "lbl_OrderId", order.ToString(), order.ToString());
                Find<ComboBox>(screen, "cmb1").SelectedIndex = 1;
                Find<ComboBox>(screen, "cmb7").SelectedIndex = 2;
                Find<TextBox>(screen, "txt_dhan").Text = paint;
                Find<TextBox>(screen, "txt_DQnt").Text = "10";
                Screens.Click(Find<Control>(screen, "btn_Save"));
            }
            Assert.Equal("1|2|أبيض|10,1|2|أسود|10", Scalar("SELECT GROUP_CONCAT(CONCAT(cmb1, '|', cmb7, '|', dhan, '|', DQnt) ORDER BY theOrderId) FROM orderquality"));
            Assert.Equal("2", Scalar("SELECT COUNT(DISTINCT Id) FROM orderquality"));

            // The order is found in its searcher by its manual number, as the user chooses it.
            Exec($"UPDATE orders SET ManualId = 'quality-first' WHERE OrderId = {first};");
            TextBox orderBox = Find<TextBox>(screen, "txt_OrderStr");
            orderBox.Text = "quality-first";
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(orderBox, new object[] { new KeyEventArgs(Keys.Return) });
            Assert.Equal(first.ToString(), Find<Label>(screen, "lbl_OrderId").Text);
            Assert.Equal("أبيض", Find<TextBox>(screen, "txt_dhan").Text);
            Find<TextBox>(screen, "txt_DQnt").Text = "12";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            Pick(screen, "txt_OrderStr", "lbl_OrderId", second.ToString(), second.ToString());
            AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(screen, "btn_Delete")));
            Assert.Equal($"{first}|12", Scalar("SELECT GROUP_CONCAT(CONCAT(theOrderId, '|', DQnt)) FROM orderquality"));
            AdminProgram.Home.TabClose(false);
        }
            // The trips of a car on a day: two trips, each for an invoice of the car that day, are added from the card and
        // listed with their invoices; one is changed and one deleted; a trip for an invoice of another day is refused.
        [Fact]
        public void TheTripsOfACarOnADayAreKept()
        {
            var car = new Resources { ResourceString = "شاحنة النقل", ResourceType = "Car" };
            Assert.True(car.insert());
            string customer = CoreDatabase.NewAccount("6", "زبون النقل");
            DateTime day = new DateTime(2014, 6, 7);
            Invoices Invoice(DateTime date)
            {
                var invoice = new Invoices { invoiceType = "Sell", theAccountId = customer, ResourceId = car.ResourceId, InvoiceDate = date, totValue = 50 };
                Assert.True(invoice.insert());
                return invoice;
            }
            Invoices first = Invoice(day), second = Invoice(day), other = Invoice(day.AddDays(1));
            Control screen = AdminProgram.Open("Transport");
            Find<DateTimePicker>(screen, "txt_Date").Value = day;
            Pick(screen, "txt_CarStr", "lbl_CarId", car.ResourceId.ToString(), "شاحنة النقل");
            foreach (var (invoice, to) in new[] { (first, "إربد"), (second, "العقبة"), (other, "الزرقاء") })
            {
                Find<TextBox>(screen, "txt_InvoiceId").Text = invoice.InvoiceId.ToString();
                Find<TextBox>(screen, "txt_From").Text = "عمان";
                Find<TextBox>(screen, "txt_To").Text = to;
                Screens.Click(Find<Control>(screen, "btn_Save"));
            }
            Assert.Equal("عمان|إربد,عمان|العقبة", Scalar($"SELECT GROUP_CONCAT(CONCAT(TFrom, '|', TTo) ORDER BY Id) FROM transport WHERE theInvoiceId IN ({first.InvoiceId}, {second.InvoiceId}, {other.InvoiceId})"));
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            Assert.Equal(new[] { "زبون النقل", "زبون النقل" }, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value.ToString()).ToArray());
            ClickRow(dgv, 1);
            Find<ComboBox>(screen, "cmb_PayType").SelectedIndex = 1;
            Screens.Click(Find<Control>(screen, "btn_Save"));
            ClickRow(dgv, 0);
            AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(screen, "btn_Delete")));
            Assert.Equal($"{second.InvoiceId}|1", Scalar($"SELECT GROUP_CONCAT(CONCAT(theInvoiceId, '|', PayType)) FROM transport WHERE theInvoiceId IN ({first.InvoiceId}, {second.InvoiceId})"));
            AdminProgram.Home.TabClose(false);
        }
            // Two sales read by barcode with BarCode-AutoSave on and left unsaved (the program stopped), a third saved: the
        // screen's backups of the two (UserFiles/Inv_AutoSave, NAME-PAGE-USER.inv) are offered at the start; the first
        // opens in a new sell invoice, in a tab of its own, with its account and line, and leaves the folder; the second is
        // deleted. The saved sale leaves no backup.
        [Fact]
        public void UnsavedInvoicesAreRecoveredFromTheirAutoSaveOrDeleted()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الاسترجاع");
            Assert.True(new Items { ItemId = "rec-pen", ItemString = "قلم الاسترجاع", ItemType = "a_store", Barcode = "777101" }.insert());
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("BarCode-AutoSave", "Y");
            foreach (int reads in new[] { 2, 3, 1 })
            {
                Control sale = AdminProgram.Open("InvoicesSellBarcode");
                Find<Label>(sale, "lbl_AccountId").Text = customer;
                TextBox box = Find<TextBox>(sale, "txt_BarCode");
                for (int i = 0; i < reads; i++)
                {
                    box.Text = "777101";
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
                    AdminProgram.Pump(null, 200);
                }
                if (reads == 1) Screens.Click(Find<Control>(sale, "btn_Save"));
                AdminProgram.Home.TabClose(false);
            }
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("BarCode-AutoSave", "N");
            Assert.Equal("-1", Scalar($"SELECT GROUP_CONCAT(ROUND(d.Quantity)) FROM invoices AS i JOIN invoicesdet AS d ON d.theInvoiceId = i.InvoiceId WHERE i.theAccountId = '{customer}'"));
            Functions.CheckForRecovery();
            AdminProgram.Pump(null, 300);
            Control screen = AdminProgram.Screen;
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            Assert.Equal(new[] { "1-1-1.inv", "2-1-1.inv" }, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).ToArray());
            dgv.CurrentCell = dgv.Rows[0].Cells[1];
            string title = screen.Parent.Text;
            Screens.Click(Find<Control>(screen, "btn_Open"));
            Control invoice = AdminProgram.Screen;
            Assert.Equal(title, screen.Parent.Text);
            Assert.Equal(customer, Find<Label>(invoice, "lbl_AccountId").Text);
            Panel line = Find<Panel>(invoice, "PAll").Controls.OfType<Panel>().Single(p => p.Controls["itemId"]?.Text == "rec-pen");
            Assert.Equal(2, double.Parse(line.Controls["T1"].Text));
            Assert.Equal(1, Find<ComboBox>(invoice, "comboBox1").SelectedIndex);
            AdminProgram.Home.TabClose(false);
            Assert.True(File.Exists("UserFiles/Inv_AutoSave/Opened/1-1-1.inv"));
            dgv.CurrentCell = dgv.Rows[0].Cells[1];
            AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(screen, "btn_Delete")));
            Assert.Empty(Directory.GetFiles("UserFiles/Inv_AutoSave"));
            Assert.Equal(0, dgv.Rows.Count);
            AdminProgram.Home.TabClose(false);
        }
            // Two sales of a pen and one of a book whose costs are linked to a purchase (costsdet, the supplier on the
        // purchase's voucher): the earnings of the customer's sales list the three lines with their totals (sales 1522,
        // costs 910, profit 612: a line of 1,500 counts as such); of the book alone, its line; the sales of another
        // customer are none of them.
        [Fact]
        public void SalesEarningsTotalTheSalesByTheirCosts()
        {
            string supplier = CoreDatabase.NewAccount("5", "مورد الأرباح"), customer = CoreDatabase.NewAccount("6", "زبون الأرباح");
            CoreDatabase.NewItem("earn-pen", "قلم الأرباح");
            CoreDatabase.NewItem("earn-book", "كتاب الأرباح");
            Invoices buy = CoreDatabase.Invoice("Buy", supplier, ("earn-pen", 10, 2));
            Invoices first = CoreDatabase.Invoice("Sell", customer, ("earn-pen", -2, 5)), second = CoreDatabase.Invoice("Sell", customer, ("earn-pen", -3, 4)),
                third = CoreDatabase.Invoice("Sell", customer, ("earn-book", -1, 1500));
            Exec($"DELETE FROM costsdet WHERE theInvoiceId IN ({first.InvoiceId}, {second.InvoiceId}, {third.InvoiceId});" +
                $"INSERT INTO moneydet (MoneyId, DetId, theAccountId, MoneyPos, MoneyNeg, theInvoiceId) VALUES (9100, 1, '{supplier}', 0, 20, {buy.InvoiceId});" +
                $"INSERT INTO costsdet (theInvoiceId, Quantity, Cost, Price, theItemId, relatedInvoiceId, relatedDetId) VALUES " +
                $"({first.InvoiceId}, 2, 2, 5, 'earn-pen', {buy.InvoiceId}, 1), ({second.InvoiceId}, 3, 2, 4, 'earn-pen', {buy.InvoiceId}, 1), ({third.InvoiceId}, 1, 900, 1500, 'earn-book', {buy.InvoiceId}, 1);");
            Control screen = AdminProgram.Open("SalesEarnings");
            Pick(screen, "txt_FilterStr", "lbl_FilterId", customer, "زبون الأرباح");
            Screens.Click(Find<Control>(screen, "btn_Show"));
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            string[] Totals() => new[] { "txt_Total", "txt_Cost", "txt_Profit" }.Select(n => Find<TextBox>(screen, n).Text).ToArray();
            Assert.Equal(new[] { first.InvoiceId, second.InvoiceId, third.InvoiceId }.Select(i => i.ToString()), dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).OrderBy(i => long.Parse(i)).ToArray());
            Assert.Equal(new[] { "1522.00", "910.00", "612.00" }, Totals());
            Pick(screen, "txt_ItemStr", "lbl_ItemId", "earn-book");
            Screens.Click(Find<Control>(screen, "btn_Show"));
            Assert.Equal(new[] { third.InvoiceId.ToString() }, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToArray());
            Assert.Equal(new[] { "1500.00", "900.00", "600.00" }, Totals());
            Pick(screen, "txt_FilterStr", "lbl_FilterId", supplier, "مورد الأرباح");
            Screens.Click(Find<Control>(screen, "btn_Show"));
            Assert.Equal(0, dgv.Rows.Count);
            Assert.Equal("0.00", Find<TextBox>(screen, "txt_Profit").Text);
            AdminProgram.Home.TabClose(false);
        }
        // The earnings of the sales give the profit's share of a sale of 1,500: of its linked cost of 900, 66.7%; costed at
        // its item's cost of 1,200 (cost system STN), 25%.
        [Fact]
        public void TheEarningsOfASaleOf1500GiveItsProfitsShare()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون نسبة الربح");
            CoreDatabase.NewItem("share-desk", "مكتب النسبة");
            Invoices sale = CoreDatabase.Invoice("Sell", customer, ("share-desk", 1, 1500));
            Exec($"UPDATE items SET ItemCost = 1200 WHERE ItemId = 'share-desk'; DELETE FROM costsdet WHERE theInvoiceId = {sale.InvoiceId};" +
                $"INSERT INTO costsdet (theInvoiceId, Quantity, Cost, Price, theItemId) VALUES ({sale.InvoiceId}, 1, 900, 1500, 'share-desk');");
            string Share() => Invoices.allSellInvoicesBetween(DateTime.Today, DateTime.Today, "Account", customer).Rows[0]["نسبة الربح"].ToString();
            Assert.Equal("66.7%", Share());
            SelveLor.Classes.Database.GlobalVars.STN = true;
            try { Assert.Equal("25.0%", Share()); }
            finally { SelveLor.Classes.Database.GlobalVars.STN = false; }
        }
            // The tax of March 2015: a sale of 110 holds 10 of tax at 10%; of two free purchases of 55 (5 of tax each) one is
        // ticked and saved as counted in March, so 5 is due. In April the counted purchase is no longer offered; unticked in
        // March, it is free again.
        [Fact]
        public void TheTaxOfAMonthCountsTheTickedPurchases()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الضريبة الشهرية"), supplier = CoreDatabase.NewAccount("5", "مورد الضريبة الشهرية");
            Exec("INSERT INTO taxes (TaxValue, AccountId, TaxType, TaxString, isActive) VALUES ('10%', '1001', 1, 'ضريبة الشهر', 'Y');");
            int tax = int.Parse(Scalar("SELECT MAX(TaxId) FROM taxes"));
            Invoices Invoice(string type, string account, double value)
            {
                var invoice = new Invoices { invoiceType = type, theAccountId = account, InvoiceDate = new DateTime(2015, 3, 10), totValue = value, TaxId = tax };
                Assert.True(invoice.insert());
                Exec($"INSERT INTO moneydet (MoneyId, DetId, theAccountId, MoneyPos, MoneyNeg, theInvoiceId) VALUES ({9200 + invoice.InvoiceId}, 1, '{account}', {value}, 0, {invoice.InvoiceId});");
                return invoice;
            }
            Invoice("Sell", customer, 110);
            Invoices first = Invoice("Buy", supplier, 55), second = Invoice("Buy", supplier, 55);
            Control screen = AdminProgram.Open("TaxCalculation");
            Find<TextBox>(screen, "txt_Year").Text = "2015";
            Find<ComboBox>(screen, "cmb_Month").SelectedIndex = 2;
            Screens.Click(Find<Control>(screen, "btn_Show"));
            Assert.Equal("10.00", Find<TextBox>(screen, "txt_SellTax").Text);
            Find<ComboBox>(screen, "cmb_Kind").SelectedIndex = 1;
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            DataGridViewRow Row(Invoices i) => dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == i.InvoiceId.ToString());
            Assert.False((bool)Row(second).Cells[0].Value);
            Row(first).Cells[0].Value = true;
            Assert.Equal(new[] { "5.00", "5.00" }, new[] { Find<TextBox>(screen, "txt_BuyTax").Text, Find<TextBox>(screen, "txt_Due").Text });
            Screens.Click(Find<Control>(screen, "btn_Save"));
            Assert.Equal("I|2015|3", Scalar($"SELECT CONCAT(`type`, '|', `year`, '|', `month`) FROM taxcalculations WHERE id = {first.InvoiceId}"));

            Find<ComboBox>(screen, "cmb_Month").SelectedIndex = 3;
            Screens.Click(Find<Control>(screen, "btn_Show"));
            Find<ComboBox>(screen, "cmb_Kind").SelectedIndex = 1;
            Assert.DoesNotContain(dgv.Rows.Cast<DataGridViewRow>(), r => r.Cells[1].Value.ToString() == first.InvoiceId.ToString());
            Find<ComboBox>(screen, "cmb_Month").SelectedIndex = 2;
            Screens.Click(Find<Control>(screen, "btn_Show"));
            Find<ComboBox>(screen, "cmb_Kind").SelectedIndex = 1;
            Assert.True((bool)Row(first).Cells[0].Value);
            Row(first).Cells[0].Value = false;
            Screens.Click(Find<Control>(screen, "btn_Save"));
            Assert.Equal("0", Scalar($"SELECT COUNT(*) FROM taxcalculations WHERE id = {first.InvoiceId}"));
            AdminProgram.Home.TabClose(false);
        }
            // The commission accounts under a main account: one owes 50 (a counter of 7 on the counter item), one is owed 20,
        // one is even and is left out; the totals are 20, 50 and the net 30.
        [Fact]
        public void TheCommissionAccountsShowTheirBalancesAndCounters()
        {
            CoreDatabase.NewItem("com-meter", "عداد العمولة");
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Commission-ItemS-IDs", "com-meter");
            Exec("INSERT INTO accounts (AccountId, AccountString, AccountType, ParentId, ChRange, IsActive) VALUES ('com9', 'تجار العمولة', 2, '6', 3, 'Y')," +
                "('com9001', 'تاجر أول', 1, 'com9', 0, 'Y'), ('com9002', 'تاجر ثان', 1, 'com9', 0, 'Y'), ('com9003', 'تاجر ثالث', 1, 'com9', 0, 'Y');" +
                $"INSERT INTO money (MoneyId, MoneyType, MoneyString, MoneyDate, isActive) VALUES (9300, 'MoneyIn', 'قبض', '{DateTime.Today:yyyy-MM-dd}', 'Y');" +
                "INSERT INTO moneydet (MoneyId, DetId, theAccountId, MoneyPos, MoneyNeg) VALUES (9300, 1, 'com9001', 50, 0), (9300, 2, 'com9002', 0, 20), (9300, 3, 'com9003', 5, 5);" +
                "INSERT INTO itemslastprices (theAccountId, theItemId, Cost, Field1, ItemUnit) VALUES ('com9001', 'com-meter', 0, 7, '');");
            try
            {
                Control screen = AdminProgram.Open("OrdersCommission");
                Pick(screen, "txt_AccountStr", "lbl_AccountId", "com9", "تجار العمولة");
                Screens.Click(Find<Control>(screen, "btn_Show"));
                DataGridView dgv = Find<DataGridView>(screen, "dgv");
                Assert.Equal(new[] { "com9001|7|0|50", "com9002|0|20|0" },
                    dgv.Rows.Cast<DataGridViewRow>().Select(r => $"{r.Cells[0].Value}|{r.Cells[5].Value}|{r.Cells[13].Value}|{r.Cells[14].Value}").ToArray());
                Assert.Equal("عداد العمولة", dgv.Columns[5].HeaderText);
                Assert.False(dgv.Columns[6].Visible);
                Assert.Equal(new[] { "20.00", "50.00", "30.00" }, new[] { "txt_TotalNeg", "txt_TotalPos", "txt_Total" }.Select(n => Find<TextBox>(screen, n).Text).ToArray());
                // Asked for, the even account shows too.
                Find<CheckBox>(screen, "chk_Zero").Checked = true;
                Screens.Click(Find<Control>(screen, "btn_Show"));
                Assert.Equal(new[] { "com9001", "com9002", "com9003" }, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).OrderBy(id => id).ToArray());
                AdminProgram.Home.TabClose(false);
            }
            finally { SelveLor.Classes.Database.SystemOptions.StoreOneOption("Commission-ItemS-IDs", ""); }
        }
            // Two reminders added from the reminders' card (the second about an account) are saved as live notes; one opened
        // again from the notes' list ("note_" + id) is changed and then deleted (deactivated); a reminder without a title
        // is not saved.
        [Fact]
        public void RemindersAreAddedChangedAndDeleted()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون التذكير");
            foreach (var (title, account) in new[] { ("تجديد الرخصة", ""), ("دفعة الزبون", customer) })
            {
                Control card = AdminProgram.Open("note");
                Find<TextBox>(card, "txt_Title").Text = title;
                Find<DateTimePicker>(card, "txt_Date").Value = new DateTime(2016, 2, 3);
                Find<TextBox>(card, "txt_Type").Text = "مالي";
                if (account != "") Pick(card, "txt_AccountStr", "lbl_AccountId", account, "زبون التذكير");
                Screens.Click(Find<Control>(card, "btn_Save"));
                Screens.Click(Find<Control>(card, "btn_Save"));
                AdminProgram.Home.TabClose(false);
            }
            Assert.Equal("تجديد الرخصة|0|2016-02-03|A,دفعة الزبون|" + customer + "|2016-02-03|A",
                Scalar("SELECT GROUP_CONCAT(CONCAT(NoteTitle, '|', NoteAccountId, '|', DATE(NoteDate2), '|', NoteF) ORDER BY NoteId) FROM notes WHERE NoteType = 'مالي'"));
            string id = Scalar("SELECT NoteId FROM notes WHERE NoteTitle = 'دفعة الزبون'");
            Control edit = AdminProgram.Open("note_" + id);
            Assert.Equal("زبون التذكير", Find<TextBox>(edit, "txt_AccountStr").Text);
            Find<TextBox>(edit, "txt_Body").Text = "الدفعة الثانية";
            Screens.Click(Find<Control>(edit, "btn_Save"));
            Assert.Equal("الدفعة الثانية", Scalar($"SELECT NoteBody FROM notes WHERE NoteId = {id}"));
            AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(edit, "btn_Delete")));
            Assert.Equal("N", Scalar($"SELECT NoteF FROM notes WHERE NoteId = {id}"));
            // The reminders' list shows the live reminder, not the deleted one.
            Control list = AdminProgram.Open("NotesAll");
            Find<TextBox>(list, "txt_searchName").Text = " ";
            string[] titles = Find<DataGridView>(list, "gridView").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).ToArray();
            Assert.Contains("تجديد الرخصة", titles);
            Assert.DoesNotContain("دفعة الزبون", titles);
            AdminProgram.Home.TabClose(false);

            Control empty = AdminProgram.Open("note");
            Screens.Click(Find<Control>(empty, "btn_Save"));
            Assert.Equal("2", Scalar("SELECT COUNT(*) FROM notes WHERE NoteType = 'مالي'"));
            AdminProgram.Home.TabClose(false);
        }

        // The holidays of an attendance system: two are added with their dates, one is renamed and one deleted; a holiday
        // without a description is not saved.
        [Fact]
        public void TheHolidaysOfAnAttendanceSystemAreKept()
        {
            Exec("INSERT INTO hrattsystems (SysString, isActive) VALUES ('دوام العطل', 'Y');");
            string system = Scalar("SELECT MAX(SysId) FROM hrattsystems");
            Control screen = AdminProgram.Open("Agenda");
            ComboBox systems = Find<ComboBox>(screen, "cmb_System");
            systems.SelectedIndex = systems.Items.IndexOf("دوام العطل");
            foreach (var (day, text) in new[] { (new DateTime(2017, 5, 1), "عيد العمال"), (new DateTime(2017, 5, 25), "عيد الاستقلال") })
            {
                Find<DateTimePicker>(screen, "txt_Date").Value = day;
                Find<TextBox>(screen, "txt_Description").Text = text;
                Screens.Click(Find<Control>(screen, "btn_Save"));
            }
            Assert.Equal("2017-05-01|عيد العمال,2017-05-25|عيد الاستقلال", Scalar($"SELECT GROUP_CONCAT(CONCAT(Date, '|', Description) ORDER BY Date) FROM holidays WHERE SysId = {system}"));
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            ClickRow(dgv, 1);
            Find<TextBox>(screen, "txt_Description").Text = "الاستقلال";
            Screens.Click(Find<Control>(screen, "btn_Save"));
            ClickRow(dgv, 0);
            AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(screen, "btn_Delete")));
            Screens.Click(Find<Control>(screen, "btn_Save"));
            Assert.Equal("2017-05-25|الاستقلال", Scalar($"SELECT GROUP_CONCAT(CONCAT(Date, '|', Description)) FROM holidays WHERE SysId = {system}"));
            AdminProgram.Home.TabClose(false);
        }
            // Three suit bookings (one cancelled): the list of all shows the two live ones with their count and total price;
        // the cancelled list shows the third; the list of a suit shows its bookings, and a text narrows to a customer.
        [Fact]
        public void TheWeddingListsShowTheBookingsOfTheirKind()
        {
            string customer = CoreDatabase.NewAccount("6", "عريس القائمة");
            long Booking(string suit, double price, char state, string title)
            {
                var note = new SelveLor.Classes.Notes('N') { NoteTitle = title, NoteF3 = suit, NoteF4 = price.ToString(), NoteF = state,
                    NoteF1 = "0799" + SelveLor.Welcome.Globals.GlobalVars.SEP, NoteDate2 = new DateTime(2018, 7, 20), NoteDate3 = new DateTime(2018, 7, 22) };
                Assert.True(note.insert());
                return note.NoteId;
            }
            long first = Booking("suit-77", 300, 'A', customer), second = Booking("suit-88", 200, 'T', "ضيف القائمة"), cancelled = Booking("suit-77", 150, 'C', customer);
            Control all = AdminProgram.Open("NoteWeddingsAll");
            DataGridView dgv = Find<DataGridView>(all, "dgv");
            Assert.Equal(new[] { first.ToString(), second.ToString() }, Ids(all));
            Assert.Equal(new[] { "2", "500.0" }, new[] { Find<TextBox>(all, "txt_Count").Text, Find<TextBox>(all, "txt_Total").Text });
            Assert.Equal("عريس القائمة", dgv.Rows[0].Cells[4].Value);
            Assert.False(dgv.Columns[3].Visible);
            Find<TextBox>(all, "txt_Search").Text = "ضيف";
            Screens.Click(Find<Control>(all, "btn_Show"));
            Assert.Equal(new[] { second.ToString() }, Ids(all));
            AdminProgram.Home.TabClose(false);

            Assert.Equal(new[] { cancelled.ToString() }, Ids(AdminProgram.Open("NoteWeddingsCanceled")));
            AdminProgram.Home.TabClose(false);
            Assert.Equal(new[] { first.ToString() }, Ids(AdminProgram.Open("NoteWeddingsSearchBySuitIdsuit-77")));
            AdminProgram.Home.TabClose(false);
        }

        static string[] Ids(Control screen) => Find<DataGridView>(screen, "dgv").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToArray();
            // The points of two employees on two sales between the dates (one 2 + 3, the other 1): 5 and 1, 6 in all; of a
        // store where the sales have no line, none.
        [Fact]
        public void TheEmployeesPointsOnTheInvoicesAreTotalled()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون النقاط");
            CoreDatabase.NewItem("pts-pen", "قلم النقاط");
            Invoices first = CoreDatabase.Invoice("Sell", customer, ("pts-pen", -1, 4)), second = CoreDatabase.Invoice("Sell", customer, ("pts-pen", -1, 6));
            Exec("INSERT INTO employees (EmployeeId, EmployeeString) VALUES ('pts-e1', 'موظف أول'), ('pts-e2', 'موظف ثان');" +
                $"INSERT INTO money (MoneyId, MoneyType, MoneyString, MoneyDate, isActive) VALUES (9400, 'Invoice_S', 'فاتورة', NOW(), 'Y'), (9401, 'Invoice_S', 'فاتورة', NOW(), 'Y');" +
                $"INSERT INTO moneydet (MoneyId, DetId, theAccountId, MoneyPos, MoneyNeg, theInvoiceId) VALUES (9400, 1, '{customer}', 4, 0, {first.InvoiceId}), (9401, 1, '{customer}', 6, 0, {second.InvoiceId});");
            foreach (var (emp, invoice, points) in new[] { ("pts-e1", first, 2.0), ("pts-e1", second, 3.0), ("pts-e2", second, 1.0) })
                Assert.True(new InvoiceEmployee { theEmpID = emp, theInvoiceId = invoice.InvoiceId, Points = points }.insert());
            Control screen = AdminProgram.Open("InvoicesEmployees");
            Screens.Click(Find<Control>(screen, "btn_Show"));
            DataGridView dgv = Find<DataGridView>(screen, "dgv");
            Assert.Equal(new[] { "pts-e1|5", "pts-e2|1" }, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "|" + r.Cells[3].Value).ToArray());
            Assert.Equal("6.0", Find<TextBox>(screen, "txt_Total").Text);
            Pick(screen, "txt_StoreStr", "lbl_StoreId", "2", "مخزن آخر");
            Screens.Click(Find<Control>(screen, "btn_Show"));
            Assert.Equal(0, dgv.Rows.Count);
            AdminProgram.Home.TabClose(false);
        }
        // The notes credited to an employee are counted under his own number.
        [Fact]
        public void TheNotesOfAnEmployeeAreCountedUnderHisNumber()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الملاحظات");
            Exec("INSERT INTO employees (EmployeeId, EmployeeString) VALUES ('nts-e1', 'موظف الملاحظات');" +
                $"INSERT INTO notes (NoteId, NoteTitle, NoteDate1) VALUES (9500, '{customer}', NOW()), (9501, '{customer}', NOW());");
            foreach (string note in new[] { "9500", "9501" })
                Assert.True(new InvoiceEmployee { theEmpID = "nts-e1", NoteId = note, Points = 1 }.insert());
            Control screen = AdminProgram.Open("InvoicesEmployees");
            Find<ComboBox>(screen, "cmb_Kind").SelectedIndex = 1;
            Screens.Click(Find<Control>(screen, "btn_Show"));
            Assert.Equal(new[] { "nts-e1|2" }, Find<DataGridView>(screen, "dgv").Rows.Cast<DataGridViewRow>()
                .Where(r => r.Cells[1].Value.ToString() == "موظف الملاحظات").Select(r => r.Cells[0].Value + "|" + r.Cells[3].Value).ToArray());
            AdminProgram.Home.TabClose(false);
        }
            // Two ready orders of a customer are given to a car for a day from the free orders, one is taken off again; the
        // list of the day's cars shows the other with its car.
        [Fact]
        public void OrdersAreGivenToACarForADay()
        {
            var ready = new SelveLor.Classes.OrderStatus { StatusStr = "جاهزة للتوصيل" };
            Assert.True(ready.insert());
            var car = new Resources { ResourceString = "سيارة التوصيل", ResourceType = "Car" };
            Assert.True(car.insert());
            string customer = CoreDatabase.NewAccount("6", "زبون التوصيل");
            CoreDatabase.NewItem("car-box", "صندوق التوصيل");
            long[] orders = { Order(customer, "car-box"), Order(customer, "car-box") };
            Exec($"UPDATE orders SET orderstatus = {ready.ID} WHERE OrderId IN ({orders[0]}, {orders[1]});");
            Control screen = AdminProgram.Open("OrdersCarDayLocation");
            Find<DateTimePicker>(screen, "txt_Date").Value = new DateTime(2019, 8, 1);
            Pick(screen, "txt_AccStr", "lbl_AccId", customer, "زبون التوصيل");
            Pick(screen, "txt_CarStr", "lbl_CarId", car.ResourceId.ToString(), "سيارة التوصيل");
            DataGridView free = Find<DataGridView>(screen, "dgv"), taken = Find<DataGridView>(screen, "dgv_Car");
            Assert.Equal(orders.Select(o => o.ToString()), Ids(screen));
            for (int i = 0; i < 2; i++)
            {
                free.CurrentCell = free.Rows[0].Cells[1];
                Screens.Click(Find<Control>(screen, "btn_Add"));
            }
            Assert.Equal($"{orders[0]}|{car.ResourceId}|2019-08-01,{orders[1]}|{car.ResourceId}|2019-08-01", Scalar($"SELECT GROUP_CONCAT(CONCAT(OrderId, '|', ResId, '|', DATE(DayDate)) ORDER BY OrderId) FROM ordercarlocation WHERE OrderId IN ({orders[0]}, {orders[1]})"));
            Assert.Equal(0, free.Rows.Count);
            taken.CurrentCell = taken.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == orders[0].ToString()).Cells[1];
            Screens.Click(Find<Control>(screen, "btn_Remove"));
            Assert.Equal(orders[1].ToString(), Scalar($"SELECT GROUP_CONCAT(OrderId) FROM ordercarlocation WHERE OrderId IN ({orders[0]}, {orders[1]})"));
            AdminProgram.Home.TabClose(false);

            Control all = AdminProgram.Open("AllOrderCarDayLocation");
            Find<DateTimePicker>(all, "txt_Date").Value = new DateTime(2019, 8, 1);
            DataGridView day = Find<DataGridView>(all, "dgv_Car");
            Assert.Equal(new[] { orders[1] + "|سيارة التوصيل" }, day.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "|" + r.Cells[7].Value).ToArray());
            AdminProgram.Home.TabClose(false);
        }
            // Two items bought from two suppliers at several prices: the best prices' report lists each item's prices with
        // their supplier, as many of each as the count asks (the lowest or the highest first); for one supplier only his.
        [Fact]
        public void TheBestPricesOfItemsAreReportedWithTheirSuppliers()
        {
            string first = CoreDatabase.NewAccount("5", "مورد السعر الأول"), second = CoreDatabase.NewAccount("5", "مورد السعر الثاني");
            CoreDatabase.NewItem("9101", "صنف السعر أ");
            CoreDatabase.NewItem("9102", "صنف السعر ب");
            foreach (var (supplier, item, price) in new[] { (first, "9101", 5.0), (first, "9101", 6.0), (second, "9101", 4.0), (second, "9102", 10.0) })
                CoreDatabase.Invoice("Buy", supplier, (item, 1, price));
            Control screen = AdminProgram.Open("OrdersBestPrice");
            foreach (string item in new[] { "9101", "9102" }) Pick(screen, "txt_ItemStr", "lbl_ItemId", item);
            Assert.Equal(new[] { "9101", "9102" }, Find<DataGridView>(screen, "dgv").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToArray());
            var report = Find<Microsoft.Reporting.WinForms.ReportViewer>(screen, "report");
            string[] Rows() => ((System.Data.DataTable)report.LocalReport.DataSources.Single(d => d.Name == "DS").Value).Rows.Cast<System.Data.DataRow>()
                .Select(r => $"{r["C2"]}|{r["C3"]}|{r["C4"]}").OrderBy(r => r).ToArray();
            Screens.Click(Find<Control>(screen, "btn_Show"));
            Assert.True(report.Visible);
            Assert.Equal(new[] { "صنف السعر أ|4.00|مورد السعر الثاني", "صنف السعر أ|5.00|مورد السعر الأول", "صنف السعر أ|6.00|مورد السعر الأول", "صنف السعر ب|10.00|مورد السعر الثاني" }, Rows());
            Find<TextBox>(screen, "txt_Count").Text = "2";
            Screens.Click(Find<Control>(screen, "btn_Show"));
            Assert.Equal(new[] { "صنف السعر أ|4.00|مورد السعر الثاني", "صنف السعر أ|5.00|مورد السعر الأول", "صنف السعر ب|10.00|مورد السعر الثاني" }, Rows());
            Find<ComboBox>(screen, "cmb_Order").SelectedIndex = 1;
            Screens.Click(Find<Control>(screen, "btn_Show"));
            Assert.Equal(new[] { "صنف السعر أ|5.00|مورد السعر الأول", "صنف السعر أ|6.00|مورد السعر الأول", "صنف السعر ب|10.00|مورد السعر الثاني" }, Rows());
            Find<TextBox>(screen, "txt_Count").Text = "3";
            Find<ComboBox>(screen, "cmb_Order").SelectedIndex = 0;
            Pick(screen, "txt_AccStr", "lbl_AccId", first);
            Screens.Click(Find<Control>(screen, "btn_Show"));
            Assert.Equal(new[] { "صنف السعر أ|5.00|مورد السعر الأول", "صنف السعر أ|6.00|مورد السعر الأول" }, Rows());
            Screens.Click(Find<Control>(screen, "btn_Back"));
            AdminProgram.Home.TabClose(false);
        }
            // Two payments of a customer (30 and 20) into the money box: two receipt vouchers, the customer credited and the
        // box debited, his balance -50 and his two receipts listed; a payment of 0 is refused.
        [Fact]
        public void ACustomersPaymentsAreReceivedIntoTheMoneyBox()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الدفعة");
            Control screen = AdminProgram.Open("CustomerPayment");
            Pick(screen, "txt_AccStr", "lbl_AccId", customer, "زبون الدفعة");
            Pick(screen, "txt_BoxStr", "lbl_BoxId", "1001", "الصندوق");
            foreach (string amount in new[] { "30", "20", "0" })
            {
                Find<TextBox>(screen, "txt_Amount").Text = amount;
                Screens.Click(Find<Control>(screen, "btn_Save"));
            }
            Assert.Equal("MoneyIn|30|30,MoneyIn|20|20", Scalar($"SELECT GROUP_CONCAT(CONCAT(m.MoneyType, '|', c.MoneyNeg, '|', b.MoneyPos) ORDER BY m.MoneyId) FROM money AS m " +
                $"JOIN moneydet AS c ON c.MoneyId = m.MoneyId AND c.theAccountId = '{customer}' JOIN moneydet AS b ON b.MoneyId = m.MoneyId AND b.theAccountId = '1001'"));
            Assert.Equal("-50.00", Find<TextBox>(screen, "txt_Balance").Text);
            Assert.Equal(2, Find<DataGridView>(screen, "dgv").Rows.Count);
            AdminProgram.Home.TabClose(false);
        }
            // The invoice of one item: two purchases of 4 at 2.5 and 1 at 3 are saved with their lines and vouchers (the
        // supplier is owed the totals); a sale takes its quantity out; without an item nothing is saved.
        [Fact]
        public void InvoicesOfOneItemAreSavedWithTheirVouchers()
        {
            string supplier = CoreDatabase.NewAccount("5", "مورد الصنف الواحد"), customer = CoreDatabase.NewAccount("6", "زبون الصنف الواحد");
            CoreDatabase.NewItem("easy-pen", "قلم الصنف الواحد");
            Control buy = AdminProgram.Open("EasyOrderBuy");
            Pick(buy, "txt_AccStr", "lbl_AccId", supplier);
            Pick(buy, "txt_ItemStr", "lbl_ItemId", "easy-pen");
            foreach (var (quantity, price) in new[] { ("4", "2.5"), ("1", "3") })
            {
                Find<TextBox>(buy, "txt_Quantity").Text = quantity;
                Find<TextBox>(buy, "txt_Price").Text = price;
                Screens.Click(Find<Control>(buy, "btn_Save"));
            }
            Assert.Equal("10|4.000000|2.5,3|1.000000|3", Scalar($"SELECT GROUP_CONCAT(CONCAT(i.totValue, '|', d.Quantity, '|', d.Price) ORDER BY i.InvoiceId) FROM invoices AS i JOIN invoicesdet AS d ON d.theInvoiceId = i.InvoiceId WHERE i.theAccountId = '{supplier}' AND i.InvoiceType = 'Buy'"));
            Assert.Equal("13", Scalar($"SELECT SUM(MoneyNeg) FROM moneydet WHERE theAccountId = '{supplier}'"));
            Assert.Equal(2, Find<DataGridView>(buy, "dgv").Rows.Cast<DataGridViewRow>().Count(r => r.Cells[2].Value.ToString() == "مورد الصنف الواحد"));
            AdminProgram.Home.TabClose(false);

            Control sell = AdminProgram.Open("EasyOrderSell");
            Pick(sell, "txt_AccStr", "lbl_AccId", customer);
            Find<TextBox>(sell, "txt_Quantity").Text = "2";
            Find<TextBox>(sell, "txt_Price").Text = "5";
            Screens.Click(Find<Control>(sell, "btn_Save"));
            Pick(sell, "txt_ItemStr", "lbl_ItemId", "easy-pen");
            Find<TextBox>(sell, "txt_Quantity").Text = "2";
            Find<TextBox>(sell, "txt_Price").Text = "5";
            Assert.Equal("10", Find<TextBox>(sell, "txt_Total").Text);
            Screens.Click(Find<Control>(sell, "btn_Save"));
            Assert.Equal("10|-2.000000", Scalar($"SELECT GROUP_CONCAT(CONCAT(i.totValue, '|', d.Quantity)) FROM invoices AS i JOIN invoicesdet AS d ON d.theInvoiceId = i.InvoiceId WHERE i.theAccountId = '{customer}' AND i.InvoiceType = 'Sell'"));
            Assert.Equal("10", Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theAccountId = '{customer}'"));
            AdminProgram.Home.TabClose(false);
        }
            // The touch screen's sale order: two teas and a coffee tapped from their category are saved as a sale order of two
        // lines (no invoice), and the screen empties for the next one.
        [Fact]
        public void ATouchSaleOrderIsSavedAsAnOrder()
        {
            Drinks("tso", "الطلبية");
            SelveLor.Orders.TouchOrder.ResetVars();
            Control pp = AdminProgram.Open("OrdersTouchSell");
            Screens.Click(Find<Panel>(pp, "PCats").Controls.OfType<Label>().Single(l => l.Tag is Items i && i.ItemId == "tso-cat"));
            Control Tile(string id) => Find<Panel>(pp, "PItems").Controls.OfType<Label>().Single(l => l.Tag.ToString().StartsWith(id));
            MouseDown(Tile("tso-tea"));
            MouseDown(Tile("tso-tea"));
            MouseDown(Tile("tso-coffee"));
            Screens.Click(Find<Control>(pp, "btnReport"));
            string order = Scalar("SELECT MAX(theOrderId) FROM ordersdet WHERE theItemId = 'tso-tea'");
            Assert.Equal("Sell", Scalar($"SELECT orderType FROM orders WHERE OrderId = {order}"));
            Assert.Equal("tso-coffee|-1.000000|4,tso-tea|-2.000000|3", Scalar($"SELECT GROUP_CONCAT(CONCAT(theItemId, '|', Quantity, '|', Price) ORDER BY theItemId) FROM ordersdet WHERE theOrderId = {order}"));
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM invoicesdet WHERE theItemId LIKE 'tso-%'"));
            Assert.Equal(0, Find<DataGridView>(pp, "dgvItems").Rows.Count);
            // The main window's saving key (F5) saves an order too, not a paid invoice.
            MouseDown(Tile("tso-tea"));
            typeof(SelveLor.Home.MainForm).GetMethod("MainForm_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AdminProgram.Home, new object[] { null, new KeyEventArgs(Keys.F5) });
            Assert.Equal("2", Scalar("SELECT COUNT(DISTINCT theOrderId) FROM ordersdet WHERE theItemId = 'tso-tea'"));
            // So does its other saving key (F2).
            MouseDown(Tile("tso-tea"));
            typeof(SelveLor.Home.MainForm).GetMethod("MainForm_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AdminProgram.Home, new object[] { null, new KeyEventArgs(Keys.F2) });
            Assert.Equal("3", Scalar("SELECT COUNT(DISTINCT theOrderId) FROM ordersdet WHERE theItemId = 'tso-tea'"));
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM invoicesdet WHERE theItemId LIKE 'tso-%'"));
            AdminProgram.Home.TabClose(false);
        }
            // The customer's second screen (ConfigFiles/Capture.txt) during a touch sale: the first item tapped goes into the
        // order with its values, and the second screen draws the order's line above the total.
        [Fact]
        public void TheSecondScreenShowsTheLinesOfATouchSale()
        {
            Assert.True(new Items { ItemId = "tss-cat", ItemString = "مشروبات الشاشة", ItemType = "c_cont" }.insert());
            Assert.True(new Items { ItemId = "tss-tea", ItemString = "شاي الشاشة", ItemType = "a_store", ItemParent = "tss-cat" }.insert());
            new ItemsPrices { PriceListId = 1, ItemId = "tss-tea", SellPrice = 3, BuyPrice = 1, itemunit = "" }.insert();
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Touch-Orders-Price-List", "1");
            SelveLor.Orders.TouchOrder.ResetVars();
            var second = SelveLor.Home.MainForm.screenCapture = new SelveLor.Home.ScreenCapture();
            try
            {
                Control pp = AdminProgram.Open("OrdersTouchSell");
                Screens.Click(Find<Panel>(pp, "PCats").Controls.OfType<Label>().Single(l => l.Tag is Items i && i.ItemId == "tss-cat"));
                MouseDown(Find<Panel>(pp, "PItems").Controls.OfType<Label>().Single(l => l.Tag.ToString().StartsWith("tss-tea")));
                Assert.Equal("tss-tea|شاي الشاشة|1|3", string.Join("|", Find<DataGridView>(pp, "dgvItems").Rows[0].Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value)));
                var shown = (System.Drawing.Bitmap)second.linesBox.Image;
                Assert.Contains(Enumerable.Range(0, shown.Width), x => Enumerable.Range(10, 30).Any(y => shown.GetPixel(x, y).GetBrightness() < 0.5));
                AdminProgram.Home.TabClose(false);
                // A table's open order comes back into the list, and to the second screen, when the table is chosen.
                var table = new SelveLor.Classes.Resources { ResourceString = "طاولة الشاشة", isActive = 'Y', ResourceType = "Room", ResourceF7 = "طاولات" };
                Assert.True(table.insert());
                SelveLor.Classes.Database.SystemOptions.StoreOneOption("TouchScreen-UsingTables", "Y");
                pp = AdminProgram.Open("OrdersTouch");
                Control Table() { Screens.Click(Find<Control>(pp, "L03")); return Find<Panel>(pp, "P_Salat").Controls.Cast<Control>().Single(c => c.Text.StartsWith("طاولة الشاشة")); }
                Screens.Click(Table());
                Screens.Click(Find<Panel>(pp, "PCats").Controls.OfType<Label>().Single(l => l.Tag is Items i && i.ItemId == "tss-cat"));
                MouseDown(Find<Panel>(pp, "PItems").Controls.OfType<Label>().Single(l => l.Tag.ToString().StartsWith("tss-tea")));
                Screens.Click(Find<Control>(pp, "btnReport"));
                Screens.Click(Table());
                Assert.Equal("tss-tea|شاي الشاشة|1", string.Join("|", Find<DataGridView>(pp, "dgvItems").Rows[0].Cells.Cast<DataGridViewCell>().Take(3).Select(c => c.Value)));
                AdminProgram.Home.TabClose(false);
            }
            finally { SelveLor.Home.MainForm.screenCapture = null; second.Dispose(); }
        }
            // A table's order held with a tea and a coffee: its lines are saved as sent, so the table chosen again and saved is
        // paid at once: the invoice leaves the table and its voucher takes the 7 into the money box.
        [Fact]
        public void AHeldTablesLinesAreSavedAsSent()
        {
            Drinks("tht", "الطاولة");
            Assert.True(new SelveLor.Classes.Resources { ResourceString = "طاولة T1", isActive = 'Y', ResourceType = "Room", ResourceF7 = "طاولات" }.insert());
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("TouchScreen-UsingTables", "Y");
            SelveLor.Orders.TouchOrder.ResetVars();
            Control pp = AdminProgram.Open("OrdersTouch");
            Control Table() { Screens.Click(Find<Control>(pp, "L03")); return Find<Panel>(pp, "P_Salat").Controls.Cast<Control>().Single(c => c.Text.StartsWith("طاولة T1")); }
            Screens.Click(Table());
            Screens.Click(Find<Panel>(pp, "PCats").Controls.OfType<Label>().Single(l => l.Tag is Items i && i.ItemId == "tht-cat"));
            foreach (string id in new[] { "tht-tea", "tht-coffee" }) MouseDown(Find<Panel>(pp, "PItems").Controls.OfType<Label>().Single(l => l.Tag.ToString().StartsWith(id)));
            Find<CheckBox>(pp, "checkBox1").Checked = false;
            Screens.Click(Find<Control>(pp, "btnReport"));
            string invoice = Scalar("SELECT MAX(theInvoiceId) FROM invoicesdet WHERE theItemId = 'tht-tea'");
            Assert.Equal("1,1", Scalar($"SELECT GROUP_CONCAT(Col4) FROM invoicesdet WHERE theInvoiceId = {invoice}"));
            Screens.Click(Table());
            Screens.Click(Find<Control>(pp, "btnReport"));
            Assert.Equal("0|7", Scalar($"SELECT CONCAT(ResourceId, '|', totValue) FROM invoices WHERE InvoiceId = {invoice}"));
            Assert.Equal("7", Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {invoice} AND MoneyDetType = 'dofaaBox'"));
            AdminProgram.Home.TabClose(false);
        }

        // One of two teas of a table's order sent to its kitchen (its prop1) taken back (TouchOrder-Cancel): the line and the
        // order keep one tea, and the save that pays it, with no new line to send, prints the kitchen's cancel ticket and
        // charges the one tea.
        [Fact]
        public void ATeaTakenBackFromATablesSentOrderIsChargedOffAndItsCancelTicketPrinted()
        {
            Drinks("ttb", "المرتجع");
            Exec("UPDATE items SET prop1 = 'Printer2' WHERE ItemId = 'ttb-tea'");
            Assert.True(new SelveLor.Classes.Resources { ResourceString = "طاولة المرتجع", isActive = 'Y', ResourceType = "Room", ResourceF7 = "طاولات" }.insert());
            string printers = SelveLor.Classes.Database.SystemOptions.GetVal("TouchScreen-MultiPrinters");
            foreach (var (option, value) in new[] { ("TouchScreen-UsingTables", "Y"), ("TouchOrder-Cancel", "Y"), ("TouchScreen-MultiPrinters", "Y") })
                SelveLor.Classes.Database.SystemOptions.StoreOneOption(option, value);
            try
            {
                SelveLor.Orders.TouchOrder.ResetVars();
                Control pp = AdminProgram.Open("OrdersTouch");
                Control Table() { Screens.Click(Find<Control>(pp, "L03")); return Find<Panel>(pp, "P_Salat").Controls.Cast<Control>().Single(c => c.Text.StartsWith("طاولة المرتجع")); }
                Screens.Click(Table());
                Screens.Click(Find<Panel>(pp, "PCats").Controls.OfType<Label>().Single(l => l.Tag is Items i && i.ItemId == "ttb-cat"));
                for (int i = 0; i < 2; i++) MouseDown(Find<Panel>(pp, "PItems").Controls.OfType<Label>().Single(l => l.Tag.ToString().StartsWith("ttb-tea")));
                Find<CheckBox>(pp, "checkBox1").Checked = false;
                Find<CheckBox>(pp, "checkBox2").Checked = true;
                Screens.Click(Find<Control>(pp, "btnReport"));
                Screens.Click(Table());
                DataGridView lines = Find<DataGridView>(pp, "dgvItems");
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lines, new object[] { new DataGridViewCellEventArgs(1, 0) });
                Assert.Equal("1|3|3", lines.Rows[0].Cells[2].Value + "|" + lines.Rows[0].Cells["مجموع"].Value + "|" + Find<TextBox>(pp, "total").Text);
                int jobs = AlveTroTests.Jobs("Printer2");
                Screens.Click(Find<Control>(pp, "btnReport"));
                Assert.True(AlveTroTests.Jobs("Printer2") > jobs);
                string invoice = Scalar("SELECT MAX(theInvoiceId) FROM invoicesdet WHERE theItemId = 'ttb-tea'");
                Assert.Equal("-1.000000|3", Scalar($"SELECT CONCAT(d.Quantity, '|', i.totValue) FROM invoicesdet AS d JOIN invoices AS i ON i.InvoiceId = d.theInvoiceId WHERE i.InvoiceId = {invoice}"));
                Assert.Equal("3", Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {invoice} AND MoneyDetType = 'dofaaBox'"));
                AdminProgram.Home.TabClose(false);
            }
            finally
            {
                SelveLor.Classes.Database.SystemOptions.StoreOneOption("TouchScreen-MultiPrinters", printers);
                SelveLor.Classes.Database.SystemOptions.StoreOneOption("TouchOrder-Cancel", "N");
            }
        }

        // A take-away touch sale of two teas of a kitchen (their prop1) and a coffee of none saved with its print box ticked on
        // the new database: each goes once to the receipt printer (Printer1) on a receipt of its own, the last one the coffee's
        // with its line, its words and the 10 for payment, and the screen empties for the next sale.
        [Fact]
        public void ATouchSalesReceiptIsPrintedWithItsLinesAndTotal()
        {
            Drinks("tsr", "الإيصال");
            Exec("UPDATE items SET prop1 = 'Printer2' WHERE ItemId = 'tsr-tea'");
            SelveLor.Orders.TouchOrder.ResetVars();
            Control pp = AdminProgram.Open("OrdersTouch");
            Screens.Click(Find<Panel>(pp, "PCats").Controls.OfType<Label>().Single(l => l.Tag is Items i && i.ItemId == "tsr-cat"));
            foreach (string id in new[] { "tsr-tea", "tsr-tea", "tsr-coffee" }) MouseDown(Find<Panel>(pp, "PItems").Controls.OfType<Label>().Single(l => l.Tag.ToString().StartsWith(id)));
            Find<CheckBox>(pp, "checkBox1").Checked = true;
            int jobs = AlveTroTests.Jobs("Printer1");
            Screens.Click(Find<Control>(pp, "btnReport"));
            Assert.Equal(0, Find<DataGridView>(pp, "dgvItems").Rows.Count);
            string printed = System.Text.Encoding.UTF8.GetString(Find<Microsoft.Reporting.WinForms.ReportViewer>(pp, "reportViewer1").LocalReport.Render("PDF"));
            Assert.Equal(2, AlveTroTests.JobIds("Printer1").Count(id => id > jobs));
            Assert.DoesNotContain("شاي الإيصال", printed);
            Assert.Contains("قهوة الإيصال\t  \t4\t4", printed);
            Assert.Contains("total: 10||4.0", printed);
            Assert.Contains("langForPayment: الدفعة", printed);
            AdminProgram.Home.TabClose(false);
        }
        // The delivery link (option Delivery-Link, the stand-in): the copy that sends its orders (TouchScreen-Options "Y-4")
        // saves a sale of two teas of a kitchen and a coffee, its note holding "&", which goes to the link too; the copy that
        // receives them ("Y-1"), a coffee of its own on the screen, polls twice: the order is saved once with its note, a paid
        // sale of its two lines whose voucher takes its 10 into the money box, its receipt printed with the order's 10 for
        // payment and its lines sent to the kitchen (Printer2), and the screen's own coffee stays.
        [Fact]
        public void AnOrderSentThroughTheDeliveryLinkIsSavedAndPrintedByTheCopyThatReceivesIt()
        {
            Drinks("tdl", "التوصيل");
            Exec("UPDATE items SET prop1 = 'Printer2' WHERE ItemId = 'tdl-tea'");
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "delivery" + Guid.NewGuid().ToString("N"))).FullName;
            string[] options = { "Delivery-Link", "TouchScreen-Options", "TouchScreen-MultiPrinters" };
            string[] saved = options.Select(SelveLor.Classes.Database.SystemOptions.GetVal).ToArray();
            Control Screen(string option, params string[] taps)
            {
                SelveLor.Classes.Database.SystemOptions.StoreOneOption("TouchScreen-Options", option);
                SelveLor.Orders.TouchOrder.ResetVars();
                Control pp = AdminProgram.Open("OrdersTouch");
                Screens.Click(Find<Panel>(pp, "PCats").Controls.OfType<Label>().Single(l => l.Tag is Items i && i.ItemId == "tdl-cat"));
                foreach (string id in taps) MouseDown(Find<Panel>(pp, "PItems").Controls.OfType<Label>().Single(l => l.Tag.ToString().StartsWith(id)));
                return pp;
            }
            int port = Folder.FreePort();
            try
            {
                using (new HelperServers.Server(port, dir))
                {
                    SelveLor.Classes.Database.SystemOptions.StoreOneOption("Delivery-Link", "http://127.0.0.1:" + port + "/delivery.php?");
                    Control pp = Screen("Y-4", "tdl-tea", "tdl-tea", "tdl-coffee");
                    Find<TextBox>(pp, "txt_NoteStr").Text = "بلا سكر & حليب";
                    Find<CheckBox>(pp, "checkBox1").Checked = false;
                    Screens.Click(Find<Control>(pp, "btnReport"));
                    AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(pp, "btnBack")));
                    SelveLor.Classes.Database.SystemOptions.StoreOneOption("TouchScreen-MultiPrinters", "Y");
                    pp = Screen("Y-1", "tdl-coffee");
                    Find<CheckBox>(pp, "checkBox1").Checked = Find<CheckBox>(pp, "checkBox2").Checked = true;
                    var receiving = (SelveLor.Orders.TouchOrder)((EventHandler)Find<Control>(pp, "btnReport").Tag).Target;
                    int kitchen = AlveTroTests.Jobs("Printer2");
                    receiving.GetNewInvoice(null, null);
                    receiving.GetNewInvoice(null, null);
                    Assert.Equal("2", Scalar("SELECT COUNT(DISTINCT theInvoiceId) FROM invoicesdet WHERE theItemId = 'tdl-tea'"));
                    string invoice = Scalar("SELECT MAX(theInvoiceId) FROM invoicesdet WHERE theItemId = 'tdl-tea'");
                    Assert.Equal("tdl-coffee|-1.000000|4,tdl-tea|-2.000000|3", Scalar($"SELECT GROUP_CONCAT(CONCAT(theItemId, '|', Quantity, '|', Price) ORDER BY theItemId) FROM invoicesdet WHERE theInvoiceId = {invoice}"));
                    Assert.Equal("10|Sell|بلا سكر & حليب", Scalar($"SELECT CONCAT(totValue, '|', InvoiceType, '|', InvoiceNote) FROM invoices WHERE InvoiceId = {invoice}"));
                    Assert.Equal("10", Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {invoice} AND MoneyDetType = 'dofaaBox'"));
                    Assert.Contains("total: 10.0||", System.Text.Encoding.UTF8.GetString(Find<Microsoft.Reporting.WinForms.ReportViewer>(pp, "reportViewer1").LocalReport.Render("PDF")));
                    Assert.True(AlveTroTests.Jobs("Printer2") > kitchen);
                    Assert.Equal("tdl-coffee|4", Find<DataGridView>(pp, "dgvItems").Rows[0].Cells[0].Value + "|" + Find<TextBox>(pp, "total").Text);
                    AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(pp, "btnBack")));
                }
            }
            finally
            {
                for (int i = 0; i < options.Length; i++) SelveLor.Classes.Database.SystemOptions.StoreOneOption(options[i], saved[i]);
                Directory.Delete(dir, true);
            }
        }
            // The point of sale worked by its designed buttons: a pen tapped twice and a book once (their items' buttons),
        // the book's quantity raised and lowered again, then saved for a customer: a paid sale of 2 pens at 3 and a book at 4 (10), its
        // voucher taking the 10 into the money box; the screen empties.
        [Fact]
        public void ThePointOfSaleSellsWithItsDesignedButtons()
        {
            long list = long.Parse(UserParameter.CurrentUser.MinPriceList);
            foreach (var (id, price) in new[] { ("pos-pen", 3.0), ("pos-book", 4.0) })
            {
                CoreDatabase.NewItem(id, id);
                new ItemsPrices { PriceListId = list, ItemId = id, SellPrice = price, BuyPrice = 1, itemunit = "" }.insert();
            }
            var designed = new[] { ("قلم", ButtonActionOf("ItemsList"), "pos-pen"), ("دفتر", ButtonActionOf("ItemsList"), "pos-book"), ("+", ButtonActionOf("AddQuantity"), ""),
                ("-", ButtonActionOf("SubtractQuantity"), ""), ("حفظ", ButtonActionOf("SAVE"), "") };
            int col = 0;
            foreach (var (text, action, item) in designed)
                Assert.True(new POSButtons { Text = text, Row = 0, Col = col++, ColSpan = 1, RowSpan = 1, Action = action, ItemId = item }.Insert());
            try
            {
                Control screen = AdminProgram.Open("OrdersPointOfSale");
                Pick(screen, "txt_AccStr", "lbl_AccId", CoreDatabase.NewAccount("6", "زبون نقطة البيع"));
                Control Button(string text) => Find<TableLayoutPanel>(screen, "P_Buttons").Controls.Cast<Control>().Single(b => ((POSButtons)b.Tag).Text == text);
                foreach (string text in new[] { "قلم", "قلم", "دفتر", "+", "-" }) ((Button)Button(text)).PerformClick();
                Assert.Equal("10", Find<TextBox>(screen, "txt_Total").Text);
                ((Button)Button("حفظ")).PerformClick();
                string invoice = Scalar("SELECT MAX(theInvoiceId) FROM invoicesdet WHERE theItemId = 'pos-pen'");
                Assert.Equal("pos-book|-1.000000|4,pos-pen|-2.000000|3", Scalar($"SELECT GROUP_CONCAT(CONCAT(theItemId, '|', Quantity, '|', Price) ORDER BY theItemId) FROM invoicesdet WHERE theInvoiceId = {invoice}"));
                Assert.Equal("10|Sell", Scalar($"SELECT CONCAT(totValue, '|', InvoiceType) FROM invoices WHERE InvoiceId = {invoice}"));
                Assert.Equal("10", Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {invoice} AND theAccountId = '{UserParameter.CurrentUser.DefMoneyBox}'"));
                Assert.Equal(0, Find<DataGridView>(screen, "dgv").Rows.Count);
                AdminProgram.Home.TabClose(false);
            }
            finally { Exec("DELETE FROM posbuttons;"); }
        }

        // One customer's invoices deleted keeping the quantities (ExportTouchOrderData, delete by account, keep quantity):
        // 10 pens bought, 3 sold to him and 2 to another; his sale goes and its 3 are carried over, so 5 stay in store.
        [Fact]
        public void ACustomersInvoicesDeletedKeepingTheQuantitiesLeaveTheStockAsItWas()
        {
            string pen = CoreDatabase.NewItem("del-pen", "قلم الحذف"), gone = CoreDatabase.NewAccount("6", "زبون يحذف");
            foreach (var (type, account, quantity) in new[] { ("Buy", CoreDatabase.NewAccount("7", "مورد الحذف"), 10.0), ("Sell", gone, -3.0), ("Sell", CoreDatabase.NewAccount("6", "زبون يبقى"), -2.0) })
            {
                var invoice = new Invoices { invoiceType = type, theAccountId = account, totValue = Math.Abs(quantity) * 2 };
                invoice.InvoiceDetailList.Add(new InvoicesDet { theItemId = pen, Quantity = quantity, Price = 2, StoreId = 1 });
                invoice.InsertInvoice(SelveLor.Global.Enums.FormType._ADD);
            }
            Control screen = AdminProgram.Open("ExportTouchOrderData");
            Find<CheckBox>(screen, "CHK_RestartCounter").Checked = false;
            Find<CheckBox>(screen, "CHK_DelInvoiceAcc").Checked = true;
            Pick(screen, "txt_AccountString", "lbl_AccId", gone);
            Assert.True(Find<CheckBox>(screen, "chk_KeepQnt").Checked);
            // The totals of the touch screen's invoices (those of a table), when there are any, are shown on a panel.
            AdminProgram.AnsweringOk(() => Screens.Click(Find<Control>(screen, "btn_Save")));
            AdminProgram.Pump(() => Scalar($"SELECT COUNT(*) FROM invoices WHERE theAccountId = '{gone}'") == "0", 5000);
            Assert.Equal("0", Scalar($"SELECT COUNT(*) FROM invoices WHERE theAccountId = '{gone}'"));
            Assert.Equal(5.0, InvoicesDet.FreeQuantityItem(pen, 1));
            AdminProgram.Home.TabClose(false);
        }

        // Invoices deleted by their manual number (Invoices.DeleteAllExceptSome, as ExportTouchOrderData runs it) after an
        // earlier run stopped midway and left its view "ids": their lines go with them.
        [Fact]
        public void InvoicesDeletedByTheirManualNumberAfterAStoppedRunTakeTheirLines()
        {
            var invoice = new Invoices { invoiceType = "Buy", theAccountId = CoreDatabase.NewAccount("7", "مورد التقليم"), ManualId = "prune-92", totValue = 2 };
            invoice.InvoiceDetailList.Add(new InvoicesDet { theItemId = CoreDatabase.NewItem("prune-pen", "قلم التقليم"), Quantity = 1, Price = 2, StoreId = 1 });
            invoice.InsertInvoice(SelveLor.Global.Enums.FormType._ADD);
            Exec("CREATE VIEW ids AS SELECT invoiceid FROM invoices;");
            Invoices.DeleteAllExceptSome("prune-92");
            Assert.Equal("0|0", Scalar("SELECT CONCAT((SELECT COUNT(*) FROM invoices WHERE ManualId = 'prune-92'), '|', (SELECT COUNT(*) FROM invoicesdet WHERE theItemId = 'prune-pen'))"));
        }

        static SelveLor.Global.Enums.ButtonAction ButtonActionOf(string name) => (SelveLor.Global.Enums.ButtonAction)Enum.Parse(typeof(SelveLor.Global.Enums.ButtonAction), name);

        // A sale order of a pen, 2 of its 5 ready ("M"), and a book not ready, each line with a sub-item (profile): the
        // ready orders' "تم", agreed, moves the 2 pens to a new order and leaves 3 on the old line; the book keeps its
        // sub-item.
        [Fact]
        public void TheReadyPartOfAnOrderMovesAndItsOtherLinesKeepTheirSubItems()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الجاهز");
            var order = new Orders { theAccountId = customer, orderType = "Sell" };
            foreach (var (item, quantity, status) in new[] { ("ready-pen", -5.0, "M" + SelveLor.Welcome.Globals.GlobalVars.SEP + "2"), ("ready-book", -1.0, "B") })
            {
                var line = new OrdersDet { theItemId = CoreDatabase.NewItem(item, item), Quantity = quantity, Status = status, StoreId = 1 };
                line.odetProfList.Add(new OrdersDetProfiles { SubItemId = item + "-part", Quantity = 1 });
                order.OrderDetailList.Add(line);
            }
            Assert.True(order.insert());
            Control screen = AdminProgram.Open("OrdersReady");
            Find<Label>(screen, "lblAccountName").Text = customer;
            using (var yes = new System.Windows.Forms.Timer { Interval = 200 })
            {
                yes.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.Yes);
                yes.Start();
                Screens.Click(Find<Control>(screen, "btnOk"));
            }
            AdminProgram.Pump(() => AdminProgram.Home.tabControl1.SelectedTab.Text != "OrdersReady", 3000);
            Assert.Equal("-3.000000|B", Scalar($"SELECT CONCAT(Quantity, '|', Status) FROM ordersdet WHERE theOrderId = {order.OrderId} AND theItemId = 'ready-pen'"));
            Assert.Equal("-2.000000|G", Scalar($"SELECT CONCAT(Quantity, '|', Status) FROM ordersdet WHERE theOrderId <> {order.OrderId} AND theItemId = 'ready-pen'"));
            Assert.Equal("ready-book-part", Scalar($"SELECT GROUP_CONCAT(SubItemId) FROM ordersdetprofiles WHERE theOrderId = {order.OrderId} AND theItemId = 'ready-book'"));
            AdminProgram.Home.TabClose(false);
        }
    }
}
