/*
 * Builds one MySQL query that returns per-account sales, per-item quantities and money-in receipts
 * for a date range, then folds its rows into a caller-supplied DataTable, one row per account, and
 * returns column totals. Fragments for the other-items value, the signed invoice total, four
 * currency receipt columns and cheques are built as correlated subqueries and spliced into a UNION
 * ALL. The first branch reads invoice lines, and the second adds accounts that only received
 * money. The query and the read loop share the static command MySQLClass.cmd3 and the current user
 * from UserParameter, which decides whether each fragment is limited to that user's money records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Global;
using MySql.Data.MySqlClient;

namespace SelveLor.Classes
{
    #region InvoicesTable
    public partial class Invoices : ICloneable
    {
        /// <summary>
        /// dt must arrive empty, since rows are addressed as cust - 1, and must accept 18 values
        /// per row: serial, account name, nine item columns, then the other value, the total, four
        /// currency columns and cheques. from and to are passed through DATE() in SQL. ItemIds is a
        /// comma list, and its order fixes which column each item takes.
        /// </summary>
        public static double[] Month_Acc_Report(DataTable dt, string from, string to, string ItemIds)
        {
            // Only user id 1 sees all records; any other user gets an extra condition in each
            // fragment that keeps only invoices or money records tied to that user's money
            // entries.
            bool FullAccess = UserParameter.CurrentUser.UserId == 1;
            List<Users> AllUsers = Users.AllUsers();
            // Per-account value of invoice lines whose item is not in ItemIds, adding the absolute
            // quantity and col1 amounts at line price and skipping lines whose col5 is '*'.
            // ItemIds is escaped, then each comma becomes "','", so "7,12" turns into the list
            // '7','12'. FORMAT(...,1) returns text with one decimal, so this value reaches C# as a
            // string.
            string SQldis = ",IFNULL(FORMAT((SELECT ABS(SUM(idet1.quantity * idet1.price)) + ABS(SUM(idet1.col1 * idet1.price))" +
                            "  FROM invoices AS i1 JOIN invoicesdet AS idet1 ON i1.invoiceid = idet1.theinvoiceid " + Environment.NewLine +
                            " WHERE i.theaccountid = i1.theaccountid AND idet1.theitemid NOT IN ('" + MySqlHelper.EscapeString(ItemIds).Replace(",", "','") + "') " + Environment.NewLine +
                            " AND DATE(i1.invoicedate) >= DATE(@from) AND DATE(i1.invoicedate) <= DATE(@to) AND IFNULL(idet1.col5,'@') != '*' " + Environment.NewLine +
                            (FullAccess ? "" : " AND i1.invoiceid IN (SELECT DISTINCT theinvoiceid FROM moneydet AS mdet JOIN money AS m ON mdet.moneyid = m.moneyid WHERE m.moneyuserid = '" + UserParameter.CurrentUser.UserId + "' AND theinvoiceid != 0) ") +
                            " AND (i1.invoicetype = 'Sell' OR i1.invoicetype = 'ReturnSell')),1),'0') AS 'أخرى3' " + Environment.NewLine;
            // Signed total of Sell and ReturnSell invoices for the account in range: ReturnSell
            // totvalue is negated, so a 500 sale and a 120 return give 380.
            string SQlcalc = ",IFNULL(FORMAT((SELECT SUM(IF(i1.invoicetype = 'ReturnSell',i1.totvalue * -1,i1.totvalue))" +
                            "  FROM invoices AS i1" +
                            "  WHERE i.theaccountid = i1.theaccountid " +
                            " AND DATE(i1.invoicedate) >= DATE(@from) AND DATE(i1.invoicedate) <= DATE(@to) " +
                            (FullAccess ? "" : " AND i1.invoiceid IN (SELECT DISTINCT theinvoiceid FROM moneydet AS mdet JOIN money AS m ON mdet.moneyid = m.moneyid WHERE m.moneyuserid = '" + UserParameter.CurrentUser.UserId + "' AND theinvoiceid != 0) ") +
                            " AND (i1.invoicetype = 'Sell' OR i1.invoicetype = 'ReturnSell')),1),'') AS 'المجموع4' ";
            // Correlated on i.invoiceid as well, so it yields the total of the current row's
            // invoice alone.
            string SQlmonth = ",IFNULL(FORMAT((SELECT ABS(SUM(i1.totvalue))" +
                            "  FROM invoices AS i1" +
                            "  WHERE i.theaccountid = i1.theaccountid AND i1.invoiceid = i.invoiceid" +
                            "  AND DATE(i1.invoicedate) >= DATE(@from) AND DATE(i1.invoicedate) <= DATE(@to) " +
                            "  AND (i1.invoicetype = 'Sell' OR i1.invoicetype = 'ReturnSell')),1),'') AS 'فاتورة لوحدها12' ";
            // Money-in receipts per account for one currency; XXX is replaced by currency id 1 to
            // 4 in the main query, giving four columns. Cheque details and any account used by a
            // user as DefDiscountOutBox are left out, and the account is matched through
            // ac.accountid of the outer row, so the fragment works in both branches.
            string SQLmoney = ",(SELECT FORMAT(ABS(IFNULL(SUM(mdet.moneypos)-SUM(mdet.moneyneg)/currval,0)),1) " + Environment.NewLine +
                            " FROM moneydet AS mdet JOIN money AS m ON mdet.moneyid = m.moneyid " + Environment.NewLine +
                            " WHERE (m.moneytype = '" + Enums.MoneyType.MoneyIn + "' ) AND DATE(m.moneydate) >= DATE(@from) AND DATE(m.moneydate) <= DATE(@to) " + Environment.NewLine +
                            (FullAccess ? "" : " AND m.moneyuserid = '" + UserParameter.CurrentUser.UserId + "' ") +
                            " AND mdet.theaccountid = ac.accountid AND mdet.theaccountid NOT IN(SELECT DefDiscountOutBox FROM users)" +
                            " AND m.currid = 'XXX' AND moneydettype != '" + Enums.MoneyDetailType.Checks + "') " + Environment.NewLine;

            // Same receipt sum restricted to the two cheque detail types, in any currency and
            // without the DefDiscountOutBox exclusion.
            string SQLCheques = ",(SELECT FORMAT(ABS(IFNULL(SUM(mdet.moneypos)-SUM(mdet.moneyneg),0)),1) " + Environment.NewLine +
                            " FROM moneydet AS mdet JOIN money AS m ON mdet.moneyid = m.moneyid " + Environment.NewLine +
                            " WHERE (m.moneytype = '" + Enums.MoneyType.MoneyIn + "' ) AND DATE(m.moneydate) >= DATE(@from) AND DATE(m.moneydate) <= DATE(@to) " + Environment.NewLine +
                            (FullAccess ? "" : " AND m.moneyuserid = '" + UserParameter.CurrentUser.UserId + "' ") +
                            " AND mdet.theaccountid = ac.accountid AND (moneydettype = '" + Enums.MoneyDetailType.Checks + "' OR moneydettype = '" + Enums.MoneyDetailType.ChecksP + "')) " + Environment.NewLine;

            // Both branches return 15 columns in the same order, which the loop reads by position:
            // 0 account name, 1 negated col1 quantity, 2 item id, 3 other value, 4 signed total, 5
            // to 8 currencies 1 to 4, 9 cheques, 10 account id, 11 crr2, 12 crr1, 13 invoice
            // total, 14 invoice id. The second branch puts '0' as item id and '0|0' as crr values
            // for accounts with receipts but no invoice in range. Sorting by account name first
            // lets the loop open one table row per account.
            MySQLClass.cmd3.CommandText = " SELECT ac.accountstring,SUM(idet.col1) * -1,it.itemid " + Environment.NewLine +
                            SQldis + Environment.NewLine +
                            SQlcalc + Environment.NewLine +
                            SQLmoney.Replace("XXX", "1") + " AS 'شيكل' " + Environment.NewLine +
                            SQLmoney.Replace("XXX", "2") + " AS 'دينار' " + Environment.NewLine +
                            SQLmoney.Replace("XXX", "3") + " AS 'دولار' " + Environment.NewLine +
                            SQLmoney.Replace("XXX", "4") + " AS 'يورو' " + Environment.NewLine +
                            SQLCheques + " AS 'شيكات' " + Environment.NewLine +
                            " ,ac.accountid " + Environment.NewLine +
                            " ,IFNULL((SELECT CONCAT(m.currid,'|',mdet.moneyneg/m.currval) FROM money AS m JOIN moneydet AS mdet ON m.moneyid = mdet.moneyid " + Environment.NewLine +
                            " WHERE m.moneynotes1 = i.invoiceid AND m.currid != 1 LIMIT 1),0) AS crr2 " + Environment.NewLine +
                            " ,IFNULL((SELECT CONCAT(m.currid,'|',mdet.moneypos/m.currval) FROM money AS m JOIN moneydet AS mdet ON m.moneyid = mdet.moneyid " + Environment.NewLine +
                            " WHERE m.moneynotes1 = i.invoiceid AND m.currid = 1 LIMIT 1),'0|0') AS crr1 " + Environment.NewLine +
                            SQlmonth + Environment.NewLine +
                            " ,i.invoiceid AS 'invoiceid13' " + Environment.NewLine +
                            " FROM invoices AS i JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid " + Environment.NewLine +
                            " JOIN accounts AS ac ON ac.accountid = i.theaccountid " + Environment.NewLine +
                            " JOIN items AS it ON it.itemid = idet.theitemid " + Environment.NewLine +
                            " WHERE DATE(i.invoicedate) >= DATE(@from) AND DATE(i.invoicedate) <= DATE(@to) " + Environment.NewLine +
                            " AND (i.invoicetype = 'Sell' OR i.invoicetype = 'ReturnSell') " + Environment.NewLine +
                            (FullAccess ? "" : " AND i.invoiceid IN (SELECT DISTINCT theinvoiceid FROM moneydet AS mdet JOIN money AS m ON mdet.moneyid = m.moneyid WHERE m.moneyuserid = '" + UserParameter.CurrentUser.UserId + "' AND theinvoiceid != 0) ") +
                            " GROUP BY i.theaccountid,it.itemid,i.invoiceid " + Environment.NewLine +
                            " UNION ALL " + Environment.NewLine +
                            " SELECT ac.accountstring,'0','0','0','' " + Environment.NewLine +
                            SQLmoney.Replace("XXX", "1") + " AS 'شيكل' " + Environment.NewLine +
                            SQLmoney.Replace("XXX", "2") + " AS 'دينار' " + Environment.NewLine +
                            SQLmoney.Replace("XXX", "3") + " AS 'دولار' " + Environment.NewLine +
                            SQLmoney.Replace("XXX", "4") + " AS 'يورو' " + Environment.NewLine +
                            SQLCheques + " AS 'شيكات' " + Environment.NewLine +
                            " ,'' " + Environment.NewLine +
                            " ,'0|0','0|0','0','0' " + Environment.NewLine +
                            " FROM money AS m JOIN moneydet AS det " + Environment.NewLine +
                            " ON m.moneyid = det.moneyid " + Environment.NewLine +
                            " JOIN accounts AS ac ON ac.accountid = det.theaccountid " + Environment.NewLine +
                            " WHERE DATE(m.moneydate) >= DATE(@from) AND DATE(m.moneydate) <= DATE(@to) AND det.detid = '1' " + Environment.NewLine +
                            (FullAccess ? "" : " AND MoneyUserId = '" + UserParameter.CurrentUser.UserId + "' ") +
                            " AND moneytype = '" + Enums.MoneyType.MoneyIn + "' AND det.theinvoiceid = '0' " + Environment.NewLine +
                            " AND ac.accountid NOT IN (SELECT theaccountid FROM invoices WHERE DATE(invoicedate) >= DATE(@from) AND DATE(invoicedate) <= DATE(@to))" +
                            " GROUP BY ac.accountid " + Environment.NewLine +
                            " ORDER BY accountstring ASC,invoiceid13 ASC,itemid DESC;" + Environment.NewLine;
            // cmd3 is shared, so parameters left by another query are cleared before the dates are
            // bound.
            MySQLClass.cmd3.Parameters.Clear();
            MySQLClass.cmd3.Parameters.AddWithValue("@from", from);
            MySQLClass.cmd3.Parameters.AddWithValue("@to", to);

            MySqlDataReader Reader = MySQLClass.cmd3.ExecuteReader();
            // An item's position in this list chooses its table column: position 0 goes to column
            // 2, position 8 to column 10.
            List<string> Itms = ItemIds.Split(',').ToList();
            // byacc holds the account name of the current table row; cust counts table rows and
            // doubles as the row index plus one.
            string byacc = "";
            int cust = 0;
            long byinv = 0;
            // Nine item slots plus 7 slots, for the seven trailing column totals.
            double[] sums = new double[9 + 7];
            double d = 0;
            int indx = 0;
            while (Reader.Read())
            {
                d = 0;
                // A new table row starts when the account name changes or on any receipts-only
                // row, whose item id is '0'; the account-level columns are taken once per account,
                // so later rows of the same account add only item quantities.
                if (!byacc.Equals(Reader.GetValue<string>(0)) || Reader.GetValue<string>(2).Equals("0"))
                {
                    cust++;
                    byacc = Reader.GetValue<string>(0);
                    // Columns 2 to 10 start as empty strings and are filled by item rows; column
                    // 13 is stored as a double so the adjustments below can add to it.
                    dt.Rows.Add(cust.ToString(), byacc, "", "", "", "", "", "", "", "", "", Reader.GetValue<string>(3), Reader.GetValue<string>(4), Reader.GetDouble(5), Reader.GetValue<string>(6), Reader.GetValue<string>(7), Reader.GetValue<string>(8), Reader.GetValue<string>(9));

                    // TryParse leaves d at 0 when the text does not parse, such as the empty
                    // string from a null total, so such a value adds nothing.
                    double.TryParse(Reader.GetValue<string>(3), out d);
                    // sums layout: 0 to 8 hold item quantities, and 9 to 15 hold the
                    // other columns.
                    sums[9] += d;
                    double.TryParse(Reader.GetValue<string>(4), out d);
                    sums[10] += d;
                    double.TryParse(Reader.GetValue<string>(5), out d);
                    sums[11] += d;
                    double.TryParse(Reader.GetValue<string>(6), out d);
                    sums[12] += d;
                    double.TryParse(Reader.GetValue<string>(7), out d);
                    sums[13] += d;
                    double.TryParse(Reader.GetValue<string>(8), out d);
                    sums[14] += d;
                    double.TryParse(Reader.GetValue<string>(9), out d);
                    sums[15] += d;

                    // When the account id equals some user's DefDiscountOutBox, the row's signed
                    // total is also counted into the first currency column and into sums[11].
                    if (AllUsers.Find(it => it.DefDiscountOutBox == Reader.GetValue<string>(10)) != null)
                    {
                        dt.Rows[cust - 1][13] = double.Parse(dt.Rows[cust - 1][13].ToString()) + Reader.GetDouble(4);
                        sums[11] += Reader.GetDouble(4);
                    }
                }
                //ChequeReturn Subtraction
                if (byinv != Reader.GetInt64(14) && !Reader.GetValue<string>(11).StartsWith("0"))
                {
                    // byinv makes the adjustment run once per invoice even though an invoice spans
                    // several item rows. For an invoice with a linked money record in another
                    // currency, the first-currency amount from crr1 is taken out of column 13 and
                    // the crr2 amount goes to its currency's column. Example: crr1 '1|200' and
                    // crr2 '3|50' lower column 13 and sums[11] by 200 and raise column 15 and
                    // sums[13] by 50.
                    byinv = Reader.GetInt64(14);
                    var crr1 = Reader.GetValue<string>(12).Split('|');
                    dt.Rows[cust - 1][13] = double.Parse(dt.Rows[cust - 1][13].ToString()) - double.Parse(crr1[1]);
                    sums[11] -= double.Parse(crr1[1]);
                    var crr2 = Reader.GetValue<string>(11).Split('|');
                    sums[11 + int.Parse(crr2[0]) - 1] += double.Parse(crr2[1]);
                    dt.Rows[cust - 1][13 + int.Parse(crr2[0]) - 1] = double.Parse(dt.Rows[cust - 1][13 + int.Parse(crr2[0]) - 1].ToString()) + double.Parse(crr2[1]);
                }
                // Items not in ItemIds, or past the ninth, still feed the per-account columns and
                // the "other" value, but they get no quantity column.
                indx = Itms.IndexOf(Reader.GetValue<string>(2));
                // Positions 9 and above have no column, so such items skip only this quantity
                // step.
                if (indx < 0 || indx >= 9)
                    continue;
                // The cell starts as an empty string, which TryParse reads as 0, so the first line
                // of an item sets the cell and later lines of that item and account add to it.
                double.TryParse(dt.Rows[cust - 1][indx + 2].ToString(), out d);
                dt.Rows[cust - 1][indx + 2] = d + Reader.GetDouble(1);
                // sums[indx] collects the same quantity as the total for table column indx + 2.
                double.TryParse(Reader.GetValue<string>(1), out d);
                sums[indx] += d;
            }
            // The reader is closed before the parameters are cleared, leaving cmd3 free for the
            // next caller.
            Reader.Close();
            MySQLClass.cmd3.Parameters.Clear();

            // Each sums index plus 2 gives the table column it totals, so sums[9] matches column
            // 11 and sums[15] matches column 17.
            return sums;
        }

    }
    #endregion


}
