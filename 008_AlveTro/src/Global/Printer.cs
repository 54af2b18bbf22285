using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using Microsoft.Reporting.WinForms;

namespace AlveTro.Global
{
    /// <summary>
    /// Prints a report on a printer by its name: the page that the report renders as an image. An empty name is the
    /// default printer; a name that no printer has prints nothing and gives false.
    /// </summary>
    public class Printer
    {
        public bool Print(LocalReport report, string printerName, string deviceInfo = "")
        {
            using (var page = Image.FromStream(new MemoryStream(report.Render("IMAGE"))))
            using (var document = new PrintDocument())
            {
                if (printerName != "")
                    document.PrinterSettings.PrinterName = printerName;
                if (!document.PrinterSettings.IsValid)
                    return false;
                document.DocumentName = report.DisplayName ?? report.ReportEmbeddedResource;
                document.PrintController = new StandardPrintController();
                document.PrintPage += (sender, e) => e.Graphics.DrawImage(page, 0, 0);
                document.Print();
                return true;
            }
        }

        public bool Print2(LocalReport report, string printerName) => Print(report, printerName);
    }
}
