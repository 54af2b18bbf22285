/*
 * Computes item quantities, costs and earnings from the invoice detail table, and checks an item's
 * name and cost for validity. Each query method clears and refills the parameters of one
 * MySqlCommand, sets its text, reads one row or a set of rows, and closes the reader before
 * returning. That command is the static MySQLClass.cmd1 unless a static overload is handed another
 * one, so calls must not overlap on the same command. Quantity sums can leave out one invoice or
 * keep to one store, so a caller can measure stock apart from the invoice being edited. Cost
 * methods look only at Buy or ReturnSell detail rows whose Quantity minus used is above zero, and
 * weight prices by that free quantity.
 */
using System;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using System.Data;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Data.Sql;
using SelveLor.Classes;
using Newtonsoft.Json;
using Ionic.Zip;
using Newtonsoft.Json.Linq;

namespace SelveLor.Classes
{
    public partial class Items: ICloneable
    {
        /// <summary>
        /// Returns an empty string when the item passes, otherwise one newline-terminated message
        /// per failed rule: a blank or whitespace-only ItemString, or a negative ItemCost. A cost
        /// of exactly zero passes, so callers can test the result for emptiness.
        /// </summary>
        public string checkValidationErrors()
        {
            string msg = "";
            if (string.IsNullOrWhiteSpace(this.ItemString)) msg += "لا يمكن أن يكون إسم الصنف فارغاً.\n";
            if (this.ItemCost < 0) msg += "لا يمكن أن يكون سعر الصنف أقل من صفر.\n";
            return msg;
        }
        public int getItemCount()
        {
            // Stays 0 when SUM yields NULL, which happens when no detail row matches the item.
            int count = 0;
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@itemId", this.ItemId);
            // Item type "a_al" is counted from Col1 and "a_store" from Quantity. Any other type
            // returns 0 without running a query.
            if (this.ItemType.Equals("a_al"))
                Classes.Database.MySQLClass.cmd1.CommandText = " SELECT SUM(Col1) FROM invoicesdet WHERE theItemId=@itemId;";
            else if (this.ItemType.Equals("a_store"))
                Classes.Database.MySQLClass.cmd1.CommandText = " SELECT SUM(Quantity) FROM invoicesdet WHERE theItemId=@itemId;";
            else
                return count;
            MySqlDataReader myreader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            if (myreader.Read())
            {
                if (!(myreader.IsDBNull(0)))
                    count = myreader.GetInt32(0);
            }
            myreader.Close();
            return count;
        }
        /// <summary>
        /// Sums Quantity over this item's detail rows on every invoice except InvoiceId. A storeId
        /// of 0 means all stores. For example, with 5 units on invoice 10 and 3 on invoice 11,
        /// calling with InvoiceId 10 returns 3.
        /// </summary>
        public double getItemCountWithout(long InvoiceId, int storeId = 0)
        {
            double count = 0;
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@itemId", this.ItemId);
            Classes.Database.MySQLClass.cmd1.CommandText =
                " SELECT SUM(Quantity) FROM invoicesdet " + System.Environment.NewLine +
                " WHERE theItemId = @itemId " + System.Environment.NewLine +
                " AND theInvoiceId <> '" + InvoiceId.ToString() + "' " + System.Environment.NewLine +
                (storeId == 0 ? " " : " AND StoreId = '" + storeId.ToString() + "' ") + System.Environment.NewLine +
                ";";
            MySqlDataReader myreader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            if (myreader.Read())
            {
                if (!(myreader.IsDBNull(0)))
                    count = myreader.GetDouble(0);
            }
            myreader.Close();
            return count;
        }
        /// <summary>
        /// Works like getItemCountWithout but also matches color and size as substrings through
        /// LIKE '%value%', so "Red" also matches "Dark Red". A null or empty color or size becomes
        /// the pattern '%%', which matches every non-NULL value and so removes that filter.
        /// </summary>
        public double getShoesCountWithout(long InvoiceId, int storeId = 0, string color = "", string size = "")
        {
            double count = 0;
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@itemId", this.ItemId);
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@color", color ?? "");
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@size", size ?? "");
            Classes.Database.MySQLClass.cmd1.CommandText =
                " SELECT SUM(Quantity) " +
                " FROM invoicesdet " +
                " WHERE theItemId= @itemId " +
                " AND theInvoiceId <> " + InvoiceId.ToString() + " " +
                " AND color LIKE CONCAT('%', @color, '%') " +
                " AND size LIKE CONCAT('%', @size, '%') " +
                (storeId == 0 ? " " : " AND StoreId = " + storeId.ToString()) +
                " ; ";
            MySqlDataReader myreader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            if (myreader.Read())
            {
                if (!(myreader.IsDBNull(0)))
                    count = myreader.GetDouble(0);
            }
            myreader.Close();
            return count;
        }
        /// <summary>
        /// Static form of getShoesCountWithout that takes the item id as an argument instead of
        /// reading ItemId, so no Items instance is needed.
        /// </summary>
        public static double getShoesCountWithout1(long InvoiceId, string ItemId, int storeId = 0, string color = "", string size = "")
        {
            double count = 0;
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@itemId", ItemId);
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@color", color ?? "");
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@size", size ?? "");
            Classes.Database.MySQLClass.cmd1.CommandText =
                " SELECT SUM(Quantity) " +
                " FROM invoicesdet " +
                " WHERE theItemId= @itemId " +
                " AND theInvoiceId <> " + InvoiceId.ToString() + " " +
                " AND color LIKE CONCAT('%', @color, '%') " +
                " AND size LIKE CONCAT('%', @size, '%') " +
                (storeId == 0 ? " " : " AND StoreId = " + storeId.ToString()) +
                " ; ";
            MySqlDataReader myreader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            if (myreader.Read())
            {
                if (!(myreader.IsDBNull(0)))
                    count = myreader.GetDouble(0);
            }
            myreader.Close();
            return count;
        }
        /// <summary>
        /// BeforeId is the comparison operator placed between theInvoiceId and InvoiceId. The
        /// default "&lt;&gt;" sums every invoice but this one, and "&lt;" sums only invoices with
        /// lower ids. A non-empty UnitId keeps only rows whose spcol8 equals it. A non-null cmd1
        /// runs the query on that command instead of the shared one.
        /// </summary>
        public static double getItemCountWithout(long InvoiceId, string itemID, int storeId = 0, string UnitId = "", string BeforeId = "<>", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = Database.MySQLClass.cmd1;
            double count = 0;
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@itemId", itemID);
            cmd1.Parameters.AddWithValue("@unitId", UnitId);
            cmd1.CommandText = " SELECT SUM(Quantity) FROM invoicesdet " +
                    " WHERE theItemId= @itemId " +
                    " AND theInvoiceId " + BeforeId + " " + InvoiceId.ToString() + (UnitId == "" ? " " : " AND spcol8 = @unitId") +
                    (storeId == 0 ? " " : " AND StoreId = " + storeId.ToString()) +
                    " ;";
            MySqlDataReader myreader = cmd1.ExecuteReader();
            if (myreader.Read())
            {
                if (!(myreader.IsDBNull(0)))
                    count = myreader.GetDouble(0);
            }
            myreader.Close();
            return count;
        }
        /// <summary>
        /// Returns {Quantity, Price} of the invoice's first detail row, ordered by invoice id and
        /// then detid, and optionally filtered by item and store. Both values stay 0 when no row is
        /// found or its Quantity is NULL. A blank itemID drops the item filter, so the invoice's
        /// first row of any item is used.
        /// </summary>
        public static double[] getFirstItemCount(string InvoiceId, string itemID, int storeId = 0, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = Database.MySQLClass.cmd1;
            double[] count = new double[2];
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@itemId", itemID);
            cmd1.Parameters.AddWithValue("@invoiceId", InvoiceId);
            cmd1.CommandText = " SELECT Quantity,Price FROM invoicesdet WHERE " +
                                (String.IsNullOrWhiteSpace(itemID) ? " " : " theItemId = @itemId AND ") +
                                " theInvoiceId = @invoiceId" +
                                (storeId == 0 ? " " : " AND StoreId = " + storeId.ToString()) +
                                " ORDER BY theinvoiceid,detid LIMIT 1; ";
            MySqlDataReader myreader = cmd1.ExecuteReader();
            if (myreader.Read())
            {
                if (!(myreader.IsDBNull(0)))
                {
                    count[0] = myreader.GetDouble(0);
                    count[1] = myreader.GetDouble(1);
                }
            }
            myreader.Close();
            return count;
        }
        /// <summary>
        /// Gives the same sum as the static getItemCountWithout with its default operator and no
        /// unit filter: all invoices except InvoiceId.
        /// </summary>
        public static double getItemCountWithout1(long InvoiceId, string itemid, int storeId = 0,MySqlCommand cmd1=null)
        {
            if (cmd1 == null)
                cmd1 = Database.MySQLClass.cmd1;
            double count = 0;
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@itemId", itemid);
            cmd1.CommandText = " SELECT SUM(Quantity) FROM invoicesdet " +
                    " WHERE theItemId= @itemId " +
                    " AND theInvoiceId <> " + InvoiceId.ToString() +
                    (storeId == 0 ? " " : " AND StoreId = " + storeId.ToString()) +
                    " ; ";
            MySqlDataReader myreader = cmd1.ExecuteReader();
            if (myreader.Read())
            {
                if (!(myreader.IsDBNull(0)))
                    count = myreader.GetDouble(0);
            }
            myreader.Close();
            return count;
        }
        public static double getItemCountWithoutDate(string itemid, string Date = "", string sign = "=", string Sell = "")
        {
            double count = 0;
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@itemId", itemid);
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@date", Date);
            Classes.Database.MySQLClass.cmd1.CommandText = "SELECT IFNULL(SUM(Quantity),0) FROM invoicesdet" +
                    " JOIN invoices ON invoiceid = theinvoiceid " +
                    " WHERE " + (string.IsNullOrWhiteSpace(Date) ? " " : " DATE(invoicedate) " + sign + " DATE(@date) AND ") +
                    Sell + " theItemId= @itemId" +
                    " ; ";
            MySqlDataReader myreader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            if (myreader.Read())
            {
                if (!(myreader.IsDBNull(0)))
                    count = myreader.GetDouble(0);
            }
            myreader.Close();
            return count;
        }

