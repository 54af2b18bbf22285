/*
 * Holds one MySQL connection and a command made from it. OpenConnection fills both from
 * MySQLClass.GetTempConnection and leaves cmd24 untouched when no connection comes back.
 * CloseConnection closes the connection; both methods swallow any exception.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;

namespace SelveLor.Itqan2024.Helper24
{
    public class DBHelper24
    {
        public MySqlConnection con24 = null;
        public MySqlCommand cmd24 = null;
        public DBHelper24()
        {

        }
        public void OpenConnection()
        {
            try
            {
                con24 = MySQLClass.GetTempConnection();
                if (con24 == null) return;
                cmd24 = con24.CreateCommand();
            }
            catch
            {
            }

        }

        public void CloseConnection()
        {
            try
            {
                con24?.Close();
            }
            catch
            {
            }
        }
    }
}
