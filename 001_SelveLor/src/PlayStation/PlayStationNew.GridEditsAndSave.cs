/*
 * Handles edits to the foods, payments and time grids of a play-station session form, and saves
 * the session as a sell invoice. Grid handlers update running totals held in text boxes
 * (txt_TotMoney, txt_TotFoods) and the shared fields NewDof3a, AutoSave and selectedCount. Most of
 * them then call btn_Save_Click with AutoSave set, so the save is silent and does not print. Each
 * save runs getData to rebuild the invoice header and food lines, Save_Time to append time-session
 * lines and store the raw time grid, and Save_Money to write the payment summary and two money
 * lines, followed by an edit insert. Returned-item dictionaries fill up as sent rows are deleted,
 * and they are printed and cleared only by a save that is not automatic.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.PlayStation
{
    public partial class PlayStationNew : Form
    {
        /// <summary>
        /// Adds a payment of Val toward the foods total, txt_TotFoods. Only rows whose column 0 is
        /// "0" form the open payment, and new amounts are merged into them. When NewDof3a is set,
        /// the open rows are first frozen as "0.5" and a new open row is started. ItemId is stored
        /// in column 3 so a later deletion can find the food row it paid for.
        /// </summary>
        private void AddNewVal(string Val, string ItemId = "")
        {
            // Every path, including the early returns and swallowed parse errors, still reaches
            // the finally block, so an auto-save happens even when nothing was added.
            try
            {
                // total is the paid amount after this payment. For example, with Val 50 and 60
                // already paid, total is 110.
                double total = Double.Parse(Val) + Double.Parse(txt_TotMoney.Text);
                double totit = Double.Parse(txt_TotFoods.Text);
                double tot1 = Double.Parse(txt_TotMoney.Text);
                // A red money panel means the foods total is already fully paid, so no further
                // payment is taken.
                if (P_Money.BackColor == Color.Red)
                    return;
                // Overpayment is refused and the status bar shows what is still due. With foods
                // 100, paid 60 and Val 50, the total of 110 exceeds 100, and the message shows 40.
                if (total > totit)
                {
                    ControlsStyle.StatusBarStyle(PP, "أنت تحتاج إلى ( " + (totit - tot1).ToString() + " ) فقط", false, 20, 850, 60, 488);

                    return;
                }
                int i = dgv_Money.Rows.Count;
                // The first payment always opens a new row. Reaching the foods total exactly locks
                // the panel red and enables closing.
                if (i == 0)
                {
                    dgv_Money.Rows.Add(new object[] { "0", "0", Val, ItemId });
                    txt_TotMoney.Text = total.ToString("0.0");
                    NewDof3a = false;

                    if (total == totit)
                    {
                        P_Money.BackColor = Color.Red;
                        btn_Close.Enable = true;
                    }
                    return;
                }
                else if (NewDof3a)
                {
                    // After a payment row was deleted, the current open rows are marked "0.5" so
                    // that the new amount starts its own "0" row instead of merging into them.
                    for (int Ro = 0; Ro < dgv_Money.Rows.Count; Ro++)
                        if ("0".Equals(dgv_Money.Rows[Ro].Cells[0].Value))
                            dgv_Money.Rows[Ro].Cells[0].Value = "0.5";
                    txt_TotMoney.Text = total.ToString("0.0");
                    NewDof3a = false;

                    if (total == totit)
                    {
                        P_Money.BackColor = Color.Red;
                        btn_Close.Enable = true;
                    }

                    dgv_Money.Rows.Add(new object[] { "0", "0", Val, ItemId });

                    return;
                }
                // This is the normal case: the amount is added to column 2 of each open "0" row,
                // and no new row is created.
                for (int Ro = 0; Ro < dgv_Money.Rows.Count; Ro++)
                    if (dgv_Money.Rows[Ro].Cells[0].Value.Equals("0"))
                        dgv_Money.Rows[Ro].Cells[2].Value = Double.Parse(dgv_Money.Rows[Ro].Cells[2].Value.ToString()) + Double.Parse(Val);

                txt_TotMoney.Text = total.ToString("0.0");
                if (total == totit)
                {
                    P_Money.BackColor = Color.Red;
                    btn_Close.Enable = true;
                }
            }
            catch
            {


            }
            finally
            {
                // AutoSave is raised only for the duration of the call, so btn_Save_Click skips
                // printing, the success message and clearing the returned-item dictionaries.
                AutoSave = true;
                btn_Save_Click(null, null);
                AutoSave = false;
            }
        }




        /// <summary>
        /// Removes only the first payment row whose amount equals Val, so duplicate amounts are
        /// removed one per call. It lowers the paid total and restores the panel colour when
        /// payments fall below the foods total.
        /// </summary>
        private void deleteVal(string Val)
        {
            for (int i = 0; i < dgv_Money.Rows.Count; i++)
            {
                string value = dgv_Money.Rows[i].Cells[2].Value.ToString();
                // Cells containing "PM" are time values, not amounts, and would fail to parse, so
                // they are skipped.
                if (value.Contains("PM"))
                    continue;
                double dValue = Double.Parse(value);
                if (Double.Parse(Val) == dValue)
                {
                    double tot = Double.Parse(txt_TotMoney.Text);
                    txt_TotMoney.Text = (tot - dValue).ToString("0.0");
                    dgv_Money.Rows.RemoveAt(i);
                    if (Double.Parse(txt_TotMoney.Text) < Double.Parse(txt_TotFoods.Text))
                    {
                        P_Money.BackColor = ControlsStyle.getColor(1, 0); ;
                    }
                    break;
                }
            }

        }
        /// <summary>
        /// Double-clicking a food row deletes it and then recomputes the foods total. A black row
        /// is never deleted. A red row can be deleted only when the system option
        /// "TouchOrder-Cancel" is "Y", and its deletion is recorded for the return printout.
        /// </summary>
        private void dgv_Foods_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1)
                    return;

                if (dgv_Foods.Rows[e.RowIndex].DefaultCellStyle.BackColor == Color.Red)
                {
                    // With the option off, a message panel is shown and the row stays.
                    if (Classes.Database.SystemOptions.GetVal("TouchOrder-Cancel") != "Y")
                    {
                        Style.ScreenMessages.GetPanel("لا يمكن الحذف !", "تم الإرسال للمطبخ", true, false, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396, false);
                        return;
                    }

                    // Quantities are summed per item id (column 0). The "0" prefix makes an empty
                    // cell parse as 0, and "5" becomes "05", which is 5.
                    if (!DicQuantReturned.ContainsKey(dgv_Foods.Rows[e.RowIndex].Cells[0].Value.ToString()))
                        DicQuantReturned.Add(dgv_Foods.Rows[e.RowIndex].Cells[0].Value.ToString(), double.Parse("0" + dgv_Foods.Rows[e.RowIndex].Cells[2].Value.ToString()));
                    else
                        DicQuantReturned[dgv_Foods.Rows[e.RowIndex].Cells[0].Value.ToString()] += double.Parse("0" + dgv_Foods.Rows[e.RowIndex].Cells[2].Value.ToString());

                    // Column 5 holds a comma-separated list of keys. Each key collects the item
                    // ids returned under it, and duplicates are kept.
                    var x = dgv_Foods.Rows[e.RowIndex].Cells[5].Value.ToString().Split(',');

                    foreach (var val in x)
                    {
                        if (!DicInvoiceReturned.ContainsKey(val))
                            DicInvoiceReturned.Add(val, new List<string> { dgv_Foods.Rows[e.RowIndex].Cells[0].Value.ToString() });
                        else
                            DicInvoiceReturned[val].Add(dgv_Foods.Rows[e.RowIndex].Cells[0].Value.ToString());
                    }

                }

                if (dgv_Foods.Rows[e.RowIndex].DefaultCellStyle.BackColor == Color.Black)
                    return;

                dgv_Foods.Rows.RemoveAt(e.RowIndex);
                TotFoods(dgv_Foods);

            }
            catch
            {


            }

        }


        /// <summary>
        /// Deleting a payment row subtracts its amount from the paid total, and NewDof3a is set so
        /// the next AddNewVal starts a separate payment row. The auto-save still runs in finally
        /// even when parsing fails.
        /// </summary>
        private void dgv_Money_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                if (e.RowIndex == -1)
                    return;

                string itmId = dgv_Money.Rows[e.RowIndex].Cells["itmid"].Value.ToString();

                double dof3a = Double.Parse(dgv_Money.Rows[e.RowIndex].Cells["الدفعات"].Value.ToString());
                double totdof3at = Double.Parse(txt_TotMoney.Text);
                txt_TotMoney.Text = (totdof3at - dof3a).ToString("0.0");
                dgv_Money.Rows.RemoveAt(e.RowIndex);
                if (Double.Parse(txt_TotMoney.Text) < Double.Parse(txt_TotFoods.Text))
                    P_Money.BackColor = ControlsStyle.getColor(1, 0);

                NewDof3a = true;
                // The scan runs bottom-up and clears the green mark from only the last food row
                // with the same item id whose price is an exact multiple of the removed amount.
                // For example, a price of 30 matches a payment of 15 but not one of 20.
                // selectedCount is decremented to match.
                for (int i = dgv_Foods.Rows.Count - 1; i >= 0; i--)
                {
                    if (dgv_Foods.Rows[i].Cells["السعر"].Style.BackColor.Equals(Color.Green) &&
                        itmId == dgv_Foods.Rows[i].Cells["itemid"].Value.ToString() &&
                        Double.Parse(dgv_Foods.Rows[i].Cells["السعر"].Value.ToString()) % dof3a == 0)
                    {
                        dgv_Foods.Rows[i].Cells["السعر"].Style.BackColor = dgv_Foods.Rows[i].DefaultCellStyle.BackColor;
                        selectedCount--;
                        break;
                    }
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
        /// Validates an edited time or price cell of the time grid, restyles the row and
        /// auto-saves. Edits are ignored while Loading is set, and edits to other columns are
        /// ignored too.
        /// </summary>
        private void dgv_Time_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (Loading || (!dgv_Time.Columns[e.ColumnIndex].HeaderText.Contains("وقت") && !dgv_Time.Columns[e.ColumnIndex].HeaderText.Contains("سعر")))
                return;

            try
            {

                if (dgv_Time.Columns[e.ColumnIndex].HeaderText.Contains("وقت"))
                {
                    // The Arabic morning and evening markers are replaced with AM and PM so the
                    // text can be parsed with TimeFormat under the invariant culture. The parsed
                    // value is used only to validate the text.
                    string val = dgv_Time.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace("ص", "AM").Replace("م", "PM").Trim();
                    try
                    {
                        TimeSpan a = DateTime.ParseExact(val, TimeFormat, CultureInfo.InvariantCulture).TimeOfDay;

                        timer1_Tick(null, null);

                        // The row gets the normal colours, or green when its status cell is "Y".
                        // An invalid time instead turns the row red and shows a message box and a
                        // status-bar error, and nothing is saved.
                        dgv_Time.Rows[e.RowIndex].DefaultCellStyle.BackColor = ControlsStyle.getColor(0, 30);
                        dgv_Time.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = ControlsStyle.getColor(0, 0);

                        if (dgv_Time.Rows[e.RowIndex].Cells["الحالة"].Value.ToString().Equals("Y"))
                        {
                            dgv_Time.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Green;
                            dgv_Time.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = Color.Green;
                        }

                        AutoSave = true;
                        btn_Save_Click(null, null);
                        AutoSave = false;
                    }
                    catch (Exception Ex)
                    {
                        MessageBox.Show(Ex.Message);
                        dgv_Time.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Red;
                        dgv_Time.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = Color.Red;
                        ControlsStyle.StatusBarStyle(PP, "خطأ بالوقت المدخلة", true, P_Time_Foods_Money.Left, P_Time_Foods_Money.Width, 60, P_Time_Foods_Money.Bottom - 60, 2000);

                        return;
                    }

                }
                else if (dgv_Time.Columns[e.ColumnIndex].HeaderText.Contains("سعر"))
                {
                    double val;
                    // A price that does not parse marks the row red and skips the save. A price
                    // that parses follows the same restyle-and-save path as a valid time.
                    if (Double.TryParse(dgv_Time.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out val))
                    {
                        timer1_Tick(null, null);
                        dgv_Time.Rows[e.RowIndex].DefaultCellStyle.BackColor = ControlsStyle.getColor(0, 30);
                        dgv_Time.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = ControlsStyle.getColor(0, 0);

                        if (dgv_Time.Rows[e.RowIndex].Cells["الحالة"].Value.ToString().Equals("Y"))
                        {
                            dgv_Time.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Green;
                            dgv_Time.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = Color.Green;
                        }

                        AutoSave = true;
                        btn_Save_Click(null, null);
                        AutoSave = false;
                    }
                    else
                    {
                        dgv_Time.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Red;
                        dgv_Time.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = Color.Red;
                        ControlsStyle.StatusBarStyle(PP, "خطأ بالقيمة المدخلة", true, P_Time_Foods_Money.Left, P_Time_Foods_Money.Width, 60, P_Time_Foods_Money.Bottom - 60, 2000);
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message); ;
            }

        }

        /// <summary>
        /// Editing starts only on cells that already hold a value, so empty cells stay read-only on
        /// double-click.
        /// </summary>
        private void dgv_Time_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgv_Time.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || dgv_Time.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim() == "")
                    return;
                dgv_Time.BeginEdit(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Saves the session. A new invoice is created when none exists. Otherwise theId is
        /// recovered from ManualId, which getData writes as "&lt;table&gt;-&lt;id&gt;", so "T3-125"
        /// gives 125. A parse failure keeps the current theId.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            insert = invoice == null;

            if (invoice != null)
            {
                try
                {
                    theId = long.Parse(invoice.ManualId.Contains("-") ? invoice.ManualId.Split('-')[1] : invoice.ManualId);
                }
                catch
                {

                }
            }
            // When no number is known yet, the next number comes from one of two counters. PS5
            // resources use "InvoiceID-Base-Screen" unless numbering is unified, and all others
            // use "InvoiceID-Base-PlayStation". The cached option value is updated to match.
            if (theId <= 0)
                if (listRes.FirstOrDefault(it => it.ResourceId == RoomId).ResourceF7 == "PS5" && !Orders_Unified_Number)
                {
                    theId = SystemOptions.ForTouchOrderStoreOneOption("InvoiceID-Base-Screen");
                    SystemOptions.OptionsHash["InvoiceID-Base-Screen"] = theId.ToString();
                }
                else
                {

                    theId = SystemOptions.ForTouchOrderStoreOneOption("InvoiceID-Base-PlayStation");
                    SystemOptions.OptionsHash["InvoiceID-Base-PlayStation"] = theId.ToString();
                }

            {if (insert)
            {
                // The ADD insert runs before Save_Time and Save_Money, which key their records on
                // invoice.InvoiceId.
                invoice = new Invoices();

                getData();
                invoice.InsertInvoice(Global.Enums.FormType._ADD);

                Save_Time();

                Save_Money();

                btn_Close.Enable = true;
            }
            else
            {
                getData();
                Save_Time();

                Save_Money();
            }


            // This edit insert always follows Save_Time and Save_Money, so the time lines they
            // append and the Col6 payment summary they write are part of what is stored.
            invoice.InsertInvoice(Global.Enums.FormType._EDIT);
            Resources.updateResF3(MySQLClass.cmd1, txt_ScreenName.Text, RoomId.ToString(), "ResourceF3");
            fillFoodData(dgv_Foods, invoice);
            AddedNotSaved = false;
            // Only a save that is not automatic prints and shows the success message. The message
            // is skipped when the print button triggered the save. It also prints and then clears
            // the returned-item dictionaries, so those keep building up across auto-saves.
            if (!AutoSave)
            {
                Btn_Print_Click(sender, e);

                if (sender != Btn_Print.GetPic && sender != Btn_Print.GetLabel)
                {
                    ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P_Time_Foods_Money.Left, P_Time_Foods_Money.Width, 60, P_Time_Foods_Money.Bottom - 60, 2000);

                }

                PrintRetured();
                DicInvoiceReturned.Clear();
                DicQuantReturned.Clear();
            } }

        }

        /// <summary>
        /// Rebuilds the invoice header and one detail line per food row, replacing any earlier
        /// detail list. Because of this, the time lines that Save_Time appends are not duplicated
        /// across saves.
        /// </summary>
        void getData()
        {


            List<InvoicesDet> InvDetList = new List<InvoicesDet>();
            int rowCount = 0;
            foreach (DataGridViewRow row in dgv_Foods.Rows)
            {

                // A row with an empty item id is not saved, and it empties DicInvoice.
                if (row.Cells[0].Value.ToString().Equals(""))
                {
                    DicInvoice.Clear();
                }
                else
                {
                    InvoicesDet item = new InvoicesDet();

                    item.theItemId = row.Cells[0].Value.ToString();

                    // Only rows not marked red are indexed in DicInvoice by their comma-separated
                    // column-5 keys.
                    if (row.DefaultCellStyle.BackColor != Color.Red)
                    {//أنها غير مرتجع
                        var lc5 = row.Cells[5].Value.ToString().Split(',');
                        foreach (var val in lc5)
                            if (!DicInvoice.ContainsKey(val))
                                DicInvoice.Add(val, new List<string> { item.theItemId });
                            else
                                DicInvoice[val].Add(item.theItemId);

                    }
                    if (row.Cells["printed"].Value == null)
                        item.Col4 = 0;
                    else
                    {
                        double x;
                        // TryParse leaves 0 when the "printed" text is not a number, so Col4 falls
                        // back to 0 just as it does for a null cell.
                        double.TryParse(row.Cells["printed"].Value.ToString(), out x);
                        item.Col4 = x;
                    }



                    // Sold quantities are stored negated, so a quantity of 2 is saved as -2.
                    item.Quantity = -1 * Double.Parse(row.Cells[2].Value.ToString());
                    item.Status = "B";
                    item.Price = Double.Parse(row.Cells[3].Value.ToString());
                    // The store is the user's default store, with 1 used when that is blank or
                    // "0".
                    item.StoreId = ((UserParameter.CurrentUser.DefStore == "" || UserParameter.CurrentUser.DefStore == "0")) ? 1 : int.Parse(UserParameter.CurrentUser.DefStore);
                    // rowCount counts only saved rows, so listCol5 is matched by position among
                    // non-empty rows, and the Col5 field is used once the list runs out.
                    if (listCol5.Count > rowCount)
                        item.Col5 = listCol5[rowCount];
                    else item.Col5 = Col5.ToString();
                    item.Col6 = Col6;
                    InvDetList.Add(item);

                    rowCount++;
                }
            }


            invoice.GetDate = DateTime.Now;
            invoice.InvoiceNote = txt_Note.Text;
            invoice.InvoiceDate = DateTime.Now;
            invoice.InvoiceDetailList = InvDetList;
            invoice.invoiceType = "Sell";
            invoice.ManualId = LTables.Text + "-" + theId.ToString();
            invoice.ResourceId = RoomId;
            invoice.theAccountId = UserParameter.CurrentUser.DefDiscountOutBox;

            invoice.InvoiceNote = txt_Note.Text.Trim();
            if (double.Parse(txt_Discount.Text) > 0)
            {
                invoice.DiscountId = 1;
                invoice.DiscountValue = txt_Discount.Text;
            }
            else
            {
                invoice.DiscountId = 0;
                invoice.DiscountValue = "0.0";
            }

            // The invoice value is the foods total plus the time total. The discount is recorded
            // separately and is not subtracted here.
            invoice.totValue = double.Parse(txt_TotFoods.Text) + double.Parse(txt_TotTime.Text);
        }

        /// <summary>
        /// Writes the payments: a summary string goes into Col6 of every detail line, and two money
        /// lines carry the paid total. Each line is updated if one of its type already exists for
        /// the invoice, and inserted otherwise.
        /// </summary>
        void Save_Money()
        {
            List<MoneyDet> dtl = MoneyDet.retreiveMoneyDetListByInvoiceId(invoice.InvoiceId);


            string Dof3at2 = "";
            double dof3atAcc = double.Parse(txt_TotMoney.Text);
            for (int i = 0; i < dgv_Money.Rows.Count; i++)
            {
                // The summary has the form "itemid,amount" for each row, joined by "|". Rows with
                // ItmId 12 and amount 50, and an empty ItmId with amount 30, give "12,50|,30". The
                // trailing "|" is cut below.
                Dof3at2 += dgv_Money.Rows[i].Cells["ItmId"].Value.ToString() + "," + dgv_Money.Rows[i].Cells[2].Value.ToString() + "|";
            }
            if (Dof3at2.Length > 0)
                Dof3at2 = Dof3at2.Substring(0, Dof3at2.Length - 1);


            // This runs after Save_Time, so the time-session lines receive the summary as well.
            invoice.InvoiceDetailList.ForEach(it => it.Col6 = Dof3at2);
            long MoneyId = MoneyDet.retreiveMoneyIdByInvoiceId(invoice.InvoiceId);


            // The "dofaaAcc" line puts the paid total on the negative side of the user's capital
            // account.
            MoneyDet detAcc = dtl.FirstOrDefault(it => it.MoneyDetType == "dofaaAcc");
            if (detAcc == null)
                detAcc = new MoneyDet();

            detAcc.MoneyId = MoneyId;
            detAcc.theAccountId = UserParameter.CurrentUser.DefCapitalAcc;
            detAcc.invoiceId = invoice.InvoiceId;
            detAcc.MoneyDetType = "dofaaAcc";
            detAcc.MoneyNeg = dof3atAcc;
            detAcc.Checks = 0;
            if (!(detAcc.DetId > 0))
                detAcc.insert(MySQLClass.cmd1, "moneydet");
            else
                detAcc.update();




            // The "dofaaBox" line puts the same amount on the positive side of the user's money
            // box, balancing the "dofaaAcc" line.
            MoneyDet detBox = dtl.FirstOrDefault(it => it.MoneyDetType == "dofaaBox");
            if (detBox == null)
                detBox = new MoneyDet();

            detBox.MoneyId = MoneyId;
            detBox.theAccountId = UserParameter.CurrentUser.DefMoneyBox;

            detBox.invoiceId = invoice.InvoiceId;
            detBox.MoneyDetType = "dofaaBox";
            detBox.MoneyPos = dof3atAcc;
            detBox.Checks = 0;
            if (!(detBox.DetId > 0))
                detBox.insert(MySQLClass.cmd1, "moneydet");
            else
                detBox.update();

        }

        /// <summary>
        /// Groups non-black time rows into sessions, and each session becomes one detail line. Row
        /// cells are read as 0 hours text, 1 time, 2 date, 3 price and 4 note. A row whose column 0
        /// is "توقف" is merged into the current session instead of opening a new one. Afterwards
        /// the raw grid is stored separately in InvoicesData.
        /// </summary>
        void Save_Time()
        {
            List<string> StartDate = new List<string>();
            List<string> Hours = new List<string>();
            List<string> Notes = new List<string>();

            List<string> StartTime = new List<string>();
            List<double> Price = new List<double>();
            int i = 0;
            while (i < dgv_Time.Rows.Count)
            {
                if (dgv_Time.Rows[i].DefaultCellStyle.BackColor == Color.Black)
                {
                    i++;
                    continue;
                }
                // The first row opens a session whose StartDate entry is "date&time".
                if (StartDate.Count == 0)
                {
                    StartDate.Add(dgv_Time.Rows[i].Cells[2].Value.ToString() + '&' + dgv_Time.Rows[i].Cells[1].Value.ToString());
                    Hours.Add(dgv_Time.Rows[i].Cells[0].Value.ToString());
                    Notes.Add(dgv_Time.Rows[i].Cells[4].Value.ToString());
                    StartTime.Add(dgv_Time.Rows[i].Cells[1].Value.ToString());
                }
                else if (dgv_Time.Rows[i].Cells[0].Value.ToString().Equals("توقف"))
                {
                    // A "توقف" row extends the open session. It adds "$date&time" to StartDate, "
                    // - time" to StartTime, and joins its note and hours text with "-".
                    StartDate[StartDate.Count - 1] += "$" + dgv_Time.Rows[i].Cells[2].Value.ToString() + '&' + dgv_Time.Rows[i].Cells[1].Value.ToString();
                    Notes[Notes.Count - 1] += "-" + dgv_Time.Rows[i].Cells[4].Value.ToString();
                    Hours[Hours.Count - 1] += "-" + dgv_Time.Rows[i].Cells[0].Value.ToString();
                    StartTime[StartTime.Count - 1] += " - " + dgv_Time.Rows[i].Cells[1].Value.ToString();
                }

                else
                {
                    // When the open entry has no "-" yet, this row's date and time are first
                    // appended to it as "$date&time", and then the row opens a new session.
                    if (!StartDate[StartDate.Count - 1].Contains("-"))
                    {
                        StartDate[StartDate.Count - 1] += "$" + dgv_Time.Rows[i].Cells[2].Value.ToString() + '&' + dgv_Time.Rows[i].Cells[1].Value.ToString();
                        Notes[Notes.Count - 1] += "-" + dgv_Time.Rows[i].Cells[4].Value.ToString();
                        Hours[Hours.Count - 1] += "-" + dgv_Time.Rows[i].Cells[0].Value.ToString();
                        StartTime[StartTime.Count - 1] += " - " + dgv_Time.Rows[i].Cells[1].Value.ToString();
                    }
                    string hour = dgv_Time.Rows[i].Cells[0].Value.ToString();
                    // A blank hours cell inherits the previous session's hours text.
                    if (string.IsNullOrWhiteSpace(dgv_Time.Rows[i].Cells[0].Value.ToString()))
                        hour = Hours[Hours.Count - 1].ToString();
                    StartDate.Add(dgv_Time.Rows[i].Cells[2].Value.ToString() + '&' + dgv_Time.Rows[i].Cells[1].Value.ToString());
                    Hours.Add(hour);
                    Notes.Add(dgv_Time.Rows[i].Cells[4].Value.ToString());
                    StartTime.Add(dgv_Time.Rows[i].Cells[1].Value.ToString());
                }
                // Prices are collected only from rows other than "توقف" rows whose price parses.
                // They are matched to sessions by position, and a session without a matching price
                // gets 0.
                if (!dgv_Time.Rows[i].Cells[0].Value.ToString().Equals("توقف"))
                {
                    double val;
                    if (Double.TryParse(dgv_Time.Rows[i].Cells[3].Value.ToString(), out val))
                    {

                        Price.Add(val);
                    }
                }

                i++;
            }
            // A last session still without "-" is closed with the current date and time. For
            // example, a single row at date D and 10:00 becomes "D&10:00-<today>&<now>".
            if (StartDate.Count > 0 && !StartDate[StartDate.Count - 1].Contains("-"))
            {
                StartDate[StartDate.Count - 1] += "-" + DateTime.Now.ToString(GlobalVars.DateOnlyFormat) + '&' + DateTime.Now.ToString(GlobalVars.TimeOnlyFormat12);
                StartTime[StartTime.Count - 1] += "-" + DateTime.Now.ToString(GlobalVars.TimeOnlyFormat12);
            }
            for (i = 0; i < StartDate.Count; i++)
            {
                InvoicesDet invDetTimeLine = new InvoicesDet();
                // Every session line uses the item id from the "Play-Station-Item-Id" option and a
                // quantity of -1.
                invDetTimeLine.theItemId = SystemOptions.GetVal("Play-Station-Item-Id");
                invDetTimeLine.Quantity = -1;
                invDetTimeLine.Status = "";
                invDetTimeLine.Price = i < Price.Count ? Price[i] : 0;
                invDetTimeLine.StoreId = ((UserParameter.CurrentUser.DefStore == "" || UserParameter.CurrentUser.DefStore == "0")) ? 1 : int.Parse(UserParameter.CurrentUser.DefStore);
                invDetTimeLine.Col5 = StartTime[i];
                invDetTimeLine.SPCol7 = StartDate[i];
                invDetTimeLine.SPCol8 = Hours[i];
                invDetTimeLine.SPCol9 = Notes[i];
                invoice.InvoiceDetailList.Add(invDetTimeLine);

            }


            inData = new InvoicesData();
            inData.theInvoiceId = invoice.InvoiceId.ToString();
            inData.IType = "PlayStation";

            i = 0;
            while (i < dgv_Time.Rows.Count)
            {
                if (dgv_Time.Rows[i].DefaultCellStyle.BackColor == Color.Black)
                {
                    i++;
                    continue;
                }

                // The raw columns 0, 1, 2 and 4 of non-black rows are saved as comma-joined
                // strings in data1 to data4. The trailing comma is removed below.
                inData.data1 += dgv_Time.Rows[i].Cells[0].Value.ToString() + ',';
                inData.data2 += dgv_Time.Rows[i].Cells[1].Value.ToString() + ',';
                inData.data3 += dgv_Time.Rows[i].Cells[2].Value.ToString() + ',';
                inData.data4 += dgv_Time.Rows[i].Cells[4].Value.ToString() + ',';
                i++;
            }
            if (!string.IsNullOrWhiteSpace(inData.data1))
            {
                inData.data1 = inData.data1.Substring(0, inData.data1.Length - 1);
                inData.data2 = inData.data2.Substring(0, inData.data2.Length - 1);
                inData.data3 = inData.data3.Substring(0, inData.data3.Length - 1);
                inData.data4 = inData.data4.Substring(0, inData.data4.Length - 1);
            }


            // Any earlier PlayStation data for this invoice is deleted first. A new record is
            // inserted only when at least one row exists, so an empty grid leaves nothing stored.
            InvoicesData.delete(inData.theInvoiceId.ToString(), inData.IType, "", null);

            if (!string.IsNullOrWhiteSpace(inData.data1))
                inData.insert();
        }

        /// <summary>
        /// Closes the session. It first pays the remainder, so with a total cost of 150 and 100
        /// paid, AddNewVal receives "50.0". It then clears the resource's F3, F5 and F6 fields,
        /// performs a full save, and leaves the screen.
        /// </summary>
        private void btn_Close_Click(object sender, EventArgs e)
        {

            AddNewVal((Double.Parse(LTOTALCOSTS.Text) - Double.Parse(txt_TotMoney.Text)).ToString("0.0"));
            // These updates address the resource by RoomId, so they must run before RoomId is
            // reset below.
            Resources.updateResF3(MySQLClass.cmd1, ("").ToString(), RoomId.ToString(), "ResourceF3");
            Resources.updateResF3(MySQLClass.cmd1, ("").ToString(), RoomId.ToString(), "ResourceF5");
            Resources.updateResF3(MySQLClass.cmd1, ("").ToString(), RoomId.ToString(), "ResourceF6");
            RoomId = 0;
            RoomName = "";

            btn_Save_Click(null, null);
            btn_Back_Click(null, null);
            ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P_Time_Foods_Money.Left, P_Time_Foods_Money.Width, 60, P_Time_Foods_Money.Bottom - 60, 2000);

        }

        private void SAVECLK_Click(object sender, EventArgs e)
        {

            // Saving through this control is allowed only while the save button is both visible
            // and enabled.
            if (!btn_Save.Visible || !btn_Save.Enable)
                return;

            btn_Save_Click(sender, e);
        }

    }
}
