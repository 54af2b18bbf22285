using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Style
{
    /// <summary>
    /// A choice of several options: ticks, with a text box beside each option whose value in
    /// texts is not null. Returns the ticked ids joined by commas, or null when closed.
    /// </summary>
    public static class ListCheckBox
    {
        public static string Show(List<string> options, List<string> ids, bool oneChoice = false, bool allowNone = false, string title = "",
            bool a5 = false, bool a6 = false, bool a7 = false, List<string> selected = null, Control near = null, List<string> texts = null,
            int width = 240, int a12 = -1, object a13 = null, bool a14 = false, List<string> disabled = null)
        {
            using (Form dialog = ListDialog.Create(title, width + (texts != null ? 160 : 0)))
            {
                var boxes = new List<CheckBox>();
                var textBoxes = new Dictionary<int, TextBox>();
                for (int i = 0; i < options.Count; i++)
                {
                    var box = new CheckBox { Text = options[i], Checked = selected != null && selected.Contains(ids[i]), Bounds = new Rectangle(10, 45 + i * 30, width - 20, 26),
                        Enabled = disabled == null || !disabled.Contains(ids[i]), RightToLeft = RightToLeft.Yes };
                    if (oneChoice)
                        box.CheckedChanged += (s, e) => { if (((CheckBox)s).Checked) boxes.Where(b => b != s).ToList().ForEach(b => b.Checked = false); };
                    boxes.Add(box);
                    dialog.Controls.Add(box);
                    if (texts != null && i < texts.Count && texts[i] != null)
                    {
                        textBoxes[i] = new TextBox { Text = texts[i], Bounds = new Rectangle(width, 45 + i * 30, 150, 26) };
                        dialog.Controls.Add(textBoxes[i]);
                    }
                }
                if (ListDialog.Ask(dialog, 45 + options.Count * 30, near) != DialogResult.OK)
                    return null;
                foreach (var pair in textBoxes)
                    texts[pair.Key] = pair.Value.Text;
                string result = string.Join(",", boxes.Select((b, i) => b.Checked ? ids[i] : null).Where(id => id != null));
                return result == "" && !allowNone ? null : result;
            }
        }
    }

    /// <summary>
    /// A choice of one option, a button each. Returns the id of the button clicked, or "" when
    /// closed.
    /// </summary>
    public static class ListButtons
    {
        public static string Show(List<string> options, List<string> ids, IWin32Window owner = null, bool a3 = true)
        {
            using (Form dialog = ListDialog.Create("", 300))
            {
                string choice = "";
                for (int i = 0; i < options.Count; i++)
                {
                    string id = ids[i];
                    var button = new Button { Text = options[i], Bounds = new Rectangle(10, 45 + i * 40, 280, 34), FlatStyle = FlatStyle.Flat };
                    button.Click += (s, e) => { choice = id; dialog.DialogResult = DialogResult.OK; };
                    dialog.Controls.Add(button);
                }
                dialog.ClientSize = new Size(300, 55 + options.Count * 40);
                dialog.ShowDialog(owner);
                return choice;
            }
        }
    }

    /// <summary>
    /// Values to edit, each under its label. Returns the values and the labels, each joined by
    /// sep (the values as they were when closed).
    /// </summary>
    public static class ListTextBoxes
    {
        public static string[] Show(List<string> values, List<string> labels, string title = "", bool a3 = true, bool a4 = false, string sep = ",")
        {
            using (Form dialog = ListDialog.Create(title, 320))
            {
                var boxes = new List<TextBox>();
                for (int i = 0; i < values.Count; i++)
                {
                    dialog.Controls.Add(new Label { Text = i < labels.Count ? labels[i] : "", Bounds = new Rectangle(210, 45 + i * 30, 100, 26) });
                    var box = new TextBox { Text = values[i] ?? "", Bounds = new Rectangle(10, 45 + i * 30, 195, 26) };
                    boxes.Add(box);
                    dialog.Controls.Add(box);
                }
                bool ok = ListDialog.Ask(dialog, 45 + values.Count * 30, null) == DialogResult.OK;
                return new[] { string.Join(sep, ok ? boxes.Select(b => b.Text) : values.Select(v => v ?? "")), string.Join(sep, labels) };
            }
        }
    }

    static class ListDialog
    {
        public static Form Create(string title, int width)
        {
            var dialog = new Form { FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false,
                MinimizeBox = false, MaximizeBox = false, RightToLeft = RightToLeft.Yes, Text = title, ClientSize = new Size(width, 100), KeyPreview = true };
            dialog.Controls.Add(new Label { Text = title, Dock = DockStyle.Top, Height = 35, TextAlign = ContentAlignment.MiddleCenter, BackColor = ControlsStyle.getColor(0), ForeColor = Color.White });
            dialog.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) dialog.DialogResult = DialogResult.Cancel; };
            return dialog;
        }

        /// <summary>Adds the OK and cancel buttons under the rows and shows the dialog.</summary>
        public static DialogResult Ask(Form dialog, int top, Control near)
        {
            var ok = new Button { Text = "موافق", DialogResult = DialogResult.OK, Bounds = new Rectangle(dialog.ClientSize.Width - 110, top + 5, 100, 32) };
            var cancel = new Button { Text = "إلغاء", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(10, top + 5, 100, 32) };
            dialog.Controls.AddRange(new Control[] { ok, cancel });
            dialog.AcceptButton = ok;
            dialog.CancelButton = cancel;
            dialog.ClientSize = new Size(dialog.ClientSize.Width, top + 45);
            if (near != null && near.IsHandleCreated)
            {
                dialog.StartPosition = FormStartPosition.Manual;
                Point p = near.PointToScreen(Point.Empty);
                dialog.Location = new Point(Math.Max(0, p.X - (dialog.Width - near.Width) / 2), Math.Max(0, p.Y - dialog.Height - 5));
            }
            return dialog.ShowDialog();
        }
    }
}
