using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Orders.OrderFunction
{
    public static partial class CreateMainItem
    {
        /// <summary>The width of an item line.</summary>
        public const int LineWidth = 780;

        /// <summary>
        /// A new empty item line of the invoice/order screen, placed under the lines of PAll (the
        /// caller adds it). Its children are found by name, as the screen reads them:
        /// LNumber (its number, with the line's menu), LItemType and itemType (the item, searched
        /// by name or barcode), itemId (the chosen item's id), lblBarCode, L1/T1 (quantity),
        /// L3/T3 (price), TPrice (the line's total), cmb_unit (the unit, with unit equivalents on),
        /// cmb_store (with several stores), and the hidden fields that some item kinds fill:
        /// T2 (serials, size, note), T21, T22, T23, TSell, IDate, cbEncount, pbImage, pPos
        /// (the line's place) and isBigLabel ("1" for a line with inner lines).
        /// Choosing an item fills the price (the account's last price or its price list), a
        /// quantity of 1 and the barcode, and adds an empty line when this was the last one;
        /// changing the quantity or the price works out the total and the document's totals.
        /// </summary>
        public static Panel CreateMainItemNew(OrdersByHandExperiment form)
        {
            int number = form.PAll.Controls.OfType<Panel>().Count(c => c.Controls["itemId"] != null) + 1;
            Panel p = new Panel
            {
                Name = "ItemLine" + number,
                Size = new Size(LineWidth, OrdersByHandExperiment.LineHeight),
                Location = new Point(0, (number - 1) * OrdersByHandExperiment.LineHeight + form.PAll.AutoScrollPosition.Y),
                RightToLeft = RightToLeft.No
            };
            Font font = ControlsStyle.coconFont[4];
            Label LNumber = new Label { Name = "LNumber", Text = number.ToString(), Bounds = new Rectangle(730, 4, 46, 50), TextAlign = ContentAlignment.MiddleCenter,
                Font = ControlsStyle.coconFont[5], ForeColor = Color.White };
            Label LItemType = new Label { Name = "LItemType", Text = Caption("Item", "الصنف"), Bounds = new Rectangle(470, 0, 255, 23), TextAlign = ContentAlignment.MiddleRight,
                ForeColor = Color.White, BackColor = Color.Transparent };
            TextBox itemType = new TextBox { Name = "itemType", Bounds = new Rectangle(470, 25, 255, 26), Font = font, RightToLeft = RightToLeft.Yes };
            Label itemId = new Label { Name = "itemId", Text = "", Visible = false };
            Label lblBarCode = new Label { Name = "lblBarCode", Bounds = new Rectangle(375, 25, 90, 26), TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White };
            Label L1 = new Label { Name = "L1", Text = Caption("Quantity", "الكمية"), Bounds = new Rectangle(285, 0, 85, 23), TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White, Tag = "0" };
            TextBox T1 = new TextBox { Name = "T1", Bounds = new Rectangle(285, 25, 85, 26), Font = font, TextAlign = HorizontalAlignment.Center, Tag = "3" };
            Label L3 = new Label { Name = "L3", Text = Caption("Price", "السعر"), Bounds = new Rectangle(190, 0, 90, 23), TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White };
            TextBox T3 = new TextBox { Name = "T3", Bounds = new Rectangle(190, 25, 90, 26), Font = font, TextAlign = HorizontalAlignment.Center };
            Label L2 = new Label { Name = "LTotal", Text = Caption("Total", "المجموع"), Bounds = new Rectangle(90, 0, 95, 23), TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White };
            TextBox TPrice = new TextBox { Name = "TPrice", Bounds = new Rectangle(90, 25, 95, 26), Font = font, TextAlign = HorizontalAlignment.Center, ReadOnly = !form.EditTotalPrice };
            TextBox T2 = new TextBox { Name = "T2", Visible = false, Multiline = true, Tag = "" };
            TextBox T21 = new TextBox { Name = "T21", Visible = false };
            TextBox T22 = new TextBox { Name = "T22", Visible = false, Text = "0" };
            TextBox T23 = new TextBox { Name = "T23", Visible = false, Text = "0" };
            TextBox TSell = new TextBox { Name = "TSell", Visible = false };
            DateTimePicker IDate = new DateTimePicker { Name = "IDate", Visible = false, Format = DateTimePickerFormat.Short, Bounds = new Rectangle(2, 25, 85, 26) };
            ComboBox cbEncount = new ComboBox { Name = "cbEncount", Visible = false, DropDownStyle = ComboBoxStyle.DropDownList };
            PictureBox pbImage = new PictureBox { Name = "pbImage", Visible = false, Bounds = new Rectangle(2, 4, 50, 50), SizeMode = PictureBoxSizeMode.Zoom };
            Label pPos = new Label { Name = "pPos", Text = ((number - 1) * OrdersByHandExperiment.LineHeight).ToString(), Visible = false };
            Label isBigLabel = new Label { Name = "isBigLabel", Text = "0", Visible = false };
            p.Controls.AddRange(new Control[] { LNumber, LItemType, itemType, itemId, lblBarCode, L1, T1, L3, T3, L2, TPrice, T2, T21, T22, T23, TSell, IDate,
                cbEncount, pbImage, pPos, isBigLabel });

            if (form.EnableItemUnitEquivalent)
            {
                ComboBox cmb_unit = new ComboBox { Name = "cmb_unit", Bounds = new Rectangle(2, 25, 85, 26), DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "ItemUnit" };
                p.Controls.Add(cmb_unit);
                cmb_unit.SelectedIndexChanged += (s, e) =>
                {
                    if (itemId.Text == "" || !(cmb_unit.SelectedItem is ItemUnitEquivalent unit)) return;
                    double price = form.getlastprice(itemId.Text, unit.ItemUnit);
                    if (price != 0) { T3.Text = price.ToString(); T3.Tag = T3.Text; }
                };
            }
            else
                // The offers read every line's unit (none: 0), so the line keeps a hidden one.
                p.Controls.Add(new ComboBox { Name = "cmb_unit", Visible = false, DisplayMember = "ItemUnit" });
            if (form.MStores)
            {
                ComboBox cmb_store = new ComboBox { Name = "cmb_store", Bounds = new Rectangle(375, 0, 90, 23), DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "StoreString" };
                try { cmb_store.DataSource = Stores.AllStores(); } catch { }
                p.Controls.Add(cmb_store);
            }

            ContextMenuStrip menu = new ContextMenuStrip { RightToLeft = RightToLeft.Yes };
            ToolStripMenuItem delete = new ToolStripMenuItem(Functions.getLangStr("Delete"));
            delete.Click += (s, e) =>
            {
                form.clearItemPanel(p);
                itemId.Text = "";
                lblBarCode.Text = "";
                form.ischanged = true;
                form.updateTotal();
            };
            ToolStripMenuItem details = new ToolStripMenuItem(Functions.getLangStr("Details"));
            details.Click += (s, e) =>
            {
                if (itemId.Text == "") return;
                Classes.Items item = Classes.Items.retreiveItem(itemId.Text);
                if (item != null)
                    ScreenMessages.GetPanel(item.ItemString, Functions.getLangStr("Barcode") + ": " + (item.Barcode ?? "").Split(Welcome.Globals.GlobalVars.SEP)[0] +
                        Environment.NewLine + Functions.getLangStr("Quantity") + ": " + InvoicesDet.FreeQuantityItem(item.ItemId), true, false);
            };
            menu.Items.Add(delete);
            menu.Items.Add(details);
            LNumber.ContextMenuStrip = menu;
            // The left button marks the line; under Mono the right one, which opens the menu, raises the
            // click too, and the mark's change of border then takes the menu away.
            LNumber.MouseClick += (s, e) => { if (e.Button == MouseButtons.Left) form.mainItemSelect(p); };

            new A_Searcher(p, form.PP, itemType, itemId, lblBarCode, T1, "Item", 4, 4, 0, false, false, true, true, null, null, null, form);

            itemId.TextChanged += (s, e) => ItemChosen(form, p);
            EventHandler lineChanged = (s, e) =>
            {
                if (!((Control)s).Enabled && s != T3) return;
                double q, price;
                double.TryParse(T1.Text, out q);
                double.TryParse(T3.Text, out price);
                if (!form.EditTotalPrice || s != TPrice)
                    TPrice.Text = itemId.Text == "" && q == 0 ? "" : Math.Round(q * price, 3).ToString();
                if (form.finshedItems) form.ischanged = true;
                form.updateTotal();
            };
            T1.TextChanged += lineChanged;
            T3.TextChanged += lineChanged;
            KeyEventHandler next = (s, e) =>
            {
                if (e.KeyCode != Keys.Return) return;
                e.Handled = e.SuppressKeyPress = true;
                // A serial item's quantity on a buy goes on to its serials (PSerial), whose OK moves to T3.
                if (s == T1) { if (!form.VisiblePserail(p)) T3.Focus(); }
                else if (s == T3)
                {
                    int at = form.PAll.Controls.IndexOf(p);
                    Panel after = form.PAll.Controls.OfType<Panel>().Skip(at + 1).FirstOrDefault(c => c.Controls["itemType"] != null);
                    if (after == null) { form.Scroll_D_Click(null, null); after = form.PAll.Controls.OfType<Panel>().LastOrDefault(); }
                    form.focusPanel(after, false);
                }
            };
            T1.KeyDown += next;
            T3.KeyDown += next;
            form.doColor(p);
            return p;
        }

        /// <summary>The word of key, or fallback when the words' table has none.</summary>
        private static string Caption(string key, string fallback)
        {
            string word = Functions.getLangStr(key);
            return string.IsNullOrWhiteSpace(word) || word == key ? fallback : word;
        }

        /// <summary>
        /// The line's item was chosen (its id written in itemId): its barcode, a quantity of 1 when
        /// none is typed, and its price for the account are put on the line; an empty line is added
        /// under the last one; an emptied id empties the line's figures.
        /// </summary>
        private static void ItemChosen(OrdersByHandExperiment form, Panel p)
        {
            Control itemId = p.Controls["itemId"], T1 = p.Controls["T1"], T3 = p.Controls["T3"], TPrice = p.Controls["TPrice"];
            if (form.finshedItems) form.ischanged = true;
            if (itemId.Text == "")
            {
                TPrice.Text = "";
                form.updateTotal();
                return;
            }
            Classes.Items item;
            try { item = Classes.Items.retreiveItem(itemId.Text); }
            catch (Exception ex)
            {
                ControlsStyle.StatusBarStyle(form.PP, ex.Message, true);
                return;
            }
            if (item == null) return;
            Control barcode = p.Controls["lblBarCode"];
            barcode.Text = (item.Barcode ?? "").Split(Welcome.Globals.GlobalVars.SEP)[0];
            if (p.Controls["cmb_unit"] is ComboBox units)
            {
                try
                {
                    List<ItemUnitEquivalent> list = ItemUnitEquivalent.AllItemUnitEquiv(item.ItemId);
                    if (list == null || list.Count == 0) list = new List<ItemUnitEquivalent> { new ItemUnitEquivalent { ItemUnit = item.ItemUnit ?? "", Quantity = 1, theItemId = item.ItemId } };
                    units.DataSource = list;
                }
                catch { }
            }
            if (item.ItemType == "a_Date" || (item.ItemType ?? "").Contains("Date"))
                p.Controls["IDate"].Visible = form.isbuy;
            if (T3.Text.Trim() == "" || T3.Tag != null && T3.Tag.ToString() == T3.Text)
            {
                double price = form.getlastprice(item.ItemId);
                T3.Text = price.ToString();
                T3.Tag = T3.Text;
            }
            double q;
            if (!double.TryParse(T1.Text, out q) || q == 0)
                T1.Text = string.IsNullOrWhiteSpace(form.DefQuantityItem) ? "1" : form.DefQuantityItem;
            if (form.PAll.Controls.OfType<Panel>().LastOrDefault(c => c.Controls["itemId"] != null) == p)
                form.PAll.Controls.Add(CreateMainItemNew(form));
        }
    }
}
