using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Home
{
    /// <summary>
    /// The program's licence: the saved licence (ConfigFiles/Licence.txt, written by saveToFile when
    /// a copy is licensed) and the screen that shows it. ConfigStatus is "Free" (trial copy) while
    /// no licence is saved; "Reg" for a licensed copy; "Pending", "Removed" and "NotExistInDB" as
    /// the licence records them; "ErrMssgOpenSysF" when the saved licence cannot be read or was
    /// saved for another folder. MainForm sends every screen here while the status is one of the
    /// last four.
    /// </summary>
    public class TheLicenceForm : Form
    {
        public static readonly string LicenceFile = "ConfigFiles/Licence.txt";

        public static string ConfigStatus = "Free";
        public static string LocalCusId = "", LocalCusName = "", LocalPeriod = "", LocalLocation = "", LocalDate = "", PublicDate = "", LocalHD = "";

        static TheLicenceForm()
        {
            readFromFile();
        }

        /// <summary>Reads the saved licence into the fields; no file leaves the trial status.</summary>
        public static void readFromFile()
        {
            ConfigStatus = "Free";
            if (!File.Exists(LicenceFile)) return;
            try
            {
                Dictionary<string, string> v = File.ReadAllLines(LicenceFile).Where(l => l.Contains('='))
                    .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
                LocalCusId = v["LocalCusId"]; LocalCusName = v["LocalCusName"]; LocalPeriod = v["LocalPeriod"];
                LocalLocation = v["LocalLocation"]; LocalDate = v["LocalDate"]; PublicDate = v["PublicDate"]; LocalHD = v["LocalHD"];
                ConfigStatus = LocalLocation.Equals(Application.StartupPath) ? v["ConfigStatus"] : "ErrMssgOpenSysF";
            }
            catch { ConfigStatus = "ErrMssgOpenSysF"; }
        }

        /// <summary>Saves the licence fields; withShared also keeps a copy in the folder shared with the helper programs.</summary>
        public static void saveToFile(bool withShared)
        {
            string text = string.Join(Environment.NewLine, "ConfigStatus=" + ConfigStatus, "LocalCusId=" + LocalCusId, "LocalCusName=" + LocalCusName,
                "LocalPeriod=" + LocalPeriod, "LocalLocation=" + LocalLocation, "LocalDate=" + LocalDate, "PublicDate=" + PublicDate, "LocalHD=" + LocalHD);
            Directory.CreateDirectory(Path.GetDirectoryName(LicenceFile));
            File.WriteAllText(LicenceFile, text);
            if (withShared)
                File.WriteAllText(Path.Combine(Functions.getSharedFolder(), "Licence"), text);
        }

        static readonly Dictionary<string, string> StatusText = new Dictionary<string, string>
        {
            { "Free", "نسخة تجريبية" }, { "Reg", "نسخة مرخصة" }, { "Pending", "الترخيص بانتظار الموافقة" },
            { "Removed", "تم إلغاء الترخيص" }, { "NotExistInDB", "الترخيص غير مسجل" }, { "ErrMssgOpenSysF", "لا يمكن قراءة ملف الترخيص" }
        };

        public Panel PP = new Panel();

        /// <summary>The licence screen: the status and the saved licence's customer, date and period.</summary>
        public TheLicenceForm()
        {
            PP.Dock = DockStyle.Fill;
            PP.Tag = "Licence";
            PP.RightToLeft = RightToLeft.Yes;
            ControlsStyle.PanelBackground(PP, 0);
            Label LLL = new Label { Text = "ترخيص البرنامج", Bounds = new Rectangle(0, 10, 900, 40) };
            PP.Controls.Add(LLL);
            ControlsStyle.HeaderLabelStyle(LLL, PP);
            LLL.Top = 10;
            string status;
            StatusText.TryGetValue(ConfigStatus, out status);
            string[][] rows =
            {
                new[] { "حالة البرنامج", status ?? ConfigStatus }, new[] { "رقم الزبون", LocalCusId }, new[] { "اسم الزبون", LocalCusName },
                new[] { "تاريخ الترخيص", LocalDate }, new[] { "مدة الترخيص", LocalPeriod }
            };
            for (int i = 0; i < rows.Length; i++)
            {
                PP.Controls.Add(new Label { Text = rows[i][0], Bounds = new Rectangle(600, 80 + i * 40, 200, 30), ForeColor = Color.White, Font = ControlsStyle.coconFont[5] });
                PP.Controls.Add(new Label { Name = "lbl_" + i, Text = rows[i][1], Bounds = new Rectangle(250, 80 + i * 40, 340, 30), ForeColor = Color.White, Font = ControlsStyle.coconFont[5] });
            }
        }
    }
}
