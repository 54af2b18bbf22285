/*
 * Stores, loads and reports payments recorded against employees in the employeepayment table.
 * Every method runs on the one shared command Database.MySQLClass.cmd1 and replaces its
 * CommandText and parameter list, so two calls must not run at the same time. The instance methods
 * insert, update, delete and load a single row by Id. insert writes the new key back into Id, so
 * update and delete can follow on the same object. The static methods join payments with
 * employees, projects, money, moneydet and accounts, and return either objects or DataTables with
 * display-ready column names.
 */
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelveLor.Classes
{
    public class EmployeePayment
    {
        public Int64 Id { get; set; } = new Int64();
        /// <summary>
        /// Kept as text and matched against employees.employeeid in every join below.
        /// </summary>
        public string EmployeeId { get; set; }
        public double NoHour { get; set; } = new double();
        public string WorkPlace { get; set; }
        public double Cost { get; set; } = new double();
        public DateTime MDate { get; set; } = new DateTime();
        public Int64 MoneyId { get; set; } = new Int64();
        /// <summary>
        /// Filled only by AllEmployeesPayment from employees.employeestring; insert and update
        /// never write it.
        /// </summary>
        public string EmpNameDump { get; set; }

        /// <summary>
        /// An unsaved instance starts with Id 0 and the current time as MDate.
        /// </summary>
        public EmployeePayment()
        {
            EmployeeId = "0";
            NoHour = 0;
            WorkPlace = "";
            Cost = 0;
            EmpNameDump = "";
            MoneyId = 0;
            MDate = DateTime.Now;
        }

        public bool insert()
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText =

                    " INSERT INTO employeepayment (EmployeeId,NoHour,WorkPlace,Cost,MDate,MoneyId) VALUES " +

                    "(?EmployeeId, " +
                    "?NoHour, " +
                    "?WorkPlace, " +
                    "?Cost, " +
                    "?MDate, " +
                    "?MoneyId);"
                    ;
                // Batching the key lookup into the same command gives ExecuteScalar a result set
                // holding the auto-increment Id of the row just inserted.
                Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // cmd1 still holds the parameters of whatever statement ran on it last, so they
                // are dropped before binding new ones.
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?EmployeeId", EmployeeId));
                // Numeric values are sent as their ToString text and converted by MySQL on write.
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?NoHour", NoHour.ToString()));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?WorkPlace", WorkPlace));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Cost", Cost.ToString()));
                // Only the text produced by GlobalVars.DateOnlyFormat is stored, not the DateTime
                // itself.
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?MDate", MDate.ToString(GlobalVars.DateOnlyFormat)));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?MoneyId", MoneyId.ToString()));
                // The INSERT returns no rows, so the first value read comes from SELECT
                // LAST_INSERT_ID().
                Id = Convert.ToInt64(Database.MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {

                // On a database error Id keeps its previous value; exceptions of any other type
                // are not caught here.
                return false;
            }
        }

        public bool update()
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText =
                    " UPDATE employeepayment SET " +
                    " EmployeeId = ?EmployeeId, " +
                    " NoHour = ?NoHour, " +
                    " WorkPlace = ?WorkPlace, " +
                    " Cost = ?Cost, " +
                    " MDate = ?MDate, " +
                    " MoneyId = ?MoneyId " +
                    " WHERE Id = ?Id;"
                    ;
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?EmployeeId", EmployeeId));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?NoHour", NoHour.ToString()));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?WorkPlace", WorkPlace));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Cost", Cost.ToString()));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?MDate", MDate.ToString(GlobalVars.DateOnlyFormat)));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?MoneyId", MoneyId.ToString()));
                // The row is chosen by Id alone. If no row matches, nothing changes and the method
                // still returns true, because the affected-row count is not checked.
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Id", Id.ToString()));
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        public bool delete()
        {
            try
            {
                // As with update, a missing Id deletes nothing and still reports success.
                Database.MySQLClass.cmd1.CommandText = "DELETE FROM employeepayment WHERE Id = ?Id;";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Id", Id.ToString()));
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        public void retreiveEmployeePayment(string ID)
        {

            // SELECT * is read by ordinal below, so positions 0 to 6 must match the table's column
            // order.
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM employeepayment WHERE ID = ?ID LIMIT 1;";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            MySqlDataReader thisReader = Database.MySQLClass.cmd1.ExecuteReader();
            // When no row matches, every property keeps the value it had before the call.
            if (thisReader.Read())
            {
                Id = thisReader.GetInt64(0);
                EmployeeId = Database.DataReaderExtensions.GetValue<string>(thisReader, 1);
                NoHour = thisReader.GetDouble(2);
                WorkPlace = Database.DataReaderExtensions.GetValue<string>(thisReader, 3);
                Cost = thisReader.GetDouble(4);
                MDate = thisReader.GetDateTime(5);
                MoneyId = thisReader.GetInt64(6);

            }
            // The reader has to be closed before cmd1's connection can run its next command.
            thisReader.Close();
        }

        /// <summary>
        /// Returns one row per employee for the given day, and more than one if an employee has
        /// several payments that day.
        /// </summary>
        public static List<EmployeePayment> AllEmployeesPayment(string date)
        {
            var temp = new List<EmployeePayment>();
            // The date test sits in the LEFT JOIN's ON clause, so an employee with no payment that
            // day still appears. That row gets Id 0, NoHour 0, WorkPlace '' and MoneyId 0, and
            // Cost falls back to the employee's costperhour. For example, costperhour 15 with no
            // payment gives Cost 15, NoHour 0 and Id 0.
            Database.MySQLClass.cmd1.CommandText =
                " SELECT IFNULL(empp.id,'0'),emp.employeeid,emp.employeestring,IFNULL(empp.Cost,emp.costperhour),IFNULL(empp.NoHour,'0'),IFNULL(empp.WorkPlace,''),IFNULL(empp.moneyid,'0') " +
                " FROM employees AS emp LEFT JOIN employeepayment AS empp " +
                " ON emp.employeeid = empp.EmployeeId AND " +
                " DATE(IFNULL(MDATE,?date)) = DATE(?date);"
                ;
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?date", date));
            MySqlDataReader thisReader = Database.MySQLClass.cmd1.ExecuteReader();

            while (thisReader.Read())
            {
                var x = new EmployeePayment();
                x.Id = thisReader.GetInt64(0);
                x.EmployeeId = Database.DataReaderExtensions.GetValue<string>(thisReader, 1);
                x.EmpNameDump = Database.DataReaderExtensions.GetValue<string>(thisReader, 2);
                x.Cost = thisReader.GetDouble(3);
                x.NoHour = thisReader.GetDouble(4);
                x.WorkPlace = Database.DataReaderExtensions.GetValue<string>(thisReader, 5);
                x.MoneyId = thisReader.GetInt64(6);

                temp.Add(x);
            }
            thisReader.Close();
            return temp;
        }

        /// <summary>
        /// Returns a grid-ready table of every payment in the month and year of date, for one
        /// employee or for all of them.
        /// </summary>
        public static DataTable AllEmployeesPaymentDGV(string date, string EmpId)
        {
            // The inner join keeps only employees who have payments in that month. The projects
            // LEFT JOIN turns WorkPlace into a project name, or '' when there is none. The amount
            // column is NoHour × Cost, so 8 hours at 12 gives 96. A blank EmpId leaves out the
            // WHERE clause and returns all employees.
            Database.MySQLClass.cmd1.CommandText =
                " SELECT emp.employeeid AS 'رقم الموظف',emp.employeestring as 'اسم الموظف', DATE_FORMAT(MDATE,'%Y-%m-%d') AS 'التاريخ',IFNULL(projectstring,'') AS 'الورشة',IFNULL(empp.Cost,'') AS 'سعر الساعة' " + Environment.NewLine +
                " ,IFNULL(empp.NoHour,'0') AS 'عدد الساعات',IFNULL(empp.NoHour * empp.Cost,0) AS 'المبلغ' " + Environment.NewLine +
                " FROM employees AS emp JOIN employeepayment AS empp ON emp.employeeid = empp.EmployeeId " + Environment.NewLine +
                " AND MONTH(IFNULL(MDATE,?date)) = MONTH(?date) " + Environment.NewLine +
                " AND YEAR(IFNULL(MDATE,?date)) = YEAR(?date) " + Environment.NewLine +
                " LEFT JOIN projects ON projects.projectid = empp.WorkPlace " + Environment.NewLine +
                (string.IsNullOrWhiteSpace(EmpId) ? " " : (" WHERE EMP.employeeid = ?EmpId;"));
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?date", date));
            // ?EmpId is bound even when the WHERE clause was left out; in that case the statement
            // does not use it.
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?EmpId", EmpId));

            DataTable dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(Database.MySQLClass.cmd1);
            da.Fill(dt);
            return dt;
        }

        public static DataTable AttendanceData(string from, string to)
        {
            var n = Environment.NewLine;
            // The parameters are bound before `from` is reused below as SQL text, so ?from still
            // carries the caller's date.
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?from", from));
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?to", to));

            // This derived table totals each employee's hours and cost × hours, within the date
            // range when both bounds are given. Payments of 5 and 3 hours at cost 10 give SumHour
            // 8 and TotCost 80.
            var emppayHoursJoin = n +
                " JOIN ( " + n +
                " SELECT employeeid, SUM(nohour) AS SumHour,SUM(cost * nohour) AS TotCost FROM employeepayment AS emppay " + n +
                (string.IsNullOrWhiteSpace(from) || string.IsNullOrWhiteSpace(to) ? "" : " WHERE DATE(mdate) BETWEEN DATE(?from) AND DATE(?to) ") + n +
                " GROUP BY employeeid " + n +
                " ) AS NHour ON NHour.employeeid = emppay.employeeid" + n
            ;

            // This derived table totals MoneyOut detail lines per account as the absolute
            // difference between the positive and negative sums. The enum's name is written into
            // the SQL as a literal. The LEFT JOIN gives a null for accounts with no such lines,
            // and the main query turns that into '0'.
            var minAmountJoin = n +
                " LEFT JOIN ( " + n +
                " SELECT mdet.theaccountid,IFNULL(ABS(SUM(mdet.moneypos)-SUM(mdet.moneyneg)),0) AS MInTot " + n +
                " FROM money AS m JOIN moneydet AS mdet ON m.moneyid=mdet.moneyid " + n +
                " WHERE m.moneytype = '" + Enums.MoneyType.MoneyOut.ToString() + "' " + (string.IsNullOrWhiteSpace(from) || string.IsNullOrWhiteSpace(to) ? "" : " AND DATE(moneydate) BETWEEN DATE(?from) AND DATE(?to) ") + " GROUP BY theaccountid " + n +
                " ) AS acc ON acc.theaccountid = ac.accountid " + n
            ;

            // If either bound is blank, the daily rows are not filtered by date, nor are the
            // NHour and acc subqueries.
            if (!string.IsNullOrWhiteSpace(from) && !string.IsNullOrWhiteSpace(to))
                from = " Where emppay.mdate BETWEEN Date(?from) AND Date(?to) ";
            else
                from = "";

            // Builds one row per payment, joined to its money detail lines with a nonzero
            // moneypos, and repeats the employee's range totals on each row. C4 maps the English
            // weekday name to a label, and a day not matched by the first six tests gets the last
            // label. C10 is C8 minus C9, so TotCost 80 less MInTot 30 gives 50. Rows are sorted by
            // employee name, then newest date first.
            Database.MySQLClass.cmd1.CommandText =
                " SELECT emp.employeestring AS C1,emppay.employeeid AS C2,DATE_FORMAT(emppay.mdate,'%Y-%m-%d') AS C3,IF(DATE_FORMAT(emppay.mdate, '%W') = 'Saturday','السبت',IF(DATE_FORMAT(emppay.mdate, '%W') = 'Sunday','الأحد',IF(DATE_FORMAT(emppay.mdate, '%W') = 'Monday','الإثنين',IF(DATE_FORMAT(emppay.mdate, '%W') = 'Tuesday','الثلاثاء',IF(DATE_FORMAT(emppay.mdate, '%W') = 'Wednesday','الأربعاء',IF(DATE_FORMAT(emppay.mdate, '%W') = 'Thursday','الخميس','الجمعة')))))) AS C4, " + n +
                " emppay.nohour AS C5,mdet.moneypos AS C6,NHour.SumHour AS C7,NHour.TotCost AS C8,IFNULL(acc.MInTot,'0') AS C9,(SELECT (C8)) - (SELECT (C9)) AS C10 " + n +
                " FROM employeepayment AS emppay JOIN employees AS emp " + n +
                " ON emppay.employeeid = emp.employeeid " + n +
                " JOIN money AS m ON m.moneyid = emppay.moneyid " + n +
                " JOIN moneydet AS mdet ON mdet.moneyid = m.moneyid AND mdet.moneypos != 0 " + n +
                " JOIN accounts AS ac ON ac.employeeid = emppay.employeeid " + n +
                emppayHoursJoin + minAmountJoin +
                from + n +
                " ORDER BY emp.EmployeeString,emppay.mdate DESC;" + n;

            DataTable dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(Database.MySQLClass.cmd1);
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// A summary version of AttendanceData that returns one row per employee instead of one per
        /// payment.
        /// </summary>
        public static DataTable AttendanceGeneralData(string from, string to)
        {
            var n = Environment.NewLine;
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?from", from));
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?to", to));

            // As in AttendanceData, the parameters were bound first, so `from` can now be replaced
            // by the WHERE text, or by nothing when either bound is blank.
            if (!string.IsNullOrWhiteSpace(from) && !string.IsNullOrWhiteSpace(to))
                from = " Where emppay.mdate BETWEEN Date(?from) AND Date(?to) ";
            else
                from = "";

            // Groups by employee: C3 sums the hours and C4 sums moneypos over the same joined rows
            // that AttendanceData lists one by one.
            Database.MySQLClass.cmd1.CommandText =
                " SELECT emppay.employeeid AS C1,emp.employeestring AS C2," + n +
                " SUM(emppay.nohour) AS C3,SUM(mdet.moneypos) AS C4 " + n +
                " FROM employeepayment AS emppay JOIN employees AS emp " + n +
                " ON emppay.employeeid = emp.employeeid " + n +
                " JOIN money AS m ON m.moneyid = emppay.moneyid " + n +
                " JOIN moneydet AS mdet ON mdet.moneyid = m.moneyid AND mdet.moneypos != 0 " + n +
                " JOIN accounts AS ac ON ac.employeeid = emppay.employeeid " + n +
                from + n +
                " GROUP BY emppay.employeeid ORDER BY emp.EmployeeString,emppay.mdate DESC;" + n;

            DataTable dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(Database.MySQLClass.cmd1);
            da.Fill(dt);
            return dt;
        }
    }
}
