/*
 * Shows one numbered invoice row for serial-number items that carry a date. It has an item search
 * box, quantity, serial, a yyyy-MM-dd date picker, unit price and a read-only total shown to three
 * decimals. The constructor lays out the row, adjusts the date picker through Style.ControlsStyle,
 * loads this type's settings once through Global.MyItemTypes, stripes the row by index and
 * attaches an A_Searcher. If the id label changes to an item of another type, the searcher is
 * disposed and a pipe-joined description goes to the host's ControlChClick button. Loaded keeps
 * programmatic text changes from running either handler.
 */
using SelveLor.Classes;
using SelveLor.OrdersNew.OrderClass;
using MySql.Data.MySqlClient;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.OrdersNew.StoreControl
{
	public class SerialNumberDateControl : UserControl
    {
        private Panel P2;
        private InvoicesDet InvoiceDet;
        private Panel panel1;
        private Label lbl_Number;
        private Label txt_Barcode;
        private Label label1;
        private TextBox txt_TotPrice;
        private TextBox txt_Quantity;
        private Label L_TotPrice;
        private Label L_PriceVal;
        private TextBox txt_ItemString;
        private Label L_QuantityName;
        private Label L_ItemName;
        private Label label2;
        private Label lbl_ItemId;
        private TextBox txt_SerialStr;
        private TextBox txt_PriceVal;
        private DateTimePicker dateTimePicker1;
        private Label label3;
        /// <summary>
        /// Stays false until the constructor finishes and during NameAndId, so designer and
        /// programmatic text writes skip the total and the type check.
        /// </summary>
        private bool Loaded = false;
        private IContainer components = null;
        public SerialNumberDateControl(int lbl, Panel P2,  InvoicesDet invDet = null)
        {
            InitializeComponent();
            this.P2 = P2;
            InvoiceDet = invDet;
            Style.ControlsStyle.DateTimePicker_LangProblem(dateTimePicker1);
            InitTypes();
            // The zero-based index is shown plus one. Odd rows use panel style 9 with number color
            // 0, and even rows the reverse, e.g. index 2 shows "3" on style 0.
            lbl_Number.Text = (lbl + 1).ToString();
            if (lbl % 2 != 0)
            {
                Style.ControlsStyle.PanelBackground(panel1, 9);
                lbl_Number.BackColor = Style.ControlsStyle.getColor(0);
            }
            else
            {
                Style.ControlsStyle.PanelBackground(panel1, 0);
                lbl_Number.BackColor = Style.ControlsStyle.getColor(9);
            }

            // Has to exist before Loaded is set, since the id handler may dispose it.
            MySearcher = new A_Searcher(panel1, P2, txt_ItemString, lbl_ItemId, txt_Barcode, txt_ItemString);

            Loaded = true;
        }
        /// <summary>
        /// Serves as the cache key, as the type an item must match to stay in this row, and as
        /// ToString's result.
        /// </summary>
        string type = "a_SerialNumberDate";
        private A_Searcher MySearcher = null;
        /// <summary>
        /// Looks up the type once per process through SelveLor.OrdersNew.OrderClass.Global.MyItemTypes; later rows of the same
        /// type reuse the cached entry.
        /// </summary>
        private void InitTypes()
        {
            ItemsTypes itemT = null;
            if (!SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.ContainsKey(type))
            {
                itemT = ItemsTypes.retreiveItemsType(type);
                SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.Add(type, itemT);
            }
            else
                itemT = SelveLor.OrdersNew.OrderClass.Global.MyItemTypes[type];

            txt_Quantity.Tag = itemT.Tag1;
            txt_PriceVal.Tag = itemT.Tag2;
        }
        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (Loaded && !string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                string itemType = Classes.Items.retreiveItemType(lbl_ItemId.Text);
                // A matching type resets price, serial and total but keeps quantity and date.
                if (type.Equals(itemType))//if there item == this type, then cant change 
                {
                    Erase();
                    return;
                }
                else
                {
                    MySearcher.Dispose();

                    // This needs a Button named ControlChClick two parents above P2. The Tag joins
                    // row number, id, name and type with "|", e.g. "2|40|Meter|a_Serial".
                    Button btn = (Button)P2.Parent.Parent.Controls["ControlChClick"];
                    btn.Tag = lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text + "|" + itemType;
                    btn.PerformClick();
                }

            }
        }
        public void NameAndId(string ItemNAME, string ItemID)
        {
            // Without this, setting lbl_ItemId.Text below would start the type check and could
            // hand the row off.
            Loaded = false;
            txt_ItemString.Enabled = false;
            txt_ItemString.Text = ItemNAME;
            lbl_ItemId.Text = ItemID;
            txt_ItemString.Enabled = true;
            Loaded = true;
        }
        private void Erase()
        {
            txt_PriceVal.Text = "0.0";
            txt_SerialStr.Text = "";
            txt_TotPrice.Text = "0.0";
        }
        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus like Tab without passing the key on. The name, quantity, price
                // and date fields use this handler.
                e.Handled = e.SuppressKeyPress = true;
                SendKeys.Send("{TAB}");
            }
        }
        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            // Both quantity and price changes arrive here.
            if (!Loaded) return;
            
            // The "0" prefix makes an empty box parse as 0. Non-numeric text leaves the total as it
            // was. Example: "2" and "1.5" give 02 × 01.5 = 3, shown as "3.000".
            try
            {
                double d = double.Parse("0" + txt_Quantity.Text) * double.Parse("0" + txt_PriceVal.Text);
                txt_TotPrice.Text = d.ToString("0.000");
            }
            catch (FormatException) { }
        }
        public override string ToString()
        {
            // Lets the host tell row kinds apart by their type key.
            return type;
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
        /// txt_TotPrice is disabled so users cannot edit the total. The date picker uses a custom
        /// yyyy-MM-dd format, and lbl_ItemId's TextChanged is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            dateTimePicker1 = new DateTimePicker();
            lbl_ItemId = new Label();
            txt_Barcode = new Label();
            label1 = new Label();
            txt_TotPrice = new TextBox();
            txt_PriceVal = new TextBox();
            txt_SerialStr = new TextBox();
            txt_Quantity = new TextBox();
            L_TotPrice = new Label();
            label3 = new Label();
            label2 = new Label();
            L_PriceVal = new Label();
            txt_ItemString = new TextBox();
            L_QuantityName = new Label();
            L_ItemName = new Label();
            lbl_Number = new Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(dateTimePicker1);
            panel1.Controls.Add(lbl_ItemId);
            panel1.Controls.Add(txt_Barcode);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txt_TotPrice);
            panel1.Controls.Add(txt_PriceVal);
            panel1.Controls.Add(txt_SerialStr);
            panel1.Controls.Add(txt_Quantity);
            panel1.Controls.Add(L_TotPrice);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(L_PriceVal);
            panel1.Controls.Add(txt_ItemString);
            panel1.Controls.Add(L_QuantityName);
            panel1.Controls.Add(L_ItemName);
            panel1.Controls.Add(lbl_Number);
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(787, 58);
            panel1.TabIndex = 0;
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.CustomFormat = "yyyy-MM-dd";
            dateTimePicker1.Format = DateTimePickerFormat.Custom;
            dateTimePicker1.Location = new Point(165, 26);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(87, 20);
            dateTimePicker1.TabIndex = 4;
            dateTimePicker1.KeyDown += new KeyEventHandler(txt_ItemString_KeyDown);
            // 
            // lbl_ItemId
            // 
            lbl_ItemId.Location = new Point(505, 3);
            lbl_ItemId.Name = "lbl_ItemId";
            lbl_ItemId.Size = new Size(177, 20);
            lbl_ItemId.TabIndex = 18;
            lbl_ItemId.TextAlign = ContentAlignment.BottomRight;
            lbl_ItemId.TextChanged += new EventHandler(lbl_ItemId_TextChanged);
            // 
            // txt_Barcode
            // 
            txt_Barcode.BorderStyle = BorderStyle.FixedSingle;
            txt_Barcode.Location = new Point(426, 26);
            txt_Barcode.Name = "txt_Barcode";
            txt_Barcode.Size = new Size(73, 28);
            txt_Barcode.TabIndex = 16;
            txt_Barcode.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            label1.Location = new Point(426, 3);
            label1.Name = "label1";
            label1.Size = new Size(72, 20);
            label1.TabIndex = 15;
            label1.Text = "الصنف";
            label1.TextAlign = ContentAlignment.BottomCenter;
            // 
            // txt_TotPrice
            // 
            txt_TotPrice.Enabled = false;
            txt_TotPrice.Location = new Point(14, 26);
            txt_TotPrice.Name = "txt_TotPrice";
            txt_TotPrice.Size = new Size(85, 20);
            txt_TotPrice.TabIndex = 5;
            txt_TotPrice.Tag = "2";
            txt_TotPrice.Text = "0.0";
            txt_TotPrice.TextAlign = HorizontalAlignment.Center;
            // 
            // txt_PriceVal
            // 
            txt_PriceVal.Location = new Point(105, 26);
            txt_PriceVal.Name = "txt_PriceVal";
            txt_PriceVal.Size = new Size(54, 20);
            txt_PriceVal.TabIndex = 5;
            txt_PriceVal.Tag = "1";
            txt_PriceVal.Text = "0.0";
            txt_PriceVal.TextAlign = HorizontalAlignment.Center;
            txt_PriceVal.TextChanged += new EventHandler(txt_Quantity_TextChanged);
            txt_PriceVal.KeyDown += new KeyEventHandler(txt_ItemString_KeyDown);
            // 
            // txt_SerialStr
            // 
            txt_SerialStr.Location = new Point(258, 26);
            txt_SerialStr.Name = "txt_SerialStr";
            txt_SerialStr.Size = new Size(102, 20);
            txt_SerialStr.TabIndex = 3;
            txt_SerialStr.Tag = "";
            txt_SerialStr.TextAlign = HorizontalAlignment.Center;
            // 
            // txt_Quantity
            // 
            txt_Quantity.Location = new Point(366, 26);
            txt_Quantity.Name = "txt_Quantity";
            txt_Quantity.Size = new Size(54, 20);
            txt_Quantity.TabIndex = 2;
            txt_Quantity.Tag = "2";
            txt_Quantity.Text = "0.0";
            txt_Quantity.TextAlign = HorizontalAlignment.Center;
            txt_Quantity.TextChanged += new EventHandler(txt_Quantity_TextChanged);
            txt_Quantity.KeyDown += new KeyEventHandler(txt_ItemString_KeyDown);
            // 
            // L_TotPrice
            // 
            L_TotPrice.Location = new Point(14, 3);
            L_TotPrice.Name = "L_TotPrice";
            L_TotPrice.Size = new Size(85, 20);
            L_TotPrice.TabIndex = 7;
            L_TotPrice.Text = "السعر الكلي";
            L_TotPrice.TextAlign = ContentAlignment.BottomCenter;
            // 
            // label3
            // 
            label3.Location = new Point(165, 3);
            label3.Name = "label3";
            label3.Size = new Size(87, 20);
            label3.TabIndex = 8;
            label3.Text = "التاريخ";
            label3.TextAlign = ContentAlignment.BottomCenter;
            // 
            // label2
            // 
            label2.Location = new Point(258, 3);
            label2.Name = "label2";
            label2.Size = new Size(102, 20);
            label2.TabIndex = 8;
            label2.Text = "السيريال";
            label2.TextAlign = ContentAlignment.BottomCenter;
            // 
            // L_PriceVal
            // 
            L_PriceVal.Location = new Point(105, 3);
            L_PriceVal.Name = "L_PriceVal";
            L_PriceVal.Size = new Size(54, 20);
            L_PriceVal.TabIndex = 8;
            L_PriceVal.Text = "السعر";
            L_PriceVal.TextAlign = ContentAlignment.BottomCenter;
            // 
            // txt_ItemString
            // 
            txt_ItemString.Location = new Point(504, 26);
            txt_ItemString.Name = "txt_ItemString";
            txt_ItemString.Size = new Size(232, 20);
            txt_ItemString.TabIndex = 1;
            txt_ItemString.KeyDown += new KeyEventHandler(txt_ItemString_KeyDown);
            // 
            // L_QuantityName
            // 
            L_QuantityName.Location = new Point(366, 3);
            L_QuantityName.Name = "L_QuantityName";
            L_QuantityName.Size = new Size(54, 20);
            L_QuantityName.TabIndex = 9;
            L_QuantityName.Text = "الكمية";
            L_QuantityName.TextAlign = ContentAlignment.BottomCenter;
            // 
            // L_ItemName
            // 
            L_ItemName.Location = new Point(688, 3);
            L_ItemName.Name = "L_ItemName";
            L_ItemName.Size = new Size(48, 20);
            L_ItemName.TabIndex = 10;
            L_ItemName.Text = "الصنف";
            L_ItemName.TextAlign = ContentAlignment.BottomRight;
            // 
            // lbl_Number
            // 
            lbl_Number.Font = new Font("Tahoma", 9.75f);
            lbl_Number.Location = new Point(742, 0);
            lbl_Number.Name = "lbl_Number";
            lbl_Number.Size = new Size(42, 58);
            lbl_Number.TabIndex = 0;
            lbl_Number.Text = "11";
            lbl_Number.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // SerialNumberDateControl
            // 
            BackColor = Color.Transparent;
            Controls.Add(panel1);
            Name = "SerialNumberDateControl";
            Size = new Size(787, 58);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
