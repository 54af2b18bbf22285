/*
 * Check-box pickers built on ListDialog forms. Show lists options with their parallel ids, and can
 * optionally offer single choice, pre-ticked ids, disabled ids and per-option text boxes that
 * write back into texts. ShowTextBox lists items with an optional note box. Both return the ticked
 * ids joined by commas, but they signal a cancelled dialog differently.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Style
{
    /// <summary>
    /// A choice of several options: ticks, with a text box beside each option whose value in
    /// texts is not null (edited in place). Returns the ticked ids joined by commas, or null when
    /// closed without OK.
    /// </summary>
    public static class ListCheckBox
    {
        /// <summary>
        /// ids must be at least as long as options, because each option i is matched to ids[i].
        /// </summary>
        public static string Show(List<string> options, List<string> ids, bool oneChoice = false, bool allowNone = false, string title = "",
            bool a5 = false, bool a6 = false, bool a7 = false, List<string> selected = null, Control near = null, List<string> texts = null,
            int width = 240, int a12 = -1, object a13 = null, bool a14 = false, List<string> disabled = null)
        {
            var boxes = new List<CheckBox>();
            var textBoxes = new Dictionary<int, TextBox>();
            bool ok = false;
            // The dialog's height is 30 px per option plus 60 px for the button.
            using (Form F = ListDialog.Dialog(options.Count * 30 + 60))
            {
                F.Text = title;
                // The dialog is widened by 160 px when texts is given, to fit the text boxes.
                F.ClientSize = new Size(width + (texts != null ? 160 : 0), F.ClientSize.Height);
                for (int i = 0; i < options.Count; i++)
                {
                    var box = new CheckBox { Text = options[i], Checked = selected != null && selected.Contains(ids[i]), Bounds = new Rectangle(10, 6 + i * 30, width - 20, 26),
                        Enabled = disabled == null || !disabled.Contains(ids[i]) };
                    if (oneChoice)
                        box.CheckedChanged += (s, e) => { if (((CheckBox)s).Checked) boxes.Where(b => b != s).ToList().ForEach(b => b.Checked = false); };
                    boxes.Add(box);
                    F.Controls.Add(box);
                    // A text box is added only where texts has a non-null entry at that index.
                    if (texts != null && i < texts.Count && texts[i] != null)
                    {
                        textBoxes[i] = new TextBox { Text = texts[i], Bounds = new Rectangle(width, 6 + i * 30, 150, 26) };
                        F.Controls.Add(textBoxes[i]);
                    }
                }
                Button b = new Button { Text = "موافق", Bounds = new Rectangle(10, 12 + options.Count * 30, width - 20, 36) };
                b.Click += (s, e) => { ok = true; F.DialogResult = DialogResult.OK; };
                F.Controls.Add(b);
                F.AcceptButton = b;
                F.ShowDialog(near?.FindForm());
            }
            // Without OK, texts is left unchanged and null is returned.
            if (!ok) return null;
            foreach (var pair in textBoxes)
                texts[pair.Key] = pair.Value.Text;
            // If ids are "a", "b", "c" and the first and third are ticked, the result is "a,c".
            string result = string.Join(",", boxes.Select((box, i) => box.Checked ? ids[i] : null).Where(id => id != null));
            // When nothing is ticked the result is null, unless allowNone is set, in which case it
            // is "".
            return result == "" && !allowNone ? null : result;
        }

        /// <summary>
        /// A list of check boxes, one an item (texts, their ids), with a box for a note under them:
        /// the ids checked, joined by ",", "" when the dialog is closed without OK; note comes back
        /// as it was typed.
        /// </summary>
        public static string ShowTextBox(List<string> texts, List<string> ids, ref string note, bool allChecked = false, bool topMost = false, string title = "", bool withNote = true)
        {
            List<CheckBox> boxes = new List<CheckBox>();
            bool ok = false;
            using (Form F = ListDialog.Dialog(texts.Count * 32 + (withNote ? 110 : 60)))
            {
                F.TopMost = topMost;
                F.Text = title;
                for (int i = 0; i < texts.Count; i++)
                {
                    // Each box carries its id in Tag, and the result is read from there.
                    CheckBox box = new CheckBox { Text = texts[i], Tag = ids[i], Checked = allChecked, Bounds = new Rectangle(10, 6 + i * 32, 280, 28) };
                    boxes.Add(box);
                    F.Controls.Add(box);
                }
                int top = 10 + texts.Count * 32;
                TextBox noteBox = new TextBox { Text = note ?? "", Bounds = new Rectangle(10, top, 280, 26), Visible = withNote };
                F.Controls.Add(noteBox);
                Button b = new Button { Text = "موافق", Bounds = new Rectangle(10, top + (withNote ? 34 : 0), 280, 36) };
                b.Click += (s, e) => { ok = true; F.DialogResult = DialogResult.OK; };
                F.Controls.Add(b);
                F.AcceptButton = b;
                F.ShowDialog();
                // The note is read back whether or not OK was pressed.
                if (withNote) note = noteBox.Text;
            }
            // Returns "" both when the dialog is cancelled and when OK is pressed with nothing
            // ticked.
            return ok ? string.Join(",", boxes.Where(c => c.Checked).Select(c => c.Tag.ToString())) : "";
        }
    }
}
