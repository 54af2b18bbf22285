/*
 * An invoice row for items of type "a_storeArea", priced by area. Height times width gives the
 * size, and count times size times unit price gives the total. The height, width, count and price
 * boxes all share txt_Quantity_TextChanged, so editing any of them recomputes size and total, and
 * each total change is reported through Global.OnChildEventOccurs. Picking an item of another type
 * hands the row over to the ControlChClick button above P2, as a pipe-separated tag. GetInvoiceDet
 * stores the three dimensions and their product as the line's quantity.
 */
using System;
using System.Windows.Forms;

namespace SelveLor.OrdersNew.StoreControl
{
    public class StoreAreaControl : System.Windows.Forms.UserControl, SelveLor.OrdersNew.RInvoiceDets
    {
        private System.Windows.Forms.Panel P2;
        private SelveLor.Classes.InvoicesDet InvoiceDet;
        System.Windows.Forms.Panel panel1;
        System.Windows.Forms.Label lbl_Number;
        /// <summary>
        /// A label, not a text box; the searcher receives it next to the item text box.
        /// </summary>
        System.Windows.Forms.Label txt_Barcode;
        System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_TotPrice;
        private System.Windows.Forms.TextBox txt_Height;
        private System.Windows.Forms.TextBox txt_Quantity;
        private System.Windows.Forms.Label L_TotPrice;
        private System.Windows.Forms.Label L_PriceVal;
        private System.Windows.Forms.TextBox txt_ItemString;
        private System.Windows.Forms.Label L_QuantityName;
        private System.Windows.Forms.Label L_ItemName;
        private System.Windows.Forms.Label lbl_ItemId;
        private System.Windows.Forms.TextBox txt_PriceVal;
        private System.Windows.Forms.TextBox txt_Size;
        private System.Windows.Forms.TextBox txt_Width;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// False while the constructor or NameAndId fill the controls, so the type check,
        /// recomputation and reporting skip those writes.
        /// </summary>
        private bool Loaded = false;
        /// <summary>
        /// Item type this row handles. It is the cache key in InitTypes, the value compared with a
        /// picked item's type, and what ToString returns.
        /// </summary>
        private string type = "a_storeArea";

        SelveLor.Classes.A_Searcher MySearcher = null;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        /// 
        private System.ComponentModel.IContainer components = null;

        public StoreAreaControl(int lbl, System.Windows.Forms.Panel P2, SelveLor.Classes.InvoicesDet invDet= null)
        {
            InitializeComponent();
            this.P2 = P2;
            InvoiceDet = invDet;
            InitTypes();
            LoadInvoiceDet();
            lbl_Number.Text = (lbl + 1).ToString();
            if (lbl % 2 != 0)
            {
                SelveLor.Style.ControlsStyle.PanelBackground(panel1, 9, 4);
                lbl_Number.BackColor = SelveLor.Style.ControlsStyle.getColor(0, 0);
            }
            else
            {
                SelveLor.Style.ControlsStyle.PanelBackground(panel1, 0, 4);
                lbl_Number.BackColor = SelveLor.Style.ControlsStyle.getColor(9, 0);
            }

            // Created before Loaded is set, so nothing the searcher writes during setup triggers
            // the type check.
            MySearcher = new SelveLor.Classes.A_Searcher(this.panel1, this.P2, txt_ItemString, lbl_ItemId, txt_Barcode, txt_ItemString, "ItemBarCode", 4, 4, 0, false, false, true, false, null, null, null, null);
            Loaded = true;
        }

        private void LoadInvoiceDet()
        {
            if (InvoiceDet == null)
            {
                InvoiceDet = new SelveLor.Classes.InvoicesDet();
            }
        }

