/*
 * Handles one maintenance job stored in maintenancecar, linked to a money record through MoneyId
 * and to an account through AccId. Instance methods insert, update or load the object's fields
 * through the shared MySQLClass.cmd1, with strings escaped into quoted literals. A static method
 * deletes a job together with its money rows and unlinks invoices from it, and two static queries
 * build display grids of jobs filtered by state and search text. The write methods swallow
 * MySqlException into a false return.
 */
using SelveLor.Classes.Database;
using System;
using System.Data;
using System.Globalization;

namespace SelveLor.Classes
{

    public class MaintenanceCar
    {
        public Int64 MaintenanceId { get; set; }
        public string Cause { get; set; }
        public string Problem { get; set; }
        public string Solution { get; set; }
        public string Notes { get; set; }
        public string State { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// Cost is kept as text, starts as "0", and is escaped and quoted like the other strings.
        /// </summary>
        public string ETCost { get; set; }
        public Int64 MoneyId { get; set; }
        public string AccId { get; set; }
        public string ResourceId { get; set; }
        public string ResourceString { get; set; }
        public string Status { get; set; }
        public string Guarantor { get; set; }

        /// <summary>
        /// Strings start empty and ETCost starts as "0". StartDate and EndDate keep DateTime's
        /// default of 0001/01/01 unless they are set before insert.
        /// </summary>
        public MaintenanceCar()
        {
            Cause = "";
            Problem = "";
            Solution = "";
            this.Notes = "";
            State = "";
            ETCost = "0";
            MoneyId = 0;
            AccId = "";
            ResourceId = "";
            ResourceString = "";
            Status = "";
            Guarantor = "";
        }

        private static string Esc(string value)
        {
            return value == null ? "" : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        public bool insert()
        {
            try
            {
                // Dates use the invariant culture so the '/' in yyyy/MM/dd stays '/' whatever the
                // machine's locale.
                MySQLClass.cmd1.CommandText =
                " INSERT INTO MaintenanceCar (Cause,Problem,Solution,Notes,State,StartDate,EndDate,ETCost,MoneyId,AccId,ResourceId,ResourceString,Status,Guarantor)" +
               " VALUES ('" + Esc(Cause) + "', '" + Esc(Problem) + "', '" + Esc(Solution) + "', '" + Esc(this.Notes) + "', '" + Esc(State) + "', '" + StartDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + "', '" + EndDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + "', '" + Esc(ETCost) + "', '" + MoneyId.ToString() + "', '" + Esc(AccId) + "', '" + Esc(ResourceId) + "', '" + Esc(ResourceString) + "', '" + Esc(Status) + "', '" + Esc(Guarantor) + "');";
                // LAST_INSERT_ID is added to the same batch so it runs on the same connection
                // right after the insert. ExecuteScalar returns its value, and that becomes
                // MaintenanceId.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";

                this.MaintenanceId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
            }
            return false;
        }


        public bool update()
        {
            try
            {
                // Every column is overwritten from the object, so load the row with
                // retreiveMaintenance before changing only some fields; the row is found by
                // MaintenanceId.
                MySQLClass.cmd1.CommandText =
                " UPDATE maintenancecar SET " +
                " Cause = '" + Esc(Cause) + "', " +
                " Problem = '" + Esc(Problem) + "', " +
                " Solution = '" + Esc(Solution) + "', " +
                " Notes = '" + Esc(this.Notes) + "', " +
                " State = '" + Esc(State) + "', " +
                " StartDate = '" + StartDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + "', " +
                " EndDate = '" + EndDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + "', " +
                " ETCost = '" + Esc(ETCost) + "', " +
                " MoneyId = '" + MoneyId.ToString() + "', " +
                " AccId = '" + Esc(AccId) + "', " +
                " ResourceId = '" + Esc(ResourceId) + "', " +
                " ResourceString = '" + Esc(ResourceString) + "', " +
                " Status = '" + Esc(Status) + "', " +
                " Guarantor = '" + Esc(Guarantor) + "' " +
                " WHERE MaintenanceId = '" + this.MaintenanceId.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException) { }
            return false;
        }

        /// <summary>
        /// Runs three commands in turn: delete the job, delete the money row and its moneydet
        /// lines, then set MaintenanceId to '0' on invoices that pointed at the job. Because they
        /// are separate commands, a MySqlException in a later step returns false after the earlier
        /// steps have already taken effect.
        /// </summary>
        public static bool Permenantdelete(string MaintId, string moneyId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM maintenancecar WHERE MaintenanceId = '" + Esc(MaintId) + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "DELETE FROM money WHERE moneyId = '" + Esc(moneyId) + "';" +
                    "Delete From moneydet where moneyId = '" + Esc(moneyId) + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Update invoices set MaintenanceId = '0' " +
                    "WHERE MaintenanceId = '" + Esc(MaintId) + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
            }
            return false;
        }

        public void retreiveMaintenance(string ID)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM maintenancecar WHERE MaintenanceId = '" + Esc(ID) + "' LIMIT 1;";
            MySql.Data.MySqlClient.MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();

            // With no matching row the object is left unchanged. Column 0 is read as MaintenanceId
            // and the rest by name; the as string casts give null for NULL columns.
            if (rdr.Read())
            {
                this.MaintenanceId = rdr.GetInt64(0);
                this.Cause = rdr["Cause"] as string;
                this.Problem = rdr["Problem"] as string;
                this.Solution = rdr["Solution"] as string;
                this.Notes = rdr["Notes"] as string;
                this.State = rdr["State"] as string;
                this.StartDate = rdr.GetDateTime(rdr.GetOrdinal("StartDate"));
                this.EndDate = rdr.GetDateTime(rdr.GetOrdinal("EndDate"));
                this.ETCost = rdr.GetValue<string>(rdr.GetOrdinal("ETCost"));
                this.MoneyId = rdr.GetInt64(rdr.GetOrdinal("MoneyId"));
                this.AccId = rdr.GetValue<string>(rdr.GetOrdinal("AccId"));
                this.ResourceId = rdr.GetValue<string>(rdr.GetOrdinal("ResourceId"));
                this.ResourceString = rdr.GetValue<string>(rdr.GetOrdinal("ResourceString"));
                this.Status = rdr.GetValue<string>(rdr.GetOrdinal("Status"));
                this.Guarantor = rdr.GetValue<string>(rdr.GetOrdinal("Guarantor"));
            }
            rdr.Close();
        }

