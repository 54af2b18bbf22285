/*
 * Reads and writes rows of the MySQL stores table as Stores objects. Unless a caller passes its
 * own command, every method uses the shared command Database.MySQLClass.cmd1. Static methods find
 * a store by id, name or account column, list stores with optional per-item stock counts, return
 * one account column, build a delimited text export, and set account columns on every row.
 * Instance methods insert, update, soft-delete or re-point the accounts of the store held in the
 * object. Because CommandText and Parameters live on a shared command, each method clears
 * parameters around its own use, and each reader must be closed before the next command runs on
 * that connection.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// One row of the stores table, plus two JSON-ignored fields that AllStores fills when it is
    /// asked for stock of one item.
    /// </summary>
    public class Stores
    {
        #region Variables | Properties                                                                                    

        /// <summary>
        /// Key of the row; 0 on a new object until Insert sets it from LAST_INSERT_ID, and -1 on
        /// the synthetic entry that AllStores adds when def is true.
        /// </summary>
        public long StoreId { set; get; }
        /// <summary>
        /// Store name; retreiveStore1 and retreiveStoreId match against it, and AllStores with
        /// ChangeName appends a stock count to it in memory only.
        /// </summary>
        public string StoreString { set; get; }
        /// <summary>
        /// Read by StoresAccount and GetStoreFromAccountId; UpdateBuyAcc and UpdateDefAccount both
        /// write this column, because MySQL column names are case-insensitive.
        /// </summary>
        public string DefAccount { set; get; }
        /// <summary>
        /// Written for every row by UpdateSellAcc and used as the lookup key in
        /// retreiveStoreBySDefAccid.
        /// </summary>
        public string SDefAccount { set; get; }
        /// <summary>
        /// Written for every row by UpdateRBuyAcc.
        /// </summary>
        public string RBDefAccount { set; get; }
        /// <summary>
        /// Written for every row by UpdateRSellAcc.
        /// </summary>
        public string RSDefAccount { set; get; }
        /// <summary>
        /// Written for every row by UpdateFDefAccount and returned by FStoresAccount.
        /// </summary>
        public string FDefAccount { set; get; }
        /// <summary>
        /// 'Y' or 'N'; delete sets 'N', and the active-only queries filter on 'Y', so a deleted
        /// store stays in the table but drops out of those lists.
        /// </summary>
        public Char isActive { set; get; }

        /// <summary>
        /// Stock of the item passed to AllStores; it is excluded from JSON and stays 0 unless
        /// AllStores computes it.
        /// </summary>
        [JsonIgnore]
        public double Quant { set; get; }

        /// <summary>
        /// Filled only on the listStoreInv path of AllStores, from the second value that
        /// Items.getFirstItemCount returns.
        /// </summary>
        [JsonIgnore]
        public double Price { set; get; }

        #endregion

        #region Constructors                                                                                              

        /// <summary>
        /// A new object starts active with empty account strings and zero quantities; StoreId stays
        /// 0 and StoreString stays null until it is set or loaded.
        /// </summary>
        public Stores()
        {
            // Insert ignores this value and always writes 'Y'; InsertWithId and Update send the
            // property as it stands.
            isActive = 'Y';
            DefAccount = "";
            SDefAccount = "";
            RBDefAccount = "";
            RSDefAccount = "";
            FDefAccount = "";
            Quant = 0;
            Price = 0;
        }

        #endregion

        #region Static Methodes                                                                                           

        /// <summary>
        /// Empties the whole table with TRUNCATE rather than DELETE, which in MySQL also resets the
        /// auto-increment counter. Any exception, not only a MySqlException, turns into false.
        /// </summary>
        public static bool DeleteAll()
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = "TRUNCATE TABLE stores;";
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            { return false; }
        }

        /// <summary>
        /// Has no WHERE clause, so every store gets the same account; a null argument is stored as
        /// an empty string. Only MySqlException is caught, so other exceptions reach the caller.
        /// </summary>
        public static bool UpdateDefAccount(string AccountId)
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = " UPDATE stores SET defaccount = @accountId;";
                // Removes parameters left on the shared command by an earlier caller, so that only
                // @accountId is sent.
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@accountId", AccountId ?? "");
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                // Clears the parameter again so that the next user of cmd1 does not inherit
                // @accountId.
                Database.MySQLClass.cmd1.Parameters.Clear();
                return true;
            }
            catch (MySqlException)
            { return false; }
        }

        /// <summary>
        /// Sets FDefAccount on every row, following the same pattern and null handling as
        /// UpdateDefAccount.
        /// </summary>
        public static bool UpdateFDefAccount(string AccountId)
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = " UPDATE stores SET FDefAccount = @accountId;";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@accountId", AccountId ?? "");
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                Database.MySQLClass.cmd1.Parameters.Clear();
                return true;
            }
            catch (MySqlException)
            { return false; }
        }

        /// <summary>
        /// Sets SDefAccount on every row.
        /// </summary>
        public static bool UpdateSellAcc(string AccountId)
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = " UPDATE stores SET SDefAccount = @accountId;";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@accountId", AccountId ?? "");
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                Database.MySQLClass.cmd1.Parameters.Clear();
                return true;
            }
            catch (MySqlException)
            { return false; }
        }

        /// <summary>
        /// Sets DefAccount on every row; this matches UpdateDefAccount, because the column name in
        /// that query differs only in case.
        /// </summary>
        public static bool UpdateBuyAcc(string AccountId)
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = " UPDATE stores SET DefAccount = @accountId;";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@accountId", AccountId ?? "");
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                Database.MySQLClass.cmd1.Parameters.Clear();
                return true;
            }
            catch (MySqlException)
            { return false; }
        }

        /// <summary>
        /// Sets RSDefAccount on every row.
        /// </summary>
        public static bool UpdateRSellAcc(string AccountId)
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = " UPDATE stores SET RSDefAccount = @accountId;";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@accountId", AccountId ?? "");
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                Database.MySQLClass.cmd1.Parameters.Clear();
                return true;
            }
            catch (MySqlException)
            { return false; }
        }

        /// <summary>
        /// Sets RBDefAccount on every row.
        /// </summary>
        public static bool UpdateRBuyAcc(string AccountId)
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = " UPDATE stores SET RBDefAccount = @accountId;";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@accountId", AccountId ?? "");
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                Database.MySQLClass.cmd1.Parameters.Clear();
                return true;
            }
            catch (MySqlException)
            { return false; }
        }

        /// <summary>
        /// Returns the store with this key, or null when no row matches or any exception is thrown.
        /// The numeric ID is concatenated into the SQL, so only digits and a minus sign can reach
        /// the query text.
        /// </summary>
        public static Stores retreiveStore(long ID, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            // Handle Global MySQL Commands
            if (cmd1 == null) cmd1 = Database.MySQLClass.cmd1;

            // Stays null unless a row is read completely; an exception partway through the column
            // reads still returns null, because res is only returned after the catch.
            Stores res = null;
            MySqlDataReader Reader = null;

            try
            {
                /* Create SQL Command SELECT */
                cmd1.CommandText = "SELECT * FROM stores WHERE StoreId = " + ID + " LIMIT 1;";

                // Execute command
                Reader = cmd1.ExecuteReader();
                // Columns are read by position, so this depends on the table order StoreId,
                // StoreString, DefAccount, SDefAccount, RBDefAccount, RSDefAccount, FDefAccount,
                // isActive.
                if (Reader.Read())
                {
                    res = new Stores();
                    int i = 0;
                    res.StoreId = Reader.GetInt64(i++);
                    res.StoreString = Reader.GetValue<string>(i++);
                    res.DefAccount = Reader.GetValue<string>(i++);
                    res.SDefAccount = Reader.GetValue<string>(i++);
                    res.RBDefAccount = Reader.GetValue<string>(i++);
                    res.RSDefAccount = Reader.GetValue<string>(i++);
                    res.FDefAccount = Reader.GetValue<string>(i++);
                    // isActive is the eighth column (ordinal 7) and is read as a single character.
                    res.isActive = Reader.GetChar(i++);

                    // The reader is closed on both branches, so cmd1's connection is free for the
                    // next query.
                    Reader.Close();
                }
                else
                    Reader.Close();
            }
            catch (Exception)
            {
                // Reader is still null when ExecuteReader itself threw, so nothing is closed then.
                if (Reader != null) Reader.Close(); ;
            }

            return res;
        }

        /// <summary>
        /// Returns the first store whose SDefAccount equals AccID, or null when none matches or on
        /// error. A null AccID is searched as an empty string, which matches stores with an empty
        /// SDefAccount.
        /// </summary>
        public static Stores retreiveStoreBySDefAccid(string AccID, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            // Handle Global MySQL Commands
            if (cmd1 == null) cmd1 = Database.MySQLClass.cmd1;

            Stores res = null;
            MySqlDataReader Reader = null;

            try
            {
                /* Create SQL Command SELECT */
                cmd1.CommandText = "SELECT * FROM stores WHERE SDefAccount = @accId LIMIT 1;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@accId", AccID ?? "");

                // Execute command
                Reader = cmd1.ExecuteReader();
                // Parameter values are already sent once the reader opens, so clearing them here
                // does not affect the rows being read.
                cmd1.Parameters.Clear();
                if (Reader.Read())
                {
                    res = new Stores();
                    int i = 0;
                    res.StoreId = Reader.GetInt64(i++);
                    res.StoreString = Reader.GetValue<string>(i++);
                    res.DefAccount = Reader.GetValue<string>(i++);
                    res.SDefAccount = Reader.GetValue<string>(i++);
                    res.RBDefAccount = Reader.GetValue<string>(i++);
                    res.RSDefAccount = Reader.GetValue<string>(i++);
                    res.FDefAccount = Reader.GetValue<string>(i++);
                    res.isActive = Reader.GetChar(i++);

                    Reader.Close();
                }
                else
                    Reader.Close();
            }
            catch (Exception)
            {
                if (Reader != null) Reader.Close(); ;
            }

            return res;
        }

        public void retreiveStore1(string ID)
        {
            /* Create SQL Command SELECT */
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM stores WHERE StoreId = @id or StoreString = @id LIMIT 1;";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@id", ID ?? "");

            // Execute command
            MySqlDataReader Reader = Database.MySQLClass.cmd1.ExecuteReader();
            // There is no try block, so a failing query throws to the caller and leaves this
            // object unchanged.
            Database.MySQLClass.cmd1.Parameters.Clear();

            // When no row matches, every property keeps its previous value, so the caller cannot
            // tell from the object alone whether the lookup succeeded.
            if (Reader.Read())
            {
                int i = 0;
                StoreId = Reader.GetInt64(i++);
                StoreString = Reader.GetValue<string>(i++);
                DefAccount = Reader.GetValue<string>(i++);
                SDefAccount = Reader.GetValue<string>(i++);
                RBDefAccount = Reader.GetValue<string>(i++);
                RSDefAccount = Reader.GetValue<string>(i++);
                FDefAccount = Reader.GetValue<string>(i++);
                isActive = Reader.GetChar(i++);

                Reader.Close();
            }
            else
                Reader.Close();
        }

        /// <summary>
        /// Sends five UPDATE statements in one batch. In every row, each account column that holds
        /// this store's current value for that column is replaced with AccountID. Example: with
        /// DefAccount "A1" and SDefAccount "A2", every row whose DefAccount is "A1" and every row
        /// whose SDefAccount is "A2" gets AccountID. The batch runs without a transaction.
        /// </summary>
        public bool UpdateAccountId(string AccountID)
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = "UPDATE stores SET DefAccount = @accountId  WHERE DefAccount = @oldDefAccount;"
                + " UPDATE stores SET SDefAccount = @accountId  WHERE SDefAccount = @oldSDefAccount;"
                + " UPDATE stores SET RBDefAccount = @accountId  WHERE RBDefAccount = @oldRBDefAccount;"
                + " UPDATE stores SET RSDefAccount = @accountId  WHERE RSDefAccount = @oldRSDefAccount;"
                + " UPDATE stores SET FDefAccount = @accountId  WHERE FDefAccount = @oldFDefAccount; ";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@accountId", AccountID ?? "");
                // The old values come from this object, so it must have been loaded first. An
                // empty old value matches every row whose column is empty.
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@oldDefAccount", DefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@oldSDefAccount", SDefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@oldRBDefAccount", RBDefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@oldRSDefAccount", RSDefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@oldFDefAccount", FDefAccount ?? "");

                Database.MySQLClass.cmd1.ExecuteNonQuery();
                Database.MySQLClass.cmd1.Parameters.Clear();
                // The in-memory accounts change only after ExecuteNonQuery returned, so on a
                // MySqlException the object keeps its old values.
                DefAccount = AccountID;
                SDefAccount = AccountID;
                RBDefAccount = AccountID;
                RSDefAccount = AccountID;
                FDefAccount = AccountID;
                return true;
            }
            catch (MySqlException)
            { return false; }
        }

        /// <summary>
        /// Returns the storeid of the first row for invoiceID in the given detail table, or 0 when
        /// the table name is rejected, no row exists or the query fails.
        /// </summary>
        public static int GetStoreIDFromInvoice(long invoiceID, string invoicedetTable)
        {
            int strid = 0;
            MySqlDataReader Reader = null;

            // A table name cannot be passed as a parameter, so it is allowed only when it is made
            // of letters, digits and underscores; for example, a name containing a dot or a space
            // returns 0 without querying.
            if (!Regex.IsMatch(invoicedetTable ?? "", "^[A-Za-z0-9_]+$")) return strid;

            try
            {

                /* Create SQL Command SELECT */
                Database.MySQLClass.cmd1.CommandText = "SELECT storeid FROM " + invoicedetTable + " where theinvoiceid = " + invoiceID + " LIMIT 1;";

                // Execute command
                Reader = Database.MySQLClass.cmd1.ExecuteReader();

                if (Reader.Read())
                {
                    // Reads the first column as a 32-bit integer.
                    strid = Reader.GetInt32(0);

                    Reader.Close();
                }
                else
                    Reader.Close();
            }
            catch (Exception)
            {
                if (Reader != null) Reader.Close(); ;
            }

            return strid;
        }

        /// <summary>
        /// Looks up a store by DefAccount only; the other account columns are not searched. Returns
        /// null when no row matches or on error.
        /// </summary>
        public static Stores GetStoreFromAccountId(string accId)
        {
            Stores res = null;
            MySqlDataReader Reader = null;

            try
            {
                /* Create SQL Command SELECT */
                Database.MySQLClass.cmd1.CommandText = "SELECT * FROM stores WHERE DefAccount = @accId LIMIT 1;";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@accId", accId ?? "");

                // Execute command
                Reader = Database.MySQLClass.cmd1.ExecuteReader();
                // The parameters are cleared as soon as the reader is open, as in the other
                // lookups.
                Database.MySQLClass.cmd1.Parameters.Clear();
                if (Reader.Read())
                {
                    res = new Stores();
                    int i = 0;
                    res.StoreId = Reader.GetInt64(i++);
                    res.StoreString = Reader.GetValue<string>(i++);
                    res.DefAccount = Reader.GetValue<string>(i++);
                    res.SDefAccount = Reader.GetValue<string>(i++);
                    res.RBDefAccount = Reader.GetValue<string>(i++);
                    res.RSDefAccount = Reader.GetValue<string>(i++);
                    res.FDefAccount = Reader.GetValue<string>(i++);
                    res.isActive = Reader.GetChar(i++);

                    Reader.Close();
                }
                else
                    Reader.Close();
            }
            catch (Exception)
            {
                if (Reader != null) Reader.Close(); ;
            }

            return res;
        }

        #endregion

        #region Runtime Methodes                                                                                          

        /// <summary>
        /// Update exist row
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            // START TRANSACTION and the UPDATE go to the server as one multi-statement batch, and
            // COMMIT follows as a separate call on the same command, so all three run on one
            // connection. The row is chosen by StoreId alone, and every other column is
            // overwritten from this object.
            try
            {
                /* Create SQL Command START TRANSACTION */
                Database.MySQLClass.cmd1.CommandText = "START TRANSACTION;";

                /* Create SQL Command UPDATE */
                Database.MySQLClass.cmd1.CommandText += "UPDATE stores SET " +
                    " StoreString = @storeString, " +
                    " DefAccount = @defAccount, " +
                    " SDefAccount = @sDefAccount, " +
                    " RBDefAccount = @rbDefAccount, " +
                    " RSDefAccount = @rsDefAccount, " +
                    " FDefAccount = @fDefAccount, " +
                    " isActive = @isActive" +
                    " WHERE StoreId = " + StoreId + ";";
                // Null strings are written as empty strings, so an update never stores NULL in
                // these columns.
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@storeString", StoreString ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@defAccount", DefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@sDefAccount", SDefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@rbDefAccount", RBDefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@rsDefAccount", RSDefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@fDefAccount", FDefAccount ?? "");
                // The char is sent as a one-character string, for example "Y" or "N".
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());

                // Execute command
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                // Parameters are cleared before COMMIT, so the COMMIT statement carries none.
                Database.MySQLClass.cmd1.Parameters.Clear();

                /* Create SQL Command COMMIT */
                Database.MySQLClass.cmd1.CommandText = "COMMIT;";

                // Execute command
                Database.MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch (MySqlException)
            {
                // Tries to roll back the open transaction; a failure of the rollback itself is
                // swallowed, so the method still returns false. Exceptions that are not
                // MySqlException skip this block and propagate.
                try
                {
                    Database.MySQLClass.cmd1.Parameters.Clear();
                    Database.MySQLClass.cmd1.CommandText = "ROLLBACK;";
                    Database.MySQLClass.cmd1.ExecuteNonQuery();
                }
                catch (MySqlException) { }
                return false;
            }
        }

        /// <summary>
        /// Insert a new row
        /// </summary>	
        /// <returns></returns>
        public bool Insert()
        {
            // Batches START TRANSACTION, the INSERT and SELECT LAST_INSERT_ID(), then commits
            // separately. The key column gets null so that auto-increment assigns it, and isActive
            // is always written as 'Y'. VALUES without a column list requires the table to have
            // exactly these eight columns in this order.
            try
            {
                /* Create SQL Command START TRANSACTION */
                Database.MySQLClass.cmd1.CommandText = "START TRANSACTION;";

                /* Create SQL Command INSERT */
                Database.MySQLClass.cmd1.CommandText += "INSERT INTO stores VALUES (null,@storeString,@defAccount,@sDefAccount,@rbDefAccount,@rsDefAccount,@fDefAccount, " + "'Y');";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@storeString", StoreString ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@defAccount", DefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@sDefAccount", SDefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@rbDefAccount", RBDefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@rsDefAccount", RSDefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@fDefAccount", FDefAccount ?? "");

                // LAST_INSERT_ID is per connection, so it returns the key of this INSERT even if
                // other clients insert at the same time.
                Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // ExecuteScalar returns the first column of the first result set. Only the SELECT
                // produces a result set, so that value is the new key, and it is stored on this
                // object.
                StoreId = Convert.ToInt64(Database.MySQLClass.cmd1.ExecuteScalar());
                Database.MySQLClass.cmd1.Parameters.Clear();

                /* Create SQL Command COMMIT */
                Database.MySQLClass.cmd1.CommandText = "COMMIT;";

                // Execute command
                Database.MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch (MySqlException)
            {
                // Rolls back as in Update; StoreId may already hold the new key when the COMMIT is
                // what failed.
                try
                {
                    Database.MySQLClass.cmd1.Parameters.Clear();
                    Database.MySQLClass.cmd1.CommandText = "ROLLBACK;";
                    Database.MySQLClass.cmd1.ExecuteNonQuery();
                }
                catch (MySqlException) { }
                return false;
            }
        }

        /// <summary>
        /// Insert a new row with Id
        /// </summary>	
        /// <returns></returns>
        public bool InsertWithId()
        {
            // Inserts with the caller's StoreId and isActive and no transaction. The key goes in
            // as a quoted literal, which MySQL converts to a number. Any exception, including a
            // duplicate key, returns false.
            try
            {
                /* Create SQL Command INSERT */
                Database.MySQLClass.cmd1.CommandText = "INSERT INTO stores VALUES ('" + StoreId.ToString() + "',@storeString,@defAccount,@sDefAccount,@rbDefAccount,@rsDefAccount,@fDefAccount, @isActive);";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@storeString", StoreString ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@defAccount", DefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@sDefAccount", SDefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@rbDefAccount", RBDefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@rsDefAccount", RSDefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@fDefAccount", FDefAccount ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());

                // Execute command
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                // Reached only on success; on failure the parameters stay on cmd1 until the next
                // method clears them.
                Database.MySQLClass.cmd1.Parameters.Clear();
                return true;
            }
            catch
            { return false; }
        }

        /// <summary>
        /// Delete exist row
        /// </summary>
        /// <returns></returns>
        public bool delete()
        {
            // Soft delete: the row stays and only isActive becomes 'N', so retreiveStore and the
            // other lookups by key or account still find it, while the active-only lists skip it.
            try
            {
                /* Create SQL Command UPDATE */
                Database.MySQLClass.cmd1.CommandText = " UPDATE stores SET " +
                    " isActive = 'N' " +
                    " WHERE StoreId = '" + StoreId + "';";

                // Execute command
                Database.MySQLClass.cmd1.ExecuteNonQuery();

                // The local flag follows the database only when the UPDATE did not throw.
                isActive = 'N';
                return true;
            }
            catch (MySqlException)
            { return false; }
        }

        #endregion

        #region MyRegion
        /// <summary>
        /// Returns every active store. The query is awaited, but rows are read synchronously.
        /// StoreId is read by ordinal 0 and the other columns by name, so this method does not
        /// depend on the order of those columns.
        /// </summary>
        public static async Task<List<Stores>> AllStoresAsync(MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            // Handle Global MySQL Commands
            if (cmd1 == null) cmd1 = Database.MySQLClass.cmd1;

            /* Declare a list to retrun */
            List<Stores> stores = new List<Stores>();

            /* Create SQL Command SELECT */
            cmd1.CommandText = "SELECT * FROM stores WHERE isActive = 'Y';";

            // Execute command
            var Reader = await cmd1.ExecuteReaderAsync();

            while (Reader.Read())
            {
                // isActive is set to 'Y' without reading it, because the WHERE clause returns only
                // active rows.
                Stores res = new Stores() { isActive = 'Y' };

                res.StoreId = Reader.GetInt64(0);
                // The as cast turns a database NULL into a null string instead of throwing.
                res.StoreString = Reader["StoreString"] as string;
                res.DefAccount = Reader["DefAccount"] as string;
                res.SDefAccount = Reader["SDefAccount"] as string;
                res.RBDefAccount = Reader["RBDefAccount"] as string;
                res.RSDefAccount = Reader["RSDefAccount"] as string;
                res.FDefAccount = Reader["FDefAccount"] as string;

                stores.Add(res);
            }
            Reader.Close();

            return stores;
        }
        #endregion

        /// <summary>
        /// Lists stores, active ones only unless isActive is false. def puts a synthetic "all
        /// stores" entry first. A non-blank ItemID fills Quant for every entry, and ChangeName also
        /// appends the count to the names. The reader is opened before the synthetic entry is
        /// built, but that entry is still added to the list first.
        /// </summary>
        public static List<Stores> AllStores(bool def = false, bool ChangeName = false, string ItemID = "", Dictionary<long, string> listStoreInv = null, bool isActive = true, MySqlCommand cmd1 = null)
        {
            // Handle Global MySQL Commands
            if (cmd1 == null) cmd1 = Database.MySQLClass.cmd1;

            /* Declare a list to retrun */
            List<Stores> stores = new List<Stores>();

            /* Create SQL Command SELECT */
            cmd1.CommandText = "SELECT * FROM stores " + (isActive ? " WHERE isActive = 'Y' " : "") + " ;";

            // Execute command
            MySqlDataReader Reader = cmd1.ExecuteReader();

            if (def)
            {
                // This entry has key -1 and a localized label; it is never written to the table.
                Stores res = new Stores() { isActive = 'Y' };
                res.StoreId = -1;
                res.StoreString = Functions.getLangStr("AllStores", "");
                res.DefAccount = "";
                res.SDefAccount = "";
                res.RBDefAccount = "";
                res.RSDefAccount = "";
                res.FDefAccount = "";

                stores.Add(res);
            }
            while (Reader.Read())
            {
                Stores res = new Stores() { isActive = 'Y' };
                // The real flag is read by name and overrides the initializer, so inactive rows
                // appear with 'N' when isActive is false.
                res.isActive = Reader.GetChar("isActive");
                res.StoreId = Reader.GetInt64(0);
                res.StoreString = Reader["StoreString"] as string;
                res.DefAccount = Reader["DefAccount"] as string;
                res.SDefAccount = Reader["SDefAccount"] as string;
                res.RBDefAccount = Reader["RBDefAccount"] as string;
                res.RSDefAccount = Reader["RSDefAccount"] as string;
                res.FDefAccount = Reader["FDefAccount"] as string;
                stores.Add(res);
            }
            // The reader must be closed here, because the stock queries below run on the same
            // command and connection.
            Reader.Close();

            // The stock pass runs only for a non-blank ItemID. The synthetic -1 entry is included
            // and is passed to the count methods as store -1.
            if (!string.IsNullOrWhiteSpace(ItemID))
            {
                // Declared outside the loop, but every branch assigns it, so no store inherits the
                // previous store's count.
                double stocks = 0;

                foreach (Stores str in stores)
                {
                    // With a dictionary, only stores whose key maps to a non-empty string are
                    // queried and all others get 0. Without a dictionary,
                    // Items.getItemCountWithout is called for every store.
                    if (listStoreInv != null)
                    {
                        if (listStoreInv.ContainsKey(str.StoreId) && listStoreInv[str.StoreId] != "")
                        {
                            // The first returned value is used as the stock and the second as the
                            // price. StoreId is cast to int for these calls.
                            double[] values = Items.getFirstItemCount(listStoreInv[str.StoreId], ItemID, (int)str.StoreId, cmd1);
                            stocks = values[0];
                            str.Price = values[1];
                        }
                        else
                            stocks = 0;
                    }
                    else
                        stocks = Items.getItemCountWithout(0, ItemID, (int)str.StoreId, "", "<>", cmd1);

                    // Example: a store named "Main" with a stock of 12 becomes "Main  (12)", with
                    // two spaces before the parenthesis.
                    if (ChangeName)
                        str.StoreString = str.StoreString + "  (" + stocks + ")";

                    // Quant is set even when ChangeName is false, so callers can read the count
                    // without parsing the name.
                    str.Quant = stocks;
                }
            }

            return stores;
        }

        /// <summary>
        /// Returns only the names of active stores, in the order the server returns them. There is
        /// no try block, so query errors propagate.
        /// </summary>
        public static List<string> AllStoresString()
        {
            /* Declare a list to retrun */
            var stores = new List<string>();

            /* Create SQL Command SELECT */
            Database.MySQLClass.cmd1.CommandText = "SELECT StoreString FROM stores WHERE isActive = 'Y';";

            // Execute command
            var Reader = Database.MySQLClass.cmd1.ExecuteReader();

            while (Reader.Read())
            {
                stores.Add(Reader["StoreString"] as string);
            }
            Reader.Close();

            return stores;
        }
        #region Global 

        /// <summary>
        /// Returns the DefAccount of the given store, with NULL turned into "" by ifnull. It also
        /// returns "" when no store matches or on any error. The store id is bound as a string
        /// parameter.
        /// </summary>
        public static string StoresAccount(string storeid, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            MySqlDataReader Reader = null;
            string AIds = "";
            try
            {
                string SQL = " SELECT ifnull(DefAccount,'')  " +
                            " FROM stores AS str " +
                            " where str.storeid = @storeId " +
                            " ORDER BY storeid;";

                // Both branches run the same query; they differ only in which command object, and
                // so which connection, is used.
                if (cmd1 == null)
                {
                    Database.MySQLClass.cmd1.CommandText = SQL;
                    Database.MySQLClass.cmd1.Parameters.Clear();
                    Database.MySQLClass.cmd1.Parameters.AddWithValue("@storeId", storeid ?? "");
                    Reader = Database.MySQLClass.cmd1.ExecuteReader();
                    Database.MySQLClass.cmd1.Parameters.Clear();
                }
                else
                {
                    cmd1.CommandText = SQL;
                    cmd1.Parameters.Clear();
                    cmd1.Parameters.AddWithValue("@storeId", storeid ?? "");
                    Reader = cmd1.ExecuteReader();
                    cmd1.Parameters.Clear();
                }


                if (Reader.Read())
                {
                    AIds = Reader.GetValue<string>(0);
                }
            }
            catch
            {
            }
            finally
            {
                // The finally block closes the reader on every path, including when an exception
                // was swallowed.
                if (Reader != null) Reader.Close();
            }

            return AIds;
        }

        /// <summary>
        /// Same as StoresAccount, but returns the FDefAccount column.
        /// </summary>
        public static string FStoresAccount(string storeid, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            MySqlDataReader Reader = null;
            string AIds = "";
            try
            {
                string SQL = " SELECT ifnull(FDefAccount,'')  " +
                            " FROM stores AS str " +
                            " where str.storeid = @storeId " +
                            " ORDER BY storeid;";

                if (cmd1 == null)
                {
                    Database.MySQLClass.cmd1.CommandText = SQL;
                    Database.MySQLClass.cmd1.Parameters.Clear();
                    Database.MySQLClass.cmd1.Parameters.AddWithValue("@storeId", storeid ?? "");
                    Reader = Database.MySQLClass.cmd1.ExecuteReader();
                    Database.MySQLClass.cmd1.Parameters.Clear();
                }
                else
                {
                    cmd1.CommandText = SQL;
                    cmd1.Parameters.Clear();
                    cmd1.Parameters.AddWithValue("@storeId", storeid ?? "");
                    Reader = cmd1.ExecuteReader();
                    cmd1.Parameters.Clear();
                }


                if (Reader.Read())
                {
                    AIds = Reader.GetValue<string>(0);
                }
            }
            catch
            {
            }
            finally
            {
                if (Reader != null) Reader.Close();
            }

            return AIds;
        }

        /// <summary>
        /// Returns the key of the store with this exact name as a string, or "" when none matches
        /// or on error. With duplicate names, the first row read wins. It always uses the shared
        /// command.
        /// </summary>
        public static string retreiveStoreId(string storestring)
        {
            MySqlDataReader Reader = null;
            string storeid = "";
            try
            {
                string SQL = " SELECT storeid  " +
                            " FROM stores " +
                            " where storestring = @storeString ";

               
                    Database.MySQLClass.cmd1.CommandText = SQL;
                    Database.MySQLClass.cmd1.Parameters.Clear();
                    Database.MySQLClass.cmd1.Parameters.AddWithValue("@storeString", storestring ?? "");
                    Reader = Database.MySQLClass.cmd1.ExecuteReader();
                    Database.MySQLClass.cmd1.Parameters.Clear();
                
                
                if (Reader.Read())
                {
                    // The key is read through GetValue<string>, so callers receive text and must
                    // parse it themselves.
                    storeid = Reader.GetValue<string>(0);
                }
            }
            catch
            {
            }
            finally
            {
                if (Reader != null) Reader.Close();
            }

            return storeid;
        }

        /// <summary>
        /// Reads the column named name + "DefAccount" for a store; for example, "S" reads
        /// SDefAccount, "RB" reads RBDefAccount and "" reads DefAccount.
        /// </summary>
        public static string StoresAccountByNAME(string name, string storeid, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            MySqlDataReader Reader = null;
            string AIds = "";
            // The prefix is concatenated into the column name, so only letters are allowed;
            // anything else returns "" without querying. A letters-only prefix that names no
            // column makes the query fail, and that also returns "".
            if (!Regex.IsMatch(name ?? "", "^[A-Za-z]*$")) return AIds;
            try
            {
                string SQL = " SELECT ifnull(" + name + "DefAccount,'')  " +
                            " FROM stores AS str " +
                            " where str.storeid = @storeId " +
                            " ORDER BY storeid;";

                if (cmd1 == null)
                {
                    Database.MySQLClass.cmd1.CommandText = SQL;
                    Database.MySQLClass.cmd1.Parameters.Clear();
                    Database.MySQLClass.cmd1.Parameters.AddWithValue("@storeId", storeid ?? "");
                    Reader = Database.MySQLClass.cmd1.ExecuteReader();
                    Database.MySQLClass.cmd1.Parameters.Clear();
                }
                else
                {
                    cmd1.CommandText = SQL;
                    cmd1.Parameters.Clear();
                    cmd1.Parameters.AddWithValue("@storeId", storeid ?? "");
                    Reader = cmd1.ExecuteReader();
                    cmd1.Parameters.Clear();
                }


                if (Reader.Read())
                {
                    AIds = Reader.GetValue<string>(0);
                }
            }
            catch
            {
            }
            finally
            {
                if (Reader != null) Reader.Close();
            }

            return AIds;
        }

        /// <summary>
        /// Builds one text block describing stores for a user. Each row holds nine fields separated
        /// by GlobalVars.SEPD2 and ends with GlobalVars.SEPR2. Users whose category has privilege
        /// value "F" for Transfer-To-Other-Store get only their default store. The privilege lookup
        /// sits outside the try block, so its exceptions reach the caller.
        /// </summary>
        public static string AndroidStoresData(MySql.Data.MySqlClient.MySqlCommand cmd1, string userid)
        {
            var onlyOneStore = false;
            // The user's category id is read from the users table and then used for the privilege
            // check.
            var thecategoryid = Functions.GetVal("thecategoryid", "users", "userid", userid);
            if (Privileges.retreivePrivilege("Transfer-To-Other-Store", thecategoryid).PrivilegeVal.Equals("F")) onlyOneStore = true;
            MySqlDataReader Reader = null;
            string retVal = "";
            try
            {
                // The default store is looked up only when the result is restricted; otherwise
                // @defStore is bound but not referenced by the SQL.
                string defStore = onlyOneStore ? Functions.GetVal("defstore", "users", "userid", userid) : "";
                // The third field is always a single space. Each account column that is empty or
                // NULL also becomes a single space, because IF treats a NULL comparison as false.
                // This keeps every field non-empty between separators.
                string SQL = " SELECT StoreId" +
                ",StoreString" +
                ",' '" +
                ",if(DefAccount != ''," +
                "DefAccount,' ')" +
                ",isActive" +
                ",if(SDefAccount != ''," +
                "SDefAccount,' '),if(RBDefAccount != '',RBDefAccount,' '),if(RSDefAccount != '',RSDefAccount,' '),if(FDefAccount != '',FDefAccount,' ')  " +
                " FROM stores AS str " + (onlyOneStore ? " WHERE storeid = @defStore " : "") +
                " ORDER BY storeid;";

                if (cmd1 == null)
                {
                    Database.MySQLClass.cmd1.CommandText = SQL;
                    Database.MySQLClass.cmd1.Parameters.Clear();
                    Database.MySQLClass.cmd1.Parameters.AddWithValue("@defStore", defStore ?? "");
                    Reader = Database.MySQLClass.cmd1.ExecuteReader();
                    Database.MySQLClass.cmd1.Parameters.Clear();
                }
                else
                {
                    cmd1.CommandText = SQL;
                    cmd1.Parameters.Clear();
                    cmd1.Parameters.AddWithValue("@defStore", defStore ?? "");
                    Reader = cmd1.ExecuteReader();
                    cmd1.Parameters.Clear();
                }

                // Fields are appended in SELECT order: id, name, the space field, DefAccount,
                // isActive, then SDefAccount, RBDefAccount, RSDefAccount and FDefAccount.
                while (Reader.Read())
                {
                    retVal += Reader.GetValue<string>(0) + GlobalVars.SEPD2 +
                        Reader.GetValue<string>(1) + GlobalVars.SEPD2 +
                        Reader.GetValue<string>(2) + GlobalVars.SEPD2 +
                        Reader.GetValue<string>(3) + GlobalVars.SEPD2 +
                        Reader.GetValue<string>(4) + GlobalVars.SEPD2 +
                        Reader.GetValue<string>(5) + GlobalVars.SEPD2 +
                        Reader.GetValue<string>(6) + GlobalVars.SEPD2 +
                        Reader.GetValue<string>(7) + GlobalVars.SEPD2 +
                        Reader.GetValue<string>(8) + GlobalVars.SEPR2;
                }
                // Removes exactly one trailing character, which is the last row separator when
                // SEPR2 is one character long. When no rows were read, the result is a single
                // space instead of an empty string.
                if (!retVal.Equals(""))
                    retVal = retVal.Substring(0, retVal.Length - 1);
                else
                    retVal = " ";
            }
            catch
            {
            }
            finally
            {
                if (Reader != null) Reader.Close();
            }

            return retVal;
        }
        #endregion

        #region DB Methods
        /// <summary>
        /// Runs REPAIR TABLE on stores and ignores both its result set and any error.
        /// </summary>
        public static void Repair()
        {
            try
            {
                /* Create SQL Command REPAIR TABLE... */
                Database.MySQLClass.cmd1.CommandText = "REPAIR TABLE stores;";

                // Execute command
                Database.MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch { }
        }
        #endregion
        #region Field Valdation

        /// <summary>
        /// Tells whether any row, active or not, has this key. EXISTS always returns exactly one
        /// row holding 0 or 1, so HasRows is true whenever the query succeeds.
        /// </summary>
        public static bool CheckExist(string StoreId)
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM stores WHERE storeId = @storeId)";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@storeId", StoreId ?? "");
                MySqlDataReader reader = Database.MySQLClass.cmd1.ExecuteReader();
                // The parameter is cleared once the reader is open, as in the other lookups.
                Database.MySQLClass.cmd1.Parameters.Clear();

                if (reader.HasRows)
                {
                    reader.Read();
                    int res = reader.GetInt32(0);
                    reader.Close();
                    // A 1 from EXISTS means a matching row was found; any other outcome, including
                    // a MySqlException, gives false.
                    if (res == 1) return true;
                    return false;
                }
            }
            catch (MySqlException) { }
            return false;
        }
        #endregion
    }
}
