/*
 * Builds account statement and balance rows from the money and moneydet tables into DataTables the
 * caller passes in, using the shared static MySQLClass commands. AddWithoutInvoiceToReport reads
 * one account's movement lines in a date range, adds one row per line (or per day) with a running
 * balance, and returns in/out totals that continue from the sums the caller passes in.
 * RetreiveSumHasChilds1 totals the balances of the accounts picked by an ID prefix or list, adds a
 * row per nonzero balance, and can then fill check columns. AddInParams turns comma lists into
 * numbered parameters on the command about to run. Because both queries reuse static commands,
 * each clears and rebuilds its parameters and closes its reader before returning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Linq;
using SelveLor.Classes.Database;
using SelveLor.Global;
using Newtonsoft.Json.Linq;
using System.Collections;
using Newtonsoft.Json;
using MySql.Data.MySqlClient;

namespace SelveLor.Classes
{
    public partial class Money : ICloneable
    {

        /// <summary>
        /// Overwrites itemStr only when the table exists, holds the key and the value is not blank;
        /// otherwise the caller's value is kept, which is why it is passed by ref.
        /// </summary>
        static void getItemStringLang(Hashtable itemLang, string itemid, ref string itemStr)
        {
            if (itemLang != null && itemLang.ContainsKey(itemid) && !string.IsNullOrWhiteSpace(itemLang[itemid].ToString()))
            {
                itemStr = itemLang[itemid].ToString();
            }
        }

        /// <summary>
        /// True only when the option is on and CurrPrice is strictly below the lowest sell price
        /// for this item and unit in the current user's minimum price list; for example, with a
        /// minimum of 10.5, a price of 9 gives true and 10.5 gives false.
        /// </summary>
        static bool isLimited(bool ShowLimitSellPrice, string itemid, string unit, double CurrPrice)
        {
            if (!ShowLimitSellPrice) return false;
            var priceid = UserParameter.CurrentUser.MinPriceList;
            // cmd2 is shared, so parameters from an earlier query are cleared before this one is
            // bound.
            MySQLClass.cmd2.Parameters.Clear();
            MySQLClass.cmd2.Parameters.AddWithValue("@priceid", priceid);
            MySQLClass.cmd2.Parameters.AddWithValue("@itemid", itemid);
            MySQLClass.cmd2.Parameters.AddWithValue("@unit", unit);
            MySQLClass.cmd2.CommandText = "SELECT MIN(sellprice) FROM itemsprices WHERE pricelistid = @priceid AND itemid = @itemid AND itemunit = @unit ";
            object minRes = MySQLClass.cmd2.ExecuteScalar();
            // MIN returns NULL when no price row matches; that becomes an empty string, so the
            // comparison is skipped and the result is false.
            string minPrice = (minRes == null || minRes == DBNull.Value) ? "" : minRes.ToString();

            if (!string.IsNullOrWhiteSpace(minPrice))
            {
                double minPr = 0;
                // If the text does not parse, minPr stays 0, and only a negative price would count
                // as limited.
                double.TryParse(minPrice, out minPr);
                if (CurrPrice < minPr)
                    return true;
            }
            return false;
        }

        private static string AddInParams(MySqlCommand cmd, string prefix, string list)
        {
            var names = new List<string>();
            foreach (var part in list.Split(','))
            {
                var v = part.Trim().Trim('\'', '"').Trim();
                if (v.Length == 0) continue;
                var name = "@" + prefix + names.Count;
                cmd.Parameters.AddWithValue(name, v);
                names.Add(name);
            }
            return names.Count == 0 ? "NULL" : string.Join(",", names);
        }

        static double GetValueLesson(string input)
        {
            // The leading ".*?" is lazy, so when several decimals appear the group takes the first
            // one, with all of its digits.
            Match firstMatch = Regex.Match(input, @"^.*?([0-9]+\.[0-9]+).*$");
            if (firstMatch.Success)
            {
                // Found match one - a floating point number in a string
                return Convert.ToDouble(firstMatch.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            // Reached only when no decimal with a dot is found; the integer is then read from the
            // text after the literal marker.
            var after_lesson = input.IndexOf("درس عدد");
            after_lesson += "درس عدد".Length;

            // If no digits follow, Match.Value is empty and double.Parse throws a FormatException.
            return double.Parse(Regex.Match(input.Substring(after_lesson), @"\d+").Value);
        }


        /// <summary>
        /// Appends rows to dt and returns {in, out}. The totals start from PrevSumIn and
        /// PrevSumOut, so the balance column continues from rows the caller has already added.
        /// </summary>
        public double[] AddWithoutInvoiceToReport(string AccountID, string DateFrom, string DateTo, double PrevSumIn, double PrevSumOut, DataTable dt, string CurrVal, string CurrId, string PrjId, bool SpecOrderBy, string SrchStr, bool GroupByDate = false)
        {
            double[] sums = new double[2];
            sums[0] = PrevSumIn;
            sums[1] = PrevSumOut;
            MySqlDataReader dr;
            // The flag is true when the option's value is "N"; the description then uses
            // m.monayhand and the linked invoice's Manualid instead of m.TYPECNTR and a blank.
            bool PrjActive = Database.SystemOptions.GetVal("isActive-Projects") == "N";
            var sel_cols = "m.TYPECNTR";
            var group_join = " ,'' as '16' ";
            if (PrjActive)
            {
                sel_cols = "m.monayhand";
                group_join = ",i.Manualid as '16' ";
            }
            // Converts each amount: if the movement is in the requested currency it is divided by
            // its own rate, otherwise by CurrVal; a MoneyPos of 150 with m.currval 1.5 in the same
            // currency gives 100.
            var moneyIn = "IF(m.Currid=@CurrId,d.MoneyPos/m.currval,d.MoneyPos/@CurrVal)";
            var moneyOut = "IF(m.Currid=@CurrId,d.MoneyNeg/m.currval,d.MoneyNeg/@CurrVal)";
            // Grouping wraps both amounts in SUM and adds GROUP BY date, giving one row per day.
            if (GroupByDate)
            {
                moneyIn = "SUM(" + moneyIn + ")";
                moneyOut = "SUM(" + moneyOut + ")";
            }

            // Rs1 adds the localized "Number" label and the sel_cols value for MoneyIn, MoneyOut,
            // ByHand and the literal movement type, and adds the detail string after " - " when it
            // is not empty. The reader reads by position: 0 text, 1 notes, 2 date, 3 in, 4 out, 5
            // invnote, 14 moneyid, 15 invoice id, 16 manual id, 17 type.
            MySQLClass.cmd1.CommandText = " SELECT IF(d.MoneyDetString = '',IF(m.MoneyType LIKE 'MoneyIn' " +
                                 "|| m.MoneyType LIKE 'MoneyOut' " +
                                 "|| m.MoneyString LIKE 'حركة استئجار' || m.MoneyType LIKE 'Byhand',CONCAT(m.MoneyString,' " + Global.Functions.getLangStr("Number", "") + " '," + sel_cols + ",' '),m.MoneyString), " + Environment.NewLine +
                                 " CONCAT(IF(m.MoneyType LIKE 'MoneyIn' " +
                                 "|| m.MoneyType LIKE 'MoneyOut' " +
                                 "|| m.MoneyString LIKE 'حركة استئجار'" +
                                 "|| m.MoneyType LIKE 'Byhand',CONCAT(m.MoneyString,' " + Global.Functions.getLangStr("Number", "") + " '," + sel_cols + ",' ')" +
                                 ",m.MoneyString),' - ',d.MoneyDetString)) AS Rs1, " + Environment.NewLine +
                                 " m.MoneyNotes2,m.MoneyDate ," + moneyIn + "," + moneyOut + ",IFNULL(moneynotes1,'') as 'invnote' " + Environment.NewLine +
                                 " ,'','','','','','','','',m.moneyid,d.theinvoiceid AS '15'" + group_join + ",m.moneytype AS '17'  FROM moneydet AS d JOIN money AS m ON d.MoneyId = m.MoneyId " + Environment.NewLine +
                                 (PrjActive ? " LEFT JOIN invoices AS i ON d.theinvoiceid = i.invoiceid " : " ") + Environment.NewLine +
                                 " WHERE d.theAccountId = @AccountID  AND DATE(m.MoneyDate) BETWEEN @DateFrom AND @DateTo " + Environment.NewLine +
                                 " AND IF(m.moneytype != 'Maint' AND m.moneytype != 'ByHand',( d.MoneyPos != 0 OR d.MoneyNeg != 0), TRUE) " + Environment.NewLine +
                                 (string.IsNullOrWhiteSpace(PrjId) ? "" : " AND m.moneyprjid = @PrjId ") + Environment.NewLine +
                                 (GroupByDate ? " GROUP BY DATE(m.MoneyDate) " : "") +
                                 (string.IsNullOrWhiteSpace(SrchStr) ? "" : " HAVING Rs1 LIKE CONCAT('%', @SrchStr, '%') ") + Environment.NewLine +
                                 " ORDER BY " + (SpecOrderBy ? " m.moneytype ASC," : " ") + " m.MoneyDate,m.MoneyId,d.detid ASC;";
            // cmd1 is shared; all seven parameters are bound even when their clause is left out of
            // the SQL.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@CurrId", CurrId);
            MySQLClass.cmd1.Parameters.AddWithValue("@CurrVal", CurrVal);
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountID", AccountID);
            MySQLClass.cmd1.Parameters.AddWithValue("@DateFrom", DateFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@DateTo", DateTo);
            MySQLClass.cmd1.Parameters.AddWithValue("@PrjId", PrjId);
            MySQLClass.cmd1.Parameters.AddWithValue("@SrchStr", SrchStr);
            // The reader holds cmd1's connection until Close, so no other query may run on it in
            // the loop.
            dr = MySQLClass.cmd1.ExecuteReader();
            string Text, Date, ID, MHand2, Notes;
            List<string> allMoneys = new List<string>();

            while (dr.Read())
            {
                Date = dr.GetDateTime(2).ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
                var amt1 = dr.GetDouble(3);
                var amt2 = dr.GetDouble(4);
                // Column 14 is the money id; it is used to print each voucher's notes only once.
                MHand2 = dr.GetValue<string>(14);
                Text = dr.GetValue<string>(0);
                Notes = dr.GetValue<string>(1);

                // Only invoice-type movements add invnote as a suffix.
                if (dr.GetValue<string>(17).StartsWith("Invoice"))
                    ID = dr.GetValue<string>(5);
                else
                    ID = "";

                // When a linked invoice exists, the last word (the number added in SQL) is
                // replaced by the manual id: "Sale Number 45 " trims to "Sale Number 45", the last
                // space is at 11, and Substring(0,12) plus "M7" gives "Sale Number M7".
                if (PrjActive && !dr.GetValue<string>(15).Equals("0")) Text = Text.Substring(0, Text.Trim().LastIndexOf(' ') + 1) + dr.GetValue<string>(16);

                // A voucher with several detail lines shows its notes on the first line only.
                if (!Notes.Trim().Equals("") && !allMoneys.Contains(MHand2))
                {
                    allMoneys.Add(MHand2);
                    Text = Text + " - " + Notes;
                }

                if (!ID.Trim().Equals("")) Text = Text + " - " + ID;

                // A day's totals are netted onto one side; in 300 and out 120 become in 180 and
                // out 0. Days where both are equal add no row and leave the sums unchanged.
                if (GroupByDate)
                {
                    if (amt1 == amt2) continue;
                    if ((amt1 - amt2) > 0)
                    {
                        amt1 -= amt2;
                        amt2 = 0;
                    }
                    else
                    {
                        amt2 -= amt1;
                        amt1 = 0;
                    }
                }

                sums[0] += amt1;
                sums[1] += amt2;
                // Balance is the total in minus the total out so far, including the seeded sums;
                // dt must accept these 15 values in this order.
                dt.Rows.Add(new object[] { Text, Date, amt1.ToString("0.00"), amt2.ToString("0.00"), TotalFormat(sums[0] - sums[1], "0.0"), "2" ,"","","","","","","","", dr.GetValue<string>(14)});
            }
            dr.Close();
            return sums;
        }

        public double[] RetreiveSumHasChilds1(string AccountID, DataTable dt, int PosOrNeg, string PlaceId, string PrjId, string lateAcc, int SortType, bool hideTel = false, bool HideMovement = false, string fromTo = "", bool GoldSys = false, bool Egmaly1 = false, string groupid = "")
        {
            // A Places value of 0 or 1 keeps "0.0"; 3 gives "0.000". int.Parse throws if the
            // option is not numeric.
            string Rounding = "0.0";
            string Places = Database.SystemOptions.GetVal("Decimal-Places");
            if (int.Parse(Places) > 1)
            {
                Rounding = "0.";
                for (int x = 0; x < int.Parse(Places); x++)
                    Rounding += "0";
            }

            bool UseDofa3ForAccount = Database.SystemOptions.GetVal("Last-Dof3a-Account-Money").Equals("Y");
            bool UseNumForAccount = Database.SystemOptions.GetVal("Account-Money-Numbering").Equals("Y");

            bool orderbyplace = false;
            // Sums[0] collects positive balances, Sums[1] negative ones and Sums[2] gold
            // quantities.
            double[] Sums = new double[3];

            // The parameters are cleared before AddInParams runs inside the command text below, so
            // the IN parameters it adds are kept.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountID", AccountID);
            MySQLClass.cmd1.Parameters.AddWithValue("@groupid", groupid);
            MySQLClass.cmd1.Parameters.AddWithValue("@PrjId", PrjId);
            // Result positions: 0 name, 1 phone, 2 last movement date, 3 in, 4 out, 5 address id,
            // 6 place name or the literal default, 7 account id, 8 gold total or '', 9 last
            // MoneyIn date or ''. With Egmaly1, accounts whose parentid is 6 or more are named and
            // grouped under their parent. The inner join to acparent drops accounts with no parent
            // row.
            MySQLClass.cmd1.CommandText = "SELECT " + (Egmaly1 ? " IF(acc.parentid >= 6,acparent.AccountString, acc.AccountString) " : "acc.AccountString") + ",acc.Tel1,MAX(M.MoneyDate) AS DateMax,IFNULL(SUM(D.MoneyPos),0),IFNULL(SUM(D.MoneyNeg),0),acc.Address,IFNULL(p.addressstring,'غير محدد'),acc.accountid" + (GoldSys ? ",IFNULL(SUM(idet.quantity*idet.col1),'')  AS holla " : ",'' ") + Environment.NewLine +
                                    (UseDofa3ForAccount ? ",IFNULL(res.dof3adate,'') " : " ,'' ") + Environment.NewLine +
                                    " FROM accounts AS acc LEFT JOIN moneydet AS D ON acc.AccountId = D.theAccountId " + Environment.NewLine +
                                    " LEFT JOIN money AS M ON M.MoneyId = D.MoneyId " + Environment.NewLine +
                                    " LEFT JOIN places AS p ON p.addressid = acc.address " + Environment.NewLine +
                                    " JOIN accounts AS acparent ON acparent.accountid = acc.parentid " + Environment.NewLine +
                                    (GoldSys ? " LEFT JOIN invoicesdet AS idet ON idet.theinvoiceid = d.theinvoiceid AND idet.spcol8 = 'a_Gold' AND idet.spcol7 = '1' " : "") + Environment.NewLine +
                                    (UseDofa3ForAccount ? " LEFT JOIN (SELECT mmdet.theaccountid,MAX(moneydate) AS dof3adate " + Environment.NewLine +
                                                          " FROM money AS mm JOIN moneydet AS mmdet ON mm.moneyid = mmdet.moneyid AND mm.moneytype = 'MoneyIn' GROUP BY mmdet.theaccountid) AS res " + Environment.NewLine +
                                                          " ON res.theaccountid = acc.accountid " : "") + Environment.NewLine +
                                    (string.IsNullOrWhiteSpace(groupid) ? " " : " JOIN groupjoins AS gj ON gj.accountid = acc.accountid AND gj.groupid = @groupid ") + Environment.NewLine +
                                    " WHERE " + (AccountID.Contains(",") ? " acc.AccountID IN (" + AddInParams(MySQLClass.cmd1, "accIn", AccountID) + ") " : " acc.AccountID LIKE CONCAT(@AccountID, '%') ") + Environment.NewLine +
                                    " AND acc.AccountId != @AccountID AND acc.AccountId !=0 AND acc.AccountType != 2 " + Environment.NewLine +
                                    (string.IsNullOrWhiteSpace(PrjId) ? "" : " AND m.moneyprjid = @PrjId ") + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(PlaceId)) MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText + " AND acc.Address IN (" + AddInParams(MySQLClass.cmd1, "placeIn", PlaceId) + ") " + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(lateAcc)) MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText + " AND acc.AccountID IN (" + AddInParams(MySQLClass.cmd1, "lateIn", lateAcc) + ") " + Environment.NewLine;
            // fromTo holds two dates split at '$'; without a '$', dd[1] throws an
            // IndexOutOfRangeException.
            if (!string.IsNullOrWhiteSpace(fromTo))
            {
                string[] dd = fromTo.Split('$');
                MySQLClass.cmd1.Parameters.AddWithValue("@DateFrom", dd[0]);
                MySQLClass.cmd1.Parameters.AddWithValue("@DateTo", dd[1]);
                MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText + " AND DATE(M.MoneyDate) BETWEEN DATE(@DateFrom) AND DATE(@DateTo) " + Environment.NewLine;
            }

            // HAVING keeps an account when its balance, formatted to one decimal, is not zero, so
            // a balance of 0.04 (formatted "0.0") is dropped; in gold mode a gold total above 1 or
            // below -1 also keeps the account.
            MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText + " GROUP BY " + (Egmaly1 ? " IF(acc.parentid >= 6,acc.parentid, acc.AccountID) " : " acc.AccountID ") + Environment.NewLine +
                                " HAVING (" + (GoldSys ? " (holla > 1 OR holla < -1) OR " : "") + " FORMAT((SUM(D.MoneyPos)-SUM(D.MoneyNeg)),1) != 0) " + Environment.NewLine;

            // PosOrNeg 1 keeps positive balances, 2 keeps negative ones; any other value adds no
            // filter.
            if (PosOrNeg == 1) MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText + " AND ((IFNULL(SUM(D.MoneyPos),0)-IFNULL(SUM(D.MoneyNeg),0)) > 0) " + Environment.NewLine;
            else if (PosOrNeg == 2) MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText + " AND ((IFNULL(SUM(D.MoneyPos),0)-IFNULL(SUM(D.MoneyNeg),0)) < 0) " + Environment.NewLine;

            // SortType 0 to 3 picks the order; any other value leaves the order to the server.
            if (SortType == 0) MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText + " ORDER BY acc.AccountId ASC; " + Environment.NewLine;
            else if (SortType == 1) MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText + " ORDER BY acc.AccountString ASC; " + Environment.NewLine;
            else if (SortType == 2)
            {
                // Ordering by address lets the loop add a place heading each time the address
                // changes.
                orderbyplace = true;
                MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText + " ORDER BY acc.Address DESC,acc.AccountString; " + Environment.NewLine;
            }
            else if (SortType == 3) MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText + " ORDER BY DateMax; " + Environment.NewLine;
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();

            string ggroup, phone, mdate, lastG = "", daysDiff, daysDiff2;
            double in1, out1, diff;
            double mx = 0;
            int count = 1;
            while (dr.Read())
            {
                ggroup = "";

                if (UseNumForAccount)
                {
                    // The counter advances for every record read, including records that add no
                    // row because their balance is exactly zero.
                    ggroup += string.Format("{0}# ", count++);
                }

                ggroup += dr.GetValue<string>(0);

                if (!hideTel) phone = dr.GetValue<string>(1);
                else phone = "";
                in1 = dr.GetDouble(3);
                out1 = dr.GetDouble(4);

                daysDiff2 = "";
                // Days since the last MoneyIn; an empty date makes GetDateTime throw, so the cell
                // shows "-", and zero days shows the literal word instead of 0.
                if (UseDofa3ForAccount)
                {
                    try
                    {
                        daysDiff2 = Math.Round((Welcome.Globals.GlobalVars.NowDate - dr.GetDateTime(9)).TotalDays).ToString();
                        if (daysDiff2.Equals("0")) daysDiff2 = "اليوم";
                    }
                    catch { daysDiff2 = "-"; }
                }

                daysDiff = "";
                if (!HideMovement)
                {
                    try
                    {
                        daysDiff = Math.Round((Welcome.Globals.GlobalVars.NowDate - dr.GetDateTime(2)).TotalDays).ToString();
                        if (daysDiff.Equals("0")) daysDiff = "اليوم";
                    }
                    catch { daysDiff = "-"; }
                }

                // Adds a blank row and then the place name when the address differs from the
                // previous record's; the first record is compared with "", so it gets a heading
                // unless its address is empty.
                if (orderbyplace && !dr.GetValue<string>(5).Equals(lastG))
                {
                    dt.Rows.Add(new object[] { "", "", "", "" });
                    dt.Rows.Add(new object[] { dr.GetValue<string>(6), "", "", "" });
                }


                diff = in1 - out1;
                mx = 0;
                // A '' gold value makes GetDouble throw, leaving mx at 0 and the gold cell blank.
                try
                {
                    mx = dr.GetDouble(8);
                }
                catch { }
                // A positive balance goes in column 3, a negative one as its size in column 4,
                // both with Places decimals; column 5 keeps the account id for the check lookup
                // below.
                if (diff != 0)
                {
                    if (diff > 0)
                    {
                        Sums[0] += diff;
                        dt.Rows.Add(new object[] { ggroup, phone, daysDiff, string.Format("{0:n" + Places + "}", in1 - out1), "", dr.GetValue<string>(7), mx == 0 ? "" : mx.ToString("0.000"), daysDiff2, "", ""});
                    }
                    else
                    {
                        Sums[1] += diff; dt.Rows.Add(new object[] { ggroup, phone, daysDiff, "", string.Format("{0:n" + Places + "}", out1 - in1), dr.GetValue<string>(7), mx == 0 ? "" : mx.ToString("0.000"), daysDiff2, "", ""});
                    }
                }
                // Gold is added to the total even when the record added no row.
                if (GoldSys) Sums[2] += mx;
                lastG = dr.GetValue<string>(5);
            }
            dr.Close();
            // Check columns 8 and 9 are filled for every row in dt, including place heading rows
            // (empty id) and any rows that were there before this call; a value that does not
            // parse is written as 0.
            if (Database.SystemOptions.GetVal("Returned-Check-OR-Check-Values") == "Y" || Database.SystemOptions.GetVal("Returned-Check-OR-Check-Values") == "D")
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var aaa = Check.getSumChecksAcc(dt.Rows[i][5].ToString(), false, "", "");
                    double aaaaa = 0;
                    double.TryParse(aaa.ToString(), out aaaaa);
                    dt.Rows[i][8] = aaaaa.ToString(Rounding);


                    aaa = Check.SumMyReturnChecks(dt.Rows[i][5].ToString());
                    aaaaa = 0;
                    double.TryParse(aaa.ToString(), out aaaaa);
                    dt.Rows[i][9] = aaaaa.ToString(Rounding);

                }
            }


            // Sums[1] holds the sum of negative balances; flipping it makes both returned totals
            // non-negative.
            if (Sums[0] < 0) Sums[0] = Sums[0] * -1;
            if (Sums[1] < 0) Sums[1] = Sums[1] * -1;
            return Sums;
        }
    }
}
