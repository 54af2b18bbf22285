/*
 * Stores per-user log settings in the logoptions table through the shared log command
 * MySQLClass.CmdLog. A user's option names and monitored user ids are each saved as one string
 * joined with GlobalVars.SEP. retrieveLogOption splits these strings back into lists, dropping
 * blank pieces. Other static methods clear the table, copy one user's row to another user, and
 * list or drop log tables in the selvelorlog schema. Each method replaces the command text before
 * running it.
 */
using System;
using System.Collections.Generic;

using MySql.Data.MySqlClient;

using SelveLor.Classes.Database;

using SelveLor.Welcome.Globals;

using System.Linq;
using SelveLor.Classes;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    class LogOptions
    {
        public int UserId { get; set; }
        public List<string> Options { get; set; }
        public List<int> UserMonitor { get; set; }

        public LogOptions()
        {
            UserId = 0;
            Options = new List<string>();
            UserMonitor = new List<int>();
        }


        public bool Insert()
        {
            // The INSERT lists no column names, so values bind by the table's column order: user
            // id, options, then monitored users. Empty lists are stored as empty strings. Any
            // failure returns false.
            MySQLClass.CmdLog.CommandText = "Insert Into `logoptions`  Values (?UserId,?Options,?UserMonitor );";
            MySQLClass.CmdLog.Parameters.Clear();
            MySQLClass.CmdLog.Parameters.Add(new MySqlParameter("?UserId", UserId.ToString()));
            MySQLClass.CmdLog.Parameters.Add(new MySqlParameter("?Options", string.Join(GlobalVars.SEP.ToString(), Options.Select(x => x.ToString()).ToArray())));
            MySQLClass.CmdLog.Parameters.Add(new MySqlParameter("?UserMonitor", string.Join(GlobalVars.SEP.ToString(), UserMonitor.Select(x => x.ToString()).ToArray())));
            try
            {
                MySQLClass.CmdLog.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Overwrites both joined strings for UserId. A user with no row is not created here, and
        /// the call still returns true.
        /// </summary>
        public bool Update()
        {
            MySQLClass.CmdLog.CommandText = "Update `logoptions` set  `options` = ?Options, `usermonitor` = ?UserMonitor  where userid = ?UserId ;";
            MySQLClass.CmdLog.Parameters.Clear();
            MySQLClass.CmdLog.Parameters.Add(new MySqlParameter("?UserId", UserId.ToString()));
            MySQLClass.CmdLog.Parameters.Add(new MySqlParameter("?Options", string.Join(GlobalVars.SEP.ToString(), Options.Select(x => x.ToString()).ToArray())));
            MySQLClass.CmdLog.Parameters.Add(new MySqlParameter("?UserMonitor", string.Join(GlobalVars.SEP.ToString(), UserMonitor.Select(x => x.ToString()).ToArray())));
            try
            {
                MySQLClass.CmdLog.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Empties logoptions for all users. Parameters left from an earlier call may remain on
        /// CmdLog, but this statement uses none.
        /// </summary>
        public static bool DeleteAll()
        {
            MySQLClass.CmdLog.CommandText = "DELETE FROM logoptions;";
            try
            {
                MySQLClass.CmdLog.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Copies FromUserId's row under ToUserId entirely inside MySQL. When FromUserId has no
        /// row, nothing is inserted and true is still returned.
        /// </summary>
        public static bool CopyUserLogMonitor(string FromUserId, string ToUserId)
        {
            try
            {
                MySQLClass.CmdLog.CommandText = "INSERT INTO logoptions SELECT ?ToUserId,OPTIONS,usermonitor FROM logoptions WHERE userid = ?FromUserId;";
                MySQLClass.CmdLog.Parameters.Clear();
                MySQLClass.CmdLog.Parameters.Add(new MySqlParameter("?ToUserId", ToUserId));
                MySQLClass.CmdLog.Parameters.Add(new MySqlParameter("?FromUserId", FromUserId));
                MySQLClass.CmdLog.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null when the user has no row. Blank pieces are skipped, so an empty stored
        /// string gives empty lists. A monitored id that is not a number makes int.Parse throw. No
        /// catch is present, so that exception reaches the caller, after the finally block closes
        /// the reader.
        /// </summary>
        public static LogOptions retrieveLogOption(int userID)
        {
            LogOptions ret = null;

            MySQLClass.CmdLog.CommandText = "Select * from logoptions where `userid` = '" + userID.ToString() + "' Limit 1; ";
            MySqlDataReader dr = null;
            try
            {
                dr = MySQLClass.CmdLog.ExecuteReader();
                if (dr.Read())
                {
                    ret = new LogOptions();
                    ret.UserId = dr.GetInt32(0);
                    string[] ops = dr.GetValue<string>(1).Split(GlobalVars.SEP);
                    foreach (string op in ops) if (!string.IsNullOrWhiteSpace(op)) ret.Options.Add(op);
                    string[] users = dr.GetValue<string>(2).Split(GlobalVars.SEP);
                    foreach (string user in users) if (!string.IsNullOrWhiteSpace(user)) ret.UserMonitor.Add(int.Parse(user));
                }
            }
            finally
            {
                if (dr != null) dr.Close();
            }
            return ret;
        }

        /// <summary>
        /// Returns the matching table names, or an empty list when none exist. Each name can be
        /// passed to DeleteAll(string).
        /// </summary>
        public static List<string> ListColName()
        {
            List<string> ret = new List<string>();

            // Lists only the log tables in schema selvelorlog whose names start with one of the
            // eight known prefixes followed by an underscore, oldest first by creation time.
            MySQLClass.CmdLog.CommandText = " SELECT table_name FROM information_schema.tables WHERE table_schema='selvelorlog' " +
                                            " AND(table_name LIKE 'checksdetlog_%' OR table_name LIKE 'costsdetlog_%' OR table_name LIKE 'invoicesdetlog_%' " +
                                            " OR table_name LIKE 'invoiceslog_%' OR table_name LIKE 'moneydetlog_%' OR table_name LIKE 'moneylog_%' " +
                                            " OR table_name LIKE 'ordersdetlog_%' OR table_name LIKE 'orderslog_%') " +
                                            " ORDER BY Create_Time; ";

            MySqlDataReader dr = MySQLClass.CmdLog.ExecuteReader();

            while (dr.Read())
            {
                ret.Add(dr.GetValue<string>(0));
            }
            dr.Close();

            return ret;
        }



        /// <summary>
        /// Removes the named table itself, not just its rows. It returns false when the DROP fails,
        /// for example on an unknown table.
        /// </summary>
        public static bool DeleteAll(string tablename)
        {
            MySQLClass.CmdLog.CommandText = "drop table " + tablename + ";";
            try
            {
                MySQLClass.CmdLog.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }


    }
}
