/*
 * Builds, lays out and saves the per-record row controls of a table form that serves many record
 * types. newRecord picks a row control type from formType, appends the row to that type's list and
 * to P2, then calls orderItems. orderItems stacks the header and visible rows and passes their
 * extent to CalNumOfRecord, which places the scroll buttons and line. The UpdateOrInsert methods
 * walk rows 0 to rscindex-1, insert rows whose ID is 0 and update the rest. They stop at the first
 * validation failure and report the result in the status bar. Everything relies on rscindex
 * equalling the number of rows held in the active type's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;
using SelveLor.Classes.Database;
using SelveLor.Tables.UserPrivilege;
namespace SelveLor.Tables
{
    public partial class All : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {
        /// <summary>
        /// Adds one row control for the current formType, filled from record, and makes it the last
        /// child of P2. Every case appends to its list and then reads back element [rscindex], so
        /// that list must hold exactly rscindex entries beforehand. record is cast to the class
        /// that case expects and must be of that type.
        /// </summary>
        private void newRecord(object record = null)
        {
            // Case labels are not in numeric order: 49 sits after 18, and 28 comes before 22.
            // Values 40 to 43 have no case. For a value with no case nothing is added, but
            // rscindex is still advanced below.
            switch (this.formType)
            {
                case 1:
                    // Types 1, 3 and 36 share resourceControl and the ResourceControl class and
                    // differ only in the first constructor argument (1, 3 and 2). Any code reading
                    // resourceControl can therefore see rows of all three kinds.
                    resourceControl.Add(new Tables.ResourceControl(1, rscindex, P2, (Classes.Resources)record));
                    P2.Controls.Add(resourceControl[rscindex]);
                    break;
                case 2:
                    projectControl.Add(new Tables.ProjectControl(rscindex, P2, (Projects)record));
                    P2.Controls.Add(projectControl[rscindex]);
                    break;
                case 3:
                    resourceControl.Add(new Tables.ResourceControl(3, rscindex, P2, (Classes.Resources)record));
                    P2.Controls.Add(resourceControl[rscindex]);
                    break;
                case 4:
                    pclistControl.Add(new Tables.PriceListsControl(rscindex, P2, (PriceLists)record));
                    P2.Controls.Add(pclistControl[rscindex]);
                    break;
                case 5:
                    currencyControl.Add(new Tables.Currency.CurrencyControl(rscindex, P2, (Classes.Currency)record));
                    P2.Controls.Add(currencyControl[rscindex]);
                    break;
                case 6:
                    UserControl.Add(new Tables.Users.UsersControl(rscindex, P2, (Classes.Users)record));
                    P2.Controls.Add(UserControl[rscindex]);
                    break;
                case 7:
                    StoreControl.Add(new Tables.Stores.StoresControl(rscindex, P2, (Classes.Stores)record));
                    P2.Controls.Add(StoreControl[rscindex]);
                    break;
                case 8:
                    AccountTypeControl.Add(new Tables.AccountTypes.AccountTypesControl(rscindex, P2, (Classes.AccountTypes)record));
                    P2.Controls.Add(AccountTypeControl[rscindex]);
                    break;
                case 9:
                    AccountTitleControl.Add(new Tables.AccountTitles.AccountTiltesControl(rscindex, P2, (AccountTitle)record));
                    P2.Controls.Add(AccountTitleControl[rscindex]);
                    break;
                case 10:
                    NotesTypesControl.Add(new Tables.NotesTypes.NotesTypeControl(rscindex, P2, (Classes.NotesTypes)record));
                    P2.Controls.Add(NotesTypesControl[rscindex]);
                    break;
                case 11:
                    EvaluationParControl.Add(new Tables.EmpEvalution.EvaluationParControl(rscindex, P2, (EmployeesEvaluationPar)record));
                    P2.Controls.Add(EvaluationParControl[rscindex]);
                    break;
                case 12:
                    BanksControl.Add(new Tables.Banks.BanksControl(rscindex, P2, (Bank)record));
                    P2.Controls.Add(BanksControl[rscindex]);
                    break;
                case 13:
                    // Unlike the other rows, this one also receives PP, the same object that the
                    // status-bar calls in this file pass first.
                    EvaluationDetailsControl.Add(new Tables.EvaluationDetails.EvaluationDetailsControl(rscindex, P2, PP, (EmployeesEvaluationDetails)record));
                    P2.Controls.Add(EvaluationDetailsControl[rscindex]);
                    break;
                case 14:
                    TaxControl.Add(new Tables.Taxes.TaxControl(rscindex, P2, (Classes.Taxes)record));
                    P2.Controls.Add(TaxControl[rscindex]);
                    break;
                case 15:
                    DiscountControl.Add(new Tables.Discounts.DiscountControl(rscindex, P2, (Classes.Discounts)record));
                    P2.Controls.Add(DiscountControl[rscindex]);
                    break;
                case 16:
                    DefBoxControl.Add(new Tables.DefBoxes.DefBoxControl(rscindex, P2, (Classes.DefBoxes)record));
                    P2.Controls.Add(DefBoxControl[rscindex]);
                    break;
                case 17:
                    CheckOwnBControl.Add(new Tables.CheckOwnB.CheckOwnBControl(rscindex, P2, (Classes.CheckOwnB)record));
                    P2.Controls.Add(CheckOwnBControl[rscindex]);
                    break;
                case 18:
                    // Category rows (type 18 here and type 49 below) also receive the form's
                    // catid.
                    CategoryAccountControl.Add(new Tables.CategoryAccount.CategoryAccountControl(rscindex, P2, catid, (Category_Account)record));
                    P2.Controls.Add(CategoryAccountControl[rscindex]);
                    break;
                case 49:
                    CategoryPlaceControl.Add(new Tables.CategoryPlace.CategoryPlaceControl(rscindex, P2, catid, (Category_Places)record));
                    P2.Controls.Add(CategoryPlaceControl[rscindex]);
                    break;
                case 19:
                    CurrMovementControl.Add(new Tables.CurrencyMovement.CurrMovementControl(rscindex, P2, (CurrenyMovement)record));
                    P2.Controls.Add(CurrMovementControl[rscindex]);
                    break;
                case 20:
                    BanksAccountsControl.Add(new Tables.BanksAccounts.BanksAccountsControl(rscindex, P2, (Classes.BanksAccounts)record));
                    P2.Controls.Add(BanksAccountsControl[rscindex]);
                    break;
                case 21:
                    PlacesControl.Add(new Tables.Places.PlaceControl(rscindex, P2, (Classes.Places)record, -1));
                    P2.Controls.Add(PlacesControl[rscindex]);
                    break;
                // Types 28 and 22 both build a RoomControl into the RoomControl list and differ
                // only in the final flag: true for 28, false for 22.
                case 28:
                    RoomControl.Add(new Tables.Resources.RoomControl(rscindex, P2, (Classes.Resources)record, true));
                    P2.Controls.Add(RoomControl[rscindex]);
                    break;
                case 22:
                    RoomControl.Add(new Tables.Resources.RoomControl(rscindex, P2, (Classes.Resources)record, false));
                    P2.Controls.Add(RoomControl[rscindex]);
                    break;
                case 23:
                    AssetControl.Add(new Tables.Resources.AssetControl(rscindex, P2, (Classes.Resources)record));
                    P2.Controls.Add(AssetControl[rscindex]);
                    break;
                case 24:
                    ItemTypeControl.Add(new Tables.ItemsTypes.ItemsTypesControl(rscindex, P2, (Classes.ItemsTypes)record));
                    P2.Controls.Add(ItemTypeControl[rscindex]);
                    break;
                case 25:
                    SuitControl.Add(new Tables.Suit.SuitControl(rscindex, P2, (Classes.Suit)record));
                    P2.Controls.Add(SuitControl[rscindex]);
                    break;
                case 26:
                    KeyWordControl.Add(new Tables.KeyWord.KeyWordControl(rscindex, P2, (KeyWords)record));
                    P2.Controls.Add(KeyWordControl[rscindex]);
                    break;
                case 27:
                    SysOpControl.Add(new Tables.SystemOption.SysOpControl(rscindex, P2, (SystemOptions)record));
                    P2.Controls.Add(SysOpControl[rscindex]);
                    break;
                case 29:
                    CarControl.Add(new Tables.Resources.CarControl(rscindex, P2, (Classes.Resources)record));
                    P2.Controls.Add(CarControl[rscindex]);
                    break;
                case 30:
                    NoteTypePrivilegeControl.Add(new Tables.NotesPrivilege.NotePrivilegeControl(rscindex, P2, (NotesTypesPrivilege)record));
                    P2.Controls.Add(NoteTypePrivilegeControl[rscindex]);
                    break;
                case 31:
                    PrivilegeControl.Add(new Tables.UserPrivilege.PrivilegeControl(rscindex, P2, (Privileges)record));
                    P2.Controls.Add(PrivilegeControl[rscindex]);
                    break;
                case 32:
                    UserGroupControl.Add(new Tables.UserGroup.UserGroupControl(rscindex, P2, (Classes.Users)record));
                    P2.Controls.Add(UserGroupControl[rscindex]);
                    break;
                case 33:
                    ItemUnitControl.Add(new Tables.ItemUnitControl(rscindex, P2, (ItemUnit)record));
                    P2.Controls.Add(ItemUnitControl[rscindex]);
                    break;
                case 34:
                    ReportVariablesControl.Add(new Tables.ReportVariables.ReportVariablesControl(rscindex, P2, (Classes.ReportVariables)record));
                    P2.Controls.Add(ReportVariablesControl[rscindex]);
                    break;
                case 35:
                    AndroidSysOpControl.Add(new Tables.AndroidSystemOptions.AndSysOpControl(rscindex, P2, (Classes.AndroidSystemOptions)record));
                    P2.Controls.Add(AndroidSysOpControl[rscindex]);
                    break;
                case 36:
                    // Type 36 reuses ResourceControl with kind 2 and the same shared list as types
                    // 1 and 3.
                    resourceControl.Add(new Tables.ResourceControl(2, rscindex, P2, (Classes.Resources)record));
                    P2.Controls.Add(resourceControl[rscindex]);
                    break;
                case 37:
                    ParticipationTypeControl.Add(new Tables.ParticipationTypeControl(rscindex, P2, (ParticipationType)record));
                    P2.Controls.Add(ParticipationTypeControl[rscindex]);
                    break;

                case 38:
                    UserFilesPrivilegeControl.Add(new Tables.UserFilesPrivilege.UserFilesPrivilegeControl(rscindex, P2, (Classes.UserFilesPrivilege)record));
                    P2.Controls.Add(UserFilesPrivilegeControl[rscindex]);
                    break;
                case 39:
                    DepreciationControl.Add(new Tables.Depreciation.DepreciationControl(rscindex, P2, (Classes.Depreciation)record));
                    P2.Controls.Add(DepreciationControl[rscindex]);
                    break;
                case 44:
                    OrderOutDateControl.Add(new Tables.OrderOutDateControl(rscindex, P2, (OrderOutDate)record));
                    P2.Controls.Add(OrderOutDateControl[rscindex]);
                    break;

                case 45:
                    CarsDaysLocationControl.Add(new Tables.CarsDaysLocation.CarControl(rscindex, P2, (Classes.Resources)record));
                    P2.Controls.Add(CarsDaysLocationControl[rscindex]);
                    break;

                case 46:
                    BanksBranchsControl.Add(new Tables.BanksBranchs.BanksBranchsControl(rscindex, P2, (Classes.BanksBranchs)record));
                    P2.Controls.Add(BanksBranchsControl[rscindex]);
                    break;

                case 47:
                    DoctorsControl.Add(new Tables.Doctors.DoctorsControl(rscindex, P2, (Classes.Doctors)record));
                    P2.Controls.Add(DoctorsControl[rscindex]);
                    break;

                case 48:
                    // Here record is a whole List<ItemsProp> rather than a single object, so one
                    // row control is built from a list of items.
                    ItemsPropControl.Add(new Tables.ItemsPropControl(rscindex, P2, (List<ItemsProp>)record));
                    P2.Controls.Add(ItemsPropControl[rscindex]);
                    break;
                
                case 50:
                    // Layout is suspended so P2 does not lay itself out while this control is
                    // constructed and added. ResumeLayout then performs the pending layout once.
                    P2.SuspendLayout();
                    ItemsType24Control.Add(new Tables.ItemsTypes24.ItemsTypesControl(rscindex, P2, (Classes.ItemsTypes24)record));
                    P2.Controls.Add(ItemsType24Control[rscindex]);
                    P2.ResumeLayout();
                    break;

                case 51:
                    shipmentControl.Add(new Tables.ShipmentControl(rscindex, P2, (Shipments)record));
                    P2.Controls.Add(shipmentControl[rscindex]);
                    break;

                case 52:
                    HrAddDiscControl.Add(new Tables.HrAddDiscControl(rscindex, P2, (HrAddDisc)record));
                    P2.Controls.Add(HrAddDiscControl[rscindex]);
                    break;
            }

            // rscindex is the count of rows in the active list and the loop bound for every save
            // method below.
            rscindex++;
            // Repositions every visible row, including the one just added, before the visibility
            // check below runs.
            orderItems();

            // Once more than NumofP2Records rows exist, each further row loaded from a record is
            // hidden, while blank rows (record null) stay visible. The index assumes P2 holds
            // NumOfP2Controls other children ahead of the rows. Example: with NumOfP2Controls 3
            // and NumofP2Records 10, the 11th loaded record makes rscindex 11 and hides
            // P2.Controls[13], the row just added.
            if (rscindex > NumofP2Records && record != null)
                P2.Controls[rscindex + NumOfP2Controls - 1].Visible = false;
        }

        //=========================< Order Items Function >=========================
        private void orderItems()
        {
            // Rows span P2's width minus _NoteTypePrivilege on each side. height_Head is the
            // running y position and starts at the top of P2. left, top and bottom collect the
            // extent of the row area for CalNumOfRecord.
            int left = 0, top = 0, bottom = 0,
                Width = P2.Width - _NoteTypePrivilege - _NoteTypePrivilege,
                height_Head = 0;
            // Places only the first child whose runtime type name ends in "HeaderControl": it goes
            // at y 0 and is stretched to the row width. After this, height_Head holds its height.
            // With no header, height_Head stays 0 and rows start at the top.
            for (int x = 0; x < P2.Controls.Count; x++)
            {
                if (P2.Controls[x].GetType().ToString().EndsWith("HeaderControl"))
                {
                    P2.Controls[x].Top = height_Head;
                    height_Head = P2.Controls[x].Bottom;
                    P2.Controls[x].Width = Width;
                    break;//أنا استخدمت ال break لسصبح هذا الكود سريع
                }
            }
            // Stacks rows in P2.Controls order. A child qualifies when it is visible and its full
            // type name ends in "Panel", or ends in "Control" but not "HeaderControl". && binds
            // tighter than ||, and the outer parentheses make the Visible test apply to both
            // alternatives. Hidden rows are therefore skipped and leave no gap.
            for (int x = 0; x < P2.Controls.Count; x++)
            {
                if ((P2.Controls[x].GetType().ToString().EndsWith("Panel")
                    || P2.Controls[x].GetType().ToString().EndsWith("Control") && !P2.Controls[x].GetType().ToString().EndsWith("HeaderControl"))
                    && P2.Controls[x].Visible)
                {
                    // top and left come from the first stacked row: top is the header's bottom,
                    // and left is that row's current Left, which this loop never changes.
                    if (top == 0)
                        top = height_Head;
                    if (left == 0)
                        left = P2.Controls[x].Left;
                    // Each row sits directly below the previous one. Example: a 30 px header and
                    // three visible 25 px rows get tops 30, 55 and 80, and height_Head ends at
                    // 105.
                    P2.Controls[x].Top = height_Head;
                    height_Head += P2.Controls[x].Height;
                    P2.Controls[x].Width = Width;
                }
            }
            // bottom is the lower edge of the last stacked row (105 in the example above), or the
            // header's bottom if no row is visible.
            if (bottom == 0)
                bottom = height_Head;
            // Passing the row area's extent here makes the scroll controls follow every relayout.
            CalNumOfRecord(left, top, bottom);
        }

        /// <summary>
        /// Places Scroll_U and Scroll_D in a column just left of the rows, with Scroll_U level with
        /// the first row and Scroll_D ending at the last row's bottom. It then stretches LineLabel
        /// between them as a vertical track.
        /// </summary>
        private void CalNumOfRecord(int left, int top, int bottom)
        {
            if (this.LineLabel == null)// لماذا هذا الكود لأنه عندما نضغط على زر جديد في الصفحة وبما انه لم يتم يبرمج الشريط الخاص لجديد عند النقر على زر جديد سوف يحدث خطأ هنا
                return;
            // Both buttons use Scroll_U's width so they line up in one column. With left 40 and a
            // 16 px Scroll_U, both Left values become 22, leaving a 2 px gap before the rows.
            this.Scroll_U.Left = left - this.Scroll_U.Width - 2;
            this.Scroll_D.Left = left - this.Scroll_U.Width - 2;
            this.Scroll_U.Top = top;
            // Scroll_D is raised by its own height so that its bottom edge equals bottom.
            this.Scroll_D.Top = bottom - this.Scroll_D.Height;
            // Centres the line under Scroll_U using integer division: 22 + 16/2 - 1 = 29 in the
            // example above.
            this.LineLabel.Left = this.Scroll_U.Left + this.Scroll_U.Width / 2 - 1;
            // The line starts 2 px below Scroll_U and ends 6 px below Scroll_D's top. Example:
            // with Scroll_U at 30 (16 px, bottom 46) and Scroll_D's top at 89, Height is 89 - 46 +
            // 4 = 47 and Top is 48.
            this.LineLabel.Height = this.Scroll_D.Top - this.Scroll_U.Bottom + 4;
            this.LineLabel.Top = this.Scroll_U.Bottom + 2;
        }
        //============================<Resource Functions>==============================
        private void ResourceUpdateOrInsert()
        {
            // allok stays true only if no check failed and no insert or update failed. It gates
            // the final success message.
            bool allok = true;
            // Rows are saved one at a time in list order. A break therefore leaves earlier rows
            // already written and later rows unsaved.
            for (int x = 0; x < rscindex; x++)
            {
                Classes.Resources rsc = resourceControl[x].getResource();
                // A ResourceId of 0 marks a row that has not been inserted yet.
                if (rsc.ResourceId == 0)//Insert
                {
                    // A new row with a blank name is skipped silently, so blank rows left in the
                    // grid do not block a save.
                    if (rsc.ResourceString.Trim().Length != 0)
                    {
                        if (formType == 1)
                        {
                            // Type 1 rows need a project. A ResourceProject of 0 moves focus to
                            // the project field and shows a message.
                            if (rsc.ResourceProject == 0)
                            {
                                allok = false;
                                resourceControl[x].SetFocusTo("ProjectString");
                                ControlsStyle.StatusBarStyle(PP, "أدخل اسم المشروع", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                            }
                        }
                        else if (formType == 3)
                        {
                            // Type 3 needs F1, F2 and F3 all non-blank. With F1 "5", F2 "" and F3
                            // "7", the first part is !(true && false), which is true, so the row
                            // fails. Only when all three are filled is the account checked, and
                            // the string "0" counts as no account.
                            if (!(rsc.ResourceF1.Trim().Length != 0 && rsc.ResourceF2.Trim().Length != 0) || rsc.ResourceF3.Trim().Length == 0)
                            {
                                allok = false;
                                ControlsStyle.StatusBarStyle(PP, "أدخل قيمة الدرس ، الإمتحان 1 ، الامتحان 2", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                            }
                            else if (rsc.ResourceAcc.Equals("0"))
                            {
                                allok = false;
                                resourceControl[x].SetFocusTo("AccountString");
                                ControlsStyle.StatusBarStyle(PP, "أدخل اسم الحساب", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                            }
                        }
                        else if (formType == _RESOURCES_Kasia /*جسد أو فرد*/)
                        {
                            // For the _RESOURCES_Kasia type, the item field must not be blank or
                            // whitespace.
                            if (rsc.ResourceItem.Trim() == "")
                            {
                                allok = false;
                                resourceControl[x].SetFocusTo("ItemString");
                                ControlsStyle.StatusBarStyle(PP, "أدخل اسم الصنف", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                            }
                        }
                        // Any validation failure ends the whole loop here, before this row is
                        // inserted.
                        if (!allok)
                        {
                            break;//break from inserting
                        }
                        // New rows are always saved as active.
                        rsc.isActive = 'Y';
                        // A failed insert clears allok and shows its own message but does not stop
                        // the loop, so later rows are still attempted.
                        if (!rsc.insert())
                        {
                            allok = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على إضافة البيانات الجديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            // The ID produced by insert is passed back to the row control before
                            // its cursor is changed.
                            resourceControl[x].lbl_RescID(rsc.ResourceId);//Set The ID
                            resourceControl[x].ChangeCursorType();
                        }
                    }
                }
                else //Update
                {
                    // An existing row may not have its name cleared. The message shown depends on
                    // formType.
                    if (rsc.ResourceString.Trim().Length == 0)
                    {
                        allok = false;
                        if (formType == 1)
                            ControlsStyle.StatusBarStyle(PP, "أدخل اسم الماكنه أو الآله", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        else if (formType == 3)
                            ControlsStyle.StatusBarStyle(PP, "أدخل اسم السيارة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        else if (formType == _RESOURCES_Kasia)
                            ControlsStyle.StatusBarStyle(PP, "أدخل اسم الفرد", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                    }
                    // Focus moves to the name field before the loop stops.
                    if (!allok)
                    {
                        resourceControl[x].SetFocusTo("ResourceString");
                        break;
                    }

                    // Existing rows go through the same per-type checks as new ones.
                    if (formType == 1)
                    {
                        if (rsc.ResourceProject == 0)
                        {
                            allok = false;
                            resourceControl[x].SetFocusTo("ProjectString");
                            ControlsStyle.StatusBarStyle(PP, "أدخل اسم المشروع", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                    }
                    else if (formType == 3)
                    {
                        if (!(rsc.ResourceF1.Trim().Length != 0 && rsc.ResourceF2.Trim().Length != 0) || rsc.ResourceF3.Trim().Length == 0)
                        {
                            allok = false;
                            ControlsStyle.StatusBarStyle(PP, "أدخل قيمة الدرس ، الإمتحان 1 ، الامتحان 2", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else if (rsc.ResourceAcc.Equals("0"))
                        {
                            allok = false;
                            resourceControl[x].SetFocusTo("AccountString");
                            ControlsStyle.StatusBarStyle(PP, "أدخل اسم الحساب", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                    }
                    else if (formType == _RESOURCES_Kasia /*جسد أو فرد*/)
                    {
                        if (rsc.ResourceItem.Trim() == "")
                        {
                            allok = false;
                            resourceControl[x].SetFocusTo("ItemString");
                            ControlsStyle.StatusBarStyle(PP, "أدخل اسم الصنف", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                    }
                    // Stops before update, so a row that fails a check is not written.
                    if (!allok)
                    {
                        break;
                    }

                    // As with insert, a failed update is reported but the loop continues with the
                    // next row.
                    if (!rsc.update())
                    {
                        allok = false;
                        ControlsStyle.StatusBarStyle(PP, "غير قادر على تعديل البيانات", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                    }
                    else
                        resourceControl[x].ChangeCursorType();
                }
            }
            // A failed insert() or update() shows its own message and clears allok, so the
            // success message does not overwrite it.
            if (allok)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
        }
        //============================< Project Functions >==============================
        private void ProjectUpdateOrInsert()
        {
            // Same insert-or-update walk as for resources, but only the project name is checked.
            bool allok = true;
            for (int x = 0; x < rscindex; x++)
            {
                Projects prj = projectControl[x].getProject();
                // A ProjectId of 0 means the row is new.
                if (prj.ProjectId == 0)//Insert
                {
                    // Blank new rows are skipped rather than reported.
                    if (prj.ProjectString.Trim().Length != 0)
                    {
                        prj.isActive = 'Y';
                        if (!prj.insert())
                        {
                            allok = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            projectControl[x].ChangeCursorType();
                            // The row then shows the ID that insert assigned.
                            projectControl[x].lbl_PrjID(prj.ProjectId);
                        }
                    }
                }
                else//Update
                {
                    // A saved project whose name is now blank goes to the else branch, which
                    // focuses the row and stops the loop.
                    if (prj.ProjectString.Trim().Length != 0)
                    {
                        if (!prj.update())
                        {
                            allok = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            projectControl[x].ChangeCursorType();
                        }

                    }
                    else
                    {
                        allok = false;
                        projectControl[x].SetFocusTo();
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم المشروع", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        break;
                    }
                }
            }
            if (allok)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
        }

        //============================< PriceList Functions >==============================

        private void PriceListUpdateOrInsert()
        {
            // Follows the project pattern, keyed on PriceListId and PriceListString.
            bool allok = true;
            for (int x = 0; x < rscindex; x++)
            {
                PriceLists pcl = pclistControl[x].getPriceList();
                if (pcl.PriceListId == 0)//Insert
                {
                    if (pcl.PriceListString.Trim().Length != 0)
                    {
                        pcl.isActive = 'Y';
                        if (!pcl.insert())
                        {
                            allok = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            // Only after a successful insert is the row's layout changed with
                            // these fixed values, before its cursor and ID label are updated. Rows
                            // that update successfully do not get this call.
                            pclistControl[x].ChangeGui(210, _BanksAccounts, 241, true);
                            pclistControl[x].ChangeCursorType();
                            pclistControl[x].lbl_PclistID(pcl.PriceListId);
                        }
                    }
                }
                else//Update
                {
                    if (pcl.PriceListString.Trim().Length != 0)
                    {
                        if (!pcl.update())
                        {
                            allok = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            pclistControl[x].ChangeCursorType();
                        }

                    }
                    else
                    {
                        // A blank name on an existing price list focuses the row and stops the
                        // loop, leaving later rows unsaved.
                        allok = false;
                        pclistControl[x].SetFocusTo();
                        ControlsStyle.StatusBarStyle(PP, "أدخل الأسعار", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        break;
                    }
                }
            }
            if (allok)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
        }

        //============================< Currency Functions >==============================

        private void CurrencyUpdateOrInsert()
        {
            // Saves currency rows and logs each saved value as a CurrenyMovement row holding the
            // previous and new value.
            bool allok = true;
            for (int x = 0; x < rscindex; x++)
            {
                Classes.Currency Cur = currencyControl[x].getCurrency();
                if (Cur.CurrId == 0)//Insert
                {
                    // A new currency needs both CurrString and CurrStr; otherwise the row is
                    // skipped without a message.
                    if (Cur.CurrString.Trim().Length != 0 && Cur.CurrStr.Trim().Length != 0)
                    {
                        Cur.isActive = 'Y';
                        if (!Cur.insert())
                        {
                            allok = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        }
                        else
                        {
                            //Add To Movement
                            CurrenyMovement CM = new CurrenyMovement();
                            // The first movement for a new currency goes from 0 to its starting
                            // value. allok does not depend on this movement insert.
                            CM.CurrId = Cur.CurrId;
                            CM.PrevVal = 0;
                            CM.NextVal = Cur.CurrVal;
                            CM.insert();
                            // The row's prevVal holds the last value logged, which the update
                            // branch compares against.
                            currencyControl[x].prevVal = CM.NextVal;
                            currencyControl[x].ChangeCursorType();
                            currencyControl[x].lbl_currencyID(Cur.CurrId);
                        }
                    }
                }
                else//Update
                {
                    // Existing currencies must keep CurrString, CurrStr and a non-zero CurrVal.
                    // Each missing value focuses its own field and stops the loop.
                    if (Cur.CurrString.Trim().Length == 0)
                    {
                        allok = false;

                        ControlsStyle.StatusBarStyle(PP, "أدخل الإختصار", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        currencyControl[x].SetFocusTo("CurrString");
                        break;
                    }
                    if (Cur.CurrStr.Trim().Length == 0)
                    {
                        allok = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل العملة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        currencyControl[x].SetFocusTo("CurrStr");
                        break;
                    }
                    if (Cur.CurrVal == 0)
                    {
                        allok = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل القيمة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        currencyControl[x].SetFocusTo("CurrVal");
                        break;
                    }
                    // A movement is logged only after the currency update itself succeeds.
                    if (!Cur.update())
                    {
                        allok = false;
                        ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                    }
                    else
                    {
                        //Add To Movement

                        CurrenyMovement CM = new CurrenyMovement();
                        CM.CurrId = Cur.CurrId;
                        // Example: prevVal 3.5 and a saved CurrVal of 3.75 log a movement from 3.5
                        // to 3.75 and set prevVal to 3.75. Saving again unchanged finds 3.75 on
                        // both sides and logs nothing.
                        CM.PrevVal = currencyControl[x].prevVal;
                        CM.NextVal = Cur.CurrVal;
                        // prevVal is advanced before the movement insert and whatever that insert
                        // returns.
                        currencyControl[x].prevVal = CM.NextVal;
                        currencyControl[x].ChangeCursorType();
                        // An unchanged value adds no movement row, so repeated saves do not fill
                        // the log.
                        if (CM.NextVal != CM.PrevVal)//If There Are Changes
                            CM.insert();

                    }

                }
            }
            // Shown only when every row passed its checks and every currency insert or update
            // succeeded.
            if (allok)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
        }
    }
}
