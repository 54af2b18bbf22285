/*
 * Saves the order or invoice being edited on this form and runs as the handler behind its save
 * controls. A run first passes a chain of guards: closed-record and privilege checks, stop and
 * display flags, status changes with reserved-stock checks, the required account and project, and
 * the expense rows. A failing guard ends the save with a message. The run then either rewrites the
 * loaded record or builds and inserts a new one, filling `order` through getData or
 * getDataFromDgv. For invoices it derives the invoice from that order and redoes FIFO cost links,
 * the money voucher, serials and item dates. The form fields order, invoice, money and gData carry
 * state between these stages, and the steps after the save key off gData. The auto-save backup
 * named in newName is exported at the start and deleted after a successful save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Runtime.InteropServices;
using System.Data;
using System.IO;
using System.Threading;

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment : Form, IMessageFilter
    {
        /// <summary>
        /// The sender decides some branches. SAVECLK enables the payment prompt for sells, btn_Save
        /// suppresses the post-save print action, and btn_Save.GetPic or GetLabel can open a new
        /// record afterwards. A null sender behaves like a non-button caller. The method is async
        /// void because of the single await on UpdateCostLast, so a caller cannot wait for the
        /// item-cost step or the steps that follow it.
        /// </summary>
        public async void editFun(object sender, EventArgs e)
        {
            // Moving focus to btn_Save raises the Leave and Validating events of the control being
            // typed in, so its pending edit is committed before the form is read below.
            btn_Save.Focus();
            try
            {
                // A user whose Edit-Mode privilege is "F" cannot save a record that Classes.Closed
                // reports as closed. The lookup is keyed by "Invoice" or "Order" and the matching
                // id. Any exception in this check is swallowed and the save continues.
                if (Welcome.Globals.GlobalVars.PrivilegesTable["Edit-Mode"].ToString() == "F" &&
                    Classes.Closed.IsClosed(isInvoice ? "Invoice" : "Order", isInvoice ? invoice.InvoiceId.ToString() : order.OrderId.ToString()))
                {
                    Style.ScreenMessages.GetPanel(Global.Functions.getLangStr("Warning"), Global.Functions.getLangStr("EditPermissions"));
                    return;
                }
            }
            catch
            {
            }
            // StopSave cancels a single save: it is cleared here, so the next call goes through.
            if (StopSave)
            {
                StopSave = false;
                return;
            }
            // In display mode or while viewing a log the save ends silently, before any state is
            // touched.
            if (Global.Vars.DisplayApp || IsLog) return;
            // Cleared here so that the success message chosen at the end reflects only this
            // attempt, not a limit warning left over from an earlier save.
            ExceedMax = false;
            // Index 4 with PopUpReturnSell asks for confirmation, and declining ends the save
            // before anything is written.
            if (PopUpReturnSell && comboBox1.SelectedIndex == 4)
            {
                if (!Style.ScreenMessages.GetPanel("فاتورة مردود بيع", "هل تود الحفظ؟"))
                    return;
            }

            // The name of the screen's auto-save backup, which the export below renames; a good save deletes that backup.
            string autoSaved = newName;
            // Marks a save of a record that had no id yet. At the end this triggers a second
            // export under the name "Add0".
            bool newdata = false;
            try
            {
                // With C# precedence this reads as (order == null && invoice == null) ||
                // (order.OrderId == 0 && invoice.InvoiceId == 0). It renames the backup to "Add"
                // for an unsaved record.
                if (order == null && invoice == null || order.OrderId == 0 && invoice.InvoiceId == 0)
                {
                  
                    newName = "Add";
                    newdata = true;
                }
                // ExportInvoice receives newName and LoadFromFile by ref and may change both. Its
                // exceptions are swallowed so that a failed backup export does not block the save.
                OrderFunction.UsedFunction.ExportInvoice(this, ref newName, ref LoadFromFile, true, true);  
                
            }
            catch
            {

            }
            // Status handling applies to orders whose status combo is shown; invoices skip the
            // whole block.
            if (!isInvoice && cmb_status.Visible)
            {
                // A visible status combo with nothing selected stops the save.
                if (cmb_status.SelectedValue == null)
                {
                    Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("PleaseChooseStatus"));
                    return;
                }
                string mssg = "";
                // This runs when the chosen status differs from the stored one. It writes the new
                // status at once, and mssg keeps a prefix so that later refusals can tell the user
                // the status change itself already went through.
                if ((order != null) && (cmb_status.SelectedValue != null) && ((long)cmb_status.SelectedValue != order.orderstatus))
                {
                    try
                    {
                        var tonewOrder = Classes.OrderStatus.Retrieveorderstatus(((long)cmb_status.SelectedValue).ToString());
                        // Moving to a reserved status first checks every item row. A row is
                        // refused if checkForNegativeAmount fails or if an inner item panel has
                        // its PP child coloured red. Either case ends the save before the status
                        // is written. Exceptions inside the check are swallowed, and the status
                        // update below still runs.
                        if (tonewOrder.Reserved)
                        {
                            foreach (System.Windows.Forms.Control panel in PAll.Controls)
                            {
                                // Rows with an empty itemId hold no item and are not checked.
                                if (panel.Controls["itemId"].Text == "")
                                {
                                    continue;
                                }
                                var res = checkForNegativeAmount((Panel)panel);
                                if (!res)
                                {
                                    Style.ControlsStyle.StatusBarStyle(PP, "لم يتم الحفظ ، الكمية سالبة");
                                    return;
                                }
                                InnerPanel innerPanelAll = (InnerPanel)getField((Panel)panel, "innerPanelAll");
                                if (innerPanelAll != null)
                                {
                                    foreach (Control cc in innerPanelAll.Controls)
                                    {
                                        if (cc is InnerItemPanel)
                                        {
                                            var pp = (Panel)cc.Controls["PP"];
                                            // A red background is the marker this check reads as a
                                            // negative quantity on an inner line.
                                            if (pp.BackColor == Color.Red)
                                            {
                                                Style.ControlsStyle.StatusBarStyle(PP, "لم يتم الحفظ ، الكمية سالبة");
                                                return;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    catch
                    {

                    }
                    // The status is stored and logged here, before the permission checks below. A
                    // later return therefore leaves the new status in place, which is why the
                    // messages below carry the mssg prefix.
                    order.orderstatus = (long)cmb_status.SelectedValue;
                    OrderFunction.NonControlFun.UpdateOrderStatus(orderId: order.OrderId, StatusId: order.orderstatus);
                    OrderFunction.NonControlFun.logOrderStatus(this);
                    LoadLogStatus();
                    mssg = "تم تعديل الحالة و";
                }
                // An empty result from AllorderstatusPriv(-1) means no status privileges are set
                // up, and the whole block is skipped. Arguments 0 and 1 return comma-separated
                // status-id lists, checked against the view and the add/modify rules below.
                string allpriv = Classes.OrderStatusPrivilege.AllorderstatusPriv(-1);
                if (allpriv != "")
                {
                    string statusid1 = Classes.OrderStatusPrivilege.AllorderstatusPriv(0);
                    if (statusid1 != "")
                    {
                        // Split and Contains compare whole ids as strings. With the list "3,12",
                        // status 12 passes but status 1 does not. Failing closes the tab after the
                        // message.
                        if (!statusid1.Split(',').Contains(cmb_status.SelectedValue.ToString()))
                        {
                            Style.ScreenMessages.GetPanel("", mssg + Global.Functions.getLangStr("ViewPermissions"));
                            Welcome.StartForm.myHome.TabClose();
                            return;
                        }
                    }
                    string statusid = Classes.OrderStatusPrivilege.AllorderstatusPriv(1);
                    // A new order, with order still null, needs a non-empty list from
                    // AllorderstatusPriv(1), or the tab is closed.
                    if (order == null && statusid == "")
                    {
                        Style.ScreenMessages.GetPanel("", Global.Functions.getLangStr("AddPermissions"));
                        Welcome.StartForm.myHome.TabClose();
                        return;
                    }
                    // An existing order whose status is not in the list cannot be saved. With the
                    // combo disabled the tab is closed. Otherwise a status-bar message is shown,
                    // orange if the status was just changed and red if not. Both paths return.
                    if (order != null && !statusid.Split(',').Contains(order.orderstatus.ToString()))
                    {
                        if (!cmb_status.Enabled)
                        {
                            Style.ScreenMessages.GetPanel("", mssg + Global.Functions.getLangStr("OrderCannotModified"));
                            Welcome.StartForm.myHome.TabClose();
                        }
                        else
                            Style.ControlsStyle.StatusBarStyle(PP, mssg + Global.Functions.getLangStr("OrderCannotModified"), true, 20, 850, 60, 488, 2000, false,
                                   mssg == "" ? Color.Red : Color.Orange);
                        return;
                    }
                      
                }
            }
            // With Order-Status-Date set to "Y", an out-date state whose value is 1 blocks the
            // save until another state is chosen. SelectedValue is cast to long, so it must hold a
            // long.
            if (!isInvoice && Classes.Database.SystemOptions.GetVal("Order-Status-Date") == "Y" && cmb_OutDateState.Items.Count > 0 && (long)cmb_OutDateState.SelectedValue == 1)
            {
                Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("ChooseDateStatus"));
                return;
            }
            // SavedNoErr is set again near the end from gData. ItemPrice is emptied because
            // putConnectionOnTest fills it during this save.
            SavedNoErr = false;
            ItemPrice.Clear();
            // The account id label must be filled, or nothing is saved.
            if (lbl_AccountId.Text.Equals(""))
            {
                Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("enterAccName"));
                return;
            }
            // Invoices need a project. Both an empty label and "0" count as missing.
            if (isInvoice && (lblProject.Text.Equals("") || lblProject.Text.Equals("0")))
            {
                Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("EnterProjectName"));
                return;
            }
            // A suspended account ('F') blocks the save unless SaveOnExceedMax lets it through.
            // The final messages then report that the account is suspended.
            if (acc.IsActive == 'F' && !SaveOnExceedMax)
            {
                Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("AccSuspended"));
                return;
            }
            // this.mssg is the form's permission-message array, not the local mssg above. Its
            // entry 0 holds the add refusal and entry 1 the edit refusal; a non-empty entry blocks
            // the save.
            if (!this.mssg[0].Equals(""))
            {
                Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("AddPermissions"));
                return;
            }
            // Re-saving an existing record, when it is not being converted through removeOrder,
            // needs edit permission and the Re-Save privilege. DontReSaveInv, set after an earlier
            // save, blocks it too.
            if (order != null && !removeOrder)
            {
                if (!this.mssg[1].Equals(""))
                {
                    Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("EditPermissions"));
                    return;
                }
                string prv = Welcome.Globals.GlobalVars.PrivilegesTable[(isInvoice ? "Invoice" : "Order") + "-Re-Save"].ToString();
                if (DontReSaveInv || prv == "F")
                {
                    Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("EditPermissions"));
                    return;
                }
            }
            // While the partial-completion panel is open, its quantity must be entered first, and
            // focus is sent to it.
            if (PpartComplete.Visible)
            {
                Style.ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال الكمية");
                txt_PartCompleteAmount.Focus();
                return;
            }
            // Under the Re-Save privilege "F1", the user confirms that the record cannot be edited
            // after this save. Setting DontReSaveInv makes the re-save check above refuse the next
            // attempt on this screen.
            if (Welcome.Globals.GlobalVars.PrivilegesTable[(isInvoice ? "Invoice" : "Order") + "-Re-Save"].ToString().Equals("F1"))
            {
                if (!Style.ScreenMessages.GetPanel("تأكيد الحفظ", "لا يمكن التعديل بعد الحفظ، استمرار؟")) return;
                DontReSaveInv = true;
            }

            // On an existing invoice with a positive in/out amount, changing the account shows a
            // notice that the voucher's account will follow. The voucher itself is rewritten by
            // inOutForm.performSave near the end.
            if (allowInOut)
            {
                if (isInvoice && order != null && !txt_AccountString.Text.Equals(OldAccString) && !string.IsNullOrWhiteSpace(inOutForm.getTotalAmmount()) && double.Parse(inOutForm.getTotalAmmount()) > 0)
                {
                    if (Style.ScreenMessages.GetPanel("تغيير حساب !", "بعد تغييرك لاسم حساب الفاتورة سيتم تغيير اسم الحساب الموجود في سند " + (isbuy ? "الصرف" : "القبض") + " عند عمل حفظ"))
                    {
                    }
                }
            }
            // In the commission system, an invoice whose first line is an a_VegetableMarket item
            // is handed to EditCommissionSys_Sell (index 1) or EditCommissionSys_Buy (index 0).
            // The method then returns, so none of the save code below runs for it.
            if (Commission_Sys && isInvoice && invoice != null && invoice.InvoiceDetailList.Count != 0 && DicItemTypes[invoice.InvoiceDetailList[0].theItemId] == "a_VegetableMarket")
            {
                if (comboBox1.SelectedIndex == 1)
                {
                    EditCommissionSys_Sell();
                }
                else if (comboBox1.SelectedIndex == 0)
                {
                    EditCommissionSys_Buy();
                }
                return;
            }
            // Called directly with null arguments, before txt_totalAmount is read below, and the
            // PDofaa panel is hidden.
            if (isInvoice && !SimpleInvoice)
            {
                LTotalMoney_Click(null, null);
                PDofaa.Hide();
            }

            totalCostMoney = 0;
            // Collects the expense rows. A row must have both an account and a non-zero amount, or
            // neither. Half-filled rows stop the save, and fully empty rows are skipped.
            List<Classes.MoneyDet> listmdets = new List<Classes.MoneyDet>();
            for (int i = 0; i < rscindex; i++)
            {
                Classes.MoneyDet mdet = orderEXPControl[i].getmoneyDet();
                if (!string.IsNullOrWhiteSpace(mdet.theAccountId) && mdet.MoneyNeg == 0)
                {
                    Style.ControlsStyle.StatusBarStyle(PP, "أدخل قيمة المصروف لحساب " + Classes.Accounts.RetreiveAccountString(mdet.theAccountId));
                    return;
                }
                if (string.IsNullOrWhiteSpace(mdet.theAccountId) && mdet.MoneyNeg != 0)
                {
                    Style.ControlsStyle.StatusBarStyle(PP, "أدخل اسم الحساب للمصروفات");
                    return;
                }
                if (string.IsNullOrWhiteSpace(mdet.theAccountId) || mdet.MoneyNeg == 0)
                {
                    continue;
                }
                // The amount is divided by the currency value before it is added up. For example,
                // 150 with CurrVal 1.5 adds 100 to totalCostMoney.
                totalCostMoney += mdet.MoneyNeg / Crr.CurrVal;
                // Type "C" tags the row as a cost detail, and listmdets goes to putCostDetsData
                // when the money voucher is built.
                mdet.MoneyDetType = "C";
                listmdets.Add(mdet);
            }

            // The item money-account dictionary is loaded on first use and kept on the form for
            // later saves.
            if (ItemMAcc == null)
                ItemMAcc = Classes.ItemsMoneyAccounts.RetreiveItemMAccDic();

            if (order != null && ischanged) 
                CopyMembers();

            // gData becomes true once the form data has been read into order. Most steps after the
            // save are gated on it.
            bool gData = false;
            if (order != null || AndId != 0)
                fillDetsUsers();
            // Captures the item ids of the details as loaded, before getData runs, as a quoted
            // list such as "'12','15',". It feeds the item-cost and FIFO cost updates at the end.
            string OldItemsIds = "";
            if (order != null)
            {
                order.OrderDetailList.ForEach(it => OldItemsIds += "'" + it.theItemId + "'," );

                gData = !UseDGV ? getData() : getDataFromDgv();
                
            }
            // A new record is not checked here because gData is still false for it; the insert
            // branch calls CheckExceedLimit itself.
            if (gData)
            {
                if (CheckExceedLimit())
                    return;
            }
            //Archieve
            //========================(Start)
            bool Archieved = false;
            // Converts a loaded order into an invoice. The order number is added to the note, a
            // status-log entry is written, and the order row is deleted. Clearing order sends
            // control into the insert branch below, which reads the form again. NewTransaction
            // makes the user log record an Add, and Archieved triggers the error check at the end.
            if (removeOrder && order != null && gData)
            {
                txt_Note.Text += Environment.NewLine + "رقم الطلبية : " + order.OrderId;
                if (cmb_status.Visible && cmb_status.SelectedValue != null)
                {
                    Classes.OrderStatusLog ostlog = new Classes.OrderStatusLog();
                    ostlog.mydate = DateTime.Now;
                    ostlog.OrderId = order.OrderId;
                    ostlog.userid = Global.UserParameter.CurrentUser.UserId;
                    ostlog.StatusId = order.orderstatus;
                    ostlog.mydata = "تمت الفوترة";
                    ostlog.insert();
                    LoadLogStatus();
                }
                order.delete("تمت الفوترة");
                order = null;
                NewTransaction = true;
                removeOrder = false;
                Archieved = true;

            }
            //========================(End)
            if (order != null && order.OrderDetailList.Count == 0)
            {
                if (listmdets.Count > 0)
                {
                    Style.ControlsStyle.StatusBarStyle(PP, "لا يمكن الحفظ : هناك مصاريف على فاتورة فارغة");
                    return;
                }
            }

            // An empty total becomes "0.0" so that double.Parse does not throw. A negative total
            // stops the save.
            if (txt_totalAmount.Text == "")
                txt_totalAmount.Text = "0.0";
            if (double.Parse(txt_totalAmount.Text) < 0)
            {
                Style.ControlsStyle.StatusBarStyle(PP, "لا يمكن حفظ الفاتورة، تأكد من عدم وجود قيمة سالبة في المدخلات");
                SavedNoErr = false;
                return;
            }
            // Orders use store 1. For invoices TryParse overwrites storeId, and a label that does
            // not parse sets it to 0.
            long storeId = 1;
            if (isInvoice)
            {
                long.TryParse(lbl_StoreId.Text, out storeId);
            }

            // Indexes 0 and 4 count as buy-type here. This decides how item-date counts are merged
            // further down.
            bool isBuyInvoice = comboBox1.SelectedIndex == 0 || comboBox1.SelectedIndex == 4;
            // The discount may be empty, contain "%", or parse as a number; anything else stops
            // the save.
            if (txt_DiscountValue.Text.Trim() != "" && !txt_DiscountValue.Text.Contains("%") && !Global.Functions.UtilTryParse.DoubleTryParse(txt_DiscountValue.Text))
            {
                Style.ControlsStyle.StatusBarStyle(PP, "قيمة الخصم خاطئة");
                return;
            }
            // Update branch for a loaded record. _IsNotSave, set when payment entry is cancelled
            // on a new invoice, sends the save to the insert branch instead.
            if (order != null && !_IsNotSave)
            {
                if (gData)
                {
                    if (isInvoice)
                    {
                        //(Start) New 23/01/2023 Rounding
                        Rounding();
                        //(End)
                        if (sender != null && sender.Equals(SAVECLK))
                        {
                            // The payment prompt appears just for sells (index 1) saved through
                            // SAVECLK. Cancelling it ends the save before any write.
                            if (comboBox1.SelectedIndex == 1)
                            {
                                if (!GetPayment())
                                    return;
                            }
                        }
                        //(Start) 
                        string ptype = "";
                        // ptype comes from the first line of the invoice as loaded, and stays ""
                        // if reading it throws.
                        if (invoice.InvoiceDetailList.Count > 0)
                        {
                            try
                            {
                                ptype = invoice.InvoiceDetailList[0].SPCol9;
                            }
                            catch
                            {

                            }
                        }
                        // Keeps the pre-save invoice in order form. Its lines are used below to
                        // take back the store-date quantities this invoice had booked.
                        Classes.Orders mytmporder = Classes.Orders.orderFromInvoice(invoice, false);
                        //(End)

                        Classes.Invoices tmpInvoice = Classes.Invoices.invoiceFromOrder(order);

                        //Test Cutting (Start)
                        if (ptype.Contains("Touch"))
                        {
                            try
                            {
                                var firstdet = invoice.InvoiceDetailList.FirstOrDefault(it => it.Col4 == 1);
                                if (firstdet != null)
                                {
                                    bool? res = null;

                                    res = Style.BeautifulDialog.Show("تحذير", "اعتبار جميع الأصناف غير مطبوعة", Style.DialogType.Warning, true, System.Windows.Forms.RightToLeft.Yes);

                                    for (int i = 0; i < tmpInvoice.InvoiceDetailList.Count; i++)
                                    {
                                        var newdet = tmpInvoice.InvoiceDetailList[i];
                                        newdet.SPCol9 = "Touch";
                                        if (i >= invoice.InvoiceDetailList.Count)
                                        {
                                            break;
                                        }

                                        var olddet = invoice.InvoiceDetailList[i];
                                        newdet.Col5 = olddet.Col5;
                                        newdet.Col6 = olddet.Col6;

                                        if (res != null && res == true)
                                        {
                                            newdet.Col4 = 0;
                                        }
                                        else
                                        {
                                            if (olddet.theItemId != newdet.theItemId || olddet.Quantity != newdet.Quantity)
                                            {
                                                newdet.Col4 = 0;
                                            }
                                            else
                                            {
                                                newdet.Col4 = olddet.Col4;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }

                        // Copies the id and the fields the form owns onto the rebuilt invoice so
                        // that update writes to the same row. TaxesIds and DiscountsIds are
                        // indexed in step with their combo boxes.
                        tmpInvoice.InvoiceId = invoice.InvoiceId;
                        tmpInvoice.MaintenanceId = invoice.MaintenanceId;
                        tmpInvoice.TaxId = TaxesIds[cbTaxes.SelectedIndex];
                        tmpInvoice.DiscountId = DiscountsIds[cbox_Discounts.SelectedIndex];
                        tmpInvoice.DiscountValue = txt_DiscountValue.Text;
                        //(Start) projectVal
                        if (lblProject.Text != "")
                            tmpInvoice.theProjectId = long.Parse(lblProject.Text);
                        //(End)
                        tmpInvoice.InvoiceDetailList.ForEach(det =>
                        {
                            // Points every detail at the invoice id set just above.
                            det.theInvoiceId = tmpInvoice.InvoiceId;
                        });
                        // A visible, filled car id takes precedence over the resource label.
                        if (!string.IsNullOrWhiteSpace(lbl_CarId.Text) && lbl_CarId.Visible)
                            tmpInvoice.ResourceId = int.Parse(lbl_CarId.Text);
                        else if (lblResource.Text != "")
                            tmpInvoice.ResourceId = int.Parse(lblResource.Text);
                        // Sell-side invoices (index 1 and up, except 4). With FIFO, the old cost
                        // links are read and removed through the still-loaded invoice before it is
                        // replaced.
                        if (comboBox1.SelectedIndex >= 1 && comboBox1.SelectedIndex != 4/*(Sell|Ret. Buy)*/)
                        {
                            if (Classes.Database.GlobalVars.FIFO)
                            {
                                removeConnections(Classes.CostsDet.retreiveCostsDetList(invoice.InvoiceId, Classes.Database.MySQLClass.cmd1), Classes.Database.MySQLClass.cmd1);
                            }
                            invoice = tmpInvoice;
                            // The form total is multiplied by the currency value; a total of 200
                            // with CurrVal 1.5 stores 300.
                            invoice.totValue = double.Parse(txt_totalAmount.Text) * Crr.CurrVal;
                            double taxValue, discountValue;
                            // putTaxAndDiscountOnInvoice works on the invoice field, so it has to
                            // follow the reassignment above.
                            putTaxAndDiscountOnInvoice(out taxValue, out discountValue);

                            invoice.update(Classes.Database.MySQLClass.cmd1);

                            // An invoice with no id after update clears order and reports an
                            // error.
                            if (invoice == null || invoice.InvoiceId == 0)
                            {
                                order = null;
                                Style.ScreenMessages.GetPanel("خطأ في الحفظ", "أعد المحاولة Invoice ID");
                                return;
                            }

                            // New cost details are built from the saved invoice. Multi-store
                            // setups use putConnectionOnTest, which also fills ItemPrice.
                            // Zero-cost links are then handled by PutConnectionOnZero.
                            if (Classes.Database.GlobalVars.FIFO)
                            {
                                List<Classes.CostsDet> costsdets = Classes.CostsDet.costsdetsFromInvoiceNew(DicItems, invoice, Classes.Database.MySQLClass.cmd1);
                                if (MStores)
                                    totalCost = Classes.Invoices.putConnectionOnTest(ItemPrice, costsdets, invoice, storeId, Classes.Database.MySQLClass.cmd1);
                                else
                                    totalCost = Classes.Invoices.putConnectionOn(costsdets, invoice, storeId, Classes.Database.MySQLClass.cmd1);
                                insertCostsDets(costsdets);
                                //Set Cost on Zero (Start)
                                PutConnectionOnZero(invoice, storeId);
                                //(End)
                            }
                            // Creates the money voucher if none is loaded, or refreshes the
                            // existing one. An empty MoneyString gets a default built from the
                            // invoice label, the selected type and Money.getTypeCount. A voucher
                            // with MoneyId 0 is inserted instead of updated.
                            if (money == null)
                            {
                                money = new Classes.Money();
                                money.CurrVal = Crr.CurrVal; money.CurrId = (int)Crr.CurrId;
                                putMoneyData(money);
                                putCostDetsData(money, listmdets);

                                if (string.IsNullOrWhiteSpace(money.MoneyString))
                                {
                                    money.MoneyString = Global.Functions.getLangStr("Invoice") + " " + comboBox1.SelectedItem + " " + Global.Functions.getLangStr("Number") + " " + Classes.Money.getTypeCount(money.MoneyType, Classes.Database.MySQLClass.cmd1);
                                }

                                money.Insert(Classes.Database.MySQLClass.cmd1);
                            }
                            else
                            {
                                money.CurrVal = Crr.CurrVal; money.CurrId = (int)Crr.CurrId;
                                putMoneyData(money);
                                putCostDetsData(money, listmdets);

                                if (string.IsNullOrWhiteSpace(money.MoneyString))
                                {
                                    money.MoneyString = Global.Functions.getLangStr("Invoice") + " " + comboBox1.SelectedItem + " " + Global.Functions.getLangStr("Number") + " " + Classes.Money.getTypeCount(money.MoneyType, Classes.Database.MySQLClass.cmd1);
                                }

                                    if (money.MoneyId == 0)
                                    money.Insert(Classes.Database.MySQLClass.cmd1);
                                else
                                    money.Update(null);
                            }
                        }
                        else
                        {
                            // Buy-side branch (indexes 0 and 4). Before the invoice is replaced,
                            // the sale cost details linked to each old buy line are gathered, and
                            // count records how many of them already exist.
                            int count = 0;
                            List<Classes.CostsDet> sellDets = null;
                            if (Classes.Database.GlobalVars.FIFO)
                            {
                                sellDets = new List<Classes.CostsDet>();
                                foreach (var buydet in invoice.InvoiceDetailList)
                                    sellDets.AddRange(Classes.CostsDet.hasConnectionWith(invoice.InvoiceId, buydet.DetId));
                                count = sellDets.Count();
                            }
                            invoice = tmpInvoice;
                            invoice.totValue = double.Parse(txt_totalAmount.Text) * Crr.CurrVal;
                            // The gathered sale links are detached after the invoice object is
                            // swapped and before it is written. They are reattached after the
                            // voucher is saved.
                            if (Classes.Database.GlobalVars.FIFO)
                                removeConnections(sellDets, Classes.Database.MySQLClass.cmd1);
                            double taxValue, discountValue;
                            putTaxAndDiscountOnInvoice(out taxValue, out discountValue);

                            invoice.update(Classes.Database.MySQLClass.cmd1);
                            if (money == null)
                            {
                                money = new Classes.Money();
                                money.CurrVal = Crr.CurrVal; money.CurrId = (int)Crr.CurrId;
                                putMoneyData(money);
                                //(Start)
                                putCostDetsData(money, listmdets);
                                //(End)
                                if (string.IsNullOrWhiteSpace(money.MoneyString))
                                {
                                    money.MoneyString = Global.Functions.getLangStr("Invoice") + " " + comboBox1.SelectedItem + " " + Global.Functions.getLangStr("Number") + " " + Classes.Money.getTypeCount(money.MoneyType, Classes.Database.MySQLClass.cmd1);
                                }

                                money.Insert(Classes.Database.MySQLClass.cmd1);
                            }
                            else
                            {
                                money.CurrVal = Crr.CurrVal; money.CurrId = (int)Crr.CurrId;
                                putMoneyData(money);
                                //(Start)
                                putCostDetsData(money, listmdets);
                                //(End)
                                if (string.IsNullOrWhiteSpace(money.MoneyString))
                                {
                                    money.MoneyString = Global.Functions.getLangStr("Invoice") + " " + comboBox1.SelectedItem + " " + Global.Functions.getLangStr("Number") + " " + Classes.Money.getTypeCount(money.MoneyType, Classes.Database.MySQLClass.cmd1);
                                }

                                if (money.MoneyId == 0)
                                    money.Insert(Classes.Database.MySQLClass.cmd1);
                                else
                                    money.Update(null);
                            }

                            if (Classes.Database.GlobalVars.FIFO)
                            {
                                putConnectionOn(sellDets, storeId, Classes.Database.MySQLClass.cmd1, true);

                                int i = 0;
                                // The first count entries already exist and are updated; entries
                                // that putConnectionOn added are inserted. If 3 links existed and
                                // the list grew to 5, there are 3 updates and 2 inserts.
                                foreach (var sellCostDet in sellDets)
                                {
                                    if (i < count)
                                        sellCostDet.update(Classes.Database.MySQLClass.cmd1);
                                    else
                                        sellCostDet.insert(Classes.Database.MySQLClass.cmd1);
                                    i++;
                                }
                            }
                            // Re-reads the invoice so that putConnectionsUsing1 and the serial and
                            // date steps below work on the rows as stored.
                            invoice = Classes.Invoices.retreiveInvoice(invoice.InvoiceId);

                            if (Classes.Database.GlobalVars.FIFO)
                                putConnectionsUsing1(invoice.InvoiceDetailList, storeId, Classes.Database.MySQLClass.cmd1);
                        }
                        //update serial (Start)
                        var UsedSerials= Classes.ItemSerial.GetItemSerialByInvoiceId(invoice.InvoiceId.ToString());
                        Classes.ItemSerial.RemoveItemSerialByInvoiceId(invoice.InvoiceId);
                        foreach (Classes.ItemSerial serial in _ItemSerials)
                        {
                            if (comboBox1.SelectedIndex != 0)
                            {
                                var ser = Classes.ItemSerial.GetItemserialAvailableNew(serial.ItemId, serial.SerialString, invoice.InvoiceId, serial.InvoiceDetId, comboBox1.SelectedIndex);
                                if (ser != null)
                                {
                                    ser.UsedInvoice = invoice.InvoiceId;
                                    ser.UsedInvoiceDetId = serial.InvoiceDetId;
                                    ser.Update();
                                }
                            }
                            
                            serial.InvoiceId = invoice.InvoiceId;
                            if (UsedSerials.Count > 0)
                            {
                                var usdserial = UsedSerials.FirstOrDefault(it => it.SerialString == serial.SerialString && it.ItemId == serial.ItemId);
                                if (usdserial != null)
                                {
                                    serial.UsedInvoice = usdserial.UsedInvoice;
                                    serial.UsedInvoiceDetId = usdserial.UsedInvoiceDetId;
                                }
                            }
                            
                            serial.Insert();

                        }
                        //update serial (End)
                        Classes.ItemSerial.UpdateConnection(invoice.InvoiceId.ToString());
                        // Store-dated items from the pre-save invoice. A negative quantity is
                        // added to UsedINum; a positive one is subtracted from INum, so quantity 4
                        // takes INum from 10 to 6. Items with no date record are skipped.
                        foreach (var det in mytmporder.OrderDetailList)
                        {
                            var itemtype = Classes.Items.retreiveItemType(det.theItemId);
                            if (itemtype.Equals("a_storeDate"))
                            {
                                var iDate = Classes.ItemDate.retreiveItemDate(det.theItemId, det.SPCol7);
                                if (iDate == null)
                                {
                                    continue;
                                }
                                if (det.Quantity < 0)
                                {
                                    iDate.UsedINum += det.Quantity;
                                }
                                else
                                {
                                    iDate.INum -= det.Quantity;
                                }
                                iDate.Replace();
                            }
                        }
                        try
                        {
                            // Merges each entered date record with the stored one. A buy adds to
                            // INum (stored 10 plus entry 5 gives 15) and keeps UsedINum. Other
                            // types keep INum and add to UsedINum. Exceptions stop the loop and
                            // are swallowed.
                            foreach (Classes.ItemDate itemdate in _ItemDate)
                            {
                                var itemdd = Classes.ItemDate.retreiveItemDate(itemdate.ItemId, itemdate.IDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat));
                                if (isBuyInvoice)
                                {
                                    if (itemdd != null)
                                    {
                                        itemdate.INum = itemdd.INum + itemdate.INum; itemdate.UsedINum = itemdd.UsedINum;
                                    }
                                }
                                else
                                {
                                    if (itemdd != null)
                                    {
                                        itemdate.INum = itemdd.INum; itemdate.UsedINum = itemdd.UsedINum + itemdate.UsedINum;
                                    }
                                }
                                itemdate.Replace();
                            }
                        }
                        catch
                        {

                        }
                        imageController.putImagesOnServer(isInvoice, invoice, order);

                        // A suspended account takes precedence over the limit warning. In this
                        // branch IsDone is set just in the plain success case.
                        if (acc.IsActive == 'F' && SaveOnExceedMax)
                        {
                            Style.ControlsStyle.StatusBarStyle(PP, "الحساب مجمّد وتم حفظ الفاتورة");
                        }
                        else if (ExceedMax)
                        {
                            Style.ControlsStyle.StatusBarStyle(PP, "تم حفظ الفاتورة لكن تجاوز هذا الزبون حده الأقصى");
                        }
                        else
                        {
                            Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("OpAccompSuc"), false);
                            IsDone = true;
                        }
                        //(Start) To Delete File
                        OrderFunction.UsedFunction.DelTmpInvFiles(this,ref autoSaved);
                        //(ENd)
                    }
                    else
                    {
                        //(Start)
                        if (order.OrderId == 0)
                        {
                            MessageBox.Show("Unknown Error");
                            return;
                        }
                        //(End)
                        order.update(null);
                        PTransfer.Visible = true;
                        imageController.putImagesOnServer(isInvoice, invoice, order);


                        if (acc.IsActive == 'F' && SaveOnExceedMax)
                        {
                            Style.ControlsStyle.StatusBarStyle(PP, "الحساب مجمّد وتم حفظ الفاتورة");
                        }
                        else if (ExceedMax)
                        {
                            Style.ControlsStyle.StatusBarStyle(PP, "تم حفظ الطلبية لكن تجاوز هذا الزبون حده الأقصى");
                        }
                        else if (double.Parse("0" + txt_totalAmount.Text) == 0)
                        {
                            Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("SavedTotalisZero"), false);
                            IsDone = true;
                        }
                        else
                        {
                            Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("OpAccompSuc"), false);
                            IsDone = true;
                        }
                        //(Start) To Delete File
                        OrderFunction.UsedFunction.DelTmpInvFiles(this,ref autoSaved);
                        //(ENd)
                    }
                }
                // Points the open user-log entry at the saved invoice or order id.
                if (userlog != null)
                {
                    if (isInvoice && invoice != null)
                        userlog.refid = invoice.InvoiceId; //(2024-01-14)
                    else if (order != null)
                        userlog.refid = order.OrderId;

                    userlog.update();
                }
            }
            else
            {
                // Insert branch. A handheld (AndId) order keeps its non-"0" user id across the
                // replacement of order with a new object; otherwise the user id is "1". getData or
                // getDataFromDgv then fills the new object.
                string usid = "1";
                if (AndId != 0 && order != null && order.theUserId != "0")
                    usid = order.theUserId;
                order = new Classes.Orders();
                if (AndId != 0 && usid != "0")
                    order.theUserId = usid;
                if (!UseDGV ? getData() : getDataFromDgv())
                {
                    // In barcode modes a date less than a day old is moved to now. A date 3 hours
                    // back becomes the current time, and one 2 days back is kept.
                    if (!_IsNotSave && (InvoiceBarcode || BarCode_NewSearch))
                    {
                        if (DateTime.Now.Subtract(txt_Date.Value).TotalDays < 1)
                        {
                            txt_Date.Value = DateTime.Now;
                            order.OrderDate = txt_Date.Value;
                            order.GetDate = getDate.Value;
                        }
                    }

                    if (isInvoice)
                    {
                        // An invoice with no lines but with expense rows is refused, and order is
                        // cleared.
                        if (order.OrderDetailList.Count == 0)
                        {
                            if (listmdets.Count > 0)
                            {
                                order = null;
                                Style.ControlsStyle.StatusBarStyle(PP, "لا يمكن الحفظ : هناك مصاريف على فاتورة فارغة");
                                return;
                            }
                        }
                        // Rounding and PreSavePoint run before the payment prompt.
                        Rounding();
                        PreSavePoint();

                        if (sender != null && sender.Equals(SAVECLK))
                        {
                            if (comboBox1.SelectedIndex == 1)
                            {
                                // A cancelled payment clears order and sets _IsNotSave, so the
                                // retry goes through this insert branch again.
                                if (!GetPayment())
                                {
                                    order = null;
                                    _IsNotSave = true;
                                    return;
                                }
                            }
                        }
                        if (CheckExceedLimit())
                        {
                            order = null;
                            return;
                        }

                        // Builds the invoice from the filled order. It takes the total in stored
                        // currency, the tax and discount chosen on the form, the project, and the
                        // resource, chosen as in the update branch.
                        invoice = Classes.Invoices.invoiceFromOrder(order);
                        invoice.totValue = double.Parse(txt_totalAmount.Text) * Crr.CurrVal;
                        invoice.TaxId = TaxesIds[cbTaxes.SelectedIndex];
                        if (comboBox1.SelectedIndex == 0 && Commission_Sys)
                            invoice.ManualId = "$_$";
                        invoice.DiscountId = DiscountsIds[cbox_Discounts.SelectedIndex];
                        invoice.DiscountValue = txt_DiscountValue.Text;
                        //(Start) projectVal
                        if (lblProject.Text != "")
                            invoice.theProjectId = long.Parse(lblProject.Text);
                        //(End)
                        if (!string.IsNullOrWhiteSpace(lbl_CarId.Text) && lbl_CarId.Visible)
                            invoice.ResourceId = int.Parse(lbl_CarId.Text);
                        else if (lblResource.Text != "")
                            invoice.ResourceId = int.Parse(lblResource.Text);
                        double taxValue, discountValue;
                        putTaxAndDiscountOnInvoice(out taxValue, out discountValue);

                        // An insert that leaves no invoice id clears order and reports an error.
                        invoice.insert(Classes.Database.MySQLClass.cmd1);
                        if (invoice == null || invoice.InvoiceId == 0)
                        {
                            order = null;
                            Style.ScreenMessages.GetPanel("خطأ في الحفظ", "أعد المحاولة Invoice ID");
                            return;
                        }
                        // Serials are attached to the new invoice. Non-buy types also mark the
                        // matching available serial as used by it.
                        foreach (Classes.ItemSerial serial in _ItemSerials)
                        {
                            if (comboBox1.SelectedIndex != 0)
                            {
                                var ser = Classes.ItemSerial.GetItemserialAvailableNew(serial.ItemId, serial.SerialString, invoice.InvoiceId, serial.InvoiceDetId, comboBox1.SelectedIndex);
                                if (ser != null)
                                {
                                    ser.UsedInvoice = invoice.InvoiceId;
                                    ser.UsedInvoiceDetId = serial.InvoiceDetId;
                                    ser.Update();
                                }
                            }
                            
                            serial.InvoiceId = invoice.InvoiceId;
                            serial.Insert();
                        }
                        try
                        {
                            foreach (Classes.ItemDate itemdate in _ItemDate)
                            {
                                var itemdd = Classes.ItemDate.retreiveItemDate(itemdate.ItemId, itemdate.IDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat));
                                if (isBuyInvoice)
                                {
                                    if (itemdd != null)
                                    {
                                        itemdate.INum = itemdd.INum + itemdate.INum; itemdate.UsedINum = itemdd.UsedINum;
                                    }
                                }
                                else
                                {
                                    if (itemdd != null)
                                    {
                                        itemdate.INum = itemdd.INum; itemdate.UsedINum = itemdd.UsedINum + itemdate.UsedINum;
                                    }
                                }
                                itemdate.Replace();
                            }
                        }
                        catch
                        {

                        }
                        // With FIFO, buy-type invoices (0 and 4) get links through
                        // putConnectionsUsing1, and sell-side ones get new cost details as in the
                        // update branch.
                        if (Classes.Database.GlobalVars.FIFO)
                        {
                            if (comboBox1.SelectedIndex == 0 || comboBox1.SelectedIndex == 4)
                                putConnectionsUsing1(invoice.InvoiceDetailList, storeId, Classes.Database.MySQLClass.cmd1);
                            if (comboBox1.SelectedIndex >= 1 && comboBox1.SelectedIndex != 4/*(Sell|Ret.Buy)*/)
                            {
                                List<Classes.CostsDet> costsdets = Classes.CostsDet.costsdetsFromInvoiceNew(DicItems, invoice, Classes.Database.MySQLClass.cmd1);
                                if (MStores)
                                    totalCost = Classes.Invoices.putConnectionOnTest(ItemPrice, costsdets, invoice, storeId, Classes.Database.MySQLClass.cmd1);
                                else
                                    totalCost = Classes.Invoices.putConnectionOn(costsdets, invoice, storeId, Classes.Database.MySQLClass.cmd1);
                                insertCostsDets(costsdets);
                                //Set Cost on Zero (Start)
                                PutConnectionOnZero(invoice, storeId);
                                //(End)
                            }
                        }
                        // The voucher is written just when it has detail rows, and here
                        // MoneyString is always rebuilt from the type counter.
                        if (money == null)
                            money = new SelveLor.Classes.Money();
                        money.CurrVal = Crr.CurrVal; money.CurrId = (int)Crr.CurrId;
                        putMoneyData(money, money.MoneyUserId);
                        //(Start)
                        putCostDetsData(money, listmdets);
                        //(End)
                        if (money.MoneyDetailList.Count != 0)
                        {
                            money.MoneyString = Global.Functions.getLangStr("Invoice") + " " + comboBox1.SelectedItem + " " + Global.Functions.getLangStr("Number") + " " + Classes.Money.getTypeCount(money.MoneyType, Classes.Database.MySQLClass.cmd1);
                            money.Insert(Classes.Database.MySQLClass.cmd1);
                        }
                        imageController.putImagesOnServer(isInvoice, invoice, order);
                        // orderId takes the invoice id for use after the save.
                        orderId = invoice.InvoiceId;

                        // Unlike the update branch, the limit warning also sets IsDone here, while
                        // a suspended account does not.
                        if (acc.IsActive == 'F' && SaveOnExceedMax)
                        {
                            Style.ControlsStyle.StatusBarStyle(PP, "الحساب مجمّد وتم حفظ الفاتورة");
                        }
                        else if (ExceedMax)
                        {
                            Style.ControlsStyle.StatusBarStyle(PP, "تم حفظ الفاتورة لكن تجاوز هذا الزبون حده الأقصى");
                            IsDone = true;
                        }
                        else
                        {
                            // For sells with points enabled on the old scheme, AccountPoint
                            // decides whether success is shown. The controls named PointsLabel and
                            // PointValue are then removed three parents up, and the barcode box is
                            // cleared for the next sale.
                            if (!IsNewPoint && issell && !PointAccount.Equals("N"))
                            {
                                if (AccountPoint())
                                {
                                    Style.ControlsStyle.StatusBarStyle(PP, "تم اضافة الفاتورة بنجاح", false);
                                    IsDone = true;

                                }
                                if (PNewS != null)
                                    PNewS.Visible = false;
                                PP.Parent.Parent.Parent.Controls.Remove(PP.Parent.Parent.Parent.Controls["PointsLabel"]);
                                PP.Parent.Parent.Parent.Controls.Remove(PP.Parent.Parent.Parent.Controls["PointValue"]);
                                txt_BarCode.Text = "";
                                txt_BarCode.Focus();
                            }
                            else
                            {
                                Style.ControlsStyle.StatusBarStyle(PP, "تم اضافة الفاتورة بنجاح", false);
                                IsDone = true;
                            }
                        }

                        // The newer points scheme finishes in AfterSavePoint.
                        if (IsNewPoint)
                        {
                            AfterSavePoint();
                            txt_BarCode.Text = "";
                            txt_BarCode.Focus();
                        }

                        //(Start) To Delete File
                        OrderFunction.UsedFunction.DelTmpInvFiles(this,ref autoSaved);
                        //(ENd)
                    }
                    else
                    {

                        // Plain orders run the credit-limit check before insert. In this branch a
                        // zero total is reported ahead of the limit warning, and IsDone is set in
                        // every case.
                        if (CheckExceedLimit())
                        {
                            order = null;
                            return;
                        }
                        PTransfer.Visible = true;
                        order.insert("orders", false, null);
                        imageController.putImagesOnServer(isInvoice, invoice, order);

                        if (acc.IsActive == 'F' && SaveOnExceedMax)
                        {
                            Style.ControlsStyle.StatusBarStyle(PP, "الحساب مجمّد وتم حفظ الفاتورة");
                        }
                        else if (double.Parse("0" + txt_totalAmount.Text) == 0)
                        {
                            Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("SavedTotalisZero"), false);
                        }
                        else if (ExceedMax)
                        {
                            Style.ControlsStyle.StatusBarStyle(PP, "تم حفظ الفاتورة لكن تجاوز هذا الزبون حده الأقصى");
                        }
                        else
                        {
                            Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("OpAccompSuc"), false);
                        }
                        IsDone = true;
                        orderId = order.OrderId;
                        //(Start) To Delete File
                        OrderFunction.UsedFunction.DelTmpInvFiles(this,ref autoSaved);
                        //(ENd)
                    }
                    // Marks the new record as saved so that the post-save steps below run.
                    gData = true;
                }
                else
                    order = null;
                // Reset after the branch so that the flag affects one retry at most.
                _IsNotSave = false;
                //(Start) Export Invoice into Web on Saving
                if (ExportFileToWeb)
                {
                    OrderFunction.UsedFunction.ExportInvoice(this, ref newName, ref LoadFromFile, true,false);
                }
                //(End)
            }
           

            //Zero Quanity Or Price(Start)
            if (order != null && Classes.Database.SystemOptions.GetVal("Scroll-To-Zero") == "Y")
            {
                Classes.OrdersDet ODDMin = order.OrderDetailList.FirstOrDefault
                                        (it => DicItems[it.theItemId].ItemType != "b_al"
                                        && (it.Quantity == 0 || it.Price == 0));
                if (ODDMin != null)
                {
                    Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("SavedZQntPrice"));
                    ScrollToTarget(ODDMin);
                }
            }
            //Zero Quanity Or Price (End)

            //Update Item Cost (Start) 2024 أضافة تحديث تكلفة الصنف من فواتير الشراء و المرتجعات
            if (Classes.Database.GlobalVars.STN
                        && isInvoice && invoice != null && invoice.InvoiceId != 0
                        && (comboBox1.SelectedIndex == 0 || comboBox1.SelectedIndex == 3))
            {
                string ItemCost24 = Classes.Database.SystemOptions.GetVal("2024-Item-Cost");
                if (ItemCost24 == "A")
                {
                    if (!string.IsNullOrWhiteSpace(OldItemsIds))
                    {
                        // Mode "A" trims the trailing comma and merges the old ids into
                        // NewItemsIds. "'5','7'," with NewItemsIds "'9'" gives "'9','5','7'". The
                        // combined list goes to UpdateItemsCost with this invoice id.
                        OldItemsIds = OldItemsIds.Substring(0, OldItemsIds.Length - 1);
                        if (!string.IsNullOrWhiteSpace(NewItemsIds))
                            NewItemsIds = NewItemsIds + "," + OldItemsIds;
                        else
                            NewItemsIds = OldItemsIds;
                    }
                    if (!string.IsNullOrWhiteSpace(NewItemsIds))
                    {
                        if (NewItemsIds.EndsWith(","))
                            NewItemsIds = NewItemsIds.Substring(0, NewItemsIds.Length - 1);
                        Classes.Items.UpdateItemsCost(NewItemsIds, invoice.InvoiceId.ToString());
                    }
                }
                else if (ItemCost24 == "L")
                {
                    // Mode "L" passes parallel lists holding the first price seen for each item.
                    // Lines A@10, B@4, A@12 give [A,B] and [10,4].
                    List<string> ItemIds = new List<string>();
                    List<double> ItemCosts = new List<double>();
                    invoice.InvoiceDetailList.ForEach(it => { if (!ItemIds.Contains(it.theItemId)) { ItemIds.Add(it.theItemId); ItemCosts.Add(it.Price); } });
                    // Up to this await the method runs on the caller's thread. The remaining steps
                    // resume after UpdateCostLast completes.
                    await Classes.Items.UpdateCostLast(ItemIds, ItemCosts);
                }
            }


                //Update Item Cost (End)
                if (gData)
            {
                // Logs the status and reloads the status log after a successful save.
                OrderFunction.NonControlFun.logOrderStatus(this);
                LoadLogStatus();
            }

            // With Aluminum-Profil-Account, the saved item ids are checked against the account's
            // allowed items. Any rows returned are shown in a popup grid.
            if (gData && !String.IsNullOrWhiteSpace(lbl_AccountId.Text) && Classes.Database.SystemOptions.GetVal("Aluminum-Profil-Account") == "Y")
            {
                string ids = "";
                order.OrderDetailList.ForEach(it => ids += "'" + it.theItemId + "',");
                if (!string.IsNullOrWhiteSpace(ids))
                {
                    ids = ids.Substring(0, ids.Length - 1);
                    var dt = Classes.ItemAccountsAllowed.GetDataTable(ids, lbl_AccountId.Text);
                    if (dt.Rows.Count != 0)
                    {
                        dgv_Stores.DataSource = dt;
                        if (dgv_Stores.RowCount != 0)
                            LoadP_ItemStore(700, 500, new string[] { "الأصناف غير المسموح بها" });
                    }
                }
            }            

            // Order connections are saved for orders when Order-Connect-RelationShip is "Y".
            if (!isInvoice && orderconnect != null && gData && Classes.Database.SystemOptions.GetVal("Order-Connect-RelationShip") == "Y")
                orderconnect.Save();
            //(Start) EmpRelationShip Add
            try
            {
                if (isInvoice && invoice != null && orderEmployee != null && gData && Classes.Database.SystemOptions.GetVal("Order-Emp-RelationShip") == "Y")
                    orderEmployee.Save(invoice.InvoiceId, "", Math.Abs(order.OrderDetailList.Sum(it => it.Quantity)));
            }
            catch
            {
            }
            //(End)
            putTitle();
            // Clears the change flag so that the next save of an unchanged record skips
            // CopyMembers.
            ischanged = false;

            //Save_Invoice_TAX (Start)
            try
            {
                // Writes one copy of the invoice to the cmd4 connection per form, guarded by
                // TAXinvoice being null. Each price on the clone is cut by a fifth, so 100 becomes
                // 80. Exceptions are swallowed.
                if (isInvoice && !Welcome.Globals.GlobalVars.IsTaxDB && gData && TAXinvoice == null && invoice != null && Classes.Database.SystemOptions.GetVal("Save-Order-Invoice-TAXDB") == "Y"
                    && Classes.Database.MySQLClass.cmd4.Connection.State != System.Data.ConnectionState.Closed)
                {

                    TAXinvoice = (Classes.Invoices)invoice.Clone();
                    TAXinvoice.InvoiceDetailList.ForEach(it => it.Price -= (it.Price * 0.2f));
                    TAXinvoice.InsertInvoice(Global.Enums.FormType._ADD, "", Classes.Database.MySQLClass.cmd4, 0, 0, "0", "0", 1, 1, 0, 1, null, false, true, "", 0, null, "");
                }
            }
            catch
            {
            }
            //Save_Invoice_TAX (End)
            if (AndId != 0)
            {
                // Marks the handheld entry as saved and clears AndId so that later saves do not
                // touch it again.
                if (Welcome.Globals.GlobalVars.AndDic.ContainsKey(AndId))
                    Welcome.Globals.GlobalVars.AndDic[AndId] = "Saved";
                AndId = 0;
            }

            // SavedNoErr, reset to false early on, becomes true just when data was saved.
            if (gData)
                SavedNoErr |= gData;

            //(Start) Add Item Cost
            if(SavedNoErr && isInvoice && isbuy && obuycost != null && invoice != null)
            {
                // Buy-cost rows for the invoice are deleted and inserted again from DicCostBuy
                // with the cost currency from CostCrr.
                Classes.ItemsBuyCost.DeleteById(invoice.InvoiceId.ToString());
                string crval = Style.ScreenMessages.GetPanelEditText("أدخل قيمة عملة التخصيص", true, true, "موافق", "إلغاء", "CurrVal", "", null, null, false, false, "", false);
                foreach (var keyval in DicCostBuy)
                {
                    keyval.Value.theInvoiceid = invoice.InvoiceId;
                    keyval.Value.CostCurrVal = CostCrr.CurrVal;
                    keyval.Value.CostCurrId = (int)CostCrr.CurrId;
                    keyval.Value.insert();
                }
            }
            //(End)
            if (gData && inOutForm != null && invoice != null) //InOut Money
                inOutForm.performSave(lbl_AccountId.Text, txt_Date.Value, txt_AccountString.Text, invoice.InvoiceId);
            //(Start) Queries View
            if (Global.Vars.SaveQueries && !Classes.Database.GlobalVars.STN)
            {
                // With SaveQueries on and STN off, ItemsCheckErrors is run after the save.
                if (Classes.Items.ItemsCheckErrors())
                    MessageBox.Show("الرجاء الإتصال بالمسؤول");
            }
            //(End)
            string sysval = Classes.Database.SystemOptions.GetVal("Update-Item-Price-Invoice");
            // Update-Item-Price-Invoice starting with "Y" updates prices for every type. Otherwise
            // a case-insensitive "buy" or "sell" in the value limits it to that side; "Sell"
            // updates on a sell invoice but not on a buy.
            if (gData && (sysval.StartsWith("Y") || (isbuy && sysval.ToLower().Contains("buy")) || (issell && sysval.ToLower().Contains("sell"))))
                UpdateItemPrice();

            // Tags each item row's ItemId control with its detail id by position. The n-th row
            // with a non-empty ItemType takes the n-th saved line.
            if (Commission_Sys && order != null)
            {
                int iddx = 0;
                for (int i = 0; i < PAll.Controls.Count; i++)
                {
                    Control c = PAll.Controls[i];
                    if (c is Panel && (!string.IsNullOrWhiteSpace(c.Controls["ItemType"].Text)))
                    {
                        c.Controls["ItemId"].Tag = order.OrderDetailList[iddx++].DetId;
                    }
                }
            }
            // A save of a previously unsaved record exports the backup again under "Add0".
            if (newdata)
            {
                newName = "Add0";
                OrderFunction.UsedFunction.ExportInvoice(this, ref newName, ref LoadFromFile, true, true);
            }
            //(Start) Print And Send Order
            string PostAction = Classes.Database.SystemOptions.GetVal("Orders-AfterSave-Action");
            // The post-save action is skipped when btn_Save itself is the sender. "Print" and
            // "PrintSend" both call btn_RepNew_MouseDown with btn_Save as its sender.
            if (sender != null && !sender.Equals(btn_Save) && !string.IsNullOrWhiteSpace(PostAction))
            {
                switch (PostAction)
                {
                    case "Print":
                        btn_RepNew_MouseDown(btn_Save, null);
                        break;
                    case "PrintSend":
                        btn_RepNew_MouseDown(btn_Save, null);
                        break;
                }

            }
            //(End)

            OldAccString = acc.AccountString;
            OldAccId = lbl_AccountId.Text;
            // Recomputes FIFO costs, passing the ids captured before getData.
            if (isInvoice && Classes.Database.GlobalVars.FIFO && gData)
            {
                OrderFunction.NonControlFun.UpdateCostFIFO(this, OldItemsIds);
            }

            //(Start) Check Error befor Export to WEB
            if (Archieved)
            {
                // After an order-to-invoice conversion the new invoice is checked with CheckError,
                // and an error prompts a re-save.
                try
                {
                    if (Classes.Invoices.CheckError(invoice.InvoiceId.ToString()))
                        Style.ScreenMessages.GetPanel(Global.Functions.getLangStr("Error"), Global.Functions.getLangStr("ReSave"));
                }
                catch
                {
                }
            }
            //(End)

            //(Start) Add Log To Every Save Inv And Order
            if (IsDone && gData && Classes.Database.SystemOptions.GetVal("User-Log").Equals("Y"))
            {
                // When the user's log options contain "I" or "O" for this record type, an Add or
                // Edit entry is written. NewTransaction is then cleared so the next save logs an
                // Edit.
                try
                {
                    var opt = Classes.LogOptions.retrieveLogOption(Global.UserParameter.CurrentUser.UserId);
                    if (opt != null && opt.Options.Contains(isInvoice ? "I" : "O"))
                    {
                        SelveLor.Classes.UserLog log = new Classes.UserLog("");
                        log.Action = NewTransaction ? "Add" : "Edit";
                        log.LType = isInvoice ? "Invoice" : "Order";
                        log.OPName = isInvoice ? invoice.invoiceType : order.orderType;
                        log.TDate = DateTime.Now;  //(2024-01-14)
                        log.UserId = Global.UserParameter.CurrentUser.UserId;
                        log.UserMonitor = opt.UserMonitor;
                        log.Insert(isInvoice ? invoice.InvoiceId : order.OrderId);
                        NewTransaction = false;
                    }
                }
                catch
                {
                }
            }
            //(End)
            if (SelveLor.Welcome.Globals.GlobalVars.AutoSave)
            {
                // With AutoSave on, each save creates a new worker and a one-second timer. Its
                // Elapsed event runs on a thread-pool thread.
                worker = new System.ComponentModel.BackgroundWorker();
                worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork);

                timerss = new System.Timers.Timer();
                timerss.Interval = 1000;
                timerss.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
                timerss.Start();
            }
            // Under Re-Save "F" the record cannot be saved again, so a save from the button's
            // picture or label opens a new record.
            if (gData && (sender == btn_Save.GetPic || sender == btn_Save.GetLabel) &&
                Welcome.Globals.GlobalVars.PrivilegesTable[(isInvoice ? "Invoice" : "Order") + "-Re-Save"].ToString().Equals("F"))
                OpenNew();


            // Re-Save "F2" locks the record unless its date is today, and "F3" locks it once the
            // date is more than 2 days old. Under F3 a date 3 days back locks and 2 days back does
            // not. Exceptions are swallowed.
            try
            {
                var privSave = Welcome.Globals.GlobalVars.PrivilegesTable[(isInvoice ? "Invoice" : "Order") + "-Re-Save"].ToString();
                var dtInvOrd = isInvoice ? invoice.InvoiceDate : order.OrderDate;
                if (!privSave.Equals("F") && !privSave.Equals("F1") &&
                     ((privSave.Equals("F2") && dtInvOrd.Date != DateTime.Now.Date) ||
                      (privSave.Equals("F3") && DateTime.Now.Date.Subtract(dtInvOrd.Date).TotalDays > 2)
                     ))
                    DontReSaveInv = true;
            }
            catch
            {

            }
            //(Start) SMS Sending
            if (gData && PaymentOn)
            {
                // When PaymentOn is set, the user may open the SMS panel for the account, keyed by
                // the order type.
                if (Style.ScreenMessages.GetPanel("تحذير", "ارسال رسالة؟"))
                {
                    string key = order.orderType;
                    Global.Functions.SMSPanel(PP, lbl_AccountId.Text, txt_AccountString.Text, "",key);
                }
            }
            //(End)

        }
    }
}
