/*
 * One line of the order and invoice screen is kept here: the item chosen through the searcher, the
 * boxes its item type enables, and quantity, price and total. LoadInvoiceDet fills the line from
 * an OrdersDet with Loaded off, so the change handlers ignore what the code sets. Setting Loaded
 * back on re-attaches the amount handlers. Picking a new item runs lbl_ItemId_TextChanged, which
 * loads the item's types, units, sizes, colours and dates, and its last price. Amount edits
 * recompute the line's total and the screen's totals. GetInvoiceDet turns the boxes back into an
 * order line in base units, carrying the operation's sign.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Controls.SubItemAlmFolder;
using SelveLor.Itqan2024.Controls.SubItemFolder;
using SelveLor.Itqan2024.Global24;
using SelveLor.Style;

namespace SelveLor.Itqan2024.Controls
{
    /// <summary>
    /// One item line of the 2024 order and invoice screen (a row of VerticalNewScroller): the item
    /// searcher, the boxes its item type shows (unit, colour, size, serial, date, bonus, weight),
    /// quantity, price and total, the notes, and the line's profiles (aluminium) or parts
    /// (gathering). The scroller keeps each line's values as a dictionary of these controls'
    /// names (DataItemControl), so every control of PP has its own name.
    /// </summary>
    public partial class ItemControl : UserControl
    {
        public Orders24 form;
        public Classes.Items item = new Classes.Items();
        public OrdersDet OrderDet = new OrdersDet();
        public ItemControlStyle itemControlStyle;
        public ItemToolStripItemManage LNumMenu;
        public A_Searcher MySearcher;
        public bool SecondGUI, IsOffer;
        /// <summary>A read-only copy of the line shown above its open panel of parts or profiles.</summary>
        public readonly bool IsView;
        /// <summary>
        /// Serials on the line, and separately those taken off it, for both invoice and order
        /// serials.
        /// </summary>
        public List<ItemSerialNew> ItemSerialList = new List<ItemSerialNew>(), RemovedItemSerialList = new List<ItemSerialNew>();
        public List<OrderItemSerial> OrderItemSerialList = new List<OrderItemSerial>(), OrderRemovedItemSerialList = new List<OrderItemSerial>();
        /// <summary>
        /// The line's aluminium profiles and its gathering parts. Both are cleared whenever the
        /// line's item changes.
        /// </summary>
        public List<OrdersDetProfiles> odetAlm = new List<OrdersDetProfiles>();
        public List<OrdersDet> odetSubItem = new List<OrdersDet>();
        public VerticalScroller SubItemVScroller, SubItemAlmVScroller;
        public ItemControl itemControlViewAlm, itemControlViewSubItem;

        public Panel PP;
        public Label L_Number, L_Price, lbl_ItemId;
        public TextBox txt_ItemString, txt_Barcode, txt_Size, txt_Serial, txt_Quantity, txt_Bonus, txt_PriceVal, txt_TotPrice, txt_TotWeight, txt_Note1, txt_Note2, txt_Note3;
        public ComboBox cmb_Unit, cmb_Color, cmb_ShoesType, cmb_Date;
        public DateTimePicker txt_Date;
        public PictureBox P_OpenProfile;

        bool loaded;
        /// <summary>
        /// Off while code fills the line. Filling it clears the text boxes' handlers
        /// (ControlsStyle.RemoveEventTextBoxes), so they are put back when it is on again.
        /// </summary>
        public bool Loaded
        {
            get { return loaded; }
            set { loaded = value; if (value) InitEvents(); }
        }

        /// <summary>
        /// i is the line's index (its number less one). A line made only to read its values
        /// (OnlyData) gets no searcher.
        /// </summary>
        public ItemControl(int i, Orders24 form, OrdersDet odet, bool OnlyData = false, bool SecondGUI = false, bool IsView = false, List<OrdersDet> subItemGathering = null)
        {
            InitializeComponent();
            this.form = form;
            this.SecondGUI = SecondGUI;
            this.IsView = IsView;
            itemControlStyle = new ItemControlStyle(this);
            LNumMenu = new ItemToolStripItemManage(this);
            // A data-only or view line has no searcher, so MySearcher can be null; the calls on it
            // below use ?.
            if (!OnlyData && !IsView)
                MySearcher = new A_Searcher(PP, form.P_ItemAll, txt_ItemString, lbl_ItemId, txt_Barcode, txt_Quantity, "ItemBarCode24", 4, 4, 0, false, false, true, false, null, form.DB24.cmd24, form);
            lbl_ItemId.TextChanged += lbl_ItemId_TextChanged;
            // Changing the unit re-reads the last price for that unit. The lambda is async, so the
            // price box is written once the lookup ends.
            cmb_Unit.SelectionChangeCommitted += async (s, e) => { txt_PriceVal.Text = (await Global.OFunctions.GetLastPriceControl(this)).ToString(); };
            P_OpenProfile.Click += P_OpenProfile_Click;
            // Parts passed in for a gathering item replace the empty list.
            if (subItemGathering != null)
                odetSubItem = subItemGathering;
            // The load is started and not awaited, so the constructor returns before the line is
            // filled. The line number shown is i + 1.
            _ = LoadInvoiceDet(odet ?? new OrdersDet(), i + 1);
        }

        /// <summary>
        /// Shows the order line as line number idx.
        /// </summary>
        public async Task LoadInvoiceDet(OrdersDet odet, int idx)
        {
            // Turned off first so the values set below do not fire the item and amount handlers,
            // which check Loaded.
            Loaded = false;
            MySearcher?.DisposeORInitCtrl(true);
            OrderDet = odet;
            await itemControlStyle.InitColorANumber(idx);
            // The item's types are loaded before InitTypes, which sets which boxes show for that
            // type.
            await LoadItemData.AddItemsTypes24RunTime(odet.theItemId, form.DB24.cmd24);
            if (string.IsNullOrWhiteSpace(odet.theItemId))
                item = new Classes.Items();
            await itemControlStyle.InitTypes(odet.theItemId);
            await LoadItemData.LoadOrderData(this);
            // Prefixing "0" lets an empty box parse as 0, and "5" parses as "05", which is 5.
            txt_TotPrice.Text = (await Global.OFunctions.CalcTot(lbl_ItemId.Text, double.Parse("0" + txt_Quantity.Text), double.Parse("0" + txt_PriceVal.Text), cmb_ShoesType.Text, txt_Size.Text)).ToString();
            if (!string.IsNullOrWhiteSpace(odet.Status))
                itemControlStyle.LNumberBackColor(odet.Status);
            // Only a line that has an item gets the line-number menu.
            if (string.IsNullOrWhiteSpace(lbl_ItemId.Text)) await LNumMenu.RemoveMenu();
            else await LNumMenu.CreateMenu();
            MySearcher?.DisposeORInitCtrl(false);
            // Turning Loaded on re-attaches the amount handlers through InitEvents.
            Loaded = true;
        }

        /// <summary>
        /// The line as an order line: the quantity in the base unit with the operation's sign
        /// (Sell and ReturnBuy take stock out), the price per base unit, its colour, size, notes
        /// and profiles.
        /// </summary>
        public OrdersDet GetInvoiceDet()
        {
            // The line's stored detail is copied, so filling the copy leaves OrderDet untouched. A
            // null copy gives a fresh detail.
            OrdersDet odet = Functions.CopyObject(OrderDet) ?? new OrdersDet();
            int sign = form.opType == OpType.Sell || form.opType == OpType.ReturnBuy ? -1 : 1;
            odet.theItemId = lbl_ItemId.Text;
            double.TryParse(txt_Quantity.Text, out double quantity);
            double.TryParse(txt_PriceVal.Text, out double price);
            double.TryParse(txt_Bonus.Text, out double bonus);
            odet.Col2 = bonus;
            // A unit with quantity 0 is skipped, which avoids dividing by zero. For example, with
            // a unit of 12 pieces, a quantity of 2 at 60 becomes 24 pieces at 5 each.
            if (cmb_Unit.SelectedItem is ItemUnitEquivalent unit && unit.Quantity != 0)
            {
                odet.UnitId = unit.Id;
                quantity *= unit.Quantity;
                price /= unit.Quantity;
            }
            // The bonus is added after the unit conversion, so it counts in base units. On a Sell
            // screen, 24 pieces plus a bonus of 1 give -25.
            odet.Quantity = sign * (quantity + bonus);
            odet.Price = price;
            odet.Note1 = txt_Note1.Text;
            // The third note is appended after SEP only when it has text.
            odet.Note2 = txt_Note2.Text + (string.IsNullOrWhiteSpace(txt_Note3.Text) ? "" : Welcome.Globals.GlobalVars.SEP + txt_Note3.Text);
            odet.Size = txt_Size.Text;
            // With no colour selected, the colour copied from OrderDet is kept.
            if (cmb_Color.SelectedValue != null)
                odet.Color = cmb_Color.SelectedValue.ToString();
            odet.odetProfList = OrdersDetProfiles.FromListProf(odetAlm, true);
            return odet;
        }

        public bool isFocused()
        {
            return PP.ContainsFocus;
        }

        public bool isEmpty()
        {
            return string.IsNullOrWhiteSpace(lbl_ItemId.Text);
        }

        void InitEvents()
        {
            foreach (TextBox box in new[] { txt_Quantity, txt_PriceVal, txt_Bonus, txt_Size })
            {
                // Removing the handler before adding it keeps one copy of it, however often Loaded
                // is set to true.
                box.TextChanged -= Amount_TextChanged;
                box.TextChanged += Amount_TextChanged;
            }
        }

        /// <summary>
        /// A new item chosen in the searcher: its type's boxes, its unit, colour, size and date,
        /// one unit at its price for the account.
        /// </summary>
        private async void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            // The handler ignores changes made while code fills the line, on view copies, and
            // while the scroller pauses changes.
            if (!Loaded || IsView || (form.ItemVScroll != null && form.ItemVScroll.PauseChanges))
                return;
            // The boxes set below would otherwise recompute one at a time. The finally restores
            // Loaded, even after the early return for an empty id.
            Loaded = false;
            try
            {
                string itemId = lbl_ItemId.Text;
                odetAlm.Clear();
                odetSubItem.Clear();
                if (string.IsNullOrWhiteSpace(itemId))
                {
                    item = new Classes.Items();
                    await itemControlStyle.InitTypes();
                    await LNumMenu.RemoveMenu();
                    return;
                }
                await LoadItemData.AddItemsTypes24RunTime(itemId, form.DB24.cmd24);
                // Each item is retrieved once and cached by id. A null result is cached too, and
                // replaced by an empty item below each time.
                if (!StaticVars.ItemIds.ContainsKey(itemId))
                    StaticVars.ItemIds.Add(itemId, Classes.Items.retreiveItem(itemId, form.DB24.cmd24));
                item = StaticVars.ItemIds[itemId] ?? new Classes.Items();
                // A fresh detail drops the previous item's unit, colour and other details.
                OrderDet = new OrdersDet { theItemId = itemId };
                await itemControlStyle.InitTypes(itemId);
                await LoadItemData.LoadUnitEquivalent(this, true);
                await LoadItemData.LoadShoesSizeItem(this, true);
                await LoadItemData.LoadShoesColorItem(this, true);
                await LoadItemData.LoadDateItem(this, true);
                // The bonus box gets "0" when the item's bonus setting names this operation or is
                // Both, and is cleared otherwise. For example, a Sell bonus gives "0" on a Sell
                // screen and "" on a Buy screen.
                txt_Bonus.Text = StaticVars.ItemIdType[itemId].Bonus.ToString() == form.opType.ToString() || StaticVars.ItemIdType[itemId].Bonus == Enums.Bonus.Both ? "0" : "";
                // A quantity the user already entered is kept; only an empty one becomes 1.
                if (string.IsNullOrWhiteSpace(txt_Quantity.Text))
                    txt_Quantity.Text = "1";
                txt_PriceVal.Text = (await Global.OFunctions.GetLastPriceControl(this)).ToString();
                await LNumMenu.CreateMenu();
            }
            finally
            {
                Loaded = true;
            }
            // This line is reached only for a non-empty item, because the early return above skips
            // it. Passing txt_Quantity as the sender takes the stock-colour path rather than the
            // price check.
            Amount_TextChanged(txt_Quantity, EventArgs.Empty);
        }

        /// <summary>
        /// Quantity, price, bonus or sizes changed: the line's total, the screen's totals, the
        /// stock colour and the minimum price.
        /// </summary>
        private async void Amount_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded || IsView || string.IsNullOrWhiteSpace(lbl_ItemId.Text) || (form.ItemVScroll != null && form.ItemVScroll.PauseChanges))
                return;
            // Trimming '-' keeps the "0"+text parse working for a signed entry: "-3" becomes "03",
            // which is 3, so the total uses the size of the amount.
            txt_TotPrice.Text = (await Global.OFunctions.CalcTot(lbl_ItemId.Text, double.Parse("0" + txt_Quantity.Text.Trim('-')), double.Parse("0" + txt_PriceVal.Text.Trim('-')), cmb_ShoesType.Text, txt_Size.Text)).ToString();
            form.isWarning = true;
            // A price edit checks the sell limit; any other edit recolours the line for stock.
            if (sender == txt_PriceVal)
                await Global.OFunctions.CheckSellLimited(this);
            else
                await Global.OFunctions.ColorItemControl(this);
            form.UpdateTAmount();
        }

        private void P_OpenProfile_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(lbl_ItemId.Text) || !StaticVars.ItemIdType.ContainsKey(lbl_ItemId.Text))
                return;
            // A view copy acts on the real line of the scroller that has the same number, or on
            // itself if none is found.
            ItemControl line = IsView ? form.ItemVScroll.MyControl.FirstOrDefault(it => it.L_Number.Text == L_Number.Text) ?? this : this;
            // Only aluminium and gathering items open a panel; other item types do nothing.
            if (StaticVars.ItemIdType[lbl_ItemId.Text].SubItem == Enums.SubItem.Aluminium)
                SubItemAlmFunc.OpenPanelSubItemAlm(line);
            else if (StaticVars.ItemIdType[lbl_ItemId.Text].SubItem == Enums.SubItem.Gathering)
                SubItemFunc.OpenPanelSubItem(line);
        }

        /// <summary>
        /// The tab order runs: item, unit, colour, type, size, serial, date, weight, quantity,
        /// bonus, price, total, barcode, then the three notes.
        /// </summary>
        private void InitializeComponent()
        {
            PP = new Panel { Name = "PP", Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
            L_Number = new Label { Name = "L_Number", TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White };
            L_Price = new Label { Name = "L_Price", TextAlign = ContentAlignment.MiddleCenter };
            lbl_ItemId = new Label { Name = "lbl_ItemId", Visible = false, Size = new Size(0, 0) };
            txt_ItemString = new TextBox { Name = "txt_ItemString", TabIndex = 0 };
            cmb_Unit = new ComboBox { Name = "cmb_Unit", TabIndex = 1, DropDownStyle = ComboBoxStyle.DropDownList };
            cmb_Color = new ComboBox { Name = "cmb_Color", TabIndex = 2, DropDownStyle = ComboBoxStyle.DropDownList };
            cmb_ShoesType = new ComboBox { Name = "cmb_ShoesType", TabIndex = 3, DropDownStyle = ComboBoxStyle.DropDownList };
            // The tag holds a shoe item's sizes; the scroller copies it with the line's values (DataItemControl).
            txt_Size = new TextBox { Name = "txt_Size", TabIndex = 4, Tag = "" };
            txt_Serial = new TextBox { Name = "txt_Serial", TabIndex = 5 };
            cmb_Date = new ComboBox { Name = "cmb_Date", TabIndex = 6, DropDownStyle = ComboBoxStyle.DropDownList };
            txt_Date = new DateTimePicker { Name = "txt_Date", TabIndex = 7, Format = DateTimePickerFormat.Short };
            txt_TotWeight = new TextBox { Name = "txt_TotWeight", TabIndex = 8 };
            txt_Quantity = new TextBox { Name = "txt_Quantity", TabIndex = 9 };
            txt_Bonus = new TextBox { Name = "txt_Bonus", TabIndex = 10 };
            txt_PriceVal = new TextBox { Name = "txt_PriceVal", TabIndex = 11 };
            txt_TotPrice = new TextBox { Name = "txt_TotPrice", TabIndex = 12, ReadOnly = true };
            txt_Barcode = new TextBox { Name = "txt_Barcode", TabIndex = 13 };
            txt_Note1 = new TextBox { Name = "txt_Note1", TabIndex = 14 };
            txt_Note2 = new TextBox { Name = "txt_Note2", TabIndex = 15 };
            txt_Note3 = new TextBox { Name = "txt_Note3", TabIndex = 16 };
            P_OpenProfile = new PictureBox { Name = "P_OpenProfile", SizeMode = PictureBoxSizeMode.Zoom, Cursor = Cursors.Hand, Visible = false };
            PP.Controls.AddRange(new Control[] { L_Number, L_Price, lbl_ItemId, txt_ItemString, cmb_Unit, cmb_Color, cmb_ShoesType, txt_Size, txt_Serial, cmb_Date, txt_Date,
                txt_TotWeight, txt_Quantity, txt_Bonus, txt_PriceVal, txt_TotPrice, txt_Barcode, txt_Note1, txt_Note2, txt_Note3, P_OpenProfile });
            foreach (Control c in PP.Controls)
                c.Font = ControlsStyle.coconFont[4];
            Controls.Add(PP);
            Size = new Size(900, 58);
            Name = "ItemControl";
            RightToLeft = RightToLeft.Yes;
        }
    }
}
