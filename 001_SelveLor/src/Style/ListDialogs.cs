using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Style
{
    /// <summary>The plain dialog that the list dialogs below are shown in (ListButtons is in ListButtons.cs).</summary>
    internal static class ListDialog
    {
        internal static Form Dialog(int height)
        {
            Form F = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false,
                RightToLeft = RightToLeft.Yes, ClientSize = new Size(300, Math.Min(height, 600)), AutoScroll = true, KeyPreview = true, BackColor = Color.White };
            F.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) F.DialogResult = DialogResult.Cancel; };
            return F;
        }
    }

    /// <summary>A list of lines (each the cells of a row, joined) shown until the user closes it.</summary>
    public static class ListBoxMessage
    {
        public static void Show(List<string[]> rows, IWin32Window owner = null, bool topMost = true, bool modal = true)
        {
            Form F = ListDialog.Dialog(400);
            F.TopMost = topMost;
            ListBox list = new ListBox { Dock = DockStyle.Fill, Font = ControlsStyle.coconFont[4], IntegralHeight = false };
            list.Items.AddRange(rows.Select(r => (object)string.Join("  ", r)).ToArray());
            F.Controls.Add(list);
            if (modal) { F.ShowDialog(owner); F.Dispose(); }
            else F.Show(owner);
        }
    }

    /// <summary>
    /// One box a value, each under its label, to edit at once. The answer is { the values, the
    /// labels }, each joined by sep; with fixedRows false a row whose value is emptied is dropped.
    /// Closed without OK, the values come back as they were given.
    /// </summary>
    public static class ListTextBoxes
    {
        public static string[] Show(List<string> values, List<string> labels, string type = "", bool fixedRows = true, bool topMost = false, string sep = ",")
        {
            List<TextBox> boxes = new List<TextBox>();
            bool ok = false;
            using (Form F = ListDialog.Dialog(values.Count * 56 + 60))
            {
                F.TopMost = topMost;
                F.Text = type;
                for (int i = 0; i < values.Count; i++)
                {
                    F.Controls.Add(new Label { Text = labels[i], Bounds = new Rectangle(10, 6 + i * 56, 280, 20) });
                    TextBox t = new TextBox { Text = values[i] ?? "", Bounds = new Rectangle(10, 26 + i * 56, 280, 24) };
                    boxes.Add(t);
                    F.Controls.Add(t);
                }
                Button b = new Button { Text = "موافق", Bounds = new Rectangle(10, 12 + values.Count * 56, 280, 36) };
                b.Click += (s, e) => { ok = true; F.DialogResult = DialogResult.OK; };
                F.Controls.Add(b);
                F.AcceptButton = b;
                F.ShowDialog();
            }
            List<string> outValues = new List<string>(), outLabels = new List<string>();
            for (int i = 0; i < values.Count; i++)
            {
                string v = ok ? boxes[i].Text.Trim() : values[i] ?? "";
                if (!fixedRows && v == "") continue;
                outValues.Add(v);
                outLabels.Add(labels[i]);
            }
            return new[] { string.Join(sep, outValues), string.Join(sep, outLabels) };
        }
    }
}
