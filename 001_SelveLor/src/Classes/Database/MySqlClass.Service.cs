using System;
using MySql.Data.MySqlClient;
using System.Data;
using SelveLor.Global;
using System.Threading.Tasks;

namespace SelveLor.Classes.Database
{
    /// <summary>
    /// The members that the service 003_ClientHttpServer calls: its own connection (con1, cmd1) opened with the
    /// options, the licence id and the current user, and closed while the service runs.
    /// </summary>
    public partial class MySQLClass
    {
        public static string GetConnString()
        {
            // The password is wrapped in single quotes, so a password that contains a quote breaks
            // the string.
            return "SERVER=" + GlobalVars.theDBHost + ";" +
                        "DATABASE=" + GlobalVars.theDBName + ";" +
                        "UID=" + GlobalVars.theDBUser + ";" +
                        "PASSWORD='" + GlobalVars.theDBPassword + "';" + ConnStringOpt;
        }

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
        
        /// <summary>
        /// The service's reconnect: opens con1 with openLocalConnection when it is closed (ReconnectIfClosed
        /// leaves a connection that was never opened as it is).
        /// </summary>
        public static async Task<bool> ReconnectIfClosedAsync()
        {
            // Check if connection is null or ping fails
            try
            {
                // A null con1 skips the ping because of short-circuit evaluation. If the ping
                // throws, false is returned with no reopen attempt.
                if (con1 == null || !con1.Ping() || con1.State != ConnectionState.Open)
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
    }

}
