/*
 * Records and queries fingerprint visits per account in the fingerprintvisit table, working
 * through the single shared command MySQLClass.cmd1. Every method clears that command's
 * parameters, sets its SQL, binds values through AddParameter and clears again, so calls must run
 * one at a time and any reader must be closed before the next call. The write methods return false
 * on a MySqlException, while the query methods let exceptions through. Delete compares against the
 * same 12-hour text layout that getMoneyParticipations returns, so a value from that table can be
 * passed back to remove one visit.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using System;
using System.Data;
using MySql.Data.MySqlClient;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    class FingerPrintVisit
    {
        public DateTime TransInfo { get; set; }
        public string AccId { get; set; }

        /// <summary>
        /// A new visit is stamped with the local clock at construction, and insert sends that value
        /// unless TransInfo is changed first.
        /// </summary>
        public FingerPrintVisit()
        {
            TransInfo = DateTime.Now;
        }

        /// <summary>
        /// Null values are bound as empty strings, so a null AccId reaches the database as ''
        /// instead of NULL.
        /// </summary>
        private static void AddParameter(string name, object value)
        {
            MySQLClass.cmd1.Parameters.AddWithValue(name, value ?? "");
        }

        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // No column list is given, so the table must have exactly two columns, account
                // then time, in that order.
                MySQLClass.cmd1.CommandText = "Insert INTO fingerprintvisit VALUES (@AccId,@TransInfo);";
                AddParameter("@AccId", AccId);
                AddParameter("@TransInfo", TransInfo.ToString(GlobalVars.DateTimeFormat));

                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.Parameters.Clear();
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }
        public static bool Delete(string AccId,string date)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // The row's time is rendered as year-month-day with a 12-hour clock, seconds and
                // AM/PM, then compared as text. The date argument must match that layout exactly,
                // including leading zeros, or nothing is deleted and true is still returned.
                MySQLClass.cmd1.CommandText = "DELETE FROM fingerprintvisit  WHERE AccId = @AccId AND  DATE_FORMAT(TransInfo,'%Y-%m-%d %h:%i:%s %p') = @date;";
                AddParameter("@AccId", AccId);
                AddParameter("@date", date);
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.Parameters.Clear();
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }
        public static bool DeleteByEmpID(string AccId)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // Removes every visit of the account and returns true even when none existed.
                MySQLClass.cmd1.CommandText = "Delete From fingerprintvisit  WHERE AccId = @AccId; ";
                AddParameter("@AccId", AccId);
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.Parameters.Clear();
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }

        public static int getcount(string accid,string date1, string date2,bool sameday = false)
        {
            int count = 0;
            MySQLClass.cmd1.Parameters.Clear();
            AddParameter("@accid", accid);
            // With sameday the result is the number of distinct calendar days with a visit, and
            // both dates are ignored; otherwise each visit counts. Three visits spread over two
            // days give 2 with sameday and 3 without.
            if(sameday)
                MySQLClass.cmd1.CommandText = " SELECT COUNT(res)FROM( SELECT DATE(transinfo) AS res FROM fingerprintvisit WHERE accid = @accid GROUP BY DATE(transinfo)) AS rr";
            else
            {
                // The date filter is added only when date1 is non-blank; date2 is then bound as
                // given, and BETWEEN includes both end days.
                MySQLClass.cmd1.CommandText = "SELECT COUNT(accid) From fingerprintvisit where accid = @accid " +
                    (string.IsNullOrWhiteSpace(date1) ? "" : " AND DATE(TransInfo) between Date(@date1) AND Date(@date2)") + ";";
                if (!string.IsNullOrWhiteSpace(date1))
                {
                    AddParameter("@date1", date1);
                    AddParameter("@date2", date2);
                }
            }
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            if (reader.Read())
                count = reader.GetInt32(0);
            reader.Close();
            MySQLClass.cmd1.Parameters.Clear();
            return count;
        }

        public static string getlatestDate(string accid)
        {
            string Date = "لا يوجد زيارات";
            MySQLClass.cmd1.Parameters.Clear();
            // The newest visit is shown to the minute in 12-hour form, without seconds, and the
            // placeholder text above is kept when no row exists.
            MySQLClass.cmd1.CommandText = "SELECT DATE_FORMAT(TransInfo,'%Y-%m-%d %h:%i %p') From fingerprintvisit where accid = @accid order by TransInfo desc limit 1;";
            AddParameter("@accid", accid);
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            if (reader.Read())
                Date = reader.GetValue<string>(0);

            reader.Close();
            MySQLClass.cmd1.Parameters.Clear();
            return Date;
        }

        public static string todayvisitors(string date)
        {
            string value = "";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT accid FROM fingerprintvisit WHERE DATE(transinfo) = DATE(@date);";
            AddParameter("@date", date);
            
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            // Builds a comma-separated list: for accounts 5 and 9 the loop yields "5,9," and the
            // trailing comma is cut below, giving "5,9". With no visitors the result stays empty.
            while (reader.Read())
                value += reader.GetValue<string>(0) + ",";
            reader.Close();
            MySQLClass.cmd1.Parameters.Clear();
            if(!string.IsNullOrWhiteSpace(value))
                value = value.Substring(0,(value.Length - 1));

            return value;
        }
        public static DataTable getMoneyParticipations(string accid,string date1,string date2)
        {
            MySQLClass.cmd1.Parameters.Clear();
            // No ORDER BY is given, so rows come in whatever order the server returns. The single
            // column uses the same text layout that Delete compares against.
            MySQLClass.cmd1.CommandText = "SELECT DATE_FORMAT(TransInfo,'%Y-%m-%d %h:%i:%s %p') AS 'التاريخ' From fingerprintvisit  where accid = @accid " +
                (string.IsNullOrWhiteSpace(date1) ? "" : " AND DATE(TransInfo) between Date(@date1) AND Date(@date2)");
            AddParameter("@accid", accid);
            if (!string.IsNullOrWhiteSpace(date1))
            {
                AddParameter("@date1", date1);
                AddParameter("@date2", date2);
            }
            DataTable dt = new DataTable();
            MySqlDataAdapter mya = new MySqlDataAdapter(MySQLClass.cmd1);
            mya.Fill(dt);
            MySQLClass.cmd1.Parameters.Clear();
            return dt;

        }
    }
}
