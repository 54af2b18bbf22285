/*
 * Lets the item form record the item's opening stock as a "Buy" invoice, save its price-list
 * prices and switch between the unit-equivalent tab and the price tab. CheckQuantity first checks
 * the serial textbox against the quantity when the item is serialised. It then creates or edits
 * the invoice, saves the serial rows and, when GlobalVars.STN is set, recalculates item costs.
 * insertPrices writes one ItemsPrices row per PriceListInfo control and can copy it to paired
 * items. insertPrices does nothing while EnableItemUnitEquivalent is true, and
 * EnableDisableItemUnitPanel sets that flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Items.ItemControls;
using SelveLor.Style;
using MySql.Data.MySqlClient;
using static SelveLor.Style.ControlsStyle;

namespace SelveLor.Items
{
    public partial class ItemsNew
    {
        /// <summary>
        /// Returns false only when a serial check or the negative-quantity check fails; it returns
        /// true when nothing needs saving. Callers pass InvId empty to create a new opening
        /// invoice, or an existing invoice id to edit it.
        /// </summary>
        private bool CheckQuantity(string InvId = "", double qnt = 0, double prc = 0, int StoreId = 0, string FDefAccId = "")
        {
            bool isOut = false;
            List<string> _listSerial = new List<string>();
            List<ItemSerial> _listSerialEdited = new List<ItemSerial>();
            List<string> _listSerialEditedNew = new List<string>();
            // Each line of the serial textbox is one serial; blank lines are ignored below.
            string[] _SERIALS = Regex.Split(txt_SerialStr.Text, Environment.NewLine);
            // This default message remains when the only failure is the count mismatch at the end.
            string _MSG = "عدد السيريال والكمية غير متطابق";
            if (isSerial)
            {
                // These are the serials already stored for this item on this invoice, and they are
                // compared with the typed list.
                InvoiceSerials = ItemSerial.GetAvailSerialsByItemId(InvId, txt_ItemId.Text);
                int _recordsCounter = 0;
                foreach (ItemSerial installSerial in InvoiceSerials)
                {
                    // A stored serial that no longer appears in the text is queued for deletion.
                    // If it carries both a UsedInvoice and a UsedInvoiceDetId, the whole check
                    // stops instead.
                    if (!_SERIALS.Contains(installSerial.SerialString))
                    {
                        if (installSerial.UsedInvoice != 0L && installSerial.UsedInvoiceDetId != 0)
                        {
                            _MSG = "السيريال " + installSerial.SerialString + " مستخدم لا يمكن حذفه";
                            isOut = true;
                            break;
                        }
                        _listSerialEdited.Add(installSerial);
                    }
                }
                if (!isOut)
                {
                    foreach (string text in _SERIALS)
                    {
                        if (!string.IsNullOrWhiteSpace(text))
                        {
                            if (_listSerial.Contains(text))
                            {
                                _MSG = "هناك سيريالات مكررة";
                                isOut = true;
                                break;
                            }
                            // A serial already registered as "Buy" for this item outside this
                            // invoice is rejected.
                            if (ItemSerial.CheckIFExist(txt_ItemId.Text, text, "Buy", InvId != "" ? InvId : ""))
                            {
                                _MSG = "تم إضافة هذا السيريال في فاتورة أخرى";
                                isOut = true;
                                break;
                            }
                            // Only serials not yet stored on this invoice are inserted later;
                            // existing ones are left as they are.
                            if (InvoiceSerials.FirstOrDefault((ItemSerial it) => it.SerialString.Equals(text)) == null)
                            {
                                _listSerialEditedNew.Add(text);
                            }
                            _recordsCounter++;
                            _listSerial.Add(text);
                        }
                    }
                }
                // The count of non-blank serials must equal qnt. For example, qnt 3 with two
                // serial lines fails even when no other check did.
                if (isOut || _recordsCounter != qnt)
                {
                    StatusBarStyle(PP, _MSG, true, PTab.Left, PTab.Width, 60, btn_Back.Top);
                    return false;
                }
            }
            int detId = 1;
            bool isUpdate = true;
            Invoices invoices = new Invoices();
            InvoicesDet invoicesDet = new InvoicesDet();
            if (string.IsNullOrWhiteSpace(InvId))
            {
                // With no invoice and a zero quantity there is nothing to record.
                if (qnt == 0.0)
                {
                    return true;
                }
                invoices.theAccountId = UserParameter.CurrentUser.DefCapitalAcc;
                invoices.GetDate = invoices.InvoiceDate = Welcome.Globals.GlobalVars.NowDate;
                invoices.totValue = qnt * prc;
                invoices.TaxId = 0;
                invoices.InvoiceNote = (invoices.ManualId = "");
                invoices.DiscountId = 0;
                invoices.DiscountValue = "0";
                // long.Parse throws if the user's DefProject is not numeric.
                invoices.theProjectId = long.Parse(UserParameter.CurrentUser.DefProject);
                invoices.ResourceId = 0;
                invoicesDet.Quantity = qnt;
                invoicesDet.Price = prc;
                invoicesDet.Used = 0.0;
                invoicesDet.StoreId = StoreId;
                invoicesDet.Status = "B";
                invoicesDet.theItemId = txt_ItemId.Text;
                invoices.invoiceType = "Buy";
                invoices.InvoiceDetailList.Add(invoicesDet);
                invoices.InsertInvoice(FormType._ADD, "", MySQLClass.cmd1);
                // The new id is used below when the serial rows are linked to this invoice.
                InvId = invoices.InvoiceId.ToString();
                isUpdate = false;
            }
            else
            {
                invoices = Invoices.retreiveInvoice(long.Parse(InvId), MySQLClass.cmd1, "invoices", "invoicesdet");
                if (invoices == null)
                {
                    // A missing invoice is treated as nothing to update, not as an error.
                    return true;
                }
                invoicesDet = invoices.InvoiceDetailList.FirstOrDefault((InvoicesDet it) => it.theItemId.Equals(txt_ItemId.Text));
                double invTotPrc = 0;
                if (invoicesDet != null)
                {
                    // The invoice total is rebuilt from this value plus the edited row's new
                    // quantity times price.
                    invTotPrc = InvoicesDet.retreiveTotalPrice(InvId, invoicesDet.DetId.ToString(), txt_ItemId.Text);
                }
                else
                {
                    invTotPrc = invoices.totValue;
                }
                double userQnts = 0.0;
                // userQnts is the stored quantity of this item on the invoice before the edit; it
                // is filled only in mode "F" and otherwise stays 0.
                if (UserNegativeAmount == "F")
                    userQnts = invoices.InvoiceDetailList.FindAll((InvoicesDet it) => it.theItemId.Equals(txt_ItemId.Text)).Sum((InvoicesDet it) => it.Quantity);

                if (invoicesDet != null)
                {
                    detId = invoicesDet.DetId;
                    // Setting isUpdate to false here makes the edited invoice get saved, even when
                    // a zero quantity removed the row.
                    isUpdate = false;
                    invoicesDet.Quantity = qnt;
                    invoicesDet.Price = prc;
                    invTotPrc += invoicesDet.Quantity * invoicesDet.Price;
                    if (qnt == 0.0)
                        invoices.InvoiceDetailList.Remove(invoicesDet);
                }
                else
                {
                    // A new row takes the next number; with two rows it becomes detail 3.
                    detId = invoices.InvoiceDetailList.Count + 1;
                    invoicesDet = new InvoicesDet();
                    invoicesDet.Quantity = qnt;
                    invoicesDet.Price = prc;
                    invoicesDet.Used = 0.0;
                    invoicesDet.StoreId = StoreId;
                    invoicesDet.Status = "B";
                    invoicesDet.theItemId = txt_ItemId.Text;
                    invTotPrc += invoicesDet.Quantity * invoicesDet.Price;
                    // A zero quantity adds no row, so isUpdate stays true and neither the invoice
                    // nor the serials are saved.
                    if (qnt != 0.0)
                    {
                        invoices.InvoiceDetailList.Add(invoicesDet);
                        isUpdate = false;
                    }
                }
                invoices.totValue = invTotPrc;
                // When UserNegativeAmount is "T" this check is skipped. In "F" a failure blocks
                // the save; in any other mode it only shows the warning.
                if (UserNegativeAmount != "T" && invoices.InvoiceDetailList.Count > 0)
                {
                    // Free stock is looked up in the store of the invoice's first row.
                    double freeQnts = InvoicesDet.FreeQuantityItem(txt_ItemId.Text, invoices.InvoiceDetailList[0].StoreId);
                    // qnt now also includes the other rows for the same item, so the comparison
                    // uses the item's full new total on the invoice.
                    qnt += invoices.InvoiceDetailList.FindAll((InvoicesDet it) => it.theItemId.Equals(txt_ItemId.Text) && it.DetId != invoicesDet.DetId).Sum((InvoicesDet it) => it.Quantity);
                    if (userQnts - qnt > freeQnts)
                    {
                        StatusBarStyle(PP, "كمية الصنف تؤدي قيم سالبة", true, PTab.Left, PTab.Width, 60, btn_Back.Top);
                        if (UserNegativeAmount == "F")
                        {
                            return false;
                        }
                    }
                }
                // The existing invoice is saved through the edit path of InsertInvoice, with its
                // own id.
                if (!isUpdate)
                    invoices.InsertInvoice(FormType._EDIT, invoices.InvoiceId.ToString(), MySQLClass.cmd1);
            }
            // Serial rows change only when the invoice was written. New serials are linked to
            // detId and typed serials removed from the list are deleted.
            if (isSerial && !isUpdate)
            {
                foreach (string sr in _listSerialEditedNew)
                {
                    if (string.IsNullOrWhiteSpace(sr))
                        continue;
                    ItemSerial itemSerial = new ItemSerial();
                    itemSerial.SerialString = sr;
                    itemSerial.InvoiceId = invoices.InvoiceId;
                    itemSerial.InvoiceDetId = detId;
                    itemSerial.ItemId = item.ItemId;
                    itemSerial.Status = "Buy";
                    itemSerial.UsedInvoice = 0L;
                    itemSerial.UsedInvoiceDetId = 0;
                    itemSerial.Insert();
                }
                foreach (ItemSerial item in _listSerialEdited)
                {
                    item.Delete();
                }
            }

            if (!isUpdate && Classes.Database.GlobalVars.STN)
            {
                // Builds a quoted, escaped, comma-separated id list. For example, items A and B
                // give 'A','B', because the trailing comma is cut off.
                string items = "";
                if (invoices != null)
                {
                    for (int r = 0; r < invoices.InvoiceDetailList.Count; r++)
                    {
                        items = items + "'" + MySqlHelper.EscapeString(invoices.InvoiceDetailList[r].theItemId ?? "") + "',";
                    }
                    if (!string.IsNullOrWhiteSpace(items))
                        items = items.Substring(0, items.Length - 1);
                }
                Classes.Items.UpdateItemsCost(items);
            }

            return true;
        }

        /// <summary>
        /// Does nothing in unit-equivalent mode. Otherwise every child of PPrices must be a
        /// PriceListInfo, or the cast throws.
        /// </summary>
        private void insertPrices()
        {
            if (EnableItemUnitEquivalent)
                return;
            // The confirmation panel appears only when the "Update-Item-Pairs" option is "Y",
            // because && skips the prompt otherwise.
            bool updatePairs = SystemOptions.GetVal("Update-Item-Pairs") == "Y" && ScreenMessages.GetPanel("", "تغيير الأسعار لأصناف التوأمة؟", true, true, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396, false, false, null);
            List<ItemsPairs> list = null;
            if (updatePairs)
                list = ItemsPairs.AllItemsPairs(item.ItemId);
            foreach (Control control in PPrices.Controls)
            {
                PriceListInfo priceListInfo = (PriceListInfo)control;
                ItemsPrices itemsPrices = priceListInfo.getItemsPrices();
                // The unit is cleared, so the price saved here is the one with no unit.
                itemsPrices.itemunit = "";
                // The row is inserted or updated depending on whether this price list already has
                // a price for the item.
                if (ItemsPrices.retreiveItemsPrice(itemsPrices.PriceListId, itemsPrices.ItemId) == null)
                    itemsPrices.insert();
                else
                    itemsPrices.update();
                if (updatePairs)
                {
                    // The same price object is given each paired item's id in turn and updated.
                    // Pairs without an existing row get no insert here.
                    for (int i = 0; i < list.Count; i++)
                    {
                        itemsPrices.ItemId = list[i].theItemId;
                        itemsPrices.update();
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when tab panel P7 is in PLIST. typesIds must line up with the entries of
        /// cmb_ItemType, and P2 is expected in PLIST as well.
        /// </summary>
        public void EnableDisableItemUnitPanel()
        {
            if (PLIST != null && PLIST.Contains(P7))
            {
                int index = PLIST.IndexOf(P7);
                int index2 = PLIST.IndexOf(P2);
                // For "a_withUnit" the P7 tab is enabled and opened through its handler, and the
                // P2 tab is disabled. Any other type does the reverse.
                if (typesIds[cmb_ItemType.SelectedIndex].Equals("a_withUnit"))
                {
                    TabLabels[index].Key.Enabled = true;
                    TabLabels[index2].Key.Enabled = false;
                    TabLabels[index].Value(null, null);
                    // This flag makes insertPrices skip saving prices.
                    EnableItemUnitEquivalent = true;
                }
                else
                {
                    TabLabels[index].Key.Enabled = false;
                    TabLabels[index2].Key.Enabled = true;
                    TabLabels[index2].Value(null, null);
                    EnableItemUnitEquivalent = false;
                }
            }
        }
    }
}
