using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Items.ItemControls;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Items
{
    /// <summary>
    /// The item card's members that its other parts call and that came without a body: the tab strip
    /// (CreateMyTab, AddTab, RemoveTab), the colours' list, the barcode's checks, saving (Add and
    /// Save) and leaving. Written for this port from their callers, in the plainest working form.
    /// </summary>
    public partial class ItemsNew
    {
        /// <summary>The tab selected now (-1 for none).</summary>
        private int selectedTab = -1;

        /// <summary>The thin line beside each tab label.</summary>
        private readonly Dictionary<Label, Label> tabSeparators = new Dictionary<Label, Label>();

        #region Tabs
        /// <summary>
        /// Builds the tab strip of MainPanel (PTab) from PLIST and STRLIST, a label a tab from the
        /// right, moves each tab's panel into MainPanel under the strip and shows the first.
        /// </summary>
        private void CreateMyTab(Panel MainPanel)
        {
            TabLabels = new List<KeyValuePair<Label, EventHandler<EventArgs>>>();
            for (int i = 0; i < PLIST.Count; i++)
                MakeTab(MainPanel, i);
            PanelCount = PLIST.Count;
            if (TabLabels.Count > 0)
                TabLabels[0].Value(null, null);
        }

        /// <summary>
        /// Adds the tab of the panel added last to PLIST (and its caption to STRLIST). The panel stays
        /// as its caller left it: the callers hide it unless it is the only tab.
        /// </summary>
        private void AddTab(Panel MainPanel)
        {
            if (TabLabels == null)
                TabLabels = new List<KeyValuePair<Label, EventHandler<EventArgs>>>();
            MakeTab(MainPanel, PLIST.Count - 1);
            PanelCount = PLIST.Count;
            if (PanelCount == 1)
                TabLabels[0].Value(null, null);
        }

        /// <summary>
        /// Removes the tab of panel P with the caption caption (and sep, the separator the caller
        /// keeps, when it has one): the panel is hidden and taken out of MainPanel; the other tabs
        /// close up, and the first is shown if P's tab was the one selected.
        /// </summary>
        private void RemoveTab(Panel P, Control sep, string caption)
        {
            int i = PLIST.IndexOf(P);
            if (i < 0)
                return;
            PLIST.RemoveAt(i);
            int s = STRLIST.IndexOf(caption);
            STRLIST.RemoveAt(s >= 0 ? s : i);
            P.Visible = false;
            PTab.Controls.Remove(P);
            if (sep != null && sep.Parent != null)
                sep.Parent.Controls.Remove(sep);
            if (TabLabels != null && i < TabLabels.Count)
            {
                Label tab = TabLabels[i].Key;
                PTab.Controls.Remove(tab);
                if (tabSeparators.TryGetValue(tab, out Label line))
                {
                    PTab.Controls.Remove(line);
                    tabSeparators.Remove(tab);
                }
                TabLabels.RemoveAt(i);
            }
            PanelCount = PLIST.Count;
            PlaceTabs();
            if (selectedTab == i)
            {
                selectedTab = -1;
                if (TabLabels != null && TabLabels.Count > 0)
                    TabLabels[0].Value(null, null);
            }
            else if (selectedTab > i)
                selectedTab--;
        }

        /// <summary>The label of tab i, its separator, and the handler that shows its panel.</summary>
        private void MakeTab(Panel MainPanel, int i)
        {
            Panel TP = PLIST[i];
            Label LSTR = new Label
            {
                Text = STRLIST[i],
                Cursor = Cursors.Hand,
                Size = new Size(110, 30),
                TextAlign = ContentAlignment.MiddleCenter,
                Font = ControlsStyle.coconFont[4],
                ForeColor = Color.White,
                BackColor = ControlsStyle.getColor(1, 0),
                Tag = "MyTabLabel",
                Anchor = AnchorStyles.Top | AnchorStyles.Right
            };
            Label line = new Label { BackColor = Color.LightGray, Size = new Size(1, 30), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            tabSeparators[LSTR] = line;
            MainPanel.Controls.Add(LSTR);
            MainPanel.Controls.Add(line);

            // The panel goes under the strip, as wide as MainPanel.
            if (TP.Parent != MainPanel)
            {
                TP.Parent?.Controls.Remove(TP);
                MainPanel.Controls.Add(TP);
            }
            TP.Bounds = new Rectangle(0, 35, MainPanel.Width, MainPanel.Height - 35);
            TP.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            EventHandler<EventArgs> show = (sender, e) =>
            {
                foreach (var t in TabLabels)
                    t.Key.BackColor = ControlsStyle.getColor(1, 0);
                LSTR.BackColor = ControlsStyle.getColor(1, -30);
                foreach (Panel p in PLIST)
                    p.Visible = false;
                TP.Visible = true;
                TP.BringToFront();
                selectedTab = TabLabels.FindIndex(t => t.Key == LSTR);
            };
            LSTR.MouseEnter += (sender, e) =>
            {
                if (LSTR.BackColor != ControlsStyle.getColor(1, -30))
                    LSTR.BackColor = ControlsStyle.getColor(1, 10);
            };
            LSTR.MouseLeave += (sender, e) =>
            {
                if (LSTR.BackColor != ControlsStyle.getColor(1, -30))
                    LSTR.BackColor = ControlsStyle.getColor(1, 0);
            };
            LSTR.MouseClick += (sender, e) => show(sender, e);
            TabLabels.Add(new KeyValuePair<Label, EventHandler<EventArgs>>(LSTR, show));
            PlaceTabs();
        }

        /// <summary>Puts the tab labels in a row from the right edge of PTab, 113 pixels apart.</summary>
        private void PlaceTabs()
        {
            if (TabLabels == null)
                return;
            for (int i = 0; i < TabLabels.Count; i++)
            {
                Label tab = TabLabels[i].Key;
                tab.Location = new Point(PTab.Width - 113 * (i + 1) - 3, 3);
                if (tabSeparators.TryGetValue(tab, out Label line))
                    line.Location = new Point(tab.Left - 2, 3);
            }
        }

        /// <summary>
        /// The tab of the colours' pictures (P_ShoesImage) for a saved item whose type has colours
        /// (ITQAN2024 colour types): added with the item's colours in cmb_AllColors, or removed
        /// when the type has none.
        /// </summary>
        private void AddImageColorTab()
        {
            if (PLIST == null)
                return;
            const string caption = "صور الألوان";
            bool colored = !add && Vars.ITQAN2024 && ItemsTypes24Selected != null && ItemsTypes24Selected.Color == Enums.Color.Color;
            if (colored && !PLIST.Contains(P_ShoesImage))
            {
                cmb_AllColors.DataSource = SelectedColorsOf(tbColor.Tag as string);
                PLIST.Add(P_ShoesImage);
                STRLIST.Add(caption);
                AddTab(PTab);
                if (PanelCount != 1)
                    P_ShoesImage.Visible = false;
            }
            else if (!colored && PLIST.Contains(P_ShoesImage))
                RemoveTab(P_ShoesImage, null, caption);
        }
        #endregion

        #region Colours
        /// <summary>
        /// The colours of a colour value "defaultId|id1,id2,..." (the item's prop2), in the order of
        /// the colours' list.
        /// </summary>
        private List<NotesTypes> SelectedColorsOf(string value)
        {
            var ids = ColorIds(value);
            return colors.Where(c => ids.Contains(c.NotesTypesID)).ToList();
        }

        private static HashSet<long> ColorIds(string value)
        {
            var ids = new HashSet<long>();
            if (string.IsNullOrEmpty(value))
                return ids;
            string list = value.Contains("|") ? value.Split('|')[1] : value;
            foreach (string id in list.Split(','))
                if (long.TryParse(id.Trim(), out long n))
                    ids.Add(n);
            return ids;
        }

        /// <summary>
        /// Opens the colours' box (PColors): a check box for each colour, checked for those in
        /// tbColor's value (its Tag, "defaultId|id1,id2,...").
        /// </summary>
        private void showColors()
        {
            var ids = ColorIds(tbColor.Tag as string);
            pColorsContainer.Controls.Clear();
            int y = 5;
            foreach (NotesTypes c in colors)
            {
                if (c.NotesTypesID <= 0)
                    continue;
                var box = new CheckBox
                {
                    Text = c.NotesTypesString,
                    Tag = c,
                    Checked = ids.Contains(c.NotesTypesID),
                    Bounds = new Rectangle(5, y, pColorsContainer.Width - 30, 24),
                    RightToLeft = RightToLeft.Yes
                };
                pColorsContainer.Controls.Add(box);
                y += 26;
            }
            PColors.Visible = true;
            PColors.BringToFront();
        }

        /// <summary>
        /// Closes the colours' box and writes the checked colours into tbColor: their names as its
        /// text, and "defaultId|id1,id2," as its Tag (the first checked colour is the default).
        /// </summary>
        private void hideColors()
        {
            var chosen = pColorsContainer.Controls.OfType<CheckBox>().Where(b => b.Checked).Select(b => (NotesTypes)b.Tag).ToList();
            selectedColors = chosen;
            defaultColor = chosen.FirstOrDefault();
            tbColor.Text = string.Join(", ", chosen.Select(c => c.NotesTypesString));
            tbColor.Tag = chosen.Count == 0 ? "" : defaultColor.NotesTypesID + "|" + string.Join(",", chosen.Select(c => c.NotesTypesID)) + ",";
            PColors.Visible = false;
        }

        private void tbColor_Click(object sender, EventArgs e) => showColors();

        private void button4_Click(object sender, EventArgs e) => hideColors();
        #endregion

        #region Small helpers
        /// <summary>
        /// Hides the barcode labels' printing (its panel on PP, Barcode_Panel, until Print shows it;
        /// and the Print button when the option Barcode-Print-Visible, Vars.BarcodeVisible, is off).
        /// </summary>
        private void hideParCode(Control PP)
        {
            Barcode_Panel.Visible = false;
            if (!Vars.BarcodeVisible)
                btn_Print.Visible = false;
        }

        /// <summary>True when text is a number.</summary>
        private static bool validateIsNumber(string text)
        {
            return double.TryParse(text.Trim(), out _);
        }

        /// <summary>Widens the drop-down of cb to its widest entry.</summary>
        private static void FitComboBoxDropDownListSize(ComboBox cb)
        {
            int width = cb.Width;
            using (Graphics g = cb.CreateGraphics())
                foreach (object o in cb.Items)
                    width = Math.Max(width, (int)g.MeasureString(cb.GetItemText(o), cb.Font).Width + SystemInformation.VerticalScrollBarWidth);
            cb.DropDownWidth = width;
        }

        /// <summary>
        /// Lays out the unit equivalents' header (listIUEPriceCtrl, widths in the shares of
        /// listIUEPriceWidth) across P7, left of the scroll arrows.
        /// </summary>
        private void ArrangeHeaderIUEPrice()
        {
            ControlsStyle.setBoxesBounds(5, 25, 2, null, 10, P7.Width - 60, listIUEPriceWidth.ToArray(), listIUEPriceCtrl.ToArray());
        }

        /// <summary>The card filters no window messages (it adds itself to no message loop).</summary>
        public bool PreFilterMessage(ref Message m)
        {
            return false;
        }

        /// <summary>The printer picked for a store item goes into tbRoof, which is saved.</summary>
        private void cbPrinters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbPrinters.SelectedItem != null)
                tbRoof.Text = cbPrinters.SelectedItem.ToString();
        }

        /// <summary>A category's own accounts are typed when its check box (use the defaults) is cleared.</summary>
        private void Chk_ItemsMoneyAcc_CheckedChanged(object sender, EventArgs e)
        {
            P_ItemsAcc.Visible = Chk_ItemsMoneyAcc.Visible && !Chk_ItemsMoneyAcc.Checked;
            if (P_ItemsAcc.Visible)
                P_ItemsAcc.BringToFront();
        }
        #endregion

        #region Barcode
        /// <summary>
        /// The id of another item that has the barcode (as its barcode or one of its units'), or ""
        /// when none has.
        /// </summary>
        private string BarcodeOwner(string barcode)
        {
            string owner = Classes.Items.retreiveItemIdByBarCode(barcode);
            if (owner == "" || owner == txt_ItemId.Text)
                owner = ItemUnitEquivalent.GetItemIdByBarcode(barcode)?.theItemId ?? "";
            return owner == txt_ItemId.Text ? "" : owner;
        }

        /// <summary>
        /// While the barcode is typed (and when its box is entered), a barcode that another item has
        /// shows red when barcodes may not repeat.
        /// </summary>
        private void tbBarcode_TextChanged(object sender, EventArgs e)
        {
            bool taken = NoRepeatBarcode && txt_BarcodeStr.Text.Trim() != "" && BarcodeOwner(txt_BarcodeStr.Text.Trim()) != "";
            txt_BarcodeStr.ForeColor = taken ? Color.Red : SystemColors.WindowText;
        }

        /// <summary>On leaving the barcode's box, says which item has the barcode already, if one has.</summary>
        private void tbBarcode_Leave(object sender, EventArgs e)
        {
            if (!NoRepeatBarcode || txt_BarcodeStr.Text.Trim() == "")
                return;
            string owner = BarcodeOwner(txt_BarcodeStr.Text.Trim());
            if (owner != "")
                ControlsStyle.StatusBarStyle(PP, "الباركود مستخدم للصنف " + Classes.Items.retreiveItemString(owner), true, PTab.Left, PTab.Width, 60, btn_Back.Top, 2000);
        }
        #endregion

        #region Images
        /// <summary>
        /// Sends the pictures of the item (IMG1..IMG4, or the colour's IMGColor1..4 when the picture
        /// changed is on the colours' tab) to the files' server as &lt;id&gt;[_colour]_&lt;n&gt;.png in
        /// the items' folder, and deletes there those that were removed. A new item's pictures are
        /// sent when it is added.
        /// </summary>
        private void insertImages()
        {
            if (item == null)
                return;
            bool colorTab = IMG != null && IMG.Parent == P_ShoesImage;
            string color = colorTab && cmb_AllColors.SelectedItem is NotesTypes nt ? "_" + nt.ImageName : "";
            var boxes = colorTab ? new[] { IMGColor1, IMGColor2, IMGColor3, IMGColor4 } : new[] { IMG1, IMG2, IMG3, IMG4 };
            try
            {
                int n = 0;
                foreach (PictureBox box in boxes)
                {
                    if (box.Image == null || "noImage".Equals(box.Tag))
                        continue;
                    Image img = box.Image;
                    if (ImageDim.Length == 2 && int.TryParse(ImageDim[0], out int w) && int.TryParse(ImageDim[1], out int h))
                        img = Functions.ResizeImage(img, w, h);
                    FunctionsClass.SendFile(FunctionsClass.imageToByteArray(img), dir + item.ItemId + color + "_" + n++ + ".png");
                }
                for (; n < boxes.Length; n++)
                    FunctionsClass.DeleteFilesOrDir("File|" + dir + item.ItemId + color + "_" + n + ".png");
            }
            catch (Exception ex)
            {
                ControlsStyle.StatusBarStyle(PP, "لم ترسل الصور: " + ex.Message, true, PTab.Left, PTab.Width, 60, btn_Back.Top, 2000);
            }
        }
        #endregion

        #region Saving and leaving
        private void btn_Add_Click(object sender, EventArgs e) => SaveItem();

        private void btn_Save_Click(object sender, EventArgs e) => SaveItem();

        /// <summary>
        /// Saves the card: checks the name, the number and the barcode, writes the item (its fields
        /// by its type, as the card reads them back), its prices, its units, its web options and its
        /// opening quantity; a new item's card then becomes its edit card.
        /// </summary>
        private void SaveItem()
        {
            string type = cmb_ItemType.SelectedIndex >= 0 ? typesIds[cmb_ItemType.SelectedIndex] : "";
            string name = txt_ItemName.Text.Trim();
            string error = null;
            if (name == "")
                error = "أدخل اسم الصنف";
            else if (type == "")
                error = "اختر نوع الصنف";
            else if (add && Classes.Items.CheckExist(txt_ItemId.Text))
                error = "رقم الصنف مكرر سابقاً";
            else if ((add || name != (item?.ItemString ?? "")) && Classes.Items.retreiveItemId(name) != "")
                error = "اسم الصنف موجود سابقا";
            else if (NoRepeatBarcode && txt_BarcodeStr.Text.Trim() != "" && BarcodeOwner(txt_BarcodeStr.Text.Trim()) != "")
                error = "الباركود مستخدم لصنف آخر";
            if (error != null)
            {
                ControlsStyle.StatusBarStyle(PP, error, true, PTab.Left, PTab.Width, 60, btn_Back.Top, 2000);
                return;
            }

            Classes.Items it = add ? new Classes.Items() : item;
            if (add)
            {
                it.ItemId = txt_ItemId.Text.Trim();
                it.isActive = 'Y';
            }
            it.ItemString = name;
            it.ItemParent = lblParentId.Text;
            it.ItemType = type;
            it.Barcode = txt_BarcodeStr.Text.Trim();
            it.ItemNote = tbNote.Text;
            it.ItemUnit = cmb_unit.Visible && cmb_unit.SelectedItem != null ? cmb_unit.SelectedItem.ToString() : it.ItemUnit ?? "";
            if (txt_ItemCost.Text != "******")
                it.ItemCost = ToDouble(txt_ItemCost.Text);
            it.ItemDefStore = (int)ToDouble(tbDefStore.Text, it.ItemDefStore == 0 ? 1 : it.ItemDefStore);
            it.ItemMax = (int)ToDouble(tbItemMax.Text);
            it.ItemMin1 = (int)ToDouble(tbItemMin1.Text);
            it.ItemMin2 = (int)ToDouble(tbItemMin2.Text);
            // The digits of the children's numbers: only the items that hold others (a category,
            // an aluminium item) show the box; the others hold none (0).
            if (cbChRange.SelectedItem != null && (type == "c_cont" || type == "a_al"))
                it.ChRange = int.Parse(cbChRange.SelectedItem.ToString());
            if (!difflangs)
                it.prop6 = txt_itemNameEng.Text;
            it.prop7 = txt_Orderby.Text;
            if (type != "b_al")
                it.prop5 = tbQuantity.Text;
            WriteTypeFields(it, Functions.GetType24(type));

            bool saved = add ? it.insert() : it.update();
            if (!saved)
            {
                ControlsStyle.StatusBarStyle(PP, "لم يحفظ الصنف", true, PTab.Left, PTab.Width, 60, btn_Back.Top, 2000);
                return;
            }
            item = it;

            if (PLIST != null && PLIST.Contains(P2) && PPrices.Controls.Count > 0)
                insertPrices();
            if (EnableItemUnitEquivalent)
                SaveUnitEquivalents();
            if (ItemWeb)
                SaveWebOptions();
            if (!SaveLists())
                return;
            if (PLIST != null && PLIST.Contains(P5) && txt_quant.Visible && (txt_quant.Text.Trim() != "" || !string.IsNullOrEmpty(ItemInvoice)))
            {
                if (!CheckQuantity(ItemInvoice ?? "", ToDouble(txt_quant.Text), ToDouble(txt_price.Text), int.TryParse(UserParameter.CurrentUser.DefStore, out int store) ? store : 1))
                    return;
                ItemInvoice = Classes.Invoices.getFirsInvoiceForItem(item.ItemId);
            }
            if (imgClick)
                insertImages();

            ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false, PTab.Left, PTab.Width, 60, btn_Back.Top, 2000);
            NName = name;
            if (add)
            {
                // The new item's card becomes its edit card.
                add = false;
                PP.Tag = null;
                LLL.Text = Functions.getLangStr("EditItem");
                btn_Add.Visible = false;
                btn_Save.Visible = btn_new.Visible = true;
                ControlsStyle.ArrangeButtonsNew(PP, PTab.Right, PTab.Bottom + 20, 20, true, btn_Save, btn_new, btn_Back);
            }
        }

        /// <summary>
        /// The fields that the item's type keeps in ExpDays and prop1..prop5, as the card reads them
        /// back when it opens the item.
        /// </summary>
        private void WriteTypeFields(Classes.Items it, string itemType)
        {
            string roof = tbRoof.Text == "عدم الطباعة" ? "NoPrint" : tbRoof.Text;
            if (itemType.StartsWith("a_VegetableMarket"))
            {
                it.prop1 = tbExpDays.Text;
                it.prop2 = tbWeight.Text;
            }
            else if (itemType.StartsWith("a_Gold") || itemType.StartsWith("a_ProdAuto") || itemType.StartsWith("a_store") || itemType.StartsWith("a_multiply") ||
                     itemType.StartsWith("a_SerialNumber") || itemType.StartsWith("a_GatheringGaz") || itemType.StartsWith("a_storeCount"))
            {
                it.ExpDays = (int)ToDouble(tbExpDays.Text);
                if (typesIds[cmb_ItemType.SelectedIndex] == "a_storePicture" && loadStoreAsAlumn)
                {
                    it.prop1 = tbWeight.Text;
                    it.prop2 = tbItemLength.Text;
                    it.prop3 = roof;
                    it.prop4 = txt_Height.Text;
                }
                else
                {
                    it.prop1 = roof;
                    it.prop2 = tbItemLength.Text;
                    it.prop3 = tbWeight.Text;
                    it.prop4 = txt_Height.Text;
                }
            }
            else if (itemType.StartsWith("a_Shoes"))
            {
                it.prop1 = tbRoof.Tag != null && tbRoof.Tag.ToString() != "0" ? tbRoof.Tag + "|" + tbRoof.Text : tbRoof.Text;
                it.ExpDays = (int)ToDouble(tbExpDays.Text);
                it.prop2 = tbColor.Tag as string ?? it.prop2;
            }
            else if (itemType == "a_Volume")
            {
                it.prop2 = tbItemLength.Text;
                it.prop3 = tbWeight.Text;
                it.prop4 = txt_Height.Text;
            }
            else if (itemType == "a_withUnit")
                it.prop1 = tbWeight.Text;
            else if (itemType == "a_al")
                it.prop1 = tbRoof.Text;
            else if (itemType == "b_al")
            {
                it.prop1 = tbWeight.Text;
                it.prop2 = tbItemLength.Text;
                it.prop3 = tbRoof.Text;
                it.prop4 = txt_Height.Text;
                it.prop5 = txt_rabta.Text;
            }
            if (Vars.ITQAN2024 && ItemsTypes24Selected != null && ItemsTypes24Selected.Color == Enums.Color.Color)
                it.prop2 = tbColor.Tag as string ?? it.prop2;
        }

        /// <summary>The rows of the unit equivalents (P7): each saved (new ones added) with its prices.</summary>
        private void SaveUnitEquivalents()
        {
            foreach (Control c in IUEVScroll.MyControl)
            {
                if (!(c is ItemUnitEquivalentControl row))
                    continue;
                ItemUnitEquivalent iue = row.getItemUnitEquivalent();
                if (string.IsNullOrWhiteSpace(iue.ItemUnit))
                    continue;
                iue.theItemId = item.ItemId;
                if (iue.Id == 0)
                    iue.insert();
                else
                    iue.update();
                foreach (ItemsPrices price in row.getItemsPrices())
                {
                    price.ItemId = item.ItemId;
                    if (ItemsPrices.retreiveItemsPrice(price.PriceListId, price.ItemId, price.itemunit) == null)
                        price.insert();
                    else
                        price.update();
                }
            }
        }

        /// <summary>
        /// The rows of the list tabs that the item's type shows, each list written again through its
        /// data class: the suppliers, or a made item's production costs (P6), the recipe's materials
        /// (P11), the gathered items (P8: the item's collecting when its rows are, as the tab loaded
        /// them), the accessories (P12), a shoe item's parts (P9), the costs of its stages (P10) and its
        /// barcodes by colour and size (P13), the values of its properties (P14); with the costs kept
        /// by store (STN) the opening quantity and price in each store (P5), each in the store's first
        /// opening invoice (a new one for a store without). False when a quantity is refused.
        /// </summary>
        private bool SaveLists()
        {
            if (PLIST == null) return true;
            if (PLIST.Contains(P6))
            {
                ItemAccounts.delete(item.ItemId);
                foreach (ItemAccounts account in ISuppliersVScroll.MyControl.OfType<ItemAccsControl>().Select(r => r.getItemAccounts()).Where(a => a.ItemAccountId != ""))
                {
                    account.theItemId = item.ItemId;
                    account.insert();
                }
            }
            if (PLIST.Contains(P9))
            {
                ItemsShoes.delete(item.ItemId);
                foreach (ItemsShoes part in IShoesVScroll.MyControl.OfType<ItemShoesControl>().Select(r => r.getItemsShoes()).Where(p => p.theItemId != ""))
                {
                    part.RefItemId = item.ItemId;
                    part.insert();
                }
            }
            if (PLIST.Contains(P10))
                foreach (ItemsShoesStages stage in IShoesStagesVScroll.MyControl.OfType<ItemShoesStagesControl>().Select(r => r.getItemsShoesStages()))
                {
                    if (stage.ID == 0 && stage.StageName != "")
                    {
                        stage.RefItemId = item.ItemId;
                        stage.insert();
                    }
                    else if (stage.ID != 0 && stage.StageName == "")
                        stage.delete();
                    else if (stage.ID != 0)
                        stage.update();
                }
            if (PLIST.Contains(P13))
                foreach (ItemShoesNewControl row in IShoes.MyControl.OfType<ItemShoesNewControl>())
                {
                    ItemShoesNew barcode = row.getItemsShoes();
                    barcode.RefItemId = item.ItemId;
                    if (barcode.ID == 0 && barcode.Barcode.Trim() != "" && barcode.insert())
                        row.setid(barcode.ID.ToString());
                    else if (barcode.ID != 0)
                        barcode.update();
                }
            if (PLIST.Contains(P12))
            {
                ItemsAccessory.delete(item.ItemId);
                foreach (ItemsAccessory accessory in IAccessoryVScroll.MyControl.OfType<ItemAccessoryControl>().Select(r => r.getItemsAccessory()).Where(a => a.theItemId != ""))
                {
                    accessory.RefItemId = item.ItemId;
                    accessory.insert();
                }
            }
            if (PLIST.Contains(P8))
            {
                var rows = ITEMGatherVScroll.MyControl.OfType<ItemGatheringControl>().Where(r => r.lbl_ItemId.Text != "").ToList();
                if (ITEMGatherVScroll.objects.Length > 0 && ITEMGatherVScroll.objects[0] is bool collecting && collecting)
                {
                    ItemsCollecting.delete(item.ItemId);
                    foreach (ItemsCollecting part in rows.Select(r => r.getItemsCollecting()))
                    {
                        part.RefItemId = item.ItemId;
                        part.insert();
                    }
                }
                else
                {
                    ItemsGathering.delete(item.ItemId);
                    foreach (ItemsGathering part in rows.Select(r => r.getItemsGathering()))
                    {
                        part.RefItemId = item.ItemId;
                        part.insert();
                    }
                }
            }
            if (PLIST.Contains(P11))
            {
                ItemsProduction.delete(item.ItemId);
                foreach (ItemsProduction material in IProdVScroll.MyControl.OfType<ItemProductionControl>().Select(r => r.getItemsProduction()).Where(m => m.theItemId != ""))
                {
                    material.RefItemId = item.ItemId;
                    material.insert();
                }
            }
            if (PLIST.Contains(P14))
                foreach (ItemPropControl row in IItemProp.MyControl.OfType<ItemPropControl>())
                {
                    ItemsPropValue value = row.getItemsPropValue();
                    value.theItemId = item.ItemId;
                    if (value.Id != 0)
                        value.update();
                    else if (value.Value != "")
                    {
                        if (!value.insert())
                        {
                            ControlsStyle.StatusBarStyle(PP, "لم تحفظ خصائص الصنف", true, PTab.Left, PTab.Width, 60, btn_Back.Top, 2000);
                            return false;
                        }
                        row.SetId(value.Id.ToString());
                    }
                }
            if (PLIST.Contains(P5) && Classes.Database.GlobalVars.STN)
            {
                listStoreInv = listStoreInv ?? Invoices.ListFirstInvoiceIdByStore();
                foreach (Classes.Stores store in IStoreScroll.MyControl.OfType<ItemStoresControl>().Select(r => r.getStores()))
                    if (!CheckQuantity(listStoreInv.TryGetValue(store.StoreId, out string invoice) ? invoice : "", store.Quant, store.Price, (int)store.StoreId, store.FDefAccount))
                        return false;
                listStoreInv = Invoices.ListFirstInvoiceIdByStore();
            }
            return true;
        }

        /// <summary>The web options (chk_web1..4) as "True,False,..." in ItemsWeb.</summary>
        private void SaveWebOptions()
        {
            string value = string.Join(",", Enumerable.Range(1, 4).Select(i => ((CheckBox)P_ItemsWeb.Controls["chk_web" + i]).Checked.ToString()));
            ItemsWeb.DeleteById(item.ItemId);
            new ItemsWeb { theItemId = item.ItemId, Value = value }.insert();
        }

        /// <summary>
        /// True, with a message on the card, when no type is chosen: a new database's item types are
        /// not entered yet, or none is left for this item (a category without the type c_cont).
        /// </summary>
        private bool NoType()
        {
            if (cmb_ItemType.SelectedIndex >= 0) return false;
            firstTime = false; // the tabs that the type lays out at the first paint are not laid out
            ControlsStyle.StatusBarStyle(PP, "أدخل أنواع الأصناف أولاً", true, 20, 850, 60, 488, 2000, true);
            return true;
        }

        private static double ToDouble(string text, double otherwise = 0)
        {
            return double.TryParse(text?.Trim(), out double d) ? d : otherwise;
        }

        /// <summary>A new item's card in a new tab: under this item's parent, or under this category for a category.</summary>
        private void btn_new_Click(object sender, EventArgs e)
        {
            string parent = typesIds[cmb_ItemType.SelectedIndex] == "c_cont" && sender == btn_NewCont ? txt_ItemId.Text : lblParentId.Text;
            GlobalVars.parameter1 = 0;
            GlobalVars.parameter2 = parent;
            // The parent's next free number, padded as the tree numbers its items.
            if (Classes.Items.IsFullTree(parent, out string next) || next == "")
            {
                ControlsStyle.StatusBarStyle(PP, "لا يمكن اضافة اصناف اضافية في هذه الفئة لانها ممتلئة", true);
                return;
            }
            GlobalVars.idParameter = next;
            StartForm.myHome.TabMethod("new", "ItemsNew", Functions.getLangStr("AddItem"));
        }

        /// <summary>The barcodes of the shoe item's colours and sizes (ItemShoesColorMap), in a new tab.</summary>
        private void btn_MapShoes_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabMethod("new", "ItemsShoesColorMap" + txt_ItemId.Text, btn_MapShoes.labelText);
        }

        /// <summary>Leaves the card: the search text that opened it is forgotten and its tab closed.</summary>
        private void FunBack(object sender, EventArgs e)
        {
            GlobalVars.ItemSearchTextBox = null;
            GlobalVars.idParameter = "";
            StartForm.myHome.TabClose(false);
        }
        #endregion
    }
}
