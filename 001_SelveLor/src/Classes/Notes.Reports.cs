using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public partial class Notes
    {
        /// <summary>
        /// The suit bookings (notes 'N' that name a suit in suitColumn, NoteF3 or NoteF9) with their
        /// customer (a) and suit (i), cancelled ones ('C') left out.
        /// </summary>
        private static string Weddings(string suitColumn = "NoteF3") =>
            " FROM notes AS n LEFT JOIN accounts AS a ON a.AccountId = n.NoteTitle LEFT JOIN items AS i ON i.ItemId = n." + suitColumn +
            " WHERE n.NoteCategory = 'N' AND IFNULL(n." + suitColumn + ", '') <> '' AND IFNULL(n.NoteF, '') <> 'C'";

        private const string WeddingCustomer = "IFNULL(a.AccountString, n.NoteTitle)", WeddingSuit = "IFNULL(i.ItemString, n.NoteF3)", WeddingBetween = " BETWEEN DATE(@D1) AND DATE(@D2)";

        private static DataTable WeddingTable(string sql, string d1, string d2, string text = "")
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@D1", d1 ?? "");
            cmd.Parameters.AddWithValue("@D2", d2 ?? "");
            cmd.Parameters.AddWithValue("@Text", text ?? "");
            cmd.CommandText = sql;
            DataTable dt = new DataTable();
            new MySqlDataAdapter(cmd).Fill(dt);
            cmd.Parameters.Clear();
            return dt;
        }

        /// <summary>
        /// The bookings of the daily rental report: 0 the weddings of today (suits going out), 1 the
        /// suits due back today, 2 the bookings made between d1 and d2, 3 the weddings between d1 and
        /// d2, as C1 booking, C2 customer, C3 suit, C4 wedding, C5 return, C6 price, C7 state; 4 the
        /// rentals of each suit (first or second) with its wedding between the dates, by suit (C2),
        /// as C1 customer, C3 wedding, C4 return and C5 left empty for the report's numbering.
        /// </summary>
        public static DataTable getNotesReport(int type, string d1, string d2)
        {
            if (type == 4)
                return WeddingTable("SELECT " + WeddingCustomer + " AS C1, " + WeddingSuit + " AS C2, DATE_FORMAT(n.NoteDate2, '%Y-%m-%d') AS C3, DATE_FORMAT(n.NoteDate3, '%Y-%m-%d') AS C4, '' AS C5" +
                    Weddings() + " AND DATE(n.NoteDate2)" + WeddingBetween + " UNION ALL SELECT " + WeddingCustomer + ", IFNULL(i.ItemString, n.NoteF9), DATE_FORMAT(n.NoteDate2, '%Y-%m-%d'), DATE_FORMAT(n.NoteDate3, '%Y-%m-%d'), ''" +
                    Weddings("NoteF9") + " AND DATE(n.NoteDate2)" + WeddingBetween + " ORDER BY C2, C3;", d1, d2);
            string[] when = { "DATE(n.NoteDate2) = CURDATE()", "DATE(n.NoteDate3) = CURDATE()", "DATE(n.NoteDate1)" + WeddingBetween, "DATE(n.NoteDate2)" + WeddingBetween };
            return WeddingTable("SELECT CAST(n.NoteId AS CHAR) AS C1, " + WeddingCustomer + " AS C2, " + WeddingSuit + " AS C3, DATE_FORMAT(n.NoteDate2, '%Y-%m-%d') AS C4, " +
                "DATE_FORMAT(n.NoteDate3, '%Y-%m-%d') AS C5, n.NoteF4 AS C6, n.NoteF AS C7" + Weddings() + " AND " + when[type] + " ORDER BY n.NoteDate2, n.NoteId;", d1, d2);
        }

        /// <summary>
        /// The summary of the bookings with their wedding between d1 and d2: their count (C2) and
        /// total price (C3) by C1, which is for type 0 the wedding type, 1 the state, 2 the suit,
        /// 3 the user who made them and 4 the wedding day.
        /// </summary>
        public static DataTable getNotesReport5(int type, string d1, string d2)
        {
            string[] by = { "n.NoteF10", "n.NoteF", WeddingSuit, "IFNULL(u.UserString, n.NoteUsers)", "DATE_FORMAT(n.NoteDate2, '%Y-%m-%d')" };
            return WeddingTable("SELECT " + by[type] + " AS C1, COUNT(*) AS C2, SUM(n.NoteF4 + 0) AS C3" + Weddings().Replace(" WHERE", " LEFT JOIN users AS u ON u.UserId = n.NoteUsers WHERE") +
                " AND DATE(n.NoteDate2)" + WeddingBetween + " GROUP BY C1 ORDER BY C1;", d1, d2);
        }

        /// <summary>
        /// The suits (items, not groups) whose id or group (ItemParent) is item, or whose name holds it, that no booking
        /// holds (as first or second suit) between d1 and d2 (from its wedding to its return), as
        /// C1 id, C2 name.
        /// </summary>
        public static DataTable getUnRentedNotesReport(string d1, string d2, string item)
        {
            string booked = " FROM notes WHERE NoteCategory = 'N' AND IFNULL(NoteF, '') <> 'C' AND DATE(NoteDate2) <= DATE(@D2) AND DATE(NoteDate3) >= DATE(@D1)";
            return WeddingTable("SELECT ItemId AS C1, ItemString AS C2 FROM items WHERE (ItemId = @Text OR ItemParent = @Text OR ItemString LIKE CONCAT('%', @Text, '%')) " +
                "AND IFNULL(ChRange, 0) = 0 AND IFNULL(isActive, 'Y') <> 'N' AND ItemId NOT IN (SELECT IFNULL(NoteF3, '')" + booked + " UNION SELECT IFNULL(NoteF9, '')" + booked + ") ORDER BY ItemId;", d1, d2, item);
        }

        /// <summary>
        /// The bookings made between d1 and d2 for the financial report: noteid, accountid (the
        /// customer), C1 customer, C2 suit, C3 booking day, C4 wedding day, C5 price, all as text,
        /// in the order of getNotesDof3a's payments.
        /// </summary>
        public static DataTable AllNotesMoney(string d1, string d2)
        {
            return WeddingTable("SELECT CAST(n.NoteId AS CHAR) AS noteid, n.NoteTitle AS accountid, " + WeddingCustomer + " AS C1, " + WeddingSuit + " AS C2, DATE_FORMAT(n.NoteDate1, '%Y-%m-%d') AS C3, " +
                "DATE_FORMAT(n.NoteDate2, '%Y-%m-%d') AS C4, CAST(n.NoteF4 + 0 AS CHAR) AS C5" + Weddings() + " AND DATE(n.NoteDate1)" + WeddingBetween + " ORDER BY n.NoteDate1, n.NoteId;", d1, d2);
        }

        /// <summary>
        /// The payments (credit lines of the paying account, acc) to the vouchers of the notes (n)
        /// that condition picks over them and the vouchers (m), by note id, each as noteid,
        /// accountid, account, voucher id, date, voucher text, amount (AllNotesMoney's columns).
        /// </summary>
        public static Dictionary<string, List<string[]>> getNotesDof3a(string condition)
        {
            var all = new Dictionary<string, List<string[]>>();
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.CommandText = "SELECT n.NoteId, acc.AccountId, acc.AccountString, m.MoneyId, DATE_FORMAT(m.MoneyDate, '%Y-%m-%d'), m.MoneyString, d.MoneyNeg FROM notes AS n " +
                "JOIN money AS m ON m.FileId = n.NoteId JOIN moneydet AS d ON d.MoneyId = m.MoneyId JOIN accounts AS acc ON acc.AccountId = d.theAccountId " +
                "WHERE (" + condition + ") AND d.MoneyNeg <> 0 AND m.isActive = 'Y' ORDER BY m.MoneyDate, d.DetId;";
            using (MySqlDataReader r = cmd.ExecuteReader())
                while (r.Read())
                {
                    string[] row = new string[7];
                    for (int i = 0; i < 7; i++) row[i] = r.GetValue(i).ToString();
                    if (!all.ContainsKey(row[0])) all[row[0]] = new List<string[]>();
                    all[row[0]].Add(row);
                }
            return all;
        }
    }
}
