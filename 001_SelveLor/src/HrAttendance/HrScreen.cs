using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Style;

namespace SelveLor.HrAttendance
{
    /// <summary>
    /// The frame of the HR screens written for the port (employees, attendance, fingerprint, groups,
    /// vacations), in the look of the joined screens beside them: PP in the screens' colour with the
    /// title LLL, the boxes along the top (a caption over each), the list dgv under them, and the
    /// square buttons along the bottom from the right, "رجوع" (back) first.
    /// </summary>
    public class HrScreen : Form
    {
        public Panel PP = new Panel { Location = new Point(0, 0), Size = new Size(890, 567), RightToLeft = RightToLeft.Yes };
        protected readonly Label LLL = new Label { Name = "LLL" };
        public readonly DataGridView dgv = new DataGridView { Name = "dgv" };
        int buttonX = 810, boxX = 870, boxY = 45;

        protected HrScreen(string title)
        {
            ControlsStyle.PanelBackground(PP, 0);
            LLL.Text = title;
            PP.Controls.Add(LLL);
            ControlsStyle.HeaderLabelStyle(LLL, PP);
            LLL.Bounds = new Rectangle(20, 5, 850, 35);
            ControlsStyle.FormatDgv(dgv, false, false, false, true);
            dgv.DataError += (s, e) => e.ThrowException = false;
            PP.Controls.Add(dgv);
            AddButton("btn_Back", "رجوع", Properties.Resources.FunBack, (s, e) => Welcome.StartForm.myHome.TabClose(false));
        }

        /// <summary>The next square button along the bottom, leftwards.</summary>
        protected CustomButton AddButton(string name, string text, Image icon, EventHandler click)
        {
            var b = new CustomButton { Name = name, labelText = text, Icon = icon, Location = new Point(buttonX, 488) };
            b.Click += click;
            buttonX -= 70;
            PP.Controls.Add(b);
            return b;
        }

        /// <summary>The next box along the top (leftwards, then on a new line) with its caption over it.</summary>
        protected T Box<T>(T box, string caption, int width = 160) where T : Control
        {
            if (boxX - width < 20) NextLine();
            PP.Controls.Add(new Label { Text = caption, Bounds = new Rectangle(boxX - width, boxY, width, 20), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
            box.Bounds = new Rectangle(boxX - width, boxY + 20, width, 25);
            box.Font = ControlsStyle.coconFont[4];
            if (box is DateTimePicker picker) picker.Format = DateTimePickerFormat.Short;
            PP.Controls.Add(box);
            boxX -= width + 10;
            return box;
        }

        protected void NextLine()
        {
            boxX = 870;
            boxY += 52;
        }

        /// <summary>The list from under the boxes down to the buttons.</summary>
        protected void PlaceGrid()
        {
            int top = boxY + 55;
            dgv.Bounds = new Rectangle(20, top, 850, 480 - top);
        }

        protected void Status(string text, bool error = false)
        {
            ControlsStyle.StatusBarStyle(PP, text, error, 20, 850, 60, 488, 2000);
        }

        /// <summary>The rows of a query whose values are given as parameters (name, value, ...).</summary>
        public static DataTable Table(string sql, params object[] values)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            for (int i = 0; i + 1 < values.Length; i += 2)
                cmd.Parameters.AddWithValue((string)values[i], values[i + 1] ?? "");
            cmd.CommandText = sql;
            var table = new DataTable();
            new MySqlDataAdapter(cmd).Fill(table);
            cmd.Parameters.Clear();
            return table;
        }

        public static int Execute(string sql, params object[] values)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            for (int i = 0; i + 1 < values.Length; i += 2)
                cmd.Parameters.AddWithValue((string)values[i], values[i + 1] ?? "");
            cmd.CommandText = sql;
            int n = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return n;
        }

        /// <summary>A choice of a list: its id and the text shown.</summary>
        public class Item
        {
            public readonly object Id;
            readonly string text;
            public Item(object id, string text) { Id = id; this.text = text; }
            public override string ToString() => text;
        }

        /// <summary>A list of the rows' choices: the first column the id, the second the text.</summary>
        protected static ComboBox List(string name, DataTable rows)
        {
            var list = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList };
            list.Items.AddRange(rows.Rows.Cast<DataRow>().Select(r => (object)new Item(r[0], r[1].ToString())).ToArray());
            if (list.Items.Count > 0) list.SelectedIndex = 0;
            return list;
        }

        /// <summary>A list of the employees (by their numbers); with all, a first choice "الكل" of number "".</summary>
        protected static ComboBox EmployeeList(bool all = false)
        {
            DataTable t = Table("SELECT EmployeeId, EmployeeString FROM employees WHERE EmployeeId <> '0' ORDER BY CAST(EmployeeId AS UNSIGNED), EmployeeId;");
            if (all) t.Rows.InsertAt(t.NewRow(), 0);
            if (all) t.Rows[0].ItemArray = new object[] { "", "الكل" };
            return List("cmb_Employee", t);
        }

        /// <summary>The id of the list's choice ("" when none).</summary>
        protected static string Selected(ComboBox list) => Convert.ToString((list?.SelectedItem as Item)?.Id) ?? "";

        protected static void Choose(ComboBox list, object id) =>
            list.SelectedItem = list.Items.OfType<Item>().FirstOrDefault(i => Convert.ToString(i.Id) == Convert.ToString(id));

        /// <summary>
        /// A new employee of number empId (the next number when empty) with its account under the
        /// employees' main account (8), as the account card makes them; null when it can't be saved.
        /// </summary>
        public static Classes.Employee NewEmployee(string empId, string name, double costPerHour)
        {
            if (string.IsNullOrWhiteSpace(empId))
                empId = Global.Functions.GetVal("IFNULL(MAX(CAST(EmployeeId AS UNSIGNED)), 0) + 1", "employees");
            var account = new Classes.Accounts { AccountId = Classes.Accounts.getNextIdOf("8"), ParentId = "8", AccountString = name, EmployeeId = empId };
            var employee = new Classes.Employee { EmployeeId = empId, EmployeeString = name, CostPerHour = costPerHour };
            if (Classes.Employee.CheckExistByEmpID(empId) || !employee.insert()) return null;
            account.insert();
            return employee;
        }

        protected static double Number(object value)
        {
            double d;
            if (value is double || value is int || value is long || value is decimal) return Convert.ToDouble(value);
            return double.TryParse(Convert.ToString(value), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        /// <summary>The grid's rows as a list of the underlying data rows.</summary>
        protected DataRow[] Rows() => dgv.Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).ToArray();

        protected DataRow Current() => dgv.CurrentRow == null ? null : ((DataRowView)dgv.CurrentRow.DataBoundItem).Row;
    }
}
