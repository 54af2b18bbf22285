/*
 * Edits one reminder note. An id above 0 loads that note into the form. Any other id, or a failed
 * retrieve, leaves NoteId at 0 so that Save inserts a new note instead. The linked account is
 * picked through a Searcher that writes its id into the hidden lbl_AccountId. Delete works only on
 * a stored note and closes the tab afterwards.
 */
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Notes
{
    /// <summary>
    /// A reminder (Classes.Notification, a note of the notes table), as the notes' list opens it for a
    /// new reminder ("note") or to change one ("note_" + its id): its title, its date, its type, the
    /// account it is about and its text; saved, and deleted (deactivated: NoteF 'N').
    /// </summary>
    public class NoteAdd : Style.PlainScreen
    {
        readonly TextBox txt_Title, txt_Type, txt_AccountStr, txt_Body;
        /// <summary>
        /// The Searcher writes the chosen account's id here. Empty text means no account, and Save
        /// stores that as "0".
        /// </summary>
        readonly Label lbl_AccountId = new Label { Name = "lbl_AccountId" };
        readonly DateTimePicker txt_Date;
        Classes.Notification note;

        /// <summary>
        /// The title key depends only on whether an id was passed, not on whether the load later
        /// succeeds.
        /// </summary>
        public NoteAdd(long id) : base(Functions.getLangStr(id > 0 ? "NoteEdit" : "NoteAdd"), 3)
        {
            txt_Title = Box("txt_Title", Functions.getLangStr("NoteTitle"), span: 2);
            txt_Date = Date("txt_Date", Functions.getLangStr("NoteDate"));
            txt_Type = Box("txt_Type", Functions.getLangStr("NoteType"));
            txt_AccountStr = Searcher("txt_AccountStr", Functions.getLangStr("AccountName"), lbl_AccountId, "Account");
            txt_Body = Box("txt_Body", Functions.getLangStr("noteBody"), span: 3);
            txt_Body.Multiline = true;
            txt_Body.Height = 80;
            // The inherited grid is hidden because this screen shows a single note.
            dgv.Visible = false;
            Button("btn_Save", Functions.getLangStr("Save"), Resources.FunSave, Save);
            Button("btn_Delete", Functions.getLangStr("Delete"), Resources.DeleteIco, Delete);
            BackButton(Functions.getLangStr("Back"));
            note = new Classes.Notification();
            // The fields are filled only when retrieve reports success for a positive id.
            if (id > 0 && note.retrieve(id))
            {
                txt_Title.Text = note.NoteTitle;
                txt_Date.Value = note.NoteDate2;
                txt_Type.Text = note.NoteType;
                txt_Body.Text = note.NoteBody;
                // Both "0" and empty mean no linked account, so the searcher is left empty in
                // those cases.
                if (note.NoteAccountId != "0" && note.NoteAccountId != "") SetAccount(lbl_AccountId, note.NoteAccountId);
            }
            else note.NoteId = 0;
        }

        void Save()
        {
            if (txt_Title.Text.Trim() == "")
            {
                Message(Functions.getLangStr("FillAllFields"));
                return;
            }
            note.NoteTitle = txt_Title.Text.Trim();
            note.NoteDate2 = txt_Date.Value;
            note.NoteType = txt_Type.Text.Trim();
            note.NoteBody = txt_Body.Text;
            // No chosen account is stored as "0", the same value the constructor treats as none.
            note.NoteAccountId = lbl_AccountId.Text == "" ? "0" : lbl_AccountId.Text;
            // NoteId 0 selects insert; otherwise update runs. Only the result decides which
            // message appears.
            if (note.NoteId == 0 ? note.insert() : note.update())
                Message(Functions.getLangStr("SavedSuccessfully"), false);
            else
                Message(Functions.getLangStr("SaveError"));
        }

        void Delete()
        {
            // An unsaved note, or a declined confirmation, leaves everything unchanged.
            if (note.NoteId == 0 || !Confirm(Functions.getLangStr("DeleteConfirm"))) return;
            note.delete();
            // The tab closes after delete without checking its result.
            Welcome.StartForm.myHome.TabClose(false);
        }
    }
}
