/*
 * Holiday reads and writes rows of the holidays table and runs the holiday and work-day queries
 * for attendance systems, all through the shared static commands MySQLClass.cmd1 and
 * MySQLClass.cmd2. The instance methods insert, update and delete one row, keyed by HolidayId and
 * tied to an attendance system by SysId. The static methods return holidays as a list, a lookup
 * dictionary, a grid-ready DataTable, or counts of days grouped by daily hours. Each method sets
 * CommandText on the shared command immediately before it executes it, so no two calls may
 * interleave on the same command. Every method except GetHolidays catches all exceptions and
 * reports failure only by returning false or whatever it had collected so far.
 */
using SelveLor.Welcome;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Globals = SelveLor.Welcome.Globals;

namespace SelveLor.Classes
{
    using Database;
    /// <summary>
    /// One holiday date of one attendance system, plus the schedule hours and employee id that only
    /// getAllHolidays fills in.
    /// </summary>
    public class Holiday
    {
        public DateTime Date { get; set; }
        public int SysId { get; set; }
        public string Description { get; set; }
        public int HolidayId { get; set; }
        /// <summary>
        /// The StartHour of the holiday's attendance system; only getAllHolidays sets it.
        /// </summary>
        public TimeSpan start { get; set; }
        /// <summary>
        /// The EndHour of the holiday's attendance system; only getAllHolidays sets it.
        /// </summary>
        public TimeSpan end { get; set; }
        /// <summary>
        /// EmployeeId of an employee with unprocessed attendance, filled only by getAllHolidays;
        /// one holiday yields one object per such employee.
        /// </summary>
        public string empid { get; set; }

