/*
 * Stores and reads links between an item and its accessory items in the itemsaccessory table.
 * Every method reuses the shared command MySQLClass.cmd1, clearing its parameters and replacing
 * its text first, so one call must finish before the next starts. A MySqlException is swallowed:
 * the write methods then return false and the reader returns whatever list it had built.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelveLor.Classes
{
    public class ItemsAccessory
    {
        /// <summary>
        /// The linked item's id; many rows can share one RefItemId, and each contributes one of
        /// these.
        /// </summary>
        public string theItemId { get; set; }
        public string RefItemId { get; set; }
        /// <summary>
        /// Not stored by insert; only retreiveItemsAccessory fills it, from items.itemString of the
        /// joined row.
        /// </summary>
        public string DitemName { get; set; }
        public ItemsAccessory()
        {
            theItemId = "";
        }

        /// <summary>
        /// A positional INSERT with two values, so the table must have exactly these two columns in
        /// this order; null ids are written as empty strings.
        /// </summary>
        public Boolean insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "INSERT INTO itemsaccessory VALUES (@theItemId,@RefItemId);";
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        public Boolean update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "UPDATE itemsaccessory SET theItemId = @theItemId WHERE theItemId = @theItemId AND RefItemId = @RefItemId; ";
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }


        /// <summary>
        /// Removes every link whose RefItemId equals the argument, so all accessories of one item
        /// go in one call; matching no rows still returns true.
        /// </summary>
        public static Boolean delete(string theitemid)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "Delete from itemsaccessory WHERE RefItemId = @theitemid; ";
                MySQLClass.cmd1.Parameters.AddWithValue("@theitemid", theitemid ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        public static List<ItemsAccessory> retreiveItemsAccessory(string RefItemId)
        {
            List<ItemsAccessory> list1 = new List<ItemsAccessory>();
            MySqlDataReader thereader = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // itemsaccessory.* yields theItemId and RefItemId, the two columns insert fills,
                // so itemString lands at ordinal 2. The inner join drops links whose theItemId has
                // no items row.
                MySQLClass.cmd1.CommandText = "SELECT itemsaccessory.*,i.itemString FROM itemsaccessory join items as i on itemid = theitemid WHERE RefItemId = @RefItemId;";
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");
                thereader = MySQLClass.cmd1.ExecuteReader();
                while (thereader.Read())
                {
                    ItemsAccessory theaccessory = new ItemsAccessory();
                    theaccessory.theItemId = (thereader.GetValue<String>(0));
                    theaccessory.RefItemId = (thereader.GetValue<String>(1));
                    theaccessory.DitemName = (thereader.GetValue<String>(2));
                    list1.Add(theaccessory);
                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                // Closed on success and after an error, since a MySQL connection allows only one
                // open reader and cmd1 must run the next command.
                if (thereader != null)
                    thereader.Close();
            }
            return list1;
        }
    }
}
