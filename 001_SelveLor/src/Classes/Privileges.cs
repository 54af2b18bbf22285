/*
 * Maps rows of the MySQL privileges table, keyed by PrivilegeId together with theCategoryId, to
 * Privileges objects and writes them back. The read methods use a command passed in by the caller
 * or fall back to the shared MySQLClass.cmd1, while delete, insert and fillPrivilegesTable always
 * use the shared one. Every method overwrites CommandText and clears Parameters before it runs, so
 * calls that share a command must not overlap. Each reader is closed before returning, which frees
 * the connection for the next command. fillPrivilegesTable copies one category's id-to-value pairs
 * into the global PrivilegesTable.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;

using SelveLor.Classes.Database;
using System.Data;

using System.Data.Common;

using System.Data.SqlClient;
using ITQANGlobals = SelveLor.Welcome.Globals.GlobalVars;
namespace SelveLor.Classes
{
    public class Privileges
    {
        public string PrivilegeId { get; set; }
        public long theCategoryId { get; set; }
        public string PrivilegeDesc { get; set; }
        public string PrivilegeVal { get; set; }

        public Privileges()
        {
            // Strings start empty rather than null, and theCategoryId starts at 0.
            PrivilegeDesc = PrivilegeVal = PrivilegeId = "";

        }

        public Privileges(string PrivilegeId, long theCategoryId, string PrivilegeDesc, string PrivilegeVal)
        {
            this.PrivilegeId = PrivilegeId;
            this.theCategoryId = theCategoryId;
            this.PrivilegeDesc = PrivilegeDesc;
            this.PrivilegeVal = PrivilegeVal;
        }


        public static async Task<List<Privileges>> AllPrivilegesAsync(string CategoryId, MySqlCommand cmd1 = null)
        {
            // With no command given, the shared command is used, so its text and parameters from
            // any earlier call are replaced.
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            var priv = new List<Privileges>();
            // The WHERE clause fixes theCategoryId, so in practice the rows come out sorted by
            // PrivilegeId alone.
            cmd1.CommandText = "SELECT * FROM privileges WHERE theCategoryId = ?theCategoryId ORDER BY PrivilegeId,theCategoryId;";
            cmd1.Parameters.Clear();
            // The category id is bound as a string here, while fillPrivilegesTable binds it as a
            // long.
            cmd1.Parameters.Add(new MySqlParameter("?theCategoryId", CategoryId));
            var Reader = await cmd1.ExecuteReaderAsync();
            // Only the execution is awaited; the rows themselves are read synchronously.
            while (Reader.Read())
            {
                var res = new Privileges();
                // The "as string" cast turns a DBNull column into null, so these fields can be
                // null even though the constructor sets them to empty.
                res.PrivilegeId = Reader["PrivilegeId"] as string;
                // GetInt64 throws if theCategoryId is NULL in the row.
                res.theCategoryId = Reader.GetInt64(Reader.GetOrdinal("theCategoryId"));
                res.PrivilegeDesc = Reader["PrivilegeDesc"] as string;
                res.PrivilegeVal = Reader["PrivilegeVal"] as string;
                priv.Add(res);
            }
            // The reader is closed so the same connection can run the next command.
            Reader.Close();
            return priv;
        }


        /// <summary>
        /// Synchronous twin of AllPrivilegesAsync, with the same query, ordering and row mapping.
        /// </summary>
        public static List<Privileges> AllPrivileges(string CategoryId, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            var priv = new List<Privileges>();
            cmd1.CommandText = "SELECT * FROM privileges WHERE theCategoryId = ?theCategoryId ORDER BY PrivilegeId,theCategoryId;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?theCategoryId", CategoryId));
            var Reader = cmd1.ExecuteReader();
            while (Reader.Read())
            {
                var res = new Privileges();
                res.PrivilegeId = Reader["PrivilegeId"] as string;
                res.theCategoryId = Reader.GetInt64(Reader.GetOrdinal("theCategoryId"));
                res.PrivilegeDesc = Reader["PrivilegeDesc"] as string;
                res.PrivilegeVal = Reader["PrivilegeVal"] as string;
                priv.Add(res);
            }
            Reader.Close();
            return priv;
        }


        /// <summary>
        /// Returns true whenever the statement executes, even if no row matched. It returns false
        /// on any exception.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Delete From privileges where PrivilegeId = ?PrivilegeId and theCategoryId = ?theCategoryId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PrivilegeId", PrivilegeId));
                // The category id is bound as its decimal text, for example 7 becomes "7".
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theCategoryId", theCategoryId.ToString()));
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row matches. LIMIT 1 reads at most one row.
        /// </summary>
        public static Privileges retreivePrivilege(string PrivilegeId, string theCategoryId, MySqlCommand cmd1 = null)
        {
            Privileges Priv = null;
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            cmd1.CommandText = "SELECT * FROM privileges WHERE PrivilegeId = ?PrivilegeId AND theCategoryId = ?theCategoryId LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?PrivilegeId", PrivilegeId));
            cmd1.Parameters.Add(new MySqlParameter("?theCategoryId", theCategoryId));
            // Writes the query text, prefixed with "2.", to the console before it executes.
            Console.WriteLine("2." + cmd1.CommandText);
            var Reader = cmd1.ExecuteReader();
            if (Reader.Read())
            {
                Priv = new Privileges();
                Priv.PrivilegeId = Reader["PrivilegeId"] as string;
                Priv.theCategoryId = Reader.GetInt64(Reader.GetOrdinal("theCategoryId"));
                Priv.PrivilegeDesc = Reader["PrivilegeDesc"] as string;
                Priv.PrivilegeVal = Reader["PrivilegeVal"] as string;
            }
            Reader.Close();
            return Priv;
        }

        /// <summary>
        /// Replaces the global table's contents with the PrivilegeId and PrivilegeVal pairs of a
        /// single category.
        /// </summary>
        public static void fillPrivilegesTable(long theCategoryId)
        {
            // Entries from a previously loaded category are removed before loading, so only the
            // new category's pairs remain.
            if (ITQANGlobals.PrivilegesTable.Count != 0)
                ITQANGlobals.PrivilegesTable.Clear();
            MySQLClass.cmd1.CommandText = "SELECT PrivilegeId,PrivilegeVal FROM privileges WHERE theCategoryId = ?theCategoryId;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theCategoryId", theCategoryId));
            Console.WriteLine("1." + MySQLClass.cmd1.CommandText + " - " + theCategoryId.ToString());
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
                ITQANGlobals.PrivilegesTable.Add(Reader["PrivilegeId"] as string, Reader["PrivilegeVal"] as string);
            Reader.Close();
        }

        public void insert()
        {
            try
            {
                // MySQL REPLACE removes any existing row that conflicts on a unique key and then
                // inserts the new one, so this also overwrites an existing privilege.
                MySQLClass.cmd1.CommandText = "Replace INTO privileges(PrivilegeId, theCategoryId,PrivilegeVal, PrivilegeDesc) VALUES (?PrivilegeId, ?theCategoryId,?PrivilegeVal, ?PrivilegeDesc);";
                MySQLClass.cmd1.Parameters.Clear();
                // The parameters are typed explicitly here, so theCategoryId is sent as a 64-bit
                // integer.
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PrivilegeId", MySqlDbType.VarChar)).Value = PrivilegeId;
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theCategoryId", MySqlDbType.Int64)).Value = theCategoryId;
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PrivilegeVal", MySqlDbType.VarChar)).Value = PrivilegeVal;
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PrivilegeDesc", MySqlDbType.VarChar)).Value = PrivilegeDesc;
                // Any exception is caught and discarded, so callers cannot tell whether the write
                // happened. By contrast, delete reports its outcome as a bool.
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
        }
    }
}
