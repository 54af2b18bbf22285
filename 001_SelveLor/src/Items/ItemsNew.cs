/*
 * Holds the state of a Windows Forms window that also implements IMessageFilter. That state covers
 * references to its designer-built controls, lists and a dictionary the form fills at run time,
 * scroller objects, a static flag, and two user32 entry points. This portion only declares
 * members, so every field starts at its language default (null for references, false for bools)
 * until other members of the partial class assign it. The native imports give managed code a way
 * to find the window under a screen point and send that window a raw message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Drawing.Imaging;

using SelveLor.Classes;
using SelveLor.Style;

using Microsoft.Reporting.WinForms;
using MySql.Data.MySqlClient;
using Zen.Barcode;
using Suprema;
using Newtonsoft.Json.Linq;

using Newtonsoft.Json;




namespace SelveLor.Items
{
    public partial class ItemsNew : Form, IMessageFilter
    {
        #region (Controls , Prop , Var)
        /// <summary>
        /// Public, unlike the separator references on the next line, so code outside the form can
        /// read or replace it. It is null until something assigns it.
        /// </summary>
        public Control ColorSep;
        private Control ItemsGatheringSep, ItemShoesSep, ItemShoesStageSep, ItemProdSep, ItemFirstQuantSep, ItemAccessSep, SuppliersSep;
        
        /// <summary>
        /// Instance field that starts false. Each new form begins with it false, whatever earlier
        /// forms set.
        /// </summary>
        private bool add = false;

        /// <summary>
        /// Static, so one value is shared by every ItemsNew instance and outlives any single
        /// window. Setting it from one form changes what all other open and later forms read.
        /// </summary>
        public static bool SimpleItem=false;

        /// <summary>
        /// Both lists are null until assigned. Reading Count or enumerating either one before then
        /// throws a NullReferenceException.
        /// </summary>
        private List<Panel> PLIST;
        private List<string> STRLIST;
        private string ItemInvoice;
        /// <summary>
        /// Keys are unique longs. Calling Add with a key already present throws ArgumentException,
        /// while assigning through the indexer replaces the stored string.
        /// </summary>
        private Dictionary<long, string> listStoreInv;
        /// <summary>
        /// Separate scroller objects are kept per area, so each one must be created before use. An
        /// area whose scroller was never created leaves its field null.
        /// </summary>
        private VerticalScroller IUEVScroll,ISuppliersVScroll;
        private VerticalScroller ITEMGatherVScroll, IShoesVScroll, IShoesStagesVScroll, IProdVScroll,IAccessoryVScroll, IStoreScroll,IShoes,IItemProp;
        /// <summary>
        /// Uses a list of pairs rather than a dictionary, so insertion order is kept and the same
        /// label may appear more than once with different handlers. Looking a label up means a
        /// linear search.
        /// </summary>
        private List<KeyValuePair<Label, EventHandler<EventArgs>>> TabLabels;
        private List<Control> listIUEPriceCtrl;
        private List<double> listIUEPriceWidth;
        private PictureBox IMG;
        /// <summary>
        /// Declared with ItemSerial elements and null until assigned. Callers must create the list
        /// before adding to it.
        /// </summary>
        private List<ItemSerial> InvoiceSerials;
        #endregion

        #region Designer Controls
        public Panel PP;
        private Label LLL;
        private Panel Pup;
        private TextBox txt_ItemName;
        private Label L_TextName;
        private TextBox txt_BarcodeStr;
        private Label lblBarCode;
        private TextBox txt_ItemId;
        private Label label1;
        private TextBox txt_ParentItem;
        private Label label5;
        private ComboBox cmb_ItemType;
        private Label label4;
        private TextBox tbNote;
        private Label lblParentId;
        private Panel P1;
        private TextBox tbWeight;
        private Label lblWeight;
        private TextBox tbItemLength;
        private Label lblItemLength;
        private Label lblCHRange;
        private TextBox tbExpDays;
        private Label lblExp;
        private TextBox tbItemMin2;
        private Label label10;
        private TextBox tbItemMin1;
        private Label label9;
        private TextBox tbItemMax;
        private Label label8;
        private TextBox tbDefStore;
        private Label label7;
        private TextBox txt_ItemCost;
        private Label lblItemCost;
        private Panel PTab;
        private Panel P2;
        private Panel PPrices;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label6;
        private Label LineLabel;
        private PictureBox Scroll_D;
        private PictureBox Scroll_U;
        private Label label14;
        private Panel P3;
        private Panel pnl_IMG_Options;
        private PictureBox IMG_remove;
        private PictureBox IMG_change;
        private RadioButton radio1;
        private RadioButton radio2;
        private RadioButton radio3;
        private PictureBox IMG1;
        private PictureBox IMG2;
        private PictureBox IMG3;
        private RadioButton radio4;
        private PictureBox IMG4;
        private OpenFileDialog openFileDialog1;
        private TextBox tbRoof;
        private Label lblroof;
        private Label label3;
        private Panel P4;
        private Panel PBarCodes;
        private ComboBox cbChRange;
        private TextBox txt_Height;
        private Label lbl_Height;
        private Panel Panel_EngItemStr;
        private TextBox txt_itemNameEng;
        private Label label2;
        private TextBox tbQuantity;
        private Label label15;
        private CustomButton btn_new;
        private Panel P5;
        private TextBox txt_price;
        private TextBox txt_quant;
        private Label label17;
        private Label label16;
        private CustomButton btn_Save;
        private CustomButton btn_Add;
        private CustomButton btn_Back;
        private Panel P6;
        private Label label19;
        private Label label20;
        private PictureBox Scroll_D1;
        private Label label22;
        private PictureBox Scroll_U1;
        private Label label23;
        private Label label24;
        private Panel P_ItemAccs;
        private Panel P7;
        private Label label21;
        private PictureBox Scroll_D_IUE;
        private PictureBox Scroll_U_IUE;
        private Label L_UnitQuantity;
        private Label L_UnitStr;
        private Label label28;
        private Panel P8;
        private Label label29;
        private Label label30;
        private PictureBox Scroll_DG;
        private Label label31;
        private PictureBox Scroll_UG;
        private Label label32;
        private Label label33;
        private Panel P8Gather;
        private Label label34;
        private Panel P9;
        private Label label35;
        private Label label36;
        private PictureBox Scroll_DShoes;
        private PictureBox Scroll_UShoes;
        private Label label38;
        private Label label39;
        private Panel P91;
        private Label label37;
        private Panel P10;
        private Label label40;
        private Label label41;
        private PictureBox Scroll_DShoesStg;
        private PictureBox Scroll_UShoesStg;
        private Label label42;
        private Label label44;
        private Panel P101;
        private Label L_UnitBarcode;
        private TextBox txt_SerialStr;
        private Label LOldSerial;
        private Button SAVECLK;
        private Panel P11;
        private Label label45;
        private Label label46;
        private PictureBox Scroll_DProd;
        private PictureBox Scroll_UProd;
        private Label label47;
        private Label label48;
        private Label label49;
        private Panel P111;
        private Panel P12;
        private Label label50;
        private Label label51;
        private PictureBox Scroll_D121;
        private PictureBox Scroll_U121;
        private Label label52;
        private Label label54;
        private Panel P121;
        private ReportViewer report;
        private CustomButton btn_Print;
        private Panel Barcode_Panel;
        private CheckBox C_name;
        private Button button6;
        private Button btn_P3;
        private Button btn_P2;
        private Button btn_P1;
        private TextBox txt_FQuantity;
        /// <summary>
        /// Public, unlike the other designer button fields, so code outside this form can reach and
        /// invoke this button directly.
        /// </summary>
        public Button button1;
        private ComboBox cmb_equiv;
        private Button button2;
        private Panel P_IUEMultiBarcode;
        private PictureBox Close;
        private Panel P_Shoes_Sizes_New;
        private Panel P_Shoes_Sizes;
        private PictureBox Pic_Shoes_CLose_New;
        private Label txt_ShoesDown;
        private Label txt_ShoesTotalNew;
        private Label LBL_SHOES_Sizes_New;
        private TextBox tbColor;
        private Label lblColor;
        private Panel PColors;
        private Button button4;
        private Panel pColorsContainer;
        private ComboBox cbPrinters;
        private Button btnColorsDefine;
        private PictureBox IMG_browse;
        private Panel P_Stores;
        private Label label25;
        private PictureBox PS_DOWN;
        private PictureBox PS_UP;
        private Label label55;
        private Label label56;
        private Label label53;
        private Label label57;
        private Panel P_ItemsAcc;
        private CheckBox Chk_ItemsMoneyAcc;
        private TextBox txt_RBDefAcc;
        private TextBox txt_BDefAcc;
        private Label L_RSDefAcc;
        private Label L_SDefAcc;
        private TextBox txt_RSDefAcc;
        private TextBox txt_SDefAcc;
        private Label L_RBDefAcc;
        private Label L_BDefAcc;
        private Label lbl_RSAccId;
        private Label lbl_RBAccId;
        private Label lbl_SAccId;
        private Label lbl_BAccId;
        private Label lbl_FAccId;
        private Label L_FDefAcc;
        private TextBox txt_FDefAcc;
        private Label label18;
        private ComboBox cmb_unit;
        private Label label58;
        private Panel P13;
        private Label label60;
        private Label label61;
        private Label label62;
        private Label label63;
        private Label label59;
        private PictureBox Scroll_D131;
        private PictureBox Scroll_U131;
        private Panel P131;
        private Panel P_MultiStores;
        private DataGridView dgv_Stores;
        private Label label64;
        private ComboBox cb_Lang;
        private PictureBox Close1;
        private CustomButton btn_CopyProfiel;
        private CustomButton btn_SaveMulti;
        private PictureBox Pic_Image;
        private Panel P1_Sub_Det;
        private Label lbl_rabta;
        private TextBox txt_rabta;
        private Panel P14;
        private Label label65;
        private PictureBox Scroll_D14;
        private PictureBox Scroll_U14;
        private Panel P141;
        private Label lbl_ItemGroup;
        private TextBox txt_ItemGroupVal;
        private CheckBox chk_web4;
        private CheckBox chk_web3;
        private CheckBox chk_web2;
        private CheckBox chk_web1;
        private Panel P_ItemsWeb;
        private Label lbl_ItemGroupb_al;
        private TextBox txt_ItemGroupb_al;
        private CheckBox chk_ColorSelect;
        private CustomButton btn_MapShoes;
        private Panel PIUE;
        private CustomButton btn_NewCont;
        private Panel P_Equation;
        private PictureBox img_Close;
        private Button btn_Ok;
        private TextBox txt_Factories;
        private ComboBox cmb_PrcList;
        private Label label67;
        private Label label66;
        private Button btn_CloseEquation;
        private Label L_OrderBy;
        private TextBox txt_Orderby;
        private Panel P_ShoesImage;
        private ComboBox cmb_AllColors;
        private Panel pnl_IMGColor_Options;
        private PictureBox IMGC_browse;
        private PictureBox IMGC_remove;
        private PictureBox IMGC_change;
        private RadioButton radioc1;
        private RadioButton radioc2;
        private RadioButton radioc3;
        private PictureBox IMGColor1;
        private PictureBox IMGColor2;
        private PictureBox IMGColor3;
        private RadioButton radioc4;
        private PictureBox IMGColor4;
        private Label label68;
        #endregion

        #region Native Methods
        /// <summary>
        /// Returns the handle of the window containing the given point, or IntPtr.Zero when there
        /// is none. The point must be in screen coordinates, not client coordinates.
        /// System.Drawing.Point is two 32-bit ints, so it matches the native POINT structure passed
        /// by value.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "WindowFromPoint")]
        private static extern IntPtr WindowFromPoint(Point pt);

        /// <summary>
        /// Delivers msg straight to the window procedure of hWnd and returns that procedure's
        /// result. The call blocks until the message is handled, so sending to a window owned by
        /// another thread waits on that thread. wp and lp are IntPtr, making them pointer-sized in
        /// both 32-bit and 64-bit processes.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
        #endregion
    }
}
