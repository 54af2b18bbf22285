/*
 * Maps rows of the employees table to Employee objects and back, building each SQL statement as
 * text on the shared command MySQLClass.cmd1 and passing text values through Escape. Every
 * positional read assumes the column order that insert writes: id, name string, hierarchy,
 * children, cost per hour, relationship, salary, group, attendance id, project, fingerprint,
 * finger size. The fingerprint template is kept in a text column as one char per byte: GetString
 * turns bytes into text before a write, and GetBytes turns text back into a 1024-byte array after
 * a read. Because every method shares cmd1, each one overwrites its CommandText.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace SelveLor.Classes
{
    public class Employee
    {
        public int NumOfChildren { get; set; }
        public string EmployeeString { get; set; }
        public string hierarchy { get; set; }
        public double CostPerHour { get; set; }
        public string EmployeeId { get; set; }
        public char Relathionship { get; set; }
        public double Salary { get; set; }
        public int GrpID { get; set; }
        public int AttendanceID { get; set; }
        public long ProjectId { get; set; }
        public byte[] fingerprint { get; set; }
        public int fingersize { get; set; }
        /// <summary>
        /// Defaults for a new employee. The fingerprint is left null, so insert or update writes
        /// GetString(null), an empty value, for that column.
        /// </summary>
        public Employee()
        {
            EmployeeId = "0";
            Relathionship = 'S';
            hierarchy = "";
            AttendanceID = -1;
            Salary = 1;
            GrpID = 1;
            ProjectId = 1;
        }
        /// <summary>
        /// Leaves out employeeid 0, which is the id a new Employee starts with.
        /// </summary>
        public static DataTable FindAllEmployees()
        {
            return Accounts.Find("select EmployeeID, AccountString ", "where employeeid != 0");
        }
        /// <summary>
        /// Returns an empty string when no row matches. The using block disposes the reader on both
        /// paths.
        /// </summary>
        public static string GetEmployeeString(string EmployeeId)
        {
            MySQLClass.cmd1.CommandText = "SELECT employeestring FROM employees WHERE employeeid = '"
                + Escape(EmployeeId) + "' ; ";
            using (var Reader = MySQLClass.cmd1.ExecuteReader())
            {
                if (Reader.Read())
                    return Reader.GetValue<string>(0);
            }
            return "";
        }
        /// <summary>
        /// Writes the values positionally, in the same column order that retreiveEmployee and the
        /// list readers use when they read back by index. Only MySqlException is turned into false;
        /// any other exception reaches the caller.
        /// </summary>
        public bool insert()
        {
            try
            {
                // Doubles are formatted with the invariant culture so the decimal separator is
                // always a dot. For example, 12.5 is written as '12.5' even where the local
                // culture would write '12,5'.
                MySQLClass.cmd1.CommandText = "INSERT INTO employees VALUES ('" + Escape(EmployeeId) + "','"
                    + Escape(EmployeeString) + "','" + Escape(hierarchy) + "','" + NumOfChildren + "','" + CostPerHour.ToString(CultureInfo.InvariantCulture)
                    + "','" + Escape(Relathionship.ToString()) + "','" + Salary.ToString(CultureInfo.InvariantCulture) + "','" + GrpID + "','" + AttendanceID
                    + "','" + ProjectId + "','" + Escape(GetString(fingerprint)) + "','" + fingersize + "');";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }
        /// <summary>
        /// Rewrites every column of the row keyed by EmployeeId, but never the id itself;
        /// UpdateEmpId changes the id. The method returns true even when no row matched.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE employees SET NumOfChildren = '" + NumOfChildren
                    + "', Relathionship = '" + Escape(Relathionship.ToString()) + "', EmployeeString = '" + Escape(EmployeeString)
                    + "', hierarchy = '" + Escape(hierarchy) + "', CostPerHour = '" + CostPerHour.ToString(CultureInfo.InvariantCulture) + "', Salary ='" + Salary.ToString(CultureInfo.InvariantCulture)
                    + "', GrpID = '" + GrpID + "', ProjectId ='" + ProjectId + "', AttendanceID ='"
                    + AttendanceID + "', fingerprint = '" + Escape(GetString(fingerprint)) + "', fingersize = '"
                    + fingersize + "'  WHERE EmployeeId = '" + Escape(EmployeeId) + "'; ";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }
        /// <summary>
        /// Truncates each char to its low byte and copies at most 1024 chars, leaving the rest of
        /// the array zero. For example, "AB" gives 65, 66 followed by 1022 zeros, and char 0x0141
        /// becomes 0x41. A blank string gives an all-zero array, and a null string throws at Trim.
        /// </summary>
        public static byte[] GetBytes(string str)
        {
            byte[] bytes = new byte[1024];
            if (!str.Trim().Equals(""))
                for (int i = 0; i < bytes.Length && i < str.Length; i++) bytes[i] = (byte)str[i];
            return bytes;
        }
        /// <summary>
        /// This is the reverse of GetBytes: a char a byte, which the text column keeps (two bytes a
        /// char made chars that it cannot hold, the surrogates, and it put another in their place).
        /// </summary>
        string GetString(byte[] bytes)
        {
            if (bytes == null)
                return "";
            // The result is always 1024 chars long. Longer input is cut at 1024, and shorter input
            // is padded with '\0', so GetBytes on the stored text yields the same 1024 bytes back.
            char[] chars = new char[1024];
            for (int i = 0; i < bytes.Length && i < chars.Length; i++) chars[i] = (char)bytes[i];
            return (new string(chars));
        }
        /// <summary>
        /// Returns true whenever the statement runs, even if no row had that id.
        /// </summary>
        public static bool Delete(string EmpID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Delete From employees  WHERE EmployeeId = '" + Escape(EmpID) + "'; ";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }
        /// <summary>
        /// Only the employees table is changed by this statement.
        /// </summary>
        public static bool UpdateEmpId(string NewEmpId, string OldId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE employees SET  EmployeeId = '" + Escape(NewEmpId) + "'  WHERE EmployeeId = '" + Escape(OldId) + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }
        /// <summary>
        /// Resolves the employee through accounts. If no account has that AccountID, the subquery
        /// yields NULL, EXISTS gives 0, and the result is false. The EXISTS value is read as a
        /// string and compared to "1".
        /// </summary>
        public static bool CheckExist(string AccountID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM employees WHERE EmployeeId = (SELECT EmployeeId FROM accounts WHERE AccountID = '" + Escape(AccountID) + "'))";
                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.HasRows)
                {
                    Reader.Read();
                    string result = Reader.GetValue<string>(0);
                    Reader.Close();
                    if (result.Equals("1"))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (MySqlException)
            { }
            return false;
        }
        public static bool CheckExistByEmpID(string EmployeeId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM employees WHERE  EmployeeId = '" + Escape(EmployeeId) + "')";
                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.HasRows)
                {
                    Reader.Read();
                    string result = Reader.GetValue<string>(0);
                    Reader.Close();
                    if (result.Equals("1"))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (MySqlException)
            { }
            return false;
        }
        /// <summary>
        /// The optional command lets a caller run the lookup on a command other than the shared
        /// cmd1. It returns false when no row matches or on a MySqlException, and then leaves this
        /// object unchanged.
        /// </summary>
        public bool retreiveEmployee(string EmployeeId, MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null)
                    cmd1 = MySQLClass.cmd1;
                cmd1.CommandText = "SELECT * FROM employees WHERE EmployeeId = '" + Escape(EmployeeId) + "'";
                MySqlDataReader Reader = cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    int i = 0;
                    this.EmployeeId = Reader.GetValue<string>(i++);
                    EmployeeString = Reader.GetValue<string>(i++);
                    hierarchy = Reader.GetValue<string>(i++);
                    // NumOfChildren is read as text and parsed, so a non-numeric value throws
                    // FormatException, which is not caught here.
                    NumOfChildren = int.Parse(Reader.GetValue<string>(i++));
                    CostPerHour = Reader.GetDouble(i++);
                    // Keeps only the first character; an empty value throws
                    // IndexOutOfRangeException, which is also not caught.
                    Relathionship = Reader.GetValue<string>(i++)[0];
                    Salary = Reader.GetDouble(i++);
                    GrpID = Reader.GetInt32(i++);
                    AttendanceID = Reader.GetInt32(i++);
                    ProjectId = Reader.GetInt64(i++);
                    fingerprint = GetBytes(Reader.GetValue<string>(i++));
                    fingersize = Reader.GetInt32(i++);
                    Reader.Close();
                    return true;
                }
                Reader.Close();
                return false;
            }
            catch (MySqlException) { }
            return false;
        }
        /// <summary>
        /// Reads the whole table keyed by EmployeeId, using the same column positions as
        /// retreiveEmployee.
        /// </summary>
        public static Dictionary<string, Employee> AllEmployees()
        {
            var employees = new Dictionary<string, Employee>();
            MySQLClass.cmd1.CommandText = " SELECT * FROM employees;";
            var Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                var i = 0;
                var emp = new Employee
                {
                    EmployeeId = Reader.GetValue<string>(i++),
                    EmployeeString = Reader.GetValue<string>(i++),
                    hierarchy = Reader.GetValue<string>(i++),
                    NumOfChildren = int.Parse(Reader.GetValue<string>(i++)),
                    CostPerHour = Reader.GetDouble(i++),
                    Relathionship = Reader.GetValue<string>(i++)[0],
                    Salary = Reader.GetDouble(i++),
                    GrpID = Reader.GetInt32(i++),
                    AttendanceID = Reader.GetInt32(i++),
                    ProjectId = Reader.GetInt64(i++),
                    fingerprint = GetBytes(Reader.GetValue<string>(i++)),
                    fingersize = Reader.GetInt32(i++)
                };
                // Dictionary.Add throws if the same id is read twice.
                employees.Add(emp.EmployeeId.ToString(), emp);
            }
            Reader.Close();
            return employees;
        }
        /// <summary>
        /// Returns a three-slot array that the caller must unpack by index: [0] byte[][] templates,
        /// [1] int[] sizes, [2] string[] names. The three arrays are parallel, so entry i in each
        /// belongs to the same row.
        /// </summary>
        public Object[] retreiveAllTemplatesAndSize()
        {
            Object[] objArr = new Object[3];
            // The arrays are sized from a separate count taken before the select. If the select
            // returns fewer rows, the trailing entries stay null or 0. A MySqlException also
            // returns whatever rows were filled up to that point.
            int count = int.Parse(Functions.GetVal("Count(EmployeeId)", "Employees"));
            byte[][] templateArr = new byte[count][];
            int[] fingersize = new int[count];
            string[] Id = new string[count];
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT EmployeeString,fingerprint,fingersize FROM employees;";
                using (var Reader = MySQLClass.cmd1.ExecuteReader())
                {
                    int i = 0;
                    while (Reader.Read())
                    {
                        // This slot receives EmployeeString, the first column selected, not
                        // EmployeeId.
                        Id[i] = Reader.GetValue<string>(0);
                        templateArr[i] = GetBytes(Reader.GetValue<string>(1));
                        fingersize[i] = Reader.GetInt32(2);
                        i++;
                    }
                }
            }
            catch (MySqlException) { }
            objArr[0] = templateArr;
            objArr[1] = fingersize;
            objArr[2] = Id;
            return objArr;
        }
        /// <summary>
        /// Reads the employee's AttendanceID and resolves it through AttendanceSystems. It returns
        /// null only when a MySqlException is thrown.
        /// </summary>
        internal static AttendanceSystems GetAttendanceSystemForEmployee(string employeeId)
        {
            AttendanceSystems result = null;
            int Id = 0;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT AttendanceID FROM employees WHERE EmployeeId = '" + Escape(employeeId) + "' ;";
                using (var Reader = MySQLClass.cmd1.ExecuteReader())
                    if (Reader.Read())
                        Id = Reader.GetInt32(0);
                // When no employee row matches, Id stays 0 and the lookup still runs with 0. The
                // reader is already disposed at this point.
                result = AttendanceSystems.GetAttendanceSystemsByID(Id);
            }
            catch (MySqlException) { }
            return result;
        }
        /// <summary>
        /// Same lookup as GetAttendanceSystemForEmployee, resolved through HrAttSystem instead.
        /// </summary>
        internal static HrAttSystem GetHrAttSystemForEmployee(string employeeId)
        {
            HrAttSystem result = null;
            int Id = 0;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT AttendanceID FROM employees WHERE EmployeeId = '" + Escape(employeeId) + "' ;";
                using (var Reader = MySQLClass.cmd1.ExecuteReader())
                    if (Reader.Read())
                        Id = Reader.GetInt32(0);
                result = HrAttSystem.GetAttendanceSystemsByID(Id);
            }
            catch (MySqlException) { }
            return result;
        }
        /// <summary>
        /// Returns null, not an empty list, when the table has no rows.
        /// </summary>
        public static List<string> allEmployees()
        {
            List<String> temporary = null;
            MySQLClass.cmd1.CommandText = " SELECT EmployeeId FROM employees ;";
            var Reader = MySQLClass.cmd1.ExecuteReader();
            if (Reader.HasRows)
                temporary = new List<string>();
            while (Reader.Read())
            {
                temporary.Add(Reader.GetValue<string>(0));
            }
            Reader.Close();
            return temporary;
        }

        /// <summary>
        /// Each space-separated word in Filter must match, as a substring, either the id or the
        /// name string. Rows are read with the same positional layout as AllEmployees.
        /// </summary>
        public static List<Employee> AllEmployeesList(string Filter = "")
        {
            List<Employee> empList = new List<Employee>();
            string Options = "";
            if (!string.IsNullOrWhiteSpace(Filter))
            {
                // For example, Filter "12 ali" builds " AND (EmployeeId LIKE '%12%' OR
                // EmployeeString LIKE '%12%') AND (EmployeeId LIKE '%ali%' OR EmployeeString LIKE
                // '%ali%') ". Repeated spaces produce blank words, and those are skipped.
                Filter.Split(' ').ToList().ForEach(x =>
                {
                    if (!string.IsNullOrWhiteSpace(x))
                    {
                        Options += $"(EmployeeId LIKE '%{Escape(x)}%' OR EmployeeString LIKE '%{Escape(x)}%') AND ";
                    }
                });
                if (!string.IsNullOrWhiteSpace(Options))
                    Options = " AND " + Options.Substring(0, Options.Length - 4);
            }
            // Employees whose last log row has eopname '1' are left out. Rows with no log row are
            // kept because of IFNULL. The results are sorted by numeric id.
            MySQLClass.cmd1.CommandText = " \r\n                    SELECT e.* \r\n                    FROM employees AS e LEFT JOIN (SELECT EmpID, EOpName FROM employeeslog WHERE Id IN (SELECT MAX(Id) FROM employeeslog GROUP BY EmpID)) AS emplog\r\n                    ON e.`employeeid` = emplog.`EmpID`\r\n                    WHERE IFNULL(eopname,'-1') != '1' \r\n                    " + Options + "\r\n                    ORDER BY CAST(EmployeeId AS UNSIGNED);\r\n                ";
            var Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                var i = 0;
                var emp = new Employee
                {
                    EmployeeId = Reader.GetValue<string>(i++),
                    EmployeeString = Reader.GetValue<string>(i++),
                    hierarchy = Reader.GetValue<string>(i++),
                    NumOfChildren = int.Parse(Reader.GetValue<string>(i++)),
                    CostPerHour = Reader.GetDouble(i++),
                    Relathionship = Reader.GetValue<string>(i++)[0],
                    Salary = Reader.GetDouble(i++),
                    GrpID = Reader.GetInt32(i++),
                    AttendanceID = Reader.GetInt32(i++),
                    ProjectId = Reader.GetInt64(i++),
                    fingerprint = GetBytes(Reader.GetValue<string>(i++)),
                    fingersize = Reader.GetInt32(i++)
                };
                empList.Add(emp);
            }
            Reader.Close();
            return empList;
        }
        /// <summary>
        /// A null value becomes an empty SQL literal. Otherwise MySqlHelper.EscapeString escapes
        /// quotes and backslashes so the value fits inside the single-quoted literals used above.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }
    }
}
