/*
 * Builds and runs the MySQL queries behind the money lists and totals: a filtered voucher list,
 * date-range sums overall and by payment kind, per-account and per-employee balances, a balance
 * outside a period, and a voucher lookup by invoice. Every query uses the shared MySQLClass.cmd1,
 * whose parameters stay on it between calls, so each value is set through SetQueryParameter. Each
 * method rewrites CommandText, runs it and, except getMoneyFromInvoiceId, swallows errors and
 * returns its starting value.
 */
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Classes.Web.OrderFood;
using ClientHttpServer.Global;
using ClientHttpServer.Global.Enums;
using MySql.Data.MySqlClient;
using MySqlX.XDevAPI.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;
using static ClientHttpServer.Classes.Database.DataReaderExtensions;

namespace ClientHttpServer.Classes
{
    public partial class Money : ICloneable
    {
        /// <summary>
        /// Drops any parameter of the same name left on the shared command by an earlier query,
        /// then adds the new value. Repeated calls therefore never hit a duplicate name or reuse a
        /// stale value.
        /// </summary>
        private static void SetQueryParameter(MySqlCommand cmd, string name, object value)
        {
            if (cmd.Parameters.Contains(name))
                cmd.Parameters.RemoveAt(name);
            cmd.Parameters.AddWithValue(name, value);
        }

