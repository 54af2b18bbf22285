/*
 * Saves the edited rows of the All form's grids back to storage, with one method per kind of row
 * control. Each method walks entries 0 to rscindex-1 of its control array and reads the row's
 * object from the control. A row whose id is 0 is inserted, and one with an id is updated; on
 * success the control's cursor is changed and, after an insert, its id label is set. Any failure
 * shows a message through ControlsStyle.StatusBarStyle and clears a local Passed flag, which
 * suppresses the closing success message. Some checks first compare or copy values from other
 * records, such as a weight total or a source user account.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;


namespace SelveLor.Tables
{
    public partial class All : Form, IMessageFilter
    {
        /// <summary>
        /// Saves user rows. A new row (UserId 0) with a non-blank name must have a password, a
        /// matching repeated password and an account to copy from; its privileges and defaults are
        /// then copied from that account before insert. An existing row is updated after checking
        /// its name, password and repeat. No branch here breaks the loop, so every row is tried,
        /// and each failing row calls StatusBarStyle again.
        /// </summary>
        private void UserUpdateOrInsert()
        {
            // Passed only decides whether the success message appears after the loop; setting it
            // false never stops later rows from being tried in this method.
            bool Passed = true;
            // rscindex bounds the rows, so UserControl is read at indexes 0 to rscindex-1.
            for (int i = 0; i < this.rscindex; i++)
            {
                // getUser builds a Users object from the row control; a UserId of 0 marks a row
                // not yet stored.
                SelveLor.Classes.Users M = UserControl[i].getUser();
                if (M.UserId == 0)
                {
                    // A new row whose name is blank or only spaces gets neither an error nor an
                    // insert; it is passed over silently.
                    if (M.UserString.Trim().Length > 0)
                    {
                        // The password is trimmed first, so a password of only spaces counts as
                        // missing.
                        if (M.UserPassword.Trim().Length == 0)
                        {
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "أدخل كلمة المرور", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                            UserControl[i].SetFocusTo("PassStr");
                        }
                        else if (!M.GetRepPasswd().Trim().Equals(M.UserPassword.Trim()))
                        {
                            // Both texts are trimmed before comparing, so "abc " and "abc" count
                            // as matching, while "abc" and "Abc" do not.
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "كلمة المرور غير متطابقة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                            UserControl[i].SetFocusTo("PassStr");
                        }
                        else if (string.IsNullOrWhiteSpace(M.GetCopyUserId()))
                        {
                            // A new user is only created with a source account, because the
                            // privileges and defaults copied below come from that account.
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "قم بتعبئة الحساب لنسخ الصلاحيات", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                            UserControl[i].SetFocusTo("UserCopy");
                        }
                        else
                        {
                            // tempuser is a scratch object that is only read from; it is loaded
                            // with the source account and never saved here.
                            SelveLor.Classes.Users tempuser = new SelveLor.Classes.Users();
                            // The source is looked up by the same copy id string that is passed
                            // later to DgvFormat.Copy.
                            tempuser.retreiveUser(M.GetCopyUserId(), null);
                            // UserPriv, UserTen and each Def field plus BankAcc are taken from the
                            // source account and overwrite what the row control supplied.
                            M.UserPriv = tempuser.UserPriv;
                            M.UserTen = tempuser.UserTen;
                            M.DefProject = tempuser.DefProject;
                            M.DefStore = tempuser.DefStore;
                            M.DefProject = tempuser.DefProject;
                            M.DefCurrency = tempuser.DefCurrency;
                            M.DefResource = tempuser.DefResource;
                            M.DefMoneyBox = tempuser.DefMoneyBox;
                            M.DefCheckInBox = tempuser.DefCheckInBox;
                            M.DefCheckOutBox = tempuser.DefCheckOutBox;
                            M.DefDiscountInBox = tempuser.DefDiscountInBox;
                            M.DefDiscountOutBox = tempuser.DefDiscountOutBox;
                            M.DefBuyBox = tempuser.DefBuyBox;
                            M.DefSellBox = tempuser.DefSellBox;
                            M.BankAcc = tempuser.BankAcc;
                            M.DefCapitalAcc = tempuser.DefCapitalAcc;
                            M.DefMExchAcc = tempuser.DefMExchAcc;
                            // The category is the one copied value the row may keep: it comes from
                            // the source only when the row left it at 0.
                            if (M.theCategoryId == 0)
                                M.theCategoryId = tempuser.theCategoryId;
                            // New users are stored as active ('Y') whatever the control held.
                            M.isActive = 'Y';
                            // A false from insert shows the generic could-not-save message, and
                            // the loop goes on to the next row.
                            if (!M.insert())
                            {
                                Passed = false;
                                ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                            }
                            else
                            {
                                // The log call gets the source account's id first and the new
                                // user's id second, read from M after the insert.
                                SelveLor.Classes.LogOptions.CopyUserLogMonitor(tempuser.UserId.ToString(), M.UserId.ToString());                                
                                // After a successful insert the row control is updated in three
                                // steps, and lbl_userID receives the id that the insert left on M.
                                UserControl[i].ChangeGui();
                                UserControl[i].ChangeCursorType();
                                UserControl[i].lbl_userID(M.UserId);
                            }
                            // DgvFormat.Copy takes the new user's id first and the source id
                            // second.
                            SelveLor.Classes.DgvFormat.Copy(M.UserId.ToString(), M.GetCopyUserId());
                        }
                    }
                }
                else
                {
                    // For an existing user a blank name is an error that moves focus to the name
                    // field, while for a new row it only means the row is skipped.
                    if (M.UserString.Trim().Length == 0)
                    {
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل الإسم", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        UserControl[i].SetFocusTo("UserStr");
                    }
                    else if (M.UserPassword.Trim().Length == 0)
                    {
                        // These password checks repeat the new-user ones, so an existing user is
                        // only updated when the password and its repeat are present and equal
                        // after trimming.
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل كلمة المرور", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        UserControl[i].SetFocusTo("PassStr");
                    }
                    else if (!M.GetRepPasswd().Trim().Equals(M.UserPassword.Trim()))
                    {
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "كلمة المرور غير متطابقة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        UserControl[i].SetFocusTo("PassStr");
                    }
                    else if (!M.update(null))
                    {
                        // A false from update(null) shows the generic could-not-save message; the
                        // loop still continues with later rows.
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                    }
                    else
                        UserControl[i].ChangeCursorType();
                }
            }
            // Success is shown only when no row cleared Passed; with rscindex 0 the loop does
            // nothing and the success message still appears.
            if (Passed)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
        }

        /// <summary>
        /// Saves store rows. New rows need a non-blank name and are inserted as active, while blank
        /// new rows are skipped silently. An existing store with a blank name stops the loop at
        /// that row, but a failed insert or update lets the loop continue.
        /// </summary>
        private void StoreUpdateOrInsert()
        {
            bool Passed = true;
            for (int i = 0; i < this.rscindex; i++)
            {
                // getStore reads the row control; StoreId 0 marks a store not yet stored.
                SelveLor.Classes.Stores s = StoreControl[i].getStore();

                if (s.StoreId == 0)
                {
                    if (s.StoreString.Trim().Length > 0)
                    {
                        // isActive is forced only on insert; updates keep whatever value the
                        // control supplied.
                        s.isActive = 'Y';
                        if (!s.Insert())
                        {
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            StoreControl[i].ChangeCursorType();
                            // lbl_StoreID receives the id the store object holds after Insert.
                            StoreControl[i].lbl_StoreID(s.StoreId);
                        }
                    }
                }
                else
                {
                    if (s.StoreString.Trim().Length > 0)
                    {
                        if (!s.Update())
                        {
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            StoreControl[i].ChangeCursorType();
                        }
                    }
                    else
                    {
                        // The break below ends the loop, so rows after this one are neither
                        // inserted nor updated in this save, while rows before it are already
                        // stored.
                        Passed = false;
                        StoreControl[i].SetFocusTo();
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم المخزن", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        break;
                    }
                }
            }
            // The success message is skipped if any row failed or the loop stopped at a blank
            // name.
            if (Passed)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
        }

        /// <summary>
        /// Saves account type rows with the same pattern as stores. In addition, a new type whose
        /// isEmp is "Y" gets a fixed list of four account action codes before it is inserted.
        /// </summary>
        private void AccountTypeUpdateOrInsert()
        {
            bool Passed = true;
            for (int i = 0; i < this.rscindex; i++)
            {
                SelveLor.Classes.AccountTypes AccS = AccountTypeControl[i].getAccountType();

                if (AccS.AccountTypeId == 0)
                {
                    if (AccS.AccountTypeString.Trim().Length > 0)
                    {
                        // Here isActive and isEmp are strings ("Y"), not the char 'Y' used by most
                        // other row types in this form.
                        AccS.isActive = "Y";
                        // The action list is set only for new employee types; an update keeps
                        // whatever list the control supplied.
                        if (AccS.isEmp == "Y")
                            AccS.AccountActions = new string[] { "A", "!", "AM", "BHS" };
                        if (!AccS.insert())
                        {
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            AccountTypeControl[i].ChangeCursorType();
                            // lbl_AccTypeID receives the id the object holds after insert.
                            AccountTypeControl[i].lbl_AccTypeID(AccS.AccountTypeId);
                        }
                    }
                }
                else
                {
                    if (AccS.AccountTypeString.Trim().Length > 0)
                    {
                        if (!AccS.update())
                        {
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            AccountTypeControl[i].ChangeCursorType();
                        }
                    }
                    else
                    {
                        // A blank name on an existing type stops the loop here, leaving later rows
                        // unsaved for this call.
                        Passed = false;
                        AccountTypeControl[i].SetFocusTo();
                        ControlsStyle.StatusBarStyle(PP, "أدخل نوع الحساب ", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        break;
                    }
                }
            }
            if (Passed)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
        }

        /// <summary>
        /// Saves account title rows: new titles need a non-blank name and are inserted as active,
        /// existing ones are updated, and an existing title with a blank name stops the loop at
        /// that row.
        /// </summary>
        private void AccountTitleUpdateOrInsert()
        {
            bool Passed = true;
            for (int i = 0; i < this.rscindex; i++)
            {
                // AccountTitleId 0 marks a title not yet stored.
                AccountTitle Acc = AccountTitleControl[i].getAccountTitle();
                if (Acc.AccountTitleId == 0)
                {
                    if (Acc.AccountTitleString.Trim().Length > 0)
                    {
                        Acc.isActive = 'Y';
                        if (!Acc.insert())
                        {
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            AccountTitleControl[i].ChangeCursorType();
                            // lbl_AccTitleID receives the id the object holds after insert.
                            AccountTitleControl[i].lbl_AccTitleID(Acc.AccountTitleId);
                        }
                    }
                }
                else
                {
                    if (Acc.AccountTitleString.Trim().Length > 0)
                    {
                        if (!Acc.update())
                        {
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            AccountTitleControl[i].ChangeCursorType();
                        }
                    }
                    else
                    {
                        // The break below leaves every later row unsaved for this call.
                        Passed = false;
                        AccountTitleControl[i].SetFocusTo();
                        ControlsStyle.StatusBarStyle(PP, "أدخل عنوان الحساب ", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        break;
                    }
                }
            }
            if (Passed)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
        }
        /// <summary>
        /// Saves note type rows. Before the insert or update decision, a row with no owner is given
        /// the current user's id, so both inserted and updated rows carry one. The rest follows the
        /// store pattern.
        /// </summary>
        private void NotesTypesUpdateOrInsert()
        {
            bool Passed = true;
            for (int i = 0; i < this.rscindex; i++)
            {
                SelveLor.Classes.NotesTypes M = NotesTypesControl[i].getNoteType();
                // A UserId of 0 is read as not set and is replaced by UserParameter.CurrentUser's
                // id; a nonzero id from the control is kept.
                if (M.UserId == 0)
                    M.UserId = UserParameter.CurrentUser.UserId;

                // NotesTypesID 0 marks a note type not yet stored.
                if (M.NotesTypesID == 0)
                {
                    if (M.NotesTypesString.Trim().Length > 0)
                    {
                        M.isActive = 'Y';
                        if (!M.insert())
                        {
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            NotesTypesControl[i].ChangeCursorType();
                            // lbl_NotesTypesID receives the id the object holds after insert.
                            NotesTypesControl[i].lbl_NotesTypesID(M.NotesTypesID);
                        }
                    }
                }
                else
                {
                    if (M.NotesTypesString.Trim().Length > 0)
                    {
                        if (!M.update())
                        {
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            NotesTypesControl[i].ChangeCursorType();
                        }
                    }
                    else
                    {
                        // A blank name on an existing note type stops the loop at this row.
                        Passed = false;
                        NotesTypesControl[i].SetFocusTo();
                        ControlsStyle.StatusBarStyle(PP, "أدخل نوع الملاحظة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        break;
                    }
                }
            }
            if (Passed)
            {
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
            }
        }


        /// <summary>
        /// Saves evaluation parameters only as a complete set: their weights must total exactly 100
        /// before any row is written. For example, weights 40, 35 and 25 give 100 and every row is
        /// saved, while 40, 35 and 20 give 95, the total message is shown and no row is inserted or
        /// updated.
        /// </summary>
        private void EvaluationParUpdateOrInsert()
        {
            bool Passed = true;
            // Sum is reached through the EmpEvalution.EvaluationParControl type, so its value
            // persists between calls; resetting it to 0 keeps an earlier total from adding into
            // this one.
            EmpEvalution.EvaluationParControl.Sum = 0;
            for (int i = 0; i < this.rscindex; i++)
            {
                double ParValue = EvaluationParControl[i].evaluationPar.ParWieght;
                EmployeesEvaluationPar M = EvaluationParControl[i].getEvaluationPar();
                // The first pass only adds up ParWieght. Rows with blank names count toward the
                // total too, even though new blank rows are not inserted in the second pass.
                EmpEvalution.EvaluationParControl.Sum += M.ParWieght;
            }
            // The comparison is exact, so a total of 99.5 or 100.5 is rejected just like 95.
            if (EmpEvalution.EvaluationParControl.Sum == 100)
            {

                for (int i = 0; i < this.rscindex; i++)
                {
                    double ParValue = EvaluationParControl[i].evaluationPar.ParWieght;
                    EmployeesEvaluationPar M = EvaluationParControl[i].getEvaluationPar();
                    // ParId 0 marks a new parameter; it is inserted, as active, only when its name
                    // is non-blank.
                    if (M.ParId == 0)
                    {
                        if (M.ParString.Trim().Length > 0)
                        {
                            M.isActive = 'Y';
                            if (!M.insert())
                            {
                                Passed = false;
                                ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                            }
                            else
                            {
                                EvaluationParControl[i].ChangeCursorType();
                                // lbl_ParID receives the id the object holds after insert.
                                EvaluationParControl[i].lbl_ParID(M.ParId);
                            }
                        }
                    }
                    else
                    {
                        if (M.ParString.Trim().Length == 0)
                        {
                            // A blank name on an existing parameter stops the second pass here;
                            // rows before it were already saved even though the whole set passed
                            // the total check.
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "أدخل اسم المعيار", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                            EvaluationParControl[i].SetFocusTo("ParString");
                            break;
                        }
                        else
                        {
                            if (!M.Update())
                            {
                                Passed = false;
                                ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                            }
                            else
                            {
                                EvaluationParControl[i].ChangeCursorType();
                            }
                        }
                    }
                }
            }
            else if (EmpEvalution.EvaluationParControl.Sum != 100 && Passed)
            {
                // This is reached only when the total is not 100, and at that point nothing has
                // been written.
                Passed = false;
                ControlsStyle.StatusBarStyle(PP, "مجموع قيم العناصر لا يساوي 100", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
            }
            if (Passed)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
        }


        /// <summary>
        /// Saves bank rows: new banks with a non-blank name are inserted by passing the object to
        /// its own Insert, and existing banks with a blank name stop the loop. A failed update
        /// shows an update-specific message instead of the shared could-not-insert text.
        /// </summary>
        private void BanksUpdateOrInsert()
        {
            bool Passed = true;
            for (int i = 0; i < this.rscindex; i++)
            {
                Bank B = BanksControl[i].getBank();
                // BankId 0 marks a bank not yet stored; unlike most other row types here, no
                // isActive value is set before the insert.
                if (B.BankId == 0)
                {
                    if (B.BankString.Trim().Length > 0)
                    {
                        if (!B.Insert(B))
                        {
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {

                            BanksControl[i].ChangeCursorType();
                            // lbl_BankID receives the id the object holds after Insert(B).
                            BanksControl[i].lbl_BankID(B.BankId);
                        }
                    }
                }
                else
                {
                    if (B.BankString.Trim().Length == 0)
                    {
                        // The break below stops at the first existing bank with a blank name, with
                        // focus on its name field.
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم البنك", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        BanksControl[i].SetFocusTo("BankString");
                        break;
                    }
                    else
                    {
                        if (!B.Update())
                        {
                            // A failed update clears Passed but lets the loop go on to later
                            // banks.
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على تعديل البيانات", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            BanksControl[i].ChangeCursorType();
                        }
                    }
                }
            }

            if (Passed)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
        }

        /// <summary>
        /// Saves an employee's evaluation: first one result record for the employee and month,
        /// then, unless the notes panel is showing, each parameter mark row. Both the result and
        /// each existing mark are saved by trying insert first and, if that returns false, update;
        /// only a false from both counts as a failure.
        /// </summary>
        private void EvaluationDetailsUpdateOrInsert()
        {
            bool Passed = true;
            // The result record is built fresh here, not read from a row control.
            EmployeesEvaluationResults R = new EmployeesEvaluationResults();
            // EmpID and month come from members reached through the
            // EvaluationDetails.EvaluationDetailsControl type, not from any row.
            R.EmpID = EvaluationDetails.EvaluationDetailsControl.EmpID;
            R.month = EvaluationDetails.EvaluationDetailsControl.month;
            // The result of the marks as they stand (else it stays the one worked out when the table opened).
            resButton_Click(null, null);
            // result.Text holds what resButton_Click just wrote, and double.Parse reads it using
            // the current culture's number format.
            R.Result = double.Parse(result.Text);
            // The Pos and Negatives text boxes are stored as they stand, without trimming.
            R.Pos = Pos.Text;
            R.Neg = Negatives.Text;

            // If insert returns false, update is tried for the same employee and month; Passed is
            // cleared only when both fail.
            if (!R.insert())
            {
                if (!R.Update())
                {
                    Passed = false;
                    ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                }
            }
                // When Notes_Panel is visible only the result record is saved, the mark rows are
                // left untouched, and success depends on the result save alone.
                if (Notes_Panel.Visible)
            {
                if (Passed)
                    ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);

            }
            else
            {
            // Mark rows are saved only while the notes panel is hidden. Passed may already be
            // false from the result save, and then no success message appears even if every row
            // saves.
            for (int i = 0; i < this.rscindex; i++)
            {
                EmployeesEvaluationDetails M = EvaluationDetailsControl[i].getEvaluationDetails();
                // ParId 0 marks a new row. It is inserted only with a nonzero mark and a non-blank
                // name, so rows left at 0 are skipped silently.
                if (M.ParId == 0)
                {
                    if (M.ParValue != 0 && M.ParString.Trim().Length > 0)
                    {
                        if (!M.insert())
                        {
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            EvaluationDetailsControl[i].ChangeCursorType();
                            // lbl_ParID receives the id the object holds after insert.
                            EvaluationDetailsControl[i].lbl_ParID(M.ParId);
                        }
                    }

                }
                else
                {
                    // A mark above 100 stops the loop at this row with focus on the value; exactly
                    // 100 is allowed.
                    if (M.ParValue > 100)
                    {
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "تقييم الموظف أكبر من 100", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        EvaluationDetailsControl[i].SetFocusTo("ParValue");
                        break;
                    }
                    else
                    if (!M.insert())
                    {
                        // For an existing row insert is tried first and update only when insert
                        // returns false; either success changes the row's cursor.
                        if (!M.Update())
                        {
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height,btn_Back.Top);
                        }
                        else
                        {
                            EvaluationDetailsControl[i].ChangeCursorType();
                        }
                    }
                    else
                    {
                        EvaluationDetailsControl[i].ChangeCursorType();
                    }
                }
            }
            // This success check sits inside the hidden-panel branch, so it runs once, after all
            // mark rows.
            if (Passed)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
            }
        }


        /// <summary>
        /// Saves tax rows. A new tax needs a name, a value and an account id, all non-blank, or it
        /// is skipped silently. An existing tax is checked for its name, then for '%' in its value,
        /// then for a chosen account, and the first failing check stops the loop with focus on that
        /// field.
        /// </summary>
        private void TaxesUpdateOrInsert()
        {
            bool Passed = true;
            for (int i = 0; i < this.rscindex; i++)
            {
                // getTax reads the row control; TaxId 0 marks a tax not yet stored.
                SelveLor.Classes.Taxes AccT = TaxControl[i].getTax();
                if (AccT.TaxId == 0)
                {
                    if (AccT.TaxString.Trim().Length > 0 && AccT.TaxValue.Trim().Length > 0
                            && AccT.AccountId.Trim().Length > 0)
                    {
                        // New taxes are stored as active; the '%' and account "0" checks below
                        // apply only to existing taxes.
                        AccT.isActive = 'Y';
                        if (!AccT.insert())
                        {
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            TaxControl[i].ChangeCursorType();
                            // lbl_TaxID receives the id the object holds after insert.
                            TaxControl[i].lbl_TaxID(AccT.TaxId);
                        }
                    }
                }
                else
                {
                    if (AccT.TaxString.Trim().Length == 0)
                    {
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم الضريبة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        TaxControl[i].SetFocusTo("TaxString");
                        break;
                    }
                    else if (!AccT.TaxValue.Contains('%'))
                    {
                        // The value must contain '%': "15%" passes, while "15" stops the loop with
                        // focus on the value field.
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل القيمة كنسبه مئوية %100", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        TaxControl[i].SetFocusTo("TaxValue");
                        break;
                    }
                    else if (AccT.TaxValue.Trim().Length == 0)
                    {
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل القيمة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        TaxControl[i].SetFocusTo("TaxValue");
                        break;
                    }
                    else if (AccT.AccountId.Equals("0"))
                    {
                        // An AccountId of "0" means no account has been chosen for this existing
                        // tax.
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم الحساب", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        TaxControl[i].SetFocusTo("AccountString");
                        break;
                    }
                    else if (!AccT.update())
                    {
                        // A failed update clears Passed without breaking, so later taxes are still
                        // tried.
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                    }
                    else
                        TaxControl[i].ChangeCursorType();
                }
            }
            if (Passed)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
        }

        /// <summary>
        /// Saves discount rows with the same pattern as taxes, but each discount has separate buy
        /// and sell account ids. An existing discount's value may also be exactly "0" with no '%'.
        /// </summary>
        private void DiscountsUpdateOrInsert()
        {
            bool Passed = true;
            for (int i = 0; i < this.rscindex; i++)
            {
                // getDis reads the row control; DiscountId 0 marks a discount not yet stored.
                SelveLor.Classes.Discounts AccT = DiscountControl[i].getDis();
                if (AccT.DiscountId == 0)
                {
                    // A new discount needs a name, a value and both account ids non-blank,
                    // otherwise it is skipped silently.
                    if (AccT.DiscountString.Trim().Length > 0 && AccT.DiscountValue.Trim().Length > 0
                            && AccT.BuyAccountId.Trim().Length > 0 && AccT.SellAccountId.Trim().Length > 0)
                    {
                        // New discounts are stored as active.
                        AccT.isActive = 'Y';
                        if (!AccT.insert())
                        {
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            DiscountControl[i].ChangeCursorType();
                            // lbl_DisID receives the id the object holds after insert.
                            DiscountControl[i].lbl_DisID(AccT.DiscountId);
                        }
                    }
                }
                else
                {
                    if (AccT.DiscountString.Trim().Length == 0)
                    {
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم الضريبة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        DiscountControl[i].SetFocusTo("DisString");
                        break;
                    }
                    else if (!AccT.DiscountValue.Contains('%') && !AccT.DiscountValue.Trim().Equals("0"))
                    {
                        // For example, "10%" and "0" pass this check, while "10" stops the loop
                        // with focus on the value field.
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل القيمة كنسبه مئوية %100", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        DiscountControl[i].SetFocusTo("DisValue");
                        break;
                    }
                    else if (AccT.DiscountValue.Trim().Length == 0)
                    {
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل القيمة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        DiscountControl[i].SetFocusTo("DisValue");
                        break;
                    }
                    else if (AccT.BuyAccountId.Equals("0"))
                    {
                        // A buy account id of "0" means none was chosen; this is checked before
                        // the sell account.
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم حساب خصم المشتريات", true, _BanksAccounts, 850, 60, 488);
                        DiscountControl[i].SetFocusTo("BuyAccountString");
                        break;
                    }
                    else if (AccT.SellAccountId.Equals("0"))
                    {
                        // A sell account id of "0" stops the loop with focus on the sell account
                        // field.
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم حساب خصم المبيعات", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        DiscountControl[i].SetFocusTo("SellAccountString");
                        break;
                    }
                    else if (!AccT.update())
                    {
                        // A failed update clears Passed but lets later rows still be saved.
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                    }
                    else
                        DiscountControl[i].ChangeCursorType();
                }
            }
            if (Passed)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
        }


        /// <summary>
        /// Saves default box rows, each pairing a user, a currency and an account by id, all of
        /// which must be nonzero. A new row missing any of them is skipped silently. An existing
        /// row is checked for user, then currency, then account, and the first zero stops the loop
        /// with focus on that field.
        /// </summary>
        private void DefBoxesUpdateOrInsert()
        {
            bool Passed = true;
            for (int i = 0; i < this.rscindex; i++)
            {
                SelveLor.Classes.DefBoxes DB = DefBoxControl[i].getDefBox();
                // DefBoxesID 0 marks a row not yet stored.
                if (DB.DefBoxesID == 0)
                {
                    if (DB.UserID != 0 && DB.CurrID != 0 && DB.AccID != 0)
                    {
                        // New default boxes are stored as active.
                        DB.isActive = 'Y';
                        if (!DB.insert())
                        {
                            Passed = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            DefBoxControl[i].ChangeCursorType();
                            // lbl_DefBoxID receives the id the object holds after insert.
                            DefBoxControl[i].lbl_DefBoxID(DB.DefBoxesID);
                        }
                    }
                }
                else
                {

                    if (DB.UserID == 0)
                    {
                        // A user id of 0 on an existing row stops the loop here; the currency and
                        // account checks follow only when a user is set.
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم المستخدم", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        DefBoxControl[i].SetFocusTo("UserName");
                        break;
                    }
                    else if (DB.CurrID == 0)
                    {
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل العملة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        DefBoxControl[i].SetFocusTo("CurrString");
                        break;
                    }
                    else if (DB.AccID == 0)
                    {
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم الحساب", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        DefBoxControl[i].SetFocusTo("AccountName");
                        break;
                    }
                    else if (!DB.update())
                    {
                        // A failed update clears Passed without breaking, so the remaining rows
                        // are still tried.
                        Passed = false;
                        ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                    }
                    else
                        DefBoxControl[i].ChangeCursorType();
                }
            }
            // The success message appears only if no row failed and no check stopped the loop.
            if (Passed)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
        }
    }
}
