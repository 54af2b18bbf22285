/*
 * Maps rows of the MySQL itemserials table to ItemSerial objects and runs inserts, updates,
 * deletes, lookups and exports for them by building SQL text and executing it on a MySqlCommand.
 * Most methods take an optional command and otherwise fall back to the shared
 * Database.MySQLClass.cmd1, overwriting its CommandText, so a call has to finish and close its
 * reader before the next call reuses that command. String arguments are mostly passed through
 * SqlEscape before being concatenated, and numbers are written with ToString. Rows come back
 * through FillItemserialValues, which reads columns by position in the order
 * CreateItemSerialMYSQLQuery defines. A serial counts as free while UsedInvoice and
 * UsedInvoiceDetId are both 0; writing another invoice's ids into them marks it as consumed, and
 * zeroing them frees it again.
 */
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Global;

using MySql.Data.MySqlClient;

using System;
using System.Collections.Generic;

using static ClientHttpServer.Global.Enums;

namespace ClientHttpServer.Classes
{
    /// <summary>
    /// ItemSerials The table contains the data of the Itemserials of the invoices
    /// SerialString The label of the serial
    /// InvoiceId the id of the invoice
    /// InvoiceDetId the id of the invoice detailts
    /// ItemId the id of the item
    /// Status the operation type of the invoice
    /// Enddate The enddate of this product
    /// UsedInvoice the id of the invoice BILL used this serial
    /// UsedInvoiceDetId the id of the invoice detailts bill used this serial
    /// </summary>
    public class ItemSerial
    {
        /// <summary>
        /// Trimmed by FillItemserialValues when read, and trimmed again before it is written by
        /// Insert or matched in the WHERE clauses, so stored and compared serials carry no
        /// surrounding whitespace. It must be set before Insert, InsertString, Update, UpdateErr or
        /// Delete, because each of them calls Trim on it.
        /// </summary>
        public string SerialString { get; set; }
        /// <summary>
        /// Together with InvoiceDetId, SerialString and ItemId this forms the four-part row
        /// identity that Update and Delete put in their WHERE clause; the table itself declares no
        /// key.
        /// </summary>
        public Int64 InvoiceId { get; set; }
        public int InvoiceDetId { get; set; }
        public string ItemId { get; set; }
        /// <summary>
        /// The values the queries compare against are 'Buy', 'Sell', 'ReturnBuy' and 'ReturnSell'.
        /// The availability lookups offer Buy and ReturnSell rows for use, while lookups for a
        /// ReturnSell operation search Sell and ReturnBuy rows instead.
        /// </summary>
        public string Status { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// 0 means no other invoice has consumed this serial; otherwise it is that invoice's id,
        /// and UsedInvoiceDetId is the detail line inside it. Most availability filters test both
        /// fields against 0.
        /// </summary>
        public Int64 UsedInvoice { get; set; }
        public int UsedInvoiceDetId { get; set; }
        /// <summary>
        /// Sets UsedInvoice to 0, the value the queries treat as free. The other numeric fields
        /// keep their default 0 and the strings start as null, so the caller must fill SerialString
        /// before any method that trims it.
        /// </summary>
        public ItemSerial()
        {

            UsedInvoice = 0;

        }

        /// <summary>
        /// Turns null into an empty string, so a null ItemId or Status is stored or matched as ''
        /// and does not break the concatenation. Any other value goes through
        /// MySqlHelper.EscapeString, so quotes inside it stay within the SQL string literal it is
        /// wrapped in.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value is null ? "" : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Only returns the DDL text; the caller has to execute it. IF NOT EXISTS lets it run again
        /// without error. The column order here is the order Insert's positional VALUES list fills
        /// and the order FillItemserialValues reads by index, so adding or reordering a column
        /// means changing all three. No primary key or index is declared, so the table does not
        /// reject duplicate rows.
        /// </summary>
        public static string CreateItemSerialMYSQLQuery()
        {
            string CreateString = "CREATE TABLE IF NOT EXISTS ItemSerials" +
                "" +
                "(SerialString VARCHAR(300)" +
                ",InvoiceId BIGINT" +
                ",InvoiceDetId INT" +
                ",ItemId VARCHAR(100)" +
                ",Status VARCHAR(100)" +
                ",EndDate DATE" +
                ",UsedInvoice BIGINT" +
                ",UsedInvoiceDetId INT" +
                ") " +
                "ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            return CreateString;
        }
        /// <summary>
        /// Uses the given command or the shared cmd1. It places START TRANSACTION, the INSERT and
        /// COMMIT in one multi-statement CommandText and runs them with a single ExecuteNonQuery.
        /// It returns true on success. A MySqlException is swallowed and gives false; any other
        /// exception type reaches the caller.
        /// </summary>
        public bool Insert(MySqlCommand cmd1 = null)
        {
            if (cmd1 is null)
            {
                cmd1 = Database.MySQLClass.cmd1;
            }
            try
            {
                cmd1.CommandText = "START TRANSACTION;";
                // VALUES is positional with no column list, so the eight values must follow the
                // table's column order. UsedInvoice and UsedInvoiceDetId are written as quoted
                // strings, which MySQL converts to numbers for the BIGINT and INT columns. EndDate
                // is formatted with HelperVars.DateOnlyFormat to match the DATE column.
                cmd1.CommandText += "INSERT INTO itemserials VALUES (" +
                    "'" + SqlEscape(SerialString.Trim()) + "'" +
                    "," + InvoiceId.ToString() +
                    "," + InvoiceDetId.ToString() +
                    ",'" + SqlEscape(ItemId) + "'" +
                    ",'" + SqlEscape(Status) + "'" +
                    ",'" + EndDate.ToString(HelperVars.DateOnlyFormat) + "'" +
                    ", '" + UsedInvoice.ToString() + "'" +
                    ",'" + UsedInvoiceDetId.ToString() + "' );";
                cmd1.CommandText += "COMMIT;";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Produces the same INSERT statement as Insert but does not wrap it in a transaction or
        /// execute it. The trailing semicolon lets a caller join several of these strings into one
        /// batch command text.
        /// </summary>
        public string InsertString()
        {
            return "INSERT INTO itemserials VALUES (" +
                "'" + SqlEscape(SerialString.Trim()) + "'" +
                "," + InvoiceId.ToString() +
                "," + InvoiceDetId.ToString() +
                ",'" + SqlEscape(ItemId) + "'" +
                ",'" + SqlEscape(Status) + "'" +
                ",'" + EndDate.ToString(HelperVars.DateOnlyFormat) + "'" +
                 ", '" + UsedInvoice.ToString() + "'" +
                    ",'" + UsedInvoiceDetId.ToString() + "' );";
        }
        /// <summary>
        /// Finds the row by its four identity fields (trimmed SerialString, InvoiceId,
        /// InvoiceDetId, ItemId) and rewrites only Status, EndDate, UsedInvoice and
        /// UsedInvoiceDetId. The affected-row count is not checked, so the method returns true even
        /// when no row matches, for example after a key field on the object has changed. If several
        /// rows share the four values, all of them are updated.
        /// </summary>
        public bool Update(MySqlCommand cmd1 = null)
        {
            if (cmd1 is null)
            {
                cmd1 = Database.MySQLClass.cmd1;
            }

            try
            {
                cmd1.CommandText = "UPDATE itemserials SET " +
                    " Status = '" + SqlEscape(Status) + "'" +
                    ", EndDate = '" + EndDate.ToString(HelperVars.DateOnlyFormat) + "'" +
                    ", UsedInvoice = '" + UsedInvoice.ToString() + "'" +
                    ", UsedInvoiceDetId = '" + UsedInvoiceDetId.ToString() + "' " +
                 " WHERE SerialString = '" + SqlEscape(SerialString.Trim()) + "' " +
                 " AND InvoiceId = '" + InvoiceId.ToString() + "' " +
                 " AND InvoiceDetId = '" + InvoiceDetId.ToString() + "' " +
                 " AND ItemId ='" + SqlEscape(ItemId) + "'" +
                 ";";

                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {

            }
            return false;
        }
        /// <summary>
        /// Works like Update, but InvoiceDetId moves into the SET list and out of the WHERE clause,
        /// so the match uses only serial, invoice and item. Every row with that serial and item in
        /// the invoice takes the object's detail id. It always uses the shared cmd1 and returns
        /// false only on a MySqlException.
        /// </summary>
        public bool UpdateErr()
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = "UPDATE itemserials SET " +
                 " InvoiceDetId = '" + InvoiceDetId.ToString() + "', " +
                 " Status = '" + SqlEscape(Status) + "'" +
                 ", EndDate = '" + EndDate.ToString(HelperVars.DateOnlyFormat) + "'" +
                 ", UsedInvoice = '" + UsedInvoice.ToString() + "'" +
                 ", UsedInvoiceDetId = '" + UsedInvoiceDetId.ToString() + "' " +
                 " WHERE SerialString = '" + SqlEscape(SerialString.Trim()) + "' " +
                 " AND InvoiceId = '" + InvoiceId.ToString() + "' " +
                 " AND ItemId ='" + SqlEscape(ItemId) + "'" +
                 ";";

                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {

            }
            return false;
        }

        /// <summary>
        /// Empties the whole table through the shared command. Every exception type is swallowed
        /// and nothing is returned, so the caller cannot tell whether the delete ran.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = "DELETE FROM itemserials;";
                Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Frees serials whose consumption record has disappeared. its2 holds Buy or ReturnSell
        /// rows whose UsedInvoice equals InvoiceId. The LEFT JOIN looks for a row its1 in that
        /// invoice with the same serial, item and detail id, and ISNULL keeps only the its2 rows
        /// that found none. Example: serial S bought in invoice 10 carries UsedInvoice 25 and
        /// UsedInvoiceDetId 3; if invoice 25 has no itemserials row for S on detail 3, S is
        /// selected and reset to 0/0.
        /// </summary>
        public static bool UpdateConnection(string InvoiceId)
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = "SELECT its2.* " +
                 "FROM itemserials AS its2 " +
                 "LEFT JOIN itemserials AS its1 " +
                 "ON its1.invoiceid = its2.usedinvoice AND " +
                 "its1.invoicedetid = its2.usedinvoicedetid AND " +
                 "its2.serialstring = its1.serialstring AND " +
                 "its2.itemid = its1.itemid " +
                 "WHERE its2.usedinvoice = '" + SqlEscape(InvoiceId) + "' " +
                 "AND ISNULL(its1.serialstring) AND " +
                 "(its2.status ='Buy' OR its2.status ='ReturnSell');";

                List<ItemSerial> InvoiceSerial = new List<ItemSerial>();
                // All rows are collected and the reader is closed before any Update runs. Update
                // reuses the same shared cmd1, and a MySQL connection cannot run another command
                // while a data reader on it is still open.
                MySqlDataReader Reader2 = Database.MySQLClass.cmd1.ExecuteReader();
                while (Reader2.Read())
                {
                    InvoiceSerial.Add(FillItemserialValues(Reader2));
                }
                Reader2.Close();

                // Each Update catches its own MySqlException and returns false, and that result is
                // ignored here, so this method still returns true when some rows were not freed.
                for (int i = 0; i < InvoiceSerial.Count; i++)
                {
                    InvoiceSerial[i].UsedInvoice = 0;
                    InvoiceSerial[i].UsedInvoiceDetId = 0;
                    InvoiceSerial[i].Update();
                }
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Deletes the rows that match all four identity fields, using the shared cmd1. It returns
        /// true whenever the statement runs, including when no row matched.
        /// </summary>
        public bool Delete()
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = "DELETE " +
                    "FROM itemserials " +
                    "WHERE SerialString = '" + SqlEscape(SerialString.Trim()) + "' " +
                    "AND InvoiceId ='" + InvoiceId.ToString() + "' " +
                    "AND InvoiceDetId ='" + InvoiceDetId.ToString() + "' " +
                    "AND ItemId = '" + SqlEscape(ItemId) + "';";
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {

            }
            return false;
        }

        /// <summary>
        /// Replaces ItemId OldId with NewId on every row that has it, through the shared command.
        /// Every exception type is swallowed and there is no return value.
        /// </summary>
        public static void UpdateItemId(string OldId, string NewId)
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = "UPDATE itemserials" +
                  " SET " +
                  "ItemId = '" + SqlEscape(NewId) + "' " +
                  "WHERE ItemId = '" + SqlEscape(OldId) + "';";
                Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Looks up a Buy or ReturnSell row with this serial that is free. When usedInvoiced is
        /// above 0, rows already consumed by that invoice also qualify, so serials the invoice has
        /// claimed still count as available to it. ItemId is not filtered, so a row of another item
        /// with the same serial string can match. LIMIT 1 returns just one row if several qualify.
        /// The result is null when nothing matches.
        /// </summary>
        public static ItemSerial GetItemserialAvailable(string serialString, Int64 usedInvoiced = 0, MySqlCommand cmd = null)
        {
            if (cmd is null)
            {
                cmd = Database.MySQLClass.cmd1;
            }
            ItemSerial TheItemserial = null;

            if (usedInvoiced > 0)
            {
                cmd.CommandText = "SELECT * FROM  itemserials WHERE SerialString = '" + SqlEscape(serialString.Trim()) + "' AND" +
                    " (Status = 'Buy' OR Status = 'ReturnSell') AND ( UsedInvoice = 0 OR UsedInvoice = " + usedInvoiced.ToString() + ") LIMIT 1;";
            }
            else
            {
                cmd.CommandText = "SELECT * FROM  itemserials WHERE SerialString = '" + SqlEscape(serialString.Trim()) + "' AND" +
                    " (Status = 'Buy' OR Status = 'ReturnSell') AND ( UsedInvoice = 0 ) LIMIT 1;";
            }
            // ExecuteReader sits outside the try, so a failure to run the query reaches the
            // caller. Only errors while reading are swallowed, and those leave the result null.
            // The finally block closes the reader so the shared command can be reused.
            MySqlDataReader Reader = cmd.ExecuteReader();
            try
            {

                if (Reader.Read())
                {
                    TheItemserial = FillItemserialValues(Reader);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return TheItemserial;
        }

        /// <summary>
        /// Requires an exact match on both UsedInvoice and UsedInvoiceDetId, restricted to Buy or
        /// ReturnSell rows. Passing 0 and 0 therefore returns a free serial. It always uses the
        /// shared cmd1.
        /// </summary>
        public static ItemSerial GetItemserialUsed(string serialString, Int64 usedInvoiced, int usedInvoiceDetId)
        {
            ItemSerial TheItemserial = null;

            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM  itemserials WHERE SerialString = '" + SqlEscape(serialString.Trim()) + "' " +
                "AND (Status = 'Buy' OR Status = 'ReturnSell') AND UsedInvoice = " + usedInvoiced.ToString() + " AND UsedInvoiceDetId = " +
                usedInvoiceDetId.ToString() +
                "   LIMIT 1;";
            MySqlDataReader Reader = Database.MySQLClass.cmd1.ExecuteReader();
            try
            {

                if (Reader.Read())
                {
                    TheItemserial = FillItemserialValues(Reader);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return TheItemserial;
        }

        /// <summary>
        /// Type is placed into the WHERE clause exactly as given, so it has to be a complete SQL
        /// condition like the default. The two used fields are each tested separately against 0 or
        /// the given value. For example, usedInvoiced 25 with usedInvoiceDetId 3 also matches a row
        /// whose UsedInvoice is 0 and UsedInvoiceDetId is 3.
        /// </summary>
        public static ItemSerial GetItemserialAvailable(string serialString, Int64 usedInvoiced, int usedInvoiceDetId, string Type = "(Status = 'Buy' OR Status = 'ReturnSell')", MySqlCommand cmd = null)
        {
            if (cmd is null)
            {
                cmd = Database.MySQLClass.cmd1;
            }
            ItemSerial TheItemserial = null;

            cmd.CommandText = "SELECT * FROM  itemserials WHERE SerialString = '" + SqlEscape(serialString.Trim()) + "' " +
                " AND " + Type + " " +
                "AND (UsedInvoice = '0' OR UsedInvoice = '" + usedInvoiced.ToString() + "') " +
                "AND (UsedInvoiceDetId ='0' OR UsedInvoiceDetId = '" + usedInvoiceDetId.ToString() + "') " +
                "  LIMIT 1;";
            MySqlDataReader Reader = cmd.ExecuteReader();
            try
            {

                if (Reader.Read())
                {
                    TheItemserial = FillItemserialValues(Reader);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return TheItemserial;
        }

        /// <summary>
        /// Same matching as the string-Type overload, but the status condition comes from a numeric
        /// code, and the row must also belong to itemid.
        /// </summary>
        public static ItemSerial GetItemserialAvailableNew(string itemid, string serialString, Int64 usedInvoiced, int usedInvoiceDetId, int Type, MySqlCommand cmd = null)
        {
            if (cmd is null)
            {
                cmd = Database.MySQLClass.cmd1;
            }
            ItemSerial TheItemserial = null;
            string WhereClause = "";
            // Codes 1 and 3 search Buy or ReturnSell rows, and code 4 searches Sell or ReturnBuy
            // rows. For example, Type 3 with serial "X" asks for a Buy or ReturnSell row of X that
            // is free or already tied to the given invoice and detail.
            switch (Type)
            {
                case 1:
                case 3:
                    WhereClause = " (Status = 'Buy' OR Status = 'ReturnSell') ";
                    break;
                case 4:
                    WhereClause = " (Status = 'Sell' OR Status = 'ReturnBuy') ";
                    break;
                default:
                    break;
            }
            cmd.CommandText = "SELECT * FROM itemserials " +
                "WHERE SerialString = '" + SqlEscape(serialString.Trim()) + "' " +
                " AND " + WhereClause + " " +
                "AND (UsedInvoice = '0' OR UsedInvoice = '" + usedInvoiced.ToString() + "') " +
                "AND (UsedInvoiceDetId ='0' OR UsedInvoiceDetId = '" + usedInvoiceDetId.ToString() + "') " +
                "AND itemid = '" + SqlEscape(itemid) + "' " +
                "LIMIT 1;";
            MySqlDataReader Reader = cmd.ExecuteReader();
            try
            {

                if (Reader.Read())
                {
                    TheItemserial = FillItemserialValues(Reader);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return TheItemserial;
        }

        /// <summary>
        /// Chooses the status set from the operation type. Sell and ReturnBuy search Buy or
        /// ReturnSell rows, and ReturnSell searches Sell or ReturnBuy rows. The remaining filters
        /// match GetItemserialAvailableNew: serial, item, and used fields equal to 0 or to the
        /// given invoice and detail. It returns null when nothing matches.
        /// </summary>
        public static ItemSerial GetItemserialAvailable24(string itemid, string serialString, Int64 usedInvoiced, int usedInvoiceDetId, OpType opType, MySqlCommand cmd1 = null)
        {
            if (cmd1 is null)
            {
                cmd1 = Database.MySQLClass.cmd1;
            }
            ItemSerial TheItemserial = null;
            string WhereClause = "";
            if (opType == OpType.Sell || opType == OpType.ReturnBuy)
            {
                WhereClause = " (Status = 'Buy' OR Status = 'ReturnSell') ";
            }
            else if (opType == OpType.ReturnSell)
            {
                WhereClause = " (Status = 'Sell' OR Status = 'ReturnBuy') ";
            }
            cmd1.CommandText = "SELECT * FROM itemserials " +
                "WHERE SerialString = '" + SqlEscape(serialString.Trim()) + "' " +
                " AND " + WhereClause + " " +
                "AND (UsedInvoice = '0' OR UsedInvoice = '" + usedInvoiced.ToString() + "') " +
                "AND (UsedInvoiceDetId ='0' OR UsedInvoiceDetId = '" + usedInvoiceDetId.ToString() + "') " +
                "AND itemid = '" + SqlEscape(itemid) + "' " +
                "LIMIT 1;";
            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {

                if (Reader.Read())
                {
                    TheItemserial = FillItemserialValues(Reader);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return TheItemserial;
        }

        /// <summary>
        /// Finds one row by trimmed serial, invoice and detail id, whatever its status or usage and
        /// for any item. It uses the shared cmd1 and returns null when nothing is found.
        /// </summary>
        public static ItemSerial GetItemserialBySerailStringAndInvoiceId(string serialString, Int64 invoiceId, int invoiceDetId)
        {
            ItemSerial TheItemserial = null;

            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM  itemserials WHERE SerialString = '" + SqlEscape(serialString.Trim()) + "' " +
                "AND InvoiceId = '" + invoiceId.ToString() + "' AND InvoiceDetId = '" + invoiceDetId.ToString() + "' " +
                " LIMIT 1;";
            MySqlDataReader Reader = Database.MySQLClass.cmd1.ExecuteReader();
            try
            {

                if (Reader.Read())
                {
                    TheItemserial = FillItemserialValues(Reader);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return TheItemserial;
        }

        /// <summary>
        /// Returns every row of one detail line for one item, or an empty list when there are none.
        /// If reading fails partway, the exception is swallowed and the rows read so far are
        /// returned.
        /// </summary>
        public static List<ItemSerial> GetItemserialBy3Parameter(Int64 invoiceId, int invoiceDetId, string itemId)
        {
            List<ItemSerial> ListOfItemserial = new List<ItemSerial>();
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM  itemserials " +
                "WHERE InvoiceId = " + invoiceId.ToString() + " AND InvoiceDetId = " + invoiceDetId.ToString() + " " +
                " AND ItemId ='" + SqlEscape(itemId) + "' " +
                ";";
            MySqlDataReader Reader = Database.MySQLClass.cmd1.ExecuteReader();
            try
            {
                ItemSerial TheItemserial;
                while (Reader.Read())
                {
                    TheItemserial = null;
                    TheItemserial = FillItemserialValues(Reader);
                    ListOfItemserial.Add(TheItemserial);
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return ListOfItemserial;
        }

        /// <summary>
        /// Get the data of itemserials of an invoice that are used by another invoice
        /// </summary>
        /// <param name="invoiceId">Invoice ID</param>
        /// <returns>List of itemserials</returns>
        public static List<ItemSerial> GetItemSerialByInvoiceId(string invoiceId, MySqlCommand cmd1 = null)
        {
            if (cmd1 is null)
            {
                cmd1 = Database.MySQLClass.cmd1;

            }
            List<ItemSerial> TheListOfItemSerial = new List<ItemSerial>();

            // invoiceId arrives as a string and is escaped and compared as a quoted literal.
            // usedinvoice != '0' keeps only rows of this invoice whose serials another invoice has
            // already consumed.
            cmd1.CommandText = "SELECT * FROM  itemserials WHERE InvoiceId = '" + SqlEscape(invoiceId) + "' " +
                 "AND usedinvoice != '0';";
            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                ItemSerial TheItemserial;
                while (Reader.Read())
                {
                    TheItemserial = null;
                    TheItemserial = FillItemserialValues(Reader);
                    TheListOfItemSerial.Add(TheItemserial);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return TheListOfItemSerial;
        }

        /// <summary>
        /// Get the serial of some item from itemserial table as list
        /// </summary>
        /// <param name="invoiceId">InvoiceId</param>
        /// <param name="DetID">Invoice detail id</param>
        /// <param name="itemId">ItemId</param>
        /// <returns>string of serials separated by new lines</returns>
        public static string GetItemserialAsListString(Int64 invoiceId, string DetID, string itemId, MySqlCommand cmd1 = null)
        {
            if (cmd1 is null)
            {
                cmd1 = Database.MySQLClass.cmd1;
            }
            // Each SerialString is added followed by Environment.NewLine, and the final Trim
            // removes the trailing break. For example, rows "A" and "B" give "A" + NewLine + "B".
            // With no rows the result is an empty string.
            string itemserials = "";
            cmd1.CommandText = "SELECT SerialString FROM  itemserials WHERE InvoiceId = '" + invoiceId.ToString() + "' AND InvoiceDetId = '" + SqlEscape(DetID) + "' " +
                "AND ItemId ='" + SqlEscape(itemId) + "' " +
            ";";

            MySqlDataReader Reader = cmd1.ExecuteReader();

            try
            {
                while (Reader.Read())
                {

                    itemserials += Reader.GetValue<string>(0) + System.Environment.NewLine;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();

            }
            return itemserials.Trim();
        }
        /// <summary>
        /// Get the serial of some item from itemserial table as list
        /// </summary>
        /// <param name="invoiceId">InvoiceId</param>
        /// <param name="DetID">Invoice detail id</param>
        /// <param name="itemId">ItemId</param>
        /// <param name="dt">receives the end date of the serials</param>
        /// <returns>string of serials separated by new lines</returns>
        public static string GetItemserialAsListStringDate(Int64 invoiceId, string DetID, string itemId, ref DateTime dt, MySqlCommand cmd1 = null)
        {
            // dt is overwritten once per row, so it ends up holding the EndDate of the last row
            // the reader returns. The query has no ORDER BY, so which row comes last depends on
            // the server. With no rows, dt is left unchanged.
            if (cmd1 is null)
            {
                cmd1 = Database.MySQLClass.cmd1;
            }
            string itemserials = "";
            cmd1.CommandText = "SELECT SerialString,EndDate FROM  itemserials WHERE InvoiceId = '" + invoiceId.ToString() + "' AND InvoiceDetId = '" + SqlEscape(DetID) + "' " +
                "AND ItemId ='" + SqlEscape(itemId) + "' " +
            ";";

            MySqlDataReader Reader = cmd1.ExecuteReader();

            try
            {
                while (Reader.Read())
                {

                    itemserials += Reader.GetValue<string>(0) + System.Environment.NewLine;
                    dt = Reader.GetDateTime(1);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();

            }
            // This result is not trimmed, so it keeps the trailing Environment.NewLine after the
            // last serial.
            return itemserials;
        }
        /// <summary>
        /// Reads by position 0 to 7, so the reader must come from SELECT * on itemserials or from a
        /// select with the same column order. Exceptions here are not caught locally; they end the
        /// caller's read loop and are handled by the caller's catch block.
        /// </summary>
        private static ItemSerial FillItemserialValues(MySqlDataReader Reader)
        {
            ItemSerial TheItemserial = new ItemSerial();
            int i = 0;
            TheItemserial.SerialString = Reader.GetValue<string>(i++).Trim();
            TheItemserial.InvoiceId = Reader.GetInt64(i++);
            TheItemserial.InvoiceDetId = Reader.GetInt32(i++);
            TheItemserial.ItemId = Reader.GetValue<string>(i++);
            TheItemserial.Status = Reader.GetValue<string>(i++);
            TheItemserial.EndDate = Reader.GetDateTime(i++);
            TheItemserial.UsedInvoice = Reader.GetInt64(i++);
            TheItemserial.UsedInvoiceDetId = Reader.GetInt32(i++);
            return TheItemserial;
        }

        /// <summary>
        /// remove the itemserial of this invoice
        /// </summary>
        /// <param name="invoiceId"> the invoice id</param>
        /// <param name="invoiceDetId"> the specific invproce det id</param>
        /// <returns>bool Work</returns>
        public static bool RemoveItemSerialByInvoiceId(Int64 invoiceId, int invoiceDetId)
        {
            try
            {
                // Deletes every row of the given detail line, for any item. Unlike the
                // single-argument overload, it does not free serials that this detail line had
                // consumed. It returns false only on a MySqlException.
                Database.MySQLClass.cmd1.CommandText = "DELETE " +
                    "FROM itemserials " +
                    "WHERE InvoiceId = '" + invoiceId.ToString() + "'" +
                    "AND InvoiceDetId = '" + invoiceDetId.ToString() + "'" +
                    ";";
                Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (MySqlException)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// remove the itemserial of this invoice and free the serials it used
        /// </summary>
        /// <param name="invoiceId"> the invoice id</param>
        /// <param name="cmd1"> the command to use</param>
        /// <returns>bool Work</returns>
        public static bool RemoveItemSerialByInvoiceId(Int64 invoiceId, MySqlCommand cmd1=null)
        {
            try
            {
                if (cmd1 is null)
                {
                    cmd1 = Database.MySQLClass.cmd1;
                }
                // Two statements run in one ExecuteNonQuery. The first deletes the invoice's own
                // rows. The second zeroes UsedInvoice and UsedInvoiceDetId on rows consumed by
                // this invoice, which makes those serials free again. invoiceId is a number, so it
                // is interpolated directly without SqlEscape.
                cmd1.CommandText = $"DELETE FROM itemserials WHERE InvoiceId = '{invoiceId}';" +
                    $"UPDATE itemserials SET usedinvoice = '0',usedinvoicedetid = '0' WHERE usedinvoice = '{invoiceId}'";
                cmd1.ExecuteNonQuery();
            }
            catch (MySqlException)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Get itemserial for item based on invoiceid
        /// </summary>
        /// <param name="InvoiceId"></param>
        /// <param name="ItemId"></param>
        /// <returns>List of Available Itemserials</returns>
        public static List<ItemSerial> GetAvailSerialsByItemId(string InvoiceId, string ItemId)
        {
            // Returns every row of the invoice for the item, with no status or usage filter.
            // DISTINCT drops rows that are identical in all eight columns.
            List<ItemSerial> ret = new List<ItemSerial>();

            Database.MySQLClass.cmd1.CommandText = "SELECT DISTINCT * FROM itemserials AS its " +
                "  WHERE InvoiceId = '" + SqlEscape(InvoiceId) + "' " +
                "AND ItemId = '" + SqlEscape(ItemId) + "';";
            MySqlDataReader Reader = Database.MySQLClass.cmd1.ExecuteReader();

            try
            {
                while (Reader.Read())
                    ret.Add(FillItemserialValues(Reader));
            }
            catch (Exception)
            {
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return ret;
        }

        /// <summary>
        /// get the itemserial with specific parameter if exist
        /// </summary>
        /// <param name="ItemId">is the item ID</param>
        /// <param name="SerialString">is the item serial</param>
        /// <param name="status">is the status</param>
        /// <returns>(bool)</returns>
        public static bool CheckIFExist(string ItemId, string SerialString, string status, string OrderId = "", string OrderdetId = "", MySqlCommand cmd = null)
        {
            // Returns true when at least one row exists with the same item, trimmed serial and
            // status that is free (both used fields 0) and is not excluded. With OrderdetId empty,
            // all rows of OrderId are excluded. For example, OrderId "10" and OrderdetId "2"
            // exclude only detail 2 of invoice 10. A query or read error yields false.
            if (cmd is null)
            {
                cmd = Database.MySQLClass.cmd1;
            }
            MySqlDataReader Reader = null;
            // SELECT EXISTS always returns exactly one row with 0 or 1, which GetBoolean reads as
            // the result.
            cmd.CommandText = "SELECT EXISTS (SELECT 1 FROM itemserials AS its "
                    + "WHERE its.itemid = '" + SqlEscape(ItemId) + "' AND its.serialstring = '" + SqlEscape(SerialString.Trim()) + "' AND its.status = '" + SqlEscape(status) + "'"
                    + " AND NOT (its.invoiceid = '" + SqlEscape(OrderId) + "'" + (OrderdetId == "" ? "" : " AND its.invoicedetid = '" + SqlEscape(OrderdetId) + "'") + ")"
                    + " AND usedinvoice = '0' AND usedinvoicedetid = '0') AS res";

            bool result = false;
            try
            {
                Reader = cmd.ExecuteReader();
                if (Reader.Read())
                    result = Reader.GetBoolean(0);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return result;
        }

        /// <summary>
        /// Builds the default query first. A matching index value then replaces it, and all
        /// replaces whatever came before, because it is assigned last. Only the first column of
        /// each row is kept; for SELECT * that is SerialString. Duplicates are skipped, and the
        /// order of first appearance is kept.
        /// </summary>
        public static List<string> GetListOfAvailableItemserial(string invoiceid, string ItemId, int index, string Srch = "", bool all = false, string Detid = "", MySqlCommand cmd1 = null)
        {
            if (cmd1 is null)
            {
                cmd1 = Database.MySQLClass.cmd1;
            }
            List<string> lstStrings = new List<string>();
            // Turns the raw search text into a LIKE fragment; for example, "AB" becomes " AND
            // SerialString like '%AB%' ". When Srch is blank it stays empty, so nothing is added
            // to the query.
            if (!string.IsNullOrWhiteSpace(Srch))
            {
                Srch = $" AND SerialString like '%{SqlEscape(Srch)}%' ";
            }
            // AND binds tighter than OR, so the Srch, free-usage and item filters apply only to
            // the left branch. When invoiceid is given, the OR branch adds that invoice's Sell or
            // ReturnBuy rows for the item whatever their usage or search match.
            cmd1.CommandText = $"SELECT * FROM itemserials AS its " +
                $" WHERE (its.status = 'Buy' OR its.status = 'ReturnSell') {Srch} " +
                $"AND usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '{SqlEscape(ItemId)}' " +
                $"{(string.IsNullOrWhiteSpace(invoiceid) ? "" : $" OR ((its.status = 'ReturnBuy' OR its.status = 'Sell') AND InvoiceId = '{SqlEscape(invoiceid)}' AND ItemId = '{SqlEscape(ItemId)}'); ")}";
            // Index 4 lists only free Sell rows of the item, with no per-invoice branch.
            if (index == 4)
            {
                cmd1.CommandText = $"SELECT * FROM itemserials AS its " +
                $" WHERE (its.status = 'Sell' ) {Srch} " +
                $"AND usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '{SqlEscape(ItemId)}';";
            }
            // Index 7 lists free Sell or Buy rows; in MySQL's default mode || acts as logical OR.
            if (index == 7)
            {
                cmd1.CommandText = $"SELECT * FROM itemserials AS its " +
                $" WHERE (its.status = 'Sell' || its.status = 'Buy') {Srch} " +
                $"AND usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '{SqlEscape(ItemId)}';";
            }
            // Index -1 returns the serials of one detail line that another invoice has consumed,
            // which is the opposite of the free filters above.
            if (index == -1)
            {
                cmd1.CommandText = $"SELECT SerialString FROM  itemserials WHERE InvoiceId = '{SqlEscape(invoiceid)}' " +
                    $"AND InvoiceDetId = '{SqlEscape(Detid)}' AND ItemId ='{SqlEscape(ItemId)}' AND usedinvoice != '0';";

            }
            // all returns every row of the invoice for the item, with no status, usage or search
            // filter.
            if (all)
            {
                cmd1.CommandText = $"SELECT DISTINCT * FROM itemserials AS its " +
                $"  WHERE InvoiceId = '{SqlEscape(invoiceid)}' AND ItemId = '{SqlEscape(ItemId)}';";

            }
            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                string add;
                while (Reader.Read())
                {
                    add = Reader.GetValue<string>(0);
                    // List.Contains scans the whole list, so removing duplicates takes time
                    // quadratic in the number of rows.
                    if (!(lstStrings.Contains(add)))
                    {
                        lstStrings.Add(add);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (Reader is not null)
                    Reader.Close();
            }
            return lstStrings;
        }

        /// <summary>
        /// Selects rows as GetListOfAvailableItemserial does, with one difference: for index 4, a
        /// given invoiceid also ORs in that invoice's ReturnSell rows. It returns SerialString
        /// mapped to UsedInvoice.
        /// </summary>
        public static Dictionary<string, Int64> AvailableItemSerialDictionary(string invoiceid, string ItemId, int index, string Srch = "", bool all = false, string Detid = "")
        {
            Dictionary<string, Int64> dict = new Dictionary<string, Int64>();
           
            if (!string.IsNullOrWhiteSpace(Srch))
            {
                Srch = $" AND SerialString like '%{SqlEscape(Srch)}%' ";
            }
            Database.MySQLClass.cmd1.CommandText = $"SELECT SerialString,UsedInvoice FROM itemserials AS its " +
                $" WHERE (its.status = 'Buy' OR its.status = 'ReturnSell') {Srch} " +
                $"AND usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '{SqlEscape(ItemId)}' " +
                $"{(string.IsNullOrWhiteSpace(invoiceid) ? "" : $" OR ((its.status = 'ReturnBuy' OR its.status = 'Sell') AND InvoiceId = '{SqlEscape(invoiceid)}' AND ItemId = '{SqlEscape(ItemId)}'); ")}";
            if (index == 4)
            {
                Database.MySQLClass.cmd1.CommandText = $"SELECT SerialString,UsedInvoice FROM itemserials AS its " +
                $" WHERE (its.status = 'Sell' ) {Srch} " +
                $"AND usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '{SqlEscape(ItemId)}' " +
                $"{(string.IsNullOrWhiteSpace(invoiceid) ? "" : $" OR ((its.status = 'ReturnSell') AND InvoiceId = '{SqlEscape(invoiceid)}' AND ItemId = '{SqlEscape(ItemId)}'); ")}";
            }
            if (index == 7)
            {
                Database.MySQLClass.cmd1.CommandText = $"SELECT SerialString,UsedInvoice FROM itemserials AS its " +
                $" WHERE (its.status = 'Sell' || its.status = 'Buy') {Srch} " +
                $"AND usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '{SqlEscape(ItemId)}';";
            }
            if (index == -1)
            {
                Database.MySQLClass.cmd1.CommandText = $"SELECT SerialString,UsedInvoice FROM  itemserials WHERE InvoiceId = '{SqlEscape(invoiceid)}' " +
                    $"AND InvoiceDetId = '{SqlEscape(Detid)}' AND ItemId ='{SqlEscape(ItemId)}' AND usedinvoice != '0';";

            }
            if (all)
            {
                Database.MySQLClass.cmd1.CommandText = $"SELECT DISTINCT SerialString,UsedInvoice FROM itemserials AS its " +
                $"  WHERE InvoiceId = '{SqlEscape(invoiceid)}' AND ItemId = '{SqlEscape(ItemId)}';";

            }
            MySqlDataReader Reader = Database.MySQLClass.cmd1.ExecuteReader();
            try
            {
                string add;
                while (Reader.Read())
                {
                    add = Reader.GetValue<string>(0);
                    // When a serial repeats, a stored 0 is replaced by the later row's value and a
                    // non-zero value is kept. For example, rows (S,0) then (S,25) give 25, and
                    // rows (S,25) then (S,0) also give 25.
                    if (!(dict.ContainsKey(add)))
                    {
                        dict.Add(add, Reader.GetInt64(1));
                    }
                    else
                    {
                        if(dict[add]==0)
                        {
                            dict[add] = Reader.GetInt64(1);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (Reader is not null)
                    Reader.Close();
            }
            return dict;
        }

        /// <summary>
        /// Same selection and duplicate handling as the index overload. Only OpType.ReturnSell
        /// changes the default query, and all replaces both. A non-blank ColorStr adds an inner
        /// join that keeps only rows whose invoice detail line has that colour text.
        /// </summary>
        public static Dictionary<string, Int64> AvailableItemSerialDictionary(string invoiceid, string ItemId, OpType type, string Srch = "", bool all = false, string Detid="", string ColorStr = "")
        {
            Dictionary<string, Int64> dict = new Dictionary<string, Int64>();
            if (!string.IsNullOrWhiteSpace(Srch))
            {
                Srch = $" AND SerialString like '%{SqlEscape(Srch)}%' ";
            }
            // LOCATE finds the first '█' in idet.Color and SUBSTR takes the text after it, which
            // is trimmed and compared with ColorStr. For example, "x█ y" yields "y". If the
            // character is absent, LOCATE returns 0 and the whole Color text is compared.
            string ws = string.IsNullOrWhiteSpace(ColorStr) ? "" : @$" JOIN invoicesdet AS idet
ON invoiceid = idet.theinvoiceid AND invoicedetid = idet.detid
 AND TRIM(SUBSTR(idet.Color, LOCATE('█', idet.Color) +1)) = '{SqlEscape(ColorStr)}' " ;
            Database.MySQLClass.cmd1.CommandText = $" SELECT SerialString,UsedInvoice " +
                $" FROM itemserials AS its {ws} " +
                $"WHERE (its.status = 'Buy' OR its.status = 'ReturnSell') {Srch} " +
                $"AND usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '{SqlEscape(ItemId)}' " +
                $"{(string.IsNullOrWhiteSpace(invoiceid) ? "" : $" OR ((its.status = 'ReturnBuy' OR its.status = 'Sell') AND InvoiceId = '{SqlEscape(invoiceid)}' AND ItemId = '{SqlEscape(ItemId)}'); ")}";
            if (type == OpType.ReturnSell)
            {
                Database.MySQLClass.cmd1.CommandText = $" SELECT SerialString,UsedInvoice " +
                $" FROM itemserials AS its {ws} " +
                $"WHERE (its.status = 'Sell' ) {Srch} " +
                $"AND usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '{SqlEscape(ItemId)}' " +
                $"{(string.IsNullOrWhiteSpace(invoiceid) ? "" : $" OR ((its.status = 'ReturnSell') AND InvoiceId = '{SqlEscape(invoiceid)}' AND ItemId = '{SqlEscape(ItemId)}'); ")}";
            }
            if (all)
            {
                Database.MySQLClass.cmd1.CommandText = $" SELECT DISTINCT SerialString,UsedInvoice " +
                $" FROM itemserials AS its  {ws}" +
                $" WHERE InvoiceId = '{SqlEscape(invoiceid)}' AND ItemId = '{SqlEscape(ItemId)}';";

            }

            MySqlDataReader Reader = Database.MySQLClass.cmd1.ExecuteReader();
            try
            {
                string add;
                while (Reader.Read())
                {
                    add = Reader.GetValue<string>(0);
                    if (!(dict.ContainsKey(add)))
                    {
                        dict.Add(add, Reader.GetInt64(1));
                    }
                    else
                    {
                        if(dict[add]==0)
                        {
                            dict[add] = Reader.GetInt64(1);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (Reader is not null)
                    Reader.Close();
            }
            return dict;
        }




        /// <summary>
        /// For a free Sell row of the item and exact trimmed serial, returns two strings. Element 0
        /// is the invoice date plus the item's expdays, formatted '%Y-%m-%d'. Element 1 is the
        /// number of days from now until that end date, or a fixed text when that count is 0 or
        /// less. For example, expdays 30 with 10 days since the invoice gives 20. Both elements
        /// stay null when no row matches.
        /// </summary>
        public static string[] GetItemserialState(string ItemId, string ItemSerial)
        {
            string[] itemSerialdata = new string[2];
            Database.MySQLClass.cmd1.CommandText = $"SELECT DISTINCT " +
                "DATE_FORMAT(ADDDATE(i.invoicedate, it.expdays),'%Y-%m-%d') AS 'تاريخ إنتهاء الكفالة'," +
                "IF(TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays)) <= 0," +
                "'منتهي'," +
                "  TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays))) AS 'الأيام المتبقية' " +
                $" FROM itemserials AS its " +
                $"JOIN Items AS it ON it.itemid = its.itemid " +
                $" JOIN invoices AS i ON i.invoiceid = its.invoiceid " +
                $" WHERE its.status = 'Sell' AND its.usedinvoice = '0' AND its.usedinvoicedetid = '0' " +
                $" AND its.ItemId = '{SqlEscape(ItemId)}' AND its.serialstring = '{SqlEscape(ItemSerial.Trim())}' " +
                $" ORDER BY it.itemString,i.invoicedate; ";
            MySqlDataReader Reader = Database.MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    itemSerialdata[0] = Reader.GetValue<string>(0);
                    itemSerialdata[1] = Reader.GetValue<string>(1);


                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return itemSerialdata;
        }

        /// <summary>
        /// Get the data of seal of some item serial
        /// </summary>
        /// <param name="ItemId">ItemId</param>
        /// <param name="ItemSerial">ItemSerial</param>
        /// <returns>array of string (itemserial-status-invoicedate-expdate)</returns>
        public static string[] GetItemSerialData(string ItemId, string ItemSerial)
        {
            // Matches the serial by substring (LIKE '%…%') among free rows of the item, whatever
            // their status, and returns the first row: serial, status, invoice date and invoice
            // date plus expdays. When nothing is found, all four elements are empty strings. An
            // exception leaves them null.
            string[] itemSerialdata = new string[4];
            MySqlDataReader Reader = null;
            Database.MySQLClass.cmd1.CommandText = $"SELECT DISTINCT its.serialstring,its.status," +
                "DATE_FORMAT(i.invoicedate,'%Y-%m-%d')," +
                "DATE_FORMAT(DATE(ADDDATE(i.invoicedate, it.expdays)),'%Y-%m-%d') " +
                $" FROM itemserials AS its " +
                $"JOIN Items AS it ON it.itemid = its.itemid " +
                $" JOIN invoices AS i ON i.invoiceid = its.invoiceid " +
                $" JOIN accounts AS ac ON ac.accountid = i.theaccountid " +
                $" WHERE its.usedinvoice = '0' AND its.usedinvoicedetid = '0' AND its.ItemId = '{SqlEscape(ItemId)}' " +
                $" AND DATE(i.invoicedate) AND its.serialstring LIKE '%{SqlEscape(ItemSerial.Trim())}%' LIMIT 1;";
            try
            {
                Reader = Database.MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    itemSerialdata[0] = Reader.GetValue<string>(0);
                    itemSerialdata[1] = Reader.GetValue<string>(1);
                    itemSerialdata[2] = Reader.GetValue<string>(2);
                    itemSerialdata[3] = Reader.GetValue<string>(3);
                }
                else
                {
                    itemSerialdata[0] = "";
                    itemSerialdata[1] = "";
                    itemSerialdata[2] = "";
                    itemSerialdata[3] = "";
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return itemSerialdata;
        }

        /// <summary>
        /// Adds the item's expdays to the row's own EndDate rather than to an invoice date. The
        /// serial matches by substring, and usage and status are not filtered. It returns an empty
        /// string when nothing matches.
        /// </summary>
        public static string GetItemSerialDateExpDate(string ItemId, string ItemSerial)
        {
            string expdate = "";
            MySqlDataReader Reader = null;
            Database.MySQLClass.cmd1.CommandText = $"SELECT DISTINCT " +
                "DATE_FORMAT(DATE(ADDDATE(its.enddate, it.expdays)),'%Y-%m-%d') " +
                $" FROM itemserials AS its " +
                $"JOIN Items AS it ON it.itemid = its.itemid" +
                $" WHERE its.ItemId = '{SqlEscape(ItemId)}'  AND its.serialstring LIKE '%{SqlEscape(ItemSerial.Trim())}%' LIMIT 1;";
            try
            {
                Reader = Database.MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    expdate = Reader.GetValue<string>(0);
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return expdate;
        }

        /// <summary>
        /// Get the data of buy seal of some item serial
        /// </summary>
        /// <param name="ItemId">ItemId</param>
        /// <param name="ItemSerial">ItemSerial</param>
        /// <returns>array of string (accountstring -invoicedate)</returns>
        public static string[] GetBuyItemSerialData(string ItemId, string ItemSerial)
        {
            // Finds the first Buy row whose serial contains the given text and returns the
            // supplier account name and invoice date, or two empty strings when none is found.
            string[] itemSerialdata = new string[2];
            MySqlDataReader Reader = null;
            Database.MySQLClass.cmd1.CommandText = $"SELECT DISTINCT " +
                "ac.accountstring,DATE_FORMAT(i.invoicedate,'%Y-%m-%d') " +
                $" FROM itemserials AS its " +
                $"JOIN Items AS it ON it.itemid = its.itemid " +
                $" JOIN invoices AS i ON i.invoiceid = its.invoiceid " +
                $" JOIN accounts AS ac ON ac.accountid = i.theaccountid " +
                $" WHERE its.status = 'Buy' " +
                $" AND its.ItemId = '{SqlEscape(ItemId)}' AND its.serialstring LIKE '%{SqlEscape(ItemSerial.Trim())}%' LIMIT 1;";
            try
            {
                Reader = Database.MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    itemSerialdata[0] = Reader.GetValue<string>(0);
                    itemSerialdata[1] = Reader.GetValue<string>(1);
                }
                else
                {
                    itemSerialdata[0] = "";
                    itemSerialdata[1] = "";
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return itemSerialdata;
        }

        /// <summary>
        /// Get Serial Movement
        /// </summary>
        /// <param name="ItemId">Item id</param>
        /// <param name="SerialString">serial</param>
        /// <returns>Datatable</returns>
        public static System.Data.DataTable SerialMovement(string ItemId, string SerialString)
        {
            // Lists each invoice involving this exact serial of an item whose itemtype starts with
            // 'a_SerialNumber', oldest first. Because the joins are inner joins, an invoice with
            // no moneydet row is left out, and one with several money entries yields one row per
            // distinct money string. Fill has no try, so query errors reach the caller.
            Database.MySQLClass.cmd1.CommandText = $@"
                    SELECT DISTINCT i.invoiceid,it.ItemString AS 'اسم الصنف',
                    m.moneystring AS 'الفاتورة',ac.accountstring AS 'اسم الحساب',DATE_FORMAT(i.invoicedate,'%Y-%m-%d') AS 'التاريخ',
                    idet.price AS 'القيمة' 

                    FROM itemserials AS its JOIN Items AS it ON it.itemid = its.itemid  JOIN invoices AS i ON i.invoiceid = its.invoiceid 
                    JOIN moneydet AS mdet ON mdet.theinvoiceid = i.invoiceid  

                    JOIN money AS m ON m.moneyid = mdet.moneyid  JOIN accounts AS ac ON ac.accountid = i.theaccountid 

                    JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid AND idet.theitemid = it.itemid AND idet.detid = its.invoicedetid  

                    WHERE  it.itemtype LIKE 'a_SerialNumber%'  AND it.ItemId = '{SqlEscape(ItemId)}'  
                    AND serialstring = '{SqlEscape(SerialString)}'

                    ORDER BY i.invoicedate;";

            System.Data.DataTable tbl = new System.Data.DataTable();
            MySqlDataAdapter adp = new MySqlDataAdapter(Database.MySQLClass.cmd1);
            adp.Fill(tbl);
            return tbl;
        }
        /// <summary>
        /// index picks the status filter. 0 selects free stock (Buy or ReturnSell). 1 selects Sell
        /// rows still within expdays, or with expdays 0. 2 selects Sell rows past expdays. 3
        /// selects ReturnBuy rows. For example, an item with expdays 0 always passes index 1,
        /// because the IF returns TRUE, and never passes index 2.
        /// </summary>
        public static System.Data.DataTable GetDTOfAvailableItemserial(string ItemId, string from, string to, int index, string srchstr, bool useDate = true, string itemtype = "")
        {
            string wd = "";
            if (index == 0)
            {
                wd = " (its.status = 'Buy' OR its.status = 'ReturnSell') ";
            }
            else if (index == 1)
            {
                wd = " (its.status = 'Sell') AND IF(it.expdays =0,TRUE,TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays)) > 0) ";
            }
            else if (index == 2)
            {
                wd = " (its.status = 'Sell') AND IF(it.expdays =0,TRUE,TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays)) <= 0) ";
            }
            else if (index == 3)
            {
                wd = " (its.status = 'ReturnBuy') ";
            }
            string ddl = "";
            if (!string.IsNullOrWhiteSpace(ItemId))
            {
                // For itemtype "c_cont", rows are matched by the item's parent instead of its own
                // id, so all child items of ItemId are listed.
                if (itemtype == "c_cont")
                {
                    ddl = $" AND it.Itemparent = '{SqlEscape(ItemId)}' ";

                }
                else
                {
                    ddl = $" AND it.ItemId = '{SqlEscape(ItemId)}' ";
                }
            }
            // For index 0, the two date columns are filled with '-'. itemtype, or 'a_SerialNumber'
            // when blank, is used as a LIKE prefix. useDate adds an inclusive BETWEEN on the
            // invoice date, and a non-blank srchstr adds a substring match on the serial.
            Database.MySQLClass.cmd1.CommandText =
               $"SELECT DISTINCT " +
               $"i.invoiceid,it.ItemString as 'اسم الصنف',serialstring AS 'رقم السيريال',m.moneystring " +
               $"AS 'الفاتورة',ac.accountstring as 'اسم الحساب',DATE_FORMAT(i.invoicedate,'%Y-%m-%d') AS 'التاريخ',idet.price AS 'القيمة', " +
               $"{(index == 0 ? "'-'" : " DATE_FORMAT(ADDDATE(i.invoicedate, it.expdays),'%Y-%m-%d')")} AS 'تاريخ انتهاء الكفالة'," +
               $"{(index == 0 ? "'-'" : " IF(TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays)) <= 0,'منتهي',TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays)))")} AS 'الأيام المتبقية' " +
                $" FROM itemserials AS its JOIN Items as it on it.itemid = its.itemid " +
               $" JOIN invoices as i on i.invoiceid = its.invoiceid " +
               $"JOIN moneydet AS mdet ON mdet.theinvoiceid = i.invoiceid  " +
               $"JOIN money AS m ON m.moneyid = mdet.moneyid  " +
               $"JOIN accounts as ac ON ac.accountid = i.theaccountid " +
               $"JOIN invoicesdet as idet on i.invoiceid = idet.theinvoiceid " +
               $"AND idet.theitemid = it.itemid AND idet.detid = its.invoicedetid " +
               $" WHERE {wd} AND its.usedinvoice = '0' AND its.usedinvoicedetid = '0' AND it.itemtype LIKE '{(!string.IsNullOrWhiteSpace(itemtype) ? SqlEscape(itemtype) : "a_SerialNumber")}%' " +
               $"{ddl}" +
               $"{(useDate ? $" AND DATE(i.invoicedate) BETWEEN DATE('{SqlEscape(from)}') AND DATE('{SqlEscape(to)}') " : "")}" +
               $"{(string.IsNullOrWhiteSpace(srchstr) ? "" : $" AND serialstring LIKE '%{SqlEscape(srchstr)}%' ")}" +
               $" Order By it.itemString,i.invoicedate;";
            System.Data.DataTable tbl = new System.Data.DataTable();
            MySqlDataAdapter adp = new MySqlDataAdapter(Database.MySQLClass.cmd1);
            adp.Fill(tbl);
            return tbl;
        }
        /// <summary>
        /// Get itemserail inserted in each invoicedet of account between dates
        /// </summary>
        /// <param name="AccountID">AccountID</param>
        /// <param name="DateFrom">DateFrom</param>
        /// <param name="DateTo">DateTo</param>
        /// <returns>Dictionary of string-string</returns>
        public static Dictionary<string, string> GetItemserialForAccBtDates(string AccountID, string DateFrom, string DateTo)
        {
            // Builds keys as "invoiceid|detid|itemid" for the account's invoices within the
            // inclusive date range, each mapped to that line's serials. A repeated key has ",
            // serial" appended. For example, serials A and B on invoice 7, detail 2, item X give
            // "7|2|X" → "A, B".
            Dictionary<string, string> Dict = new Dictionary<string, string>();
            MySqlDataReader Reader = null;
            Database.MySQLClass.cmd1.CommandText = $"SELECT concat(i.invoiceid,'|',idet.detid,'|',its.itemid)," +
                $"its.serialstring " +
                $" FROM invoices AS i " +
                $"JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid " +
                $" JOIN itemserials AS its ON its.invoiceid = idet.theinvoiceid " +
                $"AND its.invoicedetid = idet.detid " +
                $" WHERE DATE(i.invoicedate) BETWEEN DATE('{SqlEscape(DateFrom)}') AND DATE('{SqlEscape(DateTo)}') " +
                $"AND theaccountid = '{SqlEscape(AccountID)}' " +
                $" ORDER BY detid; ";
            try
            {
                Reader = Database.MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    if (!Dict.ContainsKey(Reader.GetValue<string>(0)))
                    {
                        Dict.Add(Reader.GetValue<string>(0), Reader.GetValue<string>(1));
                    }
                    else
                    {
                        Dict[Reader.GetValue<string>(0)] += $", {Reader.GetValue<string>(1)}";
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return Dict;
        }

        /// <summary>
        /// gets all free itemserials
        /// </summary>
        /// <returns>Dictionary of item id and its free item serials</returns>
        public static Dictionary<string, List<ItemSerial>> ItemSerialsFree()
        {
            // Groups every free Buy or ReturnSell row by ItemId. GetOrdinal finds the ItemId
            // column by name, and the list for an item is created the first time that item
            // appears.
            Dictionary<string, List<ItemSerial>> TheIDict = new Dictionary<string, List<ItemSerial>>();
            Database.MySQLClass.cmd1.CommandText = $" SELECT * FROM itemserials " +
                $" WHERE usedinvoice  = '0' AND usedinvoicedetid = '0' AND (Status = 'Buy' OR Status = 'ReturnSell') " +
                $"ORDER BY itemid; ";
            MySqlDataReader Reader = Database.MySQLClass.cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    if (!TheIDict.ContainsKey(Reader.GetValue<string>(Reader.GetOrdinal("ItemId"))))
                    {
                        TheIDict.Add(Reader.GetValue<string>(Reader.GetOrdinal("ItemId")), new List<ItemSerial>());
                    }
                    TheIDict[Reader.GetValue<string>(Reader.GetOrdinal("ItemId"))].Add(FillItemserialValues(Reader));
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return TheIDict;
        }

        public static Dictionary<Int64, Dictionary<int, string>> ItemSerialsAll()
        {
            // Builds a two-level map from invoice id to detail id to the serials of that line.
            // Serials are concatenated with no separator, so "A" and "B" on the same line become
            // "AB".
            Dictionary<Int64, Dictionary<int, string>> TheIDict = new Dictionary<Int64, Dictionary<int, string>>();
            Database.MySQLClass.cmd1.CommandText = $" SELECT * FROM itemserials " +
                $" ORDER BY itemid; ";
            MySqlDataReader Reader = Database.MySQLClass.cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    ItemSerial TheItemserial = FillItemserialValues(Reader);
                    if (!TheIDict.ContainsKey(TheItemserial.InvoiceId))
                    {
                        TheIDict.Add(TheItemserial.InvoiceId, new Dictionary<int, string>());
                    }
                    if (!TheIDict[TheItemserial.InvoiceId].ContainsKey(TheItemserial.InvoiceDetId))
                    {
                        TheIDict[TheItemserial.InvoiceId].Add(TheItemserial.InvoiceDetId, "");
                    }
                    TheIDict[TheItemserial.InvoiceId][TheItemserial.InvoiceDetId] += TheItemserial.SerialString.Trim();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return TheIDict;
        }
        public static List<ItemSerial> GetItemserialError()
        {
            // Returns Buy rows with no matching invoicesdet line (same invoice, item and detail
            // id). The LEFT JOIN leaves idet.detid NULL for those rows, and ISNULL keeps them.
            List<ItemSerial> ListOfItemserial = new List<ItemSerial>();
            Database.MySQLClass.cmd1.CommandText = "SELECT its.* FROM itemserials AS its " +
                "LEFT JOIN invoicesdet AS idet ON its.invoiceid = idet.theinvoiceid " +
                "AND its.itemid = idet.theitemid AND its.invoicedetid = idet.detid WHERE its.status = 'Buy' " +
                "AND ISNULL(idet.detid);";
            MySqlDataReader Reader = Database.MySQLClass.cmd1.ExecuteReader();
            try
            {
                ItemSerial TheItemserial;
                while (Reader.Read())
                {
                    TheItemserial = null;
                    TheItemserial = FillItemserialValues(Reader);
                    ListOfItemserial.Add(TheItemserial);
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return ListOfItemserial;
        }
        /// <summary>
        /// Reads every row using an explicit column list, so the field order does not depend on the
        /// table layout. A null command falls back to cmd3 rather than cmd1. The query starts
        /// asynchronously, but rows are read with the synchronous Read. Any exception gives null
        /// rather than a partial list, and finally closes the reader in both cases.
        /// </summary>
        public static async System.Threading.Tasks.Task<List<ItemSerial>> ExportAndroidSerials(MySqlCommand cmd1)
        {
            if (cmd1 is null)
            {
                cmd1 = Database.MySQLClass.cmd3;
            }
            string CommandS = " SELECT SerialString,InvoiceId,InvoiceDetId,ItemId,Status,EndDate,UsedInvoice,UsedInvoiceDetId " +
                " FROM itemserials;";
            List<ItemSerial> ListItemsSerials = new List<ItemSerial>();
            System.Data.Common.DbDataReader Reader = null;
            try
            {
                cmd1.CommandText = CommandS;
                Reader = await cmd1.ExecuteReaderAsync();
                int i;
                while (Reader.Read())
                {
                    i = 0;
                    ItemSerial TheItemSerial = new ItemSerial();
                    TheItemSerial.SerialString = Reader.GetValue<string>(i++).Trim();
                    TheItemSerial.InvoiceId = Reader.GetInt64(i++);
                    TheItemSerial.InvoiceDetId = Reader.GetInt32(i++);
                    TheItemSerial.ItemId = Reader.GetValue<string>(i++);
                    TheItemSerial.Status = Reader.GetValue<string>(i++);
                    TheItemSerial.EndDate = Reader.GetDateTime(i++);
                    TheItemSerial.UsedInvoice = Reader.GetInt64(i++);
                    TheItemSerial.UsedInvoiceDetId = Reader.GetInt32(i++);
                    ListItemsSerials.Add(TheItemSerial);
                }
                return ListItemsSerials;
            }
            catch
            {

            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
            return null;
        }

        /// <summary>
        /// Serialises every row except EndDate. Fields are separated by HelperVars.SEPD2 and each
        /// row ends with HelperVars.SEPR2. The final character is then cut off, which removes the
        /// end of the last row's separator. An empty table gives a single space. There is no try,
        /// so reader errors reach the caller.
        /// </summary>
        public static string GetItemSerialsInString(MySqlCommand cmd1)
        {
            string TableData = "";
            string CommandS = " SELECT SerialString,InvoiceId,InvoiceDetId,ItemId,Status,UsedInvoice,UsedInvoiceDetId " +
                " FROM itemserials;";
            MySqlDataReader Reader = null;
            if (cmd1 is null)
            {
                Database.MySQLClass.cmd3.CommandText = CommandS;
                Reader = Database.MySQLClass.cmd3.ExecuteReader();
            }
            else
            {
                cmd1.CommandText = CommandS;
                Reader = cmd1.ExecuteReader();
            }

            while (Reader.Read())
            {

                TableData += Reader.GetValue<string>(0) +
                    HelperVars.SEPD2 +
                    Reader.GetValue<string>(1) +
                    HelperVars.SEPD2 +
                    Reader.GetValue<string>(2) +
                    HelperVars.SEPD2 +
                    Reader.GetValue<string>(3) +
                    HelperVars.SEPD2 +
                    Reader.GetValue<string>(4) +
                    HelperVars.SEPD2 +
                    Reader.GetValue<string>(5) +
                    HelperVars.SEPD2 +
                    Reader.GetValue<string>(6) +
                    HelperVars.SEPR2
                    ;
            }
            if (!TableData.Equals(""))
                TableData = TableData.Substring(0, TableData.Length - 1);
            else
                TableData = " ";
            Reader.Close();
            return TableData;
        }

        public static string ExportItemSerial(string Ids)
        {

            string result = "";
            List<string> idList = new List<string>();
            // Splits on commas, trims whitespace and quotes from each part, and skips empty parts.
            // For example, "'5', 7,,\"9\"" becomes 5, 7 and 9. Any part that does not parse as
            // Int64 makes the whole method return "". Only the parsed numbers go into the IN list.
            foreach (string part in (Ids ?? "").Split(','))
            {
                string id = part.Trim().Trim('\'', '"').Trim();
                if (id.Length == 0)
                {
                    continue;
                }
                if (!Int64.TryParse(id, out Int64 value))
                {
                    return "";
                }
                idList.Add(value.ToString());
            }
            if (idList.Count == 0)
            {
                return "";
            }
            // Selects all rows of the listed invoices, newest invoice id first.
            Database.MySQLClass.cmd1.CommandText =
              $@"Select its.* {Environment.NewLine}" +
              $" FROM itemserials AS its {Environment.NewLine}" +
              $" Where its.invoiceid IN ({string.Join(",", idList)}) {Environment.NewLine}" +
              $" ORDER BY its.invoiceid DESC;";
            try
            {
                MySqlDataReader Reader = Database.MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    // Appends columns 0 to 6, from SerialString through UsedInvoice, each followed
                    // by a comma. Rows have no separate delimiter, so the output is one flat comma
                    // list that ends with a comma. Any exception returns "" instead of a partial
                    // result.
                    result += Reader.GetValue<string>(0) + ",";

                    result += Reader.GetValue<string>(1) + ",";
                    result += Reader.GetValue<string>(2) + ",";
                    result += Reader.GetValue<string>(3) + ",";
                    result += Reader.GetValue<string>(4) + ",";
                    result += Reader.GetValue<string>(5) + ",";
                    result += Reader.GetValue<string>(6) + ",";
                }
                Reader.Close();
            }
            catch
            {
                return "";
            }
            return result;
        }
    }
}
