/*
 * Builds invoice reports as SQL on the shared MySQLClass.cmd1. Each method clears the parameters,
 * joins optional filter pieces into one command text, binds the values, and fills a DataTable or
 * reads a single value. allReadyInvoice and ReadyInvoiceForPrint list invoices whose lines all
 * have status 'G'. CostByDate compares costs and prices across a period, FirstPeriodTotal and
 * EndPeriodTotal value the stock at a date, and allInvoices is the filtered invoice list. The cost
 * methods create temporary tables and then query them, so they need cmd1 to keep one connection
 * between statements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public partial class Invoices : ICloneable
    {
        /// <summary>
        /// type is matched against inv.manualid, while invoicetype is always 'Buy' here. An invoice
        /// with any invoicesdet line whose STATUS isn't 'G' is dropped entirely.
        /// </summary>
        public static DataTable allReadyInvoice(string type, string dfrom, string dto, string AccID = "", string ProjectId = "",
                                                string ItemId = "" , string UserId = "")
        {
            var whereDate = " AND DATE(invoicedate) BETWEEN DATE(@DFrom) AND DATE(@DTo) ";
            var whereRet = "";
            // A leading X changes the date filter: "X5" becomes type "5". The query then keeps Buy
            // invoices named as relatedinvoiceid in costsdet by some Sell invoice dated in the
            // range, instead of testing the Buy invoice's own date.
            if (type.StartsWith("X"))
            {
                type = type.Substring(1); // important
                whereRet =
                    " AND inv.invoiceid in (SELECT DISTINCT cd.relatedinvoiceid FROM invoices AS i LEFT JOIN costsdet AS cd ON cd.theinvoiceid = i.invoiceid " +
                    " WHERE DATE(i.invoicedate) BETWEEN DATE(@DFrom) AND DATE(@DTo) AND i.invoicetype = 'Sell' AND cd.relatedinvoiceid != 0)";
                whereDate = "";
            }

            MySQLClass.cmd1.Parameters.Clear();
            // With an ItemId, the right join to the invoices holding that item, together with the
            // WHERE on inv, keeps only those invoices. DISTINCT folds the rows repeated by the
            // joins to moneydet and money.
            MySQLClass.cmd1.CommandText =
                "SELECT DISTINCT md.theinvoiceid AS 'Number',moneystring AS 'Statement',manualid AS 'ManualNumber',totvalue AS 'Value',invoicetype  AS 'Type', " + Environment.NewLine +
                " accountstring AS 'Account',DATE_FORMAT(invoicedate, '%Y-%m-%d') AS 'Date' " + Environment.NewLine +
                " FROM invoices AS inv " + Environment.NewLine +
                " JOIN moneydet AS md ON md.theinvoiceid = inv.invoiceid " + Environment.NewLine +
                " JOIN money AS m ON m.moneyid = md.moneyid " + Environment.NewLine +
                " JOIN accounts AS acc ON acc.accountid = inv.theaccountid " + Environment.NewLine +
                (!string.IsNullOrWhiteSpace(ItemId) ? " RIGHT JOIN (SELECT DISTINCT theinvoiceid FROM invoicesdet WHERE theitemid = @ItemId) AS ChekcItems " + Environment.NewLine +
                                                      " ON ChekcItems.theinvoiceid = inv.invoiceid"
                                                      + Environment.NewLine : "") +
                " WHERE inv.invoicetype = 'Buy' " + (!string.IsNullOrWhiteSpace(UserId) ? " AND m.moneyuserid = @UserId " : "") + Environment.NewLine +
                " AND inv.invoiceid NOT IN(SELECT theinvoiceid FROM invoicesdet " + Environment.NewLine +
                " WHERE STATUS != 'G') " + Environment.NewLine +
                (!string.IsNullOrWhiteSpace(AccID) ? "  AND  inv.theaccountid = @AccID  " : "") + Environment.NewLine +
                (!string.IsNullOrWhiteSpace(ProjectId) ? " AND  inv.theprojectid = @ProjectId " : "") + Environment.NewLine +
                whereRet + Environment.NewLine + " AND inv.manualid = @Type " + Environment.NewLine +
                whereDate;
            // All seven values are bound on every call; a filter left empty has no placeholder in
            // the text, so its value goes unused.
            MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId);
            MySQLClass.cmd1.Parameters.AddWithValue("@UserId", UserId);
            MySQLClass.cmd1.Parameters.AddWithValue("@AccID", AccID);
            MySQLClass.cmd1.Parameters.AddWithValue("@ProjectId", ProjectId);
            MySQLClass.cmd1.Parameters.AddWithValue("@Type", type);
            MySQLClass.cmd1.Parameters.AddWithValue("@DFrom", dfrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@DTo", dto);

            var db = new MySqlDataAdapter(MySQLClass.cmd1);
            var ds = new DataSet();
            db.Fill(ds);
            // Cleared after the fill so these values don't reach the next statement on the shared
            // command.
            MySQLClass.cmd1.Parameters.Clear();

            return ds.Tables[0];
        }

        /// <summary>
        /// Gives print rows for the chosen ids among the invoices whose lines are all 'G', matching
        /// manualid to type and, unless SameDaybtw, invoice dates to the range. C5 is the account's
        /// specialid read as a percent of the linked cost sum C6. C8 is that share and C9 the rest,
        /// so a sum of 200 with specialid 5 gives C8 10.00 and C9 190.00.
        /// </summary>
        public static DataTable ReadyInvoiceForPrint(string type, string dfrom, string dto, string invSIds, bool SameDaybtw)
        {
            MySQLClass.cmd1.Parameters.Clear();
            var idNames = new List<string>();
            // Each non-blank id gets its own parameter: "12, ,15" binds @InvId0 = "12" and @InvId1
            // = "15", and the query ends with IN (@InvId0,@InvId1).
            foreach (var id in invSIds.Split(','))
            {
                if (string.IsNullOrWhiteSpace(id))
                    continue;
                var idName = "@InvId" + idNames.Count;
                idNames.Add(idName);
                MySQLClass.cmd1.Parameters.AddWithValue(idName, id.Trim());
            }
            MySQLClass.cmd1.Parameters.AddWithValue("@Type", type);
            MySQLClass.cmd1.Parameters.AddWithValue("@DFrom", dfrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@DTo", dto);

            // An invoice is linked to its account only through money rows of type 'Invoice_B' with
            // moneydettype 1. The cost side groups costsdet by relatedinvoiceid over the lines of
            // the cost invoices. Each line adds ABS(quantity × price), or ABS(col1 × price) when
            // col1 isn't 0. qnt is the negated quantity sum and wt the col1 sum, and C7 shows wt
            // only when it isn't 0.
            MySQLClass.cmd1.CommandText =
                "SELECT invdata.invoiceid AS 'C1',invdata.typecntr AS 'C2',invdata.accountstring AS 'C3', concat(DATE(invdata.invoicedate),' ') AS 'C4',(IFNULL(invdata.specialid,0)+0) AS 'C5',format(IFNULL(invcost.Sum,0),2) AS 'C6' "+ Environment.NewLine +
                " ,CONCAT('عدد ',IFNULL(invcost.qnt,0),IF(IFNULL(invcost.wt,0) != 0,concat(' | ','وزن ', invcost.wt),' ') ) AS 'C7' ,format((IFNULL(invcost.Sum,0) * (IFNULL(invdata.specialid,0) / 100)),2) AS 'C8' , format((IFNULL(invcost.Sum,0)- (IFNULL(invcost.Sum,0) * (IFNULL(invdata.specialid,0) / 100))),2) AS 'C9' ,'0' AS 'C10' , " + Environment.NewLine +
                " '0' AS 'C11' , ' ' as 'C12',invdata.invoicenote AS 'C13' " + Environment.NewLine +
                " FROM(SELECT invoiceid, moneystring, accountstring, specialid, invoicedate,Macc.typecntr,invoicenote " + Environment.NewLine +
                " FROM invoices AS inv  JOIN" + Environment.NewLine +
                " (SELECT Mdet.theinvoiceid, Mdet.moneystring, acc.accountstring, acc.specialid,Mdet.typecntr FROM " + Environment.NewLine +
                " (SELECT theinvoiceid, moneystring, theaccountid ,typecntr FROM money  JOIN" + Environment.NewLine +
                " (SELECT * FROM moneydet WHERE moneydettype = 1) AS det " + Environment.NewLine +
                " ON money.moneyid = det.moneyid WHERE money.moneytype = 'Invoice_B' ) AS Mdet  JOIN accounts AS acc" + Environment.NewLine +
                " ON acc.accountid = Mdet.theaccountid) AS MAcc" + Environment.NewLine +
                " ON MAcc.theinvoiceid = inv.invoiceid" + Environment.NewLine +
                " WHERE inv.invoiceid NOT IN(SELECT theinvoiceid FROM invoicesdet " + Environment.NewLine +
                " WHERE STATUS != 'G' ) and inv.manualid = @Type " + Environment.NewLine +
                (SameDaybtw ? " " : " AND DATE(invoicedate) BETWEEN DATE(@DFrom) AND DATE(@DTo)") + Environment.NewLine +
                " ) AS invdata LEFT JOIN " + Environment.NewLine +
                "(SELECT relatedinvoiceid AS theinvoiceid,TRUNCATE(SUM(ABS(IF(invdet.Col1 =0,invdet.quantity*invdet.price,invdet.col1*invdet.price))),2) AS `Sum`  " + Environment.NewLine +
                ",ROUND(SUM(invdet.quantity * -1),1) AS qnt, ROUND(SUM(invdet.col1),1)AS wt" + Environment.NewLine +
                " FROM costsdet AS invcost" + Environment.NewLine +
                " LEFT JOIN invoicesdet AS invdet ON invdet.theinvoiceid = invcost.theinvoiceid" + Environment.NewLine +
                " WHERE relatedinvoiceid IN(SELECT DISTINCT theinvoiceid FROM invoicesdet WHERE STATUS = 'G')" + Environment.NewLine +
                " GROUP BY relatedinvoiceid" + Environment.NewLine +
                " ) AS invcost ON invdata.invoiceid = invcost.theinvoiceid where invdata.invoiceid in (" + string.Join(",", idNames) + ");" + Environment.NewLine;

            var db = new MySqlDataAdapter(MySQLClass.cmd1);
            var ds = new DataSet();
            db.Fill(ds);
            MySQLClass.cmd1.Parameters.Clear();

            return ds.Tables[0];
        }

        /// <summary>
        /// Builds two sets of temporary tables, set 1 for before dfrom and set 2 for up to and
        /// including dto. It then lists each item's cost, price, quantity and values for both sets.
        /// A storeid of "-1" means every store, and DecPlaces sets the decimals of the printed
        /// numbers.
        /// </summary>
        public static DataTable CostByDate(string dfrom, string dto, double percent, string storeid, int DecPlaces = 2)
        {
            // Both sets are dropped first, because temporary tables stay on the connection and a
            // repeat call would otherwise fail on CREATE.
            var drop = "DROP TEMPORARY TABLE IF EXISTS fqntXXX;" + Environment.NewLine + "DROP TEMPORARY TABLE IF EXISTS fcostXXX;" + Environment.NewLine + "DROP TEMPORARY TABLE  IF EXISTS fprcXXX;" + Environment.NewLine;
            drop = drop.Replace("XXX", "1") + drop.Replace("XXX", "2");

            // Sums the quantity of each item's invoice lines, and the store filter applies only
            // here. An item with no lines gets the cutoff date itself from IFNULL, so it passes
            // the <= of set 2 and fails the < of set 1. The final IFNULL makes its quantity 0
            // either way.
            var fqnt = "CREATE TEMPORARY TABLE fqntXXX AS (SELECT itemid,IFNULL(SUM(Quantity),0) AS qnt " + Environment.NewLine +
                       "FROM  items AS it LEFT JOIN invoicesdet AS idet ON idet.theitemid = it.itemid " + Environment.NewLine +
                       "LEFT JOIN invoices AS i ON i.invoiceid = idet.theinvoiceid " + Environment.NewLine +
                       "WHERE " + (storeid == "-1" ? "" : " StoreId = @StoreId AND ") + " IFNULL(DATE(i.invoicedate),'XDATE') <= DATE('XDATE') " + Environment.NewLine +
                       "GROUP BY itemid); " + Environment.NewLine + Environment.NewLine;

            // Weighted average cost of Buy and ReturnBuy lines: 10 at 5 and 10 at 7 give 120 / 20
            // = 6.00.
            var fcost = "CREATE TEMPORARY TABLE fcostXXX AS (SELECT theitemid, ROUND(SUM(quantity * price) / SUM(quantity) , 2) as cost " + Environment.NewLine +
                        "FROM invoicesdet JOIN invoices ON theinvoiceid = invoiceid WHERE invoicetype IN ('Buy', 'ReturnBuy') AND DATE(invoicedate) <= 'XDATE' " + Environment.NewLine +
                        "GROUP BY theitemid); " + Environment.NewLine + Environment.NewLine;

            // One price per item from Buy lines up to the cutoff, with the inner query ordered
            // newest first.
            var fprc = "CREATE TEMPORARY TABLE fprcXXX AS (SELECT theitemid, price " + Environment.NewLine +
                       "FROM(SELECT theitemid, price, invoicedate FROM invoicesdet JOIN invoices ON theinvoiceid = invoiceid WHERE invoicetype = 'Buy' AND DATE(invoicedate) <= 'XDATE' ORDER BY invoicedate DESC) AS subt " + Environment.NewLine +
                       "GROUP BY theitemid); " + Environment.NewLine + Environment.NewLine;

            var joiners = "LEFT JOIN fqntXXX ON i.itemid = fqntXXX.itemid " + Environment.NewLine +
                          "LEFT JOIN fcostXXX ON i.itemid = fcostXXX.theitemid " + Environment.NewLine +
                          "LEFT JOIN fprcXXX ON i.itemid = fprcXXX.theitemid " + Environment.NewLine;

            MySQLClass.cmd1.Parameters.Clear();
            // Set 1 turns every <= into < and uses @DFrom, so it covers only days before dfrom.
            // Set 2 keeps <= with @DTo, so dto itself is included.
            MySQLClass.cmd1.CommandText = drop +
                                          fqnt.Replace("XXX", "1").Replace("<=", "<").Replace("'XDATE'", "@DFrom") + fcost.Replace("XXX", "1").Replace("<=", "<").Replace("'XDATE'", "@DFrom") + fprc.Replace("XXX", "1").Replace("<=", "<").Replace("'XDATE'", "@DFrom") +
                                          fqnt.Replace("XXX", "2").Replace("'XDATE'", "@DTo") + fcost.Replace("XXX", "2").Replace("'XDATE'", "@DTo") + fprc.Replace("XXX", "2").Replace("'XDATE'", "@DTo");
            MySQLClass.cmd1.Parameters.AddWithValue("@DFrom", dfrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@DTo", dto);
            MySQLClass.cmd1.Parameters.AddWithValue("@StoreId", storeid);
            // Runs the drops and creates as one batch; the SELECT below must use the same
            // connection to see them.
            MySQLClass.cmd1.ExecuteNonQuery();
            MySQLClass.cmd1.Parameters.Clear();

            // C2–C6 describe set 1 and C7–C11 set 2. FORMAT adds thousands separators, which
            // REPLACE strips, so 1234.5 with 2 decimals becomes "1234.50". C12 and C13 are 1 when
            // cost and price differ by more than percent of the cost: cost 10, price 12 and
            // percent 15 give 20 > 15, so 1. A zero cost divides to NULL, which IFNULL turns into
            // 0. Items of type 'c_cont' are left out.
            MySQLClass.cmd1.CommandText = "SELECT itemString AS 'C1',REPLACE(FORMAT(IFNULL(fcost1.cost,0)," + DecPlaces + "), ',', '') AS 'C2',REPLACE(FORMAT(IFNULL(fprc1.price,0)," + DecPlaces + "), ',', '') AS 'C3'," + Environment.NewLine +
                                          " REPLACE(FORMAT(IFNULL(fqnt1.qnt,0)," + DecPlaces + "), ',', '') AS 'C4',REPLACE(FORMAT(IFNULL(fqnt1.qnt * fcost1.cost,0)," + DecPlaces + "), ',', '') AS 'C5'," + Environment.NewLine +
                                          " REPLACE(FORMAT(IFNULL(fqnt1.qnt * fprc1.price,0)," + DecPlaces + "), ',', '') AS 'C6',REPLACE(FORMAT(IFNULL(fcost2.cost,0)," + DecPlaces + "), ',', '') AS 'C7'," + Environment.NewLine +
                                          " REPLACE(FORMAT(IFNULL(fprc2.price,0)," + DecPlaces + "), ',', '') AS 'C8',REPLACE(FORMAT(IFNULL(fqnt2.qnt,0)," + DecPlaces + "), ',', '') AS 'C9'," + Environment.NewLine +
                                          " REPLACE(FORMAT(IFNULL(fqnt2.qnt * fcost2.cost,0)," + DecPlaces + "), ',', '') AS 'C10',REPLACE(FORMAT(IFNULL(fqnt2.qnt * fprc2.price,0)," + DecPlaces + "), ',', '') AS 'C11', " + Environment.NewLine +
                                          " IFNULL(ABS(((SELECT C2) - (SELECT C3)) * 100 / (SELECT C2)) > " + percent + ",0) AS 'C12',IFNULL(ABS(((SELECT C7) - (SELECT C8)) * 100 / (SELECT C7)) > " + percent + ",0) AS 'C13' " + Environment.NewLine +
                                          "FROM items AS i " + Environment.NewLine +
                                          joiners.Replace("XXX", "1") + joiners.Replace("XXX", "2") + "WHERE i.itemtype != 'c_cont';";

            var db = new MySqlDataAdapter(MySQLClass.cmd1);
            var ds = new DataSet();
            // The parameters were cleared before this SELECT, which needs none.
            db.Fill(ds);

            return ds.Tables[0];
        }

        /// <summary>
        /// Values the stock before FDate as the sum over items of quantity × price. PriceType 0
        /// prices each item at its weighted Buy and ReturnBuy cost before that day. Any other value
        /// uses a Buy price taken from lines ordered newest first. StoreId 0 takes every store.
        /// </summary>
        public static string FirstPeriodTotal(string FDate, int PriceType, long StoreId)
        {
            string whatPrice = "";
            if (PriceType == 0)
                whatPrice = "SELECT theitemid, ROUND(IFNULL(SUM(quantity * price) / SUM(quantity), 0) , 2) AS price " + Environment.NewLine +
                            "FROM invoicesdet JOIN invoices ON theinvoiceid = invoiceid WHERE invoicetype IN ('Buy', 'ReturnBuy') AND DATE(invoicedate) < DATE(@FDate) " + Environment.NewLine +
                            "GROUP BY theitemid " + Environment.NewLine;
            else
                whatPrice = "SELECT theitemid, price " + Environment.NewLine +
                            "FROM(SELECT theitemid, price, invoicedate FROM invoicesdet JOIN invoices ON theinvoiceid = invoiceid WHERE invoicetype = 'Buy' AND DATE(invoicedate) < DATE(@FDate) ORDER BY invoicedate DESC) AS subt " + Environment.NewLine +
                            "GROUP BY theitemid" + Environment.NewLine;


            // Only items with a row in fprc1 are counted, since the join to it is inner. The DROP
            // first clears any fprc1 left on the connection, including one made by CostByDate.
            MySQLClass.cmd1.CommandText = "DROP TEMPORARY TABLE  IF EXISTS fprc1; " + Environment.NewLine +
                                           "CREATE TEMPORARY TABLE fprc1 AS(" + whatPrice + ");" + Environment.NewLine +
                                           "SELECT IFNULL(SUM(TotQnt * price),0) FROM( " + Environment.NewLine +
                                           "SELECT fprc1.theitemid, SUM(quantity) AS TotQnt, fprc1.price " + Environment.NewLine +
                                           "FROM invoicesdet JOIN invoices ON invoiceid = theinvoiceid " + Environment.NewLine +
                                           "JOIN fprc1 ON fprc1.theitemid = invoicesdet.theitemid " + Environment.NewLine +
                                           "WHERE " + (StoreId == 0 ? "" : " storeid = '" + StoreId + "' AND ") + " DATE(invoicedate) < DATE(@FDate) GROUP BY theitemid) AS RS; " + Environment.NewLine;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@FDate", FDate);

            string Result = "0.0";
            // The reader gets the SELECT's single row, since DROP and CREATE return no result set;
            // the starting "0.0" would stay only if no row were read.
            var reader = MySQLClass.cmd1.ExecuteReader();
            if (reader.Read())
                Result = reader.GetValue<string>(0);
            // Closed before the parameters are cleared, so the connection is free for the next
            // command on cmd1.
            reader.Close();
            MySQLClass.cmd1.Parameters.Clear();
            return Result;
        }

        /// <summary>
        /// Works like FirstPeriodTotal but up to and including EDate. Lines are also joined to
        /// items, so a line whose item is missing from items isn't counted.
        /// </summary>
        public static string EndPeriodTotal(string EDate, int PriceType, long StoreId)
        {
            string whatPrice = "";
            if (PriceType == 0)
                whatPrice = "SELECT theitemid, ROUND(IFNULL(SUM(quantity * price) / SUM(quantity), 0) , 2) AS price " + Environment.NewLine +
                            "FROM invoicesdet JOIN invoices ON theinvoiceid = invoiceid WHERE invoicetype IN ('Buy', 'ReturnBuy') AND DATE(invoicedate) <= DATE(@EDate) " + Environment.NewLine +
                            "GROUP BY theitemid " + Environment.NewLine;
            else
                whatPrice = "SELECT theitemid, price " + Environment.NewLine +
                            "FROM(SELECT theitemid, price, invoicedate FROM invoicesdet JOIN invoices ON theinvoiceid = invoiceid WHERE invoicetype = 'Buy' AND DATE(invoicedate) <= DATE(@EDate) ORDER BY invoicedate DESC) AS subt " + Environment.NewLine +
                            "GROUP BY theitemid" + Environment.NewLine;


            MySQLClass.cmd1.CommandText = "DROP TEMPORARY TABLE  IF EXISTS fprc1; " + Environment.NewLine +
                                           "CREATE TEMPORARY TABLE fprc1 AS(" + whatPrice + ");" + Environment.NewLine +
                                           "SELECT IFNULL(SUM(TotQnt * price),0) FROM( " + Environment.NewLine +
                                           "SELECT fprc1.theitemid, SUM(quantity) AS TotQnt, fprc1.price " + Environment.NewLine +
                                           "FROM invoicesdet JOIN invoices ON theinvoiceid = invoiceid " + Environment.NewLine +
                                           "JOIN items ON itemid = theitemid " + Environment.NewLine +
                                           "JOIN fprc1 ON fprc1.theitemid = invoicesdet.theitemid " + Environment.NewLine +
                                           "WHERE " + (StoreId == 0 ? "" : " storeid = '" + StoreId + "' AND ") + " DATE(invoicedate) <= DATE(@EDate) " + Environment.NewLine +
                                           "GROUP BY theitemid) AS RS; " + Environment.NewLine;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@EDate", EDate);


            string Result = "0.0";
            var reader = MySQLClass.cmd1.ExecuteReader();
            if (reader.Read())
                Result = reader.GetValue<string>(0);
            reader.Close();
            MySQLClass.cmd1.Parameters.Clear();

            return Result;
        }

        /// <summary>
        /// Lists invoices dated from date1 to date2 with optional filters. It always hides money-in
        /// and money-out records, invoices with ManualId '***' and the types the user may not see.
        /// These defaults mean no filter: type "", AccountId "0", resourceId 0, ProjectId "0",
        /// ManualId "", UserId "", PlaceId "" and ClosedNoClosed null; a storeid of "-1" means
        /// every store.
        /// </summary>
        public static DataTable allInvoices(DateTime date1, DateTime date2, string type = "", string AccountId = "0",
                                            int resourceId = 0, string ManualId = "", string ProjectId = "0",
                                            string ItemName = "", bool showZeroInvoices = false,
                                            string storeid = "", string UserId = "", bool showdisc = false,
                                            string noteStr = "",
                                            string ContainItem = "", bool? ClosedNoClosed = null, string PlaceId = "")
        {
            var whereVal5 = "";
            // Zero-value invoices are hidden unless asked for, and totValue > 0 also drops
            // negative totals.
            if (!showZeroInvoices)
                whereVal5 = " AND i.totValue > 0 ";

            var showAccountString = "ac.AccountString";
            var SqlJoinAcc = "";
            // With OrderAll-DifferentLang set to "Y", the account name comes from words for the
            // current language, falling back to AccountString when that word is NULL or empty.
            if (SystemOptions.GetVal("OrderAll-DifferentLang") == "Y")
            {
                showAccountString = "IF(wrd.WordString IS NULL OR wrd.WordString = '',AccountString,wrd.WordString)";
                SqlJoinAcc = "LEFT JOIN words AS wrd ON wrd.WordId = accountid AND wrd.type = 'Acc' AND wrd.LangId = '" +
                             GlobalVars.lang + "' ";
            }

            var filterParams = new List<MySqlParameter>();
            // An ItemName starting with SEPD2 carries an item id after that character. An item of
            // type 'c_cont' matches every item whose Itemparent starts with the id, and any other
            // item matches only itself.
            if (!string.IsNullOrWhiteSpace(ItemName))
                if (ItemName.StartsWith(GlobalVars.SEPD2.ToString()))
                {
                    if (Items.retreiveItemType(ItemName.Substring(1), null).ToLower() == "c_cont")
                    {
                        filterParams.Add(new MySqlParameter("@ItemParent", ItemName.Substring(1)));
                        ItemName = " AND it.Itemparent LIKE CONCAT(@ItemParent, '%') ";
                    }
                    else
                    {
                        filterParams.Add(new MySqlParameter("@ItemNameId", ItemName.Substring(1)));
                        ItemName = " AND it.ItemId = @ItemNameId ";
                    }
                }
                else
                {
                    // Free text: each space-separated term, after StringChange, must occur within
                    // one field, and the fields itemid, ItemString, Prop6 and barcode are tried in
                    // turn. For "red cup" the filter reads: itemid has red AND cup, OR ItemString
                    // has both, and so on, because AND binds before OR.
                    var whereBarcode = "";
                    var whereBarcode2 = "";
                    var whereBarcode3 = "";
                    var whereBarcode4 = "";
                    var UnitBarcodes = SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y");
                    var Explodes = ItemName.Split(' ');

                    var checkQnt = "";
                    for (var i = 0; i < Explodes.Length; i++)
                        if (!Explodes[i].Equals(""))
                        {
                            checkQnt = FunctionsClass.StringChange(Explodes[i]);
                            if (!string.IsNullOrWhiteSpace(checkQnt))
                            {
                                if (!string.IsNullOrWhiteSpace(whereBarcode))
                                {
                                    whereBarcode += " AND ";
                                    whereBarcode2 += " AND ";
                                    whereBarcode3 += " AND ";
                                    whereBarcode4 += " AND ";
                                }

                                // Named by the term's place in the split, so "a  b" gives
                                // @ItemTerm0 and @ItemTerm2, and the names stay unique despite
                                // skipped empties.
                                var termParam = "@ItemTerm" + i;
                                filterParams.Add(new MySqlParameter(termParam, checkQnt));
                                whereBarcode += "it.itemid like CONCAT('%', " + termParam + ", '%')";
                                whereBarcode2 += "it.ItemString like CONCAT('%', " + termParam + ", '%') ";
                                whereBarcode3 += "it.Prop6 like CONCAT('%', " + termParam + ", '%')";
                                // With Items-Unit-Equivalent set to "Y", the unit barcode from
                                // itemunitequivalent is searched as well.
                                whereBarcode4 += "it.barcode like CONCAT('%', " + termParam + ", '%') " + (UnitBarcodes ? " OR itu.barcode like CONCAT('%', " + termParam + ", '%') " : "");
                            }
                        }

                    // The OR joins are added only when at least one term survived.
                    if (whereBarcode != "")
                    {
                        whereBarcode += " OR ";
                        whereBarcode2 += " OR ";
                        whereBarcode3 += " OR ";
                        ItemName = " AND (" + whereBarcode + whereBarcode2 + whereBarcode3 + whereBarcode4 + ") ";
                    }
                }

            // Every note term must appear in InvoiceNote. The loop leaves a trailing "AND ", which
            // the Substring cuts off by its four characters.
            if (!string.IsNullOrWhiteSpace(noteStr))
            {
                var noteExplodes = noteStr.Split(' ');
                var noteWhereSt = "";
                noteStr = "";
                for (var i = 0; i < noteExplodes.Length; i++)
                    if (!noteExplodes[i].Equals(""))
                    {
                        noteWhereSt = FunctionsClass.StringChange(noteExplodes[i]);
                        if (!string.IsNullOrWhiteSpace(noteWhereSt))
                        {
                            var noteParam = "@NoteTerm" + i;
                            filterParams.Add(new MySqlParameter(noteParam, noteWhereSt));
                            noteStr += " i.InvoiceNote like CONCAT('%', " + noteParam + ", '%') AND ";
                        }
                    }

                if (!string.IsNullOrWhiteSpace(noteStr))
                    noteStr = " AND " + noteStr.Substring(0, noteStr.Length - 4);
            }

            // Date-Filter-Values is split on |. When its third or fourth piece isn't "N", the Date
            // column also shows the time. A value with fewer pieces throws, is caught, and keeps
            // the date alone.
            var dateFormatSt = SystemOptions.GetVal("Date-Filter-Values").Split('|');
            var DatestrMobile = "";
            try
            {
                if (dateFormatSt[2] != ("N") || dateFormatSt[3] != ("N")) // Show Time
                    DatestrMobile = " %h:%i %p";
            }
            catch
            {
            }

            var InvoClose = "";
            var CloseWhere = "";
            // null adds no join or filter; true keeps closed invoices, and false keeps open ones
            // plus those with no InvoiceClosed row.
            if (ClosedNoClosed.HasValue)
            {
                InvoClose = " LEFT JOIN InvoiceClosed AS inc ON inc.theInvoiceId = i.invoiceid " + Environment.NewLine;
                if (ClosedNoClosed.Value)
                    CloseWhere = " AND inc.IsClosed ";
                else
                    CloseWhere = " AND (!inc.IsClosed OR ISNULL(inc.IsClosed)) ";
            }

            // Each filter piece below is added only when its argument differs from the no-filter
            // default. Every Invoices-See privilege that isn't "T" excludes one invoice type.
            // AccountId is placed right after ac.AccountId, so it carries its own comparison, such
            // as "= 5".
            MySQLClass.cmd1.Parameters.Clear();
            // bool ToString gives "True" or "False", which MySQL reads as TRUE and FALSE. So Value
            // shows totValue only for invoice types whose price privilege is "T", and '****'
            // otherwise. The last column turns a discount such as "10%" into an amount: a total of
            // 90 gives 90 × 100 / (100 − 10) − 90 = 10.00. A plain discount is kept as it is.
            // DISTINCT folds the copies made by the joins to lines, items and money rows.
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT i.InvoiceId AS 'Number', " + Environment.NewLine +
                                          " IFNULL(m.MoneyString,CONCAT('فاتورة ',IF(i.InvoiceType = 'Buy','شراء',IF(i.InvoiceType = 'Sell','بيع',IF(i.InvoiceType = 'ReturnSell','مردود بيع','مردود شراء'))),' رقم ','#')) AS 'Statement', " + Environment.NewLine +
                                          " i.ManualId AS 'ManualNumber', IF((" + (GlobalVars.PrivilegesTable["Prices-SeeBuy"].ToString() == "T").ToString() + " AND (i.InvoiceType = 'Buy' || i.InvoiceType = 'ReturnSell' )) || (" + (GlobalVars.PrivilegesTable["Prices-SeeSell"].ToString() == "T").ToString() + " AND (i.InvoiceType = 'Sell' || i.InvoiceType = 'ReturnBuy')) || (" + (GlobalVars.PrivilegesTable["Prices-SeeMachine"].ToString() == "T").ToString() + " AND (i.InvoiceType = 'Machine')),i.totValue,'****') AS 'Value',i.InvoiceType as 'Type'," + Environment.NewLine +
                                          " " + showAccountString + " AS 'Account', DATE_FORMAT(i.InvoiceDate,'%Y-%m-%d" + DatestrMobile + "') AS 'Date',IFNULL(IF(i.`discountvalue` LIKE '%\\%%',IF(LEFT(i.DiscountValue,LENGTH(i.`discountvalue`)-1) = '' OR LEFT(i.DiscountValue,LENGTH(i.`discountvalue`)-1) = NULL,0 , FORMAT(i.`totvalue` * 100 / (100-LEFT(i.DiscountValue,LENGTH(i.`discountvalue`)-1)) - i.`totvalue`, 2)), i.`discountvalue`),0) as 'Total' " + Environment.NewLine +
                                          " FROM invoices AS i " + Environment.NewLine +
                                          InvoClose +
                                          " LEFT JOIN moneydet AS mdet ON i.InvoiceId= mdet.theInvoiceId " + Environment.NewLine +
                                          " LEFT JOIN money AS m ON mdet.MoneyId = m.MoneyId " + Environment.NewLine +
                                          " LEFT JOIN accounts AS ac ON i.theAccountId=ac.AccountId " + Environment.NewLine +
                                          " LEFT JOIN invoicesdet as idet on idet.theinvoiceid = i.invoiceid " + Environment.NewLine +
                                          " LEFT JOIN items as it on it.itemid = idet.theitemid " + Environment.NewLine +
                                          " LEFT JOIN itemunitequivalent AS itu ON itu.id = spcol8 " + Environment.NewLine +
                                          " " + SqlJoinAcc + " " + Environment.NewLine +
                                          (PlaceId != "" ? " JOIN places AS p ON p.addressid = ac.Address " : " ") + Environment.NewLine +
                                          " WHERE i.InvoiceDate BETWEEN '" + date1.ToString(GlobalVars.DateTimeFormat) + "' AND '" + date2.ToString(GlobalVars.DateTimeFormat) + "' " + Environment.NewLine +
                                          " AND IFNULL(m.moneytype,'') != 'MoneyIn' AND IFNULL(m.moneytype,'') != 'MoneyOut'" + Environment.NewLine +
                                          (storeid == "-1" ? "" : "AND idet.storeid = @StoreId ") + Environment.NewLine +
                                          (type == "" ? "" : "AND i.InvoiceType = @Type ") + Environment.NewLine +
                                          (resourceId == 0 ? "" : " AND i.resourceId = " + resourceId) + Environment.NewLine +
                                          (AccountId.Equals("0") ? "" : " AND ac.AccountId " + AccountId + " ") + Environment.NewLine +
                                          (ProjectId.Equals("0") ? "" : " AND i.theprojectId = @ProjectId") + Environment.NewLine +
                                          (ManualId.Equals("") ? "" : " AND i.ManualId like CONCAT('%', @ManualId, '%') ") + Environment.NewLine +
                                          (UserId.Equals("")? "" : " AND m.moneyuserid = @UserId ") + Environment.NewLine +
                                          whereVal5 + Environment.NewLine +
                                          noteStr + Environment.NewLine +
                                          " AND i.ManualId != '***' " + (showdisc ? " AND discountid != 0 " : "") + Environment.NewLine +
                                          (PlaceId != "" ? " AND p.addressid = @PlaceId " : " ") + Environment.NewLine +
                                          CloseWhere +
                                          (!string.IsNullOrWhiteSpace(ContainItem) ? " AND IFNULL(it.itemtype,'') = @ContainItem " : "") +
                                          Environment.NewLine + ItemName + Environment.NewLine +
                                          (GlobalVars.PrivilegesTable["Invoices-SeeBuy"].ToString() == "T" ? "" : " AND i.InvoiceType <> 'Buy' ") + Environment.NewLine +
                                          (GlobalVars.PrivilegesTable["Invoices-SeeReturnBuy"].ToString() == "T" ? "" : " AND i.InvoiceType <> 'ReturnBuy' ") + Environment.NewLine +
                                          (GlobalVars.PrivilegesTable["Invoices-SeeSell"].ToString() == "T" ? "" : " AND i.InvoiceType <> 'Sell' ") + Environment.NewLine +
                                          (GlobalVars.PrivilegesTable["Invoices-SeeReturnSell"].ToString() == "T" ? "" : " AND i.InvoiceType <> 'ReturnSell' ") + Environment.NewLine +
                                          (GlobalVars.PrivilegesTable["Invoices-SeeMachine"].ToString() == "T" ? "" : " AND i.InvoiceType <> 'Machine' ") + Environment.NewLine +
                                          " ORDER BY i.InvoiceDate DESC, i.InvoiceId DESC ;";
            // Bound on every call even when their filter is off; the term parameters gathered
            // above follow.
            MySQLClass.cmd1.Parameters.AddWithValue("@StoreId", storeid);
            MySQLClass.cmd1.Parameters.AddWithValue("@Type", type);
            MySQLClass.cmd1.Parameters.AddWithValue("@ManualId", ManualId);
            MySQLClass.cmd1.Parameters.AddWithValue("@UserId", UserId);
            MySQLClass.cmd1.Parameters.AddWithValue("@PlaceId", PlaceId);
            MySQLClass.cmd1.Parameters.AddWithValue("@ContainItem", ContainItem);
            MySQLClass.cmd1.Parameters.AddWithValue("@ProjectId", ProjectId);
            foreach (var filterParam in filterParams)
                MySQLClass.cmd1.Parameters.Add(filterParam);

            var db = new MySqlDataAdapter(MySQLClass.cmd1);
            var ds = new DataSet();
            db.Fill(ds);
            MySQLClass.cmd1.Parameters.Clear();

            // The last column is the discount Total. Each row whose value parses as a number adds
            // it to DiscountSum, and other rows are skipped.
            var colind = ds.Tables[0].Columns.Count - 1; var DiscountSum = 0.0; double DsCol = 0.0;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    DsCol = 0.0;
                    if (double.TryParse(ds.Tables[0].Rows[i][colind].ToString(), out DsCol))
                    {
                        DiscountSum += DsCol;
                    }
                }
                catch (Exception)
                {
                }
            }
            // Stored in the static OrdersAll.DiscountSum, replacing the value from any earlier
            // call. The column is then removed, so the returned table ends at Date.
            SelveLor.Orders.OrdersAll.DiscountSum = DiscountSum;
            ds.Tables[0].Columns.RemoveAt(ds.Tables[0].Columns.Count - 1);
            return ds.Tables[0];
        }
    }
}
