using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using Microsoft.Reporting.WinForms;

namespace SelveLor.Global
{
    /// <summary>Prints a report to a printer by its name ("" for the default printer).</summary>
    public class Printer
    {
        /// <summary>On a page within its margins, on the paper named paperName when the printer has it.</summary>
        public void Print(LocalReport report, string printerName, string paperName = "")
        {
            Send(report, printerName, paperName, true);
        }

        /// <summary>From the page's corner, for the narrow paper of the receipt printers.</summary>
        public void Print2(LocalReport report, string printerName)
        {
            Send(report, printerName, "", false);
        }

        static void Send(LocalReport report, string printerName, string paperName, bool margins)
        {
            using (Image page = Image.FromStream(new MemoryStream(report.Render("IMAGE"))))
            using (PrintDocument doc = new PrintDocument())
            {
                if (!string.IsNullOrWhiteSpace(printerName)) doc.PrinterSettings.PrinterName = printerName;
                foreach (PaperSize size in doc.PrinterSettings.PaperSizes)
                    if (size.PaperName == paperName) doc.DefaultPageSettings.PaperSize = size;
                doc.PrintPage += (s, e) => e.Graphics.DrawImage(page, margins ? e.MarginBounds.Location : Point.Empty);
                doc.Print();
            }
        }
    }
}
