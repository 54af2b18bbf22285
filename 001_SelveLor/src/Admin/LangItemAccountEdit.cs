/*
 * Edits the translations of account or item names for one chosen language in a three-column grid,
 * and can write changed original names back to the database. The constructor fills the language
 * list, then clears NotLoading and selects the first language. That selection runs
 * cb_Lang_SelectedIndexChanged, which rebuilds the grid and runs again whenever the type, search
 * field, search text or dedup box changes. Save walks the grid rows, stores each translation and
 * batches parameterized UPDATE statements into one command. Import reads an Excel sheet on
 * backgroundWorker1, reports progress to the PLoading overlay, and stops early when btn_Back_Click
 * sets CloseBackgService.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using MySql.Data.MySqlClient;

using SelveLor.Classes.Database;

using SelveLor.Style;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using System.Linq;

namespace SelveLor.Admin
{
    public partial class LangItemAccountEdit : Form
    {
        #region Declare
        /// <summary>
        /// Root panel holding every control; it also receives status messages and is the control
        /// used to marshal the import's final refresh back to the UI thread.
        /// </summary>
        public Panel PP;
        /// <summary>
        /// Starts true so the SelectedIndex assignments in the constructor don't rebuild the grid
        /// before styling is done; while it is true, cb_Lang_SelectedIndexChanged returns at once.
        /// </summary>
        bool NotLoading = true;
        /// <summary>
        /// Set only by btn_Back_Click when the user declines to keep importing in the background.
        /// The import loop checks it before each row and returns, and the final refresh is skipped.
        /// </summary>
        bool CloseBackgService = false;
        /// <summary>
        /// Excel path picked in btn_Import_Click and read by backgroundWorker1_DoWork; it is
        /// assigned before RunWorkerAsync so the worker sees the new value.
        /// </summary>
        string filepath = "";
        #endregion

        #region Setup
        public LangItemAccountEdit(string langId = "")
        {
            InitializeComponent();
            GlobalVars.langTableAr.Clear();
            GlobalVars.langTableEng.Clear();
            GlobalVars.langTableHe.Clear();

            // The text of each added entry is later used as the LangId for reading and storing
            // translations.
            foreach (string l in Classes.Words.retriveLangs())
                cb_Lang.Items.Add(l);
            // These assignments fire the shared SelectedIndexChanged handler, but it returns early
            // because NotLoading is still true.
            cb_SearchBy.SelectedIndex = 1;
            cb_type.SelectedIndex = 0;

            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.HeaderLabelStyle(LLL, P2);
            ControlsStyle.PanelBackground(P2, 1, 4);
            label3.Font = label1.Font = label4.Font = label2.Font = ControlsStyle.coconFont[5];
            chk_Rredundance.ForeColor = label3.BackColor = label1.BackColor = label2.BackColor = label4.BackColor = Color.White;
            label4.ForeColor = label2.ForeColor = label3.ForeColor = label1.ForeColor = ControlsStyle.getColor(0, 0);
            dgv.Tag = "";
            // The overlay is sized to cover P2 completely, and the GIF below is centred inside it.
            PLoading.Size = P2.Size;

            pictureBox1.Image = Image.FromFile(@"SystemFiles/Win8/Dashboard/loading.gif");
            pictureBox1.Left = (PLoading.Width - pictureBox1.Width) / 2;
            pictureBox1.Top = (PLoading.Height - pictureBox1.Height) / 2;
            ControlsStyle.PanelBackground(PLoading, 1, 4);
            label9.Font = ControlsStyle.coconFont[7];
            ControlsStyle.FormatDgv(dgv, true, false, false, true, 1, false, RightToLeft.Yes);
            // Order matters here: NotLoading is cleared first so that the next line loads the grid
            // exactly once. Setting SelectedIndex to 0 throws if retriveLangs returned no
            // languages.
            NotLoading = false;
            cb_Lang.SelectedIndex = 0;

        }

        private void tbSearchStr_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region Action clicks

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Takes focus off the grid so that any cell still being edited is ended before the
            // rows are read.
            btn_Save.Focus();

            bool deleteRedundance = chk_Rredundance.Checked;
            Classes.Words WObj = new Classes.Words();
            string q = "";
            List<MySqlParameter> prms = new List<MySqlParameter>();
            // Numeric suffix that keeps parameter names unique inside the batched query. Each
            // processed row takes the next number even if it adds no statement, so row three uses
            // @w2, @p2 and @i2.
            int pIndex = 0;

            // A single answer for all rows: whether the text in the second column should overwrite
            // the stored original name.
            bool ret = ScreenMessages.GetPanel("", "هل تود تعديل الاسم الأصلي؟", true, true, true, "نعم", "لا");
            string weight = "";
            // The weight prompt appears only in this case: deduplicated item view, at least one
            // row, and the first row's item type is "b_al". In every other case the weight stays
            // empty.
            if (deleteRedundance && cb_type.SelectedIndex == 1 && dgv.Rows.Count > 0 && Classes.Items.retreiveItemType(dgv.Rows[0].Cells[0].Value.ToString()) == "b_al")
            {
                weight = ScreenMessages.GetPanelEditText("أدخل الوزن", true, true, "نعم", "لا");
            }

            // Yields table and column names by concatenation: accounts/accountstring/accountid or
            // items/itemstring/itemid.
            string itemOrAcc = cb_type.SelectedIndex == 0 ? "account" : "item";


            foreach (DataGridViewRow dgvr in dgv.Rows)
            {
                // Stops at the first row whose id cell has no value, such as the empty new-entry
                // row at the end of the grid.
                if (dgvr == null || dgvr.Cells.Count == 0 || dgvr.Cells[0] == null || dgvr.Cells[0].Value == null)
                    break;
                if (dgvr.Cells[0].Value.ToString().Trim().Equals(""))
                    continue;
                // The translation is stored for every row with an id, whatever the rename answer
                // was.
                WObj.WordId = dgvr.Cells["الرقم"].Value.ToString();
                WObj.WordString = dgvr.Cells["ترجمتها"].Value.ToString();
                WObj.LangId = cb_Lang.SelectedItem.ToString();
                WObj.type = cb_type.SelectedIndex == 0 ? "Acc" : "Item";
                WObj.replace();

                string n = (pIndex++).ToString();
                if (deleteRedundance)
                {
                    WObj.updateSameWordString(dgvr.Cells["الكلمة"].Value.ToString());
                    // The weight starts empty and only gets a value from the prompt. So this
                    // statement is skipped only when the rename was declined and no weight was
                    // given.
                    if (ret || weight != "")
                    {
                        // Renames every row that shares this id's current name, not just this id.
                        // The name is read through a nested derived table because MySQL won't let
                        // a subquery select directly from the table being updated. Example for the
                        // first row with both a rename and a weight: SET itemstring = @w0 ,prop1 =
                        // @p0.
                        q += "UPDATE " + itemOrAcc + "s AS i SET "
                        + (ret ? itemOrAcc + "string = @w" + n + " " : "")
                        + (weight != "" ? (ret ? "," : "") + "prop1 = @p" + n + " " : " ")
                        + "WHERE " + itemOrAcc + "string = (SELECT * FROM(SELECT " + itemOrAcc + "string FROM " + itemOrAcc + "s WHERE " + itemOrAcc + "id = @i" + n + ") AS tmp);";
                        prms.Add(new MySqlParameter("@w" + n, dgvr.Cells["الكلمة"].Value.ToString()));
                        prms.Add(new MySqlParameter("@p" + n, weight ?? ""));
                        prms.Add(new MySqlParameter("@i" + n, dgvr.Cells["الرقم"].Value.ToString()));
                    }
                }
                else if (ret)
                {
                    // Without dedup, only the row with this exact id is renamed.
                    q += "update " + itemOrAcc + "s set " + itemOrAcc + "string = @w" + n + " where " + itemOrAcc + "id = @i" + n + " ;";
                    prms.Add(new MySqlParameter("@w" + n, dgvr.Cells["الكلمة"].Value.ToString()));
                    prms.Add(new MySqlParameter("@i" + n, dgvr.Cells["الرقم"].Value.ToString()));
                }
            }
            // All statements run as one command text; when no row added a statement, no query is
            // run.
            if (q != "")
            {
                MySQLClass.cmd1.CommandText = q;
                MySQLClass.cmd1.Parameters.Clear();
                foreach (MySqlParameter prm in prms)
                    MySQLClass.cmd1.Parameters.Add(prm);
                MySQLClass.cmd1.ExecuteNonQuery();
            }

            ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح");
        }

        private void dgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            btn_Save.Focus();
            // Handles one edited cell. The translation is always saved, and the original-name
            // update depends on the dedup mode and on the prompts.
            string itemOrAcc = cb_type.SelectedIndex == 0 ? "account" : "item";
            string q = "";
            Classes.Words WObj = new Classes.Words();
            WObj.WordId = dgv.Rows[e.RowIndex].Cells["الرقم"].Value.ToString();
            WObj.WordString = dgv.Rows[e.RowIndex].Cells["ترجمتها"].Value.ToString();
            WObj.LangId = cb_Lang.SelectedItem.ToString();
            WObj.type = cb_type.SelectedIndex == 0 ? "Acc" : "Item";
            WObj.replace();
            bool ret = false;
            // Defaults to "0" but is bound to @p, and @p appears in the query only when the user
            // chose to copy the weight.
            string weight = "0";
            if (chk_Rredundance.Checked)
            {
                if (cb_type.SelectedIndex == 1)
                {
                    // In dedup item mode both prompts appear, before the column check below, even
                    // when the edited cell is not the word column.
                    ret = ScreenMessages.GetPanel("", "هل تود نسخ الوزن؟", true, true, true, "نعم", "لا");
                    weight = ScreenMessages.GetPanelEditText("أدخل الوزن", true, true, "نعم", "لا");
                }
                WObj.updateSameWordString(dgv.Rows[e.RowIndex].Cells["الكلمة"].Value.ToString());

                q += "UPDATE " + itemOrAcc + "s AS i SET " + itemOrAcc + "string = @w "
                 + (ret ? ",prop1 = @p " : " ")
                 + "WHERE " + itemOrAcc + "string = (SELECT * FROM(SELECT " + itemOrAcc + "string FROM " + itemOrAcc + "s WHERE " + itemOrAcc + "id = @i) AS tmp);";
            }
            else
                q = "update " + itemOrAcc + "s set " + itemOrAcc + "string = @w where " + itemOrAcc + "id = @i ;";

            // The database rename runs only for edits in column 1 (the original word) and only
            // after confirmation. Edits in other columns stop after saving the translation.
            if (e.ColumnIndex == 1 && q != "" && ScreenMessages.GetPanel("", "هل تود تعديل الاسم الأصلي؟", true, true, true, "نعم", "لا"))
            {
                MySQLClass.cmd1.CommandText = q;
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@w", dgv.Rows[e.RowIndex].Cells["الكلمة"].Value.ToString());
                MySQLClass.cmd1.Parameters.AddWithValue("@p", weight ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@i", dgv.Rows[e.RowIndex].Cells["الرقم"].Value.ToString());
                MySQLClass.cmd1.ExecuteNonQuery();
            }
        }

        private void btn_Delete_Click(object sender, EventArgs e)
        {

        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                // Declining sets the stop flag, so the worker returns at its next row check;
                // accepting lets the import keep running. Either way the tab closes.
                if (!ScreenMessages.GetPanel("تحذير", "استمرار الاستيراد في الخلفية", true, true, true, "موافق", "إلغاء"))
                {
                    CloseBackgService = true;
                }
            }
            Welcome.StartForm.myHome.TabClose();
        }

        private void txt_SearchStr_TextChanged(object sender, EventArgs e)
        {
            // Rebuilds the whole grid on every keystroke.
            cb_Lang_SelectedIndexChanged(sender, e);
        }

        private void cb_Lang_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips rebuilds that fire during construction.
            if (NotLoading) return;

            Dictionary<string, string> allWords = null;
            Hashtable langWords = null;

            if (cb_type.SelectedIndex == 0)
            {
                allWords = Classes.Accounts.GetAccountsDic();
                langWords = Classes.Words.getLangWords(cb_Lang.SelectedItem.ToString(), "Acc");
            }
            else
            {
                // For items, the dedup checkbox is passed on, so the dictionary itself decides
                // whether repeated names appear.
                allWords = Classes.Items.GetItemsDic("", chk_Rredundance.Checked);
                langWords = Classes.Words.getLangWords(cb_Lang.SelectedItem.ToString(), "Item");
            }
            DataTable o = new DataTable();
            o.Columns.Add("الرقم");
            o.Columns.Add("الكلمة");
            o.Columns.Add("ترجمتها");

            // Matching is a case-insensitive substring test on the trimmed search text; blank text
            // lists every entry.
            string value = txt_SearchStr.Text.Trim().ToLower();
            string col = "";
            bool isEmptyValue = string.IsNullOrWhiteSpace(value);
            int iteemsByIndex = cb_SearchBy.SelectedIndex;
            foreach (var arow in allWords)
            {
                // The Hashtable indexer returns null for a missing key, so untranslated entries
                // get an empty translation.
                string lang_s_word = langWords[arow.Key] == null ? "" : langWords[arow.Key].ToString();
                if (isEmptyValue)
                {
                    o.Rows.Add(arow.Key, arow.Value, lang_s_word);
                    continue;
                }

                // Search field 0 compares the id as is, without lowercasing; 1 uses the original
                // name and 2 uses the translation.
                if (iteemsByIndex == 0) col = arow.Key;
                else if (iteemsByIndex == 1) col = arow.Value.Trim().ToLower();
                else if (iteemsByIndex == 2) col = lang_s_word.Trim().ToLower();

                // A row whose searched field is empty is always kept. For example, searching
                // translations for "abc" still lists every untranslated word.
                if (col.Equals("") || col.Contains(value))
                {
                    o.Rows.Add(arow.Key, arow.Value, lang_s_word);
                }
            }
            dgv.DataSource = o;
            // Relative widths of 1.5 : 5 : 2 for the id, word and translation columns.
            dgv.Columns[0].FillWeight = 1.5F;
            dgv.Columns[1].FillWeight = 5F;
            dgv.Columns[2].FillWeight = 2F;
        }

        public string TranslateWithGoogle(string input, string languagePair)
        {
            try
            {
                // The input is inserted into the query string as given.
                string url = String.Format("http://www.google.com/translate_t?hl=en&ie=UTF8&text={0}&langpair={1}", input, languagePair);
                System.Net.WebClient wc = new System.Net.WebClient();
                wc.Encoding = System.Text.Encoding.UTF8;

                string result = wc.DownloadString(url);
                // Takes the text after the first span-title marker, then after the next '>', up to
                // the closing span tag. For example, <span title="x">hello</span> yields "hello".
                result = result.Substring(result.IndexOf("<span title=\"") + "<span title=\"".Length);
                result = result.Substring(result.IndexOf(">") + 1);
                result = result.Substring(0, result.IndexOf("</span>"));
                return result.Trim();
            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box and returns an empty string, which the
                // caller treats as "no translation".
                MessageBox.Show(ex.ToString());
                return String.Empty;
            }
        }

        public string TranslateGoogle(string text, string fromCulture, string toCulture)
        {
            fromCulture = fromCulture.ToLower();
            toCulture = toCulture.ToLower();

            // Reduces a culture to its primary subtag, so "en-US" becomes "en".
            string[] strFrom = fromCulture.Split(new char[] { '-' });
            if (strFrom.Length > 1)
                fromCulture = strFrom[0];
            string[] strTo = toCulture.Split(new char[] { '-' });
            if (strTo.Length > 1)
                toCulture = strTo[0];

            string url = string.Format(
                "http://translate.google.com/translate_a/t?client=j&text={0}&hl=en&sl={1}&tl={2}",
                System.Web.HttpUtility.UrlEncode(text, System.Text.Encoding.UTF8),
                fromCulture,
                toCulture);

            string result = null;

            try
            {
                System.Net.WebClient wc = new System.Net.WebClient();
                wc.Headers.Add(System.Net.HttpRequestHeader.UserAgent, "Mozilla/5.0");

                wc.Headers.Add(
                    System.Net.HttpRequestHeader.AcceptCharset,
                    "UTF-8");
                wc.Encoding = System.Text.Encoding.UTF8;

                result = wc.DownloadString(url);
            }
            catch (Exception)
            {
                // Error occurred - return null
                return null;
            }

            // Returns the raw response body without parsing it, or null if the download failed.
            return result;
        }
        private void btn_ImportOverInternet_Click(object sender, EventArgs e)
        {
            string sourceCulture= "ar"; //هذا هو النص المراد ترجمته من اللغة لالخاصة بالبرنامج
            string selectedLang = cb_Lang.SelectedItem.ToString();
            foreach (DataGridViewRow dgvr in dgv.Rows)
            {
                if (dgvr == null || dgvr.Cells.Count == 0 || dgvr.Cells[0] == null || dgvr.Cells[0].Value == null)
                    break;
                if (dgvr.Cells[0].Value.ToString().Trim().Equals(""))
                    continue;
                // Translates the original word in column 1 using the pair "ar|" plus the selected
                // language text, which is used directly as the target code.
                string wordTranslated = TranslateWithGoogle(dgvr.Cells[1].Value.ToString(), sourceCulture + "|" + selectedLang);
                if (string.IsNullOrWhiteSpace(wordTranslated))
                {
                    continue;
                }
                // The result is written only to the grid; it reaches the database when Save is
                // clicked.
                dgvr.Cells[2].Value = wordTranslated;//3 :العمود الثالث المراد ترجمته
            }
        }

        private void btn_Import_Click(object sender, EventArgs e)
        {
            if (!ScreenMessages.GetPanel("تحذير", "سيتم استيراد (" + cb_type.SelectedItem.ToString() + ") بلغة (" + cb_Lang.SelectedItem.ToString() + ")", true, true, true, "نعم", "لا"))
                return;

            OpenFileDialog od = new OpenFileDialog();
            od.Title = "استيراد " + cb_type.SelectedItem.ToString();
            od.Filter = "XLSX files|*.xlsx";
            od.InitialDirectory = Path.Combine(Application.StartupPath, @"SystemFiles/C-Files");
            if (od.ShowDialog() != DialogResult.OK)
                return;
            // The overlay hides the grid while the worker runs. RunWorkerAsync throws if a
            // previous import is still busy.
            filepath = od.FileName;
            LLL.Visible = false;
            PLoading.Visible = true;
            PLoading.BringToFront();
            label9.Text = "يتم الآن الإستيراد ... انتظر قليلاً";
            progressBar1.Maximum = 100;
            progressBar1.Step = 1;
            progressBar1.Value = 0;
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            Excel.Application xlApp = null;
            Excel.Workbook xlWorkBook = null;
            Excel.Worksheet xlWorkSheet = null;
            Excel.Range range = null;
            // Records the EXCEL process ids that exist before this import, so the cleanup below
            // can pick out the one started here.
            var excelPids = System.Diagnostics.Process.GetProcessesByName("EXCEL").Select(p => p.Id).ToList();

            try
            {
                xlApp = new Excel.Application();
                xlWorkBook = xlApp.Workbooks.Open(filepath);
                xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets[1];
                range = xlWorkSheet.UsedRange;
            }
            catch (Exception)
            {
                MessageBox.Show("هناك مشكلة في فتح الملف", "خطا");
                // Returns before the second try block, so its cleanup doesn't run;
                // RunWorkerCompleted still fires.
                return;
            }

            string error = "";
            MySql.Data.MySqlClient.MySqlConnection conn = null;
            try
            {
                conn = MySQLClass.GetTempConnection();
                if (conn == null)
                    return;
                var cmd = conn.CreateCommand();
                string type = cb_type.SelectedIndex == 0 ? "Acc" : "Item";
                string lang = cb_Lang.SelectedItem.ToString();

                // Row 1 is skipped as a header. Columns 1, 2 and 3 hold the id, the name and the
                // translation.
                for (int rCnt = 2; rCnt <= range.Rows.Count; rCnt++)
                {
                    if (CloseBackgService)
                        return;
                    if ((range.Cells[rCnt, 1] as Excel.Range).Value2 == null || (range.Cells[rCnt, 2] as Excel.Range).Value2 == null)
                        continue;
                    // Rows with an empty id or name report no progress. With 50 used rows, row 25
                    // reports 25*100/50 = 50, and the last row reports 100.
                    backgroundWorker1.ReportProgress(rCnt * 100/ range.Rows.Count);
                    string itemId = Convert.ToString((range.Cells[rCnt, 1] as Excel.Range).Value2);
                    string itemOrAccname = Convert.ToString((range.Cells[rCnt, 2] as Excel.Range).Value2);
                    // Both the id and the name go through Items.CheckExist. A failure adds a line
                    // with the sheet row number to error and skips the row.
                    if(!Classes.Items.CheckExist(itemId)|| !Classes.Items.CheckExist(itemOrAccname))
                    {
                        error += "السطر ("+rCnt+"): الصنف ("+ itemId + ") ("+itemOrAccname+") غير موجود" + Environment.NewLine;
                        continue;
                    }
                    // Value2 is dynamic. A non-text cell here fails the conversion to string, and
                    // the outer catch records it and ends the loop.
                    string itemOrAccTrans = (range.Cells[rCnt, 3] as Excel.Range).Value2;
                    Classes.Words WObj = new Classes.Words(itemId, lang, itemOrAccTrans, type);
                    // Every row reuses the one command created on the temporary connection.
                    WObj.replace(cmd);
                }
                if (!CloseBackgService)
                {
                    // DoWork runs off the UI thread, so the status message and grid rebuild are
                    // marshalled through Invoke.
                    PP.Invoke((MethodInvoker)delegate
                    {
                        ControlsStyle.StatusBarStyle(PP, "تم الاستيراد", true);
                        cb_Lang_SelectedIndexChanged(null, null);
                    });
                }
            }
            catch (Exception ex)
            {
                error += ex.Message + Environment.NewLine;
            } finally
            {
                if (conn != null) conn.Close();
                // Passing 0 closes the workbook without saving it.
                xlWorkBook.Close(0, Type.Missing, Type.Missing);
                xlApp.Quit();

                releaseObject(xlWorkSheet);
                releaseObject(xlWorkBook);
                releaseObject(xlApp);

                // Releasing COM references can leave the Excel process running. The EXCEL
                // process that the import started (one not running before it) is killed.
                System.Diagnostics.Process process = System.Diagnostics.Process.GetProcessesByName("EXCEL").Where(p => !excelPids.Contains(p.Id)).OrderByDescending(p => p.StartTime).FirstOrDefault();
                if (process != null && !process.HasExited)
                    process.Kill();
            }
            // Collected errors are written only after cleanup, so rows that were skipped are
            // reported even when the import finished.
            if (!string.IsNullOrWhiteSpace(error))
                Global.Functions.TextErrorFile(PP, error, "ErrorFile.txt");
        }
        private void releaseObject(object obj)
        {
            try
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(obj))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                // This clears only the local parameter; the caller's variables keep their
                // references.
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Unable to release the Object " + ex.ToString());
            }
            finally
            {
                // Runs a full collection on every call, whether or not the release succeeded.
                GC.Collect();
            }
        }
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, so the bar and label can be updated directly.
            progressBar1.Value = e.ProgressPercentage;
            label9.Text = (e.ProgressPercentage).ToString() + "%";
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Always reports the import as finished, including after an open failure or a stop
            // requested from Back.
            progressBar1.Value = 100;
            LLL.Visible = true;
            PLoading.Visible = false;
            ScreenMessages.GetPanel("", "تم الاستيراد", true, false, true, "موافق", "إلغاء");
        }

        #endregion
    }
}
