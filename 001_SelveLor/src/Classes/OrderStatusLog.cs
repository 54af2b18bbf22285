/*
 * Records each status change of an order as a row in orderstatuslog and reads that history back.
 * Most methods take an optional MySqlCommand and fall back to the shared MySQLClass.cmd1, so a
 * caller can run them on a command of its own. Readers are closed in finally blocks, and read
 * errors are swallowed and turn into 0, "", null or empty results. The highest log id taken from
 * MaxId or GetMaxId can later be passed as MaxID to NotificationLog, which then lists only orders
 * with log entries added after that point.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// One log entry: StatusId refers to orderstatus.Id and userid to users.userid, as the joins in
    /// LogDataTable use them.
    /// </summary>
    [Serializable]
    public class OrderStatusLog
    {
        #region Local Variables

        public long Id { get; set; }
        public long StatusId { get; set; }
        public long OrderId { get; set; }
        /// <summary>
        /// Time of the change; it defaults to the moment of construction.
        /// </summary>
        public DateTime mydate { get; set; }
        public int userid { get; set; }
        /// <summary>
        /// Free text stored with the entry; insert trims it first.
        /// </summary>
        public string mydata { get; set; }

        #endregion

        #region CRUD

        public OrderStatusLog()
        {
            // The chained assignment sets all three ids to 0.
            Id = StatusId = OrderId = 0;

            mydate = DateTime.Now;
            userid = 0;
            mydata = "";
        }

        /// <summary>
        /// Uses cmd1 when none is given. A null mydata makes Trim throw a NullReferenceException,
        /// which is not a MySqlException and so reaches the caller.
        /// </summary>
        public bool insert(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            try
            {
                cmd1.Parameters.Clear();
                cmd1.CommandText = " INSERT INTO orderstatuslog (StatusId,OrderId,mydate,userid,mydata) VALUES ('"
                    + this.StatusId.ToString() + "', '"
                    + this.OrderId.ToString() + "', '"
                    + this.mydate.ToString(GlobalVars.DateTimeFormat) + "', '"
                    + this.userid.ToString() + "', @mydata);";
                // Running the SELECT in the same command returns the new entry's auto-increment
                // key through ExecuteScalar.
                cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                cmd1.Parameters.AddWithValue("@mydata", this.mydata.Trim());
                this.Id = Convert.ToInt64(cmd1.ExecuteScalar());

                return true;
            }
            catch (MySqlException)
            {
            }

            return false;
        }

        /// <summary>
        /// Always runs on the shared MySQLClass.cmd1, and rewrites every column of the entry whose
        /// Id matches.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = " UPDATE orderstatuslog SET "
                    + " StatusId = '" + this.StatusId.ToString() + "', "
                    + " OrderId = '" + this.OrderId.ToString() + "', "
                    + " mydate = '" + this.mydate.ToString(GlobalVars.DateTimeFormat) + "', "
                    + " userid = '" + this.userid.ToString() + "', "
                    + " mydata = @mydata "
                    + " WHERE Id = '" + this.Id.ToString() + "';";
                MySQLClass.cmd1.Parameters.AddWithValue("@mydata", this.mydata ?? "");

                MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch (MySqlException)
            {
            }

            return false;
        }

        public bool delete()
        {
            try
            {
                // Removes the entry permanently; the statement has no placeholders.
                MySQLClass.cmd1.CommandText = " delete from orderstatuslog "
                    + "  WHERE Id = '" + this.Id.ToString() + "';";

                MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch (MySqlException)
            {
            }

            return false;
        }

        #endregion

        #region static

        /// <summary>
        /// Highest id in the whole table. On an empty table MAX yields NULL, GetInt64 throws, the
        /// error is caught, and 0 is returned.
        /// </summary>
        public static long MaxId(MySqlCommand cmdtemp = null)
        {
            if (cmdtemp == null) cmdtemp = MySQLClass.cmd1;
            cmdtemp.CommandText = "SELECT max(id) FROM orderstatuslog;";
            var rdr = cmdtemp.ExecuteReader();
            try
            {
                if (rdr.Read())
                    return (rdr.GetInt64(0));
            }
            catch (Exception)
            {
            }
            finally
            {
                if (rdr != null) rdr.Close();
            }

            return 0;
        }

        public static string GetMaxId(string orderids, MySqlCommand cmdtemp = null)
        {
            if (cmdtemp == null) cmdtemp = MySQLClass.cmd1;
            cmdtemp.Parameters.Clear();
            string inList = "";
            string[] ids = orderids.Split(',');
            for (int i = 0; i < ids.Length; i++)
            {
                inList += (i == 0 ? "" : ",") + "@oid" + i;
                cmdtemp.Parameters.AddWithValue("@oid" + i, ids[i].Trim());
            }
            cmdtemp.CommandText = "SELECT max(id) FROM orderstatuslog where orderid in (" + inList + ");";

            var rdr = cmdtemp.ExecuteReader();
            try
            {
                if (rdr.Read())
                    return (rdr.GetValue<string>(0));
            }
            catch (Exception)
            {
            }
            finally
            {
                if (rdr != null) rdr.Close();
            }

            // Returned when no row is read or reading fails.
            return "";
        }

        /// <summary>
        /// Despite its name, StatusId is matched against orderId. The result is the newest entry
        /// (highest id) for that order, or null if there is none or reading fails.
        /// </summary>
        public static OrderStatusLog RetrieveOrderStatusLog(string StatusId, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            cmd1.Parameters.Clear();
            cmd1.CommandText = "SELECT * FROM orderstatuslog " +
                "WHERE orderId = @orderId order by id desc limit 1;";
            cmd1.Parameters.AddWithValue("@orderId", StatusId);

            var rdr = cmd1.ExecuteReader();
            OrderStatusLog osl = null;

            try
            {
                if (rdr.Read())
                {
                    osl = new OrderStatusLog();
                    osl.Id = rdr.GetInt64(0);
                    osl.StatusId = rdr.GetInt64(1);
                    osl.OrderId = rdr.GetInt64(2);
                    osl.mydate = rdr.GetDateTime(3);
                    osl.userid = rdr.GetInt32(4);
                    osl.mydata = rdr.GetValue<string>(5);


                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (rdr != null) rdr.Close();
            }

            return osl;
        }

        #endregion
        /// <summary>
        /// Builds the history of one order, newest first, with headers from Functions.getLangStr.
        /// The inner joins drop entries whose user or status no longer exists. userid, StatusId and
        /// a second copy of mydata are returned as extra raw columns.
        /// </summary>
        public static DataTable LogDataTable(string OrderId)
        {
            DataTable OrderStatusLogsDT = new DataTable();
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = " SELECT u.UserString AS '" + Functions.getLangStr("UserName", "") + "',os.StatusStr AS '" + Functions.getLangStr("Status", "") + "', DATE_FORMAT(oslog.mydate,'%Y-%m-%d %H:%i') AS '" + Functions.getLangStr("Time", "") + "',oslog.mydata AS '" + Functions.getLangStr("Data", "") + "' ,u.userid,oslog.StatusId,oslog.mydata as 'testdata' " + Environment.NewLine
                    + " FROM orderstatuslog AS oslog JOIN users AS u" + Environment.NewLine
                    + " ON oslog.userid = u.userid JOIN orderstatus AS os ON os.Id = oslog.StatusId " + Environment.NewLine
                    + " WHERE orderId = @orderId " + Environment.NewLine
                    + " ORDER BY oslog.id DESC  " + Environment.NewLine;
                MySQLClass.cmd1.Parameters.AddWithValue("@orderId", OrderId);
                MySqlDataAdapter adp = new MySqlDataAdapter(SelveLor.Classes.Database.MySQLClass.cmd1);
                adp.Fill(OrderStatusLogsDT);


            }
            catch (Exception)
            {

            }
            // A failed query leaves the table as Fill left it, which is empty if the command
            // itself failed.
            return OrderStatusLogsDT;

        }
        #region NotificationLog

        /// <summary>
        /// Lists orders now in status StatusId that have log entries with id above MaxID,
        /// optionally limited by PrjId. PrjId is a comma list where "*" adds an always-true account
        /// condition, entries starting with "u" filter on theuserid, and other entries filter on
        /// the account's defprj.
        /// </summary>
        public static List<Tuple<string, string>> NotificationLog(string MaxID, string StatusId,
            string PrjId = "", MySqlCommand cmdtemp = null)
        {
            if (cmdtemp == null) cmdtemp = MySQLClass.cmd1;
            cmdtemp.Parameters.Clear();
            string addquery = "";
            string addquery2 = "";
            if (PrjId != "")
            {
                string[] arows = PrjId.Split(',');

                string vals = "";
                // n numbers the parameters across both kinds of entry; "*" does not advance it.
                // For "p3,u7", @p0 = "3" and @u1 = "7".
                int n = 0;
                foreach (var item in arows)
                {
                    vals = item.ToLower().Trim();
                    if (vals.Equals("*"))
                    {
                        addquery += " '1' = '1' OR ";
                    }
                    else
                    {
                        if (vals.StartsWith("u"))
                        {
                            // Matches only when the id sits between commas in theuserid, for
                            // example "7" inside ",3,7,".
                            addquery2 = addquery2 + " theuserid LIKE CONCAT('%,', @u" + n + ", ',%') OR ";
                            // Replace strips every "u" from the entry, not only the leading one.
                            cmdtemp.Parameters.AddWithValue("@u" + n, item.ToLower().Replace("u", ""));
                        }
                        else
                        {
                            addquery =
                                addquery + " defprj = @p" + n + " OR ";
                            cmdtemp.Parameters.AddWithValue("@p" + n, item.ToLower().Replace("p", ""));

                        }
                        n++;
                    }
                }
                // Removes the trailing "OR " so each condition list ends with a complete
                // comparison.
                if (addquery2 != "") addquery2 = addquery2.Substring(0, addquery2.Length - 3);
                if (addquery != "") addquery = addquery.Substring(0, addquery.Length - 3);

            }
            // Column R is a display message built from the order type and id. Each newer log entry
            // of an order yields its own row, so one order can appear more than once.
            cmdtemp.CommandText = " SELECT o.orderid,CONCAT('طلبية',' ',IF(ordertype = 'Sell','بيع','شراء'),' ','رقم',' ',o.orderid) AS R " +
                " FROM orders AS o JOIN orderstatuslog AS olog ON o.OrderId = olog.OrderId AND olog.id > @MaxID " +
                " WHERE orderstatus = @StatusId " +
                (addquery == "" ? "" : " AND theaccountid IN (SELECT accountid FROM accounts WHERE " + addquery + " ) ") +
                (addquery2 == "" ? "" : " AND (" + addquery2 + ")") + " ;";
            cmdtemp.Parameters.AddWithValue("@MaxID", MaxID);
            cmdtemp.Parameters.AddWithValue("@StatusId", StatusId);

            List<Tuple<string, string>> NotiMsgs = new List<Tuple<string, string>>();

            MySqlDataReader rdr = cmdtemp.ExecuteReader();
            try
            {
                while (rdr.Read())
                {

                    // Each tuple holds the order id and its message.
                    NotiMsgs.Add(new Tuple<string, string>(rdr.GetValue<string>(0), rdr.GetValue<string>(1)));

                }

            }
            catch (Exception)
            {
            }
            finally
            {
                if (rdr != null) rdr.Close();
            }

            return NotiMsgs;
        }
        #endregion
        #region Desginer Variables

        /// <summary>
        /// Defines the log table; the readers above read columns by position in this order.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS OrderStatusLog ( " +
            "Id BIGINT AUTO_INCREMENT," +
            "StatusId BIGINT," +
            "OrderId BIGINT," +
            "mydate DATETIME," +
            "userid INT," +
            "mydata TEXT," +
            "PRIMARY KEY(Id)" +
            ") ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        #endregion



    }
}
