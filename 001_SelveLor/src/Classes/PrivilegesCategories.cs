/*
 * Maps rows of the privilegescategories table to objects that hold an id and a text. Every query
 * runs through the shared MySQLClass.cmd1 command, except that the list methods accept a caller's
 * own command. Instance methods insert, update, delete and reload one row. Static methods return
 * all rows as objects, as plain strings or as one delimited text. Because the command object is
 * shared, each method sets CommandText afresh and clears parameters around parameterised calls.
 * Readers are closed after reading so the connection is free for the next query. FixPrivilegeCat
 * uses retrieveCatList to seed the privileges table for each category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using System.Data.Common;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class PrivilegesCategories
    {

        long _CategoryID;
        string _CategoryString;

        public long CategoryID
        {
            get { return _CategoryID; }
            set { _CategoryID = value; }
        }
        public string CategoryString
        {
            get { return _CategoryString; }
            set { _CategoryString = value; }
        }

        /// <summary>
        /// Adds a row and stores the new key in CategoryID. The null for CategoryID leaves key
        /// assignment to the database. The appended SELECT LAST_INSERT_ID() is the only statement
        /// that returns a row, so ExecuteScalar yields that key. A MySqlException returns false and
        /// leaves CategoryID unchanged. The finally clears parameters so they do not carry into the
        /// next use of the shared command.
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // A null CategoryString is stored as an empty string.
                MySQLClass.cmd1.Parameters.AddWithValue("@CategoryString", CategoryString ?? "");
                MySQLClass.cmd1.CommandText = "INSERT INTO privilegescategories (CategoryID,CategoryString ) VALUES (null,@CategoryString);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                CategoryID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException ex)
            {
                return false; ;
            }
            finally
            {
                MySQLClass.cmd1.Parameters.Clear();
            }
        }

        /// <summary>
        /// Rewrites the text of the row whose key equals CategoryID. It returns true even when no
        /// row matches, because the affected row count is not checked, and false on a
        /// MySqlException.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@CategoryString", CategoryString ?? "");
                MySQLClass.cmd1.CommandText = "UPDATE privilegescategories SET CategoryString = @CategoryString WHERE CategoryID = " + CategoryID.ToString() + ";";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
                return false; ;
            }
            finally
            {
                MySQLClass.cmd1.Parameters.Clear();
            }
        }

        /// <summary>
        /// Removes the row with the given id, regardless of this object's own CategoryID. Any
        /// exception gives false.
        /// </summary>
        public bool delete(long id)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM privilegescategories  WHERE CategoryID = " + id.ToString() + ";";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }

        }


        /// <summary>
        /// Loads every category into a new list, using the shared command when none is passed. Only
        /// opening the reader is awaited; the rows are then read synchronously. An empty table
        /// gives an empty list.
        /// </summary>
        public static async Task<List<PrivilegesCategories>> AllPrivCatListAsync(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;


            List<PrivilegesCategories> catList = new List<PrivilegesCategories>();
            cmd1.CommandText = "SELECT * FROM  privilegescategories ;";

            DbDataReader Reader = await cmd1.ExecuteReaderAsync();

            while (Reader.Read())
            {
                PrivilegesCategories dumCat = new PrivilegesCategories();
                dumCat.CategoryID = Reader.GetInt64(Reader.GetOrdinal("CategoryID"));
                dumCat.CategoryString =Reader.GetValue<string>(  Reader.GetOrdinal("CategoryString"));
               
              
                catList.Add(dumCat);

            }
            Reader.Close();

            return catList;
        }

        /// <summary>
        /// Synchronous counterpart of AllPrivCatListAsync, with the same query and column mapping.
        /// Columns are looked up by name, so table column order does not matter here.
        /// </summary>
        public static List<PrivilegesCategories> retrieveCatList(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;


            List<PrivilegesCategories> catList = new List<PrivilegesCategories>();
            cmd1.CommandText = "SELECT * FROM  privilegescategories ;";

            MySqlDataReader Reader = cmd1.ExecuteReader();

            while (Reader.Read())
            {
                PrivilegesCategories dumCat = new PrivilegesCategories();
                dumCat.CategoryID = Reader.GetInt64(Reader.GetOrdinal("CategoryID"));
                dumCat.CategoryString = Reader.GetValue<string>(Reader.GetOrdinal("CategoryString"));


                catList.Add(dumCat);

            }
            Reader.Close();

            return catList;
        }

        /// <summary>
        /// Returns only the category texts, in the order the server sends them.
        /// </summary>
        public static List<string> AllCatString()

        {
            List<string> catString = new List<string>();
            MySQLClass.cmd1.CommandText = "Select CategoryString FROM  privilegescategories";


            MySqlDataReader Reader;
            Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
              // The as cast turns a database NULL (DBNull) into a null entry instead of throwing.
              catString.Add(Reader["CategoryString"] as string);
         
            }
            Reader.Close();
            return catString;

            }

        /// <summary>
        /// Builds one text of all categories ordered by key, writing columns 0 and 1 of each row
        /// with SEPD2 between them and SEPR2 after them. When rows exist, the last character is cut
        /// off. With no rows, the result is a single space. An exception is swallowed, and the text
        /// built so far is returned untrimmed.
        /// </summary>
        public static   string AndroidData(MySqlCommand cmd1)
        {


            MySqlDataReader Reader= null;
            string data = "";

            try
            {

               
                string Exe = "SELECT * FROM privilegescategories ORDER BY CategoryID;";
                if (cmd1 == null)
                {
                    MySQLClass.cmd1.CommandText = Exe;
                    Reader = MySQLClass.cmd1.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = Exe;
                    Reader = cmd1.ExecuteReader();
                }
               

                while (Reader.Read())
                {
                    // For rows (1, A) and (2, B) the loop yields 1, SEPD2, A, SEPR2, 2, SEPD2, B,
                    // SEPR2 concatenated, before the trim.
                    data = data + Reader.GetValue<string>(0) + GlobalVars.SEPD2 + Reader.GetValue<string>(1) +  GlobalVars.SEPR2 ;

                }
                if(!data.Equals(""))
                    data = data.Substring(0, data.Length - 1);
                else
                    data = " ";



            }
            catch { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }

            return data;

        }




        /// <summary>
        /// Fills this object from the row with the given key, reading by position. It therefore
        /// relies on CategoryID and CategoryString being the table's first two columns. It returns
        /// false when no row matches or a read fails.
        /// </summary>
        public bool retrieve(long id)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM  privilegescategories WHERE CategoryID = " + id.ToString() + " LIMIT 1;";

            MySqlDataReader packet = MySQLClass.cmd1.ExecuteReader();
            try
            {

                if (packet.Read())
                {


                    int j = 0;
                    CategoryID = packet.GetInt64(j++);
                    CategoryString = packet.GetValue<string>(  j++);
                    return true;

                }
                else

                    return false;
            }
            catch { return false; }
            finally
            {
                packet.Close();
            }
        }

        /// <summary>
        /// The EXISTS query always returns one row holding 1 or 0, so the result is true only for
        /// 1. The key arrives as text and is bound as a parameter, with null sent as an empty
        /// string. A MySqlException gives false.
        /// </summary>
        public static bool CheckExist(string CategoryID)
        {

            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@CategoryID", CategoryID ?? "");
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM privilegescategories WHERE CategoryID = @CategoryID)";
                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.HasRows)
                {
                    Reader.Read();
                    int result = Reader.GetInt32(0);
                    Reader.Close();

                    if (result == 1)
                        return true;
                    else
                        return false;
                }

            }
            catch (MySqlException ex)
            {

            }
            finally
            {
                MySQLClass.cmd1.Parameters.Clear();
            }
            return false;
        }



        /// <summary>
        /// Runs REPAIR TABLE on the category table and ignores any error.
        /// </summary>
        public static void Repair()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "REPAIR TABLE privilegescategories;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

        }


        /// <summary>
        ///  اضافة الصلاحيات المفقوده من قسم الصلاحيات فقط 
        /// </summary>
        public static void FixPrivilegeCat()
        {
          
            try
            {

                // Statement template in which X1 to X4 are placeholders replaced below. INSERT
                // IGNORE makes MySQL skip a row whose key already exists instead of failing, so a
                // rerun adds only the missing rows.
                string BasicString = "Insert IGNORE INTO privileges  SET " +
                                    "  PrivilegeId = X1, " +
                                    "  theCategoryId = 'X2', " +
                                    "  PrivilegeVal = 'X3', " +
                                    "  PrivilegeDesc = X4; ";
                   string allPrivileges = SystemOptions.GetPrivilegesStr();



                // Splits the privilege list into entries on ';' and drops exact duplicates.
                var unique_items = allPrivileges.Split(';').Distinct();
                string TexteToExecute = "";

                foreach (string entry in unique_items)
                {
                    try
                    {
                        // Takes the text after the first '(', removes ')' and splits on commas. An
                        // entry without '(' throws and is skipped by the catch. Example: an entry
                        // ending in (7,a,b,Edit) gives X1 = 7 and X4 = Edit; the middle two values
                        // are unused.
                        string[] posEntry = entry.Split('(')[1].Replace(")", "").Split(',');
                        if (posEntry.Length != 4)
                            continue;
                        TexteToExecute += BasicString.Replace("X1", posEntry[0]).Replace("X4", posEntry[3]) + Environment.NewLine;
                    }
                    catch { }

                }

                 List<PrivilegesCategories > allCat = retrieveCatList();
                // Starts the batch empty. With no categories it stays empty, and the check below
                // skips execution.
                MySQLClass.cmd1.CommandText = "";
                foreach (PrivilegesCategories cat in allCat)
                {
                    // Repeats all privilege statements once per category, with X2 set to the
                    // category id and X3 set to T for category 1 and F otherwise. For example, 3
                    // categories and 10 privileges give 30 statements, sent in one
                    // ExecuteNonQuery.
                    MySQLClass.cmd1.CommandText += 
                        TexteToExecute.Replace("X2", cat.CategoryID.ToString()).Replace("X3", cat.CategoryID == 1 ? "T" : "F");

                }

                if (MySQLClass.cmd1.CommandText != "")
                    MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch { }
        }
    }
}
