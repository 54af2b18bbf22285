using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;
using SelveLor.OrdersNew;
using SelveLor.OrdersNew.OrderClass;
namespace SelveLor.OrdersNew.StoreControl
{
    /// <summary>
    /// Order line for area-priced items; Loaded gates handlers so only user edits recompute and
    /// report totals.
    /// </summary>
    public class StoreArea_NoteControl : UserControl,RInvoiceDets
    {
        private Panel P2;
        private InvoicesDet InvoiceDet;
        private Panel panel1;
        private Label lbl_Number;
        private Label txt_Barcode;
        private Label label1;
        private TextBox txt_TotPrice;
        private TextBox txt_Height;
        private TextBox txt_Quantity;
        private Label L_TotPrice;
        private Label L_PriceVal;
        private TextBox txt_ItemString;
        private Label L_QuantityName;
        private Label L_ItemName;
        private Label lbl_ItemId;
        private TextBox txt_Note;
        private TextBox txt_Width;
        private Label label3;
        private Label label4;
        private TextBox txt_PriceVal;
        private Label label5;
        private bool Loaded = false;
        private string type = "a_storeArea_Note";
        private A_Searcher MySearcher = null;
        private System.ComponentModel.IContainer components = null;
        public StoreArea_NoteControl(int lbl, Panel P2, InvoicesDet invDet = null)
        {
            InitializeComponent();
            this.P2 = P2;
            this.InvoiceDet = invDet;
            InitTypes();
            LoadInvoiceDet();
            this.lbl_Number.Text = (lbl + 1).ToString();
            // Odd and even rows get alternating colours; the shown number is 1-based.
            if (lbl % 2 != 0)
            {
                ControlsStyle.PanelBackground(this.panel1, 9, 4);
                this.lbl_Number.BackColor = ControlsStyle.getColor(0, 0);
            }
            else
            {
                ControlsStyle.PanelBackground(this.panel1, 0, 4);
                this.lbl_Number.BackColor = ControlsStyle.getColor(9, 0);
            }
            MySearcher = new A_Searcher(this.panel1, P2, this.txt_ItemString, lbl_ItemId, this.txt_Barcode, this.txt_ItemString, "ItemBarCode", 4, 4, 0, false, false, true);
            // Set last so text set during construction does not fire the handlers.
            Loaded = true;
        }
        private void LoadInvoiceDet()
        {
            if(InvoiceDet==null)
            {
                InvoiceDet = new InvoicesDet();
                return;
            }
        }
        public InvoicesDet GetInvoiceDet()
        {
            // The "0" prefix lets an empty height, width or count store as 0.
            InvoiceDet.Col1 = double.Parse("0" + txt_Height.Text);
            InvoiceDet.Col2 = double.Parse("0" + txt_Width.Text);
            InvoiceDet.Col3 = double.Parse("0" + txt_Quantity.Text);
            // Stored quantity is the area times count, e.g. 2 × 1.5 × 3 = 9.
            InvoiceDet.Quantity = InvoiceDet.Col1 * InvoiceDet.Col2 * InvoiceDet.Col3;
            // A three-character note that contains "0.0" is stored as empty, e.g. "0.0" becomes
            // "".
            InvoiceDet.Col5 = txt_Note.Text.Length == 3 ? txt_Note.Text.Replace("0.0", "") : txt_Note.Text;
            // The "0" prefix lets an empty price store as 0.
            InvoiceDet.Price = double.Parse("0" + txt_PriceVal.Text);
            InvoiceDet.Status = "B";
            InvoiceDet.theItemId = lbl_ItemId.Text;
            return InvoiceDet;
        }
        private void InitTypes()
        {
            ItemsTypes type = null;
            // Item-type settings are fetched once per type key and kept in SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.
            if (!SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.ContainsKey(this.type))
            {
                type = ItemsTypes.retreiveItemsType(this.type);
                SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.Add(this.type, type);
            }
            else type = SelveLor.OrdersNew.OrderClass.Global.MyItemTypes[this.type];
            this.txt_Quantity.Tag = type.Tag1;
            this.txt_Height.Tag = type.Tag2;
            this.txt_Width.Tag = type.Tag3;


        }
        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (Loaded && !string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                string itemType = Classes.Items.retreiveItemType(lbl_ItemId.Text, null);
                if (type.Equals(itemType))
                {
                    // Same item kind: this line stays and its values are reset to zero.
                    Erase(); 
                    return;
                }
                // Another kind: the searcher is dropped and the parent's ControlChClick button
                // gets "number|id|name|type" in its Tag, so it can swap in a line of that kind.
                this.MySearcher.Dispose();
                Button b = (Button)P2.Parent.Parent.Controls["ControlChClick"];
                b.Tag = lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text + "|" + itemType;

                b.PerformClick();
            }
        }
        public void NameAndId(string ItemNAME, string ItemID)
        {
            // Loaded is off while setting the id, so this does not trigger a handover or total
            // report.
            Loaded = false;
            txt_ItemString.Enabled = false;
            lbl_ItemId.Enabled = false;
            txt_ItemString.Text = ItemNAME;
            lbl_ItemId.Text = ItemID;
            lbl_ItemId.Enabled = true;
            txt_ItemString.Enabled = true;
            Loaded = true;
        }
        private void Erase()
        {
         
            txt_PriceVal.Text = "0.0";
            txt_Quantity.Text = "0.0";
            txt_Height.Text = "0.0";
            txt_Width.Text = "0.0";
            txt_Note.Text = "";
            txt_TotPrice.Text = "0.0";
        }
        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter acts as Tab; SuppressKeyPress keeps the key from reaching the box.
                e.Handled = e.SuppressKeyPress = true;
                SendKeys.Send("{TAB}");
            }
        }
        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
                // Total is height × width × price × count, e.g. 2 × 1.5 × 10 × 3 = 90. Each field
                // is prefixed with "0" so an empty box counts as zero ("" → "0" → 0, "2.5" →
                // "02.5" → 2.5).
                try
                {
                    txt_TotPrice.Text = ((((double.Parse(("0" + txt_Height.Text))) * (double.Parse(("0" + txt_Width.Text)))) * (double.Parse(("0" + txt_PriceVal.Text)))) * (double.Parse("0" + txt_Quantity.Text))).ToString();
                }
                catch (FormatException)
                {
                }
        

        }
        public override string ToString()
        {
            return type;
        }
        private void txt_TotPrice_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            // Every change of the total is reported to the order.
            SelveLor.OrdersNew.OrderClass.Global.OnChildEventOccurs(txt_TotPrice.Text, null);
        }
        public double GetTotalPrice()
        {
            // Throws if the total text is not a number.
            return double.Parse(txt_TotPrice.Text);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lbl_ItemId = new Label();
            this.txt_Barcode = new Label();
            this.label1 = new Label();
            this.txt_TotPrice = new TextBox();
            this.txt_PriceVal = new TextBox();
            this.txt_Height = new TextBox();
            this.txt_Note = new TextBox();
            this.txt_Width = new TextBox();
            this.label5 = new Label();
            this.txt_Quantity = new TextBox();
            this.label3 = new Label();
            this.L_TotPrice = new Label();
            this.label4 = new Label();
            this.L_PriceVal = new Label();
            this.txt_ItemString = new TextBox();
            this.L_QuantityName = new Label();
            this.L_ItemName = new Label();
            this.lbl_Number = new Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_ItemId);
            this.panel1.Controls.Add(this.txt_Barcode);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txt_TotPrice);
            this.panel1.Controls.Add(this.txt_PriceVal);
            this.panel1.Controls.Add(this.txt_Height);
            this.panel1.Controls.Add(this.txt_Note);
            this.panel1.Controls.Add(this.txt_Width);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txt_Quantity);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.L_TotPrice);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.L_PriceVal);
            this.panel1.Controls.Add(this.txt_ItemString);
            this.panel1.Controls.Add(this.L_QuantityName);
            this.panel1.Controls.Add(this.L_ItemName);
            this.panel1.Controls.Add(this.lbl_Number);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(787, 58);
            this.panel1.TabIndex = 0;
            // 
            // lbl_ItemId
            // 
            this.lbl_ItemId.Location = new Point(536, 3);
            this.lbl_ItemId.Name = "lbl_ItemId";
            this.lbl_ItemId.Size = new Size(146, 20);
            this.lbl_ItemId.TabIndex = 18;
            this.lbl_ItemId.TextAlign = ContentAlignment.BottomRight;
            this.lbl_ItemId.TextChanged += new EventHandler(this.lbl_ItemId_TextChanged);
            // 
            // txt_Barcode
            // 
            this.txt_Barcode.BorderStyle = BorderStyle.FixedSingle;
            this.txt_Barcode.Location = new Point(460, 26);
            this.txt_Barcode.Name = "txt_Barcode";
            this.txt_Barcode.Size = new Size(70, 28);
            this.txt_Barcode.TabIndex = 16;
            this.txt_Barcode.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new Point(460, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(69, 20);
            this.label1.TabIndex = 15;
            this.label1.Text = "الصنف";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txt_TotPrice
            // 
            this.txt_TotPrice.Enabled = false;
            this.txt_TotPrice.Location = new Point(14, 26);
            this.txt_TotPrice.Name = "txt_TotPrice";
            this.txt_TotPrice.Size = new Size(75, 20);
            this.txt_TotPrice.TabIndex = 5;
            this.txt_TotPrice.TabStop = false;
            this.txt_TotPrice.Tag = "2";
            this.txt_TotPrice.Text = "0.0";
            this.txt_TotPrice.TextAlign = HorizontalAlignment.Center;
            this.txt_TotPrice.TextChanged += new EventHandler(this.txt_TotPrice_TextChanged);
            // 
            // txt_PriceVal
            // 
            this.txt_PriceVal.Location = new Point(95, 26);
            this.txt_PriceVal.Name = "txt_PriceVal";
            this.txt_PriceVal.Size = new Size(55, 20);
            this.txt_PriceVal.TabIndex = 6;
            this.txt_PriceVal.Tag = "5";
            this.txt_PriceVal.Text = "0.0";
            this.txt_PriceVal.TextAlign = HorizontalAlignment.Center;
            this.txt_PriceVal.TextChanged += new EventHandler(this.txt_Quantity_TextChanged);
            this.txt_PriceVal.KeyDown += new KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // txt_Height
            // 
            this.txt_Height.Location = new Point(339, 26);
            this.txt_Height.Name = "txt_Height";
            this.txt_Height.Size = new Size(55, 20);
            this.txt_Height.TabIndex = 3;
            this.txt_Height.Tag = "3";
            this.txt_Height.Text = "0.0";
            this.txt_Height.TextAlign = HorizontalAlignment.Center;
            this.txt_Height.TextChanged += new EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Height.KeyDown += new KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // txt_Note
            // 
            this.txt_Note.Location = new Point(156, 26);
            this.txt_Note.Name = "txt_Note";
            this.txt_Note.Size = new Size(116, 20);
            this.txt_Note.TabIndex = 5;
            this.txt_Note.Tag = "";
            this.txt_Note.TextAlign = HorizontalAlignment.Center;
            this.txt_Note.TextChanged += new EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Note.KeyDown += new KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // txt_Width
            // 
            this.txt_Width.Location = new Point(278, 26);
            this.txt_Width.Name = "txt_Width";
            this.txt_Width.Size = new Size(55, 20);
            this.txt_Width.TabIndex = 4;
            this.txt_Width.Tag = "4";
            this.txt_Width.Text = "0.0";
            this.txt_Width.TextAlign = HorizontalAlignment.Center;
            this.txt_Width.TextChanged += new EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Width.KeyDown += new KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // label5
            // 
            this.label5.Location = new Point(95, 3);
            this.label5.Name = "label5";
            this.label5.Size = new Size(55, 20);
            this.label5.TabIndex = 8;
            this.label5.Text = "السعر";
            this.label5.TextAlign = ContentAlignment.BottomCenter;
            // 
            // txt_Quantity
            // 
            this.txt_Quantity.Location = new Point(399, 26);
            this.txt_Quantity.Name = "txt_Quantity";
            this.txt_Quantity.Size = new Size(55, 20);
            this.txt_Quantity.TabIndex = 2;
            this.txt_Quantity.Tag = "2";
            this.txt_Quantity.Text = "0.0";
            this.txt_Quantity.TextAlign = HorizontalAlignment.Center;
            this.txt_Quantity.TextChanged += new EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Quantity.KeyDown += new KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // label3
            // 
            this.label3.Location = new Point(156, 3);
            this.label3.Name = "label3";
            this.label3.Size = new Size(117, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "ملاحظة";
            this.label3.TextAlign = ContentAlignment.BottomCenter;
            // 
            // L_TotPrice
            // 
            this.L_TotPrice.Location = new Point(14, 3);
            this.L_TotPrice.Name = "L_TotPrice";
            this.L_TotPrice.Size = new Size(75, 20);
            this.L_TotPrice.TabIndex = 7;
            this.L_TotPrice.Text = "السعر الكلي";
            this.L_TotPrice.TextAlign = ContentAlignment.BottomCenter;
            // 
            // label4
            // 
            this.label4.Location = new Point(399, 3);
            this.label4.Name = "label4";
            this.label4.Size = new Size(55, 20);
            this.label4.TabIndex = 9;
            this.label4.Text = "العدد";
            this.label4.TextAlign = ContentAlignment.BottomCenter;
            // 
            // L_PriceVal
            // 
            this.L_PriceVal.Location = new Point(279, 3);
            this.L_PriceVal.Name = "L_PriceVal";
            this.L_PriceVal.Size = new Size(55, 20);
            this.L_PriceVal.TabIndex = 8;
            this.L_PriceVal.Text = "العرض";
            this.L_PriceVal.TextAlign = ContentAlignment.BottomCenter;
            // 
            // txt_ItemString
            // 
            this.txt_ItemString.Location = new Point(536, 26);
            this.txt_ItemString.Name = "txt_ItemString";
            this.txt_ItemString.Size = new Size(200, 20);
            this.txt_ItemString.TabIndex = 1;
            this.txt_ItemString.KeyDown += new KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // L_QuantityName
            // 
            this.L_QuantityName.Location = new Point(340, 3);
            this.L_QuantityName.Name = "L_QuantityName";
            this.L_QuantityName.Size = new Size(54, 20);
            this.L_QuantityName.TabIndex = 9;
            this.L_QuantityName.Text = "الطول";
            this.L_QuantityName.TextAlign = ContentAlignment.BottomCenter;
            // 
            // L_ItemName
            // 
            this.L_ItemName.Location = new Point(688, 3);
            this.L_ItemName.Name = "L_ItemName";
            this.L_ItemName.Size = new Size(48, 20);
            this.L_ItemName.TabIndex = 10;
            this.L_ItemName.Text = "الصنف";
            this.L_ItemName.TextAlign = ContentAlignment.BottomRight;
            // 
            // lbl_Number
            // 
            this.lbl_Number.Font = new Font("Tahoma", 9.75F);
            this.lbl_Number.Location = new Point(742, 0);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new Size(42, 58);
            this.lbl_Number.TabIndex = 0;
            this.lbl_Number.Text = "11";
            this.lbl_Number.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // StoreArea_NoteControl
            // 
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "StoreArea_NoteControl";
            this.Size = new Size(787, 58);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
