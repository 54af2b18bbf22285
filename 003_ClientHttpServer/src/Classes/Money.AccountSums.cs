/*
 * Reads money records and account balances from MySQL for several reports. These cover shoe-money
 * lookups by order id, the last incoming amount for an account, balances per account before a
 * date, a per-sub-account commission table, the two account ids of a voucher, and in/out totals
 * converted between currencies. Most methods share the static command MySQLClass.cmd1 and reset
 * its Parameters and CommandText before each query, so one query must finish and close its reader
 * before the next method runs. RetreivePrevOrNxtSumInOut uses a caller-supplied command, falling
 * back to MySQLClass.cmd3.
 */
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Classes.Tables;
using ClientHttpServer.Global;
using ClientHttpServer.ORM;
using MySql.Data.MySqlClient;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using static ClientHttpServer.Global.Enums;

namespace ClientHttpServer.Classes
{
    /// <summary>
    /// Money object
    /// </summary>
    public partial class Money : ICloneable
    {
        /// <summary>
        /// Looks for ShoesMoney records whose moneynotes1 holds OrderId, trying four patterns in
        /// turn: the exact value, the middle of a comma list, the start of the list, and the end of
        /// it. With NotRetAccString true it returns true at the first pattern that matches. With it
        /// false it never returns true; instead it appends one line per pattern to AccString,
        /// holding the comma-joined account strings or an empty line. Any exception ends the search
        /// and returns false.
        /// </summary>
        public static bool CheckExistShoesMoney(string OrderId, ref string AccString, bool NotRetAccString = true)
        {
            MySqlDataReader dr = default;

            try
            {
                // Parameters are cleared once here and @OrderId is reused by all four queries,
                // which change only CommandText.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@OrderId", OrderId);

                // Exact match, e.g. moneynotes1 "34" for OrderId "34". HAVING NOT ISNULL(result)
                // drops the single aggregate row when nothing matched, so HasRows means at least
                // one account was found.
                MySQLClass.cmd1.CommandText = "SELECT GROUP_CONCAT(ac.accountstring) AS result" + Environment.NewLine +
                    "FROM money AS m JOIN moneydet AS mdet ON mdet.moneyid = m.moneyid " + Environment.NewLine +
                    "JOIN accounts AS ac ON ac.accountid = mdet.theaccountid " + Environment.NewLine +
                    "WHERE m.moneytype = '" + Enums.MoneyType.ShoesMoney.ToString() + "' " + Environment.NewLine +
                    "AND moneynotes1 = @OrderId AND detid = '1' " + Environment.NewLine +
                    "HAVING NOT ISNULL(result); ";

                dr = MySQLClass.cmd1.ExecuteReader();
                // When NotRetAccString is true but no row came back, control also falls into the
                // else branch, so AccString still gets a blank line for this pattern.
                if (dr.HasRows && NotRetAccString)
                {
                    return true;
                }
                else
                {
                    if (dr.Read())
                    {
                        AccString += dr.GetValue<string>(0) + Environment.NewLine;
                    }
                    else
                    {
                        // An empty line keeps AccString at one line per pattern, so callers can
                        // tell which pattern matched by its position.
                        AccString += Environment.NewLine;
                    }
                }
                // The reader must be closed before cmd1 runs the next query, because a MySQL
                // connection allows only one open reader.
                dr?.Close();

                // Middle of a list: "12,34,56" matches OrderId "34" through the pattern "%,34,%".
                MySQLClass.cmd1.CommandText = "SELECT GROUP_CONCAT(ac.accountstring) AS result" + Environment.NewLine +
                    "FROM money AS m JOIN moneydet AS mdet ON mdet.moneyid = m.moneyid " + Environment.NewLine +
                    "JOIN accounts AS ac ON ac.accountid = mdet.theaccountid " + Environment.NewLine +
                    "WHERE m.moneytype = '" + Enums.MoneyType.ShoesMoney.ToString() + "' " + Environment.NewLine +
                    "AND moneynotes1 LIKE CONCAT('%,', @OrderId, ',%') AND detid = '1' " + Environment.NewLine +
                    "HAVING NOT ISNULL(result); ";

                dr = MySQLClass.cmd1.ExecuteReader();
                if (dr.HasRows && NotRetAccString)
                {
                    return true;
                }
                else
                {
                    if (dr.Read())
                    {
                        AccString += dr.GetValue<string>(0) + Environment.NewLine;
                    }
                    else
                    {
                        AccString += Environment.NewLine;
                    }
                }
                dr?.Close();

                // Start of a list: "34,56" matches through "34,%".
                MySQLClass.cmd1.CommandText = "SELECT GROUP_CONCAT(ac.accountstring) AS result" + Environment.NewLine +
                    "FROM money AS m JOIN moneydet AS mdet ON mdet.moneyid = m.moneyid " + Environment.NewLine +
                    "JOIN accounts AS ac ON ac.accountid = mdet.theaccountid " + Environment.NewLine +
                    "WHERE m.moneytype = '" + Enums.MoneyType.ShoesMoney.ToString() + "' " + Environment.NewLine +
                    "AND moneynotes1 LIKE CONCAT(@OrderId, ',%') AND detid = '1' " + Environment.NewLine +
                    "HAVING NOT ISNULL(result); ";

                dr = MySQLClass.cmd1.ExecuteReader();
                if (dr.HasRows && NotRetAccString)
                {
                    return true;
                }
                else
                {
                    if (dr.Read())
                    {
                        AccString += dr.GetValue<string>(0) + Environment.NewLine;
                    }
                    else
                    {
                        AccString += Environment.NewLine;
                    }
                }
                dr?.Close();

                // End of a list: "12,34" matches through "%,34".
                MySQLClass.cmd1.CommandText = "SELECT GROUP_CONCAT(ac.accountstring) AS result" + Environment.NewLine +
                    "FROM money AS m JOIN moneydet AS mdet ON mdet.moneyid = m.moneyid " + Environment.NewLine +
                    "JOIN accounts AS ac ON ac.accountid = mdet.theaccountid " + Environment.NewLine +
                    "WHERE m.moneytype = '" + Enums.MoneyType.ShoesMoney.ToString() + "' " + Environment.NewLine +
                    "AND moneynotes1 LIKE CONCAT('%,', @OrderId) AND detid = '1' " + Environment.NewLine +
                    "HAVING NOT ISNULL(result); ";

                dr = MySQLClass.cmd1.ExecuteReader();
                if (dr.HasRows && NotRetAccString)
                {
                    return true;
                }
                else
                {
                    if (dr.Read())
                    {
                        AccString += dr.GetValue<string>(0) + Environment.NewLine;
                    }
                    else
                    {
                        AccString += Environment.NewLine;
                    }
                }
                dr?.Close();
            }
            catch
            {
            }
            finally
            {
                // Closes the reader on every exit path, including the early true returns and
                // exceptions.
                dr?.Close();
            }

            return false;
        }

