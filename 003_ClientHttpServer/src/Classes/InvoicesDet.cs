/*
 * Reads and writes rows of the invoicesdet table as InvoicesDet objects, and runs the stock, cost
 * and report queries built on those rows. Instance methods insert, update and UpdateUsed save one
 * line through a command passed in by the caller, and insert and update also rewrite that line's
 * InvoicesDetProfiles rows. The static readers copy each column of every result row into a fresh
 * object. Static methods that take no command use the static cmd1 imported from MySQLClass, and
 * each query method sets its own CommandText before running. GetItemProdCosts ties several of them
 * together: it checks free stock, loads buy lines, adds back cost-link quantities and splits the
 * requested amount into (quantity, price) slices.
 */
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using static ClientHttpServer.Classes.Database.MySQLClass;
using static ClientHttpServer.Global.Enums;
using static ClientHttpServer.Global.Functions;
using static ClientHttpServer.Global.HelperVars;
using static ClientHttpServer.Global.Vars;
using myConnection = MySql.Data.MySqlClient.MySqlCommand;
namespace ClientHttpServer.Classes
{
    /// <summary>
    /// One invoice line: the columns stored in invoicesdet plus a list of profile rows kept in
    /// InvoicesDetProfiles. Serializable and ICloneable let the whole object be copied;
    /// invoiceDetFromInvoicedet is the method that builds a copy with its own profile list.
    /// </summary>
    [Serializable]
    public class InvoicesDet : ICloneable
    {
        /// <summary>
        /// Held only in memory: neither insert nor update writes it, and the constructor sets it to
        /// an empty string.
        /// </summary>
        public string DumpVal { get; set; }
        /// <summary>
        /// Like DumpVal it is not written to the table; the constructor leaves it null, and both
        /// copy helpers carry it over from their source object.
        /// </summary>
        public string SerialDumpVal { get; set; }
        /// <summary>
        /// Together with DetId this identifies a row: update, UpdateUsed and retreiveInvoiceDet all
        /// match on both values.
        /// </summary>
        public long theInvoiceId { get; set; }
        /// <summary>
        /// The sign carries meaning for the queries below: GetItemQuantity treats positive
        /// quantities as the Buy side and negative ones as the Sell side, and FreeQuantityItem sums
        /// both signs into a net balance.
        /// </summary>
        public double Quantity { get; set; }
        /// <summary>
        /// Defaults to "B" in the constructor and is written as text by insert and update.
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// In the GetInvoicesDetails report a Col1 of 0 means the quantity is used instead: the
        /// amount is price × Col1 when Col1 is nonzero, otherwise price × the line's quantity with
        /// its sign removed. GetUsedWt sums this column.
        /// </summary>
        public double Col1 { get; set; }
        public double Col2 { get; set; }
        public double Col3 { get; set; }
        public double Col4 { get; set; }
        public string Col5 { get; set; }
        public string Col6 { get; set; }
        /// <summary>
        /// GetItemQuantity and GetInvoicesDetList read the number after the last '█' in this value
        /// as a unit factor; for example "...█12" turns a quantity of 24 into 2 units in
        /// GetItemQuantity, while the exact value 'IEU█1' leaves the quantity as it is. TotalGold
        /// instead matches it against '1'.
        /// </summary>
        public string SPCol7 { get; set; }
        /// <summary>
        /// Compared in several ways: FreeQuantityItem matches the whole value, GetItemQuantity
        /// matches only the text after the last '█', updateIDetItemEquivalent rewrites it for one
        /// item, and TotalGold looks for 'a_Gold'.
        /// </summary>
        public string SPCol8 { get; set; }
        public string SPCol9 { get; set; }
        public string Size { get; set; }
        /// <summary>
        /// Trimmed by insert and update before saving. Several queries compare only the part after
        /// the first '█' via LOCATE and SUBSTR; when no '█' is present LOCATE returns 0 and SUBSTR
        /// starts at position 1, so the whole value is compared.
        /// </summary>
        public string Color { get; set; }
        public string tSize { get; set; }
        public string tQnts { get; set; }
        public long UnitId { get; set; }
        public string Note1 { get; set; }
        public string Note2 { get; set; }
        /// <summary>
        /// Kept as text with a default of "0"; DTitemcosts rounds it to two decimals in SQL, so it
        /// is expected to hold a number.
        /// </summary>
        public string InvCost { get; set; }
        public double Price { get; set; }
        /// <summary>
        /// Zero or negative tells insert to read the database-generated id back with
        /// LAST_INSERT_ID; a positive value is inserted as given and kept.
        /// </summary>
        public int DetId { get; set; }
        public int StoreId { get; set; }
        public string theItemId { get; set; }
        /// <summary>
        /// The part of Quantity already taken; Quantity − Used is the remaining amount that
        /// GetItemProdCosts, GetFreeQuantity and BuyInvoiceClosedByItemId work with. Example:
        /// Quantity 10 and Used 4 leave 6.
        /// </summary>
        public double Used { get; set; }
        /// <summary>
        /// Written to the database only as a whole: insert adds every entry, and update deletes the
        /// line's stored profiles before adding every entry again.
        /// </summary>
        public List<InvoicesDetProfiles> idetProfList = new List<InvoicesDetProfiles>();

        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares this idetProfList instance; adding or
        /// removing profiles through one object changes the other.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #region Constructors

        /// <summary>
        /// Every string column that insert binds gets a non-null default except theItemId, which
        /// stays null; InvCost starts at "0" and Status at "B". Numeric fields remain 0, so a new
        /// object has DetId 0 and insert will read back a generated id.
        /// </summary>
        public InvoicesDet()
        {
            // The chained assignments on the following lines copy this empty string into SPCol8,
            // SPCol7, Size and Color, so all of them start as "".
            SPCol9 = DumpVal = "";
            SPCol8 = SPCol9;
            SPCol7 = SPCol8;
            tSize = tQnts = "";
            Size = SPCol9;
            Color = Size;
            UnitId = 0;
            Note2 = Note1 = "";
            InvCost = "0";
            Status = "B";
            Col5 = "";
            Col6 = "";
        }

