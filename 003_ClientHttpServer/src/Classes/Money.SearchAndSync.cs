/*
 * Static data-access helpers for the money table: a create-table statement, a regular-expression
 * search, loading salary vouchers with their details, a comma-joined export, finding the cash
 * voucher tied to an invoice, two builders of JSON sync text, and a delete of some invoice detail
 * rows. Most methods share the static command MySQLClass.cmd1, overwriting its CommandText (and in
 * ExportMoney its Parameters) on each call, so two calls must not use it at the same time. Most
 * reading methods close their reader in a finally block, and several swallow MySqlException or any
 * Exception and return whatever they had gathered so far.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Global;
using MySql.Data.MySqlClient;

#endregion

namespace ClientHttpServer.Classes
{
    public partial class Money : ICloneable
    {
        /// <summary>
        /// Column order here matters: RetreiveListEmpSalaryMoney selects m.* and reads the columns
        /// by position, from MoneyId at index 0 to FileId at index 13, with isActive at index 14.
        /// </summary>
        public static string StrQuery =
            "CREATE TABLE IF NOT EXISTS Money (MoneyId BIGINT AUTO_INCREMENT,MoneyType VARCHAR(20),MoneyString VARCHAR(300),MoneyDate DateTime,MoneyInsertDate DateTime," +
            "CurrId INT,CurrVal DOUBLE,MoneyUserId INT,TypeCNTR INT,MoneyNotes1 text,MoneyNotes2 text,MonayHand text,MoneyPrjId BIGINT,FileId BIGINT,isActive CHAR(1),PRIMARY KEY(MoneyId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        /// <summary>
        /// Returns a DataTable of MoneyId and a display string, for vouchers and invoices whose
        /// notes match every non-empty word of SearchStr, since each word becomes its own condition
        /// and the conditions are joined with "and".
        /// </summary>
        public static DataTable MoneySearcher(string SearchStr, string Limit = "")
        {
            if (!string.IsNullOrWhiteSpace(Limit))
                Limit = " LIMIT " + Limit;

            // Splitting on single spaces yields empty entries for repeated spaces, and the check
            // below skips them.
            var strs = SearchStr.Split(' ');
            SearchStr = "";

            string searchField = "moneynotes1", invoiceNumsWhere = "";
            for (var x = 0; x < strs.Length; x++)
                if (!strs[x].Equals(""))
                {
                    // A word whose transformed text is blank adds no condition at all.
                    invoiceNumsWhere = FunctionsClass.StringChangeUsingREGEXP(strs[x]);
                    if (!string.IsNullOrWhiteSpace(invoiceNumsWhere))
                        SearchStr += " " + searchField + " like '" + MySqlHelper.EscapeString(invoiceNumsWhere) + "' and ";
                }

            // Each condition ends in "and ", so the moneytype filter closes the WHERE clause. For
            // example, words "a b" give "moneynotes1 like 'A' and moneynotes1 like 'B' and
            // (moneytype = ...)", where A and B stand for the transformed words. With no usable
            // word, only the type filter is applied.
            if (!SearchStr.Trim().Equals(""))
                MySQLClass.cmd1.CommandText =
                    " SELECT MoneyId,CONCAT(moneystring,IF(moneystring LIKE '%سند%',CONCAT(' رقم ',typecntr),''))  FROM money  WHERE " + SearchStr +
                    " (moneytype = 'MoneyIn' || moneytype = 'MoneyOut' || moneytype LIKE 'Invoice%'); ";
            else
                MySQLClass.cmd1.CommandText =
                    " SELECT MoneyId,CONCAT(moneystring,IF(moneystring LIKE '%سند%',CONCAT(' رقم ',typecntr),''))  FROM money  WHERE (moneytype = 'MoneyIn' || moneytype = 'MoneyOut' || moneytype LIKE 'Invoice%') ";

            // The whole statement, search words included, is lowercased, every "like" becomes
            // REGEXP and every % is removed. The notes conditions and the moneystring test thus
            // match as regular expressions, and the invoice test matches any type containing
            // "invoice".
            MySQLClass.cmd1.CommandText = MySQLClass.cmd1.CommandText.ToLower().Replace("like", "REGEXP").Replace("%", "");

            var dt = new DataTable();
            var theDataAdapter = new MySqlDataAdapter(MySQLClass.cmd1);
            theDataAdapter.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Loads every EmpSalary voucher whose fileid equals EmpSalId and joins an
        /// EmployeesSalaries row, then fills each one's MoneyDetailList.
        /// </summary>
        public static List<Money> RetreiveListEmpSalaryMoney(string EmpSalId)
        {
            var myMoney = new List<Money>();

            MySqlDataReader Dr = null;

            try
            {
                // m.* puts the money columns first, in table order, which the positional reads
                // below depend on.
                MySQLClass.cmd1.CommandText =
                    "SELECT m.* " + " FROM money AS m " + " JOIN EmployeesSalaries AS emps ON emps.id = m.fileid " + " Where moneytype = '" +
                    Enums.MoneyType.EmpSalary + "' AND fileid = '" + MySqlHelper.EscapeString(EmpSalId ?? "") + "';";
                Dr = MySQLClass.cmd1.ExecuteReader();
                while (Dr.Read())
                {
                    var m = new Money();

                    var x = 0;
                    m.MoneyId = Dr.GetInt64(x++);
                    m.MoneyType = Dr.GetValue<string>(x++);
                    m.MoneyString = Dr.GetValue<string>(x++);
                    m.MoneyDate = Dr.GetDateTime(x++);
                    m.MoneyInsertDate = Dr.GetDateTime(x++);
                    m.CurrId = Dr.GetInt32(x++);
                    m.CurrVal = Dr.GetDouble(x++);
                    m.MoneyUserId = Dr.GetInt32(x++);
                    m.TypeCNTR = Dr.GetInt32(x++);
                    m.MoneyNotes1 = Dr.GetValue<string>(x++);
                    m.MoneyNotes2 = Dr.GetValue<string>(x++);
                    m.MoneyHand = Dr.GetValue<string>(x++);
                    m.MoneyPrjId = Dr.GetInt64(x++);
                    m.FileId = Dr.GetInt64(x++);
                    myMoney.Add(m);
                }

                // The reader is closed before the detail loop because retreiveMoneyDetList reuses
                // cmd1, and a MySqlConnection allows only one open reader at a time.
                Dr.Close();
                for (var d = 0; d < myMoney.Count; d++) myMoney[d].MoneyDetailList = myMoney[d].retreiveMoneyDetList(MySQLClass.cmd1, "moneydet", 0L);
            }
            catch (MySqlException)
            {
            }
            finally
            {
                // This covers the exception path. On a MySqlException the list already built is
                // returned, possibly with some items lacking their details.
                if (Dr != null)
                    Dr.Close();
            }

            return myMoney;
        }

        public static string ExportMoney(string Ids)
        {
            if (string.IsNullOrWhiteSpace(Ids))
                return "";

            var RetStr = "";
            var idParts = Ids.Split(',');
            var idParams = new List<string>();
            // Clears parameters that earlier users of cmd1 may have left behind, so only this
            // call's ids are bound.
            MySQLClass.cmd1.Parameters.Clear();
            for (var i = 0; i < idParts.Length; i++)
            {
                var id = idParts[i].Trim().Trim('\'').Trim();
                if (id.Length == 0)
                    continue;
                var paramName = "@exportMoneyId" + i;
                idParams.Add(paramName);
                MySQLClass.cmd1.Parameters.AddWithValue(paramName, id);
            }

            // When every entry is blank, no query runs and "" is returned.
            if (idParams.Count == 0)
                return "";

            // Dates are formatted as text, and each '*' in the notes is replaced by '$$*&'. Rows
            // come newest id first.
            MySQLClass.cmd1.CommandText = "SELECT moneyid,moneytype,moneystring,DATE_FORMAT(m.MoneyDate, '%Y-%m-%d %H:%i:%s'),DATE_FORMAT(m.Moneyinsertdate, '%Y-%m-%d %H:%i:%s'), currid,currval,moneyuserid,typecntr,REPLACE(moneynotes1,'*','$$*&'),REPLACE(moneynotes2,'*','$$*&'),monayhand,moneyprjid,fileid,isactive " +
                                          Environment.NewLine + " FROM money AS m " + Environment.NewLine + " WHERE  m.moneyid IN (" + string.Join(",", idParams) + ") " + Environment.NewLine + " ORDER BY m.MoneyId DESC;";
            var Dr = MySQLClass.cmd1.ExecuteReader();
            // Every row's values are appended to one flat string with a comma after each value.
            // Column 13 (fileid) is not read, and nothing separates one row from the next.
            while (Dr.Read())
            {
                RetStr = RetStr + Dr.GetValue<string>(0) + ",";
                RetStr = RetStr + Dr.GetValue<string>(1) + ",";
                RetStr = RetStr + Dr.GetValue<string>(2) + ",";
                RetStr = RetStr + Dr.GetValue<string>(3) + ",";
                RetStr = RetStr + Dr.GetValue<string>(4) + ",";
                RetStr = RetStr + Dr.GetValue<string>(5) + ",";
                RetStr = RetStr + Dr.GetValue<string>(6) + ",";
                RetStr = RetStr + Dr.GetValue<string>(7) + ",";
                RetStr = RetStr + Dr.GetValue<string>(8) + ",";
                RetStr = RetStr + Dr.GetValue<string>(9) + ",";
                RetStr = RetStr + Dr.GetValue<string>(10) + ",";
                RetStr = RetStr + Dr.GetValue<string>(11) + ",";
                RetStr = RetStr + Dr.GetValue<string>(12) + ",";
                RetStr = RetStr + Dr.GetValue<string>(14) + ",";
            }

            // Drops the final trailing comma. With no rows, "" is returned.
            if (!RetStr.Equals(""))
                RetStr = RetStr.Substring(0, RetStr.Length - 1);

            Dr.Close();
            // Clearing again keeps these parameters from reaching the next command run on cmd1.
            MySQLClass.cmd1.Parameters.Clear();
            return RetStr;
        }

        /// <summary>
        /// Returns the id of a MoneyIn or MoneyOut voucher with a detail row pointing at invoiceID,
        /// or 0 when the id is 0, nothing matches or a MySqlException occurs.
        /// </summary>
        public static long getInOutIdFromInvoice(long invoiceID)
        {
            long ret = 0;

            if (invoiceID == 0)
                return 0;

            MySqlDataReader Dr = null;

            try
            {
                // invoiceID is a long, so the quoted text holds only digits. DISTINCT with LIMIT 1
                // yields at most one row.
                MySQLClass.cmd1.CommandText = "SELECT DISTINCT m.moneyid FROM money m " +
                                              " JOIN moneydet AS mdet ON m.moneyid = mdet.moneyid WHERE mdet.theinvoiceid = '" + invoiceID + "' " +
                                              " AND (m.moneytype = 'MoneyIn' OR m.moneytype = 'MoneyOut') LIMIT 1;";
                Dr = MySQLClass.cmd1.ExecuteReader();
                while (Dr.Read()) ret = Dr.GetInt64(0);
                Dr.Close();
            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (Dr != null)
                    Dr.Close();
            }

            return ret;
        }

        #region -- Get  Money function --

        public static Dictionary<string, string> GetMoneyList(DateTime LastDateSync, string progid, ref string ids, string key = "@", MySqlCommand cmd = null)
        {
            if (cmd == null)
                cmd = MySQLClass.cmd1;

            Dictionary<string, string> retList = new Dictionary<string, string>();
            var safeKey = MySqlHelper.EscapeString(key ?? "");
            // The IF joins, for invoice-linked detail rows, only those with moneydettype '1', and
            // otherwise only detid 1. A voucher can still match several rows, which the loop
            // deduplicates. MoneyDate must be strictly later than LastDateSync.
            cmd.CommandText =
                $" SELECT money.*, theaccountid FROM money join moneydet on moneydet.moneyid = money.moneyid  WHERE IF(theinvoiceid != 0 ,moneydettype = '1', detid = 1)  AND monayhand != '{safeKey}{safeKey}{safeKey}' and MoneyDate > '{LastDateSync.ToString("yyyy-MM-dd HH:mm:ss")}'  ORDER BY money.moneyid";
            MySqlDataReader Dr = null;
            string moneystr = "";
            // ids is reset before the query runs, so after a failure it holds only the ids read so
            // far.
            ids = "";
            try
            {
                Dr = cmd.ExecuteReader();
                while (Dr.Read())
                {
                    if (retList.ContainsKey(Dr.GetValue<string>(Dr.GetOrdinal("MoneyId"))))
                        continue;
                    ids = ids + Dr.GetValue<string>(Dr.GetOrdinal("MoneyId")) + ",";

                    // The string and note values are escaped before they are joined into the
                    // JSON text, so quotes, backslashes and newlines keep the object valid.
                    moneystr = "{" +
                               "\"MoneyId\":" + Dr.GetValue<string>(Dr.GetOrdinal("MoneyId")) + "," +
                               "\"MoneyType\":\"" + Dr.GetValue<string>(Dr.GetOrdinal("MoneyType")) + "\"," +
                               "\"MoneyString\":\"" + JsonEscape(Dr.GetValue<string>(Dr.GetOrdinal("MoneyString"))) + "\"," +
                               "\"MoneyDate\":\"" + Dr.GetDateTime(Dr.GetOrdinal("MoneyDate")).ToString("yyyy-MM-dd HH:mm:ss") + "\"," +
                               "\"MoneyInsertDate\":\"" + Dr.GetDateTime(Dr.GetOrdinal("MoneyInsertDate")).ToString("yyyy-MM-dd HH:mm:ss") + "\"," +
                               "\"CurrId\":" + Dr.GetValue<string>(Dr.GetOrdinal("CurrId")) + "," +
                               "\"CurrVal\":" + Dr.GetValue<string>(Dr.GetOrdinal("CurrVal")) + "," +
                               "\"MoneyUserId\":" + Dr.GetValue<string>(Dr.GetOrdinal("MoneyUserId")) + "," +
                               "\"TypeCNTR\":" + Dr.GetValue<string>(Dr.GetOrdinal("TypeCNTR")) + "," +
                               "\"MoneyNotes1\":\"" + JsonEscape(Dr.GetValue<string>(Dr.GetOrdinal("MoneyNotes1"))) + "\"," +
                               "\"MoneyNotes2\":\"" + JsonEscape(Dr.GetValue<string>(Dr.GetOrdinal("MoneyNotes2"))) + "\"," +
                               "\"MonayHand\":\"" + key + progid + key + "\"," +
                               "\"MoneyPrjId\":" + Dr.GetValue<string>(Dr.GetOrdinal("MoneyPrjId")) + "," +
                               "\"FileId\":" + Dr.GetValue<string>(Dr.GetOrdinal("FileId")) + "," +
                               "\"isActive\":\"" + Dr.GetValue<string>(Dr.GetOrdinal("isActive")) + "\"," +
                               "\"theAccountId\":\"" + Dr.GetValue<string>(Dr.GetOrdinal("theaccountid")) + "\"" +
                               "}";

                    // A MoneyId already read is skipped at the top of the loop, so each voucher
                    // is added once, with the first joined row.
                    retList.Add(Dr.GetValue<string>(Dr.GetOrdinal("MoneyId")), moneystr);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (Dr != null)
                    Dr.Close();
            }

            // Removes the last comma, e.g. "5,9," becomes "5,9".
            if (!string.IsNullOrWhiteSpace(ids)) ids = ids.Substring(0, ids.Length - 1);

            return retList;
        }

        private static string JsonEscape(string s)
        {
            if (string.IsNullOrEmpty(s))
                return s ?? "";
            var sb = new System.Text.StringBuilder(s.Length);
            foreach (var c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ')
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns a single text of the form {"Money":[...]}, with one object per joined detail row
        /// having detid 1 and dated after LastDateSync, skipping monayhand '$$$'. MonayHand is
        /// written as "$" + progid + "$", and ids is filled like GetMoneyList's. String values are
        /// inserted without escaping.
        /// </summary>
        public static string GetMoney(DateTime LastDateSync, string progid, ref string ids)
        {
            MySQLClass.cmd1.CommandText =
                $"SELECT money.*, theaccountid FROM money join moneydet on moneydet.moneyid = money.moneyid where detid = 1 and monayhand != '$$$' and MoneyDate > '{LastDateSync.ToString("yyyy-MM-dd HH:mm:ss")}' ORDER BY money.moneyid";
            MySqlDataReader Dr = null;
            var RetJson = "";
            ids = "";
            try
            {
                Dr = MySQLClass.cmd1.ExecuteReader();
                while (Dr.Read())
                {
                    ids = ids + Dr.GetValue<string>(Dr.GetOrdinal("MoneyId")) + ",";
                    RetJson = RetJson + "{" +
                              "\"MoneyId\":" + Dr.GetValue<string>(Dr.GetOrdinal("MoneyId")) + "," +
                              "\"MoneyType\":\"" + Dr.GetValue<string>(Dr.GetOrdinal("MoneyType")) + "\"," +
                              "\"MoneyString\":\"" + Dr.GetValue<string>(Dr.GetOrdinal("MoneyString")) + "\"," +
                              "\"MoneyDate\":\"" + Dr.GetDateTime(Dr.GetOrdinal("MoneyDate")).ToString("yyyy-MM-dd HH:mm:ss") + "\"," +
                              "\"MoneyInsertDate\":\"" + Dr.GetDateTime(Dr.GetOrdinal("MoneyInsertDate")).ToString("yyyy-MM-dd HH:mm:ss") + "\"," +
                              "\"CurrId\":" + Dr.GetValue<string>(Dr.GetOrdinal("CurrId")) + "," +
                              "\"CurrVal\":" + Dr.GetValue<string>(Dr.GetOrdinal("CurrVal")) + "," +
                              "\"MoneyUserId\":" + Dr.GetValue<string>(Dr.GetOrdinal("MoneyUserId")) + "," +
                              "\"TypeCNTR\":" + Dr.GetValue<string>(Dr.GetOrdinal("TypeCNTR")) + "," +
                              "\"MoneyNotes1\":\"" + Dr.GetValue<string>(Dr.GetOrdinal("MoneyNotes1")) + "\"," +
                              "\"MoneyNotes2\":\"" + Dr.GetValue<string>(Dr.GetOrdinal("MoneyNotes2")) + "\"," +
                              "\"MonayHand\":\"$" + progid + "$\"," +
                              "\"MoneyPrjId\":" + Dr.GetValue<string>(Dr.GetOrdinal("MoneyPrjId")) + "," +
                              "\"FileId\":" + Dr.GetValue<string>(Dr.GetOrdinal("FileId")) + "," +
                              "\"isActive\":\"" + Dr.GetValue<string>(Dr.GetOrdinal("isActive")) + "\"," +
                              "\"theAccountId\":\"" + Dr.GetValue<string>(Dr.GetOrdinal("theaccountid")) + "\"" +
                              "},";
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (Dr != null)
                    Dr.Close();
            }

            if (!string.IsNullOrWhiteSpace(ids)) ids = ids.Substring(0, ids.Length - 1);
            // Each object was followed by a comma; this trim and the Substring below remove the
            // last one.
            RetJson = RetJson.Trim();
            if (!string.IsNullOrWhiteSpace(RetJson)) RetJson = RetJson.Substring(0, RetJson.Length - 1);
            // The result always ends with a comma after the closing brace. With no rows it is
            // {"Money":[]},.
            RetJson = "{\"Money\":[" + RetJson + "]},";
            return RetJson;
        }

        #endregion -- Get  Money function --

        /// <summary>
        /// Deletes the dofaaAcc and dofaaBox detail rows of the given invoice. A null id is treated
        /// as "", and any error is swallowed, so the caller gets no sign of failure.
        /// </summary>
        public static void deleteDofaaFromInvoice(string invoiceID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM moneydet WHERE (moneydettype ='dofaaAcc' OR moneydettype ='dofaaBox') AND theinvoiceid = '" +
                                              MySqlHelper.EscapeString(invoiceID ?? "") + "' ;";

                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }
        }
    }
}
