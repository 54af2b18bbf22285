using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Orders
{
    /// <summary>
    /// The list of invoices (isInvoice), orders or consignments: filtered by dates, kind, store,
    /// account, project, item, user and words, with its totals, its reports and a double click
    /// that opens the document. This piece holds its state, its constructor and the handlers
    /// that its layout names.
    /// </summary>
    public partial class OrdersAll
    {
        /// <summary>The discount of the invoices listed last (the "DiscSum" of the list's report).</summary>
        public static double DiscountSum;

        private readonly bool isInvoice, isConsignment, archived;
        private bool firstTime = true, firstTable = true, PauseFilling, PlaceSearcher, useNewReport, NullCommissionVal, showdisc;
        private bool _IncludeDates = true;
        private bool? ClosedNonClosed;
        private int readyInvoicesMod;
        private string SearchStr = "", SPlaceId = "", OutDateFilter = "";
        /// <summary>How the chosen account filters: its own and its sub-accounts' documents (LIKE), or all but them (NOT LIKE).</summary>
        private string SameAcc = " LIKE ";
        private DataTable InvoicesAllDetails, InvoicesAllCosts, InvoicesAllCostsDetails;
        private A_Searcher searcher;
        private DgvFormat dgvFormat;
        private string dgvName;

        /// <summary>
        /// isInvoice: the invoices (else orders); archived: the archived orders; isConsignment:
        /// the consignments; showType: the kind listed first (the word of Buy, Sell,
        /// SmallReturnBuy, SmallReturnSell; "Com" the commission invoices not ready yet; "فواتير
        /// أصناف خضار" the vegetable market's). GlobalVars.InvAccountID, when set, is the account
        /// listed; GlobalVars.idParameter "InvoiceAll"/"OrderAll" + item + SEP + id lists the
        /// documents of an item.
        /// </summary>
        public OrdersAll(bool isInvoice, bool archived, bool isConsignment, string showType = "")
        {
            InitializeComponent();
            this.isInvoice = isInvoice;
            this.archived = archived && !isInvoice;
            this.isConsignment = isConsignment && !isInvoice;
            dgvName = isInvoice ? "InvoicesAll" : this.isConsignment ? "ConsignmentsAll" : "OrdersAll";
            try { dgvFormat = DgvFormat.retreive(dgvName); } catch { }
            if (dgvFormat == null) dgvFormat = new DgvFormat { DgvName = dgvName };
            // showdisc would list only the invoices with a discount; the list starts with all.
            showdisc = false;
            PlaceSearcher = SystemOptions.GetVal("Places-Privileges") == "Y";
            panel1.Visible = PlaceSearcher;

            PauseFilling = true;
            FillKinds();
            try
            {
                List<Stores> stores = Stores.AllStores() ?? new List<Stores>();
                stores.Insert(0, new Stores { StoreId = -1, StoreString = Functions.getLangStr("ShowAll") });
                cmb_Stores.DisplayMember = "StoreString";
                cmb_Stores.DataSource = stores;
            }
            catch { }
            if (!isInvoice && !this.isConsignment)
            {
                try
                {
                    List<Classes.OrderStatus> statuses = Classes.OrderStatus.Allorderstatus(false) ?? new List<Classes.OrderStatus>();
                    cmb_status.DisplayMember = "StatusStr";
                    cmb_status.ValueMember = "StatusId";
                    cmb_status.DataSource = statuses;
                    cmb_status.SelectedIndex = -1;
                }
                catch { }
            }
            date1.Value = DateTime.Now.Date.AddMonths(-1);
            date2.Value = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            Title.Text = isInvoice ? Functions.getLangStr("Invoices") : this.isConsignment ? Functions.getLangStr("Consignments") : Functions.getLangStr("Orders");
            LoadLang();

            new A_Searcher(Panel_Search, PP, txt_AccStr, lbl_AccId, lbl_AccId, txt_AccStr, "Account", 4, 4, 0, false, false, true);
            new A_Searcher(Panel_Search, PP, tbProjectName, lbl_ProjectId, lbl_ProjectId, tbProjectName, "Project", 4, 4, 0, false, false, true);
            new A_Searcher(Panel_Search, PP, txt_itemStr, lbl_ItemId, lbl_ItemId, txt_itemStr, "Item", 4, 4, 0, false, false, true, true);
            new A_Searcher(Panel_Search, PP, txt_UserString, lbl_UserId, lbl_UserId, txt_UserString, "User", 4, 4, 0, false, false, true);
            if (PlaceSearcher)
                new A_Searcher(panel1, PP, txt_PlaceStr, lbl_placeid, lbl_placeid, txt_PlaceStr, "Place", 4, 4, 0, false, false, true);

            if (!string.IsNullOrWhiteSpace(GlobalVars.InvAccountID))
            {
                txt_AccStr.Text = Classes.Accounts.RetreiveAccountString(GlobalVars.InvAccountID);
                lbl_AccId.Text = GlobalVars.InvAccountID;
                GlobalVars.InvAccountID = "";
            }
            string byItem = isInvoice ? "InvoiceAll" : "OrderAll";
            if ((GlobalVars.idParameter ?? "").StartsWith(byItem))
            {
                string[] item = GlobalVars.idParameter.Substring(byItem.Length).Split(GlobalVars.SEP);
                if (item.Length > 1)
                {
                    txt_itemStr.Text = item[0];
                    lbl_ItemId.Text = item[1];
                }
                else
                    SearchStr = item[0];
                GlobalVars.idParameter = "";
                date1.Value = DateTime.Now.Date.AddYears(-5);
            }

            int kind = 0;
            if (showType == Functions.getLangStr("Buy")) kind = 1;
            else if (showType == Functions.getLangStr("Sell")) kind = 2;
            else if (showType == Functions.getLangStr("SmallReturnBuy")) kind = isInvoice ? 4 : 3;
            else if (showType == Functions.getLangStr("SmallReturnSell")) kind = isInvoice ? 5 : 4;
            else if (showType == "Com" && isInvoice) kind = 6;
            else if (showType != "" && cmb_ShowType.Items.Contains(showType)) kind = cmb_ShowType.Items.IndexOf(showType);
            cmb_ShowType.SelectedIndex = Math.Min(kind, cmb_ShowType.Items.Count - 1);
            cmb_ShowType.Tag = "0";
            PauseFilling = false;
            firstTime = false;
            showType_SelectedIndexChanged(null, null);
            firstTable = false;
        }

        /// <summary>The kinds listed by cmb_ShowType, whose texts showType_SelectedIndexChanged reads back.</summary>
        private void FillKinds()
        {
            cmb_ShowType.Items.Clear();
            cmb_ShowType.Items.Add(Functions.getLangStr("ShowAll"));
            cmb_ShowType.Items.Add(Functions.getLangStr("Buy"));
            cmb_ShowType.Items.Add(Functions.getLangStr("Sell"));
            if (isInvoice)
            {
                cmb_ShowType.Items.Add(Functions.getLangStr("Machine"));
                cmb_ShowType.Items.Add(Functions.getLangStr("SmallReturnBuy"));
                cmb_ShowType.Items.Add(Functions.getLangStr("SmallReturnSell"));
                cmb_ShowType.Items.AddRange(new object[] { "الفواتير غير الجاهزة", "الفواتير الجاهزة", "الفواتير الجاهزة في يوم", "الفواتير المرحلة", "فواتير أصناف خضار" });
            }
            else if (!isConsignment)
            {
                cmb_ShowType.Items.Add(Functions.getLangStr("SmallReturnBuy"));
                cmb_ShowType.Items.Add(Functions.getLangStr("SmallReturnSell"));
            }
        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>The report viewer and the lists follow the panel's size (their anchors); the floating panels stay inside it.</summary>
        private void PP_Resize(object sender, EventArgs e)
        {
            foreach (Control floating in new Control[] { Panel_Print, P1, P_Gaz_Inbox })
                if (floating != null && floating.Right > PP.Width) floating.Left = Math.Max(0, PP.Width - floating.Width);
        }

        /// <summary>Enter in the manual number or the item box lists again.</summary>
        private void txt_manualId_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)Keys.Return) return;
            e.Handled = true;
            showType_SelectedIndexChanged(sender, e);
        }

        /// <summary>The item filter is taken off.</summary>
        private void Pic_Image_Click(object sender, EventArgs e)
        {
            lbl_ItemId.Text = "";
            txt_itemStr.Text = "";
        }

        /// <summary>Switches the account filter between the account with its sub-accounts and everything but them.</summary>
        private void LAccountName_Click(object sender, EventArgs e)
        {
            SameAcc = SameAcc == " LIKE " ? " NOT LIKE " : " LIKE ";
            LAccountName.Text = Functions.getLangStr("Account") + (SameAcc == " LIKE " ? "" : " (" + "عدا" + ")");
            if (lbl_AccId.Text != "") showType_SelectedIndexChanged(sender, e);
        }

        /// <summary>Switches the dates filter of the orders on and off (the date boxes show whether it is on).</summary>
        private void LDate1_Click(object sender, EventArgs e)
        {
            if (isInvoice) return;
            _IncludeDates = !_IncludeDates;
            date1.Visible = date2.Visible = _IncludeDates;
            showType_SelectedIndexChanged(sender, e);
        }

        private void Close_Click(object sender, EventArgs e)
        {
            Panel_Print.Visible = false;
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            P1.Visible = false;
        }

        /// <summary>The second detailed report: its two ways (plain, btn_PrintDet21; thermal, btn_PrintDet22) are shown or hidden.</summary>
        private void btn_PrintDet2_Click(object sender, EventArgs e)
        {
            btn_PrintDet21.Visible = btn_PrintDet22.Visible = !btn_PrintDet21.Visible;
        }

        /// <summary>The thermal way: the slip of the list (btn_PrintAll2).</summary>
        private void btn_PrintDet22_MouseDown(object sender, MouseEventArgs e)
        {
            btn_PrintAll2_Click(sender, e);
        }

        /// <summary>The sales report by item (report 4): item by item (31) or grouped (32).</summary>
        private void btn_PrintDet31_Click(object sender, EventArgs e)
        {
            btn_PrintDet3.Tag = "1";
            P1.Visible = false;
            dgv_Print(4);
        }

        private void btn_PrintDet32_Click(object sender, EventArgs e)
        {
            btn_PrintDet3.Tag = "2";
            P1.Visible = false;
            dgv_Print(4);
        }

        /// <summary>The hidden confirm button: the list is read again.</summary>
        private void btn_Sure_Click(object sender, EventArgs e)
        {
            showType_SelectedIndexChanged(sender, e);
        }

        /// <summary>A message (SMS) to the account of the document chosen in the list.</summary>
        private void btn_SMS_Click(object sender, EventArgs e)
        {
            if (dgv.CurrentRow == null)
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("PleaseSelectItemFirst"), true);
                return;
            }
            string id = Convert.ToString(dgv.CurrentRow.Cells[0].Value);
            string account = isInvoice ? Functions.GetVal("theAccountId", "invoices", "InvoiceId", id) : Functions.GetVal("theAccountId", archived ? "archivedorders" : "orders", "OrderId", id);
            Functions.SMSPanel(PP, account, Classes.Accounts.RetreiveAccountString(account), id, isInvoice ? "Invoice" : "Order");
        }

        /// <summary>The messages' timer: nothing is waiting once it ticks, so it stops.</summary>
        private void SMSTimer_Tick(object sender, EventArgs e)
        {
            SMSTimer.Stop();
        }

        /// <summary>Keeps the list's columns as the user arranged them (their widths, order and the hidden ones).</summary>
        private void SAVECLK_Click(object sender, EventArgs e)
        {
            updateDGVFormat();
            ControlsStyle.StoreDgvStyle(dgv, dgvName);
        }

        /// <summary>The print button shows the kinds of report (Panel_Print).</summary>
        private void printFun(object sender, EventArgs e)
        {
            Panel_Print.Visible = !Panel_Print.Visible;
            if (Panel_Print.Visible) Panel_Print.BringToFront();
        }

        /// <summary>Back: a report on show is put away; else the tab closes.</summary>
        private void backFun(object sender, EventArgs e)
        {
            if (Report_InvoiceAll.Visible)
            {
                Title_Click(sender, e);
                return;
            }
            StartForm.myHome.TabClose();
        }

        /// <summary>The filters (Panel_Search) are shown or hidden.</summary>
        private void FunSearch(object sender, EventArgs e)
        {
            Panel_Search.Visible = !Panel_Search.Visible;
            if (Panel_Search.Visible) Panel_Search.BringToFront();
        }

        /// <summary>A new sale (invoice, order or consignment) in a new tab.</summary>
        private void addFunSell(object sender, EventArgs e)
        {
            AddNew("Sell");
        }

        private void addFunBuy(object sender, EventArgs e)
        {
            AddNew("Buy");
        }

        private void AddNew(string kind)
        {
            if (isInvoice) StartForm.myHome.TabMethod("new", "Invoices" + kind + "New", Functions.getLangStr("InvoiceNew"));
            else if (isConsignment) StartForm.myHome.TabMethod("new", "Consignments" + kind, Functions.getLangStr("Add"));
            else StartForm.myHome.TabMethod("new", "Orders" + kind + "New", Functions.getLangStr("Add"));
        }

        /// <summary>Leaves a report: the title and the list come back.</summary>
        private void Title_Click(object sender, EventArgs e)
        {
            Report_InvoiceAll.Visible = false;
            Title.Visible = true;
        }

        /// <summary>A double click on a document opens it in a new tab (as an edit).</summary>
        private void allOrders_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.Button != MouseButtons.Left) return;
            GlobalVars.idParameter = Convert.ToString(dgv.Rows[e.RowIndex].Cells[0].Value);
            // With the 2024 screens on, the document opens in the 2024 screen of its kind, as the search panel opens it.
            if (Vars.ITQAN2024 && !isConsignment)
            {
                string id = GlobalVars.idParameter;
                string type = isInvoice ? Functions.GetVal("invoiceType", "invoices", "InvoiceId", id) : Functions.GetVal("OrderType", archived ? "archivedorders" : "orders", "OrderId", id);
                Enum.TryParse(type, out Itqan2024.Global24.OpType opType);
                Functions.OpenInvoice(id, isInvoice ? Itqan2024.Global24.FormType.Invoice : archived ? Itqan2024.Global24.FormType.ArchiveOrder : Itqan2024.Global24.FormType.Order, opType);
            }
            else if (isInvoice)
                StartForm.myHome.TabMethod("new", "InvoicesEdit", Functions.getLangStr("InvoiceEdit"));
            else if (isConsignment)
                StartForm.myHome.TabMethod("new", "ConsignmentsEdit", Functions.getLangStr("Edit"));
            else
            {
                if (archived) GlobalVars.idParameter += GlobalVars.SEPSTOP + "0" + GlobalVars.SEPSTOP + "1";
                StartForm.myHome.TabMethod("new", "OrdersEdit", Functions.getLangStr("OrderEdit"));
            }
        }

        /// <summary>A right click on a column's header opens the columns' menu; on a row it chooses the row.</summary>
        private void dgvAllOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1 && e.Button == MouseButtons.Right)
                ControlsStyle.DgvCellMouseDownClicked(e, dgv, dgvName, false, "");
            else if (e.RowIndex >= 0 && e.Button == MouseButtons.Right && !dgv.Rows[e.RowIndex].Selected)
            {
                dgv.ClearSelection();
                dgv.Rows[e.RowIndex].Selected = true;
            }
        }

        /// <summary>The totals follow the rows chosen: the value of the chosen invoices is shown while more than one is chosen.</summary>
        private void dgv_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!isInvoice || dgv.SelectedRows.Count < 2) return;
            double sum = 0;
            foreach (DataGridViewRow row in dgv.SelectedRows)
                if (double.TryParse(Convert.ToString(row.Cells[3].Value), out double value)) sum += value;
            ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("Total") + ": " + sum.ToString("0.000"), false, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top);
        }

        /// <summary>After a sort, the totals are those of the rows as they stand.</summary>
        private void dgv_Sorted(object sender, EventArgs e)
        {
            if (isInvoice) CalSum();
        }

        /// <summary>A word of the report (name "lang" + its key) in the language of the program.</summary>
        private static void AddParameter(List<ReportParameter> parameters, string name)
        {
            string key = name.StartsWith("lang") ? name.Substring(4) : name;
            parameters.Add(new ReportParameter(name, Functions.getLangStr(key)));
        }

        /// <summary>
        /// The search typed in the columns: dgv.AccessibleDescription holds "column|text" pairs
        /// joined by SEP; a row shows when each of its columns holds its text.
        /// </summary>
        private void SearchDgv(DataGridView grid)
        {
            var filters = (grid.AccessibleDescription ?? "").Split(GlobalVars.SEP).Select(f => f.Split('|')).Where(f => f.Length == 2 && f[1] != "").ToList();
            CurrencyManager manager = (CurrencyManager)BindingContext[grid.DataSource];
            manager.SuspendBinding();
            foreach (DataGridViewRow row in grid.Rows)
            {
                bool show = filters.All(f => grid.Columns.Contains(f[0]) && Convert.ToString(row.Cells[f[0]].Value).IndexOf(f[1], StringComparison.OrdinalIgnoreCase) >= 0);
                if (!show && row.Selected) row.Selected = false;
                row.Visible = show;
            }
            manager.ResumeBinding();
            if (isInvoice) CalSum();
        }

        /// <summary>
        /// The columns' search texts kept in their Tags (tags, by position) are applied again to
        /// the new rows: they go back into AccessibleDescription and the rows are filtered.
        /// </summary>
        private void tbEnter(DataGridView grid, List<string> tags)
        {
            var pairs = new List<string>();
            for (int i = 0; i < tags.Count && i < grid.Columns.Count; i++)
                if (!string.IsNullOrWhiteSpace(tags[i])) pairs.Add(grid.Columns[i].Name + "|" + tags[i]);
            if (pairs.Count == 0) return;
            grid.AccessibleDescription = string.Join(GlobalVars.SEP.ToString(), pairs);
            SearchDgv(grid);
        }

        /// <summary>The commission report's sub-report: the lines (DS) and the costs (DS1) of the invoice it is asked for.</summary>
        private void SubreportProc(object sender, SubreportProcessingEventArgs e)
        {
            string invoiceId = e.Parameters["InvoiceId"]?.Values.FirstOrDefault() ?? "";
            Func<DataTable, int, DataTable> rowsOf = (table, column) =>
            {
                DataTable part = table?.Clone() ?? new DataTable();
                if (table != null)
                    foreach (DataRow row in table.Rows)
                        if (Convert.ToString(row[column]) == invoiceId) part.ImportRow(row);
                return part;
            };
            e.DataSources.Add(new ReportDataSource("DS", rowsOf(InvoicesAllDetails, 7)));
            e.DataSources.Add(new ReportDataSource("DS1", rowsOf(InvoicesAllCostsDetails, 0)));
        }

        /// <summary>The lines of the orders chosen in the list, as the orders' report reads them (C1..C9: order, item, name, quantity, price, total, date, account, note).</summary>
        private void fillOrderReportDt(out DataTable dt, string lang)
        {
            dt = new DataTable();
            for (int i = 1; i <= 9; i++) dt.Columns.Add("C" + i);
            foreach (DataGridViewRow row in dgv.SelectedRows)
            {
                long id;
                if (!long.TryParse(Convert.ToString(row.Cells[0].Value), out id)) continue;
                Classes.Orders order = Classes.Orders.retreiveOrder(id, true);
                if (order == null) continue;
                string account = Classes.Accounts.RetreiveAccountString(order.theAccountId);
                foreach (OrdersDet det in order.OrderDetailList)
                    dt.Rows.Add(order.OrderId, det.theItemId, Classes.Items.retreiveItemString(det.theItemId), Math.Abs(det.Quantity), det.Price,
                        Math.Round(Math.Abs(det.Quantity) * det.Price, 3), order.OrderDate.ToString(GlobalVars.DateOnlyFormat), account, order.OrderNote);
            }
        }
    }
}
