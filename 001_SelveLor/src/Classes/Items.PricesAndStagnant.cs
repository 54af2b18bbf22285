using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public partial class Items
    {
        /// <summary>
        /// The ids of the items (under itemParent when it is given) that no buy invoice (when buy)
        /// and no sell invoice (when sell) moved since a date.
        /// </summary>
        public static List<string> StagnantItems(string itemParent, DateTime since, bool buy, bool sell)
        {
            List<string> types = new List<string>();
            if (buy) types.Add("'Buy'");
            if (sell) types.Add("'Sell'");
            List<string> list = new List<string>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@parent", itemParent ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@since", since);
            MySQLClass.cmd1.CommandText = "SELECT it.ItemId FROM items AS it WHERE (IFNULL(it.ChRange, 0) = 0) AND IFNULL(it.isActive, 'Y') <> 'N' " +
                "AND (@parent = '' OR it.ItemParent = @parent) AND NOT EXISTS (SELECT 1 FROM invoicesdet AS d JOIN invoices AS i ON i.InvoiceId = d.theInvoiceId " +
                "WHERE d.theItemId = it.ItemId AND i.InvoiceDate >= @since AND i.InvoiceType IN (" + string.Join(",", types) + ")) ORDER BY it.ItemId;";
            using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
                while (reader.Read()) list.Add(reader.GetValue<string>(0));
            MySQLClass.cmd1.Parameters.Clear();
            return list;
        }
            /// <summary>The item's quantity in every store, over all the invoices.</summary>
        public double getItemCountWithout()
        {
            return getItemCountWithout(0);
        }

        private static DataTable Table(string sql, params (string name, object value)[] parameters)
        {
            MySQLClass.cmd1.Parameters.Clear();
            foreach (var p in parameters) MySQLClass.cmd1.Parameters.AddWithValue(p.name, p.value ?? "");
            MySQLClass.cmd1.CommandText = sql;
            var dt = new DataTable();
            new MySqlDataAdapter(MySQLClass.cmd1).Fill(dt);
            MySQLClass.cmd1.Parameters.Clear();
            return dt;
        }

        /// <summary>
        /// The item's prices in every price list and unit: rows { price list id, unit, price list
        /// name, price } where price is the column priceColumn ("buyprice" or "sellprice").
        /// </summary>
        public static DataTable GetItemPrices(string itemId, string priceColumn)
        {
            string column = priceColumn.ToLower() == "buyprice" ? "ip.BuyPrice" : "ip.SellPrice";
            return Table("SELECT ip.PriceListId, IFNULL(ip.ItemUnit, ''), pl.PriceListString, " + column + " FROM itemsprices AS ip " +
                "JOIN pricelists AS pl ON pl.PriceListId = ip.PriceListId WHERE ip.ItemId = @item ORDER BY ip.ItemUnit, ip.PriceListId;", ("@item", itemId));
        }

        /// <summary>
        /// The item's price in each active price list ("buy" or "sell" prices; unit: only that unit
        /// when given): the list's id (hidden by the screens), its name, the unit and the price.
        /// </summary>
        public static DataTable ItemsPriceLists(string itemId, string buyOrSell, string unit)
        {
            string column = buyOrSell == "buy" ? "BuyPrice" : "SellPrice";
            return Table("SELECT pl.PriceListId, pl.PriceListString AS 'قائمة الأسعار', IFNULL(ip.ItemUnit, '') AS 'الوحدة', IFNULL(ip." + column + ", 0) AS 'السعر' " +
                "FROM pricelists AS pl LEFT JOIN itemsprices AS ip ON ip.PriceListId = pl.PriceListId AND ip.ItemId = @item " +
                "WHERE IFNULL(pl.isActive, 'Y') <> 'N' AND (@unit = '' OR ip.ItemUnit = @unit) ORDER BY pl.PriceListId;", ("@item", itemId), ("@unit", unit ?? ""));
        }

        /// <summary>
        /// Where the item's quantity stands: what the invoices of each kind moved, and what the open
        /// orders still hold (ordered, not yet turned into invoices), as rows { kind, quantity }.
        /// </summary>
        public static DataTable ItemQuantityOrderInvoice(string itemId)
        {
            DataTable dt = Table("SELECT i.InvoiceType AS 'النوع', SUM(d.Quantity) AS 'الكمية' FROM invoicesdet AS d JOIN invoices AS i ON i.InvoiceId = d.theInvoiceId " +
                "WHERE d.theItemId = @item GROUP BY i.InvoiceType ORDER BY i.InvoiceType;", ("@item", itemId));
            foreach (DataRow r in Table("SELECT CONCAT('Order', o.OrderType), SUM(d.Quantity) FROM ordersdet AS d JOIN orders AS o ON o.OrderId = d.theOrderId " +
                "WHERE d.theItemId = @item GROUP BY o.OrderType;", ("@item", itemId)).Rows)
                dt.Rows.Add(r[0], r[1]);
            dt.Rows.Add("المجموع", InvoicesDet.FreeQuantityItem(itemId));
            return dt;
        }

        /// <summary>
        /// Sets each item's cost (ItemCost) to its last buy price, itemCosts[i] for itemIds[i]
        /// (the "L" way of the option 2024-Item-Cost); false when the update failed.
        /// </summary>
        public static async Task<bool> UpdateCostLast(List<string> itemIds, List<double> itemCosts, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            try
            {
                for (int i = 0; i < itemIds.Count && i < itemCosts.Count; i++)
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@id", itemIds[i]);
                    cmd.Parameters.AddWithValue("@cost", itemCosts[i]);
                    cmd.CommandText = "UPDATE items SET ItemCost = @cost WHERE ItemId = @id;";
                    await cmd.ExecuteNonQueryAsync();
                }
                cmd.Parameters.Clear();
                return true;
            }
            catch (MySqlException) { return false; }
        }
    }
}