        /// <summary>
        /// Finds the newest money record (highest moneyid) of the given type that has a detail line
        /// for AccId. It then returns the sum of moneyneg over every detail line of that record,
        /// not just the account's line, as a string. It returns "0" when no record exists, because
        /// IFNULL covers the empty sum, and "" when the query fails.
        /// </summary>
        public static string LastMoneyIn(string AccId, string moneytype = "")
        {
            string retval = "";
            MySqlDataReader dr = default;
            // A blank moneytype falls back to MoneyIn, so callers can omit it.
            if (string.IsNullOrWhiteSpace(moneytype))
            {
                moneytype = Enums.MoneyType.MoneyIn.ToString();
            }

            try
            {
                // The subquery keeps only MAX(moneyid), so exactly one money record is summed even
                // when the account appears in many.
                MySQLClass.cmd1.CommandText = @"
                    SELECT IFNULL(SUM(d.moneyneg) ,0)
                    FROM moneydet AS d JOIN (
                    SELECT MAX(m.moneyid) AS moneyid
                    FROM moneydet AS mdet JOIN money AS m ON mdet.moneyid = m.moneyid 
                    AND mdet.theaccountid = @AccId 
                    AND m.moneytype = @MoneyType) AS d1
                    ON d1.moneyid = d.moneyid
                    ";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@AccId", AccId);
                MySQLClass.cmd1.Parameters.AddWithValue("@MoneyType", moneytype);

                dr = MySQLClass.cmd1.ExecuteReader();
                if (dr.Read())
                {
                    retval = dr.GetValue<string>(0);
                }
            }
            catch
            {
            }
            finally
            {
                dr?.Close();
            }

            return retval;
        }

