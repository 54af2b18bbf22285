/*
 * Lists the .txt files of the ConfigFiles folder and edits them as plain text. Choosing a file
 * loads its whole text into the editor, saving writes the editor's text over that file, and
 * deleting asks for confirmation first. ListFiles rebuilds the list from disk after each change
 * and clears the editor. NewFile creates a file and then selects it, so its empty text is shown.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Admin
{
    /// <summary>
    /// The settings files of ConfigFiles (the *.txt files whose presence or text the program reads: Capture.txt,
    /// loadlang.txt, prefix.txt...): the file chosen in the list shows its text, "حفظ" writes it, "جديد" makes a
    /// file, "حذف" deletes the chosen one.
    /// </summary>
    public class TextFiles : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly ListBox lst_Files = new ListBox { Name = "lst_Files", RightToLeft = RightToLeft.No };
        readonly TextBox txt_Text = new TextBox { Name = "txt_Text", Multiline = true, ScrollBars = ScrollBars.Both, RightToLeft = RightToLeft.No };
        /// <summary>
        /// This is a relative path, so every Path.Combine below resolves it against the process's
        /// current directory.
        /// </summary>
        const string Folder = "ConfigFiles";

        public TextFiles()
        {
            ControlsStyle.TitleLabel(PP, "الملفات");
            lst_Files.Bounds = new Rectangle(670, 50, 200, 420);
            txt_Text.Bounds = new Rectangle(20, 50, 640, 420);
            lst_Files.Font = txt_Text.Font = ControlsStyle.coconFont[4];
            // Fires on every change of selection, including the one ListFiles makes; no selection
            // clears the editor.
            lst_Files.SelectedIndexChanged += (s, e) => txt_Text.Text = lst_Files.SelectedItem == null ? "" : File.ReadAllText(Path.Combine(Folder, lst_Files.SelectedItem.ToString()));
            PP.Controls.Add(lst_Files);
            PP.Controls.Add(txt_Text);
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = Functions.getLangStr("Save"), Icon = Properties.Resources.FunSave };
            CustomButton btn_New = new CustomButton { Name = "btn_New", labelText = "جديد", Icon = Properties.Resources.FunNew };
            CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", labelText = "حذف", Icon = Properties.Resources.DeleteIco };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_Save.Click += (s, e) =>
            {
                if (lst_Files.SelectedItem == null) return;
                // The whole file is replaced with the editor's text; without a selected file
                // nothing happens.
                File.WriteAllText(Path.Combine(Folder, lst_Files.SelectedItem.ToString()), txt_Text.Text);
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false);
            };
            btn_New.Click += (s, e) => NewFile();
            btn_Delete.Click += (s, e) =>
            {
                // Nothing is deleted without both a selected file and a positive answer from the
                // confirmation panel.
                if (lst_Files.SelectedItem == null || !ScreenMessages.GetPanel("حذف", lst_Files.SelectedItem.ToString(), true, true, false)) return;
                File.Delete(Path.Combine(Folder, lst_Files.SelectedItem.ToString()));
                // Reloading with null leaves nothing selected and the editor empty.
                ListFiles(null);
            };
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            ControlsStyle.ArrangeButtonsNew(PP, 870, 485, 10, btn_Save, btn_New, btn_Delete, btn_Back);
            ListFiles(null);
        }

        void ListFiles(string select)
        {
            // The editor is cleared too, so it never shows the text of a file that is no longer
            // selected.
            lst_Files.Items.Clear();
            txt_Text.Text = "";
            if (Directory.Exists(Folder))
                lst_Files.Items.AddRange(Directory.GetFiles(Folder, "*.txt").Select(Path.GetFileName).OrderBy(f => f).ToArray());
            // Setting the selection raises SelectedIndexChanged, which loads that file's text.
            if (select != null) lst_Files.SelectedItem = select;
        }

        /// <summary>A new empty file of the name asked (".txt" added); a name that is not a plain file name is refused.</summary>
        void NewFile()
        {
            string name = ScreenMessages.GetPanelEditText("اسم الملف", true, true).Trim();
            if (name == "") return;
            // The check is case-sensitive: prefix becomes prefix.txt, but A.TXT becomes A.TXT.txt.
            if (!name.EndsWith(".txt")) name += ".txt";
            // A name with a directory part differs from its own GetFileName (sub/a.txt gives
            // a.txt) and is refused, as is any name with a character not allowed in file names, so
            // a new file always lands directly in the folder.
            if (name != Path.GetFileName(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                ControlsStyle.StatusBarStyle(PP, "اسم الملف غير صحيح", true);
                return;
            }
            // Creates the folder for the first new file and does nothing when the folder already
            // exists.
            Directory.CreateDirectory(Folder);
            // An existing file of that name is kept as it is and just selected.
            if (!File.Exists(Path.Combine(Folder, name))) File.WriteAllText(Path.Combine(Folder, name), "");
            ListFiles(name);
        }
    }
}
