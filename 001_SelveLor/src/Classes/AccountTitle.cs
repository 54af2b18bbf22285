/*
 * Maps rows of the accounttitles table to AccountTitle objects and back. Every query runs through
 * the shared command Database.MySQLClass.cmd1, except that getAccountTitle can be handed another
 * command. Each method overwrites that command's text, and most clear its parameters before
 * binding new ones, so calls must not run concurrently on the shared command. Rows are never
 * physically removed: delete sets isActive to 'N', and retreiveAccountTitle and both list methods
 * see only rows flagged 'Y'. insert, update, delete and CheckExist turn a MySqlException into
 * false, while the other read methods let exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace SelveLor.Classes
{
    public class AccountTitle
    {
        public long AccountTitleId { get; set; }
        private string accountTitleString;
        public string AccountTitleString
        {
            get { return accountTitleString; }
            set { accountTitleString = value; }
        }

        private char accountGender;
        public char AccountGender
        {
            get { return accountGender; }
            set { accountGender = value; }
        }


        private char isactive;
        public char isActive
        {
            get { return isactive; }
            set { isactive = value; }
        }

        /// <summary>
        /// A new title starts with an empty string, gender 'M' and active 'Y', and insert writes
        /// these values as-is unless the caller changes them.
        /// </summary>
        public AccountTitle()
        {
            AccountTitleString = "";
            accountGender = 'M';
            isActive = 'Y';
        }
        /// <summary>
        /// Sends the INSERT and SELECT LAST_INSERT_ID() as one batch so ExecuteScalar returns the
        /// generated key, which replaces whatever AccountTitleId held before. AccountTitleId itself
        /// is never sent.
        /// </summary>
        public Boolean insert()
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = @" INSERT INTO accounttitles (AccountTitleString,AccountGender,isActive) VALUES (@AccountTitleString, @AccountGender, @isActive);";
                Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@AccountTitleString", AccountTitleString);
                // Char properties are bound as one-character strings, so 'M' is sent as "M".
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@AccountGender", AccountGender.ToString());
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());
                AccountTitleId = Convert.ToInt64(Database.MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes all three columns of the row whose id equals AccountTitleId. It returns true even
        /// when no row matches, because the affected-row count from ExecuteNonQuery is ignored.
        /// </summary>
        public Boolean update()
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = @" UPDATE accounttitles SET " +
                " AccountTitleString = @AccountTitleString, " +
                " AccountGender = @AccountGender, " +
                " isActive = @isActive " +
                " WHERE AccountTitleId = @AccountTitleId;";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@AccountTitleString", AccountTitleString);
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@AccountGender", AccountGender.ToString());
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@AccountTitleId", AccountTitleId.ToString());
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Soft delete: the row stays in the table with isActive 'N'. The object is set to 'N' only
        /// after the statement succeeds, so a failure leaves it unchanged.
        /// </summary>
        public Boolean delete()
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = @" UPDATE accounttitles SET " +
                " isActive = 'N' " +
                " WHERE AccountTitleId = @AccountTitleId;";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@AccountTitleId", AccountTitleId.ToString());
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                isActive = 'N';
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }


        /// <summary>
        /// Copies the active row with the given id into this object. If no active row matches,
        /// every field keeps its previous value. If several rows matched, the last one read would
        /// win.
        /// </summary>
        public void retreiveAccountTitle(String accountTitId)
        {
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM  accounttitles "
                + "WHERE AccountTitleId = @AccountTitleId" +
                " AND isActive = 'Y';";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@AccountTitleId", accountTitId);

            MySql.Data.MySqlClient.MySqlDataReader myReader = Database.MySQLClass.cmd1.ExecuteReader();

            while (myReader.Read())
            {
                // Sets the backing field directly; the WHERE clause already guarantees that the
                // row read is active.
                isactive = 'Y';
                AccountTitleId = myReader.GetInt64(myReader.GetOrdinal("AccountTitleId"));
                AccountTitleString = myReader["AccountTitleString"] as string;
                AccountGender = myReader.GetChar(myReader.GetOrdinal("AccountGender"));
            }
            myReader.Close();
        }

        /// <summary>
        /// Returns the title text linked to an account by joining accounts.AccountTitle to
        /// accounttitles.AccountTitleId. The title's isActive flag is not checked, so inactive
        /// titles are still returned. The result is "" when the account has no matching row.
        /// </summary>
        public static String getAccountTitle(String AccId, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            // When no command is passed, the shared command is used, and its text and parameters
            // are overwritten.
            if (cmd1 == null) cmd1 = Database.MySQLClass.cmd1;
            cmd1.CommandText = "SELECT AccountTitleString FROM  accounttitles as acct join accounts as acc on "
              + " acc.AccountTitle=acct.AccountTitleId WHERE acc.accountid = @AccId;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@AccId", AccId);

            MySql.Data.MySqlClient.MySqlDataReader myReader = cmd1.ExecuteReader();
            String accountTitleString = "";
            while (myReader.Read())
            {
                // The "as string" cast yields null for a NULL column, so callers can receive null
                // as well as "".
                accountTitleString = myReader["AccountTitleString"] as string;                
            }
            myReader.Close();

            return accountTitleString;
        }

        public static List<String> AllAccountTitleString()
        {
            List<String> data= new List<String>();
            // Ordering by AccountTitleId keeps the list in the same order between calls. No
            // parameters are cleared, but the query has no placeholders.
            Database.MySQLClass.cmd1.CommandText = "Select AccountTitleString from accounttitles where isActive='Y' ORDER BY AccountTitleId";
            MySql.Data.MySqlClient.MySqlDataReader myReader = Database.MySQLClass.cmd1.ExecuteReader();
            while (myReader.Read())
            {
                data.Add(myReader["AccountTitleString"] as string);
            }            
            myReader.Close();
            return data;
        }
        /// <summary>
        /// Builds a full object for each active row. Unlike AllAccountTitleString, it imposes no
        /// ORDER BY, so the order is whatever the server returns.
        /// </summary>
        public static List<AccountTitle> AllAccountTitles()
        {
            var data = new List<AccountTitle>();
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM  accounttitles WHERE isActive = 'Y';";

            MySql.Data.MySqlClient.MySqlDataReader myReader = Database.MySQLClass.cmd1.ExecuteReader();

            while (myReader.Read())
            {
                var c = new AccountTitle();
                // The WHERE clause only returns active rows, so the flag is set without reading
                // it.
                c.isActive = 'Y';
                c.AccountTitleId = myReader.GetInt64(myReader.GetOrdinal("AccountTitleId"));
                c.AccountTitleString = myReader["AccountTitleString"] as string;
                
                c.AccountGender = myReader.GetChar(myReader.GetOrdinal("AccountGender"));
                data.Add(c);
            }
            myReader.Close();
            return data;
        }


        /// <summary>
        /// Issues a MySQL REPAIR TABLE on accounttitles. Every exception is swallowed, so the
        /// caller cannot tell whether it worked.
        /// </summary>
        public static void Repair()
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = "REPAIR TABLE accounttitles;";
                Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

        }

        /// <summary>
        /// Returns true when a row with this id exists, whether active or not. SELECT EXISTS always
        /// yields one row holding 1 or 0, which is read as an integer.
        /// </summary>
        public static bool CheckExist(String AccountTitleId)
        {
            try
            {
                SelveLor.Classes.Database.MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM accounttitles WHERE AccountTitleId = @AccountTitleId)";
                SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@AccountTitleId", AccountTitleId);

                MySql.Data.MySqlClient.MySqlDataReader myReader = SelveLor.Classes.Database.MySQLClass.cmd1.ExecuteReader();
                if (myReader.HasRows)
                {
                    myReader.Read();
                    int i = myReader.GetInt32(0);     //Read the Scalar value

                    myReader.Close();
                    if (i == 1) return true;
                    else return false;


                }
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
                
            }
            // Reached only when the reader reports no rows.
            return false;

        }

    }
}
