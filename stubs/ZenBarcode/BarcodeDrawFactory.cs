// Stand-in for Zen.Barcode (barcode drawing, not served by any registry here): it hands the Code 128 encoding on
// to the served ZXing.Net package and draws the bars.
using System.Drawing;
using ZXing;
using ZXing.OneD;

namespace Zen.Barcode
{
    public enum BarcodeSymbology { Code128 }

    public static class BarcodeDrawFactory
    {
        public static BarcodeDraw GetSymbology(BarcodeSymbology symbology) => new BarcodeDraw();
    }

    public class BarcodeDraw
    {
        /// <summary>Black bars on white, maxBarHeight pixels high and scale pixels a module, with ZXing's quiet zones.</summary>
        public Image Draw(string text, int maxBarHeight, int scale)
        {
            var modules = new Code128Writer().encode(text, BarcodeFormat.CODE_128, 0, 1);
            var image = new Bitmap(modules.Width * scale, maxBarHeight);
            using (var g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                for (int x = 0; x < modules.Width; x++)
                    if (modules[x, 0]) g.FillRectangle(Brushes.Black, x * scale, 0, scale, maxBarHeight);
            }
            return image;
        }
    }
}
