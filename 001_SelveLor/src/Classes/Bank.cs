using System;
using System.Collections.Generic;

using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using System.Linq;
namespace SelveLor.Classes
{
    /// <summary>
    /// Bank maps rows of the banks table onto its properties. Every database call goes through the
    /// shared static command MySQLClass.cmd1, and each method overwrites its CommandText before
    /// executing, so no command state carries over from one method to the next except parameters
    /// that are not cleared.
    /// </summary>
    public class Bank
    {
        /// <summary>
        /// BankId is 0 until Insert stores the value of LAST_INSERT_ID() or a retrieve method fills
        /// it from a row; Update and delete select their row by this value.
        /// </summary>
        public int BankId { get; set; }
        public string BankString { get; set; }
        public string BankNameEN { get; set; }
        public string Location { get; set; }
        public bool BranchRequest { get; set; }
        public string Code { get; set; }
        
        /// <summary>
        /// Init class with Defult DB Values .
        /// </summary>
        public Bank()
        {
            // Location and Code stay null here; the write methods turn null strings into ""
            // through ??, so a fresh instance can be inserted as it is.
            BankId = 0;
            BankString = "";
            BranchRequest = false;
        }
      
        /// <summary>
        /// Reads the whole file at once and inserts each record as soon as it is parsed, so a
        /// failure partway through leaves the earlier banks in the table. Insert's return value is
        /// not checked, so a record that fails to insert is skipped without notice.
        /// </summary>
        public static void importBanksFromFile(string file)
        {
            string[] lines = System.IO.File.ReadAllLines(file);
            for (int i = 0; i < lines.Length; i++)
            {
                try
                {
                    Bank bankInstance = new Bank();
                    // Each record spans three consecutive lines (bank string, English name, code),
                    // and i is advanced past the first two inside the body and past the third by
                    // the loop, so lines 0,1,2 form the first bank and lines 3,4,5 the second.
                    // A trailing partial record throws IndexOutOfRangeException, which
                    // the empty catch swallows.
                    bankInstance.BankString = lines[i++];
                    bankInstance.BankNameEN = lines[i++];
                    // The file format carries no location, so Location is set to ""; BankId stays
                    // 0 and BranchRequest stays false from the constructor.
                    bankInstance.Location = "";
                    bankInstance.Code = lines[i];
                    // Insert reads the fields of the instance it is called on, not its argument,
                    // so calling it on bankInstance is what writes these values.
                    bankInstance.Insert(bankInstance);
                }
                catch { }

            }
        }

