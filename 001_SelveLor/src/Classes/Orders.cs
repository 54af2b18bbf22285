/*
 * Holds one order header and its detail lines, and moves them between the live, archived and log
 * MySQL tables; it also builds the list, report and statistics queries that the order screens
 * read. Almost every method runs through the shared static command MySQLClass.cmd1, while a few
 * take an optional command or use cmd3 or CmdLog. Each call overwrites the command's CommandText
 * and Parameters, so a reader opened on a command must be closed before the next call reuses it.
 * Saving always rewrites the detail lines: each OrdersDet is inserted again under the header's
 * OrderId. Archiving and restoring both go through delete, which inserts the header into the other
 * table and then removes it from its source. Visibility filters read the current user's privileges
 * and the comma-wrapped user list kept in theUserId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.Json.Serialization;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;

namespace SelveLor.Classes
{
    /// <summary>
    /// One order header plus its lines, filled column by column from a row of orders, orderslog or
    /// archivedorders, so most properties mirror those table columns by name.
    /// </summary>
    [Serializable]
    public class Orders
    {
        /// <summary>
        /// Database key. insert into orders without withId replaces it with LAST_INSERT_ID, and
        /// every detail line that is saved is stamped with it through theOrderId.
        /// </summary>
        public long OrderId { get; set; }
        public string OrderNote { get; set; }
        /// <summary>
        /// Owning account. checkValidationErrors rejects a blank value and a value equal to the
        /// AccountId of a freshly constructed Accounts.
        /// </summary>
        public string theAccountId { get; set; }
        /// <summary>
        /// Drives the date-range filters and the newest-first ordering of the list and report
        /// queries.
        /// </summary>
        public DateTime OrderDate { get; set; }
        /// <summary>
        /// Output as DeliveryDate by allOrders; when OrderByGetDate is set, allOrders also compares
        /// it with today in its Compare column and sorts on it first.
        /// </summary>
        public DateTime GetDate { get; set; }
        /// <summary>
        /// Defaults to 1 in the constructor and is stored and read back unchanged.
        /// </summary>
        public int CurrId { get; set; }
        public double CurrVal { get; set; }
        /// <summary>
        /// Type text compared in the queries, for example Buy, Sell, Machine, ReturnBuy, CBuy and
        /// CSell. The privilege filters hide Buy or Sell orders from users without the matching
        /// right.
        /// </summary>
        public string orderType { get; set; }
        /// <summary>
        /// Free text searched with LIKE in the lists. For CBuy and CSell orders it is cast to an
        /// integer by the Max*ConsignmentManualNumber methods.
        /// </summary>
        public string ManualId { get; set; }
        /// <summary>
        /// Comma-wrapped list of user ids such as ",3,7,". The commas on both ends let allOrders
        /// match one user with LIKE '%,7,%' without also matching 17 or 70.
        /// </summary>
        public string theUserId { get; set; }
        /// <summary>
        /// Joined to orderstatus.Id to get StatusStr. In allOrders, a value of 0 means no
        /// single-status filter.
        /// </summary>
        public long orderstatus { get; set; }
        /// <summary>
        /// Joined to orderoutdate.id in allOrders. Both "0" and an empty filter value skip that
        /// filter.
        /// </summary>
        public int outdateId { get; set; }
        /// <summary>
        /// Second note; a NULL column is read back as an empty string.
        /// </summary>
        public string NoteInVis { get; set; }
        public int ImagesCount { get; set; }
        /// <summary>
        /// Never stored. It is set to true only when retreiveOrder falls back to archivedorders and
        /// finds the order there.
        /// </summary>
        public bool archived { get; set; }
        /// <summary>
        /// Detail lines. update deletes the stored lines and reinserts this list; insert and delete
        /// copy each line to the target table.
        /// </summary>
        public List<OrdersDet> OrderDetailList { get; set; }

        /// <summary>
        /// The JSON name differs from the property name, so serialized data uses TaxId, DiscountId
        /// and DiscountValue.
        /// </summary>
        [JsonPropertyName("TaxId")]
        public int DumpTaxId { get; set; }
        [JsonPropertyName("DiscountId")]
        public int DumpDiscountId { get; set; }
        [JsonPropertyName("DiscountValue")]
        public string DumpDiscValue { get; set; }
        public bool DumpProd { get; set; }
        /// <summary>
        /// The logid of the orderslog row this object came from. Only ListOrders fills it, in log
        /// mode, and then uses it to load that version's detail lines.
        /// </summary>
        public long Dumplogid { get; set; }

        /// <summary>
        /// New orders start dated now, in currency 1 at rate 1, with status 0 and outdate 0. The
        /// user list starts with the current user, so user 5 gives ",5,";
        /// Global.UserParameter.CurrentUser must therefore be set before any Orders is constructed,
        /// including those built while reading rows.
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
            theUserId = "," + Global.UserParameter.CurrentUser.UserId + ",";
            archived = false;
            DumpProd = false;
            orderstatus = 0;
            outdateId = 0;
            ManualId = "";
            OrderDetailList = new List<OrdersDet>();
        }
        /// <summary>
        /// Appends the id only if ",id," is not already present. Example: ",3," plus 7 gives
        /// ",3,7,", and adding 7 again leaves it unchanged.
        /// </summary>
        public void addUserId(int userId)
        {
            if (theUserId.Contains("," + userId + ","))// if the user is already exists return, else add it
                return;
            theUserId += userId + ",";//add new user to  orderUserId
        }
        /// <summary>
        /// MemberwiseClone is shallow, so the copy shares the same OrderDetailList instance and its
        /// OrdersDet objects with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        /// <summary>
        /// Leaves a single comma rather than an empty string, so a later addUserId(4) still
        /// produces the wrapped form ",4,".
        /// </summary>
        public void removeAllUsers()
        {
            theUserId = ",";
        }
        /// <summary>
        /// Walks the list comma by comma and cuts out the first token equal to the id. If the id is
        /// absent, the list is left as it was.
        /// </summary>
        public void removeUserId(int userId)
        {
            int start = 0;
            // start is the index of the comma that opens the current token. The token under test
            // is the text between start+1 and the comma at i.
            for( int i = (start + 1); i < theUserId.Length; i++)
            {
                if (theUserId[i] == ',' && theUserId.Substring(start + 1, i - start - 1) == userId.ToString())
                {
                    // Keeps the comma at i and drops everything from start up to it. Example:
                    // ",3,7," removing 7 matches at i=4 with start=2, giving ",3" + "," = ",3,".
                    theUserId = theUserId.Substring(0, start) + theUserId.Substring(i);
                    return;
                }
                else if (theUserId[i] == ',')
                {
                    start = i;
                }
            }
        }
        /// <summary>
        /// Loads this order's lines through OrdersDet on the given command. With a logid, the lines
        /// come from that log version.
        /// </summary>
        private List<OrdersDet> retreiveOrderDetList(long logid = 0, MySqlCommand cmd1 = null)
        {
            return OrdersDet.retreiveOrderDetList(OrderId, true, logid, false, "ordersdet", cmd1);
        }
        /// <summary>
        /// An invalid line (checkValidationErrors returns true) is dropped silently. A valid one is
        /// stamped with the current OrderId before being added, which may still be 0 for an unsaved
        /// order; insert and update restamp it.
        /// </summary>
        public void AddDetail(OrdersDet det)
        {
            if (det.checkValidationErrors())
                return;
            det.theOrderId = OrderId;
            OrderDetailList.Add(det);
        }
        /// <summary>
        /// Convenience overload that throws away the message text and only reports whether any
        /// error was found.
        /// </summary>
        public bool checkValidationErrors()
        {
            string localMessage = "";
            return checkValidationErrors(ref localMessage);
        }
        /// <summary>
        /// Returns true when there is an error, not when the order is valid. Messages are
        /// concatenated, one per line, into error.
        /// </summary>
        public bool checkValidationErrors(ref string error)
        {
            error = "";

            // The only rule checked: an account must be set and must differ from the default id of
            // a new Accounts.
            if (string.IsNullOrWhiteSpace(this.theAccountId) || this.theAccountId.Equals(new Accounts().AccountId)) error += "لا يمكن أن تكون الطلبية بدون حساب مسجلة لصالحه.\n";

            if (error.Equals("")) return false;
            return true;
        }
        /// <summary>
        /// Reads one order by id. With first, it reads from orders, or from orderslog for that
        /// logid. Without first, it reads archivedorders directly. It returns null when nothing is
        /// found anywhere.
        /// </summary>
        public static Orders retreiveOrder(long ID, bool first = true, long logid = 0, MySqlCommand cmd1 = null)
        {
            Orders tmp = null;
            MySqlDataReader reader;
            String TableName = "orders";
            // Without an explicit command the shared cmd1 is used. A positive logid always
            // switches to the log table and to CmdLog, overriding any command passed in.
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            if (logid > 0)
            {
                TableName += "log";
                cmd1 = MySQLClass.CmdLog;
            }
           
            // LIMIT 1 means only the first match is used. For the log table, the AND logid clause
            // selects one version of the order.
            if (first)
                cmd1.CommandText = "SELECT * FROM " + TableName + " WHERE OrderId = ?ID " + (logid > 0 ? " AND logid = ?LogId " :" ") + " LIMIT 1;";
            else
                cmd1.CommandText = "SELECT * FROM archivedorders WHERE OrderId = ?ID  LIMIT 1;";
            // Parameters are cleared because the shared command still holds those of the previous
            // query.
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            if (logid > 0)
                cmd1.Parameters.Add(new MySqlParameter("?LogId", logid));
            reader = cmd1.ExecuteReader();
            if (reader.Read())
            {
                tmp = new Orders();
                tmp.OrderId = reader.GetInt64(reader.GetOrdinal("OrderId"));
                tmp.OrderDate = reader.GetDateTime(reader.GetOrdinal("OrderDate"));
                tmp.OrderNote = reader["OrderNote"] as String;
                tmp.orderType = reader["orderType"] as String;
                tmp.theAccountId = reader["theAccountId"] as String;
                tmp.GetDate = reader.GetDateTime(reader.GetOrdinal("GetDate"));
                tmp.CurrId = reader.GetInt32(reader.GetOrdinal("CurrId"));
                tmp.CurrVal = reader.GetDouble(reader.GetOrdinal("CurrVal"));
                tmp.ManualId = reader["ManualId"] as String;
                tmp.theUserId = reader["theUserId"] as String;
                tmp.orderstatus = reader.GetInt64(reader.GetOrdinal("orderstatus"));
                tmp.outdateId = reader.GetInt32(reader.GetOrdinal("outdateId"));
                tmp.NoteInVis = (reader.IsDBNull(reader.GetOrdinal("NoteInVis"))) ? "" : reader.GetValue<string>(reader.GetOrdinal("NoteInVis"));
                tmp.ImagesCount = reader.GetInt32(reader.GetOrdinal("ImagesCount"));
                // The reader is closed before the detail lines are loaded, because the detail
                // query reuses cmd1 and a MySqlDataReader left open on a connection blocks any
                // other command on it.
                reader.Close();
                tmp.OrderDetailList = tmp.retreiveOrderDetList(logid, cmd1);
            }
            reader.Close();
            // A miss in the live or log table falls back once to archivedorders with logid 0. The
            // result is flagged archived, so callers can tell where it came from.
            if (first && tmp == null)
            {
                Orders arc = retreiveOrder(ID, false, 0, cmd1);
                if (arc != null)
                    arc.archived = true;
                return arc;
            }
            return tmp;
        }
        /// <summary>
        /// Writes every header column back by OrderId, then replaces the lines: it deletes the
        /// stored lines and their profiles, then inserts each line from OrderDetailList. Returns
        /// false on a MySqlException, which may leave the header updated and the lines only partly
        /// rewritten.
        /// </summary>
        public bool update(MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null)
                    cmd1 = MySQLClass.cmd1;
                cmd1.CommandText = " UPDATE orders SET " +
                " OrderDate = ?OrderDate, " +
                " OrderNote = ?OrderNote, " +
                " theAccountId = ?theAccountId, " +
                " orderType = ?orderType, " +
                " ManualId = ?ManualId, " +
                " GetDate = ?GetDate, " +
                " CurrId = ?CurrId, " +
                " CurrVal = ?CurrVal, " +
                " theUserId = ?theUserId, " +
                " orderstatus = ?orderstatus, " +
                " outdateId = ?outdateId, " +
                " NoteInVis = ?NoteInVis, " +
                " ImagesCount = ?ImagesCount " +
                " WHERE OrderId = ?OrderId;";
                // Typed parameters are added in full each time because the previous use of the
                // shared command left its own set behind.
                cmd1.Parameters.Clear();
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
                // Deleting the lines and profiles before reinserting means lines removed from
                // OrderDetailList also disappear from the table.
                OrdersDet.deleteOrderDetList(OrderId, cmd1);
                OrdersDetProfiles.DeleteByOrderId(OrderId + "", cmd1);
                foreach (OrdersDet invDet in OrderDetailList)
                {
                    // Restamping each line keeps the lines tied to this header even if they were
                    // built for another order.
                    invDet.theOrderId = OrderId;
                    invDet.insert("ordersdet", cmd1);
                }
                // Sends COMMIT on the same connection, which ends any transaction the caller
                // opened before calling update.
                cmd1.CommandText = "COMMIT;";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
        /// <summary>
        /// Moves every order whose account equals this order's current account to AccountID, not
        /// only this order, and then updates the in-memory field. Returns false only on a
        /// MySqlException.
        /// </summary>
        public bool UpdateAccountId(string AccountID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE orders SET theAccountId = ?NewAccountId WHERE theAccountId = ?OldAccountId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?NewAccountId", AccountID);
                MySQLClass.cmd1.Parameters.AddWithValue("?OldAccountId", this.theAccountId);
                MySQLClass.cmd1.ExecuteNonQuery();
                this.theAccountId = AccountID;
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }

        }
        /// <summary>
        /// Empties the orders table and restarts its auto-increment at 1, so new orders are
        /// numbered from 1 again. Errors are swallowed.
        /// </summary>
        static public void DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM orders;ALTER TABLE orders AUTO_INCREMENT = 1;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Inserts the header into tableName and then copies the lines. With withId the current
        /// OrderId is written; otherwise the database assigns one. Returns false on a
        /// MySqlException, after which some rows may already be written.
        /// </summary>
        public bool insert(string tableName = "orders", bool withId = false, MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null)
                    cmd1 = MySQLClass.cmd1;
                // The OrderId column and its placeholder are included only when withId is true, so
                // the list of names and the list of values stay aligned.
                cmd1.CommandText = " INSERT INTO " + tableName +
                    " (" + (withId ? "OrderId," : "") + "OrderDate, OrderNote, orderType, theAccountId,ManualId,GetDate,CurrId,CurrVal, theUserId,orderstatus,outdateId,NoteInVis, ImagesCount) VALUES " +
                    " (" + (withId ? "?OrderId," : "") + "?OrderDate, ?OrderNote,?orderType, ?theAccountId,?ManualId,?GetDate,?CurrId,?CurrVal, ?theUserId,?orderstatus,?outdateId,?NoteInVis, ?ImagesCount);";
                cmd1.Parameters.Clear();
                // ?OrderId is always added; when withId is false the statement just does not refer
                // to it.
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
                // The table name is compared case-insensitively, so delete's "ArchivedOrders"
                // reaches the archive branch.
                if (tableName.ToLower() == "orders")
                {
                    if (!withId)
                    {
                        // Appending SELECT LAST_INSERT_ID() runs both statements in one round
                        // trip, and ExecuteScalar returns the new key. Example: if the next
                        // auto-increment is 120, OrderId becomes 120 before any line is saved.
                        cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                        OrderId = Convert.ToInt64(cmd1.ExecuteScalar());
                    }
                    else
                        cmd1.ExecuteNonQuery();
                    // Profiles for this id are cleared before the lines are reinserted, so a
                    // reused id does not keep stale profile rows.
                    OrdersDetProfiles.DeleteByOrderId(OrderId + "", cmd1);
                    foreach (OrdersDet orderDet in OrderDetailList)
                    {
                        // Lines take the header's id, which may have just been assigned above.
                        orderDet.theOrderId = OrderId;
                        orderDet.insert("ordersdet", cmd1);
                    }
                }
                else if (tableName.ToLower() == "archivedorders")
                {
                    // The archive statement always names OrderId explicitly, so the archived copy
                    // keeps the live order's number whatever withId says.
                    cmd1.CommandText = " INSERT INTO " + tableName +
                        " (OrderId, OrderDate, OrderNote, orderType, theAccountId,ManualId,GetDate,CurrId,CurrVal, theUserId,orderstatus,outdateId,NoteInVis, ImagesCount) VALUES " +
                        " (?OrderId, ?OrderDate, ?OrderNote,?orderType, ?theAccountId,?ManualId,?GetDate,?CurrId,?CurrVal, ?theUserId, ?orderstatus,?outdateId,?NoteInVis, ?ImagesCount);";
                    cmd1.ExecuteNonQuery();

                    // Lines go to the archive through OrdersDet.archive rather than insert.
                    foreach (OrdersDet orderDet in OrderDetailList)
                    {
                        orderDet.theOrderId = OrderId;
                        orderDet.archive(cmd1);
                    }

                }
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the type of the order with the given id, or an empty string when it is not found
        /// or the query fails. The reader is closed whether or not an exception is thrown.
        /// </summary>
        public static string retreiveOrderType(string id)
        {
            MySQLClass.cmd1.CommandText = "Select ordertype FROM orders WHERE orderid = ?OrderId;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?OrderId", id);
            MySqlDataReader reader = null;
            try
            {
                reader = MySQLClass.cmd1.ExecuteReader();
                if (reader.Read())
                    return reader.GetValue<string>(0);
            }
            catch
            {
            }
            finally
            {
                if (reader == null)
                {
                }
                else
                {
                    reader.Close();
                }
            }
            return "";
        }
        /// <summary>
        /// Builds the preparation list for a date range as display columns with Arabic headers. idx
        /// 2 reads the archive tables, idx 0 reads the live tables plus the archive through a UNION
        /// ALL, and any other idx reads the live tables only. Every row's last column marks which
        /// source it came from.
        /// </summary>
        static public DataTable OrderPreparing(int idx, string from, string to)
        {
            // The archived half of the union for idx 0. It repeats the select list column for
            // column, because UNION ALL needs the same shape on both sides.
            string Union = " UNION ALL SELECT o.orderid AS 'رقم الطلبية',ac.accountstring AS 'اسم الزبون',DATE_FORMAT(o.orderdate,'%Y-%m-%d') AS 'التاريخ',it.itemstring AS 'رقم الموديل',it.barcode AS 'الباركود', " + Environment.NewLine +
                " SUBSTRING_INDEX(odet.Color, '█', -1) AS 'اللون',IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',tSize,Size) AS 'النمر',IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',REVERSE(tQnts),ABS(quantity)) AS 'الكمية',IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',col1,'---') AS 'ع. الأطقم',odet.price AS 'السعر',SUBSTRING_INDEX(Color, '█', 1) AS النوع,ABS(IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',col3 * col1 ,quantity)) AS 'م. كمية','ط مؤرشفة' AS عرض " + Environment.NewLine +
                " FROM archivedorders AS o JOIN archivedordersdet AS odet " + Environment.NewLine +
                " ON o.orderid = odet.theorderid " + Environment.NewLine +
                " JOIN items AS it ON it.itemid = odet.theitemid " + Environment.NewLine +
                " JOIN accounts AS ac ON ac.accountid = o.theaccountid " + Environment.NewLine +
                " WHERE DATE(o.orderdate) BETWEEN DATE(?FromDate) AND DATE(?ToDate) " + Environment.NewLine +
                " GROUP BY theorderid,col4,theitemid " + Environment.NewLine;
            // TableName is prefixed to "orders" and "ordersdet", so "archived" turns them into
            // archivedorders and archivedordersdet, and the row label changes to match.
            String TableName = ""; String normal = "ط عادية";
            if (idx == 2)
            {
                TableName = "archived";
                normal = "ط مؤرشفة";
            }
            // Color holds a type prefix and a color joined by the '█' marker; SUBSTRING_INDEX with
            // 1 takes the prefix and with -1 takes the color. When the prefix equals the literal
            // in the IF, the row takes set columns (tSize, reversed tQnts, col1, and col3 times
            // col1) instead of Size and quantity.
            MySQLClass.cmd1.CommandText = " SELECT o.orderid AS 'رقم الطلبية',ac.accountstring AS 'اسم الزبون',DATE_FORMAT(o.orderdate,'%Y-%m-%d') AS 'التاريخ',it.itemstring AS 'رقم الموديل',it.barcode AS 'الباركود', " + Environment.NewLine +
                " SUBSTRING_INDEX(odet.Color, '█', -1) AS 'اللون',IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',tSize,Size) AS 'النمر',IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',REVERSE(tQnts),ABS(quantity)) AS 'الكمية',IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',col1,'---') AS 'ع. الأطقم',odet.price AS 'السعر',SUBSTRING_INDEX(Color, '█', 1) AS النوع,ABS(IF(SUBSTRING_INDEX(odet.Color, '█', 1) = 'طقم',col3 * col1 ,quantity)) AS 'م. كمية','" + normal + "' AS عرض " + Environment.NewLine +
                " FROM " + TableName + "orders AS o JOIN " + TableName + "ordersdet AS odet " + Environment.NewLine +
                " ON o.orderid = odet.theorderid " + Environment.NewLine +
                " JOIN items AS it ON it.itemid = odet.theitemid " + Environment.NewLine +
                " JOIN accounts AS ac ON ac.accountid = o.theaccountid " + Environment.NewLine +
                " WHERE DATE(o.orderdate) BETWEEN DATE(?FromDate) AND DATE(?ToDate) " + Environment.NewLine +
                " GROUP BY theorderid,col4,theitemid " + Environment.NewLine + (idx == 0 ? Union : "") +
                " ORDER BY النوع ASC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?FromDate", from);
            MySQLClass.cmd1.Parameters.AddWithValue("?ToDate", to);
            DataTable data = new DataTable();
            MySqlDataAdapter rdr = new MySqlDataAdapter(MySQLClass.cmd1);
            rdr.Fill(data);
            return data;
        }
        /// <summary>
        /// Main order list. Every argument narrows the result, and an empty value (or "0" or "-1"
        /// where the code checks for them) disables its filter. Returns one row per order with its
        /// account, dates, type, users, total and status. Search texts become parameters, while
        /// AccountId, OrderByGetDate and orderstatusid are spliced into the SQL as given.
        /// </summary>
        static public DataTable allOrders(DateTime date1, DateTime date2, bool includeDates = true, string type = "",
            string AccountId = "", string ManualId = "", string ProjectId = "", string ItemName = "", bool archived = false, string storeid = "", bool incReadyCount = false
            , bool isConsignment = false, string noteStr = "", long orderstatus = 0, string orderstatusid = "",string OrderByGetDate = "", string PlaceId = "", string Outdateid = "")
        {
            // archived switches both the header table and the detail table to their archive
            // versions.
            string OrdersTable = archived ? "archivedorders" : "orders";
            string OrdersDetTable = archived ? "archivedordersdet" : "ordersdet";
            string AccountString = "AccountString";
            String accWordsJoin = "";
            List<MySqlParameter> sqlParams = new List<MySqlParameter>();
            // With the OrderAll-DifferentLang option set to "Y", the account name comes from the
            // words table for the current language, falling back to AccountString when no
            // translation exists or it is empty.
            if (SystemOptions.GetVal("OrderAll-DifferentLang") == "Y")
            {
                AccountString = "IF(wrd.WordString IS NULL OR wrd.WordString = '',AccountString,wrd.WordString)";
                accWordsJoin = "LEFT JOIN words AS wrd ON wrd.WordId = accountid AND wrd.type = 'Acc' AND wrd.LangId = '" + Welcome.Globals.GlobalVars.lang + "' ";
            }
            // Date-Filter-Values is a '|' separated list. A "Y" in position 2 or 3 adds hour,
            // minute and AM/PM to the Date column. The catch covers a list with fewer than four
            // entries.
            string[] date_filter = SystemOptions.GetVal("Date-Filter-Values").Split('|');
            string timeFormat = "";
            try
            {
                if (date_filter[2] == "Y" || date_filter[3] == "Y")// include Time At Header,Include Time At Date
                {
                    timeFormat = " %h:%i %p";
                }
            }
            catch { }
            // DISTINCT and the later GROUP BY orderid give one row per order. Total sums quantity
            // times price over all of the order's joined lines. Consignment mode drops the
            // delivery date, users and total.
            string selectStr = " SELECT DISTINCT OrderId as 'ID',ManualId AS 'ManualNumber', " + AccountString + " AS 'Account', DATE_FORMAT(OrderDate,'%Y-%m-%d" + timeFormat + "') AS 'Date'" +
                (isConsignment ? "" : " ,DATE_FORMAT(GetDate,'%Y-%m-%d') AS 'DeliveryDate'") +
                ",OrderType as 'Type' " + (isConsignment ? "" : ", " + OrdersTable + ".theUserId as 'Users',Format(IFNULL(ABS(SUM(quantity*price)),0),2) as 'Total' ");
            // The ready count counts lines whose status starts with G, next to the line count.
            // Example: 5 lines with 3 in a G status give SubItemsCnt 5 and ReadyItemsCnt 3.
            if (!isConsignment & incReadyCount)
                selectStr += ", SUM(1) AS 'SubItemsCnt', SUM(IF(odet.STATUS LIKE 'G%',1,0)) AS 'ReadyItemsCnt'";
            // Compare is 1 when the delivery date is before today; it is added only when ordering
            // by delivery date.
            selectStr += OrderByGetDate != "" ? ",DATE(GetDate) < DATE(NOW()) AS 'Compare' " : "";
            if (!string.IsNullOrWhiteSpace(ItemName))
            {
                // A leading SEPD2 character means the rest is an exact item id. For a container
                // item (type c_cont), its children are matched instead through ItemParent LIKE
                // 'id%'.
                if (ItemName.StartsWith(Welcome.Globals.GlobalVars.SEPD2.ToString()))
                {
                    ItemName = ItemName.Substring(1);
                    if (Items.retreiveItemType(ItemName) != "c_cont")
                    {
                        sqlParams.Add(new MySqlParameter("?ItemId", ItemName));
                        ItemName = " AND it.ItemId = ?ItemId ";
                    }
                    else
                    {
                        sqlParams.Add(new MySqlParameter("?ItemParent", ItemName + "%"));
                        ItemName = " AND it.ItemParent LIKE ?ItemParent ";
                    }
                }
                else
                {
                    //Search In ItemId,Barcode,ItemString
                    String itemWhrStr = "";
                    String ItemIdWhrStr = "";
                    String barcodeWhrStr = "";
                    String barcodeWhrStr1 = "";
                    // Free text is split on spaces. Each word must appear, as a %word% LIKE, in
                    // the same field: item id, ItemString, Prop6 or barcode.
                    String[] itemWhr = ItemName.Split(' ');
                    String itemWhr1 = "";
                    for (int i = 0; i < itemWhr.Length; i++)
                    {
                        if (!itemWhr[i].Equals(""))
                        {
                            itemWhr1 = Welcome.Globals.FunctionsClass.StringChange(itemWhr[i]);
                            if (!string.IsNullOrWhiteSpace(itemWhr1))
                            {
                                if (!string.IsNullOrWhiteSpace(ItemIdWhrStr))
                                {
                                    ItemIdWhrStr += " AND ";
                                    itemWhrStr += " AND ";
                                    barcodeWhrStr += " AND ";
                                    barcodeWhrStr1 += " AND ";
                                }
                                // The parameter name uses the word's position, so the names stay
                                // unique even when blank words are skipped. Example: "red  shoe"
                                // yields ?ItemWord0 and ?ItemWord2.
                                string itemParam = "?ItemWord" + i;
                                sqlParams.Add(new MySqlParameter(itemParam, "%" + itemWhr1 + "%"));
                                ItemIdWhrStr += "it.itemid Like " + itemParam;
                                itemWhrStr += "it.ItemString Like " + itemParam + " ";
                                barcodeWhrStr += "it.Prop6 Like " + itemParam;
                                barcodeWhrStr1 += "it.barcode Like " + itemParam + " ";
                            }
                        }
                    }
                    // The four AND-chains are joined with OR. Because AND binds tighter than OR in
                    // SQL, each chain acts as one group. Example for two words: (itemid LIKE w0
                    // AND itemid LIKE w1 OR ItemString LIKE w0 AND ItemString LIKE w1 OR ...).
                    if (ItemIdWhrStr != "")
                    {
                        ItemIdWhrStr += " OR ";
                        itemWhrStr += " OR ";
                        barcodeWhrStr += " OR ";
                        ItemName = " AND (" + ItemIdWhrStr + itemWhrStr + barcodeWhrStr + barcodeWhrStr1 + ") ";
                    }
                }
            }
            // The note search needs every word to match within one of three places: the order id,
            // OrderNote, or NoteInVis.
            if (!string.IsNullOrWhiteSpace(noteStr))
            {
                string[] splitNote = noteStr.Split(' ');
                string strOrderId = "";
                noteStr = "";
                string strInvoiceNote = "";
                string strNoteInVis = "";
                string strAccountName = "";
                for (int x = 0; x < splitNote.Length; x++)
                {
                    if (!splitNote[x].Equals(""))
                    {
                        strOrderId = Welcome.Globals.FunctionsClass.StringChange(splitNote[x]);
                        if (!string.IsNullOrWhiteSpace(strOrderId))
                        {
                            string noteParam = "?NoteWord" + x;
                            sqlParams.Add(new MySqlParameter(noteParam, "%" + strOrderId + "%"));
                            strInvoiceNote += " OrderId like " + noteParam + " AND ";
                            strNoteInVis += " OrderNote like " + noteParam + " AND ";
                            strAccountName += " NoteInVis like " + noteParam + " AND ";
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(strInvoiceNote))
                {
                    // Cutting 4 characters removes the trailing "AND " that each word appended, so
                    // every chain ends in a complete condition.
                    strInvoiceNote = strInvoiceNote.Substring(0, strInvoiceNote.Length - 4);//remove "AND" from end string
                    strNoteInVis = strNoteInVis.Substring(0, strNoteInVis.Length - 4);//remove "AND" from end string
                    strAccountName = strAccountName.Substring(0, strAccountName.Length - 4);//remove "AND" from end string
                    noteStr = " AND ((" + strInvoiceNote + ") OR (" + strNoteInVis + ") OR (" + strAccountName + ")) ";
                }
            }
            // These parameters are added even when their filter is off; extra parameters the SQL
            // never refers to are simply unused.
            sqlParams.Add(new MySqlParameter("?StoreId", storeid));
            sqlParams.Add(new MySqlParameter("?OrderType", type));
            sqlParams.Add(new MySqlParameter("?ProjectId", ProjectId));
            sqlParams.Add(new MySqlParameter("?ManualId", "%" + ManualId + "%"));
            sqlParams.Add(new MySqlParameter("?OutdateId", Outdateid));
            sqlParams.Add(new MySqlParameter("?PlaceId", PlaceId));
            // The status column header is translated through getLangStr, so the column name in the
            // result depends on the UI language.
            selectStr += ",os.StatusStr as '" + Global.Functions.getLangStr("Status") + "' ";
            // With includeDates, OrderDate must fall between the two dates, written into the SQL
            // with DateTimeFormat. Without it there is no date condition at all.
            if (includeDates)
            {
                MySQLClass.cmd1.CommandText = selectStr + Environment.NewLine +
                " FROM " + Environment.NewLine +
                OrdersTable + " JOIN " + OrdersDetTable + " AS odet ON odet.theorderid = orderid " + Environment.NewLine + "JOIN accounts ON theAccountId = AccountId  JOIN items AS it ON it.itemid = odet.theitemid" + Environment.NewLine +
                (OrderByGetDate != "" ? " JOIN orderoutdate as odate ON odate.id = outdateId AND odate.id IN (" + OrderByGetDate + ") " : "") + Environment.NewLine +
                "LEFT JOIN orderstatus AS os ON os.Id = orderstatus" + Environment.NewLine +
                (PlaceId!="" ? " JOIN places AS p ON p.addressid = accounts.Address " : " ")+ Environment.NewLine +
                " "+accWordsJoin+" WHERE OrderDate BETWEEN '" + date1.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) +
                    "' AND '" + date2.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "' " + Environment.NewLine +
                     (storeid == "-1" ? "" : "AND odet.storeid = ?StoreId ") + Environment.NewLine +
                    (type == "" ? "" : "  AND ( OrderType=?OrderType ) ") +
                    Environment.NewLine + (Welcome.Globals.GlobalVars.PrivilegesTable["Orders-SeeBuy"].ToString() == "T" ? "" : " AND OrderType <> 'Buy' ") +
                    Environment.NewLine + (Welcome.Globals.GlobalVars.PrivilegesTable["Orders-SeeSell"].ToString() == "T" ? "" : " AND OrderType <> 'Sell' ") +
                    Environment.NewLine + " AND ('" + Welcome.Globals.GlobalVars.PrivilegesTable["Orders-SeeAll"].ToString() +
                    "' = 'T' OR " + OrdersTable + ".theUserId LIKE '%," + Global.UserParameter.CurrentUser.UserId.ToString() + ",%' ) " + Environment.NewLine +
                     (AccountId.Equals("0") || AccountId.Equals("") ? "" : " AND accounts.AccountId " + AccountId + " ") + Environment.NewLine +
                    (ProjectId.Equals("") ? "" : " AND accounts.defprj = ?ProjectId ") +
                    Environment.NewLine + (ManualId.Equals("") ? "" : " AND ManualId like ?ManualId ") +
                    Environment.NewLine + ItemName + noteStr + Environment.NewLine + 
                    (Outdateid!="" && Outdateid!="0" ?" AND outdateId = ?OutdateId " : " ")+ Environment.NewLine +
                    (PlaceId != "" ? " AND p.addressid = ?PlaceId " : " ") + Environment.NewLine +
                    (orderstatus != 0 ? " AND orderstatus = '" + orderstatus + "' " : (orderstatusid != "" ? " AND orderstatus IN (" + orderstatusid + ") " : "")) + Environment.NewLine +
                    " GROUP BY orderid " + Environment.NewLine +
                    " ORDER BY "+(OrderByGetDate!="" ? "GetDate DESC," : "")+"OrderDate DESC, OrderId DESC ;";
            }
            else
            {
                // Same query without the date range, starting from WHERE 1=1 so every optional
                // condition can begin with AND. In this branch OrderByGetDate adds neither the
                // outdate join nor the GetDate ordering.
                MySQLClass.cmd1.CommandText = selectStr + " FROM " + Environment.NewLine +
                 OrdersTable + "  JOIN " + OrdersDetTable + " AS odet ON odet.theorderid = orderid " + Environment.NewLine + " JOIN accounts ON theAccountId = AccountId  JOIN items AS it ON it.itemid = odet.theitemid" + Environment.NewLine +
                 "LEFT JOIN orderstatus AS os ON os.Id = orderstatus" + Environment.NewLine +
                 (PlaceId != "" ? " JOIN places AS p ON p.addressid = accounts.Address " : " ") + Environment.NewLine +
                 " " + accWordsJoin + "  WHERE 1=1 " + Environment.NewLine +
                     (storeid == "-1" ? "" : "AND odet.storeid = ?StoreId ") + Environment.NewLine +
                    (type == "" ? "" : " AND (OrderType=?OrderType )")+ Environment.NewLine + 
                    (Welcome.Globals.GlobalVars.PrivilegesTable["Orders-SeeBuy"].ToString() == "T" ? "" : " AND OrderType <> 'Buy' ") +
                    Environment.NewLine + (Welcome.Globals.GlobalVars.PrivilegesTable["Orders-SeeSell"].ToString() == "T" ? "" : " AND OrderType <> 'Sell' ") +
                    Environment.NewLine + " AND ('" + Welcome.Globals.GlobalVars.PrivilegesTable["Orders-SeeAll"].ToString() +
                    "' = 'T' OR " + OrdersTable + ".theUserId LIKE '%," + Global.UserParameter.CurrentUser.UserId.ToString() + ",%' ) " + Environment.NewLine +
                    (AccountId.Equals("0") || AccountId.Equals("") ? "" : " AND accounts.AccountId " + AccountId + " ") + Environment.NewLine +
                    (ProjectId.Equals("") ? "" : " AND accounts.defprj = ?ProjectId ") +
                    Environment.NewLine + (ManualId.Equals("") ? "" : " AND ManualId like ?ManualId ") + Environment.NewLine + noteStr +
                    Environment.NewLine +
                    (Outdateid != "" && Outdateid != "0" ? " AND outdateId = ?OutdateId " : " ") + Environment.NewLine +
                    ItemName +Environment.NewLine + (PlaceId != "" ? " AND p.addressid = ?PlaceId " : " ")+ Environment.NewLine +
                    (orderstatus != 0 ? " AND orderstatus = '"+ orderstatus + "' " : (orderstatusid !="" ? " AND orderstatus IN (" + orderstatusid + ") " : ""))+ Environment.NewLine +
                    " GROUP BY orderid " + Environment.NewLine +
                    " ORDER BY OrderDate DESC, OrderId DESC ;" + Environment.NewLine;
            }
            // Parameters are replaced in one AddRange. The DataSet is filled and its first table
            // returned.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddRange(sqlParams.ToArray());
            MySqlDataAdapter rdr = new MySqlDataAdapter(MySQLClass.cmd1);
            DataSet dataSet = new DataSet();
            rdr.Fill(dataSet);
            return dataSet.Tables[0];
        }
        /// <summary>
        /// Appends one report row per line of the given orders to dt and adds the font, image and
        /// signature parameters. dt must already hold nine columns, because each row supplies
        /// nineteen values and only C10 to C19 are added here. The returned dtotal stays at its
        /// initial 0.
        /// </summary>
        static public double AddOrdersDetailsToReport(DataTable dt, List<Microsoft.Reporting.WinForms.ReportParameter> parameters, string OrdersIds, bool isarchived = false)
        {
            // Adds ten string columns to dt, so calling this twice on the same table would try to
            // add duplicate column names.
            dt.Columns.Add("C10");
            dt.Columns.Add("C11");
            dt.Columns.Add("C12");
            dt.Columns.Add("C13");
            dt.Columns.Add("C14");
            dt.Columns.Add("C15");
            dt.Columns.Add("C16");
            dt.Columns.Add("C17");
            dt.Columns.Add("C18");
            dt.Columns.Add("C19");
            string OrdersTable = isarchived ? "archivedorders" : "orders";
            string OrdersDetTable = isarchived ? "archivedordersdet" : "ordersdet";
            double dtotal = 0;

            // Column positions read below: 0 order id, 2 order total, 3 type label, 4 account
            // name, 5 order date, 6 item string, 7 price, 8 absolute quantity, 9 get date, 10
            // highest line id, 11 count of G-status lines, 12 account id, 13 manual id, 14 note.
            // Items of type b_al are left out.
            MySQLClass.cmd1.CommandText = "SELECT I.orderId,I.ManualId AS 'رقم يدوي', (SELECT SUM(quantity*price) FROM " + OrdersDetTable + " WHERE theorderid = i.orderid) AS 'قيمة الفاتورة',IF(I.orderType = 'Buy','شراء',IF(I.orderType = 'Sell','بيع',IF(I.orderType = 'Machine','ماكينة',''))) AS 'نوع الفاتورة',  " + Environment.NewLine +
                                          " ac.AccountString AS 'اسم الحساب', DATE_FORMAT(I.orderDate,'%Y-%m-%d') AS 'تاريخ الفاتورة',IT.ItemString,IDet.Price,ABS(IDet.Quantity),getdate,(SELECT MAX(detid) FROM " + OrdersDetTable + " WHERE theorderid = i.orderid),(SELECT COUNT(detid) FROM " + OrdersDetTable + " WHERE theorderid = orderid AND STATUS LIKE 'G%'), " + Environment.NewLine +
                                          " ac.accountid as '12',I.manualid as '13',i.ordernote as '14' " + Environment.NewLine +
                                          " FROM " + OrdersTable + " AS i JOIN accounts AS ac ON I.theAccountId=ac.AccountId " + Environment.NewLine +
                                          " JOIN " + OrdersDetTable + " AS IDet ON IDet.theorderId = I.orderId " + Environment.NewLine +
                                          " JOIN items AS IT ON IDet.theItemId = IT.ItemId " + Environment.NewLine +
                                          " WHERE IFNULL(IT.ItemType,'') != 'b_al' " +
                                          (Welcome.Globals.GlobalVars.PrivilegesTable["Orders-SeeBuy"].ToString() == "T" ? "" : " AND OrderType <> 'Buy' ") +
                                          (Welcome.Globals.GlobalVars.PrivilegesTable["Orders-SeeSell"].ToString() == "T" ? "" : " AND OrderType <> 'Sell' ") +
                                    " AND '" + Welcome.Globals.GlobalVars.PrivilegesTable["Orders-SeeAll"].ToString() + "' = 'T' " +
                                   " AND i.orderId IN (" + OrdersIds + ") " +
                                   " ORDER BY I.orderDate DESC, I.orderId DESC,IDet.detid ;";
            MySQLClass.cmd1.Parameters.Clear();
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();

            string LastLang = "";
            string name, type, acc, ItemString, strdate, strdate1, Money;
            string userName = "";
            double DRes = 0, DPrice = 0, DExtra = 0, DPayed = 0;
            Int64 lastid = 0;

            Dictionary<string, double> AccountsBalance = new Dictionary<string, double>();

            int sn = 1;
            // The local names do not match their contents: LastLang gets the item string, DRes the
            // price, DPrice the quantity, ItemString the highest line id, and Money the ready
            // count.
            while (reader.Read())
            {
                lastid = reader.GetInt64(0);
                name = reader.GetValue<string>(4);

                type = reader.GetValue<string>(3);
                ItemString = reader.GetValue<string>(10);
                Money = reader.GetValue<string>(11);
                strdate = reader.GetDateTime(5).ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
                strdate1 = reader.GetDateTime(9).ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
                LastLang = reader.GetValue<string>(6);
                DRes = reader.GetDouble(7);
                DPrice = reader.GetDouble(8);
                // Account balances are cached per account id, so Accounts.TotalMoney runs once per
                // distinct account, not once per line.
                if (!AccountsBalance.ContainsKey(reader.GetValue<string>(12)))
                    AccountsBalance.Add(reader.GetValue<string>(12), Accounts.TotalMoney(reader.GetValue<string>(12)));

                DPayed = AccountsBalance[reader.GetValue<string>(12)];
                DExtra = DPayed;
                // The balance moves by the order total: it rises when the type label is the one
                // the query maps Buy to, and falls for every other type. Example: balance 100 and
                // a 150 Sell order give -50.
                if (type.Contains("شراء"))
                { DExtra += reader.GetDouble(2); }
                else
                {
                    DExtra -= reader.GetDouble(2);
                }
                // A negative result is shown as its absolute value under the lang_Out label, or
                // the built-in fallback when the label is missing; otherwise lang_In is used. In
                // the example above, the row shows 50.0 with the out label.
                if (DExtra < 0)
                {
                    acc = Welcome.Globals.GlobalVars.langTable["lang_Out"]?.ToString() ?? "له";
                    DExtra = Math.Abs(DExtra);

                }
                else
                {
                    acc = Welcome.Globals.GlobalVars.langTable["lang_In"]?.ToString() ?? "عليه";
                }

                // The "user" text starts as the order id from column 0 and gets the manual id
                // appended after " \ " when one exists. Example: order 88 with manual id A1 gives
                // "88 \ A1".
                try
                {
                    userName = reader.GetValue<string>(0);
                }
                catch { }

                if (!reader.GetValue<string>(13).Trim().Equals(""))
                {
                    if (userName.Equals("")) userName = reader.GetValue<string>(13).Trim();
                    else userName += " \\ " + reader.GetValue<string>(13).Trim();
                }
                // Row layout: item, quantity, price, line amount (quantity times price to three
                // decimals), order id, account, order type caption, order total, the two dates,
                // line id, ready count, balance, raw total, adjusted balance, its label, the user
                // text, note and serial number.
                dt.Rows.Add(LastLang, DPrice, DRes.ToString("0.000"), (DPrice * DRes).ToString("0.000") + "   ", lastid, name, "طلبية " + type,
                    Math.Abs(reader.GetDouble(2)).ToString("0.0"), strdate, strdate1, ItemString, Money, DPayed.ToString("0.0"), Math.Abs(reader.GetDouble(2)), DExtra.ToString("0.0"), acc, userName, reader.GetValue<string>(14), sn++);
            }
            reader.Close();
            // The report font follows the first application font in ControlsStyle.coconFont.
            parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_FontName", Style.ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            ReportVariables rv = ReportVariables.GetReportVariables("MInvoiceReport");
            // Image addresses are built from the files host and HTTP port, using the
            // MInvoiceReport cover and footer names, or cover.png and footer.png when those are
            // empty.
            parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_Image1URL", "http://" + GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/" + (rv.Cover.Equals("") ? "cover.png" : rv.Cover)));
            parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_Image2URL", "http://" + GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/" + (rv.Footer.Equals("") ? "footer.png" : rv.Footer)));
            parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("langReceiverSign", SelveLor.Global.Functions.getLangStr("ReceiverSign")));
            parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("langGiverSign", SelveLor.Global.Functions.getLangStr("GiverSign")));
            return dtotal;
        }
        /// <summary>
        /// Fills dt for a date range with a header row per order followed by its lines, and returns
        /// the sum of the order totals. Only an empty AccId, OrderType, ManualId or ItemName skips
        /// that filter, so the default "0" filters to account 0.
        /// </summary>
        static public double AddOrdersDetailsToReport(string DateFrom, string DateTo, DataTable dt, string AccId = "0", string ManualId = "", string ItemName = ""
            , bool isarchived = false, string OrderType = "")
        {
            string OrdersTable = isarchived ? "archivedorders" : "orders";
            string OrdersDetTable = isarchived ? "archivedordersdet" : "ordersdet";
            double dtotal = 0;

            // The item filter keeps whole orders that contain at least one item matching ItemName,
            // not only the matching lines. The Orders-SeeAll literal check works as in the other
            // overload.
            MySQLClass.cmd1.CommandText = "SELECT I.orderId,I.ManualId AS 'رقم يدوي', (SELECT SUM(quantity*price) FROM " + OrdersDetTable + " WHERE theorderid = i.orderid) AS 'قيمة الفاتورة',IF(I.orderType = 'Buy','شراء',IF(I.orderType = 'Sell','بيع',IF(I.orderType = 'Machine','ماكينة',''))) AS 'نوع الفاتورة',  " + Environment.NewLine +
                                          " ac.AccountString AS 'اسم الحساب', DATE_FORMAT(I.orderDate,'%Y-%m-%d') AS 'تاريخ الفاتورة',IT.ItemString,IDet.Price,ABS(IDet.Quantity),getdate,(SELECT MAX(detid) FROM ordersdet WHERE theorderid = i.orderid),(SELECT COUNT(detid) FROM ordersdet WHERE theorderid = orderid AND STATUS LIKE 'G%') " + Environment.NewLine +
                                          " FROM " + OrdersTable + " AS i JOIN accounts AS ac ON I.theAccountId=ac.AccountId " + Environment.NewLine +
                                          " JOIN " + OrdersDetTable + " AS IDet ON IDet.theorderId = I.orderId " + Environment.NewLine +
                                          " JOIN items AS IT ON IDet.theItemId = IT.ItemId " + Environment.NewLine +
                                          " WHERE Date(I.orderDate) >= Date(?DateFrom) " + Environment.NewLine +
                                          " AND Date(I.orderDate) <= Date(?DateTo) " + Environment.NewLine +
                                          " AND IFNULL(IT.ItemType,'') != 'b_al' " +
                                          (OrderType.Equals("") ? "" : " AND i.ordertype = ?OrderType ") +
                                          (AccId.Equals("") ? "" : " AND ac.AccountId = ?AccId") +
                                    (ManualId.Equals("") ? "" : " AND I.ManualId like ?ManualId ") +
                                    (Welcome.Globals.GlobalVars.PrivilegesTable["Orders-SeeBuy"].ToString() == "T" ? "" : " AND OrderType <> 'Buy' ") +
                                    (Welcome.Globals.GlobalVars.PrivilegesTable["Orders-SeeSell"].ToString() == "T" ? "" : " AND OrderType <> 'Sell' ") +
                                    " AND '" + Welcome.Globals.GlobalVars.PrivilegesTable["Orders-SeeAll"].ToString() + "' = 'T' " +
                                    (ItemName.Equals("") ? "" : " AND i.orderId IN (SELECT i1.orderid FROM " + OrdersTable + " AS I1 JOIN Accounts AS ac1 ON I1.theAccountId=ac1.AccountId JOIN " + OrdersDetTable + " AS IDet1 ON IDet1.theorderId = I1.orderId JOIN items AS IT1 ON IDet1.theItemId = IT1.ItemId AND it1.ItemString LIKE ?ItemName) ") +
                                   " ORDER BY I.orderDate DESC, I.orderId DESC ;";
            // All six parameters are set every time; the ones whose condition was left out are
            // simply unused.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?DateFrom", DateFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("?DateTo", DateTo);
            MySQLClass.cmd1.Parameters.AddWithValue("?OrderType", OrderType);
            MySQLClass.cmd1.Parameters.AddWithValue("?AccId", AccId);
            MySQLClass.cmd1.Parameters.AddWithValue("?ManualId", "%" + ManualId + "%");
            MySQLClass.cmd1.Parameters.AddWithValue("?ItemName", "%" + ItemName + "%");
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();

            string LastLang = "";
            string name, type, cid, ItemString, Money, strdate, strdate1;
            double DRes = 0, DPrice = 0;
            Int64 lastid = 0, curid = 0;

            try
            {
            // Rows arrive grouped by order because of the ORDER BY, and a header row is written
            // whenever the order id changes. The kind marker in the sixth column is "3" for a
            // header, "1" for a line and "2" for a separator.
            while (reader.Read())
            {
                curid = reader.GetInt64(0);
                name = reader.GetValue<string>(4);

                type = reader.GetValue<string>(3);
                cid = reader.GetValue<string>(2);
                ItemString = reader.GetValue<string>(10);
                Money = reader.GetValue<string>(11);
                strdate = reader.GetDateTime(5).ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
                strdate1 = reader.GetDateTime(9).ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
                LastLang = reader.GetValue<string>(6);
                DRes = reader.GetDouble(7);
                DPrice = reader.GetDouble(8);
                if (curid != lastid)
                {
                    // A separator is inserted only between orders, not before the first one,
                    // because lastid starts at 0.
                    if (lastid != 0)
                    {
                        dt.Rows.Add("", "", "", "", "", "2");
                    }
                    lastid = curid;
                    dt.Rows.Add(name, type, cid, strdate, strdate1, "3", ItemString, Money);
                    // The header row is followed at once by the order's first line. Later lines of
                    // the same order take the else branch.
                    dt.Rows.Add(LastLang, DPrice, DRes.ToString("0.000"), (DPrice * DRes).ToString("0.000") + "   ", "", "1");
                    // The order total is parsed from its text form and added once per order.
                    // Example: orders of 50 and 20 give rows header, line, line, separator,
                    // header, line, and a return value of 70.
                    dtotal += double.Parse(cid);
                }
                else
                {
                    dt.Rows.Add(LastLang, DPrice, DRes.ToString("0.000"), (DPrice * DRes).ToString("0.000") + "   ", "", "1");
                }
            }
            }
            finally { reader.Close(); }
            return dtotal;
        }
        /// <summary>
        /// Summarises live orders by item and price within optional dates, and returns the sum of
        /// the amounts. Orders with ManualId '***' are always left out. "0" for AccId or ProjectId,
        /// and an empty string for the others, skips that filter.
        /// </summary>
        static public double AddOrdersDetails1ToReport(string DateFrom, string DateTo, DataTable dt, string AccId = "0", string ManualId = "", string ProjectId = "0", string ItemName = "", string OrderType = "")
        {
            double dtotal = 0;

            // Each group gives the item, its price, the total absolute quantity, and price times
            // that quantity formatted to three decimals.
            MySQLClass.cmd1.CommandText = "SELECT IT.ItemString,IDet.Price,SUM(ABS(IDet.Quantity)) AS DET1,FORMAT(IDet.Price*SUM(ABS(IDet.Quantity)),3) AS DET " + Environment.NewLine +
                                          " FROM orders AS I JOIN accounts AS ac ON I.theAccountId=ac.AccountId " + Environment.NewLine +
                                          " JOIN ordersdet AS IDet ON IDet.theorderId = I.orderId " + Environment.NewLine +
                                          " JOIN items AS IT ON IDet.theItemId = IT.ItemId " + Environment.NewLine +
                                          " WHERE I.ManualId != '***' AND " + (DateFrom != "" ? " I.orderDate >= ?DateFrom AND " : " ") +
                                          (DateTo != "" ? " I.orderDate <= ?DateTo AND " : " ") +
                                          " IFNULL(IT.ItemType,'') != 'b_al' " +
                                          (OrderType.Equals("") ? "" : " AND I.OrderType = ?OrderType ") +
                                          (AccId.Equals("0") ? "" : " AND ac.AccountId = ?AccId") + (ProjectId.Equals("0") ? "" : " AND i.theprojectId = ?ProjectId") +
                                    (ManualId.Equals("") ? "" : " AND I.ManualId like ?ManualId ") +
                                    (ItemName.Equals("") ? "" : " AND i.orderId IN (SELECT i1.orderid FROM orders AS I1 JOIN Accounts AS ac1 ON I1.theAccountId=ac1.AccountId JOIN ordersdet AS IDet1 ON IDet1.theorderId = I1.orderId JOIN items AS IT1 ON IDet1.theItemId = IT1.ItemId AND it1.ItemString LIKE ?ItemName) ") +
                                    (Welcome.Globals.GlobalVars.PrivilegesTable["Orders-SeeBuy"].ToString() == "T" ? "" : " AND OrderType <> 'Buy' ") +
                                    (Welcome.Globals.GlobalVars.PrivilegesTable["Orders-SeeSell"].ToString() == "T" ? "" : " AND OrderType <> 'Sell' ") +
                                    " AND '" + Welcome.Globals.GlobalVars.PrivilegesTable["Orders-SeeAll"].ToString() + "' = 'T' " +
                                   " GROUP BY IT.ItemId,IDet.Price " +
                                   " ORDER BY IT.ItemString;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?DateFrom", DateFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("?DateTo", DateTo);
            MySQLClass.cmd1.Parameters.AddWithValue("?OrderType", OrderType);
            MySQLClass.cmd1.Parameters.AddWithValue("?AccId", AccId);
            MySQLClass.cmd1.Parameters.AddWithValue("?ProjectId", ProjectId);
            MySQLClass.cmd1.Parameters.AddWithValue("?ManualId", "%" + ManualId + "%");
            MySQLClass.cmd1.Parameters.AddWithValue("?ItemName", "%" + ItemName + "%");
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            string Prop2 = "";
            double DPrice, DExtra, DCount = 0;
            // A leading row with kind "55" marks the start of this section for the report.
            dt.Rows.Add("", "", "", "", "", "55");
            while (reader.Read())
            {
                Prop2 = reader.GetValue<string>(0);
                DPrice = reader.GetDouble(1);
                DExtra = reader.GetDouble(2);
                DCount = reader.GetDouble(3);
                // The column read into DPrice is the price and the one read into DExtra is the
                // quantity, so each row is item, quantity, price, amount.
                dt.Rows.Add(Prop2, DExtra, DPrice.ToString("0.000"), DCount.ToString() + "   ", "", "1");
                dtotal += DCount;
            }
            reader.Close();
            return dtotal;
        }
        /// <summary>
        /// Builds a month grid of sold quantities, one row per item and one column per day of the
        /// month. Sell and ReturnBuy lines of the month of Date are counted. dt must start empty
        /// and have at least 35 columns, because rows are addressed by a counter starting at 0 and
        /// day numbers run up to 31. Returns the month's total amount.
        /// </summary>
        static public double Month_Report(DataTable dt, string Date)
        {
            double dtotal = 0;
            // Per item and day, the query returns the absolute summed quantity and the
            // quantity-weighted average price, price*quantity summed over quantity.
            MySQLClass.cmd3.CommandText = " SELECT it.itemstring,DAY(DATE(i.orderdate)),ABS(SUM(idet.quantity)) AS 'Res',ABS(SUM(idet.price*idet.quantity)/ABS(SUM(idet.quantity))) " + Environment.NewLine +
                                          " FROM items AS it JOIN ordersdet AS idet ON it.itemid = idet.theitemid " + Environment.NewLine +
                                          " JOIN orders AS i ON i.orderid = idet.theorderid " + Environment.NewLine +
                                          " WHERE (i.ordertype = 'Sell' OR i.ordertype = 'ReturnBuy') " + Environment.NewLine +
                                          " AND (MONTH(i.orderdate) = MONTH(DATE(?Date))) AND (YEAR(i.orderdate) = YEAR(DATE(?Date))) " + Environment.NewLine +
                    " GROUP BY it.itemid,DAY(DATE(i.orderdate)) " + Environment.NewLine +
                " ORDER BY it.itemid,i.orderdate;";
            MySQLClass.cmd3.Parameters.Clear();
            MySQLClass.cmd3.Parameters.AddWithValue("?Date", Date);

            string Itemid;
            Itemid = "";

            MySqlDataReader reader = MySQLClass.cmd3.ExecuteReader();

            // myrow is the index of the row being filled; it stays -1 until the first item
            // arrives.
            int myrow = -1;
            double MyPrice = 0;
            double tmp = 0;
            double XPrice = 0;
            while (reader.Read())
            {
                // When the item string changes, the previous row is finished: column 32 gets its
                // month quantity and column 34 quantity times the saved price. That amount is also
                // added to the total.
                if (Itemid != reader.GetValue<string>(0))
                {
                    if (myrow >= 0)
                    {
                        dt.Rows[myrow][32] = MyPrice;
                        dt.Rows[myrow][34] = (XPrice * MyPrice).ToString("0.0");
                        dtotal += XPrice * MyPrice;
                    }

                    //row new item
                    myrow++;
                    // A new row starts with the item string in column 0. Column 33 takes the
                    // average price of the item's first day only, and that price is used for the
                    // whole month.
                    dt.Rows.Add(reader.GetValue<string>(0));
                    XPrice = reader.GetDouble(3);
                    dt.Rows[myrow][33] = XPrice.ToString("0.0");
                    Itemid = reader.GetValue<string>(0);

                    MyPrice = 0;
                }

                tmp = 0;
                // Quantities that do not parse count as 0 toward the month total but are still
                // written into their day column.
                double.TryParse(reader.GetValue<string>(2), out tmp);
                MyPrice += tmp;

                // The day of the month is used as the column index. Example: item A sells 2 on day
                // 3 and 4 on day 7 at price 5 on day 3; the row gets "2" in column 3, "4" in
                // column 7, 6 in column 32, "5.0" in 33 and "30.0" in 34.
                dt.Rows[myrow][reader.GetInt32(1)] = reader.GetValue<string>(2);

            }
            // The last item has no following item to trigger its totals, so they are written after
            // the loop.
            if (myrow >= 0)
            {
                dt.Rows[myrow][32] = MyPrice;
                dt.Rows[myrow][34] = (XPrice * MyPrice).ToString("0.0");
                dtotal += XPrice * MyPrice;
            }
            reader.Close();
            return dtotal;
        }
        /// <summary>
        /// Builds an unsaved order from an invoice's header and lines. With CopyDet the invoice id
        /// becomes the OrderId, and OrdersDet gets the same flag for each line. Currency, status
        /// and users keep the constructor defaults, so the current user owns the copy.
        /// </summary>
        static public Orders orderFromInvoice(Invoices invoice, bool CopyDet = false)
        {
            Orders neworder = new Orders();
            if (CopyDet)
                neworder.OrderId = invoice.InvoiceId;
            neworder.OrderDate = invoice.InvoiceDate;
            neworder.OrderNote = invoice.InvoiceNote;
            neworder.theAccountId = invoice.theAccountId;
            neworder.orderType = invoice.invoiceType;
            neworder.GetDate = invoice.GetDate;
            neworder.ManualId = invoice.ManualId;
            neworder.ImagesCount = invoice.ImagesCount;
            foreach (InvoicesDet invDet in invoice.InvoiceDetailList)
                neworder.OrderDetailList.Add(OrdersDet.orderDetFromInvoiceDet(invDet, CopyDet));
            return neworder;
        }
        /// <summary>
        /// Copies every stored header field, including users, status and outdate, together with
        /// converted lines. OrderId is kept only with CopyDet, so without it the copy is saved as a
        /// new order.
        /// </summary>
        static public Orders orderFromorder(Orders fromorder, bool CopyDet = false)
        {
            Orders neworder = new Orders();
            if (CopyDet)
                neworder.OrderId = fromorder.OrderId;
            neworder.OrderDate = fromorder.OrderDate;
            neworder.OrderNote = fromorder.OrderNote;
            neworder.theAccountId = fromorder.theAccountId;
            neworder.orderType = fromorder.orderType;
            neworder.GetDate = fromorder.GetDate;
            neworder.CurrId = fromorder.CurrId;
            neworder.CurrVal = fromorder.CurrVal;
            neworder.ManualId = fromorder.ManualId;
            neworder.theUserId = fromorder.theUserId;
            neworder.orderstatus = fromorder.orderstatus;
            neworder.outdateId = fromorder.outdateId;
            neworder.NoteInVis = fromorder.NoteInVis;
            neworder.ImagesCount = fromorder.ImagesCount;
            foreach (OrdersDet invDet in fromorder.OrderDetailList)
                neworder.OrderDetailList.Add(OrdersDet.orderDetFromOrderDet(invDet, CopyDet));
            return neworder;
        }
        /// <summary>
        /// Moves the order to the archive (toArchive) or back to the live tables, then deletes it
        /// from its source. Returns false when the insert fails or the delete throws. Unlike the
        /// other methods, it can show dialogs: a question when restoring and an error when lines
        /// remain.
        /// </summary>
        public bool delete(string type = "", bool toArchive = true, MySqlCommand cmd1 = null, bool askWithId = true)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            Int64 id = OrderId;
            // DestTable is where the header is inserted. DestTableDet and DestTableDetDet are the
            // source header and line tables that get deleted. Restoring swaps the header tables
            // and deletes from archivedordersdet.
            String DestTable = "ArchivedOrders";
            String DestTableDet = "orders";
            String DestTableDetDet = "ordersdet";
            bool result;
            if (!toArchive)
            {
                String DestOrders = "";
                DestOrders = DestTable;
                DestTable = DestTableDet;
                DestTableDet = DestOrders;
                DestTableDetDet = "archivedordersdet";
            }
            try
            {
                // A non-empty type appends that text and, for a saved order, the UsersLog edit
                // list to the note before it is copied.
                if (type != "")
                    this.OrderNote = this.OrderNote + Environment.NewLine + type + Environment.NewLine +
                    (id == 0 ? "" : UsersLog.ListEdit(id + ""));
                bool OneStepInsert = false;
                // When restoring a numbered order with askWithId, the user chooses whether to keep
                // the same number. Otherwise insert lets the database assign a new id.
                if (!toArchive && OrderId != 0 && askWithId)
                    OneStepInsert = Style.ScreenMessages.GetPanel("تأكيد !", "ارجاع بنفس الرقم ؟", true, true, true, Global.Functions.getLangStr("Yes"), Global.Functions.getLangStr("No"), false);
                // id was captured before this call because insert can replace OrderId with a newly
                // generated key; the deletes must still target the old row.
                if (!insert(DestTable, OneStepInsert, cmd1))
                    return false;
                cmd1.Parameters.Clear();
                // Both deletes go in one multi-statement command, lines first and then the header.
                cmd1.CommandText = "DELETE FROM " + DestTableDetDet + " WHERE theOrderId = '" + id + "';";
                cmd1.CommandText += "DELETE FROM " + DestTableDet + " WHERE OrderId = '" + id + "';";
                OrdersDetProfiles.DeleteByOrderId(id + "", cmd1);
                // ExecuteNonQuery returns the affected rows of both statements together. Anything
                // other than the line count plus one header triggers a second delete through cmd3.
                // Example: 3 lines should report 4 rows.
                int cor = cmd1.ExecuteNonQuery();
                if (OrderDetailList.Count + 1 != cor)
                {
                    MySQLClass.cmd3.Parameters.Clear();
                    MySQLClass.cmd3.CommandText = "DELETE FROM " + DestTableDetDet + " WHERE theOrderId = '" + id + "';";
                    MySQLClass.cmd3.CommandText += "DELETE FROM " + DestTableDet + " WHERE OrderId = '" + id + "';";
                    MySQLClass.cmd3.ExecuteNonQuery();
                    OrdersDetProfiles.DeleteByOrderId(id + "", MySQLClass.cmd3);
                }
                result = true;
            }
            catch
            {
                result = false;
            }
            try
            {
                // After the delete, the source line table is checked again by id. If lines remain,
                // one more delete is tried on cmd3, and if lines still remain the user is told
                // archiving did not complete.
                if (OrdersDet.retreiveOrderDetList(id, true, 0, true, DestTableDetDet, cmd1).Count > 0)
                {
                    try
                    {
                        MySQLClass.cmd3.Parameters.Clear();
                        MySQLClass.cmd3.CommandText = "DELETE FROM " + DestTableDetDet + " WHERE theOrderId = '" + id + "';";
                        MySQLClass.cmd3.CommandText += "DELETE FROM " + DestTableDet + " WHERE OrderId = '" + id + "';";
                        MySQLClass.cmd3.ExecuteNonQuery();
                        OrdersDetProfiles.DeleteByOrderId(id + "", MySQLClass.cmd3);
                    }
                    catch
                    {
                        result = false;
                    }

                    if (OrdersDet.retreiveOrderDetList(id, true, 0, true, DestTableDetDet, cmd1).Count > 0)
                        Style.ScreenMessages.GetPanel("خطأ", "لم يتم الأرشفة بالشكل الصحيح", true, false, true, "موافق", "إلغاء", false);
                }
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Returns the absolute summed quantity of an item over order lines, formatted with two
        /// decimals, or an empty string on a database error. AllBuySell 1 counts positive
        /// quantities, 2 counts negative quantities, and any other value counts all. Example: lines
        /// +5 and -3 give "2.00", "5.00" and "3.00" for 0, 1 and 2.
        /// </summary>
        public static string OrderQuantity(string myItemId, int AllBuySell = 0, long orderid = 0)
        {
            string tmpQ = "";
            MySqlDataReader reader = null;
            string Condition = "";
            if (AllBuySell == 1)
                Condition = " AND quantity > 0 ";
            else if (AllBuySell == 2)
                Condition = " AND quantity < 0 ";
            // The given order is always excluded; the default 0 excludes only order id 0, so every
            // real order is counted.
            Condition += " AND theOrderId <> " + orderid;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT FORMAT(abs(IFNULL(SUM(Quantity),0)),2) FROM OrdersDet WHERE theitemid = ?ItemId " + Condition + ";";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemId", myItemId);
                reader = MySQLClass.cmd1.ExecuteReader();
                if (reader.Read())
                {
                    tmpQ = reader.GetValue<string>(0);
                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            return tmpQ;
        }
        /// <summary>
        /// Returns six strings for an item: [0] the id, [1] empty, [2] the invoice-line quantity,
        /// [3] the positive order-line quantity, [4] the absolute negative order-line quantity, and
        /// [5] the latest date of an order with a positive line. Returns null when the query fails
        /// before a row is read.
        /// </summary>
        public static string[] OrderQuantitys(string myItemId, long orderid = 0)
        {
            string[] tmpQ = null;
            MySqlDataReader reader = null;
            string Condition = "";
            Condition += " AND theOrderId <> " + (orderid);
            try
            {
                // Three one-row subqueries are cross-joined into a single row. The excluded order
                // applies only to the two order subqueries, not to the invoice quantity.
                MySQLClass.cmd1.CommandText =
                 "SELECT ?ItemId,FORMAT(inv,2) AS 'ك. فواتير',FORMAT(oBuy,2) AS 'ط شراء',FORMAT(abs(oSell),2) AS 'ط بيع',oBuyDate FROM " + Environment.NewLine +
                 " (  (SELECT IFNULL(SUM(Quantity), 0) AS inv FROM invoicesdet " + Environment.NewLine +
                 " WHERE theitemid = ?ItemId ) AS inv1 " + Environment.NewLine +
                 " , " + Environment.NewLine +
                 " (SELECT IFNULL(SUM(Quantity), 0) AS oBuy,MAX(orderdate) AS oBuyDate FROM ordersdet JOIN orders ON orderid = theorderid " + Environment.NewLine +
                 " WHERE theitemid = ?ItemId " + Condition + " AND Quantity > 0) AS oBuy1 " + Environment.NewLine +
                 " , " + Environment.NewLine +
                 " (SELECT IFNULL(SUM(Quantity), 0) AS oSell FROM ordersdet " + Environment.NewLine +
                 " WHERE theitemid = ?ItemId " + Condition + " AND Quantity < 0) AS oSell1 " + Environment.NewLine +
                 " ); " + Environment.NewLine;
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemId", myItemId);
                reader = MySQLClass.cmd1.ExecuteReader();
                if (reader.Read())
                {
                    // The array is created before the fields are read. If a read such as the date
                    // throws, the exception is swallowed and the array is returned with its
                    // remaining entries null.
                    tmpQ = new string[6];
                    tmpQ[0] = reader.GetValue<string>(0);
                    tmpQ[1] = "";
                    tmpQ[2] = reader.GetValue<string>(1);
                    tmpQ[3] = reader.GetValue<string>(2);
                    tmpQ[4] = reader.GetValue<string>(3);
                    tmpQ[5] = reader.GetDateTime(4).ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
                }
            }
            catch
            {
            }
            if (reader != null)
                reader.Close();
            return tmpQ;
        }
        /// <summary>
        /// Reports whether any live order belongs to the account. EXISTS returns 1 or 0, and 1 maps
        /// to true. Any database error also yields false.
        /// </summary>
        public bool CheckExist(string AccountID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM orders WHERE theAccountId = ?AccountId)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?AccountId", AccountID);
                MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
                if (reader.HasRows)
                {
                    reader.Read();
                    int cnt = reader.GetInt32(0);
                    reader.Close();
                    if (cnt == 1)
                        return true;
                    else
                        return false;
                }
            }
            catch (MySqlException)
            {
            }
            return false;
        }
        /// <summary>
        /// Exports live orders not yet linked in invoicesdata as 'AndOrder', optionally one id
        /// only. Returns two entries: [0] a comma list of the exported ids such as "12,11", and [1]
        /// every record's nine fields, each followed by SEP, with no separate record marker.
        /// </summary>
        public static object[] ExportOrders(string OrderType, string orderid)
        {
            object[] arr = new object[2];
            string str = "";
            string ids = "";
            // The LEFT JOIN together with ISNULL(am.itype) keeps only orders that have no matching
            // AndOrder row. The note has '*' replaced by the literal in the REPLACE, and dates are
            // written as year-month-day with 24-hour time.
            MySQLClass.cmd1.CommandText = "Select OrderId,theAccountId,REPLACE(OrderNote,'*','$$*&'),DATE_FORMAT(OrderDate, '%Y-%m-%d %H:%i:%s'),DATE_FORMAT(GetDate, '%Y-%m-%d %H:%i:%s'),OrderType,ManualId,theUserId,ImagesCount " + Environment.NewLine +
                " FROM orders AS o LEFT JOIN invoicesdata AS am ON am.theinvoiceid = o.orderid " + Environment.NewLine +
                " AND am.itype = 'AndOrder' " + Environment.NewLine +
                " Where IFNULL(am.theinvoiceid,0) = 0 AND ISNULL(am.itype) " + Environment.NewLine +
                (orderid.Trim().Equals("") ? "" : " AND o.orderid = ?OrderId ") + Environment.NewLine +
                " ORDER BY o.orderid DESC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?OrderId", orderid);
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            while (reader.Read())
            {
                ids += reader.GetValue<string>(0) + ",";
                str += reader.GetValue<string>(0) + Welcome.Globals.GlobalVars.SEP;
                str += reader.GetValue<string>(1) + Welcome.Globals.GlobalVars.SEP;
                str += reader.GetValue<string>(2) + Welcome.Globals.GlobalVars.SEP;
                str += reader.GetValue<string>(3) + Welcome.Globals.GlobalVars.SEP;
                str += reader.GetValue<string>(4) + Welcome.Globals.GlobalVars.SEP;
                // The type is prefixed with "O", so an exported Sell order is written as "OSell".
                str += "O" + reader.GetValue<string>(5) + Welcome.Globals.GlobalVars.SEP;
                str += reader.GetValue<string>(6) + Welcome.Globals.GlobalVars.SEP;
                str += reader.GetValue<string>(7) + Welcome.Globals.GlobalVars.SEP;
                str += reader.GetValue<string>(8) + Welcome.Globals.GlobalVars.SEP;
            }
            // The trailing comma is removed only when at least one id was exported; otherwise ids
            // stays empty.
            if (!ids.Equals(""))
                ids = ids.Substring(0, ids.Length - 1);
            arr[0] = ids;
            arr[1] = str;
            reader.Close();
            return arr;
        }
        /// <summary>
        /// Counts live orders per day from the given date onward, newest day first. Column headers
        /// are translated, and the ORDER BY refers to the translated date header.
        /// </summary>
        static public DataTable NumberOrdersDt(string date)
        {
            MySQLClass.cmd1.CommandText = " SELECT DATE_FORMAT(orderdate,'%Y-%m-%d') AS '" + Global.Functions.getLangStr("Date") + "',COUNT(orderid) AS '" + Global.Functions.getLangStr("OrdersCount") + "' " + Environment.NewLine +
                " FROM orders WHERE DATE(orderdate) >= DATE(?Date)  " + Environment.NewLine +
                " GROUP BY DATE(orderdate) " + Environment.NewLine +
                " ORDER BY " + Global.Functions.getLangStr("Date") + " DESC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?Date", date);
            DataTable dt = new DataTable();
            MySqlDataAdapter rdr = new MySqlDataAdapter(MySQLClass.cmd1);
            rdr.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Sums quantity per account and item for one month of the current year, using Buy orders
        /// when buy is true and Sell orders otherwise. The year comes from the local clock, not
        /// from the caller.
        /// </summary>
        static public DataTable Orders7Item(string month, bool buy = false)
        {
            MySQLClass.cmd1.CommandText = "SELECT acc.accountstring AS 'اسم الحساب',i.itemstring AS 'اسم الصنف',ROUND(ABS(SUM(odet.quantity)),1) AS 'الكمية' " + Environment.NewLine +
            " FROM orders AS o JOIN ordersdet AS odet ON o.orderid = odet.theorderid " + Environment.NewLine +
            " JOIN accounts AS acc ON acc.accountid = o.theaccountid " + Environment.NewLine +
            " JOIN items AS i ON i.itemid = odet.theitemid " + Environment.NewLine +
            string.Format(" WHERE MONTH(o.orderdate) = ?Month AND YEAR(o.orderdate) = '{0}' ", DateTime.Now.Year) + Environment.NewLine +
            (buy ? " AND o.ordertype = 'Buy' " : " AND o.ordertype = 'Sell' ") + Environment.NewLine +
            " GROUP BY acc.accountid,odet.theitemid " + Environment.NewLine +
            " ORDER BY o.orderdate ASC,odet.theitemid ASC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?Month", month);
            DataTable dt = new DataTable();
            MySqlDataAdapter rdr = new MySqlDataAdapter(MySQLClass.cmd1);
            rdr.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Lists lines grouped by order, item, unit, color and price for the ids given, with
        /// quantity from spcol9, price from col6 and their product. The query is written against
        /// invoicesdet and theinvoiceid and then retargeted by type. With color false it labels the
        /// id column '#' and drops item types starting with a_Shoes or a_storePicture.
        /// </summary>
        static public DataTable OrderColorShoes(string type, string id, bool color = true)
        {
            if (color)
                MySQLClass.cmd1.CommandText = " SELECT idet.theorderid AS 'orderid',acc.accountstring AS 'الحساب','اسم الحساب' as 'langAccName',DATE_FORMAT(GetDate,'%Y-%m-%d') AS 'GetDate',DATE_FORMAT(OrderDate,'%Y-%m-%d') AS 'OrderDate','' AS '#',CONCAT(i.itemstring,' [',itq.itemunit,']') AS 'الصنف',idet.color AS 'اللون', IFNULL(ABS(ROUND(SUM(idet.spcol9),1)),'') AS 'الكمية',ROUND(idet.col6,1) AS 'السعر',ROUND(SUM(idet.spcol9) *idet.col6 ,1) as 'المجموع' " + Environment.NewLine +
                " FROM items AS i JOIN invoicesdet AS idet ON I.itemid = idet.theitemid " + Environment.NewLine +
                " JOIN itemunitequivalent AS itq ON itq.id = idet.spcol8 " + Environment.NewLine +
                " JOIN orders AS o ON o.orderid = idet.theorderid " + Environment.NewLine +
                " JOIN accounts AS acc ON acc.accountid = o.theaccountid " + Environment.NewLine +
                " WHERE idet.theinvoiceid IN (" + id + ")  " + Environment.NewLine +
                " GROUP BY idet.theorderid,idet.theitemid,spcol8,idet.color,idet.price " + Environment.NewLine +
                " ORDER BY idet.theorderid,idet.theitemid,idet.spcol8,idet.price;";
            else
                MySQLClass.cmd1.CommandText = " SELECT idet.theorderid AS '#',acc.accountstring AS 'الحساب','اسم الحساب' as 'langAccName',DATE_FORMAT(GetDate,'%Y-%m-%d') AS 'GetDate',DATE_FORMAT(OrderDate,'%Y-%m-%d') AS 'OrderDate','' AS '#',CONCAT(i.itemstring,' [',itq.itemunit,']') AS 'الصنف',idet.color AS 'اللون', IFNULL(ABS(ROUND(SUM(idet.spcol9),1)),'') AS 'الكمية',ROUND(idet.col6,1) AS 'السعر',ROUND(SUM(idet.spcol9) *idet.col6 ,1) as 'المجموع' " + Environment.NewLine +
                " FROM items AS i JOIN invoicesdet AS idet ON I.itemid = idet.theitemid " + Environment.NewLine +
                " JOIN itemunitequivalent AS itq ON itq.id = idet.spcol8 " + Environment.NewLine +
                " JOIN orders AS o ON o.orderid = idet.theorderid " + Environment.NewLine +
                " JOIN accounts AS acc ON acc.accountid = o.theaccountid " + Environment.NewLine +
                " WHERE idet.theinvoiceid IN (" + id + ") AND (i.itemtype NOT LIKE 'a_Shoes%' AND i.itemtype NOT LIKE 'a_storePicture%') " + Environment.NewLine +
                " GROUP BY idet.theorderid,idet.theitemid,spcol8,idet.color,idet.price " + Environment.NewLine +
                " ORDER BY idet.theorderid,idet.theitemid,idet.spcol8,idet.price;";

            // Every "invoice" substring, column names included, is replaced by type. With "order",
            // invoicesdet becomes ordersdet and idet.theinvoiceid IN becomes idet.theorderid IN,
            // so the ids then refer to orders.
            MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText.Replace("invoice", type);
            DataTable dt = new DataTable();
            MySqlDataAdapter rdr = new MySqlDataAdapter(MySQLClass.cmd1);
            rdr.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Counts live orders per calendar month from the given date onward, labelled as
        /// year-month, newest first; the name notwithstanding, there is no three-month grouping.
        /// </summary>
        static public DataTable NumberOrdersDtBy3Month(string date)
        {
            MySQLClass.cmd1.CommandText = " SELECT DATE_FORMAT(orderdate,'%Y-%m') AS '" + Global.Functions.getLangStr("Date") + "',COUNT(orderid) AS '" + Global.Functions.getLangStr("OrdersCount") + "' " + Environment.NewLine +
                " FROM orders WHERE DATE(orderdate) >= DATE(?Date)  " + Environment.NewLine +
                " GROUP BY MONTH(orderdate),YEAR(orderdate) " + Environment.NewLine +
                " ORDER BY " + Global.Functions.getLangStr("Date") + " DESC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?Date", date);
            DataTable dt = new DataTable();
            MySqlDataAdapter rdr = new MySqlDataAdapter(MySQLClass.cmd1);
            rdr.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Returns the number of live orders dated on or after date as text, and "0" on an error or
        /// when no row comes back.
        /// </summary>
        static public string NumberOrdersAfterDate(string date)
        {
            MySqlDataReader reader = null;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT COUNT(orderid) FROM orders WHERE DATE(orderdate) >= DATE(?Date)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?Date", date);
                reader = MySQLClass.cmd1.ExecuteReader();
                if (reader.Read())
                {
                    return reader.GetValue<string>(0);
                }
            }
            catch
            {
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return "0";
        }
        /// <summary>
        /// Highest ManualId among CBuy and CSell orders, cast to a signed integer, or 0 when there
        /// are none or the query fails. In MySQL, a ManualId with no leading digits casts to 0.
        /// </summary>
        static public int MaxConsignmentManualNumber()
        {
            MySqlDataReader reader = null;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT IFNULL(MAX(CAST(orders.manualid AS SIGNED)),0) FROM orders WHERE orders.ordertype = 'CBuy' OR orders.ordertype = 'CSell';";
                reader = MySQLClass.cmd1.ExecuteReader();
                if (reader.Read())
                {
                    int mID = reader.GetInt32(0);
                    reader.Close();
                    return mID;
                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return 0;
        }
        /// <summary>
        /// Same as MaxConsignmentManualNumber, restricted to CBuy orders.
        /// </summary>
        static public int MaxBuyConsignmentManualNumber()
        {
            MySqlDataReader reader = null;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT IFNULL(MAX(CAST(orders.manualid AS SIGNED)),0) FROM orders WHERE orders.ordertype = 'CBuy';";
                reader = MySQLClass.cmd1.ExecuteReader();
                if (reader.Read())
                {
                    int mID = reader.GetInt32(0);
                    reader.Close();
                    return mID;
                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return 0;
        }
        /// <summary>
        /// Same as MaxConsignmentManualNumber, restricted to CSell orders.
        /// </summary>
        static public int MaxSellConsignmentManualNumber()
        {
            MySqlDataReader reader = null;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT IFNULL(MAX(CAST(orders.manualid AS SIGNED)),0) FROM orders WHERE orders.ordertype = 'CSell';";
                reader = MySQLClass.cmd1.ExecuteReader();
                if (reader.Read())
                {
                    int mID = reader.GetInt32(0);
                    reader.Close();
                    return mID;
                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return 0;
        }
        /// <summary>
        /// Lists live orders not yet in ordercarlocation with account, status, address, weight and
        /// date. Blank AccId, or a blank or "0" status or address, skips that filter. Orders whose
        /// status id has no orderstatus row are dropped by the inner join.
        /// </summary>
        public static DataTable OrderByAddress(string AccId, string status, string AddId)
        {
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
                " LEFT JOIN ordercarlocation AS ocl ON ocl.orderid = o.orderid " +Environment.NewLine +
                " WHERE 1 = 1 AND ISNULL(ocl.orderid) "+Environment.NewLine+
                (string.IsNullOrWhiteSpace(AccId) ? "" : " AND acc.accountid = ?AccId ") + Environment.NewLine +
                (string.IsNullOrWhiteSpace(status) || status == "0" ? "" : " AND os.id = ?Status ") + Environment.NewLine +
                (string.IsNullOrWhiteSpace(AddId) || AddId == "0" ? "" : " AND p.addressid = ?AddId ") + Environment.NewLine +
                " GROUP BY o.orderid  " + Environment.NewLine +
                " ORDER BY p.addressstring DESC,acc.accountstring ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?AccId", AccId);
            MySQLClass.cmd1.Parameters.AddWithValue("?Status", status);
            MySQLClass.cmd1.Parameters.AddWithValue("?AddId", AddId);
            DataTable dt = new DataTable();
            MySqlDataAdapter rdr = new MySqlDataAdapter(MySQLClass.cmd1);
            rdr.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Counterpart for orders already placed in ordercarlocation, optionally narrowed to one
        /// resid and to one day of DayDate. It returns that row's id as CarDelId.
        /// </summary>
        public static DataTable OrderByAddress(string AccId, string status, string AddId,string ResId,string date)
        {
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
            MySqlDataAdapter rdr = new MySqlDataAdapter(MySQLClass.cmd1);
            rdr.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Reads every matching header row into a list instead of only the first, then loads each
        /// order's lines. Without a logid, a log-mode call returns every logged version of the
        /// order.
        /// </summary>
        static public List<Orders> ListOrders(long ID , bool first = true, long logid = 0,MySqlCommand cmd1=null)
        {
            List<Orders> list = new List<Orders>();

            MySqlDataReader reader;
            String TableName = "orders";
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            bool dumpnote = false;
            // Log mode is chosen by a positive logid or by passing CmdLog itself. In that mode
            // each row's logid is kept in Dumplogid, so each version can load its own lines.
            if (logid > 0 || cmd1 == MySQLClass.CmdLog)
            {
                dumpnote = true;
                TableName += "log";
                cmd1 = MySQLClass.CmdLog;
            }
            if (first)
                cmd1.CommandText = "SELECT * FROM " + TableName + " WHERE OrderId = ?ID " + (logid > 0 ? " AND logid = ?LogId " : " ") +" ;";
            else
                cmd1.CommandText = "SELECT * FROM archivedorders WHERE OrderId = ?ID;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            if (logid > 0)
                cmd1.Parameters.Add(new MySqlParameter("?LogId", logid));
            reader = cmd1.ExecuteReader();
            while (reader.Read())
            {
                Orders tmp = new Orders();
                tmp.OrderId = reader.GetInt64(reader.GetOrdinal("OrderId"));
                if (dumpnote)
                    tmp.Dumplogid = reader.GetInt64(reader.GetOrdinal("logid"));
                tmp.OrderDate = reader.GetDateTime(reader.GetOrdinal("OrderDate"));
                tmp.OrderNote = reader["OrderNote"] as String;
                tmp.orderType = reader["orderType"] as String;
                tmp.theAccountId = reader["theAccountId"] as String;
                tmp.GetDate = reader.GetDateTime(reader.GetOrdinal("GetDate"));
                tmp.CurrId = reader.GetInt32(reader.GetOrdinal("CurrId"));
                tmp.CurrVal = reader.GetDouble(reader.GetOrdinal("CurrVal"));
                tmp.ManualId = reader["ManualId"] as String;
                tmp.theUserId = reader["theUserId"] as String;
                tmp.orderstatus = reader.GetInt64(reader.GetOrdinal("orderstatus"));
                tmp.outdateId = reader.GetInt32(reader.GetOrdinal("outdateId"));
                tmp.NoteInVis = (reader.IsDBNull(reader.GetOrdinal("NoteInVis"))) ? "" : reader.GetValue<string>(reader.GetOrdinal("NoteInVis"));
                tmp.ImagesCount = reader.GetInt32(reader.GetOrdinal("ImagesCount"));
                list.Add(tmp);
            }
            reader.Close();
            // Lines are loaded only after the reader is closed, since every detail query runs on
            // the same command. Outside log mode Dumplogid stays 0, so lines come from the live
            // table.
            foreach (Orders ord in list)
                ord.OrderDetailList = ord.retreiveOrderDetList(ord.Dumplogid, cmd1);
            return list;
        }

    }
}
