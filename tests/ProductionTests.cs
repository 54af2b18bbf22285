using System;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Items;
using SelveLor.Style;
using Xunit;

namespace Enterprise.Tests
{
    // The stock movement screens of 001's items folder (production, transfers, partition, serials) and
    // the 2024 production and cost screens, opened from the main window's TabLoad on the money database.
    [Collection("SelveLor money")]
    public class ProductionTests : IDisposable
    {
        public ProductionTests(MoneyDatabase db) { }

        public void Dispose() => Screens.CloseMainWindow();

        static object Scalar(string sql) => TestDb.Scalar(MoneyDatabase.Name, sql);
        static double Number(string sql) => Convert.ToDouble(Scalar(sql));

        // What the user does on a screen's item lines: chooses the item, types its quantity and adds it.
        static void AddLine(Control screen, string lines, string item, string quantity)
        {
            var list = Screens.Find<ItemLines>(screen, lines);
            list.lbl_ItemId.Text = item;
            list.txt_Quantity.Text = quantity;
            Screens.Click(list.btn_Add);
        }

        static void Click(Control screen, string button) => Screens.Click(Screens.Find<CustomButton>(screen, button));

        // Items with their materials (table itemsproduction), and the materials bought into store 1.
        static (string wood, string nail, string chair, string table) Workshop(string mark)
        {
            string supplier = CoreDatabase.NewAccount("7", "مورد المواد " + mark);
            string wood = CoreDatabase.NewItem(mark + "-wood", "خشب"), nail = CoreDatabase.NewItem(mark + "-nail", "مسامير");
            string chair = CoreDatabase.NewItem(mark + "-chair", "كرسي"), table = CoreDatabase.NewItem(mark + "-table", "طاولة");
            foreach (var (material, quantity, product) in new[] { (wood, 2.0, chair), (nail, 4.0, chair), (wood, 5.0, table) })
                Assert.True(new ItemsProduction { theItemId = material, Quantity = quantity, RefItemId = product }.insert());
            CoreDatabase.Invoice("Buy", supplier, (wood, 20, 3), (nail, 50, 0.5));
            return (wood, nail, chair, table);
        }

        static long LastProduction() => Convert.ToInt64(Scalar("SELECT IFNULL(MAX(ProductionId), 0) FROM production"));

        // A production of 3 chairs and 2 tables: their materials (from the items' materials) leave the
        // store at their cost, and the items come in at that cost shared by their quantities.
        [Fact]
        public void AProductionTakesItsMaterialsOutAtTheirCostAndPutsTheItemsIn()
        {
            var w = Workshop("prd");
            Control list = Screens.Open("ItemsProductionAll");
            Click(list, "btn_New");
            Control screen = Screens.Current();
            AddLine(screen, "Products", w.chair, "3");
            AddLine(screen, "Products", w.table, "2");
            Click(screen, "btn_Save");

            long id = LastProduction();
            Assert.Equal("Y", Scalar($"SELECT IsActive FROM production WHERE ProductionId = {id}"));
            long sell = Convert.ToInt64(Scalar($"SELECT InvoiceSellId FROM production WHERE ProductionId = {id}"));
            long buy = Convert.ToInt64(Scalar($"SELECT InvoiceBuyId FROM production WHERE ProductionId = {id}"));
            // Wood 3 x 2 + 2 x 5 = 16 at 3, nails 12 at 0.5: 54 for 5 items, 10.8 each.
            Assert.Equal(-16.0, Number($"SELECT SUM(Quantity) FROM invoicesdet WHERE theInvoiceId = {sell} AND theItemId = '{w.wood}'"));
            Assert.Equal(-12.0, Number($"SELECT SUM(Quantity) FROM invoicesdet WHERE theInvoiceId = {sell} AND theItemId = '{w.nail}'"));
            Assert.Equal(10.8, Number($"SELECT Price FROM invoicesdet WHERE theInvoiceId = {buy} AND theItemId = '{w.chair}'"), 6);
            Assert.Equal(3.0, Number($"SELECT Quantity FROM invoicesdet WHERE theInvoiceId = {buy} AND theItemId = '{w.chair}'"));
            Assert.Equal(4.0, InvoicesDet.FreeQuantityItem(w.wood, 1));
            // The materials' buy line is used by the production (first in, first out) and each
            // invoice has the production's voucher.
            Assert.Equal(16.0, Number($"SELECT Used FROM invoicesdet WHERE theItemId = '{w.wood}' AND Quantity > 0"));
            Assert.Equal("Invoice_ST", Scalar($"SELECT MoneyType FROM money WHERE MoneyId = (SELECT MAX(MoneyId) FROM moneydet WHERE theInvoiceId = {sell})"));
            Assert.Equal("Invoice_BT", Scalar($"SELECT MoneyType FROM money WHERE MoneyId = (SELECT MAX(MoneyId) FROM moneydet WHERE theInvoiceId = {buy})"));

            // The productions' list, its tab shown again, shows it and opens it with its items.
            list.Hide();
            list.Show();
            Screens.DoubleClick(Row(list, id));
            Assert.Equal(2, Screens.Find<ItemLines>(Screens.Current(), "Products").Lines.Count);
        }

