using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Home
{
    /// <summary>
    /// The customer's second screen (ConfigFiles/Capture.txt): a borderless window on the second monitor whose
    /// picture is the slideshow of UserFiles/Touch, that MainForm changes every 5 seconds; beside it, while the
    /// order being entered has lines, linesBox shows them (Functions.ShowSecondScreen).
    /// </summary>
    public class ScreenCapture : Form
    {
        public PictureBox pictureBox1 = new PictureBox { Name = "pictureBox1", Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.Black };
        public PictureBox linesBox = new PictureBox { Name = "linesBox", Dock = DockStyle.Right, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White, Visible = false };

        public ScreenCapture()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.Black;
            Controls.Add(pictureBox1);
            Controls.Add(linesBox);
        }
    }
}
