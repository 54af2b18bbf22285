/*
 * Stores and reads rows of the itemaccounts table, which links an account id to an item id with a
 * note and a price. Every method writes its SQL text into the shared static command
 * MySQLClass.cmd1, replacing whatever CommandText it held, and then runs it. String values go
 * through MySqlHelper.EscapeString, with null replaced by an empty string. The write methods
 * report success as a bool, while the three query methods let database errors reach the caller.
 * Reader-based queries close their reader before returning, so the shared command is free for the
 * next statement.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// One object maps to one itemaccounts row, and update uses the pair ItemAccountId plus
    /// theItemId to find that row.
    /// </summary>
    public class ItemAccounts
    {
        public string ItemAccountId { get; set; }
        public string ItemNote { get; set; }
        public double ItemPrice { get; set; }
        public string theItemId { get; set; }
        /// <summary>
        /// Strings start empty rather than null, although every SQL builder below also turns null
        /// into an empty string.
        /// </summary>
        public ItemAccounts()
        {
            ItemNote = theItemId = "";
            ItemAccountId = "";
        }
        public bool insert()
        {
            try
            {
                // ItemPrice is written with the invariant culture, so the text sent to the server
                // always uses a dot as the decimal separator. The query is logged only
                // after it succeeds.
                MySQLClass.cmd1.CommandText = "INSERT INTO itemaccounts (ItemAccountId,ItemNote,ItemPrice,theItemId) VALUES ('" + MySqlHelper.EscapeString(ItemAccountId ?? "") + "','" + MySqlHelper.EscapeString(ItemNote ?? "") + "','" + ItemPrice.ToString(CultureInfo.InvariantCulture) + "','" + MySqlHelper.EscapeString(theItemId ?? "") + "');";
                MySQLClass.cmd1.ExecuteNonQuery();
                if (Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(MySQLClass.cmd1.CommandText, null);
                return true;
            }
            catch (MySqlException)
            {

                // Only MySqlException is caught, for example a duplicate key. The false result
                // tells the caller no row was inserted, and no query is logged.
                return false;
            }

        }
        public bool update()
        {
            try
            {
                // The WHERE clause uses the same two key values that SET writes, so those columns
                // are rewritten unchanged and only ItemNote and ItemPrice can really change. If no
                // row has that pair, nothing changes and the method still returns true.
                MySQLClass.cmd1.CommandText = " UPDATE itemaccounts SET  ItemAccountId = '" + MySqlHelper.EscapeString(ItemAccountId ?? "") + "',  ItemNote = '" + MySqlHelper.EscapeString(ItemNote ?? "") + "',  ItemPrice = '" + ItemPrice.ToString(CultureInfo.InvariantCulture) + "',  theItemId = '" + MySqlHelper.EscapeString(theItemId ?? "") + "'  WHERE ItemAccountId = '" + MySqlHelper.EscapeString(ItemAccountId ?? "") + "' AND theItemId = '" + MySqlHelper.EscapeString(theItemId ?? "") + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                if (Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(MySQLClass.cmd1.CommandText, null);
                return true;
            }
            catch (MySqlException)
            {

                return false;
            }

        }
        /// <summary>
        /// Removes every account link for the given item id, whatever the account. Unlike insert
        /// and update, this catches any exception, not just MySqlException.
        /// </summary>
        public static bool delete(string itemid)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " DELETE FROM itemaccounts  WHERE theItemId = '" + MySqlHelper.EscapeString(itemid ?? "") + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                if (Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(MySQLClass.cmd1.CommandText, null);
                return true;
            }
            catch
            {

                return false;
            }
        }
        /// <summary>
        /// Columns are read by position, so this relies on the table's column order being
        /// ItemAccountId, ItemNote, ItemPrice, theItemId. A database error propagates to the caller
        /// here, and the reader is closed first.
        /// </summary>
        public static List<ItemAccounts> AllItemAccounts(string theitemid)
        {
            List<ItemAccounts> retval = new List<ItemAccounts>();
            MySQLClass.cmd1.CommandText = "SELECT * FROM itemaccounts WHERE theItemId = '" + MySqlHelper.EscapeString(theitemid ?? "") + "';";
            var reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                while (reader.Read())
                {
                    ItemAccounts x = new ItemAccounts();
                    x.ItemAccountId = reader.GetValue<string>(0);
                    x.ItemNote = reader.GetValue<string>(1);
                    x.ItemPrice = reader.GetDouble(2);
                    x.theItemId = reader.GetValue<string>(3);
                    retval.Add(x);
                }
            }
            finally
            {
                reader.Close();
            }
            return retval;
        }
        /// <summary>
        /// Returns two parallel lists for one account: element 0 holds item names and element 1
        /// holds item ids, so names1[i] and names2[i] describe the same item. Column 0 (the id)
        /// goes to the second list. Because of the inner join, only links whose item exists in
        /// items are returned.
        /// </summary>
        public static List<string>[] AllItemAccountsString(string AccID)
        {
            List<string> names1 = new List<string>();
            List<string> names2 = new List<string>();
            MySQLClass.cmd1.CommandText = " SELECT it.itemid as 'رقم الصنف',it.itemstring AS 'اسم الصنف' FROM itemaccounts as itac join items as it on it.itemid = itac.theitemid  WHERE itac.ItemAccountId = '" + MySqlHelper.EscapeString(AccID ?? "") + "';";
            var reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                while (reader.Read())
                {
                    // Both lists grow once per row, which keeps the two indexes aligned.
                    names2.Add(reader.GetValue<string>(0));
                    names1.Add(reader.GetValue<string>(1));
                }
            }
            finally
            {
                reader.Close();
            }
            return new List<string>[] { names1, names2 };
        }
        public static DataTable GetItemAccount(string AccID)
        {
            // Uses the same join as AllItemAccountsString but returns a DataTable with
            // display-aliased columns for id, barcode, name, note and price. The adapter runs cmd1
            // directly, and any error propagates to the caller.
            MySQLClass.cmd1.CommandText = "SELECT it.itemid as 'رقم الصنف',it.barcode as 'الباركود',it.itemstring AS 'اسم الصنف',itac.itemnote as 'ملاحظة',itac.itemprice as 'السعر' FROM itemaccounts as itac join items as it on it.itemid = itac.theitemid WHERE itac.ItemAccountId = '" + MySqlHelper.EscapeString(AccID ?? "") + "';";
            MySqlDataAdapter myDA = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable table = new DataTable();
            myDA.Fill(table);
            return table;
        }
    }
}
