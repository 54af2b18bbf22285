/*
 * Loads money records and their detail rows from MySQL into Money objects, and turns money rows
 * into text for export and for sync since a given date. Every method runs SQL through a shared
 * static command, mostly MySQLClass.cmd1, or MySQLClass.CmdLog for log lookups, so each one clears
 * the command's parameters before binding its own. Where a reader is open, it is closed before the
 * same command runs the detail queries. The Money objects are filled by column position, so the
 * reads depend on the column order that StrQuery declares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public partial class Money : ICloneable
    {
        /// <summary>
        /// Returns every EmpSalary-type money row whose fileid matches the id. The join drops rows
        /// with no matching EmployeesSalaries record. On a MySqlException the rows read so far are
        /// returned, possibly none.
        /// </summary>
        public static List<Money> RetreiveListEmpSalaryMoney(string EmpSalId)
        {
            List<Money> RetObj = new List<Money>();

            MySqlDataReader dr = null;
            try
            {
                // Only m.* is selected, so column positions match the money table's own order and
                // the joined table adds no columns.
                MySQLClass.cmd1.CommandText = "SELECT m.*  FROM money AS m " +
                                              " JOIN EmployeesSalaries AS emps ON emps.id = m.fileid " +
                                              " Where moneytype = '" + SelveLor.Global.Enums.MoneyType.EmpSalary.ToString() + "' AND fileid = @fileid;";
                MySQLClass.cmd1.Parameters.Clear();
                // A null id is bound as an empty string, so AddWithValue always gets a non-null
                // value.
                MySQLClass.cmd1.Parameters.AddWithValue("@fileid", EmpSalId ?? "");
                dr = MySQLClass.cmd1.ExecuteReader();
                while (dr.Read())
                {
                    var m = new Money();
                    // idx walks the columns in table order, MoneyId at 0 through FileId at 13.
                    // isActive at 14 is not read.
                    int idx = 0;
                    m.MoneyId = dr.GetInt64(idx++);
                    m.MoneyType = dr.GetValue<string>(idx++);
                    m.MoneyString = dr.GetValue<string>(idx++);
                    m.MoneyDate = dr.GetDateTime(idx++);
                    m.MoneyInsertDate = dr.GetDateTime(idx++);
                    m.CurrId = dr.GetInt32(idx++);
                    m.CurrVal = dr.GetDouble(idx++);
                    m.MoneyUserId = dr.GetInt32(idx++);
                    m.TypeCNTR = dr.GetInt32(idx++);
                    m.MoneyNotes1 = dr.GetValue<string>(idx++);
                    m.MoneyNotes2 = dr.GetValue<string>(idx++);
                    m.MoneyHand = dr.GetValue<string>(idx++);
                    m.MoneyPrjId = dr.GetInt64(idx++);
                    m.FileId = dr.GetInt64(idx++);
                    RetObj.Add(m);
                }
                // The reader has to be closed here because the detail lists below run new queries
                // on the same cmd1 connection.
                dr.Close();
                MySQLClass.cmd1.Parameters.Clear();
                for (int i = 0; i < RetObj.Count; i++)
                {
                    // Details are loaded in a second pass, one query per money row, from the main
                    // moneydet table with logid 0.
                    RetObj[i].MoneyDetailList = RetObj[i].retreiveMoneyDetList(MySQLClass.cmd1, "moneydet", 0);
                }

            }
            catch (MySqlException excep)
            {
            }
            finally
            {
                // Closing again in finally releases the reader when an exception skipped the close
                // inside the try block.
                if (dr != null) dr.Close();
            }
            return RetObj;
        }

        /// <summary>
        /// Returns the money row with the lowest moneyid for the file, optionally filtered by type,
        /// together with its details and checks. It returns null when no row matches or on a
        /// MySqlException.
        /// </summary>
        public static Money RetreiveMoneyByFileId(string FileId, string TypeName = "", long logid = 0)
        {
            MySqlCommand curCmd ;
            // A positive logid switches to the log command and to the log tables throughout the
            // method.
            if (logid > 0) curCmd = MySQLClass.CmdLog;
            else curCmd = MySQLClass.cmd1;

            MySqlDataReader dr = null;
            Money m = null;
            try
            {
                // Example: FileId "5", TypeName "" and logid 0 give SELECT * FROM money WHERE
                // fileid=@fileid ORDER BY moneyid ASC LIMIT 1. With TypeName "MoneyIn" and logid
                // 7, the table is moneylog and the query adds moneytype = @moneytype and logid =
                // '7'.
                curCmd.CommandText = " SELECT *  FROM money" + (logid > 0 ? "log" : "") +
                               "  WHERE fileid = @fileid " +
                               (string.IsNullOrWhiteSpace(TypeName) ? "" : " AND moneytype = @moneytype ") + 
                               (logid > 0 ? " AND logid = '" + logid.ToString() + "' " : "" ) +
                               " ORDER BY moneyid ASC LIMIT 1;";
                curCmd.Parameters.Clear();
                curCmd.Parameters.AddWithValue("@fileid", FileId ?? "");
                // @moneytype is bound even when the query text does not use it.
                curCmd.Parameters.AddWithValue("@moneytype", TypeName ?? "");
                dr = curCmd.ExecuteReader();
                if (dr.Read())
                {
                    m = new Money();
                    int idx = 0;
                    m.MoneyId = dr.GetInt64(idx++);
                    // For log rows the column at index 1 is skipped, so every later field is read
                    // one position further on than in the main table.
                    if (logid > 0) idx++;
                    m.MoneyType = dr.GetValue<string>(idx++);
                    m.MoneyString = dr.GetValue<string>(idx++);
                    m.MoneyDate = dr.GetDateTime(idx++);
                    m.MoneyInsertDate = dr.GetDateTime(idx++);
                    m.CurrId = dr.GetInt32(idx++);
                    m.CurrVal = dr.GetDouble(idx++);
                    m.MoneyUserId = dr.GetInt32(idx++);
                    m.TypeCNTR = dr.GetInt32(idx++);
                    m.MoneyNotes1 = dr.GetValue<string>(idx++);
                    m.MoneyNotes2 = dr.GetValue<string>(idx++);
                    m.MoneyHand = dr.GetValue<string>(idx++);
                    m.MoneyPrjId = dr.GetInt64(idx++);
                    m.FileId = dr.GetInt64(idx++);
                }
                dr.Close();
                curCmd.Parameters.Clear();
                // Details and checks are fetched only when a row was found, and after the reader
                // is closed so curCmd is free.
                if (m != null)
                {
                    m.MoneyDetailList = m.retreiveMoneyDetList(curCmd, "moneydet" + (logid > 0 ? "log" : ""), logid);
                    m.CheckDetailList = m.RetreiveCheckList(curCmd, "checksdet"+ (logid != 0 ? "log" : ""), logid);
                }

            }
            catch (MySqlException excep)
            {
            }
            finally
            {
                if (dr != null) dr.Close();
            }
            return m;
        }

        public static string ExportMoney(string Ids)
        {
            if (string.IsNullOrWhiteSpace(Ids)) return "";
            string str = "";
            var idParams = new List<string>();
            MySQLClass.cmd1.Parameters.Clear();
            foreach (string id in Ids.Split(','))
            {
                string paramName = "@id" + idParams.Count;
                idParams.Add(paramName);
                MySQLClass.cmd1.Parameters.AddWithValue(paramName, id.Trim().Trim('\''));
            }
            // Dates are formatted as text in the query, and each asterisk in the notes is replaced
            // with a fixed marker string.
            MySQLClass.cmd1.CommandText = "SELECT moneyid,moneytype,moneystring,DATE_FORMAT(m.MoneyDate, '%Y-%m-%d %H:%i:%s'),DATE_FORMAT(m.Moneyinsertdate, '%Y-%m-%d %H:%i:%s'), currid,currval,moneyuserid,typecntr,REPLACE(moneynotes1,'*','$$*&'),REPLACE(moneynotes2,'*','$$*&'),monayhand,moneyprjid,fileid,isactive " + Environment.NewLine +
                                          " FROM money AS m " + Environment.NewLine +
                                          " WHERE  m.moneyid IN (" + string.Join(",", idParams) + ") " + Environment.NewLine +
                                          " ORDER BY m.MoneyId DESC;";
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            while (dr.Read())
            {
                // Values at indexes 0 to 12 and 14 are appended, each followed by a comma. Rows
                // run on with no separate row delimiter, newest moneyid first.
                str += dr.GetValue<string>(0) + ",";
                str += dr.GetValue<string>(1) + ",";
                str += dr.GetValue<string>(2) + ",";
                str += dr.GetValue<string>(3) + ",";
                str += dr.GetValue<string>(4) + ",";
                str += dr.GetValue<string>(5) + ",";
                str += dr.GetValue<string>(6) + ",";
                str += dr.GetValue<string>(7) + ",";
                str += dr.GetValue<string>(8) + ",";
                str += dr.GetValue<string>(9) + ",";
                str += dr.GetValue<string>(10) + ",";
                str += dr.GetValue<string>(11) + ",";
                str += dr.GetValue<string>(12) + ",";
                str += dr.GetValue<string>(14) + ",";
            }
            // Drops the final trailing comma. With no rows the result stays empty.
            if (!str.Equals("")) str = str.Substring(0, str.Length - 1);
            dr.Close();
            MySQLClass.cmd1.Parameters.Clear();
            return str;
        }

        /// <summary>
        /// Finds the MoneyIn or MoneyOut record whose details reference the invoice. It returns 0
        /// for invoice 0, for no match, or on a MySqlException.
        /// </summary>
        public static long getInOutIdFromInvoice(long invoiceID)
        {
            long retVal = 0;
            if (invoiceID == 0) return 0;
            MySqlDataReader dr = null;
            try
            {
                // invoiceID is a long, so the value concatenated into the query is only digits.
                // LIMIT 1 means the loop reads at most one row.
                MySQLClass.cmd1.CommandText = "SELECT DISTINCT m.moneyid FROM money m " +
                " JOIN moneydet AS mdet ON m.moneyid = mdet.moneyid" +
                " WHERE mdet.theinvoiceid = '" + invoiceID.ToString() + "' " +
                " AND (m.moneytype = 'MoneyIn' OR m.moneytype = 'MoneyOut') LIMIT 1;";
                dr = MySQLClass.cmd1.ExecuteReader();
                while (dr.Read())
                {
                    retVal = dr.GetInt64(0);
                }
                dr.Close();
            }
            catch(MySqlException excep)
            {

            }
            finally
            {
                if (dr != null) dr.Close();
            }
            return retVal;


        }

        /// <summary>
        /// Builds one JSON-style object string per money row dated after LastDateSync, keyed by
        /// moneyid, and writes the same ids, comma-separated, into ids. The optional cmd lets a
        /// caller supply another connection's command. If one money row matches more than one
        /// detail, Add throws on the duplicate key, and the catch shows the error and returns what
        /// was collected so far.
        /// </summary>
        public static Dictionary<string, string> GetMoneyList(DateTime LastDateSync,
                                                              string progid,
                                                              ref string ids,
                                                              string key = "@",
                                                              MySqlCommand cmd = null)
        {
            if (cmd == null) cmd = MySQLClass.cmd1;
            var retVal = new Dictionary<string, string>();

            // The join condition keeps only the detail of type '1' when the detail has an invoice,
            // and otherwise only detail 1.
            cmd.CommandText = " SELECT money.*, theaccountid"+
                              " FROM money join moneydet on moneydet.moneyid = money.moneyid " +
                              " WHERE IF(theinvoiceid != 0 ,moneydettype = '1', detid = 1) " +
                              " AND monayhand != @hand and MoneyDate > '" + LastDateSync.ToString("yyyy-MM-dd HH:mm:ss") + "' " +
                              " ORDER BY money.moneyid";
            cmd.Parameters.Clear();
            // The key is tripled, so the default "@" excludes rows whose hand is "@@@".
            cmd.Parameters.AddWithValue("@hand", key + key + key);
            MySqlDataReader dr = null;
            string retStr = "";
            ids = "";
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ids += dr.GetValue<string>(dr.GetOrdinal("MoneyId")) + ",";
                    // The stored hand is not copied. Instead it is written as key+progid+key, for
                    // example "@12@" for progid "12" with the default key. Numeric fields are
                    // written unquoted and text fields quoted.
                    retStr = "{\"MoneyId\":" + dr.GetValue<string>(dr.GetOrdinal("MoneyId")) + ",\"MoneyType\":\"" + dr.GetValue<string>(dr.GetOrdinal("MoneyType")) + "\",\"MoneyString\":\"" + dr.GetValue<string>(dr.GetOrdinal("MoneyString")) + "\",\"MoneyDate\":\"" + dr.GetDateTime(dr.GetOrdinal("MoneyDate")).ToString("yyyy-MM-dd HH:mm:ss") + "\",\"MoneyInsertDate\":\"" + dr.GetDateTime(dr.GetOrdinal("MoneyInsertDate")).ToString("yyyy-MM-dd HH:mm:ss") + "\",\"CurrId\":" + dr.GetValue<string>(dr.GetOrdinal("CurrId")) + ",\"CurrVal\":" + dr.GetValue<string>(dr.GetOrdinal("CurrVal")) + ",\"MoneyUserId\":" + dr.GetValue<string>(dr.GetOrdinal("MoneyUserId")) + ",\"TypeCNTR\":" + dr.GetValue<string>(dr.GetOrdinal("TypeCNTR")) + ",\"MoneyNotes1\":\"" + dr.GetValue<string>(dr.GetOrdinal("MoneyNotes1")) + "\",\"MoneyNotes2\":\"" + dr.GetValue<string>(dr.GetOrdinal("MoneyNotes2")) + "\",\"MonayHand\":\""+key+progid+key+"\",\"MoneyPrjId\":" + dr.GetValue<string>(dr.GetOrdinal("MoneyPrjId")) + ",\"FileId\":" + dr.GetValue<string>(dr.GetOrdinal("FileId")) + ",\"isActive\":\"" + dr.GetValue<string>(dr.GetOrdinal("isActive")) + "\",\"theAccountId\":\"" + dr.GetValue<string>(dr.GetOrdinal("theaccountid")) + "\"}";
                    retVal.Add(dr.GetValue<string>(dr.GetOrdinal("MoneyId")), retStr);
                }
            }
            catch (Exception excep)
            {
                // Any error shows a message box and lets the method return the partial dictionary.
                MessageBox.Show(excep.Message);
            }
            finally
            {
                if (dr != null) dr.Close();
            }
            // Removes the trailing comma from ids. ids is only empty when nothing was read.
            if (!string.IsNullOrWhiteSpace(ids)) ids = ids.Substring(0, ids.Length - 1);
            return retVal;
        }


        /// <summary>
        /// Builds the same kind of objects as GetMoneyList, but with the fixed exclusion "$$$", a
        /// hand of "$"+progid+"$", and only detail 1. It joins everything into one string. Example:
        /// two rows give {"Money":[{..},{..}]}, and no rows give {"Money":[]},.
        /// </summary>
        public static string GetMoney(DateTime LastDateSync, string progid, ref string ids)
        {
            MySQLClass.cmd1.CommandText = "SELECT money.*, theaccountid FROM money join moneydet on moneydet.moneyid = money.moneyid where detid = 1 and monayhand != '$$$' and MoneyDate > '" + LastDateSync.ToString("yyyy-MM-dd HH:mm:ss") + "' ORDER BY money.moneyid";
            MySqlDataReader dr = null;
            string retStr = "";
            ids = "";
            try
            {
                dr = MySQLClass.cmd1.ExecuteReader();
                while (dr.Read())
                {
                    ids += dr.GetValue<string>(dr.GetOrdinal("MoneyId")) + ",";
                    retStr += "{\"MoneyId\":" + dr.GetValue<string>(dr.GetOrdinal("MoneyId")) + ",\"MoneyType\":\"" + dr.GetValue<string>(dr.GetOrdinal("MoneyType")) + "\",\"MoneyString\":\"" + dr.GetValue<string>(dr.GetOrdinal("MoneyString")) + "\",\"MoneyDate\":\"" + dr.GetDateTime(dr.GetOrdinal("MoneyDate")).ToString("yyyy-MM-dd HH:mm:ss") + "\",\"MoneyInsertDate\":\"" + dr.GetDateTime(dr.GetOrdinal("MoneyInsertDate")).ToString("yyyy-MM-dd HH:mm:ss") + "\",\"CurrId\":" + dr.GetValue<string>(dr.GetOrdinal("CurrId")) + ",\"CurrVal\":" + dr.GetValue<string>(dr.GetOrdinal("CurrVal")) + ",\"MoneyUserId\":" + dr.GetValue<string>(dr.GetOrdinal("MoneyUserId")) + ",\"TypeCNTR\":" + dr.GetValue<string>(dr.GetOrdinal("TypeCNTR")) + ",\"MoneyNotes1\":\"" + dr.GetValue<string>(dr.GetOrdinal("MoneyNotes1")) + "\",\"MoneyNotes2\":\"" + dr.GetValue<string>(dr.GetOrdinal("MoneyNotes2")) + "\",\"MonayHand\":\"$" + progid + "$\",\"MoneyPrjId\":" + dr.GetValue<string>(dr.GetOrdinal("MoneyPrjId")) + ",\"FileId\":" + dr.GetValue<string>(dr.GetOrdinal("FileId")) + ",\"isActive\":\"" + dr.GetValue<string>(dr.GetOrdinal("isActive")) + "\",\"theAccountId\":\"" + dr.GetValue<string>(dr.GetOrdinal("theaccountid")) + "\"},";
                }

            }
            catch (Exception excep)
            {
                MessageBox.Show(excep.Message);
            }
            finally
            {
                if (dr != null) dr.Close();
            }

            if (!string.IsNullOrWhiteSpace(ids)) ids = ids.Substring(0, ids.Length - 1);
            retStr = retStr.Trim();
            // Drops the comma that follows the last object, before the result is wrapped in a
            // Money array with a trailing comma of its own.
            if (!string.IsNullOrWhiteSpace(retStr)) retStr = retStr.Substring(0, retStr.Length - 1);
            retStr = "{\"Money\":[" + retStr + "]},";
            return retStr;
        }

        /// <summary>
        /// Deletes the invoice's detail rows of types dofaaAcc and dofaaBox. Any exception is
        /// ignored, so callers get no sign of failure.
        /// </summary>
        public static void deleteDofaaFromInvoice(string invoiceID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM moneydet WHERE (moneydettype ='dofaaAcc' OR moneydettype ='dofaaBox') AND theinvoiceid = @invoiceid ;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@invoiceid", invoiceID ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
        }

        /// <summary>
        /// Defines the 15 money columns in the order the positional reads above rely on. MoneyId is
        /// the auto-increment primary key. Any change to this order shifts every GetInt64,
        /// GetDateTime and similar index.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS Money ("
                                        + "MoneyId BIGINT AUTO_INCREMENT,"
                                        + "MoneyType VARCHAR(20),"
                                        + "MoneyString VARCHAR(300),"  
                                        + "MoneyDate DateTime,"
                                        + "MoneyInsertDate DateTime,"
                                        + "CurrId INT,"
                                        + "CurrVal DOUBLE,"
                                        + "MoneyUserId INT,"
                                        + "TypeCNTR INT,"
                                        + "MoneyNotes1 text,"
                                        + "MoneyNotes2 text,"
                                        + "MonayHand text,"
                                        + "MoneyPrjId BIGINT,"
                                        + "FileId BIGINT,"
                                        + "isActive CHAR(1),"
                                        + "PRIMARY KEY(MoneyId)"
                                        + ") ENGINE=MyISAM DEFAULT CHARSET=utf8;";

    }
}
