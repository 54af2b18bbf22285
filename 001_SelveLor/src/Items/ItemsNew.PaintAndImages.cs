/*
 * Sets up the item editing form the first time it paints. It builds its tab panels from the
 * selected item type and system options, loads price-list rows and unit-equivalent headers, and
 * manages four image slots filled from the files host. Text from the search box can carry over as
 * a barcode or an item name. PP_Paint fills PLIST and STRLIST as parallel lists: CreateMyTab
 * builds tabs from what has been gathered, and AddTab adds each later one. The image handlers
 * share the IMG field, which the hover handler sets and the change and remove handlers then act
 * on. The price rows scroll through startIndex.
 */
using SelveLor.Accounts;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Items.ItemControls;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Items
{
    public partial class ItemsNew : Form, IMessageFilter
    {
        private void choosePrinter()
        {
            // Only item types whose id starts with "a_store" get a printer picker; all other types
            // keep the plain tbRoof text box.
            if (typesIds[this.cmb_ItemType.SelectedIndex].StartsWith("a_store"))
            {
                var _printers = SelveLor.Classes.Database.SystemOptions.GetVal("TouchOrder-Printers");
                // The option holds printer names separated by '|'. An empty or blank option leaves
                // the form unchanged.
                if (!_printers.Trim().Equals(""))
                {
                    var listDataSource = _printers.Split('|').ToList();
                    // An Arabic entry goes at the end of the list as an extra choice after the
                    // configured printers.
                    listDataSource.Add("عدم الطباعة");
                    this.cbPrinters.DataSource = listDataSource;
                    this.cbPrinters.Size = this.tbRoof.Size;
                    // The Contains check keeps a repeated call from adding the combo box to the
                    // parent a second time.
                    if(!this.tbRoof.Parent.Controls.Contains(this.cbPrinters))
                        this.tbRoof.Parent.Controls.Add(this.cbPrinters);
                    // The combo box takes the text box's size and position, so it sits exactly in
                    // its place.
                    this.cbPrinters.Location = this.tbRoof.Location;
                    this.cbPrinters.Show();
                    this.lblroof.Text = "الطابعة الإضافية";
                    this.tbRoof.Hide();
                    // tbRoof is hidden but still carries the chosen printer name. It starts with
                    // the first list entry.
                    this.tbRoof.Text = cbPrinters.SelectedItem.ToString();
                }
            }
        }
        private void LoadItemUnitEquivalentPriceHeader()
        {
            // Builds one header label plus a thin gray divider for each price list, placed in
            // front of the three fixed unit columns.
            var arr = PriceLists.AllPriceLists();
            // listIUEPriceCtrl and listIUEPriceWidth grow in step, two entries each per price
            // list, so index i in one always matches index i in the other.
            listIUEPriceCtrl = new List<Control>() {
               this.L_UnitBarcode,
               this.L_UnitQuantity,
               this.L_UnitStr
               };
            listIUEPriceWidth = new List<double>() {
                3,
                1,
                2
            };

            for (int i = 0; i < arr.Count; i++)
            {
                var pl = arr[i];
                Label head = new Label();
                head.Text = pl.PriceListString;
                head.AutoSize = false;
                head.TextAlign = ContentAlignment.BottomCenter;

                Label line = new Label();
                line.AutoSize = false;
                line.BackColor = Color.Gray;
                line.Height = 20;
                line.Width = 1;
                // Inserting at index 0 puts each later price list before earlier ones. For two
                // lists A (type '1') and B, the controls end up as headB, lineB, headA, lineA,
                // barcode, quantity, unit, and the widths as 2, 0.05, 1, 0.05, 3, 1, 2.
                listIUEPriceCtrl.Insert(0, line);
                listIUEPriceCtrl.Insert(0, head);
                listIUEPriceWidth.Insert(0, 0.05);
                // A price list of type '1' gets a header width of 1; every other type gets 2.
                if (!pl.PriceListType.Equals('1'))
                    listIUEPriceWidth.Insert(0, 2);
                else
                    listIUEPriceWidth.Insert(0, 1);
                P7.Controls.Add(line);
                P7.Controls.Add(head);
            }
            // Positions the headers from the two parallel lists once every price list has been
            // added.
            ArrangeHeaderIUEPrice();
            ControlsStyle.PanelBackground(this.P7);
        }
        private void AddBarcode()
        {
            // Nothing happens when no search box has been registered.
            if (GlobalVars.ItemSearchTextBox != null)
            {
                // Only numeric text typed as a barcode is treated as a barcode. Any other search
                // text becomes the new item's name.
                if (GlobalVars.isItemSearchTextBoxBarcode && 
                    !string.IsNullOrWhiteSpace(GlobalVars.ItemSearchTextBox.Text) &&
                    validateIsNumber(GlobalVars.ItemSearchTextBox.Text))
                {
                    if (EnableItemUnitEquivalent)
                    {
                        try
                        {
                            bool isFound = false;
                            // Looks for the first visible unit-equivalent row with Id 0, meaning a
                            // row not yet saved, and writes the barcode into it.
                            while (true)
                            {
                                for (var i = 0; i < IUEVScroll.rscindex; i++)
                                {
                                    var ctrl = (ItemUnitEquivalentControl)IUEVScroll.MyControl[i];
                                    var IUE = ctrl.getItemUnitEquivalent();
                                    if (IUE.Id == 0)
                                    {
                                        isFound = true;
                                        ctrl.txt_Barcode.Text = GlobalVars.ItemSearchTextBox.Text;
                                        break;
                                    }
                                }
                                if (isFound)
                                {
                                    break;
                                }
                                // If no blank row is visible, the scroller moves down once and the
                                // rows are checked once more. Setting isFound here ends the loop
                                // after that second pass even when no blank row turned up.
                                IUEVScroll.Scroll_D_Click(null, null);
                                isFound = true;
                            }
                        }
                        catch { }
                    }
                    else
                    {
                        // With unit equivalents off, the scanned code goes to the main barcode
                        // field and the name is cleared.
                        txt_ItemName.Text = "";
                        txt_BarcodeStr.Text = GlobalVars.ItemSearchTextBox.Text;
                    }
                }
                else
                    txt_ItemName.Text = GlobalVars.ItemSearchTextBox.Text;
            }
        }
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            // Runs only on the first paint. Later repaints return at once, so the tabs are built a
            // single time.
            if (!firstTime)
                return;
            // A panel shown below (the stores' with STN) paints the card again at once under Mono.
            firstTime = false;
            // PLIST and STRLIST pair each tab panel with its caption, in tab order.
            PLIST = new List<Panel>();
            STRLIST = new List<string>();
            ControlsStyle.PanelBackground(PTab);
            if (EnableItemUnitEquivalent)
            {
                P7.Visible = true;
                PLIST.Add(P7);
                STRLIST.Add("الوحدات المكافئة");
                LoadItemUnitEquivalentPriceHeader();
                var arr = ItemUnitEquivalent.AllItemUnitEquiv(txt_ItemId.Text);


                // The scroller rows receive, in this order: the item id, the multibarcode setting,
                // the MultiUnitEquiv setting, and the form itself. Clear runs before LoadData so
                // rows from an earlier load are gone.
                IUEVScroll.objects = new object[4]; IUEVScroll.objects[0] = txt_ItemId.Text; IUEVScroll.objects[1] = multibarcode; IUEVScroll.objects[2] = MultiUnitEquiv;
                IUEVScroll.objects[3] = this; IUEVScroll.Clear(); IUEVScroll.LoadData<ItemUnitEquivalent>(arr);
            }
            // For a new item, this runs after the unit-equivalent rows load, so a scanned barcode
            // can land in a blank row.
            if (add) AddBarcode();
            // The price-list tab appears only when unit equivalents are off, the type is neither
            // "b_al" nor "c_cont", and ParentImg is false. If only ParentImg blocks it, P2 is
            // neither added nor hidden.
            if (!EnableItemUnitEquivalent && typesIds[cmb_ItemType.SelectedIndex] != "b_al" && typesIds[cmb_ItemType.SelectedIndex] != "c_cont")
            {
                if (!ParentImg)
                {
                    STRLIST.Add(Global.Functions.getLangStr("PriceListsTable"));
                    PLIST.Add(P2);
                }
            }
            else
            {
                P2.Visible = false;
            }
            if (!ParentImg && (typesIds[cmb_ItemType.SelectedIndex] != "c_cont"))
            {
                //details Panel
                PLIST.Add(P1);
                STRLIST.Add(Global.Functions.getLangStr("Details"));
            }

            // The images tab shows for ParentImg or for any type except "c_cont", so a ParentImg
            // form can have images and no details tab.
            if (ParentImg || (typesIds[cmb_ItemType.SelectedIndex] != "c_cont"))
            {
                //image Panel
                PLIST.Add(P3);
                STRLIST.Add(Global.Functions.getLangStr("Images"));
            }

            if (ItemWeb)
            {
                ItemsWeb iw = ItemsWeb.RetreiveObj(txt_ItemId.Text);
                txt_ItemGroupVal.Text = iw?.Value;
                // The stored value is a comma list of four flags. The checkboxes chk_web1 to
                // chk_web4 take entries 0 to 3, and are set only when at least four entries exist.
                // Convert.ToBoolean expects "True" or "False" text.
                var grps = iw?.Value?.Split(',');
                for (int i = 1; i <= 4; i++)
                {
                    P_ItemsWeb.Controls["chk_web" + i].Visible = true;
                    if (grps != null && grps.Length >= 4)
                        ((CheckBox)P_ItemsWeb.Controls["chk_web" + i]).Checked = Convert.ToBoolean(grps[i - 1]);
                }
                // For "c_" types the web options get their own tab. For other types the panel
                // moves into the details panel at (10,10), with each control left-aligned at 10.
                if (typesIds[cmb_ItemType.SelectedIndex].StartsWith("c_"))
                {
                    PLIST.Add(P_ItemsWeb);
                    STRLIST.Add(Global.Functions.getLangStr("Options"));
                }
                else
                {
                    foreach (Control c in P_ItemsWeb.Controls)
                        c.Left = 10;
                    P_ItemsWeb.Left = 10;
                    P_ItemsWeb.Top = 10;
                    P1_Sub_Det.Controls.Add(P_ItemsWeb);
                }
                //ItemWeb Panel
                ControlsStyle.PanelBackground(P_ItemsWeb);
            }
            //notes Panel
            if (!ParentImg && (typesIds[cmb_ItemType.SelectedIndex] != "c_cont"))
            {
                PLIST.Add(P4);
                STRLIST.Add(Global.Functions.getLangStr("Notes"));
            }

            // Gathering and "b_al" items hide the opening-balance panel. Other items show it as a
            // tab only when the Edit-Initial-Quantity option is "Y" and ParentImg is false.
            if (item != null && (Global.Functions.GetType24(item.ItemType).StartsWith("a_Gathering") || Global.Functions.GetType24(item.ItemType).Equals("b_al")))
            {
                P5.Visible = false;
            }
            else
            {
                if ((!ParentImg))
                {
                    if (SystemOptions.GetVal("Edit-Initial-Quantity") == "Y")
                    {
                        PLIST.Add(P5);
                        STRLIST.Add(Global.Functions.getLangStr("OpeningBalance"));
                    }
                }
            }

            if (Classes.Database.GlobalVars.STN)
            {
                // With STN on, the per-store grid and its scroll buttons replace the single
                // quantity and price boxes.
                P_Stores.Visible = PS_UP.Visible = label25.Visible = label55.Visible = label56.Visible = label57.Visible = PS_DOWN.Visible = true;
                txt_quant.Visible = txt_price.Visible = label17.Visible = label16.Visible = false;
                P_Stores.BringToFront();
                // P5 is made visible only while the store rows load and is hidden right after.
                // Whether it appears is left to the tab handling.
                P5.Visible = true;
                IStoreScroll.Clear();
                IStoreScroll.LoadData<SelveLor.Classes.Stores>(SelveLor.Classes.Stores.AllStores(false, false, item == null ? "" : item.ItemId, listStoreInv, true));
                P5.Visible = false;
            }
            
            // Production-auto items use P6 for production costs under an Arabic caption. Otherwise
            // P6 serves as the supplier tab when EnableItemAccounts is set. Both branches load the
            // same ItemAccounts data.
            if (typesIds[cmb_ItemType.SelectedIndex].Equals("a_ProdAuto"))
            {
                P6.Visible = true;
                PLIST.Add(P6);
                STRLIST.Add("مصاريف الانتاج");
                var arr = ItemAccounts.AllItemAccounts(txt_ItemId.Text);
                ISuppliersVScroll.Clear();
                ISuppliersVScroll.LoadData<ItemAccounts>(arr);
            }
            else if (EnableItemAccounts)
            {
                P6.Visible = true;
                PLIST.Add(P6);
                STRLIST.Add(Global.Functions.getLangStr("Supplier"));
                var arr = ItemAccounts.AllItemAccounts(txt_ItemId.Text);
                ISuppliersVScroll.Clear();
                ISuppliersVScroll.LoadData<ItemAccounts>(arr);
            }
            if (SystemOptions.GetVal("Item-Quantity-Item-Form") == "Y")
            {


                P_MultiStores.Visible = true;
                PLIST.Add(P_MultiStores);
                STRLIST.Add("الكميات");
                // Setting DataSource to null first forces the grid to rebind. The item id is
                // passed wrapped in single quotes, and the first three columns stay hidden.
                dgv_Stores.DataSource = null;
                dgv_Stores.DataSource = Classes.Items.ItemsParentStores("'" + txt_ItemId.Text + "'");
                dgv_Stores.Columns[0].Visible = dgv_Stores.Columns[1].Visible = dgv_Stores.Columns[2].Visible = false;
            }

            // Builds the tab strip from the panels gathered so far. Each panel added after this
            // point gets its own AddTab call right after its caption.
            CreateMyTab(PTab);

            Panel_EngItemStr.Visible = false;
            if (showbarcodes)
            {
                this.PBarCodes.Visible = true;
                // Adds the panel offset of Pup to the barcode box's offset, so the barcode list
                // lines up under that box in the parent's coordinates.
                this.PBarCodes.Left = this.Pup.Left + this.txt_BarcodeStr.Left;
                PBarCodes.BringToFront();
            }
            ifAdded = false;


            // The gathering tab shows for saved gathering items, or for any item when
            // Items-Collecting is "Y". Units are loaded only when this tab is absent.
            if ((item != null && Global.Functions.GetType24(item.ItemType).StartsWith("a_Gathering")) || SystemOptions.GetVal("Items-Collecting") == "Y")
            {
                ifAdded = true;
                P8.Visible = true;
                PLIST.Add(P8);
                STRLIST.Add("تجميع الأصناف");
                AddTab(PTab);

                ITEMGatherVScroll.Clear();
                ITEMGatherVScroll.objects = new object[2];
                // objects[0] is true when the selected type is not a gathering type and collecting
                // is on. In that case the rows are ItemsCollecting rather than ItemsGathering.
                ITEMGatherVScroll.objects[0] = !Global.Functions.GetType24(typesIds[cmb_ItemType.SelectedIndex]).StartsWith("a_Gathering") && SystemOptions.GetVal("Items-Collecting") == "Y";
                ITEMGatherVScroll.objects[1] = txt_ItemId.Text;
                if (!Global.Functions.GetType24(typesIds[cmb_ItemType.SelectedIndex]).StartsWith("a_Gathering") && SystemOptions.GetVal("Items-Collecting") == "Y")
                    ITEMGatherVScroll.LoadData<ItemsCollecting>(ItemsCollecting.retreiveItemsCollecting(txt_ItemId.Text));
                else
                    ITEMGatherVScroll.LoadData<ItemsGathering>(ItemsGathering.retreiveitemsgathering(txt_ItemId.Text));
                // A panel added after the tabs are built stays visible only when it is the sole
                // tab (PanelCount 1). Otherwise it waits for its tab to be chosen.
                if (PanelCount != 1)
                    P8.Visible = false;
            }
            else
            {
                this.cmb_unit.DataSource = Classes.ItemUnit.AllItemUnit().ToArray();
                label18.Visible = cmb_unit.Visible = true;
            }


            if (item != null)
            {
                try
                {
                    // If the saved unit is missing from the list, the first unit is picked. Any
                    // exception, such as selecting index 0 in an empty list, is swallowed.
                    cmb_unit.SelectedItem = item.ItemUnit;
                    if (cmb_unit.SelectedItem == null)
                        cmb_unit.SelectedIndex = 0;
                }
                catch { }
            }
            // These checks use the saved item's type, not the type selected in the combo box, so
            // they apply only when editing an existing item.
            if (item != null && item.ItemType.Equals("a_ProdAuto"))
            {
                P11.Visible = true;
                PLIST.Add(P11);
                STRLIST.Add("أصناف الإنتاج");
                AddTab(PTab);

                IProdVScroll.Clear();
                IProdVScroll.LoadData<Classes.ItemsProduction>(SelveLor.Classes.ItemsProduction.retreiveItemsShoes(txt_ItemId.Text));
                if (PanelCount != 1)
                    P11.Visible = false;
            }
            if (item != null && item.ItemType.Equals("a_Shoes"))
            {
                P9.Visible = true;
                PLIST.Add(P9);
                STRLIST.Add("أصناف تجميع");
                AddTab(PTab);

                IShoesVScroll.Clear();
                IShoesVScroll.LoadData<Classes.ItemsShoes>(SelveLor.Classes.ItemsShoes.retreiveItemsShoes(txt_ItemId.Text));
                if (PanelCount != 1)
                    P9.Visible = false;
                P10.Visible = true;
                PLIST.Add(P10);
                STRLIST.Add("تكلفة القطع");
                AddTab(PTab);

                IShoesStagesVScroll.Clear();
                IShoesStagesVScroll.LoadData<Classes.ItemsShoesStages>(SelveLor.Classes.ItemsShoesStages.retreiveItemsShoesStages(txt_ItemId.Text));
                // The cost-of-parts panel is always hidden after loading, whatever PanelCount is.
                P10.Visible = false;
                if (SelveLor.Global.Vars.Shoes_Muti_Barcode)
                {
                    P13.Visible = true;
                    PLIST.Add(P13);
                    STRLIST.Add("باركود");
                    AddTab(PTab);

                    IShoes.Clear();
                    IShoes.LoadData<Classes.ItemShoesNew>(SelveLor.Classes.ItemShoesNew.retreiveItemShoesNew(txt_ItemId.Text));
                    P13.Visible = false;
                }
            }
            // ifAdded is set here as well as for the gathering tab, so it records whether either
            // of those two tabs was added.
            if (item != null && item.ItemType.Equals("a_storeAccess"))
            {
                ifAdded = true;
                P12.Visible = true;
                PLIST.Add(P12);
                STRLIST.Add("الملحقات");
                AddTab(PTab);

                IAccessoryVScroll.Clear();
                IAccessoryVScroll.LoadData<Classes.ItemsAccessory>(SelveLor.Classes.ItemsAccessory.retreiveItemsAccessory(txt_ItemId.Text));
                if (PanelCount != 1)
                    P12.Visible = false;
            }


            if ((typesIds[cmb_ItemType.SelectedIndex] != "c_cont") && SystemOptions.GetVal("Item-Prop") == "Y")
            {
                IItemProp = new VerticalScroller(P141, Scroll_U14, Scroll_D14, "ItemProp", 5, this, true, label65);
                var parentId = lblParentId.Text;
                List<ItemsProp> prop_arr = new List<ItemsProp>();
                // Walks up the parent chain from lblParentId until a blank parent id, collecting
                // the properties defined at each level. For example, parent P whose parent is G,
                // whose parent is blank, yields P's properties followed by G's.
                while (!string.IsNullOrWhiteSpace(parentId))
                {
                    prop_arr.AddRange(ItemsProp.AllItemsProByItemParent(parentId));
                    parentId = Classes.Items.retreiveItemParent(parentId);
                }
                if (prop_arr.Count > 0)
                {
                    ControlsStyle.PanelBackground(P14);
                    P14.Visible = true;
                    PLIST.Add(P14);
                    STRLIST.Add("الصفات");
                    AddTab(PTab);

                    var listitemval = ItemsPropValue.AllItemsPropValue(txt_ItemId.Text);
                    // Attaches each property's saved value for this item by matching Prop to the
                    // property id. Find leaves null when no value is saved.
                    prop_arr.ForEach(it =>
                        it.dumpItemsPropValue = listitemval.Find(it1 => it1.Prop == it.Id)
                    );
                    // Fits whole 32-pixel rows into the panel. For example, with P14.Height 300
                    // and P141.Top 40, 250 / 32 gives 7 rows, so P141 becomes 224 high.
                    var hfComp = P14.Height - P141.Top - 10;
                    var rowscount = hfComp / 32;
                    P141.Height = (rowscount) * 32;
                    IItemProp.Clear(); IItemProp.LoadData<ItemsProp>(prop_arr);
                    IItemProp.Refresh(rowscount);
                    // The properties panel stays visible only when it is the only tab.
                    if (STRLIST.Count == 1)
                        P14.Visible = true;
                    else
                        P14.Visible = false;
                }
            }

            // The color image tab is added only for existing items. New items have no saved
            // images.
            if (!add)
                AddImageColorTab();


            if (GlobalVars.newItemType != "")
            {
                // The pending type is cleared before the change handler runs, so a nested call
                // does not see it again.
                GlobalVars.newItemType = "";
                cmb_ItemType_SelectedIndexChanged(null, null);
            }

            firstTime = false;
            // Records the name as it stands after loading, including any name AddBarcode copied
            // from the search box.
            NName = txt_ItemName.Text;
            txt_ItemName.Focus();
        }
        private void It_MouseDown(object sender, MouseEventArgs e)
        {
            (sender as ItemUnitEquivalentControl).DoDragDrop(((ItemUnitEquivalentControl)sender), DragDropEffects.Move);
        }
        private void PPrices_Paint(object sender, PaintEventArgs e)
        {
            // Same one-shot guard as PP_Paint: the price rows are built on the first paint only.
            if (!pPricesFirstTime)
                return;
            pPricesFirstTime = false;
            LoadPriceListPrices();
        }
        private void LoadPriceListPrices()
        {
            // Clearing first means a reload replaces the rows instead of stacking new ones under
            // them.
            PPrices.Controls.Clear();
            var arr = PriceLists.AllPriceLists();
            var y = 0;
            foreach (var pl in arr)
            {
                // The row number comes from y / 35 + 1, so rows 35 high are numbered 1, 2, 3 in
                // order. A new item passes the selected type; a saved item passes its stored type.
                PriceListInfo pli = new PriceListInfo(this, pl, txt_ItemId.Text, y / 35 + 1, "", 0, item == null ? typesIds[cmb_ItemType.SelectedIndex] : item.ItemType, add);
                pli.Top = y;
                y += pli.Height;
                pli.Width = PPrices.Width;
                PPrices.Controls.Add(pli);
            }
            // Four rows fit without scrolling, so the scroll buttons and their divider are hidden
            // for fewer than five price lists.
            if (arr.Count < 5)
            {
                this.Scroll_U.Visible = this.Scroll_D.Visible = this.LineLabel.Visible = false;
            }
        }
        private void Scroll_D_Click(object sender, EventArgs e)
        {
            // Rows startIndex to startIndex + 3 are visible. Scrolling down stops once the last
            // row is in view. With 6 rows, startIndex can reach 2 at most.
            if (startIndex >= (PPrices.Controls.Count - 4))
                return;
            foreach (Control c in PPrices.Controls)
                c.Top -= 35;
            // Shifts every row up 35 pixels, hides the top row, and reveals the row four places
            // below it. For example, from startIndex 0, row 0 hides, row 4 shows, and startIndex
            // becomes 1.
            PPrices.Controls[startIndex].Visible = false;
            PPrices.Controls[startIndex + 4].Visible = true;
            startIndex++;
        }
        private void Scroll_U_Click(object sender, EventArgs e)
        {
            if (startIndex <= 0)
                return;
            foreach (Control c in PPrices.Controls)
                c.Top += 35;
            // Reverses the down scroll: the bottom visible row hides and the row above the top one
            // shows again.
            PPrices.Controls[startIndex + 3].Visible = false;
            PPrices.Controls[startIndex - 1].Visible = true;
            startIndex--;
        }

        private void GetImageAsync(bool ItemImage24 = false)
        {
            var color = "";
            // The color suffix applies only to color images, when the 2024 mode is on and the
            // selected 2024 type uses colors.
            if(ItemImage24 && Vars.ITQAN2024 && ItemsTypes24Selected.Color == Enums.Color.Color)
                color = "_" + ((NotesTypes)cmb_AllColors.SelectedItem).ImageName;
            Image[] arr = new Image[4];
            int i = 0;
            PictureBox pbox = null;
            List<PictureBox> listpbox;
            if (!add)
            {
                // Requests up to four files named after the item id, the optional color suffix and
                // index 0 to 3. GetResponse makes each request a blocking call on the calling
                // thread.
                for (int h = 0; h < 4; h++)
                {
                    var itemname = item.ItemId + color + "_" + h + ".png";
                    
                    Uri link;
                    if (Uri.TryCreate("http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/items" + Vars.DirPrefix + "/" + itemname, UriKind.Absolute, out link))
                    {
                        System.Net.WebRequest request = null;
                        try
                        {
                            request = System.Net.WebRequest.Create(link);
                            using (System.Net.WebResponse response = request.GetResponse())
                            {
                                using (Stream responseStream = response.GetResponseStream())
                                {
                                    // i advances only when a download succeeds, so found images
                                    // fill slots in order with no gaps. If _1 is missing, _2 goes
                                    // into the second box. Each image's Tag keeps its URL.
                                    arr[i] = Image.FromStream(responseStream);
                                    arr[i].Tag = link.ToString();
                                    i++;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }

            pbox = null;
            if (ItemImage24)
                listpbox = new List<PictureBox>() {IMGColor1, IMGColor2, IMGColor3, IMGColor4 };
            else
                listpbox = new List<PictureBox>() { IMG1, IMG2, IMG3, IMG4 };
            // Every box first gets the placeholder image and the "noImage" tag, so slots with no
            // download keep the placeholder.
            for (i = 0; i < listpbox.Count; i++)
            {
                listpbox[i].Image = SelveLor.Welcome.Globals.FunctionsClass.imageFromFile("SystemFiles/V-Imgs/noIMG.png");
                listpbox[i].Tag = "noImage";
            }

            for (i = 0; i < arr.Length; i++)
            {
                if (i == 0)
                    pbox = listpbox[i];
                else if (i == 1)
                    pbox = listpbox[i];
                else if (i == 2) 
                    pbox = listpbox[i];
                else if (i == 3)
                    pbox = listpbox[i];
                Console.WriteLine(pbox.Name);
                if (arr[i] != null)
                {
                    pbox.Image = arr[i];
                    pbox.Tag = arr[i].Tag;
                }
            }
        }
        private void IMG_change_Click(object sender, EventArgs e)
        {
            // IMG is the box last hovered, set by IMG1_MouseMove, so the change applies to that
            // box.
            imgClick = true;
            Panel pnl = null;
            // Boxes inside P_ShoesImage use the color options panel; all others use the regular
            // one.
            if (IMG.Parent == P_ShoesImage)
                pnl = pnl_IMGColor_Options;
            else
                pnl = pnl_IMG_Options;
            pnl.Visible = false;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Image im = SelveLor.Welcome.Globals.FunctionsClass.imageFromFile(openFileDialog1.FileName);
                // If the file cannot be loaded, the box keeps its old image, but the options panel
                // is already hidden.
                if (im == null)
                    return;
                IMG.Image = im;
                // The box's Tag holds the chosen file path, while a downloaded image keeps its URL
                // and a cleared slot holds "noImage".
                IMG.Tag = openFileDialog1.FileName;
                insertImages();
            }
        }
        private void IMG_remove_Click(object sender, EventArgs e)
        {
            imgClick = true;
            Image im = SelveLor.Welcome.Globals.FunctionsClass.imageFromFile("SystemFiles/V-Imgs/noIMG.png");
            if (im == null)
                return;
            IMG.Image = im;
            // "noImage" on both the image and the box matches the placeholder tag that
            // GetImageAsync uses for empty slots.
            IMG.Image.Tag = "noImage";
            IMG.Tag = "noImage";
            Panel pnl = null;
            if (IMG.Parent == P_ShoesImage)
                pnl = pnl_IMGColor_Options;
            else
                pnl = pnl_IMG_Options;
            pnl.Visible = false;
            insertImages();
        }
        private void IMG1_MouseMove(object sender, MouseEventArgs e)
        {
            // Hovering a box makes it the target of the change and remove actions, and moves the
            // matching options panel over it.
            IMG = sender as PictureBox;
            Panel pnl = null;
            if (IMG.Parent == P_ShoesImage)
                pnl = pnl_IMGColor_Options;
            else
                pnl = pnl_IMG_Options;
            pnl.Location = IMG.Location;
            pnl.Visible = true;
            pnl.BringToFront();
        }
        private void tabPage2_MouseMove(object sender, MouseEventArgs e)
        {
            Panel pnl = null;
            // Moving over P3 hides the regular options panel; moving over any other sender hides
            // the color options panel.
            if (sender != P3)
                pnl = pnl_IMGColor_Options;
            else
                pnl = pnl_IMG_Options;
            pnl.Visible = false;
        }
        private void IMG4_Click(object sender, EventArgs e)
        {
            // Only the four regular boxes map to radio buttons. Clicking a color box changes no
            // radio.
            if (sender.Equals(IMG1))
                radio1.Checked = true;
            else if (sender.Equals(IMG2))
                radio2.Checked = true;
            else if (sender.Equals(IMG3))
                radio3.Checked = true;
            else if (sender.Equals(IMG4))
                radio4.Checked = true;
        }
        private void imgSelected(object sender, EventArgs e)
        {
            // A sender that matches no radio leaves a new PictureBox with no parent, so only the
            // four regular boxes get their borders reset.
            PictureBox selectedImg = new PictureBox();
            if (sender.Equals(radio1))
                selectedImg = IMG1;
            else if (sender.Equals(radio2))
                selectedImg = IMG2;
            else if (sender.Equals(radio3))
                selectedImg = IMG3;
            else if (sender.Equals(radio4))
                selectedImg = IMG4;
            else if (sender.Equals(radioc1))
                selectedImg = IMGColor1;

            else if (sender.Equals(radioc2))
                selectedImg = IMGColor2;

            else if (sender.Equals(radioc3))
                selectedImg = IMGColor3;

            else if (sender.Equals(radioc4))
                selectedImg = IMGColor4;
            // Resets the borders in the group the selected box belongs to, then gives the selected
            // box a 3D border to mark it.
            if (selectedImg.Parent == P_ShoesImage)
            {
                IMGColor1.BorderStyle = BorderStyle.FixedSingle;
                IMGColor2.BorderStyle = BorderStyle.FixedSingle;
                IMGColor3.BorderStyle = BorderStyle.FixedSingle;
                IMGColor4.BorderStyle = BorderStyle.FixedSingle;
            }
            else
            {
                IMG1.BorderStyle = BorderStyle.FixedSingle;
                IMG2.BorderStyle = BorderStyle.FixedSingle;
                IMG3.BorderStyle = BorderStyle.FixedSingle;
                IMG4.BorderStyle = BorderStyle.FixedSingle;
            }
            selectedImg.BorderStyle = BorderStyle.Fixed3D;
            imgClick = true;
        }
    }
}
