/*
 * Shows an order's detail lines through a fixed set of ItemControl rows stacked in form.PAll,
 * while listCtrls keeps one field dictionary per line for the whole order. idx is the listCtrls
 * position shown in the first row: getCurrent copies the visible rows into listCtrls from idx on,
 * loadCurrent copies them back, and scrolling is getCurrent, a move of idx, then loadCurrent.
 * Searches, totals, quantities and serial lists first call getCurrent so edits in the visible rows
 * are counted, then scan listCtrls. LoadData builds the rows and the dictionaries, Refresh adds or
 * disposes rows when the panel height changes, and PauseChanges stops getCurrent while rows are
 * being filled.
 */
using SelveLor.Classes;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Itqan2024.Controls;
using SelveLor.Itqan2024.Controls.SubItemAlmFolder;
using SelveLor.Itqan2024.Controls.SubItemFolder;
using SelveLor.Itqan2024.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Helper24.Helpers;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static SelveLor.Itqan2024.Controls.LoadItemData;

namespace SelveLor.Itqan2024.Scroller
{
    /// <summary>
    /// MyControl, form.PAll.Controls and rscindex are kept in step: row i of MyControl is expected
    /// to be child i of PAll, and rscindex to equal their count, because newRecord, orderItems,
    /// Refresh and Clear index one collection by positions taken from the other.
    /// </summary>
    public class VerticalNewScroller
    {
        PictureBox Scroll_U;
        PictureBox Scroll_D;
        /// <summary>
        /// Index the next row created by newRecord gets in MyControl, equal to the row count;
        /// ReLoadData also counts it up from 1 as the number shown on each row.
        /// </summary>
        public int rscindex;
        public List<ItemControl> MyControl;
        public Orders24 form;
        /// <summary>
        /// Number of visible rows. CalNumOfRecord replaces this default with the count that fits
        /// the panel, and every pass over the window runs from idx to idx + NumofP2Records - 1.
        /// </summary>
        public int NumofP2Records = 6;
        /// <summary>
        /// Position in listCtrls of the line shown in the first row.
        /// </summary>
        private int idx = 0;
        /// <summary>
        /// Row height in pixels, used only to work out how many rows fit; orderItems lays rows out
        /// by their actual heights.
        /// </summary>
        private int ItemHeight = 58;
        /// <summary>
        /// While PauseChanges is true getCurrent returns at once, so rows being filled from
        /// listCtrls are not written back half loaded. OneStep makes scrolling move by one line and
        /// puts a found line in the first row; when false the view moves a page at a time, aligned
        /// to multiples of NumofP2Records.
        /// </summary>
        public bool PauseChanges = false, OneStep = true;
        /// <summary>
        /// Line index last touched by AddItem, or -1 once FindInsert starts or ClearControl
        /// finishes.
        /// </summary>
        public int ScrollLastIdx = -1;
        /// <summary>
        /// Order given to LoadData or ReLoadData; its OrderDetailList is pruned in place by the
        /// duplicate removal before rows are built from it.
        /// </summary>
        Classes.Orders OrginalOrders = null;
        /// <summary>
        /// One dictionary per order line, keyed by the Names of ItemControl fields and also read
        /// here under "Serials", "OSerials" and "Offer". It can hold more entries than the order
        /// has lines, since loadCurrent appends blank ones.
        /// </summary>
        public List<Dictionary<string, object>> listCtrls = new List<Dictionary<string, object>>();
        /// <summary>
        /// Raised only for the span of a mouse-wheel step.
        /// </summary>
        bool scroll = false;
        /// <summary>
        /// Barcode choices last passed to ShowBarcode.
        /// </summary>
        public List<string> choices = new List<string> { "B1" };
        /// <summary>
        /// Both arrow pictures are wired only when Scroll_U is given, and then Scroll_D must be
        /// given as well. CalNumOfRecord moves them, so LoadData and Refresh expect them to be set.
        /// The wheel handler is hooked only when a message filter is passed, and that filter is
        /// registered for the whole application.
        /// </summary>
        public VerticalNewScroller(Orders24 form, PictureBox Scroll_U, PictureBox Scroll_D, string Type, IMessageFilter mssgfilter = null, bool ExpandRows = true)
        {
            this.form = form;
            if (Scroll_U != null)
            {
                Scroll_U.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_u.png");
                Scroll_D.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_d.png");
                this.Scroll_D = Scroll_D;
                this.Scroll_U = Scroll_U;
                // MouseDown rather than Click, so a step happens as soon as an arrow is pressed.
                this.Scroll_D.MouseDown += this.Scroll_D_Click;
                this.Scroll_U.MouseDown += Scroll_U_Click;
            }
            if (mssgfilter != null)
            {
                Application.AddMessageFilter(mssgfilter);
                form.PAll.MouseWheel += new MouseEventHandler(Panel1_MouseWheel);
            }
        }

        /// <summary>
        /// Sums the total-price field over all lines after flushing the visible rows. Blank values
        /// are skipped and a value that fails to parse is dropped by the catch, so "12.5", "" and
        /// "x" give 12.5. Parsing follows the current culture.
        /// </summary>
        public async Task<double> getTotal()
        {
            double Sum = 0;
            await getCurrent();
            // The field Name taken from the first row is the dictionary key for that field on
            // every line, so MyControl must hold at least one row.
            string key = MyControl[0].txt_TotPrice.Name;
            string valstr = "";
            foreach (Dictionary<string, object> dic in this.listCtrls)
            {
                try
                {
                    if (dic.ContainsKey(key))
                    {
                        valstr = dic[key].ToString();
                        if (string.IsNullOrWhiteSpace(valstr))
                            continue;
                        Sum += double.Parse(valstr);
                    }
                }
                catch
                {
                    continue;
                }
            }
            return Sum;
        }

        /// <summary>
        /// Rows that fit in P_ItemAll once 20 pixels are set aside, rounded down: a height of 400
        /// gives 380 / 58 = 6.
        /// </summary>
        private int CalNumOfRecordR2()
        {
            int tot = form.P_ItemAll.Height - 20;
            return tot / ItemHeight;
        }
        /// <summary>
        /// Takes the new row count and sizes PAll to exactly that many 58-pixel rows. It then puts
        /// both arrows 2 pixels left of PAll, the up arrow level with form.Scroll_U and the down
        /// arrow flush with PAll's bottom. LineLabel becomes a vertical bar centred under the
        /// arrows, running from 2 pixels below the up arrow to 2 pixels into the down arrow.
        /// </summary>
        private void CalNumOfRecord()
        {
            NumofP2Records = CalNumOfRecordR2();
            form.PAll.Height = NumofP2Records * ItemHeight;
            Scroll_U.Left = form.PAll.Left - Scroll_U.Width - 2;
            Scroll_D.Left = form.PAll.Left - Scroll_D.Width - 2;

            Scroll_U.Top = form.Scroll_U.Top;
            Scroll_D.Top = form.PAll.Bottom - Scroll_D.Height;

            form.LineLabel.Left = Scroll_U.Left + Scroll_U.Width / 2 - 1;
            form.LineLabel.Height = Scroll_D.Top - Scroll_U.Bottom + 4;
            form.LineLabel.Top = Scroll_U.Bottom + 2;
        }

