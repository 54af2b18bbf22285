using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Tables
{
    /// <summary>
    /// A row of the All screen (the "...Control" classes that newRecord adds to P2): its number on
    /// the right, then one box a column, laid from right to left in the widths of its header. The
    /// row keeps its record; the table's get method writes the boxes back into it for saving.
    /// </summary>
    public class TableRow : UserControl
    {
        protected Panel P2;
        public Panel panel1 = new Panel();
        protected Label lbl_Number = new Label();
        protected FlowLayoutPanel row = new FlowLayoutPanel();
        /// <summary>True while the boxes are being filled, so that filling is no edit.</summary>
        protected bool loading = true;
        /// <summary>Set by an edit of any box, cleared by a save (ChangeCursorType).</summary>
        protected bool edited = false;

        public TableRow(int lbl, Panel P2)
        {
            this.P2 = P2;
            Name = GetType().Name;
            Height = 34;
            Left = All._NoteTypePrivilege; // orderItems takes this margin off both sides; the scroll arrows stand left of it
            RightToLeft = RightToLeft.Yes;
            panel1.Dock = DockStyle.Fill;
            row.Dock = DockStyle.Fill;
            row.WrapContents = false;
            lbl_Number.Text = (lbl + 1).ToString();
            lbl_Number.Width = 40;
            lbl_Number.TextAlign = ContentAlignment.MiddleCenter;
            lbl_Number.Margin = new Padding(0, 8, 0, 0);
            row.Controls.Add(lbl_Number);
            panel1.Controls.Add(row);
            Controls.Add(panel1);
            // Rows alternate their background by index, as the other row controls do.
            Style.ControlsStyle.PanelBackground(panel1, lbl % 2 != 0 ? 9 : 0, 4);
            lbl_Number.BackColor = Style.ControlsStyle.getColor(lbl % 2 != 0 ? 0 : 9, 0);
        }

        protected T Add<T>(T c, string name, int width) where T : Control
        {
            c.Name = name;
            c.Width = width;
            c.Margin = new Padding(2, 5, 2, 0);
            c.TextChanged += (s, e) => { if (!loading) { edited = true; Cursor = Cursors.Hand; } };
            row.Controls.Add(c);
            return c;
        }

        protected TextBox Box(string name, int width, object value)
        {
            return Add(new TextBox { Text = value == null ? "" : value.ToString() }, name, width);
        }

        protected Label Caption(string name, int width, object value)
        {
            return Add(new Label { Text = value == null ? "" : value.ToString(), TextAlign = ContentAlignment.MiddleRight }, name, width);
        }

        protected ComboBox Combo(string name, int width, IEnumerable items, string text)
        {
            ComboBox c = Add(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, name, width);
            foreach (object item in items) c.Items.Add(item);
            c.SelectedIndexChanged += (s, e) => { if (!loading) { edited = true; Cursor = Cursors.Hand; } };
            if (text != null) c.SelectedItem = text;
            return c;
        }

        protected CheckBox Check(string name, int width, bool value)
        {
            CheckBox c = Add(new CheckBox { Checked = value }, name, width);
            c.CheckedChanged += (s, e) => { if (!loading) { edited = true; Cursor = Cursors.Hand; } };
            return c;
        }

        /// <summary>
        /// A box that finds one of a kind (Account, User, Project, ItemBarCode, ...) by its name as
        /// the user types: the box shows the name, id holds the id. Its list lies over P2, on P2's
        /// parent: P2 holds only the rows after its own controls, which All lays out by index.
        /// </summary>
        protected TextBox Search(string name, int width, string text, Label id, string type, string idValue)
        {
            id.Text = idValue ?? "";
            id.Visible = false;
            id.Name = name + "Id";
            panel1.Controls.Add(id);
            TextBox txt = Box(name, width, text);
            new Classes.A_Searcher(panel1, P2.Parent ?? P2, txt, id, id, txt, type, 4, 4, 0);
            return txt;
        }

        protected static double Number(string text)
        {
            double d;
            return double.TryParse(text, out d) ? d : 0;
        }

        /// <summary>Focuses the box of that name, or the first box.</summary>
        public void SetFocusTo(string name = "")
        {
            Control c = string.IsNullOrEmpty(name) || !row.Controls.ContainsKey(name) ? row.Controls[1] : row.Controls[name];
            c.Focus();
        }

        public void SetFocusTo(int column)
        {
            row.Controls[column + 1].Focus();
        }

        /// <summary>After a save: the row is no longer marked as edited.</summary>
        public void ChangeCursorType()
        {
            edited = false;
            Cursor = Cursors.Default;
        }

        public bool GetFocusedControl()
        {
            return ContainsFocus;
        }
    }

    /// <summary>The titles over the columns of the rows of one table, in the rows' widths.</summary>
    public class TableHeader : UserControl
    {
        /// <summary>columns: title, width, title, width, ...</summary>
        public TableHeader(params object[] columns)
        {
            Name = GetType().Name;
            Height = 30;
            Left = All._NoteTypePrivilege; // over the rows
            RightToLeft = RightToLeft.Yes;
            FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            row.Controls.Add(new Label { Text = "#", Width = 40, TextAlign = ContentAlignment.MiddleCenter, Margin = new Padding(0, 6, 0, 0) });
            for (int i = 0; i + 1 < columns.Length; i += 2)
                row.Controls.Add(new Label { Text = columns[i].ToString(), Width = (int)columns[i + 1], Margin = new Padding(2, 6, 2, 0), TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White });
            Controls.Add(row);
            BackColor = Style.ControlsStyle.getColor(8);
        }
    }
}
