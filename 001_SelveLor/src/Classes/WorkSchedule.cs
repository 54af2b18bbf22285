/*
 * Holds one row of the workschedule table, which links a sender user, a receiver user and a note
 * with a completion flag and an activity date. It also runs the search, insert, update and
 * existence queries for that table. All methods use the shared command MySQLClass.cmd1, so each
 * call replaces the command text set by the previous one. insert fills WorkScheduleID from the
 * database, after which update can target that row.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    class WorkSchedule
    {
        /// <summary>
        /// Column order for insert: the VALUES list in insert must follow it. Null goes in the
        /// WorkScheduleID position, and the id is then read back with LAST_INSERT_ID.
        /// </summary>
        String notes_attribute_list = " WorkScheduleID, userIDFrom, userIDTo, noteID, taskChecked ,activityDate ";
        public Int64 WorkScheduleID { get; set; }
        public int userIDFrom { get; set; }
        public int userIDTo { get; set; }
        public Int64 noteID { get; set; }
        public char taskChecked { get; set; }
        public DateTime activityDate { get; set; }
        public DataTable GetWorkSchedule(string userId, string searchUserId, bool isAllDays, bool isOneDay, bool isPeriod, DateTime stDate, DateTime endDate, String searchWords)
        {
            DataSet myDs = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@SearchWords", searchWords.ToString());
            // A row whose note is missing has a null title and body, and NULL LIKE is never true.
            // Such rows are therefore excluded even when searchWords is empty.
            string dumSearchWords = " ( NoteTitle Like CONCAT('%', @SearchWords, '%') OR NoteBody Like CONCAT('%', @SearchWords, '%') )";

            string dumUsrId = " ";

            if (userId.Equals("1"))
                dumUsrId = " TRUE  ";
            else
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@UserId", userId);
                dumUsrId = "( t2.userIDFrom = @UserId ) ";
            }

            string dumSearchUserId = " AND ";

            dumSearchUserId += searchUserId.ToString().Trim().Equals("") ? "TRUE" : "( userIDFrom = @SearchUserId )  ";
            MySQLClass.cmd1.Parameters.AddWithValue("@SearchUserId", searchUserId.ToString());

            if (isAllDays)
            {
            }
            else if (isOneDay)
            {
                dumSearchUserId += " AND ( Date(activityDate) = '" + stDate.ToString("yyyy-MM-dd") + "' ) ";
            }
            else if (isPeriod)
            {
                dumSearchUserId += " AND ( Date(activityDate) >= '" + stDate.ToString("yyyy-MM-dd") + "' and Date(activityDate) <= '" + endDate.ToString("yyyy-MM-dd") + "' ) ";
            }

            // A missing receiver shows as '-', a taskChecked of 'T' shows as yes, and the newest
            // activity comes first.
            string strQuery = " SELECT " +
                " WorkScheduleID AS 'رمز', " +
                "t31.UserString AS 'من المستخدم' ," +
                "IF(t32.UserString IS NULL,'-',t32.UserString) AS 'الى المستخدم' , " +
                "t33.NoteTitle  AS 'عنوان الملاحظة' , " +
                "IF(taskChecked='T','نعم','لا') AS 'الاتمام' " +
                " FROM  " +
                "  workschedule t2  " +
                " LEFT   JOIN users t31 ON t31.UserId = t2.userIDFrom " +
                " LEFT   JOIN users t32 ON t32.UserId = t2.userIDTo " +
                " LEFT   JOIN notes t33 ON t33.NoteId = t2.noteID " +
                " WHERE " + dumUsrId + dumSearchUserId + "AND" + dumSearchWords + " Order By activityDate DESC ,  WorkScheduleID DESC; ";

            MySQLClass.cmd1.CommandText = strQuery;
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            myDs = new DataSet();
            //Fill method select from Database
            da.Fill(myDs);
            return myDs.Tables[0];
        }

        /// <summary>
        /// Writes every field to the row with this WorkScheduleID. Only a MySqlException becomes
        /// false; other exceptions propagate.
        /// </summary>
        public bool update()
        {
            bool success;
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE workschedule SET " +
                         "userIDFrom = '" + userIDFrom.ToString() + "' , " +
                          "userIDTo = '" + userIDTo.ToString() + "' , " +
                           "noteID = '" + noteID.ToString() + "' , " +
                            "taskChecked = '" + taskChecked.ToString() + "' , " +
                             "activityDate = '" + activityDate.ToString(GlobalVars.DateTimeFormat) + "' " +
                         " WHERE WorkScheduleID = " + WorkScheduleID.ToString() + ";";
                MySQLClass.cmd1.ExecuteNonQuery();
                success = true;
            }
            catch (MySqlException)
            {
                success = false;
            }
            return success;
        }

        public bool insert()
        {
            bool success;
            try
            {
                MySQLClass.cmd1.CommandText = "INSERT INTO workschedule ( " + notes_attribute_list + " ) VALUES (null" +
                         ",'" + userIDFrom.ToString() + "'" +
                         ",'" + userIDTo.ToString() + "'" +
                         ",'" + noteID.ToString() + "'" +
                         ",'" + taskChecked.ToString() + "'" +
                         ",'" + activityDate.ToString(GlobalVars.DateTimeFormat) + "'" +
                          ") ;";
                // Both statements run in one call. The INSERT returns no result set, so
                // ExecuteScalar yields the new id from the SELECT, which is stored in
                // WorkScheduleID.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                WorkScheduleID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                success = true;
            }
            catch (MySqlException)
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Returns true when a completed ('T') row links this note and this sender. Any error
        /// returns false.
        /// </summary>
        public static bool checkExistance(string theNoteId, string theUsrId)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@NoteId", theNoteId);
            MySQLClass.cmd1.Parameters.AddWithValue("@UsrId", theUsrId);
            MySQLClass.cmd1.CommandText = "Select COUNT(*) From workschedule WHERE noteID = @NoteId AND userIDFrom = @UsrId AND taskChecked='T' ;";

            try
            {
                return (Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar()) > 0);
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
