/*
 * Stores, reads and totals profile rows that hang off invoice detail lines, using the MySQL table
 * defined by StrQuery. Each instance mirrors one row; INSERT, update and the static delete methods
 * run on a caller-supplied command or fall back to the shared MySQLClass.cmd1. The other readers
 * use only the shared command and map columns by position 0 to 7, so they depend on the column
 * order in StrQuery. FromProf and FromProfOrder build unsaved copies from existing invoice or
 * order profile rows. GetQuantity, GetQuantityColor and QuantityByParentId total quantities per
 * sub-item, optionally split or filtered by the colour kept on the invoice detail line.
 */
using SelveLor.Classes.Database;
using SelveLor.Itqan2024.Global24;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

namespace SelveLor.Classes
{
    /// <summary>
    /// One row of invoicesdetprofiles, tied to an invoice through theInvoiceId and to one of its
    /// detail lines through theDetId.
    /// </summary>
    [Serializable]
    public class InvoicesDetProfiles
    {
        /// <summary>
        /// Not unique by itself: the key is (theInvoiceId, theDetId, Id) with AUTO_INCREMENT on the
        /// last part, and a MyISAM table numbers such a column from MAX+1 within each
        /// (theInvoiceId, theDetId) group, so two invoices can both hold Id 1.
        /// </summary>
        public Int64 Id { get; set; }
        public string SubItemId { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public double Height { get; set; }
        public Int64 theInvoiceId { get; set; }
        public string theItemId { get; set; }
        public int theDetId { get; set; }

        public InvoicesDetProfiles()
        {
            // String columns start empty rather than null, so a fresh or copied object writes ""
            // for SubItemId and theItemId.
            SubItemId = theItemId = "";
        }

        /// <summary>
        /// The column order here is the order the readers rely on: Id is 0, SubItemId 1, and so on
        /// up to theDetId at 7. Adding or moving a column shifts every GetXxx index below.
        /// </summary>
        public static string StrQuery =
            "CREATE TABLE IF NOT EXISTS invoicesdetprofiles (Id INT AUTO_INCREMENT," +
            "SubItemId VARCHAR(30),Quantity DOUBLE,Price DOUBLE,Height DOUBLE,theInvoiceId BIGINT,theItemId VARCHAR(30),theDetId INT," +
            "PRIMARY KEY(theInvoiceId,theDetId,Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        /// <summary>
        /// Returns false only for MySqlException, after logging its message; any other exception
        /// reaches the caller. On success Id holds the value returned by the appended SELECT.
        /// </summary>
        public bool INSERT(MySqlCommand cmd1 = null)
        {
            try
            {
                StaticVars.LogStageInner("Invoice", theInvoiceId.ToString(), "Start ", "Inner InvoicesDetProfiles Insert");

                // Passing a command lets the insert run on the caller's connection or transaction
                // instead of the shared one.
                if (cmd1 == null) cmd1 = MySQLClass.cmd1;
                // The command object is reused between calls, so leftover parameters from the
                // previous statement must go before new ones are added.
                cmd1.Parameters.Clear();
                cmd1.CommandText = "INSERT INTO InvoicesDetProfiles (Id,SubItemId,Quantity,Price,Height,theInvoiceId,theItemId,theDetId) VALUES " +
                         "(@Id," +
                         "@SubItemId," +
                         "@Quantity," +
                         "@Price," +
                         "@Height," +
                         "@theInvoiceId," +
                         "@theItemId," +
                         "@theDetId);";
                // Sending both statements in one batch lets ExecuteScalar return the number MySQL
                // generated. A new object has Id 0, which makes MySQL pick the next number in its
                // invoice and detail group.
                cmd1.CommandText += " SELECT LAST_INSERT_ID();";
                cmd1.Parameters.AddWithValue("@Id", Id);
                cmd1.Parameters.AddWithValue("@SubItemId", SubItemId);
                cmd1.Parameters.AddWithValue("@Quantity", Quantity);
                cmd1.Parameters.AddWithValue("@Price", Price);
                cmd1.Parameters.AddWithValue("@Height", Height);
                cmd1.Parameters.AddWithValue("@theInvoiceId", theInvoiceId);
                cmd1.Parameters.AddWithValue("@theItemId", theItemId);
                cmd1.Parameters.AddWithValue("@theDetId", theDetId);
                // Writes the generated number back so later update or delete calls on this object
                // address the right row.
                Id = Convert.ToInt64(cmd1.ExecuteScalar());

                StaticVars.LogStageInner("Invoice", theInvoiceId.ToString(), "End ", "Inner InvoicesDetProfiles Insert");
                return true;
            }
            catch (MySqlException e)
            {

                StaticVars.LogStageInner("Invoice", theInvoiceId.ToString(), "End ", "Inner InvoicesDetProfiles Insert" + e.Message);
            }
            return false;
        }

        /// <summary>
        /// The three key columns are only matched, never changed, so moving a profile to another
        /// invoice or line means delete plus insert. Returns true even when no row matched, because
        /// the affected count is ignored; a MySqlException gives false.
        /// </summary>
        public bool update(MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null) cmd1 = MySQLClass.cmd1;
                cmd1.Parameters.Clear();
                cmd1.CommandText = " UPDATE InvoicesDetProfiles SET " +
                  " SubItemId = @SubItemId, " +
                  " Quantity = @Quantity, " +
                  " Price = @Price, " +
                  " Height = @Height, " +
                  " theItemId = @theItemId " +

                  " WHERE Id = @Id AND theDetId = @theDetId AND theInvoiceId = @theInvoiceId;";
                cmd1.Parameters.AddWithValue("@SubItemId", SubItemId);
                cmd1.Parameters.AddWithValue("@Quantity", Quantity);
                cmd1.Parameters.AddWithValue("@Price", Price);
                cmd1.Parameters.AddWithValue("@Height", Height);
                cmd1.Parameters.AddWithValue("@theItemId", theItemId);
                cmd1.Parameters.AddWithValue("@Id", Id);
                cmd1.Parameters.AddWithValue("@theDetId", theDetId);
                cmd1.Parameters.AddWithValue("@theInvoiceId", theInvoiceId);
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Ids arrive as strings and are bound as parameters for MySQL to compare with the numeric
        /// columns. Any exception, not only MySqlException, is swallowed and reported as false.
        /// </summary>
        public static bool delete(string id, string theInvoiceId, string theDetId, MySqlCommand cmd1 = null)
        {
            try
            {

                if (cmd1 == null) cmd1 = MySQLClass.cmd1;
                cmd1.Parameters.Clear();
                // Id is numbered per invoice and detail line, so the row is matched on the whole key.
                cmd1.CommandText = " DELETE FROM InvoicesDetProfiles  WHERE id = @id AND theDetId = @theDetId AND theInvoiceId = @theInvoiceId;";
                cmd1.Parameters.AddWithValue("@id", id);
                cmd1.Parameters.AddWithValue("@theDetId", theDetId);
                cmd1.Parameters.AddWithValue("@theInvoiceId", theInvoiceId);
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Removes every profile row of one invoice regardless of detail line. Start, end and error
        /// are logged; on error the message is appended to the log text and false is returned.
        /// </summary>
        public static bool DeleteByInvoiceId(string theInvoiceId, MySqlCommand cmd1 = null)
        {
            try
            {
                StaticVars.LogStageInner("Invoice", theInvoiceId.ToString(), "Start ", "Inner Invoice Delete Profiles");

                if (cmd1 == null) cmd1 = MySQLClass.cmd1;
                cmd1.Parameters.Clear();
                cmd1.CommandText = " DELETE FROM InvoicesDetProfiles  WHERE theInvoiceId = @theInvoiceId;";
                cmd1.Parameters.AddWithValue("@theInvoiceId", theInvoiceId);
                cmd1.ExecuteNonQuery();

                StaticVars.LogStageInner("Invoice", theInvoiceId.ToString(), "End ", "Inner Invoice Delete Profiles");
                return true;
            }
            catch (Exception ex)
            {
                StaticVars.LogStageInner("Invoice", theInvoiceId.ToString(), "Error ", "Inner Invoice Delete Profiles" + ex.Message);

            }
            return false;
        }

        /// <summary>
        /// Matches on Id alone, so the row returned is the first one the reader yields among all
        /// groups that share that number. Returns null when nothing matches.
        /// </summary>
        public static InvoicesDetProfiles retreiveInvoicesDetProfiles(string Id)
        {
            InvoicesDetProfiles oInvoicesDetProfiles = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT * FROM InvoicesDetProfiles WHERE id = @Id;";
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
            var Reader = MySQLClass.cmd1.ExecuteReader();
            if (Reader.Read())
            {
                oInvoicesDetProfiles = new InvoicesDetProfiles();
                oInvoicesDetProfiles.Id = Reader.GetInt64(0);
                oInvoicesDetProfiles.SubItemId = Reader.GetValue<string>(1);
                oInvoicesDetProfiles.Quantity = Reader.GetDouble(2);
                oInvoicesDetProfiles.Price = Reader.GetDouble(3);
                oInvoicesDetProfiles.Height = Reader.GetDouble(4);
                oInvoicesDetProfiles.theInvoiceId = Reader.GetInt64(5);
                oInvoicesDetProfiles.theItemId = Reader.GetValue<string>(6);
                oInvoicesDetProfiles.theDetId = Reader.GetInt32(7);
            }
            // The reader must be closed before the shared command can run anything else, because
            // the connection allows one open reader at a time.
            Reader.Close();
            return oInvoicesDetProfiles;
        }

        /// <summary>
        /// Sorting by Id gives the rows of one detail line in the order they were numbered. The
        /// result is an empty list, never null, when nothing matches.
        /// </summary>
        public static List<InvoicesDetProfiles> AllInvoicesDetProfiles(string invid, string ItemId, string idet)
        {
            List<InvoicesDetProfiles> InvoicesDetProfiless = new List<InvoicesDetProfiles>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT * FROM InvoicesDetProfiles WHERE theInvoiceId = @invid AND theItemId = @ItemId AND theDetId = @idet ORDER BY Id ASC;";
            MySQLClass.cmd1.Parameters.AddWithValue("@invid", invid);
            MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId);
            MySQLClass.cmd1.Parameters.AddWithValue("@idet", idet);
            var Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                var oInvoicesDetProfiles = new InvoicesDetProfiles();
                oInvoicesDetProfiles.Id = Reader.GetInt64(0);
                oInvoicesDetProfiles.SubItemId = Reader.GetValue<string>(1);
                oInvoicesDetProfiles.Quantity = Reader.GetDouble(2);
                oInvoicesDetProfiles.Price = Reader.GetDouble(3);
                oInvoicesDetProfiles.Height = Reader.GetDouble(4);
                oInvoicesDetProfiles.theInvoiceId = Reader.GetInt64(5);
                oInvoicesDetProfiles.theItemId = Reader.GetValue<string>(6);
                oInvoicesDetProfiles.theDetId = Reader.GetInt32(7);
                InvoicesDetProfiless.Add(oInvoicesDetProfiles);
            }
            Reader.Close();
            return InvoicesDetProfiless;
        }

        /// <summary>
        /// Returns every row in the table. The query has no placeholders, so parameters left on the
        /// shared command are not cleared first.
        /// </summary>
        public static List<InvoicesDetProfiles> AllInvoicesDetProfiles()
        {
            List<InvoicesDetProfiles> InvoicesDetProfiless = new List<InvoicesDetProfiles>();
            MySQLClass.cmd1.CommandText = "SELECT * FROM InvoicesDetProfiles ORDER BY Id ASC;";
            var Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                var oInvoicesDetProfiles = new InvoicesDetProfiles();
                oInvoicesDetProfiles.Id = Reader.GetInt64(0);
                oInvoicesDetProfiles.SubItemId = Reader.GetValue<string>(1);
                oInvoicesDetProfiles.Quantity = Reader.GetDouble(2);
                oInvoicesDetProfiles.Price = Reader.GetDouble(3);
                oInvoicesDetProfiles.Height = Reader.GetDouble(4);
                oInvoicesDetProfiles.theInvoiceId = Reader.GetInt64(5);
                oInvoicesDetProfiles.theItemId = Reader.GetValue<string>(6);
                oInvoicesDetProfiles.theDetId = Reader.GetInt32(7);
                InvoicesDetProfiless.Add(oInvoicesDetProfiles);
            }
            Reader.Close();
            return InvoicesDetProfiless;
        }

