/*
 * Keeps per-employee values against the HrAddDisc entries. Each row links an employee id and a
 * date to an HrAddDisc Id (ADId), with a numeric value and a status string. The instance methods
 * write one row through the shared MySQLClass.cmd1, in the same pattern as HrAddDisc. The static
 * methods delete rows by status or read them back joined with HrAddDisc. Where the status contains
 * "D", reads and deletes are narrowed to the year and month of a given date, and other statuses
 * ignore the date. All methods reuse the one shared command, so calls must not overlap.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    [Serializable]
    public class HrAttAdditionalNew
    {
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS HrAttAdditionalNew (Id BIGINT AUTO_INCREMENT,EmpId VARCHAR(30),HRDate DATE,ADId BIGINT,Val DOUBLE,isActive VARCHAR(2),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        public long Id { get; set; }
        public string EmpId { get; set; }
        public DateTime HRDate { get; set; }
        public long ADId { get; set; }
        public double Val { get; set; }
        public string isActive { get; set; }

        /// <summary>
        /// New rows default to status "E", value 0 and the current local time. An Id of 0 lets
        /// insert obtain a generated key.
        /// </summary>
        public HrAttAdditionalNew()
        {
            this.Id = this.ADId = 0;
            this.EmpId = "";
            this.HRDate = DateTime.Now;
            this.Val = 0;
            this.isActive = "E";
        }

        private void AddParameters()
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", this.Id);
            MySQLClass.cmd1.Parameters.AddWithValue("@EmpId", this.EmpId);
            // HRDate is sent as text formatted with GlobalVars.DateOnlyFormat rather than as a
            // DateTime, so that format has to be one MySQL accepts for a DATE column.
            MySQLClass.cmd1.Parameters.AddWithValue("@HRDate", this.HRDate.ToString(GlobalVars.DateOnlyFormat));
            MySQLClass.cmd1.Parameters.AddWithValue("@ADId", this.ADId);
            MySQLClass.cmd1.Parameters.AddWithValue("@Val", this.Val);
            MySQLClass.cmd1.Parameters.AddWithValue("@isActive", this.isActive);
        }

        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "INSERT INTO HrAttAdditionalNew VALUES (@Id,@EmpId,@HRDate,@ADId,@Val,@isActive);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                AddParameters();
                // The INSERT yields no result set, so ExecuteScalar returns the value from SELECT
                // LAST_INSERT_ID(), and that becomes Id.
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public bool Replace()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO HrAttAdditionalNew VALUES (@Id,@EmpId,@HRDate,@ADId,@Val,@isActive);";
                AddParameters();
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE HrAttAdditionalNew " +
                         " SET EmpId = @EmpId, ADId = @ADId, " +
                         " HRDate = @HRDate, " +
                         " Val = @Val, " +
                         " isActive = @isActive " +
                         " WHERE Id = @Id ; ";
                AddParameters();
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Delete from HrAttAdditionalNew WHERE Id = @Id;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", this.Id);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// Builds the WHERE clause from optional filters. The status always applies, the month of
        /// date applies only when isActive contains "D", and ADId and EmpId apply only when they
        /// are not blank. For example, isActive "E", ADId "" and EmpId "7" deletes every "E" row of
        /// that employee, whatever the date. Parameters are cleared first because the optional
        /// filters add theirs before the status parameter. A null isActive throws a
        /// NullReferenceException, which this catch does not handle.
        /// </summary>
        public static bool DeleteHrAttExists(DateTime date, string isActive, string ADId = "", string EmpId = "")
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                string str = "";
                if (isActive.Contains("D"))
                    str = string.Format(" AND YEAR(HRDate) = '{0}' AND MONTH(HRDate) = '{1}' ", date.Year, date.Month);
                if (!string.IsNullOrWhiteSpace(ADId))
                {
                    str += " AND ADId = @ADId ";
                    MySQLClass.cmd1.Parameters.AddWithValue("@ADId", ADId);
                }
                if (!string.IsNullOrWhiteSpace(EmpId))
                {
                    str += " AND EmpId = @EmpId ";
                    MySQLClass.cmd1.Parameters.AddWithValue("@EmpId", EmpId);
                }

                MySQLClass.cmd1.CommandText = "Delete from HrAttAdditionalNew WHERE isActive = @isActive " + str + ";";
                MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public static List<HrAttAdditionalNew> AllHrAddList(string EmployeeId)
        {
            List<HrAttAdditionalNew> ADList = new List<HrAttAdditionalNew>();
            MySqlDataReader Reader = null;
            try
            {
                // The RIGHT JOIN keeps every HrAddDisc row. Because the employee filter sits in
                // ON, definitions the employee has no entry for still appear, filled by IFNULL
                // with Id 0, the requested EmpId, the server's Now(), ADId 0, Val 0 and status ''.
                // Those rows carry ADId 0, so a caller can match them to definitions only by
                // position, which follows the same atype,id order as HrAddDisc.AllHrAddDic. No
                // status or date filter applies here.
                MySQLClass.cmd1.CommandText = " SELECT IFNULL(hraddnew.Id,0),IFNULL(hraddnew.EmpId,@EmployeeId),IFNULL(hraddnew.HRDate,Now()),IFNULL(hraddnew.ADId,0),IFNULL(hraddnew.Val,0),IFNULL(hraddnew.isactive,'') " +
                    " FROM HrAttAdditionalNew AS hraddnew " +
                    " RIGHT JOIN HrAddDisc AS hradd ON hraddnew.ADId = hradd.Id AND hraddnew.EmpId = @EmployeeId " +
                    " Order by hradd.atype,hradd.id;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@EmployeeId", EmployeeId);
                Reader = MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    HrAttAdditionalNew Add = new HrAttAdditionalNew();
                    Add.Id = Reader.GetInt64(0);
                    Add.EmpId = Reader.GetValue<string>(1);
                    Add.HRDate = Reader.GetDateTime(2);
                    Add.ADId = Reader.GetInt64(3);
                    Add.Val = Reader.GetDouble(4);
                    Add.isActive = Reader.GetValue<string>(5);
                    ADList.Add(Add);
                }
            }
            catch (MySqlException) { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return ADList;
        }

        /// <summary>
        /// Works like AllHrAddList but narrows to one status and, for statuses containing "D", to
        /// the month of date. Those conditions sit in ON, so every definition still yields a row.
        /// Results are keyed by HrAddDisc Id from column 6, which is present even on filler rows
        /// whose ADId is 0. If two entries match the same definition, Dictionary.Add throws
        /// ArgumentException, which this catch does not handle.
        /// </summary>
        public static Dictionary<long, HrAttAdditionalNew> AllHrAddDic(string EmployeeId, DateTime date, string type)
        {
            MySqlDataReader Reader = null;
            Dictionary<long, HrAttAdditionalNew> ADList = new Dictionary<long, HrAttAdditionalNew>();
            string strAdd = "";
            if (type.Contains("D"))
                strAdd = string.Format(" AND YEAR(HRDate) = '{0}' AND MONTH(HRDate) = '{1}' ", date.Year, date.Month);

            try
            {
                MySQLClass.cmd1.CommandText = " SELECT IFNULL(hraddnew.Id,0),IFNULL(hraddnew.EmpId,@EmployeeId),IFNULL(hraddnew.HRDate,Now()),IFNULL(hraddnew.ADId,0),IFNULL(hraddnew.Val,0),IFNULL(hraddnew.isactive,''),hradd.Id " +
                    " FROM HrAttAdditionalNew AS hraddnew " +
                    " RIGHT JOIN HrAddDisc AS hradd ON hraddnew.ADId = hradd.Id " +
                    " AND hraddnew.EmpId = @EmployeeId AND isactive = @type " + strAdd + "" +
                    " ORDER BY hradd.atype,hradd.id;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@EmployeeId", EmployeeId);
                MySQLClass.cmd1.Parameters.AddWithValue("@type", type);
                Reader = MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    HrAttAdditionalNew Add = new HrAttAdditionalNew();
                    Add.Id = Reader.GetInt64(0);
                    Add.EmpId = Reader.GetValue<string>(1);
                    Add.HRDate = Reader.GetDateTime(2);
                    Add.ADId = Reader.GetInt64(3);
                    Add.Val = Reader.GetDouble(4);
                    Add.isActive = Reader.GetValue<string>(5);
                    ADList.Add(Reader.GetInt64(6), Add);
                }
            }
            catch (MySqlException) { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return ADList;
        }

        /// <summary>
        /// Reads only existing entries with the given status, for all employees, joined to their
        /// definitions, and groups them by employee. For a status containing "D" the key is
        /// EmpId|MM-YYYY taken from the row's HRDate, so each employee gets one group per month.
        /// Each group holds string arrays of ANAME, Val, APer and AVal in atype,id order. The query
        /// is not sorted by employee, so the dictionary is what gathers each key's rows.
        /// </summary>
        public static Dictionary<string, List<string[]>> AllHrAddDic(string type)
        {
            MySqlDataReader Reader = null;
            Dictionary<string, List<string[]>> ADList = new Dictionary<string, List<string[]>>();

            try
            {
                MySQLClass.cmd1.CommandText = " SELECT hraddnew.EmpId,DATE_FORMAT(hraddnew.HRDate, '%m-%Y'),hradd.ANAME,hraddnew.Val,hradd.APer,hradd.AVal " +
                    " FROM HrAttAdditionalNew AS hraddnew " +
                    " JOIN HrAddDisc AS hradd ON hraddnew.ADId = hradd.Id " +
                    " AND isactive = @type " +
                    " ORDER BY hradd.atype,hradd.id;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@type", type);
                Reader = MySQLClass.cmd1.ExecuteReader();
                string key = "";
                while (Reader.Read())
                {
                    key = Reader.GetValue<string>(0);
                    if (type.Contains("D"))
                        key += "|" + Reader.GetValue<string>(1);
                    if (!ADList.ContainsKey(key))
                        ADList.Add(key, new List<string[]>());
                    ADList[key].Add(new string[]{
                        Reader.GetValue<string>(2) ,Reader.GetValue<string>(3),Reader.GetValue<string>(4),Reader.GetValue<string>(5)});
                }
            }
            catch (MySqlException) { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return ADList;
        }
    }
}