        /// <summary>
        /// Builds a balance (moneypos minus moneyneg) for each account, using movements dated
        /// strictly before StartFrom and leaving out CapitalAccId. Only accounts with a non-zero
        /// balance are returned. For example, 500 in and 200 out gives 300, while 200 in and 200
        /// out is dropped.
        /// </summary>
        public static Dictionary<string, double> GetGroupedAccountsMoney(string CapitalAccId, string StartFrom)
        {
            MySqlDataReader dr = default;
            var accountsCash = new Dictionary<string, double>();

            // The date filter sits in the JOIN condition. Because it is an inner join, it still
            // removes later movements.
            MySQLClass.cmd1.CommandText = " SELECT ac.accountid,SUM(moneypos) - SUM(moneyneg) AS quant " +
                " FROM moneydet AS mdet JOIN accounts AS ac ON mdet.theaccountid = ac.accountid " +
                " JOIN money AS m ON m.moneyid = mdet.moneyid " +
                " AND DATE(moneydate) < DATE(@StartFrom) " +
                " WHERE ac.accountid != @CapitalAccId " +
                " GROUP BY ac.accountid HAVING quant != 0; ";

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@StartFrom", StartFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@CapitalAccId", CapitalAccId);

            try
            {
                dr = MySQLClass.cmd1.ExecuteReader();
                while (dr.Read())
                {
                    // GROUP BY accountid makes each key unique, so Add cannot hit a duplicate. If
                    // an exception occurs, the rows read before it are still returned.
                    accountsCash.Add(dr.GetValue<string>(0), dr.GetDouble(1));
                }
            }
            catch
            {
            }
            finally
            {
                dr?.Close();
            }

