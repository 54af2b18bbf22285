/*
 * Stores and reads serial-number rows for order lines in the orderitemserial table, using a MySQL
 * command that defaults to the shared MySQLClass.cmd1. Instances are saved with Insert, Update and
 * Delete. The static queries rebuild instances through FillItemserialValues, which reads columns
 * by position, so every SELECT * depends on the column order fixed by StrQuery. Each call clears
 * the command's parameters and replaces its text before running, and readers are closed in finally
 * blocks. Calls sharing one command must therefore run one at a time.
 * AvailableItemSerialDictionary nets each stock row against the rows that reference it to work out
 * which serials are still available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using SelveLor.Itqan2024;
using Global24 = SelveLor.Itqan2024.Global24;
using System.Data;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    [Serializable]
    public class OrderItemSerial
    {
        /// <summary>
        /// Column order here must match the positional VALUES list in Insert and the ordinal reads
        /// in FillItemserialValues; adding or moving a column shifts every index in both.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS orderitemserial"
            + "(SerialId BIGINT AUTO_INCREMENT"
            + ",SerialString VARCHAR(300)"
            + ",OrderId BIGINT DEFAULT 0"
            + ",DetId INT DEFAULT 0"
            + ",ItemId VARCHAR(100)"
            + ",Quantity DECIMAL(30,6)"
            + ",OrderType VARCHAR(10)"
            + ",EndDate DATE"
            + ",PRIMARY KEY(SerialId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        public long SerialId { get; set; }
        public string SerialString { get; set; }
        public long OrderId { get; set; }
        public int DetId { get; set; }
        public string ItemId { get; set; }
        /// <summary>
        /// Held as double although the column is DECIMAL(30,6), so values pass through floating
        /// point on the way in and out.
        /// </summary>
        public double Quantity { get; set; }
        public string OrderType { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// Strings start empty so that SerialString.Trim() in Insert and Update does not throw on a
        /// freshly built instance.
        /// </summary>
        public OrderItemSerial()
        {
            ItemId = "";
            SerialString = "";
            OrderType = "";
        }
        public async System.Threading.Tasks.Task<bool> Insert(MySqlCommand cmd1 = null)
        {
            // Each method falls back to the shared command when none is given, so callers inside a
            // wider transaction pass their own command to stay on its connection.
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            try
            {

                cmd1.Parameters.Clear();
                cmd1.CommandText = "START TRANSACTION;";
                // The VALUES list is positional: null lets AUTO_INCREMENT assign SerialId, and the
                // rest must follow the table's column order.
                cmd1.CommandText += "INSERT INTO OrderItemSerial VALUES "
                    + "(null"
                    + ",@SerialString"
                    + ",@OrderId"
                    + ",@DetId"
                    + ",@ItemId"
                    + ",@Quantity"
                    + ",@OrderType"
                    + ",@EndDate"
                    + ");";
                cmd1.CommandText += "COMMIT;";
                // LAST_INSERT_ID is per connection, so the id read back belongs to this insert
                // even if other connections insert at the same time.
                cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                cmd1.Parameters.AddWithValue("@SerialString", SerialString.Trim());
                cmd1.Parameters.AddWithValue("@OrderId", OrderId);
                cmd1.Parameters.AddWithValue("@DetId", DetId);
                cmd1.Parameters.AddWithValue("@ItemId", ItemId ?? "");
                cmd1.Parameters.AddWithValue("@Quantity", Quantity);
                cmd1.Parameters.AddWithValue("@OrderType", OrderType ?? "");
                cmd1.Parameters.AddWithValue("@EndDate", EndDate.ToString(GlobalVars.DateOnlyFormat));

                // The scalar is the id from the trailing SELECT, stored back so later Update or
                // Delete calls on this instance target the new row.
                SerialId = Convert.ToInt64(await cmd1.ExecuteScalarAsync());
                return true;
            }
            catch (MySqlException ex)
            {
                // A database error is reported only as false, and SerialId keeps its previous
                // value.
                return false;
            }
        }
        public async System.Threading.Tasks.Task<bool> Update(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            try
            {

                cmd1.Parameters.Clear();
                cmd1.CommandText = "UPDATE OrderItemSerial SET "

                   + " SerialString = @SerialString"
                    + ",  OrderId = @OrderId"
                    + ", DetId = @DetId"
                    + ", ItemId = @ItemId"
                    + ", Quantity = @Quantity"
                   + ", OrderType = @OrderType"
                    + ", EndDate = @EndDate"

                  + " WHERE SerialId = @SerialId ";
                cmd1.Parameters.AddWithValue("@SerialString", SerialString.Trim());
                cmd1.Parameters.AddWithValue("@OrderId", OrderId);
                cmd1.Parameters.AddWithValue("@DetId", DetId);
                cmd1.Parameters.AddWithValue("@ItemId", ItemId ?? "");
                cmd1.Parameters.AddWithValue("@Quantity", Quantity);
                cmd1.Parameters.AddWithValue("@OrderType", OrderType ?? "");
                cmd1.Parameters.AddWithValue("@EndDate", EndDate.ToString(GlobalVars.DateOnlyFormat));
                // Every column except the key is overwritten, so an instance built by
                // GetItemserialAsListStringDate would blank OrderId, DetId and ItemId if updated.
                cmd1.Parameters.AddWithValue("@SerialId", SerialId);

                await cmd1.ExecuteNonQueryAsync();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        public async System.Threading.Tasks.Task<bool> Delete(MySqlCommand cmd1 = null, string DelType = "")
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            try
            {
                // An unsaved instance (SerialId 0) counts as deleted without touching the
                // database.
                if (SerialId == 0)
                    return true;

                cmd1.Parameters.Clear();
                // With DelType set, the row goes only if its OrderType matches; for example
                // Delete(cmd, "Sell") on a Buy row affects nothing and still returns true.
                cmd1.CommandText = "DELETE FROM OrderItemSerial WHERE SerialId = @SerialId "
                    + (string.IsNullOrWhiteSpace(DelType) ? "" : " AND OrderType = @DelType ")
                    + ";";
                cmd1.Parameters.AddWithValue("@SerialId", SerialId);
                // The parameter is added even when the text does not use it, which has no effect
                // on the query.
                cmd1.Parameters.AddWithValue("@DelType", DelType ?? "");

                await cmd1.ExecuteNonQueryAsync();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Reads the first eight columns by ordinal, so the reader's rows must begin with the
        /// table's columns in StrQuery order. Any extra trailing columns, such as totqnt, are
        /// ignored.
        /// </summary>
        private static OrderItemSerial FillItemserialValues(MySqlDataReader Reader)
        {
            OrderItemSerial itemserialObj = new OrderItemSerial();
            int i = 0;
            itemserialObj.SerialId = Reader.GetInt64(i++);
            itemserialObj.SerialString = (Reader.GetValue<string>(i++)).Trim();
            itemserialObj.OrderId = Reader.GetInt64(i++);
            itemserialObj.DetId = Reader.GetInt32(i++);
            itemserialObj.ItemId = (Reader.GetValue<string>(i++));
            itemserialObj.Quantity = Reader.GetValue<double>(i++);
            itemserialObj.OrderType = (Reader.GetValue<string>(i++));
            // GetDateTime throws on a NULL EndDate. In the list methods that stops the loop inside
            // their catch, leaving only the rows read so far.
            itemserialObj.EndDate = Reader.GetDateTime(i++);
            return itemserialObj;
        }
        /// <summary>
        /// Returns every serial of one order line and item. Errors while executing reach the
        /// caller, but errors while reading end the list early without notice.
        /// </summary>
        public static List<OrderItemSerial> GetListSerialInvDetItemId(long OrderId, String DetID, String itemId, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;


            MySqlDataReader Reader = null;
            cmd1.Parameters.Clear();
            cmd1.CommandText = "SELECT * FROM OrderItemSerial WHERE OrderId = @OrderId AND DetId = @DetId AND ItemId = @ItemId ;";
            cmd1.Parameters.AddWithValue("@OrderId", OrderId.ToString());
            cmd1.Parameters.AddWithValue("@DetId", DetID ?? "");
            cmd1.Parameters.AddWithValue("@ItemId", itemId ?? "");

            // ExecuteReader sits outside the try, so if it fails the finally never runs and
            // nothing needs closing.
            Reader = cmd1.ExecuteReader();
            List<OrderItemSerial> res = new List<OrderItemSerial>();
            try
            {
                while (Reader.Read())
                {
                    OrderItemSerial itemserial = null;
                    itemserial = FillItemserialValues(Reader);
                    res.Add(itemserial);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                Reader.Close();
            }
            return res;
        }
        /// <summary>
        /// Reads only SerialString, Quantity and EndDate. The other fields stay at their defaults,
        /// so SerialId is 0 and Delete on these objects does nothing.
        /// </summary>
        public static List<OrderItemSerial> GetItemserialAsListStringDate(long OrderId, String DetID, String itemId, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            List<OrderItemSerial> res1 = new List<OrderItemSerial>();
            MySqlDataReader Reader = null;
            cmd1.Parameters.Clear();
            cmd1.CommandText = "SELECT SerialString,Quantity,EndDate FROM  OrderItemSerial WHERE OrderId = @OrderId AND DetId = @DetId AND ItemId = @ItemId ;";
            cmd1.Parameters.AddWithValue("@OrderId", OrderId.ToString());
            cmd1.Parameters.AddWithValue("@DetId", DetID ?? "");
            cmd1.Parameters.AddWithValue("@ItemId", itemId ?? "");

            Reader = cmd1.ExecuteReader();

            try
            {
                while (Reader.Read())
                {
                    OrderItemSerial itemserial = new OrderItemSerial();
                    itemserial.SerialString = (Reader.GetValue<string>(0)).Trim();
                    itemserial.Quantity = Reader.GetValue<double>(1);
                    itemserial.EndDate = Reader.GetDateTime(2);
                    res1.Add(itemserial);
                }

            }
            catch (Exception)
            {

            }
            finally
            {
                Reader.Close();
            }
            return res1;
        }
        /// <summary>
        /// Collects distinct serial strings for a line in first-seen order; res.Contains makes this
        /// quadratic in the number of rows.
        /// </summary>
        public static List<string> ListSoldSerials(string OrderId, string ItemId, string Detid = "", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            List<string> res = new List<string>();
            cmd1.Parameters.Clear();
            cmd1.CommandText = " SELECT SerialString  FROM OrderItemSerial "
                + " WHERE LOrderId = @OrderId "
                + " AND LDetId = @DetId "
                + " AND ItemId = @ItemId "
                + " AND RefId != '0';";
            cmd1.Parameters.AddWithValue("@OrderId", OrderId ?? "");
            cmd1.Parameters.AddWithValue("@DetId", Detid ?? "");
            cmd1.Parameters.AddWithValue("@ItemId", ItemId ?? "");
            MySqlDataReader Reader = null;
            Reader = cmd1.ExecuteReader();
            try
            {
                string serial = "";
                while (Reader.Read())
                {
                    serial = Reader.GetValue<string>(0);
                    if (!res.Contains(serial))
                        res.Add(serial);
                }

            }
            catch (Exception)
            {

            }
            finally
            {
                // The reader was assigned before the try, but the null check keeps Close from
                // throwing if that changes.
                if (Reader != null)
                    Reader.Close();
            }
            return res;
        }
        /// <summary>
        /// Finds the serial by trimmed exact match in the available list and returns null when it
        /// is absent. The Quantity returned is the row's stored value, because totqnt is only used
        /// as a filter.
        /// </summary>
        public static OrderItemSerial GetAvailableQuantityFromSerial(
           string ItemId, string SerialId
           , Global24.OpType opType
            , string ColorString = ""
            , string InvoiceId = "0"

           , MySqlCommand cmd = null)
        {
            /*
             * Gets available quantity from Serial from OrderItemSerial
             */

            List<OrderItemSerial> ListSerial = AvailableItemSerialDictionary(InvoiceId.ToString()
                , ItemId
                , opType
                , ColorString
                , cmd1: cmd);

            return ListSerial.Find(s => s.SerialString.Trim() == SerialId.Trim());
        }
        public static List<OrderItemSerial> AvailableItemSerialDictionary(
           string OrderId, string ItemId, Global24.OpType type, string ColorStr = "", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;


            List<OrderItemSerial> res = new List<OrderItemSerial>();
            MySqlDataReader Reader;
            cmd1.Parameters.Clear();
            // Sell: each Buy or ReturnSell row is summed with the rows that reference it through
            // refid, leaving out rows of the given order. For example, stored 5 with linked rows
            // -2 and -3 gives totqnt 0, so HAVING drops it. Linked rows of 1 and -3 give 3, so it
            // is kept.
            if (type == Global24.OpType.Sell)
            {
                // Because linked rows of the order being edited are left out, serials that order
                // already holds still show as available to it.
                cmd1.CommandText = @"
                    SELECT itb.*,itb.`Quantity` + SUM(IFNULL(its.`Quantity`, 0)) AS 'totqnt'
                    FROM OrderItemSerial AS itb LEFT JOIN OrderItemSerial AS its ON
                    itb.serialid = its.refid AND its.OrderId != @OrderId
                    WHERE (itb.OrderType = 'Buy' OR itb.OrderType = 'ReturnSell') AND itb.ItemId = @ItemId 

                    GROUP BY itb.`SerialId`
                    HAVING totqnt != 0;";

            }
            else if (type == Global24.OpType.ReturnSell)
            {
                // AND binds tighter than OR, so a row qualifies as either a Sell of the item, or
                // through a ReturnSell linked row whose LOrderId is the given order for the same
                // item.
                cmd1.CommandText = @"
                    SELECT its.*,its.`Quantity` + SUM(IFNULL(itb.`Quantity`, 0)) AS 'totqnt'
                    FROM OrderItemSerial AS its LEFT JOIN OrderItemSerial AS itb ON
                    its.serialid = itb.refid AND itb.OrderId != @OrderId

                    WHERE (its.OrderType = 'Sell') AND its.ItemId = @ItemId 
                     OR ((itb.OrderType = 'ReturnSell') AND itb.LOrderId = @OrderId AND itb.ItemId = @ItemId) 
                    GROUP BY its.`SerialId`
                    HAVING totqnt != 0;";

            }
            // Both parameters go in after the branch, so they apply to whichever query text was
            // chosen.
            cmd1.Parameters.AddWithValue("@OrderId", OrderId ?? "");
            cmd1.Parameters.AddWithValue("@ItemId", ItemId ?? "");

            Reader = cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    OrderItemSerial itemSerial = null;
                    // FillItemserialValues reads the leading itb.* or its.* columns; the computed
                    // totqnt column that follows is not read.
                    itemSerial = FillItemserialValues(Reader);
                    res.Add(itemSerial);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return res;
        }
        /// <summary>
        /// Loads every serial row of one order regardless of line or item; its query and result
        /// match GetItemSerialByInvId.
        /// </summary>
        public static List<OrderItemSerial> GetItemSerialByOrderId(string OrderId, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;


            MySqlDataReader Reader = null;
            cmd1.Parameters.Clear();
            cmd1.CommandText = "SELECT * FROM OrderItemSerial WHERE OrderId = @OrderId;";
            cmd1.Parameters.AddWithValue("@OrderId", OrderId ?? "");

            Reader = cmd1.ExecuteReader();
            List<OrderItemSerial> res = new List<OrderItemSerial>();
            try
            {
                while (Reader.Read())
                {
                    OrderItemSerial itemserial = null;
                    itemserial = FillItemserialValues(Reader);
                    res.Add(itemserial);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                Reader.Close();
            }
            return res;
        }
        /// <summary>
        /// check if serial is exists in invoice has the given order type
        /// </summary>
        public static bool CheckIFExist(String ItemId, String SerialString, string OrderType, string OrderId = "", string OrderdetId = "", MySqlCommand cmd = null)
        {
            if (cmd == null)
                cmd = MySQLClass.cmd1;
            MySqlDataReader Reader = null;
            cmd.Parameters.Clear();
            // The != filters on OrderId and DetId let a caller leave out its own order line; with
            // the default empty strings the comparison still runs against ''.
            cmd.CommandText = "SELECT EXISTS (SELECT 1 FROM OrderItemSerial AS its WHERE its.itemid = @ItemId"
                + " AND its.serialstring = @SerialString "
                + " AND its.OrderType = @OrderType "
                + " AND its.OrderId != @OrderId "
                + " AND its.detid != @DetId "
                + " AND LOrderId = '0' AND LDetId = '0') AS res";
            cmd.Parameters.AddWithValue("@ItemId", ItemId ?? "");
            cmd.Parameters.AddWithValue("@SerialString", SerialString.Trim());
            cmd.Parameters.AddWithValue("@OrderType", OrderType ?? "");
            cmd.Parameters.AddWithValue("@OrderId", OrderId ?? "");
            cmd.Parameters.AddWithValue("@DetId", OrderdetId ?? "");
            // Stays false when the query fails, so a database error reads as "serial not found".
            bool res = false;
            try
            {
                Reader = cmd.ExecuteReader();
                if (Reader.Read())
                {
                    res = Reader.GetBoolean(0);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return res;
        }

        /// <summary>
        /// Looks up one stock serial (Buy or ReturnSell). A positive LOrderIdd also accepts rows
        /// whose LOrderId is that order; otherwise only rows with LOrderId 0 qualify.
        /// </summary>
        public static OrderItemSerial GetItemserialAvailable(string serialString, long LOrderIdd = 0, MySqlCommand cmd = null)
        {
            if (cmd == null)
                cmd = MySQLClass.cmd1;

            OrderItemSerial res = null;

            cmd.Parameters.Clear();
            // LIMIT 1 takes whichever matching row MySQL returns first, with no ORDER BY, and any
            // item is accepted because ItemId is not filtered.
            if (LOrderIdd > 0) cmd.CommandText = "SELECT * FROM OrderItemSerial WHERE SerialString = @SerialString AND (OrderType = 'Buy' OR OrderType = 'ReturnSell') AND ( LOrderId = 0 OR LOrderId = @LOrderId) LIMIT 1;";
            else cmd.CommandText = "SELECT * FROM OrderItemSerial WHERE SerialString = @SerialString AND (OrderType = 'Buy' OR OrderType = 'ReturnSell') AND ( LOrderId = 0 ) LIMIT 1;";
            cmd.Parameters.AddWithValue("@SerialString", serialString.Trim());
            // Added in both branches; the second query text simply does not reference it.
            cmd.Parameters.AddWithValue("@LOrderId", LOrderIdd);

            MySqlDataReader Reader = cmd.ExecuteReader();

            try
            {
                if (Reader.Read())
                {
                    res = FillItemserialValues(Reader);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                Reader.Close();
            }
            // Null means no matching serial, or a read that failed and was swallowed.
            return res;
        }

        public static List<OrderItemSerial> GetItemSerialByInvId(string OrderId, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;


            MySqlDataReader Reader = null;
            cmd1.Parameters.Clear();
            cmd1.CommandText = "SELECT * FROM OrderItemSerial WHERE OrderId = @OrderId;";
            cmd1.Parameters.AddWithValue("@OrderId", OrderId ?? "");

            Reader = cmd1.ExecuteReader();
            List<OrderItemSerial> res = new List<OrderItemSerial>();
            try
            {
                while (Reader.Read())
                {
                    OrderItemSerial itemserial = null;
                    itemserial = FillItemserialValues(Reader);
                    res.Add(itemserial);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                Reader.Close();
            }
            return res;
        }

        /// <summary>
        /// Copies ItemId, SerialString, Quantity, DetId and EndDate from each ItemSerialNew.
        /// OrderId, OrderType and SerialId stay at their defaults, so callers set them before
        /// Insert. Insert trims SerialString, which is copied here untrimmed.
        /// </summary>
        public static List<OrderItemSerial> OrderSerialFromInvoiceSerial(List<ItemSerialNew> listSerialInv)
        {
            List<OrderItemSerial> list = new List<OrderItemSerial>();
            foreach (ItemSerialNew item in listSerialInv)
            {
                OrderItemSerial ListSerial = new OrderItemSerial();
                ListSerial.ItemId = item.ItemId;
                ListSerial.SerialString = item.SerialString;
                ListSerial.Quantity = item.Quantity;
                ListSerial.DetId = item.DetId;
                ListSerial.EndDate = item.EndDate;
                list.Add(ListSerial);
            }
            return list;
        }
    }
}
