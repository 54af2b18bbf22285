/*
 * A WinForms screen that records commission and tax splits for an invoice and posts them as a
 * money entry. It has a list view (P_dgv with totals in P_Tot) and an editor (P1), and only one of
 * them is shown at a time. LoadDgv fills the grid from Nekoy.TaxTable using the date range, search
 * mode and status filters. LoadData or btn_New_Click open the editor, where txt_Tax_TextChanged
 * recalculates every share as rates or the invoice value change. btn_Save_Click checks the input
 * with ErrorParser, saves the Nekoy record and then rebuilds, deletes or skips its linked Tax
 * Money record depending on cmb_Status.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using SelveLor.Classes;
using SelveLor.Style;

using MySql.Data.MySqlClient;

namespace SelveLor.Money.InvoiceTax
{
    public partial class InvoiceTax : Form
    {
        /// <summary>
        /// Guard read by LoadDgv. While it is true, grid reloads fired by control events during
        /// construction are ignored.
        /// </summary>
        bool load = true;
        /// <summary>
        /// Record being edited. Empty replaces it with a fresh instance, LoadData replaces it with
        /// a retrieved one, and btn_Save_Click writes the editor fields into it.
        /// </summary>
        Nekoy nekoy = new Nekoy();

        /// <summary>
        /// An empty MoneyTaxId opens the list view. Any other value opens that record directly in
        /// the editor.
        /// </summary>
        public InvoiceTax(string MoneyTaxId = "")
        {
            InitializeComponent();
            PP.BackColor = ControlsStyle.getColor(0, 0);

            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.PanelBackground(P_Tot, 1, 4);
            ControlsStyle.PanelBackground(P_dgv, 1, 4);

            ControlsStyle.FormatDgv(dgv, false, false, false, true, 1, false, RightToLeft.Yes);

            ControlsStyle.DateTimePicker_LangProblem(FromDateTime, "Date");
            ControlsStyle.DateTimePicker_LangProblem(ToDateTime, "Date");

            chk_Nekoy.ForeColor = chk_Other.ForeColor = Color.White;
            L_INVOICE.ForeColor = L_TAX.ForeColor = label3.ForeColor = label10.ForeColor = label5.ForeColor = L_Total.ForeColor = Color.Black;
            L_INVOICE.Font = L_TAX.Font = label3.Font = label10.Font = label5.Font = L_Total.Font = ControlsStyle.coconFont[7];

            #region A_Searchers

            // Each account text box gets an A_Searcher together with the id label that
            // ErrorParser, LoadData and btn_Save_Click read. The fifth searcher writes into
            // lbl_CmpId, whose TextChanged handler reloads the grid.
            new Classes.A_Searcher(P1, PP, txt_AccountString, lbl_AccId, lbl_AccId, txt_Maktab, "AccountChild", 4, 4, 0);
            new Classes.A_Searcher(P1, PP, txt_Maktab, lbl_MaktabId, lbl_MaktabId, txt_Mandob, "AccountChild", 4, 4, 0);
            new Classes.A_Searcher(P1, PP, txt_Mandob, lbl_MandobId, lbl_MandobId, txt_Company, "AccountChild", 4, 4, 0);
            new Classes.A_Searcher(P1, PP, txt_Company, lbl_CompanyId, lbl_CompanyId, L_Total, "AccountChild", 4, 4, 0);
            new Classes.A_Searcher(P_dgv, PP, txt_CompSearch, lbl_CmpId, lbl_CmpId, lbl_CmpId, "AccountChild", 4, 4, 0);
            #endregion

            // The SelectedIndex assignments below raise SelectedIndexChanged, which calls LoadDgv.
            // load is still true at that point, so those calls return at once, and the single real
            // load happens after load is cleared.
            if (String.IsNullOrWhiteSpace(MoneyTaxId))
            {
                cmb_Search.SelectedIndex = 0;
                cmb_Status.SelectedIndex = 0;
                cmb_dgv_status.SelectedIndex = 0;
                load = false;
                LoadDgv();
                txt_Search.Focus();
            }
            else
            {
                // load is cleared only after LoadData, so the editor fills without triggering any
                // grid refresh.
                LoadData(MoneyTaxId);
                load = false;
            }

            LLL.BringToFront();
            ControlsStyle.HeaderLabelStyle(LLL, P_dgv);
        }

        /// <summary>
        /// Shared handler for the invoice value, every rate box and both check boxes, so any change
        /// recomputes every share. Rates may include a "%" sign, and text that fails to parse
        /// counts as 0. For example, invoice 1000 with tax 17% gives 170, and the 6%, 3% and 8%
        /// shares give 60, 30 and 80. Nekoy 2% is applied to 1170, giving 23.4, and Other 2% gives
        /// 20. The total shows 1170.
        /// </summary>
        private void txt_Tax_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double InvVal;
                double.TryParse(txt_TotInvoice.Text, out InvVal);

                double Tax;
                double.TryParse(txt_Tax.Text.Replace("%", ""), out Tax);
                double MakTax;
                double.TryParse(txt_MaktabTax.Text.Replace("%", String.Empty), out MakTax);
                double MndTax;
                double.TryParse(txt_MandobTax.Text.Replace("%", String.Empty), out MndTax);
                double ComTax;
                double.TryParse(txt_CompanyTax.Text.Replace("%", String.Empty), out ComTax);

                // Despite its name, this is the overall tax amount taken from txt_Tax. It feeds
                // the L_TAX label, the total, and the Nekoy base.
                double CompTaxVal = Tax * InvVal / 100.0;
                double MaktabTaxVal = MakTax * InvVal / 100.0;
                double MandobTaxVal = MndTax * InvVal / 100.0;
                double CompanyTaxVal = ComTax * InvVal / 100.0;

                // Values are shown with one decimal. btn_Save_Click later parses these displayed
                // texts, so saved amounts carry this rounding.
                txt_AccVal.Text = InvVal.ToString("0.0");
                txt_MakVal.Text = MaktabTaxVal.ToString("0.0");
                txt_MandVal.Text = MandobTaxVal.ToString("0.0");
                txt_CompVal.Text = CompanyTaxVal.ToString("0.0");

                if (chk_Nekoy.Checked)
                {
                    double NekoyTax;
                    double.TryParse(txt_NekoyTax.Text.Replace("%", String.Empty), out NekoyTax);

                    // Unlike the other rates, the Nekoy rate applies to the invoice plus the tax,
                    // not to the invoice alone.
                    double NekoyTaxVal = NekoyTax * (InvVal + CompTaxVal) / 100.0;
                    txt_NekoyVal.Text =NekoyTaxVal.ToString("0.0");
                }
                else
                    txt_NekoyVal.Text = 0.ToString("0.0");

                if (chk_Other.Checked)
                {
                    double Othertax;
                    double.TryParse(txt_OtherTax.Text.Replace("%", String.Empty), out Othertax);

                    double OtherTaxVal = Othertax * InvVal / 100.0;
                    txt_OtherVal.Text = OtherTaxVal.ToString("0.0");
                }
                else
                    txt_OtherVal.Text = 0.ToString("0.0");
                
                L_INVOICE.Text = InvVal.ToString("0.0");
                L_TAX.Text = CompTaxVal.ToString("0.0");

                L_Total.Text = (InvVal + CompTaxVal).ToString("0.0");

            }
            catch
            {
                txt_AccVal.Text = 0.ToString("0.0");
                txt_MakVal.Text = 0.ToString("0.0");
                txt_MandVal.Text = 0.ToString("0.0");
                txt_CompVal.Text = 0.ToString("0.0");
               
                L_Total.Text = 0.ToString("0.0");
            }
        }

        /// <summary>
        /// From the editor this returns to the list and reloads it. From the list it closes the
        /// hosting tab.
        /// </summary>
        private void btn_Back_Click(object sender, EventArgs e)
        {
            if (P1.Visible)
            {
                LoadDgv();
                return;
            }

            Welcome.StartForm.myHome.TabClose();
        }

        /// <summary>
        /// Shared by txt_TotInvoice and txt_Tax. Enter is swallowed and replaced by a Tab, so focus
        /// moves to the next control.
        /// </summary>
        private void txt_TotInvoice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Selecting all the text on entry lets typing replace the value instead of appending to
        /// it.
        /// </summary>
        private void txt_TotInvoice_Enter(object sender, EventArgs e)
        {
            txt_TotInvoice.Focus();
            txt_TotInvoice.SelectAll();
        }

        private void txt_Tax_Enter(object sender, EventArgs e)
        {
            txt_Tax.Focus();
            txt_Tax.SelectAll();
        }

        /// <summary>
        /// saved tells the finally block whether to show the success status bar. It is set on the
        /// early return for a non-counted status as well as after a full save.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            bool saved = false;
            try
            {
                if (ErrorParser())
                    return;

                Classes.Money money = null;

                // Looks up the Tax money record tied to the current nekoy's Id. A new Money is
                // used when the lookup returns null.
                if (nekoy == null)
                    nekoy = new Nekoy();
                else
                    money = Classes.Money.RetreiveMoneyByFileId(nekoy.Id.ToString(), Global.Enums.MoneyType.Tax.ToString(), 0);

                if (money == null)
                    money = new Classes.Money();

                nekoy.NString = txt_MoneyString.Text;
                nekoy.AccId = lbl_AccId.Text;
                nekoy.MaktabId = lbl_MaktabId.Text;
                nekoy.MandobId = lbl_MandobId.Text;
                nekoy.CompanyId = lbl_CompanyId.Text;
                // Rates are stored as fractions. For example, "6%" becomes 6 and then 0.06, and
                // LoadData multiplies by 100 to show it again.
                nekoy.MaktabPer = ParseText(txt_MaktabTax.Text.Trim().Replace("%", String.Empty)) / 100;
                nekoy.MandobPer = ParseText(txt_MandobTax.Text.Trim().Replace("%", String.Empty)) / 100;
                nekoy.CompanyPer = ParseText(txt_CompanyTax.Text.Trim().Replace("%", String.Empty)) / 100;
                
                if (chk_Nekoy.Checked)
                    nekoy.NekoyPer = ParseText(txt_NekoyTax.Text.Trim().Replace("%", String.Empty)) / 100;
                else
                    nekoy.NekoyPer = 0;

                if (chk_Other.Checked)
                    nekoy.OtherPer = ParseText(txt_OtherTax.Text.Trim().Replace("%", String.Empty)) / 100;
                else
                    nekoy.OtherPer = 0;

                nekoy.TaxValue = txt_Tax.Text;
                nekoy.InvTotal = ParseText(txt_TotInvoice.Text);

                #region Status
                // cmb_Status index 0 maps to 'N' and index 1 maps to 'Y'. LoadData applies the
                // reverse mapping.
                nekoy.IsActive = (cmb_Status.SelectedIndex == 0) ? 'N' : 'Y'; 
                #endregion

                // nekoy is saved before the money entry so that money.FileId, set further down,
                // reads the Id after the insert or update.
                if (nekoy.Id == 0)
                    nekoy.INSERT();
                else
                    nekoy.Update();

                #region Status Nekoy

                // Index 0 means the invoice is not counted. Any existing money entry is deleted
                // from the three named tables and its MoneyId is reset. No new entry is written,
                // and the method returns with saved set.
                if (cmb_Status.SelectedIndex == 0)
                {
                    if (money != null && money.MoneyId != 0)
                    {
                        money.PermenantDeleteMoney("money", "moneydet", "checksdet");
                        money.MoneyId = 0;
                    }
                    saved = true;
                    return;
                }

                #endregion

                money.MoneyString = txt_MoneyString.Text;
                money.MoneyType = Global.Enums.MoneyType.Tax.ToString();
                money.FileId = nekoy.Id;
                // The detail lines are rebuilt from scratch on every save, so saving the same
                // record again replaces its lines instead of adding to them.
                money.MoneyDetailList.Clear();
                #region non nekoy

                // det1 credits MoneyPos with the total on the customer account. det2 through det5
                // debit the invoice value and the three shares. With 1000 and 17%, the positive
                // side is 1170 and the negative side is 1000+60+30+80, which is also 1170, as long
                // as ErrorParser has confirmed that the rates add up.
                MoneyDet det1 = new MoneyDet();
                det1.MoneyPos = ParseText(L_Total.Text);
                det1.theAccountId = lbl_AccId.Text;
                det1.MoneyDetType = txt_Tax.Text;

                MoneyDet det2 = new MoneyDet();
                det2.MoneyNeg = ParseText(txt_AccVal.Text);
                det2.theAccountId = lbl_AccId.Text;

                double MaktabTax = ParseText(txt_MaktabTax.Text.Trim().Replace("%", String.Empty));

                MoneyDet det3 = new MoneyDet();
                det3.MoneyNeg = ParseText(txt_MakVal.Text);
                det3.theAccountId = lbl_MaktabId.Text;
                det3.MoneyDetString = MaktabTax.ToString() + "%";

                double MandobTax = ParseText(txt_MandobTax.Text.Trim().Replace("%", String.Empty));

                MoneyDet det4 = new MoneyDet();
                det4.MoneyNeg = ParseText(txt_MandVal.Text);
                det4.theAccountId = lbl_MandobId.Text;
                det4.MoneyDetString = MandobTax.ToString() + "%";

                double CompanyTax = ParseText(txt_CompanyTax.Text.Trim().Replace("%", String.Empty));

                MoneyDet det5 = new MoneyDet();
                det5.MoneyNeg = ParseText(txt_CompVal.Text);
                det5.theAccountId = lbl_CompanyId.Text;
                det5.MoneyDetString = CompanyTax.ToString() + "%";

                money.MoneyDetailList.Add(det1);
                money.MoneyDetailList.Add(det2);
                money.MoneyDetailList.Add(det3);
                money.MoneyDetailList.Add(det4);
                money.MoneyDetailList.Add(det5);

                #endregion
                if (this.chk_Nekoy.Checked)
                {
                    #region Nekoy Money

                    double NekoyTax = ParseText(txt_NekoyTax.Text.Trim().Replace("%", String.Empty));

                    // A balanced pair for the same Nekoy amount: positive on the company account
                    // and negative on the customer account.
                    MoneyDet Nekdet1 = new MoneyDet();
                    Nekdet1.MoneyPos = ParseText(txt_NekoyVal.Text);
                    Nekdet1.theAccountId = lbl_CompanyId.Text;
                    Nekdet1.MoneyDetString = NekoyTax.ToString() + "%";

                    MoneyDet Nekdet2 = new MoneyDet();
                    Nekdet2.MoneyNeg = ParseText(txt_NekoyVal.Text);
                    Nekdet2.theAccountId = lbl_AccId.Text;
                    Nekdet2.MoneyDetString = NekoyTax.ToString() + "%";

                    money.MoneyDetailList.Add(Nekdet1);
                    money.MoneyDetailList.Add(Nekdet2);

                    #endregion
                }

                if(this.chk_Other.Checked)
                {
                    #region Other Money

                    double OtherTax = ParseText(txt_OtherTax.Text.Trim().Replace("%", String.Empty));

                    // A balanced pair for the Other amount: negative on the office account and
                    // positive on the customer account.
                    MoneyDet Otherdet1 = new MoneyDet();
                    Otherdet1.MoneyNeg = ParseText(txt_OtherVal.Text);
                    Otherdet1.theAccountId = lbl_MaktabId.Text;
                    Otherdet1.MoneyDetString = OtherTax.ToString() + "%";

                    MoneyDet Otherdet2 = new MoneyDet();
                    Otherdet2.MoneyPos = ParseText(txt_OtherVal.Text);
                    Otherdet2.theAccountId = lbl_AccId.Text;
                    Otherdet2.MoneyDetString = OtherTax.ToString() + "%";

                    money.MoneyDetailList.Add(Otherdet1);
                    money.MoneyDetailList.Add(Otherdet2);

                   
                    #endregion
                }

                // MoneyId 0 means no stored entry exists, either because none was found or because
                // the counted-status branch reset it, so the entry is inserted.
                if (money.MoneyId == 0)
                    money.Insert(null, "money", "moneydet");
                else
                    money.Update(null, "money", "moneydet");
                saved = true;
            }
            catch (Exception ex)
            {
                // Any exception from validation parsing or the database is shown in a message
                // panel. The finally block still runs.
                ScreenMessages.GetPanel("خطأ", ex.Message, true, false, true);
            }
            finally
            {
                // The status combo stays editable only while the status is not counted. Once a
                // record is saved as counted, it can no longer be switched back here.
                cmb_Status.Enabled = cmb_Status.SelectedIndex == 0;
                if (saved)
                    ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, 20, 850, 60, 488, 2000);
            }
        }

        /// <summary>
        /// Returns true and shows a message for the first problem found, moving focus to the
        /// related field where one is set. The checks run in this order: description, the four
        /// account ids, a nonzero invoice value, then the rates.
        /// </summary>
        bool ErrorParser()
        {
            if (String.IsNullOrWhiteSpace(txt_MoneyString.Text))
            {
                ScreenMessages.GetPanel("خطأ", "اختر الفاتورة من قائمة الفواتير", true, false, true);
                txt_AccountString.Focus();
                return true;
            }

            else if (lbl_AccId.Text == "")
            {
                ScreenMessages.GetPanel("خطأ", "أدخل اسم حساب الزبون", true, false, true);
                txt_AccountString.Focus();
                return true;
            }
            else if (lbl_MaktabId.Text == "")
            {
                ScreenMessages.GetPanel("خطأ", "أدخل اسم حساب المكتب", true, false, true);
                txt_Maktab.Focus();
                return true;
            }
            else if (lbl_MandobId.Text == "")
            {
                ScreenMessages.GetPanel("خطأ", "أدخل اسم حساب المندوب", true, false, true);
                txt_Mandob.Focus();
                return true;
            }
            else if (lbl_CompanyId.Text == "")
            {
                ScreenMessages.GetPanel("خطأ", "أدخل اسم حساب الشركة", true, false, true);
                txt_Company.Focus();
                return true;
            }

            double InvVal;
            double.TryParse(txt_TotInvoice.Text, out InvVal);

            if (InvVal == 0)
            {
                ScreenMessages.GetPanel("خطأ", "أدخل قيمة الفاتورة", true, false, true);
                txt_TotInvoice.Focus();
                return true;
            }

            double Tax;
            double.TryParse(txt_Tax.Text.Replace("%", ""), out Tax);

            double MakTax;
            double.TryParse(txt_MaktabTax.Text.Replace("%", ""), out MakTax);
            double MndTax;
            double.TryParse(txt_MandobTax.Text.Replace("%", ""), out MndTax);
            double ComTax;
            double.TryParse(txt_CompanyTax.Text.Replace("%", ""), out ComTax);

            // The three share rates must add up exactly to the overall tax rate, for example 6+3+8
            // against 17. The Nekoy and Other rates are not part of this check.
            if (Tax != MakTax + MndTax + ComTax)
            {
                ScreenMessages.GetPanel("خطأ", "مجموع الضرائب غير متساوي", true, false, true);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns 0 for empty or unparseable text, because TryParse sets its out value to 0 when
        /// it fails.
        /// </summary>
        double ParseText(string text)
        {
            double R;

            double.TryParse(text, out R);

            return R;
        }

        /// <summary>
        /// Switches to the list view and refills the grid. It runs after every filter change, after
        /// back from the editor, and once at startup.
        /// </summary>
        void LoadDgv()
        {

            if (load)
                return;

            P_Tot.Visible = true;
            string From, To;

            From = FromDateTime.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            To = ToDateTime.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);

            // A reversed range is swapped, so picking From after To still gives a valid range.
            if (FromDateTime.Value.Date > ToDateTime.Value.Date)
            {
                var T = From;
                From = To;
                To = T;
            }

            string accId = "", cmpId = "";

            // Search mode 1 filters by company and mode 2 by customer, both using the id in
            // lbl_CmpId. Mode 0 leaves both filters empty.
            if (cmb_Search.SelectedIndex == 1)
                cmpId = lbl_CmpId.Text;
            else if (cmb_Search.SelectedIndex == 2)
                accId = lbl_CmpId.Text;

            // Status combo index 0 requests "N" rows and index 1 requests "Y" rows, matching the
            // values btn_Save_Click stores in IsActive.
            dgv.DataSource = Nekoy.TaxTable(From, To, cmpId, accId, cmb_dgv_status.SelectedIndex == 0 ? "N" : "Y");

            P_dgv.Visible = true;
            btn_New.Visible = true;
            P_dgv.BringToFront();
            btn_Save.Visible = false;
            P1.Visible = false;

            // These column names must match the ones in the table returned by TaxTable, or the
            // indexer throws.
            dgv.Columns["#"].FillWeight = .5f;
            dgv.Columns["البيان"].FillWeight = 1.8f;
            dgv.Columns["الزبون"].FillWeight = 1.5f;
            dgv.Columns["الشركة"].FillWeight = 1.5f;
            dgv.Columns["التاريخ"].FillWeight = 1f;
            dgv.Columns["القيمة"].FillWeight = 1f;
            dgv.Columns["الضريبة"].FillWeight = 0.8f;
            dgv.Columns["nekoy"].FillWeight = 0.8f;

            double SumVal = 0, Tax = 0, SumNekoy = 0;

            // Sums the value, tax and nekoy columns of every grid row into the totals panel. Each
            // cell is parsed with double.Parse, so a cell that cannot be parsed throws here.
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                SumVal += double.Parse(dgv.Rows[i].Cells["القيمة"].Value.ToString());
                Tax += double.Parse(dgv.Rows[i].Cells["الضريبة"].Value.ToString());
                SumNekoy += double.Parse(dgv.Rows[i].Cells["nekoy"].Value.ToString());
            }

            txt_SumVal.Text = SumVal.ToString("0.0");
            txt_SumTax.Text = Tax.ToString("0.0");
            txt_SumNekoy.Text = SumNekoy.ToString("0.0");

            LLL.BringToFront();
        }

        /// <summary>
        /// Fills the editor from a stored record and shows it, hiding the list. Any percentage
        /// stored as a fraction is shown multiplied by 100 with a "%" sign.
        /// </summary>
        void LoadData(string id)
        {
            P_Tot.Visible = false;
            if (id != "")
            {
                // The account text boxes are disabled while their texts and ids are filled, then
                // enabled again at the end of this branch.
                txt_AccountString.Enabled = false;
                txt_Maktab.Enabled = false;
                txt_Mandob.Enabled = false;
                txt_Company.Enabled = false;

                nekoy = Nekoy.RetrieveNekoy(id);

                txt_MoneyString.Text = nekoy.NString;
                txt_AccountString.Text = Classes.Accounts.RetreiveAccountString(nekoy.AccId);
                txt_Maktab.Text = Classes.Accounts.RetreiveAccountString(nekoy.MaktabId);
                txt_Mandob.Text = Classes.Accounts.RetreiveAccountString(nekoy.MandobId);
                txt_Company.Text = Classes.Accounts.RetreiveAccountString(nekoy.CompanyId);

                lbl_AccId.Text = nekoy.AccId;
                lbl_MaktabId.Text = nekoy.MaktabId;
                lbl_MandobId.Text = nekoy.MandobId;
                lbl_CompanyId.Text = nekoy.CompanyId;

                txt_TotInvoice.Text = nekoy.InvTotal.ToString();
                txt_Tax.Text = nekoy.TaxValue;
                txt_MaktabTax.Text = (nekoy.MaktabPer * 100).ToString() + "%";
                txt_MandobTax.Text = (nekoy.MandobPer * 100).ToString() + "%";
                txt_CompanyTax.Text = (nekoy.CompanyPer * 100).ToString() + "%";


                // Setting the check boxes and rate texts raises txt_Tax_TextChanged each time. The
                // last assignment leaves every computed value consistent with the loaded rates.
                chk_Nekoy.Checked = nekoy.NekoyPer != 0;

                chk_Other.Checked = nekoy.OtherPer != 0;
                // A zero rate is shown as an empty box, not as "0%". Its check box is cleared two
                // lines above.
                if (nekoy.NekoyPer != 0)
                    txt_NekoyTax.Text = (nekoy.NekoyPer * 100).ToString() + "%";
                else
                    txt_NekoyTax.Text = "";

                if (nekoy.OtherPer != 0)
                    txt_OtherTax.Text = (nekoy.OtherPer * 100).ToString() + "%";
                else
                    txt_OtherTax.Text = "";

                #region Status
                cmb_Status.SelectedIndex = (nekoy.IsActive == 'N') ? 0 : 1;
                cmb_Status.Enabled = cmb_Status.SelectedIndex == 0;

                txt_AccountString.Enabled = true;
                txt_Maktab.Enabled = true;
                txt_Mandob.Enabled = true;
                txt_Company.Enabled = true;
                #endregion
            }

            btn_Save.Visible = true;
            P1.Visible = true;
            LLL.BringToFront();
            P_dgv.Visible = false;
            btn_New.Visible = false;
        }

        /// <summary>
        /// A double click on a header row has RowIndex -1 and is ignored. Any other row opens that
        /// record by its "#" column.
        /// </summary>
        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            LoadData(dgv.Rows[e.RowIndex].Cells["#"].Value.ToString());
        }

        private void txt_Search_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Opens a blank editor for a new record. Empty replaces nekoy with a fresh instance, so
        /// the next save inserts a new record.
        /// </summary>
        private void btn_New_Click(object sender, EventArgs e)
        {
            P_dgv.Visible = false;
            P_Tot.Visible = false;
            P1.Visible = true;
            P1.BringToFront();
            btn_New.Visible = false;
            btn_Save.Visible = true;
            Empty();
            LLL.BringToFront();
            txt_MoneyString.Focus();
        }

        /// <summary>
        /// Resets the description, the account names, the invoice value and the tax rate to 17%,
        /// and clears both options. The id labels and the per-party rate boxes keep their current
        /// texts.
        /// </summary>
        void Empty()
        {
            nekoy = new Nekoy();
            txt_MoneyString.Text = "";
            txt_AccountString.Text = "";
            txt_Maktab.Text = "";
            txt_Mandob.Text = "";
            txt_Company.Text = "";
            txt_TotInvoice.Text = "";
            txt_Tax.Text = "17%";

            cmb_Status.Enabled = true;
            cmb_Status.SelectedIndex = 0;

            chk_Nekoy.Checked = false;
            chk_Other.Checked = false;
        }

        private void FromDateTime_ValueChanged(object sender, EventArgs e)
        {
            LoadDgv();
        }

        private void ToDateTime_ValueChanged(object sender, EventArgs e)
        {
            LoadDgv();
        }

        private void cmb_Search_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Modes 1 and 2 show the company or customer search box, and its caption copies the
            // selected item. Mode 0 hides it.
            L_CompSearch.Visible = lbl_CmpId.Visible = txt_CompSearch.Visible = cmb_Search.SelectedIndex >= 1;
            L_CompSearch.Text = cmb_Search.SelectedItem.ToString();

            L_CompSearch.BringToFront();
            lbl_CmpId.BringToFront();
            txt_CompSearch.BringToFront();
            LoadDgv();
        }

        /// <summary>
        /// Fires when the A_Searcher on txt_CompSearch writes a new id, so choosing an account
        /// refilters the grid straight away.
        /// </summary>
        private void lbl_CmpId_TextChanged(object sender, EventArgs e)
        {

            LoadDgv();

        }

        /// <summary>
        /// Filters the rows already loaded through the DataTable view, without querying again. Each
        /// column except index 0 is converted to string and matched with LIKE, and the matches are
        /// joined with OR.
        /// </summary>
        private void txt_Search_TextChanged(object sender, EventArgs e)
        {
            dgv.CurrentCell = null;
            string valueToSearch = txt_Search.Text;
            string sqlFormat = "";

            if (!string.IsNullOrEmpty(valueToSearch))
            {
                var escaped = new StringBuilder();
                foreach (char ch in valueToSearch)
                {
                    // "*", "%", "[" and "]" are wrapped in brackets so they match literally, and a
                    // quote is doubled. For example, a'b becomes a''b.
                    if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                        escaped.Append('[').Append(ch).Append(']');
                    else if (ch == '\'')
                        escaped.Append("''");
                    else
                        escaped.Append(ch);
                }

                for (int i = 1; i < dgv.ColumnCount; i++)
                {
                    sqlFormat += String.Format("CONVERT([" + dgv.Columns[i].Name + "], System.String) like '%{0}%'", escaped.ToString()) + " OR ";

                }
                // Removes the trailing "OR " and the space before it. An empty search leaves the
                // filter empty, which shows every row.
                if (sqlFormat != "")
                    sqlFormat = sqlFormat.Substring(0, sqlFormat.Length - 3).Trim();
            }

            ((DataTable)dgv.DataSource).DefaultView.RowFilter = sqlFormat;
        }

        private void cmb_dgv_status_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadDgv();
        }
    }
}
