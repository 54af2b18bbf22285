/*
 * Manages the out-date choice on an Orders24 form. A combo of stored out-date entries and its
 * label sit over the get-date picker and its label. Choosing an entry sets the get date to the
 * order date plus that entry's days, then hides the combo. LoadOrderOutDate binds the entries and
 * restores the saved one on edit, and ArrangeGUI places and shows the combo. GetOutDate checks the
 * choice and copies it into form.order.outdateId. None of the methods await anything, so each one
 * completes synchronously.
 */
using SelveLor.Itqan2024.Scroller;
using SelveLor.Classes;
using SelveLor.Itqan2024.Controls;
using SelveLor.Global;
using ExcelDataReader;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using static SelveLor.Itqan2024.Global24.StaticVars;
using static SelveLor.Itqan2024.Global24.OpType;
using SelveLor.Itqan2024.Global24;

namespace SelveLor.Itqan2024.Helper24.Helpers
{
    public class OrderOutDateHelper
    {
        /// <summary>
        /// Invoices pass without any check. For other forms it returns false only in the case
        /// tested below; otherwise it stores the selected id, or 0 when nothing is selected.
        /// </summary>
        public static async Task<bool> GetOutDate(Orders24 form)
        {
            if (form.formType == Global24.FormType.Invoice)
                return true;
            // When OrderStatusDate is on and the entry with ID 1 is selected, the user is shown
            // the localized "ChooseDateStatus" message and the method returns false.
            if (SelveLor.Itqan2024.Global24.StaticVars.OrderStatusDate && form.cmb_OutDate.Items.Count > 0 && ((long)form.cmb_OutDate.SelectedValue) == 1)
            {
                Messages.Show(form, Functions.getLangStr("ChooseDateStatus", "ConstantWordsTable"), true, true, false);
                return false;
            }

            if (form.cmb_OutDate.SelectedValue != null)
                form.order.outdateId = Convert.ToInt32(form.cmb_OutDate.SelectedValue);
            else
                form.order.outdateId = 0;

            return true;
        }

        public static async Task cmb_OutDate_SelectedValueChanged(Orders24 form)
        {
            // Both controls are hidden first, which reveals the get-date picker they cover, even
            // when the checks below return early.
            form.cmb_OutDate.Visible = form.L_DateStatus.Visible = false;
            // The combo is disabled while LoadOrderOutDate binds its data source. Selection
            // changes fired during binding therefore stop here, as do values that are not long
            // IDs.
            if (!(form.cmb_OutDate.Enabled && form.cmb_OutDate.SelectedValue != null && form.cmb_OutDate.SelectedValue is long))
                return;

            OrderOutDate outdate = OrderOutDate.RetrieveOrderOutDate(form.cmb_OutDate.SelectedValue.ToString());

            try
            {
                // The get date is the order date plus the entry's NumOfDays. When an order exists
                // and no entry is found, 0 days are added.
                if (form.order != null)
                    form.txt_GetDate.Value = form.txt_Date.Value.AddDays(outdate == null ? 0 : outdate.NumOfDays);
                else
                    form.txt_GetDate.Value = form.txt_Date.Value.AddDays(outdate.NumOfDays);
            }
            catch
            {
                // Any failure, such as a missing entry when there is no order, sets the get date
                // to the current time.
                form.txt_GetDate.Value = DateTime.Now;
            }
        }

        public static async Task LoadOrderOutDate(Orders24 form)
        {
            #region dates
            List<OrderOutDate> listOrderOutDate = OrderOutDate.AllOrderOutDate(false);
            if (listOrderOutDate.Count > 0)
            {
                // The combo stays disabled during binding, so the selection-changed handler
                // ignores the changes binding causes.
                form.cmb_OutDate.Enabled = false;
                form.cmb_OutDate.DataSource = listOrderOutDate;
                form.cmb_OutDate.ValueMember = "ID";
                form.cmb_OutDate.DisplayMember = "DateStr";
                form.cmb_OutDate.Enabled = true;
            }
            if (form.ProcessType == ProcessType.Edit)
            {
                if (listOrderOutDate.Count > 0)
                {
                    // The stored id is cast to long to match the bound ID values, which the change
                    // handler requires. An id of 0 selects the first entry instead.
                    if (form.order.outdateId != 0)
                        form.cmb_OutDate.SelectedValue = (long)form.order.outdateId;
                    else
                        form.cmb_OutDate.SelectedValue = listOrderOutDate[0].ID;
                }
            }
            #endregion 
        }

        public static async Task L_DateStatus_Click(Orders24 form)
        {
            // Clicking the label hides the combo and label together, uncovering the date picker.
            form.cmb_OutDate.Visible = form.L_DateStatus.Visible = false;
        }

        public static async Task ArrangeGUI(Orders24 form, bool Show = false)
        {
            // Runs only when entries exist. It gives the combo and label the same size and
            // position as the date picker and its label, so they cover them exactly.
            if (form.cmb_OutDate.Items.Count > 0)
            {
                form.L_DateStatus.Cursor = form.L_GetDate.Cursor = System.Windows.Forms.Cursors.Hand;
                form.cmb_OutDate.Size = form.txt_GetDate.Size;
                form.L_DateStatus.Size = form.L_GetDate.Size;
                form.cmb_OutDate.Location = form.txt_GetDate.Location;
                form.L_DateStatus.Location = form.L_GetDate.Location;
                // Both operands are bool, so | here is a logical OR: the overlay is shown when
                // adding, or whenever Show is true.
                if (form.ProcessType == SelveLor.Itqan2024.Global24.ProcessType.Add | Show)
                    form.cmb_OutDate.Visible = form.L_DateStatus.Visible = true;
                form.cmb_OutDate.BringToFront();
                form.L_DateStatus.BringToFront();
            }
        }
    }
}
