/*
 * Shows notes in a read-only grid, filtered by account, search text and a date range. The
 * constructor styles the controls, hooks A_Searcher to the account box and lbl_AccId, runs one
 * Search, then clears firstTime. After that, changing either date or lbl_AccId's text reruns
 * Search, and so does pressing Enter in the search box.
 */
using SelveLor.Classes;
using SelveLor.Itqan2024;
using SelveLor.Orders;
using SelveLor.Style;
using SelveLor.Welcome;
using System;
using System.Windows.Forms;

namespace SelveLor.Money.MFile
{
    public partial class MFileNotes : Form
    {
        /// <summary>
        /// While true, txt_Date1_ValueChanged returns without searching, so events raised during
        /// construction don't query early or twice.
        /// </summary>
        bool firstTime = true;

        public MFileNotes()
        {
            InitializeComponent();
            
            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P1, 1, 4);
            
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            ControlsStyle.DateTimePicker_LangProblem(txt_Date1, "Date");
            ControlsStyle.DateTimePicker_LangProblem(txt_Date2, "Date");

            #region dgv setting

            dgv.RowHeadersVisible = false;
            dgv.AllowUserToAddRows = false;
            dgv.ReadOnly = true;
            dgv.RightToLeft = RightToLeft.Yes;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeColumns = true;
            dgv.AllowUserToResizeRows = false;
            dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.Font = ControlsStyle.coconFont[4];
            dgv.BorderStyle = BorderStyle.None;
            dgv.BackgroundColor = ControlsStyle.getColor(1, 0);
            dgv.DefaultCellStyle.BackColor = ControlsStyle.getColor(0, 30);
            dgv.AlternatingRowsDefaultCellStyle.BackColor = ControlsStyle.getColor(9, 0);
            dgv.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
            dgv.AlternatingRowsDefaultCellStyle.ForeColor = System.Drawing.Color.White;
            dgv.DefaultCellStyle.SelectionBackColor = ControlsStyle.getColor(0, 0);
            dgv.AlternatingRowsDefaultCellStyle.SelectionBackColor = ControlsStyle.getColor(9, -20);
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.RowTemplate.Height = 25;
            dgv.ColumnHeadersHeight = 45;

            #endregion dgv setting

            new A_Searcher(P1, PP, txt_AccStr, lbl_AccId, lbl_AccId, txt_AccStr, "AccountChild", 4, 4, 0, false);
            Search();
            // Cleared only after the first Search, so every later picker or label change goes
            // through Search.
            firstTime = false;
        }

        void Search()
        {
            var date1 = txt_Date1.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            var date2 = txt_Date2.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);

            // The dates are compared as dates but swapped as formatted strings, so a from-date
            // later than the to-date still queries the range in ascending order.
            if (txt_Date1.Value.Date > txt_Date2.Value.Date)
            {
                var tmp = date1;
                date1 = date2;
                date2 = tmp;
            }

            // The account filter comes from lbl_AccId's text, not from what is typed in
            // txt_AccStr.
            dgv.DataSource = Classes.Notes.AllNotes(lbl_AccId.Text, txt_SearchStr.Text, date1, date2);

            // The weights are relative under Fill mode: they total 1.45, so column 4 gets about a
            // third of the width. The result must have at least five columns, or indexing
            // Columns[4] throws.
            dgv.Columns[0].FillWeight = 0.3f;
            dgv.Columns[1].FillWeight = 0.3f;
            dgv.Columns[2].FillWeight = 0.2f;
            dgv.Columns[3].FillWeight = 0.15f;
            dgv.Columns[4].FillWeight = 0.5f;
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabClose(false);
        }

        private void txt_SearchStr_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter runs a search, and other keys reach the box unchanged.
            if (e.KeyChar != '\r') return;
            Search();
        }

        private void txt_Date1_ValueChanged(object sender, EventArgs e)
        {
            // Both date pickers and lbl_AccId.TextChanged share this handler.
            if (firstTime) return;
            
            Search();
        }
    }
}
