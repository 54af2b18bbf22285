/*
 * Static queries for the Items class that all run through the shared command MySQLClass.cmd1: sold
 * quantities, sizes and cost taken from invoice lines, child and next-id checks in the item tree,
 * a bulk type update, a JSON export of the items table, and loaders that build Items objects. Each
 * method sets CommandText, and where it binds parameters it clears them first, so two calls must
 * never overlap on that command. Readers are closed in finally blocks so the next call can run.
 * Most methods swallow errors and return 0, false, "0" or an empty result. The date overload of
 * getItemCostBefore first finds the last invoice id up to that date, then asks for the cost as of
 * that invoice.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Linq;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;

using MySql.Data.MySqlClient;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;



namespace SelveLor.Classes
{
    public partial class Items : ICloneable
    {
        /// <summary>
        /// حساب كميات الصنف المباعة بين تاريخين محددين في مخزن محدد
        /// </summary>
        /// <param name="storeid">المخزن المطلوب</param>
        /// <param name="itemid">الصنف المطلوب</param>
        /// <param name="date1">التاريخ الأول</param>
        /// <param name="date2">التاريخ الثاني</param>
        /// <returns>الكمية المباعة</returns>
        public static double ItemsSoldBetween(long storeid, string itemid, DateTime date1, DateTime date2)
        {
            // Stays 0 when no sale lines match, when the sum is NULL, or when the query throws.
            double ToReturn = 0;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@itemid", itemid);
            // Sales are lines with a negative quantity, so ABS of the sum turns lines of -3 and -2
            // into 5. Invoices whose manualid is '***' are left out. The store id and both dates
            // go straight into the SQL text, with the dates formatted by
            // GlobalVars.DateTimeFormat, and BETWEEN includes both ends.
            MySQLClass.cmd1.CommandText = "SELECT ABS(SUM(det.quantity)) " +
                                          "FROM invoicesdet AS det " +
                                          "JOIN invoices AS inv ON det.theinvoiceid = inv.invoiceid " +
                                          "WHERE det.theitemid = @itemid " +
                                          "AND det.quantity < 0 " +
                                          " AND det.storeid = '" + storeid + "' " +
                                          "AND inv.manualid != '***' " +
                                          "AND (inv.invoicedate BETWEEN '" + date1.ToString(GlobalVars.DateTimeFormat) + "' AND '" + date2.ToString(GlobalVars.DateTimeFormat) + "') " +
                                          "GROUP BY det.theitemid;";
            MySqlDataReader r = null;
            try
            {
                r = MySQLClass.cmd1.ExecuteReader();
                // The filter and GROUP BY on one item give at most one row, so one Read is enough.
                if (r.Read() && !r.IsDBNull(0))
                    ToReturn = r.GetDouble(0);
            }
            catch { }
            finally
            {
                // Closing the reader is required before cmd1 can execute again, and clearing the
                // parameters stops @itemid from leaking into the next caller's query.
                if (r != null && !r.IsClosed)
                    r.Close();
                MySQLClass.cmd1.Parameters.Clear();
            }
            return ToReturn;
        }
        /// <summary>
        /// الحصول على قائمة القياسات المستخدمة في السطور الخاصة بصنف محدد
        /// </summary>
        /// <param name="itemid">رمز الصنف</param>
        /// <returns>مصفوفة بالقياسات</returns>
        public static string[] getSizes(string itemid)
        {
            List<string> ToReturn = new List<string>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@itemid", itemid);
            // LIKE with a trailing '%' matches every item id that starts with itemid, so lines for
            // child ids that share the prefix are counted too.
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT invoicesdet.tsize " +
                                          "FROM invoicesdet " +
                                          "WHERE theitemid LIKE CONCAT(@itemid, '%');";
            MySqlDataReader r = null;
            try
            {
                r = MySQLClass.cmd1.ExecuteReader();
                // Each tsize value can hold several sizes joined by commas, so they are split and
                // then de-duplicated across rows. NULL rows are skipped and reading goes on.
                while (r.Read())
                    if (!r.IsDBNull(0))
                        ToReturn.AddRange(r.GetValue<string>(0).Split(','));
                // Distinct runs first, so at most one empty string is left, and Remove, which
                // drops only the first match, clears it. Example: rows "S,M," and "M,L" give S, M,
                // "", M, L, which becomes S, M, L.
                ToReturn = ToReturn.Distinct().ToList();
                ToReturn.Remove("");
            }
            catch { }
            finally
            {
                if (r != null && !r.IsClosed)
                    r.Close();
                MySQLClass.cmd1.Parameters.Clear();
            }
            return ToReturn.ToArray();
        }


        /// <summary>
        /// True when at least one item row names itemid as its itemparent. A query error also
        /// yields false.
        /// </summary>
        public static bool hasChildren(string itemid)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@itemid", itemid);
            MySQLClass.cmd1.CommandText = "SELECT 1 FROM items WHERE itemparent = @itemid ;";

            MySqlDataReader r = null;
            try
            {
                r = MySQLClass.cmd1.ExecuteReader();
                // Returning inside try still runs the finally block, so the reader is closed and
                // the parameters are cleared.
                if (r.Read())
                    return true;
            }
            catch { }
            finally
            {
                if (r != null && !r.IsClosed)
                    r.Close();
                MySQLClass.cmd1.Parameters.Clear();
            }

            return false;
        }

        /// <summary>
        /// الحصول على رقم آخر فاتورة تمت قبل التاريخ المحدد
        /// </summary>
        /// <param name="date">التاريخ</param>
        /// <returns>الرقم التسلسلي للفاتورة</returns>
        public static string getLastInvoiceIDBefore(DateTime date)
        {
            // No parameters are bound here. Both sides go through DATE(), so every invoice on the
            // given day counts regardless of its time.
            MySQLClass.cmd1.CommandText = "SELECT MAX(invoiceid) FROM invoices WHERE DATE(invoicedate) <= DATE('" + date.ToString(GlobalVars.DateOnlyFormat) + "')";

            MySqlDataReader r = null;
            try
            {
                r = MySQLClass.cmd1.ExecuteReader();
                if (r.Read())
                    return r.GetValue<string>(0);
            }
            catch { }
            finally
            {
                if (r != null && !r.IsClosed)
                    r.Close();
            }

            // "0" is returned when no row can be read or the query throws.
            return "0";
        }

        /// <summary>
        /// الحصول على سعر الصنف قبل تاريخ محدد
        /// </summary>
        /// <param name="itemid">رقم الصنف</param>
        /// <param name="date">التاريخ</param>
        /// <returns>سعر الصنف</returns>
        public static double getItemCostBefore(string itemid, DateTime date)
        {
            // The cost is measured as of the last invoice on or before the given date.
            var invID = getLastInvoiceIDBefore(date);
            return getItemCostBefore(itemid, invID);
        }

        public static double getItemCostBefore(string itemid, string invoiceID)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@itemid", itemid);
            MySQLClass.cmd1.Parameters.AddWithValue("@invoiceid", invoiceID);
            // Weighted cost of the stock still on hand. For every purchase line (quantity > 0) of
            // the item, with an invoice id up to @invoiceid, s is the quantity already consumed by
            // costsdet rows tied to that line and invoice, and only the remainder is priced.
            // Example: 10 bought at 5 with 4 consumed, plus 6 at 8 with none consumed, gives q =
            // 12 and p = 78, so the cost is 6.5. When q is 0 or nothing matches, the division
            // gives NULL and IFNULL returns 0.
            MySQLClass.cmd1.CommandText = "SELECT IFNULL(p/q,0) FROM( SELECT SUM(quantity-s) AS q,SUM((quantity-s)*price) AS p FROM ( SELECT idet.quantity,idet.price,IFNULL((SELECT IFNULL(SUM(cdet.quantity),0) FROM costsdet AS cdet WHERE IFNULL(idet.theinvoiceid,0) = IFNULL(cdet.relatedinvoiceid,0) AND IFNULL(idet.detid,0) = IFNULL(cdet.relateddetid,0) AND IFNULL(cdet.theinvoiceid,0) <= @invoiceid AND cdet.theitemId = @itemid GROUP BY idet.detid,idet.theinvoiceid),0) AS s FROM invoicesdet AS idet WHERE IFNULL(idet.theinvoiceid,0) <= @invoiceid AND idet.quantity > 0 AND idet.theitemId = @itemid GROUP BY idet.detid,idet.theinvoiceid) AS Res1) AS Res2;";

            MySqlDataReader r = null;
            try
            {
                r = MySQLClass.cmd1.ExecuteReader();
                if (r.Read())
                    return r.GetDouble(0);
            }
            catch { }
            finally
            {
                if (r != null && !r.IsClosed)
                    r.Close();
                MySQLClass.cmd1.Parameters.Clear();
            }

            return 0;
        }

        /// <summary>
        /// Returns true when the parent's child id range is used up. Otherwise it returns false and
        /// sets ItemId to the next free child id. Another command can be passed to run inside a
        /// caller's own connection or transaction.
        /// </summary>
        public static bool IsFullTree(string ParentId, out string ItemId, MySqlCommand cmd1 = null)
        {
            ItemId = "";
            // A blank parent returns false with ItemId left empty.
            if (string.IsNullOrWhiteSpace(ParentId))
                return false;
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            var item = getNextIdOf(ParentId, cmd1);
            var zCount = item.Length;
            var zFormat = "";
            for (int i = 0; i < zCount; i++)
                zFormat += "0";
            // The zero format is as long as the id from getNextIdOf, so parsing and reformatting
            // keeps that width with leading zeros.
            var item2 = long.Parse(item).ToString(zFormat);
            var parentItem = retreiveItem(ParentId, cmd1);
            // The id minus its last ChRange digits must still equal the parent id. Example: parent
            // "12" with ChRange 2 and next id "1205" gives prefix "12", which is free. A next id
            // of "1300" gives "13", so the range is full.
            if (!item2.Substring(0, item2.Length - parentItem.ChRange).Equals(parentItem.ItemId))
                return true;
            ItemId = item2;
            return false;
        }

        public static void changeItemType(string itemid, string newType)
        {
            string AddtionalCols = "";
            // Only "a_withUnit" has a column mapping: it copies Quantity into col1 and price into
            // col3 on every invoice line of the item. Any other type returns before touching the
            // database.
            if (newType.Equals("a_withUnit"))
                AddtionalCols = " idet.col1 = idet.Quantity, idet.col3 = idet.price ";

            if (string.IsNullOrWhiteSpace(AddtionalCols))
                return;

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@itemid", itemid);
            MySQLClass.cmd1.CommandText = "UPDATE invoicesdet idet SET " + AddtionalCols + " WHERE idet.theitemid = @itemid";
            try
            {
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }
            MySQLClass.cmd1.Parameters.Clear();
            // Cached static values are reset after the update, even when the update threw.
            SelveLor.Itqan2024.Global24.StaticVars.ResetStaticVars();
        }

        #region GetItemsJson
        public static string GetItemsJSON()
        {
            // Each row is appended as an object followed by a comma. Numeric fields are written
            // unquoted from their raw column text, and text fields are quoted.
            MySQLClass.cmd1.CommandText = "SELECT * FROM items ORDER BY itemid;";
            MySqlDataReader r = null;
            string repString = "";
            try
            {
                r = MySQLClass.cmd1.ExecuteReader();
                while (r.Read())
                {
                    // Quotes and backslashes in the name and note are escaped so the JSON stays
                    // valid. ItemType is
                    // reduced to "1" for types starting with "c_cont" (a NULL type counts as one
                    // of these) and "2" for all others.
                    repString += "{\"ItemId\":\"" + (r["ItemId"] as string) + "\"," +
                        "\"ItemString\":\"" + JsonEscape(r["ItemString"] as string) + "\"," +
                        "\"Barcode\":\"" + (r["Barcode"] as string) + "\"," +
                        "\"ItemType\":\"" + ((r.IsDBNull(r.GetOrdinal("ItemType")) ? "c_cont" : r.GetValue<string>(r.GetOrdinal("ItemType"))).StartsWith("c_cont") ? "1" : "2") + "\"," +
                        "\"ItemCost\":" + (r.IsDBNull(r.GetOrdinal("ItemCost")) ? 0 : r.GetDouble(r.GetOrdinal("ItemCost"))) + "," +
                        "\"ItemUnit\":\"" + r.GetValue<string>(r.GetOrdinal("ItemUnit")) + "\"," +
                        "\"ItemParent\":\"" + (r["ItemParent"] as string) + "\"," +
                        "\"ItemDefStore\":" + r.GetValue<string>(r.GetOrdinal("ItemDefStore")) + "," +
                        "\"ItemMax\":" + r.GetValue<string>(r.GetOrdinal("ItemMax")) + "," +
                        "\"ItemMin1\":" + r.GetValue<string>(r.GetOrdinal("ItemMin1")) + "," +
                        "\"ItemMin2\":" + r.GetValue<string>(r.GetOrdinal("ItemMin2")) + "," +
                        "\"ExpDays\":" + r.GetValue<string>(r.GetOrdinal("ExpDays")) + "," +
                        "\"ItemNote\":\"" + JsonEscape(r["ItemNote"] as string) + "\"," +
                        "\"ChRange\":" + r.GetValue<string>(r.GetOrdinal("ChRange")) + "," +
                        "\"prop1\":\"" + (r["prop1"] as string) + "\"," +
                        "\"prop2\":\"" + (r["prop2"] as string) + "\"," +
                        "\"prop3\":\"" + (r["prop3"] as string) + "\"," +
                        "\"prop4\":\"" + (r["prop4"] as string) + "\"," +
                        "\"prop5\":\"" + (r["prop5"] as string) + "\"," +
                        "\"prop6\":\"" + (r["prop6"] as string) + "\"," +
                        "\"isActive\":\"" + r.GetValue<string>(r.GetOrdinal("isActive")) + "\"},";
                }
            }
            catch
            {
            }
            finally
            {
                if (r != null)
                    r.Close();
            }
            // With two rows, "{..},{..}," becomes {"Items":[{..},{..}]}, with the trailing comma
            // of the last row dropped and one comma added after the wrapper. An empty table or a
            // failed query returns "".
            if (!string.IsNullOrWhiteSpace(repString))
            {
                repString = repString.Trim();
                repString = repString.Substring(0, repString.Length - 1);
                repString = "{\"Items\":[" + repString + "]},";
            }
            return repString;
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, so the backslash added before a quote
        /// is not doubled again: a"b becomes a\"b. Null stays null, and concatenation writes it as
        /// empty text.
        /// </summary>
        private static string JsonEscape(string s)
        {
            return s == null ? null : s.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        #endregion

        /// <summary>
        /// The LEFT JOIN with ISNULL keeps items whose itemparent matches no existing item, such as
        /// top-level items, and skips item '0'. ExecuteReader sits outside the try, so its errors
        /// reach the caller, unlike the catch-all methods above.
        /// </summary>
        internal static List<Items> allItemsNoParent()
        {
            List<Items> lis = new List<Items>();
            MySQLClass.cmd1.CommandText = @"SELECT DISTINCT itchild.*
                    FROM items AS itchild LEFT JOIN items AS itparent
                    ON itchild.itemparent = itparent.`itemid` 
                    WHERE ISNULL(itparent.itemid)  AND itchild.`itemid` != '0';";
            // The finally block closes the reader even when an error occurs while reading, so
            // later calls on the same command still work.
            MySqlDataReader r = MySQLClass.cmd1.ExecuteReader();
            try
            {
            while (r.Read())
            {
                // Columns read with GetInt32, GetDouble or GetChar must not be NULL, or the read
                // throws and the exception leaves the method after the reader is closed.
                Items t1 = new Items();
                t1.ItemId = r["ItemId"] as string;
                t1.Barcode = r["Barcode"] as string;
                t1.ExpDays = r.GetInt32(r.GetOrdinal("ExpDays"));
                t1.ItemCost = r.GetDouble(r.GetOrdinal("ItemCost"));
                t1.ItemUnit = r.GetValue<string>(r.GetOrdinal("ItemUnit"));
                t1.ItemDefStore = r.GetInt32(r.GetOrdinal("ItemDefStore"));
                t1.ItemParent = r["ItemParent"] as string;
                t1.ItemMax = r.GetInt32(r.GetOrdinal("ItemMax"));
                t1.ItemMin1 = r.GetInt32(r.GetOrdinal("ItemMin1"));
                t1.ItemMin2 = r.GetInt32(r.GetOrdinal("ItemMin2"));
                t1.ItemNote = r["ItemNote"] as string;
                t1.ItemString = r["ItemString"] as string;
                t1.ItemType = r["ItemType"] as string;
                t1.ChRange = r.GetInt32(r.GetOrdinal("ChRange"));
                t1.prop1 = r["prop1"] as string;
                t1.prop2 = r["prop2"] as string;
                t1.prop3 = r["prop3"] as string;
                t1.prop4 = r["prop4"] as string;
                t1.prop5 = r["prop5"] as string;
                t1.prop6 = r["prop6"] as string;
                t1.prop7 = r["prop7"] as string;
                t1.prop8 = r["prop8"] as string;
                t1.prop9 = r["prop9"] as string;
                t1.isActive = r.GetChar(r.GetOrdinal("isActive"));
                lis.Add(t1);
            }
            }
            finally
            {
                r.Close();
            }
            return lis;
        }
        /// <summary>
        /// Matches ItemType exactly 'c_cont', whereas GetItemsJSON treats any type starting with
        /// "c_cont" as a category. Errors propagate to the caller.
        /// </summary>
        public static List<Items> allCats()
        {
            List<Items> lis = new List<Items>();
            MySQLClass.cmd1.CommandText = "SELECT * FROM items Where ItemType = 'c_cont'  order by itemid;";

            // Like allItemsNoParent, the reader is closed even if an exception occurs during the
            // loop.
            MySqlDataReader r = MySQLClass.cmd1.ExecuteReader();
            try
            {
            while (r.Read())
            {
                Items t1 = new Items();
                t1.ItemId = r["ItemId"] as string;
                t1.Barcode = r["Barcode"] as string;
                t1.ExpDays = r.GetInt32(r.GetOrdinal("ExpDays"));
                t1.ItemCost = r.GetDouble(r.GetOrdinal("ItemCost"));
                t1.ItemUnit = r.GetValue<string>(r.GetOrdinal("ItemUnit"));
                t1.ItemDefStore = r.GetInt32(r.GetOrdinal("ItemDefStore"));
                t1.ItemParent = r["ItemParent"] as string;
                t1.ItemMax = r.GetInt32(r.GetOrdinal("ItemMax"));
                t1.ItemMin1 = r.GetInt32(r.GetOrdinal("ItemMin1"));
                t1.ItemMin2 = r.GetInt32(r.GetOrdinal("ItemMin2"));
                t1.ItemNote = r["ItemNote"] as string;
                t1.ItemString = r["ItemString"] as string;
                t1.ItemType = r["ItemType"] as string;
                t1.ChRange = r.GetInt32(r.GetOrdinal("ChRange"));
                t1.prop1 = r["prop1"] as string;
                t1.prop2 = r["prop2"] as string;
                t1.prop3 = r["prop3"] as string;
                t1.prop4 = r["prop4"] as string;
                t1.prop5 = r["prop5"] as string;
                t1.prop6 = r["prop6"] as string;
                t1.prop7 = r["prop7"] as string;
                t1.prop8 = r["prop8"] as string;
                t1.prop9 = r["prop9"] as string;
                t1.isActive = r.GetChar(r.GetOrdinal("isActive"));
                lis.Add(t1);
            }
            }
            finally
            {
                r.Close();
            }
            return lis;
        }

        /// <summary>
        /// The column captions are built once, when the type is initialized, from
        /// GlobalVars.langTable, so a language change made later is not reflected in these aliases.
        /// </summary>
        private static readonly string selectStr_ItemsEarnings =
                        @" SELECT InvoiceId AS 'رقم الفاتورة'," +
                        "InvoiceType as '" + GlobalVars.langTable["InvoiceType"] + "', " +
                        "AccountString AS '" + GlobalVars.langTable["AccountName"] + "', " +
                        "ProjectString AS '" + GlobalVars.langTable["Project"] + "', " +
                        "ItemString AS 'اسم الصنف', " +
                        "Quantity AS 'الكمية ', " +
                        "Price AS 'سعر الوحدة ', " +
                        "Cost AS 'تكلفة الوحدة ', " +
                        "DATE_FORMAT(InvoiceDate,'%Y-%m-%d') AS '" + GlobalVars.langTable["InvoiceDate"] + "' ";


        /// <summary>
        /// A single shared client whose requests time out after three seconds.
        /// </summary>
        private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };

    }
}
