/*
 * Reads and writes invoice line rows of the invoicesdet MySQL table, and derives stock quantities,
 * prices, cost splits and export text from them. An InvoicesDet object is one line: insert and
 * update write its columns and then rewrite the profile rows held in idetProfList, while the
 * retrieval methods that load profiles do so only after their reader is closed. Most static
 * methods run on the static cmd1 or cmd3 command of MySQLClass, or on a command passed in, and
 * replace its CommandText and usually its Parameters, so calls on one command must not overlap and
 * no setting carries over between them. The cost methods read Buy lines in invoice and detail
 * order and check free stock. They then give out the wanted amount first-in-first-out as
 * (quantity, price) pairs in a list the caller supplies.
 */
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static SelveLor.Classes.Database.MySQLClass;
using static SelveLor.Welcome.Globals.GlobalVars;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// One invoice line: the invoicesdet columns as properties plus its profile list. The attribute
    /// lets the runtime serializer copy it whole.
    /// </summary>
    [Serializable]
    public class InvoicesDet: ICloneable
    {

        /// <summary>
        /// Not part of any SQL in this class; invoiceDetFromOrderDet copies it from the order line
        /// and the constructor starts it as an empty string.
        /// </summary>
        public string DumpVal { get; set; }

        /// <summary>
        /// Also outside the SQL here; both copy helpers carry it over, and the constructor leaves
        /// it null.
        /// </summary>
        public string SerialDumpVal { get; set; }

        /// <summary>
        /// Key of the owning invoice; together with DetId it picks the row in update,
        /// retreiveInvoiceDet and the profile writes.
        /// </summary>
        public long theInvoiceId { get; set; }
        /// <summary>
        /// Signed: the queries here treat positive quantities as stock coming in (Buy filters use
        /// Quantity &gt; 0) and negative ones as stock going out (Sell uses Quantity &lt; 0), so a
        /// plain SUM gives the net balance.
        /// </summary>
        public double Quantity { get; set; }
        /// <summary>
        /// Starts as "B" for new lines and is written back as text.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Col1 to Col4 are doubles; retrieval reads them with GetDouble, which needs a non-NULL
        /// value in the row.
        /// </summary>
        public double Col1 { get; set; }
        public double Col2 { get; set; }
        public double Col3 { get; set; }
        public double Col4 { get; set; }

        /// <summary>
        /// Free text columns; retrieval reads them with 'as string', so a NULL in the table becomes
        /// null here rather than the empty constructor default.
        /// </summary>
        public string Col5 { get; set; }
        public string Col6 { get; set; }

        /// <summary>
        /// Several queries treat SPCol7 as text split by '█' and use the part after the last '█' as
        /// a number; GetItemQuantity divides quantities by it and GetInvoicesDetList sends it as
        /// the unit.
        /// </summary>
        public string SPCol7 { get; set; }
        /// <summary>
        /// FreeQuantityItem compares the whole value with a unit id, GetItemQuantity compares only
        /// the part after the last '█', and updateIDetItemEquivalent rewrites it for one item.
        /// </summary>
        public string SPCol8 { get; set; }
        /// <summary>
        /// Sent as unitquantity by GetInvoicesDetList when the Items-Unit-Equivalent option is "Y".
        /// </summary>
        public string SPCol9 { get; set; }
        /// <summary>
        /// Filters on size compare it exactly; ReadDBData also lets a NULL size match every size
        /// column.
        /// </summary>
        public string Size { get; set; }
        /// <summary>
        /// Trimmed before every write. Lookups either match its end (LIKE '%' + color) or compare
        /// the text after the first '█' (FreeQuantityItem24, LastBuyPrice, ReadDBData), so stored
        /// values may carry a prefix before that marker.
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// ExportInvoicesDet and AndroidInvoicesDet group by tSize and tQnts for items whose type
        /// matches 'a_shoes', and show tQnts with commas turned into '+'.
        /// </summary>
        public string tSize { get; set; }
        public string tQnts { get; set; }

        /// <summary>
        /// A NULL column is read back as 0.
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// Note1 and Note2 are read back as empty strings when NULL.
        /// </summary>
        public string Note1 { get; set; }
        public string Note2 { get; set; }

        /// <summary>
        /// Held as text and defaulted to "0"; DTitemcosts rounds it to two decimals in SQL.
        /// </summary>
        public string InvCost { get; set; }

        // additional for us
        public double Price { get; set; }
        /// <summary>
        /// Line number within its invoice. A value of 0 or less makes insert take the new key from
        /// LAST_INSERT_ID() and store it here.
        /// </summary>
        public int DetId { get; set; }
        /// <summary>
        /// Repair moves lines with StoreId 0 into a given store, and many quantity queries filter
        /// on this column.
        /// </summary>
        public int StoreId { get; set; }
        /// <summary>
        /// Item key as text; checkValidationErrors reports a problem when it is blank or equals the
        /// ItemId of a new Items object.
        /// </summary>
        public string theItemId { get; set; }
        /// <summary>
        /// Part of Quantity already consumed. The cost allocators treat Quantity - Used as what a
        /// line can still give, and retriveInvoiceHasItem drops lines where Used equals Quantity.
        /// </summary>
        public double Used { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone and the original share the same
        /// idetProfList object; adding or removing a profile through one shows in the other.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        // profiles

        public List<InvoicesDetProfiles> idetProfList = new List<InvoicesDetProfiles>();

        /// <summary>
        /// Starts every text column except SerialDumpVal and theItemId as an empty string, Status
        /// as "B" and InvCost as "0"; SerialDumpVal and theItemId stay null and the numbers stay 0.
        /// </summary>
        public InvoicesDet()
        {
            DumpVal = SPCol9 = SPCol8 = SPCol7 = tQnts = tSize = Size = Color = "";
            UnitId = 0;
            Note2 = Note1 = "";
            InvCost = "0";
            Status = "B";
            Col5 = "";
            Col6 = "";
        }

        /// <summary>
        /// Writes this line into Table, which is invoicesdet unless another name is passed and goes
        /// into the SQL text as written, then writes each profile in idetProfList for it. Only
        /// MySqlException is caught: it is logged together with the statement and thrown again; any
        /// other exception reaches the caller without that log entry.
        /// </summary>
        public void insert(MySqlCommand cmd1, string Table = "invoicesdet")
        {
            try
            {
                // A Start/End pair in the stage log, keyed by invoice id and item id, shows which
                // line was being written if the insert fails.
                StaticVars.LogStageInner("Invoice", theInvoiceId.ToString(), "Start ", "Inner InvoicesDet Insert " + theItemId);
                cmd1.CommandText = "INSERT INTO " + Table + "(theInvoiceId, DetId, Quantity, `Status`, Col1, Col2, Col3, Col4, Col5, Col6,SPCol7,SPCol8,SPCol9,Size,Color,tSize,tQnts,UnitId,Note1,Note2,InvCost, Price, StoreId, theItemId,Used ) " +
                    "VALUES (?theInvoiceId, ?DetId, ?Quantity, ?Status, ?Col1, ?Col2, ?Col3, ?Col4, ?Col5, ?Col6,?SPCol7,?SPCol8,?SPCol9,?Size,?Color,?tSize,?tQnts,?UnitId,?Note1,?Note2,?InvCost, ?Price, ?StoreId, ?theItemId,?Used );";

                // With no id yet, the same batch selects LAST_INSERT_ID() after the INSERT, so
                // ExecuteScalar below returns the auto-increment value this insert produced; e.g.
                // DetId 0 going in comes back as 57 when the server generated 57.
                if (DetId <= 0)
                    cmd1.CommandText += "SELECT LAST_INSERT_ID();";

                // The command may have been used before, so its old parameters are removed before
                // the 25 that match the 25 columns of the INSERT are bound.
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", MySqlDbType.Int64)).Value = theInvoiceId;
                cmd1.Parameters.Add(new MySqlParameter("?DetId", MySqlDbType.Int32)).Value = DetId;
                cmd1.Parameters.Add(new MySqlParameter("?Col1", MySqlDbType.Double)).Value = Col1;
                cmd1.Parameters.Add(new MySqlParameter("?Col2", MySqlDbType.Double)).Value = Col2;
                cmd1.Parameters.Add(new MySqlParameter("?Col3", MySqlDbType.Double)).Value = Col3;
                cmd1.Parameters.Add(new MySqlParameter("?Col4", MySqlDbType.Double)).Value = Col4;
                cmd1.Parameters.Add(new MySqlParameter("?Col5", MySqlDbType.String)).Value = Col5;
                cmd1.Parameters.Add(new MySqlParameter("?Col6", MySqlDbType.String)).Value = Col6;

                cmd1.Parameters.Add(new MySqlParameter("?SPCol7", MySqlDbType.String)).Value = SPCol7;
                cmd1.Parameters.Add(new MySqlParameter("?SPCol8", MySqlDbType.String)).Value = SPCol8;
                cmd1.Parameters.Add(new MySqlParameter("?SPCol9", MySqlDbType.String)).Value = SPCol9;

                cmd1.Parameters.Add(new MySqlParameter("?Size", MySqlDbType.String)).Value = Size;
                // Color?.Trim() trims the stored color and passes a null color on as null instead
                // of throwing.
                cmd1.Parameters.Add(new MySqlParameter("?Color", MySqlDbType.String)).Value = Color?.Trim();
                cmd1.Parameters.Add(new MySqlParameter("?tSize", MySqlDbType.String)).Value = tSize;
                cmd1.Parameters.Add(new MySqlParameter("?tQnts", MySqlDbType.String)).Value = tQnts;
                cmd1.Parameters.Add(new MySqlParameter("?UnitId", MySqlDbType.Int64)).Value = UnitId;

                cmd1.Parameters.Add(new MySqlParameter("?Note1", MySqlDbType.String)).Value = Note1;
                cmd1.Parameters.Add(new MySqlParameter("?Note2", MySqlDbType.String)).Value = Note2;
                cmd1.Parameters.Add(new MySqlParameter("?InvCost", MySqlDbType.String)).Value = InvCost;
                cmd1.Parameters.Add(new MySqlParameter("?Price", MySqlDbType.Double)).Value = Price;
                cmd1.Parameters.Add(new MySqlParameter("?StoreId", MySqlDbType.Int32)).Value = StoreId;
                cmd1.Parameters.Add(new MySqlParameter("?theItemId", MySqlDbType.VarChar)).Value = theItemId;
                cmd1.Parameters.Add(new MySqlParameter("?Quantity", MySqlDbType.Double)).Value = Quantity;
                cmd1.Parameters.Add(new MySqlParameter("?Status", MySqlDbType.VarChar)).Value = Status;
                cmd1.Parameters.Add(new MySqlParameter("?Used", MySqlDbType.Double)).Value = Used;

                // This runs only after every parameter is bound; Convert.ToInt32 turns the scalar
                // into the new DetId, which the profile loop below needs.
                if (DetId <= 0)
                    DetId = Convert.ToInt32(cmd1.ExecuteScalar());
                else
                     cmd1.ExecuteNonQuery();

                // The End entry carries the final DetId, including one just generated.
                StaticVars.LogStageInner("Invoice", theInvoiceId.ToString(), "End ", "Inner InvoicesDet Insert " + theItemId + " " + DetId.ToString());


                /// INSERT PROFILE
                foreach (InvoicesDetProfiles prof in idetProfList)
                {
                    // Each profile is reset to Id 0 and pointed at this line's invoice, detail and
                    // item before INSERT, so profiles copied from another line or an order are
                    // written against this line instead of their old owner.
                    prof.Id = 0;
                    prof.theInvoiceId = theInvoiceId;
                    prof.theDetId = DetId;
                    prof.theItemId = theItemId;
                    prof.INSERT(cmd1);
                }
            }
            catch (MySqlException ex)
            {
                // Rebuilds a readable statement for the log by putting each parameter's value text
                // in place of its name; the inner catch keeps a failure while doing so from hiding
                // the database error.
                string query = "";
                try
                {
                    query = cmd1.CommandText;
                    foreach (MySqlParameter p in cmd1.Parameters)
                        query = query.Replace(p.ParameterName, p.Value == null ? "null" : p.Value.ToString());
                }
                catch { }

                StaticVars.LogStageInner("Invoice", theInvoiceId.ToString(), "End ", "Inner InvoicesDet Insert" + Environment.NewLine + query + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                // After logging, the failure still goes to the caller, so code that called insert
                // sees it and can stop.
                throw ex;
            }
        }

        /// <summary>
        /// Returns lines of invoices that have costsdet rows pointing at Buy invoices, as columns
        /// C1 to C9. mod 0 gives one row per joined line, mod 1 groups per related invoice, related
        /// detail and col2 with an averaged price, and any other value groups per related invoice,
        /// related detail and price. Runs on the static cmd1 without clearing its parameters; the
        /// SQL uses none.
        /// </summary>
        public static DataTable GetInvoicesDetails(int mod = 0)
        {
            if (mod == 0)
            {
                // Per-line mode: C3 is the quantity with its sign flipped, rounded to one decimal;
                // C4 shows '-' when col1 is 0; C6 is price times col1, or times the flipped
                // quantity when col1 is 0, so price 4, col1 0, quantity -3 gives 12.00. C7 numbers
                // the rows through @cnt, which the dummy derived table sets to 0. Since costsdet
                // is joined on invoice only, a line appears once per costsdet row of its invoice.
                cmd1.CommandText = " SELECT dets.itemstring AS 'C1',dets.col2 AS 'C2',ROUND((dets.quantity*-1),1) AS 'C3'  " + // Qty
                      ",IF(dets.col1 = 0,'-',dets.col1) AS 'C4' " + // Weight
                      ",FORMAT(Round(dets.price,2),2) AS 'C5' " + // Price
                      ",  "+ Environment.NewLine + 
                      "FORMAT((dets.price * IF(dets.Col1 = '0', (dets.quantity *-1), (dets.Col1))), 2) AS 'C6'  " + // Cost
                      ",(@cnt := @cnt + 1) AS 'C7', "+ Environment.NewLine + 
                      "dets.relatedinvoiceid AS 'C8',' ' AS 'C9' " +
                      "FROM "+ Environment.NewLine + 
                      "(SELECT itemstring, col2, det.quantity, col1, det.price, relatedinvoiceid FROM invoicesdet  AS det " +
                      "LEFT JOIN items AS itm ON itm.itemid = det.theitemid " +
                      "LEFT JOIN costsdet AS cdt ON det.theinvoiceid = cdt.theinvoiceid "+ Environment.NewLine + 
                      "WHERE det.theinvoiceid IN" +
                      "(SELECT theinvoiceid FROM costsdet "+
                      "WHERE relatedinvoiceid IN(SELECT invoiceid FROM invoices "+
                      "WHERE invoicetype = 'Buy'))) "+ Environment.NewLine + 
                      "AS dets,(SELECT @cnt:= 0) AS dummy " +
                      "ORDER BY relatedinvoiceid,dets.itemstring; " + Environment.NewLine;
            }
            else if (mod == 1)
            {

                // Grouped mode, with an outer GROUP BY over the grouped rows. C5 is SUM(price * w)
                // divided by SUM(col1), or by SUM(|quantity|) when SUM(col1) is 0, where w is
                // col1, or |quantity| when col1 is 0. Lines (price 10, quantity -2) and (price 16,
                // quantity -1) with col1 0 give 36 / 3 = 12.00, and C6 is 36.
                cmd1.CommandText = " SELECT * FROM ( " +
                    "SELECT dets.itemstring AS 'C1',dets.col2 AS 'C2',ROUND((SUM(ABS(dets.quantity))),1) AS 'C3'  " + // Qty
                  ",IF(SUM(dets.col1)=0,'-',SUM(dets.col1)) AS 'C4' " + // Weight
                  ",FORMAT(ROUND(SUM(dets.price*IF(dets.col1 ='0',ABS(dets.quantity),dets.col1))/IF(SUM(IFNULL(COL1,0)) !=0,SUM(IFNULL(dets.COL1,0)),SUM(ABS(IFNULL(dets.quantity,0)))),2),2) AS 'C5' " + // Price
                  ",SUM(dets.price * IF(IFNULL(dets.col1,0) = 0,ABS(ABS(IFNULL(dets.quantity,0))),IFNULL(dets.col1,0))) AS 'C6'" + Environment.NewLine +
                  // Cost
                  ",(@cnt := @cnt + 1) AS 'C7', " + Environment.NewLine +
                  "dets.relatedinvoiceid AS 'C8',dets.relateddetid AS 'C9' " +
                  "FROM " + Environment.NewLine +
                  "(SELECT itemstring, col2, det.quantity, col1, det.price, relatedinvoiceid, cdt.relateddetid FROM invoicesdet  AS det " +
                  "LEFT JOIN items AS itm ON itm.itemid = det.theitemid " +
                  "LEFT JOIN costsdet AS cdt ON det.theinvoiceid = cdt.theinvoiceid " + Environment.NewLine +
                  "WHERE det.theinvoiceid IN" +
                  "(SELECT theinvoiceid FROM costsdet " +
                  "WHERE relatedinvoiceid IN(SELECT invoiceid FROM invoices " +
                  "WHERE invoicetype = 'Buy'))) " + Environment.NewLine +
                  "AS dets,(SELECT @cnt:= 0) AS dummy " + Environment.NewLine +
                  "GROUP BY relatedinvoiceid,relateddetid,dets.col2 " + Environment.NewLine +
                  "ORDER BY relatedinvoiceid, dets.itemstring ) as fullTB GROUP BY C8,C9,C5,C2 ; " + Environment.NewLine;
            }
            else
            {
                // Grouped by related invoice, related detail and price: C3 is the summed quantity
                // with its sign flipped, C5 the rounded price and C6 the absolute total of price
                // times col1, or times |quantity| where col1 is 0.
                cmd1.CommandText = " SELECT dets.itemstring AS 'C1',dets.col2 AS 'C2',ROUND((SUM(dets.quantity)*-1),1) AS 'C3'  " + // Qty
                      ",IF(SUM(dets.col1)=0,'-',SUM(dets.col1)) AS 'C4' " + // Weight
                      Environment.NewLine +
                      " ,FORMAT(ROUND(dets.price,2),2) AS 'C5', " + Environment.NewLine + // Price
                      " FORMAT(ABS(SUM(dets.price * IF(dets.col1 = '0',(ABS(IFNULL(dets.quantity,0))),dets.col1) )), 2)AS 'C6' " +  // Cost
                      ",(@cnt := @cnt + 1) AS 'C7', " + Environment.NewLine +
                      " dets.relatedinvoiceid AS 'C8',dets.relateddetid AS 'C9' " +
                      "FROM " + Environment.NewLine +
                      " (SELECT itemstring, col2, det.quantity, col1, det.price, relatedinvoiceid, cdt.relateddetid FROM invoicesdet  AS det " +
                      "LEFT JOIN items AS itm ON itm.itemid = det.theitemid " + Environment.NewLine +
                      "LEFT JOIN costsdet AS cdt ON det.theinvoiceid = cdt.theinvoiceid " + Environment.NewLine +
                      "WHERE det.theinvoiceid IN" + Environment.NewLine +
                      "(SELECT theinvoiceid FROM costsdet " +
                      "WHERE relatedinvoiceid IN(SELECT invoiceid FROM invoices " +
                      "WHERE invoicetype = 'Buy'))) " + Environment.NewLine +
                      " AS dets,(SELECT @cnt:= 0) AS dummy "
                    + Environment.NewLine +
                      " GROUP BY relatedinvoiceid,relateddetid,dets.price " + Environment.NewLine +
                      " ORDER BY relatedinvoiceid, dets.itemstring; " + Environment.NewLine;

            }

            // Filling a new DataSet runs the query; the first table holds the single SELECT's
            // rows.
            MySqlDataAdapter adapter = new MySqlDataAdapter(cmd1);
            DataSet res = new DataSet();
            adapter.Fill(res);

            return res.Tables[0];
        }

        /// <summary>
        /// Sums col1 of the invoice lines whose costsdet row, matched on both invoice and detail,
        /// points at the given related invoice and detail.
        /// </summary>
        public static double GetUsedWt(string invid, string detid)
        {
            cmd1.CommandText = " SELECT SUM(col1) FROM invoicesdet AS id JOIN costsdet AS cd ON "
                    + "  id.theinvoiceid = cd.theinvoiceid AND id.detid = cd.detid "
                    + " WHERE relatedinvoiceid = ?invid AND relateddetid = ?detid ";

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?invid", invid));
            cmd1.Parameters.Add(new MySqlParameter("?detid", detid));

            // ExecuteReader sits outside the try, so a failing query reaches the caller instead of
            // turning into 0.
            MySqlDataReader reader = cmd1.ExecuteReader();

            double wt = 0;

            try
            {
                // With no matching rows SUM gives NULL, GetDouble throws and the catch leaves 0;
                // the finally closes the reader in every case.
                if (reader.Read())
                {
                    wt = reader.GetDouble(0);
                }
            }
            catch
            {
                wt = 0;
            }
            finally
            {
                reader.Close();
            }

            return wt;
        }

        /// <summary>
        /// Returns one row per invoice id with the sum of moneyneg over money records of type
        /// Invoice_B and their moneydet rows of type C. The WHERE tests moneydet columns, so money
        /// records without a matching moneydet row drop out even though the join is a LEFT JOIN.
        /// </summary>
        public static DataTable GetAllInvCosts()
        {
            cmd1.CommandText = " SELECT md.theinvoiceid ,SUM(moneyneg) FROM money AS m LEFT JOIN moneydet AS md ON m.moneyid = md.moneyid "
                   + "WHERE md.moneydettype = 'C' AND m.moneytype = 'Invoice_B' GROUP BY md.theinvoiceid";

            MySqlDataAdapter adapter = new MySqlDataAdapter(cmd1);
            DataSet res = new DataSet();
            adapter.Fill(res);

            return res.Tables[0];
        }

        /// <summary>
        /// Lists each nonzero cost entry of those Invoice_B records: invoice id, the account name
        /// with ' - ' and the moneydet text added only when that text is neither NULL nor empty,
        /// and moneyneg formatted with two decimals.
        /// </summary>
        public static DataTable GetAllInvCostsDetails()
        {
            cmd1.CommandText = " SELECT md.theinvoiceid ,concat(acc.accountstring,if(md.moneydetstring IS NULL or md.moneydetstring = '','',concat(' - ',md.moneydetstring))), format(md.moneyneg,2) FROM money "
                           + " AS m LEFT JOIN moneydet AS md ON m.moneyid = md.moneyid "
                          + "LEFT JOIN accounts as acc on md.theaccountid = acc.accountid "
                   + "WHERE md.moneydettype = 'C' AND m.moneytype = 'Invoice_B' AND moneyneg !=0 ";

            MySqlDataAdapter adapter = new MySqlDataAdapter(cmd1);
            DataSet res = new DataSet();
            adapter.Fill(res);

            return res.Tables[0];
        }


        /// <summary>
        /// Returns, for each item in the comma list itemids, its first NumRes distinct buy prices
        /// taken from lines with positive quantity, with the seller's account name, optionally only
        /// for account AccId. NumRes goes through int.Parse before entering the SQL, so a
        /// non-numeric value throws a FormatException; OrderType gives DESC only when it is "desc"
        /// in any letter case, and any other value, null included, gives ASC.
        /// </summary>
        public static DataTable OrderBestPrice(string itemids = "", string NumRes = "3", string OrderType = "ASC", string AccId = "")
        {
            // ?AccId is bound first; AddListParameters then adds ?itemid0, ?itemid1 and so on to
            // the same collection while the SQL text is built, so the clear has to come before
            // both.
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?AccId", AccId));

            // rn counts each item's rows in price order (@q_id: the item of the row before), so
            // rn <= NumRes keeps the first NumRes prices of each item.
            cmd1.CommandText = " SET @q_id := ''; " + Environment.NewLine +
                " SET @row_num := 0; " + Environment.NewLine +
                 " SELECT @curRow := @curRow + 1 AS C1, it.itemstring AS C2,FORMAT(idet.price, 2) AS C3, acc.accountstring AS C4,'0' AS C5 " + Environment.NewLine +
                 " FROM items AS it JOIN " + Environment.NewLine +
                 " ( " + Environment.NewLine +
                 " SELECT * FROM (" + Environment.NewLine +
                 " SELECT @row_num:= CASE WHEN @q_id = theitemid THEN @row_num +1 ELSE 1 END AS rn, @q_id := theitemid AS q_id, RS1.* FROM ( " + Environment.NewLine +
                 " SELECT DISTINCT theitemid, price, theinvoiceid " + Environment.NewLine +
                 " FROM invoicesdet WHERE quantity > 0 AND theitemid IN (" + AddListParameters(cmd1, itemids, "itemid") + ") " + Environment.NewLine +
                 " ORDER BY theitemid, price " + ("DESC".Equals(OrderType?.Trim(), StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC") + ") AS RS1 " + Environment.NewLine +
                 " ) AS invdet WHERE rn <= " + int.Parse(NumRes).ToString() + Environment.NewLine +
                 " ) AS idet ON idet.theitemid = it.itemid" + Environment.NewLine +
                 " JOIN invoices AS i ON idet.theinvoiceid = i.invoiceid" + Environment.NewLine +
                 " JOIN accounts AS acc ON acc.accountid = i.theaccountid " + (string.IsNullOrWhiteSpace(AccId) ? "" : "AND i.theaccountid = ?AccId ") + Environment.NewLine +
                 " JOIN(SELECT @curRow:= 0) r";

            // The two SET statements and the SELECT run as one batch; the SELECT is the only
            // statement that returns rows, and its rows fill the table.
            MySqlDataAdapter adapter = new MySqlDataAdapter(cmd1);
            DataTable res = new DataTable();
            adapter.Fill(res);

            // Comparing each row's C2 with the row before marks every place the item name changes:
            // items A, A, B, B, C give flags 0, 0, 1, 0, 1. Row 0 keeps "0" because the loop
            // starts at 1.
            for (int i = 1; i < res.Rows.Count; i++)
                if (res.Rows[i]["C2"].ToString() != res.Rows[i - 1]["C2"].ToString())
                    res.Rows[i]["C5"] = "1";

            return res;
        }

        /// <summary>
        /// Loads the single line keyed by invoice and DetId, or returns null when there is none.
        /// There is no catch, so a database error reaches the caller.
        /// </summary>
        public static InvoicesDet retreiveInvoiceDet(long InvoiceId, int DetId, MySqlCommand cmd1)
        {
            InvoicesDet ret = null;

            cmd1.CommandText = "SELECT * FROM invoicesdet WHERE theInvoiceId = ?theInvoiceId AND DetId = ?DetID LIMIT 1;";

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", InvoiceId));
            cmd1.Parameters.Add(new MySqlParameter("?DetId", DetId));

            MySqlDataReader reader = cmd1.ExecuteReader();

            // Only the first row is read; LIMIT 1 already keeps the result to one row.
            if (reader.Read())
            {
                ret = new InvoicesDet();
                ret.DetId = reader.GetInt32(reader.GetOrdinal("DetId"));
                ret.theInvoiceId = reader.GetInt64(reader.GetOrdinal("theInvoiceId"));
                ret.theItemId = reader["theItemId"] as string;
                ret.Quantity = reader.GetDouble(reader.GetOrdinal("Quantity"));
                ret.Status = reader.GetValue<string>(reader.GetOrdinal("Status"));

                ret.Col1 = reader.GetDouble(reader.GetOrdinal("Col1"));
                ret.Col2 = reader.GetDouble(reader.GetOrdinal("Col2"));
                ret.Col3 = reader.GetDouble(reader.GetOrdinal("Col3"));
                ret.Col4 = reader.GetDouble(reader.GetOrdinal("Col4"));
                ret.Col5 = reader["Col5"] as string;
                ret.Col6 = reader["Col6"] as string;
                ret.SPCol7 = reader["SPCol7"] as string;
                ret.SPCol8 = reader["SPCol8"] as string;
                ret.SPCol9 = reader["SPCol9"] as string;
                ret.Size = reader["Size"] as string;
                ret.Color = reader["Color"] as string;
                ret.tSize = reader["tSize"] as string;
                ret.tQnts = reader["tQnts"] as string;
                // UnitId, Note1 and Note2 are the only columns checked for NULL; the numeric
                // columns read with GetDouble, GetInt32 or GetInt64 need values in the row.
                ret.UnitId = reader.IsDBNull(reader.GetOrdinal("UnitId")) ? 0 : reader.GetInt64(reader.GetOrdinal("UnitId"));
                ret.Note1 = reader.IsDBNull(reader.GetOrdinal("Note1")) ? "" : reader.GetValue<string>(reader.GetOrdinal("Note1"));
                ret.Note2 = reader.IsDBNull(reader.GetOrdinal("Note2")) ? "" : reader.GetValue<string>(reader.GetOrdinal("Note2"));
                ret.InvCost = reader["InvCost"] as string;
                ret.Price = reader.GetDouble(reader.GetOrdinal("Price"));
                ret.StoreId = reader.GetInt32(reader.GetOrdinal("StoreId"));
                ret.Used = reader.GetDouble(reader.GetOrdinal("Used"));


            }
            // The reader is closed before the profile lookup, since a MySQL connection allows only
            // one open reader at a time; profiles are looked up by invoice, item and detail id as
            // text.
            reader.Close();
            if (ret != null)
                ret.idetProfList = InvoicesDetProfiles.AllInvoicesDetProfiles(ret.theInvoiceId.ToString(), ret.theItemId, ret.DetId.ToString());

            return ret;
        }

        /// <summary>
        /// Gives every line with StoreId 0 the store StrId, which is escaped with
        /// MySqlHelper.EscapeString and then put into the SQL text. Returns true after the update
        /// and false instead of throwing on any error.
        /// </summary>
        public static bool Repair(MySqlCommand cmd1, string StrId)
        {
            try
            {
                cmd1.CommandText = " UPDATE invoicesDet SET  StoreId = '"+MySqlHelper.EscapeString(StrId)+"' where StoreId = '0' ";
                cmd1.ExecuteNonQuery();

                // The statement is also written to the query log when Global.Vars.SaveQueries is
                // set.
                if (Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(cmd1.CommandText);

                return true;
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Loads all lines of an invoice from Table in DetId order, optionally only those with the
        /// given logid, then loads each line's profiles. A table passed in needs the invoicesdet
        /// columns, plus logid when logid &gt; 0. Errors are swallowed and the lines read so far
        /// are returned, so an empty list can mean no lines or a failure.
        /// </summary>
        public static List<InvoicesDet> retreiveInvoiceDetList(long InvoiceID, MySqlCommand cmd1, string Table = "invoicesdet", long logid = 0)
        {
            List<InvoicesDet> res = new List<InvoicesDet>();

            // The logid condition and its parameter are both added only for a positive logid, so
            // the two stay in step.
            cmd1.CommandText = "SELECT * FROM " + Table + " WHERE theInvoiceId = ?theInvoiceId " + (logid > 0 ? " AND logid = ?LogId " : "") + " ORDER BY DetId";

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", InvoiceID));
            if (logid > 0)
                cmd1.Parameters.Add(new MySqlParameter("?LogId", logid));

            MySqlDataReader reader;
            InvoicesDet tmpInvoice;

            try
            {
                reader = cmd1.ExecuteReader();
                while (reader.Read())
                {
                    tmpInvoice = new InvoicesDet();

                    tmpInvoice.DetId = reader.GetInt32(reader.GetOrdinal("DetId"));
                    tmpInvoice.theInvoiceId = reader.GetInt64(reader.GetOrdinal("theInvoiceId"));
                    tmpInvoice.theItemId = reader["theItemId"] as string;
                    tmpInvoice.Quantity = reader.GetDouble(reader.GetOrdinal("Quantity"));
                    tmpInvoice.Status = reader.GetValue<string>(reader.GetOrdinal("Status"));

                    tmpInvoice.Col1 = reader.GetDouble(reader.GetOrdinal("Col1"));
                    tmpInvoice.Col2 = reader.GetDouble(reader.GetOrdinal("Col2"));
                    tmpInvoice.Col3 = reader.GetDouble(reader.GetOrdinal("Col3"));
                    tmpInvoice.Col4 = reader.GetDouble(reader.GetOrdinal("Col4"));
                    tmpInvoice.Col5 = reader["Col5"] as string;
                    tmpInvoice.Col6 = reader["Col6"] as string;
                    tmpInvoice.SPCol7 = reader["SPCol7"] as string;
                    tmpInvoice.SPCol8 = reader["SPCol8"] as string;
                    tmpInvoice.SPCol9 = reader["SPCol9"] as string;
                    tmpInvoice.Size = reader["Size"] as string;
                    tmpInvoice.Color = reader["Color"] as string;
                    tmpInvoice.tSize = reader["tSize"] as string;
                    tmpInvoice.tQnts = reader["tQnts"] as string;
                    tmpInvoice.UnitId = reader.IsDBNull(reader.GetOrdinal("UnitId")) ? 0 : reader.GetInt64(reader.GetOrdinal("UnitId"));
                    tmpInvoice.Note1 = reader.IsDBNull(reader.GetOrdinal("Note1")) ? "" : reader.GetValue<string>(reader.GetOrdinal("Note1"));
                    tmpInvoice.Note2 = reader.IsDBNull(reader.GetOrdinal("Note2")) ? "" : reader.GetValue<string>(reader.GetOrdinal("Note2"));
                    tmpInvoice.InvCost = reader["InvCost"] as string;
                    tmpInvoice.Price = reader.GetDouble(reader.GetOrdinal("Price"));
                    tmpInvoice.StoreId = reader.GetInt32(reader.GetOrdinal("StoreId"));
                    tmpInvoice.Used = reader.GetDouble(reader.GetOrdinal("Used"));

                    res.Add(tmpInvoice);
                }
                // Closed before the profile lookups that follow, for the same one-open-reader rule
                // as in retreiveInvoiceDet.
                reader.Close();

                /// get all profile
                res.ForEach(it => it.idetProfList = InvoicesDetProfiles.AllInvoicesDetProfiles(it.theInvoiceId.ToString(), it.theItemId, it.DetId.ToString()));
            }
            catch
            {
            }

            return res;
        }

        /// <summary>
        /// Empties invoicesdet and sets its AUTO_INCREMENT back to 1 in one batch, so generated
        /// keys start over; failures are ignored and nothing reports them.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                cmd1.CommandText = "DELETE FROM invoicesdet;ALTER TABLE invoicesdet AUTO_INCREMENT = 1;";
                cmd1.ExecuteNonQuery();
            }
            catch { }
        }

        /// <summary>
        /// Summarises Sell invoices dated between date1 and date2, comparing dates only: one entry
        /// per item and price, with the absolute quantities summed, so sales of -2 and -3 at one
        /// price give 5. Only theItemId, Quantity and Price are set; other fields keep the
        /// constructor defaults. Errors leave the entries read so far.
        /// </summary>
        public static List<InvoicesDet> SellliAllInvoicesDet(string date1 = "", string date2 = "")
        {
            List<InvoicesDet> res = new List<InvoicesDet>();

            cmd1.CommandText = " SELECT idet.theItemId,SUM(ABS(IDet.Quantity)),idet.price " +
                " FROM invoices AS i JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid" +
                " WHERE DATE(i.InvoiceDate) BETWEEN DATE(?date1) AND DATE(?date2) " +
                " AND i.invoicetype = 'Sell' " +
                " GROUP BY idet.theItemId,IDet.Price " +
                " ORDER BY i.invoiceid ASC;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?date1", date1));
            cmd1.Parameters.Add(new MySqlParameter("?date2", date2));

            try
            {
                MySqlDataReader reader = cmd1.ExecuteReader();

                while (reader.Read())
                {
                    InvoicesDet det = new InvoicesDet();
                    det.theItemId = reader.GetValue<string>(0);
                    det.Quantity = reader.GetDouble(1);
                    det.Price = reader.GetDouble(2);

                    res.Add(det);
                }

                reader.Close();

            }
            catch
            {

            }
            return res;
        }


        /// <summary>
        /// Appends an invoice's lines to a list the caller owns, without clearing it first and
        /// without loading profiles or filtering by logid; errors stop the read silently and keep
        /// the lines already added.
        /// </summary>
        public static void retreiveInvoiceDetList(List<InvoicesDet> res, long InvoiceID, MySqlCommand cmd1, string Table = "invoicesdet" )
        {
            cmd1.CommandText = "SELECT * FROM " + Table + " WHERE theInvoiceId = ?theInvoiceId ORDER BY DetId";

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", InvoiceID));

            try
            {
                MySqlDataReader reader = cmd1.ExecuteReader();

                while (reader.Read())
                {
                    InvoicesDet tmpInvoice = new InvoicesDet();

                    tmpInvoice.DetId = reader.GetInt32(reader.GetOrdinal("DetId"));
                    tmpInvoice.theInvoiceId = reader.GetInt64(reader.GetOrdinal("theInvoiceId"));
                    tmpInvoice.theItemId = reader["theItemId"] as string;
                    tmpInvoice.Quantity = reader.GetDouble(reader.GetOrdinal("Quantity"));
                    tmpInvoice.Status = reader.GetValue<string>(reader.GetOrdinal("Status"));

                    tmpInvoice.Col1 = reader.GetDouble(reader.GetOrdinal("Col1"));
                    tmpInvoice.Col2 = reader.GetDouble(reader.GetOrdinal("Col2"));
                    tmpInvoice.Col3 = reader.GetDouble(reader.GetOrdinal("Col3"));
                    tmpInvoice.Col4 = reader.GetDouble(reader.GetOrdinal("Col4"));
                    tmpInvoice.Col5 = reader["Col5"] as string;
                    tmpInvoice.Col6 = reader["Col6"] as string;
                    tmpInvoice.SPCol7 = reader["SPCol7"] as string;
                    tmpInvoice.SPCol8 = reader["SPCol8"] as string;
                    tmpInvoice.SPCol9 = reader["SPCol9"] as string;
                    tmpInvoice.Size = reader["Size"] as string;
                    tmpInvoice.Color = reader["Color"] as string;
                    tmpInvoice.tSize = reader["tSize"] as string;
                    tmpInvoice.tQnts = reader["tQnts"] as string;
                    tmpInvoice.UnitId = reader.IsDBNull(reader.GetOrdinal("UnitId")) ? 0 : reader.GetInt64(reader.GetOrdinal("UnitId"));
                    tmpInvoice.Note1 = reader.IsDBNull(reader.GetOrdinal("Note1")) ? "" : reader.GetValue<string>(reader.GetOrdinal("Note1"));
                    tmpInvoice.Note2 = reader.IsDBNull(reader.GetOrdinal("Note2")) ? "" : reader.GetValue<string>(reader.GetOrdinal("Note2"));
                    tmpInvoice.InvCost = reader["InvCost"] as string;
                    tmpInvoice.Price = reader.GetDouble(reader.GetOrdinal("Price"));
                    tmpInvoice.StoreId = reader.GetInt32(reader.GetOrdinal("StoreId"));
                    tmpInvoice.Used = reader.GetDouble(reader.GetOrdinal("Used"));

                    res.Add(tmpInvoice);
                }

                reader.Close();

            }
            catch { }
        }

        /// <summary>
        /// Flattens an invoice's lines, in DetId order, into one string of six fields per line:
        /// col4, col5, item id, absolute quantity, price and SpCol8, each followed by
        /// GlobalVars.SEP. Runs on cmd3, not cmd1.
        /// </summary>
        public static string retreiveInvoiceDetListAND(string InvoiceID)
        {
          
            string res = "";
            // Empty col4, col5 and SpCol8 values are sent as a single space, so each of these
            // fields has at least one character in the result.
            cmd3.CommandText = " SELECT if(col4 = '',' ',col4),if(col5 = '',' ',col5),theItemId,Quantity,Price,if(SpCol8 = '',' ',SpCol8) FROM invoicesdet " +
                " WHERE theInvoiceId = ?theInvoiceId ORDER BY DetId";

            cmd3.Parameters.Clear();
            cmd3.Parameters.Add(new MySqlParameter("?theInvoiceId", InvoiceID));

            try
            {
                MySqlDataReader reader = cmd3.ExecuteReader();

                while (reader.Read())
                {
                    res += reader.GetValue<string>(0) + GlobalVars.SEP + reader.GetValue<string>(1)
                        + GlobalVars.SEP + reader.GetValue<string>(2) + GlobalVars.SEP
                        + Math.Abs(reader.GetDouble(3)) + GlobalVars.SEP + reader.GetValue<string>(4)
                        + GlobalVars.SEP + reader.GetValue<string>(5) + GlobalVars.SEP;
                }
                // Drops the final character, the SEP after the last field; an invoice with no
                // lines, or a failed query, gives an empty string.
                if (!string.IsNullOrWhiteSpace(res))
                    res = res.Substring(0, res.Length - 1);

                reader.Close();

            }
            catch { }
            return res;
        }

        /// <summary>
        /// Returns the item's lines in one store that still hold stock, meaning positive Quantity
        /// and Used different from Quantity, ordered by invoice and detail id, with profiles loaded
        /// after the reader is closed.
        /// </summary>
        public static List<InvoicesDet> retriveInvoiceHasItem (string itemId , long storeId ,  MySqlCommand cmd1)
        {
            List<InvoicesDet> res = new List<InvoicesDet>();

            // storeId is a long, put into the SQL text through ToString; the item id goes in as a
            // parameter.
            cmd1.CommandText = " SELECT * FROM invoicesdet "
                + " WHERE theItemId = ?itemId AND Used <> Quantity AND Quantity > 0 "
                + " AND StoreId = " + storeId.ToString()
                + " ORDER BY theInvoiceId, DetId ;";

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?itemId", itemId));

            try
            {
                MySqlDataReader reader = cmd1.ExecuteReader();

                while (reader.Read())
                {
                    InvoicesDet tmpInvoice = new InvoicesDet();

                    tmpInvoice.DetId = reader.GetInt32(reader.GetOrdinal("DetId"));
                    tmpInvoice.theInvoiceId = reader.GetInt64(reader.GetOrdinal("theInvoiceId"));
                    tmpInvoice.theItemId = reader["theItemId"] as string;
                    tmpInvoice.Quantity = reader.GetDouble(reader.GetOrdinal("Quantity"));
                    tmpInvoice.Status = reader.GetValue<string>(reader.GetOrdinal("Status"));

                    tmpInvoice.Col1 = reader.GetDouble(reader.GetOrdinal("Col1"));
                    tmpInvoice.Col2 = reader.GetDouble(reader.GetOrdinal("Col2"));
                    tmpInvoice.Col3 = reader.GetDouble(reader.GetOrdinal("Col3"));
                    tmpInvoice.Col4 = reader.GetDouble(reader.GetOrdinal("Col4"));
                    tmpInvoice.Col5 = reader["Col5"] as string;
                    tmpInvoice.Col6 = reader["Col6"] as string;
                    tmpInvoice.SPCol7 = reader["SPCol7"] as string;
                    tmpInvoice.SPCol8 = reader["SPCol8"] as string;
                    tmpInvoice.SPCol9 = reader["SPCol9"] as string;
                    tmpInvoice.Size = reader["Size"] as string;
                    tmpInvoice.Color = reader["Color"] as string;
                    tmpInvoice.tSize = reader["tSize"] as string;
                    tmpInvoice.tQnts = reader["tQnts"] as string;
                    tmpInvoice.UnitId = reader.IsDBNull(reader.GetOrdinal("UnitId")) ? 0 : reader.GetInt64(reader.GetOrdinal("UnitId"));
                    tmpInvoice.Note1 = reader.IsDBNull(reader.GetOrdinal("Note1")) ? "" : reader.GetValue<string>(reader.GetOrdinal("Note1"));
                    tmpInvoice.Note2 = reader.IsDBNull(reader.GetOrdinal("Note2")) ? "" : reader.GetValue<string>(reader.GetOrdinal("Note2"));
                    tmpInvoice.InvCost = reader["InvCost"] as string;
                    tmpInvoice.Price = reader.GetDouble(reader.GetOrdinal("Price"));
                    tmpInvoice.StoreId = reader.GetInt32(reader.GetOrdinal("StoreId"));
                    tmpInvoice.Used = reader.GetDouble(reader.GetOrdinal("Used"));

                    res.Add(tmpInvoice);
                }

                reader.Close();
                res.ForEach(it => it.idetProfList = InvoicesDetProfiles.AllInvoicesDetProfiles(it.theInvoiceId.ToString(), it.theItemId, it.DetId.ToString()));

            }
            catch { }
            return res;
        }

        /// <summary>
        /// Returns the item's lines in one store from Buy invoices, and also from ReturnSell
        /// invoices when returnsell is true, ordered by invoice and then detail id; the cost
        /// allocators take lines in this order, first to last. Profiles are not loaded, and a
        /// failed read returns the lines read so far.
        /// </summary>
        public static List<InvoicesDet> GetBuyInvoiceDetailByItemIdAndStoreId(string itemId , long storeId , MySqlCommand cmd1,bool returnsell = false , string SizeStr = "" , string ColorStr = "")
        {
            List<InvoicesDet> res = new List<InvoicesDet>();

            // ColorStr and SizeStr go into the SQL as written, so each must be empty or a whole
            // condition that starts with AND.
            cmd1.CommandText = " SELECT idet.* " + Environment.NewLine
                + " FROM invoicesdet AS idet LEFT JOIN invoices AS i " + Environment.NewLine
                + " ON idet.theInvoiceId = i.InvoiceId " + Environment.NewLine
                + " WHERE idet.theItemId = ?itemId AND idet.StoreId = " + storeId.ToString() + " " + Environment.NewLine
                + " AND (i.InvoiceType = 'Buy' " + (returnsell ? " OR i.InvoiceType = 'ReturnSell' " : " ")  +") " + Environment.NewLine
                + ColorStr + SizeStr + Environment.NewLine
                + " ORDER BY idet.theInvoiceId, idet.DetId ; ";

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?itemId", itemId));

            MySqlDataReader reader = null;
            try
            {
                reader = cmd1.ExecuteReader();

                while (reader.Read())
                {
                    InvoicesDet tmpInvoice = new InvoicesDet();

                    tmpInvoice.DetId = reader.GetInt32(reader.GetOrdinal("DetId"));
                    tmpInvoice.theInvoiceId = reader.GetInt64(reader.GetOrdinal("theInvoiceId"));
                    tmpInvoice.theItemId = reader["theItemId"] as string;
                    tmpInvoice.Quantity = reader.GetDouble(reader.GetOrdinal("Quantity"));
                    tmpInvoice.Status = reader.GetValue<string>(reader.GetOrdinal("Status"));

                    tmpInvoice.Col1 = reader.GetDouble(reader.GetOrdinal("Col1"));
                    tmpInvoice.Col2 = reader.GetDouble(reader.GetOrdinal("Col2"));
                    tmpInvoice.Col3 = reader.GetDouble(reader.GetOrdinal("Col3"));
                    tmpInvoice.Col4 = reader.GetDouble(reader.GetOrdinal("Col4"));
                    tmpInvoice.Col5 = reader["Col5"] as string;
                    tmpInvoice.Col6 = reader["Col6"] as string;
                    tmpInvoice.SPCol7 = reader["SPCol7"] as string;
                    tmpInvoice.SPCol8 = reader["SPCol8"] as string;
                    tmpInvoice.SPCol9 = reader["SPCol9"] as string;
                    tmpInvoice.Size = reader["Size"] as string;
                    tmpInvoice.Color = reader["Color"] as string;
                    tmpInvoice.tSize = reader["tSize"] as string;
                    tmpInvoice.tQnts = reader["tQnts"] as string;
                    tmpInvoice.UnitId = reader.IsDBNull(reader.GetOrdinal("UnitId")) ? 0 : reader.GetInt64(reader.GetOrdinal("UnitId"));
                    tmpInvoice.Note1 = reader.IsDBNull(reader.GetOrdinal("Note1")) ? "" : reader.GetValue<string>(reader.GetOrdinal("Note1"));
                    tmpInvoice.Note2 = reader.IsDBNull(reader.GetOrdinal("Note2")) ? "" : reader.GetValue<string>(reader.GetOrdinal("Note2"));
                    tmpInvoice.InvCost = reader["InvCost"] as string;
                    tmpInvoice.Price = reader.GetDouble(reader.GetOrdinal("Price"));
                    tmpInvoice.StoreId = reader.GetInt32(reader.GetOrdinal("StoreId"));
                    tmpInvoice.Used = reader.GetDouble(reader.GetOrdinal("Used"));

                    res.Add(tmpInvoice);
                }

                reader.Close();
            }
            catch {  }
            finally
            {
                if (reader != null)
                    reader.Close();

            }

            return res;
        }

        /// <summary>
        /// Returns the item's net quantity: the signed Quantity summed and rounded to three
        /// decimals, or 0 when there are no lines or the query fails; lines +10, -3 and -2.5 give
        /// 4.5. AccID joins invoices and keeps that account's invoices, itemColor matches colors
        /// ending with it, itemSize must match exactly and unitid must equal spcol8.
        /// </summary>
        public static double FreeQuantityItem(string itemId, long storeId = 0,string itemColor = "",string itemSize = "" , string AccID = "" , string unitid = "")
        {
            double ret = 0;

            // A storeId of 0 or less leaves the store out, so every store is counted.
            string stId = "";
            if (storeId > 0)
            {
                stId = " AND StoreId = " + storeId.ToString();
            }
         
            MySqlDataReader reader = null;

            // IFNULL turns the NULL that SUM gives for no rows into 0, so GetDouble below always
            // has a value to read.
            cmd1.CommandText = " SELECT IFNULL(ROUND(SUM(Quantity),3),0)  FROM invoicesdet "
                + (!string.IsNullOrWhiteSpace(AccID) ? " JOIN invoices ON invoiceid = theinvoiceid " : "" )
                + " WHERE theItemId = ?itemId " + stId 
                + (!string.IsNullOrWhiteSpace(AccID) ?  " AND theaccountid = ?AccID " : "")
                + (itemColor.Equals("") ? "" : " AND Color LIKE CONCAT('%', ?itemColor) ")
                + (itemSize.Equals("") ? "" : " AND Size = ?itemSize ")
                + (unitid.Equals("") ? "" : " AND spcol8 = ?unitid ")
                + ";";

            // All five parameters are bound even when their conditions are left out of the text;
            // the unused ones do not change the result.
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?itemId", itemId));
            cmd1.Parameters.Add(new MySqlParameter("?AccID", AccID));
            cmd1.Parameters.Add(new MySqlParameter("?itemColor", itemColor));
            cmd1.Parameters.Add(new MySqlParameter("?itemSize", itemSize));
            cmd1.Parameters.Add(new MySqlParameter("?unitid", unitid));

            try
            {
                reader = cmd1.ExecuteReader();
                if (reader.Read())
                {
                    ret = reader.GetDouble(0); 
                }
                reader.Close();
            }
            catch
            {
                if (reader != null)
                    reader.Close();
            }
            return ret;
        }

        /// <summary>
        /// Sums the signed Quantity of the item's lines, with optional store, color, size, unit and
        /// one invoice to leave out; 0 when nothing matches or the query fails. Without a command
        /// it uses MySQLClass.cmd1.
        /// </summary>
        public static double FreeQuantityItem24(string theItemId, string StoreId = "", string ColorStr = "", string SizeStr = "", string UnitId = "", string InvoiceId = "", MySqlCommand cmd1 = null)
        {
            double ret = 0;

            if (cmd1 == null)
                cmd1 = Database.MySQLClass.cmd1;

            // The parameters take the raw argument values first; only afterwards are the same
            // variables replaced by SQL fragments, so moving the binding below those assignments
            // would bind fragment text instead.
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?theItemId", theItemId));
            cmd1.Parameters.Add(new MySqlParameter("?StoreId", StoreId));
            cmd1.Parameters.Add(new MySqlParameter("?ColorStr", ColorStr));
            cmd1.Parameters.Add(new MySqlParameter("?SizeStr", SizeStr));
            cmd1.Parameters.Add(new MySqlParameter("?UnitId", UnitId));
            cmd1.Parameters.Add(new MySqlParameter("?InvoiceId", InvoiceId));

            StoreId = string.IsNullOrWhiteSpace(StoreId) ? "" : " AND idet.StoreId = ?StoreId ";

            // Compares the text after the first '█', trimmed; LOCATE gives 0 when there is no
            // marker, so SUBSTR starts at 1 and the whole value is compared. A stored 'A█ Red'
            // matches ColorStr 'Red'.
            ColorStr = string.IsNullOrWhiteSpace(ColorStr) ? "" : " AND TRIM(SUBSTR(idet.Color, LOCATE('█', idet.Color) +1)) = ?ColorStr ";

            SizeStr = string.IsNullOrWhiteSpace(SizeStr) ? "" : " AND idet.Size = ?SizeStr ";

            UnitId = string.IsNullOrWhiteSpace(UnitId) ? "" : " AND idet.UnitId = ?UnitId ";

            // Leaves that invoice's lines out of the sum.
            InvoiceId = string.IsNullOrWhiteSpace(InvoiceId) ? "" : " AND idet.theInvoiceid != ?InvoiceId ";

            MySqlDataReader reader = null;

            cmd1.CommandText = @"
                    SELECT IFNULL(SUM(idet.quantity),0) AS qnt
                    FROM Invoicesdet AS idet
                    WHERE idet.theitemid = ?theItemId 
                    " + InvoiceId + @" 
                    " + StoreId + @" 
                    " + ColorStr + @" 
                    " + SizeStr + @" 
                    " + UnitId + @" ;";

            try
            {
                reader = cmd1.ExecuteReader();

                if (reader.Read())
                {
                    ret = reader.GetDouble(0);
                }
            }
            catch { }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            return ret;
        }


        /// <summary>
        /// Returns the price on the matching Buy line with the highest invoice id, using the same
        /// optional filters as FreeQuantityItem24, or 0 when nothing matches or the query fails.
        /// The highest invoice id decides which price is the last; the invoice date is not read.
        /// </summary>
        public static double LastBuyPrice(string theItemId, string StoreId = "", string ColorStr = "", string SizeStr = "", string UnitId = "", string InvoiceId = "", MySqlCommand cmd1 = null)
        {
            double ret = 0;

            if (cmd1 == null)
                cmd1 = Database.MySQLClass.cmd1;

            // As in FreeQuantityItem24, values are bound before the variables are reused for the
            // SQL fragments.
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?theItemId", theItemId));
            cmd1.Parameters.Add(new MySqlParameter("?StoreId", StoreId));
            cmd1.Parameters.Add(new MySqlParameter("?ColorStr", ColorStr));
            cmd1.Parameters.Add(new MySqlParameter("?SizeStr", SizeStr));
            cmd1.Parameters.Add(new MySqlParameter("?UnitId", UnitId));
            cmd1.Parameters.Add(new MySqlParameter("?InvoiceId", InvoiceId));

            StoreId = string.IsNullOrWhiteSpace(StoreId) ? "" : " AND idet.StoreId = ?StoreId ";

            ColorStr = string.IsNullOrWhiteSpace(ColorStr) ? "" : " AND TRIM(SUBSTR(idet.Color, LOCATE('█', idet.Color) +1)) = ?ColorStr ";

            SizeStr = string.IsNullOrWhiteSpace(SizeStr) ? "" : " AND idet.Size = ?SizeStr ";

            UnitId = string.IsNullOrWhiteSpace(UnitId) ? "" : " AND idet.UnitId = ?UnitId ";

            InvoiceId = string.IsNullOrWhiteSpace(InvoiceId) ? "" : " AND idet.theInvoiceid != ?InvoiceId ";

            MySqlDataReader reader = null;

            // IFNULL turns a NULL price into 0; ORDER BY theinvoiceid DESC with LIMIT 1 keeps one
            // line.
            cmd1.CommandText = @"
                    SELECT IFNULL(Price,0) AS prc
                    FROM Invoicesdet AS idet JOIN invoices AS i ON i.invoiceid = idet.theinvoiceid
                    WHERE i.invoicetype = 'Buy' AND idet.theitemid = ?theItemId 
                    " + InvoiceId + @" 
                    " + StoreId + @" 
                    " + ColorStr + @" 
                    " + SizeStr + @" 
                    " + UnitId + @" 
                    ORDER BY theinvoiceid DESC
                    LIMIT 1;";

            try
            {
                reader = cmd1.ExecuteReader();

                if (reader.Read())
                {
                    ret = reader.GetDouble(0);
                }
            }
            catch { }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            return ret;
        }

        /// <summary>
        /// Sums Quantity over order lines of Buy orders for the item, optionally in one store. With
        /// no matching lines SUM is NULL, GetDouble throws and the catch leaves 0.
        /// </summary>
        public static double FreeOrderQuant(string itemId, long storeId = 0)
        {
            double ret = 0;

            string stId = "";
            if (storeId > 0)
                stId = "AND StoreId = " + storeId.ToString();

            MySqlDataReader reader = null;

            // The store condition starts with AND and relies on the space at the end of the WHERE
            // text before it.
            cmd1.CommandText = "SELECT SUM(Quantity)  FROM ordersdet as odet JOIN orders as o on o.orderid = odet.theorderid "
                + " WHERE theItemId= ?itemId " + stId + " and o.OrderType = 'Buy';";

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?itemId", itemId));

            try
            {
                reader = cmd1.ExecuteReader();
                if (reader.Read())
                {
                    ret = reader.GetDouble(0);
                }
                reader.Close();

            }
            catch { if (reader != null) reader.Close(); }
            return ret;
        }

        /// <summary>
        /// Sums only the negative quantities of the item, so the result is 0 or below: lines -3 and
        /// -2 give -5. No such lines gives NULL, which ends in the catch and returns 0.
        /// </summary>
        public static double UsedQuantityItem(string itemId, long storeId = 0)
        {
            double ret = 0;

            string stId = "";
            if (storeId > 0)
            {
                stId = "AND StoreId = " + storeId.ToString();
            }

            MySqlDataReader reader = null;

            // The store condition, when present, is placed after the item test and before the
            // semicolon.
            cmd1.CommandText = "SELECT SUM(Quantity) FROM invoicesdet WHERE Quantity < 0 AND theItemId= ?itemId " + stId + ";";

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?itemId", itemId));

            try
            {
                reader = cmd1.ExecuteReader();
                while (reader.Read())
                {
                    ret = reader.GetDouble(0);
                }
                reader.Close();
            }
            catch
            {
                if (reader != null)
                    reader.Close();
            }

            return ret;
        }

        /// <summary>
        /// Sums the item's signed quantity with optional filters: InvType "Buy" keeps positive
        /// lines, "Sell" negative ones and any other value both. Size must match exactly, the
        /// trimmed color must end with ShoesColor, AccId keeps one account and invoiceid leaves one
        /// invoice out. Runs on MySQLClass.cmd1 and returns 0 on failure.
        /// </summary>
        public static double GetItemQuantity(string itemId,string InvType , long storeId = 0 , string ShoesSize = "", string ShoesColor = "",string ItemUnitId = "" ,  string AccId = "" , string invoiceid ="")
        {
            double ret = 0;

            // Every parameter is bound from the raw values first; ShoesSize and ShoesColor are
            // then overwritten with their SQL conditions, which is why binding comes first.
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itemId", itemId));
            Classes.Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ShoesSize", ShoesSize));
            Classes.Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ShoesColor", ShoesColor));
            Classes.Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemUnitId", ItemUnitId));
            Classes.Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccId", AccId));
            Classes.Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?invoiceid", invoiceid));

            // InvTypeName collects the sign condition and, further down, the store and unit
            // conditions, in that order.
            string InvTypeName = "";
            if (InvType.Equals("Buy"))
                InvTypeName += " AND idet.Quantity > 0 ";
            else if (InvType.Equals("Sell"))
                InvTypeName += " AND idet.Quantity < 0 ";

            // An empty size or color leaves its variable as it was, blank, so nothing is added to
            // the SQL.
            if (!string.IsNullOrWhiteSpace(ShoesSize))
                ShoesSize = " AND idet.Size = ?ShoesSize ";

            if (!string.IsNullOrWhiteSpace(ShoesColor))
                ShoesColor = " AND TRIM(idet.Color) LIKE CONCAT('%', ?ShoesColor) ";

            // The store and unit conditions sit in one block: ItemUnitId narrows lines by the text
            // after the last '█' in spcol8 only when storeId is above 0.
            if (storeId > 0)
                InvTypeName = InvTypeName + " AND idet.StoreId = " + storeId.ToString() + (!string.IsNullOrWhiteSpace(ItemUnitId) ? " AND SUBSTRING_INDEX(idet.spcol8,'█',-1) = ?ItemUnitId " : "");

            // With a unit id, each quantity is divided by the number after the last '█' in spcol7,
            // except when spcol7 is exactly 'IEU█1', where it is taken as is; quantity 24 with
            // spcol7 ending in '█12' counts as 2. Without a unit id quantities are summed as
            // stored.
            Classes.Database.MySQLClass.cmd1.CommandText = " SELECT "
                + (!string.IsNullOrWhiteSpace(ItemUnitId) ? " IFNULL(SUM(IF(spcol7 = 'IEU█1',Quantity,Quantity/SUBSTRING_INDEX(spcol7,'█',-1))),0) " : " IFNULL(SUM(Quantity),0) ")
                + " FROM invoicesdet AS idet " + (AccId != "" ? " JOIN invoices as i ON i.invoiceid = idet.theinvoiceid " : "" )
                + " WHERE idet.theItemId = ?itemId " + InvTypeName 
                    + ShoesSize + ShoesColor + (AccId != "" ? " AND i.theaccountid = ?AccId " : ""  )
                    + (invoiceid != "" ? " AND idet.theinvoiceid != ?invoiceid " : "");

            MySqlDataReader reader = null;
            try
            {
                reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
                if (reader.Read())
                    ret = reader.GetDouble(0);
                reader.Close();
            }
            catch
            {
                if (reader != null)
                    reader.Close();
            }

            return ret;
        }

        /// <summary>
        /// Computes a weight per item as SUM(quantity) * prop1 * prop2 over its invoice lines, then
        /// totals those per itemparent for the parents in the comma list parentid.
        /// </summary>
        public static double TotalWeight(string parentid)
        {
            // Clearing comes before AddListParameters, which adds ?parent0, ?parent1 and so on to
            // this same command.
            cmd1.Parameters.Clear();
            cmd1.CommandText = " SELECT SUM(weight), itemparent FROM ("
                            + "  SELECT SUM(quantity) * prop1 * prop2 AS weight, itemparent FROM invoicesdet JOIN items ON itemid = theitemid "
                            + " WHERE itemparent IN (" + AddListParameters(cmd1, parentid, "parent");
            cmd1.CommandText += ") GROUP BY itemid  ) AS hh GROUP BY itemparent";
            MySqlDataReader reader = null;
            try
            {
                reader = cmd1.ExecuteReader();
                // Only the first row is read, so with several parents the result is the total of
                // the first group returned; no rows or an error give 0, and the finally closes the
                // reader after the return too.
                if (reader.Read())
                    return reader.GetDouble(0);
            }
            catch { }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return 0;
        }

        /// <summary>
        /// Deletes all lines of an invoice from Table, writing Start and End stages to the log by
        /// invoice id. Returns true on success; on any exception it logs the message as an Error
        /// stage and returns false.
        /// </summary>
        public static bool deleteInvoiceDetList(long InvoiceID, MySqlCommand cmd1, string Table = "invoicesdet")
        {
            
            try
            {
                StaticVars.LogStageInner("Invoice", InvoiceID.ToString(), "Start ", "Inner Invoice Delete Details");

                StaticVars.LogStageInner("Invoice", InvoiceID.ToString(), "Start ", "Inner Invoice Delete 1");
                cmd1.CommandText = "DELETE FROM " + Table + " WHERE theInvoiceId = ?theInvoiceId;";

                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", MySqlDbType.Int64)).Value = InvoiceID;

                cmd1.ExecuteNonQuery();
                StaticVars.LogStageInner("Invoice", InvoiceID.ToString(), "End ", "Inner Invoice Delete 1");

                StaticVars.LogStageInner("Invoice", InvoiceID.ToString(), "Start ", "Inner Invoice AUTO_INCREMENT");
                StaticVars.LogStageInner("Invoice", InvoiceID.ToString(), "End ", "Inner Invoice AUTO_INCREMENT");

                StaticVars.LogStageInner("Invoice", InvoiceID.ToString(), "End ", "Inner Invoice Delete Details");

                return true;
            }
            catch(Exception ex)
            {
                StaticVars.LogStageInner("Invoice", InvoiceID.ToString(), "Error ", "Inner Invoice Delete Details" + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// For one item, replaces the spcol8 value spold with spnew on every line that has it;
        /// there is no catch, so errors reach the caller.
        /// </summary>
        public static void updateIDetItemEquivalent(string theitemid,string spold,string spnew)
        {
            cmd1.CommandText = " UPDATE invoicesdet SET spcol8 = ?spnew  WHERE theitemid = ?theitemid AND spcol8 = ?spold ";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?spnew", spnew));
            cmd1.Parameters.Add(new MySqlParameter("?theitemid", theitemid));
            cmd1.Parameters.Add(new MySqlParameter("?spold", spold));
            cmd1.ExecuteNonQuery();
        }

        /// <summary>
        /// Writes every column of this line into invoicesdet, matched by DetId and theInvoiceId,
        /// then replaces its profiles: the old profile rows are deleted and each profile in
        /// idetProfList is written again. All exceptions are swallowed, so a caller cannot tell
        /// from here whether the write happened.
        /// </summary>
        public void update(MySqlCommand cmd1)
        {
            try
            {
                cmd1.CommandText = "UPDATE invoicesdet SET " +
                    " theItemId = ?theItemId, " +
                    " Quantity = ?Quantity, " +
                    " Status = ?Status, " +
                    " Col1 = ?Col1, " +
                    " Col2 = ?Col2, " +
                    " Col3 = ?Col3, " +
                    " Col4 = ?Col4, " +
                    " Col5 = ?Col5, " +
                    " Col6 = ?Col6, " +
                    " SPCol7 = ?SPCol7, " +
                    " SPCol8 = ?SPCol8, " +
                    " SPCol9 = ?SPCol9, " +
                    " Size = ?Size, " +
                    " Color = ?Color, " +
                    " tSize = ?tSize, " +
                    " tQnts = ?tQnts, " +
                    " UnitId = ?UnitId, " +
                    " Note1 = ?Note1, " +
                    " Note2 = ?Note2, " +
                    " InvCost = ?InvCost, " +
                    " Price = ?Price, " +
                    " StoreId = ?StoreId, " +
                    " Used = ?Used " +
          " WHERE DetId = ?DetId AND theInvoiceId = ?theInvoiceId;";

                // The same parameter collection serves the profile DELETE below, so these two keys
                // must stay bound until it runs.
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", MySqlDbType.Int64)).Value = theInvoiceId;
                cmd1.Parameters.Add(new MySqlParameter("?DetId", MySqlDbType.Int32)).Value = DetId;

                cmd1.Parameters.Add(new MySqlParameter("?Col1", MySqlDbType.Double)).Value = Col1;
                cmd1.Parameters.Add(new MySqlParameter("?Col2", MySqlDbType.Double)).Value = Col2;
                cmd1.Parameters.Add(new MySqlParameter("?Col3", MySqlDbType.Double)).Value = Col3;
                cmd1.Parameters.Add(new MySqlParameter("?Col4", MySqlDbType.Double)).Value = Col4;
                cmd1.Parameters.Add(new MySqlParameter("?Col5", MySqlDbType.String)).Value = Col5;
                cmd1.Parameters.Add(new MySqlParameter("?Col6", MySqlDbType.String)).Value = Col6;

                cmd1.Parameters.Add(new MySqlParameter("?SPCol7", MySqlDbType.String)).Value = SPCol7;
                cmd1.Parameters.Add(new MySqlParameter("?SPCol8", MySqlDbType.String)).Value = SPCol8;
                cmd1.Parameters.Add(new MySqlParameter("?SPCol9", MySqlDbType.String)).Value = SPCol9;

                cmd1.Parameters.Add(new MySqlParameter("?Size", MySqlDbType.String)).Value = Size;
                cmd1.Parameters.Add(new MySqlParameter("?Color", MySqlDbType.String)).Value = Color?.Trim();
                cmd1.Parameters.Add(new MySqlParameter("?tSize", MySqlDbType.String)).Value = tSize;
                cmd1.Parameters.Add(new MySqlParameter("?tQnts", MySqlDbType.String)).Value = tQnts;
                cmd1.Parameters.Add(new MySqlParameter("?UnitId", MySqlDbType.Int64)).Value = UnitId;

                cmd1.Parameters.Add(new MySqlParameter("?Note1", MySqlDbType.String)).Value = Note1;
                cmd1.Parameters.Add(new MySqlParameter("?Note2", MySqlDbType.String)).Value = Note2;
                cmd1.Parameters.Add(new MySqlParameter("?InvCost", MySqlDbType.String)).Value = InvCost;
                cmd1.Parameters.Add(new MySqlParameter("?Price", MySqlDbType.Double)).Value = Price;
                cmd1.Parameters.Add(new MySqlParameter("?StoreId", MySqlDbType.Int32)).Value = StoreId;
                cmd1.Parameters.Add(new MySqlParameter("?theItemId", MySqlDbType.VarChar)).Value = theItemId;
                cmd1.Parameters.Add(new MySqlParameter("?Quantity", MySqlDbType.Double)).Value = Quantity;
                cmd1.Parameters.Add(new MySqlParameter("?Status", MySqlDbType.VarChar)).Value = Status;

                cmd1.Parameters.Add(new MySqlParameter("?Used", MySqlDbType.Double)).Value = Used;

                cmd1.ExecuteNonQuery();

                /// DELETE PROFILE
                cmd1.CommandText = "DELETE FROM InvoicesDetProfiles WHERE theInvoiceId = ?theInvoiceId AND theDetId = ?DetId;";
                // No Parameters.Clear before this DELETE: it reuses ?theInvoiceId and ?DetId bound
                // for the UPDATE, and the other bound values are not referenced.
                cmd1.ExecuteNonQuery();

                /// INSERT PROFILE
                foreach (InvoicesDetProfiles prof in idetProfList)
                {
                    // As in insert, each profile is reset to Id 0 and pointed at this line before
                    // it is written again.
                    prof.Id = 0;
                    prof.theInvoiceId = theInvoiceId;
                    prof.theDetId = DetId;
                    prof.theItemId = theItemId;
                    prof.INSERT(cmd1);

                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Sets Used on every line of this item in this invoice, not just this DetId, so two lines
        /// of the same item in one invoice end up with the same Used. Awaits ExecuteNonQueryAsync
        /// and swallows any error.
        /// </summary>
        public async Task UpdateUsed(MySqlCommand cmd)
        {
            try
            {
                // The WHERE names item and invoice only; DetId is not part of it.
                cmd.CommandText = "UPDATE invoicesdet SET used = ?Used WHERE theItemId = ?theItemId AND theinvoiceid = ?theInvoiceId;";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new MySqlParameter("?Used", Used));
                cmd.Parameters.Add(new MySqlParameter("?theItemId", theItemId));
                cmd.Parameters.Add(new MySqlParameter("?theInvoiceId", theInvoiceId));

                await cmd.ExecuteNonQueryAsync();

            }
            catch
            {
            }
        }

        /// <summary>
        /// Moves all lines from item OldId to NewId; both ids are escaped with
        /// MySqlHelper.EscapeString and put into the SQL text, the statement is logged when query
        /// saving is on, and failures are ignored.
        /// </summary>
        public static void UpdateItemId(string OldId, string NewId)
        {
            try
            {
                cmd1.CommandText = "UPDATE invoicesdet SET theItemId = '" + MySqlHelper.EscapeString(NewId) + "' WHERE theItemId = '" + MySqlHelper.EscapeString(OldId) + "';";
                cmd1.ExecuteNonQuery();

                if (Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(cmd1.CommandText);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same check, with the message thrown away.
        /// </summary>
        public bool checkValidationErrors()
        {
            string error = "";
            return checkValidationErrors(ref error);
        }

        /// <summary>
        /// Returns true when a problem was found, with error holding the messages, and false when
        /// the line passes. The only check is that theItemId is set and differs from the ItemId of
        /// a newly built Items, which the code treats as no item chosen.
        /// </summary>
        public bool checkValidationErrors(ref string error)
        {
            error = "";

            if (string.IsNullOrWhiteSpace(theItemId) ||
                    theItemId.Equals(new Items().ItemId))
                error += "لا يمكن أن يكون جزء الطلبية بدون صنف محدد. \n";

            // Messages are collected as text, so an empty string is what signals a valid line.
            if (error.Equals(""))
                return false;
            return true;
        }

        /// <summary>
        /// Converts order lines one by one and keeps their order.
        /// </summary>
        public static List<InvoicesDet> getFromListOrderDet(List<OrdersDet> listidet , bool CopyDet = false)
        {
            List<InvoicesDet> listclone = new List<InvoicesDet>();
            listidet.ForEach(it => listclone.Add(invoiceDetFromOrderDet(it, CopyDet)));
            return listclone;
        }

        /// <summary>
        /// Builds an invoice line from an order line. With CopyDet the ids come along: theInvoiceId
        /// takes the order id and DetId the order's DetId; otherwise both stay 0, so insert would
        /// take a new DetId. Used is not copied and stays 0, and profiles go through
        /// InvoicesDetProfiles.FromListProfOrder.
        /// </summary>
        public static InvoicesDet invoiceDetFromOrderDet(OrdersDet orderdet, bool CopyDet = false)
        {

            InvoicesDet copy_invdet = new InvoicesDet();

            // CopyDet changes only the two id fields; every other field below is copied either
            // way.
            if (CopyDet)
            {
                /// ids 
                copy_invdet.theInvoiceId = orderdet.theOrderId;
                copy_invdet.DetId = orderdet.DetId;
            }
            /// other value 
            copy_invdet.Col1 = orderdet.Col1;
            copy_invdet.Col2 = orderdet.Col2;
            copy_invdet.Col3 = orderdet.Col3;
            copy_invdet.Col4 = orderdet.Col4;
            copy_invdet.Col5 = orderdet.Col5;
            copy_invdet.Col6 = orderdet.Col6;
            copy_invdet.SPCol7 = orderdet.SPCol7;
            copy_invdet.SPCol8 = orderdet.SPCol8;
            copy_invdet.SPCol9 = orderdet.SPCol9;
            copy_invdet.Size = orderdet.Size;
            copy_invdet.Color = orderdet.Color;
            copy_invdet.tSize = orderdet.tSize;
            copy_invdet.tQnts = orderdet.tQnts;
            copy_invdet.UnitId = orderdet.UnitId;
            copy_invdet.Note1 = orderdet.Note1;
            copy_invdet.Note2 = orderdet.Note2;
            copy_invdet.Price = orderdet.Price;
            copy_invdet.Quantity = orderdet.Quantity;
            copy_invdet.Status = orderdet.Status;
            copy_invdet.theItemId = orderdet.theItemId;
            copy_invdet.StoreId = orderdet.StoreId;
            copy_invdet.DumpVal = orderdet.DumpVal;
            copy_invdet.SerialDumpVal = orderdet.SerialDumpVal;
            copy_invdet.InvCost = orderdet.InvCost;
            copy_invdet.idetProfList = InvoicesDetProfiles.FromListProfOrder(orderdet.odetProfList, CopyDet);

            return copy_invdet;
        }

        /// <summary>
        /// Copies an invoice line into a new object, with ids only when CopyDet is set. Unlike
        /// invoiceDetFromOrderDet it leaves DumpVal at its empty default; Used is not copied, and
        /// the profile list is rebuilt through InvoicesDetProfiles.FromListProf.
        /// </summary>
        public static InvoicesDet invoiceDetFromInvoicedet(InvoicesDet invoicedet, bool CopyDet = false)
        {

            InvoicesDet copy_invdet = new InvoicesDet();

            if (CopyDet)
            {
                /// ids 
                copy_invdet.theInvoiceId = invoicedet.theInvoiceId;
                copy_invdet.DetId = invoicedet.DetId;
            }
            /// other value 
            copy_invdet.Col1 = invoicedet.Col1;
            copy_invdet.Col2 = invoicedet.Col2;
            copy_invdet.Col3 = invoicedet.Col3;
            copy_invdet.Col4 = invoicedet.Col4;
            copy_invdet.Col5 = invoicedet.Col5;
            copy_invdet.Col6 = invoicedet.Col6;
            copy_invdet.SPCol7 = invoicedet.SPCol7;
            copy_invdet.SPCol8 = invoicedet.SPCol8;
            copy_invdet.SPCol9 = invoicedet.SPCol9;
            copy_invdet.Size = invoicedet.Size;
            copy_invdet.Color = invoicedet.Color;
            copy_invdet.tSize = invoicedet.tSize;
            copy_invdet.tQnts = invoicedet.tQnts;
            copy_invdet.UnitId = invoicedet.UnitId;
            copy_invdet.Note1 = invoicedet.Note1;
            copy_invdet.Note2 = invoicedet.Note2;
            copy_invdet.Price = invoicedet.Price;
            copy_invdet.Quantity = invoicedet.Quantity;
            copy_invdet.Status = invoicedet.Status;
            copy_invdet.theItemId = invoicedet.theItemId;
            copy_invdet.StoreId = invoicedet.StoreId;
            copy_invdet.InvCost = invoicedet.InvCost;
            copy_invdet.SerialDumpVal = invoicedet.SerialDumpVal;
            copy_invdet.idetProfList = InvoicesDetProfiles.FromListProf(invoicedet.idetProfList, CopyDet);


            return copy_invdet;
        }

        /// <summary>
        /// Asks whether any line uses ItemID; SELECT EXISTS returns 1 or 0. Any failure gives
        /// false, the same answer as no lines. No field of this instance is read.
        /// </summary>
        public bool CheckExistForItems(string ItemID)
        {
            try
            {
                cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM invoicesdet WHERE theItemId = ?ItemID)";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?ItemID", ItemID));
                MySqlDataReader reader = cmd1.ExecuteReader();
                // EXISTS always returns one row, so HasRows holds whenever the query runs.
                if (reader.HasRows)
                {
                    reader.Read();
                    int x = reader.GetInt32(0);
                    reader.Close();

                    if (x == 1)
                        return true;
                    return false;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Returns the lines of one invoice in DetId order as a table for display, with Arabic
        /// column captions over item name, quantity, InvCost and price, each rounded to two
        /// decimals.
        /// </summary>
        public static DataTable DTitemcosts( string invoiceid)
        {
            cmd1.CommandText = "Select i.itemstring as 'الصنف',ROUND(idet.quantity,2) as 'الكمية',ROUND(idet.invcost,2) as 'السعر',ROUND(idet.price,2)  as 'التكلفة' " +
                Environment.NewLine +
                " FROM invoicesdet as idet join items as i " + Environment.NewLine +
                " ON idet.theitemid = i.itemid "
                + " WHERE theinvoiceid = ?invoiceid Order by detid; " +
            Environment.NewLine;

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?invoiceid", invoiceid));

            MySqlDataAdapter adapter = new MySqlDataAdapter(cmd1);
            DataSet res = new DataSet();
            adapter.Fill(res);

            return res.Tables[0];
        }

        /// <summary>
        /// Collects the lines for one store, or for all stores when StoreId is "0", limited to
        /// items whose id starts with the current user's ItemsRoot. Lines of invoices older than
        /// the cutoff are summed into rows with theinvoiceid 0, per item and store and, for items
        /// whose type matches 'a_shoes', also per size, color, tSize and tQnts; newer lines come
        /// one by one. Returns the lines and a comma list of their invoice ids, or null after an
        /// error while reading.
        /// </summary>
        public static async Task<Tuple<List<InvoicesDet>, string>> ExportInvoicesDet(string StoreId , string ProfId , MySqlCommand cmd1 = null)
        {
            // Without a command, the static cmd3 is used.
            if (cmd1 == null)
                cmd1 = Database.MySQLClass.cmd3;

            string ids = "";

            bool ISShoes = Global.Functions.GetVal2("itemid", "items", "itemtype like '%Shoes%'",cmd1) != "" ? true : false;

            // When the option C#-Import-Zero-Price is "Y", every summary row gets price 0 instead
            // of an average.
            bool FInvPrice = Database.SystemOptions.GetVal("C#-Import-Zero-Price").Equals("Y");


            // Average buy price per item over Buy and ReturnBuy invoices, weighted by quantity: 10
            // at 5 and 30 at 7 give (50 + 210) / 40 = 6.5. If the quantities sum to 0, the
            // division gives NULL in MySQL and IFNULL falls back to the plain average of the
            // prices.
            string itemCost = " JOIN (SELECT theitemid,IFNULL(SUM(idet.price * idet.Quantity)/SUM(idet.Quantity),SUM(idet.price)/COUNT(idet.theitemid)) AS price " +
                    " FROM invoices AS i JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid " +
                    " WHERE invoicetype = 'Buy' || invoicetype = 'ReturnBuy' " +
                    " GROUP BY theitemid) AS cost ON cost.theitemid = idet.theitemid ";

            // The cutoff option is read from profile ProfId when it is found, otherwise from the
            // system options.
            AndroidProfiles AP = AndroidProfiles.GetProfileById(ProfId, false,cmd1);

            string monthday = AP == null ? Database.SystemOptions.GetVal("Android-GetData-InMonth") : AndroidSystemOptions.GetOptionValue("Android-GetData-InMonth", AP.ProfileID, cmd1);

            // A value containing 'd' counts days, any other value months of 30 days: "45d" gives
            // 45 and "2" gives 60. int.Parse runs outside the try, so a value it cannot read
            // throws to the caller.
            int getmonth = 0;
            if (monthday.ToLower().Contains("d"))
                getmonth = int.Parse(monthday.ToLower().Replace("d", "")); else getmonth = int.Parse(monthday) * 30;

            // Three SELECTs joined by UNION ALL: old lines grouped with a positive sum, old lines
            // grouped with a negative sum (priced by their own weighted average), and recent lines
            // as they are. Groups summing to exactly 0 fit neither HAVING and drop out. The union
            // takes its column names from the first SELECT, which is why the reader asks for qnt,
            // CL1, CL3 and CL4; ordering by theinvoiceid puts the summary rows, numbered by @row,
            // first.
            string query = 
                         " SELECT 0 AS theinvoiceid,(@row:=@row+1) AS 'DetId',SUM(idet.Quantity) AS qnt,idet.Status,IF(it.itemtype LIKE 'a_shoes' ,SUM(idet.Col1),idet.Col1) AS CL1, idet.Col2,IF(it.itemtype LIKE 'a_shoes' ,REPLACE(idet.tQnts,',','+'),idet.Col3) AS CL3,IF(it.itemtype LIKE 'a_shoes',idet.Col1,idet.Col4) AS CL4, " + Environment.NewLine +
                         " IFNULL(idet.Col5,' ') AS col5,IFNULL(idet.Col6,' ') AS col6,IFNULL(idet.spcol7,' ') AS spcol7,IFNULL(idet.spcol8,' ') AS spcol8,IFNULL(idet.spcol9,' ') AS spcol9, " + Environment.NewLine +
                         " IFNULL(idet.size,' ') AS size,IFNULL(TRIM(idet.Color),' ') AS color,IFNULL(idet.tsize,' ') AS tsize,IFNULL(idet.tqnts,' ') AS tqnts, " + Environment.NewLine + 
                         (FInvPrice ? "0" : "cost.price") + " AS price,idet.StoreId,idet.theItemId,idet.Used " + Environment.NewLine + 
                         " FROM invoicesdet AS idet JOIN invoices AS i ON i.invoiceid = idet.theinvoiceid " +
                      itemCost + " " + Environment.NewLine +
                         " JOIN items AS it ON it.itemid = idet.theitemid ,(SELECT @row := 0) r " + Environment.NewLine +
                         " WHERE DATE(i.invoicedate) < DATE(DATE_ADD(NOW(), INTERVAL -1*" + getmonth.ToString() + " DAY)) " + Environment.NewLine +
                         " AND idet.theitemid LIKE CONCAT(?ItemsRoot, '%') " + Environment.NewLine +
                         (StoreId.Equals("0") ? " " : " AND idet.storeid = ?StoreId ") +
                         " GROUP BY idet.theitemid,idet.storeid,IF(it.itemtype LIKE 'a_shoes' ,Size,TRUE),IF(it.itemtype LIKE 'a_shoes' ,Color,TRUE),IF(it.itemtype LIKE 'a_shoes' ,tSize,TRUE),IF(it.itemtype LIKE 'a_shoes' ,tQnts,TRUE) " + Environment.NewLine +
                         " HAVING qnt > 0 " + Environment.NewLine +
                         " UNION ALL " + Environment.NewLine +
                         " SELECT 0 AS theinvoiceid,(@row:=@row+1) AS 'DetId',SUM(idet.Quantity) AS qnt,idet.Status,IF(it.itemtype LIKE 'a_shoes' ,SUM(idet.Col1),idet.Col1), idet.Col2,IF(it.itemtype LIKE 'a_shoes' ,REPLACE(idet.tQnts,',','+'),idet.Col3),IF(it.itemtype LIKE 'a_shoes',idet.Col1,idet.Col4), " + Environment.NewLine +
                         " IFNULL(idet.Col5,'') AS col5,IFNULL(idet.Col6,'') AS col6,IFNULL(idet.spcol7,'') AS spcol7,IFNULL(idet.spcol8,'') AS spcol8,IFNULL(idet.spcol9,'') AS spcol9, " + Environment.NewLine +
                         " IFNULL(idet.size,' ') AS size,IFNULL(TRIM(idet.Color),' ') AS color,IFNULL(idet.tsize,' ') AS tsize,IFNULL(idet.tqnts,' ') AS tqnts, " + Environment.NewLine +
                         (FInvPrice ? "0" : "IFNULL(SUM(idet.price * idet.Quantity)/SUM(idet.Quantity),SUM(idet.price)/COUNT(idet.theitemid))") + " AS price,idet.StoreId,idet.theItemId,idet.Used " + Environment.NewLine + 
                         " FROM invoicesdet AS idet JOIN invoices AS i ON i.invoiceid = idet.theinvoiceid " + Environment.NewLine +
                         " JOIN items AS it ON it.itemid = idet.theitemid,(SELECT @row := 0) r " + Environment.NewLine +
                         " WHERE DATE(i.invoicedate) < DATE(DATE_ADD(NOW(), INTERVAL -1*" + getmonth.ToString() + " DAY)) " + Environment.NewLine +
                         " AND idet.theitemid LIKE CONCAT(?ItemsRoot, '%') " + Environment.NewLine +
                         (StoreId.Equals("0") ? " " : " AND idet.storeid = ?StoreId ") +
                         " GROUP BY idet.theitemid,idet.storeid,IF(it.itemtype LIKE 'a_shoes' ,Size,TRUE),IF(it.itemtype LIKE 'a_shoes' ,Color,TRUE),IF(it.itemtype LIKE 'a_shoes' ,tSize,TRUE),IF(it.itemtype LIKE 'a_shoes' ,tQnts,TRUE) " + Environment.NewLine +
                         " HAVING qnt < 0 " + Environment.NewLine +
                         " UNION ALL " + Environment.NewLine +
                         " SELECT theinvoiceid,DetId,idet.Quantity AS qnt,idet.Status,idet.Col1,idet.Col2,idet.Col3,idet.Col4, " + Environment.NewLine +
                         " IFNULL(idet.Col5,'') AS col5,IFNULL(idet.Col6,'') AS col6,IFNULL(idet.spcol7,'') AS spcol7,IFNULL(idet.spcol8,'') AS spcol8,IFNULL(idet.spcol9,'') AS spcol9, " + Environment.NewLine +
                         " IFNULL(idet.size,' ') AS size,IFNULL(TRIM(idet.Color),' ') AS color,IFNULL(idet.tsize,' ') AS tsize,IFNULL(idet.tqnts,' ') AS tqnts, " + Environment.NewLine +
                         " idet.price,idet.StoreId,idet.theItemId,idet.Used " + Environment.NewLine +
                         " FROM invoicesdet AS idet JOIN invoices AS i ON i.invoiceid = idet.theinvoiceid,(SELECT @row := 0) r " + Environment.NewLine +
                         " WHERE DATE(i.invoicedate) >= DATE(DATE_ADD(NOW(), INTERVAL -1*" + getmonth.ToString() + " DAY)) " + Environment.NewLine +
                         " AND idet.theitemid LIKE CONCAT(?ItemsRoot, '%') " + Environment.NewLine +
                         (StoreId.Equals("0") ? " " : " AND idet.storeid = ?StoreId ") + Environment.NewLine +
                         " ORDER BY theinvoiceid ASC,DetId ASC; ";

            System.Data.Common.DbDataReader reader = null;

            try
            {
                List<InvoicesDet> ListInvDet = new List<InvoicesDet>();

                cmd1.CommandText = query;
                cmd1.Parameters.Clear();
                // LIKE CONCAT(?ItemsRoot, '%') keeps item ids that begin with the user's
                // ItemsRoot.
                cmd1.Parameters.Add(new MySqlParameter("?ItemsRoot", Global.UserParameter.CurrentUser.ItemsRoot));
                cmd1.Parameters.Add(new MySqlParameter("?StoreId", StoreId));

                reader = await cmd1.ExecuteReaderAsync();

                while (reader.Read())
                {
                    // Every row adds its invoice id, so summary rows add 0 and an invoice with
                    // several recent lines appears once per line.
                    ids += reader.GetValue<string>(0) + ",";

                    InvoicesDet det = new InvoicesDet();
                    det.DetId = reader.GetInt32(reader.GetOrdinal("DetId"));
                    det.theInvoiceId = reader.GetInt64(reader.GetOrdinal("theInvoiceId"));
                    det.theItemId = reader["theItemId"] as string;
                    // qnt is the summed quantity for summary rows and the stored quantity for
                    // recent lines.
                    det.Quantity = reader.GetDouble(reader.GetOrdinal("qnt"));
                    det.Status = reader.GetValue<string>(reader.GetOrdinal("Status"));

                    det.Col1 = reader.GetDouble(reader.GetOrdinal("CL1"));
                    det.Col2 = reader.GetDouble(reader.GetOrdinal("Col2"));
                    det.Col3 = reader.GetDouble(reader.GetOrdinal("CL3"));
                    det.Col4 = reader.GetDouble(reader.GetOrdinal("CL4"));
                    det.Col5 = reader["Col5"] as string;
                    det.Col6 = reader["Col6"] as string;
                    det.SPCol7 = reader["SPCol7"] as string;
                    det.SPCol8 = reader["SPCol8"] as string;
                    det.SPCol9 = reader["SPCol9"] as string;
                    det.Size = reader["Size"] as string;
                    det.Color = reader["Color"] as string;
                    det.tSize = reader["tSize"] as string;
                    det.tQnts = reader["tQnts"] as string;
                    // Price is the weighted average, 0 under the zero price option, or the stored
                    // price for recent lines.
                    det.Price = reader.GetDouble(reader.GetOrdinal("Price"));
                    det.StoreId = reader.GetInt32(reader.GetOrdinal("StoreId"));
                    det.Used = reader.GetDouble(reader.GetOrdinal("Used"));

                    ListInvDet.Add(det);
                }

                // Removes the trailing comma; with no rows the id list is a single space rather
                // than empty.
                if (!ids.Trim().Equals(""))
                    ids = ids.Substring(0, ids.Length - 1);
                else
                    ids = " ";

                return new Tuple<List<InvoicesDet>, string>(ListInvDet, ids);

            }
            catch { }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            return null;
        }

        /// <summary>
        /// Produces the same three-part row set as the async ExportInvoicesDet, but as text:
        /// element 0 holds the rows, fields joined by SEPD2 and each row ended by SEPR2 with the
        /// last character removed, and element 1 the comma list of invoice ids. Both stay null when
        /// the query fails, since errors only go to the console.
        /// </summary>
        public static string[] AndroidInvoicesDet(string StoreId, string ProfId , MySqlCommand cmd1)
        {
            String[] AdUps = new String[2];
            string Ids = "";

            // Size, color, tSize and tQnts join the GROUP BY only when at least one item has a
            // type containing 'Shoes'; otherwise old lines are grouped just by item and store.
            bool ISShoes = Global.Functions.GetVal2("itemid", "items", "itemtype like '%Shoes%'") != "" ? true : false;


            String gruopby = ISShoes ? " GROUP BY idet.theitemid,idet.storeid,IF(it.itemtype LIKE 'a_shoes' ,Size,TRUE),IF(it.itemtype LIKE 'a_shoes' ,Color,TRUE),IF(it.itemtype LIKE 'a_shoes' ,tSize,TRUE),IF(it.itemtype LIKE 'a_shoes' ,tQnts,TRUE) " :
                        " GROUP BY idet.theitemid,idet.storeid ";
  
            bool FInvPrice = Database.SystemOptions.GetVal("C#-Import-Zero-Price").Equals("Y");


            AndroidProfiles AP = AndroidProfiles.GetProfileById(ProfId, false);

            // Same rule as the async export: the option comes from the profile when found, "45d"
            // means 45 days and "2" means 60, and a value int.Parse cannot read throws before the
            // try.
            string monthday = AP == null ? Database.SystemOptions.GetVal("Android-GetData-InMonth") : AndroidSystemOptions.GetOptionValue("Android-GetData-InMonth", AP.ProfileID);

            int getmonth = 0;
            if (monthday.ToLower().Contains("d"))
                getmonth = int.Parse(monthday.ToLower().Replace("d", "")); else getmonth = int.Parse(monthday) * 30;


             // The cutoff is today's date minus getmonth days, placed into the SQL as a date
             // string in GlobalVars.DateOnlyFormat, whereas the async export lets MySQL subtract
             // from NOW().
             DateTime StartDate = DateTime.Now.Date.AddDays(-1 * getmonth);

            String itemCost = " JOIN (SELECT theitemid,IFNULL(SUM(idet.price * idet.Quantity)/SUM(idet.Quantity),SUM(idet.price)/COUNT(idet.theitemid)) AS price "+
                " FROM invoices AS i JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid "+
                " WHERE invoicetype = 'Buy' || invoicetype = 'ReturnBuy' "+
                " GROUP BY theitemid) AS cost ON cost.theitemid = idet.theitemid ";

            string Rows = "";

            string query = "";
           
            query = " SELECT 0 AS theinvoiceid,(@row:=@row+1) AS 'DetId',SUM(idet.Quantity) AS qnt,idet.Status,IF(it.itemtype LIKE 'a_shoes' ,SUM(idet.Col1),idet.Col1), idet.Col2,IF(it.itemtype LIKE 'a_shoes' ,REPLACE(idet.tQnts,',','+'),idet.Col3),IF(it.itemtype LIKE 'a_shoes',idet.Col1,idet.Col4), "
                     + " IFNULL(idet.Col5,' ') AS col5,IFNULL(idet.Col6,' ') AS col6,IFNULL(idet.spcol7,' ') AS spcol7,IFNULL(idet.spcol8,' ') AS spcol8,IFNULL(idet.spcol9,' ') AS spcol9, "
                     + " IFNULL(idet.size,' ') AS size,IFNULL(TRIM(idet.Color),' ') AS color,IFNULL(idet.tsize,' ') AS tsize,IFNULL(idet.tqnts,' ') AS tqnts, "
                     + (FInvPrice ? "0" : "cost.price") + " AS price,idet.StoreId,idet.theItemId,idet.Used "
                     + " FROM invoicesdet AS idet JOIN invoices AS i ON i.invoiceid = idet.theinvoiceid "
                     + itemCost + " "
                     +  " JOIN items AS it ON it.itemid = idet.theitemid ,(SELECT @row := 0) r "
                     + " WHERE DATE(i.invoicedate) < DATE('"+StartDate.ToString(GlobalVars.DateOnlyFormat)+"') " + Environment.NewLine
                     + " AND idet.theitemid LIKE CONCAT(?ItemsRoot, '%') "
                     + (StoreId.Equals("0") ? " " : " AND idet.storeid = ?StoreId ")
                     + gruopby
                     + " HAVING qnt > 0 "
                     + " UNION ALL "
                     + " SELECT 0 AS theinvoiceid,(@row:=@row+1) AS 'DetId',SUM(idet.Quantity) AS qnt,idet.Status,IF(it.itemtype LIKE 'a_shoes' ,SUM(idet.Col1),idet.Col1), idet.Col2,IF(it.itemtype LIKE 'a_shoes' ,REPLACE(idet.tQnts,',','+'),idet.Col3),IF(it.itemtype LIKE 'a_shoes',idet.Col1,idet.Col4), "
                     + " IFNULL(idet.Col5,'') AS col5,IFNULL(idet.Col6,'') AS col6,IFNULL(idet.spcol7,'') AS spcol7,IFNULL(idet.spcol8,'') AS spcol8,IFNULL(idet.spcol9,'') AS spcol9, "
                     + " IFNULL(idet.size,' ') AS size,IFNULL(TRIM(idet.Color),' ') AS color,IFNULL(idet.tsize,' ') AS tsize,IFNULL(idet.tqnts,' ') AS tqnts, "
                     + (FInvPrice ? "0" : "IFNULL(SUM(idet.price * idet.Quantity)/SUM(idet.Quantity),SUM(idet.price)/COUNT(idet.theitemid))") + " AS price,idet.StoreId,idet.theItemId,idet.Used "
                     + " FROM invoicesdet AS idet JOIN invoices AS i ON i.invoiceid = idet.theinvoiceid "
                     + " JOIN items AS it ON it.itemid = idet.theitemid,(SELECT @row := 0) r "
                     + " WHERE DATE(i.invoicedate) < DATE('" + StartDate.ToString(GlobalVars.DateOnlyFormat) + "') "
                     + " AND idet.theitemid LIKE CONCAT(?ItemsRoot, '%') "
                     + (StoreId.Equals("0") ? " " : " AND idet.storeid = ?StoreId ")
                     + gruopby
                    + " HAVING qnt < 0 "
                    + " UNION ALL "
                    + " SELECT theinvoiceid,DetId,idet.Quantity AS qnt,idet.Status,idet.Col1,idet.Col2,idet.Col3,idet.Col4, "
                    + " IFNULL(idet.Col5,'') AS col5,IFNULL(idet.Col6,'') AS col6,IFNULL(idet.spcol7,'') AS spcol7,IFNULL(idet.spcol8,'') AS spcol8,IFNULL(idet.spcol9,'') AS spcol9, "
                    + " IFNULL(idet.size,' ') AS size,IFNULL(TRIM(idet.Color),' ') AS color,IFNULL(idet.tsize,' ') AS tsize,IFNULL(idet.tqnts,' ') AS tqnts, "
                    + " idet.price,idet.StoreId,idet.theItemId,idet.Used "
                    + " FROM invoicesdet AS idet JOIN invoices AS i ON i.invoiceid = idet.theinvoiceid "
                    + " ,(SELECT @row := 0) r "
                    + " WHERE DATE(i.invoicedate) >= DATE('" + StartDate.ToString(GlobalVars.DateOnlyFormat) + "') "
                    + " AND idet.theitemid LIKE CONCAT(?ItemsRoot, '%') "
                    + (StoreId.Equals("0") ? " " : " AND idet.storeid = ?StoreId ")
                    + " ORDER BY theinvoiceid ASC,DetId ASC; ";

            MySqlDataReader reader = null;

            try
            {
                // A null command falls back to cmd3; both branches bind the same two parameters.
                if (cmd1 == null)
                {
                    cmd3.CommandText = query;
                    cmd3.Parameters.Clear();
                    cmd3.Parameters.Add(new MySqlParameter("?ItemsRoot", Global.UserParameter.CurrentUser.ItemsRoot));
                    cmd3.Parameters.Add(new MySqlParameter("?StoreId", StoreId));
                    reader = cmd3.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = query;
                    cmd1.Parameters.Clear();
                    cmd1.Parameters.Add(new MySqlParameter("?ItemsRoot", Global.UserParameter.CurrentUser.ItemsRoot));
                    cmd1.Parameters.Add(new MySqlParameter("?StoreId", StoreId));
                    reader = cmd1.ExecuteReader();
                }

                while (reader.Read())
                {
                    // The id is appended before the row is formatted, so a row whose formatting
                    // fails is missing from Rows but still listed in Ids.
                    Ids += reader.GetValue<string>(0) + ",";
                    try
                    {

                        // The 21 columns are read by position, 0 to 20, so their order in every
                        // SELECT of the union must stay as written.
                        Rows += reader.GetValue<string>(0) + SEPD2 + reader.GetValue<string>(1) + SEPD2 +
                            reader.GetValue<string>(2) + SEPD2 + reader.GetValue<string>(3) + SEPD2 +
                            reader.GetValue<string>(4) + SEPD2 + reader.GetValue<string>(5) + SEPD2 +
                            reader.GetValue<string>(6) + SEPD2 + reader.GetValue<string>(7) + SEPD2 +
                            reader.GetValue<string>(8) + SEPD2 + reader.GetValue<string>(9) + SEPD2 +
                            reader.GetValue<string>(10) + SEPD2 + reader.GetValue<string>(11) + SEPD2 +
                            reader.GetValue<string>(12) + SEPD2 + reader.GetValue<string>(13) + SEPD2 +
                            reader.GetValue<string>(14) + SEPD2 + reader.GetValue<string>(15) + SEPD2 +
                            reader.GetValue<string>(16) + SEPD2 + reader.GetValue<string>(17) + SEPD2 +
                            reader.GetValue<string>(18) + SEPD2 + reader.GetValue<string>(19) + SEPD2 +
                            reader.GetValue<string>(20) + SEPR2;
                    }
                    catch (Exception EX)
                    {
                        Console.WriteLine(EX.ToString());
                    }
                }
                // Removes one character, the SEPR2 after the last row.
                if (!string.IsNullOrWhiteSpace(Rows))
                    Rows = Rows.Substring(0, Rows.Length - 1);
                if (!Ids.Trim().Equals(""))
                    Ids = Ids.Substring(0, Ids.Length - 1); else Ids = " ";
                AdUps[1] = Ids;
                AdUps[0] = Rows;

            }
            catch (Exception EXX)
            {
                Console.WriteLine(EXX.ToString());
            }
            finally
            {                
                if (reader != null)
                    reader.Close();
            }
            return AdUps;
        }

        /// <summary>
        /// Sums price * quantity over an invoice's lines other than detail detid, 0 when there are
        /// none; quantity keeps its sign, so a sold line at price 5 with quantity -2 adds -10. The
        /// reader opens outside any try, so errors reach the caller.
        /// </summary>
        public static double retreiveTotalPrice(string InvID, string detid, string theItemId)
        {
            cmd1.CommandText = " SELECT IFNULL(SUM(idet.price*idet.quantity),0) FROM invoicesdet AS idet "
            + " WHERE idet.theinvoiceid = ?InvID AND idet.detid != ?detid ";

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?InvID", InvID));
            cmd1.Parameters.Add(new MySqlParameter("?detid", detid));
            MySqlDataReader reader = cmd1.ExecuteReader();

            double TotalPrice = 0;
            if (reader.Read())
            {
                TotalPrice = reader.GetDouble(0);
            }

            reader.Close();

            return TotalPrice;
        }

        /// <summary>
        /// Splits amount of the item over its Buy lines in one store, oldest invoice and detail
        /// first, adding (quantity taken, line price) pairs to ss; returns an empty string on
        /// success or an Arabic message naming the item when stock falls short. When SellInvoiceID
        /// is set, what that sell invoice already took, read from costsdet, counts as available
        /// again.
        /// </summary>
        public static string GetItemCosts_DontUse(List<Tuple<double, double>> ss, Int64 SellInvoiceID, string itemId, double amount, long storeId, string AccID)
        {
            string res = "";

            if (amount <= 0) 
                res = "لا يوجد كميات من الصنف ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " )"; else
            {
                // قراءه الكمية المتاحة من الصنف
                double FreeQnt = InvoicesDet.FreeQuantityItem(itemId);

                // The free quantity here comes from FreeQuantityItem over every store; the message
                // ends with the shortfall, amount - FreeQnt, so 7 wanted and 4 free ends with 3.
                if (FreeQnt < amount)
                {
                    res = "لا يوجد كميات من الصنف ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " ) " + (amount - FreeQnt).ToString();
                }
                else
                {
                    List<InvoicesDet> invoicedetList = InvoicesDet.GetBuyInvoiceDetailByItemIdAndStoreId(itemId, storeId, cmd1);

                    if (invoicedetList.Count == 0)
                        res = "لا يوجد كميات من الصنف ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " )";
                    else
                    {
                        
                        // For a saved sell invoice the check repeats over these store lines: their
                        // Quantity - Used plus what the invoice already took. The number added to
                        // this message is fQ - amount, which is negative.
                        if (SellInvoiceID != 0)
                        {
                            double fQ = GetFreeQuantity(itemId, SellInvoiceID, invoicedetList);
                            if (amount > fQ)
                            {
                                res = "لا يوجد كميات من الصنف ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " ) " + (fQ - amount).ToString();
                                return res;
                            }

                        }
                        // اذا كان نفس الفاتوره في حاله تعديل فالبحث عن القيمه في جدول التكاليف
                        List<CostsDet> Costs = null;
                        // The same costsdet rows are read again here for the per-line adjustment
                        // in the loop.
                        if (SellInvoiceID != 0)
                            Costs = CostsDet.retreiveCostsDetList(SellInvoiceID, cmd1);

                        // تحديث التكاليف الفاتوره
                        double amountNeeded = amount;
                        foreach (InvoicesDet invoicedet in invoicedetList)
                        {
                            double amountNeededOriginal = amountNeeded;
                            // What the line can still give; in edit mode the quantity this sell
                            // invoice took from that same line and item is added back, rounded to
                            // one decimal.
                            double quantityInInvoice = invoicedet.Quantity - invoicedet.Used;

                            // اذا كان في وضع التعديل
                            if (Costs != null)
                            {
                                List<CostsDet> cost = Costs.FindAll(it => it.relatedInvoiceId == invoicedet.theInvoiceId && it.relatedDetId == invoicedet.DetId && it.theItemId == itemId);
                                if (cost != null)
                                {
                                    quantityInInvoice = Math.Round((invoicedet.Quantity - invoicedet.Used) + cost.Sum(it => it.Quantity) , 1);
                                }
                                
                            }
                            // amountNeeded drops by the line's whole remaining quantity, so it
                            // goes to zero or below on the last line used, and that ends the loop.
                            amountNeeded = amountNeeded - quantityInInvoice;

                            if (quantityInInvoice > 0)
                            {

                                // Takes the whole remainder while more is needed, otherwise only
                                // what is still missing. With 7 wanted from lines holding 5 at
                                // price 10 and 4 at price 12, ss gets (5, 10) then (2, 12),
                                // amountNeeded becomes -2 and the loop stops.
                                if (amountNeededOriginal > quantityInInvoice)
                                    ss.Add(new Tuple<double, double>(quantityInInvoice, invoicedet.Price));
                                else
                                    ss.Add(new Tuple<double, double>(amountNeededOriginal, invoicedet.Price));

                            }
                            if (amountNeeded <= 0)
                            {
                                break;
                            } 

                        }
                        // The result is empty once the loop ends; comparing amount with stock is
                        // left to the checks above.
                        res = "";
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Sums the item's quantity for one shoe variant, joining items so only lines of the
        /// matching item type count. i == 1 uses type a_Shoes_SC with the size and a trimmed color
        /// ending in SColor; otherwise SOC true uses a_Shoes_S by size and SOC false uses a_Shoes_C
        /// by exact trimmed color. Returns 0 when nothing matches or the query fails.
        /// </summary>
        private static double GetShoesQuantity(string ItemId, string SSize, string SColor = "", int i = 0, bool SOC = true)
        {
            MySqlDataReader readerColor = null;

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ItemId", ItemId));
            cmd1.Parameters.Add(new MySqlParameter("?SSize", SSize));
            cmd1.Parameters.Add(new MySqlParameter("?SColor", SColor));

            // i == 1 is tested first, so it wins over SOC.
            if (i == 1)
            {
                cmd1.CommandText = " SELECT IFNULL(SUM(quantity),0)  FROM invoicesdet AS idet JOIN items as i ON i.itemid = idet.theitemid AND i.itemtype = 'a_Shoes_SC' "
                    + " WHERE idet.theItemId = ?ItemId AND idet.Size = ?SSize AND TRIM(idet.Color) LIKE CONCAT('%', ?SColor);";
            }
            else if (SOC)
                cmd1.CommandText = " SELECT IFNULL(SUM(quantity),0)  FROM invoicesdet AS idet JOIN items as i ON i.itemid = idet.theitemid AND i.itemtype = 'a_Shoes_S' "
                        + " WHERE idet.theItemId= ?ItemId AND idet.Size = ?SSize;";
            else
                cmd1.CommandText = " SELECT IFNULL(SUM(quantity),0)  FROM invoicesdet AS idet JOIN items as i ON i.itemid = idet.theitemid AND i.itemtype = 'a_Shoes_C' "
                    + " WHERE idet.theItemId = ?ItemId AND TRIM(idet.Color) = ?SColor;";

            double FreeQntShoesColor = 0;

            try
            {
                readerColor = cmd1.ExecuteReader();
                if (readerColor.Read())
                    FreeQntShoesColor = readerColor.GetDouble(0);
                readerColor.Close();
            }
            catch
            {
                if (readerColor != null)
                    readerColor.Close();
            }

            return FreeQntShoesColor;
        }

        /// <summary>
        /// Returns, as text, the absolute value of the net quantity the account has on lines with
        /// SPCOL7 '1' and SPCOL8 'a_Gold', so lines +5 and -8 give 3. An account without such
        /// lines, or a failed query, gives an empty string.
        /// </summary>
        public static string TotalGold(string AccId)
        {
            MySqlDataReader readerWTA = null;
            string WTA = "";
            try
            {
                // IFNULL turns the NULL of an empty SUM into '', which is why the result is read
                // as a string.
                cmd1.CommandText = "Select IFNULL(ABS(SUM(Quantity)),'') from invoices as i JOIN invoicesdet AS Idet on i.invoiceid = idet.theinvoiceid where i.theaccountid = ?AccId AND SPCOL7 = '1' AND SPCOL8 = 'a_Gold';";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?AccId", AccId));
                readerWTA = cmd1.ExecuteReader();
                    if (readerWTA.Read())
                    {
                        WTA = readerWTA.GetValue<string>(0);
                    }
                readerWTA.Close();
            }
            catch
            {
                if (readerWTA != null)
                    readerWTA.Close();
            }
            return WTA;
        }


        /// <summary>
        /// Checks stock by item type, then runs the same first-in-first-out split as
        /// GetItemCosts_DontUse. A negative free quantity and a free quantity below amount give two
        /// different Arabic messages, each ending with amount - free: 5 wanted and 3 free ends with
        /// 2, and free -1 ends with 6.
        /// </summary>
        public static string GetShoesItemCosts(List<Tuple<double, double>> ss,string type,
            int i, string SSize, string SColor, Int64 SellInvoiceID, string itemId, double amount, long storeId, string AccID)
        {
            string res = "";

            // a_Shoes_SC always checks size and color, passing 1 for i whatever i the caller gave.
            if (type.Equals("a_Shoes_SC"))
            {
                double FreeQnt = GetShoesQuantity(itemId, SSize, SColor, 1);

                if (FreeQnt < 0)
                {
                    res = "لا يوجد كميات بالمخزن ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " لــ " + SColor + " نــ " + SSize + " ) ك " + (amount - FreeQnt).ToString();
                    return res;

                }
                if (FreeQnt < amount)
                {
                    res = "لا يوجد كميات من الصنف ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " لــ " + SColor + " نــ " + SSize + " ) ك " + (amount - FreeQnt).ToString();
                    return res;
                }
            }
            else if (type.Equals("a_Shoes_S"))
            {
                // i is passed on, so i == 1 switches to the size-and-color query here too, with an
                // empty color that LIKE '%' lets match any non-NULL color.
                double FreeQnt = GetShoesQuantity(itemId, SSize,"", i);
                if (FreeQnt < 0)
                {
                    res = "لا يوجد كميات بالمخزن ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " نــ " + SSize + " ) ك " + (amount - FreeQnt).ToString();
                    return res;
                }

                if (FreeQnt < amount)
                {
                    res = "لا يوجد كميات من الصنف ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " نــ " + SSize + " ) ك " + (amount - FreeQnt).ToString();
                    return res;
                }
            }
            else if (type.Equals("a_Shoes_C"))
            {
                // With i other than 1 and SOC false this is the color-only query.
                double FreeQnt = GetShoesQuantity(itemId, SSize, SColor, i,false);
                if (FreeQnt < 0)
                {
                    res = "لا يوجد كميات بالمخزن ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " لــ " + SColor + " ) ك " + (amount - FreeQnt).ToString();
                    return res;
                }
                if (FreeQnt < amount)
                {
                    res = "لا يوجد كميات من الصنف ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " لــ " + SColor + " ) ك " + (amount - FreeQnt).ToString();
                    return res;
                }
            }
            else if (type.Equals("a_store"))
            {
                // a_store compares amount with the free quantity over all stores; any other type
                // skips the check.
                double FreeQnt = FreeQuantityItem(itemId);

                if (FreeQnt < amount)
                {
                    res = "لا يوجد كميات من الصنف ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " لــ " + SSize + " ) ك " + (amount - FreeQnt).ToString();
                    return res;
                }
            }
            // Reached for every type that passed its check; from here the allocation matches
            // GetItemCosts_DontUse.
            if (amount <= 0)
                res = "لا يوجد كميات من الصنف ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " )";
            else
            {
                // Buy lines are taken from storeId only, even though the a_store check above
                // counted every store.
                List<InvoicesDet> invoicedetList = InvoicesDet.GetBuyInvoiceDetailByItemIdAndStoreId(itemId, storeId, cmd1);

                if (invoicedetList.Count == 0)
                    res = "لا يوجد كميات من الصنف ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " )";
                else
                {

                    // For a saved sell invoice, amount must fit within these lines' remainders
                    // plus what the invoice already took.
                    if (SellInvoiceID != 0)
                    {
                        double fQ = GetFreeQuantity(itemId, SellInvoiceID, invoicedetList);
                        if (amount > fQ)
                        {
                            res = "لا يوجد كميات من الصنف ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " ) " + (fQ - amount).ToString();
                            return res;
                        }

                    }
                    // اذا كان نفس الفاتوره في حاله تعديل فالبحث عن القيمه في جدول التكاليف
                    List<CostsDet> Costs = null;
                    if (SellInvoiceID != 0)
                        Costs = CostsDet.retreiveCostsDetList(SellInvoiceID, cmd1);

                    // تحديث التكاليف الفاتوره
                    double amountNeeded = amount;
                    foreach (InvoicesDet invoicedet in invoicedetList)
                    {
                        double amountNeededOriginal = amountNeeded;
                        // Remaining quantity of the line, raised in edit mode by what this sell
                        // invoice already took from it.
                        double quantityInInvoice = invoicedet.Quantity - invoicedet.Used;

                        // اذا كان في وضع التعديل
                        if (Costs != null)
                        {
                            List<CostsDet> cost = Costs.FindAll(it => it.relatedInvoiceId == invoicedet.theInvoiceId && it.relatedDetId == invoicedet.DetId && it.theItemId == itemId);
                            if (cost != null)
                            {
                                quantityInInvoice = Math.Round((invoicedet.Quantity - invoicedet.Used) + cost.Sum(it => it.Quantity), 1);
                            }

                        }
                        amountNeeded = amountNeeded - quantityInInvoice;

                        if (quantityInInvoice > 0)
                        {

                            if (amountNeededOriginal > quantityInInvoice)
                                ss.Add(new Tuple<double, double>(quantityInInvoice, invoicedet.Price));
                            else
                                ss.Add(new Tuple<double, double>(amountNeededOriginal, invoicedet.Price));

                        }
                        // Stops once amount is covered; lines left over are not touched.
                        if (amountNeeded <= 0)
                        {
                            break;
                        }

                    }
                    res = "";
                }
            }
            return res;
        }

        /// <summary>
        /// Same allocation as GetShoesItemCosts, with only the a_store check in front, which
        /// compares amount with free stock over all stores.
        /// </summary>
        public static string GetItemProdCosts(List<Tuple<double, double>> ss, string type,
            int i, string SSize, string SColor, Int64 SellInvoiceID, string itemId, double amount, long storeId, string AccID , string unitid = "")
        {
            string res = "";

            // For other types the only stock test is whether any Buy lines exist in the store.
            if (type.Equals("a_store"))
            {
                double FreeQnt = FreeQuantityItem(itemId);

                if (FreeQnt < amount)
                {
                    res = "لا يوجد كميات من الصنف (" + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + ") ك " + (amount - FreeQnt).ToString();
                    return res;
                }
            }


            if (amount <= 0)
                res = "لا يوجد كميات من الصنف (" + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + ")";
            else
            {
                // Lines come in invoice and detail order, so the oldest Buy lines are used first.
                List<InvoicesDet> invoicedetList = GetBuyInvoiceDetailByItemIdAndStoreId(itemId, storeId, cmd1);

                    if (invoicedetList.Count == 0)
                        res = "لا يوجد كميات من الصنف ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " )";
                    else
                    {

                        if (SellInvoiceID != 0)
                        {
                            double fQ = GetFreeQuantity(itemId, SellInvoiceID, invoicedetList);
                            if (amount > fQ)
                            {
                                res = "لا يوجد كميات من الصنف ( " + Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " ) " + (fQ - amount).ToString();
                                return res;
                            }

                        }
                        // اذا كان نفس الفاتوره في حاله تعديل فالبحث عن القيمه في جدول التكاليف
                        List<CostsDet> Costs = null;
                        if (SellInvoiceID != 0)
                            Costs = CostsDet.retreiveCostsDetList(SellInvoiceID, cmd1);

                        // تحديث التكاليف الفاتوره
                        double amountNeeded = amount;
                        // Each line gives at most its remainder; in edit mode the quantity already
                        // taken by this sell invoice is added back first.
                        foreach (InvoicesDet invoicedet in invoicedetList)
                        {
                            double amountNeededOriginal = amountNeeded;
                            double quantityInInvoice = invoicedet.Quantity - invoicedet.Used;

                            // اذا كان في وضع التعديل
                            if (Costs != null)
                            {
                                List<CostsDet> cost = Costs.FindAll(it => it.relatedInvoiceId == invoicedet.theInvoiceId && it.relatedDetId == invoicedet.DetId && it.theItemId == itemId);
                                if (cost != null)
                                {
                                    quantityInInvoice = Math.Round((invoicedet.Quantity - invoicedet.Used) + cost.Sum(it => it.Quantity), 1);
                                }

                            }
                            amountNeeded = amountNeeded - quantityInInvoice;

                            if (quantityInInvoice > 0)
                            {

                                if (amountNeededOriginal > quantityInInvoice)
                                    ss.Add(new Tuple<double, double>(quantityInInvoice, invoicedet.Price));
                                else
                                    ss.Add(new Tuple<double, double>(amountNeededOriginal, invoicedet.Price));

                            }
                            if (amountNeeded <= 0)
                            {
                                break;
                            }

                        }
                        // Empty means success to callers that test the result for text.
                        res = "";
                    }
            }
            return res;
        }

        /// <summary>
        /// Returns what the item's store lines can still give plus what the sell invoice already
        /// holds: the sum of Quantity - Used over invoicedetList plus each costsdet quantity of
        /// that invoice for this item. Remainders 3 and 2 with 4 already taken give 9. The costsdet
        /// read runs on the static cmd1.
        /// </summary>
        private static double GetFreeQuantity(string itemId, long invoiceSellId, List<InvoicesDet> invoicedetList)
        {
            // اذا كان نفس الفاتوره في حاله تعديل فالبحث عن القيمه في جدول التكاليف
            List<CostsDet> Costs = null;

            Costs = CostsDet.retreiveCostsDetList(invoiceSellId, cmd1);

            double allQuantinCost = 0;
            double allqnts = 0;

            if (Costs != null)
            {
                foreach (CostsDet cost in Costs)
                {
                    if (cost != null && cost.theItemId == itemId)
                    {
                        allQuantinCost = allQuantinCost + cost.Quantity;
                    }
                }
            }

            // Negative remainders are summed as they are and lower the total.
            foreach (InvoicesDet invoicedet in invoicedetList)
            {
                double quantityInInvoice = invoicedet.Quantity - invoicedet.Used;
                allqnts = (allqnts + quantityInInvoice);
            }
            allqnts = allqnts + allQuantinCost;

            return allqnts;
        }

        /// <summary>
        /// Turns a comma-separated list into parameters named ?prefix0, ?prefix1 and so on on cmd,
        /// and returns their names joined by commas for an IN (...) clause. Unquoted values are
        /// trimmed. A value can be quoted with ' or " when the quote is its first non-blank
        /// character; inside it a backslash takes the next character as is and a doubled quote
        /// stands for one quote, and text after the closing quote up to the next comma is dropped.
        /// </summary>
        private static string AddListParameters(MySqlCommand cmd, string list, string prefix)
        {
            List<string> names = new List<string>();
            System.Text.StringBuilder value = new System.Text.StringBuilder();
            bool quoted = false, wasQuoted = false;
            char quote = '\'';
            // A null list is treated as empty, which still yields one parameter, ?prefix0 with an
            // empty value, so the IN (...) list is never empty.
            list = list ?? "";
            // The loop runs one step past the end and treats that step as a comma, so the last
            // value is emitted without a trailing comma; "a,b," gives three values, the last one
            // empty.
            for (int i = 0; i <= list.Length; i++)
            {
                char c = i < list.Length ? list[i] : ',';
                if (quoted && i < list.Length)
                {
                    // The input 'x,y', "d""e" , z gives the values x,y then d"e then z: the comma
                    // inside quotes stays in the value and the doubled quote becomes one.
                    if (c == '\\' && i + 1 < list.Length)
                        value.Append(list[++i]);
                    else if (c == quote && i + 1 < list.Length && list[i + 1] == quote)
                        value.Append(list[++i]);
                    else if (c == quote)
                        quoted = false;
                    else
                        value.Append(c);
                }
                else if (c == ',')
                {
                    // Names are numbered from names.Count, so each call on one command needs its
                    // own prefix; ReadDBData uses size, name and color.
                    string name = "?" + prefix + names.Count;
                    cmd.Parameters.Add(new MySqlParameter(name, wasQuoted ? value.ToString() : value.ToString().Trim()));
                    names.Add(name);
                    value.Clear();
                    quoted = wasQuoted = false;
                }
                else if ((c == '\'' || c == '"') && !wasQuoted && value.ToString().Trim().Length == 0)
                {
                    // A leading quote clears any blanks collected so far and fixes which quote
                    // character closes the value.
                    value.Clear();
                    quote = c;
                    quoted = wasQuoted = true;
                }
                else if (!wasQuoted)
                    value.Append(c);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Exports the lines of the invoices in Ids, highest invoice id first, as one string of 22
        /// fields per line separated by SEPD2, each line ended by SEPR2, with the final character
        /// removed. Blank Ids gives "" without a query, and there is no catch, so database errors
        /// reach the caller. UnitId, Note1 and Note2 are not exported.
        /// </summary>
        public static string ExportInvoicesDet(string Ids)
        {
            string res = "";
            
                if (string.IsNullOrWhiteSpace(Ids)) return "";
                cmd1.Parameters.Clear();
                // Field positions in this SELECT fix the field order of the output string, so both
                // must change together.
                cmd1.CommandText = "Select theInvoiceId, DetId, Quantity, Status, Col1, Col2, Col3, Col4, Col5, Col6,SPCol7,SPCol8,SPCol9,size,color,tsize,tqnts,InvCost, Price, StoreId, theItemId,Used "
                    + " FROM invoicesdet AS idet" + Environment.NewLine +
                    " Where idet.theinvoiceid IN (" + AddListParameters(cmd1, Ids, "invid") + ")" + Environment.NewLine +
                     " ORDER BY idet.theinvoiceid DESC;";
                 MySqlDataReader reader  = cmd1.ExecuteReader();
                
                while(reader.Read())
                {
                    res += reader.GetValue<string>(0) + SEPD2.ToString();
                    res += reader.GetValue<string>(1) + SEPD2.ToString();
                    // Quantity, Col1 to Col4 and Price are written with four decimals using the
                    // current culture, so the decimal mark follows the machine's settings.
                    res += reader.GetDouble(2).ToString("0.0000") + SEPD2.ToString();
                    res += reader.GetValue<string>(3) + SEPD2.ToString();
                    res += reader.GetDouble(4).ToString("0.0000") + SEPD2.ToString();
                    res += reader.GetDouble(5).ToString("0.0000") + SEPD2.ToString();
                    res += reader.GetDouble(6).ToString("0.0000") + SEPD2.ToString();
                    res += reader.GetDouble(7).ToString("0.0000") + SEPD2.ToString();

                    res += (reader.IsDBNull(8) ? "" : reader.GetValue<string>(8)) + SEPD2.ToString();
                    res += (reader.IsDBNull(9) ? "" : reader.GetValue<string>(9)) + SEPD2.ToString();
                    res += (reader.IsDBNull(10) ? "" : reader.GetValue<string>(10)) + SEPD2.ToString();
                    // Commas inside SPCol8, SPCol9, tSize and tQnts are replaced by
                    // GlobalVars.SEP; NULL values become empty fields.
                    res += (reader.IsDBNull(11) ? "" : reader.GetValue<string>(11).Replace(",", GlobalVars.SEP.ToString())) + SEPD2.ToString();
                    res += (reader.IsDBNull(12) ? "" : reader.GetValue<string>(12).Replace(",", GlobalVars.SEP.ToString())) + SEPD2.ToString();
                    res += reader.GetValue<string>(13) + SEPD2.ToString();
                    res += reader.GetValue<string>(14) + SEPD2.ToString();
                    res += (reader.IsDBNull(15) ? "" : reader.GetValue<string>(15).Replace(",", GlobalVars.SEP.ToString())) + SEPD2.ToString();
                    res += (reader.IsDBNull(16) ? "" : reader.GetValue<string>(16).Replace(",", GlobalVars.SEP.ToString())) + SEPD2.ToString();

                    res += reader.GetValue<string>(17) + SEPD2.ToString();
                    res += reader.GetDouble(18).ToString("0.0000") + SEPD2.ToString();
                    res += reader.GetValue<string>(19) + SEPD2.ToString();
                    res += reader.GetValue<string>(20) + SEPD2.ToString();
                    res += reader.GetValue<string>(21) + SEPR2.ToString();
                }
                // Removes one character, the SEPR2 after the last line.
                if (!string.IsNullOrWhiteSpace(res))
                    res = res.Substring(0, res.Length - 1);
                reader.Close();
            return res;
        }

        /// <summary>
        /// Lists the column names recorded for tables named invoicesdet in INFORMATION_SCHEMA; the
        /// query names no schema.
        /// </summary>
        public static List<string> listColName()
        {
            List<String> colName = new List<string>();

            cmd1.CommandText = " SELECT COLUMN_NAME " +
                               " FROM INFORMATION_SCHEMA.COLUMNS " +
                               " WHERE TABLE_NAME = 'invoicesdet';";
            MySqlDataReader reader = cmd1.ExecuteReader();

            while (reader.Read())
            {
                colName.Add(reader.GetValue<string>(0));
            }
            reader.Close();
            return colName;
        }

        /// <summary>
        /// Maps each invoice id in the comma list invIds to a store id taken from its lines.
        /// </summary>
        public static Dictionary<long, int> listInvStore(string invIds)
        {
            Dictionary<long, int> listinvstore = new Dictionary<long, int>();

            cmd1.Parameters.Clear();
            cmd1.CommandText = " SELECT DISTINCT theinvoiceid,storeid " +
                               " FROM invoicesdet " +
                               " WHERE theinvoiceid IN (" + AddListParameters(cmd1, invIds, "invid") + ");";
            MySqlDataReader reader = cmd1.ExecuteReader();

            while (reader.Read())
            {
                // An invoice with lines in two stores repeats its id; the last store read is kept.
                listinvstore[reader.GetInt64(0)] = reader.GetInt32(1);
            }
            reader.Close();
            return listinvstore;
        }

        /// <summary>
        /// Builds a grid of remaining quantities for a_Shoes_SC items: rows come from DicItemColor
        /// keyed "name|color" and columns from DicSize keyed by size. It also fills DicNameId (name
        /// to item id) and DicIdCost (item id to itemcost) with the first value seen. The temporary
        /// table sizes is dropped and made again on each call.
        /// </summary>
        public static double[,] ReadDBData(Dictionary<string, int> DicItemColor, Dictionary<double, int> DicSize,
            Dictionary<string, string> DicNameId,
            Dictionary<string, double> DicIdCost, string ITNames, string ITColors, string ITSizes)
        {
            double[,] ShowTable = new double[DicItemColor.Count, DicSize.Count];
            MySqlDataReader reader;
            string strname, strid, strcolor;
            double strnumber, strqnt, strCost;


            // Every cell starts at -1, so a cell the query never reaches stays -1 and can be told
            // apart from a stock of 0.
            for (int i = 0; i < ShowTable.GetLength(0); i++)
                for (int j = 0; j < ShowTable.GetLength(1); j++)
                    ShowTable[i, j] = -1;

            cmd1.Parameters.Clear();
            // AddListParameters gives "?size0,?size1" and the Replace turns it into
            // "?size0),(?size1", so VALUES (...) inserts one row per size.
            cmd1.CommandText = "DROP TEMPORARY TABLE IF EXISTS sizes; " + Environment.NewLine +
            "CREATE TEMPORARY TABLE sizes " + Environment.NewLine +
            "(s VARCHAR(10) NOT NULL); " + Environment.NewLine +
            "INSERT INTO sizes VALUES (" + AddListParameters(cmd1, ITSizes, "size").Replace(",", "),(") + "); " + Environment.NewLine +
            "SELECT i.itemstring,nt.notestypesstring AS 'اللون',s AS 'النمرة', SUM(IFNULL(invd.quantity, 0)) AS 'العدد المتبقي',i.itemid,i.itemcost " + Environment.NewLine +
            "FROM items AS i JOIN notestypes AS nt " + Environment.NewLine +
            "JOIN sizes " + Environment.NewLine +
            "LEFT JOIN invoicesdet AS invd " + Environment.NewLine +
            "ON I.itemid = invd.theitemid " + Environment.NewLine +
            "AND IFNULL(invd.Size, s) = s " + Environment.NewLine +
            "AND IF(invd.Color IS NULL, TRUE, TRIM(SUBSTR(invd.Color, LOCATE('█', invd.Color) + 1)) = nt.notestypesstring) " + Environment.NewLine +
            "WHERE i.itemtype = 'a_Shoes_SC' AND i.itemstring IN (" + AddListParameters(cmd1, ITNames, "name") + ") " + Environment.NewLine +
            "AND nt.notestypesstring IN (" + AddListParameters(cmd1, ITColors, "color") + ") " + Environment.NewLine +
            "GROUP BY I.itemid,s,nt.notestypesstring " + Environment.NewLine +
         "ORDER BY I.itemid,nt.notestypesstring,s ";

            // The cross join yields every item, color and size combination even without lines; a
            // line with NULL size or NULL color matches every size or color, and a line's color is
            // compared by the text after its first '█'.
            reader = cmd1.ExecuteReader();

            while (reader.Read())
            {
                strname = reader.GetValue<string>(0).Trim();
                strcolor = reader.GetValue<string>(1).Trim();
                strnumber = reader.GetDouble(2);
                
                strqnt = reader.GetDouble(3);
                strid = reader.GetValue<string>(4).Trim();
                strCost = reader.GetDouble(5);

                // Rows whose name and color pair is missing from DicItemColor are skipped; for
                // kept rows the size must be a key of DicSize, or the indexer throws
                // KeyNotFoundException.
                if (DicItemColor.ContainsKey(strname + "|" + strcolor))
                {
                    if (!DicNameId.ContainsKey(strname))
                        DicNameId.Add(strname, strid);
                    if (!DicIdCost.ContainsKey(strid))
                        DicIdCost.Add(strid, strCost);

                    // A later row for the same cell overwrites the earlier value.
                    ShowTable[DicItemColor[strname + "|" + strcolor], DicSize[strnumber]]
                    = strqnt;
                }
            }
            reader.Close();

            return ShowTable;
        }

        /// <summary>
        /// Groups lines by the money records in ids: for each moneydet row with detid 1 that points
        /// at a line's invoice, a JSON-like object is built and added to that MoneyId's entry.
        /// Values are placed in the text as read, with MoneyId, storeid, unitprice and itemcost
        /// unquoted. Blank ids returns an empty dictionary at once; errors show a MessageBox and
        /// the entries built so far are returned.
        /// </summary>
        public static Dictionary<string, string> GetInvoicesDetList(string ids , MySqlCommand cmd = null)
        {
            if (cmd == null)
                cmd = Database.MySQLClass.cmd1;

            Dictionary<string, string> jsondict = new Dictionary<string, string>();
            if (string.IsNullOrWhiteSpace(ids)) return jsondict;

            // Without the Items-Unit-Equivalent option the unit fields are fixed: Eqv 'N', an
            // empty unit, unitquantity '0' and unitprice 0.
            string EquivalentUnit = "'N','','0','0'";

            // With the option, Eqv is 'Y', unit is the part of spcol7 after the last '█',
            // unitquantity is spcol9 and unitprice is that unit number times price, so 12 and 2.5
            // give 30.
            if (Database.SystemOptions.GetVal("Items-Unit-Equivalent") == "Y")
                EquivalentUnit = "'Y',SUBSTRING_INDEX(spcol7,'█',-1),spcol9,SUBSTRING_INDEX(spcol7,'█',-1) * price";

                cmd.Parameters.Clear();
                // The fixed or computed unit fields take positions 5 to 8 of the row, which the
                // JSON text below reads by index.
                cmd.CommandText = "SELECT MoneyId,theItemId,quantity,price,storeid,"+ EquivalentUnit + " ,it.itemcost,invoicesdet.detid " +
                    " FROM invoicesdet join moneydet on moneydet.theinvoiceid = invoicesdet.theinvoiceid "+
                    " JOIN items  AS it ON it.itemid = invoicesdet.theitemid" +
                    " AND moneyid IN (" + AddListParameters(cmd, ids, "moneyid") + ") AND moneydet.detid = 1 ORDER BY moneyid;";

            MySqlDataReader reader = null;
            string temp = "";

            try
            {
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    temp = "{\"MoneyId\":" + reader.GetValue<string>(0) + ",\"theItemId\":\"" + reader.GetValue<string>(1) +
                        "\",\"quantity\":\"" + reader.GetValue<string>(2) + "\",\"price\":\"" + reader.GetValue<string>(3) +
                        "\",\"storeid\":" + reader.GetValue<string>(4) + ",\"Eqv\":\"" + reader.GetValue<string>(5) +
                        "\",\"unit\":\"" + reader.GetValue<string>(6) + "\",\"unitquantity\":\"" + reader.GetValue<string>(7) +
                        "\",\"unitprice\":" + reader.GetValue<string>(8) + ",\"itemcost\":" + reader.GetValue<string>(9) + "}";
                    
                        // A MoneyId seen before gets ",object" appended, so a record with two
                        // lines maps to "{...},{...}".
                        if (jsondict.ContainsKey(reader.GetValue<string>(reader.GetOrdinal("MoneyId"))))
                            jsondict[reader.GetValue<string>(reader.GetOrdinal("MoneyId"))] += "," + temp;
                        else
                        jsondict.Add(reader.GetValue<string>(reader.GetOrdinal("MoneyId")), temp);
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user rather than thrown.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            return jsondict;
        }

        /// <summary>
        /// Returns the item's lines with negative quantity when type is "Sell" and positive
        /// quantity for any other type, optionally in one store, ordered by invoice and detail id.
        /// The join to invoices only requires the invoice row to exist. Errors return the lines
        /// read so far.
        /// </summary>
        public static List<InvoicesDet> RetieveInvoiceItemId(string type,string itemId , string storeId, MySqlCommand cmd1)
        {
            List<InvoicesDet> res = new List<InvoicesDet>();

            // ?storeId is bound in every case but used only when storeId is not blank.
            cmd1.CommandText = " SELECT * " + Environment.NewLine
                + " FROM invoicesdet " + Environment.NewLine + " JOIN invoices ON invoiceid = theinvoiceid " + Environment.NewLine
                + " WHERE theItemId = ?itemId " + Environment.NewLine
                + " AND " + (type == "Sell" ? " Quantity < 0 " : " Quantity > 0 ") + " "
                + (!string.IsNullOrWhiteSpace(storeId) ? " AND StoreId = ?storeId " : "")
                + Environment.NewLine + " ORDER BY theInvoiceId, DetId ;";

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?itemId", itemId));
            cmd1.Parameters.Add(new MySqlParameter("?storeId", storeId));

            try
            {
                MySqlDataReader reader = cmd1.ExecuteReader();

                while (reader.Read())
                {
                    InvoicesDet tmpInvoice = new InvoicesDet();

                    tmpInvoice.DetId = reader.GetInt32(reader.GetOrdinal("DetId"));
                    tmpInvoice.theInvoiceId = reader.GetInt64(reader.GetOrdinal("theInvoiceId"));
                    tmpInvoice.theItemId = reader["theItemId"] as string;
                    tmpInvoice.Quantity = reader.GetDouble(reader.GetOrdinal("Quantity"));
                    tmpInvoice.Status = reader.GetValue<string>(reader.GetOrdinal("Status"));

                    tmpInvoice.Col1 = reader.GetDouble(reader.GetOrdinal("Col1"));
                    tmpInvoice.Col2 = reader.GetDouble(reader.GetOrdinal("Col2"));
                    tmpInvoice.Col3 = reader.GetDouble(reader.GetOrdinal("Col3"));
                    tmpInvoice.Col4 = reader.GetDouble(reader.GetOrdinal("Col4"));
                    tmpInvoice.Col5 = reader["Col5"] as string;
                    tmpInvoice.Col6 = reader["Col6"] as string;
                    tmpInvoice.SPCol7 = reader["SPCol7"] as string;
                    tmpInvoice.SPCol8 = reader["SPCol8"] as string;
                    tmpInvoice.SPCol9 = reader["SPCol9"] as string;
                    tmpInvoice.Size = reader["Size"] as string;
                    tmpInvoice.Color = reader["Color"] as string;
                    tmpInvoice.tSize = reader["tSize"] as string;
                    tmpInvoice.tQnts = reader["tQnts"] as string;
                    tmpInvoice.UnitId = reader.IsDBNull(reader.GetOrdinal("UnitId")) ? 0 : reader.GetInt64(reader.GetOrdinal("UnitId"));
                    tmpInvoice.Note1 = reader.IsDBNull(reader.GetOrdinal("Note1")) ? "" : reader.GetValue<string>(reader.GetOrdinal("Note1"));
                    tmpInvoice.Note2 = reader.IsDBNull(reader.GetOrdinal("Note2")) ? "" : reader.GetValue<string>(reader.GetOrdinal("Note2"));
                    tmpInvoice.InvCost = reader["InvCost"] as string;
                    tmpInvoice.Price = reader.GetDouble(reader.GetOrdinal("Price"));
                    tmpInvoice.StoreId = reader.GetInt32(reader.GetOrdinal("StoreId"));
                    tmpInvoice.Used = reader.GetDouble(reader.GetOrdinal("Used"));

                    res.Add(tmpInvoice);
                }

                reader.Close();

            }
            catch { }
            return res;
        }

        /// <summary>
        /// Returns the item's Buy lines whose invoice is marked closed in InvoiceClosed and that
        /// still have Quantity - Used above 0, optionally in one store. They are ordered by closing
        /// date, oldest first, then by invoice and detail id. An error returns the lines read so
        /// far.
        /// </summary>
        public static async Task<List<InvoicesDet>> BuyInvoiceClosedByItemId(string itemId, string storeId, MySqlCommand cmd1)
        {
            List<InvoicesDet> res = new List<InvoicesDet>();

            System.Data.Common.DbDataReader Reader = null;

            // The invoice type text comes from OpType.Buy through string.Format.
            cmd1.CommandText = " SELECT idet.* " + Environment.NewLine
                + " FROM invoicesdet AS idet " + Environment.NewLine
                + " JOIN InvoiceClosed AS invc ON idet.theInvoiceId = invc.theinvoiceid " + Environment.NewLine
                + string.Format(" WHERE invc.IsClosed AND invc.InvoiceType = '{0}' AND idet.theItemId = ?itemId AND idet.Quantity > 0 AND (idet.Quantity - idet.Used) > 0 " , OpType.Buy) + Environment.NewLine
                + (!string.IsNullOrWhiteSpace(storeId) ? " AND idet.StoreId = ?storeId " : "")
                + Environment.NewLine + " ORDER BY invc.DateOfClosed ASC,idet.theInvoiceId, idet.DetId;";

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?itemId", itemId));
            cmd1.Parameters.Add(new MySqlParameter("?storeId", storeId));

            try
            {
                Reader = await cmd1.ExecuteReaderAsync();

                // Rows are read with ReadAsync on the async reader, and the finally closes it
                // whether or not reading failed.
                while (await Reader.ReadAsync())
                {
                    InvoicesDet tmpInvoice = new InvoicesDet();

                    tmpInvoice.DetId = Reader.GetInt32(Reader.GetOrdinal("DetId"));
                    tmpInvoice.theInvoiceId = Reader.GetInt64(Reader.GetOrdinal("theInvoiceId"));
                    tmpInvoice.theItemId = Reader["theItemId"] as string;
                    tmpInvoice.Quantity = Reader.GetDouble(Reader.GetOrdinal("Quantity"));
                    tmpInvoice.Status = Reader.GetValue<string>(Reader.GetOrdinal("Status"));

                    tmpInvoice.Col1 = Reader.GetDouble(Reader.GetOrdinal("Col1"));
                    tmpInvoice.Col2 = Reader.GetDouble(Reader.GetOrdinal("Col2"));
                    tmpInvoice.Col3 = Reader.GetDouble(Reader.GetOrdinal("Col3"));
                    tmpInvoice.Col4 = Reader.GetDouble(Reader.GetOrdinal("Col4"));
                    tmpInvoice.Col5 = Reader["Col5"] as string;
                    tmpInvoice.Col6 = Reader["Col6"] as string;
                    tmpInvoice.SPCol7 = Reader["SPCol7"] as string;
                    tmpInvoice.SPCol8 = Reader["SPCol8"] as string;
                    tmpInvoice.SPCol9 = Reader["SPCol9"] as string;
                    tmpInvoice.Size = Reader["Size"] as string;
                    tmpInvoice.Color = Reader["Color"] as string;
                    tmpInvoice.tSize = Reader["tSize"] as string;
                    tmpInvoice.tQnts = Reader["tQnts"] as string;
                    tmpInvoice.UnitId = Reader.IsDBNull(Reader.GetOrdinal("UnitId")) ? 0 : Reader.GetInt64(Reader.GetOrdinal("UnitId"));
                    tmpInvoice.Note1 = Reader.IsDBNull(Reader.GetOrdinal("Note1")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note1"));
                    tmpInvoice.Note2 = Reader.IsDBNull(Reader.GetOrdinal("Note2")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note2"));
                    tmpInvoice.InvCost = Reader["InvCost"] as string;
                    tmpInvoice.Price = Reader.GetDouble(Reader.GetOrdinal("Price"));
                    tmpInvoice.StoreId = Reader.GetInt32(Reader.GetOrdinal("StoreId"));
                    tmpInvoice.Used = Reader.GetDouble(Reader.GetOrdinal("Used"));

                    res.Add(tmpInvoice);
                }

            }
            catch { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }

            return res;
        }
    }
}
