/*
 * Validates a money in/out voucher from the form's controls and then saves it, deletes it, or
 * stops with a message. A series of guards comes first. They reject display mode, an open log, a
 * suspended account, missing privileges, a nonzero amount with no account chosen, a failed
 * ValidateMoneyHeader and, for outgoing vouchers, the monthly check ceiling. The `money` object is
 * then rebuilt through the Fill* methods. A zero total deletes the voucher; otherwise formType 0
 * inserts it and formType 1 updates it. After a save, follow-up steps handle images, repeated
 * check numbers, camera photos of checks, export, the linked MFCtr control, currency and the user
 * log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using SelveLor.Global;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using SelveLor.Welcome;
using Zen.Barcode;
using System.Net.NetworkInformation;
using SelveLor.Style;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ServiceProcess;
namespace SelveLor.Money
{
    public partial class InOut : Form, IMessageFilter
    {
        
        
        private void btn_Save_Click(object sender, EventArgs e)
        {
            // The click is ignored with no message while DisplayApp is set or while logId is
            // nonzero.
            if (Global.Vars.DisplayApp) return;
            if (logId != 0) return;
            // An account flagged 'F' blocks saving unless SaveOnExceedMax is set. In that case the
            // save goes ahead, and the success message at the end is replaced by a frozen-account
            // notice.
            if (IsActive == 'F' && !SaveOnExceedMax)
            {
                ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("AccSuspended", ""), true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                return;
            }
            if (formType == (int)Enums.FormType.Edit)
            {
                // A ReSaveMoney flag already set on an edit form blocks any further save. The flag
                // is set after a confirmed save further down.
                if (ReSaveMoney)
                {
                    ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("EditPermissions", ""), true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                    return;
                }
            }
            // Under the "F1" privilege the user must confirm that the voucher cannot be edited
            // after saving. Setting ReSaveMoney once the voucher is saved is what makes the check
            // above reject later edits.
            bool reSaveConfirmed = false;
            if (SelveLor.Welcome.Globals.GlobalVars.PrivilegesTable["Money-Re-Save"].ToString().Equals("F1"))
            {
                if (!ScreenMessages.GetPanel("تأكيد الحفظ", "لا يمكن التعديل بعد الحفظ، استمرار؟"))
                    return;
                else
                    reSaveConfirmed = true;
            }

            string s;
            // A nonempty result from UserPrivilege counts as a refusal. The returned text is
            // discarded and replaced by the localized AddPermissions message.
            s = Global.Functions.UserPrivilege(lbl_AccountID.Text, ",0,1,2,", "");
            if (!s.Equals(""))
            {
                s = Global.Functions.getLangStr("AddPermissions", "");

                ControlsStyle.StatusBarStyle(PP, s, true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                return;
            }
            if (formType == (int)Enums.FormType.Edit)
            {
                // An edit needs a second check with a wider code list that adds 3. It is applied
                // on top of the add check above, so an edit must pass both.
                s = Global.Functions.UserPrivilege(lbl_AccountID.Text, ",0,1,2,3,", "");
                if (!s.Equals(""))
                {
                    s = Global.Functions.getLangStr("EditPermissions", "");
                    ControlsStyle.StatusBarStyle(PP, s, true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                    return;
                }
            }

            // The user name is required only when its field is shown.
            if (txt_UserName.Visible)
            {
                if (txt_UserName.Text.Trim() == "")
                {
                    s= Global.Functions.getLangStr("enterUsrName", "");
                    ControlsStyle.StatusBarStyle(PP, s, true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                    return;
                }
            }
            btn_Save.Focus(); //to save chang to the txt in else
            // Leftover search text is cleared, and a Return key press is replayed through the same
            // KeyDown handler. dgv_Cal_OtherCheckValue then recalculates before any amounts are
            // read.
            if (txt_SearchChk.Text != "")
            {
                txt_SearchChk.Text = "";
                txt_SearchChk_KeyDown(txt_SearchChk, new KeyEventArgs(Keys.Return));
                
                dgv_Cal_OtherCheckValue();
            }
            double value;
            value = 0;
            // TryParse sets the out value to 0 when parsing fails. Text such as "abc" therefore
            // counts as no cash, and the account check is skipped.
            double.TryParse(txt_CashValue.Text, out value);
            if (value != 0)
            {
                long boxId;
                boxId = 0;
                // lblBox1 holds the cash account id. Empty or non-numeric text parses to 0, which
                // is treated as no account chosen.
                long.TryParse(lblBox1.Text, out boxId);
                if (boxId == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("EnterCashAccName", ""), true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                    return ;
                }
            }
            double frattavalue;

            frattavalue = 0;
            // The change amount follows the same rule, with its account id in lbl_FrattaId.
            double.TryParse(txt_FrattaValue.Text, out frattavalue);
            if (frattavalue != 0)
            {
                long boxId;
                boxId = 0;
                long.TryParse(lbl_FrattaId.Text, out boxId);
                if (boxId == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "أدخل حساب الفراطة", true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                    return;
                }
            }


            double visavalue;

            visavalue = 0;
            // The card amount follows the same rule, with its account id in lbl_VisaId.
            double.TryParse(txt_VisaValue.Text, out visavalue);
            if (visavalue != 0)
            {
                long boxId;
                boxId = 0;
                long.TryParse(lbl_VisaId.Text, out boxId);
                if (boxId == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "أدخل حساب الفيزا", true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                    return;
                }
            }


            double totalcheck;
            totalcheck = 0;
            double.TryParse(txt_Totalcheck.Text, out totalcheck);
            if (totalcheck != 0)
            {
                long boxId;
                boxId = 0;
                long.TryParse(lblBox2.Text, out boxId);
                if (boxId == 0)
                {
                    // The missing-account message depends on direction. MoneyIn asks for the check
                    // account; any other type asks for a bank account.
                    if (Type == Global.Enums.MoneyType.MoneyIn.ToString())
                        ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("EnterCheckAccName", ""), true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                    else
                        ControlsStyle.StatusBarStyle(PP, "يرجى إدخال اسم حساب البنك", true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);

                    return;
                }
            }
            double discount;
            discount = 0;
            double.TryParse(txt_DiscountValue.Text, out discount);
            if (discount != 0)
            {
                long boxId;
                boxId = 0;

                long.TryParse(lblBox3.Text, out boxId);
                if (boxId == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("EnterDiscountAccName", ""), true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                    return;
                }
            }
            double Personal;
            Personal = 0;
            // The personal amount needs an id in lblBox4, and it reuses the check-account message.
            double.TryParse(txt_PersonalAccount.Text, out Personal);
            if (Personal != 0)
            {
                long boxId;
                boxId = 0;
                long.TryParse(lblBox4.Text, out boxId);
                if (boxId == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("EnterCheckAccName", ""), true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                    return;
                }
            }
            string MsgErr;
            MsgErr = "";
            // ValidateMoneyHeader returns its reason through MsgErr, which is shown as given.
            if (!ValidateMoneyHeader(out MsgErr))
            {
                ControlsStyle.StatusBarStyle(PP, MsgErr, true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                return;
            }
            long invoiceId;
            invoiceId = 0;
            string OperationName;
            OperationName = "";
            bool TransferData;
            TransferData = false;
            
            bool isAdd;
            isAdd = false;
            try
            {
                // isAdd records that no stored voucher exists yet: either `money` is null or its
                // MoneyId is 0. After a save it triggers a second export with "Add0".
                if (money == null || money.MoneyId == 0)
                {
                    OperationName = "Add";
                    isAdd = true;
                }
                // This export runs before any database write. Exceptions from it are swallowed, so
                // a failure here does not stop the save.
                SelveLor.Orders.OrderFunction.UsedFunction.ExportMoney(this, ref OperationName, ref TransferData, true, true);
            }
           catch
            {
            }
            // The else pairs with the inner if. A new form gets a fresh Money object. An edit
            // keeps the existing object and remembers the invoiceId of its first detail line, or 0
            // if there are none, to reapply it later. When NotAndroid is false, `money` is kept as
            // it is.
            if (NotAndroid)
                if (formType == (int)Enums.FormType.New)
                    money = new Classes.Money();
                else
                    invoiceId = money.MoneyDetailList.Count == 0 ? 0 : money.MoneyDetailList[0].invoiceId;
            FillMoneyData();

            // Both detail lists are emptied before the Fill methods run, so they are rebuilt from
            // the controls instead of being appended to old lines.
            money.MoneyDetailList.Clear();

            money.CheckDetailList.Clear();
            FillCashDetailData();
            FillChecksDetailData(true);
            FillDiscountData();
            if (Type == Global.Enums.MoneyType.MoneyOut.ToString())
            {
                // An empty or whitespace option turns the monthly ceiling on outgoing checks off.
                string MaxTotal = Classes.Database.SystemOptions.GetVal("Max-Out-Checks-Value");
                if (!string.IsNullOrWhiteSpace(MaxTotal))
                {
                    // Only checks with a nonzero value are grouped. The key year*100+month gives
                    // one group per calendar month and keeps the same month of different years
                    // apart.
                    var ChecksSameMonth = money.CheckDetailList.FindAll(it => it.CheckValue != 0).GroupBy(it => it.CheckDate.Year * 100 + it.CheckDate.Month);
                    foreach (var ChecksOneDate in ChecksSameMonth)
                    {
                        if (ChecksOneDate.Count() > 0)
                        {
                            DateTime PD = ChecksOneDate.ElementAt(0).CheckDate;
                            // Total begins with the stored total for that month, with this
                            // voucher's id passed alongside the date. It then adds every check in
                            // this voucher dated in that month.
                            double Total = Check.TotalOutChecksOneMonth(PD.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat), money.MoneyId.ToString());
                            Total += money.CheckDetailList.FindAll(it => it.CheckDate.Month == PD.Month && it.CheckDate.Year == PD.Year).Sum(it => it.CheckValue);
                            double Max = 0;
                            if (double.TryParse(MaxTotal, out Max))
                            {
                                // Reaching the ceiling exactly also fails. With a Max of 10000, a
                                // stored total of 8000 and 2000 in this voucher, Total is 10000,
                                // Max <= Total holds, and the save stops. A non-numeric option
                                // skips the test.
                                if (Max <= Total)
                                {
                                    ControlsStyle.StatusBarStyle(PP, "لقد تجاوز مجموع الشيكات الحد الأعلى الشهري لشهر" + ChecksOneDate.ElementAt(0).CheckDate.ToString("yyyy-MM"), true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                                    return;
                                }
                            }
                        }
                    }
                }
                // The grid is repainted only when isEnterDgv is false. After
                // FillOtherChecksDetailData, a nonempty chkerr holds a check value, and the save
                // stops with a message that includes it.
                if (!isEnterDgv)
                    grdAttendanceRepaintAndFormat();
                FillOtherChecksDetailData();
                if (!string.IsNullOrWhiteSpace(chkerr))
                {
                    ControlsStyle.StatusBarStyle(PP, "الشيك صاحب القيمة (" + chkerr + ") تم نقله", true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                    return; 
                }
            }
            // Cash, card, change, checks, discount and personal amounts are added here. When their
            // sum is 0, the voucher is deleted instead of saved.
            if ((totalcheck) + value + discount+Personal + visavalue + frattavalue == 0)
            {
                // When the button Tag starts with "Inv", no confirmation is asked and FunBack is
                // not called. Otherwise answering No cancels the deletion.
                if ((btn_Save.Tag == null || (!btn_Save.Tag.ToString().StartsWith("Inv")))
                    && (MessageBox.Show("سيتم حذف السند لأن قيمة صفر", "حذف السند",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
                    return ;

                notsaved = false;
                // Only a stored voucher, one with a nonzero MoneyId, has rows to delete.
                // checksreturned(false) runs before the money, detail and check rows are removed.
                if (money.MoneyId != 0)
                {
                    checksreturned(false);
                    money.PermenantDeleteMoney("money", "moneydet", "checksdet");
                }
                if (btn_Save.Tag == null || (!btn_Save.Tag.ToString().StartsWith("Inv")))
                    FunBack(null, null);
                // The linked control is reset to an empty state. Tag "0" stands for no voucher,
                // whereas a successful save stores the MoneyId there.
                if (MFCtr != null)
                {
                    MFLabel.Tag = "0";
                    MFCtr.Enabled = true;
                    MFCtr.Text="0.0";
                    MFLabel.BackColor = Color.Transparent;
                }
            }
            else
            {
                // Only 0 (new) and 1 (edit) are handled. For any other value the switch does
                // nothing, but the steps after it still run.
                switch (formType)
                {
                    case 0: // Add New Money In\Out 
                        if (money.Insert(Classes.Database.MySQLClass.cmd1, "money", "moneydet"))
                        {
                            // After a successful insert, a pending RentID gets its paymentid set
                            // to the new MoneyId in the carrent table. It is then cleared so a
                            // later voucher does not link to the same rent.
                            if (!string.IsNullOrWhiteSpace(SelveLor.Welcome.Globals.GlobalVars.RentID))
                            {
                                Global.Functions.setval(Classes.Database.MySQLClass.cmd1, "paymentid", money.MoneyId.ToString() ?? "", "carrent", "id", Welcome.Globals.GlobalVars.RentID, true);
                                 SelveLor.Welcome.Globals.GlobalVars.RentID = null;
                            }
                        }
                        // SaveAndroidImages runs whether or not Insert succeeded.
                        SaveAndroidImages();

                        // When data[1] names an existing bank account, its stored id is set to
                        // data[0] plus one. For example, "120" becomes "121".
                        if (data[1] != null && !data[1].Equals(""))
                            if (BanksAccounts.CheckExist(data[1]))
                                BanksAccounts.updateChId((double.Parse(data[0])+1).ToString(), data[1]);
                        // SetFormType receives 1, the value handled by the edit case below.
                        SetFormType(1);
                        if (IsActive == 'F' && SaveOnExceedMax)
                        {
                            ControlsStyle.StatusBarStyle(PP, "الحساب مجمّد وتم حفظ السند", true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);

                        }
                        else { ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("OpAccompSuc", ""), false, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false); }
                        isDone = true;
                        SaveFlag = true;
                        // The new id is stored as text in MoneyByInOut before LoadData reloads the
                        // form.
                        MoneyByInOut = money.MoneyId.ToString();
                        LoadData();
                        // Check dates and the voucher date are compared as dates only. The first
                        // check dated before the voucher replaces the success message with a
                        // warning and ends the loop; the insert has already happened.
                        for (int i = 0; i < money.CheckDetailList.Count; i++)
                        {
                            var CheckDate = money.CheckDetailList[i].CheckDate;
                            CheckDate = CheckDate.Date;
                            var Soodate = money.MoneyDate.Date;
                            if (CheckDate.CompareTo(Soodate) < 0)
                            {
                                ControlsStyle.StatusBarStyle(PP, "تم الحفظ : هناك شيكات بتاريخ قديم", true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                                break;
                            }

                        }
                        break;
                    case 1: // Edit Money In\Out 

                        if (money != null && notsaved)
                            CopyMembers();

                        bool issuccess;
                        issuccess = true;
                        // The loop runs backward because RemoveAt(i) shifts later items down. A
                        // forward loop would skip the item after each removal.
                        for (int i = money.CheckDetailList.Count - 1; i >= 0; i--)
                        {
                            var CheckDate = money.CheckDetailList[i].CheckDate;
                            CheckDate = CheckDate.Date;
                            var Soodate = money.MoneyDate.Date;
                            if (CheckDate.CompareTo(Soodate) < 0)
                            {
                                // A check dated before the voucher sets issuccess to false. This
                                // suppresses the success message and leaves isDone and SaveFlag
                                // unset, but the update still runs.
                                issuccess = false;
                                ControlsStyle.StatusBarStyle(PP, "تم الحفظ : هناك شيكات بتاريخ قديم", true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);

                            }
                            // Checks marked Del, or with a value of 0, are deleted from the
                            // database and dropped from the list before Update writes the rest.
                            if (money.CheckDetailList[i].Del || money.CheckDetailList[i].CheckValue == 0)
                            {
                                money.CheckDetailList[i].DeleteNonStatic(money.CheckDetailList[i].CheckId.ToString());
                                money.CheckDetailList.RemoveAt(i);

                            }
                        }

                        // Every rebuilt detail line gets the invoiceId captured before the lists
                        // were cleared. For a voucher whose first line had no invoice, that id is
                        // 0.
                        foreach (MoneyDet acc in money.MoneyDetailList)
                            acc.invoiceId = invoiceId;

                        money.Update(null, "money", "moneydet");
                        // An attached userlog entry is pointed at the saved voucher id.
                        if (userlog != null)
                        {
                            userlog.refid = money.MoneyId;
                            userlog.update();
                        }
                        if (issuccess)
                        {
                            if (IsActive == 'F' && SaveOnExceedMax)
                            {
                                ControlsStyle.StatusBarStyle(PP, "الحساب مجمّد وتم حفظ السند", true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);

                            }
                            else { ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("OpAccompSuc", ""), false, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false); }


                            isDone = true;
                            SaveFlag = true;
                        }
                        break;
                }
                if (reSaveConfirmed)
                    ReSaveMoney = true;
                // Images are uploaded and checksreturned(true) runs after every save. The delete
                // path above calls checksreturned(false) instead.
                imageController.putImagesOnServer(money, "InOut");
                checksreturned(true);


                // This step only warns about repeated check numbers; the voucher is already saved.
                // It applies to MoneyOut when CheckRepeatedChid is set, and only to "Out" checks
                // that have both a ChID and an AccountOwnerNo.
                if (CheckRepeatedChid && (Type == Global.Enums.MoneyType.MoneyOut.ToString()))
                {
                    string CheckIds = "";
                    string Chid = "";
                    string AccOwnId = "";

                    List<Classes.Check> alldet = money.CheckDetailList.Where(it => it.Status == "Out" &&
                    !string.IsNullOrWhiteSpace(it.ChID) && !string.IsNullOrWhiteSpace(it.AccountOwnerNo)).ToList();

                    // The three lists are built in the same order, so the nth entry of each
                    // belongs to the same check. For example, check ids 5 and 6 give "5,6".
                    alldet.ForEach(it => {
                        CheckIds += it.CheckId.ToString() + ",";
                        Chid += it.ChID + ",";
                        AccOwnId += it.AccountOwnerNo + ",";
                    });
                    if ((!string.IsNullOrWhiteSpace(CheckIds)) && (!string.IsNullOrWhiteSpace(Chid))
                        && (!string.IsNullOrWhiteSpace(AccOwnId)))
                    {
                        // This trims the trailing comma. The checks above guarantee each string
                        // holds at least one character.
                        CheckIds = CheckIds.Substring(0, CheckIds.Length - 1);
                        Chid = Chid.Substring(0, Chid.Length - 1);
                        AccOwnId = AccOwnId.Substring(0, AccOwnId.Length - 1);
                        try
                        {
                            var box = Check.GetRepeatedOutCheck(CheckIds, Chid, AccOwnId);

                            // A repeat found in stored data is reported first. Otherwise pairs of
                            // ChID and AccountOwnerNo repeated within this voucher are reported.
                            // Any exception here is ignored.
                            if (box.Count > 0)
                            {
                                ControlsStyle.StatusBarStyle(PP, "الشيك مكرّر (" + box.First().Value.ToString() + ") ولكن تم الحفظ", true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);

                            }
                            else if (alldet.GroupBy(n => n.ChID + "|" + n.AccountOwnerNo).Where(c => c.Count() > 1).Any())
                            {
                                ControlsStyle.StatusBarStyle(PP, "الشيك مكرّر (" + alldet.GroupBy(n => n.ChID + "|" + n.AccountOwnerNo).Where(c => c.Count() > 1).First().ElementAt(0).ChID + ") ولكن تم الحفظ", true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                            }
                        }
                        catch
                        {

                        }
                    }
                }
                try
                {
                    bool fromCam = false;
                    for (int i = 0; i < money.CheckDetailList.Count; i++)
                    {
                        // A check with no RefId_0.png takes the first AndroidImg* file in the
                        // folder, unless that file is locked. "AndroidImg*" matches only names
                        // that begin with it, so 1AndroidImg files stay separate for the _1 image.
                        if (!File.Exists("UserFiles/Checks" + Global.Vars.DirPrefix + "/" + money.CheckDetailList[i].RefId.ToString() + "_0.png"))
                        {
                            string[] paths = Directory.GetFiles("UserFiles/Checks" + Global.Vars.DirPrefix + "/", "AndroidImg*", SearchOption.TopDirectoryOnly);
                            if (paths.Length > 0)
                            {
                                if (!IsFileLocked(paths[0]))
                                {
                                    fromCam = true;
                                    File.Move(paths[0], "UserFiles/Checks" + Global.Vars.DirPrefix + "/" + money.CheckDetailList[i].RefId.ToString() + "_0.png");
                                }
                                else
                                {
                                    ControlsStyle.StatusBarStyle(PP, "الرجاء إغلاق جميع صور الشيكات", true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                                }
                            }
                        }
                        // The second image of each check is taken the same way from the
                        // 1AndroidImg* files and saved as RefId_1.png.
                        if (!File.Exists("UserFiles/Checks" + Global.Vars.DirPrefix + "/" + money.CheckDetailList[i].RefId.ToString() + "_1.png"))
                        {
                            string[] paths = Directory.GetFiles("UserFiles/Checks" + Global.Vars.DirPrefix + "/", "1AndroidImg*", SearchOption.TopDirectoryOnly);
                            if (paths.Length > 0)
                            {
                                if (File.Exists(paths[0]))
                                {
                                    if (!IsFileLocked(paths[0]))
                                    {
                                        fromCam = true;
                                        File.Move(paths[0], "UserFiles/Checks" + Global.Vars.DirPrefix + "/" + money.CheckDetailList[i].RefId.ToString() + "_1.png");
                                    }
                                    else
                                    {
                                        ControlsStyle.StatusBarStyle(PP, "الرجاء إغلاق جميع صور الشيكات", true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000, false);
                                    }
                                }
                            }

                        }


                    }
                    // Once any photo has been used, the remaining files are renumbered from 1. For
                    // example, AndroidImg2 and AndroidImg3 become AndroidImg1 and AndroidImg2.
                    if (fromCam)
                    {
                        string[] paths = Directory.GetFiles("UserFiles/Checks" + Global.Vars.DirPrefix + "/", "AndroidImg*", SearchOption.TopDirectoryOnly);
                        for (int i = 0; i < paths.Length; i++)
                            File.Move(paths[i], "UserFiles/Checks" + Global.Vars.DirPrefix + "\\AndroidImg" + (i + 1) + ".png");
                        paths = Directory.GetFiles("UserFiles/Checks" + Global.Vars.DirPrefix + "/", "1AndroidImg*", SearchOption.TopDirectoryOnly);
                        for (int i = 0; i < paths.Length; i++)
                            File.Move(paths[i], "UserFiles/Checks" + Global.Vars.DirPrefix + "\\1AndroidImg" + (i + 1) + ".png");

                    }

                }
                catch
                {
                }
                try
                {
                    // P3_Paint is called directly only when P3_Clicked is false. The export with
                    // "Add0" runs only for a voucher that was new before this save.
                    if (!P3_Clicked)
                        P3_Paint(null, null);
                    if (isAdd)
                    {
                        OperationName = "Add0";
                        SelveLor.Orders.OrderFunction.UsedFunction.ExportMoney(this, ref OperationName, ref TransferData, true, true);
                    }
                }
               catch
                {
                }
                // A voucher opened from an AndDic entry has that entry marked "Saved", and AndId
                // is reset to 0 so the next save does not mark it again.
                if (AndId != 0)
                {
                    if (SelveLor.Welcome.Globals.GlobalVars.AndDic.ContainsKey(AndId))
                        SelveLor.Welcome.Globals.GlobalVars.AndDic[AndId] = "Saved";
                    AndId = 0;
                }

                grdAttendanceRepaintAndFormat();

                UpdateMoneyChange(false);
                if (MFCtr != null)
                {
                    try
                    {
                        // MFCtr shows the absolute value of TotalIn, so "-250" becomes "250". It
                        // is locked while the total is nonzero; unparsable text reads as 0 and
                        // leaves it enabled.
                        var lasttotal = (0.0);
                        double.TryParse(TotalIn.Text, out lasttotal);
                        MFCtr.Text = Math.Abs(lasttotal).ToString();
                        if (lasttotal != 0)
                            MFCtr.Enabled = false;
                        else
                            MFCtr.Enabled = true;
                    }
                    catch
                    {
                    }
                    if (MFLabel != null)
                    {
                        MFLabel.BackColor = Style.ControlsStyle.getColor();
                        // The label keeps the saved MoneyId, and the button is tagged "InOut".
                        // This is the reverse of the "0" reset on deletion.
                        MFLabel.Tag = money.MoneyId.ToString();
                        
                    }
                    if (mfilebtn!=null)
                    mfilebtn.Tag = "InOut";

                }
                // The currency is saved and the stored data checked, after which notsaved is
                // cleared.
                SaveCurrency();

                CheckDBStoredCorrect();
                notsaved = false;

                // A log row is written only when isDone was set, the "User-Log" option is "Y", and
                // the current user's log options contain "M". NewTransaction chooses between Add
                // and Edit and is reset afterwards.
                if (isDone)
                    if (Classes.Database.SystemOptions.GetVal("User-Log").Equals("Y"))
                    {
                        LogOptions lopt = LogOptions.retrieveLogOption(UserParameter.CurrentUser.UserId);
                        if (lopt != null)
                            if (lopt.Options.Contains("M"))
                            {
                                UserLog ult = new UserLog("");
                                ult.Action = NewTransaction == true ? "Add" : "Edit";
                                ult.LType = "Money";
                                ult.OPName = money.MoneyType;
                                ult.TDate = DateTime.Now;
                                ult.UserId = UserParameter.CurrentUser.UserId;
                                ult.UserMonitor = lopt.UserMonitor;
                                ult.Insert(money.MoneyId);
                                NewTransaction = false;

                            }
                    }
                // ChangeCurrEnable runs last on every save path, after the currency has been
                // saved.
                ChangeCurrEnable();
            }
        }
    }
}