        /// <summary>
        /// It Adds The Bank To DB
        /// </summary>
        /// <param name="bank"></param>
        /// <returns>true if Has Bank added successfully .. else Returns false</returns>
        public bool Insert(Bank bank)
        {
            try
            {
                // cmd1 is shared, so parameters left over from the previous call are removed
                // before this call adds its own under the same names.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@BankId", BankId);
                MySQLClass.cmd1.Parameters.AddWithValue("@BankString", BankString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@BankNameEN", BankNameEN ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Location", Location ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@BranchRequest", BranchRequest);
                MySQLClass.cmd1.Parameters.AddWithValue("@Code", Code ?? "");

                // The three statements go to the server as one batch: START TRANSACTION, the
                // INSERT with all six columns in table order, then SELECT LAST_INSERT_ID().
                // ExecuteScalar returns the first column of the first result row, which is the new
                // id.
                MySQLClass.cmd1.CommandText = "START TRANSACTION;";
                MySQLClass.cmd1.CommandText += "INSERT INTO banks VALUES (@BankId,@BankString,@BankNameEN,@Location,@BranchRequest,@Code);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";

                // For example, if the new row gets id 42, BankId becomes 42 on this instance, so a
                // later Update or delete on the same instance targets that row.
                this.BankId = Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar());

                // COMMIT runs as a separate command on the same shared cmd1 connection; if
                // ExecuteScalar throws a MySqlException, the transaction started above is rolled
                // back and false is returned.
                MySQLClass.cmd1.CommandText = "COMMIT;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }

            catch (MySqlException)
            {
                // A failure of the ROLLBACK itself is swallowed, so the method still returns false
                // instead of throwing. Only MySqlException is caught; any other exception
                // propagates to the caller.
                try
                {
                    MySQLClass.cmd1.CommandText = "ROLLBACK;";
                    MySQLClass.cmd1.ExecuteNonQuery();
                }
                catch (MySqlException)
                {
                }
            }

            return false;

        }

        /// <summary>
        /// Update Bank data in DB
        /// </summary>
        /// <returns>true if BankDate Was Updated Successfully ... else Returns false</returns>
        public bool Update()
        {
            try
            {
                // Writes all five non-key columns of the row whose BankId matches. It returns true
                // whenever no MySqlException occurs, including when no row matches, because the
                // affected-row count from ExecuteNonQuery is not read.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@BankString", BankString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@BankNameEN", BankNameEN ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Code", Code ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@BranchRequest", BranchRequest);
                MySQLClass.cmd1.Parameters.AddWithValue("@Location", Location ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@BankId", BankId);
                // The concatenated pieces form a single SET list in the order BankString,
                // BankNameEN, Code, BranchRequest, Location, followed by WHERE BankId = @BankId.
                MySQLClass.cmd1.CommandText = "UPDATE banks SET BankString = @BankString," +
                    "BankNameEN = @BankNameEN," + "Code = @Code" + "," + "BranchRequest = @BranchRequest" + "," + "Location= @Location WHERE BankId = @BankId;";

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }

            catch (MySqlException)
            {
            }

            return false;

        }

        /// <summary>
        /// Delete Bank From DB
        /// </summary>
        /// <returns>true if Has Bank Deleted successfully .. else Returns false</returns>
        public bool delete()
        {
            try
            {
                // As with Update, true means only that the statement ran without a MySqlException;
                // a BankId that matches no row, such as 0 on an unsaved instance, also returns
                // true.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@BankId", BankId);
                MySQLClass.cmd1.CommandText = "DELETE FROM banks WHERE bankId = @BankId;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }

            catch (MySqlException)
            {
            }
            return false;
        }
        /// <summary>
        /// Check if Bank Exist in DB or Not...
        /// </summary>
        /// <param name="BankString">Bank String ( Name )</param>
        /// <returns>true if Bank String ( Bank Name ) Exist ... else Returns false</returns>

        public static bool CheckExist(string BankString)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@BankString", BankString);
                // The argument is compared with both BankString and code, so passing a bank code
                // finds the bank too. SELECT EXISTS yields exactly one row holding 1 or 0, so
                // RowsCount is a flag rather than a count.
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM banks WHERE BankString = @BankString OR code = @BankString)";

                MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
                if (reader.HasRows)
                {
                    reader.Read();

                    int RowsCount = reader.GetInt32(0);
                    reader.Close();
                    // A name or code that is present gives 1 and returns true; one that is absent
                    // gives 0 and returns false. Any exception, including one thrown while opening
                    // the reader, is swallowed and reported as false.
                    if (RowsCount == 1)
                        return true;
                    else
                        return false;
                }
            }
            catch { }
            return false;
        }


        #region Static Funtions


