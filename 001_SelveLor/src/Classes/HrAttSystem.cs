/*
 * Maps rows of the hrattsystems table to HrAttSystem objects and back, and installs two MySQL
 * stored functions that turn a cost into a per-hour rate. Writes build SQL text from the object's
 * properties, while reads fill objects through one positional reader helper that expects the same
 * column order that Insert writes. The methods share the command objects MySQLClass.cmd1 and cmd2,
 * so each reader is closed before that command runs another query. Most failures are caught and
 * turned into a default result such as false, null, 0, -1 or an empty collection, instead of being
 * raised to the caller.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using System.Windows.Forms;
using System.Linq;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// One attendance system: normal and Ramadan working hours, overtime factors, leave counts and
    /// weekly holidays; every property maps to one column of hrattsystems.
    /// </summary>
    public class HrAttSystem
    {
        public int SysId { get; set; }
        public string SysString { get; set; }
        public int SysType { get; set; }
        public TimeSpan StartHour { get; set; }
        public TimeSpan EndHour { get; set; }
        public bool BeforeStart { get; set; }
        public bool Substitute { get; set; }
        public string NumHoldayDays { get; set; }
        public int TotalMinutes { get; set; }
        public double OverTimeFactor { get; set; }
        public double OverDaysTimeFactor { get; set; }
        public int NumDay { get; set; }
        public int NumVacDay { get; set; }
        public int NumVacSick { get; set; }
        /// <summary>
        /// Holds 'Y' or 'N'; Insert sets 'Y', Delete sets 'N', and the filtered reads return only
        /// 'Y' rows.
        /// </summary>
        public char isActive { get; set; }
        /// <summary>
        /// The CalcTH stored function compares this column to 'Y' when it picks the Ramadan hours.
        /// </summary>
        public char isRamadanActive { get; set; }
        public int LateAfter { get; set; }
        public int ExtraAfter { get; set; }
        public int MaxWorkMinutes { get; set; }
        /// <summary>
        /// CalcTH uses these Ramadan hours instead of StartHour/EndHour when isRamadanActive is 'Y'
        /// and the month date falls between StartDateRam and EndDateRam.
        /// </summary>
        public TimeSpan StartHourRam { get; set; }
        public TimeSpan EndHourRam { get; set; }
        public DateTime StartDateRam { get; set; }
        public DateTime EndDateRam { get; set; }
        public int TotalMinutesRam { get; set; }
        public int ShiftMinutes { get; set; } // in minutes
        public int RamShiftMinutes { get; set; } // in minutes
        public int plusholday { get; set; }
        /// <summary>
        /// When true and SysType is 1, CalcCPH divides the stored cost by the days in the month and
        /// the daily hours; otherwise the cost passes through unchanged.
        /// </summary>
        public bool costbymonth { get; set; }
        public bool ComputeVac { get; set; }
        public DateTime StartHolidayDate { get; set; }
        /// <summary>
        /// Read by position, one character per index; SystemWeakHolidays treats each 'Y' as a
        /// holiday at that index.
        /// </summary>
        public string WeakHolidays { get; set; }

        /// <summary>
        /// NumDay defaults to 30 here, but a row read with NULL NumDay gets 1 from the reader
        /// helper, so new objects and loaded objects can differ.
        /// </summary>
        public HrAttSystem()
        {

            NumDay = 30;
            ExtraAfter = LateAfter = 0;

        }
        /// <summary>
        /// Adds a new active row and stores the generated key in SysId; returns false only when
        /// MySQL raises an error.
        /// </summary>
        public bool Insert()
        {
            try
            {
                // Set before the SQL is built so that every inserted row starts out active.
                isActive = 'Y';
                // VALUES has no column list, so the order here must match the table's column
                // order, the same order GetAttendanceSystemDataFromReader reads. SysId is null so
                // MySQL assigns it. TimeSpan "c" gives text such as 08:30:00, the doubles use
                // InvariantCulture so the decimal mark is always '.', and the bools render as
                // True/False, which MySQL reads as keywords.
                MySQLClass.cmd1.CommandText = "INSERT INTO hrattsystems VALUES (null,'" + EscapeSql(SysString) + "',"
                    + SysType.ToString() + ",'" + StartHour.ToString("c") + "','" + EndHour.ToString("c") + "','"
                    + BeforeStart.ConvertToChar().ToString() + "','" + Substitute.ConvertToChar().ToString() + "','"
                    + EscapeSql(NumHoldayDays) + "'," + TotalMinutes.ToString() + "," + OverTimeFactor.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",'" + NumDay.ToString() +
                    "','" + NumVacDay.ToString() + "','" + NumVacSick.ToString() + "','" + isActive.ToString() +
                    "','" + isRamadanActive.ToString() + "'," + LateAfter.ToString() + "," + ExtraAfter.ToString() + ",'" +
                    StartDateRam.ToString(GlobalVars.DateTimeFormat) + "','" + EndDateRam.ToString(GlobalVars.DateTimeFormat) + "','" + StartHourRam.ToString("c") + "','" +
                    EndHourRam.ToString("c") + "'," + TotalMinutesRam.ToString() + "," + MaxWorkMinutes.ToString() + "," + ShiftMinutes.ToString() + "," + RamShiftMinutes.ToString() + "," + plusholday.ToString() + "," + costbymonth.ToString() + "," + ComputeVac.ToString() +
                    ",'" + StartHolidayDate.ToString(GlobalVars.DateOnlyFormat) + "','" + EscapeSql(WeakHolidays) + "'," + OverDaysTimeFactor.ToString(System.Globalization.CultureInfo.InvariantCulture) + ");";
                MySQLClass.cmd1.ExecuteNonQuery();
                // Reads back the key generated by the INSERT above on the same command, and it
                // must run before any other insert on that connection.
                MySQLClass.cmd1.CommandText = "SELECT SysId FROM hrattsystems WHERE SysId = @@IDENTITY;";
                this.SysId = (int)MySQLClass.cmd1.ExecuteScalar();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException e)
            {
                return false;
            }
        }

        /// <summary>
        /// Rewrites every column of the row whose key equals SysId, so SysId must come from Insert
        /// or a read first. Any exception returns false.
        /// </summary>
        public bool Update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE hrattsystems SET SysString = '" + EscapeSql(SysString)
                    + "',SysType = " + SysType.ToString()
                    + ",StartHour = '" + StartHour.ToString("c") + "',EndHour = '" + EndHour.ToString("c") + "',BeforeStart = '"
                    + BeforeStart.ConvertToChar().ToString() + "',Substitute = '" + Substitute.ConvertToChar().ToString()
                    + "',NumHoldayDays = '" + EscapeSql(NumHoldayDays) + "',TotalMinutes = " + TotalMinutes.ToString() + ",OverTimeFactor = "
                    + OverTimeFactor.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",NumDay = " + NumDay.ToString()
                    + ",NumVacDay = " + NumVacDay.ToString() + ",NumVacSick = " + NumVacSick.ToString()
                    + ",isActive= '" + isActive.ToString() + "' ,isRamadanActive= '" + isRamadanActive.ToString() + "' ,LateAfter= '" + LateAfter.ToString() + "' ,ExtraAfter= '" + ExtraAfter.ToString()
                    + "', StartDateRam= '" + StartDateRam.ToString(GlobalVars.DateTimeFormat) + "', EndDateRam= '" + EndDateRam.ToString(GlobalVars.DateTimeFormat)
                    + "', StartHourRam = '" + StartHourRam.ToString("c") + "',EndHourRam = '" + EndHourRam.ToString("c") + "',TotalMinutesRam = " + TotalMinutesRam.ToString()
                    + ", MaxWorkMinutes= " + MaxWorkMinutes.ToString() + ", ShiftMinutes = " + ShiftMinutes.ToString() + ", RamShiftMinutes = " + RamShiftMinutes.ToString() + ", plusholday = " + plusholday.ToString()
                    + ", costbymonth = " + costbymonth.ToString() + ", ComputeVac = " + ComputeVac.ToString()
                    + ", StartHolidayDate = '" + StartHolidayDate.ToString(GlobalVars.DateOnlyFormat) + "', WeakHolidays= '" + EscapeSql(WeakHolidays) + "', OverDaysTimeFactor = " + OverDaysTimeFactor.ToString(System.Globalization.CultureInfo.InvariantCulture)
                    + " WHERE SysId = " + SysId.ToString() + ";";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Soft delete: the row stays in the table, but isActive becomes 'N' and the whole object
        /// is written through Update, so it drops out of the reads that filter on isActive = 'Y'.
        /// </summary>
        public bool Delete()
        {

            try
            {
                isActive = 'N';
                this.Update();
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Recreates two stored functions in the database named by theDBName. CalcCPH(sysid, cost,
        /// month) returns the cost unchanged unless the system has SysType 1 and costbymonth set.
        /// In that case it returns ROUND(cost / days in month / CalcTH, 2); for example, 3000 in a
        /// 30-day month with 8 daily hours gives 3000/30/8 = 12.50.
        /// </summary>
        public static void PrepareCostPerHourFunction()
        {
            try
            {
                // Selects the target database on cmd2's connection so that DROP and CREATE act on
                // it.
                MySQLClass.cmd2.CommandText = "USE `" + Classes.Database.GlobalVars.theDBName + "`;";
                MySQLClass.cmd2.ExecuteNonQuery();


                MySQLClass.cmd2.CommandText = "DROP FUNCTION IF EXISTS CalcCPH;\n" +
                    "CREATE FUNCTION CalcCPH(sysidd INT,costberhour DOUBLE,monthVal DATE)\n" +
                    "RETURNS DOUBLE\n" +
                    "READS SQL DATA\n" +
                    "BEGIN\n" +
                    "	DECLARE cal BOOLEAN;\n" +
                    "	DECLARE systype1 INT;\n" +
                    "	DECLARE tothour DOUBLE;\n" +
                    "	DECLARE ValueReturn DOUBLE;\n" +
                    "	SET systype1 = (SELECT systype FROM `hrattsystems` WHERE sysid = sysidd LIMIT 1);\n" +
                    "	SET cal = (SELECT costbymonth FROM `hrattsystems` WHERE sysid = sysidd LIMIT 1);\n" +
                    "	IF systype1 = 1 AND cal THEN\n" +
                    "	SET tothour = CalcTH(sysidd,monthVal);\n" +
                    "	SET ValueReturn = ROUND(costberhour/DAY(LAST_DAY(monthVal))/tothour,2);\n" +
                    "	ELSE\n" +
                    "	SET ValueReturn = costberhour;\n" +
                    "	END IF;\n" +
                    "	RETURN ValueReturn; \n" +
                    "END;";

                MySQLClass.cmd2.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }
            finally
            {
            }



            // A separate try block, so if the first function fails to install, the second still
            // gets its attempt.
            try
            {
                MySQLClass.cmd2.CommandText = "USE `" + Classes.Database.GlobalVars.theDBName + "`;";
                MySQLClass.cmd2.ExecuteNonQuery();



                // CalcTH returns the daily working hours, using the Ramadan pair when it applies.
                // An overnight shift gives a negative difference, which is wrapped by adding 24.
                // For example, start 22:00 and end 06:00 give -16 hours, and -16 + 24 = 8.
                MySQLClass.cmd2.CommandText = "DROP FUNCTION IF EXISTS CalcTH;\n" +
                    "CREATE FUNCTION CalcTH(sysidd INT,monthVal DATE)\n" +
                    "RETURNS DOUBLE\n" +
                    "READS SQL DATA\n" +
                    "BEGIN\n" +
                    "   DECLARE tothour DOUBLE;\n" +
                    "   SET tothour = (SELECT TIME_TO_SEC(IF(isramadanactive = 'Y' AND(monthVal BETWEEN DATE(startdateram) AND DATE(enddateram)), SUBTIME(endhourram,starthourram), SUBTIME(endhour,starthour))) / 3600 FROM `hrattsystems` WHERE sysid = sysidd LIMIT 1);\n" +
                    "	IF tothour < 0 THEN\n" +
                    "	SET tothour = tothour + 24;\n" +
                    "	END IF;\n" +
                    "	RETURN tothour;\n" +
                    "END;";

                MySQLClass.cmd2.ExecuteNonQuery();
            }
            catch (Exception ex)
            {

            }
            finally
            {
            }
        }


        /// <summary>
        /// Maps each system's first column, read as a string, to the names of its weekly holiday
        /// days. An exception ends the loop, and the dictionary keeps the rows it read up to that
        /// point.
        /// </summary>
        public static Dictionary<string, List<string>> SystemWeakHolidays()
        {
            Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();
            MySQLClass.cmd2.CommandText = "SELECT * FROM hrattsystems;";
            MySqlDataReader Reader = MySQLClass.cmd2.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    List<string> list = new List<string>();
                    // A NULL WeakHolidays becomes "", so that system maps to an empty list.
                    string str = Reader.IsDBNull(Reader.GetOrdinal("WeakHolidays")) ? "" : Reader.GetValue<string>(Reader.GetOrdinal("WeakHolidays"));
                    // Index i of the string is the day position, so "NNNNYNN" adds only the name
                    // for index 4.
                    for (int i = 0; i < str.Length; i++)
                        if (str[i] == 'Y')
                            list.Add(Global.Functions.GetArabicName("", i));
                    dic.Add(Reader.GetValue<string>(0), list);
                }
            }
            catch (Exception ex)
            {


            }
            finally
            {
                Reader.Close();
            }
            return dic;
        }
        /// <summary>
        /// Returns null when no row has this SysId or when reading fails. Callers can pass their
        /// own command to avoid cmd2, for example while cmd2 already has a reader open.
        /// </summary>
        public static HrAttSystem GetAttendanceSystemsByID(int SysId, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd2;
            HrAttSystem ld = null;
            cmd1.CommandText = "SELECT * FROM hrattsystems WHERE SysId= " + SysId.ToString() + " ;";
            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {

                    // Replaced on the next line by the helper's own new instance.
                    ld = new HrAttSystem();
                    ld = GetAttendanceSystemDataFromReader(Reader);
                }

            }
            catch (Exception ex)
            {

            }
            finally
            {
                Reader.Close();
            }



            return ld;
        }

        /// <summary>
        /// Reads the current row by column position, not by name, so the table's column order must
        /// match this sequence (it is the Insert order). Each line tests column i for NULL, then
        /// advances i and reads column i - 1, which is the same column. NULLs get fixed fallbacks,
        /// for example SysType -1, OverTimeFactor 1, NumDay 1.
        /// </summary>
        private static HrAttSystem GetAttendanceSystemDataFromReader(MySqlDataReader Reader)
        {
            HrAttSystem ld = new HrAttSystem();
            int i = 0;

            ld.SysId = Reader.IsDBNull(i++) ? 0 : Reader.GetInt32(i - 1);
            ld.SysString = Reader.IsDBNull(i++) ? "" : Reader.GetValue<string>(i - 1);
            ld.SysType = Reader.IsDBNull(i++) ? -1 : Reader.GetInt32(i - 1);
            ld.StartHour = Reader.IsDBNull(i++) ? new TimeSpan() : Reader.GetTimeSpan(i - 1);
            ld.EndHour = Reader.IsDBNull(i++) ? new TimeSpan() : Reader.GetTimeSpan(i - 1);
            ld.BeforeStart = Reader.IsDBNull(i++) ? false : Reader.GetBoolean(i - 1);
            ld.Substitute = Reader.IsDBNull(i++) ? false : Reader.GetBoolean(i - 1);
            ld.NumHoldayDays = Reader.IsDBNull(i++) ? "0" : Reader.GetValue<string>(i - 1);
            ld.TotalMinutes = Reader.IsDBNull(i++) ? 0 : Reader.GetInt32(i - 1);
            ld.OverTimeFactor = Reader.IsDBNull(i++) ? 1 : Reader.GetDouble(i - 1);
            ld.NumDay = Reader.IsDBNull(i++) ? 1 : Reader.GetInt32(i - 1);
            ld.NumVacDay = Reader.IsDBNull(i++) ? 1 : Reader.GetInt32(i - 1);
            ld.NumVacSick = Reader.IsDBNull(i++) ? 1 : Reader.GetInt32(i - 1);
            ld.isActive = Reader.IsDBNull(i++) ? '\0' : Reader.GetChar(i - 1);
            ld.isRamadanActive = Reader.IsDBNull(i++) ? '\0' : Reader.GetChar(i - 1);
            ld.LateAfter = Reader.IsDBNull(i++) ? 0 : Reader.GetInt32(i - 1);
            ld.ExtraAfter = Reader.IsDBNull(i++) ? 0 : Reader.GetInt32(i - 1);
            ld.StartDateRam = Reader.IsDBNull(i++) ? new DateTime() : Reader.GetDateTime(i - 1);
            ld.EndDateRam = Reader.IsDBNull(i++) ? new DateTime() : Reader.GetDateTime(i - 1);
            ld.StartHourRam = Reader.IsDBNull(i++) ? new TimeSpan() : Reader.GetTimeSpan(i - 1);
            ld.EndHourRam = Reader.IsDBNull(i++) ? new TimeSpan() : Reader.GetTimeSpan(i - 1);
            ld.TotalMinutesRam = Reader.IsDBNull(i++) ? 0 : Reader.GetInt32(i - 1);
            ld.MaxWorkMinutes = Reader.IsDBNull(i++) ? 0 : Reader.GetInt32(i - 1);
            ld.ShiftMinutes = Reader.IsDBNull(i++) ? 0 : Reader.GetInt32(i - 1);
            ld.RamShiftMinutes = Reader.IsDBNull(i++) ? 0 : Reader.GetInt32(i - 1);
            ld.plusholday = Reader.IsDBNull(i++) ? 0 : Reader.GetInt32(i - 1);
            ld.costbymonth = Reader.IsDBNull(i++) ? false : Reader.GetBoolean(i - 1);
            ld.ComputeVac = Reader.IsDBNull(i++) ? false : Reader.GetBoolean(i - 1);
            ld.StartHolidayDate = Reader.IsDBNull(i++) ? new DateTime() : Reader.GetDateTime(i - 1);
            ld.WeakHolidays = Reader.IsDBNull(i++) ? "" : Reader.GetValue<string>(i - 1);
            ld.OverDaysTimeFactor = Reader.IsDBNull(i++) ? 1 : Reader.GetDouble(i - 1);

            return ld;
        }

        /// <summary>
        /// Returns active systems whose SysString contains every space-separated word of Filter,
        /// ordered by SysId; a blank Filter returns all active systems.
        /// </summary>
        public static List<HrAttSystem> GetAvailableAttendanceSystems(string Filter = "")
        {
            List<HrAttSystem> dataList = new List<HrAttSystem>();

            string Options = "";
            if (!string.IsNullOrWhiteSpace(Filter))
            {
                Filter.Split(' ').ToList().ForEach(x =>
                {
                    if (!string.IsNullOrWhiteSpace(x))
                    {
                        // Each non-blank word adds one LIKE clause, so repeated spaces add no
                        // empty clauses.
                        Options += "SysString LIKE '%" + EscapeSql(x) + "%' AND ";
                    }
                });
                // Dropping the last 4 characters removes the trailing "AND " and keeps one
                // trailing space. For example, "day shift" becomes " AND SysString LIKE '%day%'
                // AND SysString LIKE '%shift%' ". That trailing space separates the clauses from
                // "ORDER BY", which is appended with no leading space.
                if (!string.IsNullOrWhiteSpace(Options)) Options = " AND " + Options.Substring(0, Options.Length - 4);
            }

            MySQLClass.cmd1.CommandText = "SELECT * FROM hrattsystems where isActive = 'Y' " + Options +"ORDER BY hrattsystems.SysId;";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {

                while (Reader.Read())
                {

                    HrAttSystem ld = new HrAttSystem();
                    ld = GetAttendanceSystemDataFromReader(Reader);
                    dataList.Add(ld);


                }

            }
            catch (Exception ex)
            {

            }
            finally
            {
                Reader.Close();
            }

            return dataList;

        }

        /// <summary>
        /// Returns all systems, active or not, keyed by SysId. A duplicate key throws inside the
        /// loop, and the exception is caught, leaving a partial dictionary. The command defaults to
        /// cmd1.
        /// </summary>
        public static Dictionary<int, HrAttSystem> GetAvailableAttendanceSystemsDic(MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            Dictionary<int, HrAttSystem> dataDic = new Dictionary<int, HrAttSystem>();

            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            cmd1.CommandText = "SELECT * FROM hrattsystems ORDER BY hrattsystems.SysId;";
            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    HrAttSystem ld = new HrAttSystem();
                    ld = GetAttendanceSystemDataFromReader(Reader);
                    dataDic.Add(ld.SysId, ld);
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                Reader.Close();
            }

            return dataDic;

        }

        /// <summary>
        /// Same result as GetAvailableAttendanceSystemsDic, but always uses cmd1.
        /// </summary>
        public static Dictionary<int, HrAttSystem> GetDicAllHrAttSystems()
        {
            Dictionary<int, HrAttSystem> dataDic = new Dictionary<int, HrAttSystem>();

            MySQLClass.cmd1.CommandText = "SELECT * FROM hrattsystems ORDER BY hrattsystems.SysId;";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    HrAttSystem ld = new HrAttSystem();
                    ld = GetAttendanceSystemDataFromReader(Reader);
                    dataDic.Add(ld.SysId, ld);
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                Reader.Close();
            }
            return dataDic;
        }
        /// <summary>
        /// Looks up the employee's attendanceid, then loads that system through
        /// GetAttendanceSystemsByID, which uses cmd2. A missing employee or a NULL attendanceid
        /// gives id 0, which returns null unless a system has SysId 0.
        /// </summary>
        public static HrAttSystem GetAttendanceSystemForEmployee(string employeeId)
        {
            HrAttSystem ld = null;
            int attId = 0;

            try
            {
                MySQLClass.cmd1.CommandText = "SELECT attendanceid FROM employees WHERE EmployeeId = '" + EscapeSql(employeeId) + "' ;";
                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    attId = Reader.IsDBNull(0) ? 0 : Reader.GetInt32(0);
                }
                // Closed before the next query so that cmd1's connection has no reader open.
                Reader.Close();

                ld = GetAttendanceSystemsByID(attId);

            }
            catch (MySql.Data.MySqlClient.MySqlException e)
            {

            }
            return ld;
        }

        /// <summary>
        /// Returns NumVacDay of the employee's system through the join, or 0 when the employee has
        /// no matching system or MySQL raises an error.
        /// </summary>
        public static int GetTotalVacation(string employeeId)
        {
            int totalVac = 0;

            try
            {
                MySQLClass.cmd1.CommandText = "SELECT NumVacDay FROM employees join hrattsystems on attendanceid = sysid WHERE EmployeeId = '" + EscapeSql(employeeId) + "' ;";
                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    totalVac = Reader.GetInt32(0);
                }
                Reader.Close();
            }
            catch (MySql.Data.MySqlClient.MySqlException e)
            {

            }
            return totalVac;
        }
        /// <summary>
        /// Returns the ShiftMinutes of the employee's system, or 0 when there is no match or any
        /// exception occurs.
        /// </summary>
        public static int GetShiftMinutesForEmp(string EmpId)
        {
            int shiftMinutes = 0;

            try
            {
                MySQLClass.cmd1.CommandText = " SELECT hrsys.ShiftMinutes FROM hrattsystems AS hrsys " +
                    " JOIN employees AS emp ON emp.AttendanceID = hrsys.SysId WHERE emp.EmployeeId = '" + EscapeSql(EmpId) + "'; ";
                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    shiftMinutes = (Reader.GetInt32(0));
                }
                Reader.Close();
            }
            catch
            {

            }



            return shiftMinutes;
        }
        /// <summary>
        /// The LEFT JOIN with ISNULL(hrsys.sysid) finds employees whose attendanceid matches no
        /// system. The method builds one Arabic line per distinct employeestring, each ending in a
        /// newline, and returns "" when every employee resolves.
        /// </summary>
        public static string GetErrorMessages()
        {
            MySQLClass.cmd2.CommandText = "SELECT DISTINCT employeestring FROM employees AS emp LEFT JOIN hrattsystems AS hrsys ON emp.attendanceid = hrsys.sysid WHERE ISNULL(hrsys.sysid)";
            MySqlDataReader dr = MySQLClass.cmd2.ExecuteReader();
            string msgs = "";

            try
            {
                while (dr.Read())
                {
                    msgs += "نظام الدوام للموظف ( " + dr.GetValue<string>(0) + " ) غير معرّف " + Environment.NewLine;
                }



            }
            catch
            {

            }
            finally
            {
                dr.Close();
            }



            return msgs;

        }

        /// <summary>
        /// Names of active systems only. Returns an empty list when there are none, and null when
        /// an exception occurs, so callers must check for both.
        /// </summary>
        public static List<String> GetAttendanceSystemsNames()
        {
            List<String> WorkSystemsNames = new List<string>();

            try
            {

                MySQLClass.cmd2.CommandText = "SELECT sysstring FROM hrattsystems where isactive = 'Y';";
                var dr = MySQLClass.cmd2.ExecuteReader();

                while (dr.Read())
                {
                    WorkSystemsNames.Add(dr.GetValue<string>(0));

                }
                dr.Close();

                return WorkSystemsNames;
            }
            catch (Exception ex)
            {

                return null;

            }
            finally
            {


            }


        }






        /// <summary>
        /// Returns the CostByMonth flag for the given id, or false when the row is missing or
        /// reading fails; the reader is closed in every case.
        /// </summary>
        public static bool getCostByMonth(string sysid)
        {
            MySqlDataReader dr = null;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT CostByMonth from hrattsystems where sysid = '" + EscapeSql(sysid) + "'";
                dr = MySQLClass.cmd1.ExecuteReader();
                if (dr.Read())
                    return dr.GetBoolean(0);
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
            return false;
        }

        /// <summary>
        /// Returns the SysId of the active system with exactly this name, or -1 on error. A missing
        /// name also gives -1, because ExecuteScalar then returns null and the (int) cast throws
        /// inside the try.
        /// </summary>
        public static long GetAttendanceSystemByName(String sysname)
        {

            try
            {
                MySQLClass.cmd1.CommandText = String.Format("SELECT sysid from hrattsystems where sysstring = '{0}' and isactive = 'Y'", EscapeSql(sysname));
                return (int)MySQLClass.cmd1.ExecuteScalar();
            }
            catch (Exception ex)
            {

                return -1;

            }

        }

        /// <summary>
        /// Null becomes "". Other values go through MySqlHelper.EscapeString so they can sit inside
        /// the single-quoted literals these queries build.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }
    }
}
