// Stand-in for Suprema's fingerprint SDK (UFScannerManager, UFScanner, UFMatcher; not served by any registry
// here): a plain device stand-in. The scanner is the folder Fingerprint/ under the working folder: it is
// connected while Fingerprint/scanner.txt exists, whose first line describes it as Type|Serial|ID (e.g.
// SFR300|S1|desk), and the finger on it is the newest image file (.png, .bmp, .jpg) in that folder. A template
// is the image shrunk to 16x16 grey levels; the matcher compares templates by their mean difference.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;

namespace Suprema
{
    public enum UFS_STATUS { OK, ERR_CAPTURE_TIMEOUT, ERR_EXTRACTION_FAILED }

    public enum UFM_STATUS { OK }

    public enum UFS_SCANNER_TYPE { SFR200, SFR300, SFR300v2, BIOMINI_PLUS, BIOMINI_SLIM }

    public class UFScannerManagerScannerEventArgs : EventArgs
    {
        public bool SensorOn { get; set; }
    }

    public delegate void UFS_SCANNER_PROC(object sender, UFScannerManagerScannerEventArgs e);

    public class UFScannerManager
    {
        internal const string Folder = "Fingerprint";

        public UFScannerManager(ISynchronizeInvoke owner) { }

        /// <summary>Never raised: the folder is looked at again by Init.</summary>
        public event UFS_SCANNER_PROC ScannerEvent;

        public ScannerList Scanners { get; } = new ScannerList();

        public UFS_STATUS Init()
        {
            Scanners.Items.Clear();
            string description = Path.Combine(Folder, "scanner.txt");
            if (File.Exists(description))
                Scanners.Items.Add(new UFScanner(File.ReadLines(description).FirstOrDefault()?.Split('|') ?? new string[0]));
            return UFS_STATUS.OK;
        }

        public UFS_STATUS Uninit()
        {
            Scanners.Items.Clear();
            return UFS_STATUS.OK;
        }

        public class ScannerList
        {
            internal readonly List<UFScanner> Items = new List<UFScanner>();

            public int Count => Items.Count;

            /// <summary>Null when no scanner has that number.</summary>
            public UFScanner this[int index] => index < Items.Count ? Items[index] : null;
        }
    }

    public class UFScanner
    {
        internal const int Side = 16;
        private string lastFile;
        private DateTime lastTime;
        private Bitmap image;

        internal UFScanner(string[] description)
        {
            Enum.TryParse(description.ElementAtOrDefault(0), out UFS_SCANNER_TYPE type);
            ScannerType = type;
            Serial = description.ElementAtOrDefault(1);
            ID = description.ElementAtOrDefault(2);
        }

        public UFS_SCANNER_TYPE ScannerType { get; }

        public string Serial { get; }

        public string ID { get; }

        public int nTemplateType { get; set; }

        public static void GetErrorString(UFS_STATUS status, out string text) { text = status.ToString(); }

        /// <summary>The next capture takes the image that is there now.</summary>
        public void ClearCaptureImageBuffer()
        {
            lastFile = null;
            image = null;
        }

        /// <summary>Waits up to five seconds for an image other than the one last captured (a finger placed again).</summary>
        public UFS_STATUS CaptureSingleImage()
        {
            for (int wait = 0; wait < 25; wait++)
            {
                var newest = new DirectoryInfo(UFScannerManager.Folder).GetFiles()
                    .Where(f => new[] { ".png", ".bmp", ".jpg" }.Contains(f.Extension.ToLowerInvariant()))
                    .OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
                if (newest != null && (newest.FullName != lastFile || newest.LastWriteTimeUtc != lastTime))
                {
                    lastFile = newest.FullName;
                    lastTime = newest.LastWriteTimeUtc;
                    using (var file = Image.FromFile(newest.FullName)) image = new Bitmap(file);
                    return UFS_STATUS.OK;
                }
                Thread.Sleep(200);
            }
            return UFS_STATUS.ERR_CAPTURE_TIMEOUT;
        }

        /// <summary>The captured image shrunk to 16x16 grey levels; quality is its contrast, 0 to 100.</summary>
        public UFS_STATUS ExtractEx(int maxTemplateSize, byte[] template, out int templateSize, out int quality)
        {
            templateSize = quality = 0;
            if (image == null || maxTemplateSize < Side * Side) return UFS_STATUS.ERR_EXTRACTION_FAILED;
            using (var small = new Bitmap(image, Side, Side))
                for (int i = 0; i < Side * Side; i++)
                    template[i] = (byte)(small.GetPixel(i % Side, i / Side).GetBrightness() * 255);
            templateSize = Side * Side;
            quality = (template.Take(templateSize).Max() - template.Take(templateSize).Min()) * 100 / 255;
            return UFS_STATUS.OK;
        }

        public void DrawCaptureImageBuffer(Graphics graphics, Rectangle rect, bool core)
        {
            if (image != null) graphics.DrawImage(image, rect);
        }
    }

    public class UFMatcher
    {
        public UFM_STATUS InitResult => UFM_STATUS.OK;

        public int nTemplateType { get; set; }

        public static void GetErrorString(UFM_STATUS status, out string text) { text = status.ToString(); }

        /// <summary>The position of the stored template closest to the given one, when their grey levels differ by
        /// less than a tenth on average; -1 when none does.</summary>
        public UFM_STATUS Identify(byte[] template, int templateSize, byte[][] templates, int[] sizes, int templateNum, int timeout, out int matchPosition)
        {
            matchPosition = -1;
            double best = 25.5;
            for (int t = 0; t < templateNum; t++)
            {
                if (sizes[t] != templateSize) continue;
                double difference = Enumerable.Range(0, templateSize).Average(i => Math.Abs(template[i] - templates[t][i]));
                if (difference < best)
                {
                    best = difference;
                    matchPosition = t;
                }
            }
            return UFM_STATUS.OK;
        }
    }
}
