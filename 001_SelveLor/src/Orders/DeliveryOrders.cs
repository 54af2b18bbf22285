/*
 * Shows the delivery orders returned by Delivery.AllDelivery in a one-column, right-to-left grid
 * inside a styled panel. The constructor builds and styles the controls, then loads the rows once.
 * Pressing a mouse button on a data cell passes the grid and that row's Tag to the home form's
 * driver list. The back button closes the tab.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;

namespace SelveLor.Orders
{
    public class DeliveryOrders : Form
    {
        public Panel PP;
        Style.CustomButton btn_Back;
        Panel P1;
        DataGridView dgv;
        Label LLL;
        private IContainer components = null;

        public DeliveryOrders()
        {
            InitializeComponent();
            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            dgv.Columns.Add("الطلبات", "الطلبات");
            // Stays an empty string until a data cell is clicked; after that it holds the clicked
            // DataGridViewRow.
            dgv.Tag = "";
            ControlsStyle.FormatDgv(dgv, false, false, false, true, 1, false, RightToLeft.Yes);
            dgv.Font = ControlsStyle.coconFont[9];
            dgv.RowTemplate.Height = 40;
            LoadData();
        }
        void LoadData()
        {
            var data = Delivery.AllDelivery();
            for (int i = 0; i < data.Count; i++)
            {
                dgv.Rows.Add(data[i].AccountString);
                // The Tag joins the account text and the number with '|'. For example, account
                // "A1" with number 7 gives "A1|7", which is later handed to LoadDriverListBox.
                dgv.Rows[dgv.Rows.Count - 1].Tag = data[i].AccountString+"|"+data[i].Number;
            }
        }
        private void btn_Back_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabClose(true);
        }
        private void dgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report index -1, so clicks on headers are ignored.
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
            {
                return;
            }
            // This is set before the call, so the grid passed to LoadDriverListBox already carries
            // the clicked row in its Tag.
            dgv.Tag = dgv.Rows[e.RowIndex];
            StartForm.myHome.LoadDriverListBox(null, dgv, dgv.Rows[e.RowIndex].Tag.ToString());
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
            // DeliveryOrders
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(968, 587);
            Controls.Add(PP);
            Name = "DeliveryOrders";
            Text = "DelivieryOrders";
            PP.ResumeLayout(false);
            P1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgv)).EndInit();
            ResumeLayout(false);

        }
    }
}
