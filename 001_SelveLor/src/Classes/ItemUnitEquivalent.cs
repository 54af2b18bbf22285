/*
 * Maps rows of the itemunitequivalent table onto instances of this class and back; each row ties a
 * named unit, a quantity and one or more barcodes to an item id. Instance methods write one row,
 * found either by Id or by unit and item. Static methods look rows up by id, unit, quantity or
 * barcode, move store items into unit rows, and turn the table into delimited text, JSON fragments
 * or a search DataTable. Most methods go through the shared MySQLClass.cmd1, resetting its
 * CommandText and Parameters, so calls must not overlap and each reader must be closed before the
 * next call.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Global;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// One unit of an item: a unit name, how many base units it holds (Quantity), its barcodes and
    /// a display order. Reads take columns by position, assuming the table order Id, ItemUnit,
    /// Quantity, Barcode, theItemId, OrderNum.
    /// </summary>
    [Serializable]
    public class ItemUnitEquivalent : ICloneable
    {
        /// <summary>
        /// Database key. It is zero on a new instance until insert fills it from LAST_INSERT_ID.
        /// </summary>
        public Int64 Id { get; set; }

        public string ItemUnit { get; set; }

        /// <summary>
        /// Count of base units in this unit. GetItemIdByBarcode treats a row with Quantity 1 as the
        /// item's base unit.
        /// </summary>
        public double Quantity { get; set; }

        /// <summary>
        /// Can hold several barcodes joined by the '█' character, which is the form the LIKE
        /// patterns in the barcode searches expect.
        /// </summary>
        public string Barcode { get; set; }

        public string theItemId { get; set; }

        public int OrderNum { get; set; }

        /// <summary>
        /// ItemUnit is left null here. The write methods send it as "" through their ?? fallbacks.
        /// </summary>
        public ItemUnitEquivalent()
        {
            Barcode = "";
            Quantity = 0.0;
            theItemId = "";
            OrderNum = 1;
        }

        /// <summary>
        /// A shallow copy is enough: every member is a value type or an immutable string, so the
        /// copy can be edited without touching the source.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Inserts a new row and stores the generated key in Id. It uses the given command, or the
        /// shared cmd1 when none is passed. Returns false only on a MySqlException; other
        /// exceptions propagate.
        /// </summary>
        public bool insert(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            try
            {
                // Quantity is formatted with the invariant culture so the decimal separator is
                // always a dot; 2.5 is sent as "2.5" even where the system locale would write
                // "2,5".
                cmd1.CommandText = "INSERT INTO itemunitequivalent (ItemUnit,Quantity,Barcode,theItemId,OrderNum) VALUES (@ItemUnit,'" + Quantity.ToString(CultureInfo.InvariantCulture) + "',@Barcode,@theItemId,'" + OrderNum + "');";
                // Batched after the INSERT so that ExecuteScalar returns the new auto-increment id
                // from this same connection.
                cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@ItemUnit", ItemUnit ?? "");
                cmd1.Parameters.AddWithValue("@Barcode", Barcode ?? "");
                cmd1.Parameters.AddWithValue("@theItemId", theItemId ?? "");
                Id = Convert.ToInt64(cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Like insert but writes the current Id explicitly instead of letting the database assign
        /// one. It always uses the shared cmd1.
        /// </summary>
        public bool InsertWithId()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "INSERT INTO itemunitequivalent (id,ItemUnit,Quantity,Barcode,theItemId,OrderNum) VALUES ('" + Id + "',@ItemUnit,'" + Quantity.ToString(CultureInfo.InvariantCulture) + "',@Barcode,@theItemId,'" + OrderNum + "');";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemUnit", ItemUnit ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Barcode", Barcode ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Overwrites every column of the row whose key equals Id. If no row has that Id, nothing
        /// changes and it still returns true.
        /// </summary>
        public bool update(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            try
            {
                cmd1.CommandText = " UPDATE itemunitequivalent SET  ItemUnit = @ItemUnit,  Quantity = '" + Quantity.ToString(CultureInfo.InvariantCulture) + "',  Barcode = @Barcode,  theItemId = @theItemId,  OrderNum = '" + OrderNum + "'  WHERE Id = '" + Id + "';";
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@ItemUnit", ItemUnit ?? "");
                cmd1.Parameters.AddWithValue("@Barcode", Barcode ?? "");
                cmd1.Parameters.AddWithValue("@theItemId", theItemId ?? "");
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Finds the row by the pair ItemUnit and theItemId rather than by Id, then rewrites only
        /// Quantity, Barcode and OrderNum. Every row matching that pair is updated.
        /// </summary>
        public bool updateAnd()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE itemunitequivalent SET  Quantity = '" + Quantity.ToString(CultureInfo.InvariantCulture) + "',  Barcode = @Barcode,  OrderNum = '" + OrderNum + "'  WHERE ItemUnit = @ItemUnit AND theItemId = @theItemId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemUnit", ItemUnit ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Barcode", Barcode ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Removes the single row keyed by Id. Parameters left on cmd1 from an earlier call are not
        /// cleared, but this statement uses none of them.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " DELETE FROM itemunitequivalent  WHERE id = '" + Id + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Empties the whole table with TRUNCATE. Every exception is swallowed, so the caller gets
        /// no signal of failure.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "TRUNCATE TABLE itemunitequivalent;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the unit name of the row with the given id, or "" when no row matches. The
        /// reader is closed in the finally block even when the method returns from inside the loop.
        /// </summary>
        public static string ItemUnitEquivString(string ID, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            MySqlDataReader Reader = null;
            cmd1.CommandText = "Select ItemUnit from itemunitequivalent where id = @ID;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@ID", ID ?? "");
            try
            {
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    return Reader.GetValue<String>(0);
                }
            }
            finally
            {
                Reader?.Close();
            }
            return "";
        }

        /// <summary>
        /// Loads one full row by id. Returns null when nothing matches, so callers must check
        /// before using the result.
        /// </summary>
        public static ItemUnitEquivalent RetreiveItemUnitEquiv(string ID, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            MySqlDataReader Reader = null;
            cmd1.CommandText = "Select * from itemunitequivalent where id = @ID;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@ID", ID ?? "");
            ItemUnitEquivalent res = null;
            try
            {
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    res = new ItemUnitEquivalent();
                    res.Id = Reader.GetInt64(0);
                    res.ItemUnit = Reader.GetValue<String>(1);
                    res.Quantity = Reader.GetDouble(2);
                    res.Barcode = Reader.GetValue<String>(3);
                    res.theItemId = Reader.GetValue<String>(4);
                    res.OrderNum = Reader.GetInt32(5);
                }
            }
            finally
            {
                Reader?.Close();
            }
            return res;
        }

        /// <summary>
        /// Matches one parameter against either the unit name or the quantity. For example, "12"
        /// finds a unit named "12" or a unit whose Quantity is 12, because MySQL converts the
        /// string to a number when comparing it with the numeric column. Only the first matching
        /// row is returned, and the result is null when none match.
        /// </summary>
        public static ItemUnitEquivalent RetreiveItemUnitEquiv(string theitemid, string QntOrUnit, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            MySqlDataReader Reader = null;
            cmd1.CommandText =
                "Select * from itemunitequivalent  " +
                " WHERE theItemId = @theItemId  " +
                " AND (itemunit = @QntOrUnit OR quantity = @QntOrUnit);";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@theItemId", theitemid ?? "");
            cmd1.Parameters.AddWithValue("@QntOrUnit", QntOrUnit ?? "");
            ItemUnitEquivalent res = null;
            try
            {
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    res = new ItemUnitEquivalent();
                    res.Id = Reader.GetInt64(0);
                    res.ItemUnit = Reader.GetValue<String>(1);
                    res.Quantity = Reader.GetDouble(2);
                    res.Barcode = Reader.GetValue<String>(3);
                    res.theItemId = Reader.GetValue<String>(4);
                    res.OrderNum = Reader.GetInt32(5);
                }
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return res;
        }

        /// <summary>
        /// Returns true when some other item already has a row whose Barcode column equals the
        /// given text exactly. It checks whole-column equality, not membership in a '█'-joined
        /// list.
        /// </summary>
        public static bool isExist(string itemID, string Barcode)
        {
            MySqlDataReader Reader = null;
            MySQLClass.cmd1.CommandText = "Select ItemUnit from itemunitequivalent where theitemid != @theItemId AND barcode = @Barcode;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", itemID ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@Barcode", Barcode ?? "");
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                    return true;
            }
            finally
            {
                Reader?.Close();
            }
            return false;
        }

        /// <summary>
        /// Same unit-or-quantity lookup as the two-key RetreiveItemUnitEquiv, but returns only the
        /// id as text, or "" when nothing matches.
        /// </summary>
        public static string ItemUnitEquivId(string theitemid, string QntOrUnit, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            MySqlDataReader Reader = null;
            cmd1.CommandText =
                "Select id from itemunitequivalent  " +
                "where theItemId = @theItemId  " +
                "and (itemunit = @QntOrUnit or quantity = @QntOrUnit);";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@theItemId", theitemid ?? "");
            cmd1.Parameters.AddWithValue("@QntOrUnit", QntOrUnit ?? "");
            try
            {
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    return Reader.GetValue<String>(0);
                }
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return "";
        }

        /// <summary>
        /// Looks for a barcode within one item's unit rows. The three patterns match a stored value
        /// equal to the barcode, starting with it and a '█', or ending with a '█' and it. With a
        /// stored value of "A█B", a search for A or for B matches. Returns the first matching id,
        /// or "".
        /// </summary>
        public static string ItemUnitBarcodeSearch(string theitemid, string Barcode)
        {
            MySqlDataReader Reader = null;
            MySQLClass.cmd1.CommandText =
                "Select id from itemunitequivalent " +
                "WHERE (Barcode LIKE CONCAT(@Barcode, '█%') OR Barcode LIKE CONCAT('%█', @Barcode)  OR Barcode LIKE @Barcode) " +
                "AND theitemid = @theItemId;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Barcode", Barcode ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theitemid ?? "");
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    return Reader.GetValue<String>(0);
                }
            }
            finally
            {
                Reader?.Close();
            }
            return "";
        }

        /// <summary>
        /// Searches every item with the same barcode patterns, restricted to rows with Quantity 1,
        /// and returns the whole first matching row, or null.
        /// </summary>
        public static ItemUnitEquivalent GetItemIdByBarcode(string Barcode)
        {
            MySqlDataReader Reader = null;
            MySQLClass.cmd1.CommandText =
                "Select * from itemunitequivalent " +
                      "WHERE Quantity = 1 AND (Barcode LIKE CONCAT(@Barcode, '█%') OR Barcode LIKE CONCAT('%█', @Barcode)  OR Barcode LIKE @Barcode) ;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Barcode", Barcode ?? "");
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    ItemUnitEquivalent res = new ItemUnitEquivalent();
                    res.Id = Reader.GetInt64(0);
                    res.ItemUnit = Reader.GetValue<String>(1);
                    res.Quantity = Reader.GetDouble(2);
                    res.Barcode = Reader.GetValue<String>(3);
                    res.theItemId = Reader.GetValue<String>(4);
                    res.OrderNum = Reader.GetInt32(5);
                    return res;
                }
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return null;
        }

        public static List<ItemUnitEquivalent> AllItemUnitEquiv(string theitemid, string unit = "", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            List<ItemUnitEquivalent> ListItemUnitEquivalent = new List<ItemUnitEquivalent>();
            cmd1.CommandText = "SELECT * FROM itemunitequivalent WHERE theItemId = @theItemId  " + (string.IsNullOrWhiteSpace(unit) ? "" : (" AND itemunit = @ItemUnit ")) + " ORDER BY ordernum,quantity;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@theItemId", theitemid ?? "");
            cmd1.Parameters.AddWithValue("@ItemUnit", unit ?? "");
            MySqlDataReader Reader = cmd1.ExecuteReader();
            while (Reader.Read())
            {
                ItemUnitEquivalent res = new ItemUnitEquivalent();
                res.Id = Reader.GetInt64(0);
                res.ItemUnit = Reader.GetValue<String>(1);
                res.Quantity = Reader.GetDouble(2);
                res.Barcode = Reader.GetValue<String>(3);
                res.theItemId = Reader.GetValue<String>(4);
                res.OrderNum = Reader.GetInt32(5);
                ListItemUnitEquivalent.Add(res);
            }
            Reader.Close();
            return ListItemUnitEquivalent;
        }

        /// <summary>
        /// Turns every item of type 'a_store' into a unit-based item in one batch of statements.
        /// For each such item it creates a unit row with the Segment language string as the unit
        /// name, quantity 1, order 1 and the item's barcode. Blank unit names in the two price
        /// tables are filled with the same string, and the item's barcode and prop5 are cleared.
        /// The item's invoice detail lines are then tagged. The statements must run in this order:
        /// the barcode is copied before it is cleared, and the final join needs the unit rows
        /// inserted first. Returns false on any exception.
        /// </summary>
        public static bool ConvertToItemUnitEquiv()
        {
            try
            {
                // The final UPDATE sets spcol8 to the unit row id for every invoice detail whose
                // item has a quantity-1 unit row, overwriting the detid written by the statement
                // before it.
                MySQLClass.cmd1.CommandText = "INSERT INTO itemunitequivalent (ItemUnit,Quantity,Barcode,theItemId,OrderNum)  " + Environment.NewLine +
                         " (SELECT '" + Functions.getLangStr("Segment", "") + "', '1', barcode, itemid,'1' FROM items WHERE itemtype = 'a_store'); " + Environment.NewLine +
                         " UPDATE itemsprices SET itemunit = '" + Functions.getLangStr("Segment", "") + "' WHERE itemunit = '' AND itemid IN (SELECT itemid FROM items WHERE itemtype = 'a_store'); " + Environment.NewLine +
                         " UPDATE itemslastprices SET itemunit = '" + Functions.getLangStr("Segment", "") + "' WHERE itemunit = '' AND theItemId IN (SELECT itemid FROM items WHERE itemtype = 'a_store'); " + Environment.NewLine +
                         " UPDATE items SET barcode = '', prop5 = '0' WHERE itemtype = 'a_store'; " + Environment.NewLine +
                         " UPDATE invoicesdet SET spcol7 = 'IEU█1', spcol8 = detid, spcol9 = quantity WHERE theitemid IN(SELECT itemid FROM items WHERE itemtype = 'a_store'); " + Environment.NewLine +
                         " UPDATE invoicesdet AS idet JOIN itemunitequivalent AS itu  ON idet.theitemid = itu.theitemid AND itu.quantity = 1 SET spcol8 = itu.id; " + Environment.NewLine;
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// The string form is the unit name alone, which is null on a freshly constructed instance.
        /// </summary>
        public override String ToString()
        {
            return ItemUnit;
        }

        /// <summary>
        /// Builds a DataTable of matches where the search text appears anywhere in a unit barcode
        /// or an item barcode, capped at limit rows. Columns are named C1 to C3: item id, item
        /// barcode joined with unit barcode, and item string. When Qnt is true a fourth column C4
        /// holds a literal space. A blank search returns a table with no columns at all, because it
        /// returns before the columns are added.
        /// </summary>
        public static DataTable BarcodeSearcher(string srch, int limit, bool Qnt)
        {
            DataTable dt = new DataTable();
            if (String.IsNullOrWhiteSpace(srch))
                return dt;
            string s = "SELECT DISTINCT i.itemid,CONCAT(i.barcode,ie.barcode),i.itemstring" + (Qnt ? ",' '" : "") + " FROM itemunitequivalent AS ie " +
                " LEFT JOIN items AS i ON i.itemid = ie.theitemid " +
                " WHERE ie.barcode LIKE CONCAT('%', @srch, '%') OR i.barcode LIKE CONCAT('%', @srch, '%')"
              + " LIMIT " + limit + " ;";
            MySQLClass.cmd1.CommandText = s;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@srch", srch);
            MySqlDataReader Reader = null;
            // The column count must match the number of values passed to Rows.Add below: three, or
            // four when Qnt is set.
            for (int i = 1; i <= 3 + (Qnt ? 1 : 0); i++)
                dt.Columns.Add("C" + i);
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();

                while (Reader.Read())
                {
                    string c1 = Reader.GetValue<String>(0),
                           c2 = Reader.GetValue<String>(1),
                           c3 = Reader.GetValue<String>(2);
                    if (Qnt)
                    {
                        string c4 = Reader.GetValue<String>(3);
                        dt.Rows.Add(c1,c2,c3,c4);
                    }
                    else
                        dt.Rows.Add(c1, c2, c3);
                }
            }
            finally
            {
                Reader?.Close();
            }
            return dt;
        }

        /// <summary>
        /// Deletes every unit row belonging to the given item id. Returns false only on a
        /// MySqlException.
        /// </summary>
        public static bool Permenantdelete(string ItemId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM itemunitequivalent WHERE theitemid = @theItemId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", ItemId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Moves all unit rows from one item id to another, for example after an item is re-keyed.
        /// Returns false on any exception.
        /// </summary>
        public static bool UpdateItemId(string OldId, string NewId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE itemunitequivalent SET theitemid = @NewId WHERE theitemid = @OldId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@NewId", NewId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@OldId", OldId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Returns an item's units keyed by their Id as text, in OrderNum order. Dictionary.Add
        /// throws if two rows give the same key, and the reader is then left open.
        /// </summary>
        public static Dictionary<String, ItemUnitEquivalent> DicAllItemUnitEquiv(string itemid)
        {
            Dictionary<String, ItemUnitEquivalent> Dic = new Dictionary<String, ItemUnitEquivalent>();
            MySQLClass.cmd1.CommandText = "SELECT * FROM itemunitequivalent where theItemId = @theItemId order by OrderNum;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", itemid ?? "");
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                ItemUnitEquivalent res = new ItemUnitEquivalent();
                res.Id = Reader.GetInt64(0);
                res.ItemUnit = Reader.GetValue<String>(1);
                res.Quantity = Reader.GetDouble(2);
                res.Barcode = Reader.GetValue<String>(3);
                res.theItemId = Reader.GetValue<String>(4);
                res.OrderNum = Reader.GetInt32(5);
                Dic.Add(Reader.GetValue<String>(0), res);
            }
            Reader.Close();
            return Dic;
        }

        /// <summary>
        /// Loads every unit row whose theItemId starts with the current user's ItemsRoot. Appending
        /// "" turns a null root into an empty prefix, which matches all rows. Returns an empty list
        /// when no rows match but null on any error, so callers have to handle both. A null command
        /// falls back to the shared cmd1.
        /// </summary>
        public static async Task<List<ItemUnitEquivalent>> ExportItemUnitEquivalent(MySqlCommand cmd1)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            DbDataReader Reader = null;
            try
            {
                string query = " SELECT *  FROM itemunitequivalent  " +
                "WHERE theItemId LIKE CONCAT(@ItemsRoot, '%');" + System.Environment.NewLine;
                List<ItemUnitEquivalent> ListItemUnitEquivalent = new List<ItemUnitEquivalent>();
                cmd1.CommandText = query;
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@ItemsRoot", UserParameter.CurrentUser.ItemsRoot + "");
                Reader = await cmd1.ExecuteReaderAsync();
                while (Reader.Read())
                {
                    ItemUnitEquivalent res = new ItemUnitEquivalent();
                    res.Id = Reader.GetInt64(0);
                    res.ItemUnit = Reader.GetValue<String>(1);
                    res.Quantity = Reader.GetDouble(2);
                    res.Barcode = Reader.GetValue<String>(3);
                    res.theItemId = Reader.GetValue<String>(4);
                    res.OrderNum = Reader.GetInt32(5);
                    ListItemUnitEquivalent.Add(res);
                }
                return ListItemUnitEquivalent;
            }
            catch
            {
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return null;
        }

        /// <summary>
        /// Serializes the same ItemsRoot-filtered rows as text for the Android side. Fields are
        /// separated by GlobalVars.SEPD2 and each record ends with GlobalVars.SEPR2. A row that
        /// fails to read is skipped, not aborted. Without a command it uses MySQLClass.cmd3 instead
        /// of cmd1.
        /// </summary>
        public static string AndroidItemUnit(MySqlCommand cmd1)
        {
            string ret = "";
            string query = " SELECT Id,ItemUnit,Quantity,Barcode,theItemId  FROM itemunitequivalent  " +
                " WHERE theItemId LIKE CONCAT(@ItemsRoot, '%');" + Environment.NewLine;
            MySqlDataReader Reader = null;
            try
            {
                if (cmd1 == null)
                {
                    MySQLClass.cmd3.CommandText = query;
                    MySQLClass.cmd3.Parameters.Clear();
                    MySQLClass.cmd3.Parameters.AddWithValue("@ItemsRoot", UserParameter.CurrentUser.ItemsRoot + "");
                    Reader = MySQLClass.cmd3.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = query;
                    cmd1.Parameters.Clear();
                    cmd1.Parameters.AddWithValue("@ItemsRoot", UserParameter.CurrentUser.ItemsRoot + "");
                    Reader = cmd1.ExecuteReader();
                }

                while (Reader.Read())
                {
                    try
                    {
                        ret +=
                             Reader.GetValue<String>(0) + GlobalVars.SEPD2
                             + Reader.GetValue<String>(1) + GlobalVars.SEPD2
                             + Reader.GetValue<String>(2) + GlobalVars.SEPD2
                             + Reader.GetValue<String>(3) + GlobalVars.SEPD2
                             + Reader.GetValue<String>(4) + GlobalVars.SEPR2;
                    }
                    catch
                    {
                    }
                }
                // One trailing character is cut from a non-empty result. An empty result becomes a
                // single space rather than "".
                if (!ret.Equals(""))
                    ret = ret.Substring(0, ret.Length - 1);
                else
                    ret = " ";
            }
            catch { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }

            return ret;
        }

        /// <summary>
        /// Produces a JSON fragment of all units with their sell and buy prices. The LEFT JOIN on
        /// unit name and item id yields one object per matching price row, for example one per
        /// price list, and keeps units that have no price. Missing prices become 0 through IFNULL,
        /// but PriceListId is passed through unchanged. Values are placed between quotes as read,
        /// without escaping.
        /// </summary>
        public static string GetItemUnitEquivalentJSON()
        {
            MySQLClass.cmd1.CommandText = @"SELECT ite.Id,ite.ItemUnit,ite.Quantity,ite.Barcode,ite.theItemId,IFNULL(its.sellprice,0),IFNULL(its.buyprice,0),PriceListId " +
                " FROM itemunitequivalent AS ite " +
                "LEFT JOIN itemsprices AS its " +
                " ON ite.`itemunit` = its.`itemunit` AND ite.`theitemid` = its.`itemid` " +
                " ORDER BY Id,OrderNum; ";
            MySqlDataReader Reader = null;
            string Ret = "";
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();

                while (Reader.Read())
                {
                    Ret +=
                        "{\"Id\":\"" + Reader.GetValue<String>(0) + "\"" +
                        ",\"ItemUnit\":\"" + Reader.GetValue<String>(1) + "\"" +
                        ",\"Quantity\":\"" + Reader.GetValue<String>(2) + "\"" +
                        ",\"Barcode\":\"" + Reader.GetValue<String>(3) + "\"" +
                        ",\"theItemId\":\"" + Reader.GetValue<String>(4) + "\"" +
                        ",\"SellPrice\":\"" + Reader.GetValue<String>(5) + "\"" +
                        ",\"BuyPrice\":\"" + Reader.GetValue<String>(6) + "\"" +
                        ",\"PriceListId\":\"" + Reader.GetValue<String>(7) + "\"" +
                        "},";
                }
            }
            catch { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            // The last object's trailing comma is removed, the array is wrapped in an
            // ItemUnitEquivalent key, and a comma is appended after the closing brace. When no
            // rows were read the method returns "" and adds nothing.
            if (!string.IsNullOrWhiteSpace(Ret))
            {
                Ret = Ret.Trim();
                Ret = Ret.Substring(0, Ret.Length - 1);
                Ret = "{\"ItemUnitEquivalent\":[" + Ret + "]},";
            }
            return Ret;
        }

        /// <summary>
        /// Expands each unit's Barcode column into one JSON object per barcode by splitting on
        /// GlobalVars.SEP and skipping blank pieces. For example, a row with Id 7 holding two
        /// barcodes yields two objects, both with Id 7.
        /// </summary>
        public static string GetBarcodesJSON()
        {
            MySQLClass.cmd1.CommandText = @"SELECT ite.Id,ite.Barcode " +
                "  FROM itemunitequivalent AS ite " +
                " ORDER BY Id,OrderNum; ";
            MySqlDataReader Reader = null;
            string Ret = "" , Id = "" , Barcodes = "";
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                string[] splits;
                while (Reader.Read())
                {
                    Id = Reader.GetValue<String>(0);
                    Barcodes = Reader.GetValue<String>(1);
                    splits = Barcodes.Split(GlobalVars.SEP);
                    for(int i = 0; i < splits.Length; i++)
                    {
                        if (string.IsNullOrWhiteSpace(splits[i]))
                            continue;
                        Ret += "{\"Id\":\"" + Id + "\",\"Barcode\":\"" + splits[i] + "\"},";
                    }
                }
            }
            catch { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            // Same finishing step as GetItemUnitEquivalentJSON: the final comma is dropped, the
            // array is wrapped under ItemBarcodes and a comma is appended, or "" is returned when
            // no barcode was found.
            if (!string.IsNullOrWhiteSpace(Ret))
            {
                Ret = Ret.Trim();
                Ret = Ret.Substring(0, Ret.Length - 1);
                Ret = "{\"ItemBarcodes\":[" + Ret + "]},";
            }
            return Ret;
        }
    }
}
