using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Notes
{
    /// <summary>
    /// The list of the suit bookings (the notes of NoteWeddings: category 'N' with a suit in NoteF3) as
    /// MainForm opens it for each of the wedding lists: type 2 the bookings made between the dates
    /// (NoteDate1), else those whose wedding (NoteDate2) is between them when dates are given; -999 and
    /// -991 the bookings of a suit (search: its id, -991 any id that holds it), -888 the user's own, -222
    /// those of a suit's first wear (NoteF8), -111 the premium ones (NoteChecked); state 'A' every booking
    /// but the cancelled, 'B' the same for the money list, 'R' those whose suit has not gone out (booked,
    /// returned or back from dry cleaning), else the bookings in that state (NoteF: N returned, T given
    /// to the customer, C cancelled, D at the dry cleaner, F back from it, P pending). columns: the
    /// columns shown (of: 1 booking day, 2 manual id, 3 state, 4 customer, 5 suit, 6 second suit,
    /// 7 address, 8 user, 9 type, 10 note, 11 wedding, 12 return, 13 first payment, 14 phone, 15 price).
    /// A text filters by customer, phone, suit or manual id; a double click opens the booking.
    /// </summary>
    public class NoteWeddingsAll : Style.PlainScreen
    {
        static readonly string[] titles = { "Id", "BookingDate", "ManualId", "Status", "AccountName", "Suit", "SecondSuit", "Address", "UserString",
            "NoteType", "Note", "WeddingDate", "ReturnDate", "FirstPayment", "TelNum", "Price" };
        static readonly string states = "ANTCDFP";
        readonly int type;
        readonly char state;
        readonly string search;
        readonly int[] columns;
        readonly DateTimePicker date1, date2;
        readonly CheckBox chk_Dates;
        readonly TextBox txt_Search, txt_Count, txt_Total;

        public NoteWeddingsAll(int type, string from, string to, int[] columns, char state, string search)
            : base(Functions.getLangStr("NoteWeddingsAll"), 2)
        {
            this.type = type; this.state = state; this.search = search ?? ""; this.columns = columns;
            date1 = Date("date1", Functions.getLangStr("FromDate"));
            date2 = Date("date2", Functions.getLangStr("ToDate"));
            chk_Dates = Field("", new CheckBox { Name = "chk_Dates", Text = Functions.getLangStr("ByDate"), ForeColor = System.Drawing.Color.White });
            txt_Search = Box("txt_Search", Functions.getLangStr("Search"));
            txt_Count = Box("txt_Count", Functions.getLangStr("Count"));
            txt_Total = Box("txt_Total", Functions.getLangStr("TotalPrice"));
            txt_Count.ReadOnly = txt_Total.ReadOnly = true;
            DateTime d;
            if (DateTime.TryParse(from, out d)) { date1.Value = d; chk_Dates.Checked = true; }
            if (DateTime.TryParse(to, out d)) date2.Value = d;
            Button("btn_Show", Functions.getLangStr("Show"), Resources.FunSearch, LoadRows);
            BackButton(Functions.getLangStr("Back"));
            LoadRows();
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            Welcome.Globals.GlobalVars.idParameter = Cell(row, 0);
            Open("NoteWeddingsEdit", Functions.getLangStr("NoteWeddingsEdit") + " #" + Cell(row, 0));
        }

        protected override void Bound()
        {
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                dgv.Columns[i].HeaderText = Functions.getLangStr(titles[i]);
                dgv.Columns[i].Visible = i > 0 && (columns == null || columns.Contains(i));
            }
        }

        void LoadRows()
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            List<string> where = new List<string> { "n.NoteCategory = 'N'", "IFNULL(n.NoteF3, '') <> ''" };
            if (state == 'A' || state == 'B') where.Add("IFNULL(n.NoteF, '') <> 'C'");
            else if (state == 'R') where.Add("n.NoteF IN ('A', 'N', 'F')");
            else if (states.Contains(state)) { where.Add("n.NoteF = @State"); cmd.Parameters.AddWithValue("@State", state.ToString()); }
            if (chk_Dates.Checked)
            {
                where.Add("DATE(" + (type == 2 ? "n.NoteDate1" : "n.NoteDate2") + ") BETWEEN DATE(@D1) AND DATE(@D2)");
                cmd.Parameters.AddWithValue("@D1", date1.Value.Date);
                cmd.Parameters.AddWithValue("@D2", date2.Value.Date);
            }
            if (type == -999) where.Add("(n.NoteF3 = @Suit OR n.NoteF9 = @Suit)");
            else if (type == -991) where.Add("(n.NoteF3 LIKE CONCAT('%', @Suit, '%') OR n.NoteF9 LIKE CONCAT('%', @Suit, '%'))");
            else if (type == -888) where.Add("n.NoteUsers = @User");
            else if (type == -222) where.Add("LOWER(n.NoteF8) = 'true'");
            else if (type == -111) where.Add("n.NoteChecked = 'Y'");
            cmd.Parameters.AddWithValue("@Suit", search);
            cmd.Parameters.AddWithValue("@User", UserParameter.CurrentUser.UserId.ToString());
            if (txt_Search.Text.Trim() != "")
            {
                where.Add("(IFNULL(a.AccountString, n.NoteTitle) LIKE @Text OR n.NoteF1 LIKE @Text OR n.NoteF3 LIKE @Text OR IFNULL(i.ItemString, '') LIKE @Text OR n.NoteManualId LIKE @Text)");
                cmd.Parameters.AddWithValue("@Text", "%" + txt_Search.Text.Trim() + "%");
            }
            cmd.Parameters.AddWithValue("@Sep", Welcome.Globals.GlobalVars.SEP.ToString());
            cmd.CommandText = "SELECT n.NoteId, DATE_FORMAT(n.NoteDate1, '%Y-%m-%d'), n.NoteManualId, n.NoteF, IFNULL(a.AccountString, n.NoteTitle), IFNULL(i.ItemString, n.NoteF3), " +
                "IFNULL(i2.ItemString, n.NoteF9), n.NoteF2, IFNULL(u.UserString, n.NoteUsers), n.NoteF10, n.NoteBody, DATE_FORMAT(n.NoteDate2, '%Y-%m-%d'), " +
                "DATE_FORMAT(n.NoteDate3, '%Y-%m-%d'), n.NoteF5, SUBSTRING_INDEX(n.NoteF1, @Sep, 1), n.NoteF4 " +
                "FROM notes AS n LEFT JOIN accounts AS a ON a.AccountId = n.NoteTitle LEFT JOIN items AS i ON i.ItemId = n.NoteF3 " +
                "LEFT JOIN items AS i2 ON i2.ItemId = n.NoteF9 LEFT JOIN users AS u ON u.UserId = n.NoteUsers " +
                "WHERE " + string.Join(" AND ", where) + " ORDER BY n.NoteDate2, n.NoteId;";
            DataTable rows = new DataTable();
            new MySqlDataAdapter(cmd).Fill(rows);
            cmd.Parameters.Clear();
            for (int i = 0; i < titles.Length; i++) rows.Columns[i].ColumnName = i + " " + titles[i];
            rows.Columns[3].ReadOnly = false;
            foreach (DataRow row in rows.Rows) row[3] = Functions.getLangStr("WeddingState" + row[3]);
            Fill(rows);
            txt_Count.Text = rows.Rows.Count.ToString();
            txt_Total.Text = rows.Rows.Cast<DataRow>().Sum(r => Number(r[15])).ToString("0.0");
        }
    }
}
