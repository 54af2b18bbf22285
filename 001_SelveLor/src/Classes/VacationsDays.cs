/*
 * Stores and queries leave records in the vacationsdays table through the shared command
 * MySQLClass.cmd1. Each SQL statement is built by joining text with values passed through Escape.
 * Instance methods write or delete the one record described by the properties, and static methods
 * update, delete or read records by employee and date range. Reads return dictionaries keyed by
 * employee id or by "employee|date", DataTables for grids, or a count string. The SELECTs join
 * employees, and hrattsystems where shift data is needed, so a leave row appears only when its
 * employee exists.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
	class VacationsDays
	{
		/// <summary>
		/// TransInfo1 is the leave start and TransInfo2 the end. Both are written with
		/// GlobalVars.DateTimeFormat, and Delete matches them only to the minute.
		/// </summary>
		public DateTime TransInfo1 { get; set; }
		public DateTime TransInfo2 { get; set; }
		public string EmpID { get; set; }
		/// <summary>
		/// The SQL reads 'Def' and 'Sick' as two named kinds and shows any other value with a third
		/// label; getTotalCost leaves out rows whose type is 'Vac'.
		/// </summary>
		public string type { get; set; }
		public string hierarchy { get; set; }
		/// <summary>
		/// The read queries count a leave only when this is 1, and AllvacsDay gives 0, 1 and any
		/// other value separate status labels.
		/// </summary>
		public int Accepted { get; set; }
		public string Cause { get; set; }

		public VacationsDays()
		{
			// hierarchy and type start empty while EmpID and Cause stay null, which Escape writes
			// as empty strings.
			hierarchy = type = "";
		}

		/// <summary>
		/// Null becomes an empty string; any other value goes through MySqlHelper.EscapeString so
		/// it can sit inside the single-quoted literals these queries build.
		/// </summary>
		private static string Escape(string value)
		{
			return value == null ? "" : MySqlHelper.EscapeString(value);
		}

		public bool insert()
		{
			try
			{
				// Values are positional with no column list, so their order must match the table:
				// employee, start, end, type, hierarchy, accepted, cause.
				MySQLClass.cmd1.CommandText = "Insert INTO vacationsdays VALUES ('" + Escape(EmpID) + "','" + TransInfo1.ToString(GlobalVars.DateTimeFormat) + "','" + TransInfo2.ToString(GlobalVars.DateTimeFormat) + "'" +
                    ",'" + Escape(type) + "','" + Escape(hierarchy) + "','" + Accepted.ToString() + "','" + Escape(Cause) + "');";
				MySQLClass.cmd1.ExecuteNonQuery();
				return true;
			}
			catch { }
			// Any exception is swallowed here, not only MySqlException, and is reported as false.
			return false;
		}

		/// <summary>
		/// move vacs from old emp id to new emp id
		/// </summary>
		/// <param name="NewEmpId">new emp id</param>
		/// <param name="OldId">old emp id</param>
		/// <returns></returns>
		public static bool UpdateEmpId(string NewEmpId, string OldId)
		{
			try
			{
				// Moves every leave row of OldId to NewEmpId and still returns true when no row
				// matches. Only a MySqlException gives false; other exceptions propagate.
				MySQLClass.cmd1.CommandText = "UPDATE vacationsdays SET " +
					" EmpID = '" + Escape(NewEmpId) + "' " +
					" WHERE EmpID = '" + Escape(OldId) + "';";
				MySQLClass.cmd1.ExecuteNonQuery();
			}
			catch (MySqlException) { return false; }
			return true;
		}

		/// <summary>
		/// delete this vac
		/// </summary>
		/// <returns></returns>
		public bool Delete()
		{
			try
			{
				// A row is matched by employee plus start and end, both sides cut to minute
				// precision with DATE_FORMAT. Every row of that employee whose start and end match
				// to the minute is deleted together.
				MySQLClass.cmd1.CommandText = "DELETE FROM vacationsdays " +
					" WHERE EmpID = '" + Escape(EmpID) + "' AND " +
					" DATE_FORMAT(TransInfo1,'%Y-%m-%d %H:%i') = DATE_FORMAT('" + TransInfo1.ToString(GlobalVars.DateTimeFormat) + "','%Y-%m-%d %H:%i') AND " +
					" DATE_FORMAT(TransInfo2,'%Y-%m-%d %H:%i') = DATE_FORMAT('" + TransInfo2.ToString(GlobalVars.DateTimeFormat) + "','%Y-%m-%d %H:%i') ";
				MySQLClass.cmd1.ExecuteNonQuery();
			}
			catch (MySqlException)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// delete vacs by id
		/// </summary>
		/// <param name="EmpID">emp id</param>
		/// <returns></returns>
		public static bool DeleteByEmpID(string EmpID)
		{
			try
			{
				// Removes every leave row of the employee; a null id is escaped to '' and matches
				// only rows with an empty EmpID.
				MySQLClass.cmd1.CommandText = "Delete From vacationsdays " +
				" WHERE EmpID = '" + Escape(EmpID) + "'; ";
				MySQLClass.cmd1.ExecuteNonQuery();
			}
			catch (MySqlException) { return false; }
			return true;
		}

		/// <summary>
		/// get all current month vacs dictionary
		/// </summary>
		/// <param name="EmpID">emp id</param>
		/// <param name="from"></param>
		/// <param name="To"></param>
		/// <returns>emp vacs dictionary</returns>
		public static Dictionary<string, string> getAllVacsDic(string EmpID, string from, string To)
		{
			// Keys are "employeeid|dd-mm-yyyy" of the start date and values are the type label.
			// Only the first day of a leave gets a key, and when two rows share a key the first
			// label read is kept. On a MySqlException the rows read so far are returned.
			Dictionary<string, string> vacdic = new Dictionary<string, string>();
			try
			{
				//where conditions
				MySQLClass.cmd1.CommandText = "SELECT vac.EmpID,DATE_FORMAT(vac.TransInfo1, '%d-%m-%Y'),if(vac.type = 'Def','إجازة عادية',if(vac.type = 'Sick','إجازة مرضية','عطلة خاصة')) " +
					" FROM employees AS emp JOIN VacationsDays AS vac " +
					" ON emp.employeeid = vac.empid " +
					" WHERE " + (string.IsNullOrWhiteSpace(EmpID) ? " " : " emp.employeeid = '" + Escape(EmpID) + "' AND ") + Environment.NewLine +
					" DATE(vac.TransInfo1) >= DATE('" + Escape(from) + "') AND DATE(vac.TransInfo1) <= DATE('" + Escape(To) + "') " + Environment.NewLine +
					" AND vac.accepted = 1 ;";
				MySqlDataReader read = MySQLClass.cmd1.ExecuteReader();
				string dickey = "", dicval = "";
				while (read.Read())
				{
					dickey = read.GetValue<string>(0) + '|' + read.GetValue<string>(1); //employeeid|vacdate
					dicval = read.GetValue<string>(2); //vac type for day

					if (!vacdic.ContainsKey(dickey)) vacdic.Add(dickey, dicval);
				}
				read.Close();
			}
			catch (MySqlException)
			{
			}
			return vacdic;
		}

		/// <summary>
		/// get count of all vacs taken
		/// </summary>
		/// <param name="EmpID">emp id</param>
		/// <param name="from"></param>
		/// <param name="To"></param>
		/// <returns>number of vacs taken for this empid</returns>
		public static Dictionary<string, int> getVacCount(string EmpID, string from, string To)
		{
			// Counts accepted leave rows per employee whose start date lies in the range, one per
			// row however many days it spans. For example, two rows for employee 7 give {"7": 2},
			// and employees with no rows are absent rather than 0.
			Dictionary<string, int> vacCount = new Dictionary<string, int>();
			try
			{
				//where conditions
				MySQLClass.cmd1.CommandText = "SELECT vac.EmpID,DATE_FORMAT(vac.TransInfo1, '%d-%m-%Y'),if(vac.type = 'Def','إجازة عادية',if(vac.type = 'Sick','إجازة مرضية','عطلة خاصة')) " +
					" FROM employees AS emp JOIN VacationsDays AS vac " +
					" ON emp.employeeid = vac.empid " +
					" WHERE " + (string.IsNullOrWhiteSpace(EmpID) ? " " : " emp.employeeid = '" + Escape(EmpID) + "' AND ") + Environment.NewLine +
					" DATE(vac.TransInfo1) >= DATE('" + Escape(from) + "') AND DATE(vac.TransInfo1) <= DATE('" + Escape(To) + "') " + Environment.NewLine +
					" AND vac.accepted = 1 ;";
				MySqlDataReader read = MySQLClass.cmd1.ExecuteReader();
				string dickey = "";
				while (read.Read())
				{
					dickey = read.GetValue<string>(0); //employeeid
					if (!vacCount.ContainsKey(dickey)) vacCount.Add(dickey, 0);
					vacCount[dickey]++;
				}
				read.Close();
			}
			catch (MySqlException)
			{
			}
			return vacCount;
		}

		/// <summary>
		/// get total cost for department dictionary
		/// </summary>
		/// <param name="myempid"></param>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <returns></returns>
		public static Dictionary<string, double> getTotalCost(string myempid, string date1, string date2)
		{
            var myDepttotals = new Dictionary<string, double>();
            try
			{
                // Yields one row per accepted leave that is not of type 'Vac'. Columns give the
                // hourly cost from CalcCPH, then end before start, which the reader relies on. The
                // shift end and start hours switch to the Ramadan hours when isramadanactive is
                // 'Y' and the start lies in that window. computevac is column 6.
                MySQLClass.cmd1.CommandText =
                    " SELECT empid,CalcCPH(hrsys.sysid,CostPerHour,DATE(vac.transinfo1)),transinfo2 ,transinfo1, " + Environment.NewLine +
                    " IF(hrsys.isramadanactive = 'Y' AND(transinfo1 BETWEEN startdateram AND enddateram), hrsys.endhourram, hrsys.endhour) AS 'endhour', " + Environment.NewLine +
                    " IF(hrsys.isramadanactive = 'Y' AND(transinfo1 BETWEEN startdateram AND enddateram), hrsys.starthourram, hrsys.starthour) AS 'starthour', " + Environment.NewLine +
                    " hrsys.computevac " + Environment.NewLine +
					" FROM employees AS emp JOIN VacationsDays AS vac " + Environment.NewLine +
					" ON emp.employeeid = vac.empid " + Environment.NewLine +
					" JOIN hrattsystems AS hrsys ON emp.attendanceid = hrsys.sysid " + Environment.NewLine +
					" AND vac.type != 'Vac' " + Environment.NewLine +
                    " WHERE " + (string.IsNullOrWhiteSpace(myempid) ? " " : " empid = '" + Escape(myempid) + "' AND  ") + Environment.NewLine +
                    " DATE(transinfo1) >= DATE('" + Escape(date1) + "') AND DATE(transinfo1) <= DATE('" + Escape(date2) + "') and vac.accepted = 1" + Environment.NewLine +
                    " ORDER BY empid;" + Environment.NewLine;

                MySqlDataReader read = MySQLClass.cmd1.ExecuteReader();
                double totalcost = 0;
                string empid = "";
                while (read.Read())
                {
                    //skip rows whose vacs are not computed
                    if (!read.GetBoolean(6))
                        continue;

                    // Rows arrive ordered by empid; the cost is reset for every leave row.
                    totalcost = 0;
                    // empid only names the key the row's cost is added to; totals build up in
                    // myDepttotals, not in totalcost.
                    if (empid != read.GetValue<string>(0))
                    {
                        totalcost = 0;
                        empid = read.GetValue<string>(0);
                    }

					DateTime startVac = read.GetDateTime(3);
					DateTime endVac = read.GetDateTime(2);
					TimeSpan filelEndHour = read.GetTimeSpan(4);
					TimeSpan filelstartHour;
					
					filelstartHour = read.GetTimeSpan(5);

					// Shift length in hours, e.g. starthour 08:00 and endhour 16:00 give 8.
					var WorkHours = (filelEndHour - filelstartHour).TotalHours;
					var costPerHourTakenEmp = read.GetDouble(1);

					// Counts calendar days between the two dates and ignores the times.
					var dayCount = (endVac.Date - startVac.Date).TotalDays;
					// Each whole calendar day strictly between the first and last day is costed at one full
					// shift; for leave from Monday to Thursday, i runs 1 and 2, adding two full shifts.
					for (int i = 1; i < dayCount; i++)
						totalcost += ((WorkHours) * costPerHourTakenEmp); // Add all middle days cost

					//start & end is the same day
					if (endVac.Date == startVac.Date)
					{
						// On a single day the leave is clipped to the shift and the result
						// replaces totalcost. For example, leave 07:00–12:00 on shift 08:00–16:00
						// at 10 per hour gives 08:00 to 12:00, 4 hours, cost 40.
						var StartFrom = startVac.TimeOfDay < filelstartHour ? filelstartHour : startVac.TimeOfDay;
						var EndTo = endVac.TimeOfDay > filelEndHour ? filelEndHour : endVac.TimeOfDay;
						var TotalStaff = (EndTo - StartFrom).TotalHours;
						totalcost = (TotalStaff) * costPerHourTakenEmp;
					}
					else
					{
						TimeSpan staffrom2;
						TimeSpan staffto2;

						//end vac at the same day
						if (startVac.TimeOfDay < filelEndHour)
						{
							staffrom2 = startVac.TimeOfDay < filelstartHour ? filelstartHour : startVac.TimeOfDay;
							staffto2 = filelEndHour;
							var TotalStaff = (staffto2.TotalHours - staffrom2.TotalHours);
							totalcost += (TotalStaff) * costPerHourTakenEmp;
						}
						//take vac at the same day
						if (endVac.TimeOfDay > filelstartHour)
						{
							staffrom2 = filelstartHour;
							staffto2 = endVac.TimeOfDay > filelEndHour ? filelEndHour : endVac.TimeOfDay;
							var TotalStaff = ((staffto2.TotalHours - staffrom2.TotalHours));
							totalcost += (TotalStaff) * costPerHourTakenEmp;
						}
					}

						// Each row's cost is added to its employee, so a value is the sum over
						// that employee's rows. Any exception ends the loop and returns the totals
						// so far.
						if (!myDepttotals.ContainsKey(empid)) myDepttotals.Add(empid, 0);
						myDepttotals[empid] += totalcost;
                }
                read.Close();
            }
            catch { }
			return myDepttotals;
        }

        public static Dictionary<string, List<Tuple<DateTime, DateTime>>> getVacationsDD()
        {
            // Groups every accepted leave into per-employee lists of (start, end) pairs, with no
            // date or computevac filter. computevac is selected but never read.
            var VacationsDict = new Dictionary<string, List<Tuple<DateTime, DateTime>>>();
            try
            {
                MySQLClass.cmd1.CommandText =
                    " SELECT empid,transinfo1 as 'start',transinfo2 as 'end',hrsys.computevac " + Environment.NewLine +
                    " FROM employees AS emp JOIN VacationsDays AS vac " + Environment.NewLine +
                    " ON emp.employeeid = vac.empid " + Environment.NewLine +
                    " JOIN hrattsystems AS hrsys ON emp.attendanceid = hrsys.sysid " + Environment.NewLine +
                    " WHERE vac.accepted = 1" + Environment.NewLine +
                    " ORDER BY empid;" + Environment.NewLine;

                MySqlDataReader read = MySQLClass.cmd1.ExecuteReader();
                string empid = "";
                while (read.Read())
                {
                    empid = read.GetValue<string>(0);
                    if (!VacationsDict.ContainsKey(empid)) VacationsDict.Add(empid, new List<Tuple<DateTime, DateTime>>());
                    VacationsDict[empid].Add(new Tuple<DateTime, DateTime>(read.GetDateTime(1), read.GetDateTime(2)));
                }
                read.Close();
            }
            catch { }
            return VacationsDict;
        }

        public static Dictionary<string, List<string>> getAllVacsDicToEmp()
        {
            Dictionary<string, List<string>> Joins = new Dictionary<string, List<string>>();
            try
            {
                // Maps each employee id to the dd-mm-yyyy start dates of all accepted leaves.
                // Repeats are kept, so two leaves starting the same day give two entries.
                MySQLClass.cmd1.CommandText = "SELECT vac.EmpID,DATE_FORMAT(vac.TransInfo1, '%d-%m-%Y') " +
                " FROM employees AS emp JOIN VacationsDays AS vac " +
                " ON emp.employeeid = vac.empid where accepted = 1;";
                MySqlDataReader read = MySQLClass.cmd1.ExecuteReader();
                string dickey = "", dicval = "";
                while (read.Read())
                {
                    dickey = read.GetValue<string>(0); //employeeid
                    dicval = read.GetValue<string>(1); //vac date

					if (!Joins.ContainsKey(dickey)) Joins.Add(dickey, new List<string>());
					Joins[dickey].Add(dicval);
                }
                read.Close();
            }
            catch (MySqlException)
            {
            }
            return Joins;
        }

		public static DataTable AllEmpoyeeLog()
		{
			// The year is taken from the local clock and put into the query as a literal. A leave
			// counts only when both its start and end fall in that year.
			var currentyear = DateTime.Now.Year.ToString();
			// Reports, for each employee's newest employeeslog row (highest id per empid) with
			// eopname '0', the opening balance, numvacday, their sum, this year's accepted leaves
			// and the remainder. The LEFT JOIN keeps employees with no leave: IFNULL lets the null
			// row pass, and COUNT(vc.empid) skips it, giving 0. E.g. 5 + 21 with 3 leaves gives 26
			// and 23; exceptions are not caught.
			MySQLClass.cmd1.CommandText =
			$@"
SELECT e.employeeid 'الرقم',e.employeestring AS 'اسم الموظف',DATE_FORMAT(emplog.edate,'%Y-%m-%d') AS  'بدأ العمل',
emplog.VacNormal AS 'اجازات افتتاحي',
hr.`numvacday` AS 'أيام الاجازات',
emplog.VacNormal + hr.`numvacday` 'مجموع الاجازات',
COUNT(vc.`empid`) AS 'اجازات المأخوذة',
emplog.VacNormal + hr.`numvacday` - COUNT(vc.`empid`) AS 'المتبقي'

FROM employeeslog AS emplog JOIN employees AS e ON emplog.empid = e.employeeid

JOIN hrattsystems AS hr ON hr.`sysid` = e.`attendanceid`

LEFT JOIN vacationsdays AS vc ON e.`employeeid` = vc.`empid` 
AND IFNULL(accepted,'1') = '1' AND IFNULL(YEAR(vc.`transinfo1`),'{currentyear}') = '{currentyear}' AND IFNULL(YEAR(vc.`transinfo2`),'{currentyear}') = '{currentyear}'

WHERE emplog.id IN (SELECT MAX(empselc.id) FROM employeeslog AS empselc GROUP BY empselc.empid )
AND emplog.`eopname` = '0'

GROUP BY e.employeeid
ORDER BY e.employeeid
                ";
			DataTable dt = new DataTable();
			MySqlDataAdapter dr = new MySqlDataAdapter(MySQLClass.cmd1);
			dr.Fill(dt);
			return dt;
		}

		public static DataTable AllvacsDay(string EmpId, string type)
		{
			// Lists one employee's rows of one type in any status, newest end first. Date and time
			// go in separate columns, and the length comes from TIMEDIFF as hh:mm.
			MySQLClass.cmd1.CommandText = " SELECT DATE_FORMAT(TransInfo1,'%Y-%m-%d') AS 'من تاريخ',TIME_FORMAT(TIME(TransInfo1),'%H:%i') AS 'من الساعة',"
			+ " DATE_FORMAT(TransInfo2,'%Y-%m-%d') AS 'إلى تاريخ',TIME_FORMAT(TIME(TransInfo2),'%H:%i') AS 'إلى الساعة',"
			+ " if(type = 'Def','إجازة عادية',if(type = 'Sick','إجازة مرضية','عطلة خاصة')) AS 'نوع الإجازة',"
			+ "TIME_FORMAT(TIMEDIFF(TransInfo2,TransInfo1),'%H:%i') AS 'فترة الاجازة',"
			+ "if(accepted = 0,'جديد',if(accepted = 1,'قبول','رفض')) as 'الحالة' "
			+ " From vacationsdays where empid = '" + Escape(EmpId) + "' AND type = '" + Escape(type) + "' "
			+ " ORDER BY TransInfo2 DESC,TransInfo1 DESC;";
			DataTable dt = new DataTable();
			MySqlDataAdapter dr = new MySqlDataAdapter(MySQLClass.cmd1);
			dr.Fill(dt);
			return dt;
		}
		public static DataTable AllvacsDayBetween(string EmpId, string date1, string date2, string type)
		{
			// With a blank EmpId rows of all employees are listed, and a blank type drops the type
			// filter. The start date must lie between date1 and date2 inclusive, and the raw
			// accepted and cause columns follow the labels.
			MySQLClass.cmd1.CommandText = " SELECT vac.EMPID,e.EmployeeString AS 'اسم الموظف',"
			+ " DATE_FORMAT(TransInfo1,'%Y-%m-%d') AS 'من تاريخ',TIME_FORMAT(TIME(TransInfo1),'%H:%i') AS 'من الساعة',"
			+ " DATE_FORMAT(TransInfo2,'%Y-%m-%d') AS 'إلى تاريخ',TIME_FORMAT(TIME(TransInfo2),'%H:%i') AS 'إلى الساعة',"
			+ " if(vac.type = 'Def','إجازة عادية',if(vac.type = 'Sick','إجازة مرضية','عطلة خاصة')) AS 'نوع الإجازة',"
			+ "TIME_FORMAT(TIMEDIFF(TransInfo2,TransInfo1),'%H:%i') AS 'فترة الاجازة',"
			+ "if(accepted = 0,'جديد',if(accepted = 1,'قبول','رفض')) as 'الحالة',accepted,cause "
			+ " From vacationsdays as vac join employees as e on e.employeeid = vac.empid "
			+ " WHERE " + (string.IsNullOrWhiteSpace(EmpId) ? "" : " vac.empid = '" + Escape(EmpId) + "' AND ")
			+ " DATE(vac.TransInfo1) Between DATE('" + Escape(date1) + "') AND DATE('" + Escape(date2) + "') "
			+ (string.IsNullOrWhiteSpace(type) ? "" : " AND vac.type = '" + Escape(type) + "' ")
			+ " ORDER BY TransInfo2 DESC, TransInfo1 DESC; ";
			DataTable dt = new DataTable();
			MySqlDataAdapter dr = new MySqlDataAdapter(MySQLClass.cmd1);
			dr.Fill(dt);
			return dt;
		}

		public static string getcount(string EmpId, string date1, string date2, string type)
		{
			string count = "0";
			// Counts rows of every status and returns the number as a string; exceptions propagate
			// to the caller.
			MySQLClass.cmd1.CommandText = "SELECT COUNT(EMPID) " +
					"From vacationsdays where empid = '" + Escape(EmpId) + "' AND DATE(TransInfo1) " +
					"Between DATE('" + Escape(date1) + "') AND DATE('" + Escape(date2) + "') AND type = '" + Escape(type) + "';";
			MySqlDataReader read = MySQLClass.cmd1.ExecuteReader();
			if (read.Read()) count = read.GetValue<string>(0);
			read.Close();
			return count;
		}
	}
}
