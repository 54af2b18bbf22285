/*
 * Reads and writes rows of the privilegescategories table, each an auto-assigned CategoryID and a
 * name, through the shared MySQLClass.cmd1 or a command passed in. Instance methods insert,
 * rename, delete or load one category, and static ones list all categories as objects, as names or
 * as one delimited string, check whether an id exists and repair the table. FixPrivilegeCat builds
 * privilege rows from the string returned by SystemOptions.GetPrivilegesStr and inserts them into
 * every category, skipping rows that already exist. Each method rewrites the shared command's
 * text, so calls must run one at a time and every reader must be closed first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

using MySql.Data.MySqlClient;

using ClientHttpServer.Global;
using ClientHttpServer.Classes.Database;

namespace ClientHttpServer.Classes
{
    public class PrivilegesCategories
    {
        public Int64 CategoryID { get; set; } // auto increment
        public string CategoryString { get; set; }

        /// <summary>
        /// Sends two statements in one command. The insert passes NULL for the id so auto-increment
        /// assigns it, and SELECT LAST_INSERT_ID() returns that id, which ExecuteScalar yields and
        /// which is stored in CategoryID. The method returns false only on a MySqlException; other
        /// exceptions propagate.
        /// </summary>
        public bool insert()
        {

            try
            {

                MySQLClass.cmd1.CommandText = "INSERT INTO "
                                       + "privilegescategories (CategoryID,"
                                      + "CategoryString ) "

                                + "VALUES (null,"
                                        + "?CategoryString);";


                // LAST_INSERT_ID is kept per connection, so on the same command it gives the id of
                // the insert just above.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?CategoryString", CategoryString));

                CategoryID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());

                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Renames the category whose id this object holds. The id is written into the SQL text as
        /// a number, and the name goes through a parameter. The method returns true even if no row
        /// matched.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE "
                                       + "privilegescategories "
                                + " SET " + "CategoryString = ?CategoryString"
                                + " WHERE CategoryID = " + CategoryID.ToString() + ";";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?CategoryString", CategoryString));

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Deletes by the id argument, not by this object's CategoryID, and returns false on any
        /// exception.
        /// </summary>
        public bool delete(Int64 id)
        {

            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM "
                          + "privilegescategories " 
                                + " WHERE CategoryID = " + id.ToString() +  ";";

                MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Lists every category in the order the server returns them, since the query has no ORDER
        /// BY.
        /// </summary>
        public static async Task<List<PrivilegesCategories>> AllPrivCatListAsync(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            List<PrivilegesCategories> catList = new List<PrivilegesCategories>();

            cmd1.CommandText = "SELECT * FROM  privilegescategories ;";
            DbDataReader rdr = await cmd1.ExecuteReaderAsync();

            while (rdr.Read())
            {
                var t = new PrivilegesCategories();

                t.CategoryID = rdr.GetInt64(rdr.GetOrdinal("CategoryID"));
                t.CategoryString = rdr.GetValue<string>(rdr.GetOrdinal("CategoryString"));

                catList.Add(t);
            }

            rdr.Close();

            return catList;
        }

        /// <summary>
        /// Blocking form of AllPrivCatListAsync; FixPrivilegeCat calls it with the shared command.
        /// </summary>
        public static List<PrivilegesCategories> retrieveCatList(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            List<PrivilegesCategories> catList = new List<PrivilegesCategories>();

            cmd1.CommandText = "SELECT * FROM  privilegescategories ;";
            MySqlDataReader rdr = cmd1.ExecuteReader();

            while (rdr.Read())
            {
                var t = new PrivilegesCategories();

                t.CategoryID = rdr.GetInt64(rdr.GetOrdinal("CategoryID"));
                t.CategoryString = rdr.GetValue<string>(rdr.GetOrdinal("CategoryString"));

                catList.Add(t);
            }

            rdr.Close();

            return catList;
        }

        /// <summary>
        /// Returns the category names only, in server order, and a NULL name becomes null in the
        /// list.
        /// </summary>
        public static List<string> AllCatString() //Privileges Category
        {

            List<string> CatList = new List<string>();

            MySQLClass.cmd1.CommandText = "Select CategoryString FROM  privilegescategories";

            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();


            while (rdr.Read())
            {
                CatList.Add(rdr["CategoryString"] as string);
            }

            rdr.Close();

            return CatList;
        }

        /// <summary>
        /// Serialises all categories, ordered by id, as id, SEPD2, name and SEPR2 for each row,
        /// then drops the final character. For example, rows (1, A) and (2, B) give
        /// "1"+SEPD2+"A"+SEPR2+"2"+SEPD2+"B"+SEPR2 minus its last character. A null command means
        /// the shared command is used.
        /// </summary>
        public static string AndroidData(MySqlCommand cmd1)
        {
            MySqlDataReader rdr = null;

            string AndroidDataStr = "";
            try
            {
                string mycmd = "SELECT * FROM privilegescategories ORDER BY CategoryID;";

                if (cmd1 == null)
                {
                    MySQLClass.cmd1.CommandText = mycmd;
                    rdr = MySQLClass.cmd1.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = mycmd;
                    rdr = cmd1.ExecuteReader();
                }

                while (rdr.Read())
                {
                    // Columns are read by position, taking the first as the id and the second as
                    // the name, so this depends on the table's column order.
                    AndroidDataStr += rdr.GetValue<string>(0) + 
                                        HelperVars.SEPD2 +
                                        rdr.GetValue<string>(1) + 
                                        HelperVars.SEPR2;
                }
                // If reading throws partway through, the catch returns whatever was built so far,
                // without this trimming.
                if (!AndroidDataStr.Equals(""))
                {
                    AndroidDataStr = AndroidDataStr.Substring(0, AndroidDataStr.Length - 1);
                }
                else
                {
                    // A single space, not an empty string, is returned when there are no
                    // categories.
                    AndroidDataStr = " ";
                }
            }
            catch { }
            finally
            {
                // The reader is closed on every path, including failure while reading.
                if (rdr  != null) { rdr.Close(); }
            }
            return AndroidDataStr;
        }

        /// <summary>
        /// Loads the category with the given id into this object. It returns true if found and
        /// false if the id is absent or reading throws, and errors from running the query itself
        /// propagate because ExecuteReader sits outside the try.
        /// </summary>
        public bool retrieve(Int64 id)
        {

            MySQLClass.cmd1.CommandText = "SELECT * FROM  "
                          + "privilegescategories "
                          + " WHERE CategoryID = " + id.ToString() + " LIMIT 1;";

            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (rdr.Read())
                {
                    int i = 0;
                    // Positional reads take column 0 as the id and column 1 as the name.
                    CategoryID = rdr.GetInt64(i++);
                    CategoryString = rdr.GetValue<string>(i++);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                rdr.Close();
            }
        }

        /// <summary>
        /// SELECT EXISTS always yields one row holding 1 or 0, so the method returns true only for
        /// 1. It returns false for 0 and on a MySqlException.
        /// </summary>
        public static bool CheckExist(string CategoryID)
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                    "SELECT EXISTS(SELECT 1 FROM privilegescategories " +
                        "WHERE CategoryID = ?CategoryID)";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?CategoryID", CategoryID));

                MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();

                if (rdr.HasRows)
                {
                    rdr.Read();

                    int i = rdr.GetInt32(0);

                    rdr.Close();

                    if (i == 1)
                    {
                        return true; // The category exists
                    }
                    else
                    {
                        return false; // The category doesn't exist.
                    }
                }
            }
            catch (MySqlException)
            {
            }

            return false;
        }

        /// <summary>
        /// Runs MySQL's REPAIR TABLE on the categories table, and any error is ignored.
        /// </summary>
        public static void Repair()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "REPAIR TABLE privilegescategories;";

                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
        }
        
        /// <summary>
        /// Seeds privileges into every category. The first and fourth fields of each parsed entry
        /// become PrivilegeId and PrivilegeDesc, and PrivilegeVal is 'T' for category 1 and 'F' for
        /// all others. INSERT IGNORE leaves existing rows untouched, so rerunning this only adds
        /// missing rows.
        /// </summary>
        public static void FixPrivilegeCat()
        {
            try
            {

                // X1 and X4 are replaced with raw field text, so those fields must carry their own
                // SQL quoting, while X2 and X3 already sit inside quotes.
                string stem = "Insert IGNORE INTO privileges" +
                                    " " +
                                    "" +
                                    " SET " +
                                    " PrivilegeId = X1, " +
                                    " theCategoryId = 'X2', " +
                                    " PrivilegeVal = 'X3', " +
                                    " PrivilegeDesc = X4; ";

                // The source string is split into entries as it stands; Distinct drops entries that
                // are identical.
                var privLocal = SystemOptions.GetPrivilegesStr().Split(';').Distinct();
                string privPass = "";
                foreach (var a in privLocal)
                {
                    try
                    {
                        // The text after the first '(' is taken, its ')' is removed and it is
                        // split on commas. For example, "P(a,b,c,d)" gives the fields a, b, c and
                        // d. An entry without '(' throws here and is skipped by the catch, and one
                        // without exactly four fields is skipped by the length check.
                        var fields = a.Split('(')[1].Replace(")", "").Split(',');
                        if (fields.Length != 4) continue;
                        // The second and third fields are not used, and X2 and X3 stay in the text
                        // for the per-category pass below.
                        privPass = privPass + stem.Replace("X1", fields[0])
                                                .Replace("X4", fields[3]) +
                                               Environment.NewLine;
                    }
                    catch { }
                }

                // This must run before the command text is reset, since it uses the same shared
                // command.
                List<PrivilegesCategories> CategoriesList = retrieveCatList();

                MySQLClass.cmd1.CommandText = "";

                foreach (var cat in CategoriesList)
                {
                    // Each category appends its own copy of the whole block. For example,
                    // categories 1 and 5 append it twice, once with 1 and T and once with 5 and F,
                    // and everything runs as one batch.
                    MySQLClass.cmd1.CommandText += privPass.Replace("X2", cat.CategoryID.ToString())
                                            .Replace("X3", cat.CategoryID == 1 ? "T" : "F");  
                }

                // With no categories or no parsable entries the text stays empty, and nothing is
                // executed.
                if (MySQLClass.cmd1.CommandText != "")
                {
                    MySQLClass.cmd1.ExecuteNonQuery();
                }

            }
            catch
            {

            }
        }
    }//Class
}//namespace
