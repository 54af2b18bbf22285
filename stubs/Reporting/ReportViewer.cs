// Stand-in for the ReportViewer control of Microsoft.Reporting.WinForms (not served by any registry here): a
// plain stand-in. RefreshReport shows the local report's data as plain grids, one tab for the parameters and
// one for each data source, so that a user sees the report's data; nothing is laid out from an .rdlc file. Its
// toolbar's Print prints the report's page (LocalReport.Render("IMAGE")) on the default printer.
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };

        public ReportViewer()
        {
            Controls.Add(tabs);
            var tools = new ToolStrip { Dock = DockStyle.Top };
            tools.Items.Add("Print", null, (s, e) => Print());
            Controls.Add(tools);
        }

        private void Print()
        {
            using (Image page = Image.FromStream(new MemoryStream(LocalReport.Render("IMAGE"))))
            using (var doc = new PrintDocument())
            {
                doc.PrintPage += (s, e) => e.Graphics.DrawImage(page, e.MarginBounds.Location);
                doc.Print();
            }
        }

        public LocalReport LocalReport { get; private set; } = new LocalReport();

        public ServerReport ServerReport { get; } = new ServerReport();

        public ZoomMode ZoomMode { get; set; }

        public int DocumentMapWidth { get; set; }

        public bool IsDocumentMapWidthFixed { get; set; }

        /// <summary>Never raised: the plain grids hold no drill-through actions.</summary>
        public event DrillthroughEventHandler Drillthrough;

        /// <summary>Drops the local report and its data; the next settings start from an empty report.</summary>
        public void Reset()
        {
            LocalReport = new LocalReport();
            tabs.TabPages.Clear();
        }

        public void RefreshReport()
        {
            tabs.TabPages.Clear();
            var parameters = new DataTable();
            parameters.Columns.Add("Name");
            parameters.Columns.Add("Value");
            foreach (var p in LocalReport.Parameters) parameters.Rows.Add(p.Name, string.Join(", ", p.Values));
            AddGrid(LocalReport.Title, parameters);
            foreach (var source in LocalReport.DataSources) AddGrid(source.Name, source.ToTable());
        }

        private void AddGrid(string title, DataTable table)
        {
            var page = new TabPage(title);
            page.Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = table, ReadOnly = true, AllowUserToAddRows = false });
            tabs.TabPages.Add(page);
        }
    }
}
