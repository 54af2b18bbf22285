/*
 * Reads and writes rows of the itemsprices table, where each row holds a sell price, a buy price,
 * a unit and an equation for one item in one price list. Instance methods insert, replace or
 * update the row described by the object's properties. Static methods look rows up, change prices
 * or item ids in bulk, count or delete rows, and join prices with pricelists. Most methods fall
 * back to the shared MySQLClass.cmd1 and overwrite its CommandText and Parameters on every call,
 * so calls must not overlap and each reader must be closed before the command runs again. Some
 * methods accept their own MySqlCommand instead.
 */
using SelveLor.Classes.Database;
using System.Data;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;

namespace SelveLor.Classes
{
    public partial class ItemsPrices
    {
        /// <summary>
        /// Defaults to -1 in the constructor until a lookup or the caller sets it; together with
        /// ItemId and itemunit it picks the row in update.
        /// </summary>
        public long PriceListId { get; set; }
        public string ItemId { get; set; }
        public double SellPrice { get; set; }
        public double BuyPrice { get; set; }
        /// <summary>
        /// Defaults to an empty string rather than null, so insert and Replace store an empty unit
        /// when none was set.
        /// </summary>
        public string itemunit { get; set; }
        public string Equation { get; set; }
        /// <summary>
        /// ItemId, SellPrice and BuyPrice keep their type defaults: null, 0 and 0.
        /// </summary>
        public ItemsPrices()
        {
            PriceListId = -1;
            itemunit = Equation = "";
        }
        /// <summary>
        /// Update Item price by Id
        /// </summary>
        /// <param name="IsBuy">Update the buy price instead of the sell price</param>
        /// <param name="PriceVal">Price value</param>
        /// <param name="ItemId">Item Id</param>
        /// <param name="itemunit">Item unit</param>
        public static void UpdateItemPrice(bool IsBuy, string PriceVal, string ItemId, string itemunit = "")
        {
            // Any failure, including a database error, is passed on to the caller.
            try
            {
                // Only the column name is built into the SQL text, and it can only be one of these
                // two fixed literals.
                string priceColumn = "SellPrice";
                if (IsBuy)
                    priceColumn = "BuyPrice";
                // Always limited to price list 1. With an empty or whitespace unit the unit clause
                // is left out and every unit of the item is updated; for example, IsBuy = true,
                // ItemId "A1" and itemunit "" set BuyPrice on all list-1 rows of A1.
                MySQLClass.cmd1.CommandText = "UPDATE itemsprices SET " + priceColumn + " = @PriceVal WHERE ItemId = @ItemId AND PriceListId = '1' " + (string.IsNullOrWhiteSpace(itemunit) ? "" : " AND itemunit = @itemunit ") + ";";
                MySQLClass.cmd1.Parameters.Clear();
                // The price is passed as text and left to MySQL to convert to the column type.
                MySQLClass.cmd1.Parameters.AddWithValue("@PriceVal", PriceVal);
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId);
                // @itemunit is bound even when the statement does not refer to it.
                MySQLClass.cmd1.Parameters.AddWithValue("@itemunit", itemunit);
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { throw; }
        }
        /// <summary>
        /// Change the Item Id of all its prices
        /// </summary>
        /// <param name="OldId">Old Item Id</param>
        /// <param name="NewId">New Item Id</param>
        public static void UpdateItemId(string OldId, string NewId)
        {
            try
            {

                // Renames the item in every price list and unit at once: all rows with OldId move
                // to NewId.
                MySQLClass.cmd1.CommandText = "UPDATE itemsprices SET ItemId = @NewId WHERE ItemId = @OldId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@NewId", NewId);
                MySQLClass.cmd1.Parameters.AddWithValue("@OldId", OldId);
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { throw; }
        }
        /// <summary>
        /// Delete all Items Prices
        /// </summary>
        public static void DeleteAll()
        {
            try
            {

                // TRUNCATE empties the whole table in one step; a failure is swallowed, so the
                // caller gets no sign that it did not run.
                MySQLClass.cmd1.CommandText = "TRUNCATE TABLE itemsprices;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
        }
        /// <summary>
        /// Get Count of table itemsprices
        /// </summary>
        public static long getCountofItemPrices()
        {

            // COUNT(*) returns exactly one row, so the loop runs once; ret stays 0 only if no row
            // comes back. Database errors are not caught here.
            long ret = 0;
            MySQLClass.cmd1.CommandText = "select count(*) FROM itemsprices;";
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            while (rdr.Read())
                ret = rdr.GetInt64(0);
            rdr.Close();
            return ret;
        }
        /// <summary>
        /// Get ItemsPrice By Id
        /// </summary>
        /// <param name="PriceListID"></param>
        /// <param name="ItemID"></param>
        public static ItemsPrices retreiveItemsPrice(long PriceListID, string ItemID, string itemunit = "", MySqlCommand cmd1 = null)
        {
            // A command passed in by the caller lets the lookup run on it instead of the shared
            // cmd1.
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            ItemsPrices ItemPrice = null;
            // PriceListID is a long, so only digits and a sign enter the concatenated SQL. Without
            // a unit, LIMIT 1 returns whichever matching row comes first, from any unit.
            cmd1.CommandText = "SELECT * FROM itemsprices WHERE PriceListId = " + PriceListID + " AND ItemId = @ItemId " + (string.IsNullOrWhiteSpace(itemunit) ? "" : " AND itemunit = @itemunit ") + " LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@ItemId", ItemID);
            cmd1.Parameters.AddWithValue("@itemunit", itemunit);

            MySqlDataReader rdr = cmd1.ExecuteReader();
            // With no matching row, ItemPrice stays null and null is returned.
            if (rdr.Read())
            {
                ItemPrice = new ItemsPrices();
                ItemPrice.PriceListId = rdr.GetInt64(rdr.GetOrdinal("PriceListId"));
                ItemPrice.ItemId = rdr["ItemId"] as string;
                ItemPrice.SellPrice = rdr.GetDouble(rdr.GetOrdinal("SellPrice"));
                ItemPrice.BuyPrice = rdr.GetDouble(rdr.GetOrdinal("BuyPrice"));
                ItemPrice.itemunit = rdr.GetValue<string>(rdr.GetOrdinal("itemunit"));
                ItemPrice.Equation = rdr.GetValue<string>(rdr.GetOrdinal("Equation"));
            }
            // The reader is closed before returning so the command's connection can run the next
            // statement.
            rdr.Close();
            return ItemPrice;
        }
        /// <summary>
        /// Removes every price row of the item across all price lists and units. It returns false
        /// only on a MySqlException; other exceptions reach the caller.
        /// </summary>
        public static bool Permenantdelete(string ItemId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM itemsprices WHERE ItemId = @ItemId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {

            }
            return false;
        }
        /// <summary>
        /// Get All ItemPrice By PriceListID 
        /// </summary>
        /// <param name="PriceListID"></param>
        public static List<ItemsPrices> retreiveItemsPriceList(long PriceListID)
        {
            List<ItemsPrices> itemsPrices = new List<ItemsPrices>();
            // Rows come back sorted by ItemId, and the list is empty when the price list has no
            // rows; query errors are not caught here.
            MySQLClass.cmd1.CommandText = "SELECT * FROM itemsprices WHERE PriceListId = " + PriceListID + " ORDER BY ItemId";
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            while (rdr.Read())
            {
                ItemsPrices itemPrice = new ItemsPrices();
                itemPrice.PriceListId = rdr.GetInt64(rdr.GetOrdinal("PriceListId"));
                itemPrice.ItemId = rdr["ItemId"] as string;
                itemPrice.SellPrice = rdr.GetDouble(rdr.GetOrdinal("SellPrice"));
                itemPrice.BuyPrice = rdr.GetDouble(rdr.GetOrdinal("BuyPrice"));
                itemPrice.itemunit = rdr.GetValue<string>(rdr.GetOrdinal("itemunit"));
                itemPrice.Equation = rdr.GetValue<string>(rdr.GetOrdinal("Equation"));
                itemsPrices.Add(itemPrice);
            }
            rdr.Close();
            return itemsPrices;
        }
        /// <summary>
        /// Returns one row per matching price list for the item, with the list's string, its type
        /// and both prices, or null if the query fails.
        /// </summary>
        public static DataTable GetListPricesItemUnit(string ItemId, string Unit = "", MySqlCommand cmd = null)
        {
            if (cmd == null)
                cmd = MySQLClass.cmd1;
            // The unit clause is added only for a non-blank Unit, while @Unit is bound either way.
            string addedpart = "";
            if (!string.IsNullOrWhiteSpace(Unit))
            {
                addedpart = " AND itp.`itemunit` = @Unit ";
            }
            // The item filter sits in the ON clause; with an inner join this keeps only that
            // item's rows, just as a WHERE would. The \r\n pieces are only whitespace.
            cmd.CommandText = "SELECT p.priceliststring,sellprice,buyprice,pricelisttype\r\nFROM itemsprices AS itp JOIN pricelists AS p\r\nON itp.pricelistid = p.pricelistid\r\n AND itemid = @ItemId " + addedpart + " ";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@ItemId", ItemId);
            cmd.Parameters.AddWithValue("@Unit", Unit);
            // Fill opens and closes the connection itself if it is closed; any failure yields null
            // rather than a partly filled table.
            MySqlDataAdapter adapter = new MySqlDataAdapter(cmd);
            DataTable dataTable = null;
            try
            {
                dataTable = new DataTable();
                adapter.Fill(dataTable);
            }
            catch { return null; }
            return dataTable;
         }

