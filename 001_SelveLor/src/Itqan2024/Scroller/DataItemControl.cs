/*
 * Moves each row of a scrolling item grid between its live ItemControl and a per-row dictionary.
 * GetControlsData captures a row's controls, serial lists and sub-item details into a dictionary.
 * LoadControlsData writes such a dictionary back into a reused ItemControl, and ClearAll blanks
 * one instead; both pause the row's searcher and hold Loaded false while they work. SetOrdersDets
 * refreshes stored dictionaries from saved order lines, and LoadSerialsFromOrdertoInvoice turns
 * stored order serials into invoice serials and checks their quantities. Both then reload the
 * visible rows. The dictionaries in the scroller's listCtrls are the shared state, so key names
 * such as "Serials", "OSerials", "alm" and "gath" must match between writer and readers.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Controls;
using SelveLor.Itqan2024.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Scroller;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.Scroller
{
    public class DataItemControl
    {
        /// <summary>
        /// Stops at the first failing row, shows an error and returns false without reloading, so
        /// rows handled before the failure already have their "Serials" entry replaced. The
        /// dictionary keys for item id and quantity come from the first visible control's names,
        /// because GetControlsData stores values under control names; MyControl must therefore hold
        /// at least one control.
        /// </summary>
        public static async Task<bool> LoadSerialsFromOrdertoInvoice(Orders24 form)
        {
            string keyItemId = form.ItemVScroll.MyControl[0].lbl_ItemId.Name;
            string keyQuantity = form.ItemVScroll.MyControl[0].txt_Quantity.Name;
            // Walks every stored row, not only the rows currently shown.
            foreach (Dictionary<string, object>? Dic in form.ItemVScroll.listCtrls)
            {
                // Skip blank rows
                if (Dic[keyItemId].ToString().Length == 0)
                    continue;

                // Get the Inv Serials if found
                List<ItemSerialNew> InvSerialList = Dic.ContainsKey("Serials") ? (List<ItemSerialNew>)Dic["Serials"] : new List<ItemSerialNew>();
                List<ItemSerialNew> InvSerialRemoved = Dic.ContainsKey("SerialsRemoved") ? (List<ItemSerialNew>)Dic["SerialsRemoved"] : new List<ItemSerialNew>();
                List<OrderItemSerial> OrderSerialList = Dic.ContainsKey("OSerials") ? (List<OrderItemSerial>)Dic["OSerials"] : new List<OrderItemSerial>();
                List<OrderItemSerial> OrderSerialRemoved = Dic.ContainsKey("OSerialsRemoved") ? (List<OrderItemSerial>)Dic["OSerialsRemoved"] : new List<OrderItemSerial>();

                // With a non-zero opType the invoice list is rebuilt from stock: each order serial
                // is looked up for its available quantity. Because the list is cast straight out
                // of the dictionary, Clear empties the stored "Serials" list itself.
                if (form.opType != 0)
                {
                    InvSerialList.Clear();
                    foreach (OrderItemSerial oserial in OrderSerialList)
                    {
                        ItemSerialNew? serial = ItemSerialNew.GetAvailableQuantityFromSerial(oserial.ItemId, oserial.SerialString, form.opType, "", "0", form.DB24.cmd24);
                        if (serial == null)
                        {
                            BeautifulDialog.ShowError("خطأ", "لا يوجد كميات كافية");
                            return false;
                        }
                        // Absolute values are compared, so the sign of either quantity is ignored;
                        // for example an order serial of -3 against an available 2 fails, while -2
                        // against 2 passes.
                        if (Math.Abs(oserial.Quantity) > Math.Abs(serial.Quantity))
                        {
                            BeautifulDialog.ShowError("خطأ", "الكمية المطلوبة أكبر من الموجودة");
                            return false;
                        }
                        // The stock record takes the order's signed quantity, so the invoice
                        // carries what was ordered rather than what is available.
                        serial.Quantity = oserial.Quantity;
                        InvSerialList.Add(serial);
                    }
                }
                else
                    InvSerialList = ItemSerialNew.OrderSerialFromInvoiceSerial(OrderSerialList);

                // Only serial-tracked items are checked. The item id must be present in
                // StaticVars.ItemIdType for the lookup.
                if (StaticVars.ItemIdType[Dic[keyItemId].ToString()].Serial != Enums.Serial.NoSerial)
                {
                    if (InvSerialList == null || InvSerialList.Count == 0)
                    {
                        BeautifulDialog.ShowError("خطأ", "أدخل السيريالات المطلوبة");
                        return false;
                    }
                    // The row's quantity text must parse as a number here, or double.Parse throws.
                    double quantity = double.Parse(Dic[keyQuantity].ToString());
                    // Serial quantities must add up to the row quantity, again ignoring sign:
                    // serials of 2 and 3 sum to 5 and match a row quantity of -5. The comparison
                    // is an exact double equality.
                    if (Math.Abs(InvSerialList.Sum(s => s.Quantity)) != Math.Abs(quantity))
                    {
                        BeautifulDialog.ShowError("خطأ", "الكمية غير متطابقة مع عدد السيريالات");
                        return false;
                    }
                }
                // The rebuilt list is stored for every non-blank row, serial-tracked or not.
                Dic["Serials"] = InvSerialList;
            }
            // Reloads the visible controls so they show the new serial lists.
            await form.ItemVScroll.loadCurrent();
            return true;
        }

        /// <summary>
        /// Builds the snapshot that LoadControlsData later reads back: text, combo and date values
        /// are stored under each control's Name, with extra keys suffixed "Enable", "DataSource"
        /// and "tag". CopyDet is passed on to the aluminium and gathering list builders.
        /// </summary>
        public static Dictionary<string, object> GetControlsData(ItemControl itemControl, bool CopyDet = true)
        {
            // Get the present info of the control ...
            Dictionary<string, object> Dic = new Dictionary<string, object>();

            // Read the row of textboxes and combos first
            foreach (Control mycontrol in itemControl.PP.Controls)
            {
                // Controls named with "L_" are not stored by value; only L_Number contributes, as
                // an encoded "Status".
                if (mycontrol.Name.StartsWith("L_"))
                {
                    if (mycontrol == itemControl.L_Number)
                    {
                        // Back color becomes a status letter: Green gives "G", Red gives "R", and
                        // any other color gives "B".
                        Dic.Add("Status", (mycontrol.BackColor == Color.Green ? "G" : mycontrol.BackColor == Color.Red ? "R" : "B"));
                        // Magenta overrides that with "M". When the row's OrderDet status contains
                        // the separator, the part after it is kept, giving "M" + SEP + suffix;
                        // LoadControlsData decodes this same form.
                        if (mycontrol.BackColor == Color.Magenta)
                        {
                            string status = "M";
                            if (itemControl.OrderDet.Status.Contains(GlobalVars.SEP))
                                status = "M" + GlobalVars.SEP + itemControl.OrderDet.Status.Split(GlobalVars.SEP)[1];
                            Dic["Status"] = status;
                        }
                    }
                    continue;
                }

                if (mycontrol is TextBox || mycontrol is Label)
                {
                    // The item-string box also records whether it should be editable: true when it
                    // is empty or currently enabled.
                    if (mycontrol == itemControl.txt_ItemString)
                        Dic.Add(itemControl.txt_ItemString.Name + "Enable", itemControl.txt_ItemString.Text.Length == 0 || mycontrol.Enabled);
                    Dic.Add(mycontrol.Name, mycontrol.Text);
                }
                if (mycontrol is ComboBox)
                {
                    ComboBox box = (ComboBox)mycontrol;
                    // SelectedValue is preferred; SelectedItem is the fallback when no value is
                    // selected.
                    if (box.SelectedValue != null)
                        Dic.Add(mycontrol.Name, box.SelectedValue);
                    else
                        Dic.Add(mycontrol.Name, box.SelectedItem);
                    // The data source is kept so LoadControlsData can rebind the combo before
                    // restoring its selection.
                    Dic.Add(mycontrol.Name + "DataSource", box.DataSource);
                }
                if (mycontrol is DateTimePicker)
                {
                    DateTimePicker date = (DateTimePicker)mycontrol;
                    Dic.Add(mycontrol.Name, date.Value);
                }

                // Keep the value of aluminium/shoes lengths
                if (mycontrol == itemControl.txt_Size)
                    Dic.Add(mycontrol.Name + "tag", mycontrol.Tag);
            }

            // You will deal with the listserial differently
            List<ItemSerialNew> CopySerialList = Functions.CopyObject(itemControl.ItemSerialList);
            List<ItemSerialNew> CopyRemovedSerialList = Functions.CopyObject(itemControl.RemovedItemSerialList);

            if (Dic.ContainsKey("Serials"))
                Dic["Serials"] = CopySerialList;
            else
                Dic.Add("Serials", CopySerialList);

            if (Dic.ContainsKey("SerialsRemoved"))
                Dic["SerialsRemoved"] = CopyRemovedSerialList;
            else
                Dic.Add("SerialsRemoved", CopyRemovedSerialList);

            List<OrderItemSerial> CopyOrderSerialList = Functions.CopyObject(itemControl.OrderItemSerialList);
            List<OrderItemSerial> CopyOrderRemovedSerialList = Functions.CopyObject(itemControl.OrderRemovedItemSerialList);

            if (Dic.ContainsKey("OSerials"))
                Dic["OSerials"] = CopyOrderSerialList;
            else
                Dic.Add("OSerials", CopyOrderSerialList);

            if (Dic.ContainsKey("OSerialsRemoved"))
                Dic["OSerialsRemoved"] = CopyOrderRemovedSerialList;
            else
                Dic.Add("OSerialsRemoved", CopyOrderRemovedSerialList);

            // Copy the aluminium and subitem dets
            if (itemControl.odetAlm.Count != 0 && StaticVars.ItemIdType[itemControl.item.ItemId].SubItem == Enums.SubItem.Aluminium)
            {
                List<OrdersDetProfiles> odetAlmTemp = OrdersDetProfiles.FromListProf(itemControl.odetAlm, CopyDet);
                if (Dic.ContainsKey("alm"))
                    Dic["alm"] = odetAlmTemp;
                else
                    Dic.Add("alm", odetAlmTemp);
            }
            // Likewise, "gath" is written only for Gathering items that have sub-item lines.
            if (itemControl.odetSubItem.Count != 0 && StaticVars.ItemIdType[itemControl.item.ItemId].SubItem == Enums.SubItem.Gathering)
            {
                List<OrdersDet> odetSubItemtemp = OrdersDet.getFromListOrderDet(itemControl.odetSubItem, CopyDet);
                if (Dic.ContainsKey("gath"))
                    Dic["gath"] = odetSubItemtemp;
                else
                    Dic.Add("gath", odetSubItemtemp);
            }

            // For deleted rows
            Dic.Add("PPBackClr", itemControl.PP.BackColor);
            // Offer flag, restored by LoadControlsData only when it is the boolean true.
            Dic.Add("Offer", itemControl.IsOffer);

            return Dic;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it and control returns to them at the first
        /// await; Loaded stays false until the end. Every TextBox, Label and ComboBox must have its
        /// keys in Dic, or the indexer throws.
        /// </summary>
        public static async void LoadControlsData(ItemControl itemControl, Dictionary<string, object> Dic, int idx, bool CopyDet = true)
        {
            itemControl.Loaded = false;

            // to pause events ...
            itemControl.MySearcher.DisposeORInitCtrl(true);

            // Load the L_Number Back Color ...
            await itemControl.itemControlStyle.InitColorANumber(idx);

            // Text-box handlers are removed so that filling in values does not fire edit logic.
            ControlsStyle.RemoveEventTextBoxes(itemControl.PP);

            // Set the text in the Controls
            itemControl.OrderDet = new OrdersDet();
            bool PrevEnable = true;
            // Controls are filled in TabIndex order, so earlier fields are set before later ones
            // that may depend on them.
            foreach (Control myControl in itemControl.PP.Controls.Cast<Control>().OrderBy(c => c.TabIndex))
            {
                if (myControl.Name.StartsWith("L_"))
                {
                    // L_Number ...
                    if (myControl == itemControl.L_Number)
                    {
                        // Applies the status color. For an "M" status carrying a separator, the
                        // suffix is copied into the fresh OrderDet, the reverse of the encoding in
                        // GetControlsData.
                        string Status = Dic["Status"].ToString();
                        itemControl.itemControlStyle.LNumberBackColor(Status);
                        if (Status.StartsWith("M") && Status.Contains(GlobalVars.SEP))
                            itemControl.OrderDet.Status = "M" + GlobalVars.SEP + Status.Split(GlobalVars.SEP)[1];
                    }
                    continue;
                }

                // Each control is disabled while its value is set, then given back its earlier
                // enabled state. For the item-string box, that state is taken from the stored
                // "Enable" flag unless the box is still empty.
                PrevEnable = myControl.Enabled;
                if (myControl == itemControl.txt_ItemString)
                    PrevEnable = itemControl.txt_ItemString.Text.Length == 0 || (bool)Dic[itemControl.txt_ItemString.Name + "Enable"];
                myControl.Enabled = false;

                if (myControl is TextBox || myControl is Label)
                {
                    myControl.Text = Dic[myControl.Name].ToString();
                }
                else if (myControl is ComboBox)
                {
                    ComboBox box = (ComboBox)myControl;
                    // The combo is rebound and configured before any selection is applied, because
                    // selection depends on the new items.
                    box.DataSource = Dic[myControl.Name + "DataSource"];
                    await OFunctions.SetComboBoxVariables(itemControl, box);

                    // The selected value ...
                    object selected = Dic[myControl.Name];
                    
                    if (selected != null)
                    {
                        // The unit is matched by Id rather than by object, since the stored unit
                        // need not be the same instance as any item in the rebound list.
                        if (box == itemControl.cmb_Unit) // Safe way to load cmb
                        {
                            long idunit = ((ItemUnitEquivalent)selected).Id;
                            foreach (object obj in box.Items)
                                if (((ItemUnitEquivalent)obj).Id == idunit)
                                {
                                    box.SelectedItem = obj;
                                    break;
                                }
                        }
                        else if (myControl == itemControl.cmb_ShoesType) // Show it if selected
                            box.SelectedItem = selected;
                        else
                            box.SelectedValue = selected;
                    }
                }
                else if (myControl is DateTimePicker)
                {
                    DateTimePicker date = (DateTimePicker)myControl;
                    date.Value = (DateTime)Dic[myControl.Name];
                }

                // Keep the value of aluminium/shoes lengths
                if (myControl == itemControl.txt_Size)
                    myControl.Tag = Dic[myControl.Name + "tag"].ToString();

                myControl.Enabled = PrevEnable;
            }

            // An empty item id leaves the row as a blank item with default types and no number
            // menu.
            if (string.IsNullOrWhiteSpace(itemControl.lbl_ItemId.Text))
            {
                itemControl.item = new Classes.Items();
                await itemControl.itemControlStyle.InitTypes();
                itemControl.LNumMenu.RemoveMenu();
            }
            else
            {
                // The item is resolved only when it differs from the one already on the control.
                // It is served from the StaticVars.ItemIds cache, or loaded from the database and
                // then cached.
                if (itemControl.item.ItemId != itemControl.lbl_ItemId.Text)
                {
                    // If it doesn't exists, retrieve it from DB and keep it in the DIC
                    if (!StaticVars.ItemIds.ContainsKey(itemControl.lbl_ItemId.Text))
                    {
                        itemControl.item = Classes.Items.retreiveItem(itemControl.lbl_ItemId.Text, itemControl.form.DB24.cmd24);
                        if (itemControl.item == null)
                        {
                            // An unknown id shows an error and clears the row through ClearAll,
                            // which resets Loaded and the searcher itself; the method then returns
                            // before any serial or sub-item restore.
                            Global24.Messages.ShowError(itemControl.form, $"أرقام بعض الأصناف غير موجودة ({itemControl.lbl_ItemId.Text})");
                            itemControl.item = new Classes.Items();
                            ClearAll(itemControl, int.Parse(itemControl.L_Number.Text));
                            return;
                        }
                        StaticVars.ItemIds.Add(itemControl.lbl_ItemId.Text, itemControl.item);
                    }
                    else
                    {
                        itemControl.item = StaticVars.ItemIds[itemControl.lbl_ItemId.Text];
                    }
                }
                await itemControl.itemControlStyle.InitTypes(itemControl.lbl_ItemId.Text);
                await itemControl.LNumMenu.CreateMenu();
            }

            //Serial
            itemControl.ItemSerialList.Clear();
            // Serial lists are cleared first and refilled only for serial-tracked items whose
            // dictionary has the key. Refilling uses copies, so later edits on the control do not
            // write into the stored lists.
            if (StaticVars.ItemIdType[itemControl.item.ItemId].Serial != Enums.Serial.NoSerial && Dic.ContainsKey("Serials"))
            {
                var serials = (List<ItemSerialNew>)Dic["Serials"];
                itemControl.ItemSerialList = Functions.CopyObject(serials);
            }
            itemControl.RemovedItemSerialList.Clear();
            if (StaticVars.ItemIdType[itemControl.item.ItemId].Serial != Enums.Serial.NoSerial && Dic.ContainsKey("SerialsRemoved"))
            {
                var SerialRemoved = (List<ItemSerialNew>)Dic["SerialsRemoved"];
                itemControl.RemovedItemSerialList = Functions.CopyObject(SerialRemoved);
            }

            // in case of existing Order Serials
            itemControl.OrderItemSerialList.Clear();
            if (StaticVars.ItemIdType[itemControl.item.ItemId].Serial != Enums.Serial.NoSerial && Dic.ContainsKey("OSerials"))
            {
                var serials = (List<OrderItemSerial>)Dic["OSerials"];
                itemControl.OrderItemSerialList = Functions.CopyObject(serials);
            }
            itemControl.OrderRemovedItemSerialList.Clear();
            if (StaticVars.ItemIdType[itemControl.item.ItemId].Serial != Enums.Serial.NoSerial && Dic.ContainsKey("OSerialsRemoved"))
            {
                var SerialRemoved = (List<OrderItemSerial>)Dic["OSerialsRemoved"];
                itemControl.OrderRemovedItemSerialList = Functions.CopyObject(SerialRemoved);
            }


            // Aluminium :
            itemControl.odetAlm.Clear();
            // Aluminium details are loaded from a rebuilt profile list.
            if (StaticVars.ItemIdType[itemControl.item.ItemId].SubItem == Enums.SubItem.Aluminium && Dic.ContainsKey("alm"))
            {
                await Controls.SubItemAlmFolder.SubItemAlmFunc.LoadSubItemsAlm(itemControl, OrdersDetProfiles.FromListProf((List<OrdersDetProfiles>)Dic["alm"], CopyDet));
                
                // If the total-weight text parses to zero, it is recomputed as the sum of quantity
                // × height × sub-item weight and shown with one decimal. For example, 2 pieces of
                // height 3 at weight 1.5 give "9.0". Text that does not parse is left as it is.
                if (double.TryParse(itemControl.txt_TotWeight.Text, out double res) && res == 0)
                    itemControl.txt_TotWeight.Text = itemControl.odetAlm.Sum(it => it.Quantity * it.Height * Classes.SubItem.retreiveWeight(it.SubItemId, itemControl.form.DB24.cmd24)).ToString("0.0");

                await OFunctions.isRoundAluminum(itemControl);
            }

            // SubItem :
            itemControl.odetSubItem.Clear();
            if (StaticVars.ItemIdType[itemControl.item.ItemId].SubItem == Enums.SubItem.Gathering && Dic.ContainsKey("gath"))
                await Controls.SubItemFolder.SubItemFunc.LoadSubItems(itemControl, OrdersDet.getFromListOrderDet((List<OrdersDet>)Dic["gath"], CopyDet));


            // A missing or null color is filled in with the panel's current color, so later
            // snapshots carry the key.
            if (Dic.ContainsKey("PPBackClr") && Dic["PPBackClr"] != null)
                itemControl.PP.BackColor = (Color)Dic["PPBackClr"];
            else
                Dic["PPBackClr"] = itemControl.PP.BackColor;

            // Offer
            itemControl.IsOffer = false;
            // IsOffer becomes true only when the stored value is the boolean true; anything else
            // leaves it false.
            if (Dic.ContainsKey("Offer") && Dic["Offer"] is bool offer && offer)
                itemControl.IsOffer = (bool)Dic["Offer"];

            // remove dispose ...
            itemControl.MySearcher.DisposeORInitCtrl(false);

            itemControl.Loaded = true;
        }
        
        /// <summary>
        /// Also async void. When KeepNameSearcher is set, the item-search text box is skipped and
        /// keeps whatever was typed in it.
        /// </summary>
        public static async void ClearAll(ItemControl itemControl, int idx, bool KeepNameSearcher = false)
        {
            itemControl.Loaded = false;

            // to pause events ...
            itemControl.MySearcher.DisposeORInitCtrl(true);

            // Load the L_Number Back Color ...
            await itemControl.itemControlStyle.InitColorANumber(idx);

            // Resets item types to the default, as for a row with no item.
            await itemControl.itemControlStyle.InitTypes();

            // Set the text in the Controls
            itemControl.odetAlm.Clear();
            bool PrevEnable = false;
            foreach (Control myControl in itemControl.PP.Controls)
            {
                if (myControl.Name.StartsWith("L_") || (KeepNameSearcher && myControl == itemControl.txt_ItemString)) // just loading L_Number ...
                {
                    // L_Number ...
                    if (myControl == itemControl.L_Number)
                        itemControl.itemControlStyle.LNumberBackColor("B");
                    continue;
                }

                PrevEnable = myControl.Enabled;
                // The item-search box stays enabled if it is empty or was already enabled.
                if (myControl == itemControl.txt_ItemString)
                    PrevEnable = itemControl.txt_ItemString.Text.Length == 0 || myControl.Enabled;
                myControl.Enabled = false;

                if (myControl is TextBox || myControl is Label)
                {
                    myControl.Text = "";
                }
                else if (myControl is ComboBox)
                {
                    // Exceptions from resetting a combo are swallowed, so a failure on one combo
                    // does not stop the rest of the row from clearing.
                    try
                    {
                        ComboBox box = (ComboBox)myControl;
                        if (box.Items.Count > 0)
                        {
                            // Shoes type and unit drop back to their first entry, other combos
                            // lose their selection, and every combo is then unbound.
                            if (myControl == itemControl.cmb_ShoesType || myControl == itemControl.cmb_Unit)
                                ((ComboBox)myControl).SelectedIndex = 0;
                            else
                                ((ComboBox)myControl).SelectedValue = null;
                        }
                        ((ComboBox)myControl).DataSource = null;
                    }
                    catch { }
                }
                else if (myControl is DateTimePicker)
                {
                    DateTimePicker date = (DateTimePicker)myControl;
                    date.Value = DateTime.Now;
                }

                // Keep the value of aluminium/shoes lengths
                if (myControl == itemControl.txt_Serial || myControl == itemControl.txt_Size)
                    myControl.Tag = "";

                myControl.Enabled = PrevEnable;
            }

            itemControl.MySearcher.DisposeORInitCtrl(false);

            itemControl.Loaded = true;
        }

        /// <summary>
        /// Before pairing, duplicates are removed from listorderdet, and the gathering sub-lines
        /// are grouped into a map keyed by each line's Col4. Line i is then paired with stored row
        /// i, so listCtrls must have at least as many entries as the reduced list.
        /// </summary>
        public static async Task SetOrdersDets(VerticalNewScroller scroller, List<OrdersDet> listorderdet)
        {
            StaticVars.LogStage(scroller.form, "Start ", "SetOrdersDets");
            await scroller.RemoveDuplicates(listorderdet);
            Dictionary<long, List<OrdersDet>> DicIndexList = await VerticalNewScroller.RemoveDuplicatesGath(scroller.form, listorderdet);
            for (int i = 0; i < listorderdet.Count; i++)
            {
                Dictionary<string, object>? dic = scroller.listCtrls[i];
                OrdersDet odet = listorderdet[i];

                // Only rows that already carry aluminium details get a fresh profile list built
                // from the saved line.
                if (dic.ContainsKey("alm"))
                {
                    // Clear Details
                    dic["alm"] = OrdersDetProfiles.FromListProf(odet.odetProfList, true);
                }

                // Gathering lines are replaced only when the map holds an entry for this line's
                // Col4, which is cast to int for the lookup.
                if (dic.ContainsKey("gath") && DicIndexList.ContainsKey((int)listorderdet[i].Col4))
                {
                    dic["gath"] = DicIndexList[(int)listorderdet[i].Col4];
                }

                // When editing an invoice, serials are reloaded for this saved line and the
                // removed list starts empty, discarding any unsaved removals.
                if (scroller.form.formType == Global24.FormType.Invoice && scroller.form.ProcessType == ProcessType.Edit && dic.ContainsKey("Serials"))
                {
                    dic["Serials"] = ItemSerial.GetListSerialInvDetItemId(odet.theOrderId, odet.DetId, odet.theItemId);
                    dic["SerialsRemoved"] = new List<ItemSerialNew>();
                }
                // When editing an order, the order serials are reloaded from the database in the
                // same way.
                if (scroller.form.formType == Global24.FormType.Order && scroller.form.ProcessType == ProcessType.Edit && dic.ContainsKey("OSerials"))
                {
                    dic["OSerials"] = OrderItemSerial.GetListSerialInvDetItemId(odet.theOrderId, odet.DetId.ToString(), odet.theItemId, scroller.form.DB24.cmd24);
                    dic["OSerialsRemoved"] = new List<OrderItemSerial>();
                }
            }

            // Redraws the visible rows from the updated dictionaries.
            await scroller.loadCurrent();
            StaticVars.LogStage(scroller.form, "End ", "SetOrdersDets");
        }
    }
}
