/*
 * Lists appointments filtered by a date range, account, user and room in a grid, and can switch
 * the same panel to a printable report of the rows shown. On the first paint of PP it styles the
 * controls, attaches searchers to the three filter text boxes and runs the first search. Each
 * search copies the pickers and id labels into fields through GetSearchParameter, queries
 * Times.GetTimesByParameter and binds the result, showing the grid and hiding the report. Printing
 * copies the grid's visible rows into a seven-column table and passes it with parameters to the
 * embedded local report, then hides the grid. Double-clicking a row or pressing new opens an
 * appointment tab through StartForm.myHome.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using SelveLor.Classes;
using SelveLor.Style;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome;
using Microsoft.Reporting.WinForms;

namespace SelveLor.Notes.Appointments
{
    public class AppointmentsAll : Form
    {
        /// <summary>
        /// Filter values as of the last search; GetSearchParameter sets them and RefreshGridView
        /// passes them to the query.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;
        private string _AccId;
        private string _UserId;
        private string _RoomId;

        /// <summary>
        /// Guards PP_Paint so styling, searcher creation and the first query happen once; without
        /// it every repaint would build new searchers and query again.
        /// </summary>
        bool isPaint_PP = false;
        public AppointmentsAll()
        {   
            InitializeComponent();
        }

        private void PP_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (!isPaint_PP) { isPaint_PP = true;

                PP.BackColor = ControlsStyle.getColor(0, 0);

                ControlsStyle.PanelBackground(P2, 1, 4);
                ControlsStyle.PanelBackground(P1, 1, 4);

                ControlsStyle.HeaderLabelStyle(LL1, P2);

                ControlsStyle.DateTimePicker_LangProblem(txt_StartDate, "StartDate");
                ControlsStyle.DateTimePicker_LangProblem(txt_EndDate, "EndDate");

                dgv_Times.RowHeadersVisible = false;
                dgv_Times.AllowUserToAddRows = false;
                dgv_Times.ReadOnly = true;
                dgv_Times.RightToLeft = RightToLeft.Yes;
                dgv_Times.AllowUserToDeleteRows = false;
                dgv_Times.AllowUserToResizeColumns = false;
                dgv_Times.AllowUserToResizeRows = false;
                dgv_Times.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgv_Times.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                dgv_Times.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgv_Times.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dgv_Times.Font = ControlsStyle.coconFont[4];
                dgv_Times.BorderStyle = BorderStyle.None;
                dgv_Times.BackgroundColor = ControlsStyle.getColor(1, 0);
                dgv_Times.DefaultCellStyle.BackColor = ControlsStyle.getColor(0, 30);
                dgv_Times.AlternatingRowsDefaultCellStyle.BackColor = ControlsStyle.getColor(9, 0);
                dgv_Times.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                dgv_Times.AlternatingRowsDefaultCellStyle.ForeColor = System.Drawing.Color.White;
                dgv_Times.DefaultCellStyle.SelectionBackColor = ControlsStyle.getColor(0, 0);
                dgv_Times.AlternatingRowsDefaultCellStyle.SelectionBackColor = ControlsStyle.getColor(9, -20);

                // The id labels passed here (lbl_accId, lbl_UserId, lbl_RoomId) are the ones
                // GetSearchParameter later reads as the filter ids.
                new A_Searcher(this.P1, this.PP, this.txt_AccountString, this.lbl_accId, this.lbl_accId, this.txt_UserString, "Account", 4, 4, 0, false, false, true, false, null, null, null, null);
                new A_Searcher(this.P1, this.PP, this.txt_UserString, this.lbl_UserId, this.lbl_UserId, this.txt_RoomString, "User", 3, 3, 0, false, false, true, false, null, null, null, null);
                new A_Searcher(this.P1, this.PP, this.txt_RoomString, this.lbl_RoomId, this.lbl_RoomId, this.txt_RoomString, "Resource", 3, 3, 0, false, false, true, false, null, null, null, null);

                // Fills the grid on first display with the pickers' initial dates and empty id
                // labels.
                RefreshGridView(); }
        }

        #region ButtonsClick

        private void btn_Back_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabClose(false, null);
        }

        private void btn_New_Click(object sender, EventArgs e)
        {
            // Opens a tab keyed "Appointment" with no id, unlike the double-click handler, which
            // appends the row's id.
            StartForm.myHome.TabMethod("new", "Appointment", "حجز موعد");
        }

        private void btn_Search_Click(object sender, EventArgs e)
        {
            RefreshGridView();           
        }


        #endregion


        #region Methods

        private void RefreshGridView()
        {
            // Restores the grid view in case a print had swapped the panel to the report viewer.
            dgv_Times.Visible = true;
            LL1.Visible = true;
            AppointmentReport.Visible = false;

            GetSearchParameter();

            DataTable dt= new DataTable();
            Times cls = new Times();

            // A null result leaves the grid bound to whatever it showed before.
            dt = cls.GetTimesByParameter(_startDate, _endDate, _AccId, _RoomId, _UserId);
            
            if (dt != null)
            {
                dgv_Times.DataSource = dt;
                // Column 0 holds the appointment id, hidden but still read by the double-click
                // handler.
                dgv_Times.Columns[0].Visible = false;

                // With Fill sizing only the ratio of the weights matters, so seven equal weights
                // split the width evenly: about 810 / 7, roughly 115 pixels a column before
                // borders.
                dgv_Times.Columns[1].FillWeight = 0.16F;
                dgv_Times.Columns[2].FillWeight = 0.16F;
                dgv_Times.Columns[3].FillWeight = 0.16F;
                dgv_Times.Columns[4].FillWeight = 0.16F;
                dgv_Times.Columns[5].FillWeight = 0.16F;
                dgv_Times.Columns[6].FillWeight = 0.16F;
                dgv_Times.Columns[7].FillWeight = 0.16F;

            }
        }

        private void GetSearchParameter()
        {
            txt_StartDate.Focus();
            txt_EndDate.Focus();

            // Values are read after both pickers have been focused in turn.
            this._startDate = txt_StartDate.Value;
            this._endDate = txt_EndDate.Value;

            // A cleared user filter clears _UserId too, so the search is no longer narrowed to the
            // previous user; room and account are copied on every call, empty or not.
            if (!string.IsNullOrWhiteSpace(this.lbl_UserId.Text))
                this._UserId = this.lbl_UserId.Text;
            else
                this._UserId = "";
            this._RoomId = this.lbl_RoomId.Text;
            this._AccId = this.lbl_accId.Text;            
        }

        /// <summary>
        /// Copies grid columns 1 to 7 of each visible row, as text, into columns C1 to C7; column
        /// 0, the id, is left out.
        /// </summary>
        private DataTable BuildAppointmentReport(out string userString)
        {
            #region ========[ VARIABLE ]========

            userString = "";
            DataTable dt = new DataTable();
            dt.Columns.Add("C1");
            dt.Columns.Add("C2");
            dt.Columns.Add("C3");
            dt.Columns.Add("C4");
            dt.Columns.Add("C5");
            dt.Columns.Add("C6");
            dt.Columns.Add("C7");

            foreach (DataGridViewRow row in dgv_Times.Rows)
            {
                if (!row.Visible) { continue; }

                dt.Rows.Add(
                        row.Cells[1].Value.ToString(),
                        row.Cells[2].Value.ToString().ToString(),
                        row.Cells[3].Value.ToString(),
                        row.Cells[4].Value.ToString(),
                        row.Cells[5].Value.ToString(),
                        row.Cells[6].Value.ToString(),
                        row.Cells[7].Value.ToString());

                // Overwritten on each row, so it ends as column 3 of the last visible row, or
                // empty when no row is visible; btn_Print replaces it when the user text box has
                // text.
                userString = row.Cells[3].Value.ToString();
            }

            return dt;
            #endregion
        }

        /// <summary>
        /// Parameter names here must match those declared in the report definition, or
        /// SetParameters fails.
        /// </summary>
        private List<ReportParameter> buidAppointmentReportParameter(string userString)
        {
            #region ========[ VARIABLE ]========
            List<ReportParameter> paramList = new List<ReportParameter>();

            paramList.Add(new ReportParameter("D_UserString", userString));
            paramList.Add(new ReportParameter("D_StartDate", txt_StartDate.Value.ToShortDateString()));
            paramList.Add(new ReportParameter("D_EndDate", txt_EndDate.Value.ToShortDateString()));
            paramList.Add(new ReportParameter("W_ReportTitle", "تقرير المواعيد"));
            paramList.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));

            // External images must be enabled on the local report for these http URLs to load;
            // btn_Print does that before setting the parameters.
            paramList.Add(new ReportParameter("P_Image1URL", "http://" + GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/cover.png"));
            paramList.Add(new ReportParameter("P_Image2URL", "http://" + GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/footer.png"));


            paramList.Add(new ReportParameter("visible", "True"));

            return paramList;

            #endregion
        }


        #endregion


        private void dgv_Times_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header row, which has no appointment behind it.
            if (e.RowIndex == -1) return;
            string id = this.dgv_Times.Rows[e.RowIndex].Cells[0].Value.ToString();
            // For example, an id of 42 opens the tab keyed "Appointment42".
            StartForm.myHome.TabMethod("new", "Appointment" + id, "تعديل موعد");
        }

        private void btn_Print_Click(object sender, EventArgs e)
        {

            // Printing needs at least one grid row; otherwise the grid stays on screen and nothing
            // is built.
            if (dgv_Times != null && dgv_Times.RowCount > 0)
            {
                DataTable dt;
                List<ReportParameter> paramList = new List<ReportParameter>();

                // Reset clears the viewer's report definition and data sources, so the embedded
                // resource is set again and only this print's data source is added.
                AppointmentReport.Reset();

                AppointmentReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.AppointmentAll_Report.rdlc";

                string userString = "";
                dt = this.BuildAppointmentReport(out userString);
                // "DS" must be the dataset name the report definition expects.
                ReportDataSource source = new ReportDataSource("DS", dt);
                AppointmentReport.LocalReport.DataSources.Add(source);
                // The typed user filter takes priority over the user name taken from the last grid
                // row.
                if (!string.IsNullOrEmpty(this.txt_UserString.Text))
                    userString = this.txt_UserString.Text;
                paramList.AddRange(buidAppointmentReportParameter(userString));
                AppointmentReport.ZoomMode = ZoomMode.FullPage;
                AppointmentReport.LocalReport.EnableExternalImages = true;
                AppointmentReport.LocalReport.SetParameters(paramList);
                AppointmentReport.RefreshReport();

                // The grid and viewer share P2 and are shown one at a time; RefreshGridView swaps
                // them back.
                dgv_Times.Visible = false;
                LL1.Visible = false;
                AppointmentReport.Visible = true;
            }

        }

        private void AppointmentsAll_Load(object sender, EventArgs e)
        {
            // Runs against the viewer while it is still hidden; the printed report is built later
            // in btn_Print_Click.
            this.AppointmentReport.RefreshReport();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.btn_Print = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_New = new SelveLor.Style.CustomButton();
            this.btn_Search = new SelveLor.Style.CustomButton();
            this.LL1 = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.lbl_accId = new System.Windows.Forms.Label();
            this.L01 = new System.Windows.Forms.Label();
            this.txt_AccountString = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lbl_RoomId = new System.Windows.Forms.Label();
            this.txt_RoomString = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lbl_UserId = new System.Windows.Forms.Label();
            this.txt_UserString = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txt_EndDate = new System.Windows.Forms.DateTimePicker();
            this.label23 = new System.Windows.Forms.Label();
            this.txt_StartDate = new System.Windows.Forms.DateTimePicker();
            this.P2 = new System.Windows.Forms.Panel();
            this.dgv_Times = new System.Windows.Forms.DataGridView();
            this.AppointmentReport = new Microsoft.Reporting.WinForms.ReportViewer();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            this.P2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Times)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.btn_Print);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_New);
            this.PP.Controls.Add(this.btn_Search);
            this.PP.Controls.Add(this.LL1);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.P2);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 6;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // btn_Print
            // 
            this.btn_Print.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Print.color = 1;
            this.btn_Print.Enable = true;
            this.btn_Print.Icon = global::SelveLor.Properties.Resources.FunPrint;
            this.btn_Print.labelText = "طباعة";
            this.btn_Print.Location = new System.Drawing.Point(652, 488);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(60, 60);
            this.btn_Print.TabIndex = 66;
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(574, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 65;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_New
            // 
            this.btn_New.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_New.color = 1;
            this.btn_New.Enable = true;
            this.btn_New.Icon = global::SelveLor.Properties.Resources.FunNew;
            this.btn_New.labelText = "جديد";
            this.btn_New.Location = new System.Drawing.Point(730, 488);
            this.btn_New.Name = "btn_New";
            this.btn_New.Size = new System.Drawing.Size(60, 60);
            this.btn_New.TabIndex = 64;
            this.btn_New.Click += new System.EventHandler(this.btn_New_Click);
            // 
            // btn_Search
            // 
            this.btn_Search.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Search.color = 1;
            this.btn_Search.Enable = true;
            this.btn_Search.Icon = global::SelveLor.Properties.Resources.FunSearch;
            this.btn_Search.labelText = "بحث";
            this.btn_Search.Location = new System.Drawing.Point(810, 488);
            this.btn_Search.Name = "btn_Search";
            this.btn_Search.Size = new System.Drawing.Size(60, 60);
            this.btn_Search.TabIndex = 63;
            this.btn_Search.Click += new System.EventHandler(this.btn_Search_Click);
            // 
            // LL1
            // 
            this.LL1.BackColor = System.Drawing.Color.Transparent;
            this.LL1.Location = new System.Drawing.Point(371, 106);
            this.LL1.Name = "LL1";
            this.LL1.Size = new System.Drawing.Size(200, 20);
            this.LL1.TabIndex = 62;
            this.LL1.Text = "قائمة المواعيد";
            this.LL1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.lbl_accId);
            this.P1.Controls.Add(this.L01);
            this.P1.Controls.Add(this.txt_AccountString);
            this.P1.Controls.Add(this.label8);
            this.P1.Controls.Add(this.lbl_RoomId);
            this.P1.Controls.Add(this.txt_RoomString);
            this.P1.Controls.Add(this.label7);
            this.P1.Controls.Add(this.lbl_UserId);
            this.P1.Controls.Add(this.txt_UserString);
            this.P1.Controls.Add(this.label27);
            this.P1.Controls.Add(this.txt_EndDate);
            this.P1.Controls.Add(this.label23);
            this.P1.Controls.Add(this.txt_StartDate);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 80);
            this.P1.TabIndex = 1;
            // 
            // lbl_accId
            // 
            this.lbl_accId.Location = new System.Drawing.Point(389, 14);
            this.lbl_accId.Name = "lbl_accId";
            this.lbl_accId.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_accId.Size = new System.Drawing.Size(52, 19);
            this.lbl_accId.TabIndex = 108;
            this.lbl_accId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // L01
            // 
            this.L01.BackColor = System.Drawing.Color.Transparent;
            this.L01.Location = new System.Drawing.Point(415, 14);
            this.L01.Name = "L01";
            this.L01.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.L01.Size = new System.Drawing.Size(132, 20);
            this.L01.TabIndex = 107;
            this.L01.Text = "اسم الحساب";
            this.L01.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_AccountString
            // 
            this.txt_AccountString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccountString.Location = new System.Drawing.Point(389, 35);
            this.txt_AccountString.MaxLength = 200;
            this.txt_AccountString.Name = "txt_AccountString";
            this.txt_AccountString.Size = new System.Drawing.Size(160, 20);
            this.txt_AccountString.TabIndex = 106;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(116, 13);
            this.label8.Name = "label8";
            this.label8.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label8.Size = new System.Drawing.Size(67, 20);
            this.label8.TabIndex = 102;
            this.label8.Text = "الغرفة";
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_RoomId
            // 
            this.lbl_RoomId.Location = new System.Drawing.Point(27, 15);
            this.lbl_RoomId.Name = "lbl_RoomId";
            this.lbl_RoomId.Size = new System.Drawing.Size(81, 20);
            this.lbl_RoomId.TabIndex = 101;
            this.lbl_RoomId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_RoomString
            // 
            this.txt_RoomString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_RoomString.Location = new System.Drawing.Point(27, 35);
            this.txt_RoomString.Name = "txt_RoomString";
            this.txt_RoomString.Size = new System.Drawing.Size(160, 20);
            this.txt_RoomString.TabIndex = 100;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(264, 13);
            this.label7.Name = "label7";
            this.label7.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label7.Size = new System.Drawing.Size(101, 20);
            this.label7.TabIndex = 99;
            this.label7.Text = "اسم المستخدم";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_UserId
            // 
            this.lbl_UserId.Location = new System.Drawing.Point(208, 13);
            this.lbl_UserId.Name = "lbl_UserId";
            this.lbl_UserId.Size = new System.Drawing.Size(77, 20);
            this.lbl_UserId.TabIndex = 98;
            this.lbl_UserId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_UserString
            // 
            this.txt_UserString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_UserString.Location = new System.Drawing.Point(208, 35);
            this.txt_UserString.Name = "txt_UserString";
            this.txt_UserString.Size = new System.Drawing.Size(160, 20);
            this.txt_UserString.TabIndex = 97;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Location = new System.Drawing.Point(611, 14);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(79, 20);
            this.label27.TabIndex = 9;
            this.label27.Text = "إلى تاريخ";
            this.label27.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_EndDate
            // 
            this.txt_EndDate.CustomFormat = "tt mm:hh       yyyy-MM-dd";
            this.txt_EndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_EndDate.Location = new System.Drawing.Point(570, 35);
            this.txt_EndDate.Name = "txt_EndDate";
            this.txt_EndDate.Size = new System.Drawing.Size(120, 20);
            this.txt_EndDate.TabIndex = 1;
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(748, 14);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(82, 20);
            this.label23.TabIndex = 7;
            this.label23.Text = "من تاريخ";
            this.label23.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_StartDate
            // 
            this.txt_StartDate.CustomFormat = "tt mm:hh       yyyy-MM-dd";
            this.txt_StartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_StartDate.Location = new System.Drawing.Point(710, 35);
            this.txt_StartDate.Name = "txt_StartDate";
            this.txt_StartDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_StartDate.RightToLeftLayout = true;
            this.txt_StartDate.Size = new System.Drawing.Size(120, 20);
            this.txt_StartDate.TabIndex = 0;
            // 
            // P2
            // 
            this.P2.Controls.Add(this.dgv_Times);
            this.P2.Controls.Add(this.AppointmentReport);
            this.P2.Location = new System.Drawing.Point(20, 120);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(850, 347);
            this.P2.TabIndex = 0;
            // 
            // dgv_Times
            // 
            this.dgv_Times.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Times.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dgv_Times.Location = new System.Drawing.Point(20, 40);
            this.dgv_Times.Name = "dgv_Times";
            this.dgv_Times.Size = new System.Drawing.Size(810, 287);
            this.dgv_Times.TabIndex = 10;
            this.dgv_Times.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Times_CellDoubleClick);
            // 
            // AppointmentReport
            // 
            this.AppointmentReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AppointmentReport.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.AppointmentAll_Report.rdlc";
            this.AppointmentReport.Location = new System.Drawing.Point(0, 0);
            this.AppointmentReport.Name = "AppointmentReport";
            this.AppointmentReport.Size = new System.Drawing.Size(850, 347);
            this.AppointmentReport.TabIndex = 11;
            this.AppointmentReport.Visible = false;
            // 
            // AppointmentsAll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(919, 611);
            this.Controls.Add(this.PP);
            this.Name = "AppointmentsAll";
            this.Text = "AppointmentsAll";
            this.Load += new System.EventHandler(this.AppointmentsAll_Load);
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.P2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Times)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Outer panel holding every other control; its first paint triggers all the runtime setup.
        /// </summary>
        public Panel PP;
        private CustomButton btn_Back;
        private CustomButton btn_New;
        private CustomButton btn_Search;
        private Label LL1;
        private Panel P1;
        private Label label27;
        private DateTimePicker txt_EndDate;
        private Label label23;
        private DateTimePicker txt_StartDate;
        private Panel P2;
        /// <summary>
        /// Bound to a new DataTable on each successful search and read back row by row when
        /// printing.
        /// </summary>
        private DataGridView dgv_Times;
        private Label label7;
        private Label lbl_UserId;
        private TextBox txt_UserString;
        private Label label8;
        private Label lbl_RoomId;
        private TextBox txt_RoomString;
        private Label lbl_accId;
        private Label L01;
        private TextBox txt_AccountString;
        private CustomButton btn_Print;
        /// <summary>
        /// Docked to fill P2 over the grid and hidden until a print is requested.
        /// </summary>
        private ReportViewer AppointmentReport;
    }
}
