/*
 * Handles the order form's barcode box, account switching by file id, the points-redemption label,
 * price lookup, the "new" and "clone" popup panels, and closing the serials editor. On Return,
 * txt_BarCode_KeyDown tries, in turn, a points account lookup (PointLabel), an account switch by
 * file id (ChangeAccountByFileId), and finally an item search through AddByBarCodeSearcher. Other
 * keys are timed with `watch` to tell scanner input from typing. Each btn_Clone*_Click handler
 * turns `order` into an Invoices object, puts it and a Money record in GlobalVars, and opens an
 * unsaved-invoice tab. Each then puts back `order`, `check_errors` and `isInvoice` as they were.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using SelveLor.Classes.Database;
using System.Media;
using System.Xml.Schema;
using ITQAN_Cal;
using System.Diagnostics;
using static SelveLor.Style.ControlsStyle;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment : Form, IMessageFilter
    {



        /// <summary>
        /// Reads keys in the barcode box. Return resolves the text, F10 hands it to the searcher,
        /// arrow keys are remembered in `uodown`, and any other key is timed against
        /// SpeedThreshold.
        /// </summary>
        public void txt_BarCode_KeyDown(object sender, KeyEventArgs e)
        {
            // By De Morgan this is true when BarCode_NewSearch is set, when the key is Add,
            // Subtract or Delete, or on Ctrl+F9. All these go to SearchNewBarcode and skip the
            // rest of the method.
            if (!(!BarCode_NewSearch && e.KeyCode != Keys.Add && e.KeyCode != Keys.Subtract && e.KeyCode != Keys.Delete) || (e.Control && e.KeyCode == Keys.F9))
            {
                SearchNewBarcode(e);
                return;
            }
            // Set before every branch below, so it is already true when the searcher is called on
            // F10 or Return.
            AddByBarCodeSearcher.RemoveSelect = true;
            if (!(string.IsNullOrWhiteSpace(txt_BarCode.Text)) && e.KeyCode == Keys.F10)
            {
                watch.Stop();
                itembarcode = txt_BarCode.Text;
                // SerSerch is "Y" only for the duration of the searcher's F10 call and is set back
                // to "N" right after. The searcher sees the flag only on this path.
                AddByBarCodeSearcher.SerSerch = "Y";
                AddByBarCodeSearcher.SearchOrNot = true;
                KeyEventArgs _Ee = new KeyEventArgs(Keys.F10);
                AddByBarCodeSearcher.txtKeyDown(null, _Ee);
                AddByBarCodeSearcher.SerSerch = "N";
                // An F10 search ends any arrow-key selection, so the next Return searches afresh
                // instead of picking a row.
                uodown = false;
                return;
            }
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                uodown = true;
            if (e.KeyCode == Keys.Return)
            {
                watch.Stop();
                // An empty Return only clears BarcodeSpeed and does nothing else, so no search or
                // account lookup runs on blank input.
                if (string.IsNullOrWhiteSpace(txt_BarCode.Text))
                {
                    AddByBarCodeSearcher.BarcodeSpeed = false;
                    return;
                }
                // When the points option is on, the text is first tried as a points account file
                // id. If PointLabel finds the account, the box is cleared and no item search
                // happens.
                if (!PointAccount.Equals("N"))
                {
                    GetAccountPoint(txt_BarCode.Text);
                    string val = txt_BarCode.Text;
                    if (PointLabel(ref val))
                    {
                        txt_BarCode.Text = "";
                        txt_BarCode.Focus();
                        return;
                    }
                }
                else if (txt_BarCode.Text.StartsWith("$") && txt_BarCode.Text.Length > 1)
                {
                    if (ChangeAccountByFileId(txt_BarCode.Text))
                    {
                        txt_BarCode.Text = "";
                        txt_BarCode.Focus();
                        return;
                    }
                }
                // Reached when neither account lookup matched. The searcher is told to search
                // immediately, at barcode speed, with the shoes-barcode option copied from the
                // form.
                ShoesBarcode = txt_BarCode.Text;
                AddByBarCodeSearcher.BarcodeSpeed = true;
                AddByBarCodeSearcher.SearchOrNot = true;
                AddByBarCodeSearcher.Enable_Spec_Shoes_Barcode = Enable_Spec_Shoes_Barcode;
                if (!uodown)
                {
                    // Runs the search on the current text. The alarm branch fires only when no
                    // item id was filled in and the searcher's selection is the localized
                    // "NoResults" text.
                    AddByBarCodeSearcher.txtChange(sender, e);
                    if (BarcodeEmptyAlarm && string.IsNullOrWhiteSpace(lblBarCodeItemId.Text) && AddByBarCodeSearcher.GetSelectedValue().Equals(Functions.getLangStr("NoResults")))
                    {
                        SoundPlayer damage = new SoundPlayer(@"SystemFiles/Sounds/Beep.wav");
                        damage.Play();
                        // If the user accepts the warning panel, a global handler is registered
                        // and the searcher gets a Return. The handler is set before that call, so
                        // it is in place for it. Declining just clears the box.
                        if (ScreenMessages.GetPanel("تحذير", "الباركود غير معرف", true, true, true, "إضافة", "إلغاء", false, null, null, null, 6, 7, 396, true, false, null))
                        {
                            GlobalVars.evenethandle = new EventHandler((object sos, EventArgs eos) =>
                            {
                                // Adds the item whose id is the sending TextBox's text to the
                                // order list, then clears the barcode box for the next scan.
                                OrderFunction.lblBarCodeItemId_TextChanged.addItemToList(this, ((TextBox)sos).Text);
                                txt_BarCode.Text = "";
                            });
                            AddByBarCodeSearcher.txtKeyDown(null, new KeyEventArgs(Keys.Return));
                        }
                        else
                            txt_BarCode.Text = "";
                    }
                }
                else
                {
                    // After arrow navigation, a synthetic Return makes the searcher take the
                    // highlighted row instead of searching again.
                    KeyEventArgs _Ee = new KeyEventArgs(Keys.Return);
                    AddByBarCodeSearcher.txtKeyDown(null, _Ee);
                }
                uodown = false;
                // The searcher's own KeyDown on this box runs after this one: the Return is
                // handled here, so it must not choose again from the list the chosen name left.
                e.Handled = true;
            }
            else
            {
                // Measures the gap since the previous keystroke. The stopwatch is reset and
                // restarted at the end of this branch, so each key times the gap from the key
                // before. Example: SpeedThreshold 50 and a 12 ms gap gives 12 - 50 < 0, which is
                // the scanner path.
                watch.Stop();
                var ms = watch.ElapsedMilliseconds;
                // A zero reading, as on a first key with the stopwatch not yet running, is treated
                // as typing. Arrow keys are never treated as scanner input.
                if (ms != 0 && ms - SpeedThreshold < 0 && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)
                {
                    // Fast input suppresses live searching and restarts timerBarCode. Stop then
                    // Start restarts its interval, so the timer fires only after the burst of keys
                    // ends.
                    AddByBarCodeSearcher.SearchOrNot = false;
                    timerBarCode.Enabled = true;
                    timerBarCode.Stop();
                    timerBarCode.Start();
                }
                else
                {
                    AddByBarCodeSearcher.SearchOrNot = true;
                    timerBarCode.Enabled = false;
                }
                watch.Reset();
                watch.Start();
            }
        }


        /// <summary>
        /// Switches the form's account to the one with this file id. Returns false with nothing
        /// changed when no account string comes back.
        /// </summary>
        public bool ChangeAccountByFileId(string FileId)
        {
            Classes.Accounts acc  = new Classes.Accounts();
            acc.retreiveAccountByFileId(FileId);
            if (string.IsNullOrWhiteSpace(acc.AccountString))
                return false;
            this.acc = acc;
            // The handler is detached while the label is set, so writing the new id does not run
            // lbl_accountId_TextChanged. `-=` with a new delegate removes the attached one because
            // delegates compare equal by target and method.
            lbl_AccountId.TextChanged -= new EventHandler(lbl_accountId_TextChanged);
            txt_AccountString.Enabled = false;
            txt_AccountString.Text = acc.AccountString;
            lbl_AccountId.Text = acc.AccountId;
            // Runs while the account box is disabled and before the handler is reattached. The
            // handler is reattached last so later user edits fire it again.
            CheckChangePrice();
            txt_AccountString.Enabled = true;
            lbl_AccountId.TextChanged += new EventHandler(lbl_accountId_TextChanged);
            return true;
        }

        /// <summary>
        /// Looks up a points account by file id, or by AccId when one is given, and shows a
        /// clickable points label next to the panel. Going by their use below, the array holds the
        /// account id at [0], the account string at [1], the file id at [2] and the points at [3].
        /// </summary>
        public bool PointLabel(ref string FileId, string AccId = "") {
            string[] ArrFileId = null;
            if (!string.IsNullOrWhiteSpace(AccId)) {
                // With an AccId the lookup is by account and the file id found is written back
                // through the ref parameter, so the caller's variable changes.
                ArrFileId = Classes.Accounts.RetrieveByFileIdOrAccIdStringArr(AccId);
                FileId = ArrFileId[2];
            } else
                ArrFileId = Classes.Accounts.RetrieveByFileIdOrAccIdStringArr(FileId);
            // No account string means no match: false is returned before any control is touched.
            if (string.IsNullOrWhiteSpace(ArrFileId[1]))
                return false;
            // Any previous points label and value box are hidden or removed from the panel's
            // great-grandparent container, so repeated lookups leave only one of each.
            if (PNewS != null)
                PNewS.Visible = false;
            PP.Parent.Parent.Parent.Controls.Remove(PP.Parent.Parent.Parent.Controls["PointsLabel"]);
            PP.Parent.Parent.Parent.Controls.Remove(PP.Parent.Parent.Parent.Controls["PointValue"]);
            Ptxtbox = null;
            // An empty file id clears both point flags and returns false, after the old points
            // controls have already been removed.
            if (string.IsNullOrWhiteSpace(FileId))
            {
                IsNewPoint = false;
                IsAccPoint = false;
                return false;
            }
            // With Keep_Users_Point the account is shown only in the home title, with its id in
            // the title's Tag, and the form's own account fields are left alone. Otherwise the
            // form switches account the same way ChangeAccountByFileId does.
            if (Keep_Users_Point) {
                StartForm.myHome.lbl_Title.Text = ArrFileId[1];
                StartForm.myHome.lbl_Title.Tag = ArrFileId[0];
            } else {
                lbl_AccountId.TextChanged -= new EventHandler(lbl_accountId_TextChanged);
                txt_AccountString.Enabled = false;
                txt_AccountString.Text = ArrFileId[1];
                lbl_AccountId.Text = ArrFileId[0];
                CheckChangePrice();
                txt_AccountString.Enabled = true;
                lbl_AccountId.TextChanged += new EventHandler(lbl_accountId_TextChanged);
            }

            PNewS = new Label();
            PNewS.Name = "PointsLabel";
            PNewS.Width = 70;
            PNewS.Height = 100;
            PNewS.ForeColor = Color.White;
            // Tag ends up as "accountId|points", and the click handler reads the points back from
            // the part after '|'.
            PNewS.Tag = ArrFileId[0];
            PNewS.Font = ControlsStyle.coconFont[5];
            double pointsDdily = 0;
            // A value that fails to parse stays 0 and is shown the same as an account with no
            // points.
            double.TryParse(ArrFileId[3], out pointsDdily);
            if (pointsDdily == 0.0)
            {
                PNewS.Text = "لا يوجد\nنقاط";
                PNewS.BackColor = Color.Red;
            }
            else
            {
                // The display rounds to one decimal while the Tag keeps the full value. Example:
                // 12.345 shows "12.3", and the value box later starts at "12.345".
                PNewS.Text = "استبدال\nالنقاط\n" + pointsDdily.ToString("0.0");
                PNewS.BackColor = ControlsStyle.getColor(0, 0);
            }
            PNewS.Tag += "|" + pointsDdily.ToString();
            PNewS.TextAlign = ContentAlignment.MiddleCenter;
            PNewS.Cursor = Cursors.Hand;
            PNewS.Location = new Point(5, 250);
            PNewS.BringToFront();
            PP.Parent.Parent.Parent.Controls.Add(PNewS);
            PNewS.MouseClick += new MouseEventHandler((object sender, MouseEventArgs e) =>
            {
                // A red label means zero points, so a click only shows a status message and no
                // value box is created.
                if (PNewS.BackColor == Color.Red)
                {
                    ControlsStyle.StatusBarStyle(PP, "لا يوجد نقاط حالية", true, 20, 850, 60, 488, 2000, false, null, true);
                    return;
                }
                // Each click replaces the previous value box. The new box sits under the 100-pixel
                // label at y = 350 with the label's width.
                PP.Parent.Parent.Parent.Controls.Remove(PP.Parent.Parent.Parent.Controls["PointValue"]);
                Ptxtbox = new TextBox();
                Ptxtbox.Name = "PointValue";
                Ptxtbox.Location = new Point(5, 250 + PNewS.Height);
                Ptxtbox.Width = PNewS.Width;
                Ptxtbox.Height = 25;
                Ptxtbox.Text = PNewS.Tag.ToString().Split('|')[1];
                Ptxtbox.TextAlign = HorizontalAlignment.Center;
                PP.Parent.Parent.Parent.Controls.Add(Ptxtbox);
                Ptxtbox.KeyDown += new KeyEventHandler((object sender1, KeyEventArgs e1) =>
                {
                    if (e1.KeyCode == Keys.Return)
                    {
                        // `replace` is true only while editFun runs, so editFun can tell this
                        // points redemption from an ordinary edit.
                        replace = true;
                        editFun(null, null);
                        replace = false;
                    }
                });
                Ptxtbox.BringToFront();
                Ptxtbox.Focus();
            });
            IsAccPoint = true;
            return true;
        }

        /// <summary>
        /// Returns the price to use for an item: first this account's last cost when that feature
        /// is on and the item allows it, then the account's default price list, then 0.
        /// </summary>
        public double getlastprice(string itemId, string itemunit = "")
        {
            if (islastprice && ItemLastPriceManage.Item_Privilage(itemId))
            {
                double lastprice = ItemsLastPrices.LastCostOf(lbl_AccountId.Text, itemId, itemunit);
                // A last cost of 0 is taken as "none", and the lookup falls through to the price
                // list.
                if (lastprice != 0) {
                    return lastprice;
                }
            }

            ItemsPrices itemsPrices = ItemsPrices.retreiveItemsPrice(acc.DefPrc, itemId, itemunit);
            // The else pairs with the inner if. Combo indexes 1, 2 and 4 (sell, machine, sell
            // return, by the tab names in btn_OpenInNewTab_Click) use SellPrice. Indexes 0 and 3,
            // and -1 with nothing selected, use BuyPrice. A missing price record gives 0.
            if(itemsPrices != null)
                if (comboBox1.SelectedIndex >= 1 && comboBox1.SelectedIndex != 3)
                    return itemsPrices.SellPrice;
                else
                    return itemsPrices.BuyPrice;
            return 0.0;
        }


        /// <summary>
        /// Toggles a popup above btn_New: the clone-order panel when the form is not an invoice,
        /// the new-invoice panel when it is. Does nothing in display mode.
        /// </summary>
        public void btn_New_Click(object sender, EventArgs e)
        {
            if (Global.Vars.DisplayApp) return;
            if (!isInvoice)
            {
                if (panel_CloneOrder.Visible)
                {
                    // Hiding the clone panel also hides its orders list, so the list is never left
                    // open on its own.
                    panel_CloneOrder.Visible = false;
                    panel_CloneOrdersList.Visible = false;
                }
                else
                {
                    PP.Controls.Add(panel_CloneOrder);
                    panel_CloneOrder.Visible = true;
                    ControlsStyle.PanelBackground(panel_CloneOrder, 0, 4);
                    panel_CloneOrder.BackColor = ControlsStyle.getColor(0, 20);
                    // Positions the panel from LTotalMoney plus btn_New's offset, then lifts it by
                    // its own height plus 10 and centres it on the button. Example: a 200-wide
                    // panel over a 100-wide button shifts left by 50.
                    panel_CloneOrder.Location = LTotalMoney.Location;
                    panel_CloneOrder.Top += btn_New.Top;
                    panel_CloneOrder.Left += btn_New.Left;
                    panel_CloneOrder.Top -= panel_CloneOrder.Height + 10;
                    panel_CloneOrder.Left -= (panel_CloneOrder.Width - btn_New.Width) / 2;
                    panel_CloneOrder.BringToFront();
                }
                return;
            }

            if (!panel_NewPanel.Visible)
            {
                // The button text names the invoice kind that btn_OppositeInvoice_Click opens for
                // the same index: indexes 0, 2 and 3 open a sell invoice, indexes 1 and 4 a buy
                // invoice.
                switch (comboBox1.SelectedIndex)
                {
                    case 0:
                        btn_OppositeInvoice.Text = "فاتورة بيع";
                        break;
                    case 1:
                        btn_OppositeInvoice.Text = "فاتورة شراء";
                        break;
                    case 2:
                        btn_OppositeInvoice.Text = "فاتورة بيع";
                        break;
                    case 3:
                        btn_OppositeInvoice.Text = "فاتورة بيع";
                        break;
                    case 4:
                        btn_OppositeInvoice.Text = "فاتورة شراء";
                        break;
                }

                PP.Controls.Add(panel_NewPanel);
                panel_NewPanel.Visible = true;
                ControlsStyle.PanelBackground(panel_NewPanel, 0, 4);
                panel_NewPanel.BackColor = ControlsStyle.getColor(0, 20);
                panel_NewPanel.Location = LTotalMoney.Location;

                panel_NewPanel.Top += btn_New.Top;
                panel_NewPanel.Left += btn_New.Left;
                panel_NewPanel.Top -= panel_NewPanel.Height + 10;
                panel_NewPanel.Left -= (panel_NewPanel.Width - btn_New.Width) / 2;

                panel_NewPanel.BringToFront();
            }
            else
            {
                // Closing the new panel also closes the clone-invoice panel opened from it.
                panel_NewPanel.Visible = false;
                panel_CloneInvoice.Visible = false;
            }
        }

        /// <summary>
        /// Opens a blank invoice tab of the same kind as this form's combo selection. An index
        /// outside 0 to 4 opens nothing, though the panel is still hidden.
        /// </summary>
        public void btn_OpenInNewTab_Click(object sender, EventArgs e)
        {
            panel_NewPanel.Visible = false;
            switch (comboBox1.SelectedIndex)
            {
                case 0:
                    StartForm.myHome.TabMethod("new", "InvoicesBuyNew", Functions.getLangStr("InvoiceNew"));
                    break;
                case 1:
                    StartForm.myHome.TabMethod("new", "InvoicesSellNew", Functions.getLangStr("InvoiceNew"));
                    break;
                case 2:
                    StartForm.myHome.TabMethod("new", "InvoicesMachineNew", Functions.getLangStr("InvoiceNew"));
                    break;
                case 3:
                    StartForm.myHome.TabMethod("new", "InvoicesBuyReturnNew", Functions.getLangStr("InvoiceNew"));
                    break;
                case 4:
                    StartForm.myHome.TabMethod("new", "InvoicesSellReturnNew", Functions.getLangStr("InvoiceNew"));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the counterpart invoice kind: buy, machine and buy-return forms open a sell
        /// invoice, while sell and sell-return forms open a buy invoice.
        /// </summary>
        public void btn_OppositeInvoice_Click(object sender, EventArgs e)
        {
            panel_NewPanel.Visible = false;
            switch (comboBox1.SelectedIndex)
            {
                case 0:
                    StartForm.myHome.TabMethod("new", "InvoicesSellNew", Functions.getLangStr("InvoiceNew"));
                    break;
                case 1:
                    StartForm.myHome.TabMethod("new", "InvoicesBuyNew", Functions.getLangStr("InvoiceNew"));
                    break;
                case 2:
                    StartForm.myHome.TabMethod("new", "InvoicesSellNew", Functions.getLangStr("InvoiceNew"));
                    break;
                case 3:
                    StartForm.myHome.TabMethod("new", "InvoicesSellNew", Functions.getLangStr("InvoiceNew"));
                    break;
                case 4:
                    StartForm.myHome.TabMethod("new", "InvoicesBuyNew", Functions.getLangStr("InvoiceNew"));
                    break;
                default:
                    break;
            }
        }

        public void btn_Clone_Click(object sender, EventArgs e)
        {
            // The Tag tells the clone handlers whether to copy only the selected rows ("Selected",
            // from btn_CloneS) or the whole order.
            if (sender == btn_CloneS)
                panel_CloneInvoice.Tag = "Selected";
            else
                panel_CloneInvoice.Tag = "None";

            if (!panel_CloneInvoice.Visible)
            {
                // The machine clone button is hidden unless the "Invoice-Machine" option is "Y".
                bool showMach = Classes.Database.SystemOptions.GetVal("Invoice-Machine") == "Y";
                if (!showMach)
                    btn_CloneMachine.Hide();
                PP.Controls.Add(panel_CloneInvoice);
                panel_CloneInvoice.Visible = true;
                ControlsStyle.PanelBackground(panel_CloneInvoice, 0, 4);
                panel_CloneInvoice.BackColor = ControlsStyle.getColor(0, 20);
                panel_CloneInvoice.Location = LTotalMoney.Location;
                panel_CloneInvoice.Top += btn_New.Top;
                panel_CloneInvoice.Left += btn_New.Left;
                panel_CloneInvoice.Top -= panel_CloneInvoice.Height + 10;
                panel_CloneInvoice.Left -= (panel_CloneInvoice.Width - btn_New.Width) / 2;
                panel_CloneInvoice.BringToFront();
            }

            else
            {
                panel_CloneInvoice.Visible = false;
            }
        }

        /// <summary>
        /// Clones the order into a new unsaved buy invoice and opens it in an edit tab. The other
        /// clone handlers follow the same steps and differ in invoice type and quantity sign.
        /// </summary>
        public void btn_CloneBuy_Click(object sender, EventArgs e)
        {
            bool doneOrder = false;
            bool savedIsInvoice = isInvoice;
            // isInvoice is held false for the whole clone and restored on both exits. Every return
            // path also restores check_errors and drops a temporary order.
            isInvoice = false;
            Classes.Orders orderBkup = order;
            // With no loaded order, a temporary one is filled from the screen with check_errors
            // off. doneOrder marks it to be set back to null afterwards.
            if (order == null)
            {
                check_errors = false;
                doneOrder = true;
                order = new Classes.Orders();
                getData();
            }
            panel_CloneInvoice.Visible = false;
            panel_NewPanel.Visible = false;
            Invoices i = Invoices.invoiceFromOrder(order);
            if (lbl_CarId.Text.Trim() != "")
                i.ResourceId = int.Parse(lbl_CarId.Text);
            Invoices j = i;

            if (panel_CloneInvoice.Tag.ToString().StartsWith("Selected"))
            {
                // For a selected-rows clone, order is refilled by getData(true, true) and j is
                // built from it. getData() is then run again before the row count is checked.
                getData(true, true);
                j = Invoices.invoiceFromOrder(order);
                getData();
                // With no rows selected, a status message asks the user to select items and the
                // state is restored without opening a tab.
                if (j.InvoiceDetailList.Count == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "الرجاء تحديد الأصناف للنسخ", true, 20, 850, 60, 488, 2000, false, null, true);
                    if (doneOrder)
                        order = null;
                    check_errors = true;
                    isInvoice = savedIsInvoice;
                    return;
                }
            }

            j.invoiceType = "Buy";
            // InvoiceId 0, and zeroed Used and theInvoiceId on every row, detach the copy from any
            // saved invoice. A buy copy makes every quantity positive, so -3 becomes 3.
            j.InvoiceId = 0;
            foreach (InvoicesDet c in j.InvoiceDetailList)
            {
                c.Quantity = Math.Abs(c.Quantity);
                c.Used = 0;
                c.theInvoiceId = 0;
            }
            // The invoice and its Money record go into GlobalVars before TabMethod is called, so
            // they are already set when the edit tab is opened.
            GlobalVars._Invoice = j;
            Classes.Money m = new Classes.Money();
            GlobalVars._Money = m;
            Classes.Money.putMoneyData(m, j, MySQLClass.cmd1, j.totValue, 0, 0);
            GlobalVars._Money.CurrId = int.Parse(lbl_Curr1.Text);
            // Currency id and rate come from the form's labels. Both parse calls throw on
            // non-numeric text.
            GlobalVars._Money.CurrVal = double.Parse(txt_Curr2.Text);
            StartForm.myHome.TabMethod("new", "InvoicesEditNotSaved", Functions.getLangStr("InvoiceEdit", ""));
            if (doneOrder)
                order = null;
            check_errors = true;
            isInvoice = savedIsInvoice;
        }

        /// <summary>
        /// Same as the buy clone but typed "Sell", with every quantity made negative, so 3 and -3
        /// both become -3.
        /// </summary>
        public void btn_CloneSell_Click(object sender, EventArgs e)
        {
            bool doneOrder = false;
            bool savedIsInvoice = isInvoice;
            isInvoice = false;
            if (order == null)
            {
                check_errors = false;
                doneOrder = true;
                order = new Classes.Orders();
                getData();
            }
            Invoices i = Invoices.invoiceFromOrder(order);
            if (lbl_CarId.Text.Trim() != "")
                i.ResourceId = int.Parse(lbl_CarId.Text);
            Invoices j = i;

            if (panel_CloneInvoice.Tag.ToString().StartsWith("Selected"))
            {
                getData(true, true);
                j = Invoices.invoiceFromOrder(order);
                getData();
                if (j.InvoiceDetailList.Count == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "الرجاء تحديد الأصناف للنسخ", true, 20, 850, 60, 488, 2000, false, null, true);
                    if (doneOrder)
                        order = null;
                    check_errors = true;
                    isInvoice = savedIsInvoice;
                    return;
                }
            }

            j.invoiceType = "Sell";
            j.InvoiceId = 0;
            foreach (InvoicesDet c in j.InvoiceDetailList)
            {
                c.Quantity = Math.Abs(c.Quantity) * -1;
                c.Used = 0;
                c.theInvoiceId = 0;
            }
            GlobalVars._Invoice = j;
            Classes.Money m = new Classes.Money();
            GlobalVars._Money = m;
            Classes.Money.putMoneyData(m, j, MySQLClass.cmd1, j.totValue, 0, 0);
            GlobalVars._Money.CurrId = int.Parse(lbl_Curr1.Text);
            GlobalVars._Money.CurrVal = double.Parse(txt_Curr2.Text);
            StartForm.myHome.TabMethod("new", "InvoicesEditNotSaved", Functions.getLangStr("InvoiceEdit", ""));
            if (doneOrder)
                order = null;
            check_errors = true;
            isInvoice = savedIsInvoice;
        }

        /// <summary>
        /// Same as the buy clone but typed "Machine", with quantities made negative like a sell.
        /// </summary>
        public void btn_CloneMachine_Click(object sender, EventArgs e)
        {
            bool doneOrder = false;
            bool savedIsInvoice = isInvoice;
            isInvoice = false;
            if (order == null)
            {
                check_errors = false;
                doneOrder = true;
                order = new Classes.Orders();
                getData();
            }
            panel_CloneInvoice.Visible = false;
            panel_NewPanel.Visible = false;
            Invoices i = Invoices.invoiceFromOrder(order);
            if (lbl_CarId.Text.Trim() != "")
                i.ResourceId = int.Parse(lbl_CarId.Text);
            Invoices j = i;


            if (panel_CloneInvoice.Tag.ToString().StartsWith("Selected"))
            {
                getData(true, true);
                j = Invoices.invoiceFromOrder(order);
                getData();
                if (j.InvoiceDetailList.Count == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "الرجاء تحديد الأصناف للنسخ", true, 20, 850, 60, 488, 2000, false, null, true);
                    if (doneOrder)
                        order = null;
                    check_errors = true;
                    isInvoice = savedIsInvoice;
                    return;
                }
            }

            j.invoiceType = "Machine";
            j.InvoiceId = 0;
            foreach (InvoicesDet c in j.InvoiceDetailList)
            {
                c.Quantity = Math.Abs(c.Quantity) * -1;
                c.Used = 0;
                c.theInvoiceId = 0;
            }
            GlobalVars._Invoice = j;
            Classes.Money m = new Classes.Money();
            GlobalVars._Money = m;
            Classes.Money.putMoneyData(m, j, MySQLClass.cmd1, j.totValue, 0, 0);
            GlobalVars._Money.CurrId = int.Parse(lbl_Curr1.Text);
            GlobalVars._Money.CurrVal = double.Parse(txt_Curr2.Text);
            StartForm.myHome.TabMethod("new", "InvoicesEditNotSaved", Functions.getLangStr("InvoiceEdit", ""));
            if (doneOrder)
                order = null;
            check_errors = true;
            isInvoice = savedIsInvoice;
        }

        /// <summary>
        /// Same as the buy clone but typed "ReturnBuy", with quantities made negative, the opposite
        /// sign to a buy.
        /// </summary>
        public void btn_CloneReturnBuy_Click(object sender, EventArgs e)
        {
            bool doneOrder = false;
            bool savedIsInvoice = isInvoice;
            isInvoice = false;
            if (order == null)
            {
                check_errors = false;
                doneOrder = true;
                order = new Classes.Orders();
                getData();
            }
            panel_CloneInvoice.Visible = false;
            panel_NewPanel.Visible = false;
            Invoices i = Invoices.invoiceFromOrder(order);
            if (lbl_CarId.Text.Trim() != "")
                i.ResourceId = int.Parse(lbl_CarId.Text);
            Invoices j = i;


            if (panel_CloneInvoice.Tag.ToString().StartsWith("Selected"))
            {
                getData(true, true);
                j = Invoices.invoiceFromOrder(order);
                getData();
                if (j.InvoiceDetailList.Count == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "الرجاء تحديد الأصناف للنسخ", true, 20, 850, 60, 488, 2000, false, null, true);
                    if (doneOrder)
                        order = null;
                    check_errors = true;
                    isInvoice = savedIsInvoice;
                    return;
                }
            }

            j.invoiceType = "ReturnBuy";
            j.InvoiceId = 0;
            foreach (InvoicesDet c in j.InvoiceDetailList)
            {
                c.Quantity = Math.Abs(c.Quantity) * -1;
                c.Used = 0;
                c.theInvoiceId = 0;
            }
            GlobalVars._Invoice = j;
            Classes.Money m = new Classes.Money();
            GlobalVars._Money = m;
            Classes.Money.putMoneyData(m, j, MySQLClass.cmd1, j.totValue, 0, 0);
            GlobalVars._Money.CurrId = int.Parse(lbl_Curr1.Text);
            GlobalVars._Money.CurrVal = double.Parse(txt_Curr2.Text);

            StartForm.myHome.TabMethod("new", "InvoicesEditNotSaved", Functions.getLangStr("InvoiceEdit", ""));
            if (doneOrder)
                order = null;
            check_errors = true;
            isInvoice = savedIsInvoice;
        }

        /// <summary>
        /// Same as the buy clone but typed "ReturnSell", with quantities made positive, the
        /// opposite sign to a sell.
        /// </summary>
        public void btn_CloneReturnSell_Click(object sender, EventArgs e)
        {
            bool doneOrder = false;
            bool savedIsInvoice = isInvoice;
            isInvoice = false;
            if (order == null)
            {
                check_errors = false;
                doneOrder = true;
                order = new Classes.Orders();
                getData();
            }
            panel_CloneInvoice.Visible = false;
            panel_NewPanel.Visible = false;
            Invoices i = Invoices.invoiceFromOrder(order);
            if (lbl_CarId.Text.Trim() != "")
                i.ResourceId = int.Parse(lbl_CarId.Text);
            Invoices j = i;

            if (panel_CloneInvoice.Tag.ToString().StartsWith("Selected"))
            {
                getData(true, true);
                j = Invoices.invoiceFromOrder(order);
                getData();
                if (j.InvoiceDetailList.Count == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "الرجاء تحديد الأصناف للنسخ", true, 20, 850, 60, 488, 2000, false, null, true);
                    if (doneOrder)
                        order = null;
                    check_errors = true;
                    isInvoice = savedIsInvoice;
                    return;
                }
            }
            j.invoiceType = "ReturnSell";
            j.InvoiceId = 0;
            foreach (InvoicesDet c in j.InvoiceDetailList)
            {
                c.Quantity = Math.Abs(c.Quantity);
                c.Used = 0;
                c.theInvoiceId = 0;
            }
            GlobalVars._Invoice = j;
            Classes.Money m = new Classes.Money();
            GlobalVars._Money = m;
            Classes.Money.putMoneyData(m, j, MySQLClass.cmd1, j.totValue, 0, 0);
            GlobalVars._Money.CurrId = int.Parse(lbl_Curr1.Text);
            GlobalVars._Money.CurrVal = double.Parse(txt_Curr2.Text);
            StartForm.myHome.TabMethod("new", "InvoicesEditNotSaved", Functions.getLangStr("InvoiceEdit", ""));
            if (doneOrder)
                order = null;
            check_errors = true;
            isInvoice = savedIsInvoice;
        }

        /// <summary>
        /// Closes the serials editor. The row's serial TextBox is kept in txt_Serials.Tag, and its
        /// lines are checked for repeats.
        /// </summary>
        public void btn_ClosePanelSerial_Click(object sender, EventArgs e)
        {
            Control getRow = txt_Serials.Tag as Control;
            RemovePSerail();
            HashSet<string> hashSet = new HashSet<string>();
            bool found = false;
            // Blank lines count as well, so two empty lines are treated as a repeat.
            foreach (string line in (getRow as TextBox).Lines)
            {
                if (hashSet.Contains(line))
                    found = true;
                else
                    hashSet.Add(line);
            }

            // Only when a repeat exists and the user agrees is the text rewritten. Lines keep
            // their first-seen order, so "A, B, A" becomes "A, B". Aggregate cannot meet an empty
            // set here, because a repeat means at least one line.
            if (found && ScreenMessages.GetPanel("حذف التكرار", "هناك سيريالات متكررة ... هل تريد إزالة التكرار؟", true, true, true, "نعم", "لا", false, null, null, null, 6, 7, 396, false, false, null)) {
                getRow.Text = hashSet.Aggregate((x, y) => x + Environment.NewLine + y);
            }

            // Focus moves to the row's sibling control named "T3" after the editor is removed.
            getRow.Parent.Controls["T3"].Focus();
        }
    }
}
