using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Orders
{
    /// <summary>
    /// The members of the touch screen that its pieces call: the order's lines (addToDGV) and
    /// total (updateTot), the tables
    /// (LoadSalat), saving and paying (btnReport_Click), emptying (btnDelete_Click), and the
    /// orders that come from the delivery link (SaveInvoice_Remote, Print_Remote).
    /// </summary>
    public partial class TouchOrder
    {
        /// <summary>The kind "safari" (taken away): no table.</summary>
        public void L01_Click(object sender, EventArgs e)
        {
            if (RoomId != 0)
            {
                RoomId = 0;
                RoomName = "";
                btnDelete_Click(null, null);
                if (Tables) L03.Text = TableLang;
            }
            OptionType = L01.Text;
            L02_2.BackColor = L03.BackColor = L02.BackColor = ControlsStyle.getColor(1, 0);
            L01.BackColor = ControlsStyle.getColor(5, -30);
            P_Salat.Visible = false;
            NumbersP.Visible = false;
        }

        /// <summary>
        /// Adds quantity of an item to the order: to its line when one of the same item, not yet
        /// sent to the kitchen (red) and with the same choices, is there, else as a new line (at
        /// RowIndexClick when a line asked for its sub-items). raf names the printers of its
        /// kitchen, prop3 what is added to it, subItems (one "name|count" a line) the chosen
        /// sub-items, note its note. Then the total is worked out again.
        /// </summary>
        public void addToDGV(string itemId, string itemName, string price, double quantity = 1, string raf = "", string parentId = "", string itemType = "",
            string subItems = "", string prop3 = "", string note = "")
        {
            try
            {
                if (quantity == 0) return;
                double unit;
                double.TryParse(price, out unit);
                string extra = subItems?.Trim() ?? "";
                string lineNote = note ?? "";
                if (extra == "" && lineNote == "" && RowIndexClick < 0)
                    foreach (DataGridViewRow r in dgvItems.Rows)
                        if (r.DefaultCellStyle.BackColor != Color.Red && Convert.ToString(r.Cells[0].Value) == itemId && Convert.ToString(r.Cells["اضافي"].Value) == ""
                            && Convert.ToString(r.Cells["ملاحظة"].Value) == "" && Convert.ToString(r.Cells[3].Value) == unit.ToString() && !File.Exists("ConfigFiles/SepItems.txt"))
                        {
                            double q = double.Parse(Convert.ToString(r.Cells[2].Value)) + quantity;
                            r.Cells[2].Value = q.ToString();
                            r.Cells["مجموع"].Value = Math.Round(q * unit, 3).ToString();
                            return;
                        }
                object[] cells = { itemId, itemName, quantity.ToString(), unit.ToString(), Col5.ToString(), raf ?? "", Math.Round(quantity * unit, 3).ToString(), extra, lineNote };
                DataGridViewRow line = Line(cells);
                if (RowIndexClick >= 0 && RowIndexClick <= dgvItems.Rows.Count)
                    dgvItems.Rows.Insert(RowIndexClick, line);
                else
                    dgvItems.Rows.Add(line);
                if (!string.IsNullOrWhiteSpace(parentId) && ItemParentDelivCost.Contains(parentId))
                    line.Tag = parentId;
            }
            catch (Exception ex)
            {
                ControlsStyle.StatusBarStyle(PP, ex.Message, true);
            }
            finally
            {
                RowIndexClick = -1;
                updateTot();
            }
        }

        /// <summary>
        /// The order's total: its lines (each its quantity times its price, written in its
        /// "مجموع"), the delivery cost when the order is a delivery of an item that pays it, the
        /// service (addServiceToTouch, a percent) and the added tax (Touch-Order-TaxValue), less
        /// the discount (an amount, or a percent with "%"); the change to give back follows.
        /// </summary>
        public void updateTot()
        {
            double sum = 0;
            bool delivery = false;
            foreach (DataGridViewRow r in dgvItems.Rows)
            {
                if (Convert.ToString(r.Cells[0].Value) == "") continue;
                double.TryParse(Convert.ToString(r.Cells[2].Value), out double q);
                double.TryParse(Convert.ToString(r.Cells[3].Value), out double p);
                double line = Math.Round(q * p, 3);
                r.Cells["مجموع"].Value = line.ToString();
                sum += line;
                if (r.Tag != null) delivery = true;
            }
            if (delivery && (OptionType == DeliveryLang || OptionType == Delivery2Lang)) sum += DeliveryCost;
            ServiceAdditional = Math.Round(sum * addServiceToTouch / 100, 2);
            TaxAdditional = Math.Round(sum * GetTaxValue() / 100, 2);
            sum += ServiceAdditional + TaxAdditional;
            string discountText = txt_DiscountAmount.Text.Trim();
            double discount = 0;
            if (discountText.EndsWith("%") && double.TryParse(discountText.TrimEnd('%'), out double percent))
                discount = Math.Round(sum * percent / 100, 2);
            else
                double.TryParse(discountText, out discount);
            Discount = discount;
            total.Text = Math.Round(sum - discount, 2).ToString();
            PInfo.Tag = total.Text;
            p_Payment_TextChanged(null, null);
            DisplaySecondScreen();
        }

        /// <summary>The added tax of the orders, a percent (the option Touch-Order-TaxValue, "16%"); 0 when none.</summary>
        public double GetTaxValue()
        {
            double value;
            return double.TryParse((TaxSystemOption ?? "").Replace("%", "").Trim(), out value) && value > 0 && value < 100 ? value : 0;
        }

        /// <summary>
        /// The tables (rooms of the kind "طاولات") as tiles on P_Salat, a busy one (with an open
        /// order) coloured; a click on a table opens its order in the list.
        /// </summary>
        public void LoadSalat()
        {
            P_Salat.Controls.Clear();
            P_Salat.Visible = true;
            P_Salat.BringToFront();
            List<Resources> tables = Resources.AllRooms("'طاولات'", false) ?? new List<Resources>();
            int columns = Math.Max(1, (P_Salat.Width - 5) / (lblTable.Width + 5)), at = 0;
            foreach (Resources table in tables)
            {
                Invoices open = Invoices.retreiveInvoiceByResourceId(table.ResourceId, Enums.ResourcesType.Room.ToString(), MySQLClass.cmd1);
                Label tile = new Label
                {
                    Name = "Table" + table.ResourceId,
                    Text = table.ResourceString + (open == null ? "" : Environment.NewLine + open.totValue.ToString("0.0")),
                    Tag = table,
                    Size = lblTable.Size,
                    TextAlign = ContentAlignment.MiddleCenter,
                    ForeColor = Color.White,
                    Font = ControlsStyle.coconFont[5],
                    BackColor = open == null ? ControlsStyle.getColor(1, 0) : ControlsStyle.getColor(5, -30),
                    Cursor = Cursors.Hand
                };
                int row = at / columns, column = at % columns;
                tile.Location = new Point(P_Salat.Width - (column + 1) * (tile.Width + 5) - 5, row * (tile.Height + 5) + 6);
                tile.Click += (s, e) => OpenTable(table, open);
                P_Salat.Controls.Add(tile);
                at++;
            }
        }

        /// <summary>The table becomes the order's place: its open order, if it has one, is put in the list.</summary>
        private void OpenTable(Resources table, Invoices open)
        {
            btnDelete_Click(null, null);
            RoomId = table.ResourceId;
            RoomName = table.ResourceString;
            L03.Text = TableLang + ": " + RoomName;
            P_Salat.Visible = false;
            invoice = open == null ? null : Invoices.retreiveInvoice(open.InvoiceId, MySQLClass.cmd1);
            if (invoice == null) return;
            try { theId = long.Parse(invoice.ManualId.Contains("-") ? invoice.ManualId.Split('-').Last() : invoice.ManualId); } catch { theId = 0; }
            foreach (InvoicesDet det in invoice.InvoiceDetailList)
            {
                double q = Math.Abs(det.Quantity);
                int index = dgvItems.Rows.Add(Line(det.theItemId, Classes.Items.retreiveItemString(det.theItemId), q.ToString(), det.Price.ToString(), det.Col5 ?? "", det.SPCol8 ?? "",
                    Math.Round(q * det.Price, 3).ToString(), det.SPCol9 ?? "", det.Note1 ?? ""));
                if (det.Col4 != 0) dgvItems.Rows[index].DefaultCellStyle.BackColor = Color.Red;
            }
            txt_NoteStr.Text = invoice.InvoiceNote;
            if (invoice.DiscountId != 0) txt_DiscountAmount.Text = invoice.DiscountValue;
            updateTot();
        }

        /// <summary>
        /// A line of the order with its values, to be added to dgvItems: the grid's row events (the second screen) read
        /// them as it is added, and Mono's Rows.Add(values) adds the line empty before it sets them.
        /// </summary>
        DataGridViewRow Line(params object[] cells)
        {
            DataGridViewRow line = new DataGridViewRow();
            line.CreateCells(dgvItems, cells);
            return line;
        }

        /// <summary>An empty grid with the columns of dgv (the orders of the delivery link are built in it).</summary>
        public DataGridView CloneDataGrid(DataGridView dgv)
        {
            DataGridView copy = new DataGridView { AllowUserToAddRows = false };
            foreach (DataGridViewColumn column in dgv.Columns)
                copy.Columns.Add((DataGridViewColumn)column.Clone());
            return copy;
        }

        /// <summary>Empties the order: its lines, note, discount and payment; a new order follows (no invoice, no number).</summary>
        public void btnDelete_Click(object sender, EventArgs e)
        {
            dgvItems.Rows.Clear();
            DicInvoice.Clear();
            DicInvoiceReturned.Clear();
            DicQuantReturned.Clear();
            listCol5.Clear();
            invoice = null;
            theId = 0;
            Col5 = 1;
            txt_NoteStr.Text = "";
            txt_DiscountAmount.Text = "0";
            p_Payment.Text = "0";
            NumbersP.Visible = false;
            updateTot();
        }

        /// <summary>
        /// Saves the order as a sale invoice; a copy that sends its orders to the delivery link (TouchScreen-Options "Y-4")
        /// sends its new lines there too. Taken away or delivered, it is paid at once (its
        /// voucher takes the payment into the user's money box), printed and sent to the kitchens,
        /// and the screen empties for the next one. At a table the order stays open on the table
        /// (its lines sent to the kitchens turn red); saving it again with nothing new to send
        /// pays it and frees the table.
        /// </summary>
        public virtual void btnReport_Click(object sender, EventArgs e)
        {
            if (Vars.DisplayApp || ProcessRun) return;
            List<DataGridViewRow> lines = dgvItems.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells[0].Value) != "").ToList();
            if (lines.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يوجد أصناف", true, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                return;
            }
            ProcessRun = true;
            try
            {
                bool atTable = RoomId != 0;
                bool newLines = lines.Any(r => r.DefaultCellStyle.BackColor != Color.Red);
                bool pay = !atTable || !newLines;
                double totalValue;
                double.TryParse(total.Text, out totalValue);
                if (pay && PaymentFlag && double.TryParse(p_Payment.Text, out double paid) && paid > 0 && paid < Math.Round(totalValue * 2) / 2)
                {
                    ControlsStyle.StatusBarStyle(PP, "المبلغ المدفوع أقل من المجموع", true, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                    return;
                }
                if (theId <= 0)
                {
                    string counter = atTable ? "InvoiceID-Base" : OptionType == DeliveryLang || OptionType == Delivery2Lang ? "InvoiceID-Base-Delivery" : "InvoiceID-Base-Safari";
                    theId = SystemOptions.ForTouchOrderStoreOneOption(Orders_Unified_Number ? "InvoiceID-Base" : counter);
                    SystemOptions.OptionsHash[Orders_Unified_Number ? "InvoiceID-Base" : counter] = theId.ToString();
                }
                DicInvoice.Clear();
                bool insertNew = invoice == null;
                if (insertNew) invoice = new Invoices();
                FillInvoice(invoice, lines, atTable && !pay);
                invoice.InsertInvoice(insertNew ? Enums.FormType._ADD : Enums.FormType._EDIT, theId.ToString(), MySQLClass.cmd1, Discount, TaxAdditional,
                    "0", "0", 1, 1, 0, StoreId(), null, pay, true, "", pay ? totalValue : 0);
                if (Touch_Option_Val.Equals("Y-4") && newLines) SendInvoice_TO_Server();
                bool print = checkBox1.Checked, kitchen = sendVisible && checkBox2.Checked && DicInvoice.Count + DicInvoiceReturned.Count > 0;
                if (kitchen) { btnSend_Click(sender, e); DicInvoiceReturned.Clear(); DicQuantReturned.Clear(); }
                if (print && (pay || !atTable)) btn_Print_Click(sender, e);
                if (pay)
                {
                    if (P_Curr.Visible && double.Parse("0" + txt_StrCrr.Text) > 0) { prepareCurr(); btnBack_Click(null, null); }
                    ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                    if (isCasher) Global.CashDrawerClass.OpenCashDrawer(File.Exists("ConfigFiles/PrinterName.txt") ? File.ReadAllText("ConfigFiles/PrinterName.txt") : "Printer1");
                    RoomId = 0;
                    RoomName = "";
                    if (Tables) L03.Text = TableLang;
                    btnDelete_Click(null, null);
                }
                else
                {
                    foreach (DataGridViewRow r in lines) r.DefaultCellStyle.BackColor = Color.Red;
                    ControlsStyle.StatusBarStyle(PP, "تم الإرسال", false, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                }
            }
            catch (Exception ex)
            {
                ControlsStyle.StatusBarStyle(PP, ex.Message, true, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
            }
            finally
            {
                ProcessRun = false;
            }
        }

        private int StoreId()
        {
            string store = UserParameter.CurrentUser?.DefStore ?? "";
            return store == "" || store == "0" ? 1 : int.Parse(store);
        }

        /// <summary>
        /// The invoice of the lines: a sale to the chosen account or to the user's cash customer
        /// (DefDiscountOutBox), numbered by the kind of order ("safari-12"); each line sold
        /// (negative quantity), its kitchens (raf) kept in SPCol8 and collected in kitchens (DicInvoice unless given) for
        /// the lines not sent yet, a line with no kitchen under "", a line already sent or sent by this save at the table marked in Col4. onTable keeps the table in
        /// ResourceId; a paid order frees it.
        /// </summary>
        internal void FillInvoice(Invoices target, List<DataGridViewRow> lines, bool onTable, Dictionary<string, List<string>> kitchens = null)
        {
            int store = StoreId();
            kitchens = kitchens ?? DicInvoice;
            target.InvoiceDetailList = new List<InvoicesDet>();
            foreach (DataGridViewRow r in lines)
            {
                string raf = Convert.ToString(r.Cells[5].Value);
                bool sent = r.DefaultCellStyle.BackColor == Color.Red;
                if (!sent)
                    foreach (string kitchen in raf.Split(','))
                    {
                        if (!kitchens.ContainsKey(kitchen)) kitchens[kitchen] = new List<string>();
                        kitchens[kitchen].Add(Convert.ToString(r.Cells[0].Value));
                    }
                target.InvoiceDetailList.Add(new InvoicesDet
                {
                    theItemId = Convert.ToString(r.Cells[0].Value),
                    Quantity = -double.Parse(Convert.ToString(r.Cells[2].Value)),
                    Price = double.Parse(Convert.ToString(r.Cells[3].Value)),
                    Status = "B",
                    StoreId = store,
                    Col4 = sent || onTable ? 1 : 0,
                    Col5 = Convert.ToString(r.Cells[4].Value),
                    SPCol8 = raf,
                    SPCol9 = Convert.ToString(r.Cells["اضافي"].Value),
                    Note1 = Convert.ToString(r.Cells["ملاحظة"].Value)
                });
            }
            target.invoiceType = "Sell";
            string account = lblAccId.Text != "" ? lblAccId.Text : UserParameter.CurrentUser?.DefDiscountOutBox;
            target.theAccountId = string.IsNullOrWhiteSpace(account) || account == "0" ? UserParameter.CurrentUser?.DefMoneyBox : account;
            target.InvoiceDate = target.InvoiceId == 0 ? DateTime.Now : target.InvoiceDate;
            target.GetDate = DateTime.Now;
            target.InvoiceNote = txt_NoteStr.Text.Trim();
            target.ManualId = (RoomId != 0 ? TableLang + " " + RoomName : OptionType) + "-" + theId;
            target.ResourceId = onTable ? RoomId : 0;
            string discountText = txt_DiscountAmount.Text.Trim();
            target.DiscountId = discountText != "" && discountText != "0" ? 1 : 0;
            target.DiscountValue = target.DiscountId == 0 ? "0.0" : discountText;
            double totalValue;
            double.TryParse(total.Text, out totalValue);
            target.totValue = totalValue;
        }

        /// <summary>
        /// An order of the delivery link (lines joined by SEPD2, cells by SEPR2 as
        /// SendInvoice_TO_Server writes them, then after SEPT1 its number, note, account, value,
        /// discount, kind, payment and change) is saved as a paid sale, built in dgvRemote.
        /// </summary>
        public void SaveInvoice_Remote(string order)
        {
            string[] parts = order.Split(GlobalVars.SEPT1);
            DataGridView saved = dgvItems;
            try
            {
                dgvRemote = dgvRemote ?? CloneDataGrid(dgvItems);
                dgvRemote.Rows.Clear();
                foreach (string line in parts[0].Split(GlobalVars.SEPD2).Where(l => l.Trim() != ""))
                {
                    string[] cells = line.Split(GlobalVars.SEPR2);
                    dgvRemote.Rows.Add(cells.Take(dgvRemote.Columns.Count).Cast<object>().ToArray());
                }
                if (dgvRemote.Rows.Count == 0) return;
                string note = parts.Length > 2 ? parts[2] : "";
                var remote = new Invoices();
                var lines = dgvRemote.Rows.Cast<DataGridViewRow>().ToList();
                DicInvoiceRemote = new Dictionary<string, List<string>>();
                RoomId = 0;
                string oldNote = txt_NoteStr.Text, oldTotal = total.Text;
                txt_NoteStr.Text = note;
                total.Text = parts.Length > 4 ? parts[4] : lines.Sum(r => double.Parse(Convert.ToString(r.Cells[6].Value))).ToString();
                FillInvoice(remote, lines, false, DicInvoiceRemote);
                txt_NoteStr.Text = oldNote;
                total.Text = oldTotal;
                remote.ManualId = (parts.Length > 6 ? parts[6] : DeliveryLang) + "-" + (parts.Length > 1 ? parts[1] : "0");
                remote.InsertInvoice(Enums.FormType._ADD, parts.Length > 1 ? parts[1] : "", MySQLClass.cmd1, 0, 0, "0", "0", 1, 1, 0, StoreId(), null, true, true, "", remote.totValue);
            }
            catch (Exception ex)
            {
                Functions.TextErrorFile(PP, "TouchOrder remote: " + ex.Message);
            }
        }

        /// <summary>
        /// The delivery link's order just saved (dgvRemote) is printed as the screen prints its own: its lines not sent yet to
        /// their kitchens (DicInvoiceRemote), then its receipt with its number, note, kind and total; the screen's own
        /// order then comes back as it was (its lines sent to the kitchens still red).
        /// </summary>
        public void Print_Remote(string order)
        {
            if (dgvRemote == null || dgvRemote.Rows.Count == 0) return;
            string[] parts = order.Split(GlobalVars.SEPT1);
            var savedRows = dgvItems.Rows.Cast<DataGridViewRow>().ToArray();
            var own = (DicInvoice, theId, txt_NoteStr.Text, OptionType);
            dgvItems.Rows.Clear();
            foreach (DataGridViewRow r in dgvRemote.Rows)
                dgvItems.Rows.Add(Line(r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()));
            DicInvoice = DicInvoiceRemote;
            long.TryParse(parts.Length > 1 ? parts[1] : "0", out theId);
            txt_NoteStr.Text = parts.Length > 2 ? parts[2] : "";
            OptionType = parts.Length > 6 ? parts[6] : DeliveryLang;
            PInfo.Tag = total.Text = parts.Length > 4 ? parts[4] : dgvRemote.Rows.Cast<DataGridViewRow>().Sum(r => double.Parse(Convert.ToString(r.Cells[6].Value))).ToString();
            try
            {
                if (sendVisible && checkBox2.Checked) sendprint(dgvRemote, DicInvoiceRemote);
                btn_Print_Click(null, null);
            }
            finally
            {
                (DicInvoice, theId, txt_NoteStr.Text, OptionType) = own;
                dgvItems.Rows.Clear();
                dgvItems.Rows.AddRange(savedRows);
                updateTot();
            }
        }
    }
}
