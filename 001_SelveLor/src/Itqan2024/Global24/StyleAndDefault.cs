/*
 * These static helpers set up the look and layout of an Orders24 form from three values kept on
 * the form: its form type, operation type and process type. SetFormType stores those values,
 * creates fresh order, invoice and money objects when adding, and then rebuilds the footer.
 * SetTitle, ArrangeHeader, AddTabs and FooterPanels all read the same fields, so they depend on
 * SetFormType having run first. InvoiceClosedStyle recolours the title and enables or disables the
 * save and close buttons for invoice closing, then runs the footer arrangement again. Global flags
 * in GlobalVars and StaticVars are read on every call, so changing them only takes effect when a
 * method is called again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using System.Threading.Tasks;
using SelveLor.Global;
using SelveLor.Classes;
using SelveLor.Orders;
using SelveLor.Style;
using MySql.Data.MySqlClient;
using SelveLor;
using SelveLor.Itqan2024.Global24;
using SelveLor.Welcome;

using SelveLor.Orders.OrderFunction;

using SelveLor.Itqan2024.Helper24.Helpers;
using SelveLor.Classes.Database;




namespace SelveLor.Itqan2024.Global24
{
    /// <summary>
    /// Keeps no fields of its own; each method reads and writes the Orders24 instance it is given,
    /// together with the global flag classes.
    /// </summary>
    public class StyleAndDefault
    {
        /// <summary>
        /// Gives the PP host its colour from getColor(0, 0) and calls PanelBackground with the same
        /// (1, 4) arguments on each content panel. It then loads several images by relative path.
        /// </summary>
        static public void PaintPanels( Orders24 form )
        {
            //Set Panel Background Style
            form.PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(form.P1, 1, 4);
            
            ControlsStyle.PanelBackground(form.P2, 1, 4);
            ControlsStyle.PanelBackground(form.P_ItemAll, 1, 4);
            ControlsStyle.PanelBackground(form.P_ItemCost, 1, 4);
            ControlsStyle.PanelBackground(form.PAll, 1, 4);
            ControlsStyle.PanelBackground(form.P2N21, 1, 4);

            ControlsStyle.PanelBackground(form.P_Accounts, 1, 4);
            ControlsStyle.PanelBackground(form.P_SubItemsAll_Alm, 1, 4);
            ControlsStyle.PanelBackground(form.P_SubItem_Alm, 1, 4);
            
            ControlsStyle.PanelBackground(form.P_SubItemsAlmProdAll, 1, 4);
            ControlsStyle.PanelBackground(form.P_SubItemsAlmProd, 1, 4);
            ControlsStyle.PanelBackground(form.P_SubItemsAll, 1, 4);
            ControlsStyle.PanelBackground(form.P_SubItems, 1, 4);
            ControlsStyle.PanelBackground(form.P_Flow_Total, 1, 4);
            ControlsStyle.PanelBackground(form.P_Total, 1, 4);
            ControlsStyle.PanelBackground(form.P_Total_Tax, 1, 4);
            ControlsStyle.PanelBackground(form.P_Total_Disc, 1, 4);
            ControlsStyle.PanelBackground(form.P_Total_TaxDisc, 1, 4);
            
            ControlsStyle.PanelBackground(form.P_CostAcc, 1, 4);
            ControlsStyle.PanelBackground(form.P_BuyAcc, 1, 4);
            ControlsStyle.PanelBackground(form.P_Store, 1, 4);
            ControlsStyle.PanelBackground(form.P_StoreAcc, 1, 4);
            ControlsStyle.PanelBackground(form.P_SellAcc, 1, 4);
            ControlsStyle.PanelBackground(form.P_IncommingAcc, 1, 4);
            ControlsStyle.PanelBackground(form.PImages,1,4);
            ControlsStyle.PanelBackground(form.PLoading, 1, 4);
            ControlsStyle.DateTimePicker_LangProblem(form.txt_Date);
            ControlsStyle.DateTimePicker_LangProblem(form.txt_GetDate);
            form.LWait.Font = ControlsStyle.coconFont[7];
            // A chained assignment sets all four separator labels to a width of 2 pixels.
            form.LineLabelSubItemAlm.Width = form.LineLabelSubItem.Width = form.LineLabel.Width = form.LineLabel1.Width =  2;
            // Relative paths resolve against the process working directory, and Image.FromFile
            // throws FileNotFoundException if the SystemFiles folder is not there.
            form.pictureBox1.Image = Image.FromFile("SystemFiles/Win8/Dashboard/loading.gif");

            form.Pic_Switch.Image = Image.FromFile("SystemFiles/S-Icons/Update.png");
            form.Scroll_U_1.Image = form.Scroll_U.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_u.png");
            form.Scroll_D_1.Image = form.Scroll_D.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_d.png");
        }

        /// <summary>
        /// Picks one of three visibility schemes: FIFO24 is checked first, so it wins when STN is
        /// also set; otherwise STN is used; otherwise the default. After that, the tax, discount
        /// and note settings apply to every scheme.
        /// </summary>
        static public void FooterPanels(Orders24 form)
        {
            bool isInvoice = form.formType == FormType.Invoice;

            if (GlobalVars.FIFO24)
            {
               
                bool isBuy = form.opType == OpType.Buy;
                bool isSell = form.opType == OpType.Sell;
                bool isRSell = form.opType == OpType.ReturnSell;
                bool isRBuy = form.opType == OpType.ReturnBuy;
                // The closed state is read once here and reused for the account panels, the widths
                // and the flow direction below.
                bool isClosed = InvoiceCloseFun.IsInvoiceClosed(form);


                form.P_Store.Visible = isInvoice || StaticVars.ShowStoresBox;
                form.P_StoreAcc.Visible = isInvoice || StaticVars.ShowStoresBox;

                // The cost and incoming panels appear only on sell and return-sell invoices.
                form.P_CostAcc.Visible = (isSell || isRSell) && isInvoice;
                form.P_IncommingAcc.Visible = (isSell || isRSell) && isInvoice;

                // At most one of these four account panels is visible, chosen by opType, and all
                // four are hidden once the invoice is closed.
                form.P_BuyAcc.Visible = isBuy && isInvoice && !isClosed;
                form.P_SellAcc.Visible = isSell && isInvoice && !isClosed;
                form.P_RSellAcc.Visible = isRSell && isInvoice && !isClosed;
                form.P_RBuyAcc.Visible = isRBuy && isInvoice && !isClosed;


                // Example: with flowLayoutPanel1 800 wide, P_BuyAcc 200 and P_Store 150, an open
                // buy or return-sell invoice gets 800-200-150-15=435; in every other case the
                // result is 635. The P_BuyAcc width is subtracted even for return sell, where
                // P_RSellAcc is the panel shown.
                if ((isBuy || isRSell) && isInvoice && !isClosed)
                    form.flow_StoreAcc.Width = form.flowLayoutPanel1.Width - form.P_BuyAcc.Width - form.P_Store.Width - 15;
                else
                    form.flow_StoreAcc.Width = form.flowLayoutPanel1.Width - form.P_Store.Width - 15;

                // For return-sell invoices, the income/cost flow takes the full width minus 5;
                // otherwise P_SellAcc's width and 15 are subtracted.
                if (isRSell && isInvoice)
                    form.flow_IncommeCost.Width = form.flowLayoutPanel2.Width - 5;
                else
                    form.flow_IncommeCost.Width = form.flowLayoutPanel2.Width - form.P_SellAcc.Width - 15;


                // The flow direction is tied to the closed state and is set again on each call, so
                // it follows the invoice when it gets closed.
                if (!isClosed)
                {
                    form.flow_StoreAcc.FlowDirection = FlowDirection.RightToLeft;
                    form.flow_IncommeCost.FlowDirection = FlowDirection.RightToLeft;
                }
                else
                {
                    form.flow_StoreAcc.FlowDirection = FlowDirection.LeftToRight;
                    form.flow_IncommeCost.FlowDirection = FlowDirection.LeftToRight;
                }
            }
            else if(GlobalVars.STN)
            {
                form.P_CostAcc.Visible =false;
                form.P_IncommingAcc.Visible = false;
                form.P_Store.Visible = isInvoice || StaticVars.ShowStoresBox;
                form.P_StoreAcc.Visible = isInvoice || StaticVars.ShowStoresBox;

                // P_RSellAcc and P_RBuyAcc are not set in this branch or the default branch, so
                // they keep whatever visibility they already had.
                form.P_BuyAcc.Visible = false;
                form.P_SellAcc.Visible = false;
            }
            else
            {
                // True for Buy and ReturnSell; the cost and incoming panels show only for the
                // other op types, and only on invoices.
                bool isBuyReturn = form.opType == OpType.Buy || form.opType == OpType.ReturnSell;


                form.P_CostAcc.Visible = !isBuyReturn && isInvoice;
                form.P_IncommingAcc.Visible = !isBuyReturn && isInvoice;

                form.P_Store.Visible = isInvoice || StaticVars.ShowStoresBox;
                // Unlike the other branches, P_StoreAcc here ignores ShowStoresBox and shows only
                // for invoices.
                form.P_StoreAcc.Visible = isInvoice;

                form.P_BuyAcc.Visible = false;
                form.P_SellAcc.Visible = false;
            }

            //Discount , and Tax footer panel is not visibele for summary and stock catalog
            form.P_Tax.Visible = isInvoice;
            form.P_Disc.Visible = isInvoice;


            // Width is computed from the old Right before Left moves, so the right edge stays in
            // place. Example: Right 600 and txt_NoteInVis.Left 100 give Width 500 at Left 100. A
            // second call gives the same result, which matters because InvoiceClosedStyle calls
            // this again.
            if (isInvoice)
            {
                form.L_NoteNotAppear.Visible = false;
                form.txt_NoteInVis.Visible = false;
                form.txt_Note.Width = form.txt_Note.Right - form.txt_NoteInVis.Left;
                form.txt_Note.Left = form.txt_NoteInVis.Left;
            }
        }

        /// <summary>
        /// Builds the footer button list in display order: Save (left out for archive orders),
        /// Print, then an optional close, convert or undo button, then Back. That list is handed to
        /// ArrangeButtonsNew.
        /// </summary>
        static public void FooterArrangeButton(Orders24 form)
        {
            
            List<Control> arrbtn = new List<Control>();
            if(form.formType != FormType.ArchiveOrder)
                arrbtn.Add(form.btn_Save);
          
            arrbtn.Add(form.btn_Print);
            // The close button is added only when editing an invoice that is not yet closed, with
            // invoice closing enabled.
            if (StaticVars.EnableInvoiceClosing && form.formType == FormType.Invoice && form.ProcessType == ProcessType.Edit)
            {

                bool isClosed = InvoiceCloseFun.IsInvoiceClosed(form);

                if (StaticVars.EnableInvoiceClosing && !isClosed)
                    arrbtn.Add(form.btn_CLose);
            }

            else if (form.formType == FormType.Order && form.ProcessType == ProcessType.Edit)
            {
                arrbtn.Add(form.btn_ConvertOrder);
            }
            else if(form.formType == FormType.ArchiveOrder)
            {
                // Archive orders reuse the convert button with the Process icon and an "Undo"
                // label. This changes the button itself, so the new icon and label stay for later
                // calls.
                form.btn_ConvertOrder.Icon = SelveLor.Properties.Resources.Process;
                form.btn_ConvertOrder.labelText = Functions.getLangStr("Undo");
                arrbtn.Add(form.btn_ConvertOrder);
            }

            arrbtn.Add(form.btn_Back);
            
            // The buttons are anchored at P2.Right and btn_Save.Top even when Save is not in the
            // list. Spacing is 10 for three or more buttons; for example, Print, Convert and Back
            // on an archive order give 3, so 10.
            ControlsStyle.ArrangeButtonsNew(form.PP, form.P2.Right, form.btn_Save.Top, arrbtn.Count >= 3 ?10:5,false,arrbtn.ToArray());
        }

        /// <summary>
        /// A tax or discount total panel shows only when the selected item has a positive id, and
        /// the combined panel shows when either one does. The width is one slot of P_Total.Width+6
        /// per visible panel; for example, P_Total 150 with only a tax selected gives 156*3=468.
        /// </summary>
        static public void FooterArrangeSummation(Orders24 form)
        {
            // Any exception, such as an InvalidCastException when SelectedValue is not a Taxes or
            // Discounts object, is swallowed and leaves the panels and width as they were.
            try
            {
                Taxes tax = form.cmb_TaxType.SelectedValue != null ? (Taxes)form.cmb_TaxType.SelectedValue : null;
                Discounts disc = form.cmb_DiscType.SelectedValue != null ? (Discounts)form.cmb_DiscType.SelectedValue : null;
                form.P_Total_Tax.Visible = (tax != null && tax.TaxId>0);
                form.P_Total_Disc.Visible = (disc != null && disc.DiscountId>0);
                form.P_Total_TaxDisc.Visible = (form.P_Total_Tax.Visible || form.P_Total_Disc.Visible);

                form.P_Flow_Total.Width = (form.P_Total.Width + 6) * (1 + (form.P_Total_Tax.Visible ? 1 : 0) + (form.P_Total_Disc.Visible ? 1 : 0) + (form.P_Total_TaxDisc.Visible ? 1 : 0));
            }
            catch { }

        }


        /// <summary>
        /// Creates A_Searcher instances that pair each header or footer text box with its id label
        /// and a lookup key. It contains no await, so as an async void it runs synchronously to the
        /// end.
        /// </summary>
        public static async void Searchers(Orders24 form)
        {
            if (StaticVars.InvoiceBarcode)
            {
                // Only the barcode searcher is stored on the form, and only when InvoiceBarcode is
                // set. ShoesMap adds a suffix to its key, giving "ItemBarCodeMap".
                form.AddByBarCodeSearcher = new A_Searcher(form.P1, form.PP, form.txt_Barcode, form.lblBarCodeItemId, form.lbl_Barcode, form.txt_Barcode, "ItemBarCode" + (StaticVars.ShoesMap ? "Map" : ""), 4, 4, 0, true, StaticVars.EnableItemUnitEquivalent,true,true,null, form.DB24.cmd24, form);
                form.AddByBarCodeSearcher.Enable_Spec_Shoes_Barcode = StaticVars.Enable_Spec_Shoes_Barcode;
                form.AddByBarCodeSearcher.Enable_Gold = StaticVars.GoldSys;
                form.AddByBarCodeSearcher.ShoesMap = StaticVars.ShoesMap;
            }

            A_Searcher itembarcodesearcher = new A_Searcher(form.txt_SearchStr.Parent, form.txt_SearchStr.Parent.Parent, form.txt_SearchStr, form.lbl_ItemIdSearch, form.lbl_ItemIdSearch, form.txt_SearchStr, "ItemBarCodeBDistinct", 4, 4, 0, true,false,true,false);
            // Reads ItemVScroll.MyControl[0], so at least one item row must exist before this is
            // called.
            A_Searcher accountearcher = new A_Searcher(form.P1, form.PP, form.txt_AccountString, form.lbl_AccId, form.lbl_AccId, form.ItemVScroll.MyControl[0].txt_ItemString, "AccountChild", 4, 4, 0, false);
            A_Searcher currenciessearcher = new A_Searcher(form.txt_Curr1.Parent, form.txt_Curr1.Parent.Parent, form.txt_Curr1, form.txt_Curr2, form.lbl_Curr1, form.txt_Date, "CurrVal", 4, 4, 0, false);
            A_Searcher projectsearcher = new A_Searcher(form.txt_Project.Parent, form.txt_Project.Parent.Parent, form.txt_Project, form.lbl_Project, form.lbl_Project, form.txt_Date, "Project", 4, 4, 0, false);
            A_Searcher store1searcher = new A_Searcher(form.txt_StoreAcc.Parent, form.txt_StoreAcc.Parent.Parent, form.txt_StoreAcc, form.lbl_StoreAccId, form.lbl_StoreAccId, form.txt_StoreAcc, "AccountChild", 4, 4, 0, false);
            A_Searcher store2searcher = new A_Searcher(form.txt_SellIncomeAcc.Parent, form.txt_SellIncomeAcc.Parent.Parent, form.txt_SellIncomeAcc, form.lbl_SellIncomeAcc, form.lbl_SellIncomeAcc, form.txt_SellIncomeAcc, "AccountChild", 4, 4, 0, false);
            A_Searcher store3searcher = new A_Searcher(form.txt_CostAcc.Parent, form.txt_CostAcc.Parent.Parent, form.txt_CostAcc, form.lbl_CostBuyId, form.lbl_CostBuyId, form.txt_CostAcc, "AccountChild", 4, 4, 0, false);
            A_Searcher storesearcher = new A_Searcher(form.txt_StoreStr.Parent, form.txt_StoreStr.Parent.Parent, form.txt_StoreStr, form.lbl_StoreId, form.lbl_StoreId, form.txt_StoreStr, "Store", 4, 4, 0, false);
            A_Searcher Accearcher1 = new A_Searcher(form.txt_BuyAccount.Parent, form.txt_BuyAccount.Parent.Parent, form.txt_BuyAccount, form.lbl_BuyAccId, form.lbl_BuyAccId, form.txt_BuyAccount, "AccountChild", 4, 4, 0, false);
            A_Searcher Accearcher2 = new A_Searcher(form.txt_SellAcc.Parent, form.txt_SellAcc.Parent.Parent, form.txt_SellAcc, form.lbl_SellAccId, form.lbl_SellAccId, form.txt_SellAcc, "AccountChild", 4, 4, 0, false);
            A_Searcher Accearcher3 = new A_Searcher(form.txt_RSellAccount.Parent, form.txt_RSellAccount.Parent.Parent, form.txt_RSellAccount, form.lbl_RSellAccId, form.lbl_RSellAccId, form.txt_RSellAccount, "AccountChild", 4, 4, 0, false);
            A_Searcher Accearcher4 = new A_Searcher(form.txt_RBuyAcc.Parent, form.txt_RBuyAcc.Parent.Parent, form.txt_RBuyAcc, form.lbl_RBuyAccId, form.lbl_RBuyAccId, form.txt_RBuyAcc, "AccountChild", 4, 4, 0, false);
        }

        /// <summary>
        /// The three fields are set first because LoadDefaults and the footer methods called below
        /// read them. LoadDef false skips loading defaults, for callers that fill the form
        /// themselves.
        /// </summary>
        static public void SetFormType(Orders24 form, FormType formType, OpType optype, ProcessType processType,bool LoadDef = true)
        {
            form.formType = formType;
            form.opType = optype;
            form.ProcessType = processType;



            switch (form.ProcessType)
            {
                case ProcessType.Add:
                    // Add always replaces the order. Invoice and money are replaced only for
                    // invoices, so other form types keep any objects assigned earlier.
                    form.order = new Classes.Orders();
                    if (formType == FormType.Invoice)
                    {
                        form.invoice = new Invoices();
                        form.money = new Classes.Money();
                    }
                    if(LoadDef)
                        LoadGetData.LoadDefaults(form);
                break;
                // Edit keeps the order, invoice and money objects already on the form.
                case ProcessType.Edit:
                break;
                default:
                    // Any process type other than Add or Edit is turned into Show.
                    form.ProcessType = ProcessType.Show;
                break;

            }

            // The footer is rebuilt for every process type, after the state above is in place.
            FooterPanels(form);
            FooterArrangeButton(form);

        }

        static public void SetTitle(Orders24 form)
        {
            
            // Builds a translation key from enum names, such as "SellInvoiceNew". Every process
            // type other than Add, Show included, gets the "Edit" suffix.
            string title = String.Format("{0}{1}{2}", form.opType, form.formType, form.ProcessType == ProcessType.Add ? "New" : "Edit");

            title = Functions.getLangStr(title);
            if (form.ProcessType == ProcessType.Edit)
            {
                // For invoices with a money object, the translated key is replaced entirely by
                // "Edit" plus MoneyString. Otherwise the invoice or order id is appended, so in
                // Edit those objects must not be null.
                if (form.formType == FormType.Invoice)
                {
                    if (form.money != null)
                        title = Functions.getLangStr("Edit") + " " +  form.money.MoneyString;
                    else
                        title = title + " " + Functions.getLangStr("Number") + " " + form.invoice.InvoiceId.ToString();
                }
                else
                    title = title + " " + Functions.getLangStr("Number") + " " + form.order.OrderId.ToString();
            }
           
            form.LLL.Text = title;
            // Puts formType before opType, for example "Orders24-InvoiceSell", which is the
            // reverse of the order used in the title key.
            form.PP.AccessibleDescription = String.Format("Orders24-{0}{1}", form.formType, form.opType);
            // The same title is sent to the home form's title handling and to its title label.
            StartForm.myHome.ChangeTitle(title, form.PP);
            StartForm.myHome.lbl_Title.Text = title;

        }


        /// <summary>
        /// Does nothing unless the form is an invoice, FIFO24 is on and invoice closing is enabled.
        /// A closed invoice gets a brown label and has both save and close disabled. An open
        /// invoice can still lose save if Production24 reports its id. The footer is rebuilt
        /// afterwards because the closed state changes both the buttons and the panels.
        /// </summary>
        static public async Task InvoiceClosedStyle(Orders24 form)
        {


            if ((form.formType != FormType.Invoice || !GlobalVars.FIFO24) || !StaticVars.EnableInvoiceClosing)
                return;

            bool DisableBtn;
            if (InvoiceCloseFun.IsInvoiceClosed(form))
            {
                form.LLL.BackColor = Color.Brown;
                form.LLL.ForeColor = Color.White;
                DisableBtn = true;
                form.btn_CLose.Enable = false;
            }
            else
            {
                form.LLL.BackColor = Color.White;
                form.LLL.ForeColor = Color.Black;
                form.btn_CLose.Enable = true;
                DisableBtn = false;
            }


            if (!DisableBtn)
            {
                // An id of 0 is treated as an unsaved invoice, so the production lookup is
                // skipped.
                if (form.ProcessType == ProcessType.Edit && form.invoice != null && form.invoice.InvoiceId != 0)
                {
                    bool isprod = await Production24.IsExistHere(form.invoice.InvoiceId.ToString(), form.DB24.cmd24);
                    DisableBtn |= isprod;
                }
            }

            // Save follows DisableBtn, which is true when the invoice is closed or the production
            // lookup returned true.
            form.btn_Save.Enable = !DisableBtn;
            FooterArrangeButton(form);
            FooterPanels(form);
        }

        /// <summary>
        /// Builds parallel lists of tab captions and panels in display order. P_ItemAll always
        /// comes first; P_ItemCost follows only when listed for this form; then P_Accounts,
        /// P_TaxDisc and PImages.
        /// </summary>
        static public void AddTabs(Orders24 form)
        {
            //Arrange Tabs
            List<Panel> Plist = new List<Panel>();
            List<string> STRLIST = new List<string>();

         
            STRLIST.Add("الاصناف");
            Plist.Add(form.P_ItemAll);


            // The lookup key puts formType before opType, for example "InvoiceBuy".
            if (StaticVars.CostPanel24.Contains($"{form.formType}{form.opType}"))
            {
                STRLIST.Add("المصاريف");
                Plist.Add(form.P_ItemCost);
            }
           
            STRLIST.Add("الحسابات");
            Plist.Add(form.P_Accounts);

            STRLIST.Add("الخصم والضريبة");
            Plist.Add(form.P_TaxDisc);

            STRLIST.Add("المرفقات");
            Plist.Add(form.PImages);

            ManageTabs(form, STRLIST, Plist);
            // When a production object exists, its tab is hidden after the tabs are built.
            if (form.production != null)
                form.production.ShowTab(false);
        }


        /// <summary>
        /// Sizes PTab to P2, places it at P2's origin and adds each panel with the caption at the
        /// same index. A caption list shorter than the panel list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        static async void ManageTabs(Orders24 form, List<string> STRLIST, List<Panel> PLIST)
        {
            form.PTab.Size = form.P2.Size;
            form.P2.Controls.Add(form.PTab);
            form.PTab.Location = new Point(0, 0);
            for (int i = 0; i < PLIST.Count; i++)
                form.PTab.AddItemToTab(PLIST[i], STRLIST[i]);

        }

        /// <summary>
        /// Captions also act as tab identifiers: a hidden panel asked to be selected is selected by
        /// its caption string.
        /// </summary>
        public static async void AddTab(Orders24 form, Panel PName, string PString, bool SelectTab = false)
        {
            form.PTab.AddItemToTab(PName, PString, SelectTab);
            if (!PName.Visible && SelectTab)
                form.PTab.SelectTab(PString);
            
        }

        /// <summary>
        /// Builds three parallel lists (boxes, their labels and relative widths) in layout order,
        /// makes each listed pair visible and hides the controls that are left out. The boxes and
        /// labels are then placed with the same width weights.
        /// </summary>
        public static async void ArrangeHeader(Orders24 form)
        {
            //arrange header controls according to context
            // make all visible also
            ControlsStyle.HeaderLabelStyle(form.LLL, form.P1);


            if ((form.formType == FormType.Invoice || StaticVars.ShowStoresBox) && !StaticVars.isActiveProjects )
            {
                // Swaps only while the store box is outside P1, so repeated calls do not swap the
                // controls back.
                if (form.txt_StoreStr.Parent != form.P1)
                {
                    UsedFunction.SwapControls(form.txt_StoreStr, form.txt_Project);
                    UsedFunction.SwapControls(form.lbl_StoreId, form.lbl_Project);
                    UsedFunction.SwapControls(form.L_Store, form.L_Project);

                }
            }


            // The date is always the first slot, with weight 1.
            List<Control> ctrltxt = new List<Control>() { form.txt_Date };
            List<Control> ctrllbl = new List<Control>() { form.L_Date };
            List<double> arrdim = new List<double>() { 1 };

            //other date
            if (form.formType != FormType.Invoice)
            {
                ctrltxt.Add(form.txt_GetDate);
                ctrllbl.Add(form.L_GetDate);
                arrdim.Add(2);
            }
            else
                form.L_GetDate.Visible = form.txt_GetDate.Visible = false;


            // The status box appears only on non-invoice forms whose status combo has at least one
            // item.
            if (form.formType != FormType.Invoice && form.cmb_Status.Items.Count>0)
            {
                ctrltxt.Add(form.cmb_Status);
                ctrllbl.Add(form.L_Status);
                arrdim.Add(1);
            }
            else
                form.L_Status.Visible = form.cmb_Status.Visible = false;


            if (form.formType != FormType.Invoice && StaticVars.IsShipment)
            {
                ctrltxt.Add(form.cmb_Shipment);
                ctrllbl.Add(form.L_Shipments);
                arrdim.Add(1);
            }
            else
                form.L_Shipments.Visible = form.cmb_Shipment.Visible = false;


            // Invoices show the project box when projects are active and the store box otherwise;
            // orders reach this branch only with stores shown and projects inactive, so they
            // always get the store. Either way the slot weighs 0.8.
            if ((form.formType == FormType.Invoice || (form.formType == FormType.Order && StaticVars.ShowStoresBox  && !StaticVars.isActiveProjects)))
            {
                //Store
                if (StaticVars.isActiveProjects && form.formType != FormType.Order)
                {
                    ctrltxt.Add(form.txt_Project);
                    ctrllbl.Add(form.L_Project);
                    form.lbl_Project.Visible = true;
                } 
                
                else
                {
                    ctrltxt.Add(form.txt_StoreStr);
                    ctrllbl.Add(form.L_Store);
                    form.lbl_StoreId.Visible = false;
                }
                arrdim.Add(0.8);
            }
            else
                form.L_Project.Visible = form.txt_Project.Visible = form.lbl_Project.Visible = false;

            //Currency - Price
            ctrltxt.Add(form.txt_Curr2);
            ctrllbl.Add(form.L_CurrVal);
            arrdim.Add(0.3);
            ctrltxt.Add(form.txt_Curr1);
            ctrllbl.Add(form.L_Currency);
            arrdim.Add(0.3);

            if (StaticVars.InvoiceBarcode)
            {
                ctrltxt.Add(form.txt_Barcode);
                ctrllbl.Add(form.L_BarcodeSearch);
                arrdim.Add(1.5);
            }
            else
                form.L_BarcodeSearch.Visible = form.txt_Barcode.Visible = false;
            //Account
            ctrltxt.Add(form.txt_AccountString);
            ctrllbl.Add(form.L_AccountName);
            arrdim.Add(1.5);

            // Walks the list backwards, starting at one past the account box's current TabIndex.
            // Example: TabIndex 5 gives account 6, the next earlier control 7, and so on up to the
            // date, so tab order runs against the list order.
            int index = form.txt_AccountString.TabIndex+1;
            for (int i = ctrltxt.Count - 1; i >= 0; i--, index++)
            {
                ctrltxt[i].TabIndex = index;
                ctrllbl[i].Visible = ctrltxt[i].Visible = true;
            }

            // Boxes and labels use the same weights and bounds, so each label lines up
            // horizontally with its box; only the first argument differs (40 for boxes, 20 for
            // labels).
            ControlsStyle.setBoxesBounds(40, 20, 5, null, 10, form.P1.Width - 10, arrdim.ToArray(), ctrltxt.ToArray());
            ControlsStyle.setBoxesBounds(20, 20, 5, null, 10, form.P1.Width - 10, arrdim.ToArray(), ctrllbl.ToArray());


                //AccId
            form.lbl_AccId.Top = form.L_AccountName.Top;
            form.lbl_AccId.Height = form.L_AccountName.Height;
            form.lbl_AccId.Left = form.txt_AccountString.Left;



            
            // The project id label takes its height from LPrice and its row from L_Project,
            // aligned to the project box's left edge.
            form.lbl_Project.Height = form.LPrice.Height;
            form.lbl_Project.Top = form.L_Project.Top;
            form.lbl_Project.Left = form.txt_Project.Left;

           
            // The out-date controls are arranged only on non-invoices that have out-date items,
            // and only while the loading panel is hidden or a new record is being added. Because
            // this method is async void, the caller carries on before ArrangeGUI finishes.
            if ((!form.PLoading.Visible || form.ProcessType == ProcessType.Add) &&  form.formType != FormType.Invoice && form.cmb_OutDate.Items.Count > 0)
            {
                await OrderOutDateHelper.ArrangeGUI(form,false);
            }
            else
                form.L_DateStatus.Visible = form.cmb_OutDate.Visible = false;

            
           
        }



    }
}
