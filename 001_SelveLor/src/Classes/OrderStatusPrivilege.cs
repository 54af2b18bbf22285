/*
 * Stores per-user privilege rows that link a user to an order status with an operation type, in a
 * table with no auto-increment key. insert takes its key from nextof, which is the current maximum
 * id plus 1. Allorderstatus returns every order status, each carrying that user's privileges
 * packed into one string. AllorderstatusPriv returns the status ids the current user holds, as a
 * comma list. All queries except AllorderstatusPriv's optional command run on the shared
 * MySQLClass.cmd1.
 */
using SelveLor.Global;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using SelveLor.Classes.Database;
using System.Data;

namespace SelveLor.Classes
{
    public class OrderStatusPrivilege
    {
        public long ID { get; set; }
        public int userid { get; set; }
        public long StatusId {get; set; }
        public string OpType { get; set; }
        public string strdump { get; set; }

        public OrderStatusPrivilege()
        {
            userid = 0;
            StatusId = 0;
            OpType = strdump = "";
        }

        public bool insert()
        {
            try
            {
                // The table's Id has no AUTO_INCREMENT, so the key is fetched as max(id)+1 just
                // before inserting.
                ID = OrderStatusPrivilege.nextof();
                MySQLClass.cmd1.CommandText = " INSERT INTO OrderStatusPrivilege (ID,userid,StatusId,OpType) VALUES ('" + ID.ToString() + "','" + userid.ToString() + "','" + StatusId.ToString() + "','" + MySqlHelper.EscapeString(OpType ?? "") + "');";
                MySQLClass.cmd1.ExecuteNonQuery();
                return(true); 
            }
            catch (MySqlException ) { }
            return(false);
        }

        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE OrderStatusPrivilege SET  userid = '" + userid.ToString() + "',  StatusId = '" + StatusId.ToString() + "',  OpType = '" + MySqlHelper.EscapeString(OpType ?? "") + "'  WHERE ID = '" + ID.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return(true);
            }
            catch (MySqlException ) { }
            return(false);
        }

        /// <summary>
        /// Deletes by user, not by ID, removing every privilege row of that user in one statement.
        /// </summary>
        public static bool delete(string userid)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM OrderStatusPrivilege WHERE userid = '" + MySqlHelper.EscapeString(userid ?? "") + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return(true);
            }
            catch (MySqlException ) { }
            return(false);
        }

        /// <summary>
        /// On an empty table, max(id)+1 is NULL. GetInt64 then throws, the exception is caught, and
        /// the method falls through to return 1.
        /// </summary>
        public static long nextof()
        {
            MySQLClass.cmd1.CommandText = "SELECT max(id) + 1 FROM OrderStatusPrivilege ;";
            using (MySqlDataReader mdr = MySQLClass.cmd1.ExecuteReader())
            {
                try
                {
                    if (mdr.Read()) { return(mdr.GetInt64(0)); }
                }
                catch (Exception) { }
            }
            return(1);
        }

        /// <summary>
        /// Reads one privilege row by id, or returns null when none matches.
        /// </summary>
        public static OrderStatusPrivilege Retrieveorderstatus(string IDString)
        {
            OrderStatusPrivilege orderstatus = null;
            MySQLClass.cmd1.CommandText = "SELECT * FROM OrderStatusPrivilege WHERE id = '" + MySqlHelper.EscapeString(IDString ?? "") + "';";
            using (MySqlDataReader mdr = MySQLClass.cmd1.ExecuteReader())
            {
                try
                {
                    if (mdr.Read())
                    {
                        orderstatus = new OrderStatusPrivilege();
                        orderstatus.ID = mdr.GetInt64(0);
                        orderstatus.userid = mdr.GetInt32(1);
                        orderstatus.StatusId = mdr.GetInt64(2);
                        orderstatus.OpType = mdr.GetValue<string>(3);
                    }
                }
                catch (Exception) { }
            }
            return(orderstatus);
        }

        public static List<OrderStatusPrivilege> Allorderstatus(int userid,  bool all = false)
        {
            List<OrderStatusPrivilege> list = new List<OrderStatusPrivilege>();
            // One row per order status, whether or not the user has privileges. The second column
            // packs the user's matching rows as id|OpType, sorted by OpType. For example, rows 7
            // with type 0 and 9 with type 2 give "7|0,9|2", and no rows give "".
            MySQLClass.cmd1.CommandText = "SELECT os.id,IFNULL(GROUP_CONCAT(CONCAT(cd.id,'|', cd.`OpType`) ORDER BY cd.OpType ASC),'') ,os.StatusStr  " + Environment.NewLine
                + "FROM orderstatus AS os " +Environment.NewLine  
                + "LEFT JOIN OrderStatusPrivilege AS cd ON os.`Id` = cd.`StatusId` AND cd.userid = '" + userid.ToString() + "'  "  + Environment.NewLine
                + "GROUP BY os.id;" ;
            using (MySqlDataReader mdr = MySQLClass.cmd1.ExecuteReader())
            {
                // Adds a blank leading entry with StatusId 0, but only when the query returned
                // rows.
                if (all && mdr.HasRows)
                {
                    OrderStatusPrivilege orderstatus1 = new OrderStatusPrivilege();
                    orderstatus1.ID = 0;
                    orderstatus1.userid = userid;
                    orderstatus1.StatusId = 0;
                    orderstatus1.OpType = "";
                    orderstatus1.strdump = "";
                    list.Add(orderstatus1);
                }

                while (mdr.Read())
                {
                    OrderStatusPrivilege orderstatus = new OrderStatusPrivilege();
                    // In these results ID is always 0, OpType holds the packed id|OpType string,
                    // and strdump holds the status name.
                    orderstatus.ID = 0;
                    orderstatus.userid = userid;
                    orderstatus.StatusId = mdr.GetInt64(0);
                    orderstatus.OpType = mdr.GetValue<string>(1);
                    orderstatus.strdump = mdr.GetValue<string>(2);
                    list.Add(orderstatus);
                }
            }
            return(list);
        }

        public static string AllorderstatusPriv(int privid = -1, MySqlCommand cmd1 = null)
        {
            if(cmd1 == null) cmd1 = MySQLClass.cmd1;
            string returned = "";
            // Always filters on the logged-in user. A privid of -1 accepts OpType 0 to 3, and any
            // other value matches that one type.
            cmd1.CommandText = "SELECT os.StatusId " + Environment.NewLine + "FROM OrderStatusPrivilege AS os " + Environment.NewLine  
                + "WHERE userid = '" + UserParameter.CurrentUser.UserId.ToString() + "' " + (privid != -1 ? " and OpType = '" + privid.ToString() + "' " : " and OpType in (0,1,2,3) ") + Environment.NewLine 
                + "order BY os.StatusId;";
            using (MySqlDataReader mdr = cmd1.ExecuteReader())
            {
                while (mdr.Read()) { returned += mdr.GetValue<string>(0) + ","; }
                // Drops the trailing comma. For example, ids 2 and 5 give "2,5", and no rows give
                // "".
                if (!string.IsNullOrWhiteSpace(returned)) returned = returned.Substring(0, returned.Length - 1);
            }
            return(returned);
        }

        /// <summary>
        /// Id is a plain BIGINT primary key, which is why insert needs nextof.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS OrderStatusPrivilege (Id BIGINT,userid INT,StatusId BIGINT,OpType BIGINT,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

    }
}
