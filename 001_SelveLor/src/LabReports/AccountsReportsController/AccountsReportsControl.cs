using System.Windows.Forms;

namespace SelveLor.LabReports.AccountsReportsController
{
    /// <summary>
    /// One component of a patient's report: its name, the value found and the normal range for the patient's age and
    /// gender. The row's menu takes off the row, its report's rows or its report's description (through the screen's
    /// btn, whose Tag names which and the row).
    /// </summary>
    public class AccountsReportsControl : LabReportsRow
    {
        public readonly Classes.AccountsReports report;
        readonly TextBox txt_Value;
        readonly Label lbl_Normal;

        public AccountsReportsControl(int lbl, Panel P2, Classes.AccountsReports report, AccountsReports sheet) : base(lbl, P2)
        {
            this.report = report;
            Field(new Label { Name = "lbl_Component", Text = report.dumpcomponent?.TComponentString }, 330, 210);
            txt_Value = Field(new TextBox { Name = "txt_Value", Text = report.ComponentValue }, 200, 125);
            lbl_Normal = Field(new Label { Name = "lbl_Normal" }, 6, 190);
            string[] items = { "حذف", "حذف التقرير", "حذف الوصف" };
            for (int i = 0; i < items.Length; i++)
            {
                string which = i.ToString();
                menu[items[i]] = () =>
                {
                    sheet.form.btn.Tag = new object[] { which, report };
                    sheet.form.btn.PerformClick();
                };
            }
            Laid();
        }

        public Classes.AccountsReports getReport()
        {
            report.ComponentValue = txt_Value.Text;
            return report;
        }

        public string NormalText => lbl_Normal.Text;

        /// <summary>Shows the normal range of the component for the age (in days) and gender, and keeps its Id.</summary>
        public void Normal(int age, char gender)
        {
            Classes.TNormalRange range = Classes.TNormalRange.staticRetreiveNormalRange(report.ComponentID.ToString(), age, gender);
            lbl_Normal.Text = range?.Value ?? "";
            report.NormalValue = range == null ? 0 : (int)range.Id;
        }
    }
}
