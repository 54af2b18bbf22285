/*
 * A Windows Forms dialog for entering or editing a wedding note, with tabs for the main details,
 * payments, attachments, an optional signature, settings, other fields and optional employees. The
 * constructor reads system options, builds the payment grid and the date pickers, and then takes
 * one of three paths: a blank new entry, a copy of the note waiting in GlobalVars._CopyNote, or an
 * existing note loaded by moveId and logid. It then picks a store, binds searchers to the text
 * boxes and builds the tab control. isRestricted uses listItems, weddingDate and note together to
 * decide whether an item is blocked around the wedding date.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using Microsoft.Reporting.WinForms;
using System.Collections.Generic;
using SelveLor.Welcome.Globals;
using SelveLor.Orders;
using SelveLor.Orders.OrderFunction;
using System.Linq;
using System.IO;
namespace SelveLor.Notes
{
    public partial class NoteWeddings : Form
    {
        /// <summary>
        /// The note being shown. It stays null for a blank new entry, is a copy of
        /// GlobalVars._CopyNote when copying, and is loaded through retrieve(moveId, logid)
        /// otherwise.
        /// </summary>
        public Classes.Notes note;
        private Orders.TabControl MyTabControl;
        private OrderEmployeeControl orderEmployee;
        private Classes.Stores store;
        /// <summary>
        /// A blank 468x234 canvas shown in Img_Sign when no saved signature file can be loaded for
        /// the note.
        /// </summary>
        private Bitmap bmp;
        public Panel PP;
        private Label L_Date;
        private DateTimePicker todayDate;
        private Label L_Address;
        private TextBox txt_Address;
        private Label L_Phone;
        private TextBox txt_PhoneNO0;
        private Label L_AccountName;
        private TextBox txt_AccountName;
        private Panel Pup;
        private Label LLL;
        private Panel PRight;
        private CheckBox firstWear;
        private TextBox thirdPay;
        private Label label8;
        private TextBox secondPay;
        private Label label9;
        private TextBox firstPay;
        private Label label6;
        private TextBox price;
        private Label label5;
        private TextBox txt_suID;
        private Label label4;
        private TextBox txt_note2;
        private Label label11;
        private Label label10;
        private DateTimePicker returnDate;
        private Label label7;
        private DateTimePicker weddingDate;
        private TextBox left;
        private Label label12;
        private ErrorProvider errorProvider1;
        private TextBox txt_secondSu;
        private Label label13;
        private Label L_NoteType;
        private ComboBox cmb_NoteType;
        private PictureBox SuitPic1;
        private Panel P_Phones;
        private TextBox phoneNO3;
        private Label label17;
        private TextBox phoneNO2;
        private Label label16;
        private TextBox phoneNO1;
        private Label label15;
        private ReportViewer report;
        private Style.CustomButton btn_Add;
        private Style.CustomButton btn_Back;
        private Style.CustomButton btn_Print;
        private Style.CustomButton btn_Save;
        private Label SuitCode;
        private DateTimePicker Date_ThirdPay;
        private DateTimePicker Date_SecPay;
        private Label SuitCode1;
        private Style.CustomButton btn_Del;
        private Style.CustomButton btn_ReturnBack;
        private CheckBox checkBox3;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private Style.CustomButton btn_SendSms;
        private Panel P_Reports;
        private Button btn_P2;
        private Button btn_P1;
        private PictureBox Close;
        private Button btn_Others;
        private Panel P3;
        private PictureBox Close1;
        private TextBox txt_Other3;
        private TextBox txt_Other2;
        private TextBox txt_Other1;
        private TextBox txt_Other4;
        private Label lblday2;
        private Label lblday1;
        private TextBox txt_PID;
        private Label L_PID;
        private Label label20;
        private Label label19;
        private DateTimePicker ProfaDate;
        private DateTimePicker OutDate;
        private Panel P4;
        private Button btn_DelPhoto;
        private Button btn_UploadPhotoOption;
        private ListView listView1;
        private Panel panel1;
        private Button btn_UploadPhotoCamera;
        private Button btn_UploadPhotoComputer;
        private PictureBox Img_Cam;
        private Panel panel2;
        private Button btn_CloseCam;
        private Button btn_Capture;
        private Panel P5;
        private PictureBox Img_Sign;
        private Button btn_BackSign;
        private Button btn_DelSign;
        private Button btn_Desc;
        private TextBox txt_Desc;
        private Panel P6;
        private TextBox txt_userstr;
        private Label label21;
        private Label lbl_userid;
        private Label lbl_AccId;
        private Button SAVECLK;
        private Panel P_Money;
        private Panel panel4;
        private Label label22;
        private Label label23;
        private TextBox txt_Dof3a;
        private DateTimePicker Mdate;
        private TextBox txt_Remain;
        private Label label24;
        private TextBox txt_Total;
        private Label label25;
        private DataGridView dgv;
        private Style.CustomButton btn_AddMoney;
        private Button btn_P3;
        private Panel P_Main;
        private Panel P_DefMoney;
        private Label lbl_DefMoneyBox;
        private TextBox txt_DefMoneyStr;
        private Label label26;
        private Label lbl_StoreId;
        private TextBox txt_StoreStr;
        private Label label28;
        private Panel P_Others;
        private Label label27;
        private TextBox txt_ManualId;
        private Style.CustomButton btn_TasleemZaboon;
        public Panel P_Employee;
        public Label lbl_EmpId;
        private Label label29;
        public TextBox txt_EmpString;
        public DataGridView dgv_Emp;
        public Label label30;
        private Label lblday4;
        private Label lblday3;
        private Label label31;
        private TextBox txt_LongNote;
        private Style.CustomButton btn_Cancel;
        private Style.CustomButton btn_DryClean;
        private Style.CustomButton btn_ReturnDryClean;
        private Style.CustomButton btn_Pending;
        private CheckBox chk_Premium;
        private Label L_Raseed;
        private Button btn_P4;
        private Button btn_P5;
        private Label label2;
        private Label label1;
        private PictureBox SuitPic2;
        private Label label3;
        private TextBox txt_note1;

        /// <summary>
        /// True only when the constructor got a logid above zero; the same logid also goes to the
        /// money and note lookups.
        /// </summary>
        bool islog;
        /// <summary>
        /// Default report template name, replaced in the constructor by the "Wedding-Report-Name"
        /// option when that is not blank.
        /// </summary>
        string WeddingStr = "WeddingTemplate.doc";
        bool DontPrint = false;
        /// <summary>
        /// Checked once when the form is created; when the file exists, the constructor hides the
        /// suit controls and detaches several event handlers.
        /// </summary>
        bool test = System.IO.File.Exists("ConfigFiles/test.txt");
        /// <summary>
        /// These three switches are read once at field initialisation, and only the exact value "Y"
        /// turns each one on.
        /// </summary>
        bool AccSearcher = Classes.Database.SystemOptions.GetVal("Dress-Account-Searcher") == "Y";
        bool ItemSearcher = Classes.Database.SystemOptions.GetVal("Dress-Item-Searcher") == "Y";
        bool NegQuantity = SystemOptions.GetVal("Wedding-Negative-Amount") == "Y";
        /// <summary>
        /// Returns true only when all of these hold: the item searcher is on, itemid is not blank,
        /// an entry "parent:N" for the item's parent exists in listItems, and Before1After1 reports
        /// a clash for N. Example: with the option "12:2, 15:1" and an item whose parent is "12",
        /// res becomes 2 and is checked against weddingDate.
        /// </summary>
        bool isRestricted(string itemid)
        {
            if (!ItemSearcher || string.IsNullOrWhiteSpace(itemid))
                return false;
            string itemparent = Classes.Items.retreiveItemParent(itemid);
            // Each entry is trimmed, so spaces after the commas are fine, and the match requires
            // the trailing colon, so parent "1" does not match an entry "12:2".
            string x = listItems.FirstOrDefault(it => it.Trim().StartsWith(itemparent + ":"));
            if (string.IsNullOrWhiteSpace(x))
                return false;
            // The matched entry contains a colon, so index 1 always exists; a part after the colon
            // that is not an integer makes int.Parse throw a FormatException.
            int res = int.Parse(x.Split(':')[1].Trim());
            // Passes -1 as the note id when no note is loaded yet, and the current note's id
            // otherwise.
            if (Classes.Notes.Before1After1(itemid, weddingDate.Value, note == null ? -1 : note.NoteId, res))
                return true;
            return false;

        }
        /// <summary>
        /// Money record found by file id when the form opens an existing move; its second detail
        /// line's account is used later to choose the store.
        /// </summary>
        Classes.Money moneytmp = null;
        string[] listItems = null;
        private string[] Pic = null;
        private string HTTP_PORT = SystemOptions.GetVal("Http-Port");
        private bool first = true;
        private int[] idxs = new int[2];
        private string[] Pic1 = null;
        private WebCamCapture cam = null;
        private bool startPaint = false;
        private int? initX = null;
        private int? initY = null;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// A moveId of -1 means a new entry unless a copied note is waiting; any other value is the
        /// id of the record to load, read together with logid.
        /// </summary>
        public NoteWeddings(int moveId = -1, long logid =0)
        {
            InitializeComponent();
            islog = logid > 0;
            // A language key with no word shows as the key itself (the layout of NoteWeddings.Designer.cs
            // gives the labels no text).
            try
            {
                label4.Text = SelveLor.Global.Functions.getLangStr("FirstSuit");
                label13.Text = SelveLor.Global.Functions.getLangStr("SecondSuit");
                label7.Text = SelveLor.Global.Functions.getLangStr("WeddingDate");
                label10.Text = SelveLor.Global.Functions.getLangStr("GivingDate");
                label6.Text = SelveLor.Global.Functions.getLangStr("FirstPay");
                firstWear.Text = SelveLor.Global.Functions.getLangStr("VIP");

                label19.Text = SelveLor.Global.Functions.getLangStr("ReturnDate");
            }
            catch { }
            // Trimmed and split on commas into listItems for isRestricted. An empty option gives a
            // single empty entry, which never matches because a match needs a colon.
            string restriction = SystemOptions.GetVal("Wedding-Day-Restrection").Trim();
            listItems = restriction.Split(',');
            // Replaces the combo's items with the '|'-separated values of "Wedding-Type"; if that
            // throws, the designer items are kept.
            try
            {
                cmb_NoteType.Items.Clear();
                cmb_NoteType.Items.AddRange(SystemOptions.GetVal("Wedding-Type").Split('|'));
            }
            catch { }

            // Only existing moves have a money record to fetch, and the lookup is limited to the
            // ByHand money type.
            if (moveId != -1)
                moneytmp = Classes.Money.RetreiveMoneyByFileId(moveId.ToString(), Global.Enums.MoneyType.ByHand.ToString(), logid);
            #region headers
            // Attachments appear as large 220x230 icons in 32-bit colour.
            listView1.LargeImageList = new ImageList();
            listView1.LargeImageList.ImageSize = new Size(220, 230);
            listView1.LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
            listView1.View = View.LargeIcon;
            listView1.BackColor = Style.ControlsStyle.getColor(1, 0);
            // Backing table for the payment grid. moneyId and detid carry keys and are hidden, and
            // the date and amount columns share the width 2:1. The empty-string defaults make new
            // rows show blanks instead of DBNull.
            DataTable data = new DataTable();
            DataColumn column;

            column = new DataColumn("moneyId", typeof(String));
            column.DefaultValue = "";
            data.Columns.Add(column);

            column = new DataColumn("التاريخ", typeof(String));
            column.DefaultValue = "";
            data.Columns.Add(column);

            column = new DataColumn("الدفعة", typeof(String));
            column.DefaultValue = "";
            data.Columns.Add(column);

            column = new DataColumn("detid", typeof(String));
            column.DefaultValue = "";
            data.Columns.Add(column);

            dgv.DataSource = data;
            dgv.Columns["moneyId"].Visible = false;
            dgv.Columns["detid"].Visible = false;
            dgv.Columns["التاريخ"].FillWeight = 2;
            dgv.Columns["الدفعة"].FillWeight = 1;

            bmp = new Bitmap(468, 234);
            bmp.SetPixel(0, 0, Color.White);
            Img_Sign.Image = (Image)bmp;

            string newName = SystemOptions.GetVal("Wedding-Report-Name");
            if (!string.IsNullOrWhiteSpace(newName))
                WeddingStr = newName;
            #endregion


            checkBox3.Visible = false;


            P_Money.Visible = false;
            cmb_NoteType.SelectedIndex = 0;

            // The date-only pickers get "Date", while the two payment pickers and Mdate get
            // "DateTime".
            Style.ControlsStyle.DateTimePicker_LangProblem(todayDate, "Date");
            Style.ControlsStyle.DateTimePicker_LangProblem(weddingDate, "Date");
            Style.ControlsStyle.DateTimePicker_LangProblem(returnDate, "Date");
            Style.ControlsStyle.DateTimePicker_LangProblem(Date_SecPay, "DateTime");
            Style.ControlsStyle.DateTimePicker_LangProblem(Date_ThirdPay, "DateTime");
            Style.ControlsStyle.DateTimePicker_LangProblem(OutDate, "Date");
            Style.ControlsStyle.DateTimePicker_LangProblem(ProfaDate, "Date");
            Style.ControlsStyle.DateTimePicker_LangProblem(Mdate, "DateTime");

            // Both close icons share one image read from disk; Image.FromFile throws if the file
            // is missing, which stops the constructor.
            Close1.Image = Close.Image = System.Drawing.Image.FromFile("SystemFiles/V-Imgs/win8DownArrowWhite.png");

            #region Colors
            label27.ForeColor = btn_CloseCam.ForeColor = btn_UploadPhotoCamera.ForeColor = btn_UploadPhotoComputer.ForeColor = btn_UploadPhotoOption.ForeColor = btn_DelPhoto.ForeColor = checkBox1.ForeColor = checkBox2.ForeColor = checkBox3.ForeColor = btn_Others.ForeColor = Color.White;
            btn_AddMoney.color = 0;
            #endregion

            #region Views
            if (SystemOptions.GetVal("Wedding-Suit2-Enable") != "Y")
                txt_secondSu.Visible = label13.Visible = SuitCode1.Visible = txt_note2.Visible = SuitPic2.Visible = label11.Visible = false;
            // In test mode the suit controls are hidden, and the handlers for the suit boxes, the
            // date changes, the type change and the phone enter and leave events are detached.
            // personName_KeyDown is attached to the phone box, every control in PRight moves up 30
            // pixels, and txt_note1 grows to fill the space.
            if (test)
            {
                txt_suID.Visible = label4.Visible = SuitCode.Visible = SuitCode1.Visible = txt_secondSu.Visible = label13.Visible = SuitPic1.Visible = firstWear.Visible = false;

                txt_suID.TextChanged -= suID_TextChanged;
                txt_secondSu.TextChanged -= secondSu_TextChanged;
                weddingDate.ValueChanged -= weddingDate_ValueChanged;
                returnDate.ValueChanged -= returnDate_ValueChanged;

                cmb_NoteType.SelectedIndexChanged -= noteType_SelectedIndexChanged;
                txt_PhoneNO0.Enter -= phoneNO0_Enter;
                txt_PhoneNO0.Leave -= phoneNO0_Leave;
                txt_PhoneNO0.KeyDown += personName_KeyDown;
                foreach (Control x in PRight.Controls)
                    x.Top -= 30;
                txt_note1.Size = new Size(240, 222);
                txt_note1.Location = new Point(21, 56);
                label11.Location = new Point(179, 33);
            }

            // With the account searcher on, the three payment labels get fixed texts in place of
            // the language-key texts.
            if (AccSearcher)
            {
                label6.Text = "دفعة أولى";
                label9.Text = "دفعة ثانية";
                label8.Text = "دفعات أخرى";
            }
            #endregion
            SuitPic1.Tag = "5";
            // The blank-entry path runs only when no record id was given and no copied note is
            // waiting.
            if (moveId == -1 && SelveLor.Welcome.Globals.GlobalVars._CopyNote == null)
            {
                // All money boxes start at "0.0".
                price.Text = firstPay.Text = secondPay.Text = thirdPay.Text = "0.0";
                add = true;
                try
                {
                    lblday1.Text = Functions.GetArabicName(weddingDate.Value.DayOfWeek.ToString());
                    lblday2.Text = Functions.GetArabicName(returnDate.Value.DayOfWeek.ToString());
                    lblday3.Text = Functions.GetArabicName(OutDate.Value.DayOfWeek.ToString());
                    lblday4.Text = Functions.GetArabicName(ProfaDate.Value.DayOfWeek.ToString());
                    // Offsets in days from the wedding date, separated by '|': the first sets the
                    // return date, the second the out date (default -1), and the third the
                    // ProfaDate (default -10). Example: "3|-2" with a wedding on day D gives
                    // return D+3, out D-2 and ProfaDate D-10. If the first part does not parse,
                    // the exception is swallowed and all three pickers keep their designer values.
                    string[] dds = Classes.Database.SystemOptions.GetVal("Wedding-Return-Date").Split('|');
                    returnDate.Value = weddingDate.Value.AddDays(double.Parse(dds[0]));
                    OutDate.Value = weddingDate.Value.AddDays(dds.Length > 1 ? double.Parse(dds[1]) : -1);
                    ProfaDate.Value = weddingDate.Value.AddDays(dds.Length > 2 ? double.Parse(dds[2]) : -10);
                }catch { }
                // Called on both paths, after add has been set.
                LoadFirstControl();
            }
            else
            {
                // Existing and copied notes both start with the add button hidden and the save,
                // delete and return buttons shown.
                add = false;
                btn_Add.Visible = false;
                btn_ReturnBack.Visible = btn_Save.Visible = btn_Del.Visible = true;
                // A copied note sets add back to true so that saving creates a new record. The
                // global is cleared so the next form opened does not pick up the same copy.
                if (SelveLor.Welcome.Globals.GlobalVars._CopyNote != null)
                {
                    note = Global.Functions.CopyObject<Classes.Notes>(SelveLor.Welcome.Globals.GlobalVars._CopyNote);
                    SelveLor.Welcome.Globals.GlobalVars._CopyNote = null;
                    add = true;
                }
                else
                {
                    note = new Classes.Notes('N');
                    // When the record cannot be read, a status message is shown and the
                    // constructor returns at once. The store, the searchers and the tab control
                    // are then never set up.
                    if (!note.retrieve(moveId, logid))
                    {
                        Style.ControlsStyle.StatusBarStyle(PP, "لقد حدث خطأ في عملية عرض السجل", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false, null, true);
                        return;
                    }
                }
                // The signature file is named by NoteId; if the file is absent or unreadable, the
                // blank bitmap stays.
                try { Img_Sign.Image = System.Drawing.Image.FromFile("UserFiles//TempFiles//MySign" + note.NoteId + ".png"); } catch { }
                LoadFirstControl();

                // The user box is disabled while its text is set from the stored user id, then
                // re-enabled; lbl_userid keeps the id itself.
                if (!string.IsNullOrWhiteSpace(note.NoteUsers))
                {
                    txt_userstr.Enabled = false;
                    txt_userstr.Text = Classes.Users.retriveUserString(note.NoteUsers);
                    lbl_userid.Text = note.NoteUsers;
                    txt_userstr.Enabled = true;
                }


                // With the account searcher, NoteTitle holds an account id, which is shown through
                // its account string; otherwise NoteTitle is shown as plain text.
                if (AccSearcher)
                {
                    txt_AccountName.Enabled = false;
                    txt_AccountName.Text = Classes.Accounts.RetreiveAccountString(note.NoteTitle);
                    lbl_AccId.Text = note.NoteTitle;
                    txt_AccountName.Enabled = true;
                }
                else txt_AccountName.Text = note.NoteTitle;

                // NoteF3 and NoteF9 hold the codes for the first and second suit; with the item
                // searcher they are shown as item strings and kept in SuitCode and SuitCode1.
                if (ItemSearcher)
                {
                    txt_suID.Enabled = false;
                    txt_suID.Text = Classes.Items.retreiveItemString(note.NoteF3);
                    SuitCode.Text = note.NoteF3;
                    txt_suID.Enabled = true;

                    txt_secondSu.Enabled = false;
                    txt_secondSu.Text = Classes.Items.retreiveItemString(note.NoteF9);
                    SuitCode1.Text = note.NoteF9;
                    if (SystemOptions.GetVal("Wedding-Suit2-Enable") == "Y")
                        txt_secondSu.Enabled = true;
                }
                else
                {
                    txt_suID.Text = note.NoteF3;
                    txt_secondSu.Text = note.NoteF9;
                }
                // Maps the note's generic fields to the form: NoteF2 is the address, NoteF4 the
                // price, NoteF5 the first payment, NoteF10 the type, and NoteDate1 to NoteDate3
                // are today, the wedding and the return.
                txt_ManualId.Text = note.NoteManualId;
                txt_Address.Text = note.NoteF2;
                price.Text = note.NoteF4;
                firstPay.Text = note.NoteF5;
                cmb_NoteType.SelectedItem = note.NoteF10;
                todayDate.Value = note.NoteDate1;
                weddingDate.Value = note.NoteDate2;
                returnDate.Value = note.NoteDate3;

                // Only 'Y' checks the premium box.
                chk_Premium.Checked = note.NoteChecked == 'Y';

                // The long note is stored apart, in invoice data keyed by the note id and
                // "Wedding"; if nothing is found, the box stays empty.
                Classes.InvoicesData dt = Classes.InvoicesData.retreiveInvoicesData(note.NoteId.ToString(), "Wedding");
                if (dt != null)
                {
                    txt_LongNote.Text = dt.data1;
                }
                try
                {
                    // NoteBody is split on GlobalVars.SEP into the note text, the out date, the
                    // ProfaDate and an optional second note. A body without separators sets
                    // txt_note1, then throws on parts[1] inside the try, so the pickers and
                    // txt_note2 keep their earlier values.
                    string[] parts = note.NoteBody.Split(SelveLor.Welcome.Globals.GlobalVars.SEP);
                    txt_note1.Text = parts[0];
                    OutDate.Value = DateTime.Parse(parts[1]);
                    ProfaDate.Value = DateTime.Parse(parts[2]);
                    txt_note2.Text = parts.Length > 3 ? parts[3] : "";
                }
                catch { }
            }
            #region Style
            btn_Desc.ForeColor = btn_DelSign.ForeColor = btn_BackSign.ForeColor = chk_Premium.ForeColor = firstWear.ForeColor = Color.White;
            #endregion
            // The store comes from the account on the second money detail line when one exists;
            // otherwise it falls back to the current user's DefStore, parsed as an int.
            if (moneytmp != null && moneytmp.MoneyDetailList.Count > 1)
                store = Classes.Stores.retreiveStoreBySDefAccid(moneytmp.MoneyDetailList[1].theAccountId);
            if (store == null)
                store = Stores.retreiveStore(int.Parse(UserParameter.CurrentUser.DefStore));
            txt_StoreStr.Text = store.StoreString;
            lbl_StoreId.Text = store.StoreId.ToString();

            #region Search
            // Each searcher links a text box to the label that receives the chosen id: the user
            // goes to lbl_userid, the default money account to lbl_DefMoneyBox, and the store to
            // lbl_StoreId. The variable se is simply reassigned each time.
            A_Searcher se;
            se = new A_Searcher(P6, PP, txt_userstr, lbl_userid, lbl_userid, txt_userstr, "User", 6, 4, 0);
            se = new A_Searcher(P_DefMoney, PP, txt_DefMoneyStr, lbl_DefMoneyBox, lbl_DefMoneyBox, txt_StoreStr, "AccountChild", 6, 4, 0);
            se = new A_Searcher(P_DefMoney, PP, txt_StoreStr, lbl_StoreId, lbl_StoreId, txt_StoreStr, "Store", 6, 4, 0);

            // The account and suit searchers exist only when their options are on; both suit boxes
            // search by "ItemBarCode" and write into SuitCode and SuitCode1.
            if (AccSearcher)
            {
                lbl_AccId.Visible = true;
                se = new A_Searcher(Pup, PP, txt_AccountName, lbl_AccId, lbl_AccId, txt_AccountName, "AccountChildSell", 4, 4, 0);
            }
            if (ItemSearcher)
            {
                se = new A_Searcher(PRight, PP, txt_suID, SuitCode, SuitCode, txt_suID, "ItemBarCode", 4, 4, 0, false, false, false);
                se = new A_Searcher(PRight, PP, txt_secondSu, SuitCode1, SuitCode1, txt_secondSu, "ItemBarCode", 4, 4, 0, false, false, false);
            }
            #endregion
            #region SetTabControl
            // The tab control fills P_Main, and the panels become tabs in the order they are
            // added; only the main panel is passed true.
            this.MyTabControl = new Orders.TabControl();
            MyTabControl.Size = P_Main.Size;
            MyTabControl.Left = MyTabControl.Top = 0;
            P_Main.Controls.Add(MyTabControl);

            MyTabControl.AddItemToTab(PRight, "الرئيسية", true);
            MyTabControl.AddItemToTab(P_Money, "الدفعات");
            MyTabControl.AddItemToTab(P4, "المرفقات");
            // The signature tab appears only when "Wedding-Signature" is "Y".
            if (SystemOptions.GetVal("Wedding-Signature") == "Y")
                MyTabControl.AddItemToTab(P5, "التوقيع");
            MyTabControl.AddItemToTab(P_DefMoney, "اعدادات");

            MyTabControl.AddItemToTab(P_Others, "أخرى");
            
            // The employee tab appears only when "Order-Emp-RelationShip" is "Y". Employees load
            // for the note's id, or for "-1" when there is no note or its id is 0, and dgv_Emp.Tag
            // is cleared after the load.
            if(SystemOptions.GetVal("Order-Emp-RelationShip")=="Y")
            {
                new A_Searcher(P_Employee, MyTabControl, txt_EmpString, lbl_EmpId, lbl_EmpId, txt_EmpString, "Employee", 4, 4, 0);
                MyTabControl.AddItemToTab(P_Employee, Functions.getLangStr("Employees"));
                orderEmployee = new OrderEmployeeControl(this);
                orderEmployee.LoadData("", (note == null || note.NoteId == 0 ? "-1" : note.NoteId.ToString()));
                dgv_Emp.Tag = null;
            }
            else P_Employee.Visible = false;
            #endregion

        }

        /// <summary>
        /// True for blank and copied entries, false once an existing note is loaded.
        /// </summary>
        bool add = true;
        /// <summary>
        /// The time this form instance was created.
        /// </summary>
        private DateTime nowopened = DateTime.Now;

        /// <summary>
        /// All three error strings start empty.
        /// </summary>
        private string WeddingErrorString = "", Wedding1ErrorString = "", ReturnErrorString = "";
    }
}
