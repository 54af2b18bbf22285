/*
 * Reads invoice headers, detail lines, accounts, items and money records from MySQL and returns
 * them either as DataTables for reports or as lists of Invoices objects. All methods work through
 * the one shared command MySQLClass.cmd1: each sets its CommandText, binds any values as @-named
 * parameters, and runs it through a data adapter or a reader. Most methods clear the parameter
 * list both before and after the run. The list methods first read all matching header rows into
 * new Invoices objects and close the reader, and only then fill each object's InvoiceDetailList
 * through retreiveInvoiceDetList, passing cmd1 and a detail table name. Because cmd1 is shared,
 * two of these calls must not run at the same time, or one would overwrite the other's text and
 * parameters.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public partial class Invoices : ICloneable
    {
        /// <summary>
        /// Lists every purchase line of one item with its invoice id, day, quantity, price and
        /// supplier name. The query has no ORDER BY, so rows come in whatever order the server
        /// returns them. The result's column names are the AS aliases, so code that reads dt by
        /// column name must use exactly those texts.
        /// </summary>
        public static DataTable ItemBuyPrices(string ItemId)
        {
            // fprice is SQL text pasted straight into the SELECT list rather than bound as a
            // parameter, so it may only ever hold one of the two fixed expressions set here. The
            // inner quotes make the default a string literal column.
            string fprice = "'***'";
            // Without the Invoice-Item-Cost privilege set to "T", the price column holds the
            // literal text *** instead of the price; a missing privilege key throws here rather
            // than hiding the price.
            if (GlobalVars.PrivilegesTable["Invoice-Item-Cost"].ToString() == "T") fprice = " FORMAT(idet.price,2) ";
            // The Buy type and item filters sit in the join condition instead of a WHERE; on an
            // inner join this gives the same rows.
            MySQLClass.cmd1.CommandText = " SELECT i.invoiceid,DATE_FORMAT(i.invoicedate,'%Y-%m-%d') AS 'التاريخ',idet.quantity AS 'الكمية'," + fprice + " AS 'السعر',acc.accountstring AS 'اسم المورد'  FROM invoices AS i JOIN invoicesdet AS idet " +
                                        " ON i.invoiceid = idet.theinvoiceid " +
                                        " AND i.invoicetype = 'Buy' AND idet.theitemid = @ItemId " +
                                        " JOIN accounts AS acc ON acc.accountid = i.theaccountid; ";
            // cmd1 may still carry parameters from whichever method used it last, so they are
            // removed before @ItemId is added.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId);
            // Fill runs cmd1 and copies all rows into dt. As with any ADO.NET data adapter, it
            // opens the connection if it is closed and closes it again afterwards.
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable dt = new DataTable();
            da.Fill(dt);
            // Clearing again leaves cmd1 without this item id, so the next method starts from an
            // empty parameter list.
            MySQLClass.cmd1.Parameters.Clear();
            // dt has no rows when the item id has no purchase lines.
            return dt;
        }

        /// <summary>
        /// Returns the lines of every invoice of account AccId whose day lies between from and to,
        /// oldest first. from and to go through MySQL DATE(), so they must be text it can read as a
        /// date, such as year-month-day. BETWEEN includes both ends, so from equal to to selects
        /// one day. C1 is the constant text '0' on every row. The grouped form groups on the full
        /// invoicedate value, so two invoices on the same day at different times give two rows with
        /// the same C4. GROUP_CONCAT joins the item names of a group with commas.
        /// </summary>
        public static DataTable AccMoneyKhedmehReport(string AccId, string from, string to, bool groupby = false)
        {
            // The chosen column name is pasted into the SQL twice, in the SELECT list and in the
            // GROUP BY, so both always use the same column. It is fixed code text, never outside
            // input.
            string itemtype = (Vars.ITQAN2024) ? "idet.Note1" : "idet.col5";
            // With groupby set, lines are summed per item-type column and invoice date; with
            // prices 10.04 and 5.03 on one day, SUM gives 15.07, ROUND(...,1) gives 15.1 and
            // FORMAT adds the thousands separator, so C5 is text, not a number.
            MySQLClass.cmd1.CommandText = " SELECT '0' AS 'C1'," + itemtype + " AS 'C2'," + ((groupby) ? " GROUP_CONCAT(it.itemstring) " : " it.itemstring ") + " AS 'C3',DATE_FORMAT(i.invoicedate,'%Y-%m-%d') AS 'C4',FORMAT(" + ((groupby) ? " ROUND(SUM(idet.price),1) " : " ROUND(idet.price,1) ") + ",1) AS 'C5' "+Environment.NewLine +
                                        " FROM invoices AS i JOIN invoicesdet AS idet "+ Environment.NewLine +
                                        " ON i.invoiceid = idet.theinvoiceid "+ Environment.NewLine+
                                        " JOIN items AS it ON it.itemid = idet.theitemid "+ Environment.NewLine +
                                        " WHERE i.theaccountid = @AccId AND DATE(i.invoicedate) BETWEEN DATE(@from) AND DATE(@to)"+((groupby)?" GROUP BY "+itemtype+",i.invoicedate ":" ")+" ORDER BY i.invoicedate ASC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccId", AccId);
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from);
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to);
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable dt = new DataTable();
            // With groupby false there is one row per invoice line, so an invoice with three lines
            // gives three rows sharing the same C4.
            da.Fill(dt);
            MySQLClass.cmd1.Parameters.Clear();
            return dt;
        }

        public static DataTable UserInvoice(string UserId, string from, string to)
        {
            // @row_number is a session variable reset to 0 by the cross-joined derived table,
            // giving C1 a running count 1, 2, 3 over the rows of res in the order the server
            // returns them.
            MySQLClass.cmd1.CommandText = " SELECT (@row_number:=@row_number + 1) AS 'C1',res.* FROM (SELECT DISTINCT acc.`AccountString` AS 'C2',IF(i.`InvoiceType` = 'Sell','بيع',IF(i.`InvoiceType` = 'Buy','شراء',IF(i.`InvoiceType` = 'RSell','مردود بيع','مردود شراء'))) AS 'C3',totvalue AS 'C4' "+Environment.NewLine +
                                        " FROM invoices AS i JOIN accounts AS acc ON acc.accountid = i.`theAccountId` "+Environment.NewLine +
                                        " JOIN moneydet AS mdet ON i.InvoiceId= mdet.theInvoiceId "+Environment.NewLine +
                                        " LEFT JOIN money AS m ON mdet.MoneyId = m.MoneyId "+Environment.NewLine +
                                        " ,(SELECT @row_number:= 0) AS temp "+Environment.NewLine +
                                        " WHERE DATE(InvoiceDate) BETWEEN DATE(@from) AND DATE(@to) "+Environment.NewLine +
                                        " AND m.moneyuserid = @UserId) AS res; ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@UserId", UserId);
            // from and to pass through DATE(), so only the day counts and both end days are
            // included.
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from);
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to);
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable dt = new DataTable();
            da.Fill(dt);
            MySQLClass.cmd1.Parameters.Clear();
            return dt;
        }
        /// <summary>
        /// Loads every invoice dated on or after StartFrom, each with its detail lines from
        /// InvoicesDet. Date() on both sides compares whole days, so invoices at any hour of the
        /// StartFrom day are included. There is no ORDER BY, so the list keeps the server's row
        /// order.
        /// </summary>
        public static List<Invoices> AllInvoicesbydate(string StartFrom)
        {
            List<Invoices> ret = new List<Invoices>();
            Invoices res = null;
            MySQLClass.cmd1.CommandText = "SELECT * FROM invoices WHERE Date(InvoiceDate) >= date(@StartFrom);";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@StartFrom", StartFrom);

            // All headers are read first and the reader is closed before any detail query, because
            // cmd1 and its connection cannot serve a second command while a reader is open.
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                // A fresh object is made for each row; reusing one object would leave every list
                // entry pointing at the same invoice.
                res = new Invoices();
                // GetInt32, GetInt64, GetDouble and GetDateTime throw on a NULL column, so these
                // fields must be non-null in every row; the text fields read with "as string"
                // become null instead.
                res.InvoiceId = Reader.GetInt64(Reader.GetOrdinal("InvoiceId"));
                res.InvoiceDate = Reader.GetDateTime(Reader.GetOrdinal("InvoiceDate"));
                // "as string" also yields null when the column holds a non-text value such as a
                // number. So theAccountId, ManualId and DiscountValue get values only from text
                // columns.
                res.InvoiceNote = Reader["InvoiceNote"] as string;
                res.invoiceType = Reader["invoiceType"] as string;
                res.theAccountId = Reader["theAccountId"] as string;
                res.GetDate = Reader.GetDateTime(Reader.GetOrdinal("GetDate"));
                res.ManualId = Reader["ManualId"] as string;
                res.MaintenanceId = Reader.GetInt32(Reader.GetOrdinal("MaintenanceId"));
                res.ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                res.totValue = Reader.GetDouble(Reader.GetOrdinal("totValue"));
                res.TaxId = Reader.GetInt32(Reader.GetOrdinal("TaxId"));
                res.DiscountValue = Reader["DiscountValue"] as string;
                res.DiscountId = Reader.GetInt32(Reader.GetOrdinal("DiscountId"));
                res.theProjectId = Reader.GetInt64(Reader.GetOrdinal("theProjectId"));
                res.ImagesCount = Reader.GetInt32(Reader.GetOrdinal("ImagesCount"));
                ret.Add(res);
            }
            Reader.Close();
            MySQLClass.cmd1.Parameters.Clear();

            // Each invoice gets its own retreiveInvoiceDetList call on the shared cmd1, so N
            // headers lead to N separate detail loads.
            foreach (Invoices inv in ret)
                inv.InvoiceDetailList = inv.retreiveInvoiceDetList(MySQLClass.cmd1, "InvoicesDet", 0);

            // The list is empty when no invoice falls on or after the date.
            return ret;
        }

        /// <summary>
        /// Loads invoices with their InvoicesDet lines. When a date is given, only invoices of that
        /// day and of InvoiceType with a nonzero total are kept. options is raw SQL appended at the
        /// end: with a blank date, " LIMIT 10" gives "SELECT * FROM invoices  LIMIT 10". Because it
        /// is pasted as text, it must come from code and never from outside input. When a date is
        /// set, options must fit after the last AND test, for example " ORDER BY InvoiceId".
        /// </summary>
        public static List<Invoices> liAllInvoices(string date = "", string InvoiceType = "Buy", string options = "")
        {
            List<Invoices> ret = new List<Invoices>();
            Invoices res = null;
            // When date is blank the query has no WHERE at all and loads every invoice of every
            // type; the InvoiceType argument is then ignored.
            MySQLClass.cmd1.CommandText = "SELECT * FROM invoices " +
                (string.IsNullOrWhiteSpace(date) ? "" : " WHERE DATE(InvoiceDate) = DATE(@date) AND invoicetype = @InvoiceType  AND totvalue != 0 ") + options;
            MySQLClass.cmd1.Parameters.Clear();
            // The date parameter is always added, even when the query text does not use it.
            MySQLClass.cmd1.Parameters.AddWithValue("@date", date);
            MySQLClass.cmd1.Parameters.AddWithValue("@InvoiceType", InvoiceType);

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                res = new Invoices();
                res.InvoiceId = Reader.GetInt64(Reader.GetOrdinal("InvoiceId"));
                res.InvoiceDate = Reader.GetDateTime(Reader.GetOrdinal("InvoiceDate"));
                res.InvoiceNote = Reader["InvoiceNote"] as string;
                res.invoiceType = Reader["invoiceType"] as string;
                res.theAccountId = Reader["theAccountId"] as string;
                res.GetDate = Reader.GetDateTime(Reader.GetOrdinal("GetDate"));
                res.ManualId = Reader["ManualId"] as string;
                res.MaintenanceId = Reader.GetInt32(Reader.GetOrdinal("MaintenanceId"));
                res.ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                res.totValue = Reader.GetDouble(Reader.GetOrdinal("totValue"));
                res.TaxId = Reader.GetInt32(Reader.GetOrdinal("TaxId"));
                res.DiscountValue = Reader["DiscountValue"] as string;
                res.DiscountId = Reader.GetInt32(Reader.GetOrdinal("DiscountId"));
                res.theProjectId = Reader.GetInt64(Reader.GetOrdinal("theProjectId"));
                res.ImagesCount = Reader.GetInt32(Reader.GetOrdinal("ImagesCount"));
                ret.Add(res);
            }
            Reader.Close();
            MySQLClass.cmd1.Parameters.Clear();

            foreach (Invoices inv in ret)
                inv.InvoiceDetailList = inv.retreiveInvoiceDetList(MySQLClass.cmd1, "InvoicesDet", 0);

            return ret;
        }

        /// <summary>
        /// Loads every row of TableName with no filter and fills each invoice's lines from
        /// TableName1, so the defaults read the whole invoices table. Only the header query and its
        /// row reads are awaited. The detail loading after them is called without await.
        /// </summary>
        public static async Task<List<Invoices>> AllInvoices(string TableName = "invoices", string TableName1 = "invoicesdet")
        {
            List<Invoices> ret = new List<Invoices>();
            Invoices res = null;
            // TableName is placed into the SQL as text, so it must be a real table name taken from
            // code and never user input.
            MySQLClass.cmd1.CommandText = "SELECT * FROM " + TableName + " ";

            // The reader has to be closed before the detail loop, because the detail loading runs
            // further commands on the same connection through cmd1.
            DbDataReader Reader = await MySQLClass.cmd1.ExecuteReaderAsync();
            // ReadAsync returns false after the last row, which ends the loop; an empty table
            // gives an empty list.
            while (await Reader.ReadAsync())
            {
                res = new Invoices();
                res.InvoiceId = Reader.GetInt64(Reader.GetOrdinal("InvoiceId"));
                res.InvoiceDate = Reader.GetDateTime(Reader.GetOrdinal("InvoiceDate"));
                res.InvoiceNote = Reader["InvoiceNote"] as string;
                res.invoiceType = Reader["invoiceType"] as string;
                res.theAccountId = Reader["theAccountId"] as string;
                res.GetDate = Reader.GetDateTime(Reader.GetOrdinal("GetDate"));
                res.ManualId = Reader["ManualId"] as string;
                res.MaintenanceId = Reader.GetInt32(Reader.GetOrdinal("MaintenanceId"));
                res.ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                res.totValue = Reader.GetDouble(Reader.GetOrdinal("totValue"));
                res.TaxId = Reader.GetInt32(Reader.GetOrdinal("TaxId"));
                res.DiscountValue = Reader["DiscountValue"] as string;
                res.DiscountId = Reader.GetInt32(Reader.GetOrdinal("DiscountId"));
                res.theProjectId = Reader.GetInt64(Reader.GetOrdinal("theProjectId"));
                res.ImagesCount = Reader.GetInt32(Reader.GetOrdinal("ImagesCount"));
                ret.Add(res);
            }
            Reader.Close();

            // TableName1 is passed on to retreiveInvoiceDetList as the detail table; the defaults
            // pair invoices with invoicesdet.
            foreach (Invoices inv in ret)
                inv.InvoiceDetailList = inv.retreiveInvoiceDetList(MySQLClass.cmd1, TableName1, 0);

            return ret;
        }

        /// <summary>
        /// Uses the same header-then-detail loading as the other list methods, but on the invoices2
        /// and invoicesdet2 tables. Zero-total invoices are left out, and the list comes back in
        /// ascending invoiceid order.
        /// </summary>
        public static List<Invoices> liAllInvoicesnew(string InvoiceType = "Sell")
        {
            List<Invoices> ret = new List<Invoices>();
            Invoices res = null;
            // Only invoices with at least one detail line in status 'P' are read from invoices2,
            // and DISTINCT keeps one row per invoice; the detail lists are still loaded from
            // invoicesdet2 for every line, whatever its status.
            MySQLClass.cmd1.CommandText = " SELECT DISTINCT i.*  FROM invoices2 AS i JOIN invoicesdet2 AS idet " +
                                          " ON i.invoiceid = idet.theinvoiceid " +
                                          " WHERE invoicetype = @InvoiceType AND totvalue != 0 AND idet.status = 'P' " +
                                          " ORDER BY invoiceid ;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@InvoiceType", InvoiceType);
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                res = new Invoices();
                res.InvoiceId = Reader.GetInt64(Reader.GetOrdinal("InvoiceId"));
                res.InvoiceDate = Reader.GetDateTime(Reader.GetOrdinal("InvoiceDate"));
                res.InvoiceNote = Reader["InvoiceNote"] as string;
                res.invoiceType = Reader["invoiceType"] as string;
                res.theAccountId = Reader["theAccountId"] as string;
                res.GetDate = Reader.GetDateTime(Reader.GetOrdinal("GetDate"));
                res.ManualId = Reader["ManualId"] as string;
                res.MaintenanceId = Reader.GetInt32(Reader.GetOrdinal("MaintenanceId"));
                res.ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                res.totValue = Reader.GetDouble(Reader.GetOrdinal("totValue"));
                res.TaxId = Reader.GetInt32(Reader.GetOrdinal("TaxId"));
                res.DiscountValue = Reader["DiscountValue"] as string;
                res.DiscountId = Reader.GetInt32(Reader.GetOrdinal("DiscountId"));
                res.theProjectId = Reader.GetInt64(Reader.GetOrdinal("theProjectId"));
                res.ImagesCount = Reader.GetInt32(Reader.GetOrdinal("ImagesCount"));
                ret.Add(res);
            }
            Reader.Close();
            MySQLClass.cmd1.Parameters.Clear();

            foreach (Invoices inv in ret)
                inv.InvoiceDetailList = inv.retreiveInvoiceDetList(MySQLClass.cmd1, "invoicesdet2", 0);

            return ret;
        }

        /// <summary>
        /// Returns all invoices of InvoiceType in ascending invoiceid order, with no date limit,
        /// each with its InvoicesDet lines. On this single table, DISTINCT over i.* only removes
        /// rows that are identical in every column.
        /// </summary>
        public static List<Invoices> liAllInvoicesTTS(string InvoiceType = "Sell")
        {
            List<Invoices> ret = new List<Invoices>();
            Invoices res = null;
            // An invoice whose ManualId is NULL fails both inequality tests and is left out, as
            // are those marked 'R' or 'C'.
            MySQLClass.cmd1.CommandText = " SELECT DISTINCT i.*  FROM invoices AS i " +
                                          " WHERE invoicetype = @InvoiceType AND (i.ManualId != 'R' AND i.ManualId != 'C') " +
                                          " ORDER BY invoiceid;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@InvoiceType", InvoiceType);
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                res = new Invoices();
                res.InvoiceId = Reader.GetInt64(Reader.GetOrdinal("InvoiceId"));
                res.InvoiceDate = Reader.GetDateTime(Reader.GetOrdinal("InvoiceDate"));
                res.InvoiceNote = Reader["InvoiceNote"] as string;
                res.invoiceType = Reader["invoiceType"] as string;
                res.theAccountId = Reader["theAccountId"] as string;
                res.GetDate = Reader.GetDateTime(Reader.GetOrdinal("GetDate"));
                res.ManualId = Reader["ManualId"] as string;
                res.MaintenanceId = Reader.GetInt32(Reader.GetOrdinal("MaintenanceId"));
                res.ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                res.totValue = Reader.GetDouble(Reader.GetOrdinal("totValue"));
                res.TaxId = Reader.GetInt32(Reader.GetOrdinal("TaxId"));
                res.DiscountValue = Reader["DiscountValue"] as string;
                res.DiscountId = Reader.GetInt32(Reader.GetOrdinal("DiscountId"));
                res.theProjectId = Reader.GetInt64(Reader.GetOrdinal("theProjectId"));
                res.ImagesCount = Reader.GetInt32(Reader.GetOrdinal("ImagesCount"));
                ret.Add(res);
            }
            Reader.Close();
            MySQLClass.cmd1.Parameters.Clear();

            foreach (Invoices inv in ret)
                inv.InvoiceDetailList = inv.retreiveInvoiceDetList(MySQLClass.cmd1, "InvoicesDet", 0);

            return ret;
        }

        /// <summary>
        /// Finds zero-total purchase invoices of account Acc that hold item ItemId within a day
        /// range, each with its full detail list. DISTINCT keeps one row per invoice even when the
        /// invoice has several lines of that item. Both ends are included, so date1 equal to date2
        /// selects a single day. Without an ORDER BY, the list keeps the server's row order.
        /// </summary>
        public static List<Invoices> ConsignmentliAllInvoices(string Acc = "", string ItemId = "", string date1 = "", string date2 = "")
        {
            List<Invoices> ret = new List<Invoices>();
            Invoices res = null;
            // A purchase invoice is picked only when its total is exactly 0, it belongs to account
            // @Acc and it contains item @ItemId; when the date strings are empty, DATE() of them
            // yields NULL and BETWEEN matches nothing.
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT i.*  FROM invoices AS i JOIN invoicesdet AS idet " +
                                          "ON i.invoiceid = idet.theinvoiceid " + 
                                          " WHERE DATE(i.InvoiceDate) BETWEEN DATE(@date1) AND DATE(@date2) " +
                                          " AND i.invoicetype = 'Buy' AND i.totvalue = 0 AND idet.theitemid = @ItemId AND i.theAccountid = @Acc;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@date1", date1);
            MySQLClass.cmd1.Parameters.AddWithValue("@date2", date2);
            MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId);
            MySQLClass.cmd1.Parameters.AddWithValue("@Acc", Acc);
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                res = new Invoices();
                res.InvoiceId = Reader.GetInt64(Reader.GetOrdinal("InvoiceId"));
                res.InvoiceDate = Reader.GetDateTime(Reader.GetOrdinal("InvoiceDate"));
                res.InvoiceNote = Reader["InvoiceNote"] as string;
                res.invoiceType = Reader["invoiceType"] as string;
                res.theAccountId = Reader["theAccountId"] as string;
                res.GetDate = Reader.GetDateTime(Reader.GetOrdinal("GetDate"));
                res.ManualId = Reader["ManualId"] as string;
                res.MaintenanceId = Reader.GetInt32(Reader.GetOrdinal("MaintenanceId"));
                res.ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                res.totValue = Reader.GetDouble(Reader.GetOrdinal("totValue"));
                res.TaxId = Reader.GetInt32(Reader.GetOrdinal("TaxId"));
                res.DiscountValue = Reader["DiscountValue"] as string;
                res.DiscountId = Reader.GetInt32(Reader.GetOrdinal("DiscountId"));
                res.theProjectId = Reader.GetInt64(Reader.GetOrdinal("theProjectId"));
                res.ImagesCount = Reader.GetInt32(Reader.GetOrdinal("ImagesCount"));
                ret.Add(res);
            }
            Reader.Close();
            MySQLClass.cmd1.Parameters.Clear();

            foreach (Invoices inv in ret)
                inv.InvoiceDetailList = inv.retreiveInvoiceDetList(MySQLClass.cmd1, "InvoicesDet", 0);

            return ret;
        }

        /// <summary>
        /// Returns the sale invoices holding ItemId in the server's row order, each with its
        /// InvoicesDet lines.
        /// </summary>
        public static List<Invoices> HesbaAllInvoices(string ItemId = "")
        {
            List<Invoices> ret = new List<Invoices>();
            Invoices res = null;
            // Every sale invoice holding the item is returned, with no date limit; DISTINCT stops
            // an invoice with several lines of that item from appearing more than once.
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT i.*  FROM invoices AS i JOIN invoicesdet AS idet "+
                                          "ON i.invoiceid = idet.theinvoiceid "+
                                          " WHERE i.invoicetype = 'Sell' AND idet.theitemid = @ItemId;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId);
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                res = new Invoices();
                res.InvoiceId = Reader.GetInt64(Reader.GetOrdinal("InvoiceId"));
                res.InvoiceDate = Reader.GetDateTime(Reader.GetOrdinal("InvoiceDate"));
                res.InvoiceNote = Reader["InvoiceNote"] as string;
                res.invoiceType = Reader["invoiceType"] as string;
                res.theAccountId = Reader["theAccountId"] as string;
                res.GetDate = Reader.GetDateTime(Reader.GetOrdinal("GetDate"));
                res.ManualId = Reader["ManualId"] as string;
                res.MaintenanceId = Reader.GetInt32(Reader.GetOrdinal("MaintenanceId"));
                res.ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                res.totValue = Reader.GetDouble(Reader.GetOrdinal("totValue"));
                res.TaxId = Reader.GetInt32(Reader.GetOrdinal("TaxId"));
                res.DiscountValue = Reader["DiscountValue"] as string;
                res.DiscountId = Reader.GetInt32(Reader.GetOrdinal("DiscountId"));
                res.theProjectId = Reader.GetInt64(Reader.GetOrdinal("theProjectId"));
                res.ImagesCount = Reader.GetInt32(Reader.GetOrdinal("ImagesCount"));
                ret.Add(res);
            }
            Reader.Close();
            MySQLClass.cmd1.Parameters.Clear();

            foreach (Invoices inv in ret)
                inv.InvoiceDetailList = inv.retreiveInvoiceDetList(MySQLClass.cmd1, "InvoicesDet", 0);

            return ret;
        }


        /// <summary>
        /// Builds a report table of purchase invoices whose manualid equals type, dated from dfrom
        /// to dto, with at least one line whose status is not 'G'. AccID, ProjectId, ItemId and
        /// UserId each add their filter only when not blank or whitespace, so an empty value means
        /// no limit. The inner DISTINCT spans invoice id, money statement and account, so an
        /// invoice linked to two money entries with different moneystring texts yields two rows
        /// with the same Number.
        /// </summary>
        public static DataTable allNotReadyInvoice(string type, string dfrom, string dto, string AccID="",string ProjectId="",string ItemId="" , string UserId="")
        {

            // The outer WHERE keeps an invoice only if the item type of one of its lines is
            // 'a_VegetableMarket'; LIMIT 1 takes whichever line the server returns first, so an
            // invoice mixing produce-market and other items may be kept or dropped depending on
            // which line comes back.
            MySQLClass.cmd1.CommandText = " SELECT invoiceid as 'Number',moneystring AS 'Statement',manualid as 'ManualNumber',totvalue AS 'Value',invoicetype  AS 'Type',accountstring AS 'Account',DATE_Format(invoicedate,'%Y-%m-%d') AS 'Date'" + Environment.NewLine +
                                      " FROM invoices AS inv JOIN" + Environment.NewLine +
                                      " (SELECT Mdet.theinvoiceid, Mdet.moneystring, acc.accountstring FROM" + Environment.NewLine +
                                      " (SELECT DISTINCT invoiceid AS theinvoiceid,m.moneystring,inv.theaccountid FROM invoices AS inv " + Environment.NewLine +
                                      " LEFT JOIN moneydet AS md ON md.theinvoiceid = inv.invoiceid "+ Environment.NewLine +
                                      " LEFT JOIN money AS m ON m.moneyid = md.moneyid "+ Environment.NewLine +
                                      " WHERE inv.invoicetype = 'Buy' " + ((!string.IsNullOrWhiteSpace(UserId))? "AND m.moneyuserid = @UserId " : "") + " AND inv.invoiceid IN (SELECT theinvoiceid FROM invoicesdet" + Environment.NewLine +
                                      " WHERE STATUS != 'G' ) AND inv.manualid = @type " + Environment.NewLine +
                                      " AND DATE(invoicedate)BETWEEN DATE(@dfrom) AND DATE(@dto)" + Environment.NewLine + ((!string.IsNullOrWhiteSpace(AccID)) ? "  AND  inv.theaccountid = @AccID  " : "")
                                      + Environment.NewLine + ((!string.IsNullOrWhiteSpace(ProjectId)) ? " AND  inv.theprojectid = @ProjectId " : "") + Environment.NewLine +
                                      " ) AS Mdet LEFT JOIN accounts AS acc" + Environment.NewLine +
                                      " ON acc.accountid = Mdet.theaccountid ) AS MAcc" + Environment.NewLine +
                                      " ON MAcc.theinvoiceid = inv.invoiceid" + Environment.NewLine + ((!string.IsNullOrWhiteSpace(ItemId)) ? " RIGHT JOIN (SELECT DISTINCT theinvoiceid FROM invoicesdet WHERE theitemid = @ItemId) AS ChekcItems " +
                                      " ON ChekcItems.theinvoiceid = inv.invoiceid" + Environment.NewLine : "") + " WHERE (SELECT itemtype FROM items WHERE itemid IN (SELECT theitemid FROM invoicesdet WHERE theinvoiceid = invoiceid) LIMIT 1) IN ('a_VegetableMarket'); ";
            // Every parameter is always added, even when its filter text was left out of the
            // query; an added parameter the SQL does not name is not referenced by it.
            MySQLClass.cmd1.Parameters.Clear();
            // type is matched against inv.manualid, not against invoicetype, which the query fixes
            // to 'Buy'. When UserId is set, the test on m.moneyuserid drops invoices with no money
            // entry, because the LEFT JOIN leaves m NULL for them.
            MySQLClass.cmd1.Parameters.AddWithValue("@type", type);
            // dfrom and dto pass through DATE(), so only the day counts and both end days are
            // included.
            MySQLClass.cmd1.Parameters.AddWithValue("@dfrom", dfrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@dto", dto);
            MySQLClass.cmd1.Parameters.AddWithValue("@AccID", AccID);
            MySQLClass.cmd1.Parameters.AddWithValue("@ProjectId", ProjectId);
            MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId);
            MySQLClass.cmd1.Parameters.AddWithValue("@UserId", UserId);
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            DataSet ds = new DataSet();
            da.Fill(ds);
            MySQLClass.cmd1.Parameters.Clear();
            // Fill creates one table for the single SELECT, so Tables[0] is the result; it is
            // empty when no invoice matches.
            return ds.Tables[0];
        }

    }
}
