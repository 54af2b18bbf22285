/*
 * Maps rows of the MySQL `currency` table onto Currency objects and back: instance methods insert,
 * update, soft-delete or load one row into the current object, while static methods return single
 * currencies, lists, an existence check or a delimited text summary. Nearly every method reuses
 * the shared command `MySQLClass.cmd1`, replacing its CommandText and usually its parameters, so
 * calls must run one after another, and each reader is closed before the method returns so the
 * next call can execute. Most failures are swallowed and reported as false, null or an unchanged
 * object rather than thrown.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes {
    [Serializable]
    public class Currency {
        
        public long CurrId {get;set;}
        public string CurrStr {get;set;}
        public string CurrString { get;set;}
        public double CurrVal { get;set;}
        public string SuppCurr { get;set;}
        public char isActive { get;set;}

        /// <summary>
        /// Gives non-null strings and an active flag so a new object can be inserted straight away;
        /// CurrId stays 0 until insert or a retrieve sets it.
        /// </summary>
        public Currency() {
            CurrStr = "";
            CurrString = "";
            CurrVal = 0;
            SuppCurr = "";
            isActive = 'Y';
        }
        
        /// <summary>
        /// Runs the INSERT and SELECT LAST_INSERT_ID() as one batch so ExecuteScalar returns the
        /// new key, which becomes CurrId; on a MySqlException it returns false and CurrId keeps its
        /// old value.
        /// </summary>
        public bool insert() {
            try {
                MySQLClass.cmd1.CommandText = @" INSERT INTO currency (CurrStr,CurrString,CurrVal,SuppCurr,isActive) VALUES (@CurrStr, @CurrString, @CurrVal, @SuppCurr, @isActive);";
                MySQLClass.cmd1.CommandText += @"SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@CurrStr", CurrStr ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@CurrString", CurrString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@CurrVal", CurrVal);
                MySQLClass.cmd1.Parameters.AddWithValue("@SuppCurr", SuppCurr ?? "");
                // The char flag is sent as a one-character string such as "Y".
                MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());
                CurrId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            } catch(MySqlException) {}
            return false;
        }

        /// <summary>
        /// Overwrites every column of the row matching the current CurrId with this object's
        /// values; a CurrId that matches no row still returns true, because the affected-row count
        /// is not checked.
        /// </summary>
        public bool update() {
            try {
                MySQLClass.cmd1.CommandText = @" UPDATE currency SET " +
                                                   @" CurrStr = @CurrStr, " +
                                                   @" CurrString = @CurrString, " +
                                                   @" CurrVal = @CurrVal, " +
                                                   @" SuppCurr = @SuppCurr, " +
                                                   @" isActive = @isActive " +
                                              @" WHERE CurrId = '" + CurrId + @"';";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@CurrStr", CurrStr ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@CurrString", CurrString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@CurrVal", CurrVal);
                MySQLClass.cmd1.Parameters.AddWithValue("@SuppCurr", SuppCurr ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            } catch(MySqlException) {}
            return false;
        }

        /// <summary>
        /// Soft delete: only the flag changes, and the in-memory flag is set to 'N' only after the
        /// UPDATE succeeds.
        /// </summary>
        public bool delete() {
            try {
                MySQLClass.cmd1.CommandText = @" UPDATE currency SET  isActive = 'N'  WHERE CurrId = '" + CurrId + @"';";
                MySQLClass.cmd1.ExecuteNonQuery();
                this.isActive = 'N';
                return true;
            } catch(MySqlException) {}
            return false;
        }

        /// <summary>
        /// Loads a row into this object; if no row matches, every field, CurrId included, keeps its
        /// previous value. Callers may pass their own command, otherwise the shared one is used.
        /// </summary>
        public void retreiveCurrency(long ID, MySqlCommand cmd1 = null) {
	        if(cmd1 == null) cmd1 = MySQLClass.cmd1;
	        cmd1.CommandText = "SELECT * FROM currency WHERE CurrId = '" + ID + "' LIMIT 1;";
	        MySqlDataReader Reader = cmd1.ExecuteReader();
	        if(Reader.Read()) {
		        CurrId = ID;
		        CurrStr = Reader["CurrStr"] as string;
		        CurrString = Reader["CurrString"] as string;
		        CurrVal = Reader.GetDouble(Reader.GetOrdinal("CurrVal"));
                SuppCurr = Reader.GetValue<string>(Reader.GetOrdinal("SuppCurr"));
		        isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
	        }
	        Reader.Close();
        }

        /// <summary>
        /// Always returns an object: a default Currency (CurrId 0, empty strings) when the id is
        /// missing or any error occurs, since the catch discards all exceptions.
        /// </summary>
        public static Currency RetreiveCurrency(string ID, MySqlCommand cmd1 = null) {
	        if(cmd1 == null) cmd1 = MySQLClass.cmd1;
            MySqlDataReader Reader = null;

            cmd1.CommandText = "SELECT * FROM currency WHERE CurrId = @CurrId LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@CurrId", ID ?? "");
            var curr = new Currency();
            try {
                Reader = cmd1.ExecuteReader();
                if(Reader.Read()) {
                    // Takes CurrId from ordinal 0, so it depends on CurrId being the first column
                    // returned by SELECT *.
                    curr.CurrId = Reader.GetInt64(0);
                    curr.CurrStr = Reader["CurrStr"] as string;
                    curr.CurrString = Reader["CurrString"] as string;
                    curr.CurrVal = Reader.GetDouble(Reader.GetOrdinal("CurrVal"));
                    curr.SuppCurr = Reader.GetValue<string>(Reader.GetOrdinal("SuppCurr"));
                    curr.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                }
            } catch { } finally {
                // The finally block closes the reader whether the read succeeded, found nothing or
                // threw.
                if(Reader != null) Reader.Close();
            }
	        return curr;
        }

        /// <summary>
        /// Loads the row with the lowest CurrId as the default currency; an empty table falls back
        /// to a built-in currency with CurrId 1 and value 1 that is not written to the database.
        /// </summary>
        public void retreiveCurrencyDef() {
	        MySQLClass.cmd1.CommandText = "SELECT * FROM currency order by CurrId LIMIT 1;";
	        MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
	        if(Reader.Read()) {
		        CurrId = Reader.GetInt64(Reader.GetOrdinal("CurrId"));
		        CurrStr = Reader["CurrStr"] as string;
		        CurrString = Reader["CurrString"] as string;
		        CurrVal = Reader.GetDouble(Reader.GetOrdinal("CurrVal"));
                SuppCurr = Reader.GetValue<string>(Reader.GetOrdinal("SuppCurr"));
                isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
	        } else {
		        CurrId = 1;
		        CurrStr = "NIS";
		        CurrString = "شيكل";
		        CurrVal = 1;
                SuppCurr = "";
                isActive = 'Y';
	        }
	        Reader.Close();
        }

        /// <summary>
        /// Looks up by the CurrString text rather than the key; the parameter shadows the property,
        /// hence this.CurrString on assignment.
        /// </summary>
        public void retreiveCurrencyByCurrString(string CurrString) {
	        MySQLClass.cmd1.CommandText = "SELECT * FROM currency WHERE CurrString = @CurrString LIMIT 1;";
	        MySQLClass.cmd1.Parameters.Clear();
	        MySQLClass.cmd1.Parameters.AddWithValue("@CurrString", CurrString ?? "");
	        MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
	        if(Reader.Read()) {
		        CurrId = Reader.GetInt64(Reader.GetOrdinal("CurrId"));
		        CurrStr = Reader["CurrStr"] as string;
		        this.CurrString = Reader["CurrString"] as string;
		        CurrVal = Reader.GetDouble(Reader.GetOrdinal("CurrVal"));
                SuppCurr = Reader.GetValue<string>(Reader.GetOrdinal("SuppCurr"));
                isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
	        }
	        Reader.Close();
        }

        /// <summary>
        /// Returns the CurrString of active rows in CurrId order; passing false also drops CurrId
        /// 1, the same id the built-in default currency uses.
        /// </summary>
        public static List<string> AllCurrencyString(bool flag = true) {
	        List<string> list = new List<string>();

	        MySQLClass.cmd1.CommandText = @"Select CurrString from currency where isActive='Y' ORDER BY CurrId";
            if(!flag) MySQLClass.cmd1.CommandText = @"Select CurrString from currency where isActive='Y' and currid != 1 ORDER BY CurrId";
	        MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
	        while(Reader.Read()) {
		        list.Add(Reader["CurrString"] as string);
	        }
	        Reader.Close();
	        return list;
        }
        
        /// <summary>
        /// Walks Conversion rows with non-empty notes in moneyid order and treats them as
        /// consecutive pairs: index 0 and 1, then 2 and 3, and so on. When both rows of a pair
        /// carry the same notes, each row's fileid is set to the other's moneyid, e.g. rows 10 and
        /// 11 with equal notes give row 11 fileid 10 and row 10 fileid 11.
        /// </summary>
        public static void RepairConversion() {
	        MySqlDataReader Reader = null;
	        try {
		        MySQLClass.cmd1.CommandText = "SELECT moneyid,moneynotes1 FROM money WHERE moneytype = 'Conversion' AND moneynotes1 != '' ORDER BY moneyid;";
		        Reader = MySQLClass.cmd1.ExecuteReader();
		        string Notes = "";
		        string FileID = "";
		        string moneyid = "";
		        int i = 0;
		        while(Reader.Read()) {
			        // Even positions open a pair by remembering the first row's moneyid and notes;
			        // the second row is matched against them.
			        if(i % 2 == 0) {
				        FileID = Reader.GetValue<string>(0);
				        Notes  = Reader.GetValue<string>(1);
			        } else if(i % 2 == 1) {
				        moneyid = Reader.GetValue<string>(0);
				        if(Notes.Equals(Reader.GetValue<string>(1))) {
					        // The updates run on cmd3 while cmd1's reader is still open over the
					        // result set.
					        MySQLClass.cmd3.CommandText = "update money set fileid = @FileID where moneyid = @MoneyID;" +
						        "update money set fileid = @MoneyID where moneyid = @FileID;";
					        MySQLClass.cmd3.Parameters.Clear();
					        MySQLClass.cmd3.Parameters.AddWithValue("@FileID", FileID ?? "");
					        MySQLClass.cmd3.Parameters.AddWithValue("@MoneyID", moneyid ?? "");
					        MySQLClass.cmd3.ExecuteNonQuery();
				        }
				        Notes = Reader.GetValue<string>(1);
			        }
			        i++;
		        }
		        Reader.Close();
	        } catch {
		        if(Reader != null) Reader.Close();
	        }
        }
        
        /// <summary>
        /// Returns every active currency, an empty list when there are none, or null if anything
        /// throws, so callers must distinguish null from empty.
        /// </summary>
        public static async Task<List<Currency>> ExportCurrency(MySqlCommand cmd1 = null) {
            if(cmd1 == null) cmd1 = MySQLClass.cmd1;
            System.Data.Common.DbDataReader Reader = null;
            try {
                cmd1.CommandText = "SELECT * FROM  currency WHERE isActive = 'Y';";
                // The command is started asynchronously, but the rows are then read synchronously.
                Reader = await cmd1.ExecuteReaderAsync();
                var list = new List<Currency>();
                
                while(Reader.Read()) {
                    var res = new Currency();
                    res.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                    res.CurrId = Reader.GetInt64(Reader.GetOrdinal("CurrId"));
                    res.CurrStr = Reader["CurrStr"] as string;
                    res.CurrString = Reader["CurrString"] as string;
                    res.CurrVal = Reader.GetDouble(Reader.GetOrdinal("CurrVal"));
                    res.SuppCurr = Reader.GetValue<string>(Reader.GetOrdinal("SuppCurr"));
                    
                    list.Add(res);
                }
                return list;
            } catch {
            } finally {
                if(Reader != null) Reader.Close();
            }  
            return null;
        }

        /// <summary>
        /// Builds one string of active currencies: fields joined by SEPR2 and records by SEP, e.g.
        /// two rows give
        /// "1&lt;SEPR2&gt;name&lt;SEPR2&gt;1&lt;SEP&gt;2&lt;SEPR2&gt;name&lt;SEPR2&gt;v". A row
        /// whose values cannot be read as strings is skipped entirely.
        /// </summary>
        public static string GetCurrencyDetailsForAndroid() {
	        string Res = "";          
	        MySQLClass.cmd1.CommandText = "SELECT currid,currstring,currval FROM  currency WHERE isActive = 'Y';";
	        MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
	        while (Reader.Read()) {
                string CurrId, CurrStr, CurrVal;
                try {
			        CurrId = Reader.GetValue<string>(0);
			        CurrStr = Reader.GetValue<string>(1);
			        CurrVal = Reader.GetValue<string>(2);
                } catch {
			        CurrVal = CurrStr = CurrId = "";
			        continue;
                }
                // SEP is added only once Res already holds a record, so there is no leading
                // separator.
                if(!string.IsNullOrWhiteSpace(Res)) Res += GlobalVars.SEP;
                Res += CurrId + GlobalVars.SEPR2 + CurrStr + GlobalVars.SEPR2 + CurrVal;
	        }
	        if(Reader != null) Reader.Close();
	        return Res;                    
        }

        /// <summary>
        /// Same rows as ExportCurrency but ordered by CurrId and with no exception handling;
        /// isActive is set directly because the WHERE clause admits only 'Y'.
        /// </summary>
        public static List<Currency> AllCurrency() {
	        List<Currency> res = new List<Currency>();
	        MySQLClass.cmd1.CommandText = "SELECT * FROM currency WHERE isActive = 'Y' ORDER BY CurrId;";
	        MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
	        while(Reader.Read()) {
		        var c = new Currency();
		        c.isActive = 'Y';
		        c.CurrId = Reader.GetInt64(Reader.GetOrdinal("CurrId"));
		        c.CurrStr = Reader["CurrStr"] as string;
		        c.CurrString = Reader["CurrString"] as string;
		        c.CurrVal = Reader.GetDouble(Reader.GetOrdinal("CurrVal"));
                c.SuppCurr = Reader.GetValue<string>(Reader.GetOrdinal("SuppCurr"));
		        res.Add(c);
	        }
	        Reader.Close();
	        return res;
        }

        /// <summary>
        /// SELECT EXISTS yields exactly one row holding 0 or 1, so true means a row with that id
        /// exists; a MySqlException also yields false.
        /// </summary>
        public static bool CheckExist(string CurrId) {
            try {
	            MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM currency WHERE CurrId = @CurrId)";
	            MySQLClass.cmd1.Parameters.Clear();
	            MySQLClass.cmd1.Parameters.AddWithValue("@CurrId", CurrId ?? "");
	            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
	            if(Reader.HasRows) {
		            Reader.Read();
		            int Res = Reader.GetInt32(0);
		            Reader.Close();
		            if(Res == 1) return true;
		            return false;
	            }
            } catch(MySqlException) {}
	        return false;
        }

        /// <summary>
        /// Runs REPAIR TABLE on currency and ignores every error, so a failed repair is not
        /// reported to the caller.
        /// </summary>
        public static void Repair() {
	        try {
		        MySQLClass.cmd1.CommandText = "REPAIR TABLE currency;";
		        MySQLClass.cmd1.ExecuteNonQuery();
	        } catch {
	        }
        }
    }
}
