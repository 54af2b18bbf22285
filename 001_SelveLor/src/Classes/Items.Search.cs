/*
 * Searches the items table by free text, returning matches either as a DataTable with localized
 * column headers or as a list of Items objects, and also maps a serial string to its item and
 * works out the next child id under a parent item. Each search method splits the input on spaces
 * and turns each word into a REGEXP parameter named @searchWordN. It builds one SQL text in which
 * all words must match inside a single column group, and AddSearchParameters then binds the
 * patterns by the same index. The methods run on the shared MySQLClass commands (cmd1, or cmd3 for
 * the async search and the serial lookup), clearing each command's parameters before binding, so
 * calls on one command must not overlap. When quantities are requested, a batch of temporary
 * tables first narrows the items and then sums invoice detail quantities per item.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using SelveLor.Global;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public partial class Items : ICloneable
    {
        /// <summary>
        /// Return table for all items
        /// الجدول المعاد داله القيم فى حقل 
        /// رقم الصنف والباركود واسم
        /// </summary>
        /// <param name="numberOfRow">label
        /// عدد الصفوف المعادة من قاعدة البيانات. إذا كانت تساوى -1 تعاد جميع الصفوف
        /// </param>
        /// <param name="includeQuantity">label
        /// لإضافة حقل القيمة إلى الجدول المعاد
        /// </param>
        ///  <param name="DontSearchSerial">label
        /// عدم البحث في الأرقام التسلسلية
        /// </param>
        /// <param name="str">label
        /// ابحث بنوع الأصناف + اسم الصنف
        /// </param>
        /// <returns>label
        /// جدول به كل الأصناف
        /// </returns>
        public static DataTable itemsSearcher(string str, long numberOfRow = 50, bool includeQuantity = false,bool DontSearchSerial = false,string IsActive = "", int numrow = 50, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            // Without a caller-supplied command the shared MySQLClass.cmd1 is used; its text and
            // parameters are replaced below, so anything set on it before the call is lost.
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            // These five fragments grow in step, one per searchable column; each word adds a
            // condition to all five, and they are later chained with OR.
            string SearchID = "";
            string SearchString = "";
            string SearchProp6 = "";
            string SearchBarcode = "";
            string SearchSerial = "";
            // Holds the REGEXP pattern values; the position of each value is the N in its
            // @searchWordN name, which AddSearchParameters relies on when binding.
            List<string> searchPatterns = new List<string>();

            // With the unit-equivalent option set to "Y", the queries join itemunitequivalent as
            // iu, so unit barcodes are searched too and unit names appear in the output.
            bool itmEquv = SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y");

            // Splitting on single spaces leaves empty entries for repeated spaces, and those are
            // skipped below; an empty str gives one empty entry and so no search conditions at
            // all.
            string[] theNames = str.Split(' ');
            string itemString = "";
            string dd = "";
            string secondlang = "";
            for (int i = 0; i < theNames.Length; i++)
            {
                if (!theNames[i].Equals(""))
                {
                    // A word that StringChangeUsingREGEXP turns blank adds no condition and uses
                    // up no parameter index.
                    dd = SelveLor.Welcome.Globals.FunctionsClass.StringChangeUsingREGEXP(theNames[i]);
                    if (!String.IsNullOrWhiteSpace(dd))
                    {
                        // The separator goes in before every word but the first, so no fragment
                        // starts with AND.
                        if (!String.IsNullOrWhiteSpace(SearchID))
                        {
                            SearchID += " AND ";
                            SearchString += " AND ";
                            SearchProp6 += " AND ";
                            SearchBarcode += " AND ";
                            SearchSerial += " AND ";
                        }

                        // The name is taken from the list count before the add, so name and list
                        // index always match. Example: with Vars.Change_Lang on and both converted
                        // forms non-blank, "red cup" binds red to @searchWord0, its converted form
                        // to @searchWord1 and cup to @searchWord2.
                        string pName = "@searchWord" + searchPatterns.Count;
                        searchPatterns.Add(dd);
                        SearchID += "i.itemid REGEXP " + pName;
                        SearchString += "i.ItemString REGEXP " + pName + " ";
                        SearchProp6 += "i.Prop6 REGEXP " + pName;
                        // With unit equivalents on, the barcode test also checks iu.barcode of the
                        // joined unit row.
                        SearchBarcode += "i.barcode REGEXP " + pName + " " + (itmEquv ? " OR iu.barcode REGEXP " + pName + " " : "");
                        // Items without a serial row get NULL from the LEFT JOIN; IFNULL compares
                        // them as an empty string instead.
                        SearchSerial += "IFNULL(itmSer.serialstring,'')  REGEXP " + pName;

                        itemString += dd;

                        // The changeLang form of the word only widens the item-name test; it is
                        // never tried against id, Prop6, barcode or serial.
                        if (Vars.Change_Lang)
                        {
                            string word_lang = SelveLor.Welcome.Globals.FunctionsClass.changeLang(theNames[i], false);
                            word_lang = SelveLor.Welcome.Globals.FunctionsClass.StringChangeUsingREGEXP(word_lang);
                            if (!String.IsNullOrWhiteSpace(word_lang))
                            {
                                string lName = "@searchWord" + searchPatterns.Count;
                                searchPatterns.Add(word_lang);
                                // Every converted word ends in " and ", so the list can be built
                                // without tracking the first element; the last one is cut off
                                // after the loop.
                                secondlang += " i.ItemString REGEXP " + lName + " and ";
                            }
                        }
                    }
                }
            }

            // The groups are closed only when at least one word produced a condition; otherwise
            // all five stay empty and the WHERE text leaves the search block out.
            if (SearchID != "")
            {
                if (secondlang != "")
                {
                    // Removing the last four characters drops the "and " of the trailing " and ",
                    // leaving a space; the converted words then form one more OR alternative, all
                    // tested on ItemString.
                    secondlang = secondlang.Substring(0, secondlang.Length - 4);
                    SearchString += " OR " + secondlang;
                }


                // Every group except the serial one ends in " OR ", so SearchID + SearchString +
                // SearchProp6 + SearchBarcode + SearchSerial forms one chain. SQL binds AND
                // tighter than OR, so "a0 AND a1 OR b0 AND b1" reads as (a0 AND a1) OR (b0 AND
                // b1): every word must match within the same column.
                SearchID += " OR ";

                SearchString += " OR ";
                SearchProp6 += " OR ";
                SearchBarcode += " OR ";
                SearchSerial += " ";

            }
            if (String.IsNullOrWhiteSpace(itemString)) itemString = ".";


            // Without serial search the itemserials join is left out of the SQL, so the itmSer
            // conditions have to go as well. The serial group was last in the chain, so the " OR "
            // leading into it is cut from the end of SearchBarcode. When no word matched,
            // SearchBarcode is empty, LastIndexOf gives -1 and nothing is cut.
            if (DontSearchSerial)
            {
                SearchSerial = "";
                int idx = SearchBarcode.LastIndexOf(" OR ");
                if(idx >= 0) SearchBarcode = SearchBarcode.Substring(0, idx);
            }

            // The quantity path runs one batch: drop leftover temp tables, copy matching active
            // items into "it" (capped by numrow, where -1 means no cap), add the parent item's
            // name in "itwithp", then sum invoicesdet.quantity per item. This path applies
            // IsActive = 'Y' on its own and uses numrow rather than numberOfRow.
            if (includeQuantity)
            {
                // With unit equivalents and a non-blank str, every unit row of an item joins, and
                // idet rows are matched to that unit by unitid (ITQAN2024) or spcol8. The sum is
                // then divided by iu.quantity and grouped per unit as well, giving one row per
                // item and unit. Example: matching quantities summing to 12 with iu.quantity 6
                // show as 2. With a blank str, the derived table grouped by theitemid supplies one
                // unit row per item and the raw sum is kept.
                cmd1.CommandText =
                " DROP TEMPORARY TABLE IF EXISTS it;" + Environment.NewLine +
                " DROP TEMPORARY TABLE IF EXISTS itwithp;" + Environment.NewLine +
                " DROP TEMPORARY TABLE IF EXISTS itqnt;" + Environment.NewLine +
                " " + Environment.NewLine +
                " CREATE TEMPORARY TABLE it" + Environment.NewLine +
                " SELECT DISTINCT i.* FROM items AS i " + (DontSearchSerial?"": " LEFT JOIN itemserials AS itmSer ON itmSer.itemid = i.itemid ") + Environment.NewLine +
                (itmEquv? " LEFT JOIN " + (String.IsNullOrWhiteSpace(str) ? " (SELECT * FROM itemunitequivalent GROUP BY theitemid) " : " itemunitequivalent ") + " AS iu ON iu.theitemid = i.itemid " : "") + Environment.NewLine +
                " WHERE i.ItemId != '0' AND i.itemid LIKE '" + UserParameter.CurrentUser.ItemsRoot + "%' AND i.itemtype != 'c_cont' AND i.IsActive = 'Y' " + (!String.IsNullOrWhiteSpace(SearchID) ? " AND (" + SearchID + SearchString + SearchProp6 + SearchBarcode + SearchSerial + ")  " : "") + (numrow != -1 ? " LIMIT " + numrow.ToString() : " ") + ";" + Environment.NewLine +
                " " + Environment.NewLine +
                " CREATE TEMPORARY TABLE itwithp" + Environment.NewLine +
                " SELECT it.itemid,it.barcode,it.itemstring AS itstr ,itparent.itemstring AS itpstr" + Environment.NewLine +
                " FROM it LEFT JOIN items AS itparent ON itparent.itemid = it.itemparent;" + Environment.NewLine +
                " " + Environment.NewLine +
                " SELECT DISTINCT itwithp.itemid AS '" + Functions.getLangStr("ItemId", "") + "',concat(itwithp.barcode,' '," + (itmEquv?"IFNULL(iu.barcode,'')":"''") + ") AS '" + Functions.getLangStr("Barcode", "") + "',concat(itwithp.itstr," + (itmEquv ? "' ',IFNULL(iu.itemunit,'')":"''") + ") AS  '" + Functions.getLangStr("ItemName", "") + "', ROUND(IFNULL(SUM(idet.quantity)" + (itmEquv && !String.IsNullOrWhiteSpace(str)? "/iu.quantity":"") + ",'0'),3) AS '" + Functions.getLangStr("Amount", "") + "',itwithp.itpstr AS '" + Functions.getLangStr("Category", "") + "' " + Environment.NewLine +
                " FROM itwithp LEFT JOIN invoicesdet AS idet ON idet.theitemid = itwithp.itemid" + Environment.NewLine +
                (itmEquv ? " LEFT JOIN " + (String.IsNullOrWhiteSpace(str) ? " (SELECT * FROM itemunitequivalent GROUP BY theitemid) " : " itemunitequivalent ") + " AS iu ON iu.theitemid = itwithp.itemid   "
                + (!String.IsNullOrWhiteSpace(str) ? (SelveLor.Global.Vars.ITQAN2024?" AND idet.unitid = iu.id ":" AND idet.spcol8 = iu.id ") : "") + "  " : "") + Environment.NewLine +

                " GROUP BY itwithp.itemid" + (itmEquv && !String.IsNullOrWhiteSpace(str) ? (SelveLor.Global.Vars.ITQAN2024 ? ",idet.unitid" : ",idet.spcol8") : "") + ";" + Environment.NewLine;

            }
            else
            {
                // Without quantities a single SELECT returns id, barcode and name, ordered by
                // itemid and capped by numberOfRow unless it is -1. Under itmEquv, iu is an inner
                // JOIN here, so items without an itemunitequivalent row drop out, and the barcode
                // and name columns carry the unit barcode and unit name after the item's own. A
                // non-empty IsActive filters through the @isActive parameter.
                cmd1.CommandText =
                "SELECT DISTINCT i.itemid AS '" + Functions.getLangStr("ItemId", "") + "' ,concat(i.barcode,' '," + (itmEquv?"iu.barcode":"''") + ") as '" + Functions.getLangStr("Barcode", "") + "',concat(i.itemstring," + (itmEquv ? "' ',ifnull(iu.itemunit,'')":"''") + ") as  '" + Functions.getLangStr("ItemName", "") + "' " + Environment.NewLine +
                "FROM items AS i " + (itmEquv ? " JOIN " + (String.IsNullOrWhiteSpace(str) ? " (SELECT * FROM itemunitequivalent GROUP BY theitemid) " : " itemunitequivalent ") + " AS iu ON iu.theitemid = i.itemid " : "") + Environment.NewLine +
                (DontSearchSerial? "" : " LEFT JOIN itemserials AS itmSer ON itmSer.itemid = i.itemid ") + Environment.NewLine +
                " WHERE " + (!String.IsNullOrWhiteSpace(SearchID) ? "(" + SearchID + SearchString + SearchProp6 + SearchBarcode + SearchSerial + ") AND " : "") + Environment.NewLine +
                " i.ItemId != '0' AND i.itemid LIKE '" + UserParameter.CurrentUser.ItemsRoot + "%' AND i.itemtype != 'c_cont' " + (IsActive != "" ? " AND i.IsActive = @isActive " : "") + " ORDER BY i.itemid " + (numberOfRow != -1 ? " LIMIT " + numberOfRow.ToString() : " ") + ";";
            }


            // Clearing first removes parameters an earlier call left on the shared command;
            // @searchWord0 to N-1 are then bound in list order, matching the names in the SQL.
            cmd1.Parameters.Clear();
            AddSearchParameters(cmd1, searchPatterns);
            if (IsActive != "")
                cmd1.Parameters.AddWithValue("@isActive", IsActive);

            // Column headers come from the Functions.getLangStr aliases; in the quantity batch
            // only the final SELECT returns rows, so that is what Fill loads.
            DataTable theItemTable = new DataTable();
            MySql.Data.MySqlClient.MySqlDataAdapter dataAdapter = new MySql.Data.MySqlClient.MySqlDataAdapter(cmd1);
            dataAdapter.Fill(theItemTable);

            return theItemTable;
        }


        /// <summary>
        /// Return table for all items without unit equivalent
        /// الجدول المعاد داله القيم فى حقل 
        /// رقم الصنف والباركود واسم
        /// </summary>
        /// <param name="limits">label
        /// عدد الصفوف المعادة من قاعدة البيانات. إذا كانت تساوى -1 تعاد جميع الصفوف
        /// </param>
        /// <param name="includeQuantity">label
        /// لإضافة حقل القيمة إلى الجدول المعاد
        /// </param>
        ///  <param name="DontSearchSerial">label
        /// عدم البحث في الأرقام التسلسلية
        /// </param>
        /// <param name="str">label
        /// ابحث بنوع الأصناف + اسم الصنف
        /// </param>
        /// <returns>label
        /// جدول به كل الأصناف
        /// </returns>
        public static DataTable itemsSearcherWithoutUnit(string str, long limits = 50, bool includeQuantity = false, bool DontSearchSerial = false, bool IsActive = false, int numrow = 50, long storeid = 0,bool QuantityExist = false)
        {
            // The word loop below builds the same conditions and parameter names as in
            // itemsSearcher. This method always runs on the shared MySQLClass.cmd1 and takes
            // IsActive as a flag.
            string SearchID = "";
            string SearchString = "";
            string SearchProp6 = "";
            string SearchBarcode = "";
            string SearchSerial = "";
            List<string> searchPatterns = new List<string>();

            // Under itmEquv, iu is still joined so that words can match unit barcodes, but the
            // output here holds only the item's own id, barcode and name.
            bool itmEquv = SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y");

            string[] theNames = str.Split(' ');
            string itemString = "";
            string dd = "";
            string secondlang = "";
            for (int i = 0; i < theNames.Length; i++)
            {
                if (!theNames[i].Equals(""))
                {
                    dd = SelveLor.Welcome.Globals.FunctionsClass.StringChangeUsingREGEXP(theNames[i]);
                    if (!String.IsNullOrWhiteSpace(dd))
                    {
                        if (!String.IsNullOrWhiteSpace(SearchID))
                        {
                            SearchID += " AND ";
                            SearchString += " AND ";
                            SearchProp6 += " AND ";
                            SearchBarcode += " AND ";
                            SearchSerial += " AND ";
                        }

                        string pName = "@searchWord" + searchPatterns.Count;
                        searchPatterns.Add(dd);
                        SearchID += "i.itemid REGEXP " + pName;
                        SearchString += "i.ItemString REGEXP " + pName + " ";
                        SearchProp6 += "i.Prop6 REGEXP " + pName;
                        SearchBarcode += "i.barcode REGEXP " + pName + " " + (itmEquv ? " OR iu.barcode REGEXP " + pName + " " : "");
                        SearchSerial += "IFNULL(itmSer.serialstring,'')  REGEXP " + pName;

                        itemString += dd;

                        if (Vars.Change_Lang)
                        {
                            string word_lang = SelveLor.Welcome.Globals.FunctionsClass.changeLang(theNames[i], false);
                        word_lang = SelveLor.Welcome.Globals.FunctionsClass.StringChangeUsingREGEXP(word_lang);
                            if (!String.IsNullOrWhiteSpace(word_lang))
                            {
                                string lName = "@searchWord" + searchPatterns.Count;
                                searchPatterns.Add(word_lang);
                                secondlang += " i.ItemString REGEXP " + lName + " and ";
                            }
                        }
                    }
                }
            }

            if (SearchID != "")
            {
                if (secondlang != "")
                {
                    secondlang = secondlang.Substring(0, secondlang.Length - 4);
                    SearchString += " OR " + secondlang;
                }


                SearchID += " OR ";

                SearchString += " OR ";
                SearchProp6 += " OR ";
                SearchBarcode += " OR ";
                SearchSerial += " ";

            }
            if (String.IsNullOrWhiteSpace(itemString)) itemString = ".";


            // As in itemsSearcher, the " OR " that led into the dropped serial group is cut from
            // the end of SearchBarcode.
            if (DontSearchSerial)
            {
                SearchSerial = "";
                int idx = SearchBarcode.LastIndexOf(" OR ");
                if (idx >= 0) SearchBarcode = SearchBarcode.Substring(0, idx);
            }

            // The quantity path fills "it" with matching active items (numrow caps it, -1 for
            // none), then sums invoicesdet.quantity per item, rounded to three places, with IFNULL
            // giving 0 to items without invoice rows. A storeid above zero adds the store test to
            // the LEFT JOIN's ON clause rather than to WHERE, so other stores' rows are not summed
            // but the item still appears. QuantityExist adds a HAVING on the localized Amount
            // alias so that only items with a positive total remain.
            if (includeQuantity)
            {
                MySQLClass.cmd1.CommandText =
                " DROP TEMPORARY TABLE IF EXISTS it;" + Environment.NewLine +
                " DROP TEMPORARY TABLE IF EXISTS itqnt;" + Environment.NewLine +
                " " + Environment.NewLine +
                " CREATE TEMPORARY TABLE it" + Environment.NewLine +
                " SELECT DISTINCT i.* FROM items AS i " + (DontSearchSerial ? "" : " LEFT JOIN itemserials AS itmSer ON itmSer.itemid = i.itemid ") + Environment.NewLine +
                (itmEquv ? " LEFT JOIN " + (String.IsNullOrWhiteSpace(str) ? " (SELECT * FROM itemunitequivalent GROUP BY theitemid) " : " itemunitequivalent ") + " AS iu ON iu.theitemid = i.itemid " : "") + Environment.NewLine +
                " WHERE i.ItemId != '0' AND i.`itemtype` != 'c_cont'  AND i.itemid LIKE '" + UserParameter.CurrentUser.ItemsRoot + "%' AND i.IsActive = 'Y' " + (!String.IsNullOrWhiteSpace(SearchID) ? " AND (" + SearchID + SearchString + SearchProp6 + SearchBarcode + SearchSerial + ")  " : "") + (numrow != -1 ? " LIMIT " + numrow.ToString() : " ") + ";" + Environment.NewLine +
                " " + Environment.NewLine +
                " SELECT DISTINCT it.itemid AS '" + Functions.getLangStr("ItemId", "") + "',it.barcode AS '" + Functions.getLangStr("Barcode", "") + "',it.itemstring AS  '" + Functions.getLangStr("ItemName", "") + "', ROUND(SUM(IFNULL(idet.quantity,'0')),3) AS '" + Functions.getLangStr("Amount", "") + "' " + Environment.NewLine +
                " FROM it LEFT JOIN invoicesdet AS idet ON idet.theitemid = it.itemid " + Environment.NewLine +
                (storeid > 0 ? String.Format(" AND StoreId = '{0}' ", storeid) : "") + Environment.NewLine +
                " GROUP BY it.itemid " + Environment.NewLine +
                (QuantityExist ? " HAVING " + Functions.getLangStr("Amount", "") + " > 0" : "") + ";";

            }
            else
            {
                // Without quantities, limits caps the rows (-1 for all) and IsActive true keeps
                // only items with IsActive = 'Y'; under itmEquv the inner JOIN with iu keeps only
                // items that have a unit equivalent row.
                MySQLClass.cmd1.CommandText =
                "SELECT DISTINCT i.itemid AS '" + Functions.getLangStr("ItemId", "") + "' ,i.barcode AS '" + Functions.getLangStr("Barcode", "") + "',i.itemstring AS  '" + Functions.getLangStr("ItemName", "") + "'   FROM  " + Environment.NewLine +
                " items AS i " + (itmEquv ? " JOIN " + (String.IsNullOrWhiteSpace(str) ? " (SELECT * FROM itemunitequivalent GROUP BY theitemid) " : " itemunitequivalent ") + " AS iu ON iu.theitemid = i.itemid " : "") + Environment.NewLine +
                (DontSearchSerial ? "" : " LEFT JOIN itemserials AS itmSer ON itmSer.itemid = i.itemid ") + Environment.NewLine +
                " WHERE " + (!String.IsNullOrWhiteSpace(SearchID) ? "(" + SearchID + SearchString + SearchProp6 + SearchBarcode + SearchSerial + ") AND " : "") + Environment.NewLine +
                " i.ItemId != '0' AND i.`itemtype` != 'c_cont' AND i.itemid LIKE '" + UserParameter.CurrentUser.ItemsRoot + "%' " + (IsActive ? " AND i.IsActive = 'Y' " : "") + " ORDER BY i.itemid " + (limits != -1 ? " LIMIT " + limits.ToString() : " ") + ";";
            }
            DataTable theItemTable = new DataTable();
            // Parameters are cleared and rebound after the text is set; the adapter then runs the
            // command and loads the rows of its final SELECT.
            MySQLClass.cmd1.Parameters.Clear();
            AddSearchParameters(MySQLClass.cmd1, searchPatterns);
            MySql.Data.MySqlClient.MySqlDataAdapter dataAdapter = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            dataAdapter.Fill(theItemTable);

            return theItemTable;
        }

        /// <summary>
        /// Runs the same search as itemsSearcherWithoutUnit on the shared MySQLClass.cmd3, adds an
        /// optional ItemParent prefix filter, and reads the rows asynchronously into Items objects
        /// rather than a table. Only ItemId, Barcode, ItemString and, on the quantity path,
        /// Quantity are set on each object.
        /// </summary>
        public static async System.Threading.Tasks.Task<List<Items>> itemsSearcherWithoutUnitAsync(string str, long limits = 50, bool includeQuantity = false, bool DontSearchSerial = false, bool IsActive = false, int numrow = 50, long storeid = 0, bool QuantityExist = false,string ItemParent="")
        {
            string SearchID = "";
            string SearchString = "";
            string SearchProp6 = "";
            string SearchBarcode = "";
            string SearchSerial = "";
            List<string> searchPatterns = new List<string>();

            bool itmEquv = SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y");

            string[] theNames = str.Split(' ');
            string itemString = "";
            string dd = "";
            string secondlang = "";
            for (int i = 0; i < theNames.Length; i++)
            {
                if (!theNames[i].Equals(""))
                {
                    dd = SelveLor.Welcome.Globals.FunctionsClass.StringChangeUsingREGEXP(theNames[i]);
                    if (!String.IsNullOrWhiteSpace(dd))
                    {
                        if (!String.IsNullOrWhiteSpace(SearchID))
                        {
                            SearchID += " AND ";
                            SearchString += " AND ";
                            SearchProp6 += " AND ";
                            SearchBarcode += " AND ";
                            SearchSerial += " AND ";
                        }

                        string pName = "@searchWord" + searchPatterns.Count;
                        searchPatterns.Add(dd);
                        SearchID += "i.itemid REGEXP " + pName;
                        SearchString += "i.ItemString REGEXP " + pName + " ";
                        SearchProp6 += "i.Prop6 REGEXP " + pName;
                        SearchBarcode += "i.barcode REGEXP " + pName + " " + (itmEquv ? " OR iu.barcode REGEXP " + pName + " " : "");
                        SearchSerial += "IFNULL(itmSer.serialstring,'')  REGEXP " + pName;

                        itemString += dd;
                        if (Vars.Change_Lang)
                        {                            
                            string word_lang = SelveLor.Welcome.Globals.FunctionsClass.changeLang(theNames[i], false);
                            word_lang = SelveLor.Welcome.Globals.FunctionsClass.StringChangeUsingREGEXP(word_lang);
                            if (!String.IsNullOrWhiteSpace(word_lang))
                            {
                                string lName = "@searchWord" + searchPatterns.Count;
                                searchPatterns.Add(word_lang);
                                secondlang += " i.ItemString REGEXP " + lName + " and ";
                            }
                        }
                    }
                }
            }

            if (SearchID != "")
            {
                if (secondlang != "")
                {
                    secondlang = secondlang.Substring(0, secondlang.Length - 4);
                    SearchString += " OR " + secondlang;
                }
                SearchID += " OR ";
                SearchString += " OR ";
                SearchProp6 += " OR ";
                SearchBarcode += " OR ";
                SearchSerial += " ";
            }
            if (String.IsNullOrWhiteSpace(itemString)) itemString = ".";
            if (DontSearchSerial)
            {
                SearchSerial = "";
                int idx = SearchBarcode.LastIndexOf(" OR ");
                if (idx >= 0) SearchBarcode = SearchBarcode.Substring(0, idx);
            }

            // ItemParent is matched with LIKE against the value ItemParent + "%", so it works as a
            // prefix: "01" matches parents "01", "0105" and so on. The same filter text goes into
            // both query paths.
            string itemparentFilter = "";
            if (!String.IsNullOrWhiteSpace(ItemParent))
            {
                itemparentFilter = " AND i.ItemParent Like @itemParent ";
            }

            // The two SQL paths match itemsSearcherWithoutUnit, with itemparentFilter inserted
            // before the ItemsRoot test.
            if (includeQuantity)
            {
                MySQLClass.cmd3.CommandText =
                " DROP TEMPORARY TABLE IF EXISTS it;" + Environment.NewLine +
                " DROP TEMPORARY TABLE IF EXISTS itqnt;" + Environment.NewLine +
                " " + Environment.NewLine +
                " CREATE TEMPORARY TABLE it" + Environment.NewLine +
                " SELECT DISTINCT i.* FROM items AS i " + (DontSearchSerial ? "" : " LEFT JOIN itemserials AS itmSer ON itmSer.itemid = i.itemid ") + Environment.NewLine +
                (itmEquv ? " LEFT JOIN " + (String.IsNullOrWhiteSpace(str) ? " (SELECT * FROM itemunitequivalent GROUP BY theitemid) " : " itemunitequivalent ") + " AS iu ON iu.theitemid = i.itemid " : "") + Environment.NewLine +
                " WHERE i.ItemId != '0' AND i.`itemtype` != 'c_cont' " + itemparentFilter + " AND i.itemid LIKE '" + UserParameter.CurrentUser.ItemsRoot + "%' AND i.IsActive = 'Y' " + (!String.IsNullOrWhiteSpace(SearchID) ? " AND (" + SearchID + SearchString + SearchProp6 + SearchBarcode + SearchSerial + ")  " : "") + (numrow != -1 ? " LIMIT " + numrow.ToString() : " ") + ";" + Environment.NewLine +
                " " + Environment.NewLine +
                " SELECT DISTINCT it.itemid AS '" + Functions.getLangStr("ItemId", "") + "',it.barcode AS '" + Functions.getLangStr("Barcode", "") + "',it.itemstring AS  '" + Functions.getLangStr("ItemName", "") + "', ROUND(SUM(IFNULL(idet.quantity,'0')),3) AS '" + Functions.getLangStr("Amount", "") + "' " + Environment.NewLine +
                " FROM it LEFT JOIN invoicesdet AS idet ON idet.theitemid = it.itemid " + Environment.NewLine +
                (storeid > 0 ? String.Format(" AND StoreId = '{0}' ", storeid) : "") + Environment.NewLine +
                " GROUP BY it.itemid " + Environment.NewLine +
                (QuantityExist ? " HAVING " + Functions.getLangStr("Amount", "") + " > 0" : "") + ";";

            }
            else
            {
                MySQLClass.cmd3.CommandText =
                "SELECT DISTINCT i.itemid AS '" + Functions.getLangStr("ItemId", "") + "' ,i.barcode AS '" + Functions.getLangStr("Barcode", "") + "',i.itemstring AS  '" + Functions.getLangStr("ItemName", "") + "'   FROM  " + Environment.NewLine +
                " items AS i " + (itmEquv ? " JOIN " + (String.IsNullOrWhiteSpace(str) ? " (SELECT * FROM itemunitequivalent GROUP BY theitemid) " : " itemunitequivalent ") + " AS iu ON iu.theitemid = i.itemid " : "") + Environment.NewLine +
                (DontSearchSerial ? "" : " LEFT JOIN itemserials AS itmSer ON itmSer.itemid = i.itemid ") + Environment.NewLine +
                " WHERE " + (!String.IsNullOrWhiteSpace(SearchID) ? "(" + SearchID + SearchString + SearchProp6 + SearchBarcode + SearchSerial + ") AND " : "") + Environment.NewLine +
                " i.ItemId != '0' AND i.`itemtype` != 'c_cont' " + itemparentFilter + " AND i.itemid LIKE '" + UserParameter.CurrentUser.ItemsRoot + "%' " + (IsActive ? " AND i.IsActive = 'Y' " : "") + " ORDER BY i.itemid " + (limits != -1 ? " LIMIT " + limits.ToString() : " ") + ";";
            }

            // @itemParent is bound under the same IsNullOrWhiteSpace test that added its
            // placeholder, so text and parameters agree.
            MySQLClass.cmd3.Parameters.Clear();
            AddSearchParameters(MySQLClass.cmd3, searchPatterns);
            if (!String.IsNullOrWhiteSpace(ItemParent))
                MySQLClass.cmd3.Parameters.AddWithValue("@itemParent", ItemParent + "%");


            List<Items> theList = new List<Items>();
            DbDataReader dataReader = null;
            // Any exception stops the reading, and the method still returns the list as filled so
            // far, which may be empty.
            try
            {

                // Columns are read by position: 0 is the id, 1 the barcode, 2 the name and, on the
                // quantity path, 3 the rounded sum as a double. The rows come from the final
                // SELECT, the only statement of the batch that returns any.
                dataReader = await MySQLClass.cmd3.ExecuteReaderAsync();
                while(await dataReader.ReadAsync())
                {
                    Items item = new Items()
                    {
                        ItemId = dataReader.GetString(0),
                        Barcode = dataReader.GetString(1),
                        ItemString = dataReader.GetString(2)
                    };
                    if (includeQuantity)
                        item.Quantity = dataReader.GetDouble(3);
                    theList.Add(item);
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                // Closing in finally frees cmd3's connection for its next reader even after an
                // error; the null check covers a failure inside ExecuteReaderAsync itself.
                if (dataReader != null)
                    dataReader.Close();
            }


            return theList;
        }

        private static void AddSearchParameters(MySql.Data.MySqlClient.MySqlCommand cmd, List<string> patterns)
        {
            for (int i = 0; i < patterns.Count; i++)
                cmd.Parameters.AddWithValue("@searchWord" + i, patterns[i]);
        }
        


        /// <summary>
        /// search for matched item by 
        /// serialstring and search in itemserials table
        /// </summary>
        /// <param name="SrchStr"></param>
        /// <returns> itemid | unitid | color </returns>
        public static string SearchItemSearial(string SrchStr, bool ByColor = false, bool ByUnit = false, MySql.Data.MySqlClient.MySqlCommand cmd3 = null)
        {
            // Without a caller-supplied command the shared MySQLClass.cmd3 is used, and its text
            // and parameters are replaced.
            if (cmd3 == null)
                cmd3 = MySQLClass.cmd3;
            string TheName = "";
            string JonCommand;
            // ITQAN2024 chooses the serial table: itemserialnew (alias its, linked to invoicesdet
            // by InvId and DetId) or itemserials (linked by invoiceid and invoicedetid). The
            // invoice detail join is added for color or unit, and ByUnit also joins
            // itemunitequivalent on unitid to read itemunit.
            if (SelveLor.Global.Vars.ITQAN2024)
            {
                JonCommand = (ByColor || ByUnit) ?
                    " JOIN invoicesdet AS idet  ON its.InvId = idet.theinvoiceid AND its.DetId = idet.detid " : "";
                JonCommand += (ByUnit) ?      
                    " JOIN itemunitequivalent AS itq ON itq.`id` = unitid "
                    : "";
                // The color is the trimmed text after the first '█' in idet.Color; when LOCATE
                // finds none it returns 0, and SUBSTR from position 1 keeps the whole value. The
                // '' placeholders keep three columns in every case, so positions 1 and 2 stay
                // fixed.
                cmd3.CommandText = "Select itemid," + (ByUnit? "itq.`itemunit`" : "''") + "," + (ByColor ? "TRIM(SUBSTR(idet.Color, LOCATE('█', idet.Color) +1)) " : "''") + " from itemserialnew its " + JonCommand + " where its.serialstring like @srchStr;";
            }
            else
            {
                JonCommand = (ByColor || ByUnit) ?
                    " JOIN invoicesdet AS idet\r\nON invoiceid = idet.theinvoiceid AND invoicedetid = idet.detid "
                    : "";
                JonCommand += (ByUnit) ? 
                    " JOIN itemunitequivalent AS itq ON itq.`id` = unitid "
                    : "";
                cmd3.CommandText = "Select itemid," + (ByUnit ? "itq.`itemunit`" : "''") + "," + (ByColor ? "TRIM(SUBSTR(idet.Color, LOCATE('█', idet.Color) +1)) " : "''") + " from itemserials " + JonCommand + " where serialstring like @srchStr;";

            }
            cmd3.Parameters.Clear();
            // SrchStr goes into LIKE, so % and _ in it act as wildcards; without them it matches
            // the whole value under the column's collation.
            cmd3.Parameters.AddWithValue("@srchStr", SrchStr);
            DbDataReader dataReader = cmd3.ExecuteReader();
            // Only the first row is used. Example: neither flag gives just "A100", ByColor alone
            // gives "A100||Red" with the unit field empty, and no row leaves the empty string.
            if (dataReader.Read())
            {
                TheName = dataReader.GetValue<string>(0);
                if (ByUnit || ByColor)
                    TheName += "|" + (ByUnit ? dataReader.GetValue<string>(1) : "") + "|" + (ByColor ? dataReader.GetValue<string>(2) : "");
            }
            // Closing frees the connection so the shared command can run its next statement.
            dataReader.Close();

            return TheName;
        }

        /// <summary>
        /// get next if to insert in items table with the specified
        /// parent
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public static string GetNextIDToInsert(string parentId)
        {
            // "$" is returned whenever no next id can be made: no row from a query, no parent row,
            // or no room left in the digit width.
            string the_max_id = "$";
            string max_id_str = "";
            // MAX returns one row even when the parent has no children. If reading its value
            // throws, the catch sets max_id_str to "0", which later counts as no children.
            MySQLClass.cmd1.CommandText = "select max(itemid) from items where itemparent = @parentId";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@parentId", parentId);
            MySql.Data.MySqlClient.MySqlDataReader the_result = MySQLClass.cmd1.ExecuteReader();
            int max_id_num;
            int chrange = 0;

            if (the_result.Read())
            {
                try
                {

                    max_id_str = the_result.GetValue<string>(0);
                }
                catch
                {
                    max_id_str = "0";
                }
                finally
                {
                    // The reader must be closed before cmd1 runs its next query; finally does this
                    // whether or not the read threw.
                    the_result.Close();
                }

            }
            else
            {
                return the_max_id;
            }


            // Parameters are not cleared, so the @parentId bound above is reused. chrange serves
            // below as the digit width of the part after the parent id.
            MySQLClass.cmd1.CommandText = "select chrange from items where itemid = @parentId";
            the_result = MySQLClass.cmd1.ExecuteReader();

            if (the_result.Read())
            {
                try
                {
                    // A failed read leaves chrange at 0, and since every number has at least one
                    // digit, the width test then returns "$".
                    chrange = the_result.GetInt32(0);
                }
                catch
                {
                    chrange = 0;
                }
                finally
                {
                    the_result.Close();
                }

            }
            else
            {
                the_result.Close();
                return the_max_id;
            }



            if (max_id_str == "0")
            {
                max_id_num = 0;
            }
            else
            {
                // The child's own number is whatever follows the parent prefix; int.Parse throws
                // if that part is not a valid integer.
                max_id_str = max_id_str.Substring((parentId).Length);
                max_id_num = int.Parse(max_id_str);
            }

            // Example: parentId "01", chrange 3 and max child "01007" turn 7 into 8, padded with
            // two zeros to "01008". With max "01999", 1000 has four digits, more than 3, so "$"
            // comes back. A parent with no children and chrange 3 gives "01001".
            if (((max_id_num + 1).ToString()).Length > chrange)
            {
                return the_max_id;
            }
            else
            {
                max_id_num++;
                the_max_id = "";
                // One '0' is added for each digit the number falls short of chrange.
                for (int i = 0; i < (chrange - (max_id_num.ToString()).Length); i++)
                {
                    the_max_id += "0";
                }
                the_max_id = parentId + the_max_id + max_id_num.ToString();

                return the_max_id;
            }
        }

        /// <summary>
        /// get next AVAILABLE if to insert in items table
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public static string getNextItemId(string parentId)
        {
            string makenumpad = "";
            // The temporary tables are created, queried and dropped in one batch on cmd1. They
            // belong to the connection, and one left from a failed run is dropped first.
            MySQLClass.cmd1.CommandText = "DROP TEMPORARY TABLE IF EXISTS viewplus; DROP TEMPORARY TABLE IF EXISTS vieworg;";
            // viewplus holds each child id as a number plus one, and vieworg holds the ids
            // themselves; a value in the first but not the second is one above an existing child
            // and not yet used. Example: children 101, 102 and 104 give 102, 103 and 105 against
            // 101, 102 and 104, leaving 103 and 105. With no ORDER BY, the server decides which of
            // them LIMIT 1 returns.
            MySQLClass.cmd1.CommandText += "CREATE TEMPORARY TABLE viewplus AS SELECT CAST(ItemId AS UNSIGNED)+1 AS id FROM items WHERE ItemParent = @parentId;";
            MySQLClass.cmd1.CommandText += "CREATE TEMPORARY TABLE vieworg AS SELECT CAST(ItemId AS UNSIGNED) AS id FROM items WHERE ItemParent = @parentId;";
            MySQLClass.cmd1.CommandText += "SELECT id FROM viewplus WHERE id NOT IN (SELECT id FROM vieworg) LIMIT 1;";
            MySQLClass.cmd1.CommandText += "DROP TEMPORARY TABLE viewplus; DROP TEMPORARY TABLE vieworg;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@parentId", parentId);
            MySql.Data.MySqlClient.MySqlDataReader theResult = MySQLClass.cmd1.ExecuteReader();
            long theId = 0;
            // With no children the SELECT yields no row, so theId stays 0 and "0" is returned.
            if (theResult.Read())
                theId = theResult.GetInt64(theResult.GetOrdinal("id"));

            // The id is returned as a bare number with no zero padding: a child "01003" is cast to
            // 1003, so its free neighbour comes back as "1004".
            makenumpad = theId.ToString();

            // Closing the reader frees cmd1's connection for the next command.
            theResult.Close();
            return makenumpad;
        }

    }
}
