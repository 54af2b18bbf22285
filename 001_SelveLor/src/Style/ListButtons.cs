using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Style
{
    /// <summary>A choice shown as a column of buttons, one a label: the value of the one clicked, "" when the dialog is closed.</summary>
    public static class ListButtons
    {
        public static string Show(List<string> labels, List<string> values, IWin32Window owner = null, bool rightToLeft = true)
        {
            string chosen = "";
            using (var dialog = new Form { FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen,
                MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, RightToLeft = rightToLeft ? RightToLeft.Yes : RightToLeft.No })
            {
                var list = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
                for (int i = 0; i < labels.Count; i++)
                {
                    string value = values[i];
                    var button = new Button { Text = labels[i], Size = new Size(260, 40), Font = ControlsStyle.coconFont[4] };
                    button.Click += (s, e) => { chosen = value; dialog.DialogResult = DialogResult.OK; };
                    list.Controls.Add(button);
                }
                dialog.Controls.Add(list);
                dialog.ClientSize = new Size(280, System.Math.Min(46 * labels.Count + 10, 600));
                dialog.ShowDialog(owner);
            }
            return chosen;
        }
    }

    /// <summary>A choice of options given as "text|value": the value of the one chosen, as ListButtons shows them.</summary>
    public static class OptionsMessage
    {
        public static string GetOptionsMessage(List<string> options, string title, int width)
        {
            return ListButtons.Show(options.Select(o => o.Split('|')[0]).ToList(), options.Select(o => o.Split('|').Last()).ToList());
        }
    }
}
