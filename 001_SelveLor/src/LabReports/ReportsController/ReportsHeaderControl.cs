using System.Drawing;
using System.Windows.Forms;
using SelveLor.Style;

namespace SelveLor.LabReports.ReportsController
{
    /// <summary>
    /// The titles over the rows of a list of the lab reports' screens, each over its column (left and width in the row);
    /// by default those of the report definitions (ReportsControl).
    /// </summary>
    public class ReportsHeaderControl : UserControl
    {
        public ReportsHeaderControl() : this(new[] { "#", "اسم التقرير", "الوصف", "المكوّنات" }, new[] { 544, 388, 93, 6 }, new[] { 29, 151, 289, 81 })
        {
        }

        public ReportsHeaderControl(string[] titles, int[] lefts, int[] widths)
        {
            SuspendLayout();
            Size = new Size(583, 32);
            BackColor = Color.Transparent;
            for (int i = 0; i < titles.Length; i++)
                Controls.Add(new Label { Text = titles[i], Location = new Point(lefts[i], 8), Size = new Size(widths[i], 20),
                    TextAlign = ContentAlignment.MiddleCenter });
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ResumeLayout(false);
            foreach (Control title in Controls)
                title.Font = ControlsStyle.coconFont[3];
        }
    }
}
