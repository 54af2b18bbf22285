/*
 * A Panel that paints entirely in WM_PAINT through an off-screen buffer, so redrawing it flickers
 * less.
 */
using System.Windows.Forms;

namespace SelveLor.POS
{
    internal sealed class DoubleBufferedPanel : Panel
    {
        public DoubleBufferedPanel()
        {
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }
    }
}
