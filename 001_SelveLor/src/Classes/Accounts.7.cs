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
    }
}