        /// <summary>
        ///  تسترجع معلومات العنصر المدخل في هذا التحكم
        /// </summary>
        public SelveLor.Classes.InvoicesDet GetInvoiceDet()
        {
            InvoiceDet.Col1 = double.Parse("0" + txt_Height.Text);
            InvoiceDet.Col2 = double.Parse("0" + txt_Width.Text);
            InvoiceDet.Col3 = double.Parse("0" + txt_Quantity.Text);
            // Height 2, width 3 and count 4 give a quantity of 24. With price 5 the line is worth
            // 120, the same figure txt_TotPrice shows.
            InvoiceDet.Quantity = InvoiceDet.Col1 * InvoiceDet.Col2 * InvoiceDet.Col3;
            InvoiceDet.Price = double.Parse("0" + txt_PriceVal.Text);
            InvoiceDet.Status = "B";
            InvoiceDet.theItemId = lbl_ItemId.Text;
            return InvoiceDet;
        }

        private void InitTypes()
        {
            SelveLor.Classes.ItemsTypes MyItemType = null;
            // The shared cache means the item-type record is read from the database once for all
            // rows of this type.
            if (!SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.ContainsKey(type))
            {
                MyItemType = SelveLor.Classes.ItemsTypes.retreiveItemsType(type);
                SelveLor.OrdersNew.OrderClass.Global.MyItemTypes.Add(type, MyItemType);
            }
            else MyItemType = SelveLor.OrdersNew.OrderClass.Global.MyItemTypes[type];
            //حسب نوع الصنف ستظهر الحقول التالية
            txt_Quantity.Tag = MyItemType.Tag1;
            // These assignments replace the Tag values the designer set on the boxes with those
            // from the item-type record.
            txt_Height.Tag = MyItemType.Tag2;
            txt_Width.Tag = MyItemType.Tag3;
            txt_PriceVal.Tag = MyItemType.Tag4;
        }

        private void lbl_ItemId_TextChanged(object sender, EventArgs e)//refresh
        {
            if (Loaded && !string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                string itemType = SelveLor.Classes.Items.retreiveItemType(lbl_ItemId.Text, null);

                if (type.Equals(itemType))
                {
                    Erase();
                }
                else
                {
                    //إذا كان نوع الصنف يختلف عن هذا النوع يجب توليد صف جديد بناءا على ذلك
                    MySearcher.Dispose();
                    // For example, row 2 picking item 77 of type "a_store" sends
                    // "2|77|name|a_store" before the click.
                    Button ControlChClick = (Button)this.P2.Parent.Parent.Controls["ControlChClick"];
                    ControlChClick.Tag = lbl_Number.Text + "|" + lbl_ItemId.Text + "|" + txt_ItemString.Text + "|" + itemType;
                    ControlChClick.PerformClick();
                }
            }
        }

