/*
 * Sets up the touch-screen order form: reads system options and marker files, lays out the panels,
 * then starts background work. Most fields read their option once through SystemOptions.GetVal, in
 * field initializers that run before the constructor body, and the constructor bases its layout
 * and modes on them. Touch_Option_Val picks the background work: "Y-1" polls a delivery link every
 * 5 seconds through GetNewInvoice, which feeds each downloaded record to SaveInvoice_Remote and
 * then Print_Remote, and "Y-4" starts a thread calling SendHttpAsync every 10 seconds. Separately,
 * cattimer refreshes countdown text on category buttons once a second from per-item text files.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Orders
{
    public partial class TouchOrder : Form
    {
        public double CurrVal = 1;

        #region Printer Unique Code
        public string PrintDof3a = "";
        #endregion
        #region Variables
        #region Variables Language
        string SafariLang = Functions.getLangStr("Safari", "");
        string DeliveryLang = Functions.getLangStr("Delivery", "");
        string Delivery2Lang = Functions.getLangStr("Delivery2", "");
        string TableLang = Functions.getLangStr("Tables", "");

        #endregion

        #region Data Grid View Editing

        DataGridView dgvRemote = null;

        #endregion

        #region Options

        /// <summary>
        /// Field initializers run before the constructor body, so this option must parse as an
        /// integer or constructing the form throws before any layout happens.
        /// </summary>
        public int priceListId = int.Parse(SystemOptions.GetVal("Touch-Orders-Price-List"));
        public double DeliveryCost = 0;
        public double addServiceToTouch = 0; // للحالة التي تكون الخدمة مئوية
        public int NumOfSubitmSelected = 0;
        public string Delivery_Link = SystemOptions.GetVal("Delivery-Link");
        public System.Windows.Forms.Timer Fetch_Timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// StartsWith("Y") means any value beginning with Y turns reloading on, not just the exact
        /// string "Y".
        /// </summary>
        public bool ReloadItems = SystemOptions.GetVal("Touch-Order-Loading-Items").StartsWith("Y");
        public bool isCasher = false;
        public bool Tables = false;
        public bool onlyTables = false;
        public bool sendVisible = false;
        public bool isQuantity = false;
        public bool DONTPrintSafari = false;
        /// <summary>
        /// CatRight needs exactly "Y", while TableOptions below accepts any Y-prefixed value such
        /// as "Y-1" or "Y-4"; the full string is kept in Touch_Option_Val so the constructor can
        /// tell those modes apart.
        /// </summary>
        bool CatRight = SystemOptions.GetVal("TouchScreen-CatRight") == "Y";
        public bool TableOptions = SystemOptions.GetVal("TouchScreen-Options").StartsWith("Y");
        public bool LargeBtnSave = SystemOptions.GetVal("OrderTouch-BtnSave").Equals("Y");
        /// <summary>
        /// UseNumbers and UseCal read the same option, so at most one of them is true: "Y" gives
        /// the number panel and "C" gives UseCal.
        /// </summary>
        public bool UseNumbers = SystemOptions.GetVal("OrderTouch-NumPanel").Equals("Y");
        public bool UseCal = SystemOptions.GetVal("OrderTouch-NumPanel").Equals("C");
        public bool LargeDgvFont = SystemOptions.GetVal("OrderTouch-LargeFont").Equals("Y");
        public bool SmallReport = SystemOptions.GetVal("Touch-Order-Small-Report").Equals("Y");
        public string headerText = SystemOptions.GetVal("Touch-Order-Header");
        public string Touch_Option_Val = SystemOptions.GetVal("TouchScreen-Options");
        public bool Orders_Unified_Number = SystemOptions.GetVal("Orders-Unified-Number").Equals("Y");
        public bool ParentImg = SystemOptions.GetVal("Item-Parent-Img") == "Y";
        public string TouchAccount = SystemOptions.GetVal("Touch-Orders-Acc");
        public string PointAccount = SystemOptions.GetVal("Touch-Order-Point");
        /// <summary>
        /// Pipe-separated: the first field is the delivery cost and the rest are collected into
        /// ItemParentDelivCost in the constructor, e.g. "5|12|14" gives DeliveryCost 5 and the list
        /// ["12", "14"].
        /// </summary>
        public string DeliveryCostStr = SystemOptions.GetVal("Touch-Order-Delivery-Cost");
        public bool PaymentFlag = SystemOptions.GetVal("Touch-Order-Payments").Equals("Y");
        public bool AllowNegative = SystemOptions.GetVal("TouchOrder-Negative").Equals("Y");
        public bool WeightReader = SystemOptions.GetVal("Touch-Order-Weight-Reader").Equals("Y");
        /// <summary>
        /// Each character is a flag: the first controls whether checkBox1 is shown and the second
        /// whether checkBox2 is, so "YN" shows only checkBox1.
        /// </summary>
        public string ControlPrinter = SystemOptions.GetVal("TouchOrder-Control-Print");
        #endregion

        #region Variables

        /// <summary>
        /// Default pair, replaced in the constructor by PointAccount split on ':' when that option
        /// is not "N" and TouchAccount is not "Y".
        /// </summary>
        public string[] PointSheikl = { "1", "1" };
        private List<Classes.Items> SelectedItems = null;
        public Invoices invoice = null;
        public List<Invoices> listInvoices = new List<Invoices>();
        /// <summary>
        /// Declares two separate dictionaries in one statement, each starting empty.
        /// </summary>
        public Dictionary<string, List<string>> DicInvoice = new Dictionary<string, List<string>>(), DicInvoiceRemote = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> DicInvoiceReturned = new Dictionary<string, List<string>>();
        public bool invoiceNumberZero = SystemOptions.GetVal("Touch-Orders-Zero-Number") == "Y";
        Dictionary<string, double> DicQuantReturned = new Dictionary<string, double>();
        public double TaxAdditional = 0, ServiceAdditional = 0;
        public double Discount = 0;
        private string TaxSystemOption = SystemOptions.GetVal("Touch-Order-TaxValue");
        private bool isError = false, FTimeLoad = true;
        public bool replace = false;
        #endregion

        #region Form Settings and Initialization
        public int paperType = 0;
        public int RoomId = 0;
        public string RoomName = "";
        private string id = "";
        public string Col6 = "";
        public int Col5 = 1;
        public List<string> listCol5 = new List<string>();
        private bool insert = true;
        public System.Timers.Timer cattimer = new System.Timers.Timer();

        #endregion

        #region Save and Print Variables
        public long theId = 0;
        public bool FTime = true;
        public List<string> ItemParentDelivCost = new List<string>();
        private bool ProcessRun = false;
        bool DPrint = false;
        private int RowIndexClick = -1;

        #endregion

        #region Form Resizing
        int PPWidth = 0;
        int PPHeight = 0;
        double diffwidth = 0;
        double diffheight = 0;
        #endregion

        public System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// The type argument is used only when the item cache has to be filled, i.e.
        /// GlobalVars.DicItems is null or ReloadItems is set.
        /// </summary>
        public TouchOrder(string type = "")
        {
            InitializeComponent();
            // OptionType starts as the localized Safari text, the same string shown on L01.
            OptionType = SafariLang;
            P_Salat.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // With categories on the right, items take two thirds of PItemsAll and categories the
            // last third; e.g. a width of 900 gives PItems 600 and PCats 300 starting at x 601.
            if (CatRight)
            {
                PItems.Width = PItemsAll.Width * 2 / 3;
                PCats.Width = PItemsAll.Width / 3;
                PItems.Height = PItemsAll.Height;
                PCats.Height = PItemsAll.Height;

                PItems.Left = PItems.Top = PCats.Top = 1;
                PCats.Left = PItems.Width + 1;
                PCats.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                PItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }
            else
            {
                PCats.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                PItems.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }
            PItemsList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            dgvItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            btnReport.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            txt_AccString.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LAccountName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            PNote.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            PInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            PDiscount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            // The form keeps its own copy of the user log and clears the global, so
            // GlobalVars.userlog must be set again before another TouchOrder is constructed, or
            // Clone is called on null and throws.
            userlog = (UsersLog)GlobalVars.userlog.Clone();
            GlobalVars.userlog = null;
            ItemsSpec = new Dictionary<DataGridViewRow, string>();
            // Registers the form by name in the home screen's list of opened screens.
            StartForm.myHome.listopened.Add("TouchOrder");
            L02.BringToFront();

            L01.Text = SafariLang;
            L02.Text = DeliveryLang;
            L02_2.Text = Delivery2Lang;
            L03.Text = TableLang;
            // Only the "Y-4" option mode shifts and narrows the mode labels.
            if (TableOptions && Touch_Option_Val.Equals("Y-4"))
            {
                L01.Left += 20;
                L01.Width -= 20;
                L02.Left += 45;
                L02.Width -= 20;
                L02_2.Width -= 15; L02_2.Left -= 25;
                L03.Width -= 20;
            }

            try
            {
                // Parse failure leaves DeliveryCost at 0; because the loop comes after the parse,
                // a bad first field also means no parent ids are collected.
                string[] deliveryCostArr = DeliveryCostStr.Split('|');
                DeliveryCost = double.Parse(deliveryCostArr[0]);
                for (int i = 1; i < deliveryCostArr.Length; i++) ItemParentDelivCost.Add(deliveryCostArr[i]);
            }
            catch { }

            try
            {
                // Both point-label removals share this try, so if filling the item cache throws
                // they are skipped as well.
                if (GlobalVars.DicItems == null || ReloadItems) fillDicItems(type);
                PP.Parent?.Parent?.Parent?.Controls.Remove(PP.Parent?.Parent?.Parent?.Controls["PointsLabel"]);
                PP.Parent?.Parent?.Parent?.Controls.Remove(PP.Parent?.Parent?.Parent?.Controls["PointValue"]);
            }
            catch { }

            try
            {
                // Accepts a value like "10%" or "10", which gives 10; a value above 100 is reset
                // to 0, and an unparsable one leaves the field at 0.
                string s = SystemOptions.GetVal("Touch-Order-ServiceValue");
                s = s.Replace("%", "");
                addServiceToTouch = double.Parse(s);
                if (addServiceToTouch > 100) addServiceToTouch = 0;
            }
            catch { }

            checkBox1.ForeColor = Color.White;
            // Both print checkboxes start checked unless ConfigFiles/dontprint.txt exists; a saved
            // CheckBoxVal.txt below then overrides that start state.
            checkBox1.Checked = !File.Exists("ConfigFiles/dontprint.txt");
            checkBox1.Visible = (ControlPrinter.Length > 0 && ControlPrinter[0] == 'Y');
            checkBox2.ForeColor = Color.White;
            checkBox2.Checked = !File.Exists("ConfigFiles/dontprint.txt");
            checkBox2.Visible = (ControlPrinter.Length > 1 && ControlPrinter[1] == 'Y');
            try
            {
                // The saved file's first two characters set the boxes, e.g. "YN" checks checkBox1
                // and unchecks checkBox2; a shorter file throws and is ignored, keeping earlier
                // values.
                if (File.Exists("UserFiles//TempFiles//CheckBoxVal.txt"))
                {
                    string CheckBoxVal = File.ReadAllText("UserFiles//TempFiles//CheckBoxVal.txt");
                    checkBox1.Checked = CheckBoxVal[0] == 'Y';
                    checkBox2.Checked = CheckBoxVal[1] == 'Y';
                }
            } catch { }

            NumbersP.Tag = "N";
            // Expected as "w|h|w|h|w|h" for item, category and table buttons; the item pair has no
            // fallback, while a missing category or table pair reuses the item size, e.g. "120|80"
            // makes all three 120x80.
            string Buttonsizes = SystemOptions.GetVal("TouchScreen-ButtonSize");
            string[] Btnsizes = Buttonsizes.Split('|');
            lblItem.Size = new Size(int.Parse(Btnsizes[0]), int.Parse(Btnsizes[1]));
            try { lblCat.Size = new Size(int.Parse(Btnsizes[2]), int.Parse(Btnsizes[3])); } catch { lblCat.Size = lblItem.Size; };
            try { lblTable.Size = new Size(int.Parse(Btnsizes[4]), int.Parse(Btnsizes[5])); } catch { lblTable.Size = lblItem.Size; };

            PP.BackColor = ControlsStyle.getColor(0, 0); PItemsAll.PanelBackground(0, 4);
            PItems.PanelBackground(1, 4); PCats.PanelBackground(1, 4);
            PCats.BackColor = ControlsStyle.getColor(1, 15);
            PInfo.PanelBackground(1, 4); PNote.PanelBackground(1, 4); PDiscount.PanelBackground(1, 4); PItemsList.PanelBackground(1, 4);
            P_Salat.PanelBackground(1, 4); PNumbers.PanelBackground(1, 4); P_SearchItem.PanelBackground(2, 4);
            label8.Font = ControlsStyle.coconFont[6]; btn_Ok.Font = ControlsStyle.coconFont[5]; btn_Ok.ForeColor = Color.White;
            total.Font = ControlsStyle.coconFont[6];
            // Runs after the panel backgrounds and fonts above are set.
            putItemsAll();
            // The report button keeps its click handler in Tag rather than a Click subscription.
            btnReport.Tag = (new EventHandler(this.btnReport_Click));
            TWeight.Font = ControlsStyle.coconFont[10];
            // Presence of each marker file under ConfigFiles switches a mode on; the file contents
            // are not read.
            bool isTablets = File.Exists("ConfigFiles/tablet.txt");
            isCasher = File.Exists("ConfigFiles/casher.txt");
            isQuantity = File.Exists("ConfigFiles/printquantity.txt");
            DONTPrintSafari = File.Exists("ConfigFiles/dontprintsafari.txt");
            PItemsAll.Top = PItemsList.Top;
            // Three layouts: without table options, the mode labels are hidden and the item list
            // grows 80 pixels upward; UsingTables "1" or a tablet marker gives a tables-only
            // layout; "Y" enables tables but keeps the other mode labels.
            if (!TableOptions)
            {
                L01.Visible = L02.Visible = L02_2.Visible = L03.Visible = false;
                PItemsList.Top -= 80; PItemsList.Height += 80; dgvItems.Height += 80;
            }
            else if (SystemOptions.GetVal("TouchScreen-UsingTables").Equals("1") | isTablets)
            {
                PDiscount.Visible = false;

                L03.Text = TableLang;
                // The single "|" evaluates both operands, unlike "||"; isTablets is already
                // computed, so the result is the same either way.
                L03.Location = L03.Location;
                L03.Width = dgvItems.Width;
                PInfo.Width = dgvItems.Width - 20;
                total.Width = PInfo.Width - 20;
                LTotalMoney.Width = PInfo.Width - 20;
                L02.Visible = L01.Visible = false;

                Tables = true; onlyTables = true;
            }
            else if (SystemOptions.GetVal("TouchScreen-UsingTables").Equals("Y")) Tables = true;

            string TouchScreenMultiPrinters = SystemOptions.GetVal("TouchScreen-MultiPrinters");
            // A printer.txt file, when present, replaces the option value with its trimmed
            // contents.
            if (File.Exists("ConfigFiles/printer.txt"))
            {
                StreamReader tempPrinter = new StreamReader("ConfigFiles/printer.txt");
                TouchScreenMultiPrinters = tempPrinter.ReadToEnd().Trim();
                tempPrinter.Close();
            }
            // A value starting with "Y" or "2" shows the send button; one starting with "1"
            // selects paperType 1 instead.
            if (TouchScreenMultiPrinters.StartsWith("Y") || TouchScreenMultiPrinters.StartsWith("2"))
            {
                sendVisible = true;
                btnSend.Visible = true;
            }
            if (TouchScreenMultiPrinters.StartsWith("1"))
            {
                paperType = 1;
            }

            // Item search panel bound to the barcode field; its selection fills txt_ItemStr and
            // lbl_itemid.
            new A_Searcher(this.P_SearchItem, this.PP, this.txt_ItemStr, this.lbl_itemid, this.lbl_itemid, this.txt_ItemStr, "ItemBarCode", 4, 4, 0, false, false, true, false, null, null, null, null);

            btnBack.Top = 24; btnBack.Left = PItemsAll.Left;
            btn_AddClient.Location = new Point(367, 24);

            btnReport.Top = 24;
            btnReport.Left = PItemsAll.Right - btnReport.Width;

            btnSend.Location = new Point(-437, 24);

            // This shows the discount panel again even after the tables branch hid it; only the
            // HideDiscount option below can hide it from here on.
            PDiscount.Visible = true; PDiscount.Width += 10; PDiscount.Left -= 10;
            PInfo.Width += 10;
            PNote.Visible = true; PNote.Location = new Point(435, 24); PNote.Width += 146;
            btn_AddClient.Visible = true;

            // TouchAccount "Y" just shows the account fields; otherwise any PointAccount other
            // than "N" shows them and splits on ':', e.g. "2:5" gives PointSheikl {"2", "5"}.
            if (TouchAccount.Equals("Y")) { lblAccId.Visible = txt_AccString.Visible = LAccountName.Visible = true; }
            else if (!PointAccount.Equals("N"))
            {
                lblAccId.Visible = txt_AccString.Visible = LAccountName.Visible = true;
                PointSheikl = PointAccount.Split(':');
            }
            L03.BackColor = L02_2.BackColor = L02.BackColor = L01.BackColor = ControlsStyle.getColor(1, 0);
            L03.ForeColor = L02_2.ForeColor = L02.ForeColor = L01.ForeColor = Color.White;

            dgvItems.DefaultCellStyle.BackColor = ControlsStyle.getColor(0, 30);
            dgvItems.AlternatingRowsDefaultCellStyle.BackColor = ControlsStyle.getColor(9, 0);
            dgvItems.DefaultCellStyle.ForeColor = Color.White;
            dgvItems.AlternatingRowsDefaultCellStyle.ForeColor = Color.White;
            dgvItems.DefaultCellStyle.SelectionBackColor = ControlsStyle.getColor(0, 0);
            dgvItems.AlternatingRowsDefaultCellStyle.SelectionBackColor = ControlsStyle.getColor(9, -20);
            dgvItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvItems.Columns[1].FillWeight = 2.4f; dgvItems.Columns[2].FillWeight = 1f; dgvItems.Columns[3].FillWeight = 1.2f; dgvItems.Columns[4].FillWeight = 0.6f; dgvItems.Columns[4].Visible = false; dgvItems.Columns[5].FillWeight = 0.2f; dgvItems.Columns[5].Visible = false;
            dgvItems.Columns["مجموع"].FillWeight = 1.2f; dgvItems.Columns["اضافي"].FillWeight = 0.6f; dgvItems.Columns["ملاحظة"].FillWeight = 0.6f; dgvItems.Columns["ملاحظة"].Visible = false;
            dgvItems.BackgroundColor = ControlsStyle.getColor(1, 0);
            dgvItems.RowHeadersVisible = false;

            NumbersP.Bounds = dgvItems.Bounds;
            NumbersP.Top += P_Salat.Top;
            NumbersP.Left += P_Salat.Left;

            L01.BackColor = ControlsStyle.getColor(5, -30);

            // A large save button stretches btnReport from btn_AddClient's left edge to
            // PItemsAll's right edge, hides its picture and makes each label fill it; otherwise,
            // unless the AddBtn option is "Y", the client button is hidden and its width goes to
            // the note and account fields.
            if (LargeBtnSave)
            {
                btnReport.Left = btn_AddClient.Left; btnReport.Width = PItemsAll.Right - btn_AddClient.Left;
                btnReport.Controls["Pic"].Visible = false;
                btnReport.BringToFront();
                foreach (Control C in btnReport.Controls)
                {
                    if (C is Label)
                    {
                        C.Top = 0; C.Left = 0; C.Size = btnReport.Size;
                        C.Font = ControlsStyle.coconFont[11];
                    }
                }
            }
            else if (!SystemOptions.GetVal("Touch-Orders-AddBtn").Equals("Y"))
            {
                btn_AddClient.Visible = false;
                PNote.Left = btn_AddClient.Left;
                PNote.Width += btn_AddClient.Width + 10;
                LAccountName.Width += btn_AddClient.Width;
                txt_AccString.Width += btn_AddClient.Width;
                ArrangeNoteAcc();
            }
            if (SystemOptions.GetVal("Touch-Orders-HideDiscount").Equals("Y"))
            {
                PDiscount.Visible = false;
                PInfo.Width = dgvItems.Width;
                LTotalMoney.Width = dgvItems.Width - 20; total.Width = LTotalMoney.Width;
            }

            // The keypad panel is prepared only for the plain number mode; UseCal skips it.
            if (UseNumbers && !UseCal)
            {
                NumbersP.PanelBackground(2, 4);
                PNumbers.Visible = false; PNumbers.BringToFront(); PNumbers.Top = PItemsAll.Bottom - PNumbers.Height;
            }

            if (LargeDgvFont)
            {
                dgvItems.Font = ControlsStyle.coconFont[7]; dgvItems.RowTemplate.Height += 3;
            }

            // A non-blank Gaz-Report option repurposes the client button and docks the currency
            // panel and its three labels over the back and client buttons.
            string gazStr = SystemOptions.GetVal("Gaz-Report");
            if (!string.IsNullOrWhiteSpace(gazStr))
            {
                btn_AddClient.labelText = "العملة";
                btn_AddClient.Tag = "0";
                P_Curr.PanelBackground(2, 4);
                P_Curr.BringToFront(); P_Curr.Top = PItemsList.Bottom - P_Curr.Height; P_Curr.Left = PItemsList.Left;
                L_YR.Size = btnBack.Size; L_YR.Left = btnBack.Left; L_YR.Top = btnBack.Top; L_YR.BringToFront();
                L_JD.Left = btn_AddClient.Left; L_JD.Top = btn_AddClient.Top;
                L_DR.Left = btn_AddClient.Left; L_DR.Top = L_JD.Bottom + 4;

                L_YR.Font = ControlsStyle.coconFont[5]; L_JD.Font = ControlsStyle.coconFont[5]; L_DR.Font = ControlsStyle.coconFont[5];
                L_YR.ForeColor = L_DR.ForeColor = L_JD.ForeColor = Color.White;
                L_YR.BackColor = L_DR.BackColor = L_JD.BackColor = ControlsStyle.getColor(1, 0);
            }

            // Account search panel: the chosen account fills txt_AccString, lblAccId and
            // LAccountName, with txt_NoteStr also passed to it.
            new A_Searcher(this.PNote, this.PP, this.txt_AccString, this.lblAccId, this.lblAccId, this.LAccountName, this.txt_NoteStr, "AccountChildSell", 4, 4, 0, false, false, true, false, null, null, null, null);

            // Fetch_Timer is a WinForms timer, so GetNewInvoice runs on the UI thread every 5
            // seconds.
            if (Touch_Option_Val.Equals("Y-1"))
            {
                Fetch_Timer.Interval = 5000;
                Fetch_Timer.Tick += GetNewInvoice;
                Fetch_Timer.Start();
            }
            else if (Touch_Option_Val.Equals("Y-4"))
            {
                // The loop checks GlobalVars.StopThread only after each send and sleep, so a stop
                // request is noticed up to 10 seconds later, after one more SendHttpAsync call.
                Thread cloudService = new Thread(() =>
                { 
                    while (true)
                    {
                        SendHttpAsync(null, null);
                        Thread.Sleep(10000);
                        if (GlobalVars.StopThread) return;
                    }
                });
                cloudService.Start();
            }

            // With PP as SynchronizingObject, each Elapsed is marshalled onto the thread that owns
            // PP.
            cattimer.Elapsed += new System.Timers.ElapsedEventHandler(Cattimer_Elapsed);
            cattimer.Interval = 1000;
            cattimer.SynchronizingObject = PP;
            cattimer.Start();
            cattimer.Enabled = true;
            // Records PP's size only after all the layout changes above.
            PPWidth = PP.Width;
            PPHeight = PP.Height;
            // Sorting is turned off so the rows stay in the order items were added.
            foreach (DataGridViewColumn clm in dgvItems.Columns) {
                clm.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Runs on the UI thread through the timer's SynchronizingObject, PP, the panel the tab
        /// shows (the form itself is never shown); until PP has a handle a pass does nothing. The
        /// timer is disabled while a pass runs, so a slow pass never overlaps the next tick, and it
        /// is re-enabled in the finally so any early return or failure still leaves it running.
        /// </summary>
        public void Cattimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                cattimer.Enabled = false;
                if (!PP.IsHandleCreated || PCats.Controls.Count == 0) return;
                foreach (Control control in PCats.Controls)
                {
                    if (control is Label)
                    {
                        // Builds "UserFiles/TempFiles/" with the platform separator, the folder
                        // holding one countdown file per item.
                        string Notepath = System.IO.Path.Combine("UserFiles", "TempFiles") + System.IO.Path.DirectorySeparatorChar;
                        // This return ends the whole pass, so one untagged label skips every label
                        // after it; the finally still re-enables the timer.
                        if (!Directory.Exists(Notepath) || control.Tag == null) return;
                        Classes.Items S = (Classes.Items)control.Tag;

                        try
                        {
                            // The file holds "start|minutes" or "start|mm:ss"; e.g. a start of
                            // 12:00:00 with "5:30" gives a deadline of 12:05:30, and the remaining
                            // time is that deadline minus now.
                            string thefile = Notepath + S.ItemId + ".txt";
                            if (File.Exists(thefile))
                            {
                                string[] note = File.ReadAllText(thefile).Trim().Split('|');
                                double minuts = 0;
                                TimeSpan Duration;
                                if (note[1].Contains(':'))
                                {
                                    DateTime theDatetime = DateTime.Parse(note[0]);
                                    theDatetime = theDatetime.AddMinutes(int.Parse(note[1].Split(':')[0]));
                                    theDatetime = theDatetime.AddSeconds(int.Parse(note[1].Split(':')[1]));
                                    Duration = theDatetime.Subtract(DateTime.Now);
                                } else
                                {
                                    DateTime theDatetime = DateTime.Parse(note[0]);
                                    theDatetime = theDatetime.AddMinutes(int.Parse(note[1]));
                                    Duration = theDatetime.Subtract(DateTime.Now);
                                }

                                minuts = Duration.TotalMinutes;
                                // At or past the deadline, the alarm is played and the file is
                                // deleted, so later passes no longer update this label.
                                if (minuts <= 0)
                                {
                                    try
                                    {
                                        System.Media.SoundPlayer alarm = new System.Media.SoundPlayer("SystemFiles/Sounds/Alarm.wav");
                                        alarm.Play();
                                    } catch { }
                                    minuts = 0; File.Delete(thefile);
                                }
                                // The label shows the item name and the remaining time as mm:ss
                                // under it.
                                if (note.Length > 1) control.Text = S.ItemString + Environment.NewLine + Duration.ToString(@"mm\:ss");
                            }
                        } catch { control.Text = S?.ItemString + Environment.NewLine + " Time ER#1"; }
                    }
                }
            } catch { }
            finally { cattimer.Enabled = true; }
        }

        /// <summary>
        /// Handler for the "Y-1" poll: downloads pending remote invoices, saves and prints each
        /// one, and drops every failure silently.
        /// </summary>
        public void GetNewInvoice(object sender, EventArgs e)
        {
            DataTable dt = new DataTable(); string result = string.Empty;
            string Delivery_Link = this.Delivery_Link;
            // With no delivery link configured, each tick returns at once without a request.
            if (string.IsNullOrWhiteSpace(Delivery_Link)) return;
            Delivery_Link += "&fun=showdelete";
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(Delivery_Link);
                httpWebRequest.AutomaticDecompression = DecompressionMethods.GZip;
                // GetResponse is synchronous on the UI thread here, so the 2-second timeout caps
                // how long one tick can hold up the form.
                httpWebRequest.Timeout = 2000;
                using (HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                using (Stream stream = httpResponse.GetResponseStream())
                using (StreamReader reader = new StreamReader(stream))
                    result = reader.ReadToEnd();
                if (string.IsNullOrWhiteSpace(result)) return;
                
                // "DELETE-DONE" as the whole reply means there is nothing to import.
                if (result.Trim().Equals("DELETE-DONE"))
                {
                    return;
                }

                // Records are separated by "<br>"; blank pieces and stray "DELETE-DONE" markers
                // are skipped in the loop.
                string[] StrArr = result.Split(new string[] { "<br>" }, StringSplitOptions.None);
                dt.Rows.Clear();
                InvDownload.Visible = true;

                // One copy of the grid is taken per batch, before any record is saved, and kept in
                // dgvRemote.
                dgvRemote = CloneDataGrid(dgvItems);
                foreach (string r in StrArr)
                {
                    if (string.IsNullOrWhiteSpace(r) || r.Trim().Equals("DELETE-DONE"))
                    {
                        continue;
                    }
                    // InvDownload shows progress: light green while a record is being saved, gold
                    // while it is being printed.
                    this.InvDownload.BackColor = Color.LightGreen;
                    this.SaveInvoice_Remote(r);
                    this.InvDownload.BackColor = Color.Gold;
                    this.Print_Remote(r);
                }
                // Hidden again once every record in the batch has been handled.
                InvDownload.BackColor = Color.LightGreen;
                InvDownload.Visible = false;
            }
            catch (Exception)
            {
            }
        }
    }
}
