using System;
using MySql.Data.MySqlClient;
using System.Data;
using ClientHttpServer.Global;
using System.Threading.Tasks;
using ClientHttpServer.Classes;
namespace ClientHttpServer.Classes.Database
{
    public class MySQLClass
    {
        public static MySqlConnection con1;
        public static MySqlCommand Servercmd;
        // Async/pooling friendly connection string
        public static string ConnStringOpt = "charset=utf8; Connection Timeout=30;Default Command Timeout=600;" +
            "Keepalive=60;SslMode=Disabled;AllowPublicKeyRetrieval=True;AllowUserVariables=True;AllowBatch=True;" +
            "Pooling=true;ConnectionReset=false;AutoEnlist=false;"; 
        public static string GetConnString()
        {
            // The password is wrapped in single quotes, so a password that contains a quote breaks
            // the string.
            return "SERVER=" + GlobalVars.theDBHost + ";" +
                        "DATABASE=" + GlobalVars.theDBName + ";" +
                        "UID=" + GlobalVars.theDBUser + ";" +
                        "PASSWORD='" + GlobalVars.theDBPassword + "';" + ConnStringOpt;
        }

        public static MySqlCommand cmd1 = null;
        public static MySqlCommand cmd2 = null;
        public static MySqlCommand cmd3 = null;

        /// <summary>
        /// Replaces con1 without closing the previous one. Errors while loading options or the
        /// current user are logged and still count as a successful open.
        /// </summary>
        public static async Task<bool> openLocalConnection()
        {
            try
            {
                con1 = new MySqlConnection(GetConnString());
                
                await con1.OpenAsync();
                
                // cmd1 is tied to this con1; after a reconnect, older references still point at
                // the old connection.
                cmd1 = con1.CreateCommand();
                cmd1.CommandTimeout = 600;

                try
                {
                    SystemOptions.loadOptions();
                    GlobalVars.LocalCusId = SystemOptions.GetVal("LicenceId");
                    Users.GetCurrentUser(cmd1);
                }
                catch (Exception ex1)
                {
                    Functions.AppendLog(ex1.Message + Environment.NewLine +
                        ex1.StackTrace + Environment.NewLine);
                }
                return true;
            }
            catch (Exception ex)
            {
                Functions.AppendLog(ex.Message + Environment.NewLine +
                    ex.StackTrace + Environment.NewLine);
            }
            return false;
        }
        
        public static async Task<bool> CloseConnection()
        {
            try
            {
                if (con1 != null)
                {
                    // CloseConnection does not clear cmd1, which still refers to the disposed
                    // connection.
                    await con1.CloseAsync();
                    con1.Dispose();
                    con1 = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                Functions.AppendLog(ex.Message + Environment.NewLine +
                    ex.StackTrace + Environment.NewLine);
            }
            return false;
        }
        
        public static async Task<bool> ReconnectIfClosed()
        {
            // Check if connection is null or ping fails
            try
            {
                // A null con1 skips the ping because of short-circuit evaluation. If the ping
                // throws, false is returned with no reopen attempt.
                if (con1 == null || !(await con1.PingAsync()) || con1.State != ConnectionState.Open)
                {
                    return await openLocalConnection();
                }
            }
            catch (Exception ex)
            {
                 Functions.AppendLog("Local Connection Error: " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                 return false;
            }
            return true;
        }

        /// <summary>
        /// The caller owns the returned connection and must dispose it. Any open failure returns
        /// null with nothing logged.
        /// </summary>
        public static MySqlConnection GetTempConnection()
        {
            try
            {
                MySqlConnection ctemp = new MySqlConnection(GetConnString());
                ctemp.Open();
                return ctemp;
            }
            catch
            {
            }
            return null;
        }

        internal static async Task<MySqlConnection> GetTempConnectionAsync()
        {
            try
            {
                string connectionString = GetConnString();
                MySqlConnection mytempconn = new MySqlConnection(connectionString);
                await mytempconn.OpenAsync();
                return mytempconn;
            }
            catch 
            {
            }
            return null;
        }


    }

}
