using System;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public partial class Accounts
    {
        /// <summary>
        /// The account's balance (what its vouchers put in less what they took out, as TotalMoney)
        /// in a currency of rate currVal, leaving out the voucher exceptMoneyId.
        /// </summary>
        public static double TotalMoneyByCurrExcept(string accountId, string currId, string currVal, string exceptMoneyId, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@AccountId", accountId ?? "");
            cmd.Parameters.AddWithValue("@Except", long.TryParse(exceptMoneyId, out long except) ? except : 0);
            cmd.CommandText = "SELECT IFNULL(SUM(mdet.MoneyPos - mdet.MoneyNeg), 0) FROM moneydet AS mdet JOIN money AS m ON m.MoneyId = mdet.MoneyId " +
                "WHERE m.isActive = 'Y' AND mdet.theAccountId = @AccountId AND m.MoneyId <> @Except;";
            double total = Convert.ToDouble(cmd.ExecuteScalar());
            cmd.Parameters.Clear();
            return double.TryParse(currVal, out double rate) && rate != 0 ? total / rate : total;
        }

        /// <summary>The account's default project (DefPrj), 0 when it has none.</summary>
        public static int RetreiveDefPrj(string accountId, MySqlCommand cmd = null)
        {
            int.TryParse(Global.Functions.GetVal("DefPrj", "accounts", "AccountId", accountId, cmd), out int prj);
            return prj;
        }
    }
}
