using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Orders
{
    /// <summary>
    /// The members of the invoice/order screen that its pieces call: the item lines' scrolling
    /// and focus, the floating panels, the
    /// account, store and item reactions, the payment panel, the reports' parameters and tables,
    /// and the smaller actions (open new, convert an order, update prices...).
    /// </summary>
    public partial class OrdersByHandExperiment
    {
        #region Lines: scrolling, focus and the floating panels

        /// <summary>The height of one item line in PAll.</summary>
        public const int LineHeight = 58;

        /// <summary>
        /// Scrolls the lines one line down. When no empty line is left from the line being
        /// filled (itemsCount) on, a new empty line is added at the bottom first, so a caller that
        /// waits for a line at itemsCount always gets one.
        /// </summary>
        public void Scroll_D_Click(object sender, EventArgs e)
        {
            bool empty = false;
            for (int i = Math.Max(itemsCount, 0); i < PAll.Controls.Count; i++)
                if (PAll.Controls[i] is Panel && getField((Panel)PAll.Controls[i], "itemType") is Control t && t.Text.Trim() == "" &&
                    getField((Panel)PAll.Controls[i], "itemId")?.Text == "")
                {
                    empty = true;
                    break;
                }
            if (!empty || PAll.Controls.Count <= itemsCount)
                AddLine();
            int y = -PAll.AutoScrollPosition.Y + LineHeight;
            PAll.AutoScrollPosition = new Point(0, Math.Max(0, y));
        }

        /// <summary>Scrolls the lines one line up.</summary>
        public void Scroll_U_Click(object sender, EventArgs e)
        {
            int y = -PAll.AutoScrollPosition.Y - LineHeight;
            PAll.AutoScrollPosition = new Point(0, Math.Max(0, y));
        }

        /// <summary>Adds an empty item line under the last one and returns it.</summary>
        public Panel AddLine()
        {
            Panel line = OrderFunction.CreateMainItem.CreateMainItemNew(this);
            PAll.Controls.Add(line);
            return line;
        }

        /// <summary>
        /// Brings the line p into view and puts the cursor in its item box; with select the line
        /// is also marked as chosen.
        /// </summary>
        public void focusPanel(Panel p, bool select)
        {
            if (p == null) return;
            try
            {
                if (p.Parent is ScrollableControl parent) parent.ScrollControlIntoView(p);
                if (select) mainItemSelect(p, true, true);
                Control box = getField(p, "itemType");
                if (box != null && box.Enabled) box.Focus();
            }
            catch { }
        }

        /// <summary>
        /// Takes the serial panel of a buy line (PSerial) off the lines; when it was shown, the
        /// serials typed in it go back into its line's serials box (txt_Serials.Tag).
        /// </summary>
        public void RemovePSerail()
        {
            if (PSerial.Parent == PP && txt_Serials.Tag is TextBox box) box.Text = txt_Serials.Text;
            PSerial.Visible = false;
            PAll.Controls.Remove(PSerial);
            PP.Controls.Remove(PSerial);
        }

        /// <summary>
        /// Shows, under the line p of a serial item on a document that brings serials in (isbuy),
        /// the serial panel (PSerial) holding the line's serials (T2, one a line) to type them;
        /// txt_Serials.Tag keeps T2. False, and nothing shown, for any other line.
        /// </summary>
        public bool VisiblePserail(Panel p)
        {
            if (!isbuy || !Classes.Items.retreiveItemType(getField(p, "itemId")?.Text ?? "").StartsWith("a_SerialNumber")) return false;
            TextBox box = (TextBox)getField(p, "T2");
            txt_Serials.Tag = box;
            txt_Serials.Text = box.Text;
            PP.Controls.Add(PSerial);
            PSerial.Location = PP.PointToClient(p.PointToScreen(new Point(40, p.Height)));
            PSerial.Visible = true;
            PSerial.BringToFront();
            txt_Serials.Focus();
            return true;
        }

        /// <summary>Takes the serial choice of a sale line (P_SerialNew) off the lines.</summary>
        public void RemovePSerail1()
        {
            P_SerialNew.Visible = false;
            PAll.Controls.Remove(P_SerialNew);
            PP.Controls.Remove(P_SerialNew);
        }

        /// <summary>Takes the shoe sizes panels off the lines.</summary>
        public void RemovePShoes()
        {
            P_Shoes_Sizes.Visible = P_Shoes_Sizes_New.Visible = false;
            PAll.Controls.Remove(P_Shoes_Sizes);
            PAll.Controls.Remove(P_Shoes_Sizes_New);
        }

        /// <summary>
        /// Shows, under the sale line p, the serials of its item that are in stock (one check box
        /// each, in P_SerialNew_Inner); the serials already typed in box (one a line) are checked.
        /// P_SerialNew.Tag keeps box; a serial the user ticks or unticks is added to or taken from box
        /// (one read by the barcode is ticked by the reader, which adds it to box itself).
        /// </summary>
        public void VisiblePserail1(Panel p, TextBox box)
        {
            string itemId = getField(p, "itemId")?.Text ?? "";
            P_SerialNew.Tag = box;
            // Read again each time: the serials in stock change with every invoice saved.
            P_SerialNew_Inner.Controls.Clear();
            List<string> serials = new List<string>();
            try { serials = ItemSerial.GetListOfAvailableItemserial(invoice == null ? "" : invoice.InvoiceId.ToString(), itemId, comboBox1.SelectedIndex); } catch { }
            int top = 2;
            foreach (string serial in serials)
            {
                CheckBox check = new CheckBox { Text = serial, Bounds = new Rectangle(4, top, P_SerialNew_Inner.Width - 8, 22), RightToLeft = RightToLeft.Yes };
                check.Click += (s, e) =>
                {
                    TextBox target = P_SerialNew.Tag as TextBox;
                    if (target == null) return;
                    List<string> lines = target.Lines.Where(l => l.Trim() != "").ToList();
                    if (check.Checked && !lines.Contains(check.Text)) lines.Add(check.Text);
                    else if (!check.Checked) lines.Remove(check.Text);
                    target.Text = string.Join(Environment.NewLine, lines) + (lines.Count > 0 ? Environment.NewLine : "");
                };
                P_SerialNew_Inner.Controls.Add(check);
                top += 24;
            }
            foreach (CheckBox check in P_SerialNew_Inner.Controls.OfType<CheckBox>())
                check.Checked = box.Lines.Contains(check.Text);
            PP.Controls.Add(P_SerialNew);
            P_SerialNew.Location = PP.PointToClient(p.PointToScreen(new Point(40, p.Height)));
            P_SerialNew.Visible = true;
            P_SerialNew.BringToFront();
        }

        /// <summary>
        /// Whether the line p may take its quantity: with negative stock refused (UserNegativeAmount
        /// "F", "F1") a sale or buy return must not take more than the store holds; false (and the
        /// line marked red) when it would.
        /// </summary>
        public bool checkForNegativeAmount(Panel p)
        {
            try
            {
                if (UserNegativeAmount == "T" || !(comboBox1.SelectedIndex == 1 || comboBox1.SelectedIndex == 3) || !isInvoice && !issell)
                    return true;
                string itemId = getField(p, "itemId")?.Text ?? "";
                if (itemId == "") return true;
                double wanted;
                double.TryParse(getField(p, "T1")?.Text, out wanted);
                long store;
                long.TryParse(lbl_StoreId.Text, out store);
                double inStore = InvoicesDet.FreeQuantityItem(itemId, store);
                if (invoice != null && invoice.InvoiceId != 0)
                    inStore += Math.Abs(invoice.InvoiceDetailList.Where(d => d.theItemId == itemId).Sum(d => d.Quantity));
                if (wanted <= inStore) return true;
                p.BackColor = Color.Red;
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("OrderCauseZero"), true);
                return false;
            }
            catch { return true; }
        }

        /// <summary>Adds an extra-cost line (an OrderEXPControl in PAllCosts), filled from det when it is given.</summary>
        public void newRecord(MoneyDet det)
        {
            if (orderEXPControl == null) orderEXPControl = new List<OrderEXPControl>();
            OrderEXPControl line = new OrderEXPControl(rscindex, PAllCosts, CostCrr ?? Crr ?? new Currency(), det);
            line.Top = NumOfP2Controls + rscindex * line.Height - (PAllCosts.AutoScrollPosition.Y == 0 ? 0 : PAllCosts.AutoScrollPosition.Y);
            line.Width = Math.Max(line.Width, PAllCosts.ClientSize.Width - 4);
            PAllCosts.Controls.Add(line);
            orderEXPControl.Add(line);
            rscindex++;
        }

        /// <summary>
        /// Puts up the first empty item lines (a screenful, numOfItems) when the document has none,
        /// and numbers and colours them.
        /// </summary>
        public void orderItems1()
        {
            if (numOfItems <= 0) numOfItems = 8;
            while (PAll.Controls.OfType<Panel>().Count(c => c.Controls["itemId"] != null) < numOfItems)
                AddLine();
        }

        #endregion

        #region Account, store and item reactions

        /// <summary>
        /// An account was chosen: it becomes the document's account (acc), its last prices are
        /// used when its kind keeps them, a frozen account is warned of, and the prices of the
        /// lines follow its price list (CheckChangePrice).
        /// </summary>
        public void lbl_accountId_TextChanged(object sender, EventArgs e)
        {
            if (lbl_AccountId.Text == "")
            {
                acc = new Classes.Accounts();
                return;
            }
            Classes.Accounts found = Classes.Accounts.staticRetreiveAccount(lbl_AccountId.Text);
            if (found == null) return;
            acc = found;
            try
            {
                islastprice = Functions.GetVal("islastprice", "accounttypes", "AccountTypeId", acc.AccountType.ToString()) == "Y";
            }
            catch { islastprice = false; }
            if (AlertFreezeAcc && acc.IsActive == 'F')
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("AccSuspended"), true);
            if (!PointAccount.Equals("N") && !IsAccPoint)
            {
                string none = "";
                PointLabel(ref none, acc.AccountId);
            }
            CheckChangePrice();
        }

        /// <summary>
        /// After the account changed, the lines whose price is the one the old account was offered
        /// (the price list or last price) take the new account's price; prices typed by hand stay.
        /// </summary>
        public void CheckChangePrice()
        {
            foreach (Panel p in PAll.Controls.OfType<Panel>())
            {
                Control id = p.Controls["itemId"], price = p.Controls["T3"];
                if (id == null || price == null || id.Text == "") continue;
                if (price.Tag != null && price.Tag.ToString() != price.Text) continue;
                double newPrice = getlastprice(id.Text);
                if (newPrice == 0) continue;
                price.Text = newPrice.ToString();
                price.Tag = price.Text;
            }
            updateTotal();
        }

        /// <summary>
        /// A store was chosen: its stock account becomes the store account of the document
        /// (lbl_OtherAccountId), as the journal of the invoice needs it.
        /// </summary>
        public void lblStore_TextChanged(object sender, EventArgs e)
        {
            long id;
            if (!long.TryParse(lbl_StoreId.Text, out id) || id == 0) return;
            Stores store = Stores.retreiveStore(id, MySQLClass.cmd1);
            if (store == null || string.IsNullOrWhiteSpace(store.DefAccount) || store.DefAccount == "0") return;
            bool enabled = txt_otherAccountString.Enabled;
            txt_otherAccountString.Enabled = false;
            txt_otherAccountString.Text = Classes.Accounts.RetreiveAccountString(store.DefAccount);
            lbl_OtherAccountId.Text = store.DefAccount;
            txt_otherAccountString.Enabled = enabled;
        }

        /// <summary>
        /// An item was searched (txt_ItemSrch, its id in lbl_itemid): the first line that holds it
        /// is brought into view and marked.
        /// </summary>
        public void lbl_itemid_TextChanged(object sender, EventArgs e)
        {
            if (lbl_itemid.Text == "") return;
            foreach (Panel p in PAll.Controls.OfType<Panel>())
                if (p.Controls["itemId"]?.Text == lbl_itemid.Text)
                {
                    focusPanel(p, true);
                    ControlsStyle.ItemBackColor(p, 500);
                    return;
                }
            ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("NoResults"), true);
        }

        /// <summary>
        /// The new barcode search (option BarCode_NewSearch, or Ctrl+F9): Return looks the typed
        /// barcode up (the items' barcodes, their units' barcodes, then the item id) and adds the
        /// item found to the lines, as the classic searcher does through lblBarCodeItemId.
        /// </summary>
        public void SearchNewBarcode(KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return && !(e.Control && e.KeyCode == Keys.F9)) return;
            string code = txt_BarCode.Text.Trim();
            if (code == "") return;
            e.Handled = e.SuppressKeyPress = true;
            string itemId = Functions.GetVal3("itemid", "items", "CONCAT('" + GlobalVars.SEP + "', barcode, '" + GlobalVars.SEP + "') LIKE '%" +
                GlobalVars.SEP + MySqlHelper.EscapeString(code) + GlobalVars.SEP + "%' OR barcode = '" + MySqlHelper.EscapeString(code) + "'");
            if (string.IsNullOrWhiteSpace(itemId))
                itemId = Functions.GetVal3("theitemid", "itemunitequivalent", "barcode = '" + MySqlHelper.EscapeString(code) + "'");
            if (string.IsNullOrWhiteSpace(itemId) && Functions.GetVal("itemid", "items", "itemid", code) == code)
                itemId = code;
            if (string.IsNullOrWhiteSpace(itemId))
            {
                ControlsStyle.StatusBarStyle(PP, "الباركود غير معرف", true);
                return;
            }
            ShoesBarcode = code;
            lbl_BarCodeId.Text = code;
            lblBarCodeItemId.Text = "";
            lblBarCodeItemId.Text = itemId;
            txt_BarCode.Text = "";
        }

        #endregion

        #region Points of the customer card

        /// <summary>
        /// A card was scanned while the points are on: the points of its account are read for the
        /// way that keeps them apart (IsNewPoint). This build keeps the points in the account
        /// (its WorkTime, as AccountPoint writes them), the older way, so IsNewPoint stays off
        /// and PointLabel shows and redeems them.
        /// </summary>
        public void GetAccountPoint(string fileId)
        {
            strPoint = Classes.Accounts.RetrieveByFileIdOrAccIdStringArr(fileId);
            IsNewPoint = false;
        }

        /// <summary>Before the save of the points kept apart (IsNewPoint): the points to redeem are read from the box.</summary>
        public void PreSavePoint()
        {
            if (!IsNewPoint) return;
            double.TryParse(Ptxtbox?.Text, out NumofPointtoRep);
            double.TryParse(txt_totalAmount.Text, out totinvPoint);
        }

        /// <summary>After the save of the points kept apart: the account's points take the invoice and lose those redeemed.</summary>
        public void AfterSavePoint()
        {
            if (!IsNewPoint || strPoint == null || strPoint.Length == 0 || strPoint[0] == "") return;
            Functions.setvalmultiple(MySQLClass.cmd1, "worktime = IFNULL(worktime, 0) + " + (totinvPoint - NumofPointtoRep).ToString("0.0"),
                "accounts", "accountid = '" + MySqlHelper.EscapeString(strPoint[0]) + "'");
            IsNewPoint = false;
        }

        #endregion

        #region Payment and buttons

        /// <summary>
        /// Shows the payment panel (PDofaa) of an invoice: what the customer pays now and into
        /// which box. A saved invoice shows what its voucher holds on its box line ("dofaaBox"),
        /// a new one nothing paid (0.0) and the user's money box; with PaymentOn all is paid.
        /// </summary>
        public void LTotalMoney_Click(object sender, EventArgs e)
        {
            if (!isInvoice) return;
            double paid = 0;
            string box = "";
            if (money != null && money.MoneyDetailList != null)
            {
                MoneyDet det = money.MoneyDetailList.FirstOrDefault(d => d.MoneyDetType == "dofaaBox");
                if (det != null)
                {
                    paid = Math.Abs(det.MoneyPos - det.MoneyNeg) / (Crr == null || Crr.CurrVal == 0 ? 1 : Crr.CurrVal);
                    box = det.theAccountId;
                }
            }
            double typed;
            if (sender != null || !double.TryParse(txt_DofaaAmount.Text, out typed) || typed == 0)
                txt_DofaaAmount.Text = PaymentOn ? txt_totalAmount.Text : paid.ToString("0.00");
            if (lbl_BoxAccountId.Text == "")
            {
                if (box == "" && UserParameter.CurrentUser != null && UserParameter.CurrentUser.DefMoneyBox != "0") box = UserParameter.CurrentUser.DefMoneyBox;
                if (box != "")
                {
                    lbl_BoxAccountId.Text = box;
                    txt_BoxAccountString.Enabled = false;
                    txt_BoxAccountString.Text = Classes.Accounts.RetreiveAccountString(box);
                    txt_BoxAccountString.Enabled = true;
                }
            }
            if (sender != null)
            {
                PDofaa.Visible = true;
                PDofaa.BringToFront();
                txt_DofaaAmount.Focus();
            }
        }

        /// <summary>
        /// The Back button: a report on show is put away first; else the screen's tab closes,
        /// asking first when something changed and is not saved.
        /// </summary>
        public void backFun(object sender, EventArgs e)
        {
            if (InvoiceReport.Visible && sender != null)
            {
                InvoiceReport.Visible = false;
                hideThings();
                return;
            }
            if (ischanged && sender != null && !ScreenMessages.GetPanel(Functions.getLangStr("Warning"), Functions.getLangStr("ExitWithoutSave")))
                return;
            timer2.Enabled = false;
            StartForm.myHome.TabClose();
        }

        /// <summary>
        /// Print: shows, over the print button, the print choices of the document's kind (those of
        /// an invoice, which hold the consignment's reports too, or of an order); each choice's
        /// handler hides them and prints. A second press puts them away.
        /// </summary>
        public void reportFun(object sender, EventArgs e)
        {
            Panel choices = isInvoice || isConsignment ? PInvoiceReportType : POrderReportType;
            if (choices.Visible)
            {
                choices.Visible = false;
                return;
            }
            ControlsStyle.PanelBackground(choices, 0, 4);
            choices.BackColor = ControlsStyle.getColor(0, 20);
            foreach (Control c in choices.Controls) c.ForeColor = Color.White;
            choices.Location = new Point(btn_Report.Left - (choices.Width - btn_Report.Width) / 2, btn_Report.Top - choices.Height - 10);
            choices.Visible = true;
            choices.BringToFront();
        }

        /// <summary>
        /// Delete of an order: after the user agrees, the saved order goes to the archive
        /// (Orders.delete) and its tab closes.
        /// </summary>
        public void btn_DeleteOrder_Click(object sender, EventArgs e)
        {
            if (Vars.DisplayApp || order != null && order.archived) return;
            if (order == null)
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("SaveFirst"), true);
                return;
            }
            if (!ScreenMessages.GetPanel("حذف الطلبية", "هل ترغب في حذف الطلبية الحالية", true, true)) return;
            if (order.delete())
                StartForm.myHome.TabClose(false);
            else
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("Error"), true);
        }

        /// <summary>Puts away what a report showed: the report viewer goes, the lines and the header come back.</summary>
        public void hideThings()
        {
            POrderReportType.Visible = PInvoiceReportType.Visible = false;
            LLL.Visible = !InvoiceReport.Visible;
            if (InvoiceReport.Visible) InvoiceReport.BringToFront();
        }

        /// <summary>Opens a new empty document of the same kind in place of this one.</summary>
        public void OpenNew()
        {
            string[] kinds = { "BuyNew", "SellNew", "MachineNew", "BuyReturnNew", "SellReturnNew" };
            int index = Math.Max(0, comboBox1.SelectedIndex);
            string name = isInvoice ? "Invoices" + kinds[Math.Min(index, 4)] : isConsignment ? "Consignments" + (index == 0 ? "Buy" : "Sell") : "Orders" + kinds[Math.Min(index, 1)];
            StartForm.myHome.TabMethod("replace", name, Functions.getLangStr("InvoiceNew"));
        }

        /// <summary>
        /// Makes the order shown into an invoice of the same kind: the screen becomes an invoice
        /// screen (its kinds, the user's store, project and accounts, an invoice's tabs), and the save that follows
        /// stores the invoice and takes the order away (removeOrder).
        /// </summary>
        public void MyOrderToInvoice()
        {
            int kind = Math.Max(0, comboBox1.SelectedIndex);
            isInvoice = true;
            FillKinds();
            comboBox1.SelectedIndex = Math.Min(kind, comboBox1.Items.Count - 1);
            invoiceFrom();
            new OrderTabs(this);
            removeOrder = true;
            LoadUserValues();
            txt_Date.Value = DateTime.Now;
        }

        /// <summary>
        /// Turns the automatically produced lines of an order (Col6 "ProdAuto") into a sale
        /// invoice of the order's account (CONType 1, or 4 from the production button), saved as
        /// the screen saves an invoice. With RetErrMssgs it only checks, and returns the problems
        /// as "||"-separated records ("" when there are none).
        /// </summary>
        public string ItemProdToInvoice(out Classes.Invoices newInvoice, bool RetErrMssgs = false, int CONType = 1)
        {
            newInvoice = null;
            if (order == null) return "";
            List<OrdersDet> lines = order.OrderDetailList.Where(d => (d.Col6 ?? "").Contains("ProdAuto")).ToList();
            if (lines.Count == 0)
                return RetErrMssgs ? "||" + "لا يوجد أصناف انتاج اوتوماتيكي في الطلبية" : "";
            if (RetErrMssgs) return "";
            MyOrderToInvoice();
            comboBox1.SelectedIndex = 1;
            editFun(null, null);
            newInvoice = invoice;
            return "";
        }

        /// <summary>
        /// What the order's lines can be turned into: "return" when there is no order to look at,
        /// "true1" when it has shoe lines, "true2" when it has lines produced automatically, else "".
        /// </summary>
        public string ChkInvoiceDetShoes()
        {
            if (order == null || order.OrderDetailList == null)
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("SaveFirst"), true);
                return "return";
            }
            if (order.OrderDetailList.Any(d => Classes.Items.retreiveItemType(d.theItemId).Contains("Shoes"))) return "true1";
            if (order.OrderDetailList.Any(d => (d.Col6 ?? "").Contains("ProdAuto"))) return "true2";
            return "";
        }

        /// <summary>The production button of the conversion panel: P_CONShoes.Tag "1" converts the shoes, "2" the produced lines.</summary>
        public void btn_CONShoesStore_Click(object sender, EventArgs e)
        {
            btn_CONShoesOpenProd_Click(sender, e);
        }

        /// <summary>
        /// Each item of the saved invoice takes its price in the account's price list (and unit):
        /// the sell price from a sale, the buy price from a buy (option Update-Item-Price-Invoice).
        /// </summary>
        public void UpdateItemPrice()
        {
            if (invoice == null || acc == null) return;
            bool sell = comboBox1.SelectedIndex >= 1 && comboBox1.SelectedIndex != 3;
            foreach (InvoicesDet det in invoice.InvoiceDetailList)
            {
                string unit = EnableItemUnitEquivalent && det.SPCol7 != null && det.SPCol7.StartsWith("IEU") ? Functions.GetVal("itemunit", "itemunitequivalent", "id", det.SPCol8) : "";
                double price = det.SPCol7 != null && det.SPCol7.StartsWith("IEU") && double.TryParse(det.Col6, out double unitPrice) ? unitPrice : det.Price;
                ItemsPrices prices = ItemsPrices.retreiveItemsPrice(acc.DefPrc, det.theItemId, unit);
                bool insert = prices == null;
                if (insert) prices = new ItemsPrices { PriceListId = acc.DefPrc, ItemId = det.theItemId, itemunit = unit };
                if (sell) prices.SellPrice = price; else prices.BuyPrice = price;
                if (insert) prices.insert(); else prices.update();
            }
        }

        /// <summary>The users who entered the order's lines (detsUsers), kept so that a save keeps each line's user.</summary>
        public void fillDetsUsers()
        {
            detsUsers = new List<int>();
            if (order == null || order.OrderDetailList == null) return;
            foreach (OrdersDet det in order.OrderDetailList)
                detsUsers.Add(det.theUserId);
        }

        /// <summary>
        /// After a sale made by the barcode thread: the lines and totals are emptied for the next
        /// customer and the cursor goes back to the barcode box.
        /// </summary>
        public void ThreadClear()
        {
            foreach (Panel p in PAll.Controls.OfType<Panel>().ToList())
                if (p.Controls["itemId"] != null) clearItemPanel(p);
            foreach (Panel p in PAll.Controls.OfType<Panel>())
                if (p.Controls["itemId"] != null) p.Controls["itemId"].Text = "";
            order = null;
            invoice = null;
            money = null;
            orderId = 0;
            itemsCount = 0;
            updateTotal();
            txt_BarCode.Text = "";
            txt_BarCode.Focus();
        }

        #endregion

        #region The touch categories of the items

        /// <summary>A tile of the touch panel for an item or a category: its name, the item in its Tag.</summary>
        public Label getLbl(Classes.Items item)
        {
            bool category = item.ItemType == "c_cont" || (item.ItemType ?? "").StartsWith("c_");
            Label model = category ? lblCat : lblItem;
            Label tile = new Label
            {
                Text = item.ItemString,
                Tag = item,
                Size = model.Size,
                Font = model.Font,
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = ControlsStyle.getColor(0, category ? 0 : 10, false),
                ForeColor = Color.White,
                Cursor = Cursors.Hand
            };
            tile.Click += (s, e) =>
            {
                if (item.ItemId == "new") return;
                if (category)
                {
                    foreach (Control c in PCats.Controls) c.BackColor = ControlsStyle.getColor(0, 0, false);
                    tile.BackColor = ControlsStyle.getColor(0, 15, false);
                    putItemsCat(item.ItemString);
                }
                else
                    OrderFunction.lblBarCodeItemId_TextChanged.addItemToList(this, item.ItemId);
            };
            return tile;
        }

        /// <summary>Lays the items of the category (by its name) out as tiles in PItems, right to left, row by row.</summary>
        public void putItemsCat(string category)
        {
            PItems.Controls.Clear();
            List<Classes.Items> items = TouchInvoiceItem.retreiveItemsShoes(category);
            int count = 0;
            for (int j = 0; j < Math.Max(verCount1, 1) && count < items.Count; j++)
                for (int i = 0; i < Math.Max(horCount1, 1) && count < items.Count; i++)
                {
                    Label tile = getLbl(items[count++]);
                    PItems.Controls.Add(tile);
                    tile.Location = new Point(PItems.Width - i * (lblItem.Width + 5) - 2 - (lblItem.Width + 5), j * (lblItem.Height + 5) + 6);
                }
        }

        /// <summary>The shoe sizes panel shows the next (RightPic) or the previous (LeftPic) sizes of the line it is open for.</summary>
        public void RightPic_Click(object sender, EventArgs e)
        {
            ShiftSizes(-1);
        }

        public void LeftPic_Click(object sender, EventArgs e)
        {
            ShiftSizes(1);
        }

        private void ShiftSizes(int step)
        {
            List<TextBox> boxes = P_Shoes_Sizes.Controls.OfType<TextBox>().OrderBy(t => t.Left).ToList();
            if (boxes.Count == 0) return;
            int focused = Math.Max(0, boxes.FindIndex(b => b.Focused));
            boxes[Math.Min(Math.Max(focused + step, 0), boxes.Count - 1)].Focus();
        }

        #endregion

        #region Report parameters and tables

        private Hashtable LangWords(Hashtable langTable) => langTable ?? GlobalVars.langTable ?? new Hashtable();

        private static string Word(Hashtable words, string key) => words[key]?.ToString() ?? Functions.getLangStr(key);

        /// <summary>The kind of the document in words (its title on the reports).</summary>
        private string KindTitle()
        {
            string[] invoiceKinds = { "InvoiceBuy", "InvoiceSell", "InvoiceMachine", "ReturnBuy", "ReturnSell" };
            string[] orderKinds = { "OrderBuy", "OrderSell" };
            int i = Math.Max(0, comboBox1.SelectedIndex);
            return isInvoice ? Functions.getLangStr(invoiceKinds[Math.Min(i, 4)]) : Functions.getLangStr(orderKinds[Math.Min(i, 1)]);
        }

        /// <summary>
        /// The parameters that every report of the screen takes: the company's name and details,
        /// the document's title, number, date, account, notes and total, the user.
        /// </summary>
        public List<ReportParameter> getGeneralParameters(Hashtable langTable = null, string lang = "ar", bool vexa = false)
        {
            Hashtable words = LangWords(langTable);
            string number = isInvoice ? (invoice?.InvoiceId.ToString() ?? "") : (order?.OrderId.ToString() ?? "");
            return new List<ReportParameter>
            {
                new ReportParameter("CompanyName", SystemOptions.GetVal("Company-Name")),
                new ReportParameter("CompanyId", SystemOptions.GetVal("Company-ID")),
                new ReportParameter("title", KindTitle()),
                new ReportParameter("InvoiceId", number),
                new ReportParameter("InvoiceDate", txt_Date.Value.ToString(GlobalVars.DateOnlyFormat)),
                new ReportParameter("AccountString", txt_AccountString.Text),
                new ReportParameter("AccountId", lbl_AccountId.Text),
                new ReportParameter("Notes", txt_Note.Text),
                new ReportParameter("ManualId", txt_ManualId.Text),
                new ReportParameter("TotalMoney", txt_totalAmount.Text),
                new ReportParameter("UserName", UserParameter.CurrentUser?.UserString ?? ""),
                new ReportParameter("langAccountString", Word(words, "AccountName")),
                new ReportParameter("langInvoiceDate", Word(words, isInvoice ? "InvoiceDate" : "OrderDate")),
                new ReportParameter("langTotalMoney", Word(words, "TotalMoney")),
                new ReportParameter("Vexa", vexa ? "Y" : "N")
            };
        }

        /// <summary>The order reports' parameters: the order's kind and the words of its columns.</summary>
        public List<ReportParameter> getOrderParameters(Hashtable langTable, string lang)
        {
            Hashtable words = LangWords(langTable);
            return new List<ReportParameter>
            {
                new ReportParameter("OrderType", KindTitle()),
                new ReportParameter("langItem", Word(words, "Item")),
                new ReportParameter("langAmount", Word(words, "Amount")),
                new ReportParameter("langPrice", Word(words, "Price"))
            };
        }

        /// <summary>
        /// The parameters of the invoice and order reports alike: the totals before and after the
        /// discount and the tax; a right click prints them hidden ("***").
        /// </summary>
        public List<ReportParameter> getSharedParameters(Hashtable langTable = null, bool rightClick = false)
        {
            Hashtable words = LangWords(langTable);
            Func<string, string> shown = v => rightClick ? "***" : v;
            return new List<ReportParameter>
            {
                new ReportParameter("TotalBefore", shown(tbTotalBefore.Text)),
                new ReportParameter("TotalDiscount", shown(tbTotalDiscount.Text)),
                new ReportParameter("TotalTax", shown(tbTotalTax.Text)),
                new ReportParameter("Total", shown(txt_totalAmount.Text)),
                new ReportParameter("Currency", txt_Curr1.Text),
                new ReportParameter("langTotalPrice", Word(words, "TotalPrice"))
            };
        }

        /// <summary>
        /// The invoice report's parameters: what was paid with it (its payment), what remains, and
        /// the balance of the account (without the checks' part when returnedChecks is false).
        /// </summary>
        public List<ReportParameter> getInvoiceParameters(bool returnedChecks)
        {
            double total, paid;
            double.TryParse(txt_totalAmount.Text, out total);
            double.TryParse(txt_DofaaAmount.Text, out paid);
            double balance = 0;
            try { if (lbl_AccountId.Text != "") balance = Classes.Accounts.TotalMoney(lbl_AccountId.Text); } catch { }
            return new List<ReportParameter>
            {
                new ReportParameter("MoneyTotal", paid.ToString("0.00")),
                new ReportParameter("Remain", (total - paid).ToString("0.00")),
                new ReportParameter("AccountBalance", balance.ToString("0.00")),
                new ReportParameter("ReturnedChecks", returnedChecks ? "Y" : "N"),
                new ReportParameter("StoreName", txt_StoreString.Text)
            };
        }

        /// <summary>The tax invoice's parameters: the totals without the gold, of the gold alone and its grams, and whether old prices print.</summary>
        public List<ReportParameter> getSpecificParameters(string totMinusGold, string totOnlyGold, string totGoldGram, string oldPrice)
        {
            List<ReportParameter> list = getGeneralParameters();
            list.AddRange(getSharedParameters());
            list.Add(new ReportParameter("TotMinusGold", totMinusGold));
            list.Add(new ReportParameter("TotOnlyGold", totOnlyGold));
            list.Add(new ReportParameter("TotGoldGram", totGoldGram));
            list.Add(new ReportParameter("OldPrice", oldPrice));
            list.Add(new ReportParameter("TaxNumber", SystemOptions.GetVal("Company-ID")));
            return list;
        }

        /// <summary>
        /// The lines of the document as the reports read them: number, item id, name, barcode,
        /// unit, quantity, price, total and note, from the lines on the screen.
        /// </summary>
        private DataTable LinesTable(bool hidePrices = false)
        {
            DataTable dt = new DataTable();
            foreach (string c in new[] { "Num", "ItemId", "ItemString", "Barcode", "Unit", "Quantity", "Price", "Total", "Note" })
                dt.Columns.Add(c);
            int n = 0;
            foreach (Panel p in PAll.Controls.OfType<Panel>())
            {
                Control id = p.Controls["itemId"];
                if (id == null || id.Text == "") continue;
                ComboBox unit = p.Controls["cmb_unit"] as ComboBox;
                dt.Rows.Add(++n, id.Text, p.Controls["itemType"]?.Text, p.Controls["lblBarCode"]?.Text, unit?.Text ?? "",
                    p.Controls["T1"]?.Text, hidePrices ? "***" : p.Controls["T3"]?.Text, hidePrices ? "***" : p.Controls["TPrice"]?.Text, p.Controls["T2"]?.Text);
            }
            return dt;
        }

        /// <summary>The order report's table (the lines), the weights it totals (none on these lines) and whether it shows a karat column.</summary>
        public void fillOrderReportDt(out DataTable dt, out double totalApproxWeight, out double totalActualWeight, out bool flag, bool selected, bool rightClick,
            string lang, bool alContract = false)
        {
            dt = LinesTable(rightClick);
            totalApproxWeight = totalActualWeight = 0;
            flag = false;
        }

        /// <summary>
        /// The invoice report's table: the lines, and the same lines by symbol (their barcode)
        /// for the symbol layout (option Invoice-Report-Barcode); isSymbol tells which is used.
        /// plistId names a price list whose prices are shown in place of the invoice's.
        /// </summary>
        public void fillInvoiceReportDt(out DataTable tbInv, out DataTable tbSymbols, out bool isSymbol, bool isClient, string plistId, bool takePurchase)
        {
            tbInv = LinesTable();
            isSymbol = SystemOptions.GetVal("Invoice-Report-Barcode") == "Y";
            if (!string.IsNullOrWhiteSpace(plistId))
                foreach (DataRow r in tbInv.Rows)
                {
                    ItemsPrices prices = ItemsPrices.retreiveItemsPrice(int.TryParse(plistId, out int list) ? list : 0, r["ItemId"].ToString(), "");
                    if (prices != null) r["Price"] = takePurchase ? prices.BuyPrice : prices.SellPrice;
                }
            tbSymbols = tbInv.Copy();
            foreach (DataRow r in tbSymbols.Rows)
                if (r["Barcode"].ToString() != "") r["ItemString"] = r["Barcode"];
        }

        /// <summary>The tax invoice's table: the lines; the gold lines (option GoldSys) apart, with their totals.</summary>
        public void fillInvoiceTaxReportDt(out DataTable lines, out DataTable goldLines, out double totMinusGold, out double totOnlyGold, out double totGoldGram,
            out bool isGold, string oldPrice)
        {
            lines = LinesTable();
            goldLines = lines.Clone();
            totMinusGold = totOnlyGold = totGoldGram = 0;
            isGold = GoldSys;
            foreach (DataRow r in lines.Rows)
            {
                double.TryParse(r["Total"].ToString(), out double total);
                string type = Classes.Items.retreiveItemType(r["ItemId"].ToString());
                if (GoldSys && type.Contains("Gold"))
                {
                    goldLines.ImportRow(r);
                    totOnlyGold += total;
                    double.TryParse(r["Quantity"].ToString(), out double grams);
                    totGoldGram += grams;
                }
                else
                    totMinusGold += total;
            }
            if (!isGold) goldLines = lines.Copy();
        }

        /// <summary>The consignment report's table: the lines without their prices.</summary>
        public void fillConsignmentReportDt(out DataTable dt)
        {
            dt = LinesTable();
            dt.Columns.Remove("Price");
            dt.Columns.Remove("Total");
        }

        /// <summary>The shoes order report by colour and size: one row a line with its colour (Color) and sizes (T2).</summary>
        public void fillOrderShoesSimpleReport(DataTable dt)
        {
            foreach (string c in new[] { "ItemString", "Color", "Sizes", "Quantity" })
                if (!dt.Columns.Contains(c)) dt.Columns.Add(c);
            foreach (OrdersDet det in order?.OrderDetailList ?? new List<OrdersDet>())
                dt.Rows.Add(Classes.Items.retreiveItemString(det.theItemId), det.Color, det.tSize == "" ? det.Size : det.tSize, Math.Abs(det.Quantity));
        }

        #endregion
    }
}
