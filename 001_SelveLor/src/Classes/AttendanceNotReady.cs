/*
 * Stores attendance entries per employee and time in the attendancenotready table, each flagged as
 * edited and processed with single characters, and reports whether any entry is still unprocessed
 * ('N'). All methods use the shared MySQLClass.cmd1.
 */
using MySql.Data.MySqlClient;
using System;
using SelveLor.Welcome.Globals;

namespace SelveLor.Classes
{
    class AttendanceNotReady
    {
        public DateTime TransInfo { get; set; }
        public string EmpID {get; set;}
        public char Edited { get; set; }
        public char Processed { get; set; }

        /// <summary>
        /// Adds this entry; VALUES has no column list, so the parameters follow the table's column
        /// order. Only MySqlException gives false; other exceptions reach the caller.
        /// </summary>
        public bool insert() {
            try
            {
                Database.MySQLClass.cmd1.CommandText = "INSERT INTO attendancenotready VALUES (@EmpID,@TransInfo,@Edited,@Processed);";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@EmpID", this.EmpID ?? "");
                // The time is sent as text in GlobalVars.DateTimeFormat, and Update must produce
                // the same text to match the stored row.
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@TransInfo", this.TransInfo.ToString(GlobalVars.DateTimeFormat));
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@Edited", this.Edited.ToString());
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@Processed", this.Processed.ToString());
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        public bool Update() {
            try
            {
                // The row is found by EmpID and TransInfo; EmpID is set to its own value, so only
                // the two flags actually change.
                Database.MySQLClass.cmd1.CommandText = "UPDATE attendancenotready SET EmpID = @EmpID,Edited = @Edited,Processed = @Processed WHERE EmpID = @EmpID AND TransInfo = @TransInfo;";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@EmpID", this.EmpID ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@Edited", this.Edited.ToString());
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@Processed", this.Processed.ToString());
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@TransInfo", this.TransInfo.ToString(GlobalVars.DateTimeFormat));
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true when at least one row has Processed = 'N'. It sets only CommandText, since
        /// this query takes no parameters.
        /// </summary>
        public static bool IsNotReadyExisted()
        {
            Database.MySQLClass.cmd1.CommandText = "SELECT EmpID FROM  attendancenotready WHERE Processed = 'N' ;";
            MySqlDataReader Rd = Database.MySQLClass.cmd1.ExecuteReader();
            if (Rd.HasRows)
            {
                Rd.Close();
                return true;
            }
            else
            {
                Rd.Close();
                return false;
            }
        }
    }
}
