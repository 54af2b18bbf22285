/*
 * Maps rows of the MySQL stores table onto Stores objects and runs the reads and writes for that
 * table. Almost every method uses the static command MySQLClass.cmd1, resetting its CommandText
 * and usually clearing and refilling its Parameters. Calls must therefore not overlap on it, and
 * any reader opened on it must be closed before the next call; several lookups accept an optional
 * MySqlCommand to run on instead. The lookups that fill a whole object read columns by position in
 * the order StoreId, StoreString, DefAccount, SDefAccount, RBDefAccount, RSDefAccount,
 * FDefAccount, isActive, so the table must keep that order. Removal is soft: delete sets isActive
 * to 'N', and both list methods return only rows marked 'Y'.
 */
using ClientHttpServer.Classes.Database;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace ClientHttpServer.Classes
{
    /// <summary>
    /// Each instance mirrors one row of stores. Positional readers and InsertWithId depend on the
    /// properties matching the table's column order.
    /// </summary>
    public class Stores
    {
        /// <summary>
        /// Insert sets this key from LAST_INSERT_ID, InsertWithId writes it as given, and Update
        /// and delete use it to pick their row.
        /// </summary>
        public long StoreId { get; set; }
        /// <summary>
        /// Besides the id, retreiveStore1 and retreiveStoreId accept this value as a lookup key.
        /// </summary>
        public string StoreString { get; set; }
        /// <summary>
        /// Written for every row by UpdateBuyAcc and UpdateDefAccount. Read by
        /// GetStoreFromAccountId, StoresAccount and StoresAccountByNAME with an empty name.
        /// </summary>
        public string DefAccount { get; set; }
        /// <summary>
        /// Written for every row by UpdateSellAcc. Matched by retreiveStoreBySDefAccid and read by
        /// StoresAccountByNAME with name "S".
        /// </summary>
        public string SDefAccount { get; set; }
        /// <summary>
        /// Written for every row by UpdateRBuyAcc and read by StoresAccountByNAME with name "RB".
        /// </summary>
        public string RBDefAccount { get; set; }
        /// <summary>
        /// Written for every row by UpdateRSellAcc and read by StoresAccountByNAME with name "RS".
        /// </summary>
        public string RSDefAccount { get; set; }
        /// <summary>
        /// Written for every row by UpdateFDefAccount and read by FStoresAccount and by
        /// StoresAccountByNAME with name "F".
        /// </summary>
        public string FDefAccount { get; set; }
        /// <summary>
        /// Holds 'Y' or 'N'. Update and InsertWithId send it as a one-character string, so 'Y' goes
        /// to the database as "Y".
        /// </summary>
        public char isActive { get; set; }

        /// <summary>
        /// Neither Quant nor Price appears in any query here, and both are left out of JSON output;
        /// they exist only on the object.
        /// </summary>
        [JsonIgnoreAttribute]
        public double Quant { get; set; }

        [JsonIgnoreAttribute]
        public double Price { get; set; }

        /// <summary>
        /// The account strings start as "" and isActive as 'Y', so a new object is active with
        /// blank accounts. StoreString stays null until set; the writes send "" in its place.
        /// </summary>
        public Stores()
        {
            isActive = 'Y';
            DefAccount = "";
            SDefAccount = "";
            RBDefAccount = "";
            RSDefAccount = "";
            FDefAccount = "";
            Quant = 0;
            Price = 0;
        }

        /// <summary>
        /// TRUNCATE removes every row at once. Any exception, of any type, is swallowed and
        /// reported as false.
        /// </summary>
        public static bool DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "TRUNCATE TABLE stores;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            { }
            return false;
        }


        /// <summary>
        /// There is no WHERE clause, so every store row gets the same account, and null is stored
        /// as "". MySQL column names are case-insensitive, so this writes the same column as
        /// UpdateBuyAcc.
        /// </summary>
        public static bool UpdateDefAccount(string AccountId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE stores SET defaccount = @AccountId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException Vxx)
            { }
            return false;
        }

        /// <summary>
        /// Same pattern for FDefAccount: every row is set, null becomes "", and only a
        /// MySqlException turns into false.
        /// </summary>
        public static bool UpdateFDefAccount(string AccountId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE stores SET FDefAccount = @AccountId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException Vxx)
            { }
            return false;
        }

        /// <summary>
        /// Sets SDefAccount on every row to the given account, or "" for null.
        /// </summary>
        public static bool UpdateSellAcc(string AccountId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE stores SET SDefAccount = @AccountId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException Vxx)
            { }
            return false;
        }

        /// <summary>
        /// Sets DefAccount on every row, which is the same column UpdateDefAccount writes.
        /// </summary>
        public static bool UpdateBuyAcc(string AccountId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE stores SET DefAccount = @AccountId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException Vxx)
            { }
            return false;
        }

        /// <summary>
        /// Sets RSDefAccount on every row to the given account, or "" for null.
        /// </summary>
        public static bool UpdateRSellAcc(string AccountId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE stores SET RSDefAccount = @AccountId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException Vxx)
            { }
            return false;
        }

        /// <summary>
        /// Sets RBDefAccount on every row to the given account, or "" for null.
        /// </summary>
        public static bool UpdateRBuyAcc(string AccountId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE stores SET RBDefAccount = @AccountId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException Vxx)
            { }
            return false;
        }

        /// <summary>
        /// Returns the first row with this StoreId, or null when none matches. Any exception also
        /// returns null, after the reader is closed. When cmd1 is omitted the shared command is
        /// used.
        /// </summary>
        public static Classes.Stores retreiveStore(long ID, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = Database.MySQLClass.cmd1;
            Stores e = null;                //declare the object of the installed class
            MySqlDataReader tb = null;           //declare the object of the available data
            try
            {
                // The long id is written into the text directly; for ID 7 the query reads "...
                // WHERE StoreId = 7 LIMIT 1;". This query uses no parameters.
                cmd1.CommandText = "SELECT * FROM stores WHERE StoreId = " + ID + " LIMIT 1;";   //mysqlcode with parameters to be executed
                tb = cmd1.ExecuteReader();   //the mysql code that returns the values of the fields according to the conditions                
                if (tb.Read())
                {
                    e = new Stores();            //we define the object as the structure of the data sent for the various fields
                    int i = 0;
                    // Columns are read by position 0 through 7, with i advancing once per field,
                    // so the table's column order must match the property order.
                    e.StoreId = tb.GetInt64(i++);
                    e.StoreString = tb.GetValue<string>(i++);
                    e.DefAccount = tb.GetValue<string>(i++);
                    e.SDefAccount = tb.GetValue<string>(i++);
                    e.RBDefAccount = tb.GetValue<string>(i++);
                    e.RSDefAccount = tb.GetValue<string>(i++);
                    e.FDefAccount = tb.GetValue<string>(i++);
                    e.isActive = tb.GetChar(i++);
                    tb.Close();
                }
                else
                {
                    tb.Close();
                }
            }
            catch (Exception ex)
            { if (tb != null) tb.Close(); };
            return e;                          // we return the answer
        }

        /// <summary>
        /// Matches on SDefAccount only. If several stores share one sale account, LIMIT 1 keeps
        /// whichever row MySQL returns first. Returns null for no match or any exception.
        /// </summary>
        public static Classes.Stores retreiveStoreBySDefAccid(string AccID, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = Database.MySQLClass.cmd1;
            Stores e = null;                //declare the object of the installed class
            MySqlDataReader tb = null;           //declare the object of the available data
            try
            {
                cmd1.CommandText = "SELECT * FROM stores WHERE SDefAccount = @AccID LIMIT 1;";   //mysqlcode with parameters to be executed
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@AccID", AccID);
                tb = cmd1.ExecuteReader();   //the mysql code that returns the values of the fields according to the conditions                
                if (tb.Read())
                {
                    e = new Stores();            //we define the object as the structure of the data sent for the various fields
                    int i = 0;
                    e.StoreId = tb.GetInt64(i++);
                    e.StoreString = tb.GetValue<string>(i++);
                    e.DefAccount = tb.GetValue<string>(i++);
                    e.SDefAccount = tb.GetValue<string>(i++);
                    e.RBDefAccount = tb.GetValue<string>(i++);
                    e.RSDefAccount = tb.GetValue<string>(i++);
                    e.FDefAccount = tb.GetValue<string>(i++);
                    e.isActive = tb.GetChar(i++);
                    tb.Close();
                }
                else
                {
                    tb.Close();
                }
            }
            catch (Exception ex)
            { if (tb != null) tb.Close(); };
            return e;                          // we return the answer
        }

        //get  the data for the object string of the item the object id is the param
        public void retreiveStore1(string ID)
        {
            // Fills this instance in place instead of returning a new one. The single @ID is
            // compared with both StoreId and StoreString, so "12" can match either the store with
            // id 12 or one whose string is "12", whichever row comes first. When no row matches,
            // the fields keep their current values. There is no catch here, so database errors
            // reach the caller.
            MySQLClass.cmd1.CommandText = "SELECT * FROM stores WHERE StoreId = @ID or StoreString = @ID LIMIT 1;"; //the mysql code that returns the values of the fields according to the conditions
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@ID", ID);
            MySqlDataReader tb = MySQLClass.cmd1.ExecuteReader();             //executed the command and saved the values
            if (tb.Read())                              //if conditions are met
            {
                int i = 0;
                this.StoreId = tb.GetInt64(i++);
                this.StoreString = tb.GetValue<string>(i++);
                this.DefAccount = tb.GetValue<string>(i++);
                this.SDefAccount = tb.GetValue<string>(i++);
                this.RBDefAccount = tb.GetValue<string>(i++);
                this.RSDefAccount = tb.GetValue<string>(i++);
                this.FDefAccount = tb.GetValue<string>(i++);
                this.isActive = tb.GetChar(i++);
                tb.Close();
            }
            else
            {
                tb.Close();
            }
        }

        //change the account of the store string 
        public bool UpdateAccountId(string AccountID)
        {
            try
            {

                // Five UPDATE statements run in one batch, each moving one column from this
                // object's current value to AccountID. For example, if DefAccount is "A1" and
                // SDefAccount is "S1", then every row with DefAccount "A1" and every row with
                // SDefAccount "S1" receives AccountID. This reaches other stores too, not only
                // this one.
                MySQLClass.cmd1.CommandText = "UPDATE stores SET DefAccount = @AccountID  WHERE DefAccount = @DefAccount;  UPDATE stores SET SDefAccount = @AccountID  WHERE SDefAccount = @SDefAccount;  UPDATE stores SET RBDefAccount = @AccountID  WHERE RBDefAccount = @RBDefAccount;  UPDATE stores SET RSDefAccount = @AccountID  WHERE RSDefAccount = @RSDefAccount;  UPDATE stores SET FDefAccount = @AccountID  WHERE FDefAccount = @FDefAccount; ";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@AccountID", AccountID ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@DefAccount", DefAccount);
                MySQLClass.cmd1.Parameters.AddWithValue("@SDefAccount", SDefAccount);
                MySQLClass.cmd1.Parameters.AddWithValue("@RBDefAccount", RBDefAccount);
                MySQLClass.cmd1.Parameters.AddWithValue("@RSDefAccount", RSDefAccount);
                MySQLClass.cmd1.Parameters.AddWithValue("@FDefAccount", FDefAccount);
                MySQLClass.cmd1.ExecuteNonQuery();

                // These fields change only after the batch has run without throwing. They take
                // AccountID as passed, so a null AccountID leaves them null while the database
                // receives "".
                this.DefAccount = AccountID;
                this.SDefAccount = AccountID;
                this.RBDefAccount = AccountID;
                this.RSDefAccount = AccountID;
                this.FDefAccount = AccountID;
                return true;
            }
            catch (MySqlException VxE)
            {

            }
            return false;
        }

        /// <summary>
        /// Looks up the store of an invoice in the table named by invoicedetTable, taking storeid
        /// from the first row whose theinvoiceid matches. The id is read as a 32-bit int. The
        /// method returns 0 when no row matches or any exception occurs.
        /// </summary>
        public static int GetStoreIDFromInvoice(long invoiceID, string invoicedetTable)
        {
            int StoreId = 0;
            MySqlDataReader tb = null;
            try
            {
                // The table name and the id are placed straight into the text, so invoicedetTable
                // must be a table name that exists and has these columns.
                MySQLClass.cmd1.CommandText = "SELECT storeid FROM " + invoicedetTable + " where theinvoiceid = " + invoiceID + " LIMIT 1;";
                tb = MySQLClass.cmd1.ExecuteReader();             //executed the command and saved the values
                if (tb.Read())                              //if conditions are met
                {
                    StoreId = tb.GetInt32(0);
                    tb.Close();
                }
                else
                {
                    tb.Close();
                }
            }
            catch (Exception ex)
            { if (tb != null) tb.Close(); };

            return StoreId;
        }

        /// <summary>
        /// Matches DefAccount only, with null searched as "". It returns the first matching store,
        /// or null for no match or any exception.
        /// </summary>
        public static Classes.Stores GetStoreFromAccountId(string accId)
        {
            Stores e = null;                //declare the object of the installed class
            MySqlDataReader tb = null;           //declare the object of the available data
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT * FROM stores WHERE DefAccount = @accId LIMIT 1;";   //mysqlcode with parameters to be executed
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@accId", accId ?? "");
                tb = MySQLClass.cmd1.ExecuteReader();   //the mysql code that returns the values of the fields according to the conditions                
                if (tb.Read())
                {
                    e = new Stores();            //we define the object as the structure of the data sent for the various fields
                    int i = 0;
                    e.StoreId = tb.GetInt64(i++);
                    e.StoreString = tb.GetValue<string>(i++);
                    e.DefAccount = tb.GetValue<string>(i++);
                    e.SDefAccount = tb.GetValue<string>(i++);
                    e.RBDefAccount = tb.GetValue<string>(i++);
                    e.RSDefAccount = tb.GetValue<string>(i++);
                    e.FDefAccount = tb.GetValue<string>(i++);
                    e.isActive = tb.GetChar(i++);
                    tb.Close();
                }
                else
                {
                    tb.Close();
                }
            }
            catch (Exception ex)
            { if (tb != null) tb.Close(); };
            return e;                          // we return the answer
        }

        //change object data string item with new data
        public bool Update()
        {
            try
            {
                // The transaction text and the UPDATE are sent as one batch on the shared command.
                // COMMIT follows as a separate call, so an exception between the two returns false
                // after a ROLLBACK is sent on that connection.
                MySQLClass.cmd1.CommandText = "START TRANSACTION;";
                // The row is chosen by the StoreId concatenated from the long. All seven other
                // columns are overwritten from this object, so a property left null blanks its
                // column to "".
                MySQLClass.cmd1.CommandText += "UPDATE stores SET " +
 " StoreString = @StoreString, " +
 " DefAccount = @DefAccount, " +
 " SDefAccount = @SDefAccount, " +
 " RBDefAccount = @RBDefAccount, " +
 " RSDefAccount = @RSDefAccount, " +
 " FDefAccount = @FDefAccount, " +
 " isActive = @isActive " +
 "WHERE StoreId = " + StoreId.ToString() + ";";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@StoreString", StoreString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@DefAccount", DefAccount ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@SDefAccount", SDefAccount ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@RBDefAccount", RBDefAccount ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@RSDefAccount", RSDefAccount ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@FDefAccount", FDefAccount ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "COMMIT;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException VxE)
            {
                // The rollback is itself wrapped so that its own failure cannot escape and false
                // is still returned. Exceptions other than MySqlException are not caught and leave
                // the method without a rollback.
                try { MySQLClass.cmd1.CommandText = "ROLLBACK;"; MySQLClass.cmd1.ExecuteNonQuery(); } catch { }
            }
            return false;
        }

        //insert object data string item with new data
        public bool Insert()
        {
            try
            {
                // The batch opens a transaction, inserts, and selects the new id. Sending null for
                // the first column lets MySQL assign the id.
                MySQLClass.cmd1.CommandText = "START TRANSACTION;";
                MySQLClass.cmd1.CommandText += "INSERT INTO stores VALUES ";
                MySQLClass.cmd1.CommandText += "(null" +
                ", @StoreString" +
                ", @DefAccount" +
                ", @SDefAccount" +
                ", @RBDefAccount" +
                ", @RSDefAccount" +
                ", @FDefAccount" +
                ", 'Y');";
                // ExecuteScalar returns the first column of the first row produced. Only this
                // SELECT produces rows, so the result is the id just assigned; if MySQL assigns
                // 41, StoreId becomes 41.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@StoreString", StoreString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@DefAccount", DefAccount ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@SDefAccount", SDefAccount ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@RBDefAccount", RBDefAccount ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@RSDefAccount", RSDefAccount ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@FDefAccount", FDefAccount ?? "");
                StoreId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                // COMMIT runs as a separate call only after the id has been read. If an error
                // occurs before it, the catch sends ROLLBACK instead.
                MySQLClass.cmd1.CommandText = "COMMIT;";
                MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch (MySqlException VxE)
            {
                // Errors from the rollback are swallowed so that false is still returned.
                try { MySQLClass.cmd1.CommandText = "ROLLBACK;"; MySQLClass.cmd1.ExecuteNonQuery(); } catch { }
            }
            return false;
        }

        //insert object data string item with new data
        public bool InsertWithId()
        {
            try
            {
                // Writes this object's own StoreId and isActive in place of generated values, with
                // no transaction. If the table rejects the row, for example for a reused id, the
                // exception is caught and the method returns false.
                MySQLClass.cmd1.CommandText = "INSERT INTO stores VALUES " +
                "('" + StoreId.ToString() +
                "', @StoreString" +
                ", @DefAccount" +
                ", @SDefAccount" +
                ", @RBDefAccount" +
                ", @RSDefAccount" +
                ", @FDefAccount" +
                ", @isActive);";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@StoreString", StoreString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@DefAccount", DefAccount ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@SDefAccount", SDefAccount ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@RBDefAccount", RBDefAccount ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@RSDefAccount", RSDefAccount ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@FDefAccount", FDefAccount ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        //delete the object data string of current data
        public bool delete()
        {
            try
            {
                // A soft delete: the row stays in the table and retreiveStore still finds it, but
                // AllStoresAsync and AllStoresString skip it.
                MySQLClass.cmd1.CommandText = " UPDATE stores SET " +
                " isActive = 'N' " +
                " WHERE StoreId = '" + StoreId.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                // The local flag changes only after the UPDATE succeeded. On a MySqlException it
                // keeps its old value and the method returns false.
                isActive = 'N';
                return true;
            }
            catch (MySqlException VxE)
            {
            }
            return false;
        }

        //get  the data for all objects of the object items of the 
        public static async Task<List<Stores>> AllStoresAsync(MySqlCommand cmd1 = null)
        {
            // Returns every active store, or an empty list when none are active. Only execution is
            // awaited; the row reads that follow are synchronous. There is no catch here, so
            // errors reach the caller.
            if (cmd1 == null)
                cmd1 = Database.MySQLClass.cmd1;
            List<Stores> stores = new List<Stores>(); //declare and define the object string         
            cmd1.CommandText = "SELECT * FROM stores WHERE isActive = 'Y';"; //the mysql code that returns the values of the fields according to the conditions
            var tb = await cmd1.ExecuteReaderAsync();             //executed the command and saved the values
            while (tb.Read())                         //if conditions are met
            {
                Stores dep = new Stores();    //define the value of the item object
                // The query already filters on 'Y', so the flag is set directly rather than read.
                dep.isActive = 'Y';
                // The id is read by position while the strings are read by column name. The as
                // cast turns a database NULL into a null string instead of throwing.
                dep.StoreId = tb.GetInt64(0);
                dep.StoreString = tb["StoreString"] as string;
                dep.DefAccount = tb["DefAccount"] as string;
                dep.SDefAccount = tb["SDefAccount"] as string;
                dep.RBDefAccount = tb["RBDefAccount"] as string;
                dep.RSDefAccount = tb["RSDefAccount"] as string;
                dep.FDefAccount = tb["FDefAccount"] as string;
                stores.Add(dep);
            }
            tb.Close();
            return stores;                           //return the object
        }

        //get  the data for all objects of the object items of the 
        public static List<string> AllStoresString()
        {
            // Returns the StoreString of every active row in the order MySQL returns them. A NULL
            // value becomes a null entry in the list.
            List<string> stores = new List<string>(); //declare and define the object string 

            MySQLClass.cmd1.CommandText = "SELECT StoreString FROM stores WHERE isActive = 'Y';"; //the mysql code that returns the values of the fields according to the conditions
            MySqlDataReader tb = MySQLClass.cmd1.ExecuteReader();             //executed the command and saved the values
            while (tb.Read())                         //if conditions are met
            {
                stores.Add(tb["StoreString"] as string);
            }
            tb.Close();
            return stores;                           //return the object
        }


        //Gets the default account of the store
        public static string StoresAccount(string storeid, MySqlCommand cmd1 = null)
        {
            // Returns the DefAccount of the store whose id is storeid. IFNULL turns a NULL column
            // into "", and no match or any exception also gives "".
            MySqlDataReader tmp = null;
            string Account = "";
            try
            {
                string command = " SELECT ifnull(DefAccount,'')  " +
                                 " FROM stores AS str  " +
                                 " where str.storeid = @storeid " +
                                 " ORDER BY storeid;";


                // Runs on the shared command unless the caller passes one. Either way, the reader
                // is closed in finally.
                if (cmd1 == null)
                {
                    MySQLClass.cmd1.CommandText = command;
                    MySQLClass.cmd1.Parameters.Clear();
                    MySQLClass.cmd1.Parameters.AddWithValue("@storeid", storeid);
                    tmp = MySQLClass.cmd1.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = command;
                    cmd1.Parameters.Clear();
                    cmd1.Parameters.AddWithValue("@storeid", storeid);
                    tmp = cmd1.ExecuteReader();
                }

                if (tmp.Read())
                {
                    Account = tmp.GetValue<string>(0);
                }
            }
            catch {}
            finally { if (tmp != null) tmp.Close(); }            
            return Account;

        }


        //Gets the F default account of the store
        public static string FStoresAccount(string storeid, MySqlCommand cmd1 = null)
        {
            // Same lookup as StoresAccount, but it returns FDefAccount. It gives "" for a NULL
            // column, no match or any error.
            MySqlDataReader tmp = null;
            string Account = "";
            try
            {
                string command = " SELECT ifnull(FDefAccount,'')  " +
                                 " FROM stores AS str  " +
                                 " where str.storeid = @storeid " +
                                 " ORDER BY storeid;";


                if (cmd1 == null)
                {
                    MySQLClass.cmd1.CommandText = command;
                    MySQLClass.cmd1.Parameters.Clear();
                    MySQLClass.cmd1.Parameters.AddWithValue("@storeid", storeid);
                    tmp = MySQLClass.cmd1.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = command;
                    cmd1.Parameters.Clear();
                    cmd1.Parameters.AddWithValue("@storeid", storeid);
                    tmp = cmd1.ExecuteReader();
                }

                if (tmp.Read())
                {
                    Account = tmp.GetValue<string>(0);
                }
            }
            catch { }
            finally { if (tmp != null) tmp.Close(); }
            return Account;

        }

        public static string retreiveStoreId(string storestring)
        {
            // Returns the id of the first store whose StoreString equals storestring, as text. Any
            // exception, including one raised while reading the value, leaves the result as "". No
            // match also gives "".
            MySqlDataReader tmp = null;
            string storeid = "";
            try
            {
                string command = " SELECT storeid   " +
                                 " FROM stores  " +
                                 " where storestring = @storestring ";
                               


                MySQLClass.cmd1.CommandText = command;
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@storestring", storestring);
                tmp = MySQLClass.cmd1.ExecuteReader();

                if (tmp.Read())
                {
                    storeid = tmp.GetValue<string>(0);
                }
            }
            catch { }
            finally { if (tmp != null) tmp.Close(); }
            return storeid;

        }

        //Gets the store account whose column starts with the passed name
        //string is the name value
        //string is the storeid
        public static string StoresAccountByNAME(string name, string storeid, MySqlCommand cmd1 = null)
        {
            MySqlDataReader tmp = null;
            string Account = "";
            // The name chooses which account column to read. Upper-casing it makes the check
            // case-insensitive, so "rs" passes as "RS".
            string prefix = (name ?? "").ToUpperInvariant();
            // Only "", "S", "RB", "RS" and "F" pass; any other name returns "" without running a
            // query. This check is what keeps the concatenation below limited to the five account
            // columns.
            if (prefix != "" && prefix != "S" && prefix != "RB" && prefix != "RS" && prefix != "F")
                return Account;
            try
            {
                // The name as passed, not the upper-cased prefix, is concatenated. "rs" gives
                // rsDefAccount, which MySQL reads as RSDefAccount because column names are
                // case-insensitive. A null name concatenates as nothing and reads DefAccount.
                string command = " SELECT ifnull(" + name + "DefAccount,'')  " +
                                 " FROM stores AS str  " +
                                 " where str.storeid = @storeid " +
                                 " ORDER BY storeid;";
                if (cmd1 == null)
                {
                    MySQLClass.cmd1.CommandText = command;
                    MySQLClass.cmd1.Parameters.Clear();
                    MySQLClass.cmd1.Parameters.AddWithValue("@storeid", storeid);
                    tmp = MySQLClass.cmd1.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = command;
                    cmd1.Parameters.Clear();
                    cmd1.Parameters.AddWithValue("@storeid", storeid);
                    tmp = cmd1.ExecuteReader();
                }

                // Only the first row is read. The result is "" for a NULL column, no matching
                // store or any exception.
                if (tmp.Read())
                {
                    Account = tmp.GetValue<string>(0);
                }
            }
            catch { }
            finally { if (tmp != null) tmp.Close(); }
            return Account;
        }

        /// <summary>
        /// Runs REPAIR TABLE on stores. Errors are swallowed and nothing is returned, so the caller
        /// cannot tell whether the repair ran.
        /// </summary>
        public static void Repair()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "REPAIR TABLE stores;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
        }

        public static bool CheckExist(string StoreId)
        {
            try
            {
                // EXISTS always yields exactly one row holding 0 or 1, so HasRows is true whenever
                // the query runs. The method returns true only when that value is 1.
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM stores WHERE storeId = @StoreId)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@StoreId", StoreId);
                MySqlDataReader tb = MySQLClass.cmd1.ExecuteReader();
                if (tb.HasRows)
                {
                    tb.Read();
                    int Answer = tb.GetInt32(0);
                    tb.Close();
                    if (Answer == 1)
                        return true;
                    return false;
                }
            }
            catch (MySqlException ex)
            {
                // A MySqlException is reported as false, the same result as a store that does not
                // exist. Other exception types are not caught and reach the caller.
                return false;
            }
            return false;
        }
    }
}
