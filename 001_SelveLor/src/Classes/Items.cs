/*
 * Static lookups over the items table and related invoice tables, each returning one value, a list
 * or an Items object for an item id, name or barcode. Every method runs its query through a shared
 * MySqlCommand from MySQLClass (cmd1 or cmd3), or through a caller-supplied command where the
 * optional cmd1 parameter exists. Each method overwrites CommandText and clears Parameters first.
 * Passing its own command lets a caller keep a query prepared on the default command untouched.
 * Each method closes its reader before returning so the shared connection can run the next query,
 * and string lookups return an empty string when no row matches.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public partial class Items
    {
        /// <summary>
        /// Returns the ItemString of the item whose ItemId equals ID, or an empty string when none
        /// matches. The command defaults to MySQLClass.cmd3, whose text and parameters are
        /// overwritten.
        /// </summary>
        public static string retreiveItemString(string ID, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd3;
            string ItmName = "";
            cmd1.CommandText = "SELECT ItemString FROM items WHERE ItemId = ?ID LIMIT 1;";
            // Clearing is needed because the command object is reused across lookups, so only this
            // query's ?ID is bound.
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            MySqlDataReader rdr = cmd1.ExecuteReader();
            if (rdr.Read())
                ItmName = rdr.GetValue<string>(0);
            // Closing the reader frees the connection behind the shared command for the next
            // lookup.
            rdr.Close();
            return ItmName;
        }
        /// <summary>
        /// Same lookup as retreiveItemString but matched on the exact barcode, always through
        /// MySQLClass.cmd3. With LIMIT 1, only one row is used when several items share a barcode.
        /// </summary>
        public static string retreiveItemStringByBarCode(string BarCode)
        {
            string ItmName = "";
            MySQLClass.cmd3.CommandText = "SELECT ItemString FROM items WHERE barcode = ?BarCode LIMIT 1;";
            MySQLClass.cmd3.Parameters.Clear();
            MySQLClass.cmd3.Parameters.Add(new MySqlParameter("?BarCode", BarCode));
            MySqlDataReader rdr = MySQLClass.cmd3.ExecuteReader();
            if (rdr.Read())
            {
                ItmName = rdr.GetValue<string>(0);
            }
            rdr.Close();
            return ItmName;
        }
        /// <summary>
        /// Returns the ItemId for an exact barcode match, or an empty string when no item has that
        /// barcode.
        /// </summary>
        public static string retreiveItemIdByBarCode(string BarCode)
        {
            string ItmId = "";
            MySQLClass.cmd3.CommandText = "SELECT ItemId FROM items WHERE barcode = ?BarCode LIMIT 1;";
            MySQLClass.cmd3.Parameters.Clear();
            MySQLClass.cmd3.Parameters.Add(new MySqlParameter("?BarCode", BarCode));
            MySqlDataReader rdr = MySQLClass.cmd3.ExecuteReader();
            if (rdr.Read())
            {
                ItmId = rdr.GetValue<string>(0);
            }
            rdr.Close();
            return ItmId;
        }
        /// <summary>
        /// Reads the stored ItemCost column of an item, as opposed to retreiveItemCost, which
        /// derives a cost from invoice lines. The command defaults to MySQLClass.cmd1. The query
        /// has no LIMIT, but only the first row is read.
        /// </summary>
        public static string retreiveItemCost24(string ID, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            string ItmCost = "";
            cmd1.CommandText = "SELECT ItemCost  FROM items   WHERE itemid = ?ID; ";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ID", ID));


            MySqlDataReader rdr = cmd1.ExecuteReader();
            if (rdr.Read())
            {
                ItmCost = rdr.GetValue<string>(0);
            }
            rdr.Close();
            return ItmCost;
        }
        /// <summary>
        /// Derives an average purchase cost from Buy and ReturnBuy invoice lines as
        /// SUM(quantity*price)/SUM(quantity), rounded to 3 decimals. Example: lines of 10 at 2.0
        /// and 5 at 3.5 give (20 + 17.5) / 15 = 2.5.
        /// </summary>
        public static string retreiveItemCost(string ID)
        {
            string ItmCost = "";
            // Without GROUP BY, the aggregate always yields one row, so an item with no purchase
            // lines still reads a row. IFNULL turns its NULL average into '0', as it also does
            // when the total quantity is 0, since MySQL division by zero gives NULL.
            MySQLClass.cmd1.CommandText = "SELECT theitemid, IFNULL(ROUND(SUM(quantity * price) / SUM(quantity) , 3),'0') AS cost  FROM invoicesdet JOIN invoices ON theinvoiceid = invoiceid  WHERE invoicetype IN('Buy', 'ReturnBuy') AND theitemid = ?ID; ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));


            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            if (rdr.Read())
            {
                // Column 1 holds the cost; column 0 is theitemid.
                ItmCost = rdr.GetValue<string>(1);
            }
            rdr.Close();
            return ItmCost;
        }
        /// <summary>
        /// Searches for up to 10 active items matching a typed code and returns, for each, a
        /// three-element array: display name, ItemId and barcode (empty when NULL). With
        /// EnableItemUnitEquivalent, every matching row of itemunitequivalent becomes its own
        /// result. That row's unit is appended to the name, and its barcode is used instead of the
        /// item's.
        /// </summary>
        public static List<string[]> BarcodeSearchString(string BarCodeString, bool EnableItemUnitEquivalent)
        {
            List<string[]> rdrdb = new List<string[]>();
            string ItemStringVar = "ItemString";
            string ItemIdVar = "ItemId";
            string BarCodeVar = "Barcode";
            string itemsTable = "Items";
            // Only fixed column and table fragments are concatenated into the SQL; the search text
            // itself is always bound through ?Code.
            if (EnableItemUnitEquivalent)
            {
                ItemStringVar = "CONCAT(ItemString,' ',iue.itemunit)";
                BarCodeVar = "iue.Barcode";
                itemsTable = "Items JOIN itemunitequivalent AS iue ON itemid = iue.theitemid";
            }
            // A row matches if the code equals ItemId or occurs inside the barcode, name or prop6.
            // It also matches if the code begins with a barcode that itself starts with '*', e.g.
            // code '*AB12' matches barcode '*AB'. The OR group is parenthesised so that every
            // branch must also pass three filters. ItemType must be 'a' followed by at least one
            // character, itemid must start with '0', and isActive must not be 'N'.
            MySQLClass.cmd3.CommandText = "SELECT " + ItemStringVar + ", " + ItemIdVar + @", IFNULL(" + BarCodeVar + @",'') " + Environment.NewLine +
" FROM " + itemsTable + " " + Environment.NewLine +
" WHERE  " + Environment.NewLine +
" (ItemId = ?Code OR " + BarCodeVar + " LIKE CONCAT('%', ?Code, '%')  OR " + BarCodeVar + " LIKE CONCAT('%', ?Code, '%') " + Environment.NewLine +
" OR ((?Code LIKE CONCAT(" + BarCodeVar + ",'%' )  OR ?Code LIKE CONCAT(" + BarCodeVar + ",'%') ) AND  IFNULL(" + BarCodeVar + ",'') LIKE '*%') " + Environment.NewLine +
" OR (" + ItemStringVar + " LIKE CONCAT('%', ?Code, '%') OR " + ItemStringVar + @" LIKE CONCAT('%', ?Code, '%'))   " + Environment.NewLine +
" OR (" + ItemStringVar.Replace("ItemString", "prop6") + " LIKE CONCAT('%', ?Code, '%') OR " + ItemStringVar.Replace("ItemString", "prop6") + " LIKE CONCAT('%', ?Code, '%')))  " + Environment.NewLine +
" AND ItemType LIKE 'a_%' AND itemid LIKE '0%'  AND isActive != 'N' " + Environment.NewLine +
" LIMIT 10; " + Environment.NewLine;
            MySQLClass.cmd3.Parameters.Clear();
            MySQLClass.cmd3.Parameters.Add(new MySqlParameter("?Code", BarCodeString));
            MySqlDataReader rdr = MySQLClass.cmd3.ExecuteReader();
            // No ORDER BY is given, so when more than ten rows match, the server decides which ten
            // are returned and in what order.
            while (rdr.Read())
            {
                rdrdb.Add(new string[] { rdr.GetValue<string>(0), rdr.GetValue<string>(1), rdr.GetValue<string>(2) });
            }
            rdr.Close();
            return rdrdb;
        }
        /// <summary>
        /// Returns itemnote for an item id, or an empty string when no row matches.
        /// </summary>
        public static string retreiveItemNote(string ID)
        {
            string itemnote = "";
            MySQLClass.cmd3.CommandText = "SELECT itemnote FROM items WHERE ItemId = ?ID LIMIT 1;";
            MySQLClass.cmd3.Parameters.Clear();
            MySQLClass.cmd3.Parameters.Add(new MySqlParameter("?ID", ID));
            MySqlDataReader rdr = MySQLClass.cmd3.ExecuteReader();
            if (rdr.Read())
            {
                itemnote = rdr.GetValue<string>(0);
            }
            rdr.Close();
            return itemnote;
        }
        /// <summary>
        /// Finds an ItemId by exact item name. With trimspace, both the stored name and NAME have
        /// leading and trailing spaces removed before comparing, so ' Tea ' matches 'Tea'.
        /// </summary>
        public static string retreiveItemId(string NAME, bool trimspace = false)
        {

            string itemId = "";
            MySqlDataReader rdr = null;
            // Any exception while building or running the query is caught and discarded, so a
            // failure returns the same empty string as no match.
            try
            {
                MySQLClass.cmd3.CommandText = "SELECT ItemId FROM items WHERE " + (trimspace ? "TRIM(ItemString)" : "ItemString") + "  = " + (trimspace ? "TRIM(?NAME)" : "?NAME") + " LIMIT 1;";
                MySQLClass.cmd3.Parameters.Clear();
                MySQLClass.cmd3.Parameters.Add(new MySqlParameter("?NAME", NAME));
                rdr = MySQLClass.cmd3.ExecuteReader();
                if (rdr.Read())
                {
                    itemId = rdr.GetValue<string>(0);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // rdr is still null if ExecuteReader threw, hence the check before closing.
                if (rdr != null)
                    rdr.Close();
            }
            return itemId;
        }
        /// <summary>
        /// Returns the ItemParent of an item id, or an empty string; the command defaults to
        /// MySQLClass.cmd3.
        /// </summary>
        public static string retreiveItemParent(string Id, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd3;
            string theparent = "";
            cmd1.CommandText = "SELECT ItemParent FROM items WHERE ItemId  = ?Id LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?Id", Id));
            MySqlDataReader rdr = cmd1.ExecuteReader();
            if (rdr.Read())
            {
                theparent = rdr.GetValue<string>(0);
            }
            rdr.Close();
            return theparent;
        }

        /// <summary>
        /// Returns the barcode of an item id, or an empty string; the command defaults to
        /// MySQLClass.cmd3.
        /// </summary>
        public static string retreiveItemBarcode(string ItmID, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd3;
            string ItmBarcd = "";
            cmd1.CommandText = "SELECT barcode FROM items WHERE itemid  = ?ItmID LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ItmID", ItmID));
            MySqlDataReader rdr = cmd1.ExecuteReader();
            // The finally block closes the reader even when Read or the value conversion throws,
            // so the command stays usable while the exception still reaches the caller.
            try
            {
                if (rdr.Read())
                {
                    ItmBarcd = rdr.GetValue<string>(0);

                }
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();

            }


            return ItmBarcd;
        }
        /// <summary>
        /// Selects itemString and itemid for an item id but returns only the first column,
        /// itemString, or an empty string; it uses MySQLClass.cmd1.
        /// </summary>
        public static string retreiveRaf(string ID)
        {
            string ph = "";
            MySQLClass.cmd1.CommandText = "SELECT itemString,itemid FROM items WHERE ItemId = ?ID LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            if (rdr.Read())
            {
                ph = rdr.GetValue<string>(0);
            }
            rdr.Close();

            return ph;
        }
        /// <summary>
        /// Returns prop1 for an item id, falling back to '0' both when no row matches and when the
        /// stored value is null, empty or whitespace.
        /// </summary>
        public static string retreiveProp1(string ID)
        {
            string prop1 = "0";
            MySQLClass.cmd1.CommandText = "SELECT prop1 FROM items WHERE ItemId = ?ID LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            if (rdr.Read())
            {
                prop1 = rdr.GetValue<string>(0);
            }
            if (string.IsNullOrWhiteSpace(prop1)) prop1 = "0";
            rdr.Close();
            return prop1;
        }
        /// <summary>
        /// Loads itemid and itemstring of every item whose chrange is not 0 through cmd1. Fill
        /// places the single result set in the DataSet's first table, which is returned.
        /// </summary>
        public static DataTable GetItemsForMenu()
        {
            MySQLClass.cmd1.CommandText = "SELECT itemid,itemstring FROM items where chrange !=0";
            MySqlDataAdapter adp = new MySqlDataAdapter(MySQLClass.cmd1);
            DataSet ds = new DataSet();
            adp.Fill(ds);
            return ds.Tables[0];
        }
        #region Items retreive
        /// <summary>
        /// Builds an Items object from one row whose ItemId or ItemString equals ID, so either an
        /// id or a name works. Returns null without querying when ID is null, empty or whitespace.
        /// The command defaults to MySQLClass.cmd1.
        /// </summary>
        public static Items retreiveItem(string ID, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            Items item = null;
            if (string.IsNullOrWhiteSpace(ID)) return item;
            cmd1.CommandText = "SELECT * FROM items WHERE ItemId = ?ID OR ItemString =?ID LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            MySqlDataReader rdr = cmd1.ExecuteReader();
            if (rdr.Read())
            {
                item = new Items();
                // Columns read with 'as string' become null for database NULL, and ItemCost falls
                // back to 0.00 when NULL. The integer columns and isActive are read with typed
                // getters, so they need values in the row.
                item.ItemId = rdr["ItemId"] as string;
                item.Barcode = rdr["Barcode"] as string;
                item.ExpDays = rdr.GetInt32(rdr.GetOrdinal("ExpDays"));
                item.ItemCost = rdr.IsDBNull(rdr.GetOrdinal("ItemCost")) ? 0.00 : rdr.GetDouble(rdr.GetOrdinal("ItemCost"));
                item.ItemUnit = rdr.GetValue<string>(rdr.GetOrdinal("ItemUnit"));
                item.ItemDefStore = rdr.GetInt32(rdr.GetOrdinal("ItemDefStore"));
                item.ItemParent = rdr["ItemParent"] as string;
                item.ItemMax = rdr.GetInt32(rdr.GetOrdinal("ItemMax"));
                item.ItemMin1 = rdr.GetInt32(rdr.GetOrdinal("ItemMin1"));
                item.ItemMin2 = rdr.GetInt32(rdr.GetOrdinal("ItemMin2"));
                item.ItemNote = rdr["ItemNote"] as string;
                item.ItemString = rdr["ItemString"] as string;
                item.ItemType = rdr["ItemType"] as string;
                item.ChRange = rdr.GetInt32(rdr.GetOrdinal("ChRange"));
                item.prop1 = rdr["prop1"] as string;
                item.prop2 = rdr["prop2"] as string;
                item.prop3 = rdr["prop3"] as string;
                item.prop4 = rdr["prop4"] as string;
                item.prop5 = rdr["prop5"] as string;
                item.prop6 = rdr["prop6"] as string;
                item.prop7 = rdr["prop7"] as string;
                item.prop8 = rdr["prop8"] as string;
                item.prop9 = rdr["prop9"] as string;
                // isActive is read as a single char, the same flag BarcodeSearchString compares
                // against 'N'.
                item.isActive = rdr.GetChar(rdr.GetOrdinal("isActive"));
            }
            rdr.Close();
            return item;
        }




        /// <summary>
        /// Same mapping as retreiveItem, but the id or name must also have ItemParent equal to
        /// ParentID. There is no blank-ID check here, so ID is sent to the query as given.
        /// </summary>
        public static Items retreiveItemAlmByParent(string ParentID, string ID, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            Items item = null;

            cmd1.CommandText = "SELECT * FROM items WHERE (ItemId = ?ID OR ItemString =?ID) AND ItemParent = ?ParentID LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            cmd1.Parameters.Add(new MySqlParameter("?ParentID", ParentID));
            MySqlDataReader rdr = cmd1.ExecuteReader();
            if (rdr.Read())
            {
                item = new Items();
                item.ItemId = rdr["ItemId"] as string;
                item.Barcode = rdr["Barcode"] as string;
                item.ExpDays = rdr.GetInt32(rdr.GetOrdinal("ExpDays"));
                item.ItemCost = rdr.IsDBNull(rdr.GetOrdinal("ItemCost")) ? 0.00 : rdr.GetDouble(rdr.GetOrdinal("ItemCost"));
                item.ItemUnit = rdr.GetValue<string>(rdr.GetOrdinal("ItemUnit"));
                item.ItemDefStore = rdr.GetInt32(rdr.GetOrdinal("ItemDefStore"));
                item.ItemParent = rdr["ItemParent"] as string;
                item.ItemMax = rdr.GetInt32(rdr.GetOrdinal("ItemMax"));
                item.ItemMin1 = rdr.GetInt32(rdr.GetOrdinal("ItemMin1"));
                item.ItemMin2 = rdr.GetInt32(rdr.GetOrdinal("ItemMin2"));
                item.ItemNote = rdr["ItemNote"] as string;
                item.ItemString = rdr["ItemString"] as string;
                item.ItemType = rdr["ItemType"] as string;
                item.ChRange = rdr.GetInt32(rdr.GetOrdinal("ChRange"));
                item.prop1 = rdr["prop1"] as string;
                item.prop2 = rdr["prop2"] as string;
                item.prop3 = rdr["prop3"] as string;
                item.prop4 = rdr["prop4"] as string;
                item.prop5 = rdr["prop5"] as string;
                item.prop6 = rdr["prop6"] as string;
                item.prop7 = rdr["prop7"] as string;
                item.prop8 = rdr["prop8"] as string;
                item.prop9 = rdr["prop9"] as string;
                item.isActive = rdr.GetChar(rdr.GetOrdinal("isActive"));
            }
            rdr.Close();
            return item;
        }
        /// <summary>
        /// Finds an item whose barcode, or with byname whose ItemString, contains any piece of a
        /// GlobalVars.SEP-separated list. The search is limited to itemid when one is given and
        /// otherwise to ParentID. Returns the first match or null, and sets error to true when more
        /// than one row matches; error is never set back to false here.
        /// </summary>
        public static Items retreiveItemUsingBarCode(string ParentID, string BarcodeStr,string ItemString, ref bool error, MySqlCommand cmd1 = null, string itemid = "",bool byname=false)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            string cond = "";
            char spliter;
            string s="barcode";
            // With byname, the ItemString argument replaces BarcodeStr as the search text and the
            // ItemString column is searched; the separator is the same in both branches.
            if(byname==true)
            {
                s="ItemString";
                spliter = GlobalVars.SEP;
                BarcodeStr=ItemString;
            }
            else
            {
                spliter = GlobalVars.SEP;
                s="barcode";
            }
            List<string> condValues = new List<string>();
            // Each piece gets its own numbered parameter, so values are bound rather than
            // concatenated. For example, 'A' + SEP + 'B' yields barcode like ?p0 OR barcode like
            // ?p1, each wrapped in '%'. An empty piece, such as one left by a trailing separator,
            // becomes '%%' and matches every non-NULL value.
            if (BarcodeStr.Contains(spliter))
            {
                string[] listBarcode = BarcodeStr.Split(spliter);
                for (int i = 0; i < listBarcode.Length; i++)
                {
                    cond = cond + s + " like CONCAT('%', ?p" + condValues.Count + ", '%') OR ";
                    condValues.Add(listBarcode[i]);
                }
            }
            else
            {
                cond = cond +s+ "  like CONCAT('%', ?p" + condValues.Count + ", '%') OR ";
                condValues.Add(BarcodeStr);
            }
            // Drops the trailing 'OR ' (three characters) left by the loop, then parenthesises the
            // group so the following AND applies to all alternatives.
            cond = cond.Substring(0, cond.Length - 3);
            cond = "(" + cond + ")";
            Items item = null;
            cmd1.Parameters.Clear();
            for (int i = 0; i < condValues.Count; i++)
                cmd1.Parameters.Add(new MySqlParameter("?p" + i, condValues[i]));
            cmd1.CommandText = "SELECT * FROM items WHERE " + cond + "  " + (itemid != "" ? " AND itemid = ?itemid " : " AND itemparent = ?ParentID ") + ";";
            // Both ?itemid and ?ParentID are bound whichever filter the SQL uses; the one not
            // referenced in the text has no effect.
            cmd1.Parameters.Add(new MySqlParameter("?itemid", itemid));
            cmd1.Parameters.Add(new MySqlParameter("?ParentID", ParentID));
            MySqlDataReader rdr = cmd1.ExecuteReader();
            if (rdr.Read())
            {
                item = new Items();
                item.ItemId = rdr["ItemId"] as string;
                item.Barcode = rdr["Barcode"] as string;
                item.ExpDays = rdr.GetInt32(rdr.GetOrdinal("ExpDays"));
                item.ItemCost = rdr.IsDBNull(rdr.GetOrdinal("ItemCost")) ? 0.00 : rdr.GetDouble(rdr.GetOrdinal("ItemCost"));
                item.ItemUnit = rdr.GetValue<string>(rdr.GetOrdinal("ItemUnit"));
                item.ItemDefStore = rdr.GetInt32(rdr.GetOrdinal("ItemDefStore"));
                item.ItemParent = rdr["ItemParent"] as string;
                item.ItemMax = rdr.GetInt32(rdr.GetOrdinal("ItemMax"));
                item.ItemMin1 = rdr.GetInt32(rdr.GetOrdinal("ItemMin1"));
                item.ItemMin2 = rdr.GetInt32(rdr.GetOrdinal("ItemMin2"));
                item.ItemNote = rdr["ItemNote"] as string;
                item.ItemString = rdr["ItemString"] as string;
                item.ItemType = rdr["ItemType"] as string;
                item.ChRange = rdr.GetInt32(rdr.GetOrdinal("ChRange"));
                item.prop1 = rdr["prop1"] as string;
                item.prop2 = rdr["prop2"] as string;
                item.prop3 = rdr["prop3"] as string;
                item.prop4 = rdr["prop4"] as string;
                item.prop5 = rdr["prop5"] as string;
                item.prop6 = rdr["prop6"] as string;
                item.prop7 = rdr["prop7"] as string;
                item.prop8 = rdr["prop8"] as string;
                item.prop9 = rdr["prop9"] as string;
                item.isActive = rdr.GetChar(rdr.GetOrdinal("isActive"));
            }
            // A second successful Read means at least two rows matched, which is reported through
            // error; the returned item is still built from the first row.
            if (rdr.Read() && rdr.HasRows) error = true;
            rdr.Close();
            return item;
        }


        /// <summary>
        /// Returns the first item whose Barcode equals BarcodeStr exactly and whose itemstring
        /// differs from ItemStr, or null. It uses MySQLClass.cmd1 and the same column mapping as
        /// retreiveItem.
        /// </summary>
        public static Items retreiveItemByBarcode(string BarcodeStr, string ItemStr)
        {
            Items item = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT * FROM items WHERE Barcode = ?BarcodeStr AND itemstring != ?ItemStr;";
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?BarcodeStr", BarcodeStr));
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemStr", ItemStr));
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            if (rdr.Read())
            {
                item = new Items();
                item.ItemId = rdr["ItemId"] as string;
                item.Barcode = rdr["Barcode"] as string;
                item.ExpDays = rdr.GetInt32(rdr.GetOrdinal("ExpDays"));
                item.ItemCost = rdr.IsDBNull(rdr.GetOrdinal("ItemCost")) ? 0.00 : rdr.GetDouble(rdr.GetOrdinal("ItemCost"));
                item.ItemUnit = rdr.GetValue<string>(rdr.GetOrdinal("ItemUnit"));
                item.ItemDefStore = rdr.GetInt32(rdr.GetOrdinal("ItemDefStore"));
                item.ItemParent = rdr["ItemParent"] as string;
                item.ItemMax = rdr.GetInt32(rdr.GetOrdinal("ItemMax"));
                item.ItemMin1 = rdr.GetInt32(rdr.GetOrdinal("ItemMin1"));
                item.ItemMin2 = rdr.GetInt32(rdr.GetOrdinal("ItemMin2"));
                item.ItemNote = rdr["ItemNote"] as string;
                item.ItemString = rdr["ItemString"] as string;
                item.ItemType = rdr["ItemType"] as string;
                item.ChRange = rdr.GetInt32(rdr.GetOrdinal("ChRange"));
                item.prop1 = rdr["prop1"] as string;
                item.prop2 = rdr["prop2"] as string;
                item.prop3 = rdr["prop3"] as string;
                item.prop4 = rdr["prop4"] as string;
                item.prop5 = rdr["prop5"] as string;
                item.prop6 = rdr["prop6"] as string;
                item.prop7 = rdr["prop7"] as string;
                item.prop8 = rdr["prop8"] as string;
                item.prop9 = rdr["prop9"] as string;
                item.isActive = rdr.GetChar(rdr.GetOrdinal("isActive"));
            }
            rdr.Close();
            return item;
        }
        #endregion
    }

}
