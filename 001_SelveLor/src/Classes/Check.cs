/*
 * Stores, moves and reports bank checks held in the checksdet table. The same data also drives
 * joins against moneydet, money, accounts, currency and banks. A Check object mirrors one
 * checksdet row. Insert, Update and the delete methods write rows, and the static readers turn
 * rows back into Check objects, DataTables or delimited strings. When a check first enters, its
 * row points its RefId at its own CheckId, and every later movement row points its RefId back at
 * that root row. Many queries therefore pair a row with its root through RefId. Almost every
 * method overwrites CommandText on the shared static cmd1 and opens a reader on it, so calls must
 * run one at a time and each reader must be closed before the next command runs.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using static SelveLor.Classes.Database.MySQLClass;
using static SelveLor.Global.Functions;
using static SelveLor.Welcome.Globals.FunctionsClass;
using static SelveLor.Welcome.Globals.GlobalVars;
using static SelveLor.Global.Vars;
using SelveLor.Welcome.Globals;

namespace SelveLor.Classes
{
    /// <summary>
    /// One checksdet row in memory. The row readers fill these properties by ordinal in table
    /// column order: CheckId, MoneyId, Status, CheckDate, CheckValue, ChID, BankId, CheckString,
    /// CheckNote, CheckBack, BranchBank, Returned, AccountOwnerNo, RefId. Adding or reordering
    /// table columns shifts every reader that reads by position.
    /// </summary>
    [Serializable]
    public class Check : ICloneable
    {
        public string RowId { get; set; }
        public long CheckId { get; set; }
        /// <summary>
        /// MoneyId has no public setter. Insert assigns it from its argument, and the row readers
        /// assign it from column 1. Update, UpdateSp and Update(long) all write the field's current
        /// value back.
        /// </summary>
        protected long _MoneyId; public long MoneyId { get { return _MoneyId; } }
        public string Status { get; set; }
        public DateTime CheckDate { get; set; }
        public double CheckValue { get; set; }
        public string ChID { get; set; }
        public int BankId { get; set; }
        public string CheckString { get; set; }
        public string CheckNote { get; set; }
        public string CheckBack { get; set; }
        /// <summary>
        /// RefId holds the CheckId of the root row this row belongs to. Insert makes a plain new
        /// check its own root. Update(long) and the row readers set it directly, and Delete and
        /// DeleteCheckList follow it to restore the root's status.
        /// </summary>
        protected long _RefId; public long RefId { get { return _RefId; } }
        public string BranchBank { get; set; }
        public string Returned { get; set; }
        public string AccountOwnerNo { get; set; }
        /// <summary>
        /// Insert reads these three flags to choose which closing status it writes onto the
        /// existing row before adding the new one. When all three are false, Insert also makes the
        /// new row self-referencing.
        /// </summary>
        public bool IsCheckIn { get; set; }
        public bool IsCheckMove { get; set; }
        public bool IsOutCheck { get; set; }
        /// <summary>
        /// DefRefId is the value Updaterefid writes into the RefId column. The RefId property is
        /// not changed by that call.
        /// </summary>
        public long DefRefId;
        public long DefCheckId;
        public long defrefid1;
        public bool Del;
        public string ChecksSourceImageName { get; set; }
        /// <summary>
        /// LogCurrValue is filled only when rows are read from a log table, that is when
        /// GetChecksByMoneyID is called with a nonzero logid.
        /// </summary>
        public double LogCurrValue { get; set; }
        public string AccId { get; set; }
        public System.Drawing.Image Image_Front { get; set; }
        public System.Drawing.Image Image_Back { get; set; }
        /// <summary>
        /// New checks default to today's date and to no movement flags. Returned and BranchBank
        /// start as empty strings, so Insert writes '' for them and the string comparisons on
        /// Returned in the queries meet a value instead of NULL.
        /// </summary>
        public Check()
        {
            CheckDate = DateTime.Now;
            DefRefId = 0;
            DefCheckId = 0;
            IsCheckIn = false;
            IsCheckMove = false;
            IsOutCheck = false;
            IsOutCheck = false;
            Returned = "";
            BranchBank = "";
        }
        /// <summary>
        /// MemberwiseClone makes a shallow copy. Strings and value fields are copied, while
        /// Image_Front and Image_Back stay shared references between the original and the clone.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Null becomes an empty string. Any other value goes through MySqlHelper.EscapeString,
        /// which escapes quotes and backslashes, so the result only stays inside its literal when
        /// the caller places it between single quotes as every call here does.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Empties checksdet and resets its auto-increment in one multi-statement command, so the
        /// next Insert receives CheckId 1. A MySqlException is swallowed and reported as false.
        /// </summary>
        public static bool DeleteAll()
        {
            try
            {
                cmd1.CommandText = "DELETE FROM checksdet;ALTER TABLE checksdet AUTO_INCREMENT = 1;";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// Adds this check as a new row under the given money id and replaces CheckId with the id
        /// the server assigns. Before inserting, it may close the status of the row it was loaded
        /// from. A MySqlException anywhere in the sequence returns false, and by then the closing
        /// step may already have run.
        /// </summary>
        public bool Insert(long moneyId)
        {
            try
            {
                // The money id is stored before the INSERT text is built, because that statement
                // reads the MoneyId property.
                _MoneyId = moneyId;
                // The branches are tested in order: a move flag wins over the out flag, and both
                // win over a plain "In" status. Each one writes a closed status onto the row whose
                // CheckId this object still carries. Example: a check loaded as row 57 with Status
                // "In" and no flags sets row 57 to InClosed, then inserts a new "In" row.
                if (IsCheckMove)
                {
                    setval(cmd1, "status", CheckDetailStatus.InClosed.ToString(), "checksdet", "CheckId", CheckId + "", true);
                }
                else if (IsOutCheck)
                {
                    setval(cmd1, "status", CheckDetailStatus.OutClosed.ToString(), "checksdet", "CheckId", CheckId + "", true);
                }
                else if (Status == CheckDetailStatus.In.ToString())
                {
                    setval(cmd1, "status", CheckDetailStatus.InClosed.ToString(), "checksdet", "CheckId", CheckId + "", true);
                }
                // The INSERT passes NULL for the auto-increment CheckId and lists the values in
                // table column order. Because SELECT LAST_INSERT_ID() runs in the same batch on
                // the same connection, ExecuteScalar returns the new row's id, since the INSERT
                // yields no result set.
                cmd1.CommandText = "START TRANSACTION;";
                // CheckDate is written with DateOnlyFormat, so any time of day is not stored.
                // Numeric fields are concatenated unquoted and text fields are escaped inside
                // quotes.
                cmd1.CommandText += "INSERT INTO checksdet VALUES (NULL," + MoneyId + ",'" + EscapeSql(Status) + "','" + CheckDate.ToString(DateOnlyFormat) + "'," + CheckValue + ",'" + EscapeSql(ChID) + "'," + BankId + ",'" + EscapeSql(CheckString) + "','" + EscapeSql(CheckNote) + "','" + EscapeSql(CheckBack) + "','" + EscapeSql(BranchBank) + "','" + EscapeSql(Returned) + "','" + EscapeSql(AccountOwnerNo) + "'," +
                    RefId + ");";
                cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // From here on this object refers to the newly inserted row, not the one it was
                // loaded from.
                CheckId = Convert.ToInt64(cmd1.ExecuteScalar());
                // The transaction opened in the batch above is committed by a separate command on
                // the same connection.
                cmd1.CommandText = "COMMIT;";
                cmd1.ExecuteNonQuery();

                // When SaveQueries is set, the command text held at this moment is handed to
                // SaveLogQueries.
                if (SaveQueries)
                {
                    Functions.SaveLogQueries(cmd1.CommandText);
                }
                // A check added without any movement flag becomes its own root. Example: the
                // insert returns id 57, so RefId becomes 57 and Update writes that back.
                // GetOutCheckByRefId later skips this row through its checkid != RefId condition.
                if (!IsCheckIn && !IsCheckMove && !IsOutCheck)
                {
                    _RefId = CheckId;
                    Update();
                }
                // True is returned once the insert has committed; the result of the follow-up
                // Update is not checked.
                return true;
            }
            catch (MySqlException) { }
            return false;
        }
        /// <summary>
        /// Sets the RefId column of row CheckId to DefRefId. The ids are quoted as strings and
        /// MySQL compares them numerically. Failure returns false.
        /// </summary>
        public bool Updaterefid()
        {
            try
            {
                cmd1.CommandText = "UPDATE checksdet SET RefId = '" + DefRefId + "' WHERE CheckId = '" + CheckId + "';";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }
        /// <summary>
        /// Rewrites every column of row CheckId from this object's current values inside one
        /// transaction. If CheckId matches no row, the UPDATE changes nothing and the method still
        /// returns true.
        /// </summary>
        public bool Update()
        {
            try
            {
                cmd1.CommandText = "START TRANSACTION;";
                // The UPDATE writes RefId and MoneyId through their properties, so values set on
                // the backing fields by Insert or Update(long) are the ones saved.
                cmd1.CommandText += "UPDATE checksdet SET MoneyId = '" + MoneyId + "',Status = '" + EscapeSql(Status) + "',CheckDate = '" + CheckDate.ToString(DateOnlyFormat) + "',CheckValue = '" + CheckValue + "',ChID = '" + EscapeSql(ChID) + "',BankId = '" + BankId + "',CheckString = '" + EscapeSql(CheckString) + "',CheckNote = '" + EscapeSql(CheckNote) + "',CheckBack = '" + EscapeSql(CheckBack) + "',BranchBank = '" + EscapeSql(BranchBank) + "',Returned = '" + EscapeSql(Returned) + "',AccountOwnerNo = '" + EscapeSql(AccountOwnerNo) + "',RefId = '" + RefId +
                    "' WHERE CheckId = '" + CheckId + "';";
                cmd1.CommandText += "COMMIT;";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }
        /// <summary>
        /// Updates only the bank, note, back, returned and branch columns. Status, value, date,
        /// owner number and the RefId link are left as stored.
        /// </summary>
        public bool UpdateSp()
        {
            try
            {
                cmd1.CommandText = "START TRANSACTION;";
                cmd1.CommandText += "UPDATE checksdet SET BankId = '" + BankId + "',CheckNote = '" + EscapeSql(CheckNote) + "',CheckBack = '" + EscapeSql(CheckBack)
                    + "',Returned = '" + EscapeSql(Returned) + "',BranchBank = '" + EscapeSql(BranchBank)
                    + "'  WHERE CheckId = '" + CheckId + "';";
                cmd1.CommandText += "COMMIT;";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// Saves this check under moneyId. An unsaved check is inserted. An "In" check saved under
        /// a money id ending in 2 is linked to, or split from, its movement row. Every other case
        /// is a plain full-row update.
        /// </summary>
        public bool Update(long moneyId)
        {
            try
            {
                // A CheckId of zero or below means the object has never been saved, so it is
                // inserted instead. Insert's own result is not passed on.
                if (CheckId <= 0)
                {
                    Insert(moneyId);
                    return true;
                }

                // The special path applies only when the money id's last digit is 2. Example:
                // moneyId 42 gives 42 % 10 = 2 and enters it, while 47 gives 7 and skips to the
                // plain update.
                if (Status == CheckDetailStatus.In.ToString() && moneyId % 10 == 2)
                {
                    // GetOutCheckByRefId never returns null here; it returns a blank Check with
                    // CheckId 0 when no row qualifies. The CheckId > 0 test is what tells found
                    // from not found.
                    var outCheck = GetOutCheckByRefId(CheckId);
                    if (outCheck != null && outCheck.CheckId > 0)
                    {
                        // When another row already points at this check, that row becomes "In"
                        // under this check as root and is saved. This row is then set to InClosed
                        // as its own root and saved by the full UPDATE below, which writes the
                        // MoneyId property rather than the moneyId argument.
                        outCheck.Status = CheckDetailStatus.In.ToString();
                        outCheck._RefId = CheckId;
                        outCheck.Update();
                        this._RefId = CheckId;
                        this.Status = CheckDetailStatus.InClosed.ToString();
                    }
                    else
                    {
                        // When no other row points at this check, a new "In" row is inserted under
                        // a money id whose last digit is forced to 2. Example: 47 / 10 * 10 + 2 =
                        // 42, and 123 gives 122. Insert's "In" branch closes this row first. The
                        // method returns before any UPDATE runs.
                        if (Status.Equals("In"))
                        {
                            this.Status = CheckDetailStatus.In.ToString();
                            this.Insert(moneyId / 10 * 10 + 2);
                        }
                        return true;
                    }
                }


                // This is the general case: the whole row is rewritten exactly as Update() does.
                cmd1.CommandText = "START TRANSACTION;";
                cmd1.CommandText += "UPDATE checksdet SET MoneyId = '" + MoneyId + "',Status = '" + EscapeSql(Status) + "',CheckDate = '" + CheckDate.ToString(DateOnlyFormat) + "',CheckValue = '" + CheckValue + "',ChID = '" + EscapeSql(ChID) + "',BankId = '" + BankId + "',CheckString = '" + EscapeSql(CheckString) + "',CheckNote = '" + EscapeSql(CheckNote) + "',CheckBack = '" + EscapeSql(CheckBack) + "',BranchBank = '" + EscapeSql(BranchBank) + "',Returned = '" + EscapeSql(Returned) + "',AccountOwnerNo = '" + EscapeSql(AccountOwnerNo) + "',RefId = '" + RefId + "' WHERE CheckId = '" + CheckId + "';";
                cmd1.CommandText += "COMMIT;";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { return false; }
        }

        /// <summary>
        /// Deletes the row with the given id in string form. This object's own fields are neither
        /// read nor cleared, and any failure returns false.
        /// </summary>
        public bool DeleteNonStatic(string checkId)
        {
            try
            {
                cmd1.CommandText = "DELETE FROM checksdet WHERE CheckId = '" + EscapeSql(checkId) + "';";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception) { }
            return false;
        }
        /// <summary>
        /// Deletes one row. If that row has status Out, the row named by its RefId is first set
        /// back to "In". Example: deleting row 90 with RefId 57 sets row 57 to In, then removes row
        /// 90. A missing row comes back from GetCheckByCheckId as a blank Check with null Status,
        /// so only the DELETE runs.
        /// </summary>
        public static bool Delete(long checkId)
        {
            try
            {
                var check = GetCheckByCheckId(checkId);
                if (check != null)
                {
                    if (check.Status == CheckDetailStatus.Out.ToString())
                    {
                        cmd1.CommandText = "UPDATE checksdet SET Status = '" + CheckDetailStatus.In.ToString() + "' WHERE checkId = " + check.RefId + ";";
                        cmd1.ExecuteNonQuery();
                    }
                }
                cmd1.CommandText = "DELETE FROM checksdet WHERE CheckId = " + checkId + ";";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception) { }
            return false;
        }
        /// <summary>
        /// Returns the total value of incoming checks for an account as a string, converted into
        /// the account's currency. With Flag it also returns the matching check ids after a bar,
        /// for example "150|7,9". Dfrom sets the exclusive lower bound on check date; without it,
        /// the bound is three days before today. Query failures leave the affected part empty.
        /// </summary>
        public static string getSumChecksAcc(string AccountId, bool Flag = false, string ExcludeMe = "", string Dfrom = "")
        {
            string res = "";
            // The default bound is evaluated by the server as today minus three days. A supplied
            // Dfrom is passed through DATE().
            string dfrom1 = " ADDDATE(DATE(NOW()),-3) ";
            if (!String.IsNullOrWhiteSpace(Dfrom))
            {
                dfrom1 = " DATE('" + EscapeSql(Dfrom) + "') ";
            }
            MySqlDataReader Reader = null;
            // The sum query runs only when AccountId is not the empty string. In its WHERE clause,
            // a non-blank AccountId filters to that account. Otherwise a non-blank ExcludeMe list
            // is inserted raw into NOT IN, and otherwise no account filter is applied.
            if (AccountId != "")
            {
                try
                {
                    // Each money currency group is converted before the outer sum. A defCurr of 0
                    // counts as currency 1. For account currency 1, raw CheckValue is summed. When
                    // the money currency equals the account currency, CheckValue / CurrVal is
                    // summed. Otherwise that result is also divided by the account currency's
                    // rate. Example: 300 at CurrVal 3 in the account's own currency 2 contributes
                    // 100.
                    cmd1.CommandText = " SELECT IFNULL(SUM(mpos),0) FROM ( SELECT  " + Environment.NewLine + " IF(IF(acc.defCurr =0,1,acc.defCurr) = 1,IFNULL(SUM(chk.CheckValue),0),IF(m.CurrId = IF(acc.defCurr =0,1,acc.defCurr) ,IFNULL(SUM(chk.CheckValue/m.CurrVal),0), " + Environment.NewLine + " IFNULL(SUM(chk.CheckValue/m.CurrVal)/curr.CurrVal,0))) AS MPos " + Environment.NewLine +
                        " FROM money AS m JOIN moneydet AS d ON d.MoneyId = m.MoneyId " + Environment.NewLine +
                        " JOIN accounts AS acc ON acc.AccountId = d.theaccountid " + Environment.NewLine +
                        " JOIN currency AS curr ON curr.CurrId = IF(acc.DefCurr =0,1,acc.DefCurr) " + Environment.NewLine +
                        " JOIN checksdet AS chk ON d.checks = chk.moneyid " + Environment.NewLine +
                        " WHERE " + (!String.IsNullOrWhiteSpace(AccountId) ? " d.theAccountId = '" + EscapeSql(AccountId) + "' AND " : (!String.IsNullOrWhiteSpace(ExcludeMe) ? " d.theAccountId NOT IN (" + ExcludeMe + ") AND " : " ")) + " d.checks != 0 AND d.moneyneg !=0 " + Environment.NewLine +
                        " AND m.MoneyType = '" + MoneyType.MoneyIn.ToString() + "' AND DATE(chk.CheckDate) > " + dfrom1 + " " + Environment.NewLine +
                        " GROUP BY m.CurrId " + Environment.NewLine +
                        " ORDER BY m.MoneyDate ASC ) AS a;";
                    Reader = cmd1.ExecuteReader();
                    // The IFNULL wrapper makes the outer query return one row holding 0 when
                    // nothing matches, so res becomes "0" rather than staying empty.
                    if (Reader.Read())
                    {
                        res = Reader.GetValue<String>(0);
                    }
                }
                catch (Exception) { }
                finally { if (Reader != null) { Reader.Close(); } }
            }
            // The id list uses the same joins and filters as the sum, but it runs even when
            // AccountId is empty. In that case res starts as "" and the result begins with the
            // bar.
            if (Flag)
            {
                try
                {
                    cmd1.CommandText = " SELECT Checkid " + Environment.NewLine +
                        " FROM money AS m JOIN moneydet AS d ON d.MoneyId = m.MoneyId " + Environment.NewLine +
                        " JOIN accounts AS acc ON acc.AccountId = d.theaccountid " + Environment.NewLine +
                        " JOIN currency AS curr ON curr.CurrId = IF(acc.DefCurr =0,1,acc.DefCurr) " + Environment.NewLine +
                        " JOIN checksdet AS chk ON d.checks = chk.moneyid " + Environment.NewLine +
                        " WHERE " + (!String.IsNullOrWhiteSpace(AccountId) ? " d.theAccountId = '" + EscapeSql(AccountId) + "' AND " : (!String.IsNullOrWhiteSpace(ExcludeMe) ? " d.theAccountId NOT IN (" + ExcludeMe + ") AND " : " ")) + " d.checks != 0 AND d.moneyneg !=0 " + Environment.NewLine +
                        " AND m.MoneyType = '" + MoneyType.MoneyIn.ToString() + "' AND DATE(chk.CheckDate) > " + dfrom1 + "  " + Environment.NewLine +
                        " ;" + Environment.NewLine;
                    Reader = cmd1.ExecuteReader();
                    // The bar is appended before reading. Each id is followed by a comma, and the
                    // last comma is trimmed below. Example: ids 7 and 9 give "150|7,9", and no ids
                    // give "150|".
                    res = res + "|";
                    while (Reader.Read())
                    {
                        res = res + Reader.GetValue<String>(0) + ",";
                    }
                    // res always holds at least the bar here, so indexing its last character is in
                    // range. A trailing bar means no ids were read, and then nothing is trimmed.
                    if (res[res.Length - 1] != '|')
                    {
                        res = res.Substring(0, res.Length - 1);
                    }
                }
                catch (Exception) { }
                finally { Reader.Close(); }
            }
            return res;
        }
        /// <summary>
        /// Counts checks with status str that fall due from today through three days ahead, and
        /// returns the count as a string. For "In" it counts rows on the receiving side. For any
        /// other status it counts paying-side rows whose MoneyId ends in 1. The self-join on RefId
        /// drops rows whose root row no longer exists.
        /// </summary>
        public static string getChecksInCount(string str, string AccId)
        {
            string cnt = "";
            cmd1.CommandText = " SELECT COUNT(cd.CheckId)  FROM checksdet AS cd JOIN moneydet AS d ON cd.moneyId = d.checks " +
                " JOIN checksdet AS cd1 ON cd.RefId = cd1.CheckId " +
                " WHERE  " +
                (str.Equals(CheckDetailStatus.In.ToString()) ? " d.MoneyPos != '0' " : " d.MoneyNeg != '0' AND cd.MoneyId%10 = 1 ") +
                (String.IsNullOrWhiteSpace(AccId) ? " " : " AND  d.theAccountId = '" + EscapeSql(AccId) + "' ") +
                " AND cd.Status = '" + EscapeSql(str) + "'  AND DATE(cd.CheckDate) BETWEEN DATE(NOW()) AND DATE(ADDDATE(NOW(),3)); ";
            // Parameters left on the shared command by earlier callers are cleared before it
            // executes. The text here is fully concatenated, so it uses none.
            cmd1.Parameters.Clear();

            var Reader = cmd1.ExecuteReader();
            if (Reader.Read())
            {
                cnt = Reader.GetValue<String>(0);
            }
            Reader.Close();
            return cnt;
        }
        /// <summary>
        /// Same count and side rules as getChecksInCount, but filtered by the money date from
        /// `from` through `to` inclusive instead of the due-date window. No account filter is
        /// applied.
        /// </summary>
        public static string getChecksInByDateCount(string str, string from, string to)
        {
            string cnt = "";
            cmd1.CommandText = " SELECT COUNT(cd.CheckId)  FROM checksdet AS cd JOIN moneydet AS d ON cd.moneyId = d.checks " +
                " JOIN checksdet AS cd1 ON cd.RefId = cd1.CheckId " +
                " JOIN money as m ON m.moneyid = d.moneyid " +
                " WHERE  " +
                (str.Equals(CheckDetailStatus.In.ToString()) ? " d.MoneyPos != '0' " : " d.MoneyNeg != '0' AND cd.MoneyId%10 = 1 ") +
                " AND cd.Status = '" + EscapeSql(str) + "' AND DATE(m.moneydate) >= DATE('" + EscapeSql(from) + "') AND DATE(m.moneydate) <= DATE('" + EscapeSql(to) + "'); ";
            cmd1.Parameters.Clear();

            var Reader = cmd1.ExecuteReader();
            if (Reader.Read())
            {
                cnt = Reader.GetValue<String>(0);
            }
            Reader.Close();
            return cnt;
        }
        /// <summary>
        /// Loads checks of the given status held by AccId and groups them by a key built from four
        /// columns: root holder account, current account, currency id and currency rate. Example
        /// key: "1201,1305,1,1". For "In" the current side is positive and the root side negative;
        /// for other statuses both sides are reversed and MoneyId must end in 1. Read errors are
        /// swallowed and leave whatever was grouped so far.
        /// </summary>
        public static Dictionary<string, List<Check>> GetCheckInOut(string Status, string AccId)
        {
            MySqlDataReader Reader = null;
            var res = new Dictionary<string, List<Check>>();
            cmd1.CommandText = "SELECT ac.Accountid,ac1.accountid,m.currid,m.currval,cd.* " + Environment.NewLine +
                "FROM checksdet AS cd  " + Environment.NewLine +
                "JOIN moneydet AS d ON cd.moneyId = d.checks " + Environment.NewLine +
                "JOIN money AS m ON m.moneyid = d.moneyid " + Environment.NewLine +
                "JOIN accounts AS ac1 ON ac1.AccountId = d.theAccountId  " + Environment.NewLine +
                "JOIN checksdet AS cd1 ON cd.RefId = cd1.CheckId  " + Environment.NewLine +
                "JOIN moneydet AS d1 ON cd1.MoneyId = d1.Checks  " + Environment.NewLine +
                "JOIN accounts AS ac ON ac.AccountId = d1.theAccountId  " + Environment.NewLine +
                "WHERE " + (Status == CheckDetailStatus.In.ToString() ? " d.MoneyPos != '0' AND d1.MoneyNeg != '0' " : " d.MoneyNeg != '0' AND d1.MoneyPos != '0' AND cd.MoneyId%10 = 1 ")
                + "  AND d.theAccountId = '" + EscapeSql(AccId) + "' AND cd.Status = '" + EscapeSql(Status) + "' " +
              "; ";
            try
            {
                Reader = cmd1.ExecuteReader();
                string tempid = "";
                while (Reader.Read())
                {
                    Check check = new Check();
                    // The four key columns come before cd.*, so the checksdet fields start at
                    // ordinal 4 and follow table column order from there.
                    int k = 4;
                    check.CheckId = Reader.GetInt64(k++);
                    check._MoneyId = Reader.GetInt64(k++);
                    check.Status = Reader.GetValue<String>(k++);
                    check.CheckDate = Reader.GetDateTime(k++);
                    check.CheckValue = Reader.GetDouble(k++);
                    check.ChID = Reader.GetValue<String>(k++);
                    check.BankId = Reader.GetInt32(k++);
                    check.CheckString = Reader.GetValue<String>(k++);
                    check.CheckNote = Reader.GetValue<String>(k++);
                    check.CheckBack = Reader.GetValue<String>(k++);
                    check.BranchBank = Reader.GetValue<String>(k++);
                    check.Returned = Reader.GetValue<String>(k++);
                    check.AccountOwnerNo = Reader.GetValue<String>(k++);
                    check._RefId = Reader.GetInt64(k++);
                    // Rows with the same four values share one list. Key order follows the SELECT,
                    // so callers must split it in that order.
                    tempid = Reader.GetValue<String>(0) + "," + Reader.GetValue<String>(1) + "," + Reader.GetValue<String>(2) + "," + Reader.GetValue<String>(3);
                    if (!res.ContainsKey(tempid))
                    {
                        res.Add(tempid, new List<Check>());
                    }
                    res[tempid].Add(check);
                }
            }
            catch { }
            finally { if (Reader != null) { Reader.Close(); } }
            return res;
        }

        /// <summary>
        /// Groups "In" checks by a four-part key: the account on the root row's negative side, the
        /// holding account, currency id and rate. CheckIds is a raw comma list of ids to leave out
        /// and must be valid SQL or empty.
        /// </summary>
        public static Dictionary<string, List<Check>> GetCheckInGroupByAcc(string CheckIds, bool returned = false, string AfterDays = "")
        {
            MySqlDataReader Reader = null;
            var res = new Dictionary<string, List<Check>>();
            if (returned)
            {
                // In returned mode, a row qualifies when its Returned column equals either the
                // literal shown or '0', and its root also appears as the RefId of a MoneyIn checks
                // row with a negative amount. No date bound applies.
                cmd1.CommandText = "SELECT mdetacc.theaccountid,rs.* FROM checksdet AS cdacc JOIN (" + Environment.NewLine +
                "SELECT mdet.theaccountid,m.currid,m.currval,c.* " + Environment.NewLine +
                "FROM checksdet AS c JOIN moneydet AS mdet  ON c.moneyid = mdet.checks JOIN money AS m ON m.moneyid = mdet.moneyid " + Environment.NewLine +
                "WHERE c.status = 'In' AND (c.Returned = 'راجع' OR c.Returned = '0') AND mdet.moneypos != 0 " +
                (CheckIds != "" ? " AND c.checkid NOT IN (" + CheckIds + ") " : "") + Environment.NewLine +
                "AND c.refid IN (SELECT c.refid FROM checksdet AS c JOIN moneydet AS mdet ON c.moneyid = mdet.checks " + Environment.NewLine +
                "JOIN money AS m ON m.moneyid = mdet.moneyid  AND m.moneytype = 'MoneyIn' " + Environment.NewLine +
                "WHERE  mdet.moneydettype = 'Checks' AND mdet.moneyneg != 0 ) ) AS rs " + Environment.NewLine +
                "ON rs.refid = cdacc.checkid " + Environment.NewLine +
                "JOIN moneydet AS mdetacc ON mdetacc.checks = cdacc.moneyid AND mdetacc.moneyneg != 0 " + Environment.NewLine +
                "ORDER BY rs.checkid ASC; ";
            }
            else
            {
                // In normal mode, only rows whose Returned differs from that same literal are
                // kept, due on or after AfterDays. Their root must be InClosed or In, and each row
                // is matched back to the account on its root's negative side.
                cmd1.CommandText = "SELECT mdetacc.theaccountid,rs.* FROM checksdet AS cdacc JOIN " + Environment.NewLine +
                "(SELECT d.theaccountid,m.currid,m.currval,cd.* " + Environment.NewLine +
                "FROM checksdet AS cd JOIN moneydet AS d ON cd.moneyId = d.checks " + Environment.NewLine +
                "JOIN money AS m ON m.moneyid = d.moneyid " + Environment.NewLine +
                "WHERE d.MoneyPos != '0' AND cd.Status = 'In' " +
                (CheckIds != "" ? " AND cd.checkid NOT IN (" + CheckIds + ") " : "") + Environment.NewLine +
                "AND cd.Returned != '" + MoneyDetailString.راجع.ToString() + "' AND DATE(checkdate) >= DATE('" + EscapeSql(AfterDays) + "')) AS rs " + Environment.NewLine +
                "ON rs.refid = cdacc.checkid AND (cdacc.status = '" + CheckDetailStatus.InClosed.ToString() + "' OR (cdacc.status = '" + CheckDetailStatus.In.ToString() + "' AND rs.refid = cdacc.checkid)) " + Environment.NewLine +
                "JOIN moneydet AS mdetacc ON mdetacc.checks = cdacc.moneyid AND mdetacc.moneyneg != 0 " + Environment.NewLine +
                "ORDER BY rs.checkid ASC;";
            }

            try
            {
                Reader = cmd1.ExecuteReader();
                string tempid = "";
                while (Reader.Read())
                {
                    Check check = new Check();
                    // Ordinal 0 is the outer theaccountid. Then rs.* supplies theaccountid, currid
                    // and currval before the checksdet columns, so the check fields again start at
                    // 4.
                    int k = 4;
                    check.CheckId = Reader.GetInt64(k++);
                    check._MoneyId = Reader.GetInt64(k++);
                    check.Status = Reader.GetValue<String>(k++);
                    check.CheckDate = Reader.GetDateTime(k++);
                    check.CheckValue = Reader.GetDouble(k++);
                    check.ChID = Reader.GetValue<String>(k++);
                    check.BankId = Reader.GetInt32(k++);
                    check.CheckString = Reader.GetValue<String>(k++);
                    check.CheckNote = Reader.GetValue<String>(k++);
                    check.CheckBack = Reader.GetValue<String>(k++);
                    check.BranchBank = Reader.GetValue<String>(k++);
                    check.Returned = Reader.GetValue<String>(k++);
                    check.AccountOwnerNo = Reader.GetValue<String>(k++);
                    check._RefId = Reader.GetInt64(k++);
                    tempid = Reader.GetValue<String>(0) + "," + Reader.GetValue<String>(1) + "," + Reader.GetValue<String>(2) + "," + Reader.GetValue<String>(3);
                    if (!res.ContainsKey(tempid))
                    {
                        res.Add(tempid, new List<Check>());
                    }
                    res[tempid].Add(check);
                }
            }
            catch { }
            finally { if (Reader != null) { Reader.Close(); } }
            return res;
        }
        /// <summary>
        /// Returns one row per RefId group whose selected row has a status ending in "Closed". The
        /// rows are read by position from column 0, and read errors return the rows gathered so
        /// far.
        /// </summary>
        public static List<Check> CheckCatastrophe()
        {
            MySqlDataReader Reader = null;
            List<Check> check2 = new List<Check>();
            // The innermost query orders by checkid descending, and GROUP BY refid then yields one
            // row per root. Only groups whose yielded row has a status ending in "Closed" pass the
            // LIKE.
            cmd1.CommandText = " SELECT * FROM (  SELECT * FROM(  SELECT * FROM checksdet ORDER BY checkid DESC) AS r  GROUP BY r.refid) AS res  WHERE res.status LIKE '%Closed' ";
            try
            {
                Reader = cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    Check check = new Check();
                    int k = 0;
                    check.CheckId = Reader.GetInt64(k++);
                    check._MoneyId = Reader.GetInt64(k++);
                    check.Status = Reader.GetValue<String>(k++);
                    check.CheckDate = Reader.GetDateTime(k++);
                    check.CheckValue = Reader.GetDouble(k++);
                    check.ChID = Reader.GetValue<String>(k++);
                    check.BankId = Reader.GetInt32(k++);
                    check.CheckString = Reader.GetValue<String>(k++);
                    check.CheckNote = Reader.GetValue<String>(k++);
                    check.CheckBack = Reader.GetValue<String>(k++);
                    check.BranchBank = Reader.GetValue<String>(k++);
                    check.Returned = Reader.GetValue<String>(k++);
                    check.AccountOwnerNo = Reader.GetValue<String>(k++);
                    check._RefId = Reader.GetInt64(k++);
                    check2.Add(check);
                }
            }
            catch { }
            finally { if (Reader != null) { Reader.Close(); } }
            return check2;
        }

        /// <summary>
        /// Finds Out rows whose cheque number and owner number appear in the given lists but whose
        /// CheckId is not in ChecksIds. The result maps CheckId to "chid|AccountOwnerNo". All three
        /// arguments are inserted raw as SQL lists, so each must be non-empty, and an error returns
        /// the rows read so far.
        /// </summary>
        public static Dictionary<string, String> GetRepeatedOutCheck(string ChecksIds, string ChId, string AccOwnId)
        {
            MySqlDataReader Reader = null;
            var dic = new Dictionary<string, String>();
            cmd1.CommandText = "SELECT CheckId,chid,AccountOwnerNo " + Environment.NewLine +
                "FROM checksdet " + Environment.NewLine +
                "WHERE chid IN (" + ChId + ") AND AccountOwnerNo IN (" + AccOwnId + ") AND CheckId NOT IN (" + ChecksIds + ") AND STATUS = 'OUT';" + Environment.NewLine;
            try
            {
                Reader = cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    dic.Add(Reader.GetValue<String>(0), Reader.GetValue<String>(1) + "|" + Reader.GetValue<String>(2));
                }
            }
            catch { }
            finally { if (Reader != null) { Reader.Close(); } }
            return dic;
        }

        /// <summary>
        /// Always returns a Check object. When no row has this id, it is a blank one with CheckId 0
        /// and today's date. Because ExecuteReader runs outside the try, connection or SQL errors
        /// reach the caller.
        /// </summary>
        public static Check GetCheckByCheckId(long checkId)
        {
            var check = new Check();
            cmd1.CommandText = "SELECT * FROM checksdet WHERE CheckId = " + checkId + " ;";

            // The reader opened here is closed in the finally below, even if the row copy throws.
            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                check = GetCheckDataFromReader(Reader);
            }
            catch (Exception) { }
            finally { Reader.Close(); }
            return check;
        }
        /// <summary>
        /// Loads the row with the given string id into this instance. If no row matches, every
        /// field keeps its previous value. Read errors are swallowed after ExecuteReader succeeds.
        /// </summary>
        public void GetCheckByCheckIdNonStatic(string checkId)
        {
            cmd1.CommandText = "SELECT * FROM checksdet WHERE CheckId = '" + EscapeSql(checkId) + "' ;";

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    int k = 0;
                    CheckId = Reader.GetInt64(k++);
                    _MoneyId = Reader.GetInt64(k++);
                    Status = Reader.GetValue<String>(k++);
                    CheckDate = Reader.GetDateTime(k++);
                    CheckValue = Reader.GetDouble(k++);
                    ChID = Reader.GetValue<String>(k++);
                    BankId = Reader.GetInt32(k++);
                    CheckString = Reader.GetValue<String>(k++);
                    CheckNote = Reader.GetValue<String>(k++);
                    CheckBack = Reader.GetValue<String>(k++);
                    BranchBank = Reader.GetValue<String>(k++);
                    Returned = Reader.GetValue<String>(k++);
                    AccountOwnerNo = Reader.GetValue<String>(k++);
                    _RefId = Reader.GetInt64(k++);
                }

            }
            catch (Exception) { }
            finally { Reader.Close(); }
            return;
        }

        /// <summary>
        /// Returns the first row the server yields with this RefId, which may be the root row
        /// itself because the root points at its own CheckId. With no ORDER BY, the choice among
        /// several rows is the server's. No match gives a blank Check.
        /// </summary>
        public static Check GetCheckByRefId(long refId)
        {
            var check = new Check();
            cmd1.CommandText = "SELECT * FROM checksdet WHERE RefId = " + refId + " ;";

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                check = GetCheckDataFromReader(Reader);
            }
            catch (Exception) { }
            finally { Reader.Close(); }
            return check;
        }
        /// <summary>
        /// Same as GetCheckByRefId, except the root row is skipped through checkid != RefId, so
        /// only movement rows can be returned. Update(long) relies on the blank result with CheckId
        /// 0 when none exists.
        /// </summary>
        public static Check GetOutCheckByRefId(long refId)
        {
            var check = new Check();
            cmd1.CommandText = "SELECT * FROM checksdet WHERE RefId = " + refId + " And checkid != RefId ;";

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                check = GetCheckDataFromReader(Reader);
            }
            catch (Exception) { }
            finally { Reader.Close(); }
            return check;
        }
        /// <summary>
        /// Returns every row stored under exactly this money id, ordered by CheckId. An empty list
        /// means none, and read errors after opening return what was read.
        /// </summary>
        public static List<Check> GetCheckByMoneyId(long moneyId)
        {
            var check = new List<Check>();
            cmd1.CommandText = "SELECT * FROM checksdet WHERE MoneyId = " + moneyId + " ORDER BY CheckId;";

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                GetCheckDataFromReader(check, Reader);
            }
            catch (Exception) { }
            finally { Reader.Close(); }
            return check;
        }
        /// <summary>
        /// Sums raw CheckValue, with no currency conversion, over rows with this status and money
        /// id. It returns 0 when none match or when reading fails after the reader opens.
        /// </summary>
        public static double SumChecksValue(long moneyId, string Status)
        {
            double checksValue = 0;
            var check = new List<Check>();
            cmd1.CommandText = "SELECT * FROM checksdet WHERE Status='" + EscapeSql(Status) + "' AND MoneyId = " + moneyId + ";";

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                GetCheckDataFromReader(check, Reader);
                for (int i = 0; i < check.Count; i++)
                {
                    checksValue = checksValue + check[i].CheckValue;
                }
            }
            catch (Exception) { }
            finally { Reader.Close(); }
            return checksValue;
        }
        /// <summary>
        /// accountId 0 returns every checksdet row. Any other value returns rows whose MoneyId
        /// equals a moneydet.moneyId belonging to that account.
        /// </summary>
        public static List<Check> GetChecksList(long accountId = 0)
        {
            var check = new List<Check>();
            if (accountId != 0)
            {
                cmd1.CommandText = "SELECT * FROM checksdet WHERE moneyId IN (SELECT moneyId FROM moneydet WHERE theAccountId = '" + accountId + "');";
            }
            else
            {
                cmd1.CommandText = "SELECT * FROM checksdet;";
            }

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                GetCheckDataFromReader(check, Reader);
            }
            catch (Exception) { }
            finally { Reader.Close(); }
            return check;
        }

        /// <summary>
        /// Sums positive and negative amounts over all moneydet rows whose account id starts with
        /// accountStr, and returns them as {pos, neg}. Example: "12" matches 12, 120 and 1234. The
        /// third column, total, is not read.
        /// </summary>
        public static double[] getAccMoney(string accountStr)
        {

            cmd1.CommandText = "select sum(moneypos),sum(moneyneg),(sum(moneypos) - sum(moneyneg)) as total from moneydet where theaccountid like '" +
            EscapeSql(accountStr) + "%' ";
            MySqlDataReader Reader = cmd1.ExecuteReader();
            double sumPos;
            double sumNeg;
            try
            {
                // With no matching rows the SUMs come back NULL, GetDouble throws, and the catch
                // returns {0, 0}.
                Reader.Read();
                sumPos = Reader.GetDouble(0);
                sumNeg = Reader.GetDouble(1);
            }
            catch
            {
                sumPos = 0;
                sumNeg = 0;
            }
            finally { Reader.Close(); }
            return new double[] { sumPos, sumNeg };
        }


        /// <summary>
        /// Returns the net balance per sub-account of accountsStr over the money dates date1
        /// through date2 inclusive. Sub-accounts are matched by prefix, and the parent itself is
        /// excluded. Rows whose total is zero are dropped.
        /// </summary>
        public static DataTable getAccountsMoneyWithoutChecks(string accountsStr, string date1, string date2)
        {

            // Detail rows count when their type does not start with "Checks", or when they carry
            // checks that are not closed but whose root row is closed. The LEFT JOIN keeps
            // balances whose account record is missing.
            cmd1.CommandText = "SELECT accountid,accountstring,mdacc.total FROM (" +
                "SELECT theaccountid,SUM(moneypos) - SUM(moneyneg) AS total " +
                "FROM moneydet " +
                "  WHERE theaccountid LIKE '" + EscapeSql(accountsStr) + "%' AND theaccountid != '" + EscapeSql(accountsStr) + "' " +
                " AND ( moneydettype NOT LIKE 'Checks%' OR checks  IN (SELECT moneyid FROM checksdet WHERE refid IN (SELECT checkid FROM checksdet WHERE STATUS LIKE'%Closed') AND STATUS NOT LIKE'%Closed') ) " +
                " AND moneyid IN(SELECT moneyid FROM money WHERE DATE(moneydate) between  DATE('" + EscapeSql(date1) + "') and DATE('" + EscapeSql(date2) + "') )  " +
                "  GROUP BY theaccountid) AS mdacc LEFT JOIN accounts AS acc ON acc.accountid = mdacc.theaccountid " +
                " WHERE total !=0 ";
            MySqlDataAdapter adapter = new MySqlDataAdapter(cmd1);
            DataSet dataSet = null;

            try
            {
                dataSet = new DataSet();
                adapter.Fill(dataSet);
            }
            catch (Exception) { }
            finally { adapter.Dispose(); }
            return dataSet.Tables[0];
        }
        /// <summary>
        /// Lists open In and Out checks for the accounts in accountsStr, which is a raw SQL list,
        /// within date1 to date2. Rows whose root was closed within the range are left out. The
        /// fourth column is the date filtered on, and the fifth is the stored due date.
        /// </summary>
        public static DataTable GetChecksReportData(string accountsStr, string date1, string date2)
        {

            // For In rows, the reported date is shifted by weekday, using MySQL's DAYOFWEEK
            // numbering where 1 is Sunday and 7 is Saturday. Saturday gets +5, Sunday gets +4 and
            // other days get +6. Example: a Monday due date is reported, and range-filtered, six
            // days later on the following Sunday. Out rows keep their own date.
            cmd1.CommandText = " SELECT tt.STATUS,acc.accountstring,tt.checkvalue,DATE(tt.checkdate),DATE(tt.d2) FROM (  " +
                " SELECT STATUS, theaccountid, checkvalue,(CASE  WHEN DAYOFWEEK(checkdate) = 7 THEN DATE_ADD(checkdate, INTERVAL 5 DAY)  WHEN DAYOFWEEK(checkdate) = 1 THEN DATE_ADD(checkdate, INTERVAL 4 DAY)  ELSE  DATE_ADD(checkdate, INTERVAL 6 DAY)  END )" +
                "  AS checkdate,checkdate AS d2 " +
                " FROM checksdet AS cd1 LEFT JOIN moneydet AS md1 ON md1.checks = cd1.moneyid " +
                " WHERE STATUS = 'In' AND moneypos = 0 AND md1.moneyid IN (SELECT DISTINCT moneyid FROM moneydet WHERE theaccountid IN(" + accountsStr + ")) " +
                " AND cd1.refid NOT IN (SELECT checkid FROM checksdet WHERE STATUS  LIKE'%Closed' and date(checkdate) between date('" + EscapeSql(date1) + "') and date('" + EscapeSql(date2) + "') ) " +
                " UNION ALL SELECT STATUS, theaccountid, checkvalue, checkdate,checkdate AS d2 " +
                " FROM checksdet AS cd2 LEFT JOIN moneydet AS md2 ON md2.checks = cd2.moneyid " +
                " WHERE STATUS = 'Out' AND moneyneg = 0 AND md2.moneyid IN (SELECT DISTINCT moneyid FROM moneydet WHERE theaccountid IN(" + accountsStr + ")) " +
                " AND cd2.refid NOT IN (SELECT checkid FROM checksdet WHERE STATUS  LIKE'%Closed' and date(checkdate) between date('" + EscapeSql(date1) + "') and date('" + EscapeSql(date2) + "') ) " +
                " ) AS tt " +
                " LEFT JOIN accounts AS acc ON tt.theaccountid = acc.accountid where date(tt.checkdate) between date('" + EscapeSql(date1) + "') and date('" + EscapeSql(date2) + "')  ORDER BY tt.checkdate ASC ";
            MySqlDataAdapter adapter = new MySqlDataAdapter(cmd1);
            DataSet dataSet = null;

            try
            {
                dataSet = new DataSet();
                adapter.Fill(dataSet);
            }
            catch (Exception) { }
            finally { adapter.Dispose(); }
            return dataSet.Tables[0];

        }

        /// <summary>
        /// Lists Out checks, or another Status, paid from accountId, each with its source and
        /// destination accounts from the root row. Column captions come from getLangStr. Dates
        /// filter only when both Dfrom and DTo are given, and a search string adds a text filter.
        /// </summary>
        public static DataTable GetPersonalChecks(string accountId = "0", string searchstr = "", string Status = "Out", string Dfrom = "", string DTo = "")
        {
            DataSet dataSet = null;
            var lst = new List<Check>();
            string whrDate = "";
            // The date condition ends in AND because it is placed directly before the fixed
            // conditions of the WHERE clause.
            if (!Dfrom.Equals("") && !DTo.Equals(""))
            {
                whrDate = " DATE(cd.CheckDate) BETWEEN DATE('" + EscapeSql(Dfrom) + "') AND DATE('" + EscapeSql(DTo) + "') AND ";
            }
            string whrAccString = "";
            string whrBnkString = "";
            string whrAcc1String = "";
            string whrAcc2String = "";
            string checkone = "cd.CheckString";
            string bankone = "bnk.BankString";
            string acconeone = "ac1.AccountString";
            string acctwoone = "ac2.AccountString";
            // Each non-empty word must appear in a field, through ANDed LIKEs, and the four fields
            // are then ORed. Example: "ab cd" gives "cd.CheckString like '%ab%' and cd.CheckString
            // like '%cd%'" for the check field. Each word is escaped, then passed through
            // StringChange.
            string[] strs = searchstr.Split(' ');
            for (int i = 0; i < strs.Length; i++)
            {
                if (!strs[i].Equals(""))
                {
                    whrAccString = whrAccString + " " + checkone + " like '%" + FunctionsClass.StringChange(EscapeSql(strs[i])) + "%' and ";
                    whrBnkString = whrBnkString + " " + bankone + " like '%" + FunctionsClass.StringChange(EscapeSql(strs[i])) + "%' and ";
                    whrAcc1String = whrAcc1String + " " + acconeone + " like '%" + FunctionsClass.StringChange(EscapeSql(strs[i])) + "%' and ";
                    whrAcc2String = whrAcc2String + " " + acctwoone + " like '%" + FunctionsClass.StringChange(EscapeSql(strs[i])) + "%' and ";
                }
            }

            if (!whrAccString.Equals(""))
            {
                // Removing four characters strips the final "and " that every term leaves behind.
                // This is why the trimming only happens after at least one word was added.
                whrAccString = whrAccString.Substring(0, whrAccString.Length - 4);
                whrBnkString = whrBnkString.Substring(0, whrBnkString.Length - 4);
                whrAcc1String = whrAcc1String.Substring(0, whrAcc1String.Length - 4);
                whrAcc2String = whrAcc2String.Substring(0, whrAcc2String.Length - 4);

                // SET SQL_BIG_SELECTS shares the batch with the SELECT. SET returns no result set,
                // so the adapter fills Tables[0] from the SELECT. The whole search string is also
                // matched against CheckId, ChId, currency name and check value.
                cmd1.CommandText = " SET SQL_BIG_SELECTS =1;" +
                    "SELECT cd.CheckId,cd.ChID AS '" + getLangStr("CheckNumber") + "',ac1.AccountString AS '" + getLangStr("FromAcc") + "',ac2.AccountString AS '" + getLangStr("ToAcc") + "',cd.checkstring as '" + getLangStr("ChkOwner") + "', " + Environment.NewLine +
                    " DATE_FORMAT(cd.CheckDate, '%Y-%m-%d') AS '" + getLangStr("DueDate") + "',DATE_FORMAT(m.MoneyInsertDate, '%Y-%m-%d') AS '" + getLangStr("ReleaseDate") + "',  IFNULL(bnk.BankString,'') AS '" + getLangStr("BankName") + "',cd.accountownerno as '" + getLangStr("BankAccNo") + "', " + Environment.NewLine +
                    " FORMAT(m.CurrVal,3) AS '" + getLangStr("CurrencyValue") + "',Crr.CurrString AS '" + getLangStr("Currency") + "',FORMAT(cd.CheckValue,1) AS '" + getLangStr("Equalizer") + "',FORMAT(cd.CheckValue/m.CurrVal,1) AS '" + getLangStr("Total") + "',d.theAccountId '" + getLangStr("AccountId") + "' " + Environment.NewLine +
                    " FROM checksdet AS cd JOIN moneydet AS d ON cd.moneyId = d.checks " + Environment.NewLine +
                    " LEFT JOIN banks AS bnk ON cd.BankId = bnk.BankId " + Environment.NewLine +
                    " JOIN checksdet AS cd1 ON cd.RefId = cd1.CheckId " + Environment.NewLine +
                    " JOIN moneydet AS d1 ON cd1.MoneyId = d1.Checks " + Environment.NewLine +
                    " JOIN moneydet AS d2 ON cd1.MoneyId = d2.Checks " + Environment.NewLine +
                    " JOIN accounts AS ac2 ON ac2.AccountId = d2.theAccountId " + Environment.NewLine +
                    " JOIN accounts AS ac1 ON ac1.AccountId = d1.theAccountId " + Environment.NewLine +
                    " JOIN money AS m ON m.MoneyId = d.MoneyId " + Environment.NewLine +
                    " JOIN currency AS Crr ON  m.CurrId = Crr.CurrId " + Environment.NewLine +
                    " WHERE  " + whrDate + " d.MoneyNeg != '0' AND  d.theAccountId = '" + EscapeSql(accountId) + "' AND cd.Status = '" + EscapeSql(Status) + "' " + Environment.NewLine +
                    " AND (" + whrAccString + "  OR " + whrBnkString + " OR " + whrAcc1String + " OR " + whrAcc2String + " OR cd.CheckId = '" + EscapeSql(searchstr) + "' OR cd.ChId like '%" + EscapeSql(searchstr) + "%' OR Crr.CurrString like '%" + EscapeSql(searchstr) + "%' OR cd.checkvalue = '" + EscapeSql(searchstr) + "') " + Environment.NewLine +
                    " AND d1.MoneyNeg != '0' AND d2.MoneyPos != '0' AND cd.MoneyId%10 = 1 ORDER BY Crr.CurrString,m.CurrVal DESC;" + Environment.NewLine;
            }
            else
            {
                // Without search words, the same joins and filters run without the text condition.
                cmd1.CommandText = " SET SQL_BIG_SELECTS =1;" +
                    "SELECT cd.CheckId,cd.ChID AS '" + getLangStr("CheckNumber") + "',ac1.AccountString AS '" + getLangStr("FromAcc") + "',ac2.AccountString AS '" + getLangStr("ToAcc") + "',cd.checkstring as '" + getLangStr("ChkOwner") + "', " + Environment.NewLine +
                    " DATE_FORMAT(cd.CheckDate, '%Y-%m-%d') AS '" + getLangStr("DueDate") + "',DATE_FORMAT(m.MoneyInsertDate, '%Y-%m-%d') AS '" + getLangStr("ReleaseDate") + "',  IFNULL(bnk.BankString,'') AS '" + getLangStr("BankName") + "',cd.accountownerno as '" + getLangStr("BankAccNo") + "', " + Environment.NewLine +
                    " FORMAT(m.CurrVal,3) AS '" + getLangStr("CurrencyValue") + "',Crr.CurrString AS '" + getLangStr("Currency") + "',FORMAT(cd.CheckValue,1) AS '" + getLangStr("Equalizer") + "',FORMAT(cd.CheckValue/m.CurrVal,1) AS '" + getLangStr("Total") + "',d.theAccountId '" + getLangStr("AccountId") + "' " + Environment.NewLine +
                    " FROM checksdet AS cd JOIN moneydet AS d ON cd.moneyId = d.checks " + Environment.NewLine +
                    " LEFT JOIN banks AS bnk ON cd.BankId = bnk.BankId " + Environment.NewLine +
                    " JOIN checksdet AS cd1 ON cd.RefId = cd1.CheckId " + Environment.NewLine +
                    " JOIN moneydet AS d1 ON cd1.MoneyId = d1.Checks " + Environment.NewLine +
                    " JOIN moneydet AS d2 ON cd1.MoneyId = d2.Checks " + Environment.NewLine +
                    " JOIN accounts AS ac2 ON ac2.AccountId = d2.theAccountId " + Environment.NewLine +
                    " JOIN accounts AS ac1 ON ac1.AccountId = d1.theAccountId " + Environment.NewLine +
                    " JOIN money AS m ON m.MoneyId = d.MoneyId " + Environment.NewLine +
                    " JOIN currency AS Crr ON  m.CurrId = Crr.CurrId " + Environment.NewLine +
                    " WHERE " + whrDate + " d.MoneyNeg != '0' AND  d.theAccountId = '" + EscapeSql(accountId) + "' AND cd.Status = '" + EscapeSql(Status) + "' " + Environment.NewLine +
                    " AND d1.MoneyNeg != '0' AND d2.MoneyPos != '0' AND cd.MoneyId%10 = 1 ORDER BY Crr.CurrString,m.CurrVal DESC;" + Environment.NewLine;

            }
            MySqlDataAdapter adapter = new MySqlDataAdapter(cmd1);
            try
            {
                dataSet = new DataSet();
                adapter.Fill(dataSet);
            }
            catch (Exception) { }
            finally { adapter.Dispose(); }
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Lists "In" checks dated on or after Dfrom, newest first. The amount is converted to the
        /// root account's currency with the same rule as getSumChecksAcc. srchCheck is appended
        /// verbatim, so it must be empty or start with AND. Errors are not caught.
        /// </summary>
        public static DataTable NotCollectedChecks(string srchCheck, string Dfrom)
        {
            cmd1.CommandText = "SELECT cd.CheckId,cd.ChID AS 'رقم الشيك',ac1.AccountString AS 'الحساب الحالي',cd.CheckString AS 'صاحب الشيك', " + Environment.NewLine +
            " DATE_FORMAT(cd.CheckDate, '%Y-%m-%d') AS 'تاريخ الإستحقاق',IFNULL(bnk.BankString, '') AS 'البنك',  " + Environment.NewLine +
            " FORMAT(m.CurrVal, 3) AS 'قيمة العملة',Crr.CurrString AS 'العملة'," + Environment.NewLine +
            " FORMAT(IF(IF(acc.defCurr =0,1,acc.defCurr) = 1,IFNULL((cd.CheckValue),0),IF(m.CurrId = IF(acc.defCurr =0,1,acc.defCurr) ,IFNULL((cd.CheckValue/m.CurrVal),0), IFNULL((cd.CheckValue/m.CurrVal)/Crr.CurrVal,0))),1) AS 'المبلغ',  " + Environment.NewLine +
            " acc.accountid 'رقم الحساب',acc.accountstring AS 'اسم الحساب' " + Environment.NewLine +
            " FROM checksdet AS cd JOIN moneydet AS d ON cd.moneyId = d.checks " + Environment.NewLine +
            " LEFT JOIN banks AS bnk ON cd.BankId = bnk.BankId " + Environment.NewLine +
            " JOIN checksdet AS cd1 ON cd.RefId = cd1.CheckId " + Environment.NewLine +
            " JOIN moneydet AS d1 ON cd1.MoneyId = d1.Checks " + Environment.NewLine +
            " JOIN accounts AS acc ON acc.AccountId = d1.theAccountId " + Environment.NewLine +
            " JOIN money AS m ON m.MoneyId = d.MoneyId   " + Environment.NewLine +
            " JOIN currency AS Crr ON Crr.CurrId = IF(acc.DefCurr =0,1,acc.DefCurr)  " + Environment.NewLine +
            " JOIN accounts AS ac1 ON ac1.AccountId = d.theAccountId " + Environment.NewLine +
            " WHERE d.MoneyPos != '0'  AND cd.Status = 'In' AND d1.MoneyNeg != '0' " + srchCheck + " " + Environment.NewLine +
            " AND DATE(cd.CheckDate) >= DATE('" + EscapeSql(Dfrom) + "') " + Environment.NewLine +
            " ORDER BY cd.CheckDate DESC; ";
            DataTable dt = new DataTable();
            MySqlDataAdapter adpt = new MySqlDataAdapter(cmd1);
            adpt.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Searches checks held by AccountId. Status, a from/to date pair and the words of
        /// ChecksString narrow the result only when given. ChkIds is a raw SQL fragment appended
        /// after the other conditions, so it must be empty or start with AND.
        /// </summary>
        public static DataTable ChecksSearcher(string AccountId, string ChecksString, string ChkIds, string Status = "", string from = "", string to = "")
        {
            string stts = "";
            if (!String.IsNullOrEmpty(Status))
            {
                stts = "And cd.Status = '" + EscapeSql(Status) + "'";
            }
            string wdate = "";
            if (!string.IsNullOrEmpty(from) && !string.IsNullOrEmpty(to))
            {
                wdate = " AND DATE(cd.CheckDate) BETWEEN DATE('" + EscapeSql(from) + "') AND DATE('" + EscapeSql(to) + "') ";
            }
            string checkone = "cd.CheckString";
            string bankone = "bnk.BankString";
            string accone = "ac.AccountString";
            string WhereChkString = "";
            string WhereBnkString = "";
            string WhereAccString = "";
            // Word handling matches GetPersonalChecks: every word must appear in a field, the
            // check, bank and root-account fields are ORed, and the last four characters of each
            // list remove its trailing "and ".
            string[] strs = ChecksString.Split(' ');
            for (int i = 0; i < strs.Length; i++)
            {
                if (!strs[i].Equals(""))
                {
                    WhereChkString = WhereChkString + " " + checkone + " like '%" + FunctionsClass.StringChange(EscapeSql(strs[i])) + "%' and ";
                    WhereBnkString = WhereBnkString + " " + bankone + " like '%" + FunctionsClass.StringChange(EscapeSql(strs[i])) + "%' and ";
                    WhereAccString = WhereAccString + " " + accone + " like '%" + FunctionsClass.StringChange(EscapeSql(strs[i])) + "%' and ";
                }
            }

            if (!WhereChkString.Equals(""))
            {
                // After trimming, the full search text is also compared with CheckId, ChId,
                // currency name and value, so a single number can match an id directly.
                WhereChkString = WhereChkString.Substring(0, WhereChkString.Length - 4);
                WhereBnkString = WhereBnkString.Substring(0, WhereBnkString.Length - 4);
                WhereAccString = WhereAccString.Substring(0, WhereAccString.Length - 4);
                cmd1.CommandText = " SELECT cd.CheckId,cd.ChID AS '" + getLangStr("CheckNumber") + "',ac.AccountString AS '" + getLangStr("FromAcc") + "',cd.CheckString AS '" + getLangStr("ChkOwner") + "', " + Environment.NewLine +
                    " DATE_FORMAT(cd.CheckDate, '%Y-%m-%d') AS '" + getLangStr("DueDate") + "', IFNULL(bnk.BankString,'') AS '" + getLangStr("BankName") + "',cd.accountownerno as '" + getLangStr("BankAccNo") + "', " + Environment.NewLine +
                    " FORMAT(m.CurrVal,3) AS '" + getLangStr("CurrencyValue") + "',Crr.CurrString AS '" + getLangStr("Currency") + "',FORMAT(cd.CheckValue,1) AS '" + getLangStr("Equalizer") + "',FORMAT(cd.CheckValue/m.CurrVal,1) AS '" + getLangStr("Total") + "',d.theAccountId '" + getLangStr("AccountId") + "',ac1.accountstring as '" + getLangStr("AccountName") + "' " + Environment.NewLine +
                    " FROM checksdet AS cd JOIN moneydet AS d ON cd.moneyId = d.checks " + Environment.NewLine +
                    " LEFT JOIN banks AS bnk ON cd.BankId = bnk.BankId " + Environment.NewLine +
                    " JOIN checksdet AS cd1 ON cd.RefId = cd1.CheckId " + Environment.NewLine +
                    " JOIN moneydet AS d1 ON cd1.MoneyId = d1.Checks " + Environment.NewLine +
                    " JOIN accounts AS ac ON ac.AccountId = d1.theAccountId " + Environment.NewLine +
                    " JOIN money AS m ON m.MoneyId = d.MoneyId " + Environment.NewLine +
                    " JOIN currency AS Crr ON m.CurrId = Crr.CurrId " + Environment.NewLine +
                    " JOIN accounts AS ac1 ON ac1.AccountId = d.theAccountId " + Environment.NewLine +
                    " WHERE d.MoneyPos != '0' AND d.theAccountId = '" + EscapeSql(AccountId) + "' " + stts + " AND d1.MoneyNeg != '0' " + Environment.NewLine +
                    " AND (" + WhereChkString + " OR " + WhereBnkString + " OR " + WhereAccString + " OR cd.CheckId = '" + EscapeSql(ChecksString) + "' OR cd.ChId like '%" + EscapeSql(ChecksString) + "%' OR Crr.CurrString like '%" + EscapeSql(ChecksString) + "%' OR cd.checkvalue = '" + EscapeSql(ChecksString) + "') " + Environment.NewLine +
                    ChkIds + wdate + " ORDER BY Crr.CurrString,m.CurrVal DESC;";
            }
            else
            {
                cmd1.CommandText = " SELECT cd.CheckId,cd.ChID AS '" + getLangStr("CheckNumber") + "',ac.AccountString AS '" + getLangStr("FromAcc") + "',cd.CheckString AS '" + getLangStr("ChkOwner") + "', " + Environment.NewLine +
                    " DATE_FORMAT(cd.CheckDate, '%Y-%m-%d') AS '" + getLangStr("DueDate") + "',IFNULL(bnk.BankString,'') AS '" + getLangStr("BankName") + "',cd.accountownerno as '" + getLangStr("BankAccNo") + "', " + Environment.NewLine +
                    " FORMAT(m.CurrVal,3) AS '" + getLangStr("CurrencyValue") + "',Crr.CurrString AS '" + getLangStr("Currency") + "',FORMAT(cd.CheckValue,1) AS '" + getLangStr("Equalizer") + "',FORMAT(cd.CheckValue/m.CurrVal,1) AS '" + getLangStr("Total") + "',d.theAccountId '" + getLangStr("AccountId") + "',ac1.accountstring as '" + getLangStr("AccountName") + "' " + Environment.NewLine +
                    " FROM checksdet AS cd JOIN moneydet AS d ON cd.moneyId = d.checks " + Environment.NewLine +
                    " LEFT JOIN banks AS bnk ON cd.BankId = bnk.BankId " + Environment.NewLine +
                    " JOIN checksdet AS cd1 ON cd.RefId = cd1.CheckId " + Environment.NewLine +
                    " JOIN moneydet AS d1 ON cd1.MoneyId = d1.Checks " + Environment.NewLine +
                    " JOIN accounts AS ac ON ac.AccountId = d1.theAccountId " + Environment.NewLine +
                    " JOIN money AS m ON m.MoneyId = d.MoneyId " + Environment.NewLine +
                    " JOIN currency AS Crr ON m.CurrId = Crr.CurrId  " + Environment.NewLine +
                    " JOIN accounts AS ac1 ON ac1.AccountId = d.theAccountId " + Environment.NewLine +
                    " WHERE d.MoneyPos != '0' AND d.theAccountId = '" + EscapeSql(AccountId) + "' " + stts + " AND d1.MoneyNeg != '0' " + Environment.NewLine +
                    ChkIds + Environment.NewLine + wdate + " ORDER BY Crr.CurrString,m.CurrVal DESC;";
            }

            DataTable dt = new DataTable();
            MySqlDataAdapter adpt = new MySqlDataAdapter(cmd1);
            adpt.Fill(dt);
            return dt;
        }
        /// <summary>
        /// InTYPE true lists "In" checks due from today through three days ahead, on the receiving
        /// side. Otherwise it lists Out checks due in the same window, with their root's source and
        /// destination and MoneyId ending in 1. Errors are not caught.
        /// </summary>
        public static DataTable getChecks3days(bool InTYPE = true)
        {
            if (InTYPE)
            {
                cmd1.CommandText = " SELECT cd.CheckId,cd.ChID AS 'رقم الشيك',ac.AccountString AS 'من حساب',cd.CheckString AS 'صاحب الشيك',  DATE_FORMAT(cd.CheckDate, '%Y-%m-%d') AS 'تاريخ الإستحقاق',  IFNULL(bnk.BankString,'') AS 'البنك',  FORMAT(m.CurrVal,3) AS 'قيمة العملة',Crr.CurrString AS 'العملة',FORMAT(cd.CheckValue/m.CurrVal,1) AS 'المبلغ'  ,d.theAccountId as 'رقم الحساب',ac1.accountstring as 'اسم الحساب'  FROM checksdet AS cd JOIN moneydet AS d ON cd.moneyId = d.checks  LEFT JOIN banks AS bnk ON cd.BankId = bnk.BankId  JOIN checksdet AS cd1 ON cd.RefId = cd1.CheckId  JOIN moneydet AS d1 ON cd1.MoneyId = d1.Checks  JOIN accounts AS ac ON ac.AccountId = d1.theAccountId  JOIN money AS m ON m.MoneyId = d.MoneyId  JOIN currency AS Crr ON  m.CurrId = Crr.CurrId  JOIN accounts as ac1 ON ac1.AccountId = d.theAccountId  WHERE d.MoneyPos != '0' AND cd.Status = 'In' AND d1.MoneyNeg != '0' AND DATE(cd.CheckDate) BETWEEN DATE(NOW()) AND DATE(ADDDATE(NOW(),3))  ORDER BY Crr.CurrString,m.CurrVal DESC;";
            }
            else
            {
                cmd1.CommandText = " SELECT cd.CheckId,cd.ChID AS 'رقم الشيك',ac1.AccountString AS 'من حساب',ac2.AccountString AS 'إلى حساب',  DATE_FORMAT(cd.CheckDate, '%Y-%m-%d') AS 'تاريخ الإستحقاق',DATE_FORMAT(m.MoneyInsertDate, '%Y-%m-%d') AS 'تاريخ الإصدار',  IFNULL(bnk.BankString,'') AS 'البنك',  FORMAT(m.CurrVal,3) AS 'قيمة العملة',Crr.CurrString AS 'العملة',FORMAT(cd.CheckValue/m.CurrVal,1) AS 'المبلغ',d.theAccountId as 'رقم الحساب',ac3.accountstring as 'اسم الحساب'  FROM checksdet AS cd JOIN moneydet AS d ON cd.moneyId = d.checks  LEFT JOIN banks AS bnk ON cd.BankId = bnk.BankId  JOIN checksdet AS cd1 ON cd.RefId = cd1.CheckId  JOIN moneydet AS d1 ON cd1.MoneyId = d1.Checks  JOIN moneydet AS d2 ON cd1.MoneyId = d2.Checks  JOIN accounts AS ac2 ON ac2.AccountId = d2.theAccountId  JOIN accounts AS ac1 ON ac1.AccountId = d1.theAccountId  JOIN money AS m ON m.MoneyId = d.MoneyId  JOIN currency AS Crr ON  m.CurrId = Crr.CurrId  JOIN accounts AS ac3 ON ac3.AccountId = d.theAccountId  WHERE DATE(cd.CheckDate) BETWEEN DATE(NOW()) AND DATE(ADDDATE(NOW(),3)) AND d.MoneyNeg != '0' AND cd.Status = 'Out'  AND d1.MoneyNeg != '0' AND d2.MoneyPos != '0' AND cd.MoneyId%10 = 1 ORDER BY Crr.CurrString,m.CurrVal DESC;";
            }
            DataTable dt = new DataTable();
            MySqlDataAdapter adpt = new MySqlDataAdapter(cmd1);
            adpt.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Searches checks of one status by optional fields. A cheque-number match and owner-name
        /// words are ORed together, and every other given field is ANDed. The ProjectId join
        /// appears only when a project is given, so the prj alias exists exactly when its filter
        /// does.
        /// </summary>
        public static DataTable ChecksSearcherByCheckNum(string ChId, string CheckString, string BankString, string CheckValue,
            string CurrId, string CheckDate, string SMoneyDate, string EMoneyDate, string UserId, string AccId,
            string AccOwnNum, string Status = "", string ProjectId = "")
        {
            // ChId uses a substring LIKE, so "12" also matches "312" and "1200".
            string whr = "";
            if (!String.IsNullOrWhiteSpace(ChId))
            {
                whr = " (cd.ChId like '%" + EscapeSql(ChId) + "%') ";
            }
            if (!String.IsNullOrWhiteSpace(CheckString))
            {
                string[] spacetemp = CheckString.Split(' ');
                string csWhr = "";
                foreach (var item in spacetemp)
                {
                    string regEx = EscapeSql(item.Trim());
                    regEx = FunctionsClass.StringChange(regEx);

                    if (!String.IsNullOrWhiteSpace(regEx))
                    {
                        if (!String.IsNullOrWhiteSpace(csWhr))
                        {
                            csWhr += " AND ";
                        }
                        csWhr += "cd.CheckString like '%" + (regEx) + "%' ";
                    }
                }
                // If every word is blank after trimming and StringChange, the whole CheckString is
                // matched as one escaped substring.
                if (String.IsNullOrWhiteSpace(csWhr))
                {
                    whr += " OR (cd.CheckString like '%" + EscapeSql(CheckString) + "%') ";
                }
                else
                {
                    whr += " OR ( " + csWhr + " ) ";
                }
                // When ChId was empty, whr begins with " OR ", and removing four characters drops
                // it so the clause opens with the owner condition.
                if (whr.StartsWith(" OR "))
                {
                    whr = whr.Substring(4);
                }
            }
            if (!String.IsNullOrWhiteSpace(BankString))
            {
                whr += " AND (bnk.BankString like '%" + EscapeSql(BankString) + "%') ";
            }
            if (!String.IsNullOrWhiteSpace(CheckValue))
            {
                whr += " AND ((cd.CheckValue/m.CurrVal) = '" + EscapeSql(CheckValue) + "') ";
            }
            if (!String.IsNullOrWhiteSpace(CurrId))
            {
                whr += " AND (Crr.CurrId = '" + EscapeSql(CurrId) + "') ";
            }
            if (!String.IsNullOrWhiteSpace(CheckDate))
            {
                whr += " AND (DATE(cd.CheckDate) = Date('" + EscapeSql(CheckDate) + "')) ";
            }
            if (!String.IsNullOrWhiteSpace(SMoneyDate) && !String.IsNullOrWhiteSpace(EMoneyDate))
            {
                whr += " AND (DATE(m.MoneyDate) BETWEEN Date('" + EscapeSql(SMoneyDate) + "') AND Date('" + EscapeSql(EMoneyDate) + "')) ";
            }
            if (!String.IsNullOrWhiteSpace(UserId))
            {
                whr += " AND (m.moneyuserid = '" + EscapeSql(UserId) + "') ";
            }
            if (!String.IsNullOrWhiteSpace(AccId))
            {
                whr += " AND (ac.AccountId = '" + EscapeSql(AccId) + "') ";
            }
            if (!String.IsNullOrWhiteSpace(AccOwnNum))
            {
                whr += " AND (cd.accountownerno = '" + EscapeSql(AccOwnNum) + "') ";
            }
            if (!String.IsNullOrWhiteSpace(ProjectId))
            {
                // Because SQL binds AND tighter than OR, ChId plus owner plus bank gives "(ChId)
                // OR ((owner) AND (bank))". The added fields therefore narrow only the owner-name
                // side.
                whr += " AND (prj.projectid = '" + EscapeSql(ProjectId) + "') ";
            }
            // If only AND-prefixed filters were given, whr starts with " AND ". Trimming is used
            // for the test, but Substring(4) cuts from the untrimmed string, leaving " (…" without
            // the leading AND.
            if (whr.Trim().StartsWith("AND"))
            {
                whr = whr.Substring(4);
            }

            if (!String.IsNullOrWhiteSpace(whr))
            {
                // The assembled conditions are wrapped in one pair of parentheses so they join the
                // fixed WHERE terms as a single operand.
                whr = " ( " + whr + " )";
                cmd1.CommandText = " SELECT cd.CheckId,cd.ChID AS 'رقم الشيك',ac.AccountString AS 'من حساب',cd.CheckString AS 'صاحب الشيك', " + Environment.NewLine +
                    " DATE_FORMAT(cd.CheckDate, '%Y-%m-%d') AS 'تاريخ الإستحقاق',  IFNULL(bnk.BankString,'') AS 'البنك', " + Environment.NewLine +
                    " FORMAT(m.CurrVal,3) AS 'قيمة العملة',Crr.CurrString AS 'العملة',FORMAT(cd.CheckValue/m.CurrVal,1) AS 'المبلغ',d.theAccountId AS 'رقم الحساب',ac1.accountstring AS 'اسم الحساب' " + Environment.NewLine +
                    " FROM checksdet AS cd JOIN moneydet AS d ON cd.moneyId = d.checks " + Environment.NewLine +
                    " LEFT JOIN banks AS bnk ON cd.BankId = bnk.BankId " + Environment.NewLine +
                    " JOIN checksdet AS cd1 ON cd.RefId = cd1.CheckId " + Environment.NewLine +
                    " JOIN moneydet AS d1 ON cd1.MoneyId = d1.Checks " + Environment.NewLine +
                    " JOIN accounts AS ac ON ac.AccountId = d1.theAccountId " + Environment.NewLine +
                    " JOIN money AS m ON m.MoneyId = d.MoneyId " + Environment.NewLine +
                    (string.IsNullOrWhiteSpace(ProjectId) ? "" : " JOIN projects AS prj ON m.moneyprjid = prj.projectid " + Environment.NewLine) +
                    " JOIN currency AS Crr ON m.CurrId = Crr.CurrId " + Environment.NewLine +
                    " JOIN accounts AS ac1 ON ac1.AccountId = d.theAccountId " + Environment.NewLine +
                    " WHERE d.MoneyPos != '0' AND cd.Status = '" + EscapeSql(Status) + "' AND d1.MoneyNeg != '0' " + Environment.NewLine +
                    " AND " + whr + Environment.NewLine +
                    " ORDER BY Crr.CurrString,m.CurrVal DESC;";
            }
            else
            {
                cmd1.CommandText = " SELECT cd.CheckId,cd.ChID AS 'رقم الشيك',ac.AccountString AS 'من حساب',cd.CheckString AS 'صاحب الشيك', " + Environment.NewLine +
                    " DATE_FORMAT(cd.CheckDate, '%Y-%m-%d') AS 'تاريخ الإستحقاق',  IFNULL(bnk.BankString,'') AS 'البنك', " + Environment.NewLine +
                    " FORMAT(m.CurrVal,3) AS 'قيمة العملة',Crr.CurrString AS 'العملة',FORMAT(cd.CheckValue/m.CurrVal,1) AS 'المبلغ',d.theAccountId AS 'رقم الحساب',ac1.accountstring AS 'اسم الحساب' " + Environment.NewLine +
                    " FROM checksdet AS cd JOIN moneydet AS d ON cd.moneyId = d.checks " + Environment.NewLine +
                    " LEFT JOIN banks AS bnk ON cd.BankId = bnk.BankId " + Environment.NewLine +
                    " JOIN checksdet AS cd1 ON cd.RefId = cd1.CheckId " + Environment.NewLine +
                    " JOIN moneydet AS d1 ON cd1.MoneyId = d1.Checks " + Environment.NewLine +
                    " JOIN accounts AS ac ON ac.AccountId = d1.theAccountId " + Environment.NewLine +
                    " JOIN money AS m ON m.MoneyId = d.MoneyId " + Environment.NewLine +
                    (string.IsNullOrWhiteSpace(ProjectId) ? "" : " JOIN projects AS prj ON m.moneyprjid = prj.projectid " + Environment.NewLine) +
                    " JOIN currency AS Crr ON  m.CurrId = Crr.CurrId " + Environment.NewLine +
                    " JOIN accounts AS ac1 ON  ac1.AccountId = d.theAccountId " + Environment.NewLine +
                    " WHERE d.MoneyPos != '0' AND cd.Status = '" + EscapeSql(Status) + "' AND d1.MoneyNeg != '0' " + Environment.NewLine +
                    " ORDER BY Crr.CurrString,m.CurrVal DESC;";
            }

            DataTable dt = new DataTable();
            MySqlDataAdapter adpt = new MySqlDataAdapter(cmd1);
            adpt.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Searches Out-side checks issued from an account (d negative, MoneyId ending in 1) by
        /// optional fields. It has the same optional filters as ChecksSearcherByCheckNum, but the
        /// account filter applies to the destination account ac2. ChId may be a single value or a
        /// numeric range "a-b".
        /// </summary>
        public static DataTable GetPersonalChecksByCheckNum(string ChId, string CheckString, string BankString, string CheckValue,
            string CurrId, string CheckDate, string SMoneyDate, string EMoneyDate, string UserId, string AccId,
            string AccOwnNum, string Status = "", string ProjectId = "")
        {
            string whr = "";
            if (!String.IsNullOrWhiteSpace(ChId))
            {
                // A dash selects a numeric range on ChId. Both ends are parsed as long and swapped
                // if needed. Example: "150-120" gives cd.ChId >= 120 AND cd.ChId <= 150. If either
                // part does not parse, the exception is swallowed and no cheque-number filter is
                // added.
                if (ChId.Contains("-"))
                {
                    try
                    {
                        long[] ln = new long[2];
                        ln[0] = long.Parse(ChId.Split('-')[0].Trim());
                        ln[1] = long.Parse(ChId.Split('-')[1].Trim());
                        if (ln[0] > ln[1])
                        {
                            long ltemp = 0;
                            ltemp = ln[1];
                            ln[1] = ln[0];
                            ln[0] = ltemp;
                        }
                        whr = " (cd.ChId >= " + ln[0] + " AND cd.ChId <= " + ln[1] + ") ";
                    }
                    catch
                    { }
                }
                else
                {
                    whr = " (cd.ChId like '%" + EscapeSql(ChId) + "%') ";
                }
            }
            // Owner words are escaped, passed through StringChangeUsingREGEXP and ANDed as LIKE
            // patterns. If every word comes out blank, the whole string is used instead.
            if (!String.IsNullOrWhiteSpace(CheckString))
            {
                string[] spacetemp = CheckString.Split(' ');
                string csWhr = "";
                foreach (var item in spacetemp)
                {
                    string regEx = EscapeSql(item.Trim());
                    regEx = FunctionsClass.StringChangeUsingREGEXP(regEx);

                    if (!String.IsNullOrWhiteSpace(regEx))
                    {
                        if (!String.IsNullOrWhiteSpace(csWhr))
                        {
                            csWhr += " AND ";
                        }
                        csWhr += "cd.CheckString like '%" + (regEx) + "%' ";
                    }
                }
                if (String.IsNullOrWhiteSpace(csWhr))
                {
                    whr = " (cd.CheckString like '%" + EscapeSql(CheckString) + "%') ";
                }
                else
                {
                    whr = " ( " + csWhr + " ) ";
                }
            }
            if (!String.IsNullOrWhiteSpace(BankString))
            {
                whr += " AND (bnk.BankString like '%" + EscapeSql(BankString) + "%') ";
            }
            if (!String.IsNullOrWhiteSpace(CheckValue))
            {
                whr += " AND ((cd.CheckValue/m.CurrVal) = '" + EscapeSql(CheckValue) + "') ";
            }
            if (!String.IsNullOrWhiteSpace(CurrId))
            {
                whr += " AND (Crr.CurrId = '" + EscapeSql(CurrId) + "') ";
            }
            if (!String.IsNullOrWhiteSpace(CheckDate))
            {
                whr += " AND (DATE(cd.CheckDate) = Date('" + EscapeSql(CheckDate) + "')) ";
            }
            if (!String.IsNullOrWhiteSpace(SMoneyDate) && !String.IsNullOrWhiteSpace(EMoneyDate))
            {
                whr += " AND (DATE(m.MoneyDate) BETWEEN Date('" + EscapeSql(SMoneyDate) + "') AND Date('" + EscapeSql(EMoneyDate) + "')) ";
            }
            if (!String.IsNullOrWhiteSpace(UserId))
            {
                whr += " AND (m.moneyuserid = '" + EscapeSql(UserId) + "') ";
            }
            if (!String.IsNullOrWhiteSpace(AccId))
            {
                whr += " AND (ac2.AccountId = '" + EscapeSql(AccId) + "') ";
            }
            if (!String.IsNullOrWhiteSpace(AccOwnNum))
            {
                whr += " AND (cd.accountownerno = '" + EscapeSql(AccOwnNum) + "') ";
            }
            if (!String.IsNullOrWhiteSpace(ProjectId))
            {
                whr += " AND (prj.projectid = '" + EscapeSql(ProjectId) + "') ";
            }
            // Strips a leading " AND " when only the field filters were given, as in
            // ChecksSearcherByCheckNum. The remaining text is appended after AND with no extra
            // parentheses.
            if (whr.Trim().StartsWith("AND"))
            {
                whr = whr.Substring(4);
            }
            if (!String.IsNullOrWhiteSpace(whr))
            {
                cmd1.CommandText = " SELECT cd.CheckId,cd.ChID AS 'رقم الشيك',ac1.AccountString AS 'من حساب',ac2.AccountString AS 'إلى حساب',  DATE_FORMAT(cd.CheckDate, '%Y-%m-%d') AS 'تاريخ الإستحقاق',DATE_FORMAT(m.MoneyInsertDate, '%Y-%m-%d') AS 'تاريخ الإصدار',  IFNULL(bnk.BankString,'') AS 'البنك',  FORMAT(m.CurrVal,3) AS 'قيمة العملة',Crr.CurrString AS 'العملة',FORMAT(cd.CheckValue/m.CurrVal,1) AS 'المبلغ',d.theAccountId AS 'رقم الحساب'  FROM checksdet AS cd JOIN moneydet AS d ON cd.moneyId = d.checks  LEFT JOIN banks AS bnk ON cd.BankId = bnk.BankId  JOIN checksdet AS cd1 ON cd.RefId = cd1.CheckId  JOIN moneydet AS d1 ON cd1.MoneyId = d1.Checks  JOIN moneydet AS d2 ON cd1.MoneyId = d2.Checks  JOIN accounts AS ac2 ON ac2.AccountId = d2.theAccountId  JOIN accounts AS ac1 ON ac1.AccountId = d1.theAccountId  JOIN money AS m ON m.MoneyId = d.MoneyId " +
                    (string.IsNullOrWhiteSpace(ProjectId) ? "" : " JOIN projects AS prj ON m.moneyprjid = prj.projectid " + Environment.NewLine) +
                    " JOIN currency AS Crr ON  m.CurrId = Crr.CurrId  WHERE d.MoneyNeg != '0' AND cd.Status = '" + EscapeSql(Status) + "'  AND d1.MoneyNeg != '0' AND d2.MoneyPos != '0' AND cd.MoneyId%10 = 1 AND " + whr + " ORDER BY Crr.CurrString,m.CurrVal DESC ";
            }
            else
            {
                cmd1.CommandText = " SELECT cd.CheckId,cd.ChID AS 'رقم الشيك',ac1.AccountString AS 'من حساب',ac2.AccountString AS 'إلى حساب',  DATE_FORMAT(cd.CheckDate, '%Y-%m-%d') AS 'تاريخ الإستحقاق',DATE_FORMAT(m.MoneyInsertDate, '%Y-%m-%d') AS 'تاريخ الإصدار',  IFNULL(bnk.BankString,'') AS 'البنك',  FORMAT(m.CurrVal,3) AS 'قيمة العملة',Crr.CurrString AS 'العملة',FORMAT(cd.CheckValue/m.CurrVal,1) AS 'المبلغ',d.theAccountId AS 'رقم الحساب'  FROM checksdet AS cd JOIN moneydet AS d ON cd.moneyId = d.checks  LEFT JOIN banks AS bnk ON cd.BankId = bnk.BankId  JOIN checksdet AS cd1 ON cd.RefId = cd1.CheckId  JOIN moneydet AS d1 ON cd1.MoneyId = d1.Checks  JOIN moneydet AS d2 ON cd1.MoneyId = d2.Checks  JOIN accounts AS ac2 ON ac2.AccountId = d2.theAccountId  JOIN accounts AS ac1 ON ac1.AccountId = d1.theAccountId  JOIN money AS m ON m.MoneyId = d.MoneyId " +
                     (string.IsNullOrWhiteSpace(ProjectId) ? "" : " JOIN projects AS prj ON m.moneyprjid = prj.projectid " + Environment.NewLine) +
                    " JOIN currency AS Crr ON  m.CurrId = Crr.CurrId  WHERE d.MoneyNeg != '0' AND cd.Status = '" + EscapeSql(Status) + "'  AND d1.MoneyNeg != '0' AND d2.MoneyPos != '0' AND cd.MoneyId%10 = 1  ORDER BY Crr.CurrString,m.CurrVal DESC ";
            }
            DataTable dt = new DataTable();
            MySqlDataAdapter adpt = new MySqlDataAdapter(cmd1);
            adpt.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Lists receiving-side checks for every money row in the same group of ten as the checks
        /// linked to MoneyId. TRUNCATE(x/10,0) drops the last digit, so checks stored under MoneyId
        /// 41 and 42 both map to 4 and are listed together.
        /// </summary>
        public static DataTable GetChecksByMoneyId(string MoneyId)
        {
            // The banks join compares IFNULL(...,0) on both sides, so a check with no bank joins a
            // bank row with id 0 if one exists. The LEFT JOIN otherwise gives an empty bank name.
            cmd1.CommandText = @"
                        SELECT CheckId, ChID AS 'رقم الشيك',STATUS, CheckString AS 'صاحب الشيك', AccountOwnerNo AS 'رقم صاحب الشيك',  
                        DATE_FORMAT(CheckDate, '%d-%m-%Y') AS 'تاريخ الاستحقاق', 
                        IFNULL(bnk.BankString,'') AS 'البنك'  ,
                        Curr.CurrString AS 'العملة',FORMAT(m.CurrVal,3) AS 'قيمة العملة', 
                        FORMAT(cd.CheckValue / m.CurrVal, 1) AS 'المبلغ'

                        FROM checksdet AS cd JOIN moneydet AS d ON cd.MoneyId=d.Checks 
                        JOIN money AS m ON m.MoneyId = d.MoneyId 
                        LEFT JOIN banks AS bnk ON IFNULL(bnk.BankId,0)=IFNULL(cd.BankId,0) 
                        JOIN currency AS Curr ON m.CurrId = Curr.CurrId 
 
                        WHERE d.MoneyPos != 0 AND 
                        TRUNCATE(cd.moneyId/10,0) IN (SELECT TRUNCATE(d1.checks/10,0) FROM moneydet AS d1 WHERE d1.MoneyId = '" + EscapeSql(MoneyId) + "');\r\n                    ";
            DataTable dt = new DataTable();
            MySqlDataAdapter adpt = new MySqlDataAdapter(cmd1);
            adpt.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Lists every row sharing the given check's root, newest first, each with its from-account
        /// and to-account. isOut swaps which moneydet side is treated as positive. A missing
        /// CheckId yields RefId 0, which then selects rows whose RefId is 0.
        /// </summary>
        public static DataTable GetChecksMovements(long CheckId, bool isOut = false)
        {
            // The argument is replaced by its root id before the query is built, so passing any
            // row of a chain lists the whole chain.
            CheckId = GetCheckByCheckId(CheckId).RefId;
            string whr = "";
            if (isOut)
            {
                whr = " WHERE d.MoneyNeg != 0 AND d1.MoneyPos != 0 AND c.RefId = '" + CheckId + "' ";
            }
            else
            {
                whr = " WHERE d.MoneyPos != 0 AND d1.MoneyNeg != 0 AND c.RefId = '" + CheckId + "' ";
            }

            cmd1.CommandText = " SET SQL_BIG_SELECTS =1; " + Environment.NewLine +
                " SELECT c.CheckId AS 'الرقم',c.ChID AS 'رقم الشيك',IFNULL(c.CheckString,'') AS 'صاحب الشيك', " + Environment.NewLine +
                " IFNULL(b.BankString,'') AS 'البنك',a1.AccountString AS 'نقل من حساب',a.AccountString AS 'إلى حساب', " + Environment.NewLine +
                " DATE_FORMAT(m.MoneyDate, '%Y-%m-%d') AS 'تاريخ الحركة',Curr.CurrString AS 'العملة',FORMAT(m.CurrVal,3) AS 'قيمة العملة', " + Environment.NewLine +
                " FORMAT(c.CheckValue / m.CurrVal, 1) AS 'المبلغ',m.moneyid as 'moneyid' " + Environment.NewLine +
                " FROM checksdet AS c JOIN moneydet AS d ON c.MoneyId=d.Checks " + Environment.NewLine +
                " JOIN accounts AS a ON a.AccountId = d.theAccountId " + Environment.NewLine +
                " JOIN money AS m ON m.MoneyId = d.MoneyId " + Environment.NewLine +
                " LEFT JOIN banks AS b ON IFNULL(b.BankId,0)=IFNULL(c.BankId,0) " + Environment.NewLine +
                " JOIN currency AS Curr ON m.CurrId = Curr.CurrId " + Environment.NewLine +
                " JOIN moneydet AS d1 ON c.MoneyId=d1.Checks " + Environment.NewLine +
                " JOIN accounts AS a1 ON a1.AccountId = d1.theAccountId " + Environment.NewLine +
                 whr + Environment.NewLine +
                 " ORDER BY c.CheckId DESC; " + Environment.NewLine;
            DataTable dt = new DataTable();
            MySqlDataAdapter adpt = new MySqlDataAdapter(cmd1);
            adpt.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Lists checks received into AccId with the root's account as the source. The last column
        /// shows one caption for InClosed rows and another for any other status. AccId is a long,
        /// so it is concatenated without escaping.
        /// </summary>
        public static DataTable GetAllChecksByAccId(long AccId)
        {
            // Errors from the adapter are not caught and reach the caller.
            cmd1.CommandText = " SELECT cd.CheckId as 'الرقم',cd.ChID AS 'رقم الشيك',AccountString AS 'من حساب',cd.CheckString AS 'صاحب الشيك', DATE_FORMAT(cd.CheckDate, '%Y-%m-%d') AS 'تاريخ الاستحقاق',  IFNULL(bnk.BankString,'') AS 'البنك',cd.CheckValue AS 'المبلغ',IF(cd.Status='InClosed','غير موجود','موجود') AS 'الحالة'  FROM checksdet AS cd JOIN moneydet AS d ON cd.moneyId = d.checks  LEFT JOIN banks AS bnk ON cd.BankId = bnk.BankId  JOIN checksdet AS cd1 ON cd.RefId = cd1.CheckId  JOIN moneydet AS d1 ON cd1.MoneyId = d1.Checks  JOIN accounts AS ac ON ac.AccountId = d1.theAccountId  WHERE  d.MoneyPos != '0' AND " +
                " d.theAccountId = '" + AccId + "' AND d1.MoneyNeg != '0';";

            DataTable dt = new DataTable();
            MySqlDataAdapter adpt = new MySqlDataAdapter(cmd1);
            adpt.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Appends to dt the current holder of every check that AccId paid out, where that holder
        /// row is not InClosed and sits on the positive side. It returns the sum of the amounts
        /// read. dt must already have at least six columns. The amount is CheckValue divided by
        /// CurrVal, formatted by the server with two decimals.
        /// </summary>
        public static double WhereChecksExists(string AccId, DataTable dt, string CurrVal)
        {
            double chckvalue = 0;
            cmd1.CommandText = " SELECT cd1.CheckId AS 'الرقم',cd1.ChID AS 'رقم الشيك',ac.AccountString AS 'في حساب',cd1.CheckString AS 'صاحب الشيك',  DATE_FORMAT(cd1.CheckDate, '%Y-%m-%d') AS 'تاريخ الاستحقاق',  IFNULL(bnk.BankString,'') AS 'البنك',FORMAT(cd1.CheckValue/'" + EscapeSql(CurrVal) + "',2) AS 'المبلغ'  FROM moneydet AS d  JOIN checksdet AS cd ON d.Checks = cd.MoneyId  JOIN checksdet AS cd1 ON cd.RefId = cd1.RefId   JOIN moneydet AS d1 ON cd1.MoneyId = d1.Checks  JOIN accounts AS ac ON ac.AccountId = d1.theAccountId  LEFT JOIN banks AS bnk ON cd1.BankId = bnk.BankId  WHERE d.theAccountId = '" + EscapeSql(AccId) + "' AND d.MoneyNeg != 0 AND cd1.Status != 'InClosed' AND d1.MoneyPos !=0 ";
            cmd1.Parameters.Clear();

            MySqlDataReader Reader = cmd1.ExecuteReader();
            while (Reader.Read())
            {
                string c1 = "";
                string c2 = "";
                string c3 = "";
                string c5 = "";
                double c6 = 0;
                c1 = Reader.GetValue<String>(1);
                c2 = Reader.GetValue<String>(2);
                c3 = Reader.GetValue<String>(3);
                string c4 = Reader.GetDateTime(4).ToString(DateOnlyFormat);
                c5 = Reader.GetValue<String>(5);
                c6 = Reader.GetDouble(6);
                chckvalue = chckvalue + c6;
                // CheckId at ordinal 0 is not copied. The six added values are number, holder,
                // owner, date formatted with DateOnlyFormat, bank and amount formatted with one
                // decimal.
                dt.Rows.Add(c1, c2, c3, c4, c5, c6.ToString("0.0"));
            }
            Reader.Close();
            return chckvalue;
        }

        /// <summary>
        /// Like GetCheckByMoneyId(long), but also requires an exact status and returns rows in
        /// server order.
        /// </summary>
        public static List<Check> GetCheckByMoneyId(long moneyId, string Status)
        {
            var check = new List<Check>();
            cmd1.CommandText = "SELECT * FROM checksdet WHERE MoneyId = " + moneyId + " AND Status = '" + EscapeSql(Status) + "';";

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                GetCheckDataFromReader(check, Reader);
            }
            catch (Exception) { }
            finally { Reader.Close(); }
            return check;
        }

        /// <summary>
        /// Returns the root rows pointed to by checks of this money id and status, meaning rows
        /// whose CheckId appears as a RefId there. Duplicate references still return each root
        /// once, because IN matches rows rather than repeating them.
        /// </summary>
        public static List<Check> GetClosedCheckByMoneyId(long moneyId, string Status)
        {
            List<Check> check = new List<Check>();
            cmd1.CommandText = "SELECT * FROM checksdet WHERE CheckId IN ( SELECT RefId FROM checksdet WHERE  MoneyId = " + moneyId + " AND Status = '" + EscapeSql(Status) + "');";
            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                GetCheckDataFromReader(check, Reader);
            }
            catch (Exception) { }
            finally { Reader.Close(); }
            return check;
        }

        /// <summary>
        /// Copies the first row only, by position in table column order. With no row, the blank
        /// Check from the constructor is returned, never null.
        /// </summary>
        private static Check GetCheckDataFromReader(MySqlDataReader Reader)
        {
            var check = new Check();
            if (Reader.Read())
            {
                int i = 0;
                check.CheckId = Reader.GetInt64(i++);
                check._MoneyId = Reader.GetInt64(i++);
                check.Status = Reader.GetValue<String>(i++);
                check.CheckDate = Reader.GetDateTime(i++);
                check.CheckValue = Reader.GetDouble(i++);
                check.ChID = Reader.GetValue<String>(i++);
                check.BankId = Reader.GetInt32(i++);
                check.CheckString = Reader.GetValue<String>(i++);
                check.CheckNote = Reader.GetValue<String>(i++);
                check.CheckBack = Reader.GetValue<String>(i++);
                check.BranchBank = Reader.GetValue<String>(i++);
                check.Returned = Reader.GetValue<String>(i++);
                check.AccountOwnerNo = Reader.GetValue<String>(i++);
                check._RefId = Reader.GetInt64(i++);
            }
            return check;
        }
        /// <summary>
        /// Adds one Check per remaining row. With islog, the column after CheckId is skipped.
        /// AccountOwnerNo, LogCurrValue and RefId are found by column name, so the extra log
        /// columns cannot shift them.
        /// </summary>
        private static void GetCheckDataFromReader(List<Check> ListCheck, MySqlDataReader Reader, bool islog = false)
        {
            while (Reader.Read())
            {
                var check = new Check();
                int k = 0;
                check.CheckId = Reader.GetInt64(k++);
                // Example: in a log row, CheckId is at 0 and MoneyId is read from ordinal 2
                // instead of 1. The positional fields through Returned all move up by one.
                if (islog)
                    k++;
                check._MoneyId = Reader.GetInt64(k++);
                check.Status = Reader.GetValue<String>(k++);
                check.CheckDate = Reader.GetDateTime(k++);
                check.CheckValue = Reader.GetDouble(k++);
                check.ChID = Reader.GetValue<String>(k++);
                check.BankId = Reader.GetInt32(k++);
                check.CheckString = Reader.GetValue<String>(k++);
                check.CheckNote = Reader.GetValue<String>(k++);
                check.CheckBack = Reader.GetValue<String>(k++);
                check.BranchBank = Reader.GetValue<String>(k++);
                check.Returned = Reader.GetValue<String>(k++);
                // Reading these three columns by name keeps them right for both the plain table
                // and a log table whose extra columns come later.
                check.AccountOwnerNo = Reader.GetValue<String>(Reader.GetOrdinal("AccountOwnerNo"));
                if (islog)
                    check.LogCurrValue = Reader.GetDouble(Reader.GetOrdinal("LogCurrValue"));
                check._RefId = Reader.GetInt64(Reader.GetOrdinal("RefId"));
                ListCheck.Add(check);
            }
        }

        /// <summary>
        /// Removes every check stored under exactly this money id. Each Out row first sets its root
        /// back to "In", so the released checks become available again before their movement rows
        /// disappear. Any exception returns false after the steps that had already run.
        /// </summary>
        public static bool DeleteCheckList(long moneyID)
        {
            try
            {
                foreach (var check in GetCheckByMoneyId(moneyID))
                {
                    // GetCheckByMoneyId fills its list before this loop issues UPDATEs. Its reader
                    // is closed by then, so the shared command is free to reuse.
                    if (check.Status == CheckDetailStatus.Out.ToString())
                    {
                        cmd1.CommandText = "UPDATE checksdet SET Status = '" + CheckDetailStatus.In.ToString() + "' WHERE checkId = " + check.RefId + ";";
                        cmd1.ExecuteNonQuery();
                    }
                }
                cmd1.CommandText = "DELETE FROM checksdet WHERE MoneyId = " + moneyID + ";";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Deletes every row whose MoneyId shares all digits but the last with moneyID. Example: 4
        /// deletes MoneyId 40 through 49. Roots are not restored, unlike DeleteCheckList.
        /// </summary>
        public static bool DeleteChecksList(long moneyID)
        {
            try
            {
                cmd1.CommandText = "DELETE FROM checksdet WHERE TRUNCATE(MoneyId/10,0) = " + moneyID + ";";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Reads checks for a money group, all ids whose digits without the last equal moneyID,
        /// through the command the caller supplies rather than the shared one. table chooses the
        /// source table. A nonzero logid filters to that log entry and switches the reader to its
        /// log column layout.
        /// </summary>
        public static List<Check> GetChecksByMoneyID(long moneyID, MySqlCommand cmd1, string table = "checksdet", long logid = 0)
        {
            var check = new List<Check>();
            // The table name is concatenated unquoted, so it must be a plain table name. logid is
            // a long, so the quoted value is numeric.
            cmd1.CommandText = "SELECT * FROM " + table + " WHERE TRUNCATE(MoneyId/10,0) = " + moneyID + " " + (logid != 0 ? " AND logid = '" + logid + "' " : "") + ";";

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                GetCheckDataFromReader(check, Reader, logid > 0);
            }
            catch (Exception) { }
            finally { Reader.Close(); }
            return check;
        }

        /// <summary>
        /// Returns checks whose MoneyId matches the Detid of any moneydet row in a money entry that
        /// touches the account. Read errors return the rows gathered so far.
        /// </summary>
        public static List<Check> GetChecksByAccountId(long accountId)
        {
            var check = new List<Check>();
            cmd1.CommandText = "SELECT * FROM checksdet WHERE MoneyId IN (SELECT Detid FROM moneydet WHERE " +
                " moneyId IN(SELECT moneyId FROM moneydet WHERE " +
                " theAccountId = '" + accountId + "'));";

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                GetCheckDataFromReader(check, Reader);
            }
            catch (Exception) { }
            finally { Reader.Close(); }
            return check;
        }
        /// <summary>
        /// Lists checks held by the account on the positive side, limited to In or InClosed by the
        /// status filter inside the subquery. The captions are fixed literals.
        /// </summary>
        public static System.Data.DataTable GetChecksByAccountId_Table(long accountId)
        {
            DataSet dataSet = null;
            List<Check> check = new List<Check>();
            cmd1.CommandText = "SELECT CheckId, ChID AS 'رقم الشيك', CheckString AS 'صاحب الشيك', AccountOwnerNo AS 'رقم صاحب الشيك', CheckValue AS 'المبلغ', IFNULL(bnk.BankString,'') AS 'البنك', BranchBank AS 'فرع البنك', CheckNote AS 'ملاحظة', CheckBack AS 'ظهر الشيك', DATE_FORMAT(CheckDate, '%d-%m-%Y') AS 'تاريخ الاستحقاق' FROM checksdet AS cd LEFT JOIN banks AS bnk ON  cd.BankId = bnk.BankId  WHERE " +
                " MoneyId IN (SELECT checks FROM moneydet WHERE  MoneyPos != '0' AND theAccountId = '" + accountId + "' AND Status IN ('InClosed', 'In'));";
            MySqlDataAdapter adapter = new MySqlDataAdapter(cmd1);
            try
            {
                dataSet = new DataSet();
                adapter.Fill(dataSet);
            }
            catch (Exception) { }
            finally { adapter.Dispose(); }
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Lists "In" checks held by the account in one currency with amounts divided by the rate.
        /// CurrId "0" means currency 1. CurrId must not be null, because Equals is called on it.
        /// </summary>
        public static System.Data.DataTable Get_In_ChecksByAccountId_Table(long accountId, string CurrId)
        {
            DataSet dataSet = null;
            List<Check> check = new List<Check>();
            string whr = "";
            // Both branches set the currency filter, so results are never mixed across currencies.
            if (!CurrId.Equals("0"))
            {
                whr = " AND m.CurrId = '" + EscapeSql(CurrId) + "' ";
            }
            else
            {
                whr = " AND m.CurrId = '1' ";
            }
            cmd1.CommandText = " SELECT CheckId, ChID AS 'رقم الشيك', CheckString AS 'صاحب الشيك', AccountOwnerNo AS 'رقم صاحب الشيك',  " +
            " FORMAT(CheckValue/m.CurrVal,1) AS 'المبلغ',FORMAT(m.CurrVal,2) AS 'قيمة العملة', IFNULL(bnk.BankString,'') AS 'البنك', BranchBank AS 'فرع البنك',  " +
            " CheckNote AS 'ملاحظة', CheckBack AS 'ظهر الشيك' ,DATE_FORMAT(CheckDate, '%Y-%m-%d') AS 'تاريخ الاستحقاق',STATUS  " +
            " FROM checksdet AS cd LEFT JOIN banks AS bnk ON  cd.BankId = bnk.BankId  JOIN moneydet AS d ON cd.MoneyId = d.Checks  JOIN money AS m ON d.MoneyId = m.MoneyId  WHERE d.MoneyPos != '0' " +
            " AND d.theAccountId = '" + accountId + "'  " + whr + "  AND cd.Status IN ('In'); ";
            MySqlDataAdapter adapter = new MySqlDataAdapter(cmd1);
            try
            {
                dataSet = new DataSet();
                adapter.Fill(dataSet);
            }
            catch (Exception) { }
            finally { adapter.Dispose(); }
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Lists, in one currency, the checks the account holds plus the root rows referenced by
        /// the checks of MoneyChecks. This is how a saved entry's own checks stay listed after
        /// being closed. CurrId "0" means currency 1.
        /// </summary>
        public static System.Data.DataTable GetClosedCheckByMoneyIdDT(string AccountID, string MoneyChecks, string CurrId)
        {
            DataSet dataSet = null;
            List<Check> check = new List<Check>();
            string whr = "";
            if (!CurrId.Equals("0"))
            {
                whr = " AND m.CurrId = '" + EscapeSql(CurrId) + "' ";
            }
            else
            {
                whr = " AND m.CurrId = '1' ";
            }
            cmd1.CommandText = " SELECT cd1.CheckId, cd1.ChID AS 'رقم الشيك', cd1.CheckString AS 'صاحب الشيك', cd1.AccountOwnerNo AS 'رقم صاحب الشيك',  " +
            " FORMAT(cd1.CheckValue/m.CurrVal,1) AS 'المبلغ',FORMAT(m.CurrVal,2) AS 'قيمة العملة', IFNULL(bnk.BankString,'') AS 'البنك', cd1.BranchBank AS 'فرع البنك',  " +
            " cd1.CheckNote AS 'ملاحظة', cd1.CheckBack AS 'ظهر الشيك', DATE_FORMAT(cd1.CheckDate, '%Y-%m-%d') AS 'تاريخ الاستحقاق',cd1.STATUS  " +
            " FROM checksdet AS cd1 LEFT JOIN banks AS bnk ON cd1.BankId = bnk.BankId  JOIN moneydet AS dd ON dd.Checks = cd1.MoneyId  JOIN money AS m ON m.MoneyId = dd.MoneyId " +
            " WHERE (cd1.MoneyId IN (SELECT checks FROM moneydet WHERE MoneyPos != '0' AND theAccountId = '" + EscapeSql(AccountID) + "' AND STATUS IN ('In')) " +
            " OR cd1.CheckId IN ( SELECT cd2.RefId FROM checksdet AS cd2 WHERE cd2.MoneyId = '" + EscapeSql(MoneyChecks) + "')) AND dd.MoneyPos != 0 " + whr;
            MySqlDataAdapter adapter = new MySqlDataAdapter(cmd1);
            try
            {
                dataSet = new DataSet();
                adapter.Fill(dataSet);
            }
            catch (Exception) { }
            finally { adapter.Dispose(); }
            return dataSet.Tables[0];
        }
        /// <summary>
        /// Same selection as GetClosedCheckByMoneyIdDT, returned as Check objects read by table
        /// column order through cd1.*. Errors return what was read, including an empty list.
        /// </summary>
        public static List<Check> GetClosedCheckByMoneyId(string AccountID, string MoneyChecks, string CurrId)
        {
            List<Check> ChkList = new List<Check>();
            string whr = "";
            if (!CurrId.Equals("0"))
            {
                whr = " AND m.CurrId = '" + EscapeSql(CurrId) + "' ";
            }
            else
            {
                whr = " AND m.CurrId = '1' ";
            }
            cmd1.CommandText = " SELECT cd1.*  FROM checksdet AS cd1 LEFT JOIN banks AS bnk ON cd1.BankId = bnk.BankId  JOIN moneydet AS dd ON dd.Checks = cd1.MoneyId  JOIN money AS m ON m.MoneyId = dd.MoneyId " +
            " WHERE (cd1.MoneyId IN (SELECT checks FROM moneydet WHERE MoneyPos != '0' AND theAccountId = '" + EscapeSql(AccountID) + "' AND STATUS IN ('In')) " +
            " OR cd1.CheckId IN ( SELECT cd2.RefId FROM checksdet AS cd2 WHERE cd2.MoneyId = '" + EscapeSql(MoneyChecks) + "')) AND dd.MoneyPos != 0 " + whr;
            MySqlDataReader Reader = null;
            try
            {
                Reader = cmd1.ExecuteReader();
                GetCheckDataFromReader(ChkList, Reader);
            }
            catch { }
            finally { if (Reader != null) { Reader.Close(); } }
            return ChkList;
        }
        /// <summary>
        /// Reports whether any row has this owner account number. EXISTS yields one row holding 0
        /// or 1, so true means count 1. A MySqlException returns false.
        /// </summary>
        public bool CheckExist(string AccountID)
        {
            try
            {
                cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM checksdet WHERE AccountOwnerNo = '" + EscapeSql(AccountID) + "')";
                MySqlDataReader Reader = cmd1.ExecuteReader();
                // The reader is closed only inside this branch. EXISTS always returns a row, so
                // the branch is always taken when the query succeeds.
                if (Reader.HasRows)
                {
                    Reader.Read();
                    int count = Reader.GetInt32(0);
                    Reader.Close();
                    if (count == 1)
                        return true;
                    return false;
                }
            }
            catch (MySqlException) { }
            return false;
        }
        /// <summary>
        /// Returns the row stored under MoneyId whose root is CheckId. No match gives a blank
        /// Check, and a MySqlException from ExecuteReader gives null, so callers must handle both.
        /// </summary>
        public static Check GetCheckByMoneyArefID(string CheckId, string MoneyId)
        {
            try
            {
                Check check = new Check();
                cmd1.CommandText = "SELECT DISTINCT Chkdet.*  FROM checksdet AS Chkdet JOIN Moneydet AS Mdet ON Mdet.checks = Chkdet.moneyId  JOIN money AS m ON mdet.moneyid = m.moneyid  WHERE Chkdet.MoneyId = '" + EscapeSql(MoneyId) + "' AND Chkdet.refid = '" + EscapeSql(CheckId) + "' ";
                MySqlDataReader Reader = cmd1.ExecuteReader();
                try
                {
                    check = GetCheckDataFromReader(Reader);
                }
                catch (Exception) { }
                finally { Reader.Close(); }
                return check;
            }
            catch (MySqlException) { }
            return null;
        }
        /// <summary>
        /// Returns the most recent InClosed receiving-side row in the chain rooted at refid, by
        /// highest MoneyId, limited to one. A blank Check means none, and null means ExecuteReader
        /// threw a MySqlException.
        /// </summary>
        public static Check getcheckbyref(string refid)
        {
            try
            {
                Check check = new Check();
                cmd1.CommandText = "SELECT Chkdet.*  FROM checksdet AS Chkdet " +
                " JOIN moneydet AS Mdet ON Mdet.checks = Chkdet.moneyId " +
                " JOIN money AS m ON mdet.moneyid = m.moneyid " +
                " WHERE Mdet.MoneyPos != 0 " +
                " AND Chkdet.refid = '" + EscapeSql(refid) + @"' " +
                " AND chkdet.Status = '" + CheckDetailStatus.InClosed.ToString() + @"' " +
                " ORDER BY chkdet.moneyid DESC " +
                " LIMIT 1;";
                MySqlDataReader Reader = cmd1.ExecuteReader();
                try
                {
                    check = GetCheckDataFromReader(Reader);
                }
                catch (Exception) { }
                finally { Reader.Close(); }
                return check;
            }
            catch (MySqlException) { }
            return null;
        }
        /// <summary>
        /// Lists "In" checks marked with the fixed Returned literal or with MID, whose root was
        /// paid out in a MoneyIn checks row from AccId, or from any account when AccId is blank.
        /// Any error returns null instead of a table.
        /// </summary>
        public static DataTable ReturnChecks(string AccId, string MID)
        {
            DataTable dt = new DataTable();
            try
            {
                cmd1.CommandText = "SELECT checkid AS 'الرقم',c.chid AS 'رقم الشيك',accounts.accountstring AS 'الحساب الحالي',IFNULL(b.bankstring,'') AS 'اسم البنك', " + Environment.NewLine +
                    " c.checkstring AS 'صاحب الشيك', DATE_FORMAT(checkdate, '%Y-%m-%d') AS 'تاريخ الإستحقاق',checkvalue AS 'القيمة', " + Environment.NewLine +
                    " c.Returned AS 'TYPE',c.`status`  " + Environment.NewLine +
                    " FROM checksdet AS c JOIN moneydet AS mdet  ON c.moneyid = mdet.checks LEFT JOIN banks AS b ON b.bankid = c.bankid " + Environment.NewLine +
                    " LEFT JOIN accounts ON accounts.accountid = mdet.theaccountid " + Environment.NewLine +
                    " WHERE c.status = 'In' AND (c.Returned = 'راجع' OR c.Returned = '" + EscapeSql(MID) + "') AND mdet.moneypos != 0 " + Environment.NewLine +
                    " AND c.refid IN (SELECT c.refid FROM checksdet AS c JOIN moneydet AS mdet ON c.moneyid = mdet.checks " + Environment.NewLine +
                    " JOIN money AS m ON m.moneyid = mdet.moneyid  AND m.moneytype = 'MoneyIn' " + Environment.NewLine +
                    " WHERE " + (String.IsNullOrWhiteSpace(AccId) ? " " : " mdet.theaccountid = '" + EscapeSql(AccId) + "' AND ") + " mdet.moneydettype = 'Checks' AND mdet.moneyneg != 0 ); " + Environment.NewLine;
                MySqlDataAdapter adpt = new MySqlDataAdapter(cmd1);
                adpt.Fill(dt);
            }
            catch
            {
                return null;
            }
            return dt;
        }
        /// <summary>
        /// Returns "chid|value" for the newest returned "In" check, by highest checkid, whose root
        /// is an InClosed checks row of AccId. It returns a lone "|" when none is found or the
        /// query fails. The value is rounded to one decimal by the server.
        /// </summary>
        public static string LastReturnChecks(string AccId)
        {
            var strRes = "|";
            MySqlDataReader Reader = null;
            try
            {
                cmd1.CommandText = "SELECT chid AS 'الرقم',ROUND(checkvalue,1) AS 'القيمة' "
                + " FROM checksdet AS c " +
                " LEFT JOIN banks AS b ON b.bankid = c.bankid " +
                " LEFT JOIN " +
                " (SELECT checks, theaccountid, accountstring FROM moneydet " +
                "LEFT JOIN accounts ON accounts.accountid = moneydet.theaccountid WHERE " +
                "moneypos != 0 AND checks != 0 " +
                ")AS md ON md.checks = c.moneyid " +
                "WHERE c.status = '" + CheckDetailStatus.In.ToString() + "' AND" +
            "(c.Returned = '" + MoneyDetailString.راجع.ToString() + "') AND c.refid IN " +
                "(SELECT c.checkid " +
                " FROM checksdet AS c JOIN moneydet AS mdet " +
                " ON c.moneyid = mdet.checks " +
                " WHERE " + (string.IsNullOrWhiteSpace(AccId) ? "" : " mdet.theaccountid = '" + EscapeSql(AccId) + "' AND") + " mdet.moneydettype = '" + MoneyDetailType.Checks.ToString() + "' " +
                " AND c.status = '" + CheckDetailStatus.InClosed.ToString() + "' ) ORDER BY c.checkid DESC LIMIT 1;";
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    strRes = Reader.GetValue<String>(0) + "|" + Reader.GetValue<String>(1);
                }
            }
            catch
            { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return strRes;
        }
        /// <summary>
        /// Sums the values of returned "In" checks traced to AccId's MoneyIn payments, and returns
        /// the sum formatted with two decimals. It returns "" only when the query fails.
        /// </summary>
        public static string SumMyReturnChecks(string AccId)
        {
            var sumret = "";
            MySqlDataReader Reader = null;
            try
            {
                cmd1.CommandText = "SELECT IFNULL(SUM(checkvalue),0) AS 'القيمة' FROM checksdet AS c JOIN moneydet AS mdet  ON c.moneyid = mdet.checks " +
                    " WHERE c.status = 'In' AND (c.Returned = 'راجع' OR c.Returned = '0') AND mdet.moneypos != 0 " +
                    " AND c.refid IN (SELECT c.refid FROM checksdet AS c JOIN moneydet AS mdet ON c.moneyid = mdet.checks " +
                    " JOIN money AS m ON m.moneyid = mdet.moneyid  AND m.moneytype = 'MoneyIn' " +
                    " WHERE  mdet.theaccountid = '" + EscapeSql(AccId) + "' AND mdet.moneydettype = 'Checks' AND mdet.moneyneg != 0 ); ";
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    sumret = Reader.GetDouble(0).ToString("0.00");
                }
            }
            catch
            { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return sumret;
        }
        /// <summary>
        /// Sums InClosed checks that AccId paid out whose CheckId is the root of an "In" row
        /// recorded under the fixed Returned detail string. IFNULL gives 0 when none match, and
        /// errors also leave 0.
        /// </summary>
        public static double SumReturnChecks(string AccId)
        {
            var sumret = 0.0;
            MySqlDataReader Reader = null;
            try
            {
                cmd1.CommandText = "SELECT ifnull(Sum(checkvalue),0) AS 'القيمة'   FROM checksdet AS c JOIN moneydet AS mdet  ON mdet.checks = c.moneyid  LEFT JOIN banks AS b ON b.bankid = c.bankid  WHERE mdet.moneydettype = 'Checks' AND mdet.moneyneg != 0 AND " +
                   " mdet.theaccountid = '" + EscapeSql(AccId) + "' AND c.status = '" + CheckDetailStatus.InClosed.ToString() + "'  AND c.checkid IN (SELECT c.refid  FROM checksdet AS c JOIN moneydet AS mdet  ON mdet.checks = c.moneyid AND (mdet.moneydetstring = '" + MoneyDetailString.راجع.ToString() + "'  AND mdet.moneypos != 0) AND c.status = '" + CheckDetailStatus.In.ToString() + "');";
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    sumret = Reader.GetDouble(0);
                }
            }
            catch
            { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return sumret;
        }
        /// <summary>
        /// Returns every InClosed row in table column order, or the rows read before an error.
        /// </summary>
        public static List<Check> RetreiveClosedCheck()
        {
            List<Check> check2 = new List<Check>();
            cmd1.CommandText = " SELECT * FROM checksdet WHERE STATUS = '" + CheckDetailStatus.InClosed.ToString() + "'; ";

            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                GetCheckDataFromReader(check2, Reader);
            }
            catch (Exception) { }
            finally { Reader.Close(); }
            return check2;
        }

        /// <summary>
        /// Finds rows matching chk on cheque number, value, bank, owner text and due date. It
        /// returns an array holding the List&lt;Check&gt; at index 0 and a Dictionary keyed by
        /// CheckId at index 1. Callers cast both back, and both are empty on no match.
        /// </summary>
        public static object[] RetreiveSimilarCheck(Check chk)
        {
            object[] objs = new object[2];
            Dictionary<long, string> Dic = new Dictionary<long, string>();
            List<Check> check2 = new List<Check>();
            cmd1.CommandText = " SELECT * FROM checksdet " +
            " WHERE ChId = '" + EscapeSql(chk.ChID) + "' " +
            " AND CheckValue = '" + chk.CheckValue + "' " +
            " AND BankId = '" + chk.BankId + "' " +
            " AND CheckString = '" + EscapeSql(chk.CheckString) + "' " +
            " AND Date(CheckDate) = '" + chk.CheckDate.ToString(DateOnlyFormat) + "' " +
            " ORDER BY CheckId;";
            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                GetCheckDataFromReader(Dic, check2, Reader);
            }
            catch (Exception) { }
            finally { Reader.Close(); }
            objs[0] = check2;
            objs[1] = Dic;
            return objs;
        }

        /// <summary>
        /// Same positional mapping as the single-row reader. Each CheckId is also added as a key
        /// with an empty value, so callers can test membership without scanning the list.
        /// </summary>
        private static void GetCheckDataFromReader(Dictionary<long, string> Dic, List<Check> ListCheck, MySqlDataReader Reader)
        {
            while (Reader.Read())
            {
                var check = new Check();
                int k = 0;
                check.CheckId = Reader.GetInt64(k++);
                check._MoneyId = Reader.GetInt64(k++);
                check.Status = Reader.GetValue<String>(k++);
                check.CheckDate = Reader.GetDateTime(k++);
                check.CheckValue = Reader.GetDouble(k++);
                check.ChID = Reader.GetValue<String>(k++);
                check.BankId = Reader.GetInt32(k++);
                check.CheckString = Reader.GetValue<String>(k++);
                check.CheckNote = Reader.GetValue<String>(k++);
                check.CheckBack = Reader.GetValue<String>(k++);
                check.BranchBank = Reader.GetValue<String>(k++);
                check.Returned = Reader.GetValue<String>(k++);
                check.AccountOwnerNo = Reader.GetValue<String>(k++);
                check._RefId = Reader.GetInt64(k++);
                // CheckId is the table key, so Add never meets a duplicate within one result.
                Dic.Add(check.CheckId, "");
                ListCheck.Add(check);
            }
        }

        /// <summary>
        /// Sets one row's status to "In" without touching its RefId or other columns. Errors are
        /// not caught.
        /// </summary>
        public static void UpdateStatus(string CheckId)
        {
            cmd1.CommandText = "Update checksdet set status = '" + CheckDetailStatus.In.ToString() + "' where checkid = '" + EscapeSql(CheckId) + "';";
            cmd1.ExecuteNonQuery();
        }
        /// <summary>
        /// state true marks Returned with MID, and false marks it with the fixed detail-string
        /// literal. Errors are swallowed.
        /// </summary>
        public static void UpdateRChecks(string CheckId, string MID, string Note, bool state)
        {
            try
            {
                cmd1.CommandText = "UPDATE checksdet SET Returned = '" + (state ? EscapeSql(MID) : MoneyDetailString.راجع.ToString()) + "' WHERE checkid = '" + EscapeSql(CheckId) + "'";
                cmd1.ExecuteNonQuery();
            }
            catch { }
        }
        /// <summary>
        /// Deletes one row by id with no status restoration. Errors reach the caller.
        /// </summary>
        public static void DeleteCheck(string CheckId)
        {
            cmd1.CommandText = "Delete From checksdet where checkid = '" + EscapeSql(CheckId) + "';";
            cmd1.ExecuteNonQuery();
        }
        /// <summary>
        /// Counts all rows in a chain, including the root itself. A root with no movements
        /// therefore gives 1.
        /// </summary>
        public static int CountRefId(string RefId)
        {
            cmd1.CommandText = "SELECT COUNT(CheckId) FROM checksdet WHERE refId = '" + EscapeSql(RefId) + "';";
            MySqlDataReader Reader = cmd1.ExecuteReader();
            int c = 0;
            if (Reader.Read())
            {
                c = Reader.GetInt32(0);
            }
            Reader.Close();
            return c;
        }

        /// <summary>
        /// True when some other row in the chain, excluding Checkid, currently has status "In".
        /// Query errors count as false.
        /// </summary>
        public static bool OtherRefIdIn(string Checkid, string RefId)
        {
            cmd1.CommandText = "SELECT CheckId,status FROM checksdet WHERE refId = '" + EscapeSql(RefId) + "' AND checkid != '" + EscapeSql(Checkid) + "'" +
                "AND status = '" + CheckDetailStatus.In.ToString() + "';";
            MySqlDataReader Reader = null;
            try
            {
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    return true;
                }
            }
            catch (Exception) { }
            finally { if (Reader != null) { Reader.Close(); } }
            return false;
        }

        /// <summary>
        /// Exports the checks behind the given money ids as one comma-joined string. Ids is a raw
        /// SQL list, and blank input returns "" before any query. Rows are ordered by money id,
        /// newest first.
        /// </summary>
        public static string ExportChecks(string Ids)
        {
            var result = "";
            if (string.IsNullOrWhiteSpace(Ids))
            {
                return "";
            }
            cmd1.CommandText = "select DISTINCT chd.* " + Environment.NewLine +
                " FROM checksdet as chd JOIN moneydet AS mdet ON mdet.checks = chd.MoneyId " + Environment.NewLine +
                " WHERE mdet.MoneyId IN (" + Ids + ") " + Environment.NewLine +
                " ORDER BY mdet.MoneyId DESC;";
            MySqlDataReader Reader = cmd1.ExecuteReader();
            while (Reader.Read())
            {
                result += Reader.GetValue<String>(0) + ",";//long CheckId
                result += Reader.GetValue<String>(1) + ",";//long MoneyId
                result += Reader.GetValue<String>(2) + ",";//String Status
                result += Reader.GetValue<String>(3) + ",";//DateTime CheckDate
                result += Reader.GetValue<String>(4) + ",";//double CheckValue
                result += Reader.GetValue<String>(5) + ",";//String ChID
                result += Reader.GetValue<String>(6) + ",";//int BankId
                result += Reader.GetValue<String>(7) + ",";//String CheckString
                result += Reader.GetValue<String>(8) + ",";//String CheckNote
                result += Reader.GetValue<String>(9) + ",";//String CheckBack
                result += Reader.GetValue<String>(10) + ",";//String BranchBank
                // Ordinal 11, Returned, is skipped. Every field, including the last of each row,
                // ends with a comma, so rows follow one another with no separate record delimiter,
                // thirteen fields per row.
                result += Reader.GetValue<String>(12) + ",";//String AccountOwnerNo
                result += Reader.GetValue<String>(13) + ",";//Int64

            }
            Reader.Close();
            return result;
        }

        /// <summary>
        /// Lists "In" checks held on the positive side whose MoneyId ends in 2, with the root
        /// holder as the "from" account. Search words and a from/to date pair narrow the result
        /// when given. AccId matches either the holder or the root holder, and any error returns
        /// null.
        /// </summary>
        public static DataTable OutChecks(string AccId, string searchstr = "", string Dfrom = "", string DTo = "")
        {
            string whr = "";
            if (!Dfrom.Equals("") && !DTo.Equals(""))
            {
                whr = " AND DATE(cd.CheckDate) BETWEEN DATE('" + EscapeSql(Dfrom) + "') AND DATE('" + EscapeSql(DTo) + "') ";
            }
            string whrAccString = "";
            string whrBnkString = "";
            string whrAcc1String = "";
            string checkone = "cd.CheckString";
            string bankone = "bnk.BankString";
            string acconeone = "ac1.AccountString";
            // This subquery chain finds the account name on the root row: the root's money id,
            // then its moneydet account, then the accounts name. Replacing accountstring with
            // accountid reuses the same chain to compare account ids in the filter.
            string accoldone = " (SELECT accountstring FROM accounts WHERE accountid =  (SELECT theaccountid FROM moneydet WHERE checks =  (SELECT c.moneyid FROM checksdet AS c WHERE c.checkid = cd.refid LIMIT 1) LIMIT 1)LIMIT 1) ";
            string[] strs = searchstr.Split(' ');
            for (int i = 0; i < strs.Length; i++)
            {
                if (!strs[i].Equals(""))
                {
                    whrAccString = whrAccString + " " + checkone + " like '%" + FunctionsClass.StringChange(EscapeSql(strs[i])) + "%' and ";
                    whrBnkString = whrBnkString + " " + bankone + " like '%" + FunctionsClass.StringChange(EscapeSql(strs[i])) + "%' and ";
                    whrAcc1String = whrAcc1String + " " + acconeone + " like '%" + FunctionsClass.StringChange(EscapeSql(strs[i])) + "%' and ";
                }
            }
            DataTable dt = new DataTable();
            try
            {
                if (!whrAccString.Equals(""))
                {
                    whrAccString = whrAccString.Substring(0, whrAccString.Length - 4);
                    whrBnkString = whrBnkString.Substring(0, whrBnkString.Length - 4);
                    whrAcc1String = whrAcc1String.Substring(0, whrAcc1String.Length - 4);
                    // Words are ANDed within each of three fields (owner, bank, holder account),
                    // and the fields are ORed. The trailing "and " was trimmed off each list just
                    // above.
                    cmd1.CommandText = "SELECT cd.CheckId AS '#', cd.ChID AS 'رقم الشيك'," + accoldone + " AS 'من حساب',ac1.accountString AS 'إلى حساب', cd.CheckString AS 'صاحب الشيك', DATE_FORMAT(cd.CheckDate, '%Y-%m-%d') AS 'تاريخ الاستحقاق', " + Environment.NewLine +
                    " IFNULL(bnk.BankString,'') AS 'البنك',FORMAT(cd.CheckValue/m.CurrVal,1) AS 'المبلغ' " + Environment.NewLine +
                    " FROM checksdet AS cd LEFT JOIN banks AS bnk ON cd.BankId = bnk.BankId " + Environment.NewLine +
                    " JOIN moneydet AS dd ON dd.Checks = cd.MoneyId  JOIN money AS m ON m.MoneyId = dd.MoneyId " + Environment.NewLine +
                    " JOIN accounts AS ac1 ON ac1.accountid = dd.theaccountid " + Environment.NewLine +
                    " WHERE cd.status = 'In' AND dd.MoneyPos != 0 AND cd.moneyid % 10 = '2' " + (String.IsNullOrWhiteSpace(AccId) ? "" : " AND (ac1.accountid = '" + EscapeSql(AccId) + "' OR " + accoldone.Replace("accountstring", "accountid") + " = ('" + EscapeSql(AccId) + "')) ") + " " + Environment.NewLine +
                    " AND (" + whrAccString + "  OR " + whrBnkString + " OR " + whrAcc1String + " ) " + whr + Environment.NewLine;
                }
                else
                {
                    cmd1.CommandText = "SELECT cd.CheckId AS '#', cd.ChID AS 'رقم الشيك'," + accoldone + " AS 'من حساب',ac1.accountString AS 'إلى حساب', cd.CheckString AS 'صاحب الشيك', DATE_FORMAT(cd.CheckDate, '%Y-%m-%d') AS 'تاريخ الاستحقاق', " + Environment.NewLine +
                    " IFNULL(bnk.BankString,'') AS 'البنك',FORMAT(cd.CheckValue/m.CurrVal,1) AS 'المبلغ' " + Environment.NewLine +
                    " FROM checksdet AS cd LEFT JOIN banks AS bnk ON cd.BankId = bnk.BankId " + Environment.NewLine +
                    " JOIN moneydet AS dd ON dd.Checks = cd.MoneyId  JOIN money AS m ON m.MoneyId = dd.MoneyId " + Environment.NewLine +
                    " JOIN accounts AS ac1 ON ac1.accountid = dd.theaccountid " + Environment.NewLine +
                    " WHERE cd.status = 'In' AND dd.MoneyPos != 0 AND cd.moneyid % 10 = '2' " + whr + (String.IsNullOrWhiteSpace(AccId) ? "" : " AND (ac1.accountid = '" + EscapeSql(AccId) + "' OR " + accoldone.Replace("accountstring", "accountid") + " = ('" + EscapeSql(AccId) + "'))") + " ;" + Environment.NewLine;
                }

                MySqlDataAdapter adpt = new MySqlDataAdapter(cmd1);
                adpt.Fill(dt);
            }
            catch
            {
                return null;
            }
            return dt;
        }
        /// <summary>
        /// Sums the values of Out checks due in the same calendar month and year as date. A moneyid
        /// other than "0" leaves out that money group, meaning every MoneyId whose digits without
        /// the last equal it. Example: "4" excludes 40 through 49. Errors are not caught.
        /// </summary>
        public static double TotalOutChecksOneMonth(string date, string moneyid)
        {
            cmd1.CommandText = @"SELECT IFNULL(SUM(IFNULL(chk.checkvalue,0)),0) 
 FROM checksdet AS chk
 WHERE chk.status = '" + CheckDetailStatus.Out.ToString() + @"'
 " + (moneyid != "0" ? " AND TRUNCATE(chk.moneyid /10,0) != '" + EscapeSql(moneyid) + "' " : "") + @"
 AND MONTH(chk.checkdate) = MONTH(DATE('" + EscapeSql(date) + @"'))
 AND YEAR(chk.checkdate) = YEAR(DATE('" + EscapeSql(date) + @"')); ";
            MySqlDataReader dr = cmd1.ExecuteReader();
            double val = 0;
            if (dr.Read())
            {
                val = dr.GetDouble(0);
            }
            dr.Close();
            return val;
        }
        /// <summary>
        /// Serializes the checks of the money groups in Ids into a string. Fields are separated by
        /// SEPD2 and each record ends with SEPR2. The cmd1 parameter hides the shared command, and
        /// passing null runs the query on cmd3. Errors leave whatever was built so far.
        /// </summary>
        public static string CheckByMoneyId(string Ids, MySqlCommand cmd1)
        {
            string result = "";
            string cmdtxt = " SELECT * FROM checksdet WHERE TRUNCATE(MoneyId/10,0) IN (" + Ids + ");";
            MySqlDataReader Reader = null;
            try
            {
                // This null test decides which connection's command is used. The static cmd1 is
                // never used by this method.
                if (cmd1 == null)
                {
                    cmd3.CommandText = cmdtxt;
                    Reader = cmd3.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = cmdtxt;
                    Reader = cmd1.ExecuteReader();
                }
                while (Reader.Read())
                {
                    result += Reader.GetInt64(0) + SEPD2 + Reader.GetValue<String>(1)
                    + SEPD2 + Reader.GetValue<String>(2) + SEPD2 + Reader.GetDateTime(3).ToString(DateTimeFormat)
                    + SEPD2 + Reader.GetValue<String>(4) + SEPD2 + Reader.GetValue<String>(5)
                    + SEPD2 + Reader.GetValue<String>(6) + SEPD2 + Reader.GetValue<String>(7)
                    + SEPD2 + Reader.GetValue<String>(8) + SEPD2 + Reader.GetValue<String>(9)
                    + SEPD2 + Reader.GetValue<String>(10) + SEPD2 + Reader.GetValue<String>(12)
                    + SEPD2 + Reader.GetValue<String>(13) + SEPR2;


                }
                // Removing one character trims the end of the SEPR2 written after the final
                // record. When no rows were read, a single space is returned instead of an empty
                // string.
                if (!result.Equals(""))
                {
                    result = result.Substring(0, result.Length - 1);
                }
                else
                {
                    result = " ";
                }
            }
            catch
            { }
            finally { if (Reader != null) { Reader.Close(); } }
            return result;
        }
        /// <summary>
        /// Loads the checks of the money groups in Ids, where every MoneyId's digits without the
        /// last must appear in the list. A null command means the shared MySQLClass.cmd1 is used.
        /// Any error returns null, while an empty result returns an empty list.
        /// </summary>
        public static async Task<List<Check>> ExportCheckByMoneyId(string Ids, MySqlCommand cmd1 = null)
        {
            // The parameter name hides the static field, so the shared command has to be named
            // through MySQLClass here.
            if (cmd1 == null)
            {
                cmd1 = MySQLClass.cmd1;
            }
            string cmdtxt = " SELECT * FROM checksdet WHERE TRUNCATE(MoneyId/10,0) IN (" + Ids + ");";

            System.Data.Common.DbDataReader Reader = null;
            try
            {
                List<Check> ListChecks = new List<Check>();
                cmd1.CommandText = cmdtxt;
                Reader = await cmd1.ExecuteReaderAsync();
                // Only opening the reader is awaited. Rows are then read synchronously, and
                // AccountOwnerNo and RefId are looked up by name, as in the list reader.
                while (Reader.Read())
                {
                    Check check = new Check();
                    int k = 0;
                    check.CheckId = Reader.GetInt64(k++);
                    check._MoneyId = Reader.GetInt64(k++);
                    check.Status = Reader.GetValue<String>(k++);
                    check.CheckDate = Reader.GetDateTime(k++);
                    check.CheckValue = Reader.GetDouble(k++);
                    check.ChID = Reader.GetValue<String>(k++);
                    check.BankId = Reader.GetInt32(k++);
                    check.CheckString = Reader.GetValue<String>(k++);
                    check.CheckNote = Reader.GetValue<String>(k++);
                    check.CheckBack = Reader.GetValue<String>(k++);
                    check.BranchBank = Reader.GetValue<String>(k++);
                    check.Returned = Reader.GetValue<String>(k++);
                    check.AccountOwnerNo = Reader.GetValue<String>(Reader.GetOrdinal("AccountOwnerNo"));
                    check._RefId = Reader.GetInt64(Reader.GetOrdinal("RefId"));
                    ListChecks.Add(check);
                }
                return ListChecks;
            }
            catch
            { }
            finally { if (Reader != null) { Reader.Close(); } }
            return null;
        }
    }
}
