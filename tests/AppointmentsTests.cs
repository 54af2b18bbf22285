using System;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using Xunit;

namespace Enterprise.Tests
{
    // The appointments of 001's notes folder, opened from the main window's tabs (MainForm.TabLoad).
    [Collection("SelveLor money")]
    public class AppointmentsTests : IDisposable
    {
        public AppointmentsTests(MoneyDatabase db) { }

        public void Dispose() => Screens.CloseMainWindow();

        static string Room(string name)
        {
            var room = new Resources { ResourceString = name };
            Assert.True(room.insert());
            return room.ResourceId.ToString();
        }

        static long Count(string room) =>
            Convert.ToInt64(TestDb.Scalar(MoneyDatabase.Name, $"SELECT COUNT(*) FROM notes WHERE NoteCategory = 'A' AND NoteRoomId = {room}"));

        // Fills the booking screen (Appointment): the account and the room as their searchers choose them, the day and the times.
        static void Fill(Control screen, string account, string room, int hour, int minutes)
        {
            Screens.Find<Label>(screen, "lbl_accId").Text = account;
            Screens.Find<Label>(screen, "lbl_RoomId").Text = room;
            var day = new DateTime(2030, 5, 5);
            Screens.Find<DateTimePicker>(screen, "txt_Date").Value = day;
            Screens.Find<DateTimePicker>(screen, "txt_StartTime").Value = day.AddHours(hour);
            Screens.Find<DateTimePicker>(screen, "txt_EndTime").Value = day.AddHours(hour).AddMinutes(minutes);
        }

        // A booking in a free slot is saved for the signed-in user (whom the screen puts in its user
        // box); opened again by its id (as the list of appointments opens it) it is changed and saved
        // over itself, its own slot being no clash.
        [Fact]
        public void AppointmentInAFreeSlotIsSavedAndEditedByItsId()
        {
            string account = CoreDatabase.NewAccount("6", "زبون الموعد");
            string room = Room("غرفة الموعد");
            Control screen = Screens.Open("Appointment");
            Fill(screen, account, room, 10, 60);
            Screens.Find<TextBox>(screen, "txt_Note").Text = "فحص";
            Screens.Click(Screens.Find<Control>(screen, "btn_SaveAppointment"));
            string id = Convert.ToString(TestDb.Scalar(MoneyDatabase.Name, $"SELECT MAX(NoteId) FROM notes WHERE NoteRoomId = {room}"));
            Assert.Equal($"{account}|1|2030-05-05 10:00|11:00|فحص", TestDb.Scalar(MoneyDatabase.Name,
                $"SELECT CONCAT(NoteAccountId, '|', NoteUsers, '|', DATE_FORMAT(NoteDate2, '%Y-%m-%d %H:%i'), '|', DATE_FORMAT(NoteDate3, '%H:%i'), '|', NoteBody) FROM notes WHERE NoteId = {id}"));

            Control edit = Screens.Open("Appointment" + id);
            Assert.Equal(account, Screens.Find<Label>(edit, "lbl_accId").Text);
            Screens.Find<TextBox>(edit, "txt_Note").Text = "متابعة";
            Screens.Click(Screens.Find<Control>(edit, "btn_SaveAppointment"));
            Assert.Equal(1L, Count(room));
            Assert.Equal("متابعة", TestDb.Scalar(MoneyDatabase.Name, $"SELECT NoteBody FROM notes WHERE NoteId = {id}"));
        }