        /// <summary>
        /// Insert instance to table
        /// </summary>
        public void insert(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            // A MySqlException, such as a duplicate key, is passed on to the caller.
            try
            {
                // Every column comes from the object's current properties, so the constructor
                // defaults (PriceListId -1, empty unit and equation) are stored if they were not
                // set.
                cmd1.CommandText = " INSERT INTO itemsprices("
                                    + "PriceListId,ItemId,SellPrice,BuyPrice,itemunit,Equation) "
                                    + " VALUES (@PriceListId, @ItemId, @SellPrice, @BuyPrice, @itemunit, @Equation);";
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@PriceListId", PriceListId);
                cmd1.Parameters.AddWithValue("@ItemId", ItemId);
                cmd1.Parameters.AddWithValue("@SellPrice", SellPrice);
                cmd1.Parameters.AddWithValue("@BuyPrice", BuyPrice);
                cmd1.Parameters.AddWithValue("@itemunit", itemunit);
                cmd1.Parameters.AddWithValue("@Equation", Equation);
                cmd1.ExecuteNonQuery();

            }
            catch (MySqlException)
            {
                throw;
            }
        }
        /// <summary>
        /// REPLACE INTO deletes any existing row that clashes on a primary or unique key and then
        /// inserts this one, so it acts as an upsert. It returns false on any failure while
        /// executing.
        /// </summary>
        public bool Replace(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            cmd1.CommandText = "Replace into itemsprices(PriceListId,ItemId,SellPrice,BuyPrice,itemunit,Equation) "
                                    + " Values(@PriceListId, @ItemId, @SellPrice, @BuyPrice, @itemunit, @Equation)";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@PriceListId", PriceListId);
            cmd1.Parameters.AddWithValue("@ItemId", ItemId);
            cmd1.Parameters.AddWithValue("@SellPrice", SellPrice);
            cmd1.Parameters.AddWithValue("@BuyPrice", BuyPrice);
            cmd1.Parameters.AddWithValue("@itemunit", itemunit);
            cmd1.Parameters.AddWithValue("@Equation", Equation);
            try
            {
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Update instance in Table
        /// </summary>
         public bool update()
        {
            // Matches on PriceListId, ItemId and itemunit together and rewrites only the two
            // prices and Equation. It returns true whenever the statement runs, even if no row
            // matched, and false on a MySqlException.
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE itemsprices SET "
                    + " SellPrice = @SellPrice"
                    + ",  BuyPrice = @BuyPrice"
                    + ",  Equation = @Equation"
                    + "  WHERE PriceListId = @PriceListId"
                    + " AND ItemId = @ItemId"
                    + " AND itemunit = @itemunit"
                    + ";";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@SellPrice", SellPrice);
                MySQLClass.cmd1.Parameters.AddWithValue("@BuyPrice", BuyPrice);
                MySQLClass.cmd1.Parameters.AddWithValue("@Equation", Equation);
                MySQLClass.cmd1.Parameters.AddWithValue("@PriceListId", PriceListId);
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId);
                MySQLClass.cmd1.Parameters.AddWithValue("@itemunit", itemunit);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }
        /// <summary>
        /// Uses only its argument and no instance state. EXISTS always yields one row holding 0 or
        /// 1; the value is read as text and compared with "1".
        /// </summary>
        public bool CheckExistForItems(string ItemID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM itemsprices WHERE ItemId = @ItemId)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemID);
                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.HasRows)
                {
                    Reader.Read();
                    string rowVal = Reader.GetValue<string>(0);
                    Reader.Close();
                    if (rowVal.Equals("1"))
                        return true;
                    else
                        return false;
                }
            }
            catch (MySqlException)
            {
            }
            return false;
        }
    }
}
