/*
 * Lists customer accounts of types '3' and '6' in account-number and name columns, and shows in
 * green the accounts named by a remote delivery-location service. The constructor builds and
 * styles the grid, checks the TouchScreen-UsingSMS option and then calls LoadData. LoadData fills
 * a dictionary keyed by account number and prefixes "* " to each name whose key the service
 * returns. It then adds one row per entry. The back button closes the tab.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;

namespace SelveLor.Orders
{
    public class OrdersGPS : Form
    {
        public Panel PP;
        Style.CustomButton btn_Back;
        Panel P1;
        DataGridView dgv;
        Label LLL;
        private IContainer components = null;

        public OrdersGPS()
        {
            InitializeComponent();
            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            dgv.Columns.Add("رقم الحساب", "رقم الحساب");
            dgv.Columns.Add("اسم الحساب", "اسم الحساب");
            dgv.Tag = "";
            ControlsStyle.FormatDgv(dgv, false, false, false, true, 1, false, RightToLeft.Yes);
            dgv.Font = ControlsStyle.coconFont[9];
            dgv.RowTemplate.Height = 40;
            // Any value other than "Y" shows a missing-option message and runs the back handler,
            // which closes the tab. LoadData is still called afterwards.
            if (SystemOptions.GetVal("TouchScreen-UsingSMS").Equals("Y") != true)
            {
                ScreenMessages.GetPanel("Missing SystemOption", "TouchScreen-UsingSMS", true, false, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396);
                btn_Back_Click(null, null);
            }
            LoadData();
        }
        void LoadData()
        {
            var dic = Classes.Accounts.CustomerAccounts("'3','6'");
            if (SystemOptions.GetVal("TouchScreen-UsingSMS").Equals("Y"))
            {
                // The POST body carries the local licence customer id. The reply is parsed as a
                // '#'-separated list of account keys followed by one trailing character.
                var p1 = "type=DeliveryLocation&License=" + Home.TheLicenceForm.LocalCusId + "&EmptyLocation=Anything";
                var ress = Functions.SendAndReceivePOST(p1, "", "x-www-form-urlencoded");
                ress = ress.Trim();
                if (!string.IsNullOrWhiteSpace(ress))
                {
                    ress = ress.Trim();
                    // Removes the final character before splitting. For example, "12#15#" becomes
                    // "12#15", which splits into "12" and "15".
                    ress = ress.Substring(0, ress.Length - 1);
                    var arr = ress.Split('#');
                    for (int i = 0; i < arr.Length; i++)
                    {
                        // The '*' test keeps an account from being prefixed twice when the reply
                        // repeats its key.
                        if (dic.ContainsKey(arr[i]) && !dic[arr[i]].Contains('*'))
                        {
                            dic[arr[i]] = "* " + dic[arr[i]];
                        }
                    }
                }
            }
            foreach (var item in dic)
            {
                dgv.Rows.Add(item.Key, item.Value);
                // Any name containing '*', whether it was prefixed here or not, gets a green row.
                // The row stays green when selected.
                if (item.Value.Contains('*'))
                {
                    dgv.Rows[dgv.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Green;
                    dgv.Rows[dgv.Rows.Count - 1].DefaultCellStyle.SelectionBackColor = Color.Green;
                }
            }
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabClose(false);
        }
        private void dgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks (index -1) return early, and clicks on data cells do nothing further.
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
            {
                return;
            }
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
            PP = new System.Windows.Forms.Panel();
            LLL = new System.Windows.Forms.Label();
            P1 = new System.Windows.Forms.Panel();
            dgv = new System.Windows.Forms.DataGridView();
            btn_Back = new SelveLor.Style.CustomButton();
            PP.SuspendLayout();
            P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgv)).BeginInit();
            SuspendLayout();
            // 
            // PP
            // 
            PP.BackColor = System.Drawing.Color.White;
            PP.Controls.Add(LLL);
            PP.Controls.Add(P1);
            PP.Controls.Add(btn_Back);
            PP.Location = new System.Drawing.Point(0, 0);
            PP.Name = "PP";
            PP.Size = new System.Drawing.Size(890, 567);
            PP.TabIndex = 0;
            // 
            // LLL
            // 
            LLL.BackColor = System.Drawing.Color.Transparent;
            LLL.Location = new System.Drawing.Point(335, 7);
            LLL.Name = "LLL";
            LLL.Size = new System.Drawing.Size(200, 20);
            LLL.TabIndex = 68;
            LLL.Text = "قائمة الطلبات";
            LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P1
            // 
            P1.Controls.Add(dgv);
            P1.Location = new System.Drawing.Point(20, 20);
            P1.Name = "P1";
            P1.Size = new System.Drawing.Size(850, 452);
            P1.TabIndex = 67;
            // 
            // dgv
            // 
            dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new System.Drawing.Point(20, 40);
            dgv.Name = "dgv";
            dgv.Size = new System.Drawing.Size(810, 392);
            dgv.TabIndex = 0;
            dgv.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_CellMouseDown);
            // 
            // btn_Back
            // 
            btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            btn_Back.color = 1;
            btn_Back.Enable = true;
            btn_Back.Icon = Properties.Resources.FunBack;
            btn_Back.labelText = "رجوع";
            btn_Back.Location = new System.Drawing.Point(810, 488);
            btn_Back.Name = "btn_Back";
            btn_Back.Size = new System.Drawing.Size(60, 60);
            btn_Back.TabIndex = 66;
            btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // OrdersGPS
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(968, 587);
            Controls.Add(PP);
            Name = "OrdersGPS";
            Text = "DelivieryOrders";
            PP.ResumeLayout(false);
            P1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgv)).EndInit();
            ResumeLayout(false);

        }
    }
}