        /// <summary>
        /// Id is copied only when CopyDet is true; otherwise it stays 0, so inserting the copy
        /// makes MySQL number it anew. The other fields are copied one by one into a separate
        /// object.
        /// </summary>
        public static InvoicesDetProfiles FromProf(InvoicesDetProfiles oprof, bool CopyDet = false)
        {
            InvoicesDetProfiles op = new InvoicesDetProfiles();
            if (CopyDet) op.Id = oprof.Id;
            op.SubItemId = oprof.SubItemId;
            op.Quantity = oprof.Quantity;
            op.Price = oprof.Price;
            op.Height = oprof.Height;
            op.theInvoiceId = oprof.theInvoiceId;
            op.theItemId = oprof.theItemId;
            op.theDetId = oprof.theDetId;
            return op;
        }
        public static InvoicesDetProfiles FromProfOrder(OrdersDetProfiles oprof, bool CopyDet = false)
        {
            InvoicesDetProfiles op = new InvoicesDetProfiles();
            if (CopyDet) op.Id = oprof.Id;
            op.SubItemId = oprof.SubItemId;
            op.Quantity = oprof.Quantity;
            op.Price = oprof.Price;
            op.Height = oprof.Height;
            op.theInvoiceId = oprof.Id;
            op.theItemId = oprof.theItemId;
            op.theDetId = oprof.theDetId;
            return op;
        }

