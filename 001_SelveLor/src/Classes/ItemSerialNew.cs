/*
 * Stores serial numbers for items on invoice lines in the itemserialnew table and reports on them.
 * Each ItemSerialNew maps one row, and FillItemserialValues turns reader rows into objects.
 * Insert, Update and Delete write single rows back. The availability queries net a source row
 * against the rows whose RefId points at it, which gives the quantity still open per serial. Most
 * methods use the shared MySQLClass.cmd1 unless a command is passed in, while the two DataTable
 * reports always use it. Each call clears the parameters and replaces CommandText, so calls on one
 * command must run one after another.
 */
using SelveLor.Classes.Database;
using SelveLor.Itqan2024;
using SelveLor.Items.Serials;
using Global24 = SelveLor.Itqan2024.Global24;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Eventing.Reader;
using System.Net.Http;
using System.Runtime;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelveLor.Classes
{
    /// <summary>
    /// One row of itemserialnew: a serial string attached to an invoice line (InvId, DetId) for an
    /// item, with a quantity, a type and an end date. RefId holds the SerialId of another row, and
    /// the availability and report queries add this row's quantity to that row's total. LInvId and
    /// LDetId are matched by ListSoldSerials, GetSerialsLinked, CheckIFExist and
    /// GetItemserialAvailable.
    /// </summary>
    [Serializable]
    public class ItemSerialNew
    {
        /// <summary>
        /// Auto-increment key. It is 0 until Insert stores LAST_INSERT_ID here, and Delete treats 0
        /// as nothing to remove.
        /// </summary>
        public Int64 SerialId { get; set; }
        public string SerialString { get; set; }
        public Int64 InvId { get; set; }
        public Int32 DetId { get; set; }
        public string ItemId { get; set; }
        public Double Quantity { get; set; }
        public string InvType { get; set; }
        /// <summary>
        /// Written as a date-only string, so any time part is dropped. A DATE column read back
        /// gives midnight of that day.
        /// </summary>
        public DateTime EndDate { get; set; }
        public Int64 LInvId { get; set; }
        public Int32 LDetId { get; set; }
        /// <summary>
        /// SerialId of the row this one is netted against, or 0 when unlinked. ListSoldSerials only
        /// returns rows where this is not 0.
        /// </summary>
        public Int64 RefId { get; set; }
        /// <summary>
        /// Not a table column. Only AvailableItemSerialDictionary fills it, from the computed
        /// alias, and Insert and Update never write it.
        /// </summary>
        public Double totqnt { get; set; }

        /// <summary>
        /// The string fields start as "" so that the Trim calls in Insert, Update and
        /// GetAvailableQuantityFromSerial do not meet null on a fresh object. LInvId and LDetId at
        /// 0 mean unlinked, which is the value CheckIFExist and GetItemserialAvailable test for.
        /// </summary>
        public ItemSerialNew()
        {
            ItemId = "";
            SerialString = "";
            InvType = "";
            LInvId = 0;
            LDetId = 0;
        }
        /// <summary>
        /// Sends one multi-statement batch. The VALUES list is positional, with null first so
        /// SerialId takes the next auto-increment value, and its order must match the columns in
        /// StrQuery. Returns true after storing the new key, and false on a MySqlException. Other
        /// exceptions reach the caller.
        /// </summary>
        public async Task<bool> Insert(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            try
            {
                // The command may be shared, so parameters left from an earlier call are cleared
                // before new ones are bound.
                cmd1.Parameters.Clear();
                cmd1.CommandText = "START TRANSACTION;";
                cmd1.CommandText += "INSERT INTO ItemSerialNew VALUES (null," +
                     "@SerialString," +
                     "@InvId," +
                     "@DetId," +
                     "@ItemId," +
                     "@Quantity," +
                     "@InvType," +
                     "@EndDate, " +
                    "@LInvId," +
                    "@LDetId," +
                    "@RefId);";
                cmd1.CommandText += "COMMIT;";
                // Only this final SELECT returns rows, so ExecuteScalarAsync yields the key
                // generated by the INSERT on this connection.
                cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // The serial is trimmed before it is stored, matching the trim applied on read and
                // in the lookups that compare serial strings.
                cmd1.Parameters.AddWithValue("@SerialString", this.SerialString.Trim());
                cmd1.Parameters.AddWithValue("@InvId", this.InvId);
                cmd1.Parameters.AddWithValue("@DetId", this.DetId);
                cmd1.Parameters.AddWithValue("@ItemId", this.ItemId);
                cmd1.Parameters.AddWithValue("@Quantity", this.Quantity.ToString());
                cmd1.Parameters.AddWithValue("@InvType", this.InvType);
                // The date is sent as text in DateOnlyFormat, which the DATE column has to accept.
                cmd1.Parameters.AddWithValue("@EndDate", this.EndDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat));
                cmd1.Parameters.AddWithValue("@LInvId", this.LInvId.ToString());
                cmd1.Parameters.AddWithValue("@LDetId", this.LDetId.ToString());
                cmd1.Parameters.AddWithValue("@RefId", this.RefId.ToString());
                this.SerialId = Convert.ToInt64(await cmd1.ExecuteScalarAsync());
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Overwrites every stored column of the row whose SerialId matches. The affected-row count
        /// is not checked, so a SerialId of 0 or one with no matching row changes nothing and still
        /// returns true. Returns false only on a MySqlException.
        /// </summary>
        public async Task<bool> Update(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            try
            {
                cmd1.Parameters.Clear();
                cmd1.CommandText = "UPDATE ItemSerialNew SET " +
                    " SerialString = @SerialString," +
                    "  InvId = @InvId," +
                    " DetId = @DetId," +
                    " ItemId = @ItemId," +
                    " Quantity = @Quantity," +
                    " InvType = @InvType," +
                    " EndDate = @EndDate," +
                    " LInvId = @LInvId,"+
                    " LDetId = @LDetId, "+
                    " RefId = @RefId " +
                    " WHERE SerialId = @SerialId ";
                cmd1.Parameters.AddWithValue("@SerialString", this.SerialString.Trim());
                cmd1.Parameters.AddWithValue("@InvId", this.InvId.ToString());
                cmd1.Parameters.AddWithValue("@DetId", this.DetId.ToString());
                cmd1.Parameters.AddWithValue("@ItemId", this.ItemId);
                cmd1.Parameters.AddWithValue("@Quantity", this.Quantity.ToString());
                cmd1.Parameters.AddWithValue("@InvType", this.InvType);
                cmd1.Parameters.AddWithValue("@EndDate", this.EndDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat));
                cmd1.Parameters.AddWithValue("@LInvId", this.LInvId.ToString());
                cmd1.Parameters.AddWithValue("@LDetId", this.LDetId.ToString());
                cmd1.Parameters.AddWithValue("@RefId", this.RefId.ToString());
                cmd1.Parameters.AddWithValue("@SerialId", this.SerialId.ToString());
                await cmd1.ExecuteNonQueryAsync();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Removes this object's row by SerialId. A non-blank DelType adds an InvType condition, so
        /// a row of another type with the same key is left in place.
        /// </summary>
        public async Task<bool> Delete(MySqlCommand cmd1 = null, string DelType = "")
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            try
            {
                // An unsaved object (SerialId 0) has no row, so the method reports success without
                // querying.
                if (this.SerialId == 0)
                    return true;
                cmd1.Parameters.Clear();
                cmd1.CommandText = "DELETE FROM ItemSerialNew WHERE SerialId = @SerialId " +
                    $" {(String.IsNullOrWhiteSpace(DelType) ? "" : " AND InvType = @DelType ")}" + ";";
                cmd1.Parameters.AddWithValue("@SerialId", this.SerialId.ToString());
                // Bound in both cases. When DelType is blank the SQL has no @DelType and the value
                // is not used.
                cmd1.Parameters.AddWithValue("@DelType", DelType);
                await cmd1.ExecuteNonQueryAsync();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Reads columns 0 to 10 by position, in the order StrQuery creates them, so a SELECT *
        /// must return the table columns first and in that order. Any computed column after them,
        /// such as totqnt, is left for the caller to read.
        /// </summary>
        private static ItemSerialNew FillItemserialValues(MySqlDataReader Reader)
        {
            ItemSerialNew Item = new ItemSerialNew();
            int i = 0;

            Item.SerialId = Reader.GetInt64(i++);
            Item.SerialString = Reader.GetValue<string>(i++).Trim();
            Item.InvId = Reader.GetInt64(i++);
            Item.DetId = Reader.GetInt32(i++);
            Item.ItemId = Reader.GetValue<string>(i++);
            Item.Quantity = Reader.GetValue<double>(i++);
            Item.InvType = Reader.GetValue<string>(i++);
            Item.EndDate = Reader.GetDateTime(i++);
            Item.LInvId = Reader.GetInt64(i++);
            Item.LDetId = Reader.GetInt32(i++);
            Item.RefId = Reader.GetInt64(i++);

            return Item;
        }

        /// <summary>
        /// Returns every row for one invoice line and item. InvId goes into the SQL as a quoted
        /// literal, while DetId and ItemId are bound. If ExecuteReader fails, the error reaches the
        /// caller. A failure while reading ends the loop and returns the rows read so far.
        /// </summary>
        public static List<ItemSerialNew> GetListSerialInvDetItemId(long InvId, string DetID, string itemId, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            List<ItemSerialNew> ListItemserial = new List<ItemSerialNew>();
            cmd1.Parameters.Clear();
            cmd1.CommandText = "SELECT * FROM ItemSerialNew " +
                                        "WHERE InvId = '" + InvId.ToString() + "' " +
                                        "AND DetId = @DetId " +
                                        "AND ItemId = @ItemId ;";
            cmd1.Parameters.AddWithValue("@DetId", DetID);
            cmd1.Parameters.AddWithValue("@ItemId", itemId);
            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    ItemSerialNew Ser = null;
                    Ser = FillItemserialValues(Reader);
                    ListItemserial.Add(Ser);
                }
            }
            catch (Exception) { }
            finally
            {
                // The reader is closed even after a failure, because MySQL allows only one open
                // reader per connection and the shared command is reused by the next call.
                Reader.Close();
            }
            return ListItemserial;
        }

        /// <summary>
        /// Runs the same query with the same mapping as GetListSerialInvDetItemId, so both return
        /// the same rows for the same arguments.
        /// </summary>
        public static List<ItemSerialNew> GetItemserialAsListStringDate(long InvId, string DetID, string itemId, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            List<ItemSerialNew> ListItemserial = new List<ItemSerialNew>();
            cmd1.Parameters.Clear();
            cmd1.CommandText = "SELECT * FROM ItemSerialNew " +
                                        "WHERE InvId = '" + InvId.ToString() + "' " +
                                        "AND DetId = @DetId " +
                                        "AND ItemId = @ItemId ;";
            cmd1.Parameters.AddWithValue("@DetId", DetID);
            cmd1.Parameters.AddWithValue("@ItemId", itemId);
            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    ItemSerialNew Ser = null;
                    Ser = FillItemserialValues(Reader);
                    ListItemserial.Add(Ser);
                }
            }
            catch (Exception) { }
            finally
            {
                Reader.Close();
            }
            return ListItemserial;
        }

        /// <summary>
        /// Returns the distinct serial strings of rows linked to invoice InvId, line Detid and item
        /// ItemId whose RefId is not 0. Duplicates are dropped with List.Contains, which keeps
        /// first-seen order and scans the list once per row. The default Detid binds an empty
        /// string.
        /// </summary>
        public static List<string> ListSoldSerials(string InvId, string ItemId, string Detid = "", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            List<string> items = new List<string>();
            cmd1.Parameters.Clear();
            cmd1.CommandText = " SELECT SerialString " +
            " FROM ItemSerialNew " +
            " WHERE LInvId = @InvId " +
            " AND LDetId = @DetId " +
            " AND ItemId = @ItemId " +
            " AND RefId != '0';";
            cmd1.Parameters.AddWithValue("@InvId", InvId);
            cmd1.Parameters.AddWithValue("@DetId", Detid);
            cmd1.Parameters.AddWithValue("@ItemId", ItemId);
            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                string ItemSerial = "";
                while (Reader.Read())
                {
                    ItemSerial = Reader.GetValue<string>(0);
                    if (!items.Contains(ItemSerial))
                        items.Add(ItemSerial);
                }
            }
            catch (Exception) { }
            finally {
                Reader?.Close();
            }
            return items;
        }

        /// <summary>
        /// Builds the available list for opType and returns the first entry whose trimmed
        /// SerialString equals the trimmed SerialId argument, or null when none matches. totqnt on
        /// the result holds the open quantity.
        /// </summary>
        public static ItemSerialNew GetAvailableQuantityFromSerial(string ItemId, string SerialId, Global24.OpType opType, string ColorString = "", string InvoiceId = "0", MySqlCommand cmd = null)
        {

            List<ItemSerialNew> ItemSerials = AvailableItemSerialDictionary(InvoiceId.ToString(), ItemId, opType, ColorString, cmd);
            return ItemSerials.Find(s => s.SerialString.Trim() == SerialId.Trim());
        }
        /// <summary>
        /// Lists serials of ItemId still open for an operation, with totqnt set on each. A source
        /// row is self-joined to the rows whose RefId is its SerialId. Linked rows that belong to
        /// invoice InvId are excluded, so the invoice being edited does not count against itself.
        /// Rows are grouped per source SerialId, and groups whose total is 0 are dropped.
        /// </summary>
        public static List<ItemSerialNew> AvailableItemSerialDictionary(string InvId, string ItemId, Global24.OpType type, string ColorStr = "", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            List<ItemSerialNew> ItemSerials = new List<ItemSerialNew>();
            MySqlDataReader Reader;

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@InvId", InvId);
            cmd1.Parameters.AddWithValue("@ItemId", ItemId);

            // For a sale, the sources are Buy and ReturnSell rows. Example: a Buy row of 1 with a
            // linked row of -1 on invoice 5 gives totqnt 0 and is dropped. While invoice 5 itself
            // is edited that link is excluded, so totqnt is 1 and the serial stays listed.
            if (type == Global24.OpType.Sell)
                cmd1.CommandText = @"
                    SELECT itb.*,itb.`Quantity` + SUM(IFNULL(its.`Quantity`, 0)) AS 'totqnt'
                    FROM itemserialnew AS itb LEFT JOIN itemserialnew AS its ON
                    itb.serialid = its.refid AND its.invid != @InvId
                    WHERE (itb.InvType = 'Buy' OR itb.InvType = 'ReturnSell') AND itb.ItemId = @ItemId 

                    GROUP BY itb.`SerialId`
                    HAVING totqnt != 0;";

            else if (type == Global24.OpType.ReturnSell)
            {
                // For a sales return, the sources are Sell rows. AND binds tighter than OR, so the
                // second branch also admits any source whose linked row is a ReturnSell with
                // LInvId equal to InvId and the same item.
                cmd1.CommandText = cmd1.CommandText = @"
                    SELECT its.*,its.`Quantity` + SUM(IFNULL(itb.`Quantity`, 0)) AS 'totqnt'
                    FROM itemserialnew AS its LEFT JOIN itemserialnew AS itb ON
                    its.serialid = itb.refid AND itb.invid != @InvId

                    WHERE (its.InvType = 'Sell') AND its.ItemId = @ItemId 
                     OR ((itb.InvType = 'ReturnSell') AND itb.LInvId = @InvId AND itb.ItemId = @ItemId) 
                    GROUP BY its.`SerialId`
                    HAVING totqnt != 0;";
            }
            else if (type == Global24.OpType.ReturnBuy)
            {
                // Same shape for purchase returns: the sources are Buy rows, and the OR branch
                // admits sources linked by a ReturnBuy row with LInvId equal to InvId.
                cmd1.CommandText = @"
                    SELECT its.*,its.`Quantity` + SUM(IFNULL(itb.`Quantity`, 0)) AS 'totqnt'
                    FROM itemserialnew AS its LEFT JOIN itemserialnew AS itb ON
                    its.serialid = itb.refid AND itb.invid != @InvId

                    WHERE (its.InvType = 'Buy') AND its.ItemId = @ItemId 
                     OR ((itb.InvType = 'ReturnBuy') AND itb.LInvId = @InvId AND itb.ItemId = @ItemId) 
                    GROUP BY its.`SerialId`
                    HAVING totqnt != 0;";
            }

            // ExecuteReader sits outside the try, so a failing query reaches the caller instead of
            // returning an empty list.
            Reader = cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    ItemSerialNew Ser = null;
                    Ser = FillItemserialValues(Reader);
                    // totqnt comes after the table columns in the result, so it is read by name
                    // and not by position.
                    Ser.totqnt = Reader.GetValue<double>("totqnt");
                    ItemSerials.Add(Ser);
                }
            }
            catch (Exception) { }
            finally
            {
                Reader?.Close();
            }

            return ItemSerials;

        }
        /// <summary>
        /// Returns every row of one invoice, whatever its line or type, with InvId bound as a
        /// parameter.
        /// </summary>
        public static List<ItemSerialNew> GetItemSerialByInvId(string InvId, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            List<ItemSerialNew> ItemSerials = new List<ItemSerialNew>();
            cmd1.Parameters.Clear();
            cmd1.CommandText = "SELECT * FROM ItemSerialNew " +
                              "WHERE InvId = @InvId;";
            cmd1.Parameters.AddWithValue("@InvId", InvId);

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    ItemSerialNew Ser = null;
                    Ser = FillItemserialValues(Reader);
                    ItemSerials.Add(Ser);
                }
            }
            catch (Exception) { }
            finally
            {
                Reader.Close();
            }

            return ItemSerials;
        }

        /// <summary>
        /// Returns the rows that match all three values: linked invoice, linked line and the
        /// SerialId they refer to.
        /// </summary>
        public static List<ItemSerialNew> GetSerialsLinked(string RefId, string LInvId, string LDetId, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            List<ItemSerialNew> ItemSerials = new List<ItemSerialNew>();
            cmd1.Parameters.Clear();
            cmd1.CommandText = "SELECT * FROM ItemSerialNew " +
                              "WHERE LInvId = @LInvId " +
                              "AND LDetId = @LDetId " +
                              "AND RefId = @RefId;";
            cmd1.Parameters.AddWithValue("@LInvId", LInvId);
            cmd1.Parameters.AddWithValue("@LDetId", LDetId);
            cmd1.Parameters.AddWithValue("@RefId", RefId);

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    ItemSerialNew Ser = null;
                    Ser = FillItemserialValues(Reader);
                    ItemSerials.Add(Ser);
                }
            }
            catch (Exception) { }
            finally
            {
                Reader.Close();
            }

            return ItemSerials;
        }

        /// <summary>
        /// True when the serial already exists for this item and type on an invoice line other
        /// than the given one, and is not linked to any invoice line (LInvId and LDetId both 0). Excluding
        /// OrderId and OrderdetId keeps a line being edited from matching itself. Any query error
        /// yields false.
        /// </summary>
        public static bool CheckIFExist(string ItemId, string SerialString, string InvType, string OrderId = "", string OrderdetId = "", MySqlCommand cmd = null)
        {
            if (cmd == null)
                cmd = MySQLClass.cmd1;

            MySqlDataReader Reader = null;

            cmd.Parameters.Clear();
            // EXISTS always yields exactly one row holding 0 or 1, so a single Read is enough.
            cmd.CommandText = "SELECT EXISTS (SELECT 1 FROM ItemSerialNew AS its " +
                " WHERE its.itemid = @ItemId AND its.serialstring = @SerialString " +
                " AND its.InvType = @InvType " +
                " AND NOT (its.InvId = @OrderId AND its.detid = @OrderdetId) " +
                " AND LInvId = '0' AND LDetId = '0') AS res";
            cmd.Parameters.AddWithValue("@ItemId", ItemId);
            cmd.Parameters.AddWithValue("@SerialString", SerialString.Trim());
            cmd.Parameters.AddWithValue("@InvType", InvType);
            cmd.Parameters.AddWithValue("@OrderId", OrderId);
            cmd.Parameters.AddWithValue("@OrderdetId", OrderdetId);

            bool output = false;
            try
            {
                Reader = cmd.ExecuteReader();
                if (Reader.Read())
                {
                    output = Reader.GetBoolean(0);
                }
            }
            catch (Exception)
            {
            }
            finally {
                Reader?.Close();
            }
            return output;
        }

        /// <summary>
        /// Looks up a serial among Buy and ReturnSell rows that are unlinked, with no item filter.
        /// When LInvIdd is above 0, rows already linked to that invoice also match, so a serial
        /// attached to invoice LInvIdd can be found again while it is edited. Returns null when
        /// nothing matches. LIMIT 1 has no ORDER BY, so which of several matches comes back is not
        /// fixed.
        /// </summary>
        public static ItemSerialNew GetItemserialAvailable(string serialString, long LInvIdd = 0, MySqlCommand cmd = null)
        {
            if (cmd == null)
                cmd = MySQLClass.cmd1;

            ItemSerialNew Ser = null;

            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@SerialString", serialString.Trim());

            if (LInvIdd > 0)
                cmd.CommandText = "SELECT * FROM ItemSerialNew " +
                            "WHERE SerialString = @SerialString " +
                            "AND (InvType = 'Buy' OR InvType = 'ReturnSell') " +
                            "AND ( LInvId = 0 OR LInvId = " + LInvIdd.ToString() + ") LIMIT 1;";
            else
                cmd.CommandText = "SELECT * FROM ItemSerialNew " +
                                  "WHERE SerialString = @SerialString " +
                                  "AND (InvType = 'Buy' OR InvType = 'ReturnSell') " +
                                  "AND ( LInvId = 0 ) LIMIT 1;";

            MySqlDataReader Reader = cmd.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    Ser = FillItemserialValues(Reader);
                }
            }
            catch (Exception) { }
            finally
            {
                Reader.Close();
            }
            return Ser;
        }

        /// <summary>
        /// Builds one of four serial reports as a DataTable. The optional filters for item, invoice
        /// date range and serial search are collected in ItemsFilter, written against the alias
        /// itb. The reports that read from its reuse the filter by replacing that alias. A type
        /// outside the four branches leaves CommandText as it was.
        /// </summary>
        public static DataTable GetDTOfAvailableItemserial(string ItemId, string from, string to, ItemSerialReports.ItemSerialType type, string srchstr, bool useDate = true)
        {
            // The item type decides whether ItemId is matched as the parent of the items or as the
            // item itself.
            string itemType = Items.retreiveItemType(ItemId);
            string ItemsFilter = ""; ;

            MySQLClass.cmd1.Parameters.Clear();

            // A blank ItemId means all items, and @ItemId is then not bound.
            if (!String.IsNullOrWhiteSpace(ItemId))
            {
                if (itemType == "c_cont")
                    ItemsFilter = " AND it.Itemparent = @ItemId ";
                else
                    ItemsFilter = " AND it.ItemId = @ItemId ";
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId);
            }

            // DATE() on both sides compares whole days, so a from and to of the same day include
            // every invoice on that day.
            if (useDate)
            {
                ItemsFilter += " AND DATE(i.invoicedate) BETWEEN DATE(@FromDate) AND DATE(@ToDate) ";
                MySQLClass.cmd1.Parameters.AddWithValue("@FromDate", from);
                MySQLClass.cmd1.Parameters.AddWithValue("@ToDate", to);
            }

            if (!string.IsNullOrWhiteSpace(srchstr))
            {
                ItemsFilter += " AND itb.serialstring LIKE @SearchString ";
                // The search text is wrapped in % for a substring match. Any % or _ inside srchstr
                // also acts as a wildcard.
                MySQLClass.cmd1.Parameters.AddWithValue("@SearchString", "%" + srchstr + "%");
            }

            // Remaining stock per source row. It uses the same netting as
            // AvailableItemSerialDictionary but excludes no invoice, rounds to one decimal and
            // keeps only totals above 0 through the alias used in HAVING. Each row is joined to
            // its invoice, account and invoice line for the price, and the warranty columns are
            // filled with '-'.
            if (type == ItemSerialReports.ItemSerialType.Remaining)
                MySQLClass.cmd1.CommandText = $@"SELECT i.invoiceid,
                        it.ItemString AS 'اسم الصنف',
                        itb.serialstring AS 'رقم السيريال',
                        ac.accountstring AS 'اسم الحساب',
                        DATE_FORMAT(i.invoicedate,'%Y-%m-%d') AS 'التاريخ',
                        ROUND(itb.`Quantity` + SUM(IFNULL(its.`Quantity`, 0)),1) AS 'الكمية',
                        idet.price AS 'القيمة', 
                        '-' AS 'تاريخ انتهاء الكفالة',
                        '-' AS 'الأيام المتبقية' 

                        FROM itemserialnew AS itb 
                        LEFT JOIN itemserialnew AS its ON
                        itb.serialid = its.refid

                        JOIN Items AS it ON it.itemid = itb.itemid  
                        JOIN invoices AS i ON i.invoiceid = itb.InvId 
                        JOIN accounts AS ac ON ac.accountid = i.theaccountid 
                        JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid 
                        AND idet.theitemid = it.itemid 
                        AND idet.detid = itb.DetId 

                        WHERE (itb.InvType = 'Buy' OR itb.InvType = 'ReturnSell') 
                        {ItemsFilter}

                        GROUP BY itb.`SerialId`
                        HAVING الكمية > 0
                        ORDER BY it.itemString,i.invoicedate;";

            else if (type == ItemSerialReports.ItemSerialType.Sell)
            {
                // Sale rows still under warranty. An item with expdays 0 always passes. Otherwise
                // the days from now to invoice date plus expdays must be above 0. Example: an
                // invoice 10 days old with expdays 30 gives 20, so the row is listed and its last
                // column shows 20. The quantity is shown as an absolute value.
                MySQLClass.cmd1.CommandText = $@"
                        SELECT i.invoiceid,
                        it.ItemString AS 'اسم الصنف',
                        its.serialstring AS 'رقم السيريال',
                        ac.accountstring AS 'اسم الحساب',
                        DATE_FORMAT(i.invoicedate,'%Y-%m-%d') AS 'التاريخ',
                        ROUND(IFNULL(ABS(its.`Quantity`), 0),1) AS 'الكمية',
                        idet.price AS 'القيمة', 
                        DATE_FORMAT(ADDDATE(i.invoicedate, it.expdays),'%Y-%m-%d') AS 'تاريخ انتهاء الكفالة',
                        IF(TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays)) <= 0,'منتهي',TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays))) AS 'الأيام المتبقية' 

                        FROM  itemserialnew AS its 
                            JOIN Items AS it ON it.itemid = its.itemid  
                            JOIN invoices AS i ON i.invoiceid = its.InvId 
                            JOIN accounts AS ac ON ac.accountid = i.theaccountid 
                            JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid 
                            AND idet.theitemid = it.itemid 
                            AND idet.detid = its.DetId 

                        WHERE (its.InvType = 'Sell') 
                        AND IF(it.expdays =0,TRUE,TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays)) > 0)
                        {ItemsFilter.Replace("itb", "its")}

                        ORDER BY it.itemString,i.invoicedate;
                ";
            }
            else if (type == ItemSerialReports.ItemSerialType.SellExpired)
            {
                // Sale rows whose warranty has run out: the same columns as the sale report, with
                // the day difference at or below 0.
                MySQLClass.cmd1.CommandText = $@"
                        SELECT i.invoiceid,
                        it.ItemString AS 'اسم الصنف',
                        its.serialstring AS 'رقم السيريال',
                        ac.accountstring AS 'اسم الحساب',
                        DATE_FORMAT(i.invoicedate,'%Y-%m-%d') AS 'التاريخ',
                        ROUND(IFNULL(ABS(its.`Quantity`), 0),1) AS 'الكمية',
                        idet.price AS 'القيمة', 
                        DATE_FORMAT(ADDDATE(i.invoicedate, it.expdays),'%Y-%m-%d') AS 'تاريخ انتهاء الكفالة',
                        IF(TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays)) <= 0,'منتهي',TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays))) AS 'الأيام المتبقية' 

                        FROM itemserialnew AS its 
                            JOIN Items AS it ON it.itemid = its.itemid  
                            JOIN invoices AS i ON i.invoiceid = its.InvId 
                            JOIN accounts AS ac ON ac.accountid = i.theaccountid 
                            JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid 
                            AND idet.theitemid = it.itemid 
                            AND idet.detid = its.DetId 

                        WHERE (its.InvType = 'Sell') 
                        AND IF(it.expdays =0,TRUE,TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays)) <= 0)
                        {ItemsFilter.Replace("itb", "its")}

                        ORDER BY it.itemString,i.invoicedate;
                ";
            }
            else if (type == ItemSerialReports.ItemSerialType.ReturnBuy)
            {
                // Purchase-return rows with the same columns as the sale reports and no warranty
                // filter.
                MySQLClass.cmd1.CommandText = $@"
                        SELECT i.invoiceid,
                        it.ItemString AS 'اسم الصنف',
                        its.serialstring AS 'رقم السيريال',
                        ac.accountstring AS 'اسم الحساب',
                        DATE_FORMAT(i.invoicedate,'%Y-%m-%d') AS 'التاريخ',
                        ROUND(IFNULL(ABS(its.`Quantity`), 0),1) AS 'الكمية',
                        idet.price AS 'القيمة', 
                        DATE_FORMAT(ADDDATE(i.invoicedate, it.expdays),'%Y-%m-%d') AS 'تاريخ انتهاء الكفالة',
                        IF(TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays)) <= 0,'منتهي',TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays))) AS 'الأيام المتبقية' 

                        FROM itemserialnew AS its 
                            JOIN Items AS it ON it.itemid = its.itemid  
                            JOIN invoices AS i ON i.invoiceid = its.InvId 
                            JOIN accounts AS ac ON ac.accountid = i.theaccountid 
                            JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid 
                            AND idet.theitemid = it.itemid 
                            AND idet.detid = its.DetId 

                        WHERE (its.InvType = 'ReturnBuy') 
                        {ItemsFilter.Replace("itb", "its")}

                        ORDER BY it.itemString,i.invoicedate;
                ";
            }

            DataTable Dt = new DataTable();
            // The adapter runs the shared command and loads every result row into the table. The
            // columns take the aliases given in the SQL.
            MySqlDataAdapter ad = new MySqlDataAdapter(MySQLClass.cmd1);
            ad.Fill(Dt);
            return Dt;
        }
        /// <summary>
        /// Lists the invoices that carried this serial of this item, ordered by invoice date. The
        /// inner joins leave out any invoice without a moneydet row. DISTINCT folds identical rows
        /// that come from repeated matches.
        /// </summary>
        public static DataTable SerialMovement(string ItemId, string SerialString)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = @"
                    SELECT DISTINCT i.invoiceid,it.ItemString AS 'اسم الصنف',
                        m.moneystring AS 'الفاتورة',ac.accountstring AS 'اسم الحساب',
                        DATE_FORMAT(i.invoicedate,'%Y-%m-%d') AS 'التاريخ',
                        idet.price AS 'القيمة' 

                        FROM itemserialnew AS its 
                        JOIN Items AS it ON it.itemid = its.itemid  
                        JOIN invoices AS i ON i.invoiceid = its.InvId 
                        JOIN moneydet AS mdet ON mdet.theinvoiceid = i.invoiceid  

                        JOIN money AS m ON m.moneyid = mdet.moneyid  
                        JOIN accounts AS ac ON ac.accountid = i.theaccountid 

                        JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid AND idet.theitemid = it.itemid 
                        AND idet.detid = its.detid  

                        WHERE  it.ItemId = @ItemId  
                        AND serialstring = @SerialString

                        ORDER BY i.invoicedate;";
            MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId);
            MySQLClass.cmd1.Parameters.AddWithValue("@SerialString", SerialString);

            DataTable Dt = new DataTable();
            MySqlDataAdapter ad = new MySqlDataAdapter(MySQLClass.cmd1);
            ad.Fill(Dt);
            return Dt;
        }

        /// <summary>
        /// Copies the item, serial, quantity, line and end date from each order serial. SerialId,
        /// InvId, InvType, the links and RefId keep their defaults, so Insert adds a new row and
        /// Delete does nothing for these objects.
        /// </summary>
        public static List<ItemSerialNew> OrderSerialFromInvoiceSerial(List<OrderItemSerial> listOrderInv)
        {
            List<ItemSerialNew> itemserials = new List<ItemSerialNew>();
            foreach (var invserial in listOrderInv)
            {
                ItemSerialNew itemSerial = new ItemSerialNew();
                itemSerial.ItemId = invserial.ItemId;
                itemSerial.SerialString = invserial.SerialString;
                itemSerial.Quantity = invserial.Quantity;
                itemSerial.DetId = invserial.DetId;
                itemSerial.EndDate = invserial.EndDate;
                itemserials.Add(itemSerial);
            }
            return itemserials;
        }
        /// <summary>
        /// Table definition. Its column order is what Insert's positional VALUES and
        /// FillItemserialValues' ordinals rely on, so a new or moved column needs both updated.
        /// InvType is VARCHAR(10), and 'ReturnSell' is exactly 10 characters, the longest type used
        /// here.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS itemserialnew(" +
                 "SerialId BIGINT AUTO_INCREMENT," +
                 "SerialString VARCHAR(300)," +
                 "InvId BIGINT DEFAULT 0," +
                 "DetId INT DEFAULT 0," +
                 "ItemId VARCHAR(100)," +
                 "Quantity DECIMAL(30,6)," +
                 "InvType VARCHAR(10)," +
                 "EndDate DATE," +
                 "LInvId BIGINT DEFAULT 0," +
                 "LDetId INT DEFAULT 0," +
                "RefId BIGINT DEFAULT 0," +
                 "PRIMARY KEY(SerialId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
    }

}
