/*
 * Lets the user pick an account and turn its ready Buy and Sell order details into new orders,
 * then opens each new order in an edit tab. The constructor styles the panels and creates an
 * A_Searcher over tbAccountName and lblAccountName. btnOk_Click reads the account from
 * lblAccountName.Text and calls GetReadyOrderForAcc once per type. GetReadyOrderForAcc reuses the
 * header of the order that the first ready detail belongs to, moves or splits the details into it,
 * and inserts it. A timer paces the edit tabs by polling the shared GlobalVars.InvoiceLoaded flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SelveLor.Classes;
using SelveLor.Style;
using SelveLor.Classes.Database;
using System.Windows.Forms;
using SelveLor.Welcome.Globals;
using SelveLor.Welcome;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Orders
{
    public partial class OrdersReady : Form
    {
        #region Constructors and Destructors

        public OrdersReady()
        {
            InitializeComponent();
            PP.BackColor = ControlsStyle.getColor(0, 0);

            ControlsStyle.PanelBackground(PMid, 1, 4);
            Title.Font = ControlsStyle.coconFont[5];
            Title.BackColor = Color.White;
            Title.ForeColor = ControlsStyle.getColor(0, 0);
            // btnOk_Click later takes the account id from lblAccountName.Text, not from the text
            // box.
            A_Searcher search = new A_Searcher(PMid, PP, tbAccountName, lblAccountName, lblAccountName, tbAccountName, "AccountChild", 4);
        }

        #endregion

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Closes this tab through the home form.
            StartForm.myHome.TabClose(false, null);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            #region Chaser For New Orders
            // Nothing runs unless the user answers Yes, because each GetReadyOrderForAcc call
            // deletes or rewrites detail rows at once.
            if (MessageBox.Show("لا يمكن التراجع عن هذا الاجراء, هل انت متأكد من ذلك؟", "التأكد", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                GlobalVars.idParameter = lblAccountName.Text;
                Classes.Orders ordBuy = null;
                Classes.Orders ordSell = null;
                // Buy is read before Sell, so when both exist the Buy order opens first. Each call
                // that returns true has already inserted its order.
                bool buyWasReady = GetReadyOrderForAcc(lblAccountName.Text, ref ordBuy, "Buy");
                bool sellWasReady = GetReadyOrderForAcc(lblAccountName.Text, ref ordSell, "Sell");
                List<Classes.Orders> orderlist = new List<Classes.Orders>();
                if (buyWasReady) orderlist.Add(ordBuy);
                if (sellWasReady) orderlist.Add(ordSell);
                System.Timers.Timer opentimer;
                // With the flag set to true, the first tick opens a tab at once. Each later tab
                // waits until other code sets the flag to true again.
                GlobalVars.InvoiceLoaded = true;
                if (orderlist.Count == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "لا يوجد اي طلبيات جاهزة لهذا المستخدم..., لم يتم القيام بأي تعديل", true, 20, 850, 60, 488, 2000);
                }
                else
                {
                    GlobalVars._Order = null;
                    // System.Timers.Timer raises Elapsed on a worker thread, so the tab work is
                    // sent to the home form with BeginInvoke. Each tick first disables the timer
                    // so that ticks can't overlap. It re-enables the timer to poll again 500 ms
                    // later, or after it opens a tab while orders remain. Example: with two
                    // orders, tick 1 opens Buy; later ticks wait for InvoiceLoaded, then open Sell
                    // and stop.
                    opentimer = new System.Timers.Timer(500);
                    opentimer.Elapsed += (sendeeeem, asmda) =>
                    {
                        opentimer.Enabled = false;
                        if (GlobalVars.InvoiceLoaded)
                        {
                            GlobalVars.InvoiceLoaded = false;
                            StartForm.myHome.BeginInvoke(new Action(() =>
                            {
                                Classes.Orders order = orderlist.FirstOrDefault();
                                if (order == null) return;
                                // This replaces the account text set earlier with the order id
                                // that the OrdersEdit tab is opened for.
                                GlobalVars.idParameter = order.OrderId.ToString();
                                StartForm.myHome.TabMethod("new", "OrdersEdit", Global.Functions.getLangStr("OrderEdit", ""));
                                orderlist.Remove(order);
                                if (orderlist.Count != 0) opentimer.Enabled = true;
                            }));
                        }
                        else opentimer.Enabled = true;
                    };
                    opentimer.Start();
                }
                #endregion
            }
        }

        /// <summary>
        /// Returns false and leaves order untouched when the account has no ready details of this
        /// type. Otherwise it fills order, inserts it and returns true.
        /// </summary>
        private bool GetReadyOrderForAcc(string accIdToGetReady, ref Classes.Orders order,string type="")
        {
            List<OrdersDet> ordersDets = OrdersDet.ReadyOrderdetsForAcc(accIdToGetReady,type);
            if (ordersDets.Count == 0) return false;
            order = Classes.Orders.retreiveOrder(ordersDets[0].theOrderId);
            order.ManualId = "";
            order.OrderNote = "";
            order.GetDate = order.OrderDate = System.DateTime.Now;
            // Uses the first id in the comma-separated list from AllorderstatusPriv(4), or status
            // 1 when that list is blank.
            string o = OrderStatusPrivilege.AllorderstatusPriv(4);
            if (!string.IsNullOrWhiteSpace(o))
            {
                order.orderstatus = long.Parse(o.Split(new[] { ',' })[0]);
            }
            else order.orderstatus = 1;
            order.ImagesCount = 0;
            order.OrderDetailList.Clear();
            #region Split Invoice By Its Two Parts

            OrdersDet mtun = null;
            for (int i = 0; i < ordersDets.Count; i++)
            {
                var mit = ordersDets[i];
                // A partly done detail is split in two. The stored row keeps the pending part as
                // status "B", and a copy with the done part goes into the new order as "G". The
                // sign marks sell rows. Example: Quantity -10 with Status "M", SEP, "4" gives
                // pending 6, so the row is updated to -6/B and -4/G is added. The update must run
                // before the fields are reassigned.
                if (mit.Status.StartsWith("M"))
                {
                    bool isSellDet = false;
                    if (mit.Quantity < 0) isSellDet = true;
                    double originalQuant = Math.Abs(mit.Quantity);
                    double PendingQuant = originalQuant - double.Parse(mit.Status.Split(GlobalVars.SEP)[1]);
                    mit.Quantity = PendingQuant;
                    if (isSellDet)
                        mit.Quantity = -1 * mit.Quantity;
                    mit.Status = "B";
                    mit.update();
                    mit.Status = "G";
                    mit.Quantity = originalQuant - PendingQuant;
                    if (isSellDet)
                        mit.Quantity = -1 * mit.Quantity;
                    mit.DetId = 0;
                    order.OrderDetailList.Add(mit);
                }
                else if (Classes.Items.retreiveItem(mit.theItemId, MySQLClass.cmd1).ItemType == "a_store")
                {
                    mit.delete();
                    mit.DetId = 0;
                    order.OrderDetailList.Add(mit);
                }
                else if (Classes.Items.retreiveItem(mit.theItemId, MySQLClass.cmd1).ItemType == "a_al" && mit.Status.StartsWith("G"))
                {
                    mit.delete();
                    mtun = null;
                }
                else if (Classes.Items.retreiveItem(mit.theItemId, MySQLClass.cmd1).ItemType == "a_al")
                {
                    // Any other a_al detail stays in the database, is not added, and is only
                    // remembered in mtun.
                    mtun = mit;
                }
                else if (Classes.Items.retreiveItem(mit.theItemId, MySQLClass.cmd1).ItemType == "b_al" && mtun != null)
                {
                    mit.delete();
                    mit.DetId = 0;
                    order.OrderDetailList.Add(mit);
                }
                else
                {
                    mit.delete();
                    mit.DetId = 0;
                    order.OrderDetailList.Add(mit);
                }
            }
            // Sorting by ItemParent puts siblings next to each other, so the next pass adds a
            // single parent row per run.
            order.OrderDetailList.Sort((x, y) => Classes.Items.retreiveItem(x.theItemId, MySQLClass.cmd1).ItemParent.CompareTo(Classes.Items.retreiveItem(y.theItemId, MySQLClass.cmd1).ItemParent));
            List<OrdersDet> temporderdets = new List<OrdersDet>();
            OrdersDet rootDet = null;
            // A synthetic "G" row for the parent item comes before each run of details that share
            // a parent. Example: parents [5,5,7] become [root5, d, d, root7, d]. a_store details
            // get no parent row and leave rootDet unchanged.
            foreach (var mit in order.OrderDetailList)
            {
                var mitem = Classes.Items.retreiveItem(mit.theItemId, MySQLClass.cmd1);
                if (mitem.ItemType.StartsWith("a_store"))
                    temporderdets.Add(mit);
                else if (rootDet == null || rootDet.theItemId != mitem.ItemParent)
                {
                    var roundRootDet = new OrdersDet();
                    roundRootDet.theItemId = mitem.ItemParent;
                    roundRootDet.Status = "G";
                    roundRootDet.StoreId = mit.StoreId;
                    temporderdets.Add(roundRootDet);
                    temporderdets.Add(mit);
                    rootDet = roundRootDet;
                }
                else
                    temporderdets.Add(mit);
            }
            order.OrderDetailList = temporderdets;

            #endregion

            // The order with its reset fields and rebuilt detail list is written here, after all
            // the deletes and updates above.
            order.insert("orders", false);
            return true;

        }


        /// <summary>
        /// Each repaint of PP moves the focus back to tbAccountName.
        /// </summary>
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            tbAccountName.Focus();
        }
    }
}
