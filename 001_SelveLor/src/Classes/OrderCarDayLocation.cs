/*
 * Records and removes the resource that delivers an order on a given day, in the ordercarlocation
 * table. Both methods run on the shared MySQLClass.cmd1 and clear its parameters before binding
 * their own.
 */
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// The car (resource ResId) that delivers an order on a day (table ordercarlocation), read by
    /// Orders.OrderByAddress.
    /// </summary>
    public class OrderCarDayLocation
    {
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS OrderCarLocation (Id BIGINT AUTO_INCREMENT,OrderId BIGINT,ResId INT,DayDate DATETIME,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        public static void insert(string orderId, string resId, System.DateTime day)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@OrderId", orderId);
            cmd.Parameters.AddWithValue("@ResId", resId);
            // Only the date part is stored, so every row for one day holds midnight whatever time
            // the caller passes.
            cmd.Parameters.AddWithValue("@DayDate", day.Date);
            cmd.CommandText = "INSERT INTO ordercarlocation (OrderId,ResId,DayDate) VALUES (@OrderId,@ResId,@DayDate);";
            cmd.ExecuteNonQuery();
        }

        public static void delete(string id)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@Id", id);
            // Removes a single assignment by its row Id, not every row of an order.
            cmd.CommandText = "DELETE FROM ordercarlocation WHERE Id = @Id;";
            cmd.ExecuteNonQuery();
        }
    }
}
