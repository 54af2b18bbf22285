/*
 * Keeps one true/false flag for each (MyId, MyType) pair in the closed table, using the shared
 * static command MySQLClass.cmd1. Every method clears that command's parameters before binding its
 * own, so values from an earlier call never reach the next statement. The instance methods write
 * the current property values as a row. The static IsClosed reads a flag back without needing an
 * instance, and reports false when the row is missing or the query fails. StrQuery holds the table
 * definition, whose composite key allows at most one row per pair.
 */
using System.Linq;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class Closed
    {
        #region Attributes

        public long MyId { get; set; }
        public string MyType { get; set; }
        /// <summary>
        /// Spliced into the SQL as bool.ToString() text, which MySQL reads as its TRUE or FALSE
        /// keyword.
        /// </summary>
        public bool isClosed { get; set; }

        #endregion

        #region Constructor
        public Closed()
        {
        }
        #endregion
        /// <summary>
        /// إضافة سجل جديد
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@MyType", MyType);
                // There is no column list, so the VALUES must follow the table's column order:
                // MyId, MyType, isClosed. If the pair already exists, the duplicate key raises a
                // MySqlException and the method returns false.
                MySQLClass.cmd1.CommandText = "INSERT INTO closed VALUES ('" + MyId.ToString() + "',@MyType," + isClosed.ToString() + ");";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
        /// <summary>
        /// تطبيق تبديلي على سجل موجود مسبقاً ، وإن لم يكن موجوداً فيتم إضافة سجل جديد
        /// </summary>
        public bool Replace()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@MyType", MyType);
                // REPLACE removes any row with the same (MyId, MyType) key before writing, so a
                // duplicate pair overwrites the row instead of failing.
                MySQLClass.cmd1.CommandText = "Replace INTO closed VALUES ('" + MyId.ToString() + "',@MyType," + isClosed.ToString() + ");";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@MyType", MyType);
                // The WHERE uses the same MyId and MyType that SET writes, so the key never
                // changes and only isClosed is altered. When no row matches, the method still
                // returns true.
                MySQLClass.cmd1.CommandText = " UPDATE closed " +
                    " SET MyType = @MyType, MyId = '" + MyId.ToString() + "', isClosed = " + isClosed.ToString() + " " +
                    " WHERE MyId = '" + MyId.ToString() + "' AND MyType = @MyType; ";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }

            catch (MySqlException)
            { return false; }



        }
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@MyType", MyType);
                // Deleting a pair that does not exist affects no rows and still returns true.
                MySQLClass.cmd1.CommandText = "Delete from closed WHERE MyId = '" + MyId.ToString() + "' AND MyType = @MyType;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }

            catch (MySqlException)
            { return false; }

        }

        public static bool IsClosed(string MyType, string MyId)
        {
            MySqlDataReader Reader = null;
            try
            {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@MyId", MyId);
            MySQLClass.cmd1.Parameters.AddWithValue("@MyType", MyType);
            MySQLClass.cmd1.CommandText = "SELECT isclosed FROM closed WHERE MyId = @MyId AND MyType = @MyType LIMIT 1;";
            Reader = MySQLClass.cmd1.ExecuteReader();
            // This is true only when a row exists and its stored flag is true. With no matching
            // row, Read() returns false and so does the method.
            return Reader.Read() && Reader.GetBoolean(0);
            }
            catch { }
            finally
            {
                // The reader is closed before returning because later calls reuse the same
                // command, and the connector allows only one open reader per connection.
                Reader?.Close();
            }
            // The method reaches this line after any exception, so a database error reads as "not
            // closed".
            return false;
        }


        #region StaticSqlExpression
        public static string StrQuery =
            "CREATE TABLE IF NOT EXISTS Closed (" +
            "MyId BIGINT," +
            "MyType VARCHAR(30)," +
            "isClosed BOOL," +
            "PRIMARY KEY(MyId,MyType)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        #endregion


    }
}
