/*
 * Handles the order side of a station form: item tiles for adding food, the food grid with grouped
 * rows and totals, payments, timed segments in their own grid, and switching between the screens
 * view and the invoice view. Tiles built by getLbl feed addToDGV, and TotFoods turns foods, time,
 * payments and discount into the remaining total shown in LTOTALCOSTS. Each time row carries a
 * status in the الحالة column: a letter (Y running, N ended, S stopped) followed by a segment
 * number. In both grids, 7-pixel black rows divide groups. Shared fields link the handlers:
 * DoProgress sets id for the table dialogs, a right click sets RowIndx1 for the time menu, and
 * r_color with selectedCount track the payment selection. Several handlers that change a grid end
 * by calling btn_Save_Click with AutoSave set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Orders;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using System.Linq;
namespace SelveLor.PlayStation
{
    public partial class PlayStationNew : Form
    {
        /// <summary>
        /// Builds one clickable label for an item tile and sets its behaviour from ItemType. Store
        /// items add a row to the order grid on mouse down, note items open the TWeight box over
        /// the tile, and any other type acts as a category that reloads the item panel through
        /// putItemsCat.
        /// </summary>
        private Label getLbl(Classes.Items item)
        {
            var newLblItem = new Label();
            newLblItem.Size = lblItem.Size;
            newLblItem.ForeColor = Color.White;
            // The Tag starts as the bare item id. For non-category items it is extended below into
            // id, name, price and prop1 separated by newlines, which the handlers split back
            // apart.
            newLblItem.Tag = item.ItemId;

            // A missing price for the current priceListId gives 0 instead of an exception. The
            // lookup is called a second time only when the first call returned a record.
            double price = ItemsPrices.retreiveItemsPrice(priceListId, item.ItemId) == null
                ? 0
                : ItemsPrices.retreiveItemsPrice(priceListId, item.ItemId).SellPrice; // Get the price of the item by price list.

            // Every type except c_cont shows name and price on two lines. c_cont tiles show only
            // the name, in the category font and size, so their Tag stays the plain id.
            if (item.ItemType != "c_cont")
            {
                TWeight.Visible = false;
                newLblItem.Text = item.ItemString + "\n" + price;
                newLblItem.Tag = newLblItem.Tag + "\n" + item.ItemString + "\n" + price + "\n" + item.prop1;
            }
            else
            {
                newLblItem.Font = ControlsStyle.coconFont[5];
                newLblItem.Text = item.ItemString;
                newLblItem.Size = lblCat.Size;
            }
            newLblItem.BackColor = ControlsStyle.getColor(0, 0);
            newLblItem.TextAlign = ContentAlignment.MiddleCenter;
            newLblItem.Cursor = Cursors.Hand;

            // Mouse down, not click, adds the item, with quantity 1 and prop1 passed as raf. The
            // four Tag fields are read back by index, so their order must match addToDGV's
            // parameters.
            if (item.ItemType.Equals("a_store") || item.ItemType.Equals("a_storePicture")) // adding the item directly.
            {
                newLblItem.MouseDown += (sender, e) =>
                {
                    TWeight.Visible = false;
                    addToDGV(newLblItem.Tag.ToString().Split('\n')[0],
                        newLblItem.Tag.ToString().Split('\n')[1],
                        newLblItem.Tag.ToString().Split('\n')[2],
                        1, newLblItem.Tag.ToString().Split('\n')[3]);
                };
                //add the image of the item.
                if (item.ItemType.Equals("a_storePicture"))
                {
                    // The picture is fetched from filesHost on HTTPPORT as
                    // items{DirPrefix}/{id}_0.png. If the URL cannot be built, the label keeps its
                    // text.
                    Uri uri;
                    if (Uri.TryCreate("http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/items" + Vars.DirPrefix + "/" +
                                       item.ItemId + "_0.png", UriKind.Absolute, out uri))
                    {
                        var request = WebRequest.Create(uri);
                        try
                        {
                            using (var response = request.GetResponse())
                            {
                                using (var stream = response.GetResponseStream())
                                {
                                    // The image is scaled to the label's current size. The text is
                                    // cleared only after download and decoding succeed; any
                                    // failure is swallowed and the tile falls back to name and
                                    // price.
                                    newLblItem.Image = Image.FromStream(stream).GetThumbnailImage(newLblItem.Width,
                                        newLblItem.Height,
                                        null, IntPtr.Zero);
                                }
                            }
                            newLblItem.Text = "";
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            else if (item.ItemType.Equals("a_storeNote")) // item need to input more information, like weight.
            {
                // TWeight is laid over this tile, inset by 5 pixels and 10 pixels narrower. It is
                // offset by PItems' position because the label lives inside that panel.
                newLblItem.Click += (sender, e) =>
                {
                    TWeight.Visible = true;
                    TWeight.Text = "";
                    TWeight.Location = newLblItem.Location;
                    TWeight.Size = lblItem.Size;
                    TWeight.Top = 5 + newLblItem.Top + PItems.Top;
                    TWeight.Left = 5 + newLblItem.Left + PItems.Left;
                    TWeight.Width -= 10;
                    TWeight.BringToFront();
                    // TWeight.Tag carries id, name and price joined by SEP. Name and price come
                    // from the two lines of the label text set above.
                    TWeight.Tag = newLblItem.Tag.ToString().Split('\n')[0] + Welcome.Globals.GlobalVars.SEP + newLblItem.Text.Split('\n')[0] + Welcome.Globals.GlobalVars.SEP + newLblItem.Text.Split('\n')[1];
                    TWeight.Focus();
                };
            }
            else // item contains other product types.
            {
                // Only one category is highlighted at a time: every tile in PCats is reset before
                // this one takes the selected colour.
                newLblItem.Click += (sender, e) =>
                {
                    foreach (Control c in PCats.Controls)
                    {
                        c.BackColor = ControlsStyle.getColor(0, 0);
                    }
                    newLblItem.BackColor = ControlsStyle.getColor(0, 15);

                    putItemsCat(item.ItemId); // show the items.
                };
            }

            return newLblItem;
        }
        /// <summary>
        /// Adds an item to dgv_Foods, whose columns are id, name, quantity, price, order group
        /// (Col5), raf, printed and detail id. The finally block recomputes the totals even when
        /// adding fails.
        /// </summary>
        private void addToDGV(string itemId, string itemName, string price, double quantity = 1, string raf = "", string printed = "", string detid = "")
        {
            try
            {
                // An existing row is merged only if it is not red, belongs to the current Col5
                // group and has the same id, and only while ConfigFiles/SepItems.txt is absent.
                // With that file present, each add creates its own row. Example: adding id 7 twice
                // in group 2 gives one row with quantity 2.
                foreach (DataGridViewRow r in dgv_Foods.Rows) // if item is already exists then increase quantity.
                {
                    if (r.DefaultCellStyle.BackColor != Color.Red && r.Cells[4].Value.ToString().Equals(Col5.ToString()))
                    {
                        if (r.Cells[0].Value.ToString() == itemId && !File.Exists("ConfigFiles/SepItems.txt"))
                        {
                            r.Cells[2].Value = (double.Parse(r.Cells[2].Value.ToString()) + quantity);
                            return;
                        }
                    }
                }
                // When the last row belongs to another group, a 7-pixel black row with empty cells
                // is inserted first as a divider. Example: the last row is in group 1 and Col5 is
                // now 2, so the divider comes before the new row. The divider's empty price makes
                // TotFoods skip it.
                if (dgv_Foods.Rows.Count > 0)
                {
                    if (!dgv_Foods.Rows[dgv_Foods.Rows.Count - 1].Cells[4].Value.ToString().Equals(Col5.ToString()))
                    {
                        dgv_Foods.Rows.Add("", "", "", "", "", "", "", "");
                        dgv_Foods.Rows[dgv_Foods.Rows.Count - 1].Height = 7;
                        dgv_Foods.Rows[dgv_Foods.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Black;
                    }
                }
                dgv_Foods.Rows.Add(itemId, itemName, quantity, price, Col5, raf, printed, detid); // add row with the item.
            }
            catch
            {
            }
            finally
            {
                TotFoods(dgv_Foods);
            }
        }
        /// <summary>
        /// Enter records a payment. The amount is accepted only if money already paid plus the new
        /// amount does not exceed foods plus time. Otherwise a status message shows the current
        /// remaining total and nothing is added.
        /// </summary>
        private void txt_AddMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    double newMon = 0; // new customer money.
                    // Text that does not parse leaves newMon at 0, so nothing is recorded.
                    double.TryParse(txt_AddMoney.Text, out newMon);
                    if (newMon != 0)
                    {
                        double totMoney = TotMoney(); // Total customer money.
                        double totFoods = double.Parse(txt_TotFoods.Text) + double.Parse(txt_TotTime.Text);

                        // Example: foods 50 and time 30 give 80. With 20 already paid, entering 70
                        // (total 90) is rejected, while 40 is accepted; with a discount of 5 the
                        // remaining total becomes 80 - 60 - 5 = 15.00. The discount is not part of
                        // this limit.
                        if (newMon + totMoney > totFoods)
                        {
                            ControlsStyle.StatusBarStyle(PP, "تحتاج فقط إلى " + LTOTALCOSTS.Text, true,
                                P_Time_Foods_Money.Left, P_Time_Foods_Money.Width, 60, P_Time_Foods_Money.Bottom - 60,
                                2000);
                        }
                        else
                        {
                            txt_TotMoney.Text = (newMon + totMoney).ToString();
                            double Discount = 0;
                            double.TryParse(txt_Discount.Text, out Discount);
                            LTOTALCOSTS.Text = (totFoods - (totMoney + newMon) - Discount).ToString("0.00");
                            // Each payment is kept as its own row of amount and time, and TotMoney
                            // sums these rows back.
                            dgv_Money.Rows.Add(newMon.ToString("0.0"), DateTime.Now.ToString(TimeFormat));
                            txt_AddMoney.Text = "0.0";
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // This finally block runs for every key press reaching the handler, not only
                // Enter. AutoSave is true only for the duration of the btn_Save_Click call.
                AutoSave = true;
                btn_Save_Click(null, null);
                AutoSave = false;
            }
        }
        /// <summary>
        /// Resets the station view to an empty invoice with no number yet and starts the order
        /// group counter Col5 again at 1.
        /// </summary>
        private void ClearGUI()
        {
            try
            {
                // Restores the invoice view: the tables panel and item panel are hidden, totals,
                // note and buttons are shown, and the foods grid returns to its default position
                // with its total label and box aligned to it.
                LTables.BackColor = ControlsStyle.getColor(1, 0);
                P_Tables.Visible = false;
                LTOTALCOSTS.Visible = true;
                P_Time_Foods_Money.Visible = true;
                P_Note.Visible = true;
                btn_Close.Visible = true;
                PItemsAll.Visible = false;
                dgv_Foods.Location = new Point(310, 33);
                label4.Left = dgv_Foods.Left;
                txt_TotFoods.Left = dgv_Foods.Left;

                btn_Save.Visible = true;

                btn_Back.Left = btn_Save.Left - 210;
                Btn_Print.Visible = true;
                Btn_Print.Enable = true;

                // The invoice, theId and inData are cleared along with every grid and total below,
                // so nothing from the previous screen remains in the form.
                invoice = null;
                theId = 0;
                inData = null;

                Col6 = "";
                // With Col5 back at 1, listCol5 empty and the grids cleared, the first item added
                // by addToDGV starts group 1 with no divider before it.
                Col5 = 1;
                listCol5.Clear();

                LTOTALCOSTS.Text = "0.0";
                txt_AddMoney.Text = "0.0";
                txt_cost.Text = "0.0";
                txt_Note.Text = "";
                txt_ScreenName.Text = "";
                txt_TotTime.Text = "0.0";
                txt_TotFoods.Text = "0.0";
                txt_TotMoney.Text = "0.0";
                txt_Discount.Text = "0.0";

                dgv_Time.Rows.Clear();
                dgv_Foods.Rows.Clear();
                dgv_Money.Rows.Clear();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Switches to the screens view. The caption set here is the marker btn_Back_Click checks
        /// to decide between returning to this view and closing the tab.
        /// </summary>
        private void LTables_Click(object sender, EventArgs e)
        {
            LTables.Text = "الشاشات";
            LTables.BackColor = ControlsStyle.getColor(5, -30);
            PItemsAll.Visible = false;
            P_Tables.Visible = true;
            LTOTALCOSTS.Visible = false;
            P_Time_Foods_Money.Visible = false;
            P_Note.Visible = false;
            btn_Save.Visible = false;
            // Close and print are disabled and the back button moves into the save button's place,
            // since no invoice is open in this view.
            btn_Close.Enable = false;
            Btn_Print.Enable = false;
            btn_Back.Location = btn_Save.Location; // Btn_Save location.

            // r_color holds the original price colours of rows picked in PayForItem. It is emptied
            // because the invoice rows are being left.
            r_color.Clear();

            LoadSalat();
        }
        private void Imp_Click(object sender, EventArgs e)
        {
            // Opened from the menu that DoProgress builds for red tiles; id holds the tile chosen
            // there.
            new ChooseSaleh(id, P_Tables, 1, listRes).ShowDialog();
        }
        private void ChTime_Click(object sender, EventArgs e)
        {
            Resources res = null;
            // The resource is matched against the numeric value of id, so a non-numeric id makes
            // int.Parse throw. With no list or no match, res stays null and the dialog receives
            // null.
            if (listRes != null)
                res = listRes.FirstOrDefault(it => it.ResourceId == int.Parse(id));
            // The set-time entry opens the dialog in mode "B" with the matched resource.
            // ChangeNAME_Click opens the same dialog in mode "A" without one.
            new TouchOrder_CustomerName(id, P_Tables, "B", res).ShowDialog();
        }
        private void ChangeNAME_Click(object sender, EventArgs e)
        {
            new TouchOrder_CustomerName(id, P_Tables, "A").ShowDialog();
        }
        /// <summary>
        /// Turns a press-and-hold on a control into a context menu. Each control gets its own
        /// timer, started on mouse down and stopped on mouse up, so DoProgress runs only after the
        /// button is held for interval milliseconds, then again every interval while still held.
        /// Example: with 800, a 500 ms press does nothing and a 1.7 s press opens the menu twice.
        /// </summary>
        public void Repeater(Control label, int interval)
        {
            var timer = new Timer { Interval = interval };
            timer.Tick += (sender, e) => DoProgress(label);
            label.MouseDown += (sender, e) => timer.Start();
            label.MouseUp += (sender, e) => timer.Stop();
            // The timer is held only by these handlers, so it is stopped and disposed together
            // with its control.
            label.Disposed += (sender, e) =>
            {
                timer.Stop();
                timer.Dispose();
            };
        }
        private void DoProgress(Control NewPressed)
        {
            // id is shared form state read by the menu handlers, so it must be set before the menu
            // is shown. It is the first Tag line with surrounding spaces trimmed.
            id = NewPressed.Tag.ToString().Split('\n')[0].Trim();
            var MenuStrip = new ContextMenuStrip();
            MenuStrip.Font = ControlsStyle.coconFont[3];
            // Entries depend on the tile colour. Red gets change table, set time and change name;
            // maroon gets set time and change name; every other colour gets only change name.
            if (NewPressed.BackColor == Color.Red)
            {
                MenuStrip.Items.Add("تغيير الطاولة");
                // Index 0 works here only because this is the first entry; later entries are wired
                // through the last index.
                MenuStrip.Items[0].Click += Imp_Click;
            }
            if (NewPressed.BackColor == Color.Maroon || NewPressed.BackColor == Color.Red)
            {
                MenuStrip.Items.Add("تحديد الوقت");
                MenuStrip.Items[MenuStrip.Items.Count - 1].Click += ChTime_Click;
            }
            MenuStrip.Items.Add("تغيير الاسم");
            MenuStrip.Items[MenuStrip.Items.Count - 1].Click += ChangeNAME_Click;
            MenuStrip.Show(Cursor.Position);
        }
        /// <summary>
        /// Starts a new timed segment at the price in txt_cost, numbered one higher than the count
        /// of Y rows. Example: with Y1 and Y2 present, the new row is Y3.
        /// </summary>
        private void btn_AddTime_Click(object sender, EventArgs e)
        {
            try
            {
                Loading = true;
                double Cost = 0;
                double.TryParse(txt_cost.Text, out Cost);
                if (Cost != 0)
                {
                    // The start column and each row's start cell are made editable so the start
                    // time can be corrected by hand.
                    dgv_Time.Columns["start"].ReadOnly = false;
                    int Counting = 1;
                    for (int c = 0; c < dgv_Time.RowCount; c++)
                    {
                        dgv_Time.Rows[c].Cells["start"].ReadOnly = false;
                        if (dgv_Time.Rows[c].Cells["الحالة"].Value.ToString().StartsWith("Y"))
                            Counting++;
                    }
                    // When btn_StopTime_Click stopped the timer, the last two rows are its divider
                    // and stop row. They are removed and the timer restarts, so a stop followed by
                    // a new segment leaves no stop entry.
                    if (TimerNotEnd == false)
                    {
                        TimerNotEnd = true;
                        dgv_Time.Rows.RemoveAt(dgv_Time.Rows.Count - 1);
                        dgv_Time.Rows.RemoveAt(dgv_Time.Rows.Count - 1);
                        timer1.Enabled = true;
                    }
                    // A black divider goes before the new row unless the grid is empty.
                    if (dgv_Time.Rows.Count != 0)
                    {
                        dgv_Time.Rows.Add("", "", "", "", "");
                        dgv_Time.Rows[dgv_Time.Rows.Count - 1].Height = 7;
                        dgv_Time.Rows[dgv_Time.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Black;
                    }
                    // Row layout: price, start time, start date, an empty fourth cell, and the
                    // status in the fifth cell (الحالة).
                    dgv_Time.Rows.Add(Cost.ToString("0.0"), DateTime.Now.ToString(TimeFormat),
                        DateTime.Now.ToString(DateFormat), "", "Y" + Counting.ToString());
                    // timer1_Tick runs at once instead of waiting for timer1's next tick.
                    timer1_Tick(null, null);

                    // AddedNotSaved makes btn_Back_Click ask for confirmation before leaving the
                    // invoice.
                    AddedNotSaved = true;
                    txt_cost.Text = "0.0";
                    Loading = false;
                    txt_cost.SelectAll();
                    dgv_Time.Rows[dgv_Time.Rows.Count - 1].Cells["start"].ReadOnly = false;
                }
                else
                {
                    txt_cost.SelectAll();
                }
            }
            catch
            {
            }
            finally
            {
                // The grid is saved whether or not a row was added, including when Cost was 0 or
                // an exception was swallowed.
                AutoSave = true;
                btn_Save_Click(null, null);
                AutoSave = false;
            }
        }
        /// <summary>
        /// Replaces the running price. This is allowed only while at most one row has a Y status,
        /// and the scan stops with a message at the second Y. Otherwise every row with a status, S
        /// stop rows included, is set to N1, and a fresh Y1 row at the new price starts now.
        /// </summary>
        private void btn_ChangeTime_Click(object sender, EventArgs e)
        {
            try
            {
                Loading = true;
                double Cost = 0;
                double.TryParse(txt_cost.Text, out Cost);
                if (Cost != 0)
                {
                    int count_y = 0;
                    for (int i = 0; i < dgv_Time.RowCount; i++)
                    {
                        if (dgv_Time.Rows[i].Cells["الحالة"].Value.ToString().StartsWith("Y"))
                        { count_y++; }
                        if (count_y == 2)
                        {
                            ControlsStyle.StatusBarStyle(PP, "لا يمكن تغيير السعر", true,
                                P_Time_Foods_Money.Left, P_Time_Foods_Money.Width, 60, P_Time_Foods_Money.Bottom - 60,
                                 2000);
                            // Returning here still runs the finally block, so the grid is saved
                            // even when the change is refused.
                            return;
                        }
                    }
                    dgv_Time.Columns["start"].ReadOnly = false;
                    for (int c = 0; c < dgv_Time.RowCount; c++)
                    {
                        // Dividers from btn_AddTime_Click have an empty status and keep it.
                        if (dgv_Time.Rows[c].Cells["الحالة"].Value.ToString().Equals(""))
                            continue;
                        dgv_Time.Rows[c].Cells["الحالة"].Value = "N1";
                    }
                    // Same restart of a stopped timer as in btn_AddTime_Click, removing its
                    // divider and stop row.
                    if (TimerNotEnd == false)
                    {
                        TimerNotEnd = true;
                        dgv_Time.Rows.RemoveAt(dgv_Time.Rows.Count - 1);
                        dgv_Time.Rows.RemoveAt(dgv_Time.Rows.Count - 1);
                        timer1.Enabled = true;
                    }
                    if (dgv_Time.Rows.Count != 0)
                    {
                        dgv_Time.Rows.Add("", "", "", "", "");
                        dgv_Time.Rows[dgv_Time.Rows.Count - 1].Height = 7;
                        dgv_Time.Rows[dgv_Time.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Black;
                    }
                    dgv_Time.Rows.Add(Cost.ToString("0.0"), DateTime.Now.ToString(TimeFormat),
                        DateTime.Now.ToString(DateFormat), "", "Y1");
                    timer1_Tick(null, null);

                    AddedNotSaved = true;
                    txt_cost.Text = "0.0";
                    Loading = false;
                    txt_cost.SelectAll();
                    dgv_Time.Rows[dgv_Time.Rows.Count - 1].Cells["start"].ReadOnly = false;
                }
                else
                {
                    txt_cost.SelectAll();
                }
            }
            catch
            {
            }
            finally
            {
                AutoSave = true;
                btn_Save_Click(null, null);
                AutoSave = false;
            }
        }
        /// <summary>
        /// Stops the whole timer and does nothing unless it is running. It adds a divider and a
        /// stop row, both with status S, which btn_AddTime_Click and btn_ChangeTime_Click remove
        /// again when timing restarts. Unlike the other time handlers, it does not save.
        /// </summary>
        private void btn_StopTime_Click(object sender, EventArgs e)
        {
            if (!TimerNotEnd)
                return;
            Loading = true;
            timer1.Enabled = false;
            TimerNotEnd = false;
            // With an empty grid, only the timer state changes and no rows are written.
            if (dgv_Time.Rows.Count == 0)
                return;
            dgv_Time.Rows.Add("", "", "", "", "S");
            dgv_Time.Rows[dgv_Time.Rows.Count - 1].Height = 7;
            dgv_Time.Rows[dgv_Time.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Black;
            dgv_Time.Rows.Add("توقف", DateTime.Now.ToString(TimeFormat),
                DateTime.Now.ToString(DateFormat), "", "S");
            timer1_Tick(null, null);

            Loading = false;
        }
        /// <summary>
        /// Enter in the price box changes the running price rather than adding a new segment.
        /// </summary>
        private void txt_cost_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btn_ChangeTime_Click(null, null);
                txt_cost.SelectAll();
            }
        }
        /// <summary>
        /// In the invoice view, this returns to the screens view after confirming unsaved changes.
        /// In the screens view, it stops all three timers and closes the tab.
        /// </summary>
        private void btn_Back_Click(object sender, EventArgs e)
        {
            // The payment selection kept by PayForItem is dropped whichever way the form is left.
            selectedCount = 0;
            r_color.Clear();
            if (!LTables.Text.Equals("الشاشات"))
            {
                if (AddedNotSaved)
                {
                    // Answering No keeps the invoice open and skips everything below.
                    if (MessageBox.Show("هل تود الخروج بدون حفظ؟", "تأكيد الخروج", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.No) return;

                }
                // Passing true lets ShowHideItems only close the item panel, never open it.
                ShowHideItems(true);
                // ManualTimer2 stays true from here through the direct timer2_Tick call, and is
                // cleared only once TimerAll is enabled.
                ManualTimer2 = true;
                LTables_Click(null, null);
                timer2_Tick(null, null);
                btn_Save.Visible = false;
                btn_Close.Visible = false;
                Btn_Print.Visible = false;
                btn_Back.Location = btn_Save.Location;
                TimerAll.Enabled = true;
                ManualTimer2 = false;
            }
            else
            {
                TimerAll.Enabled = false;
                timer1.Enabled = false;
                timer2.Enabled = false;
                StartForm.myHome.TabClose();
            }
        }
        /// <summary>
        /// Sums the payment amounts in column 0 of dgv_Money, skipping empty cells. Any other
        /// non-numeric cell makes double.Parse throw to the caller. Example: rows 20 and 40 give
        /// 60.
        /// </summary>
        private double TotMoney()
        {
            double TotMon = 0;
            for (int i = 0; i < dgv_Money.Rows.Count; i++)
            {
                if (dgv_Money.Rows[i].Cells[0].Value.ToString().Equals(""))
                    continue;
                TotMon += double.Parse(dgv_Money.Rows[i].Cells[0].Value.ToString());
            }
            return TotMon;
        }
        /// <summary>
        /// Recomputes the food total and the remaining amount. Each row with a price adds quantity
        /// times price, so divider rows with an empty price are skipped. The remaining amount is
        /// foods - paid - discount + time. Example: 2 x 15 and 1 x 10 give 40; with time 30, paid
        /// 50 and discount 5, the label shows 15.00.
        /// </summary>
        private void TotFoods(DataGridView dgv_Foods)
        {
            double TotFood = 0;
            foreach (DataGridViewRow r in dgv_Foods.Rows)
            {
                if (r.Cells[3].Value.ToString().Equals(""))
                    continue;
                TotFood += double.Parse(r.Cells[2].Value.ToString()) * double.Parse(r.Cells[3].Value.ToString());
            }
            txt_TotFoods.Text = TotFood.ToString();
            double Discount = 0;
            double.TryParse(txt_Discount.Text, out Discount);
            // txt_TotMoney and txt_TotTime must parse as numbers or double.Parse throws; ClearGUI
            // resets both to 0.0. An unparsable discount simply counts as 0.
            LTOTALCOSTS.Text = (TotFood - double.Parse(txt_TotMoney.Text) - Discount + double.Parse(txt_TotTime.Text)).ToString("0.00");
        }
        /// <summary>
        /// Builds the context menu for a time row: Y rows can be stopped, S rows restarted, and
        /// other rows get an empty menu. The menu is shown, and RowIndx1 set, only for a right
        /// press on a real cell. Any other press leaves RowIndx1 at -1, so the menu handlers return
        /// at once.
        /// </summary>
        private void dgv_Time_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Resetting on every press keeps a row from an earlier right click from reaching
                // the handlers.
                RowIndx1 = -1;
                if (e.RowIndex == -1)
                    return;
                var MenuStrip = new ContextMenuStrip();
                MenuStrip.Font = ControlsStyle.coconFont[3];
                // Index 0 works in both branches because only one entry is ever added.
                if (dgv_Time.Rows[e.RowIndex].Cells["الحالة"].Value.ToString().StartsWith("Y"))
                {
                    MenuStrip.Items.Add("إيقاف");
                    MenuStrip.Items[0].Click += Stop_RunTime_Click;
                }
                else if (dgv_Time.Rows[e.RowIndex].Cells["الحالة"].Value.ToString().StartsWith("S"))
                {
                    MenuStrip.Items.Add("تشغيل");
                    MenuStrip.Items[0].Click += Start_RunTime_Click;
                }
                if (e.RowIndex != -1 && e.ColumnIndex != -1)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        RowIndx1 = e.RowIndex;
                        DataGridViewCell clickedCell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
                        dgv_Time.CurrentCell = clickedCell;
                        Point p = dgv_Time.PointToClient(Cursor.Position);
                        MenuStrip.Show(dgv_Time, p);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Stops one segment: its status turns from Y to N with the number kept, and a divider and
        /// a stop row with the same number are inserted right after it. Example: row 3 Y2 becomes
        /// N2, row 4 is a divider and row 5 is the S2 stop row.
        /// </summary>
        private void Stop_RunTime_Click(object sender, EventArgs e)
        {
            try
            {
                if (RowIndx1 == -1 || dgv_Time.Rows.Count == 0) return;
                Loading = true;
                // Substring(1) keeps everything after the status letter, so the segment number
                // survives the change.
                dgv_Time.Rows[RowIndx1].Cells["الحالة"].Value = "N" + dgv_Time.Rows[RowIndx1].Cells["الحالة"].Value.ToString().Substring(1);
                // Rows already red keep their colour; the others get the getColor(0, 30)
                // background.
                if (dgv_Time.Rows[RowIndx1].DefaultCellStyle.BackColor != Color.Red)
                {
                    dgv_Time.Rows[RowIndx1].DefaultCellStyle.BackColor = ControlsStyle.getColor(0, 30);
                    dgv_Time.Rows[RowIndx1].DefaultCellStyle.SelectionBackColor = ControlsStyle.getColor(0, 0);
                }
                // Both inserts use RowIndx1 + 1, so the divider inserted second pushes the stop
                // row down and ends up between the stopped row and its stop row.
                dgv_Time.Rows.Insert(RowIndx1 + 1, "توقف", DateTime.Now.ToString(TimeFormat),
                    DateTime.Now.ToString(DateFormat), "", "S" + dgv_Time.Rows[RowIndx1].Cells["الحالة"].Value.ToString().Substring(1));
                if (dgv_Time.Rows.Count != 0)
                {
                    dgv_Time.Rows.Insert(RowIndx1 + 1, "", "", "", "", "");
                    dgv_Time.Rows[RowIndx1 + 1].Height = 7;
                    dgv_Time.Rows[RowIndx1 + 1].DefaultCellStyle.BackColor = Color.Black;
                }
                timer1_Tick(null, null);

                Loading = false;

                // timer1 is turned off only when no row has a Y status any more.
                bool timerStop = true;
                for (int i = 0; i < dgv_Time.RowCount; i++)
                {
                    if (dgv_Time.Rows[i].Cells["الحالة"].Value.ToString().StartsWith("Y"))
                    {
                        timerStop = false;
                        break;
                    }
                }
                if (timerStop) timer1.Enabled = false;
            }
            catch
            {
            }
            finally
            {
                AutoSave = true;
                btn_Save_Click(null, null);
                AutoSave = false;
            }
        }
        /// <summary>
        /// Restarts a stopped segment from its S row. That row ends with status N plus its number,
        /// and a divider and a new Y row with the same number and an empty price are inserted after
        /// it, with the price cell opened for editing. Example: row 5 S2 becomes N2, row 6 is the
        /// divider and row 7 is a Y2 row started now.
        /// </summary>
        private void Start_RunTime_Click(object sender, EventArgs e)
        {
            try
            {
                if (RowIndx1 == -1) return;
                // The Y value set here is overwritten three lines below, so the clicked row keeps
                // N plus its number.
                dgv_Time.Rows[RowIndx1].Cells["الحالة"].Value = "Y" + dgv_Time.Rows[RowIndx1].Cells["الحالة"].Value.ToString().Substring(1);

                Loading = true;
                dgv_Time.Rows[RowIndx1].Cells["الحالة"].Value = "N" + dgv_Time.Rows[RowIndx1].Cells["الحالة"].Value.ToString().Substring(1);
                dgv_Time.Rows.Insert(RowIndx1 + 1, "", DateTime.Now.ToString(TimeFormat),
                    DateTime.Now.ToString(DateFormat), "", "Y" + dgv_Time.Rows[RowIndx1].Cells["الحالة"].Value.ToString().Substring(1));
                if (dgv_Time.Rows.Count != 0)
                {
                    dgv_Time.Rows.Insert(RowIndx1 + 1, "", "", "", "", "");
                    dgv_Time.Rows[RowIndx1 + 1].Height = 7;
                    dgv_Time.Rows[RowIndx1 + 1].DefaultCellStyle.BackColor = Color.Black;
                }
                Loading = false;
                // RowIndx1 + 2 is the new Y row, pushed down by the divider inserted after it.
                var row = dgv_Time.Rows[RowIndx1 + 2].Cells[0];

                dgv_Time.CurrentCell = row;
                dgv_Time.BeginEdit(true);

                if (dgv_Time.Rows[RowIndx1 + 2].DefaultCellStyle.BackColor != Color.Red)
                {
                    dgv_Time.Rows[RowIndx1 + 2].DefaultCellStyle.BackColor = Color.Green;
                    dgv_Time.Rows[RowIndx1 + 2].DefaultCellStyle.SelectionBackColor = Color.Green;
                }
                // timer1 is enabled again if the stop left it off.
                if (!timer1.Enabled)
                    timer1.Enabled = true;
            }
            catch
            {
            }
            finally
            {
                AutoSave = true;
                btn_Save_Click(null, null);
                AutoSave = false;
            }
        }
        /// <summary>
        /// Toggles the item panel and resizes dgv_Foods to share space with it. Opening narrows the
        /// grid by ItemWidth and closing widens it by the same amount, so the two branches must
        /// stay paired. Example: with ItemWidth 200, a 500-pixel grid becomes 300 when opened and
        /// 500 again when closed.
        /// </summary>
        private void ShowHideItems(bool fromback = false)
        {
            if (PItemsAll.Visible)
            {
                PItemsAll.Visible = false;
                dgv_Money.Visible = true;

                // The grid goes back to its default spot, then takes the payment grid's top and
                // height.
                dgv_Foods.Location = new Point(310, 33);
                dgv_Foods.Top = dgv_Money.Top;
                dgv_Foods.Height = dgv_Money.Height;
                label4.Left = dgv_Foods.Left;
                txt_TotFoods.Left = dgv_Foods.Left;
                dgv_Foods.Width -= -1 * ItemWidth;
                // The discount label and box follow the grid's right edge, and the foods total
                // follows its left edge.
                label6.Left = txt_Discount.Left = dgv_Foods.Right - txt_Discount.Width;
                label4.Left = txt_TotFoods.Left = dgv_Foods.Left;
            }
            else
            {
                // A call from btn_Back_Click may only close the panel, so a closed panel stays
                // closed.
                if (fromback) return;
                LTables.BackColor = ControlsStyle.getColor(1, 0);
                // Opening hides the screens panel, the payment grid and the add-money input, then
                // places the grid at the top beside the item panel, at the panel's height.
                P_Tables.Visible = dgv_Money.Visible = LAddMoney.Visible = txt_AddMoney.Visible = false;
                P_Time_Foods_Money.Visible = PItemsAll.Visible = LTOTALCOSTS.Visible = P_Note.Visible = true;
                PItemsAll.BringToFront();

                dgv_Foods.Left = dgv_Money.Left-7;
                dgv_Foods.Top = 0;
                dgv_Foods.Height = PItemsAll.Height;
                label4.Left = label2.Left;
                txt_TotFoods.Left = txt_TotMoney.Left;
                dgv_Foods.Width += -1 * ItemWidth;
                label6.Left = txt_Discount.Left = dgv_Foods.Right - txt_Discount.Width;
                label4.Left = txt_TotFoods.Left = dgv_Foods.Left;
            }
        }
        /// <summary>
        /// Clicking the header toggles the item panel, and clicking a red or black row selects it
        /// for payment. Clicking any other row removes one unit: quantity 3 becomes 2, and quantity
        /// 1 deletes the row. Totals are then recomputed and the grid saved.
        /// </summary>
        private void dgv_Foods_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1)
                {
                    ShowHideItems();
                    return;
                }
                // Black rows are the dividers from addToDGV; PayForItem returns for them because
                // their item id is empty.
                if (dgv_Foods.Rows[e.RowIndex].DefaultCellStyle.BackColor == Color.Red || dgv_Foods.Rows[e.RowIndex].DefaultCellStyle.BackColor == Color.Black)
                {
                    PayForItem(e.RowIndex);
                    return;
                }
                double ammont = double.Parse(dgv_Foods.Rows[e.RowIndex].Cells[2].Value.ToString());
                if (ammont > 1)
                    dgv_Foods.Rows[e.RowIndex].Cells[2].Value = (ammont - 1).ToString();
                else
                    dgv_Foods.Rows.RemoveAt(e.RowIndex);
                TotFoods(dgv_Foods);
            }
            catch
            {
            }
            finally
            {
                AutoSave = true;
                btn_Save_Click(null, null);
                AutoSave = false;
            }
        }
        /// <summary>
        /// Toggles a row in or out of the payment selection, using the green colour of its price
        /// cell as the marker. Selecting stores the cell's previous colour in r_color, raises
        /// selectedCount and passes price and item id to AddNewVal. Unselecting restores that
        /// colour, lowers the count and passes the price to deleteVal.
        /// </summary>
        private void PayForItem(int RowIndex)
        {
            if (RowIndex == -1) return;
            var row = dgv_Foods.Rows[RowIndex];
            // Rows with no item id, such as dividers, cannot be selected.
            if (string.IsNullOrWhiteSpace(row.Cells["itemid"].Value.ToString())) return;
            if (row.Cells["السعر"].Style.BackColor.Equals(Color.Green))
            {
                row.Cells["السعر"].Style.BackColor = r_color[row];
                row.Cells["السعر"].Style.SelectionBackColor = row.Cells["السعر"].Style.BackColor;
                deleteVal(row.Cells["السعر"].Value.ToString());
                selectedCount--;
            }
            else
            {
                selectedCount++;
                NewDof3a = true;
                // Only the first colour stored for a row is kept, so repeated toggling still
                // restores the original one.
                if (!r_color.Keys.Contains(row)) r_color.Add(row, row.Cells["السعر"].Style.BackColor);
                row.Selected = false;
                row.Cells["السعر"].Style.BackColor = Color.Green;
                row.Cells["السعر"].Style.SelectionBackColor = row.Cells["السعر"].Style.BackColor; 
                AddNewVal(row.Cells["السعر"].Value.ToString(), row.Cells["itemid"].Value.ToString());
            }
        }
    }
}
