/*
 * Wraps a MySQL connection taken from the temporary-connection helper, together with a command
 * created on it. Callers call OpenConnection, run statements through cmd24, then call
 * CloseConnection.
 */
using MySql.Data.MySqlClient;

namespace SelveLor.Itqan2024.Order24Helper
{
    public class DBHelper24
    {
        public MySqlConnection con24 = null;
        public MySqlCommand cmd24 = null;

        public DBHelper24()
        {
        }
        // الاتصال بـ ملف MySQL من الطلبات
        public void OpenConnection()
        {
            try
            {
                try
                {
                    con24 = Classes.Database.MySQLClass.GetTempConnection() ;
                    // On a null connection this returns early and leaves cmd24 unset, and any
                    // exception is swallowed, so callers must check cmd24 for null before using
                    // it.
                    if (con24 is null)
                        return;
                    cmd24 = con24.CreateCommand();
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        // قطع الاتصال بـ ملف MySQL من الطلبات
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
