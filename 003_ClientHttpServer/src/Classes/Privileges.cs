/*
 * Maps rows of the privileges table, each keyed by a privilege id together with a category id, to
 * objects and writes them back through MySQL commands. Static readers load every privilege of one
 * category, either awaited or blocking, or a single privilege by its key pair, while instance
 * methods replace or delete the row that matches the object's own key. Methods with an optional
 * command fall back to the shared MySQLClass.cmd1, and every method overwrites that command's text
 * and parameters, so calls must run one at a time and each reader must be closed before the next
 * query. fillPrivilegesTable copies one category's id-to-value pairs into the shared
 * HelperVars.PrivilegesTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

using MySql.Data.MySqlClient;
using Newtonsoft.Json;

using ClientHttpServer.Global;
using ClientHttpServer.Classes.Database;

namespace ClientHttpServer.Classes
{
    public class Privileges
    {
        public string PrivilegeId { get; set; }
        public Int64 theCategoryId { get; set; }
        public string PrivilegeDesc { get; set; }
        public string PrivilegeVal { get; set; }

        public Privileges()
        {
            // Strings start empty rather than null, and theCategoryId stays 0 until set.
            PrivilegeId = PrivilegeDesc = PrivilegeVal = "";
        }

        public Privileges(string PrivilegeId, Int64 theCategoryId, string PrivilegeDesc, string PrivilegeVal)
        {
            this.PrivilegeId = PrivilegeId ;
            this.theCategoryId = theCategoryId ;
            this.PrivilegeDesc = PrivilegeDesc ;
            this.PrivilegeVal = PrivilegeVal;
        }

        /// <summary>
        /// Returns the privileges of one category sorted by PrivilegeId; a category with no rows
        /// gives an empty list. The category id is passed as a string parameter value.
        /// </summary>
        public static async Task<List<Privileges>> AllPrivilegesAsync(string CategoryId, 
            MySqlCommand cmd1 = null)
        {
            // With no command given, the shared command is used, and its text and parameters are
            // replaced.
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            List<Privileges> priv = new List<Privileges>();

            cmd1.CommandText = "SELECT * FROM privileges WHERE theCategoryId = ?theCategoryId ORDER BY PrivilegeId,theCategoryId;";
            
            // Clearing removes parameters left on the command by an earlier call before this
            // query's own parameter is added.
            cmd1.Parameters.Clear();

            cmd1.Parameters.Add(new MySqlParameter("?theCategoryId", CategoryId));

            DbDataReader rdr = await cmd1.ExecuteReaderAsync();
            
            // Only the query execution is awaited; the rows are still read with the blocking Read.
            while (rdr.Read())
            {
                var x = new Privileges();

                // A database NULL gives null through 'as string', so these fields can be null even
                // though the constructor sets empty strings.
                x.PrivilegeId = rdr["PrivilegeId"] as string;
                // GetInt64 has no null handling, unlike the string fields above.
                x.theCategoryId = rdr.GetInt64(rdr.GetOrdinal("theCategoryId"));
                x.PrivilegeDesc = rdr["PrivilegeDesc"] as string;
                x.PrivilegeVal = rdr["PrivilegeVal"] as string; 
                priv.Add(x);
            }
            // Closing the reader frees the command's connection for the next query.
            rdr.Close();
            return priv;
        }

        /// <summary>
        /// Blocking form of AllPrivilegesAsync, with the same query and the same row mapping.
        /// </summary>
        public static List<Privileges> AllPrivileges(string CategoryId, 
            MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            List<Privileges> priv = new List<Privileges>();

            cmd1.CommandText = "SELECT * FROM privileges WHERE theCategoryId = ?theCategoryId ORDER BY PrivilegeId,theCategoryId;";

            cmd1.Parameters.Clear();

            cmd1.Parameters.Add(new MySqlParameter("?theCategoryId", CategoryId));

            MySqlDataReader rdr = cmd1.ExecuteReader();

            while (rdr.Read())
            {
                var x = new Privileges();

                x.PrivilegeId = rdr["PrivilegeId"] as string;
                x.theCategoryId = rdr.GetInt64(rdr.GetOrdinal("theCategoryId"));
                x.PrivilegeDesc = rdr["PrivilegeDesc"] as string;
                x.PrivilegeVal = rdr["PrivilegeVal"] as string;
                priv.Add(x);
            }
            rdr.Close();
            return priv;
        }

        /// <summary>
        /// Removes the row with this object's id and category. It returns true whenever the command
        /// runs without throwing, even if no row matched, and false on any exception.
        /// </summary>
        public bool delete()
        {

            try
            {
                MySQLClass.cmd1.CommandText = "Delete From privileges where PrivilegeId = ?PrivilegeId and theCategoryId = ?theCategoryId;";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PrivilegeId", PrivilegeId));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theCategoryId", theCategoryId));

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
            }

            return false;
        }


        /// <summary>
        /// Returns the row matching both keys, or null when none does.
        /// </summary>
        public static Privileges retreivePrivilege(string PrivilegeId, string theCategoryId, MySqlCommand cmd1 = null)
        {

            Privileges x = null;

            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            cmd1.CommandText = "SELECT * FROM privileges WHERE PrivilegeId = ?PrivilegeId AND theCategoryId = ?theCategoryId LIMIT 1;";

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?PrivilegeId", PrivilegeId));
            cmd1.Parameters.Add(new MySqlParameter("?theCategoryId", theCategoryId));

            Console.WriteLine("2." + cmd1.CommandText);

            MySqlDataReader rdr = cmd1.ExecuteReader();


            if (rdr.Read())
            {
                x = new Privileges();

                x.PrivilegeId = rdr["PrivilegeId"] as string;
                x.theCategoryId = rdr.GetInt64(rdr.GetOrdinal("theCategoryId"));
                x.PrivilegeDesc = rdr["PrivilegeDesc"] as string;
                x.PrivilegeVal = rdr["PrivilegeVal"] as string;

            }
            rdr.Close();
            return x;
        }

        /// <summary>
        /// Replaces the contents of HelperVars.PrivilegesTable with the PrivilegeId-to-PrivilegeVal
        /// pairs of one category, so the table reflects only the last category loaded.
        /// </summary>
        public static void fillPrivilegesTable(Int64 theCategoryId)
        {
            if (HelperVars.PrivilegesTable.Count != 0)
            {
                HelperVars.PrivilegesTable.Clear();
            }

            MySQLClass.cmd1.CommandText = "SELECT PrivilegeId,PrivilegeVal FROM privileges WHERE theCategoryId = ?theCategoryId;";

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theCategoryId", theCategoryId));

            Console.WriteLine("1." + MySQLClass.cmd1.CommandText + " - " + theCategoryId.ToString());

            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();

            while (rdr.Read())
            {
                HelperVars.PrivilegesTable.Add(rdr["PrivilegeId"] as string, rdr["PrivilegeVal"] as string);
            }

            rdr.Close();
        }

        /// <summary>
        /// REPLACE INTO in MySQL deletes any existing row with the same primary or unique key
        /// before inserting, so calling this on an existing privilege overwrites it. Exceptions are
        /// caught and dropped, and the method returns nothing in either case.
        /// </summary>
        public void insert()
        {

            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO "
                                   + "privileges(PrivilegeId, "                                  //0
                                           + "theCategoryId,"                                 //1
                                           + "PrivilegeVal, "                                  //2
                                           + "PrivilegeDesc) "                                    //3
                              + "VALUES (?PrivilegeId, "
                                      + "?theCategoryId,"
                                      + "?PrivilegeVal, "
                                      + "?PrivilegeDesc);";

                MySQLClass.cmd1.Parameters.Clear();
                // Parameters here are given explicit MySQL types, with each value set after the
                // parameter is added.
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PrivilegeId", MySqlDbType.VarChar)).Value = PrivilegeId;
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theCategoryId", MySqlDbType.Int64)).Value = theCategoryId;
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PrivilegeVal", MySqlDbType.VarChar)).Value = PrivilegeVal;
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PrivilegeDesc", MySqlDbType.VarChar)).Value = PrivilegeDesc;

                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
        }

    }//Class
}//namespace
