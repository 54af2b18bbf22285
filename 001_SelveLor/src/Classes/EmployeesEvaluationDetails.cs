/*
 * Reads and writes each employee's monthly score per evaluation parameter in
 * employeesevaluationdetails, and averages scores over month ranges. An instance is one row keyed
 * by employee id, month and ParId: insert, Update and the instance Delete act on that key, while
 * the static members act on an employee id or return lists and averages. Every method reuses the
 * shared MySQLClass.cmd1 command, so each replaces CommandText and clears Parameters before
 * binding its own. The reading methods close their reader before returning, because a MySQL
 * connection can have only one open reader at a time. Write methods report MySQL errors as false
 * instead of throwing.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class EmployeesEvaluationDetails
    {
        public string EmpID { get; set; }
        public string Description { get; set; }
        public string ParString { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Weight of the parameter, read from employeesevaluationpar by AllEvaluationDetails;
        /// insert and Update never write it.
        /// </summary>
        public double ParWieght { get; set; }
        public int month { get; set; }
        public int ParId { get; set; }
        /// <summary>
        /// Score for this parameter; insert and Update reject anything above 100, and
        /// AllEvaluationDetails sets 0 when the employee has no row for the month.
        /// </summary>
        public double ParValue { get; set; }
        /// <summary>
        /// The values are positional, so the table's columns must be in the order EmployeeId,
        /// month, ParId, ParValue, Note. A ParValue above 100 returns false before any SQL runs.
        /// </summary>
        public bool insert()
        {
            try
            {
                if (ParValue > 100)
                    return false;

                // The invariant culture keeps a decimal point in the SQL text, so 87.5 is written
                // as 87.5 even under a culture that formats it as 87,5.
                MySQLClass.cmd1.CommandText = "INSERT INTO employeesevaluationdetails VALUES (?EmpID," + month.ToString() + "," + ParId.ToString() + "," + ParValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",?Note);";
                // The shared command still holds the previous caller's parameters; without
                // clearing, a second ?EmpID would be added alongside the old one.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?EmpID", EmpID ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?Note", Note ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;

            }
            catch (MySqlException)
            {

            }
            return false;

        }

        /// <summary>
        /// Removes every row for the employee, across all months and parameters.
        /// </summary>
        public static bool Delete(string EmpID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Delete From employeesevaluationdetails  WHERE EmployeeId = ?EmpID; ";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?EmpID", EmpID ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;

            }
            catch (MySqlException)
            {

            }
            return false;

        }
        /// <summary>
        /// Removes only the single row that matches EmpID, month and ParId.
        /// </summary>
        public bool Delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM employeesevaluationdetails WHERE EmployeeID = ?EmpID and month = " + month.ToString() + " and ParId = " + ParId.ToString() + " ;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?EmpID", EmpID ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;

            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {

            }
            return false;

        }
        /// <summary>
        /// Changes only ParValue and Note of the row with the same key and applies the same 100
        /// limit as insert. If no row matches, nothing changes and the method still returns true.
        /// </summary>
        public bool Update()
        {
            try
            {
                if (ParValue > 100)
                    return false;
                MySQLClass.cmd1.CommandText = "UPDATE employeesevaluationdetails SET ParValue = " + ParValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", Note = ?Note WHERE ParId = " + ParId.ToString() + " and month = " + month.ToString() + " and EmployeeID = ?EmpID;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?Note", Note ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?EmpID", EmpID ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;

            }
            catch (MySqlException)
            {

            }
            return false;
        }
        /// <summary>
        /// Returns one entry per active parameter, ordered by ParId, whether or not the employee
        /// has a score for that month. The caller can therefore show the full parameter list with
        /// any existing scores filled in.
        /// </summary>
        public static List<EmployeesEvaluationDetails> AllEvaluationDetails(string EmpId, int month)
        {
            List<EmployeesEvaluationDetails> fc = new List<EmployeesEvaluationDetails>();
            // The employee and month filters sit in the ON clause rather than in WHERE, so a
            // parameter with no matching detail row still appears once, with NULL ParValue and
            // Note.
            MySQLClass.cmd1.CommandText = "Select t1.ParId , ParWieght, ParValue,ParDescription , ParString , Note from employeesevaluationpar as t1 Left JOIN employeesevaluationdetails as t2 ON t1.ParId = t2.ParId  and (EmployeeId= ?EmpId or EmployeeId IS NULL) and (month = " + month.ToString() + " or month is null) where t1.isActive = 'Y' order by t1.ParId ;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?EmpId", EmpId ?? "");

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                EmployeesEvaluationDetails Res = new EmployeesEvaluationDetails();
                Res.ParString = Reader["ParString"] as string;
                Res.ParId = Reader.GetInt32(Reader.GetOrdinal("ParId"));
                Res.ParWieght = Reader.GetDouble(Reader.GetOrdinal("ParWieght"));
                Res.Description = Reader["ParDescription"] as string;
                // Becomes null when the parameter has no detail row, because as string turns
                // DBNull into null.
                Res.Note = Reader["Note"] as string;

                // A missing score is read as 0, so an unscored parameter looks the same as a score
                // of 0.
                int index = Reader.GetOrdinal("ParValue");
                if (!Reader.IsDBNull(index))
                {
                    Res.ParValue = Reader.GetDouble(index);
                }
                else
                {
                    Res.ParValue = 0;
                }
                fc.Add(Res);

            }
            Reader.Close();

            return fc;
        }

        /// <summary>
        /// Moves all of an employee's detail rows to a new id. EmployeesReport.UpdateEmpId does the
        /// same for the report table.
        /// </summary>
        public static bool UpdateEmpId(string NewEmpId, string OldId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE employeesevaluationdetails SET  EmployeeID = ?NewEmpId  WHERE EmployeeID = ?OldId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?NewEmpId", NewEmpId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?OldId", OldId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;

            }
            catch (MySqlException)
            {

            }
            return false;
        }
        /// <summary>
        /// Averages the Result column of employeesevaluationresults over an inclusive month range.
        /// For example, results 80 and 90 in months 3 to 5 give 85. AVG returns NULL when there are
        /// no rows, and the method then returns 0.
        /// </summary>
        public static double AverageResultEvaluation(string EmpID, int startmonth, int endmonth)
        {
            // Rows whose EmployeeId equals 0 are excluded from the average.
            MySQLClass.cmd1.CommandText = "Select  AVG(Result) from  employeesevaluationresults where EmployeeId = ?EmpID  and month between " + startmonth.ToString() + " and " + endmonth.ToString() + "  and EmployeeId != 0 ;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?EmpID", EmpID ?? "");
            double average = 0;

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            if (Reader.Read())
            {
                if (!Reader.IsDBNull(0))
                    average = Reader.GetDouble(0);

            }
            Reader.Close();

            return average;

        }
        /// <summary>
        /// Averages one parameter's ParValue over an inclusive month range. It returns 0 when no
        /// rows match, the same as a true average of 0.
        /// </summary>
        public static double AverageParEvaluation(string EmpID, int startmonth, int endmonth, string ParId)
        {

            double average = 0;
            MySQLClass.cmd1.CommandText = "Select  AVG(ParValue) from  employeesevaluationdetails where EmployeeId = ?EmpID  and  ParId =?ParId and month between " + startmonth.ToString() + " and " + endmonth.ToString() + " ;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?EmpID", EmpID ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("?ParId", ParId ?? "");

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            if (Reader.Read())
            {
                if (!Reader.IsDBNull(0))
                    average = Reader.GetDouble(0);

            }
            Reader.Close();

            return average;

        }
    }
}
