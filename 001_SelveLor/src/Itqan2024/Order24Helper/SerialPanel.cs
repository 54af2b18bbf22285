/*
 * Lets a user build or pick the serial numbers of one item line, then writes the result back to
 * that line's ItemControl. The constructor joins the line's serial list into txt_Serial.Tag, and a
 * loader fills the grid from that string. For orders and for invoices with opType 0 the grid is a
 * plain list; for other invoices it shows the item's available serials with check boxes. Serials
 * come in by typing into txt_SearchStr, by pasting into the multi-line box on P_ListSerial, or by
 * ticking rows, and CountRows keeps L_Counter in step. Save in grid mode writes Text, Tag, the
 * serial list, quantity and an earliest expiry date back to the line, then closes with OK.
 */
using SelveLor.Style;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Helper24.Helpers;
using SelveLor.Properties;
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using SelveLor.Itqan2024.Controls;
using static SelveLor.Global.Enums;
using System.Threading.Tasks;

namespace SelveLor.Itqan2024.Helper24
{
    public partial class SerialPanel : Form
    {
        /// <summary>
        /// The line being edited. Its txt_Serial.Tag carries the serials as one newline-joined
        /// string, both into this form and back out of it.
        /// </summary>
        private ItemControl itemControl;
        /// <summary>
        /// CountRows does nothing until this is set, so the counts the loaders write stand. It is
        /// set last in the constructor.
        /// </summary>
        private bool Loading = false;
        /// <summary>
        /// Serials of red, read-only rows, gathered when the text list is opened in buying mode.
        /// Saving the list refuses to drop any of them.
        /// </summary>
        private List<string> DontRemoveSerialBuy = new List<string>();

        public SerialPanel(ItemControl itemControl)
        {

            InitializeComponent();
            this.itemControl = itemControl;
            // The line's serials are those of its lists, which the save reads.
            itemControl.txt_Serial.Tag = string.Join(Environment.NewLine, itemControl.form.formType == Global24.FormType.Order
                ? itemControl.OrderItemSerialList.Select(it => it.SerialString) : itemControl.ItemSerialList.Select(it => it.SerialString));
            dgv.Tag = "";
            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P1, 1);
            ControlsStyle.PanelBackground(P_ListSerial, 1);
            ControlsStyle.FormatDgv(dgv, true, false, false, true, 1);
            // Every column after the first is read-only, so the check box is the only cell a user
            // can edit.
            for (int i = 1; i < dgv.Columns.Count; i++) dgv.Columns[i].ReadOnly = true;
            L_CounterFile.Font = L_Counter.Font = ControlsStyle.coconFont[9];
            // Both counters start hidden; the loaders and CountRows show them once there is
            // something to count.
            L_CounterFile.Visible = L_Counter.Visible= false;

            // Any other form type loads nothing here, which leaves the grid empty and the buttons
            // unarranged.
            if (this.itemControl.form.formType == Global24.FormType.Invoice) { LoadSerialInvoices(); }
            else if (this.itemControl.form.formType == Global24.FormType.Order) { LoadSerialOrder(); }
            P_ListSerial.Visible = false;
            P1.Visible = true;
            // Cancel is the default result, so every way of closing except a grid-mode save
            // reports that nothing was written back.
            DialogResult = DialogResult.Cancel;
            txt_SearchStr.Focus();
            // Set after the loaders have been started.
            Loading = true;
        }

        /// <summary>
        /// For orders the grid is a plain list: the check column is hidden and each Tag line
        /// becomes one unticked row, so the counter equals the row count.
        /// </summary>
        private void LoadSerialOrder()
        {
            dgv.Columns["اختر"].Visible= false;
            dgv.Rows.Clear();
            var serial = itemControl.txt_Serial.Tag;
            if (serial != null && !string.IsNullOrWhiteSpace(serial.ToString()))
            {
                // The split keeps empty entries, so a blank line inside the Tag gives an empty
                // row.
                string[] strSerialLines = serial.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                foreach (var serialNumber in strSerialLines) {

                    dgv.Rows.Add(false, serialNumber);
                }
                L_Counter.Text = dgv.Rows.Count.ToString();
                L_Counter.Visible = true;
            }
            // When formType is ArchiveOrder, null is passed for the save button, which leaves it
            // out of the layout; otherwise save, file and close are laid out below P1.
            ControlsStyle.ArrangeButtonsNew(PP, P1.Right, P1.Bottom + 20, 20, itemControl.form.formType== Global24.FormType.ArchiveOrder? null: btn_Save, btn_txtStr, btn_Back);
        }

