/*
 * Sets up the order form the first time its main panel PP paints, switches the form into a
 * read-only preview, and builds a report of an order's logged edits. PP_Paint may run many times,
 * but the firstTime flag lets its large setup block run only once. That block styles the panels,
 * localizes the captions, loads buy costs and currency rows for buy invoices, and attaches
 * A_Searcher lookups chosen by comboBox1's index and by system options. In preview mode for a
 * non-invoice, btn_Report is rewired to reportFunLog. reportFunLog turns the logged revisions of
 * orderId into two tables and renders them in InvoiceReport. LoadLogStatus fills the
 * status-history grid and then clears the shared GlobalVars.OiD.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Ionic.Zip;
using System.Drawing.Imaging;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using SelveLor.Style;
using System.Data.SqlClient;
using Suprema;
using SelveLor.Classes.Database;
using SelveLor.Properties;
using SelveLor.Orders.OrderFunction;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment : Form, IMessageFilter
    {
        /// <summary>
        /// Builds the accessible description from the invoice mode and the combo index. For
        /// example, an invoice with comboBox1 at index 3 gives "Order-Invoice-23", and a
        /// non-invoice at index 0 gives "Order-Invoice-10".
        /// </summary>
        public void AccessibleF1()
        {
            if (isInvoice)
                PP.AccessibleDescription = "Order-Invoice-2";
            else
                PP.AccessibleDescription = "Order-Invoice-1";

            PP.AccessibleDescription += comboBox1.SelectedIndex.ToString();
        }
        /// <summary>
        /// Locks the form for viewing only. It disables the top panel, the transfer controls and
        /// the totals, hides invoice navigation, and takes Save, Delete and New off PP.
        /// </summary>
        public void JustPreview()
        {
            PUp.Enabled= btn_Transfer.Enabled = txt_totalAmount.Enabled= LTotalMoney.Enabled = false;
            Pic_PrevInv.Visible = Pic_NextInv.Visible = false;
            // This default position holds only for invoices; the non-invoice branch below moves
            // btn_Back again, relative to the other buttons.
            btn_Back.Left = 810;
            PP.Controls.Remove(btn_Save);
            PP.Controls.Remove(btn_DeleteOrder);
            PP.Controls.Remove(btn_New);
            if (!isInvoice)
            {
                // btn_Save has just been removed from PP, but its Left value is still available,
                // so the freed slot becomes the anchor. Report takes Save's place, and Invoice and
                // Back each sit 80 pixels further left than the button before them.
                btn_Report.Left = btn_Save.Left;
                btn_Invoice.Left = btn_Report.Left - 80;
                btn_Back.Left = btn_Invoice.Left - 80;
                btn_Invoice.Visible = true;
                btn_Invoice.Icon = Properties.Resources.Process;
                btn_Invoice.labelText = "تراجع";
                btn_Report.labelText = "التعديلات";
                // Swaps the print handler for the edit-log report. The removal only has an effect
                // if reportFun was attached earlier.
                btn_Report.Click -= reportFun;
                btn_Report.Click += reportFunLog;
            }
            else
                PP.Controls.Remove(btn_Report);
            btn_Back.Enabled = true;
        }
        /// <summary>
        /// Builds a grid of item quantities per logged revision, plus a table of who made each
        /// revision and when, then renders both in InvoiceReport. Each element of L is one logged
        /// version of the order, read through the log command.
        /// </summary>
        public void reportFunLog (object sender, EventArgs e)
        {
            List<Classes.Orders> L = Classes.Orders.ListOrders(orderId, true, 0, MySQLClass.CmdLog);

            // With no logged versions, it hides the report, shows a status-bar notice and stops
            // before any table is built.
            if (L.Count == 0)
            {
                InvoiceReport.Visible = false;
                ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("NoResults"), true, 20, 850, 60, 488, 2000);
                return;
            }
            // Collects each distinct item id across all revisions, in first-seen order, so each
            // item gets exactly one row even if it appears in several revisions.
            List<string> listitms = new List<string>();
            L.ForEach(ord => ord.OrderDetailList.ForEach(odt=>
            { if (!listitms.Contains(odt.theItemId)) listitms.Add(odt.theItemId); }));

            
            InvoiceReport.Reset();
            InvoiceReport.Top = PUp.Top;
            InvoiceReport.LocalReport.ReportPath = ("SystemFiles/Reports/Orders_Log_Report.rdlc");
            ReportMethods rD = new ReportMethods("SystemFiles/Reports/Orders_Log_Report.rdlc");
            List<object> L1 = new List<object>();
            int colc = 1;
            DataTable d = new DataTable();
            // One column for the row number, one for the item name and one per revision. For
            // example, 3 revisions give C1 to C5.
            for (int i = 1; i <= (L.Count + 2); i++)
                d.Columns.Add(String.Format($"C{i}"));
            // L1 is a flat list of triples: header text, bound column name and width. SetColumns
            // reads it for Tablix1; colc keeps the names in step with the DataTable columns.
            L1.Add("#"); L1.Add("C" + colc++); L1.Add(30); L1.Add("اسم الصنف"); L1.Add("C" + colc++); L1.Add(150);
            for (int i = 1; i <= L.Count; i++)
            {
                L1.Add(String.Format($"تعديل #{i}")); L1.Add("C" + colc++); L1.Add(30);
            }
            rD.SetColumns(L1.ToArray(), null, "Tablix1");
            
            { int no = 0; OrdersDet od = null;
                for (int i = 0; i < listitms.Count; i++)
                {
                    no++;
                    List<string> row = new List<string>();
                    row.Add(no.ToString());
                    row.Add(Classes.Items.retreiveItemString(listitms[i]));
                    od = null;
                    // For each revision, it shows the item's quantity as an absolute value, or " -
                    // " if that revision lacks the item. Find returns only the first matching
                    // detail, so a repeated item in one revision shows just its first quantity.
                    for (int j = 0; j < L.Count; j++)
                    {
                        od = L[j].OrderDetailList.Find(idt => idt.theItemId == listitms[i]);
                        if (od == null) row.Add(" - ");
                        else row.Add(Math.Abs(od.Quantity).ToString());

                    }
                    // Each row has 2 + L.Count values, which matches the column count created
                    // above.
                    d.Rows.Add(row.ToArray());
                }
            }
            // Second data source, with four columns: revision label, user name, timestamp and
            // status text.
            DataTable d2 = new DataTable();
            for (int i=1;i<=4;i++)
                d2.Columns.Add(String.Format($"C{i}"));

            for (int i = 0; i < L.Count; i++)
            {
                UsersLog l = new UsersLog();
                // The revision's Dumplogid selects the user-log entry that supplies the user and
                // the time of that edit.
                l.retreiveUsersLog(L[i].Dumplogid.ToString());
                // The status text is filled only when orderstatus is positive; zero or negative
                // values leave the cell empty.
                d2.Rows.Add(String.Format($"تعديل #{i+1}"), Users.retriveUserString(l.UserId.ToString()), l.TDate.ToString(GlobalVars.DateTimeFormat), L[i].orderstatus > 0 ?
                    Classes.OrderStatus.Retrieveorderstatus(L[i].orderstatus.ToString()).StatusStr
                   : "" );
            }
            LLL.Visible = false;
            InvoiceReport.Visible = true;
            // The title uses order.OrderId, while the data above was loaded with the orderId
            // field.
            InvoiceReport.LocalReport.DisplayName = $"سجل التعديلات {order.OrderId}";
            InvoiceReport.LocalReport.EnableExternalImages = true;
            List<ReportParameter> p = new List<ReportParameter>();
            // When the account text is Hebrew, the report font switches to Arial instead of the
            // form's first style font.
            if (Global.Functions.IsHebrew(txt_AccountString.Text))
                p.Add(new ReportParameter("P_FontName", "Arial"));
            else
                p.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            // The cover and footer images are fetched over HTTP from the files host and port. This
            // is why external images are enabled above.
            p.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/cover.png"));
            p.Add(new ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/footer.png"));
            p.Add(new ReportParameter("W_ReportTitle", $"سجل التعديلات {order.OrderId}"));
            InvoiceReport.LocalReport.SetParameters(p);
            // Clearing first means that repeated clicks replace the DS and DS1 sources rather than
            // adding more of them.
            InvoiceReport.LocalReport.DataSources.Clear();
            ReportDataSource rd = new ReportDataSource("DS", d);
            ReportDataSource rd1 = new ReportDataSource("DS1", d2);
            InvoiceReport.LocalReport.DataSources.Add(rd);
            InvoiceReport.LocalReport.DataSources.Add(rd1);
            InvoiceReport.RefreshReport();
        }
        /// <summary>
        /// Runs on every repaint of PP. Only the focus handoff runs each time; everything after the
        /// firstTime check is one-time setup.
        /// </summary>
        public void PP_Paint(object sender, PaintEventArgs e)
        {
            // Gives focus once to a pending new-item textbox, and only when no item-search textbox
            // is registered. Nulling the reference stops later repaints from pulling focus back.
            if (GlobalVars.orders_new_item_textbox != null && GlobalVars.ItemSearchTextBox == null)
            {
                GlobalVars.orders_new_item_textbox.Focus();
                GlobalVars.orders_new_item_textbox = null;
            }
            if (firstTime == false)
                return;
            PP.Controls.Add(PItemInfo);
            // The flag is cleared before the rest of the setup, so an exception further down still
            // leaves the setup marked as done.
            firstTime = false;
            PP.BackColor = ControlsStyle.getColor(0, 0);
            // The second argument selects the style variant; PTransfer and PItemsAll use variant
            // 0, and the other panels use variant 1.
            ControlsStyle.PanelBackground(PInformation, 1, 4);
            ControlsStyle.PanelBackground(PItemInfo, 1, 4);
            ControlsStyle.PanelBackground(P_SerialNew, 1, 4);
            ControlsStyle.PanelBackground(PSerial, 1, 4);
            ControlsStyle.PanelBackground(P_Costs, 1, 4);
            ControlsStyle.PanelBackground(P_ItemsStores, 1, 4);
            ControlsStyle.PanelBackground(P_ShoesQuantity, 1, 4);
            ControlsStyle.PanelBackground(PDown, 1, 4);
            ControlsStyle.PanelBackground(PInfo, 1, 4);
            ControlsStyle.PanelBackground(PUp, 1, 4);
            ControlsStyle.PanelBackground(PTransfer, 0, 4);
            ControlsStyle.PanelBackground(PpartComplete, 1, 4);
            ControlsStyle.PanelBackground(PTab, 1, 4);
            ControlsStyle.PanelBackground(PItemsAll, 0, 4);
            ControlsStyle.PanelBackground(PCats, 1, 4);
            ControlsStyle.PanelBackground(PItems, 1, 4);
            ControlsStyle.PanelBackground(P_Status, 1, 4);

            LLL.BringToFront();
            // Images are read from disk relative to the working directory. Several picture boxes
            // share the same Image instance rather than loading their own copies.
            Pic_Close.Image = Close.Image = Image.FromFile("SystemFiles/V-Imgs/win8DownArrowWhite.png");
            Pic_Shoes_CLose_New.Image = Pic_Shoes_Close.Image = Pic_Close_CONShoes.Image = Pic_Close.Image;
            P_ScrollUP.Image = Scroll_U.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_u.png");
            P_ScrollDown.Image = Scroll_D.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_d.png");

            LineLabel.Width = 2;
            LLL.BackColor = Color.White;
            LLL.ForeColor = ControlsStyle.getColor(0, 0);
            PItemInfo.BackColor = ControlsStyle.getColor(1, 15);

            LAllStores.Font = ControlsStyle.coconFont[5];
            LCurrentStore.Font = ControlsStyle.coconFont[5];
            btn_CostDetails.ForeColor=  Color.White;
            LSellAccount.Text  = Global.Functions.getLangStr("SalesRevenue");
            LBuyAccount.Text  = Global.Functions.getLangStr("CostGoodsSold");
            LTaxes.Text  = Global.Functions.getLangStr("Tax");
            LDiscounts.Text  = Global.Functions.getLangStr("Discount");
            label3.Text  = Global.Functions.getLangStr("Search");
            label2.Text  = Global.Functions.getLangStr("Cars");
            LCurr1.Text  = Global.Functions.getLangStr("Currency");
            LCurr2.Text  = Global.Functions.getLangStr("CurrencyValue");
            lbl_state.Text  = Global.Functions.getLangStr("Status");
            label5.Text  = Global.Functions.getLangStr("Search");
  
            btn_AddImage.Text= Global.Functions.getLangStr("Attach");
            btnDeleteSelectedImage.Text= Global.Functions.getLangStr("Delete");
            btn_Save.labelText = Global.Functions.getLangStr("Save");
            btn_New.labelText = Global.Functions.getLangStr("New");
            btn_DeleteOrder.labelText = Global.Functions.getLangStr("Delete");
            // The invoice button reads "Undo" when viewing a log or an archived order, and
            // "Invoice" otherwise.
            btn_Invoice.labelText = IsLog  || (order != null && order.archived) ? Global.Functions.getLangStr("Undo") : Global.Functions.getLangStr("Invoice");
            btn_Report.labelText = Global.Functions.getLangStr("Print");
            btn_Back.labelText = Global.Functions.getLangStr("Back");
            btn_RepTax.Text= Global.Functions.getLangStr("InvReportTaxOrg");
            btn_ConsignmentReport.Text= Global.Functions.getLangStr("ConsignmentReportOrg");
            lbl_OutDateState.Text  = Global.Functions.getLangStr("DateStatus");
            LNoteInVis.Text  = Global.Functions.getLangStr("NoteNotAppear");
            button1.Text  = Global.Functions.getLangStr("OrderReport");
            button2.Text  = Global.Functions.getLangStr("OrderImageReport");
            button3.Text  = Global.Functions.getLangStr("OrderEnglishReport");
            btn_StoresOrder.Text  = Global.Functions.getLangStr("OrderStoreReport");
            btn_Transfer.Text  = Global.Functions.getLangStr("Transfer");
            label1.Text  = Global.Functions.getLangStr("Amount");
            LAllStores.Text  = Global.Functions.getLangStr("AllStores");
            LAmountAllWithout.Text  = Global.Functions.getLangStr("Amount") + ' ' + Global.Functions.getLangStr("Without") + ' ' + Global.Functions.getLangStr("Invoice");
            LAmountAllWith.Text  = Global.Functions.getLangStr("Amount");
            LCurrentStore.Text  = Global.Functions.getLangStr("CurrentStore");
            LAmountCurrWithout.Text  = Global.Functions.getLangStr("Amount") + ' ' + Global.Functions.getLangStr("Without") + ' ' + Global.Functions.getLangStr("Invoice");
            LAmountCurrWith.Text  = Global.Functions.getLangStr("Amount");
            LItemPrice.Text  = Global.Functions.getLangStr("Cost");

           
            btm_CloneOrder.Text = Global.Functions.getLangStr("CopyOrder");
            btn_CloneSellOrder.Text = Global.Functions.getLangStr("OrderSell");
            btn_CloneBuyOrder.Text = Global.Functions.getLangStr("OrderBuy");

            // OrderTabs receives this form; the instance is not kept here.
            OrderTabs OT = new OrderTabs(this);

            orderEXPControl = new List<OrderEXPControl>();
            // Records how many controls PAllCosts holds before any cost rows are added. rscindex
            // and the row list are reset for the rows built below.
            NumOfP2Controls = PAllCosts.Controls.Count;
            int i = 0;
            rscindex = 0;
            // Only for buy invoices: copies the invoice currency into the cost-currency fields and
            // loads the invoice's per-item buy costs. Any exception in this block is swallowed, so
            // the form still opens.
            if (isInvoice && isbuy)
                try
                {
                    if (money != null)
                    {
                        txt_CostCurrStr.Enabled = false;
                        txt_CostCurrStr.Text = txt_Curr1.Text;
                        lbl_CostCrrId.Text = lbl_Curr1.Text;
                        txt_CostCurrVal.Text = txt_Curr2.Text;
                        txt_CostCurrStr.Enabled = true;
                    }

                    LoadItemsBuyCost(ItemsBuyCost.AllItemsBuyCost(invoice.InvoiceId.ToString()), false);
                    if (obuycost != null)
                    {
                        // P2 is shown only while LoadItemCost runs, then hidden again.
                        obuycost.P2.Visible = true;
                        obuycost.LoadItemCost();
                        obuycost.P2.Visible = false;
                    }
                }
                catch
                {
                   
                }
            if (money != null)
            {
                // Each money detail of type "C" with a nonzero MoneyNeg becomes one cost row. i is
                // left at the number of rows created.
                var curradd = money.MoneyDetailList.FindAll(det => det.MoneyDetType.Equals("C") && det.MoneyNeg != 0);
                for (i = 0; i < curradd.Count; i++)
                {
                    newRecord(curradd[i]);
                }
            }
            
            // Pads with empty rows up to NumofP2Records. For example, 2 existing cost rows and
            // NumofP2Records of 5 add 3 blanks. With money null, i is 0 and all rows are blank; if
            // the existing rows already reach the limit, no blanks are added.
            for (; i < NumofP2Records; i++)
                newRecord(null);
            orderItems1();

             // The order-connection and employee lookups exist only when their system option is
             // exactly "Y".
             if (SystemOptions.GetVal("Order-Connect-RelationShip") == "Y")
                       new A_Searcher(P_OrderConnect, PTab, txt_OrderConnect, lbl_OrderConnect, lbl_AccidConnect, txt_OrderConnect,
                        "Order",
                       4, 4, 0, false, false, true);
             if(SystemOptions.GetVal("Order-Emp-RelationShip")=="Y")
                      new A_Searcher(P_Employee, PTab, txt_EmpString,
                      lbl_EmpId, lbl_EmpId, txt_EmpString
                      , "Employee",
                      4, 4, 0, false, false, true);

            new A_Searcher(PInformation, PTab, txt_otherAccountString,
                lbl_OtherAccountId, lbl_OtherAccountId, txt_otherAccountString,
                "AccountChild",
                4, 4, 0, false, false, true);

            new A_Searcher(PInformation, PTab, txt_CarStr,
                lbl_CarId, lbl_CarId, txt_CarStr,
                "Resource",
                4, 4, 0, false, false, true);
            // The barcode searcher is created only when BarCode_NewSearch is off. When the shoes
            // barcode-map option is "Y", the lookup kind gets a "Map" suffix; the shoes and gold
            // flags are copied onto the searcher after construction.
            if (!BarCode_NewSearch)
            {
                AddByBarCodeSearcher = new A_Searcher(PUp, PP, txt_BarCode,
                lblBarCodeItemId, lbl_BarCodeId, txt_BarCode,
                "ItemBarCode"+ (SystemOptions.GetVal("Invoice-Shoes-Map-Barcode") == "Y" ? "Map" : ""),
                4, 4, 0, true, EnableItemUnitEquivalent, true, false, null, null, null, this);
               
                AddByBarCodeSearcher.Enable_Spec_Shoes_Barcode = Enable_Spec_Shoes_Barcode;
               AddByBarCodeSearcher.Enable_Gold = GoldSys;
                
            }

            // The account lookup kind follows the order type: indexes 0 and 3 search buy accounts,
            // 1 and 4 search sell accounts, and 2 searches machine accounts. Any other index
            // attaches no account searcher.
            switch (comboBox1.SelectedIndex)
                {
                    case 0:
                    case 3:
                        new A_Searcher(
                                                        PUp,
                                                        PP,
                                                        txt_AccountString,
                                                        lbl_AccountId,
                                                        lbl_AccountId,
                                                        LAccountName,
                                                        txt_AccountString,
                                                        "AccountChildBuy",
                                                        4,
                                                        4,
                                                        0);
                        break;
                    case 1:
                    case 4:
                        new A_Searcher(
                                                     PUp,
                                                     PP,
                                                     txt_AccountString,
                                                     lbl_AccountId,
                                                     lbl_AccountId,
                                                     LAccountName,
                                                     txt_AccountString,
                                                     "AccountChildSell",
                                                     4,
                                                     4,
                                                     0);
                        break;
                    case 2:
                        new A_Searcher(
                                                    PUp,
                                                    PP,
                                                    txt_AccountString,
                                                    lbl_AccountId,
                                                    lbl_AccountId,
                                                    LAccountName,
                                                    txt_AccountString,
                                                    "AccountChildMachine",
                                                    4,
                                                    4,
                                                    0);
                        break;
                }
              // These searchers attach to the textbox's own parent and grandparent, so they follow
              // wherever the field sits in the layout.
              new A_Searcher(
                  txt_ProjectString.Parent,
                  txt_ProjectString.Parent.Parent,
                  txt_ProjectString,
                  lblProject,
                  lblProject,
                  txt_ProjectString,
                  "Project",
                  4,
                  4,
                                    0, false, false, true);
          
              new A_Searcher(
                  txt_StoreString.Parent,
                  txt_StoreString.Parent.Parent,
                  txt_StoreString,
                  lbl_StoreId,
                  lbl_StoreId,
                  txt_StoreString,
                  "Store",
                  4,
                  4,
                                    0, false, false, true);
           new A_Searcher(PUp,
                      PP,
                      tbResource,
                      lblResource,
                      lblResource,
                      tbResource,
                      "Resource",
                      4,
                      4,
                                   0, false, false, true);

           new A_Searcher(
                  txt_BuyAccountString.Parent,
                  txt_BuyAccountString.Parent.Parent,
                  txt_BuyAccountString,
                  lbl_BuyAccountId,
                  lbl_BuyAccountId,
                  txt_BuyAccountString,
                  "AccountChild",
                  4,
                  4,
                                      0, false, false, true);
           new A_Searcher(
                 txt_SellAccountString.Parent,
                 txt_SellAccountString.Parent.Parent,
                 txt_SellAccountString,
                 lbl_SellAccountId,
                 lbl_SellAccountId,
                 txt_SellAccountString,
                 "AccountChild",
                 4,
                 4,
                                     0, false, false, true);

            new A_Searcher(PTransfer, PP, tbTransferAccount,
            lbl_TransferAccount, lbl_TransferAccount, tbTransferAccount,
            "User",
            4, 4, 0, false, false, true);

            // Simple invoices get no box-account lookup.
            if (!SimpleInvoice)
                  new A_Searcher(
                  txt_BoxAccountString.Parent,
                  txt_BoxAccountString.Parent.Parent,
                  txt_BoxAccountString,
                  lbl_BoxAccountId,
                  lbl_BoxAccountId,
                  txt_BoxAccountString,
                  "AccountChild",
                  4,
                  4,
                                      0, false, false, true);
            // In multi-store mode, the single store field and the other-account field are hidden.
            if (MStores)
            {
                txt_StoreString.Visible = LStore.Visible = lbl_StoreId.Visible = txt_otherAccountString.Visible = lbl_OtherAccountId.Visible = LOtherAccount.Visible = false;
            }
            timer3.Enabled = true;
            try
            {
                // When the privilege is "F", the store field is disabled and lbl_StoreId is tagged
                // false, keeping the field white rather than greyed. A missing privilege key
                // throws, and the empty catch leaves the field editable.
                if (GlobalVars.PrivilegesTable["Transfer-To-Other-Store"].ToString().Equals("F"))
                {
                    txt_StoreString.Enabled = false;

                    lbl_StoreId.Enabled = false;
                    lbl_StoreId.Tag = false;
                    txt_StoreString.BackColor= Color.White;
                }
            }
            catch { }
            // The top panel gets an alternate color only when ColorMoney.txt exists and the order
            // type index is 0 or 4.
            if (File.Exists("ConfigFiles//ColorMoney.txt") && (comboBox1.SelectedIndex == 0 || comboBox1.SelectedIndex == 4))
                PUp.BackColor = ControlsStyle.getColor(6, 0);

        }
        /// <summary>
        /// Fills the status-history grid. A log view uses the id in GlobalVars.OiD, and a normal
        /// view uses the current order's id. Id columns are hidden and the Data column wraps, with
        /// rows sized to fit. Any failure leaves the grid as it was.
        /// </summary>
        public void LoadLogStatus()
        {
 
            try
            {
                dgv_StatusLog.DataSource = OrderStatusLog.LogDataTable(IsLog ? GlobalVars.OiD : order.OrderId.ToString());
                dgv_StatusLog.Columns["userid"].Visible = false;
                dgv_StatusLog.Columns["StatusId"].Visible = false;
                dgv_StatusLog.Columns["testdata"].Visible = false;
                ControlsStyle.FillDgvFit(dgv_StatusLog, new[] { Global.Functions.getLangStr("UserName"), Global.Functions.getLangStr("Time") });
                dgv_StatusLog.Columns[Global.Functions.getLangStr("Data")].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgv_StatusLog.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                dgv_StatusLog.ScrollBars = ScrollBars.Vertical;
            }
            catch
            {
            }
            // Clears the shared id after every call, whether or not loading succeeded, so a later
            // form does not pick up a stale log id.
            GlobalVars.OiD= "";
        }

    }
}