            return accountsCash;
        }

        /// <summary>
        /// Fills dt with one row for each sub-account whose id starts with Accountid, excluding
        /// Accountid itself. It returns {sum of debit column C14, sum of credit column C15} over
        /// the rows added. dt must accept the 15 values C1 to C15 in order.
        /// </summary>
        public double[] GetMainCommissionDetails(string Accountid, DataTable dt, string projectid, bool ZeroAccMoney)
        {
            double[] totals = new double[2];

            // The columns are: C4, the last MoneyIn/MoneyOut date; C5, the last movement of any
            // type; C6 to C13, empty slots later filled with item values; C14, a negative balance
            // shown as a positive debit; C15, a zero or positive balance shown as credit. For
            // example, a balance of -40 gives C14 = 40 and C15 = 0.
            MySQLClass.cmd1.CommandText = @"SELECT ac.accountid AS C1,ac.accountstring AS C2,ac.tel1 AS C3,IFNULL(LastMIn.d,' ') AS C4,IFNULL(LastMon.d,' ') AS C5, " + Environment.NewLine +
                    @" '' AS C6,'' AS C7,'' AS C8,'' AS C9,'' AS C10, '' AS C11,'' AS C12,'' AS C13, " + Environment.NewLine +
                    @" IF(AccMoney.d < 0, -AccMoney.d, 0.0) AS C14, IF(AccMoney.d >= 0, AccMoney.d, 0.0) AS C15" + Environment.NewLine +

                    " FROM accounts AS ac " + Environment.NewLine +

                    " LEFT JOIN (" + Environment.NewLine +
                    "   SELECT theaccountid, DATE(MAX(moneydate)) AS d " + Environment.NewLine +
                    "   FROM money AS m LEFT JOIN moneydet AS md ON md.moneyid = m.moneyid " + Environment.NewLine +
                    "   WHERE m.moneytype IN('MoneyIn', 'MoneyOut') " + Environment.NewLine +
                    "   AND md.theaccountid LIKE CONCAT(@Accountid, '%') AND md.theaccountid != @Accountid " + Environment.NewLine +
                    "   GROUP BY theaccountid " + Environment.NewLine +
                    " ) AS LastMIn ON LastMin.theaccountid = ac.accountid " + Environment.NewLine +

                    " LEFT JOIN (" + Environment.NewLine +
                    "   SELECT theaccountid, DATE(MAX(moneydate)) AS d " + Environment.NewLine +
                    "   FROM money AS m LEFT JOIN moneydet AS md ON md.moneyid = m.moneyid " + Environment.NewLine +
                    "   WHERE md.theaccountid LIKE CONCAT(@Accountid, '%') AND md.theaccountid != @Accountid " + Environment.NewLine +
                    "   GROUP BY theaccountid" + Environment.NewLine +
                    " ) AS LastMon ON LastMon.theaccountid = ac.accountid " + Environment.NewLine +

                    " LEFT JOIN (" + Environment.NewLine +
                    "   SELECT theaccountid, ROUND(SUM(moneypos - moneyneg), 1) AS d " + Environment.NewLine +
                    "   FROM moneydet WHERE theaccountid LIKE CONCAT(@Accountid, '%') AND theaccountid != @Accountid " + Environment.NewLine +
                    "   GROUP BY theaccountid" + Environment.NewLine +
                    " ) AS AccMoney ON AccMoney.theaccountid = ac.accountid " + Environment.NewLine +

                    " WHERE accountid LIKE CONCAT(@Accountid, '%') AND accountid != @Accountid " +
                    (ZeroAccMoney ? " " : " AND AccMoney.d != 0 ") +
                    " ORDER BY ac.accountstring;";

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Accountid", Accountid);

            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            DataSet ds = null;

            try
            {
                ds = new DataSet();
                da.Fill(ds);
            }
            catch (Exception)
            {
            }
            finally
            {
                da.Dispose();
            }

            // Add items money
            MySqlDataReader drrm = null;

            // The option is a comma-separated id list. Spaces are stripped and each id is quoted
            // for the IN clause, e.g. "5, 7" becomes "'5','7'".
            string days = SystemOptions.GetVal("Commission-ItemS-IDs").ToString();
            days = days.Replace(" ", String.Empty);
            days = "'" + days.Replace(",", "','") + "'";

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                try
                {
                    // For this row's account, sums field1 of itemslastprices for each configured
                    // item. The LEFT JOIN gives 0 for items with no price row. LIMIT 8 caps the
                    // result at the eight slots C6 to C13.
                    MySQLClass.cmd1.CommandText = @"SELECT i.itemstring,SUM(IFNULL(lp.field1,0)) FROM items AS i  "
                        + Environment.NewLine +
                        " LEFT JOIN (SELECT * FROM itemslastprices WHERE theaccountid = @RowAccountId  ) AS lp "
                        + Environment.NewLine +
                        " ON lp.theitemid = i.itemid " + Environment.NewLine +
                        " WHERE i.itemid IN(" + days + ") "
                        + Environment.NewLine +
                        " GROUP BY i.itemid LIMIT 8 ";

                    MySQLClass.cmd1.Parameters.Clear();
                    MySQLClass.cmd1.Parameters.AddWithValue("@RowAccountId", dr[0].ToString());

                    DateTime lastindate, lastoutdate;
                    DateTime today = DateTime.Now;
                    // Both dates are cut to midnight, so TotalDays below is a whole number of
                    // days.
                    today = today.Date + new TimeSpan(00, 00, 00);

                    // IFNULL put a single space in C4 when no date exists, and IsNullOrWhiteSpace
                    // treats that space as empty, so such rows keep it.
                    if (!string.IsNullOrWhiteSpace(dr[3].ToString()))
                    {
                        // If parsing fails, lastindate stays default(DateTime), and the check
                        // below leaves the cell unchanged.
                        DateTime.TryParse(dr[3].ToString(), out lastindate);
                        lastindate = lastindate.Date + new TimeSpan(00, 00, 00);
                        if (lastindate != default(DateTime))
                        {
                            if (lastindate.ToShortDateString() != today.ToShortDateString())
                            {
                                // Replaces the date with the days elapsed, e.g. a last movement
                                // three days ago becomes "3".
                                dr[3] = today.Subtract(lastindate).TotalDays.ToString();
                            }
                            else
                            {
                                // A movement dated today gets this fixed label instead of "0".
                                dr[3] = "اليوم";
                            }
                        }
                    }

                    // Same conversion as C4, applied to the last movement of any type in C5.
                    if (!string.IsNullOrWhiteSpace(dr[4].ToString()))
                    {
                        DateTime.TryParse(dr[4].ToString(), out lastoutdate);
                        lastoutdate = lastoutdate.Date + new TimeSpan(00, 00, 00);
                        if (lastoutdate != default(DateTime))
                        {
                            if (lastoutdate.ToShortDateString() != today.ToShortDateString())
                            {
                                dr[4] = today.Subtract(lastoutdate).TotalDays.ToString();
                            }
                            else
                            {
                                dr[4] = "اليوم";
                            }
                        }
                    }

                    drrm?.Close();
                    drrm = null;
                    if (!string.IsNullOrWhiteSpace(days))
                    {
                        try
                        {
                            drrm = MySQLClass.cmd1.ExecuteReader();
                            int k = 5;

                            while (drrm.Read())
                            {
                                // Item sums fill columns from index 5 (C6) upward, one for each
                                // item returned, up to index 12 with the LIMIT of 8.
                                dr[k++] = drrm.GetDouble(1);
                            }
                        }
                        finally
                        {
                            drrm?.Close();
                        }
                    }

                    double r1, r2;
                    // Indexes 13 and 14 are C14 and C15. A value that fails to parse counts as 0.
                    double.TryParse(dr[13].ToString(), out r1);
                    double.TryParse(dr[14].ToString(), out r2);

                    totals[0] += r1;
                    totals[1] += r2;

                    // If anything in this row throws, the catch below skips only this account's
                    // row and the loop continues.
                    dt.Rows.Add(dr.ItemArray);
                }
                catch
                {
                }
            }

            return totals;
        }

        /// <summary>
        /// Returns the theAccountId of up to two detail lines of the given money record. LIMIT 2
        /// keeps the index inside the two-slot array. Missing entries stay null. Exceptions are not
        /// caught here.
        /// </summary>
        public string[] retreiveAccountIDbyMoneyID(string MoneyID)
        {
            string[] accountid = new string[2];
            int i = 0;
            MySQLClass.cmd1.CommandText = "SELECT * FROM moneydet WHERE MoneyId=@MoneyID limit 2;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@MoneyID", MoneyID);
            var dr = MySQLClass.cmd1.ExecuteReader();
            while (dr.Read())
            {
                accountid[i] = dr.GetValue<string>(dr.GetOrdinal("theAccountId"));
                i++;
            }
            dr.Close();

            return accountid;

        }

        /// <summary>
        /// MemberwiseClone gives a shallow copy, so reference-type fields are shared with the
        /// original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Retreive sum amount, expense for an Account.
        /// DateFromOrTo: Date to retreive prev base on.
        /// Type: Prev or Now .
        /// CurrVal: Current Dollar Price.
        /// CurrId: Currency Id meant to get sum based on .
        /// </summary>
        public double[] RetreivePrevOrNxtSumInOut(string AccountID, string DateFromOrTo, string Type, string CurrVal,
            string CurrId, string PrjId, string MoneyType = "", bool JustForThisCurr = false, MySqlCommand cmd3 = null)
        {
            // Without a caller-supplied command, the shared cmd3 is used, and its text and
            // parameters are overwritten.
            if (cmd3 == null)
            {
                cmd3 = MySQLClass.cmd3;
            }

            double[] SumInOut = new double[2];
            // if Previous Request
            if (Type.Equals("Prev"))
            {
                // For "Prev", movements dated before DateFromOrTo are summed in groups by
                // currency, and each group is converted separately. A group in the user's default
                // currency that also equals CurrId is left unchanged. A group in CurrId is divided
                // by each record's own CurrVal. Any other group is divided by the CurrVal
                // argument. The outer query then adds up the groups.
                cmd3.CommandText = " SELECT IFNULL(SUM(MPos),0),IFNULL(SUM(MNeg),0) FROM ( " +
                    " SELECT " +
                    " IF(M.CurrId = " + UserParameter.CurrentUser.DefCurrency + " AND M.CurrId = @CurrId" +
                    ",IFNULL(SUM(D.MoneyPos),0),IF(M.CurrId = @CurrId,IFNULL(SUM(D.MoneyPos/M.CurrVal),0),IFNULL(SUM(D.MoneyPos/@CurrVal),0))) AS MPos, "
                        + " IF(M.CurrId = " + UserParameter.CurrentUser.DefCurrency + " AND M.CurrId = @CurrId" +
                        ",IFNULL(SUM(D.MoneyNeg),0),IF(M.CurrId = @CurrId,IFNULL(SUM(D.MoneyNeg/M.CurrVal),0),IFNULL(SUM(D.MoneyNeg/@CurrVal),0))) AS MNeg " +
                        " FROM money AS M JOIN moneydet AS D ON " +
                        " D.MoneyId = M.MoneyId " + Environment.NewLine +
                        " WHERE D.theAccountId = @AccountID " +
                        " AND DATE(M.MoneyDate) < @DateFromOrTo " + Environment.NewLine +
                        (JustForThisCurr ? " AND m.currid = @CurrId " : " ") +
                        (string.IsNullOrWhiteSpace(PrjId) ? "" : " AND m.moneyprjid = @PrjId ") +
                        " GROUP BY M.CurrId " +
                        " ORDER BY M.MoneyDate ASC " +
                        " ) AS a; ";
            }
            // if Now request
            else
            {

                if (Type.Equals("Now"))
                {
                    // For "Now", all dates are included and MoneyType can also filter. When CurrId
                    // is 1, the sums are left unconverted. A group in CurrId is divided by each
                    // record's CurrVal. Any other group is first divided by its own CurrVal and
                    // then by the argument, e.g. 3000 at CurrVal 1500 gives 2, then 2 / CurrVal.
                    cmd3.CommandText = " SELECT IFNULL(SUM(MPos),0),IFNULL(SUM(MNeg),0) FROM ( " +
                        " SELECT" +
                        " IF(@CurrId = 1,IFNULL(SUM(D.MoneyPos),0),IF(M.CurrId = @CurrId,IFNULL(SUM(D.MoneyPos/M.CurrVal),0)," +
                        "IFNULL(SUM(D.MoneyPos/M.CurrVal)/@CurrVal,0))) AS MPos, " +
                        " IF(@CurrId = 1,IFNULL(SUM(D.MoneyNeg),0),IF(M.CurrId = @CurrId,IFNULL(SUM(D.MoneyNeg/M.CurrVal),0)," +
                        "IFNULL(SUM(D.MoneyNeg/M.CurrVal)/@CurrVal,0))) AS MNeg " +
                        " FROM money AS M JOIN moneydet AS D ON " +
                        " D.MoneyId = M.MoneyId " + Environment.NewLine +
                        " WHERE D.theAccountId = @AccountID " + Environment.NewLine +
                        (JustForThisCurr ? " AND m.currid = @CurrId " : " ") +
                        (string.IsNullOrWhiteSpace(PrjId) ? "" : " AND m.moneyprjid = @PrjId ") +
                        (string.IsNullOrWhiteSpace(MoneyType) ? "" : " AND MoneyType = @MoneyType ") +
                        " GROUP BY M.CurrId " +
                        " ORDER BY M.MoneyDate ASC " +
                        " ) AS a; ";
                }
                // else if Next Request
                else
                {
                    // Any Type other than "Prev" or "Now" takes this branch, which uses the same
                    // conversion as "Prev" but only for dates after DateFromOrTo.
                    cmd3.CommandText = " SELECT IFNULL(SUM(MPos),0),IFNULL(SUM(MNeg),0) FROM ( " +
                        " SELECT " +
                        " IF(M.CurrId = " + UserParameter.CurrentUser.DefCurrency + " AND M.CurrId = @CurrId" +
                        ",IFNULL(SUM(D.MoneyPos),0),IF(M.CurrId = @CurrId,IFNULL(SUM(D.MoneyPos/M.CurrVal),0),IFNULL(SUM(D.MoneyPos/@CurrVal),0))) AS MPos, " +
                        " IF(M.CurrId = " + UserParameter.CurrentUser.DefCurrency + " AND M.CurrId = @CurrId" +
                        ",IFNULL(SUM(D.MoneyNeg),0),IF(M.CurrId = @CurrId,IFNULL(SUM(D.MoneyNeg/M.CurrVal),0),IFNULL(SUM(D.MoneyNeg/@CurrVal),0))) AS MNeg " +
                        " FROM money AS M JOIN moneydet AS D ON " +
                        " D.MoneyId = M.MoneyId " + Environment.NewLine +
                        " WHERE D.theAccountId = @AccountID " +
                        " AND DATE(M.MoneyDate) > @DateFromOrTo " + Environment.NewLine +
                        (JustForThisCurr ? " AND m.currid = @CurrId " : " ") +
                        (string.IsNullOrWhiteSpace(PrjId) ? "" : " AND m.moneyprjid = @PrjId ") +
                        " GROUP BY M.CurrId " +
                        " ORDER BY M.MoneyDate ASC " +
                        " ) AS a; ";
                }
            }

            // All six parameters are always bound, even those the chosen query text does not
            // reference.
            cmd3.Parameters.Clear();
            cmd3.Parameters.AddWithValue("@CurrId", CurrId);
            cmd3.Parameters.AddWithValue("@CurrVal", CurrVal);
            cmd3.Parameters.AddWithValue("@AccountID", AccountID);
            cmd3.Parameters.AddWithValue("@DateFromOrTo", DateFromOrTo);
            cmd3.Parameters.AddWithValue("@PrjId", PrjId);
            cmd3.Parameters.AddWithValue("@MoneyType", MoneyType);

            var dr = cmd3.ExecuteReader();
            // The outer aggregate yields one row, so the loop adds {total in, total out} once.
            // Errors from the query are not caught.
            while (dr.Read())
            {
                SumInOut[0] += dr.GetDouble(0);
                SumInOut[1] += dr.GetDouble(1);
            }
            dr.Close();

            return SumInOut;

        }
    }
}