        /// <summary>
        /// Fits the visible rows to a changed panel height. When the row count is unchanged it
        /// returns without touching anything.
        /// </summary>
        public async Task Refresh()
        {
            int oldR2Rec = NumofP2Records;
            int newR2Rec = CalNumOfRecordR2();
            if (oldR2Rec == newR2Rec)
                return;

            bool MoreItems = newR2Rec > oldR2Rec;
            // getCurrent runs before CalNumOfRecord so it saves the window with the old row count.
            // With the new count it would reach rows not created yet, or skip the rows about to be
            // disposed and lose their edits.
            await getCurrent();
            CalNumOfRecord();
            if (MoreItems)
            {
                // New blank rows are appended, and newRecord gives each the next rscindex.
                for (int i = 0; i < newR2Rec - oldR2Rec; i++)
                {
                    await newRecord(null);
                }

                // In page mode idx is pulled back to a multiple of the new page size, so idx 12
                // with 8 rows becomes 8 and pages stay aligned. loadCurrent then fills every row,
                // adding blank lines if the window runs past the end.
                if (!OneStep)
                    this.idx -= this.idx % NumofP2Records;
                await loadCurrent();
            }
            else
            {
                int i = MyControl.Count - 1;
                // Runs oldR2Rec - NumofP2Records times and removes rows from the end: going from 8
                // rows to 6 disposes rows 7 and 6 (zero-based). Disposing a child takes it out of
                // PAll.Controls, so i counts down to keep the remaining indexes valid. A failure
                // on one row is ignored.
                for (int z = idx + oldR2Rec; z > idx + NumofP2Records; z--, i--)
                {
                    try
                    {
                        form.PAll.Controls[i].Dispose();
                        try
                        {
                            this.MyControl[i].Dispose();
                        }
                        catch { }
                        try
                        {
                            this.MyControl.RemoveAt(i);
                        }
                        catch { }
                    }
                    catch
                    {
                        continue;
                    }
                }
                // rscindex must match the row count again so the next newRecord reads back the
                // right control.
                this.rscindex = form.PAll.Controls.Count;
            }
            // Restacks the rows after any change in their number.
            await orderItems();
        }

        /// <summary>
        /// Full load: the order's lines are pruned in place, gathering runs are pulled out into a
        /// map keyed by Col4, and new rows are built. MyControl is replaced by a new list, but rows
        /// from an earlier load stay in PAll unless Clear ran first, and orderItems lays out PAll's
        /// first children.
        /// </summary>
        public async Task LoadData(Classes.Orders order)
        {
            listCtrls.Clear();
            // The row count is set first because LoadFirst creates exactly NumofP2Records rows.
            CalNumOfRecord();

            OrginalOrders = order;
            await RemoveDuplicates(OrginalOrders.OrderDetailList);
            Dictionary<long, List<OrdersDet>> DicIndexList = await RemoveDuplicatesGath(form, OrginalOrders.OrderDetailList);
            this.MyControl = new List<ItemControl>();
            this.rscindex = 0;
            this.idx = 0;

            await LoadFirst(DicIndexList);
            await orderItems();
        }

