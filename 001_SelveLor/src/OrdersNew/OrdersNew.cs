using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.OrdersNew.StoreControl;
using SelveLor.Style;
using SelveLor.Welcome;

namespace SelveLor.OrdersNew
{
    /// <summary>
    /// The new invoice screen (MainForm's "OrdersNew", "OrdersNewBarcode"): one line control a
    /// kind of item (the RInvoiceDets rows of StoreControl/). A line starts as a plain one
    /// (StoreControl); when the item chosen on it is of another kind the line asks, through the
    /// hidden button ControlChClick of this panel ("number|item id|name|kind" in its Tag), to be
    /// replaced by the line of that kind. The lines report their totals through
    /// OrderClass.Global.OnChildEventOccurs; Save stores the invoice with its voucher.
    /// </summary>
    public class OrdersNew : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, BackColor = Color.White, RightToLeft = RightToLeft.No };
        private readonly Panel PUp = new Panel { Dock = DockStyle.Top, Height = 70 };
        private readonly Panel PMid = new Panel { Dock = DockStyle.Fill };
        /// <summary>The lines, one under the other.</summary>
        public readonly Panel P2 = new Panel { Name = "P2", Dock = DockStyle.Fill, AutoScroll = true };
        private readonly Panel PDown = new Panel { Dock = DockStyle.Bottom, Height = 70 };
        public readonly ComboBox cmb_Kind = new ComboBox { Name = "cmb_Kind", DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(10, 34, 130, 28) };
        public readonly DateTimePicker txt_Date = new DateTimePicker { Name = "txt_Date", Format = DateTimePickerFormat.Short, Bounds = new Rectangle(150, 34, 120, 28) };
        public readonly TextBox txt_Note = new TextBox { Name = "txt_Note", Bounds = new Rectangle(280, 34, 250, 28), RightToLeft = RightToLeft.Yes };
        public readonly TextBox txt_Barcode = new TextBox { Name = "txt_Barcode", Bounds = new Rectangle(540, 34, 180, 28), Visible = false };
        public readonly TextBox txt_AccountString = new TextBox { Name = "txt_AccountString", Bounds = new Rectangle(730, 34, 290, 28), RightToLeft = RightToLeft.Yes };
        public readonly Label lbl_AccountId = new Label { Name = "lbl_AccountId", Visible = false };
        private readonly Label lbl_BarcodeItem = new Label { Visible = false };
        public readonly TextBox txt_Total = new TextBox { Name = "txt_Total", ReadOnly = true, Text = "0", Bounds = new Rectangle(10, 20, 160, 32), TextAlign = HorizontalAlignment.Center };
        public readonly CustomButton btn_Save = new CustomButton { Name = "btn_Save", Bounds = new Rectangle(880, 5, 60, 60), labelText = "حفظ" };
        public readonly CustomButton btn_Add = new CustomButton { Name = "btn_Add", Bounds = new Rectangle(810, 5, 60, 60), labelText = "سطر" };
        public readonly CustomButton btn_Back = new CustomButton { Name = "btn_Back", Bounds = new Rectangle(740, 5, 60, 60), labelText = "رجوع" };
        /// <summary>The lines ask through it to be replaced by the line of their item's kind.</summary>
        private readonly Button ControlChClick = new Button { Name = "ControlChClick", Visible = false };
        private readonly List<Control> lines = new List<Control>();
        private readonly int storeId;

        /// <summary>
        /// kind: 0 buy, 1 sell (the kinds of comboBox order: buy, sell, buy return, sell return);
        /// invoiceId: a saved invoice to open (0 for a new one); store: the store of the lines;
        /// barcode: the barcode box adds the items it reads.
        /// </summary>
        public OrdersNew(int kind, int invoiceId, int store, bool barcode)
        {
            storeId = store <= 0 ? 1 : store;
            cmb_Kind.Items.AddRange(new object[] { Functions.getLangStr("Buy"), Functions.getLangStr("Sell"), Functions.getLangStr("ReturnBuy"), Functions.getLangStr("ReturnSell") });
            cmb_Kind.SelectedIndex = Math.Min(Math.Max(kind, 0), 3);
            PUp.Controls.AddRange(new Control[] {
                new Label { Text = "النوع", Bounds = new Rectangle(10, 10, 130, 22), ForeColor = Color.White },
                new Label { Text = "التاريخ", Bounds = new Rectangle(150, 10, 120, 22), ForeColor = Color.White },
                new Label { Text = "ملاحظات", Bounds = new Rectangle(280, 10, 250, 22), ForeColor = Color.White },
                new Label { Text = "الباركود", Bounds = new Rectangle(540, 10, 180, 22), ForeColor = Color.White, Visible = barcode },
                new Label { Text = "اسم الحساب", Bounds = new Rectangle(730, 10, 290, 22), ForeColor = Color.White },
                cmb_Kind, txt_Date, txt_Note, txt_Barcode, txt_AccountString, lbl_AccountId, lbl_BarcodeItem });
            PDown.Controls.AddRange(new Control[] { new Label { Text = "المجموع", Bounds = new Rectangle(180, 24, 100, 24), ForeColor = Color.White }, txt_Total, btn_Back, btn_Add, btn_Save });
            PMid.Controls.Add(P2);
            PP.Controls.Add(PMid);
            PP.Controls.Add(PDown);
            PP.Controls.Add(PUp);
            PP.Controls.Add(ControlChClick);
            PUp.BackColor = PDown.BackColor = ControlsStyle.getColor(1, 0);
            txt_Barcode.Visible = barcode;
            btn_Save.Icon = Properties.Resources.FunSave;
            btn_Add.Icon = Properties.Resources.FunNew;
            btn_Back.Icon = Properties.Resources.FunBack;

            new A_Searcher(PUp, PP, txt_AccountString, lbl_AccountId, lbl_AccountId, txt_AccountString, "AccountChild", 4, 4, 0, false, false, true);
            if (barcode)
            {
                new A_Searcher(PUp, PP, txt_Barcode, lbl_BarcodeItem, lbl_BarcodeItem, txt_Barcode, "ItemBarCode", 4, 4, 0, false, false, true, true);
                lbl_BarcodeItem.TextChanged += (s, e) => { if (lbl_BarcodeItem.Text != "") AddItem(lbl_BarcodeItem.Text); };
            }
            OrderClass.Global.OnChildEventOccurs = (s, e) => UpdateTotal();
            ControlChClick.Click += (s, e) => ChangeLine(Convert.ToString(ControlChClick.Tag));
            btn_Add.Click += (s, e) => AddLine(null);
            btn_Save.Click += (s, e) => Save();
            btn_Back.Click += (s, e) => StartForm.myHome.TabClose();
            txt_Date.Value = DateTime.Now;

            if (invoiceId > 0) LoadInvoice(invoiceId);
            if (lines.Count == 0) AddLine(null);
        }

        /// <summary>The line of a kind of item (its RInvoiceDets control), number index, filled from det when it is given.</summary>
        public Control LineOf(string kind, int index, InvoicesDet det = null)
        {
            switch (kind ?? "")
            {
                case "a_storeNote": return new StoreNoteControl(index, P2, det);
                case "a_storeNoteC1": return new StoreNoteC1Control(index, P2, det);
                case "a_storeNotePicture": return new StoreNotePictureControl(index, P2, det);
                case "a_storePicture": return new StorePictureControl(index, P2, det);
                case "a_storeTax": return new StoreTaxControl(index, P2, det);
                case "a_storeVol": return new StoreVolControl(index, P2, det);
                case "a_Volume": return new VolumeControl(index, P2, det);
                case "a_storeArea": return new StoreAreaControl(index, P2, det);
                case "a_storeArea_Note": return new StoreArea_NoteControl(index, P2, det);
                case "a_storeDate": return new StoreDateControl(index, P2, det);
                case "a_storeDiscountNumber": return new StoreDiscountNumberControl(index, P2, det);
                case "a_storeDiscountPercentage": return new StoreDiscountPercentageControl(index, P2, det);
                case "a_storeDiscbonusPercentage": return new StoreDiscbonusPercentageControl(index, P2, det);
                case "a_storeTaxbonusPercentage": return new StoreTaxbonusPercentageControl(index, P2, det);
                case "a_VegetableMarket": return new VegetableMarketControl(index, P2, det);
                case "a_Yard": return new YardControl(index, P2, det);
                case "a_ProdAuto": return new ProdAutoControl(index, P2, det);
                case "a_SerialNumber": return new SerialNumberControl(index, P2, det);
                case "a_SerialNumberDate": return new SerialNumberDateControl(index, P2, det);
                default: return new StoreControl.StoreControl(index, P2, det);
            }
        }

        /// <summary>Adds an empty plain line (or the line of det's item) under the others.</summary>
        public Control AddLine(InvoicesDet det)
        {
            string kind = det == null ? "a_store" : Classes.Items.retreiveItemType(det.theItemId);
            Control line = LineOf(kind, lines.Count, det);
            Place(line, lines.Count);
            lines.Add(line);
            P2.Controls.Add(line);
            if (det != null && line is RInvoiceDets row) row.NameAndId(Classes.Items.retreiveItemString(det.theItemId), det.theItemId);
            return line;
        }

        private void Place(Control line, int index)
        {
            int top = lines.Take(index).Sum(l => l.Height) + P2.AutoScrollPosition.Y;
            line.Location = new Point(0, top);
        }

        /// <summary>The item read in the barcode box goes on the first empty line, or a new one of its kind.</summary>
        private void AddItem(string itemId)
        {
            string kind = Classes.Items.retreiveItemType(itemId), name = Classes.Items.retreiveItemString(itemId);
            int at = lines.FindIndex(l => l is RInvoiceDets r && string.IsNullOrWhiteSpace(r.GetInvoiceDet().theItemId));
            if (at < 0) { AddLine(null); at = lines.Count - 1; }
            ChangeLine((at + 1) + "|" + itemId + "|" + name + "|" + kind);
            lbl_BarcodeItem.Text = "";
            txt_Barcode.Text = "";
        }

        /// <summary>"number|item id|name|kind": the line of that number becomes a line of that kind holding the item.</summary>
        private void ChangeLine(string data)
        {
            string[] parts = data.Split('|');
            int index;
            if (parts.Length < 4 || !int.TryParse(parts[0], out index) || index < 1 || index > lines.Count) return;
            index--;
            Control old = lines[index];
            Control line = LineOf(parts[3], index);
            P2.Controls.Remove(old);
            old.Dispose();
            lines[index] = line;
            Place(line, index);
            P2.Controls.Add(line);
            if (line is RInvoiceDets row) row.NameAndId(parts[2], parts[1]);
            for (int i = index + 1; i < lines.Count; i++) Place(lines[i], i);
            if (index == lines.Count - 1) AddLine(null);
            UpdateTotal();
        }

        /// <summary>The invoice's total: the sum of its lines' values.</summary>
        public void UpdateTotal()
        {
            double sum = 0;
            foreach (RInvoiceDets row in lines.OfType<RInvoiceDets>())
                try { sum += row.GetTotalPrice(); } catch (FormatException) { }
            txt_Total.Text = Math.Round(sum, 3).ToString();
        }

        /// <summary>Shows a saved invoice: its account, date, note and lines.</summary>
        private void LoadInvoice(int invoiceId)
        {
            Invoices invoice = Invoices.retreiveInvoice(invoiceId, MySQLClass.cmd1);
            if (invoice == null) return;
            string[] kinds = { "Buy", "Sell", "ReturnBuy", "ReturnSell" };
            int kind = Array.IndexOf(kinds, invoice.invoiceType);
            if (kind >= 0) cmb_Kind.SelectedIndex = kind;
            txt_AccountString.Text = Classes.Accounts.RetreiveAccountString(invoice.theAccountId);
            lbl_AccountId.Text = invoice.theAccountId;
            txt_Date.Value = invoice.InvoiceDate.Year < 1900 ? DateTime.Now : invoice.InvoiceDate;
            txt_Note.Text = invoice.InvoiceNote;
            foreach (InvoicesDet det in invoice.InvoiceDetailList)
            {
                det.Quantity = Math.Abs(det.Quantity);
                AddLine(det);
            }
            UpdateTotal();
        }

        /// <summary>
        /// Stores the lines that have an item as an invoice of the kind chosen, to the account
        /// chosen, with its voucher (the goods out of a sale and a buy's return are negative);
        /// then the screen starts a new one.
        /// </summary>
        public bool Save()
        {
            if (lbl_AccountId.Text == "")
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("enterAccName"), true);
                return false;
            }
            List<InvoicesDet> dets = lines.OfType<RInvoiceDets>().Select(r => r.GetInvoiceDet()).Where(d => !string.IsNullOrWhiteSpace(d.theItemId)).ToList();
            if (dets.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يوجد أصناف", true);
                return false;
            }
            string[] kinds = { "Buy", "Sell", "ReturnBuy", "ReturnSell" };
            string type = kinds[Math.Max(0, cmb_Kind.SelectedIndex)];
            bool goesOut = type == "Sell" || type == "ReturnBuy";
            foreach (InvoicesDet det in dets)
            {
                det.Quantity = goesOut ? -Math.Abs(det.Quantity) : Math.Abs(det.Quantity);
                det.StoreId = storeId;
                if (string.IsNullOrWhiteSpace(det.Status)) det.Status = "B";
            }
            UpdateTotal();
            var invoice = new Invoices
            {
                invoiceType = type,
                theAccountId = lbl_AccountId.Text,
                InvoiceDate = txt_Date.Value,
                GetDate = txt_Date.Value,
                InvoiceNote = txt_Note.Text,
                ManualId = "",
                InvoiceDetailList = dets,
                totValue = double.Parse(txt_Total.Text)
            };
            invoice.InsertInvoice(Enums.FormType._ADD, "", MySQLClass.cmd1, 0, 0, "0", "0", 1, 1, 0, storeId);
            ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("OpAccompSuc"), false);
            foreach (Control line in lines) { P2.Controls.Remove(line); line.Dispose(); }
            lines.Clear();
            txt_Note.Text = "";
            AddLine(null);
            UpdateTotal();
            return true;
        }
    }
}
