/*
 * Loads report field definitions from a MySQL table into ReportsFields objects that describe how
 * each report column is shown, filtered and ordered. The static helpers run on a MySqlCommand they
 * are given, or on the shared MySQLClass.cmd1 for truncation, and overwrite its CommandText and
 * parameters each time. GetFieldsesByReportId builds the list sorted by orderfield and attaches
 * the given Reports object to every item. ContainsSearcher only checks whether a searcher filter
 * of one kind exists for a report. Clone makes a shallow copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelveLor.Classes.Database;

namespace SelveLor.Classes.ReportsEngine
{
    public class ReportsFields : ICloneable
    {
        public long Id { get; set; }
        public Reports Report { get; set; }
        public string FieldName { get; set; }

        public Global.Enums.DataType Type { get; set; }
        public string Position { get; set; }

        public Global.Enums.QueryFilter FilterBy { get; set; }
        public Global.Enums.Comparison DefaultFilter { get; set; }
        public string RefSum { get; set; }
        public string DefaultValueExpression { get; set; }
        public bool DefaultShow { get; set; }
        public string DefaultTitle { get; set; }
        public string InfoFilter { get; set; }
        public string Format { get; set; }
        public int OrderField { get; set; }
        public int OrderFilter { get; set; }

        /// <summary>
        /// GetFieldsesByReportId never sets this, so it stays null on freshly loaded fields.
        /// </summary>
        public ReportFieldsSpecificationsForUser Specification { get; set; }

        /// <summary>
        /// MemberwiseClone copies the references as they are, so a clone shares its Report and
        /// Specification objects with the original, and changes made through either are seen by
        /// both.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        /// <summary>
        /// Removes every row from reportsfields through the shared static cmd1, which replaces
        /// whatever command text it held before.
        /// </summary>
        public static void TruncateTable()
        {
            Classes.Database.MySQLClass.cmd1.CommandText = "TRUNCATE TABLE reportsfields";
            Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns true as soon as one matching row is read and never looks past the first row. A
        /// null SearchType is sent as an empty string, so it matches infofilter = '' and not rows
        /// where infofilter is NULL.
        /// </summary>
        public static bool ContainsSearcher(MySql.Data.MySqlClient.MySqlCommand cmd1, long reportId, string SearchType = "Account")
        {
            bool retrn = false;
            MySql.Data.MySqlClient.MySqlDataReader rd = null;
            // The filter value is embedded as the enum's name text, for example 'Searcher',
            // because FilterBy is stored as text and parsed back by name when loaded.
            cmd1.CommandText = $"SELECT Id FROM ReportsFields WHERE reportid = ?Id AND filterby = '{Global.Enums.QueryFilter.Searcher}' AND infofilter = ?SearchType;  ";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?Id", reportId));
            cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?SearchType", SearchType ?? ""));
            // This call sits outside the try, so failures while executing reach the caller, while
            // failures while reading return false.
            rd = cmd1.ExecuteReader();
            try
            {
                if (rd.Read())
                {
                    retrn = true;
                }
            }
            catch
            {
            }
            finally
            {
                rd.Close();
            }
            return retrn;
        }

        /// <summary>
        /// The rows are selected by reportId, and report is only attached to the results, so the
        /// two arguments are not checked against each other.
        /// </summary>
        public static List<ReportsFields> GetFieldsesByReportId(MySql.Data.MySqlClient.MySqlCommand cmd1, Reports report, long reportId, string table = "ReportsFields")
        {
            List<ReportsFields> retrn = new List<ReportsFields>();
            // The table name is concatenated into the SQL because it cannot be a parameter. Only
            // letters, digits, underscores and dots pass, so "archive.ReportsFields" is accepted
            // and "x; DROP" returns an empty list.
            if (string.IsNullOrEmpty(table) || !System.Text.RegularExpressions.Regex.IsMatch(table, @"^[A-Za-z0-9_.]+$"))
                return retrn;
            MySql.Data.MySqlClient.MySqlDataReader rd = null;
            cmd1.CommandText = "SELECT * FROM " + table + " WHERE reportid = ?Id ORDER BY orderfield  ";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?Id", reportId));
            // Any exception ends the loop silently, and the rows read before it are still
            // returned.
            try
            {
                rd = cmd1.ExecuteReader();
                while (rd.Read())
                {
                    ReportsFields temp = new ReportsFields();

                    // Column names come from the property names in lower case, so
                    // DefaultValueExpression reads column "defaultvalueexpression". Renaming a
                    // property makes GetOrdinal throw, which stops loading.
                    temp.Id = rd.GetInt64(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.Id).ToLower()));
                    temp.FieldName = rd.IsDBNull(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.FieldName).ToLower())) ? null : rd.GetValue<string>(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.FieldName).ToLower()));

                    // A NULL column gives System_String, and System_String is also the fallback
                    // passed to TryGetEnumElement.
                    temp.Type = rd.IsDBNull(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.Type).ToLower())) ? Global.Enums.DataType.System_String : Global.Enums.TryGetEnumElement(rd.GetValue<string>(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.Type).ToLower())), Global.Enums.DataType.System_String);
                    temp.Position = rd.IsDBNull(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.Position).ToLower())) == true ? null : rd.GetValue<string>(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.Position).ToLower()));
                    temp.RefSum = rd.IsDBNull(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.RefSum).ToLower())) == true ? null : rd.GetValue<string>(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.RefSum).ToLower()));

                    temp.FilterBy = rd.IsDBNull(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.FilterBy).ToLower())) ? Global.Enums.QueryFilter.None : Global.Enums.TryGetEnumElement(rd.GetValue<string>(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.FilterBy).ToLower())), Global.Enums.QueryFilter.None);
                    temp.DefaultFilter = rd.IsDBNull(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.DefaultFilter).ToLower())) ? Global.Enums.Comparison.None : Global.Enums.TryGetEnumElement(rd.GetValue<string>(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.DefaultFilter).ToLower())), Global.Enums.Comparison.None);
                    temp.DefaultValueExpression = rd.IsDBNull(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.DefaultValueExpression).ToLower())) ? null : rd.GetValue<string>(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.DefaultValueExpression).ToLower()));

                    // A NULL column counts as false.
                    temp.DefaultShow = !rd.IsDBNull(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.DefaultShow).ToLower())) && rd.GetBoolean(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.DefaultShow).ToLower()));
                    // When no title is stored, it falls back to the part of FieldName after the
                    // first dot, so "orders.total" gives "total" and "a.b.c" gives "b". A null
                    // FieldName throws here, and the catch ends the list at that row.
                    if (rd.IsDBNull(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.DefaultTitle).ToLower())))
                        temp.DefaultTitle = temp.FieldName.Contains('.') == true ? temp.FieldName.Split('.')[1] : temp.FieldName;
                    else
                        temp.DefaultTitle = String.IsNullOrWhiteSpace(rd.GetValue<string>(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.DefaultTitle).ToLower()))) ? temp.FieldName.Contains('.') == true ? temp.FieldName.Split('.')[1] : temp.FieldName : rd.GetValue<string>(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.DefaultTitle).ToLower()));

                    temp.InfoFilter = rd.IsDBNull(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.InfoFilter).ToLower())) ? null : rd.GetValue<string>(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.InfoFilter).ToLower()));
                    temp.Format = rd.IsDBNull(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.Format).ToLower())) ? null : rd.GetValue<string>(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.Format).ToLower()));
                    // A NULL column gives 0, and such rows sort first through the ORDER BY clause.
                    temp.OrderField = rd.IsDBNull(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.OrderField).ToLower())) ? 0 : rd.GetInt32(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.OrderField).ToLower()));
                    temp.OrderFilter = rd.IsDBNull(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.OrderFilter).ToLower())) ? 0 : rd.GetInt32(rd.GetOrdinal(Global.Functions.GetPropertyName(() => temp.OrderFilter).ToLower()));

                    // Every field in the list refers to the same Reports instance.
                    temp.Report = report;
                    retrn.Add(temp);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // rd is still null if ExecuteReader threw, so it is checked before it is closed.
                if (rd != null && !rd.IsClosed) rd.Close();
            }
            return retrn;
        }
    }
}
