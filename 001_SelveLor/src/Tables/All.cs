/*
 * Declares part of a Windows Forms window whose behaviour is chosen by an integer type code passed
 * to its constructor, matched against 52 named constants. For each kind of row control it keeps a
 * typed list field, and every one of those lists starts null. It also holds several counters and
 * flags. The form registers itself as an application-wide message filter and handles the mouse
 * wheel on panel P2. Two thin wrappers over Global.User32 give it a window handle from a screen
 * point and a way to send that window a message. Construction runs in a fixed order: controls are
 * created, then the filter and wheel handler are attached, and only then is the type code applied
 * and the header added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using Microsoft.SqlServer.Server;
using System.Runtime.InteropServices;
using SelveLor.Classes.Database;
using SelveLor.Tables.Banks;
using SelveLor.Tables.EmpEvalution;
using SelveLor.Tables.EvaluationDetails;
using SelveLor.Tables.Taxes;
using SelveLor.Tables.Discounts;
using SelveLor.Tables.DefBoxes;
using SelveLor.Tables.CheckOwnB;
using SelveLor.Tables.Places;
using SelveLor.Tables.Resources;
using SelveLor.Tables.ItemsTypes;
using SelveLor.Tables.Suit;
using SelveLor.Tables.KeyWord;
using SelveLor.Tables.SystemOption;
using SelveLor.Tables.AccountTypes;
using SelveLor.Tables.AccountTitles;
using SelveLor.Tables.Users;
using SelveLor.Tables.Stores;
using SelveLor.Tables.NotesTypes;
using SelveLor.Tables.Currency;
using SelveLor.Tables.NotesPrivilege;
using SelveLor.Tables.UserPrivilege;
using SelveLor.Tables.UserGroup;
using SelveLor.Tables.ReportVariables;
using SelveLor.Tables.AndroidSystemOptions;
using SelveLor.Tables.UserFilesPrivilege;
using SelveLor.Tables.Depreciation;
using SelveLor.Tables.CarsDaysLocation;
using SelveLor.Tables.BanksBranchs;
using SelveLor.Tables.Doctors;
using SelveLor.Tables.ItemsTypes24;

namespace SelveLor.Tables
{
    public partial class All : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {
        /// <summary>
        /// This returns the handle of the window under the mouse (Global.User32).
        /// </summary>
        private static IntPtr WindowFromPoint(Point pt) => Global.User32.WindowFromPoint(pt);

        /// <summary>
        /// Passes hWnd, msg and both parameters through unchanged to Global.User32.SendMessage and
        /// returns its result, so a handle obtained from WindowFromPoint above can be used directly
        /// as hWnd.
        /// </summary>
        private static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp) => Global.User32.SendMessage(hWnd, msg, wp, lp);

        /// <summary>
        /// None of these control fields has an initializer, so each is null until assigned. The
        /// constructor calls InitializeComponent before touching any of them. PP, Scroll_D,
        /// Scroll_U and LineLabel are public, so code outside this class can reach them, while the
        /// rest are private.
        /// </summary>
        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Label LLL;
        private Microsoft.Reporting.WinForms.ReportViewer report_Projects;
        private SelveLor.Style.CustomButton btn_Save;
        private SelveLor.Style.CustomButton btn_Back;
        private SelveLor.Style.CustomButton btn_Print;
        private SelveLor.Style.CustomButton btn_Search;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.TextBox ProjectSearcher;
        private System.Windows.Forms.Label lbl_projectid;
        private System.Windows.Forms.Panel ResultPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox result;
        private System.Windows.Forms.Button resButton;
        private SelveLor.Style.CustomButton btn_Notes;
        private System.Windows.Forms.Panel Notes_Panel;
        private System.Windows.Forms.TextBox Negatives;
        private System.Windows.Forms.TextBox Pos;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox ComboSearch;
        private System.Windows.Forms.TextBox txt_SearchString;
        private System.Windows.Forms.Panel Cat_Acc_panel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox Combo_UserName;
        private SelveLor.Style.CustomButton btn_Import_Curr;
        private System.Windows.Forms.Panel Curr_Panel;
        private System.Windows.Forms.ComboBox Combo_CurrName;
        private System.Windows.Forms.Label label6;
        private SelveLor.Style.CustomButton btn_CurrMovement;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Button btn_AssetP;
        private System.Windows.Forms.Button btn_AssetD;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button SAVECLK;
        private SelveLor.Style.CustomButton btn_Reset;
        private System.Windows.Forms.Panel PItemsTypesOptions;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnSelectNone;
        private System.Windows.Forms.Panel PSearch;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel AndProfilesPanel;
        private System.Windows.Forms.ComboBox Combo_AndProfiles;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel Panel_NewProfile;
        private System.Windows.Forms.Label lbl_NewProfile;
        private System.Windows.Forms.TextBox tb_NewProfile;
        private System.Windows.Forms.Button btn_NewProfileSave;
        private System.Windows.Forms.Button N;
        private System.Windows.Forms.Button btn_NewProfileBack;
        private System.Windows.Forms.Button btn_AndroidProf_Users;
        private System.Windows.Forms.Panel P_AndroidProfUsers;
        private System.Windows.Forms.TextBox txt_profileStr;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txt_AndSearch;
        private System.Windows.Forms.Panel PGroup;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txt_GroupName;
        private System.Windows.Forms.ComboBox Cmb_GroupName;
        public System.Windows.Forms.PictureBox Scroll_D;
        public System.Windows.Forms.PictureBox Scroll_U;
        public System.Windows.Forms.Label LineLabel;

        /// <summary>
        /// Designer-style container for components; it stays null unless something assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Read once per form instance, as a field initializer that runs before the constructor
        /// body. It is true only when the "Dental-Doc" option equals exactly "Y", because
        /// string.Equals is case-sensitive, so "y" or "Yes" give false.
        /// </summary>
        bool Dental = SystemOptions.GetVal("Dental-Doc").Equals("Y");

        /// <summary>
        /// Holds entries as object, so any record type fits, but anything reading an entry must
        /// cast it back to its real type.
        /// </summary>
        List<object> Records = new List<object>();
        int NumOfP2Controls = 0;
        /// <summary>
        /// Starts at 7 while NumOfP2Controls starts at 0.
        /// </summary>
        int NumofP2Records = 7;
        bool Dontscroll = false;
        bool isNotFirstTime = false;
        /// <summary>
        /// Type codes accepted by the constructor. The values run 1 to 52 with no gaps or repeats,
        /// so a new code needs 53 to stay distinct. Renumbering an existing code changes which form
        /// any caller passing that number gets.
        /// </summary>
        public const int _RESOURCES_MACHINES = 1;
        public const int _PROJECTS = 2;
        public const int _RESOURCES_ITEMS = 3;
        public const int _PRICELISTS = 4;
        public const int _CURRENCY = 5;
        public const int _Users = 6;
        public const int _Stores = 7;
        public const int _AccountType = 8;
        public const int _AccountTitle = 9;
        public const int _NoteType = 10;
        public const int _EvaluationPar = 11;
        public const int _Banks = 12;
        public const int _EvaluationDetails = 13;
        public const int _Taxes = 14;
        public const int _Discounts = 15;
        public const int _DefBoxes = 16;
        public const int _CheckOwnB = 17;
        public const int _CategoryAccount = 18;
        public const int _CurrMovement = 19;
        public const int _BanksAccounts = 20;
        public const int _Places = 21;
        public const int _RESOURCES_Salat = 22;
        public const int _RESOURCES_Asset = 23;
        public const int _ItemsTypes = 24;
        public const int _Suit = 25;
        public const int _KeyWord = 26;
        public const int _SystemOptions = 27;
        public const int _RESOURCES_Rooms = 28;
        public const int _RESOURCES_Cars = 29;
        public const int _NoteTypePrivilege = 30;
        public const int _Privileges = 31;
        public const int _UserGroup = 32;
        public const int _ItemUnit = 33;
        public const int _ReportVariables = 34;
        public const int _AndroidSystemOptions = 35;
        public const int _RESOURCES_Kasia = 36;
        public const int _ParticipationType = 37;
        public const int _UserFilesPrivilege = 38;
        public const int _Depreciation = 39;
        public const int _Reports = 40;
        public const int _NormalRange = 41;
        public const int _DropDownList = 42;
        public const int _Components = 43;
        public const int _OrderOutDate = 44;
        public const int _CarsDaysLocation = 45;
        public const int _BankBranchs = 46;
        public const int _Doctors = 47;
        public const int _ItemProp = 48;
        public const int _CategoryPlaces = 49;
        public const int _ItemsTypes24 = 50;
        public const int _Shipments = 51;
        public const int _HrAddDisc = 52;

        bool scroll = false;

        long catid = 0;
        /// <summary>
        /// Defaults to 0, which matches none of the type constants above.
        /// </summary>
        int formType;
        /// <summary>
        /// Each list starts null rather than empty. Code that reads one must either check for null
        /// or touch only a list that has been filled.
        /// </summary>
        List<ResourceControl> resourceControl = null;
        List<ProjectControl> projectControl = null;
        List<PriceListsControl> pclistControl = null;
        List<SelveLor.Tables.Currency.CurrencyControl> currencyControl = null;
        List<SelveLor.Tables.Users.UsersControl> UserControl = null;
        List<SelveLor.Tables.Stores.StoresControl> StoreControl = null;
        List<SelveLor.Tables.AccountTypes.AccountTypesControl> AccountTypeControl = null;
        List<SelveLor.Tables.AccountTitles.AccountTiltesControl> AccountTitleControl = null;
        List<SelveLor.Tables.NotesTypes.NotesTypeControl> NotesTypesControl = null;
        List<SelveLor.Tables.EmpEvalution.EvaluationParControl> EvaluationParControl = null;
        List<SelveLor.Tables.Banks.BanksControl> BanksControl = null;
        List<SelveLor.Tables.EvaluationDetails.EvaluationDetailsControl> EvaluationDetailsControl = null;
        List<SelveLor.Tables.Taxes.TaxControl> TaxControl = null;
        List<SelveLor.Tables.Discounts.DiscountControl> DiscountControl = null;
        List<SelveLor.Tables.DefBoxes.DefBoxControl> DefBoxControl = null;
        List<SelveLor.Tables.CheckOwnB.CheckOwnBControl> CheckOwnBControl = null;
        List<SelveLor.Tables.CategoryAccount.CategoryAccountControl> CategoryAccountControl = null;
        List<SelveLor.Tables.CategoryPlace.CategoryPlaceControl> CategoryPlaceControl = null;
        List<SelveLor.Tables.CurrencyMovement.CurrMovementControl> CurrMovementControl = null;
        List<SelveLor.Tables.BanksAccounts.BanksAccountsControl> BanksAccountsControl = null;
        List<SelveLor.Tables.Places.PlaceControl> PlacesControl = null;
        List<SelveLor.Tables.Resources.RoomControl> RoomControl = null;
        List<SelveLor.Tables.Resources.AssetControl> AssetControl = null;
        List<SelveLor.Tables.ItemsTypes.ItemsTypesControl> ItemTypeControl = null;
        List<SelveLor.Tables.Suit.SuitControl> SuitControl = null;
        List<SelveLor.Tables.KeyWord.KeyWordControl> KeyWordControl = null;
        List<SelveLor.Tables.SystemOption.SysOpControl> SysOpControl = null;
        List<SelveLor.Tables.Resources.CarControl> CarControl = null;
        List<SelveLor.Tables.NotesPrivilege.NotePrivilegeControl> NoteTypePrivilegeControl = null;
        List<SelveLor.Tables.UserPrivilege.PrivilegeControl> PrivilegeControl = null;
        List<SelveLor.Tables.UserGroup.UserGroupControl> UserGroupControl = null;
        /// <summary>
        /// The field shares its name with its element type, so inside this class the simple name
        /// ItemUnitControl means the field wherever an expression is expected. The same holds for
        /// several list fields below.
        /// </summary>
        List<ItemUnitControl> ItemUnitControl = null;
        List<SelveLor.Tables.ReportVariables.ReportVariablesControl> ReportVariablesControl = null;
        List<SelveLor.Tables.AndroidSystemOptions.AndSysOpControl> AndroidSysOpControl = null;
        List<ParticipationTypeControl> ParticipationTypeControl = null;
        List<SelveLor.Tables.UserFilesPrivilege.UserFilesPrivilegeControl> UserFilesPrivilegeControl = null;
        List<SelveLor.Tables.Depreciation.DepreciationControl> DepreciationControl = null;
        List<OrderOutDateControl> OrderOutDateControl = null;
        List<SelveLor.Tables.CarsDaysLocation.CarControl> CarsDaysLocationControl = null;
        List<SelveLor.Tables.BanksBranchs.BanksBranchsControl> BanksBranchsControl = null;
        List<SelveLor.Tables.Doctors.DoctorsControl> DoctorsControl = null;
        List<ItemsPropControl> ItemsPropControl = null;
        List<SelveLor.Tables.ItemsTypes24.ItemsTypesControl> ItemsType24Control = null;
        List<ShipmentControl> shipmentControl = null;
        List<HrAddDiscControl> HrAddDiscControl = null;

        /// <summary>
        /// No initializer, so it is null until assigned, and lookups before that would throw.
        /// </summary>
        Dictionary<string, string> keyval ;
        bool passThrough = false;

        bool fist1 = true;
        bool ScrollClickReturn = false;
        bool firstChange = true;
        bool load = true;
        int rscindex = 0;

        /// <summary>
        /// Type is expected to be one of the constants above. It is handed unchanged to both
        /// setFormType and SetGuiType.
        /// </summary>
        public All(int Type)
        {
            // Must come first. P2 is null until the controls are created, so subscribing to its
            // MouseWheel before this call would throw a NullReferenceException.
            InitializeComponent();
            // From here on, PreFilterMessage on this instance sees each message on this thread's
            // message loop before it is dispatched, whatever control the message targets. The
            // registration lasts until RemoveMessageFilter is called with this same instance.
            System.Windows.Forms.Application.AddMessageFilter(this);
            // The wheel on P2 is routed to Panel1_MouseWheel despite that handler's name. The
            // handler runs only for wheel messages that WinForms delivers to P2 itself.
            this.P2.MouseWheel += Panel1_MouseWheel;
            // Runs after the filter and wheel handler are attached. Messages arriving during these
            // calls therefore already pass through both.
            setFormType(Type);
            SetGuiType(Type);
            // Called last, after both type-specific setup calls have run with the same Type.
            addHeader();
        }
    }
}
