/*
 * Drives the program's invoice, order, production and profile screens end to end against a
 * throwaway MySQL database, then checks what they wrote to it. Itqan2024Program is the class
 * fixture. It builds a fresh database and working folder, starts the program and logs in, and
 * seeds two accounts, two items and their units. It also gives the helpers the facts share: open a
 * screen, fill a line, pump messages and answer dialogs. Each Orders24Tests fact opens screens
 * through the fixture and sets controls as a user would, using reflection where a handler is
 * protected or a control is private. It then saves and reads the tables back through Scalar. The
 * fixture and its database live for the whole class, so each fact adds its items, taxes and
 * discounts under ids and names no other fact uses.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Home;
using SelveLor.Itqan2024;
using SelveLor.Itqan2024.Controls;
using SelveLor.Itqan2024.Helper24;
using SelveLor.Itqan2024.Production;
using SelveLor.Itqan2024.Production.Stage2;
using SelveLor.Itqan2024.SubItem;
using SelveLor.Style;
using SelveLor.Welcome;
using Xunit;

namespace Enterprise.Tests
{
    // 001 started as its user starts it (ConfigFiles pointing at a new database), the administrator
    // logged in, and the 2024 screens opened from the main window's TabMethod as the menus open them.
    public class Itqan2024Program : IDisposable
    {
        /// <summary>
        /// TestDb.Own gives the database name. The constructor drops this database and its "Log"
        /// twin before anything else, so no rows from an earlier run remain.
        /// </summary>
        public static readonly string Name = TestDb.Own("selvelor_itqan_test");
        /// <summary>
        /// The start window is kept so that Dispose can dispose it after the main window.
        /// </summary>
        public readonly StartForm Start;
        /// <summary>
        /// The working directory from before the constructor changes it; Dispose puts it back.
        /// </summary>
        readonly string dir0 = Environment.CurrentDirectory;
        /// <summary>
        /// Field initializers run before the constructor body, so these are the connection settings
        /// from before this fixture started the program. Dispose restores them in the same order:
        /// host, name, user, password.
        /// </summary>
        readonly string[] saved = { GlobalVars.theDBHost, GlobalVars.theDBName, GlobalVars.theDBUser, GlobalVars.theDBPassword };
        /// <summary>
        /// Also captured before the constructor clears CurrentUser, and restored in Dispose.
        /// </summary>
        readonly Users savedUser = UserParameter.CurrentUser;
        /// <summary>
        /// Ids that CoreDatabase returns for the seeded customer and supplier accounts and the two
        /// seeded items. Every fact that needs a party or a plain stock item reads them.
        /// </summary>
        public readonly string Customer, Supplier, Item1, Item2;

        public Itqan2024Program()
        {
            // Both databases are dropped, so a run that crashed earlier leaves nothing behind for
            // this one.
            using (var con = TestDb.Open())
                TestDb.Exec(con, $"DROP DATABASE IF EXISTS {Name}; DROP DATABASE IF EXISTS {Name}Log;");
            // The working folder is named after the database and placed under the system temp
            // path.
            string dir = Path.Combine(Path.GetTempPath(), Name);
            // A folder left by an earlier run is deleted with all its contents.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(Path.Combine(dir, "ConfigFiles"));
            // Copies every file under SystemFiles in the test output folder, at any depth, keeping
            // its path relative to that folder. The started program then finds the same tree under
            // the new working folder.
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemFiles"), "*", SearchOption.AllDirectories))
            {
                // The substring is the file's path relative to the base directory. Trimming a
                // leading '/' keeps it relative: Path.Combine returns its second argument alone
                // when that argument is rooted, which would write over the source files.
                string to = Path.Combine(dir, file.Substring(AppDomain.CurrentDomain.BaseDirectory.Length).TrimStart('/'));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
            // These three ConfigFiles point the started program at the test server, at the fresh
            // database and at the test credentials. connect.txt is written in exactly the form
            // shown.
            File.WriteAllText(Path.Combine(dir, "ConfigFiles", "ipaddress.txt"), TestDb.Host);
            File.WriteAllText(Path.Combine(dir, "ConfigFiles", "dbname.txt"), Name);
            File.WriteAllText(Path.Combine(dir, "ConfigFiles", "connect.txt"), "jj" + TestDb.User + "j" + TestDb.Password + "j");
            // Relative paths, ConfigFiles among them, now resolve against the temp folder.
            Environment.CurrentDirectory = dir;
            // Both are cleared so that the waits below see values set by this start, not ones left
            // by an earlier fixture.
            UserParameter.CurrentUser = null;
            StartForm.myHome = null;
            TestDb.StopTimers();
            Start = new StartForm();
            Start.Show();
            // Waits until the start window has shown the main window and it has at least one tab.
            // That first tab holds the login control.
            Pump(() => StartForm.myHome != null && StartForm.myHome.Visible && StartForm.myHome.tabControl1.TabCount > 0);
            Control login = StartForm.myHome.tabControl1.TabPages[0].Controls[0];
            // Single throws unless the login control has exactly one button, so a changed login
            // layout fails here rather than later.
            login.Controls.OfType<Button>().Single().PerformClick();
            // The login counts as done once CurrentUser is set; the wait is bounded by the default
            // 30 seconds.
            Pump(() => UserParameter.CurrentUser != null);

            // The words of the documents' captions, as the language files install them.
            using (var con = TestDb.Open(Name))
                TestDb.Exec(con, "INSERT INTO words (WordId, LangId, WordString, type) VALUES ('Sell', 'ar', 'مبيعات', ''), ('Buy', 'ar', 'مشتريات', '');");
            // Reloads the Arabic words from the table, so the two rows just inserted are used from
            // here on.
            Words.fillLangTable("ar");
            // The kind of the items (table ItemsTypes24): whole units with no colour, size, serial or date.
            Assert.True(new ItemsTypes24 { ItemTypeId = "a_store", ItemTypeString = "مخزن" }.insert());
            Customer = CoreDatabase.NewAccount("0", "زبون");
            Supplier = CoreDatabase.NewAccount("0", "مورد");
            Item1 = CoreDatabase.NewItem("101", "صنف أول");
            Item2 = CoreDatabase.NewItem("102", "صنف ثان");
            // The 2024 screens count items by their units (option Items-Unit-Equivalent): one piece each.
            foreach (string item in new[] { Item1, Item2 })
                Assert.True(new ItemUnitEquivalent { theItemId = item, ItemUnit = "حبة", Quantity = 1, Barcode = item }.insert());
        }

        // Runs the window's messages until the condition holds (the screens load and save in async handlers).
        public static void Pump(Func<bool> until, int seconds = 30)
        {
            // Tries at most seconds × 20 times, 50 ms apart, so the default is 600 tries over
            // about 30 seconds. It never throws on a timeout; the caller's assert afterwards tells
            // whether the condition was met.
            for (int i = 0; i < seconds * 20 && !until(); i++)
            {
                // DoEvents runs the pending window messages. This lets continuations posted back
                // to the UI thread run while the test itself holds that thread.
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // One more pass runs even when the condition held at once, so messages queued by the
            // last change are handled before the caller reads the screen.
            Application.DoEvents();
        }

        // Opens the screen of the name as the menus do and gives the Orders24 behind its panel,
        // once it has read its data.
        public Orders24 Open(string name)
        {
            MainForm home = StartForm.myHome;
            // A database that costs by another system asks once to take the 2024 costing (FIFO24).
            if (!GlobalVars.FIFO24) AnswerYes(2);
            // TabMethod with "new" opens a tab for the name. The facts also pass a name followed
            // by a saved record's id between bars, which reopens that record.
            home.TabMethod("new", name, name);
            // The screen's panel is the first control of the tab just selected.
            Control pp = home.tabControl1.SelectedTab.Controls[0];
            Orders24 form = null;
            // The form counts as read once an ItemControl row can be found under the panel and its
            // PLoading panel is hidden. The assignment inside the lambda keeps the found form for
            // the assert and the return.
            Pump(() => (form = FindForm(pp)) != null && !form.PLoading.Visible);
            Assert.NotNull(form);
            return form;
        }

        /// <summary>
        /// Searches depth first: a control is checked before its children, and children in order.
        /// It returns the form of the first ItemControl met, or null when the tree holds none yet,
        /// which makes Open keep waiting.
        /// </summary>
        static Orders24 FindForm(Control pp)
        {
            if (pp is ItemControl row) return row.form;
            foreach (Control child in pp.Controls)
            {
                Orders24 form = FindForm(child);
                if (form != null) return form;
            }
            return null;
        }

        // What the user does on a line: chooses the item in its searcher, then types the quantity and price.
        public static void FillLine(Orders24 form, int line, string itemId, string quantity, string price)
        {
            // The line index is zero-based into the scroller's rows.
            ItemControl row = form.ItemVScroll.MyControl[line];
            // The searcher's list is bypassed: the item's name goes into the text box from
            // Items.retreiveItemString, then the id goes into the label, after which the row loads
            // the item.
            row.txt_ItemString.Text = Items.retreiveItemString(itemId);
            row.lbl_ItemId.Text = itemId;
            // Waits until the row has loaded the item and shows a default quantity, so the
            // quantity and price typed next come after that load and are not replaced by it.
            Pump(() => row.Loaded && row.txt_Quantity.Text != "");
            row.txt_Quantity.Text = quantity;
            row.txt_PriceVal.Text = price;
            // A nonempty line total shows that quantity and price were taken. For example, 2 at 5
            // shows a total before any fact checks the invoice total.
            Pump(() => row.txt_TotPrice.Text != "");
        }

        // Answers the next message boxes that the screen shows with their first button (yes, OK).
        public static void AnswerYes(int count = 1)
        {
            // A Windows Forms timer ticks on the UI thread, also while a modal dialog runs its own
            // message loop. It can therefore reach a dialog that is blocking the code that opened
            // it.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Only a visible modal form that has no result yet counts. A dialog answered on an
                // earlier tick but not yet closed is not answered twice.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(d => d.Visible && d.Modal && d.DialogResult == DialogResult.None);
                if (dialog == null) return;
                // Every tick shares count through the closure. AnswerYes(2) answers the dialog
                // found on each tick and stops the timer when the second one is answered.
                if (--count == 0) timer.Stop();
                if (dialog is BeautifulDialog beautiful)
                {
                    // UserClickedYes is set along with DialogResult. Setting DialogResult on a
                    // modal form ends its modal loop and closes it.
                    beautiful.UserClickedYes = true;
                    beautiful.DialogResult = DialogResult.Yes;
                }
                else
                    ((Button)dialog.Controls["btn_Ok"]).PerformClick();
            };
            // Start returns at once; the caller then does whatever shows the dialogs.
            timer.Start();
        }

        public void Dispose()
        {
            // ForceClose is set before the windows are disposed.
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            StartForm.myHome?.Dispose();
            Start.Dispose();
            // Puts back the connection settings saved before the fixture ran.
            GlobalVars.theDBHost = saved[0]; GlobalVars.theDBName = saved[1]; GlobalVars.theDBUser = saved[2];
            GlobalVars.theDBPassword = saved[3];
            // Both connections are reopened with the restored settings, so facts of other classes
            // in the same collection use the database they had.
            MySQLClass.openConnection();
            MySQLClass.OpenLogConnection();
            UserParameter.CurrentUser = savedUser;
            Environment.CurrentDirectory = dir0;
        }
    }

    /// <summary>
    /// Classes in one xUnit collection do not run in parallel. That matters here because the
    /// fixture changes process-wide state: connection globals, the current user and the current
    /// directory.
    /// </summary>
    [Collection("SelveLor database")]
    public class Orders24Tests : IClassFixture<Itqan2024Program>
    {
        readonly Itqan2024Program program;
        public Orders24Tests(Itqan2024Program program) { this.program = program; }

        /// <summary>
        /// Reads one value from the fixture's database; the facts convert or compare it.
        /// </summary>
        static object Scalar(string sql) => TestDb.Scalar(Itqan2024Program.Name, sql);

        [Fact]
        public void ASellInvoiceOfTwoLinesIsSavedWithItsVoucher()
        {
            Orders24 form = program.Open("InvoicesSell2024");
            // The account is set the way its searcher would leave it: the name in the text box and
            // the id in lbl_AccId.
            form.txt_AccountString.Text = "زبون";
            form.lbl_AccId.Text = program.Customer;
            Itqan2024Program.FillLine(form, 0, program.Item1, "2", "5");
            Itqan2024Program.FillLine(form, 1, program.Item2, "3", "10");
            // The total is 2 × 5 + 3 × 10 = 40.
            Itqan2024Program.Pump(() => form.txt_TAmount.Text == "40");
            Assert.Equal("40", form.txt_TAmount.Text);

            Screens.Click(form.btn_Save);
            // The save counts as done once the screen has turned to Edit mode.
            Itqan2024Program.Pump(() => form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit);

            long id = form.invoice.InvoiceId;
            Assert.NotEqual(0, id);
            Assert.Equal("Sell", Scalar($"SELECT invoiceType FROM invoices WHERE InvoiceId = {id}"));
            // There is one invoicesdet row for each filled line.
            Assert.Equal(2L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM invoicesdet WHERE theInvoiceId = {id}")));
            // A sale stores its quantities as negatives: −2 + −3 = −5.
            Assert.Equal(-5.0, Convert.ToDouble(Scalar($"SELECT SUM(Quantity) FROM invoicesdet WHERE theInvoiceId = {id}")));
            // The voucher of the invoice: the customer owes the total, and the voucher balances.
            Assert.Equal("Invoice_S", Scalar($"SELECT MoneyType FROM money WHERE MoneyId IN (SELECT MoneyId FROM moneydet WHERE theInvoiceId = {id})"));
            // The customer's debit side sums to the invoice total, 40.
            Assert.Equal(40.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {id} AND theAccountId = '{program.Customer}'")));
            // Debits less credits over all the invoice's voucher lines net to zero.
            Assert.Equal(0.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos - MoneyNeg) FROM moneydet WHERE theInvoiceId = {id}")));
        }

        // The tax and discount chosen on a new invoice: their values and accounts are taken before the totals.
        [Fact]
        public void ANewInvoiceTakesTheTaxAndDiscountChosen()
        {
            // These accounts are new for this fact, so their sums in moneydet hold only this
            // invoice's lines.
            string taxAccount = CoreDatabase.NewAccount("0", "ضريبة"), discountAccount = CoreDatabase.NewAccount("0", "خصم");
            // "10%" gives a percentage tax, while the discount's "5" is a plain amount.
            Assert.True(new Taxes { TaxString = "VAT10", TaxType = Taxes.Type.accTaxesExclusive, TaxValue = "10%", AccountId = taxAccount }.insert());
            Assert.True(new Discounts { DiscountString = "Disc5", DiscountType = Discounts.Type.accDiscountsExclusive, DiscountValue = "5", SellAccountId = discountAccount }.insert());
            Orders24 form = program.Open("InvoicesSell2024");
            form.txt_AccountString.Text = "زبون";
            form.lbl_AccId.Text = program.Customer;
            Itqan2024Program.FillLine(form, 0, program.Item1, "4", "5");
            Itqan2024Program.FillLine(form, 1, program.Item2, "2", "12");
            // FindStringExact finds the tax by the exact name inserted above, a name no other fact
            // uses.
            form.cmb_TaxType.SelectedIndex = form.cmb_TaxType.FindStringExact("VAT10");
            form.cmb_DiscType.SelectedIndex = form.cmb_DiscType.FindStringExact("Disc5");
            // The lines give 4 × 5 + 2 × 12 = 44. Less the discount of 5 that is 39, and 10% tax
            // on 39 adds 3.9, giving 42.90. The tax is therefore charged after the discount. The
            // wait is capped at 5 seconds.
            Itqan2024Program.Pump(() => form.txt_TAmount.Text == "42.90", 5);
            Assert.Equal("42.90", form.txt_TAmount.Text);

            Screens.Click(form.btn_Save);
            Itqan2024Program.Pump(() => form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit);
            long id = form.invoice.InvoiceId;
            // The three-argument Assert.Equal compares to two decimal places.
            Assert.Equal(42.9, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {id} AND theAccountId = '{program.Customer}'")), 2);
            // The tax account is credited the 3.9.
            Assert.Equal(3.9, Convert.ToDouble(Scalar($"SELECT SUM(MoneyNeg) FROM moneydet WHERE theInvoiceId = {id} AND theAccountId = '{taxAccount}'")), 2);
            // The discount account is debited the 5. With the customer's 42.9 the debits come to
            // 47.9, so the other lines must credit 44 for the next assert to hold.
            Assert.Equal(5.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {id} AND theAccountId = '{discountAccount}'")), 2);
            Assert.Equal(0.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos - MoneyNeg) FROM moneydet WHERE theInvoiceId = {id}")), 2);
        }

        // A discount taken off a saved invoice ("لا يوجد") leaves the invoice without it.
        [Fact]
        public void ADiscountTakenOffASavedInvoiceIsGoneFromIt()
        {
            string discountAccount = CoreDatabase.NewAccount("0", "خصم ممنوح");
            Assert.True(new Discounts { DiscountString = "Disc3", DiscountType = Discounts.Type.accDiscountsExclusive, DiscountValue = "3", SellAccountId = discountAccount }.insert());
            Orders24 form = program.Open("InvoicesSell2024");
            form.txt_AccountString.Text = "زبون";
            form.lbl_AccId.Text = program.Customer;
            Itqan2024Program.FillLine(form, 0, program.Item1, "2", "10");
            form.cmb_DiscType.SelectedIndex = form.cmb_DiscType.FindStringExact("Disc3");
            // 2 × 10 = 20, less the discount of 3, shows as 17.00.
            Itqan2024Program.Pump(() => form.txt_TAmount.Text == "17.00", 5);
            Screens.Click(form.btn_Save);
            Itqan2024Program.Pump(() => form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit);
            long id = form.invoice.InvoiceId;
            // A nonzero DiscountId shows the discount was stored with the invoice.
            Assert.NotEqual(0, Convert.ToInt32(Scalar($"SELECT DiscountId FROM invoices WHERE InvoiceId = {id}")));

            form.cmb_DiscType.SelectedIndex = form.cmb_DiscType.FindStringExact("لا يوجد");
            // Without the discount the total is 20 again, shown without decimals.
            Itqan2024Program.Pump(() => form.txt_TAmount.Text == "20", 5);
            Assert.Equal("20", form.txt_TAmount.Text);
            // isWarning is raised by hand before the second save. The wait below ends only once it
            // reads false again, which this fact takes as the resave having run.
            form.isWarning = true;
            Screens.Click(form.btn_Save);
            Itqan2024Program.Pump(() => !form.isWarning);
            // The stored DiscountId is back to 0.
            Assert.Equal(0, Convert.ToInt32(Scalar($"SELECT DiscountId FROM invoices WHERE InvoiceId = {id}")));
            // The customer's side of the voucher now holds 20, no longer 17.
            Assert.Equal(20.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {id} AND theAccountId = '{program.Customer}'")), 2);
        }

        // A return to the supplier with a discount, closed: the store account takes the total before the discount.
        [Fact]
        public void AClosedReturnBuyInvoiceWithADiscountHasABalancedVoucher()
        {
            string item = CoreDatabase.NewItem("107", "صنف مرتجع"), discountAccount = CoreDatabase.NewAccount("0", "خصم مشتريات");
            Assert.True(new ItemUnitEquivalent { theItemId = item, ItemUnit = "حبة", Quantity = 1, Barcode = item }.insert());
            // BuyAccountId is set rather than SellAccountId, since this discount applies on the
            // purchase side.
            Assert.True(new Discounts { DiscountString = "BuyDisc4", DiscountType = Discounts.Type.accDiscountsExclusive, DiscountValue = "4", BuyAccountId = discountAccount }.insert());
            Orders24 form = null;
            // The same 4 at 5 are first bought, so the store holds them, and then returned. After
            // the loop, form is the return.
            foreach (string name in new[] { "InvoicesBuy2024", "InvoicesBuyReturn2024" })
            {
                form = program.Open(name);
                form.lbl_AccId.Text = program.Supplier;
                Itqan2024Program.FillLine(form, 0, item, "4", "5");
                // Only the return takes the discount.
                if (name == "InvoicesBuyReturn2024") form.cmb_DiscType.SelectedIndex = form.cmb_DiscType.FindStringExact("BuyDisc4");
                SavedAndClosed(form);
            }
            long id = form.invoice.InvoiceId;
            Assert.Equal("Invoice_RB", Scalar($"SELECT MoneyType FROM money WHERE MoneyId IN (SELECT MoneyId FROM moneydet WHERE theInvoiceId = {id})"));
            // The return's 20 less the discount of 4 leaves 16 on the supplier's debit side.
            Assert.Equal(16.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {id} AND theAccountId = '{program.Supplier}'")), 2);
            // The discount account is debited the 4. Together with the supplier's 16, that is the
            // 20 the store side takes before the discount.
            Assert.Equal(4.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {id} AND theAccountId = '{discountAccount}'")), 2);
            Assert.Equal(0.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos - MoneyNeg) FROM moneydet WHERE theInvoiceId = {id}")), 2);
        }

        // The invoice saved (its save question answered) and closed by its close button.
        static void SavedAndClosed(Orders24 form)
        {
            Screens.Click(form.btn_Save);
            Itqan2024Program.Pump(() => form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit);
            // Armed after the save, so it answers the question that the close button raises.
            Itqan2024Program.AnswerYes();
            Screens.Click(form.btn_CLose);
            // IsInvoiceClosed serves as both the wait and the check. A timeout shows up as a
            // failure of the assert below.
            Itqan2024Program.Pump(() => SelveLor.Itqan2024.Helper24.Helpers.InvoiceCloseFun.IsInvoiceClosed(form));
            Assert.True(SelveLor.Itqan2024.Helper24.Helpers.InvoiceCloseFun.IsInvoiceClosed(form));
        }

        // The barcode box (option Invoice-Barcode): a barcode typed and Enter, as a scanner gives it.
        static Orders24 Scanning(Itqan2024Program program, string name, params string[] barcodes)
        {
            // The option is on only for the scan. The finally block turns it off even when Open or
            // a scan throws, so other facts' screens have no barcode box.
            SystemOptions.StoreOneOption("Invoice-Barcode", "Y");
            try
            {
                Orders24 form = program.Open(name);
                foreach (string barcode in barcodes)
                {
                    form.txt_Barcode.Text = barcode;
                    // Control.OnKeyDown is protected, so reflection invokes it to raise the box's
                    // KeyDown handlers with Enter, the way a scanner ends its input.
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.txt_Barcode, new object[] { new KeyEventArgs(Keys.Return) });
                    // An emptied box is taken as the scan handled; each scan waits at most 5
                    // seconds.
                    Itqan2024Program.Pump(() => form.txt_Barcode.Text == "", 5);
                }
                return form;
            }
            finally { SystemOptions.StoreOneOption("Invoice-Barcode", "N"); }
        }

        [Fact]
        public void TheBarcodeBoxFindsAnItemByItsUnitsBarcode()
        {
            string item = CoreDatabase.NewItem("110", "صنف بوحدتين");
            // The item has two units: a piece (1) and a carton of 12, each with its own barcode
            // and its own order.
            Assert.True(new ItemUnitEquivalent { theItemId = item, ItemUnit = "حبة", Quantity = 1, Barcode = "880105", OrderNum = 1 }.insert());
            Assert.True(new ItemUnitEquivalent { theItemId = item, ItemUnit = "كرتونة", Quantity = 12, Barcode = "880106", OrderNum = 2 }.insert());
            // Only the carton's barcode is scanned.
            Orders24 form = Scanning(program, "InvoicesBuy2024", "880106");
            ItemControl row = form.ItemVScroll.MyControl[0];
            // The line takes the item and the unit whose barcode was scanned, not the item's first
            // unit.
            Assert.Equal(item, row.lbl_ItemId.Text);
            Assert.Equal("كرتونة", row.cmb_Unit.Text);
        }

        [Fact]
        public void AnItemScannedTwiceIsOneLineOfTwoAtItsPrice()
        {
            string item = CoreDatabase.NewItem("111", "صنف ممسوح");
            Assert.True(new ItemUnitEquivalent { theItemId = item, ItemUnit = "حبة", Quantity = 1, Barcode = "880107", OrderNum = 1 }.insert());
            // Price list 1 gives the piece a buy price of 7 and a sell price of 9; a buy invoice
            // takes the 7. The return of this insert is not asserted.
            new ItemsPrices { PriceListId = 1, ItemId = item, SellPrice = 9, BuyPrice = 7, itemunit = "حبة" }.insert();
            // The same barcode is scanned twice.
            Orders24 form = Scanning(program, "InvoicesBuy2024", "880107", "880107");
            ItemControl row = form.ItemVScroll.MyControl[0];
            // The second scan adds to the line already holding the item, giving 2 at 7 for a total
            // of 14.
            Assert.Equal(new[] { "2", "7", "14" }, new[] { row.txt_Quantity.Text, row.txt_PriceVal.Text, row.txt_TotPrice.Text });
            // No second line was started.
            Assert.True(form.ItemVScroll.MyControl[1].isEmpty());

            form.txt_AccountString.Text = "مورد";
            form.lbl_AccId.Text = program.Supplier;
            Screens.Click(form.btn_Save);
            Itqan2024Program.Pump(() => form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit);
            long id = form.invoice.InvoiceId;
            // A purchase stores its quantity as a positive: 2.
            Assert.Equal(2.0, Convert.ToDouble(Scalar($"SELECT SUM(Quantity) FROM invoicesdet WHERE theInvoiceId = {id}")));
            Assert.Equal(7.0, Convert.ToDouble(Scalar($"SELECT MAX(Price) FROM invoicesdet WHERE theInvoiceId = {id}")));
        }

        [Fact]
        public void AnOrderIsConvertedToAnInvoice()
        {
            Orders24 form = program.Open("OrdersSell2024");
            form.txt_AccountString.Text = "زبون";
            form.lbl_AccId.Text = program.Customer;
            // 4 × 2.5 = 10.
            Itqan2024Program.FillLine(form, 0, program.Item1, "4", "2.5");
            // A picture of the order, sent to the file server (here a listener on this machine).
            form.lvImages.Items.Add(new ListViewItem("p") { Tag = new System.Drawing.Bitmap(2, 2) });
            // Port 0 lets the system choose a free port. It is read back from LocalEndpoint and
            // given to the upload as Vars.UPLOADPORT, with filesHost on the loopback address.
            var files = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            files.Start();
            GlobalVars.filesHost = "127.0.0.1";
            Vars.UPLOADPORT = ((System.Net.IPEndPoint)files.LocalEndpoint).Port;
            Screens.Click(form.btn_Save);
            Itqan2024Program.Pump(() => form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit);
            long orderId = form.order.OrderId;
            Assert.NotEqual(0, orderId);
            // Pending is true once a connection is waiting to be accepted, so the save has opened
            // a connection to the file server.
            Assert.True(files.Pending());
            using (var upload = files.AcceptTcpClient())
            using (var read = new MemoryStream())
            {
                // CopyTo reads until the client closes its side, so it returns only after the
                // upload has sent everything.
                upload.GetStream().CopyTo(read);
                // The bytes sent name the picture's path: the order's id, index 0 of its first
                // picture and a png extension.
                Assert.Contains($"UserFiles/Orders{Vars.DirPrefix}/{orderId}_0.png", System.Text.Encoding.ASCII.GetString(read.ToArray()));
            }
            files.Stop();
            // There is one ordersdet row for the one filled line.
            Assert.Equal(1L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM ordersdet WHERE theOrderId = {orderId}")));

            // Armed before the convert click, for the question that click raises.
            Itqan2024Program.AnswerYes();
            Screens.Click(form.btn_ConvertOrder);
            // The conversion is done once the same form has become an invoice in Edit mode and the
            // order row has been deleted.
            Itqan2024Program.Pump(() => form.formType == SelveLor.Itqan2024.Global24.FormType.Invoice && form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit
                && Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM orders WHERE OrderId = {orderId}")) == 0);

            long invoiceId = form.invoice.InvoiceId;
            Assert.NotEqual(0, invoiceId);
            Assert.Equal("Sell", Scalar($"SELECT invoiceType FROM invoices WHERE InvoiceId = {invoiceId}"));
            // The order's 4 are sold: −4.
            Assert.Equal(-4.0, Convert.ToDouble(Scalar($"SELECT SUM(Quantity) FROM invoicesdet WHERE theInvoiceId = {invoiceId}")));
            // The customer owes 4 × 2.5 = 10.
            Assert.Equal(10.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {invoiceId} AND theAccountId = '{program.Customer}'")));
            // The order is gone from the open orders once it is invoiced.
            Assert.Equal(0L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM orders WHERE OrderId = {orderId}")));
        }
    
        [Fact]
        public void AProductionRunGoesThroughItsStagesAndPostsItsInvoices()
        {
            // An order of 2 of the product, in production (its production24 row).
            Orders24 form = program.Open("OrdersSell2024");
            form.txt_AccountString.Text = "زبون";
            form.lbl_AccId.Text = program.Customer;
            // An order for 2 of the product at 20.
            Itqan2024Program.FillLine(form, 0, program.Item1, "2", "20");
            Screens.Click(form.btn_Save);
            Itqan2024Program.Pump(() => form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit);
            long orderId = form.order.OrderId;
            // The material is in the store (bought before).
            CoreDatabase.Invoice("Buy", program.Supplier, (program.Item2, 10, 4));
            // The production row takes the saved order as Order1, with type "Production"; INSERT
            // must return true.
            Assert.True(new Production24 { Order1 = form.order, ProdString = "انتاج", ProdType = "Production" }.INSERT());
            string productionAccount = CoreDatabase.NewAccount("0", "الانتاج");

            // Reopening the saved order by its id gives a form that carries the production run.
            form = program.Open("OrdersSell2024|" + orderId + "|");
            StartProduction production = form.production;
            Assert.NotNull(production);
            // The production panel is made visible before the stage buttons are clicked.
            form.P_ProductionAll.Visible = true;
            Screens.Click(form.Stage2);

            // Stage 2: the materials of the product (3 of the second item at 4) and the production account.
            var product = (Stage2RightControl)production.RightStage2VScroller.MyControl[0];
            // Pic_Open is private and OnMouseDown is protected, so reflection raises a left press
            // on it. That opens the product's materials in the left-hand scroller.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(typeof(Stage2RightControl).GetField("Pic_Open", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(product), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            var material = (Stage2LeftControl)production.LeftStage2VScroller.MyControl[0];
            material.txt_Item.Text = Items.retreiveItemString(program.Item2);
            material.lbl_ItemId.Text = program.Item2;
            // 3 at 4 makes a material cost of 12.
            material.txt_Quantity.Text = "3";
            material.txt_Price.Text = "4";
            form.txt_AccountPro.Text = "الانتاج";
            // The production account is set as a chosen account: the name in the text box and the
            // id in the label.
            form.lbl_AccProId.Text = productionAccount;
            Screens.Click(form.btn_Save);
            // Saving in stage 2 moves the run's status to Stage2.
            Itqan2024Program.Pump(() => production.production24.ProdStatus == Enums.ProductionStages.Stage2);
            // The materials go into a second order, Order2, stored as negatives: −3.
            Assert.Equal(-3.0, Convert.ToDouble(Scalar($"SELECT SUM(Quantity) FROM ordersdet WHERE theOrderId = {production.production24.Order2.OrderId}")));

            // Stage 3: no expenses; saving sends the materials to production (their sell invoice).
            Screens.Click(form.Stage3);
            Screens.Click(form.btn_Save);
            Itqan2024Program.Pump(() => production.production24.ProdStatus == Enums.ProductionStages.Stage3);
            // InvoiceSell1 is the sale that takes the materials out of the store.
            long consumed = production.production24.InvoiceSell1.InvoiceId;
            Assert.Equal(-3.0, Convert.ToDouble(Scalar($"SELECT SUM(Quantity) FROM invoicesdet WHERE theInvoiceId = {consumed} AND theItemId = '{program.Item2}'")));

            // Stage 4: the products come in at the cost of their materials (12 for 2, 6 each).
            Screens.Click(form.Stage4);
            // Clicking Stage4 alone moves the run on; no save is needed.
            Itqan2024Program.Pump(() => production.production24.ProdStatus == Enums.ProductionStages.Stage4);
            long bought = production.production24.InvoiceBuy.InvoiceId;
            Assert.Equal("Buy", Scalar($"SELECT invoiceType FROM invoices WHERE InvoiceId = {bought}"));
            // The material cost of 12 over 2 products gives 6 each.
            Assert.Equal(6.0, Convert.ToDouble(Scalar($"SELECT Price FROM invoicesdet WHERE theInvoiceId = {bought} AND theItemId = '{program.Item1}'")));

            // Stage 5: the final sale to the customer closes the run and its tab.
            Itqan2024Program.AnswerYes(2);
            Screens.Click(form.Stage5);
            Itqan2024Program.Pump(() => production.production24.ProdStatus == Enums.ProductionStages.Stage5);
            long sold = production.production24.InvoiceSell2.InvoiceId;
            // InvoiceSell2 is made out to the order's customer.
            Assert.Equal(program.Customer, Scalar($"SELECT theAccountId FROM invoices WHERE InvoiceId = {sold}"));
            // The 2 products are sold: −2.
            Assert.Equal(-2.0, Convert.ToDouble(Scalar($"SELECT SUM(Quantity) FROM invoicesdet WHERE theInvoiceId = {sold}")));
            // ProdStatus is compared as text, ignoring case.
            Assert.Equal("Stage5", Scalar($"SELECT ProdStatus FROM production24 WHERE OrderId1 = {orderId}").ToString(), ignoreCase: true);
        }
    
        [Fact]
        public void AProfileIsAddedToAGroupOfTheProfileTree()
        {
            // The group is a subitem with SType 0 and parent "0".
            var group = new SelveLor.Classes.SubItem("0") { SType = 0, ParentId = "0" };
            Assert.True(group.insert());
            // The group gets the same name in each of the three languages.
            foreach (string lang in new[] { "ar", "en", "he" })
                new SubItemWords { theId = group.Id, LangId = lang, WordString = "مقاطع" }.REPLACE();

            MainForm home = StartForm.myHome;
            // "SubItemTree" followed by the group's id opens that group's tree, under the given
            // title.
            home.TabMethod("new", "SubItemTree" + group.Id, "بروفيلات الألمنيوم");
            Control pp = home.tabControl1.SelectedTab.Controls[0];
            QCControl row = null;
            // Waits for the first QCControl row under the panel.
            Itqan2024Program.Pump(() => (row = Find<QCControl>(pp)) != null);
            row.txt_Name.Text = "زاوية";
            row.txt_Barcode.Text = "Z-40";
            row.txt_Height.Text = "6";
            row.txt_Weight.Text = "0.8";
            // Controls.Find with true searches the whole panel, and Single fails unless exactly
            // one btn_Save is found.
            Screens.Click(pp.Controls.Find("btn_Save", true).Single());
            // The save counts as written once one subitem row has the group as its parent.
            Itqan2024Program.Pump(() => Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM subitem WHERE ParentId = '{group.Id}'")) == 1);

            string id = Scalar($"SELECT Id FROM subitem WHERE ParentId = '{group.Id}'").ToString();
            Assert.Equal("Z-40", Scalar($"SELECT Barcode FROM subitem WHERE Id = '{id}'"));
            // The saved profile has SType 1, unlike the group's 0.
            Assert.Equal(1, Convert.ToInt32(Scalar($"SELECT SType FROM subitem WHERE Id = '{id}'")));
            Assert.Equal(0.8, Convert.ToDouble(Scalar($"SELECT weight FROM subitem WHERE Id = '{id}'")));
            // The profile's name is stored as a subitem word, not in the subitem row.
            Assert.Equal("زاوية", SubItemWords.retreiveSubItemString(id));

            // Its own values for the group (the customising screen of the group).
            home.TabMethod("new", "SubItemCustom" + group.Id, "تخصيص البروفيلات");
            pp = home.tabControl1.SelectedTab.Controls[0];
            QCCustomControl custom = null;
            Itqan2024Program.Pump(() => (custom = Find<QCCustomControl>(pp)) != null);
            ((TextBox)typeof(QCCustomControl).GetField("txt_Raf", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(custom)).Text = "A3";
            Screens.Click(pp.Controls.Find("btn_Save", true).Single());
            // No wait comes before this read, so the click must have written the row by the time
            // it returns. The row ties the profile (theId) to the group (theItemId).
            Assert.Equal("A3", Scalar($"SELECT raf FROM subitemcustom WHERE theId = '{id}' AND theItemId = '{group.Id}'"));

            // The row's searcher finds the profile by its name.
            var search = (TextBox)typeof(QCCustomControl).GetField("txt_ItemString", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(custom);
            var chosen = (Label)typeof(QCCustomControl).GetField("lbl_itemid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(custom);
            // The box is cleared first so that the next assignment is a change. Setting Text to
            // its current value raises no TextChanged.
            search.Text = "";
            // A prefix of the profile's name is typed.
            search.Text = "زاوي";
            var rows = (Panel)typeof(QCCustomControl).GetField("P2", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(custom);
            // The searcher's results are the one visible ListBox in P2; Single fails when none or
            // several are visible.
            ListBox found = rows.Controls.OfType<ListBox>().Single(list => list.Visible);
            // OnMouseClick is protected, so reflection raises a left click on the list, which
            // chooses its current entry.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(found, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            // The chosen profile's id lands in lbl_itemid.
            Assert.Equal(id, chosen.Text);
        }

        // Serials typed in a line's Serials panel (its menu) are kept with the buy invoice, shown when it is
        // reopened, offered on a sale and, once sold there, kept with the sale and no longer offered.
        [Fact]
        public void SerialsTypedOnABuyInvoiceAreKeptThenOfferedAndSoldOnASale()
        {
            // An item type with serials on; item 104 is of that type.
            Assert.True(new ItemsTypes24 { ItemTypeId = "s_serial", ItemTypeString = "سيريال", Serial = Enums.Serial.Serial }.insert());
            Assert.True(new Items { ItemId = "104", ItemString = "هاتف", ItemType = "s_serial" }.insert());
            Assert.True(new ItemUnitEquivalent { theItemId = "104", ItemUnit = "حبة", Quantity = 1, Barcode = "104" }.insert());
            Orders24 form = program.Open("InvoicesBuy2024");
            form.txt_AccountString.Text = "مورد";
            form.lbl_AccId.Text = program.Supplier;
            Itqan2024Program.FillLine(form, 0, "104", "1", "100");
            // A panel is built for the first line and shown.
            var panel = new SerialPanel(form.ItemVScroll.MyControl[0]);
            panel.Show();
            // btn_txtStr lets the serials be typed as text, one per line.
            Screens.Click(panel.btn_txtStr);
            panel.txt_SerialsLines.Text = "SN1" + Environment.NewLine + "SN2";
            // The first save takes the typed lines into the grid: two lines give two rows.
            Screens.Click(panel.btn_Save);
            DataGridView rows = Serials(panel);
            Itqan2024Program.Pump(() => rows.Rows.Count == 2);
            // The second save takes the grid back to the line. The line's quantity then follows
            // the count of serials, 2, not the 1 typed.
            Screens.Click(panel.btn_Save);
            Assert.Equal("2", form.ItemVScroll.MyControl[0].txt_Quantity.Text);
            Screens.Click(form.btn_Save);
            Itqan2024Program.Pump(() => form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit);
            long bought = form.invoice.InvoiceId;
            // Both serials are kept against the first detail line (InvoiceDetId 1), with status
            // Buy.
            Assert.Equal(2L, Convert.ToInt64(Scalar($"SELECT COUNT(*) FROM itemserials WHERE InvoiceId = {bought} AND InvoiceDetId = 1 AND ItemId = '104' AND Status = 'Buy' AND SerialString IN ('SN1', 'SN2')")));

            // Reopened by id, the bought invoice gives its lines back.
            form = program.Open("InvoicesBuy2024|" + bought + "|");
            rows = Serials(new SerialPanel(form.ItemVScroll.MyControl[0]));
            // Column 1 holds the serial. The values are sorted before comparing, so the grid's own
            // order does not matter.
            Assert.Equal(new[] { "SN1", "SN2" }, rows.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).OrderBy(v => v));

            form = program.Open("InvoicesSell2024");
            form.txt_AccountString.Text = "زبون";
            form.lbl_AccId.Text = program.Customer;
            Itqan2024Program.FillLine(form, 0, "104", "1", "150");
            panel = new SerialPanel(form.ItemVScroll.MyControl[0]);
            panel.Show();
            rows = Serials(panel);
            Itqan2024Program.Pump(() => rows.Rows.Count == 2);
            // Column 0 is the choice box, and only SN1 is ticked.
            rows.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == "SN1").Cells[0].Value = true;
            Screens.Click(panel.btn_Save);
            Screens.Click(form.btn_Save);
            Itqan2024Program.Pump(() => form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit);
            long sold = form.invoice.InvoiceId;
            // The sale keeps SN1 with status Sell.
            Assert.Equal("SN1", Scalar($"SELECT SerialString FROM itemserials WHERE InvoiceId = {sold} AND ItemId = '104' AND Status = 'Sell'"));
            // The bought serial's UsedInvoice now points at the sale.
            Assert.Equal(sold, Convert.ToInt64(Scalar($"SELECT UsedInvoice FROM itemserials WHERE InvoiceId = {bought} AND SerialString = 'SN1'")));

            form = program.Open("InvoicesSell2024");
            Itqan2024Program.FillLine(form, 0, "104", "1", "150");
            rows = Serials(new SerialPanel(form.ItemVScroll.MyControl[0]));
            // Waits at most 3 seconds for at least one offered row.
            Itqan2024Program.Pump(() => rows.Rows.Count > 0, 3);
            // Only SN2 is still offered.
            Assert.Equal("SN2", rows.Rows.Cast<DataGridViewRow>().Single().Cells[1].Value);
        }

        /// <summary>
        /// dgv is the panel's private grid, read by reflection.
        /// </summary>
        static DataGridView Serials(SerialPanel panel) =>
            (DataGridView)typeof(SerialPanel).GetField("dgv", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);

        // The line number's menu shows the item's quantities (ItemQuantities): its name and what the store holds.
        [Fact]
        public void TheLineMenuShowsTheQuantitiesOfItsItem()
        {
            string item = CoreDatabase.NewItem("105", "صنف كميات");
            Assert.True(new ItemUnitEquivalent { theItemId = item, ItemUnit = "حبة", Quantity = 1, Barcode = item }.insert());
            // Buys 7 at 2, so the store holds 7 of the item.
            CoreDatabase.Invoice("Buy", program.Supplier, (item, 7, 2));
            Orders24 form = program.Open("InvoicesSell2024");
            Itqan2024Program.FillLine(form, 0, item, "1", "5");
            ItemQuantity shown = null;
            string name = "", store = "";
            // The timer finds the ItemQuantity form once it appears. It ticks inside that form's
            // loop, reads it and dismisses it.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Until the form has appeared, each tick returns without stopping the timer.
                if ((shown = Application.OpenForms.OfType<ItemQuantity>().FirstOrDefault()) == null) return;
                timer.Stop();
                name = shown.txt_ItemName.Text;
                // txt_CurrentStoreSelected is private, so reflection reads it.
                store = ((TextBox)typeof(ItemQuantity).GetField("txt_CurrentStoreSelected", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shown)).Text;
                // Back: a click anywhere on the panel.
                Screens.Click(shown.Controls[0]);
            };
            timer.Start();
            // The first entry of the line number's context menu opens the quantities form. The
            // asserts read what the tick captured, so they hold only if this call returns after
            // the form has been shown and dismissed.
            form.ItemVScroll.MyControl[0].L_Number.ContextMenuStrip.Items[0].PerformClick();
            Assert.NotNull(shown);
            Assert.Contains("صنف كميات", name);
            // 7 comes from the purchase above.
            Assert.Equal("7", store);
            // The click on the panel has hidden the form.
            Assert.False(shown.Visible);
        }

        // Closing a sale links its cost (bought at 3 on a closed buy invoice) and its voucher carries it:
        // the store gives it and the cost of goods takes it.
        [Fact]
        public void AClosedSaleHasTheCostItLinkedInItsVoucher()
        {
            string item = CoreDatabase.NewItem("106", "صنف مغلق"), taxAccount = CoreDatabase.NewAccount("0", "ضريبة الإغلاق");
            Assert.True(new ItemUnitEquivalent { theItemId = item, ItemUnit = "حبة", Quantity = 1, Barcode = item }.insert());
            Assert.True(new Taxes { TaxString = "VAT10C", TaxType = Taxes.Type.accTaxesExclusive, TaxValue = "10%", AccountId = taxAccount }.insert());
            Orders24 form = null;
            // Buys 4 at 3, then sells 4 at 5, each saved and closed. After the loop, form is the
            // sale.
            foreach (var (name, account, price) in new[] { ("InvoicesBuy2024", program.Supplier, "3"), ("InvoicesSell2024", program.Customer, "5") })
            {
                form = program.Open(name);
                form.lbl_AccId.Text = account;
                Itqan2024Program.FillLine(form, 0, item, "4", price);
                // The sale carries a tax, which its voucher keeps once closed.
                if (price == "5") form.cmb_TaxType.SelectedIndex = form.cmb_TaxType.FindStringExact("VAT10C");
                SavedAndClosed(form);
            }
            long id = form.invoice.InvoiceId;
            // Lines of type '2' credit the cost, 4 × 3 = 12.
            Assert.Equal(12.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyNeg) FROM moneydet WHERE theInvoiceId = {id} AND MoneyDetType = '2'")));
            // Lines of type '4' debit the same 12.
            Assert.Equal(12.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {id} AND MoneyDetType = '4'")));
            // 4 × 5 = 20 plus 10% tax of 2 gives 22 owed by the customer.
            Assert.Equal(22.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {id} AND theAccountId = '{program.Customer}'")));
            // The tax account is credited the 2.
            Assert.Equal(2.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyNeg) FROM moneydet WHERE theInvoiceId = {id} AND theAccountId = '{taxAccount}'")));
            Assert.Equal(0.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos - MoneyNeg) FROM moneydet WHERE theInvoiceId = {id}")));
        }

        [Fact]
        public void AnItemCostsTheAverageOfItsPurchaseInvoices()
        {
            // Option 2024-Item-Cost "A": a buy invoice sets its items' cost to their average.
            string item = CoreDatabase.NewItem("103", "صنف ثالث");
            Assert.True(new ItemUnitEquivalent { theItemId = item, ItemUnit = "حبة", Quantity = 1, Barcode = item }.insert());
            // Two purchases: 10 at 4 and 30 at 8.
            foreach (var (quantity, price) in new[] { ("10", "4"), ("30", "8") })
            {
                Orders24 form = program.Open("InvoicesBuy2024");
                form.txt_AccountString.Text = "مورد";
                form.lbl_AccId.Text = program.Supplier;
                Itqan2024Program.FillLine(form, 0, item, quantity, price);
                Screens.Click(form.btn_Save);
                Itqan2024Program.Pump(() => form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit);
                Assert.NotEqual(0, form.invoice.InvoiceId);
            }
            // The cost is (10 × 4 + 30 × 8) ÷ 40 = 280 ÷ 40 = 7. It is weighted by quantity, not
            // the plain mean of the prices, which would be 6.
            Assert.Equal(7.0, double.Parse(Items.retreiveItemCost24(item)));
        }

        // A price bought by a unit of several pieces (a carton of 12 at 60) goes to the price list (option PriceToPriceList)
        // as that unit's price: the line keeps 5 a piece, the carton's row takes 60.
        [Fact]
        public void APriceBoughtByTheCartonGoesToThePriceListAsTheCartons()
        {
            string item = CoreDatabase.NewItem("113", "صنف بالكرتونة");
            Assert.True(new ItemUnitEquivalent { theItemId = item, ItemUnit = "حبة", Quantity = 1, Barcode = "880113", OrderNum = 1 }.insert());
            Assert.True(new ItemUnitEquivalent { theItemId = item, ItemUnit = "كرتونة", Quantity = 12, Barcode = "880114", OrderNum = 2 }.insert());
            Orders24 form = program.Open("InvoicesBuy2024");
            form.txt_AccountString.Text = "مورد";
            form.lbl_AccId.Text = program.Supplier;
            // 1 is bought at 60; the unit is switched to the carton right after.
            Itqan2024Program.FillLine(form, 0, item, "1", "60");
            ItemControl row = form.ItemVScroll.MyControl[0];
            row.cmb_Unit.SelectedIndex = row.cmb_Unit.FindStringExact("كرتونة");
            Screens.Click(form.btn_Save);
            Itqan2024Program.Pump(() => form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit);
            long id = form.invoice.InvoiceId;
            // The detail line keeps the piece price: 60 ÷ 12 = 5.
            Assert.Equal(5.0, Convert.ToDouble(Scalar($"SELECT Price FROM invoicesdet WHERE theInvoiceId = {id}")));
            // UpdateLastPrice is called directly and waited on.
            SaveShared.UpdateLastPrice(form).Wait();
            // The carton's row in itemsprices takes the 60.
            Assert.Equal(60.0, Convert.ToDouble(Scalar($"SELECT BuyPrice FROM itemsprices WHERE ItemId = '{item}' AND itemunit = 'كرتونة'")));
        }

        // The units are required (option Items-Unit-Equivalent, which the 2024 screens turn on): an item without
        // any is not saved, and the message that tells why stays readable once the bar "try again" is gone.
        [Fact]
        public void AnItemWithoutUnitsIsNotSavedAndTheMessageTellsWhy()
        {
            // Item 109 gets no ItemUnitEquivalent row at all.
            string item = CoreDatabase.NewItem("109", "صنف بلا وحدات");
            Orders24 form = program.Open("InvoicesSell2024");
            form.txt_AccountString.Text = "زبون";
            form.lbl_AccId.Text = program.Customer;
            Itqan2024Program.FillLine(form, 0, item, "1", "5");
            Screens.Click(form.btn_Save);
            // A condition that never holds only pumps messages for 4 seconds, giving the save time
            // to fail.
            Itqan2024Program.Pump(() => false, 4);
            // The screen is still in Add mode, so nothing was saved.
            Assert.Equal(SelveLor.Itqan2024.Global24.ProcessType.Add, form.ProcessType);
            // The message is looked for among the direct children of PP.
            Assert.Contains(form.PP.Controls.OfType<Label>(), l => l.Text == "خلل بالوحدات المكافئة");
        }

        // An invoice exported to a file (Serializer.ExportAsk) is read back by the import, while a file that holds
        // another type than those the export writes (here a line holding a FileInfo) is refused: the import gives null.
        [Fact]
        public void AnExportedInvoiceIsImportedAndAFileOfAnotherTypeIsNot()
        {
            Orders24 form = program.Open("InvoicesSell2024");
            form.txt_AccountString.Text = "زبون";
            form.lbl_AccId.Text = program.Customer;
            Itqan2024Program.FillLine(form, 0, program.Item1, "2", "5");
            Screens.Click(form.btn_Save);
            Itqan2024Program.Pump(() => form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit);
            // The file is written inside the temp working folder.
            string file = Path.Combine(Environment.CurrentDirectory, "Sell.Invoice");
            // The export and the import both run through AdminProgram.ChoosingFile with the same
            // path, so the import reads what the export wrote.
            AdminProgram.ChoosingFile(file, () => SelveLor.Itqan2024.Helper24.Helpers.Serializer.ExportAsk(form).Wait());
            System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> lines = null;
            AdminProgram.ChoosingFile(file, () => lines = SelveLor.Itqan2024.Helper24.Helpers.Serializer.ImportAsk().Result);
            Assert.NotNull(lines);
            // Each imported line is a dictionary keyed by control names; the name of the item id
            // label keys the item.
            Assert.Equal(program.Item1, lines[0][form.ItemVScroll.MyControl[0].lbl_ItemId.Name]);
            // The "order" entry holds an Orders whose detail list carries the same item.
            Assert.Equal(program.Item1, ((SelveLor.Classes.Orders)lines[0]["order"]).OrderDetailList[0].theItemId);

            string other = Path.Combine(Environment.CurrentDirectory, "Other.Invoice");
            // This file is written with BinaryFormatter in the same list-of-dictionaries shape,
            // but one value is a FileInfo.
            using (var stream = File.Create(other))
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>
                    { new System.Collections.Generic.Dictionary<string, object> { { "lbl_ItemId", new FileInfo(file) } } });
            AdminProgram.ChoosingFile(other, () => lines = SelveLor.Itqan2024.Helper24.Helpers.Serializer.ImportAsk().Result);
            // The import gives null for it.
            Assert.Null(lines);
        }

        /// <summary>
        /// Searches depth first: a child is checked, then its descendants, before its next sibling.
        /// Returns the first T found, or null when there is none.
        /// </summary>
        static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found) return found;
                T inner = Find<T>(child);
                if (inner != null) return inner;
            }
            return null;
        }

        // A shoe sold as a set (its item's sizes 40 and 41 with 2 and 1 pairs, "2,1"): 3 sets at 5 a pair are 9 pairs,
        // 45, on the line and in the total, as the saved lines hold them (6 and 3 pairs).
        [Fact]
        public void ASetOfSizesIsTotalledByItsPairs()
        {
            Assert.True(new ItemsTypes24 { ItemTypeId = "s_shoes", ItemTypeString = "أحذية", Size = Enums.Size.Size }.insert());
            // prop1 holds the sizes, then the pairs of each size in one set, the two parts
            // separated by the bar.
            Assert.True(new Items { ItemId = "108", ItemString = "حذاء", ItemType = "s_shoes", prop1 = "40,41|2,1" }.insert());
            Assert.True(new ItemUnitEquivalent { theItemId = "108", ItemUnit = "حبة", Quantity = 1, Barcode = "108" }.insert());
            Orders24 form = program.Open("InvoicesSell2024");
            form.txt_AccountString.Text = "زبون";
            form.lbl_AccId.Text = program.Customer;
            // 3 sets at 5 a pair.
            Itqan2024Program.FillLine(form, 0, "108", "3", "5");
            ItemControl row = form.ItemVScroll.MyControl[0];
            // The line shows the set choice, by its language word.
            Assert.Equal(Functions.getLangStr("ShoesSet"), row.cmb_ShoesType.Text);
            Assert.Equal("2,1", row.txt_Size.Text);
            // 3 × (2 + 1) = 9 pairs, and 9 × 5 = 45.
            Itqan2024Program.Pump(() => form.txt_TAmount.Text == "45", 5);
            Assert.Equal("45", row.txt_TotPrice.Text);
            Assert.Equal("45", form.txt_TAmount.Text);

            Screens.Click(form.btn_Save);
            Itqan2024Program.Pump(() => form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit);
            long id = form.invoice.InvoiceId;
            // There is one detail row per size: 3 × 2 = 6 of size 40 and 3 × 1 = 3 of size 41.
            // Both are negative for a sale, in the text form the query gives.
            Assert.Equal("40|-6.000000,41|-3.000000", Scalar($"SELECT GROUP_CONCAT(CONCAT(Size, '|', Quantity) ORDER BY Size) FROM invoicesdet WHERE theInvoiceId = {id}"));
            Assert.Equal(45.0, Convert.ToDouble(Scalar($"SELECT SUM(MoneyPos) FROM moneydet WHERE theInvoiceId = {id} AND theAccountId = '{program.Customer}'")));
        }

        // The serials typed on an order's line of a dated serial item, as the order's lines give them
        // (GetItemControl.getOrdersDets with the order's serial lists), carry the line's date as their end date.
        [Fact]
        public void TheSerialsOfADatedItemOnAnOrderCarryItsDate()
        {
            // An item type with both serials and dates on.
            Assert.True(new ItemsTypes24 { ItemTypeId = "s_serialdate", ItemTypeString = "سيريال بتاريخ", Serial = Enums.Serial.Serial, IDate = Enums.IDate.Date }.insert());
            Assert.True(new Items { ItemId = "112", ItemString = "جهاز بتاريخ", ItemType = "s_serialdate" }.insert());
            Assert.True(new ItemUnitEquivalent { theItemId = "112", ItemUnit = "حبة", Quantity = 1, Barcode = "112" }.insert());
            // A purchase order.
            Orders24 form = program.Open("OrdersBuy2024");
            form.txt_AccountString.Text = "مورد";
            form.lbl_AccId.Text = program.Supplier;
            Itqan2024Program.FillLine(form, 0, "112", "1", "100");
            ItemControl row = form.ItemVScroll.MyControl[0];
            // The line's date, which the serial is to carry as its end date.
            row.txt_Date.Value = new DateTime(2031, 5, 6);
            var panel = new SerialPanel(row);
            panel.Show();
            Screens.Click(panel.btn_txtStr);
            panel.txt_SerialsLines.Text = "SD1";
            Screens.Click(panel.btn_Save);
            DataGridView rows = Serials(panel);
            Itqan2024Program.Pump(() => rows.Rows.Count == 1);
            Screens.Click(panel.btn_Save);
            // After the panel's second save, the line shows its serial.
            Assert.Equal("SD1", row.txt_Serial.Text);

            // getOrdersDets fills these dictionaries keyed by line number, so the first line is 1.
            var serials = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<OrderItemSerial>>();
            // Only the first serial dictionary is read afterwards.
            var lines = SelveLor.Itqan2024.Scroller.GetItemControl.getOrdersDets(form.ItemVScroll, null, null, null, serials,
                new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<OrderItemSerial>>());
            // getOrdersDets returns a task. Pumping lets it finish on the UI thread rather than
            // blocking that thread on it.
            Itqan2024Program.Pump(() => lines.IsCompleted);
            Assert.Equal("SD1", serials[1].Single().SerialString);
            // Only the date part is compared.
            Assert.Equal(new DateTime(2031, 5, 6), serials[1].Single().EndDate.Date);
        }

        // A sale of a line of priced profiles (GetItemControl.getOrdersDets weighs them: 2 bars of 3 m of 0.5 kg a metre
        // at 10 are 3 kg at 10) takes them out of the stock, as every sale's line does: -3.
        [Fact]
        public void ASaleOfPricedProfilesTakesTheirWeightOutOfTheStock()
        {
            // An item type whose subitems are aluminium profiles.
            Assert.True(new ItemsTypes24 { ItemTypeId = "s_alum", ItemTypeString = "ألمنيوم", SubItem = Enums.SubItem.Aluminium }.insert());
            Assert.True(new Items { ItemId = "114", ItemString = "ألمنيوم مسعر", ItemType = "s_alum" }.insert());
            // The item's unit is the kilogram.
            Assert.True(new ItemUnitEquivalent { theItemId = "114", ItemUnit = "كغ", Quantity = 1, Barcode = "114" }.insert());
            // A profile weighing 0.5 kg a metre.
            var profile = new SelveLor.Classes.SubItem { Id = "P114", weight = 0.5 };
            Assert.True(profile.insert());
            Orders24 form = program.Open("InvoicesSell2024");
            form.lbl_AccId.Text = program.Customer;
            Itqan2024Program.FillLine(form, 0, "114", "1", "10");
            // 2 bars of 3 m at 10 are added to the line's profile list.
            form.ItemVScroll.MyControl[0].odetAlm.Add(new OrdersDetProfiles { SubItemId = profile.Id, theItemId = "114", Quantity = 2, Height = 3, Price = 10 });
            // getOrdersDets is called with the scroller alone.
            var lines = SelveLor.Itqan2024.Scroller.GetItemControl.getOrdersDets(form.ItemVScroll);
            Itqan2024Program.Pump(() => lines.IsCompleted);
            // 2 × 3 × 0.5 = 3 kg, stored as −3 for a sale.
            Assert.Equal(-3.0, lines.Result[0].Quantity);
            // The price stays 10 a kilogram.
            Assert.Equal(10.0, lines.Result[0].Price);
        }

        // A voucher that cannot be built again for a saved invoice (its total does not read, MoneyHelper.PutMoneyData)
        // is told as a failure, so closing does not write the voucher whose lines were cleared over the saved one.
        [Fact]
        public void ASavedInvoicesVoucherThatCannotBeBuiltIsNotTakenAsBuilt()
        {
            Orders24 form = program.Open("InvoicesSell2024");
            form.lbl_AccId.Text = program.Customer;
            Itqan2024Program.FillLine(form, 0, program.Item1, "2", "5");
            Screens.Click(form.btn_Save);
            Itqan2024Program.Pump(() => form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Edit);
            // The total is cleared after the save, so it no longer reads.
            form.txt_TAmount.Text = "";
            // PutMoneyData then returns false for the saved invoice.
            Assert.False(SelveLor.Itqan2024.Helper24.Helpers.MoneyHelper.PutMoneyData(form).Result);
        }
    }
}
