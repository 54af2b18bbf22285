/*
 * Maps rows of the attendancesystems table to AttendanceSystems objects and back, using the shared
 * MySQL commands cmd1 and cmd2 from MySQLClass. Insert and Update build SQL text from every
 * property in a fixed column order, and GetAttendanceSystemDataFromReader reads the columns back
 * by the same positions, so all three must follow the table's column order. Delete keeps the row
 * and only marks it inactive through Update. The static getters each run a SELECT, pass the
 * matching rows to the reader mapper and close the reader before they return.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Globalization;

using static SelveLor.Classes.Database.MySQLClass;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// One instance holds one table row. The getters return a default-constructed instance when no
    /// row matches, so AttendanceID is 0 in that case.
    /// </summary>
    class AttendanceSystems
    {
        public int AttendanceID { get; set; }
        public string AttendanceString { get; set; }
        public int AttendanceType { get; set; }
        public TimeSpan StartHour { get; set; }
        public TimeSpan EndHour { get; set; }
        public TimeSpan StartBreak { get; set; }
        public TimeSpan EndBreak { get; set; }
        public bool BeforeStart { get; set; }
        public bool ForceBreak { get; set; }
        public bool Substitute { get; set; }
        public int TotalMinutes { get; set; }
        public double OverTimeFactor { get; set; }
        /// <summary>
        /// The Temp* properties mirror the regular schedule properties one for one and are stored
        /// beside them, with their own date range in TempStartDate and TempEndDate.
        /// </summary>
        public TimeSpan TempStartHour { get; set; }
        public TimeSpan TempEndHour { get; set; }
        public TimeSpan TempStartBreak { get; set; }
        public TimeSpan TempEndBreak { get; set; }
        public bool TempBeforeStart { get; set; }
        public bool TempForceBreak { get; set; }
        public bool TempSubstitute { get; set; }
        public int TempTotalMinutes { get; set; }
        public double TempOverTimeFactor { get; set; }
        public DateTime TempStartDate { get; set; }
        public DateTime TempEndDate { get; set; }
        /// <summary>
        /// Insert sets this to 'Y' and Delete sets it to 'N'. A NULL column reads back as '\0'.
        /// </summary>
        public char isActive { get; set; }
        public int LateAfter { get; set; }
        public int ExtraAfter { get; set; }
        /// <summary>
        /// Returns true once the row is written and its new ID has been read into AttendanceID. A
        /// MySqlException gives false, and any other exception reaches the caller.
        /// </summary>
        public bool Insert()
        {
            try
            {
                // The flag is set on the object before the SQL is built, so it stays 'Y' even if
                // the insert fails.
                isActive = 'Y';
                // Values are positional, so they must follow the table's column order, and null in
                // the first column leaves the ID to the database. TimeSpans use the invariant "c"
                // format, so 8h30 becomes "08:30:00". OverTimeFactor uses the invariant culture,
                // so 1.5 is written as "1.5" and never as "1,5".
                cmd1.CommandText = "INSERT INTO attendancesystems VALUES " +
                         "(null," +
                         "'" + MySqlHelper.EscapeString(AttendanceString ?? "") + "'," +
                         "" + AttendanceType.ToString() + "," +
                         "'" + StartHour.ToString("c") + "'," +
                         "'" + EndHour.ToString("c") + "'," +
                         "'" + StartBreak.ToString("c") + "'," +
                         "'" + EndBreak.ToString("c") + "'," +
                         "'" + BeforeStart.ConvertToChar() + "'," +
                         "'" + ForceBreak.ConvertToChar() + "'," +
                         "'" + Substitute.ConvertToChar() + "'," +
                         "" + TotalMinutes.ToString() + "," +
                         "" + OverTimeFactor.ToString(CultureInfo.InvariantCulture) + "," +
                         "'" + TempStartHour.ToString("c") + "'," +
                         "'" + TempEndHour.ToString("c") + "'," +
                         "'" + TempStartBreak.ToString("c") + "'," +
                         "'" + TempEndBreak.ToString("c") + "'," +
                         "'" + TempBeforeStart.ConvertToChar() + "'," +
                         "'" + TempForceBreak.ConvertToChar() + "'," +
                         "'" + TempSubstitute.ConvertToChar() + "'," +
                         "" + TempTotalMinutes.ToString() + "," +
                         "" + TempOverTimeFactor.ToString(CultureInfo.InvariantCulture) + "," +
                         "'" + TempStartDate.ToString(GlobalVars.DateOnlyFormat) + "'," +
                         "'" + TempEndDate.ToString(GlobalVars.DateOnlyFormat) + "'," +
                         "'" + isActive.ToString() + "'," +
                         "" + LateAfter.ToString() + "," +
                         "'" + ExtraAfter.ToString() + "');";
              
                cmd1.ExecuteNonQuery();
                // Reuses cmd1 right after the insert to fetch the generated ID. If the scalar is
                // not an int, the cast throws an InvalidCastException, which the MySqlException
                // handler does not catch.
                cmd1.CommandText = "SELECT AttendanceID FROM AttendanceSystems WHERE AttendanceID = @@IDENTITY;";
                AttendanceID = (int)cmd1.ExecuteScalar();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }
        /// <summary>
        /// Overwrites every column of the row whose ID equals AttendanceID, including isActive,
        /// from the object's current values.
        /// </summary>
        public bool Update()
        {
           
            try
            {
                cmd1.CommandText = "UPDATE attendancesystems SET " +
                         "AttendanceString = '" + MySqlHelper.EscapeString(AttendanceString ?? "") + "'," +
                         "AttendanceType = " + AttendanceType.ToString() + "," +
                         "StartHour = '" + StartHour.ToString("c") + "'," +
                         "EndHour = '" + EndHour.ToString("c") + "'," +
                         "StartBreak = '" + StartBreak.ToString("c") + "'," +
                         "EndBreak = '" + EndBreak.ToString("c") + "'," +
                         "BeforeStart = '" + BeforeStart.ConvertToChar() + "'," +
                         "ForceBreak = '" + ForceBreak.ConvertToChar() + "'," +
                         "Substitute = '" + Substitute.ConvertToChar() + "'," +
                         "TotalMinutes = " + TotalMinutes.ToString() + "," +
                         "OverTimeFactor = " + OverTimeFactor.ToString(CultureInfo.InvariantCulture) + "," +
                         "TempStartHour = '" + TempStartHour.ToString("c") + "'," +
                         "TempEndHour = '" + TempEndHour.ToString("c") + "'," +
                         "TempStartBreak = '" + TempStartBreak.ToString("c") + "'," +
                         "TempEndBreak = '" + TempEndBreak.ToString("c") + "'," +
                         "TempBeforeStart = '" + TempBeforeStart.ConvertToChar() + "'," +
                         "TempForceBreak = '" + TempForceBreak.ConvertToChar() + "'," +
                         "TempSubstitute = '" + TempSubstitute.ConvertToChar() + "'," +
                         "TempTotalMinutes = " + TempTotalMinutes.ToString() + "," +
                         "TempOverTimeFactor = " + TempOverTimeFactor.ToString(CultureInfo.InvariantCulture) + "," +
                         "TempStartDate = '" + TempStartDate.ToString(GlobalVars.DateOnlyFormat) + "'," +
                         "TempEndDate = '" + TempEndDate.ToString(GlobalVars.DateOnlyFormat) + "', " +
                         "isActive= '" + isActive.ToString() + "' ," +
                         "LateAfter= '" + LateAfter.ToString() + "' ," +
                         "ExtraAfter= '" + ExtraAfter.ToString() + "' " +
                         "WHERE AttendanceID = " + AttendanceID.ToString() + ";";
                // The affected-row count is ignored, so the method returns true even when no row
                // has this AttendanceID.
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }
        /// <summary>
        /// Soft delete: the row stays in the table with isActive set to 'N', and it still appears
        /// in the getters' results, which do not filter on isActive.
        /// </summary>
        public bool Delete()
        {
            try
            {
                isActive = 'N';
                // Update's own true or false result is not passed on. This method returns true
                // unless Update throws.
                Update();
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// Runs on cmd2, while the other queries use cmd1. An error from ExecuteReader reaches the
        /// caller, but an error while reading is swallowed and the default instance is returned.
        /// </summary>
        public static AttendanceSystems GetAttendanceSystemsByID(int attendanceID)
        {
            AttendanceSystems att = new AttendanceSystems();
            cmd2.CommandText = "SELECT * FROM attendancesystems WHERE AttendanceID = " + attendanceID.ToString() + " ;";
            MySqlDataReader reader = cmd2.ExecuteReader();
            try
            {
                if (reader.Read()){
                    att = GetAttendanceSystemDataFromReader(reader);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closing in finally frees the command's connection, since a MySQL connection
                // allows only one open reader at a time.
                reader.Close();
            }
            
           

            return att;
        }
        /// <summary>
        /// Only the first row is read. No ORDER BY is given, so when several rows share a type, the
        /// database decides which one is returned.
        /// </summary>
        public static AttendanceSystems GetAttendanceSystemsByType(int attendanceType)
        {
             
            AttendanceSystems att = new AttendanceSystems();
            cmd1.CommandText = "SELECT * FROM attendancesystems WHERE AttendanceType = " + attendanceType.ToString() + " ;";
            MySqlDataReader reader = cmd1.ExecuteReader();
            try
            {
                if (reader.Read()) att = GetAttendanceSystemDataFromReader(reader);
            }
            catch (Exception)
            {
            } 
            finally
            {
                reader.Close();
            }
             
            return att;
        }
        /// <summary>
        /// Returns every row, inactive ones included. If reading fails partway, the rows read so
        /// far are returned.
        /// </summary>
        public static List<AttendanceSystems> GetAvailableAttendanceSystems()
        {
            List<AttendanceSystems> Attendances = new List<AttendanceSystems>();
            cmd1.CommandText = "SELECT * FROM attendancesystems;";
            MySqlDataReader reader = cmd1.ExecuteReader();
            try
            {
                while(reader.Read())
                {
                    AttendanceSystems att = new AttendanceSystems();
                    att = GetAttendanceSystemDataFromReader(reader);
                    Attendances.Add(att);
                }
                    
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closes the reader on every path so that cmd1 can run its next command.
                reader.Close();
            }
            

            
            return Attendances;
        }
        /// <summary>
        /// Reads columns strictly by position: each j++ checks the current column for NULL and
        /// moves on, and j - 1 reads that same column. A NULL column gets a fixed default.
        /// </summary>
        static AttendanceSystems GetAttendanceSystemDataFromReader(MySqlDataReader Reader)
        {
            AttendanceSystems att = new AttendanceSystems();
            int j = 0;
            // Trace: j is 0, so IsDBNull(0) is checked, j becomes 1, and GetInt32(0) reads the ID.
            att.AttendanceID = Reader.IsDBNull(j++) ? 0 : Reader.GetInt32(j - 1);
            att.AttendanceString = Reader.IsDBNull(j++) ? "" : Reader.GetValue<string>(j - 1);
            // A NULL type gives -1, whereas a default-constructed instance has 0.
            att.AttendanceType = Reader.IsDBNull(j++) ? -1 : Reader.GetInt32(j - 1);
            att.StartHour = Reader.IsDBNull(j++) ? new TimeSpan() : Reader.GetTimeSpan(j - 1);
            att.EndHour = Reader.IsDBNull(j++) ? new TimeSpan() : Reader.GetTimeSpan(j - 1);
            att.StartBreak = Reader.IsDBNull(j++) ? new TimeSpan() : Reader.GetTimeSpan(j - 1);
            att.EndBreak = Reader.IsDBNull(j++) ? new TimeSpan() : Reader.GetTimeSpan(j - 1);
            // With &&, a NULL column gives false without calling GetBoolean.
            att.BeforeStart = !Reader.IsDBNull(j++) && Reader.GetBoolean(j - 1);
            att.ForceBreak = !Reader.IsDBNull(j++) && Reader.GetBoolean(j - 1);
            att.Substitute = !Reader.IsDBNull(j++) && Reader.GetBoolean(j - 1);
            att.TotalMinutes = Reader.IsDBNull(j++) ? 0 : Reader.GetInt32(j - 1);
            // A NULL factor defaults to 1, not 0. TempOverTimeFactor below does the same.
            att.OverTimeFactor = Reader.IsDBNull(j++) ? 1 : Reader.GetDouble(j - 1);
            att.TempStartHour = Reader.IsDBNull(j++) ? new TimeSpan() : Reader.GetTimeSpan(j - 1);
            att.TempEndHour = Reader.IsDBNull(j++) ? new TimeSpan() : Reader.GetTimeSpan(j - 1);
            att.TempStartBreak = Reader.IsDBNull(j++) ? new TimeSpan() : Reader.GetTimeSpan(j - 1);
            att.TempEndBreak = Reader.IsDBNull(j++) ? new TimeSpan() : Reader.GetTimeSpan(j - 1);
            att.TempBeforeStart = !Reader.IsDBNull(j++) && Reader.GetBoolean(j - 1);
            att.TempForceBreak = !Reader.IsDBNull(j++) && Reader.GetBoolean(j - 1);
            att.TempSubstitute = !Reader.IsDBNull(j++) && Reader.GetBoolean(j - 1);
            att.TempTotalMinutes = Reader.IsDBNull(j++) ? 0 : Reader.GetInt32(j - 1);
            att.TempOverTimeFactor = Reader.IsDBNull(j++) ? 1 : Reader.GetDouble(j - 1);
            // A NULL date gives DateTime.MinValue, the value of new DateTime().
            att.TempStartDate = Reader.IsDBNull(j++) ? new DateTime() : Reader.GetDateTime(j - 1);
            att.TempEndDate = Reader.IsDBNull(j++) ? new DateTime() : Reader.GetDateTime(j - 1);
            att.isActive = Reader.IsDBNull(j++) ? '\0' : Reader.GetChar(j - 1);
            att.LateAfter = Reader.IsDBNull(j++) ? 0 : Reader.GetInt32(j - 1);
            // ExtraAfter is the last mapped column, so any columns the table has after it are not
            // read.
            att.ExtraAfter = Reader.IsDBNull(j++) ? 0 : Reader.GetInt32(j - 1);


            return att;
        }
    }
}
