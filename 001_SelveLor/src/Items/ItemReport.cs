using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;

namespace SelveLor.Items
{
    /// <summary>
    /// The look that the item reports and lists written for the port share, as the joined reports lay
    /// it out: the filters on P1, the rows in dgv under them, a line of totals (lbl_Total), and the
    /// buttons along the bottom from the right: "عرض" (btn_Show, which runs ShowRows; a list without it
    /// has its own buttons, AddButton) and "رجوع" last.
    /// </summary>
    public class ItemReport : Form
    {
        public Panel PP = new Panel { Name = "PP", Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        protected readonly Panel P1 = new Panel { Name = "P1" };
        protected readonly DataGridView dgv = new DataGridView { Name = "dgv", ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        protected readonly Label lbl_Total = new Label { Name = "lbl_Total", ForeColor = Color.White };
        protected readonly CustomButton btn_Show = new CustomButton { Name = "btn_Show", Icon = Properties.Resources.FunSearch };
        protected readonly CustomButton btn_Back = new CustomButton { Name = "btn_Back", Icon = Properties.Resources.FunBack };
        readonly System.Collections.Generic.List<Control> buttons = new System.Collections.Generic.List<Control>();

        protected ItemReport(int filtersHeight = 100, bool show = true)
        {
            PP.BackColor = ControlsStyle.getColor(0, 0);
            P1.Bounds = new Rectangle(20, 20, 850, filtersHeight);
            ControlsStyle.PanelBackground(P1, 1, 4);
            dgv.Bounds = new Rectangle(20, P1.Bottom + 10, 850, 450 - filtersHeight);
            ControlsStyle.FormatDgv(dgv, true, false, false, true, 1, false, RightToLeft.Yes);
            lbl_Total.Bounds = new Rectangle(200, 490, 490, 40);
            lbl_Total.Font = ControlsStyle.coconFont[4];
            btn_Show.labelText = "عرض";
            btn_Back.labelText = Functions.getLangStr("Back", "");
            PP.Controls.AddRange(new Control[] { P1, dgv, lbl_Total, btn_Back });
            buttons.Add(btn_Back);
            ControlsStyle.ArrangeButtons(870, 488, 20, btn_Back);
            if (show) AddButton(btn_Show, ShowRows);
            btn_Back.Click += (s, e) => StartForm.myHome.TabClose(false);
        }

        /// <summary>A button before "رجوع", that runs click.</summary>
        protected CustomButton AddButton(CustomButton button, Action click)
        {
            button.Click += (s, e) => click();
            PP.Controls.Add(button);
            buttons.Insert(buttons.Count - 1, button);
            ControlsStyle.ArrangeButtons(870, 488, 20, buttons.ToArray());
            return button;
        }

        protected CustomButton AddButton(string name, string caption, Image icon, Action click) =>
            AddButton(new CustomButton { Name = name, labelText = caption, Icon = icon }, click);

        /// <summary>Fills dgv with the rows that the filters choose.</summary>
        protected virtual void ShowRows() { }

        /// <summary>
        /// A filter on P1 in column column (0 the right one, up to 2) of row row (0 up): the control 190
        /// wide, its caption on its right.
        /// </summary>
        protected T Filter<T>(string caption, T control, int column, int row) where T : Control
        {
            int x = 565 - 280 * column, y = 10 + 40 * row;
            P1.Controls.Add(new Label { Text = caption, Bounds = new Rectangle(x + 195, y + 3, 85, 25), ForeColor = Color.White, Font = ControlsStyle.coconFont[2] });
            control.Bounds = new Rectangle(x, y, 190, 30);
            control.Font = ControlsStyle.coconFont[4];
            P1.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// A search box of the kind type (A_Searcher) as a filter; the chosen row's id is in the returned
        /// label (id, when two boxes choose one id).
        /// </summary>
        protected Label Searcher(string caption, string name, string type, int column, int row, Label id = null)
        {
            TextBox box = Filter(caption, new TextBox { Name = "txt_" + name }, column, row);
            if (id == null)
            {
                id = new Label { Name = "lbl_" + name, Visible = false };
                P1.Controls.Add(id);
            }
            new A_Searcher(P1, PP, box, id, id, btn_Show, type);
            return id;
        }

        /// <summary>A date filter in the program's date language.</summary>
        protected DateTimePicker DateFilter(string caption, string name, DateTime value, int column, int row)
        {
            DateTimePicker date = Filter(caption, new DateTimePicker { Name = name }, column, row);
            ControlsStyle.DateTimePicker_LangProblem(date);
            date.Value = value;
            return date;
        }

        /// <summary>The rows of the query, its values given as parameters.</summary>
        protected static DataTable Table(string sql, params (string name, object value)[] parameters)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            foreach (var p in parameters) cmd.Parameters.AddWithValue(p.name, p.value ?? "");
            cmd.CommandText = sql;
            DataTable dt = new DataTable();
            new MySqlDataAdapter(cmd).Fill(dt);
            cmd.Parameters.Clear();
            return dt;
        }
    }
}
