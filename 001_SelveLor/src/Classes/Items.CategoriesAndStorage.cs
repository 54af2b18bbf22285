/*
 * Reads and writes rows of the items table. Categories are rows of ItemType 'c_cont', and items
 * hang under them through ItemParent. Child ItemIds extend their parent's id, so a prefix match
 * selects a whole subtree. Nearly every method uses the static command MySQLClass.cmd1,
 * overwriting its CommandText and clearing its Parameters before binding its own, so calls must
 * run one after another. The list readers map the same columns into new Items objects; the writers
 * insert, deactivate or delete one row by ItemId; getNextIdOf picks the next free child id; and
 * the quantity helpers sum invoicesdet lines.
 */
using SelveLor.Classes.Database;
using SelveLor.Itqan2024.Global24;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using static SelveLor.Global.Functions;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public partial class Items : ICloneable
    {
        /// <summary>
        /// Returns the non-category items whose ItemId starts with theID, that is, theID's whole
        /// subtree. incBCode and excBCode add "barcode contains" and "barcode does not contain"
        /// tests only when they are not blank. A non-empty accID also keeps only items that appear
        /// on a line of a 'Buy' invoice of that account. Any exception is swallowed after the
        /// reader is closed, so the caller gets the rows read so far, possibly none.
        /// </summary>
        public static List<Items> allItemsListOf(string theID, string accID = "", string incBCode = "", string excBCode = "")
        {
            List<Items> itemsList = new List<Items>();
            MySqlDataReader _Reader = null;
            try
            {
                string barc = "";
                if (!string.IsNullOrWhiteSpace(incBCode))
                    barc += " AND barcode LIKE CONCAT('%', ?incBCode, '%') ";

                if (!string.IsNullOrWhiteSpace(excBCode))
                    barc += " AND barcode NOT LIKE CONCAT('%', ?excBCode, '%') ";

                // Only the exact empty string skips the account filter; a null accID takes the
                // second branch and is bound as "".
                if (accID == "")
                    MySQLClass.cmd1.CommandText = "SELECT * FROM items Where ItemType <> 'c_cont' and Itemid like CONCAT(?theID, '%') " + barc + ";";
                else
                    MySQLClass.cmd1.CommandText = "SELECT * FROM items Where ItemType <> 'c_cont' and Itemid like CONCAT(?theID, '%') " + barc + " AND itemid IN (SELECT DISTINCT theitemid FROM invoicesdet WHERE theinvoiceid IN(SELECT DISTINCT invoiceid FROM invoices WHERE theAccountID = ?accID AND invoiceType = 'Buy'));";
                // All four parameters are bound on every call, even when the chosen text does not
                // use them.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?theID", theID ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?accID", accID ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?incBCode", incBCode ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?excBCode", excBCode ?? "");
                _Reader = MySQLClass.cmd1.ExecuteReader();
                while (_Reader.Read())
                {
                    Items temp = new Items();
                    temp.ItemId = _Reader["ItemId"] as string;
                    temp.Barcode = _Reader["Barcode"] as string;
                    // Numeric columns are read with typed getters, so a NULL in ExpDays, ItemCost,
                    // ItemDefStore, ItemMax, the two minima or ChRange throws and ends the loop,
                    // while 'as string' turns a NULL text column into null.
                    temp.ExpDays = _Reader.GetInt32(_Reader.GetOrdinal("ExpDays"));
                    temp.ItemCost = _Reader.GetDouble(_Reader.GetOrdinal("ItemCost"));
                    temp.ItemUnit = _Reader.GetValue<string>(_Reader.GetOrdinal("ItemUnit"));
                    temp.ItemDefStore = _Reader.GetInt32(_Reader.GetOrdinal("ItemDefStore"));
                    temp.ItemParent = _Reader["ItemParent"] as string;
                    temp.ItemMax = _Reader.GetInt32(_Reader.GetOrdinal("ItemMax"));
                    temp.ItemMin1 = _Reader.GetInt32(_Reader.GetOrdinal("ItemMin1"));
                    temp.ItemMin2 = _Reader.GetInt32(_Reader.GetOrdinal("ItemMin2"));
                    temp.ItemNote = _Reader["ItemNote"] as string;
                    temp.ItemString = _Reader["ItemString"] as string;
                    temp.ItemType = _Reader["ItemType"] as string;
                    temp.ChRange = _Reader.GetInt32(_Reader.GetOrdinal("ChRange"));
                    temp.prop1 = _Reader["prop1"] as string;
                    temp.prop2 = _Reader["prop2"] as string;
                    temp.prop3 = _Reader["prop3"] as string;
                    temp.prop4 = _Reader["prop4"] as string;
                    temp.prop5 = _Reader["prop5"] as string;
                    temp.prop6 = _Reader["prop6"] as string;
                    temp.prop7 = _Reader["prop7"] as string;
                    temp.prop8 = _Reader["prop8"] as string;
                    temp.prop9 = _Reader["prop9"] as string;
                    // isActive is read as a single character, the same flag that allItems tests
                    // against 'Y' and Temporarydelete sets to 'N'.
                    temp.isActive = _Reader.GetChar(_Reader.GetOrdinal("isActive"));
                    itemsList.Add(temp);
                }
                _Reader.Close();
            }
            catch (Exception ex)
            {
                if (_Reader != null)
                    _Reader.Close();
            }

            return itemsList;
        }
        /// <summary>
        /// Lists every category row ordered by barcode. The barcode argument is not a value but raw
        /// SQL placed after the type test, so it must be empty or a clause that starts with AND.
        /// There is no try block, so a failing query or a NULL numeric column reaches the caller as
        /// an exception.
        /// </summary>
        public static List<Items> allCats(string barcode = "")
        {
            List<Items> itemsList = new List<Items>();
            MySQLClass.cmd1.CommandText = "SELECT * FROM items Where ItemType = 'c_cont' " + barcode + " order by barcode;";
            MySqlDataReader _Reader = MySQLClass.cmd1.ExecuteReader();
            while (_Reader.Read())
            {
                Items temp = new Items();
                temp.ItemId = _Reader["ItemId"] as string;
                temp.Barcode = _Reader["Barcode"] as string;
                temp.ExpDays = _Reader.GetInt32(_Reader.GetOrdinal("ExpDays"));
                temp.ItemCost = _Reader.GetDouble(_Reader.GetOrdinal("ItemCost"));
                temp.ItemUnit = _Reader.GetValue<string>(_Reader.GetOrdinal("ItemUnit"));
                temp.ItemDefStore = _Reader.GetInt32(_Reader.GetOrdinal("ItemDefStore"));
                temp.ItemParent = _Reader["ItemParent"] as string;
                temp.ItemMax = _Reader.GetInt32(_Reader.GetOrdinal("ItemMax"));
                temp.ItemMin1 = _Reader.GetInt32(_Reader.GetOrdinal("ItemMin1"));
                temp.ItemMin2 = _Reader.GetInt32(_Reader.GetOrdinal("ItemMin2"));
                temp.ItemNote = _Reader["ItemNote"] as string;
                temp.ItemString = _Reader["ItemString"] as string;
                temp.ItemType = _Reader["ItemType"] as string;
                temp.ChRange = _Reader.GetInt32(_Reader.GetOrdinal("ChRange"));
                temp.prop1 = _Reader["prop1"] as string;
                temp.prop2 = _Reader["prop2"] as string;
                temp.prop3 = _Reader["prop3"] as string;
                temp.prop4 = _Reader["prop4"] as string;
                temp.prop5 = _Reader["prop5"] as string;
                temp.prop6 = _Reader["prop6"] as string;
                temp.prop7 = _Reader["prop7"] as string;
                temp.prop8 = _Reader["prop8"] as string;
                temp.prop9 = _Reader["prop9"] as string;
                temp.isActive = _Reader.GetChar(_Reader.GetOrdinal("isActive"));
                itemsList.Add(temp);
            }
            _Reader.Close();
            return itemsList;
        }
        /// <summary>
        /// Lists the non-category items of one category, ordered by barcode. With a blank name it
        /// matches ItemParent against catId. Otherwise it joins touchinvoiceitem and matches
        /// ItemParentString against name, and catId plays no part. isactive '\0' means no activity
        /// filter; any other character must equal isActive.
        /// </summary>
        public static List<Items> allItemsCat(string catId,string name="", char isactive='\0', string barcode = "")
        {
            List<Items> itemsList = new List<Items>();
            MySqlDataReader _Reader;
            string theString;
            if (string.IsNullOrWhiteSpace(name))
            {
                // The isActive character is written into the SQL text, not bound as a parameter.
                theString = "SELECT * FROM items Where ItemType <> 'c_cont' AND ItemParent = ?catId " +
                    (isactive!= '\0'? string.Format(" AND isActive = '{0}' ", isactive):"")+ barcode;
            }
            else
                theString = "SELECT * FROM items join touchinvoiceitem on theitemid = itemid Where ItemType <> 'c_cont' AND ItemParentString = ?name " +
                    (isactive != '\0' ? string.Format(" AND isActive = '{0}' ", isactive) : "") + barcode;

            // The barcode fragment is raw SQL that sits directly before "order by" with no space
            // added, so a non-empty fragment must end in whitespace.
            theString += "order by barcode;";

            MySQLClass.cmd1.CommandText = theString;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?catId", catId ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("?name", name ?? "");
            _Reader = MySQLClass.cmd1.ExecuteReader();
            while (_Reader.Read())
            {
                Items temp = new Items();
                temp.ItemId = _Reader["ItemId"] as string;
                temp.Barcode = _Reader["Barcode"] as string;
                temp.ExpDays = _Reader.GetInt32(_Reader.GetOrdinal("ExpDays"));
                temp.ItemCost = _Reader.GetDouble(_Reader.GetOrdinal("ItemCost"));
                temp.ItemUnit = _Reader.GetValue<string>(_Reader.GetOrdinal("ItemUnit"));
                temp.ItemDefStore = _Reader.GetInt32(_Reader.GetOrdinal("ItemDefStore"));
                temp.ItemParent = _Reader["ItemParent"] as string;
                temp.ItemMax = _Reader.GetInt32(_Reader.GetOrdinal("ItemMax"));
                temp.ItemMin1 = _Reader.GetInt32(_Reader.GetOrdinal("ItemMin1"));
                temp.ItemMin2 = _Reader.GetInt32(_Reader.GetOrdinal("ItemMin2"));
                temp.ItemNote = _Reader["ItemNote"] as string;
                temp.ItemString = _Reader["ItemString"] as string;
                temp.ItemType = _Reader["ItemType"] as string;
                temp.ChRange = _Reader.GetInt32(_Reader.GetOrdinal("ChRange"));
                temp.prop1 = _Reader["prop1"] as string;
                temp.prop2 = _Reader["prop2"] as string;
                temp.prop3 = _Reader["prop3"] as string;
                temp.prop4 = _Reader["prop4"] as string;
                temp.prop5 = _Reader["prop5"] as string;
                temp.prop6 = _Reader["prop6"] as string;
                temp.prop7 = _Reader["prop7"] as string;
                temp.prop8 = _Reader["prop8"] as string;
                temp.prop9 = _Reader["prop9"] as string;
                temp.isActive = _Reader.GetChar(_Reader.GetOrdinal("isActive"));
                itemsList.Add(temp);
            }
            _Reader.Close();
            return itemsList;
        }
        /// <summary>
        /// Maps each item id in a comma-separated list to the sum of its invoicesdet quantities.
        /// The LEFT JOIN keeps items with no lines, and IFNULL gives them 0. GROUP BY yields one
        /// row per itemid, so Add never meets a duplicate key. Ids not found in items are simply
        /// absent from the result.
        /// </summary>
        public static Dictionary<string,double> DicItemsQuantity(string itemids)
        {
            Dictionary<string, double> dicItemsQuantity = new Dictionary<string, double>();
            MySqlDataReader _Reader;
            MySQLClass.cmd1.Parameters.Clear();
            List<string> idParams = new List<string>();
            foreach (string part in (itemids ?? "").Split(','))
            {
                // Each piece is trimmed, stripped of surrounding quotes and bound as its own
                // parameter, so 'A1', "B2" becomes ?itemid0 = A1 and ?itemid1 = B2. Only pieces
                // that are blank after trimming are skipped; a piece of bare quotes still binds an
                // empty id.
                string id = part.Trim().Trim('\'', '"');
                if (part.Trim().Length == 0)
                    continue;
                string paramName = "?itemid" + idParams.Count;
                idParams.Add(paramName);
                MySQLClass.cmd1.Parameters.AddWithValue(paramName, id);
            }
            string theString = $@"SELECT it.itemid,IFNULL(SUM(idet.quantity),0) AS qnt ,it.barcode
                        FROM( SELECT * FROM items Where itemid in ({string.Join(",", idParams)}) ) AS it
                        LEFT JOIN invoicesdet AS idet ON it.itemid = idet.theitemid
                        GROUP BY it.itemid
                        ";
            theString += "order by barcode;";

            MySQLClass.cmd1.CommandText = theString;
            _Reader = MySQLClass.cmd1.ExecuteReader();
            while (_Reader.Read())
            {
                // Column 0 is itemid and column 1 the summed quantity; barcode is selected only to
                // order the rows.
                dicItemsQuantity.Add(_Reader.GetValue<string>(0), _Reader.GetDouble(1));
            }
            _Reader.Close();
            return dicItemsQuantity;
        }
        /// <summary>
        /// Finds every row whose ItemString contains name, categories included, ordered by ItemId.
        /// An empty name matches every row whose ItemString is not NULL.
        /// </summary>
        public static List<Items> allItemsSearched(string name="")
        {
            List<Items> itemsList = new List<Items>();
            MySQLClass.cmd1.CommandText = "SELECT * FROM items Where ItemString LIKE CONCAT('%', ?name, '%') order by itemid;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?name", name ?? "");
            MySqlDataReader _Reader = MySQLClass.cmd1.ExecuteReader();
            while (_Reader.Read())
            {
                Items temp = new Items();
                temp.ItemId = _Reader["ItemId"] as string;
                temp.Barcode = _Reader["Barcode"] as string;
                temp.ExpDays = _Reader.GetInt32(_Reader.GetOrdinal("ExpDays"));
                temp.ItemCost = _Reader.GetDouble(_Reader.GetOrdinal("ItemCost"));
                temp.ItemUnit = _Reader.GetValue<string>(_Reader.GetOrdinal("ItemUnit"));
                temp.ItemDefStore = _Reader.GetInt32(_Reader.GetOrdinal("ItemDefStore"));
                temp.ItemParent = _Reader["ItemParent"] as string;
                temp.ItemMax = _Reader.GetInt32(_Reader.GetOrdinal("ItemMax"));
                temp.ItemMin1 = _Reader.GetInt32(_Reader.GetOrdinal("ItemMin1"));
                temp.ItemMin2 = _Reader.GetInt32(_Reader.GetOrdinal("ItemMin2"));
                temp.ItemNote = _Reader["ItemNote"] as string;
                temp.ItemString = _Reader["ItemString"] as string;
                temp.ItemType = _Reader["ItemType"] as string;
                temp.ChRange = _Reader.GetInt32(_Reader.GetOrdinal("ChRange"));
                temp.prop1 = _Reader["prop1"] as string;
                temp.prop2 = _Reader["prop2"] as string;
                temp.prop3 = _Reader["prop3"] as string;
                temp.prop4 = _Reader["prop4"] as string;
                temp.prop5 = _Reader["prop5"] as string;
                temp.prop6 = _Reader["prop6"] as string;
                temp.prop7 = _Reader["prop7"] as string;
                temp.prop8 = _Reader["prop8"] as string;
                temp.prop9 = _Reader["prop9"] as string;
                temp.isActive = _Reader.GetChar(_Reader.GetOrdinal("isActive"));
                itemsList.Add(temp);
            }
            _Reader.Close();
            return itemsList;
        }
        /// <summary>
        /// Inserts this object as a new items row, using cmd1 when given and the shared command
        /// otherwise. Every column is bound with an explicit MySqlDbType. Any exception makes it
        /// call StaticVars.ResetStaticVars and return false instead of throwing.
        /// </summary>
        public bool insert(MySqlCommand cmd1 = null)
        {
            cmd1 ??= MySQLClass.cmd1;
            try
            {
                cmd1.CommandText =
                  " INSERT INTO items (ItemId,ItemString,Barcode,ItemType,ItemCost,ItemUnit,ItemParent,ItemDefStore,ItemMax,ItemMin1,ItemMin2,ExpDays,ItemNote,ChRange,prop1,prop2,prop3,prop4,prop5,prop6,prop7,prop8,prop9,isActive) VALUES (?ItemId,?ItemString,?Barcode,?ItemType,?ItemCost,?ItemUnit,?ItemParent,?ItemDefStore,?ItemMax,?ItemMin1,?ItemMin2,?ExpDays,?ItemNote,?ChRange,?prop1,?prop2,?prop3,?prop4,?prop5,?prop6,?prop7,?prop8,?prop9,?isActive);";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?Barcode", MySqlDbType.VarChar)).Value = Barcode;
                cmd1.Parameters.Add(new MySqlParameter("?ExpDays", MySqlDbType.Int32)).Value = ExpDays;
                cmd1.Parameters.Add(new MySqlParameter("?ItemCost", MySqlDbType.Double)).Value = ItemCost;
                cmd1.Parameters.Add(new MySqlParameter("?ItemUnit", MySqlDbType.VarChar)).Value = ItemUnit;
                cmd1.Parameters.Add(new MySqlParameter("?ItemDefStore", MySqlDbType.Int32)).Value = ItemDefStore;
                cmd1.Parameters.Add(new MySqlParameter("?ItemParent", MySqlDbType.VarChar)).Value = ItemParent;
                cmd1.Parameters.Add(new MySqlParameter("?ItemId", MySqlDbType.VarChar)).Value = ItemId;
                cmd1.Parameters.Add(new MySqlParameter("?ItemMax", MySqlDbType.Int32)).Value = ItemMax;
                cmd1.Parameters.Add(new MySqlParameter("?ItemMin1", MySqlDbType.Int32)).Value = ItemMin1;
                cmd1.Parameters.Add(new MySqlParameter("?ItemMin2", MySqlDbType.Int32)).Value = ItemMin2;
                cmd1.Parameters.Add(new MySqlParameter("?ItemNote", MySqlDbType.Text)).Value = ItemNote;
                cmd1.Parameters.Add(new MySqlParameter("?ItemString", MySqlDbType.VarChar)).Value = ItemString;
                cmd1.Parameters.Add(new MySqlParameter("?ItemType", MySqlDbType.VarChar)).Value = ItemType;
                cmd1.Parameters.Add(new MySqlParameter("?ChRange", MySqlDbType.Int32)).Value = ChRange;
                cmd1.Parameters.Add(new MySqlParameter("?prop1", MySqlDbType.VarChar)).Value = prop1;
                cmd1.Parameters.Add(new MySqlParameter("?prop2", MySqlDbType.VarChar)).Value = prop2;
                cmd1.Parameters.Add(new MySqlParameter("?prop3", MySqlDbType.VarChar)).Value = prop3;
                cmd1.Parameters.Add(new MySqlParameter("?prop4", MySqlDbType.VarChar)).Value = prop4;
                cmd1.Parameters.Add(new MySqlParameter("?prop5", MySqlDbType.VarChar)).Value = prop5;
                cmd1.Parameters.Add(new MySqlParameter("?prop6", MySqlDbType.VarChar)).Value = prop6;
                cmd1.Parameters.Add(new MySqlParameter("?prop7", MySqlDbType.VarChar)).Value = prop7;
                cmd1.Parameters.Add(new MySqlParameter("?prop8", MySqlDbType.VarChar)).Value = prop8;
                cmd1.Parameters.Add(new MySqlParameter("?prop9", MySqlDbType.VarChar)).Value = prop9;
                // The char flag is sent as VarChar, that is, as a one-character string.
                cmd1.Parameters.Add(new MySqlParameter("?isActive", MySqlDbType.VarChar)).Value = isActive;
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                StaticVars.ResetStaticVars();
                return false;
            }
        }
        public static bool CheckExist(string ItemString)
        {
            // An empty number or name is no item's (the items' empty names and prop6 would match it).
            if (string.IsNullOrWhiteSpace(ItemString)) return false;
            try
            {
                // EXISTS yields 1 or 0, and one text is tested against the item number, the name
                // and prop6 in a single query.
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM items WHERE ItemId = ?ItemString OR ItemString = ?ItemString OR prop6 = ?ItemString)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemString", ItemString ?? "");
                MySqlDataReader _Reader = MySQLClass.cmd1.ExecuteReader();
                if (_Reader.HasRows)
                {
                    _Reader.Read();
                    int exis = _Reader.GetInt32(0);
                    _Reader.Close();
                    if (exis == 1)
                        return true;
                    else
                        return false;
                }
            }
            catch (MySqlException mysexe)
            {
            }

            // A MySqlException also ends here, so a failed query reports false, the same as "not
            // found".
            return false;
        }
        /// <summary>
        /// Counts all rows, categories included, on cmd or on the shared command. The loop keeps
        /// the last value read, which for COUNT(*) is its only row.
        /// </summary>
        public async static Task<long> getCountofItems(MySqlCommand cmd = null)
        {
            cmd ??= MySQLClass.cmd1;
            long result = 0;
            cmd.CommandText = "select count(*) FROM items;";
            var Reader = await cmd.ExecuteReaderAsync();
            while (Reader.Read())
            {
                result = Reader.GetInt64(0);
            }
            Reader.Close();
            return result;
        }
        /// <summary>
        /// Soft delete: blanks the row's barcode and sets isActive to 'N', keeping the row, unlike
        /// Permenantdelete. The object's own isActive changes only after the UPDATE succeeds; its
        /// Barcode field keeps its old value.
        /// </summary>
        public bool Temporarydelete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE items SET " +
                  " Barcode = '', " +
                  " isActive = 'N' " +
                  " WHERE ItemId = ?ItemId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemId", ItemId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                isActive = 'N';
                return true;
            }
            catch (MySqlException mysqlex) { }
            return false;
        }
        /// <summary>
        /// The same soft delete by id, on cmd or on the shared command. No Items object is touched,
        /// and only MySqlException is turned into false.
        /// </summary>
        public static bool Temporarydelete(string ItemId, MySqlCommand cmd = null)
        {
            cmd ??= MySQLClass.cmd1;
            try
            {
                cmd.CommandText = " UPDATE items SET " +
                      " Barcode = '', " +
                      " isActive = 'N' " +
                      " WHERE ItemId = ?ItemId;";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("?ItemId", ItemId ?? "");
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException mysqlex) { }
            return false;
        }
        /// <summary>
        /// Removes the row for good. Only MySqlException is caught and mapped to false; an id that
        /// matches no row still returns true.
        /// </summary>
        public static bool Permenantdelete(string ItemId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM items WHERE ItemId = ?ItemId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemId", ItemId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException mysqlex)
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// Returns the next free child ItemId under parentID as a zero-padded string. It first
        /// builds the expected first child id. It then walks the existing children in ItemId order
        /// and returns that first id if it is missing, or else the first gap. If there is no gap,
        /// it asks the database for MAX(ItemId) + 1.
        /// </summary>
        public static string getNextIdOf(string parentID, MySqlCommand cmd1 = null)
        {
            cmd1 ??= MySQLClass.cmd1;
            long theId = 0;
            string pid = "";
            string z = "00000000000000000000000000000000000000000000000000000000000000000000000";

            #region [ calculate default next id ]
            try
            {
                // The parent's ChRange, looked up with GetVal, is the number of digits a child
                // adds. For parentID "12" and ChRange 3, pid = "12" + "00" + "1" = "12001". A
                // failed lookup or parse leaves theId at 0 and pid empty.
                int chRange = int.Parse(GetVal("Chrange", "items", "ItemId", parentID, cmd1));
                pid = parentID + z.Substring(0, chRange - 1) + "1";
                theId = long.Parse(pid);
            }
            catch
            {
            }
            #endregion

            cmd1.CommandText = "SELECT ItemId FROM items where ItemParent = ?parentID ORDER BY ItemId ASC;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?parentID", parentID ?? "");
            MySqlDataReader _Reader = null;

            try
            {
                _Reader = cmd1.ExecuteReader();
                bool changed = false;

                long bal = 0;
                // The first child is read on its own. With no children, bal stays 0; if the first
                // child differs from the expected id (say children 12002, 12003), that id is free
                // and "12001" is returned.
                if (_Reader.Read())
                {
                    bal = _Reader.GetInt64(0);
                }
                if (theId != bal)
                {
                    changed = true;
                    bal = theId;
                }
                else
                {
                    // The first child is the expected one, so the rest are scanned for a gap.
                    // Children 12001, 12002, 12004 meet 12004 - 12002 > 1 and yield 12003. pid
                    // tracks the last child id read, and its length sets the padding.
                    while (_Reader.Read())
                    {
                        if (_Reader.GetInt64(0) - bal > 1)
                        {
                            changed = true;
                            bal++;
                            break;
                        }
                        bal = _Reader.GetInt64(0);
                        pid = _Reader.GetValue<string>(0);
                    }
                }
                if (changed)
                {
                    // Left-pads the number with zeros to pid's length, restoring leading zeros
                    // lost in long arithmetic. For parent "01" with ChRange 2 and children 01001,
                    // 01002, 01004, bal 1003 is padded to length 5, giving "01003".
                    pid = z.Substring(0, pid.Length - bal.ToString().Length) + bal.ToString();
                    return pid;
                }
            }
            catch { }
            finally
            {
                _Reader?.Close();
            }

            // Reached when the children have no gap or the scan threw. The result is 1 +
            // MAX(ItemId) of the children, or, with no children, 1 + (parentID followed by ChRange
            // zeros). The CAST to UNSIGNED drops leading zeros, which the padding below restores;
            // children 01001 and 01002 give 1003 and then "01003".
            cmd1.CommandText = "SELECT 1 + CAST(IFNULL(MAX(ItemId) , CONCAT(?parentID,(SELECT Repeat('0',ChRange) FROM items WHERE ItemId = ?parentID LIMIT 1))) AS UNSIGNED) FROM items WHERE ItemParent =  ?parentID LIMIT 1;";
            string fmax = Convert.ToString(cmd1.ExecuteScalar());

            pid = z.Substring(0, pid.Length - fmax.Length) + fmax;
            return pid;
        }
        /// <summary>
        /// Returns the total units of itmID on 'Sell' and 'ReturnBuy' invoices dated from date1 to
        /// date2 inclusive, as text rounded to one decimal. ABS counts each line by its size
        /// whatever its sign, so lines of -3 and -2.5 give "5.5". With no matching lines IFNULL
        /// yields 0. "0.0" is kept only if no row comes back, and query errors propagate after the
        /// reader is closed.
        /// </summary>
        public static string GetSoldQntBetweenDates(string itmID, DateTime date1, DateTime date2)
        {
            string quan = "0.0";
            // The dates are written into the SQL text in GlobalVars.DateOnlyFormat, so that format
            // must be one that MySQL's DATE() can parse. The time of day is dropped on both sides.
            MySQLClass.cmd1.CommandText = "SELECT ROUND(IFNULL(SUM(ABS(IFNULL(idet.quantity, 0))),0), 1) AS 'sellQuan' " +
                " FROM invoicesdet AS idet LEFT JOIN invoices AS inv ON inv.invoiceid = idet.theinvoiceid " +
                " WHERE idet.theitemid = ?itmID AND inv.invoicetype IN ('Sell', 'ReturnBuy') " +
                " AND DATE(inv.invoicedate) BETWEEN DATE('" + date1.ToString(GlobalVars.DateOnlyFormat) + "') AND DATE('" + date2.ToString(GlobalVars.DateOnlyFormat) + "') ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?itmID", itmID ?? "");

            MySqlDataReader _Reader = null;
            try
            {
                _Reader = MySQLClass.cmd1.ExecuteReader();
                if (_Reader.Read())
                {
                    quan = _Reader.GetValue<string>(0);
                }
            }
            finally
            {
                _Reader?.Close();
            }
            return quan;
        }
    }
}
