/*
 * Edits one money file: an account with a list of payment rows, image and document attachments, an
 * options panel, a coloured note and a printable statement. The constructor sets up the controls
 * and reads the stored options, then calls setFormType and LoadData to fill moneyFile. The first
 * paint of PP builds one MoneyFileControl row per stored payment, plus blank rows up to seven, in
 * P2. Scrolling shows and hides rows in P2.Controls. Saving checks the three accounts, turns each
 * row into a payment with four detail entries, and writes the file and its payments before
 * uploading attachments. The rest of the form shares state through moneyFile, the MoneyFileControl
 * list, rscindex, formType and MFileType, and the form is also an application-wide message filter
 * that sends mouse-wheel messages on to the control under the cursor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Orders;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using MySql.Data.MySqlClient;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Money.MFile
{
    public partial class MoneyFile : Form, IMessageFilter
    {
        /// <summary>
        /// Values for formType. _Edit turns on the close button and, for attachment and note files,
        /// the delete button; a successful save in add mode switches the form to _Edit.
        /// </summary>
        public const int _Add = 0;
        public const int _Edit = 1;

        /// <summary>
        /// Values for MFileType. _FileIn and _FileOut show the payment rows and the print button,
        /// _FilesOnly shows the attachments panel P3 as the main view, and _FilesNote shows the
        /// note panel P5.
        /// </summary>
        public const int _FileIn = 0;
        public const int _FileOut = 1;
        public const int _FilesOnly = 2;
        public const int _FilesNote = 3;

        /// <summary>
        /// Set by setFormType from the constructor argument. In edit mode LoadData may overwrite it
        /// from the stored file kind, and Save maps it back to an Enums.MoneyType name.
        /// </summary>
        private int MFileType;

        /// <summary>
        /// Starts as the constructor's formType. Save in add mode calls setFormType(_Edit, ...), so
        /// later saves update the file instead of inserting it again.
        /// </summary>
        private int formType;
        /// <summary>
        /// Number of row controls created so far. newRecord uses it as the index of the next row,
        /// and Save, print and the totals walk rows 0 to rscindex-1.
        /// </summary>
        private int rscindex;
        /// <summary>
        /// Number of fixed designer controls in P2, counted before any row is added. Row k sits at
        /// P2.Controls[NumOfP2Controls + k], and the scroll code uses this offset.
        /// </summary>
        private int NumOfP2Controls = 0;
        /// <summary>
        /// Size of the row window: PP_Paint pads the list to this many rows, and scrolling keeps
        /// this many rows visible.
        /// </summary>
        private int NumofP2Records = 7;

        public Panel PP;
        private Panel P1;
        private Label LLL;
        private Panel P2;
        private TextBox txt_AccountStr;

        private Label label6;
        private Label label5;
        private Label label4;
        private Label lbl_MInAccId;
        private Label lbl_AccMoneyId;
        private Label lbl_AccId;
        private TextBox txt_MInStr;
        private TextBox txt_AccMoney;
        private CustomButton btn_Back;
        private CustomButton btn_Close;
        private ReportViewer report;
        private CustomButton btn_Save;
        private Label LineLabel;
        private PictureBox Scroll_D;
        private PictureBox Scroll_U;
        private Label label21;
        private Label label20;
        private Label label19;
        private Label label18;
        private Label label17;
        private CustomButton btn_Switch;
        private Panel PTotal;
        private Label label1;
        private TextBox TotalOut;
        private Label label2;
        private TextBox TotalIn;
        private Button button1;
        private Panel P3;
        private CustomButton btn_Choices;
        private Panel P4;
        private Label lbl_Curr1;
        private Label lbl_Project;
        private Label label22;
        private TextBox txt_Project;
        private Label label24;
        private Label label25;
        private TextBox txt_Curr2;
        private TextBox txt_Curr1;
        private ListView listView1;
        private Button btn_DelPhoto;
        private Button btn_UploadPhoto;
        private Label label3;
        private TextBox txt_FNumber;
        private ListView listView2;
        private CustomButton btn_Del;
        /// <summary>
        /// One control per row, in creation order, so stored payments come before new blank rows.
        /// Save finds a payment's row through the payment's defval minus one.
        /// </summary>
        private List<MoneyFileControl> MoneyFileControl = null;
        /// <summary>
        /// Replaced by a fresh instance in LoadData. In edit mode it is filled from storage and
        /// holds the payment list that Save changes in place.
        /// </summary>
        private SelveLor.Classes.MoneyFile moneyFile = null;
        /// <summary>
        /// Passed to every row control so that each row can limit editing by the "MoneyFile-Edit"
        /// privilege.
        /// </summary>
        private bool CanEdit = ((GlobalVars.PrivilegesTable["MoneyFile-Edit"]).Equals("T"));
        private bool Dental = SystemOptions.GetVal("Dental-Doc").Equals("Y");
        private bool show_ph = false;
        private bool isFirstTime = true;
        /// <summary>
        /// Passed to every row control together with CanEdit.
        /// </summary>
        private bool EnableUser = SystemOptions.GetVal("Money-File-Det-User").Equals("Y");
        /// <summary>
        /// Read from the "Http-Port" option and used to build image URLs. FunOpen and the print
        /// report build their URLs with Global.Vars.HTTPPORT instead.
        /// </summary>
        private string HTTP_PORT = "";
        /// <summary>
        /// 32x32 icon list for listView2, keyed by file path; every non-image attachment gets the
        /// same generic icon.
        /// </summary>
        private ImageList _largeImageList = new ImageList();
        private Hashtable _extensionList = new Hashtable();
        private Label label7;
        private TextBox txt_PhoneNum;
        private PictureBox IMG_validTel1;
        private ComboBox Cmb_NoteType;
        private Label label8;
        private ListBox listBox1;
        private DateTimePicker startdate;
        private Label label9;
        private Label label11;
        private Label label10;
        private TextBox txt_Hour;
        private TextBox txt_Min;
        private Panel panel1;
        private Button btn_Replace;
        private TextBox txt_WordString;
        private ComboBox Cmb_Word;
        private Button SAVECLK;
        private Label label12;
        private TextBox txt_total;
        private Panel P5;
        private TextBox txt_noteMF;
        private Label label13;
        /// <summary>
        /// True only while a mouse-wheel event is handled, which makes both scroll handlers move
        /// one row instead of seven.
        /// </summary>
        private bool scroll = false;
        private CustomButton btn_Note;
        private Button button2;
        private ComboBox cmb_Color;
        private Label label14;
        private Label L_LEFTPanel;
        private Panel P_AccIdMoney;
        private Label label15;
        private Label label16;
        private TextBox txt_totalin;
        private TextBox txt_Check;
        private Label label23;
        private TextBox txt_Cash;
        public Button BtnFillInvoiceAccount;
        private CustomButton btn_Print;
        private Dictionary<string, long> Dic = new Dictionary<string, long>();
        /// <summary>
        /// Rebuilt by putFilesOnServer as the separator-joined list of uploaded attachment names.
        /// </summary>
        private string FilesName = "";

        public MoneyFile(int formType = _Add, int MFileType = _FileIn, string moneyFileId = "") 
        {
            InitializeComponent();
            // Registers the form for every message in the application, so PreFilterMessage sees
            // wheel messages before any control does.
            Application.AddMessageFilter(this);
            P2.MouseWheel += new MouseEventHandler(Panel1_MouseWheel);
            L_LEFTPanel.BackColor = ControlsStyle.getColor(2);
            // Image attachments show as 220x230 thumbnails. Their keys are either local paths or
            // http URLs, and putImagesOnServer uses the key to choose between reading the disk and
            // downloading.
            listView1.LargeImageList = new ImageList();
            listView1.LargeImageList.ImageSize = new Size(220, 230);
            listView1.LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
            listView1.View = View.LargeIcon;

            // An id such as "Acc123" opens a new file for account "123" rather than loading a
            // stored file. A file waiting in GlobalVars.PaintStrName is attached, and the finally
            // block clears that path whether or not the upload worked.
            if (moneyFileId.StartsWith("Acc"))
            {
                formType = _Add;
                lbl_AccId.Text = moneyFileId.Substring(3);
              txt_AccountStr.Text = Classes.Accounts.RetreiveAccountString(lbl_AccId.Text);
                moneyFileId = "";
                try
                {
                    if (File.Exists(GlobalVars.PaintStrName))
                    {
                        UploadFile(GlobalVars.PaintStrName);
                    }
                }
                catch { }
                finally
                {
                    GlobalVars.PaintStrName = "";
                }
            }

            // Read before LoadData, because edit mode downloads images whose URLs include this
            // port.
            HTTP_PORT = SystemOptions.GetVal("Http-Port");
            #region Arabic Languages
            // One try block covers every lookup, so a missing key stops the remaining label
            // updates and leaves the designer text in place.
            try
            {
                LLL.Text = GlobalVars.langTable["MoneyFile"].ToString();
                label3.Text = GlobalVars.langTable["FileNum"].ToString();
                label4.Text = GlobalVars.langTable["AccountName"].ToString();
                label7.Text = GlobalVars.langTable["TelNum"].ToString();
                label17.Text = GlobalVars.langTable["QaidStatement"].ToString();
                label18.Text = GlobalVars.langTable["Date"].ToString();
                label19.Text = GlobalVars.langTable["Value"].ToString();
                label20.Text = GlobalVars.langTable["Dof3a"].ToString();
                btn_Switch.labelText = GlobalVars.langTable["Morfaqat"].ToString();
                btn_Choices.labelText = GlobalVars.langTable["Options"].ToString();
                btn_Close.labelText = GlobalVars.langTable["Close"].ToString();
                btn_Back.labelText = GlobalVars.langTable["Back"].ToString();
            }
            catch { }
            #endregion

            ControlsStyle.DateTimePicker_LangProblem(startdate, "Time");

            // Quoted, comma-separated word ids passed to retreiveListWord. The returned words fill
            // Cmb_Word, where btn_Replace_Click lets the user rename them.
            string x = "'New_Note'," +
                            "'noteTitle'," +
                            "'noteBody'," +
                            "'noteDate'," +
                            "'ResourceName'," +
                            "'UserName'," +
                            "'MoneyFile'," +
                            "'FileNum'," +
                            "'AccountName'," +
                            "'TelNum'," +
                            "'QaidStatement'," +
                            "'Date'," +
                            "'Value'," +
                            "'Dof3a'," +
                            "'Morfaqat'," +
                            "'Options'," +
                            "'Close'," +
                            "'Back'," +
                            "'Open'," +
                            "'Files'," +
                            "'ByHandIn'," +
                            "'ByHandOut'";

            Cmb_Word.DataSource = SelveLor.Classes.Words.retreiveListWord(x);
            Cmb_Word.DisplayMember = "WordString";
            Cmb_Word.ValueMember = "WordId";

            // The option holds three parts split by SEP: start time, minutes and hours. For
            // example "09:00" SEP "30" SEP "8" gives a start of today at 09:00, txt_Min "30" and
            // txt_Hour "8". Save writes the option back in the same order, and fewer than three
            // parts throws here.
            string myStr = SystemOptions.GetVal("MFile-Appointment");
            string[] myStrings = myStr.Split(SelveLor.Welcome.Globals.GlobalVars.SEP);
            startdate.Value = System.DateTime.Now.Date + TimeSpan.Parse(myStrings[0]);
            txt_Min.Text = myStrings[1];
            txt_Hour.Text = myStrings[2];

            // When the option is on, show_ph also makes Save and lbl_AccId_TextChanged handle the
            // account phone number.
            if ((SystemOptions.GetVal("Tel-MoneyFile")) == "Y")
            {
                show_ph = true;
                label7.Visible = txt_PhoneNum.Visible = IMG_validTel1.Visible = true;
            }

            string mainfather;
            // Note types the user may see. The combo appears only if there is at least one, and
            // the same list goes to LoadData to match a stored NotesTypesID.
            List<NotesTypes> mylist = NotesTypes.AllNotesTypesPrivileged(out mainfather);
            if (mylist.Count > 0)
            {
                label8.Visible = Cmb_NoteType.Visible = true;
                Cmb_NoteType.DataSource = mylist;
                Cmb_NoteType.DisplayMember = "NotesTypesString";
                Cmb_NoteType.ValueMember = "NotesTypesID";
            }

            // Icon settings for listView2 must be in place before any attachment icon is added.
            _largeImageList.ColorDepth = ColorDepth.Depth32Bit;
            _largeImageList.ImageSize = new Size(32, 32);
            listView2.LargeImageList = _largeImageList;

            // Attachment and note files hide btn_Switch, so each button moves one slot right: Del
            // from 390 to 460, Back to 530, Note to 600, Close to 670 and Choices to 740. Each
            // assignment reads a location before that location is overwritten, so the order
            // matters.
            if ((MFileType == _FilesOnly) || (MFileType == _FilesNote))
            {
                btn_Del.Location = btn_Back.Location;
                btn_Back.Location = btn_Note.Location;
                btn_Note.Location = btn_Close.Location;
                btn_Close.Location = btn_Choices.Location;
                btn_Choices.Location = btn_Switch.Location;
            }

            // setFormType runs first because LoadData's add branch reads this.MFileType to choose
            // the default third account.
            setFormType(formType, MFileType);
            LoadData(formType, MFileType, moneyFileId, mylist);

            // Runs after setFormType so that the Dental option's titles replace the ones
            // setFormType set.
            if (Dental)
            {
                label8.Text = "نوع الملف";
                LLL.Text = "ملف مريض";
            }
        }

        void LoadData(int formType = _Add, int MFileType = _FileIn, string moneyFileId = "", List<NotesTypes> listnotes = null) 
        {
            // Clears the rows and the file; PP_Paint later rebuilds the rows from
            // moneyFile.MoneyList.
            MoneyFileControl = new List<MoneyFileControl>();

            moneyFile = new SelveLor.Classes.MoneyFile();

            if (formType == _Add)
            {
                // A DefCurrency of "0" means the user has no default currency, and the currency
                // fields stay empty.
                if (!(UserParameter.CurrentUser.DefCurrency.Equals("0")))
                {
                    SelveLor.Classes.Currency cu = new SelveLor.Classes.Currency();
                    cu.retreiveCurrency(long.Parse(UserParameter.CurrentUser.DefCurrency));
                    txt_Curr1.Text = cu.CurrString;
                    lbl_Curr1.Text = cu.CurrId.ToString();
                    txt_Curr2.Text = cu.CurrVal.ToString("0.000");
                }

                // New files start with the user's default money box. The third account is the sell
                // box for income files and the buy box for every other kind.
                lbl_AccMoneyId.Text = UserParameter.CurrentUser.DefMoneyBox;
                txt_AccMoney.Text = Classes.Accounts.RetreiveAccountString(UserParameter.CurrentUser.DefMoneyBox);
                if (this.MFileType == _FileIn)
                {
                    lbl_MInAccId.Text = UserParameter.CurrentUser.DefSellBox;
                    txt_MInStr.Text = Classes.Accounts.RetreiveAccountString(UserParameter.CurrentUser.DefSellBox);
                }
                else
                {
                    lbl_MInAccId.Text = UserParameter.CurrentUser.DefBuyBox;
                    txt_MInStr.Text = Classes.Accounts.RetreiveAccountString(UserParameter.CurrentUser.DefBuyBox);
                }

                Cmb_NoteType.SelectedIndex = -1;

                // The phone fields stay hidden in add mode until a later change to lbl_AccId shows
                // them again.
                label7.Visible = IMG_validTel1.Visible = txt_PhoneNum.Visible = false;
            }
            else if (formType == _Edit)
            {
                // Loads the file header first, then its payment list.
                moneyFile.retreiveMoneyFile(moneyFileId);
                moneyFile.retreiveMoneyData(moneyFileId);

                // Any stored type other than FileIn, FileOut or FilesNote maps to _FilesOnly here.
                // setFormType has already run with the constructor's MFileType, so the panels
                // shown follow that argument.
                if (moneyFile.MFileType.Equals(Enums.MoneyType.FileIn.ToString())) this.MFileType = _FileIn;
                else if (moneyFile.MFileType.Equals(Enums.MoneyType.FileOut.ToString())) this.MFileType = _FileOut;
                else if (moneyFile.MFileType.Equals(Enums.MoneyType.FilesNote.ToString())) this.MFileType = _FilesNote;
                else this.MFileType = _FilesOnly;

                // NoteID holds entries split by SEP, each "moneyId,noteId". For example "12,40"
                // SEP "15,41" gives {12:40, 15:41}. The catch skips malformed or duplicate
                // entries.
                Dictionary<long, long> dicMoneyNoteId = new Dictionary<long, long>();
                if (!string.IsNullOrWhiteSpace(moneyFile.NoteID))
                {
                    string[] strsAll1 = moneyFile.NoteID.Split(GlobalVars.SEP);
                    for (int ii = 0; ii < (strsAll1.Length); ii++)
                    {
                        try
                        {
                            dicMoneyNoteId.Add(long.Parse(strsAll1[ii].Split(',')[0]), long.Parse(strsAll1[ii].Split(',')[1]));
                        }
                        catch { }
                    }
                }

                // Each list entry is replaced by a fully loaded payment, and any matching note id
                // goes into DumpVal, where the row control can read it.
                for (int ii = 0; ii < moneyFile.MoneyList.Count; ii++)
                {
                    moneyFile.MoneyList[ii] = SelveLor.Classes.Money.retreiveMoney((moneyFile.MoneyList[ii]).MoneyId);
                    if (dicMoneyNoteId.ContainsKey((moneyFile.MoneyList[ii]).MoneyId))
                    {
                        (moneyFile.MoneyList[ii]).DumpVal = dicMoneyNoteId[(moneyFile.MoneyList[ii]).MoneyId];
                    }
                }
                // Acc1 is the file's account, Acc2 the money box and Acc3 the income account.
                // Setting lbl_AccId fires lbl_AccId_TextChanged, which loads the phone number.
                lbl_AccId.Text = moneyFile.Acc1;
                lbl_AccMoneyId.Text = moneyFile.Acc2;
                lbl_MInAccId.Text = moneyFile.Acc3;

                txt_AccountStr.Text = Classes.Accounts.RetreiveAccountString(lbl_AccId.Text);
                txt_AccMoney.Text = Classes.Accounts.RetreiveAccountString(lbl_AccMoneyId.Text);
                txt_MInStr.Text = Classes.Accounts.RetreiveAccountString(lbl_MInAccId.Text);
                txt_FNumber.Text = moneyFile.FNumber;
                // ONote is stored as "text|colourIndex". For example "call back|1" shows "call
                // back" and selects red below. If the text itself contains '|', only the part
                // before the first one is shown.
                txt_noteMF.Text = moneyFile.ONote.Split('|')[0];

                // The stored type is matched by id in listnotes and selected by its display text;
                // with no match the combo stays empty.
                Cmb_NoteType.SelectedIndex = -1;
                for (int kk = 0; kk < listnotes.Count; kk++)
                    if ((listnotes[kk].NotesTypesID) == moneyFile.NotesTypesID)
                    {
                        Cmb_NoteType.SelectedIndex = (Cmb_NoteType.FindString(listnotes[kk].NotesTypesString));
                        break;
                    }

                // The currency comes from the first payment. A file without payments falls back to
                // the system default when the user has none set ("0" or blank), and to the user's
                // default otherwise.
                if (moneyFile.MoneyList.Count > 0)
                {
                    SelveLor.Classes.Currency cur = new SelveLor.Classes.Currency();
                    cur.retreiveCurrency((moneyFile.MoneyList[0]).CurrId);
                    lbl_Curr1.Text = cur.CurrId.ToString();
                    txt_Curr1.Text = cur.CurrString;
                    txt_Curr2.Text = cur.CurrVal.ToString("0.000");
                }
                else
                {
                    if (UserParameter.CurrentUser.DefCurrency.Equals("0") || UserParameter.CurrentUser.DefCurrency.Trim().Equals(""))
                    {
                        SelveLor.Classes.Currency cur = new SelveLor.Classes.Currency();
                        cur.retreiveCurrencyDef();
                        txt_Curr1.Text = cur.CurrString;
                        lbl_Curr1.Text = cur.CurrId.ToString();
                        txt_Curr2.Text = cur.CurrVal.ToString("0.000");
                    }
                    else
                    {
                        SelveLor.Classes.Currency cur = new SelveLor.Classes.Currency();
                        cur.retreiveCurrency(long.Parse(UserParameter.CurrentUser.DefCurrency));
                        txt_Curr1.Text = cur.CurrString;
                        lbl_Curr1.Text = cur.CurrId.ToString();
                        txt_Curr2.Text = cur.CurrVal.ToString("0.000");
                    }
                }
                // A closed file shows the open label, so btn_Close_Click toggles the other way.
                if ((moneyFile.isActive) == 'N') btn_Close.labelText = "فتح";
    
                // Download failures are swallowed; the file then opens with whatever attachments
                // did load.
                try
                {
                    getImagesFromServer();
                    getFilesFromServer();
                }
                catch { }
  
                // Reads the colour index after '|'. A missing or unparsable part falls back to
                // index 0 (green).
                try
                {
                    cmb_Color.SelectedIndex = int.Parse(moneyFile.ONote.Split('|')[1]);
                    if (cmb_Color.SelectedIndex == 0) btn_Note.color = CustomButton.colorType.Green;
                    else if (cmb_Color.SelectedIndex == 1) btn_Note.color = CustomButton.colorType.Red;
                }
                catch { 
                    cmb_Color.SelectedIndex = 0;
                    btn_Note.color = CustomButton.colorType.Green;
               }
            }
        }

        void setFormType(int formType, int MFileType)
        {
            // A formType other than _Add or _Edit leaves this.formType unchanged.
            switch (formType)
            {
                case _Add:
                    this.formType = _Add;
                    break;
                // Close saves the file at once, so it is only enabled for a file that already
                // exists.
                case _Edit:
                    btn_Close.Enable = true;
                    this.formType = _Edit;
                    break;
            }

            switch (MFileType)
            {
                case _FileIn:
                    LLL.Text = "ملف إيرادات";
                    this.MFileType = _FileIn;
                    btn_Print.Visible = true;
                    break;
                case _FileOut:
                    LLL.Text = "ملف مصروفات";
                    this.MFileType = _FileOut;
                    btn_Print.Visible = true;
                    break;
                // Because the formType switch has already run, this.formType here is the new
                // value, and the delete button shows only when editing.
                case _FilesOnly:
                    LLL.Text = "ملف مرفقات";
                    this.MFileType = _FilesOnly;
                    P2.Visible = false;
                    P3.Visible = true;
                    P3.BringToFront();
                    LLL.BringToFront();
                    btn_Switch.Visible = false;
                    PTotal.Visible = false;
                    if (this.formType == _Edit) btn_Del.Visible = true;
                    break;
                case _FilesNote:
                    LLL.Text = "ملف ملاحظات";
                    this.MFileType = _FilesNote;
                    P2.Visible = false;
                    P3.Visible = false;
                    P5.Visible = true;
                    P5.BringToFront();
                    LLL.BringToFront();
                    btn_Switch.Visible = false;
                    PTotal.Visible = false;
                    if (this.formType == _Edit) btn_Del.Visible = true;
                    break;
            }

            // An "F" privilege hides the totals panel and the strip that opens the account balance
            // panel.
            if (GlobalVars.PrivilegesTable["Show-MFile-Details"].Equals("F"))
            {
                PTotal.Visible = L_LEFTPanel.Visible = false;
            }

            if (GlobalVars.PrivilegesTable["Show-MFile-Attatchments"].Equals("F"))
            {
                btn_Switch.Enable = false;
            }
        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            // The first paint does one-time setup: styling, searchers and the initial rows. The
            // flag keeps later paints from creating them again.
            if (isFirstTime)
            {
                isFirstTime = false;

                PP.BackColor = ControlsStyle.getColor(0);
                ControlsStyle.PanelBackground(P1, 1, ControlsStyle.BorderStyle.DashSolid);
                ControlsStyle.PanelBackground(P2, 1, ControlsStyle.BorderStyle.DashSolid);
                ControlsStyle.PanelBackground(P3, 1, ControlsStyle.BorderStyle.DashSolid);
                ControlsStyle.PanelBackground(P4, 1, ControlsStyle.BorderStyle.DashSolid);
                ControlsStyle.PanelBackground(P5, 1, ControlsStyle.BorderStyle.DashSolid);
                ControlsStyle.PanelBackground(PTotal, 1, ControlsStyle.BorderStyle.DashSolid);
                ControlsStyle.PanelBackground(P_AccIdMoney, 1, ControlsStyle.BorderStyle.DashSolid);
                ControlsStyle.HeaderLabelStyle(LLL, P2);
                listView2.BackColor = listView1.BackColor = ControlsStyle.getColor(1);

                // Each A_Searcher gets the panel, a text box, the labels that hold the chosen id,
                // and a lookup kind string. The objects are not kept in fields.
                new A_Searcher(P1, PP, txt_AccountStr, lbl_AccId, lbl_AccId, label4, txt_AccMoney, "AccountChildMoneyFile");
                new A_Searcher(P4, PP, txt_AccMoney, lbl_AccMoneyId, lbl_AccMoneyId, txt_MInStr, "AccountChild", ControlsStyle.BorderStyle.DashSolid, ControlsStyle.BorderStyle.Transparent, 0, false, false, true, false);
                new A_Searcher(P4, PP, txt_MInStr, lbl_MInAccId, lbl_MInAccId, txt_MInStr, "AccountChild", ControlsStyle.BorderStyle.DashSolid, ControlsStyle.BorderStyle.Transparent, 0, false, false, true, false);
                new A_Searcher(P4, PP, txt_Curr1, txt_Curr2, lbl_Curr1, txt_Project, "CurrVal", ControlsStyle.BorderStyle.DashSolid, ControlsStyle.BorderStyle.Transparent, 0, false, false, true, false);
                new A_Searcher(P4, PP, txt_Project, lbl_Project, lbl_Project, txt_Project, "ProjectWithDef", ControlsStyle.BorderStyle.DashSolid, ControlsStyle.BorderStyle.Transparent, 0, false, false, true, false);

                LineLabel.Width = 2;

                // Relative paths, resolved against the process's current directory.
                Scroll_U.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_u.png");
                Scroll_D.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_d.png");

                ArrangeGui();
                // Counted before any row is added, so it is exactly the number of fixed controls
                // in P2.
                NumOfP2Controls = P2.Controls.Count;

                //display records from the database file
                int i = 0;
                rscindex = 0;

                // One row per stored payment, then blank rows up to seven. For example 3 payments
                // give 3 filled rows and 4 blank ones; 10 payments give 10 rows, and newRecord
                // hides rows 8 to 10.
                for (i = 0; i < moneyFile.MoneyList.Count; i++)
                {
                    newRecord(moneyFile.MoneyList[i]);
                }
                for (; i < NumofP2Records; i++) newRecord();

                orderItems();
                // Fills the totals for the rows just created.
                button1_Click(null, null);

                txt_AccountStr.Focus();
            }
        }

        private void newRecord(SelveLor.Classes.Money Money = null)
        {
            // The row gets its index, the host panel, its payment (null for a blank row), the file
            // kind, the saved link string moneyFile.MID and the two privilege flags.
            MoneyFileControl.Add(new SelveLor.Money.MFile.MoneyFileControl(rscindex, P2, Money, MFileType, moneyFile.MID, CanEdit, EnableUser));
            // A row may leave an account id in its "panel1" Tag. It is passed to
            // BtnFillInvoiceAccount, which fills and locks the account box, and the Tag is cleared
            // so this happens only once.
            if (MoneyFileControl[rscindex].Controls["panel1"].Tag != null)
            {
                BtnFillInvoiceAccount.Tag = MoneyFileControl[rscindex].Controls["panel1"].Tag;
                BtnFillInvoiceAccount.PerformClick();
                MoneyFileControl[rscindex].Controls["panel1"].Tag = null;
            }
            // Added at the end of P2.Controls, which keeps row k at index NumOfP2Controls + k.
            P2.Controls.Add(MoneyFileControl[rscindex]);
            rscindex++;
            orderItems();

            // Stored payments beyond the first seven start hidden. For the eighth row rscindex is
            // now 8, so index 8 + NumOfP2Controls - 1 is that row. Blank rows made by scrolling
            // stay visible.
            if ((rscindex > NumofP2Records) && (Money != null))
                P2.Controls[rscindex + NumOfP2Controls - 1].Visible = false;
        }

        private void ArrangeGui()
        {

        }

        /// <summary>
        /// Stacks every visible Panel or row control (type name ending in "Control" but not
        /// "HeaderControl") from y = 50 down, in collection order. Hidden rows are skipped, so the
        /// visible window packs together; with 30-pixel rows the tops are 50, 80, 110 and so on.
        /// </summary>
        private void orderItems()
        {
            int y_pos = 50;
            for (int i = 0; i < P2.Controls.Count; i++)
            {
                if ((P2.Controls[i].GetType().ToString().EndsWith("Panel") ||
                    (P2.Controls[i].GetType().ToString().EndsWith("Control") &&
                     !P2.Controls[i].GetType().ToString().EndsWith("HeaderControl")))
                    && P2.Controls[i].Visible)
                {
                    P2.Controls[i].Top = y_pos;
                    y_pos = y_pos + P2.Controls[i].Height;
                }
            }
        }

        private void Scroll_U_Click(object sender, EventArgs e)
        {
            // The highest visible index is the last visible row, because rows follow the fixed
            // controls in P2.Controls.
            int last_visible = -1;
            for (int i = 0; i < P2.Controls.Count; i++)
                if (P2.Controls[i].Visible)
                    last_visible = i;
            // A button click jumps seven rows when the last visible row is row 13 or later. For
            // example rows 7 to 13 become rows 0 to 6. Otherwise, and always for the wheel, it
            // hides the last row and shows the one seven above it, so rows 7 to 13 become rows 6
            // to 12.
            if (((last_visible - NumOfP2Controls - 7) >= 6) && !scroll)
                Scroll_U_loop7(last_visible);
            else
                if (last_visible > (NumOfP2Controls + (NumofP2Records - 1)))
                    {
                        P2.Controls[last_visible].Visible = false;
                        P2.Controls[last_visible - NumofP2Records].Visible = true;
                        orderItems();
                    }
        }

        private void Scroll_D_Click(object sender, EventArgs e)
        {
            int last_visible = -1;
            for (int i = 0; i < P2.Controls.Count; i++)
                if (P2.Controls[i].Visible)
                    last_visible = i;
            // A button click jumps seven rows when at least seven rows follow the last visible
            // one. Otherwise it steps one row: it shows the next row, or creates a new blank row
            // when the last row is already visible, and then hides the first row of the window.
            if (((P2.Controls.Count - last_visible) >= 8) && !scroll)
                Scroll_D_loop7(last_visible);
            else
            { 
                if (last_visible != P2.Controls.Count - 1)
                {
                    P2.Controls[last_visible + 1].Visible = true;

                }
                else
                {
                    // Scrolling past the end grows the list. With rows 0 to 6 of 7 visible, this
                    // adds row 7, and the next line hides row 0.
                    newRecord();
                }
                P2.Controls[last_visible - NumofP2Records + 1].Visible = false;
            }
            orderItems();
        }

        /// <summary>
        /// For index = row 6 this shows rows 7 to 13 and hides rows 0 to 6; the caller then
        /// re-stacks them.
        /// </summary>
        private void Scroll_D_loop7(int index)
        {
            for (int i = index; i < (7 + index); i++)
            {
                P2.Controls[i + 1].Visible = true;
                P2.Controls[i - NumofP2Records + 1].Visible = false;
            }
        }

        /// <summary>
        /// Hides the seven rows ending at index and shows the seven rows before them, then
        /// re-stacks the rows.
        /// </summary>
        private void Scroll_U_loop7(int index)
        {
            for (int i = index; i > (index - 7); i--)
            {
                P2.Controls[i].Visible = false;
                P2.Controls[i - NumofP2Records].Visible = true;
            }
            orderItems();
        }

        private void Panel1_MouseWheel(object sender, MouseEventArgs e)
        {
            // The flag forces single-row steps, so each wheel notch moves the window by one row.
            scroll = true;
            if (e.Delta > 0)
                Scroll_U_Click(null, null);
            else
                Scroll_D_Click(null, null);
            scroll = false;
        }

        /// <summary>
        /// Wrappers over the User32 calls used by PreFilterMessage.
        /// </summary>
        private static IntPtr WindowFromPoint(Point pt) => Global.User32.WindowFromPoint(pt);

        private static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp) => Global.User32.SendMessage(hWnd, msg, wp, lp);

        public bool PreFilterMessage(ref Message m)
        {
            // Screen x is in the low 16 bits of LParam and y in the high 16 bits. Both are read as
            // signed, so negative coordinates on other monitors survive; for example 0x00C80064
            // gives (100, 200).
            if (m.Msg == 0x20a)
            {
                // WM_MOUSEWHEEL, find the control at screen position m.LParam
                Point pos = new Point(unchecked((short)(m.LParam.ToInt64() & 0xffff)), unchecked((short)((m.LParam.ToInt64() >> 16) & 0xffff)));
                IntPtr hWnd = WindowFromPoint(pos);
                // The message goes to the control under the cursor, if that is another WinForms
                // control. Returning true stops the original dispatch, so the wheel scrolls the
                // hovered control rather than the focused one.
                if (hWnd != IntPtr.Zero && hWnd != m.HWnd && Control.FromHandle(hWnd) != null)
                {
                    SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            // Closes the topmost overlay in this order: the report, then the attachments panel
            // (unless it is the main view of an attachment file), then options. With none open it
            // closes the tab.
            if (report.Visible)
            {
                report.Visible = false;
            }
            else if (P3.Visible && !(MFileType == _FilesOnly))
            {
                P3.Visible = false;
            }
            else if (P4.Visible)
            {
                P4.Visible = false;
            }
            else
                SelveLor.Welcome.StartForm.myHome.TabClose();
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Moves focus off whatever field is being edited before the row values are read.
            btn_Save.Focus();

            // The file account, money box and income account must all have ids, checked in that
            // order. The first one missing gets focus and stops the save.
            if (lbl_AccId.Text.Trim().Equals(""))
            {
                ControlsStyle.StatusBarStyle(PP, "قم بتعبئة اسم الحساب أولا");
                txt_AccountStr.Focus();
                return;
            }
            else if (lbl_AccMoneyId.Text.Trim().Equals(""))
            {
                ControlsStyle.StatusBarStyle(PP, "قم بتعبئة حساب الصندوق أولا");
                txt_AccMoney.Focus();
                return;
            }
            else if (lbl_MInAccId.Text.Trim().Equals(""))
            {
                ControlsStyle.StatusBarStyle(PP, "قم بتعبئة حساب الإيرادات أولا");
                txt_MInStr.Focus();
                return;
            }

            // dumps collects "rowNumber,linkedId" entries, pos indexes moneyFile.MoneyList for
            // stored payments, and id counts the non-empty rows.
            bool error = false;
            string dumps = "";
            string NoteId = "", tmp;
            string inMoney, Money_Xml = "";
            int pos = 0;
            int id = 0;

            // New rows with no statement are skipped unless they carry an amount, which is an
            // error. Stored rows with no statement are removed and deleted. Stored rows are
            // updated through pos, which relies on them coming before new rows and in list order.
            for (int i = 0; i < rscindex; i++)
            {
                Classes.Money Money = MoneyFileControl[i].getmoney();
                if (Money.MoneyId == 0)
                {
                    if (Money.MoneyString.Trim().Equals(""))
                    {
                        if ((MoneyFileControl[i].getValPos() != 0) || (MoneyFileControl[i].getValNeg() != 0))
                        {
                            error = true;
                            ControlsStyle.StatusBarStyle(PP, "قم بتعبئة البيان أولا");
                            MoneyFileControl[i].SetFocusTo("MoneyString");
                            break;
                        }
                    }
                    else
                    {
                        (Money.MoneyDetailList[0]).theAccountId = lbl_AccId.Text;
                        (Money.MoneyDetailList[2]).theAccountId = lbl_AccId.Text;
                        (Money.MoneyDetailList[1]).theAccountId = lbl_MInAccId.Text;
                        (Money.MoneyDetailList[3]).theAccountId = lbl_AccMoneyId.Text;
                        // Entries 0 and 2 go to the file account, entry 1 to the income account
                        // and entry 3 to the money box. Entries 1 and 3 take the account name in
                        // parentheses as their text.
                        Money.MoneyDetailList[1].MoneyDetString = "( " + txt_AccountStr.Text + " )";
                        Money.MoneyDetailList[3].MoneyDetString = "( " + txt_AccountStr.Text + " )";

                        inMoney = MoneyFileControl[i].getInMoney();

                        // id numbers the non-empty rows from 1 and is what the dumps entries refer
                        // to.
                        id++;
                        if (!string.IsNullOrWhiteSpace(inMoney))
                        {
                            (Money.MoneyDetailList[2]).MoneyPos = 0;
                            (Money.MoneyDetailList[2]).MoneyNeg = 0;
                            (Money.MoneyDetailList[3]).MoneyPos = 0;
                            (Money.MoneyDetailList[3]).MoneyNeg = 0;
                            // A row linked to another money record has the amounts of entries 2
                            // and 3 zeroed and is logged in dumps. For example rows 1 and 3 linked
                            // to 55 and 70 give "1,55" SEPD2 "3,70" SEPD2, and the trailing
                            // separator is cut after the loop.
                            dumps += id.ToString() + "," + inMoney + GlobalVars.SEPD2.ToString();
                        }

                        (moneyFile.MoneyList).Add(Money);

                        pos++;
                    }
                }
                else
                {
                    if (Money.MoneyString.Trim().Equals(""))
                    {
                        // The payment is taken out of the list without advancing pos, so the next
                        // stored row lands on the index this one had.
                        moneyFile.MoneyList.Remove(moneyFile.MoneyList.Find(it => it.MoneyId == Money.MoneyId));
                        MoneyFileControl[i].Delete();
                    }
                    else
                    {
                        moneyFile.MoneyList[pos].MoneyDetailList[0].theAccountId = lbl_AccId.Text;
                        (moneyFile.MoneyList[pos].MoneyDetailList[2]).theAccountId = lbl_AccId.Text;
                        (moneyFile.MoneyList[pos].MoneyDetailList[1]).theAccountId = lbl_MInAccId.Text;
                        (moneyFile.MoneyList[pos].MoneyDetailList[3]).theAccountId = lbl_AccMoneyId.Text;
                        moneyFile.MoneyList[pos].MoneyDetailList[1].MoneyDetString = "( " + txt_AccountStr.Text + " )";
                        moneyFile.MoneyList[pos].MoneyDetailList[3].MoneyDetString = "( " + txt_AccountStr.Text + " )";

                        inMoney = MoneyFileControl[i].getInMoney();
                        id++;
                        if (!string.IsNullOrWhiteSpace(inMoney))
                        {
                            (moneyFile.MoneyList[pos].MoneyDetailList[2]).MoneyPos = 0;
                            (moneyFile.MoneyList[pos].MoneyDetailList[2]).MoneyNeg = 0;
                            (moneyFile.MoneyList[pos].MoneyDetailList[3]).MoneyPos = 0;
                            (moneyFile.MoneyList[pos].MoneyDetailList[3]).MoneyNeg = 0;
                            dumps += id.ToString() + "," + inMoney + GlobalVars.SEPD2.ToString();
                            // A numeric link id makes Global.Functions.setval write this payment's
                            // id into the fileid column of the money row with that moneyid.
                            if (long.TryParse(inMoney, out long inMoneyId))
                                Global.Functions.setval(MySQLClass.cmd1, "fileid", Money.MoneyId.ToString(), "money", " moneyid = " + inMoneyId.ToString());
                        }
                        pos++;
                    }
                }
            }
            // On error, new payments added to moneyFile.MoneyList before the failing row are
            // taken out of the list again.
            if (error)
            {
                moneyFile.MoneyList.RemoveAll(it => it.MoneyId == 0);
                return;
            }

            // Drops the final SEPD2 so that the stored link string ends on an entry.
            if (!string.IsNullOrWhiteSpace(dumps)) dumps = dumps.Substring(0, dumps.Length - 1);

            moneyFile.Acc1 = lbl_AccId.Text;
            moneyFile.Acc2 = lbl_AccMoneyId.Text;
            moneyFile.Acc3 = lbl_MInAccId.Text;
          
            moneyFile.FNumber = txt_FNumber.Text;
            // Saved as "text|colourIndex", the format LoadData splits on '|'. For example "call
            // back" with red becomes "call back|1".
            moneyFile.ONote = txt_noteMF.Text + "|" + cmb_Color.SelectedIndex.ToString();
            moneyFile.MID = dumps;
            // getImagesFromServer later downloads exactly this many images, indices 0 to count-1.
            moneyFile.ImagesCount = listView1.LargeImageList.Images.Count;

            // -1 is stored when the note type combo is hidden or empty.
            if ((Cmb_NoteType.Visible) && (Cmb_NoteType.SelectedValue != null)) moneyFile.NotesTypesID = int.Parse(Cmb_NoteType.SelectedValue.ToString());
            else moneyFile.NotesTypesID = -1;

            switch (MFileType)
            {
                case _FileIn:
                    moneyFile.MFileType = Enums.MoneyType.FileIn.ToString();
                    break;
                case _FileOut:
                    moneyFile.MFileType = Enums.MoneyType.FileOut.ToString();
                    break;
                case _FilesOnly:
                    moneyFile.MFileType = Enums.MoneyType.FilesOnly.ToString();
                    break;
                case _FilesNote:
                    moneyFile.MFileType = Enums.MoneyType.FilesNote.ToString();
                    break;
            }

            if (formType == _Add)
            {
                // The file is inserted first so that MoneyFileId exists for the attachment names
                // and for each payment's FileId.
                moneyFile.insert();
                putFilesOnServer();

                for (int i = 0; i < moneyFile.MoneyList.Count; i++)
                {
                    (moneyFile.MoneyList[i]).MoneyType = "MFile";
                    (moneyFile.MoneyList[i]).FileId = moneyFile.MoneyFileId;
                    (moneyFile.MoneyList[i]).isActive = 'Y';
                    (moneyFile.MoneyList[i]).Insert();
                    // The row gets its new payment id, so a second save treats it as a stored
                    // payment.
                    MoneyFileControl[(moneyFile.MoneyList[i]).defval - 1].setlbl_MoneyID((moneyFile.MoneyList[i]).MoneyId);

                    tmp = MoneyFileControl[(moneyFile.MoneyList[i]).defval - 1].GetMoneyNoteId();
                    if (!string.IsNullOrWhiteSpace(tmp)) NoteId += tmp + GlobalVars.SEP.ToString();
                }
                // From here on the form is in edit mode, which enables Close and makes the next
                // save an update.
                setFormType(_Edit, MFileType);

                // NoteID is the SEP-joined note ids gathered from the rows, without a trailing
                // SEP. The second update stores it, because it is only known after the payments
                // are inserted.
                if (!string.IsNullOrWhiteSpace(NoteId)) moneyFile.NoteID = NoteId.Substring(0, NoteId.Length - 1);
                else moneyFile.NoteID = NoteId;

                moneyFile.update();

                // Publishes the new file id through GlobalVars.RowAdded.
                GlobalVars.RowAdded = moneyFile.MoneyFileId.ToString();
            }
            else if (formType == _Edit)
            {
                // Attachments are sent before the update so that the FilesNames list they build is
                // saved with the file.
                putFilesOnServer();

                moneyFile.update();
                for (int i = 0; i < moneyFile.MoneyList.Count; i++)
                {
                    (moneyFile.MoneyList[i]).FileId = moneyFile.MoneyFileId;

                    // Stored payments are updated. New ones are inserted, linked to any record
                    // named by their row, and have their id written back to the row.
                    if ((moneyFile.MoneyList[i]).MoneyId != 0) (moneyFile.MoneyList[i]).Update();
                    else
                    {
                        (moneyFile.MoneyList[i]).MoneyType = "MFile";
                        (moneyFile.MoneyList[i]).isActive = 'Y';
                        (moneyFile.MoneyList[i]).Insert();
                        if (long.TryParse(MoneyFileControl[(moneyFile.MoneyList[i]).defval - 1].getInMoney(), out long inMoneyId))
                            Global.Functions.setval(MySQLClass.cmd1, "fileid", (moneyFile.MoneyList[i]).MoneyId.ToString(), "money", " moneyid = " + inMoneyId.ToString());
                        MoneyFileControl[(moneyFile.MoneyList[i]).defval - 1].setlbl_MoneyID((moneyFile.MoneyList[i]).MoneyId);
                    }

                    tmp = MoneyFileControl[(moneyFile.MoneyList[i]).defval - 1].GetMoneyNoteId();
                    if (!string.IsNullOrWhiteSpace(tmp)) NoteId += tmp + GlobalVars.SEP.ToString();
                }

                if (!string.IsNullOrWhiteSpace(NoteId)) moneyFile.NoteID = NoteId.Substring(0, NoteId.Length - 1);
                else moneyFile.NoteID = NoteId;

                moneyFile.update();
            }

            // Images go last; their names use MoneyFileId, which add mode only has after the
            // insert.
            putImagesOnServer();

            if (show_ph)
                Classes.Accounts.UpdateAccTelNum(txt_PhoneNum.Text, lbl_AccId.Text);

            // Saves the appointment defaults in the three-part form the constructor reads back.
            SystemOptions.StoreOneOption("MFile-Appointment", startdate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.TimeOnlyFormat) + GlobalVars.SEP.ToString() + txt_Min.Text + GlobalVars.SEP.ToString() + txt_Hour.Text);

            ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false);
        }

        private void putImagesOnServer()
        {
            // Collects every image in list order: local ones from disk, remote ones by download.
            // Each item's Tag gets the server URL for its current position.
            List<Image> all = new List<Image>();
            for (int i = 0; i < listView1.LargeImageList.Images.Count; i++)
            {
                if (!((listView1.LargeImageList.Images.Keys[i]).StartsWith("http://")))
                {
                    all.Add(Image.FromFile(listView1.LargeImageList.Images.Keys[i]));
                    listView1.Items[i].Tag = ("http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + HTTP_PORT + "/MoneyFile/" + moneyFile.MoneyFileId.ToString() + "_" + i.ToString() + ".png");
                }
                else
                {
                    if (Uri.TryCreate(listView1.LargeImageList.Images.Keys[i], UriKind.Absolute, out Uri uriResult))
                    {
                        WebRequest request = WebRequest.Create(uriResult);
                        try
                        {
                            using (var response = request.GetResponse())
                            using (var stream = response.GetResponseStream())
                            {
                                all.Add(new Bitmap(Image.FromStream(stream)));
                            }
                        }
                        catch (Exception) { }
                    }
                    listView1.Items[i].Tag = ("http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + HTTP_PORT + "/MoneyFile/" + moneyFile.MoneyFileId.ToString() + "_" + i.ToString() + ".png");
                }
            }

            // Each collected image is sent as "<fileId>_<n>.png", where n is its position in all,
            // to a path under UserFiles/MoneyFile plus DirPrefix.
            if (!Directory.Exists("UserFiles/MoneyFile" + Global.Vars.DirPrefix)) Directory.CreateDirectory("UserFiles/MoneyFile" + Global.Vars.DirPrefix);
            for (int i = 0; i < all.Count; i++)
                FunctionsClass.SendFile(FunctionsClass.imageToByteArray(all[i]), "UserFiles/MoneyFile" + Global.Vars.DirPrefix + "/" + moneyFile.MoneyFileId.ToString() + "_" + i.ToString() + ".png");
        }

        private void putFilesOnServer()
        {

            FilesName = "";
            // Each attachment is named "<fileId>-<i><extension>"; for file 42 the second
            // attachment, report.pdf, becomes "42-1.pdf". The file is read from its list key,
            // which is a local path.
            int num = listView1.LargeImageList.Images.Count;
            for (int i = 0; i < listView2.LargeImageList.Images.Count; i++)
            {
                try
                {
                    string name = moneyFile.MoneyFileId.ToString() + "-" + i.ToString() + System.IO.Path.GetExtension(listView2.LargeImageList.Images.Keys[i].ToString());
                    FunctionsClass.SendFile(System.IO.File.ReadAllBytes(listView2.LargeImageList.Images.Keys[i]), "UserFiles/MoneyFile" + Global.Vars.DirPrefix + "/" + name);
                    // Names are joined with SEP and keep a trailing separator, which
                    // getFilesFromServer treats as the end. A failed send adds no name.
                    FilesName += name + GlobalVars.SEP.ToString();

                }
                catch (Exception) { }
            }

            moneyFile.FilesNames = FilesName;
        }

        /// <summary>
        /// Fetches images 0 to ImagesCount-1 by their fixed URL pattern. A failed download adds no
        /// item and sets no Tag.
        /// </summary>
        private void getImagesFromServer()
        {
            for (int i = 0; i < moneyFile.ImagesCount; i++)
            {
                if (Uri.TryCreate("http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + HTTP_PORT + "/MoneyFile/" + moneyFile.MoneyFileId.ToString() + "_" + i.ToString() + ".png", UriKind.Absolute, out Uri uriResult))
                {
                    WebRequest request = WebRequest.Create(uriResult);
                    try
                    {
                        using (var response = request.GetResponse())
                        using (var stream = response.GetResponseStream())
                        {
                            Image x = new Bitmap(Image.FromStream(stream));
                            // The URL becomes the image key, so putImagesOnServer downloads this
                            // image again instead of reading it from disk.
                            listView1.LargeImageList.Images.Add((uriResult).ToString(), x);
                            listView1.Items.Add("", (uriResult).ToString());
                            listView1.Items[listView1.Items.Count - 1].Tag = ("http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + HTTP_PORT + "/MoneyFile/" + moneyFile.MoneyFileId.ToString() + "_" + i.ToString() + ".png");
                        }
                    }
                    catch (Exception) { }
                }
            }
        }

        private void getFilesFromServer()
        {
            // Splits the saved attachment names and makes sure the local folder that their keys
            // point into exists.
            string[] strs = moneyFile.FilesNames.Split(GlobalVars.SEP);
            if (!Directory.Exists("UserFiles/MoneyFile" + Global.Vars.DirPrefix)) Directory.CreateDirectory("UserFiles/MoneyFile" + Global.Vars.DirPrefix);

            for (int i = 0; i < strs.Length; i++)
            {
                // Stops at the first empty entry, which the trailing separator from
                // putFilesOnServer produces.
                if (strs[i].Equals("")) return;
                // Each name gets the generic icon, keyed by its path under UserFiles. The key is
                // set as the item's ImageKey, which putFilesOnServer later reads as a file path.
                _largeImageList.Images.Add("UserFiles/MoneyFile" + Global.Vars.DirPrefix + "/" + strs[i], Image.FromFile("SystemFiles/C-Icons/files-1.png"));
                listView2.Items.Add(strs[i], _largeImageList.Images.Count);
                listView2.Items[listView2.Items.Count - 1].ImageKey = "UserFiles/MoneyFile" + Global.Vars.DirPrefix + "/" + strs[i];
            }
        }

        /// <summary>
        /// Sums the positive and negative values of every row. Writing TotalIn and TotalOut fires
        /// TotalIn_TextChanged, which updates the balance.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            double tpos = 0;
            double tneg = 0;

            for (int i = 0; i < rscindex; i++)
            {
                tpos += MoneyFileControl[i].getValPos();
                tneg += MoneyFileControl[i].getValNeg();
            }

            TotalIn.Text = tpos.ToString("0.0");
            TotalOut.Text = tneg.ToString("0.0");
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            // Toggles the file between open ('Y') and closed ('N'), switches the button label, and
            // saves straight away.
            if ((moneyFile.isActive) == 'Y')
            {
                try
                {
                    btn_Close.labelText = GlobalVars.langTable["Open"].ToString();
                }
                catch { }
                moneyFile.isActive = 'N';
                ControlsStyle.StatusBarStyle(PP, "تم إغلاق الملف", false);
            }
            else
            {
                try
                {
                    btn_Close.labelText = GlobalVars.langTable["Close"].ToString();
                }
                catch { }
                moneyFile.isActive = 'Y';
                ControlsStyle.StatusBarStyle(PP, "تم فتح الملف", false);
            }
            btn_Save_Click(sender, e);
        }

        private void btn_Switch_Click(object sender, EventArgs e)
        {
            // Toggles the attachments panel. LLL is brought to the front after P3 so that the
            // title stays on top.
            if (P3.Visible)
            {
                btn_Switch.labelText = GlobalVars.langTable["Morfaqat"].ToString();
                P3.Visible = false;
            }
            else
            {
                btn_Switch.labelText = "مالية";
                P3.BringToFront();
                LLL.BringToFront();
                P3.Visible = true;
            }
        }

        private void btn_Choices_Click(object sender, EventArgs e)
        {
            if (P4.Visible)
            {
                P4.Visible = false;
            }
            else
            {
                P4.BringToFront();
                LLL.BringToFront();
                P4.Visible = true;
            }
        }

        private void lbl_Curr1_TextChanged(object sender, EventArgs e)
        {
            // Currency id "1" locks the rate box; any other currency lets the user edit the rate.
            if (lbl_Curr1.Text.Equals("1"))
            {
                txt_Curr2.ReadOnly = true;
                txt_Curr2.BackColor = Color.White;
            }
            else
                txt_Curr2.ReadOnly = false;
        }

        private void UploadFile(string filePath)
        {
            if (!File.Exists(filePath))
                throw new FileNotFoundException("File does not exist");

            // The extension is the text after the last '.'. For example "C:\scan.pdf" gives "pdf".
            // A name without a dot gives the whole path.
            string[] all = filePath.Split('.');
            String extension = (string)(all.GetValue(all.GetUpperBound(0)));

            // The check is case-sensitive and uses Contains: "jpg", "jpeg" and "png" become
            // thumbnails in listView1, and everything else, including "JPG", becomes a file in
            // listView2.
            if (!(extension.Contains("jpg")) && !(extension.Contains("jpeg")) && !(extension.Contains("png")))
            {
                listView2.Items.Add(Path.GetFileName(filePath), AddFileIcon(filePath, extension));
                listView2.Items[listView2.Items.Count - 1].ImageKey = filePath;
            }
            else
            {
                // Local images get no Tag, so a double-click opens them from disk.
                Image newImage = Image.FromFile(filePath);
                listView1.LargeImageList.Images.Add(filePath, newImage);
                listView1.Items.Add("", filePath);
            }
        }

        private void btn_UploadPhoto_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog choofdlog = new OpenFileDialog();
            choofdlog.Title = "Choose File To Upload";

            if (choofdlog.ShowDialog() != DialogResult.OK) return;

            foreach (string filePath in choofdlog.FileNames)
            {
                UploadFile(filePath);
            }
        }

        /// <summary>
        /// Returns the index the new icon takes, which is the count before adding. For example,
        /// with 2 icons already in the list it returns 2.
        /// </summary>
        public int AddFileIcon(String filePath, String extension)
        {
            int count;
            try
            { count = _largeImageList.Images.Count; }
            catch { count = 0; }
            _largeImageList.Images.Add(filePath, Image.FromFile("SystemFiles/C-Icons/files-1.png"));
            return count;
        }

        private void btn_DelPhoto_Click(object sender, System.EventArgs e)
        {
            // Removes each selected item and its image by key. Fewer images in listView1 lowers
            // ImagesCount and shifts the upload numbering on the next save.
            if (listView1.SelectedItems.Count != 0)
            {
                foreach (ListViewItem lvItem in listView1.SelectedItems)
                {
                    String key = lvItem.ImageKey;
                    lvItem.Remove();

                    listView1.LargeImageList.Images.RemoveByKey(key);
                }
            }

            if (listView2.SelectedItems.Count != 0)
            {
                foreach (ListViewItem lvItem in listView2.SelectedItems)
                {
                    String key = lvItem.ImageKey;
                    lvItem.Remove();

                    listView2.LargeImageList.Images.RemoveByKey(key);
                }
            }

        }

        private void btn_Del_Click(object sender, System.EventArgs e)
        {
            // After confirmation the file is deleted for good, and Back then closes the topmost
            // overlay or the tab.
            if (MessageBox.Show("هل تود الحذف فعلاً ؟", "تأكيد الحذف", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            moneyFile.Permenantdelete();
            btn_Back_Click(null, null);
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (listView1.SelectedItems.Count != 0)
                {
                    // Images with a Tag are on the server and open through FunOpen; local images
                    // open from disk with their default program.
                    if (listView1.SelectedItems[0].Tag != null)
                        FunOpen(listView1.SelectedItems[0].Tag.ToString());
                    else System.Diagnostics.Process.Start(listView1.SelectedItems[0].ImageKey);
                }
            }
            catch { }
        }

        private void listView2_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (listView2.SelectedItems.Count != 0)
                {
                    // Keys containing "http" open through FunOpen; any other key is treated as a
                    // local path and opened directly.
                    if (listView2.SelectedItems[0].ImageKey.Contains("http")) FunOpen(listView2.SelectedItems[0].ImageKey);
                    else System.Diagnostics.Process.Start(listView2.SelectedItems[0].ImageKey);
                }
            }
            catch { }
        }

        private void FunOpen(string Link)
        {
            // Nothing opens in add mode, since the file has no server copies yet.
            if (formType == _Add) return;
            Link = System.IO.Path.GetFileName(Link);
            if (Link.Trim().Equals(""))
                MessageBox.Show("Error Presenting ");
            else
            {
                string doc_Path = "http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/MoneyFile" + Global.Vars.DirPrefix + "/" + Link;
                System.Diagnostics.Process.Start(doc_Path);
            }
        }

        private void lbl_AccId_TextChanged(object sender, EventArgs e)
        {
            // The phone fields follow the account: hidden when no account is chosen, and shown
            // only if the phone option is on.
            if (lbl_AccId.Text.Trim().Equals(""))
            {
                label7.Visible = IMG_validTel1.Visible = txt_PhoneNum.Visible = false;
            }
            else
            {
                if (show_ph)
                {
                    label7.Visible = IMG_validTel1.Visible = txt_PhoneNum.Visible = true;
                }
            }

            // Shares the account id through button2.Tag and GlobalVars.MoneyFileStr.
            button2.Tag = lbl_AccId.Text;
            GlobalVars.MoneyFileStr = lbl_AccId.Text;

            // Loading the phone number fires txt_PhoneNum_TextChanged, which validates it.
            txt_PhoneNum.Text = Classes.Accounts.RetreiveAccTelNum(lbl_AccId.Text);
        }

        private void txt_PhoneNum_TextChanged(object sender, EventArgs e)
        {
            string y = txt_PhoneNum.Text.Trim();
            // validateTelNum returns the normalised number, or "" if the number is invalid. A
            // valid number replaces the text, the caret moves to the end, and the valid icon
            // shows.
            string x = Global.Functions.validateTelNum(y);
            if (!(x.Equals("")))
            {
                txt_PhoneNum.Text = x;
                txt_PhoneNum.SelectionStart = txt_PhoneNum.Text.Length;
                IMG_validTel1.Image = System.Drawing.Image.FromFile("SystemFiles/V-Imgs/valid.png");
            }
            else
            {
                IMG_validTel1.Image = System.Drawing.Image.FromFile("SystemFiles/V-Imgs/invalid.png");
            }
        }

        private void listBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns -1 for clicks below the last item. listBox1.Tag holds the
            // index of the row that opened the list.
            int index = this.listBox1.IndexFromPoint(e.Location);
            if (index != -1)
            {
                MoneyFileControl[int.Parse(listBox1.Tag.ToString())].doit(listBox1.Text);
                listBox1.Visible = false;
                MoneyFileControl[int.Parse(listBox1.Tag.ToString())].SetFocusTo("MoneyString");
            }
        }

        private void btn_Replace_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txt_WordString.Text))
            {
                txt_WordString.Focus();
                ControlsStyle.StatusBarStyle(PP, "أدخل النص");
            }
            else
            {
                // Renames the selected word, stores it, and updates langTable so that later
                // lookups use the new text. Labels already set keep their old text.
                Words x = (Words)Cmb_Word.SelectedItem;
                x.WordString = txt_WordString.Text;
                x.replace();

               GlobalVars.langTable[x.WordId] = x.WordString;

                ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false);
            }
        }

        private void TotalIn_TextChanged(object sender, EventArgs e)
        {
            // The "0" prefix turns empty text into 0 and leaves "12.5" as 12.5. The balance is in
            // minus out; for example 150.0 and 40.0 give 110.0. The same handler is also wired to
            // the cash and check boxes.
            txt_total.Text = (double.Parse("0" + TotalIn.Text) - double.Parse("0" + TotalOut.Text)).ToString("0.0");
        }

        private void btn_Note_Click(object sender, EventArgs e)
        {
            if (P5.Visible)
            {
                P5.Visible = false;
            }
            else
            {
                P5.BringToFront();
                LLL.BringToFront();
                P5.Visible = true;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void PP_VisibleChanged(object sender, EventArgs e)
        {
            if (PP.Visible)
                try
                {

                    // When PP is shown with button1.Tag set to "InOut", the totals are recomputed
                    // and the file is saved. The Tag is then cleared, even when it was null and
                    // ToString threw.
                    if (button1.Tag.ToString() == "InOut")
                    {
                        button1.PerformClick();
                        btn_Save_Click(sender, e);
                    }
                    button1.Tag = "";
                }
                catch { }
                finally
                {
                    button1.Tag = "";
                }
        }

        private void cmb_Color_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 (green) and 1 (red) match the order of the designer's colour items.
            if (cmb_Color.SelectedIndex == 0) btn_Note.color = CustomButton.colorType.Green;
            else if (cmb_Color.SelectedIndex == 1) btn_Note.color = CustomButton.colorType.Red;
        }

        private void L_LEFTPanel_Click(object sender, EventArgs e)
        {
            if (P_AccIdMoney.Visible) 
            {
                P_AccIdMoney.Visible = false;
            }
            else
            {
                // getPosAndNegMoney returns the positive and negative sums as strings; the balance
                // is their difference. For example "500" and "120" give 380.0.
                string[] strs = MoneyDet.getPosAndNegMoney(lbl_AccId.Text, "", "", false, false);
                double tamm = (double.Parse(strs[0]) - double.Parse(strs[1]));

                txt_Cash.Text = SelveLor.Classes.Money.TotalInOutMoney(lbl_AccId.Text, Enums.MoneyType.MoneyIn.ToString());
                txt_Check.Text = Check.getSumChecksAcc(lbl_AccId.Text, false);
                txt_totalin.Text = tamm.ToString("0.0");

                P_AccIdMoney.BringToFront();
                P_AccIdMoney.Visible = true;
            }
        }

        private void P_AccIdMoney_Click(object sender, EventArgs e)
        {
            // Wired to the panel and to each of its children, so a click anywhere on it hides it.
            P_AccIdMoney.Visible = false;
        }

        private void BtnFillInvoiceAccount_Click(object sender, EventArgs e)
        {
            if (BtnFillInvoiceAccount.Tag != null)
            {
                string val = BtnFillInvoiceAccount.Tag.ToString();
                // The account box is disabled, so the filled account can't be changed. Setting
                // lbl_AccId after the name fires lbl_AccId_TextChanged.
                txt_AccountStr.Enabled = false;
                txt_AccountStr.Text = Classes.Accounts.RetreiveAccountString(val);
                lbl_AccId.Text = val;
            }
        }

        private void btn_Print_Click(object sender, EventArgs e)
        {
            // The button toggles: a second click hides the report.
            if (report.Visible) { report.Visible = false; return; }

            btn_Print.Focus();
            if (lbl_AccId.Text.Trim().Equals(""))
            {
                ControlsStyle.StatusBarStyle(PP, "قم بتعبئة اسم الحساب أولا");
                txt_AccountStr.Focus();
                return;
            }
            else if (lbl_AccMoneyId.Text.Trim().Equals(""))
            {
                ControlsStyle.StatusBarStyle(PP, "قم بتعبئة حساب الصندوق أولا");
                txt_AccMoney.Focus();
                return;
            }
            else if (lbl_MInAccId.Text.Trim().Equals(""))
            {
                ControlsStyle.StatusBarStyle(PP, "قم بتعبئة حساب الإيرادات أولا");
                txt_MInStr.Focus();
                return;
            }
            
            report.BringToFront();
            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.MFile_Print_Report.rdlc";
            report.Size = new System.Drawing.Size(850, 455);

            DataTable data = new DataTable();
            data.Columns.Add("C1");
            data.Columns.Add("C2");
            data.Columns.Add("C3");
            data.Columns.Add("C4");
            data.Columns.Add("C5");

            int id = 1;
            // Rows whose note is blank are skipped, so the running number in C5 has no gaps.
            // Columns C1 to C4 take the note, date and the row's two values.
            for (int i = 0; i < rscindex; i++)
            {
                Classes.Money Money = MoneyFileControl[i].getmoney();
                if (MoneyFileControl[i].Getnote().Trim() == "")
                {
                    continue;
                }
                data.Rows.Add(MoneyFileControl[i].Getnote(), MoneyFileControl[i].GetDate(), MoneyFileControl[i].GetVal1(), MoneyFileControl[i].GetVal2(), id.ToString());
                id++;
            }

            // Three empty rows are added after the data rows.
            data.Rows.Add();
            data.Rows.Add();
            data.Rows.Add();

            report.Visible = true;
            report.LocalReport.DisplayName = "ملف - " + txt_AccountStr.Text;

            // Needed because the cover and footer images are passed as http URLs.
            report.LocalReport.EnableExternalImages = true;
            List<ReportParameter> Param = new List<ReportParameter>();
            Param.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            Param.Add(new ReportParameter("P_Image1URL", "http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/cover.png"));
            Param.Add(new ReportParameter("P_Image2URL", "http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/footer.png"));

            Param.Add(new ReportParameter("AccStr", txt_AccountStr.Text));
            Param.Add(new ReportParameter("FileId", txt_FNumber.Text));

            // "DS" must match the dataset name in the embedded report definition, or the report
            // has no data.
            ReportDataSource source = new ReportDataSource("DS", data);

            report.LocalReport.DataSources.Clear();
            report.LocalReport.SetParameters(Param);
            report.LocalReport.DataSources.Add(source);
            report.RefreshReport();
       }
    }
}
