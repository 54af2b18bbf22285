/*
 * Maps rows of the accountsreports table to objects and back, running every query through the
 * shared command MySQLClass.cmd1. Instance methods insert, update or soft-delete the row described
 * by the current property values. Static methods read one row by id, build a filtered per-group
 * summary DataTable, or load all active rows of a group and then attach each row's component. Each
 * method replaces cmd1's CommandText, and a reader opened on it is closed before returning, so
 * calls must run one after another. Write methods turn a MySqlException into false, while the read
 * methods let database errors propagate.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// One instance holds one accountsreports row; Id links the object to its row for update and
    /// delete.
    /// </summary>
    public class AccountsReports
    {
        #region Local Variables

        /// <summary>
        /// Stays 0 until insert stores the auto-increment key returned by LAST_INSERT_ID.
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// Groups several rows: AllAccountsReports selects by it, and AccountsReportsData returns
        /// one line per value.
        /// </summary>
        public long GID { get; set; }
        public string AccId { get; set; }
        public int AgeatthisPoint { get; set; }
        public int ReportId { get; set; }
        public DateTime DateOfReport { get; set; }
        public string DoctorStr { get; set; }
        public int ComponentID { get; set; }
        public string ComponentValue { get; set; }
        public int NormalValue { get; set; }
        /// <summary>
        /// 'Y' while the row is live and 'N' after delete; AllAccountsReports loads only 'Y' rows.
        /// </summary>
        public char isActive { get; set; }
        /// <summary>
        /// Filled only by AllAccountsReports, from the treports description joined as column 11; it
        /// is never written back.
        /// </summary>
        public string dumptreportdesc { get; set; }
        /// <summary>
        /// Not stored in the table; it is set by the constructor argument or by the TComponents
        /// lookup in AllAccountsReports.
        /// </summary>
        public TComponents dumpcomponent { get; set; }

        #endregion

        #region CRUD

        /// <summary>
        /// Defaults describe a new, active row dated now, with empty strings and zero ids.
        /// </summary>
        public AccountsReports(TComponents dumpcomponent = null)
        {
            AccId = "";
            DoctorStr = "";
            AgeatthisPoint = 0;
            DateOfReport = DateTime.Now;
            ReportId = 0;
            ComponentID = 0;
            ComponentValue = "";
            NormalValue = 0;
            isActive = 'Y';
            this.dumpcomponent = dumpcomponent;
        }

        public bool insert()
        {
            try
            {
                // cmd1 is shared, so parameters left over from an earlier call are removed before
                // the placeholders below are added.
                MySQLClass.cmd1.Parameters.Clear();
                // Numbers, the date (in GlobalVars.DateTimeFormat) and the flag are written into
                // the SQL text as quoted literals; only the three string fields are bound as
                // parameters.
                MySQLClass.cmd1.CommandText = " INSERT INTO accountsreports (AccId,gid,AgeatthisPoint,ReportId,DateOfReport,DoctorStr,ComponentID,ComponentValue,NormalValue,isActive) VALUES (@AccId, '"
                    + this.GID.ToString() + "', '"
                    + this.AgeatthisPoint.ToString() + "', '"
                    + this.ReportId.ToString() + "', '"
                    + this.DateOfReport.ToString(GlobalVars.DateTimeFormat) + "', @DoctorStr, '"
                    + this.ComponentID.ToString() + "', @ComponentValue, '"
                    + this.NormalValue.ToString() + "', '"
                    + this.isActive.ToString() + "');";
                // The INSERT yields no result set, so ExecuteScalar reads this SELECT and gets the
                // key generated on the same connection.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.AddWithValue("@AccId", this.AccId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@DoctorStr", this.DoctorStr ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@ComponentValue", this.ComponentValue ?? "");
                // Id is only changed when the statement succeeds.
                this.Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());

                return true;
            }
            catch (MySqlException)
            {
            }

            // Reached only after a MySqlException; other exception types are not caught and reach
            // the caller.
            return false;
        }

        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // Rewrites every column of the row whose Id matches; an object never inserted (Id
                // 0) normally matches no row, and true is still returned because no error occurs.
                MySQLClass.cmd1.CommandText = " UPDATE accountsreports SET "
                    + " AccId = @AccId, "
                    + " GID = '" + this.GID.ToString() + "', "
                    + " AgeatthisPoint = '" + this.AgeatthisPoint.ToString() + "', "
                    + " ReportId = '" + this.ReportId.ToString() + "', "
                    + " DateOfReport = '" + this.DateOfReport.ToString(GlobalVars.DateTimeFormat) + "', "
                    + " DoctorStr = @DoctorStr, "
                    + " ComponentID = '" + this.ComponentID.ToString() + "', "
                    + " ComponentValue = @ComponentValue, "
                    + " NormalValue = '" + this.NormalValue.ToString() + "', "
                    + " isActive = '" + this.isActive.ToString() + "' "
                    + " WHERE Id = '" + this.Id.ToString() + "' ;";
                MySQLClass.cmd1.Parameters.AddWithValue("@AccId", this.AccId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@DoctorStr", this.DoctorStr ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@ComponentValue", this.ComponentValue ?? "");

                MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch (MySqlException)
            {
            }

            return false;
        }

        /// <summary>
        /// Soft delete: the row stays in the table with isActive 'N', so AllAccountsReports no
        /// longer returns it.
        /// </summary>
        public bool delete()
        {
            try
            {
                // This statement uses no placeholders, so the parameter list is not cleared here.
                MySQLClass.cmd1.CommandText = " UPDATE accountsreports SET "
                    + " isActive = 'N' "
                    + " WHERE Id = '" + this.Id.ToString() + "';";

                MySQLClass.cmd1.ExecuteNonQuery();
                // The in-memory flag changes only after the database update has succeeded.
                this.isActive = 'N';

                return true;
            }
            catch (MySqlException)
            {
            }

            return false;
        }

        /// <summary>
        /// Removes the row outright, whatever its isActive value; the id is bound as a parameter.
        /// </summary>
        public static bool PermenantDelete(string Id)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = " Delete FROM accountsreports "
                    + "  WHERE Id = @Id;";
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);

                MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch (MySqlException)
            {
            }

            return false;
        }

        #endregion

        #region static

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public static AccountsReports staticRetreiveAccountReport(string ID)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM accountsreports WHERE id = @id LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@id", ID);

            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            AccountsReports accr = null;
            if (rdr.Read())
            {
                accr = new AccountsReports();
                // Columns are read by position, so this order must match the table layout in
                // StrQuery, where DateOfReport (4) comes before ReportId (5).
                accr.Id = rdr.GetInt64(0);
                accr.GID = rdr.GetInt64(1);
                accr.AccId = rdr.GetValue<string>(2);
                accr.AgeatthisPoint = rdr.GetInt32(3);
                accr.DateOfReport = rdr.GetDateTime(4);
                accr.ReportId = rdr.GetInt32(5);
                accr.DoctorStr = rdr.GetValue<string>(6);
                accr.ComponentID = rdr.GetInt32(7);
                accr.ComponentValue = rdr.GetValue<string>(8);
                accr.NormalValue = rdr.GetInt32(9);
                // isActive is a VARCHAR(1) column read as a single char.
                accr.isActive = rdr.GetChar(10);
            }

            // The reader is closed before returning so cmd1's connection can run the next command.
            rdr.Close();

            return accr;
        }

        /// <summary>
        /// date1 and date2 are compared with BETWEEN, which includes both ends.
        /// </summary>
        public static DataTable AccountsReportsData(string date1, string date2, string AccId, string RId)
        {
            MySQLClass.cmd1.Parameters.Clear();
            // Aliases become the DataTable column names. The inner joins to accounts and treports
            // drop rows with no match, while the LEFT JOIN keeps rows whose DoctorStr matches no
            // doctor. Grouping by gid in descending order gives one line per group, highest gid
            // first.
            MySQLClass.cmd1.CommandText = " SELECT DISTINCT accr.gid AS 'الرقم',acc.`AccountString` AS 'اسم الحساب',d.DoctorString 'الدكتور',DATE_FORMAT(accr.`dateofreport`,'%Y-%m-%d') AS 'التاريخ',DATE_FORMAT(accr.`dateofreport`,'%h:%i %p') AS 'الوقت' "
                + " FROM accountsreports AS accr JOIN accounts AS acc ON accr.`accid` = acc.`AccountId` "
                + " JOIN treports AS rs ON rs.`id` = accr.reportid "
                + " LEFT JOIN doctors AS d ON d.`doctorid` = accr.DoctorStr "
                + " WHERE accr.`dateofreport` BETWEEN @date1 AND @date2 "
                + (string.IsNullOrWhiteSpace(AccId) ? " " : " AND accr.accid = @AccId ")
                + (string.IsNullOrWhiteSpace(RId) ? " " : " AND accr.reportid = @RId ")
                + "  GROUP BY accr.gid desc;  ";
            MySQLClass.cmd1.Parameters.AddWithValue("@date1", date1 ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@date2", date2 ?? "");
            // The AccId and RId parameters are added only when their WHERE clause was added above,
            // so a blank filter leaves out both the clause and its parameter.
            if (!string.IsNullOrWhiteSpace(AccId)) MySQLClass.cmd1.Parameters.AddWithValue("@AccId", AccId);
            if (!string.IsNullOrWhiteSpace(RId)) MySQLClass.cmd1.Parameters.AddWithValue("@RId", RId);

            DataTable ReportsDT = new DataTable();
            // The adapter runs cmd1 as its select command, and Fill loads every returned row.
            MySqlDataAdapter adp = new MySqlDataAdapter(MySQLClass.cmd1);
            adp.Fill(ReportsDT);

            return ReportsDT;
        }

        /// <summary>
        /// With DispAll set, a blank entry with Id 0 comes first, so the list holds one item more
        /// than the matching rows.
        /// </summary>
        public static List<AccountsReports> AllAccountsReports(string gid, bool DispAll = false)
        {
            List<AccountsReports> reports = new List<AccountsReports>();
            MySQLClass.cmd1.Parameters.Clear();
            // Only active rows of the group whose reportid exists in treports are returned, each
            // with its report description.
            MySQLClass.cmd1.CommandText = "SELECT accr.*,tr.`treportdesc` FROM accountsreports AS accr JOIN treports AS tr ON tr.`id` = accr.`reportid` "
                + " WHERE accr.gid = @gid AND accr.isActive = 'Y'; ";
            MySQLClass.cmd1.Parameters.AddWithValue("@gid", gid);

            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();

            if (DispAll)
            {
                AccountsReports empty = new AccountsReports(null);
                empty.Id = 0;
                empty.GID = 0;
                empty.AccId = "";
                empty.AgeatthisPoint = 0;
                empty.ReportId = 0;
                empty.DateOfReport = DateTime.Now;
                empty.DoctorStr = "";
                empty.ComponentID = 0;
                empty.ComponentValue = "";
                empty.NormalValue = 0;
                empty.isActive = 'Y';
                reports.Add(empty);
            }

            while (rdr.Read())
            {
                AccountsReports accr = new AccountsReports(null);
                accr.Id = rdr.GetInt64(0);
                accr.GID = rdr.GetInt64(1);
                accr.AccId = rdr.GetValue<string>(2);
                accr.AgeatthisPoint = rdr.GetInt32(3);
                accr.DateOfReport = rdr.GetDateTime(4);
                accr.ReportId = rdr.GetInt32(5);
                accr.DoctorStr = rdr.GetValue<string>(6);
                accr.ComponentID = rdr.GetInt32(7);
                accr.ComponentValue = rdr.GetValue<string>(8);
                accr.NormalValue = rdr.GetInt32(9);
                // Set directly because the query returns only rows whose isActive is 'Y'.
                accr.isActive = 'Y';
                // Index 11 is the first column after the eleven accountsreports columns (0–10),
                // which is tr.treportdesc.
                accr.dumptreportdesc = rdr.GetValue<string>(11);
                reports.Add(accr);
            }

            // The reader is closed before the component lookups start.
            rdr.Close();

            try
            {
                // One lookup runs per entry, including the DispAll blank entry with ComponentID 0.
                // If a lookup throws, ForEach stops and the error is ignored: earlier entries keep
                // their component, and later ones keep null.
                reports.ForEach(it => it.dumpcomponent = TComponents.staticRetreiveComponents(it.ComponentID));
            }
            catch
            {
            }

            return reports;
        }

        #endregion

        #region Desginer Variables

        /// <summary>
        /// Defines the table; column positions here are the ordinals used by the readers above.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS AccountsReports ( " +
            "Id BIGINT AUTO_INCREMENT," +
            "GID BIGINT," +
            "AccId VARCHAR(30)," +
            "AgeatthisPoint INT," +
            "DateOfReport DATETIME," +
            "ReportId INT," +
            "DoctorStr VARCHAR(300)," +
            "ComponentID INT," +
            "ComponentValue VARCHAR(200)," +
            "NormalValue INT," +
            "isActive VARCHAR(1)," +
            "PRIMARY KEY(Id)" +
            ") ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        #endregion
    }
}
