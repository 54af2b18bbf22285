/*
 * A borderless modal message box whose title bar and button are coloured by the dialog type. The
 * static Show builds the dialog, shows it and returns UserClickedYes: true from the first button,
 * false from the second (only with WithCancel), and null when the dialog is closed with Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Style
{
    /// <summary>
    /// A modal message with a coloured title bar by its DialogType. With WithCancel it asks: the
    /// first button sets UserClickedYes to true, the second to false, and closing it leaves null.
    /// </summary>
    public class BeautifulDialog : Form
    {
        public bool? UserClickedYes { get; set; }

        public BeautifulDialog(string title, string text, DialogType type = DialogType.Info, bool WithCancel = false,
            RightToLeft loc = RightToLeft.No, string btn1caption = "", string btn2caption = "")
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            RightToLeft = loc;
            Size = new Size(420, 200);
            BackColor = Color.White;
            // Error, Warning and Success each take their own style colour, and any other type
            // takes colour 0.
            Color clr = type == DialogType.Error ? ControlsStyle.getColor(2) : type == DialogType.Warning ? ControlsStyle.getColor(3)
                : type == DialogType.Success ? ControlsStyle.getColor(6) : ControlsStyle.getColor(0);
            Label L_Title = new Label { Text = title, Dock = DockStyle.Top, Height = 40, BackColor = clr, ForeColor = Color.White,
                Font = ControlsStyle.coconFont[7], TextAlign = ContentAlignment.MiddleCenter };
            Label L_Text = new Label { Text = text, Bounds = new Rectangle(10, 50, 400, 90), Font = ControlsStyle.coconFont[5],
                TextAlign = ContentAlignment.MiddleCenter };
            Button btn1 = new Button { Text = btn1caption == "" ? "موافق" : btn1caption, Size = new Size(100, 35), BackColor = clr,
                ForeColor = Color.White, FlatStyle = FlatStyle.Flat, Font = ControlsStyle.coconFont[4] };
            // Setting DialogResult closes the modal dialog after the answer has been recorded.
            btn1.Click += (s, e) => { UserClickedYes = true; DialogResult = DialogResult.Yes; };
            Controls.AddRange(new Control[] { L_Text, L_Title, btn1 });
            AcceptButton = btn1;
            if (WithCancel)
            {
                // With two buttons, btn2 sits at x 80 and btn1 moves to x 240. A single button
                // sits at x 160, which centres it: (420 − 100) / 2.
                Button btn2 = new Button { Text = btn2caption == "" ? "إلغاء" : btn2caption, Size = btn1.Size, Location = new Point(80, 150),
                    FlatStyle = FlatStyle.Flat, Font = btn1.Font };
                btn2.Click += (s, e) => { UserClickedYes = false; DialogResult = DialogResult.No; };
                Controls.Add(btn2);
                btn1.Location = new Point(240, 150);
            }
            else
                btn1.Location = new Point(160, 150);
            KeyPreview = true;
            // Escape closes the dialog without setting UserClickedYes, so the answer stays null.
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        /// <summary>Shows the message and returns the answer: true, false, or null when closed.</summary>
        public static bool? Show(string title, string text, DialogType type = DialogType.Info, bool WithCancel = false,
            RightToLeft loc = RightToLeft.No, string btn1caption = "", string btn2caption = "")
        {
            // The answer is read before the using block disposes of the dialog.
            using (BeautifulDialog dialog = new BeautifulDialog(title, text, type, WithCancel, loc, btn1caption, btn2caption))
            {
                dialog.ShowDialog();
                return dialog.UserClickedYes;
            }
        }

        /// <summary>
        /// Defaults to right-to-left and has no second button, so the result is only true or null.
        /// </summary>
        public static bool? ShowError(string title, string text, RightToLeft loc = RightToLeft.Yes, string btn1caption = "", string btn2caption = "")
        {
            return Show(title, text, DialogType.Error, false, loc, btn1caption, btn2caption);
        }
    }
}
