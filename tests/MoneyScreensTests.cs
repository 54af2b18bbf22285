using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using Xunit;

namespace Enterprise.Tests
{
    // The money screens written for the port (journal lists, cheques, currency, insurance,
    // maintenance, rent, incomes and outcomes...), opened from the main window as a user opens them.
    [Collection("SelveLor money")]
    public class MoneyScreensTests : IDisposable
    {
        public MoneyScreensTests(MoneyDatabase db) { }

        public void Dispose() => Screens.CloseMainWindow();

        static long Scalar(string sql) => Convert.ToInt64(TestDb.Scalar(MoneyDatabase.Name, sql));

        static string Text(string sql) => Convert.ToString(TestDb.Scalar(MoneyDatabase.Name, sql));

        static Label MessageOf(Control screen) => Screens.Find<Label>(screen, "lbl_Message");

        static string[] Column(Control screen, string column) =>
            Screens.Find<DataGridView>(screen, "dgv").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();

        static void DoubleClick(DataGridViewRow row) =>
            typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(row.DataGridView, new object[] { new DataGridViewCellEventArgs(0, row.Index) });

        static Money Entry(string type, string note, params MoneyDet[] lines)
        {
            var money = new Money { MoneyType = type, MoneyString = note, MoneyNotes1 = note, MoneyDate = DateTime.Now };
            money.MoneyDetailList.AddRange(lines);
            Assert.True(money.Insert());
            return money;
        }

        // The journal entries' list shows the two saved entries with their values, finds one by a
        // word of its note, and opens it on a double click.
        [Fact]
        public void JournalListShowsTheEntriesFindsOneByItsNoteAndOpensIt()
        {
            string expense = CoreDatabase.NewAccount("5", "مصروف قائمة القيود");
            long first = Entry("ByHand", "قيد الإيجار الأول", CoreDatabase.Line(expense, 70, 0), CoreDatabase.Line("1001", 0, 70)).MoneyId;
            long second = Entry("ByHand", "قيد الكهرباء", CoreDatabase.Line(expense, 30, 0), CoreDatabase.Line("1001", 0, 30)).MoneyId;

            Control list = Screens.Open("MoneyByHandIn");
            Screens.Pump();
            var ids = Column(list, "#");
            Assert.Contains(first.ToString(), ids);
            Assert.Contains(second.ToString(), ids);
            Assert.DoesNotContain(ids, id => Text($"SELECT MoneyType FROM money WHERE MoneyId = {id}") != "ByHand");

            Screens.Find<TextBox>(list, "txt_Search").Text = "الإيجار";
            Screens.Click(Screens.Find<Control>(list, "btn_Show"));
            Screens.Pump();
            var row = Screens.Find<DataGridView>(list, "dgv").Rows.Cast<DataGridViewRow>().Single();
            Assert.Equal(first.ToString(), row.Cells["#"].Value.ToString());
            Assert.Equal(70.0, Convert.ToDouble(row.Cells["Value"].Value));

            DoubleClick(row);
            Assert.Equal("قيد الإيجار الأول", Screens.Find<TextBox>(Screens.Current(), "txt_MoneyString").Text);
        }
    }
}
