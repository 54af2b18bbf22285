/*
 * Saves the account edited on this form, either inserting a new account or updating the loaded
 * one, after a chain of permission and input checks that each show a status message and stop the
 * save on failure. The click handler copies the form's fields into the shared account object and
 * runs the insert or update, then refreshes the accounts tree, the money grid and any waiting
 * search box. When an employee link is requested it writes the employee record as well. When
 * opening balances are entered it hands off to FillPrevMoney, which creates or rewrites a
 * two-sided money entry against the capital account. OldImport does the in-place rewrite when that
 * entry holds more than two detail rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome.Globals;

namespace SelveLor.Accounts
{
    public partial class AccountForm : Form
    {
        private void btn_Save_Click(object sender, EventArgs e)
        {
            // The flag is set before any check and is cleared only at the very end of a full save.
            // Every early return therefore leaves it true, for whatever else on the form reads it.
            errorbysave = true;
            // In display mode the click does nothing and nothing is saved.
            if (Vars.DisplayApp)
                return;
            // Moving focus to the button raises Leave and Validating on the control being edited,
            // so its value is settled before the fields below are read.
            btn_Save.Focus();

            if (formType.Equals((int)Enums.FormType.New))
            {
                // New accounts need the "Add-Account" privilege to be exactly "T". Any other value
                // shows the dialog and stops.
                if (Welcome.Globals.GlobalVars.PrivilegesTable["Add-Account"].ToString() != "T")
                {
                    BeautifulDialog.ShowError("خطأ", "ليس لديك صلاحية إضافة حسابات جديدة", RightToLeft.Yes);
                    return;
                }
            }
            else if (formType.Equals((int)Enums.FormType.Modify))
            {
                string Y;
                // Modifying needs permission on both the account itself and its parent. A result
                // of "0" or "1" for either id blocks the update.
                Y = FunctionsClass.User_Privilage(lbl_AccountId.Text);
                if (Y.Equals("0") || Y.Equals("1"))
                {
                    ControlsStyle.StatusBarStyle(PP, "ليس لديك صلاحيات لتعديل الحساب", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
                    return;
                }
                Y = FunctionsClass.User_Privilage(L_FatherId.Text);
                if (Y.Equals("0") || Y.Equals("1"))
                {
                    ControlsStyle.StatusBarStyle(PP, "ليس لديك صلاحيات لتعديل الحساب", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
                    return;
                }
            }

            // An empty name, parent id or account id stops the save with the same fill-in message.
            if (textName.Text.Equals(""))
                ControlsStyle.StatusBarStyle(PP, "تأكد من تعبئة الخانات الفارغة", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
            else if (L_FatherId.Text.Equals("") || lbl_AccountId.Text.Equals(""))
                ControlsStyle.StatusBarStyle(PP, "تأكد من تعبئة الخانات الفارغة", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
            else
            {
                // Accounts whose type id is "2" must have a child-id range of at least 1 chosen in
                // ComboRange.
                if (lbl_AccTypeId.Text.Equals("2"))
                {
                    int md = int.Parse(ComboRange.SelectedItem.ToString());
                    if (md < 1)
                    {
                        ControlsStyle.StatusBarStyle(PP, "تأكد من تعبئة مدى التسلسل", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
                        return;
                    }
                }
                //Test to insert Child to full Father
                if (!lbl_AccountId.Text.Trim().StartsWith(L_FatherId.Text.Trim()))
                {
                    // This runs only when the account id does not begin with the parent id. Under
                    // parent "0" the id must stay below 10 to the power of the parent's ChRange.
                    // For example, with ChRange 3 the limit is 1000: "999" passes and "1500" is
                    // rejected. Under any other parent, an id that does not begin with the parent
                    // id is refused outright.
                    if (L_FatherId.Text.Trim().Equals("0"))
                    {
                        Classes.Accounts AccTest = new Classes.Accounts();
                        AccTest.retreiveAccount(L_FatherId.Text, "");
                        long w = (int)Math.Pow(10, AccTest.ChRange);
                        if (long.Parse(lbl_AccountId.Text) >= w)
                        {
                            ControlsStyle.StatusBarStyle(PP, "الحساب المرتبط قد بلغ حده الأقصى ولا تستطيع إضافة حسابات فرعية فيه", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
                            return;
                        }
                    }
                    else
                    {
                        ControlsStyle.StatusBarStyle(PP, "الحساب المرتبط قد بلغ حده الأقصى ولا تستطيع إضافة حسابات فرعية فيه", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
                        return;
                    }
                }
                // Err is set elsewhere on the form. While it is true the save stops here with the
                // duplicate employee number message.
                if (Err)
                {
                    ControlsStyle.StatusBarStyle(PP, "رقم الموظف موجود سابقاً", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
                }
                else
                {
                    // Names containing special characters are rejected with the localized
                    // "SpecialChar" text.
                    if (Global.Functions.HasSpecialChars(textName.Text))
                    {
                        ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("SpecialChar"), true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
                    }
                    else
                    {
                        Employee emp = null;
                        // With an employee link requested, an Employee is built from the form. It
                        // is used later only in the modify path, where it is updated or inserted.
                        if (addRelEmpAcc)
                        {
                            // Employee number "0" is refused before any employee field is parsed.
                            if (txt_EmpNum.Text == "0")
                            {
                                ControlsStyle.StatusBarStyle(PP, "رقم الموظف غير مسموح", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
                                return;
                            }
                            emp = new Employee();
                            emp.NumOfChildren = int.Parse(txt_childNum.Text);
                            // Only the first character of the selected relationship item is
                            // stored.
                            emp.Relathionship = Compo_Relation.SelectedItem.ToString()[0];
                            emp.CostPerHour = double.Parse(txt_salary.Text);
                            emp.Salary = 1;
                            emp.GrpID = 1;
                            // An empty project label is written back as "0" so the parse below
                            // succeeds.
                            if (lbl_ProjectId.Text.Equals("")) lbl_ProjectId.Text = "0";
                            emp.ProjectId = long.Parse(lbl_ProjectId.Text);
                            try
                            {
                                // If the attendance selection is missing or does not parse, the
                                // exception is swallowed and AttendanceID keeps its default.
                                if (cmb_attendanceSystem.SelectedValue != null)
                                {
                                    int Aid = int.Parse(cmb_attendanceSystem.SelectedValue.ToString());
                                    emp.AttendanceID = Aid;
                                }
                            }
                            catch (Exception) { }
                            emp.EmployeeId = txt_EmpNum.Text;
                            // The employee number is also copied onto the account so the two
                            // records carry the same id.
                            account.EmployeeId = txt_EmpNum.Text;
                            emp.EmployeeString = textName.Text;
                        }
                        Classes.Accounts acc1 = new Classes.Accounts();
                        // Looks for an active account with exactly the entered name, using a
                        // MySQL-escaped value. The result is an empty string when no row matches.
                        acc1.AccountString = Classes.Accounts.Find("SELECT AccountString", "WHERE AccountString = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(textName.Text) + "' AND isActive = 'Y' LIMIT 1").Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).FirstOrDefault() ?? "";
                        // A new account may not reuse any active account's name.
                        if (formType.Equals((int)Enums.FormType.New))/////New IN account window
                        {
                            if (acc1.AccountString.Trim().Length != 0)
                            {
                                ControlsStyle.StatusBarStyle(PP, "اسم الحساب موجود سابقا", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
                                return;
                            }
                        }
                        else//if modify ,Take care of name not deleted
                        {
                            // When modifying, the duplicate check runs only if the name differs
                            // from accName. Otherwise the account's own current name would match
                            // itself.
                            if (!((textName.Text.Trim()).Equals(accName.Trim()))) ///if acc name changed
                            {
                                if (acc1.AccountString.Trim().Length != 0)
                                {
                                    ControlsStyle.StatusBarStyle(PP, "اسم الحساب موجود سابقا", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
                                    return;
                                }
                            }
                        }
                        // accName is refreshed here so the next save compares against the name
                        // just entered.
                        accName = textName.Text;
                        account.AccountId = lbl_AccountId.Text.Trim();
                        account.AccountString = textName.Text.Trim();
                        account.ParentId = L_FatherId.Text.Trim();
                        account.Tel1 = txt_tel1.Text.Trim();
                        account.SpecialId = textFileId.Text;
                        // AccountTitle is stored one-based from the combo's zero-based index.
                        account.AccountTitle = textG.SelectedIndex + 1;
                        account.Tel1 = txt_tel1.Text.Trim();
                        // In participation mode Tel2 carries the participation type and Tel4 the
                        // participation date in DateOnlyFormat, instead of the phone fields.
                        if (participation)
                            account.Tel2 = lbl_particType.Text.Trim();
                        else
                            account.Tel2 = txt_tel2.Text.Trim();
                        account.Tel3 = txt_tel3.Text.Trim();
                        if (participation)
                            account.Tel4 = txt_PartDate.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
                        else
                            account.Tel4 = txt_tel4.Text.Trim();
                        account.AccountTels = txt_tels.Text.Trim();
                        account.Email = txt_email.Text.Trim();
                        account.Gmail = txt_gmail.Text.Trim();
                        account.WorkTime = txt_workTime.Text.Trim();
                        account.AccountAddress = txt_address1.Text.Trim();
                        account.BirthDate = BDateTimePicker.Value;

                        account.Identity = txt_IdentityNumber.Text;
                        account.Passport = txt_PassportId.Text;
                        account.NameLang1 = txt_Lang1Name.Text;
                        account.NameLang2 = txt_Lang2Name.Text;
                        account.Nickname = txt_Nickname.Text;
                        account.dates1 = txt_DateS1.Value;
                        account.dates2 = txt_DateS2.Value;
                        try
                        {
                            // A checked freeze box gives 'F'. Otherwise the first character of the
                            // box's Tag is used, and if reading the Tag throws, 'Y' is used.
                            account.IsActive = chk_Freeze.Checked ? 'F' : chk_Freeze.Tag.ToString()[0];
                        }
                        catch { account.IsActive = 'Y'; }
                        int i;
                        // TryParse leaves i at 0 when a label is empty or not numeric. A zero
                        // currency falls back to currency 1, while the other defaults below keep
                        // 0.
                        int.TryParse(lbl_currencyid.Text, out i);
                        if (i != 0)
                            account.DefCurr = i;
                        else
                            account.DefCurr = 1;
                        i = 0;

                        int.TryParse(lbl_pricelists.Text, out i);
                        account.DefPrc = i;
                        i = 0;

                        int.TryParse(lbl_project.Text, out i);
                        account.DefPrj = i;
                        i = 0;

                        int.TryParse(lbl_DefTax.Text, out i);
                        account.DefTax = i;
                        i = 0;

                        int.TryParse(lbl_DefDisc.Text, out i);
                        account.DefMin = i;
                        i = 0;

                        int.TryParse(lbl_placeId.Text, out i);
                        account.Address = i;
                        i = 0;

                        int.TryParse(lbl_StoreId.Text, out i);
                        account.DefStore = i;

                        // Unlike the label ids above, these values are parsed directly with no
                        // fallback.
                        account.MaxMoney = double.Parse(txt_MaxMoney.Text);
                        account.Days = txt_Days.Text;
                        account.VerifiedId = txt_VerifyId.Text;
                        account.BankDetails = txt_BankDet.Text;
                        account.LastZeroPoint = long.Parse(txt_LastZero.Text);
                        account.LastMoney = LastMoneyDateTime.Value;
                        account.AccountType = Convert.ToInt32(lbl_AccTypeId.Text);
                        // An account switched to the Main type must have no money records. Any
                        // count above zero stops the save.
                        if (account.AccountType == (int)Enums.AccountPath.Main)
                        {
                            if (Classes.Money.getCountByAccountId(account.AccountId) > 0)
                            {
                                ControlsStyle.StatusBarStyle(PP, "الحساب لديه أرصدة ولا يمكن أن يكون رئيسي", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
                                return;
                            }
                        }
                        account.ChRange = Convert.ToInt32(ComboRange.SelectedItem.ToString());

                        // With ChichenActive, these assignments come after the participation ones
                        // and replace Tel2–Tel4. Type "2" accounts store area and location and
                        // take their project from lbl_PrjjjId, with 0 when it is empty.
                        if (ChichenActive)
                        {
                            if (lbl_AccTypeId.Text != "2")
                            {
                                account.Tel2 = txt_tel2.Text.Trim();
                                account.Tel3 = chk_ChickenActive.SelectedIndex.ToString();
                                account.Tel4 = txt_PartDate.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
                            }
                            else
                            {
                                account.Tel2 = txt_Area.Text.Trim();
                                account.Tel3 = txt_Location.Text.Trim();
                                if (lbl_PrjjjId.Text != "") account.DefPrj = long.Parse(lbl_PrjjjId.Text.Trim());
                                else account.DefPrj = 0;
                            }
                        }

                        // ComboRange is enabled or disabled from the "Enable-Chrange" option on
                        // every save that reaches this point, before the insert or update.
                        ComboRange.Enabled = SystemOptions.GetVal("Enable-Chrange") == "Y";
                        if (formType.Equals((int)Enums.FormType.New))
                        {
                            // When an insert fails because its id is taken, the id is replaced with
                            // the next free id under the parent and the insert is tried again. Any
                            // other failure ends the save with nothing saved.
                            while (true)
                            {

                                // A successful insert ends the loop with the break below. Each
                                // retry uses the id produced by getNextIdOf for the same parent.
                                if (account.insert())
                                {
                                    try
                                    {
                                        // Find searches the whole tree. If the parent node or the
                                        // money grid's table is missing, the catch skips the
                                        // refresh but the save still counts as done.
                                        TreeNode fatherId = Classes.Database.GlobalVars.AccountsTree.Nodes.Find(L_FatherId.Text, true)[0];
                                        TreeNode node1 = fatherId.Nodes.Add(account.AccountId, account.AccountId + " "
                                            + account.AccountString);
                                        node1.Tag = account.AccountType.ToString() ?? "";
                                        DataTable dt1 = (DataTable)Classes.Database.GlobalVars.dgv_money.DataSource;
                                        dt1.Rows.Add(new Object[] { account.AccountId, account.AccountString, account.SpecialId });
                                    }
                                    catch { }
                                    // Switching to Modify makes the next click on Save update this
                                    // account instead of inserting it again.
                                    setFormType((int)Enums.FormType.Modify);
                                    ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("OpAccompSuc"), false, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
                                    PP.Parent.Text = "X  " + account.AccountString;
                                    accName = account.AccountString;
                                    // To Accounts Screen
                                    try
                                    {
                                        // If another screen left a search box waiting for an
                                        // account, the new name and id are written into it while
                                        // it is disabled. It is then re-enabled and the reference
                                        // cleared, so it is filled just once.
                                        if (Welcome.Globals.GlobalVars.AccSearchTextBox != null)
                                        {
                                            Welcome.Globals.GlobalVars.AccSearchTextBox.Enabled = Welcome.Globals.GlobalVars.AccSearchControl.Enabled = false;
                                            Welcome.Globals.GlobalVars.AccSearchTextBox.Text = account.AccountString;
                                            Welcome.Globals.GlobalVars.AccSearchControl.Text = account.AccountId;
                                            Welcome.Globals.GlobalVars.AccSearchTextBox.Enabled = Welcome.Globals.GlobalVars.AccSearchControl.Enabled = true;
                                            Welcome.Globals.GlobalVars.AccSearchTextBox = null;
                                        }
                                    }
                                    catch
                                    { }
                                    finally
                                    {
                                        // If the block above threw after disabling the controls,
                                        // this re-enables them and clears the reference.
                                        try
                                        {
                                            if (Welcome.Globals.GlobalVars.AccSearchTextBox != null)
                                            {
                                                Welcome.Globals.GlobalVars.AccSearchTextBox.Enabled = Welcome.Globals.GlobalVars.AccSearchControl.Enabled = true;
                                                Welcome.Globals.GlobalVars.AccSearchTextBox = null;
                                            }
                                        }
                                        catch
                                        { }
                                    }
                                    // Unless "MainScreen-Invoice-B-S" is "Y", a revenue money-file
                                    // tab for the new account id is opened.
                                    if (!SystemOptions.GetVal("MainScreen-Invoice-B-S").Equals("Y"))
                                    {
                                        Welcome.StartForm.myHome.TabMethod("new", "MoneyFileInAcc" + lbl_AccountId.Text, "ملف مالي - إيراد");
                                    }
                                    break;
                                }
                                else if (Classes.Accounts.RetreiveAccountType(account.AccountId) == "")
                                {
                                    ControlsStyle.StatusBarStyle(PP, "لم يتم الحفظ", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
                                    return;
                                }
                                else
                                {
                                    // The label is updated too, so the form shows the id that was
                                    // actually tried next.
                                    account.AccountId = Classes.Accounts.getNextIdOf(account.ParentId);
                                    lbl_AccountId.Text = account.AccountId;
                                }
                            }
                            // For auto-employee, non-Main accounts, the next employee id is taken
                            // as MAX(Employeeid)+1 from Accounts before button1_Click runs.
                            if (AutoEmployee && isEmp && account.AccountType != (int)Enums.AccountPath.Main)
                            {
                                //get new id
                                txt_employeeid.Text = Functions.GetVal1(MySQLClass.cmd1, "MAX(Employeeid)+1", "Accounts");
                                button1_Click(null, null);
                            }
                        }
                        else if (formType.Equals((int)Enums.FormType.Modify))
                        {
                            // emp is never null here, because addRelEmpAcc is the same flag that
                            // built it above.
                            if (addRelEmpAcc)
                            {
                                // A renumbered employee is updated, and the old number in oldEmpId
                                // is replaced with the new one in each related HR table. oldEmpId
                                // then moves on so a later save renumbers from the current value.
                                if (Employee.CheckExist(lbl_AccountId.Text))
                                {

                                    emp.update();
                                    Employee.UpdateEmpId(txt_EmpNum.Text, oldEmpId);
                                    HrAttNotReady.UpdateEmpId(txt_EmpNum.Text, oldEmpId);
                                    HrAttReady.UpdateEmpId(txt_EmpNum.Text, oldEmpId);
                                    EmployeesEvaluationDetails.UpdateEmpId(txt_EmpNum.Text, oldEmpId);
                                    EmployeesEvaluationResults.UpdateEmpId(txt_EmpNum.Text, oldEmpId);
                                    EmployeesReport.UpdateEmpId(txt_EmpNum.Text, oldEmpId);
                                    VacationsDays.UpdateEmpId(txt_EmpNum.Text, oldEmpId);
                                    oldEmpId = txt_EmpNum.Text;
                                }
                                else
                                    emp.insert();
                            }
                            else
                            {
                                // Without an employee link, an existing employee record only has
                                // its name synced to the account name.
                                if (Employee.CheckExist(lbl_AccountId.Text))
                                {
                                    Functions.setval(MySQLClass.cmd1, "employeeString", account.AccountString, "employees", "employeeid", account.EmployeeId, true);
                                }
                            }
                            if (account.update())
                            {
                                if (Classes.Database.GlobalVars.dgv_money != null)
                                {
                                    try
                                    {
                                        // Finds the grid row whose first column equals the account
                                        // id and rewrites its name and special id cells, stopping
                                        // at the first match.
                                        for (int row = 0; row < Classes.Database.GlobalVars.dgv_money.Rows.Count; row++)
                                        {
                                            if (string.Equals(Classes.Database.GlobalVars.dgv_money[0, row].Value as string, account.AccountId))
                                            {
                                                Classes.Database.GlobalVars.dgv_money.Rows[row].Cells[1].Value = account.AccountString;
                                                Classes.Database.GlobalVars.dgv_money.Rows[row].Cells[2].Value = account.SpecialId;
                                                row--;
                                                break;
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                // After an update, an auto-employee account that is not Main and
                                // has no employee id yet ("" or "0") gets one through
                                // button1_Click, provided an employee id is entered.
                                if (AutoEmployee && isEmp
                                    && !string.IsNullOrWhiteSpace(txt_employeeid.Text) // not empty
                                    && account.AccountType != (int)Enums.AccountPath.Main //not Main
                                    && (account.EmployeeId == "" || account.EmployeeId == "0"))//not exist
                                {
                                    button1_Click(null, null);
                                }
                                ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("OpAccompSuc"), false, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
                            }
                        }
                        // Opening balances are written only when both amount boxes are enabled and
                        // filled. The capital account itself is skipped, whether matched by its
                        // fixed name or by the user's DefCapitalAcc.
                        if (txt_PosMoney.Enabled && txt_NegMoney.Enabled && !txt_PosMoney.Text.Equals("") && !txt_NegMoney.Text.Equals(""))
                        {
                            if (!account.AccountString.Contains("رأس مال الشركة") && account.AccountId != UserParameter.CurrentUser.DefCapitalAcc)
                            {
                                // An existing detail row for the account means its opening entry
                                // is rewritten with insert false. Otherwise a new entry is
                                // created.
                                MoneyDet AccMdet = MoneyDet.retreiveMoneyDet(account.AccountId);
                                if (AccMdet != null)
                                    FillPrevMoney(AccMdet, false);
                                else
                                    FillPrevMoney(AccMdet);
                            }
                        }
                        insertImage();
                        errorbysave = false;
                    }
                }
            }
        }

        /// <summary>
        /// Nets the two amounts into one signed value. For example, positive 500 and negative 200
        /// give 300, so the account row gets MoneyPos 300 and the capital row MoneyNeg 300.
        /// Positive 100 and negative 250 give -150, so the account row gets MoneyNeg 150 and the
        /// capital row MoneyPos 150.
        /// </summary>
        void FillPrevMoney(MoneyDet AccMdet1, bool insert = true)
        {
            double posMoney = double.Parse(txt_PosMoney.Text);
            double negMoney = double.Parse(txt_NegMoney.Text);
            posMoney -= negMoney;
            if (!insert)
            {
                Classes.Money mm1 = Classes.Money.retreiveMoney(AccMdet1.MoneyId, MySQLClass.cmd1);
                // With more than two detail rows, only the account's and the capital's rows are
                // adjusted, through OldImport. A two-row entry is rewritten in place, with row 0
                // taking the account side just as the insert path below adds it first.
                if (mm1.MoneyDetailList.Count > 2)
                {
                    MoneyDet AccMdet = mm1.MoneyDetailList.FirstOrDefault(it => it.theAccountId == lbl_AccountId.Text);
                    MoneyDet CapitalMdet = mm1.MoneyDetailList.FirstOrDefault(it => it.theAccountId == UserParameter.CurrentUser.DefCapitalAcc);
                    OldImport(AccMdet, CapitalMdet, posMoney);
                }
                else
                {
                    if (posMoney < 0)
                    {
                        mm1.MoneyDetailList[0].MoneyPos = 0;
                        mm1.MoneyDetailList[0].MoneyNeg = Math.Abs(posMoney);
                        mm1.MoneyDetailList[1].MoneyPos = Math.Abs(posMoney);
                        mm1.MoneyDetailList[1].MoneyNeg = 0;
                    }
                    else//Me-Him
                    {
                        mm1.MoneyDetailList[0].MoneyPos = posMoney;
                        mm1.MoneyDetailList[0].MoneyNeg = 0;
                        mm1.MoneyDetailList[1].MoneyPos = 0;
                        mm1.MoneyDetailList[1].MoneyNeg = posMoney;
                    }
                    // If the new net amount is zero, the whole money record is deleted permanently
                    // instead of being kept with empty rows.
                    if (mm1.MoneyDetailList[0].MoneyPos - mm1.MoneyDetailList[0].MoneyNeg == 0)
                    {
                        mm1.PermenantDeleteMoney();
                    }
                    else
                    {
                        // The time part of the date is dropped, and both rows take the current
                        // note before the update.
                        mm1.MoneyDate = mm1.MoneyDate.Date;
                        mm1.MoneyDetailList[0].MoneyDetString = mm1.MoneyDetailList[1].MoneyDetString = txt_FMNote.Text;
                        mm1.Update();
                    }
                }
                return;
            }
            // Nothing is written when both the net value and the entered negative amount are zero.
            if (posMoney == 0 && negMoney == 0)
                return;
            Classes.Money m1; MoneyDet mdet;
            m1 = new Classes.Money();
            mdet = new MoneyDet();
            mdet.theAccountId = lbl_AccountId.Text;
            mdet.MoneyDetType = Enums.MoneyType.ImptMoney.ToString();
            if (posMoney < 0)///he/me
            {
                mdet.MoneyNeg = Math.Abs(posMoney);
                mdet.MoneyPos = 0;
            }
            else// me/he
            {
                mdet.MoneyNeg = 0;
                mdet.MoneyPos = posMoney;
            }
            mdet.MoneyDetString = txt_FMNote.Text;
            mdet.invoiceId = mdet.Checks = 0;
            m1.MoneyDetailList.Add(mdet);
            mdet = new MoneyDet();
            // The opposite side goes to the user's default capital account, or else to the account
            // found by the fixed capital name. If neither exists, the message is shown and nothing
            // is inserted.
            mdet.theAccountId = UserParameter.CurrentUser.DefCapitalAcc;
            if (mdet.theAccountId.Equals("") || mdet.theAccountId.Equals("0"))
            {
                mdet.theAccountId = Classes.Accounts.RetreiveAccountID("رأس مال الشركة");
                if (mdet.theAccountId.Equals("") || mdet.theAccountId.Equals("0"))
                {
                    ControlsStyle.StatusBarStyle(PP, "أدخل حساب رأس المال الإفتراضي في الحسابات الإفتراضية", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000);
                    return;
                }
            }
            mdet.MoneyDetString = txt_FMNote.Text;
            mdet.MoneyDetType = Enums.MoneyType.ImptMoney.ToString();
            if (posMoney < 0)///he/me
            {
                mdet.MoneyPos = Math.Abs(posMoney);
                mdet.MoneyNeg = 0;
            }
            else// me/he
            {
                mdet.MoneyPos = 0;
                mdet.MoneyNeg = posMoney;
            }
            mdet.invoiceId = mdet.Checks = 0;
            m1.MoneyDetailList.Add(mdet);
            // The opening entry is dated today, in currency 1 at rate 1, with counter type 1 and
            // project 1, and is marked active.
            m1.MoneyInsertDate = DateTime.Now;
            m1.MoneyDate = DateTime.Now.Date;
            m1.MoneyType = Enums.MoneyType.ImptMoney.ToString();
            m1.MoneyString = "أرصدة افتتاحية";
            m1.CurrId = 1;
            m1.CurrVal = 1;
            m1.MoneyUserId = UserParameter.CurrentUser.UserId;
            m1.TypeCNTR = 1;
            m1.MoneyPrjId = 1;
            m1.isActive = 'Y';
            m1.Insert(MySQLClass.cmd1);
        }

        /// <summary>
        /// First removes the old amounts from the capital row: the account's old MoneyPos is taken
        /// off the capital's MoneyNeg, and its old MoneyNeg off the capital's MoneyPos. Then the
        /// new signed value is applied. For example, old account Pos 300 with capital Neg 300, and
        /// new value -100, gives capital Neg 0, account Neg 100 and capital Pos 100.
        /// </summary>
        void OldImport(MoneyDet MdetAcc, MoneyDet MdetCapital, double v1)
        {
            // If either row is missing from the entry, nothing is changed.
            if (MdetAcc == null || MdetCapital == null)
                return;
            if (MdetAcc.MoneyPos != 0)
            {
                MdetCapital.MoneyNeg -= MdetAcc.MoneyPos;
            }
            if (MdetAcc.MoneyNeg != 0)
            {
                MdetCapital.MoneyPos -= MdetAcc.MoneyNeg;
            }
            if (v1 < 0)
            {
                MdetAcc.MoneyPos = 0;
                MdetAcc.MoneyNeg = Math.Abs(v1);
                MdetCapital.MoneyPos += Math.Abs(v1);
            }
            else
            {
                MdetAcc.MoneyNeg = 0;
                MdetAcc.MoneyPos = v1;
                MdetCapital.MoneyNeg += v1;
            }
            // Rows left at zero on both sides are deleted rather than updated.
            bool deleted = false;
            if (MdetAcc.MoneyPos == 0 && MdetAcc.MoneyNeg == 0)
            {
                MoneyDet.deleteMoneyDetList(MdetAcc.MoneyId, MySQLClass.cmd1, MdetAcc.theAccountId);
                deleted = true;
            }
            if (MdetCapital.MoneyPos == 0 && MdetCapital.MoneyNeg == 0)
            {
                MoneyDet.deleteMoneyDetList(MdetCapital.MoneyId, MySQLClass.cmd1, MdetCapital.theAccountId);
                deleted = true;
            }
            if (deleted)
            {
                // After any deletion the money record is reloaded by id. If no detail rows remain,
                // the record itself is deleted permanently.
                Classes.Money m4 = new Classes.Money();
                m4.retreiveMoney1(MdetAcc.MoneyId, MySQLClass.cmd1);
                if (m4.MoneyDetailList.Count == 0)
                    m4.PermenantDeleteMoney();
            }
            else
            {
                // When both rows survive, they take the current note and are saved individually.
                MdetAcc.MoneyDetString = MdetCapital.MoneyDetString = txt_FMNote.Text;
                MdetAcc.update();
                MdetCapital.update();
            }
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            // Clears the shared parent id and any waiting search box reference, so another screen
            // does not pick up stale values, then closes this tab.
            Classes.Database.GlobalVars.fatherId = null;
            Welcome.Globals.GlobalVars.AccSearchTextBox = null;
            Welcome.StartForm.myHome.TabClose();
        }
    }
}
