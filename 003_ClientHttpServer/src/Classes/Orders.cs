/*
 * Maps order header rows between the orders, archivedorders and orderslog tables and Orders
 * objects, and also runs a set of static report and lookup queries over orders and their details.
 * Every query runs on one shared MySqlCommand, usually MySQLClass.cmd1, whose CommandText and
 * Parameters each method overwrites, so calls must not overlap and each reader must be closed
 * before the next command runs on that connection. Loading goes from retreiveOrder or ListOrders
 * through retreiveOrderDetList into OrdersDet. Saving goes through insert or update, which write
 * the header first and then write every OrdersDet in OrderDetailList under the same OrderId. The
 * theUserId field is a comma-wrapped id list that addUserId and removeUserId edit and that
 * allOrders matches with LIKE.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using ClientHttpServer.Classes.Database;
using MySql.Data.MySqlClient;
using System.Data;
using ClientHttpServer.Global;

namespace ClientHttpServer.Classes
{
    /// <summary>
    /// One order header plus its detail lines. Most instance methods write or read through the
    /// shared MySQLClass.cmd1 unless a command is passed in. The static methods build report tables
    /// or scalar lookups from the same tables.
    /// </summary>
    [Serializable]
    public class Orders
    {
        /// <summary>
        /// Zero on a new object until insert fills it from LAST_INSERT_ID(), unless insert is
        /// called with withId, in which case the caller's value is written as is.
        /// </summary>
        public long OrderId { get; set; }
        public string OrderNote { get; set; }
        /// <summary>
        /// Kept as a string. checkValidationErrors rejects a blank value or the id of a freshly
        /// constructed Accounts object.
        /// </summary>
        public string theAccountId { get; set; }
        public DateTime OrderDate { get; set; }
        /// <summary>
        /// Both dates default to the moment of construction. retreiveOrder and ListOrders overwrite
        /// them from the row.
        /// </summary>
        public DateTime GetDate { get; set; }
        /// <summary>
        /// The constructor defaults both to 1. insert and update write them back unchanged.
        /// </summary>
        public int CurrId { get; set; }
        public double CurrVal { get; set; }
        public string orderType { get; set; }
        public string ManualId { get; set; }
        /// <summary>
        /// Ids of the users tied to this order, each wrapped in commas, for example ",5,12,". The
        /// leading and trailing commas let a LIKE '%,5,%' match an id exactly and not as part of
        /// 15.
        /// </summary>
        public string theUserId { get; set; }
        /// <summary>
        /// Joined to orderstatus.Id in the list and address queries. allOrders filters on it by
        /// exact value or by an id list.
        /// </summary>
        public long orderstatus { get; set; }
        /// <summary>
        /// Joined to orderoutdate.id when allOrders is asked to order by delivery date. Defaults to
        /// 0.
        /// </summary>
        public int outdateId { get; set; }
        /// <summary>
        /// A NULL column is read back as an empty string, unlike OrderNote and ManualId, which come
        /// back null.
        /// </summary>
        public string NoteInVis { get; set; }
        public int ImagesCount { get; set; }
        /// <summary>
        /// Never written to the database. Only retreiveOrder sets it, when the lookup falls back to
        /// archivedorders.
        /// </summary>
        public bool archived { get; set; }
        
        /// <summary>
        /// Held in memory and written out only by insert or update. Both write every entry of the
        /// list as detail rows.
        /// </summary>
        public List<OrdersDet> OrderDetailList { get; set; }
        
        /// <summary>
        /// These values travel only through JSON under the names given in the attributes. No query
        /// in this class reads or writes them.
        /// </summary>
        [JsonPropertyName("TaxId")]
        public int DumpTaxId { get; set; }
        [JsonPropertyName("DiscountId")]
        public int DumpDiscountId { get; set; }
        [JsonPropertyName("DiscountValue")]
        public string DumpDiscValue { get; set; }
        public bool DumpProd { get; set; }
        /// <summary>
        /// Set by ListOrders only when a log id is given. It is then passed on so each log entry
        /// loads the details of the same log id.
        /// </summary>
        public long Dumplogid { get; set; }


        /// <summary>
        /// Fills every persisted column with a default, so a new order can go to insert without
        /// null columns. It reads UserParameter.CurrentUser, so a current user must exist before
        /// any Orders is built, including the ones the readers build and then overwrite.
        /// </summary>
        public Orders()
        {
            OrderDate = DateTime.Now;
            GetDate = DateTime.Now;
            NoteInVis = "";
            OrderNote = "";
            CurrId = 1;
            CurrVal = 1;
            NoteInVis = "";
            ImagesCount = 0;
            // The creator becomes the only user in the list. For user 7 this gives ",7,", the form
            // that addUserId and removeUserId expect.
            theUserId = "," + UserParameter.CurrentUser.UserId.ToString() + ",";
            archived = false;
            DumpProd = false;
            orderstatus = 0;
            outdateId = 0;
            ManualId = "";
            // Always a new, empty list, so AddDetail and the copy methods can add to it without a
            // null check.
            OrderDetailList = new List<OrdersDet>();
        }

        /**
         * Add the id of another user who dealt with this order
         * @param userId
         */
        public void addUserId(int userId)
        {
            // The id is searched with a comma on each side, so adding 1 to ",5,12," is not blocked
            // by the "1" inside "12". The result is ",5,12,1,". This relies on the string ending
            // in a comma.
            if (theUserId.Contains("," + userId.ToString() + ","))
            {
                return;
            }
            theUserId = theUserId + userId.ToString() + ",";
        }

        /**
         * Clone current object
         * @return
         */
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy. The copy shares the same OrderDetailList
            // instance, so editing details through either object changes both. orderFromorder
            // builds a separate list instead.
            return this.MemberwiseClone();
        }

        /**
         * Remove all user ids
         */
        public void removeAllUsers()
        {
            // A single comma, not an empty string, so a later addUserId(3) yields ",3," and keeps
            // the comma-wrapped form.
            theUserId = ",";
        }

        /**
         * Remove a specific user id
         * @param userId
         */
        public void removeUserId(int userId)
        {
            // startIndex holds the position of the last comma seen. At each new comma, the text
            // between the two commas is compared with the id. Trace for ",5,12," removing 12: at
            // i=2 the text is "5", so startIndex becomes 2. At i=5 the text is "12", which
            // matches, so the result is ",5" + "," = ",5,". Only the first match is removed, and
            // an absent id leaves the string unchanged.
            int startIndex = 0;
            for (int i = (startIndex + 1); i < theUserId.Length; i++)
            {
                if (theUserId[i] == ',')
                {
                    if(theUserId.Substring(startIndex + 1, i - startIndex -1) == userId.ToString())
                    {
                        // Keeps everything before the earlier comma and everything from the later
                        // comma on, so exactly one id and one comma are dropped.
                        theUserId = theUserId.Substring(0, startIndex) + theUserId.Substring(i);
                        return;
                    }
                    else
                    {
                        startIndex = i;
                        continue;
                    }
                }
            }
        }

        /**
            * Reterive all order details for this order
            * @return
            */
        private List<OrdersDet> retreiveOrderDetList(long logid = 0, MySqlCommand cmd1 = null)
        {
            // Loads this order's detail rows from the ordersdet table through OrdersDet, passing
            // the log id and the same command on. The caller must have closed any open reader on
            // that command first.
            return OrdersDet.retreiveOrderDetList(OrderId, true, logid, false, "ordersdet", cmd1);
        }

        /**
            * Add new order detail to the orderDetails
            * you must call add again in order to save it to the database
            * @param det
            * @return
            */
        public void AddDetail(OrdersDet det)
        {
            // A detail that reports validation errors is dropped silently, with nothing to tell
            // the caller. Nothing is saved here either: the list is written only by a later insert
            // or update.
            if (det.checkValidationErrors()) return;
            // For an order that is not yet saved, this is still 0. insert reassigns theOrderId on
            // every detail once the new id is known.
            det.theOrderId = this.OrderId;
            OrderDetailList.Add(det);
        }

        /**
         * check validation errors
         * @return
         */
        public bool checkValidationErrors()
        {
            // Convenience overload for callers that need only the yes/no answer and not the
            // message.
            string error = "";
            return checkValidationErrors(ref error);
        }

        /**
         * Check for any validation errors, true for yes, false for no
         * @return
         */
        public bool checkValidationErrors(ref string error)
        {
            // Messages are added one per failed rule, each ending in a newline. The result is true
            // exactly when at least one message was added. At present the only rule is that the
            // order has an account that is not the default Accounts id.
            error = "";
            if (string.IsNullOrWhiteSpace(theAccountId) || theAccountId.Equals(new Accounts().AccountId))
            {
                error += "لا يمكن أن تكون الطلبية بدون حساب مسجلة لصالحه.\n";
            }

            if (error.Equals("")) return false;
            else return true;
        }

        /**
         * Retreive order by OrderId
         * @param ID
         * @return
         */
        public static Orders retreiveOrder(long ID, bool first = true, long logid = 0, MySqlCommand cmd1 = null)
        {
            // Looks in the live table first. When logid is above 0 it looks in orderslog instead,
            // matching both OrderId and logid. If no row is found, the method calls itself once
            // with first=false to read archivedorders and marks the result archived. It returns
            // null when neither table has the order.
            Orders order = null;
            MySqlDataReader mySqlDataReader;
            string tableName = "orders";
            if (cmd1 == null)
            {
                // With no command passed in, the shared global command is used. Its previous text
                // and parameters are replaced below.
                cmd1 = MySQLClass.cmd1;
            }
            if (logid > 0)
            {
                tableName += "log";
            }
            if (first)
            {
                // Only the live or log path has a log id filter. The archive path below matches on
                // OrderId alone.
                cmd1.CommandText = "SELECT * FROM " + tableName + " WHERE OrderId = ?ID " + (logid > 0 ? " AND logid = ?LogId " : " ") + " LIMIT 1;";
            }
            else
            {
                cmd1.CommandText = "SELECT * FROM archivedorders WHERE OrderId = ?ID  LIMIT 1;";
            }
            // The shared command may still hold parameters from an earlier query. Clearing them
            // keeps stale values from binding to this statement.
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            if (logid > 0)
            {
                cmd1.Parameters.Add(new MySqlParameter("?LogId", logid));
            }
            mySqlDataReader = cmd1.ExecuteReader();
            if (mySqlDataReader.Read())
            {
                order = new Orders();
                order.OrderId = mySqlDataReader.GetInt64(mySqlDataReader.GetOrdinal("OrderId"));
                order.OrderDate = mySqlDataReader.GetDateTime(mySqlDataReader.GetOrdinal("OrderDate"));
                // The "as string" cast turns a database NULL into null for these text fields. Only
                // NoteInVis is normalised to "".
                order.OrderNote = mySqlDataReader["OrderNote"] as string;
                order.orderType = mySqlDataReader["orderType"] as string;
                order.theAccountId = mySqlDataReader["theAccountId"] as string;
                order.GetDate = mySqlDataReader.GetDateTime(mySqlDataReader.GetOrdinal("GetDate"));
                order.CurrId = mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("CurrId"));
                order.CurrVal = mySqlDataReader.GetDouble(mySqlDataReader.GetOrdinal("CurrVal"));
                order.ManualId = mySqlDataReader["ManualId"] as string;
                order.theUserId = mySqlDataReader["theUserId"] as string;
                order.orderstatus = mySqlDataReader.GetInt64(mySqlDataReader.GetOrdinal("orderstatus"));
                order.outdateId = mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("outdateId"));
                order.NoteInVis = mySqlDataReader.IsDBNull(mySqlDataReader.GetOrdinal("NoteInVis")) ? "" : mySqlDataReader.GetValue<string>(mySqlDataReader.GetOrdinal("NoteInVis"));
                order.ImagesCount = mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("ImagesCount"));
                // The reader must be closed before the detail query, because that query runs on
                // the same command and connection.
                mySqlDataReader.Close();
                order.OrderDetailList = order.retreiveOrderDetList(logid, cmd1);
            }
            // Closes the reader on the path where no row was read. On the found path it has
            // already been closed above.
            mySqlDataReader.Close();
            if (first && order == null)
            {
                // The fallback passes log id 0, so an order missing from orderslog is looked up in
                // archivedorders by OrderId only.
                Orders order1 = Orders.retreiveOrder(ID, false, 0, cmd1);
                if (order1 != null)
                {
                    order1.archived = true;
                }
                return order1;
            }
            return order;
        }

        /**
         * Update order in the database
         * @return
         */
        public bool update(MySqlCommand cmd1 = null)
        {
            // Rewrites the header row, then replaces all detail and detail-profile rows with the
            // current OrderDetailList, then sends COMMIT on the same connection. It returns false
            // on a MySqlException. Other exception types propagate to the caller.
            try
            {
                if (cmd1 == null)
                {
                    cmd1 = MySQLClass.cmd1;
                }
                cmd1.CommandText = " UPDATE orders SET " +
                "  OrderDate = ?OrderDate, " +
                "  OrderNote = ?OrderNote, " +
                "  theAccountId = ?theAccountId, " +
                "  orderType = ?orderType, " +
                "  ManualId = ?ManualId, " +
                "  GetDate = ?GetDate, " +
                "  CurrId = ?CurrId, " +
                "  CurrVal = ?CurrVal, " +
                "  theUserId = ?theUserId, " +
                "  orderstatus = ?orderstatus, " +
                "  outdateId = ?outdateId, " +
                "  NoteInVis = ?NoteInVis, " +
                "  ImagesCount = ?ImagesCount " +
                " WHERE OrderId = ?OrderId;";
                cmd1.Parameters.Clear();
                // The parameter order does not matter here, because MySQL binds by name. Every
                // placeholder in the UPDATE has a matching entry.
                cmd1.Parameters.Add("?OrderId", MySqlDbType.Int64).Value = OrderId;
                cmd1.Parameters.Add("?OrderDate", MySqlDbType.DateTime).Value = OrderDate;
                cmd1.Parameters.Add("?OrderNote", MySqlDbType.Text).Value = OrderNote;
                cmd1.Parameters.Add("?orderType", MySqlDbType.Text).Value = orderType;
                cmd1.Parameters.Add("?theAccountId", MySqlDbType.VarChar).Value = theAccountId;
                cmd1.Parameters.Add("?ManualId", MySqlDbType.Text).Value = ManualId;
                cmd1.Parameters.Add("?GetDate", MySqlDbType.DateTime).Value = GetDate;
                cmd1.Parameters.Add("?CurrId", MySqlDbType.Int32).Value = CurrId;
                cmd1.Parameters.Add("?CurrVal", MySqlDbType.Double).Value = CurrVal;
                cmd1.Parameters.Add("?theUserId", MySqlDbType.Text).Value = theUserId;
                cmd1.Parameters.Add("?orderstatus", MySqlDbType.Int64).Value = orderstatus;
                cmd1.Parameters.Add("?outdateId", MySqlDbType.Int32).Value = outdateId;
                cmd1.Parameters.Add("?NoteInVis", MySqlDbType.String).Value = NoteInVis;
                cmd1.Parameters.Add("?ImagesCount", MySqlDbType.Int32).Value = ImagesCount;
                cmd1.ExecuteNonQuery();

                // The details are deleted and inserted again, not merged. The list must therefore
                // hold the full set of lines, and an empty list leaves the order with no detail
                // rows.
                OrdersDet.deleteOrderDetList(OrderId, cmd1);
                OrdersDetProfiles.DeleteByOrderId(OrderId + "", cmd1);
                foreach (OrdersDet det in OrderDetailList)
                {
                    det.theOrderId = OrderId;
                    // Each detail is bound to this OrderId before insert, which covers lines that
                    // were added while the order still had id 0.
                    det.insert("ordersdet", cmd1);
                }
                
                // Ends whatever transaction is open on the shared connection. Work done earlier on
                // that connection by other code is committed too.
                cmd1.CommandText = "COMMIT;";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex1)
            {
            }
            return false;
        }

        /**
         * Update accountID in the database
         * @return
         */
        public bool UpdateAccountId(string AccountID)
        {
            try
            {
                // Moves every order of the current account to the new account, not just this
                // order. Afterwards it updates the in-memory field, so this object keeps matching
                // its row.
                MySQLClass.cmd1.CommandText = "UPDATE orders SET theAccountId = ?NewAccountId WHERE theAccountId = ?OldAccountId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?NewAccountId", AccountID);
                MySQLClass.cmd1.Parameters.AddWithValue("?OldAccountId", this.theAccountId);
                MySQLClass.cmd1.ExecuteNonQuery();
                theAccountId = AccountID;
                return true;
            }
            catch (MySqlException ex1)
            {
            }
            return false;
        }

        /**
         * DELETE all orders
         * **Dangerous
         * @return
         */
        public static void DeleteAll()
        {
            try
            {
                // Empties orders and resets its auto-increment counter, so the next insert without
                // an id gets 1. The detail tables are not touched. Any error is swallowed.
                MySQLClass.cmd1.CommandText = "DELETE FROM orders;ALTER TABLE orders AUTO_INCREMENT = 1;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }
        }

        /**
         * Add new Order to the database
         * @return
         */
        public bool insert(string tableName = "orders", bool withId = false, MySqlCommand cmd1 = null)
        {
            // Writes the header into tableName. For orders it then writes the details to
            // ordersdet. For archivedorders it rebuilds the statement with OrderId and archives
            // each detail. withId decides whether the OrderId column is part of the INSERT on the
            // live path.
            try
            {
                if (cmd1 == null)
                {
                    cmd1 = MySQLClass.cmd1;
                }
                cmd1.CommandText = " INSERT INTO " + tableName + " (" + (withId ? "OrderId," : "") + "OrderDate, OrderNote, orderType, theAccountId,ManualId,GetDate,CurrId,CurrVal, theUserId,orderstatus,outdateId,NoteInVis, ImagesCount) VALUES (" +
                    (withId ? "?OrderId," : "") + "?OrderDate, ?OrderNote,?orderType, ?theAccountId,?ManualId,?GetDate,?CurrId,?CurrVal, ?theUserId,?orderstatus,?outdateId,?NoteInVis, ?ImagesCount);";
                cmd1.Parameters.Clear();
                // ?OrderId is always bound, even when the INSERT leaves the column out. An unused
                // named parameter is simply not referenced.
                cmd1.Parameters.Add("?OrderId", MySqlDbType.Int64).Value = OrderId;
                cmd1.Parameters.Add("?OrderDate", MySqlDbType.DateTime).Value = OrderDate;
                cmd1.Parameters.Add("?OrderNote", MySqlDbType.Text).Value = OrderNote;
                cmd1.Parameters.Add("?orderType", MySqlDbType.Text).Value = orderType;
                cmd1.Parameters.Add("?theAccountId", MySqlDbType.VarChar).Value = theAccountId;
                cmd1.Parameters.Add("?ManualId", MySqlDbType.Text).Value = ManualId;
                cmd1.Parameters.Add("?GetDate", MySqlDbType.DateTime).Value = GetDate;
                cmd1.Parameters.Add("?CurrId", MySqlDbType.Int32).Value = CurrId;
                cmd1.Parameters.Add("?CurrVal", MySqlDbType.Double).Value = CurrVal;
                cmd1.Parameters.Add("?theUserId", MySqlDbType.Text).Value = theUserId;
                cmd1.Parameters.Add("?orderstatus", MySqlDbType.Int64).Value = orderstatus;
                cmd1.Parameters.Add("?outdateId", MySqlDbType.Int32).Value = outdateId;
                cmd1.Parameters.Add("?NoteInVis", MySqlDbType.String).Value = NoteInVis;
                cmd1.Parameters.Add("?ImagesCount", MySqlDbType.Int32).Value = ImagesCount;
                
                // The table name is compared in lower case, so "Orders" and "ORDERS" take the same
                // branch.
                if (tableName.ToLower() == "orders")
                {
                    if (!withId)
                    {
                        // The id query is added to the same command text, so one ExecuteScalar
                        // runs the INSERT and returns the new id from the same connection, as
                        // LAST_INSERT_ID() requires.
                        cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                        OrderId = Convert.ToInt64(cmd1.ExecuteScalar());
                    }
                    else
                    {
                        cmd1.ExecuteNonQuery();
                    }
                    long orderid = OrderId;
                    // Clears any detail-profile rows already stored under this id before the
                    // details are written.
                    OrdersDetProfiles.DeleteByOrderId(orderid + "", cmd1);
                    foreach (OrdersDet det in OrderDetailList)
                    {
                        det.theOrderId = OrderId;
                        det.insert("ordersdet", cmd1);
                    }
                }
                else if (tableName.ToLower() == "archivedorders")
                {
                    // The statement is rebuilt with OrderId always present and withId ignored, so
                    // the archived header keeps the id of the order it came from.
                    cmd1.CommandText = " INSERT INTO " + tableName + " (OrderId, OrderDate, OrderNote, orderType, theAccountId,ManualId,GetDate,CurrId,CurrVal, theUserId,orderstatus,outdateId,NoteInVis, ImagesCount) VALUES (" +
                    "?OrderId, ?OrderDate, ?OrderNote,?orderType, ?theAccountId,?ManualId,?GetDate,?CurrId,?CurrVal, ?theUserId, ?orderstatus,?outdateId,?NoteInVis, ?ImagesCount);";
                    cmd1.ExecuteNonQuery();

                    foreach (OrdersDet det in OrderDetailList)
                    {
                        det.theOrderId = OrderId;
                        // Details go through OrdersDet.archive rather than insert, after being
                        // bound to the same OrderId.
                        det.archive(cmd1);
                    }
                }
                

                // Reached when no MySqlException was raised. A MySqlException yields false. Other
                // exception types propagate.
                return true;
            }
            catch (MySqlException ex1)
            {
            }
            return false;
        }

        /// <summary>
        /// Returns the ordertype of one live order. It returns "" when the id is missing or the
        /// query fails. The finally block closes the reader on every path, including the early
        /// return.
        /// </summary>
        public static string retreiveOrderType(string id)
        {
            MySQLClass.cmd1.CommandText = "Select ordertype FROM orders WHERE orderid = ?Id;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?Id", id);
            MySqlDataReader mySqlDataReader = null;

            try
            {
                mySqlDataReader = MySQLClass.cmd1.ExecuteReader();
                if (mySqlDataReader.Read())
                {
                    return mySqlDataReader.GetValue<string>(0);
                }
            }
            catch
            {
            }
            finally { mySqlDataReader?.Close(); }
            return "";
        }

        public static DataTable OrderPreparing(int idx, string from, string to)
        {
            // The archive half of the idx 0 report. It has the same column list as the main
            // SELECT, so UNION ALL can stack the rows, and it reuses the ?From and ?To parameters.
            string query1 = " UNION ALL SELECT o.orderid AS 'رقم الطلبية',ac.accountstring AS 'اسم الزبون',DATE_FORMAT(o.orderdate,'%Y-%m-%d') AS 'التاريخ',it.itemstring AS 'رقم الموديل',it.barcode AS 'الباركود', " + Environment.NewLine +
                " SUBSTRING_INDEX(odet.Color, '█', -1) AS 'اللون',IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',tSize,Size) AS 'النمر',IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',REVERSE(tQnts),ABS(quantity)) AS 'الكمية',IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',col1,'---') AS 'ع. الأطقم',odet.price AS 'السعر',SUBSTRING_INDEX(Color, '█', 1) AS النوع,ABS(IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',col3 * col1 ,quantity)) AS 'م. كمية','ط مؤرشفة' AS عرض " + Environment.NewLine +
                " FROM archivedorders AS o JOIN archivedordersdet AS odet " + Environment.NewLine +
                " ON o.orderid = odet.theorderid " + Environment.NewLine +
                " JOIN items AS it ON it.itemid = odet.theitemid " + Environment.NewLine +
                " JOIN accounts AS ac ON ac.accountid = o.theaccountid " + Environment.NewLine +
                " WHERE DATE(o.orderdate) BETWEEN DATE(?From) AND DATE(?To) " + Environment.NewLine +
                " GROUP BY theorderid,col4,theitemid " + Environment.NewLine;
            string namePre = "";
            // The constant label column marks which source each row came from. It matters when idx
            // 0 mixes live and archived rows.
            string typeName = "ط عادية";
            // idx 2 switches both tables to their archived copies. idx 0 adds the archive UNION
            // below. Any other value, such as 1, reads only the live tables.
            if (idx == 2)
            {
                namePre = "archived";
                typeName = "ط مؤرشفة";
            }

            // The Color column holds a type and a colour separated by the character █.
            // SUBSTRING_INDEX(...,1) takes the text before the first separator and
            // SUBSTRING_INDEX(...,-1) the text after the last one. For example, "X█Red" gives type
            // "X" and colour "Red". When the type equals the fixed literal in the IF calls, size,
            // quantity and count come from tSize, the reversed tQnts, col1 and col3*col1.
            // Otherwise they come from Size and ABS(quantity).
            MySQLClass.cmd1.CommandText = " SELECT o.orderid AS 'رقم الطلبية',ac.accountstring AS 'اسم الزبون',DATE_FORMAT(o.orderdate,'%Y-%m-%d') AS 'التاريخ',it.itemstring AS 'رقم الموديل',it.barcode AS 'الباركود', " + Environment.NewLine +
                " SUBSTRING_INDEX(odet.Color, '█', -1) AS 'اللون',IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',tSize,Size) AS 'النمر',IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',REVERSE(tQnts),ABS(quantity)) AS 'الكمية',IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',col1,'---') AS 'ع. الأطقم',odet.price AS 'السعر',SUBSTRING_INDEX(Color, '█', 1) AS النوع,ABS(IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',col3 * col1 ,quantity)) AS 'م. كمية','"+ typeName+"' AS عرض " + Environment.NewLine +
                " FROM " + namePre + "orders AS o JOIN " + namePre + "ordersdet AS odet " + Environment.NewLine +
                " ON o.orderid = odet.theorderid " + Environment.NewLine +
                " JOIN items AS it ON it.itemid = odet.theitemid " + Environment.NewLine +
                " JOIN accounts AS ac ON ac.accountid = o.theaccountid " + Environment.NewLine +
                " WHERE DATE(o.orderdate) BETWEEN DATE(?From) AND DATE(?To) " + Environment.NewLine +
                " GROUP BY theorderid,col4,theitemid " + Environment.NewLine +
                (idx == 0 ? query1 : "") +
                " ORDER BY النوع ASC;";
            // Both bounds are compared through DATE(), so a time of day in from or to is ignored,
            // and both ends are inclusive.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?From", from);
            MySQLClass.cmd1.Parameters.AddWithValue("?To", to);


            DataTable dt = new DataTable();
            MySqlDataAdapter mda = new MySqlDataAdapter(MySQLClass.cmd1);
            mda.Fill(dt);
            return dt;
        }

        /**
         * Get all orders with all details
         * @param date1
         * @param date2
         * @param includeDates
         * @param type
         * @param AccountId
         * @param ManualId
         * @param ProjectId
         * @param ItemName
         * @return
         */
        public static DataTable allOrders(DateTime date1, DateTime date2, bool includeDates = true, string type = "", string AccountId = "", string ManualId = "", string ProjectId = "", string ItemName = "", bool archived = false, string storeid = "", bool incReadyCount = false, bool isConsignment = false, string noteStr= "",long orderstatus = 0,string orderstatusid = "", string OrderByGetDate = "", string PlaceId = "", string Outdateid = "")
        {
            // The archived flag switches both the header and detail tables. The string namePre
            // also qualifies theUserId in the SELECT and in the user-visibility filter.
            string namePre = archived ? "archivedorders" : "orders";
            string namePreDet = archived ? "archivedordersdet" : "ordersdet";
            string AccNameShow = "AccountString";
            string addeedQueryForJoining = "";
            // When this option is "Y", the account column shows the name from the words table for
            // the current HelperVars.lang. It falls back to AccountString when that entry is
            // missing or empty.
            if (SystemOptions.GetVal("OrderAll-DifferentLang") == "Y")
            {
                AccNameShow = "IF(wrd.WordString IS NULL OR wrd.WordString = '',AccountString,wrd.WordString)";
                addeedQueryForJoining = " LEFT JOIN words AS wrd ON wrd.WordId = accountid AND wrd.type = 'Acc' AND wrd.LangId = '" + HelperVars.lang + "' ";
            }
            // The option is split on '|'. If its third or fourth field is "Y", the Date column
            // also shows the time. For "N|N|Y" the third field matches and the time is added. For
            // "N|N", reading index 2 throws, the catch swallows it, and the Date column shows the
            // date only.
            var filterValStr = SystemOptions.GetVal("Date-Filter-Values").Split('|');
            string timeAdd = "";
            try
            {

                if(filterValStr[2] == "Y" || filterValStr[3] == "Y")
                {
                    timeAdd = " %h:%i %p";
                }
            }
            catch(Exception ex)
            {

            }

            // In consignment mode the DeliveryDate, Users and Total columns are left out. Total is
            // the absolute sum of quantity*price over the joined detail rows, formatted to two
            // decimals, with 0 when the sum is NULL.
            string query = " SELECT DISTINCT OrderId as 'ID'," +
            "ManualId AS 'ManualNumber'," +
            AccNameShow + " AS 'Account', DATE_FORMAT(OrderDate,'%Y-%m-%d" + timeAdd + "') AS 'Date'" +
            (isConsignment ? "" : " ,DATE_FORMAT(GetDate,'%Y-%m-%d') AS 'DeliveryDate'") + ",OrderType as 'Type' " +
            (isConsignment ? "" : ", " + namePre + ".theUserId as 'Users',Format(IFNULL(ABS(SUM(quantity*price)),0),2) as 'Total' \r\n");
            if(!isConsignment & incReadyCount)
            {
                // SubItemsCnt counts every joined detail row of the order. ReadyItemsCnt counts
                // those whose STATUS starts with 'G'.
                query += ", SUM(1) AS 'SubItemsCnt', SUM(IF(odet.STATUS LIKE 'G%',1,0)) AS 'ReadyItemsCnt'";
            }
            // Compare is 1 when the delivery date is before today. It is only added when the
            // caller sorts by delivery date.
            query += OrderByGetDate != "" ? ",DATE(GetDate) < DATE(NOW()) AS 'Compare' " : "";
            // Collects the named parameters for the free-text filters, whose number depends on the
            // input. They are added to the command only after its parameters are cleared below.
            List<MySqlParameter> filterParams = new List<MySqlParameter>();
            if (!string.IsNullOrWhiteSpace(ItemName))
            {
                // Input starting with HelperVars.SEPD2 names an item group. The first character is
                // dropped, and the item type decides the match: an exact ItemId, or, for type
                // "c_cont", any item whose ItemParent starts with that id.
                if (ItemName.StartsWith(HelperVars.SEPD2.ToString())) // a group
                {
                    ItemName = ItemName.Substring(1);
                    filterParams.Add(new MySqlParameter("?ItemGroup", ItemName));
                    if (Items.retreiveItemType(ItemName, null) != "c_cont")
                    {
                        ItemName = " AND it.ItemId = ?ItemGroup ";
                    }
                    else
                    {
                        ItemName = " AND it.ItemParent LIKE CONCAT(?ItemGroup, '%') ";
                    }
                }
                else
                {
                    string barcodes = "";
                    string itemNs = "";
                    string itemSND = "";
                    string itemBar = "";
                    string[] nameSpl = ItemName.Split(' ');
                    string itNames = "";
                    // Each non-empty word is passed through FunctionsClass.StringChange and
                    // becomes its own parameter, ?ItemTermN, where N is the word's position.
                    // Skipped words leave gaps in N, which is harmless because the names only need
                    // to be unique.
                    for (int i = 0; i < nameSpl.Length; i++)
                    {
                        if (!nameSpl[i].Equals(""))
                        {
                            itNames = FunctionsClass.StringChange(nameSpl[i]);
                            if (!string.IsNullOrWhiteSpace(itNames))
                            {
                                if (!string.IsNullOrWhiteSpace(barcodes))
                                {
                                    barcodes += " AND ";
                                    itemNs += " AND ";
                                    itemSND += " AND ";
                                    itemBar += " AND ";
                                }
                                string termParam = "?ItemTerm" + i.ToString();
                                filterParams.Add(new MySqlParameter(termParam, itNames));
                                barcodes += "it.itemid Like CONCAT('%', " + termParam + ", '%')";
                                itemNs += "it.ItemString Like CONCAT('%', " + termParam + ", '%') ";
                                itemSND += "it.Prop6 Like CONCAT('%', " + termParam + ", '%')";
                                itemBar += "it.barcode Like CONCAT('%', " + termParam + ", '%') ";
                            }
                        }
                    }
                    // The four column groups are joined with OR, and within each group every word
                    // must match. For "red 42", an order matches when itemid contains both words,
                    // or ItemString does, or Prop6 does, or barcode does. The order is kept if any
                    // of its items matches.
                    if (barcodes != "")
                    {
                        barcodes += " OR ";
                        itemNs += " OR ";
                        itemSND += " OR ";
                        ItemName = " AND (" + barcodes + itemNs + itemSND + itemBar + ") ";
                    }
                }
            }
            // The note filter works like the item filter. An order matches when all words appear
            // in OrderId, or all in OrderNote, or all in NoteInVis. noteStr is reset to "" first,
            // so input made only of blank words adds no clause.
            if (!string.IsNullOrWhiteSpace(noteStr))
            {
                string[] nameSpl = noteStr.Split(' ');
                string itNames = "";
                noteStr = "";
                string orderIdPart = "";
                string noteInvPart = "";
                string noteInVis = "";
                for (int i = 0; i < nameSpl.Length; i++)
                {
                    if (!nameSpl[i].Equals(""))
                    {
                        itNames = FunctionsClass.StringChange(nameSpl[i]);
                        if (!string.IsNullOrWhiteSpace(itNames))
                        {
                            string termParam = "?NoteTerm" + i.ToString();
                            filterParams.Add(new MySqlParameter(termParam, itNames));
                            orderIdPart += " OrderId like CONCAT('%', " + termParam + ", '%') AND ";
                            noteInvPart += " OrderNote like CONCAT('%', " + termParam + ", '%') AND ";
                            noteInVis += " NoteInVis like CONCAT('%', " + termParam + ", '%') AND ";
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(orderIdPart))
                {
                    
                    // Cuts the last four characters, "AND ", from the trailing " AND ". For "
                    // OrderId like CONCAT('%', ?NoteTerm0, '%') AND " this leaves the clause
                    // ending in "'%') ".
                    orderIdPart = orderIdPart.Substring(0, orderIdPart.Length - 4);
                    noteInvPart = noteInvPart.Substring(0, noteInvPart.Length - 4);
                    noteInVis = noteInVis.Substring(0, noteInVis.Length - 4);

                    noteStr = " AND ((" + orderIdPart + ") OR (" + noteInvPart + ") OR (" + noteInVis + ")) ";
                }
            }

            // The Status column takes its header from Functions.getLangStr. It comes from a LEFT
            // JOIN, so orders whose status has no row in orderstatus still appear, with a NULL
            // status.
            query += ",os.StatusStr as '" + Functions.getLangStr("Status","") + "' ";
            if (includeDates)
            {
                // The dated form. OrderDate must fall between date1 and date2 inclusive, both
                // written with HelperVars.DateTimeFormat. When OrderByGetDate is given, a join to
                // orderoutdate keeps only orders whose outdateId is in that list, and the sort
                // puts GetDate first. The privilege rules then hide Buy or Sell orders unless
                // Orders-SeeBuy or Orders-SeeSell is "T". Unless Orders-SeeAll is "T", only orders
                // whose theUserId contains ",<current user id>," are kept. AccountId is placed
                // right after "accounts.AccountId", so the caller passes both the operator and the
                // value, such as "= 5". GROUP BY orderid reduces the detail join to one row per
                // order.
                MySQLClass.cmd1.CommandText = query +
                     Environment.NewLine +
                     " FROM " + Environment.NewLine +
                     namePre + " JOIN " + namePreDet + " AS odet ON odet.theorderid = orderid " + Environment.NewLine +
                "JOIN accounts ON theAccountId = AccountId " +
                " JOIN items AS it ON it.itemid = odet.theitemid" +
                 Environment.NewLine +
                (OrderByGetDate != "" ? " JOIN orderoutdate as odate ON odate.id = outdateId AND odate.id IN (" + OrderByGetDate + ") " : "") + Environment.NewLine +
                "LEFT JOIN orderstatus AS os ON os.Id = orderstatus" + Environment.NewLine +
                (PlaceId != "" ? " JOIN places AS p ON p.addressid = accounts.Address " : " ") + Environment.NewLine +
                addeedQueryForJoining +
                " WHERE OrderDate BETWEEN '" + date1.ToString(HelperVars.DateTimeFormat) + "' AND '" + date2.ToString(HelperVars.DateTimeFormat) + "' " +
                 Environment.NewLine +
                (storeid == "-1" || storeid == "" ? "" : "AND odet.storeid = ?StoreId ") +
                Environment.NewLine +
                (type == "" ? "" : "  AND ( OrderType= ?OrderType ) ") +
                Environment.NewLine +
                (HelperVars.PrivilegesTable["Orders-SeeBuy"].ToString() == "T" ? "" : " AND OrderType <> 'Buy' ") +
                Environment.NewLine +
                (HelperVars.PrivilegesTable["Orders-SeeSell"].ToString() == "T" ? "" : " AND OrderType <> 'Sell' ") +
                Environment.NewLine +
                " AND ('" + HelperVars.PrivilegesTable["Orders-SeeAll"].ToString() + "' = 'T' OR " + namePre + ".theUserId LIKE '%," + UserParameter.CurrentUser.UserId.ToString() + ",%' ) " +
                Environment.NewLine +
                (AccountId.Equals("0") || AccountId.Equals("") ? "" : " AND accounts.AccountId " + AccountId + " ") +
                Environment.NewLine +
                (ProjectId.Equals("") ? "" : " AND accounts.defprj = ?ProjectId ") +
                Environment.NewLine +
                (ManualId.Equals("") ? "" : " AND ManualId like CONCAT('%', ?ManualId, '%') ") +
                Environment.NewLine +
                ItemName +
                noteStr + Environment.NewLine +
                (Outdateid != "" && Outdateid != "0" ? " AND outdateId = ?OutdateId " : " ") + Environment.NewLine +
                 (PlaceId != "" ? " AND p.addressid = ?PlaceId " : " ") + Environment.NewLine +
                (orderstatus != 0 ? " AND orderstatus = '" + orderstatus.ToString() + "' " : (orderstatusid != "" ? " AND orderstatus IN (" + orderstatusid + ") " : "")) + Environment.NewLine +
                " GROUP BY orderid " + Environment.NewLine +
                " ORDER BY " + (OrderByGetDate != "" ? "GetDate DESC," : "") + "OrderDate DESC, OrderId DESC ;";

            }
            else
            {
                // The undated form. "WHERE 1=1" lets every optional filter start with AND. It
                // applies the same privilege, account, item, note and status filters, has no
                // delivery-date join, and always sorts newest order first.
                MySQLClass.cmd1.CommandText = query +
                     " FROM " + Environment.NewLine +
                     namePre + "  JOIN " + namePreDet + " AS odet ON odet.theorderid = orderid " + Environment.NewLine +
                "JOIN accounts ON theAccountId = AccountId " +
                " JOIN items AS it ON it.itemid = odet.theitemid" + Environment.NewLine +
                "LEFT JOIN orderstatus AS os ON os.Id = orderstatus" + Environment.NewLine +
                (PlaceId != "" ? " JOIN places AS p ON p.addressid = accounts.Address " : " ") + Environment.NewLine +
                addeedQueryForJoining +
                " WHERE 1=1 " +
                 Environment.NewLine +
                (storeid == "-1" || storeid == "" ? "" : "AND odet.storeid = ?StoreId ") +
                Environment.NewLine +
                (type == "" ? "" : " AND (OrderType= ?OrderType )") +
                Environment.NewLine +
                (HelperVars.PrivilegesTable["Orders-SeeBuy"].ToString() == "T" ? "" : " AND OrderType <> 'Buy' ") +
                Environment.NewLine +
                (HelperVars.PrivilegesTable["Orders-SeeSell"].ToString() == "T" ? "" : " AND OrderType <> 'Sell' ") +
                Environment.NewLine +
                " AND ('" + HelperVars.PrivilegesTable["Orders-SeeAll"].ToString() + "' = 'T' OR " + namePre + ".theUserId LIKE '%," + UserParameter.CurrentUser.UserId.ToString() + ",%' ) " +
                Environment.NewLine +
                (AccountId.Equals("0") || AccountId.Equals("") ? "" : " AND accounts.AccountId " + AccountId + " ") +
                Environment.NewLine +
                (ProjectId.Equals("") ? "" : " AND accounts.defprj = ?ProjectId ") +
                Environment.NewLine +
                (ManualId.Equals("") ? "" : " AND ManualId like CONCAT('%', ?ManualId, '%') ") +
                Environment.NewLine +
                noteStr + Environment.NewLine +
                (Outdateid != "" && Outdateid != "0" ? " AND outdateId = ?OutdateId " : " ") +
                ItemName + Environment.NewLine +
                (PlaceId != "" ? " AND p.addressid = ?PlaceId " : " ") + Environment.NewLine +
                (orderstatus != 0 ? " AND orderstatus = '" + orderstatus.ToString() + "' " : (orderstatusid != "" ? " AND orderstatus IN (" + orderstatusid + ") " : "")) + Environment.NewLine +
                " GROUP BY orderid " + Environment.NewLine +
                " ORDER BY OrderDate DESC, OrderId DESC ;" + Environment.NewLine;
            }
            // Every fixed parameter is bound whether or not its clause was included. An unused
            // parameter does not change the result.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddRange(filterParams.ToArray());
            MySQLClass.cmd1.Parameters.AddWithValue("?StoreId", storeid);
            MySQLClass.cmd1.Parameters.AddWithValue("?OrderType", type);
            MySQLClass.cmd1.Parameters.AddWithValue("?ProjectId", ProjectId);
            MySQLClass.cmd1.Parameters.AddWithValue("?ManualId", ManualId);
            MySQLClass.cmd1.Parameters.AddWithValue("?OutdateId", Outdateid);
            MySQLClass.cmd1.Parameters.AddWithValue("?PlaceId", PlaceId);


            // The adapter opens and reads its own result from the shared command. Only the first
            // table of the DataSet is returned.
            MySqlDataAdapter mda = new MySqlDataAdapter(MySQLClass.cmd1);
            DataSet ds = new DataSet();
            mda.Fill(ds);
            DataTable dt = ds.Tables[0];
            return dt;
        }

        /**
         * Report of orders with order details between two dates
         * @param DateFrom
         * @return
         */
        public static double AddOrdersDetailsToReport(string DateFrom, string DateTo, DataTable dt, string AccId = "0", string ManualId = "", string ItemName = "", bool isarchived = false, string OrderType = "")
        {
            // Appends rows to the caller's table using a row-kind marker in the sixth column. A
            // row with "3" is an order header, "1" is a detail line, and "2" is the blank
            // separator placed before every order except the first. It returns the sum of each
            // order's value, counted once per order.
            string namePre = isarchived ? "archivedorders" : "orders";
            string namePreDet = isarchived ? "archivedordersdet" : "ordersdet";
            double TotalOrders = 0;
            // The column positions here are what the reader below indexes: 0 order id, 2 the
            // per-order SUM(quantity*price), 5 the order date, 6–8 item, price and absolute
            // quantity, 9 getdate. When Orders-SeeAll is not "T", the constant comparison is false
            // and no rows come back. An item name keeps every order containing a matching item,
            // with all its lines, and items of type 'b_al' are always excluded.
            MySQLClass.cmd1.CommandText = "SELECT I.orderId,I.ManualId AS 'رقم يدوي', (SELECT SUM(quantity*price) FROM " + namePreDet + " WHERE theorderid = i.orderid) AS 'قيمة الفاتورة',IF(I.orderType = 'Buy','شراء',IF(I.orderType = 'Sell','بيع',IF(I.orderType = 'Machine','ماكينة',''))) AS 'نوع الفاتورة',  ac.AccountString AS 'اسم الحساب', DATE_FORMAT(I.orderDate,'%Y-%m-%d') AS 'تاريخ الفاتورة',IT.ItemString,IDet.Price,ABS(IDet.Quantity),getdate,(SELECT MAX(detid) FROM ordersdet WHERE theorderid = i.orderid),(SELECT COUNT(detid) FROM ordersdet WHERE theorderid = orderid AND STATUS LIKE 'G%')  FROM " + namePre + " AS i JOIN accounts AS ac ON I.theAccountId=ac.AccountId  JOIN " + namePreDet + " AS IDet ON IDet.theorderId = I.orderId  JOIN items AS IT ON IDet.theItemId = IT.ItemId  WHERE Date(I.orderDate) >= Date(?DateFrom)  AND Date(I.orderDate) <= Date(?DateTo)  AND IFNULL(IT.ItemType,'') != 'b_al' " +
                    (OrderType.Equals("") ? "" : " AND i.ordertype = ?OrderType ") +
                    (AccId.Equals("0") || AccId.Equals("") ? "" : " AND ac.AccountId = ?AccId") +
                    (ManualId.Equals("") ? "" : " AND I.ManualId like CONCAT('%', ?ManualId, '%') ") +
                    (HelperVars.PrivilegesTable["Orders-SeeBuy"].ToString() == "T" ? "" : " AND OrderType <> 'Buy' ") +
                    (HelperVars.PrivilegesTable["Orders-SeeSell"].ToString() == "T" ? "" : " AND OrderType <> 'Sell' ") +
                    " AND '" + HelperVars.PrivilegesTable["Orders-SeeAll"].ToString() + "' = 'T' " +
                    (ItemName.Equals("") ? "" : " AND i.orderId IN (SELECT i1.orderid FROM " + namePre + " AS I1 JOIN Accounts AS ac1 ON I1.theAccountId=ac1.AccountId JOIN " + namePreDet + " AS IDet1 ON IDet1.theorderId = I1.orderId JOIN items AS IT1 ON IDet1.theItemId = IT1.ItemId AND it1.ItemString LIKE CONCAT('%', ?ItemName, '%')) ") +
                    " ORDER BY I.orderDate DESC, I.orderId DESC ;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?DateFrom", DateFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("?DateTo", DateTo);
            MySQLClass.cmd1.Parameters.AddWithValue("?OrderType", OrderType);
            MySQLClass.cmd1.Parameters.AddWithValue("?AccId", AccId);
            MySQLClass.cmd1.Parameters.AddWithValue("?ManualId", ManualId);
            MySQLClass.cmd1.Parameters.AddWithValue("?ItemName", ItemName);
            MySqlDataReader mySqlDataReader = MySQLClass.cmd1.ExecuteReader();
            string ItemNames, OrderDate, InvoiceNumber, orderDate, ManNumber, Accountname, getdate;
            string detailString = "";
            double Price;
            double Quantity;
            long orderId = 0;
            long preOrderId = 0;
            try
            {
            // Rows of one order are adjacent because the query sorts by date and then order id.
            // The change-of-id test below depends on that sort. A new id closes the previous group
            // with a separator, writes a header and writes the first detail line.
            while (mySqlDataReader.Read())
            {
                orderId = mySqlDataReader.GetInt64(0);
                ItemNames = mySqlDataReader.GetValue<string>(4);
                OrderDate = mySqlDataReader.GetValue<string>(3);
                InvoiceNumber = mySqlDataReader.GetValue<string>(2);
                Accountname = mySqlDataReader.GetValue<string>(10);
                ManNumber = mySqlDataReader.GetValue<string>(11);

                orderDate = mySqlDataReader.GetDateTime(5).ToString(HelperVars.DateOnlyFormat);
                getdate = mySqlDataReader.GetDateTime(9).ToString(HelperVars.DateOnlyFormat);
                detailString = mySqlDataReader.GetValue<string>(6);
                Price = mySqlDataReader.GetDouble(7);
                Quantity = mySqlDataReader.GetDouble(8);
                if (orderId != preOrderId)
                {
                    if (preOrderId != 0)
                    {
                        dt.Rows.Add(new object[] { "", "", "", "", "", "2" });
                    }
                    preOrderId = orderId;
                    dt.Rows.Add(new object[] { ItemNames, OrderDate, InvoiceNumber, orderDate, getdate, "3", Accountname, ManNumber });
                    // The line total is Quantity*Price with three decimals, followed by three
                    // spaces, the same as the detail rows in the else branch.
                    dt.Rows.Add(new object[] { detailString, Quantity, Price.ToString("0.000"), (Quantity * Price).ToString("0.000") + "   ", "", "1" });

                    // Column 2 is the per-order sum, parsed from its text. It is added only on the
                    // first row of each order, so an order with three lines is counted once.
                    TotalOrders += double.Parse(InvoiceNumber);

                }
                else
                {
                    dt.Rows.Add(new object[] { detailString, Quantity, Price.ToString("0.000"), (Quantity * Price).ToString("0.000") + "   ", "", "1" });
                }
            }
            }
            finally { mySqlDataReader.Close(); }
            return TotalOrders;
        }

        /// <summary>
        /// Appends one row per item and price pair to the caller's table, starting with a marker
        /// row "55". It returns the sum of the per-pair totals. It reads only live orders, skips
        /// orders whose ManualId is '***' and skips items of type 'b_al'.
        /// </summary>
        public static double AddOrdersDetails1ToReport(string DateFrom, string DateTo, DataTable dt, string AccId = "0", string ManualId = "", string ProjectId = "0", string ItemName = "", string OrderType = "")
        {
            double Total = 0;
            // Each date bound is added only when its string is not empty, so an empty DateFrom
            // leaves no lower bound. The closing IFNULL condition always follows, so every
            // included bound can end in AND. As in the other report, results only come back when
            // Orders-SeeAll is "T".
            MySQLClass.cmd1.CommandText = "SELECT IT.ItemString,IDet.Price,SUM(ABS(IDet.Quantity)) AS DET1,FORMAT(IDet.Price*SUM(ABS(IDet.Quantity)),3) AS DET " +
                " FROM orders AS I JOIN accounts AS ac ON I.theAccountId=ac.AccountId " +
                " JOIN ordersdet AS IDet ON IDet.theorderId = I.orderId " +
                " JOIN items AS IT ON IDet.theItemId = IT.ItemId " +
                " WHERE I.ManualId != '***' AND " + (DateFrom != "" ? " I.orderDate >= ?DateFrom AND " : " ") +
                 (DateTo != "" ? " I.orderDate <= ?DateTo AND " : " ") +
                 " IFNULL(IT.ItemType,'') != 'b_al' " +
                (OrderType.Equals("") ? "" : " AND I.OrderType = ?OrderType ") +
                (AccId.Equals("0") ? "" : " AND ac.AccountId = ?AccId") +
                (ProjectId.Equals("0") ? "" : " AND i.theprojectId = ?ProjectId") +
                (ManualId.Equals("") ? "" : " AND I.ManualId like CONCAT('%', ?ManualId, '%') ") +
                (ItemName.Equals("") ? "" : " AND i.orderId IN (SELECT i1.orderid FROM orders AS I1 JOIN Accounts AS ac1 ON I1.theAccountId=ac1.AccountId JOIN ordersdet AS IDet1 ON IDet1.theorderId = I1.orderId JOIN items AS IT1 ON IDet1.theItemId = IT1.ItemId AND it1.ItemString LIKE CONCAT('%', ?ItemName, '%')) ") +
                (HelperVars.PrivilegesTable["Orders-SeeBuy"].ToString() == "T" ? "" : " AND OrderType <> 'Buy' ") +
                (HelperVars.PrivilegesTable["Orders-SeeSell"].ToString() == "T" ? "" : " AND OrderType <> 'Sell' ") +
                " AND '" + HelperVars.PrivilegesTable["Orders-SeeAll"].ToString() + "' = 'T' " +
                 " GROUP BY IT.ItemId,IDet.Price " +
                 " ORDER BY IT.ItemString;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?DateFrom", DateFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("?DateTo", DateTo);
            MySQLClass.cmd1.Parameters.AddWithValue("?OrderType", OrderType);
            MySQLClass.cmd1.Parameters.AddWithValue("?AccId", AccId);
            MySQLClass.cmd1.Parameters.AddWithValue("?ProjectId", ProjectId);
            MySQLClass.cmd1.Parameters.AddWithValue("?ManualId", ManualId);
            MySQLClass.cmd1.Parameters.AddWithValue("?ItemName", ItemName);
            MySqlDataReader mySqlDataReader = MySQLClass.cmd1.ExecuteReader();
            string ItemNames = "";
            double Price = 0;
            double Quantity = 0;
            double totalAmount = 0;
            dt.Rows.Add(new object[] { "", "", "", "", "", "55" });
            while (mySqlDataReader.Read())
            {
                ItemNames = mySqlDataReader.GetValue<string>(0);
                Price = mySqlDataReader.GetDouble(1);
                Quantity = mySqlDataReader.GetDouble(2);
                totalAmount = mySqlDataReader.GetDouble(3);

                // The total is shown as returned by the query's FORMAT, followed by three spaces.
                // Quantity is already the absolute sum for the pair.
                dt.Rows.Add(new object[] { ItemNames, Quantity, Price.ToString("0.000"), totalAmount.ToString() + "   ", "", "1" });
                Total += totalAmount;
            }
            mySqlDataReader.Close();
            return Total;
        }

        /// <summary>
        /// Builds an unsaved order from an invoice. The invoice id becomes OrderId only when
        /// CopyDet is set, and the same flag is passed on for each detail. CurrId, CurrVal, status,
        /// outdateId and theUserId keep the constructor defaults, so the current user becomes the
        /// only listed user.
        /// </summary>
        public static Orders orderFromInvoice(Invoices invoice,bool CopyDet = false)
        {
            Orders order1 = new Orders();
            if (CopyDet)
            {
                order1.OrderId = invoice.InvoiceId;
            }
            order1.OrderDate = invoice.InvoiceDate;
            order1.OrderNote = invoice.InvoiceNote;
            order1.theAccountId = invoice.theAccountId;
            order1.orderType = invoice.invoiceType;
            order1.GetDate = invoice.GetDate;
            order1.ManualId = invoice.ManualId;
            order1.ImagesCount = invoice.ImagesCount;
            foreach (InvoicesDet det in invoice.InvoiceDetailList)
            {
                order1.OrderDetailList.Add(OrdersDet.orderDetFromInvoiceDet(det,CopyDet));
            }
            return order1;
        }

        /// <summary>
        /// A copy of every persisted field, including the user list, with a new detail list built
        /// through OrdersDet.orderDetFromOrderDet. The two orders therefore share no detail
        /// objects. The archived flag and the Dump fields are not copied.
        /// </summary>
        public static Orders orderFromorder(Orders fromorder, bool CopyDet = false)
        {
            Orders order1 = new Orders();
            if (CopyDet)
            {
                order1.OrderId = fromorder.OrderId;
            }
            order1.OrderDate = fromorder.OrderDate;
            order1.OrderNote = fromorder.OrderNote;
            order1.theAccountId = fromorder.theAccountId;
            order1.orderType = fromorder.orderType;
            order1.GetDate = fromorder.GetDate;
            order1.CurrId = fromorder.CurrId;
            order1.CurrVal = fromorder.CurrVal;
            order1.ManualId = fromorder.ManualId;
            order1.theUserId = fromorder.theUserId;
            order1.orderstatus = fromorder.orderstatus;
            order1.outdateId = fromorder.outdateId;
            order1.NoteInVis = fromorder.NoteInVis;
            order1.ImagesCount = fromorder.ImagesCount;
            foreach (OrdersDet det in fromorder.OrderDetailList)
            {
                order1.OrderDetailList.Add(OrdersDet.orderDetFromOrderDet(det, CopyDet));
            }
            return order1;
        }

        /// <summary>
        /// Returns the absolute sum of one item's detail quantities in ordersdet, as text with two
        /// decimals. AllBuySell 1 counts only positive quantities, 2 only negative ones, and any
        /// other value counts all. Lines of orderid are always left out, and the default 0 leaves
        /// out detail rows whose theOrderId is 0. For lines +10 and −4, mode 0 gives "6.00" and
        /// mode 2 gives "4.00". It returns "" if the query throws a MySqlException.
        /// </summary>
        public static string OrderQuantity(string myItemId, int AllBuySell = 0 , long orderid = 0)
        {
            string quantity = "";
            MySqlDataReader mySqlDataReader = null;
            string allbuysell_addedQuery = "";
            if (AllBuySell == 1)
            {
                allbuysell_addedQuery = " AND quantity > 0 ";
            }
            else if (AllBuySell == 2)
            {
                allbuysell_addedQuery = " AND quantity < 0 ";
            }
            allbuysell_addedQuery += " AND theOrderId <> " + orderid.ToString();
            try
            {
                
                // The SQL FORMAT function also inserts thousands separators, so large sums come
                // back as text such as "1,250.00" and not as a plain number.
                MySQLClass.cmd1.CommandText = "SELECT FORMAT(abs(IFNULL(SUM(Quantity),0)),2) FROM OrdersDet WHERE theitemid = ?ItemId "+ allbuysell_addedQuery + ";";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemId", myItemId);
                mySqlDataReader = MySQLClass.cmd1.ExecuteReader();
                if (mySqlDataReader.Read())
                {
                    quantity = mySqlDataReader.GetValue<string>(0);
                }
            }
            catch (MySqlException ex4)
            {
            }
            finally { mySqlDataReader?.Close(); }
            return quantity;
        }

        public static string[] OrderQuantitys(string myItemId, long orderid = 0)
        {
            string[] quantity = null;
            MySqlDataReader mySqlDataReader = null;
            string allbuysell_addedQuery = "";
            allbuysell_addedQuery += " AND theOrderId <> " + orderid.ToString();
            try
            {
                // Three one-row subqueries are cross-joined into a single row: the item's quantity
                // in invoicesdet, its positive order quantity with the latest order date of those
                // lines, and its negative order quantity. The two order sums leave out lines of
                // orderid.
                MySQLClass.cmd1.CommandText = "SELECT ?ItemId,FORMAT(inv,2) AS 'ك. فواتير',FORMAT(oBuy,2) AS 'ط شراء',FORMAT(abs(oSell),2) AS 'ط بيع',oBuyDate FROM (" +
                    " (SELECT IFNULL(SUM(Quantity), 0) AS inv FROM invoicesdet " + Environment.NewLine +
                    " WHERE theitemid = ?ItemId ) AS inv1" + Environment.NewLine +
                    " , " + Environment.NewLine +
                    " (SELECT IFNULL(SUM(Quantity), 0) AS oBuy,MAX(orderdate) AS oBuyDate FROM ordersdet JOIN orders ON orderid = theorderid " + Environment.NewLine +
                    " WHERE theitemid = ?ItemId " + allbuysell_addedQuery + " AND Quantity > 0) AS oBuy1" + Environment.NewLine +
                    " , " + Environment.NewLine +
                    " (SELECT IFNULL(SUM(Quantity), 0) AS oSell FROM ordersdet " + Environment.NewLine +
                    " WHERE theitemid = ?ItemId " + allbuysell_addedQuery + " AND Quantity < 0) AS oSell1" + Environment.NewLine +
                    " ); " + Environment.NewLine;
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemId", myItemId);
                mySqlDataReader = MySQLClass.cmd1.ExecuteReader();
                if (mySqlDataReader.Read())
                {
                    // The slots of the returned array are: 0 the item id echoed back, 1 always "",
                    // 2 the invoice quantity, 3 the buy quantity, 4 the absolute sell quantity, 5
                    // the latest buy date. If a read fails partway, the catch returns the slots
                    // filled so far. It returns null when no row was read.
                    quantity = new string[6];
                    quantity[0] = mySqlDataReader.GetValue<string>(0);
                    quantity[1] = "";
                    quantity[2] = mySqlDataReader.GetValue<string>(1);
                    quantity[3] = mySqlDataReader.GetValue<string>(2);
                    quantity[4] = mySqlDataReader.GetValue<string>(3);
                    quantity[5] = mySqlDataReader.GetDateTime(4).ToString(HelperVars.DateOnlyFormat);
                }
            }
            catch
            {
            }
            finally { mySqlDataReader?.Close(); }
            return quantity;
        }



        /**
            * Check whether any order exists for this account
            * @param ID
            * @return
            */
        public bool CheckExist(string AccountID)
        {
            try
            {
                // Checks the given account, not this object's own theAccountId. EXISTS yields 0 or
                // 1, so a count of 1 means at least one live order exists.
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM orders WHERE theAccountId = ?AccountID)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?AccountID", AccountID);
                MySqlDataReader mySqlDataReader = MySQLClass.cmd1.ExecuteReader();
                if (mySqlDataReader.HasRows)
                {
                    mySqlDataReader.Read();
                    int theCount = mySqlDataReader.GetInt32(0);
                    mySqlDataReader.Close();
                    if (theCount == 1)
                    {
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (MySqlException ex1)
            {
            }
            return false;
        }

        public static object[] ExportOrders(string OrderType,string orderid)
        {
            object[] with_1 = new object[2];
            string authKey = "";
            string orderidConcat = "";
            // Selects live orders that have no invoicesdata row with itype 'AndOrder', newest
            // first, optionally limited to one id. In OrderNote, every '*' is replaced in SQL by
            // the text $$*& before export.
            MySQLClass.cmd1.CommandText = "Select OrderId,theAccountId,REPLACE(OrderNote,'*','$$*&'),DATE_FORMAT(OrderDate, '%Y-%m-%d %H:%i:%s'),DATE_FORMAT(GetDate, '%Y-%m-%d %H:%i:%s'),OrderType,ManualId,theUserId,ImagesCount " + Environment.NewLine +
                " FROM orders AS o LEFT JOIN invoicesdata AS am ON am.theinvoiceid = o.orderid " + Environment.NewLine +
                " AND am.itype = 'AndOrder' " + Environment.NewLine +
                " Where IFNULL(am.theinvoiceid,0) = 0 AND ISNULL(am.itype) " + Environment.NewLine +
                (orderid.Trim().Equals("") ? "" : " AND o.orderid = ?OrderId ") + Environment.NewLine +
                " ORDER BY o.orderid DESC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?OrderId", orderid);
            MySqlDataReader mySqlDataReader = MySQLClass.cmd1.ExecuteReader();

            while (mySqlDataReader.Read())
            {
                // with_1[0] collects the ids joined by commas. with_1[1] collects nine fields per
                // order, each followed by HelperVars.SEP, with the order type prefixed by "O". For
                // orders 9 and 7, with_1[0] becomes "9,7" once the trailing comma is cut.
                orderidConcat += mySqlDataReader.GetValue<string>(0) + ",";
                authKey += mySqlDataReader.GetValue<string>(0) + HelperVars.SEP;
                authKey += mySqlDataReader.GetValue<string>(1) + HelperVars.SEP;
                authKey += mySqlDataReader.GetValue<string>(2) + HelperVars.SEP;
                authKey += mySqlDataReader.GetValue<string>(3) + HelperVars.SEP;
                authKey += mySqlDataReader.GetValue<string>(4) + HelperVars.SEP;
                authKey += "O" + mySqlDataReader.GetValue<string>(5) + HelperVars.SEP;
                authKey += mySqlDataReader.GetValue<string>(6) + HelperVars.SEP;
                authKey += mySqlDataReader.GetValue<string>(7) + HelperVars.SEP;
                authKey += mySqlDataReader.GetValue<string>(8) + HelperVars.SEP;
            }
            if (!orderidConcat.Equals(""))
            {
                orderidConcat = orderidConcat.Substring(0, orderidConcat.Length - 1);
            }
            with_1[0] = orderidConcat;
            with_1[1] = authKey;
            mySqlDataReader.Close();
            return with_1;
        }

        public static System.Data.DataTable NumberOrdersDt(string date)
        {
            // One row per day from date onward, with the number of live orders that day. The
            // headers and the ORDER BY both use the translated "Date" text, so the sort refers to
            // the aliased column.
            MySQLClass.cmd1.CommandText = " SELECT DATE_FORMAT(orderdate,'%Y-%m-%d') AS '" + Functions.getLangStr("Date", "") + "',COUNT(orderid) AS '" + Functions.getLangStr("OrdersCount", "") + "' " + Environment.NewLine +
                " FROM orders WHERE DATE(orderdate) >= DATE(?Date)  " + Environment.NewLine +
                " GROUP BY DATE(orderdate) " + Environment.NewLine +
                " ORDER BY " + Functions.getLangStr("Date", "") + " DESC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?Date", date);


            DataTable dt = new DataTable();
            MySqlDataAdapter mda = new MySqlDataAdapter(MySQLClass.cmd1);
            mda.Fill(dt);
            return dt;
        }

        public static DataTable Orders7Item(string month,bool buy = false)
        {
            // Per account and item, the absolute total quantity of live Sell orders in the given
            // month, or of Buy orders when buy is true. The year is always the current year from
            // DateTime.Now.
            MySQLClass.cmd1.CommandText = "SELECT acc.accountstring AS 'اسم الحساب',i.itemstring AS 'اسم الصنف',ROUND(ABS(SUM(odet.quantity)),1) AS 'الكمية' " + Environment.NewLine +
                " FROM orders AS o JOIN ordersdet AS odet ON o.orderid = odet.theorderid " + Environment.NewLine +
                " JOIN accounts AS acc ON acc.accountid = o.theaccountid " + Environment.NewLine +
                " JOIN items AS i ON i.itemid = odet.theitemid " + Environment.NewLine +
                String.Format(" WHERE MONTH(o.orderdate) = ?Month AND YEAR(o.orderdate) = '{0}' ", DateTime.Now.Year) + Environment.NewLine +
                (buy ? " AND o.ordertype = 'Buy' " : " AND o.ordertype = 'Sell' ") + Environment.NewLine +
                " GROUP BY acc.accountid,odet.theitemid " + Environment.NewLine +
                " ORDER BY o.orderdate ASC,odet.theitemid ASC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?Month", month);

            DataTable dt = new DataTable();
            MySqlDataAdapter mda = new MySqlDataAdapter(MySQLClass.cmd1);
            mda.Fill(dt);
            return dt;
        }

        public static DataTable OrderColorShoes(string type,string id, bool color = true)
        {
            // type is substituted into the SQL text below, so it may contain only letters, digits
            // and '_'. Anything else throws ArgumentException before any query is built.
            foreach (char c in (type ?? ""))
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                {
                    throw new ArgumentException("Invalid type.", nameof(type));
                }
            }
            MySQLClass.cmd1.Parameters.Clear();
            List<string> idParams = new List<string>();
            // The comma-separated ids become ?Id0, ?Id1 and so on. Blank entries are skipped but
            // keep their index in the name, so " 4,,9" binds ?Id0=4 and ?Id2=9.
            string[] idParts = (id ?? "").Split(',');
            for (int i = 0; i < idParts.Length; i++)
            {
                string part = idParts[i].Trim();
                if (part == "") continue;
                string paramName = "?Id" + i.ToString();
                idParams.Add(paramName);
                MySQLClass.cmd1.Parameters.AddWithValue(paramName, part);
            }
            string idList = string.Join(",", idParams);
            if (color)
            {
                // The query is written against the invoice tables, and the Replace below retargets
                // it. It groups detail rows by order, item, unit, colour and price, and sums
                // spcol9 for quantity. Its total is that sum times col6, rounded to one decimal.
                MySQLClass.cmd1.CommandText = " SELECT idet.theorderid AS 'orderid',acc.accountstring AS 'الحساب','اسم الحساب' as 'langAccName'," +
                " DATE_FORMAT(GetDate,'%Y-%m-%d') AS 'GetDate',DATE_FORMAT(OrderDate,'%Y-%m-%d') AS 'OrderDate','' AS '#',CONCAT(i.itemstring,' [',itq.itemunit,']') AS 'الصنف',idet.color AS 'اللون', " + Environment.NewLine +
                " IFNULL(ABS(ROUND(SUM(idet.spcol9),1)),'') AS 'الكمية',ROUND(idet.col6,1) AS 'السعر',ROUND(SUM(idet.spcol9) *idet.col6 ,1) as 'المجموع' " + Environment.NewLine +
                " FROM items AS i JOIN invoicesdet AS idet ON I.itemid = idet.theitemid " + Environment.NewLine +
                " JOIN itemunitequivalent AS itq ON itq.id = idet.spcol8 " + Environment.NewLine +
                " JOIN orders AS o ON o.orderid = idet.theorderid " + Environment.NewLine +
                " JOIN accounts AS acc ON acc.accountid = o.theaccountid " + Environment.NewLine +
                " WHERE idet.theinvoiceid IN (" + idList + ")  " + Environment.NewLine +
                " GROUP BY idet.theorderid,idet.theitemid,spcol8,idet.color,idet.price " + Environment.NewLine +
                " ORDER BY idet.theorderid,idet.theitemid,idet.spcol8,idet.price;";
            }
            else
            {
                // Same query without the colour focus. The first column is headed '#', and items
                // whose type starts with a_Shoes or a_storePicture are left out.
                MySQLClass.cmd1.CommandText = " SELECT idet.theorderid AS '#',acc.accountstring AS 'الحساب','اسم الحساب' as 'langAccName'," +
                " DATE_FORMAT(GetDate,'%Y-%m-%d') AS 'GetDate',DATE_FORMAT(OrderDate,'%Y-%m-%d') AS 'OrderDate','' AS '#',CONCAT(i.itemstring,' [',itq.itemunit,']') AS 'الصنف',idet.color AS 'اللون', " + Environment.NewLine +
                " IFNULL(ABS(ROUND(SUM(idet.spcol9),1)),'') AS 'الكمية',ROUND(idet.col6,1) AS 'السعر',ROUND(SUM(idet.spcol9) *idet.col6 ,1) as 'المجموع' " + Environment.NewLine +
                " FROM items AS i JOIN invoicesdet AS idet ON I.itemid = idet.theitemid " + Environment.NewLine +
                " JOIN itemunitequivalent AS itq ON itq.id = idet.spcol8 " + Environment.NewLine +
                " JOIN orders AS o ON o.orderid = idet.theorderid " + Environment.NewLine +
                " JOIN accounts AS acc ON acc.accountid = o.theaccountid " + Environment.NewLine +
                " WHERE idet.theinvoiceid IN (" + idList + ") AND (i.itemtype NOT LIKE 'a_Shoes%' AND i.itemtype NOT LIKE 'a_storePicture%') " + Environment.NewLine +
                " GROUP BY idet.theorderid,idet.theitemid,spcol8,idet.color,idet.price " + Environment.NewLine +
                " ORDER BY idet.theorderid,idet.theitemid,idet.spcol8,idet.price;";
            }
            // Replaces every "invoice" in the statement, so invoicesdet becomes <type>sdet and
            // theinvoiceid becomes the<type>id. With type "order" the filter reads ordersdet by
            // theorderid. The replace is case-sensitive and leaves the parameter names alone.
            MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText.Replace("invoice", type);
            DataTable dt = new DataTable();
            MySqlDataAdapter mda = new MySqlDataAdapter(MySQLClass.cmd1);
            mda.Fill(dt);
            return dt;
        }

        public static DataTable NumberOrdersDtBy3Month(string date)
        {
            // Like NumberOrdersDt, but counts live orders per calendar month, grouping by month
            // and year so that equal months of different years stay apart.
            MySQLClass.cmd1.CommandText = " SELECT DATE_FORMAT(orderdate,'%Y-%m') AS '" + Functions.getLangStr("Date", "") + "',COUNT(orderid) AS '" + Functions.getLangStr("OrdersCount", "") + "' " + Environment.NewLine +
                " FROM orders WHERE DATE(orderdate) >= DATE(?Date)  " + Environment.NewLine +
                " GROUP BY MONTH(orderdate),YEAR(orderdate) " + Environment.NewLine +
                " ORDER BY " + Functions.getLangStr("Date", "") + " DESC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?Date", date);


            DataTable dt = new DataTable();
            MySqlDataAdapter mda = new MySqlDataAdapter(MySQLClass.cmd1);
            mda.Fill(dt);
            return dt;
        }

        public static string NumberOrdersAfterDate(string date)
        {
            MySqlDataReader mySqlDataReader = null;
            try
            {
                // Counts live orders dated on or after the given day. It returns the count as
                // text, or "0" when the query fails.
                MySQLClass.cmd1.CommandText = "SELECT COUNT(orderid) FROM orders WHERE DATE(orderdate) >= DATE(?Date)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?Date", date);
                mySqlDataReader = MySQLClass.cmd1.ExecuteReader();
                if (mySqlDataReader.Read())
                {
                    return mySqlDataReader.GetValue<string>(0);
                }
            }
            catch
            {
            }
            finally { mySqlDataReader?.Close(); }
            return "0";
        }

        public static int MaxConsignmentManualNumber()
        {
            MySqlDataReader mySqlDataReader = null;
            try
            {
                // The highest ManualId, cast to a signed integer, among consignment orders of
                // either type. IFNULL makes an empty set return 0, and errors also return 0.
                MySQLClass.cmd1.CommandText = "SELECT IFNULL(CAST(MAX(orders.manualid) AS SIGNED),0) FROM orders WHERE orders.ordertype = 'CBuy' OR orders.ordertype = 'CSell';";
                mySqlDataReader = MySQLClass.cmd1.ExecuteReader();
                if (mySqlDataReader.Read())
                {
                    int num = mySqlDataReader.GetInt32(0);
                    mySqlDataReader.Close();
                    return num;
                }
            }
            catch (MySqlException ex1)
            {
            }
            finally { mySqlDataReader?.Close(); }
            return 0;
        }

        public static int MaxBuyConsignmentManualNumber()
        {
            MySqlDataReader mySqlDataReader = null;
            try
            {
                // Same as MaxConsignmentManualNumber but limited to CBuy orders.
                MySQLClass.cmd1.CommandText = "SELECT IFNULL(CAST(MAX(orders.manualid) AS SIGNED),0) FROM orders WHERE orders.ordertype = 'CBuy';";
                mySqlDataReader = MySQLClass.cmd1.ExecuteReader();
                if (mySqlDataReader.Read())
                {
                    int num = mySqlDataReader.GetInt32(0);
                    mySqlDataReader.Close();
                    return num;
                }
            }
            catch (MySqlException ex1)
            {
            }
            finally { mySqlDataReader?.Close(); }
            return 0;
        }

        public static int MaxSellConsignmentManualNumber()
        {
            MySqlDataReader mySqlDataReader = null;
            try
            {
                // Same as MaxConsignmentManualNumber but limited to CSell orders.
                MySQLClass.cmd1.CommandText = "SELECT IFNULL(CAST(MAX(orders.manualid) AS SIGNED),0) FROM orders WHERE orders.ordertype = 'CSell';";
                mySqlDataReader = MySQLClass.cmd1.ExecuteReader();
                if (mySqlDataReader.Read())
                {
                    int num = mySqlDataReader.GetInt32(0);
                    mySqlDataReader.Close();
                    return num;
                }
            }
            catch (MySqlException ex1)
            {
            }
            finally { mySqlDataReader?.Close(); }
            return 0;
        }

        public static DataTable OrderByAddress(string AccId,string status, string AddId)
        {
            // Live orders that have no row in ordercarlocation yet, one row per order. Weight is
            // the absolute sum of quantity*col1*prop1 over its lines, rounded to two decimals. The
            // inner join to orderstatus drops orders whose status id has no row there. Each
            // optional filter is skipped when its value is blank, and for status and address also
            // when it is "0".
            MySQLClass.cmd1.CommandText = " SELECT o.orderid AS 'رقم الطلبية',acc.accountstring AS 'اسم الزبون',os.StatusStr AS 'الحالة', " + Environment.NewLine +
                " IFNULL(p.addressstring,'') AS 'العنوان', " + Environment.NewLine +
                " ROUND(ABS(SUM(odet.quantity * col1 * i.prop1)),2) AS 'الوزن', " + Environment.NewLine +
                " DATE_FORMAT(o.orderdate,'%Y-%m-%d') AS 'التاريخ',o.orderstatus " + Environment.NewLine +
                " FROM orders AS o JOIN accounts AS acc  " + Environment.NewLine +
                " ON o.theaccountid = acc.accountid  " + Environment.NewLine +
                " JOIN ordersdet AS odet ON odet.theorderid = o.orderid  " + Environment.NewLine +
                " JOIN items AS i ON i.itemid = odet.theitemid " + Environment.NewLine +
                " JOIN orderstatus AS os ON os.Id = o.orderstatus " + Environment.NewLine +
                " LEFT JOIN places AS p ON p.addressid = acc.address " + Environment.NewLine +
                " LEFT JOIN ordercarlocation AS ocl ON ocl.orderid = o.orderid " + Environment.NewLine +
                " WHERE 1 = 1 AND ISNULL(ocl.orderid) " + Environment.NewLine +
                (string.IsNullOrWhiteSpace(AccId) ? ""  : " AND acc.accountid = ?AccId ") + Environment.NewLine +
                (string.IsNullOrWhiteSpace(status) || status == "0" ? "" : " AND os.id = ?Status ") + Environment.NewLine +
                (string.IsNullOrWhiteSpace(AddId) || AddId == "0" ? "": " AND p.addressid = ?AddId ") + Environment.NewLine +
                " GROUP BY o.orderid  " + Environment.NewLine +
                " ORDER BY p.addressstring DESC,acc.accountstring ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?AccId", AccId);
            MySQLClass.cmd1.Parameters.AddWithValue("?Status", status);
            MySQLClass.cmd1.Parameters.AddWithValue("?AddId", AddId);

            DataTable dt = new DataTable();
            MySqlDataAdapter mda = new MySqlDataAdapter(MySQLClass.cmd1);
            mda.Fill(dt);
            return dt;
        }

        public static DataTable OrderByAddress(string AccId, string status, string AddId, string ResId, string date)
        {
            // Overload for orders that already have an ordercarlocation row, optionally filtered
            // by its resid and by the day of DayDate. It returns that location row's id as
            // CarDelId, or "" when it is missing.
            MySQLClass.cmd1.CommandText = " SELECT o.orderid AS 'رقم الطلبية',acc.accountstring AS 'اسم الزبون',os.StatusStr AS 'الحالة', " + Environment.NewLine +
                " IFNULL(p.addressstring,'') AS 'العنوان', " + Environment.NewLine +
                " ROUND(ABS(SUM(odet.quantity * col1 * i.prop1)),2) AS 'الوزن', " + Environment.NewLine +
                " DATE_FORMAT(o.orderdate,'%Y-%m-%d') AS 'التاريخ',IFNULL(ocl.id,'') as 'CarDelId' " + Environment.NewLine +
                " FROM orders AS o JOIN accounts AS acc  " + Environment.NewLine +
                " ON o.theaccountid = acc.accountid  " + Environment.NewLine +
                " JOIN ordersdet AS odet ON odet.theorderid = o.orderid  " + Environment.NewLine +
                " JOIN items AS i ON i.itemid = odet.theitemid " + Environment.NewLine +
                " JOIN orderstatus AS os ON os.Id = o.orderstatus " + Environment.NewLine +
                " LEFT JOIN places AS p ON p.addressid = acc.address " + Environment.NewLine +
                " LEFT JOIN ordercarlocation AS ocl ON ocl.orderid = o.orderid " + Environment.NewLine +
                " WHERE 1 = 1 AND ocl.orderid IS NOT NULL " + Environment.NewLine +
                (string.IsNullOrWhiteSpace(ResId) ? "" : " AND ocl.resid = ?ResId ") + Environment.NewLine +
                (string.IsNullOrWhiteSpace(date) || date == "" ? "" : " AND DATE(ocl.DayDate) = DATE(?Date) ") + Environment.NewLine +
                (string.IsNullOrWhiteSpace(AccId) ? "" : " AND acc.accountid = ?AccId ") + Environment.NewLine +
                (string.IsNullOrWhiteSpace(status) || status == "0" ? "" : " AND os.id = ?Status ") + Environment.NewLine +
                (string.IsNullOrWhiteSpace(AddId) || AddId == "0" ? "" : " AND p.addressid = ?AddId ") + Environment.NewLine +
                " GROUP BY o.orderid  " + Environment.NewLine +
                " ORDER BY p.addressstring DESC,acc.accountstring ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?ResId", ResId);
            MySQLClass.cmd1.Parameters.AddWithValue("?Date", date);
            MySQLClass.cmd1.Parameters.AddWithValue("?AccId", AccId);
            MySQLClass.cmd1.Parameters.AddWithValue("?Status", status);
            MySQLClass.cmd1.Parameters.AddWithValue("?AddId", AddId);

            DataTable dt = new DataTable();
            MySqlDataAdapter mda = new MySqlDataAdapter(MySQLClass.cmd1);
            mda.Fill(dt);
            return dt;
        }

        /**
            * Reterive all orders `orders` from table depend on the Search Parameter
            * @return
            */
        public static List<Orders> ListOrders(long ID, bool first = true, long logid = 0, MySqlCommand cmd1 = null)
        {
            // Like retreiveOrder, but returns every matching row instead of the first. It does not
            // fall back between tables: first=false reads only archivedorders and does not set
            // archived. With a log id, each entry keeps its logid in Dumplogid.
            List<Orders> list = new List<Orders>();
            MySqlDataReader mySqlDataReader;
            string tableName = "orders";
            if (cmd1 == null)
            {
                cmd1 = MySQLClass.cmd1;
            }
            bool withlogid = false;
            if (logid > 0)
            {
                withlogid = true;
                tableName += "log";
            }
            if (first)
            {
                cmd1.CommandText = "SELECT * FROM " + tableName + " WHERE OrderId = ?ID " + (logid > 0 ? " AND logid = ?LogId " : " ") + " ;";
            }
            else
            {
                cmd1.CommandText = "SELECT * FROM archivedorders WHERE OrderId = ?ID;";
            }
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            if (logid > 0)
            {
                cmd1.Parameters.Add(new MySqlParameter("?LogId", logid));
            }
            mySqlDataReader = cmd1.ExecuteReader();
            while (mySqlDataReader.Read())
            {
                Orders accounts1 = new Orders();
                accounts1.OrderId = mySqlDataReader.GetInt64(mySqlDataReader.GetOrdinal("OrderId"));
                if (withlogid)
                {
                    // The logid column exists only in the log table, so it is read only when that
                    // table was queried.
                    accounts1.Dumplogid = mySqlDataReader.GetInt64(mySqlDataReader.GetOrdinal("logid"));
                }
                accounts1.OrderDate = mySqlDataReader.GetDateTime(mySqlDataReader.GetOrdinal("OrderDate"));
                accounts1.OrderNote = mySqlDataReader["OrderNote"] as string;
                accounts1.orderType = mySqlDataReader["orderType"] as string;
                accounts1.theAccountId = mySqlDataReader["theAccountId"] as string;
                accounts1.GetDate = mySqlDataReader.GetDateTime(mySqlDataReader.GetOrdinal("GetDate"));
                accounts1.CurrId = mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("CurrId"));
                accounts1.CurrVal = mySqlDataReader.GetDouble(mySqlDataReader.GetOrdinal("CurrVal"));
                accounts1.ManualId = mySqlDataReader["ManualId"] as string;
                accounts1.theUserId = mySqlDataReader["theUserId"] as string;
                accounts1.orderstatus = mySqlDataReader.GetInt64(mySqlDataReader.GetOrdinal("orderstatus"));
                accounts1.outdateId = mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("outdateId"));
                accounts1.NoteInVis = mySqlDataReader.IsDBNull(mySqlDataReader.GetOrdinal("NoteInVis")) ? "" : mySqlDataReader.GetValue<string>(mySqlDataReader.GetOrdinal("NoteInVis"));
                accounts1.ImagesCount = mySqlDataReader.GetInt32(mySqlDataReader.GetOrdinal("ImagesCount"));
                list.Add(accounts1);
            }
            // All headers are read and the reader closed before any details are loaded. Each
            // detail query reuses the same command, which cannot run while this reader is open.
            mySqlDataReader.Close();
            foreach (Orders order in list)
            {
                // Each order loads the details of its own Dumplogid. That is 0 for rows from the
                // live or archive tables.
                order.OrderDetailList = order.retreiveOrderDetList(order.Dumplogid, cmd1);
            }
            return list;
        }

    }

}
