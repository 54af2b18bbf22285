/*
 * A square button built as a UserControl: the icon fills it and an 18-pixel caption sits along the
 * bottom. Clicks and mouse enter/leave on the icon or caption are passed to the control's own
 * handlers, so one enable check and one hover path cover all three. Its state is the colour number
 * clr and the enable flag, and Recolor turns these into BackColor whenever either changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Style
{
    /// <summary>
    /// The screens' square action button: an icon over a caption on a coloured square. A click on
    /// the icon or the caption is a click on the button; a disabled button (Enable false) is grey
    /// and takes no clicks.
    /// </summary>
    public class CustomButton : UserControl
    {
        /// <summary>The values of color (the designers set either these names or the numbers).</summary>
        public static class colorType
        {
            /// <summary>
            /// Values of clr; any other number falls to the blue base colour in BaseColor.
            /// </summary>
            public const int Green = 0, BBlue = 1, Red = 2;
        }

        readonly PictureBox pic = new PictureBox();
        readonly Label label = new Label();
        readonly ToolTip tip = new ToolTip();
        int clr = colorType.BBlue;
        bool enable = true;

        public CustomButton()
        {
            Size = new Size(60, 60);
            Cursor = Cursors.Hand;
            pic.SizeMode = PictureBoxSizeMode.CenterImage;
            pic.Dock = DockStyle.Fill;
            pic.BackColor = Color.Transparent;
            label.Dock = DockStyle.Bottom;
            label.Height = 18;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.ForeColor = Color.White;
            label.BackColor = Color.Transparent;
            label.Font = ControlsStyle.coconFont[0];
            Controls.Add(pic);
            Controls.Add(label);
            // Routing through OnClick means the enable check below also covers clicks on the
            // children, and the button's Click subscribers receive them.
            pic.Click += (s, e) => OnClick(e);
            label.Click += (s, e) => OnClick(e);
            pic.MouseEnter += (s, e) => OnMouseEnter(e);
            label.MouseEnter += (s, e) => OnMouseEnter(e);
            pic.MouseLeave += (s, e) => OnMouseLeave(e);
            label.MouseLeave += (s, e) => OnMouseLeave(e);
            // Sets the starting colour: BBlue and enabled give getColor(0).
            Recolor();
        }

        public PictureBox GetPic { get { return pic; } }
        public Label GetLabel { get { return label; } }

        public string labelText
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public Image Icon
        {
            get { return pic.Image; }
            set { pic.Image = value; }
        }

        public int color
        {
            get { return clr; }
            // Setting it repaints at once; for example, color = 2 gives getColor(2), but a
            // disabled button stays LightGray until Enable is set true.
            set { clr = value; Recolor(); }
        }

        public bool Enable
        {
            get { return enable; }
            set { enable = value; Cursor = value ? Cursors.Hand : Cursors.Default; Recolor(); }
        }

        /// <summary>Shows the button green (true) or in its own colour (false).</summary>
        public void SetGreenColor(bool green)
        {
            // Leaves clr untouched, ignores enable, and lasts only until the next Recolor, which
            // comes on mouse leave or on setting color or Enable.
            BackColor = green ? ControlsStyle.getColor(6) : BaseColor();
        }

        public void SetTooTip(string text)
        {
            tip.SetToolTip(this, text);
            tip.SetToolTip(pic, text);
            tip.SetToolTip(label, text);
        }

        Color BaseColor()
        {
            return clr == colorType.Green ? Color.FromArgb(148, 193, 31) : clr == colorType.Red ? ControlsStyle.getColor(2) : ControlsStyle.getColor(0);
        }

        void Recolor()
        {
            BackColor = enable ? BaseColor() : Color.LightGray;
        }

        protected override void OnClick(EventArgs e)
        {
            if (enable) base.OnClick(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Hover uses palette 0 for blue, 2 for red and 6 for anything else, with 25 as
            // getColor's second argument; when disabled the colour stays, but the event is still
            // raised.
            if (enable) BackColor = ControlsStyle.getColor(clr == colorType.BBlue ? 0 : clr == colorType.Red ? 2 : 6, 25);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Restores the base colour or grey, undoing both the hover colour and SetGreenColor.
            Recolor();
            base.OnMouseLeave(e);
        }
    }
}
