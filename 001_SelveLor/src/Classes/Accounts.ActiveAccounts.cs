using System.Data;

namespace SelveLor.Classes
{
    public partial class Accounts
    {
        /// <summary>The active accounts: id, name, type and parent.</summary>
        public static DataTable GetAccounts()
        {
            return Find("SELECT AccountId, AccountString, AccountType, ParentId", "WHERE IFNULL(IsActive, 'Y') <> 'N'");
        }
    }
}
