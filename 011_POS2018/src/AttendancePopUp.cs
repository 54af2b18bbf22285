/*
 * Lets the user pick a date and time within a range and writes the choice into two grid cells
 * supplied by the caller. The constructor loads the range into two hidden pickers and stores the
 * cells. Each change of the visible picker enables or disables the button, and a click writes the
 * values and closes the form.
 */
using System;
using System.Windows.Forms;

namespace POS2018
{
    public partial class AttendancePopUp : Form
    {
        /// <summary>
        /// DD receives the date text and TT the time text when the button is clicked.
        /// </summary>
        DataGridViewCell DD, TT;
        public AttendancePopUp(DateTime PrevDate, DateTime NextDate, DateTime ThisDate, DataGridViewCell D, DataGridViewCell T)
        {
            InitializeComponent();
            dateTimeE.Value = NextDate;
            dateTimeS.Value = PrevDate;
            dateTimeI.Value = ThisDate;
            DD = D; TT = T;
        }

        private void AttendancePopUp_Load(object sender, EventArgs e)
        {
            dateTimeE.Font = dateTimeI.Font = dateTimeS.Font = button1.Font =  new System.Drawing.Font(SellByBarcode.defFont, 16);
            dateTimeI.RightToLeftLayout = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The date and time go into separate cells as strings, e.g. 2018-03-05 and 14:30:00.
            DD.Value = dateTimeI.Value.ToString("yyyy-MM-dd");
            TT.Value = dateTimeI.Value.ToString("HH:mm:ss");
            DD.Style.BackColor = TT.Style.BackColor =System.Drawing.Color.LightGreen;
            Close();
        }

        private void dateTimeI_ValueChanged(object sender, EventArgs e)
        {
            // Both bounds are inclusive, so a value equal to PrevDate or NextDate keeps the button
            // enabled.
            if (dateTimeI.Value > dateTimeE.Value ||
                dateTimeI.Value < dateTimeS.Value) button1.Enabled = false;
            else button1.Enabled = true;
        }
    }
}
