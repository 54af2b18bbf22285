/*
 * Reads and writes monthly evaluation results per employee in employeesevaluationresults, keyed by
 * employee id and month, and builds report tables from those results and from per-parameter detail
 * rows. Instance methods insert, update or delete the one row matching EmpID and month, and static
 * methods work by id alone, list parameter details or fill a caller's DataTable. Methods that
 * query share cmd1 from MySQLClass, each setting its text and clearing its parameters first. The
 * report methods add rows of employee id, name and value, and GetEmployeesAvgEval then overwrites
 * the value column of such a table with averages.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Text;
using static SelveLor.Classes.Database.MySQLClass;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;

namespace SelveLor.Classes
{
    public class EmployeesEvaluationResults
    {
        public string EmpID { get; set; }
        public double Result { get; set; }
        public string Pos { get; set; }
        public string Neg { get; set; }

        /// <summary>
        /// Month number stored with the result; together with EmpID it identifies the row for
        /// Delete and Update.
        /// </summary>
        public int month { get; set; }
        
        public bool insert()
        {
            try
            {
                // Values are positional (employee id, month, result, positives, negatives), so the
                // table's columns must be in that order. Result is formatted with
                // InvariantCulture, so 3.5 is sent as 3.5 and not as 3,5 under a culture that uses
                // a decimal comma.
                cmd1.CommandText = "INSERT INTO employeesevaluationresults VALUES (?EmpID," + 
                                      this.month + "," + 
                                      this.Result.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",?Pos,?Neg);";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?EmpID", this.EmpID ?? ""));
                cmd1.Parameters.Add(new MySqlParameter("?Pos", this.Pos ?? ""));
                cmd1.Parameters.Add(new MySqlParameter("?Neg", this.Neg ?? ""));
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// Removes every month's result for the given employee, unlike the instance Delete, which
        /// removes one month.
        /// </summary>
        public static bool Delete(string EmpID)
        {
            try
            {
                cmd1.CommandText = "Delete From employeesevaluationresults " +
                                    " WHERE EmployeeId = ?EmpID; "; 
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?EmpID", EmpID ?? ""));
                
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public bool Delete()
        {
            try
            {
                cmd1.CommandText = "DELETE FROM employeesevaluationresults" +
                                    " WHERE EmployeeID = ?EmpID and month = "  + this.month + " ;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?EmpID", this.EmpID ?? ""));
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }
        
        /// <summary>
        /// Changes only Result, Positives and Negatives; EmpID and month select the row and stay as
        /// they are. Returns true even when no row matches.
        /// </summary>
        public bool Update() 
        {
            try
            {
                cmd1.CommandText = "UPDATE employeesevaluationresults SET " +
                                    "Result = " + this.Result.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " +
                                    "Positives = ?Pos, " +
                                    "Negatives = ?Neg" +
                                    " WHERE EmployeeId = ?EmpID and " +
                                    "Month = " + this.month + " ;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?Pos", this.Pos ?? ""));
                cmd1.Parameters.Add(new MySqlParameter("?Neg", this.Neg ?? ""));
                cmd1.Parameters.Add(new MySqlParameter("?EmpID", this.EmpID ?? ""));
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// Moves all result rows, for every month, from OldId to NewEmpId.
        /// </summary>
        public static bool UpdateEmpId(string NewEmpId, string OldId)
        {
            try
            {
                cmd1.CommandText = "UPDATE employeesevaluationresults SET " +
                                    " EmployeeId = ?NewEmpId " +
                                    " WHERE EmployeeId = ?OldId;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?NewEmpId", NewEmpId ?? ""));
                cmd1.Parameters.Add(new MySqlParameter("?OldId", OldId ?? ""));
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public static List<EmployeesEvaluationDetails> AllEvaluationDetails(string EmpId , int month)
        {
            List<EmployeesEvaluationDetails> data = new List<EmployeesEvaluationDetails>();
            // Starts from every active parameter in employeesevaluationpar and left-joins this
            // employee's detail row for the month. The employee and month tests sit in the ON
            // clause, so a parameter with no matching detail still appears once, with NULL detail
            // columns.
            cmd1.CommandText = "Select t1.ParId , ParWieght, ParValue,ParDescription , ParString " +
                               "from employeesevaluationpar as t1 " +
                               "Left JOIN employeesevaluationdetails " +
                               "as t2 ON t1.ParId = t2.ParId " +
                               " and (EmployeeId= ?EmpId or EmployeeId IS NULL) and (month = "+month.ToString()+" or month is null) where t1.isActive = 'Y' ;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?EmpId", EmpId ?? ""));
            MySqlDataReader dr = cmd1.ExecuteReader();

            while (dr.Read())
            {
                EmployeesEvaluationDetails det = new EmployeesEvaluationDetails();
                // Casting with as yields null for a NULL column instead of throwing.
                det.ParString = dr["ParString"] as string;
                det.ParId = dr.GetInt32(dr.GetOrdinal("ParId"));
                det.ParWieght = dr.GetDouble(dr.GetOrdinal("ParWieght"));
                det.Description = dr["ParDescription"] as string;
                int index = dr.GetOrdinal("ParValue");
                // A NULL ParValue comes from a parameter with no detail row and is reported as 0.
                if (dr.IsDBNull(index))
                    det.ParValue = 0;
                else
                    det.ParValue = dr.GetDouble(index);     
                data.Add(det);
            }
            dr.Close();
            return data;
        }
        
        public static EmployeesEvaluationResults GetResultById(string EmpId , int month)
        {
            // These defaults of empty strings and 0 are returned unchanged when no row exists for
            // this employee and month.
            EmployeesEvaluationResults res = new EmployeesEvaluationResults();
            res.Pos = "";
            res.Neg = "";
            res.Result = 0;
            cmd1.CommandText = "Select Positives , Negatives, Result from employeesevaluationresults where EmployeeId= ?EmpId"
                                +" and month = "+month.ToString() + " ;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?EmpId", EmpId ?? ""));

            MySqlDataReader dr = cmd1.ExecuteReader();
            // If several rows match, each overwrites the one before, so the last row read wins; a
            // NULL column keeps the value already held.
            while (dr.Read())
            {
                if(!dr.IsDBNull(0))
                    res.Pos = dr.GetValue<string>(0);
                if(!dr.IsDBNull(1))
                    res.Neg = dr.GetValue<string>(1);
                if(!dr.IsDBNull(2))
                    res.Result = dr.GetDouble(2);
            }
            dr.Close();

            return res;
        }

        public static void GetEmployeesEval(string PrjId = "", string empId = "", string parId = "", string month = "", DataTable dt = null)
        {        
            MySqlDataReader dr = null;
            try
            {
                // The RIGHT JOIN keeps every employee, and because the month test is in the ON
                // clause, an employee without a result for that month gets NULL, which IFNULL
                // turns into 0. The WHERE clause substitutes the requested month for a NULL month,
                // so such employees pass the filter.
                cmd1.CommandText = " SELECT EMP.Employeeid,EMP.EmployeeString,IFNULL(EmpRes.Result,0) " +
                                   " FROM employeesevaluationresults AS EmpRes " +
                                   " RIGHT JOIN employees AS EMP ON EMP.EmployeeId = EmpRes.EmployeeId AND EmpRes.Month = ?month " +
                                   " WHERE IFNULL(EmpRes.Month,?month) = ?month "; 
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?month", month ?? ""));

                // The base query already has a WHERE clause, so optional filters are appended with
                // AND.
                if (!empId.Equals(""))
                {
                    cmd1.CommandText += " AND EMP.EmployeeId = ?empId ";
                    cmd1.Parameters.Add(new MySqlParameter("?empId", empId));
                }
                if (!PrjId.Equals(""))
                {
                    cmd1.CommandText += " AND EMP.ProjectId = ?PrjId ";
                    cmd1.Parameters.Add(new MySqlParameter("?PrjId", PrjId));
                }
                // MySQL sorts NULL lowest, so with DESC the employees without a result for the
                // month come after those with one.
                cmd1.CommandText += " ORDER BY EmpRes.Result DESC; ";

                dr = cmd1.ExecuteReader();
                while (dr.Read())
                    dt.Rows.Add(dr.GetValue<string>(0), dr.GetValue<string>(1), dr.GetDouble(2).ToString());
            }
            catch (Exception) { }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }

        public static void GetEmployeesDetEval(string PrjId = "", string empId = "", string parId = "", string month = "", DataTable dt = null)
        {
            MySqlDataReader dr = null;
            try
            {
                // Follows the same RIGHT JOIN pattern as GetEmployeesEval, but over detail rows:
                // each employee appears with the value of the given parameter for the month, or 0
                // when none exists. This base query has no WHERE clause.
                cmd1.CommandText = " SELECT EMP.EmployeeId , EMP.EmployeeString, IFNULL(ParValue,0) " +
                                   " FROM employeesevaluationdetails  AS t1 RIGHT JOIN employees AS EMP " +
                                   " ON t1.EmployeeId = EMP.EmployeeId  AND MONTH = ?month AND ParId = ?parId "; 
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?month", month ?? ""));
                cmd1.Parameters.Add(new MySqlParameter("?parId", parId ?? ""));

                if (!empId.Equals(""))
                {
                    cmd1.CommandText += " WHERE EMP.EmployeeId = ?empId ";
                    cmd1.Parameters.Add(new MySqlParameter("?empId", empId));
                }
                if (!PrjId.Equals(""))
                {
                    // The keyword depends on whether the employee filter already opened a WHERE
                    // clause. With empId empty and PrjId set this appends WHERE EMP.ProjectId =
                    // ?PrjId, and with both set it appends AND.
                    cmd1.CommandText += (empId.Equals("") ? " WHERE" : " AND") + " EMP.ProjectId = ?PrjId ";
                    cmd1.Parameters.Add(new MySqlParameter("?PrjId", PrjId));
                }
                cmd1.CommandText += " ORDER BY ParValue DESC;";

                dr = cmd1.ExecuteReader();

                while (dr.Read())
                    dt.Rows.Add(dr.GetValue<string>(0), dr.GetValue<string>(1), dr.GetDouble(2).ToString());
            }
            catch (Exception) { }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }


        public static void GetEmployeesAvgEval(int startmonth, int endmonth, DataTable dt)
        {
            try
            {
                string id;
                double res;
                // Expects column 0 to hold the employee id and column 2 the value, the layout that
                // the two report methods above produce.
                for(int i = 0 ; i < dt.Rows.Count ; i ++)
                {
                    id = dt.Rows[i][0].ToString();
                    // The average over startmonth to endmonth is computed by
                    // EmployeesEvaluationDetails for each row in turn.
                    res = EmployeesEvaluationDetails.AverageResultEvaluation(id, startmonth, endmonth);
                    // A nonzero average is written with two decimals, so 3.456 becomes 3.46 with
                    // the current culture's separator, and zero is written as 0. Any exception
                    // stops the loop and leaves later rows unchanged.
                    if (res != 0)
                        dt.Rows[i][2] = string.Format("{0:F2}", res);
                    else
                        dt.Rows[i][2] = "0";    
                
                }
            }
            catch (Exception) { }
        }
    }
}
