/*
 * Holds one employee's entry in a vacation system as a row of vacationsystememployees: the system
 * it belongs to, the employee id, a start date and a PreVac amount. insert and update run on the
 * caller's command, putting SystemId, the date and the number straight into the SQL text and
 * binding EmpID as a parameter. Delete instead runs synchronously on the shared MySQLClass.cmd1.
 * AllVacations reads back every row for one system by column position, which ties it to the column
 * order in StrQuery. The write methods turn failures into false, while AllVacations lets
 * exceptions reach the caller.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelveLor.Classes
{
    public class VacationSystemEmployees
    {
        public Int64 Id { get; set; }
        public Int64 SystemId { get; set; }
        public string EmpID { get; set; }
        public DateTime StartDate { get; set; }
        public double PreVac { get; set; }

        /// <summary>
        /// StartDate begins at the current local date and time, and EmpID starts empty, so an unset
        /// EmpID is sent as an empty string rather than null.
        /// </summary>
        public VacationSystemEmployees()
        {
            EmpID = "";
            StartDate = DateTime.Now;
            PreVac = 0;
        }
        /// <summary>
        /// Uses the caller's command, which must not be null because there is no fallback here.
        /// </summary>
        public async Task<bool> insert(MySqlCommand cmd)
        {
            try
            {
                // StartDate is formatted with DateOnlyFormat and must produce a date MySQL accepts
                // for a DATE column; PreVac is formatted with the invariant culture's decimal
                // separator.
                cmd.CommandText = string.Format(@"INSERT INTO VacationSystemEmployees(SystemId,EmpID,StartDate,PreVac) 
                        VALUES ('{0}',@EmpID,'{1}','{2}');", 
                        SystemId,
                        StartDate.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat),
                        PreVac.ToString(System.Globalization.CultureInfo.InvariantCulture));

                // Appended to the same command text so that ExecuteScalarAsync returns the key of
                // the row just inserted. On any exception the method returns false and Id keeps
                // its old value.
                cmd.CommandText += $"SELECT LAST_INSERT_ID();";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@EmpID", EmpID);
                Id = Convert.ToInt64(await cmd.ExecuteScalarAsync());
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Rewrites all four data columns of the row whose key is Id, formatting the date and
        /// number the same way insert does. When no row matches, the method still returns true.
        /// </summary>
        public async Task<bool> update(MySqlCommand cmd)
        {
            try
            {
                cmd.CommandText = string.Format(@"update VacationSystemEmployees SET
                            SystemId = '{0}',
                            EmpID     = @EmpID,
                            StartDate = '{1}',
                            PreVac     = '{2}'
                      WHERE Id = '{3}';", SystemId,StartDate.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat),PreVac.ToString(System.Globalization.CultureInfo.InvariantCulture),Id);
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@EmpID", EmpID);

                await cmd.ExecuteNonQueryAsync();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Takes the key as a string and binds it as a parameter on the shared command. The method
        /// returns true even when no row was deleted, and false on any exception.
        /// </summary>
        public static bool Delete(string ID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " Delete From VacationSystemEmployees " +
                                              " WHERE id = @ID; ";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ID", ID);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Exceptions from the query or from the typed getters are not caught here. Ordering by the
        /// auto-increment Id returns an employee list in the order the rows were inserted, and an
        /// empty list when the system has none.
        /// </summary>
        public static async Task<List<VacationSystemEmployees>> AllVacations(string SysId, MySqlCommand cmd)
        {
            var lst = new List<VacationSystemEmployees>();
            // 0 Id
            cmd.CommandText = "SELECT * FROM VacationSystemEmployees where SystemId = @SysId ORDER BY Id ASC;";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@SysId", SysId);
            DbDataReader Reader = await cmd.ExecuteReaderAsync();
            while (Reader.Read())
            {
                var res = new VacationSystemEmployees();
                // Columns 0 to 4 are read by position, which relies on SELECT * returning the
                // columns in the order StrQuery defines: Id, SystemId, EmpID, StartDate, PreVac.
                res.Id = Reader.GetInt64(0);
                res.SystemId = Reader.GetInt64(1);
                res.EmpID = Reader.GetString(2);
                res.StartDate = Reader.GetDateTime(3);
                res.PreVac = Reader.GetDouble(4);
                lst.Add(res);
            }
            Reader.Close();
            return lst;
        }

        /// <summary>
        /// EmpID is required and limited to 30 characters, StartDate is a date without time, and
        /// PreVac is the only nullable column.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS vacationsystememployees (" +
                                        "Id BIGINT AUTO_INCREMENT," +
                                        "SystemId BIGINT NOT NULL," +
                                        "EmpID VARCHAR(30) NOT NULL," +
                                        "StartDate DATE NOT NULL," +
                                        "PreVac DOUBLE," +
                                        "PRIMARY KEY(Id)) " +
                                        "ENGINE=MyISAM DEFAULT CHARSET=utf8;";
    }
}
