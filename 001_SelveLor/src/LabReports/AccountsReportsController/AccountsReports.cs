using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.LabReports.AccountsReportsController
{
    /// <summary>
    /// The patients' lab reports. The list (P_dgv) holds the saved sheets by date, patient and report; a double click
    /// opens one. A sheet is its header (patient, age, gender, doctor, date) and a row a component with its value and
    /// the normal range of the patient's age and gender; the report definitions are on the side (PCats: a click adds a
    /// report's components; PItems: the sheet's reports, a click scrolls to them). The rows of a sheet share its GID.
    /// </summary>
    public class AccountsReports
    {
        public AccountsReportsHeaderControl header;
        public readonly LabReports form;
        readonly VerticalScroller VScroll;
        readonly Dictionary<long, Classes.TReports> definitions = Classes.TReports.AllReport(true).ToDictionary(r => r.Id);
        List<Classes.AccountsReports> rows = new List<Classes.AccountsReports>();
        /// <summary>Saved rows taken off the sheet: deleted when it is saved.</summary>
        readonly List<Classes.AccountsReports> removed = new List<Classes.AccountsReports>();
        long GID;

        /// <summary>id "New" starts a sheet, else the list shows.</summary>
        public AccountsReports(LabReports form, string id)
        {
            this.form = form;
            form.LLL.Text = "تقارير المرضى";
            form.P_HIDE.Visible = false;
            VScroll = new VerticalScroller(form.P2, form.Scroll_U, form.Scroll_D, "AccountsReports", 10, form) { objects = new object[] { this } };
            header = new AccountsReportsHeaderControl(form, (s, e) => RefreshNormalRanges());
            form.P_Header.Controls.Add(header);
            form.PP.Paint += (s, e) => Arrange();
            form.PCats.AutoScroll = form.PItems.AutoScroll = true;
            form.PItemsAll.Visible = true;
            foreach (Classes.TReports definition in definitions.Values.Where(r => r.isActive == 'Y'))
                AddButton(form.PCats, definition.TReportString, () => AddReport(definition));

            form.btn_Upload.Visible = form.btn_SMS.Visible = true;
            form.chk_reportheader.Visible = form.chk_group.Visible = form.chk_reportheader1.Visible = true;

            ControlsStyle.FormatDgv(form.dgv);
            new A_Searcher(form.P_dgv, form.PP, form.txt_AccountString, form.lbl_AccId, form.lbl_AccId, form.txt_AccountString, "AccountChildPatient");
            new A_Searcher(form.P_dgv, form.PP, form.txt_ReportSrch, form.lbl_RId, form.lbl_RId, form.txt_ReportSrch, "TReports");
            form.txt_Date1.ValueChanged += (s, e) => LoadDgv();
            form.txt_Date2.ValueChanged += (s, e) => LoadDgv();
            form.lbl_AccId.TextChanged += (s, e) => LoadDgv();
            form.lbl_RId.TextChanged += (s, e) => LoadDgv();
            form.dgv.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) LoadReport(form.dgv.Rows[e.RowIndex].Cells[0].Value.ToString()); };

            if (id == "New")
                NewData(false);
            else
            {
                form.P_dgv.Visible = true;
                form.P_dgv.BringToFront();
                LoadDgv();
            }
        }

        bool arranged;
        /// <summary>
        /// At the first paint, once the screen is scaled to its font and shown: the list as wide as the header, the report
        /// definitions and the sheet's reports beside it, the buttons in a row.
        /// </summary>
        void Arrange()
        {
            if (arranged)
                return;
            arranged = true;
            form.P_Header.Width = form.P2.Width = header.Width + 2;
            form.PItemsAll.SetBounds(form.P2.Right + 5, form.P_Header.Top, form.P1.Width - form.P2.Right - 25, form.P2.Bottom - form.P_Header.Top);
            form.PCats.SetBounds(0, 0, form.PItemsAll.Width, form.PItemsAll.Height / 2 - 2);
            form.PItems.SetBounds(0, form.PItemsAll.Height / 2, form.PItemsAll.Width, form.PItemsAll.Height / 2);
            ControlsStyle.ArrangeButtons(form.btn_Save.Right, form.btn_Save.Top, form.btn_Save.Left - form.btn_Print.Right,
                new Control[] { form.btn_Save, form.btn_New, form.btn_SMS, form.btn_Upload, form.btn_Print, form.btn_Back });
        }

        /// <summary>A button under those of the panel.</summary>
        void AddButton(Panel panel, string text, Action click)
        {
            var button = new Button { Text = text, FlatStyle = FlatStyle.Flat, ForeColor = Color.White, Cursor = Cursors.Hand, Height = 28,
                Dock = DockStyle.Top, BackColor = ControlsStyle.getColor(1) };
            button.Click += (s, e) => click();
            panel.Controls.Add(button);
            button.BringToFront();
        }

        /// <summary>The saved sheets of the dates (the whole of the last day), the patient and the report chosen.</summary>
        public void LoadDgv()
        {
            form.dgv.DataSource = Classes.AccountsReports.AccountsReportsData(form.txt_Date1.Value.ToString(GlobalVars.DateOnlyFormat),
                form.txt_Date2.Value.ToString(GlobalVars.DateOnlyFormat) + " 23:59:59", form.lbl_AccId.Text, form.lbl_RId.Text);
        }

        /// <summary>A new sheet; reuse keeps the patient.</summary>
        public void NewData(bool reuse)
        {
            header.Clear(reuse);
            GID = 0;
            rows = new List<Classes.AccountsReports>();
            removed.Clear();
            Show();
            form.P_dgv.Visible = false;
            form.btn_Print.Enable = form.btn_Upload.Enable = form.btn_SMS.Enable = false;
        }

        void LoadReport(string gid)
        {
            rows = Classes.AccountsReports.AllAccountsReports(gid);
            if (rows.Count == 0)
                return;
            removed.Clear();
            GID = long.Parse(gid);
            header.loaddata(rows[0].AccId, rows[0].AgeatthisPoint, rows[0].ReportId.ToString(), rows[0].DateOfReport, rows[0].DoctorStr, true);
            Show();
            form.P_dgv.Visible = false;
            form.btn_Print.Enable = form.btn_Upload.Enable = form.btn_SMS.Enable = true;
        }

        /// <summary>Keeps the values typed in the rows.</summary>
        void Collect()
        {
            foreach (AccountsReportsControl row in VScroll.MyControl)
                row.getReport();
        }

        /// <summary>Shows the rows with their normal ranges, and the sheet's reports in PItems.</summary>
        void Show()
        {
            VScroll.LoadData(rows);
            RefreshNormalRanges();
            form.PItems.Controls.Clear();
            foreach (int reportId in rows.Select(r => r.ReportId).Distinct())
                AddButton(form.PItems, definitions.TryGetValue(reportId, out Classes.TReports definition) ? definition.TReportString : reportId.ToString(), () => btn_scroll(reportId));
        }

        void RefreshNormalRanges()
        {
            List<object> data = header.getdata();
            foreach (AccountsReportsControl row in VScroll.MyControl)
                row.Normal((int)data[1], (char)data[2]);
        }

        /// <summary>A report's components, each a row without a value; a report already on the sheet is scrolled to.</summary>
        void AddReport(Classes.TReports definition)
        {
            if (rows.Any(r => r.ReportId == definition.Id))
            {
                btn_scroll(definition.Id);
                return;
            }
            Collect();
            foreach (Classes.TComponents component in Classes.TComponents.AllComponents(definition.Id.ToString()))
                rows.Add(new Classes.AccountsReports(component) { ReportId = (int)definition.Id, ComponentID = component.Id, dumptreportdesc = definition.TReportDesc });
            Show();
        }

        /// <summary>Scrolls to the first row of the report tag; with no such report, one row down.</summary>
        public void btn_scroll(object tag)
        {
            int at = tag == null ? -1 : rows.FindIndex(r => r.ReportId.ToString() == tag.ToString());
            if (at < 0)
            {
                VScroll.Scroll_D_Click(null, null);
                return;
            }
            for (int i = 0; i < rows.Count; i++)
                VScroll.Scroll_U_Click(null, null);
            for (int i = 0; i < at; i++)
                VScroll.Scroll_D_Click(null, null);
        }

        public void DeleteItem(Classes.AccountsReports v)
        {
            Remove(r => r == v);
        }

        public void DeleteReportItems(Classes.AccountsReports v)
        {
            Remove(r => r.ReportId == v.ReportId);
        }

        /// <summary>The report's description is left out of the print.</summary>
        public void DeleteReportDescTab(Classes.AccountsReports v)
        {
            rows.Where(r => r.ReportId == v.ReportId).ToList().ForEach(r => r.dumptreportdesc = "");
        }

        void Remove(Predicate<Classes.AccountsReports> which)
        {
            Collect();
            removed.AddRange(rows.Where(r => which(r) && r.Id != 0));
            rows.RemoveAll(which);
            Show();
        }

        /// <summary>
        /// Saves the sheet under its GID (a new one takes the next), its rows with the header's patient, age, date and
        /// doctor, and the patient's identity.
        /// </summary>
        public void SaveData()
        {
            List<object> data = header.getdata();
            if (string.IsNullOrWhiteSpace((string)data[0]))
            {
                ControlsStyle.StatusBarStyle(form.PP, "اختر المريض", true, 20, 850, 60, 488, 2000);
                return;
            }
            Collect();
            if (rows.Count == 0)
            {
                ControlsStyle.StatusBarStyle(form.PP, "اختر التقارير", true, 20, 850, 60, 488, 2000);
                return;
            }
            if (GID == 0)
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "SELECT IFNULL(MAX(GID), 0) + 1 FROM accountsreports;";
                GID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
            }
            removed.ForEach(r => r.delete());
            removed.Clear();
            foreach (Classes.AccountsReports row in rows)
            {
                row.GID = GID;
                row.AccId = (string)data[0];
                row.AgeatthisPoint = (int)data[1];
                row.DateOfReport = (DateTime)data[4];
                row.DoctorStr = (string)data[5];
                if (row.Id == 0)
                    row.insert();
                else
                    row.update();
            }
            Functions.setval(MySQLClass.cmd1, "Identity", (string)data[6], "accounts", "AccountId", (string)data[0], true);
            ControlsStyle.StatusBarStyle(form.PP, "تم الحفظ بنجاح", false, 20, 850, 60, 488, 2000);
            form.btn_Print.Enable = form.btn_Upload.Enable = form.btn_SMS.Enable = true;
        }

        /// <summary>
        /// The sheet as a report: its rows (grouped under their reports when chk_group is checked) and the header's
        /// patient, age, gender, identity, date and doctor; the letterhead chk_reportheader or chk_reportheader1. toFile
        /// gives it as a PDF, else the viewer shows it.
        /// </summary>
        public byte[] Print(bool toFile)
        {
            Collect();
            if (rows.Count == 0)
            {
                ControlsStyle.StatusBarStyle(form.PP, "اختر التقارير", true, 20, 850, 60, 488, 2000);
                return null;
            }
            var table = new DataTable();
            foreach (string column in new[] { "Report", "Description", "Component", "Value", "NormalRange" })
                table.Columns.Add(column);
            foreach (AccountsReportsControl row in VScroll.MyControl.OrderBy(r => form.chk_group.Checked ? ((AccountsReportsControl)r).report.ReportId : 0))
                table.Rows.Add(form.chk_group.Checked && definitions.TryGetValue(row.report.ReportId, out Classes.TReports definition) ? definition.TReportString : "",
                    row.report.dumptreportdesc, row.report.dumpcomponent?.TComponentString, row.report.ComponentValue, row.NormalText);
            string[] patient = header.getAccData();
            string[] names = { "Patient", "Age", "Gender", "Identity", "Date", "Doctor" };
            LocalReport report = form.report.LocalReport;
            report.ReportEmbeddedResource = "SelveLor.Reports.LabReport.rdlc";
            report.DataSources.Clear();
            report.DataSources.Add(new ReportDataSource("DataSet1", table));
            report.SetParameters(names.Select((name, i) => new ReportParameter(name, patient[i] ?? ""))
                .Concat(new[] { new ReportParameter("Header", form.chk_reportheader.Checked ? "1" : form.chk_reportheader1.Checked ? "2" : "0") }));
            if (toFile)
                return report.Render("PDF");
            form.report.RefreshReport();
            form.report.Visible = true;
            form.report.BringToFront();
            form.btn_Save.Enable = form.btn_New.Enable = form.btn_Upload.Enable = false;
            return null;
        }

        /// <summary>Sends the sheet's PDF to the files server as UserFiles\LabReports\GID.pdf.</summary>
        public void UploadingPDF()
        {
            byte[] pdf = Print(true);
            if (pdf == null)
                return;
            bool sent = FunctionsClass.SendFile(pdf, "UserFiles/LabReports" + Vars.DirPrefix + "/" + GID + ".pdf");
            ControlsStyle.StatusBarStyle(form.PP, sent ? "تم الرفع" : "لم ينجح الرفع", !sent, 20, 850, 60, 488, 2000);
        }
    }
}
