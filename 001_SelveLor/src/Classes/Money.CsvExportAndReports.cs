/*
 * Builds report and export queries over the money, moneydet, invoices and related tables by
 * pasting escaped string arguments into SQL. It runs them through the one shared command
 * MySQLClass.cmd1 and returns DataTables, strings or a success flag. Every method overwrites
 * cmd1.CommandText before running, so calls share that command object and must not overlap. Some
 * methods run a second query on cmd1 after the first result is read, then merge it into the first
 * table by row order or into row 0. Many failures are swallowed and give an empty string, false or
 * a partly filled table.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace SelveLor.Classes
{
    public partial class Money:ICloneable
    {
        /// <summary>
        /// Null passes through unchanged; any other value comes back MySQL-escaped for use inside a
        /// single-quoted literal. Callers add the quotes themselves.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// The output is written with SELECT ... INTO OUTFILE, so the MySQL server creates the file
        /// at Path on its own host, not this process. A MySqlException gives false, and other
        /// exception types propagate to the caller.
        /// </summary>
        public static bool Exporting(string Path = "",string from ="", string to = "")
        {
            try
            {
                // Each value is escaped once here and then pasted into many BETWEEN clauses inside
                // DATE(...), so from and to must be text that MySQL's DATE() accepts as a
                // year-month-day date.
                from = Escape(from);
                to = Escape(to);
                Path = Escape(Path);
                // One UNION ALL of fifteen-column rows. It starts with a 'SEP1'..'SEP15' header
                // row, then lists invoices, invoice details, cost details, money, money details
                // and check details for the range, with a row of 'SEP' after each block to mark
                // section ends. Shorter tables are padded with 'EMP' to reach fifteen columns,
                // e.g. seven pads mean costsdet has eight columns, one pad means invoices has
                // fourteen. Any schema change must adjust these pad counts, or the union fails.
                MySQLClass.cmd1.CommandText = " SELECT * FROM (" +
                    "SELECT  'SEP1','SEP2','SEP3','SEP4','SEP5','SEP6','SEP7','SEP8','SEP9','SEP10','SEP11','SEP12','SEP13','SEP14','SEP15'" +
                    " UNION ALL SELECT I1.*,'EMP' FROM invoices AS I1 WHERE DATE(I1.InvoiceDate) BETWEEN DATE('"+from+"')" +
                        " AND DATE('"+to+"') "+
                        " UNION ALL SELECT 'SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP' " +
                        " UNION ALL SELECT Idet2.*,'EMP' FROM invoicesdet AS Idet2 JOIN invoices AS I2 ON idet2.theinvoiceid = i2.Invoiceid" +
                        " WHERE DATE(I2.InvoiceDate) BETWEEN DATE('"+from+"') "+
                        " AND DATE('"+to+"') "+
                        " UNION ALL SELECT 'SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP' " +
                        " UNION ALL SELECT Cdet5.*,'EMP','EMP','EMP','EMP','EMP','EMP','EMP'  " +
                         "  FROM costsdet AS Cdet5 JOIN invoices AS I5 ON Cdet5.theinvoiceid = i5.Invoiceid" +
                        " WHERE DATE(I5.InvoiceDate) BETWEEN DATE('"+from+"') "+
                        " AND DATE('"+to+"') " +
                        " UNION ALL SELECT 'SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP' " +
                          " UNION ALL SELECT M3.* FROM money AS M3 WHERE DATE(M3.MoneyDate) BETWEEN DATE('"+from+"') "+
                        " AND DATE('"+to+"') "+
                        " UNION ALL SELECT 'SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP' " +
                        " UNION ALL SELECT Mdet4.*,'EMP','EMP','EMP','EMP','EMP','EMP' " +
                         "  FROM moneydet AS Mdet4 JOIN money AS m4 ON mdet4.moneyid = m4.moneyid "+
                          "  WHERE DATE(M4.MoneyDate) BETWEEN DATE('"+from+"') "+
                        " AND DATE('"+to+"') "+
                     "  UNION ALL SELECT 'SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP'" +
                     "  UNION ALL (SELECT DISTINCT Chkdet6.*,'EMP','EMP' FROM checksdet AS Chkdet6 JOIN Moneydet AS Mdet6 ON Mdet6.checks = Chkdet6.moneyId " +
                          "  JOIN money AS m6 ON mdet6.moneyid = m6.moneyid WHERE DATE(M6.MoneyDate) BETWEEN DATE('"+from+"') AND DATE('"+to+"') ORDER BY Chkdet6.CheckId) " +
                     "  UNION ALL SELECT 'SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP','SEP' " +
                    ") AS RES "+
                         "  INTO OUTFILE '" + Path + "' FIELDS TERMINATED BY ',' LINES TERMINATED BY '\n'; ";

                // INTO OUTFILE refuses to overwrite an existing file, and that error arrives as a
                // MySqlException, so reusing a path gives false.
                MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch (MySqlException)
            {

            }
            return false;
        }

        /// <summary>
        /// Sums moneyneg of AccId's lines in 'MoneyIn' entries between from and to. With groupby
        /// each row is one calendar day; without it each row is one money entry. C1 is the date
        /// text and C2 comes from FORMAT(...,1), so it is a string with grouping, e.g. 1234.56
        /// becomes "1,234.6".
        /// </summary>
        public static DataTable AccMoneyKhedmehDofa3Report(string AccId,string from,string to,bool groupby)
        {
            MySQLClass.cmd1.CommandText = " SELECT DATE_FORMAT(m.moneydate,'%Y-%m-%d') AS 'C1',FORMAT(" + (groupby ? " SUM(mdet.moneyneg) " : " SUM(mdet.moneyneg) ") + ",1) AS 'C2' " + Environment.NewLine +
                " FROM money AS m JOIN moneydet AS mdet ON m.moneyid = mdet.moneyid " + Environment.NewLine +
                " WHERE mdet.theaccountid = '" + Escape(AccId) + "' AND DATE(m.moneydate) BETWEEN DATE('" + Escape(from) + "') AND DATE('" + Escape(to) + "') " + Environment.NewLine +
                " AND moneytype  = 'MoneyIn'  " + (groupby ? " GROUP BY Date(m.moneydate) " : " GROUP BY mdet.moneyid ") + " ORDER BY m.moneydate ASC; ";
            MySqlDataAdapter SqlDa = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable Fillin = new DataTable();
            // Fill executes cmd1 with the CommandText set just above, so nothing may change cmd1
            // in between.
            SqlDa.Fill(Fillin);
            return Fillin;
        }

        /// <summary>
        /// Each row combines three moneydet lines of one 'Tax' entry. The detid 1 line gives the
        /// customer account and amount, the detid 5 line gives the company account and 'nekoy', and
        /// the detid 2 line gives moneyneg. The tax column is detid 1's moneydettype times detid
        /// 2's moneyneg divided by 100, e.g. 15 and 200 give 30. A blank compid or Accid drops that
        /// filter, and rows come newest first.
        /// </summary>
        public static DataTable MoneyTaxTable(string from,string to,string compid,string Accid)
        {
            MySQLClass.cmd1.CommandText = " SELECT mdet.moneyid AS '#',m.moneystring AS 'البيان',acc.accountstring AS 'الزبون',acc1.accountstring AS 'الشركة', mdet.moneypos AS 'القيمة',mdet.moneydettype * mdet2.moneyneg / 100 AS 'الضريبة',mdet1.moneypos AS 'nekoy',DATE_FORMAT(m.moneydate, '%Y-%m-%d') AS  'التاريخ' " +
            " FROM moneydet AS mdet JOIN accounts AS acc ON acc.accountid = mdet.theaccountid " +
            " AND mdet.detid = 1 JOIN moneydet AS mdet1 JOIN accounts AS acc1 ON acc1.accountid = mdet1.theaccountid " +
            " AND mdet1.detid = 5 JOIN moneydet AS mdet2 ON mdet2.detid = 2 " +
            " JOIN money AS m ON m.`moneyid` = mdet.`moneyid` AND m.`moneyid` = mdet1.`moneyid` AND m.`moneyid` = mdet2.`moneyid` " +
            " WHERE m.`moneytype` = 'Tax' AND Date(m.moneydate) BETWEEN DATE('" + Escape(from) + "') AND DATE('" + Escape(to) + "') " +
            " " + (!string.IsNullOrWhiteSpace(compid) ? " AND mdet1.theaccountid = '" + Escape(compid) + "' " : " ") +
            " " + (!string.IsNullOrWhiteSpace(Accid) ? " AND mdet.theaccountid = '" + Escape(Accid) + "' " : " ") +
            " ORDER BY m.moneydate DESC; ";
            MySqlDataAdapter SqlDa = new MySqlDataAdapter(MySQLClass.cmd1);
            DataSet FillSet = new DataSet();
            SqlDa.Fill(FillSet);
            // The adapter fills a DataSet, and the single SELECT result is its first table.
            return FillSet.Tables[0];
        }
        
        /// <summary>
        /// Returns one row per moneytype, with the net SUM(moneypos - moneyneg) in C2 for the date
        /// range, limited to one moneyuserid when UserId is not blank. The IF terms keep only detid
        /// 1 lines for types starting with Invoice and only detid 2 lines for types starting with
        /// MoneyIn or MoneyOut. All other types sum every line.
        /// </summary>
        public static DataTable MoneySummaryTable(string from, string to,string UserId)
        {
            MySQLClass.cmd1.CommandText =   " SELECT moneytype AS 'C1',SUM(moneypos - moneyneg) AS 'C2' " +
                                            " FROM money AS m JOIN moneydet AS mdet " +
                                            " WHERE m.`moneyid` = mdet.moneyid " +
                                            " AND Date(m.moneydate) BETWEEN DATE('" + Escape(from) + "') AND DATE('" + Escape(to) + "') " +
                                            " " + (!string.IsNullOrWhiteSpace(UserId) ? " AND moneyuserid = '" + Escape(UserId) + "' " : " ") +

                                            " AND IF(m.moneytype LIKE 'Invoice%' ,detid = 1,TRUE) AND IF(m.moneytype LIKE 'MoneyIn%' ,detid = 2,TRUE) AND IF(m.moneytype LIKE 'MoneyOut%' ,detid = 2,TRUE) " +
                                            " GROUP BY moneytype;";


            MySqlDataAdapter SqlDa = new MySqlDataAdapter(MySQLClass.cmd1);
            DataSet FillSet = new DataSet();
            SqlDa.Fill(FillSet);
            return FillSet.Tables[0];
        }
        /// <summary>
        /// Works in two passes. First it fills a table with one row per account under prefix Acc,
        /// or every account when Acc is "0", leaving out account '2', id 0 and AccountType 2. Each
        /// row has the name, Tel1, an empty C3, C4 (the count of fileid &gt; 0 entries that touch
        /// the account) and formatted positive, negative and balance totals. With zero set, only
        /// nonzero balances are kept. A second query then sums monayhand over detid 1 lines and
        /// writes it into C3.
        /// </summary>
        public static DataTable RetreiveDTLessons(string Acc,string From,string To,bool zero)
        {
            // Acc is a prefix, so "12" matches 12, 120 and 1234. The trailing AND lets this text
            // be placed before the fixed conditions.
            string AccountCondition = " accounts.AccountID LIKE '" + Escape(Acc) + "%' AND ";
            MySQLClass.cmd1.CommandText = "SELECT AccountString AS 'C1',Tel1 AS 'C2', " +
             " '' AS 'C3', " +
             " (SELECT COUNT(m1.moneyid) FROM money AS m1 WHERE fileid > 0 AND m1.moneyid IN " +
             " (SELECT DISTINCT d1.moneyid FROM moneydet AS d1 WHERE d1.theaccountid = d.theaccountid)) AS 'C4', " +
             " FORMAT(IFNULL(SUM(D.MoneyPos),0),1) AS 'C5',FORMAT(IFNULL(SUM(D.MoneyNeg),0),1) AS 'C6', " +
             " FORMAT(IFNULL(SUM(D.MoneyPos),0) - IFNULL(SUM(D.MoneyNeg),0),1) AS 'C7' " +
             " FROM accounts LEFT JOIN moneydet AS d ON AccountId = d.theAccountId " +
             " LEFT JOIN money AS m ON M.MoneyId = d.MoneyId " +
             " WHERE " + (Acc.Equals("0") ? "" : AccountCondition  ) + " AccountId != '2' AND AccountId !=0 AND AccountType != 2 " +
             " GROUP BY AccountID " + (zero? " HAVING IFNULL(SUM(d.MoneyPos),0) - IFNULL(SUM(d.MoneyNeg),0) !=0 " : "") + " ORDER BY AccountString ASC;";

            // The HAVING uses a correlated subquery over all of the account's lines, because this
            // query's WHERE keeps only detid 1 lines. A plain SUM would test a different balance
            // than the first query and keep other accounts.
            string LessonsSum = "SELECT AccountString,SUM(m.monayhand) AS 'C3' " +
                " FROM accounts LEFT JOIN moneydet AS d ON AccountId = d.theAccountId " +
             " LEFT JOIN money AS m ON M.MoneyId = d.MoneyId " +
                " WHERE " + (Acc.Equals("0") ? "" : AccountCondition  ) + " AccountId != '2' AND AccountId !=0 AND AccountType != 2 AND detid = '1' " +
                " GROUP BY AccountID " + (zero ? " HAVING (SELECT IFNULL(SUM(d2.MoneyPos),0) - IFNULL(SUM(d2.MoneyNeg),0) FROM moneydet AS d2 WHERE d2.theAccountId = accounts.AccountId) !=0 " : "") + " ORDER BY AccountString ASC;";

            DataTable FillIn = new DataTable();
            MySqlDataAdapter SqlDa = new MySqlDataAdapter(MySQLClass.cmd1);
            SqlDa.Fill(FillIn);
            MySqlDataReader MysqlRes = null;
            try
            {
                // cmd1 is reused only after Fill has finished with it, so the reader does not
                // clash with the adapter.
                MySQLClass.cmd1.CommandText = LessonsSum ;
                MysqlRes = MySQLClass.cmd1.ExecuteReader();
                // i is the first FillIn row not yet matched, and it only moves forward.
                int i = 0;
                while (MysqlRes.Read())
                {
                    // Both queries are ordered by AccountString, so this walks forward to the row
                    // with the same name. A name missing from FillIn is skipped, and the next one
                    // is looked for from the same row.
                    int j = i;
                    while (j < FillIn.Rows.Count && ((string)FillIn.Rows[j]["C1"]) != MysqlRes.GetString(0))
                        j++;
                    if (j == FillIn.Rows.Count) continue;
                    i = j;
                    // The post-increment starts the next search after this row. Two accounts with
                    // the same name therefore fill two successive rows instead of the same one
                    // twice.
                    FillIn.Rows[i++]["C3"] = MysqlRes.GetString(1);
                }
            }
            catch { }
            finally { if (MysqlRes != null) MysqlRes.Close(); }
            // Any error in the second pass is swallowed, and rows it did not reach keep the empty
            // C3 from the first query.
            return FillIn;

        }

        /// <summary>
        /// The first query lists Acc and the accounts under it, sorted so Acc's own row comes first
        /// and the rest follow by name. The lesson count sums moneydetstring after a fixed text
        /// prefix is removed, relying on MySQL turning the rest into a number. Student1 and
        /// Student2 start as 0 placeholders. A second query sums moneypos per moneydettype for
        /// exactly Acc, and the 'Student1' and 'Student2' totals go into row 0.
        /// </summary>
        public static DataTable RetreiveDTLessonsOne(string Acc)
        {
            MySQLClass.cmd1.CommandText =" SELECT AccountString AS 'اسم الحساب',Tel1 AS 'رقم الهاتف',  SUM(REPLACE(moneydetstring,'درس عدد ','')) AS 'عدد الدروس'," + Environment.NewLine +
             " (SELECT COUNT(m1.moneyid) FROM money AS m1 WHERE fileid > 0 AND m1.moneyid IN "+
             " (SELECT DISTINCT d1.moneyid FROM moneydet AS d1 WHERE d1.theaccountid = d.theaccountid)) AS 'عدد التستات', " + Environment.NewLine +
             " FORMAT(IFNULL(SUM(D.MoneyPos),0),1) AS 'المبلغ',FORMAT(IFNULL(SUM(D.MoneyNeg),0),1) AS 'المدفوع', " +
             " FORMAT(IFNULL(SUM(D.MoneyPos),0) - IFNULL(SUM(D.MoneyNeg),0),1) AS 'الرصيد' " + Environment.NewLine +
                " ,0 AS 'Student1',0 AS 'Student2' " + Environment.NewLine +
             " FROM accounts LEFT JOIN moneydet AS d ON AccountId = d.theAccountId " +
             " LEFT JOIN money AS m ON M.MoneyId = d.MoneyId " + Environment.NewLine + 
             " WHERE  accounts.AccountID LIKE '" + Escape(Acc) + "%' AND " + 
             " AccountId != '2' AND AccountId != 0 AND AccountType != 2 " +
             " GROUP BY AccountID " + 
             " ORDER BY accounts.AccountID = '" + Escape(Acc) + "' DESC, AccountString ASC;";
            

            DataTable FillIn = new DataTable();
            MySqlDataAdapter SqlDa = new MySqlDataAdapter(MySQLClass.cmd1);
            SqlDa.Fill(FillIn);

            string DetSum = " SELECT mdet.`moneydettype`,SUM(mdet.moneypos) AS 'Price' " +
            " FROM accounts AS acc LEFT JOIN moneydet AS mdet " +
            " ON mdet.`theaccountid` = acc.`accountid` " +
            " JOIN money AS m ON m.moneyid = mdet.moneyid " +
            " WHERE acc.accountid = '" + Escape(Acc) + "' " +
            " AND mdet.moneypos != 0 " +
            " GROUP BY mdet.`moneydettype`; ";
            MySqlDataReader MysqlRes = null;
            try
            {
                MySQLClass.cmd1.CommandText = DetSum;
                MysqlRes = MySQLClass.cmd1.ExecuteReader();
                while (MysqlRes.Read())
                {
                    // Row 0 is Acc's row only when Acc passes the first query's filters; otherwise
                    // it is the first sub-account by name. With no rows, the write throws and the
                    // catch below ends the loop.
                    if (MysqlRes.GetString(0) == "Student1")
                        FillIn.Rows[0]["Student1"] = MysqlRes.GetString(1);
                    else if (MysqlRes.GetString(0) == "Student2")
                        FillIn.Rows[0]["Student2"] = MysqlRes.GetString(1);
                }
            }
            catch { }
            finally { if (MysqlRes != null) MysqlRes.Close(); }
            return FillIn;

        }
        
        /// <summary>
        /// Lists every ByHand entry whose monayhand is 'TAX'. Each row has the account of its detid
        /// 1 line, the currency, and the neg and pos sums over detid 1 and 3 lines, shown as value
        /// and tax. status is true when a type 'M' taxcalculations row links the entry. Linked
        /// entries appear only for their own year and month, while unlinked entries appear for
        /// every month.
        /// </summary>
        public static DataTable GetMoneyForMonthAndYear(string year,string month)
        {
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
                " WHERE m.moneytype = 'ByHand' AND m.monayhand = 'TAX' AND(calc.id IS NULL OR(calc.`year` = '" + Escape(year) + "' AND calc.`month` = '" + Escape(month) + "'))";

            DataTable dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            da.Fill(dt);

            return dt;
        }

        /// <summary>
        /// Gives one row per entry dated between date1 and date2. MoneyOut entries sum moneypos
        /// over all their lines, and Invoice_S entries only over detid 1 lines. Types starting with
        /// Money get typecntr appended to the description. moneydate is compared raw, not through
        /// DATE(), so a bare date in date2 stops at that day's midnight.
        /// </summary>
        public static DataTable AllInvoiceMoney(string date1,string date2)
        {

            MySQLClass.cmd1.CommandText = @"
                    SELECT m.moneyid AS 'الرقم',IF(m.`moneytype` LIKE 'Money%',CONCAT(m.moneystring, ' الرقم ',m.`typecntr`),m.moneystring) AS 'البيان',SUM(mdet.moneypos) AS 'القيمة',DATE_FORMAT(DATE(m.moneydate),'%Y-%m-%d') AS 'التاريخ'
                    FROM money AS m JOIN moneydet AS mdet ON m.moneyid = mdet.moneyid
                    WHERE m.moneydate BETWEEN '" + Escape(date1) + @"' AND '" + Escape(date2) + @"'
                    AND (m.moneytype = 'MoneyOut' OR  (m.moneytype = 'Invoice_S' AND mdet.detid = 1))
                    GROUP BY m.moneyid
                    ORDER BY m.moneyid DESC;";

            DataTable dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            da.Fill(dt);

            return dt;
        }

        /// <summary>
        /// Sends one batch: START TRANSACTION, one DELETE of all IDsToRemove from type 'M' rows,
        /// then one REPLACE per IDsToAdd entry linking it to Y and M. COMMIT follows as a separate
        /// command. On any exception ROLLBACK is sent and false is returned. If that ROLLBACK also
        /// throws, the error propagates. With both lists empty, only START TRANSACTION and COMMIT
        /// run, and the result is true.
        /// </summary>
        public static bool AttatchTransActionWithDate(List<string> IDsToAdd , List<string> IDsToRemove , string Y ,string M)
        {
            String query = "START TRANSACTION ;" + Environment.NewLine;

            string ids = "";
            // Builds a quoted comma list, e.g. "5" and "9" become '5','9'.
            foreach (string id in IDsToRemove)
            {
                if (ids.Length > 0)
                    ids += "," ;
                ids += "'" + Escape(id) + "'";
            }

            // The DELETE is left out when nothing is removed, because IN () is not valid SQL.
            if (ids.Length > 0)
                query += "Delete from taxcalculations where id in (" + ids + ")  AND `type` = 'M' ;" + Environment.NewLine;

           foreach (string id in  IDsToAdd )
            {
                query += "Replace into taxcalculations (`type`,id,`year`,`month`) Values ('M','" + Escape(id) + "','" + Escape(Y) + "','" + Escape(M) + "') ;" + Environment.NewLine;
            }

            MySQLClass.cmd1.CommandText = query;

            try
            {
                MySQLClass.cmd1.ExecuteNonQuery();
                // COMMIT runs only if the whole batch executed, so one failing REPLACE keeps every
                // change in the batch from being committed.
                MySQLClass.cmd1.CommandText = "COMMIT ;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                MySQLClass.cmd1.CommandText = "ROLLBACK ;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return false;
            }
        }
        /// <summary>
        /// Returns one row per year and month within From..To for lines of accounts starting with
        /// Acc. C1 is the year and month without zero padding, so March ends in "-3". C2 is that
        /// month's absolute net of MoneyIn lines divided by Cvalue, and it is NULL in months with
        /// no MoneyIn. C3 is the Invoice_S total minus the Invoice_RS total, divided by Cvalue,
        /// e.g. 5000 - 1000 with Cvalue 1000 gives 4.
        /// </summary>
        public static DataTable AccChartBetween(string Acc,string From,string To, string Cvalue)
        {
           // Acc is escaped once because it goes into four LIKE prefix conditions.
           Acc = Escape(Acc);
           MySQLClass.cmd1.CommandText =
                " SELECT CONCAT(YEAR(moneydate),'-',MONTH(moneydate)) AS 'C1',MonIn.C2/'" + Escape(Cvalue) + "' AS 'C2',(IFNULL(IFNULL(InvS.C2,0)-IFNULL(InvRB.C2,0),0)/'" + Escape(Cvalue) + "') AS 'C3' " +
                " FROM moneydet LEFT JOIN money ON money.moneyid = moneydet.moneyid " +
                " LEFT JOIN (" +
                " SELECT CONCAT(YEAR(moneydate),'-',MONTH(moneydate)) AS 'C1',ABS(SUM(moneyneg-moneypos)) AS 'C2' FROM moneydet " +
                " JOIN money  " +
                " ON money.moneyid = moneydet.moneyid  " +
                " WHERE money.moneytype ='MoneyIn' AND theaccountid like '" + Acc + "%' " +
                " GROUP BY YEAR(moneydate),MONTH(moneydate) " +
                " ) AS MonIn	 " +
                " ON MonIn.C1 = CONCAT(YEAR(moneydate),'-',MONTH(moneydate)) " +
                " LEFT JOIN (" +
                " SELECT CONCAT(YEAR(moneydate),'-',MONTH(moneydate)) AS 'C1',ABS(SUM(moneyneg-moneypos)) AS 'C2' FROM moneydet" +
                " JOIN money  " +
                " ON money.moneyid = moneydet.moneyid  " +
                " WHERE money.moneytype ='Invoice_S' AND theaccountid like '" + Acc + "%' " +
                " GROUP BY YEAR(moneydate),MONTH(moneydate) " +
                " ) AS InvS	 " +
                " ON InvS.C1=CONCAT(YEAR(moneydate),'-',MONTH(moneydate))" +
                " LEFT JOIN (" +
                " SELECT CONCAT(YEAR(moneydate),'-',MONTH(moneydate)) AS 'C1',ABS(SUM(moneyneg-moneypos)) AS 'C2' FROM moneydet" +
                " JOIN money " +
                " ON money.moneyid = moneydet.moneyid  " +
                " WHERE money.moneytype ='Invoice_RS' AND theaccountid like '" + Acc + "%' " +
                " GROUP BY YEAR(moneydate),MONTH(moneydate) " +
                " ) AS InvRB " +
                " ON InvRB.C1=CONCAT(YEAR(moneydate),'-',MONTH(moneydate))" +
                " WHERE theaccountid like '" + Acc + "%' AND DATE(moneydate) BETWEEN DATE('" + Escape(From) + "') AND DATE('" + Escape(To) + "') " +
                " GROUP BY YEAR(moneydate),MONTH(moneydate) ";
           DataTable dt = new DataTable();
           MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
           da.Fill(dt);

           return dt;
        }

        /// <summary>
        /// Returns four fields joined by '|'. They are the monayhand sum over entries in range that
        /// touch Acc (two decimals, 0 when none), resourcef4 of a resource whose account has a
        /// 'Car1' line in one of Acc's entries, the account's age in years with a unit word, and
        /// SpecialId. A query that fails leaves its field empty, but its separator is still added,
        /// so the field positions stay fixed, e.g. "120.00||…".
        /// </summary>
        public static string RetreiveLessonsData(string Acc, string From, string To)
        {
            string Data = "";
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT COALESCE(CAST(SUM(m1.monayhand) AS DECIMAL(18,2)), 0) FROM money AS m1 WHERE " +
                  " DATE(moneydate) BETWEEN DATE('" + Escape(From) + "') AND DATE('" + Escape(To) + "') AND " +
                  " m1.moneyid IN (SELECT DISTINCT d1.moneyid FROM moneydet AS d1 WHERE D1.theaccountid = '" + Escape(Acc) + "') ;";
                MySqlDataReader r1 = MySQLClass.cmd1.ExecuteReader();
                if (r1.Read())
                {
                    Data = r1.GetValue<string>(0);
                }
                r1.Close();
            }
            catch (MySqlException)
            {

            }
            // This separator is added even when the first query failed, so the second field stays
            // in its place.
            Data += "|";
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT r.resourcef4 FROM moneydet AS d1 JOIN resources AS r ON r.resourceacc = d1.theaccountid " +
                    "WHERE d1.theaccountid = r.resourceacc AND d1.moneydettype = 'Car1' AND d1.moneyid IN " +
                    " (SELECT DISTINCT d2.moneyid FROM moneydet AS d2 WHERE d2.theaccountid = '" + Escape(Acc) + "')";
                MySqlDataReader r2 = MySQLClass.cmd1.ExecuteReader();
                if (r2.Read())
                {
                    Data += r2.GetValue<string>(0);
                }
                r2.Close();
            }
            catch (MySqlException)
            {

            }
            Data += "|";
            // TIMESTAMPDIFF counts full years since birthdate. The expression is passed as the
            // column argument, and a fixed unit word and the next separator follow.
            Data += Global.Functions.GetVal("TIMESTAMPDIFF(YEAR, birthdate, CURDATE())", "accounts", "accountid", Acc) + " سنة|";
            Data += Global.Functions.GetVal("SpecialId", "accounts", "accountid", Acc);
            return Data;
        }


        /// <summary>
        /// Counts entries whose fileid equals i within the date range, also requiring moneynotes1
        /// to equal carid when carid is not blank. The count comes back as text, or "" on a
        /// MySqlException, and the finally closes the reader in both cases.
        /// </summary>
        public static string GetQueryRes( int i,string carid, string From, string To)
        {
            string Data = "";
            MySqlDataReader r1 = null;
            try
            {
                MySQLClass.cmd1.CommandText =   " SELECT COUNT(m1.moneyid) FROM money AS m1 WHERE fileid = '"+i.ToString()+"' " +
                    ( string.IsNullOrWhiteSpace(carid) ? "" : " AND moneynotes1 = '"+Escape(carid)+"' " ) +  
                    " AND DATE(m1.moneydate) BETWEEN DATE('" + Escape(From) + "') AND DATE('" + Escape(To) + "');";

                r1 = MySQLClass.cmd1.ExecuteReader();
                if (r1.Read())
                {
                    Data = r1.GetValue<string>(0);
                }
            }
            catch (MySqlException)
            {

            }
            finally
            {            
                if (r1 != null)
                    r1.Close();
            }
            return Data;
        }



        /// <summary>
        /// Each word of SearchStr becomes a moneynotes1 condition, and all conditions must hold
        /// together. No usable words gives every MoneyIn, MoneyOut and Invoice entry. Because the
        /// query is later rewritten to REGEXP, each word matches as a pattern anywhere in
        /// moneynotes1.
        /// </summary>
        public static DataTable MoneySearcher(string SearchStr, String Limit = "")
        {
            // to ignore case sensative;

            string[] WordSplited = SearchStr.Split(' ');
            SearchStr = "";
            string TableColumn1 = "moneynotes1";
            string TheText = "";

            for (int i = 0; i < WordSplited.Length; i++)
            {
                // Splitting on single spaces leaves empty pieces where spaces repeat, and they are
                // skipped here.
                if (!WordSplited[i].Equals(""))
                {
                    TheText = Welcome.Globals.FunctionsClass.StringChangeUsingREGEXP(WordSplited[i]);

                    // Words that the helper turns into blank text add no condition.
                    if(!string.IsNullOrWhiteSpace(TheText))
                    {
                        // Each condition ends in "and ", so the fixed moneytype filter that
                        // follows closes the chain.
                        SearchStr +=
                                       " " + TableColumn1 + " like '" + Escape(TheText) + "' and ";
                    }
                }
            }

            if (!SearchStr.Trim().Equals(""))
            {
                MySQLClass.cmd1.CommandText =
                    " SELECT MoneyId,CONCAT(moneystring,IF(moneystring LIKE '%سند%',CONCAT(' رقم ',typecntr),''))  FROM money " +
                    " WHERE " + SearchStr + " (moneytype = 'MoneyIn' || moneytype = 'MoneyOut' || moneytype LIKE 'Invoice%'); ";
            }
            else
            {
                MySQLClass.cmd1.CommandText =
                      " SELECT MoneyId,CONCAT(moneystring,IF(moneystring LIKE '%سند%',CONCAT(' رقم ',typecntr),''))  FROM money " +
                      " WHERE (moneytype = 'MoneyIn' || moneytype = 'MoneyOut' || moneytype LIKE 'Invoice%') ";
            }

            // The whole command is lowercased, every "like" becomes REGEXP and every '%' is
            // removed. The '%…%' test on moneystring then becomes an unanchored REGEXP that still
            // matches anywhere in the text. The search words are lowercased too.
            MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText.ToLower().Replace("like", "REGEXP").Replace("%", "");

            DataTable FillIn = new DataTable();
            MySqlDataAdapter SqlDa = new MySqlDataAdapter(MySQLClass.cmd1);
            SqlDa.Fill(FillIn);
            return FillIn;
        }

    }
}
