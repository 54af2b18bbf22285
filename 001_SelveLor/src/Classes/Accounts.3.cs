using System.Collections.Generic;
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
    }
}