        /// <summary>
        /// Inserts this line into Table (default invoicesdet) through the caller's command and then
        /// inserts each profile; Table is placed into the SQL text as written, so it has to name a
        /// table with the same column set. Profile inserts run only after the line insert
        /// succeeded, and a MySqlException is passed back to the caller.
        /// </summary>
        public void insert(myConnection cmd1, string Table = "invoicesdet")
        {
            try
            {
                cmd1.CommandText = "INSERT INTO " + Table + "(theInvoiceId, DetId, Quantity, `Status`, Col1, Col2, Col3, Col4, Col5, Col6,SPCol7,SPCol8,SPCol9,Size,Color,tSize,tQnts,UnitId,Note1,Note2,InvCost, Price, StoreId, theItemId,Used ) VALUES (?theInvoiceId, ?DetId, ?Quantity, ?Status, ?Col1, ?Col2, ?Col3, ?Col4, ?Col5, ?Col6,?SPCol7,?SPCol8,?SPCol9,?Size,?Color,?tSize,?tQnts,?UnitId,?Note1,?Note2,?InvCost, ?Price, ?StoreId, ?theItemId,?Used );";
                // With DetId at 0 or below a second statement is appended; ExecuteScalar returns
                // the first column of the first result row, which is the value of LAST_INSERT_ID
                // because the INSERT itself yields no rows.
                if (DetId <= 0)
                    cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // The same command object is reused between calls, so without clearing it would
                // still carry the previous call's parameters next to these.
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add("?theInvoiceId", MySql.Data.MySqlClient.MySqlDbType.Int64).Value = theInvoiceId;
                cmd1.Parameters.Add("?DetId", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = DetId;
                cmd1.Parameters.Add("?Col1", MySql.Data.MySqlClient.MySqlDbType.Double).Value = Col1;
                cmd1.Parameters.Add("?Col2", MySql.Data.MySqlClient.MySqlDbType.Double).Value = Col2;
                cmd1.Parameters.Add("?Col3", MySql.Data.MySqlClient.MySqlDbType.Double).Value = Col3;
                cmd1.Parameters.Add("?Col4", MySql.Data.MySqlClient.MySqlDbType.Double).Value = Col4;
                cmd1.Parameters.Add("?Col5", MySql.Data.MySqlClient.MySqlDbType.String).Value = Col5;
                cmd1.Parameters.Add("?Col6", MySql.Data.MySqlClient.MySqlDbType.String).Value = Col6;
                cmd1.Parameters.Add("?SPCol7", MySql.Data.MySqlClient.MySqlDbType.String).Value = SPCol7;
                cmd1.Parameters.Add("?SPCol8", MySql.Data.MySqlClient.MySqlDbType.String).Value = SPCol8;
                cmd1.Parameters.Add("?SPCol9", MySql.Data.MySqlClient.MySqlDbType.String).Value = SPCol9;
                cmd1.Parameters.Add("?Size", MySql.Data.MySqlClient.MySqlDbType.String).Value = Size;
                // A null Color is passed through as null by the conditional operator rather than
                // raising on Trim.
                cmd1.Parameters.Add("?Color", MySql.Data.MySqlClient.MySqlDbType.String).Value = Color?.Trim();
                cmd1.Parameters.Add("?tSize", MySql.Data.MySqlClient.MySqlDbType.String).Value = tSize;
                cmd1.Parameters.Add("?tQnts", MySql.Data.MySqlClient.MySqlDbType.String).Value = tQnts;
                cmd1.Parameters.Add("?UnitId", MySql.Data.MySqlClient.MySqlDbType.Int64).Value = UnitId;
                cmd1.Parameters.Add("?Note1", MySql.Data.MySqlClient.MySqlDbType.String).Value = Note1;
                cmd1.Parameters.Add("?Note2", MySql.Data.MySqlClient.MySqlDbType.String).Value = Note2;
                cmd1.Parameters.Add("?InvCost", MySql.Data.MySqlClient.MySqlDbType.String).Value = InvCost;
                cmd1.Parameters.Add("?Price", MySql.Data.MySqlClient.MySqlDbType.Double).Value = Price;
                cmd1.Parameters.Add("?StoreId", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = StoreId;
                cmd1.Parameters.Add("?theItemId", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = theItemId;
                cmd1.Parameters.Add("?Quantity", MySql.Data.MySqlClient.MySqlDbType.Double).Value = Quantity;
                cmd1.Parameters.Add("?Status", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = Status;
                cmd1.Parameters.Add("?Used", MySql.Data.MySqlClient.MySqlDbType.Double).Value = Used;
                // The id read back here replaces DetId on this object before the profile loop, so
                // each profile is stored under the new line id. Convert.ToInt32 accepts whatever
                // numeric type ExecuteScalar returns for it.
                if (DetId <= 0)
                    DetId = Convert.ToInt32(cmd1.ExecuteScalar());
                else
                    cmd1.ExecuteNonQuery();

                // Each profile is given this line's invoice id, DetId and item id and has its Id
                // set to 0 before INSERT, so profiles copied from another line are stored under
                // this one. INSERT receives the same command object used above.
                foreach (InvoicesDetProfiles b in idetProfList)
                {
                    b.Id = 0;
                    b.theInvoiceId = theInvoiceId;
                    b.theDetId = DetId;
                    b.theItemId = theItemId;
                    b.INSERT(cmd1);
                }
            }
            catch (MySql.Data.MySqlClient.MySqlException ex)
            {
                string x = "";
                try
                {
                    x = cmd1.CommandText;
                    foreach (MySql.Data.MySqlClient.MySqlParameter p in cmd1.Parameters)
                    {
                        x = x.Replace(p.ParameterName, p.Value == null ? "null" : p.Value.ToString());
                    }
                }
                catch { }

                throw ex;
            }
        }

        public static DataTable GetInvoicesDetails(int mod = 0)
        {
            if (mod == 0)
            {
                // Mode 0 lists each line on its own: C3 is the negated quantity to one decimal and
                // C6 is price × Col1, or price × −quantity when Col1 is 0. Example: price 10,
                // quantity −3 and Col1 0 give C3 3, C4 '-' and C6 "30.00".
                cmd1.CommandText = " SELECT dets.itemstring AS 'C1',dets.col2 AS 'C2',ROUND((dets.quantity*-1),1) AS 'C3'  ,IF(dets.col1 = 0,'-',dets.col1) AS 'C4' ,FORMAT(Round(dets.price,2),2) AS 'C5' ,  " + Environment.NewLine +
                                   "FORMAT((dets.price * IF(dets.Col1 = '0', (dets.quantity *-1), (dets.Col1))), 2) AS 'C6'  ,(@cnt := @cnt + 1) AS 'C7', " + Environment.NewLine +
                                   "dets.relatedinvoiceid AS 'C8',' ' AS 'C9' FROM " + Environment.NewLine +
                                   "(SELECT itemstring, col2, det.quantity, col1, det.price, relatedinvoiceid FROM invoicesdet " +
                                   " AS det LEFT JOIN items AS itm ON itm.itemid = det.theitemid LEFT JOIN costsdet AS cdt ON det.theinvoiceid = cdt.theinvoiceid " + Environment.NewLine +
                                   "WHERE det.theinvoiceid IN(SELECT theinvoiceid FROM costsdet WHERE relatedinvoiceid IN(SELECT invoiceid FROM invoices WHERE invoicetype = 'Buy'))) " + Environment.NewLine +
                                   "AS dets,(SELECT @cnt:= 0) AS dummy ORDER BY relatedinvoiceid,dets.itemstring; " + Environment.NewLine;
            }
            else if (mod == 1)
            {
                // Mode 1 groups by related invoice, related line and Col2, and C5 is a weighted
                // average price: summed amounts divided by summed Col1, or by summed absolute
                // quantities when Col1 sums to 0. Example: rows (price 10, qty −2) and (price 16,
                // qty −1) with Col1 0 give 36 / 3 = "12.00". The outer query then groups again by
                // C8, C9, C5 and C2.
                cmd1.CommandText = " SELECT * FROM ( SELECT dets.itemstring AS 'C1',dets.col2 AS 'C2',ROUND((SUM(ABS(dets.quantity))),1) AS 'C3'  ,IF(SUM(dets.col1)=0,'-',SUM(dets.col1)) AS 'C4' , " + Environment.NewLine +
                          "FORMAT(ROUND(SUM(dets.price*IF(dets.col1 ='0',ABS(dets.quantity),dets.col1))/IF(SUM(IFNULL(COL1,0)) !=0,SUM(IFNULL(dets.COL1,0)),SUM(ABS(IFNULL(dets.quantity,0)))),2),2) AS 'C5' , " + Environment.NewLine +
                          "SUM(dets.price * IF(IFNULL(dets.col1,0) = 0,ABS(ABS(IFNULL(dets.quantity,0))),IFNULL(dets.col1,0))) AS 'C6'" + Environment.NewLine +
                          ",(@cnt := @cnt + 1) AS 'C7', " + Environment.NewLine +
                          "dets.relatedinvoiceid AS 'C8',dets.relateddetid AS 'C9' FROM " + Environment.NewLine +
                          "(SELECT itemstring, col2, det.quantity, col1, det.price, relatedinvoiceid, cdt.relateddetid FROM invoicesdet " +
                            " AS det LEFT JOIN items AS itm ON itm.itemid = det.theitemid LEFT JOIN costsdet AS cdt ON det.theinvoiceid = cdt.theinvoiceid " + Environment.NewLine +
                            "WHERE det.theinvoiceid IN(SELECT theinvoiceid FROM costsdet WHERE relatedinvoiceid IN(SELECT invoiceid FROM invoices WHERE invoicetype = 'Buy'))) " + Environment.NewLine +
                            "AS dets,(SELECT @cnt:= 0) AS dummy " + Environment.NewLine +
                            "GROUP BY relatedinvoiceid,relateddetid,dets.col2 " + Environment.NewLine +
                            "ORDER BY relatedinvoiceid, dets.itemstring ) as fullTB GROUP BY C8,C9,C5,C2 ; " + Environment.NewLine;
            }
            else
            {
                // Any other mod groups by related invoice, related line and price, so lines at
                // different prices stay apart; C3 is the negated summed quantity and C6 the
                // absolute summed amount.
                cmd1.CommandText = " SELECT dets.itemstring AS 'C1',dets.col2 AS 'C2',ROUND((SUM(dets.quantity)*-1),1) AS 'C3'  ,IF(SUM(dets.col1)=0,'-',SUM(dets.col1)) AS 'C4' , " + Environment.NewLine +
                              " FORMAT(ROUND(dets.price,2),2) AS 'C5', " + Environment.NewLine +
                              " FORMAT(ABS(SUM(dets.price * IF(dets.col1 = '0',(ABS(IFNULL(dets.quantity,0))),dets.col1) )), 2)AS 'C6' ,(@cnt := @cnt + 1) AS 'C7', " + Environment.NewLine +
                              " dets.relatedinvoiceid AS 'C8',dets.relateddetid AS 'C9' FROM " + Environment.NewLine +
                              " (SELECT itemstring, col2, det.quantity, col1, det.price, relatedinvoiceid, cdt.relateddetid FROM invoicesdet " +
                               " AS det LEFT JOIN items AS itm ON itm.itemid = det.theitemid " + Environment.NewLine +
                               " LEFT JOIN costsdet AS cdt ON det.theinvoiceid = cdt.theinvoiceid " + Environment.NewLine +
                               " WHERE det.theinvoiceid IN(SELECT theinvoiceid FROM costsdet WHERE relatedinvoiceid IN(SELECT invoiceid FROM invoices WHERE invoicetype = 'Buy'))) " + Environment.NewLine +
                               " AS dets,(SELECT @cnt:= 0) AS dummy " + Environment.NewLine +
                               " GROUP BY relatedinvoiceid,relateddetid,dets.price " + Environment.NewLine +
                               " ORDER BY relatedinvoiceid, dets.itemstring; " + Environment.NewLine;
            }

            // The adapter runs the command, and the first table of the filled DataSet holds the
            // SELECT result.
            var adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(cmd1);
            var ds = new DataSet();
            adapter.Fill(ds);
            return ds.Tables[0];
        }

        /// <summary>
        /// Sums Col1 of the lines that costsdet links to the given related invoice and line,
        /// joining on both invoice id and DetId. When nothing matches, SUM returns NULL, GetDouble
        /// throws on it and the catch turns the result into 0; once the reader is open, finally
        /// closes it.
        /// </summary>
        public static double GetUsedWt(string invid, string detid)
        {
            cmd1.CommandText = " SELECT SUM(col1) FROM invoicesdet AS id " +
                               " JOIN costsdet AS cd ON " +
                               "   id.theinvoiceid = cd.theinvoiceid " +
                               " AND id.detid = cd.detid " +
                               " WHERE relatedinvoiceid = ?invid " +
                               " AND relateddetid = ?detid ";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?invid", invid);
            cmd1.Parameters.AddWithValue("?detid", detid);
            MySql.Data.MySqlClient.MySqlDataReader rdr = cmd1.ExecuteReader();
            double obje = 0;
            try { if (rdr.Read()) obje = rdr.GetDouble(0); }
            catch { obje = 0; }
            finally { rdr.Close(); }
            return obje;
        }

        /// <summary>
        /// Returns one row per invoice with the summed moneyneg of its 'C' type money detail rows
        /// under 'Invoice_B' money records. The second column has no alias, so its DataTable column
        /// name is the expression text SUM(moneyneg).
        /// </summary>
        public static DataTable GetAllInvCosts()
        {
            cmd1.CommandText = " SELECT md.theinvoiceid ,SUM(moneyneg) " +
                " FROM money AS m LEFT JOIN moneydet AS md ON m.moneyid = md.moneyid " +
                " WHERE md.moneydettype = 'C' AND m.moneytype = 'Invoice_B' " +
                " GROUP BY md.theinvoiceid";
            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(cmd1);
            DataSet ds = new DataSet();
            adapter.Fill(ds);
            return ds.Tables[0];
        }


        /// <summary>
        /// Lists each nonzero 'C' cost line of 'Invoice_B' money records with its invoice id, a
        /// label and the amount formatted to two decimals. The label is the account name, followed
        /// by " - " and the detail text only when that text is neither NULL nor empty; e.g. account
        /// "Freight" with detail "port" gives "Freight - port", and with no detail just "Freight".
        /// </summary>
        public static DataTable GetAllInvCostsDetails()
        {
            cmd1.CommandText = " SELECT md.theinvoiceid ," +
            "concat(acc.accountstring,"+
                "if(md.moneydetstring IS NULL or md.moneydetstring = '','',"+
                    "concat(' - ',md.moneydetstring))),"+
            "format(md.moneyneg,2) " +
                             " FROM money AS m " +
                             " LEFT JOIN moneydet AS md ON m.moneyid = md.moneyid " +
                             " LEFT JOIN accounts as acc on md.theaccountid = acc.accountid" +
                             " WHERE md.moneydettype = 'C' " +
                             " AND m.moneytype = 'Invoice_B' " +
                             " AND moneyneg !=0 ";

            var adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(cmd1);
            var ds = new DataSet();
            adapter.Fill(ds);
            return ds.Tables[0];
        }

        public static DataTable OrderBestPrice(string itemids = "", string NumRes = "3", string OrderType = "ASC", string AccId = "")
        {
            cmd1.CommandText = " SET @q_id := 0; " + Environment.NewLine +
                " SET @row_num := 0; " + Environment.NewLine +
                " SELECT @curRow := @curRow + 1 AS C1, it.itemstring AS C2,FORMAT(idet.price, 2) AS C3, acc.accountstring AS C4,'0' AS C5 " + Environment.NewLine +
                " FROM items AS it JOIN " + Environment.NewLine +
                " ( " + Environment.NewLine +
                " SELECT * FROM (" + Environment.NewLine +
                " SELECT @row_num:= CASE WHEN @q_id = theitemid THEN @row_num +1 ELSE 1 END AS rn, @q_id := theitemid AS q_id, RS1.* FROM ( " + Environment.NewLine +
                " SELECT DISTINCT theitemid, price, theinvoiceid " + Environment.NewLine +
                " FROM invoicesdet WHERE quantity > 0 AND theitemid IN (" + itemids + ") " + Environment.NewLine +
                " ORDER BY theitemid, price " + (string.Equals(OrderType?.Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC") + ") AS RS1 " + Environment.NewLine +
                " ) AS invdet WHERE rn <= ?NumRes " + Environment.NewLine +
                " ) AS idet ON idet.theitemid = it.itemid" + Environment.NewLine +
                " JOIN invoices AS i ON idet.theinvoiceid = i.invoiceid" + Environment.NewLine +
                " JOIN accounts AS acc ON acc.accountid = i.theaccountid "+(string.IsNullOrWhiteSpace(AccId)?"": "AND i.theaccountid = ?AccId ") + Environment.NewLine +
                " JOIN(SELECT @curRow:= 0) r";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?NumRes", NumRes);
            cmd1.Parameters.AddWithValue("?AccId", AccId);

            var adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(cmd1);
            var ds = new DataTable();
            adapter.Fill(ds);

            // Sets C5 to "1" on each row whose item name differs from the row before it, flagging
            // where a new item's group begins; the first row keeps "0". Example: names A, A, B, B
            // give C5 values 0, 0, 1, 0.
            for (int i = 1; i < ds.Rows.Count; i++)
            {
                if (ds.Rows[i]["C2"].ToString() != ds.Rows[i - 1]["C2"].ToString())
                    ds.Rows[i]["C5"] = "1";
            }

            return ds;
        }

        /// <summary>
        /// Loads the single line identified by invoice id and DetId, or returns null when there is
        /// none. Profiles are not loaded, so idetProfList stays empty, and an update on this object
        /// would then delete the stored profiles without adding any back. String columns read with
        /// as string become null for NULL, Note1, Note2 and UnitId fall back to "" and 0, and the
        /// other numeric columns are expected to be non-NULL.
        /// </summary>
        public static InvoicesDet retreiveInvoiceDet(long InvoiceId, int DetId, myConnection cmd1)
        {
            InvoicesDet res = null;
            cmd1.CommandText = "SELECT * FROM invoicesdet WHERE theInvoiceId = ?theInvoiceId AND DetId = ?DetID LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?theInvoiceId", InvoiceId));
            cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?DetId", DetId));
            MySql.Data.MySqlClient.MySqlDataReader Reader = cmd1.ExecuteReader();
            if (Reader.Read())
            {
                res = new InvoicesDet();
                res.DetId = Reader.GetInt32(Reader.GetOrdinal("DetId"));
                res.theInvoiceId = Reader.GetInt64(Reader.GetOrdinal("theInvoiceId"));
                res.theItemId = Reader["theItemId"] as string;
                res.Quantity = Reader.GetDouble(Reader.GetOrdinal("Quantity"));
                res.Status = Reader.GetValue<string>(Reader.GetOrdinal("Status"));
                res.Col1 = Reader.GetDouble(Reader.GetOrdinal("Col1"));
                res.Col2 = Reader.GetDouble(Reader.GetOrdinal("Col2"));
                res.Col3 = Reader.GetDouble(Reader.GetOrdinal("Col3"));
                res.Col4 = Reader.GetDouble(Reader.GetOrdinal("Col4"));
                res.Col5 = Reader["Col5"] as string;
                res.Col6 = Reader["Col6"] as string;
                res.SPCol7 = Reader["SPCol7"] as string;
                res.SPCol8 = Reader["SPCol8"] as string;
                res.SPCol9 = Reader["SPCol9"] as string;

                res.Size = Reader["Size"] as string;
                res.Color = Reader["Color"] as string;
                res.tSize = Reader["tSize"] as string;
                res.tQnts = Reader["tQnts"] as string;

                res.UnitId = Reader.IsDBNull(Reader.GetOrdinal("UnitId")) ? 0 : Reader.GetInt64(Reader.GetOrdinal("UnitId"));
                res.Note1 = (Reader.IsDBNull(Reader.GetOrdinal("Note1")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note1")));
                res.Note2 = (Reader.IsDBNull(Reader.GetOrdinal("Note2")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note2")));
                res.InvCost = Reader["InvCost"] as string;
                res.Price = Reader.GetDouble(Reader.GetOrdinal("Price"));
                res.StoreId = Reader.GetInt32(Reader.GetOrdinal("StoreId"));
                res.Used = Reader.GetDouble(Reader.GetOrdinal("Used"));
            }
            // Reached only when no read threw; closing the reader frees the command's connection
            // for the next query.
            Reader.Close();
            return res;
        }

        /// <summary>
        /// Gives every row whose StoreId is '0' the store StrId, escaping it and placing it into
        /// the statement text; returns true on success and false on any exception. When SaveQueries
        /// is set the final statement text is passed to SaveLogQueries.
        /// </summary>
        public static bool Repair(myConnection cmd1, string StrId)
        {
            try
            {
                cmd1.CommandText = " UPDATE invoicesDet SET  StoreId = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(StrId ?? "") + "' where StoreId = '0' ";
                cmd1.ExecuteNonQuery();
                if (SaveQueries)
                    SaveLogQueries(cmd1.CommandText);
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Reads all lines of one invoice from Table in DetId order, limited to the given logid
        /// when logid is above 0. Profiles are fetched after the reader is closed, with one
        /// AllInvoicesDetProfiles call per line keyed by invoice id, item id and DetId as strings.
        /// If anything throws, the catch returns the lines collected so far, possibly without their
        /// profiles.
        /// </summary>
        public static List<InvoicesDet> retreiveInvoiceDetList(long InvoiceID, myConnection cmd1, string Table = "invoicesdet", long logid = 0)
        {
            List<InvoicesDet> res = new List<InvoicesDet>();
            cmd1.CommandText = "SELECT * FROM " + Table + " WHERE theInvoiceId = ?theInvoiceId "
                                + (logid > 0 ? " AND logid = ?LogId " : "") + " ORDER BY DetId";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?theInvoiceId", InvoiceID));
            if (logid > 0) cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?LogId", logid));
            try
            {
                MySql.Data.MySqlClient.MySqlDataReader Reader = cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    InvoicesDet myInvoicesDet = new InvoicesDet();
                    myInvoicesDet.DetId = Reader.GetInt32(Reader.GetOrdinal("DetId"));
                    myInvoicesDet.theInvoiceId = Reader.GetInt64(Reader.GetOrdinal("theInvoiceId"));
                    myInvoicesDet.theItemId = Reader["theItemId"] as string;
                    myInvoicesDet.Quantity = Reader.GetDouble(Reader.GetOrdinal("Quantity"));
                    myInvoicesDet.Status = Reader.GetValue<string>(Reader.GetOrdinal("Status"));
                    myInvoicesDet.Col1 = Reader.GetDouble(Reader.GetOrdinal("Col1"));
                    myInvoicesDet.Col2 = Reader.GetDouble(Reader.GetOrdinal("Col2"));
                    myInvoicesDet.Col3 = Reader.GetDouble(Reader.GetOrdinal("Col3"));
                    myInvoicesDet.Col4 = Reader.GetDouble(Reader.GetOrdinal("Col4"));
                    myInvoicesDet.Col5 = Reader["Col5"] as string;
                    myInvoicesDet.Col6 = Reader["Col6"] as string;
                    myInvoicesDet.SPCol7 = Reader["SPCol7"] as string;
                    myInvoicesDet.SPCol8 = Reader["SPCol8"] as string;
                    myInvoicesDet.SPCol9 = Reader["SPCol9"] as string;

                    myInvoicesDet.Size = Reader["Size"] as string;
                    myInvoicesDet.Color = Reader["Color"] as string;
                    myInvoicesDet.tSize = Reader["tSize"] as string;
                    myInvoicesDet.tQnts = Reader["tQnts"] as string;


                    myInvoicesDet.UnitId = Reader.IsDBNull(Reader.GetOrdinal("UnitId")) ? 0 : Reader.GetInt64(Reader.GetOrdinal("UnitId"));
                    myInvoicesDet.Note1 = (Reader.IsDBNull(Reader.GetOrdinal("Note1")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note1")));
                    myInvoicesDet.Note2 = (Reader.IsDBNull(Reader.GetOrdinal("Note2")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note2")));
                    myInvoicesDet.InvCost = Reader["InvCost"] as string;
                    myInvoicesDet.Price = Reader.GetDouble(Reader.GetOrdinal("Price"));
                    myInvoicesDet.StoreId = Reader.GetInt32(Reader.GetOrdinal("StoreId"));
                    myInvoicesDet.Used = Reader.GetDouble(Reader.GetOrdinal("Used"));
                    res.Add(myInvoicesDet);
                }
                Reader.Close();
                res.ForEach(it => it.idetProfList = InvoicesDetProfiles.AllInvoicesDetProfiles(it.theInvoiceId.ToString(), it.theItemId, it.DetId.ToString()));
            }
            catch { }
            return res;
        }


        /// <summary>
        /// Empties invoicesdet and resets its auto-increment counter to 1 in one multi-statement
        /// command; errors are ignored. InvoicesDetProfiles is not touched here.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                cmd1.CommandText = "DELETE FROM invoicesdet;" +
                                    "ALTER TABLE invoicesdet AUTO_INCREMENT = 1;";
                cmd1.ExecuteNonQuery();
            }
            catch { }
        }

        /// <summary>
        /// Summarises Sell invoices between two dates: one object per (item, price) pair holding
        /// the summed absolute quantity. Both dates are wrapped in DATE(), so both ends count as
        /// whole days, inclusive. Only theItemId, Quantity and Price are filled; the other fields
        /// keep constructor defaults.
        /// </summary>
        public static List<InvoicesDet> SellliAllInvoicesDet(string date1 = "", string date2 = "")
        {
            List<InvoicesDet> res = new List<InvoicesDet>();
            cmd1.CommandText = " SELECT idet.theItemId,SUM(ABS(IDet.Quantity)),idet.price " +
                                " FROM invoices AS i JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid " +
                                " WHERE DATE(i.InvoiceDate) BETWEEN DATE(?date1) AND DATE(?date2) " +
                                " AND i.invoicetype = 'Sell' " +
                                " GROUP BY idet.theItemId,IDet.Price " +
                                " ORDER BY i.invoiceid ASC;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?date1", date1);
            cmd1.Parameters.AddWithValue("?date2", date2);
            try
            {
                MySql.Data.MySqlClient.MySqlDataReader Reader = cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    InvoicesDet myInvoicesDet = new InvoicesDet();
                    myInvoicesDet.theItemId = Reader.GetValue<string>(0);
                    myInvoicesDet.Quantity = Reader.GetDouble(1);
                    myInvoicesDet.Price = Reader.GetDouble(2);
                    res.Add(myInvoicesDet);
                }
                Reader.Close();
            }
            catch { }
            return res;
        }


        /// <summary>
        /// Variant that appends the invoice's lines to a list the caller owns instead of returning
        /// a new one, without a logid filter and without loading profiles; entries already in res
        /// are kept.
        /// </summary>
        public static void retreiveInvoiceDetList(List<InvoicesDet> res, long InvoiceID, myConnection cmd1, string Table = "invoicesdet")
        {
            cmd1.CommandText = "SELECT * FROM " + Table + " WHERE theInvoiceId = ?theInvoiceId ORDER BY DetId";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?theInvoiceId", InvoiceID));
            try
            {
                MySql.Data.MySqlClient.MySqlDataReader Reader = cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    InvoicesDet myInvoicesDet = new InvoicesDet();
                    myInvoicesDet.DetId = Reader.GetInt32(Reader.GetOrdinal("DetId"));
                    myInvoicesDet.theInvoiceId = Reader.GetInt64(Reader.GetOrdinal("theInvoiceId"));
                    myInvoicesDet.theItemId = Reader["theItemId"] as string;
                    myInvoicesDet.Quantity = Reader.GetDouble(Reader.GetOrdinal("Quantity"));

                    myInvoicesDet.Status = Reader.GetValue<string>(Reader.GetOrdinal("Status"));
                    myInvoicesDet.Col1 = Reader.GetDouble(Reader.GetOrdinal("Col1"));
                    myInvoicesDet.Col2 = Reader.GetDouble(Reader.GetOrdinal("Col2"));
                    myInvoicesDet.Col3 = Reader.GetDouble(Reader.GetOrdinal("Col3"));
                    myInvoicesDet.Col4 = Reader.GetDouble(Reader.GetOrdinal("Col4"));
                    myInvoicesDet.Col5 = Reader["Col5"] as string;
                    myInvoicesDet.Col6 = Reader["Col6"] as string;
                    myInvoicesDet.SPCol7 = Reader["SPCol7"] as string;
                    myInvoicesDet.SPCol8 = Reader["SPCol8"] as string;
                    myInvoicesDet.SPCol9 = Reader["SPCol9"] as string;

                    myInvoicesDet.Size = Reader["Size"] as string;
                    myInvoicesDet.Color = Reader["Color"] as string;
                    myInvoicesDet.tSize = Reader["tSize"] as string;
                    myInvoicesDet.tQnts = Reader["tQnts"] as string;

                    
                    myInvoicesDet.UnitId = Reader.IsDBNull(Reader.GetOrdinal("UnitId"))?0:Reader.GetInt64(Reader.GetOrdinal("UnitId"));
                    myInvoicesDet.Note1 = (Reader.IsDBNull(Reader.GetOrdinal("Note1")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note1")));
                    myInvoicesDet.Note2 = (Reader.IsDBNull(Reader.GetOrdinal("Note2")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note2")));
                    myInvoicesDet.InvCost = Reader["InvCost"] as string;
                    myInvoicesDet.Price = Reader.GetDouble(Reader.GetOrdinal("Price"));
                    myInvoicesDet.StoreId = Reader.GetInt32(Reader.GetOrdinal("StoreId"));
                    myInvoicesDet.Used = Reader.GetDouble(Reader.GetOrdinal("Used"));
                    res.Add(myInvoicesDet);
                }
                Reader.Close();
            }
            catch { }
        }


        /// <summary>
        /// Returns the item's lines in one store with positive Quantity whose Used differs from
        /// Quantity, ordered by invoice and DetId. storeId is a long, so its text in the statement
        /// is only digits and an optional minus sign.
        /// </summary>
        public static List<InvoicesDet> retriveInvoiceHasItem(string itemId, long storeId, MySql.Data.MySqlClient.MySqlCommand cmd1)
        {
            List<InvoicesDet> res = new List<InvoicesDet>();
            cmd1.CommandText = " SELECT * FROM invoicesdet  WHERE theItemId = ?theItemId"
                + " AND Used <> Quantity AND Quantity > 0 AND StoreId = " + storeId.ToString()
                 + " ORDER BY theInvoiceId, DetId ;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?theItemId", itemId);
            try
            {
                MySql.Data.MySqlClient.MySqlDataReader Reader = cmd1.ExecuteReader();

                while (Reader.Read())
                {
                    InvoicesDet myInvoicesDet = new InvoicesDet();
                    myInvoicesDet.DetId = Reader.GetInt32(Reader.GetOrdinal("DetId"));
                    myInvoicesDet.theInvoiceId = Reader.GetInt64(Reader.GetOrdinal("theInvoiceId"));
                    myInvoicesDet.theItemId = Reader["theItemId"] as string;
                    myInvoicesDet.Quantity = Reader.GetDouble(Reader.GetOrdinal("Quantity"));

                    myInvoicesDet.Status = Reader.GetValue<string>(Reader.GetOrdinal("Status"));
                    myInvoicesDet.Col1 = Reader.GetDouble(Reader.GetOrdinal("Col1"));
                    myInvoicesDet.Col2 = Reader.GetDouble(Reader.GetOrdinal("Col2"));
                    myInvoicesDet.Col3 = Reader.GetDouble(Reader.GetOrdinal("Col3"));
                    myInvoicesDet.Col4 = Reader.GetDouble(Reader.GetOrdinal("Col4"));
                    myInvoicesDet.Col5 = Reader["Col5"] as string;
                    myInvoicesDet.Col6 = Reader["Col6"] as string;
                    myInvoicesDet.SPCol7 = Reader["SPCol7"] as string;
                    myInvoicesDet.SPCol8 = Reader["SPCol8"] as string;
                    myInvoicesDet.SPCol9 = Reader["SPCol9"] as string;

                    myInvoicesDet.Size = Reader["Size"] as string;
                    myInvoicesDet.Color = Reader["Color"] as string;
                    myInvoicesDet.tSize = Reader["tSize"] as string;
                    myInvoicesDet.tQnts = Reader["tQnts"] as string;


                    myInvoicesDet.UnitId = Reader.IsDBNull(Reader.GetOrdinal("UnitId")) ? 0 : Reader.GetInt64(Reader.GetOrdinal("UnitId"));
                    myInvoicesDet.Note1 = (Reader.IsDBNull(Reader.GetOrdinal("Note1")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note1")));
                    myInvoicesDet.Note2 = (Reader.IsDBNull(Reader.GetOrdinal("Note2")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note2")));
                    myInvoicesDet.InvCost = Reader["InvCost"] as string;
                    myInvoicesDet.Price = Reader.GetDouble(Reader.GetOrdinal("Price"));
                    myInvoicesDet.StoreId = Reader.GetInt32(Reader.GetOrdinal("StoreId"));
                    myInvoicesDet.Used = Reader.GetDouble(Reader.GetOrdinal("Used"));
                    res.Add(myInvoicesDet);
                }
                Reader.Close();
            }
            catch { }
            return res;
        }

        /// <summary>
        /// Returns the item's lines in one store that belong to Buy invoices, plus ReturnSell
        /// invoices when returnsell is true. ColorStr and SizeStr are added to the WHERE clause
        /// unchanged, so callers pass either "" or complete conditions starting with AND. The LEFT
        /// JOIN is filtered on InvoiceType, so lines without a matching invoice are left out.
        /// </summary>
        public static List<InvoicesDet> GetBuyInvoiceDetailByItemIdAndStoreId(string itemId, long storeId, MySql.Data.MySqlClient.MySqlCommand cmd1, Boolean returnsell = false , string SizeStr = "",string ColorStr = "")
        {
            List<InvoicesDet> res = new List<InvoicesDet>();
            cmd1.CommandText = " SELECT idet.* " + Environment.NewLine +
                               " FROM invoicesdet AS idet LEFT JOIN invoices AS i " + Environment.NewLine +
                               " ON idet.theInvoiceId = i.InvoiceId " + Environment.NewLine +
                               " WHERE idet.theItemId = ?theItemId AND idet.StoreId = " + storeId.ToString() + " " + Environment.NewLine +
                               " AND (i.InvoiceType = 'Buy' " + (returnsell ? " OR i.InvoiceType = 'ReturnSell' " : " ") + ") "
                               + Environment.NewLine + ColorStr + SizeStr + Environment.NewLine +
                               " ORDER BY idet.theInvoiceId, idet.DetId ; ";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?theItemId", itemId);
            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            try
            {
                Reader = cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    InvoicesDet myInvoicesDet = new InvoicesDet();
                    myInvoicesDet.DetId = Reader.GetInt32(Reader.GetOrdinal("DetId"));
                    myInvoicesDet.theInvoiceId = Reader.GetInt64(Reader.GetOrdinal("theInvoiceId"));
                    myInvoicesDet.theItemId = Reader["theItemId"] as string;
                    myInvoicesDet.Quantity = Reader.GetDouble(Reader.GetOrdinal("Quantity"));

                    myInvoicesDet.Status = Reader.GetValue<string>(Reader.GetOrdinal("Status"));
                    myInvoicesDet.Col1 = Reader.GetDouble(Reader.GetOrdinal("Col1"));
                    myInvoicesDet.Col2 = Reader.GetDouble(Reader.GetOrdinal("Col2"));
                    myInvoicesDet.Col3 = Reader.GetDouble(Reader.GetOrdinal("Col3"));
                    myInvoicesDet.Col4 = Reader.GetDouble(Reader.GetOrdinal("Col4"));
                    myInvoicesDet.Col5 = Reader["Col5"] as string;
                    myInvoicesDet.Col6 = Reader["Col6"] as string;
                    myInvoicesDet.SPCol7 = Reader["SPCol7"] as string;
                    myInvoicesDet.SPCol8 = Reader["SPCol8"] as string;
                    myInvoicesDet.SPCol9 = Reader["SPCol9"] as string;

                    myInvoicesDet.Size = Reader["Size"] as string;
                    myInvoicesDet.Color = Reader["Color"] as string;
                    myInvoicesDet.tSize = Reader["tSize"] as string;
                    myInvoicesDet.tQnts = Reader["tQnts"] as string;


                    myInvoicesDet.UnitId = Reader.IsDBNull(Reader.GetOrdinal("UnitId")) ? 0 : Reader.GetInt64(Reader.GetOrdinal("UnitId"));
                    myInvoicesDet.Note1 = (Reader.IsDBNull(Reader.GetOrdinal("Note1")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note1")));
                    myInvoicesDet.Note2 = (Reader.IsDBNull(Reader.GetOrdinal("Note2")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note2")));
                    myInvoicesDet.InvCost = Reader["InvCost"] as string;
                    myInvoicesDet.Price = Reader.GetDouble(Reader.GetOrdinal("Price"));
                    myInvoicesDet.StoreId = Reader.GetInt32(Reader.GetOrdinal("StoreId"));
                    myInvoicesDet.Used = Reader.GetDouble(Reader.GetOrdinal("Used"));
                    res.Add(myInvoicesDet);
                }
                Reader.Close();
            }
            catch { }
            finally { if (Reader != null) Reader.Close(); }
            return res;
        }


        /// <summary>
        /// Returns an item's net quantity, the sum of its signed quantities rounded to three
        /// decimals, or 0 when no row matches; e.g. lines +10, −3 and −2.5 give 4.5. Optional
        /// filters: a positive storeId, an account (which adds the join to invoices), a colour that
        /// must end the stored Color ("Red" also matches "Dark Red"), an exact Size and an exact
        /// spcol8. itemColor, itemSize and unitid must not be null, since Equals is called on them
        /// before the query runs.
        /// </summary>
        public static double FreeQuantityItem(string itemId, long storeId = 0, string itemColor = "", string itemSize = "", string AccID = "", string unitid = "")
        {
            double value = 0;
            string temp = "";
            if (storeId > 0)
            {
                temp = " AND StoreId = " + storeId.ToString();
            }

            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            cmd1.CommandText = " SELECT IFNULL(ROUND(SUM(Quantity),3),0)  FROM invoicesdet " + (!string.IsNullOrWhiteSpace(AccID)?" JOIN invoices ON invoiceid = theinvoiceid ":"") +" WHERE theItemId = ?theItemId " + temp
                              + (!string.IsNullOrWhiteSpace(AccID) ? " AND theaccountid = ?AccID " : "")
                              + (itemColor.Equals("") ? "" : " AND Color LIKE CONCAT('%', ?itemColor) ")
                              + (itemSize.Equals("") ? "" : " AND Size = ?itemSize ")
                              + (unitid.Equals("") ? "" : " AND spcol8 = ?unitid ")
                              + ";";
            // All five parameters are bound even when their condition is absent from the text; a
            // parameter without a placeholder does not change the query.
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?theItemId", itemId);
            cmd1.Parameters.AddWithValue("?AccID", AccID);
            cmd1.Parameters.AddWithValue("?itemColor", itemColor);
            cmd1.Parameters.AddWithValue("?itemSize", itemSize);
            cmd1.Parameters.AddWithValue("?unitid", unitid);
            try
            {
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    value = Reader.GetDouble(0);
                }
                Reader.Close();
            }
            catch
            {
                if (Reader != null)
                    Reader.Close();
            }

            return value;

        }


        /// <summary>
        /// Returns an item's net quantity with optional store, colour, size, unit and
        /// excluded-invoice filters, skipping any blank filter. When cmd1 is null the shared
        /// MySQLClass.cmd1 is used. Unlike FreeQuantityItem the sum is not rounded, and the colour
        /// must equal the trimmed text after the first '█', so "x█ Red" matches "Red".
        /// </summary>
        public static double FreeQuantityItem24(
            string theItemId,
            string StoreId = "",
            string ColorStr = "",
            string SizeStr = "",
            string UnitId = "",
            string InvoiceId = "",
            MySql.Data.MySqlClient.MySqlCommand cmd1 = null
            )
        {
            double dbl = 0;
            if (cmd1 == null) cmd1 = Classes.Database.MySQLClass.cmd1;
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?theItemId", theItemId);
            cmd1.Parameters.AddWithValue("?StoreId", StoreId);
            cmd1.Parameters.AddWithValue("?ColorStr", ColorStr);
            cmd1.Parameters.AddWithValue("?SizeStr", SizeStr);
            cmd1.Parameters.AddWithValue("?UnitId", UnitId);
            cmd1.Parameters.AddWithValue("?InvoiceId", InvoiceId);
            // Values are bound as parameters first because the same variables are then reused to
            // hold SQL fragments; swapping these two blocks would bind the fragment text instead
            // of the caller's value.
            StoreId = (string.IsNullOrWhiteSpace(StoreId) ? "" : " AND idet.StoreId = ?StoreId ");
            ColorStr = (string.IsNullOrWhiteSpace(ColorStr) ? "" : " AND TRIM(SUBSTR(idet.Color, LOCATE('█', idet.Color) +1)) = ?ColorStr ");
            SizeStr = (string.IsNullOrWhiteSpace(SizeStr) ? "" : " AND idet.Size = ?SizeStr ");
            UnitId = (string.IsNullOrWhiteSpace(UnitId) ? "" : " AND idet.UnitId = ?UnitId ");
            // A given InvoiceId removes that invoice's lines from the sum.
            InvoiceId = (string.IsNullOrWhiteSpace(InvoiceId) ? "" : " AND idet.theInvoiceid != ?InvoiceId ");

            MySql.Data.MySqlClient.MySqlDataReader RS = null;

            cmd1.CommandText = $@"
                    SELECT IFNULL(SUM(idet.quantity),0) AS qnt
                    FROM Invoicesdet AS idet
                    WHERE idet.theitemid = ?theItemId 
                    {InvoiceId} 
                    {StoreId} 
                    {ColorStr} 
                    {SizeStr} 
                    {UnitId} ;";

            // Any failure leaves the result at 0, and finally closes the reader whenever it was
            // opened.
            try
            {
                RS = cmd1.ExecuteReader();
                if (RS.Read())
                {
                    dbl = RS.GetDouble(0);
                }
            }
            catch { }
            finally { if (RS != null) RS.Close(); }

            return dbl;
        }

        /// <summary>
        /// Returns the Price of a matching line on the Buy invoice with the highest invoice id, or
        /// 0 when no Buy line matches; the filters and the order of binding work as in
        /// FreeQuantityItem24.
        /// </summary>
        public static double LastBuyPrice(
            string theItemId,
            string StoreId = "",
            string ColorStr = "",
            string SizeStr = "",
            string UnitId = "",
            string InvoiceId = "",
            MySql.Data.MySqlClient.MySqlCommand cmd1 = null
            )
        {
            double dbl = 0;
            if (cmd1 == null) cmd1 = Classes.Database.MySQLClass.cmd1;
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?theItemId", theItemId);
            cmd1.Parameters.AddWithValue("?StoreId", StoreId);
            cmd1.Parameters.AddWithValue("?ColorStr", ColorStr);
            cmd1.Parameters.AddWithValue("?SizeStr", SizeStr);
            cmd1.Parameters.AddWithValue("?UnitId", UnitId);
            cmd1.Parameters.AddWithValue("?InvoiceId", InvoiceId);
            StoreId = (string.IsNullOrWhiteSpace(StoreId) ? "" : " AND idet.StoreId = ?StoreId ");
            ColorStr = (string.IsNullOrWhiteSpace(ColorStr) ? "" : " AND TRIM(SUBSTR(idet.Color, LOCATE('█', idet.Color) +1)) = ?ColorStr ");
            SizeStr = (string.IsNullOrWhiteSpace(SizeStr) ? "" : " AND idet.Size = ?SizeStr ");
            UnitId = (string.IsNullOrWhiteSpace(UnitId) ? "" : " AND idet.UnitId = ?UnitId ");
            InvoiceId = (string.IsNullOrWhiteSpace(InvoiceId) ? "" : " AND idet.theInvoiceid != ?InvoiceId ");

            MySql.Data.MySqlClient.MySqlDataReader RS = null;

            cmd1.CommandText = $@"
                    SELECT IFNULL(Price,0) AS prc
                    FROM Invoicesdet AS idet JOIN invoices AS i ON i.invoiceid = idet.theinvoiceid
                    WHERE i.invoicetype = 'Buy' AND idet.theitemid = ?theItemId 
                    {InvoiceId} 
                    {StoreId} 
                    {ColorStr} 
                    {SizeStr} 
                    {UnitId} 
                    ORDER BY theinvoiceid DESC
                    LIMIT 1;";
            try
            {
                RS = cmd1.ExecuteReader();
                if (RS.Read())
                {
                    dbl = RS.GetDouble(0);
                }
            }
            catch { }
            finally { if (RS != null) RS.Close(); }

            return dbl;
        }

        /// <summary>
        /// Sums the item's quantities on Buy orders in ordersdet, optionally for one store. SUM
        /// gives NULL when no order line matches; GetDouble then throws and the catch leaves the
        /// result at 0.
        /// </summary>
        public static double FreeOrderQuant(string itemId, long storeId = 0)
        {
            double value = 0;
            string temp = "";
            if (storeId > 0)
            {
                temp = "AND StoreId = " + storeId.ToString();
            }

            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            cmd1.CommandText = "SELECT SUM(Quantity)  FROM ordersdet as odet JOIN orders as o on o.orderid = odet.theorderid  WHERE theItemId= ?theItemId " + temp + " and o.OrderType = 'Buy';";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?theItemId", itemId);
            try
            {
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    value = Reader.GetDouble(0);
                }
                Reader.Close();
            }
            catch
            {
                if (Reader != null)
                    Reader.Close();
            }
            return value;
        }

        /// <summary>
        /// Sums only the negative quantities of an item, so the result is 0 or below; e.g. lines −3
        /// and −2 give −5. The aggregate returns a single row, so the loop sets value once.
        /// </summary>
        public static double UsedQuantityItem(string itemId, long storeId = 0)
        {
            double value = 0;
            string temp = "";
            if (storeId > 0)
            {
                temp = "AND StoreId = " + storeId.ToString();
            }

            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            cmd1.CommandText = "SELECT SUM(Quantity) FROM invoicesdet WHERE Quantity < 0 AND theItemId= ?theItemId " + temp + ";";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?theItemId", itemId);
            try
            {
                Reader = cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    value = Reader.GetDouble(0);
                }
                Reader.Close();
            }
            catch
            {
                if (Reader != null)
                    Reader.Close();
            }
            return value;

        }

        /// <summary>
        /// Returns an item's summed quantity under several optional filters. InvType "Buy" keeps
        /// positive quantities and "Sell" negative ones; any other value sums both signs, and a
        /// null InvType raises before the query. ItemUnitId switches the sum to unit-converted
        /// quantities and, only when storeId is above 0, also filters on the text after the last
        /// '█' in spcol8. A non-empty AccId adds the join to invoices, and a non-empty invoiceid
        /// excludes that invoice.
        /// </summary>
        public static double GetItemQuantity(
                                            string itemId,
                                            string InvType,
                                            long storeId = 0,
                                            string ShoesSize = "",
                                            string ShoesColor = "",
                                            string ItemUnitId = "",
                                            string AccId = "",
                                            string invoiceid = ""
            )
        {
            double value = 0;
            string temp = "";

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?theItemId", itemId);
            cmd1.Parameters.AddWithValue("?ShoesSize", ShoesSize);
            cmd1.Parameters.AddWithValue("?ShoesColor", ShoesColor);
            cmd1.Parameters.AddWithValue("?ItemUnitId", ItemUnitId);
            cmd1.Parameters.AddWithValue("?AccId", AccId);
            cmd1.Parameters.AddWithValue("?invoiceid", invoiceid);

            if (InvType.Equals("Buy"))
                temp += " AND idet.Quantity > 0 ";
            else if (InvType.Equals("Sell"))
                temp += " AND idet.Quantity < 0 ";
            // The size and colour values are already bound, so these variables can now hold their
            // SQL conditions; blank values stay as they are and add at most whitespace to the
            // statement.
            if (!string.IsNullOrWhiteSpace(ShoesSize))
                ShoesSize = " AND idet.Size = ?ShoesSize ";
            if (!string.IsNullOrWhiteSpace(ShoesColor))
                ShoesColor = " AND TRIM(idet.Color) LIKE CONCAT('%', ?ShoesColor) ";
            if (storeId > 0)
                temp += " AND idet.StoreId = " + storeId.ToString()
                        + (!string.IsNullOrWhiteSpace(ItemUnitId)? " AND SUBSTRING_INDEX(idet.spcol8,'█',-1) = ?ItemUnitId " : "");



            // With a unit given, each quantity is divided by the number after the last '█' in
            // spcol7 unless spcol7 is exactly 'IEU█1'; e.g. spcol7 "...█12" with quantity 24
            // contributes 2. IFNULL makes an empty match return 0 instead of NULL.
            cmd1.CommandText = " SELECT " +
                        (!string.IsNullOrWhiteSpace(ItemUnitId) ? 
                        " IFNULL(SUM(IF(spcol7 = 'IEU█1',Quantity,Quantity/SUBSTRING_INDEX(spcol7,'█',-1))),0) " 
                        : " IFNULL(SUM(Quantity),0) ") +
                        " FROM invoicesdet AS idet " 
                        + (AccId != "" ? 
                            " JOIN invoices as i ON i.invoiceid = idet.theinvoiceid "
                        : "") +
                        " WHERE idet.theItemId = ?theItemId " 
                        + temp + ShoesSize + ShoesColor 
                        + (AccId != "" ? 
                            " AND i.theaccountid = ?AccId " 
                        : "") +
                         (invoiceid != "" ? 
                            " AND idet.theinvoiceid != ?invoiceid " 
                        : "");
            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            try
            {
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    value = Reader.GetDouble(0);
                }
                Reader.Close();
            }
            catch
            {
                if (Reader != null)
                    Reader.Close();
            }
            
            return value;
        }

        /// <summary>
        /// Returns a weight total for the parent ids in parentid, which is placed into IN (...) as
        /// written. The inner query computes SUM(quantity) × prop1 × prop2 per item and the outer
        /// one adds these per parent; only the first row read is returned. Example: items with
        /// summed quantities 10 and 4 and factors 2 × 0.5 and 1 × 1 give 10 + 4 = 14.
        /// </summary>
        public static double TotalWeight(string parentid)
        {
            cmd1.CommandText = " SELECT SUM(weight), itemparent FROM (" +
                                "  SELECT SUM(quantity) * prop1 * prop2 AS weight, itemparent " +
                                "  FROM invoicesdet " +
                                "  JOIN items ON itemid = theitemid " +
                                "  WHERE itemparent IN (" + parentid + ") " +
                                "  GROUP BY itemid " +
                                "  ) AS hh GROUP BY itemparent";

            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            try
            {
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    return Reader.GetDouble(0);
                }
            }
            catch { }
            finally { if (Reader != null) Reader.Close(); }

            return 0;

        }

        /// <summary>
        /// Deletes all lines of one invoice from Table and returns true on success, false on any
        /// exception; profile rows are not removed here.
        /// </summary>
        public static bool deleteInvoiceDetList(long InvoiceID, myConnection cmd1, string Table = "invoicesdet")
        {
            try
            {
                cmd1.CommandText = "DELETE FROM " + Table + " WHERE theInvoiceId = ?theInvoiceId;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add("?theInvoiceId", MySql.Data.MySqlClient.MySqlDbType.Int64).Value = InvoiceID;
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets spcol8 to spnew on each line of the item that holds spold; exceptions reach the
        /// caller.
        /// </summary>
        public static void updateIDetItemEquivalent(string theitemid,string spold , string spnew)
        {
            
            cmd1.CommandText = "UPDATE invoicesdet SET spcol8 = ?spnew  WHERE theitemid = ?theitemid AND spcol8 = ?spold ";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?spnew", spnew);
            cmd1.Parameters.AddWithValue("?theitemid", theitemid);
            cmd1.Parameters.AddWithValue("?spold", spold);
            cmd1.ExecuteNonQuery();
        }

        /// <summary>
        /// Saves every column of this line except its two keys to the invoicesdet row matching
        /// DetId and theInvoiceId, then replaces the line's stored profiles with idetProfList. The
        /// UPDATE targets invoicesdet regardless of the table insert was given, and exceptions are
        /// caught here without being reported to the caller.
        /// </summary>
        public void update(myConnection cmd1)
        {
            try
            {
                cmd1.CommandText = "UPDATE invoicesdet SET "
                + " theItemId = ?theItemId, "
                + " Quantity = ?Quantity, "
                + " Status = ?Status, "
                + " Col1 = ?Col1, "
                + " Col2 = ?Col2, "
                + " Col3 = ?Col3, "
                + " Col4 = ?Col4, "
                + " Col5 = ?Col5, "
                + " Col6 = ?Col6, "
                + " SPCol7 = ?SPCol7, "
                + " SPCol8 = ?SPCol8, "
                + " SPCol9 = ?SPCol9, "
                + " Size = ?Size, "
                + " Color = ?Color, "
                + " tSize = ?tSize, "
                + " tQnts = ?tQnts, "
                + " UnitId = ?UnitId, "
                + " Note1 = ?Note1, "
                + " Note2 = ?Note2, "
                + " InvCost = ?InvCost, "
                + " Price = ?Price, "
                + " StoreId = ?StoreId, "
                + " Used = ?Used " +
                " WHERE DetId = ?DetId AND theInvoiceId = ?theInvoiceId;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add("?theInvoiceId", MySql.Data.MySqlClient.MySqlDbType.Int64).Value = theInvoiceId;
                cmd1.Parameters.Add("?DetId", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = DetId;
                cmd1.Parameters.Add("?Col1", MySql.Data.MySqlClient.MySqlDbType.Double).Value = Col1;
                cmd1.Parameters.Add("?Col2", MySql.Data.MySqlClient.MySqlDbType.Double).Value = Col2;
                cmd1.Parameters.Add("?Col3", MySql.Data.MySqlClient.MySqlDbType.Double).Value = Col3;
                cmd1.Parameters.Add("?Col4", MySql.Data.MySqlClient.MySqlDbType.Double).Value = Col4;
                cmd1.Parameters.Add("?Col5", MySql.Data.MySqlClient.MySqlDbType.String).Value = Col5;
                cmd1.Parameters.Add("?Col6", MySql.Data.MySqlClient.MySqlDbType.String).Value = Col6;
                cmd1.Parameters.Add("?SPCol7", MySql.Data.MySqlClient.MySqlDbType.String).Value = SPCol7;
                cmd1.Parameters.Add("?SPCol8", MySql.Data.MySqlClient.MySqlDbType.String).Value = SPCol8;
                cmd1.Parameters.Add("?SPCol9", MySql.Data.MySqlClient.MySqlDbType.String).Value = SPCol9;
                cmd1.Parameters.Add("?Size", MySql.Data.MySqlClient.MySqlDbType.String).Value = Size;
                cmd1.Parameters.Add("?Color", MySql.Data.MySqlClient.MySqlDbType.String).Value = Color?.Trim();
                cmd1.Parameters.Add("?tSize", MySql.Data.MySqlClient.MySqlDbType.String).Value = tSize;
                cmd1.Parameters.Add("?tQnts", MySql.Data.MySqlClient.MySqlDbType.String).Value = tQnts;
                cmd1.Parameters.Add("?UnitId", MySql.Data.MySqlClient.MySqlDbType.Int64).Value = UnitId;
                cmd1.Parameters.Add("?Note1", MySql.Data.MySqlClient.MySqlDbType.String).Value = Note1;
                cmd1.Parameters.Add("?Note2", MySql.Data.MySqlClient.MySqlDbType.String).Value = Note2;
                cmd1.Parameters.Add("?InvCost", MySql.Data.MySqlClient.MySqlDbType.String).Value = InvCost;
                cmd1.Parameters.Add("?Price", MySql.Data.MySqlClient.MySqlDbType.Double).Value = Price;
                cmd1.Parameters.Add("?StoreId", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = StoreId;
                cmd1.Parameters.Add("?theItemId", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = theItemId;
                cmd1.Parameters.Add("?Quantity", MySql.Data.MySqlClient.MySqlDbType.Double).Value = Quantity;
                cmd1.Parameters.Add("?Status", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = Status;
                cmd1.Parameters.Add("?Used", MySql.Data.MySqlClient.MySqlDbType.Double).Value = Used;
                cmd1.ExecuteNonQuery();

                // Parameters are left in place because the DELETE reuses the ?theInvoiceId and
                // ?DetId values already bound for the UPDATE.
                cmd1.CommandText = "DELETE FROM InvoicesDetProfiles WHERE theInvoiceId = ?theInvoiceId AND theDetId = ?DetId;";
                cmd1.ExecuteNonQuery();
                // The profile loop runs even when the UPDATE matched no row, and stamps each
                // profile with this line's keys before INSERT.
                foreach (InvoicesDetProfiles b in idetProfList)
                {
                    b.Id = 0;
                    b.theInvoiceId = theInvoiceId;
                    b.theDetId = DetId;
                    b.theItemId = theItemId;
                    b.INSERT(cmd1);
                }
            }
            catch { }
        }

        /// <summary>
        /// Asynchronously writes only the Used value, matching the row by item id, invoice id and
        /// DetId; errors propagate to the awaiting caller.
        /// </summary>
        public async Task UpdateUsed(myConnection cmd)
        {
            try
            {
                cmd.CommandText = "UPDATE invoicesdet SET used = ?Used WHERE theItemId = ?theItemId AND theinvoiceid = ?theInvoiceId AND DetId = ?DetId;";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("?Used", Used);
                cmd.Parameters.AddWithValue("?theItemId", theItemId);
                cmd.Parameters.AddWithValue("?theInvoiceId", theInvoiceId);
                cmd.Parameters.AddWithValue("?DetId", DetId);
                await cmd.ExecuteNonQueryAsync();
            }
            catch { throw; }
        }

        /// <summary>
        /// Moves the lines of item OldId to NewId; both ids are escaped and placed in the statement
        /// text, with null treated as "". Errors are ignored, and the statement is logged when
        /// SaveQueries is set.
        /// </summary>
        public static void UpdateItemId(string OldId, string NewId)
        {
            try
            {
                cmd1.CommandText = "UPDATE invoicesdet SET theItemId = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(NewId ?? "") + "' WHERE theItemId = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(OldId ?? "") + "';";
                cmd1.ExecuteNonQuery();
                if (Vars.SaveQueries)
                    SaveLogQueries(cmd1.CommandText);
            }
            catch { }
        }

        /// <summary>
        /// Overload that discards the message and only reports whether a validation error was
        /// found.
        /// </summary>
        public bool checkValidationErrors()
        {
            string temp = "";
            return checkValidationErrors(ref temp);
        }

        /// <summary>
        /// Returns true when the line is invalid and fills error with the messages, or false with
        /// an empty error. The only rule checked is that theItemId is neither blank nor equal to
        /// the ItemId of a newly constructed Items object.
        /// </summary>
        public bool checkValidationErrors(ref string error)
        {
            error = "";

            if (string.IsNullOrWhiteSpace(theItemId) || theItemId.Equals(new Items().ItemId))
                error += "لا يمكن أن يكون جزء الطلبية بدون صنف محدد. \n";

            if (error.Equals(""))
                return false;
            return true;
        }

        #endregion

        //from ordersdet
        public static List<InvoicesDet> getFromListOrderDet(List<OrdersDet> listidet, Boolean CopyDet = false)
        {
            // Converts the order lines one by one with invoiceDetFromOrderDet, keeping their order
            // and passing CopyDet to every conversion.
            List<InvoicesDet> listclone = new List<InvoicesDet>();
            listidet.ForEach(it => listclone.Add(invoiceDetFromOrderDet(it, CopyDet)));
            return listclone;
        }

        /// <summary>
        /// Builds a new line from an order line. Only with CopyDet are the order id and DetId
        /// carried over, the order id going into theInvoiceId; otherwise both stay 0, so a later
        /// insert reads back a generated DetId. Used is not copied and starts at 0, and profiles
        /// are converted by FromListProfOrder.
        /// </summary>
        public static InvoicesDet invoiceDetFromOrderDet(OrdersDet orderdet, Boolean CopyDet = false)
        {
            InvoicesDet temp = new InvoicesDet();

            if (CopyDet)
            {
                temp.theInvoiceId = orderdet.theOrderId;
                temp.DetId = orderdet.DetId;
            }

            temp.Col1 = orderdet.Col1;
            temp.Col2 = orderdet.Col2;
            temp.Col3 = orderdet.Col3;
            temp.Col4 = orderdet.Col4;
            temp.Col5 = orderdet.Col5;
            temp.Col6 = orderdet.Col6;
            temp.SPCol7 = orderdet.SPCol7;
            temp.SPCol8 = orderdet.SPCol8;
            temp.SPCol9 = orderdet.SPCol9;
            temp.Size = orderdet.Size;
            temp.Color = orderdet.Color;
            temp.tSize = orderdet.tSize;
            temp.tQnts = orderdet.tQnts;
            temp.UnitId = orderdet.UnitId;
            temp.Note1 = orderdet.Note1;
            temp.Note2 = orderdet.Note2;
            temp.Price = orderdet.Price;
            temp.Quantity = orderdet.Quantity;
            temp.Status = orderdet.Status;
            temp.theItemId = orderdet.theItemId;
            temp.StoreId = orderdet.StoreId;
            temp.DumpVal = orderdet.DumpVal;
            temp.SerialDumpVal = orderdet.SerialDumpVal;
            temp.InvCost = orderdet.InvCost;
            temp.idetProfList = InvoicesDetProfiles.FromListProfOrder(orderdet.odetProfList, CopyDet);
            return temp;
        }

        /// <summary>
        /// Copies another line into a new object with a separate profile list built by
        /// FromListProf, unlike Clone which shares the list. Keys are copied only with CopyDet;
        /// DumpVal and Used are not copied and keep their defaults of "" and 0.
        /// </summary>
        public static InvoicesDet invoiceDetFromInvoicedet(InvoicesDet invoicedet, Boolean CopyDet = false)
        {
            InvoicesDet temp = new InvoicesDet();

            if (CopyDet)
            {
                temp.theInvoiceId = invoicedet.theInvoiceId;
                temp.DetId = invoicedet.DetId;
            }


            temp.Col1 = invoicedet.Col1;
            temp.Col2 = invoicedet.Col2;
            temp.Col3 = invoicedet.Col3;
            temp.Col4 = invoicedet.Col4;
            temp.Col5 = invoicedet.Col5;
            temp.Col6 = invoicedet.Col6;
            temp.SPCol7 = invoicedet.SPCol7;
            temp.SPCol8 = invoicedet.SPCol8;
            temp.SPCol9 = invoicedet.SPCol9;
            temp.Size = invoicedet.Size;
            temp.Color = invoicedet.Color;
            temp.tSize = invoicedet.tSize;
            temp.tQnts = invoicedet.tQnts;
            temp.UnitId = invoicedet.UnitId;
            temp.Note1 = invoicedet.Note1;
            temp.Note2 = invoicedet.Note2;
            temp.Price = invoicedet.Price;
            temp.Quantity = invoicedet.Quantity;
            temp.Status = invoicedet.Status;
            temp.theItemId = invoicedet.theItemId;
            temp.StoreId = invoicedet.StoreId;
            temp.InvCost = invoicedet.InvCost;
            temp.SerialDumpVal = invoicedet.SerialDumpVal;
            temp.idetProfList = InvoicesDetProfiles.FromListProf(invoicedet.idetProfList, CopyDet);
            return temp;
        }

        /// <summary>
        /// Returns true when at least one line references ItemID; EXISTS yields 1 or 0 in its
        /// single row. Although it is an instance method it reads no field of this object, and any
        /// exception leads to false.
        /// </summary>
        public bool CheckExistForItems(string ItemID)
        {
            try
            {

                cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM invoicesdet WHERE theItemId = ?ItemID)";
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("?ItemID", ItemID);
                MySql.Data.MySqlClient.MySqlDataReader reader = cmd1.ExecuteReader();
                if (reader.HasRows)
                {
                    reader.Read();
                    int existsValue = reader.GetInt32(0);
                    reader.Close();
                    if (existsValue == 1)
                        return true;
                    else
                        return false;
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Returns the item name, quantity, InvCost and price of each line of one invoice in DetId
        /// order, each number rounded to two decimals, under the Arabic column captions written in
        /// the query.
        /// </summary>
        public static DataTable DTitemcosts(string invoiceid)
        {
            cmd1.CommandText = "Select i.itemstring as 'الصنف',ROUND(idet.quantity,2) as 'الكمية',ROUND(idet.invcost,2) as 'السعر',ROUND(idet.price,2)  as 'التكلفة' " + Environment.NewLine +
                                "FROM invoicesdet as idet join items as i " + Environment.NewLine +
                                "ON idet.theitemid = i.itemid  WHERE theinvoiceid = ?invoiceid Order by detid; " + Environment.NewLine;
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?invoiceid", invoiceid);

            var adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(cmd1);
            var ds = new DataSet();
            adapter.Fill(ds);

            return ds.Tables[0];
        }

        public static double retreiveTotalPrice(string InvID, string detid, string theItemId)
        {
            cmd1.CommandText = " SELECT IFNULL(SUM(idet.price*idet.quantity),0) FROM invoicesdet AS idet " +
                               "  WHERE idet.theinvoiceid = ?InvID AND idet.detid != ?detid ";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?InvID", InvID);
            cmd1.Parameters.AddWithValue("?detid", detid);
            MySql.Data.MySqlClient.MySqlDataReader Reader = cmd1.ExecuteReader();
            double res = 0;
            if (Reader.Read())
            {
                res = Reader.GetDouble(0);
            }
            Reader.Close();
            return res;

        }

        /// <summary>
        /// Sums an item's quantity for one shoe variant, choosing the query by i and SOC: i == 1
        /// matches items of type a_Shoes_SC on size and colour suffix, otherwise SOC true matches
        /// a_Shoes_S on size and false matches a_Shoes_C on exact trimmed colour. The join on
        /// itemtype makes an item of another type return 0.
        /// </summary>
        static private double GetShoesQuantity(string ItemId, string SSize, string SColor = "", int i = 0, bool SOC = true)
        {
            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            if (i == 1)
            {
                cmd1.CommandText = " SELECT IFNULL(SUM(quantity),0)  FROM invoicesdet AS idet JOIN items as i ON i.itemid = idet.theitemid AND i.itemtype = 'a_Shoes_SC'  WHERE idet.theItemId = ?ItemId"
                              + " AND idet.Size = ?SSize AND TRIM(idet.Color) LIKE CONCAT('%', ?SColor);";
            }
            else if (SOC)
                cmd1.CommandText = " SELECT IFNULL(SUM(quantity),0)  FROM invoicesdet AS idet JOIN items as i ON i.itemid = idet.theitemid AND i.itemtype = 'a_Shoes_S'  WHERE idet.theItemId= ?ItemId AND idet.Size = ?SSize;";
            else
                cmd1.CommandText = " SELECT IFNULL(SUM(quantity),0)  FROM invoicesdet AS idet JOIN items as i ON i.itemid = idet.theitemid AND i.itemtype = 'a_Shoes_C'  WHERE idet.theItemId = ?ItemId AND TRIM(idet.Color) = ?SColor"
                              + ";";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?ItemId", ItemId);
            cmd1.Parameters.AddWithValue("?SSize", SSize);
            cmd1.Parameters.AddWithValue("?SColor", SColor);
            double value = 0;
            try
            {
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    value = Reader.GetDouble(0);
                }
                Reader.Close();
            }
            catch
            {
                if (Reader != null)
                    Reader.Close();
            }
            return value;
        }

        /// <summary>
        /// Returns, as text, the absolute net quantity of the account's lines whose SPCOL7 is '1'
        /// and SPCOL8 is 'a_Gold'; e.g. +4 and −6 give "2". IFNULL yields '' when there are no such
        /// lines.
        /// </summary>
        public static string TotalGold(string AccId)
        {
            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            string value = "";
            try
            {
                cmd1.CommandText = "Select IFNULL(ABS(SUM(Quantity)),'') from invoices as i JOIN invoicesdet AS Idet on i.invoiceid = idet.theinvoiceid where i.theaccountid = ?AccId AND SPCOL7 = '1' AND SPCOL8 = 'a_Gold';";
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("?AccId", AccId);
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    value = Reader.GetValue<string>(0);
                }
                Reader.Close();
            }
            catch
            {
                if (Reader != null)
                    Reader.Close();
            }
            return value;
        }

        /// <summary>
        /// Splits amount across the item's Buy lines in one store, in invoice and DetId order,
        /// appending a (quantity, price) pair to ss for each line it draws from. Returns "" on
        /// success or a message naming the item when stock is short. ss is appended to and not
        /// cleared, so a caller wanting only this result passes an empty list.
        /// </summary>
        public static string GetItemProdCosts(
            List<Tuple<double, double>> ss,
            string type,
            int i,
            string SSize, string SColor,
            long SellInvoiceID,
            string itemId,
            double amount,
            long storeId,
            string AccID,
            string unitid = ""
            )
        {

            // For "a_store" the check calls FreeQuantityItem without a store, so stock in all
            // stores counts; the message shows the shortfall, e.g. 7 free against 10 requested
            // shows 3.
            if (type.Equals("a_store"))
            {
                //بشكل عام العدد المطلوب موجود
                double fQnt = FreeQuantityItem(itemId);
                if (fQnt < amount)
                {
                    return "لا يوجد كميات من الصنف ("
                        + global::ClientHttpServer.Global.Functions.GetVal("ItemString", "items", "itemid", itemId)
                        + ") ك " + (amount - fQnt).ToString();
                }
            }

            // A zero or negative amount returns a message before any lines are loaded.
            if (amount <= 0)
            {
                return "لا يوجد كميات من الصنف ("
                            + global::ClientHttpServer.Global.Functions.GetVal("ItemString", "items", "itemid", itemId)
                            + ")";
            }


            //Get Buy Invoice Detail
            List<InvoicesDet> Idets_B = GetBuyInvoiceDetailByItemIdAndStoreId
                                                    (
                                                        itemId,
                                                        storeId,
                                                        cmd1,
                                                        false,
                                                        "",
                                                        ""
                                                    );
            // With no Buy line in the store there is nothing to draw from, so a message is
            // returned.
            if (Idets_B.Count == 0)
            {
                return "لا يوجد كميات من الصنف ( " + global::ClientHttpServer.Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " )";
            }
            else if (SellInvoiceID != 0)
            {
                // For an existing sell invoice the free quantity includes the quantities that
                // invoice's cost links already hold; the message carries free minus amount, a
                // negative number such as −2 for 8 free and 10 requested.
                double _fqnt = GetFreeQuantity(itemId, SellInvoiceID, Idets_B);
                if (amount > _fqnt)
                {
                    return "لا يوجد كميات من الصنف ( " + global::ClientHttpServer.Global.Functions.GetVal("ItemString", "items", "itemid", itemId) + " ) " + (_fqnt - amount).ToString();
                }
            }


            //costsdetail
            List<CostsDet> cdets = null;
            // Cost links are loaded only for an existing sell invoice; with SellInvoiceID 0 cdets
            // stays null and each line's free amount is just Quantity − Used.
            if (SellInvoiceID != 0)
            {
                cdets = CostsDet.retreiveCostsDetList(SellInvoiceID, cmd1);
            }

            // value2 is the amount still to be placed; it drops by each line's free quantity until
            // it reaches 0 or below.
            double value2 = amount;


            foreach (InvoicesDet invoicedet in Idets_B)
            {
                double oldvalue = value2;
                // A line with nothing left gives 0 or less here and adds no slice below.
                double free = invoicedet.Quantity - invoicedet.Used;
                //subtract from costs
                if (cdets != null)
                {
                    List<CostsDet> summab = cdets.FindAll(it => it.relatedInvoiceId == invoicedet.theInvoiceId
                        && it.relatedDetId == invoicedet.DetId && it.theItemId == itemId);
                    if (summab != null)
                    {
                        // Adds back the quantities that the sell invoice's cost links assign to
                        // this same buy line and item, rounded to one decimal; with no matching
                        // links the sum is 0 and only the rounding applies.
                        free = Math.Round((invoicedet.Quantity - invoicedet.Used) + summab.Sum(it => it.Quantity), 1);
                    }
                }

                // A negative free value makes value2 grow, so later lines have to cover that
                // extra.
                value2 = value2 - free;

                // The slice is the smaller of the line's free quantity and what was still needed.
                // Example for amount 5: a line with 3 free at price 10 adds (3, 10) and leaves 2;
                // the next with 3 free at 12 adds (2, 12) and leaves −1, which ends the loop.
                if (free > 0)
                {
                    if (oldvalue > free)
                        ss.Add(new Tuple<double, double>(free, invoicedet.Price));
                    else
                        ss.Add(new Tuple<double, double>(oldvalue, invoicedet.Price));
                }
                if (value2 <= 0)
                    break;
            }

            // Reaching the end returns "" even when the lines ran out before value2 reached 0.
            return "";
        }

        static double GetFreeQuantity(string itemId, long invoiceSellId, List<InvoicesDet> invoicedetList)
        {
            List<CostsDet> cdets = null;
            cdets = CostsDet.retreiveCostsDetList(invoiceSellId, cmd1);

            double ss1 = 0, ss2 = 0;
            if (cdets != null)
            {
                foreach (CostsDet cs in cdets)
                {
                    if (cs != null && cs.theItemId == itemId) ss1 = ss1 + cs.Quantity;
                }
            }

            foreach (InvoicesDet invoicedet in invoicedetList)
            {
                double f = invoicedet.Quantity - invoicedet.Used;
                ss2 = ss2 + f;
            }
            ss2 = ss2 + ss1;
            return ss2;
        }

        /// <summary>
        /// Serialises the lines of the invoices listed in Ids into one string: fields separated by
        /// SEPD2, rows ended by SEPR2, doubles written with four decimals in the current culture.
        /// Ids is placed into IN (...) as written, and blank Ids returns "" without a query.
        /// UnitId, Note1 and Note2 are not part of the output.
        /// </summary>
        public static string ExportInvoicesDet(string Ids)
        {
            string res = "";

            if (string.IsNullOrWhiteSpace(Ids))
                return "";

            cmd1.CommandText = "Select theInvoiceId, DetId, Quantity, Status, Col1, Col2, Col3, Col4, Col5, Col6,SPCol7,SPCol8,SPCol9,size,color,tsize,tqnts,InvCost, Price, StoreId, theItemId,Used " + Environment.NewLine +
                               " FROM invoicesdet AS idet" + Environment.NewLine +
                               " Where idet.theinvoiceid IN (" + Ids + ")" + Environment.NewLine +
                               " ORDER BY idet.theinvoiceid DESC;";
            MySql.Data.MySqlClient.MySqlDataReader Reader = cmd1.ExecuteReader();

            while (Reader.Read())
            {
                res += Reader.GetValue<string>(0) + SEPD2.ToString();
                res += Reader.GetValue<string>(1) + SEPD2.ToString();
                res += Reader.GetDouble(2).ToString("0.0000") + SEPD2.ToString();
                res += Reader.GetValue<string>(3) + SEPD2.ToString();
                res += Reader.GetDouble(4).ToString("0.0000") + SEPD2.ToString();
                res += Reader.GetDouble(5).ToString("0.0000") + SEPD2.ToString();
                res += Reader.GetDouble(6).ToString("0.0000") + SEPD2.ToString();
                res += Reader.GetDouble(7).ToString("0.0000") + SEPD2.ToString();
                res += (Reader.IsDBNull(8) ? "" : Reader.GetValue<string>(8)) + SEPD2.ToString();
                res += (Reader.IsDBNull(9) ? "" : Reader.GetValue<string>(9)) + SEPD2.ToString();
                res += (Reader.IsDBNull(10) ? "" : Reader.GetValue<string>(10)) + SEPD2.ToString();
                // SPCol8, SPCol9, tSize and tQnts have their commas replaced by SEP, while the
                // other text fields are written as read.
                res += (Reader.IsDBNull(11) ? "" : Reader.GetValue<string>(11).Replace(",", SEP.ToString())) + SEPD2.ToString();
                res += (Reader.IsDBNull(12) ? "" : Reader.GetValue<string>(12).Replace(",", SEP.ToString())) + SEPD2.ToString();

                res += Reader.GetValue<string>(13) + SEPD2.ToString();
                res += Reader.GetValue<string>(14) + SEPD2.ToString();
                res += (Reader.IsDBNull(15) ? "" : Reader.GetValue<string>(15).Replace(",", SEP.ToString())) + SEPD2.ToString();
                res += (Reader.IsDBNull(16) ? "" : Reader.GetValue<string>(16).Replace(",", SEP.ToString())) + SEPD2.ToString();

                res += Reader.GetValue<string>(17) + SEPD2.ToString();
                res += Reader.GetDouble(18).ToString("0.0000") + SEPD2.ToString();
                res += Reader.GetValue<string>(19) + SEPD2.ToString();
                res += Reader.GetValue<string>(20) + SEPD2.ToString();
                res += Reader.GetValue<string>(21) + SEPR2.ToString();
            }

            // Drops the last character, the row separator written after the final row.
            if (!string.IsNullOrWhiteSpace(res))
                res = res.Substring(0, res.Length - 1);


            Reader.Close();

            return res;
        }

        /// <summary>
        /// Returns the column names of tables named invoicesdet listed in INFORMATION_SCHEMA; the
        /// query filters by table name only, not by schema.
        /// </summary>
        public static List<string> listColName()
        {
            List<string> res = new List<string>();
            cmd1.CommandText = " SELECT COLUMN_NAME " +
                                " FROM INFORMATION_SCHEMA.COLUMNS " +
                                " WHERE TABLE_NAME = 'invoicesdet';";
            MySql.Data.MySqlClient.MySqlDataReader Reader = cmd1.ExecuteReader();
            while (Reader.Read())
            {
                res.Add(Reader.GetValue<string>(0));
            }
            Reader.Close();
            return res;
        }

        /// <summary>
        /// Maps each invoice id in invIds to a store id taken from its lines. An invoice whose
        /// lines use several stores yields several DISTINCT rows, and the last one read wins
        /// because the indexer overwrites.
        /// </summary>
        public static Dictionary<long, int> listInvStore(string invIds)
        {
            Dictionary<long, int> res = new Dictionary<long, int>();
            cmd1.CommandText = " SELECT DISTINCT theinvoiceid,storeid " +
                                " FROM invoicesdet " +
                                " WHERE theinvoiceid IN (" + invIds + ");";
            MySql.Data.MySqlClient.MySqlDataReader Reader = cmd1.ExecuteReader();
            while (Reader.Read())
            {
                res[Reader.GetInt64(0)] = Reader.GetInt32(1);
            }
            Reader.Close();
            return res;
        }

        /// <summary>
        /// Fills a matrix of remaining quantities for items of type a_Shoes_SC: one row per
        /// "name|colour" key of DicItemColor and one column per size index of DicSize. It also
        /// records each item name's id in DicNameId and each id's cost in DicIdCost, keeping the
        /// first value seen. ITNames and ITColors must be quoted SQL lists and ITSizes a comma list
        /// of sizes.
        /// </summary>
        public static double[,] ReadDBData(
            Dictionary<string, int> DicItemColor,
            Dictionary<double, int> DicSize,
            Dictionary<string, string> DicNameId,
            Dictionary<string, double> DicIdCost,
            string ITNames, string ITColors, string ITSizes)
        {
            // Every cell starts at −1, so a combination with no result row stays −1, while one
            // with a row but no matching lines gets 0 from the SUM over IFNULL.
            double[,] DicMat = new double[DicItemColor.Count, DicSize.Count];

            for (int i = 0; i < DicMat.GetLength(0); i++)
            {
                for (int j = 0; j < DicMat.GetLength(1); j++)
                {
                    DicMat[i, j] = -1;
                }
            }

            // The temporary table turns ITSizes into rows: "38,40" becomes VALUES (38),(40).
            // Items, colours and sizes are cross-joined, and a line joins when its Size equals s
            // or is NULL and its colour after '█' equals the colour or Color is NULL.
            cmd1.CommandText = "DROP TEMPORARY TABLE IF EXISTS sizes; " + Environment.NewLine +
                               "CREATE TEMPORARY TABLE sizes " + Environment.NewLine +
                               "(s VARCHAR(10) NOT NULL); " + Environment.NewLine +
                               "INSERT INTO sizes VALUES (" + ITSizes.Replace(",", "),(") + "); " + Environment.NewLine +
                               "SELECT i.itemstring,nt.notestypesstring AS 'اللون',s AS 'النمرة', SUM(IFNULL(invd.quantity, 0)) AS 'العدد المتبقي',i.itemid,i.itemcost " + Environment.NewLine +
                               "FROM items AS i JOIN notestypes AS nt " + Environment.NewLine +
                               "JOIN sizes " + Environment.NewLine +
                               "LEFT JOIN invoicesdet AS invd " + Environment.NewLine +
                               "ON I.itemid = invd.theitemid " + Environment.NewLine +
                               "AND IFNULL(invd.Size, s) = s " + Environment.NewLine +
                               "AND IF(invd.Color IS NULL, TRUE, TRIM(SUBSTR(invd.Color, LOCATE('█', invd.Color) + 1)) = nt.notestypesstring) " + Environment.NewLine +
                               "WHERE i.itemtype = 'a_Shoes_SC' AND i.itemstring IN (" + ITNames + ") " + Environment.NewLine +
                               "AND nt.notestypesstring IN (" + ITColors + ") " + Environment.NewLine +
                               "GROUP BY I.itemid,s,nt.notestypesstring " + Environment.NewLine +
                               "ORDER BY I.itemid,nt.notestypesstring,s ";

            MySql.Data.MySqlClient.MySqlDataReader Reader = cmd1.ExecuteReader();
            while (Reader.Read())
            {
                string T = Reader.GetValue<string>(0).Trim(); //item name
                string C = Reader.GetValue<string>(1).Trim(); //item color
                double TH = Reader.GetDouble(2); //item size
                double D = Reader.GetDouble(3); //item quantity
                string N = Reader.GetValue<string>(4).Trim(); //item id
                double IC = Reader.GetDouble(5); //item cost

                // Rows whose name and colour pair is not a key of DicItemColor are skipped, and
                // DicSize must hold every returned size as a double or the lookup throws. Example:
                // DicItemColor["Boot|Black"] = 2, DicSize[41] = 1 and a row (Boot, Black, 41, 3)
                // set DicMat[2, 1] to 3.
                if (DicItemColor.ContainsKey(T + "|" + C))
                {
                    if(!DicNameId.ContainsKey(T))
                    {
                        DicNameId.Add(T, N);
                    }
                    if (!DicIdCost.ContainsKey(N))
                    {
                        DicIdCost.Add(N, IC);
                    }
                    DicMat[DicItemColor[T + "|" + C], DicSize[TH]] = D;
                }
            }

            Reader.Close();
            return DicMat;
        }

        /// <summary>
        /// Returns, per MoneyId in ids, a comma-joined string of JSON-style objects for the invoice
        /// lines linked to that money record through its moneydet row with detid 1. ids is placed
        /// into IN (...) as written, and blank ids returns an empty dictionary. cmd defaults to the
        /// shared MySQLClass.cmd1, and an exception returns what was collected so far.
        /// </summary>
        public static Dictionary<string, string> GetInvoicesDetList(string ids, MySql.Data.MySqlClient.MySqlCommand cmd = null)
        {
            if (cmd == null) cmd = Database.MySQLClass.cmd1;

            Dictionary<string, string> res = new Dictionary<string, string>();
            if (string.IsNullOrWhiteSpace(ids))
                return res;
            string UEquvalent = "'N','','0','0'";
            // With the "Items-Unit-Equivalent" option set to "Y", the four unit columns come from
            // the line: Eqv "Y", unit is the text after the last '█' in spcol7, unitquantity is
            // spcol9 and unitprice is that unit number times price; otherwise they are the
            // constants 'N', '', '0', '0'.
            if (SystemOptions.GetVal("Items-Unit-Equivalent") == "Y")
            {
                UEquvalent = "'Y',SUBSTRING_INDEX(spcol7,'█',-1),spcol9,SUBSTRING_INDEX(spcol7,'█',-1) * price";
            }

            cmd.CommandText = "SELECT MoneyId,theItemId,quantity,price,storeid," + UEquvalent + " ,it.itemcost,invoicesdet.detid  FROM invoicesdet join moneydet on moneydet.theinvoiceid = invoicesdet.theinvoiceid JOIN items  AS it ON it.itemid = invoicesdet.theitemid AND moneyid IN (" + ids + ") AND moneydet.detid = 1 ORDER BY moneyid;";
            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            string temp = "";
            try
            {
                Reader = cmd.ExecuteReader();
                while (Reader.Read())
                {
                    // Positions 0–9 follow the SELECT list; the trailing detid column is not used
                    // in the object. quantity and price are written as quoted strings, while
                    // MoneyId, storeid, unitprice and itemcost are unquoted.
                    temp = "{\"MoneyId\":" + Reader.GetValue<string>(0) +
                            ",\"theItemId\":\"" + Reader.GetValue<string>(1) +
                            "\",\"quantity\":\"" + Reader.GetValue<string>(2) +
                            "\",\"price\":\"" + Reader.GetValue<string>(3) +
                            "\",\"storeid\":" + Reader.GetValue<string>(4) +
                            ",\"Eqv\":\"" + Reader.GetValue<string>(5) +
                            "\",\"unit\":\"" + Reader.GetValue<string>(6) +
                            "\",\"unitquantity\":\"" + Reader.GetValue<string>(7) +
                            "\",\"unitprice\":" + Reader.GetValue<string>(8) +
                            ",\"itemcost\":" + Reader.GetValue<string>(9) + "}";

                    // A further line for the same MoneyId is appended after a comma, e.g.
                    // "{...},{...}", with no surrounding brackets.
                    if (res.ContainsKey(Reader.GetValue<string>(Reader.GetOrdinal("MoneyId"))))
                        res[Reader.GetValue<string>(Reader.GetOrdinal("MoneyId"))] += "," + temp;
                    else
                        res.Add(Reader.GetValue<string>(Reader.GetOrdinal("MoneyId")), temp);
                }
            }
            catch (Exception) { }
            finally { if (Reader != null) Reader.Close(); }

            return res;
        }

        /// <summary>
        /// Returns the item's lines joined to their invoices: with type "Sell" those with negative
        /// quantity, with any other type those with positive quantity, optionally limited to
        /// storeId, in invoice and DetId order. Errors return the lines read so far.
        /// </summary>
        public static List<InvoicesDet> RetieveInvoiceItemId(string type, string itemId, string storeId, myConnection cmd1)
        {
            List<InvoicesDet> res = new List<InvoicesDet>();
            cmd1.CommandText = " SELECT * " + Environment.NewLine +
                               " FROM invoicesdet " + Environment.NewLine +
                               " JOIN invoices ON invoiceid = theinvoiceid " + Environment.NewLine +
                               " WHERE theItemId = ?theItemId " + Environment.NewLine +
                               " AND " + (type == "Sell" ? " Quantity < 0 " : " Quantity > 0 ") + " " + Environment.NewLine +
                               (!string.IsNullOrWhiteSpace(storeId) ? " AND StoreId = ?StoreId " : "") + Environment.NewLine +
                               " ORDER BY theInvoiceId, DetId ;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?theItemId", itemId);
            cmd1.Parameters.AddWithValue("?StoreId", storeId);
            try
            {
                MySql.Data.MySqlClient.MySqlDataReader Reader = cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    InvoicesDet myInvoicesDet = new InvoicesDet();
                    myInvoicesDet.DetId = Reader.GetInt32(Reader.GetOrdinal("DetId"));
                    myInvoicesDet.theInvoiceId = Reader.GetInt64(Reader.GetOrdinal("theInvoiceId"));
                    myInvoicesDet.theItemId = Reader["theItemId"] as string;
                    myInvoicesDet.Quantity = Reader.GetDouble(Reader.GetOrdinal("Quantity"));

                    myInvoicesDet.Status = Reader.GetValue<string>(Reader.GetOrdinal("Status"));
                    myInvoicesDet.Col1 = Reader.GetDouble(Reader.GetOrdinal("Col1"));
                    myInvoicesDet.Col2 = Reader.GetDouble(Reader.GetOrdinal("Col2"));
                    myInvoicesDet.Col3 = Reader.GetDouble(Reader.GetOrdinal("Col3"));
                    myInvoicesDet.Col4 = Reader.GetDouble(Reader.GetOrdinal("Col4"));
                    myInvoicesDet.Col5 = Reader["Col5"] as string;
                    myInvoicesDet.Col6 = Reader["Col6"] as string;
                    myInvoicesDet.SPCol7 = Reader["SPCol7"] as string;
                    myInvoicesDet.SPCol8 = Reader["SPCol8"] as string;
                    myInvoicesDet.SPCol9 = Reader["SPCol9"] as string;

                    myInvoicesDet.Size = Reader["Size"] as string;
                    myInvoicesDet.Color = Reader["Color"] as string;
                    myInvoicesDet.tSize = Reader["tSize"] as string;
                    myInvoicesDet.tQnts = Reader["tQnts"] as string;


                    myInvoicesDet.UnitId = Reader.IsDBNull(Reader.GetOrdinal("UnitId")) ? 0 : Reader.GetInt64(Reader.GetOrdinal("UnitId"));
                    myInvoicesDet.Note1 = (Reader.IsDBNull(Reader.GetOrdinal("Note1")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note1")));
                    myInvoicesDet.Note2 = (Reader.IsDBNull(Reader.GetOrdinal("Note2")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note2")));
                    myInvoicesDet.InvCost = Reader["InvCost"] as string;
                    myInvoicesDet.Price = Reader.GetDouble(Reader.GetOrdinal("Price"));
                    myInvoicesDet.StoreId = Reader.GetInt32(Reader.GetOrdinal("StoreId"));
                    myInvoicesDet.Used = Reader.GetDouble(Reader.GetOrdinal("Used"));
                    res.Add(myInvoicesDet);
                }
                Reader.Close();
            }
            catch { }
            return res;
        }

        /// <summary>
        /// Asynchronously returns the item's lines with remaining stock (Quantity − Used above 0)
        /// on invoices that InvoiceClosed marks as closed with the type named by OpType.Buy, whose
        /// enum name is interpolated into the SQL as text. Lines come by closing date, earliest
        /// first, then by invoice and DetId. A blank storeId drops the store filter; errors return
        /// the lines read so far, and finally closes the reader.
        /// </summary>
        public static async Task<List<InvoicesDet>> BuyInvoiceClosedByItemId(string itemId, string storeId, myConnection cmd1)
        {
            List<InvoicesDet> res = new List<InvoicesDet>();
            cmd1.CommandText = " SELECT idet.* " + Environment.NewLine +
                               " FROM invoicesdet AS idet " + Environment.NewLine +
                               " JOIN InvoiceClosed AS invc ON idet.theInvoiceId = invc.theinvoiceid " + Environment.NewLine +
                               $" WHERE invc.IsClosed AND invc.InvoiceType = '{OpType.Buy}'" +
                               " AND idet.theItemId = ?theItemId AND idet.Quantity > 0 AND (idet.Quantity - idet.Used) > 0 " + Environment.NewLine +
                               (!string.IsNullOrWhiteSpace(storeId) ? " AND idet.StoreId = ?StoreId " : "") + Environment.NewLine +
                               " ORDER BY invc.DateOfClosed ASC,idet.theInvoiceId, idet.DetId;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?theItemId", itemId);
            cmd1.Parameters.AddWithValue("?StoreId", storeId);
            System.Data.Common.DbDataReader Reader = null;
            try
            {
                Reader = await cmd1.ExecuteReaderAsync();
                while (await Reader.ReadAsync())
                {
                    InvoicesDet myInvoicesDet = new InvoicesDet();
                    myInvoicesDet.DetId = Reader.GetInt32(Reader.GetOrdinal("DetId"));
                    myInvoicesDet.theInvoiceId = Reader.GetInt64(Reader.GetOrdinal("theInvoiceId"));
                    myInvoicesDet.theItemId = Reader["theItemId"] as string;
                    myInvoicesDet.Quantity = Reader.GetDouble(Reader.GetOrdinal("Quantity"));

                    myInvoicesDet.Status = Reader.GetValue<string>(Reader.GetOrdinal("Status"));
                    myInvoicesDet.Col1 = Reader.GetDouble(Reader.GetOrdinal("Col1"));
                    myInvoicesDet.Col2 = Reader.GetDouble(Reader.GetOrdinal("Col2"));
                    myInvoicesDet.Col3 = Reader.GetDouble(Reader.GetOrdinal("Col3"));
                    myInvoicesDet.Col4 = Reader.GetDouble(Reader.GetOrdinal("Col4"));
                    myInvoicesDet.Col5 = Reader["Col5"] as string;
                    myInvoicesDet.Col6 = Reader["Col6"] as string;
                    myInvoicesDet.SPCol7 = Reader["SPCol7"] as string;
                    myInvoicesDet.SPCol8 = Reader["SPCol8"] as string;
                    myInvoicesDet.SPCol9 = Reader["SPCol9"] as string;

                    myInvoicesDet.Size = Reader["Size"] as string;
                    myInvoicesDet.Color = Reader["Color"] as string;
                    myInvoicesDet.tSize = Reader["tSize"] as string;
                    myInvoicesDet.tQnts = Reader["tQnts"] as string;


                    myInvoicesDet.UnitId = Reader.IsDBNull(Reader.GetOrdinal("UnitId")) ? 0 : Reader.GetInt64(Reader.GetOrdinal("UnitId"));
                    myInvoicesDet.Note1 = (Reader.IsDBNull(Reader.GetOrdinal("Note1")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note1")));
                    myInvoicesDet.Note2 = (Reader.IsDBNull(Reader.GetOrdinal("Note2")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("Note2")));
                    myInvoicesDet.InvCost = Reader["InvCost"] as string;
                    myInvoicesDet.Price = Reader.GetDouble(Reader.GetOrdinal("Price"));
                    myInvoicesDet.StoreId = Reader.GetInt32(Reader.GetOrdinal("StoreId"));
                    myInvoicesDet.Used = Reader.GetDouble(Reader.GetOrdinal("Used"));
                    res.Add(myInvoicesDet);
                }
            }
            catch { }
            finally { if (Reader != null) Reader.Close(); }
            return res;
        }
    }
}
