/*
 * Runs the helper programs end to end. Many tests seed a throwaway MySQL database through TestDb,
 * write the input files a program reads, and then either start the program under Mono or build its
 * form in process. They then poll the database, the file system, the printer queues or a local
 * HTTP server until the expected outcome appears. Folder supplies the shared plumbing: a fresh
 * working folder that is restored afterwards, a free loopback port, and a runner that kills a
 * polling program once a condition holds or about a minute passes. Forms built in process are
 * pumped with Application.DoEvents, and their private members are reached through reflection.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // The helper programs' tests run one at a time: some change the working folder.
    [Collection("HelperPrograms")]
    public class CheckTemplateTests
    {
        // Draws the printed page on a bitmap, as a printer would receive it.
        class BitmapPrintController : PrintController
        {
            /// <summary>
            /// Holds the page most recently started; each OnStartPage call replaces it, so after
            /// Print returns it is the document's last page.
            /// </summary>
            public Bitmap Page;
            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                // The Graphics returned here is what the document's PrintPage handler draws on. At
                // 800 by 400 pixels, the canvas contains every rectangle the cheque tests check,
                // the widest reaching X 800 and the lowest Y 280.
                Page = new Bitmap(800, 400);
                var g = Graphics.FromImage(Page);
                // A white background gives untouched pixels a brightness of 1, so only drawn marks
                // fall under the 0.5 threshold that Inked uses.
                g.Clear(Color.White);
                return g;
            }
        }

        /// <summary>
        /// Scans every pixel of area and returns true at the first one darker than mid-grey
        /// (brightness below 0.5). A wholly white area returns false, and so does an empty
        /// rectangle, because its loops never run.
        /// </summary>
        static bool Inked(Bitmap page, Rectangle area)
        {
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (page.GetPixel(x, y).GetBrightness() < 0.5) return true;
            return false;
        }

        static Bitmap PrintPage(Form form)
        {
            // printDocument1 is a private instance field of the form, read by reflection so the
            // test can print the same document the form's own print button would use.
            var document = (PrintDocument)form.GetType().GetField("printDocument1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            var controller = new BitmapPrintController();
            // Swapping in the bitmap controller makes the print run draw into memory instead of
            // reaching a printer.
            document.PrintController = controller;
            // Print returns only after every page has been drawn, so controller.Page is complete
            // when it is returned.
            document.Print();
            return controller.Page;
        }

        [Fact]
        public void CheckTemplate_PrintsTheTickedFieldsOfTheChequeAtTheirPositions()
        {
            // Folder.Run gives the form a fresh working folder holding only cdata.it, so the
            // second form below can see nothing but what the first one left behind.
            Folder.Run(dir =>
            {
                // Each line is one cheque with its fields split by '|'. Because there are two
                // lines, the form is expected to report 2 in L_NumOfItem.
                File.WriteAllLines(Path.Combine(dir, "cdata.it"), new[] { "2024-01-05|Ahmad Ali|150.0|one hundred fifty|1|rent", "2024-02-05|Sami|75.5|seventy-five|2|fee" });
                using (var form = new CheckTemplate.CheckPrinterForm())
                {
                    form.Show();
                    // Pumping messages after Show lets the form's load handling fill its controls
                    // before the test reads or changes them.
                    Application.DoEvents();
                    Assert.Equal("2", form.Controls.Find("L_NumOfItem", true)[0].Text);
                    // Field 1, the name, is placed at X 400 and Y 100, and field 2, the amount, at
                    // X 700 and Y 250. Field 2 is then unticked through chk2, so it must not be
                    // printed.
                    form.Controls.Find("txt_X1", true)[0].Text = "400";
                    form.Controls.Find("txt_Y1", true)[0].Text = "100";
                    form.Controls.Find("txt_X2", true)[0].Text = "700";
                    form.Controls.Find("txt_Y2", true)[0].Text = "250";
                    ((CheckBox)form.Controls.Find("chk2", true)[0]).Checked = false;

                    Bitmap page = PrintPage(form);
                    // Ink between X 300 and 400 in the band Y 100 to 130, together with no ink
                    // from X 410 to the right edge on the next line, shows that the name is drawn
                    // ending at its X rather than starting there.
                    Assert.True(Inked(page, new Rectangle(300, 100, 100, 30)));   // the name ends at X = 400
                    Assert.False(Inked(page, new Rectangle(410, 90, 390, 50)));
                    // This box spans X 450 to 750 and Y 240 to 280, around the amount's position,
                    // and must stay white.
                    Assert.False(Inked(page, new Rectangle(450, 240, 300, 40)));  // the amount is not ticked
                    form.Close();
                }
                // Closing keeps the layout for the next cheque.
                using (var form = new CheckTemplate.CheckPrinterForm())
                {
                    form.Show();
                    Application.DoEvents();
                    // The reopened form is expected to show the X typed before and the untick of
                    // chk2, both carried over from the first form's close.
                    Assert.Equal("400", form.Controls.Find("txt_X1", true)[0].Text);
                    Assert.False(((CheckBox)form.Controls.Find("chk2", true)[0]).Checked);
                    // The test never typed a page width; 175 is the width the reopened form is
                    // expected to show.
                    Assert.Equal("175", form.Controls.Find("pageWidthTxt", true)[0].Text);
                    form.Close();
                }
            });
        }

        [Fact]
        public void CheckTemplate_PrintsAChequeWithMoreFieldsThanTheFirst()
        {
            Folder.Run(dir =>
            {
                // The first cheque has only two fields and the second has three, so printing the
                // second must not be limited to the field count of the first line.
                File.WriteAllLines(Path.Combine(dir, "cdata.it"), new[] { "2024-01-05|Ahmad Ali", "2024-02-05|Sami|75.5" });
                using (var form = new CheckTemplate.CheckPrinterForm())
                {
                    form.Show();
                    Application.DoEvents();
                    form.Controls.Find("txt_X1", true)[0].Text = "400";
                    form.Controls.Find("txt_Y1", true)[0].Text = "100";
                    // Setting the private counter to 2 selects the second line of cdata.it without
                    // pressing a button.
                    form.GetType().GetField("currpage", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, 2);   // the second cheque, as "Next" picks it
                    // The name field of the second cheque must land at the same position as the
                    // first cheque's name in the previous test.
                    Assert.True(Inked(PrintPage(form), new Rectangle(300, 100, 100, 30)));   // the second cheque's name
                    form.Close();
                }
            });
        }
    }

    [Collection("HelperPrograms")]
    public class FtpServerUploaderTests
    {
        [Fact]
        public void FtpServerUploader_ExportsTheItemsAndDumpsEachTableIntoTheArchive()
        {
            // TestDb.Own gives the database name used both here and on the program's command line.
            // The items rows include a NULL note and a name containing an apostrophe, so the test
            // exercises the export's quoting.
            TestDb.Create(TestDb.Own("helpers_ftp_test"),
                "CREATE TABLE items (ItemId varchar(20) primary key, ItemString varchar(100), ItemNote varchar(100))",
                "INSERT INTO items VALUES ('1','Pen',NULL),('2','O''Neil ink','x')",
                "CREATE TABLE words (WordId varchar(20), WordString varchar(100))");
            // The program runs the mysqldump.exe of its folder: here, the system's.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ftp" + Guid.NewGuid().ToString("N"))).FullName;
            // ln -s makes the folder's mysqldump.exe a symbolic link to the system binary.
            // WaitForExit ensures the link exists before the program starts.
            System.Diagnostics.Process.Start("ln", "-s /usr/bin/mysqldump " + Path.Combine(dir, "mysqldump.exe")).WaitForExit();

            // "localhost": for 127.0.0.1 the program looks for a Windows mysqld process first.
            TestDb.RunProgram("FtpServerUploader.exe", dir, "localhost", TestDb.Own("helpers_ftp_test"), TestDb.User, TestDb.Password);

            // The export is expected as one INSERT per row with every column named. The NULL note
            // comes out as '' and the apostrophe in the second name is escaped with a backslash,
            // which MySQL string literals accept.
            Assert.Equal(new[] { "INSERT INTO items(ItemId,ItemString,ItemNote) VALUES ('1','Pen','');",
                "INSERT INTO items(ItemId,ItemString,ItemNote) VALUES ('2','O\\'Neil ink','x');" },
                File.ReadAllLines(Directory.GetFiles(Path.Combine(dir, "FTPQuery"), "*.sql").Single()));
            // The archive is read as a zip whatever its extension, and it is expected to hold one
            // entry per table, each named by the table alone.
            using (var zip = Ionic.Zip.ZipFile.Read(Path.Combine(dir, "JalmetroSQL", "Jalmetro.rar")))
            {
                // Entry names are sorted first, so the check does not depend on the order the
                // dumps were added.
                Assert.Equal(new[] { "items", "words" }, zip.EntryFileNames.OrderBy(n => n));
                // The items entry is extracted into memory and decoded as UTF-8 to confirm it is a
                // mysqldump output carrying the table's rows, not an empty placeholder.
                var dump = new MemoryStream();
                zip["items"].Extract(dump);
                Assert.Contains("INSERT INTO `items` VALUES", System.Text.Encoding.UTF8.GetString(dump.ToArray()));
            }
        }

        [Fact]
        public void FtpServerUploader_MakesNoArchiveOfABackupThatLacksATable()
        {
            // A view left behind by a dropped table: mysqldump cannot dump it.
            TestDb.Create(TestDb.Own("helpers_ftp_view_test"),
                "CREATE TABLE items (ItemId varchar(20) primary key, ItemString varchar(100), ItemNote varchar(100))",
                "INSERT INTO items VALUES ('1','Pen',NULL)",
                "CREATE TABLE old_prices (ItemId varchar(20))", "CREATE VIEW prices AS SELECT ItemId FROM old_prices", "DROP TABLE old_prices");
            // Each run gets its own folder with its own mysqldump link, so this test's outputs
            // cannot be confused with the previous test's.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ftp" + Guid.NewGuid().ToString("N"))).FullName;
            System.Diagnostics.Process.Start("ln", "-s /usr/bin/mysqldump " + Path.Combine(dir, "mysqldump.exe")).WaitForExit();

            TestDb.RunProgram("FtpServerUploader.exe", dir, "localhost", TestDb.Own("helpers_ftp_view_test"), TestDb.User, TestDb.Password);

            // The row export of items is still expected as a single .sql file even though the dump
            // of the whole database fails afterwards.
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "FTPQuery"), "*.sql"));
            // No archive may be built from a dump that lacks one of the database's objects.
            Assert.False(File.Exists(Path.Combine(dir, "JalmetroSQL", "Jalmetro.rar")));
        }
    }

    [Collection("HelperPrograms")]
    public class WebSynTests
    {
        [Fact]
        public void WebSyn_PostsTheNewVouchersToTheServerAndTagsThemSent()
        {
            // The program's connection names the database SelveLor; its server comes from the option Web-Server-IP. SelveLor
            // may be the database of README's start: its tables wait in a side database while the test runs, and come back.
            int port = Folder.FreePort();
            // aside is the side database that holds SelveLor's base tables while the test builds
            // its own tables under that name.
            string aside = TestDb.Own("selvelor_aside");
            // This is recorded so the finally block drops SelveLor only when the test itself
            // created it.
            bool existed = Convert.ToInt64(TestDb.Scalar("", "SELECT COUNT(*) FROM information_schema.schemata WHERE schema_name = 'SelveLor'")) > 0;
            // Only base tables are collected; views of SelveLor are not moved and stay where they
            // are.
            var kept = new System.Collections.Generic.List<string>();
            using (var con = TestDb.Open())
            using (var read = new MySqlCommand("SELECT table_name FROM information_schema.tables WHERE table_schema = 'SelveLor' AND table_type = 'BASE TABLE'", con).ExecuteReader())
                while (read.Read()) kept.Add(read.GetString(0));
            // Move renames every table in kept from one schema to the other in a single RENAME
            // TABLE, creating the target first. For example, kept = [money, items] gives "RENAME
            // TABLE `SelveLor`.`money` TO `aside`.`money`, `SelveLor`.`items` TO `aside`.`items`".
            // With kept empty it does nothing.
            void Move(string from, string to)
            {
                if (kept.Count > 0) TestDb.Exec("", $"CREATE DATABASE IF NOT EXISTS `{to}`; RENAME TABLE " + string.Join(", ", kept.Select(t => $"`{from}`.`{t}` TO `{to}`.`{t}`")));
            }
            Move("SelveLor", aside);
            // held is where the local HTTP server is expected to store what the program posts; T1
            // is the name on the third line of WebSync.txt.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "websyn" + Guid.NewGuid().ToString("N"))).FullName, held = Path.Combine(dir, "websync", "T1.json");
            try
            {
                TestDb.Exec("", "CREATE DATABASE IF NOT EXISTS SelveLor CHARACTER SET utf8");
                // Voucher 1 is new and unsent. Voucher 2 already carries the '$$$' tag in
                // MonayHand. Voucher 3 is dated before the start time on the second line of
                // WebSync.txt. Web-Server-IP points the program at the local port.
                foreach (string sql in new[] {
                    "CREATE TABLE systemoptions (optiondesc varchar(50), optionval varchar(200))",
                    "CREATE TABLE money (MoneyId int primary key, MoneyType varchar(10), MoneyString varchar(100), MoneyDate datetime, MoneyInsertDate datetime, CurrId int, CurrVal double, MoneyUserId int, TypeCNTR int, MoneyNotes1 varchar(100), MoneyNotes2 varchar(100), MonayHand varchar(20), MoneyPrjId int, FileId int, isActive varchar(2))",
                    "CREATE TABLE moneydet (MoneyId int, detid int, theAccountId varchar(20), MoneyDetString varchar(100), MoneyDetType varchar(5), MoneyPos double, MoneyNeg double, Checks int, theInvoiceId int)",
                    "CREATE TABLE invoicesdet (theinvoiceid int, theItemId varchar(20), quantity double, price double, storeid int, spcol7 varchar(50), spcol9 varchar(50))",
                    "CREATE TABLE items (itemid varchar(20), itemcost double, itemnote varchar(100))",
                    "INSERT INTO systemoptions VALUES ('Web-Server-IP','127.0.0.1:" + port + "')",
                    "INSERT INTO money VALUES (1,'1','Receipt','2024-03-01 10:00:00','2024-03-01 10:00:00',1,1,1,0,'n1','n2','',0,0,'1')," +
                    "(2,'2','Sent','2024-03-02 10:00:00','2024-03-02 10:00:00',1,1,1,0,'','','$$$',0,0,'1'),(3,'1','Old','2019-03-02 10:00:00','2019-03-02 10:00:00',1,1,1,0,'','','',0,0,'1')",
                    "INSERT INTO moneydet VALUES (1,1,'101','cash','1',50,0,0,0),(1,2,'201','sales','2',0,50,0,0),(2,1,'102','x','1',5,0,0,0),(3,1,'103','y','1',5,0,0,0)" })
                    TestDb.Exec("SelveLor", sql);
                // The server lives only for the program's run, and disposing it frees the port
                // whatever the outcome.
                using (var server = new HelperServers.Server(port, dir))
                {
                    // The program sits two folders below the one that holds ConfigFiles and syncs every period until it is stopped.
                    File.WriteAllLines(Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "ConfigFiles")).FullName, "WebSync.txt"), new[] { "1", "2020-01-01 00:00:00", "T1", "keep" });
                    // The run counts as done once the posted file exists and two vouchers carry
                    // '$$$'. Voucher 2 already did, so the second tagged voucher must be voucher
                    // 1, the one just synced.
                    Assert.True(Folder.RunProgramUntil("WebSyn.exe", Directory.CreateDirectory(Path.Combine(dir, "SystemFiles", "WebSyn")).FullName,
                        () => File.Exists(held) && Convert.ToInt64(TestDb.Scalar("SelveLor", "SELECT COUNT(*) FROM money WHERE MonayHand = '$$$'")) == 2));
                }

                var entries = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(held));
                // Only voucher 1 is posted: voucher 2 was already tagged and voucher 3 falls
                // before the start time.
                Assert.Equal(new[] { 1 }, entries["Money"].Select(m => (int)m["MoneyId"]));
                // The voucher's entry is expected to carry the account of its first detail line,
                // 101.
                Assert.Equal("101", (string)entries["Money"][0]["theAccountId"]);
                // Both detail lines of voucher 1 travel with it, in their stored order.
                Assert.Equal(new[] { "101", "201" }, entries["MoneyDet"].Select(d => (string)d["theAccountId"]));
                // Voucher 3 is neither sent nor tagged, so its MonayHand keeps the empty string it
                // was inserted with.
                Assert.Equal("", TestDb.Scalar("SelveLor", "SELECT MonayHand FROM money WHERE MoneyId = 3"));
            }
            finally
            {
                // The test's tables are not left for 001's start to open, whatever the test found; SelveLor's own come back.
                TestDb.Exec("", "DROP TABLE IF EXISTS SelveLor.systemoptions, SelveLor.money, SelveLor.moneydet, SelveLor.invoicesdet, SelveLor.items");
                // Tables are moved back before aside is dropped, so SelveLor's own data is not
                // lost with the side database.
                Move(aside, "SelveLor");
                // SelveLor itself is dropped only when it did not exist before the test began.
                TestDb.Exec("", $"DROP DATABASE IF EXISTS `{aside}`" + (existed ? "" : "; DROP DATABASE SelveLor"));
            }
        }
    }

    [Collection("HelperPrograms")]
    public class AlveTroTests
    {
        // The number of the printer's last job (CUPS numbers jobs in order; 0 when it has none).
        internal static int Jobs(string printer) => JobIds(printer).DefaultIfEmpty(0).Max();

        /// <summary>
        /// Lists the printer's jobs in every state (-W all) through lpstat. Each line starts with a
        /// job name of the form printer-N, so the part after the printer name and its dash is the
        /// number. For Printer1 and the line "Printer1-12 user 1024 ...", Substring(9) gives "12".
        /// </summary>
        internal static int[] JobIds(string printer)
        {
            // Output is redirected and read to its end before WaitForExit, so a long list cannot
            // fill the pipe and stall lpstat.
            var lpstat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("lpstat", "-W all -o " + printer) { UseShellExecute = false, RedirectStandardOutput = true });
            string list = lpstat.StandardOutput.ReadToEnd();
            lpstat.WaitForExit();
            // Empty output gives an empty array, which Jobs turns into 0 through DefaultIfEmpty.
            return list.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => int.Parse(l.Split(' ')[0].Substring(printer.Length + 1))).ToArray();
        }

        [Fact]
        public void AlveTro_PrintsTheNewOrderOnTheReceiptAndKitchenPrintersAndMarksItPrinted()
        {
            // The tables carry only what the program reads: the Http-Port option, table account
            // 500, two menu items, and order 7 with two lines in status B, the second line noting
            // no ice.
            TestDb.Create(TestDb.Own("helpers_alvetro_test"),
                "CREATE TABLE systemoptions (optiondesc varchar(50), optionval varchar(200))",
                "CREATE TABLE words (WordId varchar(50), LangId varchar(5), WordString varchar(200), type varchar(20))",
                "CREATE TABLE users (UserId int, UserString varchar(50))",
                "CREATE TABLE accounts (AccountId varchar(20), AccountString varchar(100))",
                "CREATE TABLE items (ItemId varchar(20), ItemString varchar(100), Barcode varchar(50), ItemType varchar(10), ItemUnit varchar(20), ItemCost double, ItemParent varchar(20), ItemDefStore int, ItemMax int, ItemMin1 int, ItemMin2 int, ExpDays int, ItemNote varchar(200), ChRange int, prop1 varchar(100), prop2 varchar(50), prop3 varchar(50), prop4 varchar(50), prop5 varchar(50), prop6 varchar(50), isActive char(1))",
                "CREATE TABLE invoices2 (InvoiceId bigint primary key, InvoiceDate datetime, InvoiceNote text, invoiceType text, theAccountId varchar(20), GetDate datetime, ManualId text, MaintenanceId int, ResourceId int, totValue double, TaxId int, DiscountValue varchar(20), DiscountId int, theProjectId bigint, ImagesCount int)",
                "CREATE TABLE invoicesdet2 (theInvoiceId bigint, DetId int, Quantity double, Status varchar(5), Col1 double, Col2 double, Col3 double, Col4 double, Col5 varchar(50), Col6 varchar(50), SPCol7 varchar(50), SPCol8 varchar(50), SPCol9 varchar(50), Size varchar(20), Color varchar(20), tSize varchar(20), tQnts varchar(20), InvCost varchar(20), Price double, StoreId int, theItemId varchar(20), Used int)",
                "INSERT INTO systemoptions VALUES ('Http-Port','8080')",
                "INSERT INTO accounts VALUES ('500','Table 5')",
                // prop1 names the kitchen printer of each item.
                "INSERT INTO items VALUES ('11','Shawarma','111','1','',2,'0',1,0,0,0,0,'',0,'Printer2','','','','','','Y'),('12','Juice','112','1','',1,'0',1,0,0,0,0,'',0,'Printer2:Bar','','','','','','Y')",
                "INSERT INTO invoices2 VALUES (7,'2024-05-01 12:00:00','','1','500','2024-05-01 12:00:00','',0,0,9,0,'0',0,0,0)",
                "INSERT INTO invoicesdet2 VALUES (7,1,2,'B',0,0,0,0,'','','','','','','','','','0',3,1,'11',0),(7,2,3,'B',0,0,0,0,'','','','no ice','','','','','','0',1,1,'12',0)");
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "alvetro" + Guid.NewGuid().ToString("N"))).FullName;
            // AlveTro.txt holds, line by line, a leading 1 followed by the host, database, user
            // and password the program connects with.
            File.WriteAllLines(Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "ConfigFiles")).FullName, "AlveTro.txt"),
                new[] { "1", TestDb.Host, TestDb.Own("helpers_alvetro_test"), TestDb.User, TestDb.Password });
            // Last job numbers are taken before the run, so the later checks only need a higher
            // number, whatever the queues already held.
            int receipts = Jobs("Printer1"), tickets = Jobs("Printer2");

            // The program sits two folders below ConfigFiles and polls until it is stopped.
            Assert.True(Folder.RunProgramUntil("AlveTro.exe", Directory.CreateDirectory(Path.Combine(dir, "SystemFiles", "AlveTro")).FullName,
                () => TestDb.Scalar(TestDb.Own("helpers_alvetro_test"), "SELECT GROUP_CONCAT(Status ORDER BY DetId) FROM invoicesdet2").ToString() == "P,P"));

            // A higher last number on each queue shows that at least one new job went to the
            // receipt printer and at least one to the kitchen printer.
            Assert.True(Jobs("Printer1") > receipts);
            Assert.True(Jobs("Printer2") > tickets);
        }

        [Fact]
        public void AlveTro_LosesNoLineOfAnOrderWhoseLinesCannotAllBeRead()
        {
            string db = TestDb.Own("helpers_alvetro_null_test");
            // Order 8 has two lines of the same item, and the second line's Price is NULL, so that
            // line cannot be read as a number.
            TestDb.Create(db, "CREATE TABLE users (UserId int, UserString varchar(50))", "CREATE TABLE accounts (AccountId varchar(20), AccountString varchar(100))",
                "CREATE TABLE items (ItemId varchar(20), ItemString varchar(100), Barcode varchar(50), ItemType varchar(10), ItemUnit varchar(20), ItemCost double, ItemParent varchar(20), ItemDefStore int, ItemMax int, ItemMin1 int, ItemMin2 int, ExpDays int, ItemNote varchar(200), ChRange int, prop1 varchar(100), prop2 varchar(50), prop3 varchar(50), prop4 varchar(50), prop5 varchar(50), prop6 varchar(50), isActive char(1))",
                "CREATE TABLE invoices2 (InvoiceId bigint primary key, InvoiceDate datetime, InvoiceNote text, invoiceType text, theAccountId varchar(20), GetDate datetime, ManualId text, MaintenanceId int, ResourceId int, totValue double, TaxId int, DiscountValue varchar(20), DiscountId int, theProjectId bigint, ImagesCount int)",
                "CREATE TABLE invoicesdet2 (theInvoiceId bigint, DetId int, Quantity double, Status varchar(5), Col1 double, Col2 double, Col3 double, Col4 double, Col5 varchar(50), Col6 varchar(50), SPCol7 varchar(50), SPCol8 varchar(50), SPCol9 varchar(50), Size varchar(20), Color varchar(20), tSize varchar(20), tQnts varchar(20), InvCost varchar(20), Price double, StoreId int, theItemId varchar(20), Used int)",
                "INSERT INTO items VALUES ('11','Shawarma','111','1','',2,'0',1,0,0,0,0,'',0,'Printer2','','','','','','Y')",
                "INSERT INTO invoices2 VALUES (8,'2024-05-01 12:00:00','','1','500','2024-05-01 12:00:00','',0,0,5,0,'0',0,0,0)",
                // The second line has no price.
                "INSERT INTO invoicesdet2 VALUES (8,1,1,'B',0,0,0,0,'','','','','','','','','','0',3,1,'11',0),(8,2,1,'B',0,0,0,0,'','','','','','','','','','0',NULL,1,'11',0)");
            // log is the file the program is expected to write its errors to, under ConfigFiles
            // beside its settings.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "alvetro" + Guid.NewGuid().ToString("N"))).FullName, log = Path.Combine(dir, "ConfigFiles", "AlveTroErr.txt");
            File.WriteAllLines(Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "ConfigFiles")).FullName, "AlveTro.txt"), new[] { "1", TestDb.Host, db, TestDb.User, TestDb.Password });

            // The run ends once the log reports that no data was read for the order.
            Assert.True(Folder.RunProgramUntil("AlveTro.exe", Directory.CreateDirectory(Path.Combine(dir, "SystemFiles", "AlveTro")).FullName,
                () => File.Exists(log) && File.ReadAllText(log).Contains("Data is : No Data")));
            // Both lines must still be in invoicesdet2 after the failed read. The COUNT comes back
            // as a long, hence 2L.
            Assert.Equal(2L, TestDb.Scalar(db, "SELECT COUNT(*) FROM invoicesdet2"));
        }

        [Fact]
        public void AlveTro_ReadsAnAccountWhoseOptionalColumnsAreEmptyWhole()
        {
            string db = TestDb.Own("helpers_alvetro_account_test");
            // The accounts columns that the program's account read selects; the row leaves passport, notes and dates empty.
            TestDb.Create(db, "CREATE TABLE accounts (AccountId VARCHAR(30),AccountString VARCHAR(200),AccountType INT,ParentId VARCHAR(30),ChRange INT,AccountTitle INT,NameLang1 VARCHAR(200),NameLang2 VARCHAR(200),Identity VARCHAR(15),Passport VARCHAR(15),Nickname VARCHAR(30),SpecialId VARCHAR(20),BirthDate DATE,Gmail VARCHAR(100),Tel1 VARCHAR(30),Tel2 VARCHAR(15),Tel3 VARCHAR(15),Tel4 VARCHAR(15),AccountTels VARCHAR(1000),WorkTime VARCHAR(30),Email VARCHAR(100),Address INT,AccountAddress VARCHAR(1000),AccountNotes1 VARCHAR(1000),AccountNotes2 VARCHAR(1000),TransType VARCHAR(1),LastMoney DATE,LastZeroPoint BIGINT,Days VARCHAR(10),DefCurr INT,DefStore INT,DefPrc INT,DefTax INT,DefMin INT,DefSls VARCHAR(50),DefPrj BIGINT,MaxMoney DOUBLE,ReportNote VARCHAR(1000),VerifiedId VARCHAR(20),BankDetails VARCHAR(100),EmployeeId VARCHAR(30),IsActive VARCHAR(1),AlElnetecId VARCHAR(50),dates1 DATE,dates2 DATE,CustomType VARCHAR(3),Custom1 TEXT,PRIMARY KEY(AccountId))",
                "INSERT INTO accounts (AccountId, AccountString, AccountType, ParentId, Tel1, DefStore, MaxMoney, EmployeeId, IsActive, Custom1) VALUES ('500','Table 5',1,'5','0599123456',2,300,'3','N','VIP')");
            // The program's classes are called in process and query through the static
            // AlveTro.cmdtemp, so that command is pointed at this database before the read.
            using (var con = TestDb.Open(db))
            {
                AlveTro.AlveTro.cmdtemp = con.CreateCommand();
                var account = AlveTro.Classes.Accounts.staticRetreiveAccount("500");
                // Values set in the row come back typed as the class holds them: DefStore as int
                // 2, MaxMoney as double 300, IsActive as the char 'N'. Passport, left NULL, comes
                // back as null.
                Assert.Equal(new object[] { "500", "Table 5", null, "0599123456", 2, 300.0, "3", 'N', "VIP" },
                    new object[] { account.AccountId, account.AccountString, account.Passport, account.Tel1, account.DefStore, account.MaxMoney, account.EmployeeId, account.IsActive, account.Custom1 });
                // An empty date keeps the default of an account not found.
                Assert.Equal(new DateTime(2000, 1, 1), account.BirthDate);
            }
        }

        [Fact]
        public void AlveTro_GivesNoOrderNumberWhenTheConnectionIsLost()
        {
            string db = TestDb.Own("helpers_alvetro_number_test");
            // InvoiceID-Base holds the last order number given, 41.
            TestDb.Create(db, "CREATE TABLE systemoptions (optiondesc varchar(50), optionval varchar(200))", "INSERT INTO systemoptions VALUES ('InvoiceID-Base','41')");
            using (var con = TestDb.Open(db))
            {
                AlveTro.AlveTro.cmdtemp = con.CreateCommand();
                // One call is expected to return the next number, 42, and to store it, as the
                // final check reads.
                Assert.Equal(42L, AlveTro.Classes.SystemOptions.ForTouchOrderStoreOneOption("InvoiceID-Base"));
                // The server ends the connection: the next number is not taken, and no 0 is given for it.
                TestDb.Exec("", "KILL " + new MySqlCommand("SELECT CONNECTION_ID()", con).ExecuteScalar());
                // After KILL, the command's connection is gone, so the call must throw rather than
                // return a number.
                Assert.ThrowsAny<Exception>(() => AlveTro.Classes.SystemOptions.ForTouchOrderStoreOneOption("InvoiceID-Base"));
                // The stored value is still 42, so the failed call took no number.
                Assert.Equal("42", TestDb.Scalar(db, "SELECT optionval FROM systemoptions"));
            }
        }
    }

    [Collection("HelperPrograms")]
    public class OnlinePrintingTests
    {
        [Fact]
        public void OnlinePrinting_PrintsTheWaitingOrdersAndTellsTheServiceTheyArePrinted()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "online" + Guid.NewGuid().ToString("N"))).FullName;
            string orders = Directory.CreateDirectory(Path.Combine(dir, "server", "orders")).FullName;
            // The JSON is written with single quotes and turned valid by replacing every ' with ".
            // The order names Printer1 with a trailing comma, and each item names Printer2 for its
            // own ticket.
            string order = "{'order_id':'41','order_form':'Casher','order_type':'inside','order_date':'2024-06-01 19:30','location_id':'3','location_name':'Table 3'," +
                "'printer_name':'Printer1,','printed_by':'Sara','total_amount':'30','discount_percent':'10','final_amount':'27','footer_note':'Thanks','order_items':[" +
                "{'item_name':'Pizza','item_quantity':'2','item_total':'24','printer_name':'Printer2','item_details':[{'option_name':'Cheese','option_value':'extra','option_price':'3'}]}," +
                "{'item_name':'Cola','item_quantity':'1','item_total':'3','printer_name':'Printer2','item_details':[]}]}";
            File.WriteAllText(Path.Combine(orders, "1.json"), order.Replace('\'', '"'));
            // The second order differs only in its id and its form, Kitchen instead of Casher, so
            // both kinds of order go through the run.
            File.WriteAllText(Path.Combine(orders, "2.json"), order.Replace("'41','order_form':'Casher'", "'42','order_form':'Kitchen'").Replace('\'', '"'));
            int port = Folder.FreePort();
            string run = Directory.CreateDirectory(Path.Combine(dir, "run")).FullName;
            // ConfigFiles.txt sets a one second polling interval, turns ShowEXE off, and points
            // the program at the orders folder of the local server.
            File.WriteAllText(Path.Combine(run, "ConfigFiles.txt"), "{\"ReqTime\":\"1s\",\"ShowEXE\":false,\"URL\":\"http://127.0.0.1:" + port + "/orders/?\"}");
            int receipts = AlveTroTests.Jobs("Printer1"), tickets = AlveTroTests.Jobs("Printer2");

            // The server serves dir/server. The run ends when no .json is left in orders, because
            // each printed order is expected to be moved out.
            using (new HelperServers.Server(port, Path.Combine(dir, "server")))
                Assert.True(Folder.RunProgramUntil("OnlinePrinting.exe", run, () => Directory.GetFiles(orders, "*.json").Length == 0));

            // Printed orders are expected under orders/printed, keeping their file names.
            Assert.Equal(new[] { "1.json", "2.json" }, Directory.GetFiles(Path.Combine(orders, "printed")).Select(Path.GetFileName).OrderBy(n => n));
            Assert.True(AlveTroTests.Jobs("Printer1") > receipts);
            Assert.True(AlveTroTests.Jobs("Printer2") > tickets);
        }

        [Fact]
        public void OnlinePrinting_TellsTheServiceAKitchenOrderIsPrintedWhenOneItemHasNoPrinter()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "online" + Guid.NewGuid().ToString("N"))).FullName;
            string orders = Directory.CreateDirectory(Path.Combine(dir, "server", "orders")).FullName, run = Directory.CreateDirectory(Path.Combine(dir, "run")).FullName;
            // The second item's printer_name is empty. The order must still be reported printed,
            // which here means moved into orders/printed.
            File.WriteAllText(Path.Combine(orders, "1.json"), ("{'order_id':'43','order_form':'Kitchen','order_date':'2024-06-01 19:30','location_name':'Table 3','order_items':[" +
                "{'item_name':'Pizza','item_quantity':'1','item_total':'12','printer_name':'Printer2','item_details':[]},{'item_name':'Water','item_quantity':'1','item_total':'1','printer_name':'','item_details':[]}]}").Replace('\'', '"'));
            int port = Folder.FreePort();
            File.WriteAllText(Path.Combine(run, "ConfigFiles.txt"), "{\"ReqTime\":\"1s\",\"ShowEXE\":false,\"URL\":\"http://127.0.0.1:" + port + "/orders/?\"}");

            using (new HelperServers.Server(port, Path.Combine(dir, "server")))
                Assert.True(Folder.RunProgramUntil("OnlinePrinting.exe", run, () => File.Exists(Path.Combine(orders, "printed", "1.json"))));
        }
    }

    [Collection("HelperPrograms")]
    public class QRCodeGeneratorProjectTests
    {
        [Fact]
        public void QRCodeGeneratorProject_MakesAQRCodeAndAStickerForEachCodeAndEmptiesItsInput()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "qr" + Guid.NewGuid().ToString("N"))).FullName;
            // barcode.txt lists one code per line; each code is expected to become
            // imgs/<code>.png.
            File.WriteAllLines(Path.Combine(dir, "barcode.txt"), new[] { "ITEM-1001", "ITEM-1002" });
            // code1|name|barcode|sticker|imgVis|mediaPath|imgType
            File.WriteAllLines(Path.Combine(dir, "sticker.txt"), new[] { "A1|Red pen|1001|0|2|pen|png", "A2|Blue ink|1002|1|0|ink|jpg" });

            // An emptied sticker.txt marks the run as finished. The program's working folder is
            // dir, so its output folders are made there.
            Assert.True(Folder.RunProgramUntil("QRCodeGeneratorProject.exe", dir, () => File.ReadAllText(Path.Combine(dir, "sticker.txt")) == ""));

            // Decoding the PNG with ZXing checks that the image really encodes its code, not only
            // that a file exists.
            using (var qr = new Bitmap(Path.Combine(dir, "imgs", "ITEM-1002.png")))
                Assert.Equal("ITEM-1002", new ZXing.BarcodeReader().Decode(qr).Text);
            // Each sticker is expected to be named after the code on the same line of barcode.txt,
            // with the extension taken from the imgType field of its sticker line: png first, then
            // jpg.
            Assert.Equal(new[] { "ITEM-1001.png", "ITEM-1002.jpg" }, Directory.GetFiles(Path.Combine(dir, "Sticker")).Select(Path.GetFileName).OrderBy(n => n));
            // barcode.txt is expected to be emptied as well.
            Assert.Equal("", File.ReadAllText(Path.Combine(dir, "barcode.txt")));
        }
    }

    [Collection("HelperPrograms")]
    public class POS2018Tests
    {
        static MySqlCommand Command(string database)
        {
            // Sets the program's static connection string and opens a connection into cmd through
            // the program's own tryOpenConn, so the forms built with cmd query the test database.
            POS2018.SellByBarcode.connectionString = $"SERVER={TestDb.Host};DATABASE={database};UID={TestDb.User};PASSWORD={TestDb.Password};charset=utf8;";
            var cmd = new MySqlCommand();
            POS2018.SellByBarcode.tryOpenConn(new MySqlConnection(POS2018.SellByBarcode.connectionString), cmd);
            return cmd;
        }

        /// <summary>
        /// Reads a private instance field of a form by reflection and casts it to T, to reach
        /// controls the forms do not expose.
        /// </summary>
        static T Field<T>(object form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        [Fact]
        public void POS2018_ReadsTheClocksPunchesAndPairsThemIntoWorkedHours()
        {
            // hrattnotready receives the punches read from the clock, and employee 7 is the only
            // employee.
            TestDb.Create(TestDb.Own("helpers_pos_test"),
                "CREATE TABLE employees (employeeid varchar(20), employeestring varchar(100))",
                "CREATE TABLE hrattnotready (empid varchar(20), transinfo datetime, machine int, source varchar(20), inouttype varchar(2), ready varchar(2), state int)",
                "INSERT INTO employees VALUES ('7','Omar')");
            // OptionsHash is static, so the Attendance-IP set here stays in place for the
            // program's classes for the rest of the process.
            POS2018.SellByBarcode.OptionsHash["Attendance-IP"] = "127.0.0.1";
            Folder.Run(dir =>
            {
                // The clock at 127.0.0.1 (the zkemkeeper stand-in): in at 08:00, out at 16:30.
                Directory.CreateDirectory(Path.Combine(dir, "zkem"));
                // Each line is employee|time|direction, with 0 for in and 1 for out. The file is
                // named after the Attendance-IP value set above.
                File.WriteAllLines(Path.Combine(dir, "zkem", "127.0.0.1.txt"), new[] { "7|2024-03-04 08:00:00|0", "7|2024-03-04 16:30:00|1" });
                var cmd = Command(TestDb.Own("helpers_pos_test"));
                using (var main = new POS2018.MDIParent1(cmd))
                {
                    main.Show();
                    // The status bar is set on the window's own thread only.
                    int ui = Thread.CurrentThread.ManagedThreadId;
                    bool elsewhere = false;
                    // elsewhere turns true if any change to the status text happens off the thread
                    // that made the window. The |= keeps it true once it has been set.
                    main.toolStripStatusLabel.TextChanged += (s, e) => elsewhere |= Thread.CurrentThread.ManagedThreadId != ui;
                    var attendance = new POS2018.Attendance01(cmd) { MdiParent = main };
                    attendance.Show();
                    // Its timer reads the clock every other 5 seconds, on a thread of its own: the rows first, the status last (through the window's messages).
                    for (int i = 0; i < 60 && (Convert.ToInt64(TestDb.Scalar(TestDb.Own("helpers_pos_test"), "SELECT COUNT(*) FROM hrattnotready")) < 2 || main.toolStripStatusLabel.Text == ""); i++, Application.DoEvents()) Thread.Sleep(500);
                    // The status reports that the two punch rows were read.
                    Assert.Equal("تمت قراءة (2) سجلات بنجاح", main.toolStripStatusLabel.Text);
                    Assert.False(elsewhere);

                    // Index 0 picks the first employee in the list, and the date range covers the
                    // whole month of the punches.
                    Field<ComboBox>(attendance, "comboBox1").SelectedIndex = 0;
                    Field<DateTimePicker>(attendance, "FROMdate").Value = new DateTime(2024, 3, 1);
                    Field<DateTimePicker>(attendance, "Todate").Value = new DateTime(2024, 3, 31);
                    Field<Button>(attendance, "button1").PerformClick();
                    DataGridViewRow row = Field<DataGridView>(attendance, "dataGridView1").Rows[0];
                    // TOTAL is END minus START: 16:30 minus 08:00 gives 08:30.
                    Assert.Equal(new object[] { "08:00:00", "16:30:00", "08:30:00" }, new[] { row.Cells["START"].Value, row.Cells["END"].Value, row.Cells["TOTAL"].Value });

                    // A lone in the next day at 08:00, the last row: double-clicking its missing out offers 08:00 up to the midnight that ends that day.
                    TestDb.Exec(TestDb.Own("helpers_pos_test"), "INSERT INTO hrattnotready VALUES ('7','2024-03-05 08:00:00',0,'User','I','N',1)");
                    Field<Button>(attendance, "button1").PerformClick();
                    // The private handler is invoked directly with column 5 of row 1, the new
                    // day's row, which is the cell of its missing out.
                    attendance.GetType().GetMethod("dataGridView1_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(attendance, new object[] { null, new DataGridViewCellEventArgs(5, 1) });
                    // The double click is expected to open exactly one AttendancePopUp. Single
                    // fails otherwise, and using disposes the popup afterwards.
                    using (var popup = Application.OpenForms.OfType<POS2018.AttendancePopUp>().Single())
                    {
                        // dateTimeS starts at the lone in, and dateTimeE at the midnight that ends
                        // the same day.
                        Assert.Equal(new[] { new DateTime(2024, 3, 5, 8, 0, 0), new DateTime(2024, 3, 6) }, new[] { Field<DateTimePicker>(popup, "dateTimeS").Value, Field<DateTimePicker>(popup, "dateTimeE").Value });
                        Assert.True(Field<Button>(popup, "button1").Enabled);
                    }
                }
            });
        }

        [Fact]
        public void POS2018_ShortListAddsTheItemWhoseShortCodeIsTyped()
        {
            // '*2█P' and '*10█B' are short codes 2 and 10. Item 8's barcode 123 has no star and
            // must stay out of the list.
            TestDb.Create(TestDb.Own("helpers_posshort_test"),
                "CREATE TABLE items (itemid varchar(20), itemstring varchar(100))",
                "CREATE TABLE itemunitequivalent (barcode varchar(50), theitemid varchar(20), itemunit varchar(20), quantity double)",
                "CREATE TABLE itemsprices (itemid varchar(20), itemunit varchar(20), sellprice double)",
                "CREATE TABLE itemsgathering (theitemid varchar(20), quantity double, price double)",
                "INSERT INTO items VALUES ('5','Bread'),('6','Milk'),('8','Rice')",
                "INSERT INTO itemunitequivalent VALUES ('*2█P','5','Piece',1),('*10█B','6','Box',12),('123','8','Bag',1)",
                "INSERT INTO itemsprices VALUES ('5','Piece',0.5),('6','Box',9),('8','Bag',4)");
            var cmd = Command(TestDb.Own("helpers_posshort_test"));
            using (var sale = new POS2018.SellByBarcode(cmd))
            using (var list = new POS2018.ShortList(cmd, sale))
            {
                list.Show();
                // Only barcodes starting with '*' are short codes, in their number's order.
                Assert.Equal(new[] { "2\nBread", "10\nMilk" }, list.Controls.OfType<Label>().Select(l => l.Text));
                // Typing 10 picks the item whose short code is 10, which is Milk.
                Field<TextBox>(list, "textBox1").Text = "10";
                // The private KeyDown handler is invoked directly with a Return key event, as if
                // Enter were pressed in the text box.
                list.GetType().GetMethod("textBox1_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, new KeyEventArgs(Keys.Return) });
                // The sale row reads the name, the full short-code barcode, the item id, the unit,
                // the unit's quantity of 12 and the box price of 9.
                Assert.Equal(new object[] { "Milk", "*10█B", "6", "Box", 12.0, 9.0 }, sale.dataGridView1.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            }
        }
    }

    [Collection("HelperPrograms")]
    public class SupportTests
    {
        // The Support helper in a program folder of its own (with the system's mysqldump), its database helpers_support_test,
        // the support server stand-in and an FTP server (pyftpdlib) on this machine; the helper's timers are stopped after.
        static void Run(Action<exp1.Support, string> test)
        {
            // SQL-Version is the installed build the update check compares against, and
            // Excel-BackUP is set to Y. Account 101 has 100 in and 30 out in moneydet, so its
            // balance is 70.
            TestDb.Create(TestDb.Own("helpers_support_test"),
                "CREATE TABLE systemoptions (optionid int, optiondesc varchar(50), optionval varchar(200))",
                "INSERT INTO systemoptions VALUES (1,'SQL-Version','2071'),(2,'Excel-BackUP','Y')",
                "CREATE TABLE accounts (AccountId varchar(20), AccountString varchar(100))",
                "CREATE TABLE moneydet (MoneyId int, theAccountId varchar(20), MoneyPos double, MoneyNeg double)",
                "INSERT INTO accounts VALUES ('101','Cash'),('201','Sales')",
                "INSERT INTO moneydet VALUES (1,'101',100,30),(1,'201',0,70)");
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "support" + Guid.NewGuid().ToString("N"))).FullName;
            // mysqldump is linked under program/SystemFiles/C-Progs, the place the helper is
            // expected to run it from. Resources holds the helper's feedback and backup files.
            string tools = Directory.CreateDirectory(Path.Combine(dir, "program", "SystemFiles", "C-Progs")).FullName;
            System.Diagnostics.Process.Start("ln", "-s /usr/bin/mysqldump " + Path.Combine(tools, "mysqldump.exe")).WaitForExit();
            Directory.CreateDirectory(Path.Combine(dir, "program", "Resources"));
            int ftpPort = Folder.FreePort();
            // pyftpdlib serves dir/ftp writable (-w) on a loopback port, so uploads land in files
            // the tests can read back.
            var ftp = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("/usr/bin/python3",
                $"-m pyftpdlib -i 127.0.0.1 -p {ftpPort} -w -d {Directory.CreateDirectory(Path.Combine(dir, "ftp")).FullName} -u support -P support")
                { UseShellExecute = false, RedirectStandardError = true });
            // Reading standard error asynchronously keeps the server's log from filling the pipe
            // and stalling it.
            ftp.BeginErrorReadLine();
            // Waits until the FTP port accepts a TCP connection, so the helper is not created
            // before the server listens.
            Assert.True(Until(() => { try { new System.Net.Sockets.TcpClient("127.0.0.1", ftpPort).Close(); return true; } catch { return false; } }));
            // These statics are set before the helper is constructed. The private ftpServerURL is
            // overwritten through reflection.
            exp1.Support.db_name = TestDb.Own("helpers_support_test");
            exp1.Support.myDirectory = Path.Combine(dir, "program");
            typeof(exp1.Support).GetField("ftpServerURL", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, $"ftp://127.0.0.1:{ftpPort}/");
            var support = new exp1.Support();
            // Taken last: the connections made before it take their ports from the same range.
            int port = Folder.FreePort();
            // serverURL points the helper's HTTP calls at the local server's port.
            typeof(exp1.Support).GetField("serverURL", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, $"http://127.0.0.1:{port}/updated/fun.php");
            try
            {
                // The server serves dir/server and is disposed after the test body, whether the
                // body passes or throws.
                using (new HelperServers.Server(port, Path.Combine(dir, "server")))
                    test(support, dir);
            }
            finally
            {
                // The helper's threads end by reporting back to its form.
                Until(() => false, 10);
                // The three timers are private Windows Forms timers. Stopping them keeps the
                // helper from firing after this test's servers are gone.
                foreach (string timer in new[] { "checkTimer", "feedbackDelayTimer", "uploadQueueTimer" })
                    ((System.Windows.Forms.Timer)typeof(exp1.Support).GetField(timer, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(support)).Stop();
                // Ends the FTP server started above.
                ftp.Kill();
            }
        }

        // Runs a handler of the helper's timers.
        static void Tick(exp1.Support support, string handler) =>
            typeof(exp1.Support).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(support, new object[] { null, EventArgs.Empty });

        // Pumps the helper's messages (its threads report back through its form) until the condition holds.
        static bool Until(Func<bool> done, int tries = 600)
        {
            // Each try checks the condition, then sleeps 100 ms and pumps messages. The default
            // 600 tries is about a minute, and Until(() => false, n) simply waits about n tenths
            // of a second while pumping.
            for (int i = 0; i < tries; i++, Thread.Sleep(100), Application.DoEvents())
                if (done()) return true;
            return false;
        }

        [Fact]
        public void Support_SendsTheStoredFeedbackWithItsPictureByFtp()
        {
            Run((support, dir) =>
            {
                // An 8 by 8 PNG is written so the upload can later be compared byte for byte.
                string picture = Path.Combine(dir, "shot.png");
                new Bitmap(8, 8).Save(picture, System.Drawing.Imaging.ImageFormat.Png);
                // A feedback record is type*message*picture path; prefix 2 is expected to be sent
                // as automatic feedback.
                File.WriteAllText(Path.Combine(dir, "program", "Resources", "feedback.txt"), "2*Reports print slowly*" + picture);

                Tick(support, "checkForUnsentFeedback");

                // A sent automatic feedback is marked in last.feedback, after the server's answer.
                Assert.True(Until(() => File.Exists(Path.Combine(dir, "program", "Resources", "last.feedback"))));
                // The local server is expected to collect each received feedback in
                // server/support/feedback.json. Single asserts that exactly one arrived.
                var sent = Newtonsoft.Json.Linq.JArray.Parse(File.ReadAllText(Path.Combine(dir, "server", "support", "feedback.json"))).Single();
                Assert.Equal(new[] { "automatic", "Reports print slowly", "1" }, new[] { (string)sent["type"], (string)sent["feedback"], (string)sent["id"] });
                // The uploaded picture, stored under device id 1 and the name the feedback
                // reports, must match the original byte for byte.
                Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(Path.Combine(dir, "ftp", "1", "feedback", (string)sent["picture"])));
                // feedback.txt is expected to be removed once the record has been sent.
                Assert.False(File.Exists(Path.Combine(dir, "program", "Resources", "feedback.txt")));
            });
        }

        [Fact]
        public void Support_OffersTheNewerBuildAndInstallsItWhenTheUserAccepts()
        {
            Run((support, dir) =>
            {
                string offered = Directory.CreateDirectory(Path.Combine(dir, "server", "support")).FullName;
                // The offered build file names the newer version, a changelog and an empty url. A
                // zip named after that version, holding NEWS.txt, sits beside it.
                File.WriteAllText(Path.Combine(offered, "build.json"), "{'version':2072,'status':'stable','changelog':'Faster reports','releasedate':'2024-05-01','url':''}".Replace('\'', '"'));
                using (var zip = new Ionic.Zip.ZipFile())
                {
                    zip.AddEntry("NEWS.txt", "build 2072");
                    zip.Save(Path.Combine(offered, "2072.zip"));
                }

                Tick(support, "checkForUpdate");

                // The installed build is 2071 (option SQL-Version): the user is offered 2072 and takes it.
                Form offer = null;
                // The offer is found among the open forms by its title, polled because the helper
                // opens it only after its own check completes.
                Assert.True(Until(() => (offer = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "تحديث")) != null));
                Assert.Contains("Faster reports", offer.Controls.OfType<TextBox>().Single().Text);
                // The Yes button is clicked through offer.Invoke, so the click runs on the form's
                // own thread.
                offer.Invoke(new Action(() => offer.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().First(b => b.DialogResult == DialogResult.Yes).PerformClick()));

                // The install counts as done when the zip's NEWS.txt is in the program folder and
                // the downloaded update.zip has been removed.
                Assert.True(Until(() => File.Exists(Path.Combine(dir, "program", "NEWS.txt")) && !File.Exists(Path.Combine(dir, "program", "update.zip"))));
                Assert.Equal("build 2072", File.ReadAllText(Path.Combine(dir, "program", "NEWS.txt")));
            });
        }

        [Fact]
        public void Support_UploadsTheDailyBackupOnlyWhenTheDeviceSubscribes()
        {
            Run((support, dir) =>
            {
                // uploaded is the FTP folder for device 1's automatic backups. marker is the
                // helper's in-progress file, and slot is its entry in the server's upload queue.
                string uploaded = Path.Combine(dir, "ftp", "1", "db", "auto"), marker = Path.Combine(dir, "program", "Resources", "up.ongoing");
                string slot = Path.Combine(dir, "server", "support", "upqueue.txt");
                // Without the paid service nothing is backed up.
                Tick(support, "checkForServerBackup");
                // About three seconds without a backup folder stands for no backup having been
                // started.
                Assert.False(Until(() => Directory.Exists(Path.Combine(dir, "program", "Resources", "backup")), 30));

                // Only the test's own call subscribes the device at the stand-in.
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "server", "support", "backupservice")).FullName, "1.json"), "{\"active\":true,\"auto\":true}");
                Tick(support, "checkForServerBackup");

                // The upload is over once the device has told the server (after its marker and archive are gone).
                Assert.True(Until(() => Directory.Exists(uploaded) && Directory.GetFiles(uploaded).Length == 1 && !File.Exists(marker) && !File.Exists(slot)));
                // The single uploaded file is read as a zip holding the SQL dump and an Excel
                // sheet of accounts.
                using (var zip = Ionic.Zip.ZipFile.Read(Directory.GetFiles(uploaded).Single()))
                {
                    var dump = new MemoryStream();
                    zip["Jalmetro.rar"].Extract(dump);
                    Assert.Contains("INSERT INTO `accounts` VALUES", System.Text.Encoding.UTF8.GetString(dump.ToArray()));
                    var sheet = new MemoryStream();
                    zip["Accounts.xlsx"].Extract(sheet);
                    using (var book = new ClosedXML.Excel.XLWorkbook(sheet))
                        Assert.Equal(new[] { "101", "Cash", "70" }, Enumerable.Range(1, 3).Select(c => book.Worksheet(1).Cell(2, c).GetString()));
                }
                // The upload slot is free again and the local archive is gone.
                Assert.False(File.Exists(slot));
                // Resources/backup still exists but holds no file.
                Assert.Empty(Directory.GetFiles(Path.Combine(dir, "program", "Resources", "backup")));
            });
        }

        [Fact]
        public void Support_SendsAStoredCustomFeedbackOnce()
        {
            Run((support, dir) =>
            {
                // A picture left for the support team is stored as a custom record (prefix 3) with no message.
                string picture = Path.Combine(dir, "shot.png");
                new Bitmap(8, 8).Save(picture, System.Drawing.Imaging.ImageFormat.Png);
                // Prefix 3 with an empty middle field is a custom record with no message.
                File.WriteAllText(Path.Combine(dir, "program", "Resources", "feedback.txt"), "3**" + picture);

                Tick(support, "checkForUnsentFeedback");

                string received = Path.Combine(dir, "server", "support", "feedback.json");
                Assert.True(Until(() => File.Exists(received)));
                // Time for a second send to arrive.
                Until(() => false, 50);
                var sent = Newtonsoft.Json.Linq.JArray.Parse(File.ReadAllText(received)).Single();
                // Single also shows that the record was sent once, and its type and empty message
                // come through as stored.
                Assert.Equal(new[] { "custom", "", "1" }, new[] { (string)sent["type"], (string)sent["feedback"], (string)sent["id"] });
                Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(Path.Combine(dir, "ftp", "1", "feedback", (string)sent["picture"])));
            });
        }
    }

    // Runs an action in a fresh working folder and goes back to the previous one.
    static class Folder
    {
        /// <summary>
        /// Adapts an action with no result to the generic Run by returning null.
        /// </summary>
        public static void Run(Action<string> action) => Run<object>(dir => { action(dir); return null; });

        /// <summary>
        /// Makes a folder with a fresh GUID name under the temp path and sets it as the process
        /// working directory. The previous directory is restored in finally even if action throws;
        /// the folder itself is left on disk.
        /// </summary>
        public static T Run<T>(Func<string, T> action)
        {
            string previous = Environment.CurrentDirectory;
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "helpers" + Guid.NewGuid().ToString("N"))).FullName;
            Environment.CurrentDirectory = dir;
            try { return action(dir); }
            finally { Environment.CurrentDirectory = previous; }
        }

        // Runs a program that polls on a timer, as its user starts it, until the condition holds; then stops it.
        public static bool RunProgramUntil(string exe, string workingDirectory, Func<bool> done)
        {
            // The program is run under mono from the test binaries' folder, with its path quoted
            // in case it holds spaces.
            var info = new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\"") { UseShellExecute = false, WorkingDirectory = workingDirectory };
            // MONO_IOMAP=all lets Mono resolve the program's Windows-style paths, with backslashes
            // and any letter case.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var program = System.Diagnostics.Process.Start(info))
                try
                {
                    // Up to 120 checks half a second apart, about a minute in all. The condition
                    // is checked before the first sleep.
                    for (int i = 0; i < 120; i++, Thread.Sleep(500))
                        if (done()) return true;
                    return false;
                }
                finally
                {
                    // The program polls until stopped, so it is killed whether or not the
                    // condition was met. Waiting for its exit keeps it from overlapping the next
                    // test's files or ports.
                    program.Kill();
                    program.WaitForExit();
                }
        }

        // A port that no one listens on, for a stand-in server.
        public static int FreePort()
        {
            // Binding to port 0 lets the system pick a free loopback port. The listener is stopped
            // at once so the port is free again for the server to bind.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
