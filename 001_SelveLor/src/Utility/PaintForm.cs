/*
 * Keeps one off-screen bitmap as the page and shows it through the picture box. A left-button
 * press records a start point. Each mouse move and the release then draw an antialiased,
 * round-capped segment from that point and move the point forward. The swatches set the shared
 * colour, and the pen width is read from the numeric box on every segment. Clearing and saving
 * both act on that same bitmap.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SelveLor.Style;

namespace SelveLor.Utility
{
    /// <summary>
    /// The painter (الرسام): the mouse draws on a white page in the colour and width chosen; "مسح" clears the
    /// page, "حفظ" saves it as a PNG picture.
    /// </summary>
    public class PaintForm : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public PictureBox pic_Page = new PictureBox { Name = "pic_Page", BackColor = Color.White, Cursor = Cursors.Cross };
        readonly Panel P_Colors = new Panel { Name = "P_Colors" };
        readonly NumericUpDown num_Width = new NumericUpDown { Name = "num_Width", Minimum = 1, Maximum = 40, Value = 3 };
        readonly SaveFileDialog saveFile = new SaveFileDialog { Filter = "PNG|*.png", DefaultExt = "png" };
        /// <summary>
        /// Sized once from the picture box in the constructor, so it does not follow later changes
        /// to the box's size.
        /// </summary>
        Bitmap page;
        Color color = Color.Black;
        /// <summary>
        /// The start of the next segment while a stroke is under way. Null means no stroke, which
        /// makes MouseMove ignore plain hovering.
        /// </summary>
        Point? last;

        public PaintForm()
        {
            ControlsStyle.TitleLabel(PP, "الرسام");
            pic_Page.Bounds = new Rectangle(20, 50, 850, 380);
            // The bitmap must exist before Clear, because Clear draws into it. A new bitmap is
            // transparent until Clear fills it white.
            page = new Bitmap(pic_Page.Width, pic_Page.Height);
            Clear();
            pic_Page.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) last = e.Location; };
            pic_Page.MouseMove += (s, e) => { if (last != null) Line(e.Location); };
            // The release draws the last segment to the release point, then ends the stroke so
            // that later moves draw nothing.
            pic_Page.MouseUp += (s, e) => { if (last != null) Line(e.Location); last = null; };
            Color[] colors = { Color.Black, Color.Red, Color.Green, Color.Blue, Color.Orange, Color.Purple, Color.White };
            for (int i = 0; i < colors.Length; i++)
            {
                // Each swatch is a 28-pixel square placed 30 pixels after the one before. The
                // fifth (i = 4) sits at x = 120, and all seven end at 208, inside the 210-wide
                // panel.
                Label swatch = new Label { Name = "clr" + i, BackColor = colors[i], Bounds = new Rectangle(i * 30, 0, 28, 28), BorderStyle = BorderStyle.FixedSingle, Cursor = Cursors.Hand };
                // The colour comes from the clicked swatch's back colour, so the white swatch
                // paints over strokes on the white page.
                swatch.Click += (s, e) => color = ((Label)s).BackColor;
                P_Colors.Controls.Add(swatch);
            }
            P_Colors.Bounds = new Rectangle(660, 440, 210, 30);
            num_Width.Bounds = new Rectangle(590, 442, 60, 26);
            PP.Controls.AddRange(new Control[] { pic_Page, P_Colors, num_Width });
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = "حفظ", Icon = Properties.Resources.FunSave };
            CustomButton btn_Clear = new CustomButton { Name = "btn_Clear", labelText = "مسح", Icon = Properties.Resources.DeleteIco };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_Save.Click += (s, e) => { if (saveFile.ShowDialog() == DialogResult.OK) page.Save(saveFile.FileName, ImageFormat.Png); };
            btn_Clear.Click += (s, e) => Clear();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            ControlsStyle.ArrangeButtonsNew(PP, 570, 485, 10, btn_Save, btn_Clear, btn_Back);
        }

        /// <summary>
        /// Draws from last to the given point in the current colour and width, then makes that
        /// point the next start. Callers call it only while last is set.
        /// </summary>
        void Line(Point to)
        {
            using (Graphics g = Graphics.FromImage(page))
            using (Pen pen = new Pen(color, (float)num_Width.Value) { StartCap = LineCap.Round, EndCap = LineCap.Round })
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawLine(pen, last.Value, to);
            }
            last = to;
            // Reassigning the image and invalidating makes the box repaint the bitmap that was
            // changed in place.
            pic_Page.Image = page;
            pic_Page.Invalidate();
        }

        void Clear()
        {
            using (Graphics g = Graphics.FromImage(page)) g.Clear(Color.White);
            pic_Page.Image = page;
            pic_Page.Invalidate();
        }
    }
}
