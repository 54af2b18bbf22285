/*
 * Stores raw attendance punches in HrAttNotReady, either one at a time through insert or in
 * batches. In a batch, beforeinsert with execute false returns each punch's INSERT text and keeps
 * its values in the static pending list. A final call with execute true runs the gathered text
 * with all those values on MySQLClass.cmd1. Run serves the EmpID renames and deletes of both
 * attendance tables.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// A punch of the attendance clock or of an imported sheet (table HrAttNotReady) before it is
    /// grouped into a day of HrAttReady.
    /// </summary>
    public class HrAttNotReady
    {
        public string EmpID { get; set; }
        public DateTime TransInfo { get; set; }
        public int ShiftMinutes { get; set; }
        public string Edited { get; set; }
        public char Processed { get; set; }
        public int sysid { get; set; }

        /// <summary>Values of the statements that beforeinsert has written and not yet run.</summary>
        private static readonly List<MySqlParameter> pending = new List<MySqlParameter>();

        /// <summary>
        /// INSERT IGNORE skips a row that clashes with a unique key instead of failing; {0} takes
        /// the parameter prefix.
        /// </summary>
        private const string InsertSql = "INSERT IGNORE INTO HrAttNotReady (EmpID,TransInfo,ShiftMinutes,Edited,Processed,AttSysID) VALUES ({0}EmpID,{0}TransInfo,{0}ShiftMinutes,{0}Edited,{0}Processed,{0}AttSysID);";

        /// <summary>
        /// Yields the six values under prefix plus column name, matching the placeholders InsertSql
        /// gets from the same prefix; Processed is sent as one-character text.
        /// </summary>
        private IEnumerable<MySqlParameter> Values(string prefix)
        {
            yield return new MySqlParameter(prefix + "EmpID", EmpID ?? "");
            yield return new MySqlParameter(prefix + "TransInfo", TransInfo);
            yield return new MySqlParameter(prefix + "ShiftMinutes", ShiftMinutes);
            yield return new MySqlParameter(prefix + "Edited", Edited ?? "");
            yield return new MySqlParameter(prefix + "Processed", Processed.ToString());
            yield return new MySqlParameter(prefix + "AttSysID", sysid);
        }

        /// <summary>Inserts this punch through cmd, or through MySQLClass.cmd1 when cmd is null.</summary>
        public bool insert(MySqlCommand cmd)
        {
            // Falls back to the shared command, and the finally clears the parameters so that none
            // are left on it.
            cmd = cmd ?? MySQLClass.cmd1;
            try
            {
                cmd.Parameters.Clear();
                cmd.CommandText = string.Format(InsertSql, "@");
                foreach (var p in Values("@")) cmd.Parameters.Add(p);
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { return false; }
            finally { cmd.Parameters.Clear(); }
        }

        /// <summary>
        /// execute false: gives this punch's INSERT, to be added to commands; execute true: runs
        /// commands (the statements gathered so far) in one go.
        /// </summary>
        public string beforeinsert(string commands, bool execute)
        {
            if (!execute)
            {
                // The prefix counts the values already pending, six per punch, so the first punch
                // gets @p0_, the second @p6_ and the third @p12_, which keeps every name unique
                // within a batch.
                string prefix = "@p" + pending.Count + "_";
                pending.AddRange(Values(prefix));
                return string.Format(InsertSql, prefix);
            }
            try
            {
                // Returning here still runs the finally, so a blank batch also drops the pending
                // values.
                if (commands.Trim() == "") return "";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = commands;
                foreach (var p in pending) MySQLClass.cmd1.Parameters.Add(p);
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (MySqlException) { }
            finally
            {
                // Always emptied, even when the batch fails, so the next batch starts again at
                // @p0_; a failed batch is dropped with no report.
                pending.Clear();
                MySQLClass.cmd1.Parameters.Clear();
            }
            return "";
        }

        public static bool UpdateEmpId(string NewEmpId, string OldId)
        {
            return Run("UPDATE HrAttNotReady SET EmpID = @New WHERE EmpID = @Old;", NewEmpId, OldId);
        }

        public static bool DeleteByEmpID(string EmpID)
        {
            return Run("DELETE FROM HrAttNotReady WHERE EmpID = @Old;", "", EmpID);
        }

        internal static bool Run(string sql, string NewEmpId, string OldId)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = sql;
                MySQLClass.cmd1.Parameters.AddWithValue("@New", NewEmpId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Old", OldId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { return false; }
            finally { MySQLClass.cmd1.Parameters.Clear(); }
        }
    }
}
