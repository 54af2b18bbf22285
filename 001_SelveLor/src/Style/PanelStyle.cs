namespace SelveLor.Style
{
    /// <summary>The panels' look called on the panel itself (P.PanelBackground(1, 4)), as TouchOrder and Itqan2024 call it.</summary>
    public static class PanelStyle
    {
        public static void PanelBackground(this System.Windows.Forms.Control P, int idx = 0, int Deci = (int)ControlsStyle.ControlType.Control)
        {
            ControlsStyle.PanelBackground(P, idx, Deci);
        }
    }
}
