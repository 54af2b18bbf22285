using System.Collections.Generic;
using System.Threading.Tasks;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public partial class Items
    {
        /// <summary>Deletes the items; keepCategories keeps those that are the parent of another item (the categories).</summary>
        public static async Task DeleteAllAsync(bool keepCategories)
        {
            if (!keepCategories)
            {
                await DeleteAllAsync();
                return;
            }
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "DELETE FROM items WHERE itemid != '0' AND itemid NOT IN (SELECT p.ItemParent FROM (SELECT DISTINCT ItemParent FROM items) AS p);";
            await MySQLClass.cmd1.ExecuteNonQueryAsync();
        }

        /// <summary>
        /// The items whose id starts with itemIdStart ("" for all): id to name; distinctNames keeps one
        /// item of each name.
        /// </summary>
        public static Dictionary<string, string> GetItemsDic(string itemIdStart, bool distinctNames)
        {
            var dic = new Dictionary<string, string>();
            var names = new HashSet<string>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Start", itemIdStart + "%");
            MySQLClass.cmd1.CommandText = "SELECT itemid, itemstring FROM items WHERE itemid LIKE @Start ORDER BY itemid;";
            using (var dr = MySQLClass.cmd1.ExecuteReader())
                while (dr.Read())
                    if (!distinctNames || names.Add(dr.GetValue<string>(1)))
                        dic[dr.GetValue<string>(0)] = dr.GetValue<string>(1);
            return dic;
        }

        /// <summary>
        /// Writes the items from row 3 of the sheet, under the header that ExportingForm puts in row 2: id,
        /// barcode, name, type, parent, sell price (price list 1), buy price (cost), quantity in stock,
        /// sequence range, name in English (its "en" word), note.
        /// </summary>
        public static void ExportToExcel(Microsoft.Office.Interop.Excel._Worksheet sheet)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT i.ItemId, i.Barcode, i.ItemString, i.ItemType, i.ItemParent, " +
                "IFNULL((SELECT p.SellPrice FROM itemsprices AS p WHERE p.ItemId = i.ItemId AND p.PriceListId = 1 LIMIT 1), 0), i.ItemCost, " +
                "IFNULL((SELECT SUM(d.Quantity) FROM invoicesdet AS d WHERE d.theItemId = i.ItemId), 0), i.ChRange, " +
                "IFNULL((SELECT w.WordString FROM words AS w WHERE w.WordId = i.ItemId AND w.LangId = 'en' LIMIT 1), ''), i.ItemNote " +
                "FROM items AS i WHERE i.ItemId <> '0' ORDER BY i.ItemId;";
            using (var dr = MySQLClass.cmd1.ExecuteReader())
                for (int row = 3; dr.Read(); row++)
                    for (int c = 0; c < dr.FieldCount; c++)
                        sheet.Cells[row, c + 1] = dr.IsDBNull(c) ? "" : dr.GetValue(c);
        }
    }
}
