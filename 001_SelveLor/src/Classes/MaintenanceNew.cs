/*
 * Maps one row of the maintenancenew table to an object and runs its create, read, update and
 * delete statements, plus two list queries for display grids. All statements go through the shared
 * command MySQLClass.cmd1, and each method clears its parameters before and after use. insert and
 * update bind the same field parameters through AddFieldParameters; insert reads back the
 * generated key, while update and retreiveMaintenance key on MaintenanceId. Permenantdelete also
 * removes the linked money records and unlinks invoices. The list queries join accounts and money,
 * show the latest company from maintenancelog, and filter by state, search text and optional id.
 */
using System;
using System.Data;
using System.Globalization;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;

namespace SelveLor.Classes
{
    public class MaintenanceNew
    {
        public Int64 MaintenanceId { get; set; }
        public string Cause { get; set; }
        public string Problem { get; set; }
        public string Solution { get; set; }
        public string Notes { get; set; }
        public string State { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string ETCost { get; set; }
        public Int64 MoneyId { get; set; }
        public string AccId { get; set; }
        public string ItemId { get; set; }
        public string ItemString { get; set; }
        public string ItemSerial { get; set; }
        public string Status { get; set; }
        public string Guarantor { get; set; }
        public Int64 theinvoiceid { get; set; }

        /// <summary>
        /// String fields start empty so AddFieldParameters never binds null through them. The dates
        /// keep DateTime's default and are saved as 0001/01/01 unless they are set.
        /// </summary>
        public MaintenanceNew()
        {
            Cause = "";
            Problem = "";
            Solution = "";
            Notes = "";
            State = "";
            ETCost = "0";
            MoneyId = 0;
            AccId = "";
            ItemId = "";
            ItemString = "";
            ItemSerial = "";
            Status = "";
            Guarantor = "";
            theinvoiceid = 0;
        }

        private static void AddParameter(string name, object value)
        {
            MySQLClass.cmd1.Parameters.AddWithValue(name, value ?? "");
        }

        /// <summary>
        /// MaintenanceId is not bound here: insert takes it from the server, and update binds it
        /// separately as the WHERE key.
        /// </summary>
        private void AddFieldParameters()
        {
            AddParameter("@Cause", Cause);
            AddParameter("@Problem", Problem);
            AddParameter("@Solution", Solution);
            AddParameter("@Notes", Notes);
            AddParameter("@State", State);
            // Dates are sent as text in a fixed invariant layout, so the time of day is dropped
            // and the digits do not depend on the current culture.
            AddParameter("@StartDate", StartDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
            AddParameter("@EndDate", EndDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
            AddParameter("@ETCost", ETCost);
            AddParameter("@MoneyId", MoneyId.ToString());
            AddParameter("@AccId", AccId);
            AddParameter("@ItemId", ItemId);
            AddParameter("@ItemString", ItemString);
            AddParameter("@ItemSerial", ItemSerial);
            AddParameter("@Status", Status);
            AddParameter("@Guarantor", Guarantor);
            AddParameter("@theinvoiceid", theinvoiceid.ToString());
        }

        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = " INSERT INTO MaintenanceNew (Cause,Problem,Solution,Notes,State,StartDate,EndDate,ETCost,MoneyId,AccId,ItemId,ItemString,ItemSerial,Status,Guarantor,theinvoiceid) "
                    + "VALUES (@Cause, @Problem, @Solution, @Notes, @State, @StartDate, @EndDate"
                    + ", @ETCost, @MoneyId, @AccId, @ItemId, @ItemString, @ItemSerial, @Status, @Guarantor, @theinvoiceid);";
                // The INSERT and SELECT run as one batch on the same connection, so LAST_INSERT_ID
                // returns the key this insert generated and ExecuteScalar hands it back. A
                // MySqlException leaves MaintenanceId unchanged and returns false.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                AddFieldParameters();
                MaintenanceId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                MySQLClass.cmd1.Parameters.Clear();

                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }

        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // Every column is overwritten from the properties, so an object not first filled
                // by retreiveMaintenance replaces the stored values with the constructor defaults.
                MySQLClass.cmd1.CommandText = " UPDATE maintenancenew SET "
 + " Cause = @Cause, "
 + " Problem = @Problem, "
 + "Solution = @Solution, "
 + "Notes = @Notes, "
 + "State = @State, "
 + "StartDate = @StartDate, "
 + "EndDate = @EndDate, "
 + "ETCost = @ETCost, "
 + "MoneyId = @MoneyId, "
 + "AccId = @AccId, "
 + "ItemId = @ItemId, "
 + "ItemString = @ItemString, "
 + "ItemSerial = @ItemSerial, "
 + "Status = @Status, "
 + "Guarantor = @Guarantor, "
 + " theinvoiceid = @theinvoiceid "
 + " WHERE MaintenanceId = @MaintenanceId;";
                AddFieldParameters();
                AddParameter("@MaintenanceId", MaintenanceId.ToString());
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.Parameters.Clear();
                return true;
            }
            catch (MySqlException ex)
            {

            }
            return false;
        }

