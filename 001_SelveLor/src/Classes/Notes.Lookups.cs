using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public partial class Notes
    {
        /// <summary>Any note names the account (not this note's own account).</summary>
        public bool CheckExist(string accountId)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@id", accountId ?? "");
            MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM notes WHERE NoteAccountId = @id);";
            bool exists = System.Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar()) == 1;
            MySQLClass.cmd1.Parameters.Clear();
            return exists;
        }

        /// <summary>Puts the note in the state state (NoteF: 'N' returned, 'T' delivered, 'P' pending...); the row stays.</summary>
        public bool delete(char state)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@NoteId", NoteId);
                MySQLClass.cmd1.Parameters.AddWithValue("@State", state.ToString());
                MySQLClass.cmd1.CommandText = "UPDATE notes SET NoteF = @State WHERE NoteId = @NoteId;";
                MySQLClass.cmd1.ExecuteNonQuery();
                NoteF = state;
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// The bookings of a suit that count against a new one: the other notes (not noteId) that
        /// name the suit as their first (NoteF3) or second (NoteF9) suit and are not cancelled ('C').
        /// </summary>
        private const string OtherBookings = "FROM notes WHERE NoteId <> @NoteId AND IFNULL(NoteF, '') <> 'C' AND (NoteF3 = @Suit OR NoteF9 = @Suit)";

        private static long CountOf(string where, string suit, long noteId, params (string name, object value)[] more)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@Suit", suit ?? "");
            cmd.Parameters.AddWithValue("@NoteId", noteId);
            foreach (var p in more) cmd.Parameters.AddWithValue(p.name, p.value);
            cmd.CommandText = "SELECT COUNT(*) " + where + ";";
            long n = Convert.ToInt64(cmd.ExecuteScalar());
            cmd.Parameters.Clear();
            return n;
        }

        /// <summary>The suit is booked by another note for a wedding within days days (before or after) of date.</summary>
        public static bool Before1After1(string suit, DateTime date, long noteId, int days)
        {
            return CountOf(OtherBookings + " AND ABS(DATEDIFF(NoteDate2, @Date)) <= @Days", suit, noteId, ("@Date", date.Date), ("@Days", days)) > 0;
        }

        /// <summary>
        /// The suit is out with another note between the wedding and the return date: its own
        /// wedding-to-return span, widened by a day before and after, meets this one's.
        /// </summary>
        public static bool Before1After2(string suit, DateTime returnDate, DateTime weddingDate, long noteId)
        {
            return CountOf(OtherBookings + " AND DATE(NoteDate2) <= DATE_ADD(@Return, INTERVAL 1 DAY) AND DATE(NoteDate3) >= DATE_SUB(@Wedding, INTERVAL 1 DAY)",
                suit, noteId, ("@Return", returnDate.Date), ("@Wedding", weddingDate.Date)) > 0;
        }

        /// <summary>The suit is booked by another note as its first wear (NoteF8 "True") for a wedding after date.</summary>
        public static bool thereBeforeFirst(string suit, DateTime date, long noteId)
        {
            return CountOf(OtherBookings + " AND LOWER(NoteF8) = 'true' AND DATE(NoteDate2) > @Date", suit, noteId, ("@Date", date.Date)) > 0;
        }

        /// <summary>How many notes have booked the suit as their first (column "3", NoteF3) or second ("9", NoteF9) suit.</summary>
        public static string getCounts(string suit, string column)
        {
            return CountOf("FROM notes WHERE NoteF" + (column == "9" ? "9" : "3") + " = @Suit AND NoteId <> @NoteId", suit, -1).ToString();
        }

        /// <summary>
        /// The payments of the booking noteId by accountId: the credit lines of the account in the
        /// vouchers of the note (money.FileId), as moneyId, date (التاريخ), amount (الدفعة) and detid,
        /// by date.
        /// </summary>
        public static DataTable getMoneyNotes(string noteId, string accountId)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@NoteId", noteId ?? "");
            cmd.Parameters.AddWithValue("@AccountId", accountId ?? "");
            cmd.CommandText = "SELECT CAST(m.MoneyId AS CHAR) AS moneyId, DATE_FORMAT(m.MoneyDate, '%Y-%m-%d %h:%i %p') AS `التاريخ`, CAST(d.MoneyNeg AS CHAR) AS `الدفعة`, " +
                "CAST(d.DetId AS CHAR) AS detid FROM money AS m JOIN moneydet AS d ON d.MoneyId = m.MoneyId " +
                "WHERE m.FileId = @NoteId AND d.theAccountId = @AccountId AND d.MoneyNeg <> 0 AND m.isActive = 'Y' ORDER BY m.MoneyDate, d.DetId;";
            DataTable dt = new DataTable();
            new MySqlDataAdapter(cmd).Fill(dt);
            cmd.Parameters.Clear();
            return dt;
        }

        /// <summary>
        /// The payments (as text, by date) of the notes that condition picks, by note id; condition is
        /// SQL over the notes (n) and the paying accounts (acc).
        /// </summary>
        public static Dictionary<string, List<string>> getMoneyNotesAll(string condition)
        {
            var all = new Dictionary<string, List<string>>();
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.CommandText = "SELECT n.NoteId, d.MoneyNeg FROM notes AS n JOIN money AS m ON m.FileId = n.NoteId JOIN moneydet AS d ON d.MoneyId = m.MoneyId " +
                "JOIN accounts AS acc ON acc.AccountId = d.theAccountId WHERE (" + condition + ") AND d.MoneyNeg <> 0 AND m.isActive = 'Y' ORDER BY m.MoneyDate, d.DetId;";
            using (MySqlDataReader r = cmd.ExecuteReader())
                while (r.Read())
                {
                    string id = r.GetValue(0).ToString();
                    if (!all.ContainsKey(id)) all[id] = new List<string>();
                    all[id].Add(r.GetValue(1).ToString());
                }
            return all;
        }

        /// <summary>Another note (not noteId) of the account made on the same day (date as DateOnlyFormat), or null.</summary>
        public static Notes retreiveNote2(long noteId, string accountId, string date)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@NoteId", noteId);
            cmd.Parameters.AddWithValue("@AccountId", accountId ?? "");
            cmd.Parameters.AddWithValue("@Date", date ?? "");
            cmd.CommandText = "SELECT NoteId FROM notes WHERE NoteId <> @NoteId AND NoteTitle = @AccountId AND DATE(NoteDate1) = DATE(@Date) AND IFNULL(NoteF, '') <> 'C' ORDER BY NoteId LIMIT 1;";
            object id = cmd.ExecuteScalar();
            if (id == null || id == DBNull.Value) return null;
            Notes note = new Notes('N');
            return note.retrieve(Convert.ToInt64(id)) ? note : null;
        }

        /// <summary>
        /// The tasks (notes of category 'T') for the tasks' screen: id (hidden by the screen), title,
        /// date, priority, repetition, user and description; userId "1" (the administrator) sees every
        /// user's tasks, any other user his own; past "No" leaves out the tasks before today.
        /// </summary>
        public DataTable GetTask(string userId, string past)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@UserId", userId ?? "");
            cmd.CommandText = "SELECT n.NoteId, n.NoteTitle AS `العنوان`, n.NoteDate1 AS `التاريخ`, n.NoteF1 AS `الأولوية`, n.NoteF3 AS `التكرار`, " +
                "IFNULL(u.UserString, n.NoteUsers) AS `المستخدم`, n.NoteBody AS `الوصف` FROM notes AS n LEFT JOIN users AS u ON u.UserId = n.NoteUsers " +
                "WHERE n.NoteCategory = 'T' AND IFNULL(n.NoteF, 'A') <> 'N'" + (userId == "1" ? "" : " AND n.NoteUsers = @UserId") +
                (past == "Yes" ? "" : " AND DATE(n.NoteDate1) >= CURDATE()") + " ORDER BY n.NoteDate1;";
            DataTable dt = new DataTable();
            new MySqlDataAdapter(cmd).Fill(dt);
            cmd.Parameters.Clear();
            return dt;
        }

        /// <summary>Deletes the note id for good.</summary>
        public static bool removeNote(long id)
        {
            return new Notes('N') { NoteId = id }.PermenantDelete();
        }

        /// <summary>The note id, or a new note ('N') when there is none.</summary>
        public static Notes retreiveNote(long id)
        {
            Notes note = new Notes('N');
            return note.retrieve(id) ? note : new Notes('N');
        }

        /// <summary>
        /// The appointment slot name (its label, kept in NoteF13) of day datetime is taken by another
        /// money-file appointment (category 'M', not this note) of the same kind (NoteF3 = sysType)
        /// in the room (NoteF1) or with the user (NoteF2).
        /// </summary>
        public bool CheckAvailableTime(string room, string user, string sysType, string datetime, string name)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@NoteId", NoteId);
            cmd.Parameters.AddWithValue("@Room", room ?? "");
            cmd.Parameters.AddWithValue("@User", user ?? "");
            cmd.Parameters.AddWithValue("@SysType", sysType ?? "");
            cmd.Parameters.AddWithValue("@Date", datetime ?? "");
            cmd.Parameters.AddWithValue("@Name", name ?? "");
            cmd.CommandText = "SELECT COUNT(*) FROM notes WHERE NoteCategory = 'M' AND NoteId <> @NoteId AND NoteF3 = @SysType AND DATE(NoteDate1) = DATE(@Date) " +
                "AND NoteF13 = @Name AND (NoteF1 = @Room OR NoteF2 = @User);";
            bool taken = Convert.ToInt64(cmd.ExecuteScalar()) > 0;
            cmd.Parameters.Clear();
            return taken;
        }
    }
}
