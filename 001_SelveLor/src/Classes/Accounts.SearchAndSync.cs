using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Global;

namespace SelveLor.Classes
{
    public partial class Accounts
    {
        /// <summary>Deletes every account (before the accounts of the web server are put in their place).</summary>
        public static void DeleteAll()
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "DELETE FROM accounts;";
            MySQLClass.cmd1.ExecuteNonQuery();
        }

        /// <summary>Every account as a JSON object of its columns, each followed by a comma (as Items.GetItemsJSON gives the items).</summary>
        public static string GetAccountsJSON()
        {
            var json = new System.Text.StringBuilder();
            foreach (DataRow r in Find("SELECT *", "ORDER BY AccountId").Rows)
            {
                var row = new Dictionary<string, object>();
                foreach (DataColumn c in r.Table.Columns) row[c.ColumnName] = r[c] == System.DBNull.Value ? null : r[c];
                json.Append(Newtonsoft.Json.JsonConvert.SerializeObject(row)).Append(',');
            }
            return json.ToString();
        }

        /// <summary>
        /// The accounts whose name or id (and, withPhones, phone) holds the text, for the search panel:
        /// number (titled with the word "Number"), name, phone (titled with the word "TelNum", which the accounts
        /// tree hides, shows and reads), parent and special id; mainOnly keeps the main accounts, limit is the most
        /// rows (100 when it is not a number, every row when it is "", as the accounts tree asks) and isActive the
        /// state of the accounts.
        /// </summary>
        public static DataTable AccountSearcher(string text, bool withPhones, bool mainOnly, string limit, char isActive)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@Text", "%" + text + "%");
            cmd.Parameters.AddWithValue("@Active", isActive.ToString());
            cmd.Parameters.AddWithValue("@Limit", int.TryParse(limit, out int n) ? n : limit == "" ? int.MaxValue : 100);
            cmd.CommandText = "SELECT AccountId AS `" + Functions.getLangStr("Number", "").Replace("`", "") + "`, AccountString, Tel1 AS `" + Functions.getLangStr("TelNum", "").Replace("`", "") + "`, ParentId, SpecialId FROM accounts " +
                "WHERE IFNULL(IsActive, 'Y') = @Active AND (AccountString LIKE @Text OR AccountId LIKE @Text" + (withPhones ? " OR Tel1 LIKE @Text OR Tel2 LIKE @Text" : "") + ")" +
                (mainOnly ? " AND AccountType = " + (int)Enums.AccountType.Main : "") + " ORDER BY AccountString LIMIT @Limit;";
            DataTable dt = new DataTable();
            new MySqlDataAdapter(cmd).Fill(dt);
            return dt;
        }

        /// <summary>The account's phone number (Tel1); "" when there is no such account.</summary>
        public static string RetreiveAccTelNum(string accountId, MySqlCommand cmd = null)
        {
            return Functions.GetVal("Tel1", "accounts", "AccountId", accountId, cmd);
        }

        /// <summary>Every account: id to name.</summary>
        public static Dictionary<string, string> GetAccountsDic()
        {
            var dic = new Dictionary<string, string>();
            foreach (DataRow r in Find("SELECT AccountId, AccountString", "").Rows)
                dic[r[0].ToString()] = r[1].ToString();
            return dic;
        }

        /// <summary>
        /// Fills this account from the one whose id (or else name) is idOrName; accountType, when given,
        /// must be its type (AccountType as a number). AccountString stays empty when none is found.
        /// </summary>
        public void retreiveAccount(string idOrName, string accountType = "", MySqlCommand cmd = null)
        {
            if (retreive(idOrName, cmd) && !string.IsNullOrEmpty(accountType) && AccountType.ToString() != accountType)
                AccountString = "";
        }

        /// <summary>Deletes the account for good.</summary>
        public static bool Permenantdelete(string accountId, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@AccountId", accountId ?? "");
            cmd.CommandText = "DELETE FROM accounts WHERE AccountId = @AccountId;";
            return cmd.ExecuteNonQuery() > 0;
        }

        /// <summary>The account of the money file (moneyfile, its first account) whose id is fileId; "" when none.</summary>
        public static string RetreiveAccIdByFileId(string fileId)
        {
            return Functions.GetVal("Acc1", "moneyfile", "MoneyFileId", fileId);
        }

        /// <summary>
        /// The balances (as TotalMoney, over the active vouchers) of the accounts of an SQL list of quoted
        /// ids, "'1001','1002'": id to balance, 0 for an account with no voucher.
        /// </summary>
        public static Dictionary<string, double> TotalMoneyAccounts(string inClause)
        {
            var dic = new Dictionary<string, double>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT a.AccountId, IFNULL(SUM(IF(m.isActive = 'Y', mdet.MoneyPos - mdet.MoneyNeg, 0)), 0) FROM accounts AS a " +
                "LEFT JOIN moneydet AS mdet ON mdet.theAccountId = a.AccountId LEFT JOIN money AS m ON m.MoneyId = mdet.MoneyId " +
                "WHERE a.AccountId IN (" + inClause + ") GROUP BY a.AccountId;";
            using (var dr = MySQLClass.cmd1.ExecuteReader())
                while (dr.Read()) dic[dr.GetString(0)] = dr.GetDouble(1);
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