        /// <summary>
        /// Returns one row per active voucher that matches the filters, newest id first. Condition
        /// is pasted as-is in front of the fixed WHERE terms, so it is either empty or ends in an
        /// AND. InOutIdx 1 or 2 keeps only MoneyIn or MoneyOut. InOutIdx 3 to 6 keeps vouchers with
        /// a nonzero cash, discount, checks, or combined subtotal. A type starting with InOut or
        /// All adds the voucher's main account. includeSearch false drops the date range.
        /// </summary>
        public static async Task<DataTable> MoneyBetween(string Condition, string ProjectId, string UserId,
            int InOutIdx, DateTime start, DateTime end, bool includeSearch = true, string type = "",
            bool showNote = true, string SearchNotes = "")
        {
            // Added only when SearchNotes has text. It ends up as the last alternative inside the
            // same OR group as the note words.
            string manual = string.IsNullOrWhiteSpace(SearchNotes) ?
                        "" : " OR IF(theinvoiceid != 0, Manualid,monayhand) LIKE CONCAT('%', @moneySearchNotes, '%') ";
            // The manual number is the invoice's Manualid when the detail line belongs to an
            // invoice (theinvoiceid not 0), and otherwise the voucher's own monayhand.
            string cols = ",CAST(IFNULL(IF(theinvoiceid != 0, Manualid,monayhand),'') AS CHAR(10000)) AS 'ManualNumber' ";
            string nl = Environment.NewLine;
            string addCond = "";
            string Query = "", by = "";
            if (type.StartsWith("InOut") || type.StartsWith("All"))
            {
                // Joins each voucher to the account on its main line. For invoices that is line
                // type 1. For MoneyIn and ImptMoney it is detail id 1, and for the other listed
                // kinds detail id 2.
                Query = $@"
                     JOIN (SELECT ac.*,m.moneyid
                     FROM moneydet AS d JOIN money AS m ON m.moneyid = d.moneyid 
                     JOIN accounts AS ac ON ac.accountid = theaccountid 
                     WHERE IF(m.moneytype LIKE 'Invoice%',d.moneydettype = '1',IF(m.moneytype = 'MoneyIn' || m.moneytype = 'ImptMoney',d.detid = 1 ,d.detid = 2)) 
                     AND (moneytype = 'Conversion' || m.moneytype = 'ByHand' || m.moneytype = 'MoneyIn' || m.moneytype = 'MoneyOut' || m.moneytype LIKE 'Invoice%' || m.moneytype = 'ImptMoney') 
                     ) AS acc ON acc.moneyid = money.moneyid
                {nl}";
                cols += ",IFNULL(acc.accountstring,'') AS 'Account' ";
                by += $",IFNULL(acc.accounttels,'') AS '{Functions.getLangStr("OtherContact")}',IFNULL(acc.worktime,'') AS '{Functions.getLangStr("AttendanceTime")}',IFNULL(acc.email,'') AS '{Functions.getLangStr("Email")}' ";
                // The account filter is whatever follows the first five characters. For example,
                // 'InOut 1203' gives '1203', while 'InOut' alone gives '' and adds no filter.
                var AccType = type.Length > 5 ? type.Substring(5).Trim() : "";
                if (!string.IsNullOrWhiteSpace(AccType))
                {
                    SetQueryParameter(MySQLClass.cmd1, "@moneyAccType", AccType);
                    // An account type of 2 matches every account whose parent id starts with the
                    // value. Any other type matches that account id exactly.
                    addCond = int.Parse(Accounts.RetreiveAccountType(AccType)) == 2 ?
                        " AND IFNULL(acc.parentid,'') LIKE CONCAT(@moneyAccType, '%') " : " AND IFNULL(acc.accountid,'') = @moneyAccType ";
                }
            }
            var AddToInOutQuery = "";
            // Modes 3 to 6 join a per-voucher subtotal of the chosen detail lines, each converted
            // by CurrVal. For example, pos 150 and neg 0 with CurrVal 1.5 gives 100. HAVING sm !=
            // 0 drops vouchers without such lines, and sm is shown as SubValue.
            if (InOutIdx == 3)
            {
                //cash
                AddToInOutQuery = $" JOIN  (SELECT money.moneyid,ABS(SUM((moneypos-moneyneg)/money.CurrVal) )AS sm" +
                $" FROM moneydet JOIN money ON moneydet.moneyid = money.moneyid " +
                $" JOIN currency AS crr ON  money.CurrId = crr.CurrId " +
                $" WHERE moneydettype = 'Cash' AND detid= '1' " +
                $" {nl} GROUP BY money.moneyid HAVING sm != 0) AS subSum " +
                $"ON subSum.moneyid = money.moneyid";
            }
            else if (InOutIdx == 4)
            {
                AddToInOutQuery = $" JOIN  (SELECT money.moneyid,ABS(SUM((moneypos-moneyneg)/money.CurrVal) )AS sm FROM moneydet JOIN money ON moneydet.moneyid = money.moneyid " +
                $" JOIN currency AS crr ON  money.CurrId = crr.CurrId " +
                $" WHERE moneydettype = 'DisCount' AND detid= '5' " +
                $" {nl} GROUP BY money.moneyid HAVING sm != 0) AS subSum" +
                $" ON subSum.moneyid = money.moneyid";
            }
            else if (InOutIdx == 5)
            {
                AddToInOutQuery = $" JOIN  (SELECT money.moneyid,ABS(SUM((moneypos-moneyneg)/money.CurrVal) )AS sm" +
                $" FROM moneydet JOIN money ON moneydet.moneyid = money.moneyid " +
                $" JOIN currency AS crr ON  money.CurrId = crr.CurrId " +
                $" WHERE (moneydettype = 'Checks' AND detid= '3') " +
                $"OR (moneydettype = 'ChecksP' AND detid= '7') " +
                $" {nl} GROUP BY money.moneyid HAVING sm != 0) AS subSum " +
                $"ON subSum.moneyid = money.moneyid";
            }
            else if (InOutIdx == 6)
            {
                AddToInOutQuery = $" JOIN  (SELECT money.moneyid,ABS(SUM((moneypos-moneyneg)/money.CurrVal) )AS sm" +
                $" FROM moneydet JOIN money ON moneydet.moneyid = money.moneyid " +
                $" JOIN currency AS crr ON  money.CurrId = crr.CurrId " +
                $" WHERE moneydettype in " +
                $" ('Cash','Checks', 'ChecksP') " +
                $" AND detid in ('1','3','7') " +
                $" {nl} GROUP BY money.moneyid HAVING sm != 0) AS subSum" +
                $" ON subSum.moneyid = money.moneyid";
            }
            var cmd1 = MySQLClass.cmd1;
            SetQueryParameter(cmd1, "@moneySearchNotes", SearchNotes);
            // Sales and sales-return invoices show their single line's value, while other kinds
            // sum their lines; both are converted by CurrVal and rounded to one decimal. For
            // invoices, the WHERE term keeps only dofaabox lines and, for those two kinds, line
            // type 1.
            cmd1.CommandText = $" SELECT money.MoneyId as '#', " +
                $" IF(MoneyType = 'ByHand','{Functions.getLangStr("ByHand")}','') as 'Type',{nl}" +
                $"MoneyType, " +
                $" IF(MoneyString LIKE 'سند قبض' || MoneyString LIKE 'سند صرف',CONCAT(MoneyString,' {Functions.getLangStr("Number")} ',TYPECNTR,' '),MoneyString) as 'Statement'{nl}{cols}, UserString as 'User', ProjectString as 'Project',{nl}" +
                $"{(string.IsNullOrWhiteSpace(AddToInOutQuery) ? "" : "subSum.sm as 'SubValue' ,")}{nl}" +
                $" round (IF(MoneyType = '{Enums.MoneyType.Invoice_S.ToString()}' " +
                $"        || MoneyType = '{Enums.MoneyType.Invoice_RB.ToString()}'" +
                $",(MoneyPos/money.CurrVal),Sum(MoneyPos/money.CurrVal)) , 1) as 'Value',{nl}" +
                $"crr.CurrString AS 'Currency',DATE_FORMAT(MoneyDate, '%Y-%m-%d') as 'Date',moneydet.theinvoiceid{nl}" +
                $"{(showNote ? ", moneynotes2 as 'Note'" : "")}{nl}" +
                $" ,money.CurrVal as '{Functions.getLangStr("CurrVal")}' {nl}" +
                $"{by} {nl}" +
                $" FROM money join projects on ProjectId = MoneyPrjId {nl}" +
                $" JOIN moneydet on money.MoneyId = moneydet.MoneyID {nl}" +
                $" JOIN users ON UserId = MoneyUserId {nl}" +
                $" JOIN currency AS crr ON  money.CurrId = crr.CurrId {nl}" +
                $" LEFT JOIN invoices as ii ON invoiceid = theinvoiceid {AddToInOutQuery}{nl}" +
                $"{Query}{nl}" +
                $" WHERE {Condition} IF(money.moneytype LIKE 'Invoice%',IF(moneydettype LIKE 'dofaabox%',TRUE,IF(money.moneytype LIKE 'Invoice_S' || money.moneytype LIKE 'Invoice_RB',moneydet.moneydettype = '1', moneydet.moneydettype = moneydet.moneydettype)),TRUE) AND money.isActive = 'Y' and monayHand != '***' {nl}" +
                $" {(InOutIdx == 1 ? $" AND money.moneytype = '{Enums.MoneyType.MoneyIn.ToString()}' " : (InOutIdx == 2 ? $" AND money.moneytype = '{Enums.MoneyType.MoneyOut.ToString()}' " : ""))}" +
                $" {(includeSearch ? $" AND DATE(MoneyDate) BETWEEN DATE('{start.ToString(HelperVars.DateTimeFormat)}') AND DATE('{end.ToString(HelperVars.DateTimeFormat)}') " : " ")}" +
                $"  {addCond}{nl}" + $" ";

            // An empty or 0 project or user means no filter on it.
            if (!ProjectId.Equals("") && !ProjectId.Equals("0"))
            {
                SetQueryParameter(cmd1, "@moneyProjectId", ProjectId);
                cmd1.CommandText += $" AND money.MoneyPrjId = @moneyProjectId {nl}";
            }
            // Each non-empty word of SearchNotes gets its own parameter. For example, 'rent may'
            // asks for moneynotes1 to contain both words, or moneynotes2 to contain both, or the
            // manual number to match the whole text.
            string[] Words1 = SearchNotes.Split(' ');
            SearchNotes = "";
            var where2 = "";
            var note1 = "moneynotes1";
            var note2 = "moneynotes2";
            string WordTmp = "";
            for (int i = 0; i < Words1.Length; i++)
            {
                if (Words1[i].Equals("")) continue;
                // Words that StringChange turns blank are dropped. Their index is still used up,
                // so parameter numbers can skip.
                WordTmp = FunctionsClass.StringChange(Words1[i]);
                if (!string.IsNullOrWhiteSpace(WordTmp))
                {
                    SetQueryParameter(cmd1, "@moneyNote" + i, WordTmp);
                    SearchNotes += $" {note1} like CONCAT('%', @moneyNote{i}, '%') and ";
                    where2 += $" {note2} like CONCAT('%', @moneyNote{i}, '%') and ";
                }
            }
            if (!string.IsNullOrWhiteSpace(SearchNotes))
            {
                // Cuts off the trailing 'and ' (four characters) that the loop leaves on each
                // list.
                SearchNotes = SearchNotes.Substring(0, SearchNotes.Length - 4);
                where2 = where2.Substring(0, where2.Length - 4);
                cmd1.CommandText += $" AND ( {SearchNotes} OR {where2} " +
                    $" {manual} )";
            }
            if (!UserId.Equals("") && !UserId.Equals("0"))
            {
                SetQueryParameter(cmd1, "@moneyUserId", UserId);
                cmd1.CommandText += $" AND MoneyUserId = @moneyUserId {nl}";
            }
            // A Conversion voucher is listed only when its id plus one equals its line's fileid.
            // All other kinds pass this term.
            cmd1.CommandText += $" AND IF(moneytype LIKE 'Conversion',money.moneyid + 1 = fileid,TRUE) {nl}";

            // For each invoice type whose See privilege is not T, rows of that type are excluded.
            // IFNULL keeps vouchers that have no invoice.
            cmd1.CommandText += ((HelperVars.PrivilegesTable["Invoices-SeeBuy"].ToString() == "T" ? "" :
            " AND IFNULL(ii.InvoiceType,'') <> 'Buy' ") + Environment.NewLine +
            ((HelperVars.PrivilegesTable["Invoices-SeeReturnBuy"].ToString() == "T" ? "" :
            " AND IFNULL(ii.InvoiceType,'') <> 'ReturnBuy' ")) + Environment.NewLine +
            ((HelperVars.PrivilegesTable["Invoices-SeeSell"].ToString() == "T" ? "" :
            " AND IFNULL(ii.InvoiceType,'') <> 'Sell' ")) + Environment.NewLine +
            ((HelperVars.PrivilegesTable["Invoices-SeeReturnSell"].ToString() == "T" ? "" :
            " AND IFNULL(ii.InvoiceType,'') <> 'ReturnSell' ")) + Environment.NewLine +
            ((HelperVars.PrivilegesTable["Invoices-SeeMachine"].ToString() == "T" ? "" :
            " AND IFNULL(ii.InvoiceType,'') <> 'Machine' ")) + Environment.NewLine);
            // Grouping by MoneyId gives one row per voucher, which the Sum in Value relies on.
            cmd1.CommandText += $" Group By money.MoneyId ORDER BY money.MoneyId DESC;{nl}";

            DataTable dt = new DataTable();

            try
            {
                MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
                await da.FillAsync(dt);
            }
            catch (Exception)
            {
            }
            return dt;
        }

