/*
 * Keeps per-item attribute values in the ItemsData table, one Value per (Id, item id) pair as the
 * composite primary key enforces. Instances carry the three columns, and insert, Replace, update
 * and delete write them through the shared command MySQLClass.cmd1, each clearing and rebinding
 * its parameters first. The write methods return false on a MySqlException. The two static readers
 * swallow that exception and return what they had, closing their reader in finally so cmd1 is free
 * for the next call.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelveLor.Classes
{
    public class ItemsData
    {
        public static string StrQuery =
            "CREATE TABLE IF NOT EXISTS ItemsData " +
            "(" +
            "Id VARCHAR(30)," +
            "theItemId VARCHAR(30)," +
            "Value VARCHAR(300)," +
            "PRIMARY KEY(Id, theItemId)" +
            ") ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        /// <summary>
        /// Id is not unique on its own: the key is Id together with theItemId, so the same Id can
        /// appear once for each item.
        /// </summary>
        public string Id { get; set; }
        public string theItemId { get; set; }
        /// <summary>
        /// Value is stored in a VARCHAR(300) column, so its length is limited to 300 characters.
        /// </summary>
        public string Value { get; set; }

        public ItemsData()
        {
            
        }

        
        /// <summary>
        /// The VALUES list names no columns, so it depends on the table's column order Id,
        /// theItemId, Value. A pair that already exists violates the primary key, and this returns
        /// false instead of overwriting; Replace handles that case.
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "INSERT INTO itemsdata VALUES " +
                    "(@Id," +
                    "@theItemId," +
                    "@Value);";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId);
                MySQLClass.cmd1.Parameters.AddWithValue("@Value", Value);

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            { }
            return false;
        }
       
        /// <summary>
        /// Same positional insert, but REPLACE removes any row with the same key first, so it
        /// succeeds whether or not the pair already exists.
        /// </summary>
        public bool Replace()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO itemsdata VALUES " +
                    "(@Id," +
                    "@theItemId," +
                    "@Value);";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId);
                MySQLClass.cmd1.Parameters.AddWithValue("@Value", Value);

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            { }
            return false;  
        }
        
        /// <summary>
        /// Changes only Value for the keyed row. It returns true even when no row matches, because
        /// the affected-row count is not checked.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                    "UPDATE itemsdata " +
                    "SET Value = @Value " +                     
                    "WHERE theItemId = @theItemId AND id = @Id; ";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@Value", Value);
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId);
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            { }
            return false;
        }
        
        /// <summary>
        /// Deletes the one row with this instance's key; as with update, a key that matches nothing
        /// still yields true.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                    "Delete from itemsdata " +
                    "WHERE theItemId = @theItemId AND id = @Id;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId);
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            { }
            return false;
        }
        
        /// <summary>
        /// Returns null when no row matches or a MySqlException occurs. SELECT * is read by
        /// position 0 to 2, which relies on the table's column order.
        /// </summary>
        public static ItemsData retrieveItem(string Id, string itemid)
        {
            MySqlDataReader reader = null;
            ItemsData itemdata = null;
            try
            {
                MySQLClass.cmd1.CommandText =
                    "SELECT * FROM itemsdata WHERE id = @Id AND theItemId = @itemid LIMIT 1;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
                MySQLClass.cmd1.Parameters.AddWithValue("@itemid", itemid);

                reader = MySQLClass.cmd1.ExecuteReader();

                if (reader.Read())
                {
                    itemdata = new ItemsData();
                    itemdata.Id = reader.GetValue<string>(0);
                    itemdata.theItemId = reader.GetValue<string>(1);
                    itemdata.Value = reader.GetValue<string>(2);
                }

            }
            catch (MySqlException)
            { }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return itemdata;
        }
        
        /// <summary>
        /// A blank itemid drops the item filter and matches the attribute on any item. Every
        /// matching entry is returned.
        /// </summary>
        public static List<ItemsData> retreiveItemsData(string Id, string itemid = "")
        {
            List<ItemsData> itemdata = new List<ItemsData>();
            MySqlDataReader reader = null;
            ItemsData itemdataobj;

            try
            {
                // Only null or empty counts as blank here, so an itemid that is only whitespace
                // still adds the item filter.
                MySQLClass.cmd1.CommandText =
                    "SELECT * FROM itemsdata WHERE id = @Id " +
                    (!string.IsNullOrEmpty(itemid) ? " AND theItemId = @itemid " : "")
                    + ";";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
                // Bound even when the item filter is left out; an unused parameter leaves the
                // query unchanged.
                MySQLClass.cmd1.Parameters.AddWithValue("@itemid", itemid);

                reader = MySQLClass.cmd1.ExecuteReader();

                while(reader.Read())
                {
                    itemdataobj = new ItemsData();
                    itemdataobj.Id = reader.GetValue<string>(0);
                    itemdataobj.theItemId = reader.GetValue<string>(1);
                    itemdataobj.Value = reader.GetValue<string>(2);
                    itemdata.Add(itemdataobj);
                }

            }
            catch (MySqlException)
            { }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            // If a MySqlException interrupts the read, the rows read before it are still returned.
            return itemdata;
        }
    }

}
