/*
 * Fills the InOut form from a money voucher. LoadData either prepares a new voucher (default
 * currency, default project and any account handed over through GlobalVars.InOutAccount) or loads
 * an existing one, from the live tables or, when logId is nonzero, from the log tables. It then
 * spreads the voucher's detail lines over the cash, visa, fratta, check, personal-check and
 * discount fields, dividing stored amounts by the voucher's currency rate. It ends by calling
 * loadCurrencyConvMoney, which loads a chained pair of linked vouchers into money1 and money2.
 * LoadOtherCheck and LoadLogInChecks fill dgv_AvailableCheck, and the two Paint handlers build the
 * check entry controls in P2 the first time P3 is painted.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace SelveLor.Money
{
    public partial class InOut : Form, IMessageFilter
    {
        /// <summary>
        /// Reads MoneyByInOut, Type and logId, so those must be set before it runs. The shared tail
        /// from ChangeCurrEnable onward reads money, so each branch must assign money before
        /// reaching it.
        /// </summary>
        private void LoadData()
        {
            // MoneyByInOut holds the voucher id as text. "0" selects a new voucher; any other
            // value goes through long.Parse, which throws on non-numeric text.
            if (MoneyByInOut.Equals("0"))
            {
                #region NewDoc
                // An already assigned money object is kept, so values preloaded into it survive
                // into the new-voucher form.
                if (money == null)
                    money = new Classes.Money();
                // The title is built from language strings. If Type matches neither MoneyIn nor
                // MoneyOut, LLL keeps whatever text it already had.
                SetFormType((int)FormType.New);
                if (Type == MoneyType.MoneyIn.ToString())
                    LLL.Text = Functions.getLangStr("MoneyIn", "") + " " + Functions.getLangStr("New", "");
                else if (Type == MoneyType.MoneyOut.ToString())
                    LLL.Text = Functions.getLangStr("MoneyOut", "") + " " + Functions.getLangStr("New", "");

                // New vouchers hide the totals panel; the edit branch shows it.
                VisiblePanelTotal(false);
                // A DefCurrency of "0" means the user has no default currency, and the currency
                // fields stay as they are. Otherwise the currency is loaded by id, and its current
                // rate is shown with Vars.CurrencyAccuracy. lbl_Curr1 keeps the id, which
                // LoadOtherCheck parses later.
                if (!UserParameter.CurrentUser.DefCurrency.Equals("0"))
                {
                    Currency currency = new Currency();
                    currency.retreiveCurrency(
                        long.Parse(UserParameter.CurrentUser.DefCurrency));
                    txt_Curr1.Text = currency.CurrString;
                    lbl_Curr1.Text = currency.CurrId.ToString();
                    txt_Curr2.Text = currency.CurrVal.ToString(Vars.CurrencyAccuracy);
                }

                // DefProject is parsed with long.Parse, so non-numeric text throws here. If no
                // project is found, the project fields fall back to money.MoneyPrjId, which for a
                // freshly created Money is whatever its constructor leaves there.
                Projects project = Projects.staticRetreiveProject(long.Parse(UserParameter.CurrentUser.DefProject));
                if (project != null)
                {
                    txt_Project.Text = project.ProjectString;
                    lbl_Project.Text = project.ProjectId.ToString();
                }
                else
                {
                    lbl_Project.Text = money.MoneyPrjId.ToString();
                    txt_Project.Text = Functions.GetVal("projectstring", "projects", "projectid", money.MoneyPrjId.ToString());
                }
                // An account handed over in InOutAccount (a rental's renter) is the voucher's account, once.
                if (!string.IsNullOrWhiteSpace(Welcome.Globals.GlobalVars.InOutAccount))
                {
                    lbl_AccountID.Text = Welcome.Globals.GlobalVars.InOutAccount;
                    txt_AccountString.Text = Classes.Accounts.RetreiveAccountString(Welcome.Globals.GlobalVars.InOutAccount);
                    Welcome.Globals.GlobalVars.InOutAccount = "";
                }
                #endregion NewDoc
            }
            else
            {
                // With logId 0 the voucher comes from the live money and moneydet tables through
                // cmd1. Otherwise the copy recorded under that logId is read from moneylog and
                // moneydetlog through CmdLog, and JustPreview is called.
                if (logId == 0)
                {
                    money = Classes.Money.retreiveMoney(long.Parse(MoneyByInOut), MySQLClass.cmd1, "money", "moneydet", 0);
                }
                else
                {
                    money = Classes.Money.retreiveMoney(long.Parse(MoneyByInOut), MySQLClass.CmdLog, "moneylog", "moneydetlog", logId);
                    JustPreview();
                }


                // The manual number is restored only when the isActive-Projects option is not "Y".
                // The combo box is used when it exists; otherwise the number goes into the text
                // box.
                if (SystemOptions.GetVal("isActive-Projects") != "Y")
                {
                    if (cmb_ManualId != null)
                        cmb_ManualId.SelectedItem = money.MoneyHand;
                    else
                        tbManualNumber.Text = money.MoneyHand;
                }

                SetFormType((int)FormType.Edit);
                // The edit title ends with the voucher's TypeCNTR, or -1 when money is null.
                if (Type == MoneyType.MoneyIn.ToString())
                    LLL.Text = Functions.getLangStr("Edit", "") + " " + Functions.getLangStr("MoneyIn", "") + " " + Functions.getLangStr("Number", "") + " : " + (money != null ? money.TypeCNTR : -1);
                else if (Type == MoneyType.MoneyOut.ToString())
                    LLL.Text = Functions.getLangStr("Edit", "") + " " + Functions.getLangStr("MoneyOut", "") + " " + Functions.getLangStr("Number", "") + " : " + (money != null ? money.TypeCNTR : -1);
                VisiblePanelTotal(true);
                Currency currency = new Currency();
                currency.retreiveCurrency(money.CurrId);
                txt_Curr1.Text = currency.CurrString;
                lbl_Curr1.Text = currency.CurrId.ToString();
                // The rate shown is the one stored on the voucher, not the currency's current
                // rate. A saved voucher therefore redisplays the rate it was written with.
                txt_Curr2.Text = money.CurrVal.ToString(Vars.CurrencyAccuracy);

                // If any of the voucher's checks has status InClosed or OutClosed, the currency
                // and rate boxes become read-only and keep a white background.
                Check check;
                check = money.CheckDetailList.FirstOrDefault(item => item.Status == CheckDetailStatus.InClosed.ToString() ||
                                                                     item.Status == CheckDetailStatus.OutClosed.ToString());
                if (check != null)
                {
                    txt_Curr1.ReadOnly = true;
                    txt_Curr1.BackColor = System.Drawing.Color.White;
                    txt_Curr2.ReadOnly = true;
                    txt_Curr2.BackColor = System.Drawing.Color.White;
                }

                // In edit mode the project always comes from the voucher itself, never from the
                // user's default.
                lbl_Project.Text = money.MoneyPrjId.ToString();
                txt_Project.Text = Functions.GetVal("projectstring", "projects", "projectid", money.MoneyPrjId.ToString());
            }

            // Runs in both modes, after the currency fields have been filled.
            ChangeCurrEnable();

            txt_Date1.Value = money.MoneyDate;
            txt_Note.Text = money.MoneyNotes1;
            txt_NoteReport.Text = money.MoneyNotes2;
            // With no detail lines the amount and account fields keep their current values, and
            // only loadCurrencyConvMoney runs after this.
            if (money.MoneyDetailList.Count > 0)
            {
                // For MoneyIn, lines with a non-zero MoneyNeg carry the counter account
                // (lbl_AccountID), and lines with a non-zero MoneyPos carry the receiving accounts
                // (lblBox1 to lblBox3) and amounts. Each lookup takes only the first matching
                // line. Later lookups overwrite lbl_AccountID, so with Cash, Checks and DisCount
                // debit lines all present, the DisCount account is the one left shown.
                if (Type == MoneyType.MoneyIn.ToString())
                {
                    #region MoneyIn

                    MoneyDet md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.Cash.ToString() && item.MoneyNeg != 0);
                    if (md != null)
                    {
                        if (!string.IsNullOrWhiteSpace(md.theAccountId))
                        {
                            lbl_AccountID.Text = md.theAccountId;
                            txt_AccountString.Text = Classes.Accounts.RetreiveAccountString(md.theAccountId);
                        }
                    }
                    md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.Cash.ToString() && item.MoneyPos != 0);
                    if (md != null)
                    {
                        if (!string.IsNullOrWhiteSpace(md.theAccountId))
                        {
                            lblBox1.Text = md.theAccountId;
                            txtBox1.Text = Classes.Accounts.RetreiveAccountString(md.theAccountId);
                            // Stored amounts are in the base currency and shown in the voucher
                            // currency. For example, MoneyPos 350 with CurrVal 3.5 gives "100.0".
                            // Cash, visa and fratta use the fixed "0.0" format, while checks and
                            // discounts use DecimalPlaces.
                            txt_CashValue.Text = (md.MoneyPos / money.CurrVal).ToString("0.0");
                        }
                    }
                    md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.Visa.ToString() && item.MoneyPos != 0);
                    if (md != null)
                    {
                        if (!string.IsNullOrWhiteSpace(md.theAccountId))
                        {
                            lbl_VisaId.Text = md.theAccountId;
                            txt_AccStrVisa.Text = Classes.Accounts.RetreiveAccountString(md.theAccountId);
                            txt_VisaValue.Text = (md.MoneyPos / money.CurrVal).ToString("0.0");
                        }
                    }
                    md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.Fratta.ToString() && item.MoneyPos != 0);
                    if (md != null)
                    {
                        if (!string.IsNullOrWhiteSpace(md.theAccountId))
                        {
                            lbl_FrattaId.Text = md.theAccountId;
                            txt_AccStrFratta.Text = Classes.Accounts.RetreiveAccountString(md.theAccountId);
                            txt_FrattaValue.Text = (md.MoneyPos / money.CurrVal).ToString("0.0");
                        }
                    }
                    md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.Checks.ToString() && item.MoneyNeg != 0);
                    if (md != null)
                    {
                        if (!string.IsNullOrWhiteSpace(md.theAccountId))
                        {
                            lbl_AccountID.Text = md.theAccountId;
                            txt_AccountString.Text = Classes.Accounts.RetreiveAccountString(md.theAccountId);
                            // txt_Totalcheck is set from the debit line here and overwritten just
                            // below if a credit Checks line with an account also exists.
                            txt_Totalcheck.Text = (md.MoneyNeg / money.CurrVal).ToString(DecimalPlaces);
                        }
                    }
                    md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.Checks.ToString() && item.MoneyPos != 0);
                    if (md != null)
                    {
                        if (!string.IsNullOrWhiteSpace(md.theAccountId))
                        {
                            lblBox2.Text = md.theAccountId;
                            txtBox2.Text = Classes.Accounts.RetreiveAccountString(md.theAccountId);
                            txt_Totalcheck.Text = (md.MoneyPos / money.CurrVal).ToString(DecimalPlaces);
                        }
                    }
                    md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.DisCount.ToString() && item.MoneyNeg != 0);
                    if (md != null)
                    {
                        if (!string.IsNullOrWhiteSpace(md.theAccountId))
                        {
                            lbl_AccountID.Text = md.theAccountId;
                            txt_AccountString.Text = Classes.Accounts.RetreiveAccountString(md.theAccountId);
                            txt_DiscountValue.Text = (md.MoneyNeg / money.CurrVal).ToString(DecimalPlaces);

                        }
                    }
                    md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.DisCount.ToString() && item.MoneyPos != 0);
                    if (md != null)
                    {
                        if (!string.IsNullOrWhiteSpace(md.theAccountId))
                        {
                            lblBox3.Text = md.theAccountId;
                            txtBox3.Text = Classes.Accounts.RetreiveAccountString(md.theAccountId);
                            txt_DiscountValue.Text = (md.MoneyPos / money.CurrVal).ToString(DecimalPlaces);
                        }
                    }
                    #endregion MoneyIn
                }
                else if (Type == MoneyType.MoneyOut.ToString())
                {
                    #region MoneyOut
                    // MoneyOut mirrors MoneyIn with the sides reversed. Credit (MoneyPos) lines
                    // give the counter account, and debit (MoneyNeg) lines give the box accounts.
                    MoneyDet md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.Cash.ToString() && item.MoneyPos != 0);
                    if (md != null)
                    {
                        if (!string.IsNullOrWhiteSpace(md.theAccountId))
                        {
                            lbl_AccountID.Text = md.theAccountId;
                            txt_AccountString.Text = Classes.Accounts.RetreiveAccountString(md.theAccountId);
                            txt_CashValue.Text = (md.MoneyPos / money.CurrVal).ToString(DecimalPlaces);
                        }
                    }
                    md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.Cash.ToString() && item.MoneyNeg != 0);
                    if (md != null)
                    {
                        if (!string.IsNullOrWhiteSpace(md.theAccountId))
                        {
                            lblBox1.Text = md.theAccountId;
                            txtBox1.Text = Classes.Accounts.RetreiveAccountString(md.theAccountId);
                            // When both Cash lines exist, this debit amount replaces the credit
                            // amount written just above.
                            txt_CashValue.Text = (md.MoneyNeg / money.CurrVal).ToString(DecimalPlaces);
                        }
                    }
                    // The inner lookups run only when some Checks line exists. Each of them also
                    // requires a non-zero amount on its side.
                    md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.Checks.ToString());
                    if (md != null)
                    {
                        md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.Checks.ToString() && item.MoneyPos != 0);
                        if (md != null)
                        {
                            Classes.Accounts account = new Classes.Accounts(md.theAccountId.ToString());
                            if (account != null)
                            {
                                if (!string.IsNullOrWhiteSpace(md.theAccountId))
                                {
                                    lbl_AccountID.Text = md.theAccountId;
                                    txt_AccountString.Text = account.AccountString;
                                    txt_Totalcheck.Text = (md.MoneyPos / money.CurrVal).ToString(DecimalPlaces);
                                }
                            }
                        }
                        md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.Checks.ToString() && item.MoneyNeg != 0);
                        if (md != null)
                        {
                            Classes.Accounts account = new Classes.Accounts(md.theAccountId.ToString());
                            if (account != null)
                            {
                                if (!string.IsNullOrWhiteSpace(md.theAccountId))
                                {
                                    lblBox2.Text = md.theAccountId;
                                    txtBox2.Text = account.AccountString;
                                    txt_Totalcheck.Text = (md.MoneyNeg / money.CurrVal).ToString(DecimalPlaces);
                                }
                            }
                        }
                    }
                    // ChecksP lines are the personal-check part. Their displayed amount prefers
                    // the sum of the status "In" checks stored under the key MoneyId * 10 + 2 (for
                    // MoneyId 57 the key is 572). For example, two such checks of 200 and 300 with
                    // CurrVal 1 show "500" formatted with DecimalPlaces instead of the line's own
                    // amount.
                    md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.ChecksP.ToString());
                    if (md != null)
                    {
                        double total = 0;
                        List<Check> listInChecks = Check.GetCheckByMoneyId((md.MoneyId * 10) + 2, CheckDetailStatus.In.ToString());
                        if (listInChecks != null)
                            total = listInChecks.Sum(ch => ch.CheckValue);
                        // The ChecksP line with DetId 8 fills the counter account, and the one
                        // with DetId 7 fills lblBox4. LoadOtherCheck later reads lblBox4.
                        md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.ChecksP.ToString() && item.DetId == 8);
                        if (md != null)
                        {
                            Classes.Accounts account = new Classes.Accounts(md.theAccountId.ToString());
                            if (account != null)
                            {
                                if (!string.IsNullOrWhiteSpace(md.theAccountId))
                                {
                                    lbl_AccountID.Text = md.theAccountId;
                                    txt_AccountString.Text = account.AccountString;
                                    txt_PersonalAccount.Text = ((total != 0 ? total : md.MoneyPos) / money.CurrVal).ToString(DecimalPlaces);
                                }
                            }
                        }
                        md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.ChecksP.ToString() && item.DetId == 7);
                        if (md != null)
                        {
                            Classes.Accounts account = new Classes.Accounts(md.theAccountId.ToString());
                            if (account != null)
                            {
                                if (!string.IsNullOrWhiteSpace(md.theAccountId))
                                {
                                    lblBox4.Text = md.theAccountId;
                                    txtBox4.Text = account.AccountString;
                                    txt_PersonalAccount.Text = ((total != 0 ? total : md.MoneyNeg) / money.CurrVal).ToString(DecimalPlaces);
                                }
                            }
                        }
                        // Must come after lblBox4 and lbl_Curr1 are filled, because LoadOtherCheck
                        // parses both to choose which checks to list.
                        LoadOtherCheck();
                    }

                    md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.DisCount.ToString() && item.MoneyPos != 0);
                    if (md != null)
                    {
                        Classes.Accounts account = new Classes.Accounts(md.theAccountId.ToString());
                        if (account != null)
                        {
                            if (!string.IsNullOrWhiteSpace(md.theAccountId))
                            {
                                lbl_AccountID.Text = md.theAccountId;
                                txt_AccountString.Text = account.AccountString;
                                txt_DiscountValue.Text = (md.MoneyPos / money.CurrVal).ToString(DecimalPlaces);
                            }
                        }
                    }
                    md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.DisCount.ToString() && item.MoneyNeg != 0);
                    if (md != null)
                    {
                        Classes.Accounts account = new Classes.Accounts(md.theAccountId.ToString());
                        if (account != null)
                        {
                            if (!string.IsNullOrWhiteSpace(md.theAccountId))
                            {
                                lblBox3.Text = md.theAccountId;
                                txtBox3.Text = account.AccountString;
                                txt_DiscountValue.Text = (md.MoneyNeg / money.CurrVal).ToString(DecimalPlaces);
                            }
                        }
                    }
                    #endregion MoneyOut
                }
            }
            // Runs for new and existing vouchers alike, as the last step of loading.
            loadCurrencyConvMoney();
        }

        /// <summary>
        /// Returns at once unless at least one of four style entries is active for the user and
        /// MFCtr is null. For an edited voucher with a nonzero FileId, it follows the link twice:
        /// money1 comes from money.FileId and money2 from money1.FileId. Then the conversion
        /// currency and rate are shown from money2. Any exception, or any other case, leaves money1
        /// and money2 as new empty Money objects.
        /// </summary>
        void loadCurrencyConvMoney()
        {
            try
            {
                if ((!Styling.ISFormInUserStyle("FingerPrintAll", 0) && !Styling.ISFormInUserStyle("FingerPrintAdd", 0) && !Styling.ISFormInUserStyle("TableParticipationType", 0) && !Styling.ISFormInUserStyle("MoneyNPost", 0)) || MFCtr != null) return;
                if (formType == (int)FormType.Edit && money.FileId != 0)
                {
                    // The conversion controls stay disabled while the linked vouchers load. They
                    // are re-enabled only if calculate returns without throwing.
                    lbl_CurrConv.Enabled = txt_CurrType2.Enabled = txt_CurrConv.Enabled = false;
                    money1.retreiveMoney1(money.FileId);
                    money2.retreiveMoney1(money1.FileId);
                    // Orders the pair by id through clones, so money1 holds the lower MoneyId. For
                    // example, ids 120 and 119 end as money1 = 119 and money2 = 120.
                    if (money1.MoneyId > money2.MoneyId)
                    {
                        Classes.Money temphold = (Classes.Money)money1.Clone();
                        money1 = (Classes.Money)money2.Clone();
                        money2 = (Classes.Money)temphold.Clone();
                    }
                    // When both vouchers list the user's exchange account (DefMExchAcc) first, the
                    // first two detail accounts are swapped in each, so the exchange account moves
                    // to index 1. Indexing assumes at least two detail lines; fewer throw and land
                    // in the catch, which resets both objects.
                    if (money1.MoneyDetailList[0].theAccountId.Equals(UserParameter.CurrentUser.DefMExchAcc) && money2.MoneyDetailList[0].theAccountId.Equals(UserParameter.CurrentUser.DefMExchAcc))
                    {
                        string swapAccount = money1.MoneyDetailList[0].theAccountId;
                        money1.MoneyDetailList[0].theAccountId = money1.MoneyDetailList[1].theAccountId;
                        money1.MoneyDetailList[1].theAccountId = swapAccount;
                        swapAccount = money2.MoneyDetailList[0].theAccountId;
                        money2.MoneyDetailList[0].theAccountId = money2.MoneyDetailList[1].theAccountId;
                        money2.MoneyDetailList[1].theAccountId = swapAccount;
                    }
                    txt_CurrType2.Text = Functions.GetVal("CurrString", "Currency", "currid", money2.CurrId.ToString());
                    lbl_CurrConv.Text = money2.CurrId.ToString();
                    // The rate is printed with the default double formatting, not
                    // Vars.CurrencyAccuracy.
                    txt_CurrConv.Text = money2.CurrVal.ToString();
                    calculate();
                    lbl_CurrConv.Enabled = txt_CurrType2.Enabled = txt_CurrConv.Enabled = true;
                }
                else
                {
                    money1 = new Classes.Money();
                    money2 = new Classes.Money();
                }
            }
            catch
            {
                money1 = new Classes.Money();
                money2 = new Classes.Money();
            }
        }


        /// <summary>
        /// Acts only on MoneyOut vouchers with money set. For a live voucher it empties the grid's
        /// current DataTable and reloads checks for the account in lblBox4. A missing, unparsable
        /// or zero account leaves the grid empty. For a log preview it drops the grid source and
        /// rebuilds it from the voucher's own checks.
        /// </summary>
        private void LoadOtherCheck()
        {
            if (money != null)
            {
                if (Type == MoneyType.MoneyOut.ToString())
                {
                    if (logId == 0)
                    {
                        //بعد التعديل على شيكات الصرف الخارجي نعيد بناء شيكات الدخول الخارجي و المتاحة للتحصيل فقط  
                        MoneyDet md = money.MoneyDetailList.FirstOrDefault(item => item.MoneyDetType == MoneyDetailType.ChecksP.ToString());
                        // Falls back to a new MoneyDet when no ChecksP line exists, so md.Checks
                        // can still be passed on.
                        if (md == null) md = new MoneyDet();

                        // The grid source is expected to be a DataTable or null. Clear removes its
                        // rows but keeps its columns.
                        DataTable dataSourceMainDGV = (DataTable)dgv_AvailableCheck.DataSource;
                        if (dataSourceMainDGV != null)
                            dataSourceMainDGV.Clear();
                        long accountId = 0;
                        long.TryParse(lblBox4.Text, out accountId);
                        if (accountId != 0)
                        {
                            // An unparsable lbl_Curr1 passes "0" as the currency.
                            int curr1 = 0;
                            int.TryParse(lbl_Curr1.Text, out curr1);
                            LoadOtherInAInClosed(accountId.ToString(), md.Checks.ToString(), curr1.ToString());
                        }
                    }
                    else
                    {
                        dgv_AvailableCheck.DataSource = null;

                        LoadLogInChecks();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fresh DataTable of ten text columns and adds one row per check whose status is
        /// exactly "In". The amount is divided by the voucher rate, so CheckValue 700 with CurrVal
        /// 3.5 shows "200.0"; LogCurrValue is shown with two decimals. Any exception is swallowed,
        /// including a BankId missing from the bank dictionary, and then the grid keeps its
        /// previous source.
        /// </summary>
        public void LoadLogInChecks()
        {
            try
            {
                DataTable dataSource = new DataTable();
                // Returns before any column is added, leaving the grid untouched.
                if (money == null || money.CheckDetailList == null) return;
                dataSource.Columns.Add("رقم الشيك");
                dataSource.Columns.Add("صاحب الشيك");
                dataSource.Columns.Add("رقم صاحب الشيك");
                dataSource.Columns.Add("المبلغ");
                dataSource.Columns.Add("قيمة العملة");
                dataSource.Columns.Add("البنك");
                dataSource.Columns.Add("فرع البنك");
                dataSource.Columns.Add("ملاحظة");
                dataSource.Columns.Add("ظهر الشيك");
                dataSource.Columns.Add("تاريخ الاستحقاق");

                Dictionary<long, string> banks = Bank.GetBankDictionary();
                foreach (Check item in money.CheckDetailList)
                {
                    if (item.Status.Equals("In"))
                    {
                        dataSource.Rows.Add(item.ChID, item.CheckString, item.AccountOwnerNo, (item.CheckValue / money.CurrVal).ToString("0.0"),
                            item.LogCurrValue.ToString("0.00"), banks[item.BankId], item.BranchBank, item.CheckNote, item.CheckBack, item.CheckDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat));
                    }
                }

                dgv_AvailableCheck.DataSource = dataSource;
                // Columns are addressed by the same header strings used in Columns.Add above, so
                // renaming one header requires changing both places.
                dgv_AvailableCheck.Columns["ظهر الشيك"].Visible = false;
                dgv_AvailableCheck.Columns["فرع البنك"].Visible = false;
                ControlsStyle.FormatDgv(dgv_AvailableCheck, false, false, false);
                // The grid is shown, and label6 hidden, only when at least one row was added. With
                // zero rows their visibility is left as it was.
                if (dataSource.Rows.Count > 0)
                {
                    label6.Visible = false;
                    dgv_AvailableCheck.Visible = true;
                }
                dgv_AvailableCheck.Columns["تاريخ الاستحقاق"].Visible = true;
            }
            catch
            { }

        }


        /// <summary>
        /// Sets P_Tab3_Paint_Cliced and reapplies grid formatting on every paint of the tab.
        /// dgv_AvailableCheck is restyled only for live vouchers, since LoadLogInChecks already
        /// styles the preview grid.
        /// </summary>
        private void P_Tab3_Paint(object sender, PaintEventArgs e)
        {
            P_Tab3_Paint_Cliced = true;
            grdAttendanceRepaintAndFormat();
            NumberOfdgvRows();
            if (logId == 0) ControlsStyle.FormatDgv(dgv_AvailableCheck, false, false, false);
        }

        /// <summary>
        /// On a new voucher with an empty P2, blank check entry controls are added, through
        /// AddControlsToP2 or AndroidChecks depending on NotAndroid. On the first paint in edit
        /// mode, one CheckDetail is created per stored check, then blank entries are appended.
        /// FirstTime is cleared only once P2 is known to be empty, so the checks are built only
        /// once.
        /// </summary>
        void P3_Paint(object sender, PaintEventArgs e)
        {
            P3_Clicked = true;

            if (P2.Controls.Count == 0 && formType == (int)FormType.New)
            {
                if (NotAndroid)
                    AddControlsToP2();
                else
                    AndroidChecks();
            }
            else if (formType == (int)FormType.Edit && FirstTime)
            {
                // If P2 already holds controls, only checkmoved runs. FirstTime stays true, and
                // OrderItems is skipped on this paint.
                if (P2.Controls.Count > 0)
                {
                    checkmoved();
                    return;
                }

                FirstTime = false;

                if (money != null && money.MoneyDetailList != null)
                {
                    if (Type == MoneyType.MoneyIn.ToString())
                    {
                        // A live non-Android voucher reloads its checks by the key MoneyId * 10 +
                        // 1 (for MoneyId 57 the key is 571). Otherwise the voucher's own
                        // CheckDetailList is used.
                        List<Check> allChecks = NotAndroid && logId == 0 ? Check.GetCheckByMoneyId((money.MoneyId * 10) + 1) : money.CheckDetailList;
                        foreach (Check check in allChecks)
                        {
                            // Converts the check amount to the voucher currency in place, changing
                            // the Check object itself. For example, 350 with CurrVal 3.5 becomes
                            // 100.
                            check.CheckValue = check.CheckValue / money.CurrVal;
                            //conv value by currvalue
                            CheckDetail newCheckDetail = new CheckDetail(this, txt_Totalcheck, P2, P3, check, Type, true, false);
                            newCheckDetail.Width = P2.Width;
                            P2.Controls.Add(newCheckDetail);
                            // Each new control updates the running total in txt_Totalcheck as it
                            // is added.
                            newCheckDetail.UpdateTotal();

                        }
                        AddControlsToP2();
                        // The visible window covers the first NumofP2Records entries. For example,
                        // NumofP2Records 5 gives indexes 0 to 4.
                        MinShowindex = 0;
                        MaxShowindex = NumofP2Records - 1;
                    }
                    else if (Type == MoneyType.MoneyOut.ToString())
                    {
                        List<Check> allChecks = NotAndroid && logId == 0 ? Check.GetCheckByMoneyId((money.MoneyId * 10) + 1) : money.CheckDetailList;
                        foreach (Check check in allChecks)
                        {
                            // In a log preview of MoneyOut, status "In" checks get no control
                            // here; LoadLogInChecks lists them in dgv_AvailableCheck instead.
                            if (logId != 0 && check.Status.Equals("In"))
                            { }
                            else
                            {
                                check.CheckValue = check.CheckValue / money.CurrVal;
                                //conv value by currvalue
                                CheckDetail newCheckDetail = new CheckDetail(this, txt_Totalcheck, P2, P3, check, Type, true, false);
                                newCheckDetail.Width = P2.Width;
                                P2.Controls.Add(newCheckDetail);
                                newCheckDetail.UpdateTotal();
                            }
                        }
                        AddControlsToP2();
                        MinShowindex = 0;
                        MaxShowindex = NumofP2Records - 1;
                    }
                }
                else
                {
                    AddControlsToP2();
                }
            }//if (formType == (int)FormType.Edit && FirstTime)
            // Runs on every paint except the early return above, so OrderItems reorders the
            // entries each time P3 repaints.
            checkmoved();

            OrderItems();
        }//P3_Paint

    }
}
