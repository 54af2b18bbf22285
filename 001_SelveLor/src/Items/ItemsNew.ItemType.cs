/*
 * Reshapes the item card when a different item type is picked in cmb_ItemType. The id for the pick
 * is read from typesIds at the selected index. It first resets shared labels and fields, then
 * removes and adds optional tab pages through RemoveTab and AddTab, keeping PLIST and STRLIST in
 * step and loading each added page's list for the item id in txt_ItemId. It then hides every
 * detail field, and a switch on the GetType24 form of the id shows, relabels, retags and resets
 * only the fields that type uses. It also arranges the bottom buttons by the add flag, and ends
 * with the ITQAN2024 color fields and choosePrinter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using SelveLor.Classes.Database;
using SelveLor.Classes;
using Microsoft.Reporting;
using SelveLor.Global;
using System.Drawing.Printing;
using System.Data.OleDb;
using System.Linq;
using SelveLor.Style;
using QRCodeGenerator;
using SelveLor.Properties;
using SelveLor.Welcome;

namespace SelveLor.Items
{
    public partial class ItemsNew : Form, IMessageFilter
    {
        #region Events

        /// <summary>
        /// The handler can run again on the same card, so each tab branch removes pages that may
        /// still be attached before adding its own; otherwise PLIST and STRLIST would gain the same
        /// page twice.
        /// </summary>
        private void cmb_ItemType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // No type is chosen while the card takes a type off its list.
            if (cmb_ItemType.SelectedIndex < 0) return;
            // Everything reset here is a default that later steps may override: quantity "1" is
            // replaced by "0" for serial items, and the shelf and weight captions are replaced by
            // several switch cases.
            cbPrinters.Hide();
            ControlsStyle.TextBox_Effects(txt_quant, "1");
            lblColor.Visible = tbColor.Visible = false;
            lblWeight.Text = Functions.getLangStr("MWeight");
            lblroof.Text = Functions.getLangStr("Shelf");

            // P6 may be attached under either of two captions, the supplier caption added at the
            // supplier step further down or the production-expense caption added by the a_ProdAuto
            // branch. RemoveTab is given whichever caption is in STRLIST. When PLIST is null, all
            // tab work in this handler is skipped.
            if (PLIST!= null && PLIST.Contains(P6) && STRLIST.Contains(Functions.getLangStr("Supplier")))
                RemoveTab(P6, SuppliersSep, Functions.getLangStr("Supplier"));
            else if (PLIST != null && PLIST.Contains(P6) && STRLIST.Contains("مصاريف الانتاج"))
                RemoveTab(P6, SuppliersSep, "مصاريف الانتاج");

            // ParentImg is true only when the option "Item-Parent-Img" is "Y" and the raw type id
            // begins with "c", as "c_cont" does. The c_cont case below reads it to decide whether
            // PTab stays visible.
            ParentImg = Classes.Database.SystemOptions.GetVal("Item-Parent-Img") == "Y" && typesIds[cmb_ItemType.SelectedIndex].StartsWith("c");

            // The tab block is skipped only when P8 is already in PLIST and the new type's
            // GetType24 form still starts with "a_Gathering". In that case a gathering page that
            // is already loaded is kept as it is rather than rebuilt.
            if (PLIST != null && (!PLIST.Contains(P8) || !Functions.GetType24(typesIds[cmb_ItemType.SelectedIndex]).StartsWith("a_Gathering")))
            {
                // This branch needs both conditions. If P12 is already attached, an
                // "a_storeAccess" id falls through to the later branches, which test other ids or
                // the "Items-Collecting" option.
                if (!PLIST.Contains(P12) && typesIds[cmb_ItemType.SelectedIndex].Equals("a_storeAccess"))    // الأصناف الملحقات
                {
                    // P9 and P10 are always removed together in this handler, since they are
                    // always added together by the a_Shoes branch.
                    if(PLIST.Contains(P8))
                        RemoveTab(P8, ItemsGatheringSep, "تجميع الأصناف");
                    if (PLIST.Contains(P9))
                    {
                        RemoveTab(P9, ItemShoesSep, "أصناف تجميع");
                        RemoveTab(P10, ItemShoesStageSep, "تكلفة القطع");
                    }
                    // Each page is put in PLIST and its caption in STRLIST as a pair before
                    // AddTab(PTab) is called, so the two lists grow together.
                    P12.Visible = true;
                    PLIST.Add(P12);
                    STRLIST.Add("الملحقات");
                    AddTab(PTab);

                    // The list is cleared before loading, so rows from a previous load are not
                    // mixed with this item's accessories.
                    IAccessoryVScroll.Clear();
                    IAccessoryVScroll.LoadData(ItemsAccessory.retreiveItemsAccessory(txt_ItemId.Text));

                    // The new page stays visible only when PanelCount is exactly 1; otherwise it
                    // is added to the tab lists but hidden.
                    if (PanelCount != 1)
                        P12.Visible = false;
                }
                else if (typesIds[cmb_ItemType.SelectedIndex].Equals("a_ProdAuto"))             // أصناف الانتاج
                {
                    if (PLIST.Contains(P6) && STRLIST.Contains(Functions.getLangStr("Supplier")))
                        RemoveTab(P6, SuppliersSep, Functions.getLangStr("Supplier"));
                    else if (PLIST.Contains(P6) && STRLIST.Contains("مصاريف الانتاج"))
                        RemoveTab(P6, SuppliersSep, "مصاريف الانتاج");

                    // Every other optional page is removed, so for a_ProdAuto only P6 and P11 are
                    // added.
                    if (PLIST.Contains(P8))
                        RemoveTab(P8, ItemsGatheringSep, "تجميع الأصناف");
                    if (PLIST.Contains(P9))
                    {
                        RemoveTab(P9, ItemShoesSep, "أصناف تجميع");
                        RemoveTab(P10, ItemShoesStageSep, "تكلفة القطع");
                    }
                    if (PLIST.Contains(P12))
                        RemoveTab(P12, ItemAccessSep, "الملحقات");
                    if (PLIST.Contains(P11))
                    RemoveTab(P11, ItemProdSep, "أصناف الإنتاج");

                    // Here P6 is added with the production-expense caption. The supplier step
                    // further down skips ids starting with "a_ProdAuto", so P6 is not added a
                    // second time under the supplier caption.
                    P6.Visible = true;
                    PLIST.Add(P6);
                    STRLIST.Add("مصاريف الانتاج");

                    // The same ItemAccounts rows that fill the supplier list for other types fill
                    // this page, keyed by the current item id.
                    List<ItemAccounts> l = Classes.ItemAccounts.AllItemAccounts(txt_ItemId.Text);
                    ISuppliersVScroll.Clear();
                    ISuppliersVScroll.LoadData(l);
                    AddTab(PTab);

                    // AddTab is called once per added page, here a second time for P11.
                    P11.Visible = true;
                    PLIST.Add(P11);
                    STRLIST.Add("أصناف الإنتاج");
                    AddTab(PTab);

                    IProdVScroll.Clear();
                    IProdVScroll.LoadData(ItemsProduction.retreiveItemsShoes(txt_ItemId.Text));

                    // Only P11 depends on PanelCount; P6 keeps the visibility set above.
                    if (PanelCount != 1)
                        P11.Visible = false;
                }
                else if (!PLIST.Contains(P9) && typesIds[cmb_ItemType.SelectedIndex].Equals("a_Shoes"))
                {      // أصناف تجميع
                    if (PLIST.Contains(P8))
                        RemoveTab(P8, ItemsGatheringSep, "تجميع الأصناف");
                    if (PLIST.Contains(P11))
                        RemoveTab(P11, ItemProdSep, "أصناف الإنتاج");
                    if (PLIST.Contains(P12))
                        RemoveTab(P12, ItemAccessSep, "الملحقات");

                    P9.Visible = true;
                    PLIST.Add(P9);
                    STRLIST.Add("أصناف تجميع");
                    AddTab(PTab);

                    IShoesVScroll.Clear();
                    IShoesVScroll.LoadData(ItemsShoes.retreiveItemsShoes(txt_ItemId.Text));

                    // P9 follows the PanelCount rule like the other pages, but P10 below is hidden
                    // in every case.
                    if (PanelCount != 1)
                        P9.Visible = false;

                    P10.Visible = true;
                    PLIST.Add(P10);
                    STRLIST.Add("تكلفة القطع");
                    AddTab(PTab);

                    // Stage rows are built from the option text, not read per item. Every row gets
                    // the current item id as RefItemId, so each shoe item starts with the same
                    // stage list.
                    List<ItemsShoesStages> lss = new List<ItemsShoesStages>();
                    // Each stage entry has the form "name,cost", and entries are split by
                    // Welcome.Globals.GlobalVars.SEP. For example "Cut,2.5" gives StageName "Cut" and Cost
                    // 2.5. An entry with no comma throws IndexOutOfRange, and a cost that is not a
                    // number throws FormatException.
                    string[] st = Classes.Database.SystemOptions.GetVal("Order-Shoes-Stages").Split(Welcome.Globals.GlobalVars.SEP);
                    for (int i = 0; i < st.Length; i++)
                    {
                        // Empty entries, for example from a trailing separator, are skipped
                        // instead of being parsed.
                        if (st[i].Length == 0)
                            continue;
                        ItemsShoesStages i2 = new ItemsShoesStages();
                        i2.StageName = st[i].Split(',')[0];
                        i2.Cost = double.Parse(st[i].Split(',')[1]);
                        i2.RefItemId = txt_ItemId.Text;
                        lss.Add(i2);
                    }

                    IShoesStagesVScroll.Clear();
                    IShoesStagesVScroll.LoadData(lss);

                    // P10 stays in PLIST and STRLIST but starts hidden, whatever PanelCount is.
                    P10.Visible = false;
                }
                else if (Functions.GetType24(typesIds[cmb_ItemType.SelectedIndex]).StartsWith("a_Gathering") || Classes.Database.SystemOptions.GetVal("Items-Collecting") == "Y")		//تجميع الأصناف
                {
                    if (PLIST.Contains(P9))        //أصناف تجميع
                    {
                        RemoveTab(P9, ItemShoesSep, "أصناف تجميع");
                        RemoveTab(P10, ItemShoesStageSep, "تكلفة القطع");
                    }
                    if (PLIST.Contains(P11))       //أصناف الإنتاج
                        RemoveTab(P11, ItemProdSep, "أصناف الإنتاج");
                    if (PLIST.Contains(P12))      //الملحقات
                        RemoveTab(P12, ItemAccessSep, "الملحقات");
                    // The outer test lets this run with P8 attached only for a non-gathering type
                    // under "Items-Collecting". P8 is removed first so its re-add does not
                    // duplicate it.
                    if (PLIST.Contains(P8))
                        RemoveTab(P8, ItemsGatheringSep, "تجميع الأصناف");

                    // ifAdded is set to true here and to false in the leftover branch. The other
                    // branches, and a skipped tab block, leave it as it was.
                    ifAdded = true;
                    P8.Visible = true;
                    PLIST.Add(P8);
                    STRLIST.Add("تجميع الأصناف");
                    AddTab(PTab);

                    ITEMGatherVScroll.Clear();
                    // objects is filled before LoadData. Slot 0 is true when the rows come from
                    // ItemsCollecting and false when they come from ItemsGathering; slot 1 holds
                    // the item id.
                    ITEMGatherVScroll.objects = new object[2];
                    ITEMGatherVScroll.objects[0] = !Functions.GetType24(typesIds[cmb_ItemType.SelectedIndex]).StartsWith("a_Gathering") && Classes.Database.SystemOptions.GetVal("Items-Collecting") == "Y";
                    ITEMGatherVScroll.objects[1] = txt_ItemId.Text;

                    // The same two-part test as objects[0] chooses the source. A non-gathering
                    // type with "Items-Collecting" on reads ItemsCollecting rows; a gathering type
                    // reads ItemsGathering rows for the item.
                    if (!Functions.GetType24(typesIds[cmb_ItemType.SelectedIndex]).StartsWith("a_Gathering") && Classes.Database.SystemOptions.GetVal("Items-Collecting") == "Y")     // تجميع أصناف من معلومات الترشيد
                        ITEMGatherVScroll.LoadData(Classes.ItemsCollecting.retreiveItemsCollecting(txt_ItemId.Text));
                    else        // يجب ان تضاف الأصناف يدويا من قبل
                        ITEMGatherVScroll.LoadData(Classes.ItemsGathering.retreiveitemsgathering(txt_ItemId.Text));

                    if (PanelCount != 1)
                        P8.Visible = false;
                }
                else
                {
                    #region بواقي
                    // For every other type, each type-specific page is taken off. P6 was already
                    // handled before the branches.
                    if (PLIST.Contains(P8))        //تجميع الأصناف
                        RemoveTab(P8, ItemsGatheringSep, "تجميع الأصناف");
                    if (PLIST.Contains(P9))        //أصناف تجميع
                    {
                        RemoveTab(P9, ItemShoesSep, "أصناف تجميع");
                        RemoveTab(P10, ItemShoesStageSep, "تكلفة القطع");
                    }
                    if (PLIST.Contains(P11))       //أصناف الإنتاج
                        RemoveTab(P11, ItemProdSep, "أصناف الإنتاج");
                    if (PLIST.Contains(P12))      //الملحقات
                        RemoveTab(P12, ItemAccessSep, "الملحقات");

                    ifAdded = false;
                    #endregion
                }
            }

            // All optional detail fields are hidden at once, and each switch case below turns back
            // on only the ones its type needs. A field not named in a case therefore stays hidden.
            lblCHRange.Visible = cbChRange.Visible = lblItemLength.Visible = tbItemLength.Visible = lblWeight.Visible = tbWeight.Visible = lbl_Height.Visible = txt_Height.Visible = lblExp.Visible = tbExpDays.Visible = lblItemCost.Visible = txt_ItemCost.Visible = lblroof.Visible = tbRoof.Visible = lblColor.Visible = tbColor.Visible = false;
            // What the category's case below hides or renames is shown again for the other types.
            PTab.Visible = lblBarCode.Visible = true;
            L_TextName.Text = Functions.getLangStr("ItemName", "");

            AddImageColorTab();

            // P6 was removed before the branches, so for every type except a_ProdAuto it is added
            // back here under the supplier caption, when EnableItemAccounts is on. Its rows are
            // reloaded for the current item.
            if (PLIST != null && EnableItemAccounts && !(typesIds[cmb_ItemType.SelectedIndex].StartsWith("a_ProdAuto")))
            {
                PLIST.Add(P6);
                STRLIST.Add(Functions.getLangStr("Supplier"));
                List<ItemAccounts> l = Classes.ItemAccounts.AllItemAccounts(txt_ItemId.Text);
                ISuppliersVScroll.Clear();
                ISuppliersVScroll.LoadData(l);
                AddTab(PTab);
            }

            // Only the exact id "a_SerialNumber" counts as serial; "a_SerialNumberDate" does not.
            // For serial items the quantity default becomes "0" and txt_quant.Tag becomes "3".
            // Otherwise the quantity keeps the "1" set at the top.
            isSerial = false;
            if (cmb_ItemType.SelectedIndex >= 0 && typesIds[cmb_ItemType.SelectedIndex].Equals("a_SerialNumber"))
            {
                isSerial = true;
                LOldSerial.Visible = true;
                txt_SerialStr.Visible = true;
                ControlsStyle.TextBox_Effects(txt_quant, "0");
                txt_quant.Tag = "3";
            }
            else
            {
                isSerial = false;
                LOldSerial.Visible = false;
                txt_SerialStr.Visible = false;
            }
            // This caption is provisional: several switch cases set lblroof.Text again, for
            // example "a_Gold" and the shoe types.
            if (typesIds[cmb_ItemType.SelectedIndex].Equals("a_storeCount"))
                lblroof.Text = "حاسب على قيمة";
            else if (cmb_ItemType.SelectedIndex >= 0 && typesIds[cmb_ItemType.SelectedIndex].Equals("a_storeNote"))
                lblroof.Text = "التعريف";
            else
                lblroof.Text = Functions.getLangStr("Shelf");

            lbl_Height.Text = Functions.getLangStr("Thickness");
            lbl_ItemGroupb_al.Visible = txt_ItemGroupb_al.Visible = false;
            btn_CopyProfiel.Visible = false;

            // t is the GetType24 form of the id and drives the switch and the ShoesMap caption.
            // The "c_cont" button checks and the serial and shelf checks compare the raw id
            // instead.
            var t = Functions.GetType24(typesIds[cmb_ItemType.SelectedIndex]);

            // The buttons are laid out from the right edge of PTab, 20 below its bottom. A null is
            // passed in place of any button this state leaves out. The "a_al" and "b_al" cases
            // call this again with their own set.
            if (add)
                ControlsStyle.ArrangeButtonsNew(PP, PTab.Right, PTab.Bottom + 20, 20, true,
                   btn_Add, Vars.BarcodeVisible ? btn_Print : null, btn_Back);
            else
                ControlsStyle.ArrangeButtonsNew(PP, PTab.Right, PTab.Bottom + 20, 20, true,
                    btn_Save, btn_new, typesIds[cmb_ItemType.SelectedIndex].Equals("c_cont") ? btn_NewCont : null,
                    Vars.BarcodeVisible ? btn_Print : null,
                    ShoesMap ? btn_MapShoes : null, btn_Back);

            label18.Text = Functions.getLangStr("Unit");
            // Units are loaded only when no source is bound. The gathering case unbinds the source
            // and fills two fixed entries, so the next change to another type reloads the units
            // here, and the default case always reloads them.
            if (cmb_unit.DataSource == null)
            {
                cmb_unit.Items.Clear();
                cmb_unit.DataSource = ItemUnit.AllItemUnit().ToArray();
            }

            // With ShoesMap on, the button caption depends on whether the type's GetType24 form
            // starts with "a_Shoes" or the selected type record is marked Color.
            if (ShoesMap)
                if (t.StartsWith("a_Shoes") || (ItemsTypes24Selected != null && ItemsTypes24Selected.Color == Enums.Color.Color))
                    btn_MapShoes.labelText = "باركودات";
                else
                    btn_MapShoes.labelText = "ط باركود";

            switch (t)
            {
                // وقود غاز
                case "a_GatheringGaz":
                // Gathering types reuse the unit combo as a two-entry method picker. DataSource is
                // set to null first because WinForms does not allow editing Items while a data
                // source is bound.
                case "a_Gathering":
                    label18.Text = "الطريقة";
                    cmb_unit.Visible = true;
                    label18.Visible = true;

                    cmb_unit.DataSource = null;
                    cmb_unit.Items.Clear();
                    cmb_unit.Items.Add("مغلق");
                    cmb_unit.Items.Add("مفتوح");

                    cmb_unit.BringToFront();
                    label18.BringToFront();
                    break;
                case "a_Gold":
                    tbRoof.Tag = 2;
                    lblroof.Text = "العيار";
                    cmb_unit.Visible = true;
                    label18.Visible = true;

                    // Gold shows only the expiry, cost and shelf fields, with the shelf field
                    // retagged and relabelled.
                    lblCHRange.Visible = cbChRange.Visible = lblItemLength.Visible = tbItemLength.Visible = lblWeight.Visible = tbWeight.Visible = txt_Height.Visible = lbl_Height.Visible = false;
                    lblExp.Visible = tbExpDays.Visible = txt_ItemCost.Visible = lblItemCost.Visible = lblroof.Visible = tbRoof.Visible = true;

                    ControlsStyle.PanelBackground(P1, 1, 4);
                    break;
                case "a_ProdAuto":
                case "a_store":
                case "a_storeAccess":
                case "a_storeDate":
                case "a_storeNote":
                case "a_storeNoteC1":
                case "a_storeSerial":
                case "a_storeNotePicture":
                case "a_SerialNumber":
                case "a_SerialNumberDate":
                case "a_storeCount":
                case "a_Volume":
                case "a_Yard":
                case "a_multiply":
                    // The weight and height fields are reused for preparing time and a manual id.
                    // They are shown only when the PreparingTime and ManualId2 flags are on, and
                    // relabelled only then.
                    lblWeight.Visible = tbWeight.Visible = PreparingTime;
                    txt_Height.Visible = lbl_Height.Visible = ManualId2;
                    if (PreparingTime)
                        lblWeight.Text = Functions.getLangStr("PreparingTime");
                    if (ManualId2)
                        lbl_Height.Text = Functions.getLangStr("ManualId");

                    tbExpDays.Tag = 0;
                    lblExp.Text = Functions.getLangStr("NumberOfDaysForExpiryDate");
                    cmb_unit.Visible = true;
                    label18.Visible = true;

                    lblCHRange.Visible = cbChRange.Visible = lblItemLength.Visible = tbItemLength.Visible = false;
                    lblExp.Visible = tbExpDays.Visible = txt_ItemCost.Visible = lblItemCost.Visible = lblroof.Visible = tbRoof.Visible = true;

                    ControlsStyle.PanelBackground(P1, 1, 4);
                    break;
                case "a_Shoes_SC":
                case "a_Shoes":		// نوع النمر
                    tbExpDays.Tag = 0;
                    lblExp.Text = Functions.getLangStr("NumberOfDaysForExpiryDate");
                    cmb_unit.Visible = true;
                    label18.Visible = true;

                    // Besides expiry, cost and shelf, the shoe types show the color fields hidden
                    // at the top.
                    lblCHRange.Visible = cbChRange.Visible = lblItemLength.Visible = tbItemLength.Visible = lblWeight.Visible = tbWeight.Visible = lbl_Height.Visible = txt_Height.Visible = false;
                    lblExp.Visible = tbExpDays.Visible = lblItemCost.Visible = txt_ItemCost.Visible = lblroof.Visible = tbRoof.Visible = lblColor.Visible = tbColor.Visible = true;

                    lblroof.Text = "النمر";

                    ControlsStyle.PanelBackground(P1, 1, 4);
                    showColors();
                    hideColors();
                    break;
                case "a_Shoes_S":		// نوع مفرد
                    tbExpDays.Tag = 0;
                    lblExp.Text = Functions.getLangStr("NumberOfDaysForExpiryDate");
                    cmb_unit.Visible = true;
                    label18.Visible = true;

                    // The single shoe type shows shelf but keeps the color fields hidden. The
                    // colored type below does the opposite.
                    lblCHRange.Visible = cbChRange.Visible = lblItemLength.Visible = tbItemLength.Visible = lblWeight.Visible = tbWeight.Visible = lbl_Height.Visible = txt_Height.Visible = lblColor.Visible = tbColor.Visible = false;
                    lblExp.Visible = tbExpDays.Visible = lblItemCost.Visible = txt_ItemCost.Visible = lblroof.Visible = tbRoof.Visible = true;

                    lblroof.Text = "النمر";

                    ControlsStyle.PanelBackground(P1, 1, 4);
                    break;
                case "a_Shoes_C":		// نوع ملون
                    tbExpDays.Tag = 0;
                    lblExp.Text = Functions.getLangStr("NumberOfDaysForExpiryDate");
                    cmb_unit.Visible = true;
                    label18.Visible = true;

                    lblCHRange.Visible = cbChRange.Visible = lblItemLength.Visible = tbItemLength.Visible = lblWeight.Visible = tbWeight.Visible = lbl_Height.Visible = txt_Height.Visible = lblroof.Visible = tbRoof.Visible = false;
                    lblExp.Visible = tbExpDays.Visible = lblItemCost.Visible = txt_ItemCost.Visible = lblColor.Visible = tbColor.Visible = true;

                    ControlsStyle.PanelBackground(P1, 1, 4);
                    showColors();
                    hideColors();
                    break;
                case "a_VegetableMarket":
                    cmb_unit.Visible = true;
                    label18.Visible = true;

                    // This type shows the weight, expiry and cost fields and gives the expiry and
                    // weight labels captions of their own.
                    lblCHRange.Visible = cbChRange.Visible = lblItemLength.Visible = tbItemLength.Visible = lblroof.Visible = tbRoof.Visible = lbl_Height.Visible = txt_Height.Visible = false;
                    lblWeight.Visible = tbWeight.Visible = lblExp.Visible = tbExpDays.Visible = lblItemCost.Visible = txt_ItemCost.Visible = true;
                    lblExp.Text = "سعر الفارغ";
                    lblWeight.Text = "نسبة " + Functions.getLangStr("Baladiya");
                    break;
                case "a_storeTax":
                    cmb_unit.Visible = true;
                    label18.Visible = true;

                    // In the tax and discount cases tbWeight holds the rate or amount. Its text is
                    // reset to "0.0" each time, so a value typed for an earlier type is not kept.
                    lblWeight.Visible = tbWeight.Visible = true;
                    lblWeight.Text = "الضريبة";
                    tbWeight.Tag = 1;
                    ControlsStyle.PanelBackground(P1, 1, 4);
                    tbWeight.Text = "0.0";
                    break;
                case "a_storeDiscountPercentage":
                    cmb_unit.Visible = label18.Visible = true;
                    // The percentage-discount case also shows the shelf fields; the other discount
                    // and tax cases do not.
                    lblWeight.Visible = tbWeight.Visible = lblroof.Visible = tbRoof.Visible = true;
                    lblWeight.Text = "نسبة الخصم";
                    tbWeight.Tag = 1;
                    ControlsStyle.PanelBackground(P1, 1, 4);
                    tbWeight.Text = "0.0";
                    break;
                case "a_storeDiscbonusPercentage":
                    cmb_unit.Visible = label18.Visible = true;
                    lblWeight.Visible = tbWeight.Visible = true;
                    lblWeight.Text = "نسبة الخصم";
                    tbWeight.Tag = 1;
                    ControlsStyle.PanelBackground(P1, 1, 4);
                    tbWeight.Text = "0.0";
                    break;
                case "a_storeTaxbonusPercentage":
                    cmb_unit.Visible = label18.Visible = true;
                    lblWeight.Visible = tbWeight.Visible = true;
                    lblWeight.Text = "نسبة الضريبة";
                    tbWeight.Tag = 1;
                    ControlsStyle.PanelBackground(P1, 1, 4);
                    tbWeight.Text = "0.0";
                    break;
                case "a_storeDiscountNumber":
                    cmb_unit.Visible = label18.Visible = true;
                    lblWeight.Visible = tbWeight.Visible = true;
                    lblWeight.Text = "قيمة الخصم";
                    tbWeight.Tag = 1;
                    ControlsStyle.PanelBackground(P1, 1, 4);
                    tbWeight.Text = "0.0";
                    break;
                case "a_storeVol":      // حجم
                    cmb_unit.Visible = label18.Visible = true;
                    cbChRange.Visible = lblCHRange.Visible = false;
                    // Volume uses four measures: the length and weight fields take new captions,
                    // plus the height and shelf fields.
                    lblWeight.Visible = tbWeight.Visible = lblItemLength.Visible = tbItemLength.Visible = txt_Height.Visible = lbl_Height.Visible = tbRoof.Visible = lblroof.Visible = true;
                    lblItemLength.Text = "طول";
                    lblWeight.Text = "عرض";
                    tbWeight.Tag = 2;
                    lblItemLength.Tag = 2;
                    tbWeight.Text = "0.0";
                    tbItemLength.Text = "0.0";
                    txt_Height.Text = "0.0";

                    // setBoxesBounds is called twice with the same arguments except the first
                    // number, 18 then 43, and the control array. Labels and boxes are passed in
                    // matching order: shelf, height, weight, length.
                    ControlsStyle.setBoxesBounds(18, 25, 10, null, tbItemMax.Left - 5, 790, new double[] { 1, 1, 1, 1 },
                        new Control[] { lblroof, lbl_Height, lblWeight, lblItemLength });
                    ControlsStyle.setBoxesBounds(43, 25, 10, null, tbItemMax.Left - 5, 790, new double[] { 1, 1, 1, 1 },
                        new Control[] { tbRoof, txt_Height, tbWeight, tbItemLength });

                    ControlsStyle.PanelBackground(P1, 1, 4);
                    break;
                case "a_storeArea":     // مساحة
                case "a_storeArea_Note":     // مساحة بتعريفة
                    cmb_unit.Visible = label18.Visible = true;
                    lblExp.Visible = tbExpDays.Visible = lblCHRange.Visible = cbChRange.Visible = txt_Height.Visible = lbl_Height.Visible = false;
                    lblWeight.Visible = tbWeight.Visible = lblItemLength.Visible = tbItemLength.Visible = tbRoof.Visible = lblroof.Visible = true;
                    lblItemLength.Text = "طول";
                    lblWeight.Text = "عرض";
                    // Area is like volume without height. txt_Height is still reset to "0.0"
                    // although it stays hidden.
                    tbWeight.Tag = 1;
                    tbItemLength.Tag = 1;
                    tbWeight.Text = "0.0";
                    tbItemLength.Text = "0.0";
                    txt_Height.Text = "0.0";
                    ControlsStyle.PanelBackground(P1, 1, 4);
                    break;
                case "a_al":
                    cmb_unit.Visible = label18.Visible = true;
                    lblExp.Visible = tbExpDays.Visible = lblItemLength.Visible = tbItemLength.Visible = txt_Height.Visible = lbl_Height.Visible = lblWeight.Visible = tbWeight.Visible = false;
                    lblCHRange.Visible = cbChRange.Visible = txt_ItemCost.Visible = lblItemCost.Visible = lblroof.Visible = tbRoof.Visible = true;
                    lblroof.Text = Functions.getLangStr("SynonymousItem");

                    // The buttons from the common layout above are replaced with this case's set.
                    // In edit mode btn_CopyProfiel is included unless ITQAN2024 is on.
                    if (add) ControlsStyle.ArrangeButtonsNew(PP, PTab.Right, PTab.Bottom + 20, 20, true, btn_Add, btn_Back);
                    else ControlsStyle.ArrangeButtonsNew(PP, PTab.Right, PTab.Bottom + 20, 20, true, btn_Save, btn_new, typesIds[cmb_ItemType.SelectedIndex].Equals("c_cont") ? btn_NewCont : null, Vars.ITQAN2024 ? null : btn_CopyProfiel, btn_Back);
                    break;
                case "b_al":		// نوع به أصناف بديلة		
                    lbl_ItemGroupb_al.Visible = txt_ItemGroupb_al.Visible = true;

                    // The P5 page is taken off for this type. The default case adds it back for
                    // other types when "Edit-Initial-Quantity" is "Y".
                    if (PLIST != null && PLIST.Contains(P5))
                        RemoveTab(P5, ItemFirstQuantSep, Functions.getLangStr("OpeningBalance"));

                    cmb_unit.Visible = label18.Visible = true;
                    lblExp.Visible = tbExpDays.Visible = lblCHRange.Visible = cbChRange.Visible = txt_ItemCost.Visible = lblItemCost.Visible = false;
                    txt_Height.Visible = lbl_Height.Visible = true;
                    lbl_Height.Text = Functions.getLangStr("SectionArea");
                    lblItemLength.Visible = tbItemLength.Visible = lblWeight.Visible = tbWeight.Visible = lblroof.Visible = tbRoof.Visible = true;

                    Pic_Image.Visible = true;

                    // btn_CopyProfiel is shown and passed to the layout only when ITQAN2024 is
                    // off; in edit mode btn_SaveMulti is added too.
                    btn_CopyProfiel.Visible = !Vars.ITQAN2024;

                    if (add)
                        ControlsStyle.ArrangeButtonsNew(PP, PTab.Right, PTab.Bottom + 20, 20, true, btn_Add, btn_Back);
                    else
                        ControlsStyle.ArrangeButtonsNew(PP, PTab.Right, PTab.Bottom + 20, 20, true, btn_Save, btn_new, typesIds[cmb_ItemType.SelectedIndex].Equals("c_cont") ? btn_NewCont : null, !Vars.ITQAN2024 ? btn_CopyProfiel : null, btn_SaveMulti, btn_Back);
                    break;
                case "a_storePicture":      // صورة
                    tbExpDays.Tag = 0;
                    lblExp.Text = Functions.getLangStr("NumberOfDaysForExpiryDate");
                    cmb_unit.Visible = true;
                    label18.Visible = true;

                    lblCHRange.Visible = cbChRange.Visible = txt_Height.Visible = lbl_Height.Visible = false;
                    lblExp.Visible = tbExpDays.Visible = lblItemCost.Visible = txt_ItemCost.Visible = lblroof.Visible = tbRoof.Visible = true;

                    // With loadStoreAsAlumn on, the picture type shows length and weight fields
                    // tagged 3. The shelf label takes the synonymous-item caption, and the shelf
                    // caption moves to the height field. Otherwise it behaves like the plain store
                    // types.
                    if (loadStoreAsAlumn)
                    {
                        tbItemLength.Tag = tbWeight.Tag = 3;
                        lblItemLength.Visible = tbItemLength.Visible = lblWeight.Visible = tbWeight.Visible = true;
                        lblroof.Text = Functions.getLangStr("SynonymousItem");
                        txt_Height.Visible = lbl_Height.Visible = true;
                        txt_Height.Tag = "";
                        lbl_Height.Text = Functions.getLangStr("Shelf");
                    }
                    else
                    {
                        lblItemLength.Visible = tbItemLength.Visible = lblWeight.Visible = tbWeight.Visible = false;
                        lblroof.Text = Functions.getLangStr("Shelf");
                        lblWeight.Visible = tbWeight.Visible = PreparingTime;
                        lbl_Height.Visible = txt_Height.Visible = ManualId2;
                        if (PreparingTime)
                            lblWeight.Text = Functions.getLangStr("PreparingTime");
                        if (ManualId2)
                            lbl_Height.Text = Functions.getLangStr("ManualId");
                    }

                    ControlsStyle.PanelBackground(P1, 1, 4);
                    break;
                case "a_withUnit":  // المنتج مع اختيار الوحدة الافتراضية
                    lblWeight.Visible = tbWeight.Visible = true;
                    lblWeight.Text = "الوحدة الافتراضية";
                    // The weight field is reused with its own caption and an empty Tag.
                    tbWeight.Tag = "";
                    ControlsStyle.PanelBackground(P1, 1, 4);
                    break;
                case "c_cont":
                    cmb_unit.Visible = label18.Visible = true;
                    L_TextName.Text = Functions.getLangStr("CategoryName");
                    lblCHRange.Visible = cbChRange.Visible = true;
                    // Adding the range label and combo to Pup moves them there, since a WinForms
                    // control has one parent. They are placed where the now hidden cost label and
                    // box sit.
                    Pup.Controls.Add(lblCHRange);
                    Pup.Controls.Add(cbChRange);
                    lblItemCost.Visible = txt_ItemCost.Visible = lblBarCode.Visible = txt_Height.Visible = lbl_Height.Visible = false;
                    lblCHRange.Location = lblItemCost.Location;
                    cbChRange.Location = txt_ItemCost.Location;
                    // The money-account check box follows the global STN flag for categories, and
                    // the default case hides it.
                    Chk_ItemsMoneyAcc.Visible = Classes.Database.GlobalVars.STN;

                    // PTab stays visible for a category only when ParentImg or ItemWeb is true.
                    if (!ParentImg && !ItemWeb)
                        PTab.Visible = (false);
                    break;
                default:
                    // Units are reloaded even if bound, so the default types always show the full
                    // unit list.
                    cmb_unit.DataSource = ItemUnit.AllItemUnit().ToArray();
                    cmb_unit.Visible = label18.Visible = true;
                    Chk_ItemsMoneyAcc.Visible = false;

                    // The picture box is hidden unless "Item-Grouping" is "Y" or ItemWeb is on.
                    if (Classes.Database.SystemOptions.GetVal("Item-Grouping") != "Y" && !ItemWeb)
                        Pic_Image.Visible = false;

                    // The opening-balance page is added only if PTab does not already contain P5
                    // and the option "Edit-Initial-Quantity" is "Y".
                    if (!PTab.Contains(P5))
                    {
                        if (Classes.Database.SystemOptions.GetVal("Edit-Initial-Quantity") == "Y")
                        {
                            P5.Visible = true;
                            PLIST.Add(P5);
                            STRLIST.Add(Functions.getLangStr("OpeningBalance"));
                            AddTab(PTab);
                        }
                    }
                    break;
            }

            // For ITQAN2024 the color fields are shown when the selected type record is marked
            // Color, on top of what the switch set. Any exception here is caught and ignored, so
            // the handler still reaches choosePrinter.
            if (Vars.ITQAN2024)		// ملون
            {
                try
                {
                    if (ItemsTypes24Selected != null && ItemsTypes24Selected.Color == Enums.Color.Color)
                    {
                        lblColor.Visible = tbColor.Visible = true;
                        showColors();
                        hideColors();
                    }
                }
                catch { }
            }

            // cbPrinters was hidden at the start; choosePrinter runs last, after all fields and
            // buttons are set for the new type.
            choosePrinter();
        }
        #endregion
    }
}
