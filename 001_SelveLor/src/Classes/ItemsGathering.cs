/*
 * Maintains the itemsgathering table, where each row says that a component item (theItemId)
 * belongs to a group identified by RefItemId, with a quantity, a price and a unit. Writes go
 * through insert, update and the static delete, each returning false on MySqlException, and none
 * of them logs queries. Lookups run either by group (retreiveitemsgathering) or by component
 * (retrieveItem, retrieveItemsGatheringContaining). They read columns by position, in the same
 * order insert writes them, and swallow MySqlException, returning null or whatever rows were read.
 * All methods reuse the shared MySQLClass.cmd1 command and close their reader in finally.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class ItemsGathering
    {
        public string theItemId { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public long UnitId { get; set; }
        public string RefItemId { get; set; }
        /// <summary>
        /// UnitId starts at 0. The string properties stay null until set, and the SQL builders turn
        /// null into an empty string.
        /// </summary>
        public ItemsGathering()
        {
            UnitId = 0;
        }
        public bool insert()
        {
            try
            {
                // This INSERT lists no columns, so the values must match the table's column order.
                // Quantity and Price are formatted with the invariant culture.
                MySQLClass.cmd1.CommandText = "INSERT INTO itemsgathering VALUES ('" + MySqlHelper.EscapeString(theItemId ?? "") + "','" + Quantity.ToString(CultureInfo.InvariantCulture) + "','" + Price.ToString(CultureInfo.InvariantCulture) + "','" + UnitId.ToString() + "','" + MySqlHelper.EscapeString(RefItemId ?? "") + "');";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {

                // A false result means the row was not added. The caller gets no detail about the
                // error.
                return false;
            }

        }
        public bool update()
        {
            try
            {
                // Matches on the component and group pair. RefItemId is not in SET and theItemId
                // is set to its own value, so only Quantity, Price and UnitId change. Zero
                // matching rows still returns true.
                MySQLClass.cmd1.CommandText = "UPDATE itemsgathering SET theItemId = '" + MySqlHelper.EscapeString(theItemId ?? "") + "', Quantity = '" + Quantity.ToString(CultureInfo.InvariantCulture) + "', Price = '" + Price.ToString(CultureInfo.InvariantCulture) + "', UnitId = '" + UnitId.ToString() + "' WHERE theItemId = '" + MySqlHelper.EscapeString(theItemId ?? "") + "' AND RefItemId = '" + MySqlHelper.EscapeString(RefItemId ?? "") + "'; ";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {

                return false;
            }

        }
        /// <summary>
        /// Despite the parameter name, the filter is RefItemId. This removes every component row of
        /// one group, not the rows where the item appears as a component.
        /// </summary>
        public static bool delete(string theitemid)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Delete from itemsgathering WHERE RefItemId = '" + MySqlHelper.EscapeString(theitemid ?? "") + "'; ";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {

                return false;
            }
        }
        /// <summary>
        /// Returns the first row in which the item appears as a component, or null when there is
        /// none or a MySqlException occurs. With LIMIT 1 the loop runs at most once, and with no
        /// ORDER BY the server decides which row comes back when the item is in several groups.
        /// </summary>
        public static ItemsGathering retrieveItem(string id)
        {
            MySqlDataReader reader = null;
            ItemsGathering ig = null;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT * FROM itemsgathering WHERE theItemId = '" + MySqlHelper.EscapeString(id ?? "") + "' LIMIT 1;";
                reader = MySQLClass.cmd1.ExecuteReader();
                while (reader.Read())
                {
                    ig = new ItemsGathering();
                    // Column positions must follow the table order theItemId, Quantity, Price,
                    // UnitId, RefItemId, the same order insert writes.
                    ig.theItemId = reader.GetValue<string>(0);
                    ig.Quantity = reader.GetDouble(1);
                    ig.Price = reader.GetDouble(2);
                    ig.UnitId = reader.GetInt64(3);
                    ig.RefItemId = reader.GetValue<string>(4);
                }
            }
            catch (MySqlException) { }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return ig;
        }
        /// <summary>
        /// Lists the components of one group. The default empty string matches only rows whose
        /// RefItemId is empty. On a MySqlException the rows read so far are returned, possibly
        /// none.
        /// </summary>
        public static List<ItemsGathering> retreiveitemsgathering(string RefItemId = "")
        {
            List<ItemsGathering> retval = new List<ItemsGathering>();
            MySqlDataReader reader = null;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT * FROM itemsgathering WHERE RefItemId = '" + MySqlHelper.EscapeString(RefItemId ?? "") + "';";
                reader = MySQLClass.cmd1.ExecuteReader();
                while (reader.Read())
                {
                    ItemsGathering ig = new ItemsGathering();
                    ig.theItemId = reader.GetValue<string>(0);
                    ig.Quantity = reader.GetDouble(1);
                    ig.Price = reader.GetDouble(2);
                    ig.UnitId = reader.GetInt64(3);
                    ig.RefItemId = reader.GetValue<string>(4);
                    retval.Add(ig);
                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return retval;
        }
        /// <summary>
        /// Lists every group that contains the given item, largest quantity first. For quantities
        /// 1, 3 and 2 the result order is 3, 2, 1. Errors are swallowed in the same way as in
        /// retreiveitemsgathering.
        /// </summary>
        public static List<ItemsGathering> retrieveItemsGatheringContaining(string itemId = "")
        {
            List<ItemsGathering> retval = new List<ItemsGathering>();
            MySqlDataReader reader = null;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT * FROM itemsgathering WHERE theItemId = '" + MySqlHelper.EscapeString(itemId ?? "") + "' ORDER BY quantity DESC;";
                reader = MySQLClass.cmd1.ExecuteReader();
                while (reader.Read())
                {
                    ItemsGathering ig = new ItemsGathering();
                    ig.theItemId = reader.GetValue<string>(0);
                    ig.Quantity = reader.GetDouble(1);
                    ig.Price = reader.GetDouble(2);
                    ig.UnitId = reader.GetInt64(3);
                    ig.RefItemId = reader.GetValue<string>(4);
                    retval.Add(ig);
                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return retval;
        }
        /// <summary>
        /// The inner join keeps only groups whose RefItemId exists in items. There is no try block
        /// here, so database errors go to the caller.
        /// </summary>
        public static DataTable AllItems()
        {
            // DISTINCT applies to the pair of bundle id and bundle name, so each bundle appears once
            // per distinct name.
            MySQLClass.cmd1.CommandText = " SELECT DISTINCT itg.RefItemId as 'الرقم',it.itemstring AS 'اسم الصنف'  FROM itemsgathering AS itg JOIN items AS it ON it.itemid = itg.RefItemId  ORDER BY itg.RefItemId;";
            DataTable table = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            da.Fill(table);
            return table;
        }
    }
}
