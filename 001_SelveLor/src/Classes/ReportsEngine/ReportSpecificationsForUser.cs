    /*
     * Saves and loads one user's page settings for a report in a MySQL table, where a row is keyed
     * by report id, user id and custom name. Each method except TruncateTable works on a
     * MySqlCommand passed in by the caller and rewrites its CommandText before running it.
     * InsertBulk replaces a row by calling Delete and then Insert.
     * GetReportSpecificationByReportId reads a row back and fills defaults where values are
     * missing. Failures are caught and turned into false, a partly filled list or a partly filled
     * object, so callers never see the error itself.
     */
    using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data;

using SelveLor.Global;
using static SelveLor.Global.Enums;

using SelveLor.Classes.Database;

namespace SelveLor.Classes.ReportsEngine
{
    /// <summary>
    /// Holds one row of the table; on read, most columns are found by lowercasing the result of
    /// Functions.GetPropertyName on the matching property.
    /// </summary>
    public class ReportSpecificationsForUser
    {
        public long Id { get; set; }

        /// <summary>
        /// Only Report.Id is read or written by this class; the reader sets it from the "reportid"
        /// column.
        /// </summary>
        public Reports Report { get; set; }


        public long UserId { get; set; }

        public PaperType PageType { get; set; }

        public PaperLayout PageLayout { get; set; }

        public string PaperSetting { get; set; }

        public string Header { get; set; }

        public string CustomizeName { get; set; }


        public string Cover { get; set; }

        public string Footer { get; set; }

        public double MarginTop { get; set; }

        public double MarginBottom { get; set; }

        public double MarginLeft { get; set; }

        public double MarginRight { get; set; }

        /// <summary>
        /// When the column is NULL the reader uses 2; when no row is found it stays 0.
        /// </summary>
        public Int32 RectangleRowCount { get; set; }

        public Int32 RectangleColumnCount { get; set; }


