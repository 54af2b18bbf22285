/*
 * Shows appointments in a grid filtered by customer, user and date range, and lets the user add,
 * edit or delete one in a second panel that takes the grid panel's place. Search reads the filter
 * controls, loads rows from DRAppointment.AllAppointment and sets up the columns. The filter
 * controls' change events, a five-second timer and the return from the edit panel all call Search.
 * The field dr holds the appointment being edited: New sets a fresh one, a grid double-click loads
 * one through loadData, and Save or Delete act on it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelveLor.Style;
using SelveLor.Global;
using SelveLor.Classes;

namespace SelveLor.Money.MFile
{
    public partial class DRAppointmentAll : Form
    {
        /// <summary>
        /// Stays true until the constructor's own Search call has run, so txt_Date1_ValueChanged
        /// ignores the change events fired while data sources and selected values are being
        /// assigned.
        /// </summary>
        bool firstTime = true;
        /// <summary>
        /// The appointment shown in the edit panel. An Id of 0 marks one not yet saved, so
        /// btn_Save_Click inserts rather than updates. It stays null until New or a grid
        /// double-click sets it.
        /// </summary>
        DRAppointment dr = null;
        public DRAppointmentAll()
        {
            InitializeComponent();
            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(p_dgv, 1, 4);
            ControlsStyle.PanelBackground(P_AccData, 1, 4);
            ControlsStyle.PanelBackground(panel2, 1, 4);

            ControlsStyle.HeaderLabelStyle(LLL, p_dgv);
            ControlsStyle.DateTimePicker_LangProblem(txt_Date1, "Date");
            ControlsStyle.DateTimePicker_LangProblem(txt_Date2, "Date");
            ControlsStyle.DateTimePicker_LangProblem(txt_ADate, "DateTime");

            ControlsStyle.FormatDgv(dgv, false, false, false, false, 1);
            groupBox1.ForeColor = System.Drawing.Color.White;

            // The filter list is filled from AllUsers(true) and the edit list from AllUsers().
            // Search treats a selected value of "0" in the filter list as no user filter.
            Cmb_User.DataSource = Users.AllUsers(true);
            Cmb_User.DisplayMember = "UserString";
            Cmb_User.ValueMember = "UserId";

            cmb_DRUserIdAdd.DataSource = Users.AllUsers();
            cmb_DRUserIdAdd.DisplayMember = "UserString";
            cmb_DRUserIdAdd.ValueMember = "UserId";

            // Each searcher pairs a text box with a label, and the label's text holds the chosen
            // account id. For the filter, lbl_AccId's TextChanged event reruns Search; for the
            // edit panel, btn_Save_Click reads lbl_AccountStr.
            new A_Searcher(p_dgv, PP, txt_AccStr, lbl_AccId, lbl_AccId, txt_AccStr, "AccountChild", 4, 4, 0);
            new A_Searcher(panel2, P_AccData, txt_AccountStr, lbl_AccountStr, lbl_AccountStr, txt_AccountStr, "AccountChild", 4, 4, 0);
            // If setting a selected value throws, the exception is swallowed and the combos keep
            // their defaults.
            try
            {
                cmb_DRUserIdAdd.SelectedValue = UserParameter.CurrentUser.UserId;
                Cmb_User.SelectedValue = UserParameter.CurrentUser.UserId;
                cmb_ComeWithDate.SelectedIndex = 0;
            }
            catch
            {

            }
            Search();
            firstTime = false;
            // The timer ticks Search while the screen's panel lives, including while the edit panel
            // is open; it is stopped and disposed with the panel when its tab closes.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 5000;
            t.Tick += new EventHandler(TimerTick);
            PP.Disposed += (s, a) => { t.Stop(); t.Dispose(); };
            t.Start();
        }
        private void TimerTick(object sender, EventArgs e)
        {
            Search();
        }
        void Search()
        {
            string DateFrom, DateTo, Users;

            // Both bounds keep only the calendar day, so the time shown in the pickers plays no
            // part in the filter.
            DateFrom = txt_Date1.Value.Date.ToString(Welcome.Globals.GlobalVars.DateTimeFormat);
            DateTo = txt_Date2.Value.Date.ToString(Welcome.Globals.GlobalVars.DateTimeFormat);
            // Reversed bounds are swapped, so a range from the 10th to the 3rd is searched as the
            // 3rd to the 10th.
            if (txt_Date1.Value.Date > txt_Date2.Value.Date)
            {
                string SS = DateFrom;
                DateFrom = DateTo;
                DateTo = SS;
            }

            Users = "";
            if (Cmb_User.SelectedValue != null && !Cmb_User.SelectedValue.ToString().Equals("0"))
                Users = Cmb_User.SelectedValue.ToString();

            dgv.DataSource = DRAppointment.AllAppointment(lbl_AccId.Text, Users, DateFrom, DateTo);

            // These three columns are hidden but still hold data: dgv_CellMouseDown reads the
            // cells at index 1 and 2.
            dgv.Columns[0].Visible = false;
            dgv.Columns[1].Visible = false;
            dgv.Columns[2].Visible = false;
            // Fill weights are relative to each other; for example, the customer column at 0.3
            // gets three times the width of the number column at 0.1 when the columns fill the
            // grid.
            dgv.Columns["الرقم"].FillWeight = 0.1f;
            dgv.Columns["الزبون"].FillWeight = 0.3f;
            dgv.Columns["تاريخ الحضور"].FillWeight = 0.2f;
            dgv.Columns["حضر بموعد"].FillWeight = 0.15f;
            dgv.Columns["الدكتور"].FillWeight = 0.3f;
            dgv.Columns["تم الفحص"].FillWeight = 0.1f;
            dgv.Columns["ملاحظة"].FillWeight = 0.1f;

            // The doctor column is shown only when no single user is selected.
            if (String.IsNullOrWhiteSpace(Users))
                dgv.Columns["الدكتور"].Visible = true;
            else
                dgv.Columns["الدكتور"].Visible = false;
        }
        private void btn_Back_Click(object sender, EventArgs e)
        {
            // With the edit panel open, Back returns to the grid, resets the buttons and refreshes
            // the list. With the grid already showing, it closes the tab instead.
            if(!p_dgv.Visible)
            {
                btn_Save.Visible = false;
                P_AccData.Visible = false;
                btn_New.Visible = true;
                p_dgv.Visible = true;
                // Delete is placed 80 px left of Save, and Back 80 px left of New. With New at
                // 810, Back lands at 730, its designer position.
                btn_Del.Left = btn_Save.Left;
                btn_Del.Left -= 80;
                btn_Del.Visible = false;
                btn_Back.Left = btn_New.Left;
                btn_Back.Left -= 80;
                Search();
            }
            else
                Welcome.StartForm.myHome.TabClose();
        }
        /// <summary>
        /// Runs Search only when Enter (character 13) is pressed.
        /// </summary>
        private void txt_SearchStr_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 13) return;
            Search();
        }
        /// <summary>
        /// This handler is shared by both date pickers, the user filter combo and lbl_AccId's
        /// TextChanged event.
        /// </summary>
        private void txt_Date1_ValueChanged(object sender, EventArgs e)
        {
            if (firstTime) return;
            Search();
        }
        /// <summary>
        /// Clears the entry fields, shows the edit panel and starts a fresh DRAppointment whose Id
        /// is 0.
        /// </summary>
        private void btn_New_Click(object sender, EventArgs e)
        {
            btn_Save.Visible = true;
            btn_New.Visible = false;

            p_dgv.Visible = false;
            P_AccData.Visible = true;
            txt_AccountStr.Text = "";
            txt_info.Text = "";
            txt_ADate.Value = DateTime.Now;
            cmb_ComeWithDate.SelectedIndex = 0;

            dr =  new DRAppointment();
        }
        private void btn_Save_Click(object sender, EventArgs e)
        {
            // lbl_AccountStr holds the account id set by the searcher or by loadData; when it is
            // empty, no customer has been picked.
            if (String.IsNullOrWhiteSpace(lbl_AccountStr.Text))
            {
                ControlsStyle.StatusBarStyle(PP, "أدخل اسم الزبون");
                return;
            }

            if(cmb_DRUserIdAdd.SelectedValue == null || cmb_DRUserIdAdd.SelectedValue.Equals("0"))
            {
                ControlsStyle.StatusBarStyle(PP, "أدخل اسم الزبون");
                return;
            }

            dr.AccId = lbl_AccountStr.Text;
            dr.ADate = txt_ADate.Value;
            // ComeWithDate is stored as the combo index in text form, "0" or "1", and loadData
            // reads it back with int.Parse.
            dr.ComeWithDate = cmb_ComeWithDate.SelectedIndex.ToString();
            dr.CheckedOrNot = chk_entertodoctor.Checked;
            dr.DRUserId = cmb_DRUserIdAdd.SelectedValue.ToString();
            dr.info = txt_info.Text;

            if (dr.Id == 0)
                dr.insert();
            else
                dr.update();

            // After a save, Back moves to 160 px left of New. With New at 810, Back goes to 650,
            // leaving Delete at 730 and Save at 810.
            btn_Del.Visible = true;
            btn_Back.Left = btn_New.Left;
            btn_Back.Left -= 160;

            btn_Del.Enable = true;
            ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false);
        }
        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // loadData replaces dr with the appointment whose id comes from the row's "id" cell.
            // The edit panel opens only if that appointment's Id is nonzero.
            loadData(dgv.Rows[e.RowIndex].Cells["id"].Value.ToString());
            if (dr.Id != 0)
            {
                p_dgv.Visible = false;
                P_AccData.Visible = true;
                btn_New.Visible = false;
                btn_Save.Visible = true;
                btn_Del.Visible = true;
                btn_Del.Enable = true;
                // Back moves 80 px further left from its current place, for example from 730 to
                // 650, which makes room for Delete.
                btn_Back.Left -= 80;
            }
        }
        private void loadData(string Id)
        {
            // The label takes the account id after the text box has been filled with that
            // account's string.
            dr = DRAppointment.staticRetreiveDRAppointment(Id);
            txt_AccountStr.Enabled = false;
            txt_AccountStr.Text = Classes.Accounts.RetreiveAccountString(dr.AccId);
            lbl_AccountStr.Text = dr.AccId;
            txt_AccountStr.Enabled = true;

            txt_info.Text = dr.info;
            chk_entertodoctor.Checked = dr.CheckedOrNot;
            txt_ADate.Value = dr.ADate;
            cmb_ComeWithDate.SelectedIndex = int.Parse(dr.ComeWithDate);
            
            try
            {
                // Selects the user whose UserId text matches dr.DRUserId. If the cast or the
                // search throws, the exception is swallowed and the previous selection stays.
                cmb_DRUserIdAdd.SelectedItem = ((List<Users>)cmb_DRUserIdAdd.DataSource).Find(it => it.UserId.ToString() == dr.DRUserId);
            }
            catch
            {

            }
        }
        private void btn_Del_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an appointment with a nonzero Id can be deleted, and only after the user
                // confirms. Any exception here is swallowed.
                if (dr.Id != 0)
                {
                    if (MessageBox.Show("هل تود الحذف فعلاً ؟",
                                    "تأكيد حذف الموعد", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                                    System.Windows.Forms.DialogResult.Yes)
                    {
                        dr.delete();
                        dr.Id = 0;
                        txt_AccountStr.Text = "";
                        txt_ADate.Value = DateTime.Now;
                        cmb_ComeWithDate.SelectedIndex = 0;
                        ControlsStyle.StatusBarStyle(PP, "تم الحذف بنجاح", false);
                        // The edit panel is open at this point, so btn_Back_Click takes the branch
                        // that returns to the grid and reruns Search.
                        btn_Back_Click(null, null);
                    }
                }
            }
            catch
            {

            }
        }
        private void dgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right-click selects the row, then opens a tab chosen by the type in cell 2 and
            // named with the id in cell 1. For example, a FileIn row with id 15 opens
            // "MoneyFileIn15".
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex == -1) return;
                dgv.ClearSelection();
                dgv.Rows[e.RowIndex].Selected = true;
                if (dgv.Rows[e.RowIndex].Cells[2].Value.Equals(Enums.MoneyType.FileIn.ToString()))
                    Welcome.StartForm.myHome.TabMethod("new", "MoneyFileIn" + dgv.Rows[e.RowIndex].Cells[1].Value.ToString(), "ملف مالي - إيراد");
                else if (dgv.Rows[e.RowIndex].Cells[2].Value.Equals(Enums.MoneyType.FileOut.ToString()))
                    Welcome.StartForm.myHome.TabMethod("new", "MoneyFileOut" + dgv.Rows[e.RowIndex].Cells[1].Value.ToString(), "ملف مالي - مصروف");
                else if (dgv.Rows[e.RowIndex].Cells[2].Value.Equals(Enums.MoneyType.FilesOnly.ToString()))
                    Welcome.StartForm.myHome.TabMethod("new", "MoneyFileOnly" + dgv.Rows[e.RowIndex].Cells[1].Value.ToString(), "ملف مالي - مرفقات");
                else if (dgv.Rows[e.RowIndex].Cells[2].Value.Equals(Enums.MoneyType.FilesNote.ToString()))
                    Welcome.StartForm.myHome.TabMethod("new", "MoneyFileNote" + dgv.Rows[e.RowIndex].Cells[1].Value.ToString(), "ملف مالي - ملاحظة");
                else if(dgv.Rows[e.RowIndex].Cells[1].Value.ToString().Equals("-1"))
                {
                    // An id of -1 in cell 1 means the customer has no file. On Yes, an income file
                    // tab is opened for the account found from the text in cell 4.
                    DialogResult dialogResult = MessageBox.Show(text: "لا يوجد ملف", caption: "هذا الزبون لا يوجد لديه ملف, هل تريد انشاء ملف جديد",MessageBoxButtons.YesNo);
                    if (dialogResult == DialogResult.Yes)
                    {
                        Welcome.StartForm.myHome.TabMethod("new", "MoneyFileInAcc" + Classes.Accounts.GetAccountByAccountString(dgv.Rows[e.RowIndex].Cells[4].Value.ToString()).AccountId, "ملف مالي - إيراد");
                    }
                    else
                    return;
                }
            }
        }
    }
}
