/*
 * Maps rows of the itemserials MySQL table to ItemSerial objects, and handles every read and write
 * on that table by building SQL text through string concatenation, with text values passed through
 * Esc. Each row ties a serial string to the invoice line that recorded it (InvoiceId,
 * InvoiceDetId, ItemId, Status) and to the line that later took it (UsedInvoice,
 * UsedInvoiceDetId); 0 in both link columns marks the serial as free. Unless a command is passed
 * in, most methods reuse the shared MySQLClass.cmd1, overwrite its CommandText and close their
 * reader, because the next caller reuses the same command. Whole rows are read through
 * FillItemserialValues by column position, so the table's column order must match
 * CreateItemSerialMYSQLQuery. Most reads swallow errors and return whatever they gathered, null,
 * or an empty result.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// Each instance holds one row. The instance methods Insert, Update, UpdateErr and Delete write
    /// or match the current property values. The static methods query or change rows by serial,
    /// invoice, line or item.
    /// </summary>
    public class ItemSerial
    {
        /// <summary>
        /// Every write here trims this value before use, as do most lookups, so stray spaces never
        /// reach the table. If it is null, the Trim call throws NullReferenceException before any
        /// SQL runs.
        /// </summary>
        public string SerialString { get; set; }
        /// <summary>
        /// Invoice that recorded the serial. With InvoiceDetId, ItemId and SerialString it forms
        /// the key that Update and Delete match on.
        /// </summary>
        public long InvoiceId { get; set; }
        /// <summary>
        /// Line number within InvoiceId. UpdateErr is the only method here that rewrites it for an
        /// existing row.
        /// </summary>
        public int InvoiceDetId { get; set; }
        public string ItemId { get; set; }
        /// <summary>
        /// The queries here use four values. 'Buy' and 'ReturnSell' count as in stock; 'Sell' and
        /// 'ReturnBuy' count as gone out.
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// Written as text in GlobalVars.DateOnlyFormat. GetItemSerialDateExpDate adds the item's
        /// expdays to this date, while the other warranty queries start from the invoice date
        /// instead.
        /// </summary>
        public DateTime EndDate { get; set; }
        /// <summary>
        /// Invoice that took this serial, or 0 while it is free. The availability queries here
        /// match on 0, and RemoveItemSerialByInvoiceId and UpdateConnection reset it to 0.
        /// </summary>
        public long UsedInvoice { get; set; }
        /// <summary>
        /// Line within UsedInvoice that took the serial. It is 0 when free, and several queries
        /// require both link columns to be 0.
        /// </summary>
        public int UsedInvoiceDetId { get; set; }
        /// <summary>The store of the line the serial is typed on (kept in memory only, to check that a serial is not typed twice in one store).</summary>
        public long StoreId { get; set; }

        /// <summary>
        /// A new object starts unlinked, matching the 0 value that the availability queries look
        /// for.
        /// </summary>
        public ItemSerial()
        {
            // 0 is the value every availability query here reads as free.
            UsedInvoice = 0;
        }

        /// <summary>
        /// Escapes quotes and backslashes through MySqlHelper.EscapeString so values can sit inside
        /// quoted SQL literals. Null passes through as null, and string concatenation then turns it
        /// into an empty literal ''.
        /// </summary>
        private static string Esc(string value)
        {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Returns the DDL for the table. The column order here is the order that Insert's VALUES
        /// list and FillItemserialValues depend on, because neither names its columns.
        /// </summary>
        public static string CreateItemSerialMYSQLQuery()
        {
            string query = "CREATE TABLE IF NOT EXISTS ItemSerials(" +
                "SerialString VARCHAR(300)," +
                "InvoiceId BIGINT," +
                "InvoiceDetId INT," +
                "ItemId VARCHAR(100)," +
                "Status VARCHAR(100)," +
                "EndDate DATE," +
                "UsedInvoice BIGINT," +
                "UsedInvoiceDetId INT" +
                ") ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            // Only builds and returns the text; the caller runs it.
            return query;
        }

        /// <summary>
        /// Writes this object as a new row, inside START TRANSACTION and COMMIT sent as one
        /// multi-statement command. It returns false only when a MySqlException is raised; other
        /// exceptions, such as a null SerialString, reach the caller.
        /// </summary>
        public bool Insert(MySqlCommand cmd1 = null)
        {
            // Falls back to the shared command when the caller does not pass its own.
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;

            try
            {
                cmd1.CommandText = "START TRANSACTION;";

                // Values follow the table's column order exactly: serial, invoice, line, item,
                // status, end date, used invoice, used line.
                cmd1.CommandText += "INSERT INTO itemserials VALUES (" +
                    "'" + Esc(SerialString.Trim()) + "'," +
                    "" + InvoiceId.ToString() + "," +
                    "" + InvoiceDetId.ToString() + "," +
                    "'" + Esc(ItemId) + "'," +
                    "'" + Esc(Status) + "'," +
                    "'" + EndDate.ToString(GlobalVars.DateOnlyFormat) + "', " +
                    "'" + UsedInvoice.ToString() + "'," +
                     "'" + UsedInvoiceDetId.ToString() + "'" +
                    " );";

                // Appended to the same CommandText, so all three statements go to the server in a
                // single ExecuteNonQuery.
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
        /// Builds the same INSERT as Insert without running it or wrapping it in a transaction. A
        /// caller can join several of these into one command.
        /// </summary>
        public string InsertString()
        {
            string query =  "INSERT INTO itemserials VALUES (" +
                "'" + Esc(SerialString.Trim()) + "'," +
                "" + InvoiceId.ToString() + "," +
                "" + InvoiceDetId.ToString() + "," +
                "'" + Esc(ItemId) + "'," +
                "'" + Esc(Status) + "'," +
                "'" + EndDate.ToString(GlobalVars.DateOnlyFormat) + "', " +
                "'" + UsedInvoice.ToString() + "'," +
                 "'" + UsedInvoiceDetId.ToString() + "'" +
                " );";
            return query;
        }
        
        /// <summary>
        /// Changes only Status, EndDate and the two link columns of the row matched by serial,
        /// invoice, line and item. If nothing matches, no row changes and the method still returns
        /// true.
        /// </summary>
        public bool Update(MySqlCommand cmd1 = null)
        {
            // Falls back to the shared command, as UpdateConnection relies on when it calls this
            // without arguments.
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            try
            {
                cmd1.CommandText = "UPDATE itemserials SET " +
                    " Status = '" + Esc(Status) + "', " +
                    " EndDate = '" + EndDate.ToString(GlobalVars.DateOnlyFormat) + "', " +
                    " UsedInvoice = '" + UsedInvoice.ToString() + "'," +
                    " UsedInvoiceDetId = '" + UsedInvoiceDetId.ToString() + "' " +
                    " WHERE SerialString = '" + Esc(SerialString.Trim()) + "' " +
                    " AND InvoiceId = '" + InvoiceId.ToString() + "' " +
                    " AND InvoiceDetId = '" + InvoiceDetId.ToString() + "' " +
                    " AND ItemId ='" + Esc(ItemId) + "';";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Matches on serial, invoice and item but not on the line, and writes InvoiceDetId along
        /// with the other fields. This moves a serial to a different line of the same invoice. If
        /// several lines of that invoice hold the same serial and item, all of them receive the
        /// same values.
        /// </summary>
        public bool UpdateErr()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE itemserials SET " +                    
                    " InvoiceDetId = '" + InvoiceDetId.ToString() + "', " +
                    " Status = '" + Esc(Status) + "', " +
                    " EndDate = '" + EndDate.ToString(GlobalVars.DateOnlyFormat) + "', " +
                    " UsedInvoice = '" + UsedInvoice.ToString() + "'," +
                    " UsedInvoiceDetId = '" + UsedInvoiceDetId.ToString() + "' " +
                    " WHERE SerialString = '" + Esc(SerialString.Trim()) + "' " +
                    " AND InvoiceId = '" + InvoiceId.ToString() + "' " +                    
                    " AND ItemId ='" + Esc(ItemId) + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Empties the whole table and ignores any exception, so the caller cannot tell whether it
        /// worked.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM itemserials;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
        }

        /// <summary>
        /// Frees serials that point at invoice InvoiceId as their taker when that invoice has no
        /// row for the same serial and item on the linked line. It reads those rows first, then
        /// clears their links one by one through Update. It returns true even if some single Update
        /// fails, and false only if the SELECT raises a MySqlException.
        /// </summary>
        public static bool UpdateConnection(string InvoiceId)
        {
            try
            {
                // its2 is the stock row, its1 the expected row on the taking line. The LEFT JOIN
                // with ISNULL(its1.serialstring) keeps only stock rows whose matching row on that
                // line is absent.
                string qry = "SELECT its2.* FROM itemserials AS its2 LEFT JOIN itemserials AS its1 ON its1.invoiceid = its2.usedinvoice AND its1.invoicedetid = its2.usedinvoicedetid AND its2.serialstring = its1.serialstring AND its2.itemid = its1.itemid WHERE its2.usedinvoice = '" + Esc(InvoiceId) + "' AND ISNULL(its1.serialstring) AND (its2.status ='Buy' OR its2.status ='ReturnSell');";
                MySQLClass.cmd1.CommandText = qry;
                List<ItemSerial> ItemsSerials = new List<ItemSerial>();

                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    ItemsSerials.Add(FillItemserialValues(Reader));
                }

                // Must close before the loop, because Update reuses cmd1 on the same connection,
                // and Connector/NET allows only one open reader per connection.
                Reader.Close();

                for (int i = 0; i < ItemsSerials.Count; i++)
                {
                    // Zeroing both link columns is what every availability query here checks, so
                    // the serial becomes selectable again.
                    ItemsSerials[i].UsedInvoice = 0;
                    ItemsSerials[i].UsedInvoiceDetId = 0;
                    ItemsSerials[i].Update();
                }

                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        public bool Delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM itemserials WHERE SerialString = '" + Esc(SerialString.Trim()) + "' AND InvoiceId ='" + InvoiceId.ToString() + "' AND InvoiceDetId ='" + InvoiceDetId.ToString() + "' AND ItemId = '" + Esc(ItemId) + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        public static void UpdateItemId(string OldId, string NewId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE itemserials SET ItemId = '" + Esc(NewId) + "' WHERE ItemId = '" + Esc(OldId) + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
        }

        /// <summary>
        /// Finds one in-stock serial (Buy or ReturnSell) by text, whatever item it belongs to. It
        /// returns null when none is found. ExecuteReader runs outside the try, so query errors
        /// reach the caller; only errors while reading are swallowed.
        /// </summary>
        public static ItemSerial GetItemserialAvailable(string serialString, long usedInvoiced = 0, MySqlCommand cmd = null)
        {
            if (cmd == null) cmd = MySQLClass.cmd1;

            ItemSerial itemserial = null;
            // With usedInvoiced above 0, rows already taken by that invoice also count. An invoice
            // being edited can then find its own serials again: for invoice 75, UsedInvoice 0 or
            // 75 both match.
            if (usedInvoiced > 0)
                cmd.CommandText = "SELECT * FROM  itemserials WHERE SerialString = '" + Esc(serialString.Trim()) + "' AND (Status = 'Buy' OR Status = 'ReturnSell') AND ( UsedInvoice = 0 OR UsedInvoice = " + usedInvoiced.ToString() + ") LIMIT 1;";
            else
                cmd.CommandText = "SELECT * FROM  itemserials WHERE SerialString = '" + Esc(serialString.Trim()) + "' AND (Status = 'Buy' OR Status = 'ReturnSell') AND ( UsedInvoice = 0 ) LIMIT 1;";

            MySqlDataReader Reader = cmd.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    itemserial = FillItemserialValues(Reader);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closed in finally so the shared command can run the next query even if reading
                // failed.
                Reader.Close();
            }

            return itemserial;
        }

        /// <summary>
        /// Finds the in-stock row taken by exactly this invoice and line. It returns null when
        /// there is none.
        /// </summary>
        public static ItemSerial GetItemserialUsed(string serialString, long usedInvoiced, int usedInvoiceDetId)
        {
            ItemSerial itemserial = null;
            MySQLClass.cmd1.CommandText = "SELECT * FROM  itemserials WHERE SerialString = '" + Esc(serialString.Trim()) + "' AND (Status = 'Buy' OR Status = 'ReturnSell') AND UsedInvoice = " + usedInvoiced.ToString() + " AND UsedInvoiceDetId = " + usedInvoiceDetId.ToString() + "   LIMIT 1;";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    itemserial = FillItemserialValues(Reader);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return itemserial;
        }

        public static ItemSerial GetItemserialAvailable(string serialString, long usedInvoiced, int usedInvoiceDetId, string Type = "(Status = 'Buy' OR Status = 'ReturnSell')", MySqlCommand cmd = null)
        {
            if (cmd == null) cmd = MySQLClass.cmd1;
            ItemSerial itemserial = null;
            // The two link tests are independent. A row with UsedInvoice 0 but a UsedInvoiceDetId
            // of 3 still matches when usedInvoiceDetId is 3.
            cmd.CommandText = "SELECT * FROM  itemserials WHERE SerialString = '" + Esc(serialString.Trim()) + "'  AND " + Type + " AND (UsedInvoice = '0' OR UsedInvoice = '" + usedInvoiced.ToString() + "') AND (UsedInvoiceDetId ='0' OR UsedInvoiceDetId = '" + usedInvoiceDetId.ToString() + "')   LIMIT 1;";
            MySqlDataReader Reader = cmd.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    itemserial = FillItemserialValues(Reader);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return itemserial;
        }

        /// <summary>
        /// Same as GetItemserialAvailable24, but it takes the operation type as an int, compares it
        /// with the OpType values, and also limits the match to the given item.
        /// </summary>
        public static ItemSerial GetItemserialAvailableNew(string itemid, string serialString, long usedInvoiced, int usedInvoiceDetId, int Type, MySqlCommand cmd = null)
        {
            if (cmd == null) cmd = MySQLClass.cmd1;

            ItemSerial itemserial = null;
            MySqlDataReader Reader;
            string op = "";
            // Sell and ReturnBuy take serials from stock, so they look for in-stock rows.
            // ReturnSell brings back a sold serial, so it looks for rows marked Sell or ReturnBuy.
            // op is set only for these three types, so callers pass one of them.
            if (Type == (int)Itqan2024.Global24.OpType.Sell || Type == (int)Itqan2024.Global24.OpType.ReturnBuy)
                op = " (Status = 'Buy' OR Status = 'ReturnSell') ";
            else if (Type == (int)Itqan2024.Global24.OpType.ReturnSell)
                op = " (Status = 'Sell' OR Status = 'ReturnBuy') ";

            // Free rows, or rows already linked to this invoice and line, match. This lets
            // re-saving an edited line find the serials it holds.
            cmd.CommandText = "SELECT * FROM itemserials WHERE SerialString = '" + Esc(serialString.Trim()) + "'  AND " + op + " AND (UsedInvoice = '0' OR UsedInvoice = '" + usedInvoiced.ToString() + "') AND (UsedInvoiceDetId ='0' OR UsedInvoiceDetId = '" + usedInvoiceDetId.ToString() + "') AND itemid = '" + Esc(itemid) + "' LIMIT 1;";
            Reader = cmd.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    itemserial = FillItemserialValues(Reader);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return itemserial;
        }

        /// <summary>
        /// Typed version of GetItemserialAvailableNew with the same status choice and matching
        /// rules. It returns the first matching row, or null.
        /// </summary>
        public static ItemSerial GetItemserialAvailable24(string itemid, string serialString, long usedInvoiced, int usedInvoiceDetId, Itqan2024.Global24.OpType opType, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;

            ItemSerial itemserial = null;
            MySqlDataReader Reader;
            string op = "";
            if (opType == Itqan2024.Global24.OpType.Sell || opType == Itqan2024.Global24.OpType.ReturnBuy)
                op = " (Status = 'Buy' OR Status = 'ReturnSell') ";
            else if (opType == Itqan2024.Global24.OpType.ReturnSell)
                op = " (Status = 'Sell' OR Status = 'ReturnBuy') ";

            cmd1.CommandText = "SELECT * FROM itemserials WHERE SerialString = '" + Esc(serialString.Trim()) + "'  AND " + op + " AND (UsedInvoice = '0' OR UsedInvoice = '" + usedInvoiced.ToString() + "') AND (UsedInvoiceDetId ='0' OR UsedInvoiceDetId = '" + usedInvoiceDetId.ToString() + "') AND itemid = '" + Esc(itemid) + "' LIMIT 1;";
            Reader = cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    itemserial = FillItemserialValues(Reader);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return itemserial;
        }


        /// <summary>
        /// Exact lookup of the row that recorded a serial on one invoice line, whatever its status
        /// or link. It returns null when absent.
        /// </summary>
        public static ItemSerial GetItemserialBySerailStringAndInvoiceId(string serialString, long invoiceId, int invoiceDetId)
        {
            ItemSerial itemserial = null;
            MySQLClass.cmd1.CommandText = "SELECT * FROM  itemserials WHERE SerialString = '" + Esc(serialString.Trim()) + "' AND InvoiceId = '" + invoiceId.ToString() + "' AND InvoiceDetId = '" + invoiceDetId.ToString() + "'  LIMIT 1;";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    itemserial = FillItemserialValues(Reader);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return itemserial;
        }

        /// <summary>
        /// Returns every row recorded on one invoice line for one item, in server order. If a row
        /// fails to read, the rows read before it are still returned.
        /// </summary>
        public static List<ItemSerial> GetItemserialBy3Parameter(long invoiceId, int invoiceDetId, string itemId)
        {
            List<ItemSerial> Items = new List<ItemSerial>();
            MySQLClass.cmd1.CommandText = "SELECT * FROM  itemserials WHERE InvoiceId = " + invoiceId.ToString() + " AND InvoiceDetId = " + invoiceDetId.ToString() + "  AND ItemId ='" + Esc(itemId) + "' ;";

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    ItemSerial ss = null;
                    ss = FillItemserialValues(Reader);
                    Items.Add(ss);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return Items;
        }

        /// <summary>
        /// The serials kept for one invoice line, as the 2024 screens' lines hold them: one entry a
        /// serial, +1 in and -1 sold.
        /// </summary>
        public static List<ItemSerialNew> GetListSerialInvDetItemId(long invoiceId, int invoiceDetId, string itemId) =>
            GetItemserialBy3Parameter(invoiceId, invoiceDetId, itemId).ConvertAll(it => new ItemSerialNew { SerialString = it.SerialString, InvId = it.InvoiceId,
                DetId = it.InvoiceDetId, ItemId = it.ItemId, InvType = it.Status, EndDate = it.EndDate, Quantity = it.Status == "Sell" ? -1 : 1 });

        /// <summary>
        /// Returns the rows recorded by an invoice that another invoice has since taken
        /// (usedinvoice not 0). Free rows of that invoice are left out.
        /// </summary>
        public static List<ItemSerial> GetItemSerialByInvoiceId(string invoiceId, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            List<ItemSerial> Items = new List<ItemSerial>();
            cmd1.CommandText = "SELECT * FROM  itemserials WHERE InvoiceId = '" + Esc(invoiceId) + "' AND usedinvoice != '0';";

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    ItemSerial ss = null;
                    ss = FillItemserialValues(Reader);
                    Items.Add(ss);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return Items;
        }

        /// <summary>
        /// Returns the serials of one invoice line, one per line, joined with Environment.NewLine.
        /// </summary>
        public static string GetItemserialAsListString(long invoiceId, string DetID, string itemId, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            string ss = "";
            cmd1.CommandText = "SELECT SerialString FROM  itemserials WHERE InvoiceId = '" + invoiceId.ToString() + "' AND InvoiceDetId = '" + Esc(DetID) + "' AND ItemId ='" + Esc(itemId) + "' ;";

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    ss += Reader.GetValue<string>(0) + Environment.NewLine;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            // Trim removes the trailing newline left by the loop. With no rows the result is the
            // empty string.
            return ss.Trim();
        }

        /// <summary>
        /// Like GetItemserialAsListString, but it also reports an end date through dt. The result
        /// is not trimmed and keeps its trailing newline.
        /// </summary>
        public static string GetItemserialAsListStringDate(long invoiceId, string DetID, string itemId, ref DateTime dt, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            string ss = "";
            cmd1.CommandText = "SELECT SerialString,EndDate FROM  itemserials WHERE InvoiceId = '" + invoiceId.ToString() + "' AND InvoiceDetId = '" + Esc(DetID) + "' AND ItemId ='" + Esc(itemId) + "' ;";

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    ss += Reader.GetValue<string>(0) + Environment.NewLine;
                    // Overwritten on each row, so dt ends up holding the EndDate of the last row
                    // read. It keeps the caller's value when no row exists.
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
            return ss;
        }

        /// <summary>
        /// Builds an object from the current reader row by position, so it works only on SELECT *
        /// or on column lists in table order. A NULL in a non-text column throws here, and the
        /// callers' catch blocks then stop the read.
        /// </summary>
        private static ItemSerial FillItemserialValues(MySqlDataReader Reader)
        {
            ItemSerial itemserial = new ItemSerial();
            int i = 0;
            // Trimmed again on read, so serials compare equal to the trimmed text that lookups
            // send.
            itemserial.SerialString = Reader.GetValue<string>(i++).Trim();
            itemserial.InvoiceId = Reader.GetInt64(i++);
            itemserial.InvoiceDetId = Reader.GetInt32(i++);
            itemserial.ItemId = Reader.GetValue<string>(i++);
            itemserial.Status = Reader.GetValue<string>(i++);
            itemserial.EndDate = Reader.GetDateTime(i++);
            itemserial.UsedInvoice = Reader.GetInt64(i++);
            itemserial.UsedInvoiceDetId = Reader.GetInt32(i++);

            return itemserial;
        }

        /// <summary>
        /// Deletes every row recorded on one invoice line. It does not touch the link columns of
        /// rows that line had taken.
        /// </summary>
        public static bool RemoveItemSerialByInvoiceId(long invoiceId, int invoiceDetId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM itemserials WHERE InvoiceId = '" + invoiceId.ToString() + "'AND InvoiceDetId = '" + invoiceDetId.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (MySqlException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes all rows recorded by the invoice, then frees every row that invoice had taken,
        /// in one multi-statement command. Its serials become available again for other invoices.
        /// </summary>
        public static bool RemoveItemSerialByInvoiceId(long invoiceId, MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null) cmd1 = MySQLClass.cmd1;
                // string.Format inserts the long value directly; both statements share the one
                // ExecuteNonQuery.
                cmd1.CommandText = string.Format("DELETE FROM itemserials WHERE InvoiceId = '{0}';", invoiceId) +
                                          string.Format("UPDATE itemserials SET usedinvoice = '0',usedinvoicedetid = '0' WHERE usedinvoice = '{0}'", invoiceId);
                cmd1.ExecuteNonQuery();
            }
            catch (MySqlException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns every row the invoice recorded for the item, whatever its status or link, so a
        /// serial that is sold or taken is included too.
        /// </summary>
        public static List<ItemSerial> GetAvailSerialsByItemId(string InvoiceId, string ItemId)
        {
            var Serials = new List<ItemSerial>();
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT * FROM itemserials AS its   WHERE InvoiceId = '" + Esc(InvoiceId) + "' AND ItemId = '" + Esc(ItemId) + "';";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();

            try
            {
                while (Reader.Read())
                {
                    Serials.Add(FillItemserialValues(Reader));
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

            return Serials;
        }

        /// <summary>
        /// Reports whether the serial and item exist with the given status, free, and recorded on a
        /// different invoice line. It returns false on any error.
        /// </summary>
        public static bool CheckIFExist(string ItemId, string SerialString, string status, string OrderId = "", string OrderdetId = "", MySqlCommand cmd = null)
        {
            if (cmd == null) cmd = MySQLClass.cmd1;
            MySqlDataReader Reader = null;
            cmd.CommandText = "SELECT EXISTS (SELECT 1 FROM itemserials AS its WHERE its.itemid = '" + Esc(ItemId) + "' AND its.serialstring = '" + Esc(SerialString.Trim()) + "' AND its.status = '" + Esc(status) + "' AND its.invoiceid != '" + Esc(OrderId) + "' AND its.invoicedetid != '" + Esc(OrderdetId) + "' AND usedinvoice = '0' AND usedinvoicedetid = '0') AS res";
            bool Res = false;

            try
            {
                Reader = cmd.ExecuteReader();
                if (Reader.Read())
                {
                    // EXISTS yields 0 or 1, read here as false or true.
                    Res = Reader.GetBoolean(0);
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

            return Res;
        }

        /// <summary>
        /// Returns distinct serial strings for a picker. The SQL chosen depends on index and all,
        /// and later choices override earlier ones, so all wins over every index. Srch becomes a
        /// LIKE substring filter on the status-based queries but not on the index -1 or all
        /// queries.
        /// </summary>
        public static List<string> GetListOfAvailableItemserial(string invoiceid, string ItemId, int index, string Srch = "", bool all = false, string Detid = "", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            List<string> Serials = new List<string>();
            if (!string.IsNullOrWhiteSpace(Srch))
            {
                Srch = " AND SerialString like '%" + Esc(Srch) + "%' ";
            }
            // AND binds tighter than OR, so the OR branch stands apart from Srch and the link
            // tests. With invoiceid 40, the result is the free in-stock rows of the item plus any
            // Sell or ReturnBuy rows of invoice 40 for that item, taken or not.
            cmd1.CommandText = "SELECT * FROM itemserials AS its  WHERE (its.status = 'Buy' OR its.status = 'ReturnSell') " + Srch + " AND " +
                "usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '" + Esc(ItemId) + "' " +
                (string.IsNullOrWhiteSpace(invoiceid) ? "" : " OR ((its.status = 'ReturnBuy' OR its.status = 'Sell') AND InvoiceId = '" + Esc(invoiceid) + "' AND ItemId = '" + Esc(ItemId) + "'); ");

            // For OpType.ReturnSell, only free rows marked Sell are offered, since these are what
            // can be returned.
            if (index == (int)Itqan2024.Global24.OpType.ReturnSell) //"مرتجع مبيعات"
            {
                cmd1.CommandText = "SELECT * FROM itemserials AS its  WHERE (its.status = 'Sell' ) " + Srch + " AND " +
                "usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '" + Esc(ItemId) + "';";
            }
            // For OpType.AdminXchange, free rows marked Sell or Buy are both offered.
            if (index == (int)Itqan2024.Global24.OpType.AdminXchange) //"تسوية لزيادة"
            {
                cmd1.CommandText = "SELECT * FROM itemserials AS its  WHERE (its.status = 'Sell' || its.status = 'Buy') " + Srch + " AND " +
                   "usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '" + Esc(ItemId) + "';";
            }
            // index -1 lists the serials of one invoice line that another invoice has already
            // taken.
            if (index == -1)
            {
                cmd1.CommandText = "SELECT SerialString FROM  itemserials WHERE InvoiceId = '" + Esc(invoiceid) + "' AND InvoiceDetId = '" + Esc(Detid) + "' AND ItemId ='" + Esc(ItemId) + "' AND usedinvoice != '0';";
            }

            // all replaces any query chosen above and lists every serial the invoice recorded for
            // the item.
            if (all)
            {
                cmd1.CommandText = "SELECT DISTINCT * FROM itemserials AS its   WHERE InvoiceId = '" + Esc(invoiceid) + "' AND ItemId = '" + Esc(ItemId) + "';";
            }

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                string SerialString = "";
                while (Reader.Read())
                {
                    // Column 0 is SerialString both in SELECT * and in the single-column query, so
                    // one read works for every variant.
                    SerialString = Reader.GetValue<string>(0);
                    // Keeps the first occurrence and the server's order. A serial recorded on
                    // several rows appears once.
                    if (!Serials.Contains(SerialString))
                        Serials.Add(SerialString);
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

            return Serials;
        }

        /// <summary>
        /// Same query choices as GetListOfAvailableItemserial, but it returns each serial with its
        /// UsedInvoice so the caller can see which invoice holds it. In the ReturnSell variant, the
        /// OR branch adds ReturnSell rows of invoiceid.
        /// </summary>
        public static Dictionary<string, long> AvailableItemSerialDictionary(string invoiceid, string ItemId, int index, string Srch = "", bool all = false, string Detid = "")
        {
            Dictionary<string, long> t = new Dictionary<string, long>();
            if (!string.IsNullOrWhiteSpace(Srch)) Srch = " AND SerialString like '%" + Esc(Srch) + "%' ";
            MySQLClass.cmd1.CommandText = "SELECT SerialString,UsedInvoice FROM itemserials AS its " +
                " WHERE (its.status = 'Buy' OR its.status = 'ReturnSell') " + Srch + " AND " +
                "usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '" + Esc(ItemId) + "' " +
                (string.IsNullOrWhiteSpace(invoiceid) ? "" : " OR ((its.status = 'ReturnBuy' OR its.status = 'Sell') AND InvoiceId = '" + Esc(invoiceid) + "' AND ItemId = '" + Esc(ItemId) + "'); ");

            if (index == (int)Itqan2024.Global24.OpType.ReturnSell) //"مرتجع مبيعات"
            {
                MySQLClass.cmd1.CommandText = "SELECT SerialString,UsedInvoice FROM itemserials AS its " +
                " WHERE (its.status = 'Sell' ) " + Srch + " AND " +
                "usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '" + Esc(ItemId) + "' " +
                (string.IsNullOrWhiteSpace(invoiceid) ? "" : " OR ((its.status = 'ReturnSell') AND InvoiceId = '" + Esc(invoiceid) + "' AND ItemId = '" + Esc(ItemId) + "'); ");
            }
            if (index == (int)Itqan2024.Global24.OpType.AdminXchange) //"تسوية لزيادة"
            {
                MySQLClass.cmd1.CommandText = "SELECT SerialString,UsedInvoice FROM itemserials AS its  WHERE (its.status = 'Sell' || its.status = 'Buy') " + Srch + " AND " +
                   "usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '" + Esc(ItemId) + "';";
            }
            if (index == -1)
            {
                MySQLClass.cmd1.CommandText = "SELECT SerialString,UsedInvoice FROM  itemserials WHERE InvoiceId = '" + Esc(invoiceid) + "' AND InvoiceDetId = '" + Esc(Detid) + "' AND ItemId ='" + Esc(ItemId) + "' AND usedinvoice != '0';";
            }

            if (all)
            {
                MySQLClass.cmd1.CommandText = "SELECT DISTINCT SerialString,UsedInvoice FROM itemserials AS its   WHERE InvoiceId = '" + Esc(invoiceid) + "' AND ItemId = '" + Esc(ItemId) + "';";
            }

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                string SerialString = "";
                while (Reader.Read())
                {
                    SerialString = Reader.GetValue<string>(0);
                    // For duplicate serials, the first value read is kept unless it is 0, in which
                    // case a later value replaces it. Rows read as 0 then 57 give 57; 57 then 0
                    // stays 57. Any link found wins over free.
                    if (!t.ContainsKey(SerialString))
                        t.Add(SerialString, Reader.GetInt64(1));
                    else if (t[SerialString] == 0)
                        t[SerialString] = Reader.GetInt64(1);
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

            return t;
        }

        /// <summary>
        /// Typed variant that can also limit rows to invoice lines of one color. Only the
        /// ReturnSell and all cases replace the base query here.
        /// </summary>
        public static Dictionary<string, long> AvailableItemSerialDictionary(string invoiceid, string ItemId, Itqan2024.Global24.OpType type, string Srch = "", bool all = false, string Detid = "", string ColorStr = "")
        {
            Dictionary<string, long> t = new Dictionary<string, long>();
            if (!string.IsNullOrWhiteSpace(Srch)) Srch = " AND SerialString like '%" + Esc(Srch) + "%' ";
            MySqlDataReader Reader;
            // Keeps the text of idet.Color after the '█' mark, trimmed, and compares it with
            // ColorStr. For 'ab█cd', LOCATE gives 3 and SUBSTR from 4 gives 'cd'. Without the
            // mark, LOCATE gives 0, so the whole value is compared.
            string clrqry = string.IsNullOrWhiteSpace(ColorStr) ? "" : string.Format(" JOIN invoicesdet AS idet\r\nON invoiceid = idet.theinvoiceid AND invoicedetid = idet.detid\r\n AND TRIM(SUBSTR(idet.Color, LOCATE('█', idet.Color) +1)) = '{0}' ", Esc(ColorStr));
            MySQLClass.cmd1.CommandText = " SELECT SerialString,UsedInvoice " +
                " FROM itemserials AS its " + clrqry +
                " WHERE (its.status = 'Buy' OR its.status = 'ReturnSell') " + Srch + " AND " +
                "usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '" + Esc(ItemId) + "' " +
                (string.IsNullOrWhiteSpace(invoiceid) ? "" : " OR ((its.status = 'ReturnBuy' OR its.status = 'Sell') AND InvoiceId = '" + Esc(invoiceid) + "' AND ItemId = '" + Esc(ItemId) + "'); ");

            // ReturnSell offers free Sell rows, plus the ReturnSell rows of invoiceid when one is
            // given.
            if (type == Itqan2024.Global24.OpType.ReturnSell) //"مرتجع مبيعات"
            {
                MySQLClass.cmd1.CommandText = " SELECT SerialString,UsedInvoice " +
                " FROM itemserials AS its " + clrqry +
                " WHERE (its.status = 'Sell' ) " + Srch + " AND " +
                "usedinvoice = '0' AND usedinvoicedetid = '0' AND ItemId = '" + Esc(ItemId) + "' " +
                (string.IsNullOrWhiteSpace(invoiceid) ? "" : " OR ((its.status = 'ReturnSell') AND InvoiceId = '" + Esc(invoiceid) + "' AND ItemId = '" + Esc(ItemId) + "'); ");
            }

            // all lists every serial the invoice recorded for the item, still filtered by color
            // when ColorStr is set.
            if (all)
            {
                MySQLClass.cmd1.CommandText = " SELECT DISTINCT SerialString,UsedInvoice " +
                " FROM itemserials AS its " + clrqry +
                " WHERE InvoiceId = '" + Esc(invoiceid) + "' AND ItemId = '" + Esc(ItemId) + "';";
            }

            Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {

                string SerialString = "";
                while (Reader.Read())
                {
                    SerialString = Reader.GetValue<string>(0);
                    if (!t.ContainsKey(SerialString))
                        t.Add(SerialString, Reader.GetInt64(1));
                    else if (t[SerialString] == 0)
                        t[SerialString] = Reader.GetInt64(1);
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

            return t;
        }

        /// <summary>
        /// Returns a two-element array holding the warranty end date and the days left for a sold,
        /// free serial of the item. Both elements stay null when there is no such row or reading
        /// fails.
        /// </summary>
        public static string[] GetItemserialState(string ItemId, string ItemSerial)
        {
            string[] final = new string[2];
            // The end date is invoice date plus the item's expdays. When the day difference from
            // now is 0 or less, the second column holds a fixed label instead of a number. An
            // invoice 10 days old with expdays 30 gives about 20.
            MySQLClass.cmd1.CommandText =
                "SELECT DISTINCT DATE_FORMAT(ADDDATE(i.invoicedate, it.expdays),'%Y-%m-%d') AS 'تاريخ إنتهاء الكفالة'," +
                "IF(TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays)) <= 0,'منتهي', " +
                " TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays))) AS 'الأيام المتبقية' " +
                " FROM itemserials AS its JOIN Items AS it ON it.itemid = its.itemid " +
                " JOIN invoices AS i ON i.invoiceid = its.invoiceid " +
                " WHERE its.status = 'Sell' AND its.usedinvoice = '0' AND its.usedinvoicedetid = '0' " +
                " AND its.ItemId = '" + Esc(ItemId) + "' AND its.serialstring = '" + Esc(ItemSerial.Trim()) + "' " +
                " ORDER BY it.itemString,i.invoicedate; ";
            // The ORDER BY puts the earliest invoice of the item first, and only that row is read.
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    final[0] = Reader.GetValue<string>(0);
                    final[1] = Reader.GetValue<string>(1);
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
            return final;
        }

        /// <summary>
        /// Looks up a free serial of the item by substring and returns serial, status, invoice date
        /// and warranty end as four strings. The elements are all empty when nothing matches and
        /// stay null if the query fails.
        /// </summary>
        public static string[] GetItemSerialData(string ItemId, string ItemSerial)
        {
            string[] final = new string[4];
            MySqlDataReader Reader = null;
            // LIKE '%x%' matches any serial containing the text, so '12' also finds 'A123'. With
            // no ORDER BY, the server decides which match LIMIT 1 keeps.
            MySQLClass.cmd1.CommandText =
                "SELECT DISTINCT its.serialstring,its.status,DATE_FORMAT(i.invoicedate,'%Y-%m-%d'),DATE_FORMAT(DATE(ADDDATE(i.invoicedate, it.expdays)),'%Y-%m-%d') " +
                " FROM itemserials AS its JOIN Items AS it ON it.itemid = its.itemid " +
                " JOIN invoices AS i ON i.invoiceid = its.invoiceid " +
                " JOIN accounts AS ac ON ac.accountid = i.theaccountid " +
                " WHERE its.usedinvoice = '0' AND its.usedinvoicedetid = '0' AND its.ItemId = '" + Esc(ItemId) + "' " +
                " AND DATE(i.invoicedate) AND its.serialstring LIKE '%" + Esc(ItemSerial.Trim()) + "%' LIMIT 1;";

            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    final[0] = Reader.GetValue<string>(0);
                    final[1] = Reader.GetValue<string>(1);
                    final[2] = Reader.GetValue<string>(2);
                    final[3] = Reader.GetValue<string>(3);
                }
                else
                {
                    // Empty strings rather than null let callers show the result directly when no
                    // serial matched.
                    final[0] = "";
                    final[1] = "";
                    final[2] = "";
                    final[3] = "";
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
            return final;
        }

        /// <summary>
        /// Returns the first matching serial's EndDate plus the item's expdays as yyyy-mm-dd,
        /// whatever its status or link. It returns an empty string when there is no match or on
        /// error.
        /// </summary>
        public static string GetItemSerialDateExpDate(string ItemId, string ItemSerial)
        {
            string final = "";
            MySqlDataReader Reader = null;
            MySQLClass.cmd1.CommandText =
                "SELECT DISTINCT DATE_FORMAT(DATE(ADDDATE(its.enddate, it.expdays)),'%Y-%m-%d') " +
                " FROM itemserials AS its JOIN Items AS it ON it.itemid = its.itemid " +
                " WHERE its.ItemId = '" + Esc(ItemId) + "' " +
                " AND its.serialstring LIKE '%" + Esc(ItemSerial.Trim()) + "%' LIMIT 1;";

            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                    final = Reader.GetValue<string>(0);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return final;
        }

        /// <summary>
        /// Returns the account name and invoice date of the Buy row whose serial contains the text.
        /// Both are empty when nothing matches and null if the query fails.
        /// </summary>
        public static string[] GetBuyItemSerialData(string ItemId, string ItemSerial)
        {
            string[] final = new string[2];
            MySqlDataReader Reader = null;
            MySQLClass.cmd1.CommandText =
                "SELECT DISTINCT ac.accountstring,DATE_FORMAT(i.invoicedate,'%Y-%m-%d') " +
                " FROM itemserials AS its JOIN Items AS it ON it.itemid = its.itemid " +
                " JOIN invoices AS i ON i.invoiceid = its.invoiceid " +
                " JOIN accounts AS ac ON ac.accountid = i.theaccountid " +
                " WHERE its.status = 'Buy' " +
                " AND its.ItemId = '" + Esc(ItemId) + "' AND its.serialstring LIKE '%" + Esc(ItemSerial.Trim()) + "%' LIMIT 1;";

            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    final[0] = Reader.GetValue<string>(0);
                    final[1] = Reader.GetValue<string>(1);
                }
                else
                {
                    final[0] = "";
                    final[1] = "";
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
            return final;
        }

        /// <summary>
        /// Lists the invoices a serial appears on for the item, in date order, as a DataTable with
        /// display column names. No try block, so SQL errors reach the caller.
        /// </summary>
        public static DataTable SerialMovement(string ItemId, string SerialString)
        {
            // Every join is an inner join, so an invoice with no moneydet row, or a line not found
            // in invoicesdet, does not appear. Only items whose itemtype starts with
            // a_SerialNumber qualify.
            MySQLClass.cmd1.CommandText = @"
                    SELECT DISTINCT i.invoiceid,it.ItemString AS 'اسم الصنف',
                    m.moneystring AS 'الفاتورة',ac.accountstring AS 'اسم الحساب',DATE_FORMAT(i.invoicedate,'%Y-%m-%d') AS 'التاريخ',
                    idet.price AS 'القيمة' 

                    FROM itemserials AS its JOIN Items AS it ON it.itemid = its.itemid  JOIN invoices AS i ON i.invoiceid = its.invoiceid 
                    JOIN moneydet AS mdet ON mdet.theinvoiceid = i.invoiceid  

                    JOIN money AS m ON m.moneyid = mdet.moneyid  JOIN accounts AS ac ON ac.accountid = i.theaccountid 

                    JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid AND idet.theitemid = it.itemid AND idet.detid = its.invoicedetid  

                    WHERE  it.itemtype LIKE 'a_SerialNumber%'  AND it.ItemId = '" + Esc(ItemId) + @"'  
                    AND serialstring = '" + Esc(SerialString) + @"'

                    ORDER BY i.invoicedate;";
            DataTable DT = new DataTable();
            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            // The adapter runs cmd1 itself and fills the table with the columns and rows of the
            // result.
            adapter.Fill(DT);
            return DT;
        }

        /// <summary>
        /// Builds a report table of free serials in one of four groups chosen by index 0 to 3: in
        /// stock, sold under warranty, sold past warranty, or returned to supplier. Callers pass
        /// one of those, because si stays empty otherwise.
        /// </summary>
        public static DataTable GetDTOfAvailableItemserial(string ItemId, string from, string to, int index, string srchstr, bool useDate = true,
            string itemtype = "")
        {
            string si;
            // For index 1 and 2, an expdays of 0 skips the date test. A positive count of days
            // left means under warranty; 0 or less means expired.
            if (index == 0)//"رصيد متاح"
                si = " (its.status = 'Buy' OR its.status = 'ReturnSell') ";
            else if (index == 1)//"مباع لم تنته كفالته"
                si = " (its.status = 'Sell') AND IF(it.expdays =0,TRUE,TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays)) > 0) ";
            else if (index == 2)//"مباع منتهي كفالته":
                si = " (its.status = 'Sell') AND IF(it.expdays =0,TRUE,TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays)) <= 0) ";
            else if (index == 3)//"مرتجع مشتريات"
                si = " (its.status = 'ReturnBuy') ";
            else
                si = "";

            string ItemQ = "";
            if (!string.IsNullOrWhiteSpace(ItemId))
            {
                // For itemtype c_cont, rows are matched on the Itemparent column rather than on
                // the item's own id.
                if (itemtype == "c_cont")
                    ItemQ = " AND it.Itemparent = '" + Esc(ItemId) + "' ";
                else
                    ItemQ = " AND it.ItemId = '" + Esc(ItemId) + "' ";
            }

            // itemtype, when given, also replaces the a_SerialNumber prefix in the LIKE test. The
            // date range is inclusive at both ends and applies only when useDate is true.
            MySQLClass.cmd1.CommandText = "" +
                "SELECT DISTINCT i.invoiceid,it.ItemString as 'اسم الصنف',serialstring AS 'رقم السيريال'," +
                "m.moneystring AS 'الفاتورة',ac.accountstring as 'اسم الحساب',DATE_FORMAT(i.invoicedate,'%Y-%m-%d') AS 'التاريخ',idet.price AS 'القيمة', " +
                (index == 0 ? "'-'" : " DATE_FORMAT(ADDDATE(i.invoicedate, it.expdays),'%Y-%m-%d')") + " AS 'تاريخ انتهاء الكفالة'," +
                (index == 0 ? "'-'" : " IF(TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays)) <= 0,'منتهي',TIMESTAMPDIFF(DAY,NOW(),ADDDATE(i.invoicedate, it.expdays)))") + " AS 'الأيام المتبقية' " +
                " FROM itemserials AS its JOIN Items as it on it.itemid = its.itemid " +
                " JOIN invoices as i on i.invoiceid = its.invoiceid " +
                " JOIN moneydet AS mdet ON mdet.theinvoiceid = i.invoiceid " +
                " JOIN money AS m ON m.moneyid = mdet.moneyid " +
                " JOIN accounts as ac ON ac.accountid = i.theaccountid" +
                " JOIN invoicesdet as idet on i.invoiceid = idet.theinvoiceid AND idet.theitemid = it.itemid AND idet.detid = its.invoicedetid " +
                " WHERE " + si + " AND its.usedinvoice = '0' AND its.usedinvoicedetid = '0' AND it.itemtype LIKE '" +
                (!string.IsNullOrWhiteSpace(itemtype) ? Esc(itemtype) : "a_SerialNumber") + "%' " +
                ItemQ + (useDate ? " AND DATE(i.invoicedate) BETWEEN DATE('" + Esc(from) + "') AND DATE('" + Esc(to) + "') " : "") + (string.IsNullOrWhiteSpace(srchstr) ? "" : " AND serialstring LIKE '%" + Esc(srchstr) + "%' ") + " Order By it.itemString,i.invoicedate;";

            DataTable DT = new DataTable();
            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            adapter.Fill(DT);
            return DT;
        }

        public static Dictionary<string, string> GetItemserialForAccBtDates(string AccountID, string DateFrom, string DateTo)
        {
            Dictionary<string, string> final = new Dictionary<string, string>();

            MySqlDataReader Reader = null;
            MySQLClass.cmd1.CommandText = "SELECT concat(i.invoiceid,'|',idet.detid,'|',its.itemid),its.serialstring " +
                " FROM invoices AS i JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid " +
                " JOIN itemserials AS its ON its.invoiceid = idet.theinvoiceid AND its.invoicedetid = idet.detid " +
                " WHERE DATE(i.invoicedate) BETWEEN DATE('" + Esc(DateFrom) + "') AND DATE('" + Esc(DateTo) + "') AND theaccountid = '" + Esc(AccountID) + "' " +
                " ORDER BY detid; ";
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                // The first serial of a key is stored as is; each later one is appended after a
                // comma and space.
                while (Reader.Read())
                    if (!final.ContainsKey(Reader.GetValue<string>(0)))
                        final.Add(Reader.GetValue<string>(0), Reader.GetValue<string>(1));
                    else
                        final[Reader.GetValue<string>(0)] += ", " + Reader.GetValue<string>(1);
            }
            catch (Exception)
            {

            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return final;
        }

        /// <summary>
        /// Groups every free in-stock row by ItemId. If a row fails to read, the groups gathered so
        /// far are returned.
        /// </summary>
        public static Dictionary<string, List<ItemSerial>> ItemSerialsFree()
        {
            Dictionary<string, List<ItemSerial>> final = new Dictionary<string, List<ItemSerial>>();
            MySQLClass.cmd1.CommandText = " SELECT * FROM itemserials " +
                " WHERE usedinvoice  = '0' AND usedinvoicedetid = '0' AND (Status = 'Buy' OR Status = 'ReturnSell') " +
                " ORDER BY itemid; ";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();

            try
            {
                while (Reader.Read())
                {
                    // GetOrdinal finds the ItemId column by name, while FillItemserialValues still
                    // reads by position.
                    if (!final.ContainsKey(Reader.GetValue<string>(Reader.GetOrdinal("ItemId"))))
                        final.Add(Reader.GetValue<string>(Reader.GetOrdinal("ItemId")), new List<ItemSerial>());
                    final[Reader.GetValue<string>(Reader.GetOrdinal("ItemId"))].Add(FillItemserialValues(Reader));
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
            return final;
        }

        public static Dictionary<long, Dictionary<int, string>> ItemSerialsAll()
        {
            Dictionary<long, Dictionary<int, string>> final = new Dictionary<long, Dictionary<int, string>>();
            MySQLClass.cmd1.CommandText = " SELECT * FROM itemserials " +
                " ORDER BY itemid; ";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();

            try
            {
                while (Reader.Read())
                {
                    ItemSerial itemSerial = FillItemserialValues(Reader);

                    if (!final.ContainsKey(itemSerial.InvoiceId))
                    {
                        final.Add(itemSerial.InvoiceId, new Dictionary<int, string>()); ;
                    }
                    if (!final[itemSerial.InvoiceId].ContainsKey(itemSerial.InvoiceDetId))
                    {
                        final[itemSerial.InvoiceId].Add(itemSerial.InvoiceDetId, "");
                    }
                    // Starts from the "" added above, so += works the first time a line is seen.
                    final[itemSerial.InvoiceId][itemSerial.InvoiceDetId] += itemSerial.SerialString.Trim();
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
            return final;
        }

        /// <summary>
        /// Returns Buy rows whose invoice line no longer exists in invoicesdet for the same item;
        /// the LEFT JOIN leaves idet.detid null for them. UpdateErr can then move such rows to
        /// another line.
        /// </summary>
        public static List<ItemSerial> GetItemserialError()
        {
            List<ItemSerial> final = new List<ItemSerial>();
            MySQLClass.cmd1.CommandText = "SELECT its.* FROM itemserials AS its LEFT JOIN invoicesdet AS idet ON its.invoiceid = idet.theinvoiceid AND its.itemid = idet.theitemid AND its.invoicedetid = idet.detid WHERE its.status = 'Buy' AND ISNULL(idet.detid);";

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    ItemSerial itemserial = null;
                    itemserial = FillItemserialValues(Reader);
                    final.Add(itemserial);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Reader.Close();
            }
            return final;
        }

        /// <summary>
        /// Reads all rows with an explicit column list, so it does not depend on the table's column
        /// order. It returns null rather than an empty list when any exception occurs, and an empty
        /// list when the table has no rows.
        /// </summary>
        public static async Task<List<ItemSerial>> ExportAndroidSerials(MySqlCommand cmd1)
        {
            // Defaults to MySQLClass.cmd3 rather than cmd1, unlike the other methods.
            if (cmd1 == null) cmd1 = MySQLClass.cmd3;
            string query = " SELECT SerialString,InvoiceId,InvoiceDetId,ItemId,Status,EndDate,UsedInvoice,UsedInvoiceDetId "
                 + " FROM itemserials;";

            List<ItemSerial> ListItemsSerials = new List<ItemSerial>();
            MySqlDataReader Reader = null;

            try
            {
                cmd1.CommandText = query;
                Reader = (MySqlDataReader)await cmd1.ExecuteReaderAsync();

                int Index = 0;
                while (Reader.Read())
                {
                    // Reset per row so each object reads columns 0 to 7 from the start.
                    Index = 0;
                    ItemSerial itemSerial = new ItemSerial
                    {
                        SerialString = Reader.GetValue<string>(Index++).Trim(),
                        InvoiceId = Reader.GetInt64(Index++),
                        InvoiceDetId = Reader.GetInt32(Index++),
                        ItemId = Reader.GetValue<string>(Index++),
                        Status = Reader.GetValue<string>(Index++),
                        EndDate = Reader.GetDateTime(Index++),
                        UsedInvoice = Reader.GetInt64(Index++),
                        UsedInvoiceDetId = Reader.GetInt32(Index++),
                    };

                    ListItemsSerials.Add(itemSerial);
                }
                return ListItemsSerials;
            }
            catch { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return null;
        }

        /// <summary>
        /// Serializes every row except EndDate into one string: fields separated by
        /// GlobalVars.SEPD2, rows by GlobalVars.SEPR2. It uses cmd3 when no command is given.
        /// </summary>
        public static string GetItemSerialsInString(MySqlCommand cmd1)
        {
            string query = null;
            string strItemSerial = "";
            query = " SELECT SerialString,InvoiceId,InvoiceDetId,ItemId,Status,UsedInvoice,UsedInvoiceDetId "
                 + " FROM itemserials;";

            MySqlDataReader Reader = null;

            if (cmd1 == null)
            {
                MySQLClass.cmd3.CommandText = query;
                Reader = MySQLClass.cmd3.ExecuteReader();
            }
            else
            {
                cmd1.CommandText = query;
                Reader = cmd1.ExecuteReader();
            }

            while (Reader.Read())
            {
                strItemSerial += Reader.GetValue<string>(0) + GlobalVars.SEPD2
                     + Reader.GetValue<string>(1) + GlobalVars.SEPD2
                     + Reader.GetValue<string>(2) + GlobalVars.SEPD2
                     + Reader.GetValue<string>(3) + GlobalVars.SEPD2
                     + Reader.GetValue<string>(4) + GlobalVars.SEPD2
                     + Reader.GetValue<string>(5) + GlobalVars.SEPD2
                     + Reader.GetValue<string>(6) + GlobalVars.SEPR2;
            }
            // An empty table yields a single space. Otherwise Substring drops exactly one final
            // character, which removes the last SEPR2 when that separator is one character long.
            if (strItemSerial.Equals(""))
                strItemSerial = " ";
            else
                strItemSerial = strItemSerial.Substring(0, strItemSerial.Length - 1);
            Reader.Close();
            return strItemSerial;
        }

        /// <summary>
        /// Takes a comma list of invoice ids and returns the first seven columns of their serial
        /// rows as one comma-terminated string, newest invoice first. UsedInvoiceDetId is not
        /// included.
        /// </summary>
        public static string ExportItemSerial(string Ids)
        {
            string BS = "";
            List<string> idList = new List<string>();
            // Each part may be quoted, as "12,'15'" gives IN (12,15). Any part that does not parse
            // as a long, including an empty or null input, makes the whole call return "".
            foreach (string part in (Ids ?? "").Split(','))
            {
                long id;
                if (!long.TryParse(part.Trim().Trim('\'').Trim(), out id))
                    return "";
                idList.Add(id.ToString());
            }
            MySQLClass.cmd1.CommandText = @"Select its.* " + Environment.NewLine +
                " FROM itemserials AS its " + Environment.NewLine +
                " Where its.invoiceid IN (" + string.Join(",", idList) + ") " + Environment.NewLine +
                " ORDER BY its.invoiceid DESC;";

            try
            {
                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    // Rows are written back to back with no row separator, so a reader splits the
                    // result every seven values. Column 5 here is EndDate.
                    BS = BS + Reader.GetValue<string>(0) + ",";
                    BS = BS + Reader.GetValue<string>(1) + ",";
                    BS = BS + Reader.GetValue<string>(2) + ",";
                    BS = BS + Reader.GetValue<string>(3) + ",";
                    BS = BS + Reader.GetValue<string>(4) + ",";
                    BS = BS + Reader.GetValue<string>(5) + ",";
                    BS = BS + Reader.GetValue<string>(6) + ",";
                }
                Reader.Close();
            }
            catch
            {
                // Any failure discards the partial text and returns the same empty string as a bad
                // id list.
                return "";
            }
            return BS;
        }
    }
}