        /// <summary>
        /// Each element goes through FromProf with the same CopyDet flag, keeping the input order;
        /// a null list throws.
        /// </summary>
        public static List<InvoicesDetProfiles> FromListProf(List<InvoicesDetProfiles> listidetProf, bool CopyDet = false)
        {
            List<InvoicesDetProfiles> listclone = new List<InvoicesDetProfiles>();

            listidetProf.ForEach(it => listclone.Add(FromProf(it, CopyDet)));
            return listclone;
        }
        /// <summary>
        /// Same as FromListProf but for order profile rows, each converted through FromProfOrder.
        /// </summary>
        public static List<InvoicesDetProfiles> FromListProfOrder(List<OrdersDetProfiles> listodetProf, bool CopyDet = false)
        {
            List<InvoicesDetProfiles> listclone = new List<InvoicesDetProfiles>();

            listodetProf.ForEach(it => listclone.Add(FromProfOrder(it, CopyDet)));
            return listclone;
        }
        /// <summary>
        /// Total quantity of one sub-item inside one item, returned as a positive number because of
        /// ABS(SUM()). A non-blank InvoiceId leaves that invoice out, and a non-blank ColorStr adds
        /// the joins that keep only detail lines of that colour.
        /// </summary>
        public static double GetQuantity(string SubItemId,string theItemId,string InvoiceId = "",string ColorStr = "" ,MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            MySqlDataReader Reader = null;
            // The colour is the text after the '█' marker, trimmed: "Frame █ White" gives "White".
            // LOCATE returns 0 when the marker is absent, so SUBSTR starts at position 1 and the
            // whole text is compared.
            string jecolor = string.IsNullOrWhiteSpace(ColorStr) ? "" : "JOIN invoices AS i ON i.invoiceid = prof.theinvoiceid " + Environment.NewLine +
                "JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid AND idet.detid = prof.thedetid AND TRIM(SUBSTR(idet.Color, LOCATE('█', idet.Color) + 1)) = @ColorStr ";
            cmd1.Parameters.Clear();
            cmd1.CommandText = "SELECT ABS(SUM(prof.quantity)) FROM InvoicesDetProfiles AS prof  " + jecolor + " " + Environment.NewLine +
                "WHERE prof.subitemid = @SubItemId AND prof.theitemid = @theItemId " + (string.IsNullOrWhiteSpace(InvoiceId) ? "" : " AND prof.theInvoiceId != @InvoiceId ")+";";
            // All four parameters are bound every time, even when the optional clauses that use
            // @ColorStr or @InvoiceId were not added to the SQL.
            cmd1.Parameters.AddWithValue("@ColorStr", ColorStr);
            cmd1.Parameters.AddWithValue("@SubItemId", SubItemId);
            cmd1.Parameters.AddWithValue("@theItemId", theItemId);
            cmd1.Parameters.AddWithValue("@InvoiceId", InvoiceId);
            try
            {
                // When nothing matches, SUM gives NULL and GetDouble throws; the empty catch
                // swallows that and the method returns 0, as it does for any SQL error.
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                    return Reader.GetDouble(0);
            }
            catch
            {
            }
            finally
            {
                Reader?.Close();
                
            }
            return 0;
        }
        /// <summary>
        /// Returns one row per sub-item and item pair under the given parent, with the profile name
        /// in the current UI language. The quoted aliases become the DataTable's column headers.
        /// </summary>
        public static System.Data.DataTable QuantityByParentId(string ParentId)
        {


            List<string> langs = new List<string>() { "ar", "en", "he" };
            // languageID 1, 2 and 3 pick "ar", "en" and "he"; any other value throws
            // ArgumentOutOfRangeException. Only these fixed strings are placed into the SQL text,
            // while ParentId is bound as a parameter.
            string strlang = langs[Welcome.Globals.GlobalVars.languageID - 1];
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = $@" SELECT prof.subitemid AS 'الرقم',it.itemstring AS 'اسم الصنف',sw.wordstring AS 'اسم البروفيل',ABS(SUM(prof.quantity)) AS 'الكمية'
                    FROM InvoicesDetProfiles AS prof JOIN subitem AS si ON 
                    si.id = prof.subitemid AND si.parentid = @ParentId
                    JOIN subitemwords AS sw ON sw.`theid` = prof.`subitemid`
                    JOIN items AS it ON it.`itemid` = prof.`theitemid`

                    WHERE  sw.`langid` = '{strlang}'
                    GROUP BY si.id,prof.theitemid";
            MySQLClass.cmd1.Parameters.AddWithValue("@ParentId", ParentId);


            MySqlDataAdapter msda = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable dt = new DataTable();
            msda.Fill(dt);
            return dt;

        }

