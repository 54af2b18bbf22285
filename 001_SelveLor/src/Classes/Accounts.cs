using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// One row of the accounts table: a tree of accounts in which a main account (AccountType 2)
    /// holds sub accounts (AccountType 1) whose ids start with its own id followed by ChRange
    /// digits. Account "0" stands for no account.
    /// </summary>
    [Serializable]
    public partial class Accounts
    {
        #region Properties
        public string AccountId { get; set; }
        public string AccountString { get; set; }
        public int AccountType { get; set; }
        public string ParentId { get; set; }
        public int ChRange { get; set; }
        public int AccountTitle { get; set; }
        public string NameLang1 { get; set; }
        public string NameLang2 { get; set; }
        public string Identity { get; set; }
        public string Passport { get; set; }
        public string Nickname { get; set; }
        public string SpecialId { get; set; }
        public DateTime BirthDate { get; set; }
        public string Gmail { get; set; }
        public string Tel1 { get; set; }
        public string Tel2 { get; set; }
        public string Tel3 { get; set; }
        public string Tel4 { get; set; }
        public string WorkTime { get; set; }
        public string Email { get; set; }
        public int Address { get; set; }
        public string AccountAddress { get; set; }
        public DateTime LastMoney { get; set; }
        public long LastZeroPoint { get; set; }
        public string Days { get; set; }
        public int DefCurr { get; set; }
        public int DefStore { get; set; }
        public int DefPrc { get; set; }
        public int DefTax { get; set; }
        public int DefMin { get; set; }
        public long DefPrj { get; set; }
        public double MaxMoney { get; set; }
        public string VerifiedId { get; set; }
        public string BankDetails { get; set; }
        public string EmployeeId { get; set; }
        public char IsActive { get; set; }
        #endregion

        private static readonly string Columns = "AccountId,AccountString,AccountType,ParentId,ChRange,AccountTitle,NameLang1,NameLang2,Identity,Passport,Nickname,SpecialId," +
            "BirthDate,Gmail,Tel1,Tel2,Tel3,Tel4,WorkTime,Email,Address,AccountAddress,LastMoney,LastZeroPoint,Days,DefCurr,DefStore,DefPrc,DefTax,DefMin,DefPrj,MaxMoney," +
            "VerifiedId,BankDetails,EmployeeId,IsActive,AccountTels,dates1,dates2";

        public Accounts()
        {
            AccountId = "0";
            ParentId = "0";
            AccountType = (int)Enums.AccountType.Minor;
            ChRange = 3;
            AccountString = NameLang1 = NameLang2 = Identity = Passport = Nickname = SpecialId = Gmail = "";
            Tel1 = Tel2 = Tel3 = Tel4 = WorkTime = Email = AccountAddress = Days = VerifiedId = BankDetails = "";
            EmployeeId = "0";
            BirthDate = LastMoney = DateTime.Now;
            DefCurr = DefStore = DefPrc = 1;
            DefPrj = 1;
            IsActive = 'Y';
        }

        /// <summary>
        /// An empty account; with the flag false no defaults are read (for fast lists).
        /// </summary>
        public Accounts(bool withDefaults) : this() { }

        /// <summary>
        /// The account with this id, or an empty one with that id when there is none.
        /// </summary>
        public Accounts(string accountId) : this()
        {
            if (!retreive(accountId)) AccountId = accountId ?? "0";
        }

        #region CRUD
        private void AddParameters(MySqlCommand cmd)
        {
            cmd.Parameters.Clear();
            foreach (string col in Columns.Split(','))
            {
                object val = GetType().GetProperty(col).GetValue(this);
                if (val is char c) val = c.ToString();
                else if (val is DateTime d) val = d.ToString(GlobalVars.DateOnlyFormat);
                cmd.Parameters.AddWithValue("@" + col, val ?? "");
            }
        }

        public bool insert(MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            try
            {
                AddParameters(cmd);
                cmd.CommandText = "INSERT INTO accounts (" + Columns + ") VALUES (@" + Columns.Replace(",", ",@") + ");";
                cmd.ExecuteNonQuery();
                if (Vars.SaveQueries) Functions.SaveLogQueries(cmd.CommandText, cmd.Parameters);
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        public bool update(MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            try
            {
                AddParameters(cmd);
                cmd.CommandText = "UPDATE accounts SET " + string.Join(",", Array.ConvertAll(Columns.Split(','), c => c + " = @" + c)) + " WHERE AccountId = @AccountId;";
                cmd.ExecuteNonQuery();
                if (Vars.SaveQueries) Functions.SaveLogQueries(cmd.CommandText, cmd.Parameters);
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the account whose id, or else whose name, is idOrName; false when there is none.
        /// </summary>
        public bool retreive(string idOrName, MySqlCommand cmd = null)
        {
            if (string.IsNullOrWhiteSpace(idOrName)) return false;
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@id", idOrName);
            cmd.CommandText = "SELECT " + Columns + " FROM accounts WHERE AccountId = @id UNION ALL SELECT " + Columns + " FROM accounts WHERE AccountString = @id LIMIT 1;";
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                if (!reader.Read()) return false;
                foreach (string col in Columns.Split(','))
                {
                    var prop = GetType().GetProperty(col);
                    object val = reader[col];
                    if (val == DBNull.Value) continue;
                    if (prop.PropertyType == typeof(char)) prop.SetValue(this, val.ToString() == "" ? 'Y' : val.ToString()[0]);
                    else prop.SetValue(this, Convert.ChangeType(val, prop.PropertyType));
                }
            }
            return true;
        }
        #endregion

        #region Static look-ups
        /// <summary>
        /// The account whose id (or else name) is idOrName, or null.
        /// </summary>
        public static Accounts staticRetreiveAccount(string idOrName, MySqlCommand cmd = null)
        {
            Accounts account = new Accounts();
            return account.retreive(idOrName, cmd) ? account : null;
        }

        public static string RetreiveAccountString(string accountId, MySqlCommand cmd = null)
        {
            return Functions.GetVal("AccountString", "accounts", "AccountId", accountId, cmd);
        }

        public static string RetreiveAccountID(string accountString, MySqlCommand cmd = null)
        {
            return Functions.GetVal("AccountId", "accounts", "AccountString", accountString, cmd);
        }

        /// <summary>
        /// "1" for a sub account, "2" for a main account, "" when there is no such account.
        /// </summary>
        public static string RetreiveAccountType(string accountId, MySqlCommand cmd = null)
        {
            return Functions.GetVal("AccountType", "accounts", "AccountId", accountId, cmd);
        }

        public static bool CheckExist(string accountString, MySqlCommand cmd = null)
        {
            return RetreiveAccountID(accountString, cmd) != "";
        }

        /// <summary>
        /// The id for the next sub account of parentId: the parent's id followed by the next number
        /// in its ChRange digits (the roots under "0" have no prefix).
        /// </summary>
        public static string getNextIdOf(string parentId, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            string prefix = parentId == "0" ? "" : parentId;
            string range = Functions.GetVal("ChRange", "accounts", "AccountId", parentId, cmd);
            int digits = int.TryParse(range, out int r) && r > 0 ? r : (prefix == "" ? 1 : 3);
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@ParentId", parentId);
            cmd.Parameters.AddWithValue("@len", prefix.Length + 1);
            cmd.CommandText = "SELECT IFNULL(MAX(CAST(SUBSTRING(AccountId, @len) AS UNSIGNED)), 0) FROM accounts WHERE ParentId = @ParentId;";
            long next = Convert.ToInt64(cmd.ExecuteScalar()) + 1;
            return prefix + next.ToString().PadLeft(digits, '0');
        }

        /// <summary>
        /// The balance of the account: what its vouchers put in (MoneyPos) less what they took
        /// out (MoneyNeg), over the active vouchers; a main account sums its sub accounts.
        /// </summary>
        public static double TotalMoney(string accountId, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@AccountId", accountId ?? "");
            cmd.CommandText = "SELECT IFNULL(SUM(mdet.MoneyPos - mdet.MoneyNeg), 0) FROM moneydet AS mdet JOIN money AS m ON m.MoneyId = mdet.MoneyId " +
                "WHERE m.isActive = 'Y' AND (mdet.theAccountId = @AccountId OR (mdet.theAccountId LIKE CONCAT(@AccountId, '%') AND " +
                "(SELECT AccountType FROM accounts WHERE AccountId = @AccountId) = " + (int)Enums.AccountType.Main + "));";
            return Convert.ToDouble(cmd.ExecuteScalar());
        }

        /// <summary>
        /// Rows of "select ... from accounts where ..." (both parts given as SQL).
        /// </summary>
        public static DataTable Find(string select, string where, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.CommandText = select + " FROM accounts " + where + ";";
            DataTable dt = new DataTable();
            new MySqlDataAdapter(cmd).Fill(dt);
            return dt;
        }
        #endregion
    }
}
