/*
 * Event handlers for the touch order screen, sharing its controls and state. NumbersP.Tag is set
 * to "Y" or "N" as certain input fields gain or lose focus. A card string typed into the note
 * field builds a points label that can trigger btnReport_Click in a replacement mode. SAVECLK
 * dispatches on its Tag prefix to quantity editing, a cash drawer command or the report. The
 * currency panel keeps amount, rate and converted value in step, and prepareCurr books the
 * exchange as two cross-linked money records.
 */
using System.IO;
using SelveLor.Style;
using Newtonsoft.Json;
using Microsoft.Reporting.WinForms;
using System.Management;
using System.Net.NetworkInformation;
using SelveLor.Global;
using SelveLor.Classes;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System;
using System.Collections.Generic;
using System.Linq;
using SelveLor.Classes.Database;
using System.Text.Json;
using System.Media;
using System.ServiceProcess;
using System.Timers;
using Mono.Nat;
using QRCodeGenerator;
using System.Net.Mail;
using System.Security.Cryptography;

namespace SelveLor.Orders
{
    public partial class TouchOrder
    {
        /// <summary>
        /// Entering the discount, note or weight fields sets NumbersP.Tag to "Y". Leaving the
        /// discount or note field resets it to "N", so the tag tracks whether one of these fields
        /// has focus.
        /// </summary>
        public void txt_DiscountAmount_Leave(object sender, EventArgs e)
        {
            NumbersP.Tag = "N";
        }
        public void txt_Note_Leave(object sender, EventArgs e)
        {
            NumbersP.Tag = "N";
        }
        public void txt_Note_Enter(object sender, EventArgs e)
        {
            NumbersP.Tag = "Y";
        }
        public void txt_DiscountAmount_Enter(object sender, EventArgs e)
        {
            NumbersP.Tag = "Y";
        }


