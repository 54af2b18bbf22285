/*
 * Maps rows of the currency table onto Currency objects and back, and adds static queries over the
 * whole table plus two maintenance routines. Most methods work through the shared command
 * MySQLClass.cmd1, or a caller-supplied command, by overwriting its CommandText and parameters and
 * then reading the result. Calls that share that command cannot overlap, because each one replaces
 * what the previous call set. Write methods report success as a bool and swallow MySQL errors,
 * while the instance reads let exceptions reach the caller. Deleting only marks a row inactive,
 * and the listing queries filter on that mark.
 */
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Global;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

namespace ClientHttpServer.Classes
{
    [Serializable]
    public class Currency
    {
        public long CurrId { get; set; }
        public string CurrStr { get; set; }
        public string CurrString { get; set; }
        public double CurrVal { get; set; }
        public string SuppCurr { get; set; }
        public char isActive { get; set; }

        /// <summary>
        /// Defaults give a new, unsaved currency: CurrId stays 0 until insert or a retrieve fills
        /// it, and the row starts active ('Y').
        /// </summary>
        public Currency()
        {
            CurrStr = ("");
            CurrString = ("");
            CurrVal = (0);
            SuppCurr = ("");
            isActive = ('Y');
        }

        #region Functions Database

        /// <summary>
        /// Inserts this object as a new row and writes the generated key back into CurrId; on a
        /// MySqlException it returns false and leaves CurrId unchanged, while other exceptions
        /// propagate.
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " INSERT INTO currency " +
                "(CurrStr,CurrString,CurrVal,SuppCurr,isActive) " +
                " VALUES " +
                "(@CurrStr, " +
                "@CurrString, " +
                "@CurrVal, " +
                "@SuppCurr, " +
                "@isActive);";
                // The INSERT yields no result set, so ExecuteScalar returns the value of this
                // SELECT, the auto-increment id assigned by the insert just before it on the same
                // connection.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // Parameters must be cleared because cmd1 still holds those added by whichever
                // method used it last.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@CurrStr", this.CurrStr ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@CurrString", this.CurrString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@CurrVal", this.CurrVal);
                MySQLClass.cmd1.Parameters.AddWithValue("@SuppCurr", this.SuppCurr ?? "");
                // The char column value is sent as a one-character string, so 'Y' is stored as
                // "Y".
                MySQLClass.cmd1.Parameters.AddWithValue("@isActive", this.isActive.ToString());
                this.CurrId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException) { };
            return false;
        }

        /// <summary>
        /// Overwrites every column of the row whose CurrId matches this object. If no row matches,
        /// nothing changes and it still returns true.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE currency SET " +
                " CurrStr = @CurrStr, " +
                " CurrString = @CurrString, " +
                " CurrVal = @CurrVal, " +
                " SuppCurr = @SuppCurr, " +
                " isActive = @isActive " +
                " WHERE CurrId = @CurrId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@CurrStr", this.CurrStr ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@CurrString", this.CurrString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@CurrVal", this.CurrVal);
                MySQLClass.cmd1.Parameters.AddWithValue("@SuppCurr", this.SuppCurr ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@isActive", this.isActive.ToString());
                MySQLClass.cmd1.Parameters.AddWithValue("@CurrId", this.CurrId);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { };
            return false;
        }

        /// <summary>
        /// Soft delete: the row stays in the table with isActive set to 'N', so AllCurrency,
        /// AllCurrencyString and ExportCurrency stop returning it while id lookups still find it.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE currency SET " +
                " isActive = 'N' " +
                " WHERE CurrId = @CurrId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@CurrId", this.CurrId);
                MySQLClass.cmd1.ExecuteNonQuery();
                // The local flag is changed only after the statement succeeded, so on failure the
                // object still shows its old state.
                this.isActive = 'N';
                return true;
            }
            catch (MySqlException) { };
            return false;
        }

        /// <summary>
        /// Loads the row with the given id into this object. If no row is found, every field keeps
        /// its previous value. CurrId is taken from the argument rather than the row.
        /// </summary>
        public void retreiveCurrency(long ID, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
            {
                cmd1 = MySQLClass.cmd1;
            }
            cmd1.CommandText = "SELECT * FROM currency WHERE CurrId = @CurrId LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@CurrId", ID);
            MySqlDataReader Reader = cmd1.ExecuteReader();
            // At most one row can come back because of LIMIT 1.
            if (Reader.Read())
            {
                this.CurrId = ID;
                this.CurrStr = Reader["CurrStr"] as string;
                this.CurrString = Reader["CurrString"] as string;
                this.CurrVal = Reader.GetDouble(Reader.GetOrdinal("CurrVal"));
                this.SuppCurr = Reader.GetValue<string>(Reader.GetOrdinal("SuppCurr"));
                this.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
            }
            Reader.Close();
            return;
        }

        /// <summary>
        /// Static variant that takes the id as a string and always returns a Currency, never null.
        /// If no row matches or any exception occurs, the caller gets a default-constructed object
        /// with CurrId 0. Checking CurrId against 0 is therefore the only way to tell a miss from a
        /// hit.
        /// </summary>
        public static Currency RetreiveCurrency(string ID, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
            {
                cmd1 = MySQLClass.cmd1;
            }
            MySqlDataReader Reader = null;
            cmd1.CommandText = "SELECT * FROM currency WHERE CurrId = @CurrId LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@CurrId", ID ?? "");
            Currency currency = new Currency();
            try
            {
                Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    // Reads the id by position, so it relies on the first column of SELECT * being
                    // CurrId, unlike the other readers, which look the column up by name.
                    currency.CurrId = Reader.GetInt64(0);
                    currency.CurrStr = Reader["CurrStr"] as string;
                    currency.CurrString = Reader["CurrString"] as string;
                    currency.CurrVal = Reader.GetDouble(Reader.GetOrdinal("CurrVal"));
                    currency.SuppCurr = Reader.GetValue<string>(Reader.GetOrdinal("SuppCurr"));
                    currency.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                }
                Reader.Close();
                return currency;
            }
            catch { };
            // Only reached after an exception; the reader may or may not have been opened by then.
            if (Reader != null)
                Reader.Close();
            return currency;
        }

        /// <summary>
        /// Loads the currency with the lowest CurrId, active or not. On an empty table it falls
        /// back to fixed values with CurrId 1, which is the same id that AllCurrencyString(false)
        /// leaves out.
        /// </summary>
        public void retreiveCurrencyDef()
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM currency order by CurrId LIMIT 1;";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            if (Reader.Read())
            {
                this.CurrId = Reader.GetInt64(Reader.GetOrdinal("CurrId"));
                this.CurrStr = Reader["CurrStr"] as string;
                this.CurrString = Reader["CurrString"] as string;
                this.CurrVal = Reader.GetDouble(Reader.GetOrdinal("CurrVal"));
                this.SuppCurr = Reader.GetValue<string>(Reader.GetOrdinal("SuppCurr"));
                this.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
            }
            else
            {
                this.CurrId = 1;
                this.CurrStr = "NIS";
                this.CurrString = "شيكل";
                this.CurrVal = 1;
                this.SuppCurr = "";
                this.isActive = 'Y';
            }
            Reader.Close();
            return;
        }

        /// <summary>
        /// Looks up a currency by its CurrString value; only the first match is read, and if
        /// nothing matches this object keeps its previous values.
        /// </summary>
        public void retreiveCurrencyByCurrString(string CurrString)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM currency WHERE CurrString = @CurrString LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@CurrString", CurrString ?? "");

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            if (Reader.Read())
            {
                this.CurrId = Reader.GetInt64(Reader.GetOrdinal("CurrId"));
                this.CurrStr = Reader["CurrStr"] as string;
                this.CurrString = Reader["CurrString"] as string;
                this.CurrVal = Reader.GetDouble(Reader.GetOrdinal("CurrVal"));
                this.SuppCurr = Reader.GetValue<string>(Reader.GetOrdinal("SuppCurr"));
                this.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
            }
            Reader.Close();
            return;
        }

        /// <summary>
        /// Returns the CurrString of every active currency in id order. Passing false also drops
        /// the row with currid 1. For example, with active ids 1, 2 and 5, true yields three names
        /// and false yields the names of 2 and 5.
        /// </summary>
        public static List<String> AllCurrencyString(bool flag = true)
        {
            List<String> Result = new List<String>();
            MySQLClass.cmd1.CommandText = "Select CurrString from currency where isActive='Y' ORDER BY CurrId";
            if (!flag)
            {
                MySQLClass.cmd1.CommandText = "Select CurrString from currency where isActive='Y' and currid != 1 ORDER BY CurrId";
            }
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                Result.Add(Reader["CurrString"] as string);
            }
            Reader.Close();
            return Result;
        }

        /// <summary>
        /// Pairs Conversion rows of the money table by position in moneyid order (rows 0 and 1,
        /// then 2 and 3, and so on). When both rows of a pair have the same moneynotes1, each row's
        /// fileid is set to the other row's moneyid. Pairing goes by position only, so an unpaired
        /// row shifts every later pair. Any exception only closes the reader.
        /// </summary>
        public static void RepairConversion()
        {
            MySqlDataReader Reader = null;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT moneyid,moneynotes1 FROM money WHERE moneytype = 'Conversion' AND moneynotes1 != '' ORDER BY moneyid;";
                Reader = MySQLClass.cmd1.ExecuteReader();
                string toStr = "";
                string first = "";
                string second = "";
                var i = 0;
                while (Reader.Read())
                {
                    // Example: rows (10,"A"), (11,"A"), (12,"B"), (13,"C"). The pair 10/11
                    // matches, so row 11 gets fileid 10 and row 10 gets fileid 11. The pair 12/13
                    // differs and is left alone.
                    if ((i % 2) == 0)
                    {
                        first = Reader.GetValue<string>(0);
                        toStr = Reader.GetValue<string>(1);
                    }
                    else if ((i % 2) == 1)
                    {
                        second = Reader.GetValue<string>(0);
                        if (toStr.Equals(Reader.GetValue<string>(1)))
                        {
                            // The updates go through cmd3 because cmd1 is still serving the open
                            // reader being looped over.
                            MySQLClass.cmd3.CommandText = "update money set fileid = @first where moneyid = @second;";
                            MySQLClass.cmd3.CommandText += "update money set fileid = @second where moneyid = @first;";
                            MySQLClass.cmd3.Parameters.Clear();
                            MySQLClass.cmd3.Parameters.AddWithValue("@first", first ?? "");
                            MySQLClass.cmd3.Parameters.AddWithValue("@second", second ?? "");
                            MySQLClass.cmd3.ExecuteNonQuery();
                        }
                        // This value is replaced by the next even row before it is ever compared
                        // again.
                        toStr = Reader.GetValue<string>(1);
                    }
                    i++;
                }
                Reader.Close();
            }
            catch
            {
                if (Reader != null)
                    Reader.Close();
            }
        }

        /// <summary>
        /// Asynchronously lists all active currencies. It returns an empty list when there are none
        /// and null on any exception. The finally block closes the reader on both the success
        /// return and the error path.
        /// </summary>
        public static async Task<List<Currency>> ExportCurrency(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
            {
                cmd1 = MySQLClass.cmd1;
            }
            DbDataReader Reader = null;
            try
            {
                cmd1.CommandText = "SELECT * FROM  currency WHERE isActive = 'Y';";
                Reader = await cmd1.ExecuteReaderAsync();
                List<Currency> AllCurrency = new List<Currency>();
                // Only the initial execute is awaited; the rows themselves are read synchronously.
                while (Reader.Read())
                {
                    Currency currency = new Currency();
                    currency.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                    currency.CurrId = Reader.GetInt64(Reader.GetOrdinal("CurrId"));
                    currency.CurrStr = Reader["CurrStr"] as string;
                    currency.CurrString = Reader["CurrString"] as string;
                    currency.CurrVal = Reader.GetDouble(Reader.GetOrdinal("CurrVal"));
                    currency.SuppCurr = Reader.GetValue<string>(Reader.GetOrdinal("SuppCurr"));
                    AllCurrency.Add(currency);
                }
                return AllCurrency;
            }
            catch
            {
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return null;
        }

        /// <summary>
        /// Builds one string from the active currencies: within a record, id, name and rate are
        /// joined by HelperVars.SEPR2, and records are joined by HelperVars.SEP. With two rows the
        /// result is id1, name1 and rate1 joined by SEPR2, then SEP, then the second row's three
        /// values joined the same way.
        /// </summary>
        public static String GetCurrencyDetailsForAndroid()
        {
            string Result = "";
            MySQLClass.cmd1.CommandText = "SELECT currid,currstring,currval FROM  currency WHERE isActive = 'Y';";
            var Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                string currid;
                string currstring;
                string veld1;

                // If reading any of the three values throws, the whole row is skipped and nothing
                // is appended for it.
                try
                {
                    currid = Reader.GetValue<string>(0);
                    currstring = Reader.GetValue<string>(1);
                    veld1 = Reader.GetValue<string>(2);
                }
                catch {
                    currid = ""; currstring = ""; veld1 = "";
                    continue;
                };

                // A separator is added only once something has been appended, so the result
                // neither starts nor ends with SEP. An empty table gives "".
                if (!string.IsNullOrWhiteSpace(Result))
                {
                    Result += HelperVars.SEP;
                }
                Result +=
                    currid + HelperVars.SEPR2 +
                    currstring + HelperVars.SEPR2 +
                    veld1;
            }
            if (Reader != null)
                Reader.Close();
            return Result;
        }

        /// <summary>
        /// Lists active currencies in id order. isActive is set to 'Y' directly because the WHERE
        /// clause admits only active rows.
        /// </summary>
        public static List<Currency> AllCurrency()
        {
            List<Currency> AllCurrency = new List<Currency>();
            MySQLClass.cmd1.CommandText = "SELECT * FROM currency WHERE isActive = 'Y' ORDER BY CurrId;";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                Currency currency = new Currency();
                currency.isActive = 'Y';
                currency.CurrId = Reader.GetInt64(Reader.GetOrdinal("CurrId"));
                currency.CurrStr = Reader["CurrStr"] as string;
                currency.CurrString = Reader["CurrString"] as string;
                currency.CurrVal = Reader.GetDouble(Reader.GetOrdinal("CurrVal"));
                currency.SuppCurr = Reader.GetValue<string>(Reader.GetOrdinal("SuppCurr"));
                AllCurrency.Add(currency);
            }
            Reader.Close();
            return AllCurrency;
        }

        /// <summary>
        /// Reports whether any row, active or not, has the given id. EXISTS returns 1 or 0, so only
        /// 1 maps to true, and a MySqlException also gives false.
        /// </summary>
        public static bool CheckExist(string CurrId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM currency" +
                    " WHERE CurrId = @CurrId)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@CurrId", CurrId ?? "");
                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.HasRows)
                {
                    Reader.Read();
                    int i = Reader.GetInt32(0);
                    Reader.Close();
                    if (i == 1)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (MySqlException) { };
            return false;
        }

        /// <summary>
        /// Runs MySQL's REPAIR TABLE on the currency table and ignores any error, so the caller
        /// never learns whether it succeeded.
        /// </summary>
        public static void Repair()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "REPAIR TABLE currency;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { };
        }
        #endregion
    }
}
