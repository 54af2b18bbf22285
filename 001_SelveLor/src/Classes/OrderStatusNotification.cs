/*
 * Stores, removes and lists the order status notifications of each user in
 * orderstatusnotification. Every call runs on MySQLClass.cmd1, except the list, which uses another
 * command when one is passed. Each call clears the command's parameters before it binds its own.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// An order status that notifies a user when orders reach it (table orderstatusnotification);
    /// PrjId filters the orders as OrderStatusLog.NotificationLog reads it.
    /// </summary>
    public class OrderStatusNotification
    {
        public long Id { get; set; }
        public int UserId { get; set; }
        public long StatusId { get; set; }
        public string PrjId { get; set; }

        public static string StrQuery = "CREATE TABLE IF NOT EXISTS OrderStatusNotification (Id BIGINT AUTO_INCREMENT,UserId INT,StatusId BIGINT,PrjId VARCHAR(300),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        public bool insert()
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@UserId", UserId);
            cmd.Parameters.AddWithValue("@StatusId", StatusId);
            // A null PrjId is stored as an empty string, and the list turns a NULL back into an
            // empty string, so readers never get null here.
            cmd.Parameters.AddWithValue("@PrjId", PrjId ?? "");
            // The insert and SELECT LAST_INSERT_ID() run as one batch on the same connection, so
            // ExecuteScalar yields the id just assigned. A database error propagates to the
            // caller, so true is the only value returned.
            cmd.CommandText = "INSERT INTO orderstatusnotification (UserId,StatusId,PrjId) VALUES (@UserId,@StatusId,@PrjId);SELECT LAST_INSERT_ID();";
            Id = System.Convert.ToInt64(cmd.ExecuteScalar());
            return true;
        }

        public static void delete(long id)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", id);
            MySQLClass.cmd1.CommandText = "DELETE FROM orderstatusnotification WHERE Id = @Id;";
            MySQLClass.cmd1.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns every row of one user in table order; an unknown user gives an empty list.
        /// </summary>
        public static List<OrderStatusNotification> Allorderstatusnotification(int userId, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@UserId", userId);
            cmd.CommandText = "SELECT Id,UserId,StatusId,PrjId FROM orderstatusnotification WHERE UserId = @UserId;";
            List<OrderStatusNotification> list = new List<OrderStatusNotification>();
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                    list.Add(new OrderStatusNotification { Id = reader.GetValue<long>(0), UserId = reader.GetValue<int>(1), StatusId = reader.GetValue<long>(2), PrjId = reader.GetValue<string>(3) ?? "" });
            }
            return list;
        }
    }
}