        static DataGridViewRow Row(Control list, long id) =>
            Screens.Find<DataGridView>(list, "dgv").Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == id.ToString());

        // A double click of the user on the row.
        // A store beside store 1, and items bought into store 1.
        static (long store, string pen, string ink) Stores2(string mark)
        {
            var store = new Stores { StoreString = "مخزن " + mark, DefAccount = "5001", FDefAccount = "3001" };
            Assert.True(store.Insert());
            string pen = CoreDatabase.NewItem(mark + "-pen", "قلم"), ink = CoreDatabase.NewItem(mark + "-ink", "حبر");
            CoreDatabase.Invoice("Buy", CoreDatabase.NewAccount("7", "مورد " + mark), (pen, 10, 2), (ink, 6, 5));
            return (store.StoreId, pen, ink);
        }

        static long LastTransfer() => Convert.ToInt64(Scalar("SELECT IFNULL(MAX(TransferItemId), 0) FROM transferitems"));

        // A transfer of two items from store 1 to another store: they leave the first at their cost
        // and come into the second at it, with the transfer's vouchers, and the transfers' list shows it.
        [Fact]
        public void ATransferMovesItemsToAnotherStoreAtTheirCost()
        {
            var t = Stores2("trn");
            Control screen = Screens.Open("TransferItems");
            Screens.Find<Label>(screen, "lbl_StoreTo").Text = t.store.ToString();
            AddLine(screen, "Lines", t.pen, "4");
            AddLine(screen, "Lines", t.ink, "1");
            Click(screen, "btn_Save");

            long id = LastTransfer();
            Assert.Equal("Y", Scalar($"SELECT IsActive FROM transferitems WHERE TransferItemId = {id}"));
            long buy = Convert.ToInt64(Scalar($"SELECT InvoiceBuyId FROM transferitems WHERE TransferItemId = {id}"));
            Assert.Equal(6.0, InvoicesDet.FreeQuantityItem(t.pen, 1));
            Assert.Equal(4.0, InvoicesDet.FreeQuantityItem(t.pen, t.store));
            Assert.Equal(1.0, InvoicesDet.FreeQuantityItem(t.ink, t.store));
            Assert.Equal(2.0, Number($"SELECT Price FROM invoicesdet WHERE theInvoiceId = {buy} AND theItemId = '{t.pen}'"));
            Assert.Equal("Invoice_BT", Scalar($"SELECT MoneyType FROM money WHERE MoneyId = (SELECT MAX(MoneyId) FROM moneydet WHERE theInvoiceId = {buy})"));

            Control list = Screens.Open("TransferItemsAll");
            Screens.Find<Label>(list, "lbl_StoreTo").Text = t.store.ToString();
            Assert.Equal(id.ToString(), Screens.Find<DataGridView>(list, "dgv").Rows.Cast<DataGridViewRow>().Single().Cells[0].Value.ToString());
            // Both stores chosen: the transfer still shows.
            Screens.Find<Label>(list, "lbl_StoreFrom").Text = "1";
            Assert.Equal(id.ToString(), Screens.Find<DataGridView>(list, "dgv").Rows.Cast<DataGridViewRow>().Single().Cells[0].Value.ToString());
        }

