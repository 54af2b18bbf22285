/*
 * Stores insurance records in the generalinsurances table, each linked by id to two Money records
 * and to a client account and an income account. Insert copies the Money ids from the attached
 * objects, then runs the insert inside a transaction and reads back the new key. Update writes
 * every column through a command supplied by the caller and then reloads both Money objects, and
 * Delete removes the row by key. GetGeneralInsuranceByInsuranceId reads one row by column position
 * through FillGeneralInsuranceValues, closes the reader, and then loads the Money objects on the
 * same command. GetAllGeneralInsurances returns a display table filtered on a caller-named date
 * column and on optional type and account filters.
 */
using System;
using System.Text.RegularExpressions;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System.Data;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// Each instance mirrors one generalinsurances row; Insert and FillGeneralInsuranceValues both
    /// rely on the table's column order matching the order of these properties.
    /// </summary>
    public class GeneralInsurance
    {
        public Int64 InsuranceId { get; set; }
        public string InsuranceString { get; set; }
        public string ClientAccountId { get; set; }
        public string IncomeAccountId { get; set; }
        /// <summary>
        /// MoneyInId and MoneyInsuranceId are the keys of the linked Money records; Insert
        /// overwrites them from MoneyIn and MoneyInsurance whenever those objects are not null.
        /// </summary>
        public Int64 MoneyInId { get; set; }
        public Int64 MoneyInsuranceId { get; set; }
        public DateTime InsuranceDate { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string InsuranceType { get; set; }
        public double InsuranceAmount { get; set; }
        public double InstallmentValue { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Single-character flag, 'Y' by default, written to the database as quoted text and read
        /// back with GetChar.
        /// </summary>
        public char IsActive { get; set; }

        /// <summary>
        /// MoneyIn and MoneyInsurance are the linked Money objects; Update and
        /// GetGeneralInsuranceByInsuranceId replace them with records loaded by id.
        /// </summary>
        public Money MoneyIn { get; set; }
        public Money MoneyInsurance { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public GeneralInsurance()
        {
            // The three dates start at the construction time, and both Money objects are created
            // empty, so Insert stores the MoneyId of a fresh Money unless the caller attaches a
            // different one.
            MoneyInsuranceId = 0;
            IsActive = 'Y';
            InsuranceDate = DateTime.Now;
            StartDate = DateTime.Now;
            EndDate = DateTime.Now;
            MoneyIn = new Money();
            MoneyInsurance = new Money();
        }

        /// <summary>
        /// Insert Current Insurance Values To DB
        /// </summary>
        public bool Insert()
        {
            try
            {
                // If the caller sets MoneyIn or MoneyInsurance to null, the matching id property
                // already set on the object is kept and stored as it is.
                if (MoneyIn != null)
                {
                    MoneyInId = MoneyIn.MoneyId;
                }
                if(MoneyInsurance != null)
                {
                    MoneyInsuranceId = MoneyInsurance.MoneyId;
                }
                // START TRANSACTION, the INSERT and the SELECT are sent as one batch, and COMMIT
                // follows as a separate command once the new key has been read.
                MySQLClass.cmd1.CommandText = "START TRANSACTION;";
                // The INSERT has no column list, so the values must follow the table's column
                // order exactly; the leading null lets the auto-increment key be generated, and
                // the order matches the one FillGeneralInsuranceValues reads back.
                MySQLClass.cmd1.CommandText += "INSERT INTO generalinsurances VALUES (null,?InsuranceString" 
                                                                                            + ",?ClientAccountId" 
                                                                                            + ",?IncomeAccountId" 
                                                                                            + "," + MoneyInId.ToString() 
                                                                                            + "," + MoneyInsuranceId.ToString()
                                                                                            + ",'" + InsuranceDate.ToString(GlobalVars.DateOnlyFormat) 
                                                                                            + "','" + StartDate.ToString(GlobalVars.DateOnlyFormat) 
                                                                                            + "','" + EndDate.ToString(GlobalVars.DateOnlyFormat) 
                                                                                            + "',?InsuranceType" 
                                                                                            + "," + InsuranceAmount.ToString() 
                                                                                            + "," + InstallmentValue.ToString() 
                                                                                            + ",?Note" 
                                                                                            + ",'" + IsActive.ToString() 
                                                                                            +"' );";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.Clear();
                // Null strings are replaced by empty strings, so these text columns receive ''
                // rather than NULL.
                MySQLClass.cmd1.Parameters.AddWithValue("?InsuranceString", InsuranceString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?ClientAccountId", ClientAccountId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?IncomeAccountId", IncomeAccountId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?InsuranceType", InsuranceType ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?Note", Note ?? "");
                // The batch's only result set comes from SELECT LAST_INSERT_ID(), so ExecuteScalar
                // returns the key MySQL just generated on this connection.
                InsuranceId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                MySQLClass.cmd1.CommandText = "COMMIT;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                // Attempts a rollback so a failed insert does not leave the transaction open; any
                // error from the rollback is ignored, and the method still returns false.
                try
                {
                    MySQLClass.cmd1.CommandText = "ROLLBACK;";
                    MySQLClass.cmd1.ExecuteNonQuery();
                }
                catch (MySqlException)
                { }
                return false;
            }
        }

        /// <summary>
        /// Update Current Insurance Values To DB
        /// </summary>
        public bool Update(MySqlCommand cmd1)
        {
            // Runs on the command passed in rather than on the shared one, and the later Money
            // lookups use that same command, so it must also be able to run reads.
            try
            {
                // Writes every column of the row whose key is InsuranceId, including the two Money
                // ids exactly as they are set on the object.
                cmd1.CommandText = "UPDATE generalinsurances SET " +
                                                               "InsuranceString = ?InsuranceString," +
                                                               "ClientAccountId = ?ClientAccountId," +
                                                               "IncomeAccountId = ?IncomeAccountId," +
                                                               "InsuranceDate = '" + InsuranceDate.ToString(GlobalVars.DateOnlyFormat) + "'," +
                                                               "StartDate = '" + StartDate.ToString(GlobalVars.DateOnlyFormat) + "'," +
                                                               "EndDate = '" + EndDate.ToString(GlobalVars.DateOnlyFormat) + "'," +
                                                               "InsuranceType = ?InsuranceType," +
                                                               "InsuranceAmount = '" + InsuranceAmount.ToString() + "'," +
                                                               "InstallmentValue = '" + InstallmentValue.ToString() + "'," +
                                                               "Note = ?Note," +
                                                               "MoneyInId= '" + MoneyInId.ToString() + "', " +
                                                               "MoneyInsuranceId= '" + MoneyInsuranceId.ToString() + "', " +
                                                               "IsActive= '" + IsActive.ToString() + "'" +
                                                               "WHERE InsuranceId = " + InsuranceId.ToString() + ";";
                // Clears any parameters left on the caller's command before the five text
                // parameters are bound.
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("?InsuranceString", InsuranceString ?? "");
                cmd1.Parameters.AddWithValue("?ClientAccountId", ClientAccountId ?? "");
                cmd1.Parameters.AddWithValue("?IncomeAccountId", IncomeAccountId ?? "");
                cmd1.Parameters.AddWithValue("?InsuranceType", InsuranceType ?? "");
                cmd1.Parameters.AddWithValue("?Note", Note ?? "");
                cmd1.ExecuteNonQuery();
                // After the write, both Money objects are reloaded from the ids just stored, so
                // MoneyIn and MoneyInsurance match MoneyInId and MoneyInsuranceId even if they
                // held other records before.
                MoneyIn = Money.retreiveMoney(MoneyInId, cmd1, "money", "moneydet", 0);
                MoneyInsurance = Money.retreiveMoney(MoneyInsuranceId, cmd1, "money", "moneydet", 0);
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Remove Current Insurance From DB
        /// </summary>
        public bool Delete()
        {
            try
            {
                // Removes only the insurance row, and the linked Money records are not touched; it
                // returns true even when no row had this key.
                MySQLClass.cmd1.CommandText = "DELETE FROM generalinsurances WHERE InsuranceId = '" + InsuranceId.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// This Method Used To Retreive Data From DB
        /// And Return A New Insurance Object Filled With It
        /// </summary>
        public static GeneralInsurance GetGeneralInsuranceByInsuranceId(Int64 insuranceId)
        {
            // Stays null when no row matches or when reading the row throws, so the caller
            // receives null in both cases.
            GeneralInsurance item = null;

            MySQLClass.cmd1.CommandText = "SELECT * FROM generalinsurances WHERE InsuranceId = " + insuranceId.ToString() + " LIMIT 1;";

            // The reader is opened outside the try block, so an error while running the query
            // reaches the caller, while errors during reading are swallowed below.
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    item = FillGeneralInsuranceValues(Reader);
                }
            }
            catch(Exception)
            { }
            finally
            {
                // The reader is closed before the Money lookups, because they reuse
                // MySQLClass.cmd1 on the same connection, which cannot run a new command while a
                // reader is open.
                Reader.Close();
                if (item != null)
                {
                    item.MoneyIn = Money.retreiveMoney(item.MoneyInId, MySQLClass.cmd1, "money", "moneydet", 0);
                    item.MoneyInsurance = Money.retreiveMoney(item.MoneyInsuranceId, MySQLClass.cmd1, "money", "moneydet", 0);
                }
            }

            return item;
        }

        /// <summary>
        /// Fill Insurance Values Into A New Object 
        /// </summary>
        private static GeneralInsurance FillGeneralInsuranceValues(MySqlDataReader Reader)
        {
            GeneralInsurance item = new GeneralInsurance();
            // The index moves up by one with each read, so the fields are read strictly in the
            // table's column order, and adding or reordering a column shifts every later value.
            int i = 0;
            
            item.InsuranceId = Reader.GetInt64(i++);
            item.InsuranceString = Reader.GetValue<string>(i++);
            item.ClientAccountId = Reader.GetValue<string>(i++);
            item.IncomeAccountId = Reader.GetValue<string>(i++);
            item.MoneyInId = Reader.GetInt64(i++);
            item.MoneyInsuranceId= Reader.GetInt64(i++);
            item.InsuranceDate = Reader.GetDateTime(i++);
            item.StartDate = Reader.GetDateTime(i++);
            item.EndDate = Reader.GetDateTime(i++);
            item.InsuranceType = Reader.GetValue<string>(i++);
            item.InsuranceAmount = Reader.GetDouble(i++);
            item.InstallmentValue = Reader.GetDouble(i++);
            item.Note = Reader.GetValue<string>(i++);
            // IsActive comes from the last column, the fourteenth.
            item.IsActive = Reader.GetChar(i++);

            return item;
        }

        /// <summary>
        /// Select All Insurances
        /// </summary>
        public static DataTable GetAllGeneralInsurances(DateTime startDate, DateTime endDate, string DateType, string InsuranceType=null, string AccountId = null, string AccountId1 = null)
        {
            // DateType is placed into the SQL as a column name, so only letters, digits,
            // underscores and dots are accepted; for example "StartDate" passes, while "Start
            // Date" fails on the space and the method returns null.
            if (DateType == null || !Regex.IsMatch(DateType, @"^[A-Za-z0-9_.]+$"))
                return null;

            string insuranceTypeQuery = "";
            // Each optional filter adds its AND clause only when its argument contains
            // non-whitespace text.
            if (!string.IsNullOrWhiteSpace(InsuranceType))
            {
                insuranceTypeQuery = "AND InsuranceType = ?InsuranceType ";
            }
            string ClientAccount = "";
            if (!string.IsNullOrWhiteSpace(AccountId))
            {
                ClientAccount = "AND ClientAccountId = ?ClientAccountId ";
            }
            string ClientAccount2 = "";
            if (!string.IsNullOrWhiteSpace(AccountId1))
            {
                ClientAccount2 = "AND IncomeAccountId = ?IncomeAccountId ";
            }
            DataSet dt = null;
            try
            {

                // The LEFT JOINs keep insurances whose account ids match no account, showing a
                // null name for them; the dates are shown day-month-year, and the Arabic aliases
                // become the column names.
                MySQLClass.cmd1.CommandText = "SELECT InsuranceId AS 'رقم التأمين',InsuranceString AS 'البيان'," +
                                                                                   "acc.AccountString AS 'الزبون'," +
                                                                                   "acc1.AccountString AS 'المورد',"+
                                                                                   "DATE_FORMAT(InsuranceDate, '%d-%m-%Y') AS 'التاريخ'," +
                                                                                   "DATE_FORMAT(StartDate, '%d-%m-%Y') AS 'بداية التأمين'," +
                                                                                   "DATE_FORMAT(EndDate, '%d-%m-%Y') AS 'نهاية التأمين'," +
                                                                                   "InsuranceType AS 'نوع التأمين'," +
                                                                                   "InsuranceAmount AS 'قيمة التأمين'," +
                                                                                   "InstallmentValue AS 'قيمة القسط' " +
                                                                                   "FROM generalinsurances " +
                                                                                   "LEFT JOIN accounts AS acc " +
                                                                                   " ON ClientAccountId = acc.AccountId " +
                                                                                   "LEFT JOIN accounts AS acc1 " +
                                                                                   " ON IncomeAccountId = acc1.AccountId " +
                                                                                   " WHERE " + DateType + " >= '" + startDate.ToString(GlobalVars.DateOnlyFormat) + " ' And " + DateType + " <= '" + endDate.ToString(GlobalVars.DateOnlyFormat) + "' " 
                                                                                   + insuranceTypeQuery
                                                                                   + ClientAccount
                                                                                   + ClientAccount2;
                MySQLClass.cmd1.Parameters.Clear();
                // All three parameters are always bound, even when their clause was left out of
                // the query.
                MySQLClass.cmd1.Parameters.AddWithValue("?InsuranceType", InsuranceType);
                MySQLClass.cmd1.Parameters.AddWithValue("?ClientAccountId", AccountId);
                MySQLClass.cmd1.Parameters.AddWithValue("?IncomeAccountId", AccountId1);

                MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
                DataSet ds = new DataSet();
                da.Fill(ds);
                // dt is assigned only after Fill succeeds, so any exception above leaves it null.
                dt = ds;

            }
            catch (Exception)
            { }

            // Returns null when the query failed, otherwise the first table of the filled DataSet.
            if (dt == null)
                return null;
            else
                return dt.Tables[0];
        }
    }
}
