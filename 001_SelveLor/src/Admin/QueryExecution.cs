/*
 * Lets a user pick a saved query from a list, or start a new one, edit its text, run it, view the
 * rows in a grid, save it and print the results through a local report. The three panels
 * P_dgvQueryText (list), P_txt_Query (editor) and P_dgvResult (results) share one location, so
 * each handler acts as a screen switch by setting which panel and which buttons are visible, and
 * btn_Back_Click steps back through the same screens. The field data carries the record being
 * edited between handlers: btn_New_Click clears it, LoadDgvbyid fills it from a double-clicked
 * row, and btn_Save_Click uses its Id to choose insert or update. Saves, runs and prints go
 * through LogQuery, which writes a user-log row only when the User-Log option is "Y".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelveLor.Welcome.Globals;
using SelveLor.Welcome;
using SelveLor.Properties;
using Microsoft.Reporting.WinForms;
using SelveLor.Classes.Database;
using GlobalVars = SelveLor.Classes.Database.GlobalVars;

namespace SelveLor.Admin
{
    public partial class QueryExecution : Form
    {
        /// <summary>
        /// Set to true in btn_Back_Click when the user answers no to the warning shown while
        /// backgroundWorker1 is busy.
        /// </summary>
        bool CloseBackgService = false;
        private String filepath = "";
        /// <summary>
        /// Record being edited; null means a new query, and btn_Save_Click creates it on demand and
        /// inserts while its Id is 0, otherwise updates.
        /// </summary>
        private Classes.QueryExecution data = null;

        public QueryExecution()
        {
            // Must run first, because every styling call below touches controls that
            // InitializeComponent creates.
            InitializeComponent();
            this.PP.BackColor = Style.ControlsStyle.getColor(0, 0);
            Style.ControlsStyle.HeaderLabelStyle(this.LLL, this.P_txt_Query);
            Style.ControlsStyle.PanelBackground(this.P_txt_Query, 1, 4);
            Style.ControlsStyle.PanelBackground(this.P_dgvResult, 1, 4);
            Style.ControlsStyle.PanelBackground(this.P_dgvQueryText, 1, 4);
            // The overlay takes the editor panel's size before the image is centred; with the
            // designer size of 34×43 the 128-pixel image would get offsets of (34-128)/2 = -47 and
            // (43-128)/2 = -42.
            PLoading.Size = P_txt_Query.Size;
            // The path is relative to the working directory, and Image.FromFile throws if the file
            // is missing, which fails the constructor.
            pictureBox1.Image = Image.FromFile("SystemFiles/Win8/Dashboard/loading.gif");
            pictureBox1.Left = (PLoading.Width - pictureBox1.Width) / 2;
            pictureBox1.Top = (PLoading.Height - pictureBox1.Height) / 2;
            PLoading.Size = P_txt_Query.Size;
            Style.ControlsStyle.PanelBackground(PLoading, 1, 4);

            Style.ControlsStyle.FormatDgv(dgvQueryText, false, false, false, true, 1, false, RightToLeft.Yes);

            Style.ControlsStyle.FormatDgv(dgvResult, false, false, false, true, 1, false, RightToLeft.Yes);
            txt_Query.Font = label9.Font = Style.ControlsStyle.coconFont[7];
            // The form always opens on the list screen.
            LoadDgv();

        }

        /// <summary>
        /// Shows the list screen and rebinds it to the stored query names; resetting DataSource to
        /// null first makes the grid drop the old columns before the new list is bound.
        /// </summary>
        private void LoadDgv()
        {
            try
            {
                this.btn_New.Visible = true;
                this.btn_Execute.Visible = this.btn_Save.Visible = false;
                this.btn_Back.Left = this.btn_New.Left - 80;
                this.P_dgvQueryText.Visible = true;
                this.P_dgvResult.Visible = false;
                this.P_txt_Query.Visible = false;

                dgvQueryText.DataSource = null;
                dgvQueryText.DataSource = Classes.QueryExecution.listQueryName();
                // Fill weights 2 and 8 give the first two columns a 1:4 share of the width when
                // the grid fills its columns; a list with fewer than two columns throws here and
                // the catch leaves the grid as bound.
                dgvQueryText.Columns[0].FillWeight = 2f;
                dgvQueryText.Columns[1].FillWeight = 8f;

            }
            catch
            {
            }
        }
        private void btn_Save_Click(object sender, EventArgs e)
        {
            btn_Save.Focus();
            // Trim before IsNullOrWhiteSpace means a name of only spaces counts as empty; the name
            // is checked before the query text, and focus moves to the first empty box.
            if (string.IsNullOrWhiteSpace(txt_QueryName.Text.Trim()))
            {
                Style.ControlsStyle.StatusBarStyle(PP, "أدخل اسم الكويري", true, position: 20, sizeW: 850, sizeH: 60, location: 488, duration: 2000);
                txt_QueryName.Focus();
            }
            else if (string.IsNullOrWhiteSpace(txt_Query.Text.Trim()))
            {
                Style.ControlsStyle.StatusBarStyle(PP, "أدخل الكويري", true, position: 20, sizeW: 850, sizeH: 60, location: 488, duration: 2000);
                txt_Query.Focus();
            }
            else
            {
                try
                {
                    if (data == null)
                        data = new Classes.QueryExecution();
                    // The name and text are copied from the boxes on every save, so an update
                    // stores whatever is on screen at that moment.
                    data.QueryName = txt_QueryName.Text;
                    data.QueryString = txt_Query.Text;
                    // An Id of 0 marks a record that has not yet been stored; a record loaded by
                    // LoadDgvbyid carries its stored Id and is updated instead.
                    if (data.Id == 0)
                    {
                        if (!data.insert())
                            throw new Exception("لم يتم الحفظ");
                        LogQuery("Add", data.QueryName == "" ? "استعلامات" : data.QueryName, data.QueryString);
                    }
                    else
                    {
                        if (!data.update())
                            throw new Exception("لم يتم الحفظ");
                        LogQuery("Edit", data.QueryName == "" ? "استعلامات" : data.QueryName, data.QueryString);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                // The saved message shows only when insert or update succeeded.
                Style.ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false, position: 20, sizeW: 850, sizeH: 60, location: 488, duration: 2000);
            }
        }
        /// <summary>
        /// Steps back one screen: report hidden first, then the error view back to the editor, the
        /// editor back to the list, the results back to the editor, and from the list the tab
        /// itself is closed.
        /// </summary>
        private void btn_Back_Click(object sender, EventArgs e)
        {
            if (report.Visible)
            {
                this.report.Visible = false;
            }
            else
            {
                if (P_txt_Query.Visible)
                {
                    // A non-empty txt_Error marks that the error view is on top of txt_Query;
                    // clearing it makes the next Back go to the list.
                    if (txt_Error.Text.Trim() != "")
                    {
                        txt_Error.Text = "";
                        lbl_QueryNames.Visible = txt_QueryName.Visible = true;
                        txt_Query.BringToFront();
                    }
                    else
                    {

                        this.btn_New.Visible = true;
                        this.btn_Execute.Visible = this.btn_Save.Visible = false;
                        this.btn_Back.Left = this.btn_New.Left - 80;
                        this.P_dgvQueryText.Visible = true;
                        this.P_dgvResult.Visible = false;
                        this.P_txt_Query.Visible = false;
                        // Rebinding the list here makes a query saved in the editor appear when
                        // returning.
                        LoadDgv();
                    }

                }
                else if (P_dgvResult.Visible)
                {
                    this.btn_New.Visible = this.btn_Print.Visible = false;
                    this.btn_Execute.Visible = this.btn_Save.Visible = true;
                    // Buttons are placed from the right 80 pixels apart: Save at 810, Execute at
                    // 730, Back at 650.
                    this.btn_Execute.Left = this.btn_Save.Left - 80;
                    this.btn_Back.Left = this.btn_Execute.Left - 80;
                    this.P_txt_Query.Visible = true;
                    txt_Query.BringToFront();
                    this.P_dgvResult.Visible = false;
                    this.P_dgvQueryText.Visible = false;
                }
                else
                {
                    if (backgroundWorker1.IsBusy)
                    {
                        // The tab is closed whatever the answer; a "no" only sets
                        // CloseBackgService.
                        if (!Style.ScreenMessages.GetPanel("تحذير", "استمرار الاستيراد في الخلفية", true, true, true, "موافق", "إلغاء"))
                        {
                            CloseBackgService = true;
                        }
                    }
                    StartForm.myHome.TabClose();
                }
            }

        }
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
        }
        private void releaseObject(object obj)
        {
            try
            {
                Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Unable to release the Object " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, so the bar and label can be set directly; a report of 45
            // shows "45%".
            progressBar1.Value = e.ProgressPercentage;
            label9.Text = e.ProgressPercentage.ToString() + "%";
        }
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Completion fills the bar, hides the loading overlay and brings back the header
            // label.
            progressBar1.Value = 100;
            LLL.Visible = true;
            PLoading.Visible = false;
            Style.ScreenMessages.GetPanel("", "تم الاستيراد", true, false, true, "موافق", "إلغاء");
        }

        /// <summary>
        /// Runs the text before the first ';' and binds the rows to dgvResult. An optional second
        /// part "Function:Column" adds a total: for "select * from T; sum:Price" the part "
        /// sum:Price" is trimmed and split into "sum" and "Price", Compute evaluates "sum(Price)"
        /// over the result table, and L_Sum shows "Price :    " followed by the value.
        /// </summary>
        private void btn_Execute_Click(object sender, EventArgs e)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            try
            {
                lbl_Result.Text = "";
                L_Sum.Text = "";
                // The text is cut at every ';', so any ';' inside the statement itself also ends
                // the part that runs.
                var query = txt_Query.Text.Trim().Split(new char[] { ';' });

                DataTable query1 = new DataTable();
                dgvResult.DataSource = null;
                query1 = Classes.QueryExecution.ExecuteQuery(query[0]);
                dgvResult.DataSource = query1;

                // A malformed second part or a Compute error leaves L_Sum empty and the results
                // are still shown.
                try
                {
                    if (query.Length > 1)
                    {
                        query = query[1].Trim().Split(new char[] { ':' });
                        L_Sum.Text = query[1].Trim() + " :    " + query1.Compute(query[0].Trim() + "(" + query[1].Trim() + ")", string.Empty).ToString();

                    }
                }
                catch
                {
                }
                this.btn_Execute.Visible = this.btn_Save.Visible = false;
                this.btn_Print.Visible = true;
                this.btn_Print.Left = this.btn_Save.Left;
                this.btn_Back.Left = this.btn_Print.Left - 80;
                this.P_dgvResult.Visible = true;
                this.P_txt_Query.Visible = false;
                this.P_dgvQueryText.Visible = false;
                // The time is read before the stopwatch stops, so it covers running the query and
                // binding the grid.
                lbl_Result.Text = dgvResult.RowCount.ToString() + " نتيجة (" + stopwatch.Elapsed.TotalSeconds.ToString() + " ثانية)";
            }
            catch (Exception ex)
            {
                // On failure the message and stack trace replace the query text on screen, the
                // name fields are hidden and the editor stays open; Back clears this view.
                txt_Error.Text = ex.Message + Environment.NewLine;
                txt_Error.Text += ex.StackTrace;
                txt_QueryName.Visible = lbl_QueryNames.Visible = false;
                this.P_dgvResult.Visible = false;
                this.P_txt_Query.Visible = true;
                txt_Error.BringToFront();
            }
            finally
            {
                stopwatch.Stop();
            }
            // Runs after both success and failure, logging the text as it stood with the action
            // "new".
            LogQuery("new", txt_QueryName.Text, txt_Query.Text);
        }
        private void LogQuery(string Action = "new", string title = "", string Data = "")
        {
            // Nothing is written unless the User-Log option is exactly "Y"; each entry is stamped
            // with the current time and the logged-in user's Id.
            if (Classes.Database.SystemOptions.GetVal("User-Log").Equals("Y"))
            {
                Classes.UsersLog UL = new Classes.UsersLog();
                UL.Action = Action;
                UL.LType = "Query";
                UL.Title = title;
                UL.OPName = "QueryExecution";
                UL.TDate = DateTime.Now;
                UL.UserId = Global.UserParameter.CurrentUser.UserId;
                UL.LData = Data;
                UL.insert();
            }
        }
        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row or the row-header column arrive with index -1 and are
            // ignored.
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
                return;

            this.btn_New.Visible = false;
            this.btn_Execute.Visible = this.btn_Save.Visible = true;
            this.btn_Execute.Left = this.btn_Save.Left - 80;
            this.btn_Back.Left = this.btn_Execute.Left - 80;
            this.P_txt_Query.Visible = true;
            txt_Query.BringToFront();
            this.P_dgvResult.Visible = false;
            this.P_dgvQueryText.Visible = false;
            // The first cell of the row is taken as the query's id and passed on as text.
            LoadDgvbyid(dgvQueryText.Rows[e.RowIndex].Cells[0].Value.ToString());
        }
        private void LoadDgvbyid(string id)
        {
            try
            {
                dgvResult.DataSource = null;
                // Replacing data with the retrieved record makes the next Save update it; any
                // failure is swallowed and leaves the editor boxes as they were.
                data = Classes.QueryExecution.retreiveQueryExecution(id);
                txt_QueryName.Text = data.QueryName;
                txt_Query.Text = data.QueryString;
                txt_Query.BringToFront();
            }
            catch
            {
            }
        }
        private void btn_New_Click(object sender, EventArgs e)
        {
            // Clearing data makes the next Save create and insert a new record.
            data = null;
            txt_QueryName.Text = "";
            txt_Query.Text = "";
            this.btn_New.Visible = false;
            this.btn_Execute.Visible = this.btn_Save.Visible = true;
            this.btn_Execute.Left = this.btn_Save.Left - 80;
            this.btn_Back.Left = this.btn_Execute.Left - 80;
            this.P_txt_Query.Visible = true;
            txt_Query.BringToFront();
            this.P_dgvResult.Visible = false;
            this.P_dgvQueryText.Visible = false;
        }

        private void btn_Print_Click(object sender, EventArgs e)
        {
            // An empty result shows a status message instead of an empty report.
            if (dgvResult.RowCount == 0)
            {
                this.report.Visible = false;
                Style.ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true, position: 20, sizeW: 850, sizeH: 60, location: 488, duration: 2000);
                return;
            }
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                report.Reset();
                ReportMethods report_method = new ReportMethods(@"SystemFiles/Reports/QueryExecution.rdlc");
                List<object> Tit = new List<object>();
                // Hidden grid columns are skipped, so the report columns are numbered over visible
                // ones only. With visible columns Name (width 100) and Price (width 80), dt gets
                // C1 and C2 and Tit becomes Name, C1, 100, Price, C2, 80, one triple per column
                // for SetColumns.
                int indx = 1;
                for (int i = 0; i < dgvResult.Columns.Count; i++)
                {
                    if (!dgvResult.Columns[i].Visible)
                        continue;

                    dt.Columns.Add("C" + indx);
                    Tit.Add(dgvResult.Columns[i].HeaderText);
                    Tit.Add("C" + indx++);
                    Tit.Add(dgvResult.Columns[i].Width);
                }
                report_method.SetColumns(Tit.ToArray());
                this.report.LocalReport.ReportPath = @"SystemFiles/Reports/QueryExecution.rdlc";
                this.report.Size = P_dgvResult.Size;

                for (int x = 0; x < dgvResult.RowCount; x++)
                {
                    List<string> newrow = new List<string>();
                    for (int y = 0; y < dgvResult.Columns.Count; y++)
                    {
                        if (!dgvResult.Columns[y].Visible)
                            continue;
                        // Values are copied as text; DBNull cells become empty strings, while a
                        // null Value throws and is reported by the catch below.
                        newrow.Add(dgvResult.Rows[x].Cells[y].Value.ToString());
                    }

                    dt.Rows.Add(newrow.ToArray());
                }

                LLL.Visible = false;
                report.Visible = true;
                report.BringToFront();
                this.report.LocalReport.DisplayName = txt_QueryName.Text;
                // External images must be enabled for the report to load the cover and footer
                // images built from GlobalVars.filesHost and Global.Vars.HTTPPORT.
                report.LocalReport.EnableExternalImages = true;


                List<ReportParameter> param = new List<ReportParameter>();
                param.Add(new ReportParameter("P_FontName", Style.ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
                param.Add(new ReportParameter("P_Image1URL", "http://" + GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/cover.png"));
                param.Add(new ReportParameter("P_Image2URL", "http://" + GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/footer.png"));
                param.Add(new ReportParameter("W_ReportTitle", this.txt_QueryName.Text));
                // store1 to store5 take the headers of grid columns 2 to 6 by position, counting
                // hidden columns too, and "-" where the grid has fewer columns.
                param.Add(new ReportParameter("store1", dgvResult.ColumnCount > 2 ? dgvResult.Columns[2].HeaderText : "-"));
                param.Add(new ReportParameter("store2", dgvResult.ColumnCount > 3 ? dgvResult.Columns[3].HeaderText : "-"));
                param.Add(new ReportParameter("store3", dgvResult.ColumnCount > 4 ? dgvResult.Columns[4].HeaderText : "-"));
                param.Add(new ReportParameter("store4", dgvResult.ColumnCount > 5 ? dgvResult.Columns[5].HeaderText : "-"));
                param.Add(new ReportParameter("store5", dgvResult.ColumnCount > 6 ? dgvResult.Columns[6].HeaderText : "-"));

                // The name "DS" must match the dataset name in the report definition; the old
                // sources are cleared first so a previous print's table is not left behind.
                ReportDataSource reportdata = new ReportDataSource("DS", dt);
                this.report.LocalReport.DataSources.Clear();
                this.report.LocalReport.SetParameters(param);

                this.report.LocalReport.DataSources.Add(reportdata);
                this.report.RefreshReport();
            }
            catch (Exception ex)
            {
                this.report.Visible = false;
                MessageBox.Show(ex.Message);
                MessageBox.Show(ex.StackTrace);
            }
            // The print is logged even when building the report failed, with a fixed Arabic title
            // when the name box is empty.
            LogQuery("Print", txt_QueryName.Text == "" ? "استعلامات" : txt_QueryName.Text, txt_Query.Text);
        }
    }
}
