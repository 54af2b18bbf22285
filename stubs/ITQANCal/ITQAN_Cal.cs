// Stand-in for ITQAN_Cal, the on-screen calculator dialog that the money and order screens open (not served by any
// registry here): the user types a sum such as 12.5*4+3 and presses Enter or "=", the dialog closes with OK and
// accumulator holds the result.
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace ITQAN_Cal
{
    public class ITQAN_Cal : Form
    {
        /// <summary>The result of the last sum worked out.</summary>
        public double accumulator;

        private readonly TextBox display = new TextBox { Dock = DockStyle.Top };
        private readonly Button equals = new Button { Text = "=", Dock = DockStyle.Bottom };

        public ITQAN_Cal() : this("") { }

        public ITQAN_Cal(string start)
        {
            Text = "ITQAN_Cal";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(240, 60);
            display.Text = start;
            Controls.Add(display);
            Controls.Add(equals);
            AcceptButton = equals;
            equals.Click += (s, e) =>
            {
                try
                {
                    accumulator = Convert.ToDouble(new DataTable().Compute(display.Text, ""), CultureInfo.InvariantCulture);
                    DialogResult = DialogResult.OK;
                }
                catch (Exception) { display.SelectAll(); }
            };
        }
    }
}
