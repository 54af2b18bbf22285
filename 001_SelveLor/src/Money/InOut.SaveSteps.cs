/*
 * Saves and checks money entries for the InOut form and drives its check-entry panel. performSave
 * fills the account and date fields and then runs the normal save handler. CheckDBStoredCorrect
 * reloads the stored record and compares it with the form's totals. SaveCurrency keeps a pair of
 * conversion records, money1 and money2, and links them to the main record through fileid. The
 * rest handles the scroll window over the CheckDetail rows in P2 (MinShowindex to MaxShowindex),
 * the dispatcher behind the hidden button1, image previews of checks, mouse-wheel forwarding and
 * the search filter on the available-checks grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using Suprema;
using Zen.Barcode;

namespace SelveLor.Money
{
    public partial class InOut : Form, IMessageFilter
    {
        /// <summary>
        /// Fills the account, date and invoice fields, then calls btn_Save_Click with null sender
        /// and args. A programmatic save therefore takes the same path as a user click, with
        /// btn_Save.Tag set to "Inv" so the handler can tell the two apart. The fields must be set
        /// first because the handler reads them.
        /// </summary>
        public void performSave(string accountID, DateTime invdate, string accountString = "", long _invoiceID = 0)
        {
            btn_Save.Tag = "Inv";
            // An empty accountString means the caller passed only an ID, so the display string is
            // looked up from accountID.
            if (accountString == "") accountString = Classes.Accounts.RetreiveAccountString(accountID);
            txt_AccountString.Enabled = false;
            txt_AccountString.Text = accountString;
            lbl_AccountID.Text = accountID;
            invoiceID = _invoiceID;
            txt_Date1.Value = invdate;
            btn_Save_Click(null, null);
        }
        /// <summary>
        /// Reloads the record saved under money.MoneyId and compares it with the values now on the
        /// form, allowing a tolerance of 5. Each mismatching part adds a line to s and sets
        /// correct, and one message panel lists them all at the end. Any exception, including one
        /// from the reload, is swallowed, so a failed check shows nothing.
        /// </summary>
        private void CheckDBStoredCorrect()
        {
            try
            {
                string s = "";
                bool correct = false;
                // TryParse gives 0 for blank or non-numeric text, so an empty field counts as a
                // zero amount.
                double.TryParse(txt_CashValue.Text, out double CashValue);
                double.TryParse(txt_Totalcheck.Text, out double ChecksValue);
                double.TryParse(txt_DiscountValue.Text, out double DiscountValue);
                double.TryParse(txt_PersonalAccount.Text, out double PrivateValue);


                int roundValue = 2;
                double curr2 = 1;
                double.TryParse(txt_Curr2.Text, out curr2);
                // The form amounts are in the entry's currency; multiplying by txt_Curr2 gives the
                // stored base amount, e.g. 100 at rate 3.5 gives 350.
                CashValue *= curr2;
                ChecksValue *= curr2;
                DiscountValue *= curr2;
                PrivateValue *= curr2;
                // Rounds to 2 decimals so the comparisons below use the same precision as the
                // stored amounts, e.g. 350.004 becomes 350.
                CashValue = Math.Round(CashValue, roundValue);
                ChecksValue = Math.Round(ChecksValue, roundValue);
                DiscountValue = Math.Round(DiscountValue, roundValue);
                PrivateValue = Math.Round(PrivateValue, roundValue);

                SelveLor.Classes.Money current = SelveLor.Classes.Money.retreiveMoney(money.MoneyId);

                // Walks the lines in step by index, so current.MoneyDetailList must be at least as
                // long as money.MoneyDetailList. If it is shorter, the index throws and the outer
                // catch ends the whole check silently.
                for (int i = 0; i < money.MoneyDetailList.Count; i++)
                {
                    // Only a stored value that exceeds the in-memory value by more than 5 is
                    // flagged. Stored 110 against 100 flags (10 > 5); stored 100 against 110 gives
                    // -10 and does not.
                    if (current.MoneyDetailList[i].MoneyPos - money.MoneyDetailList[i].MoneyPos > 5 ||
                        current.MoneyDetailList[i].MoneyNeg - money.MoneyDetailList[i].MoneyNeg > 5)
                    {
                        correct = true;

                    }
                }
                if (correct) { s += "عدم تطابق في البيانات"; }
                // Each payment type is flagged in two cases: the form has a non-zero amount but no
                // stored positive line of that type exists, or the stored line exceeds the form
                // amount by more than 5.
                MoneyDet dettest = current.MoneyDetailList.FirstOrDefault(it => it.MoneyDetType == "Cash" && it.MoneyPos != 0);
                if ((CashValue != 0 && dettest == null) || dettest != null && dettest.MoneyPos - CashValue > 5)
                {
                    s = s + Environment.NewLine + "النقدي";
                    correct = true;
                }
                dettest = current.MoneyDetailList.FirstOrDefault(it => it.MoneyDetType == "DisCount" && it.MoneyPos != 0);
                if ((DiscountValue != 0 && dettest == null) || dettest != null && dettest.MoneyPos - DiscountValue > 5)
                {
                    s = s + Environment.NewLine + "الخصم";
                    correct = true;
                }
                dettest = current.MoneyDetailList.FirstOrDefault(it => it.MoneyDetType == "Checks" && it.MoneyPos != 0);
                if ((ChecksValue != 0 && dettest == null) || dettest != null && dettest.MoneyPos - ChecksValue > 5)
                {
                    // The label depends on whether this is an incoming or outgoing entry.
                    if (Type == MoneyType.MoneyIn.ToString())
                        s = s + Environment.NewLine + "الشيكات الواردة";
                    else
                        s = s + Environment.NewLine + "الشيكات الصادرة";
                    correct = true;
                }

                if (dettest != null)
                {
                    try
                    {
                        double db = current.CheckDetailList.Where(it => it.MoneyId == dettest.Checks).Sum(it => it.CheckValue);
                        if (db - dettest.MoneyPos > 5 ||
                            ChecksValue - db > 5
                            )
                        {
                            if (Type == MoneyType.MoneyIn.ToString())
                                s = s + Environment.NewLine + "الشيكات الواردة في قاعدة البيانات";
                            else
                                s = s + Environment.NewLine + "الشيكات الصادرة في قاعدة البيانات";
                            correct = true;
                        }
                    }
                    catch { }
                }
                // The same two-step test is repeated for the ChecksP line against the
                // personal-account amount.
                dettest = current.MoneyDetailList.FirstOrDefault(it => it.MoneyDetType == "ChecksP" && it.MoneyPos != 0);
                if ((PrivateValue != 0 && dettest == null) || dettest != null && dettest.MoneyPos - PrivateValue > 5)
                {
                    s = s + Environment.NewLine + "الشيكات المجيرة";
                    correct = true;
                }

                if (dettest != null)
                {
                    try
                    {
                        double db = current.CheckDetailList.Where(it => it.MoneyId == dettest.Checks).Sum(it => it.CheckValue);
                        if (db - dettest.MoneyPos > 5 ||
                            PrivateValue - db > 5
                            )
                        {
                            s = s + Environment.NewLine + "الشيكات المجيرة في قاعدة البيانات";
                            correct = true;
                        }
                    }
                    catch { }
                }
                // The panel only appears when at least one mismatch was found; its result is not
                // used.
                if (correct)
                {
                    ScreenMessages.GetPanel("الرجاء التأكد من", s, true, false, true, "موافق", "إلغاء");
                }
            }
            catch { }
        }
        /// <summary>
        /// Creates, updates or removes the currency-conversion pair tied to this entry. It returns
        /// at once for Android sessions, for several user styles, or when MFCtr is set. Every parse
        /// failure or database error lands in the empty catch and leaves the records as they were
        /// at that point.
        /// </summary>
        private void SaveCurrency()
        {
            if (!NotAndroid || Styling.ISFormInUserStyle("FingerPrintAll") || Styling.ISFormInUserStyle("FingerPrintAdd") || Styling.ISFormInUserStyle("TableParticipationType") || Styling.ISFormInUserStyle("MoneyNPost") || MFCtr != null) return;
            try
            {
                // Removal branch: conversion records exist, but the conversion currency is empty
                // or equals the entry currency. Both records are deleted permanently, their IDs
                // and lines are reset, and the main record's fileid link is cleared in memory and
                // through setval.
                if ((money1.MoneyId != 0 || money2.MoneyId != 0) && (lbl_Curr1.Text.Equals(lbl_CurrConv.Text) || string.IsNullOrWhiteSpace(lbl_CurrConv.Text)))
                {
                    if (money1.MoneyId != 0) money1.PermenantDeleteMoney();
                    if (money2.MoneyId != 0) money2.PermenantDeleteMoney();
                    money1.MoneyId = 0;
                    money2.MoneyId = 0;
                    money1.MoneyDetailList.Clear();
                    money2.MoneyDetailList.Clear();
                    money.FileId = 0;
                    Functions.setval(MySQLClass.cmd1, "fileid", "0", "money", "moneyid", money.MoneyId.ToString(), true);
                    // The message is shown only when both currencies are the same; an empty
                    // conversion currency removes the records silently.
                    if (lbl_Curr1.Text.Equals(lbl_CurrConv.Text))
                        ScreenMessages.GetPanel("ممنوع التحويل !", "تم حذف قيد التحويل", true, false, true, "موافق", "إلغاء");
                    return;
                }

                // A zero result amount means there is nothing to convert. double.Parse throws on
                // non-numeric text, which the outer catch absorbs.
                double value = double.Parse(txt_ResVal.Text);
                if (value == 0) return;
                // The user must confirm before any conversion records are written.
                if (!ScreenMessages.GetPanel("هل أنت متأكد؟", "سيتم عمل قيد تحويل العملة", true, true, true, "موافق", "إلغاء"))
                {
                    return;
                }

                // The exchange-difference account comes from the current user's settings. Empty or
                // "0" means none is configured, and the save stops with a status message.
                string NewCRAccountID = UserParameter.CurrentUser.DefMExchAcc;
                if (string.IsNullOrWhiteSpace(NewCRAccountID) || NewCRAccountID.Equals("0"))
                {
                    ControlsStyle.StatusBarStyle(PP, "أنشأ حساب فرق العملات", true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000);

                    return;
                }
                if (string.IsNullOrWhiteSpace(lbl_CurrConv.Text))
                {

                    return;
                }
                // A zero input total also stops the save, with its own status message.
                double sumIn = double.Parse(TotalIn.Text);
                if (sumIn == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "أدخل القيمة للتحويل", true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000);
                    return;
                }

                // Both records share type, description and date; only the currency ID and rate
                // differ between them.
                money2.MoneyType = money1.MoneyType = MoneyType.Conversion.ToString();
                money2.MoneyString = money1.MoneyString = txt_Curr1.Text + " إلى " + txt_CurrType2.Text;
                money2.MoneyDate = money1.MoneyDate = txt_Date1.Value;
                money1.CurrId = int.Parse(lbl_Curr1.Text);
                money2.CurrId = int.Parse(lbl_CurrConv.Text);
                money1.CurrVal = double.Parse(txt_Curr2.Text);
                money2.CurrVal = double.Parse(txt_CurrConv.Text);

                // Builds four cash lines. money1 gets dd (exchange account, negative) and ep
                // (entry account, positive), both TotalIn × txt_Curr2. money2 gets fd (exchange
                // account, positive) and gp (entry account, negative), both txt_ResVal ×
                // txt_CurrConv. Example: 100 at 3.5 gives 350 on both sides of money1; 95 at 3.7
                // gives 351.5 on both sides of money2. Each record balances on its own.
                MoneyDet dd = new MoneyDet();
                MoneyDet ep = new MoneyDet();
                MoneyDet fd = new MoneyDet();
                MoneyDet gp = new MoneyDet();
                ep.MoneyDetType = dd.MoneyDetType = MoneyDetailType.Cash.ToString();
                dd.theAccountId = NewCRAccountID;
                ep.theAccountId = lbl_AccountID.Text;
                dd.MoneyNeg = double.Parse(TotalIn.Text) * double.Parse(txt_Curr2.Text);
                ep.MoneyPos = double.Parse(TotalIn.Text) * double.Parse(txt_Curr2.Text);

                gp.MoneyDetType = fd.MoneyDetType = MoneyDetailType.Cash.ToString();
                fd.theAccountId = NewCRAccountID;
                gp.theAccountId = lbl_AccountID.Text;
                fd.MoneyPos = double.Parse(txt_ResVal.Text) * double.Parse(txt_CurrConv.Text);
                gp.MoneyNeg = double.Parse(txt_ResVal.Text) * double.Parse(txt_CurrConv.Text);

                // Lines are cleared before adding, so a repeated save replaces the lines instead
                // of stacking them.
                money1.MoneyDetailList.Clear();
                money1.MoneyDetailList.Add(dd);
                money1.MoneyDetailList.Add(ep);
                money2.MoneyDetailList.Clear();
                money2.MoneyDetailList.Add(fd);
                money2.MoneyDetailList.Add(gp);

                // Only money1.MoneyId decides between update and insert. The pair is always
                // created and deleted together, so money2 is expected to be in the same state.
                if (money1.MoneyId != 0)
                {
                    money1.Update();
                    money2.Update();
                }
                else
                {
                    money1.Insert(MySQLClass.cmd1);
                    money2.Insert(MySQLClass.cmd1);
                }

                // Runs after Insert so both IDs exist. money1 and money2 point at each other
                // through fileid, and the main record points at money1; the in-memory FileId is
                // kept in step.
                Functions.setval(MySQLClass.cmd1, "fileid", money2.MoneyId.ToString(), "money", "moneyid", money1.MoneyId.ToString(), true);
                Functions.setval(MySQLClass.cmd1, "fileid", money1.MoneyId.ToString(), "money", "moneyid", money2.MoneyId.ToString(), true);
                Functions.setval(MySQLClass.cmd1, "fileid", money1.MoneyId.ToString(), "money", "moneyid", money.MoneyId.ToString(), true);
                money.FileId = money1.MoneyId;

                // Refreshes the shown account balance now that the conversion lines are stored.
                txt_Rassed.Text = Classes.Accounts.TotalMoney(lbl_AccountID.Text).ToString();
            }
            catch { }
        }
        /// <summary>
        /// Appends the money record and each of its detail lines to userlog.LData, using the column
        /// lists for the money and moneydet tables. It does nothing without a log object or on an
        /// online connection. LData is appended to, never reset here, so each call adds another
        /// copy. Errors are ignored.
        /// </summary>
        private void CopyMembers()
        {
            try
            {
                if (userlog == null) return;
                if (SelveLor.Classes.Database.GlobalVars.theConnType == "online") return;
                userlog.LType = "InOut";
                userlog.LData += userlog.GetClassMemberData<SelveLor.Classes.Money>(money, userlog.ListColName("money"));

                List<string> moneydetlist = userlog.ListColName("moneydet");
                for (int i = 0; i < money.MoneyDetailList.Count; i++)
                {
                    userlog.LData += userlog.GetClassMemberData<MoneyDet>(money.MoneyDetailList[i], moneydetlist);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Applies or clears the returned state of the checks listed in dgv, for incoming entries
        /// only. Rows whose first-column checkbox is ticked are tied to this MoneyId when flag is
        /// true. All other rows, and every row when flag is false, are updated with false. An
        /// exception stops the remaining rows, but hideshowReturnTab still runs afterwards.
        /// </summary>
        private void checksreturned(bool flag = true)
        {

            if (Type == MoneyType.MoneyIn.ToString() && dgv.RowCount > 0)
            {
                try
                {
                    // Column 1 holds the check ID and column 0 a bool checkbox; the cast assumes
                    // that layout.
                    for (int i = dgv.RowCount - 1; i >= 0; i--)
                        if (flag && dgv.Rows[i].Cells[0].Value != null && (bool)dgv.Rows[i].Cells[0].Value)
                        {
                            Check.UpdateRChecks(dgv.Rows[i].Cells[1].Value.ToString(), money.MoneyId.ToString(), txt_NoteReport.Text, true);
                        }
                        else
                        {
                            Check.UpdateRChecks(dgv.Rows[i].Cells[1].Value.ToString(), txt_NoteReport.Text, txt_NoteReport.Text, false);
                        }
                }
                catch { }
                hideshowReturnTab();
            }
        }
        /// <summary>
        /// Uploads the images captured from the Android side for each check. MBitmap maps a
        /// DefCheckId to a pair of bitmaps, which are sent as CheckId_0.png and CheckId_1.png under
        /// the checks folder. These are the names button1_Click looks for in edit mode. Checks
        /// without an entry are skipped.
        /// </summary>
        private void SaveAndroidImages()
        {
            if (MBitmap != null)
            {
                try
                {
                    Bitmap bitmap2;
                    for (int i = 0; i < money.CheckDetailList.Count; i++)
                    {
                        if (!MBitmap.ContainsKey(money.CheckDetailList[i].DefCheckId))
                            continue;
                        bitmap2 = MBitmap[money.CheckDetailList[i].DefCheckId][0];
                        if (bitmap2 != null)
                            FunctionsClass.SendFile(FunctionsClass.imageToByteArray(bitmap2), @"UserFiles/Checks" + Vars.DirPrefix + "/" + money.CheckDetailList[i].CheckId.ToString() + "_0.png");
                        bitmap2 = MBitmap[money.CheckDetailList[i].DefCheckId][1];
                        if (bitmap2 != null)
                            FunctionsClass.SendFile(FunctionsClass.imageToByteArray(bitmap2), @"UserFiles/Checks" + Vars.DirPrefix + "/" + money.CheckDetailList[i].CheckId.ToString() + "_1.png");
                    }
                    // Cleared only after every check is processed, so the images are not sent
                    // twice. If an upload throws, MBitmap is kept.
                    MBitmap = null;
                }
                catch { }
            }
        }
        /// <summary>
        /// Reports whether the file can be opened for exclusive read/write. Any IOException counts
        /// as locked, and FileNotFoundException derives from IOException, so a missing file also
        /// returns true. Other exceptions, such as an access-denied error, propagate to the caller.
        /// The finally block closes the probe stream in every case.
        /// </summary>
        private bool IsFileLocked(string filename)
        {
            FileInfo fileInfo = new FileInfo(filename);
            FileStream fileStream = null;
            try
            {
                fileStream = fileInfo.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                if (fileStream != null)
                    fileStream.Close();
            }
            return false;
        }

        /// <summary>
        /// Opens a fresh tab of the same kind, incoming or outgoing; other types and display-only
        /// mode do nothing.
        /// </summary>
        private void btn_New_Click(object sender, EventArgs e)
        {
            if (Vars.DisplayApp) return;
            if (Type == MoneyType.MoneyIn.ToString())
                StartForm.myHome.TabMethod("new", "MoneyIn", Functions.getLangStr("MoneyIn", ""));
            else if (Type == MoneyType.MoneyOut.ToString())
                StartForm.myHome.TabMethod("new", "MoneyOut", Functions.getLangStr("MoneyOut", ""));
        }

        /// <summary>
        /// Back goes one layer at a time. The print panel closes first, then the report (restoring
        /// LLL), and only then is the form cleaned up and its tab closed.
        /// </summary>
        private void FunBack(object sender, EventArgs e)
        {
            if (P_Print.Visible)
            {
                P_Print.Visible = false;
            }
            else if ((report).Visible)
            {
                (report).Visible = false;
                LLL.Visible = true;
            }
            else
            {
                // Clears the shared money reference and removes this Android session from AndDic.
                // It saves the grid layout only for a new outgoing entry (logId 0) and shuts down
                // the scanner driver before closing. TabClose gets true only for a new, unsaved
                // entry.
                SelveLor.Welcome.Globals.GlobalVars.DnotUseThisMoney = null;
                if (AndId != 0)
                {
                    if (SelveLor.Welcome.Globals.GlobalVars.AndDic.ContainsKey(AndId))
                        SelveLor.Welcome.Globals.GlobalVars.AndDic.Remove(AndId);
                }
                if (Type == MoneyType.MoneyOut.ToString() && logId == 0)
                    ControlsStyle.StoreDgvStyle(dgv_AvailableCheck, "InOut", false);
                if (Vars.scannerEpson != null)
                {
                    Vars.scannerEpson.TerminateDriver();
                    Vars.scannerEpson = null;
                }
                StartForm.myHome.TabClose(logId == 0 && notsaved);
            }
        }

        /// <summary>
        /// Dispatcher driven by button1.Tag, with three modes. A Tag starting with "Img" previews a
        /// check's images: ds[1] is the check ID and ds[2] the 1-based row in P2. If flag1 is set,
        /// the pending "Here" marker is cleared. Otherwise the Tag holds an account and a check
        /// number, and the next number goes to the marked row.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (button1.Tag != null && button1.Tag.ToString().StartsWith("Img"))
                {
                    ImageCheck.Image = null;
                    ImageCheck1.Image = null;
                    string[] ds = button1.Tag.ToString().Split(SelveLor.Welcome.Globals.GlobalVars.SEP);
                    ((CheckDetail)P2.Controls[int.Parse(ds[2]) - 1]).ShowImgLabel1(false);
                    ((CheckDetail)P2.Controls[int.Parse(ds[2]) - 1]).ShowImgLabel2(false);
                    string a1 = "";
                    string a2 = "";
                    // A new entry has no stored files, so the ds[2]-th pending Android image is
                    // taken. The pattern matches from the start of the name, so "AndroidImg*" does
                    // not pick up the "1AndroidImg" files.
                    if (formType == (int)FormType.New)
                    {
                        string[] files = Directory.GetFiles("UserFiles/Checks" + Vars.DirPrefix, "1AndroidImg*");
                        if (files.Length >= int.Parse(ds[2]))
                        {
                            a2 = files[int.Parse(ds[2]) - 1];
                            ((CheckDetail)P2.Controls[int.Parse(ds[2]) - 1]).ShowImgLabel2(true);
                        }
                        files = Directory.GetFiles("UserFiles/Checks" + Vars.DirPrefix, "AndroidImg*");
                        if (files.Length >= int.Parse(ds[2]))
                        {
                            a1 = files[int.Parse(ds[2]) - 1];
                            ((CheckDetail)P2.Controls[int.Parse(ds[2]) - 1]).ShowImgLabel1(true);
                        }
                    }
                    else if (formType == (int)FormType.Edit)
                    {
                        // An edit first looks for the stored CheckId_1.png. If it is missing, the
                        // count of rows up to ds[2] whose second image is unsaved gives the index
                        // into the pending files. Example: ds[2] = 3, rows 1 and 3 unsaved,
                        // counter 2, second file.
                        a2 = "UserFiles/Checks" + Vars.DirPrefix + "/" + ds[1] + "_1.png";
                        if (!File.Exists(a2))
                        {
                            int counter2 = 0;
                            int wl = int.Parse(ds[2]);
                            for (int i = 0; i < P2.Controls.Count && i < wl; i++)
                                if (!((CheckDetail)P2.Controls[i]).saved2())
                                    counter2++;
                            if (counter2 != 0)
                            {
                                string[] files = Directory.GetFiles("UserFiles/Checks" + Vars.DirPrefix, "1AndroidImg*");
                                if (files.Length >= counter2)
                                {
                                    a2 = files[counter2 - 1];
                                    ((CheckDetail)P2.Controls[int.Parse(ds[2]) - 1]).ShowImgLabel2(true);
                                }
                            }
                        }
                        // The same lookup as above, for the first image, using saved1 and the
                        // "AndroidImg*" files.
                        a1 = "UserFiles/Checks" + Vars.DirPrefix + "/" + ds[1] + "_0.png";
                        if (!File.Exists(a1))
                        {
                            int counter1 = 0;
                            int wl = int.Parse(ds[2]);
                            for (int i = 0; i < P2.Controls.Count && i < wl; i++)
                                if (!((CheckDetail)P2.Controls[i]).saved1())
                                    counter1++;
                            if (counter1 != 0)
                            {
                                string[] files = Directory.GetFiles("UserFiles/Checks" + Vars.DirPrefix, "AndroidImg*");
                                if (files.Length >= counter1)
                                {
                                    a1 = files[counter1 - 1];
                                    ((CheckDetail)P2.Controls[int.Parse(ds[2]) - 1]).ShowImgLabel1(true);
                                }
                            }
                        }
                    }
                    if (!button1.Tag.ToString().EndsWith("And"))
                    {
                        if (button1.Tag.ToString().EndsWith("1And"))
                        {
                            ImageCheck.Left = 34;
                            ImageCheck.Width = 793;
                        }
                        // Image.FromFile keeps the file open until the image is disposed;
                        // ImageCheck_MouseLeave releases it.
                        if (!string.IsNullOrWhiteSpace(a1))
                        {
                            ImageCheck.Image = Image.FromFile(a1);
                            ImageCheck.BringToFront();
                            ImageCheck.Visible = true;
                        }
                        if (!string.IsNullOrWhiteSpace(a2))
                        {
                            ImageCheck1.Image = Image.FromFile(a2);
                            ImageCheck1.BringToFront();
                            ImageCheck1.Visible = true;
                        }
                    }
                    return;
                }
                else if (flag1)
                {
                    flag1 = false;
                    foreach (CheckDetail ccs in P2.Controls)
                    {
                        if (ccs.Controls["panel1"].Tag != null)
                            if (ccs.Controls["panel1"].Tag.ToString().Equals("Here"))
                            {
                                ccs.Controls["panel1"].Tag = "";
                                break;
                            }
                    }
                    return;
                }
                // Values[0] is the bank account and Values[1] a starting check number; a
                // non-numeric number parses to 0.
                string[] Values = button1.Tag.ToString().Split(SelveLor.Welcome.Globals.GlobalVars.SEP);
                string theActId = Values[0];
                string CheckNo = Values[1];
                double checkno = 0;
                double.TryParse(CheckNo, out checkno);
                double LastCheckNo = checkno;
                double temp2 = 0;
                // Takes the highest check number among rows using the same account. Example: Tag
                // number 1005, other rows at 1003 and 1007, giving LastCheckNo 1007.
                foreach (CheckDetail i in P2.Controls)
                {
                    string[] st = i.getBankAccValues();
                    if (!st[0].Trim().Equals("") && st[0].Trim().Equals(theActId))
                    {
                        temp2 = 0;
                        double.TryParse(st[1], out temp2);
                        if (LastCheckNo < temp2)
                        {
                            LastCheckNo = temp2;
                        }
                    }
                }

                // Only the first row marked "Here" gets LastCheckNo + 1 (1008 in the example), and
                // its marker is cleared.
                foreach (CheckDetail i in P2.Controls)
                {
                    if (i.Controls["panel1"].Tag != null)
                        if (i.Controls["panel1"].Tag.ToString().Equals("Here"))
                        {
                            i.setCheckNo((LastCheckNo + 1).ToString());
                            i.Controls["panel1"].Tag = "";
                            break;
                        }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Centres the print panel horizontally over its button, 5 px above it. Example: button 80
        /// wide at Left 400, panel 200 wide, so Left is 400 - 60 = 340.
        /// </summary>
        private void btn_Print_Click(object sender, EventArgs e)
        {
            P_Print.BringToFront();
            P_Print.Visible = true;
            P_Print.Left = btn_Print.Left - (P_Print.Width - btn_Print.Width) / 2;
            P_Print.Top = btn_Print.Top - P_Print.Height - 5;
        }
        /// <summary>
        /// Integer division gives how many rows fit, e.g. 250 / 60 = 4. Missing rows are added up
        /// to that count, and the visible window resets to 0..N-1 only when rows were added. Scroll
        /// controls are always repositioned.
        /// </summary>
        private void AddControlsToP2()
        {
            NumofP2Records = P2.Height / hitemctrl;
            NumOfP2Controls = P2.Controls.Count;
            if (NumOfP2Controls < NumofP2Records)
            {
                for (int i = NumOfP2Controls; i < NumofP2Records; i++)
                {
                    CheckDetail num1 = new CheckDetail(this, txt_Totalcheck, P2, P3, null, Type, true, false)
                    {
                        Width = P2.Width
                    };
                    P2.Controls.Add(num1);
                    num1.UpdateTotal();
                }
                MinShowindex = 0;
                MaxShowindex = NumofP2Records - 1;
            }
            ScrollLocation();
        }
        /// <summary>
        /// Places the up and down arrows left of P2 with a connecting line between them, and aligns
        /// the print buttons and totals to P2's bottom edge.
        /// </summary>
        private void ScrollLocation()
        {
            Scroll_U.Left = P2.Left - Scroll_U.Width - 2;
            Scroll_D.Left = P2.Left - Scroll_D.Width - 2;
            Scroll_U.Top = P2.Top;
            Scroll_D.Top = P2.Bottom - Scroll_D.Height;
            LineLabel.Left = Scroll_U.Left + Scroll_U.Width / 2 - 1;
            LineLabel.Height = Scroll_D.Top - Scroll_U.Bottom + 4;
            LineLabel.Top = Scroll_U.Bottom + 2;
            Button btn_PO = btn_PrintOutCh;
            Button btn_PO1 = btn_PrintOutCh1;
            Button btn_POE = btn_PrintOutChE;
            Button btn_POE1 = btn_PrintOutChE1;
            btn_PO.Top = btn_PO1.Top = btn_POE.Top = btn_POE1.Top = lbl_TotalChecks.Top = lbl_TotalNoChecksUsed.Top = P2.Bottom;
        }
        /// <summary>
        /// Shows the empty-list label when the grid has no rows; otherwise shows the grid and
        /// recalculates its other-check value.
        /// </summary>
        private void NumberOfdgvRows()
        {
            if (dgv_AvailableCheck.Rows.Count == 0)
            {
                label6.Visible = true;
                dgv_AvailableCheck.Visible = false;
            }
            else
            {
                label6.Visible = false;
                dgv_AvailableCheck.Visible = true;
                dgv_Cal_OtherCheckValue();
            }
        }

        /// <summary>
        /// Stacks the visible CheckDetail rows from the top of P2 without gaps; hidden rows keep
        /// their old positions.
        /// </summary>
        private void OrderItems()
        {

            int hi = 0;
            for (int i = 0; i < P2.Controls.Count; i++)
            {
                if (P2.Controls[i].GetType().Name.ToString().EndsWith("CheckDetail") && P2.Controls[i].Visible)
                {
                    P2.Controls[i].Top = hi;
                    P2.Controls[i].Location = new System.Drawing.Point(0, P2.Controls[i].Location.Y);
                    hi += P2.Controls[i].Height;
                }
            }
        }
        /// <summary>
        /// Scrolling down adds a blank row when fewer rows than fit exist, or when the window
        /// already reaches the last row, so scrolling past the end grows the list. Example: N = 4,
        /// Count = 4, Min = 0, so 4 - 0 &lt;= 4 adds a row; Count 5 &gt; 4 then moves the window to
        /// rows 1..4.
        /// </summary>
        public void Scroll_D_Click(object sender, EventArgs e)
        {
            if (P2.Controls.Count < NumofP2Records || P2.Controls.Count - MinShowindex <= NumofP2Records)
            {
                CheckDetail num1 = new CheckDetail(this, txt_Totalcheck, P2, P3, null, Type, true, false)
                {
                    Width = P2.Width
                };
                P2.Controls.Add(num1);
                num1.UpdateTotal();
            }
            if (P2.Controls.Count > NumofP2Records)
            {
                MinShowindex++;
                if (MaxShowindex < P2.Controls.Count - 1)
                    MaxShowindex++;
            }
            // Only rows inside Min..Max stay visible; OrderItems then restacks them.
            for (int i = 0; i < P2.Controls.Count; i++)
            {
                if (i >= MinShowindex && i <= MaxShowindex)
                    P2.Controls[i].Visible = true;
                else
                    P2.Controls[i].Visible = false;
            }
            OrderItems();
        }

        /// <summary>
        /// Moves the window up one row without adding any. The lower bounds keep Min at or above 0
        /// and Max at or above N-1.
        /// </summary>
        private void Scroll_U_Click(object sender, EventArgs e)
        {
            if (MinShowindex > 0) MinShowindex--;
            if (MaxShowindex > NumofP2Records - 1) MaxShowindex--;
            for (int i = 0; i < P2.Controls.Count; i++)
            {
                if (i >= MinShowindex && i <= MaxShowindex)
                    P2.Controls[i].Visible = true;
                else
                    P2.Controls[i].Visible = false;
            }
            OrderItems();
        }

        /// <summary>
        /// A positive delta is a wheel-up turn.
        /// </summary>
        private void Panel1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
                Scroll_U_Click(null, null);
            else
                Scroll_D_Click(null, null);
        }
        /// <summary>
        /// Sends wheel messages to the control under the pointer instead of the focused one. LParam
        /// carries the screen position as two signed 16-bit halves, and the short casts keep
        /// negative coordinates on monitors left of or above the primary one. Returning true
        /// consumes the original message; false lets it pass unchanged.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_MOUSEWHEEL)
            {
                Point pos = new Point(unchecked((short)(m.LParam.ToInt64() & 0xffff)), unchecked((short)((m.LParam.ToInt64() >> 16) & 0xffff)));
                IntPtr hwnd = WindowFromPoint(pos);
                // Forwards only to another window that belongs to this application's WinForms
                // controls; otherwise the message goes on normally.
                if (hwnd != IntPtr.Zero && hwnd != m.HWnd && Control.FromHandle(hwnd) != null)
                {
                    SendMessage(hwnd, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Any edit marks the form unsaved, which FunBack passes to TabClose.
        /// </summary>
        private void txtBox1_TextChanged(object sender, EventArgs e)
        {
            notsaved = true;
        }

        /// <summary>
        /// Row index -1 is the header row; only header clicks reach the column-style handler.
        /// </summary>
        private void dgv_AvailableCheck_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1)
                ControlsStyle.DgvCellMouseDownClicked(e, dgv_AvailableCheck, "InOut", false);
        }

        /// <summary>
        /// Enter acts like Tab to move to the next field. The Add key, on a text box whose Tag is
        /// an integer, opens the calculator dialog and writes its result into the box when
        /// confirmed.
        /// </summary>
        private void txt_CashValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                return;
            }
            else
            {
                TextBox txt = null;
                if (sender is TextBox)
                    txt = (TextBox)sender;
                int ShowFrm = 0;
                if (e.KeyCode == Keys.Add && txt.Tag != null && int.TryParse(txt.Tag.ToString(), out ShowFrm))
                {
                    try
                    {
                        using (ITQAN_Cal.ITQAN_Cal f = new ITQAN_Cal.ITQAN_Cal(""))
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                txt.Text = f.accumulator.ToString();
                            }
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Disposing the images releases the files opened by Image.FromFile before the previews are
        /// hidden.
        /// </summary>
        private void ImageCheck_MouseLeave(object sender, EventArgs e)
        {
            if (ImageCheck.Image != null) ImageCheck.Image.Dispose();
            if (ImageCheck1.Image != null) ImageCheck1.Image.Dispose();
            ImageCheck.Image = null;
            ImageCheck.SendToBack();
            ImageCheck.Visible = false;
            ImageCheck1.Image = null;
            ImageCheck1.SendToBack();
            ImageCheck1.Visible = false;
        }

        /// <summary>
        /// Swaps the search label for the search box and focuses it; leaving the box swaps them
        /// back.
        /// </summary>
        private void L_SearchChk_Click(object sender, EventArgs e)
        {
            L_SearchChk.Visible = false;
            txt_SearchChk.Visible = true;
            txt_SearchChk.Focus();
        }

        private void txt_SearchChk_Leave(object sender, EventArgs e)
        {
            L_SearchChk.Visible = true;
            txt_SearchChk.Visible = false;
            txt_AccountString.Focus();
        }
        /// <summary>
        /// On Enter, filters the grid's DataTable view on every column from index 2 with LIKE
        /// '%text%' joined by OR. Single quotes are doubled for the filter syntax. A numeric input
        /// also matches that fixed column exactly, e.g. "250" puts "CONVERT(..) = 250 OR " in
        /// front. Errors, such as a DataSource that is not a DataTable, are swallowed.
        /// </summary>
        public void txt_SearchChk_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    // Clears the current cell before the filter changes which rows are shown.
                    dgv_AvailableCheck.CurrentCell = null;
                    string searchText = txt_SearchChk.Text;
                    string escaped = searchText.Replace("'", "''");
                    string rowFilter = "";
                    for (int cell = 2; cell < dgv_AvailableCheck.ColumnCount; cell++)
                    {
                        rowFilter += String.Format("[" + dgv_AvailableCheck.Columns[cell].Name + "] like '%{0}%'", escaped) + " OR ";
                    }
                    // Cutting 3 characters removes "OR " from the trailing " OR ", and Trim drops
                    // the space left behind.
                    if (rowFilter != "") rowFilter = rowFilter.Substring(0, rowFilter.Length - 3).Trim();
                    if (double.TryParse(searchText, out double valSearch))
                        rowFilter = String.Format("CONVERT([المبلغ], System.Double) = {0} OR ", valSearch) + rowFilter;
                    (dgv_AvailableCheck.DataSource as DataTable).DefaultView.RowFilter = rowFilter;

                }
            }
            catch { }
        }
    }
}
