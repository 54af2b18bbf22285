/*
 * One profile row under an aluminium item's line is kept here. Its boxes are written back into the
 * shared OrdersDetProfiles on every edit. Weight is count × length × the profile's weight, and
 * total is weight × price. After each edit, the row recolours itself and the owning line
 * recomputes its profiles, weight and totals. Loaded stays false until construction ends, so the
 * text handlers do nothing while the row fills its own boxes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Itqan2024.Controls.SubItemAlmFolder
{
    /// <summary>
    /// One profile of an aluminium item's line (a row of the line's profiles panel): the profile,
    /// its length (height) and count, its weight, and in the second layout its price. The row
    /// edits its OrdersDetProfiles in place.
    /// </summary>
    public class SubItemAlmControl : UserControl
    {
        public ItemControl itemControl;
        public string ParentItemId = "";
        public Classes.SubItem subitem;
        public OrdersDetProfiles odetprof;
        public bool Loaded;
        public Panel PP;
        public Label LNumber, lbl_SubItemId, L_Barcode;
        public TextBox txt_SubItemStr, txt_Height, txt_Quantity, txt_TotWeight, txt_Price, txt_Total;
        protected readonly Orders24 form;
        SubItemAlmToolStripItemManage menu;

        /// <summary>
        /// The row chains to the protected constructor, using the line's screen and its profile
        /// search panel. Loaded is set last, so the setup calls below fire no handlers. Those calls
        /// contain no await, so they finish before the constructor returns.
        /// </summary>
        public SubItemAlmControl(int i, Panel P2, OrdersDetProfiles odetprof, ItemControl itemControl, string ParentItemId)
            : this(i, odetprof, ParentItemId, itemControl.form, itemControl.form.P_SubItemsAll_Alm)
        {
            this.itemControl = itemControl;
            menu = new SubItemAlmToolStripItemManage(this);
            _ = menu.CreateMenu();
            _ = SwitchGUI();
            _ = ShowBarcode();
            Loaded = true;
        }

        /// <summary>
        /// searchHost is the panel that shows the profile searcher's list.
        /// </summary>
        protected SubItemAlmControl(int i, OrdersDetProfiles odetprof, string ParentItemId, Orders24 form, Control searchHost)
        {
            // This path leaves itemControl null and Loaded false. The handlers wired below stay
            // inactive until a caller sets Loaded.
            this.form = form;
            this.ParentItemId = ParentItemId;
            InitializeComponent();
            LNumber.Text = (i + 1).ToString();
            // Even and odd rows swap the panel colour and the number colour, so neighbouring rows
            // differ.
            ControlsStyle.PanelBackground(PP, i % 2 == 0 ? 9 : 0, 4);
            LNumber.BackColor = ControlsStyle.getColor(i % 2 == 0 ? 0 : 9, 0);
            new A_Searcher(PP, searchHost, txt_SubItemStr, lbl_SubItemId, L_Barcode, txt_Height, "SubItem1", 4, 4, 0, false, false, true, false, null, form.DB24.cmd24, form);
            SetProfSubItem(odetprof ?? new OrdersDetProfiles());
            lbl_SubItemId.TextChanged += lbl_SubItemId_TextChanged;
            txt_Height.TextChanged += Values_TextChanged;
            txt_Quantity.TextChanged += Values_TextChanged;
            txt_Price.TextChanged += Values_TextChanged;
        }

        public void SetProfSubItem(OrdersDetProfiles odetprof)
        {
            // The caller's Loaded value is saved and restored. Refilling a live row fires no
            // handlers and leaves the row active afterwards.
            bool wasLoaded = Loaded;
            Loaded = false;
            this.odetprof = odetprof;
            subitem = string.IsNullOrWhiteSpace(odetprof.SubItemId) ? null : Classes.SubItem.retreiveSubItem(odetprof.SubItemId, form.DB24.cmd24);
            txt_SubItemStr.Text = subitem == null ? "" : SubItemWords.retreiveSubItemString(subitem.Id, "", form.DB24.cmd24);
            lbl_SubItemId.Text = odetprof.SubItemId ?? "";
            // Length is left blank only for an empty row whose length is 0; a chosen profile
            // always shows its length.
            txt_Height.Text = odetprof.Height == 0 && subitem == null ? "" : odetprof.Height.ToString();
            // The count is shown without its sign. GetSubItem puts the sign back from the
            // operation.
            txt_Quantity.Text = subitem == null ? "" : Math.Abs(odetprof.Quantity).ToString();
            txt_Price.Text = odetprof.Price.ToString();
            UpdateTotals();
            Loaded = wasLoaded;
        }

        /// <summary>
        /// The row's profile, with the line's sign on its count.
        /// </summary>
        public OrdersDetProfiles GetSubItem()
        {
            odetprof.SubItemId = lbl_SubItemId.Text;
            odetprof.Height = double.Parse("0" + txt_Height.Text);
            // On a Sell or ReturnBuy screen the count is stored negative; for example, 4 becomes
            // -4.
            odetprof.Quantity = double.Parse("0" + txt_Quantity.Text) * (form.opType == Global24.OpType.Sell || form.opType == Global24.OpType.ReturnBuy ? -1 : 1);
            odetprof.Price = double.Parse("0" + txt_Price.Text);
            return odetprof;
        }

        /// <summary>Count × length × the profile's weight per unit of length.</summary>
        public double GetTotalWeight()
        {
            // For example, 4 pieces of length 6 with a weight of 1.2 weigh 28.8. With no profile
            // chosen, the weight is 0.
            return subitem == null ? 0 : double.Parse("0" + txt_Quantity.Text) * double.Parse("0" + txt_Height.Text) * subitem.weight;
        }

        public double GetTotal()
        {
            // At a price of 10, that same row totals 28.8 × 10 = 288.
            return GetTotalWeight() * double.Parse("0" + txt_Price.Text);
        }

        /// <summary>The second layout prices each profile by its weight.</summary>
        public async Task SwitchGUI()
        {
            // A row built without an item line always hides its price and total.
            txt_Price.Visible = txt_Total.Visible = itemControl != null && itemControl.SecondGUI;
        }

        /// <summary>The barcode fields and lookups chosen for the panel (ItemVScroll.choices).</summary>
        public async Task ShowBarcode()
        {
            // Empty values are dropped before the rest are joined with " - ".
            L_Barcode.Text = string.Join(" - ", SubItemAlmFunc.getExtraData(form, subitem, null).Values.Where(it => !string.IsNullOrWhiteSpace(it)));
        }

        public void SetFocus()
        {
            txt_SubItemStr.Focus();
        }

        void UpdateTotals()
        {
            txt_TotWeight.Text = GetTotalWeight().ToString("0.00");
            txt_Total.Text = GetTotal().ToString("0.00");
        }

        private async void lbl_SubItemId_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            // A newly chosen profile fills in its default length, but only when the length box is
            // empty.
            subitem = string.IsNullOrWhiteSpace(lbl_SubItemId.Text) ? null : Classes.SubItem.retreiveSubItem(lbl_SubItemId.Text, form.DB24.cmd24);
            if (subitem != null && string.IsNullOrWhiteSpace(txt_Height.Text))
                txt_Height.Text = subitem.height.ToString();
            await ShowBarcode();
            Values_TextChanged(sender, e);
        }

        private async void Values_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            UpdateTotals();
            // The edit is written into odetprof at once, so the line's profile list always holds
            // the latest values.
            GetSubItem();
            await Changed();
        }

        /// <summary>
        /// The row changed: its stock colour, the line's weight and price, and the screen's state.
        /// </summary>
        protected virtual async Task Changed()
        {
            // The order matters: the row's colour first, then the line's profiles, then its
            // weight, then its totals. Subclasses may override this to react differently.
            await SubItemAlmFunc.ColorSubItem(this);
            await SubItemAlmFunc.GetAlumItems(itemControl);
            await SubItemAlmFunc.UpdateViewTotalWeight(itemControl);
            await SubItemAlmFunc.UpdateTotalSecondGUI(itemControl);
            form.isWarning = true;
        }

        /// <summary>
        /// The boxes are laid out again on each resize that leaves a positive width, using the
        /// width to the left of LNumber.
        /// </summary>
        void InitializeComponent()
        {
            PP = new Panel { Name = "PP", Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
            LNumber = new Label { Name = "LNumber", TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Right, Width = 40 };
            lbl_SubItemId = new Label { Name = "lbl_SubItemId", Visible = false, Size = new Size(0, 0) };
            L_Barcode = new Label { Name = "L_Barcode", TextAlign = ContentAlignment.MiddleCenter };
            txt_SubItemStr = new TextBox { Name = "txt_SubItemStr", TabIndex = 0 };
            txt_Height = new TextBox { Name = "txt_Height", TabIndex = 1, TextAlign = HorizontalAlignment.Center };
            txt_Quantity = new TextBox { Name = "txt_Quantity", TabIndex = 2, TextAlign = HorizontalAlignment.Center };
            txt_TotWeight = new TextBox { Name = "txt_TotWeight", ReadOnly = true, TextAlign = HorizontalAlignment.Center };
            txt_Price = new TextBox { Name = "txt_Price", TabIndex = 3, TextAlign = HorizontalAlignment.Center };
            txt_Total = new TextBox { Name = "txt_Total", ReadOnly = true, TextAlign = HorizontalAlignment.Center };
            PP.Controls.AddRange(new Control[] { LNumber, lbl_SubItemId, L_Barcode, txt_SubItemStr, txt_Height, txt_Quantity, txt_TotWeight, txt_Price, txt_Total });
            foreach (Control c in PP.Controls)
                c.Font = ControlsStyle.coconFont[4];
            PP.Resize += (s, e) =>
            {
                if (PP.Width > 0)
                    ControlsStyle.setBoxesBounds(2, 24, 4, null, 4, PP.Width - LNumber.Width - 4, new double[] { 1, 1, 1, 1, 1, 1.5, 3 },
                        txt_Total, txt_Price, txt_TotWeight, txt_Quantity, txt_Height, L_Barcode, txt_SubItemStr);
            };
            Controls.Add(PP);
            Size = new Size(806, 29);
            Name = "SubItemAlmControl";
        }
    }
}