        #region Static Retrieve Methods
        /// <summary>
        /// Retrieve a Bank from DB by BankId andif Bank Not Exist It Will Return null
        /// </summary>
        /// <param name="bankID">BankId in DB </param>
        /// <returns>Bank Object If Bank ID Valid if Bank Not Exist Retuen Null</returns>
        public static Bank GetBankByID(int bankID)
        {
            // When no row matches, this returns the default Bank built here, with BankId 0 and
            // BankString "", rather than null. ExecuteReader runs outside the try, so a query
            // failure reaches the caller.
            Bank Retrived_Bank = new Bank();

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@BankId", bankID);
            MySQLClass.cmd1.CommandText = "SELECT * FROM banks WHERE "
                + " BankId = @BankId;";
            MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();

            try
            {
                // Reading is delegated to GetBankDataFromReader, which consumes at most the first
                // row. The finally block closes the reader on every path, so cmd1 can run its next
                // command.
                Retrived_Bank = GetBankDataFromReader(dataReader);
            }
            catch { }
            finally { dataReader.Close(); }

            return Retrived_Bank;
        }
        /// <summary>
        /// get if bank has Branch Request or Not.
        /// </summary>
        /// <param name="bankID">BankId Or Bank Code</param>
        /// <returns>Has Branch Request or Not</returns>
        public static bool GetBranchRequest(string bankID)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@BankID", bankID);
            // The same parameter is compared with both Code and BankId, so either a numeric id
            // string or a code works, and the first matching row decides the result. If no row
            // matches or the read fails, the method returns false.
            MySQLClass.cmd1.CommandText = "SELECT BranchRequest FROM banks WHERE (Code = @BankID or BankId = @BankID) ;";
            MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (dataReader.Read())
                    return dataReader.GetBoolean(0);
            }
            catch { }
            finally { dataReader.Close(); }

