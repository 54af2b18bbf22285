using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ITQAN_Cal
{
    /// <summary>
    /// The calculator that the number boxes open (the + key): the user builds a sum with its keys
    /// or the keyboard, "=" works it out, and OK closes the dialog with the result in accumulator.
    /// </summary>
    public class ITQAN_Cal : Form
    {
        public double accumulator;
        readonly TextBox txt_Display = new TextBox { Dock = DockStyle.Top, TextAlign = HorizontalAlignment.Right, Font = new Font(FontFamily.GenericSansSerif, 16) };

        public ITQAN_Cal() : this("") { }

        /// <summary>expression: what the display starts with.</summary>
        public ITQAN_Cal(string expression)
        {
            Text = "الآلة الحاسبة";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(240, 290);
            txt_Display.Text = expression ?? "";
            TableLayoutPanel keys = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, RowCount = 5 };
            foreach (string key in new[] { "7", "8", "9", "/", "4", "5", "6", "*", "1", "2", "3", "-", "0", ".", "=", "+", "C", "(", ")", "OK" })
            {
                Button b = new Button { Text = key, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericSansSerif, 12) };
                b.Click += (s, e) => Press(((Button)s).Text);
                keys.Controls.Add(b);
            }
            Controls.Add(keys);
            Controls.Add(txt_Display);
            txt_Display.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Return) { e.SuppressKeyPress = true; Press(e.Control ? "OK" : "="); }
                else if (e.KeyCode == Keys.Escape) { DialogResult = DialogResult.Cancel; }
            };
        }

        void Press(string key)
        {
            if (key == "C") txt_Display.Text = "";
            else if (key == "=") Calculate();
            else if (key == "OK")
            {
                if (Calculate()) DialogResult = DialogResult.OK;
            }
            else txt_Display.Text += key;
            txt_Display.Focus();
            txt_Display.SelectionStart = txt_Display.Text.Length;
        }

        /// <summary>Works out the display's sum into accumulator and shows it; false when it is no sum.</summary>
        bool Calculate()
        {
            try
            {
                string expression = txt_Display.Text.Trim();
                accumulator = expression == "" ? 0 : Convert.ToDouble(new DataTable().Compute(expression, ""));
                txt_Display.Text = accumulator.ToString();
                return true;
            }
            catch (Exception)
            {
                txt_Display.BackColor = Color.MistyRose;
                return false;
            }
        }
    }
}
