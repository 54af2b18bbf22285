using System;
using System.Linq;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Classes.Helper;
using SelveLor.Global;
using Xunit;

namespace Enterprise.Tests
{
    // A fresh database made by 001's own createDataBase, connected the way the program connects,
    // with the default administrator as the current user. Tests of 001 that use its static
    // MySQLClass connection share it through the collection "SelveLor database".
    public class CoreDatabase
    {
        public static readonly string Name = TestDb.Own("selvelor_core_test");
        public readonly string OpenResult;

        public CoreDatabase()
        {
            SelveLor.Classes.Database.GlobalVars.theDBHost = TestDb.Host;
            SelveLor.Classes.Database.GlobalVars.theDBUser = TestDb.User;
            SelveLor.Classes.Database.GlobalVars.theDBPassword = TestDb.Password;
            SelveLor.Classes.Database.GlobalVars.theDBName = Name;
            using (var con = TestDb.Open())
                TestDb.Exec(con, $"DROP DATABASE IF EXISTS {Name}; DROP DATABASE IF EXISTS {Name}Log;");

            string server = $"SERVER={TestDb.Host};UID={TestDb.User};PASSWORD='{TestDb.Password}'";
            MySQLClass.con1 = new MySqlConnection(server + MySQLClass.ConnStringOpt);
            MySQLClass.cmd1 = MySQLClass.con1.CreateCommand();
            MySQLClass.con1.Open();
            MySQLClass.createDataBase(Name);
            MySQLClass.ConLog = new MySqlConnection(server + MySQLClass.ConnStringOpt);
            MySQLClass.CmdLog = MySQLClass.ConLog.CreateCommand();
            MySQLClass.ConLog.Open();
            MySQLClass.CreateLogDataBase(SelveLor.Classes.Database.GlobalVars.TheLogDbName);

            OpenResult = MySQLClass.openConnection();
            UserParameter.CurrentUser = Users.AllUsers().Find(u => u.UserId == 1);
        }

        // A sub account of parent, saved through Accounts.
        public static string NewAccount(string parent, string name)
        {
            var account = new Accounts { AccountId = Accounts.getNextIdOf(parent), ParentId = parent, AccountString = name };
            Assert.True(account.insert());
            return account.AccountId;
        }

        public static MoneyDet Line(string account, double pos, double neg) =>
            new MoneyDet { theAccountId = account, MoneyPos = pos, MoneyNeg = neg, MoneyDetString = "", MoneyDetType = "Cash" };

        public static Money Voucher(DateTime date, params MoneyDet[] lines)
        {
            var money = new Money { MoneyType = Enums.MoneyType.MoneyIn.ToString(), MoneyString = "سند قبض", MoneyDate = date };
            money.MoneyDetailList.AddRange(lines);
            Assert.True(money.Insert());
            return money;
        }

        public static Invoices Invoice(string type, string account, params (string item, double qnt, double price)[] lines)
        {
            var invoice = new Invoices { invoiceType = type, theAccountId = account };
            foreach (var l in lines)
                invoice.InvoiceDetailList.Add(new InvoicesDet { theItemId = l.item, Quantity = l.qnt, Price = l.price, StoreId = 1 });
            invoice.totValue = lines.Sum(l => l.qnt * l.price);
            Assert.True(invoice.insert());
            return invoice;
        }

        public static string NewItem(string id, string name)
        {
            Assert.True(new Items { ItemId = id, ItemString = name, ItemType = "a_store" }.insert());
            return id;
        }
    }

    [CollectionDefinition("SelveLor database")]
    public class SelveLorDatabaseCollection : ICollectionFixture<CoreDatabase> { }

    [Collection("SelveLor database")]
    public class CoreDataTests
    {
        readonly CoreDatabase db;
        public CoreDataTests(CoreDatabase db) { this.db = db; }

