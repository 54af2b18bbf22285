using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Style;
using SelveLor.Welcome.Globals;

namespace SelveLor.Itqan2024.SubItem
{
    /// <summary>
    /// One profile of a group of the profile tree (a row of SubItemTree): its name in the screen's
    /// language, barcode, piece length, weight of a metre, section area, bundle count,
    /// closed/open, thin/thick and note, under the header labels L1 to L10.
    /// </summary>
    public class QCControl : UserControl
    {
        static readonly string[] Languages = { "ar", "en", "he" };
        readonly Classes.SubItem subitem;
        readonly Panel P2;
        public Panel PP;
        public Label lbl_Number;
        public TextBox txt_Name, txt_Barcode, txt_Height, txt_Weight, txt_Area, txt_NumRapta, txt_OpenClose, txt_Thin, txt_Note;

        public QCControl(int i, Panel P2, Classes.SubItem subitem)
        {
            this.P2 = P2;
            this.subitem = subitem ?? new Classes.SubItem();
            InitializeComponent();
            lbl_Number.Text = (i + 1).ToString();
            ControlsStyle.PanelBackground(PP, i % 2 == 0 ? 9 : 0);
            lbl_Number.BackColor = ControlsStyle.getColor(i % 2 == 0 ? 0 : 9);
            if (subitem == null) return;
            txt_Name.Text = Classes.SubItemWords.retreiveSubItemString(subitem.Id);
            txt_Barcode.Text = subitem.Barcode;
            txt_Height.Text = subitem.height == 0 ? "" : subitem.height.ToString();
            txt_Weight.Text = subitem.weight == 0 ? "" : subitem.weight.ToString();
            txt_Area.Text = subitem.area == 0 ? "" : subitem.area.ToString();
            txt_NumRapta.Text = subitem.NumRapta;
            txt_OpenClose.Text = subitem.OpenClose.ToString();
            txt_Thin.Text = subitem.Thin.ToString();
            txt_Note.Text = subitem.Note;
        }

        /// <summary>
        /// The profile's names in the three languages (Arabic, English, Hebrew), the one of the
        /// screen's language from the row; null for an empty row.
        /// </summary>
        public List<Classes.SubItemWords> GetSubItemWords()
        {
            if (string.IsNullOrWhiteSpace(txt_Name.Text)) return null;
            return Languages.Select((lang, i) => new Classes.SubItemWords
            {
                LangId = lang,
                WordString = i == GlobalVars.languageID - 1 || string.IsNullOrWhiteSpace(subitem.Id)
                    ? txt_Name.Text.Trim() : Classes.SubItemWords.retreiveSubItem(subitem.Id, lang)?.WordString ?? txt_Name.Text.Trim()
            }).ToList();
        }

        /// <summary>The row's profile (a new one has no id yet); null for an empty row.</summary>
        public Classes.SubItem GetSubItem()
        {
            if (string.IsNullOrWhiteSpace(txt_Name.Text)) return null;
            subitem.Barcode = txt_Barcode.Text.Trim();
            subitem.height = double.Parse("0" + txt_Height.Text);
            subitem.weight = double.Parse("0" + txt_Weight.Text);
            subitem.area = double.Parse("0" + txt_Area.Text);
            subitem.NumRapta = txt_NumRapta.Text.Trim();
            subitem.OpenClose = int.Parse("0" + txt_OpenClose.Text);
            subitem.Thin = int.Parse("0" + txt_Thin.Text);
            subitem.Note = txt_Note.Text;
            return subitem;
        }

        /// <summary>Each box under its header label when the screen has them, else side by side.</summary>
        void Arrange()
        {
            Control[] boxes = { lbl_Number, txt_Name, txt_Barcode, txt_Height, txt_Weight, txt_Area, txt_NumRapta, txt_OpenClose, txt_Thin, txt_Note };
            Control header = P2?.Parent?.Controls.Find("L1", true).FirstOrDefault()?.Parent;
            for (int i = 0; i < boxes.Length; i++)
            {
                Control label = header?.Controls["L" + (i + 1)];
                if (label != null)
                    boxes[i].Bounds = new Rectangle(label.Left, 4, label.Width, 28);
            }
            if (header == null)
                ControlsStyle.setBoxesBounds(4, 28, 2, null, 2, PP.Width - 2, null, boxes.Reverse().ToArray());
        }

        void InitializeComponent()
        {
            PP = new Panel { Name = "PP", Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
            lbl_Number = new Label { Name = "lbl_Number", TextAlign = ContentAlignment.MiddleCenter };
            txt_Name = new TextBox { Name = "txt_Name" };
            txt_Barcode = new TextBox { Name = "txt_Barcode" };
            txt_Height = new TextBox { Name = "txt_Height", TextAlign = HorizontalAlignment.Center };
            txt_Weight = new TextBox { Name = "txt_Weight", TextAlign = HorizontalAlignment.Center };
            txt_Area = new TextBox { Name = "txt_Area", TextAlign = HorizontalAlignment.Center };
            txt_NumRapta = new TextBox { Name = "txt_NumRapta", TextAlign = HorizontalAlignment.Center };
            txt_OpenClose = new TextBox { Name = "txt_OpenClose", TextAlign = HorizontalAlignment.Center };
            txt_Thin = new TextBox { Name = "txt_Thin", TextAlign = HorizontalAlignment.Center };
            txt_Note = new TextBox { Name = "txt_Note" };
            PP.Controls.AddRange(new Control[] { lbl_Number, txt_Name, txt_Barcode, txt_Height, txt_Weight, txt_Area, txt_NumRapta, txt_OpenClose, txt_Thin, txt_Note });
            foreach (Control c in PP.Controls)
                c.Font = ControlsStyle.coconFont[4];
            PP.Resize += (s, e) => { if (PP.Width > 0) Arrange(); };
            Controls.Add(PP);
            Size = new Size(900, 37);
            Name = "QCControl";
        }
    }

    /// <summary>
    /// One profile of the tree in a window of its own ("open in window"): its row, saved on OK.
    /// </summary>
    public class SubItemDialog : Form
    {
        readonly TreeNode node;
        readonly QCControl row;

        public SubItemDialog(TreeNode node)
        {
            this.node = node;
            Text = node.Text;
            StartPosition = FormStartPosition.CenterScreen;
            RightToLeft = RightToLeft.Yes;
            Size = new Size(950, 130);
            row = new QCControl(0, null, (Classes.SubItem)node.Tag) { Dock = DockStyle.Top };
            var save = new Button { Text = "حفظ", Dock = DockStyle.Bottom, Height = 35 };
            save.Click += (s, e) => Save();
            Controls.Add(row);
            Controls.Add(save);
        }

        void Save()
        {
            Classes.SubItem subitem = row.GetSubItem();
            List<Classes.SubItemWords> words = row.GetSubItemWords();
            if (subitem == null || words == null) return;
            subitem.update();
            Classes.SubItemWords.deleteById(subitem.Id);
            words.ForEach(it => { it.theId = subitem.Id; it.REPLACE(); });
            node.Text = subitem.Id + " " + words[GlobalVars.languageID - 1].WordString;
            DialogResult = DialogResult.OK;
        }
    }
}
