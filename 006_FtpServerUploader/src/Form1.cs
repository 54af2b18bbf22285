using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FtpServerUploader
{
    // The window that shows the progress of the export and the backup, and closes when both are done.
    public class Form1 : Form
    {
        private TextBox textBox1 = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };

        public Form1(MYSQLDB db)
        {
            Text = "FtpServerUploader";
            Controls.Add(textBox1);
            Shown += async (sender, e) =>
            {
                await db.CreateFiles();
                await db.BackupSQL(this, false);
                Close();
            };
        }

        public Task AppendTextBox(string text)
        {
            textBox1.AppendText(text + Environment.NewLine);
            return Task.CompletedTask;
        }
    }
}
