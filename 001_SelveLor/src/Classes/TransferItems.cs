/*
 * Stores and reads transfer records in the transferitems table and keeps links between pairs of
 * accounts in the accountrelations table. Each transfer record ties a buy invoice to a sell
 * invoice, and it is listed with the stores found on those invoices' detail lines. Every query
 * goes through the one shared command MySQLClass.cmd1: each method rewrites its CommandText and
 * most clear and refill its Parameters, so calls must run one at a time, and an open reader must
 * be closed before the command is reused. SendD picks the invoice and money table names from
 * IsActive, and the invoice names are later passed to Invoices.retreiveInvoice when invoices are
 * reloaded. Account relations are written as two mirrored rows, and the lookup and delete queries
 * match either direction.
 */
using System;
using System.Collections.Generic;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System.Data;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// Holds one transferitems row together with the two invoice objects it points to. It also
    /// holds the table names used to load those invoices.
    /// </summary>
    public class TransferItems
    {
        public long TransferItemId { get; set; }
        public string TransferItemString { get; set; }
        public long InvoiceBuyId { get; set; }
        public long InvoiceSellId { get; set; }
        public DateTime TransferItemDate { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Compared only with 'Y': any other value selects the Production-suffixed tables in SendD.
        /// It is also stored as a one-character string and filters the listing in
        /// GetAllTransferItems.
        /// </summary>
        public char IsActive { get; set; }

        /// <summary>
        /// Loaded objects for the ids below. Insert copies their InvoiceId into
        /// InvoiceBuyId/InvoiceSellId, and Update and GetTransferItemsByTransferItemId replace them
        /// by reloading from the database.
        /// </summary>
        public Invoices InvoiceBuy { get; set; }
        public Invoices InvoiceSell { get; set; }

        /// <summary>
        /// Set only by SendD. Changing IsActive alone leaves these names as they were until SendD
        /// runs again.
        /// </summary>
        public string InvoiceTable { get; set; }
        public string InvoicesDetTable { get; set; }
        public string MoneyTable { get; set; }
        public string MoneyDetTable { get; set; }

        /// <summary>
        /// Maps IsActive to one of two fixed sets of four table names: 'Y' gives Invoices,
        /// InvoicesDet, Money and MoneyDet. Every other value, such as 'N' or a blank char, gives
        /// the same names with a Production suffix.
        /// </summary>
        public void SendD()
        {
            if (IsActive == 'Y')
            {
                InvoiceTable = "Invoices";
                InvoicesDetTable = "InvoicesDet";
                MoneyTable = "Money";
                MoneyDetTable = "MoneyDet";
            }
            else
            {
                InvoiceTable = "InvoicesProduction";
                InvoicesDetTable = "InvoicesDetProduction";
                MoneyTable = "MoneyProduction";
                MoneyDetTable = "MoneyDetProduction";
            }
        }

        /// <summary>
        /// Defaults to 'Y' and a date of now, with two empty Invoices objects. SendD runs last so
        /// the table names already match the IsActive passed in.
        /// </summary>
        public TransferItems(char isactive = 'Y')
        {
            TransferItemId = 0;
            IsActive = isactive;
            TransferItemDate = DateTime.Now;

            InvoiceBuy = new Invoices();
            InvoiceSell = new Invoices();

            Note = "";

            SendD();
        }

        /// <summary>
        /// Clears the shared command's parameters first, so no value from an earlier query lingers
        /// under the same name. Null strings are bound as empty strings, and the date is bound as
        /// text in GlobalVars.DateTimeFormat. TransferItemId is bound for every caller, although
        /// only the UPDATE statements use it, in their WHERE clause.
        /// </summary>
        private void AddTransferParameters()
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@TransferItemString", TransferItemString ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@InvoiceBuyId", InvoiceBuyId);
            MySQLClass.cmd1.Parameters.AddWithValue("@InvoiceSellId", InvoiceSellId);
            MySQLClass.cmd1.Parameters.AddWithValue("@TransferItemDate", TransferItemDate.ToString(GlobalVars.DateTimeFormat));
            MySQLClass.cmd1.Parameters.AddWithValue("@Note", Note ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@IsActive", IsActive.ToString());
            MySQLClass.cmd1.Parameters.AddWithValue("@TransferItemId", TransferItemId);
        }

        /// <summary>
        /// Inserts a new row and stores the generated key in TransferItemId. It returns false after
        /// a MySqlException, and a failing ROLLBACK is swallowed as well.
        /// </summary>
        public bool Insert()
        {
            try
            {
                // The ids come from the attached invoice objects when present, so an invoice saved
                // earlier (for example with InvoiceId 57) links the new row to 57. Any id set
                // directly is overwritten.
                if (InvoiceBuy != null)
                {
                    InvoiceBuyId = InvoiceBuy.InvoiceId;
                }
                if (InvoiceSell != null)
                {
                    InvoiceSellId = InvoiceSell.InvoiceId;
                }

                AddTransferParameters();
                // All four statements run as one batch. ExecuteScalar returns the first column of
                // the first result set, and the INSERT yields no rows, so that value is the key
                // from SELECT LAST_INSERT_ID(). The COMMIT is sent afterwards as a separate
                // command.
                MySQLClass.cmd1.CommandText = "START TRANSACTION;";
                MySQLClass.cmd1.CommandText += "INSERT INTO transferitems VALUES (null,@TransferItemString," +
                                               "@InvoiceBuyId,@InvoiceSellId," +
                                               "@TransferItemDate,@Note," +
                                               "@IsActive );";

                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                TransferItemId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                MySQLClass.cmd1.CommandText = "COMMIT;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                try
                {
                    MySQLClass.cmd1.CommandText = "ROLLBACK;";
                    MySQLClass.cmd1.ExecuteNonQuery();
                }
                catch (MySqlException)
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Same insert and transaction handling as Insert, but the ids are taken from InvoiceBuyId
        /// and InvoiceSellId as they stand. The InvoiceBuy and InvoiceSell objects are not read.
        /// </summary>
        public bool InsertSTN()
        {
            try
            {
                AddTransferParameters();
                MySQLClass.cmd1.CommandText = "START TRANSACTION;";
                MySQLClass.cmd1.CommandText += "INSERT INTO transferitems VALUES (null,@TransferItemString," +
                                               "@InvoiceBuyId,@InvoiceSellId," +
                                               "@TransferItemDate,@Note," +
                                               "@IsActive );";

                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                TransferItemId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                MySQLClass.cmd1.CommandText = "COMMIT;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                try
                {
                    MySQLClass.cmd1.CommandText = "ROLLBACK;";
                    MySQLClass.cmd1.ExecuteNonQuery();
                }
                catch (MySqlException)
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Overwrites every column of the row matching TransferItemId and then reloads both
        /// invoices into InvoiceBuy and InvoiceSell. No transaction is opened here. A
        /// MySqlException from the update or the reloads returns false, and the update may already
        /// be applied by then.
        /// </summary>
        public bool Update()
        {
            try
            {
                AddTransferParameters();
                MySQLClass.cmd1.CommandText = "UPDATE transferitems SET " + "TransferItemString = " +
                                              "@TransferItemString," + "TransferItemDate = " +
                                              "@TransferItemDate," + "Note = " +
                                              "@Note," + "InvoiceBuyId= @InvoiceBuyId, " + "InvoiceSellId= " +
                                              "@InvoiceSellId, " + "IsActive= @IsActive" +
                                              " " + "WHERE TransferItemId = @TransferItemId;";

                MySQLClass.cmd1.ExecuteNonQuery();

                // Uses the table names last set by SendD, so a record read with IsActive 'N'
                // reloads from InvoicesProduction and InvoicesDetProduction.
                InvoiceBuy = Invoices.retreiveInvoice(InvoiceBuyId, MySQLClass.cmd1, InvoiceTable,
                    InvoicesDetTable);
                InvoiceSell = Invoices.retreiveInvoice(InvoiceSellId, MySQLClass.cmd1, InvoiceTable,
                    InvoicesDetTable);
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Same UPDATE as Update, but the invoice objects are left untouched, so InvoiceBuy and
        /// InvoiceSell may no longer match the stored ids.
        /// </summary>
        public bool UpdatesSTN()
        {
            try
            {
                AddTransferParameters();
                MySQLClass.cmd1.CommandText = "UPDATE transferitems SET " + "TransferItemString = " +
                                              "@TransferItemString," + "TransferItemDate = " +
                                              "@TransferItemDate," + "Note = " +
                                              "@Note," + "InvoiceBuyId = @InvoiceBuyId, " +
                                              "InvoiceSellId = @InvoiceSellId, " + "IsActive = @IsActive" +
                                              " " + "WHERE TransferItemId = @TransferItemId;";

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Deletes by TransferItemId without clearing parameters; the id is written into the SQL
        /// text. On success it resets TransferItemId to 0, so a later Insert starts a new record.
        /// </summary>
        public bool Delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM transferitems WHERE TransferItemId = '" +
                                              TransferItemId + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                TransferItemId = 0;
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Returns null when no row matches or reading fails. Every exception during the read is
        /// swallowed.
        /// </summary>
        public static TransferItems GetTransferItemsByTransferItemId(long transferItemId,
            string invoicetable = "invoices", string invoicedettable = "invoicesdet")
        {
            TransferItems Transfer = null;
            MySQLClass.cmd1.CommandText = "SELECT * FROM transferitems WHERE TransferItemId = " + transferItemId +
                                          " LIMIT 1;";
            // This query does not clear the shared parameters, so any left from the previous call
            // are still attached but unused.
            var reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (reader.Read())
                {
                    Transfer = FillTransferItemValues(reader);
                }
            }
            catch (Exception) { }
            finally
            {
                // The reader is closed before the invoices are loaded, because retreiveInvoice
                // runs its own queries on the same command and connection. The invoices are
                // skipped when Database.GlobalVars.STN is true, and the returned object then keeps
                // the empty invoices from its constructor.
                reader.Close();
                if (Transfer != null && !Database.GlobalVars.STN)
                {
                    Transfer.InvoiceBuy = Invoices.retreiveInvoice(Transfer.InvoiceBuyId, MySQLClass.cmd1, invoicetable, invoicedettable);
                    Transfer.InvoiceSell = Invoices.retreiveInvoice(Transfer.InvoiceSellId, MySQLClass.cmd1, invoicetable, invoicedettable);
                }
            }
            return Transfer;
        }

        private static TransferItems FillTransferItemValues(MySqlDataReader Reader)
        {
            // Built with 'Y', which sets the table names to the plain set before IsActive is
            // overwritten from the row; SendD is called again afterwards so the table names
            // match the stored IsActive.
            var TransferItems = new TransferItems('Y');

            // Columns are read by position, so the transferitems column order must stay id, text,
            // buy id, sell id, date, note, IsActive. The INSERT statements use the same order.
            var cIndex = 0;
            TransferItems.TransferItemId = Reader.GetInt64(cIndex++);
            TransferItems.TransferItemString = Reader.GetValue<string>(cIndex++);
            TransferItems.InvoiceBuyId = Reader.GetInt64(cIndex++);
            TransferItems.InvoiceSellId = Reader.GetInt64(cIndex++);
            TransferItems.TransferItemDate = Reader.GetDateTime(cIndex++);
            TransferItems.Note = Reader.GetValue<string>(cIndex++);
            TransferItems.IsActive = Reader.GetChar(cIndex++);
            TransferItems.SendD();

            return TransferItems;
        }

        /// <summary>
        /// Type is pasted into the column name: "Sell" reads InvoiceSellId and "Buy" reads
        /// InvoiceBuyId. When no row matches or any error occurs, the string "0" is returned.
        /// </summary>
        public static string GetInvoiceID(string TransferId, string Type = "Sell")
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@TransferId", TransferId);
            MySQLClass.cmd1.CommandText = "SELECT " + "Invoice" + Type + "Id " + Environment.NewLine +
                                          " FROM transferitems WHERE TransferItemId = @TransferId;";
            MySqlDataReader Reader = null;
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    return Reader.GetValue<string>(0);
                }
            }
            catch { }
            finally
            {
                if (Reader != null) Reader.Close();
            }

            return "0";
        }

        /// <summary>
        /// Copies the scalar fields one by one and passes each invoice through Invoices.CopyInvoice
        /// with false. The copy is built with the default 'Y' constructor before IsActive is
        /// copied.
        /// </summary>
        public static TransferItems CopyTransfer(TransferItems from)
        {
            var transfer = new TransferItems();
            transfer.TransferItemId = from.TransferItemId;
            transfer.TransferItemString = from.TransferItemString;
            transfer.InvoiceSellId = from.InvoiceSellId;
            transfer.InvoiceBuyId = from.InvoiceBuyId;
            transfer.Note = from.Note;
            transfer.TransferItemDate = from.TransferItemDate;
            transfer.IsActive = from.IsActive;
            transfer.InvoiceSell = Invoices.CopyInvoice(from.InvoiceSell, false);
            transfer.InvoiceBuy = Invoices.CopyInvoice(from.InvoiceBuy, false);
            return transfer;
        }

        /// <summary>
        /// Returns one display row per transfer dated between startDate and endDate, both days
        /// included, whose IsActive equals send. It returns null when the query fails or yields no
        /// table.
        /// </summary>
        public static DataTable GetAllTransferItems(DateTime startDate, DateTime endDate, char send = 'Y',
            string storeId = null, string storeId1 = null, string itemid = "")
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Send", send.ToString());
            string StoreCheck = "";
            // storeId filters on det1, the sell-side detail lines, and storeId1 filters on det,
            // the buy-side lines. An empty or whitespace value adds no filter.
            if (!string.IsNullOrWhiteSpace(storeId))
            {
                StoreCheck = "AND det1.StoreId = @StoreId ";
                MySQLClass.cmd1.Parameters.AddWithValue("@StoreId", storeId);
            }
            string StoreCheck1 = "";
            if (!string.IsNullOrWhiteSpace(storeId1))
            {
                StoreCheck1 = "AND det.StoreId = @StoreId1 ";
                MySQLClass.cmd1.Parameters.AddWithValue("@StoreId1", storeId1);
            }
            // The itemid argument is reused as SQL text. When given, it becomes an inner JOIN on
            // items that keeps only transfers whose buy-side detail lines contain that item. When
            // empty, nothing is added to the query.
            if (!string.IsNullOrWhiteSpace(itemid))
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", itemid);
                itemid = " JOIN items AS it ON it.itemid = det.theitemid AND it.itemid = @ItemId ";
            }
            var invoicetable = "invoices";
            var invoicedettable = "invoicesdet";
            // Only 'N' selects the lowercase production tables; every other send value uses
            // invoices and invoicesdet. Unlike SendD, a blank char here still uses the plain
            // tables.
            if (send == 'N')
            {
                invoicetable = "invoicesproduction";
                invoicedettable = "invoicesdetproduction";
            }
            DataSet DS = null;
            try
            {
                // The column aliases are display headings. The sell side's store fills the first
                // store column and the buy side's store the second. The joins give one row per
                // pair of detail lines: 3 buy lines and 3 sell lines give 9 rows, which DISTINCT
                // folds to one when they all share the same two stores. Dates are written into the
                // text in GlobalVars.DateOnlyFormat and compared through DATE(), so setting
                // startDate equal to endDate lists that single day.
                MySQLClass.cmd1.CommandText = "SELECT DISTINCT TransferItemId AS 'رقم الحركة', TransferItemString AS 'البيان', DATE_FORMAT(TransferItemDate, '%d-%m-%Y') AS 'التاريخ'" +
                                              Environment.NewLine +
                                              " , store1.StoreString AS 'من مخزن', store.StoreString AS 'الى مخزن' " +
                                              Environment.NewLine +
                                              " FROM transferitems AS ts LEFT JOIN " + invoicetable +
                                              " AS invoice ON ts.InvoiceBuyId = invoice.InvoiceId " +
                                              Environment.NewLine +
                                              " LEFT JOIN " + invoicedettable +
                                              " AS det ON invoice.InvoiceId = det.theInvoiceId " +
                                              Environment.NewLine +
                                              " LEFT JOIN " + invoicetable +
                                              " AS invoice1 ON ts.InvoiceSellId = invoice1.InvoiceId " +
                                              Environment.NewLine +
                                              " LEFT JOIN " + invoicedettable +
                                              " AS det1 ON invoice1.InvoiceId = det1.theInvoiceId " +
                                              Environment.NewLine +
                                              " LEFT JOIN stores AS store ON store.StoreId = det.StoreId " +
                                              Environment.NewLine +
                                              " LEFT JOIN stores AS store1 ON store1.StoreId = det1.StoreId " +
                                              Environment.NewLine +
                                              itemid + Environment.NewLine +
                                              " WHERE Date(ts.TransferItemDate) >= Date('" +
                                              startDate.ToString(GlobalVars.DateOnlyFormat) + "') " + Environment.NewLine +
                                              " And Date(ts.TransferItemDate) <= Date('" +
                                              endDate.ToString(GlobalVars.DateOnlyFormat) + "') " + Environment.NewLine +
                                              StoreCheck + StoreCheck1 + " AND ts.IsActive = @Send " +
                                              Environment.NewLine;

                // Newest first. Any exception while filling leaves DS null, and the method then
                // returns null instead of throwing.
                MySQLClass.cmd1.CommandText += " Order By ts.TransferItemDate DESC;";
                var DA = new MySqlDataAdapter(MySQLClass.cmd1);
                DS = new DataSet();
                DA.Fill(DS);
            }
            catch (Exception) { }

            if (DS == null) return null;
            if (DS.Tables.Count > 0)
                return DS.Tables[0];
            return null;
        }
    }

    /// <summary>
    /// Names a link between two account ids. AddAccountRelation stores each link in both
    /// directions, so lookups and deletes can start from either account.
    /// </summary>
    public class AccountRelation
    {

        public string AccountId { get; set; }
        public string AccountId_Related { get; set; }
        public string RelationName { get; set; }

        public AccountRelation()
        {
            AccountId = "";
            AccountId_Related = "";
            RelationName = "";
        }

        /// <summary>
        /// Changes AccountID on every row holding the current AccountId, then records the new id in
        /// this object. Rows that hold the old id in AccRelated_ID are not changed, so the mirrored
        /// rows keep pointing to the old id.
        /// </summary>
        public bool UpdateAccountId(string AccountID)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@NewAccountId", AccountID);
                MySQLClass.cmd1.Parameters.AddWithValue("@OldAccountId", AccountId);
                MySQLClass.cmd1.CommandText = "UPDATE accountrelations SET AccountID = @NewAccountId WHERE AccountID = @OldAccountId" +
                                              ";";
                MySQLClass.cmd1.ExecuteNonQuery();
                AccountId = AccountID;
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// EXISTS gives 0 or 1, so this returns true only for 1. It returns false when there is no
        /// row or a MySqlException occurs.
        /// </summary>
        public bool CheckExist(string AccountID)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountID);
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM accountrelations WHERE AccountID = @AccountId)";
                var Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.HasRows)
                {
                    Reader.Read();
                    int Result_Of_Query = Reader.GetInt32(0);
                    Reader.Close();
                    if (Result_Of_Query == 1) return true;
                    return false;
                }
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Each heading comes from getLangStr, falling back to a fixed Arabic label when the lookup
        /// returns null. Headings are pasted inside single quotes as column aliases. Only rows
        /// whose AccountID equals accountId are listed, so each mirrored pair shows up once. Errors
        /// are not caught here and reach the caller.
        /// </summary>
        public static DataTable GetAccountRelations(string accountId)
        {
            string Header_AccountID = Global.Functions.getLangStr("AccountId", "") == null ? " رقم حساب " : Global.Functions.getLangStr("AccountId", "");
            string Header_AccountName = Global.Functions.getLangStr("AccountName", "") == null ? " اسم حساب " : Global.Functions.getLangStr("AccountName", "");
            string Header_SecAccountID = Global.Functions.getLangStr("SecondAccountNum", "") == null ? " رقم ثاني " : Global.Functions.getLangStr("SecondAccountNum", "");
            string Header_SecAccountName = Global.Functions.getLangStr("SecondAccountName", "") == null ? " اسم الثاني " : Global.Functions.getLangStr("SecondAccountName", "");
            string Header_Relation = Global.Functions.getLangStr("Relation", "") == null ? " علاقة " : Global.Functions.getLangStr("Relation", "");

            string fullQuery = "SELECT AccRln.AccountID AS '" + Header_AccountID + "', Account.AccountString as '" + Header_AccountName + "', AccRln.AccRelated_ID AS '" + Header_SecAccountID + "', Account2.AccountString as '" + Header_SecAccountName + "', AccRln.RelationName As '" + Header_Relation + "' ";
            DataSet DS = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", accountId);
            MySQLClass.cmd1.CommandText = fullQuery +
                                          " FROM accountrelations AS AccRln LEFT JOIN accounts AS Account ON AccRln.AccountID = Account.AccountId LEFT JOIN accounts AS Account2 ON Account2.AccountId =  AccRln.AccRelated_ID WHERE AccRln.AccountID = @AccountId";
            var DA = new MySqlDataAdapter(MySQLClass.cmd1);
            DS = new DataSet();
            DA.Fill(DS);
            return DS.Tables[0];

        }

        public static bool AddAccountRelation(AccountRelation accountRelation)
        {
            bool Result = true;
            try
            {
                // CommandText is set before the parameters are cleared and added. This order works
                // because parameters are bound only when ExecuteNonQuery runs. Any exception
                // returns false; otherwise the result is true.
                MySQLClass.cmd1.CommandText = GenerateInsertQuery(accountRelation);
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", accountRelation.AccountId);
                MySQLClass.cmd1.Parameters.AddWithValue("@RelatedId", accountRelation.AccountId_Related);
                MySQLClass.cmd1.Parameters.AddWithValue("@RelationName", accountRelation.RelationName);
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return Result;
        }

        /// <summary>
        /// Matches the pair in either order. After a single AddAccountRelation call for A and B,
        /// this returns both the (A,B) row and the (B,A) row.
        /// </summary>
        public static List<AccountRelation> GetAccountRelationByAccountIdAndRelatedId(string accountId, string relatedId)
        {
            MySqlDataReader Reader;
            var accountRelations = new List<AccountRelation>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", accountId);
            MySQLClass.cmd1.Parameters.AddWithValue("@RelatedId", relatedId);
            MySQLClass.cmd1.CommandText = "SELECT * FROM accountrelations  WHERE (AccountID = @AccountId AND AccRelated_ID = @RelatedId) OR (AccRelated_ID = @AccountId AND AccountID = @RelatedId)";
            Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    AccountRelation value = null;
                    value = FillAccountRelationValues(Reader);
                    accountRelations.Add(value);
                }
            }
            catch (Exception) { }
            finally
            {
                Reader.Close();
            }
            return accountRelations;
        }

        /// <summary>
        /// Matches the account on either side. For every relation stored through
        /// AddAccountRelation, both mirrored rows come back, so A linked to B and C yields four
        /// entries.
        /// </summary>
        public static List<AccountRelation> GetAccountRelationByAccountId(string accountId)
        {
            MySqlDataReader Reader;
            var accountRelations = new List<AccountRelation>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", accountId);
            MySQLClass.cmd1.CommandText = "SELECT * FROM accountrelations  WHERE (AccountID = @AccountId ) OR (AccRelated_ID = @AccountId)";
            Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    AccountRelation value = null;
                    value = FillAccountRelationValues(Reader);
                    accountRelations.Add(value);
                }
            }
            catch (Exception) { }
            finally
            {
                Reader.Close();
            }
            return accountRelations;
        }

        /// <summary>
        /// Reads the first three columns by position in the order AccountID, AccRelated_ID,
        /// RelationName. The SELECT * queries depend on that column order in accountrelations.
        /// </summary>
        private static AccountRelation FillAccountRelationValues(MySqlDataReader Reader)
        {

            var accountRelation = new AccountRelation();
            var cIndex = 0;
            accountRelation.AccountId = Reader.GetValue<string>(cIndex++);
            accountRelation.AccountId_Related = Reader.GetValue<string>(cIndex++);
            accountRelation.RelationName = Reader.GetValue<string>(cIndex++);
            return accountRelation;
        }

        /// <summary>
        /// Removes both mirrored rows of a pair in one statement. It returns true even when no row
        /// matched, and false only on a MySqlException.
        /// </summary>
        public static bool Delete(string accountId, string relatedId)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", accountId);
                MySQLClass.cmd1.Parameters.AddWithValue("@RelatedId", relatedId);
                MySQLClass.cmd1.CommandText = "DELETE FROM accountrelations  WHERE (AccountID = @AccountId AND AccRelated_ID = @RelatedId) OR (AccRelated_ID = @AccountId AND AccountID = @RelatedId)";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Builds two INSERTs that reuse the same three parameters, with the two ids swapped in the
        /// second. One AddAccountRelation call therefore writes the (A,B) and (B,A) rows together.
        /// </summary>
        private static string GenerateInsertQuery(AccountRelation accountRelation)
        {
            string query = " ";
            try
            {
                query = "INSERT INTO accountrelations VALUES ( @AccountId, " +
                        "@RelatedId, @RelationName);";
                query += "INSERT INTO accountrelations VALUES ( @RelatedId, " +
                         "@AccountId, @RelationName);";
            }
            catch (Exception)
            {
                query = null;
            }
            return query;
        }
    }
}
