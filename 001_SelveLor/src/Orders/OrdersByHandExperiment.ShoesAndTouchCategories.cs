/*
 * Turns a saved shoe order into stock invoices and production records, and drives parts of the
 * order form's shoe-size panels and touch-category panels. ShoesToInvoice checks the order and
 * prices each shoe line through Classes.ItemsShoes. It groups line totals by colour and divides
 * them back into unit prices for the buy lines. Then, by conversion type, it hands a sell/buy
 * invoice pair to ShoesProduction, records a history invoice, deletes or refreshes the order, or
 * opens a production tab. ShoesProduction writes the sell invoice with its costs and money, then
 * the buy invoice with its connections and money, then a production row linking both. The touch
 * handlers read tile sizes from system options, work out how many tiles fit, and lay category and
 * item labels out from the right edge.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using SelveLor.Accounts;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Items.ItemProduction;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using Ionic.Zip;
using Microsoft.Reporting.WinForms;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using static SelveLor.Global.Functions;
using static SelveLor.Global.UserParameter;
using static SelveLor.Welcome.Globals.GlobalVars;
using DataTable = System.Data.DataTable;
using Panel = System.Windows.Forms.Panel;
using TextBox = System.Windows.Forms.TextBox;
using System.Data.SqlClient;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Resources;

using static System.Globalization.CultureInfo;
using static System.String;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color;

#endregion

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment
    {
        #region ShoesPartial

        /// <summary>
        /// Converts the loaded order according to CONType: 1 is a full conversion, 2 converts the
        /// number of sets typed in txt_SubQuantReady, 3 enters the goods into the store, and 4
        /// starts a production. Any other value builds and prices the invoices but saves nothing.
        /// When RetErrMssgs is true and the first checks pass, the confirmation box is skipped and
        /// every error found is returned, joined with "||", before anything is saved. In all other
        /// paths the result is "". newPSellinvoice gets at least an empty invoice, so callers can
        /// read it after an early return.
        /// </summary>
        public string ShoesToInvoice(out Classes.Invoices newPSellinvoice, bool RetErrMssgs = false, int CONType = 1, bool AddIfBreaked = false)
        {
            panel_CloneInvoice.Visible = false;
            panel_NewPanel.Visible = false;
            newPSellinvoice = new Classes.Invoices();
          
            // Unsaved or edited orders are refused, because both invoices are built from the
            // stored order object and not from the screen.
            if (order == null || ischanged)
            {
                ControlsStyle.StatusBarStyle(PP, getLangStr("PleaseConfirmSaving"), true);
                return "";
            }
            else if (string.IsNullOrWhiteSpace(CurrentUser.DefStore) || CurrentUser.DefStore.Equals("0"))
            {
                // Both later account lookups parse CurrentUser.DefStore as a store id, so a blank
                // or "0" value stops the conversion here.
                ControlsStyle.StatusBarStyle(PP, "أدخل المخزن الإفتراضي", true);
                return "";
            }
            else
            {
                var title = "تأكيد التحويل";
                var Content = "هل تود تحويل الطلبية إلى فاتورة";
                // CONType 4 and any unlisted value keep the full-conversion wording.
                if (CONType == 3)
                {
                    Content = "هل تود إدخالها في المخزن";
                    title = "تأكيد تحويل للمخزن";
                }
                else if (CONType == 2)
                {
                    Content = "هل تود تحويل جزء من الطلبية";
                    title = "تأكيد التحويل الجزئي";
                }

                if (!RetErrMssgs) //if RetErrMssgs then you have to clone first : and calling procedure is doing it
                {
                    // Any answer other than Yes aborts before an invoice is built.
                    if (MessageBox.Show(Content, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return "";
                }
                string finRes = "";
                string msg = "";
                double Grandtotal = 0, quant = 0, tot = 0, prevCollor = 0, subtotal = 0, setsCount = 0;
                bool errorFind = false;
                string Shade_COl1 = "", Shade_Col4 = "";
                string shadeColor = "";
                if (CONType == 2)
                {
                    // A non-numeric entry leaves setsCount at 0 and gets the same message as an
                    // explicit 0.
                    double.TryParse(txt_SubQuantReady.Text, out setsCount);
                    if (setsCount == 0)
                    {
                        ControlsStyle.StatusBarStyle(PP, "أدخل عدد الأطقم", true);
                        return "";
                    }
                    getData(false);
                }
                // إنشاء فاتورة جديدة تحتوي كل المعلومات
                Classes.Invoices PBuyinvoice = Classes.Invoices.invoiceFromOrder(order);
                newPSellinvoice = Classes.Invoices.invoiceFromOrder(order);        //clone full shoes info
                newPSellinvoice.InvoiceDetailList.Clear();                         //actually keep invoice object for full info; and we'll fill it in seperate "newPSellinvoice" which is going to be an equivelent value at the end
                // Both copies start with the order's lines. Only PBuyinvoice keeps them, to be
                // repriced below, while the sell copy is refilled by retreiveInvItemsShoes.
                PBuyinvoice.invoiceType = "Buy";
                PBuyinvoice.InvoiceId = 0;                                         //later difference between invoice is that "newPSellinvoice" has InvoiceDetaillist filled in details
                PBuyinvoice.ManualId = "***";
                // Holds the total per colour, keyed by Col4, for pricing buy lines later. A
                // repeated key adds its subtotal to the total already held for that Col4.
                Dictionary<double, double> dic_Collor_Total = new Dictionary<double, double>();
                // First pass. It validates each line, rescales quantities for a partial
                // conversion, prices the line, and adds its total to the current colour run. A
                // non-shoe item or an oversized partial count stops the loop at once.
                for (int i = 0; i < PBuyinvoice.InvoiceDetailList.Count; i++)       //there are invoice details from order
                {
                    var ThisDet = PBuyinvoice.InvoiceDetailList[i];
                    // Quantities are made positive here; the history invoice built later stores
                    // them negative.
                    ThisDet.Quantity = Math.Abs(ThisDet.Quantity);
                    string theItemType = Classes.Items.retreiveItemType(ThisDet.theItemId);  //the purpose is to determine weather type is shoes or not
                    if (IsNullOrWhiteSpace(theItemType) || !theItemType.Equals("a_Shoes"))  //specifically .. to make shoes invoice
                    {
                        msg = prevCollor + GlobalVars.SEPR2.ToString() + "التحويل فقط لصنف ( موديل أحذية )";
                        finRes += msg + @"||";
                        errorFind = true;
                        break;
                    }
                    // A full conversion takes each line's own set count, so after the loop
                    // setsCount holds the Col1 of the last line processed, which later reduces the
                    // T1 field.
                    if (CONType == 1) setsCount = ThisDet.Col1;  // 1: full conversion from full invoice   
                    else if (CONType == 2)  // 2: Partial conversion using manual input number
                    {
                        // Asking for more sets than a line holds is an error; asking for exactly
                        // as many is allowed.
                        if (ThisDet.Col1 < setsCount)
                        {
                            msg = prevCollor + GlobalVars.SEPR2.ToString() + "لا يمكن تجهيز كمية أكبر من الطلبية";
                            finRes += msg + @"||";
                            errorFind = true;
                            break;
                        }
                        // Rescales the line to the requested number of sets. Example: Quantity 36
                        // with Col1 3 becomes 12 per set, then 24 for setsCount 2.
                        ThisDet.Quantity /= ThisDet.Col1;
                        ThisDet.Col1 = setsCount;
                        ThisDet.Quantity *= ThisDet.Col1;
                    }
                    ThisDet.Used = 0;
                    ThisDet.theInvoiceId = 0;
                    quant = ThisDet.Quantity; // final count of shoes to carry
                    // For a shoe set, the unit count is the sum of the size quantities in tQnts
                    // times the number of sets, not Quantity.
                    if (ThisDet.Color.Split(GlobalVars.SEP)[0].Equals(getLangStr("ShoesSet")))       //تحويل الطقم //if shoes : shades are pairs not single
                    {
                        DataTable dt3 = new DataTable();
                        // DataTable.Compute evaluates the list as an addition: tQnts "5,6,7"
                        // becomes 5+6+7 = 18, and with Col1 2 quant becomes 36. The result can
                        // come back as int or decimal, hence the two casts; any failure gives 1.
                        var qnt = dt3.Compute((ThisDet.tQnts).Replace(",", "+"), "");
                        try { if (qnt is int) quant = (int)qnt; else quant = (double)(decimal)qnt; }
                        catch { quant = 1; }
                        quant *= ThisDet.Col1;
                    }

                    // The sell detail list is passed in to be filled. The returned text is either
                    // the line total or an error message, which the parse below tells apart.
                    msg = Classes.ItemsShoes.retreiveInvItemsShoes(newPSellinvoice.InvoiceDetailList,
                        ThisDet.Quantity, quant, ThisDet.Size, ThisDet.Col4, ThisDet.Color.Split(SEP)[1], 0, 1, ThisDet.theItemId, lbl_AccountId.Text, !RetErrMssgs, AddIfBreaked);
                    
                    // Text that does not parse as a number counts as an error. When errors are
                    // being collected the loop goes on so that later lines can report theirs too.
                    try { tot = double.Parse(msg); } catch
                    {
                        errorFind = true;
                        finRes += (msg) + @"||";
                        if (!RetErrMssgs) break;
                    }
                    Grandtotal += tot;
                    // The first line seeds the previous-shade values with its own, so it always
                    // takes the same-shade branch below and opens the first run.
                    if (i == 0)
                    {
                        Shade_COl1 = ThisDet.tSize;
                        Shade_Col4 = ThisDet.tQnts;
                        prevCollor = ThisDet.Col4;     //prev collor
                        shadeColor = ThisDet.Color.Split(SEP)[0];
                    }
                    //  because we have price per one shade.. and we are dividing by all size quantities ...
                    //// الدرجة الواحدة متكونة من عدة أحجام.. لذلك لا نقسمها على كمية الحجم لأن السعر الأن أصبح سعر درجة ولا بد من قسمتها على كمية جميع الأحجام
                    if (ThisDet.Color.Split(SEP)[0].Equals(shadeColor) && PBuyinvoice.InvoiceDetailList[i].tSize.Equals(Shade_COl1) && PBuyinvoice.InvoiceDetailList[i].tQnts.Equals(Shade_Col4) && PBuyinvoice.InvoiceDetailList[i].Col4 == prevCollor)    
                    {
                        // Consecutive lines that share shade name, sizes, size quantities and Col4
                        // form one run, and their totals are summed before going into the colour
                        // dictionary.
                        subtotal += tot;   //if shade still active:
                        if (i == PBuyinvoice.InvoiceDetailList.Count - 1) //if last shade det: add it too dictionary collors.
                        {
                            AddColorTotal(dic_Collor_Total, prevCollor, subtotal); //add it to collor total
                        }
                    }
                    else //when shade is changed
                    {
                        // On a change, the finished run is stored under the previous Col4 and a
                        // new run starts with this line's total. Example: runs with Col4 1
                        // totalling 200, Col4 2 totalling 150, then Col4 1 again totalling 100
                        // leave 1 → 300 and 2 → 150.
                        AddColorTotal(dic_Collor_Total, prevCollor, subtotal);   //insert total of previous collor shades     1-
                        subtotal = tot;          //reset subtotal to new collor value         2-
                        if (i == PBuyinvoice.InvoiceDetailList.Count - 1)    //if last shade det: add it too
                        {
                            AddColorTotal(dic_Collor_Total, ThisDet.Col4, subtotal); //add it to collor total    3-
                        }
                    }
                    // The previous-shade values are updated after every line, whichever branch
                    // ran.
                    Shade_COl1 = ThisDet.tSize;
                    Shade_Col4 = ThisDet.tQnts;
                    prevCollor = ThisDet.Col4;
                    shadeColor = ThisDet.Color.Split(SEP)[0];
                }
                // if we are converting part of shoes .. and there is no invoice details .. it means that not user sent '0';
                // or : our invoices items are not equal anymore
                if (CONType == 2 && PBuyinvoice.InvoiceDetailList.Count == 0)
                {
                    // With no lines left there is nothing to prepare; only a partial conversion
                    // reports this.
                    errorFind = true;
                    msg = (prevCollor) + GlobalVars.SEPR2.ToString() + "قم بتجهيز الأصناف";
                    finRes += msg + @"||";
                }

                if (RetErrMssgs) return finRes;  // if we send "RetErrMssgs" we need to return all possible errors ..  : used in prepartial error

                if (errorFind)
                {
                    // The status bar shows only the last message, while finRes holds every one.
                    ControlsStyle.StatusBarStyle(PP, msg, true);
                    return "";
                }
                else
                {
                    // Second pass. Each buy line's unit price is its colour total divided by its
                    // unit count. Every Col4 seen in the first pass has an entry, because each run
                    // is stored when it ends or at the last line. Example: a colour total of 360
                    // for a set whose tQnts sum to 18 with Col1 2 gives 360 / 36 = 10.
                    for (int i = 0; i < PBuyinvoice.InvoiceDetailList.Count; i++)
                    {
                        quant = PBuyinvoice.InvoiceDetailList[i].Quantity;

                        if (PBuyinvoice.InvoiceDetailList[i].Color.Split(SEP)[0].Equals(getLangStr("ShoesSet")))       //تحويل الطقم //if shoes : shades are pairs not single
                        {
                            DataTable dt3 = new DataTable();
                            var qnt = dt3.Compute((PBuyinvoice.InvoiceDetailList[i].tQnts).Replace(",", "+"), "");
                            try
                            {
                                if (qnt is int) quant = (int)qnt;
                                else quant = (double)(decimal)qnt;
                            }
                            catch
                            {
                                quant = 1;
                            }
                            quant *= PBuyinvoice.InvoiceDetailList[i].Col1;
                        }

                        PBuyinvoice.InvoiceDetailList[i].Price = dic_Collor_Total[PBuyinvoice.InvoiceDetailList[i].Col4] / quant;
                    }
                    // انشاء الفاتورة
                    newPSellinvoice.invoiceType = "Sell";
                    newPSellinvoice.ManualId = "***";
                    newPSellinvoice.InvoiceId = 0;
                    newPSellinvoice.DiscountValue = "0";
                    newPSellinvoice.totValue = Grandtotal;           //total of invoice   
                    newPSellinvoice.InvoiceDate = DateTime.Now;
                    // Both invoices are booked to the default account of the user's default store.
                    newPSellinvoice.theAccountId = Stores.retreiveStore(long.Parse(UserParameter.CurrentUser.DefStore), MySQLClass.cmd1).DefAccount;
                    PBuyinvoice.invoiceType = "Buy";
                    PBuyinvoice.ManualId = "***";
                    PBuyinvoice.InvoiceId = 0;
                    PBuyinvoice.DiscountValue = "0";
                    PBuyinvoice.totValue = Grandtotal;
                    PBuyinvoice.InvoiceDate = DateTime.Now;
                    PBuyinvoice.theAccountId = Stores.retreiveStore(long.Parse(UserParameter.CurrentUser.DefStore), MySQLClass.cmd1).DefAccount;
                    Invoices invPSell = null;
                    
                    if (cmb_ManualId != null) cmb_ManualId.SelectedItem = ""; else txt_ManualId.Text = ""; // to prevent "clone" activation
                    // A Col5 value on the first order line is read as the id of an invoice already
                    // linked to the order. It decides which full-conversion branch runs.
                    if (!IsNullOrWhiteSpace(order.OrderDetailList[0].Col5))
                        invPSell = Classes.Invoices.retreiveInvoice(long.Parse(order.OrderDetailList[0].Col5), MySQLClass.cmd1);
                    if ((CONType == 1 && invPSell != null) || CONType == 2)       //if there is actually invoice connected to order .. or partial transfer
                    {
                        // Saves the sell/buy pair first. The history invoice below is a separate
                        // record, built again from the order.
                        ShoesProduction(newPSellinvoice, PBuyinvoice);  // procedure of saving connection on details and invoice
                        
                        invPSell = Classes.Invoices.invoiceFromOrder(order);    // create full invoice by ((order))  : used for history and statement and damage
                        invPSell.invoiceType = "Sell";
                        invPSell.InvoiceId = 0;
                        invPSell.ManualId = "";
                        invPSell.InvoiceDate = DateTime.Now;
                        double tot22 = 0;
                        for (int i = 0; i < invPSell.InvoiceDetailList.Count; i++)
                        {
                            var expr = invPSell.InvoiceDetailList[i];
                            // Each line is rescaled to setsCount sets and made negative. Example:
                            // Quantity 36 with Col1 3 and setsCount 2 becomes -24, adding 24 ×
                            // Price to tot22.
                            expr.Quantity /= Math.Abs(expr.Col1);
                            expr.Col1 = setsCount;
                            expr.Quantity = Math.Abs(expr.Quantity) * -1;
                            expr.Quantity *= Math.Abs(expr.Col1);
                            // Col5 links each history line back to the order id.
                            expr.Col5 = order.OrderId.ToString();
                            tot22 += Math.Abs(expr.Quantity) * expr.Price;
                            expr.Used = 0;
                            expr.theInvoiceId = 0;
                        }
                        invPSell.totValue = tot22;
                        invPSell.InsertInvoice(FormType._ADD, "", null, 0, 0, "0", "0", 1, 1, 0);     //creating invoice for ((Order))  ---- saving future invoice as history  after connecting order to BUY invoice(!)
                        // Finds the first panel control whose itemType child has text and lowers
                        // its T1 value by the converted sets; reaching 0 means the whole order is
                        // converted. Controls that lack these children throw and are skipped by
                        // the empty catch.
                        foreach (Control c in PAll.Controls)
                        {
                            try
                            {
                                if (c.Controls["itemType"].Text != "")
                                {
                                    double remainTotal = (double.Parse(c.Controls["T1"].Text) - setsCount);
                                    c.Controls["T1"].Text = (remainTotal).ToString();
                                    if (remainTotal == 0) removeOrder = true;
                                    break;
                                }
                            }
                            catch { }
                        }
                        // ShoesOrderId takes the history invoice's id as it stands after
                        // insertion.
                        ShoesOrderId = invPSell.InvoiceId.ToString();                    
                        if (removeOrder) // all transfared so remove!
                        {
                            order.delete();
                            MessageBox.Show(getLangStr("OpAccompSuc"));
                            StartForm.myHome.TabClose();
                        }
                        else
                        {
                            editFun(null, null);
                        }
                        // The flag is cleared so the next conversion starts from false.
                        removeOrder = false;
                    }
                    else if (CONType == 1 && invPSell == null) //هنا تقوم بالتحويل إلى فاتورة مع تنفيذ التنفيذ
                    {
                        // With no linked invoice, the order becomes the form's current invoice.
                        // Its ManualId is the order id and its quantities are stored negative.
                        invPSell = Classes.Invoices.invoiceFromOrder(order);
                        invPSell.InvoiceDate = DateTime.Now;//make invoice from order with all date
                        invPSell.invoiceType = "Sell";
                        invPSell.InvoiceId = 0;
                        invPSell.ManualId = order.OrderId.ToString();
                        txt_ManualId.Text = order.OrderId.ToString();
                        ShoesOrderId = order.OrderId.ToString();
                        foreach (var t in invPSell.InvoiceDetailList)
                        {
                            t.Quantity = Math.Abs(t.Quantity)*-1;
                            t.Used = 0;
                            t.theInvoiceId = 0;
                        }

                        ShoesProduction(newPSellinvoice, PBuyinvoice);

                        // Invoice mode is switched on before the form values are reloaded and
                        // editFun runs with the new invoice.
                        isInvoice = true;
                        invoiceFrom();
                        removeOrder = true;

                        LoadUserValues();
                        comboBox1.SelectedIndex = 1;
                        invoice = invPSell;
                        txt_Date.Value = DateTime.Now;
                        invoice.InvoiceDate = DateTime.Now;
                        invoice.GetDate = DateTime.Now;
                        editFun(null, null);
                    }
                    // إدخال في المخزن
                    else if (CONType == 3)
                    {
                        // Store entry saves the pair and then deletes the order, with no history
                        // invoice.
                        ShoesProduction(newPSellinvoice, PBuyinvoice);
                        order.delete();

                        MessageBox.Show("تم الإدخال في المحزن");
                        StartForm.myHome.TabClose();
                    }
                    // انتاج
                    else if (CONType == 4)
                    {
                        // Production does not call ShoesProduction, so the invoices are not
                        // inserted here. They are attached to a new production record and handed
                        // to the production tab through ItemProductionForm.dumpProduction.
                        newPSellinvoice.theIncomesAccID = newPSellinvoice.theOutcomesAccID = (newPSellinvoice.InvoiceDetailList.Count == 0) ? "" : Stores.retreiveStore(newPSellinvoice.InvoiceDetailList[0].StoreId, MySQLClass.cmd1).DefAccount;
                        Production newProduction = new Production('Y');
                        // The label number is the current count of production rows plus one; with
                        // 7 rows it ends in 8.
                        newProduction.ProductionString = "إنتاج رقم " + (int.Parse(GetVal1(MySQLClass.cmd1, "COUNT(productionid)", "production", "", true)) + 1).ToString();
                        newProduction.InvoiceSell = newPSellinvoice;
                        newProduction.InvoiceBuy = PBuyinvoice;
                        newProduction.CostMoney = null;
                        newProduction.Insert();
                        ItemProductionForm.dumpProduction = newProduction;
                        StartForm.myHome.TabMethod("new", "ItemsProduction", "انتاج جديد");
                    }
                    return "";
                }
            }
        }

        /// <summary>
        /// Saves a sell/buy pair. With Edit, both invoices are rewritten by id through
        /// InsertInvoice in edit mode and nothing else is written. Otherwise the sell invoice goes
        /// in with its costs and a money record, then the buy invoice with its connections, then
        /// the optional cost payment and the buy money record, and last a production record linking
        /// the two.
        /// </summary>
        public void ShoesProduction(Classes.Invoices PSell, Classes.Invoices PBuy, Classes.Money CostMoney = null, bool Edit = false)
        {
            if (Edit)
            {
                PSell.InsertInvoice(FormType._EDIT, PSell.InvoiceId.ToString(), null, 0, 0, "0", "0", 1, 1, 0);
                PBuy.InsertInvoice(FormType._EDIT, PBuy.InvoiceId.ToString(), null, 0, 0, "0", "0", 1, 1, 0);
            }
            else
            {
                // Income and outcome accounts come from the store of the first sell line, and are
                // empty when there are no lines.
                PSell.theIncomesAccID = PSell.theOutcomesAccID = (PSell.InvoiceDetailList.Count == 0) ? "" : Stores.retreiveStore(PSell.InvoiceDetailList[0].StoreId, MySQLClass.cmd1).DefAccount;
                PSell.insert(MySQLClass.cmd1);
                // Cost details are derived from the sell invoice after it is inserted, then
                // connected to it and inserted themselves.
                List<CostsDet> lstCost = CostsDet.costsdetsFromInvoice(PSell, MySQLClass.cmd1);
                Classes.Invoices.putConnectionOn(lstCost, PSell, 1, MySQLClass.cmd1);
                insertCostsDets(lstCost);  // insert old costs
                Classes.Money PSellMoney = new Classes.Money();
                Classes.Money.putMoneyData_TransferAndProduction(PSellMoney, PSell, MySQLClass.cmd1, "Production", PSell.totValue);
                PSellMoney.Insert(MySQLClass.cmd1);
                // فاتورة الشراء
                PBuy.insert(MySQLClass.cmd1);  // one buy = one sell : for new shoes production
                // Connections are placed on the buy lines only after the buy invoice itself
                // exists.
                putConnectionsUsing(PBuy.InvoiceDetailList, MySQLClass.cmd1, 1);   // put connection on invoie
                //اضافة دفعة مالية في حال وجود كلفة
                if (CostMoney != null)
                    if (CostMoney.MoneyDetailList.Count != 0)
                        CostMoney.Insert(MySQLClass.cmd1);

                Classes.Money PbuyMoney = new Classes.Money();  // order is about converting pBuy to PSell .. so sell will not have money .. .. but for production .. no problem
                Classes.Money.putMoneyData_TransferAndProduction(PbuyMoney, PBuy, MySQLClass.cmd1, "Production", PBuy.totValue);
                PbuyMoney.Insert(MySQLClass.cmd1);
                // Production
                Production newProduction = new Production('Y');
                // Numbered the same way as the production branch of ShoesToInvoice: the count of
                // production rows plus one.
                newProduction.ProductionString = "إنتاج رقم " + (int.Parse(GetVal1(MySQLClass.cmd1, "COUNT(productionid)", "production", "", true)) + 1).ToString();
                newProduction.InvoiceSell = PSell;
                newProduction.InvoiceBuy = PBuy;
                newProduction.CostMoney = CostMoney;
                newProduction.Insert();
            }
        }

        /// <summary>
        /// Adds value to the total held under key, starting from 0 for a new key, so repeated
        /// colours add up instead of overwriting. Example: adding 100 to an entry of 200 leaves
        /// 300.
        /// </summary>
        private static void AddColorTotal(Dictionary<double, double> dic, double key, double value)
        {
            double prev;
            dic.TryGetValue(key, out prev);
            dic[key] = prev + value;
        }

        /// <summary>
        /// Enter moves focus to the T1 field of the panel that holds the size textbox stored in
        /// LBL_SHOES_Sizes_New.Tag, then calls RemovePShoes. The arrow keys act as clicks on the
        /// right and left pictures. Any exception, such as a missing Tag, is swallowed.
        /// </summary>
        public void txt_ShoesSize10_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    ((TextBox)LBL_SHOES_Sizes_New.Tag).Parent.Controls["T1"].Focus();
                    RemovePShoes();
                }
                else if (e.KeyCode == Keys.Right) RightPic_Click(P_Shoes_Sizes.Controls["RightPic"], null);
                else if (e.KeyCode == Keys.Left) LeftPic_Click(P_Shoes_Sizes.Controls["LeftPic"], null);
            }
            catch { }
        }
		
        /// <summary>
        /// Returns price × (quant × quant1 − Min). Example: price 10, quant 18, quant1 2 and Min 0
        /// give 360; Min 6 gives 300.
        /// </summary>
        public double textchange(double quant, double price, double quant1, double Min)
        {
            return price * (((quant) * (quant1)) - Min); // tot price = price(shade) * count(total size in that shade 'ex: (5,6,7)=18 ', total shades)
        }
        /// <summary>
        /// Hides the quantity panel and detaches it from PAll, so it has to be added again before
        /// it can be shown.
        /// </summary>
        public void Pic_Shoes_Close_Click_1(object sender, EventArgs e)
        {
            P_ShoesQuantity.Visible = false;
            PAll.Controls.Remove(P_ShoesQuantity);
        }
        /// <summary>
        /// Opens a temporary textbox at txt_ShoesDown's horizontal position. On Enter with text,
        /// the text goes into txt_ShoesDown and the size box numbered by the RightPic tag is
        /// selected, so tag 3 selects txt_ShoesSizeNew3. Enter always removes the temporary box;
        /// other keys leave it in place.
        /// </summary>
        public void txt_ShoesDown_Click(object sender, EventArgs e)
        {
            TextBox txtbox = new TextBox();
            txtbox.Name = "TXT_NewDown";
            txtbox.Size = new Size(txt_ShoesDown.Width, 35);
            txtbox.Left = txt_ShoesDown.Left;
            txtbox.Tag = 0;
            txtbox.KeyDown += (sndr, args) =>
            {
                if (args.KeyCode == Keys.Return)
                {
                    if (!string.IsNullOrWhiteSpace(txtbox.Text))
                    {
                        txt_ShoesDown.Text = txtbox.Text;
                        var Rpic = (PictureBox)P_Shoes_Sizes.Controls["RightPic"];
                        P_Shoes_Sizes.Controls["txt_ShoesSizeNew" + int.Parse(Rpic.Tag.ToString())].Select();
                    }
                    P_Shoes_Sizes_New.Controls.Remove(txtbox);
                }
            };
            ControlsStyle.TextBox_Effects(txtbox);
            txtbox.Font = ControlsStyle.coconFont[4];
            P_Shoes_Sizes_New.Controls.Add(txtbox);
            txtbox.Focus();
            txtbox.BringToFront();
        }
        public void Pic_NextInv_Click(object sender, EventArgs e)
        {
            NextPrevInvoice(true);
        }

        public void Pic_PrevInv_Click(object sender, EventArgs e)
        {
            NextPrevInvoice(false);
        }
         /// <summary>
         /// Finds the nearest invoice or order id after the current one (Forward) or before it,
         /// skipping records whose ManualId is "***", such as the buy/sell pairs created above. It
         /// opens the result in a new edit tab through GlobalVars.idParameter, and returns at once
         /// when no order is loaded, even in invoice mode.
         /// </summary>
         public void NextPrevInvoice(bool Forward)
        {
            if (order == null) return;
            string Simbol = ">";
            string Order = " ORDER BY invoiceid ASC LIMIT 1;";
            if (!Forward)
            {
                Simbol = "<";
                Order = " ORDER BY invoiceid DESC LIMIT 1;";
            }
            if (isInvoice)
            {
                GlobalVars.idParameter = GetVal1(MySQLClass.cmd1, "invoiceid", "invoices", "invoiceid " + Simbol + invoice.InvoiceId + " AND Manualid != '***' " + Order, true);
                // When there is no neighbour the query gives blank or 0, and no tab is opened.
                if (IsNullOrWhiteSpace(GlobalVars.idParameter) || long.Parse(GlobalVars.idParameter) == 0) return;
                StartForm.myHome.TabMethod("new", "InvoicesEdit", Functions.getLangStr("InvoiceEdit", ""));
            }
            else
            {
                // Turns " ORDER BY invoiceid" into " ORDER BY orderid" for the orders table.
                Order = Order.Replace("invoice", "order");
                GlobalVars.idParameter = GetVal1(MySQLClass.cmd1, "orderid", "orders", "orderid " + Simbol + order.OrderId + " AND Manualid != '***' " + Order, true);
                if (IsNullOrWhiteSpace(GlobalVars.idParameter) || long.Parse(GlobalVars.idParameter) == 0) return;
                StartForm.myHome.TabMethod("new", "OrdersEdit", Functions.getLangStr("OrderEdit", ""));
            }
        }

        /// <summary>
        /// Closes the clone panel, the new panel and the shoe conversion panel. It converts through
        /// MyOrderToInvoice only when the confirmation panel returns true.
        /// </summary>
        public void btn_ToInvoice_Click(object sender, EventArgs e)
        {
            panel_CloneInvoice.Visible = false;
            panel_NewPanel.Visible = false;
            PP.Controls.Remove(P_CONShoes);
            if (!ScreenMessages.GetPanel(getLangStr("ConverttoInvoice"), getLangStr("Convert"), true, true, true, getLangStr("OK"), getLangStr("Cancel"), false, null, null, null, 6, 7)) return;
            MyOrderToInvoice();
            editFun(null, null);
        }
        /// <summary>
        /// Categories are built only on the first click; later clicks just show the panel again.
        /// </summary>
        public void btn_TouchItemsCat_Click(object sender, EventArgs e)
        {
            PItemsAll.Visible = true;
            PItemsAll.BringToFront();

            if (PCats.Controls.Count > 0) return;

            // The option is a '|' list of item width and height, optionally followed by category
            // width and height. When the second pair is missing, categories take the item size.
            string ButtonSize = SystemOptions.GetVal("TouchScreen-ButtonSize");
            string[] BtnSize = ButtonSize.Split('|');
            lblItem.Size = new Size(int.Parse(BtnSize[0]), int.Parse(BtnSize[1]));
            try
            {
                lblCat.Size = new Size(int.Parse(BtnSize[2]), int.Parse(BtnSize[3]));  // reading with multiple values.. cuz originally ,, there is not last two inputs
            }
            catch { lblCat.Size = lblItem.Size; }

            // Grid capacity comes from the panel sizes, with a 5-pixel gap per tile. Example: an
            // 800-pixel panel with 95-pixel categories holds 800 / 100 = 8 columns.
            horCount = PItemsAll.Width / (lblCat.Width + 5);
            verCount = PCats.Height / (lblCat.Height + 5);
            verCount1 = PItems.Height / (lblItem.Height + 5);
            horCount1 = PItems.Width / (lblItem.Width + 5);
            LoadCat();
        }

        /// <summary>
        /// Fills PCats row by row, right to left, with up to verCount × horCount shoe categories;
        /// any further categories are not shown. The first one is highlighted and its items are
        /// loaded, then '+' tiles are added after the last item and after the last category.
        /// </summary>
        public void LoadCat()
        {
            List<Classes.Items> lst = TouchInvoiceItem.retreiveItemsShoes("");
            int count2 = 0;
            for (int i = 0; i < verCount; i++)
            {
                for (int j = 0; j < horCount && count2 < lst.Count; j++)
                {
                    Label lbl = getLbl(lst[count2++]);
                    if (count2 == 1) lbl.BackColor = ControlsStyle.getColor(0, 15, false);
                    PCats.Controls.Add(lbl);
                    int hargap = j * (lblCat.Width + 5) + 2;
                    int vargap = i * (lblCat.Height + 5) + 8;
                    // X is measured from the right edge. With PCats 800 wide and tiles 95 wide,
                    // column 0 sits at 800 − 2 − 100 = 698 and column 1 at 598.
                    lbl.Location = new Point(PCats.Width - hargap - (lblCat.Width + 5), vargap);
                }
            }
            if (lst.Count != 0)
            {
                putItemsCat(lst[0].ItemString);
                // The next free slot comes from the current control count: with 5 items and
                // horCount1 of 4, the '+' tile goes to column 1 of row 1.
                PutNewItem(PItems.Controls.Count % horCount1, PItems.Controls.Count / horCount1, "+", false);
            }
            PutNewItem(PCats.Controls.Count % horCount, PCats.Controls.Count / horCount, "+");
        }

        /// <summary>
        /// Adds a '+' tile with ItemId "new" at column i, row j, using the same right-aligned
        /// layout as LoadCat. It goes into PCats as a "c_cont" category or into PItems as an
        /// "a_store" item. A category tile is highlighted when it is the first one in PCats.
        /// </summary>
        public Label PutNewItem(int i = 0, int j = 0, string CatName = "+", bool parent = true)
        {
            Label tmpLbl;
            var tmp = new Classes.Items();
            tmp.ItemString = CatName;
            tmp.ItemId = "new";
            if (parent)
            {
                tmp.ItemType = "c_cont";
                tmpLbl = getLbl(tmp);
                tmpLbl.Text = CatName;
                if (PCats.Controls.Count == 0) tmpLbl.BackColor = ControlsStyle.getColor(0, 15, false);
                PCats.Controls.Add(tmpLbl);
                int hargap = i * (lblCat.Width + 5) + 2;
                int vargap = j * (lblCat.Height + 5) + 8;
                tmpLbl.Location = new Point(PCats.Width - hargap - (lblCat.Width + 5), vargap);
            }
            else
            {
                tmp.ItemType = "a_store";
                tmpLbl = getLbl(tmp);
                tmpLbl.Text = CatName;
                PItems.Controls.Add(tmpLbl);
                int hargap = i * (lblItem.Width + 5) + 2;
                int vargap = j * (lblItem.Height + 5) + 6;
                tmpLbl.Location = new Point(PItems.Width - hargap - (lblItem.Width + 5), vargap);

            }
            return tmpLbl;
        }
        #endregion
    }
}
