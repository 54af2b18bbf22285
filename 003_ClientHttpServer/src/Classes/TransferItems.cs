/*
 * Stores and queries stock-transfer records in the transferitems table, each linking a buy invoice
 * and a sell invoice. Every method uses the shared static MySQLClass.cmd1 command, so each one
 * clears or replaces its parameters and text before running, and calls must not overlap. The
 * instance methods write or delete one row and keep TransferItemId in step with the database. The
 * static methods read single values, map reader rows back into objects, or build a filtered
 * listing grid that joins invoices, invoice details and stores.
 */
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Global;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Linq;

namespace ClientHttpServer.Classes
{
    public class TransferItems
    {
        public long TransferItemId { get; set; }
        public string TransferItemString { get; set; }
        public long InvoiceBuyId { get; set; }
        public long InvoiceSellId { get; set; }
        public DateTime TransferItemDate { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// 'Y' selects the regular invoice and money tables and any other value selects the
        /// production tables. It is also written to and filtered on the IsActive column.
        /// </summary>
        public char IsActive { get; set; }
        public Invoices InvoiceBuy { get; set; }
        public Invoices InvoiceSell { get; set; }
        /// <summary>
        /// These four names reflect IsActive only as of the last SendD call. Changing IsActive
        /// afterwards does not update them until SendD runs again.
        /// </summary>
        public string InvoiceTable { get; set; }
        public string InvoicesDetTable { get; set; }
        public string MoneyTable { get; set; }
        public string MoneyDetTable { get; set; }

        /// <summary>
        /// Picks the table-name set from IsActive. Only the exact char 'Y' gives the regular
        /// tables, so 'N', 'y' or '\0' all give the production ones.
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
        /// SendD must run after IsActive is assigned, because it reads that field. A
        /// TransferItems('N') therefore starts with the production table names.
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
        /// Returns true with TransferItemId set to the new key, or false after trying a rollback.
        /// Only MySqlException is caught, so other exceptions still reach the caller.
        /// </summary>
        public bool Insert()
        {
            try
            {
                // The linked Invoices objects take priority over InvoiceBuyId and InvoiceSellId.
                // When either object is non-null, its InvoiceId overwrites the stored id before
                // the insert.
                if (InvoiceBuy != null)
                {
                    InvoiceBuyId = InvoiceBuy.InvoiceId;
                }
                if (InvoiceSell != null)
                {
                    InvoiceSellId = InvoiceSell.InvoiceId;
                }
                // Clearing first matters because cmd1 is shared. Parameters left over from an
                // earlier call would otherwise stay attached to this command.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@TransferItemString", TransferItemString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Note", Note ?? "");
                // The transaction start, the insert and the id query are sent as one batch. The
                // leading null lets the database assign TransferItemId, and the column order must
                // match the table layout.
                MySQLClass.cmd1.CommandText = "START TRANSACTION;";
                MySQLClass.cmd1.CommandText += "INSERT INTO transferitems VALUES ("
                    + "null,"
                    + "@TransferItemString," + InvoiceBuyId.ToString() + "," + InvoiceSellId.ToString() + ",'"
                    + TransferItemDate.ToString(HelperVars.DateTimeFormat) + "',"
                    + "@Note,'"
                    + IsActive.ToString()
                    + "' );";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // ExecuteScalar returns the first column of the first row produced, which comes
                // from SELECT LAST_INSERT_ID(). The earlier statements in the batch return no
                // rows.
                TransferItemId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                MySQLClass.cmd1.CommandText = "COMMIT;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException myex)
            {
                // The rollback is best effort. A failure here is swallowed so that the method
                // still returns false instead of throwing.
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
        }//end function Insert

        // insert with out id 
        public bool InsertSTN()
        {
            // Works the same way as Insert, except that InvoiceBuyId and InvoiceSellId are written
            // exactly as they stand. InvoiceBuy and InvoiceSell are never consulted, so the ids
            // must be set before calling.
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@TransferItemString", TransferItemString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Note", Note ?? "");
                MySQLClass.cmd1.CommandText = "START TRANSACTION;";
                MySQLClass.cmd1.CommandText += "INSERT INTO transferitems VALUES ("
                    + "null,"
                    + "@TransferItemString," + InvoiceBuyId.ToString() + "," + InvoiceSellId.ToString() + ",'"
                    + TransferItemDate.ToString(HelperVars.DateTimeFormat) + "',"
                    + "@Note,'"
                    + IsActive.ToString()
                    + "' );";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                TransferItemId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                MySQLClass.cmd1.CommandText = "COMMIT;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException myex)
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
        }//end function InsertSTN

        /// <summary>
        /// Overwrites every column of the row whose key is TransferItemId. It runs without a
        /// transaction and is not wrapped in one.
        /// </summary>
        public bool UpdatesSTN()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@TransferItemString", TransferItemString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Note", Note ?? "");
                // The invoice ids and IsActive are written as quoted literals. The update matches
                // on the current TransferItemId, so an id of 0 updates nothing.
                MySQLClass.cmd1.CommandText = "UPDATE transferitems SET "
                    + "TransferItemString = @TransferItemString"
                    + ",TransferItemDate = '" + TransferItemDate.ToString(HelperVars.DateTimeFormat)
                    + "',Note = @Note"
                    + ",InvoiceBuyId = '" + InvoiceBuyId
                    + "', InvoiceSellId = '" + InvoiceSellId
                    + "', IsActive = '" + IsActive
                    + "'"
                    + "WHERE TransferItemId = " + TransferItemId.ToString()
                    + ";";
                // The affected-row count is ignored, so the method returns true even when no row
                // matched the id.
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException myex)
            {
            }
            return false;
        }//end function UpdatesSTN

