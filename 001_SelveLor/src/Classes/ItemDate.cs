/*
 * Keeps per-item, per-date stock counts in the itemdate table: INum is the quantity recorded for
 * an item on a date and UsedINum the part already used, so INum − UsedINum is what remains.
 * Instance methods write one row, found by ItemId plus IDate, through a shared MySQL command.
 * Static methods read remaining quantities, build date lists and grids for pickers, compare stored
 * counts with invoice lines in invoicesdet, and rebuild both counts from those lines. Values are
 * spliced into SQL as escaped string literals, and most database errors are swallowed into false,
 * null, 0, "" or an empty list.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using static SelveLor.Welcome.Globals.GlobalVars;
using static SelveLor.Classes.Database.MySQLClass;

namespace SelveLor.Classes
{
    [Serializable]
    public class ItemDate
    {
        /// <summary>
        /// Quantity recorded for this item on IDate; Repair rebuilds it as the sum of positive
        /// invoice quantities on that day.
        /// </summary>
        public double INum { get; set; }
        /// <summary>
        /// Together with ItemId, the key that Update and Delete match on; it is written through
        /// DateOnlyFormat.
        /// </summary>
        public DateTime IDate { get; set; }
        public string ItemId { get; set; }
        /// <summary>
        /// Quantity already used; Repair rebuilds it as the absolute sum of negative invoice
        /// quantities on that day.
        /// </summary>
        public double UsedINum { get; set; }

        public ItemDate()
        {
            INum = 0;
            // A new object saved without setting IDate uses the moment it was created.
            IDate = DateTime.Now;
            ItemId = "";
            UsedINum = 0;
        }

        /// <summary>
        /// Null becomes an empty literal; other text goes through MySqlHelper.EscapeString so it
        /// can sit inside the single quotes of the built SQL.
        /// </summary>
        private static string Esc(string value)
        {
            return value == null ? "" : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }


        public bool Insert()
        {
            try
            {
                // VALUES is positional, so the order INum, IDate, ItemId, UsedINum must match the
                // table's column order; retreiveItemDate reads the same ordinals 0 to 3.
                cmd1.CommandText = "INSERT INTO itemdate VALUES ('" + INum.ToString() + "','" + IDate.ToString(DateOnlyFormat) + "','" + Esc(ItemId) + "','" + UsedINum.ToString() + "');";
                cmd1.ExecuteNonQuery();
                // The query is logged only after it has run without throwing.
                if (Vars.SaveQueries) Functions.SaveLogQueries(cmd1.CommandText);
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException) { }
            // Reached only on MySqlException; any other exception goes up to the caller.
            return false;
        }


        public bool Update()
        {
            try
            {
                // Only the two counts change. The row is found by IDate plus ItemId, so changing
                // either on the object targets a different row instead of moving this one; no
                // matching row is not an error and still returns true.
                cmd1.CommandText = "UPDATE itemdate SET " +
                    " INum = '" + INum.ToString() + "', " +
                    " UsedINum = '" + UsedINum.ToString() + "' " +
                    "WHERE IDate = '" + IDate.ToString(DateOnlyFormat) + "' " +
                    " AND ItemId ='" + Esc(ItemId) +
                    "';";
                cmd1.ExecuteNonQuery();
                if (Vars.SaveQueries) Functions.SaveLogQueries(cmd1.CommandText);
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException) { }
            return false;
        }


        /// <summary>
        /// The optional command lets a caller use its own connection or transaction; null falls
        /// back to the shared command. Unlike Insert and Update, nothing is logged.
        /// </summary>
        public bool Replace(MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;

            try
            {
                // REPLACE removes any row that collides on a unique key before inserting, so it
                // acts as an upsert for this item and date when the table is keyed on them.
                cmd1.CommandText = "REPLACE INTO itemdate VALUES ('" + INum.ToString() + "','" + IDate.ToString(DateOnlyFormat) + "','" + Esc(ItemId) + "','" + UsedINum.ToString() + "');";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException) { }
            return false;
        }


        public bool Delete()
        {
            try
            {
                cmd1.CommandText = "DELETE FROM itemdate WHERE IDate = '" + IDate.ToString(DateOnlyFormat) + "' AND ItemId = '" + Esc(ItemId) + "';";
                cmd1.ExecuteNonQuery();
                if (Vars.SaveQueries) Functions.SaveLogQueries(cmd1.CommandText);
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException) { }
            return false;
        }


        /// <summary>
        /// Returns the remaining quantity of one item on a date, or 0 when no row matches: SUM then
        /// yields NULL, GetDouble throws, and the catch leaves remaining at 0.
        /// </summary>
        public static double getInvItemDetUsed(string ItemId, string idate, MySql.Data.MySqlClient.MySqlCommand cmd = null)
        {
            if (cmd == null) cmd = MySQLClass.cmd1;
            // DATE() on both sides matches the whole day whatever the time part. Example: two rows
            // for the item that day, 10 − 4 and 5 − 5, sum to 6.
            cmd.CommandText = "SELECT Sum(inum - usedinum) FROM itemdate WHERE itemid = '" + Esc(ItemId) + "' AND DATE(idate) = DATE('" + Esc(idate) + "');";
            MySql.Data.MySqlClient.MySqlDataReader Rdr = cmd.ExecuteReader();
            double remaining = 0;
            try
            {
                if (Rdr.Read())
                {
                    remaining = Rdr.GetDouble(0);
                }
            }
            catch (Exception) { }
            finally
            {
                if (Rdr != null) Rdr.Close();
            }
            return remaining;
        }


        public static ItemDate retreiveItemDate(string itemid, string date, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;

            // Unlike getInvItemDetUsed, idate is compared directly, not through DATE().
            cmd1.CommandText = "SELECT * FROM itemdate WHERE idate = '" + Esc(date) + "' AND ItemId = '" + Esc(itemid) + "' LIMIT 1;";
            MySql.Data.MySqlClient.MySqlDataReader rdr = cmd1.ExecuteReader();

            // Stays null when no row matches or when reading a column throws, so callers must
            // check for null.
            ItemDate itemdate = null;
            try
            {
                if (rdr.Read())
                {
                    itemdate = new ItemDate();
                    itemdate.INum = rdr.GetDouble(0);
                    itemdate.IDate = rdr.GetDateTime(1);
                    itemdate.ItemId = rdr.GetValue<string>(2);
                    itemdate.UsedINum = rdr.GetDouble(3);
                }
            }
            catch (Exception) { }
            finally
            {
                if (rdr != null) rdr.Close();
            }
            return itemdate;
        }


        public static string GetItemDateAsListString(string itemId, string idate)
        {
            string s = "";

            // Returns the stored date as yyyy-MM-dd when the item has a row on that day, otherwise
            // an empty string, so it works as an existence check that also gives the date in one
            // fixed form.
            cmd1.CommandText = "SELECT DATE_FORMAT(idate, '%Y-%m-%d') FROM itemdate WHERE ItemId ='" + Esc(itemId) + "' AND DATE(idate) = DATE('" + Esc(idate) + "');";
            MySql.Data.MySqlClient.MySqlDataReader mdr = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (mdr.Read())
                {
                    s = mdr.GetValue<string>(0);
                }
            }
            catch (Exception) { }
            finally
            {
                mdr.Close();
            }

            return s;

        }


        public static List<string> CheckSaledItems(string invoiceid, MySql.Data.MySqlClient.MySqlCommand cmd = null)
        {
            if (cmd == null) cmd = MySQLClass.cmd1;
            List<string> list = new List<string>();

            // Invoice lines and item dates are paired only by day (spcol7 against idate), not by
            // item, and only rows with some usage count. GROUP BY spcol7 gives one entry per
            // invoice date; only the formatted item date in the second column goes into the list.
            cmd.CommandText = "SELECT invoicesdet.detid,DATE_FORMAT(itemdate.idate, '%Y-%m-%d') " +
                    " FROM invoicesdet JOIN itemdate ON DATE(spcol7) = DATE(idate) " +
                    " WHERE theinvoiceid = '" + Esc(invoiceid) + "' " +
                    " AND usedinum != 0 " +
                    " GROUP BY spcol7 ;";
            MySql.Data.MySqlClient.MySqlDataReader mdr = cmd.ExecuteReader();
            try
            {
                while (mdr.Read()) list.Add(mdr.GetValue<string>(1));
            }
            catch (Exception) { }
            finally
            {
                mdr.Close();
            }

            return list;
        }


        public static DataTable GetAvailableItemDate(string ItemId, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;

            // ID is the display text, the date followed by the remaining quantity to one decimal,
            // and Val the bare date; for example inum 12 and usedinum 4.5 show "<date>   (7.5)".
            // Exhausted dates are left out, and only the ten earliest are returned.
            cmd1.CommandText = "SELECT CONCAT(DATE_FORMAT(its.idate, '%Y-%m-%d'),'   (',ROUND(its.inum-its.usedinum,1),')') AS 'ID', " +
                " CONCAT(DATE_FORMAT(its.idate, '%Y-%m-%d')) AS 'Val' " +
                " FROM itemdate AS its " +
                " WHERE its.ItemId = '" + Esc(ItemId) + "' AND (its.inum-its.usedinum) != 0 " +
                " Order By its.idate LIMIT 10;";
            DataTable DT = new DataTable();
            MySql.Data.MySqlClient.MySqlDataAdapter Sda = new MySql.Data.MySqlClient.MySqlDataAdapter(cmd1);
            Sda.Fill(DT);
            return DT;
        }

        public static List<string> GetItemDateList(string ItemId, bool all = false, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            List<string> itemsDate = new List<string>();
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            // The fixed label is added first, so when all is true index 0 is never a real date.
            if(all) itemsDate.Add("جميع التواريخ");

            // Both counts must be non-zero, so only dates that have received and used some
            // quantity are listed.
            cmd1.CommandText = "SELECT DATE_FORMAT(its.idate, '%Y-%m-%d') AS 'ID' " +
                " FROM itemdate AS its " +
                " WHERE its.ItemId = '" + Esc(ItemId) + "' AND inum != 0 AND usedinum != 0 " +
                " Order By its.idate ;";

            MySql.Data.MySqlClient.MySqlDataReader mdr = null;
            try
            {
                // ExecuteReader sits inside the try, so a query error yields just the label or an
                // empty list instead of throwing.
                mdr = cmd1.ExecuteReader();
                while (mdr.Read()) itemsDate.Add(mdr.GetValue<string>(0));
            }
            catch { }
            finally { mdr?.Close(); }

            return itemsDate;
        }

        public static DataTable GetAvailableItemDate(string ItemId, string InvoiceId, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;

            // Empty or "0" means there is no saved invoice, so plain remaining quantities are
            // enough. InvoiceId must not be null, because Equals is called on it.
            if (InvoiceId.Equals("") || InvoiceId.Equals("0")) return (GetAvailableItemDate(ItemId, cmd1));
            // The invoice's own quantity on each date is added back, so its earlier allocation
            // counts as available while it is edited. Example: inum 10, usedinum 10 and this
            // invoice holding −3 on that date give vv = 0 + 3 = 3, so the date still appears;
            // HAVING on vv drops rows that stay at zero.
            cmd1.CommandText = "SELECT CONCAT(DATE_FORMAT(its.idate, '%Y-%m-%d'), '   (', ROUND(its.inum - its.usedinum + IFNULL(ABS(SUM(inv.quantity)), 0),1),') ') AS 'ID', " + Environment.NewLine +
                               " CONCAT(DATE_FORMAT(its.idate, '%Y-%m-%d')) AS 'Val',ROUND(its.inum - its.usedinum + IFNULL(ABS(SUM(inv.quantity)), 0),1) AS 'vv'  " + Environment.NewLine +
                               " FROM itemdate AS its " + Environment.NewLine +
                               " LEFT Join invoicesdet as inv On inv.spcol7 = its.idate AND inv.theinvoiceid = '" + Esc(InvoiceId) + "' AND its.ItemId = inv.theitemid " + Environment.NewLine +
                               " WHERE its.ItemId = '" + Esc(ItemId) + "'" + Environment.NewLine +
                               " Group BY its.idate " + Environment.NewLine +
                               " Having vv != 0" + Environment.NewLine +
                               " Order By its.idate LIMIT 10;";
            DataTable DT = new DataTable();
            MySql.Data.MySqlClient.MySqlDataAdapter Sda = new MySql.Data.MySqlClient.MySqlDataAdapter(cmd1);
            Sda.Fill(DT);
            return DT;
        }

        public static DataTable GetStoreItemsDate(string ItemId, DateTime date, bool showSold = false)
        {
            // ItemId is a prefix match, so an empty id lists every item. Only items of type
            // a_storeDate and dates up to and including date are included, sorted by item name and
            // then date; fully used rows appear only when showSold is true.
            cmd1.CommandText =
                "SELECT itemstring AS 'اسم الصنف', " +
                " DATE_FORMAT(its.idate,'%Y-%m-%d') AS 'تاريخ الانتهاء', " +
                " ROUND(its.inum,2) AS 'العدد الكلي', ROUND(its.usedinum,2) AS 'العدد المباع', ROUND(its.inum-its.usedinum,2) AS 'العدد المتبقي'" +
                " FROM itemdate AS its " +
                 "JOIN items AS i ON i.itemid = its.itemid" +
                " WHERE its.ItemId like '" + Esc(ItemId) + "%' AND i.itemtype = 'a_storeDate'" + (showSold ? "" : " AND (its.inum-its.usedinum) != 0 ") +
                " AND its.idate<= '" + date.ToString(DateOnlyFormat) + "'  Order By i.itemstring, its.idate;";
            DataTable DT = new DataTable();
            MySql.Data.MySqlClient.MySqlDataAdapter Sda = new MySql.Data.MySqlClient.MySqlDataAdapter(cmd1);
            Sda.Fill(DT);
            return DT;
        }

        /// <summary>
        /// Returns one message per item and date whose stored remaining quantity differs from the
        /// summed invoice quantity, or an empty string when all agree or the query fails.
        /// </summary>
        internal static async Task<string> CheckItemDate(List<Tuple<string, string>> idsitemdate, MySql.Data.MySqlClient.MySqlCommand cmd24)
        {
            // idsitemdate item1=ItemId ,item2=ItemDate
            if (cmd24 == null) cmd24 = cmd1;

            System.Data.Common.DbDataReader reader = null;

            try
            {
                string itemids = "";
                string idates = "";
                // Ids and dates go into two separate IN lists, so every listed item is checked
                // against every listed date, not only the given pairs. An empty list produces IN
                // (), which MySQL rejects, and the catch then returns an empty string.
                itemids = string.Join(",", idsitemdate.ConvertAll(it => "'" + Esc(it.Item1) + "'"));
                idates = string.Join(",", idsitemdate.ConvertAll(it => "'" + Esc(it.Item2) + "'"));

                // RIGHT JOIN keeps invoice lines that have no itemdate row, but their NULL counts
                // make vv NULL, which HAVING drops. Example: inum 10, usedinum 4 and lines summing
                // to 6 give vv = 0 and no message.
                cmd24.CommandText = "SELECT its.ItemId,inv.spcol7,(inum - usedinum) - SUM(inv.quantity) AS vv " + Environment.NewLine +
                    "FROM itemdate AS its " + Environment.NewLine +
                    "RIGHT JOIN invoicesdet AS inv ON inv.spcol7 = its.idate AND its.ItemId = inv.theitemid " + Environment.NewLine +
                    "WHERE inv.theItemId IN (" + itemids + ") AND inv.spcol7 in (" + idates + ")" + Environment.NewLine +
                    "GROUP BY inv.theItemId,inv.spcol7" + Environment.NewLine +
                    "HAVING vv != 0";
                reader = await cmd24.ExecuteReaderAsync();
                string msg = "";
                while (await reader.ReadAsync())
                    msg += "خطأ في كمية الصنف (" + reader.GetValue<string>(0) + ") لتاريخ (" + reader.GetValue<string>(1) + ")";
                return msg;
            }
            catch { }
            finally
            {
                reader?.Close();
            }

            return "";
        }

        /// <summary>
        /// Rebuilds usedinum and inum of itemdate rows from invoicesdet lines for the same item and
        /// day, and updates only rows whose stored value differs.
        /// </summary>
        internal static void Repair(MySql.Data.MySqlClient.MySqlCommand cmd1)
        {
            try
            {
                // First pass: usedinum becomes the absolute sum of negative quantities. Lines of
                // −2 and −3 on the item's day make it 5, no lines make it 0 through IFNULL, and
                // lines with a null or empty spcol7 are ignored.
                cmd1.CommandText = @"
                    UPDATE itemdate AS id
                    JOIN (
                        SELECT its.ItemId,
                                its.idate,
                                its.usedinum,
                                IFNULL(ABS(SUM(inv.quantity)), 0) AS qnt
                        FROM itemdate AS its
                        LEFT JOIN invoicesdet AS inv
                            ON its.ItemId = inv.theitemid
                            AND inv.quantity < 0
                            AND inv.spcol7 IS NOT NULL
                            AND inv.spcol7 <> ''
                            AND its.idate IS NOT NULL
                            AND DATE(inv.spcol7) = DATE(its.idate)
                        GROUP BY its.ItemId, DATE(its.idate)
                        HAVING usedinum != qnt
                        ORDER BY its.ItemId, its.idate
                        ) AS rs
                            ON id.ItemId = rs.ItemId
                            AND id.idate = rs.idate
                        SET id.usedinum = rs.qnt;
                    ";
                cmd1.ExecuteNonQuery();

                // Second pass: inum becomes the sum of positive quantities in the same way. Both
                // statements share one try, so if the first fails the second is skipped and
                // nothing is reported.
                cmd1.CommandText = @"
                     UPDATE itemdate AS id JOIN ( 
 
                     SELECT its.ItemId,its.idate,its.inum,IFNULL(SUM(inv.`quantity`),0) qnt 
                     FROM itemdate AS its LEFT JOIN invoicesdet AS inv
                            ON its.ItemId = inv.theitemid
                            AND inv.quantity > 0 
                            AND inv.spcol7 IS NOT NULL
                            AND inv.spcol7 <> ''
                            AND its.idate IS NOT NULL
                            AND DATE(inv.spcol7) = DATE(its.idate)
        
                     GROUP BY its.ItemId,DATE(its.idate) 
                     HAVING inum != qnt 
                     ORDER BY itemid,idate
 
                     ) AS rs 
                     ON id.ItemId = rs.ItemId  AND id.idate = rs.idate  
                     SET id.inum = rs.qnt 
                    ";
                cmd1.ExecuteNonQuery();
            }
            catch { }
        }
    }
}
