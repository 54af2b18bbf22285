/*
 * Maps rows of the privilegesmanager table, each linking a form name and a component name to a
 * privileges category id, and runs all SQL through the shared MySQLClass.cmd1 command. Instance
 * methods insert, update and delete one row and reload one row by key. The static list method
 * returns the rows for one form and category. Names go in as parameters, which are cleared before
 * they are added, while numeric ids are written into the SQL text.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Data.Common;
using SelveLor.Classes.Database;
using SelveLor.Classes;

namespace SelveLor.Classes
{
    internal class PrivilegesManager
    {

        long _PrivilegesManagerId;
        string _FormName;
        long _PrivilegesCategoryID;
        string _ComponentName;

        public long PrivilegesManagerId
        {
            get { return _PrivilegesManagerId; }
            set { _PrivilegesManagerId = value; }
        }
        public string FormName
        {
            get { return _FormName; }
            set { _FormName = value; }
        }
        public long PrivilegesCategoryID
        {
            get { return _PrivilegesCategoryID; }
            set { _PrivilegesCategoryID = value; }
        }
        public string ComponentName
        {
            get { return _ComponentName; }
            set { _ComponentName = value; }
        }
        /// <summary>
        /// Adds a row and stores its new key in PrivilegesManagerId, using the same
        /// insert-then-LAST_INSERT_ID() batch as the category insert. The category id is written as
        /// a quoted literal, and null names become empty strings. A MySqlException returns false.
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@FormName", FormName ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@ComponentName", ComponentName ?? "");
                MySQLClass.cmd1.CommandText = "INSERT INTO privilegesmanager (PrivilegesManagerId,FormName,PrivilegesCategoryID,ComponentName) VALUES (null,@FormName,'" + PrivilegesCategoryID.ToString() + "',@ComponentName);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                PrivilegesManagerId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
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
        /// Rewrites form, category and component of the row keyed by PrivilegesManagerId. A true
        /// result does not mean a row changed, since the affected count is ignored.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@FormName", FormName ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@ComponentName", ComponentName ?? "");
                MySQLClass.cmd1.CommandText = "UPDATE privilegesmanager SET FormName = @FormName,PrivilegesCategoryID = '" + PrivilegesCategoryID.ToString() + "', ComponentName = @ComponentName WHERE PrivilegesManagerId = " + PrivilegesManagerId.ToString() + ";";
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
        /// Matches on category id, form name and component name together rather than on
        /// PrivilegesManagerId, so every row sharing that triple is removed. Any exception gives
        /// false.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@FormName", FormName ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@ComponentName", ComponentName ?? "");
                MySQLClass.cmd1.CommandText = "DELETE FROM privilegesmanager  WHERE PrivilegesCategoryID = '" + PrivilegesCategoryID.ToString() + "' AND FormName = @FormName AND ComponentName = @ComponentName ;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false; 
            }
            finally
            {
                MySQLClass.cmd1.Parameters.Clear();
            }

        }



        /// <summary>
        /// جلب قائمة الصلاحيات بناءا على الشاشه والصلاحيه .
        /// </summary>
        /// <param name="dumFormName"> اسم الشاشه </param>
        /// <param name="dumCatId"> الصلاحيات </param>
        public static List<PrivilegesManager> retrievePrivilegesManagerList(string dumFormName, string dumCatId)
        {
            // Returns the rows whose form and category equal the arguments. The category id
            // arrives as text and MySQL converts it to compare with the stored id. Nulls become
            // empty strings, and no match gives an empty list.
            List<PrivilegesManager> compList = new List<PrivilegesManager>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@FormName", dumFormName ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@CategoryID", dumCatId ?? "");
            string conditions = " Where @FormName = FormName AND @CategoryID = PrivilegesCategoryID ;";
            MySQLClass.cmd1.CommandText = "SELECT * FROM  privilegesmanager "+ conditions;
            // Prints the SQL with its @ placeholders, not the bound values.
            Console.WriteLine(MySQLClass.cmd1.CommandText);
            // The reader is closed even if a read throws, so the shared command is freed.
            MySqlDataReader packet = MySQLClass.cmd1.ExecuteReader();
            try
            {


            while (packet.Read())
            {
                PrivilegesManager dumComp = new PrivilegesManager();
                // Columns are read by name, so table column order does not matter here.
                dumComp.PrivilegesCategoryID = packet.GetInt64(packet.GetOrdinal("PrivilegesCategoryID"));
                dumComp.PrivilegesManagerId  = packet.GetInt64(packet.GetOrdinal("PrivilegesManagerId"));
                dumComp.FormName= packet.GetValue<string>(  packet.GetOrdinal("FormName"));
                dumComp.ComponentName = packet.GetValue<string>(packet.GetOrdinal("ComponentName"));
                compList.Add(dumComp);

            }
            }
            finally
            {
                packet.Close();
            }
            // Clears the bound values after the reader is closed, so the next caller of the shared
            // command starts without them.
            MySQLClass.cmd1.Parameters.Clear();

            return compList;
        }


        /// <summary>
        /// Loads one row by key, reading columns 0 to 3 by position. It therefore relies on the
        /// table order PrivilegesManagerId, FormName, PrivilegesCategoryID, ComponentName. It
        /// returns false when nothing matches or a read fails.
        /// </summary>
        public bool retrieve(long id)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM  privilegesmanager WHERE PrivilegesManagerId = " + id.ToString() + " LIMIT 1;";

            MySqlDataReader packet = MySQLClass.cmd1.ExecuteReader();
            try
            {

                if (packet.Read())
                {


                    int j = 0;
                    PrivilegesManagerId = packet.GetInt64(j++);
                    FormName = packet.GetValue<string>( j++);
                    PrivilegesCategoryID = packet.GetInt64(j++);
                    ComponentName = packet.GetValue<string>( j++);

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


    }
}
