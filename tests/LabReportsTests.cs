using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using Xunit;

namespace Enterprise.Tests
{
    // 001 started with the database selvelor_lab_test, its web servers the stand-in on this machine (the
    // options Web-Server-IP, Orders-Link-Server and Update-Server, as the start loads them).
    public class LabProgram : AdminProgram, IDisposable
    {
        public new const string Name = "selvelor_lab_test";
        public readonly string ServerDir = Path.Combine(Path.GetTempPath(), Name + "_server");
        public readonly HelperServers.Server Server;

        public LabProgram() : base(Name)
        {
            if (Directory.Exists(ServerDir)) Directory.Delete(ServerDir, true);
            int port = Folder.FreePort();
            Server = new HelperServers.Server(port, Directory.CreateDirectory(ServerDir).FullName);
            TestDb.Exec(TestDb.Open(Name), $"UPDATE systemoptions SET OptionVal = '127.0.0.1:{port}' WHERE OptionDesc = 'Web-Server-IP';" +
                $"UPDATE systemoptions SET OptionVal = 'http://127.0.0.1:{port}' WHERE OptionDesc IN ('Orders-Link-Server', 'Update-Server');");
            SystemOptions.loadOptions();
        }

        public new void Dispose()
        {
            Server.Dispose();
            base.Dispose();
        }
    }

    [Collection("SelveLor database")]
    public class LabReportsTests : IClassFixture<LabProgram>
    {
        const string Name = LabProgram.Name;
        readonly LabProgram program;

        public LabReportsTests(LabProgram program) => this.program = program;

        [Fact]
        public void AccountsAndItemsExportedToTheWebServerAreImportedFromIt()
        {
            File.WriteAllText(Path.Combine("ConfigFiles", "prefix.txt"), "T1");
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, "INSERT INTO items (ItemId, ItemString, Barcode, ItemType, ItemCost, ItemUnit, ItemParent, ItemDefStore, ItemMax, ItemMin1, ItemMin2, ExpDays, ItemNote, ChRange, isActive) " +
                    "VALUES ('501', 'Sugar', '', 'a_store', 2.5, 'kg', '0', 1, 0, 0, 0, 0, '', 0, 'Y');" +
                    "INSERT INTO itemunitequivalent (itemunit, quantity, Barcode, theitemid, OrderNum) VALUES ('kg', 1, '111█112', '501', 1);" +
                    "INSERT INTO itemsprices (PriceListId, ItemId, SellPrice, BuyPrice, ItemUnit) VALUES (1, '501', 3, 2, 'kg');");
            string accounts = "SELECT GROUP_CONCAT(CONCAT(AccountId, ':', AccountString, ':', ParentId) ORDER BY AccountId) FROM accounts";
            string all = (string)TestDb.Scalar(Name, accounts);

            Control export = AdminProgram.Open("ExportAccountsItemsWeb");
            AdminProgram.AnsweringOk(() => AdminProgram.Find<Button>(export, "B_ExportAccounts").PerformClick());
            AdminProgram.AnsweringOk(() => AdminProgram.Find<Button>(export, "B_ExportItems").PerformClick());
            AdminProgram.Home.TabClose(false);
            TestDb.Exec(TestDb.Open(Name), "DELETE FROM accounts WHERE AccountId = '1001'; TRUNCATE itemunitequivalent; TRUNCATE itemsprices; UPDATE items SET ItemString = 'Salt';");

            Control import = AdminProgram.Open("ImportAccountsItemsWeb");
            AdminProgram.AnsweringOk(() => AdminProgram.Find<Button>(import, "B_ImportAccounts").PerformClick());
            AdminProgram.AnsweringOk(() => AdminProgram.Find<Button>(import, "B_ImportItems").PerformClick());
            AdminProgram.Home.TabClose(false);

            Assert.Equal(all, TestDb.Scalar(Name, accounts));
            Assert.Equal("501:Sugar:2.5", TestDb.Scalar(Name, "SELECT CONCAT(ItemId, ':', ItemString, ':', ItemCost) FROM items"));
            Assert.Equal("kg:111█112:3/2", TestDb.Scalar(Name, "SELECT CONCAT(u.itemunit, ':', u.Barcode, ':', p.SellPrice, '/', p.BuyPrice) " +
                "FROM itemunitequivalent AS u JOIN itemsprices AS p ON p.ItemId = u.theitemid AND p.ItemUnit = u.itemunit WHERE u.theitemid = '501'"));
        }

        [Fact]
        public void OrdersOfTheChosenDaysAreImportedFromTheLink()
        {
            Directory.CreateDirectory(Path.Combine(program.ServerDir, "link"));
            File.WriteAllLines(Path.Combine(program.ServerDir, "link", "orders.txt"), new[]
            {
                "2024-05-01 10:00//٤٠٠١//501//2//3.5//W7",
                "2024-05-01 10:00//4001//502//1//10//W7",
                "2024-05-02 09:30//4002//501//4//3//W8",
                "2024-06-01 09:30//4002//501//9//3//W9"
            });
            Control screen = AdminProgram.Open("ImportOrdersFromLink");
            AdminProgram.Find<DateTimePicker>(screen, "txt_Date1").Value = new DateTime(2024, 5, 2);
            AdminProgram.Find<DateTimePicker>(screen, "txt_Date2").Value = new DateTime(2024, 5, 1);
            AdminProgram.AnsweringOk(() =>
            {
                AdminProgram.Find<Button>(screen, "btn_ImportData").PerformClick();
                AdminProgram.Pump(() => AdminProgram.Find<Label>(screen, "label1").Text.EndsWith("Out of 2"));
            });
            AdminProgram.Home.TabClose(false);

            Assert.Equal("W7:4001:2024-05-01:501x2@3.5,502x1@10;W8:4002:2024-05-02:501x4@3", TestDb.Scalar(Name,
                "SELECT GROUP_CONCAT(o ORDER BY o SEPARATOR ';') FROM (SELECT CONCAT(o.ManualId, ':', o.theAccountId, ':', DATE(o.OrderDate), ':', " +
                "GROUP_CONCAT(CONCAT(d.theItemId, 'x', ROUND(d.Quantity), '@', d.Price) ORDER BY d.theItemId)) AS o FROM orders AS o JOIN ordersdet AS d ON d.theOrderId = o.OrderId GROUP BY o.OrderId) AS t"));
        }

        [Fact]
        public void TheUpdateDetailsListTheChangesOfTheNewerBuildOnOffer()
        {
            string support = Directory.CreateDirectory(Path.Combine(program.ServerDir, "support")).FullName;
            int version = int.Parse(SystemOptions.GetVal("SQL-Version"));
            File.WriteAllText(Path.Combine(support, "build.json"), "{\"version\":\"" + (version + 1) + "\"}");
            File.WriteAllLines(Path.Combine(support, "changes.txt"), new[] { version + "*1*2024-01-01*إضافة*old", (version + 1) + "*2*2024-02-01*إصلاح*new" });

            Control screen = AdminProgram.Open("UpdateDetails");
            var status = AdminProgram.Find<Label>(screen, "L_Status");
            var list = AdminProgram.Find<DataGridView>(screen, "dgv");
            AdminProgram.Pump(() => list.DataSource != null && status.Text != "");
            Assert.Equal("2|2024-02-01|إصلاح|new", string.Join("|", ((System.Data.DataTable)list.DataSource).Rows.Cast<System.Data.DataRow>().Single().ItemArray));
            Assert.Equal("يوجد تحديث . اضغط لتثبيته", status.Text);
            AdminProgram.Home.TabClose(false);
        }
    }
}
