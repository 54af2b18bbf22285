using System;
using System.Collections.Generic;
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
    }
}
