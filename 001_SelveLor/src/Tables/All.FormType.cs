/*
 * Prepares one shared list form for a table kind chosen by an integer code. setFormType stores the
 * code in formType, sets the LLL caption, gives that kind's control list a fresh empty instance
 * and appends the kind's rows to Records, taking them from static listing methods on the record
 * classes. The privilege codes (18, 31, 49) bind Combo_UserName to all users and select one. They
 * resolve that user from GlobalVars.idParameter, read once and then reset to "", and store the
 * user's category id in catid. Code 46 binds the same combo to banks, code 35 builds one checkbox
 * per user for Android profiles, and any unhandled code leaves Records as a new empty list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Tables.AccountTitles;
using SelveLor.Tables.AccountTypes;
using SelveLor.Tables.AndroidSystemOptions;
using SelveLor.Tables.Banks;
using SelveLor.Tables.BanksAccounts;
using SelveLor.Tables.BanksBranchs;
using SelveLor.Tables.CategoryAccount;
using SelveLor.Tables.CategoryPlace;
using SelveLor.Tables.CheckOwnB;
using SelveLor.Tables.Currency;
using SelveLor.Tables.CurrencyMovement;
using SelveLor.Tables.DefBoxes;
using SelveLor.Tables.Depreciation;
using SelveLor.Tables.Discounts;
using SelveLor.Tables.Doctors;
using SelveLor.Tables.EmpEvalution;
using SelveLor.Tables.KeyWord;
using SelveLor.Tables.NotesPrivilege;
using SelveLor.Tables.NotesTypes;
using SelveLor.Tables.Places;
using SelveLor.Tables.ReportVariables;
using SelveLor.Tables.Resources;
using SelveLor.Tables.Stores;
using SelveLor.Tables.Suit;
using SelveLor.Tables.SystemOption;
using SelveLor.Tables.Taxes;
using SelveLor.Tables.UserFilesPrivilege;
using SelveLor.Tables.UserGroup;
using SelveLor.Tables.UserPrivilege;
using SelveLor.Tables.Users;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Tables
{
    public partial class All : Form, IMessageFilter
    {
        /// <summary>
        /// Switches the form to the table kind given by Type; later members read formType to learn
        /// which kind of rows Records holds.
        /// </summary>
        private void setFormType(int Type)
        {
            formType = Type;
            // No case but the default clears or replaces Records, so loaded rows are appended to
            // whatever the list already holds; cases 18, 31, 46 and 49 add no rows at all.
            switch (formType)
            {
                // Cases 1, 3 and 36 all reuse resourceControl and differ only in the resource kind
                // string passed to AllResources: "Machine", "Car" and "Kasia".
                case 1: LLL.Text = "قائمة الآلات والماكنات"; resourceControl = new List<ResourceControl>(); resourceControl.Clear(); foreach (Classes.Resources temp in Classes.Resources.AllResources("Machine")) { Records.Add(temp); } break;
                case 2: LLL.Text = Functions.getLangStr("DepAndProj", ""); projectControl = new List<ProjectControl>(); projectControl.Clear(); foreach (Classes.Projects temp in Classes.Projects.AllProjects(false)) { Records.Add(temp); } break;
                case 3: LLL.Text = "قسم السيارات";  resourceControl = new List<ResourceControl>(); resourceControl.Clear(); foreach (Classes.Resources temp in Classes.Resources.AllResources("Car")) { Records.Add(temp); } break;
                case 4: LLL.Text = "قائمة الأسعار"; pclistControl = new List<PriceListsControl>(); pclistControl.Clear(); foreach (Classes.PriceLists temp in Classes.PriceLists.AllPriceLists(false)) { Records.Add(temp); } break;
                case 5: LLL.Text = "العملات"; currencyControl = new List<CurrencyControl>(); currencyControl.Clear(); foreach (Classes.Currency temp in Classes.Currency.AllCurrency()) { Records.Add(temp); } break;
                case 6: LLL.Text = "المستخدمون"; UserControl = new List<UsersControl>(); UserControl.Clear(); foreach (Classes.Users temp in Classes.Users.AllUsers()) { Records.Add(temp); } break;
                case 7: LLL.Text = "المخازن"; StoreControl = new List<StoresControl>(); StoreControl.Clear(); foreach (Classes.Stores temp in Classes.Stores.AllStores(false, false, "")) { Records.Add(temp); } break;
                case 8: LLL.Text = "أنواع الحسابات"; AccountTypeControl = new List<AccountTypesControl>(); AccountTypeControl.Clear(); foreach (Classes.AccountTypes temp in Classes.AccountTypes.AllAccountType("")) { Records.Add(temp); } break;
                case 9: LLL.Text = "ألقاب الحسابات"; AccountTitleControl = new List<AccountTiltesControl>(); AccountTitleControl.Clear(); foreach (AccountTitle temp in AccountTitle.AllAccountTitles()) { Records.Add(temp); } break;
                case 10: LLL.Text = "أنواع الملاحظات"; NotesTypesControl = new List<NotesTypeControl>(); NotesTypesControl.Clear(); foreach (Classes.NotesTypes temp in Classes.NotesTypes.AllNotesTypes(false, "عرض الكل")) { Records.Add(temp); } break;
                // The static EvaluationParControl.Sum is reset to zero before the evaluation
                // parameters are loaded, so it does not keep a value from an earlier load.
                case 11: LLL.Text = "معايير التقييم"; EvaluationParControl = new List<EvaluationParControl>(); EvaluationParControl.Clear(); Tables.EmpEvalution.EvaluationParControl.Sum = 0; foreach (EmployeesEvaluationPar temp in EmployeesEvaluationPar.AllEvaluationPars()) { Records.Add(temp); } break;
                case 12: LLL.Text = "تعريف البنوك"; BanksControl = new List<BanksControl>(); BanksControl.Clear(); foreach (Bank temp in Bank.AllBanks()) { Records.Add(temp); } break;
                case 13:
                    {
                        // Employee evaluation details take their caption, employee id and month
                        // from static members of EvaluationDetailsControl, so those must be set
                        // before this code is used.
                        LLL.Text = Tables.EvaluationDetails.EvaluationDetailsControl.AccountString;
                        EvaluationDetailsControl = new List<Tables.EvaluationDetails.EvaluationDetailsControl>();
                        EvaluationDetailsControl.Clear();
                        foreach (EmployeesEvaluationDetails temp in EmployeesEvaluationDetails.AllEvaluationDetails(Tables.EvaluationDetails.EvaluationDetailsControl.EmpID, Tables.EvaluationDetails.EvaluationDetailsControl.month)) { Records.Add(temp); }
                        // The summary for the same employee and month fills the Pos, Negatives and
                        // result text boxes; if GetResultById returns null, the next line throws
                        // NullReferenceException.
                        var result = EmployeesEvaluationResults.GetResultById(Tables.EvaluationDetails.EvaluationDetailsControl.EmpID, Tables.EvaluationDetails.EvaluationDetailsControl.month);
                        Pos.Text = result.Pos;
                        Negatives.Text = result.Neg;
                        // The this. prefix picks the form's result field, because the local
                        // variable named result hides it here.
                        this.result.Text = result.Result.ToString();
                    }
                    break;
                case 14: LLL.Text = "الضرائب"; TaxControl = new List<TaxControl>(); TaxControl.Clear(); foreach (Classes.Taxes temp in Classes.Taxes.AllTaxes()) { Records.Add(temp); } break;
                case 15: LLL.Text = "خصومات الفواتير"; DiscountControl = new List<DiscountControl>(); DiscountControl.Clear(); foreach (Classes.Discounts temp in Classes.Discounts.AllDiscounts()) { Records.Add(temp); } break;
                case 16: LLL.Text = "صناديق إفتراضية"; DefBoxControl = new List<DefBoxControl>(); DefBoxControl.Clear(); foreach (Classes.DefBoxes temp in Classes.DefBoxes.AllDefBoxes()) { Records.Add(temp); } break;
                case 17: LLL.Text = "أرقام الحسابات المحظورة"; CheckOwnBControl = new List<CheckOwnBControl>(); CheckOwnBControl.Clear(); foreach (Classes.CheckOwnB temp in Classes.CheckOwnB.AllChecksOwnB()) { Records.Add(temp); } break;
                // The handler is detached so that setting DataSource and SelectedItem below does
                // not run Combo_UserName_SelectedIndexChanged; it is attached again once the
                // selection is in place.
                case 18: Combo_UserName.SelectedIndexChanged -= Combo_UserName_SelectedIndexChanged;
                    LLL.Text = "صلاحيات الحسابات";
                    CategoryAccountControl = new List<CategoryAccountControl>(); CategoryAccountControl.Clear();
                    // The user id is found in this order: a "TableCategoryAccount" prefixed
                    // idParameter, then the current user, then the starting value 1 when there is
                    // no current user.
                    int usrID = 1;
                    if (GlobalVars.idParameter != null && GlobalVars.idParameter.StartsWith("TableCategoryAccount"))
                    {
                        GlobalVars.idParameter = GlobalVars.idParameter.Substring("TableCategoryAccount".Length);
                        // For "TableCategoryAccount12", the prefix is stripped and usrID becomes
                        // 12; for non-numeric text TryParse sets usrID to 0, which the fallback
                        // below replaces with the current user's id.
                        int.TryParse(GlobalVars.idParameter, out usrID);
                    }
                    else if (UserParameter.CurrentUser != null) usrID = UserParameter.CurrentUser.UserId;
                    // Clearing idParameter makes it a one-shot argument, so a later call does not
                    // act on the same id again.
                    GlobalVars.idParameter = "";
                    // A parsed id of zero or less falls back to the current user; this line
                    // assumes CurrentUser is set, otherwise it throws.
                    if (usrID < 1) usrID = UserParameter.CurrentUser.UserId;
                    // The user's category id is read as text and parsed; long.Parse throws if the
                    // returned value is not a whole number.
                    catid = long.Parse(Functions.GetVal("theCategoryId", "users", "userid", usrID.ToString()));
                    var userLis = Classes.Users.AllUsers();
                    Combo_UserName.DataSource = userLis;
                    Combo_UserName.DisplayMember = "UserString"; Combo_UserName.ValueMember = "UserId";
                    // First throws InvalidOperationException when no user in the list has the
                    // resolved id, for example when idParameter named a user that does not exist.
                    Combo_UserName.SelectedItem = userLis.First(it => it.UserId == usrID);
                    Combo_UserName.SelectedIndexChanged += Combo_UserName_SelectedIndexChanged;
                    break;
                // The place-privilege table resolves its user exactly as case 18 does, with the
                // same "TableCategoryAccount" prefix, and also stores the category id in catid.
                case 49: Combo_UserName.SelectedIndexChanged -= Combo_UserName_SelectedIndexChanged;
                    LLL.Text = "صلاحيات المناطق";
                    CategoryPlaceControl = new List<CategoryPlaceControl>(); CategoryPlaceControl.Clear();
                    int usrID1 = 1;
                    if (GlobalVars.idParameter != null && GlobalVars.idParameter.StartsWith("TableCategoryAccount"))
                    {
                        GlobalVars.idParameter = GlobalVars.idParameter.Substring("TableCategoryAccount".Length);
                        int.TryParse(GlobalVars.idParameter, out usrID1);
                    }
                    else if (UserParameter.CurrentUser != null) usrID1 = UserParameter.CurrentUser.UserId;
                    GlobalVars.idParameter = "";
                    if (usrID1 < 1) usrID1 = UserParameter.CurrentUser.UserId;
                    catid = long.Parse(Functions.GetVal("theCategoryId", "users", "userid", usrID1.ToString()));
                    var userLis1 = Classes.Users.AllUsers();
                    Combo_UserName.DataSource = userLis1;
                    Combo_UserName.DisplayMember = "UserString"; Combo_UserName.ValueMember = "UserId";
                    Combo_UserName.SelectedItem = userLis1.First(it => it.UserId == usrID1);
                    Combo_UserName.SelectedIndexChanged += Combo_UserName_SelectedIndexChanged;
                    break;
                // Along with the movements, the currency names are appended to Combo_CurrName with
                // AddRange, which adds to any items the combo already has.
                case 19: LLL.Text = "حركات العملات"; CurrMovementControl = new List<CurrMovementControl>(); CurrMovementControl.Clear(); foreach (CurrenyMovement temp in CurrenyMovement.AllCurrenyMovement("0")) { Records.Add(temp); } Combo_CurrName.Items.AddRange(Classes.Currency.AllCurrencyString().ToArray()); break;
                case 20: LLL.Text = "حسابات البنوك"; BanksAccountsControl = new List<BanksAccountsControl>(); BanksAccountsControl.Clear(); foreach (Classes.BanksAccounts temp in Classes.BanksAccounts.AllBanksAccounts()) { Records.Add(temp); } break;
                case 21: LLL.Text = "تعريف المناطق"; PlacesControl = new List<PlaceControl>(); PlacesControl.Clear(); foreach (Classes.Places temp in Classes.Places.AllPlaces(false)) { Records.Add(temp); } break;
                // Cases 22 and 28 load the same Room resources into RoomControl and differ only in
                // the caption.
                case 22: LLL.Text = "تعريف الطاولات"; RoomControl = new List<RoomControl>(); RoomControl.Clear(); foreach (Classes.Resources temp in Classes.Resources.AllResources(Global.Enums.ResourcesType.Room.ToString())) { Records.Add(temp); } break;
                case 23: LLL.Text = "تعريف الأصول"; AssetControl = new List<AssetControl>(); AssetControl.Clear(); foreach (Classes.Resources temp in Classes.Resources.AllResources(Global.Enums.ResourcesType.Asset.ToString())) { Records.Add(temp); } break;
                // Item types are the only kind here that show the PItemsTypesOptions and PSearch
                // panels.
                case 24: PItemsTypesOptions.Show(); PSearch.Show();
                    LLL.Text = "أنواع الأصناف"; ItemTypeControl = new List<ItemsTypes.ItemsTypesControl>(); ItemTypeControl.Clear(); foreach (Classes.ItemsTypes temp in Classes.ItemsTypes.AllItemsType(true)) { Records.Add(temp); } break;
                case 25: LLL.Text = "سجل البدلات"; SuitControl = new List<SuitControl>(); SuitControl.Clear(); foreach (Classes.Suit temp in Classes.Suit.AllSuits("0")) { Records.Add(temp); } break;
                // The Dental flag only changes the caption; the same keyword rows are loaded
                // either way.
                case 26: LLL.Text = Dental ? "تعرف انواع العلاجات" : "كلمات"; KeyWordControl = new List<KeyWordControl>(); KeyWordControl.Clear(); foreach (KeyWords temp in KeyWords.AllKeyWords()) { Records.Add(temp); } break;
                case 27: LLL.Text = "خيارات النظام";
                    SysOpControl = new List<SysOpControl>(); SysOpControl.Clear(); foreach (SystemOptions temp in SystemOptions.GetAllSysOptions()) { Records.Add(temp); } break;
                case 28: LLL.Text = "تعريف الغرف"; RoomControl = new List<RoomControl>(); RoomControl.Clear(); foreach (Classes.Resources temp in Classes.Resources.AllResources(Global.Enums.ResourcesType.Room.ToString())) { Records.Add(temp); } break;
                case 29: LLL.Text = "تعريف السيارات"; CarControl = new List<Resources.CarControl>(); CarControl.Clear(); foreach (Classes.Resources temp in Classes.Resources.AllResources(Global.Enums.ResourcesType.Car.ToString())) { Records.Add(temp); } break;
                case 30: LLL.Text = "تعريف صلاحيات"; NoteTypePrivilegeControl = new List<NotePrivilegeControl>(); NoteTypePrivilegeControl.Clear(); foreach (NotesTypesPrivilege temp in NotesTypesPrivilege.AllNotesTypes()) { Records.Add(temp); } break;
                case 31: Combo_UserName.SelectedIndexChanged -= Combo_UserName_SelectedIndexChanged;
                    LLL.Text = "الصلاحيات";
                    PrivilegeControl = new List<PrivilegeControl>(); PrivilegeControl.Clear();
                    int UsrIDx = 1;
                    // This privilege table expects idParameter as "#" followed by the id: "#7"
                    // gives UsrIDx 7, and "#abc" gives 0, which the check below turns into the
                    // current user.
                    if (GlobalVars.idParameter != null && GlobalVars.idParameter.StartsWith("#"))
                        int.TryParse(GlobalVars.idParameter.Substring(1), out UsrIDx);
                    else if (UserParameter.CurrentUser != null)
                        UsrIDx = UserParameter.CurrentUser.UserId;
                    GlobalVars.idParameter = "";
                    if (UsrIDx < 1) UsrIDx = UserParameter.CurrentUser.UserId;
                    catid = long.Parse(Functions.GetVal("theCategoryId", "users", "userid", UsrIDx.ToString()));

                    var userL = Classes.Users.AllUsers();
                    Combo_UserName.DataSource = userL;
                    Combo_UserName.DisplayMember = "UserString"; Combo_UserName.ValueMember = "UserId";
                    Combo_UserName.SelectedItem = userL.First(it => it.UserId == UsrIDx);
                    Combo_UserName.SelectedIndexChanged += Combo_UserName_SelectedIndexChanged;
                    break;
                // The groups table uses user rows as its records, the same AllUsers source as case
                // 6.
                case 32: LLL.Text = "المجموعات"; UserGroupControl = new List<UserGroupControl>(); UserGroupControl.Clear(); foreach (Classes.Users temp in Classes.Users.AllUsers()) { Records.Add(temp); } break;
                case 33: LLL.Text = "وحدات الأصناف"; ItemUnitControl = new List<ItemUnitControl>(); ItemUnitControl.Clear(); foreach (ItemUnit temp in ItemUnit.AllItemUnitsObj()) { Records.Add(temp); } break;
                case 34: LLL.Text = "خصائص التقارير"; ReportVariablesControl = new List<ReportVariablesControl>(); ReportVariablesControl.Clear(); foreach (Classes.ReportVariables temp in Classes.ReportVariables.AllReportVariables()) { Records.Add(temp); } break;
                case 35: LLL.Text = "بروفايلات الأندرويد";
                    AndroidSysOpControl = new List<AndSysOpControl>(); AndroidSysOpControl.Clear();
                    // One checkbox per user is stacked down P_AndroidProfUsers; its Tag holds the
                    // user id and its text shows UserString.
                    var userL1 = Classes.Users.AllUsers();
                    foreach (var usr in userL1)
                    {
                        CheckBox T12 = new CheckBox();
                        T12.Text = usr.UserString;
                        T12.Tag = usr.UserId;
                        T12.AutoSize = false;
                        T12.ForeColor = Color.White;
                        T12.Width = P_AndroidProfUsers.Width - 5;
                        P_AndroidProfUsers.Controls.Add(T12);
                        // Controls.Count - 1 after the Add is the new box's index, so boxes sit 24
                        // pixels apart starting at y 5: 5, 29, 53 and so on.
                        T12.Location = new Point(0, 5 + ((P_AndroidProfUsers.Controls.Count - 1) * 24));
                    }
                    SelveLor.Style.ControlsStyle.PanelBackground(P_AndroidProfUsers, 3, 4);
                    if (P_AndroidProfUsers.Controls.Count > 0)
                    { 
                        // The panel height fits every box: with 3 users it becomes 5 + 3 × 24 =
                        // 77.
                        P_AndroidProfUsers.Height = 5 + (P_AndroidProfUsers.Controls.Count * 24);
                        // The panel is placed so that its bottom edge ends 8 pixels above
                        // AndProfilesPanel and it grows upward as users are added.
                        P_AndroidProfUsers.Top = AndProfilesPanel.Top - 8 - P_AndroidProfUsers.Height;
                    }
                    panel1.Hide();
                    Combo_AndProfiles.Items.Clear();
                    Combo_AndProfiles.Items.AddRange(AndroidProfiles.GetAllProfilesStrings().ToArray());
                    // The "new profile" entry is always appended last, so the combo is never empty
                    // and setting SelectedIndex to 0 below is always valid.
                    Combo_AndProfiles.Items.Add("بروفايل جديد ...");
                    Combo_AndProfiles.SelectedIndex = 0;
                    // A count above 1 means at least one stored profile exists; the first one is
                    // then selected, and its options are loaded. With only the new-profile entry,
                    // no records are added.
                    if (Combo_AndProfiles.Items.Count > 1)
                    {
                        var Profile = AndroidProfiles.GetProfile(Combo_AndProfiles.SelectedItem.ToString(), true);
                        foreach (Classes.AndroidSystemOptions temp in Classes.AndroidSystemOptions.GetProfileSystemOptions(Profile.ProfileID)) { Records.Add(temp); }
                    }
                    break;
                case 36: LLL.Text = Functions.getLangStr("TableKasia"); resourceControl = new List<ResourceControl>(); resourceControl.Clear(); foreach (Classes.Resources temp in Classes.Resources.AllResources("Kasia")) { Records.Add(temp); } break;
                case 37: LLL.Text = "أنواع الاشتراكات"; ParticipationTypeControl = new List<ParticipationTypeControl>(); ParticipationTypeControl.Clear(); foreach (Classes.ParticipationType temp in Classes.ParticipationType.AllParticipation(false)) { Records.Add(temp); } break;
                // The group combo is bound to all group names, and the first bound group filters
                // the loaded file privileges; with no groups an empty name is passed instead.
                case 38: LLL.Text = "صلاحيات الملفات"; UserFilesPrivilegeControl = new List<UserFilesPrivilegeControl>(); UserFilesPrivilegeControl.Clear(); PGroup.Visible = true; Cmb_GroupName.DataSource = Classes.UserFilesPrivilege.AllGroupName(); foreach (Classes.UserFilesPrivilege temp in Classes.UserFilesPrivilege.AllUserFilesPrivilege(Cmb_GroupName.Items.Count > 0 ? Cmb_GroupName.SelectedItem.ToString() : "")) { Records.Add(temp); } break;
                case 39: LLL.Text = "أنواع الإهلاك"; DepreciationControl = new List<DepreciationControl>(); DepreciationControl.Clear(); foreach (Classes.Depreciation temp in Classes.Depreciation.AllDepreciation()) { Records.Add(temp); } break;
                case 44: LLL.Text = "أنواع الحالات"; OrderOutDateControl = new List<OrderOutDateControl>(); OrderOutDateControl.Clear(); foreach (Classes.OrderOutDate temp in Classes.OrderOutDate.AllOrderOutDate(false)) { Records.Add(temp); } break;
                case 45: LLL.Text = "تعريف السيارات"; CarsDaysLocationControl = new List<CarsDaysLocation.CarControl>(); CarsDaysLocationControl.Clear(); foreach (Classes.Resources temp in Classes.Resources.AllResources(Global.Enums.ResourcesType.CarDay.ToString())) { Records.Add(temp); } break;
                case 46: Combo_UserName.SelectedIndexChanged -= Combo_UserName_SelectedIndexChanged;
                    // Bank branches reuse the user combo for banks, with label5 relabelled to the
                    // bank name caption; no Records are loaded in this case.
                    var bankall = Bank.AllBanks();
                    Combo_UserName.DataSource = bankall;
                    Combo_UserName.DisplayMember = "BankString"; Combo_UserName.ValueMember = "BankId";
                    label5.Text = Functions.getLangStr("BankName");
                    LLL.Text = Functions.getLangStr("BankBranchs"); BanksBranchsControl = new List<BanksBranchsControl>(); BanksBranchsControl.Clear();
                    Combo_UserName.SelectedIndexChanged += Combo_UserName_SelectedIndexChanged;
                    break;
                case 47: LLL.Text = "الدكاترة"; DoctorsControl = new List<DoctorsControl>(); DoctorsControl.Clear(); foreach (Classes.Doctors temp in Classes.Doctors.AllDoctors()) { Records.Add(temp); } break;
                // Each record added for item properties is itself a List<ItemsProp> group, not a
                // single property object.
                case 48: LLL.Text = "صفات الأصناف"; ItemsPropControl = new List<ItemsPropControl>(); ItemsPropControl.Clear(); foreach (List<ItemsProp> temp in ItemsProp.AllItemsPro()) { Records.Add(temp); } break;
                case 52: LLL.Text = "جدول الاضافات والخصومات"; HrAddDiscControl = new List<HrAddDiscControl>(); HrAddDiscControl.Clear(); foreach (Classes.HrAddDisc temp in Classes.HrAddDisc.AllHrAddDic()) { Records.Add(temp); } break;

                case 50: LLL.Text = "أنواع الأصناف"; ItemsType24Control = new List<ItemsTypes24.ItemsTypesControl>(); ItemsType24Control.Clear(); foreach (Classes.ItemsTypes24 temp in Classes.ItemsTypes24.AllItemsType(false)) { Records.Add(temp); } break;
                case 51: LLL.Text = "الشحنات"; shipmentControl = new List<ShipmentControl>(); shipmentControl.Clear(); foreach (Shipments temp in Shipments.AllShipments()) { Records.Add(temp); } break;

                // An unhandled code replaces Records with a new empty list, and no caption or
                // control list is set.
                default: Records = new List<object>(); break;
            }
        }
    }
}
