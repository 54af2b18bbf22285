using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;

namespace SelveLor.Classes
{
    public partial class Notes
    {
        /// <summary>
        /// The live appointments of the money files' rows (notes of category 'M', AddNewNote) whose
        /// day is between the dates, in the room (NoteF1) and with the user (NoteF2) when given, by
        /// time: the note's id (الرقم), account, room and user ids, day, booked slots (NoteF5), file
        /// number (NoteF7), phone (NoteF6), note, the user's name and the room's.
        /// </summary>
        public static DataTable AllAppointments(string roomId, string userId, string date1, string date2)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@Room", roomId ?? "");
            cmd.Parameters.AddWithValue("@User", userId ?? "");
            cmd.Parameters.AddWithValue("@Date1", date1 ?? "");
            cmd.Parameters.AddWithValue("@Date2", date2 ?? "");
            cmd.CommandText = "SELECT n.NoteId AS `الرقم`, IFNULL(a.AccountString, '') AS `اسم الحساب`, n.NoteF1 AS `رقم الغرفة`, n.NoteF2 AS `رقم الدكتور`, " +
                "DATE_FORMAT(n.NoteDate1, '%Y-%m-%d') AS `التاريخ`, IFNULL(n.NoteF5, '') AS `الوقت`, IFNULL(n.NoteF7, '') AS `رقم الملف`, IFNULL(n.NoteF6, '') AS `رقم الهاتف`, " +
                "IFNULL(n.NoteBody, '') AS `الملاحظة`, IFNULL(u.UserString, '') AS `اسم الدكتور`, IFNULL(r.ResourceString, '') AS `الغرفة` " +
                "FROM notes AS n LEFT JOIN accounts AS a ON a.AccountId = n.NoteAccountId LEFT JOIN users AS u ON u.UserId = n.NoteF2 " +
                "LEFT JOIN resources AS r ON r.ResourceId = n.NoteF1 WHERE n.NoteCategory = 'M' AND IFNULL(n.NoteF, '') <> 'N' " +
                "AND DATE(n.NoteDate1) BETWEEN DATE(@Date1) AND DATE(@Date2)" + (string.IsNullOrWhiteSpace(roomId) ? "" : " AND n.NoteF1 = @Room") +
                (string.IsNullOrWhiteSpace(userId) ? "" : " AND n.NoteF2 = @User") + " ORDER BY n.NoteDate1;";
            DataTable dt = new DataTable();
            new MySqlDataAdapter(cmd).Fill(dt);
            cmd.Parameters.Clear();
            return dt;
        }

        /// <summary>
        /// The notes written on the money files' appointments (category 'M', a body not empty) whose
        /// day is between the dates, of the account when given, holding every word of search: the
        /// account, file number, day, the user the appointment is with and the note.
        /// </summary>
        public static DataTable AllNotes(string accountId, string search, string date1, string date2)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@AccountId", accountId ?? "");
            cmd.Parameters.AddWithValue("@Date1", date1 ?? "");
            cmd.Parameters.AddWithValue("@Date2", date2 ?? "");
            string words = "";
            string[] split = (search ?? "").Split(' ');
            for (int i = 0; i < split.Length; i++)
            {
                if (split[i].Equals("")) continue;
                cmd.Parameters.AddWithValue("@Search" + i, "%" + split[i].StringChange() + "%");
                words += " AND n.NoteBody LIKE @Search" + i;
            }
            cmd.CommandText = "SELECT IFNULL(a.AccountString, '') AS `اسم الحساب`, IFNULL(n.NoteF7, '') AS `رقم الملف`, DATE_FORMAT(n.NoteDate1, '%Y-%m-%d') AS `التاريخ`, " +
                "IFNULL(u.UserString, '') AS `الموعد مع`, n.NoteBody AS `الملاحظة` FROM notes AS n LEFT JOIN accounts AS a ON a.AccountId = n.NoteAccountId " +
                "LEFT JOIN users AS u ON u.UserId = n.NoteF2 WHERE n.NoteCategory = 'M' AND IFNULL(n.NoteF, '') <> 'N' AND IFNULL(n.NoteBody, '') <> '' " +
                "AND DATE(n.NoteDate1) BETWEEN DATE(@Date1) AND DATE(@Date2)" + (string.IsNullOrWhiteSpace(accountId) ? "" : " AND n.NoteAccountId = @AccountId") +
                words + " ORDER BY n.NoteDate1;";
            DataTable dt = new DataTable();
            new MySqlDataAdapter(cmd).Fill(dt);
            cmd.Parameters.Clear();
            return dt;
        }
    }
}
