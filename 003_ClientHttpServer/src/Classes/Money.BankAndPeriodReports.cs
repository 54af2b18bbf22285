/*
 * Builds account reports from MySQL and loads Money records, mostly through the shared command
 * MySQLClass.cmd1. BankReport and GetSumLast4Month work on the sub-accounts whose id starts with a
 * given prefix. They append formatted rows to a caller-supplied DataTable and return numeric
 * totals. The loaders read a money row by column position into this instance's fields. They close
 * their reader before fetching detail and cheque lists on the same command, because a connection
 * can have only one open reader. Parameters are cleared right after each ExecuteReader, so the
 * shared command never carries stale values into the next query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using ClientHttpServer.Classes.Collections;
using System.Data;
using System.Collections;
using ClientHttpServer.Global;
using ClientHttpServer.Classes.Structs;
using ClientHttpServer.Classes.Database;

namespace ClientHttpServer.Classes
{
    public partial class Money : ICloneable
    {
        public double[] BankReport(string AccountID, DataTable dt, string from, string to)
        {
            // Selects sub-accounts of the prefix but not the prefix itself. For example, "12"
            // matches "121" and "1205" but not "12".
            MySQLClass.cmd1.CommandText = "select accountid from accounts where accountid like @AccountLike AND accountid != @AccountId ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountLike", AccountID + "%");
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountID);
            ArrayList al = new ArrayList();

            using (var reader = MySQLClass.cmd1.ExecuteReader())
            { 
                MySQLClass.cmd1.Parameters.Clear();
                while (reader.Read())
                    al.Add(reader.GetValue<string>(0));
            }

            if (al.Count == 0)
            {
                // With no sub-accounts, dt is left untouched and the result is {0, 0, 0}.
                return new double[3];
            }

            // Column 1 of each returned row is used as the row text and column 2 as a signed
            // amount.
            DataTable dtt = Check.getAccountsMoneyWithoutChecks(AccountID, from, to);
            double sum = 0, Neg = 0, Pos = 0, math = 0;
            int i = 0;
            foreach (DataRow drr in dtt.Rows)
            {
                math = 0;
                // If parsing fails, math stays 0, so the row takes the positive branch as a
                // zero-amount entry.
                double.TryParse(drr[2].ToString(), out math);

                sum += math;
                if (math >= 0)
                {
                    Pos += Math.Abs(math);
                    // Each row holds ten values: the text, two date cells ("#" here), the incoming
                    // amount, the outgoing amount, the running balance, a sequence number, and
                    // three style values. A negative balance switches the style to "RED" and
                    // "White".
                    dt.Rows.Add(
                                drr[1].ToString(),
                                "#",
                                 "#",
                                math.ToString("0.0"),
                                "0.0",
                                (sum != 0 ? (sum > 0 ? sum.ToString("0.0") + " +" : Math.Abs(sum).ToString("0.0") + " -") : "0.0"),
                                (i++).ToString() ?? "" , sum < 0 ? "RED" : "", "10pt", sum < 0 ? "White" : "Black");
                }
                else
                {
                    Neg += Math.Abs(math);
                    dt.Rows.Add(
                                drr[1].ToString(),
                                "#",
                                "#",
                                "0.0",
                                Math.Abs(math).ToString("0.0"),
                                (sum != 0 ? (sum > 0 ? sum.ToString("0.0") + " +" : Math.Abs(sum).ToString("0.0") + " -") : "0.0"),
                                (i++).ToString() ?? "" , sum < 0 ? "RED" : "", "10pt", sum < 0 ? "White" : "Black");

                }
            }
            // A thin separator row divides the movement section from the cheque section. It is
            // only added if dt already has rows, which can include rows the caller put there.
            if (dt.Rows.Count != 0)
            {
                //Empty Record 

                dt.Rows.Add(" ", "", "",
                            "", "", "", (i++).ToString() ?? "", "WhiteSmoke", "3pt", "White");
            }


            // Builds an escaped, quoted, comma-separated id list such as 'A1','A2' for the cheque
            // query.
            StringBuilder sb = new StringBuilder();
            foreach (string ss in al)
            {
                if (sb.Length != 0)
                {
                    sb.Append(',');
                }
                sb.Append("'" + MySqlHelper.EscapeString(ss) + "'");
            }
            DataTable dt1 = Check.GetChecksReportData(sb.ToString(), from, to);
            math = 0;
            // oldDate's start value is never compared, because the first row skips the check. A
            // failed TryParse sets a date to DateTime.MinValue.
            DateTime oldDate = new DateTime(2000, 1, 1), IssueDate = DateTime.Now, DueDate = DateTime.Now;
            bool first = true;
            foreach (DataRow dr in dt1.Rows)
            {
                double.TryParse(dr[2].ToString(), out math);
                DateTime.TryParse(dr[3].ToString(), out IssueDate);
                DateTime.TryParse(dr[4].ToString(), out DueDate);

                // A separator goes between consecutive cheques whose issue dates differ, but not
                // before the first cheque.
                if (first)
                {
                    first = false;
                }
                else if (oldDate.CompareTo(IssueDate) != 0 && dt.Rows.Count != 0)
                {
                    dt.Rows.Add(" ", "", "",
                                "", "", "", (i++).ToString() ?? "", "WhiteSmoke", "3pt", "White");
                }
                // Incoming cheques raise the balance and go into Pos, as the movement rows above
                // zero do. Outgoing cheques lower it and go into Neg.
                if (dr[0].ToString() == "In")
                {
                    Pos += Math.Abs(math);
                    sum += math;
                    // sum carries over from the movement section, so the cheque balances continue
                    // the same running total. Unlike the movement rows, a zero balance shows here
                    // as "0.0 +".
                    dt.Rows.Add("وارد : " + dr[1].ToString(),
                                IssueDate.ToString(HelperVars.DateOnlyFormat),
                                DueDate.ToString(HelperVars.DateOnlyFormat),
                                math.ToString("0.0"),
                                "0.0",
                                (sum >= 0 ? sum.ToString("0.0") + " +" : Math.Abs(sum).ToString("0.0") + " -"),
                                (i++).ToString(), sum < 0 ? "RED" : "", "10pt", sum < 0 ? "White" : "Black");
                }
                else
                {
                    Neg += Math.Abs(math);
                    // Outgoing cheque amounts are subtracted from the running balance, while Neg
                    // adds their absolute value.
                    sum -= math;

                    dt.Rows.Add("صادر : " + dr[1].ToString(),
                                IssueDate.ToString(HelperVars.DateOnlyFormat),
                                DueDate.ToString(HelperVars.DateOnlyFormat),
                                "0.0",
                                math.ToString("0.0"),
                                (sum >= 0 ? sum.ToString("0.0") + " +" : Math.Abs(sum).ToString("0.0") + " -"),
                                (i++).ToString(), sum < 0 ? "RED" : "", "10pt", sum < 0 ? "White" : "Black");
                }

                oldDate = IssueDate;
            }
            // The result order is {outgoing total, incoming total, final balance}.
            return new double[] { Neg, Pos, sum };
          
        }
        /// <summary>
        /// dt needs at least eight columns: 0 name, 1 overall total, 2–5 the four period buckets, 6
        /// account id, and 7 phone. The result is {0, 0, bucket0..bucket3}, and each bucket is the
        /// sum over all sub-accounts.
        /// </summary>
        public double[] GetSumLast4Month(string AccountID,DataTable dt)
        {
            MySqlDataReader reader;
            double[] total = new double[4];
            // Blank template for new rows. Rows.Add builds a separate row from these values each
            // time.
            object[] dr = new object[] { "", "", "", "", "", "", "", "" };
            // Maps an account id to its row index, so later passes update the same row.
            Dictionary<string, int> col = new Dictionary<string, int>();
            
            // Pass i fills bucket column i+2. Pass 0 covers dates after one month ago. Passes 1
            // and 2 cover (now−(i+1) months, now−i months]. Pass 3 covers everything on or before
            // three months ago.
            for (int i = 0; i < 4; i++)
            {
                // The LEFT JOIN with IFNULL returns every sub-account in each pass, with 0 when it
                // has no money in that window.
                MySQLClass.cmd1.CommandText = @" SELECT acc.accountid,acc.accountstring,IFNULL(det.total,0) AS 'TotalSum',acc.tel1  FROM accounts AS acc LEFT JOIN (SELECT M.moneyid,D.theaccountid,SUM(D.moneypos- D.moneyneg) AS 'total' FROM              money  AS  M LEFT JOIN moneydet AS D ON M.moneyid = D.moneyid             WHERE theaccountid LIKE @AccountLike AND theaccountid != @AccountId "+ (i!=0? (i==3? " AND DATE(M.moneydate) <= '"+ (DateTime.Now.AddMonths(-1*i)).ToString(HelperVars.DateOnlyFormat) + "' " : "            AND ( DATE(M.moneydate) > '" + DateTime.Now.AddMonths(-1 * i -1).ToString(HelperVars.DateOnlyFormat) + @"' AND DATE(M.moneydate) <= '" + DateTime.Now.AddMonths(-1 * i).ToString(HelperVars.DateOnlyFormat) + @"'  ) ") : " AND DATE(M.moneydate) > '" + DateTime.Now.AddMonths(-1).ToString(HelperVars.DateOnlyFormat) + "' ") +
        
       @"            GROUP BY d.theaccountid ) AS Det ON acc.accountid = det.theaccountid where acc.accountid like @AccountLike AND acc.accountid != @AccountId ";
        
        MySQLClass.cmd1.Parameters.Clear();
        MySQLClass.cmd1.Parameters.AddWithValue("@AccountLike", AccountID + "%");
        MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountID);
        reader = MySQLClass.cmd1.ExecuteReader();
        MySQLClass.cmd1.Parameters.Clear();
                while (reader.Read())
                {
                    string AId = reader.GetValue<string>(0),
                            ActiveString = reader.GetValue<string>(1);
                    double MoneySum = 0;
                    double.TryParse(reader.GetValue<string>(2), out MoneySum);
                    
                    total[i] += MoneySum;
                    string Tel = reader.GetValue<string>(3);
                    if(string.IsNullOrWhiteSpace(Tel))
                    {
                        // An empty phone is stored as "#".
                        Tel = "#";
                    }

                    if (col.ContainsKey(AId))
                    {
                        
                        dt.Rows[col[AId]][i + 2] = MoneySum.ToString("0.0");
                    }
                    else
                    {
                        // A new account's row index is its position at the moment it is appended.
                        col.Add(AId, dt.Rows.Count);
                        dt.Rows.Add(dr);
                        dt.Rows[col[AId]][6] = AId.ToString();
                        dt.Rows[col[AId]][7] = Tel;
                        dt.Rows[col[AId]][0] = ActiveString;
                        dt.Rows[col[AId]][i + 2] = MoneySum.ToString("0.0");

                    }
                }
                reader.Close();
            }

            // Zero-total rows are collected and deleted after the loop, because deleting inside
            // the foreach would change the collection being enumerated.
            List<DataRow> dr_Todelete = new List<DataRow>();
            // This also reformats rows that were in dt before the call. For example, buckets 5,
            // -3, 0, 0 become "5.0 +", "3.0 -", "0.0  ", "0.0  ", and column 1 becomes "2.0 +".
            foreach (DataRow dr1 in dt.Rows)
            {
                double Sum = 0, dr1val = 0;
                for (int ss = 2; ss < 6; ss++)
                {
                    double.TryParse(dr1.ItemArray[ss].ToString(), out dr1val);
                    Sum += dr1val;
                    if (dr1val == 0)
                    {
                        dr1[ss] = ("0.0  ");
                    }
                    else if(dr1val < 0)
                    {
                        dr1[ss] = (Math.Abs(dr1val).ToString("0.0") + " -");
                    }
                    else
                    {
                        dr1[ss] = (Math.Abs(dr1val).ToString("0.0") + " +");
                    }
                }
                if (Sum == 0)
                {
                    dr_Todelete.Add(dr1);
                }
                else if (Sum < 0)
                {
                    dr1[1] = (Math.Abs(Sum).ToString("0.0") + " -");
                }
                else
                {
                    dr1[1] = (Math.Abs(Sum).ToString("0.0") + " +");
                }
            }

            foreach (DataRow dr1 in dr_Todelete)
            {
                dr1.Delete();
            }

            return new double[] { 0, 0, total[0], total[1], total[2], total[3] };
        }
        

        /// <summary>
        /// Formats a signed value as a magnitude with a sign suffix. For example, 3 gives "3.0  +"
        /// and -2.5 gives "2.5  -". Zero returns the format string itself, padded, such as "0.0
        /// ".
        /// </summary>
        public static string TotalFormat(double val, string Percentage = "0.0")
        {
            return val > 0 ? val.ToString(Percentage) + "  +" :
    (val < 0 ? Math.Abs(val).ToString(Percentage) + "  -" : Percentage + "   ");
        }
        
        /// <summary>
        /// Loads the money record that has a detail line with a nonzero MoneyPos whose Checks
        /// column points at the given cheque record. Unlike retreiveMoney1, it reads fourteen
        /// columns and leaves isActive unchanged. When nothing matches, every field keeps its
        /// previous value.
        /// </summary>
        public void GetMoneyTypeFromChecks(string CheckMoneyId, MySqlCommand cmd1)
        {
            cmd1.CommandText = "SELECT m.* FROM checksdet AS cd JOIN moneydet AS d ON cd.MoneyId = d.Checks JOIN money AS m ON d.MoneyId = m.MoneyId WHERE d.MoneyPos != 0 AND cd.MoneyId = @CheckMoneyId";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@CheckMoneyId", CheckMoneyId);
            MySqlDataReader reader = cmd1.ExecuteReader();
            cmd1.Parameters.Clear();

            if (reader.Read())
            {
                int j = 0;
                // Fields are read strictly by column position, so they depend on the column order
                // of the money table.
                MoneyId = reader.GetInt64(j++);
                MoneyType = reader.GetValue<string>(j++);
                MoneyString = reader.GetValue<string>(j++);
                MoneyDate = reader.GetDateTime(j++);
                MoneyInsertDate = reader.GetDateTime(j++);
                CurrId = reader.GetInt32(j++);
                CurrVal = reader.GetDouble(j++);
                MoneyUserId = reader.GetInt32(j++);
                TypeCNTR = reader.GetInt32(j++);
                MoneyNotes1 = reader.GetValue<string>(j++);
                MoneyNotes2 = reader.GetValue<string>(j++);
                MoneyHand = reader.GetValue<string>(j++);
                MoneyPrjId = reader.GetInt64(j++);
                FileId = reader.GetInt64(j++);
                // The reader must be closed before the detail and cheque lists reuse cmd1.
                reader.Close();
                MoneyDetailList = retreiveMoneyDetList(cmd1, "moneydet", 0L);
                CheckDetailList = RetreiveCheckList(cmd1, "checksdet", 0L);
            }
            else
            {
                reader.Close();
            }
        }
        /// <summary>
        /// Returns {MoneyPos, MoneyNeg} and the detail text from the first ImptMoney detail line
        /// the server returns for the account. With no such line, the result is {0, 0} and Note is
        /// "".
        /// </summary>
        public static double[] GetPrevMoneyForAcc(string AccId,out string Note)
        {
            Note = "";
            MySQLClass.cmd1.CommandText = " SELECT MoneyPos,MoneyNeg,moneydetString FROM moneydet JOIN money ON money.MoneyId = moneydet.MoneyId "+
                " WHERE theAccountId = @AccId AND money.MoneyType = '"+ Enums.MoneyType.ImptMoney.ToString() + "' LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccId", AccId);
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            MySQLClass.cmd1.Parameters.Clear();
            double[] total = new double[2];

            if (reader.Read())
            {
                total[0] = reader.GetDouble(0);
                total[1] = reader.GetDouble(1);
                Note = reader.GetValue<string>(2);
            }
            reader.Close();
            return total;
        }

        /// <summary>
        /// Falls back to the shared command when no command is given. It loads fifteen columns by
        /// position, including isActive, and then the detail and cheque lists. A missing id leaves
        /// the fields unchanged.
        /// </summary>
        public void retreiveMoney1(Int64 ID, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
            {
                cmd1 = MySQLClass.cmd1;
            }
            cmd1.CommandText = "SELECT * FROM money WHERE MoneyId = " + ID + " LIMIT 1;";
            MySqlDataReader reader = cmd1.ExecuteReader();

            if (reader.Read())
            {
                int j = 0;
                MoneyId = reader.GetInt64(j++);
                MoneyType = reader.GetValue<string>(j++);
                MoneyString = reader.GetValue<string>(j++);
                MoneyDate = reader.GetDateTime(j++);
                MoneyInsertDate = reader.GetDateTime(j++);
                CurrId = reader.GetInt32(j++);
                CurrVal = reader.GetDouble(j++);
                MoneyUserId = reader.GetInt32(j++);
                TypeCNTR = reader.GetInt32(j++);
                MoneyNotes1 = reader.GetValue<string>(j++);
                MoneyNotes2 = reader.GetValue<string>(j++);
                MoneyHand = reader.GetValue<string>(j++);
                MoneyPrjId = reader.GetInt64(j++);
                FileId = reader.GetInt64(j++);
                isActive = reader.GetChar(j++);
                reader.Close();
                MoneyDetailList = retreiveMoneyDetList(cmd1, "moneydet", 0L);
                CheckDetailList = RetreiveCheckList(cmd1, "checksdet", 0L);
            }
            else
            {
                reader.Close();
            }
        }


        /// <summary>
        /// queryStr is appended verbatim after "FROM money", so it carries any WHERE or ORDER
        /// clause. The filled DataSet's first table is returned.
        /// </summary>
        private static DataTable Find(string selectStr = "SELECT * ", string queryStr = "")
        {
            DataSet ds = null;
            MySQLClass.cmd1.CommandText = selectStr + " FROM money " + queryStr + " ;";

            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            ds = new DataSet();
            adapter.Fill(ds);
            return ds.Tables[0];
        }



    }
}
