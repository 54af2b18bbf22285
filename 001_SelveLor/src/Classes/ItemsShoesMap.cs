/*
 * Maps each barcode to a colour number, a size number and the item it belongs to (RefItemId),
 * stored in the ItemsShoesMap table. Instance methods write the current object, and static methods
 * delete, search or load mappings. Every method runs through the shared static MySQLClass.cmd1,
 * clearing parameters and setting new text first. Readers map columns by position 0 to 3, matching
 * the order in StrQuery.
 */
using System.Data;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class ItemsShoesMap
    {
        public string Barcode { get; set; }
        public int Color { get; set; }
        public int Size { get; set; }
        public string RefItemId { get; set; }
        /// <summary>
        /// Color and Size start at -1 and the strings start empty, so an object not loaded from a
        /// row is distinguishable from any stored mapping with non-negative values.
        /// </summary>
        public ItemsShoesMap()
        {
            Barcode = "";
            Size = -1;
            Color = -1;
            RefItemId = "";
        }

        /// <summary>
        /// Fails with false on a MySqlException, for example when the barcode already exists,
        /// because Barcode alone is the primary key.
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "INSERT INTO ItemsShoesMap(Barcode,Color,Size,RefItemId) VALUES (@Barcode, @Color, @Size, @RefItemId);";
                MySQLClass.cmd1.Parameters.AddWithValue("@Barcode", Barcode);
                MySQLClass.cmd1.Parameters.AddWithValue("@Color", Color);
                MySQLClass.cmd1.Parameters.AddWithValue("@Size", Size);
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
        /// Barcode is set to its own value, so only Color and Size change, and only when both the
        /// barcode and the RefItemId match. The method still returns true when no row matched.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "UPDATE ItemsShoesMap SET Barcode = @Barcode, Color = @Color, " +
                    "Size = @Size WHERE RefItemId = @RefItemId AND Barcode = @Barcode";
                MySQLClass.cmd1.Parameters.AddWithValue("@Barcode", Barcode);
                MySQLClass.cmd1.Parameters.AddWithValue("@Color", Color);
                MySQLClass.cmd1.Parameters.AddWithValue("@Size", Size);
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
        /// Removes every barcode mapping of the given item in one statement.
        /// </summary>
        public static bool delete(string RefItemId)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "Delete from ItemsShoesMap WHERE RefItemId = @RefItemId; ";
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
        /// Substring search on the item name: text "bo" matches names containing "bo" anywhere, and
        /// % or _ typed in text act as LIKE wildcards. Each item appears once, with newest-first
        /// RefItemId order.
        /// </summary>
        public static DataTable AllItemsShoesMap(string text)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = " SELECT DISTINCT its.RefItemId,i.itemstring AS 'الصنف'  FROM ItemsShoesMap AS its JOIN items AS i ON i.itemid = its.RefItemId " +
                " WHERE i.itemstring LIKE CONCAT('%', @text, '%')  Order By RefItemId DESC;";
            MySQLClass.cmd1.Parameters.AddWithValue("@text", text);
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable dt = new DataTable();
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Returns the item's mappings sorted by barcode, or an empty list when none exist or a
        /// MySqlException occurs.
        /// </summary>
        public static List<ItemsShoesMap> retreiveItemsShoesMap(string RefItemId = "")
        {
            List<ItemsShoesMap> ListItemsShoesMap = new List<ItemsShoesMap>();
            MySqlDataReader Reader = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "SELECT * FROM ItemsShoesMap WHERE RefItemId = @RefItemId ORDER BY Barcode;";
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId);
                Reader = MySQLClass.cmd1.ExecuteReader();

                while (Reader.Read())
                {
                    ItemsShoesMap IS = new ItemsShoesMap();
                    IS.Barcode = Reader.GetValue<string>(0);
                    IS.Color = Reader.GetInt32(1);
                    IS.Size = Reader.GetInt32(2);
                    IS.RefItemId = Reader.GetValue<string>(3);
                    ListItemsShoesMap.Add(IS);

                }
            }
            catch (MySqlException)
            {

            }
            finally
            {
                if (Reader != null) Reader.Close();
            }
            return ListItemsShoesMap;
        }


        /// <summary>
        /// This is a prefix match: the given text matches any barcode that starts with it, and only
        /// one row is returned, an exact match first. It returns null when nothing matches or on any
        /// exception.
        /// </summary>
        public static ItemsShoesMap GetItemsMap(string Barcode)
        {
            ItemsShoesMap Result = null;
            MySqlDataReader Reader = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // The comparison yields 1 for an exact match, so sorting it descending puts that
                // row first, with ties broken alphabetically. Searching "123" among "1230", "123"
                // and "1239" returns "123"; without "123" it returns "1230".
                MySQLClass.cmd1.CommandText = "SELECT * FROM ItemsShoesMap WHERE Barcode LIKE CONCAT(@Barcode, '%') ORDER BY (Barcode = @Barcode) DESC, Barcode LIMIT 1;";
                MySQLClass.cmd1.Parameters.AddWithValue("@Barcode", Barcode);
                Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    Result = new ItemsShoesMap();
                    Result.Barcode = Reader.GetValue<string>(0);
                    Result.Color = Reader.GetInt32(1);
                    Result.Size = Reader.GetInt32(2);
                    Result.RefItemId = Reader.GetValue<string>(3);
                }
            }
            catch
            {

            }
            finally
            {
                if (Reader != null) Reader.Close();
            }
            return Result;
        }


        /// <summary>
        /// Barcode alone is the key, so a barcode can map to only one colour, size and item.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS ItemsShoesMap (" +
           "Barcode VARCHAR(100)," +
            "Color INT," +
           "Size INT," +
           "RefItemId VARCHAR(30)," +
           "PRIMARY KEY(Barcode)) ENGINE=MyISAM DEFAULT CHARSET=utf8;"; 
       
      
    }
}