        /// <summary>
        /// On success the row is removed and TransferItemId is reset to 0. If a MySqlException
        /// occurs, the id keeps its value and the method returns false.
        /// </summary>
        public bool Delete()
        {
            try
            {
                //1- Delete Item
                MySQLClass.cmd1.CommandText = "DELETE FROM transferitems WHERE TransferItemId = '" + TransferItemId.ToString() + "';";
                // The command text is replaced but its parameters are not cleared. Any leftover
                // parameters are harmless here because the text references none.
                MySQLClass.cmd1.ExecuteNonQuery();
                //2- Reset Id
                TransferItemId = 0;
                return true;
            }
            catch (MySqlException myex)
            {
            }
            return false;
        }

        /// <summary>
        /// Reads columns by position in table order: id, text, buy id, sell id, date, note, flag.
        /// The reader must come from a query that returns exactly that column order.
        /// </summary>
        private static TransferItems FillTransferItemValues(MySqlDataReader Reader)
        {
            TransferItems theTransferItem = new TransferItems();
            int i = 0;
            theTransferItem.TransferItemId = Reader.GetInt64(i++);
            theTransferItem.TransferItemString = Reader.GetValue<string>(i++);
            theTransferItem.InvoiceBuyId = Reader.GetInt64(i++);
            theTransferItem.InvoiceSellId = Reader.GetInt64(i++);
            theTransferItem.TransferItemDate = Reader.GetDateTime(i++);
            theTransferItem.Note = Reader.GetValue<string>(i++);
            // The constructor has already run SendD with the default 'Y'. Assigning IsActive here
            // does not change the table names held by the returned object.
            theTransferItem.IsActive = Reader.GetChar(i++);
            return theTransferItem;
        }//end function FillTransferItemValues

