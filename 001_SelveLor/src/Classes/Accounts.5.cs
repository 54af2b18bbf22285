using MySql.Data.MySqlClient;

namespace SelveLor.Classes
{
    public partial class Accounts
    {
        /// <summary>
        /// Reads the account (by id or name) into this object; false when there is none.
        /// </summary>
        public bool retreiveAccount(string idOrName, string accountType = "", MySqlCommand cmd = null)
        {
            return retreive(idOrName, cmd);
        }
    }
}