        // A booking whose account is chosen by its name (typed, then Return) is saved, and saved again
        // in its screen with another note: it keeps its account.
        [Fact]
        public void AppointmentSavedTwiceInItsScreenKeepsItsAccount()
        {
            string account = CoreDatabase.NewAccount("6", "زبون الحفظ الثاني");
            string room = Room("غرفة الحفظ الثاني");
            Control screen = Screens.Open("Appointment");
            Fill(screen, account, room, 12, 30);
            TextBox name = Screens.Find<TextBox>(screen, "txt_AccountString");
            name.Text = "زبون الحفظ الثاني";
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(name, new object[] { new KeyEventArgs(Keys.Return) });
            Screens.Click(Screens.Find<Control>(screen, "btn_SaveAppointment"));
            Screens.Find<TextBox>(screen, "txt_Note").Text = "ثانية";
            Screens.Click(Screens.Find<Control>(screen, "btn_SaveAppointment"));
            Assert.Equal($"{account}|ثانية", TestDb.Scalar(MoneyDatabase.Name, $"SELECT CONCAT(NoteAccountId, '|', NoteBody) FROM notes WHERE NoteRoomId = {room}"));
        }

        // A booking that overlaps another in the same room is refused and the clash is listed; the
        // same times in another room are free.
        [Fact]
        public void AppointmentInATakenSlotIsRefused()
        {
            string account = CoreDatabase.NewAccount("6", "زبون التعارض");
            string room = Room("غرفة التعارض"), other = Room("غرفة أخرى");
            using (var con = TestDb.Open(MoneyDatabase.Name))
                TestDb.Exec(con, "INSERT INTO notes (NoteCategory, NoteF, NoteUsers, NoteAccountId, NoteRoomId, NoteDate1, NoteDate2, NoteDate3) " +
                    $"VALUES ('A', 'Y', '1', '{account}', {room}, '2030-05-05', '2030-05-05 09:00', '2030-05-05 10:00')");
            Control screen = Screens.Open("Appointment");
            Fill(screen, account, room, 9, 30);
            Screens.Click(Screens.Find<Control>(screen, "btn_SaveAppointment"));
            Assert.Equal(1L, Count(room));
            Assert.Equal(1, Screens.Find<DataGridView>(screen, "grd_ConflictTimes").RowCount);

            Screens.Find<Label>(screen, "lbl_RoomId").Text = other;
            Screens.Click(Screens.Find<Control>(screen, "btn_SaveAppointment"));
            Assert.Equal(1L, Count(other));
        }

