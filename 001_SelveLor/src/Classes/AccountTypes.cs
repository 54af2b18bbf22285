/*
 * Maps the accounttypes table to objects for a MySQL-backed program, covering lookups, inserts,
 * updates, soft and hard deletes, and exports. Every method shares the static MySQLClass.cmd1
 * unless a command is passed in. Each call overwrites its text and parameters, and the reader is
 * closed before the method returns so the next call can reuse the command. Retrieval methods copy
 * a row column by column into a fresh or existing instance, writing the four action columns into
 * the AccountActions array that the constructor allocates. AccActions turns those short action
 * codes into label keys for localisation.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class AccountTypes
    {
        public readonly static string TYPE_STRING_MAIN = "رئيسي";

        /// <summary>
        /// Database key. insert fills it from LAST_INSERT_ID, and update, delete and InsertWithId
        /// send it as the row selector or explicit id.
        /// </summary>
        public int AccountTypeId { get; set; }
        public string AccountTypeString { get; set; }
        /// <summary>
        /// Account id this type is attached to, stored as text. The constructor default is "0".
        /// UpdateAccountId uses the current value as the match key before replacing it.
        /// </summary>
        public string DefParent { get; set; }
        /// <summary>
        /// canEdit, isEmp, isCash, isLastPrice and isActive hold "Y" or "N" strings, as the
        /// constructor defaults and the isActive = 'Y' filters show.
        /// </summary>
        public string canEdit { get; set; }
        public string isEmp { get; set; }
        public string isCash { get; set; }
        public string isLastPrice { get; set; }
        public int OrderNum { get; set; }
        public string isActive { get; set; }
        /// <summary>
        /// Four action codes saved to action1..action4 in that order. Every reader writes indices 0
        /// to 3 into this array, so it must stay at length 4.
        /// </summary>
        public string[] AccountActions { get; set; }
        /// <summary>
        /// Maps each action code to the key passed to Functions.getLangStr by GetOptionLabel. For
        /// example, code "IRS" yields the key "ReturnSell".
        /// </summary>
        public static Dictionary<string, string> AccActions = new Dictionary<string, string>()  {{ "!", " "},{ "A", "Open" },{ "AM" , "AccountMoney" }
            , { "IS" , "InvoiceSell" } , { "IB" , "InvoiceBuy" } , { "IRS" , "ReturnSell" } , { "IRB" , "ReturnBuy" },
            { "MI","MoneyIn"},{ "MO","MoneyOut"},{"BH","ByHandNew" },{"BHS","MoneySalary" },};


        /// <summary>
        /// Defaults for a new type: not editable, not employee or cash, active, OrderNum 1. It also
        /// allocates the four-slot action array that every row-mapping method fills in place.
        /// </summary>
        public AccountTypes()
        {

            DefParent = "0";
            canEdit = "N";
            isEmp = "N";
            isCash = "N";
            isLastPrice = "Y";
            OrderNum = 1;
            isActive = "Y";
            AccountActions = new string[4] { "A", "IS", "IB", "AM" };

        }

        /// <summary>
        /// Empties the table and resets AUTO_INCREMENT to 1, so the next insert receives id 1. Both
        /// statements go in one command text, and any exception is swallowed and reported as false.
        /// </summary>
        public static bool DeleteAll()
        {

            try
            {
                MySQLClass.cmd1.CommandText = "Delete From accounttypes;ALTER TABLE accounttypes AUTO_INCREMENT = 1;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {


            }

            return false;
        }


        /// <summary>
        /// Looks up a type by id with no isActive filter, so soft-deleted types are still returned.
        /// Returns null when no row matches.
        /// </summary>
        public static AccountTypes retreive(int AccountTypeId)
        {

            AccountTypes o = null;
            MySQLClass.cmd1.CommandText = "SELECT * FROM accounttypes WHERE AccountTypeId = ?AccountTypeId LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountTypeId", AccountTypeId));

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            if (Reader.Read())
            {
                o = new AccountTypes();

                // Taken from the argument rather than the row, since the WHERE clause guarantees
                // they are equal.
                o.AccountTypeId = AccountTypeId;
                // The as cast yields null for a DBNull value, so empty columns become null strings
                // instead of throwing.
                o.AccountTypeString = Reader["AccountTypeString"] as string;
                o.DefParent = Reader["DefParent"] as string;
                o.canEdit = Reader["canEdit"] as string;
                o.isEmp = Reader["isEmp"] as string;
                o.isCash = Reader["isCash"] as string;
                o.isLastPrice = Reader["isLastPrice"] as string;
                o.AccountActions[0] = Reader["action1"] as string;
                o.AccountActions[1] = Reader["action2"] as string;
                o.AccountActions[2] = Reader["action3"] as string;
                o.AccountActions[3] = Reader["action4"] as string;
                // GetInt32 throws on a NULL OrderNum, unlike the string columns.
                o.OrderNum = (Reader as MySqlDataReader).GetInt32(Reader.GetOrdinal("OrderNum"));
                o.isActive = Reader["isActive"] as string;
            }

            Reader.Close();
            return o;
        }

        /// <summary>
        /// Fills this instance from the first active type with the given name. When nothing
        /// matches, the method returns without signalling it, and every field keeps its previous
        /// value.
        /// </summary>
        public void retreiveByName(string AccountTypeName)
        {


            MySQLClass.cmd1.CommandText = "SELECT * FROM accounttypes WHERE AccountTypeString = ?AccountTypeName AND isActive = 'Y' LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountTypeName", AccountTypeName));


            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            if (Reader.Read())
            {


                // Column 0 of SELECT * is read as the id, which relies on AccountTypeId being the
                // table's first column.
                this.AccountTypeId = (Reader as MySqlDataReader).GetInt32(0);
                this.AccountTypeString = Reader["AccountTypeString"] as string;
                this.DefParent = Reader["DefParent"] as string;
                this.canEdit = Reader["canEdit"] as string;
                this.isEmp = Reader["isEmp"] as string;
                this.isCash = Reader["isCash"] as string;
                this.isLastPrice = Reader["isLastPrice"] as string;
                this.AccountActions[0] = Reader["action1"] as string;
                this.AccountActions[1] = Reader["action2"] as string;
                this.AccountActions[2] = Reader["action3"] as string;
                this.AccountActions[3] = Reader["action4"] as string;
                this.OrderNum = (Reader as MySqlDataReader).GetInt32(Reader.GetOrdinal("OrderNum"));
                this.isActive = Reader["isActive"] as string;
            }

            Reader.Close();


        }

        /// <summary>
        /// Finds the first type whose DefParent equals the given text, with no isActive filter, or
        /// returns null.
        /// </summary>
        public static AccountTypes retreiveByDefParent(string DefParent)
        {

            AccountTypes o = null;
            MySQLClass.cmd1.CommandText = "SELECT * FROM accounttypes WHERE DefParent = ?DefParent LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?DefParent", DefParent));

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            if (Reader.Read())
            {
                o = new AccountTypes();

                // An unboxing cast, so it only succeeds when the driver boxes column 0 as an int.
                o.AccountTypeId = (int)Reader.GetValue(0);
                o.AccountTypeString = Reader["AccountTypeString"] as string;
                o.DefParent = DefParent;
                o.canEdit = Reader["canEdit"] as string;
                o.isEmp = Reader["isEmp"] as string;
                o.isCash = Reader["isCash"] as string;
                o.isLastPrice = Reader["isLastPrice"] as string;
                o.AccountActions[0] = Reader["action1"] as string;
                o.AccountActions[1] = Reader["action2"] as string;
                o.AccountActions[2] = Reader["action3"] as string;
                o.AccountActions[3] = Reader["action4"] as string;
                o.OrderNum = (Reader as MySqlDataReader).GetInt32(Reader.GetOrdinal("OrderNum"));
                o.isActive = Reader["isActive"] as string;
            }

            Reader.Close();
            return o;
        }


        /// <summary>
        /// Resolves an account's type through the accounts.accounttype join. Any exception while
        /// reading is swallowed, so the result may be null or an object holding only the fields
        /// assigned before the failure.
        /// </summary>
        public static AccountTypes RetreiveAccountType(string AccountID)
        {
            AccountTypes o = null;
            MySQLClass.cmd1.CommandText = "Select accounttypes.* FROM  " +
                "accounttypes JOIN accounts ON accounts.accounttype = accounttypes.accounttypeId " +
                "WHERE accountid = ?AccountID LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountID", AccountID));


            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    o = new AccountTypes();

                    o.AccountTypeId = (int)Reader.GetValue(0);
                    o.AccountTypeString = Reader["AccountTypeString"] as string;
                    o.DefParent = Reader["DefParent"] as string;
                    o.canEdit = Reader["canEdit"] as string;
                    o.isEmp = Reader["isEmp"] as string;
                    o.isCash = Reader["isCash"] as string;
                    o.isLastPrice = Reader["isLastPrice"] as string;
                    o.AccountActions[0] = Reader["action1"] as string;
                    o.AccountActions[1] = Reader["action2"] as string;
                    o.AccountActions[2] = Reader["action3"] as string;
                    o.AccountActions[3] = Reader["action4"] as string;
                    o.OrderNum = (Reader as MySqlDataReader).GetInt32(Reader.GetOrdinal("OrderNum"));
                    o.isActive = Reader["isActive"] as string;
                }
            }
            catch (Exception)
            {
            }
            finally { Reader.Close(); }
            return o;
        }

        /// <summary>
        /// Name lookup that, unlike retreiveByName, ignores isActive and returns a new object or
        /// null. Read errors are swallowed the same way as in RetreiveAccountType.
        /// </summary>
        public static AccountTypes RetreiveAccountTypeByName(string name)
        {
            AccountTypes o = null;
            MySQLClass.cmd1.CommandText = "Select * FROM  accounttypes WHERE accounttypestring = ?name LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?name", name));


            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    o = new AccountTypes();

                    o.AccountTypeId = (int)Reader.GetValue(0);
                    o.AccountTypeString = Reader["AccountTypeString"] as string;
                    o.DefParent = Reader["DefParent"] as string;
                    o.canEdit = Reader["canEdit"] as string;
                    o.isEmp = Reader["isEmp"] as string;
                    o.isCash = Reader["isCash"] as string;
                    o.isLastPrice = Reader["isLastPrice"] as string;
                    o.AccountActions[0] = Reader["action1"] as string;
                    o.AccountActions[1] = Reader["action2"] as string;
                    o.AccountActions[2] = Reader["action3"] as string;
                    o.AccountActions[3] = Reader["action4"] as string;
                    o.OrderNum = (Reader as MySqlDataReader).GetInt32(Reader.GetOrdinal("OrderNum"));
                    o.isActive = Reader["isActive"] as string;
                }
            }
            catch (Exception)
            {
            }
            finally { Reader.Close(); }
            return o;
        }

        /// <summary>
        /// Returns one column of an account's type, with ReqField spliced in as
        /// accounttypes.&lt;ReqField&gt;, so it must be a column name. The result is "" when no row
        /// is found or reading fails. An optional command lets callers avoid the shared one.
        /// </summary>
        public static string RetreiveAccountTypeField(string AccountID, string ReqField, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            cmd1.CommandText = "Select accounttypes." + ReqField + " FROM  " +
                "accounttypes JOIN accounts ON accounts.accounttype = accounttypes.accounttypeId " +
                "WHERE accountid = ?AccountID LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?AccountID", AccountID));


            MySqlDataReader Reader = cmd1.ExecuteReader();
            string res = "";
            try
            {
                if (Reader.Read())
                {
                    res = DataReaderExtensions.GetValue<string>(Reader, 0);
                }
            }
            catch (Exception)
            {
            }
            finally { Reader.Close(); }
            return res;
        }

        /// <summary>
        /// Returns the four action codes of the account's type via a subquery on accounts. If no
        /// row matches, all four entries stay null. Exceptions are not caught, but the finally
        /// block still closes the reader.
        /// </summary>
        public static string[] GetBtnsOptionsbyAccountID(string Accid)
        {
            MySQLClass.cmd1.CommandText = "select action1,action2,action3,action4 from accounttypes " +
                                          "where accounttypeid = (select accounttype from accounts where accountid = ?Accid)";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Accid", Accid));

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();

            string[] res = new string[4];
            try
            {
                if (Reader.Read())
                {
                    for (int i = 0; i < res.Length; i++)
                        res[i] = DataReaderExtensions.GetValue<string>(Reader, i);
                }
            }
            finally { if (Reader != null) Reader.Close(); }
            return res;
        }

        /// <summary>
        /// Same as GetBtnsOptionsbyAccountID but keyed by type id, which is written into the SQL as
        /// a quoted literal instead of a parameter.
        /// </summary>
        public static string[] GetBtnsOptionsbyTypeID(int TypeID)
        {
            MySQLClass.cmd1.CommandText = "select action1,action2,action3,action4 from accounttypes " +
                                          "where accounttypeid = '" + TypeID.ToString() + "' ";

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();

            string[] res = new string[4];
            try
            {
                if (Reader.Read())
                {
                    for (int i = 0; i < res.Length; i++)
                        res[i] = DataReaderExtensions.GetValue<string>(Reader, i);
                }
            }
            finally { if (Reader != null) Reader.Close(); }
            return res;
        }

        /// <summary>
        /// Localised label for an action code. For "IS" it returns
        /// Functions.getLangStr("InvoiceSell", ""). A null or unknown code gives "" without calling
        /// getLangStr.
        /// </summary>
        public static string GetOptionLabel(string opt)
        {

            if (opt != null && AccActions.ContainsKey(opt))
            {
                return Functions.getLangStr(AccActions[opt], "");
            }
            return "";
        }

        /// <summary>
        /// Fills a DataTable with defparent and accounttypestring for every type, including
        /// inactive ones, ordered by ordernum. The adapter runs the shared command, and the table
        /// is the first one in the filled DataSet.
        /// </summary>
        public static DataTable GetAccountsTypes()
        {
            MySQLClass.cmd1.CommandText = "select  defparent,accounttypestring from accounttypes order by ordernum ";

            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);



            DataSet set = new DataSet();
            adapter.Fill(set);

            return set.Tables[0];
        }

        /// <summary>
        /// Despite the parameter name, it checks whether any type has DefParent equal to the given
        /// value. SELECT EXISTS always yields one row of 1 or 0, so the HasRows branch is the
        /// normal path. It returns false on a MySqlException.
        /// </summary>
        public bool CheckExist(string AccountID)
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                     @"SELECT EXISTS(SELECT 1 FROM accounttypes WHERE DefParent = ?AccountID)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountID", AccountID));

                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();

                if (Reader.HasRows)
                {
                    Reader.Read();
                    int checkifuserExits = Reader.GetInt32(0);
                    Reader.Close();

                    if (checkifuserExits == 1)
                        return true;
                    else
                        return false;
                }
            }
            catch (MySqlException)
            {

            }

            return false;
        }

        /// <summary>
        /// Inserts using this object's own AccountTypeId. ExecuteNonQuery discards the trailing
        /// SELECT result, so the id keeps the value the caller set. Every exception type gives
        /// false.
        /// </summary>
        public bool InsertWithId()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " INSERT INTO accounttypes (AccountTypeId,AccountTypeString, DefParent, canEdit, isEmp,isCash,isLastPrice,action1,action2,action3,action4,OrderNum, isActive) VALUES ( ?AccountTypeId,?AccountTypeString, ?DefParent, ?canEdit, ?isEmp, ?isCash,?isLastPrice,?act1,?act2,?act3,?act4,?OrderNum, ?isActive); SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountTypeId", AccountTypeId));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountTypeString", AccountTypeString));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?DefParent", DefParent));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?canEdit", canEdit));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isEmp", isEmp));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isCash", isCash));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isLastPrice", isLastPrice));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?act1", AccountActions[0]));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?act2", AccountActions[1]));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?act3", AccountActions[2]));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?act4", AccountActions[3]));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?OrderNum", OrderNum));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isActive", isActive));
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {


            }

            return false;
        }

        /// <summary>
        /// Inserts without an id and lets AUTO_INCREMENT choose one. ExecuteScalar reads the first
        /// value of the first result set, which is the SELECT LAST_INSERT_ID() row because INSERT
        /// produces none. For example, if the next auto-increment value is 7, AccountTypeId becomes
        /// 7.
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " INSERT INTO accounttypes (AccountTypeString, DefParent, canEdit, isEmp,isCash,isLastPrice,action1,action2,action3,action4,OrderNum, isActive) VALUES ( ?AccountTypeString, ?DefParent, ?canEdit, ?isEmp, ?isCash,?isLastPrice,?act1,?act2,?act3,?act4,?OrderNum, ?isActive); SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.Clear();

                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountTypeString", AccountTypeString));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?DefParent", DefParent));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?canEdit", canEdit));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isEmp", isEmp));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isCash", isCash));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isLastPrice", isLastPrice));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?act1", AccountActions[0]));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?act2", AccountActions[1]));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?act3", AccountActions[2]));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?act4", AccountActions[3]));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?OrderNum", OrderNum));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isActive", isActive));

                // Only MySqlException is caught, so a failure in Convert.ToInt32 propagates to the
                // caller.
                AccountTypeId = Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {


            }

            return false;
        }

        /// <summary>
        /// Overwrites every column of the row matching AccountTypeId. It returns true even when no
        /// row matched, since the affected count is not checked.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                     " UPDATE accounttypes SET AccountTypeString = ?AccountTypeString, DefParent = ?DefParent, canEdit = ?canEdit , isEmp = ?isEmp,isCash = ?isCash,isLastPrice = ?isLastPrice,action1 = ?act1,action2 = ?act2 , action3 = ?act3 , action4 = ?act4, OrderNum = ?OrderNum, isActive = ?isActive " +
                     " WHERE AccountTypeId = ?AccountTypeId;";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountTypeId", AccountTypeId));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountTypeString", AccountTypeString));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?DefParent", DefParent));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?canEdit", canEdit));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isEmp", isEmp));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isCash", isCash));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isLastPrice", isLastPrice));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?act1", AccountActions[0]));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?act2", AccountActions[1]));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?act3", AccountActions[2]));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?act4", AccountActions[3]));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?OrderNum", OrderNum));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isActive", isActive));
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {


            }

            return false;
        }

        /// <summary>
        /// Moves every type whose DefParent equals this object's current DefParent onto AccountID,
        /// then updates the local field. For example, with DefParent "12" and AccountID "40", all
        /// rows with "12" become "40" and this.DefParent becomes "40".
        /// </summary>
        public bool UpdateAccountId(string AccountID)
        {

            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE accounttypes SET DefParent = ?AccountID WHERE DefParent = ?OldDefParent;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountID", AccountID));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?OldDefParent", DefParent));

                MySQLClass.cmd1.ExecuteNonQuery();
                // Runs only after the UPDATE succeeds, because the old value had to be bound as
                // ?OldDefParent first.
                DefParent = AccountID;
                return true;
            }
            catch (MySqlException)
            {


            }



            return false;
        }

        /// <summary>
        /// Soft delete: it sets isActive to 'N' and keeps the row. retreive still finds it, while
        /// retreiveByName, AllAccountType and AllAccountTypeKeyValue skip it.
        /// </summary>
        public bool delete()
        {

            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE accounttypes SET isActive = 'N'  WHERE AccountTypeId = ?AccountTypeId;";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountTypeId", AccountTypeId));

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {


            }



            return false;
        }

        /// <summary>
        /// Removes the row outright, taking the id as text. It returns true even when no row had
        /// that id.
        /// </summary>
        public static bool Permenantdelete(string AccountTypeId)
        {

            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM accounttypes WHERE AccountTypeId = ?AccountTypeId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountTypeId", AccountTypeId));

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {


            }



            return false;
        }

        /// <summary>
        /// Loads all active types ordered by OrderNum. A non-blank accTypes is appended after
        /// "AccountTypeId" as raw SQL, so "IN (1,2)" produces AND (AccountTypeId IN (1,2) ).
        /// </summary>
        public async static Task<List<AccountTypes>> AllAccountTypeAsync(string accTypes = "", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            List<AccountTypes> accounts = new List<AccountTypes>();
            cmd1.CommandText = "SELECT * FROM accounttypes WHERE isActive = 'Y' " +
                               (!string.IsNullOrWhiteSpace(accTypes) ? " AND (AccountTypeId " + accTypes + " ) " : "") + " ORDER BY OrderNum;";

            // Only the execute call is awaited; the rows are then read synchronously.
            DbDataReader Reader = await cmd1.ExecuteReaderAsync();
            while (Reader.Read())
            {



                AccountTypes res = new AccountTypes();

                res.AccountTypeId = Reader.GetInt32(Reader.GetOrdinal("AccountTypeId"));
                res.AccountTypeString = Reader["AccountTypeString"] as string;
                res.DefParent = Reader["DefParent"] as string;
                res.canEdit = Reader["canEdit"] as string;
                res.isEmp = Reader["isEmp"] as string;
                res.isCash = Reader["isCash"] as string;
                res.isLastPrice = Reader["isLastPrice"] as string;
                res.AccountActions[0] = Reader["action1"] as string;
                res.AccountActions[1] = Reader["action2"] as string;
                res.AccountActions[2] = Reader["action3"] as string;
                res.AccountActions[3] = Reader["action4"] as string;
                res.OrderNum = Reader.GetInt32(Reader.GetOrdinal("OrderNum"));
                res.isActive = Reader["isActive"] as string;
                accounts.Add(res);
            }

            Reader.Close();
            return accounts;
        }

        /// <summary>
        /// Synchronous twin of AllAccountTypeAsync with the same filter rules and row mapping.
        /// </summary>
        public static List<AccountTypes> AllAccountType(string accTypes = "", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            List<AccountTypes> accounts = new List<AccountTypes>();
            cmd1.CommandText = "SELECT * FROM accounttypes WHERE isActive = 'Y' " +
                               (!string.IsNullOrWhiteSpace(accTypes) ? " AND (AccountTypeId " + accTypes + " ) " : "") + " ORDER BY OrderNum;";


            MySqlDataReader Reader = cmd1.ExecuteReader();
            while (Reader.Read())
            {



                AccountTypes res = new AccountTypes();

                res.AccountTypeId = (Reader as MySqlDataReader).GetInt32(Reader.GetOrdinal("AccountTypeId"));
                res.AccountTypeString = Reader["AccountTypeString"] as string;
                res.DefParent = Reader["DefParent"] as string;
                res.canEdit = Reader["canEdit"] as string;
                res.isEmp = Reader["isEmp"] as string;
                res.isCash = Reader["isCash"] as string;
                res.isLastPrice = Reader["isLastPrice"] as string;
                res.AccountActions[0] = Reader["action1"] as string;
                res.AccountActions[1] = Reader["action2"] as string;
                res.AccountActions[2] = Reader["action3"] as string;
                res.AccountActions[3] = Reader["action4"] as string;
                res.OrderNum = (Reader as MySqlDataReader).GetInt32(Reader.GetOrdinal("OrderNum"));
                res.isActive = Reader["isActive"] as string;
                accounts.Add(res);
            }

            Reader.Close();
            return accounts;
        }

        /// <summary>
        /// Builds a name-to-id map of active types. Dictionary.Add throws if two active rows share
        /// an AccountTypeString or a name is null.
        /// </summary>
        public static Dictionary<string, int> AllAccountTypeKeyValue()
        {
            Dictionary<string, int> accounts = new Dictionary<string, int>();

            MySQLClass.cmd1.CommandText = "SELECT AccountTypeString,AccountTypeId FROM accounttypes WHERE isActive = 'Y';";


            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {

                int IAccountTypeId = (Reader as MySqlDataReader).GetInt32(Reader.GetOrdinal("AccountTypeId"));

                string AccountTypeString = Reader["AccountTypeString"] as string;

                accounts.Add(AccountTypeString, IAccountTypeId);
            }

            Reader.Close();
            return accounts;
        }


        /// <summary>
        /// Serialises all types, including inactive ones, ordered by id, into one string for the
        /// Android client. Each row's nine fields are joined by GlobalVars.SEPD2, and every row
        /// ends with GlobalVars.SEPR2. It uses cmd1 when given and the shared command otherwise.
        /// </summary>
        public static string AndroidAccountTypesData(MySqlCommand cmd1)
        {



            MySqlDataReader Reader = null;
            string returnString = "";
            try
            {

                string Query = " SELECT AccountTypeId,AccountTypeString,DefParent,canEdit,isEmp,isCash,isLastPrice,OrderNum,isActive "
                                + " FROM accounttypes AS acctype "

                                + " ORDER BY accounttypeid;";
                if (cmd1 == null)
                {
                    MySQLClass.cmd1.CommandText = Query;
                    Reader = MySQLClass.cmd1.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = Query;
                    Reader = cmd1.ExecuteReader();
                }

                while (Reader.Read())
                {




                    returnString += DataReaderExtensions.GetValue<string>(Reader, 0) + GlobalVars.SEPD2
                        + DataReaderExtensions.GetValue<string>(Reader, 1) + GlobalVars.SEPD2

                        + DataReaderExtensions.GetValue<string>(Reader, 2) + GlobalVars.SEPD2

                        + DataReaderExtensions.GetValue<string>(Reader, 3) + GlobalVars.SEPD2

                        + DataReaderExtensions.GetValue<string>(Reader, 4) + GlobalVars.SEPD2

                        + DataReaderExtensions.GetValue<string>(Reader, 5) + GlobalVars.SEPD2

                        + DataReaderExtensions.GetValue<string>(Reader, 6) + GlobalVars.SEPD2

                        + DataReaderExtensions.GetValue<string>(Reader, 7) + GlobalVars.SEPD2

                        + DataReaderExtensions.GetValue<string>(Reader, 8) + GlobalVars.SEPR2;
                }

                // Dropping one character removes the final row terminator only while SEPR2 is a
                // single character. An empty result becomes a single space. If an exception
                // occurs, the catch skips this step and the untrimmed text built so far is
                // returned.
                if (!returnString.Equals(""))
                    returnString = returnString.Substring(0, returnString.Length - 1);
                else
                    returnString = " ";

            }
            catch
            {


            }
            finally { if (Reader != null) Reader.Close(); }

            return returnString;
        }


    }
}
