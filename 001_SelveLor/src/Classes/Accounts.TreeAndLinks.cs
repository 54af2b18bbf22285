using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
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
        /// <summary>
        /// The accounts under accountId that are late to pay: their last payment (LastMoney) is
        /// more days ago than they are allowed (Days), as a list "id1,id2".
        /// </summary>
        public static string getLateAcc(string accountId, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@AccountId", accountId ?? "");
            cmd.CommandText = "SELECT IFNULL(GROUP_CONCAT(AccountId), '') FROM accounts WHERE AccountId LIKE CONCAT(@AccountId, '%') " +
                "AND Days REGEXP '^[0-9]+$' AND Days > 0 AND DATEDIFF(CURDATE(), LastMoney) > Days;";
            string ids = Convert.ToString(cmd.ExecuteScalar());
            cmd.Parameters.Clear();
            return ids;
        }

        /// <summary>The account after (forward) or before accountId under the same parent, "" when there is none.</summary>
        public static string RetreiveNXTPRVAccountId(bool forward, string accountId, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@AccountId", accountId ?? "");
            cmd.CommandText = "SELECT AccountId FROM accounts WHERE ParentId = (SELECT ParentId FROM accounts WHERE AccountId = @AccountId) AND AccountId " +
                (forward ? "> @AccountId ORDER BY AccountId" : "< @AccountId ORDER BY AccountId DESC") + " LIMIT 1;";
            string id = Convert.ToString(cmd.ExecuteScalar());
            cmd.Parameters.Clear();
            return id;
        }

        /// <summary>The account's other phone numbers (column AccountTels) and its two dates (dates1, dates2).</summary>
        public string AccountTels { get; set; } = "";
        public DateTime dates1 { get; set; } = DateTime.Now;
        public DateTime dates2 { get; set; } = DateTime.Now;

        private static DataTable Table(string sql, params (string name, object value)[] parameters)
        {
            MySQLClass.cmd1.Parameters.Clear();
            foreach (var p in parameters) MySQLClass.cmd1.Parameters.AddWithValue(p.name, p.value ?? "");
            MySQLClass.cmd1.CommandText = sql;
            var dt = new DataTable();
            new MySqlDataAdapter(MySQLClass.cmd1).Fill(dt);
            MySQLClass.cmd1.Parameters.Clear();
            return dt;
        }

        private static int Execute(string sql, params (string name, object value)[] parameters)
        {
            MySQLClass.cmd1.Parameters.Clear();
            foreach (var p in parameters) MySQLClass.cmd1.Parameters.AddWithValue(p.name, p.value ?? "");
            MySQLClass.cmd1.CommandText = sql;
            int n = MySQLClass.cmd1.ExecuteNonQuery();
            MySQLClass.cmd1.Parameters.Clear();
            return n;
        }

        /// <summary>
        /// The tree of the active accounts as lines "parent id name type": first the root's line
        /// ("name 2"), then each parent's accounts one after the other.
        /// </summary>
        public static List<string> allAccounts()
        {
            var lines = new List<string> { Global.Functions.getLangStr("Accounts") + " 2" };
            foreach (DataRow r in Table("SELECT ParentId, AccountId, AccountString, AccountType FROM accounts WHERE IFNULL(IsActive, 'Y') <> 'N' ORDER BY ParentId, AccountId;").Rows)
                lines.Add(r[0] + " " + r[1] + " " + r[2] + " " + r[3]);
            return lines;
        }

        /// <summary>The phone book: the active accounts with their phones (the first titled with the word "TelNum", as the accounts tree reads it) and address, whose name or phone holds search.</summary>
        public static DataTable AccountSearcherPhoneBook(string search)
        {
            return Table("SELECT AccountId AS 'رقم الحساب', AccountString AS 'اسم الحساب', Tel1 AS `" + Global.Functions.getLangStr("TelNum", "").Replace("`", "") + "`, Tel2 AS 'هاتف 2', AccountAddress AS 'العنوان' FROM accounts " +
                "WHERE IFNULL(IsActive, 'Y') <> 'N' AND CONCAT_WS(' ', AccountString, Tel1, Tel2, Tel3, Tel4, AccountTels) LIKE CONCAT('%', @search, '%') ORDER BY AccountString;", ("@search", search));
        }

        /// <summary>The accounts (id, name, phone) whose name holds name and whose phones hold tel.</summary>
        public static DataTable FindNames(string name, string tel, string parentId)
        {
            return Table("SELECT AccountId, AccountString, Tel1 FROM accounts WHERE IFNULL(IsActive, 'Y') <> 'N' AND AccountString LIKE CONCAT('%', @name, '%') " +
                "AND CONCAT_WS(' ', Tel1, Tel2, Tel3, Tel4, AccountTels) LIKE CONCAT('%', @tel, '%') AND ParentId LIKE CONCAT(@parent, '%') ORDER BY AccountString;",
                ("@name", name), ("@tel", tel), ("@parent", parentId));
        }

        public static bool HasChild(string accountId)
        {
            return Table("SELECT 1 FROM accounts WHERE ParentId = @id LIMIT 1;", ("@id", accountId)).Rows.Count > 0;
        }

        /// <summary>The ids of all the accounts under accountId, at any depth.</summary>
        public static List<string> allAccountsByParent(string accountId)
        {
            return Table("SELECT AccountId FROM accounts WHERE AccountId LIKE CONCAT(@id, '%') AND AccountId <> @id ORDER BY AccountId;", ("@id", accountId))
                .Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
        }

        /// <summary>The account after (next) or before accountId under parentId, "" when there is none.</summary>
        public static string getNextPrevAcc(string accountId, string parentId, bool next)
        {
            DataTable dt = Table("SELECT AccountId FROM accounts WHERE ParentId = @parent AND AccountId " +
                (next ? "> @id ORDER BY AccountId" : "< @id ORDER BY AccountId DESC") + " LIMIT 1;", ("@id", accountId), ("@parent", parentId));
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        /// <summary>Marks the account deleted (IsActive 'N'), for an account that other rows still name.</summary>
        public bool Temporarydelete()
        {
            return Execute("UPDATE accounts SET IsActive = 'N' WHERE AccountId = @id;", ("@id", AccountId)) > 0;
        }

        public static bool UpdateEmpId(string employeeId, string accountId)
        {
            return Execute("UPDATE accounts SET EmployeeId = @emp WHERE AccountId = @id;", ("@emp", employeeId), ("@id", accountId)) > 0;
        }

        /// <summary>The files attached to the account: id, description, date.</summary>
        public DataTable Files()
        {
            return Table("SELECT FileId, FileDesc AS 'الملف', FileDate AS 'التاريخ' FROM files WHERE AccountId = @id ORDER BY FileDate DESC;", ("@id", AccountId));
        }

        /// <summary>The account's reminders: id, title, date, type.</summary>
        public DataTable Notes()
        {
            return Table("SELECT NoteId, NoteTitle AS 'التذكير', NoteDate1 AS 'التاريخ', NoteType AS 'النوع' FROM notes WHERE NoteAccountId = @id ORDER BY NoteDate1 DESC;", ("@id", AccountId));
        }

        /// <summary>The account's appointments: id, title, date.</summary>
        public DataTable Appointments()
        {
            return Table("SELECT NoteId, NoteTitle AS 'الموعد', NoteDate1 AS 'التاريخ' FROM notes WHERE NoteAccountId = @id AND NoteType = 'Appointment' ORDER BY NoteDate1 DESC;", ("@id", AccountId));
        }

        /// <summary>The groups the account is in: id, name, description.</summary>
        public DataTable GetGroups()
        {
            return Table("SELECT g.GroupId, g.GroupString AS 'اسم المجموعة', g.GroupDescription AS 'وصف المجموعة' FROM groupjoins AS gj JOIN `groups` AS g ON g.GroupId = gj.GroupId WHERE gj.AccountId = @id;", ("@id", AccountId));
        }

        /// <summary>Writes tel as the account's phone number (Tel1, which RetreiveAccTelNum reads).</summary>
        public static void UpdateAccTelNum(string tel, string accountId)
        {
            Execute("UPDATE accounts SET Tel1 = @tel WHERE AccountId = @id;", ("@tel", tel ?? ""), ("@id", accountId ?? ""));
        }

        /// <summary>The account named accountString (the first by id), or null when none has that name.</summary>
        public static Accounts GetAccountByAccountString(string accountString)
        {
            DataTable dt = Table("SELECT AccountId FROM accounts WHERE AccountString = @name ORDER BY AccountId LIMIT 1;", ("@name", accountString ?? ""));
            if (dt.Rows.Count == 0) return null;
            Accounts account = new Accounts();
            return account.retreive(dt.Rows[0][0].ToString()) ? account : null;
        }
    }
}
