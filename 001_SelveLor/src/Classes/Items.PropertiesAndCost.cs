/*
 * Holds one stock item's fields with their defaults, and runs bulk maintenance on the items table
 * through the shared MySQLClass.cmd1 command or a command passed in by the caller. UpdateItemsCost
 * reads the cost option and builds one UPDATE statement. That statement derives each item's cost
 * from its purchase invoice lines, net of invoice discounts and included tax. It binds the listed
 * item ids through AddItemIdParameters. These methods swallow every exception, so callers get no
 * signal that a delete or cost update failed.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Threading.Tasks;
using MySql.Data.Types;
using MySql.Data;
using SelveLor.Classes.Database;
using System.Data.Common;

namespace SelveLor.Classes
{
    [Serializable]
    public partial class Items : ICloneable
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
            // Every string field starts empty rather than null; ItemParent defaults to "0" and
            // isActive to 'Y'.
            ItemId = Barcode = ItemUnit = ItemType = prop1 = prop2 = prop3 = prop4 = prop5 = prop6 = prop7 = prop8 = prop9 = "";
            ItemNote = "";
            ItemCost = 0;
            ItemParent = "0";
            isActive = 'Y';
        }
        public object Clone()
        {
            // Shallow copy; the fields declared here are strings, numbers and a char, so the copy
            // shares no mutable object with the source through them.
            return this.MemberwiseClone();
        }
        public static void DeleteAll()
        {
            try
            {
                // Leaves the row whose itemid is '0' in place; any database error is ignored.
                MySQLClass.cmd1.CommandText = "DELETE FROM items where itemid != '0';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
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
        public static void UpdateItemsCost(string itemids = "", string invid = "", MySqlCommand cmdtemp = null)
        {
            try
            {
                if (cmdtemp == null)
                    cmdtemp = MySQLClass.cmd1;
                cmdtemp.Parameters.Clear();
                // The option text takes the form flag-factor, e.g. "Y-1.1": the part before the
                // first '-' picks the mode and the part after it is the cost multiplier.
                string disVal = SystemOptions.GetVal("Item-Costs-Added-Factor").ToString();
                double NewVal = 0.0;
                if (disVal.Contains("-"))
                {
                    double.TryParse(disVal.Split('-')[1], out NewVal);
                }
                // A missing, unparsable, zero or negative factor falls back to 1, which leaves the
                // cost unscaled; "Y" alone gives mode Y with factor 1.
                if (NewVal <= 0)
                {
                    NewVal = 1;
                }
                // Drops a trailing comma, e.g. "12,15," becomes "12,15", so the split in
                // AddItemIdParameters doesn't bind an empty id.
                if (itemids.Trim().EndsWith(","))
                {
                    itemids = itemids.Substring(0, itemids.Length - 1);
                }
                // Per-line unit value. For a type-1 discount the price is scaled by (totvalue +
                // discount)/totvalue, where a percent discount d becomes totvalue*d/(100-d):
                // totvalue 900 with "10%" adds 100, giving factor 1000/900. For a type-3 tax of t
                // percent the value is then multiplied by 100/(100+t), e.g. 15% gives about
                // 0.8696.
                string ValNoTax = "IFNULL(IFNULL(IF(inv.discountid = 0 OR IFNULL(disc.discounttype,0) != 1,idet.price,idet.price * (totvalue + IF(inv.discountvalue LIKE '%\\%%',inv.totvalue * (REPLACE(inv.discountvalue,\"%\",\"\") / (100 - REPLACE(inv.discountvalue,\"%\",\"\"))),inv.discountvalue))/totvalue),0),0)* IF(tx.taxid = 0 OR IFNULL(tx.taxtype,0) != 3,1,(inv.totvalue - inv.totvalue * (REPLACE(tx.taxvalue,\"%\",\"\") / (100 + REPLACE(tx.taxvalue,\"%\",\"\"))))/inv.totvalue)";

                // Mode Y uses every Buy invoice line whose manualid isn't '***', and updates every
                // item when no ids are given. Weighted average: 2 at 10 and 3 at 20 give 80/5 =
                // 16, and factor 1.1 then gives 17.6. An item with no such lines gets 0.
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
                    // Outside mode Y only the listed items are recalculated, from their lines on
                    // invoice invid alone; with no ids nothing is updated.
                    if (String.IsNullOrWhiteSpace(itemids))
                        return;
                    // Lines of the invoice holding the same item are combined into a
                    // quantity-weighted average, or a plain average when their quantities sum to 0.
                    cmdtemp.CommandText = " UPDATE items AS i SET itemcost = ROUND ( (" + NewVal.ToString() + " *IFNULL((" +
                        Environment.NewLine + " SELECT IFNULL(SUM(IFNULL(idet.quantity,0) * " + ValNoTax + ")/NULLIF(SUM(IFNULL(idet.quantity,0)),0), AVG(" + ValNoTax + ")) FROM invoicesdet as idet JOIN invoices AS inv ON inv.invoiceid = idet.theinvoiceid  LEFT JOIN discounts AS disc ON disc.discountid = inv.discountid " +
                        Environment.NewLine + " LEFT JOIN taxes AS tx ON tx.taxid = inv.taxid " +
                        Environment.NewLine + " WHERE idet.theinvoiceid = ?invid and idet.theitemid = i.itemid AND inv.invoicetype IN ('Buy') AND inv.manualid != '***'  ),0)),2)" +
                        Environment.NewLine + (String.IsNullOrWhiteSpace(itemids) ? "" : " WHERE i.itemid IN (" + AddItemIdParameters(itemids, cmdtemp) + ") ");
                    // Bound after the item-id parameters. A listed item with no line on that
                    // invoice ends up with cost 0 through the outer IFNULL.
                    cmdtemp.Parameters.Add(new MySqlParameter("?invid", invid ?? ""));
                }
                cmdtemp.ExecuteNonQuery();
            }
            catch (Exception) { }
        }
        private static string AddItemIdParameters(string itemids, MySqlCommand cmd)
        {
            // Each comma-separated id becomes its own parameter ?itemid0, ?itemid1, and so on,
            // with spaces and surrounding quotes stripped. For example "'5', 7" binds "5" and "7"
            // and returns "?itemid0,?itemid1" for the IN list. Names restart at 0 on each call, so
            // it runs once per command after Parameters.Clear.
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