            return false;
        }

        public static Bank RetrieveBankByCode(string BankIDString)
        {
            // When the code is not found, the default Bank is returned with BankId 0, so callers
            // test BankId rather than null.
            Bank Retrived_Bank = new Bank();

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Code", BankIDString);
            MySQLClass.cmd1.CommandText = "SELECT * FROM banks WHERE "
                + "CODE = @Code ;";
            MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (dataReader.Read())
                {
                    // Columns are read by position, so this depends on the table's column order
                    // being BankId, BankString, BankNameEN, Location, BranchRequest, Code, which
                    // is the same order Insert's VALUES list uses.
                    int col = 0;
                    Retrived_Bank.BankId = dataReader.GetInt32(col); col++;
                    // A NULL BankString becomes "", while a NULL BankNameEN, Location or Code
                    // becomes null. A NULL BranchRequest reads as false because && short-circuits
                    // before GetBoolean is called.
                    Retrived_Bank.BankString = dataReader.IsDBNull(col) ? "" : dataReader.GetValue<string>(col); col++;
                    Retrived_Bank.BankNameEN = dataReader.IsDBNull(col) ? null : dataReader.GetValue<string>(col); col++;
                    Retrived_Bank.Location = dataReader.IsDBNull(col) ? null : dataReader.GetValue<string>(col); col++;
                    Retrived_Bank.BranchRequest = !dataReader.IsDBNull(col) && dataReader.GetBoolean(col); col++;
                    Retrived_Bank.Code = dataReader.IsDBNull(col) ? null : dataReader.GetValue<string>(col); col++;
                }
            }
            catch { }
            finally { dataReader.Close(); }
            return Retrived_Bank;
        }
        #endregion
        #endregion

        /// <summary>
        /// Fills this instance instead of returning a new one, and leaves the current field values
        /// unchanged when nothing matches. The single argument is compared with BankId, BankString
        /// and CODE, so the first row that matches any of them wins.
        /// </summary>
        public void RetrieveBank(string BankIDString)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@BankIDString", BankIDString);
            MySQLClass.cmd1.CommandText = "SELECT * FROM banks WHERE "
                + "BankId = @BankIDString OR BankString = @BankIDString OR CODE = @BankIDString ;";
            MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (dataReader.Read())
                {
                    int col = 0;
                    BankId = dataReader.GetInt32(col); col++;
                    BankString = dataReader.IsDBNull(col) ? "" : dataReader.GetValue<string>(col); col++;
                    BankNameEN = dataReader.IsDBNull(col) ? null : dataReader.GetValue<string>(col); col++;
                    Location = dataReader.IsDBNull(col) ? null : dataReader.GetValue<string>(col); col++;
                    BranchRequest = !dataReader.IsDBNull(col) && dataReader.GetBoolean(col); col++;
                    Code = dataReader.IsDBNull(col) ? null : dataReader.GetValue<string>(col); col++;
                }
            }
            catch { }
            finally { dataReader.Close(); }
        }


        /// <summary>
        /// Maps BankId to BankString in id order. Dictionary.Add throws on a duplicate key, and
        /// because there is no catch, any error propagates after the finally block closes the
        /// reader.
        /// </summary>
        public static Dictionary<long, string> GetBankDictionary()
        {
            Dictionary<long, string> bankMap = new Dictionary<long, string>();
            MySqlDataReader reader = null;
            try
            {
                MySQLClass.cmd1.CommandText = "Select BankId,BankString from banks ORDER BY BankId";
                reader = MySQLClass.cmd1.ExecuteReader();
                long BankId = 0;
                string BankName = "";

                while (reader.Read())
                {
                    BankId = reader.GetInt64(0);
                    BankName = reader.GetValue<string>(1);

                    bankMap.Add(BankId, BankName);
                }
            }
            finally { if (reader != null) reader.Close(); }
            return bankMap;
        }
        /// <summary>
        /// Returns bank names in BankId order; the as string cast yields null for a NULL
        /// BankString. The reader is closed only when the loop finishes normally.
        /// </summary>
        public static List<string> AllBanksString()
        {
            List<string> banksString = new List<string>();
            MySQLClass.cmd1.CommandText = "Select BankString from banks ORDER BY BankId";

            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();

            while (reader.Read())
            {
                banksString.Add(reader["BankString"] as string);
            }
            reader.Close();
            return banksString;
        }
        /// <summary>
        /// Reads columns by name rather than by position, so column order does not matter here.
        /// NULL string columns become null through as string, and BranchRequest is read with
        /// GetBoolean without an IsDBNull check. Without an ORDER BY, rows arrive in whatever order
        /// the server returns them.
        /// </summary>
        public static List<Bank> AllBanks()
        {
            List<Bank> banksString = new List<Bank>();

            MySQLClass.cmd1.CommandText = "SELECT * FROM banks;";
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();

            try
            {
            while (reader.Read())
            {
                Bank Retrived_Bank = new Bank();
                Retrived_Bank.BankId = reader.GetInt32(reader.GetOrdinal("BankId"));
                Retrived_Bank.BankString = reader["BankString"] as string;
                Retrived_Bank.BankNameEN = reader["BankNameEN"] as string;
                Retrived_Bank.Location = reader["Location"] as string; ;
                Retrived_Bank.BranchRequest = reader.GetBoolean(reader.GetOrdinal("BranchRequest"));
                Retrived_Bank.Code = reader["Code"] as string;
                banksString.Add(Retrived_Bank);
            }
            }
            finally { reader.Close(); }
            return banksString;
        }


        #region private Methods
        /// <summary>
        /// Advances the reader by at most one row and does not close it, so the caller owns the
        /// reader and must close it. When there is no row, it returns a default Bank with BankId 0.
        /// </summary>
        private static Bank GetBankDataFromReader(MySqlDataReader Reader)
        {
            Bank RetrivedBank = new Bank();
            if (Reader.Read())
            {
                int col = 0;
                RetrivedBank.BankId = Reader.GetInt32(col); col++;
                RetrivedBank.BankString = Reader.IsDBNull(col) ? "" : Reader.GetValue<string>(col); col++;
                RetrivedBank.BankNameEN = Reader.IsDBNull(col) ? null : (Reader.GetValue<string>(col)); col++;
                RetrivedBank.Location = Reader.IsDBNull(col) ? null : (Reader.GetValue<string>(col)); col++;
                RetrivedBank.BranchRequest = !Reader.IsDBNull(col) && Reader.GetBoolean(col); col++;
                RetrivedBank.Code = Reader.IsDBNull(col) ? null : (Reader.GetValue<string>(col)); col++;
            }
            return RetrivedBank;
        }
        #endregion
    }
}
