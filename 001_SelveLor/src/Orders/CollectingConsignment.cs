/*
 * Turns the item lines found on several invoices into one new buy invoice. The invoices are chosen
 * by account, item and date range. Two A_Searcher instances are given the item and account boxes
 * and their id labels, and the gathering handler later reads those labels. The handler loads the
 * matching invoices and stamps each line of the chosen item with its source invoice date and the
 * entered price. It then moves those lines off the sources and saves the shortened invoices.
 * Finally it inserts the new invoice and opens it in an edit tab, passing the new id through the
 * shared idParameter.
 */
using SelveLor.Classes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static SelveLor.Welcome.Globals.GlobalVars;
namespace SelveLor.Orders
{


    public class CollectingConsignment : Form
    {
        #region Attributes

        public Panel PP;
        private Style.CustomButton btn_Back;
        private Panel P1;
        private Label Title;
        private Label lbl_ItemId;
        private DateTimePicker date2;
        private Label label3;
        private DateTimePicker date1;
        private TextBox txt_ItemStr;
        private Label label2;
        private Label label1;
        private Label lbl_AccId;
        private TextBox txt_AccStr;
        private Label label5;
        private TextBox txt_Price;
        private Label label4;
        private Button btn_Gathering;

        #endregion
        public CollectingConsignment()
        {
            InitializeComponent();

            #region Start
            this.PP.BackColor = Style.ControlsStyle.getColor(0);
            Style.ControlsStyle.PanelBackground(this.P1);
            Style.ControlsStyle.HeaderLabelStyle(Title, P1);
            Style.ControlsStyle.DateTimePicker_LangProblem(date1);
            Style.ControlsStyle.DateTimePicker_LangProblem(date2);

            this.btn_Gathering.ForeColor = Color.White;
            #endregion
            #region Search
            new Classes.A_Searcher(this.P1, PP, txt_ItemStr, lbl_ItemId, lbl_ItemId, txt_AccStr, "ItemBarCode",
            4, 4, 0, false,
            false);

            new Classes.A_Searcher(this.P1, PP, txt_AccStr, lbl_AccId, lbl_AccId, txt_AccStr, "AccountChild",
            4, 4, 0, false,
            false);
            #endregion
            #region Focus
            // Starts input on the first date, the first stop in the tab order.
            date1.Focus();

            #endregion
        }
        private void btn_Back_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabClose();
        }
        private void btn_Gathering_Click(object sender, EventArgs e)
        {
            // Only the id labels are checked, not the text boxes, so text typed without picking a
            // search match leaves an id empty and the action stops here.
            if (string.IsNullOrWhiteSpace(lbl_AccId.Text) || string.IsNullOrWhiteSpace(lbl_ItemId.Text))
            {
                Style.ControlsStyle.StatusBarStyle(PP, "الرجاء تعبئة جميع الحقول", true, 20, 850);
                return;
            }

            DialogResult dr1 = MessageBox.Show("هل تود تجميع الإرساليات ؟", "تأكيد ؟",
                                               MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr1 == DialogResult.No) return;

            // Both ends of the range are sent as strings in DateOnlyFormat, so the time of day on
            // the pickers is dropped.
            var liInvBuyZ = Classes.Invoices.ConsignmentliAllInvoices(lbl_AccId.Text, lbl_ItemId.Text,
                                                                    date1.Value.ToString(DateOnlyFormat),
                                                                    date2.Value.ToString(DateOnlyFormat));

            if (liInvBuyZ.Count == 0)
            {
                Style.ControlsStyle.StatusBarStyle(this.PP, "لا يوجد إرساليات لهذا الحساب في هذه الفترة", true, 20, 850);
                return;
            }

            Invoices LInvBuy = new Invoices();
            LInvBuy.invoiceType = "Buy";
            string ItemId = lbl_ItemId.Text;
            // Prefixing "0" makes an empty box parse as 0, and "12.5" as "012.5", which is 12.5.
            // The parse uses the current culture.
            double PVal = double.Parse("0" + this.txt_Price.Text);

            for (int i = 0; i < liInvBuyZ.Count; i++)
            {
                // Col5 keeps each moved line's source invoice date, because the lines lose their
                // original invoice once merged.
                liInvBuyZ[i].InvoiceDetailList.ForEach(it => { if (it.theItemId == ItemId) it.Col5 = liInvBuyZ[i].InvoiceDate.ToString(DateOnlyFormat); });
                // Only the lines of the selected item get the entered price; lines for other
                // items stay as they are.
                liInvBuyZ[i].InvoiceDetailList.ForEach(it => { if (it.theItemId == ItemId) it.Price = PVal; });
                // FindAll must run before RemoveAll below. In the other order no lines would be
                // left to copy.
                LInvBuy.InvoiceDetailList.AddRange(liInvBuyZ[i].InvoiceDetailList.FindAll(it => it.theItemId == ItemId));
                // Only the moved lines are removed, so the update below keeps the lines of other
                // items on each source invoice.
                liInvBuyZ[i].InvoiceDetailList.RemoveAll(it => it.theItemId == ItemId);
            }


            for (int i = 0; i < liInvBuyZ.Count; i++)
            {
                // The source invoices are saved, without the moved lines, before the new invoice
                // is inserted.
                liInvBuyZ[i].update(Classes.Database.MySQLClass.cmd1, "invoices", "invoicesdet");
            }


            // Clears the detail ids carried over from the source invoices, so the moved lines
            // don't keep their old ids.
            LInvBuy.InvoiceDetailList.ForEach(it => it.DetId = 0);
            // The total is price times quantity over all moved lines. For example, quantities 4
            // and 6 at price 2.5 give 10 + 15 = 25. The discount is fixed at "0".
            LInvBuy.totValue = LInvBuy.InvoiceDetailList.Sum(it => it.Price * it.Quantity);
            LInvBuy.GetDate = System.DateTime.Now;
            LInvBuy.theAccountId = lbl_AccId.Text;
            LInvBuy.DiscountValue = "0";
            LInvBuy.InsertInvoice(Global.Enums.FormType._ADD);

            // Set before TabMethod, so the id of the invoice just inserted is in place when the
            // edit tab opens.
            idParameter = LInvBuy.InvoiceId.ToString() ?? "";
            Welcome.StartForm.myHome.TabMethod("new", "InvoicesEdit", Global.Functions.getLangStr("InvoiceEdit", ""));

            Style.ControlsStyle.StatusBarStyle(this.PP, "تمت العملية بنجاح");
        }