        // A transfer needs two stores and what it moves in the first; one sent waits (no stock moves)
        // until it is received; a posted one is deleted with its stock given back; the stores'
        // minimums hand a transfer of what the second store lacks to the screen.
        [Fact]
        public void ATransferIsRefusedSentReceivedDeletedAndMadeByTheStoresMinimums()
        {
            var t = Stores2("trs");
            long before = LastTransfer();
            Control screen = Screens.Open("TransferItems");
            AddLine(screen, "Lines", t.pen, "4");
            Screens.Find<Label>(screen, "lbl_StoreTo").Text = "1";
            Click(screen, "btn_Save");
            Screens.Find<Label>(screen, "lbl_StoreTo").Text = t.store.ToString();
            AddLine(screen, "Lines", t.ink, "7");
            Click(screen, "btn_Save");
            Assert.Equal(before, LastTransfer());

            screen = Screens.Open("TransferItemsSend");
            Screens.Find<Label>(screen, "lbl_StoreTo").Text = t.store.ToString();
            AddLine(screen, "Lines", t.pen, "3");
            Click(screen, "btn_Save");
            long sent = LastTransfer();
            Assert.Equal("N", Scalar($"SELECT IsActive FROM transferitems WHERE TransferItemId = {sent}"));
            Assert.Equal(10.0, InvoicesDet.FreeQuantityItem(t.pen, 1));
            Control list = Screens.Open("TransferItemsAll");
            Screens.Find<CheckBox>(list, "chk_Sent").Checked = true;
            Assert.Contains(Screens.Find<DataGridView>(list, "dgv").Rows.Cast<DataGridViewRow>(), r => r.Cells[0].Value.ToString() == sent.ToString());

            screen = Screens.Open("TransferItems" + sent);
            Click(screen, "btn_Save");
            Assert.Equal("Y", Scalar($"SELECT IsActive FROM transferitems WHERE TransferItemId = {sent}"));
            Assert.Equal(3.0, InvoicesDet.FreeQuantityItem(t.pen, t.store));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM invoicesdetproduction WHERE theItemId = '" + t.pen + "'")));

            screen = Screens.Open("TransferItems" + sent);
            AdminProgram.AnsweringOk(() => Click(screen, "btn_Delete"));
            Assert.Equal(0L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM transferitems WHERE TransferItemId = {sent}")));
            Assert.Equal(10.0, InvoicesDet.FreeQuantityItem(t.pen, 1));
            Assert.Equal(0.0, InvoicesDet.FreeQuantityItem(t.pen, t.store));
            Assert.Equal(0.0, Number($"SELECT Used FROM invoicesdet WHERE theItemId = '{t.pen}' AND Quantity > 0"));

            // The second store should hold at least 3 pens (minimum 2), up to 5 (minimum 1).
            using (var con = TestDb.Open(MoneyDatabase.Name))
                TestDb.Exec(con, $"UPDATE items SET ItemMin1 = 5, ItemMin2 = 3 WHERE ItemId = '{t.pen}'");
            Control minimums = Screens.Open("OrdersMinimum");
            Screens.Find<Label>(minimums, "lbl_storeId1").Text = t.store.ToString();
            Screens.Find<Label>(minimums, "lbl_StoreId2").Text = "1";
            Screens.Find<RadioButton>(minimums, "rdb_InnerTransfer").Checked = true;
            Screens.Click(Screens.Find<Control>(minimums, "btn_Save"));
            screen = Screens.Current();
            Assert.Equal(5.0, Screens.Find<ItemLines>(screen, "Lines").Lines.Single(l => l.Key == t.pen).Value);
            Click(screen, "btn_Save");
            Assert.Equal(5.0, InvoicesDet.FreeQuantityItem(t.pen, t.store));
            using (var con = TestDb.Open(MoneyDatabase.Name))
                TestDb.Exec(con, $"UPDATE items SET ItemMin1 = 0, ItemMin2 = 0 WHERE ItemId = '{t.pen}'");
        }

        // An invoice of one line of the item in store 1, saved with its voucher as the invoice screens save it.
        static Invoices Posted(string type, string account, string item, double quantity, double price)
        {
            var invoice = new Invoices { invoiceType = type, theAccountId = account, totValue = Math.Abs(quantity) * price };
            invoice.InvoiceDetailList.Add(new InvoicesDet { theItemId = item, Quantity = quantity, Price = price, StoreId = 1 });
            invoice.InsertInvoice(SelveLor.Global.Enums.FormType._ADD);
            return invoice;
        }

        // A sale of 2 pens from the second store, edited: its cost is linked again to the second store's purchase, and store
        // 1's purchase stays unused.
        [Fact]
        public void AnEditedSaleOfTheSecondStoreTakesItsCostFromThatStore()
        {
            var t = Stores2("ste");
            var buy = new Invoices { invoiceType = "Buy", theAccountId = CoreDatabase.NewAccount("7", "مورد المخزن الثاني"), totValue = 30 };
            buy.InvoiceDetailList.Add(new InvoicesDet { theItemId = t.pen, Quantity = 10, Price = 3, StoreId = (int)t.store });
            Assert.True(buy.insert());
            var sell = new Invoices { invoiceType = "Sell", theAccountId = CoreDatabase.NewAccount("6", "زبون المخزن الثاني"), totValue = 18 };
            sell.InvoiceDetailList.Add(new InvoicesDet { theItemId = t.pen, Quantity = -2, Price = 9, StoreId = (int)t.store });
            sell.InsertInvoice(SelveLor.Global.Enums.FormType._ADD, storeId: (int)t.store);
            sell.InsertInvoice(SelveLor.Global.Enums.FormType._EDIT, storeId: (int)t.store);
            Assert.Equal(buy.InvoiceId.ToString(), Convert.ToString(Scalar($"SELECT GROUP_CONCAT(relatedInvoiceId) FROM costsdet WHERE theInvoiceId = {sell.InvoiceId}")));
            Assert.Equal(2.0, Number($"SELECT Used FROM invoicesdet WHERE theInvoiceId = {buy.InvoiceId}"));
            Assert.Equal(0.0, Number($"SELECT SUM(Used) FROM invoicesdet WHERE theItemId = '{t.pen}' AND StoreId = 1 AND Quantity > 0"));
        }

        static string[] Serials(Control screen)
        {
            Click(screen, "btn_Show");
            return Screens.Find<DataGridView>(screen, "dgv").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["رقم السيريال"].Value.ToString()).ToArray();
        }

