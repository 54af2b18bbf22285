/*
 * Builds MySQL queries on the money (voucher) and moneydet (detail line) tables and returns
 * totals, per-employee totals, cash-box statements, or fully loaded Money objects with their
 * detail and check lists. Almost every method shares the one MySQLClass.cmd1 command:
 * SetMoneyParameter adds or overwrites named parameters on it without clearing the rest, and then
 * CommandText is replaced. The loaders read voucher rows first, close the reader, and only then
 * fetch details per voucher on the same command. A second reader cannot be open on that connection
 * while the first one is still open.
 */
using System;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using SelveLor.Classes.Database;
using System.Data.Common;
using System.Threading.Tasks;
using System.Data;
using System.ComponentModel.Design;
using static SelveLor.Global.Enums;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public partial class Money:ICloneable
    {
        //Total Earned  or spent Money between two givin dates
        public static string TotalInOutMoneyBetween(string Condition, string ProjectId, string UserId, int InOutIdx, DateTime start, DateTime end, string type, out string cash, out string checks, out string discount)
        {
            // Sums detail amounts of active vouchers dated from start to end, grouped by
            // moneydettype, and returns cash + discount + checks as a string; the three parts also
            // come back through the out parameters, each "0.0" when its group is absent. Condition
            // is pasted straight before "money.isActive", so it must be empty or end with "AND".
            string res = "0.0";
            string condition = "";
            MySqlDataReader Reader;
            checks = discount = cash = "0.0";
            // A type beginning with "InOut" or "All" may carry an account id after its first five
            // characters. Example: "InOut 120" gives Substring(5) " 120", trimmed to "120", and
            // keeps only vouchers whose main account line (detail 1 for MoneyIn, detail 2 for
            // MoneyOut, moneydettype '1' for invoices) is account 120.
            if (type.StartsWith("InOut") || type.StartsWith("All"))
            {
                if (type.Length > 5 && !type.Substring(5).Trim().Equals(""))
                {
                    condition = " AND IFNULL((SELECT ac.accountid " +
                                " FROM moneydet AS d JOIN money AS m ON m.moneyid = d.moneyid " +
                                " JOIN accounts AS ac ON ac.accountid = theaccountid " +
                                " WHERE IF(m.moneytype LIKE 'Invoice%',d.moneydettype = '1',IF(m.moneytype = 'MoneyIn',d.detid = 1 ,d.detid = 2)) " +
                                " AND (m.moneytype = 'MoneyIn' || m.moneytype = 'MoneyOut' || m.moneytype LIKE 'Invoice%') " +
                                " AND m.moneyid = money.moneyid),'') = @mnyAccount ";
                    SetMoneyParameter(MySQLClass.cmd1, "@mnyAccount", type.Substring(5).Trim());
                }

            }
            // InOut 1 = MoneyIn , 2 = MoneyOut
            MySQLClass.cmd1.CommandText = "Select moneydettype, IFNULL(FORMAT (SUM(MoneyPos) , 1),'0.0') AS 'القيمة'  FROM money join projects on ProjectId = MoneyPrjId join moneydet on money.MoneyId = moneydet.MoneyID JOIN users ON UserId = MoneyUserId JOIN currency AS crr ON  money.CurrId = crr.CurrId  WHERE " + Condition + " money.isActive = 'Y' and monayHand != '***' " + (InOutIdx == 1 ? " AND money.moneytype = '" + SelveLor.Global.Enums.MoneyType.MoneyIn.ToString() + "' " : InOutIdx == 2? " AND money.moneytype = '" + SelveLor.Global.Enums.MoneyType.MoneyOut.ToString() + "' " : "") + " AND DATE(MoneyDate) BETWEEN DATE('" + start.ToString(GlobalVars.DateTimeFormat) + "') AND DATE('" + end.ToString(GlobalVars.DateTimeFormat) + "') " +
              condition + "";
            // An empty string or "0" for ProjectId or UserId means no filter on that column.
            if (!ProjectId.Equals("") && !ProjectId.Equals("0"))
            {
                MySQLClass.cmd1.CommandText += " AND money.MoneyPrjId = @mnyPrjId ";
                SetMoneyParameter(MySQLClass.cmd1, "@mnyPrjId", ProjectId);
            }
            if (!UserId.Equals("") && !UserId.Equals("0"))
            {
                MySQLClass.cmd1.CommandText += " AND MoneyUserId = @mnyUserId ";
                SetMoneyParameter(MySQLClass.cmd1, "@mnyUserId", UserId);
            }
            MySQLClass.cmd1.CommandText += " GROUP BY moneydettype;";
            Reader = null;
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                double Checks = 0;
                // Cash and DisCount rows are taken as the formatted text the query returns, while
                // the "Checks" and "ChecksP" groups are added together as doubles. Example: Checks
                // 50 and ChecksP 25 give checks "75"; with cash 100 and discount 5 the result is
                // "180".
                while (Reader.Read())
                {
                    string op = Reader.GetValue<string>(0);
                    if (op == "Cash")
                        cash = Reader.GetValue<string>(1);
                    else if (op == "Checks" || op == "ChecksP")
                        Checks +=  Reader.GetDouble(1);
                    else if (op == "DisCount")
                        discount = Reader.GetValue<string>(1);
                }
                checks = Checks.ToString();
                res = (double.Parse(cash) + double.Parse(discount) + double.Parse(checks)).ToString();

            }
            catch
            {
                // Rethrows the query error unchanged; the finally block still closes the reader,
                // so cmd1 can run the next query.
                throw;
            }
            finally {
                if (Reader != null) Reader.Close(); 
            }
            return res;
        }
        // الايرادات والمصاريف و و
        public static string TotalInOutMoney(string AccId, string type, string dettype = "", bool withcheck = false, bool divide = false, string from = "", string to = "", string moneyid = "")
        {
            // Returns |SUM(moneypos) - SUM(moneyneg)| for one account's detail lines in vouchers
            // of one exact type, narrowed by the optional detail type, voucher id and date range.
            // Example: pos 300 and neg 500 give "200", so the sign of the balance is lost. With no
            // matching rows, IFNULL makes the value 0.
            string res = "0";
            // The date filter is applied only when both from and to are non-blank; the from
            // variable is then reused to hold the SQL fragment.
            if(!string.IsNullOrWhiteSpace(from) && !string.IsNullOrWhiteSpace(to))
            {
                SetMoneyParameter(MySQLClass.cmd1, "@mnyFrom", from);
                SetMoneyParameter(MySQLClass.cmd1, "@mnyTo", to);
                from = " AND Date(m.moneydate) BETWEEN Date(@mnyFrom) AND Date(@mnyTo) ";
            }
            else
                from = "";
            // All four parameters are set even when their filter is left out of the query, so they
            // stay on cmd1 for later commands.
            SetMoneyParameter(MySQLClass.cmd1, "@mnyType", type);
            SetMoneyParameter(MySQLClass.cmd1, "@mnyAccId", AccId);
            SetMoneyParameter(MySQLClass.cmd1, "@mnyDetType", dettype);
            SetMoneyParameter(MySQLClass.cmd1, "@mnyMoneyId", moneyid);

            // With divide, every amount is divided by its voucher's currval before summing,
            // converting each row by its own rate.
            MySQLClass.cmd1.CommandText = " SELECT IFNULL(ABS(SUM(mdet.moneypos "+(divide?" / m.currval ":"")+")-SUM(mdet.moneyneg "+ (divide ? " / m.currval " : "") + ")),0) " +
              " FROM money as m join moneydet as mdet ON m.moneyid = mdet.moneyid " +
              " WHERE m.moneytype = @mnyType " +
              " AND mdet.theaccountid = @mnyAccId " + (string.IsNullOrWhiteSpace(dettype) ? " " : " AND moneydettype = @mnyDetType ")
              + (string.IsNullOrWhiteSpace(moneyid) ? " " : " AND m.moneyid = @mnyMoneyId ")
              + (withcheck ? " " : " AND checks ='0' ") + from + " ; ";
            MySqlDataReader Reader = null;
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                    res = Reader.GetValue<string>(0);
            }
            catch
            {
                throw;
            }
            finally {
                if (Reader != null) Reader.Close();
            }
            return res;
        }
        /// <summary>
        /// Same total as TotalInOutMoney, but over all accounts, grouped by the EmployeeId of each
        /// detail line's account, and keyed by that id as text.
        /// </summary>
        public static Dictionary<string, double> TotalInOutMoneyEmpId(string type, string dettype = "", bool withcheck = false, bool divide = false, string from = "", string to = "", string moneyid = "")
        {
            // < = EmployeeId ; = Sum[ moneypos - moneyneg ]
            Dictionary<string, double> Dic = new Dictionary<string, double>();
            if (!string.IsNullOrWhiteSpace(from) && !string.IsNullOrWhiteSpace(to))
            {
                SetMoneyParameter(MySQLClass.cmd1, "@mnyFrom", from);
                SetMoneyParameter(MySQLClass.cmd1, "@mnyTo", to);
                from = " AND Date(m.moneydate) BETWEEN Date(@mnyFrom) AND Date(@mnyTo) ";
            }
            else
                from = "";
            SetMoneyParameter(MySQLClass.cmd1, "@mnyType", type);
            SetMoneyParameter(MySQLClass.cmd1, "@mnyDetType", dettype);
            SetMoneyParameter(MySQLClass.cmd1, "@mnyMoneyId", moneyid);

            MySQLClass.cmd1.CommandText = " SELECT acc.EmployeeId,IFNULL(ABS(SUM(mdet.moneypos " + (divide ? " / m.currval " : "") + ")-SUM(mdet.moneyneg " + (divide ? " / m.currval " : "") + ")),0) " +
              " FROM money as m join moneydet as mdet " +
              " ON m.moneyid=mdet.moneyid " +
              " JOIN accounts AS acc ON mdet.theaccountid = acc.accountid " +
              " WHERE m.moneytype = @mnyType " + (string.IsNullOrWhiteSpace(dettype) ? " " : " AND moneydettype = @mnyDetType ")
              + (string.IsNullOrWhiteSpace(moneyid) ? " " : " AND m.moneyid = @mnyMoneyId ")
              + (withcheck ? " " : " AND checks ='0' ") + from +
              "  Group By acc.EmployeeId; ";
            MySqlDataReader Reader = null;
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    // GROUP BY already gives one row per id; if a key repeats anyway, its last
                    // value replaces the earlier one instead of Add throwing.
                    if (Dic.ContainsKey(Reader.GetValue<string>(0)))
                        Dic[Reader.GetValue<string>(0)] = Reader.GetDouble(1);
                    else
                        Dic.Add(Reader.GetValue<string>(0), Reader.GetDouble(1));
                }
            }
            catch
            {
                throw;
            }
            finally {
                if (Reader != null) Reader.Close();
            }
            return Dic;
        }
        /// <summary>
        /// Totals one account outside a period: rows strictly before from and/or strictly after to.
        /// When both dates are given, a row must satisfy both tests, so only one bound is normally
        /// passed; for example, from alone gives the balance carried in before the period. An empty
        /// type drops the type filter.
        /// </summary>
        public static string PrevMoney(string AccId, string type,string from,string to, bool withcheck = false, bool divide = false,bool RemoveInvoices = false)
        {
            string res = "";
            // A blank from or to leaves its variable as is and adds no fragment to the query.
            if (!string.IsNullOrWhiteSpace(to))
            {
                SetMoneyParameter(MySQLClass.cmd1, "@mnyTo", to);
                to = " AND date(m.moneydate) > Date(@mnyTo) ";
            }
            if (!string.IsNullOrWhiteSpace(from))
            {
                SetMoneyParameter(MySQLClass.cmd1, "@mnyFrom", from);
                from = " AND date(m.moneydate) < Date(@mnyFrom) ";
            }
            SetMoneyParameter(MySQLClass.cmd1, "@mnyType", type);
            SetMoneyParameter(MySQLClass.cmd1, "@mnyAccId", AccId);

            MySQLClass.cmd1.CommandText = " SELECT IFNULL(ABS(SUM(mdet.moneypos " + (divide ? " / m.currval " : "") + ")-SUM(mdet.moneyneg " + (divide ? " / m.currval " : "") + ")),0) " +
              " FROM money as m join moneydet as mdet " +
              " ON m.moneyid = mdet.moneyid " +
              " WHERE " + (type != "" ? " m.moneytype = @mnyType AND " : " ") + " mdet.theaccountid = @mnyAccId "
              + (withcheck ? " " : " AND checks ='0' ") + from +to+ " ; ";
            MySqlDataReader Reader = null;
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                    res = Reader.GetValue<string>(0);
            }
            catch
            {
                throw;
            }
            finally {
                if (Reader != null) Reader.Close();
            }
            return res;
        }

        #region

        /// <summary>
        /// Loads this voucher's detail lines by its MoneyId, so MoneyId must be set first; Table1
        /// and logid choose a log table and entry.
        /// </summary>
        List<MoneyDet> retreiveMoneyDetList(MySqlCommand cmd1, string Table1 = "moneydet", Int64 logid = 0)
        {
            return MoneyDet.retreiveMoneyDetList(this.MoneyId, cmd1, Table1, logid);
        }
        /// <summary>
        /// Loads this voucher's checks by MoneyId from the checksdet table, or another one named by
        /// table.
        /// </summary>
        List<Check> RetreiveCheckList(MySqlCommand cmd1, string table = "checksdet", Int64 logid = 0)
        {
            return Check.GetChecksByMoneyID(this.MoneyId, cmd1, table, logid);
        }

        /// <summary>
        /// Ties the detail to this voucher by overwriting its MoneyId before adding it;
        /// MoneyDetailList must already exist.
        /// </summary>
        public void AddDetail(MoneyDet det)
        {
            det.MoneyId = this.MoneyId;
            this.MoneyDetailList.Add(det);
        }

        /// <summary>
        /// Finds the first voucher that has a detail line pointing at invoiceId and loads it whole
        /// through retreiveMoney; returns null when none matches. justinv keeps only "Invoice..."
        /// voucher types, and a logid above zero restricts the search to that log entry.
        /// </summary>
        public static Money getMoneyFromInvoiceId(Int64 invoiceId, MySqlCommand cmd1 = null, string Table1 = "money", string Table2 = "moneydet", Int64 logid = 0,bool justinv=true)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            Money res = null;
            cmd1.CommandText = " SELECT DISTINCT " + Table2 + ".moneyid " +
                " FROM " + Table1 + " JOIN " + Table2 + " ON " + Table1 + ".moneyid = " + Table2 + ".moneyid " +
                " WHERE " + Table2 + ".theInvoiceId = " + invoiceId.ToString() + (logid > 0 ? " AND " + Table1 + ".logid = '" + logid.ToString() + "' " : " ")
                + (justinv?" AND "+Table1+".moneytype LIKE 'Invoice%' ":"")+" Limit 1";
            var Reader = cmd1.ExecuteReader();
            if (Reader.Read())
            {
                Int64 moneyid = Reader.GetInt64(0);
                // The reader is closed before retreiveMoney runs, because that call reuses the
                // same command.
                Reader.Close();
                res = retreiveMoney(moneyid, cmd1, Table1, Table2, logid);
            }
            else
                Reader.Close();
            return res;
        }

        /// <summary>
        /// Returns active vouchers whose type starts with MoneyType (LIKE prefix match) on the
        /// given calendar day, optionally within one project, each with its details and checks
        /// loaded.
        /// </summary>
        public static List<Money> GetMoneyByTypeAndMDate(string MoneyType, string MoneyDate, MySqlCommand cmd1 = null , string prj = "")
        {
            List<Money> res = new List<Money>();
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            SetMoneyParameter(cmd1, "@mnyType", MoneyType);
            SetMoneyParameter(cmd1, "@mnyDate", MoneyDate);
            SetMoneyParameter(cmd1, "@mnyPrjId", prj);
            cmd1.CommandText = "SELECT * FROM money WHERE MoneyType LIKE CONCAT(@mnyType, '%') and Date(MoneyDate) = date(@mnyDate) " + (string.IsNullOrWhiteSpace(prj) ? " " : " AND MoneyPrjId = @mnyPrjId ") + " AND isActive='Y';";
            MySqlDataReader Reader = cmd1.ExecuteReader();
            while (Reader.Read())
            {
                Money mon = new Money();
                int i = 0;
                // SELECT * is read by position, so this order must match the money table's column
                // order exactly.
                mon.MoneyId = Reader.GetInt64(i++);
                mon.MoneyType = Reader.GetValue<string>(i++);
                mon.MoneyString = Reader.GetValue<string>(i++);
                mon.MoneyDate = Reader.GetDateTime(i++);
                mon.MoneyInsertDate = Reader.GetDateTime(i++);
                mon.CurrId = Reader.GetInt32(i++);
                mon.CurrVal = Reader.GetDouble(i++);
                mon.MoneyUserId = Reader.GetInt32(i++);
                mon.TypeCNTR = Reader.GetInt32(i++);
                mon.MoneyNotes1 = Reader.GetValue<string>(i++);
                mon.MoneyNotes2 = Reader.GetValue<string>(i++);
                mon.MoneyHand = Reader.GetValue<string>(i++);
                mon.MoneyPrjId = Reader.GetInt64(i++);
                mon.FileId = Reader.GetInt64(i++);
                // isActive is set to 'Y' directly because the query returns only active rows.
                mon.isActive = Char.Parse("Y");
                res.Add(mon);
            }
            Reader.Close();
            // Details are fetched only after the reader is closed, one voucher at a time, on the
            // same command.
            for (int i = 0; i < res.Count; i++)
            {
                res[i].MoneyDetailList = res[i].retreiveMoneyDetList(cmd1, "moneydet");
                res[i].CheckDetailList = res[i].RetreiveCheckList(cmd1, "checksdet");
            }
                return res;
        }

        //كشف حساب الصندوق
        public static DataTable UserMoney(string UserId,string from,string to)
        {
            // Cash-box statement for one user: one row per MoneyIn/MoneyOut voucher in the period,
            // summing its nonzero moneyneg lines. C1 is a running row number from the @row_number
            // session variable, which the cross-joined subquery resets to 0. C3 holds a fixed
            // receipt or payment label chosen by moneytype.
            SetMoneyParameter(MySQLClass.cmd1, "@mnyFrom", from);
            SetMoneyParameter(MySQLClass.cmd1, "@mnyTo", to);
            SetMoneyParameter(MySQLClass.cmd1, "@mnyUserId", UserId);
            MySQLClass.cmd1.CommandText =
                @" SELECT  (@row_number:=@row_number + 1) AS 'C1',acc.`AccountString` AS 'C2',IF(m.`moneytype` = 'MoneyIn','قبض','صرف') AS 'C3',SUM(mdet.`MoneyNeg`) AS 'C4'  
 FROM money AS m JOIN moneydet AS mdet ON mdet.MoneyId = m.MoneyId  
 JOIN accounts AS acc  ON acc.accountid = mdet.`theAccountId` 
  
 ,(SELECT @row_number:= 0) AS temp  
 WHERE DATE(m.`MoneyDate`) BETWEEN DATE(@mnyFrom) AND DATE(@mnyTo)   
 AND (m.`MoneyType` = 'MoneyIn' || m.`MoneyType` = 'MoneyOut') AND mdet.moneyneg != 0 
 AND m.moneyuserid = @mnyUserId 
 GROUP BY m.moneyid 
 ORDER BY m.moneyid;";
            MySqlDataAdapter Adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable Data = new DataTable();
            Adapter.Fill(Data);
            return Data;
        }
        /// <summary>
        /// Counterpart of UserMoney for the moneypos side: nonzero positive lines of the user's
        /// MoneyIn/MoneyOut vouchers in the period, summed per account instead of per voucher, with
        /// C1 numbered the same way.
        /// </summary>
        public static DataTable UserMoney1(string UserId, string from, string to)
        {
            SetMoneyParameter(MySQLClass.cmd1, "@mnyFrom", from);
            SetMoneyParameter(MySQLClass.cmd1, "@mnyTo", to);
            SetMoneyParameter(MySQLClass.cmd1, "@mnyUserId", UserId);
            MySQLClass.cmd1.CommandText =
                @" SELECT  (@row_number:=@row_number + 1) AS 'C1',acc.`AccountString` AS 'C2',IF(m.`moneytype` = 'MoneyIn','قبض','صرف') AS 'C3',SUM(mdet.`Moneypos`) AS 'C4'   
 FROM money AS m JOIN moneydet AS mdet ON mdet.MoneyId = m.MoneyId   
 JOIN accounts AS acc  ON acc.accountid = mdet.`theAccountId`  
 ,(SELECT @row_number:= 0) AS temp   
 WHERE DATE(m.`MoneyDate`) BETWEEN DATE(@mnyFrom) AND DATE(@mnyTo)     
 AND (m.`MoneyType` = 'MoneyIn' || m.`MoneyType` = 'MoneyOut')  
 AND m.moneyuserid = @mnyUserId AND mdet.moneypos != 0 
 GROUP BY acc.`accountid` 
 ORDER BY m.moneyid;";
            MySqlDataAdapter Adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable Data = new DataTable();
            Adapter.Fill(Data);
            return Data;
        }

        /// <summary>
        /// Collects the ids of vouchers used as a production CostMoneyId; the values are always 0,
        /// so the dictionary serves only for key lookups.
        /// </summary>
        public static async Task<Dictionary<Int64, Int64>> DicProdIds()
        {
            Dictionary<Int64, Int64> Dic = new Dictionary<Int64, Int64>();
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT money.moneyid,Production.CostMoneyId FROM money join Production on CostMoneyId = moneyid;";
            DbDataReader Reader = await MySQLClass.cmd1.ExecuteReaderAsync();
            while (await Reader.ReadAsync())
            {
                Dic.Add(Reader.GetInt64(0), 0);
            }
            Reader.Close();
            return Dic;
        }
        /// <summary>
        /// Active vouchers dated on or after StartFrom that have at least one detail line with
        /// theinvoiceid 0, meaning a line not tied to an invoice. Each is returned with its details
        /// and checks loaded. A call with a single string argument binds to this overload, not the
        /// asynchronous one below.
        /// </summary>
        public static List<Money> AllMoney(string StartFrom)
        {
            List<Money> res = new List<Money>();            
            SetMoneyParameter(MySQLClass.cmd1, "@mnyFrom", StartFrom);
            MySQLClass.cmd1.CommandText = "SELECT * FROM money WHERE Date(MoneyDate) >= date(@mnyFrom) AND isActive='Y' AND moneyid IN (SELECT moneyid FROM moneydet WHERE theinvoiceid = 0);";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                Money mon = new Money();
                int i = 0;
                mon.MoneyId = Reader.GetInt64(i++);
                mon.MoneyType = Reader.GetValue<string>(i++);
                mon.MoneyString = Reader.GetValue<string>(i++);
                mon.MoneyDate = Reader.GetDateTime(i++);
                mon.MoneyInsertDate = Reader.GetDateTime(i++);
                mon.CurrId = Reader.GetInt32(i++);
                mon.CurrVal = Reader.GetDouble(i++);
                mon.MoneyUserId = Reader.GetInt32(i++);
                mon.TypeCNTR = Reader.GetInt32(i++);
                mon.MoneyNotes1 = Reader.GetValue<string>(i++);
                mon.MoneyNotes2 = Reader.GetValue<string>(i++);
                mon.MoneyHand = Reader.GetValue<string>(i++);
                mon.MoneyPrjId = Reader.GetInt64(i++);
                mon.FileId = Reader.GetInt64(i++);
                mon.isActive = Char.Parse("Y");                
                res.Add(mon);
            }
            Reader.Close();
            for (int i = 0; i < res.Count; i++)
            {
                res[i].MoneyDetailList = res[i].retreiveMoneyDetList(MySQLClass.cmd1, "moneydet");
                res[i].CheckDetailList = res[i].RetreiveCheckList(MySQLClass.cmd1, "checksdet");
            }
            return res;
        }
        /// <summary>
        /// Loads every row of Table, with no date or active filter, plus details from Table1 and
        /// checks from checksdet. isActive is set to 'Y' on every object whatever the row holds.
        /// </summary>
        public static async Task<List<Money>> AllMoney(string Table = "money",string Table1 = "moneydet")
        {
            List<Money> res = new List<Money>();
            MySQLClass.cmd1.CommandText = "SELECT * FROM "+Table+";";
            DbDataReader Reader = await MySQLClass.cmd1.ExecuteReaderAsync();
            while (await Reader.ReadAsync())
            {
                Money mon = new Money();
                int i = 0;
                mon.MoneyId = Reader.GetInt64(i++);
                mon.MoneyType = Reader.GetValue<string>(i++);
                mon.MoneyString = Reader.GetValue<string>(i++);
                mon.MoneyDate = Reader.GetDateTime(i++);
                mon.MoneyInsertDate = Reader.GetDateTime(i++);
                mon.CurrId = Reader.GetInt32(i++);
                mon.CurrVal = Reader.GetDouble(i++);
                mon.MoneyUserId = Reader.GetInt32(i++);
                mon.TypeCNTR = Reader.GetInt32(i++);
                mon.MoneyNotes1 = Reader.GetValue<string>(i++);
                mon.MoneyNotes2 = Reader.GetValue<string>(i++);
                mon.MoneyHand = Reader.GetValue<string>(i++);
                mon.MoneyPrjId = Reader.GetInt64(i++);
                mon.FileId = Reader.GetInt64(i++);
                mon.isActive = Char.Parse("Y");
                res.Add(mon);
            }
            Reader.Close();
            for (int i = 0; i < res.Count; i++)
            {
                // Only the main rows are read asynchronously; the detail and check lists are
                // fetched synchronously after the reader is closed.
                res[i].MoneyDetailList = res[i].retreiveMoneyDetList(MySQLClass.cmd1, Table1);
                res[i].CheckDetailList = res[i].RetreiveCheckList(MySQLClass.cmd1, "checksdet");
            }
            return res;
        }

        /// <summary>
        /// Loads vouchers of type "Invoice_" + S that have an invoice-linked detail line. Each
        /// voucher's first detail invoice id is appended to listinv as a quoted item followed by a
        /// comma; for example, ids 12 and 15 give "'12','15',".
        /// </summary>
        public static List<Money> GetMoneyInvoice(string S,ref string listinv)
        {
            List<Money> res = new List<Money>();
            SetMoneyParameter(MySQLClass.cmd1, "@mnyType", "Invoice_" + S);
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT m.* FROM money AS m JOIN moneydet AS mdet ON m.moneyid = mdet.moneyid WHERE theinvoiceid != '0' AND moneytype = @mnyType;";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                Money mon = new Money();
                int i = 0;
                mon.MoneyId = Reader.GetInt64(i++);
                mon.MoneyType = Reader.GetValue<string>(i++);
                mon.MoneyString = Reader.GetValue<string>(i++);
                mon.MoneyDate = Reader.GetDateTime(i++);
                mon.MoneyInsertDate = Reader.GetDateTime(i++);
                mon.CurrId = Reader.GetInt32(i++);
                mon.CurrVal = Reader.GetDouble(i++);
                mon.MoneyUserId = Reader.GetInt32(i++);
                mon.TypeCNTR = Reader.GetInt32(i++);
                mon.MoneyNotes1 = Reader.GetValue<string>(i++);
                mon.MoneyNotes2 = Reader.GetValue<string>(i++);
                mon.MoneyHand = Reader.GetValue<string>(i++);
                mon.MoneyPrjId = Reader.GetInt64(i++);
                mon.FileId = Reader.GetInt64(i++);
                mon.isActive = Char.Parse("Y");
                res.Add(mon);
            }
            Reader.Close();
            for (int i = 0; i < res.Count; i++)
            {
                res[i].MoneyDetailList = res[i].retreiveMoneyDetList(MySQLClass.cmd1, "moneydet");
                res[i].CheckDetailList = res[i].RetreiveCheckList(MySQLClass.cmd1, "checksdet");
                // Assumes every loaded voucher has at least one detail line; an empty list throws
                // here.
                listinv += "'" + res[i].MoneyDetailList[0].invoiceId.ToString() + "',";
            }
            return res;
        }
        #endregion

        /// <summary>
        /// Returns the next counter for a voucher type, MAX(typecntr) + 1, or 1 when the type has
        /// no vouchers yet. Example: max 41 gives 42. It runs on the caller's command, so the read
        /// can share the caller's connection or transaction.
        /// </summary>
        public static int getTypeCount(string type, MySqlCommand cmd1)
        {
            int res = 0;

            SetMoneyParameter(cmd1, "@mnyType", type);
            cmd1.CommandText = "SELECT 1 + IFNULL(MAX(typecntr),0) FROM money WHERE MoneyType = @mnyType;";
            var Reader = cmd1.ExecuteReader();
            if (Reader.Read() && !Reader.IsDBNull(0))
                res = Reader.GetInt32(0);
            Reader.Close();
            return res;
        }
        // Check Money By Account Id TO Know to Delete Or Not
        public static int getCountByAccountId(string AccountId)
        {
            // Counts detail lines that reference the account; any value above 0 means the account
            // is in use.
            int res = 0;

            SetMoneyParameter(MySQLClass.cmd1, "@mnyAccId", AccountId);
            MySQLClass.cmd1.CommandText = " SELECT COUNT(MoneyId) FROM moneydet WHERE theAccountId= @mnyAccId; ";
            var Reader = MySQLClass.cmd1.ExecuteReader();
            if (Reader.Read() && !Reader.IsDBNull(0))
                res = Reader.GetInt32(0);
            Reader.Close();
            return res;
        }
        //To Know Invoice Id Only For Like " مبيعات 375 " 
        public static string InvoiceIdTouch(string InvoiceId)
        {
            // Returns the last space-separated word of MoneyString for the first voucher with a
            // detail line referencing the invoice. Example: a MoneyString ending in " 375" gives
            // "375". Returns an empty string when no row matches.
            string res = "";
            SetMoneyParameter(MySQLClass.cmd1, "@mnyInvoiceId", InvoiceId);
            MySQLClass.cmd1.CommandText = " SELECT SUBSTRING_INDEX(money.MoneyString,' ',-1) AS 'InvoiceId' FROM money JOIN moneydet ON money.MoneyId = moneydet.MoneyId WHERE moneydet.theInvoiceId = @mnyInvoiceId LIMIT 1; ";
            var Reader = MySQLClass.cmd1.ExecuteReader();
            if (Reader.Read())
            {
                res = Reader.GetValue<string>(0);
            }
            Reader.Close();
            return res;
        }

        /// <summary>
        /// Updates the named parameter if the command already has one, otherwise adds it; null
        /// becomes an empty string. Parameters are never removed here, so values from earlier calls
        /// remain on a shared command.
        /// </summary>
        static void SetMoneyParameter(MySqlCommand cmd, string name, object value)
        {
            if (cmd.Parameters.Contains(name))
                cmd.Parameters[name].Value = value ?? "";
            else
                cmd.Parameters.AddWithValue(name, value ?? "");
        }


    }


}
