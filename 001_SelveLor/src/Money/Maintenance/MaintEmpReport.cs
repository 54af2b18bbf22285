/*
 * Shows maintenance report data for all employees or for one employee over a date range, rendered
 * into a ReportViewer. The constructor sets a default range of the month up to GlobalVars.NowDate.
 * The first paint of PP styles the controls, attaches an A_Searcher to the employee text box and
 * id label, and builds the first report. RefreshReport reads the id from lbl_AccId and the range
 * from the two pickers. It picks one of two embedded RDLC reports, fills a DataTable through
 * Classes.Maintenance, and shows either the viewer or the P2 message panel when no rows come back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;

namespace SelveLor.Money.Maintenance
{
    public class MaintEmpReport : Form
    {
        public Panel PP;

        private Panel P1;

        private CustomButton btn_Back;

        private CustomButton btn_Preview;

        private TextBox txt_EmpString;

        private Label label1;

        private DateTimePicker dateTimePicker1;

        private Label lbl_AccId;

        private DateTimePicker dateTimePicker2;

        private Panel P2;

        private Label label4;

        private ReportViewer Many_One_Employee_Report;

        /// <summary>
        /// Paint fires many times, so this flag keeps the one-time setup in PP_Paint from
        /// repeating.
        /// </summary>
        private bool isNotFirstTime = false;

        private Button PRINTCLK;

        private IContainer components = null;

        public MaintEmpReport()
        {
            InitializeComponent();
            this.dateTimePicker1.Value = GlobalVars.NowDate.AddMonths(-1);
            this.dateTimePicker2.Value = GlobalVars.NowDate;
        }

        private void MaintEmpReport_Load(object sender, EventArgs e)
        {
            this.Many_One_Employee_Report.RefreshReport();
        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            // The flag is set before the work, so any paint raised during setup skips this block.
            if (!this.isNotFirstTime)
            {
                this.isNotFirstTime = true;
                this.PP.BackColor = ControlsStyle.getColor(0, 0);
                ControlsStyle.PanelBackground(this.P1, 1, 4);
                ControlsStyle.DateTimePicker_LangProblem(this.dateTimePicker1, "StartDate");
                ControlsStyle.DateTimePicker_LangProblem(this.dateTimePicker2, "EndDate");
                this.label4.Font = ControlsStyle.coconFont[12];
                // Replaces the 100x100 designer size with the full content width.
                this.Many_One_Employee_Report.Size = new Size(850, 427);
                // Receives txt_EmpString and lbl_AccId, the same controls RefreshReport reads for
                // the title and the employee id.
                new A_Searcher(this.P1, this.PP, this.txt_EmpString, this.lbl_AccId, this.lbl_AccId, this.dateTimePicker1, "Employee", 4, 4, 0, sit_DropDown: false, St_Store: false, st_isAccId: true, st_Barcode: false, null, null, null, null);
                // The first report is built only after the styling above has been applied.
                this.RefreshReport();
            }
        }

        private void RefreshReport()
        {
            // Both branches re-show the message panel when their table is empty, so it starts
            // hidden on every refresh.
            this.P2.Visible = false;
            long r = 0L;
            // TryParse leaves r at 0 for empty or non-numeric text, so no selected employee means
            // the all-employees report.
            long.TryParse(this.lbl_AccId.Text, out r);
            var startdate = dateTimePicker1.Value.Date.ToString(GlobalVars.DateOnlyFormat);
            var enddate = dateTimePicker2.Value.Date.ToString(GlobalVars.DateOnlyFormat);

            // Reversed ranges are accepted by swapping the formatted strings. For example, a start
            // picker on day 10 and an end picker on day 5 send 5..10 to the query.
            if (dateTimePicker1.Value.Date > dateTimePicker2.Value.Date)
            {
                var c = startdate;
                startdate = enddate;
                enddate = c;
            }
            double SumAll = 0;
            if (r == 0L)
            {
                // Reset clears the viewer's loaded definition before switching to the other RDLC,
                // since both branches share one viewer.
                Many_One_Employee_Report.Reset();
                Many_One_Employee_Report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Maint_All_Emp_Report.rdlc";
                string reportTitle = "تقرير الموظفين";

                // Columns C1..C4 are the fields the all-employees report binds to. The Maintenance
                // call fills D1 and returns the total shown as D_SumAll.
                DataTable D1 = new DataTable();
                D1.Columns.Add("C1");
                D1.Columns.Add("C2");
                D1.Columns.Add("C3");
                D1.Columns.Add("C4");


                SumAll = new Classes.Maintenance().AllMaintenanceAllEmplReport(D1, startdate, enddate);

                // With no rows, the viewer is hidden and P2 shows its "nothing to display" label.
                if (D1.Rows.Count == 0)
                {
                    this.Many_One_Employee_Report.Visible = false;
                    this.P2.Visible = true;
                }
                else
                {
                    this.Many_One_Employee_Report.Visible = true;
                    // "DS1" must match the dataset name inside the RDLC, or the report finds no
                    // data.
                    ReportDataSource dataSource = new ReportDataSource("DS1", D1);
                    this.Many_One_Employee_Report.LocalReport.DisplayName = reportTitle;
                    this.Many_One_Employee_Report.LocalReport.DataSources.Clear();
                    this.Many_One_Employee_Report.LocalReport.DataSources.Add(dataSource);
                    // Needed because the two image parameters are HTTP URLs for cover.png and
                    // footer.png on filesHost at Vars.HTTPPORT.
                    this.Many_One_Employee_Report.LocalReport.EnableExternalImages = true;
                    // SumAll is formatted with one decimal, so 1234.56 becomes "1234.6".
                    ReportParameter[] parameter = new ReportParameter[]
                    {
                    new ReportParameter("W_ReportTitle", reportTitle),
                    new ReportParameter("D_SumAll", SumAll.ToString("0.0")),
                    new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT +"/cover.png"),
                    new ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT +"/footer.png"),
                    new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()),
};
                    Many_One_Employee_Report.LocalReport.SetParameters(parameter);

                    this.Many_One_Employee_Report.RefreshReport();
                }
            }
            else
            {
                Many_One_Employee_Report.Reset();
                Many_One_Employee_Report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Maint_One_Emp_Report.rdlc";
                // In this branch the title is the employee name currently in the text box.
                string reportTitle = this.txt_EmpString.Text;

                // The one-employee report binds five columns, C1..C5, one more than the
                // all-employees layout.
                DataTable D1 = new DataTable();
                D1.Columns.Add("C1");
                D1.Columns.Add("C2");
                D1.Columns.Add("C3");
                D1.Columns.Add("C4");
                D1.Columns.Add("C5");

                // The parsed id is passed back as a string, along with the possibly swapped dates.
                SumAll = new Classes.Maintenance().AllMaintenanceOneEmplReport(D1, r.ToString(), startdate, enddate);

                if (D1.Rows.Count == 0)
                {
                    this.Many_One_Employee_Report.Visible = false;
                    this.P2.Visible = true;
                }
                else
                {
                    this.Many_One_Employee_Report.Visible = true;
                    ReportDataSource dataSource = new ReportDataSource("DS1", D1);
                    this.Many_One_Employee_Report.LocalReport.DisplayName = reportTitle;
                    this.Many_One_Employee_Report.LocalReport.DataSources.Clear();
                    this.Many_One_Employee_Report.LocalReport.DataSources.Add(dataSource);
                    this.Many_One_Employee_Report.LocalReport.EnableExternalImages = true;
                    ReportParameter[] parameter = new ReportParameter[]
                    {
                        new ReportParameter("W_ReportTitle", reportTitle),
                        new ReportParameter("D_SumAll", SumAll.ToString("0.0")),
                        new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT +"/cover.png"),
                        new ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT +"/footer.png"),
                        new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()),
                    };
                    Many_One_Employee_Report.LocalReport.SetParameters(parameter);
                    this.Many_One_Employee_Report.RefreshReport();

                }
            }



        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            // The form is hosted as a tab of StartForm.myHome, so going back closes that tab
            // rather than the form.
            StartForm.myHome.TabClose(false, null);
        }

        private void btn_Preview_Click(object sender, EventArgs e)
        {
            // Both btn_Preview and the zero-sized PRINTCLK button route here, so clicking either
            // rebuilds the report from the current inputs.
            this.btn_Preview.Focus();
            this.RefreshReport();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.PRINTCLK = new System.Windows.Forms.Button();
            this.Many_One_Employee_Report = new Microsoft.Reporting.WinForms.ReportViewer();
            this.P2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.lbl_AccId = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.txt_EmpString = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_Preview = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P2.SuspendLayout();
            this.P1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.AccessibleDescription = "MaintEmpReport";
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.PRINTCLK);
            this.PP.Controls.Add(this.Many_One_Employee_Report);
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.P1);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // PRINTCLK
            // 
            this.PRINTCLK.Location = new System.Drawing.Point(0, 0);
            this.PRINTCLK.Name = "PRINTCLK";
            this.PRINTCLK.Size = new System.Drawing.Size(0, 0);
            this.PRINTCLK.TabIndex = 114;
            this.PRINTCLK.UseVisualStyleBackColor = true;
            this.PRINTCLK.Click += new System.EventHandler(this.btn_Preview_Click);
            // 
            // Many_One_Employee_Report
            // 
            this.Many_One_Employee_Report.DocumentMapWidth = 98;
            this.Many_One_Employee_Report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Maint_One_Emp_Report.rdlc";
            this.Many_One_Employee_Report.Location = new System.Drawing.Point(20, 120);
            this.Many_One_Employee_Report.Name = "Many_One_Employee_Report";
            this.Many_One_Employee_Report.Size = new System.Drawing.Size(100, 100);
            this.Many_One_Employee_Report.TabIndex = 12;
            this.Many_One_Employee_Report.Visible = false;
            this.Many_One_Employee_Report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.FullPage;
            // 
            // P2
            // 
            this.P2.Controls.Add(this.label4);
            this.P2.Location = new System.Drawing.Point(20, 271);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(850, 146);
            this.P2.TabIndex = 11;
            this.P2.Visible = false;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label4.Location = new System.Drawing.Point(246, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(357, 70);
            this.label4.TabIndex = 9;
            this.label4.Text = "لا يوجد شيء لعرضه";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.dateTimePicker2);
            this.P1.Controls.Add(this.lbl_AccId);
            this.P1.Controls.Add(this.dateTimePicker1);
            this.P1.Controls.Add(this.txt_EmpString);
            this.P1.Controls.Add(this.label1);
            this.P1.Controls.Add(this.btn_Preview);
            this.P1.Controls.Add(this.btn_Back);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 80);
            this.P1.TabIndex = 0;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(166, 35);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(120, 20);
            this.dateTimePicker2.TabIndex = 7;
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.Location = new System.Drawing.Point(635, 15);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new System.Drawing.Size(70, 20);
            this.lbl_AccId.TabIndex = 6;
            this.lbl_AccId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(306, 35);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(120, 20);
            this.dateTimePicker1.TabIndex = 4;
            // 
            // txt_EmpString
            // 
            this.txt_EmpString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_EmpString.Location = new System.Drawing.Point(635, 36);
            this.txt_EmpString.Name = "txt_EmpString";
            this.txt_EmpString.Size = new System.Drawing.Size(198, 20);
            this.txt_EmpString.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(681, 15);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(152, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "اسم الموظف";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btn_Preview
            // 
            this.btn_Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Preview.color = 0;
            this.btn_Preview.Enable = true;
            this.btn_Preview.Icon = global::SelveLor.Properties.Resources.FunSearch;
            this.btn_Preview.labelText = "عرض";
            this.btn_Preview.Location = new System.Drawing.Point(82, 10);
            this.btn_Preview.Name = "btn_Preview";
            this.btn_Preview.Size = new System.Drawing.Size(60, 60);
            this.btn_Preview.TabIndex = 1;
            this.btn_Preview.Click += new System.EventHandler(this.btn_Preview_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = 0;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(12, 10);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 0;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // MaintEmpReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(919, 611);
            this.Controls.Add(this.PP);
            this.Name = "MaintEmpReport";
            this.Text = "MaintEmpReport";
            this.Load += new System.EventHandler(this.MaintEmpReport_Load);
            this.PP.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
