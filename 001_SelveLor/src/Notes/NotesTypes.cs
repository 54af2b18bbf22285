/*
 * Keeps one Classes.NotesTypes object, `type`, as the card's working copy. Every path goes through
 * Choose: a list move, a cell click, the New button, and the reload after saving or toggling.
 * Choose replaces that object with a fresh one and, for a nonzero id, retrieves it. The colour
 * swatches write straight into `type` through PickColor, while name and description are read from
 * the text boxes only at Save. Save and ToggleActive both rebind the list with ShowTypes and then
 * call Choose again with the same id, so the card shows what was stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Style;

namespace SelveLor.Notes
{
    /// <summary>
    /// The kinds of notes (table notestypes), active and stopped: a kind chosen in the list fills the card
    /// (name, description, colour); "حفظ" adds or updates it, "إيقاف/تفعيل" stops a kind (isActive N, out of the
    /// kinds in use) or brings it back.
    /// </summary>
    public class NotesTypes : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public DataGridView dgv = new DataGridView { Name = "dgv" };
        readonly TextBox txt_Name = new TextBox { Name = "txt_Name" }, txt_Desc = new TextBox { Name = "txt_Desc" };
        readonly Panel P_Colors = new Panel { Name = "P_Colors" };
        readonly Label lbl_Message = new Label { Name = "lbl_Message", ForeColor = Color.White };
        /// <summary>
        /// The record the card edits; its NotesTypesID decides between insert and update at Save, 0
        /// meaning it has not been stored yet.
        /// </summary>
        Classes.NotesTypes type = new Classes.NotesTypes();

        public NotesTypes()
        {
            ControlsStyle.TitleLabel(PP, "أنواع الملاحظات");
            dgv.Bounds = new Rectangle(340, 50, 530, 420);
            ControlsStyle.FormatDgv(dgv);
            // SelectionChanged also fires when ShowTypes rebinds the grid; the Focused check keeps
            // a rebinding from replacing the card while the grid lacks focus. Column 0 is read as
            // the kind's id.
            dgv.SelectionChanged += (s, e) => { if (dgv.CurrentRow != null && dgv.Focused) Choose(Convert.ToInt64(dgv.CurrentRow.Cells[0].Value)); };
            // CellClick covers a click on the row that is already current, which raises no
            // SelectionChanged; RowIndex -1 is the header and is skipped.
            dgv.CellClick += (s, e) => { if (e.RowIndex >= 0) Choose(Convert.ToInt64(dgv.Rows[e.RowIndex].Cells[0].Value)); };
            string[] captions = { "اسم النوع", "الوصف", "اللون" };
            Control[] boxes = { txt_Name, txt_Desc, P_Colors };
            // Each caption and its box share a slot 60 pixels high: for i = 2, the colour, the
            // label sits at y 170 and the panel at y 194.
            for (int i = 0; i < boxes.Length; i++)
            {
                PP.Controls.Add(new Label { Text = captions[i], Bounds = new Rectangle(20, 50 + i * 60, 300, 22), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
                boxes[i].Bounds = new Rectangle(20, 74 + i * 60, 300, 26);
                boxes[i].Font = ControlsStyle.coconFont[4];
                PP.Controls.Add(boxes[i]);
            }
            // Ten swatches in a row, 30 pixels apart and 28 wide, take ControlsStyle.getColor(0)
            // to getColor(9); a click passes the swatch's own BackColor to PickColor.
            for (int i = 0; i < 10; i++)
            {
                Label swatch = new Label { Name = "clr" + i, BackColor = ControlsStyle.getColor(i), Bounds = new Rectangle(i * 30, 0, 28, 26), Cursor = Cursors.Hand };
                swatch.Click += (s, e) => PickColor(((Label)s).BackColor);
                P_Colors.Controls.Add(swatch);
            }
            lbl_Message.Bounds = new Rectangle(20, 240, 300, 26);
            lbl_Message.Font = ControlsStyle.coconFont[3];
            PP.Controls.AddRange(new Control[] { dgv, lbl_Message });
            CustomButton btn_New = new CustomButton { Name = "btn_New", labelText = "جديد", Icon = Properties.Resources.FunNew };
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = "حفظ", Icon = Properties.Resources.FunSave };
            CustomButton btn_Active = new CustomButton { Name = "btn_Active", labelText = "إيقاف/تفعيل", Icon = Properties.Resources.FunActive };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_New.Click += (s, e) => Choose(0);
            btn_Save.Click += (s, e) => Save();
            btn_Active.Click += (s, e) => ToggleActive();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            ControlsStyle.ArrangeButtonsNew(PP, 870, 485, 10, btn_New, btn_Save, btn_Active, btn_Back);
            // ShowTypes and Choose(0) must run after the swatches exist, since PickColor marks the
            // swatch that matches the card's colour.
            ShowTypes();
            Choose(0);
        }

        void ShowTypes() => dgv.DataSource = Classes.NotesTypes.GetAllTypes();

        /// <summary>The kind of that id in the card; 0 a new one.</summary>
        void Choose(long id)
        {
            // A fresh object drops unsaved edits and any colour picked for the previous kind; with
            // id 0 the card shows the defaults of a new Classes.NotesTypes.
            type = new Classes.NotesTypes();
            if (id != 0) type.retrieve(id);
            txt_Name.Text = type.NotesTypesString;
            txt_Desc.Text = type.NotesTypesDesc;
            PickColor(type.NoteColor);
            // The message is the new-kind text for id 0, the stopped text when isActive is 'N',
            // and empty for an active kind.
            lbl_Message.Text = id == 0 ? "نوع جديد" : type.isActive == 'N' ? "موقوف" : "";
        }

        void PickColor(Color color)
        {
            // The colour goes into the record even when no swatch matches; swatches compare by
            // ToArgb, so a stored colour outside the ten leaves all of them unmarked.
            type.NoteColor = color;
            foreach (Label swatch in P_Colors.Controls)
                swatch.BorderStyle = swatch.BackColor.ToArgb() == color.ToArgb() ? BorderStyle.Fixed3D : BorderStyle.None;
        }

        void Save()
        {
            // A name of only spaces counts as empty; nothing is stored and the card keeps what was
            // typed.
            if (txt_Name.Text.Trim() == "")
            {
                lbl_Message.Text = "أدخل اسم النوع";
                return;
            }
            // The name is stored trimmed, the description as typed.
            type.NotesTypesString = txt_Name.Text.Trim();
            type.NotesTypesDesc = txt_Desc.Text;
            if (type.NotesTypesID == 0) type.insert(); else type.update();
            ShowTypes();
            // For a new kind the id passed here is whatever insert left in NotesTypesID; if it is
            // still 0 the card opens empty again.
            Choose(type.NotesTypesID);
        }

        void ToggleActive()
        {
            // A card not yet saved has nothing to stop or bring back.
            if (type.NotesTypesID == 0) return;
            // The current isActive picks the direction: 'N' calls activate, anything else stops
            // the kind through delete.
            if (type.isActive == 'N') type.activate(type.NotesTypesID); else type.delete(type.NotesTypesID);
            ShowTypes();
            // Choosing the same id again reloads isActive, so the next click goes the other way
            // and the message shows the new state.
            Choose(type.NotesTypesID);
        }
    }
}
