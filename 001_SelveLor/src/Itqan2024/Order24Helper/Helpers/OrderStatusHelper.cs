/*
 * Loads, restricts and saves the order status combo box according to the status privilege lists.
 * AllorderstatusPriv(-1) returning an empty string turns every privilege check off. Other indexes
 * return comma-separated status ids that are compared with ToString() of the selected or stored
 * status. LoadOrderStatus fills the combo, cmb_Status_SelectedValueChanged reverts disallowed
 * picks to the last allowed value kept in StaticVars, and StatusPrivilege saves a changed status
 * and decides whether the order may be saved. Several places disable the combo while setting
 * SelectedValue, so the change handler returns early.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SelveLor.Itqan2024.Order24Helper.Helpers
{
    public class OrderStatusHelper
    {
        private static void UpdateOrderStatus(Orders24 form, long OrderId, long statusid)
        {
            // Writes the new status straight into the orders table through the shared command,
            // separate from the rest of the order save.
            Functions.setval("orderstatus", statusid.ToString(), "orders", "orderid = '" + OrderId.ToString() + "' ", form.DB24.cmd24);
        }

        public static async Task LogStatus(Orders24 form)
        {
            if ((form.cmb_Status.Visible) && form.cmb_Status.SelectedValue != null)
            {
                // Runs only when the status combo is visible and has a selection. It needs a
                // non-null form.order, and it logs the order's current status with the current
                // user, the current time and a fixed Arabic note.
                OrderStatusLog ostlog = new OrderStatusLog();
                ostlog.mydate = DateTime.Now;
                ostlog.OrderId = form.order.OrderId;
                ostlog.userid = Global.UserParameter.CurrentUser.UserId;
                ostlog.StatusId = form.order.orderstatus;
                ostlog.mydata = "تمت الفوترة";
                ostlog.insert(form.DB24.cmd24);
            }
        }
        public static async Task<bool> StatusPrivilege(Orders24 form)
        {
            if (form.cmb_Status.SelectedValue == null)
            {
                await Messages.Show(form, Global.Functions.getLangStr("PleaseChooseStatus"), true, true);
                return false;
            }

            StaticVars.LogStage(form, "Start ", "StatusPrivilege");

            string mssg = "";

            // A status change is saved immediately, and mssg is set so that later messages show a
            // changed status as a prefix.
            if (form.order != null && (long)form.cmb_Status.SelectedValue != form.order.orderstatus)
            {
                form.order.orderstatus = (long)form.cmb_Status.SelectedValue;
                UpdateOrderStatus(form, form.order.OrderId, form.order.orderstatus);
                mssg = "تم تعديل الحالة و";
            }

            // If the index-0 list is not empty and the selected status is not in it, a panel is
            // shown and the tab is closed.
            string allpriv = SelveLor.Classes.OrderStatusPrivilege.AllorderstatusPriv(-1, form.DB24.cmd24);
            if (allpriv != "")
            {
                string statusid1 = SelveLor.Classes.OrderStatusPrivilege.AllorderstatusPriv(0, form.DB24.cmd24);
                if (statusid1 != "" && !statusid1.Split(',').Contains(form.cmb_Status.SelectedValue.ToString()))
                {
                    SelveLor.Style.ScreenMessages.GetPanel("", mssg + SelveLor.Global.Functions.getLangStr("ViewPermissions"), true, false, true);

                    SelveLor.Welcome.StartForm.myHome.TabClose(false);
                    return false;
                }

                string statusid = SelveLor.Classes.OrderStatusPrivilege.AllorderstatusPriv(1, form.DB24.cmd24);
                // A new order (form.order null) with an empty index-1 list cannot be added, so the
                // tab is closed.
                if (form.order == null && statusid == "")
                {
                    SelveLor.Style.ScreenMessages.GetPanel("", SelveLor.Global.Functions.getLangStr("AddPermissions"), true, false, true);

                    SelveLor.Welcome.StartForm.myHome.TabClose(false);
                    return false;
                }

                // An existing order whose status is not in the index-1 list cannot be saved. With
                // the combo disabled the tab is closed. Otherwise a message is shown, red when no
                // status change was made and orange when one was.
                if (form.order != null && !statusid.Split(',').Contains(form.order.orderstatus.ToString()))
                {
                    if (form.cmb_Status.Enabled == false)
                    {
                        SelveLor.Style.ScreenMessages.GetPanel("", mssg + SelveLor.Global.Functions.getLangStr("OrderCannotModified"), true, false, true);

                        SelveLor.Welcome.StartForm.myHome.TabClose(false);
                    }
                    else
                        await Messages.Show(form, mssg + SelveLor.Global.Functions.getLangStr("OrderCannotModified"), true, true, false, mssg == ""? System.Drawing.Color.Red: System.Drawing.Color.Orange);

                    return false;
                }
            }
            StaticVars.LogStage(form, "End ", "StatusPrivilege");
            return true;
        }
        public static async Task cmb_Status_SelectedValueChanged(Orders24 form)
        {
            if (form.cmb_Status.Enabled == false)
                return;

            if (form.cmb_Status.SelectedValue == null)
                return;

            // StaticVars.lastcmb_status is seeded on the first call from the order's stored
            // status, or from the current selection for a new order.
            if (StaticVars.lastcmb_status == null)
            {
                if (form.order != null)
                    StaticVars.lastcmb_status = form.order.orderstatus;
                else
                    StaticVars.lastcmb_status = form.cmb_Status.SelectedValue;
            }

            string allpriv = SelveLor.Classes.OrderStatusPrivilege.AllorderstatusPriv(-1, form.DB24.cmd24);
            if (allpriv != "")
            {
                string statusid = SelveLor.Classes.OrderStatusPrivilege.AllorderstatusPriv(3, form.DB24.cmd24);
                if (!statusid.Split(',').Contains(form.cmb_Status.SelectedValue.ToString()))
                {
                    // A status missing from the index-3 list is reverted to the last allowed
                    // value. The combo is disabled during the revert so the change event this
                    // triggers returns at the Enabled check.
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
                // When restrictions exist, the list is filtered by the index-3 ids. Otherwise the
                // string stays empty when passed to Allorderstatus.
                string allpriv = SelveLor.Classes.OrderStatusPrivilege.AllorderstatusPriv(-1, form.DB24.cmd24);
                int prividx = -1;
                if (allpriv != "")
                {
                    prividx = 3;
                    allpriv = SelveLor.Classes.OrderStatusPrivilege.AllorderstatusPriv(prividx, form.DB24.cmd24);
                }
                listStatus = OrderStatus.Allorderstatus(false, allpriv, form.DB24.cmd24);
                form.cmb_Status.DataSource = listStatus;
                form.cmb_Status.ValueMember = "Id";
                form.cmb_Status.DisplayMember = "StatusStr";
                string Defadd = SelveLor.Classes.OrderStatusPrivilege.AllorderstatusPriv(4, form.DB24.cmd24);
                if (prividx != -1 && Defadd != "")
                {
                    // The first index-4 id is the default status. If the filtered list lacks it,
                    // that status is fetched, added, and the list is re-sorted by ID and rebound.
                    if (listStatus.FirstOrDefault(it => it.ID.ToString() == Defadd.Split(',')[0])==null)
                    {
                        listStatus.Add(OrderStatus.Retrieveorderstatus(Defadd.Split(',')[0] , form.DB24.cmd24));
                        listStatus = listStatus.OrderBy(it => it.ID).ToList();
                        form.cmb_Status.DataSource = listStatus;
                    }
                }

                long def = 0;
                if (!string.IsNullOrWhiteSpace(Defadd))
                    def = long.Parse(Defadd.Split(',')[0]);
                else if (listStatus.Count > 0)
                    def = listStatus[0].ID;
                // The default is selected only when an index-4 value exists. Any failure in this
                // block is swallowed, and edit loading continues.
                if (!string.IsNullOrWhiteSpace(Defadd))
                {
                    bool state = form.cmb_Status.Enabled;
                    form.cmb_Status.Enabled = false;
                    form.cmb_Status.SelectedValue = def;
                    form.cmb_Status.Enabled = state;
                }
            }
            catch (Exception) { }


            if (form.ProcessType != ProcessType.Edit)
                return;

            // When editing, the stored status is selected. If it is not in the list, SelectedValue
            // stays null, so the status is fetched, added, and selected again after the list is
            // rebound.
            if (form.order.orderstatus != 0)
            {
                try
                {
                    form.cmb_Status.SelectedValue = form.order.orderstatus;
                    if (form.cmb_Status.SelectedValue == null)
                    {
                        listStatus.Add(OrderStatus.Retrieveorderstatus(form.order.orderstatus.ToString(), form.DB24.cmd24));
                        listStatus = listStatus.OrderBy(it => it.ID).ToList();
                        form.cmb_Status.DataSource = listStatus;

                        form.cmb_Status.SelectedValue = form.order.orderstatus;
                    }

                    string allpriv = SelveLor.Classes.OrderStatusPrivilege.AllorderstatusPriv(-1, form.DB24.cmd24);
                    if (allpriv != "")
                    {
                        string statusid = SelveLor.Classes.OrderStatusPrivilege.AllorderstatusPriv(2, form.DB24.cmd24);
                        // An existing order whose status is not in the index-2 list gets a
                        // disabled combo, which also makes the change handler inactive.
                        if (!statusid.Split(',').Contains(form.order.orderstatus.ToString()))
                            form.cmb_Status.Enabled = false;
                    }
                }
                catch
                {
                    // Any failure while selecting the stored status leaves the combo with
                    // SelectedValue 0.
                    form.cmb_Status.SelectedValue = 0;
                }
            }
        }
    }
}
