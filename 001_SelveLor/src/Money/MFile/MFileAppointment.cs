/*
 * Lists appointments filtered by room, user and date range, prints the listed rows as a local
 * report, and opens the money file behind a double-clicked row. The constructor styles the
 * controls, binds both combo boxes, preselects the current user and runs Search once. While it
 * does, firstTime makes the picker and combo change handlers return early. After that, any change
 * to either date picker or either combo box calls Search, which rebuilds the grid. Printing copies
 * cells out of that grid, so the report shows whatever the last search loaded.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Classes.Database;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MySql.Data.MySqlClient;

namespace SelveLor.Money.MFile
{
    public partial class MFileAppointment : Form
    {
        /// <summary>
        /// Stays true until the constructor's first Search is done. Binding the combo boxes and
        /// setting SelectedValue raise change events, and this flag keeps them from querying early.
        /// </summary>
        bool firstTime = true;
        public MFileAppointment()
        {
            InitializeComponent();

            PP.BackColor = ControlsStyle.getColor(ControlsStyle.Colors.DarkBlue);
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            ControlsStyle.DateTimePicker_LangProblem(txt_Date1, "Date");
            ControlsStyle.DateTimePicker_LangProblem(txt_Date2, "Date");

            Cmb_Room.DataSource = Classes.Resources.AllResources("Room");
            Cmb_Room.DisplayMember = "ResourceString";
            Cmb_Room.ValueMember = "ResourceId";

            Cmb_User.DataSource = Classes.Users.AllUsers();
            Cmb_User.DisplayMember = "UserString";
            Cmb_User.ValueMember = "UserId";
            // Any exception while preselecting the current user is ignored, and the combo keeps
            // its default selection.
            try
            {
                Cmb_User.SelectedValue = UserParameter.CurrentUser.UserId;
            }
            catch { }
            // The grid is read-only, selects whole rows and fills its width, so the FillWeight
            // values set in Search act as relative shares.
            dgv.RowHeadersVisible = false;
            dgv.AllowUserToAddRows = false;
            dgv.ReadOnly = true;
            dgv.RightToLeft = RightToLeft.Yes;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeColumns = true;
            dgv.AllowUserToResizeRows = false;
            dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.Font = ControlsStyle.coconFont[4];
            dgv.BorderStyle = BorderStyle.None;
            dgv.BackgroundColor = ControlsStyle.getColor(ControlsStyle.Colors.White);
            dgv.DefaultCellStyle.BackColor = ControlsStyle.getColor(ControlsStyle.Colors.DarkBlue, 30);
            dgv.AlternatingRowsDefaultCellStyle.BackColor = ControlsStyle.getColor(ControlsStyle.Colors.LightBlue);
            dgv.DefaultCellStyle.ForeColor = Color.White;
            dgv.AlternatingRowsDefaultCellStyle.ForeColor = Color.White;
            dgv.DefaultCellStyle.SelectionBackColor = ControlsStyle.getColor(ControlsStyle.Colors.DarkBlue, 0);
            dgv.AlternatingRowsDefaultCellStyle.SelectionBackColor = ControlsStyle.getColor(ControlsStyle.Colors.LightBlue, -20);
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.RowTemplate.Height = 25;
            dgv.ColumnHeadersHeight = 45;


            Search();
            firstTime = false;
        }
        private void Search()
        {
            string date1;
            string date2;
            date1 = txt_Date1.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            date2 = txt_Date2.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            // If "from" is later than "to", the formatted strings are swapped, so the query always
            // gets the earlier day first.
            if (txt_Date1.Value.Date > txt_Date2.Value.Date)
            {
                string d = date1;
                date1 = date2;
                date2 = d;
            }
            string roomId;
            string userId;
            // An empty id means no filter. A selected value of "0" is treated the same as no
            // selection.
            roomId = "";
            userId = "";
            if (Cmb_Room.SelectedValue != null && !Cmb_Room.SelectedValue.ToString().Equals("0"))
                roomId = Cmb_Room.SelectedValue.ToString();
            if (Cmb_User.SelectedValue != null && !Cmb_User.SelectedValue.ToString().Equals("0"))
                userId = Cmb_User.SelectedValue.ToString();

            dgv.DataSource = Classes.Notes.AllAppointments(roomId, userId, date1, date2);
            // The phone column stays visible only when the "Tel-MoneyFile" system option is
            // exactly "Y".
            if (Classes.Database.SystemOptions.GetVal("Tel-MoneyFile") != "Y")
                dgv.Columns["رقم الهاتف"].Visible = false;
            // The doctor-name column is shown only when no user filter is set, and the room column
            // only when no room filter is set.
            if (string.IsNullOrWhiteSpace(userId))
                dgv.Columns["اسم الدكتور"].Visible = true;
            else
                dgv.Columns["اسم الدكتور"].Visible = false;
            if (string.IsNullOrWhiteSpace(roomId))
                dgv.Columns["الغرفة"].Visible = true;
            else
                dgv.Columns["الغرفة"].Visible = false;
            // Columns 2 and 3 are always hidden, and Search addresses columns 0 to 10 by index, so
            // the result needs at least eleven columns. With only columns 2 and 3 hidden, the
            // visible weights sum to 2.6, so column 1 gets 0.4/2.6, about 15% of the width.
            dgv.Columns[2].Visible = false;
            dgv.Columns[3].Visible = false;
            dgv.Columns[0].FillWeight = (float)0.1;
            dgv.Columns[1].FillWeight = (float)0.4;
            dgv.Columns[2].FillWeight = (float)0.3;
            dgv.Columns[3].FillWeight = (float)0.3;
            dgv.Columns[4].FillWeight = (float)0.3;
            dgv.Columns[5].FillWeight = (float)0.3;
            dgv.Columns[6].FillWeight = (float)0.3;
            dgv.Columns[7].FillWeight = (float)0.3;
            dgv.Columns[8].FillWeight = (float)0.3;
            dgv.Columns[9].FillWeight = (float)0.3;
            dgv.Columns[10].FillWeight = (float)0.3;
        }

        /// <summary>
        /// Back works in two steps. If the report is showing, it hides the report and brings back
        /// the header label. Otherwise it closes the tab.
        /// </summary>
        private void btn_Back_Click(object sender, EventArgs e)
        {
            if (report.Visible)
            {
                report.Visible = false;
                LLL.Visible = true;
            }
            else
                StartForm.myHome.TabClose();
        }

        /// <summary>
        /// Both date pickers share this handler.
        /// </summary>
        private void txt_Date1_ValueChanged(object sender, EventArgs e)
        {
            if (firstTime)
                return;
            Search();
        }

        /// <summary>
        /// Both combo boxes share this handler.
        /// </summary>
        private void Cmb_User_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (firstTime)
                return;
            Search();
        }

        private void btn_Print_Click(object sender, EventArgs e)
        {

            string pdate1 = txt_Date1.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            string pdate2 = txt_Date2.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            // The dates are ordered the same way as in Search, so the printed range matches the
            // rows on screen.
            if (txt_Date1.Value.Date > txt_Date2.Value.Date)
            {
                string d = pdate1;
                pdate1 = pdate2;
                pdate2 = d;
            }

            // Reset clears the previous report definition before the embedded report is loaded
            // again and sized to the grid panel.
            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.MFile_Appointment_Report.rdlc";
            report.Size = P1.Size;

            // Columns C1 to C6 take grid cells 1, 4, 5, 6, 7 and 8 in that order. Changing the
            // query's column order changes what lands in each report column.
            DataTable dt = new DataTable();
            dt.Columns.Add("C1");
            dt.Columns.Add("C2");
            dt.Columns.Add("C3");
            dt.Columns.Add("C4");
            dt.Columns.Add("C5");
            dt.Columns.Add("C6");
            for (int i = 0; i < dgv.Rows.Count; i++)
                dt.Rows.Add(
                        dgv.Rows[i].Cells[1].Value.ToString(),
                        dgv.Rows[i].Cells[4].Value.ToString(),
                        dgv.Rows[i].Cells[5].Value.ToString(),
                        dgv.Rows[i].Cells[6].Value.ToString(),
                        dgv.Rows[i].Cells[7].Value.ToString(),
                        dgv.Rows[i].Cells[8].Value.ToString()
                    );

            // With no rows, the report stays hidden and a status message is shown in its place.
            if (dt.Rows.Count == 0)
            {
                report.Visible = false;
                ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true, 20, 850, 60, 488);
            }
            else
            {

                LLL.Visible = false;
                report.Visible = true;
                report.LocalReport.DisplayName = "نظام المواعيد";
                report.LocalReport.EnableExternalImages = true;

                // The eight parameter names are passed to SetParameters as written and are looked
                // up by name in the report definition.
                ReportParameter[] parameters = new ReportParameter[8];
                parameters[0] = new ReportParameter("D_StartDate", pdate1);
                parameters[1] = new ReportParameter("D_EndDate", pdate2);

                parameters[2] = new ReportParameter("P_FontName",
                       ControlsStyle.coconFont[0].FontFamily.Name.ToString());
                // The cover and footer images are built as URLs from the files host and the HTTP
                // port, which is why EnableExternalImages is switched on above.
                parameters[3] = new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/cover.png");
                parameters[4] = new ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/footer.png");
                parameters[5] = new ReportParameter("W_ReportTitle", "نظام المواعيد");
                // The user and room parameters take the combo boxes' display text, not their ids.
                parameters[6] = new ReportParameter("usr", Cmb_User.Text);
                parameters[7] = new ReportParameter("Res", Cmb_Room.Text);
                ReportDataSource rds = new ReportDataSource("DS", dt);
                // Data sources are cleared before "DS" is added, so repeated prints bind only the
                // current table.
                report.LocalReport.DataSources.Clear();
                report.LocalReport.SetParameters(parameters);
                report.LocalReport.DataSources.Add(rds);
                report.RefreshReport();
            }
        }

        /// <summary>
        /// Refreshes the viewer on load, even though it starts hidden.
        /// </summary>
        private void MFileAppointment_Load(object sender, EventArgs e)
        {
            this.report.RefreshReport();
        }

        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row has index -1 and is ignored.
            if (e.RowIndex == -1)
                return;
            // The row's "الرقم" value is mapped to a money id. The query then returns mfiletype
            // and fileid joined by '|', and q[1] replaces moneyId with the file id used in the tab
            // key.
            string moneyId =
                Classes.MoneyFile.RetreiveMFileId(dgv.Rows[e.RowIndex].Cells["الرقم"].Value.ToString());
            string[] q = Functions.GetVal1(MySQLClass.cmd1,
                    "mfiletype,fileid", "moneyfile JOIN money ON fileid = moneyfileid", "moneyid = '" + MySqlHelper.EscapeString(moneyId ?? "") + "';", true).Split('|');
            string mfileType = q[0];
            moneyId = q[1];
            // open file
            if (mfileType.Equals(Enums.MoneyType.FileIn.ToString()))
                StartForm.myHome.TabMethod("new", "MoneyFileIn" + moneyId, "ملف مالي - إيراد");
            else if (mfileType.Equals(Enums.MoneyType.FileOut.ToString()))
                StartForm.myHome.TabMethod("new", "MoneyFileOut" + moneyId, "ملف مالي - مصروف");
            else if (mfileType.Equals(Enums.MoneyType.FilesOnly.ToString()))
                StartForm.myHome.TabMethod("new", "MoneyFileOnly" + moneyId, "ملف مالي - مرفقات");
        }
    }
}
