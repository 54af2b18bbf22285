using System.Collections.Generic;
using SelveLor.Accounts;
using System.Windows.Forms;
using SelveLor.Global;

namespace SelveLor.Accounts
{
    public partial class AccountForm : Form
    {
        private void LoadLang()
        {
            try
            {
                L_TextG.Text = Functions.getLangStr("NickName", "");
                L_TextT.Text = Functions.getLangStr("AccountType", "");
                L_AccountId.Text = Functions.getLangStr("AccountId", "");
                L_TextFather.Text = Functions.getLangStr("RelatedtoAccount", "");
                label5.Text = Functions.getLangStr("Tel2", "");
                label6.Text = Functions.getLangStr("HomeTel", "");
                label7.Text = Functions.getLangStr("WorkTel", "");
                label2.Text = Functions.getLangStr("OtherContact", "");
                label8.Text = Functions.getLangStr("Email", "");
                label3.Text = Functions.getLangStr("Address", "");
                label10.Text = Functions.getLangStr("GmailIdentity", "");
                label11.Text = Functions.getLangStr("Place", "");
                label21.Text = Functions.getLangStr("DateOfBirth", "");
                label22.Text = Functions.getLangStr("IdentityId", "");
                label23.Text = Functions.getLangStr("PassportNum", "");
                label24.Text = Functions.getLangStr("NameInOtherLang", "");
                label25.Text = Functions.getLangStr("NameInSecondLang", "");
                label26.Text = Functions.getLangStr("NickName", "");
                label39.Text = Functions.getLangStr("FirstDate", "");
                label40.Text = Functions.getLangStr("SecondDate", "");
                label27.Text = Functions.getLangStr("PriceList", "");
                label28.Text = Functions.getLangStr("Currency", "");
                label29.Text = Functions.getLangStr("Project", "");
                label37.Text = Functions.getLangStr("TaxType", "");
                label30.Text = Functions.getLangStr("MaxCeiling", "");
                label31.Text = Functions.getLangStr("RepaymentPeriod", "");
                label32.Text = Functions.getLangStr("CompanyId", "");
                label38.Text = Functions.getLangStr("DiscountType", "");
                label33.Text = Functions.getLangStr("BandAccData", "");
                label16.Text = Functions.getLangStr("Store", "");
                label4.Text = Functions.getLangStr("PosMoney", "");
                label14.Text = Functions.getLangStr("NegMoney", "");
                label1.Text = Functions.getLangStr("FNoteMoney", "");
                lbl_NoNotesFound.Text = Functions.getLangStr("NoReminders", "");
                lbl_NoAppointmentFound.Text = Functions.getLangStr("NoAppointment", "");
                label12.Text = Functions.getLangStr("GroupName", "");
                btn_JoinGroup.labelText = Functions.getLangStr("JOIN", "");
                lbl_range.Text = Functions.getLangStr("ChainRange", "");

                btn_ShowAccountRelation.labelText = Functions.getLangStr("Add", "");
                btn_Add.labelText = btn_NewGroup.labelText = btn_NewFile.labelText = btn_NewAppointment.labelText = btn_AddNote.labelText = Functions.getLangStr("New", "");

                btn_Back.labelText = Functions.getLangStr("Back", "");
                btn_Save.labelText = Functions.getLangStr("Add", "");

                L_TextName.Text = Functions.getLangStr("AccountName", "");
                chk_Freeze.Text = Functions.getLangStr("FreezeAccount", "");
                btn_linkEmpAcc.Text = Functions.getLangStr("Bind", "");
                label15.Text = label17.Text = Functions.getLangStr("EmployeeNumber", "");
                label36.Text = Functions.getLangStr("Project", "");
                label46.Text = Functions.getLangStr("AttendanceSystem", "");
                btn_Del_Emp.Text = Functions.getLangStr("Delete", "");
                L_Salary.Text = Functions.getLangStr("CostHour", "");
            }
            catch { }
        }

        private void ShowNextPrev(Style.CustomButton button)
        {
            button.Controls["Pic"].Visible = false;
            button.BringToFront();
            foreach (Control c in button.Controls)
            {
                if (c is Label)
                {
                    c.Top = 0;
                    c.Left = 0;
                    c.Size = button.Size;
                    c.Font = Style.ControlsStyle.coconFont[6];
                }
            }
            button.Visible = true;
        }

        #region Variables declaration

        //Helping names
        private const int _ADD = 0;
        private const int _EDIT = 1;
        private string accName;
        private Dictionary<string, string> dic;

