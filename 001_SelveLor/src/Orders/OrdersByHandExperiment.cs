    /*
     * Holds the state of a Windows Forms form that also implements IMessageFilter. Once registered
     * with Application.AddMessageFilter, its PreFilterMessage sees each message before dispatch
     * and can stop it. It declares three user32 imports for the focused window, the window under a
     * screen point and synchronous message sending. Its fields hold item, order, invoice, money
     * and account objects, lookup dictionaries, many bool flags and counters, and references to
     * panels, text boxes, grids, timers and buttons. Field initializers run before any constructor
     * body, so the fields with initializers exist from the start, while every other reference
     * field stays null until something assigns it.
     */
    using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using SelveLor.Classes;
using System.Transactions;
using SelveLor.Style;
using System.Timers;
using Microsoft.Reporting.WinForms;
using System.Drawing.Printing;
using SelveLor.Orders.OrderFunction;
using System.Net.NetworkInformation;
using System.Media;
using System.ComponentModel;
using SelveLor.Money;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using System.Text.Json;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using Zen.Barcode;

using Size = System.Drawing.Size;
namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment : Form, IMessageFilter
    {
        /// <summary>
        /// Returns the handle of the window with keyboard focus, but only when that window belongs
        /// to the calling thread's message queue; otherwise it returns IntPtr.Zero. CharSet has no
        /// effect here because no string is marshaled.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Returns the handle of the window that contains the given point, which must be in screen
        /// coordinates rather than client coordinates. System.Drawing.Point is a struct of two
        /// 32-bit ints, so passing it by value matches the native POINT layout.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr WindowFromPoint(System.Drawing.Point pt);

        /// <summary>
        /// Sends the message synchronously and does not return until the target window procedure
        /// has handled it. IntPtr for wParam, lParam and the result keeps the pointer width correct
        /// in both 32-bit and 64-bit processes.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        /// <summary>
        /// Item lookup keyed by string; it has no initializer, so it is null until assigned and
        /// must be created before any indexer or Add call.
        /// </summary>
        public Dictionary<string, SelveLor.Classes.Items> DicItems;
        Dictionary<int, ItemsBuyCost> DicCostBuy;
        double TotWithoutTax;
        /// <summary>
        /// The explicit 0 is the same value an int field gets by default.
        /// </summary>
        public int rscindex = 0;
        /// <summary>
        /// Like the other list and dictionary fields declared without an initializer, this stays
        /// null until assigned, so a read before assignment throws NullReferenceException.
        /// </summary>
        public List<SelveLor.Classes.OrdersDet> orderdets;
        private bool PREVENTF5Sequence;
        public List<SelveLor.Classes.ItemSerial> _ItemSerials;
        public List<SelveLor.Classes.ItemDate> _ItemDate;
        public Dictionary<string, List<SelveLor.Classes.OrdersDet>> listordersdet;
        double totalCostMoney;

        /// <summary>
        /// Created at declaration, so lookups work before any other setup. Tuple is immutable, so
        /// changing either double for a key means storing a new Tuple under that key.
        /// </summary>
        Dictionary<int, Tuple<double, double>> ItemPrice = new Dictionary<int, Tuple<double, double>>();
        /// <summary>
        /// Also created at declaration; a lookup of an absent key through the indexer throws
        /// KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        Dictionary<string, ItemsMoneyAccounts> ItemMAcc = new Dictionary<string, ItemsMoneyAccounts>();

        /// <summary>
        /// Defaults to 2 digits until something assigns a different count.
        /// </summary>
        public int costNumDigits = 2;
        public double totalCost;
        /// <summary>
        /// Both flags start false and keep that value until code on the form sets them.
        /// </summary>
        bool SavedNoErr = false;
        bool IsDone = false;
        public int pPos;
        public int currPos;
        public int numOfItems;
        public int startPos;
        public int endPos;
        public int bigOnes;
        public int NumOfP2Controls;
        public int NumofP2Records;
        public int defaultPriceList;
        public int counter;
        public int itemsCount;
        public int AL_Barcode_Index;

        public bool isInvoice;
        public bool ischanged;
        private bool ExceedMax;
        public bool EnableGathering;
        public Dictionary<string, string> DicItemTypes;
        public bool btnReportFirstClick;
        public bool _IsNotSave;
        public bool DontReSaveInv;
        public bool needShift;
        public bool PreventBackColor;
        public bool CheckReturnItem;
        public bool removeOrder;
        public bool didInner;
        public bool finshedItems;

        public List<string> AllSerials;
        public bool addByBarCode;
        public Classes.A_Searcher AddByBarCodeSearcher;
        public bool firstTime;
        public bool PrivVisible;
        public bool IsGaz;
        public bool NewTransaction;
        public bool BarcodeEmptyAlarm;
        public bool allowInOut;

        public bool isbuy;
        public bool issell;

        /// <summary>
        /// Unlike most bool fields here, which default to false, this one starts as true.
        /// </summary>
        public bool check_errors = true;
        public bool printRightAway;
        public bool IsLog;
        public List<int> detsUsers;
        public bool isConsignment;

        public SelveLor.Orders.OrderControls.OrderBuyCost obuycost;
        public bool EnableEditSellPrice;
        public bool FirstFillAcc;
        public string UserNegativeAmount;
        /// <summary>
        /// Integer default of 30, set before the constructor body runs.
        /// </summary>
        public int SpeedThreshold = 30;
        public List<string[]> ItemStrList;
        public bool InvoiceBarcode;
        public bool Commission_Sys;
        public int Spec_Shoes_Barcode_digit;
        public bool Consider_NotReady;
        public bool ShowStoresBox;
        public bool ArodMoreThanOne;
        public bool ArodAskQuantity;
        public bool UseClrSearcher;
        public bool Show_User_Num;
        public bool UseDGV;
        public bool MStores;
        public bool Enable_Invoice_Costs;
        public List<double> loadedShoes;
        public bool SaveOnExceedMax;
        public bool ISShoes;
        public bool MakeShoesProduction;
        OrdersDet mingazdet;
        OrdersDet rosomgazdet;
        /// <summary>
        /// Starts true, unlike the neighbouring bool flags, which default to false.
        /// </summary>
        public bool Enable_Spec_Shoes_Barcode = true;
        public bool BarCodePrintModeNew;
        public bool invoiceNumberZero;
        public bool BarCode_AutoSave;
        public bool BarCode_NewSearch;
        public bool AlertFreezeAcc;
        public bool GoldSys;
        public bool PopUpReturnSell;
        public bool ItemUnitEquivalent3rod;
        public bool ExportFileToWeb;
        public bool Keep_Users_Point;
        public bool SimpleInvoice;
        public bool AccSimpleInvoice;
        public bool PaymentOn;

        /// <summary>
        /// These 64-bit ids default to 0 until assigned.
        /// </summary>
        public long LogId;
        public long AndId;
        public long orderId;
        public SelveLor.Classes.Orders sameorder;
        public SelveLor.Classes.Orders patrialsameorder;
        public SelveLor.Classes.Orders order;
        public SelveLor.Classes.Invoices invoice;
        public SelveLor.Classes.Money money;
        public SelveLor.Classes.Accounts acc;
        public List<SelveLor.Classes.Items> listItems;
        public string DefQuantityItem;
        public string EnableRounding;
        public string NewItemsIds;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread unless SynchronizingObject
        /// is set. Any handler that touches controls must therefore marshal back to the UI thread
        /// with Invoke or BeginInvoke.
        /// </summary>
        private System.Timers.Timer timerss;
        /// <summary>
        /// A BackgroundWorker runs DoWork on a thread-pool thread. ProgressChanged and
        /// RunWorkerCompleted are raised on the synchronization context that was current at
        /// RunWorkerAsync, which is the UI thread when it is started from form code.
        /// </summary>
        public BackgroundWorker worker;
        public bool EnableItemUnitEquivalent;
        public bool EditTotalPrice;
        public double a_alround;
        public Dictionary<string, string> itemsgathering;
        private int toDo;
        private int toDoUp;
        private bool ready;
        private bool transferAll;
        private bool btnDeleteBefore;
        private bool PTransBefore;
        private bool btnInvoiceBefore;
        private int btnBackLeftBefore;
        private double moneyBefore;
        private double moneyTotal;

        public OrderFunction.OrderConnectControl orderconnect;
        private SelveLor.Classes.Invoices TAXinvoice;
        public InOut inOutForm;
        public ComboBox cmb_ManualId;
        public Classes.UsersLog userlog;

        public OrderEmployeeControl orderEmployee;
        Image_Functions imageController;
        /// <summary>
        /// The path is built once, when the form object is constructed, from the process's current
        /// working directory at that moment rather than from the executable's folder. SoundPlayer
        /// loads the file only on Load or Play, not at construction.
        /// </summary>
        public System.Media.SoundPlayer SuccessSound = new System.Media.SoundPlayer(Directory.GetCurrentDirectory() + "/dida.wav");
        string title = "";
        public string[] PointSheikl;
        public string PointAccount = "N";
        public string RecoveryPath;

        double totReplaceNis;
        private bool silent;
        bool taxOldRp;
        string TaxInvoiceStatus;
        bool rightBtn;
        public bool islastprice;

        string[] strPoint;
        /// <summary>
        /// Two doubles declared on one line; both start at 0.
        /// </summary>
        double totinvPoint, NumofPointtoRep;

        public List<int> TaxesIds;
        public List<int> DiscountsIds;
        string[] mssg;
        string OldAccString;
        string OldAccId;
        bool flagExit;
        bool IsAccPoint;
        /// <summary>
        /// A list of control objects, null until assigned, like the other lists without an
        /// initializer.
        /// </summary>
        public List<OrderEXPControl> orderEXPControl;
        bool scroll1;

        public bool handled;

        public DataGridView dgv;
        public string ShoesBarcode = "";
        bool totalUpdated;

        public string lbltext;
        public bool isInner;
        public Dictionary<string, string> keyval;
        public string AllowZeroQuantity;
        private bool replace;
        public DataGridViewRow LastRowChanged;
        public Panel LastPanelChanged;
        string LastItemId;
        /// <summary>
        /// Created but not started, so Elapsed reads zero until Start or Restart is called.
        /// </summary>
        public Stopwatch watch = new Stopwatch();
        public bool uodown;
        /// <summary>
        /// Private list of controls; it has no initializer, so it is null until assigned.
        /// </summary>
        private List<Control> searched;
        public string itembarcode;
        private Control BLang;
        /// <summary>
        /// Four Control references declared on one line; each is null until assigned.
        /// </summary>
        Control BLMS, BL , BS, BM;
        public Currency Crr;
        public Currency CostCrr ;
        public bool IsNewPoint;
        /// <summary>
        /// These two fields are static, so one value is shared by every instance of the form. An
        /// assignment made while one form is open is seen by all other open instances.
        /// </summary>
        public static Label PNewS;
        public static TextBox Ptxtbox;

        string ShoesOrderId;
        int horCount;
        int horCount1;
        int verCount;
        int verCount1;
        bool ScrollClickReturn;
        /// <summary>
        /// The default is the string "0", not null and not a number.
        /// </summary>
        public string newName = "0";
        public bool LoadFromFile;
        bool passThrough;

        private bool StopSave;

        private object lastcmb_status;
        private string ConsignmentReportStatus;

        /// <summary>
        /// An IContainer field, declared without an initializer.
        /// </summary>
        private IContainer components;
        public PictureBox Scroll_U;
        public PictureBox Scroll_D;
        public Panel PP;
        public Label LLL;
        public Panel PDown;
        public Label LineLabel;
        public Panel PInformation;
        public TextBox txt_AccountString;
        public TextBox txt_Note;
        public Label LAccountName;
        public Label LNote;
        public Label lbl_AccountId;
        public Label LOrderDate;
        public DateTimePicker txt_Date;
        public Panel PAll;
        public Panel PInfo;
        public TextBox txt_totalAmount;
        public Label LTotalMoney;
        public Label LOrderType;
        public ComboBox comboBox1;
        public TextBox txt_otherAccountString;
        public Label LOtherAccount;
        public Label lbl_OtherAccountId;
        public DateTimePicker getDate;
        public Label LGetDate;
        public TextBox txt_ManualId;
        public Label LManualId;
        public PictureBox pBox_ShowImage;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread through the message loop, so
        /// its handlers can touch controls directly. The same holds for the other Forms timers
        /// declared below.
        /// </summary>
        public System.Windows.Forms.Timer timer1;
        public TextBox txt_ProjectString;
        public Label LProject;
        public TextBox txt_StoreString;
        public Label LStore;
        public Label lblProject;
        public Label lbl_StoreId;
        public TextBox tbResource;
        public Label LResource;
        public Label lblResource;
        public Label lbl_BuyAccountId;
        public TextBox txt_BuyAccountString;
        public Label LBuyAccount;
        public Label lbl_SellAccountId;
        public TextBox txt_SellAccountString;
        public Label LSellAccount;
        public TabControl PTab;
        public Panel PUp;
        public Label LCurr2;
        public Label LCurr1;
        public TextBox txt_Curr2;
        public TextBox txt_Curr1;
        public Label lbl_Curr1;
        public System.Windows.Forms.Timer timer2;
        public System.Windows.Forms.Timer timer3;
        public TextBox tbTotalTax;
        public Label LTotalTax;
        public TextBox tbTotalBefore;
        public Label LTotalBefore;
        /// <summary>
        /// ReportViewer comes from Microsoft.Reporting.WinForms, imported at the top of the file.
        /// </summary>
        public ReportViewer InvoiceReport;
        public TextBox tbTotalDiscount;
        public Label LTotalDiscount;
        public TextBox txt_DiscountType;
        public Label LDiscountType;
        public Label LDiscounts;
        public ComboBox cbox_Discounts;
        public Label lbl_DiscountAccountString;
        public TextBox txt_DiscountAccountString;
        public Label LDiscountAccount;
        public TextBox txt_DiscountValue;
        public Label LDiscountValue;
        public TextBox txt_TaxType;
        public Label LTaxType;
        public Label LTaxes;
        public ComboBox cbTaxes;
        public Label lblTaxAccount;
        public TextBox tbTaxAccount;
        public Label LTaxAccount;
        public TextBox tbTaxValue;
        public Label LTaxValue;
        public Panel PTransfer;
        public Button btnTransferDone;
        public Label lbl_TransferAccount;
        public Button btn_Transfer;
        public TextBox tbTransferAccount;
        public Label LTransferAccount;
        public Panel PImages;
        public Button btnDeleteSelectedImage;
        public Button btn_AddImage;
        public ListView lvImages;
        /// <summary>
        /// A common dialog; ShowDialog returns DialogResult.OK only when the user confirms a file
        /// choice.
        /// </summary>
        public OpenFileDialog openFileDialog1;
        public Panel POrderReportType;
        public Button button2;
        public Button button1;
        public Panel PInvoiceReportType;
        public Button btn_ConsignmentReport;
        public Button btn_InvoiceReport;
        public CustomButton btn_DeleteOrder;
        public CustomButton btn_Save;
        public Panel PItemInfo;
        public TextBox tbAmountCurrWith;
        public Label LAmountCurrWith;
        public Label LCurrentStore;
        public Label LAllStores;
        public TextBox tbAmountAllWith;
        public Label LAmountAllWith;
        public Label label7;
        public TextBox tbItemCost;
        public Label LItemPrice;
        public TextBox txt_AmountAllWithout;
        public Label LAmountAllWithout;
        public TextBox tbAmountCurrWithout;
        public Label LAmountCurrWithout;
        public Button button3;
        public CustomButton btn_Back;
        public CustomButton btn_Report;
        public CustomButton btn_Invoice;
        public Label lbl_BarCodeId;
        public Label LAddByBarCode;
        public TextBox txt_BarCode;
        public Label lblBarCodeItemId;
        public Panel PTransferSelection;
        public Button btn_TransferSelected;
        public Button btn_TransferAll;
        public Panel PDofaa;
        public Label LDofaa;
        public TextBox txt_DofaaAmount;
        public Label LBoxAccount;
        public Label lbl_BoxAccountId;
        public TextBox txt_BoxAccountString;
        public Button btn_DofaaDone;
        public Panel PpartComplete;
        public TextBox txt_PartCompleteAmount;
        public Label label1;
        public PictureBox Close;
        public CustomButton btn_New;
        public Panel panel_NewPanel;
        public Button btn_OpenInNewTab;
        public Button btn_OppositeInvoice;
        public Panel panel_CloneInvoice;
        public Button btn_CloneReturnSell;
        public Button btn_CloneReturnBuy;
        public Button btn_CloneMachine;
        public Button btn_CloneBuy;
        public Button btn_CloneSell;
        public Button btn_Clone;
        public Button btn_RepTax;
        public Panel PSerial;
        public TextBox txt_Serials;
        public Button btn_ClosePanelSerial;
        public Panel panel_CloneOrder;
        public Button btm_CloneOrder;
        public Panel panel_CloneOrdersList;
        public Button btn_CloneBuyOrder;
        public Button btn_CloneSellOrder;
        public Button btn_RepNew;
        public Button button4;
        public Button btn_Print_Barcode;
        public Button button5;
        public Label lbl_CarId;
        public TextBox txt_CarStr;
        public Label label2;
        public Panel PInvoice_Barcode_Type;
        public Button btn_P3;
        public Button btn_P2;
        public Button btn_P1;
        public CheckBox C_name;
        public Panel P_SerialNew;
        public Button btn_ClosePanelSerial1;
        public Panel P_SerialNew_Inner;
        public Panel P_Costs;
        public Panel PAllCosts;
        public Label line;
        public PictureBox P_ScrollDown;
        public PictureBox P_ScrollUP;
        public Panel P_ItemsStores;
        public Label label_P_ItemsStores;
        public DataGridView dgv_Stores;
        public PictureBox Pic_Close;
        public TextBox txt_SerSearch;
        public Button button6;
        public TextBox txt_ItemSrch;
        public Label lbl_itemid;
        public Label lbl_barcode;
        public Label label3;
        public Panel P_Shoes_Sizes_New;
        public PictureBox Pic_Shoes_CLose_New;
        public Label txt_ShoesTotalNew;
        public Label LBL_SHOES_Sizes_New;
        public Panel P_Shoes_Sizes;
        public Button SAVECLK;
        public Button PRINTCLK;
        public Panel P_ShoesQuantity;
        public ListBox LBox_Shoes;
        public PictureBox Pic_Shoes_Close;
        public Label label4;
        public Label txt_ShoesDown;
        public Panel P_CONShoes;
        public Button btn_CONShoesStore;
        public Button btn_CONShoesSub;
        public Button btn_CONShoesTot;
        public PictureBox Pic_Close_CONShoes;
        public TextBox txt_SubQuantReady;
        public PictureBox Pic_NextInv;
        public PictureBox Pic_PrevInv;
        public Button btn_ToInvoice;
        public Button btn_TouchItemsCat;
        public Panel PItemsAll;
        public Label lblCat;
        public Label lblItem;
        public Panel PItems;
        public Panel PCats;
        public Button btn_CloneS;
        public Label L_Quantity;
        public TextBox txt_BarcodeSpace;
        public Button btn_GazA5;
        /// <summary>
        /// Like the other Forms timers, Tick runs on the UI thread and only fires while Enabled is
        /// true.
        /// </summary>
        public System.Windows.Forms.Timer timerBarCode;
        public Button button7;
        public Panel PPaste;
        public Button btnPastePartial;
        public Button btnPasteAll;
        public ToolTip toolTip1;
        /// <summary>
        /// The chosen path is available in FileName only after ShowDialog returns DialogResult.OK.
        /// </summary>
        public SaveFileDialog dialogSaveInvoice;
        public Button button8;
        public TextBox tbSerials;
        public Panel pnlCost;
        public Panel pnlShoes;
        public Label lblStoreShoes;
        public Label label6;
        public TextBox tbStoreShoes;
        public Button btn_SimpleReport;
        public Button BtnDisableGather;
        public Button LogClick;
        public Button btnPasteContent;
        public Button btn_OpenOrder;
        public Button btn_CollectSum;
        public Button btn_ComBuyPrice;
        public Button btn_StoresOrder;
        public Button btn_StoresInvoice;
        public ComboBox cmb_status;
        public Label lbl_state;
        public Panel P_Status;
        public Label lbl_statusdata;
        public DataGridView dgv_Stores1;
        public ListView lv_files;
        public Panel P_OrderConnect;
        public Label lbl_OrderConnect;
        public Label label5;
        public TextBox txt_OrderConnect;
        public DataGridView dgv_OrderConnect;
        public Label lbl_AccidConnect;
        public Button btnPasteAll_SameOrder;
        public Button btnPastePartial_SameOrder;
        public ComboBox cmb_OutDateState;
        public Label lbl_OutDateState;
        public Label LNoteInVis;
        public TextBox txt_NoteInVis;
        public DataGridView dgv_Stores2;
        public Label label_P_ItemsStores1;
        public Panel P_StatusLog;
        public DataGridView dgv_StatusLog;
        public Label label10;
        public Button btn_CostDetails;
        public TextBox txt_CostCurrVal;
        public TextBox txt_CostCurrStr;
        public Label lbl_CostCrrId;
        public Label label11;
        public Label label9;
        public Label P_SerialCounterBuy;
        public Label P_SerialCounterSell;
        public Panel P_Employee;
        public Label lbl_EmpId;
        public Label label12;
        public TextBox txt_EmpString;
        public DataGridView dgv_Emp;
        public Label label13;
        public Button btn_PrintPrices;
        public Button btn_CONShoesOpenProd;
        public Button btn_OrderThermal;
        public Button btn_AccMoney;
        public Button btn_ConsignmentReport1;

    }
}
