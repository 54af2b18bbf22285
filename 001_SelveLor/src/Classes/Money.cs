/*
 * Reads accounting totals from a MySQL database through the shared static commands cmd1 and cmd3
 * of Database.MySQLClass. Most queries join the money header table to its moneydet lines, and one
 * joins invoices to their detail lines. Each query method clears the shared command's parameters,
 * sets its SQL text and parameters, then runs a reader or adapter. It closes that reader before
 * the next query, because a MySQL connection can carry only one open reader at a time. Results
 * come back as strings, dictionaries or two-element arrays of paired totals. Because the commands
 * are shared, calls must not overlap, and each method leaves its own SQL and parameters on the
 * command.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SelveLor.Classes
{
    public partial class Money : ICloneable
    {

        //هذا للتأكد بأن نقطة المبيعات هذه ليس لها فاتورة في النقد
        public static bool CheckExistShoesMoney(string OrderId, ref string AccString , bool NotRetAccString = true )
        {
            // Looks for ShoesMoney records whose moneynotes1 refers to OrderId, trying four
            // patterns in turn: an exact match, the id between commas, the id at the start of a
            // comma list and the id at the end. With NotRetAccString true (the default), the first
            // query that returns a row ends the method with true, after any blank lines the
            // earlier queries appended. When none match, each query appends one blank line and the
            // result is false. With NotRetAccString false every query runs, each appends its
            // comma-joined account names or a blank line to AccString, and the method returns
            // false. Any exception also yields false.
            MySqlDataReader dr = null;
            try
            {
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@OrderId", OrderId);
                // HAVING NOT ISNULL(result) turns the single aggregate row into no row when
                // nothing matches, so HasRows is what signals a hit; GROUP_CONCAT joins the
                // account names of the matching lines with commas, and only lines with detid '1'
                // are considered.
                Database.MySQLClass.cmd1.CommandText =
                    "SELECT GROUP_CONCAT(ac.accountstring) AS result" + Environment.NewLine +
                    "FROM money AS m JOIN moneydet AS mdet ON mdet.moneyid = m.moneyid " + Environment.NewLine +
                    "JOIN accounts AS ac ON ac.accountid = mdet.theaccountid " + Environment.NewLine +
                    "WHERE m.moneytype = '" + SelveLor.Global.Enums.MoneyType.ShoesMoney.ToString() + "' " + Environment.NewLine +
                    "AND moneynotes1 = @OrderId AND detid = '1' " + Environment.NewLine +
                    "HAVING NOT ISNULL(result); ";

                dr = Database.MySQLClass.cmd1.ExecuteReader();
                // With the default, a hit skips this block and falls through to return true; with
                // NotRetAccString false the condition is always true, so the block always runs.
                if (!(dr.HasRows && NotRetAccString))
                {
                    if (dr.Read())
                        AccString += dr.GetValue<string>(0) + Environment.NewLine;
                    else
                        AccString += Environment.NewLine;
                    // The reader must be closed before ExecuteReader is called again on the same
                    // connection, which is why each branch closes it before replacing the command
                    // text.
                    if (dr != null) dr.Close();

                    // Second pattern, the id between two commas: notes "12,34,56" with OrderId
                    // "34" match here; cmd1 still holds the @OrderId parameter, so only the text
                    // changes.
                    Database.MySQLClass.cmd1.CommandText =
                        "SELECT GROUP_CONCAT(ac.accountstring) AS result" + Environment.NewLine +
                        "FROM money AS m JOIN moneydet AS mdet ON mdet.moneyid = m.moneyid " + Environment.NewLine +
                        "JOIN accounts AS ac ON ac.accountid = mdet.theaccountid " + Environment.NewLine +
                        "WHERE m.moneytype = '" + SelveLor.Global.Enums.MoneyType.ShoesMoney.ToString() + "' " + Environment.NewLine +
                        "AND moneynotes1 LIKE CONCAT('%,', @OrderId, ',%') AND detid = '1' " + Environment.NewLine +
                        "HAVING NOT ISNULL(result); ";

                    dr = Database.MySQLClass.cmd1.ExecuteReader();
                    if (!(dr.HasRows && NotRetAccString))
                    {
                        if (dr.Read())
                            AccString += dr.GetValue<string>(0) + Environment.NewLine;
                        else
                            AccString += Environment.NewLine;
                        if (dr != null) dr.Close();

                        // Third pattern, the id at the start of a list, such as "34,56" for
                        // OrderId "34".
                        Database.MySQLClass.cmd1.CommandText =
                            "SELECT GROUP_CONCAT(ac.accountstring) AS result" + Environment.NewLine +
                            "FROM money AS m JOIN moneydet AS mdet ON mdet.moneyid = m.moneyid " + Environment.NewLine +
                            "JOIN accounts AS ac ON ac.accountid = mdet.theaccountid " + Environment.NewLine +
                            "WHERE m.moneytype = '" + SelveLor.Global.Enums.MoneyType.ShoesMoney.ToString() + "' " + Environment.NewLine +
                            "AND moneynotes1 LIKE CONCAT(@OrderId, ',%') AND detid = '1' " + Environment.NewLine +
                            "HAVING NOT ISNULL(result); ";

                        dr = Database.MySQLClass.cmd1.ExecuteReader();
                        if (!(dr.HasRows && NotRetAccString))
                        {
                            if (dr.Read())
                                AccString += dr.GetValue<string>(0) + Environment.NewLine;
                            else
                                AccString += Environment.NewLine;
                            if (dr != null) dr.Close();

                            // Fourth pattern, the id at the end of a list, such as "12,34" for
                            // OrderId "34".
                            Database.MySQLClass.cmd1.CommandText =
                                "SELECT GROUP_CONCAT(ac.accountstring) AS result" + Environment.NewLine +
                                "FROM money AS m JOIN moneydet AS mdet ON mdet.moneyid = m.moneyid " + Environment.NewLine +
                                "JOIN accounts AS ac ON ac.accountid = mdet.theaccountid " + Environment.NewLine +
                                "WHERE m.moneytype = '" + SelveLor.Global.Enums.MoneyType.ShoesMoney.ToString() + "' " + Environment.NewLine +
                                "AND moneynotes1 LIKE CONCAT('%,', @OrderId) AND detid = '1' " + Environment.NewLine +
                                "HAVING NOT ISNULL(result); ";

                            dr = Database.MySQLClass.cmd1.ExecuteReader();
                            if (!(dr.HasRows && NotRetAccString))
                            {
                                if (dr.Read())
                                    AccString += dr.GetValue<string>(0) + Environment.NewLine;
                                else
                                    AccString += Environment.NewLine;
                                if (dr != null) dr.Close();
                                return false;
                            }
                            return true;
                        }
                        return true;
                    }
                    return true;
                }
                return true;
            }
            catch (Exception) { }
            finally { if (dr != null) dr.Close(); }
            // Reached only when an exception was thrown, since every path inside the try returns;
            // the finally has already closed the reader.
            return false;
        }

        /// <summary>
        /// Returns the total of moneyneg over all detail lines of the newest money record (highest
        /// moneyid) of the given type that has a line on AccId. The sum covers every line of that
        /// record, not only AccId's. When no record matches, IFNULL returns the database's zero;
        /// when the query throws, the result is an empty string.
        /// </summary>
        public static string LastMoneyIn(string AccId, string moneytype = "")
        {
            string ret = "";
            MySqlDataReader dr = null;
            // A blank type falls back to the name of MoneyType.MoneyIn.
            if (string.IsNullOrWhiteSpace(moneytype)) moneytype = SelveLor.Global.Enums.MoneyType.MoneyIn.ToString();
            try
            {
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@AccId", AccId);
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@moneytype", moneytype);
                Database.MySQLClass.cmd1.CommandText = @"
                    SELECT IFNULL(SUM(d.moneyneg) ,0)
                    FROM moneydet AS d JOIN (
                    SELECT MAX(m.moneyid) AS moneyid
                    FROM moneydet AS mdet JOIN money AS m ON mdet.moneyid = m.moneyid 
                    AND mdet.theaccountid = @AccId 
                    AND m.moneytype = @moneytype) AS d1
                    ON d1.moneyid = d.moneyid
                    ";
                dr = Database.MySQLClass.cmd1.ExecuteReader();
                if (dr.Read())
                {
                    ret = dr.GetValue<string>(0);
                }
            }
            catch (Exception) { }
            finally { if (dr != null) dr.Close(); }
            return ret;
        }

        /// <summary>
        /// Maps each account id to its balance, the sum of moneypos minus the sum of moneyneg, over
        /// money records dated before StartFrom. CapitalAccId and every account with a zero balance
        /// are skipped. GROUP BY makes each key unique, so Add never meets a duplicate; if reading
        /// fails partway, the entries read so far are returned.
        /// </summary>
        public static Dictionary<string, double> GetGroupedAccountsMoney(string CapitalAccId, string StartFrom)
        {
            MySqlDataReader dr = null;
            Dictionary<string, double> ret = new Dictionary<string, double>();
            //لعرض قيم الحسابات
            Database.MySQLClass.cmd1.CommandText =
                " SELECT ac.accountid,SUM(moneypos) - SUM(moneyneg) AS quant " +
                " FROM moneydet AS mdet JOIN accounts AS ac ON mdet.theaccountid = ac.accountid " +
                " JOIN money AS m ON m.moneyid = mdet.moneyid AND DATE(moneydate) < DATE(@StartFrom) " +
                " WHERE ac.accountid != @CapitalAccId " +
                " GROUP BY ac.accountid HAVING quant != 0; ";
            // Parameters may be set after the text; they only need to be in place before
            // ExecuteReader.
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@StartFrom", StartFrom);
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@CapitalAccId", CapitalAccId);

            try
            {
                dr = Database.MySQLClass.cmd1.ExecuteReader();
                while (dr.Read())
                {
                    ret.Add(dr.GetValue<string>(0), dr.GetDouble(1));
                }
            }
            catch { }
            finally { if (dr != null) dr.Close(); }
            return ret;
        }

        //دالة استخراج تقرير التفصيلي الرئيسي باستخدام عامل 
        public double[] GetMainCommissionDetails(string Accountid, DataTable dt, string projectid, bool ZeroAccMoney)
        {
            // Fills dt with one row per sub-account, meaning ids that start with Accountid but
            // differ from it, and returns the totals of the C14 and C15 columns in ret[0] and
            // ret[1]. dt must accept rows of the fifteen values C1 to C15 in order. An exception
            // on one account skips the rest of its work, so that account can be missing from dt or
            // from the totals.
            double[] ret = new double[2];
            // C4 is the last MoneyIn or MoneyOut date and C5 the last date of any record, each a
            // single space when absent. C6 to C13 are empty placeholders for up to eight item
            // values. C14 holds a negative balance as a positive number and C15 a zero or positive
            // balance, both rounded to one decimal. With ZeroAccMoney false, the AccMoney.d != 0
            // filter also drops accounts that have no detail lines, because a comparison with NULL
            // is not true.
            Database.MySQLClass.cmd1.CommandText =
                "SELECT ac.accountid AS C1,ac.accountstring AS C2,ac.tel1 AS C3,IFNULL(LastMIn.d,' ') AS C4,IFNULL(LastMon.d,' ') AS C5, " + Environment.NewLine +
                " '' AS C6,'' AS C7,'' AS C8,'' AS C9,'' AS C10, '' AS C11,'' AS C12,'' AS C13, " + Environment.NewLine +
                " IF(AccMoney.d < 0, -AccMoney.d, 0.0) AS C14, IF(AccMoney.d >= 0, AccMoney.d, 0.0) AS C15" + Environment.NewLine +
                " FROM accounts AS ac " + Environment.NewLine +
                " LEFT JOIN (SELECT theaccountid, DATE(MAX(moneydate)) AS d FROM money AS m LEFT JOIN moneydet AS md ON md.moneyid = m.moneyid " + Environment.NewLine +
                " WHERE m.moneytype IN('MoneyIn', 'MoneyOut') AND md.theaccountid LIKE CONCAT(@Accountid, '%') AND md.theaccountid != @Accountid " + Environment.NewLine +
                " GROUP BY theaccountid ) AS LastMIn ON LastMin.theaccountid = ac.accountid " + Environment.NewLine +
                " LEFT JOIN (SELECT theaccountid, DATE(MAX(moneydate)) AS d FROM money AS m LEFT JOIN moneydet AS md ON md.moneyid = m.moneyid " + Environment.NewLine +
                " WHERE md.theaccountid LIKE CONCAT(@Accountid, '%') AND md.theaccountid != @Accountid " + Environment.NewLine +
                " GROUP BY theaccountid) AS LastMon ON LastMon.theaccountid = ac.accountid " + Environment.NewLine +
                " LEFT JOIN (SELECT theaccountid, ROUND(SUM(moneypos - moneyneg), 1) AS d " + Environment.NewLine +
                " FROM moneydet WHERE theaccountid LIKE CONCAT(@Accountid, '%') AND theaccountid != @Accountid " + Environment.NewLine +
                " GROUP BY theaccountid) AS AccMoney ON AccMoney.theaccountid = ac.accountid " + Environment.NewLine +
                " WHERE accountid LIKE CONCAT(@Accountid, '%') AND accountid != @Accountid " + (ZeroAccMoney ? " " : " AND AccMoney.d != 0 ") +
                " ORDER BY ac.accountstring;";

            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@Accountid", Accountid);

            MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(Database.MySQLClass.cmd1);
            DataSet ds = null;
            try
            {
                ds = new System.Data.DataSet();
                // Fill loads the account rows into ds.Tables[0], which the loop below walks.
                da.Fill(ds);
            }
            catch { }
            finally { da.Dispose(); }

            MySqlDataReader dr = null;

            // Spaces are removed because FIND_IN_SET matches only exact items of a comma list, so
            // "3, 7" would not find item 7.
            string ItemsIds = Database.SystemOptions.GetVal("Commission-ItemS-IDs").ToString();
            ItemsIds = ItemsIds.Replace(" ", string.Empty);

            //دوران على الحسابات حسب الدخول
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                try
                {
                    //لعرض استهلاك عميل محدد عن شهر 
                    Database.MySQLClass.cmd1.CommandText = "SELECT i.itemstring,SUM(IFNULL(lp.field1,0)) FROM items AS i  " + Environment.NewLine +
                        " LEFT JOIN (SELECT * FROM itemslastprices WHERE theaccountid = @theaccountid  ) AS lp " + Environment.NewLine +
                        " ON lp.theitemid = i.itemid " + Environment.NewLine +
                        " WHERE FIND_IN_SET(i.itemid, @ItemsIds) " + Environment.NewLine +
                        " GROUP BY i.itemid LIMIT 8 ";
                    Database.MySQLClass.cmd1.Parameters.Clear();
                    Database.MySQLClass.cmd1.Parameters.AddWithValue("@theaccountid", row[0].ToString());
                    Database.MySQLClass.cmd1.Parameters.AddWithValue("@ItemsIds", ItemsIds);

                    DateTime t1, t2;
                    DateTime now = DateTime.Now;
                    // Dates are cut to midnight so the differences below are whole numbers of
                    // days.
                    now = now.Date + new TimeSpan(0, 0, 0);
                    // The IFNULL space fails IsNullOrWhiteSpace, so accounts with no movement keep
                    // a blank cell. A last movement three days ago becomes "3" and one today
                    // becomes "اليوم". An unparseable date leaves t1 at its default, so the cell
                    // stays unchanged.
                    if (!string.IsNullOrWhiteSpace(row[3].ToString()))
                    {
                        DateTime.TryParse(row[3].ToString(), out t1);
                        t1 = t1.Date + new TimeSpan(0, 0, 0);
                        if (t1 != default(DateTime))
                            if (t1.ToShortDateString() != now.ToShortDateString())//تأكد من أن آخر حركة ليست اليوم
                                row[3] = now.Subtract(t1).TotalDays.ToString();
                            else
                                row[3] = "اليوم";
                    }

                    // Applies the same conversion to C5, the last date of any record.
                    if (!string.IsNullOrWhiteSpace(row[4].ToString()))
                    {
                        DateTime.TryParse(row[4].ToString(), out t2);
                        t2 = t2.Date + new TimeSpan(0, 0, 0);
                        if (t2 != default(DateTime))
                            if (t2.ToShortDateString() != now.ToShortDateString())//تأكد من أن آخر حركة ليست اليوم
                                row[4] = now.Subtract(t2).TotalDays.ToString();
                            else
                                row[4] = "اليوم";
                    }
                    if (dr != null) dr.Close();
                    dr = null;
                    double negativeBalance, positiveBalance;

                    //تربط مع جدول الأصناف الرئيسي
                    if (!string.IsNullOrWhiteSpace(ItemsIds))
                    {
                        try
                        {
                            dr = Database.MySQLClass.cmd1.ExecuteReader();
                            // Item values go to indices 5 to 12 (C6 to C13); with LIMIT 8, z never
                            // reaches index 13, so the balance columns are not overwritten.
                            int z = 5;
                            while (dr.Read())
                            {
                                row[z++] = dr.GetDouble(1);
                            }
                        }
                        finally { if (dr != null) dr.Close(); }
                    }

                    //احسب مجموع الذمم المدينة والذمم الدائنة
                    double.TryParse(row[13].ToString(), out negativeBalance);
                    double.TryParse(row[14].ToString(), out positiveBalance);
                    // A value that fails to parse counts as 0, since TryParse sets its output to
                    // zero.
                    ret[0] += negativeBalance;
                    ret[1] += positiveBalance;

                    // ItemArray yields a new array of the values, so the row is copied into dt
                    // without being moved out of ds.
                    dt.Rows.Add(row.ItemArray);
                }
                catch { }
            }
            return ret;
        }


        /// <summary>
        /// Returns theAccountId of at most two detail lines of the money record, in the order the
        /// server returns them; a slot stays null when the record has fewer lines. LIMIT 2 keeps
        /// cci inside the two-element array.
        /// </summary>
        public string[] retreiveAccountIDbyMoneyID(string MoneyID)
        {
            string[] strTheAccountId = new string[2];
            int cci = 0;

            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM moneydet WHERE MoneyId=@MoneyID limit 2;";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@MoneyID", MoneyID);
            MySql.Data.MySqlClient.MySqlDataReader dr = Database.MySQLClass.cmd1.ExecuteReader();

            while (dr.Read())
            {
                strTheAccountId[cci] = dr.GetValue<string>(dr.GetOrdinal("theAccountId"));
                cci++;
            }
            dr.Close();
            return strTheAccountId;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy: value fields are copied, while reference fields
        /// point to the same objects.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Returns [positive total, negative total] for AccountID, converted to currency CurrId
        /// with value CurrVal. Type "Prev" takes records dated before DateFromOrTo, "Now" takes
        /// every date and is the only branch that applies MoneyType, and any other value takes
        /// records dated after it. The inner query gives one row per currency and the outer one
        /// sums them. A caller may pass its own command; otherwise the shared cmd3 is used.
        /// </summary>
        public double[] RetreivePrevOrNxtSumInOut(string AccountID, string DateFromOrTo, string Type, string CurrVal, string CurrId, string PrjId, string MoneyType = "", bool JustForThisCurr = false, MySqlCommand cmd3 = null)
        {
            if (cmd3 == null) cmd3 = Database.MySQLClass.cmd3;
            double[] dRet = new double[2];
            // In the before and after branches, lines in the default currency are summed as stored
            // when it is also CurrId, and lines already in CurrId are divided by their record's
            // CurrVal. Lines in any other currency are divided by the requested CurrVal, so a
            // moneypos of 400 with a requested CurrVal of 2 adds 200.
            if (Type.Equals("Prev"))
                cmd3.CommandText =
                    " SELECT IFNULL(SUM(MPos),0),IFNULL(SUM(MNeg),0) FROM ( SELECT " +
                    " IF(M.CurrId = " + UserParameter.CurrentUser.DefCurrency + " AND M.CurrId = @CurrId,IFNULL(SUM(D.MoneyPos),0),IF(M.CurrId = @CurrId,IFNULL(SUM(D.MoneyPos/M.CurrVal),0),IFNULL(SUM(D.MoneyPos/@CurrVal),0))) AS MPos, " +
                    " IF(M.CurrId = " + UserParameter.CurrentUser.DefCurrency + " AND M.CurrId = @CurrId,IFNULL(SUM(D.MoneyNeg),0),IF(M.CurrId = @CurrId,IFNULL(SUM(D.MoneyNeg/M.CurrVal),0),IFNULL(SUM(D.MoneyNeg/@CurrVal),0))) AS MNeg " +
                    " FROM money AS M JOIN moneydet AS D ON  D.MoneyId = M.MoneyId " +
                    " WHERE D.theAccountId = @AccountID " +
                    " AND DATE(M.MoneyDate) < @DateFromOrTo " + (JustForThisCurr ? " AND m.currid = @CurrId " : " ") + Environment.NewLine +
                    (string.IsNullOrWhiteSpace(PrjId) ? "" : " AND m.moneyprjid = @PrjId ") +
                    " GROUP BY M.CurrId " +
                    " ORDER BY M.MoneyDate ASC ) AS a; ";
            else if (Type.Equals("Now"))
                cmd3.CommandText =
                    " SELECT IFNULL(SUM(MPos),0),IFNULL(SUM(MNeg),0) FROM ( SELECT " +
                     " IF(@CurrId = 1,IFNULL(SUM(D.MoneyPos),0),IF(M.CurrId = @CurrId,IFNULL(SUM(D.MoneyPos/M.CurrVal),0),IFNULL(SUM(D.MoneyPos/M.CurrVal)/@CurrVal,0))) AS MPos, " +
                     " IF(@CurrId = 1,IFNULL(SUM(D.MoneyNeg),0),IF(M.CurrId = @CurrId,IFNULL(SUM(D.MoneyNeg/M.CurrVal),0),IFNULL(SUM(D.MoneyNeg/M.CurrVal)/@CurrVal,0))) AS MNeg " +
                     " FROM money AS M JOIN moneydet AS D ON  D.MoneyId = M.MoneyId " +
                     " WHERE D.theAccountId = @AccountID " + (JustForThisCurr ? " AND m.currid = @CurrId " : " ") + Environment.NewLine +
                     (string.IsNullOrWhiteSpace(PrjId) ? "" : " AND m.moneyprjid = @PrjId ") +
                     (string.IsNullOrWhiteSpace(MoneyType) ? "" : " AND MoneyType = @MoneyType ") +
                     " GROUP BY M.CurrId " +
                     " ORDER BY M.MoneyDate ASC ) AS a; ";
            else
                cmd3.CommandText =
                    " SELECT IFNULL(SUM(MPos),0),IFNULL(SUM(MNeg),0) FROM ( SELECT " +
                    " IF(M.CurrId = " + UserParameter.CurrentUser.DefCurrency + " AND M.CurrId = @CurrId,IFNULL(SUM(D.MoneyPos),0),IF(M.CurrId = @CurrId,IFNULL(SUM(D.MoneyPos/M.CurrVal),0),IFNULL(SUM(D.MoneyPos/@CurrVal),0))) AS MPos, " +
                    " IF(M.CurrId = " + UserParameter.CurrentUser.DefCurrency + " AND M.CurrId = @CurrId,IFNULL(SUM(D.MoneyNeg),0),IF(M.CurrId = @CurrId,IFNULL(SUM(D.MoneyNeg/M.CurrVal),0),IFNULL(SUM(D.MoneyNeg/@CurrVal),0))) AS MNeg " +
                    " FROM money AS M JOIN moneydet AS D ON  D.MoneyId = M.MoneyId " +
                    " WHERE D.theAccountId = @AccountID " +
                    " AND DATE(M.MoneyDate) > @DateFromOrTo " + (JustForThisCurr ? " AND m.currid = @CurrId " : " ") + Environment.NewLine +
                    (string.IsNullOrWhiteSpace(PrjId) ? "" : " AND m.moneyprjid = @PrjId ") +
                    " GROUP BY M.CurrId " +
                    " ORDER BY M.MoneyDate ASC ) AS a; ";

            // The Now branch instead tests @CurrId against the literal 1. For other currencies it
            // divides by the record's CurrVal and then by the requested one, so 400 with a record
            // CurrVal of 4 and a requested 2 gives 400 / 4 / 2 = 50. All six parameters are bound
            // on every call, even where a branch's SQL does not use them.
            cmd3.Parameters.Clear();
            cmd3.Parameters.AddWithValue("@AccountID", AccountID);
            cmd3.Parameters.AddWithValue("@DateFromOrTo", DateFromOrTo);
            cmd3.Parameters.AddWithValue("@CurrVal", CurrVal);
            cmd3.Parameters.AddWithValue("@CurrId", CurrId);
            cmd3.Parameters.AddWithValue("@PrjId", PrjId);
            cmd3.Parameters.AddWithValue("@MoneyType", MoneyType);
            // The outer aggregate always returns one row, 0 and 0 when nothing matches, and the
            // loop adds it to the totals.
            MySqlDataReader drd = cmd3.ExecuteReader();
            while (drd.Read())
            {
                dRet[0] += drd.GetDouble(0);
                dRet[1] += drd.GetDouble(1);
            }
            drd.Close();
            return dRet;
        }

        /// <summary>
        /// Sums quantity times col1 over invoice lines flagged spcol7 = '1' on invoices of
        /// AccountID. For "Prev" it takes invoices dated strictly before DateFromOrTo, and for any
        /// other Type those strictly after it. The total goes on one side of the result, using the
        /// shared cmd3.
        /// </summary>
        public double[] RetreivePrevOrNxtHolla(string AccountID, string DateFromOrTo, string Type)
        {
            double[] dRet = new double[2];
            //لحساب الذمم المدينة والذمم الدائنة حسب الهولة
            if (Type.Equals("Prev"))
                Database.MySQLClass.cmd3.CommandText =
                    " SELECT IFNULL(SUM(idett.quantity*idett.col1),0) AS Holla " +
                    " FROM invoicesdet AS idett JOIN invoices AS i ON i.invoiceid = idett.theinvoiceid " +
                    " WHERE idett.theinvoiceid = i.invoiceid AND idett.spcol7 = '1'" +
                    " AND i.theAccountId = @AccountID " +
                    " AND DATE(i.invoiceDate) < @DateFromOrTo; ";
            else
                Database.MySQLClass.cmd3.CommandText =
                    " SELECT IFNULL(SUM(idett.quantity*idett.col1),0) AS Holla " +
                    " FROM invoicesdet AS idett JOIN invoices AS i ON i.invoiceid = idett.theinvoiceid " +
                    " WHERE idett.theinvoiceid = i.invoiceid AND idett.spcol7 = '1'" +
                    " AND i.theAccountId = @AccountID " +
                    " AND DATE(i.invoiceDate) > @DateFromOrTo; ";

            Database.MySQLClass.cmd3.Parameters.Clear();
            Database.MySQLClass.cmd3.Parameters.AddWithValue("@AccountID", AccountID);
            Database.MySQLClass.cmd3.Parameters.AddWithValue("@DateFromOrTo", DateFromOrTo);
            MySqlDataReader dr = Database.MySQLClass.cmd3.ExecuteReader();
            if (dr.Read())
            {
                // A negative total goes to index 0 as its absolute value and anything else goes to
                // index 1: -250 gives [250, 0], 300 gives [0, 300] and 0 gives [0, 0].
                if (dr.GetDouble(0) < 0)
                {
                    dRet[0] = Math.Abs(dr.GetDouble(0));
                    dRet[1] = 0;
                }
                else
                {
                    dRet[0] = 0;
                    dRet[1] = Math.Abs(dr.GetDouble(0));
                }
            }
            dr.Close();
            return dRet;
        }
    }
}