        //forms declaration
        private global::SelveLor.Orders.TabControl MyTabControl;
        public Panel PP;
        private TextBox textName;
        private Label L_TextName;
        private ComboBox textG;
        private Label L_TextG;
        private PictureBox IMG;
        private Label L_TextFather;
        private TextBox textFather;
        private Label L_FatherId;
        private Label L_AccountId;
        private TextBox lbl_AccountId;
        private TextBox txt_address1;
        private Label label3;
        private TextBox txt_tels;
        private Label label2;
        private TextBox txt_tel1;
        private Label L_Tel1;
        private TextBox txt_tel3;
        private Label label6;
        private TextBox txt_tel2;
        private Label label5;
        private TextBox txt_tel4;
        private Label label7;
        private TextBox txt_address2;
        private Label label11;
        private TextBox txt_gmail;
        private Label label10;
        private TextBox txt_workTime;
        private Label label9;
        private TextBox txt_email;
        private Label label8;
        private PictureBox IMG_validTel1;
        private DataGridView dgv_notes;
        private DataGridView dgv_files;
        private Panel panel_AddRelation;
        private System.Windows.Forms.Button btn_cancelAdd;
        private System.Windows.Forms.Label L_AccountRelatedId;
        private System.Windows.Forms.Button btn_AddNewRelation;
        private Label L_RelatedName;
        private TextBox textNameRelated;
        private ComboBox comboBox_Relation;
        private Label label13;
        private DataGridView grd_ViewRelations;
        private Label L_AccountFileId;
        private TextBox textFileId;
        private Label L_TextT;
        private TextBox txt_AccType;
        private Label lbl_AccTypeId;
        private Label lbl_range;
        private Label label17;
        private Button btn_linkEmpAcc;
        private TextBox txt_employeeid;
        private Panel panel_addRelationEmpAcc;
        private Label L_Salary;
        private Label label19;
        private Label label18;
        private TextBox txt_salary;
        private ComboBox Compo_Relation;
        private TextBox txt_childNum;
        private Panel PP1;
        private Label label26;
        private Label label25;
        private Label label24;
        private Label label23;
        private Label label22;
        private Label label21;
        private DateTimePicker BDateTimePicker;
        private TextBox txt_Nickname;
        private TextBox txt_Lang2Name;
        private TextBox txt_Lang1Name;
        private TextBox txt_PassportId;
        private TextBox txt_IdentityNumber;
        private Label label29;
        private Label label28;
        private Label label27;
        private TextBox txt_project;
        private TextBox txt_Currency;
        private TextBox txt_PriceList;
        private Label lbl_project;
        private Label lbl_currency;
        private Label lbl_pricelists;
        private Panel panel2;
        private Label lbl_currencyid;
        private Label label35;
        private Label label34;
        private Label label33;
        private Label label32;
        private Label label31;
        private TextBox txt_MaxMoney;
        private Label label30;
        private TextBox txt_Days;
        private TextBox txt_BankDet;
        private TextBox txt_VerifyId;
        private DateTimePicker LastMoneyDateTime;
        private TextBox txt_LastZero;
        private ComboBox cmb_attendanceSystem;
        private Label label46;
        private Label label36;
        private ComboBox ComboRange;
        private TextBox cmb_Projects;
        private Label lbl_ProjectId;
        private Label lbl_DefDisc;
        private Label lbl_DefTax;
        private Label label38;
        private Label label37;
        private TextBox txt_DefDiscount;
        private TextBox txt_DefTax;
        private DataGridView dgv_Appointment;
        private Style.CustomButton btn_NewAppointment;
        private Panel panel_Group;
        private Label label12;
        private Label lbl_GroupID;
        private System.Windows.Forms.TextBox txt_searchGroup;
        private System.Windows.Forms.DataGridView dgv_groups;
        private System.Windows.Forms.Panel panel1;
        private Style.CustomButton btn_AddNote;
        private Style.CustomButton btn_NewFile;
        private Style.CustomButton btn_JoinGroup;
        private Style.CustomButton btn_NewGroup;
        private Style.CustomButton btn_ShowAccountRelation;
        private Label lbl_NoNotesFound;
        private Label lbl_NoAppointmentFound;
        private System.Windows.Forms.Label lbl_placeId;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_PosMoney;
        private System.Windows.Forms.TextBox txt_NegMoney;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txt_EmpNum;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btn_Del_Emp;
        private System.Windows.Forms.Label lbl_StoreId;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txt_StoreStr;
        private Timer timer1;
        private Button SAVECLK;
        private TextBox txt_FMNote;
        private Label label1;
        private DateTimePicker txt_DateS2;
        private DateTimePicker txt_DateS1;
        private Label label40;
        private Label label39;
        private TextBox txt_address1CR;
        private Label label41;
        private TextBox txt_NicknameCR;
        private DateTimePicker txt_DateS2CR;
        private DateTimePicker txt_DateS1CR;
        private Label label42;
        private Label label43;
        private Label label44;
        private TextBox txt_IdentityNumberCR;
        private DateTimePicker BDateTimePickerCR;
        private Label label47;
        private Label label48;
        private TextBox txt_tel1CR;
        private Label label45;
        private TextBox txt_tel3CR;
        private Label label49;
        private TextBox txtKnownCR;
        private Label label51;
        private Label label50;
        private ComboBox txtBloodCR;
        private ComboBox cmb_Blood;
        private Panel pnl_IMG_Options;
        private PictureBox IMG_remove;
        private PictureBox IMG_change;
        private OpenFileDialog openFileDialog1;
        private PictureBox IMG_browse;
        private Panel PP2;
        private Style.CustomButton btn_Add;
        private Panel PageContactInfo;
        private Panel PagePersonalInfo;
        private Panel PageMoneyData;
        private Panel PageAlarms;
        private Panel PageAppointment;
        private Panel PageFiles;
        private Panel PageRelatedAccounts;
        private Panel PageGroups;
        private Panel PageEmployee;
        private Panel PageCarRent;
        private Style.CustomButton btn_Back;
        private Style.CustomButton btn_Save;
        private Panel PageCarAccount;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox txtCarColor;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox txtCarType;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.TextBox txtCarModel;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.TextBox txtCarOwnerTel;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox txtCarOwner;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TextBox txtCarSerial;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TextBox txt_fuel;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.TextBox txt_ProductionDate;
        private System.Windows.Forms.CheckBox chk_Freeze;
        private System.Windows.Forms.Label lbl_particType;
        private System.Windows.Forms.DateTimePicker txt_PartDate;
        private System.Windows.Forms.Panel P_MazRa3a;
        private System.Windows.Forms.Label lbl_PrjjjId;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox txt_Prjj;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.TextBox txt_Area;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox txt_Location;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.ComboBox chk_ChickenActive;
        private Style.CustomButton btn_Prev;
        private Style.CustomButton btn_Next;

        #endregion
    }
}
