/*
 * Manages the order-entry form's item list (PAll) and the scrollable lists of sub-rows nested
 * inside item panels, and runs the checks used when an invoice is saved. showItems shows a main
 * panel only when the number in its hidden pPos label falls between startPos and endPos. Each
 * inner panel shows a window of seven row controls, and an innerIndexToShowLabel control holds, as
 * text, the child index of the first visible row. Rows start at child index 4, after three other
 * children and a header. The inner scroll handlers create rows on demand, move them by 29 pixels
 * and switch visibility at both edges of the window; clearing an inner panel calls back into
 * innerPanelCleared so the outer list is refilled. CheckExceedLimit, Rounding and GetPayment
 * prepare the totals before saving, and a timer-driven worker auto-saves and moves on to the next
 * invoice.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Orders.OrderFunction;
using SelveLor.Report;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment : Form, IMessageFilter
    {
        #region Functions
        /// <summary>
        /// Focuses the panel in PAll for an order line; any exception is swallowed, so a missing
        /// control or dictionary key just leaves the focus unchanged.
        /// </summary>
        public async Task ScrollToTarget(OrdersDet ODDMin)
        {
            try
            {
                if (PAll.Visible)
                {
                    // Finds which occurrence of the item this line is, so duplicates are told
                    // apart; e.g. if three lines share an item id and ODDMin is the second, iii is
                    // 1 and the second matching panel is chosen.
                    int iii = order.OrderDetailList.FindAll(it => it.theItemId == ODDMin.theItemId).IndexOf(ODDMin);
                    int idx = 0;
                    for (int i = 0; i < PAll.Controls.Count; i++)
                    {
                        if (PAll.Controls[i] is Panel && PAll.Controls[i].Controls["itemId"].Text == ODDMin.theItemId)
                        {
                            Panel c = (Panel)PAll.Controls[i];
                            // Post-increment compares the count of matching panels seen before
                            // this one, so the first match is occurrence 0.
                            if (idx++ == iii)
                            {
                                if (c.Controls["itemId"].Text.Trim().Equals(ODDMin.theItemId.Trim()) || c.Controls["lblBarcode"].Text.Split(GlobalVars.SEP)[0].Trim().Equals(ODDMin.theItemId.Trim()))
                                {
                                    focusPanel(c, true);
                                    ControlsStyle.ItemBackColor(c, 500);
                                    break;
                                }
                                // Items whose type starts with "b_" keep their lines in an inner
                                // panel, so the search continues there and focuses the matching
                                // inner row as well as the outer panel.
                                if (DicItems[ODDMin.theItemId].ItemType.StartsWith("b_"))
                                {
                                    var innerPanelAll = (InnerPanel)getField(c, "innerPanelAll");
                                    if (innerPanelAll != null && innerPanelAll.find(ODDMin.theItemId.Trim(), searched))
                                    {
                                        focusPanel(c, true);
                                        ControlsStyle.ItemBackColor(c, 500);
                                        innerPanelAll.focus(ODDMin.theItemId.Trim(), searched);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ee)
            {
            }
        }
        public bool CheckExceedLimit()
        {
            try
            {
                double datad = 0.0;
                // The amount already stored for an invoice being edited is read from the database
                // and subtracted below, so that it is not counted twice against the account limit.
                if (invoice != null && invoice.InvoiceId != 0)
                    datad = double.Parse(Functions.GetVal("IFNULL(ABS(SUM(quantity*price)),0)", "invoicesdet", "theinvoiceid", invoice.InvoiceId.ToString(), null));

                // Prefixing "0" lets an empty total parse as 0; e.g. total 500, stored 300 and
                // checks 200 give 400. A total text with a leading minus sign fails to parse, and
                // the catch then returns false.
                ExceedMax = Classes.Accounts.ExceedMaxValue(lbl_AccountId.Text, (double.Parse("0" + txt_totalAmount.Text) - datad + double.Parse(Check.getSumChecksAcc(lbl_AccountId.Text, false, "", ""))).ToString() ?? "");
                // Returning true tells the caller to stop the save; when SaveOnExceedMax is set,
                // an exceeded limit is only recorded in ExceedMax.
                if (!SaveOnExceedMax && ExceedMax)
                {
                    ControlsStyle.StatusBarStyle(PP, "لا يمكن حفظ الفاتورة لقد تجاوز هذا الزبون حده الأقصى", true, 20, 850, 60, 488, 2000, false, null, true);
                    return true;
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Skips the tick while a previous run is still busy, so auto-save runs never overlap.
        /// </summary>
        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!worker.IsBusy)
                worker.RunWorkerAsync();
        }
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Writes the current invoice id to a file in the working directory before anything
            // else, then stops the timer so no further ticks queue up.
            File.WriteAllText("InvSave.txt", invoice.InvoiceId.ToString() ?? "");
            timerss.Stop();
            GlobalVars.idParameter = SelveLor.Classes.Invoices.getnext(invoice.InvoiceId.ToString());
            // An empty next id ends auto-save by clearing GlobalVars.AutoSave; otherwise the form
            // tears down its panels and opens the next invoice.
            if (!String.IsNullOrWhiteSpace(GlobalVars.idParameter))
            {
                // DoWork runs off the UI thread, so the item panels are disposed through a
                // synchronous Invoke on the form's control.
                PP.Invoke((Action)(() =>
                {
                    for (int i = 0; i < PAll.Controls.Count; i++)
                        PAll.Controls[i].Dispose();
                }));
                // The tab switch is posted asynchronously to the home form, so the worker does not
                // wait for the new tab to load.
                StartForm.myHome.BeginInvoke((Action)(() =>
                {
                    StartForm.myHome.TabMethod("replace", "InvoicesEdit", Functions.getLangStr("InvoiceEdit", ""));
                }));
            }
            else
                GlobalVars.AutoSave = false;
        }
        /// <summary>
        /// Loads cost lines that have no connection, lets Invoices.putConnectionOn assign them to
        /// this invoice and store, and only then writes each one. All three steps share
        /// MySQLClass.cmd1.
        /// </summary>
        public void PutConnectionOnZero(Invoices invoice, long storeId)
        {
            List<CostsDet> costsdetlist = CostsDet.hasNoConnection(SelveLor.Classes.Database.MySQLClass.cmd1);

            SelveLor.Classes.Invoices.putConnectionOn(costsdetlist, invoice, storeId, SelveLor.Classes.Database.MySQLClass.cmd1, true);
            // InsertMe, as set on each line, decides between inserting a new row and updating an
            // existing one.
            foreach (CostsDet cd in costsdetlist)
            {
                if (cd.InsertMe)
                {
                    cd.insert(SelveLor.Classes.Database.MySQLClass.cmd1);
                }
                else
                    cd.update(SelveLor.Classes.Database.MySQLClass.cmd1);
            }
        }
        /// <summary>
        /// EnableRounding must start with "Y", and its second '|' field gives the number of
        /// decimals; a missing or non-numeric field leaves 0, and the method then does nothing.
        /// </summary>
        public void Rounding()
        {
            if (EnableRounding.StartsWith("Y"))
            {
                int divisable = 0;
                try
                {
                    divisable = int.Parse(EnableRounding.Split('|')[1]);
                }
                catch
                {

                }
                if (divisable == 0)
                    return;
                Double x = Math.Abs(order.OrderDetailList.Sum(it => it.Quantity * it.Price));
                double dx = 0;
                // A setting ending in "-" always rounds down to the nearest half; e.g. x = 12.73
                // gives floor(25.46)/2 = 12.5 and dx = 0.23.
                if (EnableRounding.EndsWith("-"))
                {
                    double ax = (Math.Floor(x * 2) / 2.0);
                    dx = double.Parse((x - ax).ToString("0.00"));
                }
                else
                    dx = double.Parse((x - Math.Round(x, divisable)).ToString("0.00"));

                // A non-zero difference is written into the discount box as the discount value,
                // with the discount type chosen through cbox_Discounts.
                if (dx != 0)
                {
                    if (x != 0)
                        cbox_Discounts.SelectedIndex = 1;
                    else
                        cbox_Discounts.SelectedIndex = 0;
                    txt_DiscountValue.Text = dx.ToString("0.00");
                }
            }
        }
        /// <summary>
        /// Returns true unless the dialog's act2 handler runs; when the "Touch-Order-Payments"
        /// option is not "Y", no dialog is shown and the result is true.
        /// </summary>
        public bool GetPayment()
        {
            bool res = true;
            if (SelveLor.Classes.Database.SystemOptions.GetVal("Touch-Order-Payments").Equals("Y"))
            {

                // Handler given the dialog's TextBox; it finds the sibling message label and entry
                // box and shows the entered amount minus the order total.
                EventHandler act1 = (snd, evn) =>
                {
                    Label l1 = (((TextBox)snd).Parent.Controls["lbl_Messages"] as Label);
                    TextBox txt_ItemStr = (TextBox)((TextBox)snd).Parent.Controls["txt_ItemStr"];

                    double SumAsRequired = 0.0;
                    double.TryParse(txt_ItemStr.Text, out SumAsRequired);
                    if (SumAsRequired == 0)
                        l1.Text = "المبلغ المرجع 0";
                    else
                    {
                        SumAsRequired -= double.Parse(txt_totalAmount.Text);
                        l1.Text = "المبلغ المرجع " + SumAsRequired;
                    }
                };

                // Captured by the closure, so firing this handler makes the method return false
                // after the dialog closes.
                EventHandler act2 = (snd, evn) =>
                {
                    res = false;

                };

                string SumReceived = ScreenMessages.GetValue("الدفعة", "المبلغ المرجع 0", act1, act2, true, true, true);
                double sumr = 0.0;
                double.TryParse(SumReceived, out sumr);
                // Stores "received|change" on the report button's Tag; e.g. 100 received against a
                // total of 85 gives "100|15". A zero or unparsable amount leaves the Tag
                // unchanged.
                if (sumr != 0)
                {
                    string comRes = sumr + "|";
                    sumr -= double.Parse(txt_totalAmount.Text);
                    comRes += sumr;
                    InvoiceReport.Tag = comRes;
                }

            }
            return res;
        }
        public void innerPanelCleared(int totVisable)
        {
            // 232 equals eight 29-pixel inner rows, the same offset at which the inner scroll
            // handlers place a new row.
            pPos -= 232;
            bigOnes--;
            // New main item panels are added only when the visible count is one or two short of
            // numOfItems, and currPos is set to match before showItems recalculates visibility.
            if (totVisable == numOfItems - 2)
            {
                currPos = numOfItems * LineHeight - 290;
                PAll.Controls.Add(OrderFunction.CreateMainItem.CreateMainItemNew(this));
                PAll.Controls.Add(OrderFunction.CreateMainItem.CreateMainItemNew(this));
            }
            else if (totVisable == numOfItems - 1)
            {
                currPos = (numOfItems * LineHeight) - 232;
                PAll.Controls.Add(OrderFunction.CreateMainItem.CreateMainItemNew(this));
            }
            showItems();
        }
        /// <summary>
        /// Serial, shoe, store and shoe-quantity panels are taken out of PAll first, because the
        /// loop below parses a pPos label on every child that is left, with no check.
        /// </summary>
        public void showItems()
        {
            if (comboBox1.SelectedIndex == 0)
                RemovePSerail();
            else
                RemovePSerail1();
            RemovePShoes();
            PAll.Controls.Remove(P_ItemsStores);
            PAll.Controls.Remove(P_ShoesQuantity);
            foreach (Control c in PAll.Controls)
            {
                // A panel is visible only when its pPos lies in the inclusive range startPos to
                // endPos.
                if (int.Parse(c.Controls["pPos"].Text) < startPos ||
                            int.Parse(c.Controls["pPos"].Text) > endPos)
                    c.Visible = false;
                else
                {
                    c.Visible = true;
                }
            }
        }
        /// <summary>
        /// Moves every child of PAll one LineHeight, including panels that are currently hidden.
        /// </summary>
        public void shiftUp()
        {
            foreach (Control c in PAll.Controls)
                c.Top = c.Top - LineHeight;
        }
        public void shiftDown()
        {
            foreach (Control c in PAll.Controls)
                c.Top = c.Top + LineHeight;
        }
        /// <summary>
        /// Scrolls an inner list back by one row; nothing happens while the list has ten or fewer
        /// children (no window yet) or while the first visible row is already index 4.
        /// </summary>
        public void innerScrollUp(object sender, EventArgs e)
        {
            Control c = (Control)sender;
            if (c.Parent.Controls.Count > 10 && c.Parent.Controls["innerIndexToShowLabel"].Text != "4")
            {
                innerShiftDown((Panel)c.Parent);
                // e.g. with the first visible row at index 6, row 12 is hidden, the first visible
                // index becomes 5, and row 5 is shown above the shifted rows.
                c.Parent.Controls[int.Parse(c.Parent.Controls["innerIndexToShowLabel"].Text) + 6].Visible = false;
                c.Parent.Controls["innerIndexToShowLabel"].Text = (int.Parse(c.Parent.Controls["innerIndexToShowLabel"].Text) - 1).ToString();
                c.Parent.Controls[int.Parse(c.Parent.Controls["innerIndexToShowLabel"].Text)].Visible = true;
            }
        }
        /// <summary>
        /// Adds or reveals one inner row. Up to ten children, each call appends a visible row;
        /// after that, the seven-row window slides down.
        /// </summary>
        public void innerScrollDown(object sender, EventArgs e)
        {
            Control c = (Control)sender;
            if (c.Parent.Controls.Count <= 10)
            {
                // The header is taken from a new innerLabels instance and moved into this panel
                // before the first row is added.
                if (c.Parent.Controls.Count == 3)
                {
                    Control c2 = (new innerLabels()).Controls[0];
                    c2.Location = new Point(0, 0);
                    c.Parent.Controls.Add(c2);
                }
                InnerItemPanel inip = new InnerItemPanel(this);
                // Rows go 29 pixels apart below the header; e.g. with the header present, Count 4
                // places the first row at y = 29 and it is numbered 1 once added.
                inip.Location = new Point(0, (c.Parent.Controls.Count - 3) * 29);
                c.Parent.Controls.Add(inip);
                // The row gets the parent item's LNumber and its own position, counting from 1,
                // which is why 4 is subtracted after the row is added.
                inip.changeNumber(int.Parse(c.Parent.Parent.Controls["LNumber"].Text), c.Parent.Controls.Count - 4);
            }
            else
            {
                // A new row is created only when the last existing row is the last visible one; it
                // is placed at y = 232, just below the window, before the shift brings it to y =
                // 203.
                if (c.Parent.Controls.Count == int.Parse(c.Parent.Controls["innerIndexToShowLabel"].Text) + 7)
                {
                    InnerItemPanel inip = new InnerItemPanel(this);
                    inip.Location = new Point(0, 232);
                    c.Parent.Controls.Add(inip);
                    inip.changeNumber(int.Parse(c.Parent.Parent.Controls["LNumber"].Text), c.Parent.Controls.Count - 4);
                }
                innerShiftUp((Panel)c.Parent);
                c.Parent.Controls[int.Parse(c.Parent.Controls["innerIndexToShowLabel"].Text)].Visible = false;
                c.Parent.Controls["innerIndexToShowLabel"].Text = (int.Parse(c.Parent.Controls["innerIndexToShowLabel"].Text) + 1).ToString();
                c.Parent.Controls[int.Parse(c.Parent.Controls["innerIndexToShowLabel"].Text) + 6].Visible = true;
            }
        }
        /// <summary>
        /// Right-click scrolls the inner list forward until the last row with an item id is
        /// reached; ScrollClickReturn stays true during these calls and is reset on any button.
        /// </summary>
        public void innerScrollMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ScrollClickReturn = true;
                Control c = (Control)sender;
                Panel P = (Panel)c.Parent;
                string s = "0";
                // Walks back from the last child; s keeps the LNumber of the last row whose
                // LItemId is filled, or of the first child if none is.
                for (int i = P.Controls.Count - 1; i >= 0; i--)
                {
                    s = P.Controls[i].Controls.Find("LNumber", true)[0].Text;
                    if (!String.IsNullOrWhiteSpace(P.Controls[i].Controls.Find("LItemId", true)[0].Text))
                    {
                        break;
                    }
                }
                // sf counts the children before the first visible one.
                int sf = 0;
                foreach (Control c1 in P.Controls)
                {
                    if (c1.Visible)
                        break;
                    sf++;
                }
                if (!string.IsNullOrWhiteSpace(s))
                {
                    // The row number is taken after the first dot; e.g. "3.9" with sf = 2 runs
                    // innerScrollDown seven times (i = 2 through 8).
                    int idee = int.Parse(s.Split('.')[1]);
                    for (int i = sf; i <= idee - 1; i++)
                    {
                        innerScrollDown(sender, null);
                    }
                }
            }
            ScrollClickReturn = false;
        }
        /// <summary>
        /// Same window logic as innerScrollUp, but only InnerItemPanelCollection rows are shifted.
        /// </summary>
        public void innerScrollUpCollection(object sender, EventArgs e)
        {
            Control c = (Control)sender;
            if (c.Parent.Controls.Count > 10 && c.Parent.Controls["innerIndexToShowLabel"].Text != "4")
            {
                innerShiftDownCollection((Panel)c.Parent);
                c.Parent.Controls[int.Parse(c.Parent.Controls["innerIndexToShowLabel"].Text) + 6].Visible = false;
                c.Parent.Controls["innerIndexToShowLabel"].Text = (int.Parse(c.Parent.Controls["innerIndexToShowLabel"].Text) - 1).ToString();
                c.Parent.Controls[int.Parse(c.Parent.Controls["innerIndexToShowLabel"].Text)].Visible = true;
            }
        }
        public void innerScrollDownCollection(object sender, EventArgs e)
        {
            downscrollcollection(sender);
        }
        /// <summary>
        /// Collection version of innerScrollDown that also returns the row it created, or null when
        /// it only scrolled or was blocked.
        /// </summary>
        public InnerItemPanelCollection downscrollcollection(object sender)
        {
            bool innerScrollerEnable = true;
            Control c = (Control)sender;
            // A parent Tag of "0" disables the new rows and blocks scrolling once the window is
            // full; Tag must be non-null here.
            if (c.Parent.Tag.ToString().Equals("0"))
                innerScrollerEnable = false;

            // While the list is still growing, a row is always added, even when scrolling is
            // disabled, and is enabled or disabled to match.
            if (c.Parent.Controls.Count <= 10)
            {
                InnerItemPanelCollection inip;
                if (c.Parent.Controls.Count == 3)
                {
                    Control c2 = (new innerLabelsOfCollection()).Controls[0];
                    c2.Location = new Point(0, 0);
                    c.Parent.Controls.Add(c2);
                }
                {
                    inip = new InnerItemPanelCollection(this);
                    inip.Location = new Point(0, (c.Parent.Controls.Count - 3) * 29);
                    c.Parent.Controls.Add(inip);
                    inip.changeNumber(int.Parse(c.Parent.Parent.Controls["LNumber"].Text), c.Parent.Controls.Count - 4);
                    inip.enable(innerScrollerEnable);
                }
                return inip;
            }
            else
            {
                // With scrolling disabled and more than ten children, the list is left as it is.
                if (!innerScrollerEnable)
                    return null;


                else
                {
                    InnerItemPanelCollection inip = null;
                    if (c.Parent.Controls.Count == int.Parse(c.Parent.Controls["innerIndexToShowLabel"].Text) + 7)
                    {
                        inip = new InnerItemPanelCollection(this);
                        inip.Location = new Point(0, 232);
                        c.Parent.Controls.Add(inip);
                        inip.changeNumber(int.Parse(c.Parent.Parent.Controls["LNumber"].Text), c.Parent.Controls.Count - 4);
                    }
                    innerShiftUpCollection((Panel)c.Parent);
                    c.Parent.Controls[int.Parse(c.Parent.Controls["innerIndexToShowLabel"].Text)].Visible = false;
                    c.Parent.Controls["innerIndexToShowLabel"].Text = (int.Parse(c.Parent.Controls["innerIndexToShowLabel"].Text) + 1).ToString();
                    c.Parent.Controls[int.Parse(c.Parent.Controls["innerIndexToShowLabel"].Text) + 6].Visible = true;
                    if (inip != null)
                        inip.enable(innerScrollerEnable);
                    // Null here means the window moved over rows that already existed.
                    return inip;
                }
            }
        }
        /// <summary>
        /// Hands the form's current invoice, order, combo box and invoice flag to inner panels
        /// through out parameters.
        /// </summary>
        public void GetParameterToInnerPanel(out Invoices invoice, out SelveLor.Classes.Orders order, out ComboBox comboBox, out bool isinvoice)
        {
            invoice = this.invoice;
            order = this.order;
            comboBox = comboBox1;
            isinvoice = this.isInvoice;
        }
        /// <summary>
        /// Only InnerItemPanel rows move; the header and other children keep their position.
        /// </summary>
        public static void innerShiftUp(Panel innerPanel)
        {
            foreach (Control c in innerPanel.Controls)
                if (c is InnerItemPanel)
                    c.Top -= 29;
        }
        public static void innerShiftUpCollection(Panel innerPanel)
        {
            foreach (Control c in innerPanel.Controls)
                if (c is InnerItemPanelCollection)
                    c.Top -= 29;
        }
        public void innerShiftDownCollection(Panel innerPanel)
        {
            foreach (Control c in innerPanel.Controls)
                if (c is InnerItemPanelCollection)
                    c.Top += 29;
        }
        public static void innerShiftDown(Panel innerPanel)
        {
            foreach (Control c in innerPanel.Controls)
                if (c is InnerItemPanel)
                    c.Top += 29;
        }
        /// <summary>
        /// Owner-draw handler that right-aligns each entry and shows its full text as a tooltip
        /// under the selected entry; drawing errors are swallowed.
        /// </summary>
        public void comboBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                if (!toolTip1.Active)
                    toolTip1.Active = true;
                ComboBox cbx = (ComboBox)sender;

                // Index -1 is drawn for an empty selection, so the tooltip is hidden and turned
                // off instead.
                if (e.Index < 0)
                {
                    toolTip1.Hide(cbx);
                    toolTip1.Active = false;
                    return;
                }
                string strText = cbx.GetItemText(cbx.Items[e.Index]);
                e.DrawBackground();
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Far;
                using (SolidBrush br = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(strText, e.Font, br, e.Bounds, sf);
                }
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected) toolTip1.Show(strText, cbx, e.Bounds.Right, e.Bounds.Bottom);
                e.DrawFocusRectangle();
            }
            catch { }
        }
        /// <summary>
        /// Turns the tooltip off when the list closes; DrawItem turns it back on the next time it
        /// draws.
        /// </summary>
        public void comboBox1_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox cbx = (ComboBox)sender;
            toolTip1.Hide(cbx);
            toolTip1.Active = false;
        }
        /// <summary>
        /// A green LItemType with a 3D LNumber border marks a selected panel. Panels with an empty
        /// itemType can only be deselected.
        /// </summary>
        public void mainItemSelect(Panel p, bool useNextVal = false, bool val = false)
        {
            Control LItemType = p.Controls["LItemType"];
            Label LNumber = ((Label)p.Controls["LNumber"]);
            Control itemType = p.Controls["itemType"];
            // Without useNextVal the call toggles the panel's selection.
            if (LItemType.BackColor == Color.Green)
            {
                LNumber.BorderStyle = BorderStyle.None;
                LItemType.BackColor = Color.Transparent;
            }
            else if (itemType.Text != "")
            {
                LItemType.BackColor = Color.Green;
                LNumber.BorderStyle = BorderStyle.Fixed3D;
            }
            if (itemType.Text != "")
            {
                // With useNextVal the later block overrides the toggle and forces the state to
                // val; e.g. a selected panel with val true is cleared above and selected again
                // here.
                if (useNextVal & val)
                {
                    LItemType.BackColor = Color.Green;
                    LNumber.BorderStyle = BorderStyle.Fixed3D;
                }
                else if (useNextVal)
                {
                    LNumber.BorderStyle = BorderStyle.None;
                    LItemType.BackColor = Color.Transparent;
                }
            }
        }
        /// <summary>
        /// Sets the alternating background by LNumber parity unless a state color must be kept.
        /// </summary>
        public void doColor(Panel p, bool evenGreen = false)
        {
            // A red or orange panel keeps its color once when PreventBackColor is set, and the
            // flag is used up.
            if (PreventBackColor && (p.BackColor == Color.Red || p.BackColor == Color.Orange))
            {
                PreventBackColor = false;
            }
            else if (p.BackColor == Color.LightGray)
            {
                // LightGray marks a panel disabled by disableMainItem, which is never restyled
                // here.
                return;
            }
            else if (!evenGreen && p.BackColor == Color.ForestGreen)
            {
                return;
            }
            else
            {
                var barcodeCtrl = p.Controls["T1"];
                if (barcodeCtrl != null)
                {
                    // When a T1 control exists and its background is WhiteSmoke, the panel is not
                    // restyled.
                    if (barcodeCtrl.BackColor != Color.WhiteSmoke)
                        if (int.Parse(p.Controls["LNumber"].Text) % 2 == 1)
                        {
                            ControlsStyle.PanelBackground(p, 0, 4);
                        }
                        else
                        {
                            ControlsStyle.PanelBackground(p, 9, 4);
                        }
                }
                else
                {
                    if (int.Parse(p.Controls["LNumber"].Text) % 2 == 1)
                    {
                        ControlsStyle.PanelBackground(p, 0, 4);
                    }
                    else
                    {
                        ControlsStyle.PanelBackground(p, 9, 4);
                    }
                }
            }
        }
        /// <summary>
        /// Resets a main item panel for reuse; clearing its inner panels calls back into
        /// innerPanelCleared.
        /// </summary>
        public void clearItemPanel(Panel p)
        {
            focusPanel(p, false);
            if (p.Controls["pbImage"] != null)
                p.Controls["pbImage"].Visible = false;
            if (p.Controls["T1"] != null)
                p.Controls["T1"].Text = "0.0";
            // Only TextBox children are emptied; other controls keep their text.
            foreach (Control t in p.Controls)
                if (t is TextBox)
                    t.Text = "";
                else if (t is InnerPanel && t != null)
                    ((InnerPanel)t).clearInnerPanel(innerPanelCleared);
        }
        /// <summary>
        /// Locks a main item panel while leaving LNumber enabled so its context menu stays
        /// reachable.
        /// </summary>
        public void disableMainItem(Panel p, string userName = "")
        {
            foreach (Control c in p.Controls)
                if (c.Name != "LNumber")
                    c.Enabled = false;
            var ctrl = p.Controls["LNumber"];
            var cms = ctrl.ContextMenuStrip;
            cms.ShowCheckMargin = false;
            // A panel that is already LightGray returns here, so the menu is pruned only once.
            if (p.BackColor.Equals(Color.LightGray))
                return;
            p.BackColor = Color.LightGray;
            List<ToolStripMenuItem> l = new List<ToolStripMenuItem>();
            // An item is removed when its text is one of the listed actions or equals the combined
            // colour-and-number report entry; every other item stays.
            foreach (ToolStripMenuItem plu in cms.Items)
                if (!(plu.Text != "طباعة الكفالة" && plu.Text != "تقرير الوان" && plu.Text != "تقرير نمر" &&
                    !plu.Text.Equals(Global.Functions.getLangStr("DeleteAll")) &&
                    !plu.Text.Equals(Global.Functions.getLangStr("Delete")) &&
                    !plu.Text.Equals(Global.Functions.getLangStr("Ready")) &&
                    !plu.Text.Equals(Global.Functions.getLangStr("PartialReady")) &&
                    !plu.Text.Equals(Global.Functions.getLangStr("NotReady")) &&
                    !plu.Text.Equals(Global.Functions.getLangStr("NotChecked")) &&
                    !plu.Text.Equals(Global.Functions.getLangStr("SelectMoveOrCopy")) &&
                    !plu.Text.Equals(Global.Functions.getLangStr("KeepSubAluminium")) &&
                    !plu.Text.Equals(Global.Functions.getLangStr("PrintBySimilarItems")) &&
                    !plu.Text.Equals(Global.Functions.getLangStr("TotalWeight")) &&
                    !plu.Text.Equals("تقارير سيريالات") &&
                    !plu.Text.Equals("تعريف الوان")) || plu.Text == "تقرير الوان ونمر")
                    l.Add(plu);
            // Items are collected first and removed afterwards, because changing cms.Items while
            // enumerating it would throw.
            foreach (ToolStripItem plu in l)
                cms.Items.Remove(plu);
            // The related-account entry is added only when a user name is given and the last menu
            // item is not already such an entry.
            if (!userName.Equals("") && !cms.Items[cms.Items.Count - 1].Text.StartsWith(Global.Functions.getLangStr("RelatedtoAccount")))
                cms.Items.Add(Global.Functions.getLangStr("RelatedtoAccount") + ": " + userName);
        }
        #endregion
    }
}
