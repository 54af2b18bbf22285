/*
 * Holds the program's shared state as public static fields of one partial class: values one screen
 * sets and another reads, the invoice, order and money objects in work, separator characters, date
 * format strings, language tables, work hours and account tables. None of these fields is locked
 * or reset here, so each keeps whatever was last assigned for the life of the process, and any
 * thread can see a half-finished change. Initializers run once, when the type is initialized
 * before its first use, so time values taken here are fixed at that moment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Welcome.Globals
{
    public static partial class GlobalVars
    {
        /// <summary>
        /// Right-to-left mark, used to prefix text so it displays in right-to-left order.
        /// </summary>
        public static string RLString = '\u200F'.ToString();

        /// <summary>
        /// These collections start empty but not null; the object fields further down start as null
        /// and must be checked before use.
        /// </summary>
        public static List<string> listCItems = new List<string>();
        /// <summary>
        /// Dictionary.Add throws on a serial number key already present, while the indexer
        /// overwrites the old entry.
        /// </summary>
        public static Dictionary<int, string> serials = new Dictionary<int, string>();
        public static bool isItemSearchTextBoxBarcode = false;
        public static bool Reload = false;
        public static string ByHandSalaryAcc = "";
        public static int SkipLogin = 0;
        public static bool ShowTodayDate = false;
        public static bool DGV_NewUpdatesAvailable = false;
        public static bool BackupAllowClose = false;

        public static string MaintainAccID = "";
        /// <summary>
        /// Starts as null, unlike most string fields here that start as "", so a comparison with ""
        /// does not match its starting value.
        /// </summary>
        public static string RentID = null;
        public static string MoneyFileStr = "";
        public static string InOutAccount = "";
        public static string InvAccountID = "";
        public static bool SearchDisable = false;
        public static bool DisableSaveInvoice = false;
        public static string ForceBackUp = "";
        /// <summary>
        /// DateTime.Now is read once at type initialization and does not move on its own.
        /// </summary>
        public static DateTime LastDateUsed = DateTime.Now;
        public static DateTime RegisterDate;
        /// <summary>
        /// With no initializer this holds DateTime.MinValue until code assigns it.
        /// </summary>
        public static bool BadgeClicked = false;
        public static string loc = "";
        public static string MssgBt = "";
        /// <summary>
        /// The byte array stays null until assigned, and mysize is a separate field that nothing
        /// here keeps equal to the array's length.
        /// </summary>
        public static byte[] myfinger;
        public static int mysize;
        public static bool FingerPrintStarted = false;
        public static string RowAdded = "";
        public static bool AutoSave = false;
        /// <summary>
        /// Readable anywhere but set only from inside this assembly; null until then.
        /// </summary>
        public static string StoreId { get; internal set; }
        public static bool AccAutoSave = true;
        public static bool InvoiceLoaded = false;
        /// <summary>
        /// Both stay null until filled, so readers must test for null before iterating.
        /// </summary>
        public static List<Classes.Items> cats = null;
        public static Dictionary<string, List<Classes.Items>> DicItems = null;
        /// <summary>
        /// A single handler slot; raising it while null throws a NullReferenceException unless the
        /// caller checks first.
        /// </summary>
        public static System.EventHandler evenethandle = null;
        public static Classes.Money DnotUseThisMoney = null;
        public static bool formEdit = false;
        public static string userId = null;
        public static string PassParameter = "";
        public static string idParameter = "";
        public static string itemParameter1 = null;
        public static string itemParameter2 = null;
        public static string idParameterAutoAdd = null;

        public static string SrchSerial = "";
        public static bool StopThread = false;
        public static string PaintStrName = "";
        /// <summary>
        /// Null means no date has been set; the setter is internal like StoreId's.
        /// </summary>
        public static Nullable<DateTime> Date1 { get; internal set; }
        public static Nullable<DateTime> Date2 { get; internal set; }
        public static Dictionary<long, string> AndDic = new Dictionary<long, string>();
        public static Dictionary<string, string> DicAndLessons = new Dictionary<string, string>();
        public static string AndLessons = "";
        public static string OiD = "";
        public static string parameter2 = null;
        public static bool IsTaxDB = false;
        public static bool DateAfter1Year = true;
        /// <summary>
        /// Fixed reference date held in shared state.
        /// </summary>
        public static DateTime LastUpdate = new DateTime(2014, 11, 25);
        /// <summary>
        /// Fixed at type initialization like LastDateUsed, not the current time when read later.
        /// </summary>
        public static DateTime NowDate = System.DateTime.Now;
        public static bool closeWithoutProgs = false;
        public static object toItems;
        public static bool DontRestart = false;
        public static bool ForceClose = false;

        #region INVOICES
        /// <summary>
        /// Every invoice and money slot in this region starts as null until a screen assigns it.
        /// </summary>
        public static Classes.Invoices _SameInvoice;
        public static Classes.Invoices _SameInvoicePartial;
        public static Classes.Invoices _Invoice;
        public static Classes.Invoices _InvoicePartial;
        public static Classes.Invoices _InvoiceContent;
        public static List<string> _InvFilesMapList = null;
        public static Classes.Money _Money;
        public static Classes.Money _MoneyPartial;
        public static Classes.Money _Money1;
        #endregion

        #region SEP CHARACTER
        public static int parameter1;
        /// <summary>
        /// Separator characters for joining fields into one string; they are chosen as symbols
        /// unlikely to appear in normal text, so they must not appear inside field values.
        /// </summary>
        public static char SEP = '█';
        /// <summary>
        /// Each separator is a different character, so one can split a string joined by another
        /// without clashing; the fields are not readonly, so reassigning one changes every later
        /// join and split that uses it.
        /// </summary>
        public static char SEPT1 = '♥';
        public static char SEPR2 = '♦';
        public static char SEPD2 = '♣';
        public static char SEPPO = '⎔';
        public static char SEPPAUSE = '⏸';
        public static char SEPLEFT = '◀';
        public static char SEPRIGHT = '▶';
        public static char SEPRASKRIGHT = 'ᖘ';
        public static char SEPRAMBR = '☂';
        public static char SEPSTOP = '●';
        #region DATETIME
        /// <summary>
        /// Date formats use a 24-hour clock unless they contain "hh" and "tt", whose AM/PM marker
        /// depends on the culture.
        /// </summary>
        public static string DateOnlyFormat = "yyyy-MM-dd";
        public static string LDateOnlyFormat = "dd-MM-yyyy";
        public static string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Uses dashes only, with no colons, so the result can be used in a file name.
        /// </summary>
        public static string DateTimeFileFormat = "yyyy-MM-dd-HH-mm-ss";
        /// <summary>
        /// Uses the 12-hour hour with the culture's designator, so 15:07 gives "03-07 PM" in a
        /// culture whose designator is "PM"; where the culture's designator is empty, 03:07 and
        /// 15:07 give the same text.
        /// </summary>
        public static string DateTimeFileAMPMFormat = "yyyy-MM-dd hh-mm tt";
        public static string YearMonthFileFormat = "yyyy-MM";
        public static string DayFileFormat = "dd";
        public static string TimeOnlyFormat = "HH:mm:ss";
        public static string TimeOnlyFormat24 = "HH:mm";
        public static string TimeOnlyFormat12 = "hh:mm tt";
        public static string TimeOnlyFormatSec12 = "hh:mm:ss tt";
        /// <summary>
        /// Fields run from designator to minutes to 12-hour hour, then the date after a run of
        /// spaces; 15:07 shows as "PM 07:03" before the date where the designator is "PM".
        /// </summary>
        public static string DateTimePickerFormat = "tt mm:hh       yyyy-MM-dd";
        #endregion

        #endregion

        public static string HomeType = "";
        /// <summary>
        /// lang and languageID are separate fields, and setting one here does not change the other.
        /// </summary>
        public static string lang = "ar";
        public static int languageID = 1;
        /// <summary>
        /// A non-generic Hashtable returns object values, so readers must cast them, and a missing
        /// key returns null instead of throwing.
        /// </summary>
        public static Hashtable langTable = new Hashtable();
        public static Dictionary<string, string> langTableAr = new Dictionary<string, string>();
        public static Dictionary<string, string> langTableEng = new Dictionary<string, string>();
        public static Dictionary<string, string> langTableHe = new Dictionary<string, string>();
        public static Hashtable LanguageTable = new Hashtable();
        public static Hashtable PrivilegesTable = new Hashtable();

        public static string AndroidLoginUser = "";
        public static Classes.UsersLog userlog;
        public static Classes.Orders _Order;
        public static Classes.Orders _OrderSplited;
        public static Classes.Notes _CopyNote;
        public static Classes.TransferItems _TransferItem;
        public static Classes.Check check;
        public static List<Classes.Styling[,]> currStyle = new List<Classes.Styling[,]>();
        public static List<Classes.NotesTypes> listColors;
        public static Panel pAll;
        public static Color myGreenColor = Color.FromArgb(46, 139, 87);
        public static TextBox ItemSearchTextBox;
        public static TextBox orders_new_item_textbox;
        public static TextBox AccSearchTextBox;
        public static Control AccSearchControl;
        public static Button MoneyFileButton;
        public static Label MoneyFileLabelControl;
        public static TextBox MoneyFileTextControl;

        public static string noteSearchString = "";
        public static string color_id = "";
        public static string size_id = "";
        public static string newItemType = "";

        #region TXTLICENSE
        /// <summary>
        /// A relative path, resolved against the process's current directory rather than the
        /// executable's folder.
        /// </summary>
        public static string LicenseTxtFile = @"ConfigFiles/SQ.txt";
        #endregion


        /// <summary>
        /// Only the time of day counts for work hours; the date part is a placeholder.
        /// </summary>
        public static DateTime workStartTime = new DateTime(1999, 9, 9, 8, 0, 0);
        /// <summary>
        /// Together with workStartTime this spans 08:00 to 22:00; workStartTime.ChangeDateOnly(day)
        /// gives 08:00 on that day, since only TimeOfDay is carried over.
        /// </summary>
        public static DateTime workEndTime = new DateTime(1999, 9, 9, 22, 0, 0);

        #region ACCOUNTS
        /// <summary>
        /// Both tables are created with no columns or rows; code that reads them must fill them
        /// first.
        /// </summary>
        public static DataTable AccountsInfo = new DataTable();
        public static DataTable AccountTypes = new DataTable();

        #endregion
    }
}
