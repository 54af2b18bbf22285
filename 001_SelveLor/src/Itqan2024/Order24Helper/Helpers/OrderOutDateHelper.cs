/*
 * Manages the order "out date" combo box, which sets the receive date from a chosen entry's day
 * count and stores the chosen id on the order. Loading binds the combo while it is disabled, so
 * the value-changed handler, which does nothing unless the combo is enabled, skips the binding.
 * ArrangeGUI places the combo and its label over the receive-date picker and its label. The value
 * check in GetOutDate is skipped entirely for invoices.
 */
using SelveLor.Classes;
using SelveLor.Itqan2024.Global24;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SelveLor.Itqan2024.Order24Helper.Helpers
{
    public class OrderOutDateHelper
    {
        public static async Task<bool> GetOutDate(Orders24 form)
        {
            if (form.formType == FormType.Invoice)
                return true;

            if (StaticVars.OrderStatusDate && form.cmb_OutDate.Items.Count > 0)
            {
                // The cast needs SelectedValue to be a boxed long. When the status-date option is
                // on, the entry with value 1 is refused with a message.
                if ((long)form.cmb_OutDate.SelectedValue == 1)
                {
                    await Messages.Show(form, Global.Functions.getLangStr("ChooseDateStatus"), true, true);
                    return false;
                }
            }

            // Stores the selected id, or 0 when nothing is selected.
            if (form.cmb_OutDate.SelectedValue != null)
                form.order.outdateId = Convert.ToInt32(form.cmb_OutDate.SelectedValue);
            else
                form.order.outdateId = 0;

            return true;
        }
        public static async Task cmb_OutDate_SelectedValueChanged(Orders24 form)
        {
            // The combo and its label are hidden after every change. L_DateStatus_Click hides them
            // the same way.
            form.cmb_OutDate.Visible = form.L_DateStatus.Visible = false;

            // Acts only on an enabled combo holding a long value, so changes made during data
            // binding in LoadOrderOutDate are ignored.
            if (form.cmb_OutDate.Enabled && form.cmb_OutDate.SelectedValue != null)
                if (form.cmb_OutDate.SelectedValue is long)
                {
                    OrderOutDate outdate = OrderOutDate.RetrieveOrderOutDate(form.cmb_OutDate.SelectedValue.ToString());
                    try
                    {
                        // With an order present, a missing out-date record adds 0 days. Without an
                        // order, a missing record throws, and the catch falls back to the current
                        // time.
                        if (form.order != null)
                            form.txt_GetDate.Value = form.txt_Date.Value.AddDays(outdate == null ? 0 : outdate.NumOfDays);
                        else
                            form.txt_GetDate.Value = form.txt_Date.Value.AddDays(outdate.NumOfDays);
                    }
                    catch
                    {
                        form.txt_GetDate.Value = DateTime.Now;
                    }
                }
        }
        public static async Task LoadOrderOutDate(Orders24 form)
        {
            List<OrderOutDate> listOrderOutDate = OrderOutDate.AllOrderOutDate(false);
            if (listOrderOutDate.Count > 0)
            {
                // The combo is disabled while DataSource and the members are assigned, then
                // enabled again.
                form.cmb_OutDate.Enabled = false;
                form.cmb_OutDate.DataSource = listOrderOutDate;
                form.cmb_OutDate.ValueMember = "ID";
                form.cmb_OutDate.DisplayMember = "DateStr";
                form.cmb_OutDate.Enabled = true;
            }

            if (form.ProcessType != ProcessType.Edit)
                return;

            if (listOrderOutDate.Count > 0)
            {
                // The saved id is cast to long to match the bound ID values. When no id was saved,
                // the first entry is selected.
                if (form.order.outdateId != 0)
                    form.cmb_OutDate.SelectedValue = (long)form.order.outdateId;
                else
                    form.cmb_OutDate.SelectedValue = listOrderOutDate[0].ID;
            }
        }
        public static async Task L_DateStatus_Click(Orders24 form)
        {
            form.cmb_OutDate.Visible = form.L_DateStatus.Visible = false;
        }
        public static async Task ArrangeGUI(Orders24 form, bool Show = false)
        {
            if (form.cmb_OutDate.Items.Count > 0)
            {
                form.L_DateStatus.Cursor = form.L_GetDate.Cursor = System.Windows.Forms.Cursors.Hand;

                // Takes the size and location of the date picker and label so the combo and label
                // cover them exactly. They become visible when adding or when Show is true.
                form.cmb_OutDate.Size = form.txt_GetDate.Size;
                form.L_DateStatus.Size = form.L_GetDate.Size;
                form.cmb_OutDate.Location = form.txt_GetDate.Location;
                form.L_DateStatus.Location = form.L_GetDate.Location;

                if (form.ProcessType == ProcessType.Add | Show)
                    form.cmb_OutDate.Visible = form.L_DateStatus.Visible = true;
                form.cmb_OutDate.BringToFront();
                form.L_DateStatus.BringToFront();
            }
        }
    }
}
