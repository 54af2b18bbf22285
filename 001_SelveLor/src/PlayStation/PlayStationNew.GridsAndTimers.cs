/*
 * Loads a station's invoice into three grids (items, money deductions and timed sessions), prices
 * the timed sessions against the clock, and keeps the station panels' figures current.
 * fillFoodData picks the invoice and sets the shared invoice, RoomId, Col5 and Col6 fields, which
 * fillMoneyData and fillTimeData then read, so the three must run in that order. timer1_Tick
 * reprices the on-screen time grid and grand total on each tick. TimerAll_Tick runs the same
 * loaders on test grids for each station panel not skipped by its colour, then restores the shared
 * fields. timer2_Tick sounds an alarm when a resource's minutes run out, and the cell-edit
 * handlers set prices and times through pickers and log each change.
 */
using SelveLor.Style;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zen.Barcode;

namespace SelveLor.PlayStation
{
    public partial class PlayStationNew : Form
    {
        /// <summary>
        /// Fills a grid with the non-time items of the given invoice, or of the invoice found for
        /// RoomId when none is given. It leaves Col5 one above the highest batch number seen and
        /// Col6 holding the last detail's Col6 for fillMoneyData. If no invoice is found, it
        /// returns before clearing the grid, and the invoice field is then null.
        /// </summary>
        void fillFoodData(DataGridView dgv_Foods, Classes.Invoices myinvoice = null)
        {
            // Col5 restarts at 1, so batch numbering is rebuilt from the details on every load.
            Col5 = 1;
            if (myinvoice != null) invoice = myinvoice;
            else
                invoice = Classes.Invoices.retreiveInvoiceByResourceId(RoomId, Global.Enums.ResourcesType.Room.ToString(), null);

            if (invoice == null) return;
            //Show Items
            dgv_Foods.Rows.Clear();
            // The note and discount boxes belong to the on-screen grid only, so loads into the
            // test grids from TimerAll_Tick leave them alone.
            if (dgv_Foods == this.dgv_Foods)
            {
                txt_Note.Text = invoice.InvoiceNote;
                txt_Discount.Text = string.IsNullOrWhiteSpace(invoice.DiscountValue) ? "0.0" : invoice.DiscountValue;
            }
            listCol5.Clear();
            // Details whose item id equals this option value, or begins with it or with ***, are
            // kept out of the grid.
            string Psitemid = Classes.Database.SystemOptions.GetVal("Play-Station-Item-Id");
            for (int i = 0; i < invoice.InvoiceDetailList.Count; i++)
            {
                // Col6 is overwritten on every pass, skipped details included, so after the loop
                // it holds the last detail's value.
                Col6 = invoice.InvoiceDetailList[i].Col6;

                if (invoice.InvoiceDetailList[i].theItemId == Psitemid)
                {

                }
                else
                {
                    // Col5 is a running maximum: details with Col5 of 1, 1, 2, 1 give 1, 1, 2, 2,
                    // so the numbering never steps back.
                    if (!string.IsNullOrWhiteSpace(invoice.InvoiceDetailList[i].Col5)) Col5 = (int)Math.Max(double.Parse(invoice.InvoiceDetailList[i].Col5), Col5);
                    // A change of batch number puts a 7-pixel black separator row before the next
                    // row; batches 1, 1, 2 give rows A, B, separator, C. The test compares text,
                    // so cell 4 must hold exactly the digits of Col5.ToString().
                    if (i > 0 && dgv_Foods.Rows.Count > 0 && !dgv_Foods.Rows[dgv_Foods.Rows.Count - 1].Cells[4].Value.ToString().Equals(Col5.ToString()))
                    {
                        dgv_Foods.Rows.Add("", "", "", "", "", "", "", "");
                        dgv_Foods.Rows[dgv_Foods.Rows.Count - 1].Height = 7;
                        dgv_Foods.Rows[dgv_Foods.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Black;
                    }

                    if (invoice.InvoiceDetailList[i].theItemId.StartsWith("***") || invoice.InvoiceDetailList[i].theItemId.StartsWith(Psitemid))
                    {

                    }
                    else
                    {
                        // listCol5 gets one entry for each shown row, in grid order, with
                        // separators not counted.
                        listCol5.Add(invoice.InvoiceDetailList[i].Col5);
                        Classes.Items it1 = Classes.Items.retreiveItem(invoice.InvoiceDetailList[i].theItemId, null);
                        // The values go in this order: item id, item text, quantity as a positive
                        // number, price, batch, prop1 of the item, Col4 and detail id.
                        dgv_Foods.Rows.Add(invoice.InvoiceDetailList[i].theItemId, it1.ItemString, Math.Abs(invoice.InvoiceDetailList[i].Quantity), invoice.InvoiceDetailList[i].Price, invoice.InvoiceDetailList[i].Col5, it1.prop1, invoice.InvoiceDetailList[i].Col4, invoice.InvoiceDetailList[i].DetId);

                        // A row with a non-zero Col4 and a batch value is painted red, both
                        // normally and when selected.
                        if (invoice.InvoiceDetailList[i].Col4 != 0 && !dgv_Foods.Rows[dgv_Foods.Rows.Count - 1].Cells[4].Value.ToString().Equals(""))
                        {
                            dgv_Foods.Rows[dgv_Foods.Rows.Count - 1].DefaultCellStyle.SelectionBackColor = Color.Red;
                            dgv_Foods.Rows[dgv_Foods.Rows.Count - 1].DefaultCellStyle.SelectionForeColor = Color.Black;
                            dgv_Foods.Rows[dgv_Foods.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Red;
                        }
                    }
                }
            }
            // RoomId follows the invoice, so passing an invoice also switches the current station.
            RoomId = invoice.ResourceId;
            if (dgv_Foods == this.dgv_Foods)
            {
                // The station caption, note and screen name are refreshed only when the grid is
                // the on-screen one.
                LTables.Text = Classes.Resources.retreiveResourceString(invoice.ResourceId.ToString());
                txt_Note.Text = invoice.InvoiceNote;
                txt_ScreenName.Text = Global.Functions.GetVal("ResourceF3", "resources", "ResourceId", invoice.ResourceId.ToString(), null);
            }
            // TotFoods receives the grid that was just filled, whether it is the on-screen grid or
            // a test grid.
            TotFoods(dgv_Foods);
            // Col5 ends one above the highest batch found; for example, after batches 1 and 2 it
            // is 3.
            Col5++;
        }
      
        /// <summary>
        /// Fills a grid with the deductions encoded in Col6 and sets txt_TotMoney from the
        /// invoice's first money record. It depends on the invoice and Col6 left by fillFoodData.
        /// txt_TotMoney is written whichever grid is passed in, test grids included.
        /// </summary>
        void fillMoneyData(DataGridView dgv_Money)
        {
            // The add-money controls are hidden and the grid shown even when there is no invoice
            // and the method returns at once.
            LAddMoney.Visible = txt_AddMoney.Visible = false;
            dgv_Money.Visible = true;
            if (invoice == null) return;
            //Show Items
            dgv_Money.Rows.Clear();
            string mamboCol6 = Col6;
            txt_TotMoney.Text = "0.0";
            var ms = Classes.MoneyDet.retreiveMoneyDetListByInvoiceId(invoice.InvoiceId);
            if (ms.Count > 0)
            {
                // MoneyNeg is shown unless it is zero, in which case MoneyPos is shown. With no
                // money records the box stays at 0.0.
                txt_TotMoney.Text = ms[0].MoneyNeg.ToString("0.0");
                if (ms[0].MoneyNeg == 0) txt_TotMoney.Text = ms[0].MoneyPos.ToString("0.0");
            }

            if (mamboCol6 == null) mamboCol6 = "";
            // Col6 is a '|'-separated list of itemId,price pairs. For example, "12,5.5|13,3" adds
            // the rows (0.5, 0, 5.5, 12) and (0.5, 0, 3, 13). Empty pieces, such as those from an
            // empty Col6, add nothing.
            string[] minusitems = mamboCol6.Split('|');
            string[] minusitems1;
            for (int k = 0; k < minusitems.Length; k++)
            {
                minusitems1 = minusitems[k].Split(',');
                if (!minusitems1[0].Equals(""))
                {
                    dgv_Money.Rows.Add("0.5", "0", minusitems1[1], minusitems1[0]);
                    // Only for the on-screen grid, each pair marks one food row green. The row
                    // must match on the itemid cell and on the السعر value, compared as numbers.
                    if (dgv_Money == this.dgv_Money)
                    for (int nn = 0; nn < dgv_Foods.Rows.Count; nn++)
                    {
                        // Rows already held in r_color are passed over, so two identical pairs
                        // mark two different matching rows rather than the same row twice.
                        if (dgv_Foods.Rows[nn].Cells["itemid"].Value.ToString() == minusitems1[0] &&
                            double.Parse(dgv_Foods.Rows[nn].Cells["السعر"].Value.ToString()) == double.Parse(minusitems1[1])
                            && !r_color.Keys.Contains(dgv_Foods.Rows[nn]))
                        {
                            // The cell's earlier back colour is kept in r_color before it is
                            // changed; PP_Resize empties this map.
                            r_color.Add(dgv_Foods.Rows[nn], dgv_Foods.Rows[nn].Cells["السعر"].Style.BackColor);
                            dgv_Foods.Rows[nn].Selected = false;
                            dgv_Foods.Rows[nn].Cells["السعر"].Style.BackColor = Color.Green;
                            dgv_Foods.Rows[nn].Cells["السعر"].Style.SelectionBackColor = dgv_Foods.Rows[nn].Cells["السعر"].Style.BackColor;
                            // Stops at the first match, so each pair marks at most one row.
                            break;
                        }
                    }
                }
            }

        }
        
        /// <summary>
        /// Fills the time grid from the invoice's saved PlayStation data. data1 to data4 are
        /// parallel comma lists with one entry per event, and each entry becomes a row followed by
        /// a black 7-pixel separator. Data rows therefore sit at even indices, which timer1_Tick
        /// and Timer1Function rely on when they look two rows back.
        /// </summary>
        void fillTimeData(DataGridView dgv_Time)
        {
            if (invoice == null) return;
            dgv_Time.Rows.Clear();

            try
            {

                // inData is a shared field; if the retrieval throws, inData keeps its earlier
                // value, and the block below uses that value.
                var savedData = Classes.InvoicesData.retreive(invoice.InvoiceId + "", "PlayStation", "");
                if (savedData.Count > 0)
                    inData = savedData[0];
                else
                    inData = null;
            }
            catch { }

            try
            {
                if (inData == null) return;
                string[] pricing = inData.data1.Split(',');
                string[] pricing2 = inData.data2.Split(',');
                string[] pricing3 = inData.data3.Split(',');
                string[] pricing4 = inData.data4.Split(',');
                // All four lists are indexed by the length of data1. If another list is shorter,
                // the access throws and the catch keeps the rows added so far.
                for (int i = 0; i < pricing.Length; i++)
                {
                    // Cells 0, 1 and 2 receive data1, data2 and data3. The tick handlers read cell
                    // 0 as the price and join cells 1 and 2 into one date-time.
                    dgv_Time.Rows.Add(pricing[i], pricing2[i], pricing3[i], "", pricing4[i]);
                    dgv_Time.Rows.Add("", "", "", "", "");
                    dgv_Time.Rows[dgv_Time.Rows.Count - 1].Height = 7;
                    dgv_Time.Rows[dgv_Time.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Black;
                }
                // Removing the trailing separator makes the last row a data row, which the
                // open-segment check in the tick handlers reads.
                if (dgv_Time.Rows.Count > 0) dgv_Time.Rows.RemoveAt(dgv_Time.Rows.Count - 1);
            }
            catch { }
        }
        
        /// <summary>
        /// Reprices the on-screen time grid and shows the time total and the grand total. Each data
        /// row starts a segment charged at its price, and the الحالة text decides where the segment
        /// ends. After an S row, a new segment starts with no charge for the gap. An S row closes
        /// the running segment and shows the running subtotal. A segment opened by a Y row is
        /// charged up to now, and the subtotal then restarts.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (dgv_Time.Rows.Count == 0) { txt_TotTime.Text = "0"; return; }
            else
            {
                try
                {
                    bool first = false;
                    double price = 0;
                    double TotalTime = 0, TotalPrice = 0, TotalPrice1 = 0;
                    DateTime endTime = DateTime.Now, startTime = DateTime.Now;
                    // Row 0 seeds the first segment. If the parse fails, TryParse leaves endTime
                    // at DateTime.MinValue.
                    DateTime.TryParse(dgv_Time.Rows[0].Cells[1].Value.ToString() + ' ' + dgv_Time.Rows[0].Cells[2].Value.ToString(), out endTime);
                    price = double.Parse(dgv_Time.Rows[0].Cells[0].Value.ToString());
                    double tempTime = 0;
                    for (int i = 1; i < dgv_Time.Rows.Count; i++)
                    {
                        if (dgv_Time.Rows[i].Cells[0].Value.ToString().Equals("")) continue;
                        // From the second data row on, the previous row's time becomes the segment
                        // start. Here endTime holds the segment start and startTime its end.
                        if (first) endTime = startTime; else first = true;
                        // Rows that are already red keep their colour on every tick.
                        if (dgv_Time.Rows[i].Cells["الحالة"].Value.ToString().StartsWith("Y"))
                        {
                            if (dgv_Time.Rows[i].DefaultCellStyle.BackColor != Color.Red)
                            {
                                dgv_Time.Rows[i].DefaultCellStyle.BackColor = Color.Green;
                                dgv_Time.Rows[i].DefaultCellStyle.SelectionBackColor = Color.Green;
                            }
                        }
                        else
                        {
                            if (dgv_Time.Rows[i].DefaultCellStyle.BackColor != Color.Red) { dgv_Time.Rows[i].DefaultCellStyle.BackColor = Style.ControlsStyle.getColor(0, 30); dgv_Time.Rows[i].DefaultCellStyle.SelectionBackColor = Style.ControlsStyle.getColor(0, 0); }
                        }
                        // Row i - 2 is the previous data row, because a separator lies between any
                        // two data rows.
                        if (dgv_Time.Rows[i - 2].Cells["الحالة"].Value.ToString().StartsWith("S"))
                        {
                            double.TryParse(dgv_Time.Rows[i].Cells[0].Value.ToString(), out price);
                            DateTime.TryParse(dgv_Time.Rows[i].Cells[1].Value.ToString() + ' ' + dgv_Time.Rows[i].Cells[2].Value.ToString(), out startTime);
                        }
                        else if (dgv_Time.Rows[i].Cells["الحالة"].Value.ToString().StartsWith("S"))
                        {
                            DateTime.TryParse(dgv_Time.Rows[i].Cells[1].Value.ToString() + ' ' + dgv_Time.Rows[i].Cells[2].Value.ToString(), out startTime);
                            // A negative span is read as crossing midnight. A start of 23:30 and
                            // an end of 00:30 on the same date give -23 h, so the start moves back
                            // a day and the span becomes 1 h.
                            if (startTime.Subtract(endTime).TotalHours < 0) endTime = endTime.AddDays(-1);
                            // The charge is the hourly price times the hours. For example, 20 per
                            // hour for 1.5 h puts 30.0 in the previous row's المجموع cell.
                            tempTime = price * startTime.Subtract(endTime).TotalHours;
                            TotalPrice += tempTime;
                            TotalPrice1 += tempTime;
                            dgv_Time.Rows[i - 2].Cells["المجموع"].Value = tempTime.ToString("0.0");
                            // The S row shows the subtotal since the last reset.
                            dgv_Time.Rows[i].Cells["المجموع"].Value = TotalPrice1.ToString("0.0");
                        }
                        else if (dgv_Time.Rows[i - 2].Cells["الحالة"].Value.ToString().StartsWith("Y"))
                        {
                            // A segment opened by a Y row is charged up to the current time. The
                            // subtotal then restarts, and the next segment starts from this row.
                            startTime = DateTime.Now;
                            if (startTime.Subtract(endTime).TotalHours < 0) endTime = endTime.AddDays(-1);
                            tempTime = price * startTime.Subtract(endTime).TotalHours;
                            TotalPrice += tempTime;
                            TotalPrice1 += tempTime;
                            dgv_Time.Rows[i - 2].Cells["المجموع"].Value = tempTime.ToString("0.0");
                            TotalPrice1 = 0;
                            double.TryParse(dgv_Time.Rows[i].Cells[0].Value.ToString(), out price);
                            DateTime.TryParse(dgv_Time.Rows[i].Cells[1].Value.ToString() + ' ' + dgv_Time.Rows[i].Cells[2].Value.ToString(), out startTime);
                        }
                        else
                        {
                            DateTime.TryParse(dgv_Time.Rows[i].Cells[1].Value.ToString() + ' ' + dgv_Time.Rows[i].Cells[2].Value.ToString(), out startTime);
                            if (startTime.Subtract(endTime).TotalHours < 0) endTime = endTime.AddDays(-1);
                            tempTime = price * startTime.Subtract(endTime).TotalHours;
                            TotalPrice += tempTime;
                            TotalPrice1 += tempTime;
                            dgv_Time.Rows[i - 2].Cells["المجموع"].Value = tempTime.ToString("0.0");
                            double.TryParse(dgv_Time.Rows[i].Cells[0].Value.ToString(), out price);
                        }
                    }

                    // While TimerNotEnd is set and the last row is not an S row, the last segment
                    // is still open. It is charged from its own time to now, at its own price.
                    if (TimerNotEnd && !dgv_Time.Rows[dgv_Time.Rows.Count - 1].Cells["الحالة"].Value.ToString().StartsWith("S"))
                    {
                        if (dgv_Time.Rows[dgv_Time.Rows.Count - 1].DefaultCellStyle.BackColor != Color.Red)
                        {
                            dgv_Time.Rows[dgv_Time.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Green;
                            dgv_Time.Rows[dgv_Time.Rows.Count - 1].DefaultCellStyle.SelectionBackColor = Color.Green;
                        }
                        DateTime.TryParse(dgv_Time.Rows[dgv_Time.Rows.Count - 1].Cells[1].Value.ToString() + ' ' + dgv_Time.Rows[dgv_Time.Rows.Count - 1].Cells[2].Value.ToString(), out startTime);
                        endTime = DateTime.Now;
                        double.TryParse(dgv_Time.Rows[dgv_Time.Rows.Count - 1].Cells[0].Value.ToString(), out price);
                        if (endTime.Subtract(startTime).TotalHours < 0) startTime = startTime.AddDays(-1);
                        tempTime = price * endTime.Subtract(startTime).TotalHours;
                        TotalPrice += tempTime;
                        TotalPrice1 += tempTime;
                        dgv_Time.Rows[dgv_Time.Rows.Count - 1].Cells["المجموع"].Value = tempTime.ToString("0.0");
                    }

                    double result = 0;
                    double.TryParse(txt_Discount.Text, out result);

                    // The grand total is time plus foods, minus discount, minus money. For
                    // example, 30 + 15 - 5 - 10 shows 30.00. An unparsable foods or money box
                    // throws, and the catch leaves both labels as they were on the previous tick.
                    LTOTALCOSTS.Text = ((TotalPrice + double.Parse(txt_TotFoods.Text) - result - double.Parse(txt_TotMoney.Text))).ToString("0.00");
                    txt_TotTime.Text = TotalPrice.ToString("0.00");

                }
                catch { }
            }
        }
      
        /// <summary>
        /// Checks each Label or PLSControl in P_Tables against its resource and turns the control
        /// Maroon once the resource's time is up.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            Classes.Resources res = null;
            foreach (Control item in P_Tables.Controls)
            {
                if (item is Label || item is PLSControl)
                {
                    // The first line of a control's Tag holds the resource id. Controls with no
                    // matching resource in listRes are left alone.
                    res = listRes.FirstOrDefault(it => it.ResourceId.ToString().Equals(item.Tag.ToString().Split('\n')[0].Trim()));
                    if (res != null)
                    {
                        double time = 0;
                        // ResourceF5 is read as minutes and ResourceF6 as a start time, and the
                        // check runs only when both parse and the minutes are non-zero. For
                        // example, a start of 18:00 with 90 minutes is due at 19:30.
                        double.TryParse(res.ResourceF5, out time);
                        DateTime myDateTime;
                        if (time != 0 && DateTime.TryParse(res.ResourceF6, out myDateTime))
                        {
                            try
                            {
                                myDateTime = myDateTime.AddMinutes(time);
                            }
                            catch (Exception ex)
                            {
                                // A sum that overflows becomes DateTime.MaxValue, which the test
                                // below never reaches.
                                if (ex is ArgumentOutOfRangeException)
                                {
                                    myDateTime = DateTime.MaxValue;
                                }
                            }
                            if (DateTime.Now.Subtract(myDateTime).TotalMinutes >= 0)
                            {
                                // The alarm sounds only when the control first turns Maroon, and
                                // not while ManualTimer2 is set. The Maroon colour then keeps it
                                // from repeating on later ticks.
                                if (!ManualTimer2 && item.BackColor != Color.Maroon)
                                {
                                    System.Media.SoundPlayer player;
                                    player = new System.Media.SoundPlayer(@"SystemFiles/Sounds/Alarm.wav");
                                    player.Play();
                                }
                                item.BackColor = Color.Maroon;
                            }
                        }
                    }
                }
            }
        }
      
        /// <summary>
        /// Prices a time grid in the same way as timer1_Tick, but without colouring and using the
        /// الحالة1 and المجموع1 columns. It returns a new line followed by the time total to two
        /// decimals, or an empty string for an empty grid. After an exception it returns the total
        /// reached so far.
        /// </summary>
        string Timer1Function(DataGridView dgv)
        {
            if (dgv.Rows.Count == 0) return "";
            else
            {
                double TotalTime = 0;
                double TotalPrice = 0;
                double TotalPrice1 = 0;

                try
                {
                    bool first = false;
                    double price = 0;
                    DateTime endTime = DateTime.Now, startTime = DateTime.Now;

                    DateTime.TryParse(dgv.Rows[0].Cells[1].Value.ToString() + ' ' + dgv.Rows[0].Cells[2].Value.ToString(), out endTime);
                    price = double.Parse(dgv.Rows[0].Cells[0].Value.ToString());
                    double tempTime = 0;
                    for (int i = 1; i < dgv.Rows.Count; i++)
                    {
                        if (dgv.Rows[i].Cells[0].Value.ToString().Equals("")) continue;
                        if (first) endTime = startTime; else first = true;
                        if (dgv.Rows[i].Cells["الحالة1"].Value.ToString().StartsWith("Y"))
                        {
                            if (dgv.Rows[i].DefaultCellStyle.BackColor != Color.Red)
                            {
                            }
                        }
                        else
                        {
                            if (dgv.Rows[i].DefaultCellStyle.BackColor != Color.Red) { }
                        }
                        if (dgv.Rows[i - 2].Cells["الحالة1"].Value.ToString().StartsWith("S"))
                        {
                            double.TryParse(dgv.Rows[i].Cells[0].Value.ToString(), out price);
                            DateTime.TryParse(dgv.Rows[i].Cells[1].Value.ToString() + ' ' + dgv.Rows[i].Cells[2].Value.ToString(), out startTime);
                        }
                        else if (dgv.Rows[i].Cells["الحالة1"].Value.ToString().StartsWith("S"))
                        {
                            DateTime.TryParse(dgv.Rows[i].Cells[1].Value.ToString() + ' ' + dgv.Rows[i].Cells[2].Value.ToString(), out startTime);
                            if (startTime.Subtract(endTime).TotalHours < 0) endTime = endTime.AddDays(-1);
                            tempTime = price * startTime.Subtract(endTime).TotalHours;
                            TotalPrice += tempTime;
                            TotalPrice1 += tempTime;
                            dgv.Rows[i - 2].Cells["المجموع1"].Value = tempTime.ToString("0.0");
                            dgv.Rows[i].Cells["المجموع1"].Value = TotalPrice1.ToString("0.0");
                        }
                        else if (dgv.Rows[i - 2].Cells["الحالة1"].Value.ToString().StartsWith("Y"))
                        {
                            startTime = DateTime.Now;
                            if (startTime.Subtract(endTime).TotalHours < 0) endTime = endTime.AddDays(-1);
                            tempTime = price * startTime.Subtract(endTime).TotalHours;
                            TotalPrice += tempTime;
                            TotalPrice1 += tempTime;
                            dgv.Rows[i - 2].Cells["المجموع1"].Value = tempTime.ToString("0.0");
                            TotalPrice1 = 0;
                            double.TryParse(dgv.Rows[i].Cells[0].Value.ToString(), out price);
                            DateTime.TryParse(dgv.Rows[i].Cells[1].Value.ToString() + ' ' + dgv.Rows[i].Cells[2].Value.ToString(), out startTime);
                        }
                        else
                        {
                            DateTime.TryParse(dgv.Rows[i].Cells[1].Value.ToString() + ' ' + dgv.Rows[i].Cells[2].Value.ToString(), out startTime);
                            if (startTime.Subtract(endTime).TotalHours < 0) endTime = endTime.AddDays(-1);
                            tempTime = price * startTime.Subtract(endTime).TotalHours;
                            TotalPrice += tempTime;
                            TotalPrice1 += tempTime;
                            dgv.Rows[i - 2].Cells["المجموع1"].Value = tempTime.ToString("0.0");
                            double.TryParse(dgv.Rows[i].Cells[0].Value.ToString(), out price);
                        }
                    }

                    if (TimerNotEnd && !dgv.Rows[dgv.Rows.Count - 1].Cells["الحالة1"].Value.ToString().StartsWith("S"))
                    {
                        if (dgv.Rows[dgv.Rows.Count - 1].DefaultCellStyle.BackColor != Color.Red)
                        {

                        }
                        DateTime.TryParse(dgv.Rows[dgv.Rows.Count - 1].Cells[1].Value.ToString() + ' ' + dgv.Rows[dgv.Rows.Count - 1].Cells[2].Value.ToString(), out startTime);
                        endTime = DateTime.Now;
                        double.TryParse(dgv.Rows[dgv.Rows.Count - 1].Cells[0].Value.ToString(), out price);
                        if (endTime.Subtract(startTime).TotalHours < 0) startTime = startTime.AddDays(-1);
                        tempTime = price * endTime.Subtract(startTime).TotalHours;
                        TotalPrice += tempTime;
                        TotalPrice1 += tempTime;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["المجموع1"].Value = tempTime.ToString("0.0");
                    }

                }
                catch { }


                double result = 0;
                double.TryParse(txt_Discount.Text, out result);
                // The leading new line puts the total below a label's text. Callers that parse the
                // result trim it first.
                return Environment.NewLine + TotalPrice.ToString("0.00");
            }
        }

        private void txt_Note_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // AutoSave is true only while the save call made on Enter is running.
                AutoSave = true;
                btn_Save_Click(null, null);
                AutoSave = false;
            }
        }
      
