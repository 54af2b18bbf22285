/*
 * Keeps the day's police records of gold deals on one screen. ShowDay fills the grid with the
 * records of the day chosen in dtp_Date, and a click on a grid row passes its Id to Choose. Choose
 * loads that record into the field row and into the card's boxes. Save writes the boxes back into
 * row, inserting when its Id is 0 and updating otherwise. After a save or a delete, the grid is
 * refilled and the card is cleared with Choose(0). The report viewer shares the grid's rectangle
 * and covers it while shown, until Back or ShowDay hides it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SelveLor.Style;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Tables.Police
{
    /// <summary>
    /// The police record of the gold trade (table policereport): the day's rows, each a customer (name, identity,
    /// address, phone) and the items of the deal; a row chosen fills the card, "حفظ" adds or updates it, "حذف"
    /// deletes it; "تقرير" shows the rows between two days (AccountsClasses' GoldInvoices) in the report viewer.
    /// </summary>
    public class PoliceReport : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public DataGridView dgv = new DataGridView { Name = "dgv" };
        readonly DateTimePicker dtp_Date = new DateTimePicker { Name = "dtp_Date" }, dtp_To = new DateTimePicker { Name = "dtp_To" };
        readonly TextBox txt_Name = new TextBox { Name = "txt_Name" }, txt_Identity = new TextBox { Name = "txt_Identity" }, txt_Address = new TextBox { Name = "txt_Address" },
            txt_Phone = new TextBox { Name = "txt_Phone" }, txt_Items = new TextBox { Name = "txt_Items", Multiline = true };
        public ReportViewer report = new ReportViewer { Name = "report", Visible = false };
        /// <summary>
        /// The record in the card, replaced on every Choose. An Id of 0 marks one not yet saved,
        /// which makes Save insert rather than update and makes the delete button do nothing.
        /// </summary>
        Classes.PoliceReport row = new Classes.PoliceReport();

        public PoliceReport()
        {
            ControlsStyle.TitleLabel(PP, "تقرير الشرطة");
            ControlsStyle.DateTimePicker_LangProblem(dtp_Date);
            ControlsStyle.DateTimePicker_LangProblem(dtp_To);
            // Captions and boxes are paired by index, so both arrays must keep the same order and
            // the same length.
            string[] captions = { "اليوم (من)", "إلى", "الاسم", "رقم الهوية", "العنوان", "الهاتف", "الأصناف" };
            Control[] boxes = { dtp_Date, dtp_To, txt_Name, txt_Identity, txt_Address, txt_Phone, txt_Items };
            for (int i = 0; i < boxes.Length; i++)
            {
                PP.Controls.Add(new Label { Text = captions[i], Bounds = new Rectangle(750, 50 + i * 36, 120, 26), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
                // Rows are 36 pixels apart, starting at y 50. The seventh box (index 6, the items)
                // starts at 50 + 6 * 36 = 266 and is 90 high so it can hold several lines; the
                // others are 26 high.
                boxes[i].Bounds = new Rectangle(560, 50 + i * 36, 185, i == 6 ? 90 : 26);
                boxes[i].Font = ControlsStyle.coconFont[3];
                PP.Controls.Add(boxes[i]);
            }
            // Grid and viewer take the same rectangle; ShowReport brings the viewer to the front
            // over the grid.
            dgv.Bounds = report.Bounds = new Rectangle(20, 50, 530, 420);
            ControlsStyle.FormatDgv(dgv);
            // Cell 0 is the Id column that ShowDay adds first. Clicks on the header give RowIndex
            // -1 and are ignored.
            dgv.CellClick += (s, e) => { if (e.RowIndex >= 0) Choose(Convert.ToInt64(dgv.Rows[e.RowIndex].Cells[0].Value)); };
            // dtp_Date is both the day listed in the grid and the first day of the report range.
            dtp_Date.ValueChanged += (s, e) => ShowDay();
            PP.Controls.Add(dgv);
            PP.Controls.Add(report);
            CustomButton btn_New = new CustomButton { Name = "btn_New", labelText = "جديد", Icon = Properties.Resources.FunNew };
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = "حفظ", Icon = Properties.Resources.FunSave };
            CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", labelText = "حذف", Icon = Properties.Resources.DeleteIco };
            CustomButton btn_Report = new CustomButton { Name = "btn_Report", labelText = "تقرير", Icon = Properties.Resources.FunPrint };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_New.Click += (s, e) => Choose(0);
            btn_Save.Click += (s, e) => Save();
            btn_Delete.Click += (s, e) =>
            {
                // Nothing happens for an unsaved record, or when the confirmation panel returns
                // false.
                if (row.Id == 0 || !ScreenMessages.GetPanel("حذف", row.AccountString, true, true, false)) return;
                row.delete();
                ShowDay();
                Choose(0);
            };
            btn_Report.Click += (s, e) => ShowReport();
            // Back first hides a shown report; only a press while the report is hidden closes the
            // tab.
            btn_Back.Click += (s, e) => { if (report.Visible) report.Visible = false; else Welcome.StartForm.myHome.TabClose(false); };
            ControlsStyle.ArrangeButtonsNew(PP, 870, 485, 10, btn_New, btn_Save, btn_Delete, btn_Report, btn_Back);
            // Fills the grid once at start with the picker's initial day.
            ShowDay();
        }

        void ShowDay()
        {
            // Listing a day always hides the report so the refreshed grid is seen.
            report.Visible = false;
            DataTable rows = new DataTable();
            // Columns are added untyped, as text. Id must stay the first column for the cell click
            // to read it.
            foreach (string c in new[] { "Id", "الاسم", "رقم الهوية", "الهاتف", "الأصناف" }) rows.Columns.Add(c);
            // The day is passed as text in GlobalVars.DateOnlyFormat, so the picker's time of day
            // takes no part.
            foreach (Classes.PoliceReport r in Classes.PoliceReport.AllPoliceReport(dtp_Date.Value.ToString(GlobalVars.DateOnlyFormat)))
                rows.Rows.Add(r.Id, r.AccountString, r.Identity, r.PhoneNumber, r.Items);
            dgv.DataSource = rows;
        }

        /// <summary>The row of that id in the card; 0 a new one of the day.</summary>
        void Choose(long id)
        {
            row = new Classes.PoliceReport();
            // For id 0 the fresh object is kept as it is, so the boxes show its initial values and
            // the card is blank for a new record.
            if (id != 0) row.retreivePoliceReportTemplates(id);
            txt_Name.Text = row.AccountString;
            txt_Identity.Text = row.Identity;
            txt_Address.Text = row.Address;
            txt_Phone.Text = row.PhoneNumber;
            txt_Items.Text = row.Items;
        }

        void Save()
        {
            // Name and identity are both required; text of only spaces counts as empty, and
            // nothing is written.
            if (txt_Name.Text.Trim() == "" || txt_Identity.Text.Trim() == "")
            {
                ControlsStyle.StatusBarStyle(PP, "أدخل الاسم ورقم الهوية", true);
                return;
            }
            // Only a new record takes the picker's day. An edited record keeps its saved date even
            // while another day is shown.
            if (row.Id == 0) row.InvoiceDate = dtp_Date.Value;
            row.AccountString = txt_Name.Text.Trim();
            row.Identity = txt_Identity.Text.Trim();
            row.Address = txt_Address.Text.Trim();
            row.PhoneNumber = txt_Phone.Text.Trim();
            row.Items = txt_Items.Text.Trim();
            // After this the grid is reloaded and the card cleared, so a second press of Save
            // starts a new record instead of updating this one.
            if (row.Id == 0) row.insert(); else row.update();
            ShowDay();
            Choose(0);
        }

        void ShowReport()
        {
            // Reset clears the previous report, so the resource, data source and parameter below
            // start fresh on every press.
            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.PoliceReport.rdlc";
            report.LocalReport.DisplayName = "تقرير الشرطة";
            report.LocalReport.DataSources.Clear();
            // The name DataSet1 must match the dataset inside the embedded report. The rows run
            // from dtp_Date to dtp_To, both given as day strings.
            report.LocalReport.DataSources.Add(new ReportDataSource("DataSet1",
                Classes.PoliceReport.GoldInvoices(dtp_Date.Value.ToString(GlobalVars.DateOnlyFormat), dtp_To.Value.ToString(GlobalVars.DateOnlyFormat))));
            // Passes the family name of the first font in ControlsStyle.coconFont so the report
            // prints in it.
            report.LocalReport.SetParameters(new[] { new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name) }.ToList());
            report.Visible = true;
            report.BringToFront();
            report.RefreshReport();
        }
    }
}
