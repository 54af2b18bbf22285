/*
 * Reads and empties the delivery table through the shared MySQLClass.cmd1.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>An order waiting for its delivery (table delivery): the account's name, the order's number and who sent it.</summary>
    public class Delivery
    {
        public int Id { get; set; }
        public string AccountString { get; set; }
        public string Number { get; set; }
        public int UserId { get; set; }

        /// <summary>
        /// Parameters are cleared so that values left by an earlier statement aren't sent. Rows
        /// come back in Id order, and database errors are not caught.
        /// </summary>
        public static List<Delivery> AllDelivery()
        {
            List<Delivery> list = new List<Delivery>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT Id,AccountString,Number,UserId FROM delivery ORDER BY Id;";
            using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
            {
                while (reader.Read())
                    list.Add(new Delivery { Id = reader.GetValue<int>(0), AccountString = reader.GetValue<string>(1), Number = reader.GetValue<string>(2), UserId = reader.GetValue<int>(3) });
            }
            return list;
        }

        /// <summary>
        /// Deletes every row with no condition, and a failure throws to the caller.
        /// </summary>
        public static void DeleteAll()
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "DELETE FROM delivery;";
            MySQLClass.cmd1.ExecuteNonQuery();
        }
    }
}
