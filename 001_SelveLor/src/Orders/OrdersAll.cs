/*
 * Loads orders or invoices into the grid `dgv` from the show-type combo and the filter controls,
 * then updates the totals labels and the print buttons. `showType_SelectedIndexChanged` is the
 * central reload. It works out a numeric type code, builds the filter values, queries `Invoices`
 * or `Orders` and binds the result. It also restores grid tags and column visibility. `CalSum`
 * runs after each invoice bind to fill the buy and sell totals from the visible rows.
 * `PP_VisibleChanged` triggers a reload whenever the panel `PP` is shown. The print handlers read
 * the type code that the reload stored in `cmb_ShowType.Tag`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using SelveLor.Global;
using SelveLor.Classes;
using SelveLor.Style;
using MySql.Data.MySqlClient;
using static SelveLor.Global.Functions;
using SelveLor.Classes.Database;
using D = SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using static SelveLor.Style.ScreenMessages;
using static SelveLor.Style.ControlsStyle;
using SelveLor.Accounts;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Orders
{
    public partial class OrdersAll : Form
    {
        /// <summary>
        /// Rebuilds the grid contents for the current show type and filters. Invoice mode
        /// (`isInvoice`) calls the `Invoices` queries and finishes with `CalSum`. Order mode calls
        /// `Orders.allOrders`, post-processes each row and fills the order total and ready
        /// counters. The numeric code written to `cmb_ShowType.Tag` here is what the print buttons
        /// later test. `sender` and `e` are not read, so other code calls this with nulls to force
        /// a refresh.
        /// </summary>
        private void showType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // No reload happens during first-time setup, while the status combo is disabled, or
            // while `PauseFilling` is set, so filter controls can be changed in bulk without a
            // query per change.
            if (firstTime == true || !cmb_status.Enabled || PauseFilling)
                return;
            /*
Show Type:
0 -> All Invoices
1 -> Buy Invoices
2 -> Sell Invoices
3 -> Machine Invoices
4 -> ReturnBuy Invoices
5 -> ReturnSell Invoices
6 -> All Not Ready Invoices
7 -> All Ready Invoices
             */
            string sw = "";
            // In place-search mode the out-date combo's value is passed to the order query as its
            // last argument, and `SPlaceId` is refreshed from the label. The combo is read only
            // when it has items.
            if (PlaceSearcher)
            {
                if(cmb_OutDateState.Items.Count>0)
                sw = cmb_OutDateState.SelectedValue?.ToString();
                SPlaceId = lbl_placeid.Text;
            }
            // Captures each column's `Tag` by position before the `DataSource` is replaced, so the
            // tags can be copied back onto the new columns. A null tag is stored as an empty
            // string.
            List<string> htag = new List<string>();
            for(int q=0;q<dgv.Columns.Count; q++)
            {
                htag.Add(dgv.Columns[q].Tag == null ? "" : dgv.Columns[q].Tag.ToString());
            }
            // `updateDGVFormat` runs only on reloads after the first bind. `firstTable` is set to
            // false on every pass, because that statement is outside the `if`.
            if(firstTable == false)
            updateDGVFormat(); firstTable = false; 

            // Maps the visible caption to a type code. Codes 0 to 5 compare against localized
            // strings from `getLangStr`, and codes 6 to 10 compare against fixed literal captions.
            // If no caption matches, the `Tag` keeps its previous value.
            if (cmb_ShowType.Text.Trim() == SelveLor.Global.Functions.getLangStr("ShowAll"))
                cmb_ShowType.Tag = "0";
            else if (cmb_ShowType.Text.Trim() == SelveLor.Global.Functions.getLangStr("Buy"))
                cmb_ShowType.Tag = "1";
            else if (cmb_ShowType.Text.Trim() == SelveLor.Global.Functions.getLangStr("Sell"))
                cmb_ShowType.Tag = "2";
            else if (cmb_ShowType.Text.Trim() == SelveLor.Global.Functions.getLangStr("Machine"))
                cmb_ShowType.Tag = "3";
            else if (cmb_ShowType.Text.Trim() == SelveLor.Global.Functions.getLangStr("SmallReturnBuy"))
                cmb_ShowType.Tag = "4";
            else if (cmb_ShowType.Text.Trim() == SelveLor.Global.Functions.getLangStr("SmallReturnSell"))
                cmb_ShowType.Tag = "5";
            else if (cmb_ShowType.Text.Trim() == "الفواتير غير الجاهزة")
                cmb_ShowType.Tag = "6";
            else if (cmb_ShowType.Text.Trim() == "الفواتير الجاهزة")
                cmb_ShowType.Tag = "7";
            else if (cmb_ShowType.Text.Trim() == "الفواتير الجاهزة في يوم")
                cmb_ShowType.Tag = "8";
            else if (cmb_ShowType.Text.Trim() == "الفواتير المرحلة")
                cmb_ShowType.Tag = "9";
            else if (cmb_ShowType.Text.Trim() == "فواتير أصناف خضار")
                cmb_ShowType.Tag = "10";
            DataTable dt = null;

            string searchitemStr = txt_itemStr.Text;

            // A picked item id takes priority over the typed item text. It is sent as
            // `GlobalVars.SEPD2` followed by the id, so the query can tell an id search from free
            // text.
            if (!string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                searchitemStr = GlobalVars.SEPD2 + lbl_ItemId.Text;
            }

            // With no account chosen the filter is "0". Otherwise the escaped id is quoted with a
            // trailing `%` and appended to `SameAcc`. For example, id 12 gives `SameAcc +
            // "'12%'"`.
            string accFilter = lbl_AccId.Text == "" ? "0" : (SameAcc + "'" + MySqlHelper.EscapeString(lbl_AccId.Text) + "%'");

            // Invoice mode: every case except 3 hides the resource picker first.
            if (isInvoice)
            {
                lblResource.Visible = LResource.Visible = tbResource.Visible = false;

                // For ready types 7 and 8 and type 9, the third detail button is reused with a
                // different caption. For every other type it shows the localized detail-report
                // label followed by "3".
                if (cmb_ShowType.Tag.ToString() == "7" || cmb_ShowType.Tag.ToString() == "8")
                    btn_PrintDet3.Text = "احتساب الفواتير المحددة";
                else if (cmb_ShowType.Tag.ToString() == "9")
                    btn_PrintDet3.Text = "اعادة الفواتير المحددة";
                else
                    btn_PrintDet3.Text = SelveLor.Global.Functions.getLangStr("DetReport") + " 3";

                switch (cmb_ShowType.Tag.ToString().Trim())
                {
                    // Cases 0, 1, 2, 4 and 5 differ only in the type string passed to
                    // `allInvoices`. An empty project id becomes "0". The store id comes from the
                    // `Stores` object selected in `cmb_Stores`.
                    case "0":
                        //Show All Invoices                        
                        dt = Invoices.allInvoices(date1.Value, date2.Value, "", accFilter, 0,
                            txt_manualId.Text.Trim(), (lbl_ProjectId.Text == "" ? "0" : lbl_ProjectId.Text), searchitemStr,
                            cbox_ShowZeroInvoices.Checked, ((Stores)cmb_Stores.SelectedItem).StoreId.ToString(), lbl_UserId.Text, showdisc, SearchStr,
                            "", ClosedNonClosed, SPlaceId);
                        break;
                    case "1":
                        //Show Buy Invoices
                        dt = Invoices.allInvoices(date1.Value, date2.Value, "Buy", accFilter, 0,
                            txt_manualId.Text.Trim(), (lbl_ProjectId.Text == "" ? "0" : lbl_ProjectId.Text), searchitemStr,
                            cbox_ShowZeroInvoices.Checked, ((Stores)cmb_Stores.SelectedItem).StoreId.ToString(), lbl_UserId.Text, showdisc,
                            SearchStr, "", ClosedNonClosed, SPlaceId);
                        break;
                    case "2":
                        //Show Sell Invoices
                        dt = Invoices.allInvoices(date1.Value, date2.Value, "Sell", accFilter, 0,
                            txt_manualId.Text.Trim(), (lbl_ProjectId.Text == "" ? "0" : lbl_ProjectId.Text), searchitemStr,
                            cbox_ShowZeroInvoices.Checked, ((Stores)cmb_Stores.SelectedItem).StoreId.ToString(), lbl_UserId.Text, showdisc,
                            SearchStr, "", ClosedNonClosed, SPlaceId);
                        break;
                    // Machine invoices show the resource picker and filter by resource id instead
                    // of account. They pass "0" as the account filter, and `lblResource.Text`
                    // parsed as an int (0 when empty). The raw item text is passed, not
                    // `searchitemStr`.
                    case "3":
                        //Machine Invoices
                        lblResource.Visible = LResource.Visible = tbResource.Visible = true;
                        lblResource.Left = tbResource.Left;

                        LResource.BringToFront();

                        dt = Invoices.allInvoices(date1.Value, date2.Value, "Machine", "0", lblResource.Text == "" ? 0 : int.Parse(lblResource.Text),
                            txt_manualId.Text.Trim(), (lbl_ProjectId.Text == "" ? "0" : lbl_ProjectId.Text), txt_itemStr.Text, cbox_ShowZeroInvoices.Checked,
                            ((Stores)cmb_Stores.SelectedItem).StoreId.ToString(), lbl_UserId.Text, showdisc, SearchStr,
                            "", ClosedNonClosed, SPlaceId);
                        // Attaches an `A_Searcher` to the resource text box and label, so a
                        // resource can be chosen for the next reload.
                        new A_Searcher(Pup, PP, tbResource, lblResource, lblResource, tbResource, "Resource", 4, 4, 0);
                        break;
                    case "4":
                        //Show ReturnBuy Invoices
                        dt = Invoices.allInvoices(date1.Value, date2.Value, "ReturnBuy", accFilter, 0,
                            txt_manualId.Text.Trim(), (lbl_ProjectId.Text == "" ? "0" : lbl_ProjectId.Text), searchitemStr,
                            cbox_ShowZeroInvoices.Checked, ((Stores)cmb_Stores.SelectedItem).StoreId.ToString(), lbl_UserId.Text, showdisc,
                            SearchStr, "", ClosedNonClosed, SPlaceId);
                        break;
                    case "5":
                        //Show ReturnSell Invoices
                        dt = Invoices.allInvoices(date1.Value, date2.Value, "ReturnSell", accFilter, 0,
                            txt_manualId.Text.Trim(), (lbl_ProjectId.Text == "" ? "0" : lbl_ProjectId.Text), searchitemStr,
                            cbox_ShowZeroInvoices.Checked, ((Stores)cmb_Stores.SelectedItem).StoreId.ToString(), lbl_UserId.Text, showdisc,
                            SearchStr, "", ClosedNonClosed, SPlaceId);
                        break;
                    // Types 6 to 9 use the ready/not-ready queries. These take dates formatted
                    // with `DateOnlyFormat` and the raw account text, not `accFilter`, and each
                    // type passes its own marker string as the first argument.
                    case "6":
                        dt = Invoices.allNotReadyInvoice("$_$", date1.Value.ToString(GlobalVars.DateOnlyFormat), date2.Value.ToString(GlobalVars.DateOnlyFormat), lbl_AccId.Text,
                                                          lbl_ProjectId.Text, txt_itemStr.Text, lbl_UserId.Text);
                        break;
                    case "7":
                        dt = Invoices.allReadyInvoice("$_$", date1.Value.ToString(GlobalVars.DateOnlyFormat), date2.Value.ToString(GlobalVars.DateOnlyFormat), lbl_AccId.Text,
                                                          lbl_ProjectId.Text, txt_itemStr.Text, lbl_UserId.Text);
                        break;
                    case "8":
                        dt = Invoices.allReadyInvoice("X$_$", date1.Value.ToString(GlobalVars.DateOnlyFormat), date2.Value.ToString(GlobalVars.DateOnlyFormat), lbl_AccId.Text,
                                                          lbl_ProjectId.Text, txt_itemStr.Text, lbl_UserId.Text);
                        break;
                    case "9": // فواتير مرحلة                        
                        dt = Invoices.allReadyInvoice("$$$", date1.Value.ToString(GlobalVars.DateOnlyFormat), date2.Value.ToString(GlobalVars.DateOnlyFormat), lbl_AccId.Text,
                                                          lbl_ProjectId.Text, txt_itemStr.Text, lbl_UserId.Text);
                        break;
                    // Type 10 runs the same query as "all invoices", with "a_VegetableMarket"
                    // passed in the slot the other cases leave empty.
                    case "10":
                        dt = Invoices.allInvoices(date1.Value, date2.Value, "", accFilter, 0,
                            txt_manualId.Text.Trim(), (lbl_ProjectId.Text == "" ? "0" : lbl_ProjectId.Text), searchitemStr,
                            cbox_ShowZeroInvoices.Checked, ((Stores)cmb_Stores.SelectedItem).StoreId.ToString(), lbl_UserId.Text, showdisc,
                            SearchStr, "a_VegetableMarket", ClosedNonClosed, SPlaceId);
                        break;
                    default:
                        break;
                }

                // Types 7 to 9 hide the fourth detail button and shrink the print panel by 25
                // pixels while moving it down by 25. Its bottom edge stays at 466 in both layouts
                // (190 + 276 and 215 + 251).
                if (cmb_ShowType.Tag.ToString() == "7" || cmb_ShowType.Tag.ToString() == "8" || cmb_ShowType.Tag.ToString() == "9")
                {
                    btn_PrintDet4.Visible = false;
                    Panel_Print.Height = 190;
                    Panel_Print.Top = 276;
                }
                else
                {
                    btn_PrintDet4.Visible = true;
                    Panel_Print.Height = 215;
                    Panel_Print.Top = 251;
                }

                // Invoice mode shows the buy and sell totals and hides the order total and ready
                // counters. The checks below then narrow this to one side.
                lblTotalOrders.Visible = total.Visible = ready.Visible = lblReadyOrders.Visible = false;
                lblBuyTot.Visible = sellTot.Visible = lblSellTot.Visible = buyTot.Visible = true;

                // Buy (1) and return-sell (5) show only the buy total, matching the bucket
                // `CalSum` adds those types to.
                if (cmb_ShowType.Tag.ToString() == "1" || cmb_ShowType.Tag.ToString() == "5")
                {
                    lblSellTot.Visible = false;
                    sellTot.Visible = false;

                    lblBuyTot.Visible = true;
                    buyTot.Visible = true;
                }

                // Sell (2), machine (3) and return-buy (4) show only the sell total. Types 0 and 6
                // to 10 keep both totals visible.
                if (cmb_ShowType.Tag.ToString() == "2" || cmb_ShowType.Tag.ToString() == "3" || cmb_ShowType.Tag.ToString() == "4")
                {
                    lblSellTot.Visible = true;
                    sellTot.Visible = true;

                    lblBuyTot.Visible = false;
                    buyTot.Visible = false;
                }

                if (cmb_ShowType.Tag.ToString() == "3")
                    tbResource.Focus();
            }
            else
            {
                // Order mode shows the order total and ready counters instead of buy and sell
                // totals.
                lblTotalOrders.Visible = total.Visible = ready.Visible = lblReadyOrders.Visible = true;
                lblBuyTot.Visible = sellTot.Visible = lblSellTot.Visible = buyTot.Visible = false;

                // The loop re-runs the query after any order with a zero item count is deleted. It
                // exits only after a full pass with no deletion.
                while (true)
                {
                    // Regular orders: sets the title and label captions, and passes the status
                    // combo's value (0 if none), its `Tag`, and `OutDateFilter`. Type 3 has no
                    // case here.
                    if (isConsignment == false)
                    {
                        Title.Text = SelveLor.Global.Functions.getLangStr("Orders");
                        lblTotalOrders.Text = SelveLor.Global.Functions.getLangStr("TotalMoney");
                        lblReadyOrders.Text = SelveLor.Global.Functions.getLangStr("SubOrdersReady");
                        switch (cmb_ShowType.Tag.ToString().Trim())
                        {
                            case "0":
                                dt = SelveLor.Classes.Orders.allOrders(date1.Value, date2.Value, _IncludeDates,
                                    "", accFilter,
                                    txt_manualId.Text.Trim(), lbl_ProjectId.Text, searchitemStr, archived,
                                    ((Stores)cmb_Stores.SelectedItem).StoreId.ToString(), true, false,
                                    SearchStr, cmb_status.SelectedValue != null ? Convert.ToInt64(cmb_status.SelectedValue) : 0,
                                    cmb_status.Tag!=null? cmb_status.Tag.ToString(): "", OutDateFilter != "" ? OutDateFilter : "", SPlaceId, sw);
                                break;
                            case "1":
                                dt = SelveLor.Classes.Orders.allOrders(date1.Value, date2.Value, _IncludeDates, "Buy",
                                    accFilter,
                                    txt_manualId.Text.Trim(), lbl_ProjectId.Text, searchitemStr, archived,
                                    ((Stores)cmb_Stores.SelectedItem).StoreId.ToString(), true, false,
                                    SearchStr, cmb_status.SelectedValue != null ? Convert.ToInt64(cmb_status.SelectedValue) : 0,
                                    cmb_status.Tag != null ? cmb_status.Tag.ToString() : "", OutDateFilter != "" ? OutDateFilter : "", SPlaceId, sw);
                                break;
                            case "2":
                                dt = SelveLor.Classes.Orders.allOrders(date1.Value, date2.Value, _IncludeDates, "Sell",
                                    accFilter,
                                    txt_manualId.Text.Trim(), lbl_ProjectId.Text, searchitemStr, archived,
                                    ((Stores)cmb_Stores.SelectedItem).StoreId.ToString(), true, false,
                                    SearchStr, cmb_status.SelectedValue != null ? Convert.ToInt64(cmb_status.SelectedValue) : 0,
                                    cmb_status.Tag != null ? cmb_status.Tag.ToString() : "", OutDateFilter != "" ? OutDateFilter : "", SPlaceId, sw);
                                break;
                            case "4":
                                dt = SelveLor.Classes.Orders.allOrders(date1.Value, date2.Value, _IncludeDates, "ReturnBuy",
                                    accFilter,
                                    txt_manualId.Text.Trim(), lbl_ProjectId.Text, searchitemStr, archived,
                                    ((Stores)cmb_Stores.SelectedItem).StoreId.ToString(), true, false,
                                    SearchStr, cmb_status.SelectedValue != null ? Convert.ToInt64(cmb_status.SelectedValue) : 0,
                                    cmb_status.Tag != null ? cmb_status.Tag.ToString() : "", OutDateFilter != "" ? OutDateFilter : "", SPlaceId, sw);
                                break;
                            case "5":
                                dt = SelveLor.Classes.Orders.allOrders(date1.Value, date2.Value, _IncludeDates, "ReturnSell",
                                    accFilter,
                                    txt_manualId.Text.Trim(), lbl_ProjectId.Text, searchitemStr, archived,
                                    ((Stores)cmb_Stores.SelectedItem).StoreId.ToString(), true, false,
                                    SearchStr, cmb_status.SelectedValue != null ? Convert.ToInt64(cmb_status.SelectedValue) : 0,
                                    cmb_status.Tag != null ? cmb_status.Tag.ToString() : "", OutDateFilter != "" ? OutDateFilter : "", SPlaceId, sw);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Consignment orders query only the C-prefixed order types. They pass
                        // `true` for the second flag, a status of 0 and empty status and date
                        // filters. Only types 0 to 2 are handled.
                        switch (cmb_ShowType.Tag.ToString().Trim())
                        {
                            case "0":
                                dt = SelveLor.Classes.Orders.allOrders(date1.Value, date2.Value, _IncludeDates, "CBuy' OR OrderType='CSell",
                                    accFilter,
                                    txt_manualId.Text.Trim(), lbl_ProjectId.Text, searchitemStr, archived,
                                    ((Stores)cmb_Stores.SelectedItem).StoreId.ToString(), true, true,
                                    SearchStr, 0, "", "", SPlaceId, sw);
                                break;
                            case "1":
                                dt = SelveLor.Classes.Orders.allOrders(date1.Value, date2.Value, _IncludeDates, "CBuy",
                                    accFilter,
                                    txt_manualId.Text.Trim(), lbl_ProjectId.Text, searchitemStr, archived,
                                    ((Stores)cmb_Stores.SelectedItem).StoreId.ToString(), true, true,
                                    SearchStr, 0, "", "", SPlaceId, sw);
                                break;
                            case "2":
                                dt = SelveLor.Classes.Orders.allOrders(date1.Value, date2.Value, _IncludeDates, "CSell",
                                    accFilter,
                                    txt_manualId.Text.Trim(), lbl_ProjectId.Text, searchitemStr, archived,
                                    ((Stores)cmb_Stores.SelectedItem).StoreId.ToString(), true, true,
                                    SearchStr, 0, "", "", SPlaceId, sw);
                                break;
                            default:
                                break;
                        }
                    }

                    // These locals shadow the `total` and `ready` fields, which is why the labels
                    // are written through `this` below.
                    double total = 0;
                    int ready = 0;
                    bool deleted = false;
                    // Caches user id to display name across all rows, so each distinct id is
                    // looked up once per pass.
                    Dictionary<string, string> added = new Dictionary<string, string>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Column 5 holds the order type text, or column 4 in consignment mode.
                        int k = 5;
                        if (isConsignment)
                            k = 4;
                        // If the stored type has no translation, its first character is dropped
                        // before translating. The value written back is whatever `getLangStr`
                        // returns for the result.
                        if (getLangStr(dt.Rows[i][k].ToString()) == null)
                            dt.Rows[i][k] = dt.Rows[i][k].ToString().Substring(1);
                        dt.Rows[i][k] = getLangStr(dt.Rows[i][k].ToString());
                        if (!isConsignment)
                        {
                            // A count column of "0" means the order has no items: it is deleted,
                            // the row scan stops, and the whole query runs again.
                            if (dt.Rows[i][8].ToString() == "0")
                            {
                                SelveLor.Classes.Orders ord = SelveLor.Classes.Orders.retreiveOrder((long)dt.Rows[i][0]);
                                ord.delete("", true);
                                deleted = true;
                                break;
                            }

                            // Count and ready count are normalized to integer text. Values that
                            // cannot be parsed become "0", and non-numeric amounts add 0 to the
                            // total.
                            int count;
                            int.TryParse(dt.Rows[i][8].ToString(), out count);
                            int readyCount;
                            int.TryParse(dt.Rows[i][9].ToString(), out readyCount);

                            dt.Rows[i][8] = count.ToString();
                            dt.Rows[i][9] = readyCount.ToString();
                            double amount = 0;
                            double.TryParse(dt.Rows[i][7].ToString(), out amount);
                            total += amount;
                            ready += readyCount;
                            // Column 6 holds comma-separated user ids, which are replaced with
                            // display names. For "3,7,3", users 3 and 7 are each looked up once
                            // and the cell becomes "name3, name7, name3". Entries that are not
                            // integers are dropped.
                            List<string> users = new List<string>();
                            foreach (string u in dt.Rows[i][6].ToString().Split(','))
                            {
                                int user;
                                if (added.ContainsKey(u))
                                    users.Add(added[u]);
                                else if (int.TryParse(u, out user))
                                {
                                    Users user2 = new Users();
                                    user2.retreiveUser(u);
                                    users.Add(user2.UserString);
                                    added.Add(u, user2.UserString);
                                }
                            }
                            dt.Rows[i][6] = "";
                            for (int o = 0; o < users.Count; o++)
                            {
                                if (o > 0)
                                    dt.Rows[i][6] += ", ";
                                dt.Rows[i][6] += users[o];
                            }
                        }
                    }
                    // A deletion changed the data, so the query is run again before any totals are
                    // shown.
                    if (deleted)
                        continue;
                    // The totals are written only after a pass with no deletions. `total` uses the
                    // default `double` formatting.
                    this.total.Text = total.ToString();
                    this.ready.Text = ready.ToString();
                    break;
                }

            }


            // `dt` is null when no case matched the type code, in which case the grid is bound to
            // nothing.
            dgv.DataSource = dt;

            // Invoice totals are computed from the grid rows, with `first` set so the type cells
            // are translated once.
            if (isInvoice)
                CalSum(true);

            ControlsStyle.FormatDGVColumnsNew(dgv, dgvFormat);

            // With an out-date filter, the helper column "Compare" is hidden and rows whose value
            // is "1" are painted red.
            if(OutDateFilter!="" && dgv.Columns.Contains("Compare"))
            {
                dgv.Columns["Compare"].Visible = false;
                foreach(DataGridViewRow rr in dgv.Rows)
                 if (rr.Cells["Compare"].Value.ToString() == "1")
                    {
                                rr.DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                    }
            }

            // A non-empty `AccessibleDescription` on the grid selects `SearchDgv`. Otherwise the
            // saved tags are copied back by position and `tbEnter` gets them, and any exception
            // here is ignored.
            try
            {
                if (!string.IsNullOrWhiteSpace(dgv.AccessibleDescription))
                    SearchDgv(dgv);
                else
                {
                    for (int w = 0; w < htag.Count && w < dgv.Columns.Count; w++)
                        dgv.Columns[w].Tag = htag[w];
                    tbEnter(dgv, htag);
                }
            }catch { }

            // In order mode, the status column is hidden when no order statuses exist, but only if
            // a column with the localized "Status" header is present.
            if (!isInvoice)
            {
                List<Classes.OrderStatus> s = Classes.OrderStatus.Allorderstatus(false);
                if (s.Count == 0 && dgv.Columns[getLangStr("Status")] != null)
                    dgv.Columns[getLangStr("Status")].Visible = false;
            }

        }


        /// <summary>
        /// Sums the visible invoice rows into buy and sell totals using the type in column 4 and
        /// the amount in column 3. Hidden rows, for example those filtered out by a search, are
        /// left out of the sums.
        /// </summary>
        private void CalSum(bool first = false)
        {
            string str_Buy = getLangStr("Buy");
            string str_RSell = getLangStr("ReturnSell");
            string str_Sell = getLangStr("Sell");
            string str_Machine = getLangStr("Machine");
            string str_RBuy = getLangStr("ReturnBuy");
            double sellTot = 0, buyTot = 0, tot = 0;

            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                if (!dgv.Rows[i].Visible)
                    continue;

                try
                {
                    // On the first pass after binding, the type cell is translated in place. A
                    // failure leaves the cell unchanged.
                    if (first)
                        dgv.Rows[i].Cells[4].Value = getLangStr(dgv.Rows[i].Cells[4].Value.ToString());
                }
                catch
                {
                }

                // `tot` is 0 for an amount that cannot be parsed, because `TryParse` writes 0 on
                // failure, so such rows add nothing.
                tot = 0;

                // The cell shows the amount rounded to one decimal, but the unrounded value is
                // summed. For example, 12.345 displays as "12.3" and adds 12.345.
                if (double.TryParse(dgv.Rows[i].Cells[3].Value.ToString(), out tot))
                    dgv.Rows[i].Cells[3].Value = Math.Round(tot, 1).ToString();

                // Buy and return-sell amounts go to the buy total. Sell, return-buy and machine go
                // to the sell total, and any other type is counted in neither.
                if (dgv.Rows[i].Cells[4].Value.ToString() == str_Buy || dgv.Rows[i].Cells[4].Value.ToString() == str_RSell) //لو فاتورة شراء
                    buyTot += tot;
                else if (dgv.Rows[i].Cells[4].Value.ToString() == str_Sell || dgv.Rows[i].Cells[4].Value.ToString() == str_RBuy ||
                        dgv.Rows[i].Cells[4].Value.ToString() == str_Machine)
                    sellTot += tot;
            }
            // Both totals are shown with exactly three decimals, for example 12.3 shows as
            // "12.300".
            this.buyTot.Text = buyTot.ToString("0.000");
            this.sellTot.Text = sellTot.ToString("0.000");
        }

        #region

        /// <summary>
        /// Reloads the grid when the panel `PP` becomes visible. Any exception is ignored.
        /// </summary>
        private void PP_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (PP.Visible)
                {
                    // With a search already active, the user is asked to edit the search words,
                    // pre-filled with the current text.
                    if(!string.IsNullOrWhiteSpace(SearchStr))
                    {
                        string searchText = GetPanelEditText(SelveLor.Global.Functions.getLangStr("searchWords"), true,
                            true, SelveLor.Global.Functions.getLangStr("Search"), SelveLor.Global.Functions.getLangStr("Cancel"), "", "", null, null, true,
                            true, SearchStr, false);
                        // Unchanged search text skips the reload. An empty search always reloads.
                        if (searchText == SearchStr)
                            return;
                        SearchStr = searchText;
                    }
                    // Called with nulls, since the handler does not read its arguments.
                    showType_SelectedIndexChanged(null, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Renders the `Report_InvoiceAll` report viewer when the form loads.
        /// </summary>
        private void OrdersAll_Load(object sender, EventArgs e)
        {
            this.Report_InvoiceAll.RefreshReport();
        }
        #endregion
        /// <summary>
        /// Prints the whole list. Ready types 7 to 9 go to print mode 7 with `readyInvoicesMod` set
        /// to 2. When the thermal report option is "Y" for invoices, the button is hidden and
        /// nothing is printed. Otherwise print mode 1 is used.
        /// </summary>
        private void btn_PrintAll_Click(object sender, EventArgs e)
        {
            if (cmb_ShowType.Tag.ToString() == "7" || cmb_ShowType.Tag.ToString() == "8" || cmb_ShowType.Tag.ToString() == "9")
            {
                readyInvoicesMod = 2;
                dgv_Print(7);
            }
            else if (isInvoice && D.SystemOptions.GetVal("Print-Thermal-Report") == "Y")
                {
                btn_PrintAll.Visible = false;
            }
            else dgv_Print(1); 
        }

        /// <summary>
        /// Prints the first detail report. Ready types 7 to 9 use print mode 7 with
        /// `readyInvoicesMod` set to 0, and the others use print mode 2.
        /// </summary>
        private void btn_PrintDet1_Click(object sender, EventArgs e)
        {
            if (cmb_ShowType.Tag.ToString() == "7" || cmb_ShowType.Tag.ToString() == "8" || cmb_ShowType.Tag.ToString() == "9")
            {
                readyInvoicesMod = 0;
                dgv_Print(7);

            }
            else
                dgv_Print(2);
        }

        /// <summary>
        /// Prints the second detail report through print mode 3, for every show type.
        /// </summary>
        private void btn_PrintDet21_Click(object sender, EventArgs e)
        {
            dgv_Print(3);
        }

        private void btn_PrintDet3_Click(object sender, EventArgs e)
        {
            
        }
    }
}
