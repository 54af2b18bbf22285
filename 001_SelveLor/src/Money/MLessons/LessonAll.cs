/*
 * Lists lesson records in a grid, filtered by tester text, student, trainer, vehicle, a date
 * range, result and exam, and requeries whenever any filter changes. Each filter event leads to
 * FillDGV, which does nothing while FTime is true, so events fired while the constructor sets
 * defaults run no query. The first paint of PP clears FTime, loads the grid and restores its saved
 * style, and the back button saves that style again before closing the tab. Double-clicking a row
 * opens that record in a new tab.
 */
using System;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;

namespace SelveLor.Money.MLessons
{
    public partial class LessonAll : Form
    {
        public LessonAll()
        {
            InitializeComponent();
            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.PanelBackground(P2, 1, 4);
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            ControlsStyle.FormatDgv(dgv, false, false, false, false, 1, false, RightToLeft.Yes);
            ControlsStyle.DateTimePicker_LangProblem(txt_Date1, "Date");
            ControlsStyle.DateTimePicker_LangProblem(txt_Date2, "Date");
            new A_Searcher(P1, PP, txt_Student, lbl_StuId, lbl_StuId, txt_Student, "AccountChildSell", 4, 4, 0, false, false, true, false, (PictureBox)null, (MySql.Data.MySqlClient.MySqlCommand)null, (SelveLor.Itqan2024.Orders24)null, (SelveLor.Orders.OrdersByHandExperiment)null);
            new A_Searcher(P2, PP, txt_TrainerName, lbl_TrainerId, lbl_TrainerId, txt_CarName, "AccountChildBuy", 4, 4, 0, false, false, true, false, (PictureBox)null, (MySql.Data.MySqlClient.MySqlCommand)null, (SelveLor.Itqan2024.Orders24)null, (SelveLor.Orders.OrdersByHandExperiment)null);
            new A_Searcher(P2, PP, txt_CarName, lbl_CarResId, lbl_CarResId, txt_CarName, "Resource", 4, 4, 0, false, false, true, false, (PictureBox)null, (MySql.Data.MySqlClient.MySqlCommand)null, (SelveLor.Itqan2024.Orders24)null, (SelveLor.Orders.OrdersByHandExperiment)null);
            // A DateTimePicker starts at the current date, so the default range runs from one
            // month ago to today.
            txt_Date1.Value = txt_Date1.Value.AddMonths(-1);
            // Setting SelectedIndex raises SelectedIndexChanged, which reaches FillDGV but returns
            // at once because FTime is still true.
            cmb_Result.SelectedIndex = 0;
            cmb_Exam.SelectedIndex = 0;
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            ControlsStyle.StoreDgvStyle(dgv, "LessonAll", false);
            StartForm.myHome.TabClose(false, null);
        }

        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row -1 is the column header, and column 0 is read as the record id.
            if (e.RowIndex == -1)
                return;
            object recordId = dgv.Rows[e.RowIndex].Cells[0].Value;
            if (recordId == null)
                return;
            StartForm.myHome.TabMethod("new", "MoneyLessonsNew" + recordId.ToString(), "سجل رقم " + recordId.ToString());
        }

        private void PP_VisibleChanged(object sender, EventArgs e)
        {
            if (PP.Visible)
                FillDGV();
        }

        private void FillDGV()
        {
            if (FTime)
                return;
            string dateFrom = txt_Date1.Value.Date.ToString(GlobalVars.DateOnlyFormat);
            string dateTo = txt_Date2.Value.Date.ToString(GlobalVars.DateOnlyFormat);
            // Dates are compared as dates rather than as strings, and if From is after To the two
            // strings are swapped so the query still gets an ascending range.
            if (txt_Date1.Value.Date > txt_Date2.Value.Date)
            {
                string temp = dateFrom;
                dateFrom = dateTo;
                dateTo = temp;
            }
            // Result is passed as the item text but exam as its index, so the first exam entry
            // gives "0" and "امتحان 2" gives "2".
            dgv.DataSource = Classes.Lessons.LesssonAll(txt_TesterStr.Text, lbl_StuId.Text, lbl_TrainerId.Text, lbl_CarResId.Text, dateFrom, dateTo, cmb_Result.SelectedItem.ToString(), cmb_Exam.SelectedIndex.ToString());
            lbl_DgvRowCount.Text = "الحركات (" + dgv.RowCount.ToString() + ")";
        }

        private void dgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only column-header clicks go to the shared style helper; clicks on data cells are
            // ignored here.
            if (e.RowIndex == -1)
                ControlsStyle.DgvCellMouseDownClicked(e, dgv, "LessonAll", false, "", null);
        }

        private void txt_TesterStr_TextChanged(object sender, EventArgs e)
        {
            FillDGV();
        }

        private void lbl_StuId_TextChanged(object sender, EventArgs e)
        {
            FillDGV();
        }

        private void txt_Date1_ValueChanged(object sender, EventArgs e)
        {
            FillDGV();
        }

        private void cmb_Result_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillDGV();
        }

        private void txt_TesterStr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter acts like Tab and moves focus to the next control in tab order;
                // suppressing the key stops it from also reaching the control.
                e.SuppressKeyPress = e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }

        private void cmb_Exam_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = e.Handled = true;
                // The exam combo has the highest tab index among the filters (6, after tester at
                // 1), so Enter here wraps focus back to the first filter.
                txt_TesterStr.Focus();
            }
        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (FTime)
            {
                // FTime is cleared before FillDGV so that this call actually queries; later filter
                // changes then refresh the grid as they happen.
                FTime = false;
                FillDGV();
                ControlsStyle.DgvFormatStyle(dgv, "LessonAll");
                txt_TesterStr.Focus();
            }
        }
    }
}
