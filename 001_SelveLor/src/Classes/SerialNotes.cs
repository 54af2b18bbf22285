/*
 * Each SerialNotes row pairs a serial string with a note. Insert, Update and DeleteAsync run
 * asynchronously on a MySqlCommand, and Insert and Update fall back to MySQLClass.cmd1 when none
 * is given. RetrieveSerialNotes finds the first row for one serial string, and AllSerialNotes
 * reads every row synchronously through MySQLClass.cmd1. All readers take Id, SerialString and
 * Note at ordinals 0 to 2, the order StrQuery creates.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace SelveLor.Classes
{
    public class SerialNotes
    {
        public long Id { get; set; }
        public string SerialString { get; set; }
        public string Note { get; set; }
        public SerialNotes()
        {
            this.Id = 0;
            this.Note = SerialString = "";
        }
        /// <summary>
        /// Both statements run in one ExecuteScalarAsync call, whose result is the key of the new
        /// row, stored in Id. Any exception gives false and leaves Id unchanged.
        /// </summary>
        public async Task<bool> Insert(MySqlCommand cmd = null)
        {
            if (cmd == null) cmd = MySQLClass.cmd1;
            try
            {
                cmd.CommandText = @"INSERT INTO SerialNotes
                    (SerialString, Note)
                    VALUES 
                    (@SerialString, @Note);
                    SELECT LAST_INSERT_ID();";
                cmd.Parameters.Clear();

                cmd.Parameters.AddWithValue("@SerialString", SerialString);
                cmd.Parameters.AddWithValue("@Note", Note);

                Id = Convert.ToInt64(await cmd.ExecuteScalarAsync());
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Only a MySqlException gives false, and other exceptions fault the returned task. The
        /// result is true even when no row has this Id.
        /// </summary>
        public async Task<bool> Update(MySqlCommand cmd = null)
        {
            if (cmd == null) cmd = MySQLClass.cmd1;
            try
            {
                cmd.CommandText = @"UPDATE SerialNotes 
                    SET SerialString=@SerialString, Note=@Note

                    WHERE Id=@Id";
                cmd.Parameters.Clear();

                cmd.Parameters.AddWithValue("@SerialString", SerialString);
                cmd.Parameters.AddWithValue("@Note", Note);
                cmd.Parameters.AddWithValue("@Id", Id);

                await cmd.ExecuteNonQueryAsync();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
        /// <summary>
        /// No default command is used here, so cmd must be non-null. The NullReferenceException
        /// from a null cmd is not a MySqlException, so it faults the task. Id is not reset after
        /// the delete.
        /// </summary>
        public async Task<bool> DeleteAsync(MySqlCommand cmd)
        {
            try
            {
                cmd.CommandText = "DELETE FROM SerialNotes WHERE Id=@Id";

                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@Id", Id);
                await cmd.ExecuteNonQueryAsync();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
        /// <summary>
        /// Unlike the synchronous readers, this one calls ExecuteReaderAsync inside the try, so a
        /// failure there gives null instead of throwing. It also returns null when no row matches.
        /// </summary>
        public static async Task<SerialNotes> RetrieveSerialNotes(string SerialString, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            SerialNotes serialnote = null;
            DbDataReader Reader = null;

                cmd1.CommandText = "SELECT * FROM SerialNotes WHERE SerialString = @SerialString;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@SerialString", SerialString);
                try
                {
                    Reader = await cmd1.ExecuteReaderAsync();
                    if (await Reader.ReadAsync())
                    {
                        serialnote = new SerialNotes();
                        int i = 0;
                        serialnote.Id = Reader.GetInt64(i++);
                        serialnote.SerialString = Reader.GetString(i++);
                        serialnote.Note = Reader.GetString(i++);
                    }
                }
                catch (Exception){ }
                finally{ Reader?.Close(); }
            return serialnote;
        }

        /// <summary>
        /// When all is true and rows exist, the first row is read by the block before the loop.
        /// </summary>
        public static List<SerialNotes> AllSerialNotes(bool all = false)
        {
            List<SerialNotes> Tool = new List<SerialNotes>();
            MySQLClass.cmd1.CommandText = "SELECT * FROM SerialNotes ;";
            // An exception from ExecuteReader reaches the caller. After the reader opens, the
            // finally block closes it even if reading throws.
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
            // When all is false, the && short-circuits, so Reader.Read is not called here and the
            // loop starts at the first row.
            int i = 0;
            // The while loop then continues from the second row.
            if (all && Reader.Read())
            {
                SerialNotes addTool = new SerialNotes();
                addTool.Id = Reader.GetInt64(i++);
                addTool.SerialString = Reader.GetString(i++);
                addTool.Note = Reader.GetString(i++);
                Tool.Add(addTool);
            }
            while (Reader.Read())
            {
                // The index must go back to 0 because the block before the loop may have left it
                // at 3. Without the reset, reading would start past the last column and throw.
                i = 0;
                SerialNotes addTool = new SerialNotes();
                addTool.Id = Reader.GetInt64(i++);
                addTool.SerialString = Reader.GetString(i++);
                addTool.Note = Reader.GetString(i++);
                Tool.Add(addTool);
            }
            }
            finally { Reader.Close(); }
            return Tool;
        }

        /// <summary>
        /// The column order Id, SerialString, Note fixes the ordinals that every reader in this
        /// class uses.
        /// </summary>
        public static string StrQuery = @"CREATE TABLE IF NOT EXISTS SerialNotes (" +
                   "Id BIGINT AUTO_INCREMENT," +
                   "SerialString VARCHAR(300)," +
                   "Note TEXT," +
                   "PRIMARY KEY(Id)) ENGINE = MyISAM DEFAULT CHARSET=utf8;";
    }
}
