/*
 * Shows orders in a grid, filtered by a date range and a type combo, and prints the selected rows
 * as a report. Both date pickers and the combo are wired to txt_Date1_ValueChanged, so any filter
 * change runs FillData, which swaps the dates if reversed and rebinds the grid. Each rebind raises
 * DataSourceChanged, which reapplies the saved column layout stored under dgvname. Printing copies
 * the selected rows into a table for the report viewer, and Back hides that viewer before it will
 * close the tab.
 */
using SelveLor.Classes;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static SelveLor.Style.ControlsStyle;

namespace SelveLor.Orders
{
    public partial class OrderPreparing : Form
    {
        public Panel PP;
        private Style.CustomButton btn_Back;
        private Label LLL;
        private Panel P1;
        private DataGridView dgv;
        /// <summary>
        /// Key used both to load the saved column layout and to store it again when the tab closes.
        /// </summary>
        private string dgvname = "OrderPreparing";
        private Style.CustomButton btn_Print;
        private Microsoft.Reporting.WinForms.ReportViewer Report_InvoiceAll;
        private Label label27;
        private DateTimePicker txt_Date2;
        private Label label23;
        private DateTimePicker txt_Date1;
        private Label label1;
        private ComboBox cmb_type;
        /// <summary>
        /// Starts true so that FillData ignores the change events raised while the constructor sets
        /// the pickers and the combo; it is cleared just before the single explicit load.
        /// </summary>
        private bool LoadData = true;
        Dictionary<int, List<string>> ListDic = new Dictionary<int, List<string>>();

        public OrderPreparing()
        {
            InitializeComponent();

            PanelBackground(PP, 0, 4);
            PanelBackground(P1, 1, 4);
            HeaderLabelStyle(LLL, P1);

            FormatDgv(dgv, false, false, false, true, 1, false, RightToLeft.Yes);

            DateTimePicker_LangProblem(txt_Date1, "Date");
            DateTimePicker_LangProblem(txt_Date2, "Date");
            // Moves the start picker back one year, so the first query covers the year up to the
            // end picker's value.
            txt_Date1.Value = txt_Date1.Value.AddYears(-1);
            // Makes the hidden report viewer as large as the grid panel, so it covers that area
            // when shown.
            Report_InvoiceAll.Size = P1.Size;

            // The selected index is passed straight to the query as the type filter, so the
            // combo's item order must match what Orders.OrderPreparing expects.
            cmb_type.SelectedIndex = 1;


            LoadData = false;
            FillData();
        }
        void FillData()
        {
            if (LoadData) return;
            string FromDate;
            string ToDate;
            FromDate = txt_Date1.Value.Date.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);
            ToDate = txt_Date2.Value.Date.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);
            // The pickers are not kept in order, so the range is normalised here: if the start is
            // later than the end, the two strings are exchanged and the query still gets an
            // ascending range.
            if (txt_Date1.Value.Date > txt_Date2.Value.Date)
            {
                string Temp = FromDate;
                FromDate = ToDate;
                ToDate = Temp;
            }

