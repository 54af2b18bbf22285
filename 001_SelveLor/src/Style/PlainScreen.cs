using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.Classes.Database;

namespace SelveLor.Style
{
    /// <summary>
    /// The plain layout of the list-and-card screens written for the port (money, orders and notes,
    /// HR, items' lists and reports...): the title across the top, the card's fields in rows of four
    /// (a caption over each box) in P1, the grid of rows (dgv) under it, the buttons along the bottom
    /// from the right and a message bar (lbl_Message) beside them. MainForm.TabLoad puts PP in a tab.
    /// </summary>
    public class PlainScreen : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes, AutoScroll = true };
        protected readonly Label LLL = new Label { Name = "LLL" };
        protected readonly Panel P1 = new Panel { Name = "P1" };
        public readonly DataGridView dgv = new DataGridView { Name = "dgv" };
        protected readonly Label lbl_Message = new Label { Name = "lbl_Message", ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter };
        /// <summary>The screen's totals, a field of the card where the screen puts it.</summary>
        protected readonly Label lbl_Total = new Label { Name = "lbl_Total", ForeColor = Color.White };
        int fields, buttons;
        readonly int gridTop;
        string[] hidden = new string[0];

        /// <param name="rows">the rows of fields of the card (0: no card)</param>
        /// <param name="grid">whether the screen lists rows</param>
        protected PlainScreen(string title, int rows, bool grid = true)
        {
            PP.BackColor = ControlsStyle.getColor(0, 0);
            P1.Bounds = new Rectangle(20, 45, 850, rows * 55 + 5);
            ControlsStyle.PanelBackground(P1, 1, 4);
            LLL.Text = title;
            PP.Controls.Add(P1);
            PP.Controls.Add(LLL);
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            gridTop = rows == 0 ? 45 : P1.Bottom + 10;
            dgv.Bounds = new Rectangle(20, gridTop, 850, 478 - gridTop);
            dgv.Visible = grid;
            ControlsStyle.FormatDgv(dgv, false, false, false, true, 1, false, RightToLeft.Yes);
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.DataError += (s, e) => e.ThrowException = false;
            dgv.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) RowOpened(dgv.Rows[e.RowIndex]); };
            dgv.CellClick += (s, e) => { if (e.RowIndex >= 0) RowChosen(dgv.Rows[e.RowIndex]); };
            dgv.DataBindingComplete += (s, e) => Bound();
            lbl_Message.Bounds = new Rectangle(20, 488, 400, 30);
            lbl_Message.Font = ControlsStyle.coconFont[5];
            lbl_Message.Visible = false;
            PP.Controls.AddRange(new Control[] { dgv, lbl_Message });
        }

        /// <summary>Puts a caption and its control in the card's next place (four a row, from the right).</summary>
        protected T Field<T>(string caption, T control, int span = 1) where T : Control
        {
            int left = P1.Width - 212 * (fields % 4 + span), top = 5 + fields / 4 * 55;
            P1.Controls.Add(new Label { Text = caption, Bounds = new Rectangle(left, top, 200 + 212 * (span - 1), 20), ForeColor = Color.White, Font = ControlsStyle.coconFont[4] });
            control.Bounds = new Rectangle(left, top + 22, 200 + 212 * (span - 1), 25);
            control.Font = ControlsStyle.coconFont[4];
            if (control is DateTimePicker picker && picker.Format == DateTimePickerFormat.Long) picker.Format = DateTimePickerFormat.Short;
            P1.Controls.Add(control);
            fields += span;
            return control;
        }

        /// <summary>The next field starts a new row of the card.</summary>
        protected void NextLine()
        {
            fields += (4 - fields % 4) % 4;
        }

        protected TextBox Box(string name, string caption, string text = "", int span = 1)
        {
            return Field(caption, new TextBox { Name = name, Text = text }, span);
        }

        /// <summary>A date box (now unless value is given).</summary>
        protected DateTimePicker Date(string name, string caption, DateTime value = default)
        {
            DateTimePicker d = Field(caption, new DateTimePicker { Name = name });
            ControlsStyle.DateTimePicker_LangProblem(d, "Date");
            if (value != default) d.Value = value;
            return d;
        }

        protected ComboBox Combo(string name, string caption, params string[] items)
        {
            ComboBox c = Field(caption, new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList });
            c.Items.AddRange(items);
            if (items.Length > 0) c.SelectedIndex = 0;
            return c;
        }

        /// <summary>
        /// A box that picks an account (or what type names: A_Searcher's types) by its name; the
        /// returned label (lbl_ + name) holds the id picked, its Tag the box.
        /// </summary>
        protected Label Account(string name, string caption, string type = "Account", string id = "")
        {
            Label lbl = new Label { Name = "lbl_" + name };
            Searcher("txt_" + name, caption, lbl, type);
            if (id != "") SetAccount(lbl, id, type.StartsWith("Account") || type == "Employee" ? null : id);
            return lbl;
        }

        /// <summary>A searcher's box (A_Searcher of type) named name; the label id takes the id picked, its Tag the box.</summary>
        protected TextBox Searcher(string name, string caption, Label id, string type)
        {
            TextBox txt = Box(name, caption);
            id.Visible = false;
            id.Tag = txt;
            P1.Controls.Add(id);
            txt.Tag = new A_Searcher(P1, PP, txt, id, id, txt, type, 4, 4, 0, false, false, true, false, (PictureBox)null, null, null, null);
            return txt;
        }

        /// <summary>
        /// Sets a picker to the id, its box to text (by default the account's name), without opening the
        /// picker's list over the card.
        /// </summary>
        protected static void SetAccount(Label lbl, string id, string text = null)
        {
            TextBox txt = (TextBox)lbl.Tag;
            ((A_Searcher)txt.Tag).DisposeORInitCtrl(true);
            txt.Text = text ?? (string.IsNullOrWhiteSpace(id) ? "" : Classes.Accounts.RetreiveAccountString(id));
            ((A_Searcher)txt.Tag).DisposeORInitCtrl(false);
            lbl.Text = id ?? "";
        }

        /// <summary>A button along the bottom, the next one to the left.</summary>
        protected CustomButton Button(string name, string text, Image icon, Action click)
        {
            CustomButton b = new CustomButton { Name = name, labelText = text, Icon = icon, Location = new Point(810 - 80 * buttons++, 488) };
            b.Click += (s, e) => click();
            PP.Controls.Add(b);
            lbl_Message.Width = Math.Max(0, b.Left - 30);
            return b;
        }

        /// <summary>The back button, that closes the tab.</summary>
        protected void BackButton(string text = "رجوع")
        {
            Button("btn_Back", text, Properties.Resources.FunBack, () => Welcome.StartForm.myHome.TabClose(false));
        }

        protected static bool Confirm(string text) => ScreenMessages.GetPanel(Global.Functions.getLangStr("Confirm"), text, true, true);

        /// <summary>Shows text on the message bar: red for an error (returns false), green otherwise (returns true).</summary>
        protected bool Message(string text, bool error = true)
        {
            lbl_Message.Text = text;
            lbl_Message.BackColor = error ? ControlsStyle.getColor(2) : ControlsStyle.getColor(6);
            lbl_Message.Visible = true;
            lbl_Message.BringToFront();
            return !error;
        }

        /// <summary>Lists the rows; the columns named in hidden are not shown.</summary>
        protected void Fill(DataTable rows, params string[] hidden)
        {
            this.hidden = hidden;
            dgv.DataSource = rows;
            Bound();
        }

        /// <summary>
        /// Hides the columns named in hidden; in a ticked list only the tick box changes. Again when the
        /// grid makes its columns anew, as it does when a list filled before its tab shows is first bound.
        /// </summary>
        protected virtual void Bound()
        {
            foreach (DataGridViewColumn c in dgv.Columns)
            {
                if (Array.IndexOf(hidden, c.Name) >= 0) c.Visible = false;
                if (!dgv.ReadOnly && dgv.Columns.Contains("اختار")) c.ReadOnly = c.Name != "اختار";
            }
        }

        /// <summary>Lists the rows with a tick box (اختار) before them: the only cell the user changes.</summary>
        protected void FillTicked(DataTable rows, params string[] hidden)
        {
            if (!rows.Columns.Contains("اختار")) rows.Columns.Add("اختار", typeof(bool)).SetOrdinal(0);
            foreach (DataRow r in rows.Rows) if (r["اختار"] == DBNull.Value) r["اختار"] = false;
            dgv.ReadOnly = false;
            Fill(rows, hidden);
        }

        /// <summary>The rows whose tick box is ticked.</summary>
        protected System.Collections.Generic.List<DataGridViewRow> Ticked()
        {
            dgv.EndEdit();
            var rows = new System.Collections.Generic.List<DataGridViewRow>();
            foreach (DataGridViewRow r in dgv.Rows) if (r.Cells["اختار"].Value is bool b && b) rows.Add(r);
            return rows;
        }

        /// <summary>
        /// Saves (inserts or updates) an entry of two lines of value: the first account's line debits
        /// it (firstDebit) or credits it, the second's does the other; the statement on both.
        /// </summary>
        protected static bool SaveEntry(Classes.Money money, string type, string statement, DateTime date, string first, bool firstDebit, string second, double value)
        {
            money.MoneyType = type;
            money.MoneyString = statement;
            money.MoneyDate = date;
            money.MoneyDetailList.Clear();
            string kind = Global.Enums.MoneyDetailType.Cash.ToString();
            money.MoneyDetailList.Add(new MoneyDet { theAccountId = first, MoneyPos = firstDebit ? value : 0, MoneyNeg = firstDebit ? 0 : value, MoneyDetType = kind, MoneyDetString = statement });
            money.MoneyDetailList.Add(new MoneyDet { theAccountId = second, MoneyPos = firstDebit ? 0 : value, MoneyNeg = firstDebit ? value : 0, MoneyDetType = kind, MoneyDetString = statement });
            return money.MoneyId == 0 ? money.Insert() : money.Update();
        }

        /// <summary>A double click on a row of the grid.</summary>
        protected virtual void RowOpened(DataGridViewRow row) { }

        /// <summary>A click on a row of the grid.</summary>
        protected virtual void RowChosen(DataGridViewRow row) { }

        protected static string Cell(DataGridViewRow row, int index) => Convert.ToString(row.Cells[index].Value);

        /// <summary>Opens a screen of the main window in a new tab.</summary>
        protected static void Open(string name, string title)
        {
            Welcome.StartForm.myHome.TabMethod("new", name, title);
        }

        /// <summary>A number, or an amount of a grid's cell as the queries format it ("1,250.5"); 0 when empty.</summary>
        protected static double Number(object value)
        {
            double d;
            if (value is double || value is int || value is long || value is decimal) return Convert.ToDouble(value);
            return double.TryParse(Convert.ToString(value), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        /// <summary>The number in the box, or 0 (and false) when it holds none.</summary>
        protected static bool Number(TextBox box, out double value)
        {
            return double.TryParse(box.Text.Trim(), out value);
        }

        /// <summary>The program's command set to the query, its values given as parameters (name, value, ...).</summary>
        static MySqlCommand Command(string sql, object[] values)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            for (int i = 0; i + 1 < values.Length; i += 2)
                cmd.Parameters.AddWithValue((string)values[i], values[i + 1] ?? "");
            cmd.CommandText = sql;
            return cmd;
        }

        /// <summary>The rows of a query whose values are given as parameters (name, value, ...).</summary>
        protected static DataTable Table(string sql, params object[] values)
        {
            var table = new DataTable();
            new MySqlDataAdapter(Command(sql, values)).Fill(table);
            MySQLClass.cmd1.Parameters.Clear();
            return table;
        }

        protected static int Execute(string sql, params object[] values)
        {
            int n = Command(sql, values).ExecuteNonQuery();
            MySQLClass.cmd1.Parameters.Clear();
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
        protected static Classes.Employee NewEmployee(string empId, string name, double costPerHour)
        {
            if (string.IsNullOrWhiteSpace(empId))
                empId = Global.Functions.GetVal("IFNULL(MAX(CAST(EmployeeId AS UNSIGNED)), 0) + 1", "employees");
            var account = new Classes.Accounts { AccountId = Classes.Accounts.getNextIdOf("8"), ParentId = "8", AccountString = name, EmployeeId = empId };
            var employee = new Classes.Employee { EmployeeId = empId, EmployeeString = name, CostPerHour = costPerHour };
            if (Classes.Employee.CheckExistByEmpID(empId) || !employee.insert()) return null;
            account.insert();
            return employee;
        }

        /// <summary>The grid's rows as a list of the underlying data rows.</summary>
        protected DataRow[] Rows() => dgv.Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).ToArray();

        protected DataRow Current() => dgv.CurrentRow == null ? null : ((DataRowView)dgv.CurrentRow.DataBoundItem).Row;
    }
}
