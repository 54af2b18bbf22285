using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace POS2018
{
    /// <summary>
    /// The main window: its menu opens the sale screen and the attendance screen inside it, and its status bar
    /// shows the attendance clock's messages.
    /// </summary>
    public class MDIParent1 : Form
    {
        public ToolStripStatusLabel toolStripStatusLabel = new ToolStripStatusLabel();

        public MDIParent1(MySqlCommand cmd)
        {
            Text = "POS2018";
            IsMdiContainer = true;
            WindowState = FormWindowState.Maximized;
            var menu = new MenuStrip();
            menu.Items.Add("بيع", null, (sender, e) => new SellByBarcode(cmd) { MdiParent = this }.Show());
            menu.Items.Add("الدوام", null, (sender, e) => new Attendance01(cmd) { MdiParent = this }.Show());
            var status = new StatusStrip();
            status.Items.Add(toolStripStatusLabel);
            Controls.Add(status);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }
    }
}