        /// <summary>
        /// Maps each sub-item id of an item to a list of (colour, summed quantity) pairs. ColorStr
        /// only switches the colour split on; its value is never compared. Without it the colour is
        /// '' and each list has a single pair. Sums keep their sign here, unlike GetQuantity.
        /// </summary>
        public static Dictionary<string, List<Tuple<string, double>>> GetQuantityColor(string theItemId, string ColorStr = "", MySqlCommand cmd1 = null)
        {
            Dictionary<string, List<Tuple<string, double>>> dict = new Dictionary<string, List<Tuple<string, double>>>();
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            string jecolor = string.IsNullOrWhiteSpace(ColorStr) ? "" : @"JOIN invoices AS i ON i.invoiceid = prof.theinvoiceid 
                   JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid AND thedetid = detid ";
            MySqlDataReader Reader = null;
            cmd1.Parameters.Clear();
            cmd1.CommandText = $@"
                    SELECT prof.subitemid,{ (!string.IsNullOrWhiteSpace(ColorStr) ? "TRIM(SUBSTR(idet.Color, LOCATE('█', idet.Color) + 1))" : "''")} AS color,SUM(prof.quantity)
                    FROM InvoicesDetProfiles AS prof 
                                        
                    {jecolor} 
                    
                    WHERE prof.theitemid = @theItemId 

                    GROUP BY prof.subitemid{ (!string.IsNullOrWhiteSpace(ColorStr) ? ",color" : "")} ;
                ";
            cmd1.Parameters.AddWithValue("@theItemId", theItemId);

            // On an error the rows read so far stay in the dictionary and it is returned partly
            // filled, without any signal.
            try
            {
                Reader = cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    // A key is created the first time a sub-item appears; later rows for the same
                    // sub-item, one per colour, go into the same list.
                    if(!dict.ContainsKey(Reader.GetValue<string>(0)))
                        dict.Add(Reader.GetValue<string>(0), new List<Tuple<string, double>>());
                    dict[Reader.GetValue<string>(0)].Add(new Tuple<string, double>(Reader.GetValue<string>(1), Reader.GetDouble(2)));
                }
            }
            catch
            {
            }
            finally
            {
                Reader?.Close();

            }
            return dict;
        }

        /// <summary>
        /// True when at least one profile row uses the sub-item id. LIMIT 1 stops the scan at the
        /// first hit, and any error also returns false.
        /// </summary>
        internal static async Task<bool> isExist(string SubItemId)
        {

            DbDataReader reader = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "SELECT * FROM InvoicesDetProfiles WHERE SubItemId = @SubItemId LIMIT 1;";
                MySQLClass.cmd1.Parameters.AddWithValue("@SubItemId", SubItemId);

                reader = await MySQLClass.cmd1.ExecuteReaderAsync();
                if (reader != null && await reader.ReadAsync())
                    return true;
            }
            catch
            {
            }
            finally
            {
                // Closing in finally frees the shared command for the next caller even when
                // reading fails.
                reader?.Close();
            }
            return false;
        }
    }
}
