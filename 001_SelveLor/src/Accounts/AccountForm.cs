/*
 * Shows one account card for adding a new account or editing a saved one, and the constructor
 * picks which by the id string it is given. For a new account it fills defaults for the parent,
 * the type and zero opening money; for a saved one it loads the stored values through LoadAccount.
 * formType, set by setFormType, decides the Add or Save label, whether Prev and Next show, and
 * whether a change of the parent id gives the account a fresh id. The first paint of PP attaches
 * the lookup searchers once and fills the poultry and participation fields from the account's
 * phone fields. CheckTrainer and CheckChicken read the type id label again to set the employee
 * flag and the poultry controls.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using SelveLor.Style;
using SelveLor.Global;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Itqan2024;
using SelveLor.Orders;

namespace SelveLor.Accounts
{
    public partial class AccountForm : Form
    {

        #region Fields
        /// <summary>
        /// True when the constructor's participationType is 1; on first paint it turns tel3 and
        /// tel4 into participation fields and gives tel2 a participation-type search.
        /// </summary>
        private bool participation;
        Classes.Accounts account;
        /// <summary>
        /// L_FatherId_TextChanged and PP_Paint test the literals 0 and 1 directly, while
        /// setFormType stores the enum values.
        /// </summary>
        private int formType;//0:Add  1:Update
        /// <summary>
        /// Holds either a type name or a type id, and "2" gets special handling; for a saved
        /// account, PP_Paint replaces it with the type's text before building the type searcher's
        /// source name.
        /// </summary>
        string DefType;
        /// <summary>
        /// Set at the end of the first PP_Paint so later paints do not create the searchers again.
        /// </summary>
        private bool isNotFirstTime = false;//if form is showing for the first time
        /// <summary>
        /// Set from the Phone-Validate-Add-Prefix option; when it is true, edits to tel1 go through
        /// validateTelNum.
        /// </summary>
        bool ToValidateNum;
        bool ChichenActive;
        /// <summary>
        /// addRelEmpAcc becomes true once an employee number is linked in button1_Click; isEmp is
        /// recomputed by CheckTrainer from the type id label.
        /// </summary>
        bool First = true, Err, errorbysave, addRelEmpAcc, isNotFirstTime_ForRelations, isEmp;
        /// <summary>
        /// The employee id the account had when it was loaded; it stays "" for a new account.
        /// </summary>
        string oldEmpId = "";
        /// <summary>
        /// Any option value other than exactly "N" turns the car tabs on, while AutoEmployee below
        /// needs exactly "Y".
        /// </summary>
        readonly bool CarRentingInfo = SystemOptions.GetVal("Car-Renting") != "N";
        readonly bool AutoEmployee = SystemOptions.GetVal("Auto-Employee") == "Y";
        /// <summary>Where the account pictures go on the file server, and their size there.</summary>
        readonly string dir = "UserFiles/Accounts" + Vars.DirPrefix + "/";
        readonly int[] ImageDim = { 300, 300 };
        #endregion

        /// <summary>
        /// The account card. accountId is the account to edit, or "0" for a new one, which may
        /// carry its parent and type name ("0" + parent + SEPD2 + type); participationType 1 opens
        /// a participation account; defType is the type whose accounts the type box offers.
        /// </summary>
        public AccountForm(string accountId, int participationType, string defType)
        {
            // Must run first, because every following line sets controls that it creates.
            InitializeComponent();
            participation = participationType == 1;
            // A null type becomes "" so the later Equals("") and string comparisons work.
            DefType = defType ?? "";
            ToValidateNum = SystemOptions.GetVal("Phone-Validate-Add-Prefix") == "Y";
            ChichenActive = SystemOptions.GetVal("Chicken-Accounts") == "Y";
            ComboRange.Enabled = SystemOptions.GetVal("Enable-Chrange") == "Y";
            LoadLang();

            // The tab titles come from language strings, and PP_Paint later selects the contact
            // tab by the same "ContactData" string.
            MyTabControl.AddItemToTab(PageContactInfo, Global.Functions.getLangStr("ContactData"));
            MyTabControl.AddItemToTab(PagePersonalInfo, Global.Functions.getLangStr("PersonalData"));
            MyTabControl.AddItemToTab(PageMoneyData, Global.Functions.getLangStr("MoneyData"));
            MyTabControl.AddItemToTab(PageGroups, Global.Functions.getLangStr("Groups"));
            MyTabControl.AddItemToTab(PageAlarms, Global.Functions.getLangStr("Reminders"));
            MyTabControl.AddItemToTab(PageAppointment, Global.Functions.getLangStr("Appointments"));
            MyTabControl.AddItemToTab(PageFiles, Global.Functions.getLangStr("Files"));
            MyTabControl.AddItemToTab(PageRelatedAccounts, Global.Functions.getLangStr("RelatedAccounts"));
            MyTabControl.AddItemToTab(PageEmployee, Global.Functions.getLangStr("Employee"));
            if (CarRentingInfo)
            {
                MyTabControl.AddItemToTab(PageCarRent, Global.Functions.getLangStr("CarRent"));
                MyTabControl.AddItemToTab(PageCarAccount, Global.Functions.getLangStr("CarData"));
            }
            cmb_attendanceSystem.DataSource = HrAttSystem.GetAvailableAttendanceSystems();
            cmb_attendanceSystem.DisplayMember = "SysString";
            cmb_attendanceSystem.ValueMember = "SysId";

            // A leading "0" marks a new account, and the rest is split on SEPD2: for example "0" +
            // "101" + SEPD2 + "Customers" gives ["101", "Customers"], and a bare "0" gives [""].
            if (accountId.StartsWith("0"))
            {
                account = new Classes.Accounts();
                // The form type is set before L_FatherId changes below, so its TextChanged handler
                // already sees a new account and asks for the parent's next id.
                setFormType((int)Enums.FormType.New);
                string[] parts = accountId.Substring(1).Split(Welcome.Globals.GlobalVars.SEPD2);
                // The tree's "add main account" (Account__2) names the parent in fatherId and the type by its id.
                if (parts[0] == "" && DefType == "2") parts[0] = Classes.Database.GlobalVars.fatherId ?? "";
                // Setting L_FatherId fires L_FatherId_TextChanged, which fills lbl_AccountId with
                // the next id under this parent.
                if (parts[0] != "")
                {
                    textFather.Text = Classes.Accounts.RetreiveAccountString(parts[0]);
                    L_FatherId.Text = parts[0];
                }
                // The type is looked up only when no type name came in the id string, and it
                // matches DefType against either the type's name or its id.
                AccountTypes type = parts.Length > 1 ? null : AccountTypes.AllAccountType("", null).Find(t => t.AccountTypeString == DefType || t.AccountTypeId.ToString() == DefType);
                // The type's default parent is used only when the id string gave no parent.
                if (type != null && L_FatherId.Text == "")
                {
                    textFather.Text = Classes.Accounts.RetreiveAccountString(type.DefParent);
                    L_FatherId.Text = type.DefParent;
                }
                // The name comes from the found type, else from the passed name, else is "". The
                // id falls back to Minor, so a type passed by name alone still shows Minor's id.
                txt_AccType.Text = type?.AccountTypeString ?? (parts.Length > 1 ? parts[1] : "");
                lbl_AccTypeId.Text = type?.AccountTypeId.ToString() ?? ((int)Enums.AccountType.Minor).ToString();
                txt_PosMoney.Text = txt_NegMoney.Text = "0";
                chk_Freeze.Tag = "Y";
                // The first title, with its picture till the user chooses one.
                textG.SelectedIndex = 0;
            }
            else
            {
                // Modify is set before LoadAccount, so the parent id that LoadAccount writes does
                // not make L_FatherId_TextChanged generate a new id.
                account = new Classes.Accounts(accountId);
                setFormType((int)Enums.FormType.Modify);
                LoadAccount();
            }
            // Both checks run after either branch has filled lbl_AccTypeId, which they read.
            CheckTrainer();
            CheckChicken();
            timer1.Enabled = true;
        }

        /// <summary>Shows the saved account in the boxes.</summary>
        private void LoadAccount()
        {
            accName = account.AccountString;
            textName.Text = account.AccountString;
            lbl_AccountId.Text = account.AccountId;
            // This fires L_FatherId_TextChanged, but with formType Modify only CheckChicken runs
            // there.
            L_FatherId.Text = account.ParentId;
            textFather.Text = Classes.Accounts.RetreiveAccountString(account.ParentId);
            lbl_AccTypeId.Text = account.AccountType.ToString();
            // Each GetVal call looks up a display string in the named table by the stored id, for
            // example the type's name from accounttypes.
            txt_AccType.Text = Global.Functions.GetVal("AccountTypeString", "accounttypes", "AccountTypeId", account.AccountType.ToString());
            // The title is stored as a 1-based number: title 3 with five items selects index 2,
            // and a title past the list selects nothing (-1).
            textG.SelectedIndex = account.AccountTitle - 1 < textG.Items.Count ? account.AccountTitle - 1 : -1;
            ComboRange.SelectedItem = account.ChRange.ToString();
            textFileId.Text = account.SpecialId;
            txt_tel1.Text = account.Tel1;
            txt_tel2.Text = account.Tel2;
            txt_tel3.Text = account.Tel3;
            txt_tel4.Text = account.Tel4;
            txt_tels.Text = account.AccountTels;
            txt_email.Text = account.Email;
            txt_gmail.Text = account.Gmail;
            txt_workTime.Text = account.WorkTime;
            txt_address1.Text = account.AccountAddress;
            lbl_placeId.Text = account.Address.ToString();
            txt_address2.Text = Global.Functions.GetVal("AddressString", "places", "AddressId", account.Address.ToString());
            BDateTimePicker.Value = account.BirthDate;
            txt_IdentityNumber.Text = account.Identity;
            txt_PassportId.Text = account.Passport;
            txt_Lang1Name.Text = account.NameLang1;
            txt_Lang2Name.Text = account.NameLang2;
            txt_Nickname.Text = account.Nickname;
            txt_DateS1.Value = account.dates1;
            txt_DateS2.Value = account.dates2;
            // A stored IsActive of 'F' means frozen; the tag keeps "Y" for frozen and otherwise
            // the IsActive character as a string.
            chk_Freeze.Checked = account.IsActive == 'F';
            chk_Freeze.Tag = account.IsActive == 'F' ? "Y" : account.IsActive.ToString();
            lbl_currencyid.Text = account.DefCurr.ToString();
            txt_Currency.Text = Global.Functions.GetVal("CurrString", "currency", "CurrId", account.DefCurr.ToString());
            lbl_pricelists.Text = account.DefPrc.ToString();
            txt_PriceList.Text = Global.Functions.GetVal("PriceListString", "pricelists", "PriceListId", account.DefPrc.ToString());
            lbl_project.Text = account.DefPrj.ToString();
            txt_project.Text = Global.Functions.GetVal("ProjectString", "projects", "ProjectId", account.DefPrj.ToString());
            lbl_DefTax.Text = account.DefTax.ToString();
            txt_DefTax.Text = Global.Functions.GetVal("TaxString", "taxes", "TaxId", account.DefTax.ToString());
            lbl_DefDisc.Text = account.DefMin.ToString();
            txt_DefDiscount.Text = Global.Functions.GetVal("DiscountString", "discounts", "DiscountId", account.DefMin.ToString());
            lbl_StoreId.Text = account.DefStore.ToString();
            txt_StoreStr.Text = Global.Functions.GetVal("StoreString", "stores", "StoreId", account.DefStore.ToString());
            txt_MaxMoney.Text = account.MaxMoney.ToString();
            txt_Days.Text = account.Days;
            txt_VerifyId.Text = account.VerifiedId;
            txt_BankDet.Text = account.BankDetails;
            txt_LastZero.Text = account.LastZeroPoint.ToString();
            LastMoneyDateTime.Value = account.LastMoney;
            oldEmpId = account.EmployeeId;
            // The opening balance row; when there is none, both amounts show 0 and the note is
            // left as it was.
            MoneyDet opening = MoneyDet.retreiveMoneyDet(account.AccountId);
            txt_PosMoney.Text = opening == null ? "0" : opening.MoneyPos.ToString();
            txt_NegMoney.Text = opening == null ? "0" : opening.MoneyNeg.ToString();
            if (opening != null) txt_FMNote.Text = opening.MoneyDetString;
            // Runs last, after the title index has already set a placeholder picture through
            // textG_SelectedIndexChanged.
            putAccountImage();
        }

        /// <summary>0 a new account (Add), 1 a saved one (Save changes it).</summary>
        private void setFormType(int type)
        {
            formType = type;
            btn_Save.labelText = Global.Functions.getLangStr(type == (int)Enums.FormType.New ? "Add" : "Save", "");
            // Stepping to the previous or next account makes sense only for a saved one.
            btn_Prev.Visible = btn_Next.Visible = type == (int)Enums.FormType.Modify;
        }

        /// <summary>An account of a type of employees (trainers) gets the employee tab's data.</summary>
        private void CheckTrainer()
        {
            // False when the type id label is not a number, when the type is not found, or when
            // its isEmp is anything but "Y".
            isEmp = int.TryParse(lbl_AccTypeId.Text, out int typeId) && AccountTypes.retreive(typeId)?.isEmp == "Y";
        }

        /// <summary>The poultry farms' data (Chicken-Accounts): an area, a location and a project for a main account, a state and a date for the others.</summary>
        private void CheckChicken()
        {
            // Type id "2" gets the farm panel, with area, location and project; every other type
            // gets the state box and date instead.
            P_MazRa3a.Visible = ChichenActive && lbl_AccTypeId.Text == "2";
            chk_ChickenActive.Visible = txt_PartDate.Visible = ChichenActive && lbl_AccTypeId.Text != "2";
            if (P_MazRa3a.Visible) P_MazRa3a.BringToFront();
        }

        /// <summary>Links the employee number typed in txt_employeeid to the account: the employee's data are saved with it.</summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Does nothing when the number is blank or "0", or when CheckExistByEmpID finds it;
            // otherwise it swaps the link controls for the relation panel and fills defaults.
            if (txt_employeeid.Text.Trim() == "" || txt_employeeid.Text.Trim() == "0" || Employee.CheckExistByEmpID(txt_employeeid.Text.Trim())) return;
            label17.Visible = txt_employeeid.Visible = btn_linkEmpAcc.Visible = false;
            panel_addRelationEmpAcc.Visible = true;
            addRelEmpAcc = true;
            txt_EmpNum.Text = txt_employeeid.Text.Trim();
            // Empty child count and salary become "0", and an unselected relation becomes the
            // first item, so the panel starts with usable values.
            if (txt_childNum.Text == "") txt_childNum.Text = "0";
            if (txt_salary.Text == "") txt_salary.Text = "0";
            if (Compo_Relation.SelectedIndex < 0) Compo_Relation.SelectedIndex = 0;
        }

        /// <summary>The account's appointments (notes of type Appointment).</summary>
        private void PopulateAppointmentGrid()
        {
            dgv_Appointment.DataSource = account.Appointments();
            // The "none found" label shows only when the bound list has no rows.
            lbl_NoAppointmentFound.Visible = dgv_Appointment.Rows.Count == 0;
        }

        /// <summary>The accounts related to this one and how.</summary>
        private void PopulateUserRelations()
        {
            grd_ViewRelations.DataSource = AccountRelation.GetAccountRelations(account.AccountId);
        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            //in sence activities in this function will occur only once - iteration only once over the function
            if (!isNotFirstTime)
            {
                // Each searcher is given the hosting controls, the text box, the label that
                // receives the chosen id, and a source name such as "AccountParent" or "Group".
                A_Searcher Ap = new A_Searcher(PP1, PP1, textFather, L_FatherId, L_FatherId, textName, "AccountParent", 6, 4, 0, false);
                A_Searcher S = new A_Searcher(panel_Group, panel1, txt_searchGroup, lbl_GroupID, lbl_GroupID, txt_searchGroup, "Group", 4, 4, 0, false);
                A_Searcher Pr = new A_Searcher(panel2, PageGroups, txt_PriceList, lbl_pricelists, lbl_pricelists, txt_PriceList, "pricelist", 4, 4, 0, false);
                A_Searcher c = new A_Searcher(panel2, PageGroups, txt_Currency, lbl_currency, lbl_currencyid, txt_Currency, "CurrVal", 4, 4, 0, false);
                A_Searcher Pp = new A_Searcher(panel2, PageGroups, txt_project, lbl_project, lbl_project, txt_project, "project", 4, 4, 0, false);
                A_Searcher Asss = new A_Searcher(panel_addRelationEmpAcc, PageEmployee, cmb_Projects, lbl_ProjectId, lbl_ProjectId, cmb_Projects, "project", 4, 4, 0, false);
                A_Searcher T = new A_Searcher(panel2, PageGroups, txt_DefTax, lbl_DefTax, lbl_DefTax, txt_DefTax, "tax", 4, 4, 0, false);
                A_Searcher Di = new A_Searcher(panel2, PageGroups, txt_DefDiscount, lbl_DefDisc, lbl_DefDisc, txt_DefDiscount, "Discount", 4, 4, 0, false);
                A_Searcher pl = new A_Searcher(PageContactInfo, PP2, txt_address2, lbl_placeId, lbl_placeId, txt_address2, "Place", 4, 4, 0, false);
                A_Searcher ss = new A_Searcher(panel2, PageContactInfo, txt_StoreStr, lbl_StoreId, lbl_StoreId, txt_PosMoney, "Store", 4, 4, 0, false);
                A_Searcher mazraa3a = new A_Searcher(P_MazRa3a, PP, txt_Prjj, lbl_PrjjjId, lbl_PrjjjId, txt_Prjj, "project", 4, 4, 0, false);
                if (ChichenActive)
                {
                    // Non-main accounts keep the poultry state index in Tel3 (blank counts as 0)
                    // and a date in Tel4, which is applied only if it parses.
                    if (lbl_AccTypeId.Text != "2")
                    {
                        txt_tel2.Tag = "0";
                        ControlsStyle.TextBox_Effects(txt_tel2, "0", false);
                        txt_tel2.Text = account.Tel2;
                        chk_ChickenActive.SelectedIndex = int.Parse(String.IsNullOrWhiteSpace(account.Tel3) ? "0" : account.Tel3.Trim());
                        DateTime t4;
                        if (DateTime.TryParse(account.Tel4?.Trim(), out t4))
                            txt_PartDate.Value = t4;
                    }
                    else
                    {
                        // Main accounts keep the area in Tel2 and the location in Tel3, and the
                        // project box shows the default project when one is set.
                        txt_Area.Text = account.Tel2.Trim();
                        txt_Location.Text = account.Tel3;
                        if (account.DefPrj != 0)
                        {
                            txt_Prjj.Enabled = false;
                            txt_Prjj.Text = Projects.retreiveProjectString(account.DefPrj.ToString());
                            lbl_PrjjjId.Text = account.DefPrj.ToString();
                            txt_Prjj.Enabled = true;
                        }
                    }
                }
                // For participation accounts, the date picker takes tel4's place and tel2 searches
                // participation types.
                if (participation)
                {
                    txt_tel3.Tag = "0";
                    ControlsStyle.TextBox_Effects(txt_tel3, "0", false);
                    txt_PartDate.Visible = true;
                    txt_PartDate.BringToFront();
                    txt_tel4.Visible = false;
                    A_Searcher Parti = new A_Searcher(PageContactInfo, PP2, txt_tel2, lbl_particType, lbl_particType, txt_tel2, "ParticipationType", 4, 4, 0, false);
                }
                // The type searcher is attached for new accounts and for saved accounts whose type
                // is not "2". An empty DefType uses "AccountTypeCombo1"; otherwise the source name
                // ends with DefType, for example "AccountTypeComboDef" + "Customers".
                if (formType == 0 || (Classes.Accounts.RetreiveAccountType(account.AccountId) != "2" && formType == 1))
                {
                    if (formType == 1)
                    {
                        DefType = txt_AccType.Text;
                    }
                    if (DefType.Equals(""))
                        new A_Searcher(PP1, PP1, txt_AccType, lbl_AccTypeId, lbl_AccTypeId, txt_AccType, "AccountTypeCombo1", 6, 6, 0, false);
                    else
                        new A_Searcher(PP1, PP1, txt_AccType, lbl_AccTypeId, lbl_AccTypeId, txt_AccType, "AccountTypeComboDef" + DefType, 6, 6, 0, false);
                }
                // Set only after all the wiring, so the next paint skips this whole block.
                isNotFirstTime = true;
                MyTabControl.SelectTab(Global.Functions.getLangStr("ContactData"));
                textName.Focus();
            }
        }
        private void textG_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This reduces to "Tag is null or not $": a "$" tag keeps a chosen picture, and
            // otherwise title index 2 loads NoP2.png. The null test comes first so ToString is
            // never called on null.
            if ((IMG.Tag == null || IMG.Tag.ToString() == "noImage") || IMG.Tag.ToString() != "$")
            {
                IMG.Image = Image.FromFile("SystemFiles/G-Imgs/NoP" + textG.SelectedIndex.ToString() + ".png");
                IMG.Tag = "noImage";
            }
        }
        private void L_FatherId_TextChanged(object sender, EventArgs e)
        {
            // Only a new account takes a fresh id, namely the parent's next id; clearing the
            // parent also clears the id.
            if (formType.Equals(0))
            {
                if (!string.IsNullOrEmpty(L_FatherId.Text.Trim()))
                    lbl_AccountId.Text = account.AccountId = Classes.Accounts.getNextIdOf(L_FatherId.Text.Trim());
                else
                    lbl_AccountId.Text = account.AccountId = "";
            }
            CheckChicken();
        }
        private void validation_textChanged(object sender, EventArgs e)
        {
            // Skips all of this whenever the tel1 caption contains the given text.
            if (L_Tel1.Text.Contains("ملاحظ")) return;
            if (((TextBox)sender).Equals(txt_tel1) && ToValidateNum)
            {
                string argTele = txt_tel1.Text.Trim();
                string finalTelNum = Global.Functions.validateTelNum(argTele);
                // An empty result from validateTelNum marks the number as invalid; a valid result
                // replaces what the user typed.
                if (!finalTelNum.Equals(""))
                {
                    txt_tel1.Text = finalTelNum;
                    IMG_validTel1.Image = Image.FromFile("SystemFiles/V-Imgs/valid.png");
                }
                else
                {
                    IMG_validTel1.Image = Image.FromFile("SystemFiles/V-Imgs/invalid.png");
                }
            }
            // The assignments chain from right to left, so whichever box raised the event, its
            // text is copied into tel1, the car-rent phone and the car-owner phone.
            txt_tel1CR.Text = txt_tel1.Text = txtCarOwnerTel.Text = ((TextBox)sender).Text;
        }
    }
}