        /// <summary>
        /// With a nonzero opType the grid shows the item's available serials, with the line's own
        /// serials ticked. With opType 0 it lists the line's own serials and locks some of them.
        /// </summary>
        private async void LoadSerialInvoices()
        {
            dgv.Columns["اختر"].Visible = itemControl.form.opType != 0;
            dgv.Rows.Clear();
            if (itemControl.form.opType != 0)
            {
                string str = itemControl.txt_Serial.Tag.ToString();
                string ColorString = "";

                // For colour-tracked items the lookup is narrowed to the colour picked on the
                // line; otherwise an empty colour string is passed.
                if (StaticVars.ItemIdType[itemControl.item.ItemId].Color == Color.Color)
                    ColorString = itemControl.cmb_Color.SelectedValue?.ToString() ?? "";

                Dictionary<string, long> LISTSerials = ItemSerial.AvailableItemSerialDictionary(itemControl.form.invoice?.InvoiceId.ToString() ?? "", itemControl.lbl_ItemId.Text, itemControl.form.opType, "", false, "", ColorString);
                // Serials already used by the invoice's lines, fetched with an empty line number.
                // Unticked candidates found here are left out.
                List<string> ExistInSameInv = await itemControl.form.ItemVScroll.getListSerials("");

                string[] ListStoredSerials = new string[] { };

                if (!string.IsNullOrWhiteSpace(str))
                    ListStoredSerials = str.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

                string strSerial = "";
                // Example: Tag lines A and B, available {A:0, B:3, C:0, D:0}, and D used
                // elsewhere. This gives rows A ticked, B ticked and read-only, C unticked, and no
                // row for D.
                for (int n = 0; n < LISTSerials.Count; n++)
                {
                    strSerial = LISTSerials.ElementAt(n).Key;
                    if (ListStoredSerials.Contains(strSerial))
                    {
                        dgv.Rows.Add(true, strSerial);
                        // A stored serial with a nonzero value in the available dictionary stays
                        // ticked but is locked.
                        if (LISTSerials.ElementAt(n).Value != 0)
                            dgv.Rows[dgv.Rows.Count - 1].ReadOnly = true;
                    }
                    else
                    {
                        if (ExistInSameInv.Contains(strSerial))
                            continue;
                        dgv.Rows.Add(false, strSerial);
                    }
                }
                // The counter is the number of stored serials, not rows, so stored serials missing
                // from the available list still count.
                L_Counter.Text = ListStoredSerials.Length.ToString();
                L_Counter.Visible = true;
            }
            else
            {

                if (itemControl.txt_Serial.Tag!=null && !string.IsNullOrWhiteSpace(itemControl.txt_Serial.Tag.ToString()))
                {

                    List<string> liststr = null;
                    // Without an invoice nothing is looked up and no row is locked.
                    if (itemControl.form.invoice!=null)
                    liststr= ItemSerial.GetListOfAvailableItemserial(itemControl.form.invoice.InvoiceId.ToString(), itemControl.OrderDet.theItemId, -1, "",
                        false, itemControl.OrderDet.DetId.ToString(), null);
                    string[] strings = itemControl.txt_Serial.Tag.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                    foreach (var item in strings)
                    {
                        dgv.Rows.Add(false, item);
                        // Rows whose serial the lookup returns turn red and read-only. Red is the
                        // mark that double-click removal, the text list and its save all check.
                        if (liststr != null && liststr.Contains(item))
                        {
                            dgv.Rows[dgv.Rows.Count - 1].ReadOnly = true;
                            dgv.Rows[dgv.Rows.Count - 1].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                            dgv.Rows[dgv.Rows.Count - 1].DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Red;
                        }
                    }
                    L_Counter.Text = dgv.Rows.Count.ToString();
                    L_Counter.Visible = true;
                }
            }
            ControlsStyle.ArrangeButtonsNew(PP, P1.Right, P1.Bottom + 20, 20, itemControl.form.formType == Global24.FormType.ArchiveOrder ? null : btn_Save, btn_txtStr, btn_Back);
        }