        /// <summary>
        /// Refreshes the figures on every station panel by loading each station into the hidden
        /// test grids. A PLSControl panel gets the food total, the time total and their sum with
        /// the money total. A label gets the second line of its Tag followed by the time total on a
        /// new line.
        /// </summary>
        private void TimerAll_Tick(object sender, EventArgs e)
        {
            // The loaders overwrite these shared fields for every station. The saved copies are
            // put back after the loop, even when an exception stops it early.
            var savedInvoice = invoice;
            var savedRoomId = RoomId;
            var savedRoomName = RoomName;
            var savedCol5 = Col5;
            var savedCol6 = Col6;
            try
            {
                string minOfTime = "";
                for (int index = 0; index < P_Tables.Controls.Count; index++)
                {
                    // Controls whose back colour equals ControlsStyle.getColor(0, 0) are skipped.
                    if (P_Tables.Controls[index].BackColor == Style.ControlsStyle.getColor(0, 0)) continue;
                    dgv_Test_Time.Rows.Clear();
                    // fillFoodData and the other loaders read and overwrite the form-wide RoomId,
                    // RoomName, invoice and Col6. After this loop those fields are set back to
                    // the on-screen station's values.
                    RoomId = int.Parse(P_Tables.Controls[index].Tag.ToString().Split('\n')[0].Trim());
                    RoomName = P_Tables.Controls[index].Text;
                    fillFoodData(dgv_Test_Food);
                    fillMoneyData(dgv_Test_Money);
                    fillTimeData(dgv_Test_Time);

                    // txt_TotFoods and txt_TotMoney are read just after the loaders have set them
                    // for this station, so their values belong to it.
                    if (P_Tables.Controls[index] is PLSControl)
                    {
                        minOfTime = Timer1Function(dgv_Test_Time).Trim();
                        double temp1;
                        // The time total is parsed after trimming the leading new line from
                        // Timer1Function's result.
                        double.TryParse(Timer1Function(dgv_Test_Time).Trim(), out temp1);
                        double temp2;
                        double.TryParse(txt_TotFoods.Text, out temp2);
                        double temp3;
                        double.TryParse(txt_TotMoney.Text, out temp3);
                        ((PLSControl)P_Tables.Controls[index]).L_Food = temp2.ToString("0.0");
                        ((PLSControl)P_Tables.Controls[index]).L_Time = temp1.ToString("0.0");
                        ((PLSControl)P_Tables.Controls[index]).L_Total = (temp1 + temp2 + temp3).ToString("0.0");
                    }
                    else P_Tables.Controls[index].Text = P_Tables.Controls[index].Tag.ToString().Split('\n')[1].Trim() + Timer1Function(dgv_Test_Time);
                }
            }
            catch { }
            invoice = savedInvoice;
            RoomId = savedRoomId;
            RoomName = savedRoomName;
            Col5 = savedCol5;
            Col6 = savedCol6;
        }
      
