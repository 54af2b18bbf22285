using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Orders
{
    /// <summary>
    /// The frame of the plain list-and-card screens of orders and notes written for the port (order
    /// statuses, quality, transport, consignments, reminders...): a title, a card of labelled boxes
    /// (four to a line), the rows in a grid under it and the buttons at the bottom, in the look of the
    /// joined screens. A click on a row of the grid hands it to RowChosen (the card takes it).
    /// </summary>
    public class PlainScreen : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public DataGridView dgv = new DataGridView { Name = "dgv", ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
        protected readonly Panel P1 = new Panel { Name = "P1" };
        int boxes, buttons;
        bool binding;

        public PlainScreen(string title, int cardLines = 2)
        {
            ControlsStyle.PanelBackground(PP, 0);
            Label LLL = new Label { Name = "LLL", Text = title, Bounds = new Rectangle(0, 10, 890, 30) };
            PP.Controls.Add(LLL);
            P1.Bounds = new Rectangle(20, 45, 850, 10 + cardLines * 55);
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            ControlsStyle.PanelBackground(P1, 1, 4);
            dgv.Bounds = new Rectangle(20, P1.Bottom + 8, 850, 480 - P1.Bottom - 8);
            ControlsStyle.FormatDgv(dgv);
            dgv.CellClick += (s, e) => { if (e.RowIndex >= 0) RowChosen(dgv.Rows[e.RowIndex]); };
            // The grid makes its columns once it is bound (shown in its tab).
            dgv.DataBindingComplete += (s, e) =>
            {
                if (binding) return;
                binding = true;
                try { Bound(); }
                finally { binding = false; }
            };
            PP.Controls.AddRange(new Control[] { P1, dgv });
        }

        /// <summary>A box of the card under its caption, in the next place (from the right).</summary>
        protected T Field<T>(T box, string caption, int places = 1) where T : Control
        {
            int x = P1.Width - 10 - (boxes % 4 + places) * 210, y = boxes / 4 * 55;
            boxes += places;
            P1.Controls.Add(new Label { Text = caption, Bounds = new Rectangle(x, y + 5, 200, 20), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
            box.Bounds = new Rectangle(x, y + 25, places * 210 - 10, 25);
            box.Font = ControlsStyle.coconFont[4];
            P1.Controls.Add(box);
            return box;
        }

        protected TextBox Box(string name, string caption, int places = 1) => Field(new TextBox { Name = name }, caption, places);

        protected DateTimePicker Date(string name, string caption)
        {
            DateTimePicker date = Field(new DateTimePicker { Name = name, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd" }, caption);
            ControlsStyle.DateTimePicker_LangProblem(date);
            return date;
        }

        protected ComboBox List(string name, string caption) => Field(new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList }, caption);

        /// <summary>A searcher's box (A_Searcher of type: accounts, items, users...) with the label that takes the chosen id.</summary>
        protected TextBox Searcher(string name, string caption, Label id, string type)
        {
            TextBox box = Box(name, caption);
            id.Visible = false;
            P1.Controls.Add(id);
            new A_Searcher(P1, PP, box, id, id, null, type);
            return box;
        }

        /// <summary>A button at the bottom, in the next place from the right.</summary>
        protected CustomButton Button(string name, string text, Image icon, Action click)
        {
            CustomButton button = new CustomButton { Name = name, labelText = text, Icon = icon, Location = new Point(810 - 80 * buttons++, 488) };
            button.Click += (s, e) => click();
            PP.Controls.Add(button);
            return button;
        }

        protected void Status(string text, bool negative = false) => ControlsStyle.StatusBarStyle(PP, text, negative, 20, 850);

        protected static bool Confirm(string text) => ScreenMessages.GetPanel(Global.Functions.getLangStr("Confirm"), text, true, true);

        protected void Show(DataTable rows) => dgv.DataSource = rows;

        /// <summary>The columns of the bound rows: the first (the rows' id) is hidden.</summary>
        protected virtual void Bound()
        {
            if (dgv.Columns.Count > 0) dgv.Columns[0].Visible = false;
        }

        protected virtual void RowChosen(DataGridViewRow row) { }

        protected static string Cell(DataGridViewRow row, int index) => Convert.ToString(row.Cells[index].Value);
    }
}
