/*
 * Computes and stores an employee's monthly weighted evaluation score in employeesreport.
 * CalculateScore sets Score, EmpID and month from the employee's detail rows for active
 * parameters. insert then writes those three values as a new row, so the two are used in that
 * order. The static methods delete or re-key all rows of one employee. Every query runs on the
 * shared MySQLClass.cmd1.
 */
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    class EmployeesReport
    {
        public string EmpID { get; set; }
        public int month { get; set; }
        public double Score { get; set; }
        public bool insert()
        {
            try
            {
                // The values are positional: employee id, month, then Score.
                MySQLClass.cmd1.CommandText = "INSERT INTO employeesreport VALUES (?EmpID," + month.ToString() + ",'" + Score.ToString() + "');";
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

        public static bool Delete(string EmpID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Delete From employeesreport  WHERE EmployeeId = ?EmpID; ";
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
        public static bool UpdateEmpId(string NewEmpId, string OldId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE employeesreport SET  EmployeeId = ?NewEmpId  WHERE EmployeeId = ?OldId;";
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
        /// Sums ParWieght * ParValue / 100 over the month's detail rows. For example, weight 40
        /// with value 75 and weight 60 with value 50 give 30 + 30 = 60. Returns true whenever the
        /// query runs, even if it found no rows, and false on a MySQL error.
        /// </summary>
        public bool CalculateScore(string EmpId, int month)
        {
            try
            {
                bool check_res = false;
                // The isActive test in WHERE also drops detail rows that have no matching
                // parameter, since their isActive is NULL.
                MySQLClass.cmd1.CommandText = "Select ParWieght, ParValue from employeesevaluationdetails as t1 LEFT JOIN employeesevaluationpar as t2 ON t1.ParId = t2.ParId where EmployeeId = ?EmpId and Month = " + month.ToString() + " and isActive = 'Y' ;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?EmpId", EmpId ?? "");

                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                Score = 0;
                while (Reader.Read())
                {
                    check_res = true;
                    Score += (Reader.GetDouble(0) * Reader.GetDouble(1) / 100);

                }
                Reader.Close();
                EmpID = EmpId;
                this.month = month;

                // -1 marks a month with no scored active parameters, so it stays distinct from a
                // computed score of 0.
                if (check_res)
                    Score = (Score);
                else
                    Score = -1;

                return true;

            }
            catch (MySqlException)
            {

            }

            return false;

        }






    }
}
