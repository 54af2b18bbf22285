// Stand-in for WebCamCapture, the web camera capture (not served by any registry here): a plain device stand-in.
// The camera's picture is the newest image file (.png, .bmp, .jpg) in the folder WebCam/ under the working
// folder; while started it is shown in the given PictureBox and looked for again twice a second.
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

public class WebCamCapture
{
    private readonly PictureBox box;
    private readonly Timer timer = new Timer { Interval = 500 };
    private Image frame;
    private FileInfo shown;

    public WebCamCapture(PictureBox box)
    {
        this.box = box;
        timer.Tick += (s, e) => ShowFrame();
    }

    public void Start()
    {
        ShowFrame();
        timer.Start();
    }

    public void Stop() => timer.Stop();

    /// <summary>A copy of the picture last shown; null when there was none.</summary>
    public Image getImage() => frame == null ? null : new Bitmap(frame);

    private void ShowFrame()
    {
        var newest = Directory.Exists("WebCam") ? new DirectoryInfo("WebCam").GetFiles()
            .Where(f => new[] { ".png", ".bmp", ".jpg" }.Contains(f.Extension.ToLowerInvariant()))
            .OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault() : null;
        if (newest == null || (shown != null && shown.FullName == newest.FullName && shown.LastWriteTimeUtc == newest.LastWriteTimeUtc)) return;
        shown = newest;
        var old = frame;
        using (var file = Image.FromFile(newest.FullName)) frame = new Bitmap(file);
        box.Image = frame;
        old?.Dispose();
    }
}
