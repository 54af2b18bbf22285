/*
 * Stores and queries cost-link rows, each of which ties a quantity, cost and price on one invoice
 * line (InvId, DetId) to a linked invoice line (LInvId, LDetId) for a given item and serial
 * string. Instances are written with Insert, Update and DeleteAsync through a caller-supplied
 * MySqlCommand, while the static methods build SQL reports over the CostLinking table joined with
 * items, invoices, invoicesdet, accounts and InvoiceClosed. Profit in every report is Quantity *
 * (Price - Cost), and remaining stock is Quantity - Used. Most static methods fall back to the
 * shared MySQLClass.cmd1 and clear its parameters before binding their own. Errors are swallowed,
 * so callers get an empty table, 0, null or an empty list instead of an exception.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Itqan2024.Global24;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

namespace SelveLor.Classes
{
    [Serializable]
    public class CostLinking
    {
        /// <summary>
        /// DDL for the backing table; the column order here is the ordinal order FillFromReader
        /// relies on for SELECT * and cl.* results, so new columns must go at the end or every
        /// reader index shifts.
        /// </summary>
        public static string StrQuery = @"CREATE TABLE IF NOT EXISTS CostLinking(Id BIGINT AUTO_INCREMENT,InvId BIGINT DEFAULT 0,DetId INT DEFAULT 0,InvType VARCHAR(10),Quantity DECIMAL(30,6),Cost DOUBLE,Price DOUBLE,Used DECIMAL(30,6),theItemId VARCHAR(100),SerialString VARCHAR(300),Size VARCHAR(300),Color VARCHAR(300),LInvId BIGINT DEFAULT 0,LDetId INT DEFAULT 0,RefId BIGINT DEFAULT 0,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        /// <summary>
        /// Auto-increment key, filled by Insert from LAST_INSERT_ID() and used by Update and
        /// DeleteAsync to find the row.
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// Invoice that owns this row; the closed-invoice queries join it to
        /// InvoiceClosed.theInvoiceId, and for Sell rows it is the sale invoice id.
        /// </summary>
        public long InvId { get; set; }
        public int DetId { get; set; }
        /// <summary>
        /// Operation name matched as text in SQL, such as 'Sell', 'Buy' or 'ReturnSell'; the
        /// interpolated queries write OpType values through their ToString names, so these strings
        /// must match the enum member names.
        /// </summary>
        public string InvType { get; set; }
        public double Quantity { get; set; }
        public double Cost { get; set; }
        public double Price { get; set; }
        /// <summary>
        /// Amount of Quantity already taken; Quantity - Used is the remainder that the Buy queries
        /// report and filter on (non-zero).
        /// </summary>
        public double Used { get; set; }
        public string theItemId { get; set; }
        public string SerialString { get; set; }
        public string Size { get; set; }
        public string Color { get; set; }
        /// <summary>
        /// Linked invoice and line: RetrieveCostLinkingProfit matches them to
        /// invoicesdet.theinvoiceid and DetId, and return rows match them to the InvId and DetId of
        /// the original Sell row.
        /// </summary>
        public long LInvId { get; set; }
        public int LDetId { get; set; }
        /// <summary>
        /// On return rows, holds the Id of the Sell cost-link row being returned; the return
        /// reports require rscl.RefId = scl.Id.
        /// </summary>
        public long RefId { get; set; }

        /// <summary>
        /// Starts every number at zero and every string at empty, so an unset instance binds no
        /// nulls in Insert or Update.
        /// </summary>
        public CostLinking()
        {
            Id = 0;
            InvId = LInvId = RefId = 0;
            DetId = LDetId = 0;
            Quantity = Price = Cost = 0;
            Used = 0;
            theItemId = InvType = "";
            SerialString = Color = Size = "";
        }
        /// <summary>
        /// Inserts the current values as a new row and copies the generated key into Id; returns
        /// false on any exception and leaves Id unchanged.
        /// </summary>
        public async Task <bool> Insert(MySqlCommand cmd)
        {
            try
            {
                // The trailing SELECT LAST_INSERT_ID() runs in the same command and connection, so
                // ExecuteScalarAsync returns the key just generated by this INSERT.
                cmd.CommandText = @"INSERT INTO CostLinking
                    (InvId, DetId, InvType, Quantity, Cost, Price, Used, theItemId, SerialString ,Color ,Size, LInvId, LDetId, RefId)
                    VALUES 
                    (@InvId, @DetId, @InvType, @Quantity, @Cost, @Price, @Used, @theItemId, @SerialString, @Color, @Size,@LInvId, @LDetId, @RefId);
                    SELECT LAST_INSERT_ID();";

                // The command may be shared and may still carry parameters from an earlier call,
                // so they are cleared before binding.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@InvId", InvId);
                cmd.Parameters.AddWithValue("@DetId", DetId);
                cmd.Parameters.AddWithValue("@InvType", InvType);
                cmd.Parameters.AddWithValue("@Quantity", Quantity);
                cmd.Parameters.AddWithValue("@Cost", Cost);
                cmd.Parameters.AddWithValue("@Price", Price);
                cmd.Parameters.AddWithValue("@Used", Used);
                cmd.Parameters.AddWithValue("@theItemId", theItemId);
                cmd.Parameters.AddWithValue("@SerialString", SerialString);
                cmd.Parameters.AddWithValue("@Color", Color);
                cmd.Parameters.AddWithValue("@Size", Size);
                cmd.Parameters.AddWithValue("@LInvId", LInvId);
                cmd.Parameters.AddWithValue("@LDetId", LDetId);
                cmd.Parameters.AddWithValue("@RefId", RefId);

                Id = Convert.ToInt64(await cmd.ExecuteScalarAsync());
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Overwrites every column of the row whose key equals Id. A missing row raises no error,
        /// so it still returns true; false comes only from an exception.
        /// </summary>
        public async Task<bool> Update(MySqlCommand cmd)
        {
            try
            {
                cmd.CommandText = @"UPDATE CostLinking 
                        SET InvId=@InvId, DetId=@DetId, InvType=@InvType, Quantity=@Quantity,
                          Cost=@Cost, Price=@Price, Used=@Used, theItemId=@theItemId,
                          SerialString=@SerialString, Color=@Color, Size=@Size,
                          LInvId=@LInvId, LDetId=@LDetId,RefId=@RefId
                        WHERE Id=@Id";

                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@InvId", InvId);
                cmd.Parameters.AddWithValue("@DetId", DetId);
                cmd.Parameters.AddWithValue("@InvType", InvType);
                cmd.Parameters.AddWithValue("@Quantity", Quantity);
                cmd.Parameters.AddWithValue("@Cost", Cost);
                cmd.Parameters.AddWithValue("@Price", Price);
                cmd.Parameters.AddWithValue("@Used", Used);
                cmd.Parameters.AddWithValue("@theItemId", theItemId);
                cmd.Parameters.AddWithValue("@SerialString", SerialString);
                cmd.Parameters.AddWithValue("@Color", Color);
                cmd.Parameters.AddWithValue("@Size", Size);
                cmd.Parameters.AddWithValue("@LInvId", LInvId);
                cmd.Parameters.AddWithValue("@LDetId", LDetId);
                cmd.Parameters.AddWithValue("@RefId", RefId);
                cmd.Parameters.AddWithValue("@Id", Id);

                await cmd.ExecuteNonQueryAsync();
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Synchronous delete by a key passed as text. Only MySqlException is caught and turned
        /// into false; any other exception reaches the caller.
        /// </summary>
        public static bool Delete(MySqlCommand cmd, string Id)
        {
            try
            {
                cmd.CommandText = @"DELETE FROM CostLinking WHERE Id=@Id";

                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }
        /// <summary>
        /// Profit report for one sale invoice: one row per Sell cost link with positive Quantity,
        /// showing the item, the linked source invoice (cl.LInvId) and that invoice's account.
        /// Example: Quantity 3, Price 10, Cost 7 gives a unit profit of 3 and a line profit of 9.
        /// </summary>
        public static DataTable RetrieveSellProfit(string SellInvId, MySqlCommand cmd1 = null)
        {
            // With no command given, the shared MySQLClass.cmd1 is used, so its CommandText and
            // parameters are replaced.
            cmd1 = cmd1 == null ? MySQLClass.cmd1 : cmd1;

            cmd1.CommandText = @"
                SELECT cl.LInvId AS 'InvId',it.itemstring AS 'الصنف',ac.accountstring AS 'اسم الحساب',InvBRS.InvoiceType AS 'المصدر',
                    FORMAT(cl.Quantity,1) AS 'الكمية', 
                    cl.Price AS 'السعر', cl.Cost AS 'التكلفة',cl.Price - cl.Cost AS 'الربح بالوحدة',
                    cl.Quantity * (cl.Price - cl.Cost) AS 'الربح'

                FROM CostLinking AS cl JOIN items AS it ON it.ItemId = cl.theItemId

                JOIN invoices AS InvBRS ON InvBRS.InvoiceId = cl.LInvId
                JOIN accounts AS ac ON ac.accountid = InvBRS.theAccountId

                WHERE cl.Quantity > 0 
                AND InvType = 'Sell'
                AND cl.InvId = @SellInvId
            ";

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@SellInvId", SellInvId);

            DataTable table = new DataTable();

            try
            {
                MySqlDataAdapter adap = new MySqlDataAdapter(cmd1);
                adap.Fill(table);

                // Each source-type cell is replaced by what Functions.getLangStr returns for it;
                // the key here must match the alias in the SELECT, or the lookup fails and the
                // catch leaves the table as already filled.
                foreach (DataRow row in table.Rows)
                    row["المصدر"] = Functions.getLangStr(row["المصدر"].ToString(), "");
            }
            catch { }

            return table;
        }
        /// <summary>
        /// Starts from the detail lines of invoice InvId and lists the cost-link rows of type
        /// opType that point back to those lines, matched on line, invoice and item, along with the
        /// consuming invoice (cl.InvId) and its account.
        /// </summary>
        public static DataTable RetrieveCostLinkingProfit(string InvId, OpType opType, MySqlCommand cmd1 = null)
        {
            cmd1 = cmd1 == null ? MySQLClass.cmd1 : cmd1;
            // opType is written into the SQL text and not bound. For ReturnSell only the column
            // labels change to loss labels; the arithmetic stays Price - Cost either way.
            cmd1.CommandText = $@"
                SELECT cl.InvId AS 'InvId',it.itemstring AS 'الصنف',ac.accountstring AS 'الزبون',FORMAT(cl.Quantity,1) AS 'الكمية', 
                    cl.Price AS 'السعر', cl.Cost AS 'التكلفة'
                    ,{(opType == OpType.ReturnSell ? "(cl.Price - cl.Cost) AS 'الخسارة بالوحدة'" : "cl.Price - cl.Cost AS 'الربح بالوحدة'")}
                    ,{(opType == OpType.ReturnSell ? "(cl.Quantity * (cl.Price - cl.Cost)) AS 'الخسارة'" : "cl.Quantity * (cl.Price - cl.Cost) AS 'الربح'")}

                FROM (SELECT * FROM invoicesdet AS idet WHERE idet.`theinvoiceid` = @InvId) AS idet
                JOIN items AS it ON it.ItemId = idet.theItemId  

                JOIN CostLinking AS cl ON idet.DetId = cl.LDetId 
                AND cl.LInvId = idet.theinvoiceid 
                AND cl.theItemId = idet.theItemId

                JOIN invoices AS iSell ON isell.InvoiceId = cl.InvId
                JOIN accounts AS ac ON ac.accountid = iSell.theAccountId
                
                WHERE cl.Quantity > 0 AND InvType = '{opType}'
            ";

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@InvId", InvId);

            DataTable table = new DataTable();

            try
            {
                MySqlDataAdapter adap = new MySqlDataAdapter(cmd1);
                adap.Fill(table);
            }
            catch { }

            return table;
        }
        /// <summary>
        /// Same joins and filters as RetrieveCostLinkingProfit, collapsed to one SUM of Quantity *
        /// (Price - Cost). It returns 0 when the query or the read throws or when no row is read.
        /// </summary>
        public static double RetrieveCostLinkingProfitSum(string InvId, OpType opType, MySqlCommand cmd1 = null)
        {
            cmd1 = cmd1 == null ? MySQLClass.cmd1 : cmd1;
            cmd1.CommandText = $@"
                SELECT {(opType == OpType.ReturnSell ? "Sum(cl.Quantity * (cl.Price - cl.Cost)) AS 'الخسارة'" : "Sum(cl.Quantity * (cl.Price - cl.Cost)) AS 'الربح'")}

                FROM (SELECT * FROM invoicesdet AS idet WHERE idet.`theinvoiceid` = @InvId) AS idet
                JOIN items AS it ON it.ItemId = idet.theItemId  

                JOIN CostLinking AS cl ON idet.DetId = cl.LDetId 
                AND cl.LInvId = idet.theinvoiceid 
                AND cl.theItemId = idet.theItemId

                JOIN invoices AS iSell ON isell.InvoiceId = cl.InvId
                JOIN accounts AS ac ON ac.accountid = iSell.theAccountId
                
                WHERE cl.Quantity > 0 AND InvType = '{opType}'
            ";

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@InvId", InvId);

            MySqlDataReader Reader = null;

            try
            {
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                    return Reader.GetValue<double>(0);
            }
            catch (Exception) { }
            finally { Reader?.Close(); }
            return 0;
        }
        /// <summary>
        /// Remaining stock of one purchase invoice, grouped by line, item and serial string, where
        /// remaining is SUM(Quantity - Used) and the total is that remainder times the group's
        /// cost. Example: Quantity 10, Used 4, cost 5 gives 6 and 30.
        /// </summary>
        public static DataTable RetrieveCostNotLinkingBuy(string BuyInvId, MySqlCommand cmd1 = null)
        {
            cmd1 = cmd1 == null ? MySQLClass.cmd1 : cmd1;
            // HAVING filters on the formatted quantity alias, so groups whose remainder is 0 drop
            // out of the table.
            cmd1.CommandText = @"
                SELECT it.itemstring AS 'الصنف',FORMAT(IFNULL(SUM(cl.Quantity - cl.used),0) ,1) AS 'الكمية', cl.cost AS 'التكلفة',(IFNULL(SUM(cl.Quantity - cl.used),0)) * cl.cost AS 'المجموع'

                FROM CostLinking AS cl JOIN items AS it ON it.ItemId = cl.theItemId  
                WHERE cl.InvType = 'Buy' AND cl.InvId = @BuyInvId

                GROUP BY cl.InvId,cl.DetId,cl.theItemId,cl.serialstring
                HAVING الكمية > 0
            ";

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@BuyInvId", BuyInvId);

            DataTable table = new DataTable();

            try
            {
                MySqlDataAdapter adap = new MySqlDataAdapter(cmd1);
                adap.Fill(table);
            }
            catch { }

            return table;
        }
        /// <summary>
        /// Total value of unconsumed stock on a purchase invoice, with the same grouping as
        /// RetrieveCostNotLinkingBuy but no HAVING; the per-group products are added up in C#.
        /// </summary>
        public static double RetrieveCostNotLinkingBuySum(string BuyInvId, MySqlCommand cmd1 = null)
        {
            cmd1 = cmd1 == null ? MySQLClass.cmd1 : cmd1;
            double res = 0;
            cmd1.CommandText = @"
                 SELECT (IFNULL(SUM(cl.Quantity - cl.used),0)) * cl.cost AS 'المجموع'

                FROM CostLinking AS cl JOIN items AS it ON it.ItemId = cl.theItemId  
                WHERE cl.InvType = 'Buy' AND cl.InvId = @BuyInvId

                GROUP BY cl.InvId,cl.DetId,cl.theItemId,cl.serialstring
            ";

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@BuyInvId", BuyInvId);
            MySqlDataReader Reader = null;
            try
            {
                 Reader = cmd1.ExecuteReader();
                // One row per group; zero-remainder groups add 0. Example: groups worth 6 * 5 and
                // 2 * 4 give 30 + 8 = 38.
                while (Reader.Read())
                    res += Reader.GetValue<double>(0);

            }
            catch (Exception) { }
            finally { Reader?.Close(); }

            return res;
        }
        /// <summary>
        /// Returns the first Sell cost-link row for a sale invoice, or null when none exists or the
        /// query fails. Without ORDER BY, the server decides which matching row comes back.
        /// </summary>
        public static async Task<CostLinking> RetrieveCostLinking(string SellInvId, MySqlCommand cmd1 = null)
        {
            cmd1 = cmd1 == null ? MySQLClass.cmd1 : cmd1;

            CostLinking costlink = null;

            DbDataReader Reader = null;

            // Filters on the sale invoice id, stored in InvId for rows of type Sell.
            cmd1.CommandText = "SELECT * FROM CostLinking WHERE InvId = @SellInvId AND InvType = 'Sell' LIMIT 1";
            cmd1.Parameters.Clear();

            cmd1.Parameters.AddWithValue("@SellInvId", SellInvId);

            try
            {
                Reader = await cmd1.ExecuteReaderAsync();
                if (await Reader.ReadAsync())
                    costlink = FillFromReader(Reader);
            }
            catch (Exception) { }
            finally { Reader?.Close(); }
            return costlink;
        }
        /// <summary>
        /// Deletes the row whose key equals this instance's Id. Only MySqlException becomes false;
        /// a missing row still returns true.
        /// </summary>
        public async Task<bool> DeleteAsync(MySqlCommand cmd)
        {
            try
            {
                cmd.CommandText = "DELETE FROM CostLinking WHERE Id=@Id;";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@Id", Id);
                await cmd.ExecuteNonQueryAsync();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }
        /// <summary>
        /// Sell cost-link rows for one item on closed sale invoices of one account, newest closing
        /// first, then by LInvId descending. cmd1 is not defaulted here, so a caller must pass a
        /// command; a null one throws before the try.
        /// </summary>
        public static async Task<List<CostLinking>> SellInvoiceClosedByItemIdSameAcc(string itemId, string AccId, string storeId, string SerialString = "", MySqlCommand cmd1 = null)
        {
            List<CostLinking> res = new List<CostLinking>();

            DbDataReader Reader = null;
            string filter = "";
            // Only fixed SQL text is added to the query; the serial value itself is always bound
            // as a parameter, even when the filter is absent.
            if (!string.IsNullOrWhiteSpace(SerialString))
                filter = " AND cl.SerialString = @SerialString ";

            cmd1.CommandText = @"
                SELECT cl.*
                FROM costlinking AS cl 
                JOIN InvoiceClosed AS invc ON cl.InvId = invc.theInvoiceId
                JOIN invoices AS i ON i.invoiceid = invc.theInvoiceId
                WHERE invc.`IsClosed` AND invc.`InvoiceType` = 'Sell'
                AND cl.theItemId = @itemId " + filter + @" AND i.theaccountid = @AccId
                ORDER BY invc.DateOfClosed DESC,cl.LInvId DESC;";

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@itemId", itemId);
            cmd1.Parameters.AddWithValue("@SerialString", SerialString);
            cmd1.Parameters.AddWithValue("@AccId", AccId);

            try
            {
                Reader = await cmd1.ExecuteReaderAsync();
                while (await Reader.ReadAsync())
                    res.Add(FillFromReader(Reader));
            }
            catch { }
            finally { if (Reader != null) Reader.Close(); }
            return res;
        }
        /// <summary>
        /// Cost-link rows for one item on closed Buy invoices of one account that still have an
        /// unconsumed remainder. Ordering by closing date then invoice id, both ascending, puts the
        /// earliest purchase first. Requires a non-null cmd1.
        /// </summary>
        public static async Task<List<CostLinking>> BuyInvoiceClosedByItemIdSameAcc(string itemId,string AccId, string storeId, string SerialString = "", MySqlCommand cmd1 = null)
        {
            List<CostLinking> res = new List<CostLinking>();

            DbDataReader Reader = null;
            string filter = "";
            if (!string.IsNullOrWhiteSpace(SerialString))
                filter = " AND cl.SerialString = @SerialString ";

            cmd1.CommandText = $@"
                SELECT cl.*
                FROM costlinking AS cl 
                JOIN InvoiceClosed AS invc ON cl.InvId = invc.theInvoiceId
                JOIN invoices AS i ON i.invoiceid = invc.theInvoiceId
                WHERE invc.`IsClosed` AND invc.`InvoiceType` = '{OpType.Buy}'
                    AND cl.theItemId = @itemId {filter} AND quantity - used != 0
                    AND i.theaccountid = @AccId
                ORDER BY invc.DateOfClosed ASC,invc.theInvoiceId ASC;";

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@itemId", itemId);
            cmd1.Parameters.AddWithValue("@SerialString", SerialString);
            cmd1.Parameters.AddWithValue("@AccId", AccId);

            try
            {
                Reader = await cmd1.ExecuteReaderAsync();
                while (await Reader.ReadAsync())
                    res.Add(FillFromReader(Reader));
            }
            catch { }
            finally { if (Reader != null) Reader.Close(); }
            return res;
        }
        /// <summary>
        /// Like BuyInvoiceClosedByItemIdSameAcc, but for any account and for closed invoices of
        /// type Buy or ReturnSell, so returned stock is listed alongside purchases. DISTINCT
        /// removes repeated rows produced by the InvoiceClosed join. Requires a non-null cmd1.
        /// </summary>
        public static async Task<List<CostLinking>> BuyInvoiceClosedByItemId(string itemId, string storeId, string SerialString = "", MySqlCommand cmd1 = null)
        {
            List<CostLinking> res = new List<CostLinking>();

            DbDataReader Reader = null;
            string filter = "";
            if (!string.IsNullOrWhiteSpace(SerialString))
                filter = " AND cl.SerialString = @SerialString ";

            cmd1.CommandText = $@"
                    SELECT DISTINCT cl.*
                    FROM costlinking AS cl 
                    JOIN InvoiceClosed AS invc ON cl.InvId = invc.theInvoiceId
                    WHERE invc.`IsClosed` 
                        AND (invc.`InvoiceType` = '{OpType.Buy}' OR invc.`InvoiceType` = '{OpType.ReturnSell}')
                        AND cl.theItemId = @itemId {filter} AND quantity - used != 0
                    ORDER BY invc.DateOfClosed ASC,invc.theInvoiceId ASC;";

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@itemId", itemId);
            cmd1.Parameters.AddWithValue("@SerialString", SerialString);

            try
            {
                Reader = await cmd1.ExecuteReaderAsync();
                while (await Reader.ReadAsync())
                    res.Add(FillFromReader(Reader));
            }
            catch { }
            finally { if (Reader != null) Reader.Close(); }
            return res;
        }
        /// <summary>
        /// Builds an instance from the current reader row by column position, following the CREATE
        /// TABLE order in StrQuery, where Size comes before Color; the query must therefore select
        /// cl.* or * from CostLinking only.
        /// </summary>
        static CostLinking FillFromReader(DbDataReader Reader)
        {
            int i = 0;
            return new CostLinking()
            {
                Id = Reader.GetInt64(i++),
                InvId = Reader.GetInt64(i++),
                DetId = Reader.GetInt32(i++),
                InvType = Reader.GetString(i++),
                Quantity = Reader.GetValue<double>(i++),
                Cost = Reader.GetDouble(i++),
                Price = Reader.GetDouble(i++),
                Used = Reader.GetValue<double>(i++),
                theItemId = Reader.GetString(i++),
                SerialString = Reader.GetString(i++),
                Size = Reader.GetString(i++),
                Color = Reader.GetString(i++),
                LInvId = Reader.GetInt64(i++),
                LDetId = Reader.GetInt32(i++),
                RefId = Reader.GetInt64(i++)
            };
        }
        /// <summary>
        /// For a return-sell invoice, pairs each return row (rscl) with the Sell row it returns
        /// (scl), matched on line and on RefId = scl.Id. It shows the return price next to the
        /// original sale price, and profit is rscl.Quantity * (rscl.Price - rscl.Cost).
        /// </summary>
        public static DataTable RetrieveSellForRSell(string RSInvId, MySqlCommand cmd1 = null)
        {
            cmd1 = cmd1 == null ? MySQLClass.cmd1 : cmd1;
            cmd1.CommandText = @"
               SELECT scl.InvId AS 'InvId',it.itemstring AS 'الصنف',ac.accountstring AS 'الزبون',FORMAT(rscl.Quantity,1) AS 'الكمية', 
                rscl.Price AS 'سعر المردود',scl.Price AS 'سعر البيع', rscl.Cost AS 'التكلفة',rscl.Price - rscl.Cost AS 'الربح للوحدة',
                    (rscl.Quantity) * (rscl.Price - rscl.Cost) AS 'الربح'

                FROM CostLinking AS rscl JOIN CostLinking AS scl ON rscl.LInvId = scl.InvId AND rscl.LDetId = scl.DetId
                JOIN items AS it ON it.ItemId = rscl.theItemId  
                JOIN invoices AS iSell ON isell.InvoiceId = scl.InvId
                JOIN accounts AS ac ON ac.accountid = iSell.theAccountId

                WHERE rscl.InvId = @RSInvId AND scl.InvType = 'Sell' 
                    AND rscl.RefId = scl.Id
            ";

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@RSInvId", RSInvId);

            DataTable table = new DataTable();

            try
            {
                MySqlDataAdapter adap = new MySqlDataAdapter(cmd1);
                adap.Fill(table);
            }
            catch { }

            return table;
        }
        /// <summary>
        /// Lists return rows whose original Sell row was linked to the given purchase invoice
        /// (scl.LInvId). Quantity and loss use the return row's remainder, Quantity - Used; the
        /// account comes from the sale invoice in rscl.LInvId.
        /// </summary>
        public static DataTable RetrieveRSellForBuy(string BuyInvId, MySqlCommand cmd1 = null)
        {
            cmd1 = cmd1 == null ? MySQLClass.cmd1 : cmd1;
            cmd1.CommandText = @"
              SELECT rscl.InvId AS 'InvId',it.itemstring AS 'الصنف',ac.accountstring AS 'الزبون',FORMAT(rscl.Quantity - rscl.used,1) AS 'الكمية', 
                 rscl.Price AS 'السعر', rscl.Cost AS 'التكلفة',(rscl.Price - rscl.Cost) AS 'الخسارة للوحدة',
                    (rscl.Quantity - rscl.used) * (rscl.Price - rscl.Cost) AS 'الخسارة'

                 FROM CostLinking AS rscl JOIN CostLinking AS scl ON rscl.LInvId = scl.InvId AND rscl.LDetId = scl.DetId

                 JOIN items AS it ON it.ItemId = rscl.theItemId  
                 JOIN invoices AS iSell ON isell.InvoiceId = rscl.LInvId
                 JOIN accounts AS ac ON ac.accountid = iSell.theAccountId

                 WHERE scl.LInvId = @BuyInvId AND rscl.RefId = scl.Id AND rscl.InvType = 'ReturnSell'
            ";

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@BuyInvId", BuyInvId);

            DataTable table = new DataTable();

            try
            {
                MySqlDataAdapter adap = new MySqlDataAdapter(cmd1);
                adap.Fill(table);
            }
            catch { }

            return table;
        }
        /// <summary>
        /// Single SUM over the same pairs as RetrieveSellForRSell. It returns 0 when the query or
        /// the read throws or when no row is read.
        /// </summary>
        public static double RetrieveSellForRSellSum(string RSInvId, MySqlCommand cmd1 = null)
        {
            cmd1 = cmd1 == null ? MySQLClass.cmd1 : cmd1;
            cmd1.CommandText = @"
               SELECT SUM((rscl.Quantity) * (rscl.Price - rscl.Cost)) AS 'الربح'

                FROM CostLinking AS rscl JOIN CostLinking AS scl ON rscl.LInvId = scl.InvId AND rscl.LDetId = scl.DetId
                JOIN items AS it ON it.ItemId = rscl.theItemId  
                JOIN invoices AS iSell ON isell.InvoiceId = scl.InvId
                JOIN accounts AS ac ON ac.accountid = iSell.theAccountId

                WHERE rscl.InvId = @RSInvId AND scl.InvType = 'Sell' 
                    AND rscl.RefId = scl.Id
            ";

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@RSInvId", RSInvId);
            MySqlDataReader Reader = null;
            try { 
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                    return Reader.GetValue<double>(0);

            }
            catch (Exception) { }
            finally { Reader?.Close(); }

            return 0;
        }
        /// <summary>
        /// Single SUM over the same rows as RetrieveSellProfit. It returns 0 when the query or the
        /// read throws or when no row is read.
        /// </summary>
        public static double RetrieveSellProfitSum(string SellInvId, MySqlCommand cmd1 = null)
        {
            cmd1 = cmd1 == null ? MySQLClass.cmd1 : cmd1;
            cmd1.CommandText = @"
                SELECT SUM(cl.Quantity * (cl.Price - cl.Cost)) AS 'الربح'

                FROM CostLinking AS cl JOIN items AS it ON it.ItemId = cl.theItemId

                JOIN invoices AS InvBRS ON InvBRS.InvoiceId = cl.LInvId
                JOIN accounts AS ac ON ac.accountid = InvBRS.theAccountId

                WHERE cl.Quantity > 0 
                AND InvType = 'Sell'
                AND cl.InvId = @SellInvId
            ";

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@SellInvId", SellInvId);

            MySqlDataReader Reader = null;

            try
            {
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                    return Reader.GetValue<double>(0);
            }
            catch (Exception) { }
            finally { Reader?.Close(); }
            return 0;
        }

    }
}
