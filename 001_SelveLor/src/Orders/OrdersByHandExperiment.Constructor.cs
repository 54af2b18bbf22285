using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Orders.OrderFunction;

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment : Form, IMessageFilter
    {
        /// <summary>
        /// The invoice/order screen as MainForm.TabLoad opens it (its PP goes into the tab).
        /// id: the document to open, -1 for a new one; isInvoice: an invoice (else an order, or a
        /// consignment with isConsignment); type: the kind by comboBox1's index (invoices: buy,
        /// sell, machine, buy return, sell return; orders: buy, sell), which a saved document
        /// takes from itself; readyOrders: the orders to gather (the "DoReady" screen);
        /// a4: the simple invoice (the "…NewB" screens: no payment panel); notSaved: the copy
        /// left by a screen that was closed unsaved (UserFiles' temporary export) is opened;
        /// requiredAccount: the account the new document starts with; logId: a version from the
        /// log (read only); archived: an archived order; invoiceBarcode: the barcode screens;
        /// useDgv: lines in a grid (dgv) instead of line panels; accBarcode: the customer's card
        /// is read in the barcode box; paymentOn: the whole invoice is paid at once.
        /// </summary>
        public OrdersByHandExperiment(int id, bool isInvoice, int type, string readyOrders = "", bool a4 = false, bool notSaved = false, bool isConsignment = false,
            string requiredAccount = "", long logId = 0, bool archived = false, bool invoiceBarcode = false, bool useDgv = false, bool accBarcode = false, bool paymentOn = false)
        {
            InitializeComponent();
            this.isInvoice = isInvoice;
            this.isConsignment = isConsignment && !isInvoice;
            _IsNotSave = notSaved;
            LogId = logId;
            IsLog = logId > 0;
            InvoiceBarcode = invoiceBarcode;
            UseDGV = useDgv;
            PaymentOn = paymentOn;
            SimpleInvoice = a4;
            if (accBarcode) PointAccount = "Y";
            ReadOptions();

            TaxesIds = new List<int>();
            DiscountsIds = new List<int>();
            orderEXPControl = new List<OrderEXPControl>();
            _ItemSerials = new List<ItemSerial>();
            _ItemDate = new List<ItemDate>();
            DicItems = new Dictionary<string, Classes.Items>();
            DicItemTypes = new Dictionary<string, string>();
            keyval = new Dictionary<string, string>();
            itemsgathering = new Dictionary<string, string>();
            listordersdet = new Dictionary<string, List<OrdersDet>>();
            searched = new List<Control>();
            loadedShoes = new List<double>();
            AllSerials = new List<string>();
            detsUsers = new List<int>();
            ItemStrList = new List<string[]>();
            orderdets = new List<OrdersDet>();
            mssg = new[] { "", "" };
            ConsignmentReportStatus = "أصل";
            acc = new Classes.Accounts();
            Crr = new Currency();
            Crr.retreiveCurrencyDef();
            CostCrr = new Currency();
            CostCrr.retreiveCurrencyDef();
            numOfItems = 8;
            NumofP2Records = 3;
            endPos = int.MaxValue;
            imageController = new Image_Functions(lvImages, lv_files, btn_AddImage, btnDeleteSelectedImage);

            FillKinds();
            comboBox1.SelectedIndex = Math.Min(Math.Max(type, 0), comboBox1.Items.Count - 1);
            bool loaded = id > 0 && LoadDocument(id, archived);
            SetKindFlags();
            PermissionMessages();

            if (this.isInvoice) invoiceFrom();
            else
            {
                if (this.isConsignment) consignmentForm();
                fillData();
                AccessibleF1();
                LoadOrderStatus();
            }
            if (!loaded)
            {
                LoadUserValues();
                txt_Date.Value = getDate.Value = DateTime.Now;
            }
            else
                ShowDocument();
            // An account handed over in InvAccountID (a voucher's Alt+N) starts a new document, once, as in the 2024 screen.
            if (!loaded && string.IsNullOrWhiteSpace(requiredAccount) && !string.IsNullOrWhiteSpace(Welcome.Globals.GlobalVars.InvAccountID))
            {
                requiredAccount = Welcome.Globals.GlobalVars.InvAccountID;
                Welcome.Globals.GlobalVars.InvAccountID = "";
            }
            if (!string.IsNullOrWhiteSpace(requiredAccount))
            {
                txt_AccountString.Enabled = false;
                txt_AccountString.Text = Classes.Accounts.RetreiveAccountString(requiredAccount);
                lbl_AccountId.Text = requiredAccount;
                txt_AccountString.Enabled = true;
            }
            if (IsLog) JustPreview();

            firstTime = true;
            PP_Paint(PP, null);
            if (UseDGV) SetUpGrid();
            else orderItems1();
            ArrangeHeader();
            comboBox1.SelectedIndexChanged += (s, e) => { SetKindFlags(); putTitle(); };
            if (loaded)
            {
                timer2.Interval = 100;
                timer2.Enabled = true;
            }
            else
                finshedItems = true;
            if (!string.IsNullOrWhiteSpace(readyOrders))
                txt_Note.Text = Functions.getLangStr("Orders") + ": " + readyOrders;
        }

        /// <summary>The kinds that comboBox1 offers: five for an invoice, two for an order or a consignment.</summary>
        public void FillKinds()
        {
            comboBox1.Items.Clear();
            if (isInvoice)
                comboBox1.Items.AddRange(new object[] { Functions.getLangStr("Buy"), Functions.getLangStr("Sell"), Functions.getLangStr("Machine"),
                    Functions.getLangStr("ReturnBuy"), Functions.getLangStr("ReturnSell") });
            else if (isConsignment)
                comboBox1.Items.AddRange(new object[] { Functions.getLangStr("ConsignmentBuy"), Functions.getLangStr("ConsignmentSell") });
            else
                comboBox1.Items.AddRange(new object[] { Functions.getLangStr("OrderBuy"), Functions.getLangStr("OrderSell") });
        }

        /// <summary>
        /// The statuses that an order may take, as Itqan2024's order screen lists them (OrderStatusHelper.LoadOrderStatus):
        /// with status privileges set, those the user may choose (index 3), the default (index 4) and the order's own;
        /// the default is chosen on a new order, the saved one on an opened order. With no status entered the box is
        /// hidden, so that the order saves without one.
        /// </summary>
        private void LoadOrderStatus()
        {
            string def = Classes.OrderStatusPrivilege.AllorderstatusPriv(4).Split(',')[0];
            string allowed = Classes.OrderStatusPrivilege.AllorderstatusPriv(-1) == "" ? "" : Classes.OrderStatusPrivilege.AllorderstatusPriv(3);
            List<Classes.OrderStatus> statuses = Classes.OrderStatus.Allorderstatus(false, allowed == "" ? "" : allowed + "," + def + "," + order?.orderstatus);
            cmb_status.DisplayMember = "StatusStr";
            cmb_status.ValueMember = "ID";
            // Its own binding context: the default stays chosen when the screen's panel goes into its tab.
            cmb_status.BindingContext = new BindingContext();
            cmb_status.DataSource = statuses;
            lbl_state.Visible = cmb_status.Visible = statuses.Count > 0;
            if (order != null && order.orderstatus != 0) cmb_status.SelectedValue = order.orderstatus;
            else if (def != "") cmb_status.SelectedValue = long.Parse(def);
        }

        /// <summary>What comes in (a buy, a sale's return) is a buy, what goes out (a sale, a buy's return) a sale.</summary>
        private void SetKindFlags()
        {
            int kind = comboBox1.SelectedIndex;
            isbuy = kind == 0 || (isInvoice && kind == 4);
            issell = kind == 1 || (isInvoice && kind == 3);
        }

        /// <summary>
        /// The options of the screen, read from the system options (SystemOptions, whose GetVal
        /// gives "9999" for an option that is not there) and the user's privileges.
        /// </summary>
        private void ReadOptions()
        {
            Func<string, string> opt = name => { try { string v = SystemOptions.GetVal(name) ?? ""; return v == "9999" ? "" : v; } catch { return ""; } };
            Func<string, string> priv = name => { try { return Welcome.Globals.GlobalVars.PrivilegesTable[name]?.ToString() ?? ""; } catch { return ""; } };
            MStores = opt("Invoice-Multiple-Stores") == "Y";
            EnableItemUnitEquivalent = opt("Items-Unit-Equivalent") == "Y";
            ItemUnitEquivalent3rod = opt("3rod-Unit-Equivalent") == "Y";
            ArodMoreThanOne = opt("3rod-More-Than-One-Item") == "Y";
            EnableGathering = opt("Items-Collecting") == "Y";
            EditTotalPrice = opt("Invoice-Edit-Total-Price") == "Y";
            EnableRounding = opt("Invoice-Round-Total");
            string quantity = opt("Defualt-Quantity-Item");
            DefQuantityItem = quantity == "" || quantity == "0" ? "1" : quantity;
            AllowZeroQuantity = opt("Invoice-Zero") == "Y" ? "N" : "Y";
            UserNegativeAmount = priv("NegativeAmount") == "" ? "T" : priv("NegativeAmount");
            SaveOnExceedMax = true;
            AlertFreezeAcc = opt("Freezed-Account-Alert") == "Y";
            BarcodeEmptyAlarm = opt("BARCODE-Not-Found-Alarm") == "Y";
            BarCode_AutoSave = opt("BarCode-AutoSave") == "Y";
            BarCode_NewSearch = opt("BARCODE-Search-New") == "Y";
            Enable_Spec_Shoes_Barcode = opt("Enable-Spec-Shoes-Barcode") == "Y";
            Commission_Sys = opt("Commission-Sys") == "Y";
            GoldSys = opt("Account-Gold") == "Y";
            ISShoes = opt("Order-Shoes-Print") != "" && opt("Order-Shoes-Print") != "N";
            PopUpReturnSell = opt("PopUp-Return-Sell") == "Y";
            Show_User_Num = opt("Order-Show-UserNum") == "Y";
            ShowStoresBox = opt("Orders-Show-Stores") == "Y";
            Consider_NotReady = opt("Consider-Not-Ready") == "Y";
            Enable_Invoice_Costs = opt("Invoice-Costs") == "Y";
            allowInOut = opt("Invoice-Allow-InOut") == "Y";
            ExportFileToWeb = opt("Auto-Save-Export-Data") == "Y";
            if (!UseDGV) UseDGV = !isInvoice && opt("Orders-Use-Dgv") == "Y";
            string points = opt("Touch-Order-Point");
            if (points != "" && points != "N")
            {
                PointAccount = points;
                PointSheikl = points.Contains(":") ? points.Split(':') : new[] { "1", "1" };
            }
            int threshold;
            if (int.TryParse(opt("Searcher-Speed-Threshold"), out threshold) && threshold > 0 && threshold < 100) SpeedThreshold = threshold;
            Spec_Shoes_Barcode_digit = 4;
            defaultPriceList = 1;
            int cost;
            if (int.TryParse(opt("Currency-Accuracy"), out cost)) costNumDigits = cost;
        }

        /// <summary>The user's right to add (mssg[0]) and to edit (mssg[1]) this kind of document: the message that refuses it, "" when allowed.</summary>
        private void PermissionMessages()
        {
            string kind = isInvoice ? "Invoice" : "Order";
            try
            {
                if (Welcome.Globals.GlobalVars.PrivilegesTable[kind + "-Add"]?.ToString() == "F") mssg[0] = Functions.getLangStr("AddPermissions");
                if (Welcome.Globals.GlobalVars.PrivilegesTable[kind + "-Edit"]?.ToString() == "F") mssg[1] = Functions.getLangStr("EditPermissions");
            }
            catch { }
        }

        /// <summary>
        /// Reads the saved invoice or order of that id (the logged version when LogId is set)
        /// with its voucher; its kind sets comboBox1. False when there is no such document.
        /// </summary>
        private bool LoadDocument(int id, bool archived)
        {
            try
            {
                if (isInvoice)
                {
                    invoice = LogId > 0 ? Classes.Invoices.retreiveInvoice(id, MySQLClass.CmdLog, "invoiceslog", "invoicesdetlog", LogId)
                        : Classes.Invoices.retreiveInvoice(id, MySQLClass.cmd1);
                    if (invoice == null || invoice.InvoiceId == 0) { invoice = null; return false; }
                    order = Classes.Orders.orderFromInvoice(invoice, true);
                    money = Classes.Money.getMoneyFromInvoiceId(invoice.InvoiceId, MySQLClass.cmd1, "money", "moneydet", 0, true);
                    string[] kinds = { "Buy", "Sell", "Machine", "ReturnBuy", "ReturnSell" };
                    int kind = Array.IndexOf(kinds, invoice.invoiceType);
                    if (kind >= 0) comboBox1.SelectedIndex = kind;
                }
                else
                {
                    order = Classes.Orders.retreiveOrder(id, true, LogId);
                    if (order == null || order.OrderId == 0) { order = null; return false; }
                    order.archived = archived;
                    string type = order.orderType ?? "";
                    comboBox1.SelectedIndex = type.EndsWith("Sell") ? 1 : 0;
                }
                orderId = id;
                orderdets = order.OrderDetailList ?? new List<OrdersDet>();
                string ids = string.Join(",", orderdets.Select(d => "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(d.theItemId ?? "") + "'").Distinct());
                if (ids != "")
                {
                    DicItems = Classes.Items.retreiveInvItemDic(ids, MySQLClass.cmd1);
                    foreach (var item in DicItems) DicItemTypes[item.Key] = item.Value.ItemType;
                }
                return true;
            }
            catch (Exception ex)
            {
                Functions.TextErrorFile(PP, "OrdersByHandExperiment " + id + ": " + ex.Message);
                invoice = null;
                order = null;
                return false;
            }
        }

        /// <summary>Puts the saved document's header on the screen: account, dates, notes, store, project, currency, tax and discount.</summary>
        private void ShowDocument()
        {
            txt_AccountString.Enabled = txt_StoreString.Enabled = txt_ProjectString.Enabled = false;
            acc = Classes.Accounts.staticRetreiveAccount(order.theAccountId) ?? new Classes.Accounts();
            txt_AccountString.Text = acc.AccountString;
            lbl_AccountId.TextChanged -= lbl_accountId_TextChanged;
            lbl_AccountId.Text = order.theAccountId;
            lbl_AccountId.TextChanged += lbl_accountId_TextChanged;
            OldAccString = txt_AccountString.Text;
            OldAccId = lbl_AccountId.Text;
            txt_Date.Value = order.OrderDate.Year < 1900 ? DateTime.Now : order.OrderDate;
            getDate.Value = order.GetDate.Year < 1900 ? DateTime.Now : order.GetDate;
            txt_Note.Text = order.OrderNote;
            txt_NoteInVis.Text = order.NoteInVis;
            txt_ManualId.Text = order.ManualId;
            OrdersDet first = orderdets.FirstOrDefault();
            if (first != null && first.StoreId != 0)
            {
                Stores store = Stores.retreiveStore(first.StoreId, MySQLClass.cmd1);
                txt_StoreString.Text = store?.StoreString ?? "";
                lbl_StoreId.Text = first.StoreId.ToString();
            }
            if (invoice != null)
            {
                if (invoice.theProjectId != 0)
                {
                    txt_ProjectString.Text = Projects.staticRetreiveProject(invoice.theProjectId)?.ProjectString ?? "";
                    lblProject.Text = invoice.theProjectId.ToString();
                }
                if (money != null && money.CurrId != 0)
                {
                    Crr = new Currency();
                    Crr.retreiveCurrency(money.CurrId, null);
                    Crr.CurrVal = money.CurrVal == 0 ? Crr.CurrVal : money.CurrVal;
                }
                int tax = TaxesIds.IndexOf(invoice.TaxId), discount = DiscountsIds.IndexOf(invoice.DiscountId);
                if (tax > 0) cbTaxes.SelectedIndex = tax;
                if (discount > 0)
                {
                    cbox_Discounts.SelectedIndex = discount;
                    txt_DiscountValue.Text = invoice.DiscountValue;
                }
            }
            txt_Curr1.Text = Crr.CurrString;
            lbl_Curr1.Text = Crr.CurrId.ToString();
            txt_Curr2.Text = Crr.CurrVal.ToString(Vars.CurrencyAccuracy);
            txt_AccountString.Enabled = txt_StoreString.Enabled = txt_ProjectString.Enabled = true;
            lblStore_TextChanged(null, null);
        }

        /// <summary>The grid of the lines (useDgv): item, barcode, unit, quantity, price, total and the item's id, as getDataFromDgv reads them.</summary>
        private void SetUpGrid()
        {
            dgv = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, RightToLeft = RightToLeft.Yes,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dgv.Columns.Add("ItemString", Functions.getLangStr("Item"));
            dgv.Columns.Add("Barcode", Functions.getLangStr("Barcode"));
            dgv.Columns.Add(new DataGridViewComboBoxColumn { Name = "Unit", HeaderText = Functions.getLangStr("Unit"), DisplayMember = "ItemUnit", ValueMember = "ItemUnit" });
            dgv.Columns.Add("Quantity", Functions.getLangStr("Quantity"));
            dgv.Columns.Add("Price", Functions.getLangStr("Price"));
            dgv.Columns.Add("Total", Functions.getLangStr("Total"));
            dgv.Columns.Add("ItemId", "ItemId");
            dgv.Columns[6].Visible = false;
            dgv.CellEndEdit += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                DataGridViewRow row = dgv.Rows[e.RowIndex];
                double q, p;
                double.TryParse(Convert.ToString(row.Cells[3].Value), out q);
                double.TryParse(Convert.ToString(row.Cells[4].Value), out p);
                row.Cells[5].Value = Math.Round(q * p, 3);
                updateTotal();
            };
            PAll.Visible = Scroll_U.Visible = Scroll_D.Visible = false;
            PItemsTab.Controls.Add(dgv);
        }

        /// <summary>No message of the application is kept from the screen (the mouse wheel reaches the lines as it is).</summary>
        public bool PreFilterMessage(ref Message m)
        {
            return false;
        }
    }
}