        /// <summary>
        /// Returns the sum of MoneyPos as text formatted to one decimal, or '0.0' when nothing
        /// matches or the query fails. The account filter here is a correlated subquery, and
        /// moneyid can limit the sum to a comma-separated list of ids.
        /// </summary>
        public static string TotalInOutMoneyBetween(string Condition, string ProjectId, string UserId,
            int InOutIdx, DateTime start, DateTime end, string type,string moneyid)
        {
            string r = "0.0";
            string addCond = "";
            if (type.StartsWith("InOut") || type.StartsWith("All"))
            {
                if (type.Length > 5 && !type.Substring(5).Trim().Equals(""))
                {
                    // The subquery returns the parent id when the account type is 2, and the
                    // account id otherwise. LIMIT 1 keeps it to one value when several lines
                    // match.
                    var st = Accounts.RetreiveAccountType(type.Substring(5));
                    SetQueryParameter(MySQLClass.cmd1, "@moneyAccType", type.Substring(5).Trim());
                    addCond = $" AND IFNULL((SELECT { (int.Parse(st) != 2 ? " ac.accountid " : " ac.parentid ")}{Environment.NewLine}" + $" FROM moneydet AS d JOIN money AS m ON m.moneyid = d.moneyid {Environment.NewLine}"
                    + $" JOIN accounts AS ac ON ac.accountid = theaccountid {Environment.NewLine}"
                    + $" WHERE IF(m.moneytype LIKE 'Invoice%',d.moneydettype = '1',IF(m.moneytype = 'MoneyIn',d.detid = 1 ,d.detid = 2)) {Environment.NewLine}"
                    + $" AND (moneytype = 'Conversion' || m.moneytype = 'ByHand' || m.moneytype = 'MoneyIn' || m.moneytype = 'MoneyOut' || m.moneytype LIKE 'Invoice%') {Environment.NewLine}"
                    + $" AND m.moneyid = money.moneyid LIMIT 1),'') = @moneyAccType {Environment.NewLine}";
                }

            }
            var cmd1 = MySQLClass.cmd1;
            string moneyIdList = "";
            if (!string.IsNullOrWhiteSpace(moneyid))
            {
                // Each piece is trimmed of spaces and single quotes and bound as its own
                // parameter. For example, "'5', 7" gives @moneyInId0 = 5 and @moneyInId1 = 7.
                // Empty pieces are skipped.
                var ids = moneyid.Split(',');
                var names = new List<string>();
                for (int i = 0; i < ids.Length; i++)
                {
                    var id = ids[i].Trim().Trim('\'');
                    if (id.Length == 0) continue;
                    SetQueryParameter(cmd1, "@moneyInId" + i, id);
                    names.Add("@moneyInId" + i);
                }
                moneyIdList = string.Join(",", names);
            }
            // MySQL FORMAT returns text with thousands separators, so 1234.56 comes back as
            // '1,234.6'. The result is meant for display.
            cmd1.CommandText = $" SELECT IFNULL(FORMAT (Sum(MoneyPos) , 1),'0.0') as 'القيمة' "
                    + Environment.NewLine + $" FROM money JOIN projects on ProjectId = MoneyPrjId "
                    + Environment.NewLine + $" JOIN moneydet on money.MoneyId = moneydet.MoneyID "
                    + Environment.NewLine + $" JOIN users ON UserId = MoneyUserId "
                    + Environment.NewLine + $" JOIN currency AS crr ON money.CurrId = crr.CurrId "
                    + Environment.NewLine + $" WHERE {Condition} money.isActive = 'Y' AND monayHand != '***' "
                    + Environment.NewLine + $"{(string.IsNullOrWhiteSpace(moneyid) ? " " : $" AND money.moneyid IN ({moneyIdList}) ")}{Environment.NewLine}"
                    + $"{(InOutIdx == 1 ? $" AND money.moneytype = '{Enums.MoneyType.MoneyIn.ToString()}' " : (InOutIdx == 2 ? $" AND money.moneytype = '{Enums.MoneyType.MoneyOut.ToString()}' " : ""))}" 
                    + Environment.NewLine + $" AND DATE(MoneyDate) BETWEEN DATE('{start.ToString(HelperVars.DateTimeFormat)}') AND DATE('{end.ToString(HelperVars.DateTimeFormat)}') "
                    + Environment.NewLine + addCond
                    + Environment.NewLine;
            if (!ProjectId.Equals("") && !ProjectId.Equals("0"))
            {
                SetQueryParameter(cmd1, "@moneyProjectId", ProjectId);
                cmd1.CommandText += $" AND money.MoneyPrjId = @moneyProjectId {Environment.NewLine}";
            }
            if (!UserId.Equals("") && !UserId.Equals("0"))
            {
                SetQueryParameter(cmd1, "@moneyUserId", UserId);
                cmd1.CommandText += $" AND MoneyUserId = @moneyUserId {Environment.NewLine}";
            }

            MySqlDataReader dr = null;
            try
            {
                dr = MySQLClass.cmd1.ExecuteReader();
                if (dr.Read())
                    r = dr.GetValue<string>(0);
            }
            catch { }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
            return r;

        }

