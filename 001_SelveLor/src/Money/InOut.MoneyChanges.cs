/*
 * Keeps a money in/out voucher form in step with user edits: it reloads returned cheques, the
 * default project and currency, and recomputes previous and new account balances. Text-changed
 * handlers for the account, currency, box labels and amount fields feed into UpdateMoneyChange,
 * which sums the amount fields through totCost, asks Accounts for the account's earlier balance in
 * the chosen currency and rate, and writes credit/debit captions and figures. Money_TextChanged
 * also fills the returned-cheque grid and then calls hideshowReturnTab to show or hide that tab.
 * The handlers share form state such as notsaved, mm, PrevMoney, Tot, PrivVisible and the P2/P4
 * panels.
 */
namespace SelveLor.Money
{
    using SelveLor.Classes;
    using SelveLor.Global;
    using SelveLor.Properties;
    using SelveLor.Style;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public partial class InOut : Form, IMessageFilter
    {
        // Methods
        private void checkmoved()
        {
            // Only Edit forms are touched. For each cheque not already closed, the status stored
            // in checksdet is compared with this voucher's direction. A mismatch marks the cheque
            // InClosed or OutClosed and converts its value by the voucher rate before the control
            // reloads.
            if (this.formType == (int)Enums.FormType.Edit)
            {
                try
                {
                    string direction = "In";
                    if (this.Type == Enums.MoneyType.MoneyOut.ToString())
                    {
                        direction = "Out";
                    }
                    // The foreach casts every child of P2 to CheckDetail, so P2 must hold only
                    // CheckDetail controls; any other control makes the cast throw, and the catch
                    // below ends the whole pass.
                    foreach (CheckDetail CheckDet in this.P2.Controls)
                    {
                        // Contains("Closed") matches both "InClosed" and "OutClosed", so a cheque
                        // closed in either direction is skipped.
                        if ((!CheckDet.Check.Status.Contains("Closed")) && (SelveLor.Global.Functions.GetVal("status", "checksdet", "checkid", CheckDet.Check.CheckId.ToString(), null) != direction))
                        {
                            CheckDet.Check.Status = direction + "Closed";
                            // The divisor falls back to 1 when there is no voucher or its rate is
                            // 0. Example: value 300 with CurrVal 3 becomes 100.
                            CheckDet.Check.CheckValue /= ((this.money != null) && (this.money.CurrVal != 0.0)) ? this.money.CurrVal : 1;
                            CheckDet.LoadData(false, "");
                        }
                    }
                    return;
                }
                catch
                {
                    return;
                }
            }
        }

        private void hideshowReturnTab()
        {
            try
            {
                // The style index is 6 only when ConfigFiles/ColorMoney.txt exists and the form is
                // MoneyOut; otherwise it is 1. It goes to ControlsStyle.getColor with an offset of
                // 0 or -30, and the branches below choose which label gets which offset.
                int tstyle = (File.Exists("ConfigFiles//ColorMoney.txt") && (this.Type == Enums.MoneyType.MoneyOut.ToString())) ? 6 : 1;
                // With no returned cheques, the returned tab label and the control right after it
                // in panel2 are hidden. P6 is shown if P3 is hidden as well, and P4 stays closed.
                if (this.dgv.RowCount == 0)
                {
                    this.P4.Visible = false;
                    foreach (Control control in this.panel2.Controls)
                    {
                        if (control is Label)
                        {
                            if (control.Text.Contains("راجعة"))
                            {
                                control.BackColor = ControlsStyle.getColor(tstyle, 0);
                                control.Visible = false;
                                // The label's companion is taken as the next control by index. If
                                // the label is last in panel2, the indexer throws and the catch
                                // silently ends the method.
                                this.panel2.Controls[this.panel2.Controls.IndexOf(control) + 1].Visible = false;
                                if (!this.P3.Visible)
                                {
                                    this.P6.Visible = true;
                                }
                                this.P4.Visible = false;
                                break;
                            }
                            // The loop breaks at the returned label, so the details label is
                            // shaded with -30 only if panel2 enumerates it before that label.
                            if (!this.P3.Visible && control.Text.Contains("تفاصيل"))
                            {
                                control.BackColor = ControlsStyle.getColor(tstyle, -30);
                            }
                        }
                    }
                }
                else
                {
                    // With rows present, the returned label and its companion are shown. The label
                    // gets offset -30 when P4 is visible and 0 otherwise; labels enumerated before
                    // it are reset to offset 0 while P4 is visible.
                    foreach (Control control in this.panel2.Controls)
                    {
                        if (control is Label)
                        {
                            if (control.Text.Contains("راجعة"))
                            {
                                if (this.P4.Visible)
                                {
                                    control.BackColor = ControlsStyle.getColor(tstyle, -30);

                                }
                                else
                                {
                                    control.BackColor = ControlsStyle.getColor(tstyle, 0);
                                }
                                control.Visible = true;
                                this.panel2.Controls[this.panel2.Controls.IndexOf(control) + 1].Visible = true;
                                break;
                            }
                            if (this.P4.Visible)
                            {
                                control.BackColor = ControlsStyle.getColor(tstyle, 0);
                            }
                        }
                    }
                }
                return;
            }
            catch
            {
                return;
            }
        }

        private void Money_TextChanged(object sender, EventArgs e)
        {
            // IsActive defaults to 'Y' and is then replaced by the first character of
            // accounts.isactive. If that lookup throws, for example on an empty result where [0]
            // is out of range, 'Y' remains.
            this.IsActive = 'Y';
            if (this.Type == Enums.MoneyType.MoneyIn.ToString())
            {
                // For MoneyIn the current grid rows are cleared before the account's returned
                // cheques are fetched again.
                DataTable dataSource = (DataTable)this.dgv.DataSource;
                if (dataSource != null)
                {
                    dataSource.Clear();
                }
            }
            if (!string.IsNullOrWhiteSpace(this.lbl_AccountID.Text))
            {
                try
                {
                    this.IsActive = SelveLor.Global.Functions.GetVal("isactive", "accounts", "accountid", this.lbl_AccountID.Text, null)[0];
                }
                catch
                {
                }
                // A non-empty answer from UserPrivilege hides the totals panel. PrivVisible
                // records this so that VisiblePanelTotal cannot show the panel again later.
                string privilege = SelveLor.Global.Functions.UserPrivilege(this.lbl_AccountID.Text, ",0,1,2,3,4,", "");
                if (!privilege.Equals(""))
                {
                    this.PTotal.Visible = false;
                    this.PrivVisible = false;
                }
                else
                {
                    this.PTotal.Visible = true;
                    this.PrivVisible = true;
                }
                if (!string.IsNullOrWhiteSpace(this.lbl_AccountID.Text))
                {
                    // A new voucher with no money object passes "0" as its money id.
                    this.dgv.DataSource = Check.ReturnChecks(this.lbl_AccountID.Text, (this.money == null) ? "0" : this.money.MoneyId.ToString());
                    this.hideshowReturnTab();
                    // The checkbox column is inserted at index 0 only once. The loop below leaves
                    // index 0 as the only editable column and makes all other columns read-only
                    // and sortable.
                    if (!this.dgv.Columns.Contains("اختيار"))
                    {
                        DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
                        column.Name = "اختيار";
                        column.HeaderText = "اختيار";
                        column.ValueType = typeof(bool);
                        column.ReadOnly = false;
                        column.FillWeight = 35f;
                        this.dgv.Columns.Insert(0, column);
                    }
                    this.dgv.Columns["اختيار"].ReadOnly = false;
                    this.dgv.Columns["TYPE"].Visible = false;
                    this.dgv.Columns["status"].Visible = false;
                    // FillWeight values are relative. For example, the account column (2) gets
                    // four times the width of the number column (0.5).
                    this.dgv.Columns["الحساب الحالي"].FillWeight = 2f;
                    this.dgv.Columns["اختيار"].FillWeight = 1f;
                    this.dgv.Columns["الرقم"].FillWeight = 0.5f;
                    this.dgv.Columns["رقم الشيك"].FillWeight = 1f;
                    this.dgv.Columns["اسم البنك"].FillWeight = 2f;
                    this.dgv.Columns["صاحب الشيك"].FillWeight = 2f;
                    this.dgv.Columns["تاريخ الإستحقاق"].FillWeight = 1.5f;
                    this.dgv.Columns["القيمة"].FillWeight = 1f;
                    this.dgv.ReadOnly = false;
                    foreach (DataGridViewColumn column2 in this.dgv.Columns)
                    {
                        if (column2.Index == 0)
                        {
                            column2.ReadOnly = false;
                            continue;
                        }
                        column2.ReadOnly = true;
                        column2.SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                    // P4.Tag records whether P4 was already visible ("T") or not ("F"). The
                    // checkbox values are set while P4 is shown, and P4 is hidden again afterwards
                    // if it started hidden.
                    this.P4.Tag = "T";
                    if (!this.P4.Visible)
                    {
                        this.P4.Tag = "F";
                        this.P4.Visible = true;
                    }
                    int index = 0;
                    // Rows whose TYPE equals the returned enum name start unticked and other rows
                    // start ticked. Rows with a null TYPE keep whatever value the cell already
                    // had.
                    while (index < this.dgv.RowCount)
                    {
                        if (this.dgv.Rows[index].Cells["TYPE"].Value == null)
                        {
                        }
                        else if (this.dgv.Rows[index].Cells["TYPE"].Value.ToString().Equals(Enums.MoneyDetailString.راجع.ToString()))
                        {
                            this.dgv.Rows[index].Cells["اختيار"].Value = false;
                        }
                        else
                        {
                            this.dgv.Rows[index].Cells["اختيار"].Value = true;
                        }
                        index++;
                    }
                    if (this.P4.Tag.ToString().Equals("F"))
                    {
                        this.P4.Visible = false;
                    }
                }
                // A saved voucher's own project wins over the account default. Example: new
                // voucher, account default 5, gives project 5. Saved voucher with project 7 and
                // default 5 gives 7. A saved voucher with project 0 matches neither test, and the
                // project fields stay as they are.
                int projid = Classes.Accounts.RetreiveDefPrj(this.lbl_AccountID.Text);
                if (((projid != 0) && ((this.money == null) || (this.money.MoneyId == 0L))) || (((this.money != null) && (this.money.MoneyId != 0L)) && (this.money.MoneyPrjId != 0L)))
                {
                    long MoneyPrjId = 1L;
                    if (((this.money != null) && (this.money.MoneyId != 0L)) && (this.money.MoneyPrjId != 0L))
                    {
                        MoneyPrjId = this.money.MoneyPrjId;
                    }
                    else if (projid != 0)
                    {
                        MoneyPrjId = projid;
                    }
                    this.txt_Project.Enabled = false;
                    this.txt_Project.Text = SelveLor.Global.Functions.GetVal("projectString", "projects", "projectid", MoneyPrjId.ToString(), null);
                    this.lbl_Project.Text = MoneyPrjId.ToString();
                    this.txt_Project.Enabled = true;
                }
            }
            // Currency defaults apply only to new vouchers. With no account, the user's
            // DefCurrency is used unless it is "0". With an account, accounts.DefCurr is used
            // unless it is 0. int.Parse there throws on a non-numeric value, and nothing in this
            // handler catches it.
            if (this.formType == (int)Enums.FormType.New)
            {
                if (string.IsNullOrWhiteSpace(this.lbl_AccountID.Text))
                {
                    if (!SelveLor.Global.UserParameter.CurrentUser.DefCurrency.Equals("0"))
                    {
                        this.txt_Curr1.Enabled = false;
                        SelveLor.Classes.Currency curr = new SelveLor.Classes.Currency();
                        curr.retreiveCurrency(long.Parse(SelveLor.Global.UserParameter.CurrentUser.DefCurrency), null);
                        this.txt_Curr1.Text = curr.CurrString;
                        this.lbl_Curr1.Text = curr.CurrId.ToString();
                        // The rate field shows the currency value formatted with
                        // Vars.CurrencyAccuracy.
                        this.txt_Curr2.Text = curr.CurrVal.ToString(SelveLor.Global.Vars.CurrencyAccuracy);
                        // The no-account branch re-enables the currency box to match the form's
                        // Enabled state. The account branch below uses EnableCurr instead.
                        this.txt_Curr1.Enabled = base.Enabled;
                    }
                }
                else
                {
                    int DefCurr = int.Parse(SelveLor.Global.Functions.GetVal("DefCurr", "accounts", "accountid", this.lbl_AccountID.Text, null));
                    if (DefCurr != 0)
                    {
                        this.txt_Curr1.Enabled = false;
                        SelveLor.Classes.Currency curr = new SelveLor.Classes.Currency();
                        curr.retreiveCurrency(long.Parse(DefCurr.ToString()), null);
                        this.txt_Curr1.Text = curr.CurrString;
                        this.lbl_Curr1.Text = curr.CurrId.ToString();
                        this.txt_Curr2.Text = curr.CurrVal.ToString(SelveLor.Global.Vars.CurrencyAccuracy);
                        this.txt_Curr1.Enabled = this.EnableCurr;
                    }
                }
            }
            // Totals are recomputed without the first-time capture flag, and the form is marked as
            // having unsaved changes.
            this.UpdateMoneyChange(false);
            this.notsaved = true;
        }

        private void lbl_Curr1_TextChanged(object sender, EventArgs e)
        {
            // TryParse leaves nTmp at 0 for blank or non-numeric text. Any non-blank text
            // recomputes totals with FLAG true. A non-zero currency together with a non-zero
            // lblBox4 id reloads that box's available cheques for the new currency.
            int nTmp = 0;
            int.TryParse(this.lbl_Curr1.Text, out nTmp);
            if (this.lbl_Curr1.Text.Trim() != "")
                this.UpdateMoneyChange(true);
            if (nTmp != 0)
            {
                int nBox4 = 0;
                int.TryParse(this.lblBox4.Text, out nBox4);
                if (nBox4 != 0)
                    this.LoadOther_In_CheckDataGridView(nBox4, nTmp.ToString());
            }
            // Currency id 1 locks the rate box as read-only on a white background; any other id,
            // including 0, unlocks it.
            if (nTmp == 1)
            {
                this.txt_Curr2.ReadOnly = true;
                this.txt_Curr2.BackColor = Color.White;
            }
            else this.txt_Curr2.ReadOnly = false;
            this.NumberOfdgvRows();
        }

        private void lblBox4_TextChanged(object sender, EventArgs e)
        {
            // Only MoneyOut reacts. A non-empty box shows the out-money controls and, on new
            // forms, loads available cheques; long.Parse throws on non-numeric text. An empty box
            // clears the available-cheque grid.
            if (this.Type == Enums.MoneyType.MoneyOut.ToString())
            {
                if (!string.IsNullOrWhiteSpace(this.lblBox4.Text))
                {
                    this.VisibleOutMoneyControl(true);
                    long acconid = long.Parse(this.lblBox4.Text);
                    if (this.formType == (int)Enums.FormType.New)
                    {
                        int currId = 0;
                        int.TryParse(this.lbl_Curr1.Text, out currId);
                        this.LoadOther_In_CheckDataGridView(acconid, currId.ToString());
                    }
                }
                else
                {
                    this.dgv_AvailableCheck.DataSource = null;
                    this.dgv_AvailableCheck.Refresh();
                }
            }
            // Setting the text to "0" runs this handler twice. The first pass treats "0" as a box
            // id; the reset to "" then re-enters and, for MoneyOut, clears the grid.
            if (this.lblBox4.Text.Equals("0"))
                this.lblBox4.Text = "";
        }

        private void lblBox1_TextChanged(object sender, EventArgs e)
        {
            // lblBox1, lblBox2 and lblBox3 each hide themselves while their text is exactly "0"
            // and show for any other text, including empty.
            if (this.lblBox1.Text.Equals("0"))
            {
                this.lblBox1.Visible = false;
            }
            else this.lblBox1.Visible = true;
        }

        private void lblBox2_TextChanged(object sender, EventArgs e)
        {
            if (this.lblBox2.Text.Equals("0"))
            {
                this.lblBox2.Visible = false;
            }
            else this.lblBox2.Visible = true;
        }

        private void lblBox3_TextChanged(object sender, EventArgs e)
        {
            if (this.lblBox3.Text.Equals("0"))
            {
                this.lblBox3.Visible = false;
            }
            else this.lblBox3.Visible = true;
        }

        private void txt_CashValue_TextChanged(object sender, EventArgs e)
        {
            // EnableOnTextChange can suppress the recompute, for example during bulk loading.
            // notsaved is set in every case, and cash edits also run calculate.
            if (this.EnableOnTextChange)
            {
                this.UpdateMoneyChange(false);
            }
            this.notsaved = true;
            this.calculate();
        }

        private void txt_Totalcheck_TextChanged(object sender, EventArgs e)
        {
            if (this.EnableOnTextChange)
            {
                this.UpdateMoneyChange(false);
            }
            this.notsaved = true;
        }

        private void txt_DiscountValue_TextChanged(object sender, EventArgs e)
        {
            if (this.EnableOnTextChange)
            {
                this.UpdateMoneyChange(false);
            }
            this.notsaved = true;
        }

        private void txt_PersonalAccount_TextChanged(object sender, EventArgs e)
        {
            if (this.EnableOnTextChange)
            {
                this.UpdateMoneyChange(false);
            }
            this.notsaved = true;
        }

        private void txt_Date1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Pressing Enter in the date box moves focus to the cash amount.
                this.txt_CashValue.Focus();
            }
        }
        private void AndroidChecks()
        {
            // Needs a non-null money. Each cheque value is divided by the voucher's CurrVal with
            // no zero check, wrapped in a CheckDetail sized to P2, added to P2, and counted into
            // the total. The visible window then covers indexes 0 to NumofP2Records-1.
            List<Classes.Check> collection = this.money.CheckDetailList;
            foreach (Classes.Check check in collection)
            {
                check.CheckValue = check.CheckValue / this.money.CurrVal;
                CheckDetail detail = new CheckDetail(this, this.txt_Totalcheck, this.P2, this.P3, check, this.Type, this.NotAndroid, false);
                detail.Width = this.P2.Width;
                this.P2.Controls.Add(detail);
                detail.UpdateTotal();
            }
            this.AddControlsToP2();
            this.MinShowindex = 0;
            this.MaxShowindex = this.NumofP2Records - 1;
        }

