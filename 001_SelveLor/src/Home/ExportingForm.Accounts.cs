/*
 * Imports a chart of accounts and its opening balances from the first worksheet of an .xlsx file
 * chosen by the user, reading cells through Excel interop. Each data row is checked against its
 * parent account and inserted as either a group account or a leaf account, and new account types
 * are created as needed. Each nonzero leaf balance becomes a detail line of one opening-balance
 * money record. Errors are collected across the whole sheet instead of stopping at the first one.
 * If any row fails, every account and type this run created is deleted and the errors are written
 * to a text file; otherwise the money record is saved with a capital-account line that balances
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using Excel = Microsoft.Office.Interop.Excel;
using System.Diagnostics;

namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {

        /// <summary>
        /// Both column layouts share one import pass; isarabi only changes which sheet columns are
        /// read. The rollback lists, the error text and the isFaild flag are all local, so each
        /// call starts clean.
        /// </summary>
        async Task asyncImptAcc(bool isarabi)
        {
            // One-based column numbers for the default layout, as Excel Range.Cells expects. A
            // value of -1 means the layout has no such column, and every read of that column is
            // guarded by a >= 0 check.
            int aEmp = 1;
            int xName = 2;

            int xDirectId = 3;
            int xBalance = 4;
            int xBalance2 = 5;
            int xPos = 6;
            int xType = 7;
            int xTel = 8;
            // Every problem found appends one line here. At the end the whole text goes to the
            // error file, so the user sees all failures at once.
            string errStr = "";
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "Open Text File";
            fileDialog.Filter = "XLSX files|*.xlsx";
            // Opens in the SystemFiles/C-Files folder under the executable. Cancelling the dialog
            // skips the whole method, so no progress window is opened.
            fileDialog.InitialDirectory = Application.StartupPath + @"/SystemFiles/" + @"C-Files";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                this.IntializeProgressBar("جار استيراد الحسابات ...");



                // These are declared outside the try so that the finally block further down can
                // close and release them.
                Microsoft.Office.Interop.Excel.Application m_objExcel = null;
                Microsoft.Office.Interop.Excel.Workbook m_objBook = null;
                Microsoft.Office.Interop.Excel.Worksheet m_objWorksheet = null;
                Microsoft.Office.Interop.Excel.Range m_objRange = null;

                try
                {
                    // NewExcel starts the Excel instance. StartedExcel in the finally block takes
                    // the matching process and kills it if it is still running.
                    m_objExcel = NewExcel();
                    m_objBook = m_objExcel.Workbooks.Open(fileDialog.FileName);
                    // Only the first worksheet is read. UsedRange limits the row loop to rows that
                    // actually hold data.
                    m_objWorksheet = (Excel.Worksheet)m_objBook.Worksheets[1];
                    m_objRange = m_objWorksheet.UsedRange;
                }
                catch (Exception ex)
                {
                    // If the file cannot be opened, a status-bar message is shown and the method
                    // returns before any account is written, so there is nothing to roll back.
                    SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "هناك مشكلة في فتح الملف", true, 20, 850, 60, 488, 2000, false, null, true);
                    return;
                }

                try
                {
                    // The alternate layout reads the account name from column 2, the parent from
                    // column 21, the debit from column 18, the credit from column 17 and the phone
                    // from column 26. It has no type, sequence-length or group/leaf column, so
                    // every row is treated as a leaf of type "فرعي".
                    if (isarabi)
                    {
                        aEmp = 2;
                        xName = -1;
                        xDirectId = 21;
                        xBalance = 18;
                        xBalance2 = 17;
                        xPos = -1;
                        xType = -1;
                        xTel = 26;
                    }
                }
                catch (Exception ex)
                {
                    EndProgressDialog(false, "تمت العملية بنجاح", "هناك مشكلة في فتح الملف");
                    return;
                }




                // r_ange and negRange hold the totals of the positive and negative balance
                // columns. Their difference decides the capital balancing line after the loop.
                bool isFaild = false;
                string accStr = ""; string isMainStr = ""; double r_ange = 0; double negRange = 0; string AccDirectAccId = ""; string prevAccId = ""; string xAccId = ""; string accDef = "";

                // The parent id in the first data row is checked before the loop starts. It must
                // name an existing account of type 2, which is how group accounts are typed when
                // they are inserted below.
                AccDirectAccId = Convert.ToString((object)(m_objRange.Cells[2, xDirectId] as Excel.Range).Value2);
                Classes.Accounts newAcc = new Classes.Accounts();
                newAcc.retreiveAccount(AccDirectAccId, "", null);
                xAccId = newAcc.AccountId;
                prevAccId = xAccId;



                // These checks only set isFaild and record the error. The loop still runs, so
                // errors in later rows are reported in the same pass.
                if (string.IsNullOrWhiteSpace(xAccId))
                {
                    isFaild = true;
                    errStr += string.Format("الحساب الأب {0} غير موجود", AccDirectAccId) + Environment.NewLine;
                }
                if (newAcc.AccountType != 2)
                {
                    isFaild = true;
                    errStr += string.Format("الحساب {0} يجب أن يكون رئيسي", AccDirectAccId) + Environment.NewLine;
                }





                SelveLor.Classes.Money money = new SelveLor.Classes.Money();
                MoneyDet mdet = new MoneyDet();

                // One Accounts instance is reused for every row. Fields such as Tel1 and AccountId
                // are reset on each row, because values from the previous row would otherwise
                // carry over.
                Classes.Accounts accc = new Classes.Accounts();
                // Ids inserted during this run: leaf accounts, group accounts and account types.
                // They are kept separately so a failure can delete them in reverse order.
                List<string> createdListAccs = new List<string>();
                List<string> createdListAccs1 = new List<string>();
                
                List<int> createdListAccsType = new List<int>();
                // The defaults that rows name are set only once the whole file is taken, so a
                // rollback leaves no default naming a deleted account.
                List<Action> setDefaults = new List<Action>();

                // Maps an account-type name to its id. New types created during the loop are added
                // to it, so later rows with the same name reuse the first row's type instead of
                // inserting it again.
                var dicAccType = SelveLor.Classes.AccountTypes.AllAccountTypeKeyValue();



                try
                {
                    // The opening-balance record is built in memory and written once at the end,
                    // only if no row failed.
                    money.MoneyDetailList.Clear();



                    // Row 1 is the header row. The loop reads through the last used row unless an
                    // account cell holding "#" ends it earlier.
                    for (int i = 2; i <= m_objRange.Rows.Count; i++)
                    {

                        // A row with a blank account name, a blank type cell (when that column
                        // exists) or a blank parent id is skipped silently and adds no error line.
                        if ((m_objRange.Cells[i, aEmp] as Excel.Range).Value2 == null || (xName >= 0 && (m_objRange.Cells[i, xName] as Excel.Range).Value2 == null) || (m_objRange.Cells[i, xDirectId] as Excel.Range).Value2 == null)
                        {
                            continue;
                        }





                        SetProgressValue(i, m_objRange.Rows.Count, string.Format("جار الاستيراد #{0} - ", i));



                        accStr = (m_objRange.Cells[i, aEmp] as Excel.Range).Value2.ToString();

                        // Without a type column every row gets "فرعي", so it always takes the
                        // leaf-account branch below.
                        isMainStr = (xName < 0) ? "فرعي" : (m_objRange.Cells[i, xName] as Excel.Range).Value2.ToString();

                        accc.Tel1 = "";

                        // "#" in the account column is the end marker. Several checks below peek
                        // at row i+1 for this marker to see whether the current row is the last
                        // one.
                        if (accStr.Equals("#"))
                        {
                            break;
                        }





                        // Each row names its own parent, so parents may differ from row to row.
                        // The child id is the next free id under that parent.
                        AccDirectAccId = (m_objRange.Cells[i, xDirectId] as Excel.Range).Value2.ToString();
                        newAcc = Classes.Accounts.staticRetreiveAccount(AccDirectAccId, null);
                        accc.AccountId = Classes.Accounts.getNextIdOf(newAcc.AccountId);

                        if (string.IsNullOrWhiteSpace(newAcc.AccountString))
                        {
                            isFaild = true;
                            errStr += "سطر" + i.ToString() + " الحساب الأب " + AccDirectAccId + " غير موجود" + Environment.NewLine;
                        }
                        // The child id must fit in the parent's ChRange digits appended to the
                        // parent id. Example: parent 12 with ChRange 3 allows ids up to
                        // 12*1000+1000-1 = 12999, so 13000 means the parent's sequence range is
                        // used up.
                        if (long.Parse(accc.AccountId) > long.Parse(newAcc.AccountId) * Math.Pow(10, newAcc.ChRange) + Math.Pow(10, newAcc.ChRange) - 1)
                        {
                            isFaild = true;
                            errStr += "سطر" + i.ToString() + " تسلسل حساب " + AccDirectAccId + " قصير" + Environment.NewLine;
                        }



                        accc.AccountString = accStr;




                        // "رئيسي" marks a group account. An existing group of that name is reused,
                        // and a group cannot be the last row before the "#" marker because it
                        // would have no children.
                        if (isMainStr.Equals("رئيسي"))
                        {
                            bool isExist = false;
                            if (SelveLor.Classes.Accounts.CheckExist(accc.AccountString))
                            {
                                isExist = true;
                                
                                // When the name already exists and is the last row, an existing
                                // group account is rejected. The account is then reloaded, so
                                // later rows use its stored fields.
                                if ((m_objRange.Cells[i + 1, aEmp] as Excel.Range).Value2.ToString().Equals("#"))
                                {
                                    if (SelveLor.Classes.Accounts.staticRetreiveAccount(accc.AccountString, null).AccountType == 2)
                                    {
                                        isFaild = true;
                                        errStr += "سطر" + i.ToString() + " الحساب " + accc.AccountString + " يجب أن يكون فرعي" + Environment.NewLine;
                                    }
                                }


                                accc = SelveLor.Classes.Accounts.staticRetreiveAccount(accc.AccountString, null);

                            }

                            if ((m_objRange.Cells[i + 1, aEmp] as Excel.Range).Value2.ToString().Equals("#"))
                            {
                                isFaild = true;
                                errStr += "سطر" + i.ToString() + " الحساب " + accc.AccountString + " يجب أن يكون فرعي" + Environment.NewLine;
                            }

                            // A group needs a sequence length in the position column, because its
                            // ChRange sets how many digits its children's ids can use.
                            if (xPos >= 0 && (m_objRange.Cells[i, xPos] as Excel.Range).Value2 == null)
                            {
                                isFaild = true;
                                errStr += "سطر" + i.ToString() + " أدخل رقم التسلسل للحساب " + accc.AccountString + Environment.NewLine;
                            }

                            // A number in the type column, or text ending in "*", sets the order
                            // number of the account type named by this row's group/leaf value. The
                            // "*" suffix also sets isEmp to "Y". Example: "4*" stores order 4 with
                            // isEmp "Y".
                            object accTDef = (xType >= 0) ? (m_objRange.Cells[i, xType] as Excel.Range).Value2 : null;
                            if (accTDef != null)
                            {   
                                if (accTDef.GetType().ToString().Contains("Double") || accTDef.ToString().EndsWith("*"))
                                {

                                    SelveLor.Classes.AccountTypes nAcT = new AccountTypes();
                                    nAcT.retreiveByName(isMainStr);
                                    if (accTDef.ToString().EndsWith("*"))
                                    {
                                        accTDef = double.Parse(accTDef.ToString().Substring(0, accTDef.ToString().Length - 1));
                                        nAcT.isEmp = "Y";
                                    }
                                    nAcT.OrderNum = Convert.ToInt32(accTDef);
                                    nAcT.update();
                                    nAcT = null;
                                }
                            }
                            // Only new groups are inserted and recorded for rollback. A group that
                            // already exists is left unchanged apart from the type-order update
                            // above.
                            if (!isExist)
                            {
                                accc.AccountType = 2;
                                accc.ParentId = newAcc.AccountId;
                                // Without a position column the group gets a three-digit child
                                // range.
                                accc.ChRange = ((xPos < 0) ? 3 : (int)(m_objRange.Cells[i, xPos] as Excel.Range).Value2);
                                accc.AccountTitle = 3;
                                    accc.insert();

                                    createdListAccs1.Add(accc.AccountId);

                            }
                        }
                        else
                        {

                            // For a leaf row the group/leaf cell holds the account-type name. An
                            // unknown name creates a type whose default parent is this row's
                            // parent, and its id is kept for rollback.
                            if (!dicAccType.ContainsKey(isMainStr))
                            {
                                SelveLor.Classes.AccountTypes acT = new AccountTypes();
                                acT.AccountTypeString = isMainStr;
                                acT.DefParent = newAcc.AccountId;
                                acT.insert();

                                createdListAccsType.Add(acT.AccountTypeId);


                                dicAccType.Add(isMainStr, acT.AccountTypeId);

                                acT = null;
                            }

                            accc.AccountType = dicAccType[isMainStr];




                            // A leaf name that already exists is accepted only on the last row
                            // before "#". Such a row is skipped with no insert and no balance, and
                            // an error is added only if the stored account is a group.
                            if (SelveLor.Classes.Accounts.CheckExist(accc.AccountString))
                            {
                                if ((m_objRange.Cells[i + 1, aEmp] as Excel.Range).Value2.ToString().Equals("#"))
                                {
                                    accc = SelveLor.Classes.Accounts.staticRetreiveAccount(accc.AccountString, null);
                                    if (accc.AccountType == 2)
                                    {
                                        isFaild = true;
                                        errStr += "سطر" + i.ToString() + " الحساب " + accc.AccountString + " يجب أن يكون فرعي" + Environment.NewLine;
                                    }
                                    continue;
                                }
                                // Otherwise a duplicate name is an error. The row still goes on to
                                // the insert below, and that account is then removed by the
                                // rollback that isFaild triggers.
                                isFaild = true;
                                errStr += "سطر" + i.ToString() + " الحساب " + accc.AccountString + " موجود سابقاً" + Environment.NewLine;

                            }




                            // The phone column is read in both layouts, since xTel is never
                            // negative.
                            object dTelDef = (m_objRange.Cells[i, xTel] as Excel.Range).Value2;
                            if (dTelDef != null)
                            {
                                accc.Tel1 = dTelDef.ToString();
                            }

                            // Leaf accounts get ChRange 1 and title 3 and are recorded right after
                            // insert, so the rollback can remove them.
                            accc.ParentId = newAcc.AccountId;
                            accc.ChRange = 1;

                            accc.AccountTitle = 3;
                                accc.insert();

                                createdListAccs.Add(accc.AccountId);

                            // Numeric or "*" values in the type column adjust the type's order, as
                            // for groups. Any other text names a default role that this account
                            // should fill.
                            object transType = (xType < 0) ? null : (m_objRange.Cells[i, xType] as Excel.Range).Value2;
                            if (transType != null)
                            {
                                if (transType.GetType().ToString().Contains("Double") || transType.ToString().EndsWith("*"))
                                {
                                    SelveLor.Classes.AccountTypes nAcT = new AccountTypes();
                                    nAcT.retreiveByName(isMainStr);
                                    if (transType.ToString().EndsWith("*"))
                                    {
                                        transType = double.Parse(transType.ToString().Substring(0, transType.ToString().Length - 1));
                                        nAcT.isEmp = "Y";
                                    }
                                    nAcT.OrderNum = Convert.ToInt32(transType);
                                    nAcT.update();
                                    nAcT = null;
                                }
                                else
                                {
                                    accDef = transType.ToString();
                                    // The id is copied into a local because accc is reused and its
                                    // AccountId changes on later rows. A lambda that captured accc
                                    // itself would assign the last row's id to every default.
                                    string defAccId = accc.AccountId;

                                    // The keyword tests run in this order and the first match
                                    // wins. Each matching role is queued, not applied, so a failed
                                    // import never points a user default, store, discount or tax
                                    // setting at an account the rollback deletes.
                                    if (accDef.Contains("مال"))
                                        setDefaults.Add(() => SelveLor.Global.UserParameter.CurrentUser.DefCapitalAcc = defAccId);
                                    else if (accDef.Contains("فرق"))
                                        setDefaults.Add(() => SelveLor.Global.UserParameter.CurrentUser.DefMExchAcc = defAccId);
                                    else if (accDef.Contains("نقدي"))
                                        setDefaults.Add(() => SelveLor.Global.UserParameter.CurrentUser.DefMoneyBox = defAccId);
                                    else if (accDef.Contains("بنك") || accDef.Contains("صادر"))
                                        setDefaults.Add(() => SelveLor.Global.UserParameter.CurrentUser.BankAcc = defAccId);
                                    else if (accDef.Contains("إيراد") || accDef.Contains("ايراد"))
                                        setDefaults.Add(() => SelveLor.Global.UserParameter.CurrentUser.DefSellBox = defAccId);
                                    else if (accDef.Contains("شيكات"))
                                    {
                                        // Under the cheques keyword a role is queued only when the
                                        // in or returned qualifier is also present. Otherwise
                                        // nothing is set.
                                        if (accDef.Contains("وارد"))
                                            setDefaults.Add(() => SelveLor.Global.UserParameter.CurrentUser.DefCheckInBox = defAccId);
                                        else if (accDef.Contains("مرتجع"))
                                            setDefaults.Add(() => SelveLor.Global.UserParameter.CurrentUser.DefCheckOutBox = defAccId);
                                    }
                                    else if (accDef.Contains("خصم") || accDef.Contains("خصومات"))
                                    {
                                        // A label with only "خصومات" does not contain "خصم", so it
                                        // skips the update of all discounts but can still set the
                                        // in or out discount account.
                                        if(accDef.Contains("خصم"))
                                            setDefaults.Add(() => SelveLor.Classes.Discounts.updateAll(defAccId));


                                        if (accDef.Contains("مقبوض"))
                                            setDefaults.Add(() => SelveLor.Global.UserParameter.CurrentUser.DefDiscountInBox = defAccId);
                                        else if (accDef.Contains("مصروف"))
                                            setDefaults.Add(() => SelveLor.Global.UserParameter.CurrentUser.DefDiscountOutBox = defAccId);

                                    }
                                    else if (accDef.Contains("مصروف"))
                                        setDefaults.Add(() => SelveLor.Global.UserParameter.CurrentUser.DefBuyBox = defAccId);

                                    else if (accDef.Contains("مخزن"))
                                    {
                                        // GlobalVars.FIFO24 chooses which store default field
                                        // receives the account.
                                        if (GlobalVars.FIFO24)
                                            setDefaults.Add(() => SelveLor.Classes.Stores.UpdateFDefAccount(defAccId));
                                        else
                                            setDefaults.Add(() => SelveLor.Classes.Stores.UpdateDefAccount(defAccId));
                                    }
                                    else if(accDef.Contains("مشتريات"))
                                    {
                                        setDefaults.Add(() => SelveLor.Classes.Stores.UpdateBuyAcc(defAccId));
                                    }
                                    else if (accDef.Contains("مبيعات"))
                                    {
                                        setDefaults.Add(() => SelveLor.Classes.Stores.UpdateSellAcc(defAccId));
                                    }
                                    else if (accDef.Contains("مردود بيع"))
                                    {
                                        setDefaults.Add(() => SelveLor.Classes.Stores.UpdateRSellAcc(defAccId));
                                    }
                                    else if (accDef.Contains("مردود شراء"))
                                    {
                                        setDefaults.Add(() => SelveLor.Classes.Stores.UpdateRBuyAcc(defAccId));
                                    }
                                    else if (accDef.Contains("ضريب"))
                                    {
                                            setDefaults.Add(() => SelveLor.Classes.Taxes.updateAll(defAccId));
                                    }
                                }
                            }
                            dTelDef = null;

                            transType = null;

                            // A fresh MoneyDet is made for each row, because the instance is
                            // stored in the list by reference.
                            mdet = new SelveLor.Classes.MoneyDet();
                            mdet.theAccountId = accc.AccountId;
                            mdet.MoneyDetType = SelveLor.Global.Enums.MoneyType.ImptMoney.ToString();
                            // Blank balance cells count as 0. Excel interop returns numeric cells
                            // as double, so any other type marks the row as invalid.
                            object posDef = (m_objRange.Cells[i, xBalance] as Excel.Range).Value2;
                            object negDef = (m_objRange.Cells[i, xBalance2] as Excel.Range).Value2;
                            if (posDef == null) posDef = 0.0;
                            if (negDef == null) negDef = 0.0;
                            if (!posDef.GetType().ToString().Contains("Double"))
                            {
                                isFaild = true;
                                errStr += "سطر" + i.ToString() + " تأكد من قيمة القيد : القيمة الموجبة" + Environment.NewLine;
                            }
                            if (!negDef.GetType().ToString().Contains("Double"))
                            {
                                isFaild = true;
                                errStr += "سطر" + i.ToString() + " تأكد من قيمة القيد : القيمة السالبة" + Environment.NewLine;
                            }
                            mdet.MoneyNeg = (double)negDef;
                            mdet.MoneyPos = (double)posDef;
                            mdet.invoiceId = mdet.Checks = 0;

                            // Once any row has failed, no further details are collected, because
                            // the record will not be saved. Rows whose two balances are both zero
                            // add no detail line.
                            if (isFaild || (mdet.MoneyPos == 0 && mdet.MoneyNeg == 0))
                            {
                                continue;
                            }

                            // Running totals of both sides. Example: debits 1500 and credits 1000
                            // leave a difference of 500 for the capital line.
                            r_ange += mdet.MoneyPos;
                            negRange += mdet.MoneyNeg;

                            money.MoneyDetailList.Add(mdet);
                        }
                    }
                    // Deletes run newest-first: leaf accounts, then group accounts, then the
                    // account types they used. No queued default is applied on this path.
                    if (isFaild)
                    {
                        for (int r = createdListAccs.Count - 1; r >= 0; r--)
                        {
                            Classes.Accounts.Permenantdelete(createdListAccs[r]);
                        }
                        for (int r = createdListAccs1.Count - 1; r >= 0; r--)
                        {
                            Classes.Accounts.Permenantdelete(createdListAccs1[r]);
                        }
                        for (int r = createdListAccsType.Count - 1; r >= 0; r--)
                        {
                            Classes.AccountTypes.Permenantdelete(createdListAccsType[r].ToString());
                        }
                        // The collected error lines are written to ErrorFile.txt. The closing
                        // message in the finally block tells the user to check it.
                        SelveLor.Global.Functions.TextErrorFile(PP, errStr, "ErrorFile.txt");

                    }
                    else
                    {
                        // Defaults are applied before balancing, so a capital account tagged in
                        // this same file is the one that receives the balancing line.
                        setDefaults.ForEach(d => d());
                        // If the debit and credit totals differ, one line on the capital account
                        // makes the record balance.
                        if (r_ange - negRange != 0)
                        {
                            // Uses the current user's capital account. If that id resolves to no
                            // account, a capital account is created at the top level under parent
                            // "0".
                            accc = new Classes.Accounts(UserParameter.CurrentUser.DefCapitalAcc);
                            if (string.IsNullOrWhiteSpace(accc.AccountString))
                            {
                                accc = new Classes.Accounts();
                                accc.AccountId = Classes.Accounts.getNextIdOf("0");
                                accc.AccountString = "رأس مال الشركة";
                                // The new capital account is typed as the existing "فرعي" type. It
                                // is recorded for rollback in case the money insert below throws.
                                accc.AccountType = dicAccType["فرعي"];
                                accc.ParentId = "0";
                                accc.ChRange = 1;
                                accc.AccountTitle = 3;



                                accc.insert();
                                createdListAccs.Add(accc.AccountId);
                            }
                            mdet = new SelveLor.Classes.MoneyDet();
                            mdet.theAccountId = accc.AccountId;
                            mdet.MoneyDetType = SelveLor.Global.Enums.MoneyType.ImptMoney.ToString();
                            // Example: debits 1500 and credits 1000 put 500 on the negative side
                            // of capital. Debits 800 and credits 1000 put 200 on its positive
                            // side, so both totals end equal.
                            if (r_ange - negRange > 0)
                            {
                                mdet.MoneyNeg = r_ange - negRange;
                                mdet.MoneyPos = 0;
                            }
                            else
                            {
                                mdet.MoneyPos = Math.Abs(r_ange - negRange);
                                mdet.MoneyNeg = 0;
                            }
                            mdet.invoiceId = mdet.Checks = 0;
                            money.MoneyDetailList.Add(mdet);
                        }
                        // Header fields for the opening-balance record. The currency and project
                        // ids and the rate are fixed at 1.
                        money.MoneyType = SelveLor.Global.Enums.MoneyType.ImptMoney.ToString();
                        money.MoneyString = "أرصدة افتتاحية";
                        money.CurrId = 1;
                        money.CurrVal = 1;
                        money.MoneyUserId = UserParameter.CurrentUser.UserId;
                        money.TypeCNTR = 1;
                        money.MoneyPrjId = 1;
                        money.isActive = 'Y';

                        // The current user's settings are saved only when some row carried role
                        // text, since only that path changes them.
                        if (!string.IsNullOrWhiteSpace(accDef))
                            SelveLor.Global.UserParameter.CurrentUser.updateAll();

                        // The record and its detail lines are inserted together through the shared
                        // command, into the money and moneydet tables.
                        if (money.MoneyDetailList.Count > 0)
                            money.Insert(MySQLClass.cmd1, "money", "moneydet");
                    }







                }
                catch (Exception ex)
                {
                    // An exception closes the progress window with its message. Everything created
                    // so far is then deleted in the same order as the failure path.
                    EndProgressDialog(false, "تمت العملية بنجاح", ex.Message);
                


                    for (int r = createdListAccs.Count - 1; r >= 0; r--)
                    {
                        Classes.Accounts.Permenantdelete(createdListAccs[r]);
                    }
                    for (int r = createdListAccs1.Count - 1; r >= 0; r--)
                    {
                        Classes.Accounts.Permenantdelete(createdListAccs1[r]);
                    }
                    for (int r = createdListAccsType.Count - 1; r >= 0; r--)
                    {
                        Classes.AccountTypes.Permenantdelete(createdListAccsType[r].ToString());
                    }
                }
                finally
                {
                    // Close(0) closes the workbook without saving. Quit then ends the Excel
                    // instance before its COM references are released.
                    m_objBook.Close(0);
                    m_objExcel.Quit();


                    releaseObject(m_objWorksheet);
                    releaseObject(m_objBook);
                    releaseObject(m_objExcel);


                    // Takes the EXCEL process that NewExcel started above and kills it if it is
                    // still running after Quit.
                    Process process = StartedExcel();
                    // Kills the Excel process if it is still running after Quit.
                    if (process != null && !process.HasExited) process.Kill();                     /* Killing it if its not exited */


                    // Success depends only on isFaild. After an exception the catch above has
                    // already closed the progress window with the error, which stays shown.
                    if (PrgDialog != null)
                        EndProgressDialog(!isFaild, "تم إستيراد الحسابات بنجاح", "قم بفحص ملف الأخطاء على سطح المكتب");

                    // Drops the local reference to the process.
                    process = null;
                }
            }
        }

    }
}
