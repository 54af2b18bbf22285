/*
 * Default page sizes for two printers, as strings with a millimetre unit; the constructor sets
 * them, and callers may overwrite any property.
 */
namespace ClientHttpServer.Classes.Helper
{
    class PrinterConfigJSON
    {
        public string Printer1Width { get; set; }
        public string Printer1Height { get; set; }
        public string Printer2Width { get; set; }
        public string Printer2Height { get; set; }
        public PrinterConfigJSON()
        {
            Printer1Width = "72mm";
            Printer1Height = "3276mm";
            Printer2Width = "72mm";
            Printer2Height = "2794mm";
        }
    }
}
