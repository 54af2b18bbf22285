/*
 * Records a tax-invoice payment as ledger entries. Changing the customer id label or either date
 * reloads a grid from Nekoy.MoneyTaxTable, but only after the first paint has cleared FirstTime.
 * The invoice and value boxes recompute each other through the percentage in txt_Percentage2. On
 * save, the checked grid rows can first be posted as Tax money records and flagged 'Y'. Then one
 * ByHand money record is built from the entered amounts and percentages, and each checked row is
 * linked to it through NekoyMoney.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Properties;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static SelveLor.Global.Functions;
using static SelveLor.Style.ControlsStyle;
using static SelveLor.Style.ScreenMessages;

namespace SelveLor.Money.InvoiceTax
{
    public partial class InvoiceTaxPayment : Form
    {
        public InvoiceTaxPayment(string MoneyTaxId = "")
        {
            InitializeComponent();
            PP.BackColor = ControlsStyle.getColor(0, 0);
            PanelBackground(P_Tot);
            PanelBackground(P_dgv);
            ControlsStyle.FormatDgv(dgv);
            DateTimePicker_LangProblem(FromDateTime);
            DateTimePicker_LangProblem(ToDateTime);
            // Moving the start date back seven days fires FromDateTime_ValueChanged. LoadDgv
            // returns at once because FirstTime is still true, so the grid stays empty until the
            // first paint.
            FromDateTime.Value = FromDateTime.Value.AddDays(-7);
            // lbl_AccId is also watched by lbl_CmpId_TextChanged, so any change to it reloads the
            // grid. The ids that btn_Save_Click later reads come from lbl_AccId, lbl_BankId and
            // lbl_DiffId.
            A_Searcher searcher1 = new A_Searcher(P_dgv, PP, txt_AccStr, lbl_AccId, lbl_AccId, txt_BankStr, "AccountChild");
            A_Searcher searcher2 = new A_Searcher(P_dgv, PP, txt_BankStr, lbl_BankId, lbl_BankId, txt_Differece, "AccountChild");
            A_Searcher searcher3 = new A_Searcher(P_dgv, PP, txt_Differece, lbl_DiffId, lbl_DiffId, txt_Invoice, "AccountChild");
            LLL.BringToFront();
            HeaderLabelStyle(LLL, P_dgv);
        }
        private void btn_Back_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabClose(false);
        }

        /// <summary>
        /// Checks the customer, bank and difference ids in that order and stops at the first
        /// missing one. A value that is empty, zero or not a number also stops the save, since
        /// ParseText gives 0 for all of these.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(lbl_AccId.Text))
            {
                StatusBarStyle(PP, "أدخل حساب الزبون");
                return;
            }
            if (string.IsNullOrWhiteSpace(lbl_BankId.Text))
            {
                StatusBarStyle(PP, "أدخل حساب البنك");
                return;
            }
            if (string.IsNullOrWhiteSpace(lbl_DiffId.Text))
            {
                StatusBarStyle(PP, "أدخل حساب الفرقيات");
                return;
            }
            double value = ParseText(txt_Value.Text);
            if (value == 0)
            {
                StatusBarStyle(PP, "أدخل القيمة");
                return;
            }
            double invoice = ParseText(txt_Invoice.Text);

            // The percent boxes hold text like "17%". The sign is stripped and the rest divided by
            // 100, so "17%" gives 0.17 and unparseable text gives 0.
            double Perc1 = ParseText(txt_Percentage1.Text.Trim().Replace("%", "")) / 100;
            double Perc2 = ParseText(txt_Percentage2.Text.Trim().Replace("%", "")) / 100;
            double Perc3 = ParseText(txt_Percentage3.Text.Trim().Replace("%", "")) / 100;
            List<Nekoy> list = new List<Nekoy>();
            bool isActive = false;

            // isActive ends true if at least one checked row's Nekoy has IsActive 'N'. The list
            // holds every checked row, whatever its flag.
            foreach (DataGridViewRow item in dgv.Rows)
            {
                if (Convert.ToBoolean(item.Cells[colname].Value))
                {
                    Nekoy n = Nekoy.RetrieveNekoy(item.Cells["#"].Value.ToString());
                    isActive |= n.IsActive == 'N';
                    list.Add(n);
                }
            }

            // Once confirmed, every checked row, not only the 'N' ones, gets its Tax record
            // rebuilt by GetAccumulator and is then flagged 'Y'. Declining skips this step, but
            // the save below still goes on.
            if (isActive && GetPanel("", $"هل تود احتساب الفاتورة؟"))
            {
                foreach (var n in list)
                {
                    var acc = GetAccumulator(n);
                    if (acc.MoneyId == 0)
                        acc.Insert();
                    else
                        acc.Update();

                    Nekoy.UpdateIsActive(n.Id.ToString(), "Y");
                }
            }

            // Declining here ends the save, even after any Tax records above have already been
            // written.
            if (!GetPanel("تأكيد الحفظ !", $"هل تريد الحفظ؟")) return;
            try
            {
                Classes.Money acc1 = getMoneyIn(lbl_AccId.Text, lbl_DiffId.Text, lbl_BankId.Text, invoice, value, Perc1, Perc2, Perc3);
                if (acc1.MoneyId == 0)
                    acc1.Insert();
                else
                    acc1.Update();
                // Each link row takes acc1.MoneyId as it reads after the Insert or Update above.
                foreach (var n in list)
                {
                    NekoyMoney nekoyMoney = new NekoyMoney();
                    nekoyMoney.NId = n.Id;
                    nekoyMoney.MId = acc1.MoneyId;
                    nekoyMoney.Insert();
                }
                // Clearing the value fires txt_Value_TextChanged, which sets the invoice box to
                // "0.000". The id labels and the percentages keep their contents for the next
                // entry.
                txt_Value.Text = "";
                foreach (DataGridViewRow item in dgv.Rows)
                    item.Cells[colname].Value = false;
                txt_AccStr.Focus();
                txt_AccStr.SelectAll();
            }
            catch (Exception ex)
            {
                StatusBarStyle(PP, ex.Message);
                return;
            }
            StatusBarStyle(PP, $"تم الحفظ بنجاح", false);
        }

        /// <summary>
        /// Builds, without saving, the Tax money record for one Nekoy. An existing record found by
        /// file id is deleted outright and its MoneyId reset to 0, so the caller takes the Insert
        /// branch for it. Example with InvTotal 1000 and TaxValue "17%": row0 is positive 1170 on
        /// AccId and row1 negative 1000 on AccId. The Maktab, Mandob and Company rows each take a
        /// negative share of 1000, so MaktabPer 0.01 gives 10 labelled "1%". double.Parse throws if
        /// TaxValue minus "%" is not a number.
        /// </summary>
        private Classes.Money GetAccumulator(Nekoy nekoy)
        {
            Classes.Money acc = Classes.Money.RetreiveMoneyByFileId(nekoy.Id.ToString(), Enums.MoneyType.Tax.ToString());
            if (acc == null)
                acc = new Classes.Money();
            if (acc != null && acc.MoneyId != 0)
            {
                acc.PermenantDeleteMoney();
                acc.MoneyId = 0;
            }

            acc.MoneyString = nekoy.NString;
            acc.MoneyType = Enums.MoneyType.Tax.ToString();
            acc.FileId = nekoy.Id;
            acc.MoneyDetailList.Clear();

            MoneyDet row0 = new MoneyDet();
            row0.MoneyPos = nekoy.InvTotal * (1 + (double.Parse(nekoy.TaxValue.Trim().Replace("%", "")) / 100));
            row0.theAccountId = nekoy.AccId;
            row0.MoneyDetType = nekoy.TaxValue;

            MoneyDet row1 = new MoneyDet();
            row1.MoneyNeg = nekoy.InvTotal;
            row1.theAccountId = nekoy.AccId;
            var Perc_Maktab = nekoy.MaktabPer * 100;
            MoneyDet row2 = new MoneyDet();
            row2.MoneyNeg = nekoy.MaktabPer * nekoy.InvTotal;
            row2.theAccountId = nekoy.MaktabId;
            row2.MoneyDetString = Perc_Maktab.ToString() + "%";
            var Perc_Mandob = nekoy.MandobPer * 100;
            MoneyDet row3 = new MoneyDet();
            row3.MoneyNeg = nekoy.MandobPer * nekoy.InvTotal;
            row3.theAccountId = nekoy.MandobId;
            row3.MoneyDetString = Perc_Mandob.ToString() + "%";
            var Perc_Company = nekoy.CompanyPer * 100;
            MoneyDet row4 = new MoneyDet();
            row4.MoneyNeg = nekoy.CompanyPer * nekoy.InvTotal;
            row4.theAccountId = nekoy.CompanyId;
            row4.MoneyDetString = Perc_Company.ToString() + "%";

            acc.MoneyDetailList.Add(row0);
            acc.MoneyDetailList.Add(row1);
            acc.MoneyDetailList.Add(row2);
            acc.MoneyDetailList.Add(row3);
            acc.MoneyDetailList.Add(row4);

            // With NekoyPer 0.02 and the figures above, row5 puts 23.4 positive on CompanyId and
            // row6 puts 23.4 negative on AccId, so the pair nets to zero across the two accounts.
            if (nekoy.NekoyPer != 0)
            {
                var Perc_Nekoy = nekoy.NekoyPer * 100;
                MoneyDet row5 = new MoneyDet();
                row5.MoneyPos = nekoy.NekoyPer*  nekoy.InvTotal * (1 + (double.Parse(nekoy.TaxValue.Trim().Replace("%", "")) / 100));
                row5.theAccountId = nekoy.CompanyId;
                row5.MoneyDetString = Perc_Nekoy.ToString() + "%";
                MoneyDet row6 = new MoneyDet();
                row6.MoneyNeg = nekoy.NekoyPer * nekoy.InvTotal * (1 + (double.Parse(nekoy.TaxValue.Trim().Replace("%", "")) / 100));
                row6.theAccountId = nekoy.AccId;
                row6.MoneyDetString = Perc_Nekoy.ToString() + "%";
                acc.MoneyDetailList.Add(row5);
                acc.MoneyDetailList.Add(row6);
            }
            // OtherPer adds a pair on the untaxed total: negative on MaktabId and positive on
            // AccId. For example, OtherPer 0.01 with InvTotal 1000 gives 10 on each side.
            if (nekoy.OtherPer != 0)
            {
                var Perc_Other = nekoy.OtherPer * 100;
                MoneyDet row7 = new MoneyDet();
                row7.MoneyNeg = nekoy.OtherPer * nekoy.InvTotal;
                row7.theAccountId = nekoy.MaktabId;
                row7.MoneyDetString = Perc_Other.ToString() + "%";
                MoneyDet row8 = new MoneyDet();
                row8.MoneyPos = nekoy.OtherPer * nekoy.InvTotal;
                row8.theAccountId = nekoy.AccId;
                row8.MoneyDetString = Perc_Other.ToString() + "%";
                acc.MoneyDetailList.Add(row7);
                acc.MoneyDetailList.Add(row8);
            }
            return acc;
        }

        /// <summary>
        /// Builds, without saving, the ByHand transfer record. Example with Value 100, Perc1 0.02,
        /// invoice 117 and Perc3 0.02: row1 is negative 100 on the customer, row2 negative 2, and
        /// row3 positive 117 × 0.98 = 114.66 on the bank. row4 takes the remainder, 114.66 − 100 −
        /// 2 = 12.66, negative on the difference account.
        /// </summary>
        private Classes.Money getMoneyIn(string AccId, string DiffAccId, string BankId, double invoice, double Value, double Perc1, double Perc2, double Perc3)
        {
            Classes.Money acc = new Classes.Money();
            acc.MoneyString = "حوالة بنكية";
            acc.MoneyType = Enums.MoneyType.ByHand.ToString();
            acc.MoneyUserId = UserParameter.CurrentUser.UserId;
            acc.MoneyPrjId = int.Parse(UserParameter.CurrentUser.DefProject);
            acc.CurrVal = 1;
            acc.CurrId = 1;

            MoneyDet row1 = new MoneyDet();
            row1.MoneyNeg = Value;
            row1.MoneyPos = 0;
            row1.theAccountId = AccId;
            row1.MoneyDetString = String.Format("المبلغ الأصلي من الحوالة {0}", invoice);
            row1.Checks = 0;
            acc.MoneyDetailList.Add(row1);
            double perc1Val = 0;
            if (Perc1 != 0)
            {
                perc1Val = Value * Perc1;
                MoneyDet row2 = new MoneyDet();
                row2.MoneyDetString = String.Format("نسبة {0}%", Math.Abs(Perc1) * 100);
                // A negative percentage turns row2 into a positive amount with a prefixed text.
                // With Perc1 −0.02 and the figures above, row2 is positive 2 and row4 becomes
                // 114.66 − 100 + 2 = 16.66.
                if (perc1Val >= 0)
                {
                    row2.MoneyNeg = perc1Val;
                }
                else
                {
                    row2.MoneyDetString = "خصم " + row2.MoneyDetString;
                    row2.MoneyPos = Math.Abs(perc1Val);
                }
                row2.theAccountId = AccId;
                row2.Checks = 0;
                acc.MoneyDetailList.Add(row2);
            }

            MoneyDet row3 = new MoneyDet();
            row3.MoneyPos = invoice * (1 - Perc3);
            row3.MoneyNeg = 0;
            row3.theAccountId = BankId;
            row3.MoneyDetString = "";
            row3.Checks = 0;
            acc.MoneyDetailList.Add(row3);

            MoneyDet row4 = new MoneyDet();
            row4.MoneyNeg = row3.MoneyPos - row1.MoneyNeg - perc1Val;
            row4.MoneyPos = 0;
            row4.theAccountId = DiffAccId;
            // The difference row's text is whatever is shown in txt_AccStr, not an account id.
            row4.MoneyDetString = txt_AccStr.Text;
            row4.Checks = 0;
            // When the bank amount exactly equals the customer rows, no difference row is added.
            if (row4.MoneyNeg != 0)
                acc.MoneyDetailList.Add(row4);
            return acc;
        }

        /// <summary>
        /// double.TryParse leaves 0 on failure and reads with the current culture, so "", "abc" and
        /// null all give 0.
        /// </summary>
        private double ParseText(string text)
        {
            double.TryParse(text, out double value);
            return value;
        }


        /// <summary>
        /// FirstTime blocks LoadDgv until PP_Paint clears it. colname is the localized name and
        /// header of the checkbox column, and the save and click handlers use it as their cell key.
        /// </summary>
        bool FirstTime = true;
        string colname = Functions.getLangStr("Select");
        private void LoadDgv()
        {
            if (FirstTime) return;
            P_Tot.Visible=true;
            var d1 = FromDateTime.Value.Date.ToString(GlobalVars.DateOnlyFormat);
            var d2 = ToDateTime.Value.Date.ToString(GlobalVars.DateOnlyFormat);
            // A reversed range is swapped, so a range picked as the 10th to the 3rd is queried as
            // the 3rd to the 10th.
            if (FromDateTime.Value.Date > ToDateTime.Value.Date)
            {
                var d3 = d1;
                d1 = d2;
                d2 = d3;
            }

            // With no customer chosen, "--11" is passed in place of an id.
            var cid = string.IsNullOrWhiteSpace(lbl_AccId.Text) ? "--11" : lbl_AccId.Text;

            // Clearing the columns before rebinding keeps the checkbox column from being added
            // again on every reload.
            dgv.Columns.Clear();
            dgv.DataSource = Nekoy.MoneyTaxTable(d1, d2, "", cid, "N");

            // The checkbox column goes in at index 0, which is the index dgv_CellContentClick
            // tests for.
            DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
            chk.Name = colname;
            chk.ReadOnly = false;
            chk.HeaderText = colname;
            chk.Width = 60;
            chk.FillWeight = 70;
            dgv.Columns.Insert(0, chk);
            P_dgv.Visible = true;
            P_dgv.BringToFront();
            dgv.Columns[colname].FillWeight = 0.5F;
            dgv.Columns["#"].FillWeight = 0.5F;
            dgv.Columns["البيان"].FillWeight = 1.8F;
            dgv.Columns["الزبون"].FillWeight = 1.5F;
            dgv.Columns["الشركة"].FillWeight = 1.5F;
            dgv.Columns["التاريخ"].FillWeight = 1F;
            dgv.Columns["القيمة"].FillWeight = 1F;
            dgv.Columns["الضريبة"].FillWeight = 0.8F;
            dgv.Columns["nekoy"].FillWeight = 0.8F;
            // Only column 0 stays editable. The loop ends by setting every column to NotSortable.
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (col.Index == 0) col.ReadOnly = false;
                else
                {
                    col.ReadOnly = true;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                }
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Totals use Double.Parse on each cell, which throws on an empty or non-numeric cell.
            // A total of 1234.56 shows as "1234.6".
            double a1 = 0,a2=0,a3=0;
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                a1 += Double.Parse(dgv.Rows[i].Cells["القيمة"].Value.ToString());
                a2 += Double.Parse(dgv.Rows[i].Cells["الضريبة"].Value.ToString());
                a3 += Double.Parse(dgv.Rows[i].Cells["nekoy"].Value.ToString());
            }

            txt_SumVal.Text = a1.ToString("0.0");
            txt_SumTax.Text = a2.ToString("0.0");
            txt_SumNekoy.Text = a3.ToString("0.0");

            LLL.BringToFront();
        }

        private void FromDateTime_ValueChanged(object sender, EventArgs e)
        {
            LoadDgv();
        }

        private void ToDateTime_ValueChanged(object sender, EventArgs e)
        {
            LoadDgv();
        }

        private void lbl_CmpId_TextChanged(object sender, EventArgs e)
        {
            LoadDgv();
        }

        /// <summary>
        /// CommitEdit pushes the click into the cell value at once, so the new checked state can be
        /// read here. Column auto-sizing is switched off during the change and back to Fill after
        /// it.
        /// </summary>
        private void dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            string cmpname = "";
            if (e.RowIndex > -1 && e.ColumnIndex == 0)
            {
                if (Convert.ToBoolean(dgv.Rows[e.RowIndex].Cells[colname].Value))
                {
                    dgv.Rows[e.RowIndex].Cells[colname].Value = true;
                    cmpname = dgv.Rows[e.RowIndex].Cells["الشركة"].Value.ToString();
                }
                else
                    dgv.Rows[e.RowIndex].Cells[colname].Value = false;
            }
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Only a newly checked row goes on. Its company name is turned into an account id, and
            // the first related account found fills the bank box and lbl_BankId.
            if (string.IsNullOrWhiteSpace(cmpname)) return;
            var related = AccountRelation.GetAccountRelationByAccountId(Classes.Accounts.RetreiveAccountID(cmpname));
            if(related?.Count > 0)
            {
                txt_BankStr.Enabled = false;
                txt_BankStr.Text = Classes.Accounts.RetreiveAccountString(related[0].AccountId_Related);
                lbl_BankId.Text = related[0].AccountId_Related;
                txt_BankStr.Enabled = true;
            }

        }

        /// <summary>
        /// Runs the first grid load once the form is painted and focuses the customer box; later
        /// paints do nothing.
        /// </summary>
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (FirstTime)
            {
                FirstTime = false;
                LoadDgv();
                txt_AccStr.Focus();
            }
        }

        /// <summary>
        /// Enter is swallowed and sent on as Tab, moving through the TabIndex order: customer 1,
        /// bank 2, difference 3, invoice 4, value 5, then percentages 6 to 8.
        /// </summary>
        private void txt_Value_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        private void txt_Percentage2_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Derives the value from the invoice, so 117 with "17%" gives 117 / 1.17 = "100.000". All
        /// three TextChanged handlers are detached first. Otherwise writing txt_Value.Text would
        /// start txt_Value_TextChanged, which writes back to the invoice, and the two would keep
        /// triggering each other.
        /// </summary>
        private void txt_Invoice_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txt_Invoice.TextChanged -= txt_Invoice_TextChanged;
                txt_Value.TextChanged -= txt_Value_TextChanged;
                txt_Percentage2.TextChanged -= txt_Percentage2_TextChanged;
                var invoice = ParseText(txt_Invoice.Text);
                var Perc2 = ParseText(txt_Percentage2.Text.Trim().Replace("%", "")) / 100;
                txt_Value.Text = (invoice / (Perc2 + 1)).ToString("0.000");
                txt_Value.TextChanged += txt_Value_TextChanged;
                txt_Invoice.TextChanged += txt_Invoice_TextChanged;
                txt_Percentage2.TextChanged += txt_Percentage2_TextChanged;
            }
            catch { }
        }

        /// <summary>
        /// The inverse of the invoice handler, under the same detach rule: value 100 with "17%"
        /// gives 100 × 1.17 = "117.000".
        /// </summary>
        private void txt_Value_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txt_Invoice.TextChanged -= txt_Invoice_TextChanged;
                txt_Value.TextChanged -= txt_Value_TextChanged;
                txt_Percentage2.TextChanged -= txt_Percentage2_TextChanged;
                var val = ParseText(txt_Value.Text);
                var Perc2 = ParseText(txt_Percentage2.Text.Trim().Replace("%", "")) / 100;
                txt_Invoice.Text = (val*(1+Perc2)).ToString("0.000");
                txt_Value.TextChanged += txt_Value_TextChanged;
                txt_Invoice.TextChanged += txt_Invoice_TextChanged;
                txt_Percentage2.TextChanged += txt_Percentage2_TextChanged;
            }
            catch { }
        }

        /// <summary>
        /// A rate change keeps the invoice as typed and recomputes the value from it through the
        /// invoice handler.
        /// </summary>
        private void txt_Percentage2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txt_Invoice_TextChanged(sender, e);
            }
            catch { }
        }
    }
}
