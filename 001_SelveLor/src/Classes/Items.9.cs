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
    }
}