        /// <summary>
        /// Builds a Price/Start/End table of session segments from saved PlayStation data with key
        /// "0". Each Start and End joins data3 and data2 with a space. It returns null when there
        /// is no invoice id above 0, and an empty table with no columns when nothing is stored.
        /// </summary>
        DataTable GetPS_Times()
        {
            DataTable result = new DataTable();
            if (invoice == null || !(invoice.InvoiceId > 0)) return null;
            var pricesList = Classes.InvoicesData.retreive(invoice.InvoiceId + "", "PlayStation", "0");
            if (pricesList.Count > 0)
            {
                string[] pricing = pricesList[0].data1.Split(',');
                string[] pricing2 = pricesList[0].data2.Split(',');
                string[] pricing3 = pricesList[0].data3.Split(',');
                result.Columns.Add("Price");
                result.Columns.Add("Start");
                result.Columns.Add("End");
                for (int i = 0; i < pricing.Length; i++)
                {
                    // The first entry opens a row whose End is still empty.
                    if (result.Rows.Count == 0) { result.Rows.Add(pricing[i], pricing3[i] + " " + pricing2[i], ""); continue; }
                    // A توقف entry only closes the open row at its own time.
                    if (pricing[i].Equals("توقف"))
                    {
                        result.Rows[result.Rows.Count - 1][2] = pricing3[i] + " " + pricing2[i];
                        continue;
                    }
                    // Any other entry closes the open row at its time, if that row is still open,
                    // and then opens a new row. A blank price inherits the previous row's price.
                    // For example, (20, 18:00), (30, 19:00), (توقف, 20:00) give 20 from 18:00 to
                    // 19:00 and 30 from 19:00 to 20:00.
                    if (string.IsNullOrWhiteSpace(result.Rows[result.Rows.Count - 1][2].ToString())) result.Rows[result.Rows.Count - 1][2] = pricing3[i] + " " + pricing2[i];
                    string newPrice = pricing[i]; if (string.IsNullOrWhiteSpace(pricing[i])) newPrice = result.Rows[result.Rows.Count - 1][0].ToString();
                    result.Rows.Add(newPrice, pricing3[i] + " " + pricing2[i], "");
                }
                // A row still open at the end runs until now, written in
                // GlobalVars.DateTimeFormat.
                if (string.IsNullOrWhiteSpace(result.Rows[result.Rows.Count - 1][2].ToString()))
                {
                    result.Rows[result.Rows.Count - 1][2] = DateTime.Now.ToString(Welcome.Globals.GlobalVars.DateTimeFormat);
                }
            }
            return result;
        }
       
