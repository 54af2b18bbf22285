/*
 * Shows invoices whose money falls in a chosen date range in an editable grid and writes each
 * row's closed flag back when Save is pressed. Either date picker changing calls LoadData, which
 * refills the grid, so the constructor's move of the start date also triggers the first load. Save
 * walks the grid rows and, per row, records the invoice as closed or removes its closed record. A
 * print handler renders an employee report into the hidden ReportViewer, placed over the grid
 * panel.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static SelveLor.Global.Functions;

namespace SelveLor.Orders
{
    public partial class CloseInvoices : Form
    {
        public Panel PP;
        private ReportViewer report;
        private Panel P1;
        private DataGridView dgv;
        private Label LLL;
        private Label LDate2;
        private Label LDate1;
        private DateTimePicker date1;
        private DateTimePicker date2;
        
        private ComboBox cmb_type;
        
        
        
        
        
        private Style.CustomButton btn_Save;
        private Panel P2;
        
        private TextBox txt_val;
        private Label label3;
        private TextBox txt_dof;
        private Label label2;
        private TextBox txt_rem;
        private Label label1;
        
        private Style.CustomButton btn_Back;

        public CloseInvoices()
        {
            InitializeComponent();
            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.PanelBackground(P2, 1, 4);
            ControlsStyle.HeaderLabelStyle(LLL, P1);

            ControlsStyle.DateTimePicker_LangProblem(date1, "Date");
            ControlsStyle.DateTimePicker_LangProblem(date2, "Date");
            ControlsStyle.FormatDgv(dgv, true, false, false, true, 1, false, RightToLeft.Yes);
            LDate1.Text = getLangStr("FromDate", "");
            LDate2.Text = getLangStr("ToDate", "");

            // date1 is already wired to date1_ValueChanged by InitializeComponent, so this
            // assignment runs LoadData and the first view spans one month back up to date2's
            // value.
            date1.Value = date1.Value.AddMonths(-1);
        }

        private void LoadData()
        {

            string date1str = date1.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            string date2str = date2.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            DataTable dt;
            // Reversed picks are swapped rather than rejected: choosing the 10th as start and the
            // 1st as end queries the 1st through the 10th.
            if (date1.Value > date2.Value)
            {
                string datex = date2str;
                date2str = date1str;
                date1str = datex;
            }

            dt = Invoices.AllInvoiceMoneytoClose(date1str, date2str);
           
            dgv.DataSource = dt;
            // These indexers assume the returned table has at least five columns; fewer would
            // throw here.
            dgv.Columns[0].FillWeight = 1;
            dgv.Columns[1].FillWeight = 4;
            dgv.Columns[2].FillWeight = 1;
            dgv.Columns[3].FillWeight = 3;
            dgv.Columns[4].FillWeight = 1;
            // The loop stops one short, so only the last column remains editable, which leaves
            // room for user input such as the closed flag Save reads.
            for (int i = 0; i < dgv.ColumnCount - 1; i++)
                dgv.Columns[i].ReadOnly = true;
        }

        private void dgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row or column index -1 means a header was pressed, so those clicks are ignored.
            if (e.RowIndex == -1 || e.ColumnIndex == -1) { return; }
            
        }

        private void date1_ValueChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void cmb_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void btn_Print_Click(object sender, EventArgs e)
        {
            string date1str = date1.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            string date2str = date2.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);

            DataTable dt = SelveLor.Classes.InvoiceEmployee.AllEmployeeInvoiceDt(date1str, date2str, "");
            // With no rows, a status message is shown for 2000 ms and the report stays hidden.
            if (dt.Rows.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true, 20, 850, 60, 488, 2000, false);
                return;
            }
            // The first two headers come from getLangStr and the third is fixed text; renaming
            // them to C1, C2 and C3 gives the report fixed field names whatever the language.
            dt.Columns[getLangStr("EmployeeNumber","")].ColumnName = "C1";
            dt.Columns[getLangStr("Employee", "")].ColumnName = "C2";
            dt.Columns["النقاط"].ColumnName = "C3";
            report.Visible = true;
            LLL.Visible = false;
            report.BringToFront();
            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.EmployeePointsReport.rdlc";

            // The viewer is moved over P1 and brought to the front, so it covers the grid rather
            // than sitting at its designer size.
            report.Left = P1.Left;
            report.Top = P1.Top;
            report.Width = P1.Width;
            report.Height = 455;
            report.LocalReport.DisplayName = "تقرير الموظفين";
            report.LocalReport.EnableExternalImages = true;

            List<ReportParameter> paramz = new List<ReportParameter>();
            paramz.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            paramz.Add(new ReportParameter("W_ReportTitle", "تقرير الموظفين"));
            paramz.Add(new ReportParameter("P_Image1URL", "http://" + GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/cover.png"));
            paramz.Add(new ReportParameter("P_Image2URL", "http://" + GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/footer.png"));
            paramz.Add(new ReportParameter("Date", date1str));
            // Unlike LoadData, this handler does not swap reversed dates; the parameter named
            // date1 receives the end date.
            paramz.Add(new ReportParameter("date1", date2str));


            report.LocalReport.DataSources.Clear();
            report.LocalReport.DataSources.Add(new ReportDataSource("DS", dt));
            report.LocalReport.SetParameters(paramz);
            report.RefreshReport();
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabClose();
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits any cell still being edited so a just-toggled checkbox is in the cell
                // value before it is read.
                dgv.EndEdit();
                // One Closed instance is reused for every row, so fields not reassigned keep the
                // previous row's values.
                SelveLor.Classes.Closed cl = new SelveLor.Classes.Closed();
                for (int i = 0; i < dgv.RowCount; i++)
                {
                    cl.MyId = long.Parse(dgv.Rows[i].Cells[0].Value.ToString());
                    cl.MyType = "Invoice";
                    // A null cell skips the assignment: if row 2 was closed and row 3's cell is
                    // null, row 3 is also replaced as closed.
                    if (dgv.Rows[i].Cells["مغلق"].Value != null)
                        cl.isClosed = (bool)dgv.Rows[i].Cells["مغلق"].Value;
                    if (cl.isClosed) cl.Replace();
                    else cl.delete();
                }
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, 20, 850, 60, 488, 2000, false);

            }
            catch
            {
                // Any exception, such as an empty id cell, lands here; rows already replaced or
                // deleted before it are not rolled back.
                ControlsStyle.StatusBarStyle(PP, "حاول لاحقاً", true, 20, 850, 60, 488, 2000, false);
            }
        }
    }
}