        /// <summary>
        /// Returns the price of the item's free stock, weighted by free quantity, in one SQL
        /// aggregate. For example, 4 free units at 10 and 1 free unit at 20 give (40 + 20) / 5 =
        /// 12. IFNULL yields 0 when nothing is free. storeId 0 or below covers all stores.
        /// </summary>
        public static double getFIFOCost(string itemId, long storeId = 0)
        {
            MySqlDataReader myreader = null;
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@itemId", itemId);
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@storeId", storeId);
            Classes.Database.MySQLClass.cmd1.CommandText =
                "SELECT IFNULL(SUM(det.Price * (det.Quantity - det.used))/SUM(det.Quantity - det.used),0) AS 'free' " +
                " FROM invoicesdet AS det " +
                " LEFT JOIN invoices AS invoice ON det.theInvoiceId = invoice.InvoiceId " +
                " WHERE (det.Quantity - det.used) > 0 AND det.theItemId = @itemId " +
                (storeId > 0 ? "AND det.StoreId = @storeId " : "") +
                "AND (invoice.InvoiceType = 'Buy' OR invoice.InvoiceType='ReturnSell');";
            // Any exception is swallowed and the method returns 0. The finally block closes the
            // reader on every path, including the early return inside the if.
            try
            {
                myreader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
                if (myreader.Read())
                {
                    return myreader.GetDouble(0);
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                if (myreader != null)
                    myreader.Close();
            }

            return 0;
        }
        /// <summary>
        /// Gets the average price of the item's quantity that is still free.
        /// </summary>
        /// <param name="itemId">The item identifier.</param>
        /// <param name="storeId">The store identifier.</param>
        /// <returns></returns>
        public static double GetPriceOfItem(string itemId, long storeId = 0)
        {
            double price = 0;
            double totalQty = 0;
            double eachQty = 0;
            // Computes in C# the same weighted average that getFIFOCost computes in SQL: the sum
            // of price × free quantity over the sum of free quantities.
            var items = GetPriceAndFreeQuantityAvaliable(itemId, storeId);
            foreach (var item in items)
            {
                totalQty += item.Item2;
                eachQty += item.Item1 * item.Item2;

            }
            // Guards the division. With no free stock, or an empty list after a failed query, the
            // price stays 0.
            if (totalQty > 0)
                price = (eachQty / totalQty);
            return price;
        }
        /// <summary>
        /// Returns one (price, free quantity) tuple per detail row of a Buy or ReturnSell invoice
        /// that still has unused quantity for the item, optionally within one store. The query has
        /// no ORDER BY, so rows come in whatever order the database gives.
        /// </summary>
        public static List<Tuple<double, double>> GetPriceAndFreeQuantityAvaliable(string itemId, long storeId = 0)
        {
            List<Tuple<double, double>> LIFO_table = new List<Tuple<double, double>>();
            string storeCondition = "";
            if (storeId > 0)
            {
                storeCondition = "AND det.StoreId = " + storeId.ToString();
            }
            MySqlDataReader myreader = null;
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@itemId", itemId);
            Classes.Database.MySQLClass.cmd1.CommandText =
                "SELECT det.Price , (det.Quantity - det.used) AS 'free' " +
                " FROM invoicesdet AS det " +
                " LEFT JOIN invoices AS invoice ON det.theInvoiceId = invoice.InvoiceId " +
                " WHERE (det.Quantity - det.used) > 0 AND " +
                " det.theItemId = @itemId " + storeCondition + " AND " +
                " (invoice.InvoiceType = 'Buy' OR invoice.InvoiceType='ReturnSell')";
            try
            {
                myreader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
                while (myreader.Read())
                {
                    double Price = myreader.GetDouble(0);
                    double Qty = myreader.GetDouble(1);
                    Tuple<double, double> second_Item = new Tuple<double, double>(Price, Qty);
                    LIFO_table.Add(second_Item);
                }

                myreader.Close();
            }
            catch (Exception ex)
            {
                if (myreader != null)
                    myreader.Close();
            }
            return LIFO_table;
        }
        /// <summary>
        /// Fills a DataTable whose columns come from selectStr_ItemsEarnings, over invoices,
        /// accounts, items and costsdet joined on their id columns. An empty ItemId returns rows
        /// for all items; any other value keeps only that item's rows.
        /// </summary>
        public static DataTable allItemsEarnings(string ItemId = "")
        {
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@itemId", ItemId);
            Classes.Database.MySQLClass.cmd1.CommandText = selectStr_ItemsEarnings + " FROM invoices,accounts,items,costsdet WHERE " + "theAccountId=AccountId AND " + " theInvoiceId = InvoiceId AND theItemId=ItemId " + (ItemId == "" ? ";" : "AND ItemId=@itemId;");
            MySqlDataAdapter mda = new MySqlDataAdapter(Classes.Database.MySQLClass.cmd1);
            DataTable dt = new DataTable();
            // Fill reads every row into dt, so no reader is left open on cmd1 afterwards.
            mda.Fill(dt);
            return dt;
        }
    }
}
