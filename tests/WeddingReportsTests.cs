/*
 * Drives the wedding booking screens of the main window against the money database and checks what
 * they store and report. One test books a suit through NoteWeddingsAdd, then runs two reports of
 * NoteWeddingsReports for that day and reads the DataTables and parameters handed to the
 * ReportViewer. The other inserts a booking directly, opens it through the main window's TabMethod
 * with its id in idParameter, changes the price and saves it through the Ctrl+S handler. Dispose
 * closes the main window after each test.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("SelveLor money")]
    public class WeddingReportsTests : IDisposable
    {
        public WeddingReportsTests(MoneyDatabase db) { }

        public void Dispose() => Screens.CloseMainWindow();

        // A suit booked (price 400, 150 paid) on a day of its own is listed by the wedding reports
        // screen of the main window: in the daily report among the day's bookings, and in the
        // financial report with its payment, the totals being its price and what was paid.
        [Fact]
        public void BookingIsListedByTheDailyAndTheFinancialReports()
        {
            // Dress-Account-Searcher is on only while the booking is made, and the finally block
            // turns it off again even if the booking fails.
            SelveLor.Classes.Database.SystemOptions.StoreOneOption("Dress-Account-Searcher", "Y");
            DateTime day = new DateTime(2011, 3, 9, 10, 0, 0);
            string customer = CoreDatabase.NewAccount("6", "عريس التقرير");
            UserParameter.CurrentUser.DefMoneyBox = "1001";
            try
            {
                Control booking = Screens.Open("NoteWeddingsAdd");
                Screens.Find<DateTimePicker>(booking, "todayDate").Value = day;
                Screens.Find<Label>(booking, "lbl_AccId").Text = customer;
                Screens.Find<TextBox>(booking, "txt_AccountName").Text = "عريس التقرير";
                Screens.Find<TextBox>(booking, "txt_suID").Text = "77";
                Screens.Find<TextBox>(booking, "price").Text = "400";
                Screens.Find<TextBox>(booking, "firstPay").Text = "150";
                Screens.Click(Screens.Find<Control>(booking, "btn_Add"));
            }
            finally { SelveLor.Classes.Database.SystemOptions.StoreOneOption("Dress-Account-Searcher", "N"); }
            // The booking's note is the newest with the customer's account as its title, and its
            // id is what both reports must list.
            string note = Convert.ToString(TestDb.Scalar(MoneyDatabase.Name, $"SELECT MAX(NoteId) FROM notes WHERE NoteTitle = '{customer}'"));

            Control screen = Screens.Open("NoteWeddingsReports");
            Screens.Find<DateTimePicker>(screen, "date1").Value = day;
            Screens.Find<DateTimePicker>(screen, "date2").Value = day;
            var report = Screens.Find<Microsoft.Reporting.WinForms.ReportViewer>(screen, "report");
            // A named data source of the local report is read back as the DataTable the screen
            // supplied.
            DataTable Source(string name) => (DataTable)report.LocalReport.DataSources.First(d => d.Name == name).Value;

            Screens.Click(Screens.Find<Button>(screen, "btn_Report1"));
            Assert.True(report.Visible);
            // A daily report row is matched as one joined string of note id, name, suit and price,
            // for example the note id followed by the customer name, 77 and 400.
            Assert.Contains(Source("DS2").Rows.Cast<DataRow>(), r => $"{r["C1"]}|{r["C2"]}|{r["C3"]}|{r["C6"]}" == $"{note}|عريس التقرير|77|400");

            Screens.Click(Screens.Find<Button>(screen, "btn_Report6"));
            // In the financial report the booking's rows in C5 must be exactly its price, 400,
            // then the payment, 150.
            var rows = Source("DS").Rows.Cast<DataRow>().Where(r => r["noteid"].ToString() == note).Select(r => r["C5"].ToString()).ToList();
            Assert.Equal(new[] { "400", "150" }, rows);
            var parameters = Screens.Field<Microsoft.Reporting.WinForms.ReportParameterCollection>(report.LocalReport, "Parameters");
            // The totals are report parameters in one-decimal form, 400.0 and 150.0.
            Assert.Equal(new[] { "400.0", "150.0" }, new[] { parameters["total"].Values[0], parameters["totalIn"].Values[0] });
        }

        // A booking of status N opened as the wedding list opens it (NoteWeddingsEdit) shows Save and its status's
        // buttons; its price changed and saved (Ctrl+S) is kept.
        [Fact]
        public void OpenedBookingIsSavedWithANewPrice()
        {
            // NoteF 'N' gives the booking the status whose buttons the test expects, and NoteF10
            // takes the first Wedding-Type value.
            var note = new SelveLor.Classes.Notes('N') { NoteTitle = "عريس التعديل", NoteF3 = "suit-edit", NoteF4 = "500", NoteF = 'N', NoteF5 = "100", NoteF6 = "0",
                NoteF7 = "0", NoteF10 = SelveLor.Classes.Database.SystemOptions.GetVal("Wedding-Type").Split('|')[0], NoteDate2 = new DateTime(2031, 7, 20), NoteDate3 = new DateTime(2031, 7, 22) };
            Assert.True(note.insert());
            UserParameter.CurrentUser.DefMoneyBox = "1001";
            Screens.Show(new Panel()).Dispose();
            var home = SelveLor.Welcome.StartForm.myHome;
            home.Show();
            // The id is set before TabMethod opens NoteWeddingsEdit, in the same order the wedding
            // list follows.
            SelveLor.Welcome.Globals.GlobalVars.idParameter = note.NoteId.ToString();
            home.TabMethod("new", "NoteWeddingsEdit", "NoteWeddingsEdit");
            Screens.Pump();
            Control booking = home.tabControl1.SelectedTab.Controls[0];
            // Save and every button of a status N booking must be visible.
            Assert.All(new[] { "btn_Save", "btn_TasleemZaboon", "btn_Pending", "btn_Cancel", "btn_DryClean" }, b => Assert.True(Screens.Find<Control>(booking, b).Visible));
            Screens.Find<TextBox>(booking, "price").Text = "550";
            // Ctrl+S is passed to the main form's private key handler while the booking's tab is
            // selected.
            typeof(SelveLor.Home.MainForm).GetMethod("MainForm_KeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(home, new object[] { null, new KeyEventArgs(Keys.Control | Keys.S) });
            // The saved price is read back from NoteF4 in the database.
            Assert.Equal("550", TestDb.Scalar(MoneyDatabase.Name, $"SELECT NoteF4 FROM notes WHERE NoteId = {note.NoteId}"));
        }
    }
}
