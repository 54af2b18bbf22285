/*
 * Edits one row of the attachments table and the file kept for it on the file server. The
 * constructor builds the card and, if the id holds a number that retrieves a row, loads that row
 * into the fields; otherwise the card starts blank as a new attachment. Save writes the row first
 * and uploads the chosen local file afterwards, because the server name is built from the row's id
 * and extension. Opening and deleting use the same server name.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Attachments
{
    /// <summary>
    /// An attachment (table files, the attachments' list of TelBook): "attachment" a new one, "attachment_ID" the
    /// one of that id. Its description, account, date and note, and a file of this computer, uploaded on "حفظ" to
    /// the file server as Attachments{prefix}/{id}.{ext}; "فتح" opens it from there, "حذف" deletes the attachment.
    /// </summary>
    public class FileAdd : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly TextBox txt_Desc = new TextBox { Name = "txt_Desc" }, txt_Account = new TextBox { Name = "txt_Account" }, txt_Note = new TextBox { Name = "txt_Note", Multiline = true };
        readonly Label lbl_AccountId = new Label { Name = "lbl_AccountId", Visible = false }, lbl_File = new Label { Name = "lbl_File", ForeColor = Color.White, RightToLeft = RightToLeft.No };
        readonly DateTimePicker dtp_Date = new DateTimePicker { Name = "dtp_Date" };
        readonly OpenFileDialog openFile = new OpenFileDialog();
        /// <summary>
        /// The row being edited; FileId 0 means it is not stored yet.
        /// </summary>
        readonly Classes.Attachments file = new Classes.Attachments();
        /// <summary>
        /// The full local path of a file picked since the last successful save, or empty if none.
        /// </summary>
        string chosen = "";

        public FileAdd(string id)
        {
            Label LLL = ControlsStyle.TitleLabel(PP, "إضافة ملف جديد");
            ControlsStyle.DateTimePicker_LangProblem(dtp_Date);
            string[] captions = { "وصف الملف", "الحساب", "التاريخ", "ملاحظات", "الملف" };
            Control[] boxes = { txt_Desc, txt_Account, dtp_Date, txt_Note, lbl_File };
            // Rows are 40 pixels apart, except after the note, whose box is 100 high, so y runs
            // 55, 95, 135 and 175, then 285 for the file label beside the choose button at y 280.
            for (int i = 0, y = 55; i < boxes.Length; y += i == 3 ? 110 : 40, i++)
            {
                PP.Controls.Add(new Label { Text = captions[i], Bounds = new Rectangle(720, y, 150, 26), ForeColor = Color.White, Font = ControlsStyle.coconFont[4] });
                boxes[i].Bounds = new Rectangle(300, y, 410, i == 3 ? 100 : 26);
                boxes[i].Font = ControlsStyle.coconFont[4];
                PP.Controls.Add(boxes[i]);
            }
            PP.Controls.Add(lbl_AccountId);
            // Save takes the account's id from the hidden label, not from the visible text.
            new A_Searcher(PP, PP, txt_Account, lbl_AccountId, lbl_AccountId, txt_Note, "AccountChild", 3, 3, 0, false, false, true);
            CustomButton btn_Choose = new CustomButton { Name = "btn_Choose", labelText = "اختيار ملف", Icon = Properties.Resources.File, Location = new Point(230, 280) };
            btn_Choose.Click += (s, e) =>
            {
                if (openFile.ShowDialog() != DialogResult.OK) return;
                chosen = openFile.FileName;
                lbl_File.Text = Path.GetFileName(chosen);
                // The description defaults to the file's name without its extension, and only
                // while the description is still empty.
                if (txt_Desc.Text.Trim() == "") txt_Desc.Text = Path.GetFileNameWithoutExtension(chosen);
            };
            PP.Controls.Add(btn_Choose);
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = Functions.getLangStr("Save"), Icon = Properties.Resources.FunSave };
            CustomButton btn_Open = new CustomButton { Name = "btn_Open", labelText = "فتح", Icon = Properties.Resources.FunSearch };
            CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", labelText = "حذف", Icon = Properties.Resources.DeleteIco };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_Save.Click += (s, e) => Save();
            btn_Open.Click += (s, e) => OpenFile();
            btn_Delete.Click += (s, e) =>
            {
                // Only a stored attachment can be deleted, and only after confirmation.
                if (file.FileId == 0 || !ScreenMessages.GetPanel("حذف", file.FileDesc, true, true, false)) return;
                file.delete();
                // The server file is removed after the row; ServerName still works because file
                // keeps its id and extension in memory.
                Welcome.Globals.FunctionsClass.DeleteFilesOrDir("File|UserFiles/" + ServerName);
                Welcome.StartForm.myHome.TabClose(false);
            };
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            ControlsStyle.ArrangeButtonsNew(PP, 870, 485, 10, btn_Save, btn_Open, btn_Delete, btn_Back);
            long fileId;
            // Leading underscores are dropped; an id that is not a number, or that retrieves
            // nothing, leaves a blank new attachment.
            if (long.TryParse(id.TrimStart('_'), out fileId) && file.retrieve(fileId))
            {
                LLL.Text = "تعديل ملف";
                txt_Desc.Text = file.FileDesc;
                Welcome.Globals.FunctionsClass.PopulateSercherValue(lbl_AccountId, txt_Account, file.AccountId);
                dtp_Date.Value = file.FileDate;
                txt_Note.Text = file.FileNote;
                // An attachment without an extension shows no file name.
                lbl_File.Text = file.FileExt == "" ? "" : file.FileId + "." + file.FileExt;
            }
        }

        /// <summary>
        /// Built from the row's id and extension, so it names the right file only after insert has
        /// given an id: id 42 with extension pdf gives Attachments{DirPrefix}/42.pdf.
        /// </summary>
        string ServerName => "Attachments" + Vars.DirPrefix + "/" + file.FileId + "." + file.FileExt;

        /// <summary>Saves the attachment, with the file chosen uploaded; a description is needed.</summary>
        void Save()
        {
            if (txt_Desc.Text.Trim() == "")
            {
                ControlsStyle.StatusBarStyle(PP, "أدخل وصف الملف", true);
                return;
            }
            file.FileDesc = txt_Desc.Text.Trim();
            // An empty account text clears the account, even if the hidden label still holds an
            // earlier id.
            file.AccountId = txt_Account.Text.Trim() == "" ? "" : lbl_AccountId.Text;
            file.FileDate = dtp_Date.Value;
            file.FileNote = txt_Note.Text;
            // The extension is kept in lower case without its dot (.PDF gives pdf); without a
            // newly chosen file, the previous extension stays.
            if (chosen != "") file.FileExt = Path.GetExtension(chosen).TrimStart('.').ToLower();
            // The row is written before the upload so that a new attachment already has its id for
            // ServerName.
            if (file.FileId == 0) file.insert(); else file.update();
            // A failed upload leaves the row saved and chosen still set, so the next save uploads
            // the file again.
            if (chosen != "" && !Welcome.Globals.FunctionsClass.SendFile(File.ReadAllBytes(chosen), "UserFiles/" + ServerName))
            {
                ScreenMessages.GetPanel("إضافة ملف", "حفظ الملف ولم يتم رفعه إلى خادم الملفات", true, false, false);
                return;
            }
            chosen = "";
            ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false);
        }

        void OpenFile()
        {
            // Needs a stored row with a file; the download goes to the temp folder under the name
            // id.ext.
            if (file.FileId == 0 || string.IsNullOrEmpty(file.FileExt)) return;
            Files.FilesTree.OpenFromServer(ServerName, Path.Combine(Path.GetTempPath(), file.FileId + "." + file.FileExt));
        }
    }
}
