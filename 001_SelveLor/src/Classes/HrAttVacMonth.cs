/*
 * Saves one employee's monthly vacation quantity to hrattvacmonth and keeps the new row's id.
 */
using System;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// The vacation days of an employee in a month (table hrattvacmonth), imported from a sheet.
    /// </summary>
    public class HrAttVacMonth
    {
        public long Id { get; set; }
        public string EmpId { get; set; }
        public DateTime TDate { get; set; }
        public double Quantity { get; set; }

        /// <summary>
        /// Creates the table only when it is missing; Quantity is a DOUBLE, so fractional days such
        /// as 1.5 fit, and TDate keeps only the date.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS HrAttVacMonth (Id BIGINT AUTO_INCREMENT,EmpId VARCHAR(30),TDate DATE,Quantity DOUBLE,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@EmpId", EmpId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@TDate", TDate);
                MySQLClass.cmd1.Parameters.AddWithValue("@Quantity", Quantity);
                MySQLClass.cmd1.CommandText = "INSERT INTO hrattvacmonth (EmpId,TDate,Quantity) VALUES (@EmpId,@TDate,@Quantity);SELECT LAST_INSERT_ID();";
                // LAST_INSERT_ID from the second statement becomes Id. A MySqlException leaves Id
                // unchanged and returns false, while other errors propagate.
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
    }
}
