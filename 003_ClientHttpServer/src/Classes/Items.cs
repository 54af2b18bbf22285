using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Threading.Tasks;
using MySql.Data.Types;
using MySql.Data;
using ClientHttpServer.Classes.Database;
using System.Data.Common;

namespace ClientHttpServer.Classes
{
    [Serializable]
    public class Items : ICloneable
    {
        public string ItemId { get; set; }
        public string ItemString { get; set; }
        public string Barcode { get; set; }
        public string ItemType { get; set; }
        public string ItemUnit { get; set; }
        public double ItemCost { get; set; }
        public string ItemParent { get; set; }
        public int ItemDefStore { get; set; }
        public int ItemMax { get; set; }
        public int ItemMin1 { get; set; }
        public int ItemMin2 { get; set; }
        public int ExpDays { get; set; }
        public string ItemNote { get; set; }
        public int ChRange { get; set; }
        public string prop1 { get; set; }
        public string prop2 { get; set; }
        public string prop3 { get; set; }
        public string prop4 { get; set; }
        public string prop5 { get; set; }
        public string prop6 { get; set; }
        public string prop7 { get; set; }
        public string prop8 { get; set; }
        public string prop9 { get; set; }
        public char isActive { get; set; }
        public double Quantity { get; set; }
        public Items()
        {
            // ItemParent defaults to "0" while the other text fields default to "".
            ItemId = Barcode = ItemUnit = ItemType = prop1 = prop2 = prop3 = prop4 = prop5 = prop6 = prop7 = prop8 = prop9 = "";
            ItemNote = "";
            ItemCost = 0;
            ItemParent = "0";
            isActive = 'Y';
        }
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        /// <summary>
        /// Matches either the id or the item string, so a name that equals another item's id can
        /// return that item; LIMIT 1 picks one row. Returns null for blank input or no match.
        /// </summary>
        public static Items retreiveItem(string ID, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            Items item = null;
            if (String.IsNullOrWhiteSpace(ID))
                return item;
            cmd1.CommandText = "SELECT * FROM items WHERE ItemId = ?ID OR ItemString =?ID LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            using (MySqlDataReader Reader = cmd1.ExecuteReader())
            {
                if (Reader.Read())
                {
                    item = new Items();
                    item.ItemId = Reader["ItemId"] as string;
                    item.Barcode = Reader["Barcode"] as string;
                    // The GetInt32/GetChar reads throw on NULL columns, unlike the "as string"
                    // reads, which give null.
                    item.ExpDays = Reader.GetInt32(Reader.GetOrdinal("ExpDays"));
                    item.ItemCost = Reader.IsDBNull(Reader.GetOrdinal("ItemCost")) ? 0 : Reader.GetDouble(Reader.GetOrdinal("ItemCost"));
                    item.ItemUnit = Reader.GetValue<string>(Reader.GetOrdinal("ItemUnit"));
                    item.ItemDefStore = Reader.GetInt32(Reader.GetOrdinal("ItemDefStore"));
                    item.ItemParent = Reader["ItemParent"] as string;
                    item.ItemMax = Reader.GetInt32(Reader.GetOrdinal("ItemMax"));
                    item.ItemMin1 = Reader.GetInt32(Reader.GetOrdinal("ItemMin1"));
                    item.ItemMin2 = Reader.GetInt32(Reader.GetOrdinal("ItemMin2"));
                    item.ItemNote = Reader["ItemNote"] as string;
                    item.ItemString = Reader["ItemString"] as string;
                    item.ItemType = Reader["ItemType"] as string;
                    item.ChRange = Reader.GetInt32(Reader.GetOrdinal("ChRange"));
                    item.prop1 = Reader["prop1"] as string;
                    item.prop2 = Reader["prop2"] as string;
                    item.prop3 = Reader["prop3"] as string;
                    item.prop4 = Reader["prop4"] as string;
                    item.prop5 = Reader["prop5"] as string;
                    item.prop6 = Reader["prop6"] as string;
                    item.prop7 = Reader["prop7"] as string;
                    item.prop8 = Reader["prop8"] as string;
                    item.prop9 = Reader["prop9"] as string;
                    item.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                }
                Reader.Close();
            }
            return item;
        }
        /// <summary>
        /// Keeps the row with itemid '0'. Any failure is silently ignored, so the caller cannot
        /// tell whether rows were deleted.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM items where itemid != '0';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
        }
        /// <summary>
        /// Falls back to cmd3, not cmd1, so it can run while a cmd1 reader is open. Returns "" when
        /// nothing matches.
        /// </summary>
        public static string retreiveItemString(string ID, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd3;
            string theItemString = "";
            cmd1.CommandText = "SELECT ItemString FROM items WHERE ItemId = ?ID LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ID", ID ?? ""));
            using (MySqlDataReader Reader = cmd1.ExecuteReader())
            {
                if (Reader.Read())
                {
                    theItemString = Reader.GetValue<string>(0);
                }
                Reader.Close();
            }
            return theItemString;
        }
        public static async Task DeleteAllAsync()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM items where itemid != '0';";
                await MySQLClass.cmd1.ExecuteNonQueryAsync();
            }
            catch { }
        }
        /// <summary>
        /// IFNULL in SQL makes a NULL type come back as "", the same as no match.
        /// </summary>
        public static string retreiveItemType(string ID, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            string itemType = "";
            cmd1.CommandText = "SELECT IFNULL(ItemType,'') FROM items WHERE ItemId = ?ID OR ItemString = ?ID LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ID", ID ?? ""));
            using (MySqlDataReader Reader = cmd1.ExecuteReader())
            {
                if (Reader.Read())
                {
                    itemType = Reader.GetValue<string>(0);
                }
                Reader.Close();
            }
            return itemType;
        }
        public static void UpdateItemsCost(string itemids = "", string invid = "", MySqlCommand cmdtemp = null)
        {
            try
            {
                if (cmdtemp == null)
                    cmdtemp = MySQLClass.cmd1;
                cmdtemp.Parameters.Clear();
                // The option reads as "flag-factor". Text before the dash picks the averaging mode
                // and the number after it multiplies the cost. A missing, unparsable or
                // non-positive factor becomes 1.
                string disVal = SystemOptions.GetVal("Item-Costs-Added-Factor").ToString();
                double NewVal = 0.0;
                if (disVal.Contains("-"))
                {
                    double.TryParse(disVal.Split('-')[1], out NewVal);
                }
                if (NewVal <= 0)
                {
                    NewVal = 1;
                }
                // Only one trailing comma is dropped. An empty element left inside the list still
                // becomes a parameter bound to an empty string.
                if (itemids.Trim().EndsWith(","))
                {
                    itemids = itemids.Substring(0, itemids.Length - 1);
                }
                // Unit price before tax, per purchase line. With a non-percentage discount type
                // (discounttype 1) the price is scaled by (totvalue + discount)/totvalue. A
                // percent discount d is first turned into an absolute amount totvalue*d/(100-d),
                // e.g. 900 after 10% gives 900*10/90 = 100, so the scale is 1000/900. For tax type
                // 3 the price is scaled by (totvalue - totvalue*t/(100+t))/totvalue, e.g. 15% on
                // 115 gives 100/115.
                string ValNoTax = "IFNULL(IFNULL(IF(inv.discountid = 0 OR IFNULL(disc.discounttype,0) != 1,idet.price,idet.price * (totvalue + IF(inv.discountvalue LIKE '%\\%%',inv.totvalue * (REPLACE(inv.discountvalue,\"%\",\"\") / (100 - REPLACE(inv.discountvalue,\"%\",\"\"))),inv.discountvalue))/totvalue),0),0)* IF(tx.taxid = 0 OR IFNULL(tx.taxtype,0) != 3,1,(inv.totvalue - inv.totvalue * (REPLACE(tx.taxvalue,\"%\",\"\") / (100 + REPLACE(tx.taxvalue,\"%\",\"\"))))/inv.totvalue)";

                // With "Y", cost is the quantity-weighted average of all purchase lines for the
                // item, rounded to 2 places before and after the factor. With no itemids, every
                // item is updated, and an item with no purchases gets cost 0.
                if (disVal.Split('-')[0].Trim().Equals("Y"))
                {
                    cmdtemp.CommandText = " UPDATE items AS i SET itemcost = ROUND(" + NewVal.ToString() + " * ROUND(" +
                        Environment.NewLine + " (SELECT ifnull(Sum(ifnull(idet.quantity,0) * ifnull(" + ValNoTax + ",0))/sum(ifnull(idet.quantity,0)),0) " +
                        Environment.NewLine + " FROM invoicesdet AS idet LEFT JOIN invoices AS inv ON inv.invoiceid = idet.theinvoiceid  " +
                         Environment.NewLine + " LEFT JOIN discounts AS disc ON disc.discountid = inv.discountid " +
                         Environment.NewLine + " LEFT JOIN taxes AS tx ON tx.taxid = inv.taxid " +
                         Environment.NewLine + " WHERE inv.invoicetype IN ('Buy') AND inv.manualid != '***' AND " +
                        Environment.NewLine + " idet.theitemid = i.itemid) ,2),2) " +
                        Environment.NewLine + (String.IsNullOrWhiteSpace(itemids) ? "" : " WHERE itemid IN (" + AddItemIdParameters(itemids, cmdtemp) + ") ");
                }
                else
                {
                    // Otherwise cost comes from one invoice only, so a missing item list leaves
                    // everything unchanged rather than touching every item.
                    if (String.IsNullOrWhiteSpace(itemids))
                        return;
                    // The subquery must return a single row. An invoice holding the same item on
                    // two lines makes it fail, and the empty catch below then swallows the error
                    // so no cost changes.
                    cmdtemp.CommandText = " UPDATE items AS i SET itemcost = ROUND ( (" + NewVal.ToString() + " *IFNULL((" +
                        Environment.NewLine + " SELECT " + ValNoTax + " FROM invoicesdet as idet JOIN invoices AS inv ON inv.invoiceid = idet.theinvoiceid  LEFT JOIN discounts AS disc ON disc.discountid = inv.discountid " +
                        Environment.NewLine + " LEFT JOIN taxes AS tx ON tx.taxid = inv.taxid " +
                        Environment.NewLine + " WHERE idet.theinvoiceid = ?invid and idet.theitemid = i.itemid AND inv.invoicetype IN ('Buy') AND inv.manualid != '***'  ),0)),2)" +
                        Environment.NewLine + (String.IsNullOrWhiteSpace(itemids) ? "" : " WHERE i.itemid IN (" + AddItemIdParameters(itemids, cmdtemp) + ") ");
                    // ?invid is added after the item parameters. MySQL parameters bind by name, so
                    // their order in the collection does not matter.
                    cmdtemp.Parameters.Add(new MySqlParameter("?invid", invid ?? ""));
                }
                cmdtemp.ExecuteNonQuery();
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Each id becomes its own named parameter (?itemid0, ?itemid1, ...) with whitespace and
        /// surrounding quotes stripped. Callers may pass "'a','b'" or "a,b" and get the same
        /// result. Returns the placeholder list for an IN clause.
        /// </summary>
        private static string AddItemIdParameters(string itemids, MySqlCommand cmd)
        {
            string[] ids = itemids.Split(',');
            string[] names = new string[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                names[i] = "?itemid" + i;
                cmd.Parameters.Add(new MySqlParameter(names[i], ids[i].Trim().Trim('\'', '"')));
            }
            return string.Join(",", names);
        }
    }
}
