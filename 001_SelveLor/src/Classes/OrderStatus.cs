/*
 * Reads and writes order-status rows and cash-delivery item rows in MySQL, and builds the lists
 * and tables that other code displays. Each method builds its SQL as a string, inlining values,
 * and runs it on the shared command MySQLClass.cmd1, or on a caller-supplied command where the
 * method offers one. Because the shared command's CommandText is overwritten on every call, each
 * reader must be closed before the next query runs. The write methods report MySQL errors by
 * returning false rather than throwing.
 */
using SelveLor.Global;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using static SelveLor.Global.Functions;
using SelveLor.Classes.Database;
using System.Data;
namespace SelveLor.Classes
{
    [Serializable]
    public class OrderStatus
    {
        public long ID { get; set; }
        public string StatusStr { get; set; }
        public string ColumnsName { get; set; }
        public bool Reserved { get; set; }
        /// <summary>
        /// Schema text for the status table: the readers below read fields by position, so columns
        /// 0 to 3 must stay Id, StatusStr, ColumnsName, Reserved in that order.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS OrderStatus (Id BIGINT AUTO_INCREMENT," +
            "StatusStr VARCHAR(100),ColumnsName TEXT,Reserved BOOL," +
            "PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        public OrderStatus()
        {
            StatusStr = ColumnsName = "";
            Reserved = false;
        }

        public bool insert()
        {
            try
            {
                // String values are escaped, with null sent as empty. Reserved.ToString() yields
                // True or False, which goes into the SQL unquoted and is read by MySQL as a
                // boolean literal.
                MySQLClass.cmd1.CommandText = " INSERT INTO orderstatus (StatusStr,ColumnsName,Reserved) VALUES ('" + MySqlHelper.EscapeString(StatusStr ?? "") + "','" + MySqlHelper.EscapeString(ColumnsName ?? "") + "'," + Reserved.ToString() + ");";
                // Appending the SELECT to the same command text makes ExecuteScalar return the
                // newly generated Id. ID is only assigned when no MySqlException is raised.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                ID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return (true);
            }
            catch (MySqlException ) { }
            return (false);
        }