        /// <summary>
        /// Routes edits in the time grid by column header text. Time and date cells open a
        /// date-time picker, and price cells open the station's price list. Other cells, and every
        /// cell while Loading, are blocked only when empty.
        /// </summary>
        private void dgv_Time_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (Loading || (!dgv_Time.Columns[e.ColumnIndex].HeaderText.Contains("وقت") && !dgv_Time.Columns[e.ColumnIndex].HeaderText.Contains("التاريخ") && !dgv_Time.Columns[e.ColumnIndex].HeaderText.Contains("سعر")))
            {
                if (dgv_Time.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || dgv_Time.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim() == "")
                    e.Cancel = true;
            }
            else
            {
                try
                {
                    if (dgv_Time.Columns[e.ColumnIndex].HeaderText.Contains("وقت") || dgv_Time.Columns[e.ColumnIndex].HeaderText.Contains("التاريخ"))
                    {
                        // prevmytime keeps the old text with the ص and م markers turned into AM
                        // and PM, matching how CellEndEdit normalises the new value.
                        prevmytime = dgv_Time.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace("ص", "AM").Replace("م", "PM").Trim();
                        try
                        {
                            DateTime mydate;
                            DateTime.TryParse(dgv_Time.Rows[e.RowIndex].Cells[1].Value.ToString() + " " + dgv_Time.Rows[e.RowIndex].Cells[2].Value.ToString(), out mydate);

                            // The picker starts from the row's own date and time, and cancelling
                            // it leaves the cells unchanged.
                            var Mythedate = ScreenMessages.GetPanelDate1("أدخل التاريخ", true, true, btn1Text: "موافق", btn2Text: "إلغاء", dateTime: mydate, dttype: "DateTime");

                            if (!Mythedate.HasValue) return;
                            // The date and start cells are written directly. The finally block
                            // cancels the grid edit in every case, so these columns are never
                            // typed into.
                            dgv_Time.Rows[e.RowIndex].Cells["date"].Value = Mythedate.HasValue ? Mythedate.Value.ToString(DateFormat) : null;
                            dgv_Time.Rows[e.RowIndex].Cells["start"].Value = Mythedate.HasValue ? Mythedate.Value.ToString(TimeFormat) : null;
                        }
                        catch { }
                        finally { e.Cancel = true; }
                    }
                    else if (dgv_Time.Columns[e.ColumnIndex].HeaderText.Contains("سعر"))
                    {
                        prevmytime = dgv_Time.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim();
                        try
                        {
                            // CallLayout returns -1 when the resource has no price list, and the
                            // grid edit then goes on as ordinary typing.
                            string newPrice = CallLayout();
                            if (newPrice == "-1") return;
                            if (!string.IsNullOrWhiteSpace(newPrice))
                                dgv_Time.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = newPrice;
                        }
                        catch { }
                    }
                }
                catch (Exception ex) { MessageBox.Show(ex.Message); }
            }

        }
        /// <summary>
        /// Writes a UsersLog entry when a price or time cell ends with text different from
        /// prevmytime, naming the station by the first line of RoomName. An empty prevmytime skips
        /// logging.
        /// </summary>
        private void dgv_Time_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            if (Loading || (!dgv_Time.Columns[e.ColumnIndex].HeaderText.Contains("وقت") && !dgv_Time.Columns[e.ColumnIndex].HeaderText.Contains("سعر")) || prevmytime == "") return;
            try
            {
                if (dgv_Time.Columns[e.ColumnIndex].HeaderText.Contains("سعر"))
                {
                    if (prevmytime != dgv_Time.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim())
                    {
                        Classes.UsersLog ul = new Classes.UsersLog
                        {
                            Action = "new",
                            LType = "PlayStation",
                            Title = "PlayStationCost",
                            OPName = "Price",
                            TDate = DateTime.Now,
                            UserId = Global.UserParameter.CurrentUser.UserId,
                            LData = "Prev Price: " + prevmytime + " - Next Price:" + dgv_Time.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim() + " - شاشة (" + RoomName.Split('\n')[0].Trim() + ")"
                        };
                        // Clearing prevmytime keeps the same change from being logged twice.
                        ul.insert(); prevmytime = "";
                    }
                }
                else if (dgv_Time.Columns[e.ColumnIndex].HeaderText.Contains("وقت"))
                {
                    if (prevmytime != dgv_Time.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace("ص", "AM").Replace("م", "PM").Trim())
                    {
                        Classes.UsersLog ul = new Classes.UsersLog
                        {
                            Action = "new",
                            LType = "PlayStation",
                            Title = "PlayStationTime",
                            OPName = "Time",
                            TDate = DateTime.Now,
                            UserId = Global.UserParameter.CurrentUser.UserId,
                            LData = "Prev Time: " + prevmytime + " - Next Time:" + dgv_Time.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace("ص", "AM").Replace("م", "PM").Trim() + " - شاشة (" + RoomName.Split('\n')[0].Trim() + ")"
                        };
                        ul.insert();
                        prevmytime = "";
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }

        }

        /// <summary>
        /// Sizes PP to the home tab control, 20 pixels shorter, and stops if the tab control has
        /// zero size. With a null sender, as from PP_Paint, only the size is set. Otherwise r_color
        /// is emptied and the layout is rebuilt by LoadSalat and putItemsAll, and then the discount
        /// and foods-total boxes are aligned to dgv_Foods.
        /// </summary>
        private void PP_Resize(object sender, EventArgs e)
        {
            try
            {
                if (Welcome.StartForm.myHome.tabControl1.Width == 0 || Welcome.StartForm.myHome.tabControl1.Height == 0) return;
                PP.Width = Welcome.StartForm.myHome.tabControl1.Width;
                PP.Height = Welcome.StartForm.myHome.tabControl1.Height - 20;
                if (sender == null || PP.Width <= 0) return;
                r_color.Clear();
                LoadSalat();
                putItemsAll();
                label6.Left = txt_Discount.Left = dgv_Foods.Right - txt_Discount.Width;
                label4.Left = txt_TotFoods.Left = dgv_Foods.Left;
                dgv_Foods.Width = L_Split1.Left - L_Split2.Right - 40;
                dgv_Foods.Left = L_Split1.Left + 10;
            }
            catch { }
        }
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            // Only the first paint triggers the sizing.
            if (first)
            {
                PP_Resize(null, null);
                first = false;
            }
        }

