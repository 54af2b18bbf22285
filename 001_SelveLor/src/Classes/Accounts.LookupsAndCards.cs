using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public partial class Accounts
    {
        /// <summary>The ids of the accounts of a place (their Address), or null when they cannot be read.</summary>
        public static List<int> GetAccountsByAddress(int AddressId)
        {
            try
            {
                List<int> list = new List<int>();
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@Address", AddressId);
                MySQLClass.cmd1.CommandText = "SELECT AccountId FROM accounts WHERE Address = @Address;";
                using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
                {
                    int id;
                    while (reader.Read())
                        if (int.TryParse(reader.GetValue<string>(0), out id)) list.Add(id);
                }
                return list;
            }
            catch (MySqlException) { return null; }
        }

        /// <summary>The account of the employee whose id is EmpId (an empty account when there is none).</summary>
        public static Accounts GetAccountByEmpId(string EmpId)
        {
            string accountId = Global.Functions.GetVal("AccountId", "accounts", "EmployeeId", EmpId);
            return (accountId == "" ? null : staticRetreiveAccount(accountId)) ?? new Accounts();
        }
    
        /// <summary>The accounts of the kinds given ("'3','6'"): their names by their ids.</summary>
        public static Dictionary<string, string> CustomerAccounts(string accountTypes)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            MySQLClass.cmd1.Parameters.Clear();
            string[] types = accountTypes.Split(',');
            for (int i = 0; i < types.Length; i++)
                MySQLClass.cmd1.Parameters.AddWithValue("@t" + i, types[i].Trim().Trim('\''));
            MySQLClass.cmd1.CommandText = "SELECT AccountId, AccountString FROM accounts WHERE IFNULL(IsActive, 'Y') <> 'N' AND AccountType IN (" +
                string.Join(",", System.Linq.Enumerable.Range(0, types.Length).Select(i => "@t" + i)) + ") ORDER BY AccountId;";
            using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
                while (reader.Read()) dic[reader.GetValue<string>(0)] = reader.GetValue<string>(1);
            MySQLClass.cmd1.Parameters.Clear();
            return dic;
        }

        /// <summary>The account of that id, or null.</summary>
        public static Accounts GetAccountByAccountId(string AccountId)
        {
            return staticRetreiveAccount(AccountId);
        }
            /// <summary>
        /// The account's limit would be passed by amount more: its balance (TotalMoney, what it
        /// owes) plus amount is above its MaxMoney. An account with no limit (MaxMoney 0) never is.
        /// </summary>
        public static bool ExceedMaxValue(string accountId, string amount, MySqlCommand cmd = null)
        {
            Accounts acc = staticRetreiveAccount(accountId, cmd);
            if (acc == null || acc.MaxMoney <= 0) return false;
            double more;
            double.TryParse(amount, out more);
            return TotalMoney(accountId, cmd) + more > acc.MaxMoney;
        }

        /// <summary>
        /// The number of the customer's file (the money file, moneyfile, whose first account is the
        /// account), "" when it has none: the number that the customer's card carries.
        /// </summary>
        public static string RetreiveFileId(string accountId, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@acc", accountId ?? "");
            cmd.CommandText = "SELECT IFNULL(MIN(MoneyFileId), '') FROM moneyfile WHERE Acc1 = @acc AND IFNULL(isActive, 'Y') <> 'N';";
            string id = System.Convert.ToString(cmd.ExecuteScalar());
            cmd.Parameters.Clear();
            return id;
        }

        /// <summary>
        /// The account of a customer's card: by its file number (a leading "$" dropped) or else by
        /// its account id, as { account id, name, file number, points }; the points are kept in
        /// the account's WorkTime as the loyalty screens write them. The name is "" when none is found.
        /// </summary>
        public static string[] RetrieveByFileIdOrAccIdStringArr(string fileOrAccId, MySqlCommand cmd = null)
        {
            string key = (fileOrAccId ?? "").Trim().TrimStart('$');
            string accId = key == "" ? "" : Global.Functions.GetVal("Acc1", "moneyfile", "MoneyFileId", key, cmd);
            if (accId == "") accId = key;
            Accounts acc = accId == "" ? null : staticRetreiveAccount(accId, cmd);
            if (acc == null || acc.AccountId != accId) return new[] { "", "", "", "0" };
            return new[] { acc.AccountId, acc.AccountString, RetreiveFileId(acc.AccountId, cmd),
                Global.Functions.GetVal("WorkTime", "accounts", "AccountId", acc.AccountId, cmd) };
        }

        /// <summary>Fills this account from the one of a customer's card (its file number); AccountString stays "" when there is none.</summary>
        public void retreiveAccountByFileId(string fileId, MySqlCommand cmd = null)
        {
            string[] found = RetrieveByFileIdOrAccIdStringArr(fileId, cmd);
            if (found[0] == "" || !retreive(found[0], cmd))
                AccountString = "";
        }
    }
}