        /// <summary>
        /// Splits the same kind of total by detail type. Cash and DisCount keep their formatted
        /// sums, Checks and ChecksP are added together, and the return value is the sum of the
        /// three. Other detail types are left out. Every out value starts at '0.0', so a type with
        /// no rows stays at '0.0'.
        /// </summary>
        public static string TotalInOutMoneyBetween(string Condition, string ProjectId, string UserId,
           int InOutIdx, DateTime start, DateTime end, string type, out string cash,out string checks,out string discount)
        {
            string r = "0.0";
            string addCond = "";
            cash = discount = checks = "0.0";
            if (type.StartsWith("InOut") || type.StartsWith("All"))
            {
                if (type.Length > 5 && !type.Substring(5).Trim().Equals(""))
                {
                    SetQueryParameter(MySQLClass.cmd1, "@moneyAccType", type.Substring(5).Trim());
                    // Unlike the first overload, this subquery always compares the account id and
                    // has no LIMIT.
                    addCond = $" AND IFNULL((SELECT ac.accountid " +
                        $" FROM moneydet AS d JOIN money AS m ON m.moneyid = d.moneyid " +
                        $" JOIN accounts AS ac ON ac.accountid = theaccountid " +
                        $" WHERE IF(m.moneytype LIKE 'Invoice%',d.moneydettype = '1',IF(m.moneytype = 'MoneyIn',d.detid = 1 ,d.detid = 2)) " +
                        $" AND (m.moneytype = 'MoneyIn' || m.moneytype = 'MoneyOut' || m.moneytype LIKE 'Invoice%') " +
                        $" AND m.moneyid = money.moneyid),'') = @moneyAccType ";
                }
            }
            var cmd1 = MySQLClass.cmd1;
            cmd1.CommandText =
                            $" SELECT moneydettype, " +
                            $" IFNULL(FORMAT (SUM(MoneyPos) , 1),'0.0') AS 'القيمة' "
                    + $" FROM money join projects on ProjectId = MoneyPrjId "
                    + $" join moneydet on money.MoneyId = moneydet.MoneyID "
                    + $" JOIN users ON UserId = MoneyUserId "
                    + $" JOIN currency AS crr ON  money.CurrId = crr.CurrId "
                    + $" WHERE {Condition} "
                    + $" money.isActive = 'Y' and monayHand != '***' "

                    + $"{(InOutIdx == 1 ? $" AND money.moneytype = '{Enums.MoneyType.MoneyIn.ToString()}' " : (InOutIdx == 2 ? $" AND money.moneytype = '{Enums.MoneyType.MoneyOut.ToString()}' " : ""))}" + $" AND DATE(MoneyDate) BETWEEN DATE('{start.ToString(HelperVars.DateTimeFormat)}') AND DATE('{end.ToString(HelperVars.DateTimeFormat)}') "
                    + $"{addCond}";
            if (!ProjectId.Equals("") && !ProjectId.Equals("0"))
            {
                SetQueryParameter(cmd1, "@moneyProjectId", ProjectId);
                cmd1.CommandText += $" AND money.MoneyPrjId = @moneyProjectId ";
            }
            if (!UserId.Equals("") && !UserId.Equals("0"))
            {
                SetQueryParameter(cmd1, "@moneyUserId", UserId);
                cmd1.CommandText += $" AND MoneyUserId = @moneyUserId ";
            }
            // One row per detail type, so the loop below sees each type at most once.
            cmd1.CommandText += $" GROUP BY moneydettype;";
            MySqlDataReader dr = null;
            try
            {
                dr = MySQLClass.cmd1.ExecuteReader();
                double checksT = 0.0;
                while (dr.Read())
                {
                    var _type = dr.GetValue<string>(0);
                    if (_type == "Cash")
                    {
                        cash = dr.GetValue<string>(1);
                    }
                    else if (_type == "Checks" || _type == "ChecksP")
                    {
                        // Both check types add up into one figure. For example, Checks 200.0 and
                        // ChecksP 50.0 give checks '250'.
                        checksT += dr.GetDouble(1);
                    }
                    else if(_type == "DisCount")
                    {
                        discount = dr.GetValue<string>(1);
                    }
                }
                checks = checksT.ToString();
                // The total is parsed back from the strings. For example, cash 100.0, discount 5.0
                // and checks 250 give '355'. If a read or a parse fails, r stays '0.0', while the
                // out values keep what was read so far.
                r = (double.Parse(cash) + double.Parse(discount) + double.Parse(checks)).ToString();
            }
            catch { }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
            return r;

        }

