/*
 * Records which accounts each item is allowed for, as (item id, account id) rows in the
 * ItemAccountsAllowed table. Every method runs its SQL on the shared command MySQLClass.cmd1 and
 * overwrites its CommandText and parameters, so calls must not overlap, and a reader opened on it
 * must be closed before the next call. Replace and delete turn failures into false. The three
 * readers let database errors propagate, and two of them join items and accounts to return
 * DataTables with captioned columns.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;

namespace SelveLor.Classes
{
    public class ItemAccountsAllowed
    {
        /// <summary>
        /// The composite primary key allows each item/account pair only once, and the statement
        /// does nothing if the table already exists.
        /// </summary>
        public static string StrQuery =
            "CREATE TABLE IF NOT EXISTS ItemAccountsAllowed " +
            "(" +
            "theitemid VARCHAR(30)," +
            "theaccountid VARCHAR(30)," +
                        
            "PRIMARY KEY(theaccountid,theitemid)" +
            ") ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        public string theItemId { get; set; }
        public string theaccountid { get; set; }
        /// <summary>
        /// Both ids start as empty strings, so an instance whose ids were never set binds empty
        /// strings rather than null.
        /// </summary>
        public ItemAccountsAllowed()
        {
            theaccountid = theItemId = "";
        }
        
        /// <summary>
        /// Because the pair is the primary key, REPLACE rewrites an existing pair instead of
        /// failing, so saving the same pair twice leaves one row. Only MySqlException becomes
        /// false; other exceptions still propagate.
        /// </summary>
        public bool Replace()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "REPLACE INTO itemaccountsAllowed (theItemId,theaccountid) VALUES " +
                    "(@theItemId," +
                    "@theaccountid);";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId);
                MySQLClass.cmd1.Parameters.AddWithValue("@theaccountid", theaccountid);

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            { }
            return false;
        }
        
        /// <summary>
        /// Removes every allowed account for the item in one statement; the bare catch turns any
        /// exception into false, not just MySqlException.
        /// </summary>
        public static bool delete(string itemid)
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                    " DELETE FROM itemaccountsAllowed " +
                    " WHERE theItemId = @itemid;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@itemid", itemid);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            { }
            return false;
        }
       
       
        /// <summary>
        /// itemid is a comma-separated list and accid a single account. The inner query keeps one
        /// row per listed item whose account differs from accid. The right join looks for a row
        /// pairing that item with accid, and WHERE ISNULL keeps only items with no such row. The
        /// result is the listed items that are allowed for some other account but not for accid,
        /// each shown with one of those accounts' names.
        /// </summary>
        public static DataTable GetDataTable(string itemid, string accid)
        {
            // Clearing must come before AddListParameters, or the list parameters it adds would be
            // wiped; @accid is bound afterwards for the same reason.
            MySQLClass.cmd1.Parameters.Clear();
            string itemParams = AddListParameters(MySQLClass.cmd1, "@itemid", itemid);
            MySQLClass.cmd1.CommandText =
                         "\r\nSELECT it.itemstring AS 'اسم الصنف',acc.accountstring AS 'اسم الحساب'" +
                        "\r\nFROM itemaccountsAllowed AS it1 RIGHT JOIN (" +
                        "\r\n" +
                        "\r\nSELECT theItemId,theaccountid" +
                        "\r\nFROM itemaccountsAllowed "+
                        "\r\nWHERE theItemId IN (" + itemParams +") " +
                        "\r\nAND theaccountid != @accid " +
                        "\r\nGROUP BY theItemId" +
                        "\r\n" +
                        "\r\n) AS opos ON opos.theItemId = it1.theItemId" +
                        "\r\nAND it1.theaccountid = @accid "+
                        "\r\n" +
                        "\r\nJOIN items AS it ON opos.`theitemid` = it.itemid" +
                        "\r\nJOIN accounts AS acc ON opos.theaccountid = acc.`accountid`" +
                        "\r\nWHERE ISNULL(it1.`theitemid`)" +
                        "\r\n" +
                        "\r\n ";
            MySQLClass.cmd1.Parameters.AddWithValue("@accid", accid);
            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable dtresult = new DataTable();
            adapter.Fill(dtresult);

            return dtresult;
        }

        private static string AddListParameters(MySqlCommand cmd, string prefix, string list)
        {
            List<string> names = new List<string>();
            foreach (string part in (list ?? "").Split(','))
            {
                // Whitespace is trimmed before quote characters, so spaces around the quotes go,
                // but spaces inside them stay.
                string value = part.Trim().Trim('\'', '"', '`');
                string name = prefix + names.Count;
                cmd.Parameters.AddWithValue(name, value);
                names.Add(name);
            }
            return names.Count > 0 ? string.Join(",", names) : "NULL";
        }
        
        /// <summary>
        /// Returns one object per stored pair for the item, or an empty list; the reader is closed
        /// so cmd1 can run the next query.
        /// </summary>
        public static List<ItemAccountsAllowed> AllitemaccountsAllowed(string theitemid)
        {
            List<ItemAccountsAllowed> ItemaccountsallowedList = new List<ItemAccountsAllowed>();

            MySQLClass.cmd1.CommandText = " SELECT theitemid,theaccountid " +
                " FROM itemaccountsAllowed " +
                " WHERE theItemId = @theitemid;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@theitemid", theitemid);

            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();

            while (reader.Read())
            {
                ItemAccountsAllowed itemaccountsallowed = new ItemAccountsAllowed();
                itemaccountsallowed.theItemId = reader.GetValue<string>(0);
                itemaccountsallowed.theaccountid = reader.GetValue<string>(1);

                ItemaccountsallowedList.Add(itemaccountsallowed);
            }
            reader.Close();
            return ItemaccountsallowedList;
        }

        public static DataTable AllItemsPairsDT(string theitemid)
        {
            MySQLClass.cmd1.CommandText = " SELECT itemid AS 'رقم الصنف',itemstring AS 'اسم الصنف',accountstring AS 'اسم الحساب',itemparent " +
                " FROM itemaccountsAllowed " +
                " JOIN items AS it ON it.itemid = theitemid " +
                " JOIN accounts AS acc ON acc.accountid = theaccountid " +
                (!string.IsNullOrWhiteSpace(theitemid) ? " WHERE theItemId = @theitemid" : "") +
                " ORDER BY theitemid;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@theitemid", theitemid);
            DataTable results = new DataTable();
            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            adapter.Fill(results);

            return results;
        }
    }

}
