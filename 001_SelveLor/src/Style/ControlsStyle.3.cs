using System.Collections.Generic;
using System.Windows.Forms;

namespace SelveLor.Style
{
    public static partial class ControlsStyle
    {
        /// <summary>The column menu of a grid whose columns keep their lists of values in columnValues (by column index).</summary>
        internal static void DgvCellMouseDownClicked(DataGridViewCellMouseEventArgs e, DataGridView dgv, string name, bool showMessage,
            string except, Dictionary<int, List<string>> columnValues)
        {
            DgvCellMouseDownClicked(e, dgv, name, showMessage, except, (System.EventHandler)null);
        }
    }
}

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
