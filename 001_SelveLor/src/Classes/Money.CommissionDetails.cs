/*
 * Builds an account statement: one query gathers an opening balance, the period's invoice and
 * voucher movements, and a closing figure, and a loop turns them into display rows with a running
 * balance. A second query fills a small table of per-item totals. Both queries run on the shared
 * static MySQLClass.cmd1 command, so its text and parameters are replaced before each use. Results
 * are appended to the caller's tables dt and dt1 rather than returned.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System;
using System.Data;
namespace SelveLor.Classes
{
    public partial class Money : ICloneable
    {
        /// <summary>
        /// Fills dt with statement rows for Account between from and to, and dt1 with per-item
        /// totals. from and to go through DATE() in the SQL, so they must be strings MySQL can read
        /// as dates. Rows are appended to whatever dt and dt1 already hold, so dt needs at least
        /// the ten query columns and dt1 at least three.
        /// </summary>
        public static void GetCommisssionDetails(string Account, string from, string to, DataTable dt, DataTable dt1,string CurrVal,string Currid, string prjid)
        {

            // Checks drawn on this bank show their check number in the description; checks on any
            // other bank show their check date instead.
            string BANKID = SystemOptions.GetVal("Commission-Special-Bank");

            // The union yields columns C1 to C10. First comes an opening row with C2 '0' that sums
            // every movement before from. Then come these rows, sorted by date: vegetable-market
            // sell invoices (one per invoice), store-item lines (one per detail, with C9 =
            // -price*quantity), vegetable-market buy invoices (one per invoice), cash or discount
            // vouchers (per voucher and detail type), one row per check, and ImptMoney entries.
            // Last comes a 'Z' row summing movements after to. C6 is the absolute quantity, shown
            // whole when it has no fraction and otherwise truncated to one decimal: 5.00 gives 5,
            // -2.75 gives 2.7.
            MySQLClass.cmd1.CommandText =

                "SELECT '0' AS C1,'0' AS C2,'' AS C3,'' AS C4,'' AS C5,'' AS C6,'' AS C7,'' AS C8, " + Environment.NewLine +
                " CONCAT(IFNULL(SUM(moneypos - moneyneg), 0) / @CurrVal, '') AS C9,'' AS C10 FROM moneydet AS md " + Environment.NewLine +
                " LEFT JOIN money AS m ON m.moneyid = md.moneyid  WHERE md.theaccountid = @Account " + Environment.NewLine +
                " AND DATE(m.moneydate) < DATE(@From) " + Environment.NewLine +
                " UNION " + Environment.NewLine +
                " (SELECT * FROM(SELECT CONCAT(md.moneyid,'|',idet.theinvoiceid, '-', inv.invoicetype) AS C1, (inv.invoicedate)AS C2, " + Environment.NewLine +
                " inv.invoicetype AS C3 " + Environment.NewLine +
                " , i.itemstring AS C4, idet.price AS C5, CONCAT(IF(idet.quantity - CAST(idet.quantity AS SIGNED) = 0,CAST(TRUNCATE(ABS(idet.quantity),0) AS SIGNED),TRUNCATE(ABS(idet.quantity),1)),'') AS C6, SUM(idet.col1) AS C7, idet.col2 AS C8, " + Environment.NewLine +
                " CONCAT(IFNULL(SUM(md.moneypos - md.moneyneg)/COUNT(idet.detid), 0) / @CurrVal, '') AS C9, '' AS C10  FROM invoicesdet AS idet " + Environment.NewLine +
                " JOIN(SELECT * FROM items WHERE itemtype = 'a_VegetableMarket') AS i ON i.itemid = idet.theitemid  LEFT JOIN invoices AS inv ON inv.invoiceid = idet.theinvoiceid " + Environment.NewLine +
                " LEFT JOIN moneydet AS md ON md.theinvoiceid = idet.theinvoiceid " + Environment.NewLine +
                " WHERE md.theaccountid = @Account AND DATE(inv.invoicedate) BETWEEN DATE(@From) AND DATE(@To) " + Environment.NewLine +
                " AND inv.invoicetype = 'Sell' " + Environment.NewLine +
                " GROUP BY idet.theinvoiceid " + Environment.NewLine +
                " UNION " + Environment.NewLine +
                " SELECT CONCAT(md.moneyid,'|',idet.theinvoiceid, '-', inv.invoicetype,'|', idet.detid) AS C1, (inv.invoicedate)AS C2, " + Environment.NewLine +
                " inv.invoicetype AS C3 " + Environment.NewLine +
                " , CONCAT(i.itemstring, ' - ', IF(inv.invoicetype = 'Sell',(if(inv.manualid = '$_CNT','تسليم','بيع')),(if(inv.manualid='$_CNT','ارجاع','شراء')) )) AS C4, idet.price AS C5, CONCAT(IF(idet.quantity - CAST(idet.quantity AS SIGNED) = 0,CAST(TRUNCATE(ABS(idet.quantity),0) AS SIGNED),TRUNCATE(ABS(idet.quantity),1)),'') AS C6, '' AS C7, '' AS C8, " + Environment.NewLine +
                " -1 * idet.price * idet.quantity AS C9, '' AS C10  FROM invoicesdet AS idet " + Environment.NewLine +
                " JOIN(SELECT * FROM items WHERE itemtype = 'a_store') AS i ON i.itemid = idet.theitemid  LEFT JOIN invoices " + Environment.NewLine +
                " AS inv ON inv.invoiceid = idet.theinvoiceid " + Environment.NewLine +
                " LEFT JOIN moneydet AS md ON md.theinvoiceid = idet.theinvoiceid " + Environment.NewLine +
                " WHERE md.theaccountid = @Account AND DATE(inv.invoicedate) BETWEEN DATE(@From) AND DATE(@To) " + Environment.NewLine +
                " GROUP BY idet.theinvoiceid,idet.detid " + Environment.NewLine +
                " UNION " + Environment.NewLine +
                " SELECT CONCAT(md.moneyid,'|',idet.theinvoiceid, '-', inv.invoicetype) AS C1, (inv.invoicedate)AS C2, " + Environment.NewLine +
                " inv.invoicetype AS C3 " + Environment.NewLine +
                " , m.moneystring AS C4, ''  AS C5, '' AS C6, '' AS C7, '' AS C8, " + Environment.NewLine +
                " CONCAT(IFNULL(SUM(md.moneypos - md.moneyneg)/COUNT(idet.detid), 0) /@CurrVal, '') AS C9, '' AS C10  FROM invoicesdet AS idet " + Environment.NewLine +
                " JOIN(SELECT * FROM items WHERE itemtype = 'a_VegetableMarket') AS i ON i.itemid = idet.theitemid  LEFT JOIN invoices " + Environment.NewLine +
                " AS inv ON inv.invoiceid = idet.theinvoiceid " + Environment.NewLine +
                " LEFT JOIN moneydet AS md ON md.theinvoiceid = idet.theinvoiceid " + Environment.NewLine +
                " LEFT JOIN money AS m ON m.moneyid = md.moneyid " + Environment.NewLine +
                " WHERE md.theaccountid = @Account AND DATE(inv.invoicedate) BETWEEN DATE(@From) AND DATE(@To) " + Environment.NewLine +
                " AND inv.invoicetype = 'Buy' " + Environment.NewLine +
                " GROUP BY idet.theinvoiceid " + Environment.NewLine +
                " UNION " + Environment.NewLine +
                " SELECT CONCAT(m.moneyid, '|', m.moneytype,'-',md.moneydettype,'*') AS C1, (m.moneydate)AS C2, m.moneytype AS C3, " + Environment.NewLine +
                " CONCAT(IF(m.moneytype = 'MoneyIn', 'سند قبض ', 'سند صرف '),' (',IF(md.moneydettype = 'Cash','نقدي','خصم'),') ',ifnull(m.moneynotes2,'')) AS C4, '' AS C5, '' AS C6, '' AS C7, '' AS C8, " + Environment.NewLine +
                " CONCAT(IFNULL(SUM(moneypos - moneyneg), 0) / @CurrVal, '') AS C9, '' AS C10  FROM money AS m LEFT JOIN moneydet AS md " + Environment.NewLine +
                " ON md.moneyid = m.moneyid  WHERE m.moneytype IN('MoneyIn', 'MoneyOut') AND md.moneydettype not like '%Checks%' AND IFNULL((moneypos - moneyneg),0) !=0 AND  md.theaccountid = @Account " + Environment.NewLine +
                " AND DATE(m.moneydate) BETWEEN DATE(@From) AND DATE(@To)  GROUP BY m.moneyid,md.moneydettype " + Environment.NewLine +

                                Environment.NewLine +

                " UNION " + Environment.NewLine +
                " SELECT CONCAT(m.moneyid, '|', m.moneytype,'-',ifnull(chk.checkid,''),'*') AS C1, (m.moneydate)AS C2, m.moneytype AS C3, " + Environment.NewLine +
                " CONCAT(IF(m.moneytype = 'MoneyIn', 'قبض شيك', 'صرف شيك'),' : ',IFNULL(BNK.bankstring,''),if(chk.bankid = @BankId,concat(' # ',ifnull(chk.checkstring,'')),''),if(chk.bankid = @BankId,'',concat(' # ',' بتاريخ ',ifnull(date(chk.checkdate),'') ) )) AS C4, '' AS C5, '' AS C6, '' AS C7, '' AS C8, " + Environment.NewLine +
                " CONCAT(IFNULL(chk.checkvalue * if(m.moneytype = 'MoneyIn',-1,1), 0) / @CurrVal, '') AS C9, '' AS C10  FROM money AS m LEFT JOIN moneydet AS md " + Environment.NewLine +
                " ON md.moneyid = m.moneyid  LEFT JOIN checksdet as chk on chk.moneyid = md.checks " + Environment.NewLine +
                " LEFT JOIN BANKS as BNK ON chk.bankid = BNK.bankid " + Environment.NewLine +
                " WHERE m.moneytype IN('MoneyIn', 'MoneyOut') AND md.moneydettype like '%Checks%' AND  md.theaccountid = @Account AND moneypos+moneyneg != 0 " + Environment.NewLine +
                " AND DATE(m.moneydate) BETWEEN DATE(@From) AND DATE(@To) " + Environment.NewLine +
                " UNION " + Environment.NewLine +
                " SELECT CONCAT(m.moneyid, '|', m.moneytype,'-',md.moneydettype,'*') AS C1, (m.moneydate)AS C2, m.moneytype AS C3,moneystring AS C4, '' AS C5, '' AS C6, '' AS C7, '' AS C8,   CONCAT(IFNULL((moneypos - moneyneg), 0) / @CurrVal, '') AS C9, '' AS C10 " + Environment.NewLine +
                " FROM money AS m LEFT JOIN moneydet AS md ON md.moneyid = m.moneyid " + Environment.NewLine +
                " WHERE m.moneytype = ('ImptMoney') AND IFNULL((moneypos - moneyneg), 0) != 0 " + Environment.NewLine +
                " AND md.theaccountid = @Account AND DATE(m.moneydate) BETWEEN DATE(@From) AND DATE(@To) " + Environment.NewLine +
                " ) AS total " + Environment.NewLine +
                " ORDER BY C2) " + Environment.NewLine +
                " UNION " + Environment.NewLine +
                " SELECT 'Z' AS C1, 'Z' AS C2, '' AS C3, '' AS C4, '' AS C5, '' AS C6, '' AS C7, '' AS C8, " + Environment.NewLine +
                " CONCAT(IFNULL(SUM(moneypos - moneyneg), 0) / @CurrVal, '') AS C9, '' AS C10 FROM moneydet AS md LEFT JOIN money AS m " + Environment.NewLine +
                " ON m.moneyid = md.moneyid WHERE md.theaccountid = @Account AND DATE(m.moneydate) > DATE(@To) " + Environment.NewLine +
                " ORDER BY C2" + Environment.NewLine;


            // Most C9 amounts are divided by @CurrVal. For vegetable-market invoices the join
            // repeats the moneydet amount once per detail line, and dividing the SUM by
            // COUNT(idet.detid) brings it back: three lines and one 100 entry give 300/3 = 100.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@CurrVal", CurrVal);
            MySQLClass.cmd1.Parameters.AddWithValue("@Account", Account);
            MySQLClass.cmd1.Parameters.AddWithValue("@From", from);
            MySQLClass.cmd1.Parameters.AddWithValue("@To", to);
            MySQLClass.cmd1.Parameters.AddWithValue("@BankId", BANKID);
            // The finally disposes the adapter whether or not Fill throws, and the empty catch
            // discards any exception.
            MySqlDataAdapter sqlda = new MySqlDataAdapter(MySQLClass.cmd1);
            DataSet ds = null;
            try { ds = new DataSet(); sqlda.Fill(ds); }
            catch (Exception exp) { }
            finally { sqlda.Dispose(); }
            // Total is the running balance over all rows in query order, with the opening and
            // closing rows included. prvDate holds the previous row's date for the separator
            // check, and e numbers the separator rows.
            double Total = 0;
            string prvDate = "";
            int e = 1;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Only rows other than the '0' and 'Z' markers carry a date, and it is reformatted
                // to the application's date-only format before the comparison below.
                if (!row[1].Equals("0") && !row[1].Equals("Z"))
                {
                    DateTime dt2 = DateTime.Now;
                    // If parsing fails, TryParse sets dt2 to DateTime.MinValue, replacing the Now
                    // it was initialised with, and that date is what gets shown.
                    DateTime.TryParse(row[1].ToString(), out dt2);
                    row[1] = dt2.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
                }
                // A blank row keyed "Empt-n" goes in whenever the date changes, so each day's
                // entries form a block. prvDate starts empty, so nothing precedes the opening row.
                // After the opening row it is "S", so the first dated row gets a separator. The
                // closing row, whose C2 is still "Z" at this point, gets one too.
                if (!String.IsNullOrWhiteSpace(prvDate))
                {
                    if (prvDate != row[1].ToString().Trim())
                    {
                        dt.Rows.Add(new object[] { "Empt-" + e++, "", "", "", "", "", "", "", "", "" });
                    }
                }

                // A C9 that does not parse counts as zero, and the cell is then rewritten as 0.00.
                double tmpRes = 0;
                double.TryParse(row[8].ToString(), out tmpRes);
                Total += tmpRes;
                // Amounts are shown unsigned with a trailing minus, so -12.5 becomes "12.50-". The
                // running balance in C10 uses one decimal, so a Total of -3.5 shows "3.5-".
                row[8] = tmpRes < 0 ? Math.Abs(tmpRes).ToString("0.00") + "-" : tmpRes.ToString("0.00");
                row[9] = Total >= 0 ? Total.ToString("0.0") : Math.Abs(Total).ToString("0.0") + "-";
                // The opening row takes the opening-balance label and sets prvDate to "S" so that
                // a separator follows it.
                if (row[1].ToString().Equals("0"))
                {
                    row[1] = "رصيد بداية المدة";
                    dt.Rows.Add(row.ItemArray);
                    prvDate = "S";
                }
                else if (row[1].ToString().Equals("Z"))
                {
                    // The closing row's C10 becomes the absolute Total behind one of two prefixes,
                    // chosen by whether Total is below zero. By now Total also includes the 'Z'
                    // row's own C9.
                    row[1] = "رصيد نهاية المدة";
                    if (Total < 0)
                        row[9] = " له " + Math.Abs(Total).ToString("0.0");
                    else
                        row[9] = " عليه " + Math.Abs(Total).ToString("0.0");
                    dt.Rows.Add(row.ItemArray);
                }
                else
                {
                    // The trimmed display date is kept so the next row can tell whether a new day
                    // begins.
                    dt.Rows.Add(row.ItemArray);
                    prvDate = row[1].ToString().Trim();
                }
            }

            // For each item, this sums field1 in itemslastprices for the account, skipping rows
            // where field1 is null or zero. It returns the item id, the item name and that sum.
            MySQLClass.cmd1.CommandText =
                   "SELECT ip.theitemid AS C1 ,i.itemstring AS C2,SUM(IFNULL(ip.field1,0)) AS C3 FROM itemslastprices AS ip   LEFT JOIN items AS i ON ip.theitemid = i.itemid  WHERE IFNULL(ip.field1, 0) != 0 AND ip.theaccountid = @Account GROUP BY ip.theitemid ";

            // The statement's parameters are cleared so that only @Account is bound to this query.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Account", Account);
            sqlda = null;
            sqlda = new MySqlDataAdapter(MySQLClass.cmd1);
            ds = null;
            try { ds = new DataSet(); sqlda.Fill(ds); }
            catch (Exception exp) { }
            finally { sqlda.Dispose(); }

            // Item rows are copied into dt1 by value through ItemArray, after any rows the caller
            // already put there.
            foreach (DataRow row in ds.Tables[0].Rows)
                dt1.Rows.Add(row.ItemArray);
            // dt1 is padded to at least six rows with blank rows keyed "Empt-i", each inserted at
            // the top. With two rows present, Empt-2 to Empt-5 are added and end up ordered
            // Empt-5, Empt-4, Empt-3, Empt-2 above the items. With six or more rows nothing is
            // added.
            for (int i = dt1.Rows.Count; i < 6; i++)
            {
                DataRow row = dt1.NewRow();
                row[0] = "Empt-" + i.ToString();
                dt1.Rows.InsertAt(row, 0);
            }

        }
    }
}