            dgv.DataSource = Classes.Orders.OrderPreparing(cmb_type.SelectedIndex, FromDate, ToDate);

        }

        private void dgv_DataSourceChanged(object sender, EventArgs e)
        {
            // Only for languageID 2 is the grid given the form's own direction; otherwise it keeps
            // the direction set in the constructor.
            if (GlobalVars.languageID == 2)
                dgv.RightToLeft = RightToLeft;
            FormatDGVColumnsNew(dgv, DgvFormat.retreive(dgvname));
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            // Back works in two steps: the first press only leaves the report view, and a second
            // press saves the grid layout and closes the tab.
            if (Report_InvoiceAll.Visible == true)
            {
                Report_InvoiceAll.Visible = false;
                LLL.Visible = true;
                return;
            }

            StoreDgvStyle(dgv, DgvFormat.retreive(dgvname));
            StartForm.myHome.TabClose(false, null);
        }

        private void btn_Print_Click(object sender, EventArgs e)
        {
            // The report reads eight generic columns C1 to C8 from a data source named "DS". The
            // cell names used below must match the column names returned by the query.
            DataTable ds = new DataTable();
            ds.Columns.Add("C1");
            ds.Columns.Add("C2");
            ds.Columns.Add("C3");
            ds.Columns.Add("C4");
            ds.Columns.Add("C5");
            ds.Columns.Add("C6");
            ds.Columns.Add("C7");
            ds.Columns.Add("C8");
            // Only selected rows are printed, in the order of the SelectedRows collection. Nothing
            // selected leaves the table empty.
            for (int i = 0; i < dgv.SelectedRows.Count; i++)
            {
                ds.Rows.Add(
                    dgv.SelectedRows[i].Cells["رقم الطلبية"].Value.ToString(),
                    dgv.SelectedRows[i].Cells["التاريخ"].Value.ToString(),
                    dgv.SelectedRows[i].Cells["اسم الزبون"].Value.ToString(),
                    dgv.SelectedRows[i].Cells["الباركود"].Value.ToString(),
                    dgv.SelectedRows[i].Cells["اللون"].Value.ToString(),
                    dgv.SelectedRows[i].Cells["النمر"].Value.ToString(),
                    dgv.SelectedRows[i].Cells["الكمية"].Value.ToString(),
                    dgv.SelectedRows[i].Cells["م. كمية"].Value.ToString());
            }
            if (ds.Rows.Count == 0)
            {
                LLL.Visible = true;
                Report_InvoiceAll.Visible = false;

                // With no selected rows the report stays hidden and a status message is shown
                // instead.
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true, 20, 850, 60, 488, 2000, false, null, true);
            }
            else
            {
                LLL.Visible = false;
                // Reset clears the previous report definition before the embedded one is loaded
                // and the parameters are set again.
                Report_InvoiceAll.Reset();

                Report_InvoiceAll.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.OrderShoesPreparingReport.rdlc";

                List<ReportParameter> paramz = new List<ReportParameter>();
                // The header and footer images are fetched over HTTP from the files host and port,
                // which is why external images are enabled below.
                paramz.Add(new ReportParameter("Image1URL", $"http://{Classes.Database.GlobalVars.filesHost}:{Global.Vars.HTTPPORT}/cover.png"));
                paramz.Add(new ReportParameter("Image2URL", $"http://{Classes.Database.GlobalVars.filesHost}:{Global.Vars.HTTPPORT}/footer.png"));
                paramz.Add(new ReportParameter("W_ReportTitle", "تقرير إجمالي"));
                paramz.Add(new ReportParameter("P_FontName", SelveLor.Style.ControlsStyle.coconFont[0].FontFamily.Name.ToString()));

                ReportDataSource rdc = new ReportDataSource("DS", ds);

                Report_InvoiceAll.Visible = true;
                Report_InvoiceAll.LocalReport.DataSources.Clear();
                Report_InvoiceAll.LocalReport.DataSources.Add(rdc);
                Report_InvoiceAll.LocalReport.DisplayName = "تقرير إجمالي";
                Report_InvoiceAll.LocalReport.EnableExternalImages = true;
                Report_InvoiceAll.LocalReport.SetParameters(paramz);

                Report_InvoiceAll.RefreshReport();
                Report_InvoiceAll.BringToFront();
            }
        }

        private void dgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only header-row presses (RowIndex -1) reach the shared helper. Presses on data rows
            // are ignored here.
            if (e.RowIndex == -1)
                DgvCellMouseDownClicked(e, dgv, dgvname, true, "");
        }

        private void txt_Date1_ValueChanged(object sender, EventArgs e)
        {
            FillData();
        }

        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Takes the first column of the double-clicked row as the order id for the edit tab.
            // A header double-click does nothing.
            if (e.RowIndex < 0) return;
            GlobalVars.idParameter = dgv.Rows[e.RowIndex].Cells[0].Value.ToString();

            StartForm.myHome.TabMethod("new", "OrdersEdit", Global.Functions.getLangStr("OrderEdit", ""));
        }
    }
}
