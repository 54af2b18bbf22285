/*
 * Runs the order and invoice editing screen. The constructor wires the control events and shows a
 * loading panel, and the first paint of PP then loads the rows, the document, the tax and discount
 * lists, the tabs and the header before hiding that panel. Most handlers do nothing while that
 * panel is visible, so values filled in during loading do not start reloads. PerformSave checks
 * the header and rows, then either saves only the production stages or serializes the screen and
 * passes it to the invoice or order save helpers, with auto-save paused meanwhile. Back closes the
 * topmost open panel first and closes the tab only when none is left.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

using SelveLor.Itqan2024.Production;

using Microsoft.Reporting.WinForms;

using SelveLor.Itqan2024.Global24;
using SelveLor.Welcome;
using SelveLor.Itqan2024.Helper24.Helpers;
using SelveLor.Itqan2024.Helper24;
using SelveLor.Style;
using SelveLor.Classes;
using SelveLor.Welcome.Globals;
using SelveLor.Itqan2024.Controls;

using GlobalStatic = SelveLor.Global;
using TempClasses = SelveLor.Classes;
using SelveLor.Itqan2024.Scroller;
using SelveLor.Orders.OrderFunction;
using SelveLor.Orders;

namespace SelveLor.Itqan2024 {
    public partial class Orders24 : Form, IMessageFilter {

        #region Properties

        public bool IsLastPrice { get; set; }

        public Global24.FormType formType;
        public Global24.OpType opType;
        public Global24.ProcessType ProcessType;
        public Classes.Orders order;
        public Classes.Invoices invoice, oldInvoice;
        public Classes.Money money;
        public Classes.Currency Crr = new Classes.Currency();
        public DBHelper24 DB24 = new DBHelper24();
        public VerticalNewScroller ItemVScroll;
        public VerticalScroller CostItemVScroll;
        public SelveLor.Orders.TabControl PTab = new SelveLor.Orders.TabControl();
        public A_Searcher AddByBarCodeSearcher;
        public StartProduction production;
        public InvoiceCloseFun invoiceCloseFun;
        /// <summary>
        /// Timer used by the serializer for periodic backups; Back ends it through
        /// Serializer.EndDBackUpTimer when the tab closes.
        /// </summary>
        public System.Timers.Timer DBackUpTimer;
        public string SerializerFileName = "";
        /// <summary>
        /// isError: a check of the save failed; isWarning: there are changes that are not saved;
        /// StopEditingInProduction: the order is in production, so only its stages are saved.
        /// </summary>
        public bool isError, isWarning, OperationRunning, StopEditingInProduction;
        public double taxValue, discountValue, totalCost;
        /// <summary>
        /// Print list panel, created on the first Print click and created again if it was disposed;
        /// the Back button hides it before doing anything else.
        /// </summary>
        Panel PrintPanel;
        Image_Functions imageController;
        readonly string id;
        readonly bool SelectProduction;
        /// <summary>
        /// True until the first paint of PP, so the data load in PP_Paint runs only once even
        /// though Paint fires many times.
        /// </summary>
        bool FTime = true;

        /// <summary>
        /// Thin wrappers over the User32 calls so PreFilterMessage can find a window under a screen
        /// point and forward a message to it.
        /// </summary>
        private static IntPtr WindowFromPoint(Point pt) => SelveLor.Global.User32.WindowFromPoint(pt);

        private static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp) => SelveLor.Global.User32.SendMessage(hWnd, msg, wp, lp);

        #endregion Properties

        /// <summary>
        /// The 2024 order or invoice screen: an empty one (Add) or the document id (Edit). The
        /// data is read on the first paint, when the panels have their sizes.
        /// </summary>
        public Orders24(string id, Global24.FormType formType, Global24.OpType opType, Global24.ProcessType processType, bool SelectProduction, string extraParameter) {
            InitializeComponent();
            this.id = id;
            // The connection is opened here because lbl_Curr1_TextChanged and the loaders use
            // DB24.cmd24.
            DB24.OpenConnection();
            imageController = new Image_Functions(lvImages, lv_files, btn_AddImage, btnDeleteSelectedImage);
            StyleAndDefault.PaintPanels(this);
            LWait.Text = GlobalStatic.Functions.getLangStr("Loading");
            PLoading.BringToFront();
            PLoading.Visible = true;
            // Guarded by PLoading.Visible so that setting the account during loading does not
            // start a second load; PP_Paint hides PLoading in its finally block, which enables
            // these handlers.
            lbl_AccId.TextChanged += async (s, e) => { if (!PLoading.Visible) await LoadGetData.onlblAccIdChange(this); };
            lbl_StoreId.TextChanged += async (s, e) => { if (!PLoading.Visible) await LoadGetData.onlblStoreIdTextChanged(this); };
            // Not guarded by PLoading, so a barcode item id set during loading is handled at once.
            lblBarCodeItemId.TextChanged += async (s, e) => await BarcodeSearcher.lblBarCodeItemId_TextChanged(this);
            cmb_Status.SelectedValueChanged += async (s, e) => { if (!PLoading.Visible) await OrderStatusHelper.cmb_Status_SelectedValueChanged(this); };
            cmb_OutDate.SelectedValueChanged += async (s, e) => { if (!PLoading.Visible) await OrderOutDateHelper.cmb_OutDate_SelectedValueChanged(this); };
            L_DateStatus.Click += async (s, e) => await OrderOutDateHelper.L_DateStatus_Click(this);
            // A tax or discount chosen brings its value and account, then the totals are worked out again.
            cmb_TaxType.SelectedValueChanged += async (s, e) => { if (cmb_TaxType.SelectedValue is TempClasses.Taxes) await TaxDiscClass.LoadTaxes(this); StyleAndDefault.FooterArrangeSummation(this); UpdateTAmount(); };
            cmb_DiscType.SelectedValueChanged += async (s, e) => { if (cmb_DiscType.SelectedValue is TempClasses.Discounts) await TaxDiscClass.LoadDiscounts(this); StyleAndDefault.FooterArrangeSummation(this); UpdateTAmount(); };
            // P_SubItemsAll_Alm.Tag holds the int index of the row whose sub-items are shown; with
            // no index nothing is switched.
            Pic_Switch.Click += async (s, e) => { if (P_SubItemsAll_Alm.Tag != null) await ItemVScroll.SwitchGUISubItem((int)P_SubItemsAll_Alm.Tag); };
            // The process type passed on is Edit only when Edit was asked for and id is not blank;
            // an Edit request with a blank id opens as Add.
            StyleAndDefault.SetFormType(this, formType, opType, processType == Global24.ProcessType.Edit && !string.IsNullOrWhiteSpace(id) ? Global24.ProcessType.Edit : Global24.ProcessType.Add);
            this.SelectProduction = SelectProduction;
        }

        /// <summary>
        /// On the first paint: the rows, the document (or the order handed over in
        /// GlobalVars._OrderSplited), the searchers, the tabs and the header.
        /// </summary>
        private async void PP_Paint(object sender, PaintEventArgs e) {
            if (!FTime) return;
            FTime = false;
            try {
                // The row scroller is created here and not in the constructor, because it needs
                // the panels laid out at their painted sizes.
                ItemVScroll = new VerticalNewScroller(this, Scroll_U, Scroll_D, "Item", this);
                if (ProcessType == Global24.ProcessType.Edit)
                    await LoadGetData.GetData(this, id);
                else if (GlobalVars._OrderSplited != null)
                    order = GlobalStatic.Functions.CopyObject(GlobalVars._OrderSplited);
                await ItemVScroll.LoadData(order);
                StyleAndDefault.Searchers(this);
                await LoadGetData.LoadOthers(this);
                await TaxDiscClass.LoadTaxesAndDiscDataSource(this);
                // Tax and discount values and the saved document data are read only in Edit mode;
                // Add mode keeps only the data sources.
                if (ProcessType == Global24.ProcessType.Edit) {
                    await TaxDiscClass.LoadTaxesAndDiscountsData(this);
                    await LoadGetData.LoadData(this);
                }
                // production is set during loading only for an order in production, and from then
                // on PerformSave takes the stage-only path when a production panel is visible.
                StopEditingInProduction = production != null;
                StyleAndDefault.AddTabs(this);
                if (SelectProduction && production != null) production.ShowTab(true);
                StyleAndDefault.SetTitle(this);
                StyleAndDefault.ArrangeHeader(this);
                await StyleAndDefault.InvoiceClosedStyle(this);
                await Helper24.Cost.CostFunctions.InitCostScroller(this);
                UpdateTAmount();
            } finally {
                // Runs even if loading threw, so the screen is never left behind the loading panel
                // and auto-save still starts.
                PLoading.Visible = false;
                GlobalVars.InvoiceLoaded = true;
                await Serializer.AutoSaveRunning(this);
            }
        }

        private async void btn_Save_Click(object sender, EventArgs e) {
            await PerformSave();
        }

        /// <summary>
        /// The header must name an account and a store, and the rows must hold an item; a sale
        /// that takes more than the stock is refused unless the user may sell below zero
        /// (privilege NegativeAmount T or F1).
        /// </summary>
        async Task<bool> PreSaveChecking() {
            if (string.IsNullOrWhiteSpace(lbl_AccId.Text)) {
                Messages.ShowError(this, GlobalStatic.Functions.getLangStr("AccountNotFound"));
                return false;
            }
            if (string.IsNullOrWhiteSpace(lbl_StoreId.Text)) {
                Messages.ShowError(this, GlobalStatic.Functions.getLangStr("StoreNotFound"));
                return false;
            }
            // Called before listCtrls is read, so the check sees the rows as getCurrent leaves
            // them.
            await ItemVScroll.getCurrent();
            // Each entry of listCtrls is a dictionary keyed by control name; the item-id label
            // name of the first row control is the key used for every row.
            string key = ItemVScroll.MyControl[0].lbl_ItemId.Name;
            // At least one row must carry a non-blank item id; rows with a missing or null value
            // count as empty.
            if (!ItemVScroll.listCtrls.Any(dic => !string.IsNullOrWhiteSpace(dic[key]?.ToString()))) {
                Messages.ShowError(this, GlobalStatic.Functions.getLangStr("NoItems"));
                return false;
            }
            // The stock check runs first, and its result is ignored when UserNegativeAmount is T
            // or F1.
            if (await Helper.CheckNegativeQuantity(this) && StaticVars.UserNegativeAmount != "T" && StaticVars.UserNegativeAmount != "F1") {
                Messages.ShowError(this, GlobalStatic.Functions.getLangStr("OrderCauseZero"));
                return false;
            }
            return true;
        }

        #region Saving And Deleting

        /// <summary>
        /// Returns false when another operation is running, in display mode, for archived orders,
        /// when pre-save checks fail, or on any exception. The finally block always restarts
        /// auto-save and clears OperationRunning, even after an early return past the busy check.
        /// </summary>
        public async Task<bool> PerformSave() {
            // A busy or display-only screen returns before the try, so the finally block does not
            // clear OperationRunning that the running save still holds.
            if ((OperationRunning) || GlobalStatic.Vars.DisplayApp) return false;
            try {
                isError = false;
                OperationRunning = true;
                // Archived orders are never saved here, but because this return is inside the try,
                // auto-save restarts and the busy flag clears.
                if (formType == Global24.FormType.ArchiveOrder) {
                    return false;
                }
                if (!await PreSaveChecking()) return false;
                #region Only Production
                // Production-only path: while the order is in production and a production panel is
                // open, only the open stage is saved and the document itself is left untouched.
                if ((StopEditingInProduction) && ((P_ProductionAll.Visible) || (P_SubItemsAlmProdAll.Visible))) {
                    // The enum comparison lets any status up to Stage3Closed reach the stage 3
                    // save when its panel is visible; stage 3 is tested first, so the stage 2
                    // branch is used only when stage 3 does not apply. The stage itself is sent
                    // only after its cost has been saved.
                    if (production.production24.ProdStatus <= ProductionInfo24.ProdStage.Stage3Closed && P_Stage3.Visible) {
                        bool CostSaved = await Production.SaveProduction.SaveCostStage3(production);
                        if (CostSaved)
                            await Production.SaveProduction.SaveStage3(production);
                        else Style.BeautifulDialog.ShowError("خطأ في ارسال الانتاج", "أعد المحاولة");
                    } else if (production.production24.ProdStatus <= ProductionInfo24.ProdStage.Stage2Closed && P_Stage2.Visible) {
                        await SaveProduction.SaveStage2(production);
                    }
                    // This path reports success and clears the unsaved-changes warning without
                    // serializing or running the document save.
                    isWarning = false;
                    return true;
                }
                #endregion

                // Tax and discount totals are cleared before the save helpers run.
                taxValue = discountValue = 0.00;
                // Auto-save is stopped before the screen is serialized so the two do not run
                // together; the finally block restarts it on every outcome.
                await Serializer.StopAutoSave(this);
                StaticVars.LogStage(this, "*****************", "**************************************");
                StaticVars.LogStage(this, "Start ", "btn_Save_Click");
                await Serializer.SerializeData(this);

                bool Saved = true;
                if (formType == Global24.FormType.Invoice) {
                    Saved = await Helper24.SaveInvoice.Save(this);
                } else if (formType == Global24.FormType.Order) {
                    // An order screen still in Add mode whose order already has a nonzero OrderId
                    // is refused with a warning, and nothing is saved.
                    if (ProcessType == Global24.ProcessType.Add && order != null && order.OrderId != 0) {
                        Style.BeautifulDialog.Show("خطأ في الحفظ", "أغلق الشاشة وأعد المحاولة مرة أخرى", Style.DialogType.Warning);
                        Saved = false;
                    }
                    if (!Saved) {
                        return false;
                    }

                    // The status privilege check runs only when the status list has entries; with
                    // an empty list Saved stays true.
                    if (cmb_Status.Items.Count > 0) Saved = await OrderStatusHelper.StatusPrivilege(this);
                    if (!Saved) {
                        return false;
                    }

                    // The out date is read into the order before SaveOrder.Save so it is part of
                    // the saved data.
                    await OrderOutDateHelper.GetOutDate(this);

                    Saved = await Helper24.SaveOrder.Save(this);
                    // Shipments are saved only after a successful order save when shipments are
                    // on; & evaluates both bools, which gives the same result here as &&.
                    if (StaticVars.IsShipment & Saved)
                        await SaveShared.SaveShipments(this);
                }

                if (Saved) {
                    StaticVars.LogStage(this, "Start ", "General Func putImagesOnServer");
                    // Images are uploaded only after a successful save, against the invoice or the
                    // order depending on the form type.
                    imageController.putImagesOnServer(formType == Global24.FormType.Invoice, invoice, order);
                    StaticVars.LogStage(this, "End ", "General Func putImagesOnServer");
                    await SaveShared.CheckItemDateQuantities(this);
                    StaticVars.LogStage(this, "Start ", "General Func");
                    // After a successful first save the screen switches to Edit mode, so the next
                    // save updates the same document.
                    StyleAndDefault.SetFormType(this, formType, opType, Global24.ProcessType.Edit, true);
                    StyleAndDefault.SetTitle(this);
                    StyleAndDefault.ArrangeHeader(this);
                    StaticVars.LogStage(this, "End ", "General Func");
                    // The rows are refreshed from order.OrderDetailList so they reflect the saved
                    // detail lines, and then the screen is serialized again with false.
                    await DataItemControl.SetOrdersDets(ItemVScroll, order.OrderDetailList);
                    await Serializer.SerializeData(this, false);
                    Messages.Show(this, "تم الحفظ بنجاح");
                }
                StaticVars.LogStage(this, "End ", "btn_Save_Click");
                StaticVars.LogStage(this, "*****************", "**************************************");
                isWarning = false;
                // Returns whether the invoice or order save succeeded.
                return Saved;
            } catch {
            } finally {
                await Serializer.AutoSaveRunning(this);
                OperationRunning = false;
            }
            // Reached only when the catch block swallowed an exception.
            return false;
        }
        private async void btn_Print_Click(object sender, EventArgs e) {
            try {
                // The panel is built once and reused; a disposed panel is replaced on the next
                // click.
                if (PrintPanel == null || PrintPanel.IsDisposed)
                    PrintPanel = new ListToPrint(this).P_Print;
                // A second click while the panel is shown only hides it.
                if (PrintPanel.Visible) {
                    PrintPanel.Visible = false;
                    return;
                }
                // Centres the panel over the button, 5 pixels above it; for example, a button at
                // Left 400 and Width 100 with a panel Width of 300 gives Left 400 - (300 - 100) /
                // 2 = 300.
                PrintPanel.Left = btn_Print.Left - (PrintPanel.Width - btn_Print.Width) / 2;
                PrintPanel.Top = btn_Print.Top - PrintPanel.Height - 5;
                PrintPanel.Visible = true;
                if (!PP.Controls.Contains(PrintPanel)) PP.Controls.Add(PrintPanel);
                PrintPanel.BringToFront();
            } catch {
            } finally {
            }
        }
        /// <summary>
        /// Each press closes only the topmost layer, in this order: print panel, report, Alm
        /// sub-items, sub-items, the two production sub-item panels, then a return to the items
        /// tab; the tab itself closes only when the items panel is already showing.
        /// </summary>
        public async void btn_Back_Click(object sender, EventArgs e) {
            if (PrintPanel != null && PrintPanel.Visible) {
                PrintPanel.Visible = false;
                return;
            }
            if (report.Visible) {
                report.Visible = false;
                LLL.Visible = true;
                return;
            }
            if (P_SubItemsAll_Alm.Visible) {
                // The Tag is the int index of the row being edited; without it the panel cannot be
                // closed yet, and the user is asked to retry.
                if (P_SubItemsAll_Alm.Tag == null) {
                    Global24.Messages.Show(this, "Retry Later", true);
                    return;
                }

                await ItemVScroll.GetAlmControlsData((int)P_SubItemsAll_Alm.Tag, true);
                return;
            }
            if (P_SubItemsAll.Visible) {
                if (P_SubItemsAll.Tag == null) {
                    Global24.Messages.Show(this, "Retry Later", true);
                    return;
                }
                await ItemVScroll.GetControlsData((int)P_SubItemsAll.Tag, true);
                return;
            }
            if (P_SubItemsAlmProdAll.Visible) {
                // Resets the opened stage 2 index to -1 so no production row is marked open after
                // the panel hides.
                production.LeftStage2OpenedIdx = -1;
                P_SubItemsAlmProdAll.Visible = false;
                return;
            }
            if (P_SubItemsProAll.Visible) {
                production.LeftStage2OpenedIdx = -1;
                P_SubItemsProAll.Visible = false;
                return;
            }
            if (!PAll.Visible) { PTab.SelectTab("الاصناف"); return; }
            // isWarning is passed so closing the tab can warn about unsaved changes; the backup
            // timer is ended in the callback.
            StartForm.myHome.TabClose(isWarning, async (s, ee) => {
                await Serializer.EndDBackUpTimer(this);
            });
        }

        #endregion Saving And Deleting

        public bool PreFilterMessage(ref Message m) {
            if (m.Msg == 0x20A) {
                // WM_MOUSEWHEEL, find the control at screen position m.LParam
                Point pos = new Point(unchecked((short)(m.LParam.ToInt64() & 0xffff)), unchecked((short)((m.LParam.ToInt64() >> 16) & 0xffff)));
                IntPtr hWnd = WindowFromPoint(pos);
                // The message is forwarded only when the window under the cursor is a different
                // WinForms control of this process, and returning true stops the original target
                // from also scrolling.
                if (hWnd != IntPtr.Zero && hWnd != m.HWnd && Control.FromHandle(hWnd) != null) {
                    SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }

        #region TEMP

        private void Pic_DispImg_Click(object sender, EventArgs e) {
            // Clicking the full image preview collapses it to zero size and hides it.
            Pic_DispImg.Size = new Size(0, 0);
            Pic_DispImg.Visible = false;
        }

        private void lbl_Curr1_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrWhiteSpace(lbl_Curr1.Text)) return;

            // The label must hold a whole number, because long.Parse throws on any other text; the
            // currency is read through the command of the connection opened in the constructor.
            Crr.retreiveCurrency(long.Parse(lbl_Curr1.Text), DB24.cmd24);
        }

        private void txt_Curr2_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrWhiteSpace(txt_Curr2.Text)) return;

            // Text that is not a number leaves CurrVal at its last value.
            if (double.TryParse(txt_Curr2.Text, out double currVal))
                Crr.CurrVal = currVal;
        }


        private void PImages_Paint(object sender, PaintEventArgs e) {
        }

        #endregion TEMP

        #region Update Header of Total Amounts

        /// <summary>
        /// async void, so callers do not wait for it; the row total is written to txt_TAmount and
        /// copied to txt_TTaxDisc as the base that CalculateTaxDiscount then adjusts.
        /// </summary>
        public async void UpdateTAmount(object sender = null, EventArgs e = null) {
            txt_TAmount.Text = (await ItemVScroll.getTotal()).ToString();
            txt_TTaxDisc.Text = txt_TAmount.Text;
            await TaxDiscClass.CalculateTaxDiscount(this);
        }

        private async void btn_CLose_Click(object sender, EventArgs e) {
            if (!StaticVars.EnableInvoiceClosing || GlobalStatic.Vars.DisplayApp) return;
            // Save and Close stay disabled while closing runs and are enabled again only when
            // closing fails, so a closed invoice keeps them off.
            btn_Save.Enable = btn_CLose.Enable = false;
            // The closing helper is created on the first click and reused after that.
            if (invoiceCloseFun == null)
                invoiceCloseFun = new Itqan2024.Helper24.Helpers.InvoiceCloseFun(this);
            bool done = await invoiceCloseFun.CloseInvoice();
            if (!done) {
                btn_Save.Enable = btn_CLose.Enable = true;
            }
        }

        #endregion Update Header of Total Amounts

        private async void btn_ConvertOrder_Click(object sender, EventArgs e) {
            if (GlobalStatic.Vars.DisplayApp) {
                return;
            }
            // The button is disabled while the conversion or return from archive runs, which
            // blocks a second click from starting it again.
            btn_ConvertOrder.Enable = false;
            // Archived orders are returned from the archive; every other form type is converted.
            if (formType == Global24.FormType.ArchiveOrder)
                await Helper.ReturnfromArchiveOrder(this);
            else await Helper.ConvertOrder(this);
            btn_ConvertOrder.Enable = true;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
