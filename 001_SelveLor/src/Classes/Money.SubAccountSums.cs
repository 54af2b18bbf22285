/*
 * Builds child-account balance lists for a report. Each RetreiveSumHasChilds variant puts a
 * grouped SQL query into the shared command cmd1 and runs it. The query selects the accounts whose
 * id starts with a given parent id. Each account row is added to a caller-supplied DataTable with
 * its net balance in a positive or a negative column. The method returns both totals as
 * non-negative numbers. Variant 2 counts only movements inside a date range and drops accounts
 * with none. Variant 3 ignores dates and can add check sums per row. Variant 4 uses a date range
 * but keeps accounts without movements. InListParams turns comma lists into IN parameters on the
 * same command.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using SelveLor.Classes.Database;
using static SelveLor.Classes.Database.MySQLClass;

namespace SelveLor.Classes
{
    public partial class Money : ICloneable
    {
        /// <summary>
        /// Returns {sum of positive net balances, magnitude of sum of negative net balances}. It
        /// appends one row per matching child account to dt. Because the date test sits in WHERE on
        /// the left-joined money date, an account with no movement between DFrom and DTo yields no
        /// row at all.
        /// </summary>
        public double[] RetreiveSumHasChilds2(string AccountID, string DFrom, string DTo, DataTable dt, int PosOrNeg, string PlaceId, string PrjId, string lateAcc, int SortType, string groupid = "")
        {
            string zero = "0.0";
            // The option text is parsed with int.Parse here and also spliced into the "n" format
            // string below, so it must be plain integer text. Non-numeric text throws
            // FormatException.
            var decplaces = SystemOptions.GetVal("Decimal-Places");
            if (int.Parse(decplaces) > 1)
            {
                zero = "0.";
                for (var i = 0; i < int.Parse(decplaces); i++)
                {
                    zero += "0";
                }
            }
            var cash = false;
            var total = new double[2];
            total[0] = 0;
            total[1] = 0;
            
            // When set, each data row's name gets a running number prefix such as "1# ".
            var haveNum = SystemOptions.GetVal("Account-Money-Numbering").Equals("Y");
            // Columns are read by position below: 0 name, 1 phone, 2 last movement date, 3 and 4
            // summed amounts, 5 address id, 6 place name or a fixed placeholder, 7 account id. A
            // non-empty groupid adds an inner join, restricting results to members of that group.
            // LIKE with the parent id as prefix selects descendants, and the following condition
            // excludes the parent itself.
            cmd1.CommandText = " SELECT AccountString,Tel1,MAX(M.MoneyDate),IFNULL(SUM(D.MoneyPos),0),IFNULL(SUM(D.MoneyNeg),0),acc.address,IFNULL(p.addressstring,'غير محدد'),acc.accountid " +
                               $" FROM accounts as acc LEFT JOIN moneydet AS D ON acc.AccountId = D.theAccountId LEFT JOIN money AS M ON M.MoneyId = D.MoneyId  LEFT JOIN places AS p ON p.addressid = acc.address {(string.IsNullOrWhiteSpace(groupid)?" ":" JOIN groupjoins AS gj ON gj.accountid = acc.accountid AND gj.groupid = @groupid ")}" + Environment.NewLine +
                               $" WHERE acc.AccountID LIKE CONCAT(@AccountID,'%') AND acc.AccountId != @AccountID AND acc.AccountId !=0 AND AccountType != 2  AND DATE(M.MoneyDate) BETWEEN @DFrom AND @DTo {(String.IsNullOrWhiteSpace(PrjId)?"":" AND m.moneyprjid = @PrjId ")}";

            // Parameters are cleared before InListParams runs, because that helper adds its own
            // parameters to cmd1. Clearing afterwards would drop them.
            cmd1.Parameters.Clear();
            // PlaceId and lateAcc are comma-separated lists. Each entry becomes its own bound
            // parameter.
            if (!String.IsNullOrWhiteSpace(PlaceId))
                cmd1.CommandText = cmd1.CommandText + " AND acc.Address IN (" + InListParams("PlaceId", PlaceId) + ") ";

            if (!String.IsNullOrWhiteSpace(lateAcc))
                cmd1.CommandText += " AND acc.AccountID IN (" + InListParams("lateAcc", lateAcc) + ") ";

            cmd1.CommandText += " GROUP BY acc.AccountID ";
            // PosOrNeg 0 keeps balances whose one-decimal formatted value is not zero. 1 keeps
            // only positive balances and 2 keeps only negative ones. Any other value adds no
            // HAVING clause.
            if (PosOrNeg == 0)
                cmd1.CommandText += " HAVING FORMAT(IFNULL(SUM(D.MoneyPos),0)-IFNULL(SUM(D.MoneyNeg),0),1) != 0 ";
            else if (PosOrNeg == 1)
                cmd1.CommandText += " HAVING ((IFNULL(SUM(D.MoneyPos),0)-IFNULL(SUM(D.MoneyNeg),0)) > 0) ";
            else if (PosOrNeg == 2)
                cmd1.CommandText += " HAVING ((IFNULL(SUM(D.MoneyPos),0)-IFNULL(SUM(D.MoneyNeg),0)) < 0) ";

            // SortType 2 orders by address so that rows of one place are adjacent, which the place
            // headers in the loop depend on. A SortType outside 0–2 leaves the order unspecified.
            if (SortType == 0)
                cmd1.CommandText += " ORDER BY acc.AccountId ASC; ";
            else if (SortType == 1)
                cmd1.CommandText += " ORDER BY AccountString ASC; ";
            else if (SortType == 2)
            {
                cash = true;
                cmd1.CommandText += " ORDER BY acc.Address DESC,AccountString; ";
            }

            cmd1.Parameters.AddWithValue("@AccountID", AccountID);
            cmd1.Parameters.AddWithValue("@DFrom", DFrom);
            cmd1.Parameters.AddWithValue("@DTo", DTo);
            cmd1.Parameters.AddWithValue("@PrjId", PrjId);
            cmd1.Parameters.AddWithValue("@groupid", groupid);
            // The reader holds cmd1's connection until it is closed after the loop.
            var dr = cmd1.ExecuteReader();
            string lastAddrs = "";
            int i3 = 1;
            while (dr.Read())
            {
                var s = "";
                if (haveNum)
                    s += $"{i3++}# ";
                s += dr.GetValue<string>(0);
                var tel = dr.GetValue<string>(1);
                var sumPos = dr.GetDouble(3);
                var sumNeg = dr.GetDouble(4);
                var date1 = "";
                try
                {
                    // Days since the last movement, rounded with Math.Round's default banker's
                    // rounding. For example, 2.5 days shows as 2. A result of 0 is replaced with a
                    // fixed word.
                    date1 = Math.Round((Welcome.Globals.GlobalVars.NowDate - dr.GetDateTime(2)).TotalDays).ToString();
                    if (date1.Equals("0"))
                        date1 = "اليوم";
                }
                catch
                {
                    // Reached when the MAX date is NULL, that is, when the account has no money
                    // rows, so GetDateTime fails.
                    date1 = "-";
                }

                // In place-sorted mode, a change of address inserts a blank row and then a header
                // row with the place name. The first row always differs from the initial empty
                // lastAddrs unless its address is itself empty.
                if (cash && !dr.GetValue<string>(5).Equals(lastAddrs))
                {
                    dt.Rows.Add("", "", "", "");
                    dt.Rows.Add(dr.GetValue<string>(6), "", "", "");
                }

                // Example: pos 150 and neg 100 give df 50, shown in column 3 as "50.00" with 2
                // decimal places. Pos 20 and neg 80 give df −60, shown in column 4 as "60.00".
                var df = sumPos - sumNeg;
                if (df != 0)
                {
                    if (df > 0)
                    {
                        total[0] += df;
                        // dt needs at least six columns. Column 5 carries the account id, which
                        // other code can read back.
                        dt.Rows.Add(s, tel, date1, string.Format("{0:n" + decplaces + "}", sumPos - sumNeg), "", dr.GetValue<string>(7));
                    }
                    else
                    {
                        // total[1] accumulates negative values here and is made positive at the
                        // end.
                        total[1] += df;
                        dt.Rows.Add(s, tel, date1, "", string.Format("{0:n" + decplaces + "}", sumNeg - sumPos), dr.GetValue<string>(7));
                    }
                }

                lastAddrs = dr.GetValue<string>(5);
            }

            // Closing the reader frees the connection so cmd1 can be reused by later calls.
            dr.Close();

            // total[0] only ever receives positive df, so only total[1] actually changes sign
            // here.
            if (total[0] < 0)
                total[0] = total[0] * (-1);
            if (total[1] < 0)
                total[1] = total[1] * (-1);
            return total;
        }

        /// <summary>
        /// Same listing as variant 2 but without any date range. When an option is enabled, it also
        /// fills columns 8 and 9 of dt with check amounts, so dt then needs at least ten columns.
        /// </summary>
        public double[] RetreiveSumHasChilds3(string AccountID, DataTable dt, int PosOrNeg, string PlaceId, string PrjId, string lateAcc, int SortType, string groupid = "")
        {
            // Format pattern for the check columns. With Decimal-Places "2" it becomes "0.00", and
            // with "1" or less it stays "0.0".
            var zero = "0.0";
            var decplaces = SystemOptions.GetVal("Decimal-Places");
            if (int.Parse(decplaces) > 1)
            {
                zero = "0.";
                for (var i = 0; i < int.Parse(decplaces); i++)
                {
                    zero += "0";
                }
            }
            var haveNum = SystemOptions.GetVal("Account-Money-Numbering").Equals("Y");
            var cash = false;
            var total = new double[2];
            total[0] = 0;
            total[1] = 0;

            // With no date filter, accounts with no movements still appear. The project condition
            // treats a missing money row as matching, so such accounts are not excluded by PrjId
            // either.
            cmd1.CommandText = " SELECT AccountString,Tel1,MAX(M.MoneyDate),IFNULL(SUM(D.MoneyPos),0),IFNULL(SUM(D.MoneyNeg),0),acc.address,IFNULL(p.addressstring,'غير محدد'),acc.accountid " +
                              $" FROM accounts as acc LEFT JOIN moneydet AS D ON acc.AccountId = D.theAccountId LEFT JOIN money AS M ON M.MoneyId = D.MoneyId  LEFT JOIN places AS p ON p.addressid = acc.address {(string.IsNullOrWhiteSpace(groupid) ? " " : " JOIN groupjoins AS gj ON gj.accountid = acc.accountid AND gj.groupid = @groupid ")}" + Environment.NewLine +
                              $" WHERE acc.AccountID LIKE CONCAT(@AccountID,'%') AND acc.AccountId != @AccountID AND acc.AccountId !=0 AND AccountType != 2 {(String.IsNullOrWhiteSpace(PrjId) ? "" : " AND IFNULL(m.moneyprjid,@PrjId) = @PrjId ")}";

            cmd1.Parameters.Clear();
            if (!String.IsNullOrWhiteSpace(PlaceId))
                cmd1.CommandText = cmd1.CommandText + " AND acc.Address IN (" + InListParams("PlaceId", PlaceId) + ") ";

            if (!String.IsNullOrWhiteSpace(lateAcc))
                cmd1.CommandText += " AND acc.AccountID IN (" + InListParams("lateAcc", lateAcc) + ") ";

            cmd1.CommandText += " GROUP BY acc.AccountID ";
            // Here 1 and 2 use >= and <=, so zero-balance accounts pass both filters. Any other
            // PosOrNeg, including 0, applies no filter.
            if (PosOrNeg == 1)
                cmd1.CommandText += " HAVING ((IFNULL(SUM(D.MoneyPos),0)-IFNULL(SUM(D.MoneyNeg),0)) >= 0) ";
            else if (PosOrNeg == 2)
                cmd1.CommandText += " HAVING ((IFNULL(SUM(D.MoneyPos),0)-IFNULL(SUM(D.MoneyNeg),0)) <= 0) ";
            if (SortType == 0)
                cmd1.CommandText += " ORDER BY acc.AccountId ASC; ";
            else if (SortType == 1)
                cmd1.CommandText += " ORDER BY AccountString ASC; ";
            else if (SortType == 2)
            {
                cash = true;
                cmd1.CommandText += " ORDER BY acc.Address DESC,AccountString; ";
            }

            cmd1.Parameters.AddWithValue("@AccountID", AccountID);
            cmd1.Parameters.AddWithValue("@PrjId", PrjId);
            cmd1.Parameters.AddWithValue("@groupid", groupid);
            var dr = cmd1.ExecuteReader();
            string lastAddrs = "";
            int i3 = 1;
            while (dr.Read())
            {
                var s = "";
                if (haveNum)
                    s += $"{i3++}# ";

                s += dr.GetValue<string>(0);
                var tel = dr.GetValue<string>(1);
                var sumPos = dr.GetDouble(3);
                var sumNeg = dr.GetDouble(4);
                var date1 = "";

                try
                {
                    date1 = Math.Round((Welcome.Globals.GlobalVars.NowDate - dr.GetDateTime(2)).TotalDays).ToString();
                    if (date1.Equals("0"))
                        date1 = "اليوم";
                }
                catch
                {
                    date1 = "-";
                }

                if (cash && !dr.GetValue<string>(5).Equals(lastAddrs))
                {
                    dt.Rows.Add("", "", "", "");
                    dt.Rows.Add(dr.GetValue<string>(6), "", "", "");
                }

                var df = sumPos - sumNeg;
                // A zero balance still produces a data row, with both amount columns empty, and
                // adds nothing to either total.
                if (df == 0)
                    dt.Rows.Add(s, tel, date1, "", "", dr.GetValue<string>(7));
                else if (df > 0)
                {
                    total[0] += df;
                    dt.Rows.Add(s, tel, date1, string.Format("{0:n" + decplaces + "}", sumPos - sumNeg), "", dr.GetValue<string>(7));
                }
                else
                {
                    total[1] += df;
                    dt.Rows.Add(s, tel, date1, "", string.Format("{0:n" + decplaces + "}", sumNeg - sumPos), dr.GetValue<string>(7));
                }

                lastAddrs = dr.GetValue<string>(5);
            }

            // The reader is closed before the per-row check lookups below run.
            dr.Close();

            // The option is read twice, once for each accepted value, "Y" or "D".
            if (SystemOptions.GetVal("Returned-Check-OR-Check-Values") == "Y" ||
                SystemOptions.GetVal("Returned-Check-OR-Check-Values") == "D")
            {
                // The loop covers every row in dt, including rows present before this call and the
                // blank and place header rows, whose column 5 is not an account id.
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    var xx = Check.getSumChecksAcc(dt.Rows[i][5].ToString(), false, "", "");
                    var x = 0.0;
                    // If parsing fails, TryParse leaves x at 0, so the column shows zero in the
                    // zero format.
                    double.TryParse(xx.ToString(), out x);
                    dt.Rows[i][8] = x.ToString(zero);

                    x = 0.0;
                    double.TryParse(Check.SumMyReturnChecks(dt.Rows[i][5].ToString()), out x);
                    dt.Rows[i][9] = x.ToString(zero);

                }
            }

            if (total[0] < 0)
                total[0] = total[0] * (-1);
            if (total[1] < 0)
                total[1] = total[1] * (-1);

            return total;
        }

        /// <summary>
        /// Date-ranged variant that, unlike variant 2, keeps accounts without movements. It also
        /// uses the &gt;=/&lt;= filters of variant 3 and adds no check columns.
        /// </summary>
        public double[] RetreiveSumHasChilds4(string AccountID, string DFrom, string DTo, DataTable dt, int PosOrNeg, string PlaceId, string PrjId, string lateAcc, int SortType, string groupid = "")
        {
            var zero = "0.0";
            var decplaces = SystemOptions.GetVal("Decimal-Places");
            if (int.Parse(decplaces) > 1)
            {
                zero = "0.";
                for (var i = 0; i < int.Parse(decplaces); i++)
                {
                    zero += "0";
                }
            }
            var haveNum = SystemOptions.GetVal("Account-Money-Numbering").Equals("Y");
            var cash = false;
            var total = new double[2];
            total[0] = 0;
            total[1] = 0;

            // IFNULL replaces a missing movement date with DFrom, which always lies in the range,
            // so accounts without money rows survive the date filter. Accounts whose movements all
            // fall outside the range are still dropped.
            cmd1.CommandText = " SELECT AccountString,Tel1,MAX(money.MoneyDate),IFNULL(SUM(moneydet.MoneyPos),0),IFNULL(SUM(moneydet.MoneyNeg),0),acc.address,IFNULL(p.addressstring,'غير محدد'),acc.accountid " +
                               $" FROM accounts as acc LEFT OUTER JOIN moneydet ON acc.accountid = theaccountid " +
                               $" LEFT OUTER JOIN money ON money.moneyid = moneydet.moneyid " +
                               $" LEFT JOIN places AS p ON p.addressid = acc.address {(string.IsNullOrWhiteSpace(groupid) ? " " : " JOIN groupjoins AS gj ON gj.accountid = acc.accountid AND gj.groupid = @groupid ")}" + Environment.NewLine +
                               $" WHERE IFNULL(DATE(money.MoneyDate),@DFrom) BETWEEN @DFrom AND @DTo " +
                               $" AND acc.AccountID LIKE CONCAT(@AccountID,'%') AND acc.AccountId != @AccountID AND acc.AccountId !=0 AND AccountType != 2 {(String.IsNullOrWhiteSpace(PrjId) ? "" : " AND IFNULL(money.moneyprjid,@PrjId) = @PrjId ")}";

            cmd1.Parameters.Clear();
            if (!String.IsNullOrWhiteSpace(PlaceId))
                cmd1.CommandText = cmd1.CommandText + " AND acc.Address IN (" + InListParams("PlaceId", PlaceId) + ") ";

            if (!String.IsNullOrWhiteSpace(lateAcc))
                cmd1.CommandText += " AND acc.AccountID IN (" + InListParams("lateAcc", lateAcc) + ") ";

            cmd1.CommandText += " GROUP BY acc.accountid";
            // As in variant 3, zero balances pass both the positive and the negative filter.
            if (PosOrNeg == 1)
                cmd1.CommandText += " HAVING ((IFNULL(SUM(moneydet.MoneyPos),0)-IFNULL(SUM(moneydet.MoneyNeg),0)) >= 0) ";
            else if (PosOrNeg == 2)
                cmd1.CommandText += " HAVING ((IFNULL(SUM(moneydet.MoneyPos),0)-IFNULL(SUM(moneydet.MoneyNeg),0)) <= 0) ";

            if (SortType == 0)
                cmd1.CommandText += " ORDER BY acc.AccountId ASC; ";
            else if (SortType == 1)
                cmd1.CommandText += " ORDER BY AccountString ASC; ";
            else if (SortType == 2)
            {
                cash = true;
                cmd1.CommandText += " ORDER BY acc.Address DESC,AccountString; ";
            }

            cmd1.Parameters.AddWithValue("@AccountID", AccountID);
            cmd1.Parameters.AddWithValue("@DFrom", DFrom);
            cmd1.Parameters.AddWithValue("@DTo", DTo);
            cmd1.Parameters.AddWithValue("@PrjId", PrjId);
            cmd1.Parameters.AddWithValue("@groupid", groupid);
            var dr = cmd1.ExecuteReader();
            string lastAddrs = "";
            int i3 = 1;
            while (dr.Read())
            {
                var s = "";
                if (haveNum)
                    s += $"{i3++}# ";

                s += dr.GetValue<string>(0);
                var tel = dr.GetValue<string>(1);
                var sumPos = dr.GetDouble(3);
                var sumNeg = dr.GetDouble(4);
                var date1 = "";

                try
                {
                    date1 = Math.Round((Welcome.Globals.GlobalVars.NowDate - dr.GetDateTime(2)).TotalDays).ToString();
                    if (date1.Equals("0"))
                        date1 = "اليوم";
                }
                catch
                {
                    date1 = "-";
                }

                if (cash && !dr.GetValue<string>(5).Equals(lastAddrs))
                {
                    dt.Rows.Add("", "", "", "");
                    dt.Rows.Add(dr.GetValue<string>(6), "", "", "");
                }

                var df = sumPos - sumNeg;
                // A zero-balance account gets a row with empty amount columns and is left out of
                // both totals.
                if (df == 0)
                    dt.Rows.Add(s, tel, date1, "", "", dr.GetValue<string>(7));
                else if (df > 0)
                {
                    total[0] += df;
                    dt.Rows.Add(s, tel, date1, string.Format("{0:n" + decplaces + "}", sumPos - sumNeg), "", dr.GetValue<string>(7));
                }
                else
                {
                    total[1] += df;
                    dt.Rows.Add(s, tel, date1, "", string.Format("{0:n" + decplaces + "}", sumNeg - sumPos), dr.GetValue<string>(7));
                }

                lastAddrs = dr.GetValue<string>(5);
            }

            dr.Close();

            if (total[0] < 0)
                total[0] = total[0] * (-1);
            if (total[1] < 0)
                total[1] = total[1] * (-1);
            return total;
        }

        /// <summary>
        /// Adds one cmd1 parameter per comma-separated entry and returns their names joined for an
        /// IN list. It must run after cmd1.Parameters.Clear and before the command executes.
        /// </summary>
        private string InListParams(string prefix, string list)
        {
            // Example: prefix "PlaceId" and list "3, '7'" produce "@PlaceId_0,@PlaceId_1" bound to
            // "3" and "7". An empty entry, as in "3,,4", becomes an empty-string parameter.
            var parts = list.Split(',');
            var names = new string[parts.Length];
            for (var i = 0; i < parts.Length; i++)
            {
                names[i] = "@" + prefix + "_" + i;
                // Surrounding spaces, then single quotes, are stripped so that quoted list entries
                // bind as bare values. Values are always bound as strings.
                cmd1.Parameters.AddWithValue(names[i], parts[i].Trim().Trim('\''));
            }
            return string.Join(",", names);
        }
    }
}