        // Two serials bought, one sold: the reports list the one in stock and the one sold (its
        // warranty running), and the sold one's movement shows its two invoices.
        [Fact]
        public void TheSerialReportsListTheSerialsInStockAndSoldAndASerialsMovement()
        {
            string supplier = CoreDatabase.NewAccount("7", "مورد الهواتف"), customer = CoreDatabase.NewAccount("6", "زبون الهواتف");
            Assert.True(new Items { ItemId = "ser-phone", ItemString = "هاتف", ItemType = "a_SerialNumber" }.insert());
            using (var con = TestDb.Open(MoneyDatabase.Name))
                TestDb.Exec(con, "UPDATE items SET ExpDays = 365 WHERE ItemId = 'ser-phone'");
            Invoices buy = Posted("Buy", supplier, "ser-phone", 3, 100), sell = Posted("Sell", customer, "ser-phone", -1, 150);
            Assert.True(new ItemSerial { SerialString = "SN-1", InvoiceId = buy.InvoiceId, InvoiceDetId = 1, ItemId = "ser-phone", Status = "Buy", EndDate = DateTime.Today, UsedInvoice = sell.InvoiceId, UsedInvoiceDetId = 1 }.Insert());
            Assert.True(new ItemSerial { SerialString = "SN-2", InvoiceId = buy.InvoiceId, InvoiceDetId = 1, ItemId = "ser-phone", Status = "Buy", EndDate = DateTime.Today }.Insert());
            Assert.True(new ItemSerial { SerialString = "SN-1", InvoiceId = sell.InvoiceId, InvoiceDetId = 1, ItemId = "ser-phone", Status = "Sell", EndDate = DateTime.Today }.Insert());
            Control screen = Screens.Open("ItemsSerialReportser-phone");
            Assert.Equal(new[] { "SN-2" }, Serials(screen));
            Screens.Find<ComboBox>(screen, "cmb_Type").SelectedIndex = 1;
            Assert.Equal(new[] { "SN-1" }, Serials(screen));
            Screens.Find<ComboBox>(screen, "cmb_Type").SelectedIndex = 2;
            Assert.Empty(Serials(screen));
            var movement = Screens.Find<DataGridView>(Screens.Open("ItemsSerialMovementser-phone*SN-1"), "dgv").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["invoiceid"].Value.ToString());
            // Both invoices are of today: the movement lists them by date, in no order between them.
            Assert.Equal(new[] { buy.InvoiceId.ToString(), sell.InvoiceId.ToString() }, movement.OrderBy(id => long.Parse(id)));
        }

        static long LastPartition() => Convert.ToInt64(Scalar("SELECT IFNULL(MAX(PartitionId), 0) FROM itempartition"));

        // Two cartons split into 24 pieces and 2 boxes: the cartons leave the store at their cost, the
        // parts come in at that cost shared by their quantities, and the partitions' list shows it.
        [Fact]
        public void APartitionSplitsItemsIntoTheirPartsAtTheirCost()
        {
            string carton = CoreDatabase.NewItem("prt-carton", "كرتونة"), piece = CoreDatabase.NewItem("prt-piece", "حبة"), box = CoreDatabase.NewItem("prt-box", "علبة");
            CoreDatabase.Invoice("Buy", CoreDatabase.NewAccount("7", "مورد الكراتين"), (carton, 5, 13));
            Control screen = Screens.Open("ItemsNewPartition");
            AddLine(screen, "Items", carton, "2");
            AddLine(screen, "Parts", piece, "24");
            AddLine(screen, "Parts", box, "2");
            Click(screen, "btn_Save");

            long id = LastPartition();
            long buy = Convert.ToInt64(Scalar($"SELECT InvoiceBuyId FROM itempartition WHERE PartitionId = {id}"));
            Assert.Equal(3.0, InvoicesDet.FreeQuantityItem(carton, 1));
            Assert.Equal(24.0, InvoicesDet.FreeQuantityItem(piece, 1));
            Assert.Equal(1.0, Number($"SELECT Price FROM invoicesdet WHERE theInvoiceId = {buy} AND theItemId = '{box}'"));
            Assert.Equal("Invoice_BT", Scalar($"SELECT MoneyType FROM money WHERE MoneyId = (SELECT MAX(MoneyId) FROM moneydet WHERE theInvoiceId = {buy})"));
            Assert.Contains(Screens.Find<DataGridView>(Screens.Open("ItemsPartitionAll"), "dgv").Rows.Cast<DataGridViewRow>(), r => r.Cells[0].Value.ToString() == id.ToString());
        }

        // A partition needs its parts and what it splits in the store; a saved one is deleted with
        // its stock given back.
        [Fact]
        public void APartitionIsRefusedWithoutPartsOrStockAndDeleted()
        {
            string carton = CoreDatabase.NewItem("prp-carton", "كرتونة"), piece = CoreDatabase.NewItem("prp-piece", "حبة");
            CoreDatabase.Invoice("Buy", CoreDatabase.NewAccount("7", "مورد الكراتين 2"), (carton, 1, 12));
            long before = LastPartition();
            Control screen = Screens.Open("ItemsNewPartition");
            AddLine(screen, "Items", carton, "2");
            Click(screen, "btn_Save");
            AddLine(screen, "Parts", piece, "12");
            Click(screen, "btn_Save");
            Assert.Equal(before, LastPartition());
            Screens.Find<ItemLines>(screen, "Items").Load(new[] { new InvoicesDet { theItemId = carton, Quantity = 1 } });
            Click(screen, "btn_Save");
            long id = LastPartition();
            Assert.Equal(12.0, InvoicesDet.FreeQuantityItem(piece, 1));

            screen = Screens.Open("ItemsNewPartition" + id);
            AdminProgram.AnsweringOk(() => Click(screen, "btn_Delete"));
            Assert.Equal(before, LastPartition());
            Assert.Equal(1.0, InvoicesDet.FreeQuantityItem(carton, 1));
            Assert.Equal(0.0, InvoicesDet.FreeQuantityItem(piece, 1));
        }

        // The QR code of a text is made and saved as a picture that reads back as the text; no text makes none.
        [Fact]
        public void AQrCodeOfATextIsMadeAndSavedAsAPicture()
        {
            Control screen = Screens.Open("QrCodeGenerator");
            Screens.Find<TextBox>(screen, "txt_Text").Text = "ITQAN-2024";
            Click(screen, "btn_Generate");
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), TestDb.Own("qrcode") + ".png");
            System.IO.File.Delete(file);
            AdminProgram.ChoosingFile(file, () => Click(screen, "btn_Save"));
            using (var picture = new System.Drawing.Bitmap(file))
                Assert.Equal("ITQAN-2024", new ZXing.BarcodeReader().Decode(picture).Text);
            Screens.Find<TextBox>(screen, "txt_Text").Text = " ";
            Click(screen, "btn_Generate");
            Assert.Null(Screens.Find<PictureBox>(screen, "pic_Code").Image);
        }

        // A production that lacks a material is not saved; one sent to production waits in the
        // production tables, finishes in parts (the items made with their share of the materials) and
        // a finished one is deleted with its invoices, giving its materials back.
        [Fact]
        public void AProductionIsSentFinishedInPartsAndDeleted()
        {
            var w = Workshop("prs");
            long before = LastProduction();
            Control screen = Screens.Open("ItemsProduction");
            AddLine(screen, "Products", w.table, "5");
            Click(screen, "btn_Save");
            Assert.Equal(before, LastProduction());
            Assert.Equal(20.0, InvoicesDet.FreeQuantityItem(w.wood, 1));

            screen = Screens.Open("ItemsProductionSend");
            AddLine(screen, "Products", w.chair, "4");
            Click(screen, "btn_Save");
            long sent = LastProduction();
            Assert.Equal("N", Scalar($"SELECT IsActive FROM production WHERE ProductionId = {sent}"));
            Assert.Equal(4.0, Production.UnfinishedProductionQuant(w.chair, 1));
            Assert.Equal(20.0, InvoicesDet.FreeQuantityItem(w.wood, 1));

            // More than was sent cannot be made; 1 chair of 4 takes a quarter of the materials.
            screen = Screens.Open("ItemsProductionPartial" + sent);
            var products = Screens.Find<ItemLines>(screen, "Products");
            products.Load(new[] { new InvoicesDet { theItemId = w.chair, Quantity = 5 } });
            Click(screen, "btn_Save");
            Assert.Equal(sent, LastProduction());
            products.Load(new[] { new InvoicesDet { theItemId = w.chair, Quantity = 1 } });
            Click(screen, "btn_Save");
            long part = LastProduction();
            Assert.Equal("Y", Scalar($"SELECT IsActive FROM production WHERE ProductionId = {part}"));
            Assert.Equal(18.0, InvoicesDet.FreeQuantityItem(w.wood, 1));
            Assert.Equal(1.0, InvoicesDet.FreeQuantityItem(w.chair, 1));
            Assert.Equal(3.0, Production.UnfinishedProductionQuant(w.chair, 1));
            long rest = Convert.ToInt64(Scalar($"SELECT InvoiceSellId FROM production WHERE ProductionId = {sent}"));
            Assert.Equal(-12.0, Number($"SELECT SUM(Quantity) FROM invoicesdetproduction WHERE theInvoiceId = {rest} AND theItemId = '{w.nail}'"));

            // The rest is finished, then the part is deleted.
            screen = Screens.Open("ItemsProduction" + sent);
            Click(screen, "btn_Save");
            Assert.Equal("Y", Scalar($"SELECT IsActive FROM production WHERE ProductionId = {sent}"));
            Assert.Equal(12.0, InvoicesDet.FreeQuantityItem(w.wood, 1));
            Assert.Equal(0.0, Production.UnfinishedProductionQuant(w.chair, 1));
            long partSell = Convert.ToInt64(Scalar($"SELECT InvoiceSellId FROM production WHERE ProductionId = {part}"));
            screen = Screens.Open("ItemsProduction" + part);
            Assert.False(Screens.Find<CustomButton>(screen, "btn_Save").Visible);
            AdminProgram.AnsweringOk(() => Click(screen, "btn_Delete"));
            Assert.Equal(0L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM production WHERE ProductionId = {part}")));
            Assert.Equal(0L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM invoicesdet WHERE theInvoiceId = {partSell}")));
            Assert.Equal(6.0, Number($"SELECT Used FROM invoicesdet WHERE theItemId = '{w.wood}' AND Quantity > 0 AND Price = 3"));
        }
    }
}