        //======================================================================================
        //GetInvoiceID
        public static string GetInvoiceID(string TransferId, string Type = "Sell")
        {
            // Type is placed into a column name, so only all-letter values are accepted. For
            // example, "Buy" reads InvoiceBuyId and "Sell" reads InvoiceSellId. An empty or null
            // Type passes the check and builds the column name InvoiceId.
            if (Type != null && !Type.All(char.IsLetter))
            {
                return "0";
            }
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@TransferId", TransferId);
            MySQLClass.cmd1.CommandText = "SELECT Invoice" + Type + "Id " + Environment.NewLine +
                " FROM transferitems WHERE TransferItemId = @TransferId;";
            MySqlDataReader MyReader = null;
            try
            {
                MyReader = MySQLClass.cmd1.ExecuteReader();
                if (MyReader.Read())
                {
                    // The first matching row's value is returned as a string. When no row matches,
                    // or any exception is thrown and then swallowed, the method falls through to
                    // "0".
                    return MyReader.GetValue<string>(0);
                }
            }
            catch { }
            finally
            {
                if (MyReader != null)
                {
                    MyReader.Close();
                }
            }
            return "0";
        }
        //======================================================================================
        //Get All Transferitems
        // Show TransferItems
        public static DataTable GetAllTransferItems(DateTime startDate, DateTime endDate, char send = 'Y', string storeId = null, string storeId1 = null, string itemid = "")
        {
            // Parameters are added only for the filters in use. The matching SQL fragments stay
            // empty otherwise, so unused filters leave the query unchanged.
            MySQLClass.cmd1.Parameters.Clear();
            string store22 = "";
            // storeId filters the sell invoice's detail store (det1), which feeds the source-store
            // column. storeId1 filters the buy invoice's store (det), which feeds the destination
            // column.
            if (!string.IsNullOrWhiteSpace(storeId))
            {
                store22 = "AND det1.StoreId = @storeId ";
                MySQLClass.cmd1.Parameters.AddWithValue("@storeId", storeId);
            }
            string store11 = "";
            if (!string.IsNullOrWhiteSpace(storeId1))
            {
                store11 = "AND det.StoreId = @storeId1 ";
                MySQLClass.cmd1.Parameters.AddWithValue("@storeId1", storeId1);
            }
            // itemid is reused to hold an inner join on items. This keeps only transfers whose
            // buy-invoice details contain that item.
            if (!string.IsNullOrWhiteSpace(itemid))
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@itemid", itemid);
                itemid = " JOIN items AS it ON it.itemid = det.theitemid AND it.itemid = @itemid ";
            }
            string invoicesTable = "invoices";
            string invoicesDetTable = "invoicesdet";
            // send chooses both the invoice table pair and the IsActive value matched in WHERE, so
            // 'N' pairs production invoices with 'N' transfers.
            if (send == 'N')
            {
                invoicesTable = "invoicesproduction";
                invoicesDetTable = "invoicesdetproduction";
            }


            DataSet dataSet = null;
            try
            {
                // Joining detail lines repeats each transfer once per line, and DISTINCT collapses
                // those repeats. Dates are compared through Date() so that both range ends include
                // whole days.
                MySQLClass.cmd1.CommandText = "SELECT DISTINCT TransferItemId AS 'رقم الحركة', TransferItemString AS 'البيان', DATE_FORMAT(TransferItemDate, '%d-%m-%Y') AS 'التاريخ'" + Environment.NewLine +
                    " , store1.StoreString AS 'من مخزن', store.StoreString AS 'الى مخزن' " + Environment.NewLine +
                    " FROM transferitems AS ts LEFT JOIN " + invoicesTable + " AS invoice ON ts.InvoiceBuyId = invoice.InvoiceId " + Environment.NewLine +
                    " LEFT JOIN " + invoicesDetTable + " AS det ON invoice.InvoiceId = det.theInvoiceId " + Environment.NewLine +
                    " LEFT JOIN " + invoicesTable + " AS invoice1 ON ts.InvoiceSellId = invoice1.InvoiceId " + Environment.NewLine +
                    " LEFT JOIN " + invoicesDetTable + " AS det1 ON invoice1.InvoiceId = det1.theInvoiceId " + Environment.NewLine +
                    " LEFT JOIN stores AS store ON store.StoreId = det.StoreId " + Environment.NewLine +
                    " LEFT JOIN stores AS store1 ON store1.StoreId = det1.StoreId " + Environment.NewLine +
                    itemid + Environment.NewLine +
                    " WHERE Date(ts.TransferItemDate) >= Date('" + startDate.ToString(HelperVars.DateOnlyFormat) + "') " + Environment.NewLine +
                    " And Date(ts.TransferItemDate) <= Date('" + endDate.ToString(HelperVars.DateOnlyFormat) + "') " + Environment.NewLine +
                    store22 +
                    store11 +
                    " AND ts.IsActive = '" + send.ToString() + "' " + Environment.NewLine;
                MySQLClass.cmd1.CommandText += " Order By ts.TransferItemDate DESC;";
                MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
                dataSet = new DataSet();
                adapter.Fill(dataSet);
            }
            catch (Exception myex)
            {
            }
            // null means the query failed, because the exception is swallowed and the DataSet is
            // never built. A successful query with no matches still returns an empty table.
            if (dataSet == null) return null;
            if (dataSet.Tables.Count > 0)
            {
                return (dataSet.Tables[0]);
            }
            else
            {
                return null;
            }

        }//end function GetAllTransferItems

    }
}
