using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using static SelveLor.Global.Enums;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color;

namespace SelveLor.POS
{
    /// <summary>
    /// The designer of the POS buttons: a grid of cells where a click on a free cell adds a
    /// button and a click on a button selects it; the selected button's text, action, item,
    /// hotkey and spans are edited on the right, and dragging moves it to another cell. Every
    /// change raises LayoutChanged with the whole layout; Save raises SaveRequested.
    /// </summary>
    public class PosButtonsDesignerControl : UserControl
    {
        public event Action<List<POSButtons>> LayoutChanged;
        public event Action<List<POSButtons>> SaveRequested;

        List<POSButtons> buttons = new List<POSButtons>();
        int cols = 8, rows = 7;
        POSButtons selected;
        bool loading;
        readonly DoubleBufferedPanel grid = new DoubleBufferedPanel { Dock = DockStyle.Fill, BackColor = Color.FromArgb(28, 28, 40) };
        readonly TextBox txt_Text = new TextBox(), txt_ItemId = new TextBox(), txt_Hotkey = new TextBox();
        readonly ComboBox cmb_Action = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        readonly NumericUpDown num_ColSpan = new NumericUpDown { Minimum = 1, Maximum = 8 }, num_RowSpan = new NumericUpDown { Minimum = 1, Maximum = 7 };

        public PosButtonsDesignerControl()
        {
            FlowLayoutPanel props = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 190, FlowDirection = FlowDirection.TopDown, BackColor = Color.FromArgb(38, 40, 58), Padding = new Padding(6) };
            cmb_Action.Items.AddRange(Enum.GetNames(typeof(ButtonAction)));
            foreach (var field in new (string, Control)[] { ("Text", txt_Text), ("Action", cmb_Action), ("Item", txt_ItemId), ("Hotkey", txt_Hotkey), ("Columns", num_ColSpan), ("Rows", num_RowSpan) })
            {
                props.Controls.Add(new Label { Text = field.Item1, ForeColor = Color.White, AutoSize = true });
                field.Item2.Width = 170;
                props.Controls.Add(field.Item2);
            }
            Button btn_Delete = new Button { Text = "Delete", Width = 170, ForeColor = Color.White };
            btn_Delete.Click += (s, e) => { if (selected != null) { buttons.Remove(selected); Select(null); Changed(); } };
            Button btn_Save = new Button { Text = "Save", Width = 170, ForeColor = Color.White };
            btn_Save.Click += (s, e) => SaveRequested?.Invoke(buttons);
            props.Controls.Add(btn_Delete);
            props.Controls.Add(btn_Save);
            txt_Text.TextChanged += Edited; txt_ItemId.TextChanged += Edited; txt_Hotkey.TextChanged += Edited;
            cmb_Action.SelectedIndexChanged += Edited; num_ColSpan.ValueChanged += Edited; num_RowSpan.ValueChanged += Edited;
            grid.Paint += Grid_Paint;
            grid.MouseDown += Grid_MouseDown;
            grid.MouseUp += Grid_MouseUp;
            grid.Resize += (s, e) => grid.Invalidate();
            Controls.Add(grid);
            Controls.Add(props);
            Select(null);
        }

        public void LoadButtons(List<POSButtons> buttons, int cols, int rows)
        {
            this.buttons = buttons.Select(b => (POSButtons)b.Clone()).ToList();
            this.cols = cols;
            this.rows = rows;
            Select(null);
        }

        Size Cell => new Size(Math.Max(1, grid.Width / cols), Math.Max(1, grid.Height / rows));

        POSButtons At(int col, int row)
        {
            return buttons.FirstOrDefault(b => col >= b.Col && col < b.Col + b.ColSpan && row >= b.Row && row < b.Row + b.RowSpan);
        }

        void Grid_Paint(object sender, PaintEventArgs e)
        {
            Size cell = Cell;
            using (Pen line = new Pen(Color.FromArgb(60, 60, 80)))
            {
                for (int c = 0; c <= cols; c++) e.Graphics.DrawLine(line, c * cell.Width, 0, c * cell.Width, rows * cell.Height);
                for (int r = 0; r <= rows; r++) e.Graphics.DrawLine(line, 0, r * cell.Height, cols * cell.Width, r * cell.Height);
            }
            foreach (POSButtons b in buttons)
            {
                Rectangle rect = new Rectangle(b.Col * cell.Width + 2, b.Row * cell.Height + 2, b.ColSpan * cell.Width - 4, b.RowSpan * cell.Height - 4);
                using (Brush back = new SolidBrush(b == selected ? Color.FromArgb(80, 120, 200) : Color.FromArgb(45, 70, 110)))
                    e.Graphics.FillRectangle(back, rect);
                TextRenderer.DrawText(e.Graphics, b.Text, Font, rect, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }

        void Grid_MouseDown(object sender, MouseEventArgs e)
        {
            int col = e.X / Cell.Width, row = e.Y / Cell.Height;
            if (col >= cols || row >= rows) return;
            POSButtons b = At(col, row);
            if (b == null)
            {
                b = new POSButtons { Col = col, Row = row, Text = "Button", Action = ButtonAction.NONE };
                buttons.Add(b);
                Select(b);
                Changed();
            }
            else Select(b);
        }

        /// <summary>Dropped on a free cell, the selected button moves there.</summary>
        void Grid_MouseUp(object sender, MouseEventArgs e)
        {
            int col = e.X / Cell.Width, row = e.Y / Cell.Height;
            if (selected == null || col >= cols || row >= rows || col < 0 || row < 0) return;
            POSButtons under = At(col, row);
            if ((selected.Col == col && selected.Row == row) || (under != null && under != selected)) return;
            selected.Col = col;
            selected.Row = row;
            Changed();
        }

        void Select(POSButtons b)
        {
            selected = b;
            loading = true;
            txt_Text.Text = b?.Text ?? "";
            cmb_Action.SelectedItem = (b?.Action ?? ButtonAction.NONE).ToString();
            txt_ItemId.Text = b?.ItemId ?? "";
            txt_Hotkey.Text = b == null || b.Hotkey == Keys.None ? "" : b.Hotkey.ToString();
            num_ColSpan.Value = b?.ColSpan ?? 1;
            num_RowSpan.Value = b?.RowSpan ?? 1;
            loading = false;
            grid.Invalidate();
        }

        void Edited(object sender, EventArgs e)
        {
            if (loading || selected == null) return;
            selected.Text = txt_Text.Text;
            selected.Action = (ButtonAction)Enum.Parse(typeof(ButtonAction), cmb_Action.SelectedItem.ToString());
            selected.ItemId = txt_ItemId.Text;
            selected.Hotkey = POSButtons.ParseKey(txt_Hotkey.Text);
            selected.ColSpan = (int)num_ColSpan.Value;
            selected.RowSpan = (int)num_RowSpan.Value;
            Changed();
        }

        void Changed()
        {
            grid.Invalidate();
            LayoutChanged?.Invoke(buttons);
        }
    }
}
