/*
 * Records visit timestamps for each PVID in the participationvisit table. It adds and removes
 * visits, counts them, reports the latest one, lists the PVIDs seen on a day and returns visit
 * times as a table. Delete finds a visit by comparing a formatted timestamp string, which is the
 * same text form getMoneyParticipations produces. All of it runs through the shared
 * MySQLClass.cmd1 command. Only the write methods catch MySqlException and return false.
 */
using System;
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;

namespace SelveLor.Classes
{
    class ParticipationVisit
    {
        public DateTime TransInfo { get; set; }
        public long PVID { get; set; }

        public ParticipationVisit()
        {
            TransInfo = DateTime.Now;
        }

        public bool insert()
        {
            try
            {
                // The VALUES list has no column names, so it relies on the table having exactly
                // PVID then TransInfo in that order.
                MySQLClass.cmd1.CommandText = "Insert INTO participationvisit VALUES ('" + PVID + "','" + TransInfo.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "');";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        public static bool Delete(string PVID,string date)
        {
            try
            {
                // TransInfo is compared as 12-hour text with seconds and AM/PM. The date argument
                // must match that exact form, as in the rows getMoneyParticipations returns; any
                // other form deletes nothing and still returns true.
                MySQLClass.cmd1.CommandText = "DELETE FROM participationvisit  WHERE PVID = ?PVID AND  DATE_FORMAT(TransInfo,'%Y-%m-%d %h:%i:%s %p') = ?date;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?PVID", PVID);
                MySQLClass.cmd1.Parameters.AddWithValue("?date", date);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        public static bool DeleteByEmpID(string PVID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Delete From participationvisit  WHERE PVID = ?PVID; ";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?PVID", PVID);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        public static int getcount(string PVID, string date1 ,string date2, bool sameday = false)
        {
            int count = 0;
            // With sameday set, the query counts distinct visit days over all time and ignores
            // date1 and date2. Three visits spread over two days give 2 here and 3 in the other
            // branch.
            if (sameday)
                MySQLClass.cmd1.CommandText = " SELECT COUNT(res)FROM( SELECT DATE(transinfo) AS res FROM participationvisit WHERE PVID = ?PVID GROUP BY DATE(transinfo)) AS rr";
            else
                MySQLClass.cmd1.CommandText = "SELECT COUNT(PVID) From participationvisit where PVID = ?PVID " + (string.IsNullOrWhiteSpace(date1) ? "" : " AND DATE(TransInfo) between Date(?date1) AND Date(?date2)") + ";";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?PVID", PVID);
            MySQLClass.cmd1.Parameters.AddWithValue("?date1", date1);
            MySQLClass.cmd1.Parameters.AddWithValue("?date2", date2);

            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            if (reader.Read())
                count = reader.GetInt32(0);
            reader.Close();

            return count;
        }
        public static string getlatestDate(string PVID)
        {
            // This placeholder text is returned when the PVID has no visits.
            string count = "لا يوجد زيارات";
            MySQLClass.cmd1.CommandText = "SELECT DATE_FORMAT(TransInfo,'%Y-%m-%d %h:%i %p') From participationvisit where PVID = ?PVID order by TransInfo desc limit 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?PVID", PVID);
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            if (reader.Read())
                count = reader.GetValue<string>(0);
            reader.Close();

            return count;
        }
        public static string todayvisitors(string date)
        {
            string empid = "";
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT PVID FROM participationvisit WHERE DATE(transinfo) = DATE(?date);";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?date", date);
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            // The distinct PVIDs are joined with commas, and the trailing comma is cut below. For
            // example, 5 and 9 build "5,9," and then "5,9"; no visitors gives an empty string.
            while (reader.Read())
                empid += reader.GetValue<string>(0) + ",";
            reader.Close();

            if (!string.IsNullOrWhiteSpace(empid))
                empid = empid.Substring(0,empid.Length-1);
            return empid;
        }
        public static System.Data.DataTable getMoneyParticipations(string PVID, string date1, string date2)
        {
            // The date range works as in getcount: a blank date1 returns every visit of the PVID.
            MySQLClass.cmd1.CommandText = "SELECT DATE_FORMAT(TransInfo,'%Y-%m-%d %h:%i:%s %p') AS 'التاريخ' From participationvisit  where PVID = ?PVID " + (string.IsNullOrWhiteSpace(date1) ? "" : " AND DATE(TransInfo) between Date(?date1) AND Date(?date2)");
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?PVID", PVID);
            MySQLClass.cmd1.Parameters.AddWithValue("?date1", date1);
            MySQLClass.cmd1.Parameters.AddWithValue("?date2", date2);

            System.Data.DataTable dt = new System.Data.DataTable();
            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            adapter.Fill(dt);
            return dt;
        }
    }
}