        /// <summary>
        /// Enter adds a serial for orders and opType 0, and ticks a matching row otherwise.
        /// </summary>
        private async void txt_SearchStr_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode != Keys.Return)
                    return;
                if (itemControl.form.formType == Global24.FormType.Order || itemControl.form.opType == 0)
                //عند التوريد او المشتريات 
                {
                    itemControl.form.isWarning = true;
                    // Marking the key handled and suppressed keeps the Enter from going any
                    // further.
                    e.Handled = e.SuppressKeyPress = true;
                    string SerialLine = txt_SearchStr.Text.Trim();

                    // A blank entry returns before the box is cleared.
                    if (string.IsNullOrWhiteSpace(SerialLine))
                        return;
                    // A rejected serial clears the box; CheckMeBefore has already shown the
                    // reason.
                    if (await CheckMeBefore(SerialLine, false)) { txt_SearchStr.Text = ""; return; }
                    // New serials go to the top and are selected, so the latest entry is in view.
                    dgv.Rows.Insert(0, false, SerialLine);
                    dgv.ClearSelection();
                    dgv.Rows[0].Selected = true;
                    CountRows();
                }
                else
                {
                    //عند المبيعات

                    string hitstring = txt_SearchStr.Text.Trim(); //السريال الجاهز للارسال 
                    // Only an exact match is ticked, and only the first one found. The return
                    // below skips the clearing, so the typed text and the filter it set stay in
                    // place.
                    if (!string.IsNullOrWhiteSpace(hitstring))
                    {
                        for (int i = 0; i < dgv.Rows.Count; i++) //مسح البانل 
                        {
                            if (dgv.Rows[i].Cells["السيريالات"].Value.ToString() == hitstring) //يبحث فيه عن السريال 
                            {
                                //  حتى يرسل الشاشة الاساسية لها 
                                dgv.Rows[i].Cells["اختر"].Value = true;
                                break;
                            }
                        }
                    }
                    return;
                }
            }
            catch {
                // Any failure shows a retry message and then falls through to clear the box.
                ControlsStyle.StatusBarStyle(PP, "أعد المحاولة", true, P1.Left, P1.Width, 60, btn_Back.Top, 2000);
            }

            txt_SearchStr.Text = ""; //مسح الكتابة في المربع النصي للسيريال 
        }

        /// <summary>
        /// Returns true when the serial must be rejected, after showing the reason on the status
        /// bar. It returns false at once for a blank serial or when formType is not its zero value.
        /// </summary>
        private async Task<bool> CheckMeBefore(string serial, bool fromtxt)
        {
            if (itemControl.form.formType != 0 || string.IsNullOrWhiteSpace(serial))
                return false;
            // Serials used by the invoice's other lines, keyed by this line's L_Number text, which
            // are passed on to the quantity check.
            var ExistInSameInv = await itemControl.form.ItemVScroll.getListSerials(itemControl.L_Number.Text);

            // The grid duplicate check is skipped for text-list input, because the grid is rebuilt
            // from those already distinct lines.
            if (!fromtxt)
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].Cells["السيريالات"].Value.ToString() == serial)
                    {
                        ControlsStyle.StatusBarStyle(PP, "السيريال مكرر " + serial, true, P1.Left, P1.Width, 60, btn_Back.Top, 2000);
                        return true;
                    }
                }
            }
            // Any non-empty message from CheckSerialQuantity rejects the serial.
            string mssg = await SerialFunctions.CheckSerialQuantity(itemControl.form, itemControl.item.ItemId, itemControl.item.ItemString, serial, ExistInSameInv, serial);
            if (!string.IsNullOrWhiteSpace(mssg))
            {
                ControlsStyle.StatusBarStyle(PP, mssg, true, P1.Left, P1.Width, 60, btn_Back.Top, 2000);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removal by double-click works only with opType 0, and a double-click on the check column
        /// is ignored.
        /// </summary>
        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
                return;
            if (itemControl.form.opType != 0)
                return;
            itemControl.form.isWarning = true;
            // Red rows came from the lookup or from the protected list, and they cannot be
            // removed.
            if (itemControl.form.opType == 0 && dgv.Rows[e.RowIndex].DefaultCellStyle.BackColor == System.Drawing.Color.Red)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يمكن ازالته !", true, P1.Left, P1.Width, 60, btn_Back.Top, 2000);
            }
            else
            {
                // The row is removed only after the user confirms.
                if (!ScreenMessages.GetPanel("تأكيد", "هل تود ازالة السيريال؟", true, true, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396, false, false, null))
                    return;
                dgv.Rows.Remove(dgv.Rows[e.RowIndex]);
                CountRows();
                ControlsStyle.StatusBarStyle(PP, "تمت الازالة", false, P1.Left, P1.Width, 60, btn_Back.Top, 2000);
            }
        }

        /// <summary>
        /// In text-list mode this applies the pasted lines to the grid and returns to it. In grid
        /// mode it writes the chosen serials to the line and closes with OK.
        /// </summary>
        private async void btn_Save_Click(object sender, EventArgs e)
        {
            btn_Save.Focus();
            if (P_ListSerial.Visible)
            {
                // Disabling the box while clearing it makes TextChanged return early, so clearing
                // does not re-run the row filter.
                txt_SearchStr.Enabled = false;
                txt_SearchStr.Text = "";
                txt_SearchStr.Enabled = true;
                try
                {
                    if (itemControl.form.formType == Global24.FormType.Order || (itemControl.form.formType != Global24.FormType.Order && itemControl.form.opType == OpType.Buy))
                    {
                        // Duplicate lines collapse to one; for example A, B, A becomes A and B.
                        string[] seralLines = txt_SerialsLines.Lines.Distinct().ToArray();
                        // Example: if red row X is protected and the pasted lines lack X, the
                        // message names X and the list stays open.
                        if(itemControl.form.formType != Global24.FormType.Order && itemControl.form.opType == 0 && DontRemoveSerialBuy.Count>0)
                        {
                            List<string> list = DontRemoveSerialBuy.Where((string it) => !seralLines.Contains(it)).ToList<string>();
                            if (list.Count > 0)
                            {
                                ControlsStyle.StatusBarStyle(PP, "لا يمكن ازالته ! " + (list[0]), true, P1.Left, P1.Width, 60, btn_Back.Top, 2000);
                                return;
                            }
                        }
                        // Every line is checked before the grid is touched, so one rejected serial
                        // leaves the grid unchanged.
                        foreach (string item in seralLines)
                            if (await CheckMeBefore(item.Trim(), true))
                                return;
                        // The grid is replaced by the lines. Blank lines are skipped, and
                        // protected serials turn red and read-only again.
                        dgv.Rows.Clear();
                        foreach (string item in seralLines)
                        {
                            if (string.IsNullOrWhiteSpace(item))
                                continue;
                            dgv.Rows.Add(false, item);
                            if( DontRemoveSerialBuy.Contains(item))
                            {
                                dgv.Rows[dgv.Rows.Count - 1].ReadOnly = true;
                                dgv.Rows[dgv.Rows.Count - 1].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                                dgv.Rows[dgv.Rows.Count - 1].DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Red;
                            }
                        
                        }
                           

                    }
                    else
                    {

                        // In selection mode the lines only tick rows. Each row becomes visible
                        // again and is ticked only if its serial is one of the lines; lines that
                        // match no row are ignored.
                        string[] lines = txt_SerialsLines.Lines.Distinct().ToArray();
                        for (int i = 0; i < dgv.Rows.Count; i++)
                        {
                            dgv.Rows[i].Visible = true;
                            if (lines.Contains(dgv.Rows[i].Cells["السيريالات"].Value.ToString()))
                                dgv.Rows[i].Cells["اختر"].Value = true;
                            else
                                dgv.Rows[i].Cells["اختر"].Value = false;
                        }
                    }
                    CountRows();
                }
                catch
                {

                }
                // Errors are swallowed and the view still switches back. The early returns above
                // instead keep the list open for editing.
                ControlsStyle.ArrangeButtonsNew(PP, P1.Right, P1.Bottom + 20, 20, itemControl.form.formType == Global24.FormType.ArchiveOrder ? null : btn_Save, btn_txtStr, btn_Back);
                P_ListSerial.Visible = false;
                P1.Visible = true;
                txt_SearchStr.Focus();
            }
            else
            {
           
                string first = "";
                string StrSer = "";
                bool dateserial = StaticVars.ItemIdType[itemControl.item.ItemId].IDate == SelveLor.Global.Enums.IDate.Date;
                // 01/01/2080 means no expiry date was found. Its day and month are equal, so it
                // parses the same whether the culture puts the day or the month first.
                DateTime dt = DateTime.Parse("01/01/2080");
                string serial = "";
                for (int i = 0; i < dgv.RowCount; i++)
                {
                    // In selection mode (not an order, nonzero opType) only ticked rows are saved.
                    if (itemControl.form.formType != Global24.FormType.Order && itemControl.form.opType != 0 && !Convert.ToBoolean(dgv.Rows[i].Cells["اختر"].Value))
                    {  
                        continue;
                    }
                    serial = dgv.Rows[i].Cells["السيريالات"].Value.ToString();
                    StrSer = StrSer + serial + Environment.NewLine;
                    // The first non-blank serial is the one shown in txt_Serial.
                    if (string.IsNullOrWhiteSpace(first)) first = serial.Trim(); 
                    if (dateserial && !string.IsNullOrWhiteSpace(serial)&& itemControl.form.formType!=SelveLor.Itqan2024.Global24.FormType.Order)
                        try
                        {
                            // Keeps the earliest expiry date among the saved serials; serials
                            // whose date cannot be read are skipped.
                            DateTime dt2 = DateTime.Parse(Classes.ItemSerial.GetItemSerialDateExpDate(itemControl.item.ItemId, serial));
                            if (DateTime.Compare(dt, dt2) > 0)
                                dt = dt2;
                        }
                        catch
                        {

                        }
                }
                // The line's date changes only when some expiry date was found and that date is
                // after the picker's MinDate.
                if (dateserial && dt.CompareTo(DateTime.Parse("01/01/2080")) != 0 && dt.CompareTo(itemControl.txt_Date.MinDate) > 0 )
                    itemControl.txt_Date.Value = dt;
                // Trimming drops the newline added after the last serial.
                StrSer = StrSer.Trim();
                itemControl.txt_Serial.Text = first;
                itemControl.txt_Serial.Tag = StrSer;
                // One entry a serial, as FindInsert makes them: in +1, sold -1.
                string[] serials = StrSer.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                // Example: a sale with rows A and C ticked saves Tag as A and C on two lines, Text
                // as A, and two entries of quantity -1.
                int sign = itemControl.form.opType == OpType.Sell ? -1 : 1;
                if (itemControl.form.formType == Global24.FormType.Order)
                    itemControl.OrderItemSerialList = serials.Select(it => new OrderItemSerial { SerialString = it, ItemId = itemControl.item.ItemId, Quantity = sign }).ToList();
                else
                    itemControl.ItemSerialList = serials.Select(it => new ItemSerialNew { SerialString = it, ItemId = itemControl.item.ItemId, Quantity = sign }).ToList();
                // For invoices the line quantity becomes the shown count of serials.
                if(itemControl.form.formType != Global24.FormType.Order)
                    itemControl.txt_Quantity.Text = L_Counter.Text;

                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// In text-list mode this goes back to the grid without applying the pasted text. Otherwise
        /// the form closes with Cancel and nothing is written back.
        /// </summary>
        private void btn_Back_Click(object sender, EventArgs e)
        {
            if (P_ListSerial.Visible)
            {

                P_ListSerial.Visible = false;
                P1.Visible = true;
                ControlsStyle.ArrangeButtonsNew(PP, P1.Right, P1.Bottom + 20, 20, itemControl.form.formType == Global24.FormType.ArchiveOrder ? null : btn_Save, btn_txtStr, btn_Back);
                txt_SearchStr.Focus();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Shows only rows whose serial contains the typed text, and only in selection mode while
        /// the box is enabled. An empty box shows every row.
        /// </summary>
        private void txt_SearchStr_TextChanged(object sender, EventArgs e)
        {
            if (!txt_SearchStr.Enabled || itemControl.form.opType == 0 || itemControl.form.formType==Global24.FormType.Order)
                return;
            string str = txt_SearchStr.Text;
            for (int i = 0; i < dgv.Rows.Count; i++)
                dgv.Rows[i].Visible = dgv.Rows[i].Cells["السيريالات"].Value.ToString().Contains(str);
            itemControl.form.isWarning = true;
        }

        /// <summary>
        /// KeyPreview is on, so Escape pressed in any control reaches here. The form closes with
        /// Cancel only after the user confirms.
        /// </summary>
        private void SerialPanel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && ScreenMessages.GetPanel(Functions.getLangStr("CloseSure", ""), Functions.getLangStr("ClosePage", ""), true, true, true, Functions.getLangStr("OK", ""), Functions.getLangStr("Cancel", ""), false, null, null, null, 6, 7, 396, false, false, null))
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Committing at once makes a check-box click raise CellValueChanged now, rather than when
        /// the cell loses focus, so the count updates immediately.
        /// </summary>
        private void dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            CountRows();
        }

        /// <summary>
        /// For buying every row counts; otherwise only ticked rows count. The label hides when the
        /// count is zero.
        /// </summary>
        private void CountRows()
        {
            if (!Loading)
                return;
           
            if (itemControl.form.opType == OpType.Buy)
            {
                L_Counter.Text = dgv.Rows.Count.ToString();
            }
            else
            {
                int checkedCount = 0;
                for (int i = 0; i < dgv.RowCount; i++)
                {
                    if (!Convert.ToBoolean(dgv.Rows[i].Cells["اختر"].Value))
                    {
                        continue;
                    }
                    checkedCount++;
                }
                L_Counter.Text = checkedCount.ToString();
            }
            L_Counter.Visible = L_Counter.Text != "0";
        }

        /// <summary>
        /// Opens the text list. In buying invoices the list is refilled from the grid, one serial
        /// per line, and red rows are recorded as protected; other modes keep the list's earlier
        /// text.
        /// </summary>
        private void btn_txtStr_Click(object sender, EventArgs e)
        {
            if (itemControl.form.formType != Global24.FormType.Order && itemControl.form.opType == OpType.Buy)
            {
                DontRemoveSerialBuy.Clear();
                string serialLines = "";
                string rowSerials = "";
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    rowSerials = row.Cells["السيريالات"].Value.ToString();
                    if (string.IsNullOrWhiteSpace(rowSerials))
                    {
                        continue;
                    }
                    serialLines = serialLines + rowSerials + Environment.NewLine;
                    if (row.DefaultCellStyle.BackColor == System.Drawing.Color.Red)
                    {
                        DontRemoveSerialBuy.Add(rowSerials);
                    }
                }
                txt_SerialsLines.Text = serialLines.Trim();
            }
            P_ListSerial.Visible = true;
            P1.Visible = false;
            // The file button is left out of the layout while the list is shown.
            ControlsStyle.ArrangeButtonsNew(PP,P1.Right, P1.Bottom+20, 20, itemControl.form.formType == Global24.FormType.ArchiveOrder ? null : btn_Save, btn_Back);
            txt_SerialsLines.Focus();
            // Selecting all the text lets a paste replace the whole list.
            txt_SerialsLines.SelectAll();
        }

        private void txt_SerialsLines_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Counts distinct lines, the same way save will read them; for example A, B, A
                // shows 2. If the count fails, the last count stays.
                L_CounterFile.Text = txt_SerialsLines.Lines.Distinct().ToArray<string>().Length.ToString();
            }
            catch
            {
            }
            L_CounterFile.Visible = L_CounterFile.Text != "0";
        }

        /// <summary>
        /// When the check column is shown, a click on its header inverts every row's tick and a
        /// click on one of its cells inverts that row's tick. Focus then moves to save.
        /// </summary>
        private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (!dgv.Columns["اختر"].Visible)
                    return;
                if (dgv.Columns[e.ColumnIndex] == dgv.Columns["اختر"])
                {
                    if (e.RowIndex == -1)
                    {
                        for (int i = 0; i < dgv.Rows.Count; i++)
                        {
                            dgv.Rows[i].Cells["اختر"].Value = !Convert.ToBoolean(dgv.Rows[i].Cells["اختر"].Value);
                        }
                    }
                    else
                    {
                        dgv.Rows[e.RowIndex].Cells["اختر"].Value = !Convert.ToBoolean(dgv.Rows[e.RowIndex].Cells["اختر"].Value);
                    }
                }
            }
            catch
            {
            }
            btn_Save.Focus();
        }
    }
}
