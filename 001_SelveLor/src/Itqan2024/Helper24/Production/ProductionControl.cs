/*
 * Shows one editable order-detail row (item, quantity, price, computed total and an optional
 * colour) inside the production screen, and writes the edits back into the OrdersDet it wraps. The
 * constructor fills the controls from the given OrdersDet, numbers the row and gives it its
 * alternating colours, and only then sets `loaded`. Once `loaded` is set, the handlers react to
 * edits. A new item id clears the row's profiles, re-runs StyleProduction.InitTypes and reloads
 * the colour list. It may copy profiles from the row opened on the right side and may look up a
 * price. Quantity or price edits recompute the total and, after loading, call BeforeClose on
 * startProduction.OpenedIdx. Callers read the result through GetOrdersDet.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Style;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using SelveLor.Welcome.Globals;

namespace SelveLor.Itqan2024.Helper24.Production
{
    public class ProductionControl : UserControl
    {
        private Panel P2;
        public StartProduction startProduction;
        public OrdersDet odet;
        public Panel PP;
        public Label lbl_ItemId;
        public TextBox txt_Price;
        public TextBox txt_Quantity;
        public TextBox txt_Item;
        public TextBox txt_TotalPrice;
        public Label lbl_Number;
        public ComboBox cmb_Color;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// `i` is the zero-based row index, so i = 0 shows "1". Even rows use background 9 with
        /// number colour 0, and odd rows swap the two. LoadOrdersDet runs while `loaded` is still
        /// false, so setting lbl_ItemId there does not trigger the item-change logic.
        /// </summary>
        public ProductionControl(int i, Panel P2, OrdersDet odet, StartProduction startProduction)
        {
            InitializeComponent();

            this.P2 = P2;
            this.startProduction = startProduction;
            this.Anchor = AnchorStyles.Left | AnchorStyles.Right;

            this.odet = odet;
            LoadOrdersDet();
            lbl_Number.Text = (i + 1).ToString();
            if (i % 2 == 0)
            {
                PP.PanelBackground(9);
                lbl_Number.BackColor = 0.getColor();
            }
            else
            {
                PP.PanelBackground(0);
                lbl_Number.BackColor = 9.getColor();
            }

            new A_Searcher(PP, PP.Parent, txt_Item, lbl_ItemId, lbl_ItemId, lbl_Number, txt_Item, "ItemBarCode24", 4, 4, 0);

            loaded = true;
        }
        /// <summary>
        /// Stays false until the constructor ends, and gates the item-change handler and the
        /// BeforeClose call.
        /// </summary>
        private bool loaded = false;
        void LoadOrdersDet()
        {
            // A null detail is replaced with an empty one so that GetOrdersDet always has an
            // object to write into. Otherwise the stored colour is restored because
            // LoadShoesColorItem is called with initialize = false.
            if (odet == null)
                odet = new OrdersDet();
            else
            {
                txt_Item.Text = Items.retreiveItemString(odet.theItemId);
                lbl_ItemId.Text = odet.theItemId;
                txt_Quantity.Text = odet.Quantity.ToString();
                txt_Price.Text = odet.Price.ToString();

                LoadShoesColorItem(lbl_ItemId.Text);

            }
        }
        /// <summary>
        /// Prefixing "0" lets an empty box parse as 0: "" becomes "0", and "5" becomes "05", which
        /// is 5. Colour is reset first and is filled from the combo only for items whose type is
        /// marked Color.
        /// </summary>
        public OrdersDet GetOrdersDet()
        {
            odet.theItemId = lbl_ItemId.Text;
            odet.Quantity = double.Parse("0" + txt_Quantity.Text);
            odet.Price = double.Parse("0" + txt_Price.Text);

            odet.Color = "";
            if (StaticVars.ItemIdType[odet.theItemId].Color == SelveLor.Global.Enums.Color.Color)
            {
                if (!string.IsNullOrWhiteSpace(odet.Color))
                    odet.Color += GlobalVars.SEP;
                odet.Color += cmb_Color.SelectedValue.ToString();
            }

            return odet;
        }

        /// <summary>
        /// Wired to TextChanged of both txt_Quantity and txt_Price. For example, "3" and "2.5" give
        /// a total of 7.5, and text that does not parse leaves the total unchanged. Errors from
        /// BeforeClose are swallowed.
        /// </summary>
        private async void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txt_TotalPrice.Text = (double.Parse("0" + txt_Quantity.Text) * double.Parse("0" + txt_Price.Text)).ToString();
            }
            catch
            {
            }
            if (loaded)
            {
                try
                {
                    await startProduction.BeforeClose(startProduction.OpenedIdx);
                }
                catch { }
            }

        }

        /// <summary>
        /// Enter moves focus to the next control and is suppressed. This handler is shared by
        /// txt_Quantity and txt_Item.
        /// </summary>
        private void txt_Quantity_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        private async void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (!loaded)
                return;

            // Cleared first so that profiles of the previous item do not stay attached when the
            // item changes.
            odet.odetProfList.Clear();

            if (!string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                await StyleProduction.InitTypes(lbl_ItemId.Text, this);

                await LoadShoesColorItem(lbl_ItemId.Text, true);

                try
                {
                    // Profiles are replaced by Functions.CopyObject of the opened right row's list
                    // only when both items are Aluminium. Any failure (cast, lookup) is swallowed
                    // and leaves the list empty.
                    RightControl RightOpenedCtrl = (RightControl)(object)startProduction.RightVScroller.MyControl[startProduction.OpenedIdx];

                    if (StaticVars.ItemIdType[lbl_ItemId.Text].SubItem == SelveLor.Global.Enums.SubItem.Aluminium
                        && StaticVars.ItemIdType[RightOpenedCtrl.lbl_ItemId.Text].SubItem == SelveLor.Global.Enums.SubItem.Aluminium)
                        odet.odetProfList = Functions.CopyObject<List<OrdersDetProfiles>>(RightOpenedCtrl.odet.odetProfList);
                }
                catch { }

                // A row from a saved order that already has a non-zero price keeps that price.
                if (odet.theOrderId != 0 && double.Parse("0" + txt_Price.Text) != 0)
                    return;

                // With ItemCost24 set to "A" or "L", the price comes from retreiveItemCost24
                // through the form's command. Otherwise, if STN is set, it comes from
                // retreiveItemCost. In any other case the price is left as it is.
                if (StaticVars.ItemCost24 == "A" ||StaticVars.ItemCost24 == "L")
                {
                    txt_Price.Text = Items.retreiveItemCost24(lbl_ItemId.Text, startProduction.form.DB24.cmd24);
                }

                else if
                    (Database.GlobalVars.STN)
                {
                    txt_Price.Text = Items.retreiveItemCost(lbl_ItemId.Text);
                    return;

                }
            }
        }

        /// <summary>
        /// Returns at once for items whose type is not marked Color. The item's prop2 is split on
        /// '|': "a|b" gives the default id "a", matched later against NotesTypesID, and the filter
        /// "b" passed to AllNotesTypes. With no '|' the filter is empty.
        /// </summary>
        public async Task LoadShoesColorItem(string ItemId, bool initialize = false)
        {
            if (StaticVars.ItemIdType[ItemId].Color != SelveLor.Global.Enums.Color.Color)
                return;

            Items it = Items.retreiveItem(ItemId, startProduction.form.DB24.cmd24);
            var spliter = it?.prop2.Split('|');
            string noteIds = spliter.Length > 1 ? spliter[1] : "";
            List<NotesTypes> listNotesType = NotesTypes.AllNotesTypes(false, "عرض الكل", noteIds, "", true, startProduction.form.DB24.cmd24);

            // If the filter finds nothing, the default id is dropped and the unfiltered list is
            // loaded.
            if (listNotesType.Count == 0)
            {
                spliter[0] = "";
                listNotesType = NotesTypes.AllNotesTypes(false, "عرض الكل", "", "", true, startProduction.form.DB24.cmd24);
            }

            cmb_Color.DataSource = listNotesType;
            cmb_Color.DisplayMember = "Name";
            cmb_Color.ValueMember = "NotesTypesString";

            if (cmb_Color.Items.Count == 0)
                return;

            // For a newly chosen item, the default entry is selected, or the first entry if there
            // is no default. For a loaded row, the stored colour is used, taking the part after
            // SEP when present. Failures are swallowed.
            if (initialize)
            {
                try
                {
                    if (!string.IsNullOrWhiteSpace(spliter[0]))
                        cmb_Color.SelectedValue = listNotesType.FirstOrDefault(it1 => it1.NotesTypesID.ToString() == spliter[0]).NotesTypesString;
                    else
                        cmb_Color.SelectedValue = listNotesType[0].NotesTypesString;

                }
                catch { }
            }
            else
            {
                try
                {
                    if (!string.IsNullOrWhiteSpace(odet.Color))
                    {
                        string typecolor = odet.Color;
                        if (odet.Color.Contains(GlobalVars.SEP))
                            typecolor = odet.Color.Split(GlobalVars.SEP)[1];
                        else typecolor = odet.Color;
                        cmb_Color.SelectedValue = typecolor;
                    }
                }
                catch { }
        
            }
        }

        /// <summary>
        /// A zero-sized panel is skipped, and otherwise InitTypes is re-run for the current item
        /// after every resize.
        /// </summary>
        private async void PP_Resize(object sender, EventArgs e)
        {
            try
            {
                if (PP.Width == 0 || PP.Height == 0) return;
                await StyleProduction.InitTypes(lbl_ItemId.Text, this);

            }
            catch { }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lbl_ItemId is a hidden label that carries the item id, and its TextChanged drives the
        /// item reload. cmb_Color starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.cmb_Color = new System.Windows.Forms.ComboBox();
            this.txt_TotalPrice = new System.Windows.Forms.TextBox();
            this.txt_Price = new System.Windows.Forms.TextBox();
            this.txt_Quantity = new System.Windows.Forms.TextBox();
            this.txt_Item = new System.Windows.Forms.TextBox();
            this.lbl_Number = new System.Windows.Forms.Label();
            this.lbl_ItemId = new System.Windows.Forms.Label();
            this.PP.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.PP.Controls.Add(this.cmb_Color);
            this.PP.Controls.Add(this.txt_TotalPrice);
            this.PP.Controls.Add(this.txt_Price);
            this.PP.Controls.Add(this.txt_Quantity);
            this.PP.Controls.Add(this.txt_Item);
            this.PP.Controls.Add(this.lbl_Number);
            this.PP.Controls.Add(this.lbl_ItemId);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(600, 35);
            this.PP.TabIndex = 1;
            this.PP.Resize += new System.EventHandler(this.PP_Resize);
            // 
            // cmb_Color
            // 
            this.cmb_Color.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Color.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Color.FormattingEnabled = true;
            this.cmb_Color.Location = new System.Drawing.Point(294, 5);
            this.cmb_Color.Name = "cmb_Color";
            this.cmb_Color.Size = new System.Drawing.Size(65, 21);
            this.cmb_Color.TabIndex = 12;
            this.cmb_Color.Visible = false;
            // 
            // txt_TotalPrice
            // 
            this.txt_TotalPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_TotalPrice.Enabled = false;
            this.txt_TotalPrice.Location = new System.Drawing.Point(12, 5);
            this.txt_TotalPrice.Name = "txt_TotalPrice";
            this.txt_TotalPrice.Size = new System.Drawing.Size(88, 20);
            this.txt_TotalPrice.TabIndex = 5;
            this.txt_TotalPrice.Tag = "1";
            this.txt_TotalPrice.Text = "0.0";
            this.txt_TotalPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_Price
            // 
            this.txt_Price.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Price.Enabled = false;
            this.txt_Price.Location = new System.Drawing.Point(106, 5);
            this.txt_Price.Name = "txt_Price";
            this.txt_Price.Size = new System.Drawing.Size(88, 20);
            this.txt_Price.TabIndex = 4;
            this.txt_Price.Tag = "1";
            this.txt_Price.Text = "0.0";
            this.txt_Price.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Price.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            // 
            // txt_Quantity
            // 
            this.txt_Quantity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Quantity.Location = new System.Drawing.Point(200, 5);
            this.txt_Quantity.Name = "txt_Quantity";
            this.txt_Quantity.Size = new System.Drawing.Size(88, 20);
            this.txt_Quantity.TabIndex = 3;
            this.txt_Quantity.Tag = "1";
            this.txt_Quantity.Text = "0.0";
            this.txt_Quantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Quantity.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Quantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Quantity_KeyDown);
            // 
            // txt_Item
            // 
            this.txt_Item.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txt_Item.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Item.Location = new System.Drawing.Point(365, 5);
            this.txt_Item.Name = "txt_Item";
            this.txt_Item.Size = new System.Drawing.Size(197, 20);
            this.txt_Item.TabIndex = 2;
            this.txt_Item.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Quantity_KeyDown);
            // 
            // lbl_Number
            // 
            this.lbl_Number.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbl_Number.Location = new System.Drawing.Point(568, 0);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new System.Drawing.Size(32, 35);
            this.lbl_Number.TabIndex = 1;
            this.lbl_Number.Text = "11";
            this.lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_ItemId
            // 
            this.lbl_ItemId.AutoSize = true;
            this.lbl_ItemId.Location = new System.Drawing.Point(382, 9);
            this.lbl_ItemId.Name = "lbl_ItemId";
            this.lbl_ItemId.Size = new System.Drawing.Size(0, 13);
            this.lbl_ItemId.TabIndex = 9;
            this.lbl_ItemId.Visible = false;
            this.lbl_ItemId.TextChanged += new System.EventHandler(this.lbl_ItemId_TextChanged);
            // 
            // ProductionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PP);
            this.Name = "ProductionControl";
            this.Size = new System.Drawing.Size(600, 35);
            this.PP.ResumeLayout(false);
            this.PP.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
