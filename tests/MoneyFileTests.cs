using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelveLor.Classes;
using Xunit;

namespace Enterprise.Tests
{
    // The money files' lists (MFileAll, MFileAppointment, MFileNotes) as the main window opens them.
    [Collection("SelveLor money")]
    public class MoneyFileTests : IDisposable
    {
        public MoneyFileTests(MoneyDatabase db) { }

        public void Dispose() => Screens.CloseMainWindow();

        // A file of the customer with one movement (its first row) today, and an appointment of
        // that row with the administrator in a room, with a note, as the file's screen saves them.
        static (long file, long note, string room) FileWithAppointment(string customer, string number, string body)
        {
            var file = new SelveLor.Classes.MoneyFile { MFileType = "FileIn", Acc1 = customer, FNumber = number };
            Assert.True(file.insert());
            var money = new Money { MoneyType = "MFile", MoneyString = "حركة " + number, MoneyDate = DateTime.Now, FileId = file.MoneyFileId };
            // Its four lines as the file's row saves them: the customer's, the box's, and the
            // customer's and the box's second amount (none here).
            money.MoneyDetailList.AddRange(new[] { CoreDatabase.Line(customer, 0, 40), CoreDatabase.Line("1001", 40, 0), CoreDatabase.Line(customer, 0, 0), CoreDatabase.Line("1001", 0, 0) });
            Assert.True(money.Insert());
            string room;
            using (var con = TestDb.Open(MoneyDatabase.Name))
            {
                TestDb.Exec(con, "INSERT INTO resources (ResourceString, ResourceType, ResourceProject, isActive) VALUES ('غرفة الملفات', 'Room', 0, 'Y')");
                room = TestDb.Scalar(MoneyDatabase.Name, "SELECT MAX(ResourceId) FROM resources").ToString();
            }
            var note = new Notes('M') { NoteF = 'Y', NoteAccountId = customer, NoteF1 = room, NoteF2 = "1", NoteF3 = "0", NoteF4 = "R", NoteF5 = "09:30-09:00", NoteF7 = number, NoteBody = body, NoteDate1 = DateTime.Today.AddHours(9) };
            Assert.True(note.insert());
            file.NoteID = money.MoneyId + "," + note.NoteId;
            Assert.True(file.update());
            return (file.MoneyFileId, note.NoteId, room);
        }

        static DataGridViewRow Row(Control screen, string column, string value) =>
            Screens.Find<DataGridView>(screen, "dgv").Rows.Cast<DataGridViewRow>().SingleOrDefault(r => r.Cells[column].Value.ToString() == value);

        // A double click of the user on the row.
        // A new income file saved with one row and no appointment: the row's movement is saved and
        // the file holds no note.
        [Fact]
        public void AFileWithARowWithoutAnAppointmentIsSaved()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون ملف بلا موعد");
            var screen = new SelveLor.Money.MFile.MoneyFile();
            using (Form window = Screens.Show(screen.PP))
            {
                Screens.Find<Label>(screen.PP, "lbl_AccId").Text = customer;
                Screens.Find<TextBox>(screen.PP, "txt_FNumber").Text = "م-75";
                Screens.Find<Label>(screen.PP, "lbl_AccMoneyId").Text = "1001";
                Screens.Find<Label>(screen.PP, "lbl_MInAccId").Text = "1001";
                Control row = Screens.Field<System.Collections.Generic.List<SelveLor.Money.MFile.MoneyFileControl>>(screen, "MoneyFileControl")[0];
                Screens.Find<TextBox>(row, "txt_MoneyString").Text = "كشف بلا موعد";
                Screens.Find<TextBox>(row, "txt_NegVal").Text = "30";
                Screens.Run(screen, "btn_Save_Click");
                Assert.Equal("|كشف بلا موعد", Convert.ToString(TestDb.Scalar(MoneyDatabase.Name, "SELECT CONCAT(f.NoteID, '|', m.MoneyString) FROM moneyfile AS f JOIN money AS m ON m.FileId = f.MoneyFileId WHERE f.FNumber = 'م-75'")));
            }
        }