        /// <summary>
        /// Returns the absolute difference between the positive and negative sides of one account's
        /// lines in vouchers of one type. For example, pos 300 and neg 500 give 200. It can be
        /// narrowed by detail type, voucher and date range. divide converts each line by its
        /// voucher's CurrVal first, and '0' is returned on failure.
        /// </summary>
        public static string TotalInOutMoney(
           string AccId, string type, string dettype = "", bool withcheck = false, bool divide = false, 
           string from = "", string to = "",string moneyid = "")
        {
            string r = "0";
            // The date range applies only when both ends are given, and from is reused to hold the
            // SQL fragment.
            if (!string.IsNullOrWhiteSpace(from) && !string.IsNullOrWhiteSpace(to))
            {
                SetQueryParameter(MySQLClass.cmd1, "@moneyFrom", from);
                SetQueryParameter(MySQLClass.cmd1, "@moneyTo", to);
                from = $" AND m.moneydate BETWEEN Date(@moneyFrom) AND Date(@moneyTo) ";
            }
            // Every parameter is set each time, even when its filter is left out of the query text
            // below.
            SetQueryParameter(MySQLClass.cmd1, "@moneyType", type);
            SetQueryParameter(MySQLClass.cmd1, "@moneyAccId", AccId);
            SetQueryParameter(MySQLClass.cmd1, "@moneyDetType", dettype);
            SetQueryParameter(MySQLClass.cmd1, "@moneyId", moneyid);
            // With withcheck false, only lines with checks = '0' count. A sum with no rows comes
            // back as 0 through IFNULL.
            MySQLClass.cmd1.CommandText = $" SELECT "
                    + $" IFNULL(ABS(SUM(mdet.moneypos {(divide ? " / m.currval " : "")})-SUM(mdet.moneyneg {(divide ? " / m.currval " : "")})),0) " + " " + Environment.NewLine
                    + $" FROM money as m join moneydet as mdet " + " " + Environment.NewLine
                    + $" ON m.moneyid = mdet.moneyid " + " " + Environment.NewLine
                    + $" WHERE " + " " + Environment.NewLine
                    + $" m.moneytype = @moneyType " + " " + Environment.NewLine
                    + $" AND mdet.theaccountid = @moneyAccId "
                    + $"{(string.IsNullOrWhiteSpace(dettype) ? " " : $" AND moneydettype = @moneyDetType ")}"
                    + $"{(string.IsNullOrWhiteSpace(moneyid) ? " " : $" AND m.moneyid = @moneyId ") }"
                    + $"{(withcheck ? " " : $" AND checks ='0' ")}"
                    + $"{from}"
                    + $" ; ";

            MySqlDataReader dr = null;
            try
            {
                dr = MySQLClass.cmd1.ExecuteReader();
                if (dr.Read())
                {
                    r = dr.GetValue<string>(0);
                }
            }
            catch { }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
            return r;
        }

