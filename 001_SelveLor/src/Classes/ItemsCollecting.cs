/*
 * Stores and reads rows of the itemscollecting table, where each row ties theItemId to a RefItemId
 * with a quantity and a price. Instance methods write the object's four fields, and static methods
 * delete, look up or list rows. Readers map each row back into an object by column position 0 to
 * 3, so the table must keep the column order theItemId, Quantity, Price, RefItemId that StrQuery
 * creates. Almost every method shares the static MySQLClass.cmd1, clearing its parameters and
 * replacing its text before running, so calls must not overlap. Readers are closed in finally so
 * the shared command can be reused.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using System.Threading.Tasks;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class ItemsCollecting
    {
        public string theItemId { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public string RefItemId { get; set; }

        public ItemsCollecting()
        {

        }

        /// <summary>
        /// Returns true once the statement runs and false only on a MySqlException, such as a
        /// duplicate (theItemId, RefItemId) pair under the composite primary key.
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // The VALUES list has no column names, so the four parameters bind purely by table
                // column order.
                MySQLClass.cmd1.CommandText = "INSERT INTO itemscollecting VALUES (@theItemId, @Quantity, @Price, @RefItemId);";
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId);
                MySQLClass.cmd1.Parameters.AddWithValue("@Quantity", Quantity);
                MySQLClass.cmd1.Parameters.AddWithValue("@Price", Price);
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Assigning theItemId to itself leaves the key unchanged, so only Quantity and Price of
        /// the single row matching both key parts change. ExecuteNonQuery's row count is ignored,
        /// so true is returned even when no row matched.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "UPDATE itemscollecting SET theItemId = @theItemId, Quantity = @Quantity, " +
                    "Price = @Price WHERE theItemId = @theItemId AND RefItemId = @RefItemId; ";
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId);
                MySQLClass.cmd1.Parameters.AddWithValue("@Quantity", Quantity);
                MySQLClass.cmd1.Parameters.AddWithValue("@Price", Price);
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
        /// <summary>
        /// The argument is compared with RefItemId, so every row under that referencing item is
        /// removed at once, not a single pair.
        /// </summary>
        public static bool delete(string theitemid)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "Delete from itemscollecting WHERE RefItemId = @RefItemId; ";
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", theitemid);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// LIMIT 1 lets the loop run at most once. The method returns null when no row has this
        /// theItemId or a MySqlException occurs. Other exceptions, such as a failed read of a
        /// column value, are not caught here.
        /// </summary>
        public static ItemsCollecting retrieveItem(string id)
        {
            MySqlDataReader Reader = null;
            ItemsCollecting res = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "SELECT * FROM itemscollecting WHERE theItemId = @theItemId LIMIT 1;";
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", id);
                Reader = MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    res = new ItemsCollecting();
                    res.theItemId = Reader.GetValue<string>(0);
                    res.Quantity = Reader.GetDouble(1);
                    res.Price = Reader.GetDouble(2);
                    res.RefItemId = Reader.GetValue<string>(3);
                }
            }
            catch (MySqlException)
            {

            }
            finally
            {
                if (Reader != null) Reader.Close();
            }
            return res;
        }

        /// <summary>
        /// Returns every row whose RefItemId equals the argument, or an empty list on no match or a
        /// MySqlException. The default argument is bound like any other value.
        /// </summary>
        public static List<ItemsCollecting> retreiveItemsCollecting(string RefItemId = "")
        {
            List<ItemsCollecting> ListItemsColl = new List<ItemsCollecting>();
            MySqlDataReader Reader = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "SELECT * FROM itemscollecting WHERE RefItemId = @RefItemId;";
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId);
                Reader = MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    ItemsCollecting res = new ItemsCollecting();
                    res.theItemId = Reader.GetValue<string>(0);
                    res.Quantity = Reader.GetDouble(1);
                    res.Price = Reader.GetDouble(2);
                    res.RefItemId = Reader.GetValue<string>(3);
                    ListItemsColl.Add(res);
                }
            }
            catch(MySqlException)
            {

            }
            finally
            {
                if (Reader != null) Reader.Close();
            }
            return ListItemsColl;
        }
        /// <summary>
        /// Lists the rows in which the given item appears under any RefItemId, largest quantity
        /// first. For example, quantities 2, 10 and 5 come back as 10, 5, 2.
        /// </summary>
        public static List<ItemsCollecting> retrieveItemsCollectingContaining(string itemId = "")
        {
            List<ItemsCollecting> ListItemColl = new List<ItemsCollecting>();
            MySqlDataReader Reader = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "SELECT * FROM itemscollecting WHERE theItemId = @theItemId ORDER BY quantity DESC;";
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", itemId);
                Reader = MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    ItemsCollecting res = new ItemsCollecting();
                    res.theItemId = Reader.GetValue<string>(0);
                    res.Quantity = Reader.GetDouble(1);
                    res.Price = Reader.GetDouble(2);
                    res.RefItemId = Reader.GetValue<string>(3);
                    ListItemColl.Add(res);
                }
            }
            catch (MySqlException)
            {

            }
            finally
            {
                if (Reader != null) Reader.Close();
            }
            return ListItemColl;
        }
        /// <summary>
        /// Builds a table of each distinct RefItemId with its name from the items table, using
        /// display-named columns. Parameters on cmd1 are not cleared first, but this query uses
        /// none.
        /// </summary>
        public static DataTable AllItems()
        {
            MySQLClass.cmd1.CommandText = " SELECT DISTINCT itg.RefItemId as 'الرقم',it.itemstring AS 'اسم الصنف'  FROM itemscollecting AS itg JOIN items AS it ON it.itemid = itg.RefItemId  ORDER BY itg.RefItemId;";
            DataTable dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Serialises the whole table into one string, with SEPD2 between fields and SEPR2 after
        /// each row, using the caller's command or MySQLClass.cmd3 when none is given.
        /// </summary>
        public static string AndroidItemsCollecting(MySqlCommand cmd1)
        {
            string result = "";
            string qry = " SELECT *  FROM itemscollecting;";
            MySqlDataReader Reader = null;
            try
            {
                if (cmd1 == null)
                {
                    MySQLClass.cmd3.CommandText = qry;
                    Reader = MySQLClass.cmd3.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = qry;
                    Reader = cmd1.ExecuteReader();
                }

                while (Reader.Read())
                {
                    // A row that fails to convert is skipped silently, while the remaining rows
                    // are still appended.
                    try
                    {
                        result += Reader.GetValue<string>(0) + GlobalVars.SEPD2 +
                         Reader.GetValue<string>(1) + GlobalVars.SEPD2 +
                         Reader.GetValue<string>(2) + GlobalVars.SEPD2 + Reader.GetValue<string>(3) + GlobalVars.SEPR2;
                    }
                    catch { }
                }
                // Removes one trailing character from the accumulated text, and an empty result
                // becomes a single space. Any outer exception leaves whatever text was built so
                // far.
                if (!result.Equals("")) result = result.Substring(0, result.Length - 1);
                else result = " ";

            }
            catch
            {

            }
            finally
            {
                if (Reader != null) Reader.Close();
            }
            return result;
        }
        /// <summary>
        /// Reads every row through the caller's command, falling back to MySQLClass.cmd1. It
        /// returns the list on success and null on any exception, so callers must tell null
        /// (failure) from an empty list (no rows).
        /// </summary>
        public static async Task<List<ItemsCollecting>> ExportItemsCollecting(MySqlCommand cmd1)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            DbDataReader Reader = null;
            string query = " SELECT *  FROM itemscollecting;";
            try
            {
                List<ItemsCollecting> ListItemColl = new List<ItemsCollecting>();
                cmd1.CommandText = query;
                Reader = await cmd1.ExecuteReaderAsync(); 
                while (Reader.Read())
                {
                    ItemsCollecting res = new ItemsCollecting();
                    res.theItemId = Reader.GetValue<string>(0);
                    res.Quantity = Reader.GetDouble(1);
                    res.Price = Reader.GetDouble(2);
                    res.RefItemId = Reader.GetValue<string>(3);
                    ListItemColl.Add(res);
                }
                return ListItemColl;
            }
            catch 
            {

            }
            finally
            {
                if (Reader != null) Reader.Close();
            }
            return null;
        }
     
        /// <summary>
        /// The composite key allows one row per (theItemId, RefItemId) pair, so the same item can
        /// appear under many RefItemIds, but only once under each.
        /// </summary>
        public static string StrQuery =  "CREATE TABLE IF NOT EXISTS ItemsCollecting (" +
            "theItemId VARCHAR(30)," +
            "Quantity DOUBLE," +
            "Price DOUBLE," +
            "RefItemId VARCHAR(30)," +
             "PRIMARY KEY(theItemId, RefItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

    }
}
