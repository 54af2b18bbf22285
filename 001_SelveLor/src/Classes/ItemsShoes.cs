/*
 * Stores and reads the itemshoes rows that link a reference item (RefItemId) to its component
 * items, each with a per-unit quantity, a color code and an active flag, and turns those rows into
 * invoice lines and order summaries. Every method runs its SQL through a shared static command,
 * MySQLClass.cmd1 (retreiveInvItemsShoes uses MySQLClass.cmd3), clearing its parameters before
 * setting new text, so one call must finish and close its reader before the next starts.
 * retreiveInvItemsShoes walks a reference item's components, asks InvoicesDet.GetShoesItemCosts
 * for quantity/price pairs, and appends negative-quantity detail lines to the caller's list.
 * AddToDataTable and RetreiveDTMoneyShoesOrder read per-order totals from orders or invoices for
 * display. MySqlException is swallowed everywhere, so failures show up only as false, an empty
 * string, an empty or null list, or no grid rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// One itemshoes row: component item theItemId used by reference item RefItemId, needing
    /// Quantity units per unit of the reference item.
    /// </summary>
    public class ItemsShoes
    {
        public string theItemId { get; set; }
        public double Quantity { get; set; }
        public string SColor { get; set; }
        /// <summary>
        /// Only rows with State true are listed by retreiveItemsShoesItems; the other queries
        /// ignore it.
        /// </summary>
        public bool State { get; set; }
        /// <summary>
        /// Left null by the constructor; insert and update send an empty string in that case.
        /// </summary>
        public string RefItemId { get; set; }
        

        

         
        public ItemsShoes()
        {
            theItemId = "";
            SColor = "";
            Quantity = 0;
            State = false;
        }

        /// <summary>
        /// return insertion status
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // Quantity and State go into the SQL as literals; bool.ToString gives True or
                // False, which MySQL reads as boolean. VALUES has no column list, so it relies on
                // the table's column order being theItemId, Quantity, SColor, State, RefItemId,
                // the same order retreiveItemsShoes reads back by index.
                MySQLClass.cmd1.CommandText = "INSERT INTO itemshoes VALUES (@theItemId,'" + Quantity.ToString() + "',@SColor, " + State.ToString() + ", @RefItemId);";
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@SColor", SColor ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                // True means the statement ran; the number of affected rows is not checked.
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // theItemId appears in both SET and WHERE, so the row is matched on the pair
                // (theItemId, RefItemId) and only Quantity, SColor and State actually change. If
                // no row matches, nothing is written and the method still returns true.
                MySQLClass.cmd1.CommandText = "UPDATE itemshoes SET theItemId = @theItemId, Quantity = '" + Quantity.ToString() + "', SColor = @SColor, State = " + State.ToString() + " WHERE theItemId = @theItemId AND RefItemId = @RefItemId; ";
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@SColor", SColor ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {

            }
            return false;
        }

        public static bool delete(string theitemid)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // The argument is matched against RefItemId, so this removes every component row
                // of that reference item, not a single component.
                MySQLClass.cmd1.CommandText = "Delete from itemshoes WHERE RefItemId = @RefItemId; ";
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", theitemid ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {

            }
            return false;
        }
        /// <summary>
        /// Builds one display string with the item names of the active components of RefItemId,
        /// sorted by name, by joining items.itemstring through itemshoes.theitemid. Returns an
        /// empty string when there are none or on a database error.
        /// </summary>
        public static string retreiveItemsShoesItems(string RefItemId)
        {
            string str = "";
            MySqlDataReader rd = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "SELECT i.itemstring FROM itemshoes AS its JOIN items AS i ON i.itemid = its.theitemid WHERE state = TRUE AND RefItemId = @RefItemId Order By i.ItemString;";
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");
                rd = MySQLClass.cmd1.ExecuteReader();
                while (rd.Read())
                {
                    // Each name is followed by the separator, so the trailing separator has to be
                    // cut after the loop.
                    str += rd.GetValue<string>(0) + "   ,   ";
                }
                if (!String.IsNullOrWhiteSpace(str))
                    str = str.Substring(0, str.Length - 4);
            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (rd != null) rd.Close();
            }
            return str;
        }

        /// <summary>
        /// Returns every component row of RefItemId ordered by theitemid, active or not; the list
        /// is empty when none exist or the query fails.
        /// </summary>
        public static List<ItemsShoes> retreiveItemsShoes(string RefItemId)
        {
            List<ItemsShoes> LISTS = new List<ItemsShoes>();
            MySqlDataReader rd = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "SELECT * FROM itemshoes WHERE RefItemId = @RefItemId ORDER BY theitemid;";
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");
                rd = MySQLClass.cmd1.ExecuteReader();
                while (rd.Read() )
                {

                    ItemsShoes itshoes = new ItemsShoes();
                    // Columns are read by position 0 to 4, so this depends on the table column
                    // order used by insert.
                    itshoes.theItemId= rd.GetValue<string>(0);
                    itshoes.Quantity= rd.GetDouble(1);
                    itshoes.SColor = rd.GetValue<string>(2);
                    itshoes.State= rd.GetBoolean(3);
                    itshoes.RefItemId = rd.GetValue<string>(4);
                    LISTS.Add(itshoes);
                    
                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (rd != null) rd.Close();
            }
            return LISTS;
        }


        /// <summary>
        /// Expands reference item RefItemId into consumption lines for its components, added to
        /// listInvoicesDet. Components of type a_Shoes_C are scaled by CQuant; a_Shoes_SC,
        /// a_Shoes_S and a_store by SQuant. With breakme true the result is either the first
        /// problem text from GetShoesItemCosts or the total cost as a string; with breakme false it
        /// is the collected problem messages, empty on success. Each message is prefixed with Col4
        /// and GlobalVars.SEPR2 and ends with "||".
        /// </summary>
        public static string retreiveInvItemsShoes(List<InvoicesDet> listInvoicesDet, double SQuant, double CQuant, string SSize, double Col4,string defColor, long SellInvoiceId, int StoreId,string RefItemId , string AccId, bool breakme = true,bool AddIfBreaked = false)
        {
            string str = "";
            string err = "";
            List<InvoicesDet> ItemList = new List<InvoicesDet>();
            MySqlDataReader rd = null;
            try
            {
                MySQLClass.cmd3.Parameters.Clear();
                MySQLClass.cmd3.CommandText = "SELECT its.theItemId,its.Quantity,its.SColor,its.RefItemId,i.itemtype as 'ItemType' FROM itemshoes as its " +
                    "join items as i on i.itemid = its.theItemId WHERE its.RefItemId = @RefItemId;";
                MySQLClass.cmd3.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");
                rd = MySQLClass.cmd3.ExecuteReader();
                // Receives (quantity, price) pairs from GetShoesItemCosts for the current
                // component; the code uses Item1 as the quantity and Item2 as the unit price.
                // Cleared at the start of each row.
                List<Tuple<double, double>> TupleList = new List<Tuple<double, double>>();
                // Running total over all components, so the value returned at the end is the cost
                // of the whole reference item.
                double Cost = 0;
                // A reference item with no component rows returns this two-part message at once,
                // whatever breakme is.
                if (!rd.HasRows)
                {
                    err =
                        Col4.ToString() + GlobalVars.SEPR2 +
                        "الصنف " + SelveLor.Global.Functions.GetVal("ItemString", "items", "itemid", RefItemId) + "||" +
                        Col4.ToString() + GlobalVars.SEPR2 +
                        "قم بإدخال المواد الخام اللازمة في تعريف الصنف";
                    return err;
                }
                string Itype = "";
                double QUANT = 0;
                // Color and QUANT are kept between rows: a component whose type sets neither
                // reuses the previous row's values, and QUANT is 0 if no earlier row has set it.
                string Color = defColor;
                while (rd.Read())
                {
                    TupleList.Clear();
                    Itype = rd.GetValue<string>(rd.GetOrdinal("ItemType"));
                    if (Itype.Equals("a_Shoes_SC") || Itype.Equals("a_Shoes_C"))
                    {
                        string scol = rd.GetValue<string>(rd.GetOrdinal("SColor"));
                        // An SColor of -1 means take the caller's default color; any other value
                        // is an id looked up in notestypes to get the color text.
                        if (scol == "-1")
                            Color = defColor;
                        else
                            Color = SelveLor.Global.Functions.GetVal("NotesTypesString", "notestypes", "NotesTypesid", scol);
                    }
                    if (Itype.Equals("a_Shoes_C"))
                        QUANT = CQuant;
                    else if (Itype.Equals("a_Shoes_SC") || Itype.Equals("a_Shoes_S") || Itype.Equals("a_store"))
                        QUANT = SQuant;
                    // The requested quantity is the per-unit component quantity times the order
                    // quantity; for example 2 per pair with SQuant 10 asks for 20. A non-empty
                    // return is treated as a problem message.
                    str = InvoicesDet.GetShoesItemCosts(TupleList,Itype, 0, SSize.ToString(), Color, SellInvoiceId, rd.GetValue<string>(0), rd.GetDouble(1) * QUANT, StoreId, AccId);
                    if (!String.IsNullOrWhiteSpace(str))
                    {
                        if (breakme)
                        {
                            // Stops at the first problem; lines already built for earlier
                            // components are still added at the end, and the message becomes the
                            // return value.
                            break;
                        }
                        else
                        {
                            err += 
                                Col4.ToString() + GlobalVars.SEPR2 +
                                str + "||";
                            if (AddIfBreaked)
                            {
                                // With AddIfBreaked the full required quantity is still written as
                                // one line at price 0, so it adds nothing to Cost; otherwise the
                                // component is skipped.
                                TupleList.Add(new Tuple<double, double>(rd.GetDouble(1) * QUANT, 0));
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                    if (Itype.Equals("a_Shoes_C"))
                    {
                        // An a_Shoes_C component is added only once per Col4 and color: if the
                        // caller's list already holds such a line, this row adds nothing.
                        // Items.retreiveItemType is called for each entry checked.
                        InvoicesDet invdet = listInvoicesDet.FirstOrDefault(it => Items.retreiveItemType(it.theItemId).Equals("a_Shoes_C") && it.Col4 == Col4 && it.Color.Equals(Color));
                        if (invdet != null)
                        {
                            str =Cost.ToString();
                            continue;
                        }
                    }
                    foreach (Tuple<double, double> tupleitem in TupleList)
                    {
                        InvoicesDet invoiceListDet = new InvoicesDet();
                        invoiceListDet.theItemId = rd.GetValue<string>(0);
                        // Consumption is stored as a negative quantity. For example the pair (20,
                        // 3.5) gives Quantity -20 and Price 3.5 and adds 70 to Cost.
                        invoiceListDet.Quantity = Math.Abs(tupleitem.Item1) * -1;
                        invoiceListDet.Price = tupleitem.Item2;
                        invoiceListDet.StoreId = StoreId;
                        invoiceListDet.Status = "B";
                        invoiceListDet.Col4 = Col4;
                        if (Itype.Equals("a_Shoes_SC"))
                        {
                            // Size-based types also keep the positive quantity in Col1 together
                            // with the size.
                            invoiceListDet.Col1 = Math.Abs(invoiceListDet.Quantity);
                            invoiceListDet.Size = SSize.ToString();
                            invoiceListDet.Col6 = "";
                            invoiceListDet.Col5 = "";
                            // The color shown is a localized label joined to the component color
                            // with GlobalVars.SEP; a_Shoes_S uses only the label.
                            invoiceListDet.Color = SelveLor.Global.Functions.getLangStr("Walnut") + GlobalVars.SEP + Color;
                        }
                        else if (Itype.Equals("a_Shoes_S"))
                        {
                            invoiceListDet.Col1 = Math.Abs(invoiceListDet.Quantity);
                            invoiceListDet.Size = SSize.ToString();
                            invoiceListDet.Col6 = "";
                            invoiceListDet.Col5 = "";
                            invoiceListDet.Color = SelveLor.Global.Functions.getLangStr("Walnut");
                        }
                        else if (Itype.Equals("a_Shoes_C"))
                        {
                            invoiceListDet.Col6 = "";
                            invoiceListDet.Col5 = "";
                            invoiceListDet.Color = Color;

                        }
                        Cost = Cost + tupleitem.Item1 * tupleitem.Item2;
                        ItemList.Add(invoiceListDet);
                    }
                    str = Cost.ToString();
                }
                // New lines reach the caller's list only here, after the loop, so a MySqlException
                // during the loop leaves listInvoicesDet unchanged.
                listInvoicesDet.AddRange(ItemList);
            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (rd != null) rd.Close();
            }
            // In break mode the caller receives str, which may be a problem message or the cost
            // figure; the caller has to tell the two apart.
            if (breakme)
                err = str;
            return err;

        }

        /// <summary>
        /// Returns a flat list of nine strings per result row: order label, account name, four
        /// count totals, order or invoice id, item id and barcode. FromOrder true reads orders and
        /// ordersdet; false reads invoices whose detail col5 holds the order id. Returns null if
        /// the query fails before the list is created.
        /// </summary>
        public static List<string> AddToDataTable(string OrderId, bool FromOrder = true)
        {
            List<string> list = null;
            MySqlDataReader rd = null;
            try
            {
                string sql = "";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@OrderId", OrderId ?? "");
                if(FromOrder)
                {
                // The four subqueries total col1 and col3 * col1 over the order's detail lines,
                // split by text matched in the color column; the last total is the sum of the
                // first and third.
                sql = "SELECT DISTINCT CONCAT('" + Global.Functions.getLangStr("Order") + " " + Global.Functions.getLangStr("Number") + " ', @OrderId)"
                + ",ac.accountstring " +
                " ,(SELECT IFNULL(SUM(det1.col1),0) FROM ordersdet AS det1 WHERE theorderid = @OrderId AND color LIKE '%جوز%') AS 'ع جواز' " +
                " ,(SELECT IFNULL(SUM(det1.col1),0) FROM ordersdet AS det1 WHERE theorderid = @OrderId AND col3 != '0' AND color LIKE '%طقم%') AS 'ع أطقم' " +
                " ,(SELECT IFNULL(SUM(det1.col3 * det1.col1),0) FROM ordersdet AS det1 WHERE theorderid = @OrderId AND color LIKE '%طقم%') AS 'ي كلي' " +
                " ,((SELECT IFNULL(SUM(det1.col1),0) FROM ordersdet AS det1 WHERE theorderid = @OrderId AND color LIKE '%جوز%') + (SELECT IFNULL(SUM(det1.col3 * det1.col1),0) FROM ordersdet AS det1 WHERE theorderid = @OrderId AND color LIKE '%طقم%')) AS 'العدد الكلي' " +
                " ,i.orderid,det.theitemid,it.barcode " +
                " FROM orders AS i JOIN ordersdet AS det ";
                // This text is kept in sql so it can be reused against the archive tables below.
                sql += " ON i.orderid = det.theorderid " +
                " JOIN accounts AS ac ON ac.accountid = i.theaccountid " +
                " JOIN items as it on it.itemid = det.theitemid " +
                " WHERE theorderid = @OrderId ;";
                MySQLClass.cmd1.CommandText = sql;
                }
                else
                    MySQLClass.cmd1.CommandText = "SELECT DISTINCT CONCAT('" + Global.Functions.getLangStr("Order") + " " + Global.Functions.getLangStr("Number") + " ', @OrderId)"
                + ",ac.accountstring " +
                " ,(SELECT IFNULL(SUM(det1.col1),0) FROM invoicesdet AS det1 WHERE col5 = @OrderId AND color LIKE '%جوز%' AND theinvoiceid = invoiceid) AS 'ع جواز' " +
                " ,(SELECT IFNULL(SUM(det1.col1),0) FROM invoicesdet AS det1 WHERE col5 = @OrderId AND col3 != '0' AND color LIKE '%طقم%' AND theinvoiceid = invoiceid) AS 'ع أطقم' " +
                " ,(SELECT IFNULL(SUM(det1.col3 * det1.col1),0) FROM invoicesdet AS det1 WHERE col5 = @OrderId AND color LIKE '%طقم%' AND theinvoiceid = invoiceid) AS 'ي كلي' " +
                " ,((SELECT IFNULL(SUM(det1.col1),0) FROM invoicesdet AS det1 WHERE col5 = @OrderId AND color LIKE '%جوز%' AND theinvoiceid = invoiceid) + (SELECT IFNULL(SUM(det1.col3 * det1.col1),0) FROM invoicesdet AS det1 WHERE col5 = @OrderId AND color LIKE '%طقم%' AND theinvoiceid = invoiceid)) AS 'العدد الكلي' " +
                " ,i.invoiceid,det.theitemid,it.barcode " +
                " FROM invoices AS i JOIN invoicesdet AS det " +
                " ON i.invoiceid = det.theinvoiceid " +
                " JOIN items as it on it.itemid = det.theitemid " +
                " JOIN accounts AS ac ON ac.accountid = i.theaccountid " +
                " WHERE col5 = @OrderId ; ";
                rd = MySQLClass.cmd1.ExecuteReader();
                if (FromOrder)
                {
                    
                    if(!rd.HasRows )
                    {
                        rd.Close();
                        // If the live order has no rows, the same query is run on the archive
                        // tables. The replacements match only because every table name in sql has
                        // a space on both sides; the @OrderId parameter stays bound because
                        // parameters are not cleared.
                        MySQLClass.cmd1.CommandText = sql.Replace(" orders ", " archivedorders ").Replace(" ordersdet ", " archivedordersdet ");
                        rd = MySQLClass.cmd1.ExecuteReader();
                    }
                }
                list = new List<string>();
                while (rd.Read())
                {
                    // The nine columns are taken in SELECT order for each row; with several detail
                    // items the list repeats the same totals for each.
                    list.Add(rd.GetValue<string>(0));
                    list.Add(rd.GetValue<string>(1));
                    list.Add(rd.GetValue<string>(2));
                    list.Add(rd.GetValue<string>(3));
                    list.Add(rd.GetValue<string>(4));
                    list.Add(rd.GetValue<string>(5));
                    list.Add(rd.GetValue<string>(6));
                    list.Add(rd.GetValue<string>(7));
                    list.Add(rd.GetValue<string>(8));
                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (rd != null) rd.Close();
            }
            return list;
        }

        /// <summary>
        /// Appends one grid row per order or invoice linked to money document MoneyId through
        /// invoicesdata rows of type ShoesOrdersForm. The filter det.detid = 1 keeps only the first
        /// detail line, so each linked order gives one row. dgv needs room for a row number plus
        /// the eleven selected columns.
        /// </summary>
        public static void RetreiveDTMoneyShoesOrder(List<string> AddBarcode, DataGridView dgv, string MoneyId, bool FromOrder = true)
        {
            MySqlDataReader rd = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@MoneyId", MoneyId ?? "");
                if(FromOrder)
                MySQLClass.cmd1.CommandText = "SELECT idata.data1 AS 'orderid',idata.data2 AS 'invoiceid',idata.data3 AS 'invorderid',det.theitemid,"
                    + "CONCAT('" + Global.Functions.getLangStr("Order") + " " + Global.Functions.getLangStr("Number") + " ',idata.data1),it.barcode,ac.accountstring " + Environment.NewLine +
                " ,(SELECT IFNULL(SUM(det1.col1),0) FROM ordersdet AS det1 WHERE theorderid = idata.data1 AND color LIKE 'جوز%') AS 'ع جواز' " + Environment.NewLine +
                " ,(SELECT IFNULL(COUNT(det1.col3),0) FROM ordersdet AS det1 WHERE theorderid = idata.data1 AND col3 != '0' AND color LIKE 'طقم%') AS 'ع أطقم' " + Environment.NewLine +
                " ,(SELECT IFNULL(SUM(det1.col3 * det1.col1),0) FROM ordersdet AS det1 WHERE theorderid = idata.data1 AND color LIKE 'طقم%') AS 'ي كلي'  " + Environment.NewLine +
                " ,((SELECT IFNULL(SUM(det1.col1),0) FROM ordersdet AS det1 WHERE theorderid = idata.data1 AND color LIKE 'جوز%') + (SELECT IFNULL(SUM(det1.col3 * det1.col1),0) FROM ordersdet AS det1 WHERE theorderid = idata.data1 AND color LIKE 'طقم%')) AS 'العدد الكلي' " + Environment.NewLine +
                " FROM orders AS i JOIN ordersdet AS det ON i.orderid = det.theorderid " + Environment.NewLine +
                " JOIN accounts AS ac ON ac.accountid = i.theaccountid " + Environment.NewLine +
                " JOIN invoicesdata AS idata ON i.orderid = idata.data1 AND idata.itype = 'ShoesOrdersForm' " + Environment.NewLine +
                " JOIN items AS it ON it.itemid = det.theitemid " + Environment.NewLine +
                " WHERE idata.theinvoiceid = @MoneyId AND det.detid = 1; ";
                else
                    MySQLClass.cmd1.CommandText = "SELECT idata.data1 AS 'orderid',idata.data2 AS 'invoiceid',idata.data3 AS 'invorderid',det.theitemid,"
                    + "CONCAT('" + Global.Functions.getLangStr("Order") + " " + Global.Functions.getLangStr("Number") + " ',det.col5),it.barcode,ac.accountstring " + Environment.NewLine +
                " ,(SELECT IFNULL(SUM(det1.col1),0) FROM invoicesdet AS det1 WHERE theinvoiceid = idata.data2 AND color LIKE 'جوز%') AS 'ع جواز' " + Environment.NewLine +
                " ,(SELECT IFNULL(COUNT(det1.col3),0) FROM invoicesdet AS det1 WHERE theinvoiceid = idata.data2 AND col3 != '0' AND color LIKE 'طقم%') AS 'ع أطقم' " + Environment.NewLine +
                " ,(SELECT IFNULL(SUM(det1.col3 * det1.col1),0) FROM invoicesdet AS det1 WHERE theinvoiceid = idata.data2 AND color LIKE 'طقم%') AS 'ي كلي'  " + Environment.NewLine +
                " ,((SELECT IFNULL(SUM(det1.col1),0) FROM invoicesdet AS det1 WHERE theinvoiceid = idata.data2 AND color LIKE 'جوز%') + (SELECT IFNULL(SUM(det1.col3 * det1.col1),0) FROM invoicesdet AS det1 WHERE theinvoiceid = idata.data2 AND color LIKE 'طقم%')) AS 'العدد الكلي' " + Environment.NewLine +
                " FROM invoices AS i JOIN invoicesdet AS det ON i.invoiceid = det.theinvoiceid " + Environment.NewLine +
                " JOIN accounts AS ac ON ac.accountid = i.theaccountid " + Environment.NewLine +
                " JOIN invoicesdata AS idata ON i.invoiceid = idata.data2 AND idata.itype = 'ShoesOrdersForm' " + Environment.NewLine +
                " JOIN items AS it ON it.itemid = det.theitemid " + Environment.NewLine +
                " WHERE idata.theinvoiceid = @MoneyId AND det.detid = 1; ";
                rd = MySQLClass.cmd1.ExecuteReader();
                // Row numbers continue from the grid's current row count; with 3 existing rows the
                // new ones are numbered 4, 5 and so on.
                int ROWS = dgv.Rows.Count;
                while (rd.Read())
                {
                    ROWS++;
                    // Column 2 is idata.data3, the value selected as invorderid; it is what gets
                    // added to AddBarcode.
                    AddBarcode.Add(rd.GetValue<string>(2));
                    dgv.Rows.Add(ROWS
                        , rd.GetValue<string>(0), rd.GetValue<string>(1), rd.GetValue<string>(2), rd.GetValue<string>(3), rd.GetValue<string>(4), rd.GetValue<string>(5)
                    , rd.GetValue<string>(6), rd.GetValue<string>(7), rd.GetValue<string>(8), rd.GetValue<string>(9), rd.GetValue<string>(10));
                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (rd != null) rd.Close();
            }
        }
    }


}
