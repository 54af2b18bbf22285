/*
 * Loads, saves, copies and totals order lines kept in the MySQL table ordersdet, along with its
 * archive table archivedordersdet and, for logged reads, a table whose name ends in "log". Each
 * instance is one line, and its odetProfList carries the line's profile rows, which insert and
 * update write right after the line itself. Most methods run on the shared command MySQLClass.cmd1
 * unless a command is passed in. They clear its parameters and overwrite its CommandText on every
 * call, so two of these calls must not overlap on one command, and any reader opened on it must be
 * closed before the next call. Read errors in the quantity helpers are swallowed and give 0 or an
 * empty result, while insert and update pass database errors on to the caller.
 */
namespace SelveLor.Classes
{
    using SelveLor.Classes.Database;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// One order line with its profiles; the instance methods write or remove this one line, keyed
    /// by theOrderId and DetId, and the static methods read, copy or total many lines at once.
    /// </summary>
    [Serializable]
    public class OrdersDet
    {
        /// <summary>
        /// DumpVal, DumpColor, SerialDumpVal and TotalQuan are held in memory only: no query here
        /// reads or writes them; SerialDumpVal is carried by both clone methods and TotalQuan only
        /// by orderDetFromOrderDet.
        /// </summary>
        public string DumpVal { get; set; }

        public string DumpColor { get; set; }

        public string SerialDumpVal { get; set; }

        /// <summary>
        /// Together with DetId this forms the key that update and delete match on.
        /// </summary>
        public long theOrderId { get; set; }

        public double Quantity { get; set; }

        public double TotalQuan { get; set; }

        /// <summary>
        /// Defaults to "B" in the constructor; ReadyOrderdetsForAcc picks lines whose status is "G"
        /// or starts with "M".
        /// </summary>
        public string Status { get; set; }

        public double Col1 { get; set; }

        public double Col2 { get; set; }

        public double Col3 { get; set; }

        public double Col4 { get; set; }

        public string Col5 { get; set; }

        public string Col6 { get; set; }

        public string SPCol7 { get; set; }

        /// <summary>
        /// FreeQuantityItem's unitid filter compares against this column, not against UnitId.
        /// </summary>
        public string SPCol8 { get; set; }

        public string SPCol9 { get; set; }

        public string Size { get; set; }

        /// <summary>
        /// GetQuantity24 and GetOrderQuantity24 compare only the text after the first block
        /// character of this value, while FreeQuantityItem matches it as a suffix.
        /// </summary>
        public string Color { get; set; }

        public string tSize { get; set; }

        public string tQnts { get; set; }

        public long UnitId { get; set; }

        public string Note1 { get; set; }

        public string Note2 { get; set; }

        /// <summary>
        /// Kept as a string; the constructor sets it to "0".
        /// </summary>
        public string InvCost { get; set; }

        public double Cost { get; set; }

        public double Price { get; set; }

        /// <summary>
        /// After insert this holds the id the database returned through LAST_INSERT_ID, which is
        /// then stamped on each profile row.
        /// </summary>
        public int DetId { get; set; }

        public int StoreId { get; set; }

        public int RefId { get; set; }

        public string theItemId { get; set; }

        /// <summary>
        /// Set from the current user at construction; rows read from the database overwrite it with
        /// the stored value.
        /// </summary>
        public int theUserId { get; set; }

        /// <summary>
        /// Profile rows of this line; insert and update rewrite them after the line, and
        /// retreiveOrderDetList fills it for each line it reads.
        /// </summary>
        public List<OrdersDetProfiles> odetProfList = new List<OrdersDetProfiles>();

        /// <summary>
        /// Builds an empty line with empty strings, unit 0, InvCost "0" and status "B"; it reads
        /// Global.UserParameter.CurrentUser, so a current user must be set before any line is
        /// created, including the ones made while reading rows or cloning.
        /// </summary>
        public OrdersDet()
        {
            // Blanking every text field means a line whose fields were never set holds empty
            // strings rather than null when it is saved or compared.
            this.Note1 = this.Note2 = this.Size = this.tSize
                = this.tQnts = this.SPCol7 = this.SPCol8 = this.SPCol9 = this.DumpVal = this.Size = this.Color = this.tSize = this.tQnts = "";

            this.UnitId = 0;
            this.Note2 = this.Note1 = "";
            this.DumpColor = "";
            this.InvCost = "0";
            this.theUserId = Global.UserParameter.CurrentUser.UserId;
            Status = "B";
            Col5 = "";
            Col6 = "";
        }

        /// <summary>
        /// Empties ordersdet and resets its counter, so the next inserted line gets DetId 1 again;
        /// any error is ignored and the caller gets no sign of it.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = $"DELETE FROM ordersdet;ALTER TABLE ordersdet AUTO_INCREMENT = 1;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
        }

