/*
 * Shows a grid of records from Taoria.TaoriaAll, filtered by student, date range and result. Any
 * change to the student label text, either date or the result choice calls FillDGV, which reloads
 * the grid's data source. FTime holds loading back until PP first paints, so values set in the
 * constructor run no query. Double-clicking a row opens that record in a new tab, and Back saves
 * the grid layout before closing the tab.
 */
using System;
using System.Windows.Forms;
using SelveLor.Welcome;
using SelveLor.Classes;
using SelveLor.Style;
using SelveLor.Welcome.Globals;

namespace SelveLor.Money.MLessons
{
    public partial class TaoriaAll : Form
    {
        public Panel PP;
        private Label LLL;
        private Panel P1;
        private DataGridView dgv;
        private Style.CustomButton btn_Back;
        private Label label27;
        private DateTimePicker txt_Date2;
        private Label label23;
        private DateTimePicker txt_Date1;
        private TextBox txt_Student;
        private Label lbl_StuId;
        private Label label2;
        private ComboBox cmb_Result;
        private Label label3;
        /// <summary>
        /// Stays true until PP first paints, and FillDGV does nothing while it is true.
        /// </summary>
        private bool FTime = true;

        public TaoriaAll()
        {
            InitializeComponent();
            PP.BackColor = Style.ControlsStyle.getColor(0);
            Style.ControlsStyle.PanelBackground(P1, 1, 4);
            Style.ControlsStyle.HeaderLabelStyle(LLL, P1);
            Style.ControlsStyle.FormatDgv(dgv, false, false, false, false, 1, false, RightToLeft.Yes);
            Style.ControlsStyle.DateTimePicker_LangProblem(txt_Date1, "Date");
            Style.ControlsStyle.DateTimePicker_LangProblem(txt_Date2, "Date");
            A_Searcher asD = new A_Searcher(P1, PP, txt_Student, lbl_StuId, lbl_StuId, txt_Student, "AccountChildSell", 4, 4);
            // Starts the range one month back from the picker's current value. The ValueChanged
            // this raises loads nothing yet, because FTime is still true.
            txt_Date1.Value = txt_Date1.Value.AddMonths(-1);
            // Gives FillDGV a selected item to read, since it calls SelectedItem.ToString().
            cmb_Result.SelectedIndex = 0;
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            // Saves the column layout under "TaoriaAll", the same key PP_Paint uses with
            // DgvFormatStyle.
            Style.ControlsStyle.StoreDgvStyle(dgv, "TaoriaAll", false);
            StartForm.myHome.TabClose();
        }

        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The header row has index -1 and holds no record.
            if (e.RowIndex == -1) return;
            // The column 0 value goes into both the tab key and the caption, so each record opens
            // in its own tab.
            StartForm.myHome.TabMethod("new", "MoneyLessonsTaoria" + dgv.Rows[e.RowIndex].Cells[0].Value.ToString(), "سجل رقم " + dgv.Rows[e.RowIndex].Cells[0].Value.ToString());
        }

        private void PP_VisibleChanged(object sender, EventArgs e)
        {
            // Reloads the grid each time the panel becomes visible again.
            if (PP.Visible) FillDGV();
        }

        private void FillDGV()
        {
            if (FTime) return;
            string dateBefore, dateAfter;
            dateBefore = txt_Date1.Value.Date.ToString(GlobalVars.DateOnlyFormat);
            dateAfter = txt_Date2.Value.Date.ToString(GlobalVars.DateOnlyFormat);
            // If From is later than To, the two strings are exchanged so the query always gets the
            // earlier date first.
            if (txt_Date1.Value.Date > txt_Date2.Value.Date) { string T = dateBefore; dateBefore = dateAfter; dateAfter = T; }

            dgv.DataSource = Taoria.TaoriaAll(lbl_StuId.Text, dateBefore, dateAfter, cmb_Result.SelectedItem.ToString());
        }

        private void dgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only clicks on the header row go to the shared style handler.
            if (e.RowIndex == -1) Style.ControlsStyle.DgvCellMouseDownClicked(e, dgv, "TaoriaAll");
        }

        private void txt_TesterStr_TextChanged(object sender, EventArgs e) { FillDGV(); }
        private void lbl_StuId_TextChanged(object sender, EventArgs e) { FillDGV(); }
        private void txt_Date1_ValueChanged(object sender, EventArgs e) { FillDGV(); }
        private void cmb_Result_SelectedIndexChanged(object sender, EventArgs e) { FillDGV(); }

        private void txt_TesterStr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter is consumed and sent on as a Tab, which moves focus to the next control in
                // tab order.
                e.SuppressKeyPress = e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            // Runs once. FTime is cleared first so FillDGV can load, and the saved layout is then
            // applied to the filled grid.
            if (FTime) { FTime = false; FillDGV(); Style.ControlsStyle.DgvFormatStyle(dgv, "TaoriaAll"); txt_Student.Focus(); }
        }

        private void cmb_Result_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = e.Handled = true;
                // Enter here sends focus back to the student box rather than tabbing onward.
                txt_Student.Focus();
            }
        }
    }
}
