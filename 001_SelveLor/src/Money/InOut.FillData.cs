/*
 * Turns the form's inputs into the detail rows of one money record. Each Fill method adds pairs of
 * MoneyDet rows to money.MoneyDetailList: one row holds the amount in MoneyNeg and the other holds
 * the same amount in MoneyPos, so each pair balances. Which account takes which side depends on
 * whether Type is MoneyIn or MoneyOut; any other Type adds nothing. Amounts are multiplied by
 * money.CurrVal, which FillMoneyData sets from txt_Curr2, so FillMoneyData has to run first or the
 * rows use whatever rate CurrVal already holds. Check entries also go to money.CheckDetailList,
 * and JustPreview turns the form into a read-only view.
 */
using SelveLor.Global;
using SelveLor.Style;
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace SelveLor.Money
{
    public partial class InOut : Form, IMessageFilter
    {
        /// <summary>
        /// For MoneyIn, one MoneyNeg row on the party account holds the whole payment, and MoneyPos
        /// rows split it over the cash box, the Visa account and the Fratta account. For example,
        /// with cash 100, Visa 50, no Fratta and CurrVal 2, the party row is 300 and the pos rows
        /// are 200 and 100. For MoneyOut only cash is handled: the cash box is debited and the
        /// party account credited.
        /// </summary>
        private void FillCashDetailData()
        {
            if (Type == Global.Enums.MoneyType.MoneyIn.ToString())
            {
                // These stay 0 when the field is hidden or its text does not parse, because
                // TryParse writes 0 on failure, so they add nothing to the total.
                double visaVal = 0;
                double frattaVal = 0;

                if (ShowVisa)
                {
                    double.TryParse(txt_VisaValue.Text, out visaVal);
                }
                if (ShowFratta)
                {
                    double.TryParse(txt_FrattaValue.Text, out frattaVal);
                }

                Classes.MoneyDet MoneyDetail = new Classes.MoneyDet();

                MoneyDetail.MoneyPos = 0;
                // double.Parse throws on empty or non-numeric cash text, unlike the Visa and
                // Fratta fields, which fall back to 0.
                MoneyDetail.MoneyNeg = (double.Parse(txt_CashValue.Text) + visaVal + frattaVal) * money.CurrVal;
                MoneyDetail.theAccountId = lbl_AccountID.Text;
                MoneyDetail.MoneyDetString = Functions.getLangStr("Cash", "");
                MoneyDetail.MoneyDetType = Global.Enums.MoneyDetailType.Cash.ToString();
                // invoiceId is set only for invoice-linked payments; otherwise the MoneyDet keeps
                // its default value.
                if (isFromInvoice)
                    MoneyDetail.invoiceId = invoiceID;
                money.MoneyDetailList.Add(MoneyDetail);

                MoneyDetail = new Classes.MoneyDet();
                MoneyDetail.MoneyPos = double.Parse(txt_CashValue.Text) * money.CurrVal;
                MoneyDetail.MoneyNeg = 0;
                MoneyDetail.theAccountId = lblBox1.Text;
                MoneyDetail.MoneyDetString = Functions.getLangStr("Cash", "");
                MoneyDetail.MoneyDetType = Global.Enums.MoneyDetailType.Cash.ToString();
                if (isFromInvoice)
                    MoneyDetail.invoiceId = invoiceID;
                money.MoneyDetailList.Add(MoneyDetail);

                if (ShowVisa)
                {
                    MoneyDetail = new Classes.MoneyDet();
                    MoneyDetail.MoneyPos = visaVal * money.CurrVal;
                    MoneyDetail.MoneyNeg = 0;
                    MoneyDetail.theAccountId = lbl_VisaId.Text;
                    // The Visa and Fratta rows reuse the "Cash" label text and differ from cash
                    // only by MoneyDetType and account.
                    MoneyDetail.MoneyDetString = Functions.getLangStr("Cash", "");
                    MoneyDetail.MoneyDetType = Global.Enums.MoneyDetailType.Visa.ToString();
                    if (isFromInvoice)
                        MoneyDetail.invoiceId = invoiceID;
                    money.MoneyDetailList.Add(MoneyDetail);
                }
                if (ShowFratta)
                {
                    MoneyDetail = new Classes.MoneyDet();
                    MoneyDetail.MoneyPos = frattaVal * money.CurrVal;
                    MoneyDetail.MoneyNeg = 0;
                    MoneyDetail.theAccountId = lbl_FrattaId.Text;
                    MoneyDetail.MoneyDetString = Functions.getLangStr("Cash", "");
                    MoneyDetail.MoneyDetType = Global.Enums.MoneyDetailType.Fratta.ToString();
                    if (isFromInvoice)
                        MoneyDetail.invoiceId = invoiceID;
                    money.MoneyDetailList.Add(MoneyDetail);
                }


            }
            else if (Type == Global.Enums.MoneyType.MoneyOut.ToString())
            {
                Classes.MoneyDet MoneyDetail = new Classes.MoneyDet();

                MoneyDetail.MoneyPos = 0;
                MoneyDetail.MoneyNeg = double.Parse(txt_CashValue.Text) * money.CurrVal;
                MoneyDetail.theAccountId = lblBox1.Text;
                MoneyDetail.MoneyDetString = Functions.getLangStr("Cash", "");
                MoneyDetail.MoneyDetType = Global.Enums.MoneyDetailType.Cash.ToString();
                if (isFromInvoice)
                    MoneyDetail.invoiceId = invoiceID;
                money.MoneyDetailList.Add(MoneyDetail);

                MoneyDetail = new Classes.MoneyDet();
                MoneyDetail.MoneyNeg = 0;
                MoneyDetail.MoneyPos = double.Parse(txt_CashValue.Text) * money.CurrVal;
                MoneyDetail.theAccountId = lbl_AccountID.Text;
                MoneyDetail.MoneyDetString = Functions.getLangStr("Cash", "");
                MoneyDetail.MoneyDetType = Global.Enums.MoneyDetailType.Cash.ToString();
                if (isFromInvoice)
                    MoneyDetail.invoiceId = invoiceID;
                money.MoneyDetailList.Add(MoneyDetail);
            }
        }
        /// <summary>
        /// Check totals come from txt_Totalcheck and are balanced between the party account and
        /// lblBox2, with the direction set by Type. Each CheckDetail control in P2 becomes a Check.
        /// When Validate is true, checks that fail ValidateCheckData are skipped without a message.
        /// The total rows still use txt_Totalcheck, not the sum of the checks that were added.
        /// </summary>
        private void FillChecksDetailData(bool Validate = true)
        {
            if (Type == Global.Enums.MoneyType.MoneyIn.ToString())
            {
                Classes.MoneyDet MoneyChCount = new Classes.MoneyDet();
                MoneyChCount.MoneyNeg = double.Parse(txt_Totalcheck.Text) * money.CurrVal;
                MoneyChCount.MoneyPos = 0;
                MoneyChCount.theAccountId = lbl_AccountID.Text;
                // Checks = 1 marks these rows as ordinary check rows; FillOtherChecksDetailData
                // uses 2.
                MoneyChCount.Checks = 1;
                MoneyChCount.MoneyDetString = Functions.getLangStr("Checks", "");
                MoneyChCount.MoneyDetType = Global.Enums.MoneyDetailType.Checks.ToString();
                if (isFromInvoice)
                    MoneyChCount.invoiceId = invoiceID;
                money.MoneyDetailList.Add(MoneyChCount);

                string ValidateMessage = "";
                // The foreach casts every control in P2 to CheckDetail, so any other kind of
                // control in P2 throws InvalidCastException.
                foreach (CheckDetail thisCheckDetail in P2.Controls)
                {
                    if (!Validate || thisCheckDetail.ValidateCheckData(out ValidateMessage))
                    {
                        Classes.Check aCheck = thisCheckDetail.GetCheckData();
                        // The check value is converted with the same CurrVal rate as the detail
                        // rows.
                        aCheck.CheckValue = aCheck.CheckValue * money.CurrVal;
                        money.CheckDetailList.Add(aCheck);
                    }
                }

                MoneyChCount = new Classes.MoneyDet();
                MoneyChCount.MoneyNeg = 0;
                MoneyChCount.MoneyPos = double.Parse(txt_Totalcheck.Text) * money.CurrVal;
                MoneyChCount.theAccountId = lblBox2.Text;
                MoneyChCount.Checks = 1;
                MoneyChCount.MoneyDetString = Functions.getLangStr("Checks", "");
                MoneyChCount.MoneyDetType = Global.Enums.MoneyDetailType.Checks.ToString();
                if (isFromInvoice)
                    MoneyChCount.invoiceId = invoiceID;


                money.MoneyDetailList.Add(MoneyChCount);
            }
            else if (Type == Global.Enums.MoneyType.MoneyOut.ToString())
            {
                // For MoneyOut the sides are swapped: lblBox2 takes MoneyNeg and the party account
                // takes MoneyPos.
                Classes.MoneyDet MoneyChCount = new Classes.MoneyDet();
                MoneyChCount.MoneyNeg = double.Parse(txt_Totalcheck.Text) * money.CurrVal;
                MoneyChCount.MoneyPos = 0;
                MoneyChCount.theAccountId = lblBox2.Text;
                MoneyChCount.Checks = 1;
                MoneyChCount.MoneyDetString = Functions.getLangStr("Checks", "");
                MoneyChCount.MoneyDetType = Global.Enums.MoneyDetailType.Checks.ToString();
                if (isFromInvoice)
                    MoneyChCount.invoiceId = invoiceID;
                money.MoneyDetailList.Add(MoneyChCount);

               String ValidateMessage = "";
                string[] CheckBankAccount;
                double maxVal = 0;
                double thisVal = 0;
                // data tracks the largest check value and its bank account, counting only checks
                // with a non-zero value and an account that is neither "0" nor empty. Because the
                // comparison is <=, a tie goes to the later check. For example, A=100, B=300 and
                // C=300 leave data as "300" and C. If no check qualifies, both entries stay "".
                // The stored value is the raw value, not multiplied by CurrVal.
                data[0] = "";
                data[1] = "";
                foreach (CheckDetail thisCheckDetail in P2.Controls)
                {
                    CheckBankAccount = thisCheckDetail.getBankAccValues();
                    thisVal = 0;
                    // When the value text does not parse, thisVal is 0 and the check is ignored
                    // for the maximum.
                    double.TryParse(CheckBankAccount[1], out thisVal);
                    if (thisVal != 0 && !CheckBankAccount[0].Equals("0") && !CheckBankAccount[0].Equals(""))
                    {
                        if (maxVal <= thisVal)
                        {
                            maxVal = thisVal;
                            data[0] = maxVal.ToString();
                            data[1] = CheckBankAccount[0];
                        }
                    }

                    if (!Validate || thisCheckDetail.ValidateCheckData(out ValidateMessage))
                    {
                        Classes.Check aCheck = thisCheckDetail.GetCheckData();
                        aCheck.CheckValue = aCheck.CheckValue * money.CurrVal;

                        // Outgoing checks are marked Out unless they are already OutClosed, which
                        // is kept.
                        if (!aCheck.Status.Equals(Global.Enums.CheckDetailStatus.OutClosed.ToString()))
                            aCheck.Status = Global.Enums.CheckDetailStatus.Out.ToString();
                        money.CheckDetailList.Add(aCheck);
                    }
                }

                MoneyChCount = new Classes.MoneyDet();
                MoneyChCount.MoneyNeg = 0;
                MoneyChCount.MoneyPos = double.Parse(txt_Totalcheck.Text) * money.CurrVal;
                MoneyChCount.theAccountId = lbl_AccountID.Text;
                MoneyChCount.Checks = 1;
                MoneyChCount.MoneyDetString = Functions.getLangStr("Checks", "");
                MoneyChCount.MoneyDetType = Global.Enums.MoneyDetailType.Checks.ToString();
                if (isFromInvoice)
                    MoneyChCount.invoiceId = invoiceID;
                money.MoneyDetailList.Add(MoneyChCount);
            }

        }
        /// <summary>
        /// Discount follows the same pattern with txt_DiscountValue: for MoneyIn the party account
        /// is debited and lblBox3 credited, and for MoneyOut the other way round. Empty or
        /// non-numeric discount text makes double.Parse throw.
        /// </summary>
        private void FillDiscountData()
        {
            if (Type == Global.Enums.MoneyType.MoneyIn.ToString())
            {
                Classes.MoneyDet MoneyDetail = new Classes.MoneyDet();
                MoneyDetail.MoneyNeg = double.Parse(txt_DiscountValue.Text) * money.CurrVal;
                MoneyDetail.MoneyPos = 0;
                MoneyDetail.theAccountId = lbl_AccountID.Text;
                MoneyDetail.MoneyDetString = Functions.getLangStr("Discount", "");
                MoneyDetail.MoneyDetType = Global.Enums.MoneyDetailType.DisCount.ToString();
                if (isFromInvoice)
                    MoneyDetail.invoiceId = invoiceID;
                money.MoneyDetailList.Add(MoneyDetail);

                MoneyDetail = new Classes.MoneyDet();
                MoneyDetail.MoneyNeg = 0;
                MoneyDetail.MoneyPos = double.Parse(txt_DiscountValue.Text) * money.CurrVal;
                MoneyDetail.theAccountId = lblBox3.Text;
                MoneyDetail.MoneyDetString = Functions.getLangStr("Discount", "");
                MoneyDetail.MoneyDetType = Global.Enums.MoneyDetailType.DisCount.ToString();
                if (isFromInvoice)
                    MoneyDetail.invoiceId = invoiceID;
                money.MoneyDetailList.Add(MoneyDetail);

            }
            else if (Type == Global.Enums.MoneyType.MoneyOut.ToString())
            {
                Classes.MoneyDet MoneyDetail = new Classes.MoneyDet();
                MoneyDetail.MoneyNeg = double.Parse(txt_DiscountValue.Text) * money.CurrVal;
                MoneyDetail.MoneyPos = 0;
                MoneyDetail.theAccountId = lblBox3.Text;
                MoneyDetail.MoneyDetString = Functions.getLangStr("Discount", "");
                MoneyDetail.MoneyDetType = Global.Enums.MoneyDetailType.DisCount.ToString();
                if (isFromInvoice)
                    MoneyDetail.invoiceId = invoiceID;
                money.MoneyDetailList.Add(MoneyDetail);

                MoneyDetail = new Classes.MoneyDet();
                MoneyDetail.MoneyNeg = 0;
                MoneyDetail.MoneyPos = double.Parse(txt_DiscountValue.Text) * money.CurrVal;
                MoneyDetail.theAccountId = lbl_AccountID.Text;
                MoneyDetail.MoneyDetString = Functions.getLangStr("Discount", "");
                MoneyDetail.MoneyDetType = Global.Enums.MoneyDetailType.DisCount.ToString();
                if (isFromInvoice)
                    MoneyDetail.invoiceId = invoiceID;
                money.MoneyDetailList.Add(MoneyDetail);
            }
        }
        /// <summary>
        /// Handles the checks shown in the grid, and only for MoneyOut. The amount from
        /// txt_PersonalAccount is debited from lblBox4 and credited to the party account, with
        /// Checks = 2 and type ChecksP. These rows never get an invoiceId.
        /// </summary>
        private void FillOtherChecksDetailData()
        {

            if (Type == Global.Enums.MoneyType.MoneyOut.ToString())
            {
                Classes.MoneyDet MoneyChCountIN = new Classes.MoneyDet();
                // The rate is read straight from txt_Curr2, not from money.CurrVal. TryParse
                // overwrites the initial 1, so text that does not parse gives a rate of 0 and zero
                // amounts.
                double cu = 1;
                double.TryParse(txt_Curr2.Text, out cu);
                MoneyChCountIN.MoneyNeg = double.Parse(txt_PersonalAccount.Text) * cu;
                MoneyChCountIN.MoneyPos = 0;
                MoneyChCountIN.theAccountId = lblBox4.Text;
                MoneyChCountIN.Checks = 2;
                MoneyChCountIN.MoneyDetString = Functions.getLangStr("Checks", "");
                MoneyChCountIN.MoneyDetType = Global.Enums.MoneyDetailType.ChecksP.ToString();
                money.MoneyDetailList.Add(MoneyChCountIN);

                Classes.MoneyDet MoneyChCountOUT = new Classes.MoneyDet();
                MoneyChCountOUT.MoneyNeg = 0;
                MoneyChCountOUT.MoneyPos = double.Parse(txt_PersonalAccount.Text) * cu;
                MoneyChCountOUT.theAccountId = lbl_AccountID.Text;
                MoneyChCountOUT.Checks = 2;
                MoneyChCountOUT.MoneyDetString = Functions.getLangStr("Checks", "");
                MoneyChCountOUT.MoneyDetType = Global.Enums.MoneyDetailType.ChecksP.ToString();
                money.MoneyDetailList.Add(MoneyChCountOUT);

                // Grid checks are marked In unless they are already InClosed, then added to the
                // record.
                List<Classes.Check> aCheckList = GetChecksFromGridView();
                for (int i = 0; i < aCheckList.Count; i++)
                {
                    if (aCheckList[i].Status != Global.Enums.CheckDetailStatus.InClosed.ToString())
                    {
                        aCheckList[i].Status = Global.Enums.CheckDetailStatus.In.ToString();
                    }
                }

                money.CheckDetailList.AddRange(aCheckList);

                // The amount and the grid must agree: there are checks and a non-zero amount, or
                // no checks and a zero amount. Otherwise an error dialog is shown, but the rows
                // and checks added above stay in the record.
                if (((aCheckList.Count > 0 && MoneyChCountOUT.MoneyPos != 0) || (aCheckList.Count == 0 && MoneyChCountOUT.MoneyPos == 0)))
                {

                }
                else
                {
                     Style.BeautifulDialog.ShowError("تحذير", "افحص الشيكات المجيرة", RightToLeft.Yes, "", "");
                }
            }
        }
        /// <summary>
        /// Copies the header fields (type, user, currency, project, date, notes, manual number)
        /// from the controls into money. int.Parse and double.Parse throw when lbl_Curr1, txt_Curr2
        /// or lbl_Project holds empty or non-numeric text.
        /// </summary>
        private void FillMoneyData()
        {
            money.MoneyType = Type;
            money.MoneyString = TypeAR;

            // When NotAndroid is false, MoneyUserId is left as it was. Otherwise the label's user
            // id is used if present, or else the current user's id.
            if (NotAndroid)
                money.MoneyUserId = (lbl_UserId.Text != "") ? int.Parse(lbl_UserId.Text) : UserParameter.CurrentUser.UserId;

            money.CurrId = int.Parse(lbl_Curr1.Text);
            // This rate is the multiplier the other Fill methods apply to every amount.
            money.CurrVal = double.Parse(txt_Curr2.Text);
            money.MoneyPrjId = int.Parse(lbl_Project.Text);
            money.MoneyDate = txt_Date1.Value;
            money.MoneyNotes1 = txt_Note.Text;
            money.MoneyNotes2 = txt_NoteReport.Text;

            // The combo box takes priority when it exists, and a null SelectedItem there would
            // throw. If there is no combo and the text box is hidden, MoneyHand keeps its earlier
            // value.
            if (cmb_ManualId != null)
                money.MoneyHand = cmb_ManualId.SelectedItem.ToString();
            else if (tbManualNumber.Visible)
                money.MoneyHand = tbManualNumber.Text;
        }

        /// <summary>
        /// Puts the form into view-only mode. The Back button moves into the Save button's place,
        /// the save, new and print buttons are hidden, and panels P1 and P6 are disabled so no
        /// input can be edited.
        /// </summary>
        private void JustPreview()
        {
            btn_Back.Location = btn_Save.Location;
            btn_Save.Visible = btn_Print2.Visible = btn_Print.Visible = btn_New.Visible = btn_PrintOutCh.Visible =
            btn_PrintOutChE.Visible = btn_PrintOutCh1.Visible = btn_PrintOutChE1.Visible = btn_PrintCheckTemplate.Visible = false;
            P1.Enabled = P6.Enabled = false;
        }

    }
}