        /// <summary>
        /// The same total as TotalInOutMoney, but over all accounts grouped by the account's
        /// EmployeeId. It returns employee id to amount, and an empty dictionary on failure or when
        /// nothing matches.
        /// </summary>
        public static Dictionary<string,double> TotalInOutMoneyEmpId(
          string type, string dettype = "", bool withcheck = false, bool divide = false,
          string from = "", string to = "", string moneyid = "")
        {
            Dictionary<string,double> r = new Dictionary<string,double>();
            if (!string.IsNullOrWhiteSpace(from) && !string.IsNullOrWhiteSpace(to))
            {
                SetQueryParameter(MySQLClass.cmd1, "@moneyFrom", from);
                SetQueryParameter(MySQLClass.cmd1, "@moneyTo", to);
                from = $" AND m.moneydate BETWEEN Date(@moneyFrom) AND Date(@moneyTo) ";
            }
            SetQueryParameter(MySQLClass.cmd1, "@moneyType", type);
            SetQueryParameter(MySQLClass.cmd1, "@moneyDetType", dettype);
            SetQueryParameter(MySQLClass.cmd1, "@moneyId", moneyid);
            MySQLClass.cmd1.CommandText = $" SELECT acc.EmployeeId,"
                    + $" IFNULL(ABS(SUM(mdet.moneypos {(divide ? " / m.currval " : "")})-SUM(mdet.moneyneg {(divide ? " / m.currval " : "")})),0) " + " " + Environment.NewLine
                    + $" FROM money as m join moneydet as mdet " + " " + Environment.NewLine
                    + $" ON m.moneyid=mdet.moneyid " + " " + Environment.NewLine
                    + $" JOIN accounts AS acc " + " " + Environment.NewLine
                    + $" ON mdet.theaccountid = acc.accountid " + " " + Environment.NewLine
                    + $" WHERE " + " " + Environment.NewLine
                    + $" m.moneytype = @moneyType "
                    + $"{(string.IsNullOrWhiteSpace(dettype) ? " " : $" AND moneydettype = @moneyDetType ")}"
                    + $"{(string.IsNullOrWhiteSpace(moneyid) ? " " : $" AND m.moneyid = @moneyId ")}"
                    + $"{(withcheck ? " " : $" AND checks ='0' ")}" + " " + Environment.NewLine
                    + $"{from}"
                    + $" Group By acc.EmployeeId; ";
            MySqlDataReader dr = null;
            try
            {
                dr = MySQLClass.cmd1.ExecuteReader();
                while (dr.Read())
                {
                    // After Group By each employee id arrives once, so the update branch only
                    // covers a repeated key.
                    if (r.ContainsKey(dr.GetValue<string>(0)))
                    {
                        r[dr.GetValue<string>(0)] = dr.GetDouble(1);
                    }
                    else
                    {
                        r.Add(dr.GetValue<string>(0), dr.GetDouble(1));
                    }
                }
            }
            catch { }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
            return r;
        }


