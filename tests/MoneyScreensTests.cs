/*
 * These xUnit tests drive the money screens as a user would, through the main window. Each test
 * first seeds what it needs: accounts, entries, cheques, currencies or resources, made through
 * CoreDatabase, the model classes or raw SQL via TestDb. It then opens a screen by name with
 * Screens.Open, fills named controls and clicks named buttons. Results are checked through the
 * message label, grid columns, report data sources, Accounts.TotalMoney balances and SQL read back
 * from MoneyDatabase.Name. All tests in the "SelveLor money" collection share one database, so
 * each creates freshly named accounts and reads back its own ids instead of expecting empty
 * tables.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using Xunit;

namespace Enterprise.Tests
{
    // The money screens written for the port (journal lists, cheques, currency, insurance,
    // maintenance, rent, incomes and outcomes...), opened from the main window as a user opens them.
    [Collection("SelveLor money")]
    public class MoneyScreensTests : IDisposable
    {
        /// <summary>
        /// The constructor takes the collection's MoneyDatabase fixture but does not keep it.
        /// Taking it as a parameter is what makes xUnit build the fixture before any test of this
        /// class runs.
        /// </summary>
        public MoneyScreensTests(MoneyDatabase db) { }

        /// <summary>
        /// xUnit makes a new instance for each test and calls Dispose after it. Closing the main
        /// window here means the next test opens its screens afresh rather than finding this test's
        /// screens still open.
        /// </summary>
        public void Dispose() => Screens.CloseMainWindow();

        /// <summary>
        /// Returns the first value of the query as a long. Tests use it for COUNT(*) checks and for
        /// MAX(...) ids, which they read right after saving.
        /// </summary>
        static long Scalar(string sql) => Convert.ToInt64(TestDb.Scalar(MoneyDatabase.Name, sql));

        /// <summary>
        /// Returns the first value as text. Many assertions pack several columns into one string
        /// with CONCAT or GROUP_CONCAT, so the database's own number formatting is compared as
        /// well: 3.5 must come back as "3.5" and 500 as "500".
        /// </summary>
        static string Text(string sql) => Convert.ToString(TestDb.Scalar(MoneyDatabase.Name, sql));

        /// <summary>
        /// Screens report refusals by setting the text of the label lbl_Message. Tests compare that
        /// text after a click rather than waiting for a dialog.
        /// </summary>
        static Label MessageOf(Control screen) => Screens.Find<Label>(screen, "lbl_Message");

        /// <summary>
        /// Reads every row of the screen's grid "dgv", in the order the grid holds them, as
        /// strings. Convert.ToString turns a null or DBNull cell into "". Callers sort the result
        /// when the row order is not what they assert.
        /// </summary>
        static string[] Column(Control screen, string column) =>
            Screens.Find<DataGridView>(screen, "dgv").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();

        /// <summary>
        /// Saves a balanced entry of the given type and returns it. The note goes into both
        /// MoneyString and MoneyNotes1 so that the list's search and the opened card can each find
        /// it. Tests read MoneyId from the returned object, which is set by Insert.
        /// </summary>
        static Money Entry(string type, string note, params MoneyDet[] lines)
        {
            var money = new Money { MoneyType = type, MoneyString = note, MoneyNotes1 = note, MoneyDate = DateTime.Now };
            money.MoneyDetailList.AddRange(lines);
            Assert.True(money.Insert());
            return money;
        }

        // The journal entries' list shows the two saved entries with their values, finds one by a
        // word of its note with the total of what it found, and opens it on a double click.
        [Fact]
        public void JournalListShowsTheEntriesFindsOneByItsNoteAndOpensIt()
        {
            // The expense account is created under parent "5". Each of the next two entries
            // balances: 70 (then 30) is debited to the expense and the same amount credited to box
            // 1001.
            string expense = CoreDatabase.NewAccount("5", "مصروف قائمة القيود");
            long first = Entry("ByHand", "قيد الإيجار الأول", CoreDatabase.Line(expense, 70, 0), CoreDatabase.Line("1001", 0, 70)).MoneyId;
            long second = Entry("ByHand", "قيد الكهرباء", CoreDatabase.Line(expense, 30, 0), CoreDatabase.Line("1001", 0, 30)).MoneyId;

            // The list screen of hand-made entries. Because other tests' entries share the
            // database, the checks below look only for these two ids, never for a count.
            Control list = Screens.Open("MoneyByHandIn");
            // The grid is read only after this call; the column checks below depend on the list
            // already being filled.
            Screens.Pump();
            var ids = Column(list, "#");
            Assert.Contains(first.ToString(), ids);
            Assert.Contains(second.ToString(), ids);
            // Each listed id is looked up in the database. A single entry of another type in the
            // list, such as a receipt or a conversion, fails the test.
            Assert.DoesNotContain(ids, id => Text($"SELECT MoneyType FROM money WHERE MoneyId = {id}") != "ByHand");

            // The search word appears only in the first entry's note. After Show, Single throws if
            // the filter leaves no row, or more than one.
            Screens.Find<TextBox>(list, "txt_Search").Text = "الإيجار";
            Screens.Click(Screens.Find<Control>(list, "btn_Show"));
            Screens.Pump();
            var row = Screens.Find<DataGridView>(list, "dgv").Rows.Cast<DataGridViewRow>().Single();
            Assert.Equal(first.ToString(), row.Cells["#"].Value.ToString());
            // The row's value is the entry's debit side, 70. The total label then sums what the
            // search found and is formatted with one decimal, giving "70.0".
            Assert.Equal(70.0, Convert.ToDouble(row.Cells["Value"].Value));
            Assert.Equal("المجموع: 70.0", Screens.Find<Label>(list, "lbl_Total").Text);

            // The double click opens the entry's card as the current screen. Its txt_MoneyString
            // holds the note given to Entry.
            Screens.DoubleClick(row);
            Assert.Equal("قيد الإيجار الأول", Screens.Find<TextBox>(Screens.Current(), "txt_MoneyString").Text);
        }

        // The list of every entry shows a receipt and a journal entry, and with an account those of that account.
        [Fact]
        public void AllEntriesListShowsEveryKindAndTheAccountsOnes()
        {
            // A receipt voucher credits the customer 15 against box 1001. A hand entry then moves
            // 5 the other way, so the two rows are of different types.
            string customer = CoreDatabase.NewAccount("1", "زبون كل القيود");
            long receipt = CoreDatabase.Voucher(DateTime.Now, CoreDatabase.Line(customer, 0, 15), CoreDatabase.Line("1001", 15, 0)).MoneyId;
            long entry = Entry("ByHand", "قيد كل القيود", CoreDatabase.Line("1001", 5, 0), CoreDatabase.Line(customer, 0, 5)).MoneyId;

            // The list opened without a suffix shows entries of every kind, so the ByHand entry
            // must appear in it.
            Assert.Contains(entry.ToString(), Column(Screens.Open("MoneyByHandAll"), "#"));
            // Appending the account id to the screen name opens the same list limited to that
            // account.
            var ids = Column(Screens.Open("MoneyByHandAll" + customer), "#");
            Assert.Contains(receipt.ToString(), ids);
            // Each id in the limited list must have at least one moneydet line on the customer's
            // account; an id with none fails the test.
            Assert.DoesNotContain(ids, id => Scalar($"SELECT COUNT(*) FROM moneydet WHERE MoneyId = {id} AND theAccountId = '{customer}'") == 0);
        }

        // A receipt of cheques from the customer into the box, as the receipt voucher saves them:
        // the customer's and the box's lines carry the cheques (Checks), each cheque a row of its own.
        static Money ReceiptOfCheques(string customer, string box, params (string number, double value, DateTime due)[] cheques)
        {
            // The cheques' sum is the amount of both lines: with cheques of 100 and 50, the
            // customer's line carries MoneyNeg 150 and the box's line MoneyPos 150. Both lines are
            // marked Checks = 1 and of type "Checks", so the cheque rows below belong to them.
            var money = new Money { MoneyType = "MoneyIn", MoneyString = "سند قبض", MoneyDate = DateTime.Now };
            double total = cheques.Sum(c => c.value);
            money.MoneyDetailList.Add(new MoneyDet { theAccountId = customer, MoneyNeg = total, MoneyDetType = "Checks", MoneyDetString = "", Checks = 1 });
            money.MoneyDetailList.Add(new MoneyDet { theAccountId = box, MoneyPos = total, MoneyDetType = "Checks", MoneyDetString = "", Checks = 1 });
            foreach (var c in cheques)
                money.CheckDetailList.Add(new Check { ChID = c.number, CheckValue = c.value, CheckDate = c.due, Status = "In", CheckString = "صاحب " + c.number, CheckNote = "", CheckBack = "", BranchBank = "", Returned = "", AccountOwnerNo = "" });
            Assert.True(money.Insert());
            return money;
        }

        /// <summary>
        /// MAX picks the newest row with that cheque number, so a number left by an earlier run
        /// still resolves to this run's cheque. It is called right after the receipt, before a
        /// transfer can add further rows with the same number.
        /// </summary>
        static long CheckIdOf(string number) => Scalar($"SELECT MAX(CheckId) FROM checksdet WHERE ChId = '{number}'");

        // Ticks the row's box as a click does: the box is ticked in the grid's edit, which its screen ends.
        static void Tick(Control screen, string column, string value)
        {
            // Single throws unless exactly one row has the value in the given column. The "اختار"
            // cell must be a check box cell, or the cast to IDataGridViewEditingCell below fails.
            var dgv = Screens.Find<DataGridView>(screen, "dgv");
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[column].Value) == value).Cells["اختار"];
            // Editing must begin before the editing value can be set. The value stays in the edit
            // and is not written to the cell's Value; the screen's own action is what ends the
            // edit and reads the tick.
            dgv.BeginEdit(false);
            ((IDataGridViewEditingCell)dgv.CurrentCell).EditingCellFormattedValue = true;
        }

        // Two cheques held in the box are moved to the bank in one transfer: refused while none
        // is ticked or the two accounts are one; saved, the box's rows are closed, the bank holds
        // rows that follow them, and the cheque's movements show the receipt and the transfer.
        [Fact]
        public void ChequesAreMovedFromTheBoxToTheBank()
        {
            // One customer, one box holding the cheques and one bank. The box and the bank are
            // both created under parent "1".
            string customer = CoreDatabase.NewAccount("6", "زبون نقل الشيكات"), box = CoreDatabase.NewAccount("1", "صندوق شيكات النقل"), bank = CoreDatabase.NewAccount("1", "بنك النقل");
            // The two cheques, 100 due in ten days and 50 due in twenty, together put 150 on the
            // box.
            ReceiptOfCheques(customer, box, ("5101", 100, DateTime.Today.AddDays(10)), ("5102", 50, DateTime.Today.AddDays(20)));
            long first = CheckIdOf("5101"), second = CheckIdOf("5102");
            // Counts the existing transfers so the refused saves below can be checked by an
            // unchanged count rather than a message.
            long transfers = Scalar("SELECT COUNT(*) FROM money WHERE MoneyType = 'MoneyChckB'");

            Control screen = Screens.Open("ChecksOperations");
            // Setting the source label's text is enough to fill the grid with the box's held
            // cheques. They are sorted because the grid's order is not asserted.
            Screens.Find<Label>(screen, "lbl_From").Text = box;
            Assert.Equal(new[] { "5101", "5102" }, Column(screen, "CheckNumber").OrderBy(n => n));
            Screens.Find<Label>(screen, "lbl_To").Text = bank;
            Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            // Saving with nothing ticked is refused, and the message names the missing selection.
            Assert.Equal("اختر الشيكات", MessageOf(screen).Text);
            Tick(screen, "CheckNumber", "5101");
            Tick(screen, "CheckNumber", "5102");
            Screens.Find<Label>(screen, "lbl_To").Text = box;
            Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            Assert.Equal(transfers, Scalar("SELECT COUNT(*) FROM money WHERE MoneyType = 'MoneyChckB'"));

            Screens.Find<Label>(screen, "lbl_To").Text = bank;
            Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            // The newest transfer entry is the one just saved.
            long transfer = Scalar("SELECT MAX(MoneyId) FROM money WHERE MoneyType = 'MoneyChckB'");
            // The transfer debits the bank and credits the box by the full 100 + 50. The query
            // reads the bank's MoneyPos sum, 150, and the negated box MoneyNeg sum, giving -150.
            Assert.Equal($"150|-150", Text($"SELECT CONCAT(SUM(IF(theAccountId = '{bank}', MoneyPos, 0)), '|', -SUM(IF(theAccountId = '{box}', MoneyNeg, 0))) FROM moneydet WHERE MoneyId = {transfer}"));
            // The box's original cheque rows are closed (InClosed) and not deleted.
            Assert.Equal("InClosed,InClosed", Text($"SELECT GROUP_CONCAT(Status ORDER BY CheckId) FROM checksdet WHERE CheckId IN ({first}, {second})"));
            // The bank's new rows are stored under MoneyId transfer × 10 + 1, so transfer 57 gives
            // 571. Each row refers back (RefId) to the original CheckId, and the new rows are held
            // ("In") again.
            Assert.Equal($"{first}|In,{second}|In", Text($"SELECT GROUP_CONCAT(CONCAT(RefId, '|', Status) ORDER BY RefId) FROM checksdet WHERE MoneyId = {transfer * 10 + 1}"));
            // The box had 150 from the receipt and 150 went out, leaving 0. The bank now holds
            // 150.
            Assert.Equal(0, Accounts.TotalMoney(box));
            Assert.Equal(150, Accounts.TotalMoney(bank));

            // The movements screen opened with the original cheque's id lists the accounts it went
            // to. The expected array fixes the bank's name before the box's.
            Control movements = Screens.Open("ChecksMovements" + first);
            Assert.Equal(new[] { "بنك النقل", "صندوق شيكات النقل" }, Column(movements, "إلى حساب"));
        }

        // A cheque found by its number is returned (راجع) to the returned cheques' box: it shows
        // among the customer's returned cheques, and given back to its owner (only the tick box of
        // that list changes) it charges the customer again and leaves that list.
        [Fact]
        public void ReturnedChequeIsFoundReturnedAndGivenBackToItsOwner()
        {
            // A separate account takes the returned cheques, so its balance shows only what is
            // returned into it.
            string customer = CoreDatabase.NewAccount("6", "زبون الشيك الراجع"), box = CoreDatabase.NewAccount("1", "صندوق الراجع"), returnedBox = CoreDatabase.NewAccount("1", "شيكات راجعة");
            // Cheques of 80 and 40 leave the customer at -120.
            ReceiptOfCheques(customer, box, ("6201", 80, DateTime.Today.AddDays(5)), ("6202", 40, DateTime.Today.AddDays(5)));
            // The return screen reads the searched serial from this global when it opens, so it
            // must be set before Screens.Open.
            SelveLor.Welcome.Globals.GlobalVars.SrchSerial = "6201";

            Control search = Screens.Open("ChecksReturn");
            Assert.Equal(new[] { "6201" }, Column(search, "رقم الشيك"));
            // Moving with nothing ticked is refused with the same message as the transfer screen.
            Screens.Click(Screens.Find<Control>(search, "btn_Move"));
            Assert.Equal("اختر الشيكات", MessageOf(search).Text);
            Tick(search, "رقم الشيك", "6201");
            Screens.Find<Label>(search, "lbl_To").Text = returnedBox;
            Screens.Click(Screens.Find<Control>(search, "btn_Move"));
            // The return marks the still-held row (Status "In") with the returned flag rather than
            // changing its status.
            Assert.Equal("راجع", Text("SELECT Returned FROM checksdet WHERE ChId = '6201' AND Status = 'In'"));
            // Only the 80 cheque moved, so the returned cheques' box holds 80.
            Assert.Equal(80, Accounts.TotalMoney(returnedBox));

            // The "R" suffix plus the account opens the customer's returned cheques. Their total
            // is formatted with two decimals.
            Control returned = Screens.Open("ChecksNotCollectedR" + customer);
            Assert.Equal(new[] { "6201" }, Column(returned, "رقم الشيك"));
            Assert.Equal("80.00", Screens.Find<Label>(returned, "lbl_Total").Text);

            Control back = Screens.Open("ChecksBack");
            // The value column of the give-back list cannot be edited; only the tick column
            // changes.
            Assert.True(Screens.Find<DataGridView>(back, "dgv").Columns["القيمة"].ReadOnly);
            Tick(back, "رقم الشيك", "6201");
            // Giving the cheque back takes the 80 out of the returned box and charges it to the
            // customer again. -120 + 80 gives -40.
            Screens.Click(Screens.Find<Control>(back, "btn_Back2Owner"));
            Assert.Equal(0, Accounts.TotalMoney(returnedBox));
            Assert.Equal(-40, Accounts.TotalMoney(customer));
            // The list refreshes itself after the give-back, so the cheque no longer shows in it.
            Assert.DoesNotContain("6201", Column(back, "رقم الشيك"));
        }

        // The customer's cheques not yet collected are those still held and due from the date
        // chosen on: one due yesterday is left out; their ids are not shown.
        [Fact]
        public void NotCollectedChequesAreThoseDueFromTheDate()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون غير المحصلة"), box = CoreDatabase.NewAccount("1", "صندوق غير المحصلة");
            // 6301 is due in three days and 6302 was due yesterday; both are still held in the
            // box.
            ReceiptOfCheques(customer, box, ("6301", 70, DateTime.Today.AddDays(3)), ("6302", 30, DateTime.Today.AddDays(-1)));
            // The "N" suffix plus the account opens the not-collected list from today's date. Only
            // 6301 qualifies, so the total is 70.00.
            Control screen = Screens.Open("ChecksNotCollectedN" + customer);
            Assert.Equal(new[] { "6301" }, Column(screen, "رقم الشيك"));
            Assert.False(Screens.Find<DataGridView>(screen, "dgv").Columns["CheckId"].Visible);
            Assert.Equal("70.00", Screens.Find<Label>(screen, "lbl_Total").Text);
        }

        // A cheque found by its serial keeps its bank, note and back; an unknown serial is told.
        [Fact]
        public void ChequeDetailsAreKept()
        {
            ReceiptOfCheques(CoreDatabase.NewAccount("6", "زبون تفاصيل الشيك"), CoreDatabase.NewAccount("1", "صندوق التفاصيل"), ("6401", 90, DateTime.Today));
            // The cheque's bank is chosen from the banks table, so a bank row is inserted first.
            // Its id is read back as the newest BankId.
            using (var con = TestDb.Open(MoneyDatabase.Name))
                TestDb.Exec(con, "INSERT INTO banks (BankString) VALUES ('بنك التفاصيل')");
            long bank = Scalar("SELECT MAX(BankId) FROM banks"), id = CheckIdOf("6401");

            Control screen = Screens.Open("CheckMoreDetail");
            var serial = Screens.Find<TextBox>(screen, "txt_CheckId");
            // OnKeyDown is protected on Control, so it is reached by reflection. Calling it on the
            // text box raises its KeyDown handlers as pressing Enter would.
            var enter = typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // This serial is taken to belong to no cheque, which should bring the not-found
            // message.
            serial.Text = "987654";
            enter.Invoke(serial, new object[] { new KeyEventArgs(Keys.Enter) });
            Assert.Equal("الشيك غير موجود", MessageOf(screen).Text);
            // The screen looks cheques up by CheckId, the row id, not by the printed number 6401.
            serial.Text = id.ToString();
            enter.Invoke(serial, new object[] { new KeyEventArgs(Keys.Enter) });
            Assert.Equal("صاحب 6401", Screens.Find<TextBox>(screen, "txt_Owner").Text);
            // SelectedValue is set to the long id, so the combo's values must be bank ids.
            Screens.Find<ComboBox>(screen, "cmb_Bank").SelectedValue = bank;
            Screens.Find<TextBox>(screen, "txt_Note").Text = "يودع الأحد";
            Screens.Find<TextBox>(screen, "txt_Back").Text = "مجير للأمر";
            Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            // The bank id, note and back are saved on the cheque's row, packed into one string for
            // the comparison.
            Assert.Equal($"{bank}|يودع الأحد|مجير للأمر", Text($"SELECT CONCAT(BankId, '|', CheckNote, '|', CheckBack) FROM checksdet WHERE CheckId = {id}"));

            // Opened with the cheque, from its movements, it shows the bank, and a save keeps it.
            Screens.Click(Screens.Find<Control>(Screens.Open("ChecksMovements" + id), "btn_Details"));
            Control details = Screens.Current();
            // The saved bank is selected when the screen opens. Saving again without any change
            // keeps BankId rather than clearing it.
            Assert.Equal(bank, Convert.ToInt64(Screens.Find<ComboBox>(details, "cmb_Bank").SelectedValue));
            Screens.Click(Screens.Find<Control>(details, "btn_Save"));
            Assert.Equal(bank, Scalar($"SELECT BankId FROM checksdet WHERE CheckId = {id}"));
        }

        // A cheque endorsed to a supplier in a payment voucher shows among the endorsed cheques.
        [Fact]
        public void EndorsedChequesShowTheSupplier()
        {
            string box = CoreDatabase.NewAccount("1", "صندوق المجيرة"), supplier = CoreDatabase.NewAccount("7", "مورد المجيرة");
            ReceiptOfCheques(CoreDatabase.NewAccount("6", "زبون المجيرة"), box, ("6501", 60, DateTime.Today.AddDays(7)));
            // The held cheque is loaded as an object and reused in the payment, with IsCheckIn set
            // before the save.
            Check cheque = Check.GetCheckByCheckId(CheckIdOf("6501"));
            cheque.IsCheckIn = true;
            // The payment credits the box 60 and debits the supplier 60. Both lines are marked
            // Checks = 2, with the loaded cheque attached.
            var payment = new Money { MoneyType = "MoneyOut", MoneyString = "سند صرف", MoneyDate = DateTime.Now };
            payment.MoneyDetailList.Add(new MoneyDet { theAccountId = box, MoneyNeg = 60, MoneyDetType = "Checks", MoneyDetString = "", Checks = 2 });
            payment.MoneyDetailList.Add(new MoneyDet { theAccountId = supplier, MoneyPos = 60, MoneyDetType = "Checks", MoneyDetString = "", Checks = 2 });
            payment.CheckDetailList.Add(cheque);
            Assert.True(payment.Insert());

            // Endorsed cheques are filtered by the account label and shown by Show. The
            // destination column holds the supplier's name and the total is 60.00.
            Control screen = Screens.Open("OutChecks");
            Screens.Find<Label>(screen, "lbl_AccId").Text = supplier;
            Screens.Click(Screens.Find<Control>(screen, "btn_Show"));
            Assert.Equal(new[] { "مورد المجيرة" }, Column(screen, "إلى حساب"));
            Assert.Equal("60.00", Screens.Find<Label>(screen, "lbl_Total").Text);
        }

        // The payment voucher's cheques box (the box whose held cheques pay the supplier) shows
        // uncovered among its boxes; chosen, its held cheques are listed to be ticked.
        [Fact]
        public void PaymentVoucherShowsTheChequesBoxAndItsHeldCheques()
        {
            string box = CoreDatabase.NewAccount("1", "صندوق سند الصرف");
            ReceiptOfCheques(CoreDatabase.NewAccount("6", "زبون سند الصرف"), box, ("6701", 45, DateTime.Today.AddDays(4)));
            Control screen = Screens.Open("MoneyOut");
            // The panel of the cheques box on the payment voucher.
            Panel chequesBox = Screens.Find<Panel>(screen, "P_OutPersonal");
            Assert.True(chequesBox.Visible);
            // GetChildAtPoint returns the topmost visible child at a point. If it returns the
            // panel at its own centre, no sibling control covers the panel's middle.
            Assert.Same(chequesBox, chequesBox.Parent.GetChildAtPoint(new System.Drawing.Point(chequesBox.Left + chequesBox.Width / 2, chequesBox.Top + chequesBox.Height / 2)));
            // Setting the box label lists that box's held cheques in dgv_AvailableCheck; here that
            // is only 6701.
            Screens.Find<Label>(screen, "lblBox4").Text = box;
            Assert.Equal(new[] { "6701" }, Screens.Find<DataGridView>(screen, "dgv_AvailableCheck").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["رقم الشيك"].Value)));
        }

        static Currency NewCurrency(string name, double rate)
        {
            // CurrStr takes the name's first character; an empty name would throw in Substring.
            var currency = new Currency { CurrStr = name.Substring(0, 1), CurrString = name, CurrVal = rate, SuppCurr = "", isActive = 'Y' };
            Assert.True(currency.insert());
            // Reading the currency back by name fills its CurrId, which the tests compare with the
            // saved entries.
            currency.retreiveCurrencyByCurrString(name);
            return currency;
        }

        // 100 of a currency at 3.5 taken into a box, paid by another box in the base currency
        // (350), through the currencies' difference account: refused without that account or
        // with one currency; saved as two conversion entries pointing at each other; opened again
        // and changed, the same two entries hold the new amounts.
        [Fact]
        public void CurrencyConversionIsSavedAsTwoLinkedEntries()
        {
            Currency dollar = NewCurrency("دولار التحويل", 3.5);
            string taking = CoreDatabase.NewAccount("1", "صندوق الدولار"), paying = CoreDatabase.NewAccount("1", "صندوق الشيكل"), exchange = CoreDatabase.NewAccount("5", "فرق العملات");
            // DefMExchAcc belongs to the current user object that all tests share. It is saved
            // here and restored in finally, whatever the outcome.
            string saved = UserParameter.CurrentUser.DefMExchAcc;
            try
            {
                // "0" stands for no difference account, so the first save is refused with the
                // message asking for one.
                UserParameter.CurrentUser.DefMExchAcc = "0";
                Control screen = Screens.Open("MoneyCurrencyConversion");
                Screens.Find<Label>(screen, "lbl_Acc1").Text = taking;
                Screens.Find<Label>(screen, "lbl_Acc2").Text = paying;
                Screens.Find<ComboBox>(screen, "cmb_Curr1").SelectedItem = "دولار التحويل";
                Screens.Find<TextBox>(screen, "txt_Value1").Text = "100";
                // The second value is worked out as soon as the first is typed: 100 × 3.5 = 350,
                // in the currency left in cmb_Curr2.
                Assert.Equal("350", Screens.Find<TextBox>(screen, "txt_Value2").Text);
                Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
                Assert.Equal("أنشأ حساب فرق العملات", MessageOf(screen).Text);
                UserParameter.CurrentUser.DefMExchAcc = exchange;
                // Choosing the dollar on both sides is refused with the message asking for two
                // different currencies.
                Screens.Find<ComboBox>(screen, "cmb_Curr2").SelectedItem = "دولار التحويل";
                Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
                Assert.Equal("اختر عملتين مختلفتين", MessageOf(screen).Text);
                // The test relies on index 0 of cmb_Curr2 being a currency other than the dollar.
                Screens.Find<ComboBox>(screen, "cmb_Curr2").SelectedIndex = 0;
                Screens.Click(Screens.Find<Control>(screen, "btn_Save"));

                // The two conversion entries are taken to have consecutive ids, the newest being
                // the second; so first is the newest id minus one.
                long first = Scalar("SELECT MAX(MoneyId) FROM money WHERE MoneyType = 'Conversion'") - 1;
                // Each entry's FileId points at the other. With first = 40, the string reads
                // "41|40".
                Assert.Equal($"{first + 1}|{first}", Text($"SELECT CONCAT(MIN(IF(MoneyId = {first}, FileId, NULL)), '|', MIN(IF(MoneyId = {first + 1}, FileId, NULL))) FROM money"));
                // The first entry keeps the taken currency's id and its rate of 3.5.
                Assert.Equal($"{dollar.CurrId}|3.5", Text($"SELECT CONCAT(CurrId, '|', CurrVal) FROM money WHERE MoneyId = {first}"));
                // Taking box +350, paying box -350, and the difference account at 0 because the
                // amounts match.
                Assert.Equal(350, Accounts.TotalMoney(taking));
                Assert.Equal(-350, Accounts.TotalMoney(paying));
                Assert.Equal(0, Accounts.TotalMoney(exchange));

                // The pair reopens from the second entry's id, showing the 100 taken.
                Control again = Screens.Open("MoneyCurrencyConversion" + (first + 1));
                Assert.Equal("100", Screens.Find<TextBox>(again, "txt_Value1").Text);
                // Paying 340 instead of 350 leaves 10 to the difference account: the taking box
                // still holds 350, which equals 340 + 10.
                Screens.Find<TextBox>(again, "txt_Value2").Text = "340";
                Screens.Click(Screens.Find<Control>(again, "btn_Save"));
                // Both ids are still the Conversion entries after the change, so the save updated
                // the pair and did not replace it.
                Assert.Equal(2L, Scalar($"SELECT COUNT(*) FROM money WHERE MoneyId IN ({first}, {first + 1}) AND MoneyType = 'Conversion'"));
                Assert.Equal(-340, Accounts.TotalMoney(paying));
                Assert.Equal(-10, Accounts.TotalMoney(exchange));
            }
            finally { UserParameter.CurrentUser.DefMExchAcc = saved; }
        }

        // The rates' movements of the currency chosen only.
        [Fact]
        public void CurrencyMovementsOfTheChosenCurrency()
        {
            // Two fresh currencies, each with one rate movement: the euro from 4 to 4.2 and the
            // pound from 0.1 to 0.12.
            Currency euro = NewCurrency("يورو الحركات", 4), pound = NewCurrency("جنيه الحركات", 0.1);
            Assert.True(new CurrenyMovement { CurrId = euro.CurrId, PrevVal = 4, NextVal = 4.2, DateOfMove = DateTime.Now }.insert());
            Assert.True(new CurrenyMovement { CurrId = pound.CurrId, PrevVal = 0.1, NextVal = 0.12, DateOfMove = DateTime.Now }.insert());
            Control screen = Screens.Open("MoneyCurrencyMovement");
            // Choosing the euro refreshes the grid, which holds only the euro's new rate.
            Screens.Find<ComboBox>(screen, "cmb_Curr").SelectedItem = "يورو الحركات";
            Assert.Equal(new[] { "4.2" }, Column(screen, "القيمة الجديدة"));
        }

        // A new year: the balances of the accounts stay as opening balances (after the question
        // is answered), the cheque still held in the box is carried into the new year in a voucher
        // of its own, and the year's other entries are gone.
        [Fact]
        public void NewYearKeepsTheBalancesAndTheHeldCheques()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون السنة"), box = CoreDatabase.NewAccount("1", "صندوق السنة"), expense = CoreDatabase.NewAccount("5", "مصروف السنة");
            // The cheque receipt puts 100 on the box and -100 on the customer. The hand entry
            // debits the expense 30 and credits the customer 30, so the customer stands at -130.
            ReceiptOfCheques(customer, box, ("6601", 100, DateTime.Today.AddDays(40)));
            Entry("ByHand", "قيد السنة", CoreDatabase.Line(expense, 30, 0), CoreDatabase.Line(customer, 0, 30));
            Control screen = Screens.Open("MoneyNewYear");
            Assert.Contains(customer, Column(screen, "رقم الحساب"));
            // AnsweringOk answers the confirmation that the start button raises. Without it the
            // click would wait on the question.
            AdminProgram.AnsweringOk(() => Screens.Click(Screens.Find<Control>(screen, "btn_Start")));

            Assert.Equal("تم بدء السنة الجديدة", MessageOf(screen).Text);
            // The balances are the same before and after, now carried as opening balances.
            Assert.Equal(-130, Accounts.TotalMoney(customer));
            Assert.Equal(100, Accounts.TotalMoney(box));
            Assert.Equal(30, Accounts.TotalMoney(expense));
            // After the new year no entry of a type other than ImptMoney, MoneyIn or MoneyOut
            // remains in the shared database, including other tests' entries.
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM money WHERE MoneyType NOT IN ('ImptMoney', 'MoneyIn', 'MoneyOut')"));
            // The held cheque is linked through the moneydet line whose Checks equals the cheque
            // row's MoneyId and whose MoneyPos is not zero. That line is the box's, and the cheque
            // is still "In".
            Assert.Equal($"In|{box}", Text("SELECT CONCAT(c.Status, '|', d.theAccountId) FROM checksdet AS c JOIN moneydet AS d ON d.Checks = c.MoneyId AND d.MoneyPos != 0 WHERE c.ChId = '6601'"));
            // Carrying the cheque over leaves exactly one row for its number.
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM checksdet WHERE ChId = '6601'"));
        }

        // Two postponed amounts of an account, one to take and one to pay, numbered by kind; the
        // first settled is left out of those followed, the second deleted; no amount is refused.
        [Fact]
        public void PostponedMoneyIsAddedSettledAndDeleted()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الدفعات المؤجلة");
            Control screen = Screens.Open("MoneyNPost");
            Screens.Find<Label>(screen, "lbl_AccId").Text = customer;
            // Saving with no amount is refused with the message asking for the amount.
            Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            Assert.Equal("أدخل المبلغ", MessageOf(screen).Text);
            // The default kind (index 0) saves the 500 as MoneyIn on MoneyPos.
            Screens.Find<TextBox>(screen, "txt_Value").Text = "500";
            Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            // New clears the card, account included, so the account label is set again.
            Screens.Click(Screens.Find<Control>(screen, "btn_New"));
            Screens.Find<Label>(screen, "lbl_AccId").Text = customer;
            // Kind index 1 saves the 200 as MoneyOut on MoneyNeg, and the list shows it as -200.
            Screens.Find<ComboBox>(screen, "cmb_Kind").SelectedIndex = 1;
            Screens.Find<TextBox>(screen, "txt_Value").Text = "200";
            Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            // The list's totals are sorted as numbers, largest first, so "500" comes before
            // "-200".
            Assert.Equal(new[] { "500", "-200" }, Column(screen, "المجموع").OrderByDescending(v => double.Parse(v)));
            // Ordered by Id, the rows read as saved; both are active ('Y').
            Assert.Equal("MoneyIn|500|0|Y,MoneyOut|0|200|Y", Text($"SELECT GROUP_CONCAT(CONCAT(MoneyType, '|', MoneyPos, '|', MoneyNeg, '|', isActive) ORDER BY Id) FROM npostmoney WHERE theAccountId = '{customer}'"));

            var rows = Screens.Find<DataGridView>(screen, "dgv").Rows.Cast<DataGridViewRow>();
            // Opening the 500 row and pressing Paid settles it.
            Screens.DoubleClick(rows.Single(r => r.Cells["المجموع"].Value.ToString() == "500"));
            Screens.Click(Screens.Find<Control>(screen, "btn_Paid"));
            // State index 1 lists only the amounts still followed, and the settled 500 is no
            // longer among them.
            Screens.Find<ComboBox>(screen, "cmb_State").SelectedIndex = 1;
            Screens.Click(Screens.Find<Control>(screen, "btn_Show"));
            Assert.Equal(new[] { "-200" }, Column(screen, "المجموع"));
            // The one remaining row, the -200, is opened and deleted.
            Screens.DoubleClick(Screens.Find<DataGridView>(screen, "dgv").Rows[0]);
            Screens.Click(Screens.Find<Control>(screen, "btn_Delete"));
            // After the delete only the settled MoneyIn row is left, now inactive ('N'); the
            // deleted MoneyOut row is removed from the table.
            Assert.Equal("MoneyIn|N", Text($"SELECT GROUP_CONCAT(CONCAT(MoneyType, '|', isActive)) FROM npostmoney WHERE theAccountId = '{customer}'"));
        }

        // An insurance of 1200 with an installment of 100: refused while the installment passes
        // the amount; saved, the customer owes the amount to the insurer and pays the installment
        // into the box; listed by its customer and opened (no picker's list left open over its
        // fields), its new amount changes its entry; deleted with its entries.
        [Fact]
        public void InsuranceChargesTheCustomerAndTakesTheFirstInstallment()
        {
            string client = CoreDatabase.NewAccount("6", "زبون التأمين"), insurer = CoreDatabase.NewAccount("7", "شركة التأمين");
            // Box 1001 is used by other tests too, so its balance is read first and only the
            // change is checked.
            double box = Accounts.TotalMoney("1001");
            Control card = Screens.Open("InsuranceNew");
            Screens.Find<TextBox>(card, "txt_String").Text = "تأمين سيارة";
            Screens.Find<Label>(card, "lbl_Client").Text = client;
            Screens.Find<Label>(card, "lbl_Income").Text = insurer;
            Screens.Find<TextBox>(card, "txt_Amount").Text = "1200";
            // An installment of 1300 is larger than the amount of 1200, so the save is refused.
            Screens.Find<TextBox>(card, "txt_Installment").Text = "1300";
            Screens.Click(Screens.Find<Control>(card, "btn_Save"));
            Assert.Equal("قيمة القسط أكبر من قيمة التأمين", MessageOf(card).Text);
            Screens.Find<TextBox>(card, "txt_Installment").Text = "100";
            Screens.Click(Screens.Find<Control>(card, "btn_Save"));
            // The new insurance is found by its customer, which is new to this test.
            long id = Scalar($"SELECT InsuranceId FROM generalinsurances WHERE ClientAccountId = '{client}'");
            // The customer owes 1200 and has paid the 100 installment, leaving 1100. The insurer
            // is credited 1200 and the box gains 100.
            Assert.Equal(1100, Accounts.TotalMoney(client));
            Assert.Equal(-1200, Accounts.TotalMoney(insurer));
            Assert.Equal(box + 100, Accounts.TotalMoney("1001"));

            Control list = Screens.Open("InsuranceAll");
            Screens.Find<Label>(list, "lbl_Client").Text = client;
            Screens.Click(Screens.Find<Control>(list, "btn_Show"));
            // Single throws unless the client's filter lists exactly one insurance.
            Screens.DoubleClick(Screens.Find<DataGridView>(list, "dgv").Rows.Cast<DataGridViewRow>().Single());
            Control again = Screens.Current();
            Assert.Equal("1200", Screens.Find<TextBox>(again, "txt_Amount").Text);
            // Only the form's direct children are checked: none of its ListBoxes may be visible
            // once the card opens.
            Assert.DoesNotContain(again.Controls.OfType<ListBox>(), l => l.Visible);
            // Raising the amount to 1500 changes the charge, so the customer owes 1500 - 100 =
            // 1400.
            Screens.Find<TextBox>(again, "txt_Amount").Text = "1500";
            Screens.Click(Screens.Find<Control>(again, "btn_Save"));
            Assert.Equal(1400, Accounts.TotalMoney(client));
            Assert.Equal(1500.0, Convert.ToDouble(TestDb.Scalar(MoneyDatabase.Name, $"SELECT InsuranceAmount FROM generalinsurances WHERE InsuranceId = {id}")));

            // The delete asks for confirmation. Once answered, the insurance row is gone and the
            // customer's balance returns to 0.
            AdminProgram.AnsweringOk(() => Screens.Click(Screens.Find<Control>(again, "btn_Delete")));
            Assert.Equal(0L, Scalar($"SELECT COUNT(*) FROM generalinsurances WHERE InsuranceId = {id}"));
            Assert.Equal(0, Accounts.TotalMoney(client));
        }

        static string NewResource(string name)
        {
            // Resources are inserted by SQL as cars of project 0, active. The newest ResourceId is
            // returned as text, ready for the screens' labels.
            using (var con = TestDb.Open(MoneyDatabase.Name))
                TestDb.Exec(con, $"INSERT INTO resources (ResourceString, ResourceType, ResourceProject, isActive) VALUES ('{name}', 'Car', 0, 'Y')");
            return Text("SELECT MAX(ResourceId) FROM resources");
        }

        // A car's maintenance is refused without its car; saved, its cost is charged to the
        // customer, its status logged with the company, and the open orders' list shows it; its
        // new status is logged again and closed it leaves the open orders.
        [Fact]
        public void CarMaintenanceChargesTheCustomerAndLogsItsStatus()
        {
            string car = NewResource("سيارة الصيانة"), customer = CoreDatabase.NewAccount("6", "زبون صيانة السيارة");
            Control card = Screens.Open("MaintenanceCar");
            Screens.Find<Label>(card, "lbl_AccId").Text = customer;
            // With only the customer given, the save is refused with the message asking for the
            // car and the customer.
            Screens.Click(Screens.Find<Control>(card, "btn_Save"));
            Assert.Equal("اختر السيارة والزبون", MessageOf(card).Text);
            // The text box shows the car's name while the label carries its id; both are filled as
            // the picker would fill them.
            Screens.Find<TextBox>(card, "txt_CarId").Text = "سيارة الصيانة";
            Screens.Find<Label>(card, "lbl_CarId").Text = car;
            Screens.Find<TextBox>(card, "txt_Status").Text = "في الكراج";
            Screens.Find<TextBox>(card, "txt_Company").Text = "كراج النور";
            Screens.Find<TextBox>(card, "txt_Cost").Text = "250";
            Screens.Click(Screens.Find<Control>(card, "btn_Save"));
            long id = Scalar($"SELECT MaintenanceId FROM maintenancecar WHERE AccId = '{customer}'");
            // The saved order is open (مفتوح), keeps a copy of the car's name, and points at an
            // entry of type MaintCar.
            Assert.Equal("مفتوح|سيارة الصيانة|MaintCar", Text($"SELECT CONCAT(c.State, '|', c.ResourceString, '|', m.MoneyType) FROM maintenancecar AS c JOIN money AS m ON m.MoneyId = c.MoneyId WHERE c.MaintenanceId = {id}"));
            // The 250 cost is charged to the customer.
            Assert.Equal(250, Accounts.TotalMoney(customer));
            // The open orders' list, without a suffix, shows the customer's name.
            Assert.Contains("زبون صيانة السيارة", Column(Screens.Open("MaintenanceAllCar"), "اسم الزبون"));

            Control again = Screens.Open("MaintenanceCar" + id);
            Assert.Equal("كراج النور", Screens.Find<TextBox>(again, "txt_Company").Text);
            Screens.Find<TextBox>(again, "txt_Status").Text = "جاهزة";
            // State index 1 closes the order when it is saved.
            Screens.Find<ComboBox>(again, "cmb_State").SelectedIndex = 1;
            Screens.Click(Screens.Find<Control>(again, "btn_Save"));
            // The log keeps both statuses for the car, newest first.
            Assert.Equal("جاهزة,في الكراج", Text($"SELECT GROUP_CONCAT(Status ORDER BY Id DESC) FROM maintenancelog WHERE MaintId = {id} AND ItemId = '{car}'"));
            // Once closed, the order leaves the open list, and the customer's charge stays 250.
            Assert.DoesNotContain("زبون صيانة السيارة", Column(Screens.Open("MaintenanceAllCar"), "اسم الزبون"));
            Assert.Equal(250, Accounts.TotalMoney(customer));
        }

        // An item's maintenance order takes the customer's sale invoice ticked as its own, puts the
        // order on the customer's statement (Maint) and logs its status; the orders' list finds it
        // by its serial, its log shows the status; unticked, the invoice is of no order again.
        [Fact]
        public void ItemMaintenanceOrderTakesTheTickedInvoice()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون أمر الصيانة"), item = CoreDatabase.NewItem("77001", "طابعة الصيانة");
            // A sale invoice of one item at 90 for the customer.
            Invoices sale = CoreDatabase.Invoice("Sell", customer, (item, 1, 90));
            // Its entry, as the invoice screen saves it.
            var entry = new Money();
            // putMoneyData fills the entry from the invoice and its total, as the invoice screen
            // does before saving.
            Money.putMoneyData(entry, sale, SelveLor.Classes.Database.MySQLClass.cmd1, sale.totValue);
            Assert.True(entry.Insert());
            long invoice = sale.InvoiceId;
            Control card = Screens.Open("MaintenanceForm");
            Screens.Find<TextBox>(card, "txt_ItemId").Text = "طابعة الصيانة";
            Screens.Find<Label>(card, "lbl_ItemId").Text = item;
            Screens.Find<TextBox>(card, "txt_Serial").Text = "SN-7781";
            Screens.Find<TextBox>(card, "txt_Status").Text = "مستلمة";
            Screens.Find<Label>(card, "lbl_AccId").Text = customer;
            // The invoice is ticked in the card's grid by its InvoiceId, so the card must list the
            // customer's invoices once the account is set.
            Tick(card, "InvoiceId", invoice.ToString());
            Screens.Click(Screens.Find<Control>(card, "btn_Save"));
            long id = Scalar($"SELECT MaintenanceId FROM maintenancenew WHERE AccId = '{customer}'");
            // The invoice's MaintenanceId now holds the new order's id.
            Assert.Equal($"{id}", Text($"SELECT MaintenanceId FROM invoices WHERE InvoiceId = {invoice}"));
            // The order's entry is of type Maint and has a line on the customer.
            Assert.Equal($"Maint|{customer}", Text($"SELECT CONCAT(m.MoneyType, '|', d.theAccountId) FROM maintenancenew AS n JOIN money AS m ON m.MoneyId = n.MoneyId JOIN moneydet AS d ON d.MoneyId = m.MoneyId WHERE n.MaintenanceId = {id}"));

            // The serial appended to the screen name is used as the search, which finds only this
            // order.
            Control list = Screens.Open("MaintenanceAllFormSN-7781");
            Assert.Equal(new[] { id.ToString() }, Column(list, "MaintenanceId"));
            // The order's log, opened by its id, shows the one status saved.
            Assert.Equal(new[] { "مستلمة" }, Column(Screens.Open("MaintenanceItemSerialLog" + id), "الحالة"));

            Control again = Screens.Open("MaintenanceForm" + id);
            var row = Screens.Find<DataGridView>(again, "dgv").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["InvoiceId"].Value.ToString() == invoice.ToString());
            // Reopened, the invoice row comes back ticked.
            Assert.True((bool)row.Cells["اختار"].Value);
            // The cell's Value is set directly, not through Tick, since Value is what the reopened
            // grid shows.
            row.Cells["اختار"].Value = false;
            Screens.Click(Screens.Find<Control>(again, "btn_Save"));
            // After the save the invoice's MaintenanceId is back to "0".
            Assert.Equal("0", Text($"SELECT MaintenanceId FROM invoices WHERE InvoiceId = {invoice}"));
        }

        // Two item orders and two car orders with two companies, the second saved after the first: the orders' lists find
        // the first by its company, though its log row is not the newest.
        [Fact]
        public void MaintenanceOrdersAreFoundByTheirCompany()
        {
            string item = CoreDatabase.NewItem("77002", "شاشة الصيانة");
            // Each order gets a new customer and its own company. The newest MaintenanceId is read
            // after each save, so ids[0] is the first order's.
            long[] ids = new[] { "شركة الأرز", "شركة الزيتون" }.Select((company, i) =>
            {
                Control card = Screens.Open("MaintenanceForm");
                Screens.Find<TextBox>(card, "txt_ItemId").Text = "شاشة الصيانة";
                Screens.Find<Label>(card, "lbl_ItemId").Text = item;
                Screens.Find<Label>(card, "lbl_AccId").Text = CoreDatabase.NewAccount("6", "زبون الشاشة " + i);
                Screens.Find<TextBox>(card, "txt_Company").Text = company;
                Screens.Click(Screens.Find<Control>(card, "btn_Save"));
                return Scalar("SELECT MAX(MaintenanceId) FROM maintenancenew");
            }).ToArray();
            // The company appended to the screen name finds only the first order.
            Assert.Equal(new[] { ids[0].ToString() }, Column(Screens.Open("MaintenanceAllFormشركة الأرز"), "MaintenanceId"));

            for (int i = 0; i < 2; i++)
            {
                string company = i == 0 ? "كراج الأرز" : "كراج الزيتون";
                Control card = Screens.Open("MaintenanceCar");
                Screens.Find<Label>(card, "lbl_AccId").Text = CoreDatabase.NewAccount("6", "زبون الكراج " + i);
                Screens.Find<TextBox>(card, "txt_CarId").Text = "سيارة الكراج " + i;
                Screens.Find<Label>(card, "lbl_CarId").Text = NewResource("سيارة الكراج " + i);
                Screens.Find<TextBox>(card, "txt_Company").Text = company;
                Screens.Click(Screens.Find<Control>(card, "btn_Save"));
            }
            Control list = Screens.Open("MaintenanceAllCar");
            // The car list's search text takes the first garage's name.
            Screens.Find<TextBox>(list, "txt_SerialString").Text = "كراج الأرز";
            var state = Screens.Find<ComboBox>(list, "comboBox1");
            state.SelectedIndex = 1;
            // Moving the state combo away and back makes the list search again with the text. The
            // result is only the first car order's customer.
            state.SelectedIndex = 0;
            Assert.Equal(new[] { "زبون الكراج 0" }, Column(list, "اسم الزبون"));
        }

        // The lessons' statement of a group of students, zero balances left out: a student whose
        // balance is zero, though not on his entries' first lines, is left out, and the student
        // after him still shows his lessons.
        [Fact]
        public void LessonsStatementWithoutZeroBalancesShowsTheNextStudentsLessons()
        {
            string group = CoreDatabase.NewAccount("6", "طلاب الكشف");
            // Both students are created under the group account, which the statement is asked for.
            string paid = CoreDatabase.NewAccount(group, "أ طالب مسدد"), owing = CoreDatabase.NewAccount(group, "ب طالب مدين");
            foreach (var (student, lessons) in new[] { (paid, "3"), (owing, "5") })
            {
                // Each student is debited 100 for his lessons, and the count of lessons is kept in
                // MoneyHand.
                var money = new Money { MoneyType = "ByHand", MoneyString = "دروس", MoneyHand = lessons, MoneyDate = DateTime.Now };
                money.MoneyDetailList.AddRange(new[] { CoreDatabase.Line(student, 100, 0), CoreDatabase.Line("1001", 0, 100) });
                Assert.True(money.Insert());
            }
            // A second entry credits the first student 100. His balance of 0 is therefore not on
            // his first entry's lines.
            Entry("ByHand", "تسديد الدروس", CoreDatabase.Line("1001", 100, 0), CoreDatabase.Line(paid, 0, 100));
            // The call asks for the group's statement with zero balances left out. C1 holds the
            // student's name and C3 his lessons.
            var rows = Money.RetreiveDTLessons(group, "", "", true).Rows.Cast<DataRow>();
            Assert.Equal(new[] { "ب طالب مدين|5" }, rows.Select(r => r["C1"] + "|" + r["C3"]));
        }

        // A practical exam's record saved, deleted in its screen and entered again there is saved as
        // a new record.
        [Fact]
        public void ALessonDeletedAndEnteredAgainIsSavedAnew()
        {
            string student = CoreDatabase.NewAccount("6", "طالب التست");
            Control card = Screens.Open("MoneyLessonsNew");
            Screens.Find<TextBox>(card, "txt_TesterStr").Text = "فاحص أول";
            Screens.Find<Label>(card, "lbl_StuId").Text = student;
            // The first save, followed at once by Del on the same card.
            Screens.Click(Screens.Find<Control>(card, "btn_Save"));
            Screens.Click(Screens.Find<Control>(card, "btn_Del"));
            Screens.Find<TextBox>(card, "txt_TesterStr").Text = "فاحص ثان";
            Screens.Find<Label>(card, "lbl_StuId").Text = student;
            Screens.Click(Screens.Find<Control>(card, "btn_Save"));
            // GROUP_CONCAT over the student's records gives only the second tester, so the deleted
            // record is gone and the new one was saved.
            Assert.Equal("فاحص ثان", Text($"SELECT GROUP_CONCAT(Tester) FROM lessons WHERE StudentId = '{student}'"));
        }

        // A machine's maintenance is refused without its machine; saved, a worker's hours are
        // added to it (refused while they end before they start); the maintenances' list shows it
        // and opens it with its worker.
        [Fact]
        public void MachineMaintenanceKeepsItsWorkersHours()
        {
            string machine = NewResource("ماكنة الصيانة");
            Control card = Screens.Open("MaintenanceNew");
            // With no machine chosen, the save is refused with the message asking for the machine.
            Screens.Click(Screens.Find<Control>(card, "btn_Save"));
            Assert.Equal("اختر الماكنة", MessageOf(card).Text);
            Screens.Find<Label>(card, "lbl_Machine").Text = machine;
            Screens.Find<TextBox>(card, "txt_Problem").Text = "تسريب زيت";
            Screens.Click(Screens.Find<Control>(card, "btn_Save"));
            // The maintenance is found as the newest one for this machine.
            long id = Scalar($"SELECT MAX(MaintenanceId) FROM maintenance WHERE ResourceId = {machine}");
            Screens.Find<Label>(card, "lbl_EmpId").Text = "88";
            Screens.Find<TextBox>(card, "txt_From").Text = "12:00";
            // An end at 09:00 before a start at 12:00 is refused with the message asking for the
            // hours.
            Screens.Find<TextBox>(card, "txt_To").Text = "09:00";
            Screens.Click(Screens.Find<Control>(card, "btn_AddWork"));
            Assert.Equal("أدخل الساعات", MessageOf(card).Text);
            Screens.Find<TextBox>(card, "txt_From").Text = "08:00";
            Screens.Find<TextBox>(card, "txt_WorkCost").Text = "45";
            Screens.Click(Screens.Find<Control>(card, "btn_AddWork"));
            // The hours are stored as times ("08:00:00") and the cost as entered.
            Assert.Equal("88|08:00:00|09:00:00|45", Text($"SELECT CONCAT(EmpID, '|', StartHour, '|', EndHour, '|', TCost) FROM maintenanceemployees WHERE MaintenanceId = {id}"));

            Control list = Screens.Open("TableEmployees");
            // The row is found by the movement's id. Single throws if it is missing or listed
            // twice.
            var row = Screens.Find<DataGridView>(list, "dgv").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["رقم الحركة"].Value.ToString() == id.ToString());
            Assert.Equal("ماكنة الصيانة", row.Cells["اسم الماكنة"].Value);
            Screens.DoubleClick(row);
            Control again = Screens.Current();
            Assert.Equal("تسريب زيت", Screens.Find<TextBox>(again, "txt_Problem").Text);
            // The reopened card lists the worker's cost in its own grid.
            Assert.Equal(new[] { "45" }, Column(again, "التكلفة"));
        }

        // A car rented for two days at 100 a day, with 20 for kilometres and VAT of 10%, charges
        // the renter 242 and keeps its breakdown, its payment the renter's; the same car over the
        // same days is refused to another renter (a new rental from his card); the rentals' list shows the rental and opens it.
        [Fact]
        public void CarRentalChargesTheRenterAndRefusesABusyCar()
        {
            string car = NewResource("سيارة التأجير"), renter = CoreDatabase.NewAccount("6", "مستأجر السيارة");
            Control card = Screens.Open("CarRenting");
            Screens.Find<TextBox>(card, "txt_CarId").Text = "سيارة التأجير";
            Screens.Find<Label>(card, "lbl_CarId").Text = car;
            Screens.Find<Label>(card, "lbl_AccId").Text = renter;
            // Type index 1 is stored as CType 1.
            Screens.Find<ComboBox>(card, "cmb_Type").SelectedIndex = 1;
            var from = Screens.Find<DateTimePicker>(card, "txt_From");
            from.Value = DateTime.Today.AddHours(9);
            // From 9:00 today to 9:00 two days later is 48 hours, so noofhours is 48.
            Screens.Find<DateTimePicker>(card, "txt_To").Value = from.Value.AddDays(2);
            Screens.Find<TextBox>(card, "txt_Daily").Text = "100";
            Screens.Find<TextBox>(card, "txt_KM").Text = "20";
            Screens.Find<TextBox>(card, "txt_Vat").Text = "10";
            Screens.Click(Screens.Find<Control>(card, "btn_Save"));
            long id = Scalar($"SELECT ID FROM carrent WHERE AccId = '{renter}'");
            Assert.Equal("48|1|N", Text($"SELECT CONCAT(noofhours, '|', CType, '|', rentstatus) FROM carrent WHERE ID = {id}"));
            // Two days at 100 is 200, plus 20 for kilometres gives 220 before VAT, and VAT of 10%
            // is 22.
            Assert.Equal("200|20|220|22", Text($"SELECT CONCAT(InsteadOfRenting, '|', InsteadKM, '|', TotBeforeVat, '|', Vat) FROM moneyrent WHERE CarRentId = {id}"));
            // The renter is charged 220 + 22 = 242, and the rental is saved with rentstatus N.
            Assert.Equal(242, Accounts.TotalMoney(renter));
            // Pay opens a payment screen already set to the renter's account.
            Screens.Click(Screens.Find<Control>(card, "btn_Pay"));
            Assert.Equal(renter, Screens.Find<Label>(Screens.Current(), "lbl_AccountID").Text);

            string otherRenter = CoreDatabase.NewAccount("6", "مستأجر آخر");
            // This screen name opens a new rental from the other renter's card and fills his
            // account label from the id in it.
            Control other = Screens.Open("CarRentingRentX" + otherRenter + "-مستأجر آخر");
            Assert.Equal(otherRenter, Screens.Find<Label>(other, "lbl_AccId").Text);
            Screens.Find<TextBox>(other, "txt_CarId").Text = "سيارة التأجير";
            Screens.Find<Label>(other, "lbl_CarId").Text = car;
            Screens.Find<DateTimePicker>(other, "txt_From").Value = DateTime.Today.AddDays(1).AddHours(9);
            // Tomorrow 9:00 to 9:00 three days on overlaps the first rental, so the save is
            // refused.
            Screens.Find<DateTimePicker>(other, "txt_To").Value = DateTime.Today.AddDays(3).AddHours(9);
            Screens.Click(Screens.Find<Control>(other, "btn_Save"));
            Assert.Equal("السيارة محجوزة في هذه الأيام", MessageOf(other).Text);

            Control list = Screens.Open("MoneyAllRent");
            Screens.Find<Label>(list, "lbl_AccId").Text = renter;
            Screens.Click(Screens.Find<Control>(list, "btn_Show"));
            Screens.DoubleClick(Screens.Find<DataGridView>(list, "dgv").Rows.Cast<DataGridViewRow>().Single());
            // The listed rental reopens with its total of 242, formatted with two decimals.
            Assert.Equal("242.00", Screens.Find<TextBox>(Screens.Current(), "txt_Total").Text);
        }

        // An expense of 75 owed to a supplier and an income of 40 paid into the box: refused with
        // one account on both sides; saved as their entries; the list of incomes and expenses
        // shows both, of the kind chosen only the expense, which opened takes a new amount.
        [Fact]
        public void IncomesAndExpensesAreSavedListedAndChanged()
        {
            string expense = CoreDatabase.NewAccount("5", "مصروف الكهرباء"), supplier = CoreDatabase.NewAccount("7", "شركة الكهرباء"), income = CoreDatabase.NewAccount("4", "إيراد الإيجار");
            double box = Accounts.TotalMoney("1001");
            Control card = Screens.Open("MoneyOutcomesNew");
            Screens.Find<Label>(card, "lbl_KindAcc").Text = expense;
            // The expense is given on both sides, so the save is refused with the message that the
            // two accounts are the same.
            Screens.Find<Label>(card, "lbl_AccId").Text = expense;
            Screens.Find<TextBox>(card, "txt_Value").Text = "75";
            Screens.Click(Screens.Find<Control>(card, "btn_Save"));
            Assert.Equal("الحسابان متشابهان", MessageOf(card).Text);
            Screens.Find<Label>(card, "lbl_AccId").Text = supplier;
            Screens.Click(Screens.Find<Control>(card, "btn_Save"));
            // The income card gets only the income account and the value. The assertions show the
            // other side lands on box 1001.
            Control paid = Screens.Open("MoneyIncomesNewOne");
            Screens.Find<Label>(paid, "lbl_KindAcc").Text = income;
            Screens.Find<TextBox>(paid, "txt_Value").Text = "40";
            Screens.Click(Screens.Find<Control>(paid, "btn_Save"));
            // The expense is debited 75 and the supplier credited 75; the income is credited 40
            // and the box gains 40.
            Assert.Equal(75, Accounts.TotalMoney(expense));
            Assert.Equal(-75, Accounts.TotalMoney(supplier));
            Assert.Equal(-40, Accounts.TotalMoney(income));
            Assert.Equal(box + 40, Accounts.TotalMoney("1001"));

            Control list = Screens.Open("MoneyIncomes");
            Screens.Pump();
            // The list shows both kinds, the expense saved as MasrofOut and the income as
            // InWithMony.
            Assert.Contains("MasrofOut", Column(list, "MoneyType"));
            Assert.Contains("InWithMony", Column(list, "MoneyType"));
            // Kind index 1 leaves only the expenses.
            Screens.Find<ComboBox>(list, "cmb_Kind").SelectedIndex = 1;
            Screens.Pump();
            Assert.DoesNotContain(Column(list, "MoneyType"), t => t != "MasrofOut");
            // The 75 expense is found by its value. Single throws unless exactly one listed row
            // has "75".
            Screens.DoubleClick(Screens.Find<DataGridView>(list, "dgv").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Value"].Value.ToString() == "75"));
            Control again = Screens.Current();
            // Saving 80 on the reopened card updates the expense to 80 and adds nothing beside it.
            Screens.Find<TextBox>(again, "txt_Value").Text = "80";
            Screens.Click(Screens.Find<Control>(again, "btn_Save"));
            Assert.Equal(80, Accounts.TotalMoney(expense));
        }

        // Two tanks are added, the first one's price changed and the second deleted; a tank with
        // no name is refused.
        [Fact]
        public void TanksAreAddedChangedAndDeleted()
        {
            Control screen = Screens.Open("Tanks");
            // With no name, the save is refused with the message asking for the tank's name.
            Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            Assert.Equal("أدخل اسم الصهريج", MessageOf(screen).Text);
            foreach (var (name, price) in new[] { ("صهريج الشمال", "3.5"), ("صهريج الجنوب", "4") })
            {
                // New clears the card before each tank, so the second save adds a row instead of
                // changing the first.
                Screens.Click(Screens.Find<Control>(screen, "btn_New"));
                Screens.Find<TextBox>(screen, "txt_Name").Text = name;
                Screens.Find<TextBox>(screen, "txt_Price").Text = price;
                Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            }
            var rows = Screens.Find<DataGridView>(screen, "dgv").Rows.Cast<DataGridViewRow>();
            Screens.DoubleClick(rows.Single(r => r.Cells["اسم الصهريج"].Value.ToString() == "صهريج الشمال"));
            Screens.Find<TextBox>(screen, "txt_Price").Text = "3.8";
            Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            Screens.DoubleClick(Screens.Find<DataGridView>(screen, "dgv").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["اسم الصهريج"].Value.ToString() == "صهريج الجنوب"));
            Screens.Click(Screens.Find<Control>(screen, "btn_Delete"));
            // Only tanks whose names begin with this word are read. The south tank has been
            // deleted and the north one holds its new price.
            Assert.Equal("صهريج الشمال|3.8", Text("SELECT GROUP_CONCAT(CONCAT(TanksString, '|', Price)) FROM tanks WHERE TanksString LIKE 'صهريج %'"));
        }

        // The cash closing report of a cashier: a receipt of 120 and a payment of 50 of the day,
        // and the accounts that took them.
        [Fact]
        public void CashClosingReportSumsTheCashiersVouchers()
        {
            // A new user serves as the cashier; the vouchers below carry his id in MoneyUserId.
            Assert.True(new Users { UserString = "أمين الصندوق", UserPassword = "", theCategoryId = 1, isActive = 'Y' }.insert());
            int cashier = (int)Scalar("SELECT MAX(UserId) FROM users");
            string customer = CoreDatabase.NewAccount("6", "زبون الصندوق"), supplier = CoreDatabase.NewAccount("7", "مورد الصندوق"), box = CoreDatabase.NewAccount("1", "صندوق أمين");
            foreach (var (type, debit, credit, value) in new[] { ("MoneyIn", box, customer, 120.0), ("MoneyOut", supplier, box, 50.0) })
            {
                var money = new Money { MoneyType = type, MoneyString = type == "MoneyIn" ? "سند قبض" : "سند صرف", MoneyUserId = cashier };
                // Each voucher lists the credited account first and the debited one second.
                money.MoneyDetailList.AddRange(new[] { CoreDatabase.Line(credit, 0, value), CoreDatabase.Line(debit, value, 0) });
                Assert.True(money.Insert());
            }
            Control screen = Screens.Open("MoneyCloseCash");
            Screens.Find<Label>(screen, "lbl_UserId").Text = cashier.ToString();
            Screens.Click(Screens.Find<Control>(screen, "btn_Show"));
            var report = Screens.Find<Microsoft.Reporting.WinForms.ReportViewer>(screen, "report").LocalReport;
            // The data source "DS" holds one row per voucher: the credited account (C2), the
            // voucher's kind (C3) and its value (C4).
            var vouchers = (DataTable)report.DataSources.Single(d => d.Name == "DS").Value;
            Assert.Equal(new[] { "زبون الصندوق|قبض|120", "صندوق أمين|صرف|50" }, vouchers.Rows.Cast<DataRow>().Select(r => $"{r["C2"]}|{r["C3"]}|{r["C4"]}"));
            // The data source "DS1" holds the debited accounts with their values: the box 120 and
            // the supplier 50.
            var boxes = (DataTable)report.DataSources.Single(d => d.Name == "DS1").Value;
            Assert.Equal(new[] { "صندوق أمين|120", "مورد الصندوق|50" }, boxes.Rows.Cast<DataRow>().Select(r => $"{r["C2"]}|{r["C4"]}"));
        }

        // The cashier's summary: his box took 100 and paid out 250 this month, so its line shows 150 paid out.
        [Fact]
        public void CashierSummaryShowsTheBoxPayingOutMoreThanItTook()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الملخص"), supplier = CoreDatabase.NewAccount("7", "مورد الملخص"), box = CoreDatabase.NewAccount("1", "صندوق الملخص");
            // The cashier's default box is the new box, and the summary reports that box.
            Assert.True(new Users { UserString = "أمين الملخص", UserPassword = "", theCategoryId = 1, isActive = 'Y', DefMoneyBox = box }.insert());
            int cashier = (int)Scalar("SELECT MAX(UserId) FROM users");
            foreach (var (type, debit, credit, value) in new[] { ("MoneyIn", box, customer, 100.0), ("MoneyOut", supplier, box, 250.0) })
            {
                var money = new Money { MoneyType = type, MoneyString = type, MoneyUserId = cashier, MoneyDate = DateTime.Now };
                money.MoneyDetailList.AddRange(new[] { CoreDatabase.Line(credit, 0, value), CoreDatabase.Line(debit, value, 0) });
                Assert.True(money.Insert());
            }
            Control screen = Screens.Open("AccountMoneySummary");
            Screens.Find<Label>(screen, "lbl_UserId").Text = cashier.ToString();
            Screens.Click(Screens.Find<Control>(screen, "btn_Print"));
            var lines = (DataTable)Screens.Find<Microsoft.Reporting.WinForms.ReportViewer>(screen, "report").LocalReport.DataSources.Single().Value;
            // The box took 100 and paid out 250. Its line shows 150 with two spaces and a trailing
            // minus, marking money paid out.
            Assert.Equal("صندوق الملخص|150.0  -", $"{lines.Rows[0]["C1"]}|{lines.Rows[0]["C2"]}");
        }

        // An account's balance of 300 is transmitted to another account whole, then a credit
        // balance back; one account on both sides is refused.
        [Fact]
        public void BalanceIsTransmittedToAnotherAccount()
        {
            string from = CoreDatabase.NewAccount("6", "زبون التحويل"), to = CoreDatabase.NewAccount("6", "زبون المحول إليه");
            // The voucher debits the source account 300 against box 1001.
            CoreDatabase.Voucher(DateTime.Now, CoreDatabase.Line(from, 300, 0), CoreDatabase.Line("1001", 0, 300));
            Control screen = Screens.Open("TransmitMoney2Account");
            Screens.Find<Label>(screen, "lbl_From").Text = from;
            // Choosing the source fills the value with its whole balance, 300.
            Assert.Equal("300", Screens.Find<TextBox>(screen, "txt_Value").Text);
            Screens.Find<Label>(screen, "lbl_To").Text = from;
            Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            // The same account on both sides is refused with the message that the two accounts are
            // the same.
            Assert.Equal("الحسابان متشابهان", MessageOf(screen).Text);
            Screens.Find<Label>(screen, "lbl_To").Text = to;
            Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            // The whole 300 moves, leaving the source at 0 and the target at 300.
            Assert.Equal(0, Accounts.TotalMoney(from));
            Assert.Equal(300, Accounts.TotalMoney(to));
            // A value of -50 moves money back: the source gains 50 and the target drops to 250.
            Screens.Find<TextBox>(screen, "txt_Value").Text = "-50";
            Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            Assert.Equal(50, Accounts.TotalMoney(from));
            Assert.Equal(250, Accounts.TotalMoney(to));
        }

        // Two expenses paid from the box are saved and listed with their total; none without an
        // amount.
        [Fact]
        public void ExpensesPaidFromTheBoxAreListed()
        {
            string expense = CoreDatabase.NewAccount("5", "مصروف الضيافة");
            double box = Accounts.TotalMoney("1001");
            Control screen = Screens.Open("MasroofDof3a");
            Screens.Find<Label>(screen, "lbl_Expense").Text = expense;
            // Saving without an amount is refused with the message asking for the amount.
            Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            Assert.Equal("أدخل المبلغ", MessageOf(screen).Text);
            foreach (string value in new[] { "12", "8" })
            {
                Screens.Find<TextBox>(screen, "txt_Value").Text = value;
                Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            }
            Screens.Pump();
            // Listed rows are counted by whether their entry has a line on this expense. Exactly
            // the two saved payments should, and Text returns the count as "1".
            Assert.Equal(2, Column(screen, "#").Count(id => Text($"SELECT COUNT(*) FROM moneydet WHERE MoneyId = {id} AND theAccountId = '{expense}'") == "1"));
            Assert.Equal(20, Accounts.TotalMoney(expense));
            // The two payments of 12 and 8 debit the expense 20 and take 20 from box 1001.
            Assert.Equal(box - 20, Accounts.TotalMoney("1001"));
        }
    }
}
