/*
 * Builds descriptions for the Money entries made by internal transfer, production and item
 * partition operations. It also runs report, export and tax-month queries on the shared command
 * object MySQLClass.cmd1. Each report method clears that command's parameters, binds its own, sets
 * CommandText, and then fills a DataTable or reads rows with a reader. Because every call reuses
 * the one command, calls must not overlap. Methods that run two queries change only CommandText
 * between them, so the parameters bound once serve both. Optional filters are added to the SQL
 * only when their argument is non-blank, though the parameter is always bound.
 */
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Global;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ClientHttpServer.Classes

{
    public partial class Money : ICloneable
    {
        /// <summary>
        /// Runs putMoneyData with the cost, tax and discount arguments first, then sets MoneyType
        /// and MoneyHand for the operation, so these values replace anything set there. Invoice
        /// type Buy maps to Invoice_BT and Sell maps to Invoice_ST. A new record (MoneyId &lt;= 0)
        /// also gets an Arabic description followed by a number. An existing record keeps its
        /// stored description. An unknown OperationType or invoiceType leaves the entry as
        /// putMoneyData left it.
        /// </summary>
        public static void putMoneyData_TransferAndProduction(Money money, Invoices invoice, MySqlCommand cmd1, string OperationType, double totalCost = 0, double taxValue = 0, double discountValue = 0, string discountId = "", string taxId = "", string PrdId = "")
        {
            putMoneyData(money, invoice, cmd1, totalCost, taxValue, discountValue, discountId, taxId);

            if (OperationType == "TransferItem")
            {
                switch (invoice.invoiceType)
                {
                    case "Buy":
                        // MoneyType is assigned before getTypeCount is called because getTypeCount
                        // receives money.MoneyType, so the counter is taken for the new type.
                        money.MoneyType = "Invoice_BT";
                        money.MoneyHand = "***";
                        if (money.MoneyId <= 0)
                        {
                            // The transfer description ends with the per-type counter from
                            // getTypeCount, read through the caller's cmd1.
                            money.MoneyString = "نقل داخلي رقم " + getTypeCount(money.MoneyType, cmd1);
                        }
                        break;

                    case "Sell":
                        money.MoneyType = "Invoice_ST";
                        money.MoneyHand = "***";
                        if (money.MoneyId <= 0)
                        {
                            money.MoneyString = "نقل داخلي رقم " + getTypeCount(money.MoneyType, cmd1);
                        }
                        break;
                }
            }
            else if (OperationType == "Production")
            {
                switch (invoice.invoiceType)
                {
                    case "Buy":
                        money.MoneyType = "Invoice_BT";
                        money.MoneyHand = "***";
                        if (money.MoneyId <= 0)
                        {
                            // Production descriptions use the caller's PrdId rather than a
                            // counter, so with the default empty PrdId nothing follows the label.
                            money.MoneyString = "عملية انتاج  - ادخال رقم " + PrdId;
                        }
                        break;

                    case "Sell":
                        money.MoneyType = "Invoice_ST";
                        money.MoneyHand = "***";
                        if (money.MoneyId <= 0)
                        {
                            money.MoneyString = "عملية انتاج  - اخراج رقم " + PrdId;
                        }
                        break;
                }
            }
            else if (OperationType == "ItemPartition")
            {
                switch (invoice.invoiceType)
                {
                    case "Buy":
                        money.MoneyType = "Invoice_BT";
                        money.MoneyHand = "***";
                        if (money.MoneyId <= 0)
                        {
                            // Partition descriptions number themselves like transfers, with the
                            // counter of the type set on the line above.
                            money.MoneyString = "عملية تجزئة - ادخال رقم " + getTypeCount(money.MoneyType, cmd1);
                        }
                        break;

                    case "Sell":
                        money.MoneyType = "Invoice_ST";
                        money.MoneyHand = "***";
                        if (money.MoneyId <= 0)
                        {
                            money.MoneyString = "عملية تجزئة - اخراج رقم " + getTypeCount(money.MoneyType, cmd1);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes every invoice, invoice detail, cost detail, money, money detail and check detail
        /// row dated from "from" to "to" (both ends inclusive) into a comma-separated file. INTO
        /// OUTFILE makes the MySQL server write the file on its own filesystem at Path. Returns
        /// false only on MySqlException; other exceptions reach the caller.
        /// </summary>
        public static bool Exporting(string Path = "", string from = "", string to = "")
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@from", from);
                MySQLClass.cmd1.Parameters.AddWithValue("@to", to);
                MySQLClass.cmd1.Parameters.AddWithValue("@path", Path);

                // UNION ALL needs the same column count in every block, so each block is padded
                // with 'EMP' literals to 15 columns. Adding or removing a column in any of these
                // tables changes that count and makes the union fail. Rows of 'SEP' mark where one
                // table's block ends and the next begins, and the first row (SEP1 to SEP15) also
                // names the result columns. The checks block uses DISTINCT because one check can
                // be reached through several money detail rows.
                MySQLClass.cmd1.CommandText = " SELECT * FROM (SELECT 'SEP1','SEP2','SEP3','SEP4','SEP5','SEP6','SEP7','SEP8','SEP9','SEP10','SEP11','SEP12','SEP13','SEP14','SEP15'  UNION ALL SELECT I1.*,'EMP' FROM invoices AS I1 WHERE DATE(I1.InvoiceDate) BETWEEN DATE(@from)  AND DATE(@to)   UNION ALL SELECT 'SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP'  UNION ALL SELECT Idet2.*,'EMP' FROM invoicesdet AS Idet2 JOIN invoices AS I2 ON idet2.theinvoiceid = i2.Invoiceid WHERE DATE(I2.InvoiceDate) BETWEEN DATE(@from)  AND DATE(@to)  UNION ALL SELECT 'SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP'  UNION ALL SELECT Cdet5.*,'EMP','EMP','EMP','EMP','EMP','EMP','EMP'   FROM costsdet AS Cdet5 JOIN invoices AS I5 ON Cdet5.theinvoiceid = i5.Invoiceid WHERE DATE(I5.InvoiceDate) BETWEEN DATE(@from)  AND DATE(@to)  UNION ALL SELECT 'SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP'  UNION ALL SELECT M3.* FROM money AS M3 WHERE DATE(M3.MoneyDate) BETWEEN DATE(@from)  AND DATE(@to)  UNION ALL SELECT 'SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP'  UNION ALL SELECT Mdet4.*,'EMP','EMP','EMP','EMP','EMP','EMP'  FROM moneydet AS Mdet4 JOIN money AS m4 ON mdet4.moneyid = m4.moneyid WHERE DATE(M4.MoneyDate) BETWEEN DATE(@from)  AND DATE(@to)  UNION ALL SELECT 'SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP'  UNION ALL (SELECT DISTINCT Chkdet6.*,'EMP','EMP' FROM checksdet AS Chkdet6 JOIN Moneydet AS Mdet6 ON Mdet6.checks = Chkdet6.moneyId  JOIN money AS m6 ON mdet6.moneyid = m6.moneyid WHERE DATE(M6.MoneyDate) BETWEEN DATE(@from)  AND DATE(@to) ORDER BY Chkdet6.CheckId)  UNION ALL SELECT 'SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP'  ) AS RES INTO OUTFILE @path FIELDS TERMINATED BY ',' LINES TERMINATED BY '\n'; ";

                MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sums moneyneg over the account's MoneyIn detail lines in the date range. C1 is the date
        /// as yyyy-mm-dd text. C2 is a string from FORMAT with one decimal and thousands
        /// separators.
        /// </summary>
        public static DataTable AccMoneyKhedmehDofa3Report(string AccId, string from, string to, bool groupby)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@accId", AccId);
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from);
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to);

            // With groupby true there is one row per day; otherwise there is one row per money
            // record. For example, two MoneyIn records of 50 and 30 on the same day give one row
            // of 80.0 grouped, or two rows of 50.0 and 30.0 ungrouped.
            MySQLClass.cmd1.CommandText = " SELECT DATE_FORMAT(m.moneydate,'%Y-%m-%d') AS 'C1',FORMAT(" + (groupby ? " SUM(mdet.moneyneg) " : " SUM(mdet.moneyneg) ") + ",1) AS 'C2' " + Environment.NewLine + " FROM money AS m JOIN moneydet AS mdet ON m.moneyid = mdet.moneyid " + Environment.NewLine + " WHERE mdet.theaccountid = @accId AND DATE(m.moneydate) BETWEEN DATE(@from) AND DATE(@to) " + Environment.NewLine + " AND moneytype  = 'MoneyIn'  " + (groupby ? " GROUP BY Date(m.moneydate) " : " GROUP BY mdet.moneyid ") + " ORDER BY m.moneydate ASC; ";

            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);

            DataTable dt = new DataTable();
            adapter.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Lists Tax money records by joining three detail lines of each record through the money
        /// join. The detid 1 line gives the customer and the amount. The detid 5 line gives the
        /// company and the nekoy value. The detid 2 line supplies moneyneg for the tax.
        /// </summary>
        public static DataTable MoneyTaxTable(string from, string to, string compid, string Accid)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from);
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to);
            MySQLClass.cmd1.Parameters.AddWithValue("@compid", compid);
            MySQLClass.cmd1.Parameters.AddWithValue("@accid", Accid);

            // The tax column is the detid 1 line's moneydettype times the detid 2 line's moneyneg
            // divided by 100. For example, 16 and 200 give 32. A record missing any of the three
            // lines drops out because all the joins are inner joins. The company and customer
            // filters are added only for non-blank ids.
            MySQLClass.cmd1.CommandText = " SELECT mdet.moneyid AS '#',m.moneystring AS 'البيان',acc.accountstring AS 'الزبون',acc1.accountstring AS 'الشركة', mdet.moneypos AS 'القيمة',mdet.moneydettype * mdet2.moneyneg / 100 AS 'الضريبة',mdet1.moneypos AS 'nekoy',DATE_FORMAT(m.moneydate, '%Y-%m-%d') AS  'التاريخ'  FROM moneydet AS mdet JOIN accounts AS acc ON acc.accountid = mdet.theaccountid  AND mdet.detid = 1 JOIN moneydet AS mdet1 JOIN accounts AS acc1 ON acc1.accountid = mdet1.theaccountid  AND mdet1.detid = 5 JOIN moneydet AS mdet2 ON mdet2.detid = 2  JOIN money AS m ON m.`moneyid` = mdet.`moneyid` AND m.`moneyid` = mdet1.`moneyid` AND m.`moneyid` = mdet2.`moneyid`  WHERE m.`moneytype` = 'Tax' AND Date(m.moneydate) BETWEEN DATE(@from) AND DATE(@to)  " + (!string.IsNullOrWhiteSpace(compid) ? " AND mdet1.theaccountid = @compid " : " ") + "  " + (!string.IsNullOrWhiteSpace(Accid) ? " AND mdet.theaccountid = @accid " : " ") + "  ORDER BY m.moneydate DESC; ";

            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);

            DataSet x = new DataSet();
            adapter.Fill(x);

            return x.Tables[0];
        }

        /// <summary>
        /// Returns one row per moneytype with the net total (moneypos - moneyneg) in the date
        /// range, optionally limited to one user.
        /// </summary>
        public static DataTable MoneySummaryTable(string from, string to, string UserId)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from);
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to);
            MySQLClass.cmd1.Parameters.AddWithValue("@userId", UserId);

            // The IF conditions choose which detail lines count. Invoice% types count only detid
            // 1. MoneyIn% and MoneyOut% types count only detid 2. Every other type counts all its
            // lines. For example, a MoneyIn with lines detid 1 and detid 2 adds only the detid 2
            // line's pos - neg.
            MySQLClass.cmd1.CommandText = " SELECT moneytype AS 'C1',SUM(moneypos - moneyneg) AS 'C2'  FROM money AS m JOIN moneydet AS mdet  WHERE m.`moneyid` = mdet.moneyid   AND Date(m.moneydate) BETWEEN DATE(@from) AND DATE(@to)  " + (!string.IsNullOrWhiteSpace(UserId) ? " AND moneyuserid = @userId " : " ") + " AND IF(m.moneytype LIKE 'Invoice%' ,detid = 1,TRUE) AND IF(m.moneytype LIKE 'MoneyIn%' ,detid = 2,TRUE) AND IF(m.moneytype LIKE 'MoneyOut%' ,detid = 2,TRUE)  GROUP BY moneytype;";

            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);

            DataSet x = new DataSet();
            adapter.Fill(x);

            return x.Tables[0];
        }

        /// <summary>
        /// Builds a per-account report and then fills column C3 from a second query. Accounts with
        /// id 2 or 0 and accounts of type 2 are excluded. Acc "0" means all accounts; any other
        /// value keeps accounts whose id starts with Acc. With zero true, only accounts with a
        /// non-zero balance are kept.
        /// </summary>
        public static DataTable RetreiveDTLessons(string Acc, string From, string To, bool zero)
        {
            string query1 = "SELECT accountstring, SUM(m.monayhand) AS 'C3'"
+ " FROM accounts LEFT JOIN moneydet AS d ON AccountId = d.theAccountId "
+ " LEFT JOIN money AS m ON M.MoneyId = d.MoneyId "

+ " WHERE "

+ (Acc.Equals("0") ? "" : " accounts.AccountID LIKE CONCAT(@acc, '%') AND ")
+ " AccountId != '2' AND AccountId !=0 AND AccountType != 2 AND detid = '1' "
+ " GROUP BY AccountID "
+ (zero ? " HAVING (SELECT IFNULL(SUM(d2.MoneyPos),0) - IFNULL(SUM(d2.MoneyNeg),0) FROM moneydet AS d2 WHERE d2.theAccountId = accounts.AccountId) !=0 " : "")

+ " ORDER BY AccountString ASC;";

            // C4 counts money records with fileid > 0 that include any detail line of the account.
            // C5 and C6 are the account's total pos and neg, and C7 is the balance, each formatted
            // to one decimal. C3 starts empty and is filled by the merge below.
            string query = "SELECT AccountString AS 'C1',Tel1 AS 'C2', "
            + " '' AS 'C3', "
            + " (SELECT COUNT(m1.moneyid) FROM money AS m1 WHERE fileid > 0 AND m1.moneyid IN (SELECT DISTINCT d1.moneyid FROM moneydet AS d1 WHERE d1.theaccountid = d.theaccountid)) AS 'C4', "
            + " FORMAT(IFNULL(SUM(D.MoneyPos),0),1) AS 'C5',FORMAT(IFNULL(SUM(D.MoneyNeg),0),1) AS 'C6', "

            + " FORMAT(IFNULL(SUM(D.MoneyPos),0) - IFNULL(SUM(D.MoneyNeg),0),1) AS 'C7' "
+ " FROM accounts LEFT JOIN moneydet AS d ON AccountId = d.theAccountId "
+ " LEFT JOIN money AS m ON M.MoneyId = d.MoneyId "
+ " WHERE "

+ (Acc.Equals("0") ? "" : " accounts.AccountID LIKE CONCAT(@acc, '%') AND ")
+ " AccountId != '2' AND AccountId !=0 AND AccountType != 2 "
+ " GROUP BY AccountID "

+ (zero ? " HAVING IFNULL(SUM(d.MoneyPos),0) - IFNULL(SUM(d.MoneyNeg),0) !=0 " : "")
+ " ORDER BY AccountString ASC;";

            // Only @acc is bound. It stays on the command for query1 because only CommandText
            // changes afterwards.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@acc", Acc);

            MySQLClass.cmd1.CommandText = query;

            DataTable x = new DataTable();
            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            adapter.Fill(x);

            MySqlDataReader reader = null;
            // Any error during the merge is swallowed, so the caller gets the table with whatever
            // C3 values were written before the failure.
            try
            {
                MySQLClass.cmd1.CommandText = query1;
                reader = MySQLClass.cmd1.ExecuteReader();

                // Both queries sort by AccountString ascending, which lets the merge walk x
                // forward once instead of searching it from the top for each reader row.
                for (int i = 0; reader.Read();)
                {
                    // query1 also requires detid = '1', so it can return fewer accounts than x.
                    // The skipped rows of x keep C3 empty. If a name is not found in x, that
                    // reader row is skipped and the next one searches from the same row of x.
                    int j = i;
                    while (j < x.Rows.Count && (string)x.Rows[j]["C1"] != reader.GetString(0))
                    {
                        j++;
                    }
                    if (j >= x.Rows.Count)
                    {
                        continue;
                    }
                    i = j;
                    // The post-increment starts the next search just after the filled row. For
                    // example, with x rows A, B, C and reader rows A, C: A fills row 0 and i
                    // becomes 1; C is searched from row 1, found at row 2, and i becomes 3. Row B
                    // keeps an empty C3.
                    x.Rows[i++]["C3"] = reader.GetString(1);
                }
            }
            catch { }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return x;
        }

        /// <summary>
        /// Returns the given account and every account whose id starts with it. The exact account
        /// sorts first because the boolean ORDER BY term is 1 for it. The lesson count is summed
        /// from moneydetstring after a fixed Arabic prefix is removed, leaving MySQL to convert the
        /// rest to a number. Student1 and Student2 start at 0 and are then filled for row 0 from a
        /// second query.
        /// </summary>
        public static DataTable RetreiveDTLessonsOne(string Acc)
        {

            string query = " SELECT AccountString AS 'اسم الحساب',Tel1 AS 'رقم الهاتف',"
            + " SUM(REPLACE(moneydetstring,'درس عدد ','')) AS 'عدد الدروس',"
            + Environment.NewLine + " (SELECT COUNT(m1.moneyid) FROM money AS m1 WHERE fileid > 0 AND m1.moneyid IN (SELECT DISTINCT d1.moneyid FROM moneydet AS d1 WHERE d1.theaccountid = d.theaccountid)) AS 'عدد التستات', "
            + Environment.NewLine + " FORMAT(IFNULL(SUM(D.MoneyPos),0),1) AS 'المبلغ',FORMAT(IFNULL(SUM(D.MoneyNeg),0),1) AS 'المدفوع', "

            + Environment.NewLine + " FORMAT(IFNULL(SUM(D.MoneyPos),0) - IFNULL(SUM(D.MoneyNeg),0),1) AS 'الرصيد' "
            + Environment.NewLine + " ,0 AS 'Student1',0 AS 'Student2' "
+ Environment.NewLine + " FROM accounts LEFT JOIN moneydet AS d ON AccountId = d.theAccountId "
+ Environment.NewLine + " LEFT JOIN money AS m ON M.MoneyId = d.MoneyId "
+ Environment.NewLine + " WHERE " + Environment.NewLine
+ " accounts.AccountID LIKE CONCAT(@acc, '%') AND " + Environment.NewLine
+ " AccountId != '2' AND AccountId != 0 AND AccountType != 2 "
+ " GROUP BY AccountID "

+ " ORDER BY accounts.AccountID = @acc DESC, AccountString ASC;";

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@acc", Acc);

            MySQLClass.cmd1.CommandText = query;

            DataTable x = new DataTable();
            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            adapter.Fill(x);

            // This query matches the account exactly, while the main query uses a prefix LIKE. The
            // totals go into row 0 only, where the main query puts the account itself.
            string query1 = " SELECT mdet.`moneydettype`,SUM(mdet.moneypos) AS 'Price' "
                + " FROM accounts AS acc LEFT JOIN moneydet AS mdet "
                + " ON mdet.`theaccountid` = acc.`accountid` "
                + " JOIN money AS m ON m.moneyid = mdet.moneyid "
                + " WHERE acc.accountid = @acc "
                + " AND mdet.moneypos != 0 "
                + " GROUP BY mdet.`moneydettype`; ";

            MySqlDataReader reader = null;
            try
            {
                MySQLClass.cmd1.CommandText = query1;
                reader = MySQLClass.cmd1.ExecuteReader();

                // Only the Student1 and Student2 detail types are copied, as strings; other types
                // are ignored. If x has no rows, x.Rows[0] throws, the empty catch swallows it,
                // and the table is returned unchanged.
                while (reader.Read())
                {
                    if (reader.GetString(0) == "Student1")
                    {
                        x.Rows[0]["Student1"] = reader.GetString(1);
                    }
                    else if (reader.GetString(0) == "Student2")
                    {
                        x.Rows[0]["Student2"] = reader.GetString(1);
                    }
                }
            }
            catch { }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }


            return x;
        }

        /// <summary>
        /// Lists ByHand money entries whose monayhand is TAX and that either have no type M
        /// taxcalculations row or have one for the given year and month. Entries attached to
        /// another month are left out. status is true when a row for this month exists. These are
        /// the rows that AttatchTransActionWithDate writes.
        /// </summary>
        public static DataTable GetMoneyForMonthAndYear(string year, string month)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@year", year);
            MySQLClass.cmd1.Parameters.AddWithValue("@month", month);

            // md sums the detid 1 and 3 lines of each entry: their neg is shown as the value and
            // their pos as the tax. The account name comes from the entry's detid 1 line. LEFT
            // JOINs keep an entry even when a total, currency or account is missing.
            MySQLClass.cmd1.CommandText = "SELECT IF(calc.id IS NULL,FALSE,TRUE) AS `status`,m.moneyid,m.moneystring AS 'البيان' ,acc.accountstring AS 'اسم الحساب' , " + Environment.NewLine +
                                          " DATE_FORMAT(DATE(m.moneydate),'%Y-%m-%d') AS 'تاريخ القيد',curr.currstring AS 'العملة' ,md.neg AS 'القيمة' ,md.pos AS 'الضريبة'" + Environment.NewLine +
                                         " FROM money AS m LEFT JOIN" + Environment.NewLine +
                                         " (SELECT moneyid, SUM(moneypos)AS pos, SUM(moneyneg)AS neg FROM moneydet WHERE detid IN(1, 3) GROUP BY moneyid)AS md ON md.moneyid = m.moneyid" + Environment.NewLine +
                                         " LEFT JOIN currency AS curr ON curr.currid = m.currid" + Environment.NewLine +
                                         " LEFT JOIN (SELECT moneydet.moneyid, accounts.accountstring FROM moneydet JOIN money" + Environment.NewLine +
                                         " ON money.moneyid = moneydet.moneyid AND money.moneytype = 'ByHand' AND money.monayhand = 'TAX'" + Environment.NewLine +
                                          "  LEFT JOIN accounts ON accounts.accountid = theaccountid" + Environment.NewLine +
                                          "  WHERE detid = 1) AS acc ON acc.moneyid = m.moneyid" + Environment.NewLine +
                                         " LEFT JOIN (SELECT * FROM taxcalculations WHERE `type` = 'M' ) AS calc ON calc.id = m.moneyid" + Environment.NewLine +
                                         " WHERE m.moneytype = 'ByHand' AND m.monayhand = 'TAX' AND(calc.id IS NULL OR(calc.`year` = @year AND calc.`month` = @month))";

            DataTable dt = new DataTable();
            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            adapter.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Lists MoneyOut records with all their detail lines summed, and Invoice_S records with
        /// only their detid 1 line, newest id first. For Money* types the description has the type
        /// counter typecntr appended after an Arabic word.
        /// </summary>
        public static DataTable AllInvoiceMoney(string date1, string date2)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@date1", date1);
            MySQLClass.cmd1.Parameters.AddWithValue("@date2", date2);

            MySQLClass.cmd1.CommandText = @"
                    SELECT m.moneyid AS 'الرقم',IF(m.`moneytype` LIKE 'Money%',CONCAT(m.moneystring, ' الرقم ',m.`typecntr`),m.moneystring) AS 'البيان',SUM(mdet.moneypos) AS 'القيمة',DATE_FORMAT(DATE(m.moneydate),'%Y-%m-%d') AS 'التاريخ'
                    FROM money AS m JOIN moneydet AS mdet ON m.moneyid = mdet.moneyid
                    WHERE m.moneydate BETWEEN @date1 AND @date2
                    AND (m.moneytype = 'MoneyOut' OR  (m.moneytype = 'Invoice_S' AND mdet.detid = 1))
                    GROUP BY m.moneyid
                    ORDER BY m.moneyid DESC;";

            DataTable dt = new DataTable();
            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            adapter.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Attaches money entries to a tax year and month as type M rows in taxcalculations, in one
        /// transaction. Rows for IDsToRemove are deleted and rows for IDsToAdd are written. Each id
        /// gets its own parameter.
        /// </summary>
        public static bool AttatchTransActionWithDate(List<string> IDsToAdd, List<string> IDsToRemove, string Y, string M)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@year", Y);
            MySQLClass.cmd1.Parameters.AddWithValue("@month", M);

            string query = "START TRANSACTION ;" + Environment.NewLine;
            string IDs = "";
            int index = 0;
            foreach (string id in IDsToRemove)
            {
                if (IDs.Length > 0) { IDs += ","; }
                IDs += "@remove" + index;
                MySQLClass.cmd1.Parameters.AddWithValue("@remove" + index, id);
                index++;
            }
            // For example, removing 5 and 7 and adding 9 gives one DELETE with IN
            // (@remove0,@remove1) and one REPLACE with @add0. The separate @remove and @add
            // prefixes let index restart at 0 without clashing. With both lists empty, only START
            // TRANSACTION runs before COMMIT.
            if (IDs.Length > 0) { query += $"Delete from taxcalculations where id in ({IDs})  AND `type` = 'M' ;" + Environment.NewLine; }
            index = 0;
            foreach (string id in IDsToAdd)
            {
                // REPLACE overwrites the existing row for an id that is already attached, so
                // re-adding an entry moves it to the new year and month instead of failing as a
                // duplicate.
                query += $"Replace into taxcalculations (`type`,id,`year`,`month`) Values ('M',@add{index},@year,@month) ;" + Environment.NewLine;
                MySQLClass.cmd1.Parameters.AddWithValue("@add" + index, id);
                index++;
            }

            MySQLClass.cmd1.CommandText = query;
            try
            {
                // START TRANSACTION, the DELETE and every REPLACE run as one batch, and COMMIT is
                // sent as a separate command only after the batch succeeds. Any exception sends
                // ROLLBACK instead and returns false. This works only because the same connection
                // behind cmd1 still holds the open transaction.
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = $"COMMIT ;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                MySQLClass.cmd1.CommandText = $"ROLLBACK ;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return false;
            }
        }

        /// <summary>
        /// Returns one row per month for accounts whose id starts with Acc, limited to months with
        /// detail lines in the date range. C1 is year-month text with the month not zero-padded,
        /// such as 2024-3. C2 is the MoneyIn total and C3 is Invoice_S minus Invoice_RS, both
        /// divided by Cvalue. For example, Cvalue 1000 shows values in thousands.
        /// </summary>
        public static DataTable AccChartBetween(string Acc, string From, string To, string Cvalue)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@acc", Acc);
            MySQLClass.cmd1.Parameters.AddWithValue("@from", From);
            MySQLClass.cmd1.Parameters.AddWithValue("@to", To);
            MySQLClass.cmd1.Parameters.AddWithValue("@cvalue", Cvalue);

            // The three derived tables total each month over all dates and are matched to the
            // outer rows by the same year-month text. The outer GROUP BY collapses the detail
            // lines to one row per month. A month with no MoneyIn gives a NULL C2, while C3 falls
            // back to 0.
            MySQLClass.cmd1.CommandText = @"  SELECT CONCAT(YEAR(moneydate),'-',MONTH(moneydate)) AS 'C1',MonIn.C2/@cvalue AS 'C2',(IFNULL(IFNULL(InvS.C2,0)-IFNULL(InvRB.C2,0),0)/@cvalue) AS 'C3' 
                                          FROM moneydet LEFT JOIN money ON money.moneyid = moneydet.moneyid
                                          LEFT JOIN (
                                          SELECT CONCAT(YEAR(moneydate),'-',MONTH(moneydate)) AS 'C1',ABS(SUM(moneyneg-moneypos)) AS 'C2' FROM moneydet 
                                          JOIN money  ON money.moneyid = moneydet.moneyid  WHERE money.moneytype ='MoneyIn' AND theaccountid like CONCAT(@acc, '%') 
                                          GROUP BY YEAR(moneydate),MONTH(moneydate)
                                          ) AS MonIn  ON MonIn.C1 = CONCAT(YEAR(moneydate),'-',MONTH(moneydate))
                                           LEFT JOIN (
                                          SELECT CONCAT(YEAR(moneydate),'-',MONTH(moneydate)) AS 'C1',ABS(SUM(moneyneg-moneypos)) AS 'C2' FROM moneydet 
                                          JOIN money  ON money.moneyid = moneydet.moneyid  WHERE money.moneytype ='Invoice_S' AND theaccountid like CONCAT(@acc, '%') 
                                          GROUP BY YEAR(moneydate),MONTH(moneydate)
                                          ) AS InvS  ON InvS.C1=CONCAT(YEAR(moneydate),'-',MONTH(moneydate))
                                           LEFT JOIN (
                                          SELECT CONCAT(YEAR(moneydate),'-',MONTH(moneydate)) AS 'C1',ABS(SUM(moneyneg-moneypos)) AS 'C2' FROM moneydet 
                                          JOIN money  ON money.moneyid = moneydet.moneyid  WHERE money.moneytype ='Invoice_RS' AND theaccountid like CONCAT(@acc, '%') 
                                          GROUP BY YEAR(moneydate),MONTH(moneydate)
                                          ) AS InvRB  ON InvRB.C1=CONCAT(YEAR(moneydate),'-',MONTH(moneydate))
                                          WHERE theaccountid like CONCAT(@acc, '%') AND DATE(moneydate) BETWEEN DATE(@from) AND DATE(@to) 
                                          GROUP BY YEAR(moneydate),MONTH(moneydate) ";

            DataTable dt = new DataTable();
            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            adapter.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Returns four parts joined by |: the summed monayhand of the account's money records in
        /// the range, with two decimals; the resourcef4 of the first Car1 resource linked to the
        /// account's records; the account's age in years followed by an Arabic year word; and
        /// SpecialId. A query that fails or returns no row leaves its part empty, but the | is
        /// still added, so callers can always split into four parts.
        /// </summary>
        public static string RetreiveLessonsData(string Acc, string From, string To)
        {

            string averageLesson = "";

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@acc", Acc);
            MySQLClass.cmd1.Parameters.AddWithValue("@from", From);
            MySQLClass.cmd1.Parameters.AddWithValue("@to", To);

            try
            {
                // COALESCE turns an empty range into 0 rather than NULL, so the first part is a
                // number whenever this query succeeds.
                MySQLClass.cmd1.CommandText = "SELECT COALESCE(CAST(SUM(m1.monayhand) AS DECIMAL(18,2)), 0) FROM money AS m1 WHERE  DATE(moneydate) BETWEEN DATE(@from) AND DATE(@to) AND  m1.moneyid IN (SELECT DISTINCT d1.moneyid FROM moneydet AS d1 WHERE D1.theaccountid = @acc) ;";

                MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();

                if (reader.Read())
                {
                    averageLesson = reader.GetValue<string>(0);
                }

                reader.Close();

            }
            catch (MySqlException)
            {

            }
            averageLesson += "|";
            try
            {
                // Only the first matching row is read. Any further Car1 resources for the account
                // are ignored.
                MySQLClass.cmd1.CommandText = @"SELECT r.resourcef4 FROM moneydet AS d1 JOIN resources AS r ON r.resourceacc = d1.theaccountid WHERE d1.theaccountid = r.resourceacc AND d1.moneydettype = 'Car1' AND d1.moneyid IN (SELECT DISTINCT d2.moneyid FROM moneydet AS d2 WHERE d2.theaccountid = @acc)";

                MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();

                if (reader.Read())
                {
                    averageLesson += reader.GetValue<string>(0);
                }

                reader.Close();
            }
            catch (MySqlException)
            {
            }
            averageLesson += "|";

            // The age expression and SpecialId are looked up for the account through
            // Functions.GetVal.
            averageLesson += Functions.GetVal("TIMESTAMPDIFF(YEAR, birthdate, CURDATE())", "accounts", "accountid", Acc, null) + @" سنة|";
            averageLesson += Functions.GetVal("SpecialId", "accounts", "accountid", Acc);

            return averageLesson;
        }

        /// <summary>
        /// Counts money records with fileid i dated in the range, also filtered by moneynotes1 =
        /// carid when carid is non-blank. The count is returned as text. If a MySqlException
        /// occurs, an empty string is returned instead.
        /// </summary>
        public static string GetQueryRes(int i, string carid, string From, string To)
        {
            string averageLesson = "";
            MySqlDataReader reader = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@fileid", i);
                MySQLClass.cmd1.Parameters.AddWithValue("@carid", carid);
                MySQLClass.cmd1.Parameters.AddWithValue("@from", From);
                MySQLClass.cmd1.Parameters.AddWithValue("@to", To);

                string query = " SELECT COUNT(m1.moneyid) FROM money AS m1 WHERE fileid = @fileid "
                    + (string.IsNullOrWhiteSpace(carid) ? "" : " AND moneynotes1 = @carid ")
                    + " AND DATE(m1.moneydate) BETWEEN DATE(@from) AND DATE(@to);";

                MySQLClass.cmd1.CommandText = query;

                reader = MySQLClass.cmd1.ExecuteReader();

                if (reader.Read())
                {
                    averageLesson = reader.GetValue<string>(0);
                }


            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return averageLesson;
        }
    }
}
