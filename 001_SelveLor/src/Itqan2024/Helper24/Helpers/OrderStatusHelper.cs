/*
 * Keeps an order's status combo box and its stored status in step with per-status privilege lists.
 * LoadOrderStatus fills cmb_Status from OrderStatus.Allorderstatus, picks a default, and in Edit
 * mode selects the order's own status. cmb_Status_SelectedValueChanged undoes any disallowed pick
 * using StaticVars.lastcmb_status, which is static state kept across calls. StatusPrivilege saves
 * a changed status and refuses or closes the tab when privileges forbid it, and LogStatus writes a
 * status log row. Privilege lists are comma-separated id strings from
 * OrderStatusPrivilege.AllorderstatusPriv for a numeric index, and an empty result for index -1
 * skips every privilege check.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Style;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms.Design;

namespace SelveLor.Itqan2024.Helper24.Helpers
{
    public class OrderStatusHelper
    {
        /// <summary>
        /// Writes statusid into the orderstatus column of the orders row matching OrderId, using
        /// the form's shared command cmd24.
        /// </summary>
        static void UpdateOrderStatus(Orders24 form, long OrderId, long statusid)
        {
            Functions.setval("orderstatus", statusid.ToString(), "orders", "orderid = '" + OrderId.ToString() + "' ", form.DB24.cmd24);
        }

        public static async Task LogStatus(Classes.Orders order, MySqlCommand cmd1)
        {
            // Status 0 or below means no status is set, so nothing is logged; the row records the
            // current user, the current time and a fixed note.
            if (order.orderstatus > 0)
            {
                var ostlog = new OrderStatusLog();
                ostlog.mydate = DateTime.Now;
                ostlog.OrderId = order.OrderId;
                ostlog.userid = UserParameter.CurrentUser.UserId;
                ostlog.StatusId = order.orderstatus;
                ostlog.mydata = "تمت الفوترة";
                ostlog.insert(cmd1);
            }
        }
        public static async Task LogStatus(Orders24 form)
        {
            // Logs only when the combo is shown and has a selection, but the logged id is
            // form.order.orderstatus, which StatusPrivilege copies from the combo, not the combo
            // value itself.
            if (form.cmb_Status.Visible && form.cmb_Status.SelectedValue != null)
            {
                var ostlog = new OrderStatusLog();
                ostlog.mydate = DateTime.Now;
                ostlog.OrderId = form.order.OrderId;
                ostlog.userid = UserParameter.CurrentUser.UserId;
                ostlog.StatusId = form.order.orderstatus;
                ostlog.mydata = "تمت الفوترة";
                ostlog.insert(form.DB24.cmd24);
            }

        }
        /// <summary>
        /// True lets the form go on; on false it shows a message on the form, or shows a panel and
        /// closes the current home tab.
        /// </summary>
        public static async Task<bool> StatusPrivilege(Orders24 form)
        {
            if (form.cmb_Status.SelectedValue == null)
            {
                Messages.Show(form, Functions.getLangStr("PleaseChooseStatus"), true, true);
                return false;
            }
            StaticVars.LogStage(form, "Start ", "StatusPrivilege");
            string mssg = "";
            // A changed status on an existing order is saved at once, and mssg then prefixes any
            // later refusal so the user sees the status was already saved.
            if (form.order != null && (long)form.cmb_Status.SelectedValue != form.order.orderstatus)
            {
                form.order.orderstatus = (long)form.cmb_Status.SelectedValue;
                UpdateOrderStatus(form, form.order.OrderId, form.order.orderstatus);
                mssg = "تم تعديل الحالة و";
            }

            // An empty string for index -1 means no restriction, so every check is skipped and the
            // method returns true.
            string allpriv = OrderStatusPrivilege.AllorderstatusPriv(-1, form.DB24.cmd24);
            if (allpriv != "")
            {
                string ordstatusstr = OrderStatusPrivilege.AllorderstatusPriv(0, form.DB24.cmd24);
                // An empty index 0 list also passes; otherwise the selected id must be listed,
                // e.g. list "1,3" with selection 2 closes the tab.
                if (ordstatusstr != "" && !ordstatusstr.Split(',').Contains(form.cmb_Status.SelectedValue.ToString()))
                {
                    ScreenMessages.GetPanel("", mssg + Functions.getLangStr("ViewPermissions"), true, false, true);
                    Welcome.StartForm.myHome.TabClose();
                    return false;
                }
                string statusid = OrderStatusPrivilege.AllorderstatusPriv(1, form.DB24.cmd24);
                if (form.order == null && statusid == "")
                {
                    ScreenMessages.GetPanel("", Functions.getLangStr("AddPermissions"), true, false, true);
                    Welcome.StartForm.myHome.TabClose();
                    return false;
                }

                // Split on an empty string yields one empty entry, so an empty index 1 list
                // refuses every status of an existing order.
                if (form.order != null && !statusid.Split(',').Contains(form.order.orderstatus.ToString()))
                {
                    // A disabled combo closes the tab; otherwise the message stays on the form,
                    // red when nothing was saved and orange when the status was already changed.
                    if (!form.cmb_Status.Enabled)
                    {
                        ScreenMessages.GetPanel("", mssg + Functions.getLangStr("OrderCannotModified"), true, false, true);
                        Welcome.StartForm.myHome.TabClose();
                    }
                    else Messages.Show(form, mssg + Functions.getLangStr("OrderCannotModified"), true, true, false, mssg == "" ? System.Drawing.Color.Red : System.Drawing.Color.Orange);
                    return false;
                }

            }
            StaticVars.LogStage(form, "End ", "StatusPrivilege");
            return true;
        }
        public static async Task cmb_Status_SelectedValueChanged(Orders24 form)
        {
            // Code below disables the combo before setting SelectedValue, so this check stops the
            // method from acting on those changes.
            if (!form.cmb_Status.Enabled)
                return;
            // Seeds the shared last value once: the order's saved status, or the current selection
            // when there is no order.
            if (StaticVars.lastcmb_status == null)
                if (form.order != null)
                    StaticVars.lastcmb_status = form.order.orderstatus;
                else StaticVars.lastcmb_status = form.cmb_Status.SelectedValue;

            string allpriv = OrderStatusPrivilege.AllorderstatusPriv(-1, form.DB24.cmd24);
            if (allpriv != "")
            {
                string statusid = OrderStatusPrivilege.AllorderstatusPriv(3, form.DB24.cmd24);
                // A selection missing from the index 3 list is undone by restoring the last
                // accepted value while disabled; an accepted one becomes the new last value.
                if (!statusid.Split(',').Contains(form.cmb_Status.SelectedValue.ToString()))
                {
                    bool state = form.cmb_Status.Enabled;
                    form.cmb_Status.Enabled = false;
                    form.cmb_Status.SelectedValue = StaticVars.lastcmb_status;
                    form.cmb_Status.Enabled = state;
                    return;
                }
            }
            StaticVars.lastcmb_status = form.cmb_Status.SelectedValue;

        }

        public static async Task LoadOrderStatus(Orders24 form)
        {
            List<OrderStatus> listStatus = null;
            try
            {
                string allpriv = OrderStatusPrivilege.AllorderstatusPriv(-1, form.DB24.cmd24);
                // prividx stays -1 when there is no restriction, and Allorderstatus then gets the
                // empty allpriv.
                int prividx = -1;
                if (allpriv != "")
                {
                    prividx = 3;
                    allpriv = OrderStatusPrivilege.AllorderstatusPriv(prividx, form.DB24.cmd24);
                }
                listStatus = OrderStatus.Allorderstatus(false, allpriv, form.DB24.cmd24);

                form.cmb_Status.DataSource = listStatus;
                form.cmb_Status.ValueMember = "Id";
                form.cmb_Status.DisplayMember = "StatusStr";
                string Defadd = OrderStatusPrivilege.AllorderstatusPriv(4, form.DB24.cmd24);
                // Only when filtering applied can the index 4 default be missing; it is fetched,
                // appended, sorted by ID and rebound, since the combo still holds the old list.
                if (prividx != -1 && Defadd != "")
                    if (listStatus.FirstOrDefault(it => it.ID.ToString() == Defadd.Split(',')[0]) == null)
                    {
                        listStatus.Add(OrderStatus.Retrieveorderstatus(Defadd.Split(',')[0], form.DB24.cmd24));
                        listStatus = listStatus.OrderBy(it => it.ID).ToList();
                        form.cmb_Status.DataSource = listStatus;
                    }

                long def = 0;
                // The first comma-separated entry of Defadd is the default id; without one, def
                // becomes the first listed ID but is never selected, because selection needs
                // Defadd.
                if (!string.IsNullOrWhiteSpace(Defadd)) def = long.Parse(Defadd.Split(',')[0]);
                else { if (listStatus.Count > 0) def = listStatus[0].ID; }
                if (!string.IsNullOrWhiteSpace(Defadd))
                {
                    // Disabling around the assignment makes cmb_Status_SelectedValueChanged return
                    // at its first check, so the default is neither checked nor stored as the last
                    // value.
                    bool state = form.cmb_Status.Enabled;
                    form.cmb_Status.Enabled = false;
                    form.cmb_Status.SelectedValue = def;
                    form.cmb_Status.Enabled = state;
                }
            }
            catch (Exception ex)
            {
            }
            if (form.ProcessType == ProcessType.Edit)
            {
                // An order with status 0 keeps the default chosen above.
                if (form.order.orderstatus != 0)
                {
                    try
                    {
                        form.cmb_Status.SelectedValue = form.order.orderstatus;
                        // A null result means the filtered list lacks the order's status, so it is
                        // fetched and added the same way as the default.
                        if (form.cmb_Status.SelectedValue == null)
                        {
                            listStatus.Add(OrderStatus.Retrieveorderstatus(form.order.orderstatus.ToString(), form.DB24.cmd24));
                            listStatus = listStatus.OrderBy(it => it.ID).ToList();
                            form.cmb_Status.DataSource = listStatus;
                            form.cmb_Status.SelectedValue = form.order.orderstatus;
                        }

                        string allpriv = OrderStatusPrivilege.AllorderstatusPriv(-1, form.DB24.cmd24);
                        if (allpriv != "")
                        {
                            // A stored status missing from the index 2 list locks the combo, so a
                            // later refusal in StatusPrivilege closes the tab.
                            string statusid = OrderStatusPrivilege.AllorderstatusPriv(2, form.DB24.cmd24);
                            if (!statusid.Split(',').Contains(form.order.orderstatus.ToString()))
                                form.cmb_Status.Enabled = false;
                        }
                    }
                    catch
                    {
                        // Any failure here falls back to selecting value 0.
                        form.cmb_Status.SelectedValue = 0;
                    }
                }
            }

        }


    }
}
