/*
 * One row of a production sub-item list: a user control showing a sub item's name, quantity, unit
 * value, computed total and share of the opened item's total price. The constructor builds the
 * controls, styles the row with number i + 1, fills the boxes from the given OrdersDet and only
 * then sets Loaded, so the text-change handlers skip the events raised while the boxes are filled.
 * A later quantity or value edit recomputes the row total, saves the row through StartProduction
 * and calls UpdateViewTotalWeight, which spreads the opened stage-two item's total price over all
 * filled rows. GetSubItem writes the boxes back into the OrdersDet.
 */
using SelveLor.Classes;
using SelveLor.Itqan2024.Controls.SubItemFolder;
using SelveLor.Itqan2024.Global24;
using MySql.Data.MySqlClient;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace SelveLor.Itqan2024.Production
{
    public class SubItemProdControl : UserControl
    {
        public bool Loaded = false;
        public OrdersDet odet;
        SubItemProStyle subItemStyle;
        public A_Searcher SubItemSearcher;
        public StartProduction startProduction;
        public string ParentItemId = "";
        public Panel PP;
        public Label lbl_ItemId;
        public Label Barcode;
        public Label LNumber;
        public TextBox txt_Total;
        public TextBox txt_Quantity;
        public TextBox txt_ItemStr;
        public TextBox txt_PriceVal;
        public TextBox txt_PriceCal;
        public TextBox txt_TotPrice;
        public IContainer components = null;
        public SubItemProdControl(int i, Panel P2, OrdersDet odet, StartProduction startProduction, string ParentItemId)
        {
            InitializeComponent();
            this.ParentItemId = ParentItemId;
            Anchor = AnchorStyles.Right | AnchorStyles.Left;
            this.startProduction = startProduction;
            this.odet = odet;
            subItemStyle = new SubItemProStyle(this);
            subItemStyle.InitColorANumber(i + 1);
            LoadSubItem();
            if (this.odet.theOrderId != 0)
                txt_Quantity_TextChanged(null, null);
            // Set last, after LoadSubItem has written the boxes, so only later edits lead to
            // recalculation and saving.
            Loaded = true;
        }
        /// <summary>
        /// A null odet is replaced by an empty OrdersDet and the boxes keep their defaults;
        /// quantities are shown as absolute values because GetSubItem stores them negated for most
        /// operation types, so a quantity of -4 with value 2.5 shows 4 and a total of 10.000.
        /// </summary>
        private async void LoadSubItem()
        {
            if (odet == null)
            {
                odet = new OrdersDet();
                return;
            }
            txt_ItemStr.Enabled = false;
            txt_ItemStr.Text = Classes.Items.retreiveItemString(odet.theItemId, startProduction.form.DB24.cmd24);
            lbl_ItemId.Text = odet.theItemId;
            txt_ItemStr.Enabled = true;
            txt_Quantity.Text = Math.Abs(odet.Quantity).ToString();
            txt_PriceCal.Text = odet.Price.ToString();
            txt_PriceVal.Text = odet.Col1.ToString();
            txt_Total.Text = Math.Abs(odet.Quantity * odet.Col1).ToString("0.000");
        }
        /// <summary>
        /// Prefixing "0" makes an empty box parse as 0 ("012" is 12); the quantity is negated
        /// unless the operation is Sell or ReturnSell, and the unit id is looked up only when unit
        /// equivalents are on and an item id is present.
        /// </summary>
        public OrdersDet GetSubItem()
        {
            if (StaticVars.EnableItemUnitEquivalent)
                if (!string.IsNullOrWhiteSpace(lbl_ItemId.Text))
                {
                    string unitid = ItemUnitEquivalent.ItemUnitEquivId(lbl_ItemId.Text, "1", startProduction.form.DB24.cmd24);
                    odet.UnitId = int.Parse(unitid);
                }
            odet.theItemId = lbl_ItemId.Text;
            odet.Quantity = double.Parse("0" + txt_Quantity.Text);
            odet.Price = double.Parse("0" + txt_PriceCal.Text);
            odet.Col1 = double.Parse("0" + txt_PriceVal.Text);
            if (startProduction.form.opType != OpType.Sell && startProduction.form.opType != OpType.ReturnSell)
                odet.Quantity *= -1;
            return odet;
        }
        /// <summary>
        /// The else pairs with the inner if: Enter in the item box while the searcher is active
        /// only sets lbl_ItemId.Tag to "1", and any other Enter is turned into a Tab and
        /// suppressed.
        /// </summary>
        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                if (sender == txt_ItemStr && SubItemSearcher.IsSearcherActive)
                    lbl_ItemId.Tag = "1";
                else
                {
                    SendKeys.Send("{TAB}");
                    e.Handled = e.SuppressKeyPress = true;
                }
        }
        private async void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            Barcode.Text = "";
            if (string.IsNullOrWhiteSpace(lbl_ItemId.Text)) return;
        }
        private async void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            try { txt_Total.Text = (double.Parse("0" + txt_Quantity.Text) * double.Parse("0" + txt_PriceVal.Text)).ToString("0.000"); } catch { }
            try
            {
                // The row saved is chosen by the number in LNumber; a failed save shows its
                // message, and the weights are updated even then.
                await startProduction.SaveLeftSubItemProd(int.Parse(LNumber.Text));
                startProduction.form.isWarning = true;
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            UpdateViewTotalWeight();
        }
        /// <summary>
        /// TotalW comes from the opened stage-two control; each filled row gets total × TotalW ÷
        /// sum of filled totals, and then that share ÷ quantity as its price. With TotalW 100 and
        /// totals 30 and 10, the rows get 75.000 and 25.000, and a quantity of 5 on the first gives
        /// 15.000. Any exception stops the loop, leaving the rows partly updated.
        /// </summary>
        public void UpdateViewTotalWeight()
        {
            try
            {
                double TotalW = double.Parse("0" + ((Stage2.Stage2LeftControl)startProduction.LeftStage2VScroller.MyControl[startProduction.LeftStage2OpenedIdx]).txt_TotalPrice.Text);
                double PricePiece = 0;
                for (int i = 0; i < startProduction.LeftSubItemVScroller.rscindex; i++)
                {
                    SubItemProdControl subitmcont = ((SubItemProdControl)startProduction.LeftSubItemVScroller.MyControl[i]);
                    if (string.IsNullOrWhiteSpace(subitmcont.txt_ItemStr.Text)) continue;
                    PricePiece += subitmcont.GetTotal();
                }
                for (int i = 0; i < startProduction.LeftSubItemVScroller.rscindex; i++)
                {
                    SubItemProdControl subitmcont = ((SubItemProdControl)startProduction.LeftSubItemVScroller.MyControl[i]);
                    if (string.IsNullOrWhiteSpace(subitmcont.txt_ItemStr.Text)) continue;
                    double total = double.Parse("0" + subitmcont.txt_Total.Text);
                    if (PricePiece != 0) subitmcont.txt_TotPrice.Text = ((total * TotalW) / PricePiece).ToString("0.000");
                    else subitmcont.txt_TotPrice.Text = 0.ToString("0.000");
                    if (double.Parse("0" + subitmcont.txt_Quantity.Text) != 0)
                        subitmcont.txt_PriceCal.Text = (double.Parse("0" + subitmcont.txt_TotPrice.Text) / double.Parse("0" + subitmcont.txt_Quantity.Text)).ToString("0.000");
                    else subitmcont.txt_PriceCal.Text = 0.ToString("0.000");
                }
            }
            catch { }
        }
        /// <summary>
        /// Handler for the quantity box, which passes on to the shared recalculation once loading
        /// is done.
        /// </summary>
        private async void txt_Quantity_New_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            txt_Quantity_TextChanged(sender, e);
        }
        public double GetTotal()
        {
            try { return double.Parse("0" + txt_Total.Text); } catch { }
            return 0;
        }
        public void SetFocus()
        {
            txt_ItemStr.Focus();
        }
        /// <summary>
        /// Re-runs the row styling when the panel is resized, unless the panel has zero size.
        /// </summary>
        private async void PP_Resize(object sender, EventArgs e)
        {
            try
            {
                if (PP.Width == 0 || PP.Height == 0)
                    return;
                subItemStyle.InitGUI();
            }
            catch { }
        }
        public async void SetSubItem(OrdersDet odet) { this.odet = odet; }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Computed boxes (price, total, total price) start disabled and txt_PriceVal starts
        /// hidden; both quantity and value edits lead to the same recalculation handler.
        /// </summary>
        public void InitializeComponent()
        {
            PP = new Panel();
            Barcode = new Label();
            txt_PriceCal = new TextBox();
            lbl_ItemId = new Label();
            LNumber = new Label();
            txt_Total = new TextBox();
            txt_Quantity = new TextBox();
            txt_ItemStr = new TextBox();
            txt_PriceVal = new TextBox();
            txt_TotPrice = new TextBox();
            PP.SuspendLayout();
            SuspendLayout();
            // PP
            PP.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            PP.BackColor = Color.White;
            PP.Controls.Add(Barcode);
            PP.Controls.Add(txt_PriceCal);
            PP.Controls.Add(lbl_ItemId);
            PP.Controls.Add(LNumber);
            PP.Controls.Add(txt_Total);
            PP.Controls.Add(txt_Quantity);
            PP.Controls.Add(txt_ItemStr);
            PP.Controls.Add(txt_PriceVal);
            PP.Controls.Add(txt_TotPrice);
            PP.Location = new Point(0, 0);
            PP.Name = "PP";
            PP.Size = new Size(806, 29);
            PP.TabIndex = 1;
            PP.Resize += new EventHandler(PP_Resize);
            // Barcode
            Barcode.BorderStyle = BorderStyle.FixedSingle;
            Barcode.Location = new Point(406, 0);
            Barcode.Name = "Barcode";
            Barcode.Size = new Size(87, 20);
            Barcode.TabIndex = 31;
            Barcode.TextAlign = ContentAlignment.MiddleCenter;
            // txt_PriceCal
            txt_PriceCal.BorderStyle = BorderStyle.FixedSingle;
            txt_PriceCal.Enabled = false;
            txt_PriceCal.Location = new Point(102, 1);
            txt_PriceCal.Name = "txt_PriceCal";
            txt_PriceCal.Size = new Size(70, 22);
            txt_PriceCal.TabIndex = 41;
            txt_PriceCal.Tag = "3";
            txt_PriceCal.TextAlign = HorizontalAlignment.Center;
            // lbl_ItemId
            lbl_ItemId.BorderStyle = BorderStyle.FixedSingle;
            lbl_ItemId.Location = new Point(479, 15);
            lbl_ItemId.Name = "lbl_ItemId";
            lbl_ItemId.Size = new Size(0, 0);
            lbl_ItemId.TabIndex = 32;
            lbl_ItemId.TextAlign = ContentAlignment.MiddleCenter;
            lbl_ItemId.Visible = false;
            lbl_ItemId.TextChanged += new EventHandler(lbl_ItemId_TextChanged);
            // LNumber
            LNumber.Anchor = AnchorStyles.Right;
            LNumber.BackColor = Color.White;
            LNumber.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            LNumber.Location = new Point(756, 0);
            LNumber.Name = "LNumber";
            LNumber.Size = new Size(50, 29);
            LNumber.TabIndex = 0;
            LNumber.Text = "1";
            LNumber.TextAlign = ContentAlignment.MiddleCenter;
            // txt_Total
            txt_Total.BorderStyle = BorderStyle.FixedSingle;
            txt_Total.Enabled = false;
            txt_Total.Location = new Point(178, 1);
            txt_Total.Name = "txt_Total";
            txt_Total.Size = new Size(70, 22);
            txt_Total.TabIndex = 28;
            txt_Total.Tag = "3";
            txt_Total.TextAlign = HorizontalAlignment.Center;
            // txt_Quantity
            txt_Quantity.BorderStyle = BorderStyle.FixedSingle;
            txt_Quantity.Location = new Point(330, 1);
            txt_Quantity.Name = "txt_Quantity";
            txt_Quantity.Size = new Size(70, 22);
            txt_Quantity.TabIndex = 24;
            txt_Quantity.Tag = "3";
            txt_Quantity.TextAlign = HorizontalAlignment.Center;
            txt_Quantity.TextChanged += new EventHandler(txt_Quantity_New_TextChanged);
            txt_Quantity.KeyDown += new KeyEventHandler(txt_ItemString_KeyDown);
            // txt_ItemStr
            txt_ItemStr.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            txt_ItemStr.BorderStyle = BorderStyle.FixedSingle;
            txt_ItemStr.Location = new Point(499, 1);
            txt_ItemStr.Name = "txt_ItemStr";
            txt_ItemStr.Size = new Size(251, 22);
            txt_ItemStr.TabIndex = 21;
            txt_ItemStr.KeyDown += new KeyEventHandler(txt_ItemString_KeyDown);
            // txt_PriceVal
            txt_PriceVal.BorderStyle = BorderStyle.FixedSingle;
            txt_PriceVal.Location = new Point(254, 1);
            txt_PriceVal.Name = "txt_PriceVal";
            txt_PriceVal.Size = new Size(70, 22);
            txt_PriceVal.TabIndex = 40;
            txt_PriceVal.Tag = "3";
            txt_PriceVal.TextAlign = HorizontalAlignment.Center;
            txt_PriceVal.Visible = false;
            txt_PriceVal.TextChanged += new EventHandler(txt_Quantity_TextChanged);
            txt_PriceVal.KeyDown += new KeyEventHandler(txt_ItemString_KeyDown);
            // txt_TotPrice
            txt_TotPrice.BorderStyle = BorderStyle.FixedSingle;
            txt_TotPrice.Enabled = false;
            txt_TotPrice.Location = new Point(20, 1);
            txt_TotPrice.Name = "txt_TotPrice";
            txt_TotPrice.Size = new Size(76, 22);
            txt_TotPrice.TabIndex = 41;
            txt_TotPrice.Tag = "3";
            txt_TotPrice.TextAlign = HorizontalAlignment.Center;
            // SubItemProdControl
            Controls.Add(PP);
            Margin = new Padding(0);
            Name = "SubItemControl";
            Size = new Size(806, 29);
            PP.ResumeLayout(false);
            PP.PerformLayout();
            ResumeLayout(false);
        }
    }
}
