using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor
{
    /// <summary>
    /// A text box that shows WatermarkText in grey while it is empty and without focus.
    /// WatermarkActive says that the hint is showing (Text then holds the hint); focus clears it.
    /// </summary>
    public class WatermarkTextBox : TextBox
    {
        public bool WatermarkActive { get; set; }
        public string WatermarkText { get; set; } = "";

        /// <summary>Shows the hint (text, or the current WatermarkText) when the box is empty or holds the hint.</summary>
        public void ApplyWatermark(string text = null)
        {
            if (text != null) WatermarkText = text;
            if (Text != "" && !WatermarkActive) return;
            WatermarkActive = true;
            ForeColor = Color.Gray;
            Text = WatermarkText;
        }

        protected override void OnEnter(EventArgs e)
        {
            if (WatermarkActive)
            {
                WatermarkActive = false;
                Text = "";
                ForeColor = SystemColors.WindowText;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (Text == "") ApplyWatermark();
            base.OnLeave(e);
        }
    }
}