        /// <summary>
        /// Sums one account's lines outside a period. Each given bound adds its own condition: from
        /// keeps dates before it, and to keeps dates after it. An empty type drops the type filter.
        /// </summary>
        public static string PrevMoney(
          string AccId, string type, string from, string to, bool withcheck = false, bool divide = false,
          bool RemoveInvoices = false)
        {
            // Starts empty, unlike the other totals, so a failed query returns ''.
            string r = "";
            if (!string.IsNullOrWhiteSpace(to))
            {
                SetQueryParameter(MySQLClass.cmd1, "@moneyTo", to);
                to = $" AND date(m.moneydate) > Date(@moneyTo) ";
            }
            if (!string.IsNullOrWhiteSpace(from))
            {
                SetQueryParameter(MySQLClass.cmd1, "@moneyFrom", from);
                from = $" AND date(m.moneydate) < Date(@moneyFrom) ";
            }
            SetQueryParameter(MySQLClass.cmd1, "@moneyType", type);
            SetQueryParameter(MySQLClass.cmd1, "@moneyAccId", AccId);
            MySQLClass.cmd1.CommandText = $" SELECT "
                    + $" IFNULL(ABS(SUM(mdet.moneypos {(divide ? " / m.currval " : "")})-SUM(mdet.moneyneg {(divide ? " / m.currval " : "")})),0) " + " " + Environment.NewLine
                    + $" FROM money as m join moneydet as mdet " + " " + Environment.NewLine
                    + $" ON m.moneyid = mdet.moneyid " + " " + Environment.NewLine
                    + $" WHERE "
                    + $"{(type != "" ? $" m.moneytype = @moneyType AND " : " ")}"
                    + $" mdet.theaccountid = @moneyAccId "
                    + $"{(withcheck ? " " : $" AND checks ='0' ")}"
                    + $"{from}{to}"
                    + $" ; ";

            MySqlDataReader dr = null;
            try
            {
                dr = MySQLClass.cmd1.ExecuteReader();
                if (dr.Read())
                {
                    r = dr.GetValue<string>(0);
                }
            }
            catch { }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
            return r;
        }

