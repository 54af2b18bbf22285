/*
 * A dialog that shows the cheque scanner's settings in a PropertyGrid. The grid edits a copy of
 * the settings, and GetConfigData hands that copy back.
 */
using System.Windows.Forms;

namespace ScannerCheque
{
    /// <summary>The cheque scanner's settings dialog: the settings in a grid, kept only on OK.</summary>
    public class ConfigureForm : Form
    {
        private readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
        private StructByStep data;

        public ConfigureForm()
        {
            Text = "Scanner";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 460);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(grid);
            Controls.Add(cancel);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public void SetConfigData(StructByStep config)
        {
            // The grid edits a copy, so changes made before Cancel do not touch the caller's
            // settings.
            data = config.Copy();
            grid.SelectedObject = data;
        }

        public void GetConfigData(ref StructByStep config)
        {
            // This returns the edited copy without checking how the dialog closed, so the caller
            // must call it only after OK.
            config = data;
        }
    }
}
