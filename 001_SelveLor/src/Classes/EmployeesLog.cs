/*
 * Records dated employee events, each with a value and two vacation figures, in the employeeslog
 * table through the shared command MySQLClass.cmd1. insert writes the current properties and
 * stores the generated row id back into Id, and Delete removes one row by id. getLogs joins the
 * log with employees and attendance systems and returns a DataTable ready for display. It can
 * cover one employee or all employees, newest row first.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using System;
using System.Data;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class EmployeesLog
    {
        #region Attributes

        public long Id { get; set; }
        public string EmpID { get; set; }
        public string EOpName { get; set; }
        public DateTime EDate { get; set; }
        public double EValue { get; set; }
        public double VacNormal { get; set; }
        public double VacSick { get; set; }

        #endregion

        #region Constractors
        public EmployeesLog()
        {
            // Starting from empty strings means insert binds "" rather than null for a log that
            // never had these set.
            this.EmpID = this.EOpName = "";
            // A new log is stamped with the time it was created unless the caller sets another
            // date.
            this.EDate = DateTime.Now;
        }
        #endregion



        #region Methods
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@EmpID", EmpID);
                MySQLClass.cmd1.Parameters.AddWithValue("@EOpName", EOpName);
                // EDate is written as text in GlobalVars.DateTimeFormat, so that format must be
                // one MySQL accepts for a DATETIME column.
                MySQLClass.cmd1.CommandText = "INSERT INTO employeeslog(EmpID,EOpName,EDate,EValue,VacNormal,VacSick) VALUES (@EmpID,@EOpName,'" + EDate.ToString(GlobalVars.DateTimeFormat) + "','" + EValue.ToString() + "','" + VacNormal.ToString() + "','" + VacSick.ToString() + "');";
                // The appended SELECT runs in the same batch on the same connection, so
                // LAST_INSERT_ID() returns the id just generated. The INSERT produces no result
                // set, so ExecuteScalar reads this value.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // Id changes only when the batch succeeds; on any exception the method returns
                // false and leaves Id as it was.
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool Delete(string ID)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ID", ID);
                // Removing an id that does not exist affects no rows and still returns true.
                MySQLClass.cmd1.CommandText = " Delete From employeeslog  WHERE id = @ID; ";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Passing an empty EmpId leaves out the WHERE clause and lists every employee's log. Inner
        /// joins drop any log row whose employee or attendance system has no match. There is no try
        /// block, so query errors reach the caller.
        /// </summary>
        public static DataTable getLogs(string EmpId)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@EmpId", EmpId);
            // eopname 0 and 1 each map to a fixed label, and any other value maps to a third
            // label. eDate is cut to its year-month-day part.
            MySQLClass.cmd1.CommandText = " SELECT id,emp.employeestring AS 'اسم الموظف',IF(eopname = 0 ,'بداية عقد عمل',IF(eopname = 1 ,'نهاية عقد عمل','تغيير الراتب')) AS 'الحركة',DATE_FORMAT(eDate,'%Y-%m-%d') AS 'التاريخ',evalue AS 'الراتب',hrsys.`systype`,hrsys.`costbymonth` " + Environment.NewLine +
                                          " FROM employeeslog AS emplog JOIN employees AS emp" + Environment.NewLine +
                                          " ON emp.`employeeid` = emplog.empid" + Environment.NewLine +
                                          " JOIN hrattsystems AS hrsys ON hrsys.`sysid` = emp.`attendanceid` " + Environment.NewLine + (EmpId == "" ? " " : " WHERE EmpId = @EmpId ") + Environment.NewLine +
                                          " ORDER BY id desc; " +Environment.NewLine ;

            DataTable T = new DataTable();
            MySql.Data.MySqlClient.MySqlDataAdapter A = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            // Fill opens the reader, loads every row and closes it again, leaving the shared
            // command free for the next call.
            A.Fill(T);
            return T;

        }

        #endregion

        #region StaticSqlExpression
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS EmployeesLog (" +
            "Id BIGINT AUTO_INCREMENT," +
            "EmpID VARCHAR(30)," +
            "EOpName VARCHAR(30)," +
            "EDate DATETIME," +
            "EValue double," +
            "VacNormal double," +
            "VacSick double," +
            "PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        #endregion
    }
}