        /// <summary>
        /// Uses the static MySQLClass.cmd1 rather than a passed command, has no try block so errors
        /// reach the caller, and removes the rows of every user and report.
        /// </summary>
        public static void TruncateTable()
        {
            MySQLClass.cmd1.CommandText = "TRUNCATE TABLE " + "reportspecificationsforuser"; ;
            MySQLClass.cmd1.ExecuteNonQuery();
        }
        /// <summary>
        /// Looks up a row by report id, user id and custom name. If no row exists it still returns an object
        /// filled with defaults. It returns null only if an exception is thrown before the object
        /// is created, because errors are swallowed.
        /// </summary>
        public static ReportSpecificationsForUser GetReportSpecificationByReportId(MySqlCommand cmd1 , Int64 reportId, Int64 userId,string customizeName, string table = "reportspecificationsforuser")
        {
            ReportSpecificationsForUser temp = null;
            MySqlDataReader DR = null;
            try
            {
                // The command is shared with other methods, so its text, and below its parameters,
                // are reset before each use.
                cmd1.CommandText = null;
                cmd1.CommandText = "SELECT * FROM " + table + 
                    " WHERE reportid = ?Id AND userid = ?UserId AND CustomizeName =?CustomName  ";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?Id", reportId)); 
                cmd1.Parameters.Add(new MySqlParameter("?UserId", userId)); 
                cmd1.Parameters.Add(new MySqlParameter("?CustomName", customizeName)); 

                DR = cmd1.ExecuteReader();
                // The object is created before any row is read, so a query with no match still
                // returns an instance; Report is set here so Report.Id can be assigned below.
                temp = new ReportSpecificationsForUser() { Report = new Reports() };
                if (DR.HasRows)
                {

                    // When several rows match, each pass overwrites the same object, so the last
                    // row read wins.
                    while (DR.Read())
                    {
                        // If a column name is missing, GetOrdinal throws; the catch swallows it
                        // and the caller gets the object with only the earlier fields set.
                        temp.Id = DR.IsDBNull(DR.GetOrdinal(Functions.GetPropertyName(() => temp.Id).ToLower())) ? 0 : DR.GetInt64(DR.GetOrdinal(Functions.GetPropertyName(() => temp.Id).ToLower())); ;
                        // Looked up by a literal name because the property is Report, not a plain
                        // id.
                        temp.Report.Id = DR.IsDBNull(DR.GetOrdinal("reportid")) ? 0 : DR.GetInt64(DR.GetOrdinal("reportid"));
                        temp.UserId = DR.IsDBNull(DR.GetOrdinal(Functions.GetPropertyName(() => temp.UserId).ToLower())) ? 0 : DR.GetInt64(DR.GetOrdinal(Functions.GetPropertyName(() => temp.UserId).ToLower()));
                        // The value is read as text; A4 is used both for NULL and as the fallback
                        // given to TryGetEnumElement.
                        temp.PageType = DR.IsDBNull(DR.GetOrdinal(Functions.GetPropertyName(() => temp.PageType).ToLower())) ? PaperType.A4 : TryGetEnumElement(DR.GetValue<string>(DR.GetOrdinal(Functions.GetPropertyName(() => temp.PageType).ToLower())), PaperType.A4);
                        temp.PageLayout = DR.IsDBNull(DR.GetOrdinal(Functions.GetPropertyName(() => temp.PageLayout).ToLower())) ? PaperLayout.Portrait : TryGetEnumElement(DR.GetValue<string>(DR.GetOrdinal(Functions.GetPropertyName(() => temp.PageLayout).ToLower())), PaperLayout.Portrait);
                        temp.Header = DR.IsDBNull(DR.GetOrdinal(Functions.GetPropertyName(() => temp.Header).ToLower())) ? null : DR.GetValue<string>(DR.GetOrdinal(Functions.GetPropertyName(() => temp.Header).ToLower()));
                        temp.CustomizeName = DR.IsDBNull(DR.GetOrdinal(Functions.GetPropertyName(() => temp.CustomizeName).ToLower())) ? null : DR.GetValue<string>(DR.GetOrdinal(Functions.GetPropertyName(() => temp.CustomizeName).ToLower()));
                        // Cover and Footer turn NULL into an empty string, while Header,
                        // CustomizeName and PaperSetting keep null.
                        temp.Cover = DR.IsDBNull(DR.GetOrdinal(Functions.GetPropertyName(() => temp.Cover).ToLower())) ? "" : DR.GetValue<string>(DR.GetOrdinal(Functions.GetPropertyName(() => temp.Cover).ToLower()));
                        temp.Footer = DR.IsDBNull(DR.GetOrdinal(Functions.GetPropertyName(() => temp.Footer).ToLower())) ? "" : DR.GetValue<string>(DR.GetOrdinal(Functions.GetPropertyName(() => temp.Footer).ToLower()));
                        temp.PaperSetting = DR.IsDBNull(DR.GetOrdinal(Functions.GetPropertyName(() => temp.PaperSetting).ToLower())) ? null : DR.GetValue<string>(DR.GetOrdinal(Functions.GetPropertyName(() => temp.PaperSetting).ToLower()));
                        temp.MarginTop = DR.IsDBNull(DR.GetOrdinal(Functions.GetPropertyName(() => temp.MarginTop).ToLower())) ? 0 : DR.GetDouble(DR.GetOrdinal(Functions.GetPropertyName(() => temp.MarginTop).ToLower()));
                        temp.MarginBottom = DR.IsDBNull(DR.GetOrdinal(Functions.GetPropertyName(() => temp.MarginBottom).ToLower())) ? 0 : DR.GetDouble(DR.GetOrdinal(Functions.GetPropertyName(() => temp.MarginBottom).ToLower()));
                        temp.MarginLeft = DR.IsDBNull(DR.GetOrdinal(Functions.GetPropertyName(() => temp.MarginLeft).ToLower())) ? 0 : DR.GetDouble(DR.GetOrdinal(Functions.GetPropertyName(() => temp.MarginLeft).ToLower()));
                        temp.MarginRight = DR.IsDBNull(DR.GetOrdinal(Functions.GetPropertyName(() => temp.MarginRight).ToLower())) ? 0 : DR.GetDouble(DR.GetOrdinal(Functions.GetPropertyName(() => temp.MarginRight).ToLower()));
                        temp.RectangleRowCount = DR.IsDBNull(DR.GetOrdinal(Functions.GetPropertyName(() => temp.RectangleRowCount).ToLower())) ? 2 : DR.GetInt32(DR.GetOrdinal(Functions.GetPropertyName(() => temp.RectangleRowCount).ToLower()));
                        temp.RectangleColumnCount = DR.IsDBNull(DR.GetOrdinal(Functions.GetPropertyName(() => temp.RectangleColumnCount).ToLower())) ? 2 : DR.GetInt32(DR.GetOrdinal(Functions.GetPropertyName(() => temp.RectangleColumnCount).ToLower()));
                    }
                }
                else
                {
                    // With no matching row only these four fields get defaults; margins and grid
                    // counts stay 0 and Header stays null.
                    temp.PageType = PaperType.A4;
                    temp.PageLayout = PaperLayout.Portrait;
                    temp.Cover = "";
                    temp.Footer = "";
                }
            }
            catch (Exception error)
            {
            }

            finally
            {
                // The reader is closed in every path so the same connection can run the caller's
                // next command.
                if (DR != null && !DR.IsClosed) DR.Close();
            }
            return temp;
        }
        /// <summary>
        /// The delete uses the userid argument, but the inserted row takes its user from
        /// obj.UserId. A failed delete is ignored, and a null obj makes obj.Report throw, which is
        /// caught and returns false.
        /// </summary>
        public static Boolean InsertBulk(MySqlCommand cmd1 , ReportSpecificationsForUser obj, Int64 userid, string customizeName)
        {
            try
            {
                Delete(cmd1, obj.Report.Id, userid, customizeName, "reportspecificationsforuser");
                return ReportSpecificationsForUser.Insert(cmd1 , obj, "reportspecificationsforuser");
            }
            catch (Exception error)
            {
            }
            return false;
        }
        public static Boolean Insert(MySqlCommand cmd1 , ReportSpecificationsForUser obj, string table = "reportspecificationsforuser")
        {
            // Only MySqlException is caught below, so a null obj.Report raises a
            // NullReferenceException that reaches the caller.
            if (obj == null) return false;
            try
            {
                cmd1.CommandText = null;
                cmd1.CommandText = "  INSERT INTO " + table + "  ( reportid  ,  userid  ,  pagetype  ,  pagelayout  , header , CustomizeName ,  cover  ,  footer  ,  PaperSetting , margintop , marginbottom , marginleft , marginright , rectanglerowcount,rectanglecolumncount )  VALUES ( ?reportid  ,  ?userid  ,  ?pagetype  ,  ?pagelayout  , ?header , ?CustomizeName ,  ?cover  ,  ?footer  ,  ?paperSetting , ?margintop , ?marginbottom , ?marginleft , ?marginright  , ?rectanglerowcount , ?rectanglecolumncount);";

                cmd1.Parameters.Clear();

                cmd1.Parameters.Add(new MySqlParameter("?reportid", MySqlDbType.Int64)).Value = obj.Report.Id;
                cmd1.Parameters.Add(new MySqlParameter("?userid", MySqlDbType.Int64)).Value = obj.UserId;
                // The enum values are sent with MySqlDbType.Enum; the reader later parses them
                // back from text.
                cmd1.Parameters.Add(new MySqlParameter("?pagetype", MySqlDbType.Enum)).Value = obj.PageType;
                cmd1.Parameters.Add(new MySqlParameter("?pagelayout", MySqlDbType.Enum)).Value = obj.PageLayout;
                cmd1.Parameters.Add(new MySqlParameter("?header", MySqlDbType.String)).Value = obj.Header;
                cmd1.Parameters.Add(new MySqlParameter("?CustomizeName", MySqlDbType.String)).Value = obj.CustomizeName;
                cmd1.Parameters.Add(new MySqlParameter("?cover", MySqlDbType.String)).Value = obj.Cover;
                cmd1.Parameters.Add(new MySqlParameter("?footer", MySqlDbType.String)).Value = obj.Footer;
                cmd1.Parameters.Add(new MySqlParameter("?paperSetting", MySqlDbType.String)).Value = obj.PaperSetting;
                cmd1.Parameters.Add(new MySqlParameter("?margintop", MySqlDbType.Double)).Value = obj.MarginTop;
                cmd1.Parameters.Add(new MySqlParameter("?marginbottom", MySqlDbType.Double)).Value = obj.MarginBottom;
                cmd1.Parameters.Add(new MySqlParameter("?marginleft", MySqlDbType.Double)).Value = obj.MarginLeft;
                cmd1.Parameters.Add(new MySqlParameter("?marginright", MySqlDbType.Double)).Value = obj.MarginRight;
                // The two grid counts are sent as Double parameters even though the reader reads
                // them with GetInt32.
                cmd1.Parameters.Add(new MySqlParameter("?rectanglerowcount", MySqlDbType.Double)).Value = obj.RectangleRowCount;
                cmd1.Parameters.Add(new MySqlParameter("?rectanglecolumncount", MySqlDbType.Double)).Value = obj.RectangleColumnCount;
                // The SELECT becomes a second statement in the same command; ExecuteNonQuery drops
                // its result set, so the new id is never returned.
                cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // The row count is not checked; true means only that no MySqlException was thrown.
                Int32 rowAffected = cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }
        public static Boolean Delete(MySqlCommand cmd1 , Int64 reportId, Int64 userid, string customizeName, string table = "reportspecificationsforuser")
        {
            try
            {
                cmd1.CommandText = null;
                // Ids are formatted into the SQL text; for example, reportId 5 and userid 3 with a
                // blank name give "delete from reportspecificationsforuser where reportid in(5)
                // and userid = 3". That removes every custom name for the pair, while a non-blank
                // name narrows it to that one row.
                cmd1.CommandText = string.IsNullOrWhiteSpace(customizeName) ? string.Format("delete from {0} where reportid in({1}) and userid = {2}", table, reportId, userid) :
                    string.Format("delete from {0} where reportid in({1}) and userid = {2} and CustomizeName =?CustomName", table, reportId, userid);
                cmd1.Parameters.Clear();
                // The parameter is added in both cases; with a blank name the SQL text does not
                // refer to it.
                cmd1.Parameters.Add(new MySqlParameter("?CustomName", customizeName));
                Int32 result = cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception error)
            {
            }
            return false;


        }

        /// <summary>
        /// Returns the distinct custom names saved for one user and report; if an error occurs
        /// partway, the names read so far are returned.
        /// </summary>
        public static List<string> GetReportCustomizeNames(MySqlCommand cmd1, Int64 reprotId, Int64 userId)
        {
            MySqlDataReader DR = null;
            List<string> li = new List<string>();
            try
            {
                // Ids are placed into the SQL text by string.Format; this query uses no named
                // parameters.
                cmd1.CommandText = string.Format("SELECT DISTINCT customizename FROM reportspecificationsforuser where userid ={0} and reportid = {1} ", userId, reprotId);

                DR = cmd1.ExecuteReader();
                if (DR.HasRows)
                {

                    while (DR.Read())
                    {
                        li.Add(DR.GetValue<string>(0));
                    }
                }
            }
            catch (Exception error)
            {
                return li;
            }

            finally
            {
                // The finally block runs even after the return in the catch, so the reader is
                // closed on every path.
                if (DR != null) DR.Close();
            }
            return li;
        }
        /// <summary>
        /// Returns true only when no row for this user has the name, counting rows for all reports.
        /// Any error also gives false, so a failure reads as "name taken".
        /// </summary>
        public static Boolean IsCustomizeNamesAvailable(MySqlCommand cmd1, Int64 userId, string customizeName)
        {
            try
            {
                cmd1.CommandText = string.Format("SELECT count(*) FROM reportspecificationsforuser where userid ={0} And customizename =?CustomName", userId);
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?CustomName", customizeName));
                // The count comes back as an object, so it is converted through its string form
                // before being compared with zero.
                return Int32.Parse(cmd1.ExecuteScalar().ToString()) == 0;

            }
            catch (Exception error)
            {
                return false;
            }

        }



    }
}