        public void NameAndId(string ItemNAME, string ItemID)
        {
            // lbl_ItemId is disabled along with the name box while both are written, and Loaded
            // stays false until both hold the new values.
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
            // Loaded is still true here, so each zeroed box recomputes size and total through the
            // shared handler. The final line leaves the total at "0.0", and that change is
            // reported.
            txt_PriceVal.Text = "0.0";
            txt_Quantity.Text = "0.0";
            txt_Width.Text = "0.0";
            txt_Height.Text = "0.0";
            txt_Size.Text = "0.0";
            txt_TotPrice.Text = "0.0";
        }

        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter is swallowed and sent as Tab, so it steps through the boxes instead of
                // being processed further.
                e.Handled = e.SuppressKeyPress = true;
                SendKeys.Send("{TAB}");
            }
        }

        private void txt_Quantity_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            try
            {
                // Size is written first because the total reads it back from txt_Size. Height "2"
                // and width "3" give "6", and with count "4" and price "5" the total is "120".
                // Empty boxes count as 0, and text that does not parse leaves the earlier values.
                txt_Size.Text = (double.Parse("0" + txt_Height.Text) * double.Parse("0" + txt_Width.Text)).ToString();
                txt_TotPrice.Text = (double.Parse("0" + txt_Quantity.Text) * double.Parse("0" + txt_Size.Text) * double.Parse("0" + txt_PriceVal.Text)).ToString();
            }
            catch (FormatException)
            {
                return;
            }
        }

        public override string ToString()
        {
            return type;
        }

        private void txt_TotPrice_TextChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            // Reports the new total text with a null second argument.
            SelveLor.OrdersNew.OrderClass.Global.OnChildEventOccurs(txt_TotPrice.Text, null);
        }

        public double GetTotalPrice()
        {
            // Reads the text shown in the box, so the result matches the last recomputation.
            return double.Parse(txt_TotPrice.Text);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        /// 
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when there is one; the base call then disposes the
            // control and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_ItemId = new System.Windows.Forms.Label();
            this.txt_Barcode = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_TotPrice = new System.Windows.Forms.TextBox();
            this.txt_PriceVal = new System.Windows.Forms.TextBox();
            this.txt_Height = new System.Windows.Forms.TextBox();
            this.txt_Size = new System.Windows.Forms.TextBox();
            this.txt_Width = new System.Windows.Forms.TextBox();
            this.txt_Quantity = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.L_TotPrice = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.L_PriceVal = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_ItemString = new System.Windows.Forms.TextBox();
            this.L_QuantityName = new System.Windows.Forms.Label();
            this.L_ItemName = new System.Windows.Forms.Label();
            this.lbl_Number = new System.Windows.Forms.Label();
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
            this.panel1.Controls.Add(this.txt_Size);
            this.panel1.Controls.Add(this.txt_Width);
            this.panel1.Controls.Add(this.txt_Quantity);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.L_TotPrice);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.L_PriceVal);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txt_ItemString);
            this.panel1.Controls.Add(this.L_QuantityName);
            this.panel1.Controls.Add(this.L_ItemName);
            this.panel1.Controls.Add(this.lbl_Number);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(787, 58);
            this.panel1.TabIndex = 0;
            // 
            // lbl_ItemId
            // 
            this.lbl_ItemId.Location = new System.Drawing.Point(536, 3);
            this.lbl_ItemId.Name = "lbl_ItemId";
            this.lbl_ItemId.Size = new System.Drawing.Size(146, 20);
            this.lbl_ItemId.TabIndex = 18;
            this.lbl_ItemId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_ItemId.TextChanged += new System.EventHandler(this.lbl_ItemId_TextChanged);
            // 
            // txt_Barcode
            // 
            this.txt_Barcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Barcode.Location = new System.Drawing.Point(460, 26);
            this.txt_Barcode.Name = "txt_Barcode";
            this.txt_Barcode.Size = new System.Drawing.Size(70, 28);
            this.txt_Barcode.TabIndex = 16;
            this.txt_Barcode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(460, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 20);
            this.label1.TabIndex = 15;
            this.label1.Text = "الصنف";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_TotPrice
            // 
            this.txt_TotPrice.Enabled = false;
            this.txt_TotPrice.Location = new System.Drawing.Point(14, 26);
            this.txt_TotPrice.Name = "txt_TotPrice";
            this.txt_TotPrice.Size = new System.Drawing.Size(89, 20);
            this.txt_TotPrice.TabIndex = 5;
            this.txt_TotPrice.TabStop = false;
            this.txt_TotPrice.Tag = "2";
            this.txt_TotPrice.Text = "0.0";
            this.txt_TotPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_TotPrice.TextChanged += new System.EventHandler(this.txt_TotPrice_TextChanged);
            // 
            // txt_PriceVal
            // 
            this.txt_PriceVal.Location = new System.Drawing.Point(108, 26);
            this.txt_PriceVal.Name = "txt_PriceVal";
            this.txt_PriceVal.Size = new System.Drawing.Size(65, 20);
            this.txt_PriceVal.TabIndex = 5;
            this.txt_PriceVal.Tag = "5";
            this.txt_PriceVal.Text = "0.0";
            this.txt_PriceVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_PriceVal.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_PriceVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // txt_Height
            // 
            this.txt_Height.Location = new System.Drawing.Point(320, 26);
            this.txt_Height.Name = "txt_Height";
            this.txt_Height.Size = new System.Drawing.Size(65, 20);
            this.txt_Height.TabIndex = 3;
            this.txt_Height.Tag = "3";
            this.txt_Height.Text = "0.0";
            this.txt_Height.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Height.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Height.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // txt_Size
            // 
            this.txt_Size.Enabled = false;
            this.txt_Size.Location = new System.Drawing.Point(178, 26);
            this.txt_Size.Name = "txt_Size";
            this.txt_Size.Size = new System.Drawing.Size(65, 20);
            this.txt_Size.TabIndex = 2;
            this.txt_Size.TabStop = false;
            this.txt_Size.Tag = "2";
            this.txt_Size.Text = "0.0";
            this.txt_Size.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_Width
            // 
            this.txt_Width.Location = new System.Drawing.Point(249, 26);
            this.txt_Width.Name = "txt_Width";
            this.txt_Width.Size = new System.Drawing.Size(65, 20);
            this.txt_Width.TabIndex = 4;
            this.txt_Width.Tag = "4";
            this.txt_Width.Text = "0.0";
            this.txt_Width.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Width.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Width.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // txt_Quantity
            // 
            this.txt_Quantity.Location = new System.Drawing.Point(390, 26);
            this.txt_Quantity.Name = "txt_Quantity";
            this.txt_Quantity.Size = new System.Drawing.Size(65, 20);
            this.txt_Quantity.TabIndex = 2;
            this.txt_Quantity.Tag = "2";
            this.txt_Quantity.Text = "0.0";
            this.txt_Quantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Quantity.TextChanged += new System.EventHandler(this.txt_Quantity_TextChanged);
            this.txt_Quantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(108, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "السعر";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L_TotPrice
            // 
            this.L_TotPrice.Location = new System.Drawing.Point(14, 3);
            this.L_TotPrice.Name = "L_TotPrice";
            this.L_TotPrice.Size = new System.Drawing.Size(89, 20);
            this.L_TotPrice.TabIndex = 7;
            this.L_TotPrice.Text = "السعر الكلي";
            this.L_TotPrice.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(178, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 20);
            this.label4.TabIndex = 9;
            this.label4.Text = "المساحة";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L_PriceVal
            // 
            this.L_PriceVal.Location = new System.Drawing.Point(320, 3);
            this.L_PriceVal.Name = "L_PriceVal";
            this.L_PriceVal.Size = new System.Drawing.Size(65, 20);
            this.L_PriceVal.TabIndex = 8;
            this.L_PriceVal.Text = "الطول";
            this.L_PriceVal.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(249, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 20);
            this.label2.TabIndex = 9;
            this.label2.Text = "العرض";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_ItemString
            // 
            this.txt_ItemString.Location = new System.Drawing.Point(536, 26);
            this.txt_ItemString.Name = "txt_ItemString";
            this.txt_ItemString.Size = new System.Drawing.Size(200, 20);
            this.txt_ItemString.TabIndex = 1;
            this.txt_ItemString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // L_QuantityName
            // 
            this.L_QuantityName.Location = new System.Drawing.Point(391, 3);
            this.L_QuantityName.Name = "L_QuantityName";
            this.L_QuantityName.Size = new System.Drawing.Size(65, 20);
            this.L_QuantityName.TabIndex = 9;
            this.L_QuantityName.Text = "العدد";
            this.L_QuantityName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L_ItemName
            // 
            this.L_ItemName.Location = new System.Drawing.Point(688, 3);
            this.L_ItemName.Name = "L_ItemName";
            this.L_ItemName.Size = new System.Drawing.Size(48, 20);
            this.L_ItemName.TabIndex = 10;
            this.L_ItemName.Text = "الصنف";
            this.L_ItemName.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lbl_Number
            // 
            this.lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbl_Number.Location = new System.Drawing.Point(742, 0);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new System.Drawing.Size(42, 58);
            this.lbl_Number.TabIndex = 0;
            this.lbl_Number.Text = "11";
            this.lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StoreAreaControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "StoreAreaControl";
            this.Size = new System.Drawing.Size(787, 58);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
