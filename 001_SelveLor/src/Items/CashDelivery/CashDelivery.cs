/*
 * Shows, edits and prints cash-delivery records for users, in one of three modes chosen by the
 * constructor argument. _Print shows only a large print button: it builds a sheet from the current
 * user's default cash box balance and item quantities, prints it, inserts the rows and runs a web
 * export. _All shows a grid of deliveries, and double-clicking a row loads that delivery into the
 * editor panels. _EditItems edits the current user's item list directly. In both editing modes the
 * first loaded record is a header that fills the top fields, the remaining records become rows in
 * VScroll, and btn_Save reads them back to insert, update or delete. Loading is deferred to the
 * first Paint of PP, and idcash and cashhead carry the loaded header from FillData to btn_Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using Microsoft.Reporting.WinForms;
using SelveLor.Home;
using System.IO;
using SelveLor.Properties;

namespace SelveLor.Items.CashDelivery
{
    /// <summary>
    /// As an IMessageFilter, the form can reroute mouse-wheel messages through PreFilterMessage.
    /// </summary>
    public class CashDelivery : Form, IMessageFilter
    {
        #region Vars
        /// <summary>
        /// Created only in the _All and _EditItems modes and left null in _Print, so FillData and
        /// btn_Save_Click depend on one of those modes.
        /// </summary>
        private VerticalScroller VScroll;
        /// <summary>
        /// Holds one of the three constants below, and decides which panels are visible and which
        /// save branch runs.
        /// </summary>
        private int FormType = 0;
        public const int _All = 0;
        public const int _Print = 1;
        public const int _EditItems = 2;
        /// <summary>
        /// Created only in _Print mode, which is the only mode where btn_PrintCash is visible and
        /// PrintCash_Click can use it.
        /// </summary>
        ExportToWeb exportWeb;
        #endregion
        #region Iniitalizer
        public CashDelivery(int FormType = _All)
        {
            InitializeComponent();
            PP.BackColor = ControlsStyle.getColor();
            ControlsStyle.PanelBackground(P_Dgv);
            ControlsStyle.PanelBackground(P1);
            ControlsStyle.PanelBackground(P2);
            ControlsStyle.PanelBackground(PALL);
            ControlsStyle.FormatDgv(dgv, false, false, false, false, ControlsStyle.ColumnHeader.LightBlue);
            this.FormType = FormType;
            // Print mode hides the header label, the grid and both editor panels, leaving only the
            // print button on PP.
            if (this.FormType == _Print)
            {
                btn_PrintCash.Font = ControlsStyle.coconFont[8];
                btn_PrintCash.BackColor = Color.Green;
                btn_PrintCash.ForeColor = Color.White;
                LLL.Visible = false;
                P_Dgv.Visible = false;
                P1.Visible = false;
                P2.Visible = false;
                btn_PrintCash.Visible = true;
                btn_PrintCash.BringToFront();
                exportWeb = new ExportToWeb();
            }
            else if (this.FormType == _All || this.FormType == _EditItems)
            {
                // The arrow images are loaded from relative paths, so the working directory must
                // contain SystemFiles/V-Imgs.
                VScroll = new VerticalScroller(PALL, Scroll_U, Scroll_D, "CashDelivery", 6, this);
                Scroll_U.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_u.png");
                Scroll_D.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_d.png");
                ControlsStyle.HeaderLabelStyle(LLL, P1);
                P_Dgv.BringToFront();
                LLL.BringToFront();
                // Each searcher is given a text box and the label whose Text holds the chosen id.
                // The TextChanged handlers on lbl_UserId and lbl_UserEditId below reload data when
                // those ids change.
                new A_Searcher(P1, PP, txt_UserString, lbl_UserId, lbl_UserId, txt_UserString, "User", 4, 4, 0, false, false, true);
                new A_Searcher(P1, PP, txt_UserEditString, lbl_UserEditId, lbl_UserEditId, txt_CashString, "User", 4, 4, 0, false, false, true);
                new A_Searcher(P1, PP, txt_CashString, lbl_CashAccId, lbl_CashAccId, txt_CashString, "AccountChild", 4, 4, 0, false, false, true);
                if (this.FormType == _EditItems)
                {
                    btn_Save.Visible = true;
                    // btn_Back and btn_Save share the designer location x=810, so Back moves to
                    // x=730 and sits beside Save.
                    btn_Back.Left = btn_Save.Left - 80;
                    txt_CashString.ReadOnly = false;
                    txt_UserEditString.ReadOnly = false;
                    txt_UserEditString.Enabled = true;
                    txt_CashString.Enabled = false;
                    P_Dgv.Visible = false;
                    P1.Visible = true;
                    P2.Visible = true;
                    // Item mode has no money totals, so the two amount boxes and their captions
                    // are hidden.
                    txt_MoneyStr.Visible = false;
                    txt_UserMoney.Visible = false;
                    label2.Visible = false;
                    label3.Visible = false;
                    label4.Visible = false;
                }
                else
                {
                    // In _All mode the user box stays disabled until a grid row is opened;
                    // FillData re-enables it.
                    txt_UserEditString.ReadOnly = false;
                    txt_UserEditString.Enabled = false;
                }
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// WindowFromPoint and SendMessage are user32 calls used only by PreFilterMessage.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr WindowFromPoint(Point pt);
        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg,
        IntPtr wp, IntPtr lp);

        /// <summary>
        /// In _All mode with the editor open, this returns to the grid. It moves Back 80 px right
        /// to undo the shift made in dgv_CellDoubleClick, hides Save and refreshes the grid. In
        /// every other case it closes the tab.
        /// </summary>
        private void Btn_Back_Click(object sender, EventArgs e)
        {
            if (FormType == _All && !P_Dgv.Visible)
            {
                btn_Back.Left += 80;
                btn_Save.Visible = false;
                P_Dgv.Visible = true;
                LLL.Text = "كاش المستخدمين";
                FillDataDgv(lbl_UserId.Text);
                txt_UserString.Focus();
            }
            else
                Welcome.StartForm.myHome.TabClose(false);
        }
        /// <summary>
        /// Makes the initial load run on the first Paint of PP only; later repaints skip it.
        /// </summary>
        private bool FTime = true;
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (FTime)
            {
                if (FormType == _EditItems)
                {
                    // _EditItems always starts with the logged-in user's own item list.
                    FillData(UserParameter.CurrentUser.UserId.ToString());
                    txt_UserEditString.Focus();
                }
                else
                {
                    FillDataDgv(lbl_UserId.Text);
                    txt_UserString.Focus();
                }
                FTime = false;
            }
        }
        /// <summary>
        /// Column 1 is hidden but still holds the user id that dgv_CellDoubleClick reads from the
        /// opened row.
        /// </summary>
        private void FillDataDgv(string lbl_UserId)
        {
            dgv.DataSource = Classes.CashDelivery.AllCashDeliveryDT(lbl_UserId);
            dgv.Columns[1].Visible = false;
        }
        /// <summary>
        /// ID of the loaded header record, or 0 when none was loaded; btn_Save uses it to choose
        /// between insert and update/delete for the header.
        /// </summary>
        private long idcash=0;
        /// <summary>
        /// Header record loaded in _All mode; btn_Save takes its printdate when no item rows
        /// remain.
        /// </summary>
        private Classes.CashDelivery cashhead;
        /// <summary>
        /// The first record returned is treated as the header and removed before the rest go to
        /// VScroll, so VScroll row i corresponds to record i+1.
        /// </summary>
        private void FillData(string userid = "",string date="")
        {
            // Reset first, so a user with no stored header is saved later as a new insert.
            idcash = 0;
            if(FormType == _EditItems)
            {
                List<Classes.CashDeliveryItems> lstcash = Classes.CashDeliveryItems.AllCashDeliveryItems(userid);
                if (lstcash.Count > 0)
                {
                    txt_CashString.Enabled = false;
                    txt_CashString.Text = Classes.Accounts.RetreiveAccountString(lstcash[0].itemaccid);
                    lbl_CashAccId.Text = lstcash[0].itemaccid.ToString();
                    txt_CashString.Enabled = true;
                    // Disabling the user box while lbl_UserEditId changes makes
                    // lbl_UserEditId_TextChanged skip its work, so FillData does not call itself
                    // again.
                    txt_UserEditString.Enabled = false;
                    txt_UserEditString.Text = Users.retriveUserString(lstcash[0].userid.ToString());
                    lbl_UserEditId.Text = lstcash[0].userid.ToString();
                    txt_UserEditString.Enabled = true;
                    idcash = lstcash[0].ID;
                    lstcash.RemoveAt(0);
                }
                VScroll.Clear();
                // The mode is passed to VScroll as its single object so that the row controls
                // receive it.
                VScroll.objects = new object[1];
                VScroll.objects[0] = FormType;
                VScroll.LoadData(lstcash);
                txt_CashString.ReadOnly = true;
            }
            else
            {
                // _All mode loads only when both user id and date are given, as
                // dgv_CellDoubleClick does. A call with just a user id only resets idcash here.
                if (userid != "" && date != "")
                {
                    List<Classes.CashDelivery> lstcash = Classes.CashDelivery.AllCashDelivery(userid, date);
                    txt_CashString.Enabled = false;
                    txt_CashString.Text = Classes.Accounts.RetreiveAccountString(lstcash[0].itemaccid);
                    lbl_CashAccId.Text = lstcash[0].itemaccid.ToString();
                    txt_CashString.Enabled = true;
                    txt_UserEditString.Enabled = false;
                    txt_UserEditString.Text = Users.retriveUserString(lstcash[0].userid.ToString());
                    lbl_UserEditId.Text = lstcash[0].userid.ToString();
                    txt_UserEditString.Enabled = true;
                    // The header carries the computed amount and the amount entered by the user as
                    // text.
                    txt_MoneyStr.Text = lstcash[0].progquantity;
                    txt_UserMoney.Text = lstcash[0].userquantity;
                    if (lstcash.Count > 0)
                    {
                        idcash = lstcash[0].ID;
                        cashhead = lstcash[0];
                        lstcash.RemoveAt(0);
                    }
                    VScroll.Clear();
                    VScroll.objects = new object[1];
                    VScroll.objects[0] = FormType;
                    VScroll.LoadData(lstcash);
                    txt_CashString.BackColor = Color.LightGray;
                    txt_UserEditString.BackColor = Color.LightGray;
                    txt_MoneyStr.BackColor = Color.LightGray;
                }
            }
        }
        /// <summary>
        /// For WM_MOUSEWHEEL, lParam packs the screen x in the low 16 bits and y in the next 16.
        /// Casting each to short keeps negative multi-monitor coordinates negative; for example,
        /// 0x00C80064 gives (100, 200). If the window under the cursor differs from the target and
        /// is a WinForms control, the message is sent there and true swallows the original.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            const int WM_MOUSEWHEEL = 0x20A;

            if (m.Msg == WM_MOUSEWHEEL)
            {
                Point pos = new Point(unchecked((short)(m.LParam.ToInt64() & 0xffff)),
                                      unchecked((short)((m.LParam.ToInt64() >> 16) & 0xffff)));
                IntPtr hWnd = WindowFromPoint(pos);
                if (hWnd != IntPtr.Zero && hWnd != m.HWnd && Control.FromHandle(hWnd) != null)
                {
                    SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region Events
        /// <summary>
        /// Both ids are checked first, then a list is built with the header at index 0 followed by
        /// the VScroll rows up to rscindex. Each record is then inserted if its ID is 0, deleted if
        /// its account is blank, and otherwise updated.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(lbl_CashAccId.Text))
            {
                txt_CashString.Focus();
                ControlsStyle.StatusBarStyle(PP, "أدخل حساب الكاش",
                    true, 20, 850, 60, 488, 2000);
                return;
            }
            if (string.IsNullOrWhiteSpace(lbl_UserEditId.Text))
            {
                txt_UserEditString.Focus();
                ControlsStyle.StatusBarStyle(PP, "أدخل اسم المستخدم",
                    true, 20, 850, 60, 488, 2000);
                return;
            }
            QCControl MItem = null;
            if (FormType == _EditItems)
            {
                // The header record for item mode holds only the cash account and the user.
                List<Classes.CashDeliveryItems> lstcash = new List<Classes.CashDeliveryItems>();
                Classes.CashDeliveryItems cash = new Classes.CashDeliveryItems();
                cash.itemaccid = lbl_CashAccId.Text;
                cash.userid = long.Parse(lbl_UserEditId.Text);
                lstcash.Add(cash);
                for (int i = 0; i < VScroll.rscindex; i++)
                {
                    MItem = (QCControl)VScroll.MyControl[i];
                    cash = MItem.GetCashDeliveryItems();
                    cash.userid = long.Parse(lbl_UserEditId.Text);
                    // Rows that were never stored and have no account are skipped.
                    if (cash.ID == 0 && string.IsNullOrWhiteSpace(cash.itemaccid))
                        continue;
                    lstcash.Add(cash);
                }
                // In item mode the header is written only when at least one item row goes with it.
                if (lstcash.Count > 1)
                {
                    lstcash[0].ID = idcash;
                    if (lstcash[0].ID == 0)
                        lstcash[0].insert();
                    else
                    {
                        if (string.IsNullOrWhiteSpace(lstcash[0].itemaccid))
                            lstcash[0].delete();
                        else lstcash[0].update();
                    }
                }
                // Record i is paired with row control i-1 because the header occupies index 0.
                for (int i = 1; i < lstcash.Count; i++)
                {
                    MItem = (QCControl)VScroll.MyControl[i - 1];
                    if (lstcash[i].ID == 0)
                        lstcash[i].insert();
                    else
                    {
                        if (string.IsNullOrWhiteSpace(lstcash[i].itemaccid))
                            lstcash[i].delete();
                        else
                        {
                            lstcash[i].update();
                        }
                    }
                    // The record's ID is copied back to its row, and ChangeColor is called on that
                    // row.
                    MItem.SetId(lstcash[i].ID.ToString());
                    MItem.ChangeColor();
                }
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح",
                    false, 20, 850, 60, 488, 2000);
            }
            else
            {
                // A non-numeric user id makes long.Parse throw here; the catch shows the message
                // in the status bar instead.
                try
                {
                    List<Classes.CashDelivery> lstcash = new List<Classes.CashDelivery>();
                    Classes.CashDelivery cash = new Classes.CashDelivery();
                    cash.userid = long.Parse(lbl_UserEditId.Text);
                    cash.itemaccid = lbl_CashAccId.Text;
                    cash.progquantity = txt_MoneyStr.Text;
                    cash.userquantity = txt_UserMoney.Text;
                    lstcash.Add(cash);
                    for (int i = 0; i < VScroll.rscindex; i++)
                    {
                        MItem = (QCControl)VScroll.MyControl[i];
                        cash = MItem.GetCashDelivery();
                        if (cash.ID == 0 && string.IsNullOrWhiteSpace(cash.itemaccid))
                            continue;
                        cash.userid = long.Parse(lbl_UserEditId.Text);
                        lstcash.Add(cash);
                    }
                    // Unlike item mode, an existing header is also saved when it has no rows, so
                    // it can still be updated or deleted.
                    if (lstcash.Count > 1 || idcash != 0)
                    {
                        lstcash[0].ID = idcash;
                        // The header takes the printdate of the first item, or keeps its own
                        // when there is none, so the set stays together under one timestamp.
                        lstcash[0].printdate = lstcash.Count > 1 ? lstcash[1].printdate : cashhead.printdate;
                        if (lstcash[0].ID == 0)
                            lstcash[0].insert();
                        else
                        {
                            if (string.IsNullOrWhiteSpace(lstcash[0].itemaccid))
                                lstcash[0].delete();
                            else lstcash[0].update();
                        }
                    }
                    for (int i = 1; i < lstcash.Count; i++)
                    {
                        MItem = (QCControl)VScroll.MyControl[i - 1];
                        if (lstcash[i].ID == 0)
                            lstcash[i].insert();
                        else
                        {
                            if (string.IsNullOrWhiteSpace(lstcash[i].itemaccid))
                                lstcash[i].delete();
                            else
                            {
                                lstcash[i].update();
                            }
                        }
                        MItem.SetId(lstcash[i].ID.ToString());
                        MItem.ChangeColor();
                    }
                    ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح",
                        false, 20, 850, 60, 488, 2000);
                }
                catch (Exception ex)
                {
                    ControlsStyle.StatusBarStyle(PP, ex.Message,
                        true, 20, 850, 60, 488, 2000);
                }
                finally { }
            }
        }
        /// <summary>
        /// Clicks on the header row or the row-header column (index -1) are ignored. The date and
        /// time cells are joined with a space to form FillData's date argument, and Back moves 80
        /// px left to make room for Save.
        /// </summary>
        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
                return;
            btn_Back.Left -= 80;
            FillData(dgv.Rows[e.RowIndex].Cells[1].Value.ToString(),
                dgv.Rows[e.RowIndex].Cells["التاريخ"].Value.ToString()+" "+
                dgv.Rows[e.RowIndex].Cells["الوقت"].Value.ToString());
            P_Dgv.Visible = false;
            btn_Save.Visible = true;
        }
        /// <summary>
        /// Requires a default cash box that is neither blank nor "0", and at least one stored item
        /// record. Each record built here shares one DateTime.Now, so the printed set is stored
        /// under a single printdate.
        /// </summary>
        private void PrintCash_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(UserParameter.CurrentUser.DefMoneyBox) ||
                UserParameter.CurrentUser.DefMoneyBox == "0")
            {
                ScreenMessages.GetPanel("", "أدخل حساب الصندوق الإفتراضي", true, false, true);
                return;
            }
            // Get Cash Items
            List<Classes.CashDeliveryItems> allcash = Classes.CashDeliveryItems.AllCashDeliveryItems(UserParameter.CurrentUser.UserId.ToString());
            if (allcash.Count == 0)
            {
                ScreenMessages.GetPanel("", "أدخل أصناف (" + UserParameter.CurrentUser.UserString + ")", true, false, true);
                return;
            }
            DataTable dt = new DataTable();
            dt.Columns.Add("C1");
            dt.Columns.Add("C2");
            List<Classes.CashDelivery> lstcash = new List<Classes.CashDelivery>();
            DateTime date = DateTime.Now;
            Classes.CashDelivery cash = new Classes.CashDelivery();
            string ids = "";
            if (allcash.Count > 0)
            {
                // The cash box amount is the positive total minus the negative total; for example,
                // 1250 and 300.5 give "949.5" after "0.0" formatting.
                string[] m = MoneyDet.getPosAndNegMoney(UserParameter.CurrentUser.DefMoneyBox, "", "", false, false);
                double cmon = double.Parse(m[0]) - double.Parse(m[1]);
                cash.printdate = date;
                cash.itemaccid = UserParameter.CurrentUser.DefMoneyBox;
                cash.itemunit = "";
                cash.progquantity = cmon.ToString("0.0");
                cash.userquantity = "0";
                lstcash.Add(cash);
                ids += UserParameter.CurrentUser.DefMoneyBox + "|";
                dt.Rows.Add(Classes.Accounts.RetreiveAccountString(UserParameter.CurrentUser.DefMoneyBox), "");
            }
            // Starts at 1 because the first stored item record is the header, which is replaced
            // here by the cash box line.
            for (int i = 1; i < allcash.Count; i++)
            {
                cash = new Classes.CashDelivery();
                cash.printdate = date;
                cash.itemaccid = allcash[i].itemaccid;
                cash.itemunit = "";
                // Each item's computed quantity is its free quantity in the user's default store;
                // long.Parse requires DefStore to hold a numeric id.
                cash.progquantity = InvoicesDet.FreeQuantityItem(allcash[i].itemaccid, long.Parse(UserParameter.CurrentUser.DefStore)).ToString("0.0");
                cash.userquantity = "0";
                lstcash.Add(cash);
                // Column C1 holds the display name and C2 is left empty on every row.
                dt.Rows.Add(Classes.Items.retreiveItemString(allcash[i].itemaccid), "");
            }
            LocalReport report = new LocalReport();
            // The report is an embedded resource, so this name must match the resource's namespace
            // path.
            report.ReportEmbeddedResource = "SelveLor.Reports.Small_Cash_Delivery_Report.rdlc";
            ReportDataSource rds = new ReportDataSource("DS", dt);
            report.DataSources.Clear();
            report.DataSources.Add(rds);
            List<ReportParameter> p = new List<ReportParameter>();
            p.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/black.png"));
            p.Add(new ReportParameter("W_ReportTitle", "مفصل"));
            p.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            p.Add(new ReportParameter("CashPhoneNumber", SelveLor.Classes.Database.SystemOptions.GetVal("CashPhoneNumber")));
            report.EnableExternalImages = true;
            report.SetParameters(p);
            Printer r = new Printer();
            // The printer name comes from ConfigFiles/PrinterName.txt when that file exists,
            // otherwise "Printer1".
            r.Print(report, File.Exists("ConfigFiles/PrinterName.txt") ? File.ReadAllText("ConfigFiles/PrinterName.txt") : "Printer1");
            // Records are inserted only after Print returns, so an exception while printing leaves
            // nothing stored.
            for (int i = 0; i < lstcash.Count; i++)
            {
                lstcash[i].insert();
            }
            exportWeb.L_Export_Click(sender, e);
            // After printing, the same report and data are also shown in the Report_Items viewer.
            Functions.SmallReport(Report_Items, report, rds, p);
        }
        /// <summary>
        /// Runs only when the user box is enabled, so ids set by FillData itself do not trigger it.
        /// It fills the cash account with the user's default money box and reloads that user's
        /// data.
        /// </summary>
        private void lbl_UserEditId_TextChanged(object sender, EventArgs e)
        {
            if (lbl_UserEditId.Text != "" && txt_UserEditString.Enabled)
            {
                string bid = Classes.Users.retriveDefMoneyBox(lbl_UserEditId.Text);
                txt_CashString.Enabled = false;
                txt_CashString.Text = Classes.Accounts.RetreiveAccountString(bid);
                lbl_CashAccId.Text = bid;
                txt_CashString.Enabled = false;
                FillData(lbl_UserEditId.Text);
            }
        }
        /// <summary>
        /// Any change to the filter id reloads the grid.
        /// </summary>
        private void lbl_UserId_TextChanged(object sender, EventArgs e)
        {
            FillDataDgv(lbl_UserId.Text);
        }
        #endregion
        #region Designer
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components; the form's other fields are not disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// P_Dgv, P1 and Report_Items all sit at (20,20) inside PP, so the Visible flags set in
        /// code decide which one shows. btn_Back and btn_Save start at the same spot.
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.P_Dgv = new System.Windows.Forms.Panel();
            this.lbl_UserId = new System.Windows.Forms.Label();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.txt_UserString = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_PrintCash = new System.Windows.Forms.Label();
            this.Report_Items = new Microsoft.Reporting.WinForms.ReportViewer();
            this.P1 = new System.Windows.Forms.Panel();
            this.lbl_UserEditId = new System.Windows.Forms.Label();
            this.txt_UserEditString = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txt_UserMoney = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_MoneyStr = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_CashAccId = new System.Windows.Forms.Label();
            this.txt_CashString = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.LLL = new System.Windows.Forms.Label();
            this.P2 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.PALL = new System.Windows.Forms.Panel();
            this.LineLabel = new System.Windows.Forms.Label();
            this.Scroll_D = new System.Windows.Forms.PictureBox();
            this.Scroll_U = new System.Windows.Forms.PictureBox();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P_Dgv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.P1.SuspendLayout();
            this.P2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.btn_PrintCash);
            this.PP.Controls.Add(this.Report_Items);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.P_Dgv);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // P_Dgv
            // 
            this.P_Dgv.Controls.Add(this.lbl_UserId);
            this.P_Dgv.Controls.Add(this.dgv);
            this.P_Dgv.Controls.Add(this.txt_UserString);
            this.P_Dgv.Controls.Add(this.label1);
            this.P_Dgv.Location = new System.Drawing.Point(20, 20);
            this.P_Dgv.Name = "P_Dgv";
            this.P_Dgv.Size = new System.Drawing.Size(850, 451);
            this.P_Dgv.TabIndex = 1;
            // 
            // lbl_UserId
            // 
            this.lbl_UserId.Location = new System.Drawing.Point(567, 13);
            this.lbl_UserId.Name = "lbl_UserId";
            this.lbl_UserId.Size = new System.Drawing.Size(112, 27);
            this.lbl_UserId.TabIndex = 11;
            this.lbl_UserId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_UserId.TextChanged += new System.EventHandler(this.lbl_UserId_TextChanged);
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(24, 86);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(797, 335);
            this.dgv.TabIndex = 10;
            this.dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellDoubleClick);
            // 
            // txt_UserString
            // 
            this.txt_UserString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_UserString.Location = new System.Drawing.Point(567, 42);
            this.txt_UserString.Name = "txt_UserString";
            this.txt_UserString.Size = new System.Drawing.Size(254, 20);
            this.txt_UserString.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(700, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 20);
            this.label1.TabIndex = 9;
            this.label1.Text = "حساب المستخدم";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btn_PrintCash
            // 
            this.btn_PrintCash.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btn_PrintCash.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintCash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintCash.Location = new System.Drawing.Point(278, 183);
            this.btn_PrintCash.Name = "btn_PrintCash";
            this.btn_PrintCash.Size = new System.Drawing.Size(335, 200);
            this.btn_PrintCash.TabIndex = 9;
            this.btn_PrintCash.Text = "طباعة ورقة تسليم الكاش";
            this.btn_PrintCash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_PrintCash.Visible = false;
            this.btn_PrintCash.Click += new System.EventHandler(this.PrintCash_Click);
            // 
            // Report_Items
            // 
            this.Report_Items.Location = new System.Drawing.Point(20, 20);
            this.Report_Items.Name = "report";
            this.Report_Items.ServerReport.BearerToken = null;
            this.Report_Items.Size = new System.Drawing.Size(850, 447);
            this.Report_Items.TabIndex = 68;
            this.Report_Items.Visible = false;
            this.Report_Items.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.lbl_UserEditId);
            this.P1.Controls.Add(this.txt_UserEditString);
            this.P1.Controls.Add(this.label9);
            this.P1.Controls.Add(this.txt_UserMoney);
            this.P1.Controls.Add(this.label4);
            this.P1.Controls.Add(this.txt_MoneyStr);
            this.P1.Controls.Add(this.label2);
            this.P1.Controls.Add(this.lbl_CashAccId);
            this.P1.Controls.Add(this.txt_CashString);
            this.P1.Controls.Add(this.label5);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 122);
            this.P1.TabIndex = 1;
            // 
            // lbl_UserEditId
            // 
            this.lbl_UserEditId.Location = new System.Drawing.Point(578, 31);
            this.lbl_UserEditId.Name = "lbl_UserEditId";
            this.lbl_UserEditId.Size = new System.Drawing.Size(112, 27);
            this.lbl_UserEditId.TabIndex = 14;
            this.lbl_UserEditId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_UserEditId.TextChanged += new System.EventHandler(this.lbl_UserEditId_TextChanged);
            // 
            // txt_UserEditString
            // 
            this.txt_UserEditString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_UserEditString.Location = new System.Drawing.Point(578, 60);
            this.txt_UserEditString.Name = "txt_UserEditString";
            this.txt_UserEditString.ReadOnly = true;
            this.txt_UserEditString.Size = new System.Drawing.Size(243, 20);
            this.txt_UserEditString.TabIndex = 12;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(711, 38);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 20);
            this.label9.TabIndex = 13;
            this.label9.Text = "حساب المستخدم";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_UserMoney
            // 
            this.txt_UserMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_UserMoney.Location = new System.Drawing.Point(37, 60);
            this.txt_UserMoney.Name = "txt_UserMoney";
            this.txt_UserMoney.Size = new System.Drawing.Size(148, 20);
            this.txt_UserMoney.TabIndex = 10;
            this.txt_UserMoney.Tag = "1";
            this.txt_UserMoney.Text = "0.0";
            this.txt_UserMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(40, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(145, 20);
            this.label4.TabIndex = 11;
            this.label4.Text = "المجموع بالكاش";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_MoneyStr
            // 
            this.txt_MoneyStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_MoneyStr.Location = new System.Drawing.Point(191, 60);
            this.txt_MoneyStr.Name = "txt_MoneyStr";
            this.txt_MoneyStr.ReadOnly = true;
            this.txt_MoneyStr.Size = new System.Drawing.Size(132, 20);
            this.txt_MoneyStr.TabIndex = 10;
            this.txt_MoneyStr.Tag = "1";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(263, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 20);
            this.label2.TabIndex = 11;
            this.label2.Text = "المبلغ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_CashAccId
            // 
            this.lbl_CashAccId.Location = new System.Drawing.Point(329, 31);
            this.lbl_CashAccId.Name = "lbl_CashAccId";
            this.lbl_CashAccId.Size = new System.Drawing.Size(112, 27);
            this.lbl_CashAccId.TabIndex = 8;
            this.lbl_CashAccId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_CashString
            // 
            this.txt_CashString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_CashString.Location = new System.Drawing.Point(329, 60);
            this.txt_CashString.Name = "txt_CashString";
            this.txt_CashString.ReadOnly = true;
            this.txt_CashString.Size = new System.Drawing.Size(243, 20);
            this.txt_CashString.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(433, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(142, 20);
            this.label5.TabIndex = 7;
            this.label5.Text = "حساب الكاش";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(338, 5);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(200, 20);
            this.LLL.TabIndex = 64;
            this.LLL.Text = "كاش المستخدمين";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P2
            // 
            this.P2.Controls.Add(this.label3);
            this.P2.Controls.Add(this.label7);
            this.P2.Controls.Add(this.label6);
            this.P2.Controls.Add(this.button1);
            this.P2.Controls.Add(this.PALL);
            this.P2.Controls.Add(this.LineLabel);
            this.P2.Controls.Add(this.Scroll_D);
            this.P2.Controls.Add(this.Scroll_U);
            this.P2.Location = new System.Drawing.Point(20, 152);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(850, 319);
            this.P2.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(120, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 20);
            this.label3.TabIndex = 91;
            this.label3.Text = "الكمية";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(348, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(104, 20);
            this.label7.TabIndex = 91;
            this.label7.Text = "رقم الصنف";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(619, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(151, 20);
            this.label6.TabIndex = 91;
            this.label6.Text = "اسم الصنف";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(700, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0, 0);
            this.button1.TabIndex = 90;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // PALL
            // 
            this.PALL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PALL.Location = new System.Drawing.Point(37, 31);
            this.PALL.Name = "PALL";
            this.PALL.Size = new System.Drawing.Size(777, 282);
            this.PALL.TabIndex = 89;
            // 
            // LineLabel
            // 
            this.LineLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.LineLabel.Location = new System.Drawing.Point(24, 50);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new System.Drawing.Size(2, 239);
            this.LineLabel.TabIndex = 88;
            // 
            // Scroll_D
            // 
            this.Scroll_D.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Scroll_D.Location = new System.Drawing.Point(17, 292);
            this.Scroll_D.Name = "Scroll_D";
            this.Scroll_D.Size = new System.Drawing.Size(16, 16);
            this.Scroll_D.TabIndex = 87;
            this.Scroll_D.TabStop = false;
            // 
            // Scroll_U
            // 
            this.Scroll_U.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Scroll_U.Location = new System.Drawing.Point(17, 35);
            this.Scroll_U.Name = "Scroll_U";
            this.Scroll_U.Size = new System.Drawing.Size(16, 16);
            this.Scroll_U.TabIndex = 86;
            this.Scroll_U.TabStop = false;
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = SelveLor.Style.CustomButton.colorType.Green;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(810, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 1;
            this.btn_Back.Click += new System.EventHandler(this.Btn_Back_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Save.color = SelveLor.Style.CustomButton.colorType.Green;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = global::SelveLor.Properties.Resources.FunSave;
            this.btn_Save.labelText = "حفظ";
            this.btn_Save.Location = new System.Drawing.Point(810, 488);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(60, 60);
            this.btn_Save.TabIndex = 1;
            this.btn_Save.Visible = false;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // CashDelivery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 587);
            this.Controls.Add(this.PP);
            this.Name = "CashDelivery";
            this.Text = "MoneyCollectionForm";
            this.PP.ResumeLayout(false);
            this.P_Dgv.ResumeLayout(false);
            this.P_Dgv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.P2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Public because every status message is drawn on PP through ControlsStyle.StatusBarStyle.
        /// </summary>
        public System.Windows.Forms.Panel PP;
        private SelveLor.Style.CustomButton btn_Back;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.Label LineLabel;
        private System.Windows.Forms.PictureBox Scroll_D;
        private System.Windows.Forms.PictureBox Scroll_U;
        private System.Windows.Forms.Panel PALL;
        private SelveLor.Style.CustomButton btn_Save;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt_CashString;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel P_Dgv;
        private System.Windows.Forms.DataGridView dgv;
        private Microsoft.Reporting.WinForms.ReportViewer Report_Items;
        private System.Windows.Forms.TextBox txt_UserString;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds the selected cash account id as text; btn_Save rejects blank values.
        /// </summary>
        private System.Windows.Forms.Label lbl_CashAccId;
        private System.Windows.Forms.Label lbl_UserId;
        private System.Windows.Forms.TextBox txt_MoneyStr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_UserMoney;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// A Label that acts as the print button through its Click handler.
        /// </summary>
        private System.Windows.Forms.Label btn_PrintCash;
        /// <summary>
        /// Holds the edited user's id as text; btn_Save parses it as a long for every record.
        /// </summary>
        private System.Windows.Forms.Label lbl_UserEditId;
        private System.Windows.Forms.TextBox txt_UserEditString;
        private System.Windows.Forms.Label label9;

        #endregion
    }
}
