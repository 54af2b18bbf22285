/*
 * Loads and saves rows of the items table through shared MySQLClass commands (cmd1, CmdLog) or a
 * command the caller passes in. Each read method sets CommandText and parameters on that command,
 * runs a reader, copies the columns it needs into new Items objects, and closes the reader before
 * returning. The command is shared, so no reader from an earlier call may still be open. The write
 * methods bind this instance's fields as parameters. UpdateMulti and ListToBeUpdated both match
 * rows by splitting a barcode or name on GlobalVars.SEP into an OR-joined group of LIKE tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SelveLor.Classes.Database;
using SelveLor.Classes;
using SelveLor.Itqan2024.Global24;
using SelveLor.Welcome.Globals;
namespace SelveLor.Classes
{
    public partial class Items : ICloneable
    {
        #region Db Functions
        /// <summary>
        /// Returns the first item whose Barcode equals BarcodeStr exactly, or null when no row
        /// matches. A null argument is searched as an empty string.
        /// </summary>
        public static Items retreiveItemByBarcodeJust(string BarcodeStr)
        {

            Items Item = null;

           



            // Parameters are cleared first because cmd1 is shared and still holds the parameters
            // of whatever ran on it last.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT * FROM items WHERE Barcode = ?Barcode ;";
            MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?Barcode", BarcodeStr ?? ""));


            var dr = MySQLClass.cmd1.ExecuteReader();


            // Only the first matching row is read; any further rows with the same barcode are
            // ignored.
            if (dr.Read())
            {
                Item = new Items();
                // The 'as string' casts turn a DBNull column into null instead of throwing.
                Item.ItemId = dr["ItemId"] as string;
                Item.Barcode = dr["Barcode"] as string;
                // GetInt32 has no null check, so a NULL in ExpDays, ItemDefStore, ItemMax,
                // ItemMin1, ItemMin2 or ChRange throws here. ItemCost below is the only numeric
                // column guarded.
                Item.ExpDays = dr.GetInt32(dr.GetOrdinal("ExpDays"));
                Item.ItemCost = dr.IsDBNull(dr.GetOrdinal("ItemCost")) ? 0.0 : dr.GetDouble(dr.GetOrdinal("ItemCost"));
                Item.ItemUnit = dr.GetValue<string>(dr.GetOrdinal("ItemUnit"));
                Item.ItemDefStore = dr.GetInt32(dr.GetOrdinal("ItemDefStore"));
                Item.ItemParent = dr["ItemParent"] as string;
                Item.ItemMax = dr.GetInt32(dr.GetOrdinal("ItemMax"));
                Item.ItemMin1 = dr.GetInt32(dr.GetOrdinal("ItemMin1"));
                Item.ItemMin2 = dr.GetInt32(dr.GetOrdinal("ItemMin2"));
                Item.ItemNote = dr["ItemNote"] as string;
                Item.ItemString = dr["ItemString"] as string;
                Item.ItemType = dr["ItemType"] as string;
                Item.ChRange = dr.GetInt32(dr.GetOrdinal("ChRange"));
                Item.prop1 = dr["prop1"] as string;
                Item.prop2 = dr["prop2"] as string;
                Item.prop3 = dr["prop3"] as string;
                Item.prop4 = dr["prop4"] as string;
                Item.prop5 = dr["prop5"] as string;
                Item.prop6 = dr["prop6"] as string;
                Item.prop7 = dr["prop7"] as string;
                Item.prop8 = dr["prop8"] as string;
                Item.prop9 = dr["prop9"] as string;
                // isActive is read as a single character and written back by update() in the same
                // form.
                Item.isActive = dr.GetChar(dr.GetOrdinal("isActive"));

            }
            // Closing the reader frees cmd1's connection for the next statement; every method in
            // this file does the same before returning.
            dr.Close();
            return Item;
        }

       

        /// <summary>
        /// Builds a lookup keyed by ItemId that holds only the id, name, cost, type, prop1 and
        /// parent. The caller's command is used, not cmd1.
        /// </summary>
        public static Dictionary<string, Items> retreiveInvItemDic(string ids, MySql.Data.MySqlClient.MySqlCommand cmd1)
        {
            Dictionary<string, Items> dicItems = new Dictionary<string, Items>();
            Items item = null;


           
            // ids is placed straight into the IN list, so it must already be a comma-separated
            // list of quoted ids, for example 'A1','B2'. The IFNULLs let a NULL cost or prop1 come
            // back as 0 or an empty string.
            cmd1.CommandText = "SELECT ItemId,ItemString,IFNULL(ItemCost,'0'),ItemType,IFNULL(prop1,''),ItemParent FROM items WHERE ItemId IN (" + ids + ");";

            var dr = cmd1.ExecuteReader();
            while (dr.Read())
            {
                item = new Items();
                item.ItemId = dr.GetValue<string>(0);
                item.ItemString = dr.GetValue<string>(1);
                item.ItemCost = dr.GetDouble(2);
                item.ItemType = dr.GetValue<string>(3);
                item.prop1 = dr.GetValue<string>(4);
                item.ItemParent = dr.GetValue<string>(5);
                // Dictionary.Add throws ArgumentException if two rows share an ItemId. The reader
                // would then stay open, because Close is not in a finally block.
                dicItems.Add(item.ItemId, item);
            }
            dr.Close();
            return dicItems;
        }

        /// <summary>
        /// Joins items with a detail table named by Table, keeps the rows whose column equals ID,
        /// and returns them in detid order. It also records each item in the caller's dicitems.
        /// </summary>
        public static List<Items> retreiveListOfItems(Dictionary<string, Items> dicitems, string ID, string Table, string column, long logid = 0)
        {
            List<Items> items = new List<Items>();
            Items item = null;
            MySql.Data.MySqlClient.MySqlDataReader rdr;

           
            // By default the query runs on cmd1. A positive logid switches to CmdLog and to the
            // matching log table in the log database.
            MySql.Data.MySqlClient.MySqlCommand localcmd = MySQLClass.cmd1;
            if (logid > 0)
            {
                localcmd = MySQLClass.CmdLog;
                // For example, Table "invdet" with logid 5 becomes "<TheLogDbName>.invdetlog", and
                // the query also filters on logid = '5'.
                Table = Database.GlobalVars.TheLogDbName + "."+ Table + "log";
            }
            // Table and column are joined into the text as they are, while ID is bound as a
            // parameter. The items table is qualified with theDBName so the join still finds it
            // when the log database is the one in use.
            localcmd.CommandText = " SELECT *  FROM " + Database.GlobalVars.theDBName + ".items JOIN " + Table + " on theitemid = itemid  WHERE " + column + " = ?ID " +(logid>0?string.Format(" AND logid = '{0}' ",logid):"")+ " ORDER BY detid;";

           

            localcmd.Parameters.Clear();
            localcmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?ID", ID));

            rdr = localcmd.ExecuteReader();
            while (rdr.Read())
            {
                item = new Items();
                item.ItemId = rdr["ItemId"] as string;
                item.ItemString = rdr["ItemString"] as string;
                item.Barcode = rdr["Barcode"] as string;
                item.ItemType = rdr["ItemType"] as string;
                item.ItemUnit = rdr["ItemUnit"] as string;
                // Only the first occurrence of an ItemId goes into dicitems. The returned list
                // keeps every row, so an item that appears on two detail lines shows up twice in
                // the list but once in the dictionary.
                if(!dicitems.ContainsKey(item.ItemId))
                dicitems.Add(item.ItemId, item);
                items.Add(item);
            }
            rdr.Close();
            return items;
        }

        /// <summary>
        /// Returns the ItemType of the first item whose ItemId or ItemString equals ID, or an empty
        /// string when none match. Without a command argument it falls back to the shared cmd1.
        /// </summary>
        public static string retreiveItemType(string ID, MySql.Data.MySqlClient.MySqlCommand cmd1=null)
        {
            if(cmd1==null)
                cmd1 = MySQLClass.cmd1;

            string result = "";
           // Both sides of the OR use the same ?ID parameter, so one value is tested as an id and
           // as a name. LIMIT 1 settles which row wins when both match.
           cmd1.CommandText = "SELECT IFNULL(ItemType,'') FROM items WHERE ItemId = ?ID OR ItemString = ?ID LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?ID", ID ?? ""));
            var dr = cmd1.ExecuteReader();
            if (dr.Read())
            {

                result = dr.GetValue<string>(0);

            }
            dr.Close();
            return result;
        }

        /// <summary>
        /// Returns a two-element array, [0] = Barcode and [1] = prop5, for the given ItemId. Both
        /// elements stay null when no row matches.
        /// </summary>
        public static string[] retreiveProb5AndBarcodes(string ItemID)
        {
            string[] s = new string[2];
            MySQLClass.cmd1.CommandText = "SELECT Barcode,prop5 FROM items WHERE ItemId = ?ID LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?ID", ItemID));
            var dr = MySQLClass.cmd1.ExecuteReader();
            if (dr.Read())
            {
                s[0] = dr["Barcode"] as string;
                s[1] = dr["prop5"] as string;
            }
            dr.Close();
            return s;
        }

        /// <summary>
        /// Writes every field of this instance over the row with the same ItemId, so null fields
        /// become NULL columns. Returns false only on a MySqlException, after calling
        /// StaticVars.ResetStaticVars. Other exceptions propagate to the caller.
        /// </summary>
        public bool update()
        {

            bool result;
            try
            {


                MySQLClass.cmd1.CommandText =

                " UPDATE items SET  ItemString = ?ItemString, Barcode = ?Barcode, ItemType = ?ItemType, ItemUnit = ?ItemUnit, ItemCost  = ?ItemCost, ItemParent = ?ItemParent, ItemDefStore = ?ItemDefStore, ItemMax = ?ItemMax, ItemMin1 = ?ItemMin1, ItemMin2 = ?ItemMin2, ExpDays = ?ExpDays, ItemNote = ?ItemNote, ChRange = ?ChRange, prop1 = ?prop1, prop2 = ?prop2, prop3 = ?prop3, prop4 = ?prop4, prop5 = ?prop5, prop6 = ?prop6, prop7 = ?prop7, prop8 = ?prop8, prop9 = ?prop9, isActive = ?isActive WHERE ItemId = ?ItemId;";


                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?Barcode", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = Barcode;
                MySQLClass.cmd1.Parameters.Add("?ExpDays", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ExpDays;
                MySQLClass.cmd1.Parameters.Add("?ItemCost", MySql.Data.MySqlClient.MySqlDbType.Double).Value = ItemCost;
                MySQLClass.cmd1.Parameters.Add("?ItemUnit", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ItemUnit;
                MySQLClass.cmd1.Parameters.Add("?ItemDefStore", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ItemDefStore;
                MySQLClass.cmd1.Parameters.Add("?ItemParent", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ItemParent;
                MySQLClass.cmd1.Parameters.Add("?ItemId", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ItemId;
                MySQLClass.cmd1.Parameters.Add("?ItemMax", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ItemMax;
                MySQLClass.cmd1.Parameters.Add("?ItemMin1", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ItemMin1;
                MySQLClass.cmd1.Parameters.Add("?ItemMin2", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ItemMin2;
                MySQLClass.cmd1.Parameters.Add("?ItemNote", MySql.Data.MySqlClient.MySqlDbType.LongText).Value = ItemNote;
                MySQLClass.cmd1.Parameters.Add("?ItemString", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ItemString;
                MySQLClass.cmd1.Parameters.Add("?ItemType", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ItemType;
                MySQLClass.cmd1.Parameters.Add("?ChRange", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ChRange;
                MySQLClass.cmd1.Parameters.Add("?prop1", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop1;
                MySQLClass.cmd1.Parameters.Add("?prop2", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop2;
                MySQLClass.cmd1.Parameters.Add("?prop3", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop3;
                MySQLClass.cmd1.Parameters.Add("?prop4", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop4;
                MySQLClass.cmd1.Parameters.Add("?prop5", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop5;
                MySQLClass.cmd1.Parameters.Add("?prop6", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop6;
                MySQLClass.cmd1.Parameters.Add("?prop7", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop7;
                MySQLClass.cmd1.Parameters.Add("?prop8", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop8;
                MySQLClass.cmd1.Parameters.Add("?prop9", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop9;
                MySQLClass.cmd1.Parameters.Add("?isActive", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = isActive;


                // The affected-row count is not checked, so the method returns true even when no
                // row has this ItemId.
                MySQLClass.cmd1.ExecuteNonQuery();

                result = true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                StaticVars.ResetStaticVars();
                result = false;
            };

            return result;
        }

        /// <summary>
        /// Copies this instance's values onto every item whose barcode, or whose name when byname
        /// is set, partly matches any SEP-separated piece of that value. The targets must also be
        /// among itemsids and share this ItemType. listbool decides which optional columns are
        /// written.
        /// </summary>
        public bool UpdateMulti(List<bool> listbool, string itemsids="", bool byname=false)
        {
            try
            {
                string concatStr = "";
                string columnValue = "";
                string columnName;
                char Sep;
                List<string> likeValues = new List<string>();
                if (byname)
                {
                    columnName = "ItemString";
                    Sep = Welcome.Globals.GlobalVars.SEP;
                    columnValue = ItemString;
                }
                else
                {
                    Sep = Welcome.Globals.GlobalVars.SEP;
                    columnName = "barcode";
                    columnValue = Barcode;
                }

                // Example: a Barcode of "12" SEP "34" becomes "barcode like ?like0 OR barcode like
                // ?like1 OR ", with the parameters "%12%" and "%34%".
                if (columnValue.Contains(Sep))
                {
                    string[] valueSearch = columnValue.Split(Sep);
                    for (int i = 0; i < valueSearch.Length; i++)
                    {
                        concatStr += columnName + " like ?like" + i + " OR ";
                        likeValues.Add("%" + valueSearch[i] + "%");
                    }
                }
                else
                {
                    concatStr += columnName + "  like ?like0 OR ";
                    likeValues.Add("%" + columnValue + "%");
                }

                // Cutting the last three characters removes the trailing "OR " and leaves a space.
                // That works because every branch above ends its text with "OR ".
                concatStr = concatStr.Substring(0, concatStr.Length - 3);
                concatStr = "(" + concatStr + ")";
                // itemsids goes into the IN list unchanged, so the caller must pass ids already
                // quoted and comma-separated.
                concatStr = concatStr + " AND itemid in (" + itemsids + ") ";



                // listbool must hold at least seven entries. Index 0 controls Barcode, 1 to 5
                // control prop1 to prop5, and 6 controls the ItemMax/ItemMin1/ItemMin2 group.
                // ItemString, unit, cost, store, expiry, note, ChRange and prop6 to prop9 are
                // always written, while ItemParent and isActive never are.
                MySQLClass.cmd1.CommandText =

                " UPDATE items SET  ItemString = ?ItemString," + (listbool[0] ? " Barcode = ?Barcode, " : "") + " ItemUnit = ?ItemUnit, ItemCost  = ?ItemCost, ItemDefStore = ?ItemDefStore," + (listbool[6]? " ItemMax = ?ItemMax, ItemMin1 = ?ItemMin1, ItemMin2 = ?ItemMin2, " : "") + " ExpDays = ?ExpDays, ItemNote = ?ItemNote, ChRange = ?ChRange,"+
                (listbool[1] ?" prop1 = ?prop1," : "")+
                (listbool[2] ? " prop2 = ?prop2," : "")+
                (listbool[3] ? " prop3 = ?prop3," : "")+
                (listbool[4] ? " prop4 = ?prop4," : "")+
                (listbool[5] ? " prop5 = ?prop5," : "")+
               " prop6 = ?prop6, prop7 = ?prop7, prop8 = ?prop8, prop9 = ?prop9 WHERE " + concatStr + " AND ItemType = ?ItemType;";

                MySQLClass.cmd1.Parameters.Clear();
                // All fields are bound whether or not the SET clause uses them; the LIKE
                // parameters are added after them, numbered to match the ?likeN markers.
                MySQLClass.cmd1.Parameters.Add("?Barcode", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = Barcode;
                MySQLClass.cmd1.Parameters.Add("?ExpDays", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ExpDays;
                MySQLClass.cmd1.Parameters.Add("?ItemCost", MySql.Data.MySqlClient.MySqlDbType.Double).Value = ItemCost;
                MySQLClass.cmd1.Parameters.Add("?ItemUnit", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ItemUnit;
                MySQLClass.cmd1.Parameters.Add("?ItemDefStore", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ItemDefStore;
                MySQLClass.cmd1.Parameters.Add("?ItemParent", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ItemParent;
                MySQLClass.cmd1.Parameters.Add("?ItemId", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ItemId;
                MySQLClass.cmd1.Parameters.Add("?ItemMax", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ItemMax;
                MySQLClass.cmd1.Parameters.Add("?ItemMin1", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ItemMin1;
                MySQLClass.cmd1.Parameters.Add("?ItemMin2", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ItemMin2;
                MySQLClass.cmd1.Parameters.Add("?ItemNote", MySql.Data.MySqlClient.MySqlDbType.LongText).Value = ItemNote;
                MySQLClass.cmd1.Parameters.Add("?ItemString", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ItemString;
                MySQLClass.cmd1.Parameters.Add("?ItemType", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ItemType;
                MySQLClass.cmd1.Parameters.Add("?ChRange", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ChRange;
                MySQLClass.cmd1.Parameters.Add("?prop1", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop1;
                MySQLClass.cmd1.Parameters.Add("?prop2", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop2;
                MySQLClass.cmd1.Parameters.Add("?prop3", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop3;
                MySQLClass.cmd1.Parameters.Add("?prop4", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop4;
                MySQLClass.cmd1.Parameters.Add("?prop5", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop5;
                MySQLClass.cmd1.Parameters.Add("?prop6", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop6;
                MySQLClass.cmd1.Parameters.Add("?prop7", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop7;
                MySQLClass.cmd1.Parameters.Add("?prop8", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop8;
                MySQLClass.cmd1.Parameters.Add("?prop9", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = prop9;
                MySQLClass.cmd1.Parameters.Add("?isActive", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = isActive;
                for (int i = 0; i < likeValues.Count; i++)
                    MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?like" + i, likeValues[i]));


                MySQLClass.cmd1.ExecuteNonQuery();

     
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                StaticVars.ResetStaticVars();
                return false;
            };

            return true;
        }

        /// <summary>
        /// Finds items to be updated together and returns a two-element array: [0] holds item names
        /// and [1] holds item ids, in the same row order. On a MySqlException it returns whatever
        /// was collected before the error.
        /// </summary>
        public static List<string>[] ListToBeUpdated(string Barcode, string ItemString, bool byname = false, bool Alla_al = false)
        {
            List<string> list = new List<string>();
            List<string> ItemNames = new List<string>();
            MySql.Data.MySqlClient.MySqlDataReader rdr = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // With Alla_al set, the Barcode argument is used as an ItemId to exclude. The
                // result is every other item of type 'a_al', with its own name.
                if (Alla_al)
                {
                    MySQLClass.cmd1.CommandText = " Select itemid,itemstring from items   WHERE ItemType = 'a_al' and itemid != ?ItemId;";
                    MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?ItemId", Barcode ?? ""));
                }
                else
                {
                   
                    string concatStr = "";
                    string columnName;
                    char Sep;
                    List<string> likeValues = new List<string>();
                    if (byname)
                    {
                        columnName = "ItemString";
                        Sep = Welcome.Globals.GlobalVars.SEP;
                        // In byname mode the name replaces the barcode as the value that is split
                        // and matched, so the code below can use one path for both.
                        Barcode = ItemString;
                    }
                    else
                    {
                        Sep = Welcome.Globals.GlobalVars.SEP;
                        columnName = "barcode";
                    }

                    // Builds the same OR-joined LIKE group as UpdateMulti. A null Barcode, or a
                    // null ItemString when byname is set, throws a NullReferenceException that the
                    // catch below does not handle.
                    if (Barcode.Contains(Sep))
                    {
                        string[] valueSearch =Barcode.Split(Sep);
                        for (int i = 0; i < valueSearch.Length; i++)
                        {
                            concatStr += columnName + " like ?like" + i + " OR ";
                            likeValues.Add("%" + valueSearch[i] + "%");
                        }
                    }
                    else
                    {
                        concatStr += columnName + "  like ?like0 OR ";
                        likeValues.Add("%" + Barcode + "%");
                    }

                    concatStr = concatStr.Substring(0, concatStr.Length - 3);
                    concatStr = "(" + concatStr + ")";
                    // Matches only 'b_al' rows, then joins each one to its parent through
                    // ItemParent. Each result pairs the child's itemid with the parent's
                    // itemstring, so a child whose parent row is missing is dropped.
                    MySQLClass.cmd1.CommandText = " Select child.itemid,parent.itemstring from items as parent join  (Select ItemParent,itemid from items WHERE "+ concatStr + " AND ItemType = 'b_al') as child on child.itemparent = parent.itemid ;";
                    for (int i = 0; i < likeValues.Count; i++)
                        MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?like" + i, likeValues[i]));
                }


                rdr = MySQLClass.cmd1.ExecuteReader();
                while (rdr.Read())
                {
                    list.Add(rdr.GetValue<string>(0));
                    ItemNames.Add(rdr.GetValue<string>(1));
                }

            }
            catch (MySql.Data.MySqlClient.MySqlException)
            { }
            finally
            {
                // The reader is closed in finally so that even a failed read frees cmd1; it is
                // still null if the query never executed.
                rdr?.Close();
            }
            // The names list comes first, even though the query returns the id first.
            return new List<string>[] { ItemNames,list};
        }

        /// <summary>
        /// Returns, for each 'b_al' item matched on name or barcode, a pair of {parent itemstring,
        /// child itemid}.
        /// </summary>
        public static List<string[]> ListA_AlContains(string itemstr)
        {
            List<string[]> list = new List<string[]>();
            MySql.Data.MySqlClient.MySqlDataReader rdr = null;
            try
            {
                string concatStr = "";
                // The name is compared with LIKE without added wildcards, so it matches only as a
                // whole unless itemstr contains % or _. The barcode is wrapped in % and matches
                // anywhere.
                concatStr += " ItemString like ?ItemStr OR Barcode like ?BarcodeLike OR ";
                // The trailing "OR " is cut as in the other builders, leaving "(ItemString like
                // ?ItemStr OR Barcode like ?BarcodeLike )".
                concatStr = concatStr.Substring(0, concatStr.Length - 3);
                concatStr = "(" + concatStr + ")";
                MySQLClass.cmd1.CommandText = " Select child.itemid,parent.itemstring from items as parent join  (Select ItemParent,itemid from items WHERE " + concatStr + " AND ItemType = 'b_al') as child on child.itemparent = parent.itemid;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?ItemStr", itemstr ?? ""));
                // A null itemstr makes the pattern "%%", which matches any barcode that is not
                // NULL.
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?BarcodeLike", "%" + itemstr + "%"));
                rdr = MySQLClass.cmd1.ExecuteReader();
                while (rdr.Read())
                {
                    list.Add(new string[] { rdr.GetValue<string>(1), rdr.GetValue<string>(0) });
                }

            }
            catch
            {

            }
            finally
            {
                rdr?.Close();
            }


            return list;
        }

        #endregion

    }
}