namespace Enterprise.Tests
{
    // The 2024 screens of Forms24 (production runs, cost links), opened from the main window of the
    // started program of the 2024 tests.
    [Collection("SelveLor database")]
    public class Production24Tests : IClassFixture<Itqan2024Program>
    {
        readonly Itqan2024Program program;
        public Production24Tests(Itqan2024Program program) { this.program = program; }

        static object Scalar(string sql) => TestDb.Scalar(Itqan2024Program.Name, sql);

        static Control Open(string name)
        {
            SelveLor.Welcome.StartForm.myHome.TabMethod("new", name, name);
            return SelveLor.Welcome.StartForm.myHome.tabControl1.SelectedTab.Controls[0];
        }

        // A saved 2024 invoice of the line (closed when close: its costs linked).
        long Invoice(string screen, string account, string item, string quantity, string price, bool close = false)
        {
            SelveLor.Itqan2024.Orders24 form = program.Open(screen);
            form.lbl_AccId.Text = account;
            Itqan2024Program.FillLine(form, 0, item, quantity, price);
            Screens.Click(form.btn_Save);
            Itqan2024Program.Pump(() => form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit);
            if (close)
            {
                Itqan2024Program.AnswerYes();
                Screens.Click(form.btn_CLose);
                Itqan2024Program.Pump(() => SelveLor.Itqan2024.Helper24.Helpers.InvoiceCloseFun.IsInvoiceClosed(form));
            }
            return screen.StartsWith("Orders") ? form.order.OrderId : form.invoice.InvoiceId;
        }

