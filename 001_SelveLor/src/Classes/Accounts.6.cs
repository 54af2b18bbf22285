using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public partial class Accounts
    {
        /// <summary>Every account: id to name.</summary>
        public static Dictionary<string, string> GetAccountsDic()
        {
            var dic = new Dictionary<string, string>();
            foreach (DataRow r in Find("SELECT AccountId, AccountString", "").Rows)
                dic[r[0].ToString()] = r[1].ToString();
            return dic;
        }

        /// <summary>Deletes for good the accounts under the parent, at every depth; the parent stays.</summary>
        public static async Task PermenantdeleteAllChildsAsync(string parentId)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            var ids = new List<string>();
            var level = new List<string> { parentId };
            while (level.Count > 0)
            {
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@Parents", string.Join(",", level));
                cmd.CommandText = "SELECT AccountId FROM accounts WHERE FIND_IN_SET(ParentId, @Parents) AND AccountId <> ParentId;";
                level = new List<string>();
                using (var dr = await cmd.ExecuteReaderAsync())
                    while (dr.Read()) level.Add(dr.GetString(0));
                ids.AddRange(level);
            }
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@Ids", string.Join(",", ids));
            cmd.CommandText = "DELETE FROM accounts WHERE FIND_IN_SET(AccountId, @Ids);";
            await cmd.ExecuteNonQueryAsync();
        }
    }
}