        private void VisiblePanelTotal(bool visible)
        {
            // When privileges hid the totals panel, PrivVisible is false and this call leaves
            // PTotal unchanged.
            if (this.PrivVisible)
            {
                this.PTotal.Visible = visible;
            }
        }

        private double totCost()
        {
            // Fields that are empty or do not parse count as 0. Example: cash "100", cheques "",
            // discount "abc", personal "20.5" gives 120.5.
            double cash = 0.0;
            double cheques = 0.0;
            double discount = 0.0;
            double personalAccount = 0.0;
            double.TryParse(this.txt_CashValue.Text, out cash);
            double.TryParse(this.txt_Totalcheck.Text, out cheques);
            double.TryParse(this.txt_DiscountValue.Text, out discount);
            double.TryParse(this.txt_PersonalAccount.Text, out personalAccount);
            return ((cash + cheques) + discount) + personalAccount;
        }

        private void UpdateMoneyChange(bool FLAG = false)
        {
            // Balance sign rule: a negative PrevMoney is shown as a credit (PrevCred) with its
            // absolute value, and zero or above is shown as a debit. MoneyIn subtracts Tot and
            // MoneyOut adds it. Example: previous 500, MoneyIn total 700, gives -200, shown as
            // NewCred 200.
            this.PrevMoney = 0.0;
            long accountid = 0L;
            long.TryParse(this.lbl_AccountID.Text, out accountid);
            this.Tot = this.totCost();
            double rate = 1.0;
            // An empty or non-numeric rate field passes 0, because TryParse overwrites the out
            // value on failure.
            double.TryParse(this.txt_Curr2.Text, out rate);
            if (accountid != 0L)
            {
                // With no account id (0), nothing is fetched and the totals panel is hidden in the
                // else branch.
                this.PrevMoney = Classes.Accounts.TotalMoneyByCurrExcept(accountid.ToString(), this.lbl_Curr1.Text, rate.ToString(), this.MoneyByInOut);
                // With FLAG set and isNotFirstTime false, mm takes the fetched balance here as
                // well; each branch below then sets mm to PrevMoney again.
                if (FLAG && (this.isNotFirstTime == false))
                {
                    this.mm = this.PrevMoney;
                }
                this.VisiblePanelTotal(true);
                // New and Edit branches write the same captions and figures, since mm equals
                // PrevMoney in both; a change to one branch must be copied to the other to keep
                // them in step.
                if (this.formType == (int)Enums.FormType.New)
                {
                    if (this.PrevMoney < 0.0)
                    {
                        this.label1.Text = SelveLor.Global.Functions.getLangStr("PrevCred", "");
                        this.txt_TotalPrevious.Text = (this.PrevMoney * -1.0).ToString(this.DecimalPlaces);
                    }
                    else
                    {
                        this.label1.Text = SelveLor.Global.Functions.getLangStr("PrevDeb", "");
                        this.txt_TotalPrevious.Text = this.PrevMoney.ToString(this.DecimalPlaces);
                    }
                    if (this.Type == Enums.MoneyType.MoneyIn.ToString())
                    {
                        this.TotalIn.Text = this.Tot.ToString(this.DecimalPlaces);
                        double newBalance = this.PrevMoney - this.Tot;
                        if (newBalance < 0.0)
                        {
                            this.label4.Text = SelveLor.Global.Functions.getLangStr("NewCred", "");
                            this.TotalOut.Text = (newBalance * -1.0).ToString(this.DecimalPlaces);
                        }
                        else
                        {
                            this.label4.Text = SelveLor.Global.Functions.getLangStr("NewDeb", "");
                            this.TotalOut.Text = newBalance.ToString(this.DecimalPlaces);
                        }
                    }
                    else
                    {
                        this.TotalIn.Text = this.Tot.ToString(this.DecimalPlaces);
                        // Example for MoneyOut: previous -300 (credit 300) plus total 100 gives
                        // -200, shown as NewCred 200.
                        double newBalance = this.PrevMoney + this.Tot;
                        if (newBalance < 0.0)
                        {
                            this.label4.Text = SelveLor.Global.Functions.getLangStr("NewCred", "");
                            this.TotalOut.Text = (newBalance * -1.0).ToString(this.DecimalPlaces);
                        }
                        else
                        {
                            this.label4.Text = SelveLor.Global.Functions.getLangStr("NewDeb", "");
                            this.TotalOut.Text = newBalance.ToString(this.DecimalPlaces);
                        }
                    }
                    this.mm = this.PrevMoney;
                }
                else
                {
                    this.mm = this.PrevMoney;
                    if (this.Type == Enums.MoneyType.MoneyIn.ToString())
                    {
                        this.TotalIn.Text = this.Tot.ToString(this.DecimalPlaces);
                        if (this.mm < 0.0)
                        {
                            this.label1.Text = SelveLor.Global.Functions.getLangStr("PrevCred", "");
                            this.txt_TotalPrevious.Text = (this.mm * -1.0).ToString(this.DecimalPlaces);
                        }
                        else
                        {
                            this.label1.Text = SelveLor.Global.Functions.getLangStr("PrevDeb", "");
                            this.txt_TotalPrevious.Text = this.mm.ToString(this.DecimalPlaces);
                        }
                        double newBalance = this.PrevMoney - this.Tot;
                        if (newBalance < 0.0)
                        {
                            this.label4.Text = SelveLor.Global.Functions.getLangStr("NewCred", "");
                            this.TotalOut.Text = (newBalance * -1.0).ToString(this.DecimalPlaces);
                        }
                        else
                        {
                            this.label4.Text = SelveLor.Global.Functions.getLangStr("NewDeb", "");
                            this.TotalOut.Text = newBalance.ToString(this.DecimalPlaces);
                        }
                    }
                    else
                    {
                        this.TotalIn.Text = this.Tot.ToString(this.DecimalPlaces);
                        if (this.PrevMoney < 0.0)
                        {
                            this.label1.Text = SelveLor.Global.Functions.getLangStr("PrevCred", "");
                            this.txt_TotalPrevious.Text = (this.PrevMoney * -1.0).ToString(this.DecimalPlaces);
                        }
                        else
                        {
                            this.label1.Text = SelveLor.Global.Functions.getLangStr("PrevDeb", "");
                            this.txt_TotalPrevious.Text = this.PrevMoney.ToString(this.DecimalPlaces);
                        }
                        double newBalance = this.PrevMoney + this.Tot;
                        if (newBalance < 0.0)
                        {
                            this.label4.Text = SelveLor.Global.Functions.getLangStr("NewCred", "");
                            this.TotalOut.Text = (newBalance * -1.0).ToString(this.DecimalPlaces);
                        }
                        else
                        {
                            this.label4.Text = SelveLor.Global.Functions.getLangStr("NewDeb", "");
                            this.TotalOut.Text = newBalance.ToString(this.DecimalPlaces);
                        }
                    }
                }
            }
            else
            {
                this.VisiblePanelTotal(false);
            }
        }
        /// <summary>
        /// Each blank field appends its Arabic name to errorMassage, and the result is false if any
        /// field is blank. The prefix is written even when all fields are filled, so callers should
        /// read the message only when the result is false. Values are checked only for blanks, not
        /// for numeric content.
        /// </summary>
        private bool ValidateMoneyHeader(out string errorMassage)
        {
            bool isValid = true;
            errorMassage = "يرجى تعبئة الحقول التالية : ";
            if (string.IsNullOrWhiteSpace(this.txt_AccountString.Text) || string.IsNullOrWhiteSpace(this.lbl_AccountID.Text))
            {
                isValid = false;
                errorMassage = errorMassage + "اسم الحساب  ،، ";
            }

            if (string.IsNullOrWhiteSpace(this.lbl_Curr1.Text))
            {
                isValid = false;
                errorMassage = $"{errorMassage} عملة القيد ،، ";
            }

            if (string.IsNullOrWhiteSpace(this.txt_Curr2.Text))
            {
                isValid = false;
                errorMassage = $"{errorMassage}قيمة العملة ،، ";
            }

            if (string.IsNullOrWhiteSpace(this.lbl_Project.Text))
            {
                isValid = false;
                errorMassage = $"{errorMassage}اسم المشروع ،، ";
            }
            return isValid;
        }

        /// <summary>
        /// Showing the out-money controls also swaps the captions of label_Box2 and label_Box4
        /// between the bank-account and checks-box strings; hiding them swaps the captions back.
        /// </summary>
        private void VisibleOutMoneyControl(bool visible)
        {
            this.P_Tab3.Visible = visible;
            this.P_OutPersonal.Visible = visible;
            if (visible)
            {
                this.label_Box2.Text = SelveLor.Global.Functions.getLangStr("BankAccount", "");
                this.label_Box4.Text = SelveLor.Global.Functions.getLangStr("ChecksBox", "");
            }
            else
            {
                this.label_Box2.Text = SelveLor.Global.Functions.getLangStr("ChecksBox", "");
                this.label_Box4.Text = SelveLor.Global.Functions.getLangStr("BankAccount", "");
            }
        }
    }
}
