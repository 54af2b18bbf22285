/*
 * Builds an account statement for a date range into two caller-supplied tables, plus a per-item
 * summary. One SQL UNION over the shared command cmd1 returns an opening-balance row, dated
 * invoice, voucher and check rows, and a closing row. The loop then reformats dates, adds blank
 * separator rows between dates and keeps a running total. The same command is then reused for a
 * second query whose per-item totals fill dt1, which is padded with blank rows. Parameters are
 * cleared before each query because cmd1 keeps them between uses.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;

namespace ClientHttpServer.Classes
{
    public partial class Money : ICloneable
    {
        /// <summary>
        /// dt must accept the ten columns C1 to C10 of the first query and dt1 the three of the
        /// second, since rows are added from ItemArray; rows are appended, so existing rows stay.
        /// </summary>
        public static void GetCommisssionDetails(string Account, string from, string to, DataTable dt, DataTable dt1, string CurrVal, string Currid, string prjid)
        {
            // Checks drawn on this bank id get their check string in the description; other checks
            // get their date instead.
            string specialid = Database.SystemOptions.GetVal("Commission-Special-Bank");
            // Money amounts in C9 are divided by @currval, except store item lines, which use
            // -price*quantity. Invoice rows join every detail line to the money rows, so SUM is
            // divided by COUNT(idet.detid): an invoice with 3 lines and one money row of 300 sums
            // to 900, and 900/3 gives 300. C6 shows a whole quantity as an integer and otherwise
            // truncates to one decimal, so -2.75 becomes 2.7. The loop below relies on C2 being
            // '0' on the opening row and 'Z' on the closing row.
            Database.MySQLClass.cmd1.CommandText = @"SELECT '0' AS C1,'0' AS C2,'' AS C3,'' AS C4,'' AS C5,'' AS C6,'' AS C7,'' AS C8, 
 CONCAT(IFNULL(SUM(moneypos - moneyneg), 0) / @currval, '') AS C9,'' AS C10 FROM moneydet AS md 
 LEFT JOIN money AS m ON m.moneyid = md.moneyid  WHERE md.theaccountid = @account 
 AND DATE(m.moneydate) < DATE(@fromdate) 
 UNION 
 (SELECT * FROM(SELECT CONCAT(md.moneyid,'|',idet.theinvoiceid, '-', inv.invoicetype) AS C1, (inv.invoicedate)AS C2, 
 inv.invoicetype AS C3 
 , i.itemstring AS C4, idet.price AS C5, CONCAT(IF(idet.quantity - CAST(idet.quantity AS SIGNED) = 0,CAST(TRUNCATE(ABS(idet.quantity),0) AS SIGNED),TRUNCATE(ABS(idet.quantity),1)),'') AS C6, SUM(idet.col1) AS C7, idet.col2 AS C8, 
 CONCAT(IFNULL(SUM(md.moneypos - md.moneyneg)/COUNT(idet.detid), 0) / @currval, '') AS C9, '' AS C10  FROM invoicesdet AS idet 
 JOIN(SELECT * FROM items WHERE itemtype = 'a_VegetableMarket') AS i ON i.itemid = idet.theitemid  LEFT JOIN invoices AS inv ON inv.invoiceid = idet.theinvoiceid 
 LEFT JOIN moneydet AS md ON md.theinvoiceid = idet.theinvoiceid 
 WHERE md.theaccountid = @account AND DATE(inv.invoicedate) BETWEEN DATE(@fromdate) AND DATE(@todate) 
 AND inv.invoicetype = 'Sell' 
 GROUP BY idet.theinvoiceid 
 UNION 
 SELECT CONCAT(md.moneyid,'|',idet.theinvoiceid, '-', inv.invoicetype,'|', idet.detid) AS C1, (inv.invoicedate)AS C2, 
 inv.invoicetype AS C3 
 , CONCAT(i.itemstring, ' - ', IF(inv.invoicetype = 'Sell',(if(inv.manualid = '$_CNT','تسليم','بيع')),(if(inv.manualid='$_CNT','ارجاع','شراء')) )) AS C4, idet.price AS C5, CONCAT(IF(idet.quantity - CAST(idet.quantity AS SIGNED) = 0,CAST(TRUNCATE(ABS(idet.quantity),0) AS SIGNED),TRUNCATE(ABS(idet.quantity),1)),'') AS C6, '' AS C7, '' AS C8, 
 -1 * idet.price * idet.quantity AS C9, '' AS C10  FROM invoicesdet AS idet 
 JOIN(SELECT * FROM items WHERE itemtype = 'a_store') AS i ON i.itemid = idet.theitemid  LEFT JOIN invoices 
 AS inv ON inv.invoiceid = idet.theinvoiceid 
 LEFT JOIN moneydet AS md ON md.theinvoiceid = idet.theinvoiceid 
 WHERE md.theaccountid = @account AND DATE(inv.invoicedate) BETWEEN DATE(@fromdate) AND DATE(@todate) 
 GROUP BY idet.theinvoiceid,idet.detid 
 UNION 
 SELECT CONCAT(md.moneyid,'|',idet.theinvoiceid, '-', inv.invoicetype) AS C1, (inv.invoicedate)AS C2, 
 inv.invoicetype AS C3 
 , m.moneystring AS C4, ''  AS C5, '' AS C6, '' AS C7, '' AS C8, 
 CONCAT(IFNULL(SUM(md.moneypos - md.moneyneg)/COUNT(idet.detid), 0) /@currval, '') AS C9, '' AS C10  FROM invoicesdet AS idet 
 JOIN(SELECT * FROM items WHERE itemtype = 'a_VegetableMarket') AS i ON i.itemid = idet.theitemid  LEFT JOIN invoices 
 AS inv ON inv.invoiceid = idet.theinvoiceid 
 LEFT JOIN moneydet AS md ON md.theinvoiceid = idet.theinvoiceid 
 LEFT JOIN money AS m ON m.moneyid = md.moneyid 
 WHERE md.theaccountid = @account AND DATE(inv.invoicedate) BETWEEN DATE(@fromdate) AND DATE(@todate) 
 AND inv.invoicetype = 'Buy' 
 GROUP BY idet.theinvoiceid 
 UNION 
 SELECT CONCAT(m.moneyid, '|', m.moneytype,'-',md.moneydettype,'*') AS C1, (m.moneydate)AS C2, m.moneytype AS C3, 
 CONCAT(IF(m.moneytype = 'MoneyIn', 'سند قبض ', 'سند صرف '),' (',IF(md.moneydettype = 'Cash','نقدي','خصم'),') ',ifnull(m.moneynotes2,'')) AS C4, '' AS C5, '' AS C6, '' AS C7, '' AS C8, 
 CONCAT(IFNULL(SUM(moneypos - moneyneg), 0) / @currval, '') AS C9, '' AS C10  FROM money AS m LEFT JOIN moneydet AS md 
 ON md.moneyid = m.moneyid  WHERE m.moneytype IN('MoneyIn', 'MoneyOut') AND md.moneydettype not like '%Checks%' AND IFNULL((moneypos - moneyneg),0) !=0 AND  md.theaccountid = @account 
 AND DATE(m.moneydate) BETWEEN DATE(@fromdate) AND DATE(@todate)  GROUP BY m.moneyid,md.moneydettype 

 UNION 
 SELECT CONCAT(m.moneyid, '|', m.moneytype,'-',ifnull(chk.checkid,''),'*') AS C1, (m.moneydate)AS C2, m.moneytype AS C3, 
 CONCAT(IF(m.moneytype = 'MoneyIn', 'قبض شيك', 'صرف شيك'),' : ',IFNULL(BNK.bankstring,''),if(chk.bankid = @specialid,concat(' # ',ifnull(chk.checkstring,'')),''),if(chk.bankid = @specialid,'',concat(' # ',' بتاريخ ',ifnull(date(chk.checkdate),'') ) )) AS C4, '' AS C5, '' AS C6, '' AS C7, '' AS C8, 
 CONCAT(IFNULL(chk.checkvalue * if(m.moneytype = 'MoneyIn',-1,1), 0) / @currval, '') AS C9, '' AS C10  FROM money AS m LEFT JOIN moneydet AS md 
 ON md.moneyid = m.moneyid  LEFT JOIN checksdet as chk on chk.moneyid = md.checks 
 LEFT JOIN BANKS as BNK ON chk.bankid = BNK.bankid 
 WHERE m.moneytype IN('MoneyIn', 'MoneyOut') AND md.moneydettype like '%Checks%' AND  md.theaccountid = @account AND moneypos+moneyneg != 0 
 AND DATE(m.moneydate) BETWEEN DATE(@fromdate) AND DATE(@todate) 
 UNION 
 SELECT CONCAT(m.moneyid, '|', m.moneytype,'-',md.moneydettype,'*') AS C1, (m.moneydate)AS C2, m.moneytype AS C3,moneystring AS C4, '' AS C5, '' AS C6, '' AS C7, '' AS C8, 
   CONCAT(IFNULL((moneypos - moneyneg), 0) / @currval, '') AS C9, '' AS C10 

 FROM money AS m LEFT JOIN moneydet AS md ON md.moneyid = m.moneyid 

 WHERE m.moneytype = ('ImptMoney') AND IFNULL((moneypos - moneyneg), 0) != 0 
 AND md.theaccountid = @account AND DATE(m.moneydate) BETWEEN DATE(@fromdate) AND DATE(@todate) 
 ) AS total 
 ORDER BY C2) 
 UNION 
 SELECT 'Z' AS C1, 'Z' AS C2, '' AS C3, '' AS C4, '' AS C5, '' AS C6, '' AS C7, '' AS C8, 
 CONCAT(IFNULL(SUM(moneypos - moneyneg), 0) / @currval, '') AS C9, '' AS C10 FROM moneydet AS md LEFT JOIN money AS m 
 ON m.moneyid = md.moneyid WHERE md.theaccountid = @account AND DATE(m.moneydate) > DATE(@todate) 
 ORDER BY C2
";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@account", Account);
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@fromdate", from);
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@todate", to);
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@currval", CurrVal);
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@specialid", specialid);
            MySqlDataAdapter da = new MySqlDataAdapter(Database.MySQLClass.cmd1); DataSet ds = null;
            try
            {
                ds = new DataSet();
                da.Fill(ds);
            }
            catch (Exception ex)
            {
            }
            finally { da.Dispose(); }
            // total carries the running balance across all rows, including the opening row and the
            // rows dated after the range, so the closing row shows their combined sum.
            double total = 0;
            string lastdate = "";
            // Counter that gives each separator row a distinct first column such as Empt-1,
            // Empt-2.
            int emptint = 1;
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                // Dated rows are rewritten in the DateOnlyFormat; a value TryParse rejects becomes
                // DateTime's default value.
                if (!r[1].Equals("0") && !r[1].Equals("Z"))
                {
                    DateTime dt2;
                    DateTime.TryParse(r[1].ToString(), out dt2);
                    r[1] = dt2.ToString(Global.HelperVars.DateOnlyFormat);
                }
                // A blank row goes in whenever the date changes; the first row is skipped because
                // lastdate is still empty, and the 'S' set after the opening row puts a separator
                // before the first dated row. The closing row, still holding 'Z' here, also gets
                // one.
                if (string.IsNullOrWhiteSpace(lastdate) == false && lastdate != r[1].ToString().Trim())
                {

                    dt.Rows.Add(new String[] { "Empt-" + emptint++.ToString(), "", "", "", "", "", "", "", "", "" });
                }
                double temp = 0;
                double.TryParse(r[8].ToString(), out temp);
                total = total + temp;
                // Negative amounts are shown with a trailing minus: -12.5 becomes 12.50-, and a
                // running total of -40 becomes 40.0- in C10.
                r[8] = temp >= 0 ? temp.ToString("0.00") : Math.Abs(temp).ToString("0.00") + "-";
                r[9] = total < 0 ? Math.Abs(total).ToString("0.0") + "-" : total.ToString("0.0");
                if (r[1].ToString().Equals("0"))
                {
                    r[1] = "رصيد بداية المدة";
                    dt.Rows.Add(r.ItemArray);
                    lastdate = "S";
                }
                else if (r[1].ToString().Equals("Z"))
                {
                    r[1] = "رصيد نهاية المدة";
                    // The closing balance loses its sign and instead gets one of two words, chosen
                    // by whether the total is below zero.
                    if (total < 0) r[9] = " له " + Math.Abs(total).ToString("0.0");
                    else r[9] = " عليه " + Math.Abs(total).ToString("0.0");
                    dt.Rows.Add(r.ItemArray);
                }
                else { dt.Rows.Add(r.ItemArray); lastdate = r[1].ToString().Trim(); }
            }
            // Per-item sums of field1 for the account; items whose field1 is zero or null are left
            // out before grouping.
            Database.MySQLClass.cmd1.CommandText = @"SELECT ip.theitemid AS C1 ,i.itemstring AS C2,SUM(IFNULL(ip.field1,0)) AS C3 FROM itemslastprices AS ip   LEFT JOIN items AS i ON ip.theitemid = i.itemid  WHERE IFNULL(ip.field1, 0) != 0 AND ip.theaccountid = @account GROUP BY ip.theitemid ";
            Database.MySQLClass.cmd1.Parameters.Clear(); Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@account", Account);
            da = null;
            da = new MySqlDataAdapter(Database.MySQLClass.cmd1);
            ds = null;
            try
            {
                ds = new DataSet();
                da.Fill(ds);
            }
            catch (Exception ex)
            {
            }
            finally { da.Dispose(); }
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                dt1.Rows.Add(r.ItemArray);
            }

            //fill empty dt1 with empty rows
            for (int q = dt1.Rows.Count; q < 6; q++)
            {
                // With 2 data rows, q runs 2 to 5 and each blank row is inserted at index 0,
                // giving Empt-5, Empt-4, Empt-3, Empt-2 above the data; with 6 or more rows
                // nothing is added.
                DataRow r = dt1.NewRow(); r[0] = "Empt-" + q.ToString();
                dt1.Rows.InsertAt(r, 0);
            }
        }
    }
}
