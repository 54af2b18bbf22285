/*
 * Fills the next free item panel in PAll from the order detail and catalogue item found at the
 * shared index counter. The item's type decides which text boxes, combos and date pickers receive
 * which detail columns, and prices are divided by Crr.CurrVal for display. Both orderdets and
 * listItems are read at the same index, so the two lists must stay aligned row for row. Some rows
 * stand for several consecutive details: shoe sets, "a_al" parents with "b_al" children, and
 * gathering items followed by rows whose Col5 is "*". For those rows the method moves counter
 * forward and leaves it on the last detail it used. Each filled panel increments itemsCount, and
 * the next call writes into the panel at that new index.
 */
using SelveLor.Global;
using SelveLor.Classes;
using SelveLor.Welcome.Globals;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Style;
using System.Net.Http;
using System.Net.Http.Headers;
using SelveLor.Classes.Database;
using Newtonsoft.Json;
using QRCoder;
using Zen.Barcode;
using System.Drawing.Text;
using System.Speech.Synthesis;
using MySql.Data.MySqlClient;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment : Form
    {
        /// <summary>
        /// Loads the detail at orderdets[counter] into the panel at PAll.Controls[itemsCount]. It
        /// relies on the fields counter, itemsCount, invoice, Crr and the mode flags. When it
        /// returns normally, itemsCount has grown by one and counter points at the last detail row
        /// shown in that panel.
        /// </summary>
        public void LoadDataOnItemPanel()
        {
            OrdersDet orderdet;
            Classes.Items item;
            // An index outside either list throws here, and the method then returns with counter
            // and itemsCount unchanged and no panel touched.
            try
            {
                orderdet = orderdets[counter];
                item = listItems[counter];
            }
            catch
            {
                return;
            }

            Control field;
            try
            {
                // A panel at index itemsCount exists only when Controls.Count is above itemsCount.
                // While the count equals it, the scroll-down handler is called twice per pass and
                // the count is checked again.
                while (PAll.Controls.Count == itemsCount)
                {
                    Scroll_D_Click(null, null);
                    Scroll_D_Click(null, null);
                }
                field = getField((Panel)PAll.Controls[itemsCount], "itemType"); ;
            }
            catch
            {
                // If the lookup above throws, the handler scrolls twice more and tries once more
                // outside any try block, so a second failure propagates to the caller.
                Scroll_D_Click(null, null);
                Scroll_D_Click(null, null);
                field = getField((Panel)PAll.Controls[itemsCount], "itemType");
            }

            Panel itemP = (Panel)PAll.Controls[itemsCount];
            Control lblBarcode = getField(itemP, "lblBarCode");

            Control itemId = getField(itemP, "itemId");
            // The item-type field is disabled while its text is written and enabled again right
            // after. The commission case below disables it again, and the serial cases may do the
            // same.
            field.Enabled = false;
            field.Text = item.ItemString;
            itemId.Text = item.ItemId;
            // Only the part of the barcode before GlobalVars.SEP is shown, so a stored
            // "123<SEP>456" displays as "123".
            lblBarcode.Text = item.Barcode.Split(GlobalVars.SEP)[0];
            field.Enabled = true;

            Control t1 = getField(itemP, "T1");
            Control t2 = getField(itemP, "T2");
            Control t21 = getField(itemP, "T21");
            Control t22 = getField(itemP, "T22");
            Control t23 = getField(itemP, "T23");
            Control t3 = getField(itemP, "T3");
            Control lNumber = getField(itemP, "LNumber");
            // cbEncount is looked up only under the same condition that the a_VegetableMarket case
            // tests later, so it is never null when that case uses it.
            Control cbEncount = null;
            
            if (Commission_Sys && comboBox1.SelectedIndex == 0)
            { 
            cbEncount = getField(itemP, "cbEncount");
            field.Enabled = false;
            }
            
            ComboBox cmbUnitWith = null;

            if (MStores)
            {
                // Selects the store whose StoreId matches the detail's StoreId in the panel's
                // store combo. FirstOrDefault gives null when no store matches, which clears the
                // selection.
                cmbUnitWith = (ComboBox)getField((Panel)PAll.Controls[itemsCount], "cmb_store");
                List<SelveLor.Classes.Stores> strsDs = (List<SelveLor.Classes.Stores>)cmbUnitWith.DataSource;
                cmbUnitWith.SelectedItem = strsDs.FirstOrDefault(it => it.StoreId == orderdet.StoreId);
            }
            

            // Outside invoice mode, a detail entered by another user is locked through
            // disableMainItem unless the current user's "Orders-SeeAll" privilege is "T". The
            // owner's user string is passed along to that method.
            if (!isInvoice && Global.UserParameter.CurrentUser.UserId != orderdet.theUserId && GlobalVars.PrivilegesTable["Orders-SeeAll"].ToString() != "T")
                disableMainItem(itemP, SelveLor.Classes.Users.retriveUserString(orderdet.theUserId.ToString()));

            // A non-zero StoreId fills the form-level store box. The box is disabled while it is
            // written and then enabled according to the bool kept in lbl_StoreId.Tag, or enabled
            // when that Tag is null.
            if ((isInvoice || ShowStoresBox) && orderdet.StoreId != 0)
            {
                txt_StoreString.Enabled = false;
                txt_StoreString.Text = SelveLor.Classes.Stores.retreiveStore(orderdet.StoreId, SelveLor.Classes.Database.MySQLClass.cmd1).StoreString;
                lbl_StoreId.Text = orderdet.StoreId.ToString();
                if (lbl_StoreId.Tag != null)
                    txt_StoreString.Enabled = (bool)lbl_StoreId.Tag;
                else
                    txt_StoreString.Enabled = true;

            }

            // A non-empty InvCost other than "0" replaces Price. Prefixing "0" lets ".5" parse as
            // 0.5. Resetting InvCost to "0" means a later load of the same detail object keeps
            // that Price and does not apply it a second time.
            if (orderdet.InvCost != null && orderdet.InvCost != "" && !orderdet.InvCost.Equals("0"))
            {
                orderdet.Price = Double.Parse("0" + orderdet.InvCost);
                orderdet.InvCost = "0";
            }

            ItemsTypes itemsType = Classes.ItemsTypes.retreiveItemsType(item.ItemType);
            // Tag1 of the item type gives the number of decimals for the price. For example, Price
            // 150 with CurrVal 1.5 and Tag1 "2" shows 100 in T3. A CurrVal of 0 shows "0" instead
            // of dividing.
            int roundMode = int.Parse(itemsType.Tag1.ToString());
            t3.Text = Crr.CurrVal == 0 ? "0" : (Math.Round(orderdet.Price / Crr.CurrVal, roundMode)).ToString();
            // T1's Tag holds the number of decimals for the quantity, and it defaults to "1" when
            // empty. A quantity of -2.26 becomes -2.3 after rounding and is shown as 2.3, so
            // negative quantities appear without their sign.
            if (t1.Tag == null || t1.Tag.ToString() == "") t1.Tag = "1";
            t1.Text = Math.Abs(Math.Round(orderdet.Quantity, int.Parse(t1.Tag.ToString()))).ToString();
            try
            {
                // The invoice detail id at the same index is kept in itemId.Tag. Any exception
                // here is ignored, and the Tag is then left as it was.
                if (invoice != null && counter < invoice.InvoiceDetailList.Count)
                    itemId.Tag = invoice.InvoiceDetailList[counter].DetId;
            }
            catch
            {
            }


            // The first letter of Status picks the line-number colour: G is green and R is red. M
            // is magenta and also records the text after SEP in keyval, keyed by the line number.
            // U disables the whole item panel.
            if (orderdet.Status.StartsWith("G"))
                lNumber.BackColor = Color.Green;
            else if (orderdet.Status.StartsWith("R"))
                lNumber.BackColor = Color.Red;
            else if (orderdet.Status.StartsWith("M"))
            {
                keyval.Add(lNumber.Text, orderdet.Status.Split(GlobalVars.SEP)[1]);
                lNumber.BackColor = Color.Magenta;
            }
            else if (orderdet.Status.StartsWith("U"))
            {
                ((Panel)PAll.Controls[itemsCount]).Enabled = false;
            }
            // A detail saved with an equivalent unit has SPCol7 starting with "IEU" and the unit
            // in SPCol8, given either as its name or its id. The quantity then comes from SPCol9
            // rather than Quantity.
            ComboBox cmb_unit = (ComboBox)getField((Panel)PAll.Controls[itemsCount], "cmb_unit");
            if (cmb_unit != null && orderdet.SPCol7 != null && orderdet.SPCol8 != null)
                if (!orderdet.SPCol8.Trim().Equals("") && orderdet.SPCol7.Trim().StartsWith("IEU"))
                {
                    var itemUnitsList = (List<ItemUnitEquivalent>)cmb_unit.DataSource;
                    var item_UnitEquivalent = itemUnitsList.FirstOrDefault(it => (it.ItemUnit == orderdet.SPCol8) || (it.Id.ToString() == orderdet.SPCol8));
                    cmb_unit.SelectedItem = item_UnitEquivalent;
                    t1.Text = Math.Abs(double.Parse(orderdet.SPCol9)).ToString();

                    // The price comes from Col6 when that column holds a number. Otherwise Price
                    // is multiplied by the factor after SEP in SPCol7. For example, Price 10 with
                    // SPCol7 "IEU<SEP>12" and CurrVal 1 shows 120.
                    if (!string.IsNullOrWhiteSpace(orderdet.Col6) && Global.Functions.UtilTryParse.DoubleTryParse(orderdet.Col6))
                        t3.Text = Crr.CurrVal != 0 ? (Math.Round(double.Parse(orderdet.Col6) / Crr.CurrVal, roundMode)).ToString() : "0";
                    else
                        t3.Text = Crr.CurrVal == 0 ? "0" : (Math.Round(orderdet.Price * double.Parse(orderdet.SPCol7.Split(GlobalVars.SEP)[1]) / Crr.CurrVal, roundMode)).ToString();
                    // The unit's barcode is used only when the item gave none. If no unit matched,
                    // item_UnitEquivalent is null, and the exception that follows is swallowed.
                    try
                    {
                        if (string.IsNullOrWhiteSpace(lblBarcode.Text) && !string.IsNullOrWhiteSpace(item_UnitEquivalent.Barcode))
                        {
                            lblBarcode.Text = item_UnitEquivalent.Barcode.Split(GlobalVars.SEP)[0];
                        }
                    }
                    catch { }
                }

            // These values are used only by the discount, tax and bonus cases below. Each case
            // sets them in the base currency before dividing by CurrVal.
            double tempQuantity = 0;
            double tempPrice = 0;
            double unitPrice = 0;
            switch (item.ItemType)
            {
                case "a_Shoes_C":
                    // In a_Shoes_C the detail's Color is a single value. It is not split into a
                    // type and a colour the way the other shoe types split it.
                    ComboBox cmb_Shoes_Color = (ComboBox)getField((Panel)PAll.Controls[itemsCount], "cmb_Shoes_Color");
                    TextBox TClr = (TextBox)getField((Panel)PAll.Controls[itemsCount], "TClr");
                    // A null Col5 gives "0" here, as for the other shoe types below.
                    ShoesOrderId = (orderdet.Col5 == null) ? "0" : orderdet.Col5.ToString();

                    // In searcher mode the colour goes into the TClr text box, and the Label
                    // stored in TClr.Tag receives the notestypes id looked up by that colour
                    // string. The string is escaped before it is placed in the query text.
                    if (UseClrSearcher)
                    {
                        TClr.Enabled = false;
                        ((Label)TClr.Tag).Text = Functions.GetVal2("notestypesid", "notestypes", "notestypesstring = '" + MySqlHelper.EscapeString(orderdets[counter].Color ?? "") + "'");
                        TClr.Text = orderdets[counter].Color;
                        TClr.Enabled = true;
                    }
                    else
                    {
                        cmb_Shoes_Color.SelectedValue = orderdets[counter].Color;

                        // A null SelectedValue means the colour is not among the combo's values.
                        // The message panel then names the row number, counter + 1, and the
                        // colour.
                        if (cmb_Shoes_Color.SelectedValue == null)
                        {
                            ScreenMessages.GetPanel("", string.Format("صنف رقم ({0}) ", counter + 1) + Environment.NewLine + "اللون (" + orderdets[counter].Color + ") غير معرّف بالصنف", true, false, true, "موافق", "إلغاء", false, null, null, null);
                        }
                    }
                    break;
                case "a_Shoes":
                case "a_Shoes_S":
                case "a_Shoes_SC":
                    // For every shoe type the quantity shown in T1 comes from Col1, replacing the
                    // value written earlier from Quantity.
                    t1.Text = orderdet.Col1.ToString();
                    ComboBox cmb_Shoes_Type = (ComboBox)getField((Panel)PAll.Controls[itemsCount], "cmb_Shoes_Type");
                    ComboBox cmb_Shoes_Color1 = (ComboBox)getField((Panel)PAll.Controls[itemsCount], "cmb_Shoes_Color");
                    var TClr1 = (TextBox)getField((Panel)PAll.Controls[itemsCount], "TClr");

                    string[] s_Color = null;

                    // For a_Shoes and a_Shoes_SC, Color holds fields separated by SEP. The first
                    // field is the type, the second is the colour, and an optional third is stored
                    // in L1.Tag for sets. a_Shoes_S stores the type alone in Color.
                    if (item.ItemType.Equals("a_Shoes") || item.ItemType.Equals("a_Shoes_SC"))
                    {
                        if (!orderdets[counter].Color.Trim().Equals(""))
                        {
                            s_Color = orderdets[counter].Color.Split(GlobalVars.SEP);

                            cmb_Shoes_Type.SelectedItem = s_Color[0];

                            if (UseClrSearcher)
                            {
                                TClr1.Enabled = false;
                                ((Label)TClr1.Tag).Text = Functions.GetVal2("notestypesid", "notestypes", "notestypesstring = '" + MySqlHelper.EscapeString(s_Color[1]) + "'");
                                TClr1.Text = s_Color[1];
                                TClr1.Enabled = true;
                            }
                            else
                            {
                                if (UseClrSearcher)
                                    TClr1.Text = "";
                                else
                                    cmb_Shoes_Color1.SelectedValue = s_Color[1];

                                if (cmb_Shoes_Color1.SelectedValue == null)
                                {
                                    ScreenMessages.GetPanel("", string.Format("صنف رقم ({0}) ", counter + 1) + Environment.NewLine + "اللون (" + s_Color[1] + ") غير معرّف بالصنف", true, false, true, "موافق", "إلغاء", false, null, null, null);
                                }
                            }
                        }
                    }
                    else
                        cmb_Shoes_Type.SelectedItem = orderdets[counter].Color;

                    // The combo's Tag keeps the selected index as text, and it is -1 when the
                    // colour did not match.
                    if (!UseClrSearcher)
                        cmb_Shoes_Color1.Tag = cmb_Shoes_Color1.SelectedIndex.ToString();

                    cmb_Shoes_Type.Tag = item.ItemType;
                    ShoesOrderId = (orderdet.Col5 == null) ? "0" : orderdet.Col5.ToString();

                    // SelectedItem is null when the type did not match, and the set branch is then skipped.
                    if (cmb_Shoes_Type.SelectedItem != null && cmb_Shoes_Type.SelectedItem.Equals(Global.Functions.getLangStr("ShoesSet")))
                    {
                        if (item.ItemType.Equals("a_Shoes") || item.ItemType.Equals("a_Shoes_SC"))
                        {
                            Control L1 = getField((Panel)PAll.Controls[itemsCount], "L1");

                            if (s_Color.Length > 2)
                                L1.Tag = s_Color[2];
                            else
                                L1.Tag = "0";
                        }
                        // One panel shows a whole set. counter moves past every following detail
                        // with the same tSize, tQnts and Col4 as the first one. For example, rows
                        // 3 to 5 match and row 6 differs: the loop stops at 6 and the decrement
                        // leaves counter on 5.
                        double lastDetId = orderdets[counter].Col4;
                        t2.Tag = orderdets[counter].tSize;
                        t2.Text = orderdets[counter].tQnts;

                        for (int i = 0; counter < orderdets.Count && orderdets[counter].tSize.Equals(t2.Tag.ToString()) && orderdets[counter].tQnts.Equals(t2.Text) && orderdets[counter].Col4 == lastDetId; i++, counter++) ;

                        counter--;
                    }
                    else
                    {
                        // A numeric size with a decimal point is cut to its integer part, so
                        // "38.0" and "38.5" both show "38".
                        t2.Tag = "";
                        if (orderdets[counter].Size.Contains(".") && double.TryParse(orderdets[counter].Size, out double sizeval))
                            t2.Text = orderdets[counter].Size.Split('.')[0].ToString();
                        else
                            t2.Text = orderdets[counter].Size.ToString();
                    }
                    break;
                case "a_storeNote":
                case "a_storeNoteC1":
                case "a_storeNotePicture":
                    // The note comes from Col5. The second note, Col6, is loaded only when the
                    // system option "a_store_SecondNote2" is "Y".
                    t2.Text = orderdets[counter].Col5;
                    bool enableSecondNote = Classes.Database.SystemOptions.GetVal("a_store_SecondNote2") == "Y";
                    if (enableSecondNote)
                        t22.Text = orderdets[counter].Col6;
                    break;
                case "a_storeTax":
                    t2.Text = orderdets[counter].Col1.ToString("0.0");
                    break;
                case "a_storeDiscountPercentage":
                    // T3 is turned back into the price before the discount. With the
                    // unit-equivalent option, T3 is already in display currency from the block
                    // above. For example, a net 90 with Col1 10 gives 90 / 0.9 = 100.
                    tempPrice = EnableItemUnitEquivalent ? double.Parse(t3.Text) : (Crr.CurrVal == 0 ? 0 : orderdet.Price / Crr.CurrVal);
                    t2.Text = orderdets[counter].Col1.ToString("0.0");
                    unitPrice = Math.Round(tempPrice, 2) / ((100 - orderdets[counter].Col1) / 100);
                    t3.Text = unitPrice.ToString("0.0");
                    break;
                case "a_storeDiscbonusPercentage":
                    // Col1 is the discount percent and Col2 the bonus quantity. With the
                    // unit-equivalent option, quantity and price are read back from T1 and T3, and
                    // T3 is multiplied by CurrVal to return to the base currency.
                    if (EnableItemUnitEquivalent)
                    {
                        tempQuantity = double.Parse(t1.Text);
                        tempPrice = double.Parse(t3.Text) * Crr.CurrVal;
                    }
                    else
                    {
                        tempQuantity = orderdet.Quantity;
                        tempPrice = orderdet.Price;
                    }

                    t1.Text = (Math.Abs(tempQuantity) - orderdets[counter].Col2).ToString();
                    t2.Text = orderdets[counter].Col1.ToString("0.0");
                    t21.Text = orderdets[counter].Col2.ToString();

                    // The price is spread over the paid quantity after the discount. For example,
                    // quantity 12, bonus 2, Col1 10 and price 9 give den = 0.9 × 10 = 9 and unit
                    // price = 9 × 12 / 9 = 12. A zero denominator is replaced by 1, and a CurrVal
                    // of 0 shows "1".
                    double DenBonus = (100 - orderdets[counter].Col1) / 100 * (Math.Abs(tempQuantity) - orderdets[counter].Col2);
                    if (DenBonus == 0)
                        DenBonus = 1;
                    unitPrice = tempPrice * Math.Abs(tempQuantity) / DenBonus;
                    t3.Text = Crr.CurrVal == 0 ? "1" : (Math.Round(unitPrice / Crr.CurrVal, roundMode)).ToString();
                    break;
                case "a_storeTaxbonusPercentage":
                    if (EnableItemUnitEquivalent)
                    {
                        tempQuantity = double.Parse(t1.Text);
                        tempPrice = double.Parse(t3.Text) * Crr.CurrVal;
                    }
                    else
                    {
                        tempQuantity = orderdet.Quantity;
                        tempPrice = orderdet.Price;
                    }
                    t1.Text = (Math.Abs(tempQuantity) - orderdets[counter].Col2).ToString();
                    t2.Text = orderdets[counter].Col1.ToString("0.0");
                    t21.Text = orderdets[counter].Col2.ToString();

                    // This case matches the discount-bonus case but adds the percent instead of
                    // subtracting it. For example, quantity 11, bonus 1, tax 10 and price 11 give
                    // den = 1.1 × 10 = 11 and unit price = 11 × 11 / 11 = 11.
                    double denTaxbonus = (100 + orderdets[counter].Col1) / 100 * (Math.Abs(tempQuantity) - orderdets[counter].Col2);
                    if (denTaxbonus == 0)
                        denTaxbonus = 1;
                    unitPrice = tempPrice * Math.Abs(tempQuantity) / denTaxbonus;
                    t3.Text = Crr.CurrVal == 0 ? "1" : (Math.Round(unitPrice / Crr.CurrVal, roundMode)).ToString();
                    break;
                case "a_storeDiscountNumber":
                    tempPrice = EnableItemUnitEquivalent ? double.Parse(t3.Text) * Crr.CurrVal : orderdet.Price;
                    t2.Text = orderdets[counter].Col1.ToString("0.0");
                    // The fixed discount in Col1 is added back to the price after rounding it to
                    // two places. For example, 95.004 plus 5 gives 100 before the division by
                    // CurrVal.
                    double tDiscount = Math.Round(tempPrice, 2);
                    tDiscount += orderdets[counter].Col1;
                    t3.Text = Crr.CurrVal == 0 ? "0" : (Math.Round(tDiscount / Crr.CurrVal, roundMode)).ToString();
                    break;
                case "a_storeArea":
                    // Each column is rounded with a decimal count taken from the item type's tags.
                    // Here Col1 uses Tag2 and Col2 uses Tag1, unlike the volume cases, which pair
                    // Col1 with Tag1.
                    t2.Text = Math.Round(orderdets[counter].Col1, int.Parse(itemsType.Tag2.ToString())).ToString();
                    t21.Text = Math.Round(orderdets[counter].Col2, int.Parse(itemsType.Tag1.ToString())).ToString();
                    t22.Text = Math.Round(orderdets[counter].Col3, int.Parse(itemsType.Tag3.ToString())).ToString();
                    break;
                case "a_storeArea_Note":
                    t2.Text = Math.Round(orderdets[counter].Col1, int.Parse(itemsType.Tag2.ToString())).ToString();
                    t21.Text = Math.Round(orderdets[counter].Col2, int.Parse(itemsType.Tag1.ToString())).ToString();
                    t22.Text = Math.Round(orderdets[counter].Col3, int.Parse(itemsType.Tag3.ToString())).ToString();
                    t23.Text = orderdets[counter].Col5;
                    break;
                case "a_storeVol":
                    t2.Text = Math.Round(orderdets[counter].Col1, int.Parse(itemsType.Tag1.ToString())).ToString();
                    t21.Text = Math.Round(orderdets[counter].Col2, int.Parse(itemsType.Tag2.ToString())).ToString();
                    t22.Text = Math.Round(orderdets[counter].Col3, int.Parse(itemsType.Tag3.ToString())).ToString();
                    t23.Text = Math.Round(orderdets[counter].Col4, int.Parse(itemsType.Tag4.ToString())).ToString();
                    break;
                case "a_storeCount":
                    t21.Text = orderdets[counter].Col5;
                    t22.Text = Math.Round(orderdets[counter].Col2, int.Parse(itemsType.Tag2.ToString())).ToString();
                    t23.Text = Math.Round(orderdets[counter].Col3, int.Parse(itemsType.Tag3.ToString())).ToString();
                    Label lblL1 = (Label)getField(itemP, "L1");
                    // L1's Tag keeps Col4 as text for this row.
                    lblL1.Tag = orderdets[counter].Col4.ToString();

                    // The last sell price is looked up twice, once with T23 and once with T22.
                    // Each field stays editable only when its lookup returns exactly "0.0".
                    // Without an invoice the id is passed as "0".
                    string price1 = SelveLor.Classes.Invoices.getLastSellBriceA_Count(orderdets[counter].theItemId, invoice == null ? "0" : invoice.InvoiceId.ToString(), t21.Text, t23.Text, "");

                    if (price1.Equals("0.0"))
                        t23.Enabled = true;
                    else
                        t23.Enabled = false;
                    string price2 = SelveLor.Classes.Invoices.getLastSellBriceA_Count(orderdets[counter].theItemId, invoice == null ? "0" : invoice.InvoiceId.ToString(), t21.Text, "", t22.Text);
                    if (price2.Equals("0.0"))
                        t22.Enabled = true;
                    else
                        t22.Enabled = false;
                    break;
                case "a_Yard":
                    t21.Text = orderdets[counter].Col5;
                    break;
                case "a_Gold":
                    // SPCol7 holds the gold-type combo index. A value that fails to parse or falls
                    // outside the list leaves the combo unchanged, because the exception is
                    // ignored.
                    try
                    {
                        ((ComboBox)getField((Panel)PAll.Controls[itemsCount], "cmb_Gold_Type")).SelectedIndex = int.Parse(orderdet.SPCol7);
                    }
                    catch
                    { }

                    // Gold type "2" takes its price from Col2. The other types use Price, and all
                    // of them take the weight for T2 from Col1.
                    if (orderdet.SPCol7 == "2")
                    {
                        t2.Text = orderdets[counter].Col1.ToString();
                        t1.Text = (Math.Abs(orderdets[counter].Quantity)).ToString();
                        t3.Text = Crr.CurrVal == 0 ? "1" : (Math.Round(orderdets[counter].Col2 / Crr.CurrVal, roundMode)).ToString();
                    }
                    else if (orderdet.SPCol7 == "1")
                    {
                        t1.Text = (Math.Abs(orderdets[counter].Quantity)).ToString();
                        t2.Text = orderdets[counter].Col1.ToString();
                        t3.Text = Crr.CurrVal == 0 ? "1" : (Math.Round(orderdets[counter].Price / Crr.CurrVal, roundMode)).ToString();
                    }
                    else
                    {
                        t2.Text = orderdets[counter].Col1.ToString();
                        t1.Text = (Math.Abs(orderdets[counter].Quantity)).ToString();
                        t3.Text = Crr.CurrVal == 0 ? "1" : (Math.Round(orderdets[counter].Price / Crr.CurrVal, roundMode)).ToString();
                    }
                    break;
                case "a_GatheringGaz":
                    // The gathering types show |Col1| in T1 instead of the quantity. The
                    // components that follow are loaded by the gathering block at the end of the
                    // method.
                    t1.Text = Math.Abs(orderdets[counter].Col1).ToString();
                    break;
                case "a_Gathering":
                    t1.Text = Math.Abs(orderdets[counter].Col1).ToString();
                    break;
                case "a_Volume":
                    t2.Text = orderdets[counter].Col1.ToString("0.0");
                    t21.Text = orderdets[counter].Col2.ToString("0.0");
                    t22.Text = orderdets[counter].Col3.ToString("0.0");
                    break;
                case "a_VegetableMarket":
                    t21.Text = orderdets[counter].Col1.ToString("0.00");
                    t2.Text = orderdets[counter].Col2.ToString("0.0");
                    t22.Text = orderdets[counter].Col3.ToString("0.0");
                    // In commission mode the encounter combo index comes from SPCol9 and falls
                    // back to 0 when the text is not an integer.
                    if (Commission_Sys && comboBox1.SelectedIndex == 0)
                    {
                        int indexEncm = 0;
                        int.TryParse(orderdets[counter].SPCol9, out indexEncm);

                        ((System.Windows.Forms.ComboBox)cbEncount).SelectedIndex = indexEncm;
                    }
                    break;
                case "a_SerialNumberDate":
                    if (isInvoice)
                    {
                        // DT1 starts as the current time and is passed by ref, so the lookup can
                        // replace it with the date stored for the serials.
                        DateTime DT1 = DateTime.Now;

                        // The serial list is fetched only when an invoice exists. Otherwise the
                        // empty string sends the code to the fallback below.
                        string serialStr1 = invoice == null ? "" : Classes.ItemSerial.GetItemserialAsListStringDate(invoice.InvoiceId, invoice.InvoiceDetailList[counter].DetId.ToString(), item.ItemId, ref DT1);

                        if (!string.IsNullOrWhiteSpace(serialStr1))
                        {
                            t2.Text = serialStr1;
                            Control T11 = (getField((Panel)PAll.Controls[itemsCount], "IDate"));
                            if (T11 != null)
                                ((DateTimePicker)T11).Value = DT1;

                            if (invoice != null)
                            {
                                var lst = SelveLor.Classes.ItemSerial.GetListOfAvailableItemserial(invoice.InvoiceId.ToString(), item.ItemId, -1, "", false, (counter + 1).ToString());

                                // The stored serials are one per line. If any non-blank serial
                                // returned by the availability lookup is among them, the item-type
                                // field is disabled.
                                string[] all = serialStr1.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                                foreach (var item1 in lst)
                                {
                                    if (!string.IsNullOrWhiteSpace(item1) && all.Contains(item1))
                                    {
                                        field.Enabled = false;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no stored serials, text kept in GlobalVars.serials under this
                            // panel's line number is shown when present.
                            if (GlobalVars.serials.ContainsKey(int.Parse(lNumber.Text)))
                                t2.Text = GlobalVars.serials[int.Parse(lNumber.Text)];
                        }
                    }
                    else
                        t2.Text = orderdets[counter].Col5;
                    break;
                case "a_SerialNumber":
                    try
                    {
                        // This case matches a_SerialNumberDate without the date picker. Its whole
                        // body is wrapped in a try block whose exceptions are ignored.
                        if (isInvoice)
                        {
                            string dd = Classes.ItemSerial.GetItemserialAsListString(invoice.InvoiceId, invoice.InvoiceDetailList[counter].DetId.ToString(), item.ItemId);

                            if (!string.IsNullOrWhiteSpace(dd))
                            {
                                t2.Text = dd;

                                if (invoice != null)
                                {
                                    var lst = SelveLor.Classes.ItemSerial.GetListOfAvailableItemserial(invoice.InvoiceId.ToString(), item.ItemId, -1, "", false, (counter + 1).ToString());

                                    string[] all = dd.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                                    foreach (var item1 in lst)
                                    {
                                        if (!string.IsNullOrWhiteSpace(item1) && all.Contains(item1))
                                        {
                                            field.Enabled = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (GlobalVars.serials.ContainsKey(int.Parse(lNumber.Text)))
                                    t2.Text = GlobalVars.serials[int.Parse(lNumber.Text)];
                            }
                        }
                        else
                            t2.Text = orderdets[counter].Col5;
                    }
                    catch { }
                    try
                    {
                        // When there is no saved invoice, or nothing was loaded, the detail's
                        // SerialDumpVal is shown instead, if it is non-blank.
                        if (invoice== null || invoice.InvoiceId == 0 || string.IsNullOrWhiteSpace(t2.Text))
                        {
                            if (!string.IsNullOrWhiteSpace(orderdets[counter].SerialDumpVal))
                            {
                                t2.Text = orderdets[counter].SerialDumpVal;
                            }
                        }
                    }
                    catch { }

                    break;
                case "a_storeDate":
                    // The quantity shown in T2 is the absolute Quantity. The date handling below
                    // runs only in invoice mode, and there the else belongs to the inner comboBox1
                    // test.
                    t2.Text = Math.Abs(orderdets[counter].Quantity).ToString();
                    if (isInvoice)
                        if (comboBox1.SelectedIndex == 0 || comboBox1.SelectedIndex == 4)
                        {
                            // For comboBox1 index 0 or 4, the date in SPCol7 goes into the IDate
                            // picker and is skipped when SPCol7 is empty. Other indexes select
                            // SPCol7 as the value of the cmb_ItemDate combo instead.
                            Control T1 = (getField((Panel)PAll.Controls[itemsCount], "IDate"));
                            if (T1 != null)
                                if (orderdets[counter].SPCol7 != "")
                                    ((DateTimePicker)T1).Value = DateTime.Parse(orderdets[counter].SPCol7);

                        }
                        else
                        {
                            Control T1 = (getField((Panel)PAll.Controls[itemsCount], "cmb_ItemDate"));
                            if (T1 != null)
                            {
                                var L9 = (System.Windows.Forms.ComboBox)T1;
                                L9.SelectedValue = orderdets[counter].SPCol7;
                            }
                        }
                    break;
                case "a_multiply":
                    // The two multiplication factors are shown with two decimals, and T1 and T3
                    // keep the values set before the switch.
                    t21.Text = orderdets[counter].Col1.ToString("0.00");
                    t22.Text = orderdets[counter].Col2.ToString("0.00");
                    break;
                case "a_storeVolumeCM":
                    // The CM variants pair each column with the tag of the same number, so Col1
                    // uses Tag1, Col2 uses Tag2, and so on.
                    t2.Text = Math.Round(orderdets[counter].Col1, int.Parse(itemsType.Tag1.ToString())).ToString();
                    t21.Text = Math.Round(orderdets[counter].Col2, int.Parse(itemsType.Tag2.ToString())).ToString();
                    t22.Text = Math.Round(orderdets[counter].Col3, int.Parse(itemsType.Tag3.ToString())).ToString();
                    t23.Text = Math.Round(orderdets[counter].Col4, int.Parse(itemsType.Tag4.ToString())).ToString();
                    break;
                case "a_storeAreaCM_Note":
                    t2.Text = Math.Round(orderdets[counter].Col1, int.Parse(itemsType.Tag1.ToString())).ToString();
                    t21.Text = Math.Round(orderdets[counter].Col2, int.Parse(itemsType.Tag2.ToString())).ToString();
                    t22.Text = Math.Round(orderdets[counter].Col3, int.Parse(itemsType.Tag3.ToString())).ToString();
                    t23.Text = orderdets[counter].Col5;
                    break;
                case "a_withUnit":
                    // This case finds its combo through the panel's Controls indexer rather than
                    // getField.
                    ComboBox cmb_Item_With_Unit = (ComboBox)(((Panel)PAll.Controls[itemsCount]).Controls["cmb_Item_With_Unit"]);

                    int cmbIndex;
                    // SPCol7 holds the combo index. A null or non-numeric value gives 0.
                    int.TryParse((orderdets[counter].SPCol7 == null) ? "" : orderdets[counter].SPCol7, out cmbIndex);
                    cmb_Item_With_Unit.SelectedIndex = cmbIndex;

                    // Index 1 adds the second quantity from Col2 and the text from SPCol8.
                    if (cmb_Item_With_Unit.SelectedIndex == 1)
                    {
                        t2.Text = orderdets[counter].Col2.ToString();
                        t22.Text = orderdets[counter].SPCol8;
                    }

                    // The price comes from Col3 and is rounded to three decimals after dividing by
                    // a non-zero CurrVal. The quantity comes from |Col1|.
                    t3.Text = orderdets[counter].Col3.ToString();


                    if (Crr.CurrVal != 0)
                        t3.Text = (Math.Round(orderdets[counter].Col3 / Crr.CurrVal, 3)).ToString();

                    t1.Text = (Math.Abs(orderdets[counter].Col1)).ToString();


                    break;
                case "a_storeBonus":

                    if (EnableItemUnitEquivalent)
                    {
                        // With the unit-equivalent option, the total quantity is SPCol9 plus the
                        // bonus in Col2, and the price is Col6. The "0" prefix makes an empty
                        // value parse as 0.
                        tempQuantity = double.Parse("0" + orderdet.SPCol9) + orderdet.Col2;
                        tempPrice = double.Parse("0" + orderdet.Col6);
                    }
                    else
                    {
                        tempQuantity = orderdet.Quantity;
                        tempPrice = orderdet.Price;
                    }

                    t1.Text = (Math.Abs(tempQuantity) - orderdets[counter].Col2).ToString();
                    t2.Text = orderdets[counter].Col5;
                    t21.Text = orderdets[counter].Col2.ToString();

                    // A non-zero Col3 is shown directly with three decimals and is not divided by
                    // CurrVal.
                    if (orderdets[counter].Col3 != 0)
                    {
                        if (!EnableItemUnitEquivalent)
                            t3.Text = orderdets[counter].Col3.ToString("0.000");
                        else
                            t3.Text = tempPrice.ToString("0.000");
                    }
                    else
                    {
                        // Otherwise the price is spread over the paid quantity. For example,
                        // quantity 12, bonus 2 and price 10 give 10 × 12 / 10 = 12. A 0/0 result
                        // (NaN) or positive infinity becomes 0.
                        unitPrice = tempPrice * Math.Abs(tempQuantity) / (Math.Abs(tempQuantity) - orderdets[counter].Col2);
                        if (double.IsNaN(unitPrice) || unitPrice == double.PositiveInfinity) unitPrice = 0;


                        if (Crr.CurrVal != 0)
                            t3.Text = (Math.Round(unitPrice / Crr.CurrVal, 4)).ToString();
                        else
                            t3.Text = unitPrice.ToString("0.000");

                    }
                    break;
                case "a_subscription":
                    // The start date comes from Col5 and the period index from Col1, with any
                    // fraction dropped by the int cast.
                    t1.Text = Math.Abs(orderdet.Quantity).ToString();
                    t3.Text = orderdet.Price.ToString();
                    if (Crr.CurrVal != 0)
                        t3.Text = (Math.Round(orderdet.Price / Crr.CurrVal, 3)).ToString();

                    var T91 = (ComboBox)(((Panel)PAll.Controls[itemsCount]).Controls["cmbPeriods"]);
                    var T92 = (DateTimePicker)(((Panel)PAll.Controls[itemsCount]).Controls["IDate"]);

                    T92.Value = Convert.ToDateTime(orderdet.Col5);
                    T91.SelectedIndex = (int)orderdet.Col1;
                    break;
            }
            // An "a_al" row takes the "b_al" rows that follow it into InnerItemPanel children,
            // starting at child index 4, and scrolls down after each one. If the parent is the
            // last detail, counter stays on it, itemsCount is incremented and the method ends.
            if (item.ItemType.StartsWith("a_al"))
            {
                counter++;
                if (counter == orderdets.Count) { counter--; itemsCount++; return; }
                orderdet = orderdets[counter];
                item = listItems[counter];
                int i = 4;
                Panel innerPanelAll = (Panel)getField((Panel)PAll.Controls[itemsCount], "innerPanelAll");
                Control innerScrollU = getField(innerPanelAll, "innerScrollU");
                Control innerScrollD = getField(innerPanelAll, "innerScrollD");
                while (item.ItemType.StartsWith("b_al"))
                {
                    InnerItemPanel innerIP = (InnerItemPanel)innerPanelAll.Controls[i++];
                    innerIP.fillData(orderdet);
                    innerScrollDown(innerScrollD, null);
                    counter++;
                    if (counter == orderdets.Count)
                    {
                        break;
                    }

                    orderdet = orderdets[counter];
                    item = listItems[counter];
                }
                // The loop scrolls up i times, and i counts the starting offset of 4 plus one for
                // each child filled.
                for (int ind = 0; ind < i; ind++)
                {
                    innerScrollUp(innerScrollU, null);
                };
                // counter stops on the first non-"b_al" row or at the end of the list. The
                // decrement leaves it on the last row used. For example, rows 5 to 7 (a_al, b_al,
                // b_al) followed by row 8 leave counter at 7.
                counter--;
            }
            else if (itemsgathering.ContainsKey(item.ItemId))
            {
                counter++;
                if (counter == orderdets.Count) { counter--; itemsCount++; return; }
                // The parent's type is saved here because item is replaced by each component
                // below. It later decides which fillData overload is used.
                string type = item.ItemType;
                orderdet = orderdets[counter];
                item = listItems[counter];
                int k = 4;
                Panel innerPanelAll = (Panel)PAll.Controls[itemsCount].Controls["innerPanelCollection"];
                Control innerScrollU = getField(innerPanelAll, "innerScrollU");
                Control innerScrollD = getField(innerPanelAll, "innerScrollD");
                // T3 is saved and written back after the loop, so the parent's price stays as
                // loaded no matter what the inner fills change.
                string cuu = t3.Text;
                while (orderdet.Col5 != null && orderdet.Col5.Equals("*"))
                {
                    ItemsGathering iGather;
                    InnerItemPanelCollection innerIP = (InnerItemPanelCollection)innerPanelAll.Controls[k++];
                    iGather = new ItemsGathering();
                    iGather.theItemId = orderdet.theItemId;
                    // A component's quantity per unit is its Quantity divided by Col1. For
                    // example, 6 / 3 = 2, and a Col1 of 0 gives 0. When Crr is null, a currency
                    // value of 1 is passed.
                    if (orderdet.Col1 != 0)
                        iGather.Quantity = orderdet.Quantity / orderdet.Col1;
                    else
                        iGather.Quantity = 0;
                    iGather.Price = orderdet.Price;

                    if (type.Equals("a_GatheringGaz"))
                        innerIP.fillData(iGather, true, Crr != null ? Crr.CurrVal : 1);
                    else
                        innerIP.fillData(iGather, Crr != null ? Crr.CurrVal : 1);
                    downscrollcollection(innerScrollD);
                    counter++;
                    if (counter == orderdets.Count)
                    {
                        break;
                    }
                    orderdet = orderdets[counter];
                    item = listItems[counter];
                }
                t3.Text = cuu;
                for (int j = 0; j < k; j++)
                {
                    innerScrollUpCollection(innerScrollU, null);
                }
                // As in the "a_al" branch, the decrement leaves counter on the last component, or
                // back on the parent when none followed.
                counter--;
            }
            // The next call writes into the next panel slot.
            itemsCount++;
        }


    }
}
