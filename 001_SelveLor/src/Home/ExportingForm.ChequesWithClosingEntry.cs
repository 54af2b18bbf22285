/*
 * Imports cheques from the first worksheet of an Excel workbook and posts them as accounting
 * vouchers, one pair of entries for each group of rows that share a currency, a first account and
 * a second account. Excel is driven through Interop: a first pass reads and validates each row
 * into a `Check` and collects it in a dictionary of `Money` vouchers. A second pass runs only when
 * every row passed. It writes each voucher with two balancing detail lines, then a second entry
 * that moves the second account's side onto the user's default capital account. A `finally` block
 * always closes the workbook and ends the Excel process that was started for the import.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using SelveLor.Global;
using SelveLor.Classes;
using System.Data.OleDb;
using SelveLor.Classes.Database;
using Excel = Microsoft.Office.Interop.Excel;


namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {


        /// <summary>
        /// Runs the whole import when the button is clicked: open the workbook, validate and group
        /// all rows, and only then insert vouchers. A failing row stops the loop before any
        /// database write happens.
        /// </summary>
        private async void btn_ImportChecks_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Open Text File";
            openFileDialog.Filter = "XLSX files|*.xlsx";
            // The dialog starts in the application's SystemFiles/C-Files folder and lists only
            // .xlsx files.
            openFileDialog.InitialDirectory = Path.Combine(Application.StartupPath, @"SystemFiles/C-Files");
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {


                // WithEvent is set whenever a row fails validation and the loop breaks. It is
                // checked after the loop so that nothing is saved from a partly valid sheet.
                Excel.Application xlApp = null; Excel.Workbook xlWorkbook = null; Excel.Worksheet xlWorksheet = null; Excel.Range xlRange = null; bool WithEvent = false;
                string ChidString = "", ChDate = "", CheckStatus = "", ChCond = "", ChBank = "";
                object ChIdValue, ChVal, ChCurrBookValue; Classes.Money aMoney = new Classes.Money(); Currency aCurrency = new Currency();
                string cell1String;
                try
                {
                    xlApp = NewExcel();
                    xlWorkbook = xlApp.Workbooks.Open(openFileDialog.FileName);
                    xlWorksheet = xlWorkbook.Worksheets[1];
                    xlRange = xlWorksheet.UsedRange;
                }
                catch (Exception em)
                {
                    // If opening the workbook fails, only a status bar message is shown and the
                    // method returns before the progress dialog is created.
                    Style.ControlsStyle.StatusBarStyle(this.PP, "هناك مشكلة في فتح الملف", true, 20, 850, 60, 488, 2000);
                    return;

                }

                IntializeProgressBar("جارى استيراد الشيكات - ");
                // The row index is declared outside the try block so that the catch block can
                // report which row caused an exception.
                int i = 2;
                try
                {
                    // Rows are grouped under the key "currency|firstAccountId|secondAccountId".
                    // For example, currency X with accounts 12 and 40 gives "X|12|40", and every
                    // row with that key becomes one voucher.
                    Dictionary<String, Classes.Money> Bank = new Dictionary<string, Classes.Money>();
                    // Row 1 is treated as a header. Reading stops at the end of the used range or
                    // at a "#" in column 1 or column 4.
                    for (i = 2; i <= xlRange.Rows.Count; i++)
                    {
                        ChBank = ChDate = ChidString = ChCond = "";
                        ChIdValue = ChVal = null;
                        cell1String = ((Excel.Range)xlRange.Cells[i, 1]).Value2.ToString();
                        Classes.Accounts aAccount = Classes.Accounts.staticRetreiveAccount(cell1String, null);
                        if (cell1String == "#") { break; }
                        SetProgressValue(i, xlRange.Rows.Count, "جارى استيراد الشيكات - ");
                        // An empty AccountString means the lookup found no account. Accounts of
                        // type 2 end the whole method at once instead of just breaking the loop.
                        if (string.IsNullOrWhiteSpace(aAccount.AccountString))
                        {
                            EndProgressDialog(false, "تمت العملية بنجاح", "الحساب (" + cell1String + ") غير موجود");
                            WithEvent = true;
                            break;
                        }
                        else if (aAccount.AccountType == 2)
                        {
                            EndProgressDialog(false, "تمت العملية بنجاح", "الحساب (" + aAccount.AccountString + ") يجب أن يكون فرعي");
                            return;
                        }
                        // Column 8 holds the second account, which is validated the same way as
                        // column 1.
                        var cell8String = ((Excel.Range)xlRange.Cells[i, 8]).Value2.ToString();
                        Classes.Accounts aAccount2 = Classes.Accounts.staticRetreiveAccount(cell8String, null);
                        if (string.IsNullOrWhiteSpace(aAccount2.AccountString))
                        {
                            EndProgressDialog(false, "تمت العملية بنجاح", "الحساب (" + cell8String + ") غير موجود");
                            WithEvent = true;
                            break;
                        }
                        else if (aAccount2.AccountType == 2)
                        {
                            EndProgressDialog(false, "تمت العملية بنجاح", "الحساب (" + aAccount2.AccountString + ") يجب أن يكون فرعي");
                            return;
                        }
                        Check aCheck = new Check();

                        // The cheque number in column 2 is optional. If present, it must be stored
                        // by Excel as a number, which arrives as a Double.
                        if (((Excel.Range)xlRange.Cells[i, 2]).Value2 != null)
                        {
                            ChIdValue = ((Excel.Range)xlRange.Cells[i, 2]).Value2;
                            if (!ChIdValue.GetType().ToString().Contains("Double"))
                            {
                                WithEvent = true;
                                EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من خانة رقم الشيك");
                                break;
                            }
                            aCheck.ChID = ChIdValue.ToString();
                        }
                        // The bank name in column 3 is optional but must match an existing bank.
                        // Its id is stored on the cheque.
                        if (((Excel.Range)xlRange.Cells[i, 3]).Value2 != null)
                        {
                            Bank aBank = new Bank(); string ChBankString;
                            ChBankString = ((Excel.Range)xlRange.Cells[i, 3]).Value2.ToString();
                            aBank.RetrieveBank(ChBankString);
                            if (string.IsNullOrWhiteSpace(aBank.BankString)) { WithEvent = true; EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من اسم البنك سطر " + i.ToString()); break; };
                            aCheck.BankId = aBank.BankId;
                        }
                        if (((Excel.Range)xlRange.Cells[i, 4]).Value2 == null)
                        {
                            WithEvent = true;
                            EndProgressDialog(false, "تمت العملية بنجاح", "يرجى إدخال نوع السند");
                            break;
                        }
                        // The trimmed column 4 value decides the direction later: only the exact
                        // outgoing literal counts as Out, and any other value is In.
                        CheckStatus = ((Excel.Range)xlRange.Cells[i, 4]).Value2.ToString().Trim();
                        if (CheckStatus == "#") break;
                        if (((Excel.Range)xlRange.Cells[i, 5]).Value2 == null)
                        {
                            WithEvent = true;
                            EndProgressDialog(false, "تمت العملية بنجاح", "يرجى إدخال تاريخ الإستحقاق");
                            break;
                        }
                        ChDate = ((Excel.Range)xlRange.Cells[i, 5]).Value2.ToString();
                        if (ChDate.Equals("0")) { WithEvent = true; EndProgressDialog(false, "تمت العملية بنجاح", "يرجى إدخال تاريخ الإستحقاق"); break; }
                        // The due date may be text in dd/MM/yyyy form or an Excel serial number.
                        // Serial numbers are converted with FromOADate.
                        if (ChDate.Contains("/"))
                        {
                            aCheck.CheckDate = DateTime.ParseExact(ChDate, "dd/MM/yyyy", null);
                        }
                        else
                        {
                            double excelDateValue = double.Parse(ChDate);
                            aCheck.CheckDate = DateTime.FromOADate(excelDateValue);
                        }
                        if (((Excel.Range)xlRange.Cells[i, 7]).Value2 == null)
                        {
                            WithEvent = true;
                            EndProgressDialog(false, "تمت العملية بنجاح", "يرجى إدخال قيمة الشيك");
                            break;
                        }
                        ChVal = ((Excel.Range)xlRange.Cells[i, 7]).Value2;
                        if (!ChVal.GetType().ToString().Contains("Double"))
                        {
                            WithEvent = true;
                            EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من خانة قيمة الشيك سطر " + i.ToString());
                            break;
                        }

                        // Column 6 holds the currency name. When it is empty, the user's default
                        // currency name is used, or a fixed currency literal if no default is set
                        // (a value of "0" or blank).
                        ChCurrBookValue = ((Excel.Range)xlRange.Cells[i, 6]).Value2;
                        if (ChCurrBookValue == null)
                        {
                            if (UserParameter.CurrentUser.DefCurrency.Equals("0") || UserParameter.CurrentUser.DefCurrency.Trim().Equals(""))
                            {
                                ChCurrBookValue = "شيكل";
                            }
                            else
                            {
                                Currency c = new Currency();
                                c.retreiveCurrency(Convert.ToInt64(UserParameter.CurrentUser.DefCurrency), null);
                                ChCurrBookValue = c.CurrString;
                                c = null;
                            }
                            if (!ChCurrBookValue.GetType().ToString().Contains("String"))
                            {
                                WithEvent = true;
                                EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من خانة العملة " + i.ToString());
                                break;
                            }
                        }
                        // The group is created before the currency is checked. An unknown currency
                        // still sets WithEvent, so no group is ever written in that case.
                        if (!Bank.ContainsKey(ChCurrBookValue.ToString() + "|" + aAccount.AccountId + "|" + aAccount2.AccountId)) Bank.Add(ChCurrBookValue.ToString() + "|" + aAccount.AccountId + "|" + aAccount2.AccountId, new Classes.Money());
                        aCurrency = new Currency();
                        aCurrency.retreiveCurrencyByCurrString(ChCurrBookValue.ToString());
                        if (aCurrency.CurrId == 0)
                        {
                            WithEvent = true;
                            EndProgressDialog(false, "تمت العملية بنجاح", "العملة ( " + ChCurrBookValue.ToString() + " ) ليست موجودة سطر" + i.ToString());
                            break;
                        }
                        Bank[ChCurrBookValue.ToString() + "|" + aAccount.AccountId + "|" + aAccount2.AccountId].CurrId = (int)aCurrency.CurrId;
                        Bank[ChCurrBookValue.ToString() + "|" + aAccount.AccountId + "|" + aAccount2.AccountId].CurrVal = aCurrency.CurrVal;
                        // The stored value is converted by the currency rate. For example, 100 in
                        // a currency with CurrVal 3.5 gives a CheckValue of 350.
                        aCheck.CheckValue = (double)ChVal * aCurrency.CurrVal;

                        if (CheckStatus == "صادر") aCheck.Status = Global.Enums.CheckDetailStatus.Out.ToString(); else aCheck.Status = Global.Enums.CheckDetailStatus.In.ToString();
                        aCheck.CheckString = ChidString; aCheck.CheckBack = ChCond; aCheck.CheckNote = ChBank;
                        // A cheque whose second account is the user's default cheque-out box is
                        // marked as returned instead of getting a branch bank.
                        if (aAccount2.AccountId == UserParameter.CurrentUser.DefCheckOutBox) aCheck.Returned = "راجع"; else aCheck.BranchBank = ChBank;
                        Bank[ChCurrBookValue.ToString() + "|" + aAccount.AccountId + "|" + aAccount2.AccountId].CheckDetailList.Add(aCheck);
                    }
                    if (WithEvent) return;
                    // Second pass: each group becomes one voucher, reached only when no row
                    // failed.
                    var enumerator = Bank.GetEnumerator();
                    while (enumerator.MoveNext())
                    {

                        var item = enumerator.Current;
                        if (item.Value.CheckDetailList.Count == 0) { continue; }
                        MoneyDet aMoneyDetOut = new MoneyDet(); MoneyDet aMoneyDetIn = new MoneyDet();
                        // The voucher type comes from the first cheque in the group, because the
                        // key does not include the status. For Out, the first account takes the
                        // positive line and the second account the negative line; In reverses
                        // this.
                        if (item.Value.CheckDetailList[0].Status == "Out") { item.Value.MoneyString = "سند صرف"; item.Value.MoneyType = Global.Enums.MoneyType.MoneyOut.ToString(); aMoneyDetIn.theAccountId = item.Key.Split('|')[2]; aMoneyDetOut.theAccountId = item.Key.Split('|')[1]; }
                        else { item.Value.MoneyString = "سند قبض"; item.Value.MoneyType = Global.Enums.MoneyType.MoneyIn.ToString(); aMoneyDetOut.theAccountId = item.Key.Split('|')[2]; aMoneyDetIn.theAccountId = item.Key.Split('|')[1]; }
                        item.Value.MoneyUserId = UserParameter.CurrentUser.UserId;
                        // The project is the user's default project, or 1 when the default is "0".
                        if (!UserParameter.CurrentUser.DefProject.Equals("0")) item.Value.MoneyPrjId = long.Parse(UserParameter.CurrentUser.DefProject); else item.Value.MoneyPrjId = 1;
                        item.Value.MoneyNotes1 = ""; item.Value.MoneyNotes2 = "";
                        // Both detail lines carry the sum of the group's cheques, so the entry
                        // balances. For example, cheques of 350 and 150 give 500 negative on one
                        // line and 500 positive on the other.
                        aMoneyDetIn.MoneyPos = 0; aMoneyDetIn.MoneyNeg = item.Value.CheckDetailList.Sum(it => it.CheckValue);
                        aMoneyDetIn.Checks = 1; aMoneyDetIn.MoneyDetString = Global.Enums.MoneyDetailString.شيكات_تم_استيرادها.ToString(); aMoneyDetIn.MoneyDetType = Global.Enums.MoneyDetailType.Checks.ToString();
                        item.Value.MoneyDetailList.Add(aMoneyDetIn);
                        aMoneyDetOut.MoneyNeg = 0; aMoneyDetOut.MoneyPos = item.Value.CheckDetailList.Sum(it => it.CheckValue);
                        aMoneyDetOut.Checks = 1; aMoneyDetOut.MoneyDetString = Global.Enums.MoneyDetailString.شيكات_تم_استيرادها.ToString(); aMoneyDetOut.MoneyDetType = Global.Enums.MoneyDetailType.Checks.ToString();
                        item.Value.MoneyDetailList.Add(aMoneyDetOut);
                        // The cheque voucher is inserted through the shared MySQLClass.cmd1
                        // command into the money and moneydet tables.
                        item.Value.Insert(MySQLClass.cmd1, "money", "moneydet");
                        #region add capital expenses entry
                        // The second entry copies the voucher header and clones its detail lines.
                        // Checks is set to 0 so that these lines do not carry cheques.
                        Classes.Money aMoneycapexp = new Classes.Money();
                        aMoneycapexp.MoneyString = "بدل شيكات";
                        aMoneycapexp.MoneyType = Global.Enums.MoneyType.ByHand.ToString();
                        aMoneycapexp.MoneyDate = item.Value.MoneyDate;
                        aMoneycapexp.MoneyUserId = item.Value.MoneyUserId;
                        aMoneycapexp.MoneyPrjId = item.Value.MoneyPrjId;
                        aMoneycapexp.MoneyNotes1 = item.Value.MoneyNotes1;
                        aMoneycapexp.MoneyNotes2 = item.Value.MoneyNotes2;
                        aMoneycapexp.MoneyHand = item.Value.MoneyHand;
                        for (int iii = 0; iii < item.Value.MoneyDetailList.Count; iii++)
                        {
                            aMoneycapexp.MoneyDetailList.Add(new MoneyDet());
                            aMoneycapexp.MoneyDetailList[iii].clone(item.Value.MoneyDetailList[iii]);
                            aMoneycapexp.MoneyDetailList[iii].Checks = 0;
                        }
                        // In both directions, the line holding the second account (index 0 for
                        // Out, index 1 for In) has its account replaced by the user's default
                        // capital account.
                        if (item.Value.CheckDetailList[0].Status == "Out")
                            aMoneycapexp.MoneyDetailList[0].theAccountId = UserParameter.CurrentUser.DefCapitalAcc;
                        else
                            aMoneycapexp.MoneyDetailList[1].theAccountId = UserParameter.CurrentUser.DefCapitalAcc;
                        // Swapping the two accounts keeps the amounts on their lines but reverses
                        // each account's side. For Out with total S: the first voucher has the
                        // first account +S and the second account −S; this entry has the first
                        // account −S and the capital account +S. The first account nets to zero.
                        var a = aMoneycapexp.MoneyDetailList[0].theAccountId;
                        aMoneycapexp.MoneyDetailList[0].theAccountId = aMoneycapexp.MoneyDetailList[1].theAccountId;
                        aMoneycapexp.MoneyDetailList[1].theAccountId = a;
                        aMoneycapexp.Insert(MySQLClass.cmd1, "money", "moneydet");
                        #endregion
                    }
                    // Success is reported only after every group and its second entry have been
                    // inserted.
                    EndProgressDialog(true, "تم الحفظ بنجاح", "");
                }
                catch (Exception eam)
                {
                    // Any exception during reading or inserting ends the progress dialog with the
                    // current row number. Groups inserted before the exception stay written.
                    EndProgressDialog(false, "تمت العملية بنجاح", "بيانات ليست صحيحة سطر" + i.ToString());
                }
                finally
                {
                    // Close(0) closes the workbook without saving it. The Excel objects are then
                    // released in order: worksheet, workbook, application.
                    xlWorkbook.Close(0); xlApp.Quit();

                    releaseObject(xlWorksheet);

                    releaseObject(xlWorkbook);

                    releaseObject(xlApp);

                    // Kills the Excel process that NewExcel started above, so the Interop process
                    // does not stay alive after the COM objects are released.
                    var excelcurrent = StartedExcel();
                    if (excelcurrent != null && !excelcurrent.HasExited) excelcurrent.Kill();
                }


            }

        }
    }
}