        public static bool Permenantdelete(string MaintId,string moneyId)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // Both parameters are bound once and stay on the command across the three
                // executions below, and each statement uses the ones it names.
                AddParameter("@MaintId", MaintId);
                AddParameter("@moneyId", moneyId);
                // Each statement executes on its own. A MySqlException in a later one returns
                // false after the earlier deletions have already run.
                MySQLClass.cmd1.CommandText = "DELETE FROM maintenancenew WHERE MaintenanceId = @MaintId;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "DELETE FROM money WHERE moneyId = @moneyId;" +
                    "Delete From moneydet where moneyId = @moneyId;";
                MySQLClass.cmd1.ExecuteNonQuery();

                // Invoices that referenced the maintenance record are kept, but their
                // MaintenanceId is set to '0'.
                MySQLClass.cmd1.CommandText = "Update invoices set MaintenanceId = '0' WHERE MaintenanceId = @MaintId;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.Parameters.Clear();

                return true;
            }
            catch (MySqlException ex)
            {

            }
            return false;
        }

        public void retreiveMaintenance(string ID)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT * FROM maintenancenew WHERE MaintenanceId = @ID LIMIT 1;";
            AddParameter("@ID", ID);
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();

            // If no row matches, the object keeps its previous values and no error is raised.
            if (reader.Read())
            {
                // Column 0 is read by position, so this relies on MaintenanceId being the table's
                // first column; the remaining columns are read by name.
                MaintenanceId = reader.GetInt64(0);
                // The as-casts yield null for NULL columns, so these five properties can be null
                // after loading even though the constructor sets them to empty strings.
                Cause = reader["Cause"] as string;
                Problem = reader["Problem"] as string;
                Solution = reader["Solution"] as string;
                Notes = reader["Notes"] as string;
                State = reader["State"] as string;
                StartDate = reader.GetDateTime(reader.GetOrdinal("StartDate"));
                EndDate = reader.GetDateTime(reader.GetOrdinal("EndDate"));
                ETCost = reader.GetValue<string>(reader.GetOrdinal("ETCost"));
                MoneyId = reader.GetInt64(reader.GetOrdinal("MoneyId"));
                AccId = reader.GetValue<string>(reader.GetOrdinal("AccId"));
                ItemId = reader.GetValue<string>(reader.GetOrdinal("ItemId"));
                ItemString = reader.GetValue<string>(reader.GetOrdinal("ItemString"));
                ItemSerial = reader.GetValue<string>(reader.GetOrdinal("ItemSerial"));
                Status = reader.GetValue<string>(reader.GetOrdinal("Status"));
                Guarantor = reader.GetValue<string>(reader.GetOrdinal("Guarantor"));
                theinvoiceid = reader.GetInt64(reader.GetOrdinal("theinvoiceid"));
            }
            reader.Close();
            MySQLClass.cmd1.Parameters.Clear();
        }

        public static DataTable AllMaintenance(string OpenOrClosed,string SerialStr,string id = "")
        {
            // The first column shows the money record's typecntr and falls back to the maintenance
            // id when no money row joins. The company column is the company of the maintenancelog
            // entry with the highest id for this record.
            string st = " SELECT IFNULL(mn.typecntr,maintenanceid) AS 'رقم الحركة',ItemString AS 'اسم الصنف',m.ItemSerial AS 'السيريال',accountString as 'اسم الزبون',DATE_FORMAT(StartDate,'%Y-%m-%d') AS 'التاريخ',status as 'الحالة',(SELECT company FROM maintenancelog WHERE maintid = m.maintenanceid ORDER BY id DESC LIMIT 1) AS 'الشركة',MaintenanceId ";
            MySQLClass.cmd1.Parameters.Clear();
            AddParameter("@OpenOrClosed", OpenOrClosed);
            // The inner join to accounts drops maintenance rows whose AccId has no account, while
            // the LEFT join keeps rows that have no money record.
            MySQLClass.cmd1.CommandText = st + " FROM " +
                " maintenancenew as m join accounts as ac on ac.accountid = m.accid LEFT join money as mn on mn.moneyid = m.moneyid WHERE m.State=@OpenOrClosed " +
                ( string.IsNullOrWhiteSpace(id) ? "" : " AND MaintenanceId = @id ") + "" +
                "  ";
            if (!string.IsNullOrWhiteSpace(id))
                AddParameter("@id", id);
            if(!string.IsNullOrWhiteSpace(SerialStr))
            {
                // The company clause uses the same lookup as the displayed company column.
                MySQLClass.cmd1.CommandText += " AND (mn.typecntr = @SerialStr OR accountString LIKE CONCAT('%', @SerialStr, '%') OR m.ItemSerial LIKE CONCAT('%', @SerialStr, '%') OR ItemString LIKE CONCAT('%', @SerialStr, '%') OR STATUS LIKE CONCAT('%', @SerialStr, '%') OR ((SELECT company FROM maintenancelog WHERE maintid = m.maintenanceid ORDER BY id DESC LIMIT 1)) LIKE CONCAT('%', @SerialStr, '%')) " +
                "";
                // The search text matches typecntr exactly and matches the other fields as a
                // substring anywhere.
                AddParameter("@SerialStr", SerialStr);
            }
            MySQLClass.cmd1.CommandText += " ORDER BY StartDate ASC;";



            DataTable dtbl = new DataTable();
            MySqlDataAdapter mySqlAdapter = new MySqlDataAdapter(MySQLClass.cmd1);
            mySqlAdapter.Fill(dtbl);
            MySQLClass.cmd1.Parameters.Clear();
            return dtbl;
        }

        public static DataTable AllMaintenanceAnew(string OpenOrClosed, string ItemId, string SerialStr, string ProjectId, string FromDate, string ToDate, string id = "")
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT IFNULL(mn.typecntr,maintenanceid) AS 'رقم الحركة',m.ItemString AS 'اسم الصنف',ItemSerial AS 'السيريال',accountString AS 'اسم الزبون',DATE_FORMAT(StartDate,'%Y-%m-%d') AS 'التاريخ',status as 'الحالة',(SELECT company FROM maintenancelog WHERE maintid = m.maintenanceid ORDER BY id DESC LIMIT 1) AS 'الشركة',MaintenanceId " +
                " FROM maintenancenew as m JOIN accounts AS ac ON ac.accountid = m.accid LEFT join money as mn on mn.moneyid = m.moneyid " +
                " WHERE ";
            // An ItemId of "0" or empty means no item filter. ItemId must not be null, since
            // Equals is called on it.
            if (!ItemId.Equals("0") && !ItemId.Equals(""))
            {
                // Each optional clause ends in AND so that the mandatory date and state condition
                // appended below always completes a valid WHERE.
                MySQLClass.cmd1.CommandText += " m.ItemId = @ItemId AND ";
                AddParameter("@ItemId", ItemId);
            }
            if (!string.IsNullOrWhiteSpace(SerialStr))
            {
                MySQLClass.cmd1.CommandText += " (mn.typecntr = @SerialStr OR accountString LIKE CONCAT('%', @SerialStr, '%') OR m.ItemSerial LIKE CONCAT('%', @SerialStr, '%') OR ItemString LIKE CONCAT('%', @SerialStr, '%') OR STATUS LIKE CONCAT('%', @SerialStr, '%') OR ((SELECT company FROM maintenancelog WHERE maintid = m.maintenanceid ORDER BY id DESC LIMIT 1)) LIKE CONCAT('%', @SerialStr, '%') ) AND ";
                AddParameter("@SerialStr", SerialStr);
            }
            // The date range is always applied and is inclusive at both ends, compared against the
            // date part of StartDate, so FromDate and ToDate are required even when only
            // searching.
            MySQLClass.cmd1.CommandText += " Date(m.StartDate) Between @FromDate AND @ToDate  AND m.State=@OpenOrClosed " +
                (string.IsNullOrWhiteSpace(id) ? "" : " AND MaintenanceId = @id ") +
                " ORDER BY m.StartDate ASC;";
            AddParameter("@FromDate", FromDate);
            AddParameter("@ToDate", ToDate);
            AddParameter("@OpenOrClosed", OpenOrClosed);
            if (!string.IsNullOrWhiteSpace(id))
                AddParameter("@id", id);



            DataTable dtbl = new DataTable();
            MySqlDataAdapter mySqlAdapter = new MySqlDataAdapter(MySQLClass.cmd1);
            mySqlAdapter.Fill(dtbl);
            MySQLClass.cmd1.Parameters.Clear();
            return dtbl;
        }

    }
}
