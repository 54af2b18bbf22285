/*
 * Stores and loads item types in the itemstypes table: each type has an id, a display string, four
 * one-character tags, an order number and an active flag. Instance methods insert, update or
 * deactivate the row for the object's ItemTypeId. Static methods load one or all types, export
 * them as objects or as one delimited string, delete or repair the table, and test for an existing
 * id or name. Most methods set CommandText and Parameters on the shared MySQLClass.cmd1, so calls
 * must run one at a time and each reader must be closed before the next statement. Most errors are
 * swallowed and reported as false, null or a partial value.
 */
using ClientHttpServer.Global;
using System;
using System.Data;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ClientHttpServer.Classes.Database;
using System.Threading.Tasks;

namespace ClientHttpServer.Classes
{
    public class ItemsTypes
    {
        public string ItemTypeId { get; set; }
        public string ItemTypeString { get; set; }
        /// <summary>
        /// Tags and isActive are single characters; they are written as one-character strings and
        /// read back with GetChar.
        /// </summary>
        public char isActive { get; set; }
        public char Tag1 { get; set; }
        public char Tag2 { get; set; }
        public char Tag3 { get; set; }
        public char Tag4 { get; set; }
        public int OrderNum { get; set; }

        /// <summary>
        /// New objects start active, with every tag '2' and OrderNum 1; ItemTypeId and
        /// ItemTypeString stay null until set.
        /// </summary>
        public ItemsTypes()
        {
            Tag1 = Tag2 = Tag3 = Tag4 = '2';
            OrderNum = 1;
            isActive = 'Y';
        }

