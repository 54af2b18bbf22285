/*
 * Lists, adds, edits and deletes task notes for a user. The constructor sets up watermarks,
 * styling and defaults, then fills the grid through renderTasks. FunEdit copies the selected row's
 * task into the inputs, sets isUpdate and removes that row from the grid. FunSave checks the user,
 * then the date, then the title; if all pass, extractData copies the inputs into the shared
 * dumNote, and update or insert runs depending on isUpdate. On success clearInput resets the form
 * and reloads the grid; user id "1" may pick any user, while every other user is locked to their
 * own id.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Notes
{
    public partial class Tasks : Form
    {
        /// <summary>
        /// A single Notes instance serves every edit and save: FunEdit fills it through retrieve
        /// and extractData overwrites its fields before each update or insert.
        /// </summary>
        Classes.Notes dumNote = new Classes.Notes();
        /// <summary>
        /// Each provider marks one input through a small anchor panel rather than the input itself,
        /// and is cleared by that input's change handler.
        /// </summary>
        ErrorProvider userErrorEP = new ErrorProvider();
        ErrorProvider taskDateEP = new ErrorProvider();
        ErrorProvider noteTitleEP = new ErrorProvider();

        string dumUserID = "1";
        /// <summary>
        /// Set by FunEdit and reset only after a successful update, so a failed update stays an
        /// update when retried.
        /// </summary>
        bool isUpdate = false;

        public Tasks()
        {
            InitializeComponent();
            dumUserID = UserParameter.CurrentUser.UserId.ToString() ?? "";
            user_txt.ApplyWatermark("أدخل اسم المستخدم");
            noteTitle_txt.ApplyWatermark("عنوان المهمة");
            noteBody_txt.ApplyWatermark("وصف المهمة");
            A_Searcher a = new A_Searcher(P1, PP,
            user_txt, usrId_lbl, usrId_lbl, taskDate_picker,
                    "User", 3, 3, 0, false, false, true, false);

            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P2, 1, 4);
            ControlsStyle.PanelBackground(P2_1, 1, 4);
            ControlsStyle.PanelBackground(P1, 1, 4);
            priority_cb.BackColor = Color.FromArgb(148, 193, 31);
            // Index 2 is the middle of the five priority entries; the index itself is stored in
            // NoteF2 and parsed back in FunEdit.
            priority_cb.SelectedIndex = 2;
            noRep_rb.Checked = true;
            dataGridView_tasks.ClearSelection();
            // The grid must be filled before fixTasks, which reads its rows.
            renderTasks(dumUserID);
            // Only user "1" may choose a user; for anyone else usrId_lbl is preset to their own
            // id, which satisfies FunSave's first check.
            if (dumUserID.Equals("1"))
                user_txt.Enabled = true;
            else
            {
                user_txt.Enabled = false;
                user_txt.ApplyWatermark("الدخول كمستخدم رقم " + dumUserID);
                usrId_lbl.Text = dumUserID;
            }
            fixTasks();
            ControlsStyle.DateTimePicker_LangProblem(taskDate_picker, "StartDate");
            
        }

        /// <summary>
        /// The argument is the current user id; the second argument to GetTask is "Yes" when
        /// prev_cb is ticked and "No" otherwise.
        /// </summary>
        private void renderTasks(string isAdmin)
        {
            if (prev_cb.Checked)
                dataGridView_tasks.DataSource = dumNote.GetTask(isAdmin, "Yes");
            else
                dataGridView_tasks.DataSource = dumNote.GetTask(isAdmin, "No");
            // Column 0 holds the task id that FunDelete and FunEdit parse as a long; it is hidden
            // again after each rebinding.
            dataGridView_tasks.Columns[0].Visible = false;
        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            // The Save and Back buttons are drawn at x positions 800 and 730 and wired to FunSave
            // and FunBack.
            ControlsStyle.Win8Box60(PP, 800, 1, "FunSave", "حفظ", FunSave, null, true);
            ControlsStyle.Win8Box60(PP, 730, 1, "FunBack", "رجوع", FunBack, null, true);
        }

        private void UserString_MouseClick(object sender, MouseEventArgs e)
        {
          
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void P1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void FunDelete(object sender, EventArgs e)
        {
            // MultiSelect is off in the designer, so at most one row can be selected here.
            if (dataGridView_tasks.SelectedRows.Count>0)
            {
                if (MessageBox.Show("هل تود حذف الموعد", "تأكيد الحذف", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The id is read from hidden column 0 before the row is removed from the grid.
                    long dumId = long.Parse(dataGridView_tasks.Rows[dataGridView_tasks.SelectedRows[0].Index].Cells[0].Value.ToString());
                    Classes.Notes.removeNote(dumId);
                    // The row is removed locally rather than by reloading the grid.
                    dataGridView_tasks.Rows.RemoveAt(dataGridView_tasks.SelectedRows[0].Index);
                }
            }
            else
                MessageBox.Show("اختر عنصر للحذف", "اختيار عنصر");
        }

        private void FunEdit(object sender, EventArgs e)
        {
            if (dataGridView_tasks.Rows.Count > 0 && dataGridView_tasks.SelectedRows.Count > 0 && dataGridView_tasks.Rows[dataGridView_tasks.SelectedRows[0].Index].Selected)
            {
                isUpdate = true;
                // The row is removed at the end of this method, so the task being edited stays out
                // of the grid until a save reloads it.
                long dumId = long.Parse(dataGridView_tasks.SelectedRows[0].Cells[0].Value.ToString());
                dumNote.retrieve(dumId);
                noteTitle_txt.Text = dumNote.NoteTitle;
                taskDate_picker.Value = dumNote.NoteDate1;
                noteBody_txt.Text = dumNote.NoteBody;
                // NoteF2 holds the priority index written by extractData; a non-numeric value
                // makes int.Parse throw.
                priority_cb.SelectedIndex = int.Parse(dumNote.NoteF2);
                // These are the same strings extractData writes; if none matches, the radio
                // buttons keep their current state.
                if (dumNote.NoteF3.Equals("لا تكرار"))
                    noRep_rb.Checked = true;
                else if (dumNote.NoteF3.Equals("يومي"))
                    daliyRep_rb.Checked = true;
                else if (dumNote.NoteF3.Equals("أسبوعي"))
                    weeklyRep_rb.Checked = true;
                if (dumUserID.Equals("1"))
                {
                    Classes.Users dumUser = new Classes.Users();
                    dumUser.retreiveUser(dumNote.NoteUsers);
                    user_txt.Enabled = false;
                    user_txt.Text = dumUser.UserString;
                    user_txt.Enabled = true;
                    // usrId_lbl carries the id that FunSave checks and extractData stores as
                    // NoteUsers.
                    usrId_lbl.Text = dumNote.NoteUsers.ToString();
                }
                dataGridView_tasks.Rows.RemoveAt(dataGridView_tasks.SelectedRows[0].Index);
            }
        }
        private void FunSave(object sender, EventArgs e)
        {
            dataGridView_tasks.Focus();
            // The checks run in order and only the first failure is flagged; for example, an empty
            // user together with a past date shows only the user error, and nothing is saved.
            if (usrId_lbl.Text.Trim().Equals(""))
            {
                userErrorEP.SetError(userErrorP, "ادخل اسم المستخدم");
            }
            else if (taskDate_picker.Value.CompareTo(System.DateTime.Today) < 0)
            {
                taskDateEP.SetError(taskDateP, "تاريخ فائت الموعد");
            }
            else if (noteTitle_txt.WatermarkActive || noteTitle_txt.Text.Trim().Equals(""))
            {
                noteTitleEP.SetError(noteTitleP, "ادخل عنوان");
            }
            else
            {
                extractData();
                if (isUpdate)
                {
                    if (!dumNote.update())
                    {
                        MessageBox.Show("خطأ في التحديث, حاول مجددا");
                    }
                    else
                    {
                        isUpdate = false;
                        clearInput();
                        renderTasks(dumUserID);
                    }
                }
                else
                {
                    if (!dumNote.insert())
                    {
                        MessageBox.Show("خطأ في الاضافة, حاول مجددا");
                    }
                    else
                    {
                        clearInput();
                        renderTasks(dumUserID);
                    }
                }
            }

        }

        /// <summary>
        /// Turns each watermark off, empties the text and reapplies the watermark, restores the
        /// default priority and repeat, then reloads the grid and re-applies the user lock.
        /// </summary>
        private void clearInput()
        {
            user_txt.WatermarkActive = false;
            noteTitle_txt.WatermarkActive = false;
            noteBody_txt.WatermarkActive = false;
            user_txt.Enabled = false;
            user_txt.Text = "";
            user_txt.Enabled = true;
            noteTitle_txt.Text = "";
            noteBody_txt.Text = "";
            user_txt.Enabled = false;
            user_txt.ApplyWatermark();
            user_txt.Enabled = true;
            noteTitle_txt.ApplyWatermark();
            noteBody_txt.ApplyWatermark();
            usrId_lbl.Text = "";
            // The other two options are cleared before noRep_rb is checked.
            daliyRep_rb.Checked = false;
            weeklyRep_rb.Checked = false;
            priority_cb.SelectedIndex = 2;
            noRep_rb.Checked = true;

            renderTasks(dumUserID);
            if (dumUserID.Equals("1"))
                user_txt.Enabled = true;
            else
            {
                user_txt.Enabled = false;
                user_txt.ApplyWatermark("الدخول كمستخدم رقم " + dumUserID);
                usrId_lbl.Text = dumUserID;
            }
            dataGridView_tasks.ClearSelection();
        }
        /// <summary>
        /// Priority text goes to NoteF1, its index to NoteF2 and the repeat label to NoteF3. The
        /// picked date fills all three date fields, account, room and type get fixed empty or zero
        /// values, and the category is 'T'.
        /// </summary>
        private void extractData()
        {
           
            if (!noteTitle_txt.WatermarkActive)
            {
                dumNote.NoteTitle = noteTitle_txt.Text.ToString();
                if (noteTitle_txt.Text.Trim() == "")
                    dumNote.NoteTitle = "[لا عنوان]";
            }
            else
            {
                // A watermarked title is stored as an empty string, not as the watermark text.
                dumNote.NoteTitle = "";
            }
            if (!noteBody_txt.WatermarkActive)
            {
                dumNote.NoteBody = noteBody_txt.Text.ToString();
                if (noteTitle_txt.Text.Trim() == "")
                    dumNote.NoteTitle = "[لا عنوان]";
            }
            else
            {
                dumNote.NoteBody = "";
            }

            dumNote.NoteDate1 = taskDate_picker.Value;
            dumNote.NoteF1 = priority_cb.SelectedItem.ToString();
            dumNote.NoteF2 = priority_cb.SelectedIndex.ToString() ?? "";
            if (noRep_rb.Checked)
                dumNote.NoteF3 = "لا تكرار";
            else if (daliyRep_rb.Checked)
                dumNote.NoteF3 = "يومي";
            else if (weeklyRep_rb.Checked)
                dumNote.NoteF3 = "أسبوعي";
            // Stores whatever id the user search or user lock has put into usrId_lbl.
            dumNote.NoteUsers = usrId_lbl.Text.ToString();
            dumNote.NoteAccountId = "";
            dumNote.NoteDate2 = taskDate_picker.Value;
            dumNote.NoteDate3 = taskDate_picker.Value;
            dumNote.NoteRoomId = 0;
            dumNote.NoteType = "";
            dumNote.NoteCategory = 'T';
        }
        private void FunBack(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabClose();
        }

        private void dataGridView_notes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void user_txt_TextChanged(object sender, EventArgs e)
        {
            userErrorEP.Clear();
        }

        private void taskDate_picker_ValueChanged(object sender, EventArgs e)
        {
            taskDateEP.Clear();
        }

        private void dataGridView_tasks_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a row loads it into the editor; FunEdit does not use its sender or
            // args, so null is passed.
            FunEdit(null, null);
        }

        private void dataGridView_tasks_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Pressing Delete goes through the same confirmation as FunDelete.
                FunDelete(null, null);
            }
        }

        private void noteTitle_txt_TextChanged(object sender, EventArgs e)
        {
            noteTitleEP.Clear();
        }
        /// <summary>
        /// Reads column 2 of each grid row as a date and compares it with today; Convert.ToDateTime
        /// throws on text it cannot parse.
        /// </summary>
        private void fixTasks()
        {
            DateTime ndu;
            for (int d = 0; d < dataGridView_tasks.RowCount; d++)
            {
                ndu = Convert.ToDateTime(dataGridView_tasks[2, d].Value.ToString());
                if (ndu < DateTime.Today)
                {
                }
            }
        }


        private void prev_cb_CheckedChanged(object sender, EventArgs e)
        {
            // Reloads the grid so the "Yes"/"No" argument matches the new check state.
            renderTasks(dumUserID);
        }
    }
}
