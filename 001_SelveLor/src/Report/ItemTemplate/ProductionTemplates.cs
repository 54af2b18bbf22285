/*
 * Edits the production templates, where each template is a set of item lines with quantities.
 * Typing or choosing a template name in the combo box reloads its lines into the grid through
 * ShowLines. AddLine checks the template, item and quantity, inserts one line and then reloads the
 * grid. DeleteLine removes the grid's current row and then reloads. The searcher attached to
 * txt_Item writes the chosen item's id into the hidden lbl_ItemId, and AddLine reads the id from
 * there.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Report.ItemTemplate
{
    /// <summary>
    /// The production templates (table productiontemplates: a template is the item lines, with their quantities,
    /// that share its name): a template chosen or typed shows its lines; "إضافة" adds the item and quantity typed
    /// as a line of it, "حذف" deletes the line chosen.
    /// </summary>
    public class ProductionTemplates : Form
    {
        /// <summary>
        /// All controls are placed on this panel rather than directly on the form.
        /// </summary>
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly ComboBox cmb_Template = new ComboBox { Name = "cmb_Template" };
        readonly TextBox txt_Item = new TextBox { Name = "txt_Item" }, txt_Quantity = new TextBox { Name = "txt_Quantity" };
        /// <summary>
        /// This label is hidden and only holds the item id that the searcher fills in, so the user
        /// never edits it.
        /// </summary>
        readonly Label lbl_ItemId = new Label { Name = "lbl_ItemId", Visible = false };
        public DataGridView dgv = new DataGridView { Name = "dgv" };

        public ProductionTemplates()
        {
            ControlsStyle.TitleLabel(PP, "قوالب الإنتاج");
            string[] captions = { "القالب", "الصنف", "الكمية" };
            Control[] boxes = { cmb_Template, txt_Item, txt_Quantity };
            int[] widths = { 260, 300, 120 };
            // The boxes are laid out from right to left: each box starts at right minus its width,
            // and right then moves left by that width plus 10. This gives the template 610–870,
            // the item 300–600 and the quantity 170–290.
            for (int i = 0, right = 870; i < boxes.Length; right -= widths[i] + 10, i++)
            {
                PP.Controls.Add(new Label { Text = captions[i], Bounds = new Rectangle(right - widths[i], 48, widths[i], 22), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
                boxes[i].Bounds = new Rectangle(right - widths[i], 72, widths[i], 26);
                boxes[i].Font = ControlsStyle.coconFont[4];
                PP.Controls.Add(boxes[i]);
            }
            PP.Controls.Add(lbl_ItemId);
            new Classes.A_Searcher(PP, PP, txt_Item, lbl_ItemId, lbl_ItemId, txt_Quantity, "Item", 3, 3, 0, false, false, true);
            Welcome.Globals.EffectsClass.TextBox_Effects(txt_Quantity, "1");
            dgv.Bounds = new Rectangle(20, 110, 850, 360);
            ControlsStyle.FormatDgv(dgv);
            // Column 0 is the row Id, and it is hidden again after every binding because each new
            // DataSource rebuilds the columns.
            dgv.DataBindingComplete += (s, e) => dgv.Columns[0].Visible = false;
            PP.Controls.Add(dgv);
            cmb_Template.Items.AddRange(Classes.ProductionTemplates.liProductionTemplatesString().ToArray());
            // The grid is reloaded on every text change, so partial names typed into the combo
            // also query their lines.
            cmb_Template.TextChanged += (s, e) => ShowLines();
            CustomButton btn_Add = new CustomButton { Name = "btn_Add", labelText = "إضافة", Icon = Properties.Resources.FunNew };
            CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", labelText = "حذف", Icon = Properties.Resources.DeleteIco };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_Add.Click += (s, e) => AddLine();
            btn_Delete.Click += (s, e) => DeleteLine();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            ControlsStyle.ArrangeButtonsNew(PP, 870, 485, 10, btn_Add, btn_Delete, btn_Back);
        }

        /// <summary>
        /// Builds a fresh table of Id, item id, item name and quantity, looking up the name of each
        /// line's item in the items table.
        /// </summary>
        void ShowLines()
        {
            DataTable lines = new DataTable();
            foreach (string c in new[] { "Id", "الرقم", "الصنف", "الكمية" }) lines.Columns.Add(c);
            foreach (Classes.ProductionTemplates line in Classes.ProductionTemplates.liProductionTemplates(cmb_Template.Text.Trim()))
                lines.Rows.Add(line.Id, line.theitemid, Functions.GetVal("ItemString", "items", "ItemId", line.theitemid), line.Quantity);
            dgv.DataSource = lines;
        }

        /// <summary>A line of the item chosen (not one already in the template) and a quantity above 0.</summary>
        void AddLine()
        {
            double quantity;
            // The id in lbl_ItemId counts only while txt_Item has text, so an id left over from an
            // earlier choice is not used after the box is cleared.
            string template = cmb_Template.Text.Trim(), item = txt_Item.Text.Trim() == "" ? "" : lbl_ItemId.Text;
            // The line is refused if the template is empty, no item is chosen, the quantity is not
            // a number or is 0 or less (for example "0" or "abc"), or the item is already in this
            // template.
            if (template == "" || item == "" || !double.TryParse(txt_Quantity.Text, out quantity) || quantity <= 0
                || Classes.ProductionTemplates.liProductionTemplates(template).Any(l => l.theitemid == item))
            {
                ControlsStyle.StatusBarStyle(PP, "أدخل القالب وصنفاً غير موجود فيه وكمية", true);
                return;
            }
            // The quantity is stored as the parsed double's text, so "2.50" is saved as "2.5".
            new Classes.ProductionTemplates { TempString = template, theitemid = item, Quantity = quantity.ToString() }.insert();
            // A template name that is new is added to the combo once its first line has been
            // saved.
            if (!cmb_Template.Items.Contains(template)) cmb_Template.Items.Add(template);
            txt_Item.Text = txt_Quantity.Text = "";
            ShowLines();
        }

        void DeleteLine()
        {
            if (dgv.CurrentRow == null) return;
            // CurrentRow is null when the grid is empty. Otherwise the line is deleted by its Id
            // (cell 0) together with its item id (cell 1).
            new Classes.ProductionTemplates { Id = long.Parse(dgv.CurrentRow.Cells[0].Value.ToString()), theitemid = dgv.CurrentRow.Cells[1].Value.ToString() }.delete();
            ShowLines();
        }
    }
}
