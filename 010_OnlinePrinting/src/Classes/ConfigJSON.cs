/*
 * Holds program settings, with the constructor supplying a default for each one.
 */
namespace OnlinePrinting.Classes
{
    public class ConfigJSON
    {
        public string ReqTime { get; set; }
        public bool ShowEXE { get; set; }

        public string URL { get; set; }
        public string Printer1Width { get; set; }
        public string Printer1Height { get; set; }

        public string Printer2Width { get; set; }
        public string Printer2Height { get; set; }

        public ConfigJSON()
        {
            // Values keep their unit as text, such as "3s" or "72mm", so whatever reads them must
            // parse the unit off.
            ReqTime = "3s";
            ShowEXE = true;
            URL = "https://print-service.example/apps/test-print/";
            Printer1Width = "72mm";
            Printer1Height = "3276mm";
            Printer2Width = "72mm";
            Printer2Height = "2794mm";
        }


    }
}
