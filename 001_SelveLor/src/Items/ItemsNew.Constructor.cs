/*
 * Builds the add or edit item window from its designer controls. The constructor captions and
 * styles the controls, creates the row scrollers, and fills the type combo together with typesIds,
 * kept index-aligned with it. It then sets the screen up either for adding under parentId with the
 * proposed itemId, or for editing the stored item, whose prop fields mean different things for
 * each type. Several system options and privileges are read once, when the fields are first set,
 * so a change applies only to windows opened later. The shared globals DicItems, idParameter and
 * parameter1 are reset here, and newItemType is read. The item's first purchase invoice supplies
 * its opening price, quantity and serials.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Orders;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Ionic.Zip;
using Ionic.Zlib;

namespace SelveLor.Items
{
    public partial class ItemsNew : Form, IMessageFilter
    {
        private int PanelCount = 0;
        private int startIndex = 0;
        /// <summary>
        /// Set to true in the constructor only when the edited item's type starts with
        /// "a_SerialNum"; the invoice lines below then load its serials.
        /// </summary>
        private bool isSerial = false;
        /// <summary>
        /// These two flags stay false for labels and categories. They are turned on from their
        /// options only for other types, near the end of the constructor.
        /// </summary>
        private bool EnableItemAccounts = false, EnableItemUnitEquivalent = false;  //Enable Item Suppliers list
        private bool pPricesFirstTime = true;
        private bool showbarcodes = false;
        private bool ifAdded = false;
        /// <summary>
        /// "Y" lets one item carry several barcodes joined by GlobalVars.SEP, with their quantities
        /// kept in prop5 the same way.
        /// </summary>
        private bool multibarcode = Classes.Database.SystemOptions.GetVal("Items-MultiBarcode") == "Y";
        private bool ShoesMap = Classes.Database.SystemOptions.GetVal("Invoice-Shoes-Map-Barcode") == "Y";

        private Classes.Items item = null;

        string dir = "UserFiles/Items" + Global.Vars.DirPrefix + "/";

        /// <summary>
        /// This list holds the type id for each entry of cmb_ItemType.Items at the same index.
        /// Every removal has to be made from both lists at the same index, or selections will read
        /// the wrong id.
        /// </summary>
        List<string> typesIds = new List<string>();

        /// <summary>
        /// The final value is worked out in the constructor from several options; its starting
        /// value is false.
        /// </summary>
        bool NoRepeatBarcode = false;
        public string UserNegativeAmount = GlobalVars.PrivilegesTable["NegativeAmount"].ToString();
        string NoRepeatBarcodeString = Classes.Database.SystemOptions.GetVal("NoRepeat-Barcode");
        bool difflangs = Classes.Database.SystemOptions.GetVal("Report-Different-Lang") == "Y";

        /// <summary>
        /// A missing privilege counts as no right; only the value "T" grants it.
        /// </summary>
        bool Priv_Edit_Item = GlobalVars.PrivilegesTable["Edit-Item"] == null ? false : GlobalVars.PrivilegesTable["Edit-Item"].ToString() == "T";


        /// <summary>
        /// The field is evaluated for every window, including edit windows.
        /// </summary>
        string InvId = Classes.Invoices.GetFirstBuyInvoiceToAdd();
        /// <summary>
        /// Only the option text before the first "|" is used, split on ":". For example,
        /// "300:200|x" would give {"300", "200"}.
        /// </summary>
        string[] ImageDim = Classes.Database.SystemOptions.GetVal("Items-Img-W-H").Split('|')[0].Split(':');
        string NName = "";
        bool loadStoreAsAlumn = Classes.Database.SystemOptions.GetVal("a_storePicture_AS_a_al") == "Y";

        bool ParentImg = Classes.Database.SystemOptions.GetVal("Item-Parent-Img") == "Y";
        bool ItemWeb = Classes.Database.SystemOptions.GetVal("Item-Web") == "Y";

        bool PreparingTime = Classes.Database.SystemOptions.GetVal("TouchScreen-PreparingTime") == "Y";
        bool ManualId2 = Classes.Database.SystemOptions.GetVal("Item-ManualId2") == "Y";
        bool MultiUnitEquiv = Classes.Database.SystemOptions.GetVal("Multi-Unit-Equivalent") == "Y";
        bool ItemOrdering = Classes.Database.SystemOptions.GetVal("Items-Ordering") == "Y";

        string prevItemType = "";
        bool firstTime = true;
        bool imgClick = false;
        private ItemsMoneyAccounts itemMAcc = null;
        bool isErr = false;
        List<string> listserials = new List<string>();
        /// <summary>
        /// Set only under ITQAN2024 while editing, when the item's type record is found.
        /// </summary>
        private ItemsTypes24 ItemsTypes24Selected = null;
        bool Qnt_touched = false;
        List<NotesTypes> colors = NotesTypes.AllNotesTypes(false, "عرض الكل");
        List<NotesTypes> selectedColors = NotesTypes.AllNotesTypes(false, "عرض الكل");
        NotesTypes defaultColor = null;
        bool showmssg = true;
        NotesTypes lastselectedNote = null;
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// add = true opens a new item under the category parentId with the proposed number itemId;
        /// add = false edits the stored item itemId.
        /// </summary>
        public ItemsNew(string parentId, string itemId = "", bool add = true)
        {
            // The designer controls must exist before any of the captions or values below are set.
            InitializeComponent();
            // When adding, an item number that already exists is refused and the window backs out
            // before any controls are filled.
            if (add && Classes.Items.CheckExist(itemId))
            {
                BeautifulDialog.Show("خطأ", "رقم الصنف مكرر سابقاً", DialogType.Error, true, RightToLeft.Yes);
                FunBack(null, null);
                return;
            }
            else
            {
                btn_new.labelText = Functions.getLangStr("New", "");
                btn_Add.labelText = Functions.getLangStr("Add", "");
                btn_Save.labelText = Functions.getLangStr("Save", "");
                btn_Back.labelText = Functions.getLangStr("Back", "");
                lblBarCode.Text = Functions.getLangStr("Barcode", "");
                label2.Text = Functions.getLangStr("ItemNameOtherLang", "");
                // The same caption label reads as a category number when a category is being
                // created.
                if (GlobalVars.newItemType != "c_cont")
                    label1.Text = Functions.getLangStr("ItemId", "");
                else
                    label1.Text = Functions.getLangStr("CategoryNumber", "");
                lblItemCost.Text = Functions.getLangStr("Cost", "");
                label4.Text = Functions.getLangStr("Type", "");
                label5.Text = Functions.getLangStr("RelatedtoItem", "");
                lblItemLength.Text = Functions.getLangStr("PieceHeight", "");
                lblColor.Text = Functions.getLangStr("ColorDefine", "");
                lblroof.Text = Functions.getLangStr("Shelf", "");
                lbl_Height.Text = Functions.getLangStr("Thickness", "");
                label9.Text = Functions.getLangStr("Floor1", "");
                label10.Text = Functions.getLangStr("Floor2", "");
                label8.Text = Functions.getLangStr("Ceil", "");
                label18.Text = Functions.getLangStr("Unit", "");
                label16.Text = Functions.getLangStr("Amount", "");
                label17.Text = Functions.getLangStr("Cost", "");
                label3.Text = Functions.getLangStr("Note", "");
                lbl_rabta.Text = Functions.getLangStr("QuantityInPackege", "");
                lbl_ItemGroup.Text = Functions.getLangStr("GroupingNote", "");
                label6.Text = Functions.getLangStr("PriceList", "");
                label11.Text = Functions.getLangStr("Details", "");
                label12.Text = Functions.getLangStr("SellPrice", "");
                label13.Text = Functions.getLangStr("BuyPrice", "");
                btn_new.labelText = Functions.getLangStr("New", "");
                lblCHRange.Text = Functions.getLangStr("ChainRange", "");
                btn_SaveMulti.labelText = Functions.getLangStr("Multi", "");
                btn_CopyProfiel.labelText = Functions.getLangStr("Copy", "");
                L_TextName.Text = Functions.getLangStr("ItemName", "");
                label64.Text = Functions.getLangStr("Type", "");

                chk_web1.Text = Functions.getLangStr("web1", "");
                chk_web2.Text = Functions.getLangStr("web2", "");
                chk_web3.Text = Functions.getLangStr("web3", "");
                chk_web4.Text = Functions.getLangStr("web4", "");

                
                
                PP.Dock = DockStyle.Fill;
                img_Close.Image = Image.FromFile(@"SystemFiles/V-Imgs/Cancel.png");



                // A multi-word caption does not fit beside the icon, so the icon is hidden and the
                // label is stretched over the whole widened button.
                if (btn_SaveMulti.labelText.Contains(" "))
                {
                    btn_SaveMulti.Width += 40;
                    btn_SaveMulti.Controls["Pic"].Visible = false;
                    btn_SaveMulti.BringToFront();
                    foreach (var control in btn_SaveMulti.Controls)
                        if (control is Label)
                        {
                            ((Label)control).Top = 0;
                            ((Label)control).Left = 0;
                            ((Label)control).Size = btn_SaveMulti.Size;
                        }

                }
                // Any NoRepeat-Barcode value other than "N" turns barcode uniqueness on, including
                // "itemid".
                NoRepeatBarcode = NoRepeatBarcodeString != "N";

                // These globals are cleared on every opening, so nothing left in them by an
                // earlier window carries over into this one.
                GlobalVars.DicItems = null; Pic_Shoes_CLose_New.Image = FunctionsClass.imageFromFile("SystemFiles/V-Imgs/win8DownArrowWhite.png");
                GlobalVars.idParameter = "";

                // The colour list is loaded once and then shared by every later window.
                if (GlobalVars.listColors == null)
                    GlobalVars.listColors = NotesTypes.AllNotesTypes(true, "تلقائي");


                // With multi-unit equivalents four rows and scroll arrows are shown; otherwise a
                // single row with no scrolling.
                IUEVScroll = new VerticalScroller(PIUE, MultiUnitEquiv ? Scroll_U_IUE : null, MultiUnitEquiv ? Scroll_D_IUE : null, "ItemUnitEquivalent", MultiUnitEquiv ? 4 : 1, this, true, MultiUnitEquiv ? label28 : null);

                label28.Visible = L_UnitQuantity.Visible = Scroll_D_IUE.Visible = Scroll_U_IUE.Visible = MultiUnitEquiv;


                // Each scroller pairs a panel with its up and down arrows under a name and shows
                // four rows at a time.
                ISuppliersVScroll = new VerticalScroller(P_ItemAccs, Scroll_U1, Scroll_D1, "ItemAccounts", 4, this, true
                    );
                ITEMGatherVScroll = new VerticalScroller(P8Gather, Scroll_UG, Scroll_DG, "ItemGathering", 4, this, true
                    );
                IShoesVScroll = new VerticalScroller(P91, Scroll_UShoes, Scroll_DShoes, "ItemShoes", 4, this, true
                    );
                IShoesStagesVScroll = new VerticalScroller(P101, Scroll_UShoesStg, Scroll_DShoesStg, "ItemShoesStages", 4, this, true
                    );
                IProdVScroll = new VerticalScroller(P111, Scroll_UProd, Scroll_DProd, "ItemsProduction", 4, this, true
                    );
                IAccessoryVScroll = new VerticalScroller(P121, Scroll_U121, Scroll_D121, "ItemsAccessory", 4, this, true
                    );
                IStoreScroll = new VerticalScroller(P_Stores, PS_UP, PS_DOWN, "ItemsStores", 4, this, false);
                IShoes = new VerticalScroller(P131, Scroll_U131, Scroll_D131, "ItemShoesNew", 4, this, true
                    );
                // The chain range starts at "4". Editing a category or an "a_al" item replaces
                // this with its saved range further down.
                cbChRange.SelectedItem = "4";

                PP.BackColor = ControlsStyle.getColor(0, 0);
                ControlsStyle.PanelBackground(Pup, 1, 4);
                ControlsStyle.PanelBackground(P1, 1, 4);
                ControlsStyle.PanelBackground(P2, 1, 4);
                ControlsStyle.PanelBackground(P3, 1, 4);
                ControlsStyle.PanelBackground(P4, 1, 4);
                ControlsStyle.PanelBackground(P5, 1, 4);
                ControlsStyle.PanelBackground(P6, 1, 4);
                ControlsStyle.PanelBackground(P7, 1, 4);
                ControlsStyle.PanelBackground(P8, 1, 4);
                ControlsStyle.PanelBackground(P9, 1, 4);
                ControlsStyle.PanelBackground(P91, 1, 4);
                ControlsStyle.PanelBackground(P10, 1, 4);
                ControlsStyle.PanelBackground(P101, 1, 4);
                ControlsStyle.PanelBackground(PIUE, 1, 4);
                ControlsStyle.PanelBackground(P11, 1, 4);
                ControlsStyle.PanelBackground(P111, 1, 4);
                ControlsStyle.PanelBackground(P12, 1, 4);
                ControlsStyle.PanelBackground(P121, 1, 4);
                ControlsStyle.PanelBackground(P_ItemsAcc, 1, 4);
                ControlsStyle.PanelBackground(PColors, 0, 4);
                ControlsStyle.PanelBackground(P13, 1, 4);
                ControlsStyle.PanelBackground(P131, 1, 4);
                ControlsStyle.PanelBackground(P_MultiStores, 1, 4);
                ControlsStyle.PanelBackground(P1_Sub_Det, 1, 4);
                ControlsStyle.PanelBackground(P_IUEMultiBarcode, 2, 4);
                ControlsStyle.PanelBackground(PBarCodes, 7, 4);
                ControlsStyle.PanelBackground(Panel_EngItemStr, 7, 4);
                ControlsStyle.FormatDgv(dgv_Stores);
                chk_web1.ForeColor = chk_web2.ForeColor = chk_web3.ForeColor = chk_web4.ForeColor = Color.White;
                hideParCode(PP);
                // Under ITQAN2024 the types come from ItemsTypes24, with the category entry added
                // in front only when it applies. Otherwise the full ItemsTypes list is used as it
                // stands.
                if (Global.Vars.ITQAN2024)
                {

                    // Categories are only offered when creating a category or editing an item
                    // already stored as one, and "c_cont" is then first in the list.
                    if (GlobalVars.newItemType == "c_cont" || Classes.Items.retreiveItemType(itemId) == "c_cont")
                    {
                        typesIds.Add("c_cont");
                        cmb_ItemType.Items.Add(Functions.getLangStr("Category"));
                    }

                    foreach (ItemsTypes24 it in SelveLor.Classes.ItemsTypes24.AllItemsType())
                    {
                        typesIds.Add(it.ItemTypeId);
                        cmb_ItemType.Items.Add(it.ItemTypeString);
                    }
                }
                else
                    foreach (ItemsTypes it in SelveLor.Classes.ItemsTypes.AllItemsType())
                    {
                        typesIds.Add(it.ItemTypeId);
                        cmb_ItemType.Items.Add(it.ItemTypeString);
                    }
                // The mode is kept on the form so that other handlers can tell adding from
                // editing.
                this.add = add;


                Scroll_U.Image = FunctionsClass.imageFromFile("SystemFiles/V-Imgs/arrow_u.png");
                Scroll_D.Image = FunctionsClass.imageFromFile("SystemFiles/V-Imgs/arrow_d.png");

                LineLabel.Width = 2;
                IMG_change.Image = IMGC_change.Image = FunctionsClass.imageFromFile("SystemFiles/V-Imgs/change.png");
                IMG_remove.Image = IMGC_remove.Image = FunctionsClass.imageFromFile("SystemFiles/V-Imgs/remove.png");
                IMG_browse.Image = IMGC_browse.Image = FunctionsClass.imageFromFile("SystemFiles/V-Imgs/noImage.png");
                Pic_Image.Image = FunctionsClass.imageFromFile("SystemFiles/V-Imgs/arrow_d.png");
                Close1.Image = FunctionsClass.imageFromFile("SystemFiles/V-Imgs/win8DownArrowWhite.png");
                Close.Image = FunctionsClass.imageFromFile("SystemFiles/V-Imgs/win8DownArrowWhite.png");




                // Index 0 is selected before the parent and edit checks below, which may change
                // it.
                if (typesIds.Count == 0 && NoType()) return;
                cmb_ItemType.SelectedIndex = 0;

                // Every control in Pup except its labels takes the larger font.
                foreach (Control c in Pup.Controls)
                    if (!(c is Label))
                        c.Font = ControlsStyle.coconFont[5];
                Chk_ItemsMoneyAcc.ForeColor = Color.White;
                LLL.Font = ControlsStyle.coconFont[5];
                LLL.BackColor = Color.White;
                LLL.ForeColor = ControlsStyle.getColor(0, 0);
                if (add == true)
                    LLL.Text = Functions.getLangStr("AddItem");
                else
                    LLL.Text = Functions.getLangStr("EditItem");

                // One searcher picks the parent item, writing its name into txt_ParentItem and its
                // number into lblParentId. The other five search "AccountChild" and fill the B, S,
                // RB, RS and F default account boxes with their matching id labels.
                new Classes.A_Searcher(Pup, PP, txt_ParentItem, lblParentId, lblParentId, txt_ParentItem, "item");
                new Classes.A_Searcher(P_ItemsAcc, Pup, txt_BDefAcc, lbl_BAccId, lbl_BAccId, txt_BDefAcc, "AccountChild");
                new Classes.A_Searcher(P_ItemsAcc, Pup, txt_SDefAcc, lbl_SAccId, lbl_SAccId, txt_SDefAcc, "AccountChild");
                new Classes.A_Searcher(P_ItemsAcc, Pup, txt_RBDefAcc, lbl_RBAccId, lbl_RBAccId, txt_RBDefAcc, "AccountChild");
                new Classes.A_Searcher(P_ItemsAcc, Pup, txt_RSDefAcc, lbl_RSAccId, lbl_RSAccId, txt_RSDefAcc, "AccountChild");
                new Classes.A_Searcher(P_ItemsAcc, Pup, txt_FDefAcc, lbl_FAccId, lbl_FAccId, txt_FDefAcc, "AccountChild");

                // The parent's name comes from the cmd1 connection. An unknown parent leaves the
                // box empty, while lblParentId still keeps the number that was passed in.
                txt_ItemId.Text = itemId;
                var itemParent = Classes.Items.retreiveItem(parentId, Classes.Database.MySQLClass.cmd1);
                txt_ParentItem.Text = itemParent?.ItemString;
                lblParentId.Text = parentId;


                // The colours button is shown only with the "Open-Colors" privilege set to "T".
                btnColorsDefine.Visible = GlobalVars.PrivilegesTable["Open-Colors"].ToString() == "T" ? true : false;

                // With "Simple-Items", the first-quantity box takes the cost box's place under the
                // same caption label; otherwise the cost box is shown.
                if (Classes.Database.SystemOptions.GetVal("Simple-Items").Equals("Y"))
                {
                    SimpleItem = true;

                    txt_FQuantity.Visible = true;
                    txt_ItemCost.Visible = false;
                    lblItemCost.Text = Functions.getLangStr("FirstQuantity");
                    lblItemCost.BringToFront();
                    txt_FQuantity.BringToFront();
                }
                else
                {


                    txt_ItemCost.Visible = true;
                    SimpleItem = false;
                    txt_FQuantity.Visible = false;
                    lblItemCost.Text = Functions.getLangStr("Cost");

                }

                // Under an "a_al" parent the child is always a "b_al" label and its type is fixed.
                if (itemParent?.ItemType != null && itemParent.ItemType == "a_al")
                {
                    cmb_ItemType.SelectedIndex = typesIds.IndexOf("b_al");
                    cmb_ItemType.Enabled = false;
                    btn_CopyProfiel.Visible = !Global.Vars.ITQAN2024; btn_SaveMulti.Visible = !Global.Vars.ITQAN2024;
                }
                else
                {

                    // parameter1 set to 1 asks for a category; it is reset to 0 right away so the
                    // next opening of this window is not treated as a category again.
                    if (GlobalVars.parameter1 == 1)
                    {
                        cmb_ItemType.SelectedIndex = typesIds.IndexOf("c_cont");
                        LLL.Text = Functions.getLangStr("AddCategoryItems");
                        L_TextName.Text = Functions.getLangStr("CategoryName");
                        cmb_ItemType.Enabled = false;
                        GlobalVars.parameter1 = 0;
                    }

                    else
                    {
                        // A new plain item may not be a category ("c_") or a label ("b_"). The
                        // list is walked backwards so removing an entry does not shift the indices
                        // that are still to be checked.
                        if (add)
                            for (int i = typesIds.Count - 1; i >= 0; i--)
                            {
                                if (typesIds[i].StartsWith("c_") || typesIds[i].StartsWith("b_"))
                                {
                                    cmb_ItemType.Items.RemoveAt(i);
                                    typesIds.RemoveAt(i);

                                }
                            }
                        // The removed type may be the chosen one: the first that is left is chosen.
                        if (cmb_ItemType.SelectedIndex < 0 && typesIds.Count > 0) cmb_ItemType.SelectedIndex = 0;
                    }
                }
                if (NoType()) return;

                if (add == true)
                {
                    // In add mode only Add, Back and, when barcodes are visible, Print are laid
                    // out; New, NewCont and Save stay hidden.
                    PP.Tag = "ItemNew";
                    btn_new.Visible = btn_NewCont.Visible = btn_Save.Visible = false;
                    if (Global.Vars.BarcodeVisible)
                        ControlsStyle.ArrangeButtonsNew(PP, PTab.Right, PTab.Bottom + 20, 20, true, btn_Add, Global.Vars.BarcodeVisible ? btn_Print : null, btn_Back);
                    else
                        ControlsStyle.ArrangeButtonsNew(PP, PTab.Right, PTab.Bottom + 20, 20, true, btn_Add, btn_Back);
                    
                    // When the option is "itemid" a new non-category item starts with its barcode
                    // equal to its item number.
                    if (!typesIds[cmb_ItemType.SelectedIndex].StartsWith("c_"))
                        if (NoRepeatBarcodeString.ToLower() == "itemid")
                            txt_BarcodeStr.Text = txt_ItemId.Text;
                }
                else
                {

                    // When editing, the chain range can be changed only with the "Enable-Chrange"
                    // option; it is narrowed again below by type.
                    cbChRange.Enabled = SelveLor.Classes.Database.SystemOptions.GetVal("Enable-Chrange") == "Y";
                    btn_Add.Visible = false;
                    btn_Save.Visible = true;
                    // Read before the item itself; when false the type list is narrowed to
                    // compatible types instead of left open.
                    bool dr = Classes.Items.IsItemCanEdit(itemId);
                    item = Classes.Items.retreiveItem(itemId, Classes.Database.MySQLClass.cmd1);
                    if (item.ItemType.StartsWith("c_cont"))
                    {
                        // For a category the check box is cleared when the category has its own
                        // account record, and the five account boxes are then filled from it. The
                        // box is checked when no record exists.
                        itemMAcc = ItemsMoneyAccounts.StaticRetreiveItemMAcc(item.ItemId);
                        if (itemMAcc != null)
                        {

                            Chk_ItemsMoneyAcc.Checked = false;
                            txt_BDefAcc.Text = Classes.Accounts.RetreiveAccountString(itemMAcc.BDefAccount);
                            lbl_BAccId.Text = itemMAcc.BDefAccount;


                            txt_SDefAcc.Text = Classes.Accounts.RetreiveAccountString(itemMAcc.SDefAccount);
                            lbl_SAccId.Text = itemMAcc.SDefAccount;


                            txt_RBDefAcc.Text = Classes.Accounts.RetreiveAccountString(itemMAcc.RBDefAccount);
                            lbl_RBAccId.Text = itemMAcc.RBDefAccount;

                            txt_RSDefAcc.Text = Classes.Accounts.RetreiveAccountString(itemMAcc.RSDefAccount);
                            lbl_RSAccId.Text = itemMAcc.RSDefAccount;

                            txt_FDefAcc.Text = Classes.Accounts.RetreiveAccountString(itemMAcc.FDefAccount);
                            lbl_FAccId.Text = itemMAcc.FDefAccount;

                        }
                        else
                            Chk_ItemsMoneyAcc.Checked = true;
                    }
                    // Labels, categories and parents that already have children cannot change
                    // type, since other records depend on that type.
                    if ((item.ItemType.StartsWith("b_al") || item.ItemType.StartsWith("c_cont")) || (item.ItemType.StartsWith("a_al") && Classes.Items.hasChildren(itemId)))
                        cmb_ItemType.Enabled = false;
                    else if (!dr)
                    {

                        // Once an item cannot be freely changed, only types in the same family
                        // stay selectable, so its stored type data keeps the same meaning;
                        // unlisted types lock the combo entirely.
                        switch (item.ItemType)
                        {
                            case "a_store":
                            case "a_storeCount":
                            case "a_storeNote":
                            case "a_storePicture":
                            case "a_storeNotePicture":
                            case "a_Gathering":
                            case "a_GatheringGaz":
                                // Same reverse walk as above: typesIds and cmb_ItemType.Items are
                                // kept index-aligned by removing from both at the same index.
                                for (int i = typesIds.Count - 1; i >= 0; i--)
                                {
                                    if (typesIds[i] != "a_GatheringGaz" && typesIds[i] != "a_Gathering" && typesIds[i] != "a_store" && typesIds[i] != "a_storeNote"
                                        && typesIds[i] != "a_storePicture" && typesIds[i] != "a_storeNotePicture" && typesIds[i] != "a_storeBonus" && typesIds[i] != "a_withUnit" && typesIds[i] != "a_storeCount")
                                    {
                                        cmb_ItemType.Items.RemoveAt(i);
                                        typesIds.RemoveAt(i);

                                    }
                                }
                                break;
                            case "a_storeArea_Note":
                            case "a_storeArea":
                                for (int i = typesIds.Count - 1; i >= 0; i--)
                                {
                                    if (typesIds[i] != "a_storeArea_Note" && typesIds[i] != "a_storeArea")
                                    {
                                        cmb_ItemType.Items.RemoveAt(i);
                                        typesIds.RemoveAt(i);

                                    }
                                }
                                break;
                            case "a_Shoes":
                            case "a_Shoes_SC":
                                for (int i = typesIds.Count - 1; i >= 0; i--)
                                {
                                    if (typesIds[i] != "a_Shoes" && typesIds[i] != "a_Shoes_SC")
                                    {
                                        cmb_ItemType.Items.RemoveAt(i);
                                        typesIds.RemoveAt(i);
                                    }
                                }
                                break;
                            default:
                                cmb_ItemType.Enabled = false;
                                break;
                        }
                    }

                    // Barcode may hold several barcodes joined by GlobalVars.SEP; the first one
                    // goes into the main box. prop5 holds their quantities in the same order.
                    if (item.Barcode != null && !item.Barcode.Equals(""))
                    {
                        txt_BarcodeStr.Text = item.Barcode.Split(Welcome.Globals.GlobalVars.SEP)[0];
                        // When the first barcode slot is empty but more barcodes follow the
                        // separator, the barcode list is flagged to be shown; setting the text to
                        // "1" and back to empty forces TextChanged to fire even if the box was
                        // already empty.
                        if (txt_BarcodeStr.Text.Equals("") && item.Barcode.Length > 1)
                        {
                            txt_BarcodeStr.Text = "1";
                            txt_BarcodeStr.Text = "";
                            showbarcodes = true;
                        }
                        if (item.prop5 != null)
                            tbQuantity.Text = item.prop5.Split(Welcome.Globals.GlobalVars.SEP)[0];
                    }
                    // prop7 holds the item's ordering value.
                    txt_Orderby.Text = item.prop7;
                    // Without the "Item-Max" option the second minimum and its caption are hidden.
                    if (Classes.Database.SystemOptions.GetVal("Item-Max") != "Y")
                    {
                        label10.Visible = tbItemMin2.Visible = false;
                    }


                    if (multibarcode && item.Barcode != null)
                    {
                        var parts = item.Barcode.Split(Welcome.Globals.GlobalVars.SEP)?.ToList();
                        List<string> partsQnts = null;
                        var partsQntsCount = 0;
                        if (item.prop5 != null)
                        {
                            partsQnts = item.prop5.Split(Welcome.Globals.GlobalVars.SEP)?.ToList();
                            partsQntsCount = partsQnts.Count;
                        }
                        // Barcode controls in PBarCodes come in pairs, barcode at c-1 and quantity
                        // at c, so c steps by 2 while j walks the split barcodes from index 1,
                        // because index 0 already went into txt_BarcodeStr above; the walk stops at
                        // the panel's last pair.
                        int c = 1, j = 1;
                        for (; j < parts.Count && c < PBarCodes.Controls.Count; j++, c += 2)
                        {
                            // The pair that holds tbQuantity belongs to the main barcode, so it is
                            // skipped here and its quantity was filled from the first part of
                            // prop5.
                            if (!PBarCodes.Controls[c - 1].Name.Equals("tbQuantity"))
                            {
                                PBarCodes.Controls[c - 1].Text = parts[j];
                                // A barcode with no matching quantity in prop5 gets a quantity of
                                // 1; e.g. three barcodes with prop5 holding two parts give
                                // quantities part1 and "1" for the extra slots.
                                if (partsQntsCount > j)
                                    PBarCodes.Controls[c].Text = partsQnts[j];
                                else
                                    PBarCodes.Controls[c].Text = "1";
                            }
                            else
                                j--;
                        }

                    }

                    txt_ItemName.Text = item.ItemString;
                    tbNote.Text = item.ItemNote;
                    if (item.ItemType.StartsWith("a_al"))
                        cbChRange.Enabled = Classes.Database.SystemOptions.GetVal("Enable-Chrange") == "Y";
                    else
                        cbChRange.Enabled = false;
                    // If the index is already the saved type, setting it would not raise
                    // SelectedIndexChanged, so the handler is called directly to lay out the
                    // fields for that type.
                    if (cmb_ItemType.SelectedIndex == typesIds.IndexOf(item.ItemType))
                        cmb_ItemType_SelectedIndexChanged(null, null);
                    else cmb_ItemType.SelectedIndex = typesIds.IndexOf(item.ItemType);
                    // The default store is shown as text, so a number such as 3 appears as "3".
                    tbDefStore.Text = item.ItemDefStore + "";
                    // Without the cost privilege the cost is masked and the first purchase price
                    // is shown as password characters.
                    if (Welcome.Globals.GlobalVars.PrivilegesTable["Invoice-Item-Cost"].ToString() != "T")
                    {
                        txt_ItemCost.Text = "******";
                        txt_price.PasswordChar = '*';

                    }
                    else
                    {
                        // When STN is set, the stored ItemCost is always shown and the price
                        // record is not looked up.
                        if (!Classes.Database.GlobalVars.STN)
                        {
                            // The price from the item's price record wins; only when it is zero or
                            // less does the stored ItemCost show.
                            var priceOfItem = SelveLor.Classes.Items.GetPriceOfItem(item.ItemId);
                            if (priceOfItem <= 0)
                                txt_ItemCost.Text = item.ItemCost.ToString("0.00");
                            else txt_ItemCost.Text = priceOfItem.ToString("0.00");
                        }
                        else if (item != null )
                            txt_ItemCost.Text = item.ItemCost.ToString("0.00");
                    }
                    tbItemMax.Text = item.ItemMax + "";
                    tbItemMin1.Text = item.ItemMin1 + "";
                    tbItemMin2.Text = item.ItemMin2 + "";

                    // Without different report languages, the other-language name is kept in
                    // prop6. With them, the language combo is filled instead near the end.
                    if (!difflangs)
                        txt_itemNameEng.Text = item.prop6;

                    // The mapped type decides how prop1 to prop4 are read back. For example, an
                    // "a_VegetableMarket" item holds its expiry days in prop1 and its weight in
                    // prop2.
                    string itemType = Functions.GetType24(typesIds[cmb_ItemType.SelectedIndex]);
                    if (itemType.StartsWith("a_VegetableMarket"))
                    {
                        tbExpDays.Text = item.prop1;
                        tbWeight.Text = item.prop2;
                    }
                    else if (itemType.StartsWith("a_Gold") ||
                        itemType.StartsWith("a_ProdAuto") ||
                        itemType.StartsWith("a_store") ||
                        itemType.StartsWith("a_multiply") ||
                        itemType.StartsWith("a_SerialNumber")||
                        itemType.StartsWith("a_GatheringGaz")||
                        itemType.StartsWith("a_storeCount"))
                    {

                        // For these types prop1 is the shelf, which also names the printer; prop2
                        // is the length, prop3 the weight and prop4 the height. Expiry days come
                        // from ExpDays.
                        tbExpDays.Text = item.ExpDays + "";
                        tbItemLength.Text = item.prop2;
                        tbWeight.Text = item.prop3;
                        txt_Height.Text = item.prop4;
                        tbRoof.Text = item.prop1;
                        var i = 0;
                        string cc = item.prop1;
                        // The stored "NoPrint" value is matched against the Arabic caption used in
                        // the printer list.
                        if (cc == "NoPrint")
                            cc = "عدم الطباعة";
                        bool fname = false;
                        // The loop does not stop at a match, so when several printers share the
                        // same text before the colon, the last of them is the one selected.
                        while (i < cbPrinters.Items.Count)
                        {
                            try
                            {
                                // Printers are matched on the text before the first colon only; a
                                // failed split on one entry is skipped so the rest are still
                                // compared.
                                if (cc.Split(':')[0] == cbPrinters.Items[i].ToString().Split(':')[0])
                                {
                                    cbPrinters.SelectedIndex = i;
                                    fname = true;
                                }
                            }
                            catch { }
                            i++;
                        }

                        // With no match the first printer is selected and written into tbRoof, so
                        // an item always ends up with some printer when any exist.
                        if (cbPrinters.Items.Count > 0 && !fname)
                        {
                            cbPrinters.SelectedItem = cbPrinters.Items[0];
                            tbRoof.Text = cbPrinters.SelectedItem.ToString();
                        }

                        // For picture items loaded as an "a_al" layout the property order is
                        // reversed, prop1 to weight and prop3 to shelf.
                        if (typesIds[cmb_ItemType.SelectedIndex] == "a_storePicture" && loadStoreAsAlumn)
                        {
                            txt_Height.Text = item.prop4;
                            tbRoof.Text = item.prop3;
                            tbItemLength.Text = item.prop2;
                            tbWeight.Text = item.prop1;

                        }



                    }
                    else if (itemType.StartsWith("a_Shoes"))
                    {
                        // A prop1 in the form "tag|text" puts the text in the shelf box and the
                        // tag in its Tag. Any other form, including one with two or more "|", is
                        // shown whole.
                        if (item.prop1 != null)
                            if (item.prop1.Split('|').Count() == 2)
                            {
                                tbRoof.Text = item.prop1.Split('|')[1];
                                tbRoof.Tag = item.prop1.Split('|')[0];

                            }
                            else
                                tbRoof.Text = item.prop1;

                        tbExpDays.Text = item.ExpDays + "";
                        if (item.prop2 != null)
                        {
                            // prop2 holds the ids of the shoe's colours, which the colour panel
                            // turns into text.
                            tbColor.Tag = item.prop2;

                            // Showing then hiding the colour panel fills tbColor from the ids in
                            // its Tag without leaving the panel open.
                            showColors();
                            hideColors();
                        }

                    }
                    else if (itemType == "a_Volume")
                    {

                        // For "a_Volume", prop2 to prop4 are the length, weight and height; prop1
                        // is not used.
                        tbItemLength.Text = item.prop2;
                        tbWeight.Text = item.prop3;
                        txt_Height.Text = item.prop4;
                    }

                    else if (itemType == "a_withUnit")
                        tbWeight.Text = item.prop1;
                    else if (itemType == "a_al" || itemType == "c_cont")
                    {

                        // A category only changes the header here; the chain range below applies
                        // to both categories and "a_al" items.
                        if (itemType == "c_cont")
                            LLL.Text = "تعديل فئة";
                        else
                        {
                            tbRoof.Text = item.prop1;
                        }
                        try
                        {
                            // Ranges below the item's saved ChRange are removed so the chain range
                            // can only stay the same or grow; e.g. ChRange 3 removes "2" and "1".
                            for (int i = item.ChRange - 1; i >= 1; i--)
                            {
                                cbChRange.Items.Remove(i + "");
                            }
                        }
                        catch { }
                        // The saved range is selected again after the smaller ranges have been
                        // removed.
                        cbChRange.SelectedItem = item.ChRange + "";
                    }
                    else if (itemType == "b_al") //label
                    {
                        // For a label, prop1 is the weight, prop2 the length, prop3 the shelf,
                        // prop4 the height and prop5 the package quantity. The grouping note is
                        // read from ItemsData under "b_al" for this item number.
                        Pic_Image.Visible = true;
                        lbl_rabta.Visible = txt_rabta.Visible = true;
                        tbRoof.Text = item.prop3;
                        tbItemLength.Text = item.prop2;
                        tbWeight.Text = item.prop1;
                        txt_Height.Text = item.prop4;
                        txt_rabta.Text = item.prop5;
                        txt_ItemGroupb_al.Text = ItemsData.retrieveItem("b_al", txt_ItemId.Text)?.Value;
                    }
                    if (Global.Vars.ITQAN2024)
                    {
                        try
                        {
                            // Under ITQAN2024, any type marked as coloured also loads its colours
                            // from prop2. An error while reading the type leaves the colours as
                            // they are.
                            ItemsTypes24Selected = SelveLor.Classes.ItemsTypes24.retreiveItemsType(typesIds[cmb_ItemType.SelectedIndex]);
                            if (ItemsTypes24Selected != null && ItemsTypes24Selected.Color == SelveLor.Global.Enums.Color.Color)
                            {
                                tbColor.Tag = item.prop2;
                                showColors();
                                hideColors();
                            }
                        }
                        catch { }
                    }

                }

                // Serial items load their available serials from the first purchase invoice below.
                if (item != null && item.ItemType.StartsWith("a_SerialNum"))
                {
                    isSerial = true;
                }


                // With STN, the first invoice of each store is listed for a stored item. In every
                // other case, including adding under STN, the first invoice for this item number
                // is searched.
                if (Classes.Database.GlobalVars.STN && item != null)
                {
                    listStoreInv = SelveLor.Classes.Invoices.ListFirstInvoiceIdByStore();
                }
                else
                {
                    ItemInvoice = SelveLor.Classes.Invoices.getFirsInvoiceForItem(itemId);
                    if (!string.IsNullOrWhiteSpace(ItemInvoice))
                    {
                        // Only a non-blank invoice id is parsed, and its detail lines are read on
                        // cmd1.
                        var invs = SelveLor.Classes.Invoices.retreiveInvoice(long.Parse(ItemInvoice), Classes.Database.MySQLClass.cmd1);
                        foreach (InvoicesDet invdt in invs.InvoiceDetailList)
                        {
                            // Only the first detail line for this item supplies the opening price
                            // and quantity; the loop stops there.
                            if (invdt.theItemId.Equals(itemId.Trim()))
                            {
                                // The values are shown with one decimal, so a price of 12.345
                                // appears as "12.3".
                                txt_price.Text = invdt.Price.ToString("0.0");
                                txt_quant.Text = invdt.Quantity.ToString("0.0");
                                txt_FQuantity.Text = invdt.Quantity.ToString("0.0");
                                if (isSerial)
                                {
                                    InvoiceSerials = ItemSerial.GetAvailSerialsByItemId(ItemInvoice, txt_ItemId.Text);
                                    foreach (ItemSerial serial in InvoiceSerials)
                                    {
                                        // Each available serial is written on its own line of the
                                        // serials box.
                                        txt_SerialStr.AppendText(serial.SerialString + Environment.NewLine);
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                // With "Items-Ordering", the ordering caption and box are shown; otherwise both
                // are hidden.
                if (ItemOrdering)
                {
                    L_OrderBy.Visible = txt_Orderby.Visible = true;
                    // For categories the ordering field moves from P1 into the upper panel under
                    // the cost box, since P1 serves item fields.
                    if (typesIds[cmb_ItemType.SelectedIndex].StartsWith("c_"))
                    {
                        P1.Controls.Remove(L_OrderBy);
                        Pup.Controls.Add(L_OrderBy);
                        P1.Controls.Remove(txt_Orderby);
                        Pup.Controls.Add(txt_Orderby);
                        L_OrderBy.TextAlign = ContentAlignment.MiddleLeft;
                        L_OrderBy.Width = txt_Orderby.Width = txt_ItemCost.Width;
                        L_OrderBy.Left = txt_ItemCost.Left;
                        L_OrderBy.Top = txt_ItemCost.Bottom + 4;
                        txt_Orderby.Left = txt_ItemCost.Left;
                        txt_Orderby.Top = L_OrderBy.Bottom + 1;
                        txt_Orderby.Anchor = L_OrderBy.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    }
                }
                else
                    L_OrderBy.Visible = txt_Orderby.Visible = false;
                // Categories without parent images or web use have no image or unit area, so the
                // header and upper panel shift down 150 pixels to fill the gap.
                if (!ParentImg && !ItemWeb && typesIds[cmb_ItemType.SelectedIndex].StartsWith("c_"))
                {
                    LLL.Top += 150;
                    Pup.Top += 150;
                    label18.Visible = false;
                    cmb_unit.Visible = false;
                }
                else
                    GetImageAsync(false);

                // Item accounts and unit equivalents apply only to real items, never to labels or
                // categories.
                if (!typesIds[cmb_ItemType.SelectedIndex].StartsWith("b_al") & !typesIds[cmb_ItemType.SelectedIndex].StartsWith("c_cont"))
                {
                    EnableItemAccounts = Classes.Database.SystemOptions.GetVal("Item-Accounts").Equals("Y");
                    EnableItemUnitEquivalent = Classes.Database.SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y");
                }

                // A type asked for through newItemType is preselected only if it is still in the
                // list after the filtering above; otherwise the current selection stays.
                if (GlobalVars.newItemType != "")
                {
                    for (int i = 0; i < cmb_ItemType.Items.Count; i++)
                    {
                        if (typesIds[i] == GlobalVars.newItemType)
                        {
                            cmb_ItemType.SelectedIndex = i;
                            break;
                        }
                    }
                }
                // Unit equivalents and multiple barcodes require unique barcodes, unless
                // Force-Repeat-Barcode overrides all of these.
                NoRepeatBarcode = NoRepeatBarcode || EnableItemUnitEquivalent || multibarcode;
                // "Force-Repeat-Barcode" is checked last, so it overrides every rule that turned
                // uniqueness on.
                if (Classes.Database.SystemOptions.GetVal("Force-Repeat-Barcode") == "Y")
                    NoRepeatBarcode = false;
                // With unit equivalents barcodes are entered per unit, so the main barcode box is
                // disabled and its handlers detached.
                if (EnableItemUnitEquivalent)
                {
                    txt_BarcodeStr.Enabled = false;
                    txt_BarcodeStr.Enter -= tbBarcode_TextChanged;
                    txt_BarcodeStr.Leave -= tbBarcode_Leave;
                    txt_BarcodeStr.TextChanged -= tbBarcode_TextChanged;
                }

                if (difflangs)
                {
                    // Every known language is offered, and the first one is selected.
                    foreach (string l in Words.retriveLangs())
                        cb_Lang.Items.Add(l);
                    cb_Lang.SelectedIndex = 0;

                }
                // The group box is hidden when ItemWeb is set, but the group value is still
                // loaded, keyed by the number in txt_ItemId. In add mode that is the proposed
                // number.
                if (Classes.Database.SystemOptions.GetVal("Item-Grouping") == "Y" || ItemWeb)
                {
                    lbl_ItemGroup.Visible = txt_ItemGroupVal.Visible = !ItemWeb;
                    Pic_Image.Visible = true;
                    var group = SelveLor.Classes.ItemsGroup.RetreiveObj(txt_ItemId.Text);
                    txt_ItemGroupVal.Text = group?.Value;
                }
                FitComboBoxDropDownListSize(cmb_ItemType);
            }

        }
    }
}