        /// <summary>
        /// Insert instance to table
        /// </summary>
        public bool insert()
        {
            try
            {
                // A MySqlException, such as a key clash, yields false instead of being thrown.
                MySQLClass.cmd1.CommandText = " INSERT INTO itemstypes ("
                                                    + "ItemTypeId,ItemTypeString,Tag1,Tag2,Tag3,Tag4,"
                                                    + "OrderNum,isActive)"
                                                    + " VALUES (@ItemTypeId, @ItemTypeString, @Tag1, @Tag2, @Tag3, @Tag4, @OrderNum, @isActive);";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemTypeId", ItemTypeId);
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemTypeString", ItemTypeString);
                MySQLClass.cmd1.Parameters.AddWithValue("@Tag1", Tag1.ToString());
                MySQLClass.cmd1.Parameters.AddWithValue("@Tag2", Tag2.ToString());
                MySQLClass.cmd1.Parameters.AddWithValue("@Tag3", Tag3.ToString());
                MySQLClass.cmd1.Parameters.AddWithValue("@Tag4", Tag4.ToString());
                MySQLClass.cmd1.Parameters.AddWithValue("@OrderNum", OrderNum);
                MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {

            }
            return false;
        }
        /// <summary>
        /// Update instance in Table
        /// </summary>
        public bool update()
        {
            try
            {
                // ItemTypeId is the only key, and every other column is overwritten from the
                // object. It returns true even if no row has that id, since the affected count is
                // not checked.
                MySQLClass.cmd1.CommandText = " UPDATE itemstypes SET "
                                                + " ItemTypeString = @ItemTypeString"
                                                + ",  isActive = @isActive"
                                                + ",  Tag1 = @Tag1"
                                                + ",  Tag2 = @Tag2"
                                                + ",  Tag3 = @Tag3"
                                                + ",  Tag4 = @Tag4"
                                                + ",  OrderNum = @OrderNum"
                                                + "  WHERE ItemTypeId = @ItemTypeId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemTypeString", ItemTypeString);
                MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());
                MySQLClass.cmd1.Parameters.AddWithValue("@Tag1", Tag1.ToString());
                MySQLClass.cmd1.Parameters.AddWithValue("@Tag2", Tag2.ToString());
                MySQLClass.cmd1.Parameters.AddWithValue("@Tag3", Tag3.ToString());
                MySQLClass.cmd1.Parameters.AddWithValue("@Tag4", Tag4.ToString());
                MySQLClass.cmd1.Parameters.AddWithValue("@OrderNum", OrderNum);
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemTypeId", ItemTypeId);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }
        /// <summary>
        /// Deactivate instance in table by Id
        /// </summary>
        public bool delete()
        {
            try
            {
                // This is a soft delete: the row stays and only isActive becomes 'N', so
                // AllItemsType without include_InActive no longer lists it.
                MySQLClass.cmd1.CommandText = " UPDATE itemstypes SET "
                                                + " isActive = 'N' "
                                                + " WHERE ItemTypeId = @ItemTypeId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemTypeId", ItemTypeId);
                MySQLClass.cmd1.ExecuteNonQuery();
                // The object's flag changes only after the statement succeeds, which keeps it in
                // step with the row.
                this.isActive = 'N';
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }
        /// <summary>
        /// Delete All Items Type
        /// </summary>
        public static bool DeleteAll()
        {

            try
            {
                // Unlike delete, this removes every row outright; any exception gives false.
                MySQLClass.cmd1.CommandText = " Delete From itemstypes;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Retrieving stored instance from table by Id
        /// </summary>
        /// <param name="ID"></param>
        public static ItemsTypes retreiveItemsType(string ID)
        {
            // The ?-prefixed name is another parameter marker form that the MySQL connector
            // accepts alongside @.
            MySQLClass.cmd1.CommandText = "SELECT * FROM itemstypes WHERE ItemTypeId = ?ItemTypeId LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemTypeId", ID));
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            // The object is created before reading, so the method never returns null. With no
            // match the caller gets a default object whose ItemTypeId is still null.
            ItemsTypes itemType = new ItemsTypes();

            if (rdr.Read())
            {
                // The id is taken from the argument rather than from the row.
                itemType.ItemTypeId = ID;
                itemType.ItemTypeString = rdr["ItemTypeString"] as string;
                itemType.isActive = rdr.GetChar(rdr.GetOrdinal("isActive"));
                itemType.Tag1 = rdr.GetChar(rdr.GetOrdinal("Tag1"));
                itemType.Tag2 = rdr.GetChar(rdr.GetOrdinal("Tag2"));
                itemType.Tag3 = rdr.GetChar(rdr.GetOrdinal("Tag3"));
                itemType.Tag4 = rdr.GetChar(rdr.GetOrdinal("Tag4"));
                itemType.OrderNum = rdr.GetInt32(rdr.GetOrdinal("OrderNum"));
            }
            rdr.Close();
            return itemType;
        }

        /// <summary>
        /// Retrieving all stored Items Type
        /// </summary>
        public static List<ItemsTypes> AllItemsType(bool include_InActive = false)
        {
            List<ItemsTypes> typesList = new List<ItemsTypes>();
            // Without include_InActive, only rows flagged 'Y' are returned. Either way they are
            // sorted by OrderNum, and query errors are not caught here.
            MySQLClass.cmd1.CommandText = "SELECT * FROM  itemstypes " + (include_InActive ? "" : " WHERE isActive = 'Y'") + "ORDER BY OrderNum;";
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            while (rdr.Read())
            {
                ItemsTypes itemType = new ItemsTypes();
                itemType.isActive = rdr.GetChar(rdr.GetOrdinal("isActive"));
                itemType.ItemTypeId = rdr.GetValue<string>(rdr.GetOrdinal("ItemTypeId"));
                itemType.ItemTypeString = rdr["ItemTypeString"] as string;
                itemType.Tag1 = rdr.GetChar(rdr.GetOrdinal("Tag1"));
                itemType.Tag2 = rdr.GetChar(rdr.GetOrdinal("Tag2"));
                itemType.Tag3 = rdr.GetChar(rdr.GetOrdinal("Tag3"));
                itemType.Tag4 = rdr.GetChar(rdr.GetOrdinal("Tag4"));
                itemType.OrderNum = rdr.GetInt32(rdr.GetOrdinal("OrderNum"));
                typesList.Add(itemType);
            }
            rdr.Close();
            return typesList;
        }

        /// <summary>
        /// Reads every type, active or not, into objects, using the caller's command or else the
        /// shared one. It returns null on any failure.
        /// </summary>
        public static async Task<List<ItemsTypes>> ExportItemsTypesData(MySqlCommand cmd1)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            System.Data.Common.DbDataReader Reader = null;
            try
            {
                string FullString1 = " SELECT ItemTypeId,ItemTypeString,Tag1,Tag2,Tag3,Tag4,"
                                    + "OrderNum,isActive "
                                    + " FROM itemstypes ;";
                List<ItemsTypes> itemsTypes = new List<ItemsTypes>();
                
                cmd1.CommandText = FullString1;
                // Only opening the reader is awaited; the rows are then read synchronously.
                Reader = await cmd1.ExecuteReaderAsync();
              
                while (Reader.Read())
                {
                    ItemsTypes c = new ItemsTypes();
                    c.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                    c.ItemTypeId = Reader.GetValue<string>(Reader.GetOrdinal("ItemTypeId"));
                    c.ItemTypeString = Reader["ItemTypeString"] as string;
                    c.Tag1 = Reader.GetChar(Reader.GetOrdinal("Tag1"));
                    c.Tag2 = Reader.GetChar(Reader.GetOrdinal("Tag2"));
                    c.Tag3 = Reader.GetChar(Reader.GetOrdinal("Tag3"));
                    c.Tag4 = Reader.GetChar(Reader.GetOrdinal("Tag4"));
                    c.OrderNum = Reader.GetInt32(Reader.GetOrdinal("OrderNum"));
                    itemsTypes.Add(c);
                }
                return itemsTypes;
            }
            catch
            {
                
            }finally
            {
                // The finally block closes the reader on both the success and the failure path, so
                // the command can be reused.
                if (Reader != null)
                    Reader.Close();
            }            
            return null;
        }
        /// <summary>
        /// Export Data as a separated String to be sent to Android
        /// </summary>
        /// <returns>String</returns>
        public static string AndroidItemsTypesData(MySqlCommand cmd1)
        {

            MySqlDataReader Reader = null;
            string TxtFile = "";
            try
            {
                string FullString1 = " SELECT ItemTypeId,ItemTypeString,Tag1,Tag2,Tag3,Tag4,"
                                    + "OrderNum,isActive "
                                    + " FROM itemstypes ;";
                if (cmd1 == null)
                {
                    MySQLClass.cmd1.CommandText = FullString1;
                    Reader = MySQLClass.cmd1.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = FullString1;
                    Reader = cmd1.ExecuteReader();
                }
                while (Reader.Read())
                {
                    // Columns are read by position in the SELECT order: id, string, four tags,
                    // OrderNum, isActive. Fields are joined with SEPD2 and each row ends with
                    // SEPR2; for example, two rows give id1 … isActive1 SEPR2 id2 … isActive2
                    // SEPR2 before trimming.
                    TxtFile += Reader.GetValue<string>(0) + HelperVars.SEPD2
                               + Reader.GetValue<string>(1) + HelperVars.SEPD2
                               + Reader.GetValue<string>(2) + HelperVars.SEPD2
                               + Reader.GetValue<string>(3) + HelperVars.SEPD2
                               + Reader.GetValue<string>(4) + HelperVars.SEPD2
                               + Reader.GetValue<string>(5) + HelperVars.SEPD2
                               + Reader.GetValue<string>(6) + HelperVars.SEPD2
                               + Reader.GetValue<string>(7) + HelperVars.SEPR2;
                }
                // Removes one trailing character, which is the last SEPR2 when that separator is
                // one character long. An empty table yields a single space instead of an empty
                // string.
                if (!TxtFile.Equals(""))
                    TxtFile = TxtFile.Substring(0, TxtFile.Length - 1);
                else
                    TxtFile = " ";
            }catch
            {

            }finally
            {
                if (Reader != null)
                    Reader.Close();
            }

            // If reading fails midway, whatever was built so far is returned without trimming; an
            // error before the first row gives an empty string.
            return TxtFile;
        }
        /// <summary>
        /// Repair concurrent Table
        /// </summary>
        public static void Repair()
        {
            try
            {
                // Errors are ignored, so the caller cannot tell whether the repair ran.
                MySQLClass.cmd1.CommandText = "REPAIR TABLE itemstypes;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
        }

        public static bool CheckExist(string ItemTypeId)
        {
            try
            {
                // The one argument is compared with both the id and the display string, so an
                // existing name also counts as existing. EXISTS gives one row with 0 or 1, read
                // here as an integer.
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM itemstypes WHERE ItemTypeId = @ItemTypeId OR ItemTypeString = @ItemTypeId)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemTypeId", ItemTypeId);
                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.HasRows)
                {
                    Reader.Read();
                    int rowVal =  Reader.GetInt32(0);
                    Reader.Close();
                    if (rowVal == 1)
                        return true;
                    else
                        return false;
                }
            }
            catch (MySqlException)
            {
            }
            // False also covers a MySqlException, so a failed query is reported the same as a
            // missing type.
            return false;
        }
    }
}