        // The extra times (TimeAdd): a booking of the account is saved; the same booking again is
        // refused as taken.
        [Fact]
        public void ExtraTimeBookedTwiceIsRefused()
        {
            string account = CoreDatabase.NewAccount("6", "زبون الوقت الإضافي");
            string room = Room("غرفة الوقت الإضافي");
            Control screen = Screens.Open("TimeAdd");
            Screens.Find<Label>(screen, "BuyAccountId").Text = account;
            Screens.Find<Label>(screen, "RoomId").Text = room;
            Screens.Find<Label>(screen, "UserId").Text = "1";
            var start = Screens.Find<DateTimePicker>(screen, "TimeStart");
            Screens.Find<DateTimePicker>(screen, "TimeEnd").Value = start.Value.Date.AddHours(15);
            start.Value = start.Value.Date.AddHours(14);
            for (int i = 0; i < 2; i++) Screens.Click(Screens.Find<PictureBox>(screen, "IMGBTN1"));
            Assert.Equal("الموعد محجوز", Screens.Find<Label>(screen, "noteLabel").Text);
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar(MoneyDatabase.Name, $"SELECT COUNT(*) FROM notes WHERE NoteCategory = 'T' AND NoteRoomId = {room}")));
        }

        // The older booking screen (AddAppointment) saves an appointment within the working hours
        // and lists it.
        [Fact]
        public void AddAppointmentSavesWithinTheWorkingHours()
        {
            string account = CoreDatabase.NewAccount("6", "زبون الحجز");
            string room = Room("غرفة الحجز");
            Control screen = Screens.Open("AddAppointment");
            Screens.Find<Label>(screen, "BuyAccountId").Text = account;
            Screens.Find<Label>(screen, "RoomId").Text = room;
            Screens.Find<Label>(screen, "UserId").Text = "1";
            Screens.Find<DateTimePicker>(screen, "DateText").Value = new DateTime(2030, 6, 6);
            var start = Screens.Find<DateTimePicker>(screen, "TimeStart");
            var end = Screens.Find<DateTimePicker>(screen, "TimeEnd");
            end.Value = start.Value.Date.AddHours(12);
            start.Value = start.Value.Date.AddHours(11);
            string save = SelveLor.Global.Functions.getLangStr("Save");
            Screens.Click(screen.Controls.OfType<PictureBox>().First(b => b.Controls[0].Text == save));
            Assert.Equal("2030-06-06|11:00|12:00", TestDb.Scalar(MoneyDatabase.Name,
                $"SELECT CONCAT(DATE_FORMAT(NoteDate1, '%Y-%m-%d'), '|', DATE_FORMAT(NoteDate2, '%H:%i'), '|', DATE_FORMAT(NoteDate3, '%H:%i')) FROM notes WHERE NoteRoomId = {room}"));
            Assert.Contains("زبون الحجز", Screens.Find<DataGridView>(screen, "dataGridView_Times").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)));
        }

        // An appointment of another day, opened from the older screen's list (a double click), shows
        // its times and is saved over itself with them.
        [Fact]
        public void AddAppointmentEditsAnAppointmentOfAnotherDay()
        {
            string account = CoreDatabase.NewAccount("6", "زبون التعديل");
            string room = Room("غرفة التعديل");
            using (var con = TestDb.Open(MoneyDatabase.Name))
                TestDb.Exec(con, "INSERT INTO notes (NoteCategory, NoteF, NoteUsers, NoteAccountId, NoteRoomId, NoteDate1, NoteDate2, NoteDate3, NoteBody) " +
                    $"VALUES ('A', 'Y', '1', '{account}', {room}, '2030-07-07', '2030-07-07 10:00', '2030-07-07 11:00', 'أول')");
            string id = Convert.ToString(TestDb.Scalar(MoneyDatabase.Name, $"SELECT NoteId FROM notes WHERE NoteRoomId = {room}"));
            Control screen = Screens.Open("AddAppointment");
            var list = Screens.Find<DataGridView>(screen, "dataGridView_Times");
            list.CurrentCell = list.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[6].Value) == id).Cells[0];
            typeof(Control).GetMethod("OnMouseDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
            Screens.Find<TextBox>(screen, "noteString").Text = "ثان";
            string save = SelveLor.Global.Functions.getLangStr("Save");
            Screens.Click(screen.Controls.OfType<PictureBox>().First(b => b.Controls[0].Text == save));
            Assert.Equal("2030-07-07|10:00|11:00|ثان", TestDb.Scalar(MoneyDatabase.Name,
                $"SELECT CONCAT(DATE_FORMAT(NoteDate1, '%Y-%m-%d'), '|', DATE_FORMAT(NoteDate2, '%H:%i'), '|', DATE_FORMAT(NoteDate3, '%H:%i'), '|', NoteBody) FROM notes WHERE NoteRoomId = {room}"));
        }

        // The extra times of an account on a day (Times.GetTimesBy3) with no room and no user given list that day's booking.
        [Fact]
        public void ExtraTimesOfADayAreListedWithoutARoomOrUser()
        {
            string account = CoreDatabase.NewAccount("6", "زبون يوم الأوقات");
            string room = Room("غرفة يوم الأوقات");
            TestDb.Exec(MoneyDatabase.Name, "INSERT INTO notes (NoteCategory, NoteF, NoteUsers, NoteAccountId, NoteRoomId, NoteDate1, NoteDate2, NoteDate3) " +
                $"VALUES ('T', 'A', '1', '{account}', {room}, '2030-09-09', '2030-09-09 09:00', '2030-09-09 10:00')");
            Assert.Equal(1, new Times().GetTimesBy3(account, new DateTime(2030, 9, 9)).Rows.Count);
        }

        // The booking screen's suggestions for a day leave out only that day's bookings of the room: a booking at 10:00
        // on the next day keeps 10:00 among them.
        [Fact]
        public void SuggestedTimesIgnoreTheRoomsBookingsOfOtherDays()
        {
            string account = CoreDatabase.NewAccount("6", "زبون الاقتراح");
            string room = Room("غرفة الاقتراح");
            using (var con = TestDb.Open(MoneyDatabase.Name))
                TestDb.Exec(con, "INSERT INTO notes (NoteCategory, NoteF, NoteUsers, NoteAccountId, NoteRoomId, NoteDate1, NoteDate2, NoteDate3) " +
                    $"VALUES ('A', 'Y', '1', '{account}', {room}, '2030-05-06', '2030-05-06 10:00', '2030-05-06 11:00')");
            Control screen = Screens.Open("Appointment");
            Fill(screen, account, room, 9, 60);
            Assert.Contains(new DateTime(2030, 5, 5, 10, 0, 0).ToString("hh:mm tt"), Screens.Find<DataGridView>(screen, "grd_suggestedTimes").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[1].Value)));
        }

        // The doctor's list of appointments (DRAppointmentAll) shows an afternoon appointment's hour as such, and the
        // type of the patient's latest file.
        [Fact]
        public void DoctorsAppointmentsShowTheAfternoonAndTheLatestFile()
        {
            string patient = CoreDatabase.NewAccount("6", "مريض المواعيد");
            TestDb.Exec(MoneyDatabase.Name, $"INSERT INTO moneyfile (mfiletype, acc1) VALUES ('Old', '{patient}'), ('New', '{patient}'); " +
                $"INSERT INTO drappointment (AccId, ComeWithDate, CheckedOrNot, ADate, info) VALUES ('{patient}', '1', 0, '2030-05-05 14:30', '');");
            var row = DRAppointment.AllAppointment(patient, "", "2030-05-05", "2030-05-05").Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("New|2030-05-05 14:30", row[2] + "|" + row["تاريخ الحضور"]);
        }

        // The list of appointments (AppointmentAll) searched for one user, then with the user box
        // cleared (which empties its id) and searched again, shows every user's appointments.
        [Fact]
        public void AppointmentsListedAgainWithTheUserClearedShowEveryUser()
        {
            string account = CoreDatabase.NewAccount("6", "زبون القائمة");
            string room = Room("غرفة القائمة");
            using (var con = TestDb.Open(MoneyDatabase.Name))
                TestDb.Exec(con, "INSERT INTO notes (NoteCategory, NoteF, NoteUsers, NoteAccountId, NoteRoomId, NoteDate1, NoteDate2, NoteDate3) VALUES " +
                    $"('A', 'Y', '1', '{account}', {room}, '2030-08-08', '2030-08-08 09:00', '2030-08-08 10:00'), " +
                    $"('A', 'Y', '2', '{account}', {room}, '2030-08-08', '2030-08-08 11:00', '2030-08-08 12:00')");
            Control screen = Screens.Open("AppointmentAll");
            Screens.Find<DateTimePicker>(screen, "txt_StartDate").Value = new DateTime(2030, 8, 8);
            Screens.Find<DateTimePicker>(screen, "txt_EndDate").Value = new DateTime(2030, 8, 8);
            Screens.Find<Label>(screen, "lbl_RoomId").Text = room;
            Screens.Find<Label>(screen, "lbl_UserId").Text = "2";
            Screens.Click(Screens.Find<Control>(screen, "btn_Search"));
            Assert.Equal(1, Screens.Find<DataGridView>(screen, "dgv_Times").RowCount);

            Screens.Find<Label>(screen, "lbl_UserId").Text = "";
            Screens.Click(Screens.Find<Control>(screen, "btn_Search"));
            Assert.Equal(2, Screens.Find<DataGridView>(screen, "dgv_Times").RowCount);
        }
    }
}