        // The list of runs starts the production of a sell order: its run at stage 1, the order
        // opened on it, and the run listed.
        [Fact]
        public void AProductionRunIsStartedFromTheRunsList()
        {
            long order = Invoice("OrdersSell2024", program.Customer, program.Item1, "2", "20");
            Control list = Open("ProductionAll24");
            Screens.Find<Label>(list, "lbl_OrderId").Text = order.ToString();
            Screens.Click(Screens.Find<CustomButton>(list, "btn_Start"));
            Assert.Equal("Stage1", Scalar($"SELECT ProdStatus FROM production24 WHERE OrderId1 = {order}").ToString(), ignoreCase: true);
            Assert.Contains(order.ToString(), SelveLor.Welcome.StartForm.myHome.tabControl1.SelectedTab.Text);
            Assert.NotNull(program.Open("OrdersSell2024|" + order + "|").production);

            list = Open("ProductionAll24");
            var dgv = Screens.Find<DataGridView>(list, "dgv");
            Itqan2024Program.Pump(() => dgv.Rows.Count > 0);
            Assert.Contains(dgv.Rows.Cast<DataGridViewRow>(), r => r.Cells["orderid"].Value.ToString() == order.ToString());
            // A buy order has no production.
            long buyOrder = Invoice("OrdersBuy2024", program.Supplier, program.Item1, "1", "5");
            Screens.Find<Label>(list, "lbl_OrderId").Text = buyOrder.ToString();
            Screens.Click(Screens.Find<CustomButton>(list, "btn_Start"));
            Assert.Equal(0L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM production24 WHERE OrderId1 = {buyOrder}")));
        }

        // Closing the invoices links their costs; the cost links of a sale show the purchase it took its items from with its profit; the
        // purchase shows the sale and what of it is not sold yet, which is the stock's value.
        [Fact]
        public void TheCostLinksOfASaleAndItsPurchaseAndTheStocksValueShowTheProfitAndWhatIsLeft()
        {
            long buy = Invoice("InvoicesBuy2024", program.Supplier, program.Item2, "10", "4", true);
            long sell = Invoice("InvoicesSell2024", program.Customer, program.Item2, "3", "10", true);
            Control screen = Open("CostLinking" + sell);
            var dgv = Screens.Find<DataGridView>(screen, "dgv");
            var row = dgv.Rows.Cast<DataGridViewRow>().Single();
            Assert.Equal(buy.ToString(), row.Cells["InvId"].Value.ToString());
            Assert.Equal(18.0, Convert.ToDouble(row.Cells["الربح"].Value));
            Assert.EndsWith("18", Screens.Find<Label>(screen, "lbl_Total").Text);

            Screens.Find<TextBox>(screen, "txt_InvoiceId").Text = buy.ToString();
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Show"));
            Assert.Equal(sell.ToString(), dgv.Rows.Cast<DataGridViewRow>().Single().Cells["InvId"].Value.ToString());
            Assert.EndsWith("28", Screens.Find<Label>(screen, "lbl_LeftTotal").Text);
            Screens.Find<TextBox>(screen, "txt_InvoiceId").Text = "999999";
            Screens.Click(Screens.Find<CustomButton>(screen, "btn_Show"));
            Assert.Equal("الفاتورة غير موجودة", Screens.Find<Label>(screen, "lbl_Invoice").Text);

            // The stock's value holds what is unsold at its cost.
            var value = Screens.Find<DataGridView>(Open("InventoryValue"), "dgv").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["رقم الصنف"].Value.ToString() == program.Item2);
            Assert.Equal(7.0, Convert.ToDouble(value.Cells["الكمية"].Value));
            Assert.Equal(28.0, Convert.ToDouble(value.Cells["القيمة"].Value));
        }
    }
}
