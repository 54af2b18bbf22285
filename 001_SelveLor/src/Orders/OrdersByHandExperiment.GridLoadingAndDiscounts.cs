/*
 * Builds and runs the item grid of a hand-entered order or invoice form, loads saved detail lines
 * into it, and keeps totals in step with tax and discount choices. PutDGV creates the grid. Its
 * event handlers recompute line totals, look up barcode and price when a unit is picked, and offer
 * per-row reports through a right-click menu that fills dgv_Stores and shows it with
 * LoadP_ItemStore. timer2_Tick is a one-shot loader that reads detail lines, builds one item panel
 * per line, and then marks lines added by other users. checkAndChangeOldDofaa replaces an
 * invoice's down-payment voucher. The tax and discount handlers fill their fields from the chosen
 * record, and most handlers here end by calling updateTotal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;

namespace SelveLor.Orders
{
  public partial class OrdersByHandExperiment : Form, IMessageFilter, IDisposable
  {
        #region DataGrid Region
        /// <summary>
        /// Replaces whatever is in PDown with a new grid, so any rows in the previous grid are
        /// lost. The column order set here is fixed by index: 0 description, 1 barcode, 2 unit
        /// combo, 3 quantity, 4 price, 5 line total, 6 item id. Every handler below relies on these
        /// positions.
        /// </summary>
        public void PutDGV() {
            dgv = new DataGridView();
            PDown.Controls.Clear();
            PDown.Controls.Add(dgv);
            ControlsStyle.FormatDgv(dgv, false, false, false, false, 1, false, RightToLeft.Yes);
            // Sizes the grid to PDown, less a margin, and offsets it so it sits inside the panel.
            dgv.Size = PDown.Size;
            dgv.Width -= 20;
            dgv.Height -= 24;
            dgv.Location = new Point(15, 10);
            dgv.Visible = true;

            DataGridViewTextBoxColumn DescByBarcodeCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "اسم الصنف"
            };
            DataGridViewTextBoxColumn BarCodeCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "الباركود"
            };
            DataGridViewComboBoxColumn DescByUnite = new DataGridViewComboBoxColumn
            {
                HeaderText = "الوحدة",
            };
            DataGridViewTextBoxColumn quantityCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "الكمية"
            };
            
            DataGridViewTextBoxColumn PriceCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "السعر"
            };
            
            DataGridViewTextBoxColumn TotalCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "المجموع الكلي"
            };

            DataGridViewTextBoxColumn itmIdCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "itmID"
            };

            dgv.Columns.Add(DescByBarcodeCol);
            dgv.Columns.Add(BarCodeCol);
            dgv.Columns.Add(DescByUnite);
            dgv.Columns.Add(quantityCol);
            dgv.Columns.Add(PriceCol);
            dgv.Columns.Add(TotalCol);
            dgv.Columns.Add(itmIdCol);

            // Sorting is turned off for every column, so row order stays the order in which lines
            // were added.
            foreach (DataGridViewColumn c in dgv.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            
            // Column 6 holds the item id that the lookups and menu actions use. It is hidden but
            // still read.
            dgv.Columns[6].Visible = false;
            dgv.ReadOnly = false;
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                DataGridViewColumn d = dgv.Columns[i];
                // Only the unit (2), quantity (3) and price (4) columns can be edited. All other
                // cells are filled by code.
                d.ReadOnly = (i == 2 || i == 3||i==4) ? false : true;
            }
            // Commits each edit as soon as the cell becomes dirty. A combo pick in column 2
            // therefore raises CellValueChanged at once, instead of waiting until the user leaves
            // the cell.
            dgv.CurrentCellDirtyStateChanged += new EventHandler((sn, ev) => {
                dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            });
            // Fires for both user edits and values written by code. Setting the price in column 4
            // from the unit branch therefore raises this handler again through the quantity/price
            // branch, which refreshes the line total.
            dgv.CellValueChanged += new DataGridViewCellEventHandler((snd, ev) =>  {
                if (ev.ColumnIndex == 3 || ev.ColumnIndex== 4) {
                    // Text that is missing or does not parse counts as 0, so the total becomes 0
                    // instead of failing. For example, quantity "3" and price "2.499" give 7.497,
                    // which is rounded to 7.5 and stored as the text "7.5".
                    double quan = 0;
                    if (dgv.Rows[ev.RowIndex].Cells[3].Value != null)
                        double.TryParse(dgv.Rows[ev.RowIndex].Cells[3].Value.ToString(), out quan);
                    double pric = 0;
                    if (dgv.Rows[ev.RowIndex].Cells[4].Value != null)
                        double.TryParse(dgv.Rows[ev.RowIndex].Cells[4].Value.ToString(), out pric);
                    double TotalSum = quan * pric;
                    dgv.Rows[ev.RowIndex].Cells[5].Value = Math.Round(TotalSum, 2).ToString();
                }else if(ev.ColumnIndex== 2)
                {
                    // Picking a unit fills the barcode from itemunitequivalent for that item and
                    // unit. Both values are escaped before they are put into the condition text.
                    string itemId = dgv.Rows[ev.RowIndex].Cells[6].Value.ToString();
                    string unit = dgv.Rows[ev.RowIndex].Cells[2].Value.ToString();
                    dgv.Rows[ev.RowIndex].Cells[1].Value = Functions.GetVal2("barcode", "itemunitequivalent", "theitemid = '" + MySqlHelper.EscapeString(itemId) + "' AND itemunit = '"+ MySqlHelper.EscapeString(unit) + "'");
                    //get Price
                    
                    int prcLstId = 0;
                    // The price list is the account's DefPrc when an account is set and that value
                    // is not 0. Otherwise defaultPriceList is used.
                    if (!string.IsNullOrWhiteSpace(lbl_AccountId.Text))
                        prcLstId = Int32.Parse(Functions.GetVal("DefPrc", "Accounts", "AccountId", lbl_AccountId.Text));

                    int DefLstId = lbl_AccountId.Text == "" || prcLstId == 0 ? defaultPriceList : prcLstId;
                    double price = 0;
                    // With islastprice set, the last cost recorded for this account, item and unit
                    // is tried first. A missing record or a cost of 0 falls through to the
                    // price-list lookup.
                    if (islastprice)
                    {
                        ItemsLastPrices ItemLastPrice = ItemsLastPrices.GetLastCostOf(lbl_AccountId.Text, itemId, unit);
                        price = ItemLastPrice == null ? 0 : ItemLastPrice.Cost;
                    }
                    if (price == 0)
                    {
                        try
                        {
                            // comboBox1 index 0 or 3 takes BuyPrice and any other index takes
                            // SellPrice. Any exception from the lookup leaves the price at 0.
                            price = (comboBox1.SelectedIndex == 0
                            || comboBox1.SelectedIndex == 3) ?
                            ItemsPrices.retreiveItemsPrice(DefLstId, itemId, unit).BuyPrice
                            : ItemsPrices.retreiveItemsPrice(DefLstId, itemId, unit).SellPrice;
                        }
                        catch { price = 0; }
                    }
                    // Written with two decimals, for example 12.5 becomes "12.50". This write
                    // raises this handler again for column 4.
                    dgv.Rows[ev.RowIndex].Cells[4].Value = price.ToString("0.00");
                }
                updateTotal();
            });
            // LastRowChanged always records the row whose edit just ended, whatever the column.
            dgv.CellEndEdit += new DataGridViewCellEventHandler((snd, ev) => {
                LastRowChanged = dgv.Rows[ev.RowIndex];
                // Normalises quantity and price after editing. An empty cell becomes "0", text
                // that does not parse becomes "0", and a number is rewritten in its plain form, so
                // "05" becomes "5".
                if (ev.ColumnIndex == 3 || ev.ColumnIndex == 4) {
                    if (dgv.Rows[ev.RowIndex].Cells[ev.ColumnIndex].Value == null) {
                        dgv.Rows[ev.RowIndex].Cells[ev.ColumnIndex].Value = "0";
                    }
                    else {
                        double TryD = 0;
                        double.TryParse(dgv.Rows[ev.RowIndex].Cells[ev.ColumnIndex].Value.ToString(), out TryD);
                        dgv.Rows[ev.RowIndex].Cells[ev.ColumnIndex].Value = TryD.ToString();
                    }
                    dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            });
            // A click on the unit column enters edit mode and opens the combo list at once, so one
            // click is enough to choose a unit.
            dgv.CellClick += new DataGridViewCellEventHandler((snd, ev) => {
                if (ev.ColumnIndex == 2) {
                    dgv.BeginEdit(true);
                    ComboBox comboBox = (ComboBox)dgv.EditingControl;
                    comboBox.DroppedDown = true;
                }
            });
            // Any mouse press on the grid closes the store panel and removes the payment panel if
            // it is present. Only a right-click on a real row (index 0 or higher) builds the menu.
            dgv.MouseDown += new MouseEventHandler((snd, ev) => {
                if (P_ItemsStores.Visible)
                    P_ItemsStores.Visible = false;
                if (PDown.Controls.ContainsKey("P_Payment"))
                    PDown.Controls.RemoveByKey("P_Payment");
                if (ev.Button == MouseButtons.Right)
                {
                    int RowIndex = dgv.HitTest(ev.X, ev.Y).RowIndex;
                    if (RowIndex < 0)
                        return;
                    ContextMenu cntMenu = new ContextMenu();
                    cntMenu.MenuItems.Add(new MenuItem(Functions.getLangStr("Delete")));
                    // Each menu item keeps the row index from the moment the menu opened in its
                    // Tag. Click handlers read that index back, not the current selection.
                    cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Tag = RowIndex;
                    cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Click += new EventHandler((send, evn) => {
                        if (((MenuItem)send).Tag != null) {
                            int rIndex = int.Parse(((MenuItem)send).Tag.ToString());
                            dgv.Rows.RemoveAt(rIndex);
                            updateTotal();
                            ControlsStyle.StatusBarStyle(PP, "تم مسح الادخال المحدد", false, 20, 850, 60, 488, 2000);
                        }
                    });

                    // The edit-item entry is added only when the user's style includes
                    // "ItemsTree". Its handler passes the item id and its parent through
                    // GlobalVars before it opens the ItemsEdit tab.
                    if (Classes.Styling.ISFormInUserStyle("ItemsTree"))
                    {
                        cntMenu.MenuItems.Add(Functions.getLangStr("EditItem"));
                        cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Tag = RowIndex;
                        cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Click += new EventHandler((send, evn) => {
                            int row = int.Parse(((MenuItem)send).Tag.ToString());
                            ischanged = true;
                            GlobalVars.idParameter = dgv.Rows[row].Cells[6].Value.ToString();
                            GlobalVars.parameter2 = Classes.Items.retreiveItem(GlobalVars.idParameter, SelveLor.Classes.Database.MySQLClass.cmd1).ItemParent;
                            StartForm.myHome.TabMethod("new", "ItemsEdit", Functions.getLangStr("EditItem"));
                        });
                    }

                    cntMenu.MenuItems.Add(Functions.getLangStr("ItemMovement"));
                    cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Tag = RowIndex;
                    cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Click += new EventHandler((send, evn) => {
                        int row = int.Parse(((MenuItem)send).Tag.ToString());
                        // The item id goes out with a "D" prefix through GlobalVars.idParameter,
                        // and a new ItemsDetailsEdit tab is opened.
                        GlobalVars.idParameter = "D" + dgv.Rows[row].Cells[6].Value;
                        StartForm.myHome.TabMethod("new", "ItemsDetailsEdit", Functions.getLangStr("ItemMovement"));
                    });

                    cntMenu.MenuItems.Add(Functions.getLangStr("ItemMovementForThisAccount"));
                    cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Tag = RowIndex;
                    cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Click += new EventHandler((send, evn) => {
                        int row = int.Parse(((MenuItem)send).Tag.ToString());
                        GlobalVars.idParameter = "D" + dgv.Rows[row].Cells[6].Value;
                        // Same as the item-movement entry, except the tab name has the current
                        // account id appended.
                        StartForm.myHome.TabMethod("new", "ItemsDetailsEdit"+lbl_AccountId.Text, Functions.getLangStr("ItemMovement"));
                    });

                    cntMenu.MenuItems.Add(Functions.getLangStr("OrderStoreReport"));
                    cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Tag = RowIndex;
                    cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Click += new EventHandler((send, evn) => {
                        int row = int.Parse(((MenuItem)send).Tag.ToString());
                        ischanged = true;
                        // The item id is escaped and wrapped in single quotes before it is passed
                        // to ItemsParentStores.
                        dgv_Stores.DataSource = Classes.Items.ItemsParentStores("'" + MySqlHelper.EscapeString(dgv.Rows[row].Cells[6].Value.ToString()) + "'");
                        dgv_Stores.Columns[0].Visible = false;
                        LoadP_ItemStore(400, 500, Functions.getLangStr("OrderStoreReport"));
                    });

                    cntMenu.MenuItems.Add(Functions.getLangStr("BuyPrices"));
                    cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Tag = RowIndex;
                    cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Click += new EventHandler((send, evn) => {
                        int row = int.Parse(((MenuItem)send).Tag.ToString());
                        ischanged = true;
                        // When unit equivalents are off, the flat buy-price list is shown with
                        // fixed column weights. When they are on, the item's prices are pivoted
                        // into one row per unit. Here comboBox1 index 0 or 4 picks buy prices.
                        if (!EnableItemUnitEquivalent) {
                            dgv_Stores.DataSource = Invoices.ItemBuyPrices(dgv.Rows[row].Cells[6].Value.ToString());
                            dgv_Stores.Columns[1].FillWeight = 0.7f;
                            dgv_Stores.Columns[2].FillWeight = 0.5f;
                            dgv_Stores.Columns[3].FillWeight = 0.5f;
                            dgv_Stores.Columns[4].FillWeight = 1f;
                            dgv_Stores.Columns[0].Visible = false;
                            LoadP_ItemStore(400, 500, Functions.getLangStr("BuyPrices"));
                        } else {
                            DataTable dt = Classes.Items.GetItemPrices(dgv.Rows[row].Cells[6].Value.ToString(),
                                (comboBox1.SelectedIndex == 0
                                || comboBox1.SelectedIndex == 4) ? "buyprice"
                                : "sellprice");
                            // Pivots the price rows. The first column is Unit, then one column is
                            // added per distinct r[2] value in the order first seen, and rows are
                            // keyed by r[1]. For example, (Box, A, 10), (Box, B, 12), (Piece, A,
                            // 1) give the columns Unit, A, B and the rows [Box, 10, 12] and
                            // [Piece, 1]. Values are placed in arrival order, not matched to
                            // column names.
                            DataTable source = new DataTable();
                            //  Add Columns
                            Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();
                            source.Columns.Add(Functions.getLangStr("Unit"));
                            foreach (DataRow r in dt.Rows) {
                                if (!source.Columns.Contains(r[2].ToString()))
                                    source.Columns.Add(r[2].ToString());
                                if (!dic.ContainsKey(r[1].ToString()))
                                    dic.Add(r[1].ToString(), new List<string>());
                                dic[r[1].ToString()].Add(r[3].ToString());
                            }
                            foreach (string k in dic.Keys) {
                                // The key is put in front of its values so that it lands in the
                                // Unit column.
                                dic[k].Insert(0, k);
                                source.Rows.Add(dic[k].ToArray());
                            }
                            dic.Clear();

                            dgv_Stores.DataSource = source;
                            LoadP_ItemStore(700, 500, Functions.getLangStr("BuyPrices"));
                        }
                    });

                    cntMenu.MenuItems.Add(Functions.getLangStr("PricesReport"));
                    cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Tag = RowIndex;
                    cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Click += new EventHandler((send, evn) => {
                        int row = int.Parse(((MenuItem)send).Tag.ToString());
                        ischanged = true;
                        // Passes "buy" for comboBox1 index 0 or 4 and "sell" otherwise. Column 0
                        // of the result is hidden.
                        dgv_Stores.DataSource = Classes.Items.ItemsPriceLists(dgv.Rows[row].Cells[6].Value.ToString(),
                            (comboBox1.SelectedIndex == 0
                            || comboBox1.SelectedIndex == 4) ? "buy"
                            : "sell", "");
                        dgv_Stores.Columns[0].Visible = false;
                        LoadP_ItemStore(400, 500, Functions.getLangStr("PricesReport"));
                    });

                    cntMenu.MenuItems.Add(Functions.getLangStr("ItemQuantities"));
                    cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Tag = RowIndex;
                    cntMenu.MenuItems[cntMenu.MenuItems.Count - 1].Click += new EventHandler((send, evn) => {
                        int row = int.Parse(((MenuItem)send).Tag.ToString());
                        ischanged = true;
                        dgv_Stores.DataSource = SelveLor.Classes.Items.ItemQuantityOrderInvoice(dgv.Rows[row].Cells[6].Value.ToString());
                        LoadP_ItemStore(400, 500, Functions.getLangStr("OrderStoreReport"));
                    });

                    cntMenu.Show(dgv, new Point(ev.X, ev.Y));
                }
            });
            // Routes grid data errors to an empty handler. Because a handler is attached, the
            // grid's default error dialog does not appear.
            this.dgv.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Dgv_DataError);
        }
        public void Dgv_DataError(object sender, DataGridViewDataErrorEventArgs e) { }
        /// <summary>
        /// Calls LTotalMoney_Click first, then reads the down-payment amount. An amount of 0, or
        /// text that does not parse, just hides PDofaa. Otherwise, and only when allowInOut is set,
        /// it builds and saves a cash voucher for this invoice. When allowInOut is off, nothing is
        /// saved and the panel stays as it is.
        /// </summary>
        public void checkAndChangeOldDofaa()
        {
            LTotalMoney_Click(null, null);
            double olddofaa;
            double.TryParse(txt_DofaaAmount.Text, out olddofaa);
            if (olddofaa == 0)
                PDofaa.Hide();
            else
            {
                if (allowInOut)
                {
                    Classes.Money newMoney = new Classes.Money();

                    string moneyType;
                    string moneyString;
                    // Buy invoices get a MoneyOut voucher and all others get MoneyIn. The type
                    // decides which of the two accounts receives each side below.
                    if (isbuy)
                    {
                        moneyType = Enums.MoneyType.MoneyOut.ToString();
                        moneyString = "سند صرف";
                    }
                    else
                    {
                        moneyType = Enums.MoneyType.MoneyIn.ToString();
                        moneyString = "سند قبض";
                    }
                    newMoney.MoneyType = moneyType;
                    newMoney.MoneyString = moneyString;
                    newMoney.MoneyUserId = UserParameter.CurrentUser.UserId;
                    newMoney.MoneyDate = txt_Date.Value;

                    if (moneyType == Enums.MoneyType.MoneyIn.ToString())
                    {
                        // Two balancing cash lines of the same size, each tied to the invoice. On
                        // a MoneyIn voucher the customer account takes MoneyNeg and the box
                        // account takes MoneyPos. With an amount of 100 and CurrVal 1, each line
                        // is 100.
                        MoneyDet md = new MoneyDet();
                        md.MoneyPos = 0;
                        // double.Parse is reached only after TryParse on the same text gave a
                        // non-zero value, so the text is known to parse here.
                        md.MoneyNeg = double.Parse(txt_DofaaAmount.Text) * newMoney.CurrVal;
                        md.theAccountId = lbl_AccountId.Text;
                        md.MoneyDetString = Functions.getLangStr("Cash");
                        md.MoneyDetType = Enums.MoneyDetailType.Cash.ToString();
                        md.invoiceId = invoice.InvoiceId;
                        newMoney.MoneyDetailList.Add(md);

                        md = new MoneyDet();
                        md.MoneyPos = double.Parse(txt_DofaaAmount.Text) * newMoney.CurrVal;
                        md.MoneyNeg = 0;
                        md.theAccountId = lbl_BoxAccountId.Text;
                        md.MoneyDetString = Functions.getLangStr("Cash");
                        md.MoneyDetType = Enums.MoneyDetailType.Cash.ToString();
                        md.invoiceId = invoice.InvoiceId;
                        newMoney.MoneyDetailList.Add(md);
                    }
                    else if (moneyType == Enums.MoneyType.MoneyOut.ToString())
                    {
                        // On a MoneyOut voucher the sides are swapped: the box account takes
                        // MoneyNeg and the customer account takes MoneyPos.
                        MoneyDet md = new MoneyDet();
                        md.MoneyPos = 0;
                        md.MoneyNeg = double.Parse(txt_DofaaAmount.Text) * newMoney.CurrVal;
                        md.theAccountId = lbl_BoxAccountId.Text;
                        md.MoneyDetString = Functions.getLangStr("Cash");
                        md.MoneyDetType = Enums.MoneyDetailType.Cash.ToString();
                        md.invoiceId = invoice.InvoiceId;
                        newMoney.MoneyDetailList.Add(md);

                        md = new MoneyDet();
                        md.MoneyNeg = 0;
                        md.MoneyPos = double.Parse(txt_DofaaAmount.Text) * newMoney.CurrVal;
                        md.theAccountId = lbl_AccountId.Text;
                        md.MoneyDetString = Functions.getLangStr("Cash");
                        md.MoneyDetType = Enums.MoneyDetailType.Cash.ToString();
                        md.invoiceId = invoice.InvoiceId;
                        newMoney.MoneyDetailList.Add(md);
                    }

                    // The invoice's existing down payment is deleted before the new voucher is
                    // inserted, so running this again replaces the voucher instead of adding a
                    // second one.
                    Classes.Money.deleteDofaaFromInvoice(invoice.InvoiceId.ToString());
                    newMoney.Insert(SelveLor.Classes.Database.MySQLClass.cmd1, "money", "moneydet");

                    // Clears the box account and resets the amount to "0.0". A later call then
                    // finds 0 and only hides the panel.
                    lbl_BoxAccountId.Text = "";
                    txt_BoxAccountString.Text = "";
                    txt_DofaaAmount.Text = "0.0";

                    PDofaa.Hide();
                }
            }
        }
        #endregion DataGrid Region

        /// <summary>
        /// Disables its own timer first, so the loading below runs once per enable. finshedItems
        /// stays false until every panel has been built.
        /// </summary>
        public void timer2_Tick(object sender, EventArgs e)
        {
            //Load Items
            timer2.Enabled = false;
            finshedItems = false;
            // listItems is read only when it is still null. The source table is chosen by state:
            // invoicesdet for invoices, archivedordersdet for archived orders, and ordersdet for
            // the rest, filtered by LogId when it is positive.
            if (listItems == null)
                if (isInvoice)
                    listItems = Classes.Items.retreiveListOfItems(DicItems, orderId.ToString(), "invoicesdet", "theinvoiceid");
                else if (order.archived)
                    listItems = Classes.Items.retreiveListOfItems(DicItems, orderId.ToString(), "archivedordersdet", "theorderid");
                else if (LogId > 0)
                    listItems = Classes.Items.retreiveListOfItems(DicItems, orderId.ToString(), "ordersdet", "theorderid", LogId);
                else
                    listItems = Classes.Items.retreiveListOfItems(DicItems, orderId.ToString(), "ordersdet", "theorderid");
            // With no saved lines, the store defaults to the current user's DefStore. Whether the
            // store field can then be edited follows the bool in lbl_StoreId.Tag, and it is
            // editable when the Tag is null.
            if (listItems.Count == 0)
            {
                Stores tempStore = Stores.retreiveStore(long.Parse(UserParameter.CurrentUser.DefStore), Classes.Database.MySQLClass.cmd1);
                txt_StoreString.Enabled = false;
                txt_StoreString.Text = tempStore.StoreString;
                lbl_StoreId.Text = tempStore.StoreId.ToString();
                if (lbl_StoreId.Tag != null)
                    txt_StoreString.Enabled = (bool)lbl_StoreId.Tag;
                else
                    txt_StoreString.Enabled = true;
            }
            // counter is form state, not a local. It indexes orderdets during this pass and is
            // reset to -1 for the second pass below.
            counter = 0;
            while (counter < orderdets.Count)
            {
                // Lines whose item id starts with "***" get no panel in this pass.
                if (orderdets[counter].theItemId.StartsWith("***")) { }
                else
                {
                    string itemType = Classes.Items.retreiveItemType(orderdets[counter].theItemId);
                    // For shoe items whose Color starts with the shoes-set text, only the first
                    // line for each Col4 value gets a panel. Later lines with the same Col4 are
                    // skipped by way of loadedShoes.
                    if (ISShoes && itemType.StartsWith("a_Shoes")
                        && orderdets[counter].Color.StartsWith(Functions.getLangStr("ShoesSet")))
                    {
                        if (loadedShoes.Contains(orderdets[counter].Col4))
                        {
                            counter++;
                            continue;
                        }
                        loadedShoes.Add(orderdets[counter].Col4);
                    }
                    // Scrolls down before each panel is loaded, and the loop after this one
                    // scrolls back up itemsCount + 15 times to return to the top.
                    Scroll_D_Click(null, null);
                    LoadDataOnItemPanel();
                }
                counter++;
            }
            for (int i = 0; i < itemsCount + 15; i++)
                Scroll_U_Click(null, null);
            finshedItems = true;
            GlobalVars.InvoiceLoaded = true;
            // Total and payment-panel refresh errors are swallowed so that loading continues.
            // Orders show PTransfer. Invoices recompute money and hide PDofaa when the down
            // payment is 0.
            try
            {
                updateTotal();
                if (!isInvoice)
                    PTransfer.Visible = true;
                else
                {
                    LTotalMoney_Click(null, null);
                    if (double.Parse(txt_DofaaAmount.Text) == 0)
                        PDofaa.Hide();
                }
            }
            catch 
            {
            }
            counter = -1;

            // The second pass maps detail lines to panels in PAll by position. A "***" line still
            // takes up a slot, a line whose item type starts with "b_" takes none (counter is
            // stepped back), and the pass stops once the index goes past the last panel.
            for (int i = 0; i < orderdets.Count; i++)
            {
                Panel p;
                counter++;
                if (orderdets[i].theItemId.StartsWith("***")) { }
                else if (Classes.Items.retreiveItemType(orderdets[i].theItemId).StartsWith("b_"))
                {
                    counter--;
                }
                else
                {
                    OrdersDet orderdet = orderdets[i];
                    int CurrentUserId = SelveLor.Global.UserParameter.CurrentUser.UserId;
                    if (counter < PAll.Controls.Count)
                        p = (Panel)PAll.Controls[counter];
                    else
                        break;
                    // On orders only, lines added by a user other than the current one are marked,
                    // unless the panel is already light gray.
                    if (!isInvoice && CurrentUserId != orderdet.theUserId && !p.BackColor.Equals(Color.LightGray))
                    {
                        string userName = SelveLor.Classes.Users.retriveUserString(orderdet.theUserId.ToString());
                        // The menu entry is added only when the last menu item does not already
                        // start with the related-account text. This stops the entry from being
                        // repeated when the loader runs again.
                        if (!p.Controls["LNumber"].ContextMenuStrip.Items[p.Controls["LNumber"].ContextMenuStrip.Items.Count - 1].Text.StartsWith(Functions.getLangStr("RelatedtoAccount")))
                        {
                            if (p.Controls["lblBarCode"].BackColor != Color.LightGray)
                            {
                                p.Controls["lblBarCode"].BackColor = Color.LightGray;
                                // The tooltip is created on hover and names the user who added the
                                // line. The gray barcode check means only one hover handler is
                                // attached.
                                p.Controls["lblBarCode"].MouseHover += new System.EventHandler((sender11, e222) =>
                                {
                                    ToolTip toolTip1 = new ToolTip();
                                    toolTip1.UseFading = false;
                                    toolTip1.UseAnimation = true;
                                    toolTip1.IsBalloon = true;
                                    toolTip1.ShowAlways = true;
                                    toolTip1.SetToolTip(p.Controls["lblBarCode"], Functions.getLangStr("RelatedtoAccount") + ": " + userName);
                                });
                            }
                            p.Controls["LNumber"].ContextMenuStrip.Items.Add(Functions.getLangStr("RelatedtoAccount") + ": " + userName);
                        }
                    }
                }
            }
            // Auto-save calls editFun straight away. If auto-save is off but the order is
            // DumpProd, it saves and then starts the shoes-store step with P_CONShoes.Tag set to
            // "2".
            if (GlobalVars.AutoSave)
                editFun(null, null);
            else if (order.DumpProd)
            {
                editFun(null, null);
                P_CONShoes.Tag = "2";
                btn_CONShoesStore_Click(null, null);
            }

            // A passed item id asks the user to jump to that item only when the order has more
            // than 5 lines, and any failure is ignored. PassParameter is cleared afterwards in
            // every case, so a later load does not ask again.
            if (!string.IsNullOrWhiteSpace(GlobalVars.PassParameter)) {
                try {
                    if (order.OrderDetailList.Count > 5 && ScreenMessages.GetPanel("", "هل تود الذهاب الى الصنف", true, true, true, "موافق", "إلغاء", false)) {
                        txt_ItemSrch.Text = Classes.Items.retreiveItemString(GlobalVars.PassParameter);
                        lbl_itemid.Text = GlobalVars.PassParameter;
                        lbl_itemid_TextChanged(sender, new KeyEventArgs(Keys.Enter));
                    }
                } catch {}
            }
            GlobalVars.PassParameter = "";
        }
        /// <summary>
        /// Index 0 means no tax: the tax fields are hidden and both values are set to 0. Any other
        /// index looks up the tax through TaxesIds at the same index, so TaxesIds must stay aligned
        /// with the combo's items.
        /// </summary>
        public void cbTaxes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(cbTaxes.SelectedIndex==0)
            {
                LTaxValue.Visible = tbTaxValue.Visible = LTaxAccount.Visible = lblTaxAccount.Visible = tbTaxAccount.Visible =LTaxType.Visible = txt_TaxType.Visible = false;
                tbTaxValue.Text = "0";
                tbTotalTax.Text = "0";
            }
            else
            {
                LTaxValue.Visible = tbTaxValue.Visible = LTaxAccount.Visible = lblTaxAccount.Visible = tbTaxAccount.Visible = LTaxType.Visible = txt_TaxType.Visible = true;

                Taxes tempTax = Taxes.retreiveTax(TaxesIds[cbTaxes.SelectedIndex]);
                // The account fields are filled for any AccountId other than "0", including empty
                // and null. When it is "0", they keep their previous text.
                if (!(tempTax.AccountId == "0" && tempTax.AccountId != null) || tempTax.AccountId == "")
                {
                    tbTaxAccount.Text = SelveLor.Classes.Accounts.RetreiveAccountString(tempTax.AccountId);
                    lblTaxAccount.Text = tempTax.AccountId;
                }
                txt_TaxType.Text = Functions.getLangStr(tempTax.TaxType.ToString());
                tbTaxValue.Text = tempTax.TaxValue;
            }
            updateTotal();
        }
        /// <summary>
        /// Index 0 means no discount: the discount fields are hidden and zeroed. Otherwise the
        /// discount is read through DiscountsIds at the same index as the combo.
        /// </summary>
        public void cbDiscounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(cbox_Discounts.SelectedIndex==0)
            {
                LDiscountValue.Visible = txt_DiscountValue.Visible = LDiscountAccount.Visible = lbl_DiscountAccountString.Visible = txt_DiscountAccountString.Visible=LDiscountType.Visible = txt_DiscountType.Visible = false;
                tbTotalDiscount.Text = "0";
                txt_DiscountValue.Text = "0";

            }
            else
            {
                LDiscountValue.Visible = txt_DiscountValue.Visible = LDiscountAccount.Visible = lbl_DiscountAccountString.Visible = txt_DiscountAccountString.Visible = LDiscountType.Visible = txt_DiscountType.Visible = true;

                Discounts tempDiscount = Discounts.retreiveDiscount(DiscountsIds[cbox_Discounts.SelectedIndex]);
                string accId = "";
                // The buy-side account is used for Buy and ReturnSell invoices, or, when there is
                // no invoice, for comboBox1 index 0 or 3. Every other case uses the sell-side
                // account.
                if ((invoice != null && (invoice.invoiceType.Equals("Buy") || invoice.invoiceType.Equals("ReturnSell"))) ||
                    (invoice == null && (comboBox1.SelectedIndex == 0
                    || comboBox1.SelectedIndex == 3)))
                    accId = tempDiscount.BuyAccountId;
                else
                    accId = tempDiscount.SellAccountId;

                // As with taxes, the account fields change for any account id except "0".
                if (!(accId == "0" && accId != null) || accId == "")
                {
                    txt_DiscountAccountString.Text = SelveLor.Classes.Accounts.RetreiveAccountString(accId);
                    lbl_DiscountAccountString.Text = accId;
                }
                txt_DiscountType.Text = Functions.getLangStr(tempDiscount.DiscountType.ToString());
                txt_DiscountValue.Text = tempDiscount.DiscountValue;
                // A discount with a preset value stays locked. Only one whose value is "0" or
                // empty lets the user type the amount.
                if (tempDiscount.DiscountValue == "0" || tempDiscount.DiscountValue == "")
                    txt_DiscountValue.Enabled = true;
                else
                    txt_DiscountValue.Enabled = false;
            }
            updateTotal();
        }
        /// <summary>
        /// Recalculates on every change to the text, so totals follow each keystroke.
        /// </summary>
        public void tbDiscountValue_TextChanged(object sender, EventArgs e)
        {
            updateTotal();
        }
    }
}
