/*
 * Maps three MySQL tables (ordersdetprofiles, SubItemWords and SubItemCustom) to plain classes:
 * instance methods write the current field values, and static methods read, delete, copy or total
 * rows. Each method sets SQL text on a MySqlCommand, clears its parameters, binds new ones and
 * executes it. Most fall back to the shared MySQLClass.cmd1 when no command is passed, so these
 * calls must not overlap, and each reader is closed on the normal path before the command is
 * reused. Readers map columns by position, which ties them to the column order in each StrQuery.
 * Write and delete methods return false on a MySQL error, while most single-row and list readers
 * let errors reach the caller.
 */
using SelveLor.Classes.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using SelveLor.Welcome.Globals;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// One row of ordersdetprofiles: a sub-item line with quantity, price and height, attached to
    /// one detail (theDetId) of one order (theOrderId) for one item (theItemId).
    /// GetQuantityReserved and GetQuantityColor treat a positive Quantity as a buy and a negative
    /// one as a sell.
    /// </summary>
    [Serializable]
    public class OrdersDetProfiles
    {
        /// <summary>
        /// The primary key is (theOrderId, theDetId, Id) with Id last and AUTO_INCREMENT on a
        /// MyISAM table. In that layout MySQL numbers Id separately for each (theOrderId, theDetId)
        /// pair, so Id alone does not identify a row. The column order here is the order the
        /// readers below rely on: 0 Id, 1 SubItemId, 2 Quantity, 3 Price, 4 Height, 5 theOrderId, 6
        /// theItemId, 7 theDetId.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS ordersdetprofiles (Id INT AUTO_INCREMENT,SubItemId VARCHAR(30),Quantity DOUBLE,Price DOUBLE,Height DOUBLE,theOrderId BIGINT,theItemId VARCHAR(30),theDetId INT,PRIMARY KEY(theOrderId,theDetId,Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        /// <summary>
        /// Zero until INSERT reads the generated value back. It is also zero on copies made with
        /// CopyDet false.
        /// </summary>
        public long Id {  get; set; }
        public string SubItemId { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public double Height { get; set; }
        public long theOrderId { get; set; }
        public string theItemId { get; set; }
        public int theDetId { get; set; }

        public OrdersDetProfiles()
        {
            // Starts the two text fields as empty strings rather than null, so an unset instance
            // binds "" for @SubItemId and @theItemId.
            SubItemId = theItemId = "";
        }
        /// <summary>
        /// Archive switches the target to the ArchivedOrdersDetProfiles table. cmd1 lets the caller
        /// supply its own command, for example one bound to a transaction, in place of the shared
        /// one. Returns true only when both statements ran and Id was overwritten with the value
        /// read back.
        /// </summary>
        public bool INSERT(bool Archive = false, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            try
            {
                // Builds the table name by prefix. With Archive true the name becomes
                // "ArchivedOrdersDetProfiles".
                String OrdersDetStr = (Archive ? "Archived" : "") + "OrdersDetProfiles";
                cmd1 = cmd1 ?? MySQLClass.cmd1;
                // Numbers are put into the SQL text as quoted strings, formatted with the
                // invariant culture; only SubItemId and theItemId go in as parameters.
                cmd1.CommandText = "INSERT INTO " + OrdersDetStr + " (Id,SubItemId,Quantity,Price,Height,theOrderId,theItemId,theDetId) VALUES " +
                                        $"('{Id}'," +
                                        "@SubItemId," +
                                         $"'{Quantity.ToString(System.Globalization.CultureInfo.InvariantCulture)}'," +
                                         $"'{Price.ToString(System.Globalization.CultureInfo.InvariantCulture)}'," +
                                         $"'{Height.ToString(System.Globalization.CultureInfo.InvariantCulture)}'," +
                                        $"'{theOrderId}'," +
                                        "@theItemId," +
                                       $"'{theDetId}');";
                // Runs a second statement in the same command. The INSERT returns no result set,
                // so ExecuteScalar reads this SELECT. When Id is 0, MySQL generates the next Id
                // within the row's (theOrderId, theDetId) group, and this SELECT returns that
                // value.
                cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // Clears first, because the command may still hold parameters from whatever query
                // last used it.
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@SubItemId", SubItemId);
                cmd1.Parameters.AddWithValue("@theItemId", theItemId);
                // Convert.ToInt64 turns the returned number into a long. Only a MySqlException is
                // caught, so any other exception propagates instead of returning false.
                Id = Convert.ToInt64(cmd1.ExecuteScalar());
                return true;

            }
            catch (MySql.Data.MySqlClient.MySqlException) { }
            return false;
        }
        /// <summary>
        /// Rewrites SubItemId, Quantity, Price, Height and theItemId on the row that matches the
        /// full key (Id, theDetId, theOrderId). Returns true even when no row matched, because the
        /// affected-row count is not checked.
        /// </summary>
        public bool update(bool Archive = false, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            String OrdersDetStr = (Archive ? "Archived" : "") + "OrdersDetProfiles";
            try
            {
                cmd1 = cmd1 ?? MySQLClass.cmd1;
                // The WHERE uses all three key columns; Id alone could hit rows in other orders.
                cmd1.CommandText = " UPDATE " + OrdersDetStr + " SET " +
                            "  SubItemId = @SubItemId, " +
                        $" Quantity = '{Quantity.ToString(System.Globalization.CultureInfo.InvariantCulture)}', " +
                        $" Price = '{Price.ToString(System.Globalization.CultureInfo.InvariantCulture)}', " +
                        $" Height = '{Height.ToString(System.Globalization.CultureInfo.InvariantCulture)}', " +
                            " theItemId = @theItemId " +
                        $" WHERE Id = '{Id}' AND theDetId = '{theDetId}' AND theOrderId = '{theOrderId}';";
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@SubItemId", SubItemId);
                cmd1.Parameters.AddWithValue("@theItemId", theItemId);
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException) { }
            return false;
        }
        /// <summary>
        /// Matches on id only. Because ids restart within each (theOrderId, theDetId) group, one
        /// call can remove rows from several orders or details. Any exception, not just a
        /// MySqlException, yields false.
        /// </summary>
        public static bool delete(string id, bool Archive = false, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            String OrdersDetStr = (Archive ? "Archived" : "") + "OrdersDetProfiles";
            try
            {
                cmd1 = cmd1 ?? MySQLClass.cmd1;
                cmd1.CommandText = " DELETE FROM " + OrdersDetStr + "  WHERE id = @id;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@id", id);
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Removes every profile row of one order, always from the non-archive table, since there
        /// is no Archive switch. Returns false on any exception.
        /// </summary>
        public static bool DeleteByOrderId(string theorderid, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            try
            {
                cmd1 = cmd1 ?? MySQLClass.cmd1;
                cmd1.CommandText = " DELETE FROM OrdersDetProfiles "
                                + " WHERE theorderid = @theorderid;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@theorderid", theorderid);
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Always uses MySQLClass.cmd1 and returns the first row whose id matches, or null when
        /// none does. Database errors propagate, and the reader is then left open on the shared
        /// command.
        /// </summary>
        public static OrdersDetProfiles retreiveOrdersDetProfiles(String Id)
        {
            OrdersDetProfiles Rd = null;
            MySql.Data.MySqlClient.MySqlDataReader Rdr;
            MySQLClass.cmd1.CommandText = "SELECT * FROM OrdersDetProfiles WHERE id = @Id;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
            Rdr = MySQLClass.cmd1.ExecuteReader();
            if (Rdr.Read())
            {
                Rd = new OrdersDetProfiles();
                // Positional reads follow the column order in StrQuery. GetValue<String> is an
                // extension on the reader used for the text columns.
                Rd.Id = Rdr.GetInt64(0);
                Rd.SubItemId = Rdr.GetValue<String>(1);
                Rd.Quantity = Rdr.GetDouble(2);
                Rd.Price = Rdr.GetDouble(3);
                Rd.Height = Rdr.GetDouble(4);
                Rd.theOrderId = Rdr.GetInt64(5);
                Rd.theItemId = Rdr.GetValue<String>(6);
                Rd.theDetId = Rdr.GetInt32(7);
            }
            Rdr.Close();
            return Rd;
        }
        /// <summary>
        /// Returns how much of one sub-item of one item the matching orders have taken out, as a
        /// positive number; only rows with negative quantity are summed. Example: quantities -3, -2
        /// and +5 give ABS(-5) = 5. ColorStr, EnableOrderStatus and OrderId each add an optional
        /// filter. Any error, or no result row, returns 0.
        /// </summary>
        public static double GetQuantityReserved(string SubItemId,string theItemId,bool Reserved,string OrderId = "", string ColorStr= "",bool EnableOrderStatus = false
            ,MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            cmd1 = cmd1 ?? MySQLClass.cmd1;
            System.Data.Common.DbDataReader Rdr = null;

            // With a color, joins each profile row to its order detail and keeps rows whose Color
            // text, after the first '█' and trimmed, equals ColorStr. Example: "X█ White" yields
            // "White". When '█' is absent, LOCATE returns 0 and the whole Color string is
            // compared.
            var joinstr = string.IsNullOrWhiteSpace(ColorStr) ? "" :
            " JOIN ordersdet AS odet ON o.orderid = odet.theorderid AND odet.detid = prof.thedetid\r\nAND TRIM(SUBSTR(odet.Color, LOCATE('█', odet.Color) +1)) = @ColorStr ";
            // The sub-item, item and sign filters sit in the ON clause of the inner join to
            // orders, so they filter just as a WHERE would. IFNULL turns "no rows" into 0 before
            // ABS.
            cmd1.CommandText = $"SELECT ABS(IFNULL(SUM(prof.quantity),0)) {Environment.NewLine}" +
                    $"FROM ordersdetprofiles AS prof {Environment.NewLine}" +
                    $"JOIN orders AS o ON o.orderid = prof.theorderid {Environment.NewLine}" +
                    $"AND prof.subitemid = @SubItemId AND prof.theitemid = @theItemId and prof.quantity < 0 {Environment.NewLine}" +
                    $" {joinstr} {Environment.NewLine}" +
                    (EnableOrderStatus ? $"JOIN orderstatus AS os ON o.`orderstatus` = os.`id` AND os.Reserved =  {Reserved} " : "") +
                    (string.IsNullOrWhiteSpace(OrderId) ? "" : " WHERE prof.theOrderId != @OrderId ") +
                    $";";
            cmd1.Parameters.Clear();
            // All four parameters are bound even when their clause is absent. A parameter with no
            // placeholder in the text is not used.
            cmd1.Parameters.AddWithValue("@ColorStr", ColorStr);
            cmd1.Parameters.AddWithValue("@SubItemId", SubItemId);
            cmd1.Parameters.AddWithValue("@theItemId", theItemId);
            cmd1.Parameters.AddWithValue("@OrderId", OrderId);
            try
            {
                Rdr = cmd1.ExecuteReader();
                if (Rdr.Read())
                    return Rdr.GetDouble(0);
            }
            catch
            {
            }
            finally
            {
                // The null check covers the case where ExecuteReader threw before a reader
                // existed.
                Rdr?.Close();
            }
            return 0;
        }
        /// <summary>
        /// Returns all profile rows of one detail line of one order and item, sorted by Id, as a
        /// list. The list is empty when none match. The arguments are strings that MySQL converts
        /// when comparing them with the numeric columns.
        /// </summary>
        public static List<OrdersDetProfiles> AllOrdersDetProfiles(String invid,String ItemId,String idet)
        {
            List<OrdersDetProfiles> Al = new List<OrdersDetProfiles>();
            MySql.Data.MySqlClient.MySqlDataReader Rdr;
            MySQLClass.cmd1.CommandText = "SELECT * FROM OrdersDetProfiles WHERE theOrderId = @invid AND theItemId = @ItemId AND theDetId = @idet ORDER BY Id ASC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@invid", invid);
            MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId);
            MySQLClass.cmd1.Parameters.AddWithValue("@idet", idet);
            Rdr = MySQLClass.cmd1.ExecuteReader();
            while (Rdr.Read())
            {
                OrdersDetProfiles Rd = new OrdersDetProfiles();
                Rd.Id = Rdr.GetInt64(0);
                Rd.SubItemId = Rdr.GetValue<String>(1);
                Rd.Quantity = Rdr.GetDouble(2);
                Rd.Price = Rdr.GetDouble(3);
                Rd.Height = Rdr.GetDouble(4);
                Rd.theOrderId = Rdr.GetInt64(5);
                Rd.theItemId = Rdr.GetValue<String>(6);
                Rd.theDetId = Rdr.GetInt32(7);

                Al.Add(Rd);
            }
            Rdr.Close();
            return Al;
        }
        /// <summary>
        /// Totals quantities per sub-item of one item, split by buy or sell and by the order
        /// status's Reserved flag, and also by color when ColorStr is not blank. Each key is
        /// "subitem|color|" followed directly by the type and the Reserved value with no separator.
        /// Example: sub-item 12, no color, a sell under a Reserved status of 1 gives "12||Sell1".
        /// ColorStr only switches the color grouping on; its value is never bound or used as a
        /// filter.
        /// </summary>
        public static Dictionary<string,double> GetQuantityColor(string theItemId,string ColorStr,MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {

            
            Dictionary<string,double> Dic = new Dictionary<string, double>();
            cmd1 = cmd1 ?? MySQLClass.cmd1;

            // This join has no color condition: it only makes odet.Color available for the color
            // column and the grouping.
            var joinstr = string.IsNullOrWhiteSpace(ColorStr) ? "" :
            $"JOIN ordersdet AS odet ON o.orderid = odet.theorderid AND thedetid = detid ";
            System.Data.Common.DbDataReader Rdr = null;
            // A quantity of exactly 0 is labelled 'Sell' by the IF. ABS makes the totals of both
            // types positive, so the key, not the sign, tells buys from sells.
            cmd1.CommandText = $@"
            SELECT prof.subitemid,{(string.IsNullOrWhiteSpace(ColorStr) ? "''" : "TRIM(SUBSTR(odet.Color, LOCATE('█', odet.Color) +1))")} AS color,IF(prof.quantity > 0,'Buy','Sell') AS typ,os.Reserved,ABS(IFNULL(SUM(prof.quantity),0)) AS qnt
            FROM ordersdetprofiles AS prof 
            JOIN orders AS o ON o.orderid = prof.theorderid AND prof.theitemid = @theItemId 
            JOIN orderstatus AS os ON o.`orderstatus` = os.`id` 

            {joinstr} 

            GROUP BY prof.subitemid{(string.IsNullOrWhiteSpace(ColorStr) ? "" : ",color")},os.Reserved,typ;
            ";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@theItemId", theItemId);
            try
            {
                Rdr = cmd1.ExecuteReader();
                while (Rdr.Read())
                {
                    // GROUP BY makes each subitem, color, Reserved and type combination unique,
                    // which keeps Dictionary.Add from meeting a duplicate key. On any exception
                    // the catch below returns whatever keys were added so far.
                    Dic.Add($"{Rdr.GetValue<string>(0)}|{Rdr.GetValue<string>(1)}|{Rdr.GetValue<string>(2)}{Rdr.GetValue<string>(3)}", Rdr.GetDouble(4));
                }
            }
            catch { }
            finally
            {
                Rdr?.Close();
            }
            return Dic;

        }
        /// <summary>
        /// Copies every field into a new instance. Id is copied only with CopyDet; otherwise it
        /// stays 0, so a later INSERT lets MySQL number the copy within its order and detail.
        /// </summary>
        public static OrdersDetProfiles FromProf(OrdersDetProfiles oprof,bool CopyDet = false)
        {
            OrdersDetProfiles CloneodetProf = new OrdersDetProfiles();
            if(CopyDet)
                CloneodetProf.Id = oprof.Id;
            CloneodetProf.SubItemId = oprof.SubItemId;
            CloneodetProf.Quantity = oprof.Quantity;
            CloneodetProf.Price = oprof.Price;
            CloneodetProf.Height = oprof.Height;
            CloneodetProf.theOrderId = oprof.theOrderId;
            // theOrderId is taken from the source row's theOrderId, so the copy keeps the same
            // order link.
            CloneodetProf.theItemId = oprof.theItemId;
            CloneodetProf.theDetId = oprof.theDetId;
            return CloneodetProf;
        }
        /// <summary>
        /// Builds an order profile from an invoice profile with the same copy rules as FromProf.
        /// The invoice's theInvoiceId becomes theOrderId, so callers must set theOrderId themselves
        /// if the copy belongs to a different order.
        /// </summary>
        public static OrdersDetProfiles FromProfInvoice(InvoicesDetProfiles oprof, bool CopyDet = false)
        {
            OrdersDetProfiles CloneodetProf = new OrdersDetProfiles();
            if (CopyDet)
                CloneodetProf.Id = oprof.Id;
            CloneodetProf.SubItemId = oprof.SubItemId;
            CloneodetProf.Quantity = oprof.Quantity;
            CloneodetProf.Price = oprof.Price;
            CloneodetProf.Height = oprof.Height;
            CloneodetProf.theOrderId = oprof.theInvoiceId;
            CloneodetProf.theItemId = oprof.theItemId;
            CloneodetProf.theDetId = oprof.theDetId;
            return CloneodetProf;
        }
        /// <summary>
        /// Applies FromProf to each element, keeping list order. A null list throws.
        /// </summary>
        public static List<OrdersDetProfiles> FromListProf(List<OrdersDetProfiles> listodetProf,bool CopyDet = false)
        {
            List<OrdersDetProfiles> listclone = new List<OrdersDetProfiles>();
            listodetProf.ForEach(it => listclone.Add(FromProf(it,CopyDet)));
            return listclone;
        }

        /// <summary>
        /// Applies FromProfInvoice to each element, keeping list order. A null list throws.
        /// </summary>
        public static List<OrdersDetProfiles> FromListProfFromInvoice(List<InvoicesDetProfiles> listidetProf, bool CopyDet = false)
        {
            List<OrdersDetProfiles> listclone = new List<OrdersDetProfiles>();
            listidetProf.ForEach(it => listclone.Add(FromProfInvoice(it, CopyDet)));
            return listclone;
        }

        /// <summary>
        /// True when at least one profile row in any order uses this SubItemId. Any exception gives
        /// false. The shared command is held across the awaits, so no other query may use
        /// MySQLClass.cmd1 until this completes.
        /// </summary>
        internal static async Task<bool> isExist(string SubItemId)
        {
            System.Data.Common.DbDataReader Rdr = null;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT * FROM OrdersDetProfiles WHERE SubItemId = @SubItemId LIMIT 1;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@SubItemId", SubItemId);
                Rdr = await MySQLClass.cmd1.ExecuteReaderAsync();
                // HasRows alone would already answer; ReadAsync returning true for the first row
                // confirms it.
                if (Rdr?.HasRows == true)
                    return await Rdr.ReadAsync();
            }
            catch { }
            finally { Rdr?.Close(); }
            return false;
        }
    }
    /// <summary>
    /// Per-language display text for a sub-item id, keyed by (theId, LangId).
    /// </summary>
    public class SubItemWords
    {
        /// <summary>
        /// The key allows one WordString per sub-item and language. The readers rely on the column
        /// order theId, LangId, WordString.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS SubItemWords ( theId VARCHAR(30), LangId VARCHAR(30),  WordString VARCHAR(200), PRIMARY KEY(theId,LangId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        public String theId {  set; get; }
        public String LangId { get; set; }
        public String WordString { get; set; }
        public SubItemWords()
        {
            LangId = WordString = theId = "";
        }
        /// <summary>
        /// REPLACE deletes any existing row with the same (theId, LangId) and inserts this one.
        /// Calling it both creates and renames a sub-item's text for a language. Returns false only
        /// on a MySqlException.
        /// </summary>
        public bool REPLACE()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "REPLACE INTO SubItemWords (theId,LangId,WordString) VALUES "
                                        + "(@theId,"
                                        + "@LangId,"
                                         + "@WordString);";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@theId", theId);
                MySQLClass.cmd1.Parameters.AddWithValue("@LangId", LangId);
                MySQLClass.cmd1.Parameters.AddWithValue("@WordString", WordString);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException) { }
            return false;
        }
        /// <summary>
        /// Removes the texts of one sub-item in every language.
        /// </summary>
        public static bool deleteById(String theId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " DELETE FROM SubItemWords  WHERE theId = @theId ;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@theId", theId);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Removes the text of one sub-item in a single language only.
        /// </summary>
        public static bool delete(String theId,String LangId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " DELETE FROM SubItemWords  WHERE theId = @theId AND LangId = @LangId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@theId", theId);
                MySQLClass.cmd1.Parameters.AddWithValue("@LangId", LangId);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Returns null when that sub-item has no text in that language. Errors propagate, and the
        /// reader is then left open.
        /// </summary>
        public static SubItemWords retreiveSubItem(String theId, String LangId)
        {
            SubItemWords Rd = null;
            MySql.Data.MySqlClient.MySqlDataReader Rdr;
            MySQLClass.cmd1.CommandText = "SELECT * FROM SubItemWords WHERE theId = @theId AND LangId = @LangId;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@theId", theId);
            MySQLClass.cmd1.Parameters.AddWithValue("@LangId", LangId);
            Rdr = MySQLClass.cmd1.ExecuteReader();
            if (Rdr.Read())
            {
                Rd = new SubItemWords();
                Rd.theId = Rdr.GetValue<String>(0);
                Rd.LangId = Rdr.GetValue<String>(1);
                Rd.WordString = Rdr.GetValue<String>(2);
            }
            Rdr.Close();
            return Rd;
        }
        /// <summary>
        /// Reads just the text for one sub-item. A blank LangId falls back to GlobalVars.lang.
        /// Returns "" both when no row exists and on any error, so callers cannot tell the two
        /// apart.
        /// </summary>
        public static String retreiveSubItemString(String theId, String LangId = "",MySql.Data.MySqlClient.MySqlCommand cmd1= null)
        {
            cmd1 = cmd1 ?? MySQLClass.cmd1;
            if (String.IsNullOrWhiteSpace(LangId)) LangId = GlobalVars.lang;
            System.Data.Common.DbDataReader Rdr = null;
            try
            {
                cmd1.CommandText = "SELECT WordString FROM SubItemWords WHERE theId = @theId AND LangId = @LangId;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@theId", theId);
                cmd1.Parameters.AddWithValue("@LangId", LangId);
                Rdr = cmd1.ExecuteReader();
                if (Rdr.Read())
                {
                    return Rdr.GetValue<String>(0);
                }
            }
            catch { }
            finally
            {
                Rdr?.Close();
            }
            return "";
        }
        public static List<SubItemWords> AllSubItemWords(String theId, String LangId = "",MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            cmd1 = cmd1 ?? MySQLClass.cmd1;
            List<SubItemWords> Al = new List<SubItemWords>();
            MySql.Data.MySqlClient.MySqlDataReader Rdr;
            cmd1.CommandText = " SELECT *  FROM SubItemWords  WHERE theId  = @theId " + (!string.IsNullOrWhiteSpace(LangId) ? " AND LangId = @LangId " : "") + " ORDER BY CAST(theId AS UNSIGNED) ASC;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@theId", theId);
            cmd1.Parameters.AddWithValue("@LangId", LangId);
            Rdr = cmd1.ExecuteReader();
            while (Rdr.Read())
            {
                SubItemWords Rd = new SubItemWords();
                Rd.theId = Rdr.GetValue<String>(0);
                Rd.LangId = Rdr.GetValue<String>(1);
                Rd.WordString = Rdr.GetValue<String>(2);
                Al.Add(Rd);
            }
            Rdr.Close();
            return Al;
        }
        /// <summary>
        /// Builds a theId to WordString map for one language, defaulting to GlobalVars.lang. The
        /// primary key means each theId occurs once per language, so Add meets no duplicate. CAST
        /// sorts ids numerically, so "2" comes before "10". This affects only the read order, since
        /// the dictionary is the result.
        /// </summary>
        public static Dictionary<string ,string> AllSubItemDic(String LangId = "")
        {
            if (String.IsNullOrWhiteSpace(LangId)) LangId = GlobalVars.lang;
            var Al = new  Dictionary<string,string>() ;
            MySql.Data.MySqlClient.MySqlDataReader Rdr;
            MySQLClass.cmd1.CommandText = " SELECT theId,WordString  FROM SubItemWords  WHERE LangId = @LangId  ORDER BY CAST(theId AS UNSIGNED) ASC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@LangId", LangId);
            Rdr = MySQLClass.cmd1.ExecuteReader();
            while (Rdr.Read())
            {
                Al.Add(Rdr.GetValue<String>(0), Rdr.GetValue<String>(1));
            }
            Rdr.Close();
            return Al;
        }
    }
    /// <summary>
    /// Per-item overrides for a sub-item: height, weight, the raf text and three integer limits.
    /// Rows are keyed by (theId, theItemId).
    /// </summary>
    public class SubItemCustom
    {
        /// <summary>
        /// The column order theId, theItemId, height, weight, raf, max1, min1, min2 is what
        /// retreiveSubItem reads by position. AllSubItem builds its own select list in the same
        /// order.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS SubItemCustom (theId VARCHAR(30),theItemId VARCHAR(30),height DOUBLE,weight DOUBLE,raf VARCHAR(100),max1 INT,min1 INT,min2 INT,PRIMARY KEY(theId,theItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        public String theId { set; get; }
        public String theItemId { get; set; }
        public double height { get; set; }
        public double weight { get; set; }
        public String raf { get; set; }
       

        public int max1 { get; set; }
        public int min1  { get; set; }
        public int min2 { get; set; }
        public SubItemCustom()
        {
            theItemId = theId = raf = "";
        }
        /// <summary>
        /// Creates or fully overwrites the row for (theId, theItemId). Returns false only on a
        /// MySqlException.
        /// </summary>
        public bool REPLACE()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "REPLACE INTO SubItemCustom (theId,theItemId,height,weight,raf,max1,min1,min2) VALUES "
                        + "(@theId,"
                        + "@theItemId,"
                        + $"'{height.ToString(System.Globalization.CultureInfo.InvariantCulture)}',"
                        + $"'{weight.ToString(System.Globalization.CultureInfo.InvariantCulture)}',"
                         + "@raf,"
                        + $"'{max1}',"
                        + $"'{min1}',"
                        + $"'{min2}');";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@theId", theId);
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId);
                MySQLClass.cmd1.Parameters.AddWithValue("@raf", raf);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException) { }
            return false;
        }
        /// <summary>
        /// Unlike REPLACE, this fails when the (theId, theItemId) row already exists: the
        /// duplicate-key MySqlException is caught and false is returned.
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "INSERT INTO SubItemCustom (theId,theItemId,height,weight,raf,max1,min1,min2) VALUES "
                        + "(@theId,"
                        + "@theItemId,"
                        + $"'{height.ToString(System.Globalization.CultureInfo.InvariantCulture)}',"
                        + $"'{weight.ToString(System.Globalization.CultureInfo.InvariantCulture)}',"
                        + "@raf,"
                        + $"'{max1}',"
                        + $"'{min1}',"
                        + $"'{min2}');";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@theId", theId);
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId);
                MySQLClass.cmd1.Parameters.AddWithValue("@raf", raf);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException) { }
            return false;
        }
        /// <summary>
        /// Rewrites the values of an existing (theId, theItemId) row. Returns true even when no
        /// such row exists, because the affected-row count is not checked.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE SubItemCustom SET " +
                        $" height = '{height.ToString(System.Globalization.CultureInfo.InvariantCulture)}', " + 
                        $" weight = '{weight.ToString(System.Globalization.CultureInfo.InvariantCulture)}', " +
                        " raf = @raf, " +
                        $" max1 = '{max1}', " +
                        $" min1 = '{min1}', " +
                        $" min2 = '{min2}' " +
                        " WHERE theId = @theId AND theItemId = @theItemId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@raf", raf);
                MySQLClass.cmd1.Parameters.AddWithValue("@theId", theId);
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException) { }
            return false;
        }
        /// <summary>
        /// Removes the custom rows of every sub-item under one item.
        /// </summary>
        public static bool delete(string  theitemid)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " DELETE FROM SubItemCustom  WHERE theitemid = @theitemid;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@theitemid", theitemid);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Note the argument order (theItemId, then theId), which is the reverse of the key
        /// columns. Returns null when there is no override row. Errors propagate.
        /// </summary>
        public static SubItemCustom retreiveSubItem(String theItemId, String theId,MySql.Data.MySqlClient.MySqlCommand cmd1= null)
        {
            cmd1 = cmd1 ?? MySQLClass.cmd1;
            SubItemCustom Rd = null;
            MySql.Data.MySqlClient.MySqlDataReader Rdr;
            cmd1.CommandText = "SELECT * FROM SubItemCustom WHERE theItemId = @theItemId AND theId = @theId;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@theItemId", theItemId);
            cmd1.Parameters.AddWithValue("@theId", theId);
            Rdr = cmd1.ExecuteReader();
            if (Rdr.Read())
            {
                Rd = new SubItemCustom();
                Rd.theId = Rdr.GetValue<String>(0);
                Rd.theItemId = Rdr.GetValue<String>(1);
                Rd.height = Rdr.GetDouble(2);
                Rd.weight = Rdr.GetDouble(3);
                Rd.raf = Rdr.GetValue<String>(4);
                Rd.max1 = Rdr.GetInt32(5);
                Rd.min1 = Rdr.GetInt32(6);
                Rd.min2 = Rdr.GetInt32(7);
            }
            Rdr.Close();
            return Rd;
        }
        /// <summary>
        /// Lists every child of the sub-item SubItemId (SubItem rows whose parentid matches),
        /// joined to that child's override for item theitemid. A child with no override still
        /// appears, with 0 and '' from IFNULL. theItemId in each result is filled from si.ParentId,
        /// so it holds SubItemId, not theitemid. Example: children 1, 2 and 10 with an override
        /// only on 2 give three entries, two of them all defaults, in numeric id order.
        /// </summary>
        public static List<SubItemCustom> AllSubItem(String theitemid, String SubItemId)
        {
            List<SubItemCustom> Al = new List<SubItemCustom>();
            MySql.Data.MySqlClient.MySqlDataReader Rdr;
            // The item condition sits in the LEFT JOIN's ON clause rather than in WHERE, so
            // children without an override for this item are kept instead of being dropped.
            MySQLClass.cmd1.CommandText = $" SELECT si.Id,si.ParentId,IFNULL(sic.height,0),IFNULL(sic.weight,0),IFNULL(sic.raf,''),IFNULL(sic.max1,0),IFNULL(sic.min1,0),IFNULL(sic.min2,0) " +
                $" FROM SubItem AS si " +
                $" LEFT JOIN SubItemCustom as sic " +
                $" ON si.Id = sic.theId AND sic.theitemid = @theitemid " +
                $" WHERE si.parentid = @SubItemId " +
                $"  ORDER BY CAST(si.id AS UNSIGNED) ASC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@theitemid", theitemid);
            MySQLClass.cmd1.Parameters.AddWithValue("@SubItemId", SubItemId);
            Rdr = MySQLClass.cmd1.ExecuteReader();
            while (Rdr.Read())
            {
                SubItemCustom Rd = new SubItemCustom();
                Rd.theId = Rdr.GetValue<String>(0);
                Rd.theItemId = Rdr.GetValue<String>(1);
                Rd.height = Rdr.GetDouble(2);
                Rd.weight = Rdr.GetDouble(3);
                Rd.raf = Rdr.GetValue<String>(4);
                Rd.max1 = Rdr.GetInt32(5);
                Rd.min1 = Rdr.GetInt32(6);
                Rd.min2 = Rdr.GetInt32(7);
                Al.Add(Rd);
            }
            Rdr.Close();
            return Al;
        }
    }
}
