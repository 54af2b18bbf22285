/*
 * Each instance is one line of a hand-entered order: item text, hidden item id, barcode, quantity
 * (T1), unit price (T2), line total (Ttot) and read-only one-decimal previews of price and total.
 * The owning form fills a row through the fillData overloads, and renumbers and recolours it
 * through changeNumber and doColor. Editing the quantity or price runs calculate, which recomputes
 * the line total, writes the sum of all sibling rows into the grandparent's T3 and checks stock
 * against the current invoice. The shouldret flag stops each TextChanged handler while values are
 * written from code. changeNumber must run before anything that parses LNumber or uses asearch.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Orders
{
    public partial class InnerItemPanelCollection : UserControl
    {
        /// <summary>
        /// Private copy of the source line. Its Price is stored already divided by currval, and the
        /// numeric fillData overloads use it to share out a price.
        /// </summary>
        private ItemsGathering gth = new ItemsGathering();
        private A_Searcher asearch;
        private OrdersByHandExperiment form;
        /// <summary>
        /// Re-entrancy guard: while true, the event handlers and the public recalculation methods
        /// return at once, so writing T1/T2/Ttot from code does not set off calculate.
        /// </summary>
        private bool shouldret = false;

        public InnerItemPanelCollection(OrdersByHandExperiment form)
        {
            InitializeComponent();
            this.form = form;
        }

        /// <summary>
        /// Sets the unit price to gth.Price * currval * TotPrice / dd, because the two gth.Quantity
        /// factors cancel; a zero dd or zero stored quantity leaves the row unchanged.
        /// </summary>
        public void fillDataG(double dd, double TotPrice, double currval)
        {
            if (shouldret)
                return;
            if (dd == 0 || gth.Quantity == 0)
                return;

            shouldret = true;
            // Example: Quantity 5, Price 10, dd 200, currval 1, TotPrice 50 gives 5*10/200*50/5 =
            // 2.5.
            T2.Text = (gth.Quantity * gth.Price / (dd / currval) * TotPrice / gth.Quantity).ToString();
            // Prefixing "0" lets an empty box parse as 0.
            Ttot.Text = (double.Parse("0" + T1.Text) * double.Parse("0" + T2.Text)).ToString();
            T2Preview.Text = double.Parse("0" + T2.Text).ToString("0.0");
            TotPreview.Text = double.Parse("0" + Ttot.Text).ToString("0.0");
            shouldret = false;
        }

        /// <summary>
        /// Same price share as fillDataG, written directly: gth.Price * TotPrice * currval /
        /// TotalQuant. Example: Price 10, TotPrice 50, TotalQuant 200, currval 1 gives 2.5.
        /// </summary>
        public void fillData(double TotalQuant, double TotPrice, double currval)
        {
            if (shouldret)
                return;
            if (TotalQuant == 0 || gth.Quantity == 0)
                return;

            shouldret = true;
            T2.Text = (gth.Price * TotPrice / (TotalQuant / currval)).ToString();
            Ttot.Text = (double.Parse("0" + T1.Text) * double.Parse("0" + T2.Text)).ToString();
            T2Preview.Text = double.Parse("0" + T2.Text).ToString("0.0");
            TotPreview.Text = double.Parse("0" + Ttot.Text).ToString("0.0");
            shouldret = false;
        }

        public void fillData(ItemsGathering gth, bool stop, double currval)
        {
            // While filling, shouldret follows the caller's stop flag. On exit it is cleared, so
            // the row's own events run again afterwards.
            shouldret = stop;
            this.gth.RefItemId = gth.RefItemId;
            this.gth.theItemId = gth.theItemId;
            this.gth.Quantity = gth.Quantity;
            // Stored price is converted by currval here, so later uses of gth.Price are already in
            // the converted unit.
            this.gth.Price = gth.Price / currval;
            Classes.Items item = Classes.Items.retreiveItem(gth.theItemId, Classes.Database.MySQLClass.cmd1);
            itemstring.Text = item.ItemString;
            LItemId.Text = item.ItemId;
            // Only the part of the stored barcode before the SEP separator is shown.
            lblBarCode.Text = item.Barcode.Split(Welcome.Globals.GlobalVars.SEP)[0];
            // Quantity is shown as its absolute value, so a negative stored quantity appears
            // positive and the total below is positive too.
            T1.Text = Math.Abs(gth.Quantity).ToString();
            T2.Text = (gth.Price / currval).ToString();
            Ttot.Text = (Math.Abs(gth.Quantity) * (gth.Price / currval)).ToString();
            T2Preview.Text = double.Parse("0" + T2.Text).ToString("0.0");
            TotPreview.Text = double.Parse("0" + Ttot.Text).ToString("0.0");
            // cal is false, so the Ttot just written is kept; calculate only refreshes the T3 sum
            // and the stock check. With stop true, the doColor call inside it returns early.
            calculate(false);
            shouldret = false;
        }

        /// <summary>
        /// Unlike the overload above, the guard is not raised. If shouldret is clear, setting
        /// LItemId, T1 and T2 fires their handlers. The T2 change then reruns calculate with the
        /// new price, and that fills Ttot before the previews read it.
        /// </summary>
        public void fillData(ItemsGathering gth, double currval)
        {
            this.gth.RefItemId = gth.RefItemId;
            this.gth.theItemId = gth.theItemId;
            this.gth.Quantity = gth.Quantity;
            this.gth.Price = gth.Price / currval;
            Classes.Items item = Classes.Items.retreiveItem(gth.theItemId, Classes.Database.MySQLClass.cmd1);
            itemstring.Text = item.ItemString;
            LItemId.Text = item.ItemId;
            lblBarCode.Text = item.Barcode.Split(Welcome.Globals.GlobalVars.SEP)[0];
            T1.Text = Math.Abs(gth.Quantity).ToString();
            T2.Text = (gth.Price / currval).ToString();
            T2Preview.Text = double.Parse("0" + T2.Text).ToString("0.0");
            TotPreview.Text = double.Parse("0" + Ttot.Text).ToString("0.0");
        }

        public void enable(bool enable)
        {
            itemstring.Enabled = enable;
            T1.Enabled = enable;
            T2.Enabled = enable;
            // Also resets the colour that calculate's stock check may have left on T1.
            itemstring.BackColor = T1.BackColor = T2.BackColor = Color.White;
        }

        public void visible(bool vis)
        {
            itemstring.Visible = vis;
            T1.Visible = vis;
            T2.Visible = vis;
            lblBarCode.Visible = vis;
            LNumber.Visible = vis;
            Ttot.Visible = vis;
        }

        /// <summary>
        /// Every TextBox is emptied, including Ttot and both previews. The labels (item id,
        /// barcode, line number) keep their text.
        /// </summary>
        public void clearFields()
        {
            foreach (Control control in PP.Controls)
                if (control is TextBox)
                    control.Text = "";
        }

        public void doColor()
        {
            if (shouldret)
                return;
            // These three colours on LNumber are kept as markers; only other colours are replaced
            // by the alternating scheme.
            if (((LNumber.BackColor == System.Drawing.Color.Magenta)
                || (LNumber.BackColor == System.Drawing.Color.Green))
                || (LNumber.BackColor == System.Drawing.Color.Red))
                return;
            // Expects LNumber in the "page.line" form written by changeNumber. The designer
            // default "1" has no dot. Even lines get style 9, odd lines style 0.
            if (int.Parse(LNumber.Text.Split('.')[1]) % 2 == 0)
            {
                LNumber.BackColor = Color.FromArgb(52, 152, 219);
                ControlsStyle.PanelBackground(PP, 9, 4);
            }
            else
            {
                ControlsStyle.PanelBackground(PP, 0, 4);
                LNumber.BackColor = Color.FromArgb(0, 119, 142);
            }
        }

        public void changeNumber(int pNum, int num)
        {
            if (shouldret)
                return;

            LNumber.Text = pNum.ToString() + "." + num.ToString();
            doColor();

            // change the searcher
            string item = "";
            foreach (System.Windows.Forms.Control control in Parent.Parent.Controls)
                if (control.Name == "itemId")
                    item = control.Text;
            // A new searcher is built over itemstring, LItemId, lblBarCode and T1 on every
            // renumbering and replaces the one held in asearch, which changeSearcher later
            // modifies.
            asearch = new A_Searcher(this, Parent, itemstring, LItemId, lblBarCode, T1, "ItemBarCodeStore",
                 4, 4, 0, false, false, true);
        }

        // returns the total of the innerPanelItems : Price * quantity
        public double getTot()
        {
            if (Ttot.Text == "")
                return 0;
            return double.Parse(Ttot.Text);
        }

        public OrdersDet getOrderDet()
        {
            if (LItemId.Text == "" || T1.Text == "")
                return null;

            // Status is always "B". Quantity and price come straight from the T1 and T2 text.
            OrdersDet od = new OrdersDet();
            od.theItemId = LItemId.Text;
            od.Status = "B";
            od.Quantity = double.Parse(T1.Text);
            od.Price = double.Parse(T2.Text);
            return od;
        }

        // Calculate Price * Quant in Ttot
        // sets also the T3 in the form (Tot Bill Price)
        private void calculate(bool cal = true)
        {
            // Recolouring happens before the blank-field check, so it runs even when no total can
            // be computed.
            doColor();
            if (string.IsNullOrWhiteSpace(T1.Text) || string.IsNullOrWhiteSpace(T2.Text)
                || string.IsNullOrWhiteSpace(LItemId.Text))
                return;

            if (cal)
            {
                if (!double.TryParse(T1.Text, out var q) || !double.TryParse(T2.Text, out var p))
                    return;
                Ttot.Text = (q * p).ToString();
            }
            // The sum covers every InnerItemPanelCollection in the same parent, this row included,
            // using each row's current Ttot text.
            double sum = 0;
            Control ctrl = null;
            bool enabledWasFalse = false;

            foreach (Control control in Parent.Controls)
                if (control is InnerItemPanelCollection)
                    sum += ((InnerItemPanelCollection)control).getTot();
            try
            {
                // If the grandparent has no control named T3, ctrl stays null; the resulting
                // exception is swallowed and the finally block skips the restore.
                ctrl = Parent.Parent.Controls["T3"];
                // Holds T3's original Enabled state despite its name. T3 is enabled only while its
                // text is written, then set back.
                enabledWasFalse = ctrl.Enabled;
                ctrl.Enabled = true;
                ctrl.Text = sum.ToString();
            }
            catch (Exception ex)
            {
                // maybe we wanted to set t3 somewhere without the parents structure
            }
            finally
            {
                if (ctrl != null)
                    ctrl.Enabled = enabledWasFalse;
            }
            if (form.UserNegativeAmount != "T")
            {
                if (form != null)
                {
                    Invoices invoice;
                    ComboBox orderType;
                    bool sup;
                    Classes.Orders order;

                    form.GetParameterToInnerPanel(out invoice, out order, out orderType, out sup);

                    OrdersDet od = getOrderDet();
                    if (od != null)
                    {
                        Classes.Items item = Classes.Items.retreiveItem(od.theItemId, Classes.Database.MySQLClass.cmd1);
                        // Stock is checked only for order types whose index is at least 1 and not
                        // 4. The count excludes the current invoice, or uses id 0 when there is
                        // none.
                        if (orderType.SelectedIndex >= 1 && orderType.SelectedIndex != 4) // not buying, not return
                        {
                            if (od.Quantity > item.getItemCountWithout(invoice == null ? 0 : invoice.InvoiceId))
                            {
                                T1.BackColor = Color.WhiteSmoke;
                                Controls["PP"].BackColor = Color.Red;
                                // The status-bar message appears only when the form reports sup as
                                // true; the red panel is set either way.
                                if (sup)
                                {
                                    ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("OrderCauseZero", ""), true, 20, 850, 60, 488, 2000);
                                }
                            }
                        }
                    }
                }
            }
            T2Preview.Text = double.Parse("0" + T2.Text).ToString("0.0");
            TotPreview.Text = double.Parse("0" + Ttot.Text).ToString("0.0");
        }

        private void T1_TextChanged(object sender, EventArgs e)
        {
            if (shouldret)
                return;
            calculate(true);
        }

        /// <summary>
        /// Requires asearch to have been created by changeNumber. A missing itemId control leaves
        /// the filter as ItemParent=''. The value is escaped for MySQL before going into the
        /// clause.
        /// </summary>
        public void changeSearcher()
        {
            string item = "";
            try { item = Parent.Parent.Controls["itemId"].Text; } catch { }
            asearch.otherSearchOptions = " and ItemParent='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(item) + "' ";
        }

        private void LItemId_TextChanged(object sender, EventArgs e)
        {
            if (shouldret)
                return;

            // Looks up the item whose id the searcher placed in LItemId and copies its type's two
            // tags onto T1 and T2; an unknown id changes nothing.
            Classes.Items item = Classes.Items.retreiveItem(LItemId.Text, Classes.Database.MySQLClass.cmd1);
            if (item == null)
                return;
            ItemsTypes type = ItemsTypes.retreiveItemsType(item.ItemType);
            T1.Tag = type.Tag1;
            T2.Tag = type.Tag2;
            doColor();
        }

        private void T2_TextChanged(object sender, EventArgs e)
        {
            if (shouldret)
                return;
            // Resets the panel to its base colour for the line's parity, clearing a red stock
            // warning, then recalculates through the quantity handler.
            PP.BackColor = (int.Parse(LNumber.Text.Split('.')[1]) % 2 == 1 ? ControlsStyle.getColor(0, 0) : ControlsStyle.getColor(9, 0));
            T1_TextChanged(null, null);
        }

        private void T3_TextChanged(object sender, EventArgs e)
        {
            if (shouldret)
                return;
            PP.BackColor = (int.Parse(LNumber.Text.Split('.')[1]) % 2 == 1 ? ControlsStyle.getColor(0, 0) : ControlsStyle.getColor(9, 0));
            T1_TextChanged(null, null);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Bound to the item, quantity, price and total boxes. Enter is swallowed and turned into a
        /// Tab.
        /// </summary>
        private void itemType_KeyDown(object sender, KeyEventArgs e)
        {
            if (shouldret)
                return;
            PP.BackColor = (int.Parse(LNumber.Text.Split('.')[1]) % 2 == 1 ? ControlsStyle.getColor(0, 0) : ControlsStyle.getColor(9, 0));
            int pNum = int.Parse(Parent.Controls[0].Text) - 4;
            int lineNumber = int.Parse(LNumber.Text.Split('.')[1]);
            // 29 is the row height. Example: container height 500 and grandparent Top 20 give
            // (500-20-87)/29 = 13 rows.
            int lastNInPage = (Parent.Parent.Parent.Height - Parent.Parent.Top - 87) / 29;
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                if (T1.Focused && lineNumber - pNum - lastNInPage == 0)
                    form.innerScrollDown(this, null);
                SendKeys.Send("{TAB}");
            }
        }

        private void Ttot_TextChanged(object sender, EventArgs e)
        {
            if (shouldret)
                return;
            PP.BackColor = (int.Parse(LNumber.Text.Split('.')[1]) % 2 == 1 ? ControlsStyle.getColor(0, 0) : ControlsStyle.getColor(9, 0));
        }

        private void lblBarCode_Click(object sender, EventArgs e)
        {
            if (shouldret)
                return;
            if (LItemId.Text == "")
                return;
            // The info popup is looked up seven Parent levels above PP, so this depends on the
            // exact nesting of containers.
            Panel popup = (Panel)PP.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Controls["PItemInfo"];
            popup.Height = 100;
            // Adds the Top of the label, PP and six ancestors to get the label's position in the
            // popup's container, then centres the popup on it. Example: sum 300, popup 100, label
            // 20 gives 300-50+10 = 260.
            popup.Top = lblBarCode.Top + PP.Top + PP.Parent.Top + PP.Parent.Parent.Top + PP.Parent.Parent.Parent.Top + PP.Parent.Parent.Parent.Parent.Top + PP.Parent.Parent.Parent.Parent.Parent.Top + PP.Parent.Parent.Parent.Parent.Parent.Parent.Top - popup.Height / 2 + lblBarCode.Height / 2;
            popup.Left = lblBarCode.Left + PP.Left + PP.Parent.Left + PP.Parent.Parent.Left + PP.Parent.Parent.Parent.Left + PP.Parent.Parent.Parent.Parent.Left + PP.Parent.Parent.Parent.Parent.Parent.Left + PP.Parent.Parent.Parent.Parent.Parent.Parent.Left - popup.Width / 2 + lblBarCode.Width / 2;
            popup.BringToFront();
            popup.Visible = true;
            Classes.Items item = Classes.Items.retreiveItem(LItemId.Text, Classes.Database.MySQLClass.cmd1);
            popup.Controls["tbItemCost"].Text = item.ItemCost.ToString();
            // Stock count is asked for with invoice id 0, unlike the stock check in calculate,
            // which excludes the current invoice.
            popup.Controls["tbAmountAllWith"].Text = item.getItemCountWithout(0).ToString();
        }
    }
}
