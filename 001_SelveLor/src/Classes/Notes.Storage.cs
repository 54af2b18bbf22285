/*
 * Saves, loads, deactivates and deletes rows of the notes table, moving every column except NoteId
 * between a Notes object and SQL parameters by reflection over one column list. AddParameters
 * builds the parameter set that insert and update use. retrieve reads from either the live table
 * or the log table, and allNotesData collects the note titles attached to an account's vouchers.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// One row of the notes table: reminders, bookings (Times), notifications and the notes of a
    /// money file. NoteCategory tells them apart; NoteF is 'A' for a live note and 'N' for a
    /// deactivated one.
    /// </summary>
    [Serializable]
    public partial class Notes
    {
        public long NoteId { get; set; }
        public string NoteType { get; set; }
        public string NoteManualId { get; set; }
        public char NoteCategory { get; set; }
        public string NoteTitle { get; set; }
        public string NoteUsers { get; set; }
        public string NoteAccountId { get; set; }
        /// <summary>
        /// Nullable so that a NULL room read back from the table can be stored; it starts at 0.
        /// </summary>
        public int? NoteRoomId { get; set; } = 0;
        public char NoteF { get; set; }
        public DateTime NoteDate1 { get; set; }
        public DateTime NoteDate2 { get; set; }
        public DateTime NoteDate3 { get; set; }
        public string NoteF1 { get; set; }
        public string NoteF2 { get; set; }
        public string NoteF3 { get; set; }
        public string NoteF4 { get; set; }
        public string NoteF5 { get; set; }
        public string NoteF6 { get; set; }
        public string NoteF7 { get; set; }
        public string NoteF8 { get; set; }
        public string NoteF9 { get; set; }
        public string NoteF10 { get; set; }
        public string NoteF11 { get; set; }
        public string NoteF12 { get; set; }
        public string NoteF13 { get; set; }
        public string NoteBody { get; set; }
        public int NotePriority { get; set; }
        public char NoteChecked { get; set; }
        public string NoteRepetition { get; set; }
        public string NoteFileExt { get; set; }
        public long NoteRefId { get; set; }

        /// <summary>
        /// Each name here is used both as a SQL column and as the name of a property read or set by
        /// reflection. A name without a matching property makes GetProperty return null and throws.
        /// NoteId is left out because the database assigns it.
        /// </summary>
        private static readonly string Columns = "NoteType,NoteManualId,NoteCategory,NoteTitle,NoteUsers,NoteAccountId,NoteRoomId,NoteF,NoteDate1,NoteDate2,NoteDate3," +
            "NoteF1,NoteF2,NoteF3,NoteF4,NoteF5,NoteF6,NoteF7,NoteF8,NoteF9,NoteF10,NoteF11,NoteF12,NoteF13,NoteBody,NotePriority,NoteChecked,NoteRepetition,NoteFileExt,NoteRefId";

        /// <summary>
        /// Fills every string with "" and every date with now. NoteUsers gets the current user's
        /// id, or "" when no user is set. NoteChecked and NoteRoomId keep their defaults ('\0' and
        /// 0).
        /// </summary>
        public Notes(char category)
        {
            NoteCategory = category;
            NoteF = 'A';
            NoteType = NoteManualId = NoteTitle = NoteBody = NoteRepetition = NoteFileExt = "";
            NoteF1 = NoteF2 = NoteF3 = NoteF4 = NoteF5 = NoteF6 = NoteF7 = NoteF8 = NoteF9 = NoteF10 = NoteF11 = NoteF12 = NoteF13 = "";
            NoteUsers = UserParameter.CurrentUser?.UserId.ToString() ?? "";
            NoteAccountId = "0";
            NoteDate1 = NoteDate2 = NoteDate3 = DateTime.Now;
        }

        /// <summary>
        /// Without an explicit category, a note is created with category 'N'.
        /// </summary>
        public Notes() : this('N') { }

        private void AddParameters(MySqlCommand cmd)
        {
            cmd.Parameters.Clear();
            foreach (string col in Columns.Split(','))
            {
                object val = GetType().GetProperty(col).GetValue(this);
                if (val is char c) val = c == '\0' ? "" : c.ToString();
                else if (val is DateTime d) val = d.ToString(GlobalVars.DateTimeFormat);
                cmd.Parameters.AddWithValue("@" + col, val ?? "");
            }
        }

        public bool insert(MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            try
            {
                AddParameters(cmd);
                // The second statement returns LAST_INSERT_ID(), which ExecuteScalar reads into
                // NoteId so the object can be updated or deleted afterwards.
                cmd.CommandText = "INSERT INTO notes (" + Columns + ") VALUES (@" + Columns.Replace(",", ",@") + ");SELECT LAST_INSERT_ID();";
                NoteId = Convert.ToInt64(cmd.ExecuteScalar());
                if (Vars.SaveQueries) Functions.SaveLogQueries(cmd.CommandText, cmd.Parameters);
                return true;
            }
            catch (MySqlException)
            {
                // Only MySqlException is turned into false; other exceptions pass to the caller.
                return false;
            }
        }

        public bool update(MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            try
            {
                AddParameters(cmd);
                // @NoteId is added after AddParameters, because AddParameters clears the parameter
                // list first.
                cmd.Parameters.AddWithValue("@NoteId", NoteId);
                // Writes every column in the list, so any field left unset on the object
                // overwrites the stored value.
                cmd.CommandText = "UPDATE notes SET " + string.Join(",", Array.ConvertAll(Columns.Split(','), c => c + " = @" + c)) + " WHERE NoteId = @NoteId;";
                cmd.ExecuteNonQuery();
                if (Vars.SaveQueries) Functions.SaveLogQueries(cmd.CommandText, cmd.Parameters);
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads note id into this object; with a logid, the note as it stood in that log entry
        /// (noteslog of the log database). False when there is no such row.
        /// </summary>
        public bool retrieve(long id, long logid = 0)
        {
            // A log read runs on MySQLClass.CmdLog, a live read on cmd1; both parameters are
            // always set, even though only the log query uses @LogId.
            MySqlCommand cmd = logid == 0 ? MySQLClass.cmd1 : MySQLClass.CmdLog;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@NoteId", id);
            cmd.Parameters.AddWithValue("@LogId", logid);
            cmd.CommandText = "SELECT NoteId," + Columns + " FROM " + (logid == 0 ? "notes WHERE NoteId = @NoteId" : "noteslog WHERE NoteId = @NoteId AND LogId = @LogId") + " LIMIT 1;";
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                if (!reader.Read()) return false;
                NoteId = reader.GetInt64(0);
                foreach (string col in Columns.Split(','))
                {
                    var prop = GetType().GetProperty(col);
                    object val = reader[col];
                    // NULL columns leave the property at its current value, usually the
                    // constructor default.
                    if (val == DBNull.Value) continue;
                    // A char column takes the first character of the text, or '\0' for an empty
                    // string. Other values go through Convert.ChangeType to the property type, or
                    // to the underlying type for NoteRoomId.
                    if (prop.PropertyType == typeof(char)) prop.SetValue(this, val.ToString() == "" ? '\0' : val.ToString()[0]);
                    else prop.SetValue(this, Convert.ChangeType(val, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType));
                }
            }
            return true;
        }

        /// <summary>
        /// Deactivates the note (NoteF 'N'); the row stays.
        /// </summary>
        public bool deActivateN()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@NoteId", NoteId);
                MySQLClass.cmd1.CommandText = "UPDATE notes SET NoteF = 'N' WHERE NoteId = @NoteId;";
                MySQLClass.cmd1.ExecuteNonQuery();
                // The in-memory flag changes only after the UPDATE has succeeded.
                NoteF = 'N';
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Deleting is a soft delete: the row stays with NoteF 'N'.
        /// </summary>
        public bool delete()
        {
            return deActivateN();
        }

        /// <summary>
        /// Removes the row itself; the object keeps its NoteId and field values.
        /// </summary>
        public bool PermenantDelete()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@NoteId", NoteId);
                MySQLClass.cmd1.CommandText = "DELETE FROM notes WHERE NoteId = @NoteId;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// The titles of the live notes attached (NoteRefId) to the vouchers of the account between
        /// the dates, joined with " + ", by voucher id.
        /// </summary>
        public static Dictionary<string, string> allNotesData(string accountId, string dateFrom, string dateTo)
        {
            Dictionary<string, string> notes = new Dictionary<string, string>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountID", accountId ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@DateFrom", dateFrom ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@DateTo", dateTo ?? "");
            MySQLClass.cmd1.CommandText = "SELECT n.NoteRefId, n.NoteTitle FROM notes AS n JOIN money AS m ON m.MoneyId = n.NoteRefId " +
                "WHERE n.NoteF = 'A' AND DATE(m.MoneyDate) BETWEEN DATE(@DateFrom) AND DATE(@DateTo) " +
                "AND m.MoneyId IN (SELECT MoneyId FROM moneydet WHERE theAccountId = @AccountID);";
            using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
            {
                while (reader.Read())
                {
                    string id = reader.GetValue<string>(0);
                    // Each title is followed by " + ", so the text always ends with that
                    // separator; for example, titles "A" and "B" on voucher 7 give "A + B + ".
                    // Keys are the NoteRefId values as text.
                    notes[id] = (notes.ContainsKey(id) ? notes[id] : "") + reader.GetValue<string>(1) + " + ";
                }
            }
            return notes;
        }
    }
}
