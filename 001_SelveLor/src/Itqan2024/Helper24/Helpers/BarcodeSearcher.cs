/*
 * Static helpers for an Orders24 form that turn keystrokes, a resolved barcode item id, or a
 * pasted list of serials into rows of form.ItemVScroll. EditQuantity changes the quantity of the
 * last touched row by one using the Add and Subtract keys. lblBarCodeItemId_TextChanged builds a
 * unit, size and color from the scanned text and inserts one unit of the item. OpenSearchPanel
 * looks up each serial and inserts the matches. The last two share barcode state on the form
 * (LastString, txt_Barcode, lbl_Barcode, lblBarCodeItemId) and clear it when they finish, so the
 * next scan starts empty.
 */
using SelveLor.Classes;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Helper24;
using SelveLor.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.Helper24.Helpers
{
    public class BarcodeSearcher
    {
        public static async Task EditQuantity(Orders24 form , KeyEventArgs e)
        {
            // Marks the key as consumed so the focused control does not also receive the plus or
            // minus keystroke.
            e.Handled = e.SuppressKeyPress = true;
            // A negative ScrollLastIdx means no row is current, so there is nothing to edit.
            if (form.ItemVScroll.ScrollLastIdx < 0) return;

            // Only Subtract gives -1; any other key, including Add, gives +1, and this delta is
            // passed to AddItem or FindInsert.
            double Quant = e.KeyCode == Keys.Subtract ? -1 : 1;
            // Dic holds the current row's values keyed by the control names of the template
            // control MyControl[0].
            var Dic = form.ItemVScroll.listCtrls[form.ItemVScroll.ScrollLastIdx];


            string ItemId = Dic[form.ItemVScroll.MyControl[0].lbl_ItemId.Name].ToString();
            string unit = ""; 
            // The unit is read only when unit equivalents are enabled; otherwise it stays empty.
            if (StaticVars.EnableItemUnitEquivalent)
            {
                if (Dic[form.ItemVScroll.MyControl[0].cmb_Unit.Name] != null)
                {
                    var SelectedUnit = (ItemUnitEquivalent)Dic[form.ItemVScroll.MyControl[0].cmb_Unit.Name];

                    if (SelectedUnit != null) unit = SelectedUnit.ItemUnit;

                }
            }
            if (e.KeyCode == Keys.Subtract)
            {
                // A quantity that does not parse, or is zero, aborts. A quantity of exactly 1
                // clears the row instead of going to zero: a row at 1 is removed, while a row at 2
                // goes on to AddItem with -1.
                if (!double.TryParse(Dic[form.ItemVScroll.MyControl[0].txt_Quantity.Name].ToString(), out var ExistQuantity)) return;
                if (ExistQuantity == 0) return;
                if (ExistQuantity == 1)
                {
                    await form.ItemVScroll.ClearControl(form.ItemVScroll.ScrollLastIdx);
                    
                    return;
                }
            }

            // When adding, rows whose Offer flag is true go through FindInsert by item id instead
            // of AddItem at the current index.
            if (e.KeyCode == Keys.Add && Dic.ContainsKey("Offer") && Dic["Offer"] is bool && (bool)Dic["Offer"]==true )
            {
                 await form.ItemVScroll.FindInsert(ItemId, unit, "", "", "", true, Quant);
            }

            else await form.ItemVScroll.AddItem(ItemId, form.ItemVScroll.ScrollLastIdx, unit, "", "", "", true, Quant);


        }
        public static async Task lblBarCodeItemId_TextChanged(Orders24 form)
        {

            // Blank text returns at once, so the clearing at the end of this method leaves nothing
            // to process.
            if (string.IsNullOrWhiteSpace(form.lblBarCodeItemId.Text)) return;
           
                try
                {
                    string unit = "";
                    var ItemString = form.txt_Barcode.Text;
                    var ItemId = form.lblBarCodeItemId.Text;
                    if (StaticVars.EnableItemUnitEquivalent)
                    {
                        if ( form.txt_Barcode.Tag != null)
                        {
                            // A set Tag is split at its last space: the text before it becomes
                            // ItemString and the word after it becomes the unit, so "Blue Shirt
                            // Box" gives "Blue Shirt" and "Box". A Tag with no space throws, and
                            // the catch below skips the insert.
                            ItemString = form.txt_Barcode.Tag.ToString().Substring(0, form.txt_Barcode.Tag.ToString().Trim().LastIndexOf(' '));
                            unit= form.txt_Barcode.Tag.ToString().Substring(form.txt_Barcode.Tag.ToString().Trim().LastIndexOf(' ') + 1);
                      
                        }
                        else
                        {

                            // Without a Tag, the unit falls back to a localized string.
                            unit = SelveLor.Global.Functions.getLangStr("Segment");
                        }
                    }

                    string Size = "", Color = "";
                    // The item type is read from the database once per item id and cached in
                    // StaticVars.ItemIdType.
                    if (!StaticVars.ItemIdType.ContainsKey(ItemId)) { 
                        var itemtype = Classes.ItemsTypes24.retreiveItemsType(Classes.Items.retreiveItemType(ItemId, form.DB24.cmd24), form.DB24.cmd24);
                        StaticVars.ItemIdType[ItemId] = itemtype;
                   }
                    // Size and color are extracted only for items whose type has a size or a
                    // color.
                    if (StaticVars.ItemIdType[ItemId].Size == SelveLor.Global.Enums.Size.Size || StaticVars.ItemIdType[ItemId].Color == SelveLor.Global.Enums.Color.Color)
                    {

                        if (StaticVars.ShoesMap)
                        {
                            // With ShoesMap on, size and color come from a mapping looked up by
                            // the raw scanned string.
                            var itemMap = ItemsShoesMap.GetItemsMap(form.AddByBarCodeSearcher.LastString);

                            if (itemMap != null)
                            {
                                Size = itemMap.Size.ToString();
                                Color = itemMap.Color.ToString();
                            }

                        }
                        else if (StaticVars.ItemIdType[ItemId].Size == SelveLor.Global.Enums.Size.Size && StaticVars.ItemIdType[ItemId].Color == SelveLor.Global.Enums.Color.Color)
                        {
                            // When the type has both size and color, the last
                            // Spec_Shoes_Barcode_digit characters are split. With 5 digits, a scan
                            // ending "12345" gives size "12" and color "345".
                            var SizeColor = form.AddByBarCodeSearcher.LastString.Substring(form.AddByBarCodeSearcher
                                               .LastString.Length - StaticVars.Spec_Shoes_Barcode_digit);

                            Size = SizeColor.Substring(0, 2);

                            Color = SizeColor.Substring(2);

                        }
                        // A size of -1 or 0 is treated as no size.
                        if (Size == "-1" || Size == "0") Size = "";
                        // Converts the color code to its stored text through NotesTypes.
                        if (!string.IsNullOrWhiteSpace(Color)) Color = NotesTypes.RetrieveString(Color);

                    }

                    await form.ItemVScroll.FindInsert(ItemId, unit, "", Size, Color, true, 1);
            }

                catch
                { }
            
            // The reset runs whether or not the insert succeeded or threw.
            form.AddByBarCodeSearcher.LastString = "";
            form.txt_Barcode.Text = "";
            form.lbl_Barcode.Text = "";
            form.lblBarCodeItemId.Text = "";
        }


        public static async Task OpenSearchPanel(Orders24 form)
        {
           
                // Only order forms open the serial panel; other form types do nothing, not even
                // the reset.
                if (form.formType == Global24.FormType.Order)
                {
                    try
                    {
                        string[] Lines = null;
                        using (var formSerial = new SerialSearcherPanel())
                        {
                            if (formSerial.ShowDialog() == DialogResult.OK)
                            {
                                // Duplicate lines are removed before lookup.
                                Lines = formSerial.txt_SerialsLines.Lines.Distinct().ToArray();
                            }
                        }



                        if (Lines != null)
                        {
                            string SerialsNotFound = "";
                            List<Tuple<string, string, string, string>> lines = new List<Tuple<string, string, string, string>>(); ;
                            foreach (var serial in Lines)
                            {
                                if (string.IsNullOrWhiteSpace(serial)) { continue; }

                                var itemid = Classes.Items.SearchItemSearial(serial, true, StaticVars.EnableItemUnitEquivalent , form.DB24.cmd24);
                                if (!string.IsNullOrWhiteSpace(itemid))
                                {
                                    // The lookup returns pipe-separated fields: the item id, the
                                    // unit, and a third field passed in FindInsert's color slot,
                                    // with the serial in the third slot. A result with fewer than
                                    // three fields throws, and the catch abandons the remaining
                                    // serials.
                                    var SPLITER = itemid.Split('|');

                                    lines.Add(new Tuple<string, string, string, string>(SPLITER[0], SPLITER[1], serial, SPLITER[2]));
                                }
                                else SerialsNotFound += serial + Environment.NewLine;
                            }

                            foreach (var t in lines)
                            {
                                var addordnot = await form.ItemVScroll.FindInsert(t.Item1, t.Item2, t.Item3, "", t.Item4, true, 1);
                                // A false result from FindInsert is reported as that serial
                                // already being on the order.
                                if (addordnot == false)
                                    Global24.Messages.ShowError(form, "السيريال " + t.Item3 + " مضاف من قبل");
                            }
                            // Serials that were not found are collected one per line and shown
                            // together in a single panel.
                            if (!string.IsNullOrWhiteSpace(SerialsNotFound))
                            {
                                ScreenMessages.GetPanel("لم يتم العثور!", SerialsNotFound.Trim(), true, false, true, "موافق", "إلغاء");
                            }

                        }
                    }

                    catch { }

                    form.AddByBarCodeSearcher.LastString = "";
                    form.txt_Barcode.Text = "";
                    form.lbl_Barcode.Text = "";
                    form.lblBarCodeItemId.Text = "";
                    // Returns focus to the barcode box for the next scan.
                    form.txt_Barcode.Focus();
                }
        }
    }
}
