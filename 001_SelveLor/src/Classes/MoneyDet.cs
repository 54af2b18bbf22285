/*
 * Maps rows of the moneydet table, the detail lines of each money record, to MoneyDet objects and
 * runs every read, write and balance query for them. Each method builds its SQL by string
 * concatenation, escaping quoted text with EscapeSql or QuoteList, and runs it on the shared
 * static MySQLClass.cmd1 unless a command is passed in or cmd3 is used. Rows are read by position,
 * so the readers depend on the column order declared in StrQuery. Balances are always
 * SUM(MoneyPos) minus SUM(MoneyNeg). Writes log their SQL through Functions.SaveLogQueries when
 * Vars.SaveQueries is on, and each method closes its reader before returning so the shared command
 * can take the next query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Global;
using Newtonsoft.Json;
using System.ServiceProcess;
using System.Data;
using System.Globalization;

namespace SelveLor.Classes
{
    /// <summary>
    /// One detail line of a money record, keyed by MoneyId plus DetId, with a positive and a
    /// negative amount against one account; MemberwiseClone and the clone(MoneyDet) method give two
    /// ways to copy it.
    /// </summary>
    [Serializable]
    public class MoneyDet : ICloneable
    {
        public long MoneyId { get; set; }
        /// <summary>
        /// Set by the database on insert; update and the DetId deletes use it to find the row, so
        /// it must come from a read or from insert before those are called.
        /// </summary>
        public long DetId { get; set; }
        public string MoneyDetString { get; set; }
        public string MoneyDetType { get; set; }
        public double MoneyPos { get; set; }
        public double MoneyNeg { get; set; }
        public string theAccountId { get; set; }
        public long Checks { get; set; }
        /// <summary>
        /// Stored in the column named theInvoiceId, which is the last of the nine columns read by
        /// position.
        /// </summary>
        public long invoiceId { get; set; }

        /// <summary>
        /// Only Cash, Check and Minus are constants; this name and the Student, Trainer and Box
        /// names are instance fields, so they are reachable only through an object.
        /// </summary>
        public string MoneyDetType_CAR = "Car";
        public const string MoneyDetType_CASH = "Cash";
        public const string MoneyDetType_CHECK = "Check";
        public const string MoneyDetType_MINUS = "Minus";

        public string MoneyDetType_STUDENT = "Student";
        public string MoneyDetType_TRAINER = "Trainer";
        public string MoneyDetType_BOX = "Box";

        /// <summary>
        /// MoneyId and DetId start at -1 until a read or insert fills them, and the strings start
        /// empty rather than null so the insert and update text never holds a null.
        /// </summary>
        public MoneyDet()
        {
            MoneyId = -1;
            DetId = -1;
            Checks = 0;
            invoiceId = 0;
            MoneyDetType = "";
            MoneyDetString = "";
        }

        /// <summary>
        /// This function calculates the balance of (cash/trainee/trainer)
        /// from date1 to date2
        /// </summary>
        /// <param name="AccID">the account id</param>
        /// <param name="date1">the start date</param>
        /// <param name="date2">the end date</param>
        /// <returns>the balance of (cash/trainee/trainer)</returns>
        public static string CalcMoney(string AccID, string date1, string date2)
        {

            MySqlDataReader myReader = null;
            // Uses the shared command, so its CommandText is overwritten here and any reader still
            // open on it must already be closed.
            MySqlCommand cmd = MySQLClass.cmd1;
            try
            {
                // With no IFNULL, the SQL sums are NULL when the account has no detail in the date
                // range, unlike the single-argument overload, which turns that case into 0.
                cmd.CommandText = "SELECT " +
                                    "SUM(moneypos)-SUM(moneyneg) " +
                                    "AS 'Total' FROM moneydet " +
                                    "WHERE theaccountid = '" + EscapeSql(AccID) + "' " +
                "AND moneyid  " +
                "IN(" +
                    "SELECT moneyid " +
                    "FROM money  " +
                    "WHERE DATE(moneydate) " +
                    "BETWEEN DATE('" + EscapeSql(date1) + "') AND DATE('" + EscapeSql(date2) + "')" +
                ")";

                // execute dataReader
                myReader = cmd.ExecuteReader();

                // retreive result
                if (myReader.Read())
                {
                    // The reader is closed before the return so the shared command is free for the
                    // next query; the finally block closes it again as a guard.
                    string hours = myReader.GetValue<string>(0);
                    myReader.Close();

                    // return query result
                    return hours;
                }
                myReader.Close();
            }
            catch
            {
            }
            finally
            {
                if (myReader != null) myReader.Close();
            }

            // An empty string is returned both when no row comes back and when the query throws,
            // because the catch is empty.
            return "";
        }


        /// <summary>
        /// When PayID is "0", no moneyid filter is added and the whole balance of the account is
        /// returned. Otherwise only details whose moneyid compares to PayID by the operator in
        /// condition are summed, with Mid left out. For example, condition "&lt;" with PayID "40"
        /// and Mid "40" sums the details of money records below 40.
        /// </summary>
        public static string CalcMoney(string AccID, string PayID, string Mid, string condition)
        {

            MySqlDataReader myReader = null;
            MySqlCommand cmd = MySQLClass.cmd1;
            try
            {
                // ComparisonOperator is called while the text is built inside the try, so an
                // operator outside its list throws, the empty catch takes it and the method
                // returns "". When PayID is "0", the condition is never checked.
                cmd.CommandText = "Select "
                                    + "Sum(moneypos)-Sum(moneyneg) "
                                    + "As 'Total' From moneydet where theaccountid='" + EscapeSql(AccID) + "' "
                                    + (PayID == "0" ? "" : " AND moneyid " + ComparisonOperator(condition) + " '" + EscapeSql(PayID) + "' AND moneyid !='" + EscapeSql(Mid) + "' ")
                                    + " ;";

                // execute dataReader
                myReader = cmd.ExecuteReader();

                // retreive result
                if (myReader.Read())
                {
                    string result = myReader.GetValue<string>(0);
                    myReader.Close();

                    // return query result
                    return result;
                }
                myReader.Close();
            }
            catch
            {
            }
            finally
            {
                if (myReader != null) myReader.Close();
            }

            return "";
        }


        /// <summary>
        /// The whole lifetime balance of one account; IFNULL makes an account with no details give
        /// "0" rather than a NULL.
        /// </summary>
        public static string CalcMoney(string AccID)
        {

            MySqlDataReader myReader = null;
            MySqlCommand cmd = MySQLClass.cmd1;
            try
            {
                cmd.CommandText = "Select "
                                    + "IFNULL(Sum(moneypos)-Sum(moneyneg),0) "
                                    + "As 'Total' From moneydet where theaccountid='" + EscapeSql(AccID) + "' " + " ;";

                // execute dataReader
                myReader = cmd.ExecuteReader();

                // retreive result
                if (myReader.Read())
                {
                    string result = myReader.GetValue<string>(0);
                    myReader.Close();

                    // return query result
                    return result;
                }
                myReader.Close();
            }
            catch
            {
            }
            finally
            {
                if (myReader != null) myReader.Close();
            }

            return "";
        }

        /// <summary>
        /// Empties the table and sets the auto-increment counter back to 1. Only a MySqlException
        /// gives false; any other exception reaches the caller.
        /// </summary>
        public static bool DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM moneydet;" +
                    "ALTER TABLE moneydet AUTO_INCREMENT = 1;";
                MySQLClass.cmd1.ExecuteNonQuery();
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// The composite key is MoneyId plus DetId, with DetId auto-incremented. Under MyISAM, an
        /// auto-increment second column in such a key is numbered separately for each MoneyId, so
        /// DetId counts 1, 2, 3 and so on within each money record. The order of these nine columns
        /// is the order every positional reader in this class relies on.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS MoneyDet (" +
                 "MoneyId BIGINT," +
                 "DetId BIGINT AUTO_INCREMENT," +
                 "theAccountId VARCHAR(30)," +
                 "MoneyDetString VARCHAR(300)," +
                 "MoneyDetType VARCHAR(300) DEFAULT ''," +
                 "MoneyPos DOUBLE," +
                 "MoneyNeg DOUBLE," +
                 "Checks BIGINT," +
                 "theInvoiceId BIGINT,PRIMARY KEY(MoneyId,DetId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        /// <summary>
        /// Has no try, so a database error reaches the caller; the loop keeps the value from the
        /// single row that count(*) returns.
        /// </summary>
        public static long getCountofMoneyDet()
        {
            long count = 0;
            MySQLClass.cmd1.CommandText = "select count(*) FROM moneydet;";
            MySqlDataReader myReader = MySQLClass.cmd1.ExecuteReader();
            while (myReader.Read())
            {
                count = myReader.GetInt64(0);
            }
            myReader.Close();
            return count;
        }

        // Clone this MoneyDet Object.
        public object Clone()
        {
            // A shallow copy, which is enough because every member is a value type or an immutable
            // string; unlike clone(MoneyDet), it keeps DetId.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Both keys are numeric types, so they go into the query unquoted and need no escaping.
        /// The method returns null when no row matches.
        /// </summary>
        public static MoneyDet retreiveMoneyDet(long MoneyID, int DetID)
        {
            MoneyDet moneydet = null;

            MySQLClass.cmd1.CommandText = "SELECT * FROM moneydet WHERE MoneyId = " + MoneyID +
                    " AND DetId = " + DetID + " LIMIT 1;";

            MySqlDataReader myReader = MySQLClass.cmd1.ExecuteReader();
            // Columns are read in StrQuery order, from MoneyId at 0 to theInvoiceId at 8; adding
            // or moving a table column shifts every index here.
            if (myReader.Read())
            {
                moneydet = new MoneyDet();
                int i = 0;

                moneydet.MoneyId = myReader.GetInt64(i++);
                moneydet.DetId = myReader.GetInt64(i++);
                moneydet.theAccountId = myReader.GetValue<string>(i++);
                moneydet.MoneyDetString = myReader.GetValue<string>(i++);
                moneydet.MoneyDetType = myReader.GetValue<string>(i++);
                moneydet.MoneyPos = myReader.GetDouble(i++);
                moneydet.MoneyNeg = myReader.GetDouble(i++);
                moneydet.Checks = myReader.GetInt64(i++);
                moneydet.invoiceId = myReader.GetInt64(i++);
            }


            myReader.Close();

            return moneydet;
        }

        /// <summary>
        /// Looks only at details whose money record has the type named by MoneyType.ImptMoney,
        /// compared as its enum name. An empty MoneyId drops the id filter and takes the first such
        /// detail of the account.
        /// </summary>
        public static MoneyDet retreiveMoneyDet(string AccId, string MoneyId = "")
        {
            MoneyDet moneydet = null;

            // moneydet.* keeps only the detail columns, in table order, so the positional reads
            // below still line up after the join. LIMIT 1 has no ORDER BY, so when several rows
            // match, which one comes back is not fixed.
            MySQLClass.cmd1.CommandText = " SELECT moneydet.* "
                + " FROM moneydet "
                + "JOIN money "
                + "ON money.MoneyId = moneydet.MoneyId "
                + " WHERE theAccountId = '" + EscapeSql(AccId) + "' "
                + " AND money.MoneyType = '" + Global.Enums.MoneyType.ImptMoney.ToString() + "' "
                + (MoneyId.Equals("") ? "" : " AND moneydet.MoneyId= '" + EscapeSql(MoneyId) + "' ")
                + " LIMIT 1;";

            MySqlDataReader myReader = MySQLClass.cmd1.ExecuteReader();

            if (myReader.Read())
            {
                moneydet = new MoneyDet();
                int i = 0;

                moneydet.MoneyId = myReader.GetInt64(i++);
                moneydet.DetId = myReader.GetInt64(i++);
                moneydet.theAccountId = myReader.GetValue<string>(i++);
                moneydet.MoneyDetString = myReader.GetValue<string>(i++);
                moneydet.MoneyDetType = myReader.GetValue<string>(i++);
                moneydet.MoneyPos = myReader.GetDouble(i++);
                moneydet.MoneyNeg = myReader.GetDouble(i++);
                moneydet.Checks = myReader.GetInt64(i++);
                moneydet.invoiceId = myReader.GetInt64(i++);
            }

            myReader.Close();

            return moneydet;
        }
        
        ///<summary>
        /// This function returns the sums of the positive and negative money of an account
        /// </summary>
        /// <returns>
        /// string array:
        /// [0] -> pos value
        /// [1] -> neg value
        /// </returns>
        public static string[] getPosAndNegMoney(string AccountId, string FDate = "", string EDate = "", bool divide = false, bool withchild = false, 
            string CurrVal = null, string CurrId = null, string Exclude = "")
        {
            string accdata = " acc.accountid = '" + EscapeSql(AccountId) + "' ";

            // Get sub accounts in that case , cover all the other cases
            if (Accounts.RetreiveAccountType(AccountId) == "2")
            {
                // For an account whose type is "2", the filter moves from the account itself to
                // the accounts whose parent it is.
                if (withchild)
                {
                    // A prefix match: with AccountId "12", parent ids "12", "123" and "1205" all
                    // match, which takes in deeper levels whose ids extend the parent's.
                    accdata = " acc.parentid LIKE '" + EscapeSql(AccountId) + "%' ";
                }
                else
                {
                    // Only direct children are summed here; the account's own details are not
                    // included.
                    accdata = " acc.parentid = '" + EscapeSql(AccountId) + "' ";
                }
            }
            // Just filter them .. dont remove them totaly
            if (!string.IsNullOrWhiteSpace(Exclude))
            {
                // Exclude is a comma-separated list of account ids, quoted item by item by
                // QuoteList; the excluded accounts stay in the hierarchy and only their amounts
                // are left out.
                accdata += " AND acc.accountid NOT IN(" + QuoteList(Exclude) + ") ";
            }

            // this varibale is going to hold the result
            string[] result = new string[2];
            // These zeros are returned unchanged when no row comes back or when anything in the
            // try throws, including a parse failure of CurrId or CurrVal.
            result[0] = "0";
            result[1] = "0";

            MySqlDataReader myReader = null;
            try
            {
                // By default each amount is divided by its own record's currval when the record's
                // currency equals the account's default currency, and otherwise by the currval of
                // the account's default currency row.
                string pos = "IF(m.currid = acc.defcurr, moneypos/m.currval,moneypos/curr.currval)";
                string neg = "IF(m.currid = acc.defcurr, moneyneg/m.currval,moneyneg/curr.currval)";
                // Both values must be given for the override to apply; if either is null or empty,
                // the default formulas above are kept.
                if (!string.IsNullOrEmpty(CurrId) && !string.IsNullOrEmpty(CurrVal))
                {
                    // Parsing with the invariant culture and writing back with "R" keeps the SQL
                    // free of anything but digits, a sign and a decimal point. Text that is not a
                    // number throws, and the result falls back to the zeros.
                    string currId = long.Parse(CurrId.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                    string currVal = double.Parse(CurrVal.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture);
                    // Records already in currency CurrId are divided by their own currval, and all
                    // others by CurrVal. For example, with CurrId 2 and CurrVal 1500, a MoneyPos
                    // of 3000 in a record with currid 5 adds 3000 / 1500 = 2.
                    pos = " IF(m.Currid=" + currId + ",d.MoneyPos/m.currval,d.MoneyPos/" + currVal + ") ";
                    neg = " IF(m.Currid=" + currId + ",d.MoneyNeg/m.currval,d.MoneyNeg/" + currVal + ") ";
                }

                // The currency join falls back to currency 1 when the account's defcurr is 0. The
                // date filter is added only when FDate is not blank, and EDate is then used as the
                // upper bound without any check of its own.
                MySQLClass.cmd1.CommandText = "SELECT IFNULL(SUM(" + pos + "),0) , IFNULL(SUM(" + neg + "),0) " + Environment.NewLine +
                 "FROM money AS m JOIN moneydet AS d ON d.moneyid = m.moneyid " + Environment.NewLine +
                 "JOIN accounts AS acc ON acc.accountid = d.theaccountid  " + Environment.NewLine +
                 "JOIN currency AS curr ON curr.currid = IF(acc.defcurr =0,1,acc.defcurr) " + Environment.NewLine +
                 " WHERE " + accdata + " " + Environment.NewLine +
                  (String.IsNullOrWhiteSpace(FDate)
                     ? ""
                     : " AND DATE(m.moneydate) BETWEEN DATE('" + EscapeSql(FDate) + "') AND DATE('" + EscapeSql(EDate) + "') ");
                 
                // execute dataReader
                myReader = MySQLClass.cmd1.ExecuteReader();

                // retreive result
                if (myReader.Read())
                {
                    result[0] = myReader.GetValue<string>(0);
                    result[1] = myReader.GetValue<string>(1);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (myReader != null) myReader.Close();
            }

            return result;
        }

        ///<summary>
        /// This function retreive a list of MoneyDet row order by detid
        /// </summary>
        /// <returns>
        /// MoneyDet[array] moneydet
        /// </returns>
        public static List<MoneyDet> retreiveMoneyDetList(long MoneyID, MySqlCommand cmd1, string Table1 = "moneydet", long logid = 0)
        {
            // Table1 goes into the query unescaped, so it must be a table name chosen by the
            // calling code. The caller's command is used rather than cmd1.
            List<MoneyDet> moneydetlist = new List<MoneyDet>();

            cmd1.CommandText = "SELECT * FROM " + Table1 + " WHERE MoneyId = " + MoneyID 
                                + (logid > 0 ? " AND logid = '" + logid + "' " : " ")
                                + " ORDER BY DetId";

            MySqlDataReader myReader = cmd1.ExecuteReader();
            while (myReader.Read())
            {
                MoneyDet moneydet = new MoneyDet();
                int i = 0;

                moneydet.MoneyId = myReader.GetInt64(i++);
                // When a logid is given, the table read is expected to carry logid as its second
                // column, so that index is skipped to keep the other eight reads in place.
                if(logid > 0)
                    i++; // To ignore logid
                moneydet.DetId = myReader.GetInt64(i++);
                moneydet.theAccountId = myReader.GetValue<string>(i++);
                moneydet.MoneyDetString = myReader.GetValue<string>(i++);
                moneydet.MoneyDetType = myReader.GetValue<string>(i++);
                moneydet.MoneyPos = myReader.GetDouble(i++);
                moneydet.MoneyNeg = myReader.GetDouble(i++);
                moneydet.Checks = myReader.GetInt64(i++);
                moneydet.invoiceId = myReader.GetInt64(i++);

                moneydetlist.Add(moneydet);
            }

            myReader.Close();

            return moneydetlist;
        }

        ///<summary>
        /// This function retreive a list of MoneyDet row order by detid
        /// Order By theinvoiceid - detid
        /// </summary>
        /// <returns>
        /// MoneyDet[array] moneydet
        /// </returns>
        public static List<MoneyDet> retreiveMoneyDetListByInvoiceId(long InvoiceID)
        {
            // Runs on cmd3, the other shared command, but otherwise reads the same nine columns in
            // the same order as the other list readers.
            List<MoneyDet> moneydetlist = new List<MoneyDet>();

            MySqlCommand cmd3 = MySQLClass.cmd3;
            // Only details whose MoneyDetType starts with the prefix given in the LIKE are
            // returned, in DetId order.
            cmd3.CommandText = "SELECT * FROM moneydet WHERE theInvoiceId = '" + InvoiceID + "' AND MoneyDetType like 'dofaa%' ORDER BY DetId";

            MySqlDataReader myReader = MySQLClass.cmd3.ExecuteReader();
            while (myReader.Read())
            {
                MoneyDet moneydet = new MoneyDet();
                int i = 0;

                moneydet.MoneyId = myReader.GetInt64(i++);
                moneydet.DetId = myReader.GetInt64(i++);
                moneydet.theAccountId = myReader.GetValue<string>(i++);
                moneydet.MoneyDetString = myReader.GetValue<string>(i++);
                moneydet.MoneyDetType = myReader.GetValue<string>(i++);
                moneydet.MoneyPos = myReader.GetDouble(i++);
                moneydet.MoneyNeg = myReader.GetDouble(i++);
                moneydet.Checks = myReader.GetInt64(i++);
                moneydet.invoiceId = myReader.GetInt64(i++);

                moneydetlist.Add(moneydet);
            }

            myReader.Close();

            return moneydetlist;
        }

        public static long retreiveMoneyIdByInvoiceId(long InvoiceID)
        {

            long moneyID = 0;

            // There is no ORDER BY, so if several details carry the invoice id, the MoneyId of
            // whichever row comes first is returned; the result is 0 when none match.
            MySQLClass.cmd1.CommandText = "SELECT MoneyId FROM moneydet WHERE theInvoiceId = '" + InvoiceID + "';";

            MySqlDataReader myReader = MySQLClass.cmd1.ExecuteReader();
            if (myReader.Read())
            {
                moneyID = myReader.GetInt64(0);
            }


            myReader.Close();

            return moneyID;
        }


        /// <summary>
        /// This function delete the MoneyDet row from the database
        /// </summary>
        /// <returns>
        /// true  -> if delete succeed
        /// false -> if delete failed
        /// </returns>
        public static bool deleteMoneyDetList(long MoneyID, MySqlCommand cmd1, string theAccountID = "", string Table = "moneydet")
        {

            try
            {
                // MoneyID is a long, so the quoted value needs no escaping. An empty theAccountID
                // deletes every detail of the money record. Any exception gives false, and the
                // query is then not logged.
                cmd1.CommandText = "DELETE FROM " + Table + " WHERE MoneyId = '" + MoneyID.ToString() + "' " +
                    (theAccountID.Equals("") ? "" : " AND moneydet.theAccountID = '" + EscapeSql(theAccountID) + "' ") + ";";

                cmd1.ExecuteNonQuery();

                // If save quires option is on then save the query
                if (Vars.SaveQueries) Functions.SaveLogQueries(cmd1.CommandText);

                return true;
            }
            catch (Exception)
            {
                return false;
            };

        }
        /// <summary>
        /// DetId is left out of the column list so the database assigns it; with the per-MoneyId
        /// numbering, a record that already has details 1 to 3 receives 4.
        /// </summary>
        public void insert(MySqlCommand cmd1, string Table = "moneydet")
        {
            try
            {

                // The amounts are written with the invariant culture so a value such as 12.5 never
                // comes out as "12,5", which would add an extra item to the VALUES list.
                cmd1.CommandText = "INSERT INTO " + Table + "(MoneyId,theAccountId,MoneyDetString,MoneyDetType,MoneyPos,MoneyNeg,Checks,theInvoiceId)"
                                 + " VALUES ('" + this.MoneyId + "','" + EscapeSql(this.theAccountId) +
                                   "','" + EscapeSql(this.MoneyDetString) + "','" + EscapeSql(this.MoneyDetType) + "'," +
                                   this.MoneyPos.ToString(CultureInfo.InvariantCulture) + "," + this.MoneyNeg.ToString(CultureInfo.InvariantCulture) + "," +
                                   this.Checks + "," + this.invoiceId + ");";

                // Sending both statements in one command lets ExecuteScalar return the id
                // generated by this insert on the same connection.
                cmd1.CommandText += "SELECT LAST_INSERT_ID();";

                // If anything throws, the empty catch leaves DetId at its previous value, -1 for a
                // new object, so callers can check that field to tell whether the row was written.
                this.DetId = Convert.ToInt64(cmd1.ExecuteScalar());

                // If save quires option is on then save the query
                if (Vars.SaveQueries) Functions.SaveLogQueries(cmd1.CommandText);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rewrites every column except the key; MoneyId and DetId must both match an existing row,
        /// or nothing changes and the method still returns true.
        /// </summary>
        public bool update()
        {

            try
            {
                // The numbers are quoted here and MySQL converts them back for the numeric
                // columns; the amounts still use the invariant culture so the decimal point is
                // '.'.
                MySQLClass.cmd1.CommandText = " UPDATE moneydet SET "
                                 + "  theAccountId = '" + EscapeSql(this.theAccountId) + "', "
                                 + "  MoneyDetString = '" + EscapeSql(this.MoneyDetString) + "', "
                                 + " MoneyDetType = '" + EscapeSql(this.MoneyDetType) + "', "
                                 + " MoneyPos = '" + this.MoneyPos.ToString(CultureInfo.InvariantCulture) + "', "
                                 + " MoneyNeg = '" + this.MoneyNeg.ToString(CultureInfo.InvariantCulture) + "', "
                                 + " Checks = '" + this.Checks + "', "
                                 + " theInvoiceId = '" + this.invoiceId + "'  "
                                 + " WHERE MoneyId = '" + this.MoneyId + "'  " 
                                 + " AND DetId = '" + this.DetId + "';";

                MySQLClass.cmd1.ExecuteNonQuery();

                // If save quires option is on then save the query
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);

                return true;
            }
            catch (MySqlException) { }
            return false;
        }
        /// <summary>
        /// Moves every detail of the current account to AccountID, not just this row, and then
        /// points this object at the new id.
        /// </summary>
        public bool UpdateAccountId(string AccountID)
        {

            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE moneydet SET theAccountId = '" + EscapeSql(AccountID) + "' WHERE theAccountId = '" + EscapeSql(this.theAccountId) + "';";

                MySQLClass.cmd1.ExecuteNonQuery();

                // Set only after the update has run, so on a MySqlException the object keeps its
                // old account id and false is returned.
                this.theAccountId = AccountID;

                // If save quires option is on then save the query
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);

                return true;
            }
            catch (MySqlException) { }
            return false;
        }
        /// <summary>
        /// Deletes every detail of the money record. Unlike the similar methods, it returns false
        /// on any exception and does not log the query.
        /// </summary>
        public static bool DeleteMoneyDetByMoneyID_Rent(string MoneyId)
        {

            MySQLClass.cmd1.CommandText = " Delete From moneydet "
                          + "WHERE moneyId = '" + EscapeSql(MoneyId) + "' ;";
            try
            {
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Uses no instance state, so any MoneyDet object can be used to call it; only a
        /// MySqlException gives false.
        /// </summary>
        public bool DeleteByMoneyId(string MoneyId)
        {

            try
            {
                MySQLClass.cmd1.CommandText = " Delete From moneydet "
                              + "WHERE moneyId = '" + EscapeSql(MoneyId) + "' ;";

                MySQLClass.cmd1.ExecuteNonQuery();

                // If save quires option is on then save the query
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);

                return true;
            }
            catch (MySqlException) { }
            return false;
        }
        /// <summary>
        /// Matches DetId alone, so with the per-MoneyId numbering, every money record's detail at
        /// that position is removed.
        /// </summary>
        public bool DeleteByDetId(string DetId)
        {

            try
            {
                MySQLClass.cmd1.CommandText = " Delete From moneydet "
                              + "WHERE DetId = '" + EscapeSql(DetId) + "' ;";

                MySQLClass.cmd1.ExecuteNonQuery();

                // If save quires option is on then save the query
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);

                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// Removes exactly one detail, because MoneyId plus DetId is the table's key.
        /// </summary>
        public static bool DeleteByMoneyIdDetId(string MoneyId,string DetId)
        {

            try
            {
                MySQLClass.cmd1.CommandText = " Delete From moneydet "
                              + "WHERE moneyid = '" + EscapeSql(MoneyId) + "' and DetId = '" + EscapeSql(DetId) + "' ;";

                MySQLClass.cmd1.ExecuteNonQuery();

                // If save quires option is on then save the query
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);

                return true;
            }
            catch (MySqlException) { }
            return false;

        }

        /// <summary>
        /// This function return true if the account 
        /// exists in database
        /// </summary>
        /// <returns>
        /// true  -> if the account exists
        /// false -> if the account not exists
        /// </returns>
        public bool CheckExist(string AccountID)
        {

            try
            {

                // EXISTS always yields one row holding 1 or 0, so the method is true only when at
                // least one detail uses the account.
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM moneydet WHERE theAccountId = '" + EscapeSql(AccountID) + "');";
                MySqlDataReader myReader = MySQLClass.cmd1.ExecuteReader();
                if (myReader.HasRows)
                {
                    myReader.Read();
                    int result = myReader.GetInt32(0);
                    myReader.Close();

                    if (result == 1)
                        return true;
                    return false;

                }
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// Returns each account's balance, SUM(MoneyPos) minus SUM(MoneyNeg), leaving out account
        /// '11' and every account whose balance is exactly zero.
        /// </summary>
        public static Dictionary<string,double> NewYear()
        {
            Dictionary<string, double> accountList = new Dictionary<string, double>();

            MySqlDataReader myReader = null;
            try
            {

                // The inner join skips accounts that have no details, and GROUP BY accountid gives
                // one row per account, so the Add below never meets a duplicate key.
                MySQLClass.cmd1.CommandText = " SELECT ac.accountid,SUM(moneypos) - SUM(moneyneg) AS SS "
                                            + " FROM accounts AS ac "
                                            + "JOIN moneydet AS mdet "
                                            + " ON ac.accountid = mdet.theaccountid "
                                            + " WHERE ac.accountid != '11' "
                                            + " GROUP BY ac.accountid HAVING SS != 0; ";

                myReader = MySQLClass.cmd1.ExecuteReader();
                while (myReader.Read())
                {
                    // On a MySqlException the dictionary is returned holding whatever rows were
                    // added before the failure.
                    accountList.Add(myReader.GetValue<string>(0),myReader.GetDouble(1));
                }

                return accountList;

            }
            catch (MySqlException) { }
            finally
            {
                if(myReader != null) myReader.Close();
            }
            return accountList;
        }

        /// <summary>
        /// Returns false only when the two sums are equal, and true when they differ, when no row
        /// comes back or when a MySqlException is thrown.
        /// </summary>
        public bool CheckMoneyBalance(string AccountID)
        {
            try
            {

                // IFNULL turns an account with no details into 0 and 0, which compare equal and
                // give false.
                MySQLClass.cmd1.CommandText = "SELECT IFNULL(SUM(MoneyPos),0),IFNULL(SUM(MoneyNeg),0) AS 'RESULT' FROM moneydet WHERE theAccountId = '" + EscapeSql(AccountID) + "'";
                MySqlDataReader myReader = MySQLClass.cmd1.ExecuteReader();
                if (myReader.HasRows)
                {
                    myReader.Read();
                    long result = myReader.GetInt64(0);
                    long result2 = myReader.GetInt64(1);

                    // The two sums are read as Int64 and compared, so the equality test is made on
                    // those converted values.
                    if (result == result2)
                    {
                        myReader.Close();
                        return false;
                    }
                    else
                    {
                        myReader.Close();
                        return true;
                    }
                }
            }
            catch (MySqlException) { }

            return true;
        }

        /// <summary>
        /// This function copies the content of the given MoneyDet
        /// to this instance of MoneyDet
        /// </summary>
        public void clone(MoneyDet moneydet)
        {


            // Copies every field except DetId, so the target keeps its own DetId; a copy made this
            // way from a fresh object can be inserted as a new row.
            MoneyId = moneydet.MoneyId;
            MoneyDetString = moneydet.MoneyDetString;
            MoneyDetType = moneydet.MoneyDetType;
            MoneyPos = moneydet.MoneyPos;
            MoneyNeg = moneydet.MoneyNeg;
            theAccountId = moneydet.theAccountId;
            Checks = moneydet.Checks;
            invoiceId = moneydet.invoiceId;

        }

        /// <summary>
        /// Reads the details at positions 5, 7 and 8 of every money record of type 'CarLesson',
        /// ordered by record and then by position.
        /// </summary>
        public static List<MoneyDet> RetreiveMoneyDetLessons()
        {
            List<MoneyDet> moneydetlist = new List<MoneyDet>();

            // d.* keeps the moneydet column order for the positional reads; the fixed DetId values
            // rely on the per-MoneyId numbering of DetId.
            MySQLClass.cmd1.CommandText = "SELECT d.*  " +
                "FROM money AS m JOIN moneydet AS d ON m.moneyid = d.moneyid " +
                "WHERE m.moneytype = 'CarLesson' AND (d.detid = 5 OR d.detid = 7 OR d.detid = 8) " +
                "ORDER BY m.moneyid,DetId;";

            // retrive data
            MySqlDataReader myReader = MySQLClass.cmd1.ExecuteReader();
            while (myReader.Read())
            {
                MoneyDet moneydet = new MoneyDet();
                int i = 0;

                moneydet.MoneyId = myReader.GetInt64(i++);
                moneydet.DetId = myReader.GetInt64(i++);
                moneydet.theAccountId = myReader.GetValue<string>(i++);
                moneydet.MoneyDetString = myReader.GetValue<string>(i++);
                moneydet.MoneyDetType = myReader.GetValue<string>(i++);
                moneydet.MoneyPos = myReader.GetDouble(i++);
                moneydet.MoneyNeg = myReader.GetDouble(i++);
                moneydet.Checks = myReader.GetInt64(i++);
                moneydet.invoiceId = myReader.GetInt64(i++);

                moneydetlist.Add(moneydet);
            }

            myReader.Close();

            return moneydetlist;
        }

        /// <summary>
        /// Lists the direct children of accid that have details, each as "name|balance|Tel1". For
        /// example, an account "A" with balance 250 and Tel1 "77" gives "A|250|77".
        /// </summary>
        public static List<string> ListOfAccTot(string accid)
        {
            List<string> List = new List<string>();

            MySqlDataReader myReader = null;
            try
            {

                MySQLClass.cmd1.CommandText =
               "SELECT accountString,IFNULL(SUM(mdet.moneypos),0)-IFNULL(SUM(mdet.moneyneg),0) AS TOTAL,Tel1 " +
               " FROM accounts AS ac " +
               "JOIN moneydet AS mdet ON mdet.theaccountid = ac.accountid " +
               " WHERE parentid = '" + EscapeSql(accid) + "' " +
               " GROUP BY accountid;";

                // execute dataReader
                myReader = MySQLClass.cmd1.ExecuteReader();
                while (myReader.Read())
                {
                    // Children whose Tel1 is blank are skipped, so the list can be shorter than
                    // the number of child accounts.
                    if (!myReader.GetValue<string>(2).Trim().Equals(""))
                        List.Add(myReader.GetValue<string>(0) + "|" + myReader.GetValue<string>(1) + "|" + myReader.GetValue<string>(2));
                }
            }
            catch
            {
            }
            finally
            {
                if (myReader != null) myReader.Close();
            }
            return List;
        }
        #region FOR RESTORE MONEY DET LIST ACC. TO OTHER DB
        /// <summary>
        /// Return a dictionary contains money det list
        /// Key == MoneyId , Value == MoneyDets
        /// </summary>
        /// <param name="ids">comma separated list of money ids</param>
        /// <param name="cmd">the command to use, cmd1 when null</param>
        /// <returns>the money det list of each money id</returns>
        public static Dictionary<string,string> GetMoneyDetList(string ids, MySqlCommand cmd = null)
        {
            // Passing no command runs the query on the shared cmd1.
            if (cmd == null) { cmd = MySQLClass.cmd1; }

            Dictionary<string, string> MoneyDetList = new Dictionary<string, string>();

            // A blank id list returns an empty dictionary without touching the database.
            if (string.IsNullOrWhiteSpace(ids))
            {
                return MoneyDetList;
            }

            MySqlDataReader myReader = null;
            string moneydetjson = "";
            try
            {
                cmd.CommandText = "SELECT * FROM moneydet where moneyid in (" + QuoteList(ids) + ") ORDER BY moneyid;";
                myReader = cmd.ExecuteReader();
                while (myReader.Read())
                {
                    // Builds one JSON object per row from the raw column values. DetId is not
                    // written, so inserting these rows again gives them new ids.
                    moneydetjson =
                        "{\"MoneyId\":" + myReader.GetValue<string>(myReader.GetOrdinal("MoneyId")) + "," +
                        "\"theAccountId\":\"" + myReader.GetValue<string>(myReader.GetOrdinal("theAccountId")) + "\"," +
                        "\"MoneyDetString\":\"" + myReader.GetValue<string>(myReader.GetOrdinal("MoneyDetString")) + "\"," +
                        "\"MoneyDetType\":\"" + myReader.GetValue<string>(myReader.GetOrdinal("MoneyDetType")) + "\"," +
                        "\"MoneyPos\":" + myReader.GetValue<string>(myReader.GetOrdinal("MoneyPos")) + "," +
                        "\"MoneyNeg\":" + myReader.GetValue<string>(myReader.GetOrdinal("MoneyNeg")) + "," +
                        "\"Checks\":" + myReader.GetValue<string>(myReader.GetOrdinal("Checks")) + "," +
                        "\"theInvoiceId\":" + myReader.GetValue<string>(myReader.GetOrdinal("theInvoiceId")) + "}";
                    
                    // Objects of the same MoneyId are joined with commas but not wrapped in
                    // brackets. For example, money record 7 with two details maps to
                    // "{...},{...}".
                    if (MoneyDetList.ContainsKey(myReader.GetValue<string>(myReader.GetOrdinal("MoneyId"))))
                    {
                        MoneyDetList[myReader.GetValue<string>(myReader.GetOrdinal("MoneyId"))] += "," + moneydetjson;
                    }
                    else
                    {
                        MoneyDetList.Add(myReader.GetValue<string>(myReader.GetOrdinal("MoneyId")), moneydetjson);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (myReader != null) myReader.Close();
            }
            return MoneyDetList;
        }

        /// <summary>
        /// Puts every detail of the listed money records into a single "MoneyDet" array; ids are
        /// quoted by QuoteList, so "1,2" and "'1','2'" give the same query.
        /// </summary>
        public static string GetMoneyDet(string ids)
        {

            MySqlDataReader myReader = null;
            string moneydetjson = "";
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT * FROM moneydet where moneyid in (" + QuoteList(ids) + ") ORDER BY moneyid;";

                // execute dataReader
                myReader = MySQLClass.cmd1.ExecuteReader();
                
                // retreive result
                while (myReader.Read())
                {
                    // Each object is followed by a comma, and the last one is removed after the
                    // loop.
                    moneydetjson +=
                        "{\"MoneyId\":" + myReader.GetValue<string>(myReader.GetOrdinal("MoneyId")) + "," +
                        "\"theAccountId\":\"" + myReader.GetValue<string>(myReader.GetOrdinal("theAccountId")) + "\"," +
                        "\"MoneyDetString\":\"" + myReader.GetValue<string>(myReader.GetOrdinal("MoneyDetString")) + "\"," +
                        "\"MoneyDetType\":\"" + myReader.GetValue<string>(myReader.GetOrdinal("MoneyDetType")) + "\"," +
                        "\"MoneyPos\":" + myReader.GetValue<string>(myReader.GetOrdinal("MoneyPos")) + "," +
                        "\"MoneyNeg\":" + myReader.GetValue<string>(myReader.GetOrdinal("MoneyNeg")) + "," +
                        "\"Checks\":" + myReader.GetValue<string>(myReader.GetOrdinal("Checks")) + "," +
                        "\"theInvoiceId\":" + myReader.GetValue<string>(myReader.GetOrdinal("theInvoiceId")) + "},";
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (myReader != null) myReader.Close();
            }

            // Clear the dirty of the last comma (,) 
            moneydetjson = moneydetjson.Trim();
            // Trimming first guarantees the removed character is that trailing comma; with no rows
            // the string stays empty and the array comes out as [].
            if (!string.IsNullOrWhiteSpace(moneydetjson))
            {
                // The result still ends with a comma after the closing brace, so a caller parsing
                // it on its own must drop that final character.
                moneydetjson = moneydetjson.Substring(0, moneydetjson.Length - 1);
            }

            // Generate a standard json object string
            moneydetjson = "{\"MoneyDet\":[" + moneydetjson + "]},";

            return moneydetjson;
        }
        #endregion

        /// <summary>
        /// Returns two strings: index 0 holds all nine column values of every row, each followed by
        /// a comma, and index 1 holds the MoneyId of each row, comma-separated.
        /// </summary>
        public static object[] ExportMoneyDet()
        {
            object[] resultdata = new object[2];

            // Column values
            string Values = "";
            // Column Names
            string Column = "";

            // The LEFT JOIN plus the IFNULL and ISNULL tests keep only details whose money id has
            // no 'AndMoney' row in invoicesdata, and the type test drops money types starting with
            // 'Invoice'. Rows come out newest money id first.
            MySQLClass.cmd1.CommandText = "SELECT mdet.* " + Environment.NewLine +
                " FROM moneydet AS mdet JOIN money AS m ON m.moneyid = mdet.moneyid " + Environment.NewLine +
                " LEFT JOIN invoicesdata AS am ON am.theinvoiceid = mdet.moneyid " + Environment.NewLine +
                " AND am.itype = 'AndMoney' " + Environment.NewLine +
                " WHERE IFNULL(am.theinvoiceid,0) = 0 AND ISNULL(am.itype) AND m.moneytype NOT LIKE 'Invoice%' " + Environment.NewLine +
                " GROUP BY mdet.moneyid,mdet.detid " + Environment.NewLine +
                " ORDER BY mdet.MoneyId DESC; ";

            MySqlDataReader myreader = MySQLClass.cmd1.ExecuteReader();

            while (myreader.Read())
            {
                // MoneyDet Table Column
                Column += myreader.GetValue<string>(0) + ",";
                // The reads go by position in StrQuery order, so these indexes cover MoneyId
                // through theInvoiceId; the trailing comma of this string is kept.
                Column += myreader.GetValue<string>(1) + ",";
                Column += myreader.GetValue<string>(2) + ",";
                Column += myreader.GetValue<string>(3) + ",";
                Column += myreader.GetValue<string>(4) + ",";
                Column += myreader.GetValue<string>(5) + ",";
                Column += myreader.GetValue<string>(6) + ",";
                Column += myreader.GetValue<string>(7) + ",";
                Column += myreader.GetValue<string>(8) + ",";

                // MoneyDet Table values
                Values += myreader.GetValue<string>(0) + ",";
            }

            // Trim the dirty
            if (!string.IsNullOrWhiteSpace(Values))
            {
                // Only the id list has its final comma cut; with no rows both strings stay empty.
                Values = Values.Substring(0, Values.Length - 1);
            }

            resultdata[0] = Column;
            resultdata[1] = Values;

            myreader.Close();

            return resultdata;
        }

        /// <summary>
        /// Escapes a value before it is placed between quotes in a query
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Null becomes an empty string, and MySqlHelper.EscapeString escapes quotes and
            // backslashes. The value is only protected when it is placed between quotes, which is
            // how every caller here uses it.
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Turns a comma separated list of values into a list of quoted, escaped values
        /// </summary>
        private static string QuoteList(string list)
        {
            // Each item is trimmed of spaces and then of surrounding single quotes before being
            // escaped and quoted again. For example, "1, '2',3" becomes '1','2','3'. A null or
            // empty list gives '', a single empty value.
            return string.Join(",", (list ?? "").Split(',').Select(v => "'" + EscapeSql(v.Trim().Trim('\'')) + "'"));
        }

        /// <summary>
        /// Returns the given comparison operator, or throws if it is not one
        /// </summary>
        private static string ComparisonOperator(string condition)
        {
            // Surrounding spaces are removed, so " <= " is accepted as "<=".
            string op = (condition ?? "").Trim();
            string[] operators = { "=", "<", ">", "<=", ">=", "<>", "!=" };
            // Only these seven operators can reach the query; anything else throws an
            // ArgumentException, and CalcMoney's empty catch turns that into an empty result.
            if (!operators.Contains(op))
                throw new ArgumentException("Invalid comparison operator", "condition");
            return op;
        }
    }
}
