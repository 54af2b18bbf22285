using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>Members of Items that the item card calls.</summary>
    public partial class Items
    {
        /// <summary>
        /// True when the item may change its type freely: no invoice or order line names it yet
        /// (the card then offers every type; otherwise only the types of the same kind).
        /// </summary>
        public static bool IsItemCanEdit(string itemId)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@ItemId", itemId ?? "");
            cmd.CommandText = "SELECT (SELECT COUNT(*) FROM invoicesdet WHERE theItemId = @ItemId) + (SELECT COUNT(*) FROM ordersdet WHERE theItemId = @ItemId);";
            return System.Convert.ToInt64(cmd.ExecuteScalar()) == 0;
        }

        /// <summary>
        /// The quantity of each item of quotedIds (an SQL list of quoted ids, "'1','2'") in each store:
        /// item id, item name and store id (which the card hides), then the store's name and the free
        /// quantity there (InvoicesDet.FreeQuantityItem).
        /// </summary>
        public static DataTable ItemsParentStores(string quotedIds)
        {
            var dt = new DataTable();
            dt.Columns.Add("ItemId");
            dt.Columns.Add("ItemString");
            dt.Columns.Add("StoreId");
            dt.Columns.Add("المخزن");
            dt.Columns.Add("الكمية", typeof(double));
            var rows = new DataTable();
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.CommandText = "SELECT i.ItemId, i.ItemString, s.StoreId, s.StoreString FROM items AS i CROSS JOIN stores AS s WHERE i.ItemId IN (" + quotedIds + ") ORDER BY i.ItemId, s.StoreId;";
            new MySqlDataAdapter(cmd).Fill(rows);
            foreach (DataRow r in rows.Rows)
                dt.Rows.Add(r[0], r[1], r[2], r[3], InvoicesDet.FreeQuantityItem(r[0].ToString(), System.Convert.ToInt64(r[2])));
            return dt;
        }
    }
}
