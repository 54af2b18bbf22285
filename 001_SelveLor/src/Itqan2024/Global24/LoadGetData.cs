/*
 * Fills the header controls of an Orders24 form from its loaded order, invoice and money records
 * and from user, account and store defaults. GetData must run first: it loads the records by form
 * type. LoadData then writes the account, currency, dates and notes. LoadOthers and LoadDefaults
 * fill the income and cost accounts, the store, shipment and status. Setting an account id runs
 * onlblAccIdChange, which reloads the shared StaticVars.Acc, picks the project and, when adding,
 * the currency and store through FillStore, which reads StaticVars.Acc. Most text boxes are
 * disabled while their text is set, and each chosen id is also written to a paired label that
 * later steps read back.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Itqan2024.Helper24.Helpers;
using SelveLor.Itqan2024.Production;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelveLor.Global;
using Style = SelveLor.Style.ControlsStyle;

namespace SelveLor.Itqan2024.Global24
{
    public class LoadGetData
    {
        /// <summary>
        /// Needs form.order already set by GetData, since the account id is read from it before any
        /// null check. Currency comes from the money record for invoices that have one, otherwise
        /// from the order.
        /// </summary>
        public static async Task LoadData(Orders24 form)
        {
            form.txt_AccountString.Enabled = false;
            form.txt_AccountString.Text = Classes.Accounts.RetreiveAccountString(form.order.theAccountId, form.DB24.cmd24);
            form.lbl_AccId.Text = (form.order.theAccountId);
            form.txt_AccountString.Enabled = true;
            // Called explicitly after lbl_AccId is set, so the price mode, project and, on Add,
            // the currency and store follow the loaded account.
            await onlblAccIdChange(form);

            if (form.formType == FormType.Invoice && form.money != null)
            {
                Classes.Currency crr = new Classes.Currency();
                crr.retreiveCurrency(form.money.CurrId, form.DB24.cmd24);
                // CurrVal is shown with three decimals, so 1.5 becomes "1.500".
                form.txt_Curr1.Text = (crr.CurrString); form.lbl_Curr1.Text = (crr.CurrId.ToString()); form.txt_Curr2.Text = (form.money.CurrVal.ToString("0.000"));
            }
            else if (form.order != null)
            {
                Classes.Currency crr = new Classes.Currency();
                crr.retreiveCurrency(form.order.CurrId, form.DB24.cmd24);
                form.txt_Curr1.Text = (crr.CurrString); form.lbl_Curr1.Text = (crr.CurrId.ToString()); form.txt_Curr2.Text = (form.order.CurrVal.ToString("0.000"));
            }
            form.txt_Date.Value = (form.order.OrderDate);
            form.txt_GetDate.Value = (form.order.GetDate);
            form.txt_NoteInVis.Text = form.order.NoteInVis;
            form.txt_Note.Text = (form.order.OrderNote);
            form.txt_ManualId.Text = (form.order.ManualId);
        }
        /// <summary>
        /// Store id priority: the user's default store; on Edit, the first detail line's store if
        /// it is non-zero; otherwise the account's DefStore if non-zero. For example, a user
        /// default of "5", Add, and an account DefStore of 7 gives store 7. StaticVars.Acc must
        /// already hold the current account, and a non-numeric user DefStore makes long.Parse
        /// throw.
        /// </summary>
        private static async Task FillStore(Orders24 form)
        {
            long storeid = long.Parse(UserParameter.CurrentUser.DefStore);
            if (form.ProcessType == ProcessType.Edit)
            { if (form.order.OrderDetailList.Count > 0 && form.order.OrderDetailList[0].StoreId != 0) storeid = form.order.OrderDetailList[0].StoreId; }
            else
            { if (StaticVars.Acc.DefStore != 0) storeid = StaticVars.Acc.DefStore; }

            form.txt_StoreStr.Enabled = false;
            form.txt_StoreStr.Text = (Classes.Stores.retreiveStore(storeid, form.DB24.cmd24).StoreString);
            form.lbl_StoreId.Text = (storeid.ToString());
            form.txt_StoreStr.Enabled = true;
            LoadStoreAcc(form);

            // Non-invoice forms stop once the store and its account are filled.
            if (form.formType != FormType.Invoice) return;
            // Adding takes the store's default accounts. Editing restores the accounts recorded in
            // the saved money details, so form.money must be loaded.
            if (form.ProcessType == ProcessType.Add)
                await onlblStoreIdTextChanged(form);
            else
            {
                bool IsClosed = InvoiceCloseFun.IsInvoiceClosed(form);

                // Type "2" details hold the goods-side account, "3" the sell-income account and
                // "4" the cost account. Details with a blank account id are skipped, and a later
                // detail of the same type overwrites an earlier one.
                foreach (MoneyDet moneydet in form.money.MoneyDetailList)
                {
                    if (string.IsNullOrWhiteSpace(moneydet.theAccountId)) { }
                    else if (moneydet.MoneyDetType == "2")
                    {
                        if (form.opType == OpType.Buy || form.opType == OpType.ReturnSell)
                        {
                            // With FIFO24 on and the invoice closed, the type-2 account goes to
                            // the store account box instead of the box for the operation.
                            if (GlobalVars.FIFO24 & IsClosed)
                            { form.txt_StoreAcc.Text = (Classes.Accounts.RetreiveAccountString(moneydet.theAccountId, form.DB24.cmd24)); form.lbl_StoreAccId.Text = ((moneydet.theAccountId)); }
                            else if (form.opType == OpType.Buy)
                            { form.txt_BuyAccount.Text = (Classes.Accounts.RetreiveAccountString(moneydet.theAccountId, form.DB24.cmd24)); form.lbl_BuyAccId.Text = ((moneydet.theAccountId)); }
                            else if (form.opType == OpType.ReturnSell)
                            { form.txt_RSellAccount.Text = (Classes.Accounts.RetreiveAccountString(moneydet.theAccountId, form.DB24.cmd24)); form.lbl_RSellAccId.Text = ((moneydet.theAccountId)); }
                        }
                        else if (form.opType == OpType.Sell || form.opType == OpType.ReturnBuy)
                        {
                            if (GlobalVars.FIFO24 & IsClosed)
                            { form.txt_StoreAcc.Text = (Classes.Accounts.RetreiveAccountString(moneydet.theAccountId, form.DB24.cmd24)); form.lbl_StoreAccId.Text = ((moneydet.theAccountId)); }
                            else if (form.opType == OpType.Sell)
                            { form.txt_SellAcc.Text = (Classes.Accounts.RetreiveAccountString(moneydet.theAccountId, form.DB24.cmd24)); form.lbl_SellAccId.Text = ((moneydet.theAccountId)); }
                            else if (form.opType == OpType.ReturnBuy)
                            { form.txt_RBuyAcc.Text = (Classes.Accounts.RetreiveAccountString(moneydet.theAccountId, form.DB24.cmd24)); form.lbl_RBuyAccId.Text = ((moneydet.theAccountId)); }
                        }
                    }
                    else if (moneydet.MoneyDetType == "3")
                    { form.txt_SellIncomeAcc.Text = (Classes.Accounts.RetreiveAccountString(moneydet.theAccountId, form.DB24.cmd24)); form.lbl_SellIncomeAcc.Text = ((moneydet.theAccountId)); }
                    else if (moneydet.MoneyDetType == "4")
                    { form.txt_CostAcc.Text = (Classes.Accounts.RetreiveAccountString(moneydet.theAccountId, form.DB24.cmd24)); form.lbl_CostBuyId.Text = ((moneydet.theAccountId)); }
                }
            }
        }
        /// <summary>
        /// Does nothing when lbl_StoreId is blank or the store has no FDefAccount (empty or "0"),
        /// leaving the store account boxes unchanged.
        /// </summary>
        private static void LoadStoreAcc(Orders24 form)
        {
            if (!string.IsNullOrWhiteSpace(form.lbl_StoreId.Text))
            {
                Stores store = Stores.retreiveStore(long.Parse(form.lbl_StoreId.Text), form.DB24.cmd24);
                if (store != null && store.FDefAccount != "" && store.FDefAccount != "0")
                {
                    form.txt_StoreAcc.Enabled = false;
                    form.txt_StoreAcc.Text = (Classes.Accounts.RetreiveAccountString(store.FDefAccount, form.DB24.cmd24));
                    form.lbl_StoreAccId.Text = (store.FDefAccount);
                    form.txt_StoreAcc.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Takes the sell-income and cost accounts from the user's DefSellBox and DefBuyBox.
        /// LoadOthers calls this before FillStore, so on an edited invoice the saved money-detail
        /// accounts replace these defaults.
        /// </summary>
        public static void LoadIncommingCostAcc(Orders24 form)
        {
            form.txt_SellIncomeAcc.Enabled = false;
            form.txt_SellIncomeAcc.Text = Classes.Accounts.RetreiveAccountString(UserParameter.CurrentUser.DefSellBox, form.DB24.cmd24);
            form.lbl_SellIncomeAcc.Text = UserParameter.CurrentUser.DefSellBox;
            form.txt_SellIncomeAcc.Enabled = true;
            form.txt_CostAcc.Enabled = false;
            form.txt_CostAcc.Text = Classes.Accounts.RetreiveAccountString(UserParameter.CurrentUser.DefBuyBox, form.DB24.cmd24);
            form.lbl_CostBuyId.Text = UserParameter.CurrentUser.DefBuyBox;
            form.txt_CostAcc.Enabled = true;
        }
        /// <summary>
        /// Re-reads the store from lbl_StoreId and returns if none is found. It fills the store
        /// account, then, only when STN or FIFO24 is set, the account for the operation from the
        /// store's matching default: Buy uses DefAccount, ReturnSell uses RSDefAccount, Sell uses
        /// SDefAccount and ReturnBuy uses RBDefAccount. Nothing inside is awaited, so it completes
        /// synchronously.
        /// </summary>
        public static async Task onlblStoreIdTextChanged(Orders24 form)
        {
            if (!string.IsNullOrWhiteSpace(form.lbl_StoreId.Text))
            {
                Stores store = Stores.retreiveStore(long.Parse(form.lbl_StoreId.Text), form.DB24.cmd24);
                if (store == null) return;
                LoadStoreAcc(form);
                if (GlobalVars.STN || GlobalVars.FIFO24)
                {
                    if (form.opType == OpType.Buy)
                    {
                        form.txt_BuyAccount.Enabled = false;
                        form.txt_BuyAccount.Text = (Classes.Accounts.RetreiveAccountString(store.DefAccount, form.DB24.cmd24));
                        form.lbl_BuyAccId.Text = (store.DefAccount);
                        form.txt_BuyAccount.Enabled = true;
                    }
                    else if (form.opType == OpType.ReturnSell)
                    {
                        form.txt_RSellAccount.Enabled = false;
                        form.txt_RSellAccount.Text = (Classes.Accounts.RetreiveAccountString(store.RSDefAccount, form.DB24.cmd24));
                        form.lbl_RSellAccId.Text = (store.RSDefAccount);
                        form.txt_RSellAccount.Enabled = true;
                    }
                    else if (form.opType == OpType.Sell)
                    {
                        form.txt_SellAcc.Enabled = false;
                        form.txt_SellAcc.Text = (Classes.Accounts.RetreiveAccountString(store.SDefAccount, form.DB24.cmd24));
                        form.lbl_SellAccId.Text = (store.SDefAccount);
                        form.txt_SellAcc.Enabled = true;
                    }
                    else if (form.opType == OpType.ReturnBuy)
                    {
                        form.txt_RBuyAcc.Enabled = false;
                        form.txt_RBuyAcc.Text = (Classes.Accounts.RetreiveAccountString(store.RBDefAccount, form.DB24.cmd24));
                        form.lbl_RBuyAccId.Text = (store.RBDefAccount);
                        form.txt_RBuyAcc.Enabled = true;
                    }
                }
            }
        }
        public static async Task onlblAccIdChange(Orders24 form)
        {
            // IsLastPrice is true only when the account type's "islastprice" field is exactly "Y".
            form.IsLastPrice = AccountTypes.RetreiveAccountTypeField(form.lbl_AccId.Text, "islastprice", form.DB24.cmd24).Equals("Y");
            // Loads the account into the shared StaticVars.Acc, which FillStore then reads for its
            // default store.
            StaticVars.Acc.retreiveAccount(form.lbl_AccId.Text, "", form.DB24.cmd24);

            // Project priority: the user's default; on Add, the account's DefPrj if non-zero; on
            // Edit, the money record's MoneyPrjId if non-zero. The user default is parsed with
            // int.Parse, so it must fit in an int.
            long prjid = int.Parse(UserParameter.CurrentUser.DefProject);
            if (form.ProcessType == ProcessType.Add && StaticVars.Acc.DefPrj != 0) prjid = StaticVars.Acc.DefPrj;
            else if (form.ProcessType == ProcessType.Edit && form.money != null && form.money.MoneyPrjId != 0) prjid = form.money.MoneyPrjId;

            form.txt_Project.Enabled = false;
            form.txt_Project.Text = (SelveLor.Global.Functions.GetVal("projectString", "projects", "projectid", prjid.ToString(), form.DB24.cmd24));
            form.lbl_Project.Text = (prjid.ToString());
            form.txt_Project.Enabled = true;

            // Currency and store are re-derived only when adding; editing keeps the values loaded
            // from the record.
            if (form.ProcessType == ProcessType.Add)
            {
                if (StaticVars.Acc.DefCurr != 0)
                {
                    form.txt_Curr1.Enabled = false;
                    form.Crr.retreiveCurrency(long.Parse(StaticVars.Acc.DefCurr.ToString()), null);
                    form.txt_Curr1.Text = (form.Crr.CurrString);
                    form.lbl_Curr1.Text = (form.Crr.CurrId.ToString());
                    // Uses Vars.CurrencyAccuracy as the format here, not the fixed "0.000" used
                    // elsewhere.
                    form.txt_Curr2.Text = (form.Crr.CurrVal.ToString(SelveLor.Global.Vars.CurrencyAccuracy));
                    form.txt_Curr1.Enabled = true;
                }

                await FillStore(form);
            }
            // Item prices are rechecked only when PLoading is hidden and the item scroller exists.
            if (!form.PLoading.Visible && form.ItemVScroll != null)
            {
                await form.ItemVScroll.CheckChangePrice();
            }
        }
        /// <summary>
        /// Declared async void, so callers cannot await it and its exceptions are not returned to
        /// them. It acts only when adding.
        /// </summary>
        public static async void LoadDefaults(Orders24 form)
        {
            if (form.ProcessType == ProcessType.Add)
            {
                // A user DefCurrency of "0" leaves the currency fields as they are.
                if (!UserParameter.CurrentUser.DefCurrency.Equals("0"))
                {
                    Classes.Currency currency = new Classes.Currency();
                    currency.retreiveCurrency(long.Parse(UserParameter.CurrentUser.DefCurrency), form.DB24.cmd24);
                    form.txt_Curr1.Text = (currency.CurrString);
                    form.lbl_Curr1.Text = (currency.CurrId.ToString());
                    form.txt_Curr2.Text = (currency.CurrVal.ToString("0.000"));
                }
                // An account id left in InvAccountID takes precedence and is cleared after use, so
                // the next form opened does not pick it up again.
                if (!string.IsNullOrWhiteSpace(SelveLor.Welcome.Globals.GlobalVars.InvAccountID))
                {
                    form.txt_AccountString.Enabled = false;
                    form.txt_AccountString.Text = (Classes.Accounts.RetreiveAccountString(SelveLor.Welcome.Globals.GlobalVars.InvAccountID, form.DB24.cmd24));
                    form.lbl_AccId.Text = (SelveLor.Welcome.Globals.GlobalVars.InvAccountID);
                    form.txt_AccountString.Enabled = true;
                    await onlblAccIdChange(form);
                    SelveLor.Welcome.Globals.GlobalVars.InvAccountID = "";
                }
                else if (StaticVars.InvoiceBarcode)
                {
                    form.lbl_Barcode.Visible = false;
                    form.L_BarcodeSearch.Visible = form.txt_Barcode.Visible = true;
                    Classes.Accounts defBox = Classes.Accounts.staticRetreiveAccount(UserParameter.CurrentUser.DefMoneyBox, null);

                    if (string.IsNullOrWhiteSpace(form.txt_AccountString.Text))
                    {
                        form.txt_AccountString.Enabled = false;
                        form.txt_AccountString.Text = (defBox.AccountString);
                        form.lbl_AccId.Text = (defBox.AccountId);
                        form.txt_AccountString.Enabled = true;
                        await onlblAccIdChange(form);
                    }
                }
            }

        }
        /// <summary>
        /// Income and cost defaults are set before FillStore, so FillStore can replace them with
        /// saved accounts on an edited invoice. Shipment, status and out-date controls are filled
        /// only for non-invoice forms.
        /// </summary>
        public static async Task LoadOthers(Orders24 form)
        {
            LoadIncommingCostAcc(form);
            await FillStore(form);
            if (form.formType != FormType.Invoice)
            {
                if (StaticVars.IsShipment)
                {
                    List<Shipments> listshipment = Shipments.AllShipments(form.DB24.cmd24);
                    form.cmb_Shipment.DataSource = listshipment;
                    form.cmb_Shipment.DisplayMember = ("ShipmentString");
                    form.cmb_Shipment.ValueMember = ("Id");
                    if (form.ProcessType == ProcessType.Edit)
                    {
                        OrderShipment orderShipment = OrderShipment.RetrieveOrderShipment(form.order.OrderId.ToString(), form.DB24.cmd24);
                        if (orderShipment != null)
                        {
                            // Selects the shipment saved for this order. If there is no match, the
                            // combo keeps its default selection.
                            Shipments itemselec = listshipment.FirstOrDefault(it => it.Id == orderShipment.ShId);
                            if (itemselec != null) form.cmb_Shipment.SelectedItem = (itemselec);
                        }
                    }
                }
                await OrderStatusHelper.LoadOrderStatus(form);
                await OrderOutDateHelper.LoadOrderOutDate(form);
            }


        }
        /// <summary>
        /// The id is parsed as a long, and a non-numeric id throws. A form type not listed leaves
        /// the form's records untouched.
        /// </summary>
        public static async Task GetData(Orders24 form, string id)
        {
            switch (form.formType)
            {
                case FormType.Invoice:
                    // For invoices, it loads the invoice, its closed state, taxes and discounts,
                    // and its money record. It then derives form.order from the invoice and keeps
                    // a copy in oldInvoice.
                    form.invoice = Invoices.retreiveInvoice(long.Parse(id), form.DB24.cmd24, "invoices", "invoicesdet", 0);
                    form.invoiceCloseFun = new InvoiceCloseFun(form);
                    await form.invoiceCloseFun.LoadInvoiceClosed();
                    await TaxDiscClass.LoadTaxesAndDiscountsData(form);
                    form.money = Classes.Money.getMoneyFromInvoiceId(form.invoice.InvoiceId, form.DB24.cmd24, "money", "moneydet", 0, true);
                    form.order = Classes.Orders.orderFromInvoice(form.invoice, true);
                    form.oldInvoice = Invoices.CopyInvoice(form.invoice, true);
                    break;
                case FormType.Order:
                    form.order = Classes.Orders.retreiveOrder(long.Parse(id), true, 0, form.DB24.cmd24);
                    // Sets form.production only when a production record exists for the order.
                    Production24 prod24 = Production24.RetrieveProdByOrder24(form.order.OrderId.ToString(), "invoices", "invoicesdet", form.DB24.cmd24);
                    if (prod24 != null) form.production = new StartProduction(form, prod24, false);
                    break;
                case FormType.ArchiveOrder:
                    form.order = Classes.Orders.retreiveOrder(long.Parse(id), false, 0, form.DB24.cmd24);
                    break;
            }
        }
    }
}