        public void TWeight_Enter(object sender, EventArgs e)
        {
            NumbersP.Tag = "Y";
        }
        /// <summary>
        /// Reformats the payment to one decimal and shows the change against the total rounded to
        /// the nearest half. For example, payment 50 and total 47.3 give 47.3*2 = 94.6, which
        /// rounds to 95, so the total becomes 47.5 and the change 2.5. Math.Round rounds midpoints
        /// to even, so 47.25 becomes 47.0.
        /// </summary>
        public void p_Payment_TextChanged(object sender, EventArgs e)
        {
            double res = 0;
            // TryParse leaves res at 0 for empty or non-numeric text, so the change then shows
            // minus the rounded total.
            double.TryParse(p_Payment.Text, out res);
            p_Payment.Text = res.ToString("0.0");
            double p_Paymentt = 0;
            double.TryParse(total.Text, out p_Paymentt);

            // تقريب إجمالي الفاتورة إلى أقرب 0.5
            p_Paymentt = Math.Round(p_Paymentt * 2) / 2;
            // Change equals payment minus rounded total, which updateTot has already lowered by
            // the discount.
            p_Back.Text = (res - p_Paymentt).ToString("0.0");
        }
        public void p_Payment_Leave(object sender, EventArgs e)
        {
            NumbersP.Visible = false;
        }
        /// <summary>
        /// Only Enter is handled. With a points account mode active, the note box is read and
        /// cleared. Only text shaped like ";...?" is treated as an account file id; anything else
        /// is discarded. Outside that mode, an empty note just moves focus to PP.
        /// </summary>
        public void txt_Note_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                if (!PointAccount.Equals("N"))
                {
                    string str = txt_NoteStr.Text;
                    txt_NoteStr.Text = "";
                    if (str.StartsWith(";") && str.EndsWith("?"))
                    {
                        PointLabel(str);
                        txt_NoteStr.Focus();
                    }
                }
                else
                {
                    if (txt_NoteStr.Text.Trim().Equals(""))
                        PP.Focus();
                }
        }
        public void NumbersP_MouseDown(object sender, MouseEventArgs e)
        {
            NumbersP.Visible = false;
        }
        public void p_Payment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                NumbersP.Visible = false;
            }
        }
        /// <summary>
        /// Rebuilds the points widgets on PP's great-grandparent container, first removing any
        /// previous label and textbox so repeated scans do not stack them.
        /// </summary>
        public void PointLabel(string FileId)
        {
            PP.Parent.Parent.Parent.Controls.Remove(PNewS);
            PP.Parent.Parent.Parent.Controls.Remove(Ptxtbox);

            Classes.Accounts acc = new Classes.Accounts();
            acc.retreiveAccountByFileId(FileId);

            // The account textbox is disabled while its text is set programmatically. The currency
            // handlers below use the same pattern, checking Enabled to ignore writes made by code.
            txt_AccString.Enabled = false;
            txt_AccString.Text = acc.AccountString;
            lblAccId.Text = acc.AccountId;
            txt_AccString.Enabled = true;

            PNewS = new Label();
            PNewS.Name = "PointsLabel";
            PNewS.Width = 70;
            PNewS.Height = 100;
            PNewS.ForeColor = Color.White;
            PNewS.Tag = acc.AccountId;
            PNewS.Font = Style.ControlsStyle.coconFont[5];
            double points = 0;
            // The account's WorkTime field is read as the point balance. Empty, non-numeric or
            // zero values all give the red label.
            double.TryParse(acc.WorkTime, out points);
            if (points == 0)
            {
                PNewS.Text = "لا يوجد\nنقاط";
                PNewS.BackColor = Color.Red;
            }
            else
            {
                PNewS.Text = "استبدال\nالنقاط\n" + points.ToString("0.0");
                PNewS.BackColor = Style.ControlsStyle.getColor(0, 0);
            }

            // The Tag ends up as "accountId|points", e.g. "17|12.5", and the click handler reads
            // back the part after the bar.
            PNewS.Tag += "|" + points.ToString();
            PNewS.TextAlign = ContentAlignment.MiddleCenter;
            PNewS.Cursor = System.Windows.Forms.Cursors.Hand;
            PNewS.Location = new Point(5, 250);
            PNewS.BringToFront();
            PP.Parent.Parent.Parent.Controls.Add(PNewS);
            PNewS.MouseClick += (sender, e) =>
            {
                // The red background doubles as the no-points flag, so the click handler needs no
                // other state.
                if (PNewS.BackColor == Color.Red)
                {
                    Style.ControlsStyle.StatusBarStyle(PP, "لا يوجد نقاط حالية", true, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60);

                }
                else
                {
                    // Any earlier points textbox is removed by its name before a new one is
                    // created.
                    PP.Parent.Parent.Parent.Controls.Remove(PP.Parent.Parent.Parent.Controls["PointValue"]);
                    Ptxtbox = new TextBox();
                    Ptxtbox.Name = "PointValue";
                    Ptxtbox.Location = new Point(5, 250 + PNewS.Height);
                    Ptxtbox.Width = PNewS.Width;
                    Ptxtbox.Height = 25;
                    // The entry box is prefilled with the full point balance taken from the
                    // label's Tag.
                    Ptxtbox.Text = PNewS.Tag.ToString().Split(new char[] { '|' })[1];
                    Ptxtbox.TextAlign = HorizontalAlignment.Center;
                    PP.Parent.Parent.Parent.Controls.Add(Ptxtbox);
                    Ptxtbox.KeyDown += (sender1, e1) =>
                    {
                        if (e1.KeyCode == Keys.Return)
                        {
                            // replace is true only for the duration of this btnReport_Click call,
                            // then restored.
                            replace = true;
                            btnReport_Click(null, null);
                            replace = false;
                        }
                    };
                    Ptxtbox.BringToFront();
                    Ptxtbox.Focus();
                }
            };
        }
        public void txt_Note_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// SAVECLK's Tag prefix selects the action. "F9" edits the last row's quantity, "OpenCash"
        /// opens the drawer, and anything else prints the report, with "WPSave" also setting DPrint
        /// during that call.
        /// </summary>
        public void SAVECLK_Click(object sender, EventArgs e)
        {
            if (SAVECLK.Tag.ToString().StartsWith("F9"))
            {
                try
                {
                    // A red row is skipped. With an empty grid the index is -1, and the outer
                    // catch absorbs the exception.
                    if (dgvItems.Rows[dgvItems.RowCount - 1].DefaultCellStyle.BackColor != Color.Red)
                        try
                        {
                            string val = Style.ScreenMessages.GetPanelEditText(dgvItems.Rows[dgvItems.RowCount - 1].Cells[1].Value.ToString(), true, true, "موافق", "إلغاء", "", "", null, null, true, true, dgvItems.Rows[dgvItems.RowCount - 1].Cells[2].Value.ToString());
                            // Because this return sits inside the try, the finally still runs
                            // updateTot when the dialog is cancelled or a parse fails.
                            if (string.IsNullOrWhiteSpace(val)) return;
                            dgvItems.Rows[dgvItems.RowCount - 1].Cells[2].Value = val;
                            // The new value in cell 2 times cell 3 gives the row total, e.g. 3 ×
                            // 2.5 = 7.5.
                            double tot = double.Parse(val) *
                                   double.Parse(dgvItems.Rows[dgvItems.RowCount - 1].Cells[3].Value.ToString());
                            dgvItems.Rows[dgvItems.RowCount - 1].Cells["مجموع"].Value = tot;
                        }
                        catch { }
                        finally
                        {
                            updateTot();
                        }
                }
                catch
                { }
            }
            else
            {
                if (SAVECLK.Tag.ToString().StartsWith("WPSave"))
                    DPrint = true;
                else if (SAVECLK.Tag.ToString().StartsWith("OpenCash"))
                {
                    // Uses the printer name stored in ConfigFiles/PrinterName.txt when that file
                    // exists, else "Printer1". It returns before the report call, so no report
                    // runs.
                    Global.CashDrawerClass.OpenCashDrawer(File.Exists("ConfigFiles/PrinterName.txt") ? File.ReadAllText("ConfigFiles/PrinterName.txt") : "Printer1");
                    ScreenMessages.GetPanel("فتح الدرج", "تم إرسال الأمر");
                    return;
                }

                btnReport_Click(null, null);
                // DPrint is reset after every report call, so the "WPSave" effect lasts for one
                // print only.
                DPrint = false;
            }
        }
        /// <summary>
        /// PNumbers.Tag holds at least five newline-separated item fields. The clicked label's
        /// number minus one is passed as addToDGV's fourth argument, so label "3" passes 2. Bad
        /// tags or text are swallowed, and the panel is hidden either way.
        /// </summary>
        public void BN1_Click(object sender, EventArgs e)
        {
            try
            {
                string[] ss = PNumbers.Tag.ToString().Split(new char[] { '\n' });
                addToDGV(ss[0], ss[1], ss[2], double.Parse(((Label)sender).Text) - 1, ss[3], ss[4], "a_store", "", "", "");
            }
            catch
            {
            }
            PNumbers.Visible = false;
        }

        /// <summary>
        /// Records a currency exchange as two money records, one in the chosen currency at the
        /// entered rate and one in currency id 1 at rate 1. Parse errors propagate to the caller.
        /// </summary>
        public void prepareCurr()
        {
            Classes.Money OriginalMoney = new Classes.Money();
            Classes.Money TargetMoney = new Classes.Money();

            OriginalMoney.MoneyType = Enums.MoneyType.Conversion.ToString();
            TargetMoney.MoneyType = Enums.MoneyType.Conversion.ToString();
            // Tags "2", "3" and "4" are replaced with the Currency table id for JOD, USD or EUR.
            // Any other tag is used directly as a currency id on the next line.
            if (P_Curr.Tag.ToString().Equals("2"))
            {
                OriginalMoney.MoneyString = TargetMoney.MoneyString = "دينار إلى شيكل";
                P_Curr.Tag = Global.Functions.GetVal("CurrId", "Currency", "CurrStr", "JOD");
            }
            else if (P_Curr.Tag.ToString().Equals("3"))
            {
                OriginalMoney.MoneyString = TargetMoney.MoneyString = "دولار إلى شيكل";
                P_Curr.Tag = Global.Functions.GetVal("CurrId", "Currency", "CurrStr", "USD");
            }
            else if (P_Curr.Tag.ToString().Equals("4"))
            {
                OriginalMoney.MoneyString = TargetMoney.MoneyString = "يورو إلى شيكل";
                P_Curr.Tag = Global.Functions.GetVal("CurrId", "Currency", "CurrStr", "EUR");
            }
            TargetMoney.MoneyDate = OriginalMoney.MoneyDate = System.DateTime.Now;
            OriginalMoney.CurrId = int.Parse(P_Curr.Tag.ToString());

            OriginalMoney.CurrVal = double.Parse(txt_Currval.Text);

            TargetMoney.CurrId = 1;
            TargetMoney.CurrVal = 1;


            TargetMoney.MoneyNotes1 = OriginalMoney.MoneyNotes1 = invoice.InvoiceId.ToString();
            MoneyDet OriginalMoneyDet, OriginalMoneyDet2, TargetMoneyDet, TargetMoneyDet2;
            OriginalMoneyDet = new MoneyDet();
            OriginalMoneyDet2 = new MoneyDet();
            TargetMoneyDet = new MoneyDet();
            TargetMoneyDet2 = new MoneyDet();
            OriginalMoneyDet.MoneyDetType = TargetMoneyDet.MoneyDetType =
                                            OriginalMoneyDet2.MoneyDetType = TargetMoneyDet2.MoneyDetType =
                                            Enums.MoneyDetailType.Cash.ToString();
            OriginalMoneyDet.theAccountId = SelveLor.Global.UserParameter.CurrentUser.DefDiscountOutBox;
            OriginalMoneyDet2.theAccountId = SelveLor.Global.UserParameter.CurrentUser.DefMExchAcc;

            // The foreign-side amount is entered units times rate, e.g. 10 × 3.5 = 35. It is
            // debited to the discount box account and credited to the exchange account.
            OriginalMoneyDet.MoneyNeg = double.Parse(txt_StrCrr.Text) * double.Parse(txt_Currval.Text);
            OriginalMoneyDet2.MoneyPos = double.Parse(txt_StrCrr.Text) * double.Parse(txt_Currval.Text);

            TargetMoneyDet.theAccountId = SelveLor.Global.UserParameter.CurrentUser.DefDiscountOutBox;
            TargetMoneyDet2.theAccountId = SelveLor.Global.UserParameter.CurrentUser.DefMExchAcc;

            // The local side uses the converted value in textBox1 with the accounts' signs
            // reversed, so each record's two lines cancel out.
            TargetMoneyDet.MoneyPos = double.Parse(textBox1.Text);
            TargetMoneyDet2.MoneyNeg = double.Parse(textBox1.Text);
            OriginalMoney.MoneyDetailList.Add(OriginalMoneyDet);
            OriginalMoney.MoneyDetailList.Add(OriginalMoneyDet2);

            TargetMoney.MoneyDetailList.Add(TargetMoneyDet);
            TargetMoney.MoneyDetailList.Add(TargetMoneyDet2);



            OriginalMoney.Insert(Classes.Database.MySQLClass.cmd1, "money", "moneydet");
            TargetMoney.Insert(Classes.Database.MySQLClass.cmd1, "money", "moneydet");

            // The two setval calls run only after both inserts, and each record's fileid is set to
            // the other's MoneyId, linking the pair.
            Global.Functions.setval(Classes.Database.MySQLClass.cmd1, "fileid", TargetMoney.MoneyId.ToString(), "money", "moneyid",
                OriginalMoney.MoneyId.ToString(), true);
            Global.Functions.setval(Classes.Database.MySQLClass.cmd1, "fileid", OriginalMoney.MoneyId.ToString(), "money", "moneyid",
                TargetMoney.MoneyId.ToString(), true);
        }

        /// <summary>
        /// Recomputes the converted value as rate × amount, e.g. 3.5 × 10 gives "35.000", then the
        /// remainder against the total. It returns early while txt_Currval is disabled, which
        /// textBox1_TextChanged does while writing the rate back.
        /// </summary>
        public void txt_StrCrr_TextChanged(object sender, EventArgs e)
        {
            if (!txt_Currval.Enabled)
                return;
            textBox1.Enabled = false;
            // Prefixing "0" lets an empty box parse as zero. textBox1 is disabled during the write
            // so its own handler returns instead of recalculating the rate.
            textBox1.Text = (double.Parse("0" + txt_Currval.Text) * double.Parse("0" + txt_StrCrr.Text)).ToString("0.000");
            textBox1.Enabled = true;

            try
            {
                txt_RemainCurr.Text = (double.Parse("0" + textBox1.Text) - double.Parse("0" + total.Text)).ToString("0.0");
            }
            catch { }
        }

        /// <summary>
        /// Works the reverse direction: a typed converted value yields the rate as value divided by
        /// amount, e.g. 35 / 10 gives "3.500". The rate is skipped when the amount is zero,
        /// avoiding a division by zero.
        /// </summary>
        public void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (!textBox1.Enabled)
                return;
            if (double.Parse("0" + txt_StrCrr.Text) != 0)
            {
                txt_Currval.Enabled = false;
                txt_Currval.Text = (double.Parse("0" + textBox1.Text) / double.Parse("0" + txt_StrCrr.Text)).ToString("0.000");

                txt_Currval.Enabled = true;
            }
            try
            {
                txt_RemainCurr.Text = (double.Parse("0" + textBox1.Text) - double.Parse("0" + total.Text)).ToString("0.0");
            }
            catch { }

        }

        /// <summary>
        /// The clicked label's Tag becomes P_Curr.Tag, which prepareCurr later maps to a currency
        /// id. The dinar, dollar and euro labels differ only in tag and caption.
        /// </summary>
        public void L_JD_Click(object sender, EventArgs e)
        {
            P_Curr.Tag = L_JD.Tag;
            label6.Text = "قيمة الدينار";
            P_Curr.Visible = true;
            P_Curr.BringToFront();
        }

        public void L_DR_Click(object sender, EventArgs e)
        {
            P_Curr.Tag = L_DR.Tag;
            label6.Text = "قيمة الدولار";
            P_Curr.Visible = true;
            P_Curr.BringToFront();
        }

        public void L_YR_Click(object sender, EventArgs e)
        {
            P_Curr.Tag = L_YR.Tag;
            label6.Text = "قيمة اليورو";
            P_Curr.Visible = true;
            P_Curr.BringToFront();
        }

        public void txt_StrCrr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key press stops Enter from reaching the textbox, while focus
                // moves on through amount, rate and converted value.
                e.Handled = e.SuppressKeyPress = true;
                txt_Currval.Focus();
                txt_Currval.SelectAll();
            }
        }

        public void txt_Currval_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                textBox1.Focus();
                textBox1.SelectAll();
            }
        }

        /// <summary>
        /// Adds the item named by lbl_itemid with quantity 1 at its price in priceListId, using 0
        /// when no price row exists. Blank ids add nothing, but the search is still cleared and
        /// hidden.
        /// </summary>
        public void btn_Ok_Click(object sender, EventArgs e)
        {

            if (!string.IsNullOrWhiteSpace(lbl_itemid.Text))
            {
                var it = Classes.Items.retreiveItem(lbl_itemid.Text);
                double sellprice;
                sellprice = Classes.ItemsPrices.retreiveItemsPrice(priceListId, it.ItemId, "") == null ? 0 : Classes.ItemsPrices.retreiveItemsPrice(priceListId, it.ItemId, "").SellPrice;
                addToDGV(it.ItemId, it.ItemString, sellprice.ToString(), 1, it.prop1, it.ItemParent, it.ItemType, "", it.prop3, "");
            }
            txt_ItemStr.Text = "";
            id = "";
            P_SearchItem.Visible = false;
        }

        /// <summary>
        /// Any change to the hidden id label adds that item at once through btn_Ok_Click.
        /// </summary>
        public void lbl_itemid_TextChanged(object sender, EventArgs e)
        {
            btn_Ok_Click(null, null);
        }

        public void dgvItems_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {

        }
        /// <summary>
        /// Resizes are ignored while the home tab control has zero size, or when called with a null
        /// sender. Otherwise scale factors against the stored PP size are kept, e.g. width 1200
        /// against 800 gives 1.5, before the note row and item panel are rearranged.
        /// </summary>
        public void PP_Resize(object sender, EventArgs e)
        {
            try
            {
                if (Welcome.StartForm.myHome.tabControl1.Width == 0 || Welcome.StartForm.myHome.tabControl1.Height == 0)
                    return;
                if (sender != null)
                    if (PP.Width > 0)
                    {
                        diffwidth = PP.Width * 1.0 / PPWidth * 1.0;
                        diffheight = PP.Height * 1.0 / PPHeight * 1.0;
                        this.ArrangeNoteAcc();
                        putItemsAll();
                    }

            }
            catch
            {
            }
        }

        /// <summary>
        /// With the account box visible, the note and account share PNote in two columns. For
        /// example, a width of 600 gives each column 280, the note at left 10 and the account at
        /// 300. Otherwise the note fills the width less 20.
        /// </summary>
        private void ArrangeNoteAcc()
        {


            if (txt_AccString.Visible)
            {
                LAccountName.Width = txt_NoteStr.Width = PNote.Width / 2 - 20;
                txt_AccString.Width = LNote.Width = txt_NoteStr.Width;
                LNote.Left = txt_NoteStr.Left = 10;
                lblAccId.Left = LAccountName.Left = txt_AccString.Left = txt_NoteStr.Right + 10;
            }
            else
            {
                LNote.Width = txt_NoteStr.Width = PNote.Width - 20;
                LNote.Left = txt_NoteStr.Left = 10;
            }

        }

        /// <summary>
        /// Any row state change refreshes the second screen and the preparation time.
        /// </summary>
        public void dgvItems_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            DisplaySecondScreen();
            CalcTime();

        }
        /// <summary>
        /// Calculate Max Time for orders
        /// </summary>
        public void CalcTime()
        {
            // The longest prop3 among grid items found in SelectedItems is taken as minutes.
            // Values 25 and 40 show "00:40", and 90 shows "01:30". Non-numeric values are skipped,
            // and a null cell stops the scan at the maximum found so far.
            double Max = 0;
            try
            {
                string itemidd = "";
                for (int x = 0; x < dgvItems.RowCount; x++)
                {
                    itemidd = dgvItems.Rows[x].Cells[0].Value.ToString();
                    Classes.Items item = SelectedItems.FirstOrDefault(it => it.ItemId == itemidd);
                    if (item != null)
                    {
                        if (item.prop3 != "")
                        {
                            try
                            {
                                Max = Math.Max(Max, double.Parse(item.prop3));
                            }
                            catch
                            { }
                        }
                    }
                }
            }
            catch
            { }
            // With no timed items the label is cleared instead of showing zero.
            if (Max == 0)
                lbl_TotTime.Text = "";
            else
            {
                TimeSpan time = TimeSpan.FromMinutes(Max);
                string str = time.ToString(@"hh\:mm");
                lbl_TotTime.Text = "وقت التحضير " + str;
            }
        }
        public void PP_VisibleChanged(object sender, EventArgs e)
        {
            DisplaySecondScreen();
        }
        /// <summary>
        /// Saves both boxes as a two-letter string such as "YN" (first box checked, second not).
        /// Write errors are ignored.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkBox1.Visible || checkBox1.Visible)
                {
                    File.WriteAllText("UserFiles/TempFiles/CheckBoxVal.txt",
                        (checkBox1.Checked ? "Y" : "N") + (checkBox2.Checked ? "Y" : "N"));
                }
            }
            catch { }
        }
        /// <summary>
        /// The components container is disposed only when disposing is true, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