        // A save refused for a row with an amount and no statement, saved again once its statement
        // is filled: each row's movement is saved once.
        [Fact]
        public void AFileSavedAfterARefusedSaveSavesEachRowOnce()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون ملف الحفظ الثاني");
            var screen = new SelveLor.Money.MFile.MoneyFile();
            using (Form window = Screens.Show(screen.PP))
            {
                Screens.Find<Label>(screen.PP, "lbl_AccId").Text = customer;
                Screens.Find<Label>(screen.PP, "lbl_AccMoneyId").Text = "1001";
                Screens.Find<Label>(screen.PP, "lbl_MInAccId").Text = "1001";
                var rows = Screens.Field<System.Collections.Generic.List<SelveLor.Money.MFile.MoneyFileControl>>(screen, "MoneyFileControl");
                Screens.Find<TextBox>(rows[0], "txt_MoneyString").Text = "كشف أول";
                Screens.Find<TextBox>(rows[0], "txt_NegVal").Text = "30";
                Screens.Find<TextBox>(rows[1], "txt_NegVal").Text = "20";
                Screens.Run(screen, "btn_Save_Click");
                Screens.Find<TextBox>(rows[1], "txt_MoneyString").Text = "كشف ثان";
                Screens.Run(screen, "btn_Save_Click");
                Assert.Equal("كشف أول,كشف ثان", Convert.ToString(TestDb.Scalar(MoneyDatabase.Name,
                    $"SELECT GROUP_CONCAT(m.MoneyString ORDER BY m.MoneyId) FROM moneyfile AS f JOIN money AS m ON m.FileId = f.MoneyFileId WHERE f.Acc1 = '{customer}'")));
            }
        }

        // A notes-only file, opened again from its list and saved, stays a notes-only file.
        [Fact]
        public void ANotesFileSavedAgainStaysANotesFile()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون ملف الملاحظات");
            Control screen = Screens.Open("MoneyFileNote");
            Screens.Find<Label>(screen, "lbl_AccId").Text = customer;
            Screens.Find<Label>(screen, "lbl_AccMoneyId").Text = "1001";
            Screens.Find<Label>(screen, "lbl_MInAccId").Text = "1001";
            Screens.Find<TextBox>(screen, "txt_noteMF").Text = "يراجع بعد أسبوع";
            Screens.Click(Screens.Find<Control>(screen, "btn_Save"));
            string id = Convert.ToString(TestDb.Scalar(MoneyDatabase.Name, $"SELECT MoneyFileId FROM moneyfile WHERE Acc1 = '{customer}'"));

            Control again = Screens.Open("MoneyFileNote" + id);
            Screens.Find<TextBox>(again, "txt_noteMF").Text = "يراجع بعد شهر";
            Screens.Click(Screens.Find<Control>(again, "btn_Save"));
            Assert.Equal("FilesNote|يراجع بعد شهر", TestDb.Scalar(MoneyDatabase.Name, $"SELECT CONCAT(MFileType, '|', SUBSTRING_INDEX(ONote, '|', 1)) FROM moneyfile WHERE MoneyFileId = {id}"));
        }

        // The list of the income files shows a saved file, opens it on a double click, and its
        // report of the day's movements holds the file's movement.
        [Fact]
        public void FilesListShowsASavedFileOpensItAndReportsItsMovement()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون ملف القائمة");
            var saved = FileWithAppointment(customer, "م-71", "");

            var screen = new SelveLor.Money.MFile.MFileAll("In");
            using (Form window = Screens.Show(screen.PP))
            {
                DataGridViewRow row = Row(screen.PP, "رقم الملف", "م-71");
                Assert.Equal("زبون ملف القائمة", row.Cells["اسم الحساب"].Value);

                Screens.DoubleClick(row);
                Assert.Equal("م-71", Screens.Find<TextBox>(Screens.Current(), "txt_FNumber").Text);

                // The report button opens its options, and a second click shows the day's movements.
                var print = screen.GetType().GetMethod("btn_print_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                var left = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                print.Invoke(screen, new object[] { null, left });
                print.Invoke(screen, new object[] { null, left });
                var report = Screens.Field<Microsoft.Reporting.WinForms.ReportViewer>(screen, "report");
                var lines = report.LocalReport.DataSources.Select(d => d.Value).OfType<DataTable>().SelectMany(t => t.Rows.Cast<DataRow>()).ToList();
                Assert.Contains(lines, r => r["C1"].ToString() == saved.file.ToString() && r["C4"].ToString() == "حركة م-71");
            }
        }

        // The appointments' list shows the appointment booked in the room with the user, opens
        // its file on a double click, and prints it.
        [Fact]
        public void AppointmentsListShowsTheBookedAppointmentOpensItsFileAndPrintsIt()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الموعد");
            var saved = FileWithAppointment(customer, "م-72", "مراجعة الموعد");

            var screen = new SelveLor.Money.MFile.MFileAppointment();
            using (Form window = Screens.Show(screen.PP))
            {
                Screens.Find<ComboBox>(screen.PP, "Cmb_Room").SelectedValue = int.Parse(saved.room);
                DataGridViewRow row = Row(screen.PP, "الرقم", saved.note.ToString());
                Assert.Equal("زبون الموعد|09:30-09:00|م-72|مراجعة الموعد", string.Join("|", row.Cells["اسم الحساب"].Value, row.Cells["الوقت"].Value, row.Cells["رقم الملف"].Value, row.Cells["الملاحظة"].Value));

                Screens.Run(screen, "btn_Print_Click");
                var report = Screens.Field<Microsoft.Reporting.WinForms.ReportViewer>(screen, "report");
                Assert.Equal("زبون الموعد", report.LocalReport.DataSources.Select(d => d.Value).OfType<DataTable>().Single().Rows[0]["C1"]);

                Screens.DoubleClick(row);
                Assert.Equal("م-72", Screens.Find<TextBox>(Screens.Current(), "txt_FNumber").Text);
            }
        }

        // The notes' list shows the notes of the chosen account, and of them those holding the
        // searched word.
        [Fact]
        public void NotesListShowsTheNotesOfTheAccountHoldingTheWord()
        {
            string customer = CoreDatabase.NewAccount("6", "زبون الملاحظة");
            FileWithAppointment(customer, "م-73", "يحضر صورة الأشعة");
            FileWithAppointment(CoreDatabase.NewAccount("6", "زبون آخر"), "م-74", "يحضر صورة أخرى");

            var screen = new SelveLor.Money.MFile.MFileNotes();
            using (Form window = Screens.Show(screen.PP))
            {
                var dgv = Screens.Find<DataGridView>(screen.PP, "dgv");
                Screens.Find<Label>(screen.PP, "lbl_AccId").Text = customer;
                Assert.Equal(new[] { "زبون الملاحظة|م-73|يحضر صورة الأشعة" },
                    dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["اسم الحساب"].Value + "|" + r.Cells["رقم الملف"].Value + "|" + r.Cells["الملاحظة"].Value));

                Screens.Find<TextBox>(screen.PP, "txt_SearchStr").Text = "أخرى";
                screen.GetType().GetMethod("txt_SearchStr_KeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { null, new KeyPressEventArgs('\r') });
                Assert.Empty(dgv.Rows);
            }
        }
    }
}
