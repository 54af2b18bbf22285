/*
 * Records fuel-station readings and debts for one date and shift, and prints a report over a date
 * range. On the first tab, each row's meter readings become detail lines of one "Sell" invoice,
 * and the rows are then stored with that invoice's id. The second tab saves Money records of type
 * KasiaDain. The third tab fills an RDLC report with both sets of data and their totals. The
 * isload and isNotFirstTime flags hold back the first database load until the constructor has
 * finished and the form has painted once. After that, changing the date, the shift or the visible
 * tab reloads the rows and recomputes the total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Microsoft.Reporting.WinForms;
using SelveLor.Welcome;
using Ionic.Zlib;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using SelveLor.Orders;
using SelveLor.Itqan2024; 
using System.Drawing;
using SelveLor.Properties;
using System.Runtime.InteropServices;

namespace SelveLor.Kasia
{
    /// <summary>
    /// Also acts as an application-wide message filter, so that mouse-wheel messages reach the
    /// control under the cursor rather than the one with focus.
    /// </summary>
    public class kasiaForm : Form , IMessageFilter
    {
        /// <summary>
        /// Both helpers simply forward to Global.User32 and are used only by PreFilterMessage.
        /// </summary>
        private static IntPtr WindowFromPoint(Point pt) => Global.User32.WindowFromPoint(pt);

        private static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp) => Global.User32.SendMessage(hWnd, msg, wp, lp);


        /// <summary>
        /// Holds the invoice linked to the loaded rows, or a new empty one. btn_Save_Click fills it
        /// and inserts or edits it, so it carries its InvoiceId from one save to the next.
        /// </summary>
        private Invoices invoice; 
        public Panel PP;
        private Label LLL;
        /// <summary>
        /// Stays true until the end of the constructor. Setting DataSource, dates and panels there
        /// raises events, and MyDate_ValueChanged and the visibility handlers ignore them until the
        /// scrollers exist.
        /// </summary>
        private bool isload = true;
        private Button btn_MyRep;
        private Label label3;
        private Label label2;
        private DateTimePicker date2;
        private DateTimePicker date1;
        private ReportViewer report;
        private Panel PTotal;
        private Label label4;
        private DateTimePicker MyDate;
        private VerticalScroller VsScroll = null;
        private VerticalScroller DsScroll = null;
        private CustomButton btn_Back;
        private CustomButton btn_Save;
        private ComboBox cmb_prjstr;
        private Label label1;
        private Panel P1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set by the first PP_Paint, so the first load runs only once.
        /// </summary>
        bool isNotFirstTime = false;

        public kasiaForm()
        {
            InitializeComponent();
            // From here on every message of the application passes through PreFilterMessage.
            Application.AddMessageFilter(this);
            kasiaHeaderControl h1 = new kasiaHeaderControl();
            PS1.Controls.Add(h1);
            h1.Left = PS1.Left;
            DainHeaderControl h2 = new DainHeaderControl();
            PS2.Controls.Add(h2);
            h2.Left = PS2.Left;

            // The two lists are matched by position: PS1, PS2 and PS3 get the captions at the same
            // index.
            List<Panel> li = new List<Panel>();
            List<string> li1 = new List<string>();
            li.Add(PS1); li.Add(PS2); li.Add(PS3);
            li1.Add("سجل الكازية"); li1.Add("الديون"); li1.Add("الطباعة");
            FunctionsClass.CreateMyTab(P1, li, li1);

            PP.BackColor = ControlsStyle.getColor(0);
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.PanelBackground(PS3, 1, 4);
            ControlsStyle.PanelBackground(PS1, 1, 4);
            ControlsStyle.PanelBackground(PS2, 1, 4);
            ControlsStyle.PanelBackground(PS11, 1, 4);
            ControlsStyle.PanelBackground(PS22, 1, 4);
            ControlsStyle.PanelBackground(PTotal, 1, 4);

            ControlsStyle.DateTimePicker_LangProblem(MyDate, "Date");
            ControlsStyle.DateTimePicker_LangProblem(date1, "Date");
            ControlsStyle.DateTimePicker_LangProblem(date2, "Date");

            // Lays out three columns in PTotal with widths in the ratio 1:2:1. The labels go on a
            // row at y 5 and the inputs on a row at y 27, so label4 sits over MyDate, label5 over
            // txt_AccountString and label1 over cmb_prjstr.
            ControlsStyle.setBoxesBounds(5, 20, 5, null, 10, PTotal.Width - 10, new double[] { 1, 2, 1 },
                    new Control[] { label4, label5, label1});

            ControlsStyle.setBoxesBounds(27, 20, 5, null, 10, PTotal.Width - 10, new double[] { 1, 2, 1 },
                    new Control[] { MyDate, txt_AccountString, cmb_prjstr });

            // The report range starts seven days before date2's starting value.
            date1.Value = date1.Value.AddDays(-7);
            LLL.Text = Global.Functions.getLangStr("Kasia", "");
            LineLabel.Width = 2;
            LineLabel1.Width = 2;

            LLL.Font = ControlsStyle.coconFont[5];
            LLL.BackColor = Color.White;
            LLL.ForeColor = ControlsStyle.getColor(0);




            // These relative paths are resolved against the process's working directory.
            Scroll_U.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_u.png");
            Scroll_D.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_d.png");

            cmb_prjstr.DataSource = Projects.AllProjects();
            cmb_prjstr.DisplayMember = "ProjectString";
            cmb_prjstr.ValueMember = "Projectid";

            // The print list is built with AllProjects(true). btn_MyRep_Click treats a selected
            // value of "0" as no particular shift.
            cmb_prj_print.DataSource = Projects.AllProjects(true);
            cmb_prj_print.DisplayMember = "ProjectString";
            cmb_prj_print.ValueMember = "Projectid";


            // Links the account text box to the hidden lbl_AccId, which btn_Save_Click requires to
            // be non-blank before saving.
            A_Searcher txt_AccountString_Searcher = new A_Searcher(this.PTotal, PS11, txt_AccountString, this.lbl_AccId, this.lbl_AccId, txt_AccountString, "AccountChild", 4, 4, 0, false, false, true, false, null);

            VsScroll = new VerticalScroller(PS11, Scroll_U, Scroll_D, "Kasia", 7, this);
            DsScroll = new VerticalScroller(PS22, DScroll_U, DScroll_D, Global.Enums.MoneyType.KasiaDain.ToString(), 6, this, true);
            // Cleared last, once both scrollers exist, because the event handlers call into them.
            isload = false;
        }

        /// <summary>
        /// Loads the first-tab rows for MyDate and the selected shift. The invoice of the first row
        /// is taken as the invoice for all of them, because btn_Save_Click writes that one
        /// InvoiceId onto every saved row.
        /// </summary>
        void LoadData()
        {
            var li = Classes.Kasia.liKasia(MyDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateTimeFormat), cmb_prjstr.SelectedValue.ToString());

            VsScroll.LoadData(li);
            
            if (li.Count > 0)
            invoice = Invoices.retreiveInvoice(li[0].InvId, MySQLClass.cmd1, "invoices", "invoicesdet", 0);
            else invoice = new Invoices();


            // Totals are recomputed only while the first tab is showing, since caltot_Click reads
            // the scroller of the visible tab.
            if (PS1.Visible) caltot_Click(null, null);
        }

        /// <summary>
        /// Loads the debt rows, which are Money records of type KasiaDain, for MyDate and the
        /// selected shift.
        /// </summary>
        void LoadDain()
        {
            var li = Classes.Money.GetMoneyByTypeAndMDate(Global.Enums.MoneyType.KasiaDain.ToString(), MyDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateTimeFormat),
                MySQLClass.cmd1, cmb_prjstr.SelectedValue.ToString());            

            DsScroll.LoadData(li);
        }

        /// <summary>
        /// The mouse-wheel LParam packs the screen x into the low 16 bits and y into the high 16
        /// bits. For example, 0x00C80064 gives x 100 and y 200. The short casts keep negative
        /// coordinates on monitors left of or above the primary one.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == 0x020A) // WM_MOUSEWHEEL
            {
                var pos = new Point(unchecked((short)(m.LParam.ToInt64() & 0xffff)), unchecked((short)((m.LParam.ToInt64() >> 16) & 0xffff)));
                var hWnd = WindowFromPoint(pos);
                // The message is forwarded only to a different window owned by this application.
                // Returning true then drops the original message. In every other case false lets
                // it continue as usual.
                if (hWnd != IntPtr.Zero && hWnd != m.HWnd && Control.FromHandle(hWnd) != null)
                {
                    SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// Runs the first load once, after the form is on screen. loadPrjShift is called directly
        /// because MyDate_ValueChanged calls it only when the sender is cmb_prjstr.
        /// </summary>
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (!isNotFirstTime)
            {
                isNotFirstTime = true;
                loadPrjShift();
                MyDate_ValueChanged(null, null);
            }
        }

        /// <summary>
        /// Fills the account box from the selected shift's projectacc. A value of "0" leaves the
        /// current account unchanged.
        /// </summary>
        void loadPrjShift()
        {
            var acc = Global.Functions.GetVal("projectacc", "projects", "projectid", cmb_prjstr.SelectedValue.ToString());
            if (acc != "0")
            {
                txt_AccountString.Enabled = false;
                txt_AccountString.Text = Classes.Accounts.RetreiveAccountString(acc);
                lbl_AccId.Text = acc;
                txt_AccountString.Enabled = true;
            }

        }

        /// <summary>
        /// Shared by MyDate.ValueChanged and cmb_prjstr.SelectedIndexChanged, and called with a
        /// null sender from the paint and visibility handlers. Only the tab that is showing gets
        /// cleared and reloaded.
        /// </summary>
        private void MyDate_ValueChanged(object sender, EventArgs e)
        {
            if (isload)return;

            if (sender == cmb_prjstr) loadPrjShift();

            if (PS1.Visible)
            {
                VsScroll.Clear();
                LoadData();
            }
            else if (PS2.Visible)
            {
                DsScroll.Clear();
                LoadDain();
            }                
        }

        /// <summary>
        /// Also the Click handler of the zero-size SAVECLK button. The same validation and saving
        /// run whichever button triggers it.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(lbl_AccId.Text))
            {
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "اختر اسم الصندوق", true, 20, 850, 60, 488);
                return;
            }
            if(cmb_prjstr.SelectedValue == null)
            {
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "اختر اسم الشفت", true, 20, 850, 60, 488);
                return;
            }

            // Saving the first tab takes two passes. The first builds and saves the invoice, and
            // the second stores the rows with the InvoiceId that the first produced, so the order
            // must stay.
            if (PS1.Visible)
            {
                kasiaControl vc = null; Classes.Kasia rs = null;                
                if (invoice == null) invoice = new Invoices();                
                var prj = long.Parse(cmb_prjstr.SelectedValue.ToString());                

                invoice.theAccountId = lbl_AccId.Text;
                invoice.InvoiceDate = MyDate.Value;
                invoice.GetDate = DateTime.Now;
                invoice.invoiceType = "Sell";
                invoice.DiscountId = 0;
                invoice.DiscountValue = "0";
                invoice.TaxId = 0;
                invoice.ResourceId = 0;
                invoice.theProjectId = prj;
                invoice.InvoiceDetailList.Clear();
                InvoicesDet itd = null;

                for (int i = 0; i < VsScroll.rscindex; i++)
                {
                    vc = (kasiaControl)(VsScroll.MyControl[i]);
                    rs = vc.getData();
                    rs.PrjId = (int) prj;
                    // A row counts only if it has a resource, positive readings and a positive
                    // price. The second pass applies the same test, so exactly the rows that fed
                    // the invoice get saved.
                    if (rs.rscid == 0 || rs.CurrRead <= 0 ||
                        rs.PrevRead <= 0 || rs.Price <= 0)
                        continue;

                    invoice.theProjectId = rs.PrjId;

                    itd = new InvoicesDet();
                    itd.theItemId = Global.Functions.GetVal("ResourceItem", "resources", "resourceid",
                        rs.rscid.ToString());
                    // The quantity is the negated meter difference. With PrevRead 1000, CurrRead
                    // 1250 and Price 2, the quantity is -250 and the line adds -500. totValue
                    // takes the absolute value of the sum, 500.
                    itd.Quantity = -(rs.CurrRead - rs.PrevRead);
                    itd.Price = rs.Price;
                    itd.StoreId = int.Parse(UserParameter.CurrentUser.DefStore);
                    invoice.InvoiceDetailList.Add(itd);
                }

                invoice.totValue = Math.Abs(invoice.InvoiceDetailList.Sum(it => it.Quantity * it.Price));


                // A new invoice is inserted only when it has detail lines. With no valid rows
                // nothing is inserted, and the second pass then saves no rows either.
                if (invoice.InvoiceId == 0)
                {
                    if(invoice.InvoiceDetailList.Count != 0)
                    invoice.InsertInvoice(Global.Enums.FormType._ADD, "", null, 0, 0, "0", "0", 1, 1, 0, 1);
                }
                else
                    invoice.InsertInvoice(Global.Enums.FormType._EDIT, invoice.InvoiceId.ToString(), null, 0, 0, "0", "0",1, 1, 0, 1);


                for (int i = 0; i < VsScroll.rscindex; i++)
                {
                    vc = (kasiaControl)(VsScroll.MyControl[i]);
                    rs = vc.getData();
                    if (rs.rscid == 0 || rs.CurrRead <= 0 ||
                        rs.PrevRead <= 0 || rs.Price <= 0)
                        continue;

                    // A new row is inserted and its id is written back to its control, so the next
                    // save updates it instead of inserting it again.
                    if (rs.Id == 0)
                    {
                        rs.InvId = invoice.InvoiceId;
                        rs.insert();
                        vc.Setlbl_ID(rs.Id);
                        vc.ChangeCursorType();
                    }
                    else
                    {
                        rs.InvId = invoice.InvoiceId;
                        rs.update();
                    }
                }
            }
            else if (PS2.Visible)
            {
                // Each debt row is checked through its first MoneyDetailList entry. The first row
                // that fails stops the save and takes focus, while rows earlier in the loop stay
                // saved.
                DainControl vc = null;
                Classes.Money rs = null;
                for (int i = 0; i < DsScroll.rscindex; i++)
                {
                    vc = (DainControl)(DsScroll.MyControl[i]);
                    rs = vc.getData();
                    if(rs.MoneyDetailList[0].theAccountId.Trim() == "" &&  rs.MoneyDetailList[0].MoneyPos > 0)
                    {
                        SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "أدخل اسم الحساب", true, 20, 850, 60, 488);
                        vc.SetForcus();
                        return;
                    }
                    if (rs.MoneyDetailList[0].theAccountId.Trim() == "x" && rs.MoneyDetailList[0].MoneyPos > 0)
                    {
                        SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "اختر الصنف", true, 20, 850, 60, 488);
                        vc.SetForcus();
                        return;
                    }

                    // Rows with no positive amount or no account are skipped.
                    if (rs.MoneyDetailList[0].MoneyPos <= 0 || rs.MoneyDetailList[0].theAccountId.Trim() == "") continue;

                    // The SelectedValue is cast directly to long here, while the first tab parses
                    // it from a string.
                    rs.MoneyPrjId = (long)cmb_prjstr.SelectedValue;

                    // As on the first tab, a new record's MoneyId is written back to its control
                    // so that later saves update it.
                    if (rs.MoneyId == 0)
                    {
                        rs.Insert(MySQLClass.cmd1, "money", "moneydet");
                        vc.Setlbl_ID(rs.MoneyId);
                        vc.ChangeCursorType();
                    }
                    else
                    {
                        rs.Update(null, "money", "moneydet");
                    }
                }
            }

            // This message appears once any visible tab has been processed, and also when neither
            // entry tab is showing.
            SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, 20, 850, 60, 488);
        }

        /// <summary>
        /// The two empty tables built next are replaced by the query results. Their column names
        /// match the C7 that the totals read later.
        /// </summary>
        private void btn_MyRep_Click(object sender, EventArgs e)
        {
            btn_MyRep.Focus(); report.BringToFront(); report.Reset();

            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Kasia_Report.rdlc";
            var data = new DataTable(); data.Columns.Add("C1"); data.Columns.Add("C2"); data.Columns.Add("C3"); data.Columns.Add("C4");
            data.Columns.Add("C5"); data.Columns.Add("C6"); data.Columns.Add("C7");

            var data1 = new DataTable(); data1.Columns.Add("C1"); data1.Columns.Add("C2"); data1.Columns.Add("C3"); data1.Columns.Add("C4");
            data1.Columns.Add("C5"); data1.Columns.Add("C6"); data1.Columns.Add("C7");

            string d1, d2, shft;
            double tot = 0;
            double totd = 0;

            d1 = date1.Value.Date.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);
            d2 = date2.Value.Date.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);

            // The dates are swapped if given in reverse order. For example, the 10th to the 3rd
            // queries the 3rd to the 10th. The "date" parameter still uses the pickers as they
            // are.
            if (date1.Value.Date > date2.Value.Date)
            {
                string dd = d1; d1 = d2; d2 = dd;
            }


            shft = "";
            if (cmb_prj_print.SelectedValue != null) shft = cmb_prj_print.SelectedValue.ToString();
            // Any shift value other than "0", including "" when nothing is selected, chooses the
            // No_Shift report layout.
            if (shft != "0") report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Kasia_Report_No_Shift.rdlc";

            data = Classes.Kasia.ReportKasia(d1, d2, shft);

            // An empty result from the first tab hides the viewer and stops, whatever the debt
            // data holds.
            if (data.Rows.Count == 0)
            {
                report.Visible = false;
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true, 20, 850, 60, 488); return;
            }


            // Each C7 cell is parsed with the current culture and added to the total.
            for (int i = 0; i < data.Rows.Count; i++)
            {
                tot += double.Parse(data.Rows[i]["C7"].ToString());
            }

            data1 = Classes.Money.ReportDainKasia(d1, d2, shft);

            for (int i = 0; i < data1.Rows.Count; i++)
            {
                totd += double.Parse(data1.Rows[i]["C7"].ToString());
            }

            report.BringToFront(); LLL.Visible = false; report.Visible = true;
            report.LocalReport.DisplayName = "سجل الكازية";
            report.LocalReport.EnableExternalImages = true;


            List<ReportParameter> lis = new List<ReportParameter>();

            lis.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            lis.Add(new ReportParameter("W_ReportTitle", report.LocalReport.DisplayName));
            lis.Add(new ReportParameter("date", date1.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat) + "  " +
                    date2.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat)));
            lis.Add(new ReportParameter("shift", shft != "0" ? ((Projects)cmb_prj_print.SelectedItem).ProjectString : ""));
            lis.Add(new ReportParameter("Tot1", tot.ToString("0.0")));
            lis.Add(new ReportParameter("Tot2", totd.ToString("0.0")));
            // Tot3 is the first-tab total minus the debt total. For example, 1500 - 400 gives
            // "1100.0".
            lis.Add(new ReportParameter("Tot3", (tot - totd).ToString("0.0")));
            var datasource = new ReportDataSource("DS", data);
            var datasource1 = new ReportDataSource("DS1", data1);
            // Data sources are cleared before adding so that repeated prints don't pile them up.
            // The names DS and DS1 must match the datasets in the RDLC files.
            report.LocalReport.DataSources.Clear();
            report.LocalReport.SetParameters(lis);
            report.LocalReport.DataSources.Add(datasource);
            report.LocalReport.DataSources.Add(datasource1);
            report.RefreshReport();

        }

        /// <summary>
        /// Back steps out one layer at a time: first the report viewer, then the print tab, and
        /// otherwise the whole form's tab is closed.
        /// </summary>
        private void btn_Back_Click(object sender, EventArgs e)
        {
            if (report.Visible)
            {
                report.Visible = false;
            }
            else if (PS3.Visible)
            {
                report.Visible = false; PS3.Visible = false;
            }
            else StartForm.myHome.TabClose(); 


        }

        /// <summary>
        /// Adds up getprice over the visible tab's rows and shows the result to two decimals. Any
        /// exception is caught silently, leaving the previous total on screen.
        /// </summary>
        private void caltot_Click(object sender, EventArgs e)
        {
            try
            {
                double to = 0;
                if (PS1.Visible)
                {
                    for (int i = 0; i < VsScroll.rscindex; i++)
                        to += ((kasiaControl)(VsScroll.MyControl[i])).getprice();                   
                    L_tot.Text = to.ToString("0.00");                    
                }
                else if (PS2.Visible)
                {
                    for (int i = 0; i < DsScroll.rscindex; i++)
                        to += ((DainControl)(DsScroll.MyControl[i])).getprice();                    
                    l_totd.Text = to.ToString("0.00");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A tab shown after loading brings back the date, shift and account strip, reloads its
        /// rows and recomputes their total.
        /// </summary>
        private void PS2_VisibleChanged(object sender, EventArgs e)
        {
            if(PS2.Visible && !isload)
            {
                PTotal.Visible = true;
                MyDate_ValueChanged(null, null);
                caltot_Click(null, null);
            }
        }

        private void PS1_VisibleChanged(object sender, EventArgs e)
        {
            if (PS1.Visible && !isload)
            {
                PTotal.Visible = true;
                MyDate_ValueChanged(null, null);
                caltot_Click(null, null);
            }
        }

        /// <summary>
        /// The print tab has its own date and shift pickers, so the strip is hidden while it shows.
        /// </summary>
        private void PS3_VisibleChanged(object sender, EventArgs e)
        {
            if (PS3.Visible )
            {
                PTotal.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. PS1, PS2 and PS3 sit at the same spot inside P1, and the tabs switch
        /// between them by Visible. PS3 and the report viewer start hidden, and every event handler
        /// of the form is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new Panel();
            this.L_tot = new Label();
            this.SAVECLK = new Button();
            this.caltot = new Button();
            this.PTotal = new Panel();
            this.lbl_AccId = new Label();
            this.txt_AccountString = new TextBox();
            this.cmb_prjstr = new ComboBox();
            this.label5 = new Label();
            this.label1 = new Label();
            this.label4 = new Label();
            this.MyDate = new DateTimePicker();
            this.LLL = new Label();
            this.P1 = new Panel();
            this.PS2 = new Panel();
            this.LineLabel1 = new Label();
            this.PS22 = new Panel();
            this.DScroll_U = new PictureBox();
            this.DScroll_D = new PictureBox();
            this.PS3 = new Panel();
            this.report = new ReportViewer();
            this.btn_MyRep = new Button();
            this.cmb_prj_print = new ComboBox();
            this.label2 = new Label();
            this.label6 = new Label();
            this.date1 = new DateTimePicker();
            this.label3 = new Label();
            this.date2 = new DateTimePicker();
            this.PS1 = new Panel();
            this.Scroll_U = new PictureBox();
            this.PS11 = new Panel();
            this.Scroll_D = new PictureBox();
            this.LineLabel = new Label();
            this.l_totd = new Label();
            this.btn_Save = new CustomButton();
            this.btn_Back = new CustomButton();
            this.PP.SuspendLayout();
            this.PTotal.SuspendLayout();
            this.P1.SuspendLayout();
            this.PS2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DScroll_U)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DScroll_D)).BeginInit();
            this.PS3.SuspendLayout();
            this.PS1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.AccessibleDescription = "kasiaForm";
            this.PP.BackColor = Color.White;
            this.PP.Controls.Add(this.SAVECLK);
            this.PP.Controls.Add(this.caltot);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.PTotal);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Location = new Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = RightToLeft.Yes;
            this.PP.Size = new Size(890, 567);
            this.PP.TabIndex = 0;
            this.PP.Paint += new PaintEventHandler(this.PP_Paint);
            // 
            // L_tot
            // 
            this.L_tot.BackColor = Color.Transparent;
            this.L_tot.Location = new Point(43, 399);
            this.L_tot.Name = "L_tot";
            this.L_tot.Size = new Size(112, 22);
            this.L_tot.TabIndex = 63;
            this.L_tot.TextAlign = ContentAlignment.BottomCenter;
            // 
            // SAVECLK
            // 
            this.SAVECLK.Location = new Point(0, 0);
            this.SAVECLK.Name = "SAVECLK";
            this.SAVECLK.Size = new Size(0, 0);
            this.SAVECLK.TabIndex = 80;
            this.SAVECLK.UseVisualStyleBackColor = true;
            this.SAVECLK.Click += new EventHandler(this.btn_Save_Click);
            // 
            // caltot
            // 
            this.caltot.Location = new Point(0, 0);
            this.caltot.Name = "caltot";
            this.caltot.Size = new Size(0, 0);
            this.caltot.TabIndex = 79;
            this.caltot.UseVisualStyleBackColor = true;
            this.caltot.Click += new EventHandler(this.caltot_Click);
            // 
            // PTotal
            // 
            this.PTotal.BackColor = Color.FromArgb(224, 224, 224);
            this.PTotal.Controls.Add(this.lbl_AccId);
            this.PTotal.Controls.Add(this.txt_AccountString);
            this.PTotal.Controls.Add(this.cmb_prjstr);
            this.PTotal.Controls.Add(this.label5);
            this.PTotal.Controls.Add(this.label1);
            this.PTotal.Controls.Add(this.label4);
            this.PTotal.Controls.Add(this.MyDate);
            this.PTotal.Location = new Point(20, 488);
            this.PTotal.Name = "PTotal";
            this.PTotal.Size = new Size(511, 60);
            this.PTotal.TabIndex = 64;
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.AutoSize = true;
            this.lbl_AccId.Location = new Point(384, 22);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new Size(0, 13);
            this.lbl_AccId.TabIndex = 93;
            this.lbl_AccId.Visible = false;
            // 
            // txt_AccountString
            // 
            this.txt_AccountString.Location = new Point(146, 30);
            this.txt_AccountString.Name = "txt_AccountString";
            this.txt_AccountString.Size = new Size(174, 20);
            this.txt_AccountString.TabIndex = 92;
            // 
            // cmb_prjstr
            // 
            this.cmb_prjstr.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_prjstr.FlatStyle = FlatStyle.Flat;
            this.cmb_prjstr.FormattingEnabled = true;
            this.cmb_prjstr.Location = new Point(326, 29);
            this.cmb_prjstr.Name = "cmb_prjstr";
            this.cmb_prjstr.Size = new Size(169, 21);
            this.cmb_prjstr.TabIndex = 91;
            this.cmb_prjstr.SelectedIndexChanged += new EventHandler(this.MyDate_ValueChanged);
            // 
            // label5
            // 
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new Point(146, 8);
            this.label5.Name = "label5";
            this.label5.Size = new Size(174, 20);
            this.label5.TabIndex = 90;
            this.label5.Text = "الصندوق";
            this.label5.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(326, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(172, 20);
            this.label1.TabIndex = 90;
            this.label1.Text = "الشفت";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(18, 8);
            this.label4.Name = "label4";
            this.label4.Size = new Size(124, 20);
            this.label4.TabIndex = 90;
            this.label4.Text = "من التاريخ";
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // MyDate
            // 
            this.MyDate.CustomFormat = "yyyy-MM-dd";
            this.MyDate.Format = DateTimePickerFormat.Custom;
            this.MyDate.Location = new Point(18, 30);
            this.MyDate.Name = "MyDate";
            this.MyDate.Size = new Size(122, 20);
            this.MyDate.TabIndex = 89;
            this.MyDate.ValueChanged += new EventHandler(this.MyDate_ValueChanged);
            // 
            // LLL
            // 
            this.LLL.BackColor = Color.Transparent;
            this.LLL.Location = new Point(365, 2);
            this.LLL.Name = "LLL";
            this.LLL.Size = new Size(160, 20);
            this.LLL.TabIndex = 63;
            this.LLL.Text = "سجل الكازية";
            this.LLL.TextAlign = ContentAlignment.BottomCenter;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.PS1);
            this.P1.Controls.Add(this.PS2);
            this.P1.Controls.Add(this.PS3);
            this.P1.Location = new Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new Size(850, 448);
            this.P1.TabIndex = 0;
            // 
            // PS2
            // 
            this.PS2.Controls.Add(this.l_totd);
            this.PS2.Controls.Add(this.LineLabel1);
            this.PS2.Controls.Add(this.PS22);
            this.PS2.Controls.Add(this.DScroll_U);
            this.PS2.Controls.Add(this.DScroll_D);
            this.PS2.Location = new Point(0, 26);
            this.PS2.Name = "PS2";
            this.PS2.Size = new Size(850, 422);
            this.PS2.TabIndex = 80;
            this.PS2.VisibleChanged += new EventHandler(this.PS2_VisibleChanged);
            // 
            // LineLabel1
            // 
            this.LineLabel1.BackColor = SystemColors.ControlLightLight;
            this.LineLabel1.Location = new Point(24, 52);
            this.LineLabel1.Name = "LineLabel1";
            this.LineLabel1.Size = new Size(10, 319);
            this.LineLabel1.TabIndex = 79;
            // 
            // PS22
            // 
            this.PS22.Location = new Point(39, 33);
            this.PS22.Name = "PS22";
            this.PS22.Size = new Size(794, 357);
            this.PS22.TabIndex = 78;
            // 
            // DScroll_U
            // 
            this.DScroll_U.Cursor = Cursors.Hand;
            this.DScroll_U.Location = new Point(17, 33);
            this.DScroll_U.Name = "DScroll_U";
            this.DScroll_U.Size = new Size(16, 16);
            this.DScroll_U.TabIndex = 75;
            this.DScroll_U.TabStop = false;
            // 
            // DScroll_D
            // 
            this.DScroll_D.Cursor = Cursors.Hand;
            this.DScroll_D.Location = new Point(17, 374);
            this.DScroll_D.Name = "DScroll_D";
            this.DScroll_D.Size = new Size(16, 16);
            this.DScroll_D.TabIndex = 76;
            this.DScroll_D.TabStop = false;
            // 
            // PS3
            // 
            this.PS3.Controls.Add(this.report);
            this.PS3.Controls.Add(this.btn_MyRep);
            this.PS3.Controls.Add(this.cmb_prj_print);
            this.PS3.Controls.Add(this.label2);
            this.PS3.Controls.Add(this.label6);
            this.PS3.Controls.Add(this.date1);
            this.PS3.Controls.Add(this.label3);
            this.PS3.Controls.Add(this.date2);
            this.PS3.Location = new Point(0, 26);
            this.PS3.Name = "PS3";
            this.PS3.Size = new Size(850, 422);
            this.PS3.TabIndex = 81;
            this.PS3.Visible = false;
            this.PS3.VisibleChanged += new EventHandler(this.PS3_VisibleChanged);
            // 
            // report
            // 
            this.report.Location = new Point(10, 0);
            this.report.Name = "report";
            this.report.Size = new Size(835, 415);
            this.report.TabIndex = 65;
            this.report.Visible = false;
            this.report.ZoomMode = ZoomMode.PageWidth;
            // 
            // btn_MyRep
            // 
            this.btn_MyRep.Cursor = Cursors.Hand;
            this.btn_MyRep.FlatAppearance.BorderColor = Color.Green;
            this.btn_MyRep.FlatAppearance.BorderSize = 2;
            this.btn_MyRep.FlatStyle = FlatStyle.Flat;
            this.btn_MyRep.Location = new Point(44, 15);
            this.btn_MyRep.Name = "btn_MyRep";
            this.btn_MyRep.Size = new Size(133, 43);
            this.btn_MyRep.TabIndex = 91;
            this.btn_MyRep.Text = "طباعة";
            this.btn_MyRep.UseVisualStyleBackColor = true;
            this.btn_MyRep.Click += new EventHandler(this.btn_MyRep_Click);
            // 
            // cmb_prj_print
            // 
            this.cmb_prj_print.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_prj_print.FlatStyle = FlatStyle.Flat;
            this.cmb_prj_print.FormattingEnabled = true;
            this.cmb_prj_print.Location = new Point(351, 31);
            this.cmb_prj_print.Name = "cmb_prj_print";
            this.cmb_prj_print.Size = new Size(160, 21);
            this.cmb_prj_print.TabIndex = 93;
            // 
            // label2
            // 
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(683, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(124, 20);
            this.label2.TabIndex = 90;
            this.label2.Text = "من التاريخ";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.BackColor = Color.Transparent;
            this.label6.Location = new Point(351, 11);
            this.label6.Name = "label6";
            this.label6.Size = new Size(163, 19);
            this.label6.TabIndex = 92;
            this.label6.Text = "الشفت";
            this.label6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // date1
            // 
            this.date1.CustomFormat = "yyyy-MM-dd";
            this.date1.Format = DateTimePickerFormat.Custom;
            this.date1.Location = new Point(683, 32);
            this.date1.Name = "date1";
            this.date1.Size = new Size(122, 20);
            this.date1.TabIndex = 89;
            // 
            // label3
            // 
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(555, 10);
            this.label3.Name = "label3";
            this.label3.Size = new Size(124, 20);
            this.label3.TabIndex = 90;
            this.label3.Text = "إلى التاريخ";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // date2
            // 
            this.date2.CustomFormat = "yyyy-MM-dd";
            this.date2.Format = DateTimePickerFormat.Custom;
            this.date2.Location = new Point(555, 32);
            this.date2.Name = "date2";
            this.date2.Size = new Size(122, 20);
            this.date2.TabIndex = 89;
            // 
            // PS1
            // 
            this.PS1.Controls.Add(this.L_tot);
            this.PS1.Controls.Add(this.Scroll_U);
            this.PS1.Controls.Add(this.PS11);
            this.PS1.Controls.Add(this.Scroll_D);
            this.PS1.Controls.Add(this.LineLabel);
            this.PS1.Location = new Point(0, 26);
            this.PS1.Name = "PS1";
            this.PS1.Size = new Size(850, 422);
            this.PS1.TabIndex = 79;
            this.PS1.VisibleChanged += new EventHandler(this.PS1_VisibleChanged);
            // 
            // Scroll_U
            // 
            this.Scroll_U.Cursor = Cursors.Hand;
            this.Scroll_U.Location = new Point(17, 27);
            this.Scroll_U.Name = "Scroll_U";
            this.Scroll_U.Size = new Size(16, 16);
            this.Scroll_U.TabIndex = 75;
            this.Scroll_U.TabStop = false;
            // 
            // PS11
            // 
            this.PS11.Location = new Point(39, 27);
            this.PS11.Name = "PS11";
            this.PS11.Size = new Size(794, 374);
            this.PS11.TabIndex = 78;
            // 
            // Scroll_D
            // 
            this.Scroll_D.Cursor = Cursors.Hand;
            this.Scroll_D.Location = new Point(17, 382);
            this.Scroll_D.Name = "Scroll_D";
            this.Scroll_D.Size = new Size(16, 16);
            this.Scroll_D.TabIndex = 76;
            this.Scroll_D.TabStop = false;
            // 
            // LineLabel
            // 
            this.LineLabel.BackColor = SystemColors.ControlLightLight;
            this.LineLabel.Location = new Point(24, 46);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new Size(10, 333);
            this.LineLabel.TabIndex = 77;
            // 
            // l_totd
            // 
            this.l_totd.BackColor = Color.Transparent;
            this.l_totd.Location = new Point(44, 393);
            this.l_totd.Name = "l_totd";
            this.l_totd.Size = new Size(112, 20);
            this.l_totd.TabIndex = 80;
            this.l_totd.TextAlign = ContentAlignment.BottomCenter;
            // 
            // btn_Save
            // 
            this.btn_Save.BackColor = Color.FromArgb(0, 0, 0);
            this.btn_Save.color = 1;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = Properties.Resources.FunSave;
            this.btn_Save.labelText = "حفظ";
            this.btn_Save.Location = new Point(810, 488);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new Size(60, 60);
            this.btn_Save.TabIndex = 0;
            this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new Point(730, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new Size(60, 60);
            this.btn_Back.TabIndex = 66;
            this.btn_Back.Click += new EventHandler(this.btn_Back_Click);
            // 
            // kasiaForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(919, 587);
            this.Controls.Add(this.PP);
            this.Name = "kasiaForm";
            this.Text = "ConsignmentInvoice";
            this.PP.ResumeLayout(false);
            this.PTotal.ResumeLayout(false);
            this.PTotal.PerformLayout();
            this.P1.ResumeLayout(false);
            this.PS2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DScroll_U)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DScroll_D)).EndInit();
            this.PS3.ResumeLayout(false);
            this.PS1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).EndInit();
            this.ResumeLayout(false);
        }

        private Panel PS11;
        private Label LineLabel;
        private PictureBox Scroll_D;
        private PictureBox Scroll_U;
        private Label lbl_AccId;
        private TextBox txt_AccountString;
        private Label label5;
        private Label L_tot;
        /// <summary>
        /// Both buttons are size 0 at 0,0. They only carry Click handlers, to totals and to saving.
        /// </summary>
        private Button caltot;
        private Button SAVECLK;
        private ComboBox cmb_prj_print;
        private Label label6;
        private Panel PS1;
        private Panel PS2;
        private Label LineLabel1;
        private Panel PS22;
        private PictureBox DScroll_U;
        private PictureBox DScroll_D;
        private Panel PS3;
        private Label l_totd;
    }
}