        /// <summary>
        /// Reloads an order into the rows that already exist, without creating or laying out
        /// controls, so MyControl must already hold NumofP2Records rows from LoadData. PauseChanges
        /// stays raised for the whole load, and the view goes back to the first line.
        /// </summary>
        public async Task ReLoadData(Classes.Orders order)
        {
            PauseChanges = true;
            listCtrls.Clear();
            OrginalOrders = order;
            await RemoveDuplicates(OrginalOrders.OrderDetailList);
            Dictionary<long, List<OrdersDet>> DicIndexList = await RemoveDuplicatesGath(form, OrginalOrders.OrderDetailList);
            this.rscindex = 0;
            this.idx = 0;

            for (int z = 0; z < NumofP2Records; z++)
            {
                // rscindex is counted from 1 here and passed as the row number, so the third row
                // gets 3.
                rscindex++;
                if (z < OrginalOrders.OrderDetailList.Count)
                {
                    MyControl[z].LoadInvoiceDet(OrginalOrders.OrderDetailList[z], rscindex);
                }
                else
                    DataItemControl.ClearAll(MyControl[z], z + 1);
                // Each visible row's dictionary is appended in order, so listCtrls order matches
                // line order.
                listCtrls.Add(DataItemControl.GetControlsData(MyControl[z], true));
            }
            // Lines past the visible window get a throwaway ItemControl only to produce their
            // dictionary; it is never added to the panel.
            for (int z = NumofP2Records; z < OrginalOrders.OrderDetailList.Count; z++)
            {
                OrdersDet odet = OrginalOrders.OrderDetailList[z];
                ItemControl onecontrol = new SelveLor.Itqan2024.Controls.ItemControl(0, form, odet, true);
                listCtrls.Add(DataItemControl.GetControlsData(onecontrol, true));
            }

            PauseChanges = false;
        }
        /// <summary>
        /// Removes a line in place when its Color starts with the string Functions.getLangStr
        /// returns for "ShoesSet" and the line just before it has the same item id, size, quantity
        /// and Col4. The walk goes from the end down to index 1 so a removal never shifts a line
        /// not yet visited. A run of three equal lines collapses to the first, as i = 2 removes the
        /// third and i = 1 removes the second. It contains no await and runs to completion
        /// synchronously.
        /// </summary>
        public async Task RemoveDuplicates(List<OrdersDet> ListOrderDets)
        {
            string WalnutStr = Functions.getLangStr("ShoesSet");
            OrdersDet odet;
            for (int i = ListOrderDets.Count - 1; i > 0; i--)
            {
                odet = ListOrderDets[i];
                if (!odet.Color.StartsWith(WalnutStr))
                    continue;
                if (ListOrderDets[i - 1].theItemId == odet.theItemId &&
                    ListOrderDets[i - 1].tSize == odet.tSize &&
                    ListOrderDets[i - 1].tQnts == odet.tQnts &&
                    ListOrderDets[i - 1].Col4 == odet.Col4)
                {
                    ListOrderDets.RemoveAt(i);
                    continue;
                }
            }
        }
        /// <summary>
        /// Pulls out runs of consecutive lines that share a non-blank SPCol7 and the same Col4 when
        /// SPCol7 names a Gathering item, and returns the copies keyed by Col4. The walk is
        /// backward, and only a line matching the one before it is removed, so the first line of
        /// each run stays as its head. For lines X, G, G, G with SPCol7 S and Col4 4, i = 3 and i =
        /// 2 are removed, and i = 1 differs from X and flushes both copies, in original order,
        /// under key 4.
        /// </summary>
        public static async Task<Dictionary<long, List<OrdersDet>>> RemoveDuplicatesGath(Orders24 form, List<OrdersDet> ListOrderDets)
        {
            Dictionary<long, List<OrdersDet>> Dic = new Dictionary<long, List<OrdersDet>>();
            List<OrdersDet> copythem = new List<OrdersDet>();
            int lastcol4 = 0;
            for (int i = ListOrderDets.Count - 1; i > 0; i--)
            {
                OrdersDet odet = ListOrderDets[i];
                if (!string.IsNullOrWhiteSpace(odet.SPCol7) &&
                    ListOrderDets[i - 1].SPCol7 == odet.SPCol7 &&
                    ListOrderDets[i - 1].Col4 == odet.Col4)
                {
                    // Item types go into the shared ItemIdType cache for the line's item and, when
                    // missing and resolvable, for SPCol7. An SPCol7 with no item string leaves the
                    // line in place.
                    await LoadItemData.AddItemsTypes24RunTime(odet.theItemId, form.DB24.cmd24);
                    if (!string.IsNullOrWhiteSpace(odet.SPCol7) &&
                        !Global24.StaticVars.ItemIdType.ContainsKey(odet.SPCol7))
                    {
                        if (string.IsNullOrWhiteSpace(Classes.Items.retreiveItemString(odet.SPCol7, form.DB24.cmd24)))
                            continue;
                        await LoadItemData.AddItemsTypes24RunTime(odet.SPCol7, form.DB24.cmd24);
                    }

                    if (!Global24.StaticVars.ItemIdType.ContainsKey(odet.SPCol7) ||
                        Global24.StaticVars.ItemIdType[odet.SPCol7].SubItem != SelveLor.Global.Enums.SubItem.Gathering)
                        continue;

                    // Copies are inserted at the front because the walk is backward, which
                    // restores the original order.
                    lastcol4 = (int)odet.Col4;
                    copythem.Insert(0, OrdersDet.orderDetFromOrderDet(odet));
                    ListOrderDets.RemoveAt(i);
                }
                else if (copythem.Count > 0)
                {
                    if (!Dic.ContainsKey(lastcol4))
                        Dic.Add(lastcol4, new List<OrdersDet>());
                    Dic[lastcol4].AddRange(OrdersDet.getFromListOrderDet(copythem, true));
                    copythem.Clear();
                }
            }
            // A run that reaches index 1 is flushed only here, after the loop.
            if (copythem.Count > 0)
            {
                if (!Dic.ContainsKey(lastcol4))
                    Dic.Add(lastcol4, new List<OrdersDet>());
                Dic[lastcol4].AddRange(OrdersDet.getFromListOrderDet(copythem, true));
                copythem.Clear();
            }
            return Dic;
        }
        /// <summary>
        /// Creates the visible rows and fills listCtrls with one dictionary per line. A line's
        /// gathering copies are looked up by its Col4, so with the map from RemoveDuplicatesGath a
        /// run's head row gets its removed members. The map is read without a null check, so
        /// callers must pass one.
        /// </summary>
        async Task LoadFirst(Dictionary<long, List<OrdersDet>> DicodetSubItem = null)
        {
            for (int z = 0; z < NumofP2Records; z++)
            {
                if (z < OrginalOrders.OrderDetailList.Count)
                    await newRecord(OrginalOrders.OrderDetailList[z], DicodetSubItem.ContainsKey((int)OrginalOrders.OrderDetailList[z].Col4) ? DicodetSubItem[(int)OrginalOrders.OrderDetailList[z].Col4] : null);
                else
                    await newRecord(null);
                // Rows beyond the order's lines are blank but still get a dictionary, so listCtrls
                // holds at least NumofP2Records entries afterwards.
                listCtrls.Add(DataItemControl.GetControlsData(MyControl[z], true));
            }
            // The remaining lines are built in off-panel controls only to get their dictionaries.
            for (int z = NumofP2Records; z < OrginalOrders.OrderDetailList.Count; z++)
            {
                OrdersDet odet = OrginalOrders.OrderDetailList[z];
                ItemControl onecontrol = new SelveLor.Itqan2024.Controls.ItemControl(0, form, odet, true, subItemGathering: DicodetSubItem.ContainsKey((int)odet.Col4) ? DicodetSubItem[(int)odet.Col4] : null);
                listCtrls.Add(DataItemControl.GetControlsData(onecontrol, true));
            }
        }
        /// <summary>
        /// Writes each visible row back into listCtrls at idx + row. The indexer does not add
        /// entries, so listCtrls must already reach idx + NumofP2Records - 1; LoadFirst and
        /// loadCurrent keep it that long.
        /// </summary>
        public async Task getCurrent()
        {
            if (PauseChanges)
                return;

            for (int i = 0, z = idx; z < idx + NumofP2Records; z++, i++)
            {
                listCtrls[z] = DataItemControl.GetControlsData(MyControl[i], true);
            }
        }

        /// <summary>
        /// Fills each visible row from listCtrls with the 1-based line number z + 1. A row past the
        /// end is cleared and its blank dictionary appended, so scrolling down grows listCtrls by
        /// one blank line per new row shown. PauseChanges is raised meanwhile so getCurrent leaves
        /// listCtrls alone while rows are half filled.
        /// </summary>
        public async Task loadCurrent()
        {
            PauseChanges = true;
            for (int i = 0, z = idx; z < idx + NumofP2Records; z++, i++)
            {
                if (z < this.listCtrls.Count)
                    DataItemControl.LoadControlsData(MyControl[i], listCtrls[z], z + 1, true);
                else
                {
                    DataItemControl.ClearAll(MyControl[i], z + 1);
                    listCtrls.Add(DataItemControl.GetControlsData(MyControl[i], true));
                }
            }
            PauseChanges = false;
        }