        #region KeyDowns

        /// <summary>
        /// Shared by the date, item, account and price inputs. Enter is suppressed and turned into
        /// Tab, so it steps to the next field by tab order.
        /// </summary>
        private void txt_ItemStr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                SendKeys.Send("{TAB}");
            }
        }

        #endregion
        #region Decleration ------------------------------------------------------

        protected override void Dispose(bool disposing)
        {
            // Frees the designer components container only on an explicit dispose, then lets the
            // base form release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;

        #endregion
        #region InitializeComponent ----------------------------------------------


        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.Title = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.btn_Gathering = new System.Windows.Forms.Button();
            this.txt_Price = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_AccId = new System.Windows.Forms.Label();
            this.txt_AccStr = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lbl_ItemId = new System.Windows.Forms.Label();
            this.date2 = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.date1 = new System.Windows.Forms.DateTimePicker();
            this.txt_ItemStr = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.Title);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            // 
            // Title
            // 
            this.Title.AutoSize = true;
            this.Title.Location = new System.Drawing.Point(415, 13);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(84, 13);
            this.Title.TabIndex = 19;
            this.Title.Text = "تجميع الإرساليات";
            // 
            // P1
            // 
            this.P1.Controls.Add(this.btn_Gathering);
            this.P1.Controls.Add(this.txt_Price);
            this.P1.Controls.Add(this.label4);
            this.P1.Controls.Add(this.lbl_AccId);
            this.P1.Controls.Add(this.txt_AccStr);
            this.P1.Controls.Add(this.label5);
            this.P1.Controls.Add(this.lbl_ItemId);
            this.P1.Controls.Add(this.date2);
            this.P1.Controls.Add(this.label3);
            this.P1.Controls.Add(this.date1);
            this.P1.Controls.Add(this.txt_ItemStr);
            this.P1.Controls.Add(this.label2);
            this.P1.Controls.Add(this.label1);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 448);
            this.P1.TabIndex = 18;
            // 
            // btn_Gathering
            // 
            this.btn_Gathering.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Gathering.FlatAppearance.BorderSize = 2;
            this.btn_Gathering.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Gathering.Location = new System.Drawing.Point(102, 310);
            this.btn_Gathering.Name = "btn_Gathering";
            this.btn_Gathering.Size = new System.Drawing.Size(621, 50);
            this.btn_Gathering.TabIndex = 11;
            this.btn_Gathering.Text = "تجميع";
            this.btn_Gathering.UseVisualStyleBackColor = true;
            this.btn_Gathering.Click += new System.EventHandler(this.btn_Gathering_Click);
            // 
            // txt_Price
            // 
            this.txt_Price.Location = new System.Drawing.Point(102, 222);
            this.txt_Price.Name = "txt_Price";
            this.txt_Price.Size = new System.Drawing.Size(109, 20);
            this.txt_Price.TabIndex = 5;
            this.txt_Price.Tag = "1";
            this.txt_Price.Text = "0.0";
            this.txt_Price.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Price.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemStr_KeyDown);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(106, 196);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(105, 23);
            this.label4.TabIndex = 9;
            this.label4.Text = "السعر";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.Location = new System.Drawing.Point(256, 196);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new System.Drawing.Size(95, 23);
            this.lbl_AccId.TabIndex = 8;
            this.lbl_AccId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_AccStr
            // 
            this.txt_AccStr.Location = new System.Drawing.Point(259, 222);
            this.txt_AccStr.Name = "txt_AccStr";
            this.txt_AccStr.Size = new System.Drawing.Size(203, 20);
            this.txt_AccStr.TabIndex = 4;
            this.txt_AccStr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemStr_KeyDown);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(357, 196);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 23);
            this.label5.TabIndex = 6;
            this.label5.Text = "اسم المورد";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_ItemId
            // 
            this.lbl_ItemId.Location = new System.Drawing.Point(501, 196);
            this.lbl_ItemId.Name = "lbl_ItemId";
            this.lbl_ItemId.Size = new System.Drawing.Size(97, 23);
            this.lbl_ItemId.TabIndex = 5;
            this.lbl_ItemId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // date2
            // 
            this.date2.CustomFormat = "yyyy-MM-dd";
            this.date2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date2.Location = new System.Drawing.Point(504, 118);
            this.date2.Name = "date2";
            this.date2.Size = new System.Drawing.Size(97, 20);
            this.date2.TabIndex = 2;
            this.date2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemStr_KeyDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(501, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 3;
            this.label3.Text = "إلى تاريخ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // date1
            // 
            this.date1.CustomFormat = "yyyy-MM-dd";
            this.date1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date1.Location = new System.Drawing.Point(626, 118);
            this.date1.Name = "date1";
            this.date1.Size = new System.Drawing.Size(97, 20);
            this.date1.TabIndex = 1;
            this.date1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemStr_KeyDown);
            // 
            // txt_ItemStr
            // 
            this.txt_ItemStr.Location = new System.Drawing.Point(504, 222);
            this.txt_ItemStr.Name = "txt_ItemStr";
            this.txt_ItemStr.Size = new System.Drawing.Size(219, 20);
            this.txt_ItemStr.TabIndex = 3;
            this.txt_ItemStr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemStr_KeyDown);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(623, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "من تاريخ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(618, 196);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "اسم الصنف";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(810, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 17;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // CollectingConsignment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1041, 664);
            this.Controls.Add(this.PP);
            this.Name = "CollectingConsignment";
            this.Text = "CollectingConsignment";
            this.PP.ResumeLayout(false);
            this.PP.PerformLayout();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