        public bool update()
        {
            try
            {
                // The statement matches on ID, and the affected row count is not checked, so true
                // means only that no MySqlException occurred, not that a row was changed.
                MySQLClass.cmd1.CommandText = " UPDATE orderstatus SET  StatusStr = '" + MySqlHelper.EscapeString(StatusStr ?? "") + "',  ColumnsName = '" + MySqlHelper.EscapeString(ColumnsName ?? "") + "',  Reserved = " + Reserved.ToString() + "  WHERE ID = '" + ID.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return (true);
            }
            catch (MySqlException ) { }
            return (false);
        }

        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM orderstatus WHERE ID = '" + ID.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return (true);
            }
            catch (MySqlException ) { }
            return (false);
        }

        /// <summary>
        /// Passing a separate command lets a caller query while the shared command is busy. Returns
        /// null when no row has the given id or when reading fails.
        /// </summary>
        public static OrderStatus Retrieveorderstatus(string IDString, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            OrderStatus orderstatus = null;
            cmd1.CommandText = "SELECT * FROM orderstatus WHERE id = '" + MySqlHelper.EscapeString(IDString ?? "") + "';";
            using (MySqlDataReader mdr = cmd1.ExecuteReader())
            {
                try
                {
                    if (mdr.Read())
                    {
                        orderstatus = new OrderStatus();
                        orderstatus.ID = mdr.GetInt64(0);
                        orderstatus.StatusStr = mdr.GetValue<string>(1);
                        orderstatus.ColumnsName = mdr.GetValue<string>(2);
                        orderstatus.Reserved = mdr.GetBoolean(3);
                    }
                }
                catch (Exception) { }
            }
            return (orderstatus);
        }

        public static List<OrderStatus> Allorderstatus(bool all = false, string withid = "", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            List<OrderStatus> list = new List<OrderStatus>();
            // A non-empty withid restricts the rows to the ids it lists, which IdList quotes and
            // escapes. Rows are ordered by id either way.
            cmd1.CommandText = "SELECT cd.*  FROM orderstatus AS cd " + (withid != "" ? " WHERE cd.id in (" + IdList(withid) + ") " : "") + " ORDER BY id; ";
            using (MySqlDataReader mdr = cmd1.ExecuteReader())
            {
                // When all is set and the query returned rows, a synthetic entry is put first,
                // with ID 0 and the localized ShowAll text, so that a list can offer an unfiltered
                // choice. An empty result gets no such entry.
                if (all && mdr.HasRows)
                {
                    OrderStatus stias1 = new OrderStatus();
                    stias1.ID = 0;
                    stias1.StatusStr = Functions.getLangStr("ShowAll");
                    stias1.ColumnsName = "";
                    stias1.Reserved = false;
                    list.Add(stias1);
                }

                while (mdr.Read())
                {
                    OrderStatus stati = new OrderStatus();
                    stati.ID = mdr.GetInt64(0);
                    stati.StatusStr = mdr.GetValue<string>(1);
                    stati.ColumnsName = mdr.GetValue<string>(2);
                    stati.Reserved = mdr.GetBoolean(3);
                    list.Add(stati);
                }
            }
            return (list);
        }

        /// <summary>
        /// Turns a comma list into quoted, escaped SQL values and drops empty parts. For example,
        /// "1, '2',,3" gives '1','2','3'.
        /// </summary>
        private static string IdList(string withid)
        {
            List<string> ids = new List<string>();
            foreach (string part in (withid ?? "").Split(','))
            {
                string id = part.Trim().Trim('\'', '"').Trim();
                if (id != "") ids.Add("'" + MySqlHelper.EscapeString(id) + "'");
            }
            return string.Join(",", ids);
        }

        /// <summary>
        /// Returns 0 when there is no row or when any exception occurs.
        /// </summary>
        public static int CountInDB(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            MySqlDataReader mdr = null;
            try
            {
                cmd1.CommandText = "SELECT Count(os.ID) " + Environment.NewLine
                + "FROM orderstatus AS os ;";
                mdr = cmd1.ExecuteReader();
                if (mdr.Read()) return (mdr.GetInt32(0));
            }
            catch { }
            finally
            {
                // The reader is closed in finally even on early return, so the command's
                // connection can run the next query.
                if (mdr != null) mdr.Close();
            }
            return 0;
        }
    }


    /// <summary>
    /// Holds cash-delivery item rows, read by position as id, userid, itemaccid, together with a
    /// report query that joins them to users.
    /// </summary>
    public class CashDeliveryItems
    {
        public long ID { get; set; }
        public long userid { get; set; }
        public string itemaccid { get; set; }

        public CashDeliveryItems()
        {
            // New items default to the logged-in user, so insert stores the current user unless
            // userid is changed first.
            userid = UserParameter.CurrentUser.UserId;
            itemaccid = "";
        }

        public bool insert()
        {
            try
            {
                // Like OrderStatus.insert, the appended SELECT LAST_INSERT_ID() makes
                // ExecuteScalar return the new Id.
                MySQLClass.cmd1.CommandText = " INSERT INTO cashdeliveryitems (itemaccid,userid) VALUES ('" + MySqlHelper.EscapeString(itemaccid ?? "") + "', '" + userid.ToString() + "');";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                ID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return (true);
            }
            catch (MySqlException ) { }
            return (false);
        }

        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE cashdeliveryitems SET  itemaccid = '" + MySqlHelper.EscapeString(itemaccid ?? "") + "',  userid = '" + userid.ToString() + "'  WHERE ID = '" + ID.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return (true);
            }
            catch (MySqlException ) { }
            return (false);
        }

        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM cashdeliveryitems WHERE ID = '" + ID.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return (true);
            }
            catch (MySqlException ) { }
            return (false);
        }

        /// <summary>
        /// Fills this instance rather than returning a new one. If no row matches, or reading
        /// fails, the fields keep their previous values.
        /// </summary>
        public void RetrieveCashDelivery(string IDString)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM cashdeliveryitems WHERE id = '" + MySqlHelper.EscapeString(IDString ?? "") + "';";
            using (MySqlDataReader mdr = MySQLClass.cmd1.ExecuteReader())
            {
                try
                {
                    if (mdr.Read())
                    {
                        ID = mdr.GetInt64(0);
                        userid = mdr.GetInt64(1);
                        itemaccid = mdr.GetValue<string>(2);
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Returns an empty list when the user has no items.
        /// </summary>
        public static List<CashDeliveryItems> AllCashDeliveryItems(string userid)
        {
            List<CashDeliveryItems> list = new List<CashDeliveryItems>();
            MySQLClass.cmd1.CommandText = "SELECT cd.*  FROM cashdeliveryitems AS cd "
                + " where cd.userid = '" + MySqlHelper.EscapeString(userid ?? "") + "' ORDER BY id; ";
            using (MySqlDataReader mdr = MySQLClass.cmd1.ExecuteReader())
            {
                while (mdr.Read())
                {
                    CashDeliveryItems cd = new CashDeliveryItems();
                    cd.ID = mdr.GetInt64(0);
                    cd.userid = mdr.GetInt64(1);
                    cd.itemaccid = mdr.GetValue<string>(2);
                    list.Add(cd);
                }
            }
            return (list);
        }

        public static DataTable AllCashDeliveryDT(string Id)
        {
            DataTable dt = new DataTable();
            // The user variable @rownum is reset to 0 by the cross-joined subquery and adds 1 per
            // output row to fill the '#' column. The nested IFs map the English weekday name to a
            // label, and any day not listed falls through to the last label. DISTINCT collapses
            // rows repeating the same user, date and time.
            MySQLClass.cmd1.CommandText = " SELECT @rownum:= @rownum + 1 AS '#',res.*  FROM " +
                    "(SELECT DISTINCT u.userid AS 'userid',u.userstring as 'اسم المستخدم',DATE_FORMAT(printdate,'%Y-%m-%d') as 'التاريخ',DATE_FORMAT(printdate,'%h:%i:%s %p') AS 'الوقت',IF(DATE_FORMAT(printdate, '%W') = 'Saturday','السبت',IF(DATE_FORMAT(printdate, '%W') = 'Sunday','الأحد',IF(DATE_FORMAT(printdate, '%W') = 'Monday','الإثنين',IF(DATE_FORMAT(printdate, '%W') = 'Tuesday','الثلاثاء',IF(DATE_FORMAT(printdate, '%W') = 'Wednesday','الأربعاء',IF(DATE_FORMAT(printdate, '%W') = 'Thursday','الخميس','الجمعة')))))) AS 'اليوم'  FROM cashdeliveryitems AS cd JOIN users AS u ON cd.userid = u.userid)" 
                     + " AS Res,(SELECT @rownum:= 0) r " + (string.IsNullOrWhiteSpace(Id) ? "" : " WHERE res.userid = '" + MySqlHelper.EscapeString(Id) + "';")
                     ;
            // The adapter runs the shared command and loads every result row into the DataTable.
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            da.Fill(dt);
            return (dt);
        }
    }

}
