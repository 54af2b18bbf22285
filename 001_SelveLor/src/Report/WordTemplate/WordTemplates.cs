/*
 * Edits the Word templates, where each template is a set of fields (variable, value, name) that
 * share a template name. Changing the combo text reloads the template's fields into an editable
 * grid, which is bound to the fields table. Save writes every non-empty row in that table: rows
 * without an Id are inserted and the rest are updated. DeleteField removes the selected saved
 * field. Both Save and DeleteField then reload the grid, so newly inserted rows get their Ids.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Report.WordTemplate
{
    /// <summary>
    /// The Word templates (table wordtemplates: a template is the fields that share its name): a template chosen or
    /// typed shows its fields, each a variable of the document, the value put in its place and its name; new rows are
    /// new fields, "حفظ" writes them (a variable once in a template), "حذف" deletes the field chosen.
    /// </summary>
    public class WordTemplates : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly ComboBox cmb_Template = new ComboBox { Name = "cmb_Template" };
        public DataGridView dgv = new DataGridView { Name = "dgv" };
        /// <summary>
        /// This is the table bound to dgv. ShowFields replaces it, and Save reads the user's edits
        /// back from it.
        /// </summary>
        DataTable fields;

        public WordTemplates()
        {
            ControlsStyle.TitleLabel(PP, "قوالب Word");
            PP.Controls.Add(new Label { Text = "القالب", Bounds = new Rectangle(770, 50, 100, 26), ForeColor = Color.White, Font = ControlsStyle.coconFont[4] });
            cmb_Template.Bounds = new Rectangle(500, 50, 260, 26);
            cmb_Template.Font = ControlsStyle.coconFont[4];
            cmb_Template.Items.AddRange(Classes.WordTemplates.liWordTemplatesString().ToArray());
            cmb_Template.TextChanged += (s, e) => ShowFields();
            dgv.Bounds = new Rectangle(20, 90, 850, 380);
            ControlsStyle.FormatDgv(dgv, false, true);
            ControlsStyle.DgvNewRow(dgv);
            dgv.DataBindingComplete += (s, e) => dgv.Columns[0].Visible = false;
            PP.Controls.Add(cmb_Template);
            PP.Controls.Add(dgv);
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = Functions.getLangStr("Save"), Icon = Properties.Resources.FunSave };
            CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", labelText = "حذف", Icon = Properties.Resources.DeleteIco };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_Save.Click += (s, e) => Save();
            btn_Delete.Click += (s, e) => DeleteField();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            ControlsStyle.ArrangeButtonsNew(PP, 870, 485, 10, btn_Save, btn_Delete, btn_Back);
            // Loads the grid once before any template is chosen, so that rows can be typed into it
            // straight away.
            ShowFields();
        }

        void ShowFields()
        {
            fields = new DataTable();
            foreach (string c in new[] { "Id", "المتغير", "القيمة", "الاسم" }) fields.Columns.Add(c);
            foreach (Classes.WordTemplates f in Classes.WordTemplates.liWordTemplates(cmb_Template.Text.Trim()))
                fields.Rows.Add(f.Id, f.WordVariable, f.WordValue, f.WordName);
            dgv.DataSource = fields;
        }

        void Save()
        {
            string template = cmb_Template.Text.Trim();
            // Commits any cell still being edited, so its value reaches fields before the rows are
            // read.
            dgv.EndEdit();
            // Deleted rows and rows with a blank variable are skipped, so they are never saved.
            var rows = fields.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && r[1].ToString().Trim() != "").ToList();
            // Variables are compared after trimming, so "Name" and " Name " count as duplicates,
            // and the whole save is refused.
            if (template == "" || rows.GroupBy(r => r[1].ToString().Trim()).Any(g => g.Count() > 1))
            {
                ControlsStyle.StatusBarStyle(PP, "أدخل القالب، والمتغير مرة واحدة", true);
                return;
            }
            foreach (DataRow r in rows)
            {
                long id;
                // A row typed by the user has an empty Id, which leaves id at 0 and makes that row
                // an insert.
                long.TryParse(r[0].ToString(), out id);
                var field = new Classes.WordTemplates { Id = id, TempString = template, WordVariable = r[1].ToString().Trim(), WordValue = r[2].ToString(), WordName = r[3].ToString() };
                if (id == 0) field.insert(); else field.update();
            }
            if (!cmb_Template.Items.Contains(template)) cmb_Template.Items.Add(template);
            ShowFields();
            ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false);
        }

        void DeleteField()
        {
            // The new-row placeholder and rows that have not yet been saved (empty Id) are
            // ignored.
            if (dgv.CurrentRow == null || dgv.CurrentRow.IsNewRow || dgv.CurrentRow.Cells[0].Value?.ToString() == "") return;
            new Classes.WordTemplates { Id = long.Parse(dgv.CurrentRow.Cells[0].Value.ToString()), WordVariable = dgv.CurrentRow.Cells[1].Value.ToString() }.delete();
            ShowFields();
        }
    }
}
