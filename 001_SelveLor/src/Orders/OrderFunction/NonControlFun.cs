/*
 * Records order status changes and refreshes item costs after an invoice changes. logOrderStatus
 * writes a status log entry when the form's status combo differs from the status last logged, asks
 * the user for any extra fields that status defines, and shows the entry on the form. It then
 * decides whether the combo stays enabled. UpdateCostFIFO collects one update statement per item
 * from QueryCostFIFO, runs them as one batch on the shared MySQLClass.cmd1 command, and reloads
 * the form's item dictionary for the invoice lines.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Properties;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelveLor.Orders.OrderFunction
{
    public class NonControlFun
    {
        /// <summary>
        /// Writes the new status id into the orderstatus column of the orders row whose orderid
        /// matches, through Functions.setval.
        /// </summary>
        public static void UpdateOrderStatus(long orderId, long StatusId)
        {
            Functions.setval("orderstatus", StatusId.ToString(), "orders", "orderid = '" + orderId.ToString() + "' ");
        }


        public static void logOrderStatus(OrdersByHandExperiment form)
        {

            if (!form.isInvoice)
            {
                // Tag holds the status last logged for this form, so a log entry is written only
                // when the order's status text differs from it.
                if (form.cmb_status.SelectedValue != null && form.order.orderstatus.ToString() != form.cmb_status.Tag?.ToString())
                {
                    var log = new OrderStatusLog();
                    log.mydate = DateTime.Now;
                    log.OrderId = form.order.OrderId;
                    log.userid = UserParameter.CurrentUser.UserId;
                    log.StatusId = form.order.orderstatus;

                    if (log != null)
                    {
                        var status = Classes.OrderStatus.Retrieveorderstatus(log.StatusId.ToString());
                        if (status.ColumnsName.Trim() != "")
                        {
                            List<string> cl = status.ColumnsName.Split(',').ToList();

                            // lst starts as one empty string per column name and supplies the
                            // initial values shown in the dialog.
                            List<string> lst = status.ColumnsName.Split(',').ToList();
                            for (int i = 0; i < lst.Count; i++)
                                lst[i] = "";
                            // Asks the user for one value per column listed for this status. The
                            // answers come back as one string joined by SEP, which is paired
                            // with the column names by position.
                            string[] txt = ListTextBoxes.Show(lst, cl, "", true, false, Welcome.Globals.GlobalVars.SEP.ToString());
                            // For example, columns "A,B" and the answer "x", SEP, "y" give the
                            // lines "A: x" and "B: y".
                            lst = txt[0].Split(Welcome.Globals.GlobalVars.SEP).ToList();
                            for (int i = 0; i < lst.Count; i++)
                            {
                                log.mydata += cl[i] + ": " + lst[i] + Environment.NewLine;
                            }
                        }

                        form.lbl_statusdata.Text = "المستخدم: " + Users.retriveUserString(log.userid.ToString()) + Environment.NewLine
                            + "الحالة: " + status.StatusStr + Environment.NewLine
                            + "الوقت: " + log.mydate.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + Environment.NewLine
                            + log.mydata;
                    }


                    log.insert();

                    form.cmb_status.Tag = log.StatusId;/// when selection change again, don't got to DB. only if SelectedValue <> Tag

                    form.cmb_status.Enabled = true;
                    // The combo is disabled again only when AllorderstatusPriv(-1) returns a
                    // non-empty string and the current status is missing from the comma-separated
                    // ids that AllorderstatusPriv(2) returns.
                    string allstatusPriv = OrderStatusPrivilege.AllorderstatusPriv(-1);

                    if (allstatusPriv != "")
                    {
                        string ExceptPriv = OrderStatusPrivilege.AllorderstatusPriv(2);
                        if (!ExceptPriv.Split(',').Contains(form.order.orderstatus.ToString()))
                            form.cmb_status.Enabled = false;
                    }
                }

            }
        }

        public static void UpdateCostFIFO(OrdersByHandExperiment form, string itemsidsss)
        {
            if (form.isInvoice && !Classes.Database.GlobalVars.STN)
            {///calculate cost FIFO transaction
                // Builds a numeric format with costNumDigits zeros after the point. For example, 2
                // gives "0.00", so a cost of 12.3456 is written as 12.35.
                string round = "0.";
                for (int i = 0; i < form.costNumDigits; i++)
                {
                    round += "0";
                }

                List<string> itemids = new List<string>();

                try
                {
                    if (!string.IsNullOrWhiteSpace(itemsidsss))
                    {
                        // Drops the last character, which is expected to be a trailing separator,
                        // before splitting on commas. Any failure leaves the list empty, so only
                        // the invoice lines are recosted.
                        itemids = itemsidsss.Substring(0, itemsidsss.Length - 1).Split(',').ToList();
                    }
                }
                catch
                {
                    itemids.Clear();
                }

                string ss = "";
                string allquery = "";
                foreach (InvoicesDet items in form.invoice.InvoiceDetailList)
                {
                    ss += "'" + MySqlHelper.EscapeString(items.theItemId ?? "") + "',";
                    allquery += QueryCostFIFO(items.theItemId, round);
                    // Ids already covered by an invoice line are removed, so each leftover id in
                    // itemids gets its own update below. Remove drops only the first matching
                    // entry.
                    if (itemids.Contains(items.theItemId))
                        itemids.Remove(items.theItemId);
                }

                foreach (string id in itemids)
                {
                    // Quotes are stripped here because QueryCostFIFO adds its own quotes and
                    // escaping around the id.
                    allquery += QueryCostFIFO(id.Replace("'", ""), round);
                }

                if (!string.IsNullOrWhiteSpace(allquery))
                {
                    // All statements run in one batch on the shared cmd1 command. Afterwards ss
                    // loses its trailing comma and becomes the quoted id list used to reload
                    // DicItems.
                    MySQLClass.cmd1.CommandText = allquery;
                    MySQLClass.cmd1.ExecuteNonQuery();

                    if (!string.IsNullOrWhiteSpace(ss))
                    {
                        ss = ss.Substring(0, ss.Length - 1);
                        form.DicItems = Classes.Items.retreiveInvItemDic(ss, MySQLClass.cmd1);

                    }
                }

            }
        }

        public static string QueryCostFIFO(string itemid, string round)
        {
            double Totalcost = Classes.Items.getFIFOCost(itemid);

            // Invariant culture keeps the decimal separator a period whatever the user's locale.
            // The trailing semicolon lets callers join statements into one batch.
            string sqlquery = "update items set itemcost = '" + Totalcost.ToString(round, System.Globalization.CultureInfo.InvariantCulture) + "'  where itemid = '" + MySqlHelper.EscapeString(itemid ?? "") + "' ;";

            return sqlquery;

        }


    }

}
