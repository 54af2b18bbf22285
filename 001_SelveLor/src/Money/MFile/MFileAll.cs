/*
 * Lists money files in a grid filtered by account, open or closed state, type, search text and
 * note type, opens a file in a new tab on double-click, and builds daily-movement reports in an
 * embedded report viewer. The constructor fixes the type from its argument and arranges the
 * buttons. The first PP_Paint does one-time styling, loads the note filter and sets Cmb_State,
 * whose change handler does the first FillDgv. FillDgv pulls a table through getDataTable, then
 * dgv_Sorted colours the rows and applies the note filter. dgv_MouseUp saves selection, scroll and
 * sort into fields that later PP_Paint calls try to reapply, and btn_print_Click chooses among
 * three reports, with SubreportProc feeding the special report's subreport from DTSubTable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using MySql.Data;
using MySql.Data.MySqlClient;
using Microsoft.Reporting.WinForms;

using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using SelveLor.Global;

using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Orders;
using SelveLor.Itqan2024;
using System.Drawing.Drawing2D;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using SortOrder = System.Windows.Forms.SortOrder;

namespace SelveLor.Money.MFile
{
    public partial class MFileAll : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set once in the constructor from its argument and then used as the initial Cmb_Type
        /// index; after that the code reads Cmb_Type.SelectedIndex, not this field.
        /// </summary>
        int formtype = 0;
        //0 = all Types
        //1 = in
        //2 = out
        //3 = files only


        bool MoneyFDUSysOptions = (SystemOptions.GetVal("Money-File-Det-User").Equals("Y"));
        /// <summary>
        /// Filled through the out parameter of NotesTypes.AllNotesTypesPrivileged during the first
        /// paint and passed to both retrieval queries in getDataTable; it is empty until that paint
        /// has run.
        /// </summary>
        string AllowedNotes = "";
        /// <summary>
        /// "In", "Out" and "Only" select types 1, 2 and 3; any other value, including the default
        /// empty string, keeps type 0 and is the only case that shows the type combo and its label.
        /// </summary>
        public MFileAll(string JustFiles = "")
        {
            InitializeComponent();
            if (JustFiles.Equals("In"))
                formtype = 1;
            else if (JustFiles.Equals("Out"))
                formtype = 2;
            else if (JustFiles.Equals("Only"))
                formtype = 3;
            else
            {
                Cmb_Type.Visible = true;
                label2.Visible = true;
            }
            // This fires Cmb_Type_SelectedIndexChanged, but FirstT is still true, so no grid fill
            // happens before the form is painted.
            Cmb_Type.SelectedIndex = formtype;

            Cmb_User.DataSource = Users.AllUsers(false, null);
            Cmb_User.DisplayMember = "UserString";
            Cmb_User.ValueMember = "UserId";

            if(SystemOptions.GetVal("Money-File-Det-User").Equals("Y"))
            {
                Cmb_User.Visible = true;
            }

            // The buttons are shuffled into the slots of the hidden ones. With the designer
            // positions, type 3 moves btn_MFileOnly to x 810 and btn_Back to x 730, so the visible
            // buttons stay packed at the right edge.
            if (Cmb_Type.SelectedIndex == 3)
            {
                btn_MFileIn.Visible = false;
                btn_MFileOut.Visible = false;
                btn_MFileOnly.Location = btn_MFileIn.Location;
                btn_Back.Location = btn_MFileOut.Location;
                btn_print.Visible = false;
            }
            else if (Cmb_Type.SelectedIndex == 2)
            {
                btn_Back.Location = btn_MFileOnly.Location;
                // btn_print takes btn_MFileOut's old slot (x 730) before btn_MFileOut itself is
                // moved to x 810 below; reversing these two steps would put both buttons at x 810.
                btn_print.Location = btn_MFileOut.Location;
                btn_MFileOut.Visible = true;
                btn_MFileIn.Visible = false;
                btn_MFileOnly.Visible = false;

                btn_MFileOut.Location = btn_MFileIn.Location;
            }
            else if (Cmb_Type.SelectedIndex == 1)
            {
                btn_Back.Location = btn_MFileOnly.Location;
                btn_print.Location = btn_MFileOut.Location;
                btn_MFileIn.Visible = true;
                btn_MFileOnly.Visible = false;
                btn_MFileOut.Visible = false;
            }
            GlobalVars.RowAdded = "";
            ControlsStyle.FormatDgv(dgv, false, false, false, true, 1);
            
        }

        /// <summary>
        /// Selection, scroll and sort state recorded by dgv_MouseUp and reapplied in PP_Paint; when
        /// sortedColumnIdx is not -1, PP_Paint re-sorts by that column index in direction dir.
        /// </summary>
        int firstRow = 0;
        int sortedColumnIdx = -1;
        System.ComponentModel.ListSortDirection dir = ListSortDirection.Ascending;
        List<int> selectedRow = new List<int>();

        //================================================================================//
        bool isFirstTime = true;
        /// <summary>
        /// Stays true until the first paint's setup has finished, so the type handler (and the date
        /// handlers) do not refill the grid before AllowedNotes and the note filter exist.
        /// </summary>
        bool FirstT = true;
        /// <summary>
        /// Runs on every repaint of PP. The first part re-applies the saved sort, selection and
        /// scroll position, with any exception caught and ignored so the grid simply stays as it
        /// is. The second part runs once and does styling, language labels, the account searcher,
        /// the note filter and the first data load.
        /// </summary>
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            //refocus on the selected and sorted columns   
            try
            {
                if (sortedColumnIdx != -1)
                    dgv.Sort(dgv.Columns[sortedColumnIdx], dir);
                // The restore only runs while fewer rows were saved than the grid now holds, for
                // example 3 saved rows with 10 grid rows.
                if (selectedRow.Count >= 0 && selectedRow.Count < dgv.Rows.Count)
                {

                    dgv.ClearSelection();
                    if (colsort != null && sortOrder != SortOrder.None)
                    {
                        // The grid reports its order as a SortOrder, but Sort needs a
                        // ListSortDirection; the column is looked up again by header text because
                        // FillDgv rebuilds every column, which leaves colsort pointing at a
                        // removed column object.
                        var d = (sortOrder == System.Windows.Forms.SortOrder.Ascending) ? ListSortDirection.Ascending : ListSortDirection.Descending;
                        dgv.Sort(dgv.Columns[colsort.HeaderText], d);
                        dgv.Columns[colsort.HeaderText].HeaderCell.SortGlyphDirection = (d == ListSortDirection.Ascending) ? SortOrder.Ascending : SortOrder.Descending;
                    }


                    // Saved indexes past the end are skipped, because a refill may have left the
                    // grid with fewer rows than when the selection was made.
                    selectedRow.ForEach(it => { if (it < dgv.Rows.Count) dgv.Rows[it].Selected = true; });
                    dgv.FirstDisplayedScrollingRowIndex = firstRow;
                }
            }
            catch
            { }
            if (isFirstTime)
            {
                isFirstTime = false;
                PP.BackColor = ControlsStyle.getColor(0, 0);

                //Make the panel has this color so the label become transparent
                ControlsStyle.PanelBackground(P1);
                ControlsStyle.PanelBackground(P2);
                ControlsStyle.PanelBackground(P3);
                ControlsStyle.PanelBackground(P4);
                ControlsStyle.HeaderLabelStyle(LLL, P2);
                ControlsStyle.DateTimePicker_LangProblem(dt_report1, "Date");
                ControlsStyle.DateTimePicker_LangProblem(dt_report2, "Date");
                rad_Alpha.ForeColor = rad_Bydate.ForeColor = Color.White;


                try
                {
                    // If any lookup fails, the catch stops the remaining assignments, so the
                    // labels after it keep their designer text.
                    LLL.Text = GlobalVars.langTable["Files"].ToString();
                    btn_MFileIn.labelText = GlobalVars.langTable["ByHandIn"].ToString();
                    btn_MFileOut.labelText = GlobalVars.langTable["ByHandOut"].ToString();
                    btn_MFileOnly.labelText = GlobalVars.langTable["Morfaqat"].ToString();
                    btn_Back.labelText = GlobalVars.langTable["Back"].ToString();
                }
                catch { }


                // The searcher receives txt_AccStr and lbl_AccId; a change to lbl_AccId's text
                // triggers lbl_AccId_TextChanged, which refills the grid. The instance is not kept
                // in a field.
                A_Searcher s = new A_Searcher(P1, PP, txt_AccStr, lbl_AccId, lbl_AccId, label1, txt_AccStr, "AccountChildMoneyFile", 4, 4, 0);



                // The passed text becomes an extra entry in the list, so more than one entry means
                // at least one real note type; only then is the note filter shown and the state
                // controls moved from x 346 to x 420 to make room.
                List<NotesTypes> N = NotesTypes.AllNotesTypesPrivileged(out AllowedNotes, true, "عرض الكل");
                if (N.Count > 1)
                {
                    label4.Visible = Cmb_Note.Visible = true;
                    Cmb_Note.DataSource = N;
                    Cmb_Note.DisplayMember = "NotesTypesString";
                    Cmb_Note.ValueMember = "NotesTypesID";
                    label4.Location = new Point(232, 12);
                    Cmb_Note.Location = new Point(232, 34);
                    label3.Location = new Point(420, 12);
                    Cmb_State.Location = new Point(420, 34);
                }

                // Cmb_State_SelectedIndexChanged has no FirstT guard, so this assignment performs
                // the first FillDgv, after AllowedNotes and the note filter are ready.
                Cmb_State.SelectedIndex = 0;
                FirstT = false;
                txt_AccStr.Focus();
            }
        }

        /// <summary>
        /// First press closes an open report; otherwise the grid layout is saved under the key for
        /// the current type and the tab is closed.
        /// </summary>
        private void btn_Back_Click(object sender, EventArgs e)
        {
            if (report.Visible)
            {
                report.Visible = false;
            }
            else
            {
                if (Cmb_Type.SelectedIndex == 3)
                    ControlsStyle.StoreDgvStyle(dgv, "MFileAllOnly");
                else
                    ControlsStyle.StoreDgvStyle(dgv, "MFileAll");
                StartForm.myHome.TabClose();
            }
        }

        /// <summary>
        /// Both date handlers refill the grid only after the first paint's setup has finished.
        /// </summary>
        private void txt_Date1_ValueChanged(object sender, EventArgs e)
        {
            if (FirstT)
                return;
            FillDgv();
        }

        private void txt_Date2_ValueChanged(object sender, EventArgs e)
        {
            if (FirstT)
                return;
            FillDgv();
        }

        /// <summary>
        /// Maps the filters to query arguments: state index 0 gives "Y", any other gives "N"; type
        /// 1 and 2 give the FileIn or FileOut name, type 0 leaves it empty, and type 3 uses the
        /// separate files-only query with the FilesOnly name. The third string argument is always
        /// passed empty.
        /// </summary>
        DataTable getDataTable(string id = "")
        {
            string L1, L2, L3;
            L1 = "Y";
            if (Cmb_State.SelectedIndex != 0)
                L1 = "N";
            L2 = "";
            L3 = "";

            if (Cmb_Type.SelectedIndex == 2)
                L2 = Enums.MoneyType.FileOut.ToString();
            else if (Cmb_Type.SelectedIndex == 1)
                L2 = Enums.MoneyType.FileIn.ToString();

            if (Cmb_Type.SelectedIndex == 3)
            {
                L2 = Enums.MoneyType.FilesOnly.ToString();
                return Classes.MoneyFile.retreiveAllMoneyFilesOnly(lbl_AccId.Text, txt_SearchStr.Text, L1, L2, id, true, AllowedNotes, L3);
            }
            else
            {
                return Classes.MoneyFile.retreiveAllMoneyFile(lbl_AccId.Text, txt_SearchStr.Text, L1, L2, id, true, AllowedNotes, L3);
            }
        }
        /// <summary>
        /// Clearing the columns first lets the new table build its own columns; dgv_Sorted is
        /// called directly so row colours and the note filter apply to fresh data even without a
        /// sort.
        /// </summary>
        void FillDgv()
        {
            dgv.Columns.Clear();
            dgv.DataSource = getDataTable();
            dgv_Sorted(null, null);
            if (Cmb_Type.SelectedIndex == 3)
            {
                ControlsStyle.DgvFormatStyle(dgv, "MFileAllOnly");
            }
            else
            {
                ControlsStyle.DgvFormatStyle(dgv, "MFileAll");
            }
            // The colour column only feeds the row colouring in dgv_Sorted and is not shown.
            dgv.Columns["اللون"].Visible = false;
        }

        /// <summary>
        /// Cell 1 holds the type name and cell 0 the file id; for example a FileIn row with id 42
        /// opens tab key "MoneyFileIn42". Header double-clicks (row -1) and rows of any other type
        /// do nothing.
        /// </summary>
        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;
            if (dgv.Rows[e.RowIndex].Cells[1].Value.Equals(Enums.MoneyType.FileIn.ToString()))
                StartForm.myHome.TabMethod("new", "MoneyFileIn" + dgv.Rows[e.RowIndex].Cells[0].Value.ToString(), "ملف مالي - إيراد");
            else if (dgv.Rows[e.RowIndex].Cells[1].Value.Equals(Enums.MoneyType.FileOut.ToString()))
                StartForm.myHome.TabMethod("new", "MoneyFileOut" + dgv.Rows[e.RowIndex].Cells[0].Value.ToString(), "ملف مالي - مصروف");
            else if (dgv.Rows[e.RowIndex].Cells[1].Value.Equals(Enums.MoneyType.FilesOnly.ToString()))
                StartForm.myHome.TabMethod("new", "MoneyFileOnly" + dgv.Rows[e.RowIndex].Cells[0].Value.ToString(), "ملف مالي - مرفقات");
            else if (dgv.Rows[e.RowIndex].Cells[1].Value.Equals(Enums.MoneyType.FilesNote.ToString()))
                StartForm.myHome.TabMethod("new", "MoneyFileNote" + dgv.Rows[e.RowIndex].Cells[0].Value.ToString(), "ملف مالي - ملاحظة");
        }
        private void lblUser_TextChanged(object sender, EventArgs e)
        {
            FillDgv();
        }
        private void lbl_Project_TextChanged(object sender, EventArgs e)
        {
            FillDgv();
        }
        private void lbl_AccId_TextChanged(object sender, EventArgs e)
        {
            FillDgv();
        }
        /// <summary>
        /// Not guarded by FirstT, so the assignment in the first PP_Paint already refills the grid.
        /// </summary>
        private void Cmb_State_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillDgv();
        }
        private void Cmb_Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FirstT)
                return;
            FillDgv();
        }
        /// <summary>
        /// These three buttons open a new, empty file tab of the matching type, with no id appended
        /// to the key.
        /// </summary>
        private void btn_MFileIn_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabMethod("new", "MoneyFileIn", "ملف إيرادات");
        }
        private void btn_MFileOut_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabMethod("new", "MoneyFileOut", "ملف مصروفات");
        }
        private void btn_MFileOnly_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabMethod("new", "MoneyFileOnly", "ملف مرفقات");
        }

        /// <summary>
        /// Index 0 is the entry made from the show-all text and shows every row; any other choice
        /// hides rows whose NOTEID differs from the selected value.
        /// </summary>
        private void Cmb_Note_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool hide = true;

            if (Cmb_Note.SelectedIndex == 0)
                hide = false;
            string compare = Cmb_Note.SelectedValue.ToString();
            int cnt = dgv.Rows.Count;
            for (int i = cnt - 1; i >= 0; i--)
            {
                // DataGridView refuses to hide the row at the currency manager's current position,
                // so the current cell is cleared and binding suspended around each visibility
                // change.
                CurrencyManager cm = (CurrencyManager)BindingContext[dgv.DataSource];
                cm.SuspendBinding();
                dgv.CurrentCell = null;

                if (hide && !dgv.Rows[i].Cells["NOTEID"].Value.ToString().Equals(compare))
                {
                    dgv.Rows[i].Visible = false;
                }
                else
                    dgv.Rows[i].Visible = true;

                cm.ResumeBinding();
            }
        }

        /// <summary>
        /// Runs after a user sort and after every FillDgv, and only when the note filter is
        /// visible, so the row colouring below also happens only in that case. The note column is
        /// shown only if at least one row has a non-empty note.
        /// </summary>
        private void dgv_Sorted(object sender, EventArgs e)
        {
            if (!Cmb_Note.Visible)
                return;

            bool Allow_Show_COL = false;
            int cnt = dgv.Rows.Count;
            string row, compare = Cmb_Note.SelectedValue.ToString();
            string[] RowColor;
            for (int i = 0; i < cnt; i++)
            {
                if (!dgv.Rows[i].Cells["ملاحظة"].Value.ToString().Equals(""))
                    Allow_Show_COL = true;

                if (!dgv.Rows[i].Cells["اللون"].Value.ToString().Equals(""))
                {
                    // The colour cell holds three integers joined by GlobalVars.SEP, read as red,
                    // green and blue; for example 255, 200 and 0 give Color.FromArgb(255, 200, 0).
                    RowColor = dgv.Rows[i].Cells["اللون"].Value.ToString().Split(GlobalVars.SEP);
                    dgv.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(int.Parse(RowColor[0]), int.Parse(RowColor[1]), int.Parse(RowColor[2]));
                }
                CurrencyManager cm = (CurrencyManager)BindingContext[dgv.DataSource];
                cm.SuspendBinding();
                dgv.CurrentCell = null;
                // Here a selected value of "-1" shows every row; any other value keeps only rows
                // whose NOTEID equals it.
                if (compare.Equals("-1"))
                {
                    dgv.Rows[i].Visible = true;
                    cm.ResumeBinding();
                }
                else
                {
                    if (!dgv.Rows[i].Cells["NOTEID"].Value.ToString().Equals(compare))
                    {
                        dgv.Rows[i].Visible = false;
                    }
                    else
                        dgv.Rows[i].Visible = true;
                    cm.ResumeBinding();
                }
            }
            dgv.Columns["ملاحظة"].Visible = Allow_Show_COL;
        }

        private void txt_SearchStr_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter, so the search text is applied only on Enter, not on each
            // keystroke.
            if (e.KeyChar == (char)13)
                FillDgv();
        }

        private void PP_VisibleChanged(object sender, EventArgs e)
        {
            // Refilling whenever the panel becomes visible means returning to this tab shows
            // current data.
            if (PP.Visible)
            {
                FillDgv();
            }
        }



        /// <summary>
        /// Detail rows for the special report, loaded by btn_print_Click for report type 2 and read
        /// by SubreportProc; column 0 holds the account id and columns 1 to 5 the values copied
        /// out.
        /// </summary>
        DataTable DTSubTable = new DataTable();
        /// <summary>
        /// Called once per subreport instance. It copies the detail rows whose first column equals
        /// the "accid" parameter into a six-column table, with C1 a running number starting at 1;
        /// if DTSubTable is empty it returns before adding any data source.
        /// </summary>
        private void SubreportProc(object sender, SubreportProcessingEventArgs e)
        {
            String accid = e.Parameters["accid"].Values[0];
            DataTable SubTable = new DataTable();
            if (DTSubTable.Rows.Count == 0)
                return;
            for (int i = 0; i < 6; i++)
                SubTable.Columns.Add("C" + (i + 1).ToString());

            bool finded = false;
            int CQty = 0;
            // For example, with detail rows for accounts 5, 5, 7 and accid 5, two rows numbered 1
            // and 2 are added and the loop stops at the row for 7.
            for (int i = 0; i < DTSubTable.Rows.Count; i++)
            {
                if (DTSubTable.Rows[i][0].ToString() == accid)
                {
                    finded = true;
                    SubTable.Rows.Add(new object[] { (++CQty).ToString(), DTSubTable.Rows[i][1].ToString(), DTSubTable.Rows[i][2].ToString(), DTSubTable.Rows[i][3].ToString(), DTSubTable.Rows[i][4].ToString(), DTSubTable.Rows[i][5].ToString() });
                }
                else if (finded) // النتائج مرتبة حسب معرف الحساب فعند اكمال الحسابات نخرج من اللوب مباشرة
                {
                    break;
                }
            }

            e.DataSources.Add(new ReportDataSource("DS", SubTable));
        }
        /// <summary>
        /// Chooses the report from the mouse button and whether the options panel P4 is open: a
        /// left click with P4 hidden only opens P4; a left click with P4 open gives type 0, the
        /// dated daily movement; a right click gives type 1, every movement with no date or user
        /// filter, or type 2, the special report, when P4 is open.
        /// </summary>
        private void btn_print_Click(object sender, EventArgs e)
        {
            MouseEventArgs mouse = (MouseEventArgs)e;
            int reportType = 0;
            if (mouse.Button == MouseButtons.Right)
            {
                reportType = 1;
                if (P4.Visible)
                    reportType = 2;
            }
            if (reportType == 0 && P4.Visible == false)
            {
                if (!MoneyFDUSysOptions)
                    Cmb_User.Visible = false;
                else
                    Cmb_User.Visible = true;
                // Centres P4 on the 60-pixel button; with btn_print at x 570 and P4 237 wide this
                // gives 570 - 118 + 30 = 482.
                P4.Left = btn_print.Left - P4.Width / 2 + 30;
                P4.Visible = true;
                P4.BringToFront();
                return;
            }
            else
            {
                string user = "";
                try
                {
                    // The user id is taken only while the user combo is visible; otherwise user
                    // stays empty.
                    if (Cmb_User.Visible && Cmb_User.SelectedItem != null)
                    {
                        user = ((Users)Cmb_User.SelectedItem).UserId.ToString();
                    }
                }
                catch { }
                P4.Visible = false;
                btn_print.Focus();
                report.Reset();
                report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.MFile_Daily_Movement_Report.rdlc";
                report.Size = new Size(850, 447);

                string date1 = dt_report1.Value.Date.ToString(GlobalVars.DateOnlyFormat);
                string date2 = dt_report2.Value.Date.ToString(GlobalVars.DateOnlyFormat);
                // The dates are swapped so the query always gets the earlier date first, whichever
                // picker holds it.
                if (dt_report1.Value.Date > dt_report2.Value.Date)
                {
                    string tmp = date1;
                    date1 = date2;
                    date2 = tmp;
                }

                DataTable dt = new DataTable();

                // Type 0 passes the chosen user only when the per-user option is on and "X"
                // otherwise; the last argument is 'A' when alphabetic order is checked and 'D'
                // otherwise.
                if (reportType == 0)
                    dt = Classes.MoneyFile.RetreiveLastMFileMovement(date1, date2, (MoneyFDUSysOptions) ? user : "X", (rad_Alpha.Checked) ? 'A' : 'D');
                else if (reportType == 1)
                    dt = Classes.MoneyFile.RetreiveLastMFileMovement("", "", "", (rad_Alpha.Checked) ? 'A' : 'D');
                else
                {

                    for (int i = 0; i < 8; i++)
                        dt.Columns.Add("C" + (i + 1).ToString());

                    report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.MFileSpecialReport.rdlc";
                    dt = Classes.MoneyFile.RetreiveLastMFileMovementSP(date1, date2, user);

                    // SubreportProc reads this table when the special report asks for its
                    // subreports, so it must be loaded before RefreshReport.
                    DTSubTable = Classes.MoneyFile.RetreiveLastMFileMovementSPDetail(date1, date2, user);

                    //Handle Subreport
                    report.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(SubreportProc);

                }


                // The header label is hidden while the report covers the grid area.
                LLL.Visible = false;
                report.Visible = true;
                report.LocalReport.DisplayName = "الحركات اليومية";
                report.LocalReport.EnableExternalImages = true;


                // The two image URLs are built from the files host and the HTTP port, and P_Date
                // carries the two picker dates on separate lines.
                ReportParameter[] parameters = new ReportParameter[5]{
            new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()),
            new ReportParameter("P_Image1URL","http://"+SelveLor.Classes.Database.GlobalVars.filesHost+":"+Vars.HTTPPORT+"/cover.png"),
            new ReportParameter("P_Image2URL","http://"+SelveLor.Classes.Database.GlobalVars.filesHost+":"+Vars.HTTPPORT+"/footer.png"),
            new ReportParameter("W_ReportTitle","الحركات اليومية"),
            new ReportParameter("P_Date",dt_report1.Value.ToString(GlobalVars.DateOnlyFormat)+"\n"+
            dt_report2.Value.ToString(GlobalVars.DateOnlyFormat))};

                ReportDataSource rd = new ReportDataSource("DS", dt);

                // Clearing first keeps a data source from an earlier report run from staying
                // attached alongside the new "DS" source.
                report.LocalReport.DataSources.Clear();
                report.LocalReport.SetParameters(parameters);
                report.LocalReport.DataSources.Add(rd);
                report.RefreshReport();
                report.BringToFront();
            }
        }

        private void MFileAll_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only header clicks (row -1) are passed on, with the same style key used for saving and
        /// applying the layout of the current type.
        /// </summary>
        private void dgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                if (Cmb_Type.SelectedIndex == 3)
                    ControlsStyle.DgvCellMouseDownClicked(e, dgv, "MFileAllOnly");
                else
                    ControlsStyle.DgvCellMouseDownClicked(e, dgv, "MFileAll");
            }
        }

        /// <summary>
        /// The viewer's own drillthrough is cancelled and the report path is read as "id*type"; for
        /// example "42*FileIn" opens tab "MoneyFileIn42". A path without '*' fails on fpath[1] and
        /// the catch shows the message.
        /// </summary>
        private void report_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            try
            {
                e.Cancel = true;
                string path = e.ReportPath;
                string[] fpath = path.Split('*');
                if (fpath[1].Equals(Enums.MoneyType.FileIn.ToString()))
                    StartForm.myHome.TabMethod("new", "MoneyFileIn" + fpath[0], "ملف مالي - إيراد");
                else if (fpath[1].Equals(Enums.MoneyType.FileOut.ToString()))
                    StartForm.myHome.TabMethod("new", "MoneyFileOut" + fpath[0], "ملف مالي - مصروف");
                else if (fpath[1].Equals(Enums.MoneyType.FilesOnly.ToString()))
                    StartForm.myHome.TabMethod("new", "MoneyFileOnly" + fpath[0], "ملف مالي - مرفقات");
                else if (fpath[1].Equals(Enums.MoneyType.FilesNote.ToString()))
                    StartForm.myHome.TabMethod("new", "MoneyFileNote" + fpath[0], "ملف مالي - ملاحظة");
            }
            catch
            {
                MessageBox.Show("No Mfile Found!");
            }
        }
        /// <summary>
        /// Sort state captured by dgv_MouseUp and reapplied by PP_Paint; while sortOrder is None,
        /// no re-sort is done there.
        /// </summary>
        SortOrder sortOrder = SortOrder.None;
        DataGridViewColumn colsort = null;

        /// <summary>
        /// After each mouse release the selected row indexes, first visible row and current sort
        /// are recorded so the next repaint can restore them after a refill.
        /// </summary>
        private void dgv_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                selectedRow.Clear();
                for (int i = 0; i < dgv.SelectedRows.Count; i++)
                {
                    selectedRow.Add(dgv.SelectedRows[i].Index);
                }
                firstRow = dgv.FirstDisplayedScrollingRowIndex;
                sortOrder = dgv.SortOrder;
                colsort = dgv.SortedColumn;
            }
            catch {
            }
        }
    }
}
