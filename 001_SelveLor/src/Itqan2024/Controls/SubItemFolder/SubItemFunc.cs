/*
 * Static helpers that manage the sub-item rows of a gathering-type item row and keep that row's
 * shared state in step. The shared state lives on ItemControl: SubItemVScroller, which
 * OpenPanelSubItem creates once and reuses; the odetSubItem list; and itemControlViewSubItem, a
 * read-only copy of the parent row shown as the panel header. OpenPanelSubItem loads odetSubItem
 * into the rows, then builds the header copy, then spreads the parent's total price over the rows.
 * GetItems and LoadSubItems move data between the rows and odetSubItem in each direction.
 * ColorSubItem colors one row by stock availability and then lets CheckParentSubItem recolor the
 * parent row and its header copy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static SelveLor.Itqan2024.Global24.StaticVars;
using static SelveLor.Itqan2024.Global24.Messages;
using static SelveLor.Global.Functions;
using static SelveLor.Welcome.Globals.GlobalVars;
using static SelveLor.Style.ControlsStyle;
using static SelveLor.Classes.Styling;
using SelveLor.Classes;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Controls;
using SelveLor.Itqan2024.Helper24;
using SelveLor.Global;
using static SelveLor.Itqan2024.Global24.Messages;
using SelveLor.Style;

namespace SelveLor.Itqan2024.Controls.SubItemFolder
{
    public class SubItemFunc
    {
        /// <summary>
        /// Rebuilds odetSubItem from the first rscindex rows of the scroller. This happens only
        /// when a scroller exists and the parent item type is Gathering; otherwise the list is left
        /// empty. Rows that give null or a blank item id are dropped. Any exception is swallowed,
        /// which can leave the list only partly filled.
        /// </summary>
        public static async Task GetItems(ItemControl itemControl)
        {
            try
            {
                // Cleared first, so the list ends up empty whenever the condition below fails.
                itemControl.odetSubItem.Clear();
                if (itemControl.SubItemVScroller != null && itemControl.item.ItemId != ""
                   && ItemIdType[itemControl.item.ItemId].SubItem == SelveLor.Global.Enums.SubItem.Gathering && itemControl.item.ItemId != "")
                {
                    for (int i = 0; i < itemControl.SubItemVScroller.rscindex; i++)
                    {
                        SubItemControl si = (SubItemControl)itemControl.SubItemVScroller.MyControl[i];
                        OrdersDet od = si.GetSubItem();
                        if (od == null || string.IsNullOrWhiteSpace(od.theItemId))
                            continue;
                        // Each kept entry is stamped with the parent's item-id label and the
                        // parent's order id, so the saved sub-items point back to their parent.
                        od.SPCol7 = itemControl.lbl_ItemId.Text;
                        od.theOrderId = itemControl.OrderDet.theOrderId;
                        itemControl.odetSubItem.Add(od);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Replaces odetSubItem with the given list object itself, then fills rows and list entries
        /// pairwise up to the smaller count. For example, 5 rows and 3 entries set rows 0 to 2 and
        /// leave rows 3 and 4 untouched. This method has no try/catch, so errors reach the awaiting
        /// caller.
        /// </summary>
        public static async Task LoadSubItems(ItemControl itemControl, List<OrdersDet> odetSubItemNew)
        {
            // This empties the old list object before the reference is swapped. Any other holder
            // of that same list, such as a header copy that shares it, sees it emptied.
            itemControl.odetSubItem.Clear();
            itemControl.odetSubItem = odetSubItemNew;
            if (itemControl.SubItemVScroller != null && itemControl.item.ItemId != ""
                && ItemIdType[itemControl.item.ItemId].SubItem == SelveLor.Global.Enums.SubItem.Gathering && itemControl.item.ItemId != "")
            {
                for (int i = 0; i < itemControl.SubItemVScroller.rscindex && i < itemControl.odetSubItem.Count; i++)
                {
                    SubItemControl si = (SubItemControl)itemControl.SubItemVScroller.MyControl[i];
                    si.SetSubItem(itemControl.odetSubItem[i]);
                }
            }
        }
        /// <summary>
        /// Resets the scroller rows, hides the panel, clears its Tag and disposes the header copy.
        /// The scroller object itself is kept, so OpenPanelSubItem can reuse it. The sub-item data
        /// is emptied only when withdata is true.
        /// </summary>
        public static async Task Clear(ItemControl itemControl, bool withdata = false)
        {
            try
            {
                if (itemControl.SubItemVScroller != null)
                {
                    itemControl.SubItemVScroller.Clear();
                    itemControl.form.P_SubItemsAll.Visible = false;
                    itemControl.form.P_SubItemsAll.Tag = null;
                    // Done only when a scroller exists; a header copy that is already null is
                    // skipped.
                    itemControl.itemControlViewSubItem?.Dispose();
                    itemControl.itemControlViewSubItem = null;
                }
                if (withdata)
                    itemControl.odetSubItem.Clear();
            }
            catch { }
        }
        /// <summary>
        /// Declared async void, so callers cannot await it; its own catch absorbs errors. Because
        /// all the steps share one try, a failure stops the steps after it, including the header
        /// and totals.
        /// </summary>
        public static async void OpenPanelSubItem(ItemControl itemControl)
        {
            try
            {
                if (itemControl.SubItemVScroller == null)
                {
                    // Sub-item rows are 29 pixels high. The free height is floored to whole rows.
                    // Example: a height of 400 with P_SubItems.Top at 50 gives 350 / 29 = 12 rows,
                    // and the panel becomes 348 pixels high.
                    int PAllHeight = itemControl.form.P_SubItemsAll.Height - itemControl.form.P_SubItems.Top;
                    int NumofP2Records = PAllHeight / 29;
                    itemControl.form.P_SubItems.Height = NumofP2Records * 29;
                    itemControl.SubItemVScroller = new Style.VerticalScroller(itemControl.form.P_SubItems, itemControl.form.Scroll_U_SubItem, itemControl.form.Scroll_D_SubItem, "SubItemGathering", NumofP2Records, itemControl.form, true, itemControl.form.LineLabelSubItem);
                }
                else
                    itemControl.SubItemVScroller.Clear();
                itemControl.SubItemVScroller.objects = new object[] { itemControl, itemControl.lbl_ItemId.Text };
                itemControl.form.P_SubItemsAll.BringToFront();
                itemControl.form.P_SubItemsAll.Visible = true;
                // Stores the parent's position among PAll's controls; Clear sets it back to null.
                itemControl.form.P_SubItemsAll.Tag = itemControl.form.PAll.Controls.IndexOf(itemControl);
                itemControl.SubItemVScroller.LoadData<OrdersDet>(itemControl.odetSubItem);
                ((SubItemControl)itemControl.SubItemVScroller.MyControl[0]).SetFocus();
                // The header copy must exist before UpdateViewTotalWeight runs, because that
                // method does nothing while itemControlViewSubItem is null.
                await SetHeaderImage(itemControl);
                await UpdateViewTotalWeight(itemControl);
                // Passing false here gives the parent row the highlight colour getColor(3,0) while
                // its panel is open.
                CheckParentSubItem(false,itemControl);
            }
            catch { }
        }
        /// <summary>
        /// Replaces the header panel content with a fresh ItemControl built from the parent's
        /// invoice detail. Its index is the parent's L_Number minus one, so row "3" gives 2. The
        /// copy shares the same odetSubItem list and mirrors four text boxes. Every control in its
        /// PP is then disabled except P_OpenProfile, which makes the header view-only apart from
        /// that one control.
        /// </summary>
        public static async Task SetHeaderImage(ItemControl itemControl)
        {
            try
            {
                itemControl.form.P_Header_SubItem.Controls.Clear();
                itemControl.itemControlViewSubItem = new ItemControl(int.Parse(itemControl.L_Number.Text) - 1, itemControl.form, itemControl.GetInvoiceDet(), false, itemControl.SecondGUI, true);
                itemControl.itemControlViewSubItem.Dock = DockStyle.Fill;
                itemControl.itemControlViewSubItem.odetSubItem = itemControl.odetSubItem;
                itemControl.itemControlViewSubItem.txt_ItemString.Text = itemControl.txt_ItemString.Text;
                itemControl.itemControlViewSubItem.txt_TotWeight.Text = itemControl.txt_TotWeight.Text;
                itemControl.itemControlViewSubItem.txt_PriceVal.Text = itemControl.txt_PriceVal.Text;
                itemControl.itemControlViewSubItem.txt_TotPrice.Text = itemControl.txt_TotPrice.Text;
                itemControl.form.P_Header_SubItem.Controls.Add(itemControl.itemControlViewSubItem);
                foreach (Control control in itemControl.itemControlViewSubItem.PP.Controls)
                {
                    if(control== itemControl.itemControlViewSubItem.P_OpenProfile)
                        continue;
                    control.Enabled = false;
                }
            }
            catch { }
        }
        /// <summary>
        /// Distributes the parent's total price over the non-blank rows in proportion to their
        /// totals, in two passes. The first pass sums GetTotal; the second sets each row's price
        /// share and unit price. Example: a parent total of 300 and row totals of 10 and 20 give
        /// shares 100.000 and 200.000. If the first row's quantity is 4, its unit price is 25.000.
        /// </summary>
        public static async Task UpdateViewTotalWeight(ItemControl itemControl)
        {
            if (itemControl.itemControlViewSubItem != null)
            {
                try
                {
                    // Prefixing "0" lets an empty text box read as zero instead of failing to
                    // parse.
                    double SumAll = double.Parse("0" + itemControl.txt_TotPrice.Text);
                    double sumTotals = 0;
                    for (int i = 0; i < itemControl.SubItemVScroller.rscindex; i++)
                    {
                        SubItemControl si = (SubItemControl)itemControl.SubItemVScroller.MyControl[i];
                        if (string.IsNullOrWhiteSpace(si.txt_ItemStr.Text))
                            continue;
                        sumTotals += si.GetTotal();
                    }
                    for (int i = 0; i < itemControl.SubItemVScroller.rscindex; i++)
                    {
                        SubItemControl si = (SubItemControl)itemControl.SubItemVScroller.MyControl[i];
                        if (string.IsNullOrWhiteSpace(si.txt_ItemStr.Text))
                            continue;
                        double SumTotalSub = double.Parse("0" + si.txt_Total.Text);
                        // If the totals sum to zero, every row gets 0.000 rather than a division
                        // result.
                        if (sumTotals != 0)
                            si.txt_TotPrice.Text = (SumTotalSub * SumAll / sumTotals).ToString("0.000");
                        else si.txt_TotPrice.Text = 0.ToString("0.000");
                        // A zero or empty quantity gives a unit price of 0.000, avoiding division
                        // by zero.
                        if (double.Parse("0" + si.txt_Quantity.Text) != 0)
                            si.txt_PriceCal.Text = (double.Parse("0" + si.txt_TotPrice.Text) / double.Parse("0" + si.txt_Quantity.Text)).ToString("0.000");
                        else si.txt_PriceCal.Text = 0.ToString("0.000");
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Returns true when the row shows no shortage and keeps its normal striped background. The
        /// early returns run the finally block as well, so the row is still striped and the parent
        /// is still rechecked. Those early returns happen for UserNegativeAmount "T", a blank item
        /// id, and a zero or unparsable quantity.
        /// </summary>
        public static async Task<bool> ColorSubItem(SubItemControl subItem)
        {
            bool ToColorGray = true;
            try
            {
                if (UserNegativeAmount == "T" || string.IsNullOrWhiteSpace(subItem.lbl_ItemId.Text))
                    return true;

                // ColorString and SizeString are never assigned in this method, so every lookup
                // below runs without a color or size filter.
                string ColorString = "";
                string SizeString = "";
                string StoreId = subItem.itemControl.form.lbl_StoreId.Text;
                // An invoice id is passed only when an invoice is being edited; otherwise it is
                // "0".
                string InvoiceId = subItem.itemControl.form.formType == FormType.Invoice
                                && subItem.itemControl.form.ProcessType == ProcessType.Edit ?
                                subItem.itemControl.form.invoice.InvoiceId.ToString() : "0";
                double ReservedOrder = 0;
                double NonReservedOrder = 0;
                string ItemId = subItem.lbl_ItemId.Text;

                double RequeredQnt;
                double.TryParse(subItem.txt_Quantity.Text, out RequeredQnt);
                if (RequeredQnt == 0)
                    return true;
                bool EnableOrderStatus = OrderStatus.CountInDB(subItem.itemControl.form.DB24.cmd24) > 0;
                // This call and the next differ only in their boolean argument: true yields
                // ReservedOrder and false yields NonReservedOrder. On order forms the store is
                // left empty and the current order's id is passed.
                ReservedOrder = OrdersDet.GetOrderQuantity24(subItem.lbl_ItemId.Text, subItem.itemControl.form.formType == FormType.Order ? "" : (subItem.itemControl.form.lbl_StoreId.Text),
                    ColorString, SizeString, "",
                    subItem.itemControl.form.formType == FormType.Order && subItem.itemControl.form.order != null ? subItem.itemControl.form.order.OrderId.ToString() : "",
                    EnableOrderStatus, true, subItem.itemControl.form.DB24.cmd24);
                NonReservedOrder = OrdersDet.GetOrderQuantity24(subItem.lbl_ItemId.Text,
                    subItem.itemControl.form.formType == FormType.Order ? "" : (subItem.itemControl.form.lbl_StoreId.Text),
                    ColorString, SizeString, "",
                    subItem.itemControl.form.formType == FormType.Order && subItem.itemControl.form.order != null ? subItem.itemControl.form.order.OrderId.ToString() : "",
                    EnableOrderStatus, false, subItem.itemControl.form.DB24.cmd24);

                // For outgoing operations, the required quantity is tested against thresholds in
                // order: free stock gives red, then free plus reserved gives orange, then free
                // plus reserved plus non-reserved gives dark salmon. Example: required 10 with
                // free 8 turns the row red; with free 12 none of the tests hold.
                if (subItem.itemControl.form.opType == OpType.Sell || subItem.itemControl.form.opType == OpType.Machine || subItem.itemControl.form.opType == OpType.ReturnBuy)
                {
                    double FreeQuantity =
                        InvoicesDet.FreeQuantityItem24(ItemId, StoreId, ColorString, SizeString, "", InvoiceId, subItem.itemControl.form.DB24.cmd24);

                    if (RequeredQnt > FreeQuantity)
                    {
                        await ColorRedControl(subItem, ColorString, SizeString);
                        ToColorGray = false;
                    }
                    else if (RequeredQnt > FreeQuantity + ReservedOrder)
                    {
                        subItem.PP.BackColor = Color.Orange;
                        ToColorGray = false;
                    }
                    else if (RequeredQnt > FreeQuantity + ReservedOrder + NonReservedOrder)
                    {
                        subItem.PP.BackColor = Color.DarkSalmon;
                        ToColorGray = false;
                    }
                }
                else if ((subItem.itemControl.form.opType == OpType.Buy || subItem.itemControl.form.opType == OpType.ReturnSell)
                    && subItem.itemControl.form.formType == FormType.Invoice && subItem.itemControl.form.invoice != null && subItem.itemControl.form.invoice.InvoiceId > 0)
                {
                    double FreeQuantity =
                        InvoicesDet.FreeQuantityItem24(ItemId, StoreId, ColorString, SizeString, "", "", subItem.itemControl.form.DB24.cmd24);

                    // Sums the form's order lines for this item and store. The color and size
                    // tests pass because both strings are empty. The same thresholds are then
                    // applied to this sum minus the required quantity; for example, 10 minus 4
                    // gives 6, which is compared with free stock.
                    double beforeUpdate = (subItem.itemControl.form.order == null ? 0 :
                        subItem.itemControl.form.order.OrderDetailList.FindAll(it =>
                            it.theItemId.Equals(ItemId) && (it.StoreId.ToString() == StoreId)
                            && ((string.IsNullOrWhiteSpace(ColorString) || it.Color.Trim().Equals(ColorString.Trim()))) && (string.IsNullOrWhiteSpace(SizeString) || it.Size == SizeString)).Sum(it => it.Quantity));

                    if (beforeUpdate - RequeredQnt > FreeQuantity)
                    {
                        await ColorRedControl(subItem, ColorString, SizeString);
                        ToColorGray = false;
                    }
                    else if (beforeUpdate - RequeredQnt > FreeQuantity + ReservedOrder)
                    {
                        subItem.PP.BackColor = Color.Orange;
                        ToColorGray = false;
                    }
                    else if (beforeUpdate - RequeredQnt > FreeQuantity + ReservedOrder + NonReservedOrder)
                    {
                        subItem.PP.BackColor = Color.DarkSalmon;
                        ToColorGray = false;
                    }
                }
            }
            catch { }
            finally
            {
                // Odd-numbered rows get background style 9 and even rows style 0.
                if (ToColorGray)
                    if (int.Parse(subItem.LNumber.Text) % 2 != 0)
                        ControlsStyle.PanelBackground(subItem.PP, 9, 4);
                    else
                        ControlsStyle.PanelBackground(subItem.PP, 0, 4);

                CheckParentSubItem(ToColorGray, subItem.itemControl);
            }
            return ToColorGray;
        }
        /// <summary>
        /// Applies only when the parent item type is Gathering. With flag false, the parent gets
        /// getColor(3,0) at once. With flag true, every control in MyControl is scanned, and any
        /// red, orange or dark-salmon row also gives getColor(3,0). Otherwise the parent gets its
        /// odd/even stripe. The header copy then takes the parent's back color.
        /// </summary>
        private static void CheckParentSubItem(bool flag, ItemControl itemcontrol)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(itemcontrol.lbl_ItemId.Text)
                    && ItemIdType[itemcontrol.lbl_ItemId.Text].SubItem == SelveLor.Global.Enums.SubItem.Gathering)
                {
                    bool ToColorGray = true;
                    if (flag)
                    {
                        foreach (SubItemControl sic in itemcontrol.SubItemVScroller.MyControl)
                        {
                            if (sic.PP.BackColor == Color.Red || sic.PP.BackColor == Color.Orange || sic.PP.BackColor == Color.DarkSalmon)
                            {
                                ToColorGray = false;
                                break;
                            }
                        }
                    }
                    if (!flag || !ToColorGray)
                        itemcontrol.PP.BackColor = ControlsStyle.getColor(3,0);
                    else
                    {
                        if (int.Parse(itemcontrol.L_Number.Text) % 2 != 0)
                            ControlsStyle.PanelBackground(itemcontrol.PP, 9, 4);
                        else
                            ControlsStyle.PanelBackground(itemcontrol.PP, 0, 4);
                    }
                    if (itemcontrol.itemControlViewSubItem != null)
                        itemcontrol.itemControlViewSubItem.PP.BackColor = itemcontrol.PP.BackColor;
                }
            }
            catch { }
        }
        /// <summary>
        /// Marks the row red. On invoice forms it shows a message built from the row's item text
        /// plus any non-empty color and size. Then, unless UserNegativeAmount is "F1", a loaded row
        /// has its quantity text reset to the absolute value of odet.Quantity.
        /// </summary>
        private static async Task ColorRedControl(SubItemControl itemControl, string ColorStr = "", string SizeStr = "")
        {
            itemControl.PP.BackColor = Color.Red;
            if (itemControl.itemControl.form.formType == FormType.Invoice)
            {
                Messages.Show(itemControl.itemControl.form, "كمية صنف (" + itemControl.txt_ItemStr.Text + (string.IsNullOrWhiteSpace(ColorStr) ? "" : (" - " + ColorStr)) +
                    (string.IsNullOrWhiteSpace(SizeStr) ? "" : (" - " + SizeStr)) + ") تؤدي قيم سالبة");
                if (UserNegativeAmount != "F1" && itemControl.Loaded)
                {
                    itemControl.txt_Quantity.Text = (System.Math.Abs(itemControl.odet.Quantity)).ToString();
                }
            }

        }
    }
}
