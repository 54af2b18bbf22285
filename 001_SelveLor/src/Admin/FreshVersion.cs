/*
 * Windows Forms screen that resets data for a new start, with two separate actions. The save
 * button deletes invoices and vouchers, items with their unit equivalents and prices, and the
 * accounts under parents 6, 7 and 8, depending on which boxes are ticked. The check-box handlers
 * keep the invoice box ticked whenever items or accounts are ticked. The second button posts
 * offsetting invoices so each store's item quantities before a chosen date come to zero. It builds
 * every invoice in memory first and inserts them only after all stores are grouped, so a grouping
 * failure posts nothing.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using System;
using System.Collections.Generic;
using System.Drawing;
using Color = System.Drawing.Color;
using Size = System.Drawing.Size;
using System.Windows.Forms;
using static SelveLor.Global.Functions;

namespace SelveLor.Admin
{
    public partial class FreshVersion : Form
    {
        /// <summary>
        /// Outer panel docked to fill the form; its Resize event restyles the header label, and the
        /// constructor gives it background style 0 while panel1 gets style 1.
        /// </summary>
        public Panel PP;
        public FreshVersion()
        {
            // The controls must exist before ControlsStyle touches PP and panel1, so
            // InitializeComponent runs first.
            InitializeComponent();
            ControlsStyle.PanelBackground(PP, 0, 4);
            ControlsStyle.PanelBackground(panel1, 1, 4);
        }




        /// <summary>
        /// Closes the current tab through the home form held by StartForm instead of closing this
        /// form directly.
        /// </summary>
        private void btn_Back_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabClose();
        }

        /// <summary>
        /// Restyles LLL against panel1 only when PP has a non-zero size and is visible, so resizes
        /// raised while the panel is hidden or collapsed are ignored.
        /// </summary>
        private void PP_Resize(object sender, EventArgs e)
        {
            if (PP.Width > 0 && PP.Height > 0 && PP.Visible)
            {
                ControlsStyle.HeaderLabelStyle(LLL, panel1);

            }

        }

        /// <summary>
        /// Runs the chosen deletions in a fixed order: invoices and vouchers, then items, then
        /// accounts. Nothing runs unless the user confirms and at least one box is ticked. Each
        /// finished step fills its status label, so after an exception the filled labels show which
        /// steps completed.
        /// </summary>
        private async void btn_Save_Click(object sender, EventArgs e)
        {
            try
            {

                if (BeautifulDialog.Show("تأكيد", "هل أنت متأكد من حذف البيانات؟", DialogType.Warning) != true)
                    return;

                if (chk_Accounts.Checked == false && chk_Items.Checked == false && chk_InvoiceMoney.Checked == false)
                {

                    BeautifulDialog.ShowError("خطأ", "الرجاء اختيار حالة واحدة على الأقل");
                    return;
                }
                // The home form's date-time timer is stopped for the whole run. The finally block
                // re-enables it, and since finally also runs after the two early returns above,
                // the timer ends enabled on every path.
                Welcome.StartForm.myHome.DateTimeTimer.Stop();
                Welcome.StartForm.myHome.DateTimeTimer.Enabled = false;

                // Labels are cleared first so this run shows only the steps it completed.
                L_InvMoneyStatus.Text = ("");
                L_ItemStatus.Text = ("");
                L_AccStatus.Text = ("");

                if (chk_InvoiceMoney.Checked == true)
                {
                    // delete invoices
                    Functions.DeleteSamerData();
                    L_InvMoneyStatus.Text = ("تم حذف الفواتير والسندات");
                }
                if (chk_Items.Checked == true)
                {
                    // Delete Items And Prices
                    await Classes.Items.DeleteAllAsync(!chk_CcontDel.Checked);
                    // Unit equivalents and prices are cleared after the items. The flag passed to
                    // DeleteAllAsync above is the inverse of chk_CcontDel, so ticking that box
                    // passes false.
                    ItemUnitEquivalent.DeleteAll();
                    ItemsPrices.DeleteAll();
                    L_ItemStatus.Text = ("تم حذف الأصناف");
                }
                if (chk_Accounts.Checked == true)
                {
                    //delete all accounts under these parents
                    await Classes.Accounts.PermenantdeleteAllChildsAsync("6");
                    // Each parent id is awaited in turn, so 7 starts only after 6 has finished.
                    await Classes.Accounts.PermenantdeleteAllChildsAsync("7");
                    await Classes.Accounts.PermenantdeleteAllChildsAsync("8");
                    L_AccStatus.Text = ("تم حذف الحسابات");
                }


                BeautifulDialog.Show("رسالة", "تم حذف البيانات بنجاح", DialogType.Success);

            }
            catch (Exception ex)
            {
                // The raw exception text is shown first, then a generic retry message; steps that
                // finished before the failure stay done.
                MessageBox.Show(ex.Message);
                BeautifulDialog.ShowError("خطأ", "أعد المحاولة");
            }
            finally
            {
                Welcome.StartForm.myHome.DateTimeTimer.Enabled = true;
            }
        }


        /// <summary>
        /// Shared by chk_Items and chk_Accounts, as wired in InitializeComponent. Ticking either
        /// one forces chk_InvoiceMoney on. chk_CcontDel is visible only while chk_Items is ticked.
        /// Unticking items or accounts leaves the invoice box as it is.
        /// </summary>
        private void chk_Items_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_Items.Checked || chk_Accounts.Checked)
            {
                chk_InvoiceMoney.Checked = true;
            }
            chk_CcontDel.Visible = chk_Items.Checked;
        }

        private void chk_InvoiceMoney_CheckedChanged(object sender, EventArgs e)
        {
            // Guard against re-entry: setting Checked below raises this event again, and the
            // cleared Enabled flag makes that nested call return at once.
            if (!chk_InvoiceMoney.Enabled)
            {
                return;
            }
            // While items or accounts are ticked, an attempt to untick invoices is turned back
            // into a tick, so those deletions can't be chosen without the invoice deletion.
            if (chk_Items.Checked || chk_Accounts.Checked)
            {
                chk_InvoiceMoney.Enabled = false;
                chk_InvoiceMoney.Checked = true;
                chk_InvoiceMoney.Enabled = true;
            }
        }

        /// <summary>
        /// Builds invoices whose rows offset each store's item balances before a chosen date, then
        /// posts them against the user's default capital account. It requires a logged-in user, a
        /// capital account that is neither blank nor "0", a confirmation and a date. If any is
        /// missing it returns before reading any balances.
        /// </summary>
        private async void btn_ZeroQntBefore_Click(object sender, EventArgs e)
        {

            try
            {
                if (Global.UserParameter.CurrentUser == null)
                {
                    BeautifulDialog.ShowError("تحذير", "الرجاء تسجيل الدخول");
                    return;
                }
                string CapitalAccId = Global.UserParameter.CurrentUser.DefCapitalAcc;
                if (CapitalAccId == "0" || string.IsNullOrWhiteSpace(CapitalAccId))
                {
                    BeautifulDialog.ShowError("تحذير", "يجب تحديد حساب رأس المال في بيانات المستخدم");
                    return;
                }

                if (BeautifulDialog.Show("تحذير", "سيتم مطابقة الكميات وإنشاء فواتير إضافية", DialogType.Warning) != true)
                    return;
                // A null result means the date panel gave no date, and the operation stops.
                DateTime? beforedate = ScreenMessages.GetPanelDate1("حدد التاريخ الذي سيتم تصفير الكميات قبل هذا التاريخ");
                if (beforedate == null)
                    return;
                // Unit lookup is enabled only when the option is exactly "Y".
                bool EnableItemUnitEquivalent = Classes.Database.SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y");
                string lastalParent = "";
                // CountDet is the row limit per invoice; a non-numeric option value makes
                // int.Parse throw, which the outer catch reports.
                int CountDet = int.Parse(Classes.Database.SystemOptions.GetVal("Import-Invoice-Det-Count"));

                // Rows whose third value equals IsThereShose get the header-row handling below.
                // ShoesRows numbers the '|' key rows inside the current invoice and restarts at 1
                // with each new invoice.
                int IsThereShose = 111;
                int ShoesRows = 1;
                bool IsSameStore = false;
                // Positive balances are grouped into ListBuyInvoices and negative ones into
                // ListSellInvoices; both lists span all stores and are inserted only after the
                // store loop.
                List<Stores> ListStores = Stores.AllStores();
                List<Invoices> ListSellInvoices = new List<Invoices>();
                List<Invoices> ListBuyInvoices = new List<Invoices>();

                foreach (Stores CStore in ListStores)
                {
                    // In each entry, Value[0] is used as the quantity, Value[1] as the fallback
                    // price and Value[2] as a marker compared with IsThereShose and 999.
                    var itemdic = await Classes.Items.GetGroupedItemsQuantity(CStore.StoreId.ToString(), "", beforedate.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat), true);
                    try
                    {
                        foreach (var keyval in itemdic)
                        {

                            // Zero balances need no offset and are skipped.
                            if (keyval.Value[0] == 0)
                                continue;
                            List<Invoices> ListInvoices;
                            if (keyval.Value[0] > 0)
                            {
                                ListInvoices = ListBuyInvoices;
                            }
                            else
                            {
                                ListInvoices = ListSellInvoices;
                            }
                            // Grouping is only continued when the last invoice's first row has the
                            // same store and its type matches the sign of this balance. An invoice with no
                            // rows always starts a new one.
                            if ((ListInvoices.Count > 0) && (ListInvoices[ListInvoices.Count - 1].InvoiceDetailList.Count > 0))
                            {
                                if ((((ListInvoices[ListInvoices.Count - 1].InvoiceDetailList[0].StoreId == CStore.StoreId)) 
                                    && ((ListInvoices[ListInvoices.Count - 1].invoiceType == "Buy" && keyval.Value[0] > 0) ||
                                    (ListInvoices[ListInvoices.Count - 1].invoiceType == "Sell" && keyval.Value[0] < 0))))
                                {
                                    IsSameStore = true;
                                }
                                else
                                {
                                    IsSameStore = false;
                                }

                            }
                            else
                            {
                                IsSameStore = false;
                            }


                            // A new invoice starts when the list is empty, when the last invoice
                            // already holds CountDet or more rows, or when its first row is for
                            // another store or its type has the other sign. Header rows added below count
                            // toward CountDet too.
                            if ((!(ListInvoices.Count > 0 && ListInvoices[ListInvoices.Count - 1].InvoiceDetailList.Count < CountDet) || !IsSameStore))
                            {
                                //create armotyation invoice and add item
                                lastalParent = "";
                                ShoesRows = 1;
                                Invoices invoice = new Invoices();

                                invoice.theAccountId = CapitalAccId;
                                invoice.InvoiceNote = "";
                                invoice.ManualId = "";
                                invoice.DiscountValue = "0";

                                // Offsetting invoices are dated the day before the chosen date,
                                // for both the get date and the invoice date.
                                invoice.GetDate = (beforedate.Value.AddDays(-1));
                                invoice.InvoiceDate = (beforedate.Value.AddDays(-1));


                                // The type follows the sign of the first balance put into the
                                // invoice; it is flipped before insertion.
                                invoice.invoiceType = keyval.Value[0] > 0 ? "Buy" : "Sell";
                                invoice.theProjectId = 1;

                                ListInvoices.Add(invoice);
                            }

                            InvoicesDet invoicedet = new InvoicesDet();
                            invoicedet.Quantity = keyval.Value[0];
                            invoicedet.Status = "B";
                            invoicedet.StoreId = (int)CStore.StoreId;
                            invoicedet.Used = 0;
                            // A key such as "A|42|x" gives item "A", size "42" and a colour built
                            // from a localized prefix, SEP and "x". A key with fewer than three
                            // parts throws here, and the inner catch then stops the whole
                            // operation.
                            if (keyval.Key.Contains("|"))
                            {
                                string[] split = keyval.Key.Split('|');
                                invoicedet.Col1 = 1;
                                invoicedet.Col4 = ShoesRows++;
                                invoicedet.theItemId = split[0];
                                invoicedet.Size = split[1];
                                invoicedet.Color = Functions.getLangStr("Walnut","جوز") + Welcome.Globals.GlobalVars.SEP.ToString() + split[2];
                            }
                            else
                            {
                                invoicedet.theItemId = keyval.Key;
                            }

                            // Unless STN is set, the item's stored price is used when it is
                            // positive; otherwise the dictionary price is used. Example: stored
                            // price 0 and Value[1] 7.5 give a row price of 7.5.
                            if (!Classes.Database.GlobalVars.STN)
                            {
                                double price = Classes.Items.GetPriceOfItem(invoicedet.theItemId);
                                if (price <= 0)
                                    invoicedet.Price = keyval.Value[1];
                                else
                                    invoicedet.Price = price;
                            }
                            else
                            {
                                invoicedet.Price = keyval.Value[1];
                            }
                            if (EnableItemUnitEquivalent)
                            {
                                try
                                {
                                    // A failed parse leaves defunit at 0, and an exception leaves
                                    // UnitId unchanged; either way the row is still added.
                                    int.TryParse(Classes.ItemUnitEquivalent.ItemUnitEquivId(invoicedet.theItemId, "1", null), out int defunit);
                                    invoicedet.UnitId = defunit;
                                }
                                catch
                                {

                                }
                            }

                            ListInvoices[ListInvoices.Count - 1].InvoiceDetailList.Add(invoicedet);

                            // The total adds the absolute row value: a balance of -3 at price 4
                            // adds 12, the same as +3 would.
                            ListInvoices[ListInvoices.Count - 1].totValue += Math.Abs(keyval.Value[0] * invoicedet.Price);
                            // For IsThereShose rows, Col1 is replaced by the item's prop2 value. A
                            // header row for the item's parent is added once per consecutive run
                            // of keys that start with that parent.
                            if (keyval.Value[2] == IsThereShose)
                            {
                                //handle sheosz
                                invoicedet.Col1 = double.Parse(GetVal("prop2","items","itemid",invoicedet.theItemId));
                                if (string.IsNullOrWhiteSpace(lastalParent) || !keyval.Key.StartsWith(lastalParent))
                                {
                                    lastalParent = Classes.Items.retreiveItemParent(keyval.Key);
                                    Invoices inv = ListInvoices[ListInvoices.Count - 1];
                                    InvoicesDet idetal = new InvoicesDet();
                                    idetal.StoreId = (int)CStore.StoreId;
                                    idetal.theItemId = lastalParent;
                                    idetal.Col5 = "**";
                                    bool added = false;

                                    // Scanning back from the end, the header goes right after the
                                    // last row whose item id doesn't start with the parent, which
                                    // places it just before the trailing run of that parent's
                                    // rows. Example: rows [X, P1] with parent P become [X, P, P1];
                                    // if every row starts with P, it goes to index 0.
                                    for (int i = inv.InvoiceDetailList.Count - 1; i >= 0; i--)
                                    {
                                        if (!inv.InvoiceDetailList[i].theItemId.StartsWith(lastalParent))
                                        {
                                            inv.InvoiceDetailList.Insert(i + 1, idetal);
                                            added = true;
                                            break;
                                        }
                                    }
                                    if (!added)
                                    {
                                        inv.InvoiceDetailList.Insert(0, idetal);
                                    }

                                }
                            }
                            else if (keyval.Value[2] == 999)
                            {
                                // A 999 row marks itself with "**" and becomes the parent that
                                // later keys are compared with; any other marker clears the
                                // parent.
                                lastalParent = keyval.Key;
                                invoicedet.Col5 = "**";
                            }
                            else
                            {
                                lastalParent = "";
                            }

                        }
                    }

                    catch
                    {
                        // An error while grouping any store shows a message and returns. Insertion
                        // only happens after the store loop, so nothing from any store is posted.
                        MessageBox.Show("هناك مشكلة في تجميع الأصناف");
                        return;
                    }

                }

                // Sell invoices are appended after the buy invoices so one loop posts them all.
                ListBuyInvoices.AddRange(ListSellInvoices); //concat all in one invoices
                string MinusItems = "";
                // Each non-empty invoice has its type flipped and every row's quantity negated
                // before InsertInvoice: a +5 balance grouped under Buy is posted as Sell with
                // quantity -5.
                foreach (Invoices invoice in ListBuyInvoices)
                {
                    if (invoice.InvoiceDetailList.Count > 0)
                    {
                        if (invoice.invoiceType == "Buy")
                        {
                            invoice.invoiceType = "Sell";
                        }
                        else
                        {
                            invoice.invoiceType = "Buy";
                        }

                        foreach (InvoicesDet detInv in invoice.InvoiceDetailList)
                        {
                            // Rows with a negative price are posted at price 0. Their value is
                            // taken back out of the total, cancelling what grouping added, and the
                            // item is listed for the report.
                            if (detInv.Price < 0)
                            {
                                invoice.totValue -= Math.Abs(detInv.Price * detInv.Quantity);
                                detInv.Price = 0;
                                MinusItems += Classes.Items.retreiveItemString(detInv.theItemId) + Environment.NewLine 
                                    + detInv.theItemId + Environment.NewLine + "***************************************" + Environment.NewLine;
                            }
                            detInv.Quantity = -detInv.Quantity;
                        }

                        invoice.InsertInvoice(FormType._ADD, "", null, 0, 0, "0", "0", 1, 1, 0, 1, null, false, true, "", 0, null, "");
                    }
                }
                // When any prices were zeroed, the list is written to Item-Price-Zero.txt and a
                // warning replaces the success message.
                if (!string.IsNullOrWhiteSpace(MinusItems))
                {
                    TextErrorFile( null,MinusItems, "Item-Price-Zero.txt");
                    BeautifulDialog.ShowError("تحذير", "أصناف صفرية");
                }
                else
                    BeautifulDialog.Show("رسالة", "تمت العملية بنجاح", DialogType.Success);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                BeautifulDialog.ShowError("خطأ", "أعد المحاولة");
            }
        }
    }

    partial class FreshVersion
    {
        /// <summary>
        /// Container for designer-created components; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            PP = new Panel();
            LLL = new Label();
            panel1 = new Panel();
            chk_CcontDel = new CheckBox();
            L_AccStatus = new Label();
            L_ItemStatus = new Label();
            L_InvMoneyStatus = new Label();
            chk_Accounts = new CheckBox();
            chk_Items = new CheckBox();
            chk_InvoiceMoney = new CheckBox();
            btn_ZeroQntBefore = new Button();
            btn_Save = new Style.CustomButton();
            btn_Back = new Style.CustomButton();
            PP.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // PP
            // 
            PP.BackColor = Color.White;
            PP.Controls.Add(btn_Save);
            PP.Controls.Add(btn_Back);
            PP.Controls.Add(LLL);
            PP.Controls.Add(panel1);
            PP.Dock = DockStyle.Fill;
            PP.Location = new Point(0, 0);
            PP.Margin = new Padding(4);
            PP.Name = "PP";
            PP.RightToLeft = RightToLeft.Yes;
            PP.Size = new Size(1187, 698);
            PP.TabIndex = 1;
            PP.Resize += PP_Resize;
            // 
            // LLL
            // 
            LLL.Anchor = AnchorStyles.Top;
            LLL.BackColor = Color.Transparent;
            LLL.Location = new Point(460, 10);
            LLL.Margin = new Padding(4, 0, 4, 0);
            LLL.Name = "LLL";
            LLL.Size = new Size(267, 25);
            LLL.TabIndex = 63;
            LLL.Text = "اعداد نسخة جديدة";
            LLL.TextAlign = ContentAlignment.BottomCenter;
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.Controls.Add(btn_ZeroQntBefore);
            panel1.Controls.Add(chk_CcontDel);
            panel1.Controls.Add(L_AccStatus);
            panel1.Controls.Add(L_ItemStatus);
            panel1.Controls.Add(L_InvMoneyStatus);
            panel1.Controls.Add(chk_Accounts);
            panel1.Controls.Add(chk_Items);
            panel1.Controls.Add(chk_InvoiceMoney);
            panel1.Location = new Point(27, 25);
            panel1.Margin = new Padding(4);
            panel1.Name = "panel1";
            panel1.Size = new Size(1133, 551);
            panel1.TabIndex = 0;
            // 
            // chk_CcontDel
            // 
            chk_CcontDel.Anchor = AnchorStyles.None;
            chk_CcontDel.Cursor = Cursors.Hand;
            chk_CcontDel.Location = new Point(791, 199);
            chk_CcontDel.Margin = new Padding(4);
            chk_CcontDel.Name = "chk_CcontDel";
            chk_CcontDel.RightToLeft = RightToLeft.Yes;
            chk_CcontDel.Size = new Size(279, 38);
            chk_CcontDel.TabIndex = 6;
            chk_CcontDel.Text = "حذف الفئات";
            chk_CcontDel.UseVisualStyleBackColor = true;
            // 
            // L_AccStatus
            // 
            L_AccStatus.Anchor = AnchorStyles.None;
            L_AccStatus.Location = new Point(361, 262);
            L_AccStatus.Margin = new Padding(4, 0, 4, 0);
            L_AccStatus.Name = "L_AccStatus";
            L_AccStatus.RightToLeft = RightToLeft.Yes;
            L_AccStatus.Size = new Size(375, 38);
            L_AccStatus.TabIndex = 5;
            L_AccStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // L_ItemStatus
            // 
            L_ItemStatus.Anchor = AnchorStyles.None;
            L_ItemStatus.Location = new Point(361, 153);
            L_ItemStatus.Margin = new Padding(4, 0, 4, 0);
            L_ItemStatus.Name = "L_ItemStatus";
            L_ItemStatus.RightToLeft = RightToLeft.Yes;
            L_ItemStatus.Size = new Size(375, 38);
            L_ItemStatus.TabIndex = 4;
            L_ItemStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // L_InvMoneyStatus
            // 
            L_InvMoneyStatus.Anchor = AnchorStyles.None;
            L_InvMoneyStatus.Location = new Point(361, 43);
            L_InvMoneyStatus.Margin = new Padding(4, 0, 4, 0);
            L_InvMoneyStatus.Name = "L_InvMoneyStatus";
            L_InvMoneyStatus.RightToLeft = RightToLeft.Yes;
            L_InvMoneyStatus.Size = new Size(375, 38);
            L_InvMoneyStatus.TabIndex = 3;
            L_InvMoneyStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chk_Accounts
            // 
            chk_Accounts.Anchor = AnchorStyles.None;
            chk_Accounts.Cursor = Cursors.Hand;
            chk_Accounts.Location = new Point(791, 297);
            chk_Accounts.Margin = new Padding(4);
            chk_Accounts.Name = "chk_Accounts";
            chk_Accounts.RightToLeft = RightToLeft.Yes;
            chk_Accounts.Size = new Size(279, 38);
            chk_Accounts.TabIndex = 2;
            chk_Accounts.Text = "اعادة ضبط الحسابات";
            chk_Accounts.UseVisualStyleBackColor = true;
            chk_Accounts.CheckedChanged += chk_Items_CheckedChanged;
            // 
            // chk_Items
            // 
            chk_Items.Anchor = AnchorStyles.None;
            chk_Items.Cursor = Cursors.Hand;
            chk_Items.Location = new Point(791, 153);
            chk_Items.Margin = new Padding(4);
            chk_Items.Name = "chk_Items";
            chk_Items.RightToLeft = RightToLeft.Yes;
            chk_Items.Size = new Size(279, 38);
            chk_Items.TabIndex = 1;
            chk_Items.Text = "اعادة ضبط الأصناف";
            chk_Items.UseVisualStyleBackColor = true;
            chk_Items.CheckedChanged += chk_Items_CheckedChanged;
            // 
            // chk_InvoiceMoney
            // 
            chk_InvoiceMoney.Anchor = AnchorStyles.None;
            chk_InvoiceMoney.Cursor = Cursors.Hand;
            chk_InvoiceMoney.Location = new Point(791, 43);
            chk_InvoiceMoney.Margin = new Padding(4);
            chk_InvoiceMoney.Name = "chk_InvoiceMoney";
            chk_InvoiceMoney.RightToLeft = RightToLeft.Yes;
            chk_InvoiceMoney.Size = new Size(279, 38);
            chk_InvoiceMoney.TabIndex = 0;
            chk_InvoiceMoney.Text = "اعادة ضبط الفواتير والسندات";
            chk_InvoiceMoney.UseVisualStyleBackColor = true;
            chk_InvoiceMoney.CheckedChanged += chk_InvoiceMoney_CheckedChanged;
            // 
            // btn_ZeroQntBefore
            // 
            btn_ZeroQntBefore.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_ZeroQntBefore.Cursor = Cursors.Hand;
            btn_ZeroQntBefore.FlatAppearance.BorderSize = 2;
            btn_ZeroQntBefore.FlatStyle = FlatStyle.Flat;
            btn_ZeroQntBefore.Location = new Point(4, 490);
            btn_ZeroQntBefore.Margin = new Padding(4);
            btn_ZeroQntBefore.Name = "btn_ZeroQntBefore";
            btn_ZeroQntBefore.Size = new Size(265, 57);
            btn_ZeroQntBefore.TabIndex = 7;
            btn_ZeroQntBefore.Text = "تصفير الفواتير قبل تاريخ معين";
            btn_ZeroQntBefore.UseVisualStyleBackColor = true;
            btn_ZeroQntBefore.Click += btn_ZeroQntBefore_Click;
            // 
            // btn_Save
            // 
            btn_Save.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_Save.BackColor = Color.FromArgb(0, 0, 0);
            btn_Save.color = Style.CustomButton.colorType.BBlue;
            btn_Save.Enable = true;
            btn_Save.Icon = Properties.Resources.FunSave;
            btn_Save.labelText = "حفظ";
            btn_Save.Location = new Point(1080, 601);
            btn_Save.Margin = new Padding(4);
            btn_Save.Name = "btn_Save";
            btn_Save.Size = new Size(80, 74);
            btn_Save.TabIndex = 67;
            btn_Save.Click += btn_Save_Click;
            // 
            // btn_Back
            // 
            btn_Back.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_Back.BackColor = Color.FromArgb(0, 0, 0);
            btn_Back.color = Style.CustomButton.colorType.BBlue;
            btn_Back.Enable = true;
            btn_Back.Icon = Properties.Resources.FunBack;
            btn_Back.labelText = "رجوع";
            btn_Back.Location = new Point(973, 601);
            btn_Back.Margin = new Padding(4);
            btn_Back.Name = "btn_Back";
            btn_Back.Size = new Size(80, 74);
            btn_Back.TabIndex = 66;
            btn_Back.Click += btn_Back_Click;
            // 
            // FreshVersion
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1187, 698);
            Controls.Add(PP);
            Margin = new Padding(4);
            Name = "FreshVersion";
            Text = "FreshVersion";
            PP.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }



        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label LLL;
        private Style.CustomButton btn_Back;
        private System.Windows.Forms.CheckBox chk_InvoiceMoney;
        private System.Windows.Forms.CheckBox chk_Accounts;
        private System.Windows.Forms.CheckBox chk_Items;
        private Style.CustomButton btn_Save;
        private System.Windows.Forms.Label L_InvMoneyStatus;
        private System.Windows.Forms.Label L_AccStatus;
        private System.Windows.Forms.Label L_ItemStatus;
        /// <summary>
        /// Visible only while chk_Items is ticked; its state is passed inverted to
        /// Items.DeleteAllAsync.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_CcontDel;
        private Button btn_ZeroQntBefore;
    }
}