        [Fact]
        public void NewDatabaseHasItsTablesOptionsAndAdministrator()
        {
            Assert.Equal("yes", db.OpenResult);
            foreach (string table in new[] { "money", "moneydet", "costlinking", "invoiceclosed", "invoices", "invoicesdet", "cardelivery", "attendancenotready", "treports", "ordercarlocation", "invoices2", "invoicesdet2" })
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar(CoreDatabase.Name, $"SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = '{CoreDatabase.Name}' AND table_name = '{table}'")));
            Assert.Equal(MySQLClass.DB_Version.ToString(), SystemOptions.GetVal("SQL-Version"));
            Assert.True(Users.ValidateLogin("admin", "", "String"));
            Assert.Equal("1001", UserParameter.CurrentUser.DefMoneyBox);
            Assert.Equal(((int)Enums.AccountType.Main).ToString(), Accounts.RetreiveAccountType("6"));
            // The default accounts' types are rows of accounttypes, so a user's first type is not read as main (2).
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar(CoreDatabase.Name, "SELECT COUNT(*) FROM accounts LEFT JOIN accounttypes ON AccountTypeId = AccountType WHERE AccountTypeId IS NULL")));
        }

        [Fact]
        public void MoneyVoucherWithTwoLinesIsSavedReadAndDeleted()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون السند");
            Money money = CoreDatabase.Voucher(DateTime.Now, CoreDatabase.Line("1001", 150, 0), CoreDatabase.Line(customer, 0, 150));

            Money read = Money.retreiveMoney(money.MoneyId);
            Assert.Equal(Enums.MoneyType.MoneyIn.ToString(), read.MoneyType);
            Assert.Equal(new[] { ("1001", 150.0, 0.0), (customer, 0.0, 150.0) },
                read.MoneyDetailList.Select(d => (d.theAccountId, d.MoneyPos, d.MoneyNeg)).ToArray());

            read.PermenantDeleteMoney();
            Assert.Null(Money.retreiveMoney(money.MoneyId));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar(CoreDatabase.Name, $"SELECT COUNT(*) FROM moneydet WHERE moneyid = {money.MoneyId}")));
        }

        [Fact]
        public void InvoiceWithLinesIsSavedAndRead()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الفاتورة");
            string pen = CoreDatabase.NewItem("inv-pen", "قلم"), book = CoreDatabase.NewItem("inv-book", "دفتر");
            Invoices invoice = CoreDatabase.Invoice("Sell", customer, (pen, 3, 2.5), (book, 1, 12));

            Invoices read = Invoices.retreiveInvoice(invoice.InvoiceId);
            Assert.Equal(customer, read.theAccountId);
            Assert.Equal(19.5, read.totValue);
            Assert.Equal(new[] { (1, pen, 3.0, 2.5), (2, book, 1.0, 12.0) },
                read.InvoiceDetailList.Select(d => (d.DetId, d.theItemId, d.Quantity, d.Price)).ToArray());
        }

        // Account statement totals: a sub account by its own lines and within dates, a main account
        // over its sub accounts, and the balance of a box.
        [Fact]
        public void StatementTotalsFollowAccountsDatesAndTree()
        {
            string a = CoreDatabase.NewAccount("7", "مورد أ"), b = CoreDatabase.NewAccount("7", "مورد ب");
            string box = CoreDatabase.NewAccount("1", "صندوق الكشف");
            CoreDatabase.Voucher(new DateTime(2024, 1, 10), CoreDatabase.Line(box, 0, 100), CoreDatabase.Line(a, 100, 0));
            CoreDatabase.Voucher(new DateTime(2024, 2, 10), CoreDatabase.Line(box, 40, 0), CoreDatabase.Line(a, 0, 40));
            CoreDatabase.Voucher(new DateTime(2024, 3, 10), CoreDatabase.Line(box, 0, 25), CoreDatabase.Line(b, 25, 0));

            Assert.Equal(new[] { "100", "40" }, MoneyDet.getPosAndNegMoney(a));
            Assert.Equal(new[] { "0", "40" }, MoneyDet.getPosAndNegMoney(a, "2024-02-01", "2024-02-28"));
            Assert.Equal(new[] { "125", "40" }, MoneyDet.getPosAndNegMoney("7", "2024-01-01", "2024-12-31"));
            Assert.Equal(-85, Accounts.TotalMoney(box));
        }

        // With the costs kept by store (STN), a purchase's entry moves each item's share to its
        // group's buy account; a group with no buy account leaves the share on the store's line,
        // so the entry still balances.
        [Fact]
        public void StoreCostPurchaseEntryBalancesWhenTheGroupHasNoBuyAccount()
        {
            string supplier = CoreDatabase.NewAccount("7", "مورد المجموعة");
            Assert.True(new Items { ItemId = "stn-1", ItemString = "صنف المجموعة", ItemType = "a_store", ItemParent = "stn-group" }.insert());
            TestDb.Exec(CoreDatabase.Name, "INSERT INTO itemsmoneyaccounts (ItemId, BDefAccount, SDefAccount) VALUES ('stn-group', '', '4001')");
            string was = GlobalVars.FIFO24 ? "FIFO24" : GlobalVars.FIFO ? "FIFO" : GlobalVars.LIFO ? "LIFO" : "STN";
            Functions.ChangeSystemCost("STN");
            try
            {
                Invoices buy = CoreDatabase.Invoice("Buy", supplier, ("stn-1", 2, 10));
                var entry = new Money();
                Money.putMoneyData(entry, buy, MySQLClass.cmd1, buy.totValue);
                Assert.Equal(entry.MoneyDetailList.Sum(d => d.MoneyNeg), entry.MoneyDetailList.Sum(d => d.MoneyPos), 2);
            }
            finally { Functions.ChangeSystemCost(was); }
        }

        // FIFO: a sale takes its cost from the oldest closed purchases first, and a later sale
        // goes on from what the earlier one left of each purchase.
        [Fact]
        public async System.Threading.Tasks.Task FifoCostLinkingTakesOldestPurchasesFirst()
        {
            string supplier = CoreDatabase.NewAccount("7", "مورد الكلفة"), customer = CoreDatabase.NewAccount("6", "زبون الكلفة");
            string item = CoreDatabase.NewItem("fifo-1", "صنف الكلفة");
            foreach (double price in new[] { 5.0, 7.0 })
                Assert.True((await CostLinkingHelper.DoCostLinking(CoreDatabase.Invoice("Buy", supplier, (item, 10, price)), MySQLClass.cmd1)).Success);

            var first = await CostLinkingHelper.DoCostLinking(CoreDatabase.Invoice("Sell", customer, (item, 15, 9)), MySQLClass.cmd1);
            Assert.True(first.Success);
            Assert.Equal(10 * 5 + 5 * 7, first.totalCost);

            var second = await CostLinkingHelper.DoCostLinking(CoreDatabase.Invoice("Sell", customer, (item, 4, 9)), MySQLClass.cmd1);
            Assert.Equal(4 * 7, second.totalCost);
            Assert.Equal("0.000000,1.000000", TestDb.Scalar(CoreDatabase.Name, $"SELECT GROUP_CONCAT(quantity ORDER BY id) FROM costlinking WHERE theitemid = '{item}' AND invtype = 'Buy'"));

            // A third purchase, then a sale of two lines of the item: the second line goes on from what the first left, not
            // from the same stock again; and so do two lines of it returned to the supplier.
            Assert.True((await CostLinkingHelper.DoCostLinking(CoreDatabase.Invoice("Buy", supplier, (item, 10, 8)), MySQLClass.cmd1)).Success);
            var twoLines = await CostLinkingHelper.DoCostLinking(CoreDatabase.Invoice("Sell", customer, (item, 3, 9), (item, 3, 9)), MySQLClass.cmd1);
            Assert.Equal(1 * 7 + 2 * 8 + 3 * 8, twoLines.totalCost);
            Assert.Equal("0.000000,0.000000,5.000000", TestDb.Scalar(CoreDatabase.Name, $"SELECT GROUP_CONCAT(quantity ORDER BY id) FROM costlinking WHERE theitemid = '{item}' AND invtype = 'Buy'"));
            Assert.True((await CostLinkingHelper.DoCostLinking(CoreDatabase.Invoice("ReturnBuy", supplier, (item, -2, 8), (item, -2, 8)), MySQLClass.cmd1)).Success);
            Assert.Equal("4.000000", TestDb.Scalar(CoreDatabase.Name, $"SELECT CONCAT(used) FROM costlinking WHERE theitemid = '{item}' AND invtype = 'Buy' ORDER BY id DESC LIMIT 1"));
        }

        // The month's sales report by item: an item sold on two days at two prices is valued at
        // each day's price, its price column the month's average.
        [Fact]
        public void MonthReportValuesEachDayAtItsOwnPrice()
        {
            Privileges.fillPrivilegesTable(UserParameter.CurrentUser.theCategoryId);
            string customer = CoreDatabase.NewAccount("6", "زبون الشهر");
            string item = CoreDatabase.NewItem("month-1", "صنف الشهر");
            foreach (var (day, price) in new[] { (5, 2.0), (6, 4.0) })
                TestDb.Exec(CoreDatabase.Name, $"UPDATE invoices SET InvoiceDate = '2019-03-0{day}' WHERE InvoiceId = {CoreDatabase.Invoice("Sell", customer, (item, 10, price)).InvoiceId}");
            var dt = new System.Data.DataTable();
            for (int i = 1; i <= 37; i++) dt.Columns.Add("C" + i);
            Invoices.Month_Report(dt, "2019-03-01", "2019-03-31", "", "");
            System.Data.DataRow row = dt.Rows.Cast<System.Data.DataRow>().Single(r => r[0].ToString() == "صنف الشهر");
            Assert.Equal("20|3.0|60.0", row[32] + "|" + row[33] + "|" + row[34]);
        }

        // A purchase returned to its supplier, its lines' stores kept apart: it takes its cost from that supplier's purchase
        // (at 3), not from another supplier's older one (at 2).
        [Fact]
        public void AReturnedPurchaseTakesItsCostFromItsSuppliersPurchase()
        {
            string other = CoreDatabase.NewAccount("7", "مورد آخر"), supplier = CoreDatabase.NewAccount("7", "مورد المرتجع");
            string item = CoreDatabase.NewItem("ret-1", "صنف المرتجع");
            CoreDatabase.Invoice("Buy", other, (item, 5, 2));
            Invoices own = CoreDatabase.Invoice("Buy", supplier, (item, 5, 3)), returned = CoreDatabase.Invoice("ReturnBuy", supplier, (item, -2, 3));
            var costs = CostsDet.costsdetsFromInvoice(returned, MySQLClass.cmd1);
            var stores = new System.Collections.Generic.Dictionary<int, Tuple<double, double>> { { 1, Tuple.Create(0.0, 0.0) } };
            Assert.Equal(6, Invoices.putConnectionOnTest(stores, costs, returned, 1, MySQLClass.cmd1));
            Assert.Equal(own.InvoiceId, costs.Single().relatedInvoiceId);
        }

        // Banks imported from a file of three lines a bank (name, English name, code) are each
        // saved with their own three lines.
        [Fact]
        public void BanksAreImportedFromAFileOfThreeLinesEach()
        {
            string file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllLines(file, new[] { "بنك أول", "First Bank", "IMP1", "بنك ثان", "Second Bank", "IMP2", "بنك ثالث", "Third Bank", "IMP3" });
            Bank.importBanksFromFile(file);
            System.IO.File.Delete(file);
            Assert.Equal("بنك أول|First Bank|IMP1,بنك ثان|Second Bank|IMP2,بنك ثالث|Third Bank|IMP3", TestDb.Scalar(CoreDatabase.Name,
                "SELECT GROUP_CONCAT(CONCAT_WS('|', BankString, BankNameEN, Code) ORDER BY BankId) FROM banks WHERE Code LIKE 'IMP_'"));
        }

        // A return that takes its cost from both lines of its purchase updates the two lines one after the other:
        // each line of the purchase keeps its profile.
        [Fact]
        public void CostLinkingUpdatesOfAPurchasesLinesKeepEachLinesProfiles()
        {
            string supplier = CoreDatabase.NewAccount("7", "مورد المقاطع");
            string item = CoreDatabase.NewItem("prof-1", "صنف المقاطع");
            Invoices bought = CoreDatabase.Invoice("Buy", supplier, (item, 5, 2), (item, 5, 2));
            foreach (int det in new[] { 1, 2 })
                TestDb.Exec(CoreDatabase.Name, $"INSERT INTO invoicesdetprofiles (SubItemId, Quantity, Price, Height, theInvoiceId, theItemId, theDetId) VALUES ('p{det}', 1, 0, 0, {bought.InvoiceId}, '{item}', {det})");
            Invoices returned = CoreDatabase.Invoice("ReturnBuy", supplier, (item, -8, 2));
            var costs = CostsDet.costsdetsFromInvoice(returned, MySQLClass.cmd1);
            var stores = new System.Collections.Generic.Dictionary<int, Tuple<double, double>> { { 1, Tuple.Create(0.0, 0.0) } };
            Assert.Equal(16, Invoices.putConnectionOnTest(stores, costs, returned, 1, MySQLClass.cmd1));
            Assert.Equal("1:p1,2:p2", TestDb.Scalar(CoreDatabase.Name, $"SELECT GROUP_CONCAT(theDetId, ':', SubItemId ORDER BY theDetId) FROM invoicesdetprofiles WHERE theInvoiceId = {bought.InvoiceId}"));
        }

        // Two instalments of a bill saved without a status, one of them then cancelled: only that one reads back cancelled.
        [Fact]
        public void ANewInstalmentIsNotSavedAsCancelled()
        {
            BillsDet kept = new BillsDet { theId = 9101, COST = 50 }, cancelled = new BillsDet { theId = 9101, COST = 50 };
            Assert.True(kept.insert() && cancelled.insert() && cancelled.delete());
            Assert.Equal(new[] { cancelled.DetId }, BillsDet.staticRetreiveBill("9101").Where(d => d.PStatus == cancelled.PStatus).Select(d => d.DetId));
        }

        // The first profile rows of two invoices' lines both take Id 1; deleting the first invoice's row leaves the other's.
        [Fact]
        public void AProfileRowDeletedByItsIdLeavesOtherInvoicesRows()
        {
            var own = new InvoicesDetProfiles { SubItemId = "del-p", Quantity = 1, theInvoiceId = 9201, theItemId = "del-1", theDetId = 1 };
            var other = new InvoicesDetProfiles { SubItemId = "del-p", Quantity = 1, theInvoiceId = 9202, theItemId = "del-1", theDetId = 1 };
            Assert.True(own.INSERT() && other.INSERT());
            Assert.Equal(own.Id, other.Id);
            Assert.True(InvoicesDetProfiles.delete(own.Id.ToString(), "9201", "1"));
            Assert.Equal("9202", TestDb.Scalar(CoreDatabase.Name, "SELECT GROUP_CONCAT(theInvoiceId) FROM invoicesdetprofiles WHERE theInvoiceId IN (9201, 9202)").ToString());
        }

        // An invoice (9301) whose line has a profile (its row Id 3) made into an order, as an invoice opened as an order is: the profile keeps the document, 9301.
        [Fact]
        public void AnInvoiceMadeIntoAnOrderKeepsItsLinesProfilesOnTheDocument()
        {
            var invoice = new Invoices { InvoiceId = 9301 };
            invoice.InvoiceDetailList.Add(new InvoicesDet { theInvoiceId = 9301, DetId = 1, theItemId = "ord-1" });
            invoice.InvoiceDetailList[0].idetProfList.Add(new InvoicesDetProfiles { Id = 3, SubItemId = "ord-p", Quantity = 2, theInvoiceId = 9301, theItemId = "ord-1", theDetId = 1 });
            Assert.Equal(9301, Orders.orderFromInvoice(invoice, true).OrderDetailList.Single().odetProfList.Single().theOrderId);
        }

        // A report's two images sized by ReportMethods.setImagesSize (a name, then its width and height): each takes its own size.
        [Fact]
        public void ReportImagesTakeTheSizesGivenThem()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "images" + TestDb.Mark + ".rdlc");
            System.IO.File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Report><Body><ReportItems>" +
                "<Logo><Height>1cm</Height><Width>1cm</Width></Logo><Stamp><Height>1cm</Height><Width>1cm</Width></Stamp></ReportItems></Body></Report>");
            new SelveLor.Welcome.Globals.ReportMethods(file).setImagesSize(new System.Collections.Generic.Dictionary<string, string[]>
                { { "Logo", new[] { "3cm", "2cm" } }, { "Stamp", new[] { "4cm", "5cm" } } });
            var report = System.Xml.Linq.XDocument.Load(file);
            Assert.Equal("3cm|2cm|4cm|5cm", string.Join("|", new[] { "Logo", "Stamp" }.SelectMany(n => new[] { "Width", "Height" }.Select(d => report.Descendants(n).Single().Element(d).Value))));
        }

        // A report of two tables given new columns by ReportMethods.SetColumns with one list: the first table takes them and the
        // second is kept whole, so the report still reads.
        [Fact]
        public void NewColumnsOfAReportsFirstTableLeaveItsSecondTableWhole()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tables" + TestDb.Mark + ".rdlc");
            string table = string.Join("\n", "<Tablix Name=\"T{0}\">", "<TablixBody>", "<TablixColumns>", "<TablixColumn>", "<Width>2cm</Width>", "</TablixColumn>",
                "</TablixColumns>", "<TablixRows>", "<TablixRow>", "<TablixCells>", "<TablixCell>", "<Value>=Fields!C1.Value</Value>", "</TablixCell>", "</TablixCells>",
                "</TablixRow>", "</TablixRows>", "</TablixBody>", "<TablixColumnHierarchy>", "<TablixMembers>", "<TablixMember />", "</TablixMembers>",
                "</TablixColumnHierarchy>", "</Tablix>");
            System.IO.File.WriteAllText(file, "<Report xmlns:rd=\"http://schemas.microsoft.com/SQLServer/reporting/reportdesigner\">\n" + string.Format(table, 1) + "\n" + string.Format(table, 2) + "\n</Report>");
            new SelveLor.Welcome.Globals.ReportMethods(file).SetColumns(new object[] { "A", "C1", 1, "B", "C2", 1 });
            var tables = System.Xml.Linq.XDocument.Load(file).Descendants("Tablix").ToList();
            Assert.Equal(new[] { 2, 1 }, tables.Select(t => t.Descendants("TablixColumn").Count()));
        }
    }
}
