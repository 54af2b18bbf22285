/*
 * Shows invoice money amounts for a date range chosen with two pickers, totals three of the grid's
 * columns into text boxes below it, and can render a report over the grid. InitializeComponent
 * wires both pickers to date1_ValueChanged, so any date change runs LoadData. LoadData asks
 * Invoices.AllInvoiceMoney for rows and then recomputes the totals. The print handler takes a
 * separate path: it queries InvoiceEmployee.AllEmployeeInvoiceDt for the same range and feeds that
 * table to the embedded report.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Properties;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SelveLor.Orders
{
    public class InvoicesMoney : Form
    {
        public Panel PP;
        ReportViewer report;
        Panel P1;
        DataGridView dgv;
        Label LLL, LDate2, LDate1;
        DateTimePicker date1, date2;
        ComboBox cmb_type;
        Style.CustomButton btn_Back;
        Panel P2;
        TextBox txt_val,txt_dof,txt_rem;
        Label label3,label2,label1;
        private System.ComponentModel.IContainer components = null;
        public InvoicesMoney()
        {
            InitializeComponent();

            #region
            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.PanelBackground(P2, 1, 4);
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            ControlsStyle.DateTimePicker_LangProblem(date1, "Date");
            ControlsStyle.DateTimePicker_LangProblem(date2, "Date");
            ControlsStyle.FormatDgv(dgv, false, false, false, true, 1, false, RightToLeft.Yes);

            #endregion
            LDate1.Text = Functions.getLangStr("FromDate");
            LDate2.Text = Functions.getLangStr("ToDate");

            // The handler is already wired at this point, so this assignment raises ValueChanged
            // and fills the grid with the month ending at date2's default value, which is the
            // current date.
            date1.Value = date1.Value.AddMonths(-1);
        }
        void LoadData()
        {
            string D1 = date1.Value.ToString(GlobalVars.DateOnlyFormat);
            string D2 = date2.Value.ToString(GlobalVars.DateOnlyFormat);
            // Swaps the strings when the start date is later than the end date, so the query
            // always receives the earlier date first.
            if (date1.Value > date2.Value)
            {
                string DD = D2;
                D2 = D1;
                D1 = DD;
            }

            dgv.DataSource = Invoices.AllInvoiceMoney(D1, D2);
            // Columns are addressed by position, so the result must have at least six columns. The
            // weights 1,4,1,1,1,3 give column 1 a share of 4/11 of the fill width.
            dgv.Columns[0].FillWeight = 1;
            dgv.Columns[1].FillWeight = 4;
            dgv.Columns[2].FillWeight = 1;
            dgv.Columns[3].FillWeight = 1;
            dgv.Columns[4].FillWeight = 1;
            dgv.Columns[5].FillWeight = 3;
            double val = 0, dof = 0, rem = 0;
            // Cells are read by their Arabic header names. A null cell value throws on ToString,
            // and text that is not a number throws in double.Parse.
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                val += double.Parse(dgv.Rows[i].Cells["القيمة"].Value.ToString());
                dof += double.Parse(dgv.Rows[i].Cells["الدفعة"].Value.ToString());
                rem += double.Parse(dgv.Rows[i].Cells["المتبقي"].Value.ToString());
            }
            // The "0.0" format keeps one decimal, so a total of 12.345 is shown as 12.3.
            txt_val.Text = val.ToString("0.0");
            txt_dof.Text = dof.ToString("0.0");
            txt_rem.Text = rem.ToString("0.0");
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabClose(true);
        }

        private void dgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header and row-header clicks carry index -1 and return here. No other action follows
            // for any cell.
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
                return;
        }

        /// <summary>
        /// Both date pickers share this handler.
        /// </summary>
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
            string D1 = date1.Value.ToString(GlobalVars.DateOnlyFormat);
            string D2 = date2.Value.ToString(GlobalVars.DateOnlyFormat);
            DataTable dt = InvoiceEmployee.AllEmployeeInvoiceDt(D1, D2, "");
            // With no rows, a status message is shown and the report is left unchanged.
            if (dt.Rows.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true, 20, 850, 60, 488, 2000, false, null, true);
                return;
            }

            // The first two source column names come from the language table, so they must match
            // the names this query returns in the current language. The third name is fixed.
            dt.Columns[Functions.getLangStr("EmployeeNumber")].ColumnName = "C1";
            dt.Columns[Functions.getLangStr("Employee")].ColumnName = "C2";
            dt.Columns["النقاط"].ColumnName = "C3";

            // The viewer is placed over P1 with P1's left, top and width, and the header label is
            // hidden.
            report.Visible = true;
            LLL.Visible = false;
            report.BringToFront();
            // Reset comes before the embedded resource is set, so each print starts from a fresh
            // report definition.
            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.EmployeePointsReport.rdlc";
            report.Left = P1.Left;
            report.Top = P1.Top;
            report.Width = P1.Width;
            report.Height = 455;
            report.LocalReport.DisplayName = "تقرير الموظفين";
            report.LocalReport.EnableExternalImages = true;
            List<ReportParameter> parameters1 = new List<ReportParameter>();
            parameters1.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            parameters1.Add(new ReportParameter("W_ReportTitle", "تقرير الموظفين"));
            // The image URLs are built from the configured file host and HTTP port.
            parameters1.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/cover.png"));
            parameters1.Add(new ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/footer.png"));
            parameters1.Add(new ReportParameter("Date", D1));
            parameters1.Add(new ReportParameter("date1", D2));
            
            // Clearing first stops repeated prints from piling up data sources.
            report.LocalReport.DataSources.Clear();
            report.LocalReport.DataSources.Add(new ReportDataSource("DS", dt));
            report.LocalReport.SetParameters(parameters1);
            report.RefreshReport();
        }

        #region Designer
        /// <summary>
        /// Disposes the designer container only when called with disposing true, then runs the base
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_rem = new System.Windows.Forms.TextBox();
            this.txt_dof = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_val = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.P2 = new System.Windows.Forms.Panel();
            this.LLL = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.cmb_type = new System.Windows.Forms.ComboBox();
            this.LDate2 = new System.Windows.Forms.Label();
            this.LDate1 = new System.Windows.Forms.Label();
            this.date1 = new System.Windows.Forms.DateTimePicker();
            this.date2 = new System.Windows.Forms.DateTimePicker();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.report = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.P2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.report);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(38, 3);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(119, 20);
            this.label1.TabIndex = 15;
            this.label1.Text = "المتبقي";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_rem
            // 
            this.txt_rem.Location = new System.Drawing.Point(38, 26);
            this.txt_rem.Name = "txt_rem";
            this.txt_rem.Size = new System.Drawing.Size(116, 20);
            this.txt_rem.TabIndex = 70;
            this.txt_rem.Text = "0.0";
            this.txt_rem.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_dof
            // 
            this.txt_dof.Location = new System.Drawing.Point(158, 26);
            this.txt_dof.Name = "txt_dof";
            this.txt_dof.Size = new System.Drawing.Size(116, 20);
            this.txt_dof.TabIndex = 72;
            this.txt_dof.Text = "0.0";
            this.txt_dof.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(158, 3);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label2.Size = new System.Drawing.Size(119, 20);
            this.label2.TabIndex = 71;
            this.label2.Text = "الدفعة";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_val
            // 
            this.txt_val.Location = new System.Drawing.Point(278, 26);
            this.txt_val.Name = "txt_val";
            this.txt_val.Size = new System.Drawing.Size(116, 20);
            this.txt_val.TabIndex = 74;
            this.txt_val.Text = "0.0";
            this.txt_val.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(278, 3);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label3.Size = new System.Drawing.Size(119, 20);
            this.label3.TabIndex = 73;
            this.label3.Text = "القيمة";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P2
            // 
            this.P2.Controls.Add(this.txt_val);
            this.P2.Controls.Add(this.label3);
            this.P2.Controls.Add(this.txt_dof);
            this.P2.Controls.Add(this.label2);
            this.P2.Controls.Add(this.txt_rem);
            this.P2.Controls.Add(this.label1);
            this.P2.Location = new System.Drawing.Point(20, 488);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(434, 60);
            this.P2.TabIndex = 69;
            // 
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(335, 7);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(260, 20);
            this.LLL.TabIndex = 68;
            this.LLL.Text = "الفواتير";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.cmb_type);
            this.P1.Controls.Add(this.LDate2);
            this.P1.Controls.Add(this.LDate1);
            this.P1.Controls.Add(this.date1);
            this.P1.Controls.Add(this.date2);
            this.P1.Controls.Add(this.dgv);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 452);
            this.P1.TabIndex = 67;
            // 
            // cmb_type
            // 
            this.cmb_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_type.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_type.FormattingEnabled = true;
            this.cmb_type.Items.AddRange(new object[] {
            "الفواتير",
            "الحجوزات"});
            this.cmb_type.Location = new System.Drawing.Point(20, 50);
            this.cmb_type.Name = "cmb_type";
            this.cmb_type.Size = new System.Drawing.Size(121, 21);
            this.cmb_type.TabIndex = 15;
            this.cmb_type.Visible = false;
            // 
            // LDate2
            // 
            this.LDate2.Location = new System.Drawing.Point(578, 27);
            this.LDate2.Name = "LDate2";
            this.LDate2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LDate2.Size = new System.Drawing.Size(120, 20);
            this.LDate2.TabIndex = 14;
            this.LDate2.Text = "تاريخ النهاية";
            this.LDate2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // LDate1
            // 
            this.LDate1.Location = new System.Drawing.Point(710, 28);
            this.LDate1.Name = "LDate1";
            this.LDate1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LDate1.Size = new System.Drawing.Size(120, 20);
            this.LDate1.TabIndex = 13;
            this.LDate1.Text = "تاريخ البداية";
            this.LDate1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // date1
            // 
            this.date1.CustomFormat = "yyyy-MM-dd";
            this.date1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date1.Location = new System.Drawing.Point(710, 50);
            this.date1.Name = "date1";
            this.date1.Size = new System.Drawing.Size(120, 20);
            this.date1.TabIndex = 11;
            this.date1.ValueChanged += new System.EventHandler(this.date1_ValueChanged);
            // 
            // date2
            // 
            this.date2.CustomFormat = "yyyy-MM-dd";
            this.date2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date2.Location = new System.Drawing.Point(578, 50);
            this.date2.Name = "date2";
            this.date2.Size = new System.Drawing.Size(120, 20);
            this.date2.TabIndex = 12;
            this.date2.ValueChanged += new System.EventHandler(this.date1_ValueChanged);
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(20, 87);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(810, 345);
            this.dgv.TabIndex = 0;
            this.dgv.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_CellMouseDown);
            // 
            // report
            // 
            this.report.DocumentMapWidth = 42;
            this.report.Location = new System.Drawing.Point(20, 20);
            this.report.Name = "report";
            this.report.ServerReport.BearerToken = null;
            this.report.Size = new System.Drawing.Size(80, 63);
            this.report.TabIndex = 65;
            this.report.Visible = false;
            this.report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(810, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 66;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // InvoicesMoney
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 587);
            this.Controls.Add(this.PP);
            this.Name = "InvoicesMoney";
            this.Text = "DelivieryOrders";
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.P2.ResumeLayout(false);
            this.P2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
