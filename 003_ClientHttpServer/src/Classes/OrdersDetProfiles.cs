/*
 * Reads and writes order-line profile rows in the OrdersDetProfiles table, or its Archived twin,
 * and sums their quantities for stock checks. INSERT and update write the current object's fields;
 * the static methods delete rows, load them, and total quantities by item, sub-item, colour and
 * order status. Every query runs on a MySqlCommand, by default the shared MySQLClass.cmd1, and
 * each call clears its parameters and replaces its CommandText, so two calls must not use that
 * command at the same time. Readers map columns by position 0 to 7, so the table's column order,
 * as created by StrQuery, must match those indexes.
 */
using ClientHttpServer.Classes.Database;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ClientHttpServer.Classes
{
    [Serializable]
    public class OrdersDetProfiles
    {
        /// <summary>
        /// Both string keys start as empty strings rather than null.
        /// </summary>
        public OrdersDetProfiles()
        {
            SubItemId = theItemId = "";
        }
        public long Id { get; set; }
        public string SubItemId { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public double Height { get; set; }
        public long theOrderId { get; set; }
        public string theItemId { get; set; }
        public int theDetId { get; set; }
        /// <summary>
        /// Returns true and sets Id to the stored row's Id on success. It returns false only for a
        /// MySqlException; any other exception reaches the caller.
        /// </summary>
        public bool INSERT(bool Archive = false,MySqlCommand cmd1 = null)
        {
            try
            { 
               // With Archive set, the same column layout is written to ArchivedOrdersDetProfiles
               // instead.
               string TableName = (Archive ? "Archived" : "") + "OrdersDetProfiles";
                // A null command falls back to the shared one, which means the caller can pass its
                // own command to run this inside its own connection or transaction.
                if (cmd1 is null) cmd1 = MySQLClass.cmd1;
                // Drops parameters left by the previous query on this command before this call
                // adds its own names.
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?SubItemId", SubItemId ?? ""));
                cmd1.Parameters.Add(new MySqlParameter("?theItemId", theItemId ?? ""));
                cmd1.CommandText = "INSERT INTO " + TableName + " (Id,SubItemId,Quantity,Price,Height,theOrderId,theItemId,theDetId) VALUES ";

                // Numeric fields are written as text in the invariant culture. Only SubItemId and
                // theItemId go in as parameters.
                cmd1.CommandText += "('" + Id + "',"
                            + "?SubItemId,"
                            + "'" + Quantity.ToString(CultureInfo.InvariantCulture) + "',"
                            + "'" + Price.ToString(CultureInfo.InvariantCulture) + "',"
                            + "'" + Height.ToString(CultureInfo.InvariantCulture) + "',"
                            + "'" + theOrderId + "',"
                            + "?theItemId,"
                            + "'" + theDetId + "');";

                // Runs in the same batch as the INSERT, so the scalar that comes back is the Id
                // generated on this connection. With Id 0 the key column is auto-filled, as
                // described at StrQuery.
                cmd1.CommandText += "SELECT LAST_INSERT_ID();";

                // Overwrites the in-memory Id, so a caller that inserted with Id 0 now holds the
                // stored value.
                Id = Convert.ToInt64(cmd1.ExecuteScalar());

                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }
        /// <summary>
        /// The row is found by the full key Id, theDetId and theOrderId, so those three fields are
        /// never changed here. It returns true even when no row matched, because the affected-row
        /// count is discarded.
        /// </summary>
        public bool update(bool Archive = false, MySqlCommand cmd1 = null)
        {
            try
            {
                string TableName = (Archive ? "Archived" : "") + "OrdersDetProfiles";

                if (cmd1 is null) cmd1 = MySQLClass.cmd1;
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?SubItemId", SubItemId ?? ""));
                cmd1.Parameters.Add(new MySqlParameter("?theItemId", theItemId ?? ""));
                cmd1.CommandText = " UPDATE " + TableName + " SET " +
                                    " SubItemId = ?SubItemId, "
                                   + " Quantity = '" + Quantity.ToString(CultureInfo.InvariantCulture) + "', "
                                   + " Price = '" + Price.ToString(CultureInfo.InvariantCulture) + "', "
                                   + " Height = '" + Height.ToString(CultureInfo.InvariantCulture) + "', "
                                   + " theItemId = ?theItemId "

                                   + " WHERE Id = '" + Id + "' AND theDetId = '" + theDetId + "' AND theOrderId = '" + theOrderId + "';";

                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }
        /// <summary>
        /// Matches on id alone. Since Id is unique only within one order line, every row with that
        /// Id in any order or line is removed. Any exception, not only MySqlException, yields
        /// false.
        /// </summary>
        public static bool delete(string id, bool Archive = false, MySqlCommand cmd1 = null)
        {
            try
            {
                string TableName = (Archive ? "Archived" : "") + "OrdersDetProfiles";
                if (cmd1 is null) cmd1 = MySQLClass.cmd1;

                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?id", id ?? ""));
                cmd1.CommandText = " DELETE FROM " + TableName + "  WHERE id = ?id;";
                cmd1.ExecuteNonQuery();

                return true;

            }
            catch { }
            return false;
        }
        /// <summary>
        /// Always targets the live table; there is no Archive option. It removes all profile rows
        /// of the order across all its lines.
        /// </summary>
        public static bool DeleteByOrderId(string theorderid, MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 is null) cmd1 = MySQLClass.cmd1;

                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?theorderid", theorderid ?? ""));
                cmd1.CommandText = " DELETE FROM OrdersDetProfiles  WHERE theorderid = ?theorderid;";
                cmd1.ExecuteNonQuery();

                return true;

            }
            catch { }
            return false;
        }
        /// <summary>
        /// Uses the shared command directly and returns null when no row has that id. If several
        /// rows share the Id, only the first one read is mapped.
        /// </summary>
        public static OrdersDetProfiles retreiveOrdersDetProfiles(string Id)
        {
            OrdersDetProfiles prof = null;

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Id", Id ?? ""));
            MySQLClass.cmd1.CommandText = "SELECT * FROM OrdersDetProfiles WHERE id = ?Id;";

            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            if (reader.Read())
            {
                prof = new OrdersDetProfiles();
                prof.Id = reader.GetInt64(0);
                prof.SubItemId = reader.GetValue<string>(1);
                prof.Quantity = reader.GetDouble(2);
                prof.Price = reader.GetDouble(3);
                prof.Height = reader.GetDouble(4);
                prof.theOrderId = reader.GetInt64(5);
                prof.theItemId = reader.GetValue<string>(6);
                prof.theDetId = reader.GetInt32(7);
            }
            reader.Close();

            return prof;
        }
        /// <summary>
        /// Returns how much of a sub-item is taken out, summing only negative quantities and
        /// returning the absolute value. For rows -3, -2.5 and +10 the sum is -5.5, so 5.5 is
        /// returned. A non-blank OrderId leaves that order out. Any failure yields 0.
        /// </summary>
        public static double GetQuantityReserved(string SubItemId, string theItemId, bool Reserved,string OrderId = "", string ColorStr = "",bool EnableOrderStatus = false, MySqlCommand cmd1 = null)
        {
            if (cmd1 is null) cmd1 = MySQLClass.cmd1;
            MySqlDataReader reader = null;

             // Only the profile's own order line is joined, so each profile row is counted once
             // inside the sum.
             string Color_Qry = string.IsNullOrWhiteSpace(ColorStr) ? "" : " JOIN ordersdet AS odet ON o.orderid = odet.theorderid AND odet.detid = prof.thedetid\r\n" +
                              "AND TRIM(SUBSTR(odet.Color, LOCATE('█', odet.Color) +1)) = ?ColorStr ";

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?SubItemId", SubItemId ?? ""));
            cmd1.Parameters.Add(new MySqlParameter("?theItemId", theItemId ?? ""));
            cmd1.Parameters.Add(new MySqlParameter("?ColorStr", ColorStr ?? ""));
            cmd1.Parameters.Add(new MySqlParameter("?OrderId", OrderId ?? ""));

            // Reserved only matters when EnableOrderStatus is true. The C# bool is written as True
            // or False, which MySQL reads as boolean keywords, so only orders whose status has
            // that Reserved flag are counted.
            cmd1.CommandText = "SELECT ABS(IFNULL(SUM(prof.quantity),0)) "+Environment.NewLine +
                              "FROM ordersdetprofiles AS prof "+Environment.NewLine
                              + "JOIN orders AS o ON o.orderid = prof.theorderid "+Environment.NewLine
                              + "AND prof.subitemid = ?SubItemId "
                              + "AND prof.theitemid = ?theItemId and prof.quantity < 0 "+Environment.NewLine
                              + " "+ Color_Qry + " "+Environment.NewLine 
                              + (EnableOrderStatus ? $"JOIN orderstatus AS os ON o.`orderstatus` = os.`id` AND os.Reserved =  {Reserved} " : "") 
                              + (string.IsNullOrWhiteSpace(OrderId) ? "" : " WHERE prof.theOrderId != ?OrderId ") + ";";
            try
            {
                reader = cmd1.ExecuteReader();
                if (reader.Read())
                {
                    return reader.GetDouble(0);
                }
            }
            catch
            {
            }
            finally 
            {
                reader?.Close();
            }
            return 0;
        }
        /// <summary>
        /// Returns every profile row of one order line for one item, ordered by Id ascending, or an
        /// empty list when none match. The reader is opened on the shared command.
        /// </summary>
        public static List<OrdersDetProfiles> AllOrdersDetProfiles(string invid, string ItemId, string idet)
        {
            List<OrdersDetProfiles> allProfiles =
                new List<OrdersDetProfiles>();

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?invid", invid ?? ""));
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemId", ItemId ?? ""));
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?idet", idet ?? ""));

            MySQLClass.cmd1.CommandText =
                "SELECT * FROM OrdersDetProfiles " +
                "WHERE theOrderId = ?invid AND theItemId = ?ItemId AND theDetId = ?idet ORDER BY Id ASC;";

            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            while (reader.Read())
            {
                OrdersDetProfiles prof = new OrdersDetProfiles();
                prof.Id = reader.GetInt64(0);
                prof.SubItemId = reader.GetValue<string>(1);
                prof.Quantity = reader.GetDouble(2);
                prof.Price = reader.GetDouble(3);
                prof.Height = reader.GetDouble(4);
                prof.theOrderId = reader.GetInt64(5);
                prof.theItemId = reader.GetValue<string>(6);
                prof.theDetId = reader.GetInt32(7);

                allProfiles.Add(prof);

            }
            reader.Close();

            return allProfiles;
        }
        /// <summary>
        /// Totals the quantities of one item, grouped by sub-item, order-status Reserved flag and
        /// direction. Positive quantities are labelled Buy and the rest Sell, and each group's
        /// absolute sum is returned. ColorStr is never bound as a parameter; its only effect is to
        /// add colour as a grouping column when it is not blank.
        /// </summary>
        public static Dictionary<string, double> GetQuantityColor(string theItemId,string ColorStr, MySqlCommand cmd1 = null)
        {
            Dictionary<string, double> dict_prf = new Dictionary<string, double>();
            if (cmd1 is null) cmd1 = MySQLClass.cmd1;
            MySqlDataReader reader = null;

             // Joins each profile to its own order line only when colour is wanted, so the colour
             // text can be read from that line.
             string Color_Qry = string.IsNullOrWhiteSpace(ColorStr) ? "" : "JOIN ordersdet AS odet ON o.orderid = odet.theorderid " +
                              "AND thedetid = detid ";

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?theItemId", theItemId ?? ""));

            // Without colour, the colour column is the empty string, so every key has an empty
            // middle part.
            cmd1.CommandText = @"
            SELECT prof.subitemid," + (!string.IsNullOrWhiteSpace(ColorStr) ? "TRIM(SUBSTR(odet.Color, LOCATE('█', odet.Color) +1))" : "''" )
                              + $@" AS color,IF(prof.quantity > 0,'Buy','Sell') AS typ,os.Reserved,ABS(IFNULL(SUM(prof.quantity),0)) AS qnt
            FROM ordersdetprofiles AS prof 
            JOIN orders AS o ON o.orderid = prof.theorderid AND prof.theitemid = ?theItemId 
            JOIN orderstatus AS os ON o.`orderstatus` = os.`id` 

            " + Color_Qry + @" 

            GROUP BY prof.subitemid" + (!string.IsNullOrWhiteSpace(ColorStr) ? ",color" : "") + @",os.Reserved,typ;
            ";
                try
                {
                    reader = cmd1.ExecuteReader();
                    while (reader.Read())
                    {
                        // Keys are sub-item, colour and type joined by "|", with the Reserved
                        // value appended right after the type without a separator. For example,
                        // "A1|Red|Sell" is followed by the flag, and "A1||Buy" is the form used
                        // when colour is off.
                        dict_prf.Add(reader.GetValue<string>(0) + "|" + reader.GetValue<string>(1) + "|" + reader.GetValue<string>(2) + reader.GetValue<string>(3),reader.GetDouble(4));
                    }
                    // On any error, including a duplicate key from Add, the rows gathered so far
                    // are returned through the fallback below.
                    return dict_prf;
                }
                catch
                {
            
                }
            finally
            {
                reader?.Close();
            }

            return dict_prf;
        }
        /// <summary>
        /// Copies all fields. Id is kept only when CopyDet is true; otherwise it stays 0.
        /// </summary>
        public static OrdersDetProfiles FromProf(OrdersDetProfiles oprof, bool CopyDet = false)
        {
            OrdersDetProfiles clsprof = new OrdersDetProfiles();
            if (CopyDet) clsprof.Id = oprof.Id;
            clsprof.SubItemId = oprof.SubItemId;
            clsprof.Quantity = oprof.Quantity;
            clsprof.Price = oprof.Price;
            clsprof.Height = oprof.Height;
            clsprof.theOrderId = oprof.theOrderId;
            clsprof.theItemId = oprof.theItemId;
            clsprof.theDetId = oprof.theDetId;
            return clsprof;
        }
        /// <summary>
        /// Same field mapping as FromProf, taking an invoice line as the source: theOrderId comes
        /// from its theInvoiceId.
        /// </summary>
        public static OrdersDetProfiles FromProfInvoice(InvoicesDetProfiles oprof, bool CopyDet = false)
        {
            OrdersDetProfiles clsprof = new OrdersDetProfiles();
            if (CopyDet) clsprof.Id = oprof.Id;
            clsprof.SubItemId = oprof.SubItemId;
            clsprof.Quantity = oprof.Quantity;
            clsprof.Price = oprof.Price;
            clsprof.Height = oprof.Height;
            clsprof.theOrderId = oprof.theInvoiceId;
            clsprof.theItemId = oprof.theItemId;
            clsprof.theDetId = oprof.theDetId;
            return clsprof;
        }
        /// <summary>
        /// Builds a new list with one copy per element, in the same order, through FromProf. A null
        /// list throws.
        /// </summary>
        public static List<OrdersDetProfiles> FromListProf(List<OrdersDetProfiles> listodetProf,bool CopyDet = false)
        {
            List<OrdersDetProfiles> listclone = new List<OrdersDetProfiles>();
            listodetProf.ForEach(it =>
            {
                listclone.Add(FromProf(it,CopyDet));
            });
            return listclone;
        }
        /// <summary>
        /// Converts each invoice profile line through FromProfInvoice, keeping the list order.
        /// </summary>
        public static List<OrdersDetProfiles> FromListProfFromInvoice(List<InvoicesDetProfiles> listidetProf, bool CopyDet = false)
        {
            List<OrdersDetProfiles> listclone = new List<OrdersDetProfiles>();
            listidetProf.ForEach(it =>
            {
                listclone.Add(FromProfInvoice(it, CopyDet));
            });
            return listclone;
        }
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS ordersdetprofiles (Id INT AUTO_INCREMENT," +
                                          "SubItemId VARCHAR(30),Quantity DOUBLE,Price DOUBLE,Height DOUBLE,theOrderId BIGINT,theItemId VARCHAR(30),theDetId INT" +
                                          ",PRIMARY KEY(theOrderId,theDetId,Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        /// <summary>
        /// Reports whether any row, in any order, uses the given SubItemId. It returns false both
        /// when no row is found and when the query fails.
        /// </summary>
        internal static async System.Threading.Tasks.Task<bool> isExist(string SubItemId)
        {
            System.Data.Common.DbDataReader Reader = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?SubItemId", SubItemId ?? ""));
                MySQLClass.cmd1.CommandText = "SELECT * FROM OrdersDetProfiles WHERE SubItemId = ?SubItemId LIMIT 1;";
                Reader = await MySQLClass.cmd1.ExecuteReaderAsync();
                // A null reader counts as not found. Otherwise, the first ReadAsync decides
                // whether a row exists.
                bool res = Reader != null;
                if (res) res = await Reader.ReadAsync();
                return res;
            }
            catch { }
            finally
            {
                // The reader is closed on every path, so the shared command's connection can run
                // its next query.
                Reader?.Close();
            }
            return false;
        }
    }
}
