using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Style;

namespace SelveLor.LabReports
{
    /// <summary>
    /// A row of the lists of the lab reports' screens, laid as ReportsControl lays its own: its number (lbl, zero-based)
    /// on the right, its fields to the left, the background alternating by its place in P2. Once the row is saved, its
    /// number offers the row's menu.
    /// </summary>
    public class LabReportsRow : UserControl
    {
        protected readonly Panel panel1 = new Panel { Size = new Size(583, 32) };
        protected readonly Label lbl_Number = new Label { Name = "lbl_Number", Font = new Font("Tahoma", 9.75F), Location = new Point(544, 8), Size = new Size(29, 16),
            TextAlign = ContentAlignment.MiddleCenter };
        /// <summary>The items of the row's menu and what each does.</summary>
        protected readonly Dictionary<string, Action> menu = new Dictionary<string, Action>();

        readonly int color;

        /// <summary>The row's fields follow, then Laid.</summary>
        public LabReportsRow(int lbl, Panel P2)
        {
            SuspendLayout();
            Size = panel1.Size;
            BackColor = Color.Transparent;
            lbl_Number.Text = (lbl + 1).ToString();
            panel1.Controls.Add(lbl_Number);
            Controls.Add(panel1);
            // The row is styled before it is added to P2, so the current count alternates the background by position.
            color = P2.Controls.Count % 2 == 0 ? 9 : 0;
            lbl_Number.MouseDown += (s, e) =>
            {
                if (!Saved) return;
                var strip = new ContextMenuStrip { Font = ControlsStyle.coconFont[3] };
                foreach (var item in menu)
                    strip.Items.Add(item.Key, null, (o, a) => item.Value());
                lbl_Number.ContextMenuStrip = strip;
            };
        }

        protected virtual bool Saved => true;

        /// <summary>The fields are laid: the row is scaled to the screen's font, as a designed row is, and coloured.</summary>
        protected void Laid()
        {
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ResumeLayout(false);
            ControlsStyle.PanelBackground(panel1, color, 4);
        }

        /// <summary>Puts a field on the row at its column.</summary>
        protected T Field<T>(T field, int left, int width) where T : Control
        {
            field.SetBounds(left, 8, width, 20);
            if (field is TextBox box)
                box.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(field);
            return field;
        }

        protected static bool SureToDelete()
        {
            return MessageBox.Show("هل تود الحذف فعلاً ؟", "تأكيد حذف", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
