using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using SelveLor.Style;

namespace SelveLor.Classes
{
    public partial class Users
    {
        /// <summary>RepairTables on a worker thread (the caller moves the progress dialog's bar).</summary>
        public static async Task RepairTablesAsync(ProgressBarC PrgDialog, string dbName, MySqlCommand cmd)
        {
            await Task.Run(() => RepairTables(dbName, cmd));
        }
    }
}
