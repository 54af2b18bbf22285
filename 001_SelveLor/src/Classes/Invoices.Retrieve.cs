/*
 * Loads invoice rows from MySQL into Invoices objects and answers small lookups about invoices: a
 * same-day duplicate match, invoices by account or resource, counts, totals, the next id, and a
 * few bulk updates. Each method sets CommandText and parameters on a shared command
 * (MySQLClass.cmd1 or cmd3) or on one the caller passes in, runs it, and closes the reader before
 * returning. The loaders copy the same fixed column set into an instance and close the header
 * reader. They then fetch detail rows on the same command, because a MySQL connection can hold
 * only one open reader at a time. Several methods return delimited strings built from GlobalVars
 * separators or from quoted comma lists instead of objects.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
namespace SelveLor.Classes
{

    public partial class Invoices: ICloneable
    {
        /// <summary>
        /// Looks for an invoice dated today, by the server clock, whose type, account and total
        /// equal the search invoice's. At least one of its detail rows must match the item, price
        /// and quantity of any one search detail. Returns the first such invoice with its details
        /// loaded, or null when nothing matches.
        /// </summary>
        public static Invoices retreiveInvoiceBySearch(Invoices InvoiceSrch, 
            MySqlCommand cmd1 = null, string TableName = "invoices", string TableName1 = "invoicesdet",long logid = 0)
        {
            // With no command given, the shared cmd1 is used, and the Clear below drops any
            // parameters a caller had set on it.
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            Invoices res = null;
            string item_search = "" ;
            cmd1.Parameters.Clear();
            // Each search detail adds one parenthesised group, with index-suffixed parameter names
            // so the names never collide. Two details give "(... ?srchItem0 ...) OR (...
            // ?srchItem1 ...) OR ".
            for (int i = 0 ; i < InvoiceSrch.InvoiceDetailList.Count ; i++)
            {
                item_search += $" (idet.theItemId = ?srchItem{i} " +
                $" AND idet.Price = ?srchPrice{i} " +
                $" AND idet.Quantity = ?srchQty{i}) OR ";
                // Values are bound as interpolated text, so the number format follows the current
                // culture.
                cmd1.Parameters.AddWithValue($"?srchItem{i}", $"{InvoiceSrch.InvoiceDetailList[i].theItemId}");
                cmd1.Parameters.AddWithValue($"?srchPrice{i}", $"{InvoiceSrch.InvoiceDetailList[i].Price}");
                cmd1.Parameters.AddWithValue($"?srchQty{i}", $"{InvoiceSrch.InvoiceDetailList[i].Quantity}");
            }
            // Removes the final "OR " (three characters), leaving the last group followed by a
            // single space.
            if (item_search != "")
                item_search = item_search.Substring(0, item_search.Length - 3);
            // Table names are concatenated into the SQL and only the values are parameters.
            // DISTINCT together with LIMIT 1 returns one header even when several detail rows
            // match.
            cmd1.CommandText = " SELECT DISTINCT i.*  FROM " + TableName + " AS i JOIN " +
                TableName1 + " AS idet ON i.InvoiceId = idet.theInvoiceId  WHERE i.invoiceType = ?srchType " +
                " AND i.theAccountId = ?srchAcc " +
                " AND i.totvalue = ?srchTot "+
                " AND DATE(i.InvoiceDate) = DATE(NOW()) " +
                " AND (" + item_search + ")  LIMIT 1;";
            cmd1.Parameters.AddWithValue("?srchType", InvoiceSrch.invoiceType);
            cmd1.Parameters.AddWithValue("?srchAcc", InvoiceSrch.theAccountId);
            cmd1.Parameters.AddWithValue("?srchTot", $"{InvoiceSrch.totValue}");
         
            using (MySqlDataReader re = cmd1.ExecuteReader())
            {
                // Only the first row is read.
                if (re.Read())
                {
                    res = new Invoices();
                    res.InvoiceId = re.GetInt64(re.GetOrdinal("InvoiceId"));
                    res.InvoiceDate = re.GetDateTime(re.GetOrdinal("InvoiceDate"));
                    res.InvoiceNote = re["InvoiceNote"] as string;
                    res.invoiceType = (re["invoiceType"] as string);
                    res.theAccountId = re["theAccountId"] as string;
                    res.GetDate = re.GetDateTime(re.GetOrdinal("GetDate"));
                    res.ManualId = re["ManualId"] as string;
                    res.MaintenanceId = re.GetInt32(re.GetOrdinal("MaintenanceId"));
                    res.ResourceId = re.GetInt32(re.GetOrdinal("ResourceId"));
                    res.totValue = re.GetDouble(re.GetOrdinal("totValue"));
                    res.TaxId = re.GetInt32(re.GetOrdinal("TaxId"));
                    res.DiscountValue = re["DiscountValue"] as string;
                    res.DiscountId = re.GetInt32(re.GetOrdinal("DiscountId"));
                    res.theProjectId = re.GetInt64(re.GetOrdinal("theProjectId"));
                    res.ImagesCount = re.GetInt32(re.GetOrdinal("ImagesCount"));
                    // The reader must be closed before the detail load reuses cmd1 on the same
                    // connection.
                    re.Close();
                    // The details come from TableName1, with logid passed through to the detail
                    // loader.
                    res.InvoiceDetailList=  res.retreiveInvoiceDetList(cmd1, TableName1,logid);
                }
            }

            return res;
        }
        /// <summary>
        /// Returns every Sell invoice of the account that has a detail line with a negative
        /// quantity for one of the given items. Each invoice comes back with its details loaded,
        /// and the list is empty when nothing matches.
        /// </summary>
        public static List<Invoices> InvoicesByAccId(string AccId,string ItemId)
        {
            List<Invoices> retInv = new List<Invoices>();
            Invoices res = null;
         
            MySQLClass.cmd1.Parameters.Clear();
            // ItemId is a comma list whose entries may be wrapped in single quotes. For example,
            // "'12', '15'" becomes ["12","15"] and then the placeholder list "?itemId0,?itemId1",
            // so each id is bound as its own parameter.
            string[] itemIds = ItemId.Split(',').Select(s => s.Trim().Trim('\'')).ToArray();
            string itemParams = "";
            for (int i = 0; i < itemIds.Length; i++)
            {
                itemParams += (i > 0 ? "," : "") + $"?itemId{i}";
                MySQLClass.cmd1.Parameters.AddWithValue($"?itemId{i}", itemIds[i]);
            }
            MySQLClass.cmd1.CommandText = 
                "SELECT DISTINCT i.*  FROM invoices AS i JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid  WHERE i.invoicetype = 'Sell' AND idet.theitemid IN ("+itemParams+") AND i.theAccountid = ?AccId AND idet.quantity < 0;";
            MySQLClass.cmd1.Parameters.AddWithValue("?AccId", AccId);
            using (MySqlDataReader re = MySQLClass.cmd1.ExecuteReader())
            {
                // All headers are collected first, because their details cannot be queried while
                // this reader is open.
                while (re.Read())
                {
                    res = new Invoices();
                    res.InvoiceId = re.GetInt64(re.GetOrdinal("InvoiceId"));
                    res.InvoiceDate = re.GetDateTime(re.GetOrdinal("InvoiceDate"));
                    res.InvoiceNote = re["InvoiceNote"] as string;
                    res.invoiceType = (re["invoiceType"] as string);
                    res.theAccountId = re["theAccountId"] as string;
                    res.GetDate = re.GetDateTime(re.GetOrdinal("GetDate"));
                    res.ManualId = re["ManualId"] as string;
                    res.MaintenanceId = re.GetInt32(re.GetOrdinal("MaintenanceId"));
                    res.ResourceId = re.GetInt32(re.GetOrdinal("ResourceId"));
                    res.totValue = re.GetDouble(re.GetOrdinal("totValue"));
                    res.TaxId = re.GetInt32(re.GetOrdinal("TaxId"));
                    res.DiscountValue = re["DiscountValue"] as string;
                    res.DiscountId = re.GetInt32(re.GetOrdinal("DiscountId"));
                    res.theProjectId = re.GetInt64(re.GetOrdinal("theProjectId"));
                    res.ImagesCount = re.GetInt32(re.GetOrdinal("ImagesCount"));
                    retInv.Add(res);
                }
                re.Close();
                // Runs one extra query per invoice on cmd1, which is why the reader was closed
                // just above.
                foreach (var item in retInv)
                    item.InvoiceDetailList = item.retreiveInvoiceDetList(MySQLClass.cmd1, "InvoicesDet");
            }
           

            return retInv;
        }
        /// <summary>
        /// Fills the fields of res from the invoice with the given id and then its details from
        /// TableName1. When no row exists, nothing is assigned.
        /// </summary>
        public static void retreiveInvoice(Invoices res, long ID, MySqlCommand cmd1, string TableName = "invoices", string TableName1 = "invoicesdet")
        {
            cmd1.CommandText = "SELECT * FROM " + TableName + " WHERE InvoiceId = ?ID LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            MySqlDataReader re = cmd1.ExecuteReader();
            if (re.Read())
            {
                if (res == null) res = new Invoices();
                res.InvoiceId = re.GetInt64(re.GetOrdinal("InvoiceId"));
                res.InvoiceDate = re.GetDateTime(re.GetOrdinal("InvoiceDate"));
                res.InvoiceNote = re["InvoiceNote"] as string;
                res.invoiceType = (re["invoiceType"] as string);
                res.theAccountId = re["theAccountId"] as string;
                res.GetDate = re.GetDateTime(re.GetOrdinal("GetDate"));
                res.ManualId = re["ManualId"] as string;
                res.MaintenanceId = re.GetInt32(re.GetOrdinal("MaintenanceId"));
                res.ResourceId = re.GetInt32(re.GetOrdinal("ResourceId"));
                res.totValue = re.GetDouble(re.GetOrdinal("totValue"));
                res.TaxId = re.GetInt32(re.GetOrdinal("TaxId"));
                res.DiscountValue = re["DiscountValue"] as string;
                res.DiscountId = re.GetInt32(re.GetOrdinal("DiscountId"));
                res.theProjectId = re.GetInt64(re.GetOrdinal("theProjectId"));
                res.ImagesCount = re.GetInt32(re.GetOrdinal("ImagesCount"));

                re.Close();
                // The shared detail helper appends into res.InvoiceDetailList for this InvoiceId,
                // using the same command after the header reader has closed.
                InvoicesDet.retreiveInvoiceDetList(res.InvoiceDetailList,  res.InvoiceId, cmd1, TableName1);
            }
            // Covers the path where no row was read. On the found path the reader was already
            // closed before the detail load.
            if(re!=null)
                re.Close();
        }
    

        /// <summary>
        /// Returns the invoice attached to an active resource of the given type and id, with its
        /// details, or null. The header query uses cmd1 (cmd3 by default), while the details always
        /// load through MySQLClass.cmd1.
        /// </summary>
        public static Invoices retreiveInvoiceByResourceId(long ID, string ResType, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd3;
            Invoices res = null;
            // The id is written into the SQL as text from a long, and only the resource type is a
            // parameter.
            cmd1.CommandText = "SELECT I.* FROM resources AS RES JOIN invoices AS I ON RES.ResourceId = i.ResourceId WHERE isActive = 'Y' AND ResourceType = ?ResType AND RES.ResourceId = '" + ID.ToString() + "' LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?ResType", ResType);
            MySqlDataReader re = cmd1.ExecuteReader();
            if (re.Read())
            {
                res = new Invoices();
                res.InvoiceId = re.GetInt64(re.GetOrdinal("InvoiceId"));
                res.InvoiceDate = re.GetDateTime(re.GetOrdinal("InvoiceDate"));
                res.InvoiceNote = re["InvoiceNote"] as string;
                res.invoiceType = (re["invoiceType"] as string);
                res.theAccountId = re["theAccountId"] as string;
                res.GetDate = re.GetDateTime(re.GetOrdinal("GetDate"));
                res.ManualId = re["ManualId"] as string;
                res.MaintenanceId = re.GetInt32(re.GetOrdinal("MaintenanceId"));
                res.ResourceId = re.GetInt32(re.GetOrdinal("ResourceId"));
                res.totValue = re.GetDouble(re.GetOrdinal("totValue"));
                res.TaxId = re.GetInt32(re.GetOrdinal("TaxId"));
                res.DiscountValue = re["DiscountValue"] as string;
                res.DiscountId = re.GetInt32(re.GetOrdinal("DiscountId"));
                res.theProjectId = re.GetInt64(re.GetOrdinal("theProjectId"));
                res.ImagesCount = re.GetInt32(re.GetOrdinal("ImagesCount"));
                re.Close();
                // The detail load goes through MySQLClass.cmd1 and table "InvoicesDet", whichever
                // command ran the header query.
                res.InvoiceDetailList = res.retreiveInvoiceDetList(MySQLClass.cmd1, "InvoicesDet");
            }
            re.Close();
            return res;
        }

        /// <summary>
        /// Builds "invoiceId*InvoiceNote*details" for the active resource's invoice, where the
        /// details part is produced by InvoicesDet.retreiveInvoiceDetListAND. Returns "" when no
        /// invoice is linked.
        /// </summary>
        public static string retreiveInvoiceByResourceIdAsString(MySqlCommand cmd1, string ID, string ResType)
        {
            string res = "";
            cmd1.CommandText = "SELECT I.invoiceId,I.InvoiceNote FROM resources AS RES JOIN invoices AS I ON RES.ResourceId = i.ResourceId WHERE isActive = 'Y' AND ResourceType = ?ResType AND RES.ResourceId = ?ResId LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?ResType", ResType);
            cmd1.Parameters.AddWithValue("?ResId", ID);
            MySqlDataReader re = cmd1.ExecuteReader();
            if (re.Read())
            {
                // The id is read as text because it is both the first field of the result and the
                // argument to the detail helper.
                var IvcID = re.GetValue<string>(0);
                res += IvcID + "*" +
                  re.GetValue<string>(1) + "*"
                    + InvoicesDet.retreiveInvoiceDetListAND(IvcID);
            }
            re.Close();
            return res;
        }

        /// <summary>
        /// Collects detail lines with status exactly 'B' or starting with 'M' and quantity zero or
        /// below, optionally limited to items whose prop1 equals the argument. Each row becomes
        /// five fields joined by SEPD2 and ended by SEPR2. The B group and the M group are then
        /// joined by SEPT1.
        /// </summary>
        public static string GetReadyAndNotReadyInv(MySqlCommand cmd1, string prop1)
        {
            string res = "";
            // substring_index(manualid,'-',-1) keeps the text after the last '-', so "A-17-3"
            // gives "3". ABS turns the non-positive quantity into a positive count. Ordering by
            // invoice then status keeps each invoice's lines together within a group.
            cmd1.CommandText = "SELECT substring_index(manualid,'-',-1),itemstring,ABS(quantity),invoiceid,detid,status " + Environment.NewLine +
                " FROM invoicesdet JOIN items ON theitemid = itemid " + Environment.NewLine +
                " JOIN invoices ON invoiceid = theinvoiceid " + Environment.NewLine +
                " WHERE (STATUS LIKE 'B' OR STATUS LIKE 'M%') " + Environment.NewLine +
                " AND quantity <= 0 "+ (!string.IsNullOrWhiteSpace(prop1)? "AND prop1 = ?prop1 ":"") + Environment.NewLine +
                " ORDER BY invoiceid,STATUS; ";
            cmd1.Parameters.Clear();
            // The parameter is bound even when the prop1 condition was not added to the SQL, where
            // it is simply unused.
            cmd1.Parameters.AddWithValue("?prop1", prop1);
            // to get grouping
            MySqlDataReader re = cmd1.ExecuteReader();
            // Rows are grouped by the first character of status, so "M", "M1" and "MX" all go into
            // the M bucket.
            char B = 'B'; char M = 'M';
            Dictionary<char, string> flag = new Dictionary<char, string>();
            //initial
            flag.Add(B, " ");
            // Both buckets start as a single space so that their keys exist before any row is
            // appended. A bucket with no rows stays " ", which the whitespace checks below treat
            // as empty.
            flag.Add(M, " ");
            while (re.Read())
            {
                // Field order in each record is: manual suffix, item string, absolute quantity,
                // invoice id, detail id.
                flag[re.GetValue<string>(5)[0]] +=
                    re.GetValue<string>(0) + GlobalVars.SEPD2.ToString() +
                    re.GetValue<string>(1) + GlobalVars.SEPD2.ToString() +
                  re.GetValue<string>(2) + GlobalVars.SEPD2.ToString() +
                    re.GetValue<string>(3) + GlobalVars.SEPD2.ToString() +
                    re.GetValue<string>(4) + GlobalVars.SEPR2.ToString()
                    ;
            }
            // Drops the final character, the trailing record terminator, only from buckets that
            // received rows. Filled buckets keep their leading space.
            if (!string.IsNullOrWhiteSpace(flag[B]))
                flag[B] = flag[B].Substring(0, flag[B].Length - 1);
            if (!string.IsNullOrWhiteSpace(flag[M]))
                flag[M] = flag[M].Substring(0, flag[M].Length - 1);
            // For example, if B has two rows and M has none, the result is " r1 SEPR2 r2" + SEPT1
            // + " ".
            res = flag[B] + GlobalVars.SEPT1.ToString() + flag[M];
            re.Close();
            return res;
        }   

        /// <summary>
        /// Returns the ids of Sell invoices whose date falls within the range, both ends included.
        /// The ids are single-quoted and comma-separated, such as "'101','102'", ready for an SQL
        /// IN list, or "" when none exist.
        /// </summary>
        public static string GetSellInvIdBetween2Date(string from,string to)
        {
            string res = "";
            MySqlDataReader re = null;
            MySQLClass.cmd1.CommandText = "SELECT invoiceid FROM invoices " + Environment.NewLine + 
                " WHERE invoicetype = 'Sell' AND DATE(invoicedate) BETWEEN DATE(?from) AND DATE(?to) ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?from", from);
            MySQLClass.cmd1.Parameters.AddWithValue("?to", to);
            try
            {
                 re = MySQLClass.cmd1.ExecuteReader();
                while (re.Read())
                {
                    res += "'"+re.GetValue<string>(0)+"',";
                    
                }
                // Removes the trailing comma left by the last id.
                if (!string.IsNullOrWhiteSpace(res))
                    res = res.Substring(0, res.Length - 1);

                    
            }
            finally
            {
                // The reader is closed even when reading throws, and the exception still reaches
                // the caller.
                if (re != null) re.Close();

            }

            return res;
        }

        /// <summary>
        /// Maps each store id to the smallest invoice id of the current user's default capital
        /// account that has detail lines for that store and money rows on the store's default
        /// account. Stores with no such invoice map to "".
        /// </summary>
        public static Dictionary<long,string> ListFirstInvoiceIdByStore()
        {
            Dictionary<long, string> res = new Dictionary<long, string>();
            // The LEFT JOIN keeps stores with no match. In that case Quantity is NULL, IFNULL
            // turns it into 1, and the store passes the > 0 filter. Matched rows with a quantity
            // of zero or below are excluded.
            MySQLClass.cmd1.CommandText = "SELECT s.storeid,IFNULL(MIN(res.theinvoiceId) ,'') " + Environment.NewLine +
                "FROM stores AS s LEFT JOIN " + Environment.NewLine +
                "(SELECT DISTINCT idet.theinvoiceid,idet.storeid,idet.Quantity,mdet.theaccountid FROM invoicesdet AS idet " + Environment.NewLine +
                "RIGHT JOIN moneydet AS mdet ON mdet.theinvoiceid = idet.theinvoiceid " + Environment.NewLine +
                "JOIN invoices AS i ON idet.theinvoiceid = i.invoiceid AND i.theaccountid = ?defCapital) AS res " + Environment.NewLine +
                "ON res.storeid = s.storeid AND res.theaccountid = s.fdefaccount " + Environment.NewLine +
                "WHERE IFNULL(res.Quantity, 1) > 0 " + Environment.NewLine + 
                "GROUP BY s.storeid;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?defCapital", $"{UserParameter.CurrentUser.DefCapitalAcc}");
            MySqlDataReader re = MySQLClass.cmd1.ExecuteReader(); 
            while (re.Read())
            {
                // GROUP BY returns one row per store, so Add never meets a duplicate key.
                res.Add(re.GetInt64(0), re.GetValue<string>(1));
            }
            re.Close();
            return res;
        }
        /// <summary>
        /// Sums totvalue over invoices of the default capital account that have money rows on the
        /// given store's default account and whose date falls within the range, both ends included.
        /// IFNULL returns 0 when nothing matches.
        /// </summary>
        public static double FirstPeriodTotal(string StoreId = "",string datefrom = "",string dateto = "")
        {
            double res = 0.0;
            // The inner DISTINCT collapses the repeated rows produced by joining detail and money
            // lines, so an invoice is summed once for each distinct combination of the selected
            // columns.
            MySQLClass.cmd1.CommandText = "SELECT IFNULL(SUM(totvalue),0) FROM ( " + Environment.NewLine +
                "SELECT DISTINCT idet.theinvoiceid,totvalue,i.theaccountid AS 'defCapital',mdet.theaccountid AS 'defStore' " + Environment.NewLine +
                "FROM invoicesdet AS idet JOIN invoices AS i ON idet.theinvoiceid = i.invoiceid AND i.theaccountid = ?defCapital " + Environment.NewLine +
                "RIGHT JOIN moneydet AS mdet ON mdet.theinvoiceid = idet.theinvoiceid " + Environment.NewLine +
                "JOIN stores AS s ON s.fdefaccount = mdet.theaccountid AND s.storeid = ?StoreId AND  date(i.invoicedate) between date(?datefrom) and date(?dateto))  AS tot; ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?defCapital", $"{UserParameter.CurrentUser.DefCapitalAcc}");
            MySQLClass.cmd1.Parameters.AddWithValue("?StoreId", $"{StoreId}");
            MySQLClass.cmd1.Parameters.AddWithValue("?datefrom", $"{datefrom}");
            MySQLClass.cmd1.Parameters.AddWithValue("?dateto", $"{dateto}");
            MySqlDataReader re = MySQLClass.cmd1.ExecuteReader();
            if (re.Read())
            {
                res = re.GetDouble(0);
            }
            re.Close();
            return res;
        }
        /// <summary>
        /// Counts the invoices of an account, running on AndCmd when it is supplied and on
        /// MySQLClass.cmd1 otherwise.
        /// </summary>
        public static long getCountofAccountInvoices(string ID, MySqlCommand AndCmd = null)
        {
            long res = 0;
            string q1 = "select count(*) FROM invoices where theaccountid = ?ID;";
            if (AndCmd == null)
            {
                MySQLClass.cmd1.CommandText = q1;
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ID", ID);
            }
            else
            {
                AndCmd.CommandText = q1;
                AndCmd.Parameters.Clear();
                AndCmd.Parameters.AddWithValue("?ID", ID);
            }
            MySqlDataReader re = AndCmd == null ? MySQLClass.cmd1.ExecuteReader() : AndCmd.ExecuteReader();
            while (re.Read())
            {
                res = re.GetInt64(0);

            }
            re.Close();
            return res;
        }
        /// <summary>
        /// Counts distinct invoices of the account that have an item whose prop1 equals Sh, or
        /// whose manualid contains the literal text. Because of the LEFT JOINs, invoices with no
        /// details have a NULL prop1, which IFNULL turns into '', so they match when Sh is "".
        /// </summary>
        public static long getCountofAccountInvoices(string ID,string Sh, MySqlCommand cmd1)
        {
            long res = 0;
            // The OR is grouped so an invoice whose manualid contains the literal text is counted
            // only for this account.
            cmd1.CommandText = "select count(Distinct invoiceid) FROM invoices LEFT JOIN invoicesdet on invoiceid = theinvoiceid LEFT JOIN items on itemid = theitemid where theaccountid = ?ID and (IFNULL(prop1,'') = ?Sh OR manualid LIKE '%ديلفري%');";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?ID", $"{ID}");
            cmd1.Parameters.AddWithValue("?Sh", $"{Sh}");
            MySqlDataReader re = cmd1.ExecuteReader();
            while (re.Read())
            {
                res = re.GetInt64(0);

            }
            re.Close();
            return res;
        }

        /// <summary>
        /// Returns col3 of the latest Sell detail row for the item and serial (col5), ignoring
        /// invoice invid and optionally filtered by col2 and col3. "Latest" means the highest
        /// invoice id. Returns "0.0" when no row is found.
        /// </summary>
        public static string getLastSellBriceA_Count(string itemid,string invid,string SerialId,string col2="",string col3 = "")
        {
            string res = "0.0";
            MySQLClass.cmd1.CommandText = "SELECT col3 FROM invoicesdet JOIN invoices ON theinvoiceid = invoiceid" + Environment.NewLine +
                " WHERE theitemid = ?itemid " + Environment.NewLine +
                " AND theinvoiceid != ?invid " + Environment.NewLine +
                " AND col5 = ?SerialId " + Environment.NewLine +
                (string.IsNullOrWhiteSpace(col2) ? "":" AND col2 = ?col2 ") + Environment.NewLine +
                (string.IsNullOrWhiteSpace(col3)? "" : " AND col3 = ?col3 ") + Environment.NewLine +
                " AND  invoicetype = 'Sell' " + Environment.NewLine +
                " ORDER BY theinvoiceid DESC LIMIT 1; ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?itemid", $"{itemid}");
            MySQLClass.cmd1.Parameters.AddWithValue("?invid", $"{invid}");
            MySQLClass.cmd1.Parameters.AddWithValue("?SerialId", $"{SerialId}");
            // Both optional parameters are always bound, and the SQL references them only when the
            // matching condition text was added.
            MySQLClass.cmd1.Parameters.AddWithValue("?col2", $"{col2}");
            MySQLClass.cmd1.Parameters.AddWithValue("?col3", $"{col3}");
            MySqlDataReader re = MySQLClass.cmd1.ExecuteReader();
            if (re.Read())
            {
             res = re.GetValue<string>(0);
            }
            re.Close();
            return res;
        }


        /// <summary>
        /// Repoints every invoice that carries ResIdOld to ResID. The values are escaped with
        /// MySqlHelper.EscapeString and quoted instead of bound, and a null becomes ''. The method
        /// returns true after the statement runs and false on any exception.
        /// </summary>
        public static bool updateResourceId(MySqlCommand cmd1, string ResID, string ResIdOld)
        {
            try
            {
                cmd1.CommandText = " UPDATE invoices SET " +
                    "  ResourceId = '" + MySqlHelper.EscapeString(ResID ?? "") + "' " +
                    " WHERE ResourceId = '" + MySqlHelper.EscapeString(ResIdOld ?? "") + "' ";
                cmd1.ExecuteNonQuery();
                // The statement is logged only when it succeeded and Vars.SaveQueries is set.
                if (Vars.SaveQueries)
                    Functions.SaveLogQueries(cmd1.CommandText);
                return true;
            }
            catch
            { }
            return false;
        }
        /// <summary>
        /// Returns true only when the invoice has no moneydet rows. It returns false when such rows
        /// exist, when no count row is read, or when the query throws.
        /// </summary>
        public static bool CheckError(string invoiceid)
        {
            MySQLClass.cmd1.CommandText = "SELECT COUNT(theinvoiceid) from moneydet where theinvoiceid = ?invoiceid; ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?invoiceid", $"{invoiceid}");
            MySqlDataReader re = null;
            try
            {
                 re = MySQLClass.cmd1.ExecuteReader();
                // Read must succeed before GetInt32. A count of 0 means no money rows reference
                // the invoice.
                return re.Read() && re.GetInt32(0) == 0;
            }
            catch { }
            finally
            {if(re != null)re.Close();}
            return false;
        }
        /// <summary>
        /// Returns the next higher invoice id after ID, or "" when ID is the last one.
        /// </summary>
        public static string getnext(string ID)
        {
            string res = "";
            MySQLClass.cmd1.CommandText = " SELECT invoiceid FROM invoices " +
                " WHERE invoiceid > ?ID " +
                " ORDER BY invoiceid LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?ID", $"{ID}");
            MySqlDataReader re = MySQLClass.cmd1.ExecuteReader();
            if (re.Read())
            {
                res = re.GetValue<string>(0);
            }
            re.Close();
            return res;
        }

        /// <summary>
        /// Writes this instance's MaintenanceId into its own invoice row, both values inlined as
        /// quoted text. The statement is logged when Vars.SaveQueries is set, and exceptions reach
        /// the caller.
        /// </summary>
        public bool updateMaint()
        {
            MySQLClass.cmd1.CommandText = " UPDATE invoices SET " +
                "MaintenanceId = '" + MaintenanceId.ToString() + "' " +
                "WHERE InvoiceId = '" + InvoiceId.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
            if (Vars.SaveQueries)
                Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
            return false;
        }

        /// <summary>
        /// Returns the total of the account's most recent invoice of the given type, taken as the
        /// highest invoice id and rounded to one decimal (123.456 gives "123.5"). Returns "" when
        /// there is none or the query fails.
        /// </summary>
        public static string LastSellInvoice(string AccId,string InvoiceType = "Sell")
        {
            string retAns = "";
            MySqlDataReader re = null;
            try
            {
                MySQLClass.cmd1.CommandText = " SELECT ROUND(totvalue,1) " + Environment.NewLine +
               " FROM invoices AS i " + Environment.NewLine +
               " WHERE i.theaccountid = ?AccId " + Environment.NewLine +
               " AND invoicetype = ?InvoiceType " + Environment.NewLine +
               " ORDER BY i.invoiceid DESC " + Environment.NewLine +
               " LIMIT 1; ";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?AccId", $"{AccId}");
                MySQLClass.cmd1.Parameters.AddWithValue("?InvoiceType", $"{InvoiceType}");
                re = MySQLClass.cmd1.ExecuteReader();
                if (re.Read())
                {
                    retAns = re.GetValue<string>(0);
                }
            }
            catch { }
            finally { 
                if(re!=null)
                    re.Close(); }
            return retAns;
        }

        /// <summary>
        /// Moves every invoice that has this instance's current account id over to AccountID,
        /// escaping both values. The instance field is updated only after the statement runs.
        /// </summary>
        public bool UpdateAccountId(string AccountID)
        {
            try
            {

                MySQLClass.cmd1.CommandText = " UPDATE invoices SET " +
               "  theAccountId = '" + MySqlHelper.EscapeString(AccountID ?? "") + "' " +
               " WHERE theAccountId = '" + MySqlHelper.EscapeString(theAccountId ?? "") + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                // Assigning after ExecuteNonQuery keeps the field unchanged when the update
                // throws. Only a MySqlException yields false, and other exceptions propagate.
                theAccountId = AccountID;
                if (Vars.SaveQueries)
                    Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
                return true;
            }
            catch (MySqlException)
            { }
            return false;
        }
    }
}