        public static DataTable AllMaintenance(string OpenOrClosed, string SerialStr,string id="")
        {
            // Shared select list with display aliases, including the company from the job's
            // maintenancelog entry with the highest id. The inner joins with accounts and money
            // drop jobs whose AccId or MoneyId has no match.
            string s = " SELECT mn.typecntr AS 'رقم الحركة',ResourceString AS 'اسم السيارة',accountString as 'اسم الزبون',DATE_FORMAT(StartDate,'%Y-%m-%d') AS 'التاريخ',status as 'الحالة',(SELECT company FROM maintenancelog WHERE maintid = m.maintenanceid ORDER BY id DESC LIMIT 1) AS 'الشركة',MaintenanceId ";
            MySQLClass.cmd1.CommandText = s +
                " FROM  maintenancecar as m join accounts as ac on ac.accountid = m.accid join money as mn on mn.moneyid = m.moneyid " +
                " WHERE m.State='" + Esc(OpenOrClosed) + "' "+ (string.IsNullOrWhiteSpace(id)?"": " AND MaintenanceId = '" + Esc(id) + "' ") + "  ";
            // Search text matches anywhere in accountString, ResourceString, status or the latest
            // company; blank text adds no filter.
            if (!string.IsNullOrWhiteSpace(SerialStr))
            {
                MySQLClass.cmd1.CommandText +=  " AND (accountString LIKE '%" + Esc(SerialStr) +
                    "%' OR ResourceString LIKE '%" + Esc(SerialStr) +
                   "%' OR STATUS LIKE '%" + Esc(SerialStr) +
                    "%' OR ((SELECT company FROM maintenancelog WHERE maintid = m.maintenanceid ORDER BY id DESC LIMIT 1)) LIKE '%" + Esc(SerialStr) + "%') ";
            }
            // ORDER BY is added last, after the optional search clause.
            MySQLClass.cmd1.CommandText += " ORDER BY StartDate ASC;";
            DataTable DT = new DataTable();
            MySql.Data.MySqlClient.MySqlDataAdapter Sda = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            Sda.Fill(DT);
            return DT;
        }

        public static DataTable AllMaintenanceAnew(string OpenOrClosed, string ResourceId, string SerialStr, string ProjectId, string FromDate, string ToDate, string id = "")
        {
            MySQLClass.cmd1.CommandText = "SELECT mn.typecntr AS 'رقم الحركة',m.ResourceString AS 'اسم السيارة',accountString AS 'اسم الزبون',DATE_FORMAT(StartDate,'%Y-%m-%d') AS 'التاريخ',status as 'الحالة',(SELECT company FROM maintenancelog WHERE maintid = m.maintenanceid ORDER BY id DESC LIMIT 1) AS 'الشركة',MaintenanceId FROM maintenancecar as m JOIN accounts AS ac ON ac.accountid = m.accid join money as mn on mn.moneyid = m.moneyid WHERE ";
            // Every optional clause ends with AND, so the final date and state clause always
            // completes the WHERE. ResourceId "0" or "" means any resource; it must not be null,
            // because Equals is called on it.
            if (!ResourceId.Equals("0") && !ResourceId.Equals(""))
            {
                MySQLClass.cmd1.CommandText += " m.ResourceId = '" + Esc(ResourceId) + "' AND ";
            }
            if (!string.IsNullOrWhiteSpace(SerialStr))
            {
                MySQLClass.cmd1.CommandText += " (accountString LIKE '%" + Esc(SerialStr) +
                    "%' OR ResourceString LIKE '%" + Esc(SerialStr) +
                   "%' OR STATUS LIKE '%" + Esc(SerialStr) +
                    "%' OR ((SELECT company FROM maintenancelog WHERE maintid = m.maintenanceid ORDER BY id DESC LIMIT 1)) LIKE '%" + Esc(SerialStr) + "%' ) AND ";
            }

            // BETWEEN includes both ends and compares Date(StartDate) with FromDate and ToDate as
            // given, so they must be text that MySQL reads as dates, such as yyyy-MM-dd.
            MySQLClass.cmd1.CommandText +=
                " Date(m.StartDate) Between '" + Esc(FromDate) + "' AND '" + Esc(ToDate) + "'  AND m.State='" + Esc(OpenOrClosed) + "' " + (string.IsNullOrWhiteSpace(id) ? "" : " AND MaintenanceId = '" + Esc(id) + "' ") +
                " ORDER BY m.StartDate ASC;";

            DataTable DT = new DataTable();
            MySql.Data.MySqlClient.MySqlDataAdapter Sda = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            Sda.Fill(DT);
            return DT;
        }
    }
}
