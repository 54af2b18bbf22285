/*
 * Keeps pairs of a parent string and an item id in the touchinvoiceitem table through the shared
 * command MySQLClass.cmd1. insert adds one pair, delete removes every pair for a parent, and
 * retreiveItemsShoes returns the distinct parents as Items entries.
 */
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using System.Windows.Forms;
namespace SelveLor.Classes
{
    public class TouchInvoiceItem
    {
        public string ItemParentString { get; set; }
        public string theItemId { get; set; }
        public TouchInvoiceItem()
        {
            ItemParentString = "";
            theItemId = "";
        }

        public bool insert()
        {
            try
            {
                // With no column list, the values bind in table column order, ItemParentString
                // first; a table with a different column count raises MySqlException, which
                // returns false.
                MySQLClass.cmd1.CommandText = "INSERT INTO touchinvoiceitem VALUES (@ItemParentString,@theItemId);";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemParentString", ItemParentString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException )
            {
                return false;
            }
        }

        /// <summary>
        /// Every row with that parent is removed, and the result is true even if none existed.
        /// </summary>
        public static bool delete(string ItemParentString)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Delete from touchinvoiceitem WHERE ItemParentString = @ItemParentString; ";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemParentString", ItemParentString ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException )
            {
                return false;
            }
        }

        /// <summary>
        /// A blank or whitespace argument lists every distinct parent, sorted; otherwise at most
        /// that one parent. Each becomes an Items entry with ItemType "c_cont" and an empty ItemId.
        /// MySqlException is swallowed, returning whatever was read before it.
        /// </summary>
        public static List<Items> retreiveItemsShoes(string ItemParentString = "")
        {
            List<Items> items = new List<Items>();
            MySqlDataReader dr = null;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT DISTINCT ItemParentString FROM touchinvoiceitem " + (string.IsNullOrWhiteSpace(ItemParentString) ? "" : " WHERE ItemParentString = @ItemParentString") + " ORDER BY ItemParentString;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemParentString", ItemParentString ?? "");
                dr = MySQLClass.cmd1.ExecuteReader();
                while (dr.Read())
                {
                    Items item = new Items();
                    item.ItemString = dr.GetValue<string>(0);
                    item.ItemId = "";
                    item.ItemType = "c_cont";
                    items.Add(item);
                }
            }
            catch (MySqlException)
            {
                
            }
            finally
            {
                if (dr != null) dr.Close();
            }
            return items;
        }
    }
}
