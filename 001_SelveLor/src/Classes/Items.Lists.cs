/*
 * Builds lists and summaries from the items table and its invoice lines: Items objects,
 * "id|name|…" strings, and dictionaries of quantities grouped by item, by size and colour, or by
 * customer account. Like the other part of Items, it drives the shared MySQLClass.cmd1, or an
 * optional command, resetting CommandText and Parameters on every call, so calls must not
 * interleave. Item lists exclude category rows (ItemType 'c_cont'), while category lists ask for
 * them by type. ItemParent prefixes select whole subtrees. ContainsSerial and ItemsCheckErrors
 * answer yes/no questions with a COUNT(*).
 */
using SelveLor.Global;
using System;
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace SelveLor.Classes
{
    public partial class Items : ICloneable
    {
        /// <summary>
        /// Writes the same maximum and two minimum levels to this item and to every row whose
        /// ItemId starts with its own, so calling it on a category updates its whole subtree. The
        /// values arrive as strings and are bound as given. A MySqlException is swallowed, so a
        /// failure leaves the rows unchanged without notice.
        /// </summary>
        public void updateitemMinMax(string max, string min1, string min2)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE items SET " +
                " ItemMax = @max, " + " ItemMin1 = @min1, " + " ItemMin2 = @min2 " +
                " WHERE ItemId Like CONCAT(@itemId,'%');";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@max", max);
                MySQLClass.cmd1.Parameters.AddWithValue("@min1", min1);
                MySQLClass.cmd1.Parameters.AddWithValue("@min2", min2);
                MySQLClass.cmd1.Parameters.AddWithValue("@itemId", ItemId ?? "");

                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (MySqlException) { }

        }

        /// <summary>
        /// Returns one line per active item under the current user's ItemsRoot, plus the root row
        /// '0'. Each line is "parent id name type" joined by single spaces, ordered by parent and
        /// then id. With no rows it returns null rather than an empty list. IFNULL turns a null
        /// parent or type into "".
        /// </summary>
        public static async Task<List<string>> allItems(MySqlCommand cmd = null)
        {
            if (cmd == null) cmd = Classes.Database.MySQLClass.cmd1;

            List<string> items = null;

            cmd.CommandText = " SELECT IFNULL(ItemParent,''), " +
            "ItemId, ItemString,IFNULL(ItemType,'') " +
            " FROM items WHERE " +
            "(itemid LIKE CONCAT(@itemsRoot,'%') OR itemid = '0') AND IsActive = 'Y' " +
            " ORDER BY ItemParent ASC,ItemId ASC;";
            cmd.Parameters.Clear();
            // Appending "" turns a null ItemsRoot into an empty prefix, which matches every id.
            cmd.Parameters.AddWithValue("@itemsRoot", UserParameter.CurrentUser.ItemsRoot + "");

            var reader = await cmd.ExecuteReaderAsync();
            if (reader.HasRows) items = new List<string>();
            while (reader.Read())
            {
                items.Add(reader.GetValue<string>(0) + " " + reader.GetValue<string>(1) + " " + reader.GetValue<string>(2)
                    + " " + reader.GetValue<string>(3));
            }
            reader.Close();

            return items;
        }
        /// <summary>
        /// Returns "id|name|quantity|prop2" lines for non-category items. The quantity is the sum
        /// of the item's invoice lines rounded to two places, and prop2 is filled only for type
        /// 'b_al'. A blank CatId returns an empty list; "0" means all categories, and any other
        /// value matches ItemParent by prefix. StoreId "0" or "" means all stores. Minus keeps only
        /// items with a negative sum, and SortAlphabeticaly orders by name instead of id. Errors
        /// are swallowed and whatever was read is returned.
        /// </summary>
        public static List<string> allItemsParents(string CatId, string StoreId, bool Minus = false,
            bool SortAlphabeticaly = false, string from = "", string to = "")
        {
            List<string> items = new List<string>();
            if (string.IsNullOrWhiteSpace(CatId))
                return items;

            string joinSale = "";
            string whereSale = "";
            // A non-blank from joins invoices and keeps lines dated from..to inclusive, so to must
            // then be given as well. IFNULL lets an item with no lines (a NULL date) pass, because
            // its date is replaced by from itself.
            if (!string.IsNullOrWhiteSpace(from))
            {
                joinSale = "LEFT JOIN invoices AS inv ON inv.invoiceid = idet.theinvoiceid ";
                whereSale = " AND IFNULL(DATE(inv.invoicedate),@from) BETWEEN DATE(@from) AND DATE(@to) ";
            }

            Classes.Database.MySQLClass.cmd1.CommandText = " SELECT i.ItemId, i.ItemString," +
            "ROUND(IFNULL(SUM(idet.Quantity),0),2),if(i.itemtype = 'b_al',IFNULL(i.prop2,''),'') " +
            " FROM items AS i LEFT JOIN invoicesdet AS idet " +
            " ON i.itemid = idet.theitemid " +
            joinSale +
            " WHERE i.itemid != '0' " +
            whereSale +
            (CatId.Equals("0") ? " " : " AND i.ItemParent LIKE CONCAT(@catId,'%') ") +
            (StoreId.Equals("0") || StoreId == "" ? " " : " AND IFNULL(storeid,@storeId) = @storeId") +
            " AND i.itemtype != 'c_cont' " +
            " GROUP BY i.itemid " + (Minus ? " HAVING IFNULL(SUM(idet.Quantity),0) < 0 " : " ") +
            " ORDER BY " + (SortAlphabeticaly ? "i.ItemString" : "i.ItemId") + " ASC; ";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@from", from);
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@to", to);
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@catId", CatId);
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@storeId", StoreId);

            MySqlDataReader Reader = null;
            try
            {
                Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    items.Add(Reader.GetValue<string>(0) + "|" +
                        Reader.GetValue<string>(1)+ "|" +
                        Reader.GetValue<string>(2) +"|"+
                        Reader.GetValue<string>(3));
                }
            }
            catch
            { }
            finally
            {
                Reader?.Close();
            }

            return items;
        }
        /// <summary>
        /// Applies the same category, store and Minus filters as allItemsParents, without dates,
        /// and returns full Items objects. The LEFT JOIN and GROUP BY serve the Minus test on
        /// summed quantity, and each item still comes back once. Errors are swallowed.
        /// </summary>
        public static List<Items> allItemsParentsObj(string CatId, string StoreId = "", bool Minus = false)
        {
            List<Items> items = new List<Items>();

            if (string.IsNullOrWhiteSpace(CatId))
                return items;

           MySQLClass.cmd1.CommandText = " SELECT i.*" +
                       " FROM items AS i LEFT JOIN invoicesdet AS idet " +
                       " ON i.itemid = idet.theitemid " +
                       " WHERE i.itemid != '0' " +
                       (CatId.Equals("0") ? " " : " AND i.ItemParent LIKE CONCAT(@catId,'%') ") +
                       (StoreId.Equals("0") || StoreId == "" ? " " : " AND IFNULL(storeid,@storeId) = @storeId") +
                       " AND i.itemtype != 'c_cont' " +
                       " GROUP BY i.itemid " + (Minus ? " HAVING IFNULL(SUM(idet.Quantity),0) < 0 "  : " ") +
                       " ORDER BY i.ItemId ASC; ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@catId", CatId);
            MySQLClass.cmd1.Parameters.AddWithValue("@storeId", StoreId);

            MySqlDataReader Reader = null;
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    Items itm = new Items();
                    itm.ItemId = Reader["ItemId"] as string;
                    itm.Barcode = Reader["Barcode"] as string;
                    itm.ExpDays = Reader.GetInt32(Reader.GetOrdinal("ExpDays"));
                    itm.ItemCost = Reader.GetDouble(Reader.GetOrdinal("ItemCost"));
                    itm.ItemUnit = Reader.GetValue<string>(Reader.GetOrdinal("ItemUnit"));
                    itm.ItemDefStore = Reader.GetInt32(Reader.GetOrdinal("ItemDefStore"));
                    itm.ItemParent = Reader["ItemParent"] as string;
                    itm.ItemMax = Reader.GetInt32(Reader.GetOrdinal("ItemMax"));
                    itm.ItemMin1 = Reader.GetInt32(Reader.GetOrdinal("ItemMin1"));
                    itm.ItemMin2 = Reader.GetInt32(Reader.GetOrdinal("ItemMin2"));
                    itm.ItemNote = Reader["ItemNote"] as string;
                    itm.ItemString = Reader["ItemString"] as string;
                    itm.ItemType = Reader["ItemType"] as string;
                    itm.ChRange = Reader.GetInt32(Reader.GetOrdinal("ChRange"));
                    itm.prop1 = Reader["prop1"] as string;
                    itm.prop2 = Reader["prop2"] as string;
                    itm.prop3 = Reader["prop3"] as string;
                    itm.prop4 = Reader["prop4"] as string;
                    itm.prop5 = Reader["prop5"] as string;
                    itm.prop6 = Reader["prop6"] as string;
                    itm.prop7 = Reader["prop7"] as string;
                    itm.prop8 = Reader["prop8"] as string;
                    itm.prop9 = Reader["prop9"] as string;
                    itm.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));

                    items.Add(itm);
                }
            }
            catch
            { }
            finally
            {
                Reader?.Close();
            }

            return items;
        }
        /// <summary>
        /// Lists the direct children of CatId of one type: categories ('c_cont') by default, or
        /// 'b_al' rows when al is true. CatId "0" drops the parent test. withname gives "id|name",
        /// otherwise just the id. Errors are swallowed.
        /// </summary>
        public static List<string> allParents(string CatId,bool al = false,bool withname = true)
        {
            List<string> items = new List<string>();
            if (string.IsNullOrWhiteSpace(CatId))
                return items;

            string getTyp = "c_cont";
            if (al) getTyp = "b_al";

            MySQLClass.cmd1.CommandText = " SELECT  "+
                (withname? "CONCAT(i.ItemId,'|' ,i.ItemString)" : "i.itemid")+
                " FROM items AS i " +
                " WHERE i.itemid != '0' " +
                (CatId.Equals("0") ? " " : " AND i.ItemParent = @catId ") +
                " AND i.itemtype = '"+getTyp+"' "+
                " ORDER BY i.ItemId ASC; ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@catId", CatId);

            MySqlDataReader Reader = null;
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                   items.Add(Reader.GetValue<string>(0));

                }
            }
            catch
            { }
            finally
            {
                Reader?.Close();
            }

            return items;
        }


        /// <summary>
        /// Returns "itemid|name" for each line of invoice InvId with a positive quantity; an item
        /// on several such lines appears several times. A blank InvId gives an empty list without a
        /// query.
        /// </summary>
        public static List<string> allItemsParentsInvId(string InvId)
        {
            List<string> items = new List<string>();
            if (string.IsNullOrWhiteSpace(InvId))
                return items;

            MySQLClass.cmd1.CommandText = " SELECT theitemid,itemstring FROM invoicesdet" +
            " join items on itemid = theitemid" +
            " WHERE theinvoiceid = @invId AND quantity > 0;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@invId", InvId);

            MySqlDataReader Reader = null;
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    items.Add(Reader.GetValue<string>(0) + "|" +
                        Reader.GetValue<string>(1));
                }
            }
            catch
            { }
            finally
            {
                Reader?.Close();
            }

            return items;
        }
        #region get groupped items quantity

        /// <summary>
        /// Sums invoicesdet quantities per item for one store. Each key maps to [quantity,
        /// ItemCost, flag], where the flag is 999 for type 'a_al', 111 for 'b_al' and 0 otherwise.
        /// SomeInvIds limits the lines to those invoices, and StartFrom to invoices dated before
        /// it. With neither SomeInvIds nor OrderBy, only positive totals are kept, ordered by id;
        /// otherwise every total is kept, ordered by quantity. Errors are rethrown after the reader
        /// is closed.
        /// </summary>
        public static async Task<Dictionary<string, double[]>> GetGroupedItemsQuantity(string StoreId,
            string SomeInvIds = "", string StartFrom = "", bool OrderBy = false)
        {

            DbDataReader Reader = null;
            Dictionary<string, double[]> DD = new Dictionary<string, double[]>();

            // ContainsSerial runs its own query on cmd1, so it must be called before cmd1 is
            // filled below. When any shoes-type item exists, shoes rows are split further by size
            // and by the part of color after the first '█'; LOCATE returns 0 when there is none,
            // so the whole color is used. Other items get the constant TRUE and stay in one group.
            bool flagSerial = ContainsSerial("");
            string GroupBy = "GROUP BY theitemid";
            if (flagSerial) GroupBy += ",IF(itemtype LIKE 'a_Shoes%',size,TRUE),IF(itemtype LIKE 'a_Shoes%',SUBSTR(color, LOCATE('█', color) + 1),TRUE) ";

            string SerialSelect = "";
            if (flagSerial) SerialSelect = ",IF(itemtype LIKE 'a_Shoes%',size,'') AS 'size',IF(itemtype LIKE 'a_Shoes%',SUBSTR(color, LOCATE('█', color) + 1),'') AS 'color' ";

            // Each comma-separated invoice id gets its own parameter and is trimmed and unquoted
            // when bound: "5,'7'" gives @someInvId0 = 5 and @someInvId1 = 7.
            string[] invIdValues = SomeInvIds != "" ? SomeInvIds.Split(',') : new string[0];
            List<string> invIdNames = new List<string>();
            for (int i = 0; i < invIdValues.Length; i++)
                invIdNames.Add("@someInvId" + i);

            MySQLClass.cmd1.CommandText = " SELECT it.itemid,SUM(quantity) AS quant,it.ItemCost,itemtype"+ SerialSelect +" "+Environment.NewLine+
                " FROM invoicesdet AS idet JOIN items AS it "+ Environment.NewLine +
                " ON idet.theitemid = it.itemid "+ Environment.NewLine +
                " Where StoreId = @storeId " +
                (SomeInvIds != "" ? " AND idet.theinvoiceid in (" + string.Join(",", invIdNames) + ") " : "") + Environment.NewLine +
                (StartFrom != "" ? " AND theinvoiceid IN (SELECT invoiceid FROM invoices WHERE DATE(invoicedate) < DATE(@startFrom))  " : "") + Environment.NewLine+
                GroupBy + Environment.NewLine +
                (SomeInvIds != "" | OrderBy ? " Order By quant " : " HAVING quant > 0 ORDER BY it.itemid") +Environment.NewLine;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@storeId", StoreId);
            MySQLClass.cmd1.Parameters.AddWithValue("@startFrom", StartFrom);
            for (int i = 0; i < invIdValues.Length; i++)
                MySQLClass.cmd1.Parameters.AddWithValue(invIdNames[i], invIdValues[i].Trim().Trim('\'', '"'));

            try
            {
                Reader = await MySQLClass.cmd1.ExecuteReaderAsync();

                double[] dsd;
                string ddd = "";
                while (await Reader.ReadAsync())
                {
                    dsd = new double[3];
                    dsd[0] = Reader.GetDouble(1);
                    dsd[1] = Reader.GetDouble(2);
                    ddd = Reader.GetValue<string>(3);
                    if (ddd == "a_al") dsd[2] = 999;
                    else if (ddd == "b_al") dsd[2] = 111;
                    else dsd[2] = 0;
                    // Shoes items are keyed "itemid|size|color", and others by itemid alone.
                    // Columns 4 and 5 exist only when flagSerial is true, and any shoes row
                    // guarantees that, since ContainsSerial("") then found one. The grouping
                    // matches the key parts, so each key is unique.
                    DD.Add(Reader.GetValue<string>(0)+
                        (ddd.ToLower().Trim().Contains("a_shoes") ? 
                        "|"+ Reader.GetValue<string>(4)
                        +"|"+Reader.GetValue<string>(5) : ""), dsd);
                }
            }
            catch
            {
                throw;
            }
            finally
            { if (Reader != null) Reader.Close(); }
            return DD;
        }

        /// <summary>
        /// Groups quantities by customer account, item and price for one store and the 'Sell'
        /// invoices dated from..to inclusive. The result maps each account id to a list of (itemid,
        /// summed quantity, price), with one entry per distinct item and price, in the order the
        /// rows arrive. Errors propagate after the reader is closed.
        /// </summary>
        public static Dictionary<string, List<Tuple<string, double, double>>> GetSellGroupedItemsQuantity(string StoreId, string from, string to)
        {

            MySqlDataReader Reader = null;
            Dictionary<string, List<Tuple<string, double, double>>> DD = new Dictionary<string, List<Tuple<string, double, double>>>();

            MySQLClass.cmd1.CommandText = " SELECT idet.theitemid,SUM(quantity) AS quant,idet.price," +
                " i.theaccountid " +
                "  FROM invoicesdet AS idet " +
                "  JOIN invoices AS i " +
                "  ON i.invoiceid = idet.theinvoiceid " +
                "  WHERE StoreId = @storeId " +
                " AND i.invoicetype = 'Sell' AND DATE(i.invoicedate) BETWEEN DATE(@from) AND DATE(@to) "+
                " GROUP BY i.theaccountid,idet.theitemid,idet.price " +
                "  ORDER BY i.theaccountid,i.invoicedate,i.invoiceid,idet.detid; ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@storeId", StoreId);
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from);
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to);

            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                string item = "";
                while (Reader.Read())
                {

                    // Column 3 is the account id; its list is created the first time that account
                    // appears.
                    item = Reader.GetValue<string>(3);
                    if (!DD.ContainsKey(item)) DD.Add(item, new List<Tuple<string, double, double>>());

                    DD[item].Add(new Tuple<string, double, double>(Reader.GetValue<string>(0), Reader.GetDouble(1),
                        Reader.GetDouble(2)));

                }
            }
            catch
            {
                throw;
            }
            finally
            { Reader?.Close(); }

            return DD;
        }
        #endregion




        /// <summary>
        /// Returns the row of parent itself together with its direct child categories ('c_cont'
        /// rows whose ItemParent is parent). Errors reach the caller; the finally block only makes
        /// sure the reader is closed.
        /// </summary>
        public static List<Items> allItemsList(string parent)
        {
            List<Items> ret = new List<Items>();

            MySqlDataReader Reader = null;
            MySQLClass.cmd1.CommandText = "SELECT * FROM items " +
                " WHERE (itemtype = 'c_cont' AND itemparent = @parent ) OR itemid = @parent ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@parent", parent);

            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();

                while (Reader.Read())
                {
                    Items res = new Items();
                    res.ItemId = Reader["ItemId"] as string;
                    res.Barcode = Reader["Barcode"] as string;
                    res.ExpDays = Reader.GetInt32(Reader.GetOrdinal("ExpDays"));
                    res.ItemCost = Reader.GetDouble(Reader.GetOrdinal("ItemCost"));
                    res.ItemUnit = Reader.GetValue<string>(Reader.GetOrdinal("ItemUnit"));
                    res.ItemDefStore = Reader.GetInt32(Reader.GetOrdinal("ItemDefStore"));
                    res.ItemParent = Reader["ItemParent"] as string;
                    res.ItemMax = Reader.GetInt32(Reader.GetOrdinal("ItemMax"));
                    res.ItemMin1 = Reader.GetInt32(Reader.GetOrdinal("ItemMin1"));
                    res.ItemMin2 = Reader.GetInt32(Reader.GetOrdinal("ItemMin2"));
                    res.ItemNote = Reader["ItemNote"] as string;
                    res.ItemString = Reader["ItemString"] as string;
                    res.ItemType = Reader["ItemType"] as string;
                    res.ChRange = Reader.GetInt32(Reader.GetOrdinal("ChRange"));
                    res.prop1 = Reader["prop1"] as string;
                    res.prop2 = Reader["prop2"] as string;
                    res.prop3 = Reader["prop3"] as string;
                    res.prop4 = Reader["prop4"] as string;
                    res.prop5 = Reader["prop5"] as string;
                    res.prop6 = Reader["prop6"] as string;
                    res.prop7 = Reader["prop7"] as string;
                    res.prop8 = Reader["prop8"] as string;
                    res.prop9 = Reader["prop9"] as string;
                    res.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));

                    ret.Add(res);
                }
                Reader.Close();
            }
            finally
            {
                Reader?.Close();
            }

            return ret;

        }
        /// <summary>
        /// Loads every row, categories included, or, when isactive is not '\0', only the rows whose
        /// isActive equals it. Runs on cmd or on the shared command. Any exception is swallowed,
        /// and the rows read so far are returned.
        /// </summary>
        public static async Task<List<Items>> AllItem(char isactive = '\0', MySqlCommand cmd = null)
        {

            if (cmd == null) cmd = Classes.Database.MySQLClass.cmd1;
            List<Items> ret = new List<Items>();
            DbDataReader Reader = null;
            try
            {
                cmd.CommandText = @"SELECT * FROM items " +
                     (isactive == '\0' ? "" : " Where isActive = @isActive ") +
                     ";";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@isActive", isactive.ToString());

                Reader = await cmd.ExecuteReaderAsync();

                while (Reader.Read())
                {
                    Items res = new Items();
                    res.ItemId = Reader["ItemId"] as string;
                    res.Barcode = Reader["Barcode"] as string;
                    res.ExpDays = Reader.GetInt32(Reader.GetOrdinal("ExpDays"));
                    res.ItemCost = Reader.GetDouble(Reader.GetOrdinal("ItemCost"));
                    res.ItemUnit = Reader.GetValue<string>(Reader.GetOrdinal("ItemUnit"));
                    res.ItemDefStore = Reader.GetInt32(Reader.GetOrdinal("ItemDefStore"));
                    res.ItemParent = Reader["ItemParent"] as string;
                    res.ItemMax = Reader.GetInt32(Reader.GetOrdinal("ItemMax"));
                    res.ItemMin1 = Reader.GetInt32(Reader.GetOrdinal("ItemMin1"));
                    res.ItemMin2 = Reader.GetInt32(Reader.GetOrdinal("ItemMin2"));
                    res.ItemNote = Reader["ItemNote"] as string;
                    res.ItemString = Reader["ItemString"] as string;
                    res.ItemType = Reader["ItemType"] as string;
                    res.ChRange = Reader.GetInt32(Reader.GetOrdinal("ChRange"));
                    res.prop1 = Reader["prop1"] as string;
                    res.prop2 = Reader["prop2"] as string;
                    res.prop3 = Reader["prop3"] as string;
                    res.prop4 = Reader["prop4"] as string;
                    res.prop5 = Reader["prop5"] as string;
                    res.prop6 = Reader["prop6"] as string;
                    res.prop7 = Reader["prop7"] as string;
                    res.prop8 = Reader["prop8"] as string;
                    res.prop9 = Reader["prop9"] as string;
                    res.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));

                    ret.Add(res);
                }
                Reader.Close();
            }
            catch (Exception)
            {
                if (Reader != null) Reader.Close();
            }

            return ret;

        }
        /// <summary>
        /// eq is the comparison operator written into the SQL against 'c_cont', so "&lt;&gt;"
        /// selects items and "=" selects categories. incTree also admits the root row '0'. isactive
        /// '\0' skips the activity test. barcode is a raw SQL fragment appended before the
        /// semicolon. Exceptions are swallowed, and what was read is returned.
        /// </summary>
        public static List<Items> allItemsList(string eq = "<>" , bool incTree = false, char isactive = '\0',
            string barcode = "")
        {
            List<Items> ret = new List<Items>();

            MySqlDataReader Reader = null;
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "SELECT * FROM items Where ItemType " + eq + " 'c_cont' " +
                    (incTree ? "OR itemid = 0 " : " ") + (isactive == '\0' ? "" : " AND isActive = @isActive ") +
                    barcode + ";";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isactive.ToString());

                Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();

                while (Reader.Read())
                {
                    Items res = new Items();
                    res.ItemId = Reader["ItemId"] as string;
                    res.Barcode = Reader["Barcode"] as string;
                    res.ExpDays = Reader.GetInt32(Reader.GetOrdinal("ExpDays"));
                    res.ItemCost = Reader.GetDouble(Reader.GetOrdinal("ItemCost"));
                    res.ItemUnit = Reader.GetValue<string>(Reader.GetOrdinal("ItemUnit"));
                    res.ItemDefStore = Reader.GetInt32(Reader.GetOrdinal("ItemDefStore"));
                    res.ItemParent = Reader["ItemParent"] as string;
                    res.ItemMax = Reader.GetInt32(Reader.GetOrdinal("ItemMax"));
                    res.ItemMin1 = Reader.GetInt32(Reader.GetOrdinal("ItemMin1"));
                    res.ItemMin2 = Reader.GetInt32(Reader.GetOrdinal("ItemMin2"));
                    res.ItemNote = Reader["ItemNote"] as string;
                    res.ItemString = Reader["ItemString"] as string;
                    res.ItemType = Reader["ItemType"] as string;
                    res.ChRange = Reader.GetInt32(Reader.GetOrdinal("ChRange"));
                    res.prop1 = Reader["prop1"] as string;
                    res.prop2 = Reader["prop2"] as string;
                    res.prop3 = Reader["prop3"] as string;
                    res.prop4 = Reader["prop4"] as string;
                    res.prop5 = Reader["prop5"] as string;
                    res.prop6 = Reader["prop6"] as string;
                    res.prop7 = Reader["prop7"] as string;
                    res.prop8 = Reader["prop8"] as string;
                    res.prop9 = Reader["prop9"] as string;
                    res.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));


                    ret.Add(res);
                }
                Reader.Close();
            }
            catch (Exception)
            {
                if (Reader != null) Reader.Close();
            }

            return ret;

        }

        /// <summary>
        /// Returns each non-category item that some resources row names in resourceitem. DISTINCT
        /// keeps an item used by several resources to a single entry. Errors are swallowed.
        /// </summary>
        public static List<Items> allItemsDain()
        {
            List<Items> ret = new List<Items>();

            MySqlDataReader Reader = null;
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "SELECT DISTINCT items.* FROM items " +
                    "JOIN resources ON resourceitem = itemid Where ItemType <> 'c_cont';";
                      

                Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();

                while (Reader.Read())
                {
                    Items res = new Items();
                    res.ItemId = Reader["ItemId"] as string;
                    res.Barcode = Reader["Barcode"] as string;
                    res.ExpDays = Reader.GetInt32(Reader.GetOrdinal("ExpDays"));
                    res.ItemCost = Reader.GetDouble(Reader.GetOrdinal("ItemCost"));
                    res.ItemUnit = Reader.GetValue<string>(Reader.GetOrdinal("ItemUnit"));
                    res.ItemDefStore = Reader.GetInt32(Reader.GetOrdinal("ItemDefStore"));
                    res.ItemParent = Reader["ItemParent"] as string;
                    res.ItemMax = Reader.GetInt32(Reader.GetOrdinal("ItemMax"));
                    res.ItemMin1 = Reader.GetInt32(Reader.GetOrdinal("ItemMin1"));
                    res.ItemMin2 = Reader.GetInt32(Reader.GetOrdinal("ItemMin2"));
                    res.ItemNote = Reader["ItemNote"] as string;
                    res.ItemString = Reader["ItemString"] as string;
                    res.ItemType = Reader["ItemType"] as string;
                    res.ChRange = Reader.GetInt32(Reader.GetOrdinal("ChRange"));
                    res.prop1 = Reader["prop1"] as string;
                    res.prop2 = Reader["prop2"] as string;
                    res.prop3 = Reader["prop3"] as string;
                    res.prop4 = Reader["prop4"] as string;
                    res.prop5 = Reader["prop5"] as string;
                    res.prop6 = Reader["prop6"] as string;
                    res.prop7 = Reader["prop7"] as string;
                    res.prop8 = Reader["prop8"] as string;
                    res.prop9 = Reader["prop9"] as string;
                    res.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));

                    ret.Add(res);
                }
                Reader.Close();
            }
            catch (Exception)
            {
                if (Reader != null) Reader.Close();
            }

            return ret;

        }

        /// <summary>
        /// True when an item (itemId, or any item when it is empty) is counted by size and colour
        /// (a shoes type), so quantities are grouped by them.
        /// </summary>
        static bool ContainsSerial(string itemId, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@ItemId", itemId ?? "");
            cmd.CommandText = "SELECT COUNT(*) FROM items WHERE itemtype LIKE 'a_Shoes%' AND (@ItemId = '' OR itemid = @ItemId);";
            return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
        }

        /// <summary>
        /// True when the cost rows (costsdet) hold a row of an invoice line that no longer exists.
        /// </summary>
        public static bool ItemsCheckErrors(MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            // The LEFT JOIN on both invoice id and detid leaves d NULL exactly for cost rows with
            // no matching invoice line.
            cmd.CommandText = "SELECT COUNT(*) FROM costsdet AS c LEFT JOIN invoicesdet AS d ON d.theinvoiceid = c.theinvoiceid AND d.detid = c.detid WHERE d.theinvoiceid IS NULL;";
            return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
        }
    }
}
