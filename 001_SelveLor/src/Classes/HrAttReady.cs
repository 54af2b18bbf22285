/*
 * Writes one attendance day of an employee to HrAttReady through the shared MySQLClass.cmd1. It
 * renames or deletes an employee's days through HrAttNotReady.Run.
 */
using System;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>An employee's attendance day (table HrAttReady), made from the day's punches.</summary>
    public class HrAttReady
    {
        public string EmpID { get; set; }
        public DateTime TDate { get; set; }
        public DateTime StartHour { get; set; }
        public DateTime EndHour { get; set; }
        public int TotalMinutes { get; set; }
        public int TotalBreakMinutes { get; set; }
        public int ShiftMinutes { get; set; }
        public char Edited { get; set; }
        public char Processed { get; set; }
        public char Complete { get; set; }

        public bool Insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // REPLACE writes over any row that clashes with this one on a unique key instead
                // of failing.
                MySQLClass.cmd1.CommandText = "REPLACE INTO HrAttReady (EmpID,TDate,StartHour,EndHour,TotalMinutes,TotalBreakMinutes,ShiftMinutes,Edited,Processed,Complete) " +
                    "VALUES (@EmpID,@TDate,@StartHour,@EndHour,@TotalMinutes,@TotalBreakMinutes,@ShiftMinutes,@Edited,@Processed,@Complete);";
                MySQLClass.cmd1.Parameters.AddWithValue("@EmpID", EmpID ?? "");
                // The time of day is dropped, so any hour of one day gives the same TDate.
                MySQLClass.cmd1.Parameters.AddWithValue("@TDate", TDate.Date);
                MySQLClass.cmd1.Parameters.AddWithValue("@StartHour", StartHour);
                // An unset EndHour (DateTime.MinValue) is stored as NULL rather than as that
                // value.
                MySQLClass.cmd1.Parameters.AddWithValue("@EndHour", EndHour == DateTime.MinValue ? (object)DBNull.Value : EndHour);
                MySQLClass.cmd1.Parameters.AddWithValue("@TotalMinutes", TotalMinutes);
                MySQLClass.cmd1.Parameters.AddWithValue("@TotalBreakMinutes", TotalBreakMinutes);
                MySQLClass.cmd1.Parameters.AddWithValue("@ShiftMinutes", ShiftMinutes);
                // The char flags are sent as one-character text.
                MySQLClass.cmd1.Parameters.AddWithValue("@Edited", Edited.ToString());
                MySQLClass.cmd1.Parameters.AddWithValue("@Processed", Processed.ToString());
                MySQLClass.cmd1.Parameters.AddWithValue("@Complete", Complete.ToString());
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { return false; }
            finally { MySQLClass.cmd1.Parameters.Clear(); }
        }

        public static bool UpdateEmpId(string NewEmpId, string OldId)
        {
            // Shares HrAttNotReady.Run, which binds @New and @Old and returns false on a
            // MySqlException.
            return HrAttNotReady.Run("UPDATE HrAttReady SET EmpID = @New WHERE EmpID = @Old;", NewEmpId, OldId);
        }

        /// <summary>
        /// The empty new id passed here is bound but not used by the DELETE.
        /// </summary>
        public static bool DeleteByEmpID(string EmpID)
        {
            return HrAttNotReady.Run("DELETE FROM HrAttReady WHERE EmpID = @Old;", "", EmpID);
        }
    }
}
