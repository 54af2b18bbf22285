/*
 * Builds invoice report rows in a caller-supplied DataTable and returns money totals, running
 * MySQL queries through the shared MySQLClass.cmd1 command. Each method rewrites that command's
 * text and clears its parameters before binding its own, then reads the results and closes the
 * reader, so calls must not overlap on the command. GlobalVars.PrivilegesTable is read at query
 * time: invoice types the user may not see are filtered out in SQL, and hidden prices come back as
 * asterisks, which the loops turn into "***". A marker string in the sixth cell ("1", "2", "3" or
 * "55") tells the kind of each row. Two helpers sum extra charges and discounts over a list of
 * invoice ids.
 */
using System;
using System.Linq;
using System.Data;
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using SelveLor.Welcome.Globals;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections;
using System.IO;
using System.Data.Common;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public partial class Invoices : ICloneable
    {

        /// <summary>
        /// Fills dt with one header row per invoice followed by one row per line item, puts a blank
        /// row between consecutive invoices, and returns the sum of the visible invoice totals. A
        /// filter given as "0" or "" is left off. ItemName keeps every invoice that contains a
        /// matching item, so the other lines of those invoices are listed as well.
        /// </summary>
        public static double AddInvoicesDetailsToReport(string DateFrom, string DateTo, DataTable dt, string AccId = "0", string ManualId = "", string ProjectId = "0",
            string ItemName = "", string OrderType = "")
        {
            double totinvoice = 0;
            // The privilege flags are inlined as the C# bool strings True or False, which MySQL
            // reads as boolean literals. A price column shows its value only when the flag for
            // that invoice type is set, and '****' otherwise. Both dates go through DATE(), so
            // each bound covers a whole day inclusively. The index reads below depend on this
            // column order.
            MySQLClass.cmd1.CommandText = "SELECT I.InvoiceId,I.ManualId AS 'رقم يدوي'"
                + "," + "IF((" + ((GlobalVars.PrivilegesTable["Prices-SeeBuy"].ToString() == "T").ToString()) + " AND (i.InvoiceType = 'Buy' || i.InvoiceType = 'ReturnSell' )) || (" + ((GlobalVars.PrivilegesTable["Prices-SeeSell"].ToString() == "T").ToString()) + " "
                + "AND (i.InvoiceType = 'Sell' || i.InvoiceType = 'ReturnBuy')) || (" + ((GlobalVars.PrivilegesTable["Prices-SeeMachine"].ToString() == "T").ToString()) + " AND (i.InvoiceType = 'Machine')),FORMAT(Round(CAST(I.totValue AS CHAR(10)),3),3),'****') AS 'قيمة الفاتورة' "
                + "," + " IF(I.InvoiceType = 'Buy','شراء',IF(I.InvoiceType = 'Sell','بيع',IF(I.InvoiceType = 'Machine','ماكينة',''))) AS 'نوع الفاتورة' "
                + "," + " ac.AccountString AS 'اسم الحساب', DATE_FORMAT(I.InvoiceDate,'%Y-%m-%d') AS 'تاريخ الفاتورة'"
                + ",IT.ItemString,IF((" + ((GlobalVars.PrivilegesTable["Prices-SeeBuy"].ToString() == "T").ToString()) + " AND (i.InvoiceType = 'Buy' || i.InvoiceType = 'ReturnSell' )) || (" + ((GlobalVars.PrivilegesTable["Prices-SeeSell"].ToString() == "T").ToString()) + " "
                + " AND (i.InvoiceType = 'Sell' || i.InvoiceType = 'ReturnBuy')) || (" + ((GlobalVars.PrivilegesTable["Prices-SeeMachine"].ToString() == "T").ToString()) + " AND (i.InvoiceType = 'Machine')),IDet.Price,'****') AS 'price', ABS(IDet.Quantity) "
                + " FROM invoices AS I JOIN accounts AS ac ON I.theAccountId=ac.AccountId "
                + " JOIN invoicesdet AS IDet ON IDet.theInvoiceId = I.InvoiceId "
                + " JOIN items AS IT ON IDet.theItemId = IT.ItemId "
                + " WHERE I.ManualId != '***' AND DATE(I.InvoiceDate) >= DATE(@DateFrom) "
                + " AND date(I.InvoiceDate) <= Date(@DateTo) "
                + " AND IFNULL(IT.ItemType,'') != 'b_al' "
                + (OrderType.Equals("") ? "" :
                    " AND i.invoicetype = @OrderType ")
                + (AccId.Equals("0") ? "" :
                    " AND ac.AccountId = @AccId")
                + (ProjectId.Equals("0") ? "" :
                    " AND i.theprojectId = @ProjectId")
                + (ManualId.Equals("") ? "" :
                    " AND I.ManualId like CONCAT('%',@ManualId,'%') ")
                + (ItemName.Equals("") ? "" :
                      " AND i.InvoiceId IN (SELECT i1.invoiceid FROM Invoices AS I1 JOIN Accounts AS ac1 ON I1.theAccountId=ac1.AccountId "
                                        + "JOIN invoicesdet AS IDet1 ON IDet1.theInvoiceId = I1.InvoiceId "
                                        + "JOIN items AS IT1 ON IDet1.theItemId = IT1.ItemId AND it1.ItemString LIKE CONCAT('%',@ItemName,'%')) ")
                + (GlobalVars.PrivilegesTable["Invoices-SeeBuy"].ToString() == "T" ? "" :
                    " AND I.InvoiceType <> 'Buy' ")
                + (GlobalVars.PrivilegesTable["Invoices-SeeReturnBuy"].ToString() == "T" ? "" :
                    " AND I.InvoiceType <> 'ReturnBuy' ")
                + (GlobalVars.PrivilegesTable["Invoices-SeeSell"].ToString() == "T" ? "" :
                    " AND I.InvoiceType <> 'Sell' ")
                + (GlobalVars.PrivilegesTable["Invoices-SeeReturnSell"].ToString() == "T" ? "" :
                    " AND I.InvoiceType <> 'ReturnSell' ")
                + (GlobalVars.PrivilegesTable["Invoices-SeeMachine"].ToString() == "T" ? "" :
                    " AND I.InvoiceType <> 'Machine' ")
                + " ORDER BY I.InvoiceDate DESC, I.InvoiceId DESC ;";
            // Every parameter is bound, but the SQL only refers to those whose clause was added
            // above.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@DateFrom", DateFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@DateTo", DateTo);
            MySQLClass.cmd1.Parameters.AddWithValue("@OrderType", OrderType);
            MySQLClass.cmd1.Parameters.AddWithValue("@AccId", AccId);
            MySQLClass.cmd1.Parameters.AddWithValue("@ProjectId", ProjectId);
            MySQLClass.cmd1.Parameters.AddWithValue("@ManualId", ManualId);
            MySQLClass.cmd1.Parameters.AddWithValue("@ItemName", ItemName);
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            string invId, InvTot, InvType, ACCStr, invDate,ItmStr;
            double itmPrice = 0, itmQuant = 0;
            long Prevnum = 0,rowNum=0;
            int rows = 0;
            while (dr.Read())
            {
                // Column 0, the numeric invoice id, is used to detect a change of invoice. Column
                // 1, the manual number, is what the header row shows as invId.
                rowNum = dr.GetInt64(0);
                invId = dr.GetValue<string>(1);
                InvTot = dr.GetValue<string>(2);
                InvType = dr.GetValue<string>(3);
                ACCStr = dr.GetValue<string>(4);
                invDate = dr.GetDateTime(5).ToString(GlobalVars.DateOnlyFormat);
                ItmStr = dr.GetValue<string>(6);
                // When the price is masked, itmPrice is not refreshed and keeps the previous
                // line's value. The row below prints "***" in that case instead of using it.
                if (!dr.GetValue<string>(7).Contains("*"))
                    itmPrice = dr.GetDouble(7);
                itmQuant = dr.GetDouble(8);
                // Rows arrive ordered by date and then invoice id, so each invoice's lines are
                // contiguous and a change of id starts a new invoice. Lines of invoices 9, 9, 7
                // give: header 9, line, line, separator, header 7, line.
                if (rowNum != Prevnum)
                {
                    // Prevnum starts at 0, so the first invoice gets no separator before it.
                    if (Prevnum != 0)
                    {
                        dt.Rows.Add(new object[] { "", "", "", "", "", "2" });
                        rows++;
                    }
                    Prevnum = rowNum;
                    // Header rows carry marker "3" and a seventh value, the numeric invoice id.
                    // Separator rows carry "2".
                    dt.Rows.Add(new object[] { invId, InvTot, InvType, ACCStr, invDate, "3",rowNum });
                    // Line rows carry marker "1". The line total is quantity times price: 3 × 2.5
                    // gives "7.500", padded with three trailing spaces.
                    dt.Rows.Add(new object[] { ItmStr, itmQuant, (dr.GetValue<string>(7).Contains("*") ? "***" : itmPrice.ToString("0.000")), (dr.GetValue<string>(7).Contains("*") ? "***" : (itmQuant * itmPrice).ToString("0.000"))+"   ", "", "1" });
                    // Each invoice's total is added once, at its header, not once per line.
                    if(!InvTot.Contains("*"))
                        totinvoice += double.Parse(InvTot);
                }
                else
                    dt.Rows.Add(new object[] { ItmStr, itmQuant, (dr.GetValue<string>(7).Contains("*") ? "***" : itmPrice.ToString("0.000")), (dr.GetValue<string>(7).Contains("*") ? "***" : (itmQuant * itmPrice).ToString("0.000")) + "   ", "", "1" });

            }
            dr.Close();
            return totinvoice;
        }


        /// <summary>
        /// Fills dt with the quantity sold per item for the given Sell invoice ids within the date
        /// range. It adds one row per item, or per item and unit equivalent when that option is on.
        /// </summary>
        public static void GroupByQuantityReport(string DateFrom, string DateTo, DataTable dt,string Ids="")
        {
            bool Is_Unit_Equi = SystemOptions.GetVal("Items-Unit-Equivalent") == "Y";  // وحدة التعادل في اصناف
            // Every character except digits and commas is stripped, because the ids are spliced
            // into the SQL IN list instead of being bound. A null Ids is treated as empty.
            string IdList = Regex.Replace(Ids ?? "", "[^0-9,]", "");
            // A list such as ",," trims to nothing, so the method returns without querying and dt
            // is left unchanged.
            if (IdList.Trim(',') == "")
                return;
            // With the unit-equivalent option, quantity is summed from idet.spcol9. The fourth
            // column then shows the unit joined on idet.SPCol8, or "[unit,quantity]" when that
            // unit's quantity is not 1, and grouping adds itq.id so each unit gets its own row.
            // Without the option, the fourth column is a single space. Both CONCAT branches insert
            // an empty string, so the second column is just the item name.
            MySQLClass.cmd1.CommandText = $" SELECT it.barcode,CONCAT( '{(Is_Unit_Equi ? "" : "")}' ,it.ItemString),SUM(ABS(IF({Is_Unit_Equi} ,idet.spcol9,idet.Quantity))) "
                + Environment.NewLine
                + (Is_Unit_Equi ? " ,IF(itq.quantity = 1 ,itq.`itemunit`,CONCAT('[',itq.`itemunit`,',',itq.quantity,']')) " : " , ' ' ")
                + Environment.NewLine
                + " FROM invoices AS i JOIN accounts AS ac ON i.theAccountId = ac.AccountId  "
                + Environment.NewLine
                + " JOIN invoicesdet AS idet ON idet.theInvoiceId = i.InvoiceId "
                + " JOIN items AS it ON idet.theItemId = it.ItemId  "
                + Environment.NewLine
                + (Is_Unit_Equi ? " LEFT JOIN itemunitequivalent AS itq ON itq.`id` = idet.`SPCol8` " : " ")
                + Environment.NewLine
                + " WHERE i.ManualId != '***'  AND i.invoiceid IN (" + IdList + ") "
                + " AND DATE(i.InvoiceDate) >= DATE(@DateFrom) "
                + Environment.NewLine
                + " AND DATE(i.InvoiceDate) <= DATE(@DateTo) "
                + " AND i.invoicetype = 'Sell' "
                + " AND IFNULL(it.ItemType,'') != 'b_al' "
                + Environment.NewLine
                + " GROUP BY it.ItemId "
                + (Is_Unit_Equi ? " ,itq.`id`  " : " ")
                + Environment.NewLine
                + " ORDER BY it.prop1 DESC,i.invoiceid,idet.detid; ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@DateFrom", DateFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@DateTo", DateTo);
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            while (dr.Read())
            {
                // Each row holds barcode, name, summed quantity, unit text and marker 1.
                dt.Rows.Add(new object[] { dr.GetValue<string>(0),
                        dr.GetValue<string>(1) ,
                        dr.GetValue<string>(2),
                        dr.GetValue<string>(3),
                        1 });
            }
            dr.Close();
        }


        /// <summary>
        /// Fills dt with item lines aggregated over the matching invoices, grouped under headings
        /// from it.prop1 with a subtotal after each heading, and returns { sum of visible line
        /// totals, sum of column 2 values }. A non-blank Ids limits the query to those invoices on
        /// top of the other filters. Here ItemName keeps only the matching items, not whole
        /// invoices.
        /// </summary>
        public static double[] AddInvoicesDetails1ToReport(string DateFrom, string DateTo, DataTable dt, 
            string AccId="0", 
            string ManualId="",
            string ProjectId = "0",
            string ItemName="",
            string OrderType="",
            string Ids=""
            )
        {


            // The item word table is loaded only when ConfigFiles//he.txt exists. Item names are
            // then replaced by entries keyed on item id, where such an entry exists.
            Hashtable ht = null;
            if (File.Exists("ConfigFiles//he.txt"))
                ht = Classes.Words.getLangWords("he", "Item");

            // When the Play-Station-Item-Id option is set, that item's prices are summed, its
            // quantity is ABS of the summed quantity, and GROUP BY uses its quantity instead of
            // its price as second key. Other items are grouped per price, so one item sold at two
            // prices yields two rows. Items of type a_GatheringGaz take their quantity from
            // idet.spcol7.
            string PlayStationId = SystemOptions.GetVal("Play-Station-Item-Id");
            string ItemPriceCol = " idet.Price ";
            string ItemQtyCol = " SUM(ABS(IF(it.itemtype = 'a_GatheringGaz' ,idet.spcol7,idet.Quantity))) ";
            if (!string.IsNullOrWhiteSpace(PlayStationId))
            {
                ItemPriceCol = " IF(it.ItemId = @PlayStationId,SUM(idet.Price),idet.Price) ";
                ItemQtyCol = " IF(it.ItemId = @PlayStationId,ABS(SUM(idet.Quantity)),SUM(ABS(IF(it.itemtype = 'a_GatheringGaz' ,idet.spcol7,idet.Quantity)))) ";
            }

            // These booleans are interpolated into the SQL as True or False, which MySQL treats as
            // boolean literals.
            bool Buy = GlobalVars.PrivilegesTable["Prices-SeeBuy"].ToString() == "T";
            bool Sell = GlobalVars.PrivilegesTable["Prices-SeeSell"].ToString() == "T";
            bool Machine = GlobalVars.PrivilegesTable["Prices-SeeMachine"].ToString() == "T";

            double totinvoice = 0;
            // The columns are: name (prefixed by barcode and a dash when
            // Order-Detail-Print-Barcode is Y and the barcode is non-empty), price or '****',
            // quantity, rounded line total or '****', prop1 with NULL as '', barcode, and item id.
            // ORDER BY prop1 keeps each heading's items together, which the heading loop below
            // relies on.
            MySQLClass.cmd1.CommandText = $"SELECT CONCAT({(SystemOptions.GetVal("Order-Detail-Print-Barcode") == "Y" ? "it.Barcode,IF(it.Barcode != '','-','')" : " '' ")},it.ItemString),"
                + $"IF(({Buy} AND (i.InvoiceType = 'Buy' || i.InvoiceType = 'ReturnSell' )) || ({Sell} "
                + "AND (i.InvoiceType = 'Sell' || i.InvoiceType = 'ReturnBuy')) || (" + Machine + " AND (i.InvoiceType = 'Machine')),"+ItemPriceCol +",'****') AS 'price', "
                + " " + ItemQtyCol + " AS det1,"
                + $" IF(({Buy} AND (i.InvoiceType = 'Buy' || i.InvoiceType = 'ReturnSell' )) || ({Sell} "
                + "AND (i.InvoiceType = 'Sell' || i.InvoiceType = 'ReturnBuy')) || ({Machine} AND (i.InvoiceType = 'Machine')),FORMAT(ROUND({ItemPriceCol}*{ItemQtyCol},3),3),'****') AS det, "
                + Environment.NewLine
                + " IFNULL(it.prop1,''),it.barcode,it.itemid "
                + " FROM invoices AS i JOIN accounts AS ac ON i.theAccountId = ac.AccountId "
                +  Environment.NewLine
                + " JOIN invoicesdet AS idet ON idet.theInvoiceId = i.InvoiceId "
                + " JOIN items AS it ON idet.theItemId = it.ItemId "
                + Environment.NewLine
                + " WHERE i.ManualId != '***' "
                + (string.IsNullOrWhiteSpace(Ids) ? ""
                :" AND i.invoiceid IN (" + Regex.Replace(Ids, "[^0-9,]", "") + ") ")
                + " AND DATE(i.InvoiceDate) >= DATE(@DateFrom) "
                + " AND DATE(i.InvoiceDate) <= DATE(@DateTo) "
                + (OrderType.Equals("") ? "" :
                    " AND i.invoicetype = @OrderType ")
                + " AND IFNULL(it.ItemType,'') != 'b_al' "
                + (AccId.Equals("0") ? "" :
                    " AND ac.AccountId = @AccId")
                + (ProjectId.Equals("0") ? "" :
                    " AND i.theprojectId = @ProjectId")
                + (ManualId.Equals("") ? "" :
                    " AND i.ManualId like CONCAT('%',@ManualId,'%') ")
                 +(ItemName.Equals("") ? "" :
                    " AND it.ItemId IN (SELECT it1.ItemId FROM Invoices AS i1 JOIN Accounts AS ac1 ON i1.theAccountId = ac1.AccountId "
                    +"JOIN invoicesdet AS idet1 ON idet1.theInvoiceId = i1.InvoiceId "
                    + "JOIN items AS it1 ON idet1.theItemId = it1.ItemId AND it1.ItemString LIKE CONCAT('%',@ItemName,'%')) ")
                +(GlobalVars.PrivilegesTable["Invoices-SeeBuy"].ToString() == "T" ? "" :
                    " AND i.InvoiceType <> 'Buy' ")
                + (GlobalVars.PrivilegesTable["Invoices-SeeReturnBuy"].ToString() == "T" ? "" :
                    " AND i.InvoiceType <> 'ReturnBuy' ")
                + (GlobalVars.PrivilegesTable["Invoices-SeeSell"].ToString() == "T" ? "" :
                    " AND i.InvoiceType <> 'Sell' ")
                + (GlobalVars.PrivilegesTable["Invoices-SeeReturnSell"].ToString() == "T" ? "" :
                    " AND i.InvoiceType <> 'ReturnSell' ")
                + (GlobalVars.PrivilegesTable["Invoices-SeeMachine"].ToString() == "T" ? "" :
                    " AND i.InvoiceType <> 'Machine' ")
                + " GROUP BY it.ItemId,IF(it.ItemId = @PlayStationGroupId,idet.quantity,idet.Price) "
                + " ORDER BY it.prop1 DESC,i.invoiceid,idet.detid;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@PlayStationId", PlayStationId);
            MySQLClass.cmd1.Parameters.AddWithValue("@PlayStationGroupId", SystemOptions.GetVal("Play-Station-Item-Id") ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@DateFrom", DateFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@DateTo", DateTo);
            MySQLClass.cmd1.Parameters.AddWithValue("@OrderType", OrderType);
            MySQLClass.cmd1.Parameters.AddWithValue("@AccId", AccId);
            MySQLClass.cmd1.Parameters.AddWithValue("@ProjectId", ProjectId);
            MySQLClass.cmd1.Parameters.AddWithValue("@ManualId", ManualId);
            MySQLClass.cmd1.Parameters.AddWithValue("@ItemName", ItemName);
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            string Itmstr = "";
            double itmQt = 0, itmprc = 0 ,Itemtot=0 ;
            // A leading row with marker "55" is added before any data, so dt is never empty when
            // the heading check runs.
            dt.Rows.Add(new object[] { "", "", "", "", "","55" });
            string gr = "";
            double grTot = 0;
            double AllTotal = 0;
            while (dr.Read())
            {
                // The lookup key is column 6, the item id. With no table, or no entry for that id,
                // column 0's display name is used.
                Itmstr = ht!= null && ht[dr.GetValue<string>(6)] != null ? ht[dr.GetValue<string>(6)].ToString() : dr.GetValue<string>(0);
                // itmprc is read from column 2, the quantity expression, and it is shown in the
                // second cell and added into AllTotal.
                itmprc = dr.GetDouble(2);
                // Quantity and total are read only when the price is not masked. Otherwise the
                // quantity keeps the previous row's value and the total counts as zero.
                if (!dr.GetValue<string>(1).Contains("*"))
                {
                    itmQt = dr.GetDouble(1);
                    Itemtot= dr.GetDouble(3);
                }
                else
                    Itemtot = 0;

                // Since the "55" row is always present, this test reduces to a change of prop1.
                // Values A, A, B give: heading A, two lines, A's subtotal, heading B, line. A
                // blank prop1 at the start equals the initial gr and gets no heading.
                if ((dt.Rows.Count != 0 || !dr.GetValue<string>(4).Equals("")) && !dr.GetValue<string>(4).Equals(gr))
                {
                    // No subtotal follows a blank heading. Subtotals use one decimal, so lines of
                    // 10.5 and 4.2 give "14.7".
                    if (!string.IsNullOrWhiteSpace(gr))
                        dt.Rows.Add(new object[] { "", "", "مجموع" , grTot.ToString("0.0"),"" ,"1",""});
                    gr = dr.GetValue<string>(4);
                    dt.Rows.Add(new object[] { gr, "", "", "", "", "1" });
                    grTot = 0;
                }
                // Masked lines add 0, so subtotals and totinvoice cover visible totals only.
                grTot += Itemtot;
                dt.Rows.Add(new object[] { Itmstr, itmprc, dr.GetValue<string>(1).Contains("*") ? "***" : itmQt.ToString("0.0"),
                    (dr.GetValue<string>(1).Contains("*") ? "***" : Itemtot.ToString()) + "   ", "", "1", 
                    dr.GetValue<string>(5)});

                AllTotal += itmprc;

                totinvoice += Itemtot;
            }
            
            // The last heading's subtotal is written only when it is non-zero. Earlier subtotals
            // are written on any heading change after a non-blank heading.
            if(grTot != 0)
                dt.Rows.Add(new object[] { "", "", "مجموع", grTot.ToString("0.0") ,"","1" });

            dr.Close();
            return new double[] { totinvoice,AllTotal };
        }


        /// <summary>
        /// Fills dt with the total Sell value per time slot of one day and returns their sum. Slot
        /// i runs from Periods[i] to Periods[i+1], except that the first slot starts at 00:00 and
        /// the last ends at 23:59, so Periods[0] is never read. For example,
        /// {"00:00","08:00","16:00"} on day d gives d 00:00–08:00, 08:00–16:00 and 16:00–23:59.
        /// </summary>
        public static double GetTotalSellPeriodReport(string date, string[] Periods, DataTable dt)
        {
            // This is the template for one slot. Its @XFROM and @XTO placeholders are renamed per
            // slot so each SELECT in the union binds its own pair. The first two columns echo the
            // bounds as 12-hour times.
            string sql = "SELECT TIME_FORMAT(@XFROM,'%h:%i %p'),TIME_FORMAT(@XTO,'%h:%i %p'),IFNULL(SUM(i.totvalue),0) " + Environment.NewLine
                        + "FROM invoices AS i " + Environment.NewLine
                        + "WHERE I.ManualId != '***' " + Environment.NewLine
                        + "AND I.InvoiceDate >= @XFROM AND I.InvoiceDate <= @XTO " + Environment.NewLine
                        + "AND i.invoicetype = 'Sell' " + Environment.NewLine;
            MySQLClass.cmd1.CommandText = "";
            MySQLClass.cmd1.Parameters.Clear();
            for (int i = 0; i < Periods.Length; i++)
            {
                // Each copy is followed by UNION ALL, and the trailing one is cut off after the
                // loop.
                MySQLClass.cmd1.CommandText += sql.Replace("@XFROM", "@XFROM" + i).Replace("@XTO", "@XTO" + i) + " UNION ALL ";
                MySQLClass.cmd1.Parameters.AddWithValue("@XFROM" + i, i == 0 ? date + " 00:00" : date + " " + Periods[i]);
                MySQLClass.cmd1.Parameters.AddWithValue("@XTO" + i, i + 1 == Periods.Length ? date + " 23:59" : date + " " + Periods[i + 1]);
            }
            // Cutting at the last UNION ALL drops the final separator. With no periods the text
            // stays empty and only the semicolon is appended.
            if (!string.IsNullOrWhiteSpace(MySQLClass.cmd1.CommandText))
                MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText.Substring(0, MySQLClass.cmd1.CommandText.LastIndexOf("UNION ALL"));
            MySQLClass.cmd1.CommandText += ";";

            double commonTot = 0;

            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            while (dr.Read())
            {
                // IFNULL makes a slot with no sales report 0, so every slot gets a row.
                dt.Rows.Add(new object[] { dr.GetValue<string>(0), dr.GetValue<string>(1), dr.GetValue<string>(2) });
                commonTot += dr.GetDouble(2);
            }
            // The total row is added only when some slot had sales.
            if (commonTot != 0)
                dt.Rows.Add(new object[] { "", "مجموع", commonTot.ToString("0.0") });

            dr.Close();
            return commonTot;
        }


        /// <summary>
        /// Returns, over the given invoice ids, the sum per invoice of the absolute line total
        /// minus the stored invoice value minus the discount. A blank Ids returns 0 without
        /// querying.
        /// </summary>
        public static double SumAdditional(string Ids)
        {
            double tot = 0;
            if (string.IsNullOrWhiteSpace(Ids))
                return tot;
            MySQLClass.cmd1.CommandText = " SELECT IFNULL(FORMAT(SUM(tot),2),'0') FROM ( " + Environment.NewLine
                + " SELECT ABS(SUM(idet.quantity * idet.price)) - i.totvalue - IF(i.discountvalue LIKE '%|%%' ESCAPE '|', (ABS(SUM(idet.quantity * idet.price) * (REPLACE(i.discountvalue,'%','') / 100))) ,i.discountvalue) AS tot " + Environment.NewLine
                + " FROM invoices AS i JOIN invoicesdet AS idet " + Environment.NewLine
                + " ON i.invoiceid = idet.theinvoiceid " + Environment.NewLine
                + " WHERE i.invoiceid IN (" + Regex.Replace(Ids, "[^0-9,]", "") + ")  GROUP BY i.invoiceid) AS hh";
            MySQLClass.cmd1.Parameters.Clear();
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            // The outer aggregate returns exactly one row, so a single read suffices.
            if(dr.Read())
            {
                tot = dr.GetDouble(0);
            }
            dr.Close();
            return tot;
        }

        /// <summary>
        /// Sums the discounts of the given Sell and ReturnSell invoices, limited to one account
        /// when AccountID is not blank, using the same percentage-or-amount rule as SumAdditional.
        /// Lines of 200 with "10%" count 20, and "15" counts 15.
        /// </summary>
        public static double SumDiscount(string Ids,string AccountID)
        {
            double tot = 0;
            if (string.IsNullOrWhiteSpace(Ids))
                return tot;
            MySQLClass.cmd1.CommandText = " SELECT IFNULL(FORMAT(SUM(tot),2),'0') FROM ( " + Environment.NewLine
                + " SELECT IF(i.discountvalue LIKE '%|%%' ESCAPE '|', (ABS(SUM(idet.quantity * idet.price) * (REPLACE(i.discountvalue,'%','') / 100))) ,i.discountvalue) AS tot " + Environment.NewLine
                + " FROM invoices AS i JOIN invoicesdet AS idet " + Environment.NewLine
                + " ON i.invoiceid = idet.theinvoiceid " + Environment.NewLine
                + " WHERE i.invoiceid IN (" + Regex.Replace(Ids, "[^0-9,]", "") + ") AND i.invoicetype IN ('Sell','ReturnSell') "
                + (AccountID.Trim() != "" ? " AND i.theaccountid = @AccountID " : "")
                + " GROUP BY i.invoiceid) AS hh;";
            MySQLClass.cmd1.Parameters.Clear();
            // The parameter is bound only when its clause was added to the SQL.
            if (AccountID.Trim() != "")
                MySQLClass.cmd1.Parameters.AddWithValue("@AccountID", AccountID);
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            if (dr.Read())
            {
                tot = dr.GetDouble(0);
            }
            dr.Close();
            return tot;
        }

        /// <summary>
        /// Fills dt with shoe item lines grouped by item, price, size, col4 and color, ordered by
        /// item name, and returns the sum of line totals. Unlike the other detail reports, it takes
        /// no invoice-type filter and never masks prices. Dates are compared as full values rather
        /// than through DATE(), so any time part in DateFrom and DateTo is honored.
        /// </summary>
        public static double AddInvoicesDetailsShoes1ToReport(string DateFrom, string DateTo, DataTable dt,
           string AccId = "0",
           string ManualId = "",
           string ProjectId = "0",
           string ItemName = "",
           string OrderType = "")
        {
            double totinvoice = 0;
            // SUBSTRING_INDEX with -1 keeps the text after the last '█' in Color, or the whole
            // value when there is none.
            MySQLClass.cmd1.CommandText = " SELECT IT.ItemString,IDet.Price,SUM(ABS(IDet.Quantity)) AS DET1,FORMAT(ROUND(IDet.Price*SUM(ABS(IDet.Quantity)),3),3) AS DET,Size,SUBSTRING_INDEX(Color,'█',-1)  FROM invoices AS I JOIN accounts AS ac ON I.theAccountId=ac.AccountId  " + Environment.NewLine
                +" JOIN invoicesdet AS IDet ON IDet.theInvoiceId = I.InvoiceId  " + Environment.NewLine
                + " JOIN items AS IT ON IDet.theItemId = IT.ItemId  " + Environment.NewLine
                + " WHERE I.ManualId != '***' AND I.InvoiceDate >= @DateFrom "  + Environment.NewLine
                + " AND I.InvoiceDate <= @DateTo "
                + " AND IFNULL(IT.ItemType,'') != 'b_al' AND it.itemtype = 'a_Shoes' "
                + (AccId.Equals("0") ? "" :
                    " AND ac.AccountId = @AccId")
                + (ProjectId.Equals("0") ? "" :
                    " AND i.theprojectId = @ProjectId")
                + (ManualId.Equals("") ? "" :
                    " AND I.ManualId like CONCAT('%',@ManualId,'%') ")
                 + (ItemName.Equals("") ? "" :
                    " AND i.InvoiceId IN (SELECT i1.invoiceid FROM Invoices AS I1 JOIN Accounts AS ac1 ON I1.theAccountId=ac1.AccountId "
                                      + "JOIN invoicesdet AS IDet1 ON IDet1.theInvoiceId = I1.InvoiceId "
                                      + "JOIN items AS IT1 ON IDet1.theItemId = IT1.ItemId AND it1.ItemString LIKE CONCAT('%',@ItemName,'%')) ")
                + (GlobalVars.PrivilegesTable["Invoices-SeeBuy"].ToString() == "T" ? "" :
                    " AND I.InvoiceType <> 'Buy' ")
                + (GlobalVars.PrivilegesTable["Invoices-SeeReturnBuy"].ToString() == "T" ? "" :
                    " AND I.InvoiceType <> 'ReturnBuy' ")
                + (GlobalVars.PrivilegesTable["Invoices-SeeSell"].ToString() == "T" ? "" :
                    " AND I.InvoiceType <> 'Sell' ")
                + (GlobalVars.PrivilegesTable["Invoices-SeeReturnSell"].ToString() == "T" ? "" :
                    " AND I.InvoiceType <> 'ReturnSell' ")
                + (GlobalVars.PrivilegesTable["Invoices-SeeMachine"].ToString() == "T" ? "" :
                    " AND I.InvoiceType <> 'Machine' ")
                + " GROUP BY IT.ItemId,IDet.Price,Size,col4,Color "
                + " ORDER BY IT.ItemString;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@DateFrom", DateFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@DateTo", DateTo);
            MySQLClass.cmd1.Parameters.AddWithValue("@AccId", AccId);
            MySQLClass.cmd1.Parameters.AddWithValue("@ProjectId", ProjectId);
            MySQLClass.cmd1.Parameters.AddWithValue("@ManualId", ManualId);
            MySQLClass.cmd1.Parameters.AddWithValue("@ItemName", ItemName);
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            string Itmstr = "";
            double itmQt = 0,itmprc=0,Itemtot=0;
            // As in the other item report, a "55" row comes before the data.
            dt.Rows.Add(new object[] { "", "", "", "", "", "55" });
            while (dr.Read())
            {
                Itmstr = dr.GetValue<string>(0);
                itmprc = dr.GetDouble(1);
                itmQt = dr.GetDouble(2);
                Itemtot = dr.GetDouble(3);
                // The first cell joins the item name, a fixed label and the size. The third cell
                // holds the color text instead of a price, and the line total gets three trailing
                // spaces.
                dt.Rows.Add(new object[] { Itmstr + " نمره " + dr.GetValue<string>(4), itmQt, dr.GetValue<string>(5), Itemtot + "   ", "", "1" });

                totinvoice += Itemtot;
            }
            dr.Close();
            return totinvoice;
        }


    }
}
