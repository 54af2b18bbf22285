/*
 * Stores and loads each user's per-field report layout settings in the
 * reportfieldsspecificationsforuser MySQL table, keyed by report field id, user id and a customize
 * name. The settings are title, visibility, order, width, alignment, position, sort and default
 * filter. Almost every method works on a caller-supplied MySqlCommand and overwrites its
 * CommandText and Parameters, so consecutive calls can reuse one command. InsertBulk replaces a
 * set of rows by calling Delete and then Insert for each item, BulkDelete clears a whole report's
 * rows for one user and name, and GetReportFieldsSpecificationByReportId reads rows back per field
 * with placeholders for fields that have none. Failures are swallowed and show up only as false,
 * no effect, or a partial list.
 */
using SelveLor.Global;
using MySql.Data.MySqlClient;
using static SelveLor.Classes.Database.DataReaderExtensions;
using static SelveLor.Global.Enums;
using static SelveLor.Global.Functions;
using static SelveLor.Classes.Database.MySQLClass;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelveLor.Classes.ReportsEngine
{
    /// <summary>
    /// Holds one user's settings for one report field under one customize name. It is also returned
    /// as a placeholder when no row exists, which IsHaveSpesification marks.
    /// </summary>
    public class ReportFieldsSpecificationsForUser
    {
        public long Id { get; set; }

        public ReportsFields ReportField { get; set; }

        /// <summary>
        /// Together with UserId and the report field id, this selects the rows that Delete,
        /// BulkDelete and the reader match.
        /// </summary>
        public string CustomizeName { get; set; }

        public long UserId { get; set; }

        public string Title { get; set; }

        public bool ShowInReport { get; set; }

        public int OrderInReport { get; set; }

        public double Width { get; set; }

        public TextAlign TextAlign { get; set; }

        public string Position { get; set; }

        public OrderBy OrderBy { get; set; }

        public Comparison DefaultFilter { get; set; }

        /// <summary>
        /// True only when the reader found a stored row for the field; false marks a placeholder
        /// that carries just ReportField and OrderBy.None.
        /// </summary>
        public bool IsHaveSpesification { get; set; }

        /// <summary>
        /// The delete matches on the userId and customizeName arguments, but each insert writes the
        /// item's own UserId and CustomizeName, so the two must agree for a replacement to line up.
        /// Example: an empty list joins to an empty id string, so Delete skips and returns false,
        /// no insert runs, and the result is true. A null list, or an item whose ReportField is
        /// null, is caught and returns false.
        /// </summary>
        public static bool InsertBulk(MySqlCommand cmd1, List<ReportFieldsSpecificationsForUser> items, long userId,string customizeName)
        {
            try
            {
                // Delete's result is ignored, so the inserts run even when nothing was deleted.
                Delete(cmd1,string.Join(",",items.Select(x=> x.ReportField.Id).ToList()),userId, customizeName);

                var allInserted = true;
                // Every item is attempted even after a failure. One failed insert makes the whole
                // result false, and rows already written stay in place.
                items.ForEach(temp =>
                {
                    if (!Insert(cmd1, temp)) allInserted = false;
                });

                return allInserted;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// All values are bound as parameters, while the table name is concatenated into the SQL
        /// unchanged. Only MySqlException is turned into false; other exceptions, such as one from
        /// a null ReportField, propagate to the caller.
        /// </summary>
        public static bool Insert(MySqlCommand cmd1, ReportFieldsSpecificationsForUser obj, string table = "reportfieldsspecificationsforuser")
        {
            try
            {
                cmd1.CommandText = null;

                cmd1.CommandText = "  INSERT INTO " + table + "  (  reportfieldid , CustomizeName , userid , title , showinreport , orderinreport , width,TextAlign , Position ,OrderBy , DefaultFilter)  VALUES ( ?reportfieldid , ?CustomizeName , ?userid , ?title , ?showinreport , ?orderinreport , ?width,?TextAlign , ?Position , ?OrderBy ,?defaultFilter  );";

                // Clearing is needed because the shared command may still hold parameters from
                // Delete or from an earlier Insert.
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?reportfieldid", MySqlDbType.Int64)).Value = obj.ReportField.Id;
                cmd1.Parameters.Add(new MySqlParameter("?CustomizeName", MySqlDbType.String)).Value = obj.CustomizeName;
                cmd1.Parameters.Add(new MySqlParameter("?userid", MySqlDbType.Int64)).Value = obj.UserId;
                cmd1.Parameters.Add(new MySqlParameter("?title", MySqlDbType.Text)).Value = obj.Title;
                cmd1.Parameters.Add(new MySqlParameter("?showinreport", MySqlDbType.Bit)).Value = obj.ShowInReport;
                cmd1.Parameters.Add(new MySqlParameter("?orderinreport", MySqlDbType.Int32)).Value = obj.OrderInReport;
                cmd1.Parameters.Add(new MySqlParameter("?width", MySqlDbType.Double)).Value = obj.Width;
                cmd1.Parameters.Add(new MySqlParameter("?TextAlign", MySqlDbType.Enum)).Value = obj.TextAlign;
                cmd1.Parameters.Add(new MySqlParameter("?Position", MySqlDbType.Text)).Value = obj.Position;
                cmd1.Parameters.Add(new MySqlParameter("?OrderBy", MySqlDbType.Enum)).Value = obj.OrderBy;
                cmd1.Parameters.Add(new MySqlParameter("?defaultFilter", MySqlDbType.Enum)).Value = obj.DefaultFilter;

                cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                var r = cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Removes every row for all users. It uses the statically imported cmd1 rather than a
        /// passed command, and no exception is caught here.
        /// </summary>
        public static void TruncateTable()
        {
            cmd1.CommandText = "TRUNCATE TABLE reportfieldsspecificationsforuser";
            cmd1.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns false without touching the database unless the id list is non-blank and userid
        /// is above zero. Each comma-separated id is parsed as a long and rejoined, so " 3, 7"
        /// becomes "3,7"; a non-numeric entry throws FormatException and the method returns false.
        /// Only the numeric ids and userid are inlined, while customizeName stays a parameter. True
        /// means the statement ran, even if no rows matched.
        /// </summary>
        public static bool Delete(MySqlCommand cmd1, string reportfieldIds, long userid, string customizeName, string table = "reportfieldsspecificationsforuser")
        {
            try
            {
                cmd1.CommandText = null;

                if (!string.IsNullOrWhiteSpace(reportfieldIds) && userid > 0)
                {
                    var safeIds = string.Join(",", reportfieldIds.Split(',').Select(x => long.Parse(x.Trim())));
                    cmd1.CommandText = $"delete from {table} where reportfieldid in({safeIds}) And userid ={userid} AND CustomizeName = ?customizeName";
                    cmd1.Parameters.Clear();
                    cmd1.Parameters.Add(new MySqlParameter("?customizeName", customizeName));
                    var r = cmd1.ExecuteNonQuery();
                    return true;

                }
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Deletes all of a user's rows under one customize name whose field belongs to the given
        /// report, finding those fields through the subquery on reportsfields. It does nothing when
        /// reportId or userId is not positive or the name is blank, and reports neither result nor
        /// error.
        /// </summary>
        public static void BulkDelete(MySqlCommand cmd1, long reportId, long userId, string customizeName, string table = "reportfieldsspecificationsforuser")
        {
            try
            {
                cmd1.CommandText = null;

                if (reportId > 0 && userId > 0 && !string.IsNullOrWhiteSpace(customizeName))
                {
                    cmd1.CommandText = $"DELETE FROM reportfieldsspecificationsforuser " +
                                       $"WHERE reportfieldsspecificationsforuser.userid = {userId} " +
                                       $"AND reportfieldsspecificationsforuser.customizename = ?customizename " +
                    $"AND reportfieldsspecificationsforuser.reportfieldid IN( SELECT reportsfields.id FROM reportsfields WHERE reportsfields.reportid ={reportId} )"; ;
                    cmd1.Parameters.Clear();
                    cmd1.Parameters.Add(new MySqlParameter("?customizename", customizeName));

                    var r = cmd1.ExecuteNonQuery();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Runs one query per field, in the order of fields, and yields at least one entry per
        /// field. If an exception stops the loop, the items gathered so far are returned. A stored
        /// row also sets Specification on the caller's field object, so the input list is changed.
        /// </summary>
        public static List<ReportFieldsSpecificationsForUser> GetReportFieldsSpecificationByReportId(MySqlCommand cmd1, List<ReportsFields> fields, long userId,string customizename, string table = "reportfieldsspecificationsforuser")

        {
            var items = new List<ReportFieldsSpecificationsForUser>();
            MySqlDataReader reader = null;

            try
            {
                fields.ForEach(field =>
                {
                    cmd1.CommandText = null;
                    cmd1.CommandText = "SELECT * FROM " + table + " WHERE reportfieldid = ?Id AND customizename =?customizename AND userid = ?userid ";
                    cmd1.Parameters.Clear();
                    cmd1.Parameters.Add(new MySqlParameter("?Id", field.Id));
                    cmd1.Parameters.Add(new MySqlParameter("?customizename", customizename));
                    cmd1.Parameters.Add(new MySqlParameter("?userid", userId));

                    reader = cmd1.ExecuteReader();
                    // There is one object per field: if several rows match, each row overwrites
                    // this same object and it is added once per row.
                    var temp = new ReportFieldsSpecificationsForUser();
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Column names are property names lowercased, so OrderInReport reads
                            // the column orderinreport; renaming a property changes which column
                            // it reads. Unlike the other columns, Id has no null check.
                            temp.Id = reader.GetInt64(reader.GetOrdinal(GetPropertyName(() => temp.Id).ToLower()));
                            temp.UserId = reader.IsDBNull(reader.GetOrdinal(GetPropertyName(() => temp.UserId).ToLower())) ? 0 : reader.GetInt64(reader.GetOrdinal(GetPropertyName(() => temp.UserId).ToLower()));
                            temp.Title = reader.IsDBNull(reader.GetOrdinal(GetPropertyName(() => temp.Title).ToLower())) ? null : reader.GetValue<string>(reader.GetOrdinal(GetPropertyName(() => temp.Title).ToLower()));
                            temp.CustomizeName = reader.IsDBNull(reader.GetOrdinal(GetPropertyName(() => temp.CustomizeName).ToLower())) ? null : reader.GetValue<string>(reader.GetOrdinal(GetPropertyName(() => temp.CustomizeName).ToLower()));
                            // Null columns fall back to defaults: ShowInReport false,
                            // OrderInReport 0, Width 2.5, TextAlign.Right, OrderBy.None and
                            // Comparison.None. Enum columns are read as text and passed to
                            // TryGetEnumElement with the same default.
                            temp.ShowInReport = !reader.IsDBNull(reader.GetOrdinal(GetPropertyName(() => temp.ShowInReport).ToLower())) && reader.GetBoolean(reader.GetOrdinal(GetPropertyName(() => temp.ShowInReport).ToLower()));
                            temp.OrderInReport = reader.IsDBNull(reader.GetOrdinal(GetPropertyName(() => temp.OrderInReport).ToLower())) ? 0 : reader.GetInt32(reader.GetOrdinal(GetPropertyName(() => temp.OrderInReport).ToLower()));
                            temp.Width = reader.IsDBNull(reader.GetOrdinal(GetPropertyName(() => temp.Width).ToLower())) ? 2.5 : reader.GetDouble(reader.GetOrdinal(GetPropertyName(() => temp.Width).ToLower()));
                            temp.TextAlign = reader.IsDBNull(reader.GetOrdinal(GetPropertyName(() => temp.TextAlign).ToLower())) ? TextAlign.Right : TryGetEnumElement(reader.GetValue<string>(reader.GetOrdinal(GetPropertyName(() => temp.TextAlign).ToLower())), TextAlign.Right);
                            temp.Position = reader.IsDBNull(reader.GetOrdinal(GetPropertyName(() => temp.Position).ToLower())) ? null : reader.GetValue<string>(reader.GetOrdinal(GetPropertyName(() => temp.Position).ToLower()));
                            temp.OrderBy = reader.IsDBNull(reader.GetOrdinal(GetPropertyName(() => temp.OrderBy).ToLower())) ? OrderBy.None : TryGetEnumElement(reader.GetValue<string>(reader.GetOrdinal(GetPropertyName(() => temp.OrderBy).ToLower())), OrderBy.None);
                            temp.DefaultFilter = reader.IsDBNull(reader.GetOrdinal(GetPropertyName(() => temp.DefaultFilter).ToLower())) ? Comparison.None : TryGetEnumElement(reader.GetValue<string>(reader.GetOrdinal(GetPropertyName(() => temp.DefaultFilter).ToLower())), Comparison.None);
                            temp.IsHaveSpesification = true;
                            temp.ReportField = field;
                            field.Specification = temp;


                            items.Add(temp);
                        }
                    }
                    else
                    {
                        // With no stored row, only ReportField and OrderBy are set, so callers can
                        // still list the field, and field.Specification is left unchanged.
                        temp.IsHaveSpesification = false;
                        temp.OrderBy = OrderBy.None;
                        temp.ReportField = field;

                        items.Add(temp);
                    }

                    // The reader must be closed before the next field's ExecuteReader on the same
                    // command, since a MySQL connection allows only one open reader at a time.
                    if (reader != null && !reader.IsClosed)
                    {
                        reader.Close();
                    }
                });

            }
            catch
            {
            }
            finally
            {
                // Closes a reader left open when an exception interrupted the loop.
                if (reader != null && !reader.IsClosed)
                    reader.Close();
            }

            return items;
        }
    }
}
