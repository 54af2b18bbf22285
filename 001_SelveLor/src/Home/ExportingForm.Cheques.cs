/*
 * Imports cheques from the first worksheet of an .xlsx file and books them as money vouchers,
 * either incoming or outgoing depending on DispOutPerson. The sheet gives a cheque account and its
 * parent account in row 2, then one cheque per row from row 4. Each row becomes a Check, with its
 * value converted by the currency rate and grouped by currency string. The cheque account is
 * inserted only after every row passes its checks. Then one Money voucher per currency is written
 * with two balancing detail lines. Excel runs through COM, and it is closed and its process killed
 * whatever the outcome.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static SelveLor.Global.Enums;
using System.Diagnostics;
using Excel = Microsoft.Office.Interop.Excel;

namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {
        /// <summary>
        /// DispOutPerson true marks each cheque Out, makes each voucher MoneyOut and credits the
        /// cheque account; false marks each cheque In, makes each voucher MoneyIn and debits the
        /// default cheque-in box account.
        /// </summary>
        private async void CheckImport(bool DispOutPerson = false)
        {
            #region import checks out with excel
            // Holds the raw currency cell, which Excel can return as a string or a double, so it
            // is typed object until it is checked.
            object CurrObj = null;

            OpenFileDialog myDialog = new OpenFileDialog()
            {
                Title = "Open Text File",
                Filter = "XLSX files|*.xlsx",
                InitialDirectory = Application.StartupPath + "SystemFiles/C-Files"
            };

            // Nothing happens if the dialog is cancelled; Excel is not started.
            if (myDialog.ShowDialog() == DialogResult.OK)
            {
                Excel.Application xlApp = null;
                Excel.Workbook xlWorkbook = null;
                Excel.Worksheet xlWorksheet = null;
                Excel.Range range = null;
                try
                {
                    // If opening fails, the method returns here before the progress bar or the
                    // finally block below, so a failed open does not run the Close/Quit cleanup.
                    xlApp = NewExcel();
                    xlWorkbook = xlApp.Workbooks.Open(myDialog.FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    xlWorksheet = (Excel.Worksheet)(xlWorkbook.Worksheets[1]);
                    range = xlWorksheet.UsedRange;
                }
                catch (Exception)
                {
                    // Shows an error in PP and leaves the method.
                    ControlsStyle.StatusBarStyle(PP, "هناك مشكلة في فتح الملف", true, 20, 850, 60, 488, 2000);
                    return;
                }

                // From here on, every exit path ends the progress bar through EndProgressDialog,
                // or through the catch below.
                IntializeProgressBar("جار استيراد ملف اكسل ...");

                bool theResult = false;

                bool insertAccount = false;

                // Reused for each row's due date when that date arrives as an Excel serial number.
                double dVal = 0;

                Classes.Money moneyObj = new Classes.Money();

                Currency currObj = new Currency();

                // Declared outside the try so the catch can report the row being read; cheque rows
                // begin at row 4, after the account rows.
                int r = 4;

                try
                {
                    // Cells are indexed relative to UsedRange's top-left cell, so these numbers
                    // match sheet rows and columns only when the used range starts at A1; cell
                    // (2,2) holds the parent account.
                    if (range.Cells[2, 2].Value2 == null)
                    {
                        theResult = true;
                        EndProgressDialog(false, "تمت العملية بنجاح", "يرجى إدخال حساب الأب");
                        return;
                    }

                    string theFatherAccountString = range.Cells[2, 2].Value2.ToString();
                    // Lookup failure is detected by an empty AccountString on the returned object
                    // rather than by a null.
                    Classes.Accounts theFatherAccount = Classes.Accounts.staticRetreiveAccount(theFatherAccountString);
                    if (string.IsNullOrWhiteSpace(theFatherAccount.AccountString))
                    {
                        EndProgressDialog(false, "تمت العملية بنجاح", "حساب الأب " + theFatherAccountString + " غير موجود");
                        return;
                    }
                    // Cheque accounts may only hang under a Main account.
                    if (theFatherAccount.AccountType != (int)AccountType.Main)
                    {
                        EndProgressDialog(false, "تمت العملية بنجاح", "حساب " + theFatherAccountString + " يجب أن يكون رئيسي");
                        return;
                    }

                    // Cell (2,1) is the cheque account itself; if it is empty, ToString throws and
                    // the outer catch reports the failure with r, which is still 4.
                    string theChAccount = range.Cells[2, 1].Value2.ToString();
                    Classes.Accounts theAccount = Classes.Accounts.staticRetreiveAccount(theChAccount);
                    // An unknown account is only prepared here as a new Minor account under the
                    // parent, with the next id that getNextIdOf gives for the parent. It is
                    // written at the insert after the loop, so a sheet that fails validation adds
                    // no account.
                    if (string.IsNullOrWhiteSpace(theAccount.AccountString))
                    {
                        insertAccount = true;
                        theAccount.AccountId = Classes.Accounts.getNextIdOf(theFatherAccount.AccountId);
                        theAccount.AccountString = theChAccount;
                        theAccount.ParentId = theFatherAccount.AccountId;
                        theAccount.ChRange = 1;
                        theAccount.AccountTitle = (int)Enums.AccountTitle.Checks;
                        theAccount.AccountType = (int)AccountType.Minor;
                    }
                    else
                    {
                        // An existing account must be a leaf, because vouchers are booked against
                        // it.
                        if (theAccount.AccountType == (int)AccountType.Main)
                        {
                            EndProgressDialog(false, "تمت العملية بنجاح", "حساب " + theAccount.AccountString + " يجب أن يكون فرعي");
                            return;
                        }
                    }

                    // Groups cheques by currency text so that each currency gets its own voucher.
                    Dictionary<String, Classes.Money> moneyDic = new Dictionary<String, Classes.Money>();

                    // Running total of converted cheque values per Currency instance, later used
                    // as each voucher's amount.
                    Dictionary<Currency, double> CheckCurrDictionary = new Dictionary<Currency, double>();

                    // A "#" in column 1 or 2 ends the import early without marking an error, so
                    // rows read so far are still booked.
                    for (; r <= range.Rows.Count; ++r)
                    {
                        string CheckRange = "";
                        string BankName = "";
                        string BranchName = "";
                        string OwnerName = "";
                        string Notes = "";
                        string duedate = "";

                        // Per-row values are reset so that a blank optional cell does not carry
                        // over the previous row's text.
                        dVal = 0;


                        Check checkObj = new Check();


                        //********************************Account No
                        if (range.Cells[r, 1].Value2 != null)
                        {
                            object checkAccNo = (range.Cells[r, 1] as Excel.Range).Value2;
                            if (checkAccNo.Equals("#"))
                                break;

                            // Excel returns numeric cells as double, so text in the owner-number
                            // column is rejected; theResult plus break stop the import with
                            // nothing saved.
                            if (!checkAccNo.GetType().ToString().Contains("Double"))
                            {
                                theResult = true;
                                EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من خانة رقم صاحب الشيك");
                                break;
                            }

                            checkObj.AccountOwnerNo = checkAccNo.ToString();
                        }

                        //********************************Check Range
                        if (range.Cells[r, 2].Value2 != null)
                        {
                            CheckRange = (range.Cells[r, 2] as Excel.Range).Value2.ToString();
                            if (CheckRange.Equals("#"))
                                break;
                        }

                        //********************************Cheque No
                        if (range.Cells[r, 3].Value2 != null)
                        {
                            object checkNoObject = (range.Cells[r, 3] as Excel.Range).Value2;
                            if (!checkNoObject.GetType().ToString().Contains("Double"))
                            {
                                theResult = true;
                                EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من خانة رقم الشيك");
                                break;
                            }
                            // A numeric cell arrives as a double, so 123456 becomes "123456" with
                            // no decimal part.
                            checkObj.ChID = checkNoObject.ToString();
                        }

                        //********************************Bank Name
                        if (range.Cells[r, 4].Value2 != null)
                        {
                            Bank VCBank = new Bank();
                            BankName = (range.Cells[r, 4] as Excel.Range).Value2.ToString();
                            // The bank must already exist by name; an empty BankString after the
                            // lookup means it was not found, and the row number is shown.
                            VCBank.RetrieveBank(BankName);

                            if (string.IsNullOrWhiteSpace(VCBank.BankString))
                            {
                                theResult = true;
                                EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من اسم البنك سطر " + r.ToString());
                                break;
                            }

                            checkObj.BankId = VCBank.BankId;
                        }

                        //********************************Bank Branch
                        if (range.Cells[r, 5].Value2 != null)
                            BranchName = (range.Cells[r, 5] as Excel.Range).Value2.ToString();

                        //********************************Owner Name
                        if (range.Cells[r, 6].Value2 != null)
                            OwnerName = (range.Cells[r, 6] as Excel.Range).Value2.ToString();

                        //********************************Check Notes
                        if (range.Cells[r, 7].Value2 != null)
                            Notes = (range.Cells[r, 7] as Excel.Range).Value2.ToString();

                        //********************************Due Date Date
                        if ((range.Cells[r, 8] as Excel.Range).Value2 == null)
                        {
                            theResult = true;
                            EndProgressDialog(false, "تمت العملية بنجاح", "يرجى إدخال تاريخ الإستحقاق");
                            break;
                        }
                        duedate = (range.Cells[r, 8] as Excel.Range).Value2.ToString();
                        if (duedate.Equals("0"))
                        {
                            theResult = true;
                            EndProgressDialog(false, "تمت العملية بنجاح", "يرجى إدخال تاريخ الإستحقاق");
                            break;
                        }

                        // Text with slashes must be exactly day/month/year; any other value is
                        // treated as an Excel serial date number and converted with FromOADate.
                        if (duedate.Contains("/"))
                        {
                            checkObj.CheckDate = DateTime.ParseExact(duedate, "dd/MM/yyyy", null);
                        }
                        else
                        {
                            dVal = System.Double.Parse(duedate);

                            checkObj.CheckDate = DateTime.FromOADate(dVal);
                        }

                        //********************************Check Value
                        if ((range.Cells[r, 9] as Excel.Range).Value2 == null)
                        {
                            theResult = true;
                            EndProgressDialog(false, "تمت العملية بنجاح", "يرجى إدخال قيمة الشيك");
                            break;
                        }

                        object chValue = (range.Cells[r, 9] as Excel.Range).Value2;
                        // The amount must be numeric, because it is multiplied by the currency
                        // rate below.
                        if (!chValue.GetType().ToString().Contains("Double"))
                        {
                            //*************************************** Amount not correct
                            theResult = true;
                            EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من خانة قيمة الشيك سطر " + r.ToString());
                            break;
                        }

                        CurrObj = (range.Cells[r, 10] as Excel.Range).Value2;

                        // An empty currency cell takes the user's default currency. If no default
                        // is set ("0" or blank), a fixed currency name is used, and the same name
                        // is used again in the voucher fallback below.
                        if (CurrObj == null)
                        {
                            if (UserParameter.CurrentUser.DefCurrency.Equals("0") || UserParameter.CurrentUser.DefCurrency.Trim().Equals(""))
                            {
                                CurrObj = "شيكل";
                            }
                            else
                            {
                                var currency = new Currency();
                                currency.retreiveCurrency(long.Parse(UserParameter.CurrentUser.DefCurrency));
                                CurrObj = currency.CurrString;
                                currency = null;
                            }

                            if (!CurrObj.GetType().ToString().Contains("String"))
                            {
                                theResult = true;
                                EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من خانة العملة " + r.ToString());
                                break;
                            }
                        }

                        // The voucher bucket is created before the currency is checked; if the
                        // check fails, theResult makes the method return, so the bucket is never
                        // saved.
                        if (!moneyDic.ContainsKey(CurrObj.ToString()))
                            moneyDic.Add(CurrObj.ToString(), new Classes.Money());


                        currObj = new Currency();
                        currObj.retreiveCurrencyByCurrString(CurrObj.ToString());

                        // CurrId 0 after lookup by name means the currency does not exist.
                        if (currObj.CurrId == 0)
                        {
                            theResult = true;
                            EndProgressDialog(false, "تمت العملية بنجاح", "العملة ( " + CurrObj.ToString() + " ) ليست موجودة سطر" + r.ToString());
                            break;
                        }

                        // Reuses the Currency instance already stored as a key, so totals for one
                        // currency build up under a single entry; for example, two rows of 100 and
                        // 50 at rate 1 leave that entry at 150.
                        Currency theCurr = CheckCurrDictionary.Keys.FirstOrDefault(x => x.CurrString == CurrObj.ToString());
                        if (theCurr == null)
                            CheckCurrDictionary.Add(currObj, 0);
                        else
                            currObj = theCurr;

                        // Stored value is the sheet amount times the rate; 100 at CurrVal 3.5 is
                        // stored as 350.
                        checkObj.CheckValue = System.Convert.ToDouble(chValue) * currObj.CurrVal;

                        CheckCurrDictionary[currObj] += checkObj.CheckValue;

                        if (DispOutPerson)
                            checkObj.Status = CheckDetailStatus.Out.ToString();
                        else
                            checkObj.Status = CheckDetailStatus.In.ToString();

                        // Column 2 becomes CheckString, column 6 becomes CheckBack, column 7
                        // becomes CheckNote and column 5 becomes BranchBank.
                        checkObj.CheckString = CheckRange;

                        checkObj.CheckBack = OwnerName;

                        checkObj.CheckNote = Notes;

                        checkObj.BranchBank = BranchName;

                        moneyDic[CurrObj.ToString()].CheckDetailList.Add(checkObj);
                    }

                    // Any row error set theResult and broke the loop, so this return skips the
                    // account insert and all vouchers, and the whole sheet is rejected.
                    if (theResult)
                        return;

                    if (insertAccount)
                    {
                        theAccount.insert();
                    }

                    MoneyDet moneyDetObj = null;
                    MoneyDet moneyDetObj2 = null;
                    // One Money voucher is written per currency key, each with exactly two detail
                    // lines.
                    foreach (var item in moneyDic)
                    {
                        moneyDetObj = new MoneyDet();
                        moneyDetObj2 = new MoneyDet();

                        // For outgoing cheques the cheque account takes the positive line and the
                        // user's BankAcc takes the negative line; for incoming cheques
                        // DefCheckInBox takes the positive line and the cheque account takes the
                        // negative line.
                        if (DispOutPerson)
                        {
                            item.Value.MoneyString = "سند صرف";
                            item.Value.MoneyType = MoneyType.MoneyOut.ToString();

                            moneyDetObj2.theAccountId = UserParameter.CurrentUser.BankAcc;
                            moneyDetObj.theAccountId = theAccount.AccountId;
                        }
                        else
                        {
                            item.Value.MoneyString = "سند قبض";
                            item.Value.MoneyType = MoneyType.MoneyIn.ToString();

                            moneyDetObj.theAccountId = UserParameter.CurrentUser.DefCheckInBox;
                            moneyDetObj2.theAccountId = theAccount.AccountId;
                        }
                        item.Value.MoneyUserId = UserParameter.CurrentUser.UserId;

                        // Matches the voucher's currency text to the Currency key collected during
                        // the row loop, so the voucher carries that currency's id and rate.
                        var currentCurrency = CheckCurrDictionary.Keys.FirstOrDefault(y => y.CurrString == item.Key.ToString());
                        if (currentCurrency != null)
                        {
                            item.Value.CurrId = Convert.ToInt32(currentCurrency.CurrId);
                            item.Value.CurrVal = currentCurrency.CurrVal;
                        }
                        else
                        {
                            if (UserParameter.CurrentUser.DefCurrency.Equals("0") || UserParameter.CurrentUser.DefCurrency.Trim().Equals(""))
                            {
                                currentCurrency = new Currency();
                                currentCurrency.CurrVal = 1;
                                currentCurrency.CurrId = 1;
                                currentCurrency.CurrString = "شيكل";
                                currentCurrency.CurrStr = "NIS";

                                item.Value.CurrId = 1;
                                item.Value.CurrVal = 1;
                            }
                            else
                            {
                                currentCurrency = new Currency();
                                currentCurrency.retreiveCurrency(long.Parse(UserParameter.CurrentUser.DefCurrency));
                                item.Value.CurrId = (int)currentCurrency.CurrId;
                                item.Value.CurrVal = currObj.CurrVal;
                            }
                        }


                        // Voucher project is the user's default project, or 1 when none is set
                        // ("0").
                        if (!UserParameter.CurrentUser.DefProject.Equals("0"))
                            item.Value.MoneyPrjId = long.Parse(UserParameter.CurrentUser.DefProject);
                        else
                            item.Value.MoneyPrjId = 1;

                        item.Value.MoneyNotes1 = "";
                        item.Value.MoneyNotes2 = "";


                        moneyDetObj.MoneyNeg = 0;
                        // CheckCurrDictionary[currentCurrency] needs the very instance used as the
                        // key. The fallback branch builds a new Currency, so the total is then
                        // summed from this voucher's cheques.
                        moneyDetObj.MoneyPos = CheckCurrDictionary.ContainsKey(currentCurrency) ? CheckCurrDictionary[currentCurrency] : item.Value.CheckDetailList.Sum(c => c.CheckValue);
                        // Both lines are flagged as cheque entries.
                        moneyDetObj.Checks = 1;
                        moneyDetObj.MoneyDetString = MoneyDetailString.شيكات_تم_استيرادها.ToString();
                        moneyDetObj.MoneyDetType = MoneyDetailType.Checks.ToString();

                        item.Value.MoneyDetailList.Add(moneyDetObj);


                        moneyDetObj2.MoneyPos = 0;
                        // The second line mirrors the first so the voucher balances: a total of
                        // 150 gives MoneyPos 150 on one line and MoneyNeg 150 on the other.
                        moneyDetObj2.MoneyNeg = moneyDetObj.MoneyPos;
                        moneyDetObj2.Checks = 1;
                        moneyDetObj2.MoneyDetString = MoneyDetailString.شيكات_تم_استيرادها.ToString();
                        moneyDetObj2.MoneyDetType = MoneyDetailType.Checks.ToString();

                        item.Value.MoneyDetailList.Add(moneyDetObj2);

                        // Each currency's voucher is inserted on its own through MySQLClass.cmd1;
                        // an exception here ends the loop and goes to the catch, while vouchers
                        // already inserted stay written.
                        item.Value.Insert(MySQLClass.cmd1, "money", "moneydet");

                        currentCurrency = null;

                    }

                    if (DispOutPerson)
                        EndProgressDialog(true, "تم استيراد الشيكات الصادرة بنجاح", "");
                    else
                        EndProgressDialog(true, "تم استيراد الشيكات الواردة بنجاح", "");

                    theFatherAccountString = null;
                    theFatherAccount = null;
                    theChAccount = null;
                    theAccount = null;
                    moneyDic = null;
                    CheckCurrDictionary = null;
                    moneyDetObj = null;
                    moneyDetObj2 = null;
                }
                catch (Exception)
                {
                    // Catches any parse or database error. If the loop finished before the error,
                    // r is one past the last used row, so the row shown may not be where the error
                    // came from.
                    EndProgressDialog(false, "تمت العملية بنجاح", "بيانات ليست صحيحة سطر" + r.ToString());
                }
                finally
                {
                    // Close(0) closes the workbook without saving changes to the imported file.
                    xlWorkbook.Close(0);

                    xlApp.Quit();

                    // COM references are released from worksheet to application, inner objects
                    // first, before the process is checked.
                    releaseObject(xlWorksheet);
                    releaseObject(xlWorkbook);
                    releaseObject(xlApp);

                    // The EXCEL process that NewExcel started here is killed.
                    var process = StartedExcel();
                    // The HasExited check avoids calling Kill on a process that has already ended
                    // after Quit.
                    if (process != null && !process.HasExited)
                        process.Kill();
                    process = null;
                }
            }
            #endregion

        }
    }
}
