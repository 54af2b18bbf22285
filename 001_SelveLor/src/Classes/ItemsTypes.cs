/*
 * Maps rows of itemstypes: each item type has a string id, a display string, four one-character
 * tags, a sort order and an active flag. Instance methods insert, update and deactivate one row by
 * ItemTypeId. Static methods wipe the table, look up or list rows, check for an existing id or
 * name, repair the table, and export all rows as objects or as one delimited string. Most members
 * use the shared MySQLClass.cmd1; the two export methods accept a caller's command and fall back
 * to the shared one on null. The lookup and list methods let exceptions escape, while the others
 * return false, null or a fallback string.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using MySql.Data.MySqlClient;

using System.Threading.Tasks;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class ItemsTypes
    {
        public string ItemTypeId { get; set; }
        public string ItemTypeString { get; set; }
        public char isActive { get; set; }
        public char Tag1 { get; set; }
        public char Tag2 { get; set; }
        public char Tag3 { get; set; }
        public char Tag4 { get; set; }
        public int OrderNum { get; set; }

        /// <summary>
        /// New objects start active, with OrderNum 1 and the same character in all four tags. These
        /// defaults also remain on an object that retreiveItemsType could not find.
        /// </summary>
        public ItemsTypes()
        {
            this.Tag1 = this.Tag2 = this.Tag3 = this.Tag4 = (char)50;
            this.OrderNum = 1;
            this.isActive = 'Y';
        }

        /// <summary>
        /// The columns are named explicitly, so the table's column order does not matter.
        /// ItemTypeId is supplied by the caller, not generated.
        /// </summary>
        public bool insert()
        {

            try
            {
                MySQLClass.cmd1.CommandText = " INSERT INTO itemstypes (ItemTypeId,ItemTypeString,Tag1,Tag2,Tag3,Tag4,OrderNum,isActive) VALUES (?ItemTypeId, ?ItemTypeString, '" + Tag1.ToString() + "', '" + Tag2.ToString() + "', '" + Tag3.ToString() + "', '" + Tag4.ToString() + "', '" + OrderNum.ToString() + "', '" + isActive.ToString() + "');";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemTypeId", ItemTypeId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemTypeString", ItemTypeString ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            { }
            return false;
        }
        /// <summary>
        /// Rewrites every column except the id, matching by ItemTypeId. It returns true even if no
        /// row has that id.
        /// </summary>
        public bool update()
        {

            try
            { 
                MySQLClass.cmd1.CommandText = " UPDATE itemstypes SET  ItemTypeString = ?ItemTypeString,  isActive = '" + isActive.ToString() + "',  Tag1 = '" + Tag1.ToString() + "',  Tag2 = '" + Tag2.ToString() + "',  Tag3 = '" + Tag3.ToString() + "',  Tag4 = '" + Tag4.ToString() + "',  OrderNum = '" + OrderNum.ToString() + "'  WHERE ItemTypeId = ?ItemTypeId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemTypeString", ItemTypeString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemTypeId", ItemTypeId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }
        /// <summary>
        /// Only the flag changes in the database, and the object's flag is updated after the
        /// statement succeeds, so the row stays available to lookups and to AllItemsType(true).
        /// </summary>
        public bool delete()   //بديل عن ديليت
        {
            try
            { 
                MySQLClass.cmd1.CommandText = " UPDATE itemstypes SET  isActive = 'N'  WHERE ItemTypeId = ?ItemTypeId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemTypeId", ItemTypeId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                isActive = 'N';
                return true;
            }
            catch (MySqlException)
            {  }
            return false;
        }
        /// <summary>
        /// Removes every row, active or not. Any exception, not only a MySQL one, turns into false.
        /// </summary>
        public static bool DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " Delete From itemstypes;";
                MySQLClass.cmd1.ExecuteNonQuery(); 
                return true;
            }
            catch
            {  }
            return false;
        }
        /// <summary>
        /// Always returns an object. When no row matches, ItemTypeId stays null and the other
        /// fields keep the constructor defaults, so a caller detects a miss by checking ItemTypeId.
        /// </summary>
        public static ItemsTypes retreiveItemsType(string ID)
        { 
            MySQLClass.cmd1.CommandText = "SELECT * FROM itemstypes WHERE ItemTypeId = ?ItemTypeId LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemTypeId", ID));
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();  
            ItemsTypes res = new ItemsTypes();
             
            if (Reader.Read())
            {
                res.ItemTypeId = ID;
                res.ItemTypeString = Reader["ItemTypeString"] as string;
                res.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                res.Tag1 = Reader.GetChar(Reader.GetOrdinal("Tag1"));
                res.Tag2 = Reader.GetChar(Reader.GetOrdinal("Tag2"));
                res.Tag3 = Reader.GetChar(Reader.GetOrdinal("Tag3"));
                res.Tag4 = Reader.GetChar(Reader.GetOrdinal("Tag4"));
                res.OrderNum = Reader.GetInt32(Reader.GetOrdinal("OrderNum"));
            }
            Reader.Close();  
            return res;
        }
        /// <summary>
        /// Active rows only, unless include_InActive is true. Both cases are sorted by OrderNum.
        /// </summary>
        public static List<ItemsTypes> AllItemsType(bool include_InActive = false)
        {
            List<ItemsTypes> fc = new List<ItemsTypes>();

            MySQLClass.cmd1.CommandText = "SELECT * FROM  itemstypes " + (include_InActive ? "" : " WHERE isActive = 'Y'") + "ORDER BY OrderNum;";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                ItemsTypes res = new ItemsTypes();
                res.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                res.ItemTypeId = Reader.GetValue<string>(Reader.GetOrdinal("ItemTypeId"));
                res.ItemTypeString = Reader["ItemTypeString"] as string;
                res.Tag1 = Reader.GetChar(Reader.GetOrdinal("Tag1"));
                res.Tag2 = Reader.GetChar(Reader.GetOrdinal("Tag2"));
                res.Tag3 = Reader.GetChar(Reader.GetOrdinal("Tag3"));
                res.Tag4 = Reader.GetChar(Reader.GetOrdinal("Tag4"));
                res.OrderNum = Reader.GetInt32(Reader.GetOrdinal("OrderNum")); ;
                fc.Add(res);
            }

            Reader.Close();
            return fc;
        }
        /// <summary>
        /// Returns every row, inactive ones included, or null if anything throws, so a failure
        /// stays distinct from an empty list. The finally block closes the reader on both paths,
        /// freeing the connection for the next command.
        /// </summary>
        public static async Task<List<ItemsTypes>> ExportItemsTypesData(MySqlCommand cmd1)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            // Declared outside the try so that finally can close it.
            DbDataReader Reader = null;
            try
            {
                string query = " SELECT ItemTypeId,ItemTypeString,Tag1,Tag2,Tag3,Tag4,OrderNum,isActive  FROM itemstypes ;";
                List<ItemsTypes> itemsTypes = new List<ItemsTypes>();
                cmd1.CommandText = query;
                Reader = await cmd1.ExecuteReaderAsync();
                while (Reader.Read())
                {
                    ItemsTypes res = new ItemsTypes();
                    res.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                    res.ItemTypeId = Reader.GetValue<string>(Reader.GetOrdinal("ItemTypeId"));
                    res.ItemTypeString = Reader["ItemTypeString"] as string;
                    res.Tag1 = Reader.GetChar(Reader.GetOrdinal("Tag1"));
                    res.Tag2 = Reader.GetChar(Reader.GetOrdinal("Tag2"));
                    res.Tag3 = Reader.GetChar(Reader.GetOrdinal("Tag3"));
                    res.Tag4 = Reader.GetChar(Reader.GetOrdinal("Tag4"));
                    res.OrderNum = Reader.GetInt32(Reader.GetOrdinal("OrderNum"));
                    itemsTypes.Add(res);
                }
                return itemsTypes;
            }
            catch
            { }
            finally
            {
                if (Reader != null) Reader.Close();
            }
            return null;
        }
        /// <summary>
        /// Packs all rows into one string for transfer. The eight columns of a row are joined by
        /// SEPD2, and each row ends with SEPR2. An exception midway returns the rows read so far.
        /// </summary>
        public static string AndroidItemsTypesData(MySqlCommand cmd1)
        {
            var Reader = default(MySqlDataReader);
            string androidAllItemsTypesData = "";
            try
            {
                string query = " SELECT ItemTypeId,ItemTypeString,Tag1,Tag2,Tag3,Tag4,OrderNum,isActive  FROM itemstypes ;";
                if (cmd1 == null)
                {
                    SelveLor.Classes.Database.MySQLClass.cmd1.CommandText = query;
                    Reader = SelveLor.Classes.Database.MySQLClass.cmd1.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = query;
                    Reader = cmd1.ExecuteReader();
                }

                while (Reader.Read())
                {
                    androidAllItemsTypesData += Reader.GetValue<string>(0) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(1) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(2) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(3) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(4) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(5) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(6) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(7) + Welcome.Globals.GlobalVars.SEPR2;
                }

                // Substring drops exactly one character, which removes the last row terminator
                // when SEPR2 is a single character. With no rows, the method returns a single
                // space instead of an empty string.
                if (!androidAllItemsTypesData.Equals(""))
                    androidAllItemsTypesData = androidAllItemsTypesData.Substring(0, androidAllItemsTypesData.Length - 1);
                else
                    androidAllItemsTypesData = " ";
            }
            catch { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return androidAllItemsTypesData;
        }

        /// <summary>
        /// Asks MySQL to repair the table. Any error is ignored, and the result rows of REPAIR
        /// TABLE are discarded by ExecuteNonQuery.
        /// </summary>
        public static void Repair()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "REPAIR TABLE itemstypes;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The argument is compared with both the id and the display string, so this returns true
        /// when the text is already used as either one.
        /// </summary>
        public static bool CheckExist(string ItemTypeId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM itemstypes WHERE ItemTypeId = ?ItemTypeId OR ItemTypeString = ?ItemTypeId)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemTypeId", ItemTypeId ?? "");
                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                // EXISTS always yields one row holding 0 or 1, so the answer is read from that
                // single value.
                if (Reader.HasRows)
                {
                    Reader.Read();
                    int result = Reader.GetInt32(0);
                    Reader.Close();
                    if (result == 1)
                        return true;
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
