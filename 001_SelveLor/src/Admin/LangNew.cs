/*
 * Edits one language's translated strings in a grid, where each row pairs a word id with its
 * string in that language. The constructor lists every id from Words.getWordsIds and fills in
 * strings from Words.getLangWords, leaving missing ones blank. Search, find-and-replace and file
 * import change only the grid; nothing reaches Words until Save writes each row back through
 * Words.replace. Export and import share a plain text format of alternating id and string lines.
 * The three global language tables are cleared on open and on save, and after a save only the
 * current language's table is refilled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Style;
using SelveLor.Classes;
using SelveLor.Welcome;
using Globals = SelveLor.Welcome.Globals;

namespace SelveLor.Admin
{
    public partial class LangNew : Form
    {
         public Panel PP;
        /// <summary>
        /// Id of the language being edited; passed to every Words call and used as the default
        /// export file name.
        /// </summary>
        string langId="";

        public LangNew(string langId="")
        {
            InitializeComponent();
            this.langId = langId;
            SelveLor.Welcome.Globals.GlobalVars.langTableAr.Clear();
            SelveLor.Welcome.Globals.GlobalVars.langTableEng.Clear();
            SelveLor.Welcome.Globals.GlobalVars.langTableHe.Clear();

            cbSearchBy.SelectedIndex = 0;
            ControlsStyle.Win8Box60(PP, 220, 1, "FunBack", Global.Functions.getLangStr("Back"), backFun);
            ControlsStyle.Win8Box60(PP, 320, 1, "FunExport", "تصدير الى ملف", exportFun);
            ControlsStyle.Win8Box60(PP, 420, 1, "FunDelete", "حذف اللغة", deleteFun);
            ControlsStyle.Win8Box60(PP, 520, 1, "FunSearch", "استيراد من ملف", importFun);
            ControlsStyle.Win8Box60(PP, 620, 1, "FunSave", Global.Functions.getLangStr("Save"), saveFun);

            ControlsStyle.HeaderLabelStyle(LLL, P2);
            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P2, 1, 4);
            Lreplace.Font = ControlsStyle.coconFont[5];
            Lreplace.BackColor = Color.White;
            Lreplace.ForeColor = ControlsStyle.getColor(0, 0);
            label1.Font = ControlsStyle.coconFont[5];
            label1.BackColor = Color.White;
            label1.ForeColor = ControlsStyle.getColor(0, 0);
            // Rows follow the order of the id list, and an id with no string in this language gets
            // an empty cell rather than being left out.
            List<string> wordsIds = Words.getWordsIds("");
            Hashtable wordsTable = Words.getLangWords(langId);
            DataTable wordsBinding = new DataTable();
            wordsBinding.Columns.Add("Word Id");
            wordsBinding.Columns.Add("Word String");
            foreach (string key in wordsIds)
            {
                string val = wordsTable[key] == null ? "" : wordsTable[key].ToString();
                wordsBinding.Rows.Add(key, val);
            }

            gridviewWords.DataSource = wordsBinding;
            gridviewWords.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridviewWords.DefaultCellStyle.BackColor = Color.White;
            gridviewWords.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            gridviewWords.DefaultCellStyle.ForeColor = Color.Black;
            gridviewWords.AlternatingRowsDefaultCellStyle.ForeColor = Color.Black;

        }
        public void backFun(object sender, EventArgs e)
        {
            SelveLor.Welcome.StartForm.myHome.TabClose(false);
        }
        public void deleteFun(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to delete this language completely?", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Words.deleteLang(langId);
                SelveLor.Welcome.StartForm.myHome.TabClose(false);
            }
        }
        public void saveFun(object sender, EventArgs e)
        {
            // Moves focus off the grid so that a cell still being edited is committed before the
            // rows are read.
            tbSearchStr.Focus();
            SelveLor.Welcome.Globals.GlobalVars.langTableAr.Clear();
            SelveLor.Welcome.Globals.GlobalVars.langTableEng.Clear();
            SelveLor.Welcome.Globals.GlobalVars.langTableHe.Clear();

            

            Words words = new Words();

            // Rows hidden by a search are saved too, because the loop walks every row whether or
            // not it is visible.
            foreach (DataGridViewRow row in gridviewWords.Rows)
            {
                    // The first row with no id value ends the loop, so no row after it is saved; a
                    // row whose id is only spaces is skipped instead. One Words object is reused,
                    // and its fields are overwritten before each replace call.
                    if (row == null || row.Cells.Count == 0 || row.Cells[0] == null || row.Cells[0].Value==null)
                        break;
                    if (row.Cells[0].Value.ToString().Trim().Equals(""))
                        continue;
                    words.WordId = row.Cells[0].Value.ToString();
                    words.WordString = row.Cells[1].Value.ToString();
                    words.LangId = langId;
                    words.replace();
            }
            if (langId == Globals.GlobalVars.lang)
                Words.fillLangTable(langId);
            ControlsStyle.StatusBarStyle(PP, "تم", false);
        }
        public void exportFun(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = langId + ".lang";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!saveFileDialog1.FileName.EndsWith(".lang"))
                    saveFileDialog1.FileName += ".lang";
                // Each row becomes two lines, the id and then the string, each ending in "\n".
                // Rows without an id are skipped.
                string rows = "";
                 foreach (DataGridViewRow row in gridviewWords.Rows)
                    if(row.Cells[0].Value!=null)
                        rows += row.Cells[0].Value.ToString() + "\n" + row.Cells[1].Value.ToString() + "\n";

                 MessageBox.Show(saveFileDialog1.FileName);
                File.WriteAllText(saveFileDialog1.FileName, rows);
            }
            ControlsStyle.StatusBarStyle(PP, "تم", false);
        }
        /// <summary>
        /// Lines are read in pairs: even-numbered lines, counting from zero, are ids and odd ones
        /// are their strings, so the lines Back, x, Save, y give Back→x and Save→y. For a duplicate
        /// id only the first string is kept, and a trailing id with no string line is dropped. The
        /// bool in each pair records whether the id matched the known id list.
        /// </summary>
        public void importFun(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string[] rows = File.ReadAllLines(openFileDialog1.FileName);
                Hashtable wordsTables = new Hashtable();
                bool word = true;
                string currWord = "";
                foreach (string row in rows)
                {
                    if (word)
                        currWord = row;
                    else
                        if (!wordsTables.ContainsKey(currWord))
                            wordsTables.Add(currWord, new KeyValuePair<string, bool>(row, false));
                    word = !word;
                }



                gridviewWords.DataSource = null;
                // Known ids come first, in list order, taking the imported string or an empty one.
                // A string already in the grid is therefore blanked when its id is absent from the
                // file.
                List<string> wordsIds = Words.getWordsIds("");
                DataTable wordsBinding = new DataTable();
                wordsBinding.Columns.Add("Word Id");
                wordsBinding.Columns.Add("Word String");
                foreach (string key in wordsIds)
                {
                    string val = wordsTables[key] == null ? "" : ((KeyValuePair<string, bool>)wordsTables[key]).Key.ToString();
                    if (wordsTables[key] != null)
                        wordsTables[key] = new KeyValuePair<string, bool>(val, true);
                    wordsBinding.Rows.Add(key, val);
                }

                // Imported ids that are not in the known list are appended afterwards, in the
                // Hashtable's enumeration order.
                foreach (DictionaryEntry entry in wordsTables)
                {
                    if (!((KeyValuePair<string, bool>)entry.Value).Value)
                        wordsBinding.Rows.Add(entry.Key.ToString(), ((KeyValuePair<string, bool>)entry.Value).Key.ToString());
                }

                gridviewWords.DataSource = wordsBinding;
                gridviewWords.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }
            ControlsStyle.StatusBarStyle(PP, "تم", false);
        }
        private void tbSearchStr_TextChanged(object sender, EventArgs e)
        {
            int col=0;
            // A row that holds the current cell cannot be hidden, so the current cell is cleared
            // first.
            gridviewWords.CurrentCell=null;
            foreach (DataGridViewRow row in gridviewWords.Rows)
            {
                if (row == null || row.Cells.Count == 0 || row.Cells[0] == null || row.Cells[0].Value == null)
                    continue;
                // The combo items run in the reverse order of the columns: index 0 ("Word String")
                // searches column 1, and index 1 ("Word Id") searches column 0.
                if (cbSearchBy.SelectedIndex == 0)
                    col = 1;
                else
                    col = 0;
                // Matches the trimmed text as a case-insensitive substring; an empty or all-space
                // search shows every row.
                if (row.Cells[col].Value.ToString().ToLower().Contains(tbSearchStr.Text.Trim().ToLower()) || tbSearchStr.Text.Trim().Equals(""))
                    row.Visible = true;
                else
                    row.Visible = false;
            }
        }

        /// <summary>
        /// In a row that has an id, only the string column can be edited. A row whose id is empty,
        /// such as a newly added one, stays fully editable so that an id can be typed.
        /// </summary>
        private void gridviewWords_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            
           
           gridviewWords.Rows[e.RowIndex].ReadOnly = true;
           if (gridviewWords.Rows[e.RowIndex].Cells[0].Value != null && !gridviewWords.Rows[e.RowIndex].Cells[0].Value.ToString().Trim().Equals("") && e.ColumnIndex != 1)
               return;
           gridviewWords.Rows[e.RowIndex].ReadOnly = false;
           
        }

        /// <summary>
        /// Replaces, ordinally and case-sensitively, every occurrence in the string column of all
        /// rows, hidden ones included, and counts the rows that changed. For example, "Save file"
        /// with file→doc becomes "Save doc" and counts as 1. Nothing is stored until Save.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            int countChanges = 0;
            // An empty search word is rejected, because string.Replace throws on an empty old
            // value.
            if (tbWord.Text.Equals(""))
                return;
            foreach (DataGridViewRow row in gridviewWords.Rows)
            {
                if (row == null || row.Cells.Count == 0 || row.Cells[0] == null || row.Cells[0].Value == null)
                    continue;
                string cell = row.Cells[1].Value.ToString();
                row.Cells[1].Value = row.Cells[1].Value.ToString().Replace(tbWord.Text, tbOtherWord.Text);
                if(!cell.Equals(row.Cells[1].Value.ToString()))
                    countChanges++;
            }
            MessageBox.Show(countChanges.ToString()+" words have been changed");
        }
    }
}
