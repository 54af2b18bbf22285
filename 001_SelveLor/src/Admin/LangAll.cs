using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Admin
{
    /// <summary>
    /// The language settings: the words of table words (the captions that Functions.getLangStr reads),
    /// one row a word and one column a language. New rows are new words; "حفظ" writes the changed
    /// words and reloads the program's captions; "حذف" deletes the selected word in every language;
    /// "لغة جديدة" adds a language's column; "تعديل اللغة" opens the words of the selected column's
    /// language alone (LangEdit).
    /// </summary>
    public class LangAll : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public DataGridView dgv = new DataGridView { Name = "dgv", AllowUserToAddRows = true };
        readonly Dictionary<string, Dictionary<string, string>> saved = new Dictionary<string, Dictionary<string, string>>();
        DataTable words;
        int rowsSaved;

        public LangAll()
        {
            ControlsStyle.TitleLabel(PP, "اعدادات اللغة");
            dgv.Bounds = new Rectangle(20, 50, 850, 420);
            ControlsStyle.FormatDgv(dgv, false, true);
            ControlsStyle.DgvNewRow(dgv);
            // A saved word keeps its id: a new id is a new row.
            dgv.CellBeginEdit += (s, e) => e.Cancel = e.ColumnIndex == 0 && e.RowIndex < rowsSaved;
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = Functions.getLangStr("Save"), Icon = Properties.Resources.FunSave };
            CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", labelText = "حذف", Icon = Properties.Resources.DeleteIco };
            CustomButton btn_NewLang = new CustomButton { Name = "btn_NewLang", labelText = "لغة جديدة", Icon = Properties.Resources.FunNew };
            CustomButton btn_Edit = new CustomButton { Name = "btn_Edit", labelText = "تعديل اللغة", Icon = Properties.Resources.FunEdit };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_Save.Click += (s, e) => Save();
            btn_Delete.Click += (s, e) => DeleteWord();
            btn_NewLang.Click += (s, e) => NewLanguage();
            btn_Edit.Click += (s, e) => EditLanguage();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.Add(dgv);
            ControlsStyle.ArrangeButtonsNew(PP, 870, 480, 10, btn_Save, btn_Delete, btn_NewLang, btn_Edit, btn_Back);
            Fill(Words.retriveLangs().Union(new[] { "ar" }));
        }

        /// <summary>The words of the languages, as they stand in the database.</summary>
        void Fill(IEnumerable<string> langs)
        {
            saved.Clear();
            foreach (string lang in langs.Where(l => !string.IsNullOrWhiteSpace(l)).Distinct())
                saved[lang] = Words.getLangWordsDic(lang);
            words = new DataTable();
            words.Columns.Add("WordId");
            foreach (string lang in saved.Keys) words.Columns.Add(lang);
            foreach (string id in saved.Values.SelectMany(d => d.Keys).Distinct().OrderBy(k => k))
                words.Rows.Add(new object[] { id }.Concat(saved.Keys.Select(l => (object)(saved[l].TryGetValue(id, out string w) ? w : ""))).ToArray());
            rowsSaved = words.Rows.Count;
            words.AcceptChanges();
            dgv.DataSource = words;
        }

        /// <summary>Writes each word that was added or changed, deletes each one emptied, and reloads the captions.</summary>
        void Save()
        {
            dgv.EndEdit();
            // The row being typed goes into the table.
            dgv.BindingContext[words].EndCurrentEdit();
            foreach (DataRow row in words.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted))
            {
                string id = row[0].ToString().Trim();
                if (id == "") continue;
                foreach (string lang in saved.Keys)
                {
                    string text = row[lang].ToString();
                    saved[lang].TryGetValue(id, out string before);
                    if (text == (before ?? "")) continue;
                    if (text == "") new Words(id, lang, "").delete();
                    else new Words(id, lang, text).replace();
                }
            }
            Words.fillLangTable(GlobalVars.lang);
            Fill(saved.Keys.ToList());
            ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false);
        }

        void DeleteWord()
        {
            if (dgv.CurrentRow == null || dgv.CurrentRow.IsNewRow) return;
            string id = dgv.CurrentRow.Cells[0].Value?.ToString() ?? "";
            if (id == "" || !ScreenMessages.GetPanel("حذف", id, true, true, false)) return;
            foreach (string lang in saved.Keys) new Words(id, lang, "").delete();
            Words.fillLangTable(GlobalVars.lang);
            Fill(saved.Keys.ToList());
        }

        void NewLanguage()
        {
            string lang = ScreenMessages.GetPanelEditText("رمز اللغة الجديدة (مثل en)", true, true).Trim();
            if (lang == "" || saved.ContainsKey(lang)) return;
            Fill(saved.Keys.Concat(new[] { lang }).ToList());
        }

        /// <summary>Opens the words of the language of the selected column.</summary>
        void EditLanguage()
        {
            int col = dgv.CurrentCell?.ColumnIndex ?? 0;
            GlobalVars.idParameter = col > 0 ? dgv.Columns[col].Name : "ar";
            Welcome.StartForm.myHome.TabMethod("new", "LangEdit", "اللغة والكلمات");
        }
    }
}