        /// <summary>
        /// Saves the window, moves idx by one line or one page, and reloads. Nothing caps the
        /// downward move: rows past the end come up blank and loadCurrent appends entries for them.
        /// Scroll_U_Click stops idx from moving up from 0.
        /// </summary>
        async Task RepPaint(bool down)
        {
            await getCurrent();
            if (down)
                idx += OneStep ? 1 : NumofP2Records;
            else
                idx -= OneStep ? 1 : NumofP2Records;

            await loadCurrent();
        }
        /// <summary>
        /// z is a row position in MyControl, not a line index in listCtrls. The row's sub-items are
        /// read, and with RemovePanel the sub-item panel is cleared afterwards.
        /// </summary>
        public async Task GetAlmControlsData(int z, bool RemovePanel = false)
        {
            await SubItemAlmFunc.GetAlumItems(MyControl[z]);
            if (RemovePanel)
                await SubItemAlmFunc.ClearAlum(MyControl[z]);
        }
        /// <summary>
        /// Same as GetAlmControlsData but through SubItemFunc; z is again a row position.
        /// </summary>
        public async Task GetControlsData(int z, bool RemovePanel = false)
        {
            await SubItemFunc.GetItems(MyControl[z]);
            if (RemovePanel)
                await SubItemFunc.Clear(MyControl[z]);
        }
        /// <summary>
        /// Adds an item to the line that already holds it, or else to the first blank line, or
        /// appends a new line when there is neither. The item type is cached first because
        /// FindIndexOfItem and AddItem read ItemIdType[ItemId] without checking.
        /// </summary>
        public async Task<bool> FindInsert(string ItemId, string unit = "", string Serial = "", string Size = "", string Color = "", bool GoToItem = false, double Quant = 1)
        {
            ScrollLastIdx = -1;
            if (!Global24.StaticVars.ItemIdType.ContainsKey(ItemId))
            {
                ItemsTypes24 itemtype = ItemsTypes24.retreiveItemsType(Classes.Items.retreiveItemType(ItemId, form.DB24.cmd24), form.DB24.cmd24);
                Global24.StaticVars.ItemIdType[ItemId] = itemtype;
            }
            // This local idx hides the field and holds a listCtrls position. -999 means the serial
            // is already on a line of a uniquely serialised item, and the insert is refused.
            int idx = await FindIndexOfItem(ItemId, unit, Serial, Size, Color, ReturnEmptyField: true);
            if (idx == -999)
                return false;
            // A -1 from the search is passed on and makes AddItem append.
            await AddItem(ItemId, idx, unit, Serial, Size, Color, GoToItem, Quant);
            return true;
        }
        /// <summary>
        /// Moves the view to the first line holding the item and focuses it, returning false when
        /// no line matches or any step throws. With AskIfGo, a line already in view returns true
        /// without moving, and declining the prompt also returns true with the view unchanged.
        /// </summary>
        public async Task<bool> FindGo(string ItemId, string unit = "", string Serial = "", string Size = "", string Color = "", bool AskIfGo = false)
        {
            try
            {
                if (!Global24.StaticVars.ItemIdType.ContainsKey(ItemId))
                {
                    ItemsTypes24 itemtype = ItemsTypes24.retreiveItemsType(Classes.Items.retreiveItemType(ItemId, form.DB24.cmd24), form.DB24.cmd24);
                    Global24.StaticVars.ItemIdType[ItemId] = itemtype;
                }
                // With unit equivalents on, the unit argument is replaced by the unit string of
                // the item's equivalent for "1", so only lines in that unit match.
                if (Global24.StaticVars.EnableItemUnitEquivalent)
                {
                    string UnitId = ItemUnitEquivalent.ItemUnitEquivId(ItemId, "1", form.DB24.cmd24);
                    unit = ItemUnitEquivalent.ItemUnitEquivString(UnitId, form.DB24.cmd24);
                }

                int ItemIdx = await FindIndexOfItem(ItemId, unit, Serial, Size, Color);
                if (ItemIdx == -999 || ItemIdx == -1)
                    return false;

                if (AskIfGo)
                {
                    if (ItemIdx == -1)
                        return false;
                    if (ItemIdx >= idx && ItemIdx < idx + NumofP2Records)
                        return true;

                    if (!ScreenMessages.GetPanel("", "هل تود الذهاب الى الصنف", true, true, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396, false, false, null))
                        return true;
                }

                ReCalcItemIdx(ItemIdx);
                await loadCurrent();
                ControlsStyle.ItemBackColor(MyControl[OneStep ? 0 : ItemIdx % NumofP2Records].PP);
                MyControl[OneStep ? 0 : ItemIdx % NumofP2Records].txt_ItemString.Focus();
                // GlobalVars.serials is emptied after a jump, as AddItem also does.
                GlobalVars.serials.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the listCtrls position of a line whose item id matches and that also passes the
        /// unit, size and colour filters; lines flagged Offer never match. A line that throws, for
        /// example on a missing key or a failed cast, is skipped. With ReturnEmptyField the first
        /// line with a blank item id is kept as a fallback until a matching line is met, and -1
        /// means nothing was found.
        /// </summary>
        private async Task<int> FindIndexOfItem(string itemid, string unit = "", string Serial = "", string Size = "", string Color = "", bool ReturnEmptyField = false)
        {
            await getCurrent();
            string keyItemId = MyControl[0].lbl_ItemId.Name;
            string keyUnit = MyControl[0].cmb_Unit.Name;
            string keySize = MyControl[0].txt_Size.Name;
            string keyColor = MyControl[0].cmb_Color.Name;

            int Foundidx = -1;
            foreach (Dictionary<string, object> dic in listCtrls)
            {
                try
                {
                    if (dic.ContainsKey(keyItemId))
                    {
                        if (dic[keyItemId].ToString() == itemid)
                        {
                            if (dic.ContainsKey("Offer") && dic["Offer"] is bool && (bool)dic["Offer"])
                                continue;

                            if (Global24.StaticVars.EnableItemUnitEquivalent)
                            {
                                if (dic[keyUnit] == null)
                                    continue;
                                ItemUnitEquivalent SelectedUnit = (ItemUnitEquivalent)dic[keyUnit];
                                if (SelectedUnit == null)
                                    continue;
                                if (SelectedUnit.ItemUnit != unit)
                                    continue;
                            }


                            if (!string.IsNullOrWhiteSpace(Size) && dic[keySize].ToString() != Size)
                                continue;
                            if (!string.IsNullOrWhiteSpace(Color))
                            {
                                if (dic[keyColor] == null)
                                    continue;
                                if (dic[keyColor].ToString() != Color)
                                    continue;
                            }

                            // Foundidx is set before the serial test, so a matching line whose
                            // serials lack the wanted one still counts, and a later matching line
                            // replaces it. For a SerialWQ item over lines A, blank, A where only
                            // the third holds the serial, the result is 2; if none holds it, the
                            // last matching line is returned.
                            Foundidx = this.listCtrls.IndexOf(dic);
                            // The serial test applies only when a serial is given and the item's
                            // type uses serials. A line without the "Serials" key passes and is
                            // returned at once.
                            if (!string.IsNullOrWhiteSpace(Serial) && Global24.StaticVars.ItemIdType[itemid].Serial != SelveLor.Global.Enums.Serial.No)
                            {
                                string keyInvSerials = "Serials";
                                string keyOrdSerials = "OSerials";

                                if (dic.ContainsKey(keyInvSerials))
                                {
                                    if (dic[keyInvSerials] == null)
                                        continue;
                                    // Invoices keep serials under "Serials" and orders under
                                    // "OSerials", while the presence check uses "Serials" for
                                    // both.
                                    if (form.formType == Global24.FormType.Invoice)
                                    {
                                        List<ItemSerialNew> serials = (List<ItemSerialNew>)dic[keyInvSerials];
                                        ItemSerialNew itemSerialNew = serials.FirstOrDefault(it => it.SerialString.Trim() == Serial.Trim());
                                        if (itemSerialNew == null)
                                            continue;

                                        // For Serial items each serial number may appear once, so
                                        // finding it already on a line yields -999; other
                                        // serialised types return that line.
                                        if (Global24.StaticVars.ItemIdType[itemid].Serial == SelveLor.Global.Enums.Serial.Serial)
                                            return -999;
                                    }
                                    else
                                    {
                                        List<OrderItemSerial> serials = (List<OrderItemSerial>)dic[keyOrdSerials];
                                        OrderItemSerial itemSerialNew = serials.FirstOrDefault(it => it.SerialString.Trim() == Serial.Trim());
                                        if (itemSerialNew == null)
                                            continue;
                                        if (Global24.StaticVars.ItemIdType[itemid].Serial == SelveLor.Global.Enums.Serial.Serial)
                                            return -999;
                                    }
                                }
                            }
                            break;
                        }
                        
                        // Reached only for lines whose item id differs, since a match ends in
                        // break or continue above.
                        if (ReturnEmptyField && Foundidx == -1 && string.IsNullOrWhiteSpace(dic[keyItemId].ToString()))
                        {
                            Foundidx = this.listCtrls.IndexOf(dic);
                        }
                    }
                }
                catch
                {
                    continue;
                }
            }
            return Foundidx;
        }
        public int ReCalcItemIdx(int FoundIdx)
        {
            if (OneStep)
            {
                idx = FoundIdx;
                return idx;
            }

            // A line already in view, or FoundIdx -1, leaves idx unchanged.
            if (FoundIdx != -1 && (FoundIdx < idx || FoundIdx >= idx + NumofP2Records))
            {
                if (FoundIdx < idx)
                    idx = NumofP2Records * (FoundIdx / NumofP2Records);
                else if (FoundIdx >= idx + NumofP2Records)
                    idx = NumofP2Records * (FoundIdx / NumofP2Records);
                return idx;
            }

            return -1;
        }

        /// <summary>
        /// Puts an item on line ItemIdx, or on a new appended line when ItemIdx is -1, then
        /// refreshes the window. A blank or appended line is built from scratch, while an existing
        /// line gets more quantity and serials. Any failure, including a thrown exception, returns
        /// false; success also updates the form's totals.
        /// </summary>
        public async Task<bool> AddItem(string itemid, int ItemIdx, string unit = "", string Serial = "", string Size = "", string Color = "", bool GoItem = false, double Quant = 1)
        {
            try
            {
                
                string keyItemId = MyControl[0].lbl_ItemId.Name;
                string KeyQuantity = MyControl[0].txt_Quantity.Name;
                // With ItemIdx -1 a new line is appended, and dic is a separate blank entry with
                // empty serial lists.
                Dictionary<string, object> dic = (ItemIdx != -1) ? listCtrls[ItemIdx] : new Dictionary<string, object> { { "Serials", null }, { "OSerials", null } };

                // A line counts as new when it is appended or its item id is blank, like the blank
                // line FindIndexOfItem can return.
                var NewItem = ItemIdx == -1 || string.IsNullOrWhiteSpace(dic[keyItemId].ToString());
                string KeyInvSerial = "Serials";
                string KeyOrdSerial = "OSerials";
                unit = unit.Trim();
                if (NewItem)
                {
                    OrdersDet odet = new OrdersDet();
                    odet.theItemId = itemid;
                    if (Global24.StaticVars.EnableItemUnitEquivalent)
                    {
                        ItemUnitEquivalent itemUnit;
                        if (string.IsNullOrWhiteSpace(unit))
                            itemUnit = ItemUnitEquivalent.RetreiveItemUnitEquiv(itemid, "1", form.DB24.cmd24);
                        else
                            itemUnit = ItemUnitEquivalent.RetreiveItemUnitEquiv(itemid, unit, form.DB24.cmd24);
                        // With unit equivalents the quantity is scaled by the unit's quantity, so
                        // a unit of 12 and Quant 2 give 24, and the price starts at 1.
                        odet.UnitId = itemUnit.Id;
                        odet.Quantity = itemUnit.Quantity * Quant;
                        odet.Price = 1;
                    }
                    else
                        odet.Quantity = Quant;

                    List<ItemSerialNew> ItemSerials = new List<ItemSerialNew>();
                    List<OrderItemSerial> OItemSerials = new List<OrderItemSerial>();
                    if (Global24.StaticVars.ItemIdType[itemid].Serial != SelveLor.Global.Enums.Serial.No)
                    {
                        if (form.formType == Global24.FormType.Invoice)
                        {
                            // A serialised item added without a serial starts at quantity 0.
                            if (string.IsNullOrWhiteSpace(Serial))
                                odet.Quantity = 0;
                            else
                            {
                                ItemSerials = (List<ItemSerialNew>)dic[KeyInvSerial];
                                if (ItemSerials == null)
                                    ItemSerials = new List<ItemSerialNew>();
                                ItemSerialNew itemSerialNew = ItemSerialNew.GetAvailableQuantityFromSerial(itemid, Serial, form.opType, Color, "0", form.DB24.cmd24);
                                if (itemSerialNew == null)
                                {
                                    BeautifulDialog.ShowError("خطأ", "لا يوجد كميات كافية");
                                    return false;
                                }
                                // SerialWQ takes the serial's total quantity and the other types
                                // take 1. The sign is then set by the operation, negative for Sell
                                // and positive otherwise, so the minus here does not carry
                                // through.
                                if (Global24.StaticVars.ItemIdType[itemid].Serial == SelveLor.Global.Enums.Serial.SerialWQ) itemSerialNew.Quantity = -itemSerialNew.totqnt;
                                else itemSerialNew.Quantity = 1;
                                if (form.opType == OpType.Sell)
                                    itemSerialNew.Quantity = -Math.Abs(itemSerialNew.Quantity);
                                else
                                    itemSerialNew.Quantity = Math.Abs(itemSerialNew.Quantity);
                                ItemSerials.Add(itemSerialNew);
                                dic[KeyInvSerial] = ItemSerials;
                            }
                        }
                        else if (form.formType == Global24.FormType.Order)
                        {
                            if (string.IsNullOrWhiteSpace(Serial))
                                odet.Quantity = 0;
                            else
                            {
                                OItemSerials = (List<OrderItemSerial>)dic[KeyOrdSerial];
                                if (OItemSerials == null)
                                    OItemSerials = new List<OrderItemSerial>();
                                // Order serials always count 1 and get the same sign rule as
                                // invoices.
                                OrderItemSerial orderitemserial = OrderItemSerial.GetAvailableQuantityFromSerial(itemid, Serial, form.opType, Color, "0", form.DB24.cmd24);
                                orderitemserial.Quantity = 1;
                                if (form.opType == OpType.Sell)
                                    orderitemserial.Quantity = -Math.Abs(orderitemserial.Quantity);
                                else
                                    orderitemserial.Quantity = Math.Abs(orderitemserial.Quantity);
                                OItemSerials.Add(orderitemserial);
                                dic[KeyOrdSerial] = OItemSerials;
                            }
                        }
                    }

                    if (Global24.StaticVars.ItemIdType[itemid].Size == SelveLor.Global.Enums.Size.Size)
                    {
                        odet.Col1 = 1;
                        odet.Size = Size;
                    }
                    if (Global24.StaticVars.ItemIdType[itemid].Color == SelveLor.Global.Enums.Color.Color)
                    {
                        // Colour is stored as the getLangStr value for "Walnut", then
                        // GlobalVars.SEP, then the colour.
                        odet.Color = Functions.getLangStr("Walnut") + GlobalVars.SEP + Color;
                    }

                    // The new line is built in a throwaway control that carries the serial lists,
                    // and that control's dictionary is what goes into listCtrls.
                    ItemControl onecontrol = new ItemControl(ItemIdx, form, odet, false);
                    onecontrol.ItemSerialList = ItemSerials;
                    onecontrol.RemovedItemSerialList = new List<ItemSerialNew>();
                    onecontrol.OrderItemSerialList = OItemSerials;
                    onecontrol.OrderRemovedItemSerialList = new List<OrderItemSerial>();
                    if (form.formType == Global24.FormType.Invoice)
                    {
                        onecontrol.txt_Serial.Text = ItemSerials.Count > 0 ? ItemSerials[0].SerialString : "";
                        // Price comes from GetLastPriceControl. For serialised invoice items the
                        // quantity is the sum of absolute serial quantities, so serials of -1 and
                        // -1 give 2, and the total is quantity times price.
                        onecontrol.txt_PriceVal.Text = (await Global.OFunctions.GetLastPriceControl(onecontrol)).ToString();
                        if (Global24.StaticVars.ItemIdType[itemid].Serial != SelveLor.Global.Enums.Serial.No)
                        {
                            double quantity = ItemSerials.Sum(it => Math.Abs(it.Quantity));
                            double price = double.Parse(onecontrol.txt_PriceVal.Text);
                            onecontrol.txt_Quantity.Text = quantity.ToString();
                            onecontrol.txt_TotPrice.Text = (quantity * price).ToString();
                        }
                    }
                    else
                    {
                        onecontrol.txt_Serial.Text = OItemSerials.Count > 0 ? OItemSerials[0].SerialString : "";
                        onecontrol.txt_PriceVal.Text = (await Global.OFunctions.GetLastPriceControl(onecontrol)).ToString();

                    }
                    // An existing blank line is replaced in place; otherwise the new line is
                    // appended.
                    if (ItemIdx == -1)
                        this.listCtrls.Add(DataItemControl.GetControlsData(onecontrol, true));
                    else
                        this.listCtrls[ItemIdx] = DataItemControl.GetControlsData(onecontrol, true);
                }
                else
                {
                    string KeyPrice = MyControl[0].txt_PriceVal.Name;
                    string KeyTotalPrice = MyControl[0].txt_TotPrice.Name;

                    // Quantity grows by Quant for non-serialised items, and for serialised ones
                    // only when a serial is given. An invoice's serialised quantity is then
                    // recomputed from its serials below.
                    if (Global24.StaticVars.ItemIdType[itemid].Serial == SelveLor.Global.Enums.Serial.No || !string.IsNullOrWhiteSpace(Serial))
                        dic[KeyQuantity] = double.Parse(dic[KeyQuantity].ToString()) + Quant;
                    if (Global24.StaticVars.ItemIdType[itemid].Serial != SelveLor.Global.Enums.Serial.No && !string.IsNullOrWhiteSpace(Serial))
                    {
                        if (form.formType == Global24.FormType.Invoice)
                        {
                            List<ItemSerialNew> ItemSerials = (List<ItemSerialNew>)dic[KeyInvSerial];
                            ItemSerialNew itemSerialNew = ItemSerials.FirstOrDefault(it => it.SerialString.Trim() == Serial.Trim());
                            // A serial already on the line is rejected when editing and it belongs
                            // to this same invoice. Otherwise the old entry is dropped and the
                            // serial is looked up again, this time passing the invoice's id.
                            if (itemSerialNew != null)
                            {
                                if (form.ProcessType == ProcessType.Edit && itemSerialNew.InvId == form.invoice.InvoiceId)
                                {
                                    BeautifulDialog.ShowError("خطأ", "تم ادخال هذا الرقم مسبقاً في هذه الفاتورة");
                                    return false;
                                }
                                ItemSerials.Remove(itemSerialNew);
                            }
                            itemSerialNew = ItemSerialNew.GetAvailableQuantityFromSerial(itemid, Serial, form.opType, Color, form.invoice.InvoiceId.ToString(), form.DB24.cmd24);
                            if (itemSerialNew == null)
                            {
                                BeautifulDialog.ShowError("خطأ", "لا يوجد كميات كافية");
                                return false;
                            }
                            if (Global24.StaticVars.ItemIdType[itemid].Serial == SelveLor.Global.Enums.Serial.SerialWQ) itemSerialNew.Quantity = itemSerialNew.totqnt;
                            else itemSerialNew.Quantity = 1;
                            if (form.opType == OpType.Sell)
                                itemSerialNew.Quantity = -Math.Abs(itemSerialNew.Quantity);
                            else
                                itemSerialNew.Quantity = Math.Abs(itemSerialNew.Quantity);
                            ItemSerials.Add(itemSerialNew);
                            // The invoice line's quantity is reset to the sum of absolute serial
                            // quantities, replacing the increment above, and its serial field
                            // shows the first serial.
                            double quantity = ItemSerials.Sum(it => Math.Abs(it.Quantity));
                            dic[KeyInvSerial] = ItemSerials;
                            dic[MyControl[0].txt_Serial.Name] = ItemSerials[0].SerialString;
                            dic[KeyQuantity] = quantity;
                        }
                        else if (form.formType == Global24.FormType.Order)
                        {
                            // For orders the quantity keeps the increment above and is not
                            // recomputed from the serials.
                            List<OrderItemSerial> OItemSerials = (List<OrderItemSerial>)dic[KeyOrdSerial];
                            OrderItemSerial oserial = OItemSerials.FirstOrDefault(it => it.SerialString.Trim() == Serial.Trim());
                            if (oserial != null)
                            {
                                if (form.ProcessType == ProcessType.Edit && oserial.OrderId == form.order.OrderId)
                                {
                                    BeautifulDialog.ShowError("خطأ", "تم ادخال هذا الرقم مسبقاً في هذه الفاتورة");
                                    return false;
                                }
                                OItemSerials.Remove(oserial);
                            }
                            oserial = OrderItemSerial.GetAvailableQuantityFromSerial(itemid, Serial, form.opType, Color, form.order.OrderId.ToString(), form.DB24.cmd24);
                            oserial.Quantity = 1;
                            if (form.opType == OpType.Sell)
                                oserial.Quantity = -Math.Abs(oserial.Quantity);
                            else
                                oserial.Quantity = Math.Abs(oserial.Quantity);
                            OItemSerials.Add(oserial);
                            dic[KeyOrdSerial] = OItemSerials;
                            dic[MyControl[0].txt_Serial.Name] = OItemSerials[0].SerialString;
                        }
                    }
                    // The total is recomputed as quantity times price for every existing line, so
                    // 3 × 2.5 gives 7.5.
                    dic[KeyTotalPrice] = double.Parse(dic[KeyQuantity].ToString()) * double.Parse(dic[KeyPrice].ToString());
                }
                // An appended line is the last entry of listCtrls.
                if (ItemIdx == -1)
                    ItemIdx = this.listCtrls.Count - 1;
                ScrollLastIdx = ItemIdx;
                if (GoItem)
                    ReCalcItemIdx(ItemIdx);

                // Offers are checked through form.ItemVScroll before the window is reloaded.
                Offers24.CheckOffer(form.ItemVScroll);

                // Without GoItem the window stays where it was, so an appended line may be out of
                // view.
                await loadCurrent();
                if (GoItem)
                    ControlsStyle.ItemBackColor(MyControl[OneStep ? 0 : ItemIdx % NumofP2Records].PP);
                GlobalVars.serials.Clear();
                form.UpdateTAmount();
            }
            catch { return false; }
            return true;
        }
        /// <summary>
        /// Appends one row and adds it to PAll. It reads the new row back at rscindex, so rscindex
        /// must equal MyControl.Count before the call. The control gets rscindex as its index,
        /// along with the gathering copies for its line.
        /// </summary>
        public async Task newRecord(OrdersDet odet, List<OrdersDet> odetSubItem = null)
        {
            MyControl.Add(new ItemControl(rscindex, form, odet, subItemGathering: odetSubItem));
            MyControl[rscindex].Width = form.PAll.Width;
            form.PAll.Controls.Add(MyControl[rscindex]);
            rscindex++;
        }
        /// <summary>
        /// Stacks the first NumofP2Records children of PAll from top to bottom, each starting at
        /// the previous one's bottom, and stretches them to the panel width. Each row's own height
        /// is used, not ItemHeight.
        /// </summary>
        public async Task orderItems()
        {
            int wdth = form.PAll.Width;
            int pos = 0;
            for (int i = 0; i < NumofP2Records; i++)
            {
                form.PAll.Controls[i].Top = pos;
                pos += form.PAll.Controls[i].Height;
                form.PAll.Controls[i].Width = wdth;
            }
        }
        /// <summary>
        /// Does nothing while the first line is at the top; otherwise moves the window up. The
        /// wheel handler also calls this event handler directly.
        /// </summary>
        public async void Scroll_U_Click(object sender, EventArgs e)
        {
            if (!(this.idx > 0))
                return;
            await this.RepPaint(false);
        }

        /// <summary>
        /// Has no lower limit; RepPaint explains how lines past the end appear. CopyFocused calls
        /// it in a loop and relies on it finishing synchronously, which holds because RepPaint only
        /// awaits methods that contain no await.
        /// </summary>
        public async void Scroll_D_Click(object sender, EventArgs e)
        {
            await this.RepPaint(true);
        }
        /// <summary>
        /// Collects the invoice serial strings under "Serials" for every line with an item id.
        /// lnumer leaves out one line, counted 1-based among non-blank lines only, so with lines A,
        /// blank, B an lnumer of "2" skips B. A line whose serials cannot be read is skipped by the
        /// catch.
        /// </summary>
        public async Task<List<string>> getListSerials(string lnumer = "")
        {
            await getCurrent();
            List<string> listserial = new List<string>();
            int i = 0;
            foreach (Dictionary<string, object> dic in listCtrls)
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(dic[MyControl[0].lbl_ItemId.Name].ToString()))
                        continue;
                    i++;
                    if (lnumer != "" && int.Parse(lnumer) == i)
                        continue;
                    var serials = ((List<ItemSerialNew>)dic["Serials"]);
                    serials = Functions.CopyObject<List<ItemSerialNew>>(serials);
                    if (serials.Count > 0)
                    {
                        foreach (var ser in serials)
                        {
                            listserial.Add(ser.SerialString);
                        }
                        continue;
                    }
                }
                catch
                {
                    continue;
                }

            }
            return listserial;
        }
        /// <summary>
        /// Sums the quantity of every line of the item that passes the optional size and colour
        /// filters, skipping blank quantities and lines that throw. The absolute value is taken of
        /// the sum, not of each term, so -2 and -3 give 5 while 4 and -1 give 3.
        /// </summary>
        public async Task<double> getQuantityOfItem(string ItemId, string ColorStr = "", string SizeStr = "")
        {
            double Quant = 0;
            await getCurrent();
            string keyItemId = MyControl[0].lbl_ItemId.Name;
            string keyQuantity = MyControl[0].txt_Quantity.Name;
            string keySize = MyControl[0].txt_Size.Name;
            string keyColor = MyControl[0].cmb_Color.Name;
            foreach (Dictionary<string, object> dic in listCtrls)
            {
                try
                {
                    if (dic.ContainsKey(keyItemId))
                    {
                        if (dic[keyItemId].ToString() == ItemId)
                        {
                            string Str = dic[keyQuantity].ToString();
                            if (!string.IsNullOrWhiteSpace(Str))
                            {
                                if (!string.IsNullOrWhiteSpace(SizeStr) && dic[keySize].ToString() != SizeStr)
                                    continue;
                                if (!string.IsNullOrWhiteSpace(ColorStr))
                                {
                                    if (dic[keyColor] == null)
                                        continue;
                                    if (dic[keyColor].ToString() != ColorStr)
                                        continue;
                                }

                                Quant += double.Parse(Str);
                            }
                        }
                    }

                }
                catch
                {
                    continue;
                }

            }
            return Math.Abs(Quant);
        }
        void Scroll_D_loop7(int index) { }
        void Scroll_U_loop7(int index) { }
        /// <summary>
        /// Disposes all rows and empties MyControl and listCtrls, leaving rscindex at 0. Panel
        /// children are disposed from index rscindex - 1 downward, because disposing one removes it
        /// from PAll.Controls and shifts the later ones. With MyControl null the early return skips
        /// clearing listCtrls, though the finally block still resets rscindex. An exception in the
        /// try block is shown in a message box, and listCtrls is still cleared.
        /// </summary>
        public void Clear()
        {
            try
            {
                if (MyControl == null)
                    return;
                for (int i = rscindex - 1; i >= 0; i--)
                {
                    form.PAll.Controls[i].Dispose();
                }
                try
                {
                    MyControl.ForEach(x => x.Dispose());
                }
                catch { }
                MyControl.Clear();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                rscindex = 0;
            }
            this.listCtrls.Clear();
        }
        /// <summary>
        /// Copies the focused row's line into the first empty visible row, scrolling down until
        /// such a row appears. The source dictionary is deep-copied before any scrolling, because
        /// scrolling reloads the same controls with other lines. Only the target row is written,
        /// and listCtrls picks up the copy at the next getCurrent.
        /// </summary>
        public async Task CopyFocused()
        {
            try
            {
                ItemControl itemControl = null;
                for (int i = 0; i < MyControl.Count; i++)
                {
                    if (MyControl[i].isFocused())
                    {
                        itemControl = MyControl[i];
                        break;
                    }
                }
                if (itemControl == null || string.IsNullOrWhiteSpace(itemControl.txt_ItemString.Text))
                    return;
                var fromDic = Functions.CopyObject<Dictionary<string, object>>(DataItemControl.GetControlsData(itemControl, true));
                ItemControl EmptyControl = null;
                while (true)
                {
                    for (int i = 0; i < MyControl.Count; i++)
                    {
                        if (MyControl[i].isEmpty())
                        {
                            EmptyControl = MyControl[i];
                            break;
                        }
                    }
                    if (EmptyControl != null)
                        break;
                    Scroll_D_Click(null, null);
                }
                // For serialised items the copy drops its quantity, serial text and both serial
                // lists, so no serial ends up on two lines.
                if (Global24.StaticVars.ItemIdType[fromDic[itemControl.lbl_ItemId.Name].ToString()].Serial != Serial.No)
                {
                    fromDic[itemControl.txt_Quantity.Name] = "";
                    fromDic[itemControl.txt_Serial.Name] = "";
                    fromDic["Serials"] = new List<ItemSerialNew>();
                    fromDic["OSerials"] = new List<OrderItemSerial>();
                }

                // The target's row number comes from its displayed L_Number.
                DataItemControl.LoadControlsData(EmptyControl, fromDic, int.Parse(EmptyControl.L_Number.Text));
                form.UpdateTAmount();
                EmptyControl.txt_ItemString.Focus();
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Compares each line's stored price with the latest one from OFunctions.GetLastPrice,
        /// using the selected unit when unit equivalents are on, and stops at the first difference.
        /// Only then does it ask the user. On confirmation every line gets the latest price and a
        /// total from OFunctions.CalcTot, then the window and the form totals are refreshed. Lines
        /// that throw are skipped in both passes.
        /// </summary>
        public async Task CheckChangePrice()
        {
            await getCurrent();
            string keyItemId = MyControl[0].lbl_ItemId.Name;
            string keyUnit = MyControl[0].cmb_Unit.Name;
            string keyPrice = MyControl[0].txt_PriceVal.Name;
            
            bool pricesChanged = false;
            foreach (Dictionary<string, object> dic in listCtrls)
            {
                try
                {
                    if (dic.ContainsKey(keyItemId))
                    {
                        string itemunit = "";
                        if (Global24.StaticVars.EnableItemUnitEquivalent)
                        {
                            if (dic[keyUnit] == null)
                                continue;
                            ItemUnitEquivalent SelectedUnit = (ItemUnitEquivalent)dic[keyUnit];
                            if (SelectedUnit == null)
                                continue;
                            itemunit = SelectedUnit.ItemUnit;
                        }
                        double oldPrice= Convert.ToDouble(dic[keyPrice]);
                        double newPrice = await OFunctions.GetLastPrice(form,dic[keyItemId].ToString(), itemunit);
                        if (newPrice != oldPrice)
                        {
                            pricesChanged = true;
                            break;
                        }
                    }
                }
                catch
                {
                    continue;
                }
            }
            if(pricesChanged && ScreenMessages.GetPanel("هل تود تغيير الأسعار؟", "تأكيد تغيير الأسعار", true, true, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396, false, false, null))
            {
                foreach (Dictionary<string, object> dic in listCtrls)
                {
                    try
                    {
                        if (dic.ContainsKey(keyItemId))
                        {
                            string itemunit = "";
                            if (Global24.StaticVars.EnableItemUnitEquivalent)
                            {
                                if (dic[keyUnit] == null)
                                    continue;
                                ItemUnitEquivalent SelectedUnit = (ItemUnitEquivalent)dic[keyUnit];
                                if (SelectedUnit == null)
                                    continue;
                                itemunit = SelectedUnit.ItemUnit;
                            }
                            double newPrice =await OFunctions.GetLastPrice(form,dic[keyItemId].ToString(), itemunit);
                            dic[keyPrice] = newPrice;
                            try
                            {
                                // "0" is put before the quantity so a blank field parses as 0 and
                                // "5" as 5. If the total fails, the line keeps its new price and
                                // its old total.
                                dic[MyControl[0].txt_TotPrice.Name] = (await OFunctions.CalcTot(dic[keyItemId].ToString(),
                                    double.Parse("0" + dic[MyControl[0].txt_Quantity.Name].ToString()), newPrice,
                                    dic[MyControl[0].cmb_ShoesType.Name] == null ? "" : dic[MyControl[0].cmb_ShoesType.Name].ToString(),
                                    dic[MyControl[0].txt_Size.Name].ToString())).ToString();
                            }
                            catch { }
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }
                await loadCurrent();
                form.UpdateTAmount();
            }
        }

        /// <summary>
        /// A positive wheel delta scrolls up and any other value scrolls down. The handlers finish
        /// synchronously, so the scroll flag is cleared only after their work.
        /// </summary>
        async void Panel1_MouseWheel(object sender, MouseEventArgs e)
        {
            scroll = true;
            if (e.Delta > 0)
                Scroll_U_Click(null, null);
            else
                Scroll_D_Click(null, null);
            scroll = false;
        }
        /// <summary>
        /// Without EditPriceQnt every visible row is disabled. With it, rows without an item are
        /// disabled and filled rows keep only price, quantity and P_OpenProfile enabled. The state
        /// belongs to the row controls, not to lines, so it stays with a row when scrolling brings
        /// another line into it.
        /// </summary>
        public void DisableItems(bool EditPriceQnt = false)
        {
            foreach (var Itemcc in MyControl)
                if (EditPriceQnt)
                {
                    if (string.IsNullOrWhiteSpace(Itemcc.lbl_ItemId.Text))
                        Itemcc.Enabled = false;
                    else
                    {
                        foreach (Control item in Itemcc.PP.Controls)
                            if (item == Itemcc.txt_PriceVal || item == Itemcc.txt_Quantity || item == Itemcc.P_OpenProfile)
                                item.Enabled = true;
                            else
                                item.Enabled = false;
                    }
                }
                else
                    Itemcc.Enabled = false;
        }
        /// <summary>
        /// Stores the choices in the public choices field before showing the barcode for row z.
        /// </summary>
        public async Task ShowBarcode(int z, List<string> choice)
        {
            choices = choice;
            await SubItemAlmFunc.ShowBarcodeCompany(MyControl[z]);
        }
        /// <summary>
        /// Switches row z between its two sub-item layouts unless the form blocks editing in
        /// production. The price field can be edited only in the first layout, and the row's types
        /// are set up again for its item.
        /// </summary>
        public async Task SwitchGUISubItem(int z)
        {
            if (form.StopEditingInProduction)
                return;
            MyControl[z].SecondGUI = !MyControl[z].SecondGUI;
            MyControl[z].txt_PriceVal.Enabled = !MyControl[z].SecondGUI;
            await SubItemAlmFunc.SwitchGUISubItem(MyControl[z]);
            await MyControl[z].itemControlStyle.InitTypes(MyControl[z].lbl_ItemId.Text);
        }
        /// <summary>
        /// True for the bottom visible row, which is MyControl[5] with 6 rows; MyControl must hold
        /// at least NumofP2Records rows.
        /// </summary>
        public bool IsLastOne(ItemControl itemControl)
        {
            return itemControl == MyControl[NumofP2Records - 1];
        }

        internal async Task<bool> ClearControl(int mIdx)
        {
            // mIdx is treated as a line index. The view moves to the line if needed and that line
            // is cleared.
            ReCalcItemIdx(mIdx);
            int ActIdx = mIdx;
            if (ActIdx < 0)
                return false;
            // The line is replaced by the dictionary of a blank control rather than removed, so
            // later lines keep their positions and numbers.
            ItemControl onecontrol = new ItemControl(mIdx, form, new OrdersDet());
            this.listCtrls[ActIdx] = DataItemControl.GetControlsData(onecontrol, true);
            await loadCurrent();
            ScrollLastIdx = -1;
            return true;
        }
    }
}
