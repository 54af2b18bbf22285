using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Style
{
    /// <summary>
    /// A modal progress window for work that runs on another thread: the work sets lbl_Title and
    /// progressBar1 (0-100). At 100 the window closes with OK; the work may also set DialogResult
    /// itself. With closeable, a Cancel button closes it with Cancel.
    /// </summary>
    public class ProgressBarC : Form
    {
        public Label lbl_Title = new Label();
        public ProgressBar progressBar1 = new ProgressBar();
        readonly Timer timer = new Timer { Interval = 200 };

        public ProgressBarC(bool closeable = false)
        {
            CheckForIllegalCrossThreadCalls = false;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            RightToLeft = RightToLeft.Yes;
            ClientSize = new Size(420, closeable ? 140 : 100);
            BackColor = ControlsStyle.getColor(0);
            lbl_Title.Bounds = new Rectangle(10, 10, 400, 35);
            lbl_Title.ForeColor = Color.White;
            lbl_Title.Font = ControlsStyle.coconFont[5];
            lbl_Title.TextAlign = ContentAlignment.MiddleCenter;
            progressBar1.Bounds = new Rectangle(10, 55, 400, 30);
            Controls.Add(lbl_Title);
            Controls.Add(progressBar1);
            if (closeable)
            {
                Button btn_Cancel = new Button { Text = "إلغاء", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(160, 95, 100, 35),
                    FlatStyle = FlatStyle.Flat, ForeColor = Color.White, BackColor = ControlsStyle.getColor(2) };
                Controls.Add(btn_Cancel);
            }
            timer.Tick += (s, e) => { if (progressBar1.Value >= progressBar1.Maximum) DialogResult = DialogResult.OK; };
            Shown += (s, e) => timer.Start();
            FormClosed += (s, e) => timer.Stop();
        }
    }
}
