using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Style
{
    /// <summary>
    /// A notice that slides in at the bottom right of the screen for a few seconds, in the colour of
    /// its kind; clicking it runs the click handler with the notice's text and closes it.
    /// </summary>
    public class CustomAlertBox : Form
    {
        public enum enmType { Success, Warning, Error, Info }

        readonly EventHandler click;
        readonly Label lbl_Msg = new Label();
        readonly Timer timer = new Timer { Interval = 5000 };

        public CustomAlertBox(EventHandler click)
        {
            this.click = click;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(350, 80);
            RightToLeft = RightToLeft.Yes;
            lbl_Msg.Dock = DockStyle.Fill;
            lbl_Msg.ForeColor = Color.White;
            lbl_Msg.Font = ControlsStyle.coconFont[5];
            lbl_Msg.TextAlign = ContentAlignment.MiddleCenter;
            lbl_Msg.Cursor = Cursors.Hand;
            lbl_Msg.Click += (s, e) => { click?.Invoke(lbl_Msg.Text, e); Close(); };
            Controls.Add(lbl_Msg);
            timer.Tick += (s, e) => Close();
            FormClosed += (s, e) => timer.Dispose();
        }

        public void showAlert(string msg, enmType type)
        {
            lbl_Msg.Text = msg;
            BackColor = type == enmType.Success ? ControlsStyle.getColor(6) : type == enmType.Warning ? ControlsStyle.getColor(3)
                : type == enmType.Error ? ControlsStyle.getColor(2) : ControlsStyle.getColor(0);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            int shown = Application.OpenForms.Count;
            Location = new Point(area.Right - Width - 10, Math.Max(area.Top, area.Bottom - (Height + 10) * Math.Min(shown, 5)));
            Show();
            timer.Start();
        }
    }
}
