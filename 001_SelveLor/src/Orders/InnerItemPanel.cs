/*
 * A user control for one numbered row of items in an order, placed beside sibling rows inside the
 * panel of an owning item. fillData loads a saved OrdersDet into the row, and getOrderDet and
 * getData read it back. The back colour of LNumber stores the row status, and each status change
 * recolours the owner's LNumber from the statuses of all siblings. Any edit to T1, T2 or T3
 * recomputes Ttot as their product and writes the sum of all siblings' totals into the owner's T2.
 * The row must already be parented when changeNumber, fillData or the menu handlers run, and
 * changeNumber must run before changeSearcher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using ITQAN_Cal;
using MySql.Data.MySqlClient;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Orders
{
    /// <summary>
    /// Parent holds the sibling rows. Parent.Parent is the owning item's panel, which exposes
    /// controls named "LNumber", "T2" and "itemId".
    /// </summary>
    public class InnerItemPanel : UserControl
    {
        /// <summary>
        /// Created by changeNumber and retargeted by changeSearcher. It is null until changeNumber
        /// has run.
        /// </summary>
        A_Searcher asearch;
        /// <summary>
        /// Static, so every row shares it. It holds the number of the last row whose partial-ready
        /// panel was opened.
        /// </summary>
        public static string lbltext;
        /// <summary>
        /// The same dictionary object as form.keyval, copied once by fillData or by the first
        /// paint. It maps a row number such as "3.2" to a partial amount string. getOrderDet and
        /// NotReadyQuantity index it directly for magenta rows, so the key must already exist.
        /// </summary>
        public Dictionary<string, string> thiskeyval;
        OrdersByHandExperiment form;
        public string itemID
        {
            get { return LItemId.Text; }
        }

        public string itemString
        {
            get { return itemType.Text; }
        }
        /// <summary>
        /// Only the part before the dot in LNumber, as set by changeNumber.
        /// </summary>
        int parentNum = 0;
        string dir = "UserFiles/Items" + Global.Vars.DirPrefix + "/";
        /// <summary>
        /// Copied from the Text of the owner's "itemId" control. It restricts the item search to
        /// children of that item and is the first entry of getData.
        /// </summary>
        string parentItemId = "";
        /// <summary>
        /// Set only by the "New Item" menu handler, six levels up. btn_Ok_Click removes the search
        /// panel from it, so that handler must have run first.
        /// </summary>
        Panel ParentPP = null;
        Control BDetail = null;
        /// <summary>
        /// Ensures thiskeyval is taken from the form only once, whichever of fillData or PP_Paint
        /// runs first.
        /// </summary>
        bool firstTime = false;


        /// <summary>
        /// Builds the context menu for LNumber. Each handler is attached to the item just added,
        /// through Count - 1, so the order of the Add and Click lines matters.
        /// </summary>
        public InnerItemPanel(OrdersByHandExperiment form)
        {
            InitializeComponent();
            this.form = form;

            ContextMenuStrip CMS = new ContextMenuStrip();
            CMS.Items.Add(Functions.getLangStr("Ready"));
            CMS.Items[CMS.Items.Count - 1].Click += new EventHandler((sen, e) =>
            {

                // Ready. The check below ignores empty rows (getOrderDet null) and turns the owner
                // red if any other row with an item is not "G". Example: siblings G, G and one
                // empty row give the owner this row's green.
                LNumber.BackColor = Color.Green;
                bool allReady = true;
                foreach (Control item in this.Parent.Controls)
                    if (item is InnerItemPanel)
                        if (!((InnerItemPanel)item).getStatus().Equals("G") && ((InnerItemPanel)item).getOrderDet() != null)
                        {
                            allReady = false;
                            break;
                        }
                if (allReady)
                    this.Parent.Parent.Controls["LNumber"].BackColor = LNumber.BackColor;
                else
                    this.Parent.Parent.Controls["LNumber"].BackColor = Color.Red;
            });
            CMS.Items.Add(Functions.getLangStr("NotReady"));
            CMS.Items[CMS.Items.Count - 1].Click += new EventHandler((sen, e) =>
            {
                // Not ready. This row is now "R", so the owner always ends red unless this row
                // itself has no item.
                LNumber.BackColor = Color.Red;
                bool allReady = true;
                foreach (Control item in this.Parent.Controls)
                    if (item is InnerItemPanel)
                        if (!((InnerItemPanel)item).getStatus().Equals("G") && ((InnerItemPanel)item).getOrderDet() != null)
                        {
                            allReady = false;
                            break;
                        }
                if (allReady)
                    this.Parent.Parent.Controls["LNumber"].BackColor = LNumber.BackColor;
                else
                    this.Parent.Parent.Controls["LNumber"].BackColor = Color.Red;
            });
            CMS.Items.Add(Functions.getLangStr("PartialReady"));
            CMS.Items[CMS.Items.Count - 1].Click += new EventHandler((sen, e) =>
            {
                // Opens the shared partial-complete panel six levels up and stores LNumber in its
                // Tag, so that panel can recolour this row. The amount box is prefilled from
                // thiskeyval when this row already has an entry.
                this.Parent.Parent.Parent.Parent.Parent.Parent.Controls["PpartComplete"].Visible = true;
                this.Parent.Parent.Parent.Parent.Parent.Parent.Controls["PpartComplete"].BringToFront();
                this.Parent.Parent.Parent.Parent.Parent.Parent.Controls["PpartComplete"].Controls["txt_PartCompleteAmount"].Focus();
                this.Parent.Parent.Parent.Parent.Parent.Parent.Controls["PpartComplete"].Tag = LNumber;
                form.isInner = true;
                lbltext = LNumber.Text;
                if (thiskeyval.ContainsKey(LNumber.Text))
                {
                    this.Parent.Parent.Parent.Parent.Parent.Parent.Controls["PpartComplete"].Controls["txt_PartCompleteAmount"].Text = thiskeyval[LNumber.Text];
                }
                else
                    this.Parent.Parent.Parent.Parent.Parent.Parent.Controls["PpartComplete"].Controls["txt_PartCompleteAmount"].Text = "";
            });
            CMS.Items.Add(Functions.getLangStr("NotChecked"));
            CMS.Items[CMS.Items.Count - 1].Click += new EventHandler((sen, e) =>
            {
                // Not checked restores the stripe colour from the number after the dot. Example:
                // "2.3" gives 3, which is odd, so the colour is (52,152,219). This row is then not
                // "G", so the owner turns red if this row has an item.
                LNumber.BackColor = int.Parse(LNumber.Text.Split('.')[1]) % 2 == 1 ? Color.FromArgb(52, 152, 219) : LNumber.BackColor = Color.FromArgb(0, 119, 142);
                bool allReady = true;
                foreach (Control item in this.Parent.Controls)
                    if (item is InnerItemPanel)
                        if (!((InnerItemPanel)item).getStatus().Equals("G") && ((InnerItemPanel)item).getOrderDet() != null)
                        {
                            allReady = false;
                            break;
                        }
                if (allReady)
                    this.Parent.Parent.Controls["LNumber"].BackColor = LNumber.BackColor;
                else
                    this.Parent.Parent.Controls["LNumber"].BackColor = Color.Red;
            });
            if (SelveLor.Classes.Styling.ISFormInUserStyle("ItemsTree"))
            {
                CMS.Items.Add(Functions.getLangStr("EditItem"));
                CMS.Items[CMS.Items.Count - 1].Click += new EventHandler((sen, e) =>
                {
                    GlobalVars.idParameter = LItemId.Text;
                    // parameter2 carries the item's parent id so the edit tab opens under the
                    // right parent.
                    GlobalVars.parameter2 = Classes.Items.retreiveItem(LItemId.Text, MySQLClass.cmd1).ItemParent;
                    Welcome.StartForm.myHome.TabMethod("new", "ItemsEdit", Functions.getLangStr("EditItem"));
                });
            }
            CMS.Items.Add(Functions.getLangStr("ItemQuantities"));
            CMS.Items[CMS.Items.Count - 1].Click += new EventHandler((sen, e) =>
            {
                try
                {
                    // Errors while loading store quantities are swallowed and nothing is shown.
                    form.dgv_Stores.DataSource = Classes.Items.ItemQuantityOrderInvoice(LItemId.Text);
                    form.LoadP_ItemStore(400, 500, new string[] { Functions.getLangStr("OrderStoreReport") });
                }
                catch (Exception) { }
            });
            CMS.Items.Add(Functions.getLangStr("Details"));
            CMS.Items[CMS.Items.Count - 1].Click += new EventHandler((sen, e) =>
            {
                ItemInfo();
            });

            CMS.Items.Add(Functions.getLangStr("New") + " " + Functions.getLangStr("Item"));
            CMS.Items[CMS.Items.Count - 1].Click += new EventHandler((sen, e) =>
            {
                // The search panel is built only if ParentPP has none yet, so repeated clicks do
                // not stack panels. It is centred in ParentPP.
                ParentPP = (Panel)this.Parent.Parent.Parent.Parent.Parent.Parent;
                if (ParentPP.Controls["P_SearchItem"] == null)
                {
                    Panel PSearchItem = new Orders_Sub_Panel.Panels().P_SearchItem;
                    PSearchItem.Location = new Point((ParentPP.Width - PSearchItem.Width) / 2, (ParentPP.Height - PSearchItem.Height) / 2);
                    PSearchItem.Controls["label8"].Text = Functions.getLangStr("SearchItem");
                    PSearchItem.Controls["btn_Ok"].Text = Functions.getLangStr("OK");
                    ParentPP.Controls.Add(PSearchItem);
                    PSearchItem.Visible = true;
                    PSearchItem.BringToFront();
                    ControlsStyle.PanelBackground(PSearchItem, 2, 4);
                    new A_Searcher(PSearchItem, ParentPP, (TextBox)PSearchItem.Controls["txt_ItemStr"],
                        PSearchItem.Controls["lbl_itemid"], PSearchItem.Controls["lbl_itemid"], PSearchItem.Controls["txt_ItemStr"],
                        "ItemBarCodeal", 4, 4, 0, false, false, true, false, null,null,null);
                    PSearchItem.Controls["btn_Ok"].ForeColor = Color.White;
                    // A selection in the searcher changes lbl_itemid and runs btn_Ok_Click at
                    // once. The OK button runs the same handler.
                    PSearchItem.Controls["lbl_itemid"].TextChanged += new EventHandler(btn_Ok_Click);
                    PSearchItem.Controls["btn_Ok"].Click += new EventHandler(btn_Ok_Click);
                    PSearchItem.Controls["txt_ItemStr"].Focus();
                    // Points the global item-search box at this row's itemType text box.
                    GlobalVars.ItemSearchTextBox = itemType;
                }
            });

            if ((Classes.Styling.ISFormInUserStyle("ItemsDetails") || Classes.Styling.ISFormInUserStyle("ItemsDetailsEdit")))
            {
                CMS.Items.Add(Functions.getLangStr("ItemMovement"));
                CMS.Items[CMS.Items.Count - 1].Click += new EventHandler((sen, e) =>
                {
                    // The "D" prefix is passed with the item id to the movement tab.
                    GlobalVars.idParameter = "D" + LItemId.Text;
                    Welcome.StartForm.myHome.TabMethod("new", "ItemsDetailsEdit", Functions.getLangStr("ItemMovement"));
                });

                ToolStripMenuItem tool = new ToolStripMenuItem();
                tool.Text = Functions.getLangStr("SearchByItem");

                ToolStripMenuItem toolSub = new ToolStripMenuItem();
                toolSub.Text = Functions.getLangStr("SearchInInvoice");
                toolSub.Click += new EventHandler((sen, e) =>
                {
                    // Builds the parameter as prefix + item text + SEP + item id.
                    GlobalVars.idParameter = "InvoiceAll" + itemType.Text + GlobalVars.SEP + LItemId.Text;
                    Welcome.StartForm.myHome.TabMethod("new", "InvoicesAll", Functions.getLangStr("ItemMovementInv"));
                });
                tool.DropDownItems.Add(toolSub);

                toolSub = new ToolStripMenuItem();
                toolSub.Text = Functions.getLangStr("SearchInOrder");
                toolSub.Click += new EventHandler((sen, e) =>
                {
                    GlobalVars.idParameter = "OrderAll" + itemType.Text + GlobalVars.SEP + LItemId.Text;
                    Welcome.StartForm.myHome.TabMethod("new", "OrdersAll", Functions.getLangStr("ItemMovementOrd"));
                });
                tool.DropDownItems.Add(toolSub);

                toolSub = new ToolStripMenuItem();
                toolSub.Text = Functions.getLangStr("SearchByNameInInvoice");
                toolSub.Click += new EventHandler((sen, e) =>
                {
                    string text = Functions.getLangStr("searchWords");
                    var isLightTheme = true;
                    var multilines = true;
                    // Asks for search words, prefilled with the item text. Only the entered words,
                    // not the id, are appended to the "InvoiceAll" prefix.
                    var s = ScreenMessages.GetPanelEditText(text, isLightTheme, multilines,Functions.getLangStr("Select"), "إلغاء" , "", "", null, null, true, true, itemType.Text);
                    GlobalVars.idParameter = "InvoiceAll" + s;
                    Welcome.StartForm.myHome.TabMethod("new", "InvoicesAll", Functions.getLangStr("ItemMovementInv"));
                });
                tool.DropDownItems.Add(toolSub);

                toolSub = new ToolStripMenuItem();
                toolSub.Text = Functions.getLangStr("SearchByNameInOrder");
                toolSub.Click += new EventHandler((sen, e) =>
                {
                    string text = Functions.getLangStr("searchWords");
                    var isLightTheme = true;
                    var multilines = true;
                    var s = ScreenMessages.GetPanelEditText(text, isLightTheme, multilines, Functions.getLangStr("Select"),"إلغاء" , "", "", null, null, true, true, itemType.Text);
                    GlobalVars.idParameter = "OrderAll" + s;
                    Welcome.StartForm.myHome.TabMethod("new", "OrdersAll", Functions.getLangStr("ItemMovementOrd"));
                });
                tool.DropDownItems.Add(toolSub);

                CMS.Items.Add(tool);
            }
            // The menu is attached only to LNumber, so it opens from the number label.
            LNumber.ContextMenuStrip = CMS;

        }

        /// <summary>
        /// Loads the item and shows its details dialog. The dialog result is not used, and any
        /// failure is swallowed.
        /// </summary>
        public void ItemInfo()
        {
            try
            {
                Classes.Items IC = Classes.Items.retreiveItem(LItemId.Text, MySQLClass.cmd1);
                Orders.Orders_Sub_Panel.Panels ps = new Orders_Sub_Panel.Panels();
                if (ps.ShowDialog_b_al(IC) != DialogResult.OK)
                    return;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The sender is either lbl_itemid or the OK button, which is resolved to lbl_itemid
        /// through its parent. Any other sender leaves sP null.
        /// </summary>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            Label sP = null;
            if (sender.GetType().ToString().Contains("Label"))
                sP = (Label)sender;
            else if (sender.GetType().ToString().Contains("Button"))
                sP = (Label)((Button)sender).Parent.Controls["lbl_itemid"];

            if (!String.IsNullOrWhiteSpace(sP.Text))
            {
                // r is the next id proposed under the selected item. Chrange gives how many
                // trailing characters form the child part. Example: selected "12" with Chrange 2
                // and r "1205" strips to "12", which matches, so ItemsNew opens. An r of "1300"
                // strips to "13", so CategoryFull is shown.
                string r = Classes.Items.getNextIdOf(sP.Text, null);
                GlobalVars.idParameter = r;
                int chRang = 0;
                GlobalVars.parameter2 = sP.Text;
                chRang = int.Parse(Functions.GetVal("Chrange", "items", "itemid", GlobalVars.parameter2));
                if (!GlobalVars.idParameter.Substring(0, GlobalVars.idParameter.Length - chRang).Equals(GlobalVars.parameter2))
                {
                    ScreenMessages.GetPanel(Functions.getLangStr("Error"), Functions.getLangStr("CategoryFull"), true, false, false, Functions.getLangStr("OK"), Functions.getLangStr("Cancel"), false, null, null, null, 6, 7, 396);
                }
                else
                    Welcome.StartForm.myHome.TabMethod("new", "ItemsNew", Functions.getLangStr("AddItem"));
            }
            // The search panel is removed in every case, including an empty selection.
            ParentPP.Controls.Remove(ParentPP.Controls["P_SearchItem"]);
        }

        /// <summary>
        /// Requires Parent and Parent.Parent, because it recolours the owner from the siblings. Any
        /// exception is reported with the detail id and item id instead of being thrown.
        /// </summary>
        public void fillData(OrdersDet orderdet)
        {
            try
            {
                if (!firstTime)
                {
                    firstTime = true;
                    try { thiskeyval = form.keyval; }
                    catch { }
                }
                // Setting LItemId.Text fires LItemId_TextChanged, which fills T2 and T3 from the
                // item. T1 and T2 are therefore written last, so the stored Col1 replaces prop2.
                Classes.Items itemC = Classes.Items.retreiveItem(orderdet.theItemId, MySQLClass.cmd1);
                itemType.Enabled = false;
                itemType.Text = itemC.ItemString;
                LItemId.Text = itemC.ItemId;
                // Only the first barcode segment before SEP is shown.
                lblBarCode.Text = itemC.Barcode.Split(GlobalVars.SEP)[0];
                itemType.Enabled = true;
                // The status prefix picks the colour. An "M" status carries the partial amount
                // after SEP, and that amount is stored under this row's number. Dictionary.Add
                // throws on a key that already exists, and the outer catch reports it.
                if (orderdet.Status.StartsWith("G"))
                    LNumber.BackColor = Color.Green;
                else if (orderdet.Status.StartsWith("R"))
                    LNumber.BackColor = Color.Red;
                else if (orderdet.Status.StartsWith("M"))
                {
                    LNumber.BackColor = Color.Magenta;
                    thiskeyval.Add(LNumber.Text, orderdet.Status.Split(GlobalVars.SEP)[1]);

                }
                // Unlike the menu handlers, this check counts "M" as ready as well as "G".
                bool allReady = true;
                foreach (Control item in this.Parent.Controls)
                    if (item is InnerItemPanel)
                        if (!((InnerItemPanel)item).getStatus().Equals("G") && !((InnerItemPanel)item).getStatus().Equals("M"))
                            if (((InnerItemPanel)item).getOrderDet() != null)
                            {
                                allReady = false;
                                break;
                            }
                if (allReady)
                    this.Parent.Parent.Controls["LNumber"].BackColor = LNumber.BackColor;
                else
                    this.Parent.Parent.Controls["LNumber"].BackColor = Color.Red;
                // The quantity is shown as a positive number whatever its stored sign.
                T1.Text = Math.Abs(orderdet.Quantity).ToString();
                T2.Text = orderdet.Col1.ToString();
            }
            catch (Exception e1)
            {
                MessageBox.Show("DetId: " + orderdet.DetId + Environment.NewLine + "itemid: " + orderdet.theItemId +
                    Environment.NewLine + e1.Message);
            }
        }

        /// <summary>
        /// Clears every text box in the row and the image. LItemId and the status colour are kept.
        /// </summary>
        public void clearFields()
        {
            foreach (Control c in PP.Controls)
                if (c is TextBox)
                    c.Text = "";
            pictureBox1.Image = null;
        }
        /// <summary>
        /// Leaves green, red and magenta alone unless retIfColored is false. Otherwise it stripes
        /// by the number after the dot: even gives (52,152,219) with background style 9, odd gives
        /// (0,119,142) with style 0. LNumber.Text must contain a dot; the designer default "1" has
        /// none, and Split('.')[1] would throw.
        /// </summary>
        public void doColor(bool retIfColored = true)
        {
            if (retIfColored && (LNumber.BackColor == Color.Magenta || LNumber.BackColor == Color.Green || LNumber.BackColor == Color.Red))
                return;
            if (int.Parse(LNumber.Text.Split('.')[1]) % 2 == 0)
            {
                LNumber.BackColor = Color.FromArgb(52, 152, 219);
                ControlsStyle.PanelBackground(PP, 9, 4);
            }
            else
            {
                ControlsStyle.PanelBackground(PP, 0, 4);
                LNumber.BackColor = Color.FromArgb(0, 119, 142);
            }
        }
        /// <summary>
        /// Each call creates a new A_Searcher limited to children of the owner's item and adds one
        /// more KeyDown subscription on itemType.
        /// </summary>
        public void changeNumber(int pNum, int num)
        {
            parentNum = pNum;
            LNumber.Text = pNum + "." + num;
            doColor(true);
            foreach (Control ctrl in this.Parent.Parent.Controls)
                if (ctrl.Name == "itemId") parentItemId = ctrl.Text;

            asearch = new A_Searcher(this, this.Parent, itemType, LItemId, lblBarCode, LItemId, itemType,
                "ItemParent" + parentItemId, 4, 4, 0, false, false);
            itemType.KeyDown += new KeyEventHandler(itemType_KeyDown);
        }
        /// <summary>
        /// Only magenta rows get the extra quantity box. The first call narrows T1 and T2 to two
        /// thirds and fits the box between them. Example: widths 70 become 46, T1 moves from 258 to
        /// 282 to keep its right edge, T2 ends at 224, and the box is placed at 229 with width 282
        /// - 224 - 10 = 48.
        /// </summary>
        public void NotReadyQuantity()
        {
            if (LNumber.BackColor != Color.Magenta)
                return;
            if (PP.Controls["txt_qnt"] == null)
            {
                TextBox tb = new TextBox();
                tb.Name = "txt_qnt";
                int hgh = T1.Width;
                T2.Width = T2.Width * 2 / 3;
                T1.Width = T1.Width * 2 / 3;
                T1.Left += hgh - T1.Width;
                tb.Top = T1.Top;
                tb.Left = T2.Right + 5;
                tb.Width = T1.Left - T2.Right - 10;
                PP.Controls.Add(tb);
            }
            // Throws if thiskeyval has no entry for this row's number.
            PP.Controls["txt_qnt"].Text = thiskeyval[LNumber.Text];
        }
        /// <summary>
        /// An empty row or an empty total counts as 0 in the grand total. A non-numeric Ttot would
        /// throw.
        /// </summary>
        public double getTot()
        {
            if (Ttot.Text == "" || String.IsNullOrWhiteSpace(LItemId.Text))
                return 0;
            return double.Parse(Ttot.Text);
        }
        /// <summary>
        /// Recomputes the product instead of reading Ttot. A non-zero magnetaQnt replaces T1.
        /// Example: 2 × T2 5 × T3 0.5 = 5.
        /// </summary>
        public double getTotbycolor(double magnetaQnt = 0)
        {
            if (Ttot.Text == "" || String.IsNullOrWhiteSpace(LItemId.Text))
                return 0;
            {
                if (magnetaQnt != 0)
                    return magnetaQnt * double.Parse(T2.Text) * double.Parse(T3.Text);
                return double.Parse(T1.Text) * double.Parse(T2.Text) * double.Parse(T3.Text);
            }
        }
        /// <summary>
        /// A T3 that cannot be parsed reads as 0 and is not highlighted. Only values above 0.3 get
        /// the coral background.
        /// </summary>
        public bool heavyOrlight()
        {
            if (Ttot.Text == "" || String.IsNullOrWhiteSpace(LItemId.Text))
                return false;
            double d;
            double.TryParse(T3.Text, out d);
            T3.ForeColor = Color.Black;
            if (d > 0.3)
            {
                T3.BackColor = Color.LightCoral;
                return true;
            }
            else
            {
                T3.BackColor = Color.White;
                return false;
            }
        }
        /// <summary>
        /// Returns null for a row without an item, which callers use to skip empty rows. Empty T1
        /// or T2 is rewritten as "0", and that fires their TextChanged handlers. Status comes from
        /// the LNumber colour, as in getStatus, but magenta adds the stored amount after SEP.
        /// </summary>
        public OrdersDet getOrderDet()
        {
            if (LItemId.Text == "")
                return null;
            if (T1.Text == "")
                T1.Text = "0";
            if (T2.Text == "")
                T2.Text = "0";
            OrdersDet d = new OrdersDet();
            d.theItemId = LItemId.Text;
            if (LNumber.BackColor == Color.Green)
                d.Status = "G";
            else if (LNumber.BackColor == Color.Red)
                d.Status = "R";
            else if (LNumber.BackColor == Color.Magenta)
                d.Status = "M" + GlobalVars.SEP + thiskeyval[LNumber.Text];
            else
                d.Status = "B";
            d.Quantity = double.Parse(T1.Text);
            d.Col1 = double.Parse(T2.Text);
            return d;
        }

        /// <summary>
        /// T2_TextChanged and T3_TextChanged also call this with null arguments. The stock checks
        /// are skipped when any field is blank or not numeric.
        /// </summary>
        private void T1_TextChanged(object sender, EventArgs e)
        {
            doColor(true);
            if (string.IsNullOrWhiteSpace(T1.Text) || string.IsNullOrWhiteSpace(T3.Text) || string.IsNullOrWhiteSpace(T2.Text))
                return;
            string s = T1.Text;
            int j = T1.SelectionStart;

            if (!double.TryParse(T1.Text, out var q) || !double.TryParse(T2.Text, out var p) || !double.TryParse(T3.Text, out var w))
                return;
            // Example: 3 × 2.5 × 0.4 gives a Ttot of 3.
            Ttot.Text = (q * p * w).ToString();

            // Sums getTot over all siblings into the owner's read-only T2 with three decimals.
            // ReadOnly is lifted only for the write, and a missing owner T2 is ignored.
            double grandtot = 0;
            foreach (Control control in this.Parent.Controls)
                if (control is InnerItemPanel)
                    grandtot += ((InnerItemPanel)control).getTot();
            try
            {
                TextBox txtbox = ((TextBox)this.Parent.Parent.Controls["T2"]);
                txtbox.ReadOnly = false;
                txtbox.Text = grandtot.ToString("0.000");
                txtbox.ReadOnly = true;
            }
            catch { }
            // Stock checks run only when the form's UserNegativeAmount is not "T".
            if (this.form != null && form.UserNegativeAmount != "T")
            {
                this.form.GetParameterToInnerPanel(out var invobj, out var ordobj, out var snd, out var Not);
                OrdersDet od = getOrderDet();
                if (od != null)
                {
                    Classes.Items IC = Classes.Items.retreiveItem(od.theItemId, MySQLClass.cmd1);

                    // Only selections at index 1 or above, other than index 4, are checked.
                    if (snd.SelectedIndex >= 1 && snd.SelectedIndex != 4)
                    {
                        // Available count leaves out the current invoice, or uses 0 when there is
                        // none.
                        var amoCurr = IC.getItemCountWithout(invobj == null ? 0 : invobj.InvoiceId);
                        // A quantity above the available count turns the row red. A status bar
                        // message is added when Not is true.
                        if (od.Quantity > amoCurr)
                        {
                            T1.BackColor = Color.WhiteSmoke;
                            this.Controls["PP"].BackColor = Color.Red;
                            if (Not == true)
                            {
                                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("OrderCauseZero"), duration: 2000);
                            }
                        }
                        else if (Not == false)
                        {
                            double orderedQuantity;
                            // When Not is false, the quantity already ordered under type 2 (other
                            // than this order) is held back from stock. Example: stock 10 and
                            // ordered 4 turn a quantity of 7 orange, since 7 > 6, while 5 stays
                            // unchanged.
                            double.TryParse(Classes.Orders.OrderQuantity(IC.ItemId, 2, ordobj == null ? 0 : ordobj.OrderId), out orderedQuantity);
                            orderedQuantity = Math.Abs(orderedQuantity);
                            if (od.Quantity <= amoCurr && od.Quantity > amoCurr - orderedQuantity)
                            {
                                T1.BackColor = Color.WhiteSmoke;
                                this.Controls["PP"].BackColor = Color.Orange;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the status back from the colour. Any non-status colour, including the stripes, is
        /// "B".
        /// </summary>
        public String getStatus()
        {
            if (LNumber.BackColor == Color.Green)
                return "G";
            else if (LNumber.BackColor == Color.Red)
                return "R";
            else if (LNumber.BackColor == Color.Magenta)
                return "M";
            return "B";
        }
        /// <summary>
        /// Ignored for rows without an item. Any value not starting with G, R or M forces the
        /// stripe colour back, even over an existing status colour.
        /// </summary>
        public void setStatus(String stat)
        {
            if (LItemId.Text == "")
                return;
            if (stat.StartsWith("G"))
                LNumber.BackColor = Color.Green;
            else if (stat.StartsWith("R"))
                LNumber.BackColor = Color.Red;
            else if (stat.StartsWith("M"))
                LNumber.BackColor = Color.Magenta;
            else
            {
                doColor(false);
            }
        }

        /// <summary>
        /// Re-reads the owner's item id and narrows the existing searcher to it. It requires
        /// changeNumber to have created asearch.
        /// </summary>
        public void changeSearcher()
        {
            foreach (Control ctrl in this.Parent.Parent.Controls)
                if (ctrl.Name == "itemId") parentItemId = ctrl.Text;

            asearch.otherSearchOptions = " and ItemParent='" + parentItemId + "' ";
            asearch.theType = "ItemParent" + parentItemId;
        }

        /// <summary>
        /// An empty id only recomputes the totals. Otherwise it loads the item and its type, takes
        /// the field Tags from that type, and hides the numeric fields for types starting with
        /// "a_".
        /// </summary>
        private void LItemId_TextChanged(object sender, EventArgs e)
        {
            Classes.Items item = null;
            if (String.IsNullOrWhiteSpace(LItemId.Text))
            {
                T1_TextChanged(sender, e);
                return;
            }
            item = Classes.Items.retreiveItem(LItemId.Text, MySQLClass.cmd1);
            ItemsTypes it = ItemsTypes.retreiveItemsType(item.ItemType);

            T1.Tag = it.Tag1;

            T2.Tag = it.Tag2;

            T3.Tag = it.Tag4;
            doColor(true);

            if (item.ItemType.StartsWith("a_"))
            {
                T1.Visible = T2.Visible = T3.Visible = Ttot.Visible = false;
            }
            else
            {
                T1.Visible = T2.Visible = T3.Visible = Ttot.Visible = true;
                {
                    try
                    {
                        new Thread(() =>
                        {
                            try
                            {
                                // The image loads on a separate thread from the files host as
                                // <id>_0.png. Any load failure is ignored.
                                pictureBox1.Load("http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/items" + Global.Vars.DirPrefix + "/" + item.ItemId + "_0.png");
                            }
                            catch { }

                        }).Start();
                    }
                    catch { }
                }
            }
            // Writing T3 and T2 fires their handlers, which recompute Ttot and the grand total.
            T3.Text = item.prop1.ToString();
            T2.Text = item.prop2.ToString();
            // A new item in a row that is not green turns a green owner red.
            if (LNumber.BackColor != Color.Green && this.Parent.Parent.Controls["LNumber"].BackColor == Color.Green)
                this.Parent.Parent.Controls["LNumber"].BackColor = Color.Red;


        }

        /// <summary>
        /// Odd row numbers take the default style colour, even ones style 9, and then the totals
        /// are recomputed.
        /// </summary>
        private void T2_TextChanged(object sender, EventArgs e)
        {
            PP.BackColor = int.Parse(LNumber.Text.Split('.')[1]) % 2 == 1 ? ControlsStyle.getColor() : ControlsStyle.getColor(9);
            T1_TextChanged(null, null);
        }

        private void T3_TextChanged(object sender, EventArgs e)
        {
            PP.BackColor = int.Parse(LNumber.Text.Split('.')[1]) % 2 == 1 ? ControlsStyle.getColor() : ControlsStyle.getColor(9);
            T1_TextChanged(null, null);
        }

        /// <summary>
        /// Shows this row's image in the "pBox_ShowImage" control five levels up, only when an
        /// image has loaded.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (pictureBox1.Image != null)
            {
                foreach (Control ctrl in this.Parent.Parent.Parent.Parent.Parent.Controls)
                {
                    if (ctrl.Name == "pBox_ShowImage")
                    {
                        ((PictureBox)ctrl).Image = pictureBox1.Image;
                        ctrl.BringToFront();
                        ctrl.Visible = true;
                    }
                }
            }
        }
        /// <summary>
        /// Shared by T1, T2, T3, Ttot and, after changeNumber, itemType. The keypad plus key opens
        /// the calculator only when the box's Tag parses as an integer, and the result replaces the
        /// box text.
        /// </summary>
        void itemType_KeyDown(object sender, KeyEventArgs e)
        {
            var t = (TextBox)sender;
            if (e.KeyCode == Keys.Add && t.Tag != null && int.TryParse(t.Tag.ToString(), out var id))
            {
                try
                {
                    using (ITQAN_Cal.ITQAN_Cal iCL2 = new ITQAN_Cal.ITQAN_Cal(""))
                    {
                        if (iCL2.ShowDialog() == DialogResult.OK)
                        {
                            t.Text = iCL2.accumulator.ToString();
                        }
                    }
                }
                catch
                { }
            }
            else
            {
                // screen counts the 29-pixel rows that fit below the list's top after 87 pixels
                // are reserved. Example: height 600 and top 100 give (600 - 100 - 87) / 29 = 14.
                int fromHere = int.Parse(this.Parent.Controls["innerIndexToShowLabel"].Text) - 4;
                int currIndex = int.Parse(LNumber.Text.Split('.')[1]);
                int screen = (int)((((Panel)((Panel)this.Parent).Parent).Parent.Height - ((Panel)((Panel)this.Parent).Parent).Top - 87) / 29);
                if (e.KeyCode == Keys.Return)
                {
                    // Enter in itemType while LItemId.Tag is "1" does nothing, so focus stays put.
                    if (sender == itemType && LItemId.Tag != null)
                        if (LItemId.Tag.ToString() == "1")
                        {
                            LItemId.Tag = "1";
                            return;
                        }
                    e.Handled = e.SuppressKeyPress = true;
                    // Enter in T1 on the last visible row scrolls the list before focus moves on.
                    if (T1.Focused && currIndex - fromHere - screen == 0)
                        form.innerScrollDown(this, null);
                    SendKeys.Send("{TAB}");
                }

            }

        }

        /// <summary>
        /// Recolours the row by parity only, without recomputing anything.
        /// </summary>
        private void Ttot_TextChanged(object sender, EventArgs e)
        {
            PP.BackColor = int.Parse(LNumber.Text.Split('.')[1]) % 2 == 1 ? ControlsStyle.getColor() : ControlsStyle.getColor(9);
        }

        /// <summary>
        /// Positions PItemInfo, seven levels above PP, centred on the barcode label. It does this
        /// by adding the Top and Left of PP and of each ancestor up to six levels.
        /// </summary>
        private void lblBarCode_Click(object sender, EventArgs e)
        {
            if (LItemId.Text == "")
                return;
            Panel PItemInfo = (Panel)PP.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Controls["PItemInfo"];
            PItemInfo.Height = 100;
            PItemInfo.Top = lblBarCode.Top + PP.Top + PP.Parent.Top + PP.Parent.Parent.Top + PP.Parent.Parent.Parent.Top + PP.Parent.Parent.Parent.Parent.Top + PP.Parent.Parent.Parent.Parent.Parent.Top + PP.Parent.Parent.Parent.Parent.Parent.Parent.Top - PItemInfo.Height / 2 + lblBarCode.Height / 2;
            PItemInfo.Left = lblBarCode.Left + PP.Left + PP.Parent.Left + PP.Parent.Parent.Left + PP.Parent.Parent.Parent.Left + PP.Parent.Parent.Parent.Parent.Left + PP.Parent.Parent.Parent.Parent.Parent.Left + PP.Parent.Parent.Parent.Parent.Parent.Parent.Left - PItemInfo.Width / 2 + lblBarCode.Width / 2;
            PItemInfo.BringToFront();
            PItemInfo.Visible = true;
            Classes.Items itemC = Classes.Items.retreiveItem(LItemId.Text, MySQLClass.cmd1);
            PItemInfo.Controls["pnlCost"].Controls["tbItemCost"].Text = itemC.ItemCost.ToString();
            PItemInfo.Controls["tbAmountAllWith"].Text = itemC.getItemCountWithout().ToString();
            Control control = PItemInfo.Controls["txt_AmountAllWithout"];
            Control c1 = PItemInfo.Controls["LAmountAllWithout"];
            if (control != null && this.form != null)
            {
                this.form.GetParameterToInnerPanel(out var invobj, out var ordobj, out var snd, out var Not);
                // When Not is true, the invoice-exclusive count is shown. Otherwise the panel
                // grows to 190 and shows buy-order, sell-order and store quantities instead.
                if (Not == true)
                {
                    control.Text = itemC.getItemCountWithout(invobj == null ? 0 : invobj.InvoiceId).ToString();
                }
                else
                {
                    PItemInfo.Height = 190;
                    Control currWithoutLabel = PItemInfo.Controls["LAmountCurrWithout"];
                    PItemInfo.Controls["tbAmountCurrWithout"].Visible = currWithoutLabel.Visible = false;
                    PItemInfo.Controls["LCurrentStore"].Visible = c1.Visible = control.Visible = true;
                    c1.Text = Functions.getLangStr("Amount") + " " + Functions.getLangStr("Orders") + " " + Functions.getLangStr("Buy");
                    control.Text = Classes.Orders.OrderQuantity(itemC.ItemId, 1);
                    PItemInfo.Controls["LAmountAllWith"].Text = Functions.getLangStr("Amount") + " " + Functions.getLangStr("Orders") + " " + Functions.getLangStr("Sell");
                    PItemInfo.Controls["tbAmountAllWith"].Text = Classes.Orders.OrderQuantity(itemC.ItemId, 2);
                    PItemInfo.Controls["LAmountCurrWith"].Text = Functions.getLangStr("Amount") + " " + Functions.getLangStr("Store");
                    PItemInfo.Controls["tbAmountCurrWith"].Text = itemC.getItemCountWithout().ToString();
                }
            }
        }
        /// <summary>
        /// Takes form.keyval on the first paint when fillData has not done so.
        /// </summary>
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (!firstTime)
            {
                firstTime = true;
                thiskeyval = form.keyval;
            }
        }

        /// <summary>
        /// Returns parent id, barcode, T1, T2, item text and T3 in that order. putData reads the
        /// same positions, and an empty row gives an empty list.
        /// </summary>
        public List<String> getData()
        {
            List<string> line = new List<string>();
            if (LItemId.Text == "")
                return line;
            line.Add(parentItemId);
            line.Add(Classes.Items.retreiveItemBarcode(LItemId.Text));
            line.Add(T1.Text);
            line.Add(T2.Text);
            line.Add(itemType.Text);
            line.Add(T3.Text);
            return line;
        }

        /// <summary>
        /// Finds the item by its text under parentItemId when JustName is true, otherwise by
        /// barcode. It fills the row and returns whether an item was found. WeightChange is set
        /// when the saved T3 differs from the item's prop1, and data[4] is then updated to the
        /// current item text.
        /// </summary>
        public bool putData(List<string> data, bool JustName, ref bool error, ref bool WeightChange)
        {
            string pItem = data[0];
            string barcode = data[1];
            string itemId = data[4];
            Classes.Items item = null;
            if (JustName)
                item = Classes.Items.retreiveItemAlmByParent(parentItemId, itemId, null);
            else
                item = Classes.Items.retreiveItemUsingBarCode(parentItemId, barcode, itemId, ref error);
            
            bool haveBarcode = false;
            if (item != null)
            {
                itemType.Enabled = LItemId.Enabled = false;
                itemType.Text = item.ItemString;
                LItemId.Text = item.ItemId;
                lblBarCode.Text = data[1].Split(GlobalVars.SEP)[0];
                T1.Text = data[2];
                T2.Text = data[3];
                itemType.Enabled = LItemId.Enabled = true;
                haveBarcode = true;
            }
            if (haveBarcode == true)
            {
                if (data[5] != item.prop1) //was weighted
                {
                    data[4] = item.ItemString;
                    WeightChange = true;
                }
            }
            return haveBarcode;
        }

        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. LItemId is hidden, and its TextChanged drives item loading. T1, T2, T3
        /// and Ttot share itemType_KeyDown, and T3 and Ttot are disabled for direct input.
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.LItemId = new System.Windows.Forms.Label();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.T2 = new System.Windows.Forms.TextBox();
            this.LNumber = new System.Windows.Forms.Label();
            this.Ttot = new System.Windows.Forms.TextBox();
            this.T3 = new System.Windows.Forms.TextBox();
            this.T1 = new System.Windows.Forms.TextBox();
            this.itemType = new System.Windows.Forms.TextBox();
            this.PP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.PaleTurquoise;
            this.PP.Controls.Add(this.LItemId);
            this.PP.Controls.Add(this.lblBarCode);
            this.PP.Controls.Add(this.pictureBox1);
            this.PP.Controls.Add(this.T2);
            this.PP.Controls.Add(this.LNumber);
            this.PP.Controls.Add(this.Ttot);
            this.PP.Controls.Add(this.T3);
            this.PP.Controls.Add(this.T1);
            this.PP.Controls.Add(this.itemType);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(742, 29);
            this.PP.TabIndex = 0;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // LItemId
            // 
            this.LItemId.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LItemId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LItemId.Location = new System.Drawing.Point(0, 2);
            this.LItemId.Name = "LItemId";
            this.LItemId.Size = new System.Drawing.Size(14, 20);
            this.LItemId.TabIndex = 32;
            this.LItemId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LItemId.Visible = false;
            this.LItemId.TextChanged += new System.EventHandler(this.LItemId_TextChanged);
            // 
            // lblBarCode
            // 
            this.lblBarCode.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblBarCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBarCode.Location = new System.Drawing.Point(371, 5);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(80, 20);
            this.lblBarCode.TabIndex = 31;
            this.lblBarCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBarCode.Click += new System.EventHandler(this.lblBarCode_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Location = new System.Drawing.Point(335, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(33, 26);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 30;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // T2
            // 
            this.T2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.T2.Location = new System.Drawing.Point(178, 1);
            this.T2.Name = "T2";
            this.T2.Size = new System.Drawing.Size(70, 20);
            this.T2.TabIndex = 29;
            this.T2.Tag = "";
            this.T2.TextChanged += new System.EventHandler(this.T2_TextChanged);
            this.T2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.itemType_KeyDown);
            // 
            // LNumber
            // 
            this.LNumber.BackColor = System.Drawing.Color.White;
            this.LNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LNumber.Location = new System.Drawing.Point(692, 0);
            this.LNumber.Name = "LNumber";
            this.LNumber.Size = new System.Drawing.Size(50, 29);
            this.LNumber.TabIndex = 0;
            this.LNumber.Text = "1";
            this.LNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ttot
            // 
            this.Ttot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Ttot.Enabled = false;
            this.Ttot.Location = new System.Drawing.Point(20, 1);
            this.Ttot.Name = "Ttot";
            this.Ttot.Size = new System.Drawing.Size(70, 20);
            this.Ttot.TabIndex = 28;
            this.Ttot.Tag = "";
            this.Ttot.TextChanged += new System.EventHandler(this.Ttot_TextChanged);
            this.Ttot.KeyDown += new System.Windows.Forms.KeyEventHandler(this.itemType_KeyDown);
            // 
            // T3
            // 
            this.T3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.T3.Enabled = false;
            this.T3.Location = new System.Drawing.Point(99, 1);
            this.T3.Name = "T3";
            this.T3.Size = new System.Drawing.Size(70, 20);
            this.T3.TabIndex = 26;
            this.T3.Tag = "";
            this.T3.TextChanged += new System.EventHandler(this.T3_TextChanged);
            this.T3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.itemType_KeyDown);
            // 
            // T1
            // 
            this.T1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.T1.Location = new System.Drawing.Point(258, 1);
            this.T1.Name = "T1";
            this.T1.Size = new System.Drawing.Size(70, 20);
            this.T1.TabIndex = 24;
            this.T1.Tag = "";
            this.T1.TextChanged += new System.EventHandler(this.T1_TextChanged);
            this.T1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.itemType_KeyDown);
            // 
            // itemType
            // 
            this.itemType.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.itemType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.itemType.Location = new System.Drawing.Point(453, 1);
            this.itemType.Name = "itemType";
            this.itemType.Size = new System.Drawing.Size(239, 20);
            this.itemType.TabIndex = 21;
            // 
            // InnerItemPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.PP);
            this.Name = "InnerItemPanel";
            this.Size = new System.Drawing.Size(742, 29);
            this.PP.ResumeLayout(false);
            this.PP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// T1 becomes the detail Quantity and T2 becomes Col1. T3 is filled from the item's prop1,
        /// and Ttot holds T1 × T2 × T3.
        /// </summary>
        private System.Windows.Forms.Panel PP;
        private System.Windows.Forms.TextBox Ttot;
        private System.Windows.Forms.TextBox T3;
        private System.Windows.Forms.TextBox T1;
        private System.Windows.Forms.TextBox itemType;
        private System.Windows.Forms.Label LNumber;
        private System.Windows.Forms.TextBox T2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label LItemId;
        public System.Windows.Forms.Label lblBarCode;
    }
}
