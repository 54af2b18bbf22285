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
