/*
 * Builds money-ledger reports from MySQL. It writes per-account sums for the last four monthly
 * windows into a caller's DataTable, lists and totals vouchers for a date range, and loads single
 * vouchers into this instance. Most methods compose SQL text on the shared MySQLClass.cmd1
 * command, and the ones that bind parameters clear them first. Loading methods close their reader
 * before reusing the same command to fetch the detail and check lists. Amounts are shown as a
 * magnitude followed by a '+' or '-' sign.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public partial class Money : ICloneable
    {
        /// <summary>
        /// Fills dt with one row per sub-account of AccountID (ids starting with AccountID,
        /// excluding it) and returns per-window totals. dt needs at least eight columns: 0 name, 1
        /// overall total, 2 to 5 the four windows, 6 account id, 7 phone. The returned array has
        /// six slots so that index k lines up with column k: slots 0 and 1 are always zero, and
        /// slots 2 to 5 hold the sums of windows 0 to 3.
        /// </summary>
        public double[] GetSumLast4Month(string AccountID,DataTable dt)
        {
            MySql.Data.MySqlClient.MySqlDataReader reader;
            double[] sumCurr = new double[] { 0, 0, 0, 0};
            // Template for new rows: eight empty strings, so every cell of a new row starts as
            // text and any window left unfilled parses as zero later.
            var RowsValue = new string[8] { "", "", "", "", "", "", "", "" };
            // Maps an account id to its row index in dt so that the four queries update the same
            // row. The index is dt.Rows.Count at insertion, so rows already in dt are skipped
            // over, not matched.
            Dictionary<string, int> IdIndx = new Dictionary<string, int>();
            //get all values
            for (int IdX = 0; IdX < 4; IdX++)
            {
                // Window IdX 0 takes dates after one month ago. IdX 1 and 2 take dates after now
                // minus IdX+1 months and up to now minus IdX months. IdX 3 takes everything on or
                // before three months ago, so the last window has no lower bound. For example, IdX
                // 1 covers after two months ago up to one month ago. The LEFT JOIN keeps every
                // sub-account, with TotalSum 0 via IFNULL when it has no movement in the window.
                MySQLClass.cmd1.CommandText = " SELECT acc.accountid,acc.accountstring,IFNULL(det.total,0) AS 'TotalSum',acc.tel1  FROM accounts AS acc LEFT JOIN (SELECT M.moneyid,D.theaccountid,SUM(D.moneypos- D.moneyneg) AS 'total' FROM" +
                  @"              money  AS  M LEFT JOIN moneydet AS D ON M.moneyid = D.moneyid " +
                  @" WHERE theaccountid LIKE CONCAT(@AccountID,'%') AND theaccountid != @AccountID " +
                  (
                  IdX == 0 ? " AND DATE(M.moneydate) > '" + DateTime.Now.AddMonths(-1).ToString(Welcome.Globals.GlobalVars.DateOnlyFormat) + "' " :
                  IdX == 3 ? " AND DATE(M.moneydate) <= '" + DateTime.Now.AddMonths(-1 * IdX).ToString(Welcome.Globals.GlobalVars.DateOnlyFormat) + "' "
                  : @"            AND ( DATE(M.moneydate) > '" + DateTime.Now.AddMonths(-1 * IdX - 1).ToString(Welcome.Globals.GlobalVars.DateOnlyFormat) +
                  @"' AND DATE(M.moneydate) <= '" + DateTime.Now.AddMonths(-1 * IdX).ToString(Welcome.Globals.GlobalVars.DateOnlyFormat) + @"'  ) "
                  )
                  +
                  @"            GROUP BY d.theaccountid ) AS Det ON acc.accountid = det.theaccountid where acc.accountid like CONCAT(@AccountID,'%') AND acc.accountid != @AccountID ";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@AccountID", AccountID);
                reader = MySQLClass.cmd1.ExecuteReader();
                while (reader.Read())
                {
                    string accNumber = DataReaderExtensions.GetValue<string>( reader,0);
                    string AccName = DataReaderExtensions.GetValue<string>(reader,1);
                    double val = 0.0;
                    // TryParse leaves val at 0 when the sum cannot be parsed, so such an account
                    // adds nothing to the window sum.
                    double.TryParse(DataReaderExtensions.GetValue<string>(reader,2),out val);
                    sumCurr[IdX] += val;
                    
                    string Phone = DataReaderExtensions.GetValue<string>(reader, 3);
                    // A null, empty or blank phone is stored as '#'.
                    if (string.IsNullOrWhiteSpace(Phone))
                        Phone = "#";
                    // An account seen in an earlier window only gets this window's cell written.
                    // Its name and phone come from the first query that returned it.
                    if (IdIndx.ContainsKey(accNumber))
                    {
                        dt.Rows[IdIndx[accNumber]][IdX + 2] = val.ToString("0.0");
                    }
                    else
                    {
                        // The index is recorded before Add because the new row lands at the old
                        // Count.
                        IdIndx.Add(accNumber, dt.Rows.Count);
                        dt.Rows.Add(RowsValue);
                        dt.Rows[IdIndx[accNumber]][6] = accNumber.ToString();
                        dt.Rows[IdIndx[accNumber]][7] = Phone;
                        dt.Rows[IdIndx[accNumber]][0] = AccName;
                        dt.Rows[IdIndx[accNumber]][IdX + 2] = val.ToString("0.0");
                    }
                }
                // Closing here is needed because the next pass of the loop executes cmd1 again.
                reader.Close();
            }
            //format values and collect rows with zero total
            var deletedRow = new List<DataRow>();

            // This second pass turns each window cell from a plain number into a signed display
            // string and sums the four for column 1. Example: cells 12.5, -2.5, 0, 0 become '12.5
            // +', '2.5 -', '0.0  ', '0.0  ', and the total of 10 gives '10.0 +'.
            foreach (DataRow row in dt.Rows)
            {
                double totalVal = 0.0;
                double rowVal = 0.0;
                for (int IdX = 2; IdX < 6; IdX++)
                {
                    // Parsing the cell text again means a cell that was never set (still an empty
                    // string) counts as zero.
                    double.TryParse(row.ItemArray[IdX].ToString(), out rowVal);
                    totalVal += rowVal;
                    if (rowVal == 0)
                        row[IdX] = "0.0  ";
                    else if (rowVal < 0)
                    {
                        row[IdX] = Math.Abs(rowVal).ToString("0.0") + " -";
                    }
                    else
                    {
                        row[IdX] = Math.Abs(rowVal).ToString("0.0") + " +";
                    }
                }
                // A row whose four windows sum to exactly zero is queued for removal, including
                // one whose +5 and -5 cancel out; its column 1 is left unset.
                if (totalVal == 0)
                {
                    deletedRow.Add(row);
                }
                else if (totalVal < 0)
                {
                    row[1] = Math.Abs(totalVal).ToString("0.0") + " -";
                }
                else
                {
                    row[1] = Math.Abs(totalVal).ToString("0.0") + " +";
                }
            }
            //delete all deleted rows(no money)
            foreach (DataRow row in deletedRow)
            {
                // Deletion waits for this separate loop because Delete can remove a newly added
                // row from dt.Rows, which would alter the collection the first loop enumerates.
                row.Delete();
            }

            return new double[] { 0, 0, sumCurr[0], sumCurr[1], sumCurr[2], sumCurr[3] };
        }
        /// <summary>
        /// Formats val with Percentage as a .NET format string and appends the sign after two
        /// spaces: with '0.0', 12.34 gives '12.3  +' and -12.34 gives '12.3  -'. Zero returns the
        /// format string itself plus three spaces, e.g. '0.0   ', the same width as a signed
        /// one-digit result with the default format.
        /// </summary>
        public static string TotalFormat(double val, string Percentage = "0.0")
        {
            if (val > 0)
                return val.ToString(Percentage) + "  +";
            else if (val < 0)
                return Math.Abs(val).ToString(Percentage) + "  -";
            else return Percentage + "   ";
        }

        /// <summary>
        /// Loads into this instance the voucher that has a detail line referencing the check record
        /// CheckMoneyId (moneydet.Checks = checksdet.MoneyId) with a nonzero MoneyPos. Only the
        /// first matching row is read. If none matches, the instance is left unchanged.
        /// </summary>
        public void GetMoneyTypeFromChecks(string CheckMoneyId, MySql.Data.MySqlClient.MySqlCommand cmd1)
        {
            // m.* is read by position, so the column order of the money table must match the
            // assignments below; any columns after FileId are ignored.
            cmd1.CommandText = "SELECT m.* FROM checksdet AS cd JOIN moneydet AS d ON cd.MoneyId = d.Checks JOIN money AS m ON d.MoneyId = m.MoneyId WHERE d.MoneyPos != 0 AND cd.MoneyId = @CheckMoneyId";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@CheckMoneyId", CheckMoneyId);
            using (var reader = cmd1.ExecuteReader())
            {
                //money
                if (reader.Read())
                {
                    int ind = 0;
                    MoneyId         = reader.GetInt64(ind++);
                    MoneyType       = DataReaderExtensions.GetValue<string>(reader,ind++);
                    MoneyString     = DataReaderExtensions.GetValue<string>(reader,ind++);
                    MoneyDate       = reader.GetDateTime(ind++);
                    MoneyInsertDate = reader.GetDateTime(ind++);
                    CurrId          = reader.GetInt32(ind++);
                    CurrVal         = reader.GetDouble(ind++);
                    MoneyUserId     = reader.GetInt32(ind++);
                    TypeCNTR        = reader.GetInt32(ind++);
                    MoneyNotes1     = DataReaderExtensions.GetValue<string>(reader,ind++);
                    MoneyNotes2     = DataReaderExtensions.GetValue<string>(reader,ind++);
                    MoneyHand       = DataReaderExtensions.GetValue<string>(reader,ind++);
                    MoneyPrjId      = reader.GetInt64(ind++);
                    FileId          = reader.GetInt64(ind++);
                    // The reader is closed before the detail lists are loaded because those loads
                    // run new queries on the same cmd1.
                    reader.Close();
                    MoneyDetailList = retreiveMoneyDetList(cmd1, "moneydet", 0);
                    CheckDetailList = RetreiveCheckList(cmd1, "checksdet", 0);
                }
                else
                {
                    reader.Close();
                }
            }
        }
        /// <summary>
        /// Returns MoneyPos and MoneyNeg of one detail line of AccId on an ImptMoney voucher, with
        /// that line's text in Note. With no such line the result is {0, 0} and Note stays empty.
        /// With several, LIMIT 1 returns whichever row the server yields first.
        /// </summary>
        public static double[] GetPrevMoneyForAcc(string AccId, out string Note )
        {
            // Assigned first so the out value is set on the path where no row is found.
            Note = "";
            MySQLClass.cmd1.CommandText = " SELECT MoneyPos,MoneyNeg,moneydetString FROM moneydet JOIN money ON money.MoneyId = moneydet.MoneyId " +
                                          " WHERE theAccountId = @AccId AND money.MoneyType = '"+ Global.Enums.MoneyType.ImptMoney.ToString()+ "' LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccId", AccId);
            using (var reader = MySQLClass.cmd1.ExecuteReader())
            {
                var ret = new double[2];
                if (reader.Read())
                {
                    ret[0] = reader.GetDouble(0);
                    ret[1] = reader.GetDouble(1);
                    Note = DataReaderExtensions.GetValue<string>(reader, 2);
                }
                reader.Close();
                return ret;
            }
        }
        /// <summary>
        /// Loads voucher ID into this instance, using the given command or the shared cmd1 when
        /// null. ID is a long and is written directly into the SQL text. Unlike
        /// GetMoneyTypeFromChecks, this also reads a fifteenth column into isActive.
        /// </summary>
        public void retreiveMoney1(long ID, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            cmd1.CommandText = "SELECT * FROM money WHERE MoneyId = " + ID + " LIMIT 1;";
            using (var reader = cmd1.ExecuteReader())
            {
                //money
                if (reader.Read())
                {
                    int ind = 0;
                    MoneyId = reader.GetInt64(ind++);
                    MoneyType = DataReaderExtensions.GetValue<string>(reader, ind++);
                    MoneyString = DataReaderExtensions.GetValue<string>(reader, ind++);
                    MoneyDate = reader.GetDateTime(ind++);
                    MoneyInsertDate = reader.GetDateTime(ind++);
                    CurrId = reader.GetInt32(ind++);
                    CurrVal = reader.GetDouble(ind++);
                    MoneyUserId = reader.GetInt32(ind++);
                    TypeCNTR = reader.GetInt32(ind++);
                    MoneyNotes1 = DataReaderExtensions.GetValue<string>(reader, ind++);
                    MoneyNotes2 = DataReaderExtensions.GetValue<string>(reader, ind++);
                    MoneyHand = DataReaderExtensions.GetValue<string>(reader, ind++);
                    MoneyPrjId = reader.GetInt64(ind++);
                    FileId = reader.GetInt64(ind++);
                    // isActive is read as a single character; MoneyBetween keeps only vouchers
                    // whose value is 'Y'.
                    isActive = reader.GetChar(ind++);
                    reader.Close();
                    MoneyDetailList = retreiveMoneyDetList(cmd1, "moneydet", 0);
                    CheckDetailList = RetreiveCheckList(cmd1, "checksdet", 0);
                }
                else
                {
                    reader.Close();
                }
            }
        }
        /// <summary>
        /// Runs selectStr + ' FROM money ' + queryStr on the shared cmd1 and returns the first
        /// result table. queryStr carries any WHERE or ORDER text, and whatever parameters cmd1
        /// already holds are sent with it.
        /// </summary>
        private static DataTable Find(string selectStr = "SELECT * ", string queryStr = "")
        {
            DataSet dataSet = null;
            MySQLClass.cmd1.CommandText = selectStr + " FROM money " + queryStr + " ;";
            var da = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            dataSet = new DataSet();
            da.Fill(dataSet);
            return dataSet.Tables[0];
        }
        /// <summary>
        /// Returns one row per active voucher matching the filters, newest id first. Condition is
        /// pasted directly before the built-in IF(...) clause, so it must be empty or end with a
        /// connector such as 'AND'. InOutIdx 1 and 2 restrict to MoneyIn or MoneyOut. Values 3 to 6
        /// add a SubValue column and keep only vouchers whose cash, discount, check or
        /// cash-plus-check lines sum to nonzero. Other values add no filter. start and end bound
        /// the date only when includeSearch is true.
        /// </summary>
        public static async Task<DataTable> MoneyBetween(string Condition, string ProjectId, string UserId, int InOutIdx, DateTime start, DateTime end, bool includeSearch = true, string type = "", bool showNote = true, string SearchNotes = "")
        {
            // Parameters are cleared and @SearchNotes bound before the search text is split below,
            // because StrManual refers to the whole original text through this parameter.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@SearchNotes", SearchNotes);
            string StrManual = string.IsNullOrWhiteSpace(SearchNotes) ? "" :
                              " OR IF(theinvoiceid != 0, Manualid,monayhand) LIKE CONCAT('%', @SearchNotes, '%') ";
            // ManualNumber shows Manualid for invoice vouchers and monayhand for all others.
            string StrSelect = ",CAST(IFNULL(IF(theinvoiceid != 0, Manualid,monayhand),'') AS CHAR(10000)) AS 'ManualNumber' ";
            var NL = Environment.NewLine;
            string Str2 = "";
            string AccJoin = "";
            string StrLastSelect = "";
            // type is a prefix ("InOut" or "All") followed by an optional account id from
            // character 5 on. Both prefixes are five characters long ("All" is padded with two
            // spaces), so Substring(5) gives the id; a shorter type has no id.
            if (type.StartsWith("InOut") || type.StartsWith("All"))
            {
                // The derived table gives each voucher its counterpart account. It uses the line
                // with moneydettype '1' for invoices, detid 1 for MoneyIn and ImptMoney, and detid
                // 2 for the other listed types. Since it is an inner JOIN, vouchers of unlisted
                // types drop out whenever type starts with InOut or All.
                AccJoin = @"
                     JOIN (SELECT ac.*,m.moneyid
                     FROM moneydet AS d JOIN money AS m ON m.moneyid = d.moneyid 
                     JOIN accounts AS ac ON ac.accountid = theaccountid 
                     WHERE IF(m.moneytype LIKE 'Invoice%',d.moneydettype = '1',IF(m.moneytype = 'MoneyIn' || m.moneytype = 'ImptMoney',d.detid = 1 ,d.detid = 2)) 
                     AND (moneytype = 'Conversion' || m.moneytype = 'MoneyChckB' || m.moneytype = 'ByHand' || m.moneytype = 'MoneyIn' || m.moneytype = 'MoneyOut' || m.moneytype LIKE 'Invoice%' || m.moneytype = 'ImptMoney') 
                     ) AS acc ON acc.moneyid = money.moneyid
                " + NL;
                StrSelect += ",IFNULL(acc.accountstring,'') AS 'Account' ";
                // The header names of the extra contact columns come from getLangStr.
                StrLastSelect += ",IFNULL(acc.accounttels,'') AS '" + Global.Functions.getLangStr("OtherContact", "") + "'," +
                    "IFNULL(acc.worktime,'') AS '" + Global.Functions.getLangStr("AttendanceTime", "") + "'," +
                    "IFNULL(acc.email,'') AS '" + Global.Functions.getLangStr("Email", "") + "' ";
                var accid = type.Length > 5 ? type.Substring(5).Trim() : "";
                if (!string.IsNullOrWhiteSpace(accid))
                {
                    // int.Parse throws if RetreiveAccountType does not return an integer. This
                    // runs outside the try block, so the exception reaches the caller.
                    int acctype = int.Parse(Accounts.RetreiveAccountType(accid));
                    MySQLClass.cmd1.Parameters.AddWithValue("@accid", accid);
                    // Account type 2 matches every voucher whose account's parentid starts with
                    // accid; any other type needs an exact account id match.
                    Str2 = acctype == 2 ? " AND IFNULL(acc.parentid,'') LIKE CONCAT(@accid,'%') " : " AND IFNULL(acc.accountid,'') = @accid "; ;
                }
            }

            String SubSum = "";
            // Each SubSum variant totals the chosen detail lines per voucher, divided by the
            // voucher's CurrVal, and HAVING sm != 0 drops vouchers without such lines. Example: a
            // voucher with a cash line of 300 at CurrVal 1.5 yields SubValue 200.
            if (InOutIdx == 3) //cash
                SubSum = " JOIN  (SELECT money.moneyid,ABS(SUM((moneypos-moneyneg)/money.CurrVal) )AS sm FROM moneydet JOIN money ON moneydet.moneyid = money.moneyid "
               + " JOIN currency AS crr ON  money.CurrId = crr.CurrId "
               + " WHERE moneydettype = 'Cash' AND detid= '1' " + NL +
               " GROUP BY money.moneyid HAVING sm != 0) AS subSum ON subSum.moneyid = money.moneyid";
            else if (InOutIdx == 4) //discount
                SubSum = " JOIN  (SELECT money.moneyid,ABS(SUM((moneypos-moneyneg)/money.CurrVal) )AS sm FROM moneydet JOIN money ON moneydet.moneyid = money.moneyid "
                    + " JOIN currency AS crr ON  money.CurrId = crr.CurrId"
               + " WHERE moneydettype = 'DisCount' AND detid= '5' " + NL +
               " GROUP BY money.moneyid HAVING sm != 0) AS subSum ON subSum.moneyid = money.moneyid";
            else if (InOutIdx == 5) //checks
                SubSum = " JOIN  (SELECT money.moneyid,ABS(SUM((moneypos-moneyneg)/money.CurrVal) )AS sm FROM moneydet JOIN money ON moneydet.moneyid = money.moneyid "
                    + " JOIN currency AS crr ON  money.CurrId = crr.CurrId"
                    + " WHERE (moneydettype = 'Checks' AND detid= '3') OR (moneydettype = 'ChecksP' AND detid= '7') " + NL +
                        " GROUP BY money.moneyid HAVING sm != 0) AS subSum ON subSum.moneyid = money.moneyid";
            else if (InOutIdx == 6) //cash + checks
                SubSum = " JOIN  (SELECT money.moneyid,ABS(SUM((moneypos-moneyneg)/money.CurrVal) )AS sm FROM moneydet JOIN money ON moneydet.moneyid = money.moneyid "
                        + " JOIN currency AS crr ON  money.CurrId = crr.CurrId"
                        + " WHERE moneydettype in ('Cash','Checks', 'ChecksP') AND detid in ('1','3','7') " + NL +
            " GROUP BY money.moneyid HAVING sm != 0) AS subSum ON subSum.moneyid = money.moneyid";

            // For Invoice_S and Invoice_RB, Value is MoneyPos/CurrVal of a single joined detail
            // row, since the WHERE clause leaves only lines of type '1'. For other types it sums
            // over all joined detail lines, rounded to one decimal. The IF in WHERE narrows only
            // invoice detail rows; non-invoice vouchers keep all of theirs. Rows with isActive
            // other than 'Y' or with monayHand '***' are excluded.
            MySQLClass.cmd1.CommandText = @" SELECT money.MoneyId as '#', IF(MoneyType = 'ByHand','" + Global.Functions.getLangStr("ByHand", "") + "','') as 'Type'," + NL +
                            @"MoneyType, IF(MoneyString LIKE 'سند قبض' || MoneyString LIKE 'سند صرف',CONCAT(MoneyString,' " + Global.Functions.getLangStr("Number", "") + " ',TYPECNTR,' '),MoneyString) as 'Statement'" + NL +
                            StrSelect + @", UserString as 'User', ProjectString as 'Project'," + NL +
                           (string.IsNullOrWhiteSpace(SubSum) ? "" : "subSum.sm as 'SubValue' ,") + NL +

                            @" round (IF(MoneyType = '" + Global.Enums.MoneyType.Invoice_S.ToString() + "' || MoneyType = '" + Global.Enums.MoneyType.Invoice_RB.ToString() + "',(MoneyPos/money.CurrVal),Sum(MoneyPos/money.CurrVal)) , 1) as 'Value'," + NL +
                            @"crr.CurrString AS 'Currency',DATE_FORMAT(MoneyDate, '%Y-%m-%d') as 'Date',moneydet.theinvoiceid" + NL +
                            (showNote ? @", moneynotes2 as 'Note'" : "") + NL +
                            @" ,money.CurrVal as '"+ Global.Functions.getLangStr("CurrVal", "") + @"' " + NL+
                           StrLastSelect + " " + NL +
                            @" FROM money join projects on ProjectId = MoneyPrjId " + NL +
                            @" JOIN moneydet on money.MoneyId = moneydet.MoneyID " + NL +
                            @" JOIN users ON UserId = MoneyUserId " + NL +
                            @" JOIN currency AS crr ON  money.CurrId = crr.CurrId " + NL +
                            @" LEFT JOIN invoices as ii ON invoiceid = theinvoiceid " + SubSum + NL +
                            AccJoin + NL +
                            @" WHERE " + Condition + " IF(money.moneytype LIKE 'Invoice%',IF(moneydettype LIKE 'dofaabox%',TRUE,IF(money.moneytype LIKE 'Invoice_S' || money.moneytype LIKE 'Invoice_RB',moneydet.moneydettype = '1', moneydet.moneydettype = moneydet.moneydettype)),TRUE) AND money.isActive = 'Y' and monayHand != '***' " + NL
                            + (InOutIdx == 1 ? " AND money.moneytype = '" + Global.Enums.MoneyType.MoneyIn.ToString() + "' " : InOutIdx == 2 ? " AND money.moneytype = '" + Global.Enums.MoneyType.MoneyOut.ToString() + "' " : "")
                            + (includeSearch ? " AND DATE(MoneyDate) BETWEEN DATE('" + start.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "') AND DATE('" + end.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "') " : " ")
                            + Str2
                            + NL;
            // A ProjectId that is empty or '0' means all projects; UserId below follows the same
            // convention.
            if (!ProjectId.Equals("") && !ProjectId.Equals("0"))
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@ProjectId", ProjectId);
                MySQLClass.cmd1.CommandText += " AND money.MoneyPrjId = @ProjectId " + NL;
            }
            // Each space-separated word is normalised by StringChange and bound as @note plus its
            // position in the split array. Skipped empty words therefore leave gaps in the
            // numbering, but names stay unique. Example: 'ab cd' gives moneynotes1 like %ab% and
            // moneynotes1 like %cd%, and the same pair for moneynotes2.
            string[] theNames = SearchNotes.Split(' ');
            SearchNotes = "";
            string SearchNotes1 = "";
            string firstField = "moneynotes1";
            string firstField1 = "moneynotes2";
            string dd = "";
            for (int i = 0; i < theNames.Length; i++)
                if (!theNames[i].Equals(""))
                {
                    dd = Welcome.Globals.FunctionsClass.StringChange(theNames[i]);
                    if (!string.IsNullOrWhiteSpace(dd))
                    {
                        MySQLClass.cmd1.Parameters.AddWithValue("@note" + i, dd);
                        SearchNotes += " " + firstField + " like CONCAT('%', @note" + i + ", '%') and ";
                        SearchNotes1 += " " + firstField1 + " like CONCAT('%', @note" + i + ", '%') and ";
                    }
                }
            if (!string.IsNullOrWhiteSpace(SearchNotes))
            {
                // Cuts the trailing 'and ' (four characters) left by the loop. The result keeps a
                // voucher if all words appear in moneynotes1, or all appear in moneynotes2, or its
                // manual number contains the whole search text.
                SearchNotes = SearchNotes.Substring(0, SearchNotes.Length - 4);
                SearchNotes1 = SearchNotes1.Substring(0, SearchNotes1.Length - 4);
                MySQLClass.cmd1.CommandText += " AND ( " + SearchNotes + " OR " + SearchNotes1 + " "+ StrManual+" )";
            }
            if (!UserId.Equals("") && !UserId.Equals("0"))
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@UserId", UserId);
                MySQLClass.cmd1.CommandText += " AND MoneyUserId = @UserId " + NL;
            }
            //no display conversion invoice
            MySQLClass.cmd1.CommandText += " AND IF(moneytype LIKE 'Conversion',money.moneyid + 1 = fileid,TRUE) " + NL;

            //not allow see buy, return buy, sell, return sell, machines
            MySQLClass.cmd1.CommandText += (Welcome.Globals.GlobalVars.PrivilegesTable["Invoices-SeeBuy"].ToString() == "T" ? "" : " AND IFNULL(ii.InvoiceType,'') <> 'Buy' ") + Environment.NewLine +
                                           (Welcome.Globals.GlobalVars.PrivilegesTable["Invoices-SeeReturnBuy"].ToString() == "T" ? "" : " AND IFNULL(ii.InvoiceType,'') <> 'ReturnBuy' ") + Environment.NewLine +
                                           (Welcome.Globals.GlobalVars.PrivilegesTable["Invoices-SeeSell"].ToString() == "T" ? "" : " AND IFNULL(ii.InvoiceType,'') <> 'Sell' ") + Environment.NewLine +
                                           (Welcome.Globals.GlobalVars.PrivilegesTable["Invoices-SeeReturnSell"].ToString() == "T" ? "" : " AND IFNULL(ii.InvoiceType,'') <> 'ReturnSell' ") + Environment.NewLine +
                                           (Welcome.Globals.GlobalVars.PrivilegesTable["Invoices-SeeMachine"].ToString() == "T" ? "" : " AND IFNULL(ii.InvoiceType,'') <> 'Machine' ") + Environment.NewLine;
            // GROUP BY collapses the joined detail rows to one row per voucher, which makes SUM in
            // Value a per-voucher total.
            MySQLClass.cmd1.CommandText += @" Group By money.MoneyId ORDER BY money.MoneyId DESC;" + NL;
            DataTable dt = new DataTable();
            try
            {
                var da = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
                await da.FillAsync(dt);
            }
            catch (Exception ex)
            {
                // Any exception while filling is shown in a message box rather than thrown, and dt
                // is still returned, possibly empty.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            return dt;
        }
        /// <summary>
        /// Returns the sum of MoneyPos over every detail line of the matching active vouchers, as
        /// text produced by MySQL FORMAT with one decimal (e.g. '1,234.5'). It returns '0.0' when
        /// nothing matches or the query fails. The filters mirror MoneyBetween: Condition must be
        /// empty or end with a connector, InOutIdx 1 and 2 pick MoneyIn or MoneyOut, and a
        /// non-blank moneyid limits vouchers to a comma-separated id list.
        /// </summary>
        public static string TotalInOutMoneyBetween(string Condition, string ProjectId, string UserId, int InOutIdx, DateTime start, DateTime end, string type,string moneyid)
        {
            string Amount = "0.0";
            string Str2 = "";
            MySQLClass.cmd1.Parameters.Clear();
            if (type.StartsWith("InOut") || type.StartsWith("All"))
            {
                if (type.Length > 5 && !type.Substring(5).Trim().Equals(""))
                {
                    string accid = type.Substring(5);
                    string acctype = Accounts.RetreiveAccountType(accid);
                    MySQLClass.cmd1.Parameters.AddWithValue("@accid", type.Substring(5).Trim());
                    // The correlated subquery takes the voucher's account, or that account's
                    // parent for type 2, from the first qualifying detail line. Unlike the join in
                    // MoneyBetween, it needs an exact parentid match, not a prefix. int.Parse runs
                    // outside the try block, so a non-integer account type throws to the caller.
                    Str2 = " AND IFNULL((SELECT " + (int.Parse(acctype) != 2 ? " ac.accountid " : " ac.parentid ") + Environment.NewLine +
                        " FROM moneydet AS d JOIN money AS m ON m.moneyid = d.moneyid " + Environment.NewLine +
                        " JOIN accounts AS ac ON ac.accountid = theaccountid " + Environment.NewLine +
                        " WHERE IF(m.moneytype LIKE 'Invoice%',d.moneydettype = '1',IF(m.moneytype = 'MoneyIn',d.detid = 1 ,d.detid = 2)) " + Environment.NewLine +
                        " AND (moneytype = 'Conversion' || m.moneytype = 'ByHand' || m.moneytype = 'MoneyIn' || m.moneytype = 'MoneyOut' || m.moneytype LIKE 'Invoice%') " + Environment.NewLine +
                        " AND m.moneyid = money.moneyid LIMIT 1),'') = @accid " + Environment.NewLine;
                }
            }
            // AddMoneyIdParameters is called while this text is built, after Parameters.Clear, so
            // its @moneyid parameters are still present at execution.
            MySQLClass.cmd1.CommandText = @" SELECT IFNULL(FORMAT (Sum(MoneyPos) , 1),'0.0') as 'القيمة' " + Environment.NewLine +
                            @" FROM money JOIN projects on ProjectId = MoneyPrjId " + Environment.NewLine +
                            @" JOIN moneydet on money.MoneyId = moneydet.MoneyID " + Environment.NewLine +
                            @" JOIN users ON UserId = MoneyUserId " + Environment.NewLine +
                            @" JOIN currency AS crr ON money.CurrId = crr.CurrId " + Environment.NewLine +

                            @" WHERE " + Condition + @" money.isActive = 'Y' AND monayHand != '***' " + Environment.NewLine +
                            (string.IsNullOrWhiteSpace(moneyid) ? " " : " AND money.moneyid IN (" + AddMoneyIdParameters(moneyid) + ") ") +
                            Environment.NewLine +
                            (InOutIdx == 1 ? " AND money.moneytype = '" + Global.Enums.MoneyType.MoneyIn.ToString() + "' " : InOutIdx == 2 ? " AND money.moneytype = '" + Global.Enums.MoneyType.MoneyOut.ToString() + "' " : "") +
                            Environment.NewLine +
                            " AND DATE(MoneyDate) BETWEEN DATE('" + start.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "') AND DATE('" + end.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "') " + Environment.NewLine +
                            Str2 +
                            Environment.NewLine;
            if (!ProjectId.Equals("") && !ProjectId.Equals("0"))
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@ProjectId", ProjectId);
                MySQLClass.cmd1.CommandText += " AND money.MoneyPrjId = @ProjectId " + Environment.NewLine;
            }
            if (!UserId.Equals("") && !UserId.Equals("0"))
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@UserId", UserId);
                MySQLClass.cmd1.CommandText += " AND MoneyUserId = @UserId " + Environment.NewLine;
            }

            MySql.Data.MySqlClient.MySqlDataReader reader = null;
            try
            {
                // Query errors are swallowed, leaving Amount at '0.0'; the outer finally closes
                // the reader in every case.
                try
                {
                    reader = MySQLClass.cmd1.ExecuteReader();
                    // An aggregate without GROUP BY yields one row, and IFNULL turns an empty sum
                    // into '0.0'.
                    if (reader.Read())
                        Amount = DataReaderExtensions.GetValue<string>(reader, 0);
                }
                catch
                {
                }
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return Amount;
        }
        private static string AddMoneyIdParameters(string moneyid)
        {
            var names = new List<string>();
            var ids = moneyid.Split(',');
            for (int i = 0; i < ids.Length; i++)
            {
                string id = ids[i].Trim(' ', '\'', '"', '\t', '\r', '\n');
                if (id.Length == 0)
                    continue;
                string name = "@moneyid" + i;
                MySQLClass.cmd1.Parameters.AddWithValue(name, id);
                names.Add(name);
            }
            return string.Join(",", names);
        }
    }
}
