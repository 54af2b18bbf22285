/*
 * Loads rows of the itemsmoneyaccounts table, each pairing an item id with five account strings.
 * The rows come either as a whole-table dictionary keyed by item id or as the single row for one
 * item. Both public methods go through Read. Read uses the caller's command or falls back to the
 * shared MySQLClass.cmd1, resets its parameters, appends the given clause to a fixed SELECT and
 * maps each row by column position.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// The accounts that the vouchers of the invoices of an item group use (table
    /// itemsmoneyaccounts): buy, sell, return buy, return sell and the buy from the capital
    /// account (F).
    /// </summary>
    public class ItemsMoneyAccounts
    {
        public int Id { get; set; }
        public string ItemId { get; set; }
        public string BDefAccount { get; set; }
        public string SDefAccount { get; set; }
        public string RBDefAccount { get; set; }
        public string RSDefAccount { get; set; }
        public string FDefAccount { get; set; }

        private static List<ItemsMoneyAccounts> Read(string where, string itemId, MySqlCommand cmd)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            // The command may be the shared one, so parameters left by an earlier call are removed
            // before @ItemId is added.
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@ItemId", itemId ?? "");
            cmd.CommandText = "SELECT Id,ItemId,BDefAccount,SDefAccount,RBDefAccount,RSDefAccount,FDefAccount FROM itemsmoneyaccounts" + where + ";";
            List<ItemsMoneyAccounts> list = new List<ItemsMoneyAccounts>();
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                    list.Add(new ItemsMoneyAccounts
                    {
                        Id = reader.GetValue<int>(0),
                        ItemId = reader.GetValue<string>(1),
                        BDefAccount = reader.GetValue<string>(2),
                        SDefAccount = reader.GetValue<string>(3),
                        RBDefAccount = reader.GetValue<string>(4),
                        RSDefAccount = reader.GetValue<string>(5),
                        FDefAccount = reader.GetValue<string>(6)
                    });
            }
            return list;
        }

        /// <summary>
        /// The accounts of each item group, by its item id.
        /// </summary>
        public static Dictionary<string, ItemsMoneyAccounts> RetreiveItemMAccDic(MySqlCommand cmd = null)
        {
            Dictionary<string, ItemsMoneyAccounts> dic = new Dictionary<string, ItemsMoneyAccounts>();
            // An empty clause reads the whole table. When two rows share an ItemId, the one read
            // last overwrites the earlier entry. A null ItemId is stored under "".
            foreach (var acc in Read("", "", cmd))
                dic[acc.ItemId ?? ""] = acc;
            return dic;
        }

        /// <summary>
        /// Returns null when no row matches. LIMIT 1 keeps the result to one row even if the table
        /// holds several for the item.
        /// </summary>
        public static ItemsMoneyAccounts StaticRetreiveItemMAcc(string itemId, MySqlCommand cmd = null)
        {
            var list = Read(" WHERE ItemId = @ItemId LIMIT 1", itemId, cmd);
            return list.Count == 0 ? null : list[0];
        }
    }
}
