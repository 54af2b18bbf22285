/*
 * Fills an ItemControl's text boxes and combo boxes from the order detail it holds (OrderDet),
 * querying the item, its string and barcode through the form's DB24.cmd24 command and caching item
 * and item-type records in StaticVars dictionaries. LoadOrderData is the entry point: it resolves
 * the item, splits the notes, converts the price by the form's currency value, then runs the
 * unit-equivalent, bonus, date, serial, shoe-size and color loaders in a fixed order before
 * coloring the control. Most loaders read StaticVars.ItemIdType for the item id, and when the item
 * type lacks their feature they blank their fields and return. Several take an initialize flag
 * that picks defaults for a new line instead of the saved detail values. AddItemsTypes24RunTime
 * fills the ItemIdType cache from the database on demand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using SelveLor.Welcome.Globals;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Classes;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Global;
using MySql.Data.MySqlClient;

namespace SelveLor.Itqan2024.Controls
{
    public class LoadItemData
    {
        /// <summary>
        /// Populates the control from itemControl.OrderDet. StaticVars.ItemIdType must already hold
        /// the item's id, because LoadBonus and the later loaders index it directly and a missing
        /// key throws. When the detail has no item id, item becomes a new Items object, and that
        /// object's ItemId is then the key those loaders use.
        /// </summary>
        public static async Task LoadOrderData(ItemControl itemControl)
        {
            //load item data to setItemControl
            if (!string.IsNullOrWhiteSpace(itemControl.OrderDet.theItemId))
            {
                // The item is re-read from the database only when the control holds a different
                // item, so reloading the same line keeps the already loaded object.
                if (itemControl.item.ItemId != itemControl.OrderDet.theItemId)
                    itemControl.item = Classes.Items.retreiveItem(itemControl.OrderDet.theItemId, itemControl.form.DB24.cmd24);
                // Caches the item object under its id. An existing entry is kept, not replaced.
                if (!StaticVars.ItemIds.ContainsKey(itemControl.OrderDet.theItemId))
                    StaticVars.ItemIds.Add(itemControl.OrderDet.theItemId, itemControl.item);
                itemControl.txt_ItemString.Enabled = false;
                itemControl.txt_ItemString.Text = Classes.Items.retreiveItemString(itemControl.OrderDet.theItemId, itemControl.form.DB24.cmd24);
                // lbl_ItemId must be set here, before LoadUnitEquivalent, LoadDateItem and the
                // serial and color loaders run, because they read the id from this label rather
                // than from the item.
                itemControl.lbl_ItemId.Text = itemControl.OrderDet.theItemId;
                itemControl.txt_Barcode.Text = Classes.Items.retreiveItemBarcode(itemControl.OrderDet.theItemId, itemControl.form.DB24.cmd24);
                itemControl.txt_ItemString.Enabled = true;
            }
            else
            {
                itemControl.item = new Classes.Items();
            }
            //set notes details
            String[] spliter = itemControl.OrderDet.Note2.Split(GlobalVars.SEP);
            itemControl.txt_Note1.Text = itemControl.OrderDet.Note1;
            // Note2 stores two notes joined by GlobalVars.SEP. The first part goes to txt_Note2
            // and the second, if present, to txt_Note3, so a value with no separator leaves
            // txt_Note3 empty. Any parts after the second are dropped.
            itemControl.txt_Note2.Text = spliter[0];
            itemControl.txt_Note3.Text = spliter.Length > 1 ? spliter[1] : "";

            //set price and quantity details
            if (itemControl.OrderDet.InvCost != null && itemControl.OrderDet.InvCost != "0")
            {
                // A non-zero InvCost string replaces Price and is then reset to "0", so it is
                // applied only once per detail. Double.Parse throws on text that is not a number.
                itemControl.OrderDet.Price = Double.Parse(itemControl.OrderDet.InvCost);
                itemControl.OrderDet.InvCost = "0";
            }
            // Writes the converted price back into OrderDet.Price, which LoadBonus and
            // LoadUnitEquivalent read later. A CurrVal of 0 is treated as 1 to avoid dividing by
            // zero. For example, Price 150 with CurrVal 3 becomes 50.
            itemControl.OrderDet.Price = itemControl.OrderDet.Price / (itemControl.form.Crr.CurrVal == 0 ? 1 : itemControl.form.Crr.CurrVal);
            if (!StaticVars.EnableItemUnitEquivalent)
            {
                // Only the magnitude of the stored quantity is shown, never its sign.
                itemControl.txt_Quantity.Text = Math.Abs(itemControl.OrderDet.Quantity).ToString();
                itemControl.txt_PriceVal.Text = itemControl.OrderDet.Price.ToString();
            }
            else
                await LoadItemData.LoadUnitEquivalent(itemControl);

            if (itemControl.OrderDet.odetProfList.Count != 0) //round shapes
            {
                itemControl.odetAlm = OrdersDetProfiles.FromListProf(itemControl.OrderDet.odetProfList);
                itemControl.SecondGUI = (itemControl.odetAlm.FirstOrDefault(it => it.Price > 0) != null);
                // SecondGUI is true when any profile row has a positive price. In that mode the
                // quantity is shown as a total weight and the total price as weight times price,
                // e.g. quantity -12.5 at price 4 shows 12.5 and "50.0". Otherwise the weight is
                // the sum over rows of |Quantity| × Height × the sub-item weight, with one
                // database query per row.
                if (itemControl.SecondGUI)
                {
                    itemControl.txt_TotWeight.Text = Math.Abs(itemControl.OrderDet.Quantity).ToString();
                    itemControl.txt_TotPrice.Text = (Math.Abs(itemControl.OrderDet.Quantity) * itemControl.OrderDet.Price).ToString("0.0");
                }
                else
                    itemControl.txt_TotWeight.Text = itemControl.odetAlm.Sum(it => Math.Abs(it.Quantity) * it.Height * Classes.SubItem.retreiveWeight(it.SubItemId, itemControl.form.DB24.cmd24)).ToString("0.0");

                await OFunctions.isRoundAluminum(itemControl);
            }

            // The order matters. LoadBonus runs after the price and quantity boxes are filled and
            // overwrites them with bonus-adjusted values. LoadDateItem clears txt_Serial and the
            // serial lists for serial items before LoadSerialItem refills them. LoadShoesSizeItem
            // may overwrite txt_Quantity again from Col1.
            await LoadItemData.LoadBonus(itemControl, false);
            await LoadItemData.LoadDateItem(itemControl);
            await LoadItemData.LoadSerialItem(itemControl);
            await LoadItemData.LoadShoesSizeItem(itemControl);
            await LoadItemData.LoadShoesColorItem(itemControl);
            OFunctions.ColorItemControl(itemControl);
        }

        /// <summary>
        /// Bonus fields apply only when the item type's Bonus setting has the same enum name as the
        /// form's opType, or is Both. Otherwise the bonus box is blanked and nothing else changes.
        /// </summary>
        static async Task LoadBonus(ItemControl itemControl, bool initialize)
        {
            if (StaticVars.ItemIdType[itemControl.item.ItemId].Bonus.ToString() != itemControl.form.opType.ToString() && StaticVars.ItemIdType[itemControl.item.ItemId].Bonus != SelveLor.Global.Enums.Bonus.Both)
            {
                itemControl.txt_Bonus.Text = "";
                return;
            }

            if (!initialize)
            {
                // Col2 holds the bonus quantity, which is counted inside Quantity, so txt_Quantity
                // shows only the paid part: quantity 12 with bonus 2 shows 10.
                itemControl.txt_Bonus.Text = itemControl.OrderDet.Col2.ToString();
                itemControl.txt_Quantity.Text = (Math.Abs(itemControl.OrderDet.Quantity) - Math.Abs(itemControl.OrderDet.Col2)).ToString();
                // to calculate cost of gift
                double price = (itemControl.OrderDet.Price * Math.Abs(itemControl.OrderDet.Quantity)) / (Math.Abs(itemControl.OrderDet.Quantity)- Math.Abs(itemControl.OrderDet.Col2));
                // Spreads the line total over the paid units: price 10, quantity 12, bonus 2 gives
                // 10×12/10 = 12. When every unit is a bonus the divisor is 0, which yields NaN
                // (for 0/0) or positive infinity, and both are shown as 0.
                if (double.IsNaN(price) || price == double.PositiveInfinity)
                {
                    price = 0;
                }
                // The price was already divided by the rate earlier in LoadOrderData.
                itemControl.txt_PriceVal.Text = price.ToString();

            }
            else
            {
                // A new line starts with a bonus of zero.
                itemControl.txt_Bonus.Text = "0";
            }
        }

        /// <summary>
        /// Does nothing unless unit equivalents are enabled and lbl_ItemId is filled. It binds
        /// cmb_Unit to the item's equivalents. With initialize set, it picks a default unit from a
        /// text file and returns. Otherwise it selects the detail's UnitId and rescales price and
        /// quantity to that unit.
        /// </summary>
        public async static Task LoadUnitEquivalent(ItemControl itemControl, bool initialize = false)
        {
            if (!StaticVars.EnableItemUnitEquivalent) return;
            if (string.IsNullOrWhiteSpace(itemControl.lbl_ItemId.Text)) return;

            itemControl.cmb_Unit.Enabled = false;

            List<ItemUnitEquivalent> unitEquivalents = ItemUnitEquivalent.AllItemUnitEquiv(itemControl.lbl_ItemId.Text, "", itemControl.form.DB24.cmd24);
            itemControl.cmb_Unit.DataSource = unitEquivalents;


            await OFunctions.SetComboBoxVariables(itemControl, itemControl.cmb_Unit);
            itemControl.cmb_Unit.Enabled = true;

            if (initialize)
            {
                try
                {
                    // Buy and ReturnSell forms look for "<id>BuyDefEquivalent.txt" and other forms
                    // look for "<id>SellDefEquivalent.txt". Either falls back to
                    // "<id>DefEquivalent.txt". The path is relative to the working directory. The
                    // trimmed file text is matched against each trimmed ItemUnit. Any file error
                    // is swallowed, leaving no default chosen.
                    string BuyOrSellPath = $"UserFiles/TempFiles/{itemControl.lbl_ItemId.Text}" +
                       $"{(itemControl.form.opType == OpType.Buy || itemControl.form.opType == OpType.ReturnSell ? "Buy" : "Sell")}" +
                       "DefEquivalent.txt";

                    if (!System.IO.File.Exists(BuyOrSellPath))
                        BuyOrSellPath = $"UserFiles/TempFiles/{itemControl.lbl_ItemId.Text}" + "DefEquivalent.txt";

                    if (System.IO.File.Exists(BuyOrSellPath))
                    {
                        string content = System.IO.File.ReadAllText(BuyOrSellPath).Trim().ToString();
                        itemControl.cmb_Unit.SelectedItem = unitEquivalents.FirstOrDefault(it => it.ItemUnit.Trim() == content);
                    }
                }
                catch { }
                return;
            }

            ItemUnitEquivalent SelectedUnit = unitEquivalents.FirstOrDefault(it => it.Id == itemControl.OrderDet.UnitId);
            itemControl.cmb_Unit.SelectedItem = SelectedUnit;
            // When the saved UnitId is not among the item's units, the unit with Quantity 1 is
            // selected instead and an error message naming the item string and DetId is shown.
            if (itemControl.cmb_Unit.SelectedItem == null)
            {
                SelectedUnit = unitEquivalents.FirstOrDefault(it => it.Quantity == 1);
                itemControl.cmb_Unit.SelectedItem = SelectedUnit;
                Messages.ShowError(itemControl.form, $"الوحدة المكافئة المحددة غير موجودة بالصنف ({itemControl.txt_ItemString.Text}) سطر ({itemControl.OrderDet.DetId})", true);
            }

            // Builds a numeric format by replacing the first character of the Digits member name
            // with "N". For Digits.None the format stays empty, which gives the default ToString
            // output.
            string DgPrc = "", DgQnt = "";
            if (StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].Price != Digits.None)
                DgPrc = "N" + StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].Price.ToString().Substring(1);
            if (StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].Quantity != Digits.None)
                DgQnt = "N" + StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].Quantity.ToString().Substring(1);
            try
            {
                // The price is per base unit and the quantity is in base units, so price is
                // multiplied and quantity divided by the unit's Quantity: price 2 and quantity 24
                // with a 12-piece unit show 24 and 2. Any exception, such as SelectedUnit being
                // null, leaves both boxes unchanged.
                itemControl.txt_PriceVal.Text = (itemControl.OrderDet.Price * SelectedUnit.Quantity).ToString(DgPrc);
                itemControl.txt_Quantity.Text = (Math.Abs(itemControl.OrderDet.Quantity) / SelectedUnit.Quantity).ToString(DgQnt);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs only for items whose type has Size set to Size. The two shoe-type entries are added
        /// to cmb_ShoesType only once, when the combo is empty.
        /// </summary>
        public async static Task LoadShoesSizeItem(ItemControl itemControl, bool initialize = false)
        {
            if (StaticVars.ItemIdType[itemControl.item.ItemId].Size != Size.Size)
            {
                itemControl.txt_Size.Text = "";
                return;
            }
            if (itemControl.cmb_ShoesType.Items.Count == 0)
            {
                itemControl.cmb_ShoesType.Items.Add(Functions.getLangStr("Walnut"));
                itemControl.cmb_ShoesType.Items.Add(Functions.getLangStr("ShoesSet"));
            }

            if (initialize)
            {
                // prop1 has the form "sizes|quantities", each a comma list. With several sizes the
                // line is a set: quantity is 1, txt_Size shows the quantities and Tag keeps the
                // sizes, so "38,39,40|1,2,1" gives text "1,2,1" and Tag "38,39,40". With one size,
                // the text is that size. Without '|', nothing is loaded.
                if (itemControl.item.prop1.Contains('|'))
                {
                    try
                    {
                        itemControl.txt_Size.Tag = itemControl.item.prop1.Split('|')[0];
                        string[] Sizes = itemControl.txt_Size.Tag.ToString().Split(',');
                        string[] Quants = itemControl.item.prop1.Split('|')[1].Split(',');
                        if (Sizes.Length > 1)
                        {
                            itemControl.cmb_ShoesType.SelectedItem = Functions.getLangStr("ShoesSet");
                            itemControl.txt_Quantity.Text = "1";
                            itemControl.txt_Size.Text = "";
                            // Each quantity is appended with a trailing comma, and the final comma
                            // is cut off below.
                            for (int i = 0; i < Quants.Length; i++)
                                itemControl.txt_Size.Text += (Quants[i] + ",");
                            if (!string.IsNullOrWhiteSpace(itemControl.txt_Size.Text))
                                itemControl.txt_Size.Text = itemControl.txt_Size.Text.Substring(0, itemControl.txt_Size.Text.Length - 1);
                        }
                        else
                        {
                            itemControl.txt_Quantity.Text = "1";
                            if (Sizes.Length == 1)
                                itemControl.txt_Size.Text = Sizes[0];
                        }
                    }
                    catch { }
                }
            }
            else
            {
                // The part of OrderDet.Color before SEP is the shoe type; LoadShoesColorItem reads
                // the color after it. Set lines restore text and Tag from tQnts and tSize. Other
                // lines restore the single Size with an empty Tag. The quantity comes from the
                // magnitude of Col1.
                itemControl.cmb_ShoesType.SelectedItem = itemControl.OrderDet.Color.Split(GlobalVars.SEP)[0];
                if (itemControl.cmb_ShoesType.SelectedItem?.ToString() == Functions.getLangStr("ShoesSet"))
                {
                    itemControl.txt_Size.Text = itemControl.OrderDet.tQnts;
                    itemControl.txt_Size.Tag = itemControl.OrderDet.tSize;
                }
                else
                {
                    itemControl.txt_Size.Text = itemControl.OrderDet.Size;
                    itemControl.txt_Size.Tag = "";
                }
                itemControl.txt_Quantity.Text = Math.Abs(itemControl.OrderDet.Col1).ToString();
            }
            // A saved type that matches neither entry leaves SelectedIndex at -1, so the "Walnut"
            // entry is selected.
            if (itemControl.cmb_ShoesType.SelectedIndex == -1) itemControl.cmb_ShoesType.SelectedItem = Functions.getLangStr("Walnut");
        }

        /// <summary>
        /// Runs only for items whose type has Color set to Color. Otherwise the combo is unbound.
        /// </summary>
        public async static Task LoadShoesColorItem(ItemControl itemControl, bool initialize = false)
        {
            if (StaticVars.ItemIdType[itemControl.item.ItemId].Color != Color.Color)
            {
                itemControl.cmb_Color.DataSource = null;
                return;
            }

            // prop2 is split on '|': part 0 is the default color id, and part 1 is passed as the
            // ids that narrow the color list.
            string[] spliter = itemControl.item?.prop2.Split('|');
            string noteIds = "";
            noteIds = spliter.Length > 1 ? spliter[1] : "";
            // get the same type of color
            List<NotesTypes> listNotesType = NotesTypes.AllNotesTypes(false, "عرض الكل", noteIds, itemControl.lbl_ItemId.Text, true, itemControl.form.DB24.cmd24);
            // get all the list of colors
            if (listNotesType.Count == 0)
            {
                // When the narrowed list is empty, the full list is loaded and the default id is
                // cleared so the first color is chosen instead.
                spliter[0] = "";
                listNotesType = NotesTypes.AllNotesTypes(false, "عرض الكل", "", itemControl.lbl_ItemId.Text, true, itemControl.form.DB24.cmd24);
            }

            itemControl.cmb_Color.DataSource = listNotesType;

            await OFunctions.SetComboBoxVariables(itemControl, itemControl.cmb_Color);

            if (itemControl.cmb_Color.Items.Count == 0)
                return;
            if (initialize)
            {
                try
                {
                    // A default id that is not in the list makes FirstOrDefault return null, so
                    // the access throws. The exception is swallowed, leaving no color selected.
                    if (!string.IsNullOrWhiteSpace(spliter[0]))
                        itemControl.cmb_Color.SelectedValue = listNotesType.FirstOrDefault(it => it.NotesTypesID.ToString() == spliter[0]).NotesTypesString;
                    else
                        itemControl.cmb_Color.SelectedValue = listNotesType[0].NotesTypesString;
                }
                catch { }
                // For items without serials, a new color line starts at quantity 0.
                if (StaticVars.ItemIdType[itemControl.item.ItemId].Serial == SelveLor.Global.Enums.Serial.None)
                    itemControl.txt_Quantity.Text = 0.ToString();
            }
            else
            {
                try
                {
                    if (!string.IsNullOrWhiteSpace(itemControl.OrderDet.Color))
                    {
                        // The saved color is the part after SEP when the value contains SEP, else
                        // the whole value. For example, "Set" + SEP + "Red" yields "Red". An empty
                        // color part falls back to the default color chosen as above.
                        string typecolor = itemControl.OrderDet.Color;
                        if (itemControl.OrderDet.Color.Contains(GlobalVars.SEP))
                            typecolor = itemControl.OrderDet.Color.Split(GlobalVars.SEP)[1];
                        else typecolor = itemControl.OrderDet.Color;

                        // to setup default color if it not exists
                        if (string.IsNullOrWhiteSpace(typecolor))
                        {
                            try
                            {
                                if (!string.IsNullOrWhiteSpace(spliter[0]))
                                    itemControl.cmb_Color.SelectedValue = listNotesType.FirstOrDefault(it => it.NotesTypesID.ToString() == spliter[0]).NotesTypesString;
                                else
                                    itemControl.cmb_Color.SelectedValue = listNotesType[0].NotesTypesString;
                            }
                            catch { }
                        }
                        else
                            itemControl.cmb_Color.SelectedValue = typecolor;


                        // When the saved color is not in the list, SelectedValue stays null and a
                        // message naming the color, the item and DetId is shown.
                        if (itemControl.cmb_Color.SelectedValue == null)
                        {
                            Messages.Show(itemControl.form, $"اللون ({typecolor}) غير معرّف بالصنف ({itemControl.txt_ItemString.Text}) سطر ({itemControl.OrderDet.DetId})", true, true);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// For items without serials, the serial box is blanked and the invoice and order serial
        /// lists are emptied, both the current and the removed ones.
        /// </summary>
        public async static Task LoadSerialItem(ItemControl itemControl)
        {
            if (StaticVars.ItemIdType[itemControl.item.ItemId].Serial == SelveLor.Global.Enums.Serial.None)
            {
                itemControl.txt_Serial.Text = "";
                itemControl.ItemSerialList = new List<ItemSerialNew>();
                itemControl.RemovedItemSerialList = new List<ItemSerialNew>();
                itemControl.OrderItemSerialList.Clear();
                itemControl.OrderRemovedItemSerialList.Clear();
                return;
            }

            // Serials held in GlobalVars.serials under the line number take priority over the
            // database. The box shows the first line and Tag keeps the whole trimmed text.
            // L_Number must contain an integer, or int.Parse throws.
            if (GlobalVars.serials.ContainsKey(int.Parse(itemControl.L_Number.Text)))
            {
                itemControl.txt_Serial.Text = GlobalVars.serials[int.Parse(itemControl.L_Number.Text)].Trim().Split(new[] { Environment.NewLine }, StringSplitOptions.None)[0];
                itemControl.txt_Serial.Tag = GlobalVars.serials[int.Parse(itemControl.L_Number.Text)].Trim();
                return;
            }

            // A formType of 0 reads the invoice id; any other value reads the order id.
            long id = itemControl.form.formType == 0 ? itemControl.form.invoice.InvoiceId : itemControl.form.order.OrderId;

            List<ItemSerialNew> listInvSerials = new List<ItemSerialNew>();
            List<OrderItemSerial> listOrderSerials = new List<OrderItemSerial>();
            // Date-tracked serial items load serials with their dates. txt_Date takes the EndDate
            // of the first invoice serial. On order forms listInvSerials stays empty, so the date
            // becomes the current time.
            if (StaticVars.ItemIdType[itemControl.item.ItemId].IDate == SelveLor.Global.Enums.IDate.Date)
            {

                if (itemControl.form.formType == Global24.FormType.Invoice)
                    listInvSerials = ItemSerial.GetListSerialInvDetItemId(id, itemControl.OrderDet.DetId, itemControl.lbl_ItemId.Text);
                else
                    listOrderSerials = OrderItemSerial.GetItemserialAsListStringDate(id, itemControl.OrderDet.DetId.ToString(), itemControl.lbl_ItemId.Text, itemControl.form.DB24.cmd24);

                itemControl.txt_Date.Value = listInvSerials.Count > 0 ? listInvSerials[0].EndDate : DateTime.Now;
            }
            else
            {
                if (itemControl.form.formType == Global24.FormType.Invoice)
                    listInvSerials = ItemSerial.GetListSerialInvDetItemId(id, itemControl.OrderDet.DetId, itemControl.lbl_ItemId.Text);
                else
                    listOrderSerials = OrderItemSerial.GetListSerialInvDetItemId(id, itemControl.OrderDet.DetId.ToString(), itemControl.lbl_ItemId.Text, itemControl.form.DB24.cmd24);
            }

            // Order forms keep the loaded order serials, start an empty removed list and show the
            // first serial, or null when there is none.
            if (itemControl.form.formType == Global24.FormType.Order)
            {
                itemControl.OrderItemSerialList = listOrderSerials;
                itemControl.OrderRemovedItemSerialList = new List<OrderItemSerial>();
                itemControl.txt_Serial.Text = listOrderSerials.FirstOrDefault()?.SerialString;
            }
            else if (itemControl.form.formType == Global24.FormType.Invoice)
            {
                // When any serial of this invoice line appears in the sold list, the item box is
                // disabled, and the color and date combos are too when the type uses them. The
                // check stops at the first match. An empty list leaves the previous serial lists
                // in place.
                if (listInvSerials != null && listInvSerials.Count > 0)
                {
                    itemControl.ItemSerialList = listInvSerials;
                    itemControl.RemovedItemSerialList = new List<ItemSerialNew>();
                    itemControl.txt_Serial.Text = listInvSerials.First().SerialString;
                    List<string> listSoldSer = ItemSerialNew.ListSoldSerials(id.ToString(), itemControl.lbl_ItemId.Text, itemControl.OrderDet.DetId.ToString(), itemControl.form.DB24.cmd24);
                    foreach (string Dstr in listSoldSer)
                        if (!string.IsNullOrWhiteSpace(Dstr) && listInvSerials.FirstOrDefault(it => it.SerialString == Dstr) != null)
                        {
                            itemControl.txt_ItemString.Enabled = false;
                            if (StaticVars.ItemIdType[itemControl.item.ItemId].Color == SelveLor.Global.Enums.Color.Color)
                                itemControl.cmb_Color.Enabled = false;
                            if (StaticVars.ItemIdType[itemControl.item.ItemId].IDate == SelveLor.Global.Enums.IDate.Date)
                                itemControl.cmb_Date.Enabled = false;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Handles only date items without serials; serial date items are dated by LoadSerialItem
        /// instead. Buy and ReturnSell forms take a free date from SPCol7 via DateTime.Parse. Other
        /// forms choose from the available dates of the item.
        /// </summary>
        public async static Task LoadDateItem(ItemControl itemControl, bool initialize = false)
        {
            if (StaticVars.ItemIdType[itemControl.item.ItemId].IDate != SelveLor.Global.Enums.IDate.Date
                || StaticVars.ItemIdType[itemControl.item.ItemId].Serial != SelveLor.Global.Enums.Serial.None)
            {
                itemControl.cmb_Date.DataSource = null;
                itemControl.txt_Serial.Text = "";
                itemControl.ItemSerialList = new List<ItemSerialNew>();
                itemControl.RemovedItemSerialList = new List<ItemSerialNew>();
                return;
            }
            if (itemControl.form.opType == OpType.Buy || itemControl.form.opType == OpType.ReturnSell)
            {
                if (!initialize)
                    if (itemControl.OrderDet.SPCol7 != "")
                        itemControl.txt_Date.Value = DateTime.Parse(itemControl.OrderDet.SPCol7);
            }
            else
            {
                // Passes the current invoice id, or "" when there is no invoice or its id is 0, so
                // the query can treat the dates of this invoice differently.
                itemControl.cmb_Date.DataSource = ItemDate.GetAvailableItemDate(itemControl.lbl_ItemId.Text,
                    (itemControl.form.invoice == null || itemControl.form.invoice.InvoiceId == 0 ? "" : itemControl.form.invoice.InvoiceId.ToString()),
                    itemControl.form.DB24.cmd24);

                await OFunctions.SetComboBoxVariables(itemControl, itemControl.cmb_Date);
                // A new line selects the "Val" of the first available date row. A saved line
                // selects SPCol7 when it is not empty.
                if (initialize)
                {
                    DataTable dt = (DataTable)itemControl.cmb_Date.DataSource;
                    if (dt != null && dt.Rows.Count > 0)
                        itemControl.cmb_Date.SelectedValue = dt.Rows[0]["Val"].ToString();
                }
                else
                    if (itemControl.OrderDet.SPCol7 != "")
                    itemControl.cmb_Date.SelectedValue = itemControl.OrderDet.SPCol7;
            }
        }

        /// <summary>
        /// Returns null for a blank id. Otherwise it returns the cached item type, or reads the
        /// item's type id and then the type record with two queries and caches the result under
        /// ItemId.
        /// </summary>
        public async static Task<ItemsTypes24> AddItemsTypes24RunTime(string ItemId, MySqlCommand cmd1)
        {
            if (string.IsNullOrWhiteSpace(ItemId))
                return null;

            ItemsTypes24 itemtype;
            if (!StaticVars.ItemIdType.ContainsKey(ItemId))
            {
                string itemtypeId = Classes.Items.retreiveItemType(ItemId, cmd1);
                itemtype = ItemsTypes24.retreiveItemsType(itemtypeId, cmd1);
                StaticVars.ItemIdType.Add(ItemId, itemtype);
            }
            else
                itemtype = StaticVars.ItemIdType[ItemId];

            return itemtype;
        }
    }
}
