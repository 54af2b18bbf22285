/*
 * A settings form whose confirm button can do four things: carry remaining item quantities
 * forward, export sale details for a date range into a copy of an Excel template on the desktop,
 * delete invoices (all of them, one account's, or by manual id), and reset the invoice counters.
 * The check box states are read from the "Touchorder-Delete-All" option as five '|'-separated Y/N
 * flags when the form opens, and written back in the same order when it closes. The three delete
 * check boxes are kept mutually exclusive. Each handler disables a box before changing it in code,
 * so that box's own handler returns at once. btn_Save_Click always runs its steps in one order:
 * collect the carry-over quantities, export, delete, reset the counters, then insert the
 * carry-over invoices.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Style;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Orders
{
    public partial class ExportTouchOrderData : Form
    {
        public ExportTouchOrderData()
        {
            InitializeComponent();
            // The stored option must have at least five '|'-separated parts, or the indexing below
            // throws. For example, "Y|N|N|Y|N" checks delete-all and Excel export, and leaves
            // DeleteExcept false.
            List<string> TT = SystemOptions.GetVal("Touchorder-Delete-All").Split('|').ToList();
            CHK_DelInvoice.Checked = TT[0].Equals("Y");
            CHK_DelInvoiceAcc.Checked = TT[1].Equals("Y");
            CHK_RestartCounter.Checked = TT[2].Equals("Y");
            CHK_ExportExcel.Checked = TT[3].Equals("Y");
            // Index 4 has no check box; it only sets the DeleteExcept field.
            DeleteExcept = TT[4].Equals("Y");
            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.PanelBackground(panel1, 1, 4);
            ControlsStyle.PanelBackground(panel2, 1, 4);
            ControlsStyle.PanelBackground(panel3, 1, 4);
            ControlsStyle.PanelBackground(panel4, 1, 4);
            btn_DelDelivery.Font = ControlsStyle.coconFont[6];
            ControlsStyle.DateTimePicker_LangProblem(date1, "Date");
            ControlsStyle.DateTimePicker_LangProblem(date2, "Date");
            // These wire each text box to its label. btn_Save_Click later checks lbl_AccId.Text
            // and lbl_PlaceId.Text, not the text boxes, to see whether a value was chosen.
            A_Searcher MaterialSearcher = new A_Searcher(panel2, PP, txt_AccountString, lbl_AccId, lbl_AccId, txt_AccountString, "AccountChild", Width: 3, widthPlace: 3, Top: 0);
            A_Searcher AccountSearcher = new A_Searcher(panel4, PP, txt_ManualId, lbl_PlaceId, lbl_PlaceId, txt_ManualId, "Place", Width: 4, widthPlace: 4, Top: 0);
            // The delivery-delete button is shown only when the "TouchScreen-UsingSMS" option is
            // exactly "Y".
            btn_DelDelivery.Visible = SystemOptions.GetVal("TouchScreen-UsingSMS").Equals("Y");
        }
        private void btn_Export_Click(object sender, EventArgs e)
        {
        }
        void releaseObject(object obj)
        {
            try
            {
                Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Unable to release the Object " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }
        /// <summary>
        /// Serializes the five flags in the same order the constructor reads them, e.g.
        /// "N|Y|Y|Y|N", so the choices are restored next time. It then closes the tab.
        /// </summary>
        private void btn_Back_Click(object sender, EventArgs e)
        {
            List<string> TT = new List<string>();
            TT.Add(CHK_DelInvoice.Checked ? "Y" : "N");
            TT.Add(CHK_DelInvoiceAcc.Checked ? "Y" : "N");
            TT.Add(CHK_RestartCounter.Checked ? "Y" : "N");
            TT.Add(CHK_ExportExcel.Checked ? "Y" : "N");
            TT.Add(DeleteExcept ? "Y" : "N");
            var s = TT[0] + "|" + TT[1] + "|" + TT[2] + "|" + TT[3] + "|" + TT[4];
            SystemOptions.StoreOneOption("Touchorder-Delete-All", s);
            Welcome.StartForm.myHome.TabClose();
        }

        /// <summary>
        /// While this box is disabled, a change must come from another handler's reset, so the
        /// handler returns and does not cascade.
        /// </summary>
        private void CHK_DelInvoiceAcc_CheckedChanged(object sender, EventArgs e)
        {
            if (!CHK_DelInvoiceAcc.Enabled) return;
            if (CHK_DelInvoiceAcc.Checked)
            {
                // CHK_DelInvoice is disabled before it is unchecked, so
                // CHK_DelInvoice_CheckedChanged returns at once instead of running changevis a
                // second time.
                CHK_DelInvoice.Enabled = false;
                CHK_DelInvoice.Checked = false;
                CHK_DelInvoice.Enabled = true;
                label4.Visible = true;
                lbl_AccId.Visible = true;
                txt_AccountString.Visible = true;
            }
            else
            {
                label4.Visible = false;
                lbl_AccId.Visible = false;
                txt_AccountString.Visible = false;
            }
            changevis();
        }

        /// <summary>
        /// Only checking this box clears the account option. Unchecking it just refreshes the
        /// visibility through changevis.
        /// </summary>
        private void CHK_DelInvoice_CheckedChanged(object sender, EventArgs e)
        {
            if (!CHK_DelInvoice.Enabled) return;
            if (CHK_DelInvoice.Checked)
            {
                CHK_DelInvoiceAcc.Enabled = false;
                CHK_DelInvoiceAcc.Checked = false;
                CHK_DelInvoiceAcc.Enabled = true;
            }
            changevis();
        }
        /// <summary>
        /// Brings the dependent controls in line with the two delete boxes: the account fields
        /// follow CHK_DelInvoiceAcc, and the manual-id option is always cleared.
        /// </summary>
        void changevis()
        {
            if (CHK_DelInvoiceAcc.Checked)
            {
                label4.Visible = true;
                lbl_AccId.Visible = true;
                txt_AccountString.Visible = true;
            }
            else
            {
                label4.Visible = false;
                lbl_AccId.Visible = false;
                txt_AccountString.Visible = false;
            }
            // The manual-id box is unchecked while disabled, so its handler returns and does not
            // clear the two invoice boxes that were just set.
            CHK_DelManualId.Enabled = false;
            CHK_DelManualId.Checked = false;
            txt_ManualId.Visible = false;
            lbl_PlaceId.Visible = false;
            label5.Visible = false;
            CHK_DelManualId.Enabled = true;

            // chk_KeepQnt is both shown and checked whenever a delete option is on. Turning on any
            // delete therefore turns on quantity carry-over by default. CHK_DelManualId was just
            // cleared, so only the first two terms can be true here.
            chk_KeepQnt.Checked = chk_KeepQnt.Visible = CHK_DelInvoice.Checked || CHK_DelInvoiceAcc.Checked || CHK_DelManualId.Checked;
        }

        /// <summary>
        /// Choosing the manual-id delete clears both other delete options. They are disabled while
        /// being cleared so that their handlers return early and do not reset this box in turn.
        /// </summary>
        private void CHK_DelManualId_CheckedChanged(object sender, EventArgs e)
        {
            if (!CHK_DelManualId.Enabled) return;
            txt_ManualId.Visible = CHK_DelManualId.Checked;
            lbl_PlaceId.Visible = CHK_DelManualId.Checked;
            label5.Visible = CHK_DelManualId.Checked;
            CHK_DelInvoice.Enabled = CHK_DelInvoiceAcc.Enabled = false;
            CHK_DelInvoiceAcc.Checked = CHK_DelInvoice.Checked = false;
            label4.Visible = false;
            lbl_AccId.Visible = false;
            txt_AccountString.Visible = false;
            CHK_DelInvoice.Enabled = CHK_DelInvoiceAcc.Enabled = true;

            // Same rule as in changevis. Here CHK_DelManualId is the only term that can be true.
            chk_KeepQnt.Checked = chk_KeepQnt.Visible = CHK_DelInvoice.Checked || CHK_DelInvoiceAcc.Checked || CHK_DelManualId.Checked ;
        }

        private void btn_DelDelivery_Click(object sender, EventArgs e)
        {
            Delivery.DeleteAll();
            ControlsStyle.StatusBarStyle(PP, "تم الحذف", false, P1.Left, P1.Width, btn_Back.Height, btn_Back.Top, 2000);
        }
        /// <summary>
        /// async only so it can await the grouped-quantity query. Every later step runs on the UI
        /// thread after that await.
        /// </summary>
        private async void btn_Save_Click(object sender, EventArgs e)
        {
            // chk_KeepQnt does not count as a choice here. It only has an effect together with a
            // delete option.
            if (!CHK_ExportExcel.Checked && !CHK_DelInvoice.Checked && !CHK_RestartCounter.Checked && !CHK_DelInvoiceAcc.Checked && !CHK_DelManualId.Checked)
            {
                ControlsStyle.StatusBarStyle(PP, "الرجاء إختيار واحدة من الخيارات", true, P1.Left, P1.Width, btn_Back.Height, btn_Back.Top, 2000);
                return;
            }
            // The account delete needs the label filled in by the account search, not just text
            // typed in the box.
            if (CHK_DelInvoiceAcc.Checked && string.IsNullOrWhiteSpace(lbl_AccId.Text))
            {
                ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال اسم الحساب", false, P1.Left, P1.Width, btn_Back.Height, btn_Back.Top, 2000);
                return;
            }
            // Validation reads lbl_PlaceId, but the later id selection and delete use
            // txt_ManualId.Text.
            if (CHK_DelManualId.Checked && string.IsNullOrWhiteSpace(lbl_PlaceId.Text))
            {
                ControlsStyle.StatusBarStyle(PP, "الرجاء إدخال كلمة البحث", false, P1.Left, P1.Width, btn_Back.Height, btn_Back.Top, 2000);
                return;
            }
            Microsoft.Office.Interop.Excel.Application Application = null;
            Workbook workbook = null;
            Worksheet worksheet = null;
            Range range = null;
            string doneThings = "";
            try
            {
                bool IsItemInUnified = SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y");
                List<Invoices> BuyListAllInvoices = new List<Invoices>();
                List<Invoices> SellListAllInvoices = new List<Invoices>();
                // The carry-over invoices are built before any deletion, because the quantities
                // come from the invoices about to be removed. The ids are picked as the delete
                // step picks them: the account's invoices, or the delete's three-way choice.
                if (chk_KeepQnt.Visible && chk_KeepQnt.Checked)
                {
                    string TT = "";
                    if (CHK_DelInvoiceAcc.Checked)
                        TT = Invoices.AccInvoiceIdsToDelete(lbl_AccId.Text);
                    else if (CHK_DelManualId.Checked)
                        TT = Invoices.AllInvoiceIdsToDelete(txt_ManualId.Text);
                    else
                        if (DeleteExcept)
                        TT = Invoices.AllInvoiceIdsToDelete("");
                    else
                        TT = Invoices.AllInvoiceIdsToDelete("", true);
                    // An empty id list means no invoices match the delete, so there is nothing to
                    // carry over.
                    if (TT != "")
                    {
                        List<Stores> StoreList = Stores.AllStores(false, false, "", null, true);
                        foreach (Stores St in StoreList)
                        {
                            // Per store, returns item id -> [quantity, price] totals over the
                            // invoices in TT. Value[0] is used as the quantity and Value[1] as the
                            // price below.
                            Dictionary<string, double[]> LogTable = await Classes.Items.GetGroupedItemsQuantity(St.StoreId.ToString(), TT);
                            string MaximumUsage = SystemOptions.GetVal("Import-Invoice-Det-Count");
                            int MaxInRow = 0, Faker = 0;
                            // int.Parse throws if the option is not numeric. The outer catch then
                            // reports the failure before anything is exported or deleted.
                            MaxInRow = int.Parse(MaximumUsage);
                            try
                            {
                                foreach (var table in LogTable)
                                {
                                    // Items whose net quantity is zero need no carry-over line.
                                    if (table.Value[0] == 0) continue;
                                    // Positive quantities go to SellListAllInvoices, in invoices
                                    // typed "Buy". Negative quantities go to BuyListAllInvoices,
                                    // in invoices typed "Sell".
                                    List<Invoices> IL = table.Value[0] > 0 ? SellListAllInvoices : BuyListAllInvoices;
                                    bool IsSameStoreAsLastInvoice = IL.Count > 0 && IL[IL.Count - 1].InvoiceDetailList.Count > 0 && IL[IL.Count - 1].InvoiceDetailList[0].StoreId == St.StoreId && ((IL[IL.Count - 1].InvoiceDetailList[0].Quantity > 0 && table.Value[0] > 0) || (IL[IL.Count - 1].InvoiceDetailList[0].Quantity < 0 && table.Value[0] < 0));
                                    // A new invoice starts when the list is empty, the last
                                    // invoice already holds MaxInRow lines, or its first line
                                    // belongs to another store or has the other sign. Example with
                                    // MaxInRow = 2: store 1 with three positive items gives
                                    // invoices of 2 and 1 lines; a positive item in store 2 then
                                    // starts a third invoice.
                                    if (IL.Count == 0 || IL[IL.Count - 1].InvoiceDetailList.Count >= MaxInRow || !IsSameStoreAsLastInvoice)
                                    {
                                        // Carry-over invoices are charged to the current user's
                                        // default capital account and are dated one day before
                                        // now.
                                        Invoices BLAI = new Invoices
                                        {
                                            theAccountId = UserParameter.CurrentUser.DefCapitalAcc,
                                            InvoiceNote = "",
                                            ManualId = "",
                                            DiscountValue = "0",
                                            GetDate = DateTime.Now.AddDays(-1),
                                            InvoiceDate = DateTime.Now.AddDays(-1),
                                            invoiceType = table.Value[0] > 0 ? "Buy" : "Sell",
                                            theProjectId = 1
                                        };
                                        IL.Add(BLAI);
                                    }
                                    InvoicesDet TSTT = new InvoicesDet
                                    {
                                        Quantity = table.Value[0],
                                        Status = "B",
                                        Price = table.Value[1],
                                        StoreId = (int)St.StoreId,
                                        Used = 0,
                                        theItemId = table.Key
                                    };
                                    if (IsItemInUnified)
                                    {
                                        try
                                        {
                                            // int.TryParse sets Faker to 0 when parsing fails, so
                                            // the unit id then becomes 0. An exception from the
                                            // lookup leaves UnitId unset.
                                            int.TryParse(ItemUnitEquivalent.ItemUnitEquivId(TSTT.theItemId, "1"), out Faker);
                                            TSTT.UnitId = Faker;
                                        }
                                        catch { }
                                    }
                                    IL[IL.Count - 1].InvoiceDetailList.Add(TSTT);
                                    // The total adds the absolute line value. For example,
                                    // quantity -4 at price 2.5 adds 10.
                                    IL[IL.Count - 1].totValue += Math.Abs(table.Value[0] * table.Value[1]);
                                }

                            }
                            catch { MessageBox.Show("هناك مشكلة في تجميع الأصناف"); return; }
                        }
                    }
                }

                if (CHK_ExportExcel.Checked)
                {
                    // Answering No cancels the entire save, including any delete or counter reset
                    // that was selected. A missing template ends it the same way, without a
                    // message.
                    if (MessageBox.Show("هل تود تصدير جميع البيانات ؟", "تأكيد ؟", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                    if (!System.IO.File.Exists("SystemFiles/C-Files/Excel-BuyInvoice-01.xlsx")) return;
                    // The file name comes from the current time, so each export goes to a new
                    // desktop file. It is copied from the template only if it does not already
                    // exist.
                    string FileName = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/" + DateTime.Now.ToString(GlobalVars.DateTimeFileAMPMFormat) + ".xlsx";
                    if (!System.IO.File.Exists(FileName))
                        System.IO.File.Copy("SystemFiles/C-Files/Excel-BuyInvoice-01.xlsx", FileName);
                    // The date range comes from the two pickers, formatted with
                    // GlobalVars.DateOnlyFormat.
                    var ExportT = InvoicesDet.SellliAllInvoicesDet(date1.Value.ToString(GlobalVars.DateOnlyFormat), date2.Value.ToString(GlobalVars.DateOnlyFormat));

                    // An empty range stops the save here, before any deletion.
                    if (ExportT.Count == 0)
                    {
                        ControlsStyle.StatusBarStyle(PP, "لا يوجد فواتير لهذا في هذه الفترة", true, P1.Left, P1.Width, btn_Back.Height, btn_Back.Top, 2000);
                        return;
                    }

                    Application = new Microsoft.Office.Interop.Excel.Application();
                    workbook = Application.Workbooks.Open(FileName);
                    worksheet = (Worksheet)workbook.Worksheets[1];

                    // Cells[row, col] is 1-based relative to A1. Cells[2, 1] is A2, which gets the
                    // account string of the user's DefDiscountInBox account.
                    range = worksheet.Range["A1", "F1"];
                    Application.Visible = true;
                    (range.Cells[2, 1] as Range).Value2 = Classes.Accounts.RetreiveAccountString(UserParameter.CurrentUser.DefDiscountInBox);

                    // Detail i goes to row i + 4 as item string, absolute quantity and absolute
                    // price in columns A to C. With two details these are rows 4 and 5, and row 6
                    // gets the "#" markers.
                    for (int i = 0; i < ExportT.Count; i++)
                    {
                        (range.Cells[i + 4, 1] as Range).Value2 = Classes.Items.retreiveItemString(ExportT[i].theItemId);
                        (range.Cells[i + 4, 2] as Range).Value2 = Math.Abs(ExportT[i].Quantity);
                        (range.Cells[i + 4, 3] as Range).Value2 = Math.Abs(ExportT[i].Price);
                    }
                    (range.Cells[ExportT.Count + 4, 1] as Range).Value2 = "#";
                    (range.Cells[ExportT.Count + 4, 2] as Range).Value2 = "#";
                    (range.Cells[ExportT.Count + 4, 3] as Range).Value2 = "#";

                    // Excel is left visible and the workbook open after saving.
                    workbook.Save();

                    doneThings += "التصدير";
                }
                if (CHK_DelInvoice.Checked || CHK_DelManualId.Checked)
                {
                    // doneThings builds the final status message. A connector word is added when
                    // an earlier step already ran.
                    if (!string.IsNullOrWhiteSpace(doneThings)) doneThings += "وحذف "; else doneThings += "الحذف ";
                    // Before deleting, and only when user logging is on and Buy invoices exist,
                    // log columns are cleared and a new log table is created, named by the current
                    // timestamp.
                    if (SystemOptions.GetVal("User-Log").Equals("Y"))
                    {
                        List<Invoices> AllInvoices = Invoices.liAllInvoices("", "Buy");
                        if (AllInvoices.Count != 0)
                        {
                            List<string> Cols = LogOptions.ListColName();
                            // Clears every column except the last 80 in the list. With 80 or fewer
                            // columns, nothing is cleared.
                            for (int i = 0; i < Cols.Count - 80; i++)
                            {
                                LogOptions.DeleteAll(Cols[i]);
                            }
                            string FName = DateTime.Now.ToString("yyyyMMddHHmmss");
                            MySQLClass.CreateLogTableString(FName);
                            var MonitorType = LogOptions.retrieveLogOption(UserParameter.CurrentUser.UserId);
                            // Entries are written only if the user's monitor options contain "I":
                            // one "Add" entry per Buy invoice, in the new table.
                            if (MonitorType != null && MonitorType.Options.Contains("I"))
                            {
                                foreach (Invoices inv in AllInvoices)
                                {
                                    UserLog NewLog = new UserLog(FName);
                                    NewLog.Action = "Add";
                                    NewLog.LType = "Invoice";
                                    NewLog.OPName = inv.invoiceType;
                                    NewLog.TDate = DateTime.Now;
                                    NewLog.UserId = UserParameter.CurrentUser.UserId;
                                    NewLog.UserMonitor = MonitorType.UserMonitor;
                                    NewLog.Insert(inv.InvoiceId);
                                }
                            }
                        }
                    }
                    // This three-way choice mirrors the id selection used for the carry-over
                    // quantities, so both steps act on the same invoices.
                    if (CHK_DelManualId.Checked)
                        Invoices.DeleteAllExceptSome(txt_ManualId.Text);
                    else
                        if (DeleteExcept)
                        Invoices.DeleteAllExceptSome("");
                    else
                        Invoices.DeleteAll();
                }
                if (CHK_DelInvoiceAcc.Checked)
                {
                    if (!string.IsNullOrWhiteSpace(doneThings)) doneThings += "وحذف "; else doneThings += "الحذف ";

                    // The returned string is put directly inside SQL IN clauses below, so it is a
                    // comma-separated id list.
                    string InvoicesIdToDelete = Invoices.DeleteByAccIdAll(lbl_AccId.Text);
                    if (!string.IsNullOrWhiteSpace(InvoicesIdToDelete))
                    {
                        double InvSum = 0, PaidSum = 0;
                        // TryParse leaves InvSum at 0 when the query returns nothing parseable,
                        // and the summary panel is then skipped.
                        double.TryParse(Functions.GetVal1(MySQLClass.cmd1, "sum(totvalue)", "invoices", "invoiceid IN (" + InvoicesIdToDelete + ")"), out InvSum);
                        if (InvSum != 0)
                        {
                            // Only money details whose type begins with "dofaa" count as paid. The
                            // panel shows the total beside the paid amount.
                            double.TryParse(Functions.GetVal1(MySQLClass.cmd1, "SUM(moneyneg)", "moneydet", "theInvoiceId IN (" + InvoicesIdToDelete + ") AND MoneyDetType LIKE 'dofaa%'"), out PaidSum);
                            Style.ScreenMessages.GetPanel("", "المبلغ الكلي: " + InvSum + Environment.NewLine + "المبلغ المدفوع: " + PaidSum);
                        }
                    }
                }
                if (CHK_RestartCounter.Checked)
                {
                    if (!string.IsNullOrWhiteSpace(doneThings)) doneThings += "وتصفير "; else doneThings += "التصفير "; 
                    // All three counter options are set to "0".
                    SystemOptions.StoreOneOption("InvoiceID-Base", "0");
                    SystemOptions.StoreOneOption("InvoiceID-Base-Safari", "0");
                    SystemOptions.StoreOneOption("InvoiceID-Base-Delivery", "0");
                }

                // Carry-over invoices are inserted only after the deletes, so the deletes above
                // cannot remove them.
                if (SellListAllInvoices.Count != 0 || BuyListAllInvoices.Count != 0)
                {
                    foreach (Invoices iiM in SellListAllInvoices)
                    {
                        if (iiM.InvoiceDetailList.Count > 0)
                        {
                            foreach (InvoicesDet SS in iiM.InvoiceDetailList)
                            {
                                // A negative-price line has its value taken back out of the total
                                // and its price set to 0. For example, quantity 3 at price -2
                                // first added 6 to the total; 6 is now subtracted, so the line
                                // adds nothing.
                                if (SS.Price < 0)
                                {
                                    iiM.totValue -= Math.Abs(SS.Price * SS.Quantity);
                                    SS.Price = 0;
                                }
                            }
                            iiM.InsertInvoice(Global.Enums.FormType._ADD);
                        }
                    }
                    foreach (Invoices iiM in BuyListAllInvoices)
                    {
                        if (iiM.InvoiceDetailList.Count > 0)
                        {
                            foreach (InvoicesDet SS in iiM.InvoiceDetailList)
                            {
                                if (SS.Price < 0)
                                {
                                    iiM.totValue -= Math.Abs(SS.Price * SS.Quantity);
                                    SS.Price = 0;
                                }
                            }
                            iiM.InsertInvoice(Global.Enums.FormType._ADD);
                        }
                    }
                }

                ControlsStyle.StatusBarStyle(PP, "تم " + doneThings + " بنجاح", false, P1.Left, P1.Width, btn_Back.Height, btn_Back.Top, 2000);
            }
            catch (Exception es)
            {
                // Any exception, including one from Excel or from a delete, shows its message
                // followed by a failure status. Steps that finished before the exception are not
                // undone.
                MessageBox.Show(es.Message);
                ControlsStyle.StatusBarStyle(PP, "فشلت العملية", true, P1.Left, P1.Width, btn_Back.Height, btn_Back.Top, 2000);
            }
        }

        private void btn_DeleteDelivary_Click(object sender, EventArgs e)
        {
            Delivery.DeleteAll();
            ControlsStyle.StatusBarStyle(PP, "تم الحذف", false, P1.Left, P1.Width, btn_Back.Height, btn_Back.Top, 2000);
        }
        /// <summary>
        /// Re-positions the title against P1 whenever the outer panel resizes. Any exception from
        /// the styling call is ignored.
        /// </summary>
        private void PP_Resize(object sender, EventArgs e)
        {
            try
            {
                Style.ControlsStyle.HeaderLabelStyle(Title, P1);
            }
            catch { }
        }
        /// <summary>
        /// There is no control for this on the form. It is set from the fifth stored flag and
        /// written back unchanged. It picks DeleteAllExceptSome("") over DeleteAll() when neither
        /// the account nor the manual-id option is chosen.
        /// </summary>
        bool DeleteExcept = false;
    }
}