        /// <summary>
        /// Lets the user pick a price from the station's list, writes it to txt_cost and clicks
        /// btn_ChangeTime to apply it. A result of -1 or a blank one changes nothing.
        /// </summary>
        private void txt_cost_Click(object sender, EventArgs e)
        {
            try
            {
                string newPrice = CallLayout();
                if (newPrice == "-1") return;
                if (!string.IsNullOrWhiteSpace(newPrice))
                {
                    txt_cost.Text = newPrice;
                    btn_ChangeTime.PerformClick();
                }


            }
            catch { }
        }
        /// <summary>
        /// Shows the current resource's ResourceF1 entries, split on commas, as buttons whose
        /// labels and values are the same, and returns the value picked. For example, "20,30,40"
        /// offers three buttons. A blank ResourceF1 returns -1 and an exception returns an empty
        /// string, so callers treat both as no change.
        /// </summary>
        private string CallLayout()
        {
            try
            {
                var rr = Classes.Resources.retreiveResource(RoomId);
                if (rr.ResourceF1.Trim().Length == 0) return "-1";
                var fff1 = rr.ResourceF1.Trim().Split(',').ToList();
                var newPrice = ListButtons.Show(fff1, fff1, null, false);
                return newPrice;
            }
            catch { }
            return "";
        }
    }
}
