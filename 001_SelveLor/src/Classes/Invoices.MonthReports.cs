/*
 * Builds sales report data from MySQL through the shared static command MySQLClass.cmd1. Each
 * method sets that command's SQL text, and most also reset and bind its parameters. It then either
 * fills a DataTable through a MySqlDataAdapter or walks a reader row by row. Month_Report pivots
 * per-day sold quantities into a caller-prepared table with one row per item (or parent item) per
 * month. Month_Group_Report, TanksQuantities and AllDeprecatedTransferInv return plain aggregates,
 * and fillInvoiceReportDt loads invoice lines and report parameters for a printed invoice. Prices
 * are masked with "***" unless all three price privileges are "T".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Reporting.WinForms;
using SelveLor.Global;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using SelveLor.Style;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public partial class Invoices : ICloneable
    {
        /// <summary>
        /// Appends rows to dt, which must already have at least 37 columns: 0 is the item name, 1
        /// to 31 are day-of-month quantities, 32 is the quantity total, 33 the price, 34 the value,
        /// 35 the title and 36 the running month total. When group is true, rows are per parent
        /// item and the quantity figures are values.
        /// </summary>
        public static void Month_Report(DataTable dt, string DateFrom, string DateTo, string ItemId, string AccId, bool group = false)
        {
            // Running value of all rows in the current month key, written to column 36 of each row
            // and reset when the month key changes.
            double inv_total = 0;
            // Returns one record per item (or per parent, joined through it1 when group is true)
            // per day: name, day number, absolute quantity to one decimal (quantity times price in
            // group mode), weighted price |sum(price*qty)|/|sum(qty)| (0 when IFNULL catches a
            // zero divisor) and dd, the month number, a dash, then the year. Only Sell and
            // ReturnBuy invoices in the inclusive date range are counted, excluding Manualid
            // '***'. AccId limits items to those the account has on any Buy invoice, of any date.
            // ItemId keeps items whose ItemParent starts with it.
            SelveLor.Classes.Database.MySQLClass.cmd1.CommandText = " SELECT " + (group ? "it1.itemstring" : "it.itemstring") + " AS C1," +
                "DAY(DATE(i.invoicedate)),ROUND(ABS(SUM(idet.quantity " + (group ? "*idet.price" : "") + ")),1) AS 'Quantity'," +
                "IFNULL(ABS(SUM(idet.price*idet.quantity)/ABS(SUM(idet.quantity))),0) AS 'Price',"+
                "CONCAT(MONTH(DATE(i.invoicedate)),'-',YEAR(DATE(i.invoicedate))) AS dd" + Environment.NewLine +
             " FROM items AS it JOIN invoicesdet AS idet ON it.itemid = idet.theitemid " + Environment.NewLine +
             " JOIN invoices AS i ON i.invoiceid = idet.theinvoiceid " + Environment.NewLine +
            (string.IsNullOrWhiteSpace(AccId) ? " " :
            " JOIN (SELECT DISTINCT theitemid FROM invoicesdet JOIN invoices ON theinvoiceid = invoiceid AND theaccountid = @AccId AND invoicetype = 'Buy' ) "+
            " AS res ON res.theitemid = it.itemid ")
            + Environment.NewLine+
            (group?"JOIN items AS it1 ON it1.itemid = it.itemparent":"") +
            Environment.NewLine +
             " WHERE " +
            (string.IsNullOrWhiteSpace(ItemId) ? " " : " it.ItemParent LIKE CONCAT(@ItemId, '%') AND ") +
            "  (i.invoicetype = 'Sell' OR i.invoicetype = 'ReturnBuy') " + Environment.NewLine +
             " AND DATE(i.invoicedate) BETWEEN DATE(@DateFrom) AND DATE(@DateTo) " + Environment.NewLine +
             " AND Manualid != '***' "+ Environment.NewLine +
             " GROUP BY "+(group ? "it.itemparent" : "it.itemid")+ ",DAY(DATE(i.invoicedate)),MONTH(DATE(i.invoicedate)),YEAR(DATE(i.invoicedate)) " + Environment.NewLine +
             " ORDER BY dd," +(group ? "it.itemparent" : "it.itemid")+";" + Environment.NewLine;
            // cmd1 is shared, so earlier parameters are cleared first. All four are bound even
            // when an empty filter leaves its placeholder out of the text.
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@AccId", AccId);
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId);
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@DateFrom", DateFrom);
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@DateTo", DateTo);
          
            // Costs are shown only when all three price privileges equal "T"; otherwise columns 33
            // and 34 get "***".
            bool ShowCosts = GlobalVars.PrivilegesTable["Prices-SeeMachine"].ToString() == "T" &&
                GlobalVars.PrivilegesTable["Prices-SeeBuy"].ToString() == "T" &&
                GlobalVars.PrivilegesTable["Prices-SeeSell"].ToString() == "T";
            // Both keys start empty. Since dd always contains a dash, the first record always
            // differs from them and opens the first row.
            string item = "";
            string SellInvStr="";
            var reader = SelveLor.Classes.Database.MySQLClass.cmd1.ExecuteReader();
            // -1 means no row has been opened yet. rowtotal and rowValue collect quantity and
            // quantity times price for the open row.
            int rowNumber = -1;
            double rowtotal = 0;
            double tempval = 0;
            double itemPrice = 0;
            double rowValue = 0;
            while (reader.Read())
            {
                // A new row starts when either the item name or the month key changes. This works
                // because ORDER BY dd then item delivers each item-month's day records
                // consecutively.
                if (!item.Equals(reader.GetValue<string>(0))|| !SellInvStr.Equals(reader.GetValue<string>(4)))
                {
                    // Finishes the previous row before opening the next. The same steps run again
                    // after the loop for the last row.
                    if (rowNumber >= 0)
                    {
                        dt.Rows[rowNumber][32] = rowtotal;
                        if (ShowCosts)
                        {
                            // In group mode the quantity column already holds value, so rowtotal
                            // itself is the row value.
                            if (group)
                            {
                                dt.Rows[rowNumber][34] = rowtotal.ToString("0.0");
                                inv_total += rowtotal;

                            }
                            else
                            {
                                // Weighted average price. Day 1 with qty 2 at 10 and day 5 with
                                // qty 3 at 20 give rowtotal 5, rowValue 80, price "16.0" and value
                                // "80.0".
                                dt.Rows[rowNumber][33] = (rowtotal == 0 ? 0 : rowValue / rowtotal).ToString("0.0");
                                dt.Rows[rowNumber][34] = rowValue.ToString("0.0");
                                inv_total += rowValue;
                            }
                           
                        }
                        else
                            dt.Rows[rowNumber][34] = "***";
                        
                        // Column 36 shows the month total so far. Two rows valued 100 and 50 in
                        // one month show "100.00" then "150.00".
                        dt.Rows[rowNumber][36] = inv_total.ToString("0.00");
                        // The reader already sits on the new record here, so this compares the new
                        // month key. The total is zeroed only when the month changes.
                        if (!SellInvStr.Equals(reader.GetValue<string>(4)))
                        {
                            inv_total = 0;
                        }

                    }
                    rowNumber++;
                    item = reader.GetValue<string>(0);
                    SellInvStr = reader.GetValue<string>(4);
                    dt.Rows.Add(item);
                    // Column 35 holds a fixed title prefix followed by the month key.
                    dt.Rows[rowNumber][35] = "تقرير مبيعات " + SellInvStr;
                 
                        // Column 33 starts with the first day's price. In non-group mode the flush
                        // replaces it with the weighted average.
                        if (ShowCosts)
                           { itemPrice = reader.GetDouble(3);
                            dt.Rows[rowNumber][33] = itemPrice.ToString("0.0");
                        }
                            
                    else
                        dt.Rows[rowNumber][33] = "***";
                    


                    // Accumulators restart for the newly opened row.
                    rowtotal = 0;
                    rowValue = 0;
                }
                tempval = 0;
                // A quantity that fails to parse counts as 0 in the totals, while its raw text is
                // still placed in the day column.
                double.TryParse(reader.GetValue<string>(2), out tempval);
                rowtotal += tempval;
                // Each day's own average price times that day's quantity, so the row value sums
                // correctly across differently priced days.
                rowValue += reader.GetDouble(3) * tempval;
                // Column 1 is DAY(), 1 to 31, so the quantity lands in its day column. Grouping by
                // day gives at most one record per day per row.
                dt.Rows[rowNumber][reader.GetInt32(1)] = reader.GetValue<string>(2);
            }
            // Skipped when the query returned no records, leaving dt unchanged.
            if (rowNumber >= 0)
            {
                dt.Rows[rowNumber][32] = rowtotal;
                if (ShowCosts)
                {
                    if (group)
                    {
                        dt.Rows[rowNumber][34] = rowtotal.ToString("0.0");
                        inv_total += rowtotal;

                    }
                    else
                    {
                        dt.Rows[rowNumber][33] = (rowtotal == 0 ? 0 : rowValue / rowtotal).ToString("0.0");
                        dt.Rows[rowNumber][34] = rowValue.ToString("0.0");
                        inv_total += rowValue;
                    }

                }
                else
                {
                    dt.Rows[rowNumber][34] = "***";
                    inv_total += itemPrice * rowtotal;
                }
                dt.Rows[rowNumber][36] = inv_total.ToString("0.00");
            }
            // Closing the reader frees cmd1 for the next query on the shared connection.
            reader.Close();
        }

        /// <summary>
        /// Fills dt with one row per parent item: C1 the parent's name, C2 the absolute quantity
        /// sum, C3 the absolute value sum. It uses the same invoice types, date range, Manualid
        /// exclusion and optional account and parent-prefix filters as Month_Report.
        /// </summary>
        public static void Month_Group_Report(DataTable dt, string DateFrom, string DateTo, string ItemId, string AccId)
        {
            // The inner query aggregates per ItemParent. The outer join to items maps each parent
            // id to its itemstring. FORMAT(...,2) returns text with two decimals and thousands
            // separators, not numbers.
            SelveLor.Classes.Database.MySQLClass.cmd1.CommandText = "SELECT itemstring AS C1,FORMAT(res.Quantity,2) AS C2,FORMAT(res.Price,2) AS C3 FROM ( " + Environment.NewLine +
            "SELECT it.itemparent,ABS(SUM(idet.quantity)) AS 'Quantity',IFNULL(ABS(SUM(idet.price*idet.quantity)),0) AS 'Price' " + Environment.NewLine +
            "FROM items AS it JOIN invoicesdet AS idet ON it.itemid = idet.theitemid  " + Environment.NewLine +
            "JOIN invoices AS i ON i.invoiceid = idet.theinvoiceid  " + Environment.NewLine +
            (string.IsNullOrWhiteSpace(AccId) ? " " :
            " JOIN (SELECT DISTINCT theitemid FROM invoicesdet JOIN invoices ON theinvoiceid = invoiceid AND theaccountid = @AccId AND invoicetype = 'Buy' ) " +
            " AS res ON res.theitemid = it.itemid ") +
            "WHERE " +
            (string.IsNullOrWhiteSpace(ItemId) ? " " : " it.ItemParent LIKE CONCAT(@ItemId, '%') AND ") +
            " (i.invoicetype = 'Sell' OR i.invoicetype = 'ReturnBuy')  " + Environment.NewLine +
            "AND DATE(i.invoicedate) BETWEEN DATE(@DateFrom) AND DATE(@DateTo)  " + Environment.NewLine +
            "AND Manualid != '***'  " + Environment.NewLine +
            "GROUP BY it.ItemParent) AS res JOIN items AS i ON res.itemparent = i.itemid " + Environment.NewLine;
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@AccId", AccId);
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId);
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@DateFrom", DateFrom);
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@DateTo", DateTo);

            MySql.Data.MySqlClient.MySqlDataAdapter MyDA = new MySql.Data.MySqlClient.MySqlDataAdapter();

            // Fill opens and closes the connection as needed, adds any missing C1 to C3 columns
            // and appends the rows to dt.
            MyDA.SelectCommand = SelveLor.Classes.Database.MySQLClass.cmd1;
            MyDA.Fill(dt);
        }
        /// <summary>
        /// Returns invoices whose MANUALID is '***' and that no transferItems row references as
        /// either buy or sell invoice, each with its linked money records.
        /// </summary>
        public static DataTable AllDeprecatedTransferInv()
        {
            // The LEFT JOIN plus ISNULL(ti.transferitemid) keeps only invoices with no matching
            // transfer row. The inner joins drop invoices lacking moneydet entries. DISTINCT
            // removes duplicates the joins produce.
            SelveLor.Classes.Database.MySQLClass.cmd1.CommandText = "SELECT DISTINCT i.invoiceid,i.invoicetype,m.moneyid,DATE_FORMAT(i.InvoiceDate,'%Y-%m-%d') as InvoiceDate,m.moneystring " +
                " FROM invoices AS i LEFT JOIN transferItems AS ti ON ti.invoicebuyid = i.invoiceid OR ti.invoiceSellid = i.invoiceid " +
                " JOIN moneydet AS det ON det.theinvoiceid = i.invoiceid " +
                "JOIN money AS m ON m.moneyid = det.moneyid " +
                " WHERE I.MANUALID = '***' AND ISNULL(ti.transferitemid); ";

            DataTable dt = new DataTable();
            MySql.Data.MySqlClient.MySqlDataAdapter MyDA = new MySql.Data.MySqlClient.MySqlDataAdapter();
            MyDA.SelectCommand = SelveLor.Classes.Database.MySQLClass.cmd1;
            MyDA.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Returns per-account, per-tank-item totals of Sell and ReturnBuy lines between the two
        /// dates inclusive. Only lines whose account and item match a tanks row are counted.
        /// </summary>
        public static DataTable TanksQuantities(string from, string to)
        {
            // C5 is |sum(col1*price)|, C6 is |sum(col1)|, and C7 multiplies C6 by the tank's
            // omola. C1 to C4 come from the account, item and tank row of each group.
            SelveLor.Classes.Database.MySQLClass.cmd1.CommandText = "SELECT ac.accountstring AS C1,it.itemstring AS C2,t.Price AS C3,t.Size AS C4 , "+Environment.NewLine+
                " ABS(SUM(idet.col1 * idet.price)) AS C5,ABS(SUM(idet.col1)) AS C6 ,ABS(SUM(idet.col1)) * t.omola AS C7  FROM invoices AS i JOIN invoicesdet AS idet " + Environment.NewLine +
                " ON i.invoiceid = idet.theinvoiceid " + Environment.NewLine +
                " JOIN accounts AS ac ON ac.accountid = i.theaccountid " + Environment.NewLine +
                " JOIN tanks AS t ON t.AccId = i.theaccountid AND t.ItemId = idet.theitemid " + Environment.NewLine +
                " JOIN items AS it ON it.itemid = t.ItemId " + Environment.NewLine +
                " WHERE (invoicetype = 'Sell' || invoicetype = 'ReturnBuy') " + Environment.NewLine +
                " AND DATE(i.invoicedate) BETWEEN DATE(@From) AND DATE(@To) "+ Environment.NewLine+
                " GROUP BY ac.accountid,t.ItemId;" + Environment.NewLine;
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@From", from);
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@To", to);

            DataTable dt = new DataTable();
            MySql.Data.MySqlClient.MySqlDataAdapter MyDA = new MySql.Data.MySqlClient.MySqlDataAdapter();
            MyDA.SelectCommand = SelveLor.Classes.Database.MySQLClass.cmd1;
            MyDA.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Loads every line of the given invoices into dt and appends labels, images and cost
        /// visibility to parameters. Each Rows.Add passes 19 values, so dt must already hold the
        /// leading columns before the eleven added here.
        /// </summary>
        public static void fillInvoiceReportDt(DataTable dt, List<ReportParameter> parameters, string InvoicesIds)
        {
            dt.Columns.Add("C10");
            dt.Columns.Add("C11");
            dt.Columns.Add("C12");
            dt.Columns.Add("C13");
            dt.Columns.Add("C14");
            dt.Columns.Add("C15");
            dt.Columns.Add("C16");
            dt.Columns.Add("C17");
            dt.Columns.Add("C18");
            dt.Columns.Add("C19");
            dt.Columns.Add("C20");
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            List<string> idNames = new List<string>();
            // Each comma-separated id gets its own parameter, stripped of spaces and single
            // quotes. "'12', '15'" binds @InvoiceId0=12 and @InvoiceId1=15 and yields IN
            // (@InvoiceId0,@InvoiceId1). A null input becomes one empty id.
            foreach (string id in (InvoicesIds ?? "").Split(','))
            {
                string idName = "@InvoiceId" + idNames.Count;
                idNames.Add(idName);
                SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue(idName, id.Trim().Trim('\''));
            }
            // Columns are aliased '0' to '20' so that the reader ordinals below match them. The
            // inner joins drop lines whose item, account or project row is missing.
            SelveLor.Classes.Database.MySQLClass.cmd1.CommandText = "SELECT i.theaccountid AS '0',i.invoicenote AS '1',DATE_FORMAT(i.InvoiceDate,'%Y-%m-%d') AS '2',IFNULL(i.manualid,'') AS '3',i.totvalue AS '4',IFNULL(i.discountvalue,'0') AS '5',IFNULL(i.taxid,'0') AS '6',pr.projectstring AS '7', " + Environment.NewLine +
            " idet.quantity AS '8',idet.price AS '9',idet.col1 AS '10',IFNULL(idet.col5,'') AS '11', " + Environment.NewLine +
            " it.ItemId AS '12',it.itemtype AS '13',it.ItemString AS '14',IFNULL(it.barcode,'') AS '15',IFNULL(it.prop1,'') AS '16', " + Environment.NewLine +
            " ac.accountid AS '17',ac.accountString AS '18',i.invoiceid AS '19',i.invoicetype AS '20' " + Environment.NewLine +
            " FROM invoices AS i JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid" + Environment.NewLine +

            " JOIN items AS it ON it.itemid = idet.theitemid " + Environment.NewLine +
            " JOIN accounts AS ac ON ac.accountid = i.theaccountid " + Environment.NewLine +
            " JOIN projects AS pr ON pr.projectid = i.theprojectid " + Environment.NewLine +

            " WHERE i.InvoiceId IN (" + string.Join(",", idNames) + ");";

            bool ShowCosts = GlobalVars.PrivilegesTable["Prices-SeeMachine"].ToString() == "T" &&
                GlobalVars.PrivilegesTable["Prices-SeeBuy"].ToString() == "T" &&
                GlobalVars.PrivilegesTable["Prices-SeeSell"].ToString() == "T";
            var reader = SelveLor.Classes.Database.MySQLClass.cmd1.ExecuteReader();
            string s;
            double u;
            double v = 0;
            // Per-account caches, so the title and current balance are looked up once per account
            // rather than once per line.
            Dictionary<string, string> dataByAcc = new Dictionary<string, string>();
            Dictionary<string, double> CurrentByAcc = new Dictionary<string, double>();
            while (reader.Read())
            {
                // The title is looked up through cmd3, not cmd1, whose reader is still open here.
                if (!dataByAcc.ContainsKey(reader.GetValue<string>(17))) dataByAcc.Add(reader.GetValue<string>(17), (AccountTitle.getAccountTitle(reader.GetValue<string>(17), SelveLor.Classes.Database.MySQLClass.cmd3)) + " :");
                if (!CurrentByAcc.ContainsKey(reader.GetValue<string>(17))) CurrentByAcc.Add(reader.GetValue<string>(17), Accounts.TotalMoney(reader.GetValue<string>(17)));
                u = CurrentByAcc[reader.GetValue<string>(17)];
                v = u;
                
                // u and v start from the cached balance. Types containing "Buy", including
                // ReturnBuy, add the invoice total to u; others subtract it. v ends equal to the
                // balance. With balance 500 and total 120, Buy gives u 620 and v 500, Sell gives u
                // 380 and v 500.
                if (reader.GetValue<string>(20).Contains("Buy"))
                {
                    u += (reader.GetDouble(4));
                    v = u;
                    v -= (reader.GetDouble(4));
                }
                else
                {
                    u -= (reader.GetDouble(4));
                    v = u;
                    v += (reader.GetDouble(4));
                }
                // b_al lines always show their price and total. The sixth value is col1 times
                // prop1 parsed as a number times |quantity|, rounded to 2 places. The fixed flag
                // is 2, and the image address is built from the files host, port, DirPrefix and
                // the item id with "_0.png".
                if (reader.GetValue<string>(13) == "b_al")
                    dt.Rows.Add(reader.GetValue<string>(15).Split(GlobalVars.SEP)[0], reader.GetValue<string>(14),
                      reader.GetValue<string>(10), reader.GetValue<string>(16), Math.Abs(reader.GetDouble(8)),
                    Math.Round((reader.GetDouble(10) * double.Parse(reader.GetValue<string>(16)) * Math.Abs(reader.GetDouble(8))), 2),
                    2, "http://" + Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/items" + Vars.DirPrefix + "/" + reader.GetValue<string>(12) + "_0.png", reader.GetValue<string>(18),
                         reader.GetValue<string>(2), dataByAcc[reader.GetValue<string>(17)],
                     reader.GetDouble(4).ToString("0.0") + " " + Functions.GetVal("CurrStr", "Currency", "CurrId", "1"), reader.GetValue<string>(19),
                     reader.GetValue<string>(1), reader.GetValue<string>(7), CurrentByAcc[reader.GetValue<string>(17)], u.ToString("0.0"), v.ToString("0.0"), "");
                else
                {
                    if (ShowCosts)
                        s = reader.GetDouble(9).ToString("0.0");
                    else s = "***";
                    if (reader.GetValue<string>(13).Equals("a_SerialNumber"))
                    {
                        dt.Rows.Add(reader.GetValue<string>(15).Split(GlobalVars.SEP)[0], reader.GetValue<string>(14),
                         ((reader.GetDouble(8) == 0 && reader.GetValue<string>(13) == "a_al") ? "" : Math.Abs(reader.GetDouble(8)).ToString()), (ShowCosts) ? reader.GetDouble(9).ToString() : "***",
                       (ShowCosts) ? Math.Round((reader.GetDouble(9) * Math.Abs(reader.GetDouble(8))), 2).ToString("0.0") : "***",reader.GetValue<string>(11),
                       (reader.GetValue<string>(13).StartsWith("a_store") || reader.GetValue<string>(13).StartsWith("a_Serial")) ? (reader.GetValue<string>(13).ToLower().Contains("note") ? 6 : 0) : 1, "", reader.GetValue<string>(18),
                         reader.GetValue<string>(2), dataByAcc[reader.GetValue<string>(17)],
                     (ShowCosts) ? (reader.GetDouble(4).ToString("0.0") + " " + Functions.GetVal("CurrStr", "Currency", "CurrId", "1")) : "***", reader.GetValue<string>(19),
                     reader.GetValue<string>(1), reader.GetValue<string>(7), CurrentByAcc[reader.GetValue<string>(17)].ToString("0.0"), u.ToString("0.0"), v.ToString("0.0"), "");
                    }
                    else
                    {
                        // The flag column is 6 for types starting "a_store" or "a_Serial" whose
                        // lowercase form contains "note", 0 for other such types and 1 for the
                        // rest. Quantity is blank only for zero-quantity "a_al" items. Price, line
                        // total and invoice total are "***" without cost rights.
                        dt.Rows.Add(reader.GetValue<string>(15).Split(GlobalVars.SEP)[0], reader.GetValue<string>(14),
                       ((reader.GetDouble(8) == 0 && reader.GetValue<string>(13) == "a_al") ? "" : Math.Abs(reader.GetDouble(8)).ToString()), 
                       (ShowCosts) ?(reader.GetDouble(9).ToString()):"***", (ShowCosts) ? Math.Round((reader.GetDouble(9) * Math.Abs(reader.GetDouble(8))), 2).ToString("0.0"):"***",
                        reader.GetValue<string>(11),
                       (reader.GetValue<string>(13).StartsWith("a_store") || reader.GetValue<string>(13).StartsWith("a_Serial")) ? (reader.GetValue<string>(13).ToLower().Contains("note") ? 6 : 0) : 1, "", reader.GetValue<string>(18),
                         reader.GetValue<string>(2), dataByAcc[reader.GetValue<string>(17)],
                     (ShowCosts) ? (reader.GetDouble(4).ToString("0.0") + " " + Functions.GetVal("CurrStr", "Currency", "CurrId", "1")):"***", reader.GetValue<string>(19),
                     reader.GetValue<string>(1), reader.GetValue<string>(7), CurrentByAcc[reader.GetValue<string>(17)].ToString("0.0"), u.ToString("0.0"), v.ToString("0.0"), "");
                    }                   
                }
            }
            // The reader must be closed before cmd1 is reused elsewhere.
            reader.Close();
            // The font comes from the first entry of ControlsStyle.coconFont. Labels named lang...
            // come from getLangStr, except the title and date label, which are fixed text.
            parameters.Add((new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString())));
            parameters.Add((new ReportParameter("langBarCode", SelveLor.Global.Functions.getLangStr("Barcode"))));
            parameters.Add((new ReportParameter("langPage", SelveLor.Global.Functions.getLangStr("Page"))));
            parameters.Add((new ReportParameter("langFrom", SelveLor.Global.Functions.getLangStr("From"))));
            parameters.Add((new ReportParameter("langItemName", SelveLor.Global.Functions.getLangStr("ItemName"))));
            parameters.Add((new ReportParameter("langAmount", SelveLor.Global.Functions.getLangStr("Amount"))));
            ReportVariables rV = ReportVariables.GetReportVariables("MInvoiceReport");
            // Cover and footer images come from the MInvoiceReport report variables. An empty
            // setting falls back to cover.png or footer.png on the files host.
            parameters.Add((new ReportParameter("Image1URL", "http://" + Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/" + (rV.Cover.Equals("") ? "cover.png" : rV.Cover))));
            parameters.Add((new ReportParameter("Image2URL", "http://" + Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/" + (rV.Footer.Equals("") ? "footer.png" : rV.Footer))));
            parameters.Add((new ReportParameter("langTotalPrice", SelveLor.Global.Functions.getLangStr("TotalPrice"))));
            parameters.Add((new ReportParameter("langMWeight", SelveLor.Global.Functions.getLangStr("MWeight"))));
            parameters.Add((new ReportParameter("langPiecesCount", SelveLor.Global.Functions.getLangStr("PiecesCount"))));
            parameters.Add((new ReportParameter("langUnitPrice", SelveLor.Global.Functions.getLangStr("UnitPrice"))));
            parameters.Add((new ReportParameter("langHeight", SelveLor.Global.Functions.getLangStr("Length"))));
            parameters.Add((new ReportParameter("title", "عرض سعر")));
            parameters.Add((new ReportParameter("langTotalWeight", SelveLor.Global.Functions.getLangStr("TotalWeight"))));
            parameters.Add((new ReportParameter("langBeforeTaxAndDiscount", SelveLor.Global.Functions.getLangStr("BeforeTaxAndDiscount"))));
            parameters.Add((new ReportParameter("langInvoiceDate","التاريخ")));
            // Report cost visibility follows the "Report-Cost-Preview" system option, separate
            // from the privilege check above.
            parameters.Add((new ReportParameter("CostVis", SystemOptions.GetVal("Report-Cost-Preview"))));
        }
    }

}
