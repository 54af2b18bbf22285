/*
 * Reads and writes the itemslastprices table, which stores a Cost and a Field1 value for each
 * account, item and unit, and runs reporting queries that join it with invoices, items and
 * accounts. Every method reuses a shared MySqlCommand: MySQLClass.cmd1, or cmd3 or a
 * caller-supplied command for the exports. Each call replaces CommandText and clears Parameters,
 * so an open reader from one call must be closed before the next call reuses that command.
 * Instance methods act on the row named by the object's own fields, while static methods take ids
 * as arguments. Most writes log the executed SQL through Functions.SaveLogQueries when
 * Vars.SaveQueries is set, and the exports return either a list of objects or one delimited
 * string.
 */
using System;
using System.Collections.Generic;
using SelveLor.Classes.Database;
using SelveLor.Global;
using MySql.Data.MySqlClient;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace SelveLor.Classes
{
    /** \addtogroup Billing
    * @{
    */
    [Serializable]
    public class ItemsLastPrices
    {
        /// <summary>
        /// Account half of the key that every query in this class filters on, together with
        /// theItemId and, when non-blank, itemunit.
        /// </summary>
        public string theAccountId { set; get; }
        public string theItemId { set; get; }
        public double Cost { set; get; }
        /// <summary>
        /// Stored next to Cost on each row. GetItemsCounters lists only rows where it is non-zero,
        /// and GetDetailLastPrices returns it under a separate caption.
        /// </summary>
        public double Field1 { set; get; }

        /// <summary>
        /// Unit of the price row. A blank value makes LastCostOf, GetLastCostOf and Delete drop the
        /// unit condition, so they then match any unit.
        /// </summary>
        public string itemunit { set; get; }
        public ItemsLastPrices()
        {
            // Starts as empty rather than null, so the blank-unit paths in LastCostOf and Delete
            // apply to objects built this way.
            itemunit = "";
        }

        public ItemsLastPrices(string AccountId, string ItemId, string itemunit)
        {
            theAccountId = AccountId;
            theItemId = ItemId;
            this.itemunit = itemunit;
            // The constructor queries the database straight away through the shared cmd1, so Cost
            // is 0 when no row matches. Field1 is not loaded and stays 0.
            Cost         = LastCostOf(theAccountId, theItemId,this.itemunit);
        }

        public static bool Permenantdelete(string ItemId)
        {
            try
            {
                // Removes the item's prices for every account and every unit, not just one row.
                MySQLClass.cmd1.CommandText = "DELETE FROM itemslastprices WHERE theItemId = ?ItemId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemId", ItemId);

                MySQLClass.cmd1.ExecuteNonQuery();

                // The log runs only after ExecuteNonQuery succeeds, so a failed delete is neither
                // logged nor reported except through the false return value.
                if (Vars.SaveQueries)
                    Functions.SaveLogQueries(MySQLClass.cmd1.CommandText, MySQLClass.cmd1.Parameters);
                return true;
            }
            catch (MySqlException ex)
            {
            }

            return false;
        }

        /// <summary>
        /// ارجاع اسعاء الوارد لاخر مرة و بالسعر الاقل
        /// حيث يتم فلترة العناصر التي يتم استخدامها في اكثر من فاتورة وارد
        /// وفلترة الفواتير من الاحلال ولايقاف ولغاية المناسبة
        /// </summary>
        /// <param name="InvId">رقم فاتورة يراد استثناءها اثناء البحث عن عناصر و اسعار</param>
        /// <returns></returns>
        public static DataTable GetLastPriceStr(string InvId, bool EnableItemUnitEquivalent)
        {

            // Builds one report row per purchased item of invoice InvId (alias ideto), paired with
            // other positive-quantity invoice lines for the same item (alias idet). C3 is this
            // invoice's price and C4 is the other price; both are multiplied by the unit quantity
            // when unit equivalents are enabled. MySQL FORMAT renders each price with one decimal
            // place, and C4 and C5 fall back to '-' when the other side is null.
            string MySQlCommand = "SELECT ideto.theitemid AS C1," + (EnableItemUnitEquivalent ? "CONCAT(it.itemstring,' [',itq.itemunit,']')" : "it.itemstring") + " AS C2,FORMAT(ideto.price " +
                (EnableItemUnitEquivalent ? " * itq.quantity " : " ") + ",1) AS C3,IFNULL(FORMAT(idet.price " + (EnableItemUnitEquivalent ? " * itq.quantity " : " ") +
                ",1),'-') AS C4,IFNULL(ac.accountstring,'-') AS C5,ideto.detid AS C6 " + Environment.NewLine +
                " FROM invoicesdet AS ideto " +
                " JOIN " +
                " invoicesdet AS idet ON ideto.`theitemid` = idet.theitemid AND idet.theinvoiceid != ?InvId AND idet.quantity > 0 " + (EnableItemUnitEquivalent ? 
                " JOIN itemunitequivalent AS itq ON itq.id = ideto.spcol8 " : " ")  + Environment.NewLine +
                " LEFT JOIN invoices AS i ON i.invoiceid = idet.theinvoiceid " + Environment.NewLine +
                " LEFT JOIN accounts AS ac ON ac.accountid = i.theaccountid " + Environment.NewLine +
                " JOIN items AS it ON it.itemid = ideto.theitemid " + Environment.NewLine +
                " WHERE ";
            var woner = "";

            // Keeps pairings whose other price is less than or equal to this invoice's price.
            // Without unit equivalents, both lines must also carry the same spcol8 value. With
            // unit equivalents, spcol8 is instead used to join itemunitequivalent.
            woner = woner + "(idet.theitemid = ideto.theitemid  AND idet.price <= ideto.price " +
                (EnableItemUnitEquivalent ? " " : " AND idet.spcol8 = ideto.spcol8 ") + " ) OR" + Environment.NewLine;


            if (string.IsNullOrWhiteSpace(woner))
                return null;

            woner = woner.Trim();
            // Trim removes the trailing newline, so the string ends in " OR". Cutting 3 characters
            // then removes the space and the OR, for example turning "(a ) OR" into "(a )".
            woner = woner.Substring(0, woner.Length - 3);



            // SQL gives AND precedence over OR, so a row passes when all the ANDed conditions hold
            // (a Buy invoice, a manualid other than '***', and ideto on InvId), or, on its own,
            // when idet.theinvoiceid is null.
            MySQlCommand += "(" + woner + ") AND i.invoicetype = 'Buy' AND i.manualid != '***' AND ideto.theinvoiceid = ?InvId OR ISNULL(idet.theinvoiceid) ";

            // Grouping by item (plus unit when equivalents are on) and by supplier name collapses
            // the pairings into one row per item and supplier, ordered by the position of the
            // invoice line.
            MySQlCommand += " GROUP BY ideto.theitemid " + (EnableItemUnitEquivalent ? " ,itq.itemunit " : "  ") + ",ac.accountstring " + Environment.NewLine +
                " ORDER BY ideto.detid;";

            MySQLClass.cmd1.CommandText = MySQlCommand;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?InvId", InvId);
            MySqlDataAdapter SQLAdapter = new MySqlDataAdapter(MySQLClass.cmd1);
            DataSet MyData1 = null;
            try
            {
                MyData1 = new DataSet();
                SQLAdapter.Fill(MyData1);
            }
            catch
            {
                // Returns null instead of throwing on any query failure, so callers must handle
                // null as well as an empty table.
                return null;
            }
            return MyData1.Tables[0];
        }

        /// <summary>
        /// حذف كل الاسعار
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                // Both statements run in one command. Besides emptying the table, the
                // auto-increment counter is reset to 1. Any error is swallowed without a return
                // value.
                MySQLClass.cmd1.CommandText = "DELETE FROM itemslastprices;ALTER TABLE itemslastprices AUTO_INCREMENT = 1;";

                MySQLClass.cmd1.ExecuteNonQuery();

                if (Vars.SaveQueries)
                    Functions.SaveLogQueries(MySQLClass.cmd1.CommandText, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// تتعديل رقم الصنف في جميع الاسعار
        /// </summary>
        /// <param name="OldId"></param>
        /// <param name="NewId"></param>
        public static void UpdateItemId(string OldId, string NewId)
        {
            try
            {
                // Moves every price row of OldId to NewId across all accounts and units. Failures
                // are ignored silently.
                MySQLClass.cmd1.CommandText = "UPDATE itemslastprices SET theItemId = ?NewId WHERE theItemId = ?OldId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?NewId", NewId);
                MySQLClass.cmd1.Parameters.AddWithValue("?OldId", OldId);
                MySQLClass.cmd1.ExecuteNonQuery();
                if (Vars.SaveQueries)
                    Functions.SaveLogQueries(MySQLClass.cmd1.CommandText, MySQLClass.cmd1.Parameters);
            }
            catch
            {
            }
        }

        /// <summary>
        /// استدعاء اخر سعر لعنصر لدى حساب معين، الشرط ان يكون السعر قد حفظ بعد انتهاء اصدار او انتهاء كتابة فاتورة وارد
        /// </summary>
        public static double LastCostOf(string AccountId, string ItemId,string itemunit = "")
        {
            // Stays 0 when no row matches, so a missing price cannot be told apart from a stored
            // price of 0.
            double Cost = 0;

            // The unit condition is added only for a non-blank unit. The ?itemunit parameter is
            // still bound below even when the SQL does not reference it. With a blank unit, LIMIT
            // 1 returns one arbitrary row among the item's units.
            MySQLClass.cmd1.CommandText = "SELECT * FROM itemslastprices WHERE theItemId = ?ItemId AND theAccountId = ?AccountId " +
                (string.IsNullOrWhiteSpace(itemunit) ? "" : " AND itemunit = ?itemunit ") +
                " LIMIT 1;";

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemId", ItemId));
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountId", AccountId));
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itemunit", itemunit));
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            // Reads only the Cost column. GetLastCostOf runs the same query and returns the full
            // row instead.
            if (Reader.Read())
                Cost = Reader.GetDouble(Reader.GetOrdinal("Cost"));
            Reader.Close();
            return Cost;

        }
        /// <summary>
        /// اضافة سعل جديد
        /// </summary>
        /// <returns></returns>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "START TRANSACTION;";
                // Inserts a new row. Unlike update, this fails with a MySqlException if the
                // table's keys already hold a matching row, and the method then returns false.
                MySQLClass.cmd1.CommandText =
                    " INSERT INTO itemslastprices " +
                    " (theAccountId, theItemId, Cost, Field1,itemunit) VALUES " +
                    " (?theAccountId, ?theItemId,?Cost,?Field1,?itemunit );";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theAccountId", MySqlDbType.VarChar)).Value = theAccountId;
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theItemId", MySqlDbType.VarChar)).Value = theItemId;
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Cost", MySqlDbType.Double)).Value = Cost;
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Field1", MySqlDbType.Double)).Value = Field1;
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itemunit", MySqlDbType.VarChar)).Value = itemunit;
                MySQLClass.cmd1.ExecuteScalar();
                // COMMIT is executed as a separate statement on the same command after the insert
                // succeeds.
                MySQLClass.cmd1.CommandText = "COMMIT;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }

        /// <summary>
        /// تعديل السعر
        /// </summary>
        /// <param name="cmd1"></param>
        public bool update(MySqlCommand cmd1 =  null)
        {
            // Callers can pass their own command, for example one bound to a transaction.
            // Otherwise the shared cmd1 is used.
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            try
            {
                // MySQL REPLACE deletes any existing row that collides on a primary or unique key
                // before inserting, so this works as an upsert when the table's keys cover these
                // columns. Without such a key, it only adds another row.
                cmd1.CommandText =
                    " REPLACE INTO itemslastprices (theAccountId, theItemId, Cost,Field1,itemunit) VALUES (?theAccountId, ?theItemId, ?Cost,?Field1,?itemunit);";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?theItemId", theItemId));
                cmd1.Parameters.Add(new MySqlParameter("?theAccountId", theAccountId));
                cmd1.Parameters.Add(new MySqlParameter("?Cost", Cost));
                cmd1.Parameters.Add(new MySqlParameter("?Field1", Field1));
                cmd1.Parameters.Add(new MySqlParameter("?itemunit", itemunit));
                cmd1.ExecuteNonQuery();
                if (Vars.SaveQueries)
                    Functions.SaveLogQueries(cmd1.CommandText, cmd1.Parameters);
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }

        /// <summary>
        /// ازالة السعر
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {

            bool Done = true;
            try
            {
                // With a blank itemunit, this deletes the item's prices for this account in every
                // unit, not just one unit.
                MySQLClass.cmd1.CommandText =
                 " DELETE FROM itemslastprices WHERE theItemId = ?ItemId AND theAccountId = ?AccountId " +
                 (string.IsNullOrWhiteSpace(itemunit) ? "" : " AND itemunit = ?itemunit ") + " ; ";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemId",theItemId));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountId",theAccountId));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itemunit", itemunit));
                MySQLClass.cmd1.ExecuteNonQuery();

                if (Vars.SaveQueries)
                    Functions.SaveLogQueries(MySQLClass.cmd1.CommandText, MySQLClass.cmd1.Parameters);
            }
            catch (Exception ex)
            {
                Done = false;
            }

            return Done;
        }






        public bool UpdateAccountId(string AccountID)
        {
            try
            {
                // Reassigns every price row of this object's current account to AccountID, not
                // only the row for this item.
                MySQLClass.cmd1.CommandText =
                " UPDATE itemslastprices SET theAccountId = ?NewAccountId WHERE theAccountId = ?OldAccountId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?NewAccountId", AccountID);
                MySQLClass.cmd1.Parameters.AddWithValue("?OldAccountId", this.theAccountId);
                MySQLClass.cmd1.ExecuteNonQuery();

                // The in-memory account changes only after the UPDATE succeeds, so later instance
                // calls target the new account.
                this.theAccountId = AccountID;

                if (Vars.SaveQueries)
                    Functions.SaveLogQueries(MySQLClass.cmd1.CommandText, MySQLClass.cmd1.Parameters);
                return true;
            }
            catch (MySqlException ex)
            {
                // A duplicate-key error is reported as success, but the object's theAccountId is
                // left at the old value in that case.
                if (ex.Message.Contains("Duplicate"))
                    return true;
            }
            return false;
        }



        public bool CheckExist(string AccountID)
        {
            try
            {
                // EXISTS always yields exactly one row holding 1 or 0, so the HasRows branch is
                // the normal path and the result reflects that value.
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM itemslastprices WHERE theAccountId = ?AccountId)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?AccountId", AccountID);
                MySqlDataReader Rdr = MySQLClass.cmd1.ExecuteReader();
                if (Rdr.HasRows)
                {
                    Rdr.Read();
                    int Exist = Rdr.GetInt32(0);
                    Rdr.Close();
                    if (Exist == 1)
                        return true;
                    else
                        return false;

                }
            }
            catch (MySqlException ex)
            {

            }
            return false;
        }

        public bool CheckExistForItems(string ItemID)
        {
            try
            {
                // Same check as CheckExist, but on the item column across all accounts.
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM itemslastprices WHERE theItemId = ?ItemId)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemId", ItemID);
                MySqlDataReader Rdr = MySQLClass.cmd1.ExecuteReader();
                if (Rdr.HasRows)
                {
                    Rdr.Read();
                    int Exist = Rdr.GetInt32(0);
                    Rdr.Close();
                    if (Exist == 1)
                        return true;
                    else
                        return false;

                }
            }
            catch (MySqlException ex)
            {

            }
            return false;
        }



        public static DataTable GetItemsCounters(string accid)
        {


            // Lists the account's items whose Field1 is non-zero. IFNULL maps null to 0, and +0
            // forces a numeric comparison. Because of the LEFT JOIN, itemstring may be null for
            // items missing from the items table. Rows are sorted by item name.
            MySQLClass.cmd1.CommandText = "SELECT " + " theitemid" + ",itemstring" + ",field1" +
                " from itemslastprices " +
                " left join items on items.itemid = itemslastprices.theitemid " +
                " where theaccountid = ?accid and (ifnull(field1,0)+0)!=0 " +
                " order by itemstring";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?accid", accid);

            MySqlDataAdapter SQLAdapter = new MySqlDataAdapter(MySQLClass.cmd1);
            DataSet MyData1 = null;
            try
            {
                MyData1 = new DataSet();
                SQLAdapter.Fill(MyData1);
            }
            catch
            {
                return null;
            }
            return MyData1.Tables[0];
        }

        public static DataTable GetDetailLastPrices(string AccId, string ItemId, string itemtype, bool DiscountPercent)
        {
            string accq = "";
            // A blank AccId adds no account filter, and every account except type 2 is listed.
            if (AccId.Trim() != "")
            {
                // For an account of type "2", the filter matches accounts whose parentid contains
                // the id as a substring. The outer WHERE still removes type-2 accounts themselves,
                // so only accounts below it appear.
                if (Accounts.RetreiveAccountType(AccId) != "2")
                    accq = " AND ac.accountid = ?AccId ";
                else
                    accq = " AND ac.parentid like CONCAT('%', ?AccId, '%') ";
            }

            string itemq = "";
            // A blank ItemId or "0" means all items. For a "c_cont" item, the filter switches to
            // items whose itemparent is that id.
            if (!string.IsNullOrWhiteSpace(ItemId) && ItemId != "0")
            {
                itemq = " AND i.itemid = ?ItemId ";
                if (itemtype.Equals("c_cont"))
                    itemq = " AND itemparent = ?ItemId ";
            }

            // Restricts the result to items of type c_cont. This applies even when no item id is
            // given.
            if (DiscountPercent)
            {
                itemq += " AND (i.itemtype = 'c_cont')  ";
            }

            // Reads the system option on every call. Only the exact value "Y" selects the per-unit
            // query.
            if (Classes.Database.SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y"))
            {
                // The JOIN without an ON clause pairs every account with every item. Each pair
                // then expands to one row per defined unit, and the price is matched on item, unit
                // and account. The cost comes back as text, which is an empty string when no price
                // row exists. isEdit is a constant '0' column.
                MySQLClass.cmd1.CommandText = "SELECT ac.accountstring,i.itemstring,iu.itemunit,concat(IFNULL(lp.cost,''))," +
                    "ac.accountid,i.itemid ,'0' as isEdit,itemtype" +
                    ",IFNULL(lp.field1,'') AS 'نسبة الخصم' " + Environment.NewLine +
                    " FROM accounts AS ac INNER JOIN items AS i " + Environment.NewLine +
                    " LEFT JOIN itemunitequivalent AS iu ON iu.theitemid = i.itemid " + Environment.NewLine +
                    " LEFT JOIN itemslastprices AS lp ON lp.theitemid = iu.theitemid AND lp.itemunit = iu.itemunit AND lp.theaccountid = ac.accountid " + Environment.NewLine +
                    " WHERE ac.accounttype != 2 " + accq + itemq;
            }
            else
            {
                // Same account-by-item grid without unit expansion. The unit is taken from the
                // items table, and the price is matched on item and account only.
                MySQLClass.cmd1.CommandText = "SELECT ac.accountstring,i.itemstring,i.itemunit,concat(IFNULL(lp.cost,''))," +
                 "ac.accountid,i.itemid ,'0' as isEdit,itemtype" +
                 ",IFNULL(lp.field1,'') AS 'نسبة الخصم'" +
                 "  FROM accounts AS ac INNER JOIN items AS i " + Environment.NewLine +
                " LEFT JOIN itemslastprices AS lp ON lp.theitemid = i.itemid AND lp.theaccountid = ac.accountid " + Environment.NewLine +
                " WHERE ac.accounttype != 2 " + accq + itemq;
            }
            MySQLClass.cmd1.Parameters.Clear();
            // Both parameters are always bound. Only those referenced by the accq and itemq
            // fragments appended above take effect.
            MySQLClass.cmd1.Parameters.AddWithValue("?AccId", AccId);
            MySQLClass.cmd1.Parameters.AddWithValue("?ItemId", ItemId);

            MySqlDataAdapter SQLAdapter = new MySqlDataAdapter(MySQLClass.cmd1);
            DataSet MyData1 = null;
            try
            {
                MyData1 = new DataSet();
                SQLAdapter.Fill(MyData1);
            }
            catch
            {
                return null;
            }
            return MyData1.Tables[0];
        }






        /// <summary>
        /// استدعاء اخر سعر لعنصر لدى حساب معين، الشرط ان يكون السعر قد حفظ بعد انتهاء اصدار او انتهاء كتابة فاتورة وارد
        /// </summary>
        public static ItemsLastPrices GetLastCostOf(string AccountId, string ItemId, string itemunit = "")
        {
            // Stays null when no row matches, so callers must check for null before reading the
            // result.
            ItemsLastPrices ILP = null;

            // The query matches LastCostOf exactly, including the optional unit filter and the
            // arbitrary LIMIT 1 choice when the unit is blank, but every column is copied into a
            // new object.
            MySQLClass.cmd1.CommandText = "SELECT * FROM itemslastprices WHERE theItemId = ?ItemId AND theAccountId = ?AccountId " +
                (string.IsNullOrWhiteSpace(itemunit) ? "" : " AND itemunit = ?itemunit ") +
                " LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemId", ItemId));
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountId", AccountId));
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itemunit", itemunit));

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();

            if (Reader.Read())
            {
                ILP = new ItemsLastPrices();
                ILP.Cost = Reader.GetDouble(Reader.GetOrdinal("Cost"));
                ILP.theAccountId = Reader.GetValue<string>(Reader.GetOrdinal("theAccountId"));
                ILP.theItemId = Reader.GetValue<string>(Reader.GetOrdinal("theItemId"));
                ILP.Field1 = Reader.GetDouble(Reader.GetOrdinal("Field1"));
                ILP.itemunit = Reader.GetValue<string>(Reader.GetOrdinal("itemunit"));
            }

            Reader.Close();
            return ILP;
        }



        public static async Task<List<ItemsLastPrices>> ExportItemsLastPrices(MySqlCommand cmd1)
        {

            // Falls back to the shared cmd3 rather than cmd1 when no command is given.
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd3;


            // Exports only prices of items whose id begins with the current user's ItemsRoot.
            // Grouping on account, item and unit yields one row per key.
            string SQlSTR = " SELECT theAccountId,theItemId,Cost,Field1,itemslastprices.itemunit  FROM itemslastprices " +
            " JOIN items ON itemslastprices.theItemId = items.itemid " +
            " WHERE  items.itemid LIKE CONCAT(?ItemsRoot, '%') " + Environment.NewLine +

            " GROUP BY theAccountId,theItemId,itemslastprices.itemunit;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("?ItemsRoot", UserParameter.CurrentUser.ItemsRoot);

            List<ItemsLastPrices> ListItemsPrices = new List<ItemsLastPrices>();
            DbDataReader Reader = null;
            try
            {
                cmd1.CommandText = SQlSTR;
                // Only opening the reader is awaited. The Read loop below runs synchronously.
                Reader = await cmd1.ExecuteReaderAsync();

                while (Reader.Read())
                {
                    ItemsLastPrices ILP = new ItemsLastPrices();

                    ILP.Cost = Reader.GetDouble(Reader.GetOrdinal("Cost"));
                    ILP.theAccountId = Reader.GetValue<string>(Reader.GetOrdinal("theAccountId"));
                    ILP.theItemId = Reader.GetValue<string>(Reader.GetOrdinal("theItemId"));
                    ILP.Field1 = Reader.GetDouble(Reader.GetOrdinal("Field1"));
                    ILP.itemunit = Reader.GetValue<string>(Reader.GetOrdinal("itemunit"));
                    ListItemsPrices.Add(ILP);
                }
                return ListItemsPrices;
            }
            catch
            {

            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            // Reached only when an exception was caught. Any failure therefore returns null rather
            // than a partial list, and the finally block has already closed the reader.
            return null;
        }

        public static string GetItemsLastPricesInStringTest(MySqlCommand cmd1, string PrevAcc)
        {

            // The parameter is overwritten, so the NOT IN account exclusion below is never added
            // to the query, whatever value the caller passes.
            PrevAcc = "";

            string ItemsLastPrices = "";



            // MySQL CONCAT builds each record server-side: the five fields joined by SEPD2 and
            // followed by SEPR2. Each row then needs only one string read in C#.
            string SQlSTR = " SELECT " +
            string.Format("CONCAT(theAccountId,'{0}',", Welcome.Globals.GlobalVars.SEPD2) +
            string.Format("theItemId,'{0}',", Welcome.Globals.GlobalVars.SEPD2) +
            string.Format("Cost,'{0}',", Welcome.Globals.GlobalVars.SEPD2) +
            string.Format("Field1,'{0}',", Welcome.Globals.GlobalVars.SEPD2) +
            string.Format("itemslastprices.itemunit,'{0}') ", Welcome.Globals.GlobalVars.SEPR2) +
            " FROM itemslastprices " +
            " JOIN items ON itemslastprices.theItemId = items.itemid  " +
            " WHERE " + (!string.IsNullOrWhiteSpace(PrevAcc) ? " theAccountId NOT IN (" + PrevAcc + ") AND " : "") +
            " items.itemid LIKE CONCAT(?ItemsRoot, '%') " + Environment.NewLine +
            " GROUP BY theAccountId,theItemId,itemslastprices.itemunit;";


            MySQLClass.cmd1.CommandText = SQlSTR;
            MySqlDataReader Reader = null;
            // A null cmd1 selects cmd3, and both branches bind the same ItemsRoot prefix filter.
            if (cmd1 == null)
            {
                MySQLClass.cmd3.CommandText = SQlSTR;
                MySQLClass.cmd3.Parameters.Clear();
                MySQLClass.cmd3.Parameters.AddWithValue("?ItemsRoot", UserParameter.CurrentUser.ItemsRoot);
                Reader = MySQLClass.cmd3.ExecuteReader();
            }
            else
            {
                cmd1.CommandText = SQlSTR;
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("?ItemsRoot", UserParameter.CurrentUser.ItemsRoot);
                Reader = cmd1.ExecuteReader();
            }

            List<string> AllStr = new List<string>();
            int counter = 0;
            while (Reader.Read())
            {
                ItemsLastPrices += Reader.GetValue<string>(0);

                // Moves the accumulated text into AllStr in chunks. The counter is checked before
                // it is incremented, so the first flush happens at counter 10000, after 10001
                // rows. Later flushes happen every 10000 rows, for example at 20000.
                if (counter != 0 && counter % 10000 == 0)
                {
                    AllStr.Add(ItemsLastPrices);
                    ItemsLastPrices = "";
                }
                counter++;
            }

            // Adds the final partial chunk. If the last flush landed exactly on the final row, the
            // string is empty here and nothing is added.
            if (ItemsLastPrices.Trim() != "")
            {
                AllStr.Add(ItemsLastPrices);
                ItemsLastPrices = "";
            }

            Reader.Close();

            ItemsLastPrices = "";
            AllStr.ForEach(it =>
            {
                ItemsLastPrices += it;
            });

            // Drops one trailing character from the last record's SEPR2. An empty result becomes a
            // single space, so callers can tell "no rows" from a null.
            if (!ItemsLastPrices.Equals(""))
            {
                ItemsLastPrices = ItemsLastPrices.Substring(0, ItemsLastPrices.Length - 1);
            }
            else
                ItemsLastPrices = " ";


            return ItemsLastPrices;
        }

        public static string GetItemsLastPricesInString(MySqlCommand cmd1, string PrevAcc)
        {

            // As in the Test variant, clearing the parameter means the WHERE clause is never
            // added, and this query applies no ItemsRoot filter either. It therefore exports every
            // joined row.
            PrevAcc = "";

            string ItemsLastPrices = "";



            string SQlSTR = " SELECT theAccountId,theItemId,Cost,Field1,itemslastprices.itemunit  FROM itemslastprices " +
            " JOIN items ON itemslastprices.theItemId = items.itemid " +
            
            (!string.IsNullOrWhiteSpace(PrevAcc) ? " WHERE theAccountId NOT IN (" + PrevAcc + ") " : "") +

            " GROUP BY theAccountId,theItemId,itemslastprices.itemunit;";


            
            MySqlDataReader Reader = null;
            // No parameters are bound here, and the command's existing Parameters are left as they
            // are, because the SQL has no placeholders.
            if (cmd1 == null)
            {
                MySQLClass.cmd3.CommandText = SQlSTR;
                Reader = MySQLClass.cmd3.ExecuteReader();
            }
            else
            {
                cmd1.CommandText = SQlSTR;
                Reader = cmd1.ExecuteReader();
            }

            while (Reader.Read())
            {
                // Fields are joined in C# in the SELECT order (account, item, Cost, Field1, unit),
                // with SEPD2 between fields and SEPR2 after each record. This produces the same
                // layout as the Test variant, but the string is built row by row without chunking.
                ItemsLastPrices += Reader.GetValue<string>(0) + Welcome.Globals.GlobalVars.SEPD2 + 
                    Reader.GetValue<string>(1) + Welcome.Globals.GlobalVars.SEPD2 +
                    Reader.GetValue<string>(2) + Welcome.Globals.GlobalVars.SEPD2 +
                    Reader.GetValue<string>(3) + Welcome.Globals.GlobalVars.SEPD2 + 
                    Reader.GetValue<string>(4) + Welcome.Globals.GlobalVars.SEPR2;
            }
            
            // Removes the final character of the trailing separator and maps an empty result to "
            // ", the same as the Test variant. The reader is closed only after this step.
            if (!ItemsLastPrices.Equals(""))
            {
                ItemsLastPrices = ItemsLastPrices.Substring(0, ItemsLastPrices.Length - 1);
            }
            else
                ItemsLastPrices = " ";
            Reader.Close();
            

            return ItemsLastPrices;
        }


    }
    /** @}*/
}
