using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public partial class ItemsPrices
    {
        /// <summary>
        /// Adds to table a row a price (C1 number, C2 item, C3 sell price, C4 buy price) of the price
        /// list PriceListId, of all lists when it is empty, of one item when ItemId is given.
        /// </summary>
        public static void GetItemPrices(string PriceListId, DataTable table, string ItemId)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@PriceListId", PriceListId ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId ?? "");
            MySQLClass.cmd1.CommandText = "SELECT IFNULL(items.ItemString, itemsprices.ItemId), itemsprices.SellPrice, itemsprices.BuyPrice FROM itemsprices " +
                "LEFT JOIN items ON items.ItemId = itemsprices.ItemId WHERE (@PriceListId = '' OR itemsprices.PriceListId = @PriceListId) " +
                "AND (@ItemId = '' OR itemsprices.ItemId = @ItemId) ORDER BY itemsprices.PriceListId, itemsprices.ItemId;";
            using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
            {
                while (reader.Read())
                    table.Rows.Add((table.Rows.Count + 1).ToString(), reader.GetValue<string>(0), reader.GetValue<double>(1).ToString(), reader.GetValue<double>(2).ToString());
            }
            MySQLClass.cmd1.Parameters.Clear();
        }
    }
}