        /// <summary>
        /// Removes just this line, matched on theOrderId and DetId, and returns false instead of
        /// throwing if the command fails; its profile rows are not touched here.
        /// </summary>
        public bool delete()
        {
            MySqlParameter p1, p2;
            try
            {
                MySQLClass.cmd1.CommandText = @"DELETE FROM ordersdet 
                        WHERE theOrderId = ?theOrderId
                        AND DetId = ?DetId;";

                // The shared command still carries the previous caller's parameters, so they are
                // cleared before this call's two are bound.
                MySQLClass.cmd1.Parameters.Clear();
                p1 = MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theOrderId", MySqlDbType.Int64));
                p1.Value = theOrderId;
                p2 = MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?DetId", MySqlDbType.Int32));
                p2.Value = DetId;

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Gives every line stored with StoreId '0' the store passed in, on the caller's command;
        /// returns true on success and false if the update throws.
        /// </summary>
        public static bool Repair(MySqlCommand cmd1, string StrId)
        {
            try
            {
                cmd1.CommandText = " UPDATE OrdersDet SET  StoreId = ?StrId where StoreId = '0' ";
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("?StrId", StrId);
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            { }
            return false;
        }

        /// <summary>
        /// Moves lines from one item id to another in both the live and the archive table, as one
        /// batch that binds the same two parameters twice; errors are ignored.
        /// </summary>
        public static void UpdateItemId(string OldId, string NewId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = $"UPDATE ordersdet SET theItemId = ?NewId WHERE theItemId = ?OldId;";
                MySQLClass.cmd1.CommandText += $"UPDATE archivedordersdet SET theItemId = ?NewId WHERE theItemId = ?OldId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?NewId", NewId);
                MySQLClass.cmd1.Parameters.AddWithValue("?OldId", OldId);
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
        }

        /// <summary>
        /// Copies this line and its profiles into archivedordersdet through insert, passing the
        /// lower-case table name so insert's archive check matches; any exception becomes a false
        /// result.
        /// </summary>
        public bool archive(MySqlCommand cmd1)
        {
            try
            {
                this.insert("ArchivedOrdersDet".ToLower(), cmd1);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the lines of one order sorted by DetId. With first set it reads TableName, or
        /// TableName plus "log" filtered by logid when logid is above 0; with first cleared it
        /// always reads archivedordersdet. If nothing is found on a first read and donttouch is
        /// false, it calls itself once more on the archive.
        /// </summary>
        public static List<OrdersDet> retreiveOrderDetList(long OrderID, bool first = true, long logid = 0, bool donttouch = false, string TableName = "ordersdet", MySqlCommand cmd1 = null)
        {
            var retList = new List<OrdersDet>();

            if (cmd1 == null)
            {
                cmd1 = MySQLClass.cmd1;
            }
            // A positive logid switches to the log table, for example ordersdet becomes
            // ordersdetlog, and also adds the logid filter to the query below.
            if (logid > 0)
            {
                TableName = TableName + "log";
            }
            if (first)
                cmd1.CommandText = "SELECT * FROM " + TableName + " WHERE theOrderId = ?theOrderId " + (logid > 0 ? " AND logid = ?LogId " : " ") + " ORDER BY DetId";
            else
                cmd1.CommandText = "SELECT * FROM archivedordersdet WHERE theOrderId = ?theOrderId ORDER BY DetId";

            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?theOrderId", OrderID));
            if (logid > 0)
            {
                cmd1.Parameters.Add(new MySqlParameter("?LogId", logid));
            }

            // The reader must be closed before the command's connection can run anything else,
            // since MySQL Connector allows one open reader per connection.
            var reader = cmd1.ExecuteReader();
            while (reader.Read())
            {
                var OD1 = new OrdersDet();

                OD1.DetId = reader.GetInt32(reader.GetOrdinal("DetId"));
                OD1.theOrderId = reader.GetInt64(reader.GetOrdinal("theOrderId"));
                // Reading with "as string" yields null for a NULL column instead of throwing, so
                // these text fields can come back null even though the constructor blanks them.
                OD1.theItemId = reader["theItemId"] as string;
                OD1.Quantity = reader.GetDouble(reader.GetOrdinal("Quantity"));
                OD1.Status = reader.GetValue<string>(reader.GetOrdinal("Status"));
                OD1.Col1 = reader.GetDouble(reader.GetOrdinal("Col1"));
                OD1.Col2 = reader.GetDouble(reader.GetOrdinal("Col2"));
                OD1.Col3 = reader.GetDouble(reader.GetOrdinal("Col3"));
                OD1.Col4 = reader.GetDouble(reader.GetOrdinal("Col4"));
                OD1.Col5 = reader["Col5"] as string;
                OD1.Col6 = reader["Col6"] as string;
                OD1.SPCol7 = reader["SPCol7"] as string;
                OD1.SPCol8 = reader["SPCol8"] as string;
                OD1.SPCol9 = reader["SPCol9"] as string;
                OD1.Size = reader["Size"] as string;
                OD1.Color = reader["Color"] as string;
                OD1.tSize = reader["tSize"] as string;
                OD1.tQnts = reader["tQnts"] as string;
                OD1.UnitId = reader.GetInt64(reader.GetOrdinal("UnitId"));
                OD1.Note1 = reader.GetValue<string>(reader.GetOrdinal("Note1"));
                OD1.Note2 = reader.GetValue<string>(reader.GetOrdinal("Note2"));
                OD1.InvCost = reader["InvCost"] as string;
                OD1.Cost = reader.GetDouble(reader.GetOrdinal("Cost"));
                OD1.Price = reader.GetDouble(reader.GetOrdinal("Price"));
                OD1.StoreId = reader.GetInt32(reader.GetOrdinal("StoreId"));
                OD1.RefId = reader.GetInt32(reader.GetOrdinal("RefId"));
                OD1.theUserId = reader.GetInt32(reader.GetOrdinal("theUserId"));

                retList.Add(OD1);
            }
            // Closing here, before the profile loads below, frees the connection for the further
            // reads that follow.
            reader.Close();

            // Profiles are loaded per line, keyed by the line's order id, item id and DetId as
            // strings.
            retList.ForEach(it =>
            {
                it.odetProfList = OrdersDetProfiles.AllOrdersDetProfiles(it.theOrderId.ToString(), it.theItemId, it.DetId.ToString());
            });

            // The archive fallback: for example, order 42 with no rows in ordersdet returns its
            // rows from archivedordersdet instead. The nested call passes first as false, so it
            // cannot recurse again, and it drops logid, so an empty log read also ends up on the
            // archive.
            if (!donttouch && retList.Count == 0 && first == true)
                return retreiveOrderDetList(OrderID, false, 0, false, "ordersdet", cmd1);

            return retList;
        }

        /// <summary>
        /// Removes every line of an order and then resets the table counter; returns false if
        /// either step throws. Profile rows are left as they are.
        /// </summary>
        public static bool deleteOrderDetList(long OrderID, MySqlCommand cmd1 = null)
        {
            MySqlParameter p1;
            try
            {
                if (cmd1 == null)
                    cmd1 = MySQLClass.cmd1;
                cmd1.Parameters.Clear();
                cmd1.CommandText = @"DELETE FROM ordersdet WHERE theOrderId = ?theOrderId;";
                p1 = cmd1.Parameters.Add(new MySqlParameter("?theOrderId", MySqlDbType.Int64));
                p1.Value = OrderID;

                cmd1.ExecuteNonQuery();

                // MySQL will not set the counter at or below the highest id still in the table, so
                // this pulls it down only to just above that maximum; for example, if the highest
                // remaining DetId is 30 and the counter stood at 45, the next line gets 31.
                cmd1.CommandText = @" ALTER TABLE ordersdet AUTO_INCREMENT = 1;";
                cmd1.ExecuteNonQuery();

                return true;

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes this line into tableName, reads back the new DetId, then writes each profile row
        /// for it. The default table is ordersdet; archive passes archivedordersdet.
        /// </summary>
        public void insert(string tableName = "ordersdet", MySqlCommand cmd1 = null)
        {
            MySqlParameter p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, p21, p22, p23;
            try
            {
                if (cmd1 == null)
                    cmd1 = MySQLClass.cmd1;

                // The table name is joined into the SQL text, and the trailing SELECT
                // LAST_INSERT_ID() lets ExecuteScalar below return the id that this INSERT
                // generated.
                cmd1.CommandText = @"INSERT INTO " + tableName + @" 
                         (theOrderId, DetId, Quantity, Status, Col1, Col2, Col3, Col4, Col5, Col6
                         ,SPCol7,SPCol8,SPCol9,Size,Color,tSize,tQnts,UnitId,Note1,Note2,InvCost, Cost, Price, StoreId, RefId, theItemId,theUserId)
                    VALUES (?theOrderId, ?DetId, ?Quantity, ?Status, ?Col1, ?Col2, ?Col3, ?Col4, ?Col5, ?Col6
                            ,?SPCol7,?SPCol8,?SPCol9,?Size,?Color,?tSize,?tQnts,?unitid,?note1,?note2,?InvCost, ?Cost, ?Price, ?StoreId, ?RefId, ?theItemId,?theUserId);";
                cmd1.CommandText += @"SELECT LAST_INSERT_ID();";


                // Parameters are bound by name, so the order in which they are added below does
                // not need to follow the column list.
                cmd1.Parameters.Clear();
                p1 = cmd1.Parameters.Add(new MySqlParameter("?theOrderId", MySqlDbType.Int64));
                p1.Value = theOrderId;
                p2 = cmd1.Parameters.Add(new MySqlParameter("?DetId", MySqlDbType.Int32));
                p2.Value = DetId;
                p3 = cmd1.Parameters.Add(new MySqlParameter("?Col1", MySqlDbType.Double));
                p3.Value = Col1;
                p4 = cmd1.Parameters.Add(new MySqlParameter("?Col2", MySqlDbType.Double));
                p4.Value = Col2;
                p5 = cmd1.Parameters.Add(new MySqlParameter("?Col3", MySqlDbType.Double));
                p5.Value = Col3;
                p6 = cmd1.Parameters.Add(new MySqlParameter("?Col4", MySqlDbType.Double));
                p6.Value = Col4;
                p7 = cmd1.Parameters.Add(new MySqlParameter("?Col5", MySqlDbType.String));
                p7.Value = Col5;
                p8 = cmd1.Parameters.Add(new MySqlParameter("?Col6", MySqlDbType.String));
                p8.Value = Col6;
                p9 = cmd1.Parameters.Add(new MySqlParameter("?SPCol7", MySqlDbType.String));
                p9.Value = SPCol7;
                p10 = cmd1.Parameters.Add(new MySqlParameter("?SPCol8", MySqlDbType.String));
                p10.Value = SPCol8;
                p11 = cmd1.Parameters.Add(new MySqlParameter("?SPCol9", MySqlDbType.String));
                p11.Value = SPCol9;
                p12 = cmd1.Parameters.Add(new MySqlParameter("?Size", MySqlDbType.String));
                p12.Value = Size;
                p13 = cmd1.Parameters.Add(new MySqlParameter("?Color", MySqlDbType.String));
                p13.Value = Color;
                p14 = cmd1.Parameters.Add(new MySqlParameter("?tSize", MySqlDbType.String));
                p14.Value = tSize;
                p15 = cmd1.Parameters.Add(new MySqlParameter("?tQnts", MySqlDbType.String));
                p15.Value = tQnts;
                p16 = cmd1.Parameters.Add(new MySqlParameter("?UnitId", MySqlDbType.Int64));
                p16.Value = UnitId;
                p17 = cmd1.Parameters.Add(new MySqlParameter("?Note1", MySqlDbType.String));
                p17.Value = Note1;
                p18 = cmd1.Parameters.Add(new MySqlParameter("?Note2", MySqlDbType.String));
                p18.Value = Note2;
                p19 = cmd1.Parameters.Add(new MySqlParameter("?InvCost", MySqlDbType.String));
                p19.Value = InvCost;
                p20 = cmd1.Parameters.Add(new MySqlParameter("?Cost", MySqlDbType.Double));
                p20.Value = Cost;
                p21 = cmd1.Parameters.Add(new MySqlParameter("?Price", MySqlDbType.Double));
                p21.Value = Price;
                p22 = cmd1.Parameters.Add(new MySqlParameter("?StoreId", MySqlDbType.Int32));
                p22.Value = StoreId;
                p23 = cmd1.Parameters.Add(new MySqlParameter("?RefId", MySqlDbType.Int32));
                p23.Value = RefId;
                cmd1.Parameters.Add(new MySqlParameter("?theItemId", MySqlDbType.VarChar)).Value = theItemId;
                cmd1.Parameters.Add(new MySqlParameter("?Quantity", MySqlDbType.Double)).Value = Quantity;
                cmd1.Parameters.Add(new MySqlParameter("?Status", MySqlDbType.String)).Value = Status;
                cmd1.Parameters.Add(new MySqlParameter("?theUserId", MySqlDbType.Int32)).Value = theUserId;

                try
                {
                    // If the insert or reading the id fails, the error is passed on and no
                    // profiles are written.
                    DetId = Convert.ToInt32(cmd1.ExecuteScalar());
                }
                catch (Exception ex)
                {
                    throw;
                }

                // Each profile gets the order id, the new DetId and the item id of this line
                // before it is written on the same command, so all profile rows point at the line
                // just inserted.
                foreach (var orderdetprof in odetProfList)
                {
                    // Outside the archive the profile Id is reset to 0, so the row is written as a
                    // new one; an archive copy keeps the original Id and tells INSERT it is
                    // writing to the archive.
                    if (!tableName.ToLower().Contains("archive"))
                        orderdetprof.Id = 0;
                    orderdetprof.theOrderId = theOrderId;
                    orderdetprof.theDetId = this.DetId;
                    orderdetprof.theItemId = theItemId;
                    orderdetprof.INSERT(tableName.ToLower().Contains("archive"), cmd1);
                }
            }
            catch (MySqlException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Overwrites every stored column of the line matched by DetId and theOrderId, then
        /// replaces its profile rows; those two key fields are only matched, never changed. A
        /// MySqlException is passed on to the caller.
        /// </summary>
        public void update(MySqlCommand cmd1 = null)
        {
            MySqlParameter p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, p21, p22, p23;
            try
            {
                if (cmd1 == null)
                    cmd1 = MySQLClass.cmd1;

                cmd1.CommandText = @"UPDATE ordersdet SET 
                              theItemId = ?theItemId, 
                              Quantity = ?Quantity, 
                              Status = ?Status, 
                              Col1 = ?Col1, 
                              Col2 = ?Col2, 
                              Col3 = ?Col3, 
                              Col4 = ?Col4, 
                              Col5 = ?Col5, 
                              Col6 = ?Col6, 
                             SPCol7 = ?SPCol7, 
	                        SPCol8 = ?SPCol8, 
	                        SPCol9 = ?SPCol9, 
	                        Size = ?Size, 
	                        Color = ?Color, 
	                        tSize = ?tSize, 
	                        tQnts = ?tQnts, 
                              UnitId = ?UnitId, 
                              Note1 = ?Note1, 
                              Note2 = ?Note2, 
                              InvCost = ?InvCost, 
                              Cost = ?Cost, 
                              Price = ?Price, 
                              StoreId = ?StoreId, 
                              RefId = ?RefId, 
                              theUserId = ?theUserId 
                              WHERE DetId = ?DetId AND theOrderId = ?theOrderId;";

                // The shared command may still hold parameters from an earlier call, so they are
                // cleared before this call binds its own.
                cmd1.Parameters.Clear();
                p1 = cmd1.Parameters.Add(new MySqlParameter("?theOrderId", MySqlDbType.Int64));
                p1.Value = theOrderId;
                p2 = cmd1.Parameters.Add(new MySqlParameter("?DetId", MySqlDbType.Int32));
                p2.Value = DetId;
                p3 = cmd1.Parameters.Add(new MySqlParameter("?Col1", MySqlDbType.Double));
                p3.Value = Col1;
                p4 = cmd1.Parameters.Add(new MySqlParameter("?Col2", MySqlDbType.Double));
                p4.Value = Col2;
                p5 = cmd1.Parameters.Add(new MySqlParameter("?Col3", MySqlDbType.Double));
                p5.Value = Col3;
                p6 = cmd1.Parameters.Add(new MySqlParameter("?Col4", MySqlDbType.Double));
                p6.Value = Col4;
                p7 = cmd1.Parameters.Add(new MySqlParameter("?Col5", MySqlDbType.String));
                p7.Value = Col5;
                p8 = cmd1.Parameters.Add(new MySqlParameter("?Col6", MySqlDbType.String));
                p8.Value = Col6;
                p9 = cmd1.Parameters.Add(new MySqlParameter("?SPCol7", MySqlDbType.String));
                p9.Value = SPCol7;
                p10 = cmd1.Parameters.Add(new MySqlParameter("?SPCol8", MySqlDbType.String));
                p10.Value = SPCol8;
                p11 = cmd1.Parameters.Add(new MySqlParameter("?SPCol9", MySqlDbType.String));
                p11.Value = SPCol9;
                p12 = cmd1.Parameters.Add(new MySqlParameter("?Size", MySqlDbType.String));
                p12.Value = Size;
                p13 = cmd1.Parameters.Add(new MySqlParameter("?Color", MySqlDbType.String));
                p13.Value = Color;
                p14 = cmd1.Parameters.Add(new MySqlParameter("?tSize", MySqlDbType.String));
                p14.Value = tSize;
                p15 = cmd1.Parameters.Add(new MySqlParameter("?tQnts", MySqlDbType.String));
                p15.Value = tQnts;
                p16 = cmd1.Parameters.Add(new MySqlParameter("?UnitId", MySqlDbType.Int64));
                p16.Value = UnitId;
                p17 = cmd1.Parameters.Add(new MySqlParameter("?Note1", MySqlDbType.String));
                p17.Value = Note1;
                p18 = cmd1.Parameters.Add(new MySqlParameter("?Note2", MySqlDbType.String));
                p18.Value = Note2;
                p19 = cmd1.Parameters.Add(new MySqlParameter("?InvCost", MySqlDbType.String));
                p19.Value = InvCost;
                p20 = cmd1.Parameters.Add(new MySqlParameter("?Cost", MySqlDbType.Double));
                p20.Value = Cost;
                p21 = cmd1.Parameters.Add(new MySqlParameter("?Price", MySqlDbType.Double));
                p21.Value = Price;
                p22 = cmd1.Parameters.Add(new MySqlParameter("?StoreId", MySqlDbType.Int32));
                p22.Value = StoreId;
                p23 = cmd1.Parameters.Add(new MySqlParameter("?RefId", MySqlDbType.Int32));
                p23.Value = RefId;
                cmd1.Parameters.Add(new MySqlParameter("?theItemId", MySqlDbType.VarChar)).Value = theItemId;
                cmd1.Parameters.Add(new MySqlParameter("?Quantity", MySqlDbType.Double)).Value = Quantity;
                cmd1.Parameters.Add(new MySqlParameter("?Status", MySqlDbType.String)).Value = Status;
                cmd1.Parameters.Add(new MySqlParameter("?theUserId", MySqlDbType.Int32)).Value = theUserId;

                // If no row matches the key, this changes nothing and no error is raised; the
                // profile steps below still run.
                cmd1.ExecuteNonQuery();

                // Only this line's profiles are deleted and inserted again below; the other lines
                // of the order keep theirs.
                cmd1.CommandText = "DELETE FROM OrdersDetProfiles WHERE theOrderId = ?theOrderId AND theDetId = ?DetId;";
                // The UPDATE's parameters are still on the command, so ?theOrderId and ?DetId bind
                // here without being added again.
                cmd1.ExecuteNonQuery();

                foreach (var orderdetprof in odetProfList)
                {
                    // Every profile is written as a new row with Id 0, into the live table rather
                    // than the archive.
                    orderdetprof.Id = 0;
                    orderdetprof.theOrderId = theOrderId;
                    orderdetprof.theDetId = this.DetId;
                    orderdetprof.theItemId = theItemId;
                    orderdetprof.INSERT(false, cmd1);
                }
            }
            catch (MySqlException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same check as the overload below, without returning the message.
        /// </summary>
        public bool checkValidationErrors()
        {
            var s = "";
            return checkValidationErrors(ref s);
        }

        /// <summary>
        /// Returns true when the line has a validation error, with the message placed in error;
        /// false means the line passed the check.
        /// </summary>
        public bool checkValidationErrors(ref string error)
        {
            error = "";
            // A blank item id, or one equal to the ItemId of a freshly constructed Items, counts
            // as a line that has no item chosen.
            if (string.IsNullOrWhiteSpace(this.theItemId) || this.theItemId.Equals(new Items().ItemId))
            {
                error += "لا يمكن أن يكون جزء الطلبية بدون صنف محدد. \n";
            }

            if (error.Equals(""))
                return false;

            return true;
        }

        /// <summary>
        /// Converts each invoice line with orderDetFromInvoiceDet, keeping their count and order.
        /// </summary>
        public static List<OrdersDet> getFromListInvoiceDet(List<InvoicesDet> listidet, bool CopyDet = false)
        {
            List<OrdersDet> listclone = new List<OrdersDet>();
            listidet.ForEach(it =>
                listclone.Add(orderDetFromInvoiceDet(it, CopyDet))
            );
            return listclone;
        }

        /// <summary>
        /// Builds a new order line from an invoice line. Only with CopyDet are the invoice id (as
        /// theOrderId) and DetId carried over; otherwise both stay 0. Cost is not copied and stays
        /// 0, and theUserId comes from the current user through the constructor.
        /// </summary>
        public static OrdersDet orderDetFromInvoiceDet(InvoicesDet invoicedet, bool CopyDet = false)
        {
            OrdersDet clone = new OrdersDet();
            if (CopyDet)
            {
                clone.theOrderId = invoicedet.theInvoiceId;
                clone.DetId = invoicedet.DetId;
            }
            clone.Col1 = invoicedet.Col1;
            clone.Col2 = invoicedet.Col2;
            clone.Col3 = invoicedet.Col3;
            clone.Col4 = invoicedet.Col4;
            clone.Col5 = invoicedet.Col5;
            clone.Col6 = invoicedet.Col6;
            clone.SPCol7 = invoicedet.SPCol7;
            clone.SPCol8 = invoicedet.SPCol8;
            clone.SPCol9 = invoicedet.SPCol9;
            clone.InvCost = invoicedet.InvCost;
            clone.Size = invoicedet.Size;
            clone.Color = invoicedet.Color;
            clone.tSize = invoicedet.tSize;
            clone.tQnts = invoicedet.tQnts;
            clone.UnitId = invoicedet.UnitId;
            clone.Note1 = invoicedet.Note1;
            clone.Note2 = invoicedet.Note2;
            clone.Price = invoicedet.Price;
            clone.Quantity = invoicedet.Quantity;
            clone.Status = invoicedet.Status;
            clone.theItemId = invoicedet.theItemId;
            clone.StoreId = invoicedet.StoreId;
            clone.InvCost = invoicedet.InvCost;
            clone.SerialDumpVal = invoicedet.SerialDumpVal;

            // Profiles are converted as well, with CopyDet passed on so they follow the same copy
            // rule.
            clone.odetProfList = OrdersDetProfiles.FromListProfFromInvoice(invoicedet.idetProfList, CopyDet);

            return clone;
        }

        /// <summary>
        /// Clones each line with orderDetFromOrderDet, keeping their count and order.
        /// </summary>
        public static List<OrdersDet> getFromListOrderDet(List<OrdersDet> listidet, bool CopyDet = false)
        {
            List<OrdersDet> listclone = new List<OrdersDet>();
            listidet.ForEach(it =>
                listclone.Add(orderDetFromOrderDet(it, CopyDet))
            );
            return listclone;
        }

        /// <summary>
        /// Clones an order line, including Cost, TotalQuan and theUserId. The order id and DetId
        /// are copied only with CopyDet; RefId, DumpVal and DumpColor are not copied and keep the
        /// constructor defaults.
        /// </summary>
        public static OrdersDet orderDetFromOrderDet(OrdersDet orderdet, bool CopyDet = false)
        {
            OrdersDet clone = new OrdersDet();
            if (CopyDet)
            {
                clone.theOrderId = orderdet.theOrderId;
                clone.DetId = orderdet.DetId;
            }
            clone.Col1 = orderdet.Col1;
            clone.Col2 = orderdet.Col2;
            clone.Col3 = orderdet.Col3;
            clone.Col4 = orderdet.Col4;
            clone.Col5 = orderdet.Col5;
            clone.Col6 = orderdet.Col6;
            clone.SPCol7 = orderdet.SPCol7;
            clone.SPCol8 = orderdet.SPCol8;
            clone.SPCol9 = orderdet.SPCol9;
            clone.Size = orderdet.Size;
            clone.Color = orderdet.Color;
            clone.tSize = orderdet.tSize;
            clone.tQnts = orderdet.tQnts;
            clone.UnitId = orderdet.UnitId;
            clone.Note1 = orderdet.Note1;
            clone.Note2 = orderdet.Note2;
            clone.Cost = orderdet.Cost;
            clone.Price = orderdet.Price;
            clone.Quantity = orderdet.Quantity;
            clone.Status = orderdet.Status;
            clone.theItemId = orderdet.theItemId;
            clone.StoreId = orderdet.StoreId;
            clone.InvCost = orderdet.InvCost;
            clone.SerialDumpVal = orderdet.SerialDumpVal;
            clone.theUserId = orderdet.theUserId;
            clone.TotalQuan = orderdet.TotalQuan;

            // The profile list is copied through FromListProf, so the clone does not hold the
            // original's list object.
            clone.odetProfList = OrdersDetProfiles.FromListProf(orderdet.odetProfList, CopyDet);

            return clone;
        }

        /// <summary>
        /// Returns the lines of every order whose theAccountId equals accName, optionally limited
        /// to one order type, where the status is "G" or starts with "M" or the item type is
        /// 'a_al'. Profiles are not loaded for these lines.
        /// </summary>
        public static List<OrdersDet> ReadyOrderdetsForAcc(string accName, string type)
        {
            List<OrdersDet> a = new List<OrdersDet>();

            var fileds = $"theOrderId, Quantity, Status, Col1, Col2, Col3, Col4, Col5, Col6" +
               $"";

            // theUserId is qualified with ordersdet so that it is read from the line table in this
            // three-table join.
            fileds = $"{fileds},SPCol7,SPCol8,SPCol9,Size,Color,tSize,tQnts,UnitId,Note1,Note2,InvCost, Cost, Price, DetId, StoreId, RefId, theItemId,ordersdet.theUserId ";

            // An empty type leaves out the order type filter; ?type is still bound below but is
            // then unused.
            MySQLClass.cmd1.CommandText = @"SELECT " + fileds + " FROM ordersdet,orders,items " +
                $" Where theOrderId = OrderId AND theItemId=itemId  AND theAccountId = ?accName {(type == "" ? "" : " AND ordertype = ?type ")}" +
                " AND (Status = 'G' OR STATUS LIKE 'M%' OR itemType = 'a_al');";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?accName", accName);
            MySQLClass.cmd1.Parameters.AddWithValue("?type", type);

            var reader = MySQLClass.cmd1.ExecuteReader();
            while (reader.Read())
            {
                var OD1 = new OrdersDet();

                OD1.DetId = reader.GetInt32(reader.GetOrdinal("DetId"));
                OD1.theOrderId = reader.GetInt64(reader.GetOrdinal("theOrderId"));
                OD1.theItemId = reader["theItemId"] as string;
                OD1.Quantity = reader.GetDouble(reader.GetOrdinal("Quantity"));
                OD1.Status = reader.GetValue<string>(reader.GetOrdinal("Status"));
                OD1.Col1 = reader.GetDouble(reader.GetOrdinal("Col1"));
                OD1.Col2 = reader.GetDouble(reader.GetOrdinal("Col2"));
                OD1.Col3 = reader.GetDouble(reader.GetOrdinal("Col3"));
                OD1.Col4 = reader.GetDouble(reader.GetOrdinal("Col4"));
                OD1.Col5 = reader["Col5"] as string;
                OD1.Col6 = reader["Col6"] as string;
                OD1.SPCol7 = reader["SPCol7"] as string;
                OD1.SPCol8 = reader["SPCol8"] as string;
                OD1.SPCol9 = reader["SPCol9"] as string;
                OD1.Size = reader["Size"] as string;
                OD1.Color = reader["Color"] as string;
                OD1.tSize = reader["tSize"] as string;
                OD1.tQnts = reader["tQnts"] as string;
                OD1.UnitId = reader.GetInt64(reader.GetOrdinal("UnitId"));
                OD1.Note1 = reader.GetValue<string>(reader.GetOrdinal("Note1"));
                OD1.Note2 = reader.GetValue<string>(reader.GetOrdinal("Note2"));
                OD1.InvCost = reader["InvCost"] as string;
                OD1.Cost = reader.GetDouble(reader.GetOrdinal("Cost"));
                OD1.Price = reader.GetDouble(reader.GetOrdinal("Price"));
                OD1.StoreId = reader.GetInt32(reader.GetOrdinal("StoreId"));
                OD1.RefId = reader.GetInt32(reader.GetOrdinal("RefId"));
                OD1.theUserId = reader.GetInt32(reader.GetOrdinal("theUserId"));

                a.Add(OD1);
            }
            reader.Close();
            return a;
        }

        /// <summary>
        /// Sums the Quantity of all lines of an item, rounded to 3 decimals. Each optional filter
        /// applies only when given: store (when above 0), account (which joins orders), color
        /// suffix, size and unit (compared against SPCol8). A query error or no rows give 0.
        /// </summary>
        public static double FreeQuantityItem(string itemId, long storeId = 0, string itemColor = "", string itemSize = "", string AccID = "", string unitid = "")
        {
            double freeqnt = 0;
            var storeIdStr = "";
            if (storeId > 0)
            {
                // storeId is a long, so it is written into the SQL as a plain number rather than
                // bound as a parameter.
                storeIdStr = $" AND StoreId = {storeId.ToString()}";
            }
            MySqlDataReader rdr = null;
            // The color filter uses LIKE '%' followed by the given value, so it matches any stored
            // color that ends with it; for example "Red" also matches "Dark Red".
            MySQLClass.cmd1.CommandText = $" SELECT IFNULL(ROUND(SUM(Quantity),3),0) " +
                $" FROM ordersdet {(!string.IsNullOrWhiteSpace(AccID) ? " JOIN orders ON orderid = theorderid" : "")}" +
                $" WHERE theItemId = ?itemId {storeIdStr} " +
                $" {(!string.IsNullOrWhiteSpace(AccID) ? " AND theaccountid = ?AccID" : "")}" +
                $" {(itemColor.Equals("") ? "" : " AND Color LIKE CONCAT('%', ?itemColor) ")}" +
                $" {(itemSize.Equals("") ? "" : " AND Size = ?itemSize ")}" +
                $" {(unitid.Equals("") ? "" : " AND spcol8 = ?unitid ")};";
            // All five parameters are bound every time, even when their clause was left out of the
            // SQL.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?itemId", itemId);
            MySQLClass.cmd1.Parameters.AddWithValue("?AccID", AccID);
            MySQLClass.cmd1.Parameters.AddWithValue("?itemColor", itemColor);
            MySQLClass.cmd1.Parameters.AddWithValue("?itemSize", itemSize);
            MySQLClass.cmd1.Parameters.AddWithValue("?unitid", unitid);

            // On error the reader is closed if it was opened, and the 0 set above is returned.
            try
            {
                rdr = MySQLClass.cmd1.ExecuteReader();
                if (rdr.Read())
                {
                    freeqnt = rdr.GetDouble(0);
                }
                rdr.Close();
            }
            catch (Exception exc)
            {
                rdr?.Close();
            }
            return freeqnt;
        }

        /// <summary>
        /// Totals the quantities of an item across orders, split by sign: each row's key is "Buy"
        /// for positive quantities or "Sell" for zero and negative ones, followed by the reserved
        /// flag of the order status when EnableOrderStatus is set, or by 0 otherwise.
        /// </summary>
        public static Dictionary<string, double> GetQuantity24(string theItemId, string StoreId = "", string ColorStr = "", string SizeStr = "", string UnitId = "", string OrderId = "", bool EnableOrderStatus = false, MySqlCommand cmd1 = null)
        {
            var retDic = new Dictionary<string, double>();

            if (cmd1 == null)
            {
                cmd1 = MySQLClass.cmd1;
            }

            // Parameters are bound from the raw inputs first, because the same variables are then
            // replaced by their SQL clause text.
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?theItemId", theItemId);
            cmd1.Parameters.AddWithValue("?StoreId", StoreId);
            cmd1.Parameters.AddWithValue("?ColorStr", ColorStr);
            cmd1.Parameters.AddWithValue("?SizeStr", SizeStr);
            cmd1.Parameters.AddWithValue("?UnitId", UnitId);
            cmd1.Parameters.AddWithValue("?OrderId", OrderId);

            // Each filter becomes a clause only when its input is not blank; a blank input leaves
            // the clause out, so that filter matches everything.
            StoreId = string.IsNullOrWhiteSpace(StoreId) ? "" : " AND odet.StoreId = ?StoreId ";
            // LOCATE returns the position of the first block character, so the comparison uses the
            // trimmed text after it; if the character is missing, LOCATE gives 0 and the whole
            // value is compared.
            ColorStr = string.IsNullOrWhiteSpace(ColorStr) ? "" : " AND TRIM(SUBSTR(odet.Color, LOCATE('█', odet.Color) +1)) = ?ColorStr ";
            SizeStr = string.IsNullOrWhiteSpace(SizeStr) ? "" : " AND odet.Size = ?SizeStr ";
            UnitId = string.IsNullOrWhiteSpace(UnitId) ? "" : " AND odet.UnitId = ?UnitId ";
            // A given OrderId is excluded rather than selected, so the totals leave out the order
            // currently being edited.
            OrderId = string.IsNullOrWhiteSpace(OrderId) ? "" : " AND odet.theorderid != ?OrderId ";

            MySqlDataReader rdr = null;
            // With EnableOrderStatus, orders are also joined to orderstatus and grouped by its
            // Reserved value as well as by the Buy or Sell label.
            cmd1.CommandText = $@"
                    SELECT IF(odet.quantity > 0,'Buy','Sell') AS typ,{(EnableOrderStatus ? "os.Reserved" : "'0'")},IFNULL(SUM(odet.quantity),0) AS qnt

                    FROM ordersdet AS odet
                    JOIN orders AS o ON o.orderid = odet.theorderid 
                    AND odet.theitemid = ?theItemId {OrderId} {StoreId} {ColorStr} {SizeStr} {UnitId}
                    {(EnableOrderStatus ? "JOIN orderstatus AS os ON o.`orderstatus` = os.`id`" : "")} 

                    GROUP BY {(EnableOrderStatus ? "os.Reserved," : "")}typ;
            ";
            try
            {
                rdr = cmd1.ExecuteReader();

                while (rdr.Read())
                {
                    // The key joins the label with the second column read as an int; with status
                    // disabled that column is the literal '0', so keys look like Buy0 and Sell0.
                    retDic.Add($"{rdr.GetValue<string>(0)}{rdr.GetValue<int>(1)}", rdr.GetDouble(2));
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                rdr?.Close();
            }
            return retDic;
        }

        /// <summary>
        /// Returns the single summed quantity of an item with the same optional filters as
        /// GetQuantity24, and with EnableOrderStatus only counts orders whose status Reserved flag
        /// equals Reserved. A query error or no rows give 0.
        /// </summary>
        public static double GetOrderQuantity24(string theItemId, string StoreId = "", string ColorStr = "", string SizeStr = "", string UnitId = "", string OrderId = "", bool EnableOrderStatus = false, bool Reserved = false, MySqlCommand cmd1 = null)
        {
            var retDic = new Dictionary<string, double>();

            if (cmd1 == null)
            {
                cmd1 = MySQLClass.cmd1;
            }

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?theItemId", theItemId);
            cmd1.Parameters.AddWithValue("?StoreId", StoreId);
            cmd1.Parameters.AddWithValue("?ColorStr", ColorStr);
            cmd1.Parameters.AddWithValue("?SizeStr", SizeStr);
            cmd1.Parameters.AddWithValue("?UnitId", UnitId);
            cmd1.Parameters.AddWithValue("?OrderId", OrderId);

            StoreId = string.IsNullOrWhiteSpace(StoreId) ? "" : " AND odet.StoreId = ?StoreId ";
            ColorStr = string.IsNullOrWhiteSpace(ColorStr) ? "" : " AND TRIM(SUBSTR(odet.Color, LOCATE('█', odet.Color) +1)) = ?ColorStr ";
            SizeStr = string.IsNullOrWhiteSpace(SizeStr) ? "" : " AND odet.Size = ?SizeStr ";
            UnitId = string.IsNullOrWhiteSpace(UnitId) ? "" : " AND odet.UnitId = ?UnitId ";
            OrderId = string.IsNullOrWhiteSpace(OrderId) ? "" : " AND odet.theorderid != ?OrderId ";

            MySqlDataReader rdr = null;
            // Reserved is written into the SQL as the C# text True or False, which MySQL reads as
            // a boolean literal.
            cmd1.CommandText = $@"
                    SELECT IFNULL(SUM(odet.quantity),0) AS qnt

                    FROM ordersdet AS odet
                    JOIN orders AS o ON o.orderid = odet.theorderid 
                    AND odet.theitemid = ?theItemId {OrderId} {StoreId} {ColorStr} {SizeStr} {UnitId}
                    {(EnableOrderStatus ? $"JOIN orderstatus AS os ON o.`orderstatus` = os.`id` AND os.Reserved =  {Reserved} " : "")} ;
            ";
            try
            {
                rdr = cmd1.ExecuteReader();

                if (rdr.Read())
                {
                    // Returning here still runs the finally block, so the reader is closed on
                    // every path.
                    return rdr.GetDouble(0);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                rdr?.Close();
            }
            return 0;
        }

        /// <summary>
        /// Tells whether any row of Table uses the item; the table name is joined into the SQL, and
        /// any error gives false.
        /// </summary>
        public bool CheckExistForItems(string ItemID, string Table = "ordersdet")
        {
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM " + Table + " WHERE theItemId = ?ItemID)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemID", ItemID);
                var reader = MySQLClass.cmd1.ExecuteReader();
                // SELECT EXISTS always returns one row holding 1 or 0, so the result is true only
                // when that value is 1.
                if (reader.HasRows)
                {
                    reader.Read();
                    var c = reader.GetInt32(0);
                    reader.Close();

                    if (c == 1)
                        return true;

                    return false;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Exports the lines of the listed orders as one comma-separated string, newest order id
        /// first. An empty or blank Ids string gives an empty result without running a query.
        /// </summary>
        public static string ExportOrdersDet(string Ids)
        {
            var r = "";
            if (string.IsNullOrWhiteSpace(Ids))
                return "";

            var idParams = new List<string>();
            MySQLClass.cmd1.Parameters.Clear();
            // Each id is trimmed and stripped of single quotes, then bound as its own parameter;
            // for example "'5', '7'" binds ?Id0 = "5" and ?Id1 = "7" and builds IN (?Id0,?Id1).
            foreach (var id in Ids.Split(','))
            {
                var paramName = "?Id" + idParams.Count;
                idParams.Add(paramName);
                MySQLClass.cmd1.Parameters.AddWithValue(paramName, id.Trim().Trim('\''));
            }

            MySQLClass.cmd1.CommandText = "Select Odet.* " + Environment.NewLine
                        + " FROM ordersdet AS odet" + Environment.NewLine
                        + " Where odet.theorderid IN (" + string.Join(",", idParams) + ")" + Environment.NewLine
                        + " ORDER BY odet.theorderid DESC;";

            var reader = MySQLClass.cmd1.ExecuteReader();

            // Columns are read by position from odet.*, so the output depends on the physical
            // column order of ordersdet: positions 0 to 9 and 21 to 26, each followed by a comma,
            // with nothing else separating one row from the next.
            while (reader.Read())
            {
                r += reader.GetValue<string>(0) + ",";
                r += reader.GetValue<string>(1) + ",";
                r += reader.GetValue<string>(2) + ",";
                r += reader.GetValue<string>(3) + ",";
                r += reader.GetValue<string>(4) + ",";
                r += reader.GetValue<string>(5) + ",";
                r += reader.GetValue<string>(6) + ",";
                r += reader.GetValue<string>(7) + ",";
                // Only positions 8 and 9 are checked for NULL and written as empty text.
                r += (reader.IsDBNull(8) ? "" : reader.GetValue<string>(8)) + ",";
                r += (reader.IsDBNull(9) ? "" : reader.GetValue<string>(9)) + ",";
                r += reader.GetValue<string>(21) + ",";
                r += reader.GetValue<string>(22) + ",";
                r += reader.GetValue<string>(23) + ",";
                r += reader.GetValue<string>(24) + ",";
                r += reader.GetValue<string>(25) + ",";
                r += reader.GetValue<string>(26) + ",";
            }
            reader.Close();
            return r;
        }

        /// <summary>
        /// Lists the column names of any table named ordersdet from INFORMATION_SCHEMA, in the
        /// order the server returns them.
        /// </summary>
        public static List<string> listColName()
        {
            var listString = new List<string>();

            MySQLClass.cmd1.CommandText = @" SELECT COLUMN_NAME " +
                                           " FROM INFORMATION_SCHEMA.COLUMNS " +
                                          " WHERE TABLE_NAME = 'ordersdet';";

            var reader = MySQLClass.cmd1.ExecuteReader();
            while (reader.Read())
            {
                listString.Add(reader.GetValue<string>(0));
            }
            reader.Close();

            return listString;
        }
    }
}
