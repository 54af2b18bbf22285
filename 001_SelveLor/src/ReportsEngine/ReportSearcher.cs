/*
 * Runs a user-defined report that is loaded by id. The constructor creates one filter widget for
 * each filterable field, placing them right to left in a strip of 210-px columns. For each filter
 * it keeps a closure that turns the widget's current input into a SQL condition and adds that
 * condition's parameters to the command. ShowRows validates the text boxes, runs every closure
 * against the shared command cmd1 and ANDs the non-empty conditions. It then wraps the report's
 * source query as a derived table, selects the shown fields under their titles, and binds the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Classes.ReportsEngine;
using SelveLor.ReportsEngine.CustomControls;
using SelveLor.Style;
using static SelveLor.Global.Enums;
using Color = System.Drawing.Color;

namespace SelveLor.ReportsEngine
{
    /// <summary>
    /// A user-defined report (tables reports and reportsfields), as MainForm opens it for
    /// "ReportSearcher" + the report's id: a filter for each field that has one (FilterBy, in
    /// OrderFilter order), and "عرض" lists the rows of the report's query (DataSorce) that pass them,
    /// in the fields that it shows (DefaultShow, under DefaultTitle, in OrderField order).
    /// </summary>
    public class ReportSearcher : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public DataGridView dgv = new DataGridView { Name = "dgv", ReadOnly = true, AllowUserToAddRows = false };
        readonly Panel P_Filters = new Panel { Name = "P_Filters", AutoScroll = true };
        readonly Label lbl_Error = new Label { Name = "lbl_Error", Visible = false, ForeColor = Color.White };
        /// <summary>
        /// This is null when the id does not parse or no report has that id. In that case the form
        /// only shows a title.
        /// </summary>
        readonly Reports report;
        readonly List<CustomTextBox> boxes = new List<CustomTextBox>();
        readonly List<CustomComboBox> lists = new List<CustomComboBox>();
        // Each filter: its field and how it reads its controls into a condition.
        readonly List<Func<MySqlCommand, string>> conditions = new List<Func<MySqlCommand, string>>();

        public ReportSearcher(string reportId)
        {
            long id;
            // An id that does not parse leaves id at 0.
            long.TryParse(reportId, out id);
            report = Reports.GetReportById(MySQLClass.cmd1, id);
            ControlsStyle.TitleLabel(PP, report?.ReportName ?? "التقرير غير موجود");
            P_Filters.Bounds = new Rectangle(20, 45, 850, 110);
            dgv.Bounds = new Rectangle(20, 160, 850, 320);
            lbl_Error.Bounds = new Rectangle(20, 488, 500, 30);
            ControlsStyle.FormatDgv(dgv);
            PP.Controls.AddRange(new Control[] { P_Filters, dgv, lbl_Error });
            // ShowRows is handed over here as the action run from the buttons that ShowBackButtons
            // adds.
            ControlsStyle.ShowBackButtons(PP, ShowRows);
            if (report == null) return;
            // Filter columns start at the panel's right edge, and each filter uses 200 px before x
            // moves 210 px to the left.
            int x = P_Filters.Width;
            foreach (ReportsFields field in report.ReportsField.Where(f => f.FilterBy != QueryFilter.None).OrderBy(f => f.OrderFilter))
            {
                Label title = new Label { Text = field.DefaultTitle, Bounds = new Rectangle(x - 200, 5, 190, 20), ForeColor = Color.White };
                P_Filters.Controls.Add(title);
                // Backticks are removed from the field name before it is quoted, so the name
                // cannot close its quote. The parameter name follows the filter's position, so the
                // third filter uses @p2 and @p2b.
                string column = "`" + field.FieldName.Replace("`", "") + "`", p = "@p" + conditions.Count;
                if (field.FilterBy == QueryFilter.CheckBox)
                {
                    CheckBox check = new CheckBox { Name = "chk_" + field.FieldName, Bounds = new Rectangle(x - 200, 30, 190, 25) };
                    P_Filters.Controls.Add(check);
                    // A ticked box adds "column = 1". An unticked box adds no condition at all,
                    // not "= 0".
                    conditions.Add(cmd => check.Checked ? column + " = 1" : "");
                }
                else if (field.FilterBy == QueryFilter.Between)
                {
                    // The two boxes sit side by side, 92 px each, holding the from and to values.
                    CustomTextBox from = Box(field, x - 200, 30, 92, title), to = Box(field, x - 102, 30, 92, title);
                    // Only a default of NotBetween flips the test; every other default becomes
                    // Between.
                    conditions.Add(cmd => Condition(cmd, column, field.DefaultFilter == Comparison.NotBetween ? Comparison.NotBetween : Comparison.Between, p, from.Text, to.Text));
                }
                else if (field.FilterBy == QueryFilter.Comparison)
                {
                    CustomComboBox how = new CustomComboBox { Name = "cmb_" + field.FieldName, Type = ComboBoxType.Comparison, EnumType = field.FilterBy, TextLable = title,
                        IsRequired = true, DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(x - 200, 30, 190, 25) };
                    // The first name of Comparison is left out of the choices.
                    how.Items.AddRange(Enum.GetNames(typeof(Comparison)).Skip(1).ToArray());
                    how.SelectedItem = field.DefaultFilter == Comparison.None ? null : field.DefaultFilter.ToString();
                    P_Filters.Controls.Add(how);
                    lists.Add(how);
                    CustomTextBox value = Box(field, x - 200, 60, 190, title);
                    // When no comparison is chosen the filter adds nothing. Otherwise the same
                    // text is passed as both values.
                    conditions.Add(cmd => how.SelectedIndex < 0 ? "" : Condition(cmd, column, (Comparison)Enum.Parse(typeof(Comparison), how.SelectedItem.ToString()), p, value.Text, value.Text));
                }
                else
                {
                    CustomTextBox value = Box(field, x - 200, 30, 190, title);
                    // A text field with no default compares with Like. Any other field with no
                    // default uses Equals. A field that has a default uses it.
                    Comparison how = field.FilterBy == QueryFilter.Text && field.DefaultFilter == Comparison.None ? Comparison.Like
                        : field.DefaultFilter == Comparison.None ? Comparison.Equals : field.DefaultFilter;
                    conditions.Add(cmd => Condition(cmd, column, how, p, value.Text, value.Text));
                }
                x -= 210;
            }
        }

        /// <summary>
        /// Creates a filter text box whose input kind follows the field type: Int32 and Int64 are
        /// Integer, double and Sum are Double, and anything else is free text. The boxes count is
        /// part of the name, so the two boxes of a Between filter get different names.
        /// </summary>
        CustomTextBox Box(ReportsFields field, int left, int top, int width, Label title)
        {
            CustomTextBox box = new CustomTextBox { Name = "txt_" + field.FieldName + boxes.Count, Bounds = new Rectangle(left, top, width, 25), TextLable = title,
                InputeType = field.Type == DataType.System_Int32 || field.Type == DataType.System_Int64 ? TextBoxType.Integer
                    : field.Type == DataType.System_double || field.Type == DataType.Sum ? TextBoxType.Double : TextBoxType.None };
            // Puts the field's default value expression into the box, using "" when there is none.
            CustomTextBox.ValedationSetData(box, field.DefaultValueExpression ?? "");
            P_Filters.Controls.Add(box);
            boxes.Add(box);
            return box;
        }

        /// <summary>The SQL condition of one filter with its values as parameters; "" when it has no value.</summary>
        static string Condition(MySqlCommand cmd, string column, Comparison how, string p, string value, string value2)
        {
            // An empty or blank first value returns no condition and adds no parameters. For
            // Between, this means a filled "to" box with an empty "from" box is ignored.
            if (string.IsNullOrWhiteSpace(value)) return "";
            // Like and NotLike wrap the value, so "ali" becomes "%ali%". Both parameters are
            // always added, even when the condition only uses the first.
            cmd.Parameters.AddWithValue(p, how == Comparison.Like || how == Comparison.NotLike ? "%" + value.Trim() + "%" : value.Trim());
            cmd.Parameters.AddWithValue(p + "b", value2.Trim());
            switch (how)
            {
                case Comparison.NotEquals: return column + " <> " + p;
                case Comparison.Like: return column + " LIKE " + p;
                case Comparison.NotLike: return column + " NOT LIKE " + p;
                case Comparison.GreaterThan: return column + " > " + p;
                case Comparison.GreaterOrEquals: return column + " >= " + p;
                case Comparison.LessThan: return column + " < " + p;
                case Comparison.LessOrEquals: return column + " <= " + p;
                // When the "to" box is empty, Between becomes "column >= from".
                case Comparison.Between: return string.IsNullOrWhiteSpace(value2) ? column + " >= " + p : column + " BETWEEN " + p + " AND " + p + "b";
                case Comparison.NotBetween: return column + " NOT BETWEEN " + p + " AND " + p + "b";
                // In and NotIn expect a comma list such as "1,2,3" and match the column against
                // its items.
                case Comparison.In: return "FIND_IN_SET(" + column + ", " + p + ")";
                case Comparison.NotIn: return "NOT FIND_IN_SET(" + column + ", " + p + ")";
                default: return column + " = " + p;
            }
        }

        /// <summary>Lists the rows of the report that pass the filters, once every filter's value is of its kind.</summary>
        void ShowRows()
        {
            if (report == null) return;
            // A report with no filter boxes counts as valid.
            bool valid = boxes.Count == 0 || CustomTextBox.ValedationData(boxes, false, lbl_Error);
            if (lists.Count > 0) CustomComboBox.ValedationData(lists, false, lbl_Error);
            if (!valid)
            {
                // The message names the first box that validation coloured red, together with the
                // kind of value that box expects.
                CustomTextBox bad = boxes.First(b => b.BackColor == Color.Red);
                lbl_Error.Visible = true;
                lbl_Error.Text = string.Format(Helpers.Strings.ErrorMassage, bad.TextLable.Text,
                    bad.InputeType == TextBoxType.Integer ? Helpers.Strings.Integer : bad.InputeType == TextBoxType.Double ? Helpers.Strings.Double : Helpers.Strings.String);
                return;
            }
            MySqlCommand cmd = MySQLClass.cmd1;
            // cmd1 is shared, so its old parameters are cleared before the closures add new ones.
            cmd.Parameters.Clear();
            // The closures run in filter order, and each adds its own @pN parameters as it builds
            // its condition.
            string[] where = conditions.Select(c => c(cmd)).Where(c => c != "").ToArray();
            var shown = report.ReportsField.Where(f => f.DefaultShow).OrderBy(f => f.OrderField).ToList();
            // Trailing spaces and semicolons are trimmed from the source query so it can sit
            // inside FROM ( ... ) AS r. For example, "SELECT * FROM x;" becomes "SELECT `a` AS
            // `Title` FROM (SELECT * FROM x) AS r WHERE ...;". With no shown fields, the query
            // selects *.
            cmd.CommandText = "SELECT " + (shown.Count == 0 ? "*" : string.Join(", ", shown.Select(f => "`" + f.FieldName.Replace("`", "") + "` AS `" + f.DefaultTitle.Replace("`", "") + "`")))
                + " FROM (" + report.DataSorce.TrimEnd(' ', ';') + ") AS r" + (where.Length == 0 ? "" : " WHERE " + string.Join(" AND ", where)) + ";";
            DataTable rows = new DataTable();
            new MySqlDataAdapter(cmd).Fill(rows);
            dgv.DataSource = rows;
        }
    }
}
