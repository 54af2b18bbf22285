using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SelveLor.Classes.Database;

namespace SelveLor.Global
{
    /// <summary>The members of Functions that the money, accounts, items and notes screens call.</summary>
    public static partial class Functions
    {
        /// <summary>Shows report (its data sources and parameters, with rds first) in the viewer.</summary>
        public static void SmallReport(ReportViewer viewer, LocalReport report, ReportDataSource rds, IEnumerable<ReportParameter> parameters)
        {
            viewer.Reset();
            viewer.LocalReport.ReportEmbeddedResource = report.ReportEmbeddedResource;
            viewer.LocalReport.DisplayName = report.DisplayName;
            viewer.LocalReport.EnableExternalImages = true;
            viewer.LocalReport.DataSources.Clear();
            viewer.LocalReport.DataSources.Add(rds);
            foreach (ReportDataSource source in report.DataSources)
                if (source != rds) viewer.LocalReport.DataSources.Add(source);
            viewer.LocalReport.SetParameters(parameters);
            viewer.Visible = true;
            viewer.RefreshReport();
            viewer.BringToFront();
        }

        /// <summary>
        /// Sends the account an SMS of the text of option SMS-Text (Val: the account's balance),
        /// through the gateway of option SMS-Login (user, password and sender, SEP between them),
        /// once the user has seen and confirmed it.
        /// </summary>
        public static void SMSPanel(Control PP, string accountId, string accountString, string refId, string type)
        {
            string[] login = SystemOptions.GetVal("SMS-Login").Split(Welcome.Globals.GlobalVars.SEP);
            string tel = GetVal("Tel1", "accounts", "AccountId", accountId);
            if (login.Length < 3 || string.IsNullOrWhiteSpace(tel))
            {
                Style.ControlsStyle.StatusBarStyle(PP, "تأكد من إعدادات الإرسال ورقم الهاتف", true);
                return;
            }
            string text = SystemOptions.GetVal("SMS-Text").Replace("Val", Classes.Accounts.TotalMoney(accountId).ToString("0.00")).Replace("\\n", "\n");
            if (MessageBox.Show(text, accountString + " - " + tel, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                new WebClient().DownloadStringAsync(new Uri(Classes.Database.SystemOptions.GetVal("SMS-Server").TrimEnd('/') + "/api.php?u=" + Uri.EscapeDataString(login[0]) + "&p=" + Uri.EscapeDataString(login[1]) +
                    "&n=" + Uri.EscapeDataString(tel) + "&m=" + Uri.EscapeDataString(text) + "&s=" + Uri.EscapeDataString(login[2])));
                Style.ControlsStyle.StatusBarStyle(PP, "تم الإرسال");
            }
            catch (Exception ex) { Style.ControlsStyle.StatusBarStyle(PP, ex.Message, true); }
        }

        /// <summary>A name may not hold the characters that the program uses as separators or that SQL quotes.</summary>
        public static bool HasSpecialChars(string text)
        {
            return text.IndexOfAny(new[] { '\'', '"', '\\', ';', '|', '%', Welcome.Globals.GlobalVars.SEP, Welcome.Globals.GlobalVars.SEPD2 }) >= 0;
        }

        /// <summary>
        /// The phone number as the program keeps it: its digits, a local mobile number (05...)
        /// with the country prefix 972 when option Phone-Validate-Add-Prefix is "Y"; "" when it
        /// is not a phone number (fewer than 9 or more than 13 digits).
        /// </summary>
        public static string validateTelNum(string tel)
        {
            string digits = new string((tel ?? "").Where(char.IsDigit).ToArray());
            if (digits.Length < 9 || digits.Length > 13) return "";
            if (digits.StartsWith("05") && digits.Length == 10 && SystemOptions.GetVal("Phone-Validate-Add-Prefix") == "Y")
                digits = "972" + digits.Substring(1);
            return digits;
        }

        /// <summary>
        /// The kind of item type typeId, which the item card's checks compare with the program's type
        /// names ("a_store", "a_Gathering", ...): a type of ITQAN2024's types table has an id that
        /// begins with the name of the kind it extends (StartsWith tests are made on it), so the id
        /// itself is returned; "" for none.
        /// </summary>
        public static string GetType24(string typeId)
        {
            return typeId ?? "";
        }
    }
}
