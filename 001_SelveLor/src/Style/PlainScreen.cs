using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;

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
            P1.Controls.Add(control);
            fields += span;
            return control;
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

        /// <summary>An amount of a grid's cell as the queries format it ("1,250.5"), 0 when empty.</summary>
        protected static double Amount(object value)
        {
            double.TryParse(Convert.ToString(value), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out double v);
            return v;
        }

        /// <summary>The number in the box, or 0 (and false) when it holds none.</summary>
        protected static bool Number(TextBox box, out double value)
        {
            return double.TryParse(box.Text.Trim(), out value);
        }
    }
}
