/*
 * Stores, reads, searches and reports on maintenance records in MySQL. It also reads the
 * maintenance employees, invoices, resources, employees and money tables for the reports. The
 * instance methods insert, update and retreiveMaintenance move one record between the properties
 * and the maintenance table. The other methods build report rows, grid tables or lookups. Every
 * query goes through the single shared command MySQLClass.cmd1, so methods clear its parameter
 * list before binding and again after executing. This keeps one call's bindings out of the next. A
 * reader opened on that command is closed before the method returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class Maintenance
    {
        /// <summary>
        /// Gives text fields empty strings and the estimate fields the text "0", so a fresh object
        /// can be inserted without null values. StartDate and EndDate keep DateTime.MinValue unless
        /// the caller sets them, which insert would write as 0001/01/01.
        /// </summary>
        public Maintenance()
        {
            Cause = "";
            Problem = "";
            Solution = "";
            Notes = "";
            State = "";
            ETCost = "0";
            ETTime = "0";
            ResourceId = 0;
        }
        public int MaintenanceId { set; get; }
        public string Cause { set; get; }
        public string Problem { set; get; }
        public string Solution { set; get; }
        public string Notes { set; get; }
        public string State { set; get; }
        public DateTime StartDate { set; get; }
        public DateTime EndDate { set; get; }
        /// <summary>
        /// Estimated cost is kept as text. The reports read it back from the database as a double
        /// through IFNULL(ETCost,0).
        /// </summary>
        public string ETCost { set; get; }
        public string ETTime { set; get; }
        public int ResourceId { set; get; }

        /// <summary>
        /// Binds a named parameter on the shared command and replaces a null value with an empty
        /// string. Callers must clear the parameter list first, or a name bound twice in one
        /// command would be added again.
        /// </summary>
        private static void AddParameter(string name, object value)
        {
            MySQLClass.cmd1.Parameters.AddWithValue(name, value ?? "");
        }

        /// <summary>
        /// Inserts the current properties as a new row and stores the generated key in
        /// MaintenanceId, which update and the delete methods later use. It returns false on any
        /// MySqlException, and the parameter list is cleared on both paths.
        /// </summary>
        public bool insert()
        {

            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = " INSERT INTO maintenance (Cause,Problem,Solution,Notes,State,StartDate,EndDate,ETCost,ETTime,ResourceId) VALUES (@Cause, @Problem, @Solution, @Notes, @State, @StartDate, @EndDate, @ETCost, @ETTime, @ResourceId);";
                // Appending LAST_INSERT_ID to the same command text makes ExecuteScalar return the
                // key of the row just inserted. Without it, MaintenanceId would stay at its old
                // value.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                AddParameter("@Cause", Cause);
                AddParameter("@Problem", Problem);
                AddParameter("@Solution", Solution);
                AddParameter("@Notes", Notes);
                AddParameter("@State", State);
                // Dates are written with the invariant culture as year/month/day, so the time of
                // day is dropped and the output does not depend on the machine's locale. For
                // example, 5 March 2021 at 14:30 becomes "2021/03/05".
                AddParameter("@StartDate", StartDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
                AddParameter("@EndDate", EndDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
                AddParameter("@ETCost", ETCost);
                AddParameter("@ETTime", ETTime);
                AddParameter("@ResourceId", ResourceId.ToString());

                MaintenanceId = Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar());
                MySQLClass.cmd1.Parameters.Clear();

                return true;
            }
            catch (MySqlException)
            {
                MySQLClass.cmd1.Parameters.Clear();
                return false;
            }
        }
        /// <summary>
        /// Overwrites every column of the row whose key equals MaintenanceId, so the object must
        /// have been loaded or inserted first. If no row matches, nothing changes and the method
        /// still returns true. It returns false only on a MySqlException.
        /// </summary>
        public bool update()
        {

            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = " UPDATE maintenance SET " +
                                                 " Cause = @Cause, " +
                                                 " Problem = @Problem, " +
                                                 " Solution = @Solution, " +
                                                 " Notes = @Notes, " +
                                                 " State = @State, " +
                                                 " StartDate = @StartDate, " +
                                                 " EndDate = @EndDate, " +
                                                 " ETCost = @ETCost, " +
                                                 " ETTime = @ETTime, " +
                                                 " ResourceId = @ResourceId " +
                                                 " WHERE MaintenanceId = @MaintenanceId;";
                AddParameter("@Cause", Cause);
                AddParameter("@Problem", Problem);
                AddParameter("@Solution", Solution);
                AddParameter("@Notes", Notes);
                AddParameter("@State", State);
                AddParameter("@StartDate", StartDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
                AddParameter("@EndDate", EndDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
                AddParameter("@ETCost", ETCost);
                AddParameter("@ETTime", ETTime);
                AddParameter("@ResourceId", ResourceId.ToString());
                AddParameter("@MaintenanceId", MaintenanceId.ToString());

                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.Parameters.Clear();
                return true;
            }
            catch (MySqlException)
            {
                MySQLClass.cmd1.Parameters.Clear();
                return false;
            }
        }
        /// <summary>
        /// Deletes a maintenance record and its employee rows, then sets the MaintenanceId of
        /// linked invoices to '0'. These invoices then fall into the report's group of invoices
        /// without a maintenance record.
        /// </summary>
        public static bool Permenantdelete(String MaintId)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // One binding serves all three statements because only CommandText changes between
                // the executions. If the second or third statement throws, the earlier deletes
                // have already run, and the method returns false.
                AddParameter("@MaintId", MaintId);

                MySQLClass.cmd1.CommandText = "DELETE FROM maintenance WHERE MaintenanceId = @MaintId;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "DELETE FROM maintenanceemployees WHERE MaintenanceId = @MaintId;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "Update invoices set MaintenanceId = '0' WHERE MaintenanceId = @MaintId;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.Parameters.Clear();

                return true;
            }
            catch (MySqlException)
            {
                MySQLClass.cmd1.Parameters.Clear();
                return false;
            }
        }

        /// <summary>
        /// Loads the row with the given key into this object. If no row matches, every property
        /// keeps its previous value. MaintenanceId is taken from the argument, not from the result
        /// row.
        /// </summary>
        public void retreiveMaintenance(int ID)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM maintenance WHERE MaintenanceId = '" + ID + "' LIMIT 1;";
            MySqlDataReader r = MySQLClass.cmd1.ExecuteReader();

            if (r.Read())
            {
                MaintenanceId = ID;
                // A database NULL in a text column becomes a null string through the as-cast, not
                // an empty one.
                Cause = r["Cause"] as String;
                Problem = r["Problem"] as String;
                Solution = r["Solution"] as String;
                Notes = r["Notes"] as String;
                State = r["State"] as String;
                StartDate = r.GetDateTime(r.GetOrdinal("StartDate"));
                EndDate = r.GetDateTime(r.GetOrdinal("EndDate"));
                ETCost = r.GetValue<String>(r.GetOrdinal("ETCost"));
                ETTime = r.GetValue<String>(r.GetOrdinal("ETTime"));
                ResourceId = r.GetInt32(r.GetOrdinal("ResourceId"));
            }
            r.Close();
        }
        /// <summary>
        /// Returns only the State text of one record. It returns an empty string when no row
        /// matches, and null when the row's State column is NULL.
        /// </summary>
        public static string retreiveMaintenanceType(string ID)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT State FROM maintenance WHERE MaintenanceId = @ID LIMIT 1;";
            AddParameter("@ID", ID);
            MySqlDataReader r = MySQLClass.cmd1.ExecuteReader();
            // Clearing the parameters right after ExecuteReader is safe because the query has
            // already been sent with its bindings.
            MySQLClass.cmd1.Parameters.Clear();
            String st = "";
            if (r.Read())
            {

                st = r["State"] as String;
            }
            r.Close();
            return st;
        }

        /// <summary>
        /// Reads every maintenance row, with no filter or ordering, into a new list of fully
        /// populated objects.
        /// </summary>
        public static List<Maintenance> AllMaintenances()
        {
            List<Maintenance> maintenances = new List<Maintenance>();
            MySQLClass.cmd1.CommandText = "SELECT * FROM  maintenance;";
            MySqlDataReader r = MySQLClass.cmd1.ExecuteReader();
            while (r.Read())
            {
                Maintenance m = new Maintenance();
                m.MaintenanceId = r.GetInt32(r.GetOrdinal("MaintenanceId"));
                m.Cause = r["Cause"] as String;
                m.Problem = r["Problem"] as String;
                m.Solution = r["Solution"] as String;
                m.Notes = r["Notes"] as String;
                m.State = r["State"] as String;
                m.StartDate = r.GetDateTime(r.GetOrdinal("StartDate"));
                m.EndDate = r.GetDateTime(r.GetOrdinal("EndDate"));
                m.ETCost = r.GetValue<String>(r.GetOrdinal("ETCost"));
                m.ETTime = r.GetValue<String>(r.GetOrdinal("ETTime"));
                m.ResourceId = r.GetInt32(r.GetOrdinal("ResourceId"));
                maintenances.Add(m);
            }
            r.Close();
            return maintenances;
        }

        /// <summary>
        /// Fills dt with one row per closed maintenance record in the date range. Each row holds
        /// six values: a label, the problem, the date, the maintenance cost, the summed invoice
        /// total and a signed total, so dt needs at least six columns. It returns the two cost
        /// sums: the first element sums the maintenance cost and the second sums the invoice total.
        /// When with is false, invoices of type Machine that have no maintenance record are added
        /// as extra rows.
        /// </summary>
        public double[] AllMaintenanceReport(DataTable dt, string ResourceId, string ProjectId, string Datefrom, string DateTo, bool with, bool totTime)
        {
            double[] arr = new double[2];

            MySQLClass.cmd1.Parameters.Clear();
            AddParameter("@Datefrom", Datefrom);
            AddParameter("@DateTo", DateTo);
            AddParameter("@ResourceId", ResourceId);
            AddParameter("@ProjectId", ProjectId);

            // totTime only changes the first selected column, from the resource name to ETTime.
            // The filters and the later columns are the same in both branches.
            if(totTime)
                MySQLClass.cmd1.CommandText = " SELECT M.ETTime,M.Problem,M.StartDate,IFNULL(m.ETCost,0),IFNULL(SUM(i.totValue),0) FROM maintenance AS M LEFT JOIN invoices AS i ON m.MaintenanceId=i.MaintenanceId  LEFT JOIN resources AS R ON M.ResourceId=R.ResourceId  WHERE M.State='مغلق' AND (IFNULL(i.InvoiceType,'Machine') = 'Machine' OR IFNULL(i.InvoiceType,'Sell') = 'Sell') AND M.StartDate BETWEEN @Datefrom AND @DateTo ";
            else
                MySQLClass.cmd1.CommandText = " SELECT R.ResourceString,M.Problem,M.StartDate,IFNULL(m.ETCost,0),IFNULL(SUM(i.totValue),0) FROM maintenance AS M LEFT JOIN invoices AS i ON m.MaintenanceId=i.MaintenanceId  LEFT JOIN resources AS R ON M.ResourceId=R.ResourceId  WHERE M.State='مغلق' AND (IFNULL(i.InvoiceType,'Machine') = 'Machine' OR IFNULL(i.InvoiceType,'Sell') = 'Sell') AND M.StartDate BETWEEN @Datefrom AND @DateTo ";

            // A specific resource takes precedence over a project. The values "0" and "" both mean
            // no filter, so when both are given only ResourceId is applied.
            if (!ResourceId.Equals("0") && !ResourceId.Equals(""))
            {
                MySQLClass.cmd1.CommandText += " AND M.ResourceId = @ResourceId ";
            }
            else
                if (!ProjectId.Equals("0") && !ProjectId.Equals(""))
                {
                    MySQLClass.cmd1.CommandText += " AND R.ResourceProject = @ProjectId ";
                }
            // Grouping per maintenance record lets SUM add all of that record's joined invoices
            // into one row.
            MySQLClass.cmd1.CommandText += " GROUP BY m.MaintenanceId ";
            if (!with)
            {
                // The second query returns the same five columns, with an empty problem and a cost
                // of '0', so UNION ALL can stack rows of invoices that have no maintenance record
                // under the maintenance rows. Each invoice becomes its own row through the GROUP
                // BY on invoiceid.
                MySQLClass.cmd1.CommandText += " UNION ALL " +
                                               " SELECT R1.ResourceString,'',I1.InvoiceDate,'0',IFNULL(SUM(I1.totValue),0) " +
                                               " FROM invoices AS I1 JOIN resources AS R1 ON I1.ResourceId = R1.ResourceId " +
                                               " WHERE I1.MaintenanceId = 0 AND i1.InvoiceType = 'Machine' AND I1.InvoiceDate BETWEEN @Datefrom AND @DateTo ";
                if (!ResourceId.Equals("0") && !ResourceId.Equals(""))
                {
                    MySQLClass.cmd1.CommandText += " AND R1.ResourceId = @ResourceId ";
                }
                else
                    if (!ProjectId.Equals("0") && !ProjectId.Equals(""))
                    {
                        MySQLClass.cmd1.CommandText += " AND R1.ResourceProject = @ProjectId ";
                    }
                MySQLClass.cmd1.CommandText += " GROUP BY I1.invoiceid ";
                // The union is wrapped in a derived table so one ORDER BY can sort both parts.
                // StartDate names the third column because column names come from the first
                // SELECT.
                MySQLClass.cmd1.CommandText = "SELECT * FROM ( " + MySQLClass.cmd1.CommandText + " ) AS a ORDER BY StartDate ASC ;";
            }
            else
                MySQLClass.cmd1.CommandText += " ORDER BY m.StartDate ASC; ";
            MySqlDataReader R = MySQLClass.cmd1.ExecuteReader();
            MySQLClass.cmd1.Parameters.Clear();

            while (R.Read())
            {
                String Resource, Problem, Date;
                double maintCost, invCost;

                Resource = R.GetValue<String>(0);
                Problem = R.GetValue<String>(1);
                Date = R.GetDateTime(2).ToString(GlobalVars.DateOnlyFormat);
                maintCost = R.GetDouble(3);
                invCost = R.GetDouble(4);

                // Both running sums grow for every row, including the rows of invoices without a
                // maintenance record, which add 0 to the first sum.
                arr[0] += maintCost;

                arr[1] += invCost;

                // The sixth value is the sum of both costs, formatted by TotalFormat. For example,
                // a maintenance cost of 10 and an invoice total of 2.5 give "12.5  +".
                dt.Rows.Add(new Object[] { Resource, Problem, Date, maintCost.ToString("0.0"), invCost.ToString("0.0"), TotalFormat(maintCost + invCost) });
            }
            R.Close();
            return arr;
        }
        /// <summary>
        /// Adds one row per employee to dt: the employee id, the name, a start date and the summed
        /// TCost of active assignments on closed maintenance records in the date range. It returns
        /// the sum of all those costs, and dt needs at least four columns.
        /// </summary>
        public double AllMaintenanceAllEmplReport(DataTable dt, string Datefrom, string DateTo)
        {
            double total = 0;

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = " SELECT me.EmpID,e.EmployeeString,SUM(me.TCost),m.StartDate " +
                                            " FROM maintenance AS m JOIN maintenanceemployees AS me ON m.MaintenanceId = me.MaintenanceId " +
                                            "  JOIN employees AS e ON e.EmployeeId = me.EmpID " +
                                            " WHERE m.State = 'مغلق' AND m.StartDate BETWEEN DATE(@Datefrom) AND DATE(@DateTo) " +
                                            " AND me.isActive = 'Y' " +
                                            " GROUP BY me.EmpID ORDER BY m.StartDate";
            AddParameter("@Datefrom", Datefrom);
            AddParameter("@DateTo", DateTo);

            MySqlDataReader R = MySQLClass.cmd1.ExecuteReader();
            MySQLClass.cmd1.Parameters.Clear();

            while (R.Read())
            {
                String empId, empName, StartDate;
                double cost;

                empId = R.GetValue<String>(0);
                empName = R.GetValue<String>(1);
                cost = R.GetDouble(2);
                StartDate = R.GetDateTime(3).ToString(GlobalVars.DateOnlyFormat);

                total += cost;

                dt.Rows.Add(new Object[] { empId, empName, StartDate, cost.ToString("0.0") });
            }
            R.Close();
            return total;
        }
        /// <summary>
        /// Lists each active assignment of one employee on closed maintenance records that started
        /// in the range, in order of Mdate. Each row holds the resource name, the date, two
        /// shortened hour values and the cost, so dt needs at least five columns. It returns the
        /// summed cost.
        /// </summary>
        public double AllMaintenanceOneEmplReport(DataTable dt, string EmpId, string Datefrom, string DateTo)
        {
            double total = 0;
            
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = " SELECT R.ResourceString,me.TCost,ME.Mdate,me.StartHour,me.EndHour " +
                                            " FROM maintenance AS m JOIN maintenanceemployees AS me ON m.MaintenanceId = me.MaintenanceId " +
                                            " JOIN resources AS R ON R.ResourceId = m.ResourceId " +
                                            " WHERE m.State = 'مغلق' AND me.EmpID = @EmpId " +
                                            " AND m.StartDate BETWEEN DATE(@Datefrom) AND DATE(@DateTo) AND me.isActive = 'Y' ORDER BY ME.Mdate";
            AddParameter("@EmpId", EmpId);
            AddParameter("@Datefrom", Datefrom);
            AddParameter("@DateTo", DateTo);

            MySqlDataReader R = MySQLClass.cmd1.ExecuteReader();
            MySQLClass.cmd1.Parameters.Clear();

            // The finally closes the reader even when a value conversion throws inside the loop,
            // so the shared command is not left with an open reader.
            try
            {
            while (R.Read())
            {
                String ResourceString,Date,h1,h2;
                double cost;

                ResourceString = R.GetValue<String>(0);
                cost = R.GetDouble(1);
                Date = R.GetDateTime(2).ToString(GlobalVars.DateOnlyFormat);

                // Keeps the five characters at indexes 2 to 6 of each hour text. A value shorter
                // than seven characters throws ArgumentOutOfRangeException, which ends the loop
                // and leaves the rows already added in dt.
                h1 = R.GetValue<String>(3).Substring(2,5);
                h2 = R.GetValue<String>(4).Substring(2, 5);
                total += cost;

                dt.Rows.Add(new Object[] { ResourceString, Date, h1, h2, cost.ToString("0.0") });
            }
            }
            finally
            {
                R.Close();
            }
            return total;
        }

        /// <summary>
        /// Formats a signed amount as its absolute value followed by a sign marker. For example,
        /// 12.5 gives "12.5  +", -3 gives "3.0  -", and 0 gives "0.0   ".
        /// </summary>
        private String TotalFormat(double val)
        {
            if (val > 0)
                return val.ToString("0.0") + "  +";
            else
                if (val < 0)
                    return Math.Abs(val).ToString("0.0") + "  -";
                else
                    return "0.0   ";
        }

        /// <summary>
        /// Returns the id, resource name and start date of every record whose State equals the
        /// argument, sorted by date. The column names come from the aliases in the query.
        /// </summary>
        public DataTable AllMaintenance(String OpenOrClosed)
        {
            String s= " SELECT MaintenanceId AS 'رقم الحركة',ResourceString AS 'اسم الماكنة',DATE_FORMAT(StartDate,'%Y-%m-%d') AS 'التاريخ'";
            s += " FROM  maintenance,resources WHERE maintenance.ResourceId=resources.ResourceId and maintenance.State=@State ";

            s += " ORDER BY StartDate ASC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = s;
            AddParameter("@State", OpenOrClosed);

            DataTable dt = new DataTable();
            MySqlDataAdapter adp = new MySqlDataAdapter(MySQLClass.cmd1);
            adp.Fill(dt);
            MySQLClass.cmd1.Parameters.Clear();
            return dt;
        }
        /// <summary>
        /// Like AllMaintenance, but also filters by the start day between FromDate and ToDate. It
        /// can also filter by one resource or by one project, with the resource taking precedence.
        /// </summary>
        public DataTable AllMaintenanceA(String OpenOrClosed, String ResourceId, String ProjectId, String FromDate, String ToDate)
        {
            MySQLClass.cmd1.Parameters.Clear();
            AddParameter("@ResourceId", ResourceId);
            AddParameter("@ProjectId", ProjectId);
            AddParameter("@FromDate", FromDate);
            AddParameter("@ToDate", ToDate);
            AddParameter("@State", OpenOrClosed);

            MySQLClass.cmd1.CommandText = "SELECT MaintenanceId AS 'رقم الحركة',ResourceString AS 'اسم الماكنة',DATE_FORMAT(StartDate,'%Y-%m-%d') AS 'التاريخ' FROM maintenance JOIN resources ON maintenance.ResourceId=resources.ResourceId WHERE ";


            // Each optional condition ends in AND, and the date condition always follows, so the
            // WHERE clause stays valid whichever branch runs.
            if (!ResourceId.Equals("0") && !ResourceId.Equals(""))
            {
                MySQLClass.cmd1.CommandText += " maintenance.ResourceId = @ResourceId AND ";
            }
            else
                if (!ProjectId.Equals("0") && !ProjectId.Equals(""))
                {
                    MySQLClass.cmd1.CommandText += " Resources.ResourceProject = @ProjectId AND ";
                }

            MySQLClass.cmd1.CommandText += " Date(maintenance.StartDate) Between @FromDate AND @ToDate  AND maintenance.State=@State ";

            MySQLClass.cmd1.CommandText += " ORDER BY maintenance.StartDate ASC;";

            DataTable dt = new DataTable();
            MySqlDataAdapter adp = new MySqlDataAdapter(MySQLClass.cmd1);
            adp.Fill(dt);
            MySQLClass.cmd1.Parameters.Clear();
            return dt;
        }

        /// <summary>
        /// Searches records of one State for every word of SearchString. A record matches when some
        /// single column among cause, problem, solution, notes and resource name contains all the
        /// words. When the string has no words, it returns all records of that State.
        /// </summary>
        public static DataTable AllMaintenanceSearcher(String SearchString, String OpenOrClosed)
        {

            String Cause = "";
            String Problem = "";
            String Solution = "";
            String Notes = "";
            String ResourceString = "";

            String C = "maintenance.Cause";
            String Pr = "maintenance.Problem";
            String S = "maintenance.Solution";
            String N = "maintenance.Notes";
            String R = "ResourceString";



            // The text is split on single spaces, so double or leading spaces give empty pieces.
            // Those are skipped below, but their index still counts in the parameter name.
            String[] w = SearchString.Split(' ');

            MySQLClass.cmd1.Parameters.Clear();
            for (int i = 0; i < w.Length; i++)
                if (!w[i].Equals(""))
                {
                    // Each word gets its own parameter wrapped in % wildcards for LIKE. For
                    // example, "pump  leak" binds @w0 = "%pump%" and @w2 = "%leak%", because the
                    // empty piece takes index 1.
                    String p = "@w" + i;
                    AddParameter(p, "%" + w[i] + "%");
                    Cause = Cause + " " + C + " like " + p + " and ";
                    Problem = Problem + " " + Pr + " like " + p + " and ";
                    Solution = Solution + " " + S + " like " + p + " and ";
                    Notes = Notes + " " + N + " like " + p + " and ";
                    ResourceString = ResourceString + " " + R + " like " + p + " and ";
                }
            AddParameter("@State", OpenOrClosed);
            if (!Cause.Equals(""))
            {
                // Removing the last four characters drops the trailing "and ". For example, "
                // maintenance.Cause like @w0 and " becomes " maintenance.Cause like @w0 ", so each
                // column clause is a complete AND chain before the clauses are joined with OR.
                Cause = Cause.Substring(0, Cause.Length - 4);
                Problem = Problem.Substring(0, Problem.Length - 4);
                Solution = Solution.Substring(0, Solution.Length - 4);
                Notes = Notes.Substring(0, Notes.Length - 4);
                ResourceString = ResourceString.Substring(0, ResourceString.Length - 4);

                MySQLClass.cmd1.CommandText = " SELECT MaintenanceId AS 'رقم الحركة',ResourceString AS 'اسم الماكنة',DATE_FORMAT(StartDate,'%Y-%m-%d') AS 'التاريخ' " +
                             " FROM  maintenance JOIN resources ON maintenance.ResourceId=resources.ResourceId " +
                             " WHERE maintenance.State=@State " +
                             "AND (" + Cause + " OR " + Problem + " OR " + Solution + " OR " + Notes + " OR " + ResourceString + ") ";

            }
            else
                MySQLClass.cmd1.CommandText = " SELECT MaintenanceId AS 'رقم الحركة',ResourceString AS 'اسم الماكنة',DATE_FORMAT(StartDate,'%Y-%m-%d') AS 'التاريخ' " +
                             " FROM  maintenance JOIN resources ON maintenance.ResourceId=resources.ResourceId " +
                             " WHERE maintenance.State=@State ";



            MySQLClass.cmd1.CommandText += " ORDER BY StartDate ASC;";



            DataTable dt = new DataTable();
            MySqlDataAdapter adp = new MySqlDataAdapter(MySQLClass.cmd1);
            adp.Fill(dt);
            MySQLClass.cmd1.Parameters.Clear();
            return dt;
        }

	

        /// <summary>
        /// Maps each money id of type Maint in the date range to its detail texts joined together.
        /// Only ids that have some detail row on the given account are included, and only detail
        /// rows with a nonzero moneyneg value are used. For example, two rows "a" and "b" for one
        /// id give "a + b + ".
        /// </summary>
        internal static Dictionary<String, String> allMaintenanceNote(String AccountID, String DateFrom, String DateTo)
        {
            Dictionary<String, String> mains = new Dictionary<string, string>();
            MySqlDataReader R = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = @"SELECT m.moneyid,mdet.`moneydetstring`
                    FROM money AS m JOIN moneydet AS mdet
                    ON m.moneyid = mdet.moneyid
                    WHERE
                    m.moneytype = 'Maint'
                    AND mdet.moneyneg != 0
                    AND DATE(m.moneydate) BETWEEN DATE(@DateFrom) AND DATE(@DateTo)
                    AND mdet.moneyid IN(SELECT Moneyid FROM moneydet WHERE theaccountid = @AccountID)";
            AddParameter("@DateFrom", DateFrom);
            AddParameter("@DateTo", DateTo);
            AddParameter("@AccountID", AccountID);
            try
            {
                R = MySQLClass.cmd1.ExecuteReader();
                MySQLClass.cmd1.Parameters.Clear();
                while (R.Read())
                {
                    // The first row of an id creates an empty entry, and every row, the first one
                    // included, then appends its text and a separator. This is why each value ends
                    // with " + ".
                    if (!mains.ContainsKey(R.GetValue<String>(0)))
                        mains.Add(R.GetValue<String>(0), "");
                    mains[R.GetValue<String>(0)] += R.GetValue<String>(1) + " + ";

                }

            }
            catch (Exception)
            {

            }
            finally
            {
                if (R != null) R.Close();
            }

            return mains;
        }
    }
}