        /// <summary>
        /// Adds this holiday as a new row and returns true, or false if anything throws. The VALUES
        /// order (id, description, date, system) fixes the column positions that getAllHolidays
        /// reads back through hl.*.
        /// </summary>
        public bool insert()
        {
            try
            {
                // cmd1 is shared, so parameters left over from an earlier call are cleared before
                // @Description is bound. A null Description is stored as an empty string.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "INSERT INTO holidays VALUES (null,@Description,'" + Date.ToString(Globals.GlobalVars.DateOnlyFormat) + "'," + SysId.ToString() + ");";
                MySQLClass.cmd1.Parameters.AddWithValue("@Description", Description ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Removes the row whose holidayId equals HolidayId; returns true even when no row matched,
        /// because it does not check the affected count.
        /// </summary>
        public bool Delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM holidays WHERE holidayId = " + HolidayId.ToString() + " ;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch { }
            return false;

        }

        /// <summary>
        /// Rewrites description, system and date of the row matching HolidayId; like insert, a null
        /// Description is stored as an empty string, and any exception yields false.
        /// </summary>
        public bool Update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "UPDATE holidays SET Description = @Description, SysId = " + SysId.ToString() + ", Date = '" + Date.ToString(Globals.GlobalVars.DateOnlyFormat) + "' WHERE HolidayId = " + HolidayId.ToString() + " ;";
                MySQLClass.cmd1.Parameters.AddWithValue("@Description", this.Description ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Lists every holiday of each attendance system that has at least one employee with an
        /// unprocessed (Processed = 'N') row in hrattnotready, ordered by system then date. Because
        /// EmployeeId is selected, DISTINCT removes only exact repeats, so a holiday comes back
        /// once per such employee. On failure the rows read before the exception are returned.
        /// </summary>
        public static List<Holiday> getAllHolidays()
        {
            List<Holiday> HolidayList = new List<Holiday>();
            MySqlDataReader reader = null;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT DISTINCT hl.*,hrsys.StartHour,hrsys.EndHour,emp.EmployeeId " +
                                             " FROM hrattnotready AS hrnot JOIN employees AS emp ON emp.EmployeeId = hrnot.EmpID " +
                                             " JOIN hrattsystems AS hrsys ON hrsys.SysId = emp.AttendanceID " +
                                             " JOIN holidays AS hl ON hl.SysId = hrsys.SysId " +
                                             " WHERE hrnot.Processed = 'N' ORDER BY hl.SysId, hl.Date;";
                reader = MySQLClass.cmd1.ExecuteReader();
                while (reader.Read())
                {

                    Holiday hld = new Holiday();
                    // Ordinals 0 to 3 come from hl.* and assume the holidays column order
                    // HolidayId, Description, Date, SysId; 4 to 6 are the explicitly listed extra
                    // columns.
                    hld.HolidayId = reader.GetInt32(0);
                    hld.Description = reader.GetValue<string>(1);
                    hld.Date = reader.GetDateTime(2);
                    hld.SysId = reader.GetInt32(3);
                    hld.start = reader.GetTimeSpan(4);
                    hld.end = reader.GetTimeSpan(5);
                    hld.empid = reader.GetValue<string>(6);
                    HolidayList.Add(hld);
                }
                reader.Close();
                return HolidayList;
            }
            catch { }
            finally {
                if (reader != null)
                    reader.Close();
            }
            return HolidayList;
        }


        /// <summary>
        /// Builds a lookup of every holiday keyed by system id and date, with the description as
        /// value, so callers can test a day with a single key.
        /// </summary>
        public static Dictionary<string, string> getAllHolidaysDic()
        {
            Dictionary<string, string> res = new Dictionary<string, string>();
            MySqlDataReader reader = null;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT hld.sysid,DATE_FORMAT(hld.date, '%d-%m-%Y'),hld.description " +
                                              " FROM hrattsystems AS hrsys JOIN holidays AS hld " +
                                              " ON hrsys.sysid = hld.sysid;";
                reader = MySQLClass.cmd1.ExecuteReader();
                string key = "";
                while (reader.Read())
                {                    
                    // The key joins the system id and the dd-mm-yyyy date with a pipe; system 1 on
                    // 5 March 2026 gives "1|05-03-2026".
                    key = reader.GetValue<string>(0) + "|" + reader.GetValue<string>(1);
                    // When two holiday rows share a system and date, the first description read is
                    // kept and later ones are skipped.
                    if (!res.ContainsKey(key))
                        res.Add(key, reader.GetValue<string>(2));
                }
                reader.Close();
                return res;
            }
            catch { }
            finally {
                if (reader != null)
                    reader.Close();
            }
            return res;
        }

        /// <summary>
        /// Returns a map from daily working hours to a number of days for one system and employee,
        /// summed over three queries that all run on cmd2. The parameters are bound once and reused
        /// by every query; null arguments become empty strings. Any exception returns whatever has
        /// been summed so far.
        /// </summary>
        public static Dictionary<double,int> getHolidaysCountByRam(string SysId, string from, string to, string Empid)
        {
            Dictionary<double, int> res = new Dictionary<double, int>();
            MySqlDataReader reader = null;
            try
            {
                MySQLClass.cmd2.Parameters.Clear();
                MySQLClass.cmd2.Parameters.AddWithValue("@SysId", SysId ?? "");
                MySQLClass.cmd2.Parameters.AddWithValue("@from", from ?? "");
                MySQLClass.cmd2.Parameters.AddWithValue("@to", to ?? "");
                MySQLClass.cmd2.Parameters.AddWithValue("@Empid", Empid ?? "");
                // Builds up to 1000 consecutive dates from @from, keeps those whose weekday
                // matches a 'Y' position in the seven-character weakholidays mask (position 1
                // Saturday through 7 Friday), drops accepted vacation days of the employee and
                // holidays of the system, and counts them per side of the Ramadan range along with
                // the day's net hours.
                MySQLClass.cmd2.CommandText = @"
                    -- ─────────────────────────────────────────────────────────────────────────────
                    -- Purpose : Count working days between two dates for a given employee,
                    --           excluding weekends, public holidays, and Ramadan if active.
                    -- Params  : start_date = '2026-03-05', end_date = '2026-03-11',
                    --           sys_id = '1', emp_id = '20'
                    -- ─────────────────────────────────────────────────────────────────────────────

                    SELECT
                        COUNT(dates.day_name)                                          AS working_days,

	                    IF(sys.isramadanactive = 'Y' AND DATE(dates.mydate) BETWEEN DATE(sys.startdateram) AND DATE(sys.enddateram),  
		                    TIMEDIFF(sys.endhourram,sys.starthourram),  
		                    TIMEDIFF(
			                    TIMEDIFF(sys.endhour,sys.starthour),IFNULL(br.total_break,0))
		                    ) 						AS net_work_hours

                    FROM
                        -- ── 1. Generate a date series between start_date and end_date ───────────────
                        (
                            SELECT
                                @n := @n + 1,
                                DATE_FORMAT(DATE(@from) + INTERVAL (@n - 1) DAY, '%W')   AS day_name,
                                (DATE(@from) + INTERVAL (@n - 1) DAY)                     AS mydate
                            FROM
                                -- Cross-join three digit tables to produce up to 1 000 rows
                                (  SELECT 0 d UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3
                                   UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6
                                   UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9
                                ) t1
                                CROSS JOIN
                                (  SELECT 0 d UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3
                                   UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6
                                   UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9
                                ) t2
                                CROSS JOIN
                                (  SELECT 0 d UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3
                                   UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6
                                   UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9
                                ) t3,
                                (  SELECT @n := 0  ) init         -- reset row counter
                            WHERE
                                DATEDIFF(DATE(@to),
                                         DATE(@from) + INTERVAL (@n - 1) DAY) > 0
                        ) AS dates

                        -- ── 2. Join attendance-system settings ──────────────────────────────────────
                        JOIN  hrattsystems AS sys
                              ON @SysId = sys.sysid

                        -- ── 3. Aggregate total break time for this system ───────────────────────────
                        LEFT JOIN (
                            SELECT
                                br.sysid,
                                SUM(TIMEDIFF(br.end, br.start))   AS total_break
                            FROM   breaks AS br
                            WHERE  br.sysid = @SysId
                        ) AS br
                              ON br.sysid = sys.sysid

                    WHERE
                        -- ── 4. Keep only the configured weekly-off days ──────────────────────────────
                        dates.day_name IN (
                            IF(sys.weakholidays LIKE 'Y______', 'Saturday',  ''),
                            IF(sys.weakholidays LIKE '_Y_____', 'Sunday',    ''),
                            IF(sys.weakholidays LIKE '__Y____', 'Monday',    ''),
                            IF(sys.weakholidays LIKE '___Y___', 'Tuesday',   ''),
                            IF(sys.weakholidays LIKE '____Y__', 'Wednesday', ''),
                            IF(sys.weakholidays LIKE '_____Y_', 'Thursday',  ''),
                            IF(sys.weakholidays LIKE '______Y', 'Friday',    '')
                        )

                        -- ── 5. Exclude approved vacation days for the employee ─────────────────────
                        AND DATE(dates.mydate) NOT IN (
                            SELECT DATE(vc.transinfo1)
                            FROM   vacationsdays AS vc
                            WHERE  vc.empid    = @Empid
                              AND  vc.accepted = '1'
                        )

                        -- ── 5b. Exclude public holidays for this system ───────────────────────────
			            AND DATE(dates.mydate) NOT IN (
			                SELECT DATE(h.date)
			                FROM   holidays AS h
			                WHERE  h.sysid = @SysId
			            )

                    -- ── 6. Group to get one row per schedule type (regular vs Ramadan) ──────────
                    GROUP BY
                        (DATE(dates.mydate) BETWEEN DATE(sys.startdateram) AND DATE(sys.enddateram))
                    ;
                ";
                reader = MySQLClass.cmd2.ExecuteReader();
                double minutes = 0;
                while (reader.Read())
                {
                    // TIMEDIFF returns a signed time, and Math.Abs turns a negative span into a
                    // positive hour count; a span of 07:30 becomes key 7.5. The variable holds
                    // hours despite its name.
                    minutes = Math.Abs(reader.GetTimeSpan(1).TotalHours);
                    // A repeated key adds onto the existing count; the first query gives at most
                    // two groups, one per side of the Ramadan range.
                    if (!res.ContainsKey(minutes))
                        res.Add(minutes, 0);

                    res[minutes] += reader.GetInt32(0);
 
                }
                reader.Close();

                // The second query counts this system's holidays between @from and @to that are
                // not accepted vacation days of the employee, with each day's hours taken from the
                // Ramadan or regular shift minus the summed breaks.
                MySQLClass.cmd2.CommandText = " SELECT COUNT(holidayid) , TIMEDIFF(" +Environment.NewLine+
                    " TIMEDIFF(  " + Environment.NewLine +
                    " IF(hrsys.isramadanactive = 'Y' AND(DATE(holidays.date) BETWEEN DATE(hrsys.startdateram) AND DATE(hrsys.enddateram)), hrsys.endhourram, hrsys.endhour),  " + Environment.NewLine +
                    " IF(hrsys.isramadanactive = 'Y' AND(DATE(holidays.date) BETWEEN DATE(hrsys.startdateram) AND DATE(hrsys.enddateram)), hrsys.starthourram, hrsys.starthour)),IFNULL(br.tot,0)) AS tothour " +Environment.NewLine+
                    " FROM holidays JOIN  hrattsystems AS hrsys ON holidays.SysId = hrsys.sysid  " + Environment.NewLine+
                    " LEFT JOIN (SELECT SUM(TIMEDIFF(br.end,br.start)) tot,br.sysid FROM breaks AS br WHERE br.sysid = @SysId) AS br ON br.sysid = hrsys.sysid "+
                    " WHERE DATE(holidays.date) BETWEEN DATE(@from) AND DATE(@to) AND holidays.sysid = @SysId " + Environment.NewLine +
                    " AND DATE(holidays.date) NOT IN (SELECT DATE(vc.transinfo1) FROM vacationsdays AS vc WHERE vc.empid = @Empid AND vc.accepted =  '1') " + Environment.NewLine+
                    " GROUP BY (DATE(holidays.date) BETWEEN DATE(hrsys.startdateram) AND DATE(hrsys.enddateram)) " +Environment.NewLine;

                // Results add into the keys of the first query: if both give 7.0, a first count of
                // 4 plus a holiday count of 2 leaves 7.0 mapped to 6.
                reader = MySQLClass.cmd2.ExecuteReader();
                while (reader.Read())
                {
                    minutes = Math.Abs(reader.GetTimeSpan(1).TotalHours);
                    if (!res.ContainsKey(minutes))
                        res.Add(minutes, 0);

                    res[minutes] += reader.GetInt32(0);
                   
                }
                reader.Close();
           
                // The third query counts the employee's accepted vacation rows of type 'Vac'
                // between @from and @to, with each end of the shift moved back by Shiftminutes or
                // RamShiftminutes before the difference is taken and breaks are subtracted.
                MySQLClass.cmd2.CommandText = "  SELECT COUNT(vac.empid) , TIMEDIFF("+ Environment.NewLine +
                    " TIMEDIFF(  " + Environment.NewLine +
                    " IF(hrsys.isramadanactive = 'Y' AND(DATE(vac.transinfo1) BETWEEN DATE(hrsys.startdateram) AND DATE(hrsys.enddateram)), SUBTIME(hrsys.endhourram,SEC_TO_TIME(hrsys.RamShiftminutes*60)), ABS(SUBTIME(hrsys.endhour,SEC_TO_TIME(hrsys.Shiftminutes*60)))),  " + Environment.NewLine +
                    " IF(hrsys.isramadanactive = 'Y' AND(DATE(vac.transinfo1) BETWEEN DATE(hrsys.startdateram) AND DATE(hrsys.enddateram)), SUBTIME(hrsys.starthourram,SEC_TO_TIME(hrsys.RamShiftminutes*60)), ABS(SUBTIME(hrsys.starthour,SEC_TO_TIME(hrsys.Shiftminutes*60))))" +
                    " ),IFNULL(br.tot,0)) AS tothour "+Environment.NewLine+
                    " FROM VacationsDays AS vac JOIN  hrattsystems AS hrsys ON @SysId = hrsys.sysid  "+ Environment.NewLine +
                    " LEFT JOIN (SELECT SUM(TIMEDIFF(br.end,br.start)) tot,br.sysid FROM breaks AS br WHERE br.sysid = @SysId) AS br "+Environment.NewLine +
                    " ON br.sysid = hrsys.sysid"+Environment.NewLine+
                    " WHERE DATE(vac.transinfo1) BETWEEN DATE(@from) AND DATE(@to) "+Environment.NewLine+
                    " AND vac.accepted = '1' AND vac.empid = @Empid AND vac.type = 'Vac'"+Environment.NewLine +
                    " GROUP BY (DATE(vac.transinfo1) BETWEEN DATE(hrsys.startdateram) AND DATE(hrsys.enddateram)) " +Environment.NewLine;
                // The previous reader was closed above, which is required before cmd2 can execute
                // another reader on the same connection.
                reader = MySQLClass.cmd2.ExecuteReader();
                while (reader.Read())
                {
                    minutes = Math.Abs(reader.GetTimeSpan(1).TotalHours);
                    if (!res.ContainsKey(minutes))
                        res.Add(minutes, 0);

                    res[minutes] += reader.GetInt32(0);

                }
                reader.Close();
                return res;
            }
            catch { }
            finally {
                if (reader != null)
                    reader.Close();
            }
            return res;
        }

        /// <summary>
        /// Returns the holidays of one system, ordered by date, as a three-column table of strings
        /// (id, formatted date, description) for display.
        /// </summary>
        public static DataTable GetHolidays(int SysId)
        {

            DataTable dt = new DataTable();

            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("Date", typeof(string));
            dt.Columns.Add("Description", typeof(string));

            MySQLClass.cmd1.CommandText = " SELECT HolidayId  ,Date , Description FROM holidays " +
                " WHERE SysId = " + SysId.ToString() + "  order by Date;" ;
            // The reader is opened outside the try, so an error here reaches the caller instead of
            // being swallowed as in the other methods; once it is open, the finally closes it even
            // if reading a row fails.
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            try
            {

            while (reader.Read())
            {
                DataRow firstRow = dt.NewRow();

                // HolidayId is read as a 16-bit integer, so ids beyond the Int16 range throw here
                // and abort the loop.
                firstRow[0] = reader.GetInt16(0).ToString();
                // The date is formatted with the same DateOnlyFormat that insert and Update use to
                // write it.
                firstRow[1] = reader.GetDateTime(1).ToString(Globals.GlobalVars.DateOnlyFormat);
                firstRow[2] = reader.GetValue<string>(2).ToString();

                dt.Rows.Add(firstRow);
            }
            }
            finally
            {
                reader.Close();
            }

            return dt;
        }


    }
}
