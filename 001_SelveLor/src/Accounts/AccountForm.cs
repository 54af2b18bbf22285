using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using SelveLor.Style;
using SelveLor.Global;
using SelveLor.Classes;
using SelveLor.Itqan2024;
using SelveLor.Orders;

namespace SelveLor.Accounts
{
    public partial class AccountForm : Form
    {

        #region Fields
        private bool participation;
        Classes.Accounts account;
        private int formType;//0:Add  1:Update
        string DefType;
        private bool isNotFirstTime = false;//if form is showing for the first time
        bool ToValidateNum;
        bool ChichenActive;
        #endregion

        /// <summary>
        /// Runs its setup once, on the first paint, when the controls are laid out; isNotFirstTime
        /// blocks every later repaint from creating the searchers again.
        /// </summary>
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            //in sence activities in this function will occur only once - iteration only once over the function
            if (!isNotFirstTime)
            {
                // Each A_Searcher is built from a container, a text box, the label that gets the
                // chosen id and a lookup key; the objects are not kept, only their construction is
                // needed here.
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
                // When ChichenActive is set, the Tel2 to Tel4 fields of the account hold other
                // data: for a type other than "2" a status index in Tel3 and a date in Tel4, for
                // type "2" an area and a location.
                if (ChichenActive)
                {
                    if (lbl_AccTypeId.Text != "2")
                    {
                        txt_tel2.Tag = "0";
                        ControlsStyle.TextBox_Effects(txt_tel2, "0", false);
                        txt_tel2.Text = account.Tel2;
                        // A blank Tel3 selects index 0; a non-numeric Tel3 makes int.Parse throw.
                        chk_ChickenActive.SelectedIndex = int.Parse(String.IsNullOrWhiteSpace(account.Tel3) ? "0" : account.Tel3.Trim());
                        DateTime t4;
                        // A Tel4 that is missing or not a date leaves the picker at its current
                        // value.
                        if (DateTime.TryParse(account.Tel4?.Trim(), out t4))
                            txt_PartDate.Value = t4;
                    }
                    else
                    {
                        txt_Area.Text = account.Tel2.Trim();
                        txt_Location.Text = account.Tel3;
                        if (account.DefPrj != 0)
                        {
                            // The project box is disabled while its text and id are filled in and
                            // enabled again afterwards.
                            txt_Prjj.Enabled = false;
                            txt_Prjj.Text = Projects.retreiveProjectString(account.DefPrj.ToString());
                            lbl_PrjjjId.Text = account.DefPrj.ToString();
                            txt_Prjj.Enabled = true;
                        }
                    }
                }
                // In participation mode the date picker takes the place of txt_tel4, and txt_tel2
                // becomes a lookup for the participation type.
                if (participation)
                {
                    txt_tel3.Tag = "0";
                    ControlsStyle.TextBox_Effects(txt_tel3, "0", false);
                    txt_PartDate.Visible = true;
                    txt_PartDate.BringToFront();
                    txt_tel4.Visible = false;
                    A_Searcher Parti = new A_Searcher(PageContactInfo, PP2, txt_tel2, lbl_particType, lbl_particType, txt_tel2, "ParticipationType", 4, 4, 0, false);
                }
                // The account type lookup is offered for every new account, and for an existing
                // one only when its stored type is not "2".
                if (formType == 0 || (Classes.Accounts.RetreiveAccountType(account.AccountId) != "2" && formType == 1))
                {
                    if (formType == 1)
                    {
                        // When editing, the current type text decides which list of default types
                        // is loaded.
                        DefType = txt_AccType.Text;
                    }
                    // DefType must not be null here; an empty value loads the general type list.
                    if (DefType.Equals(""))
                        new A_Searcher(PP1, PP1, txt_AccType, lbl_AccTypeId, lbl_AccTypeId, txt_AccType, "AccountTypeCombo1", 6, 6, 0, false);
                    else
                        new A_Searcher(PP1, PP1, txt_AccType, lbl_AccTypeId, lbl_AccTypeId, txt_AccType, "AccountTypeComboDef" + DefType, 6, 6, 0, false);
                }
                isNotFirstTime = true;
                // The first tab and the focus are set only after setup, so the name box is ready
                // for input.
                MyTabControl.SelectTab(Global.Functions.getLangStr("ContactData"));
                textName.Focus();
            }
        }
        private void textG_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Because of the last test, the placeholder image replaces the picture whenever the
            // tag is anything other than "$".
            if ((IMG.Tag == null || IMG.Tag.ToString() == "noImage") || IMG.Tag.ToString() != "$")
            {
                // The file name comes from the selected index, so index 2 loads NoP2.png from the
                // relative SystemFiles folder.
                IMG.Image = Image.FromFile("SystemFiles/G-Imgs/NoP" + textG.SelectedIndex.ToString() + ".png");
                IMG.Tag = "noImage";
            }
        }
        private void L_FatherId_TextChanged(object sender, EventArgs e)
        {
            // Only a new account gets a generated code under its parent; an existing account keeps
            // the code it has.
            if (formType.Equals(0))
            {
                if (!string.IsNullOrEmpty(L_FatherId.Text.Trim()))
                    lbl_AccountId.Text = account.AccountId = Classes.Accounts.getNextIdOf(L_FatherId.Text.Trim());
                else
                    lbl_AccountId.Text = account.AccountId = "";
            }
            // Runs on every parent change, in add mode and in edit mode.
            CheckChicken();
        }
        private void validation_textChanged(object sender, EventArgs e)
        {
            // While the Tel1 label contains this text the field is treated as a note, so it is
            // neither checked nor copied.
            if (L_Tel1.Text.Contains("ملاحظ")) return;
            if (((TextBox)sender).Equals(txt_tel1) && ToValidateNum)
            {
                string argTele = txt_tel1.Text.Trim();
                string finalTelNum = Global.Functions.validateTelNum(argTele);
                // An empty result means the number is invalid; a valid number is replaced by its
                // formatted form.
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
            // Whichever box raised the event, its text is copied to all three phone boxes so they
            // stay the same. Setting txt_tel1 again can raise this event again.
            txt_tel1CR.Text = txt_tel1.Text = txtCarOwnerTel.Text = ((TextBox)sender).Text;
        }
    }
}