        /// <summary>
        /// Loads the detail lines of this voucher's MoneyId from the named table, optionally for
        /// one log id.
        /// </summary>
        private List<MoneyDet> retreiveMoneyDetList(MySqlCommand cmd1, string Table1 = "moneydet",long logid = 0)
        {
            return MoneyDet.retreiveMoneyDetList(MoneyId, cmd1, Table1, logid);
        }
        /// <summary>
        /// Loads the checks of this voucher's MoneyId from the named table, optionally for one log
        /// id.
        /// </summary>
        private List<Check> RetreiveCheckList(MySqlCommand cmd1, string table = "checksdet",long logid = 0)
        {
            return Check.GetChecksByMoneyID(MoneyId, cmd1, table, logid);
        }

        public void AddDetail(MoneyDet det)
        {
            // The detail takes the voucher's MoneyId as it is at this moment. A later change to
            // MoneyId is not carried over here.
            det.MoneyId = this.MoneyId;
            MoneyDetailList.Add(det);
        }

        /// <summary>
        /// Finds the first voucher whose lines reference the invoice and loads it with
        /// retreiveMoney, or returns null when none does. The table names select which tables are
        /// read. logid &gt; 0 restricts the search to that log id, and justinv keeps only Invoice
        /// vouchers. With no command given, the shared one is used.
        /// </summary>
        public static Money getMoneyFromInvoiceId(
            long invoiceId, MySqlCommand cmd1 = null, string Table1 = "money",
            string Table2 = "moneydet", long logid = 0,bool justinv = true)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            Money m = null;
            cmd1.CommandText = $" SELECT DISTINCT {Table2}.moneyid " +
                $" FROM {Table1} JOIN {Table2} ON {Table1}.moneyid = {Table2}.moneyid " +
                $" WHERE {Table2}.theInvoiceId = {invoiceId.ToString()} " +
                $"{(logid > 0 ? $" AND {Table1}.logid = '{logid.ToString()}' " : " ")} " +
                $"{(justinv ? $" AND {Table1}.moneytype LIKE 'Invoice%' " : "")}" +
                $" Limit 1";

            // Errors here are not caught. The reader is closed before retreiveMoney runs because
            // that call reuses the same command and connection.
            MySqlDataReader dr = cmd1.ExecuteReader();
            if (dr.Read())
            {
                // Despite the name, this holds the money id that the query selected.
                long UserId = dr.GetInt64(0);
                dr.Close();
                m = retreiveMoney(UserId, cmd1, Table1, Table2, logid);
            }
            else
            {
                dr.Close();
            }
            return m;
        }
    }
}
