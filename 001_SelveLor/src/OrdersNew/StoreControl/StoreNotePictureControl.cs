/*
 * A WinForms row control for one invoice line of the "a_storeNotePicture" item type, with fields
 * for item, quantity, unit price and note, a computed total and a small item picture. The
 * constructor builds the controls, fetches the cached item-type definition, numbers and colours
 * the row, then attaches an A_Searcher to the item boxes. Item-id changes either reset the row or
 * pass the row to the parent form through its "ControlChClick" button. Quantity or price edits
 * recompute the total, which is reported through OrderClass.Global.OnChildEventOccurs.
 * GetInvoiceDet writes the field values back into the InvoicesDet.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.OrdersNew.OrderClass;
using SelveLor.Style;
using MySql.Data.MySqlClient;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.OrdersNew.StoreControl
{
    public class StoreNotePictureControl : UserControl, RInvoiceDets
    {
        private Panel P2;
        /// <summary>
        /// False during construction and inside NameAndId, so the handlers skip their work for text
        /// set by code; while it is false, an item-id change loads the picture instead.
        /// </summary>
        private bool Loaded = false;
        InvoicesDet InvoiceDet;
        /// <summary>
        /// Key for the shared item-type cache, the value that looked-up item types are compared
        /// with, and the result of ToString.
        /// </summary>
        string type = "a_storeNotePicture";
        A_Searcher MySearcher = null;
        private Panel panel1;
        private Label lbl_Number;
        private Label L_ItemName;
        private TextBox txt_ItemString;
        private Label lbl_ItemId;
        private TextBox txt_Quantity;
        private Label L_QuantityName;
        private TextBox txt_TotPrice;
        private TextBox txt_PriceVal;
        private Label L_TotPrice;
        private Label L_PriceVal;
        private Label txt_Barcode;
        private Label label1;
        private Label lbl_InvDetId;
        private PictureBox Img;
        private TextBox txt_Note;
        private Label label2;
        private IContainer components = null;

        public StoreNotePictureControl(int lbl, Panel P2, InvoicesDet invDet = null)
        {
            InitializeComponent();
            this.P2 = P2;
            this.InvoiceDet = invDet;
            InitTypes();
            LoadInvoiceDet();
            // lbl is zero-based, so lbl=1 shows "2"; odd indices get panel colour 9, even ones
            // colour 0, giving alternating rows.
            lbl_Number.Text = (lbl + 1).ToString();
            if (lbl % 2 != 0)
            {
                ControlsStyle.PanelBackground(panel1, 9, 4);
                lbl_Number.BackColor = ControlsStyle.getColor(0);
            }
            else
            {
                ControlsStyle.PanelBackground(panel1, 0, 4);
                lbl_Number.BackColor = ControlsStyle.getColor(9);
            }
            MySearcher = new A_Searcher(panel1, this.P2, txt_ItemString, lbl_ItemId, txt_Barcode, txt_ItemString, "ItemBarCode");
            // Set only after the searcher is attached, so text changes made before this point skip
            // the handlers' work.
            Loaded = true;
            txt_ItemString.Focus();
        }

        void LoadInvoiceDet()
        {
            // A missing detail is replaced with a new one so GetInvoiceDet always has an object to
            // fill; an existing one is kept but its values are not copied into the boxes.
            if (InvoiceDet == null) { InvoiceDet = new InvoicesDet(); return; }

        }
        public InvoicesDet GetInvoiceDet()
        {
            InvoiceDet.Col5 = txt_Note.Text;
            // The "0" prefix lets an empty box parse as 0, and "12.5" becomes "012.5", which is
            // 12.5.
            InvoiceDet.Price = double.Parse("0" + txt_PriceVal.Text);
            InvoiceDet.Quantity = double.Parse("0" + txt_Quantity.Text);
            InvoiceDet.Status = "B"; InvoiceDet.theItemId = lbl_ItemId.Text;
            return InvoiceDet;
        }

        void InitTypes()
        {
            ItemsTypes type2 = null;
            // The type definition is fetched once per key and then reused by every later row
            // through the global dictionary.
            if (!OrderClass.Global.MyItemTypes.ContainsKey(type))
            {
                type2 = ItemsTypes.retreiveItemsType(type);
                OrderClass.Global.MyItemTypes.Add(type, type2);
            }
            else
                type2 = OrderClass.Global.MyItemTypes[type];
            txt_Quantity.Tag = type2.Tag1;
            txt_PriceVal.Tag = type2.Tag2;
        }
        private void lbl_ItemId_TextChanged(object sender, EventArgs e)
        {
            if (Loaded)
            {
                if (!string.IsNullOrWhiteSpace(lbl_ItemId.Text))
                {
                    string SerialType = Classes.Items.retreiveItemType(lbl_ItemId.Text);
                    // A matching type resets the row. Otherwise the searcher is dropped and the
                    // tag is set to "row|id|name|type", for example "3|145|Bolt|a_other", before
                    // the parent's button is clicked.
                    if (type.Equals(SerialType))
                    {

                        Erase();
                    }
                    else
                    {
                        MySearcher.Dispose();
                        Button btnControlCh = ((Button)P2.Parent.Parent.Controls["ControlChClick"]);
                        btnControlCh.Tag = lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text + "|" + (SerialType);
                        btnControlCh.PerformClick();
                    }
                }
            }
            else
            {
                try
                {
                    // Runs only when Loaded is false, as in NameAndId. Load failures are ignored,
                    // which leaves the picture unchanged.
                    if (!string.IsNullOrWhiteSpace(lbl_ItemId.Text))
                        Img.Load("http://" + Classes.Database.GlobalVars.filesHost + ":" + SelveLor.Global.Vars.HTTPPORT + "/items" + SelveLor.Global.Vars.DirPrefix + "/" + lbl_ItemId.Text + "_0.png");
                }
                catch { }
            }
        }
        public void NameAndId(string ItemNAME, string ItemID)
        {
            // Clearing Loaded routes the id change to picture loading rather than to the type
            // check.
            Loaded = false;
            txt_ItemString.Enabled = false;
            txt_ItemString.Text = ItemNAME; lbl_ItemId.Text = ItemID;
            txt_ItemString.Enabled = true;
            Loaded = true;
        }
        void Erase()
        {
            // Setting the total also raises the total event when Loaded is true.
            txt_Quantity.Text = "0.0"; txt_PriceVal.Text = "0.0";
            txt_Note.Text = "0.0"; txt_TotPrice.Text = "0.0";
        }

        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter is turned into Tab; the item, quantity and price boxes all share this
                // handler.
                e.Handled = e.SuppressKeyPress = true;
                SendKeys.Send("{TAB}");
            }
        }

        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            try
            {
                // Shared by the quantity and price boxes: 3 × 2.5 gives "7.5". Unparsable input
                // keeps the old total.
                txt_TotPrice.Text =
                    (double.Parse("0" + txt_Quantity.Text) * double.Parse("0" + txt_PriceVal.Text))
                    .ToString();
            }
            catch (FormatException) { }
        }

        private void Img_Click(object sender, EventArgs e)
        {
            if (Img.Image == null)
            {
                // With no picture, a message is shown in the status bar of the panel three levels
                // above P2.
                ControlsStyle.StatusBarStyle((Panel)P2.Parent.Parent.Parent, "لا يوجد صورة مدرجة", true);
            }
            else
            {
                // Shows the picture in the parent's shared Pic_DispImg box, sized to P2.
                PictureBox Img2024 = ((PictureBox)P2.Parent.Parent.Controls["Pic_DispImg"]);
                Img2024.Image = Img.Image;
                Img2024.Width = P2.Width;
                Img2024.Height = P2.Height;
                Img2024.BringToFront();
                Img2024.Visible = true;
            }
        }
        public override string ToString()
        {
            return type;
        }

        private void txt_TotPrice_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            // The total text is passed as the sender, with null event args.
            OrderClass.Global.OnChildEventOccurs(txt_TotPrice.Text, null);
        }

        public double GetTotalPrice()
        {
            // There is no "0" prefix here; this code keeps the box at "0.0" or a computed product.
            return double.Parse(txt_TotPrice.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.txt_Note = new TextBox();
            this.label2 = new Label();
            this.Img = new PictureBox();
            this.lbl_InvDetId = new Label();
            this.txt_Barcode = new Label();
            this.label1 = new Label();
            this.txt_TotPrice = new TextBox();
            this.txt_PriceVal = new TextBox();
            this.txt_Quantity = new TextBox();
            this.L_TotPrice = new Label();
            this.lbl_ItemId = new Label();
            this.L_PriceVal = new Label();
            this.txt_ItemString = new TextBox();
            this.L_QuantityName = new Label();
            this.L_ItemName = new Label();
            this.lbl_Number = new Label();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.Img)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txt_Note);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.Img);
            this.panel1.Controls.Add(this.lbl_InvDetId);
            this.panel1.Controls.Add(this.txt_Barcode);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txt_TotPrice);
            this.panel1.Controls.Add(this.txt_PriceVal);
            this.panel1.Controls.Add(this.txt_Quantity);
            this.panel1.Controls.Add(this.L_TotPrice);
            this.panel1.Controls.Add(this.lbl_ItemId);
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
            // txt_Note
            // 
            this.txt_Note.Location = new Point(123, 26);
            this.txt_Note.Name = "txt_Note";
            this.txt_Note.Size = new Size(123, 20);
            this.txt_Note.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.Location = new Point(123, 3);
            this.label2.Name = "label2";
            this.label2.Size = new Size(125, 20);
            this.label2.TabIndex = 10;
            this.label2.Text = "ملاحظات";
            this.label2.TextAlign = ContentAlignment.BottomCenter;
            // 
            // Img
            // 
            this.Img.BorderStyle = BorderStyle.FixedSingle;
            this.Img.Cursor = Cursors.Hand;
            this.Img.Location = new Point(394, 26);
            this.Img.Name = "Img";
            this.Img.Size = new Size(25, 28);
            this.Img.SizeMode = PictureBoxSizeMode.StretchImage;
            this.Img.TabIndex = 8;
            this.Img.TabStop = false;
            this.Img.Click += new EventHandler(this.Img_Click);
            // 
            // lbl_InvDetId
            // 
            this.lbl_InvDetId.AutoSize = true;
            this.lbl_InvDetId.Location = new Point(10, 24);
            this.lbl_InvDetId.Name = "lbl_InvDetId";
            this.lbl_InvDetId.Size = new Size(0, 13);
            this.lbl_InvDetId.TabIndex = 7;
            this.lbl_InvDetId.Visible = false;
            // 
            // txt_Barcode
            // 
            this.txt_Barcode.BorderStyle = BorderStyle.FixedSingle;
            this.txt_Barcode.Location = new Point(426, 26);
            this.txt_Barcode.Name = "txt_Barcode";
            this.txt_Barcode.Size = new Size(73, 28);
            this.txt_Barcode.TabIndex = 6;
            this.txt_Barcode.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new Point(426, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(70, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "الصنف";
            this.label1.TextAlign = ContentAlignment.BottomCenter;
            // 
            // txt_TotPrice
            // 
            this.txt_TotPrice.Enabled = false;
            this.txt_TotPrice.Location = new Point(14, 26);
            this.txt_TotPrice.Name = "txt_TotPrice";
            this.txt_TotPrice.Size = new Size(103, 20);
            this.txt_TotPrice.TabIndex = 4;
            this.txt_TotPrice.Tag = "2";
            this.txt_TotPrice.Text = "0.0";
            this.txt_TotPrice.TextAlign = HorizontalAlignment.Center;
            this.txt_TotPrice.TextChanged += new EventHandler(this.txt_TotPrice_TextChanged);
            // 
            // txt_PriceVal
            // 
            this.txt_PriceVal.Location = new Point(252, 26);
            this.txt_PriceVal.Name = "txt_PriceVal";
            this.txt_PriceVal.Size = new Size(65, 20);
            this.txt_PriceVal.TabIndex = 3;
            this.txt_PriceVal.Tag = "2";
            this.txt_PriceVal.Text = "0.0";
            this.txt_PriceVal.TextAlign = HorizontalAlignment.Center;
            this.txt_PriceVal.TextChanged += new EventHandler(this.txt_Quantity_TextChanged);
            this.txt_PriceVal.KeyDown += new KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // txt_Quantity
            // 
            this.txt_Quantity.Location = new Point(323, 26);
            this.txt_Quantity.Name = "txt_Quantity";
            this.txt_Quantity.Size = new Size(65, 20);
            this.txt_Quantity.TabIndex = 2;
            this.txt_Quantity.Tag = "2";
            this.txt_Quantity.Text = "0.0";
            this.txt_Quantity.TextAlign = HorizontalAlignment.Center;
            this.txt_Quantity.TextChanged += new EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Quantity.KeyDown += new KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // L_TotPrice
            // 
            this.L_TotPrice.Location = new Point(14, 3);
            this.L_TotPrice.Name = "L_TotPrice";
            this.L_TotPrice.Size = new Size(103, 20);
            this.L_TotPrice.TabIndex = 1;
            this.L_TotPrice.Text = "السعر الكلي";
            this.L_TotPrice.TextAlign = ContentAlignment.BottomCenter;
            // 
            // lbl_ItemId
            // 
            this.lbl_ItemId.Location = new Point(501, 3);
            this.lbl_ItemId.Name = "lbl_ItemId";
            this.lbl_ItemId.RightToLeft = RightToLeft.Yes;
            this.lbl_ItemId.Size = new Size(170, 20);
            this.lbl_ItemId.TabIndex = 3;
            this.lbl_ItemId.TextAlign = ContentAlignment.BottomRight;
            this.lbl_ItemId.TextChanged += new EventHandler(this.lbl_ItemId_TextChanged);
            // 
            // L_PriceVal
            // 
            this.L_PriceVal.Location = new Point(254, 3);
            this.L_PriceVal.Name = "L_PriceVal";
            this.L_PriceVal.Size = new Size(60, 20);
            this.L_PriceVal.TabIndex = 1;
            this.L_PriceVal.Text = "السعر";
            this.L_PriceVal.TextAlign = ContentAlignment.BottomCenter;
            // 
            // txt_ItemString
            // 
            this.txt_ItemString.Location = new Point(504, 26);
            this.txt_ItemString.Name = "txt_ItemString";
            this.txt_ItemString.Size = new Size(232, 20);
            this.txt_ItemString.TabIndex = 1;
            this.txt_ItemString.KeyDown += new KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // L_QuantityName
            // 
            this.L_QuantityName.Location = new Point(323, 3);
            this.L_QuantityName.Name = "L_QuantityName";
            this.L_QuantityName.Size = new Size(65, 20);
            this.L_QuantityName.TabIndex = 1;
            this.L_QuantityName.Text = "الكمية";
            this.L_QuantityName.TextAlign = ContentAlignment.BottomCenter;
            // 
            // L_ItemName
            // 
            this.L_ItemName.Location = new Point(692, 3);
            this.L_ItemName.Name = "L_ItemName";
            this.L_ItemName.Size = new Size(44, 20);
            this.L_ItemName.TabIndex = 1;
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
            // StoreNotePictureControl
            // 
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "StoreNotePictureControl";
            this.Size = new Size(787, 58);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.Img)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
