/*
 * Shows accounts in a grid and restores them by setting IsActive to 'Y'; every search passes 'N'
 * as the last argument to Classes.Accounts.AccountSearcher. The first Paint of panel PP applies
 * the styles and loads the initial list. Typing in the search box reloads the grid. A right-click
 * on a data cell opens a one-item menu. Its handler restores the account for the clicked row, sets
 * the global Reload flag, shows a status message and removes the row from the grid.
 */
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Accounts
{
    public class AccountsDeleted : Form
    {

        #region " Deceleration "

        /// <summary>
        /// Guards the one-time setup in PP_Paint, so styling and the initial query run on the first
        /// repaint only.
        /// </summary>
        bool isNotFirstTime = false;
        

        #endregion

        public AccountsDeleted()
        {

            // InitializeComponent has to run first because it creates btn_Back and L01, which the
            // next two lines localize.
            InitializeComponent();

            btn_Back.labelText = Functions.getLangStr("Back");
            L01.Text = Functions.getLangStr("searchWords");
        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (!isNotFirstTime)
            {
                isNotFirstTime = true;
                PP.BackColor = ControlsStyle.getColor(0, 0);
                ControlsStyle.PanelBackground(P1, 1, 4);
                ControlsStyle.PanelBackground(P2, 1, 4);
                ControlsStyle.PanelBackground(P3, 1, 4);

                ControlsStyle.HeaderLabelStyle(LLL, P2);

                ControlsStyle.FormatDgv(dgv_Accounts, LabelsStyle: true, EditColumn: false, IsColorsChange: false, IsLastColumnFill: true, LabelStyle: 1, RTL: RightToLeft.Yes);
                // An empty search string loads the unfiltered list, which the search box later
                // narrows.
                dgv_Accounts.DataSource = Classes.Accounts.AccountSearcher("", false, false, "", 'N');

                // The catch lets the form open even when no column has the localized TelNum name.
                try { dgv_Accounts.Columns[Functions.getLangStr("TelNum")].Visible = false; } catch { }
                dgv_Accounts.Columns[0].Width = 98;
                dgv_Accounts.Columns[1].Width = 180;
                dgv_Accounts.Columns[2].Width = 97;
                // Columns 4 and 5 are hidden by index; if the result has fewer than six columns,
                // the catch swallows the out-of-range error.
                try
                {
                    dgv_Accounts.Columns[4].Visible = false; dgv_Accounts.Columns[5].Visible = false;
                }
                catch { }
            }
        }

        private void txt_SearchString_TextChanged(object sender, EventArgs e)
        {
            dgv_Accounts.DataSource = Classes.Accounts.AccountSearcher(txt_SearchString.Text, false, false, "", 'N');

            dgv_Accounts.Columns[Functions.getLangStr("TelNum")].Visible = true;
            try { dgv_Accounts.Columns[4].Visible = false; dgv_Accounts.Columns[5].Visible = false; } catch { }

        }

        private void btnBack_Click(object sender, EventArgs e)
        {

            Welcome.StartForm.myHome.TabClose();

        }

       
        /// <summary>
        /// Holds the row index from the last right-click, for Mitem_Click to read later.
        /// </summary>
        int idx = 0;
        private void dgv_Accounts_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A RowIndex of -1 is the column header and a ColumnIndex of -1 is the row header;
            // clicks there open no menu.
            if (e.Button == MouseButtons.Right)
                if (e.RowIndex == -1 | e.ColumnIndex == -1) { }
                else
                {
                    ContextMenuStrip con = new ContextMenuStrip();

                    con.Items.Add("استرداد الحساب");

                    con.Items[0].Click += Mitem_Click;
                   
                    idx = e.RowIndex;
                    // Cursor.Position is in screen coordinates, so it is converted to grid
                    // coordinates before it is passed to Show.
                    Point p = dgv_Accounts.PointToClient(Cursor.Position);
                    con.Show(dgv_Accounts, p);
                }
        }

        private void Mitem_Click(object sender, EventArgs e)
        {
            if (dgv_Accounts.SelectedRows.Count == 0) return;
           // Reads the account id from the first column of the right-clicked row stored in idx,
           // not from the current selection.
           string accId = dgv_Accounts.Rows[idx].Cells[0].Value.ToString();

            var account = Classes.Accounts.staticRetreiveAccount(accId);

            account.IsActive = 'Y';
            account.update();

            Welcome.Globals.GlobalVars.Reload = true; //<= لأغراض واجهة إدارة الحسابات و واجهة عرض محتوى الحساب لحذفها من القائمة المعروضة عند الاسترداد

            ControlsStyle.StatusBarStyle(PP, "تم الاسترداد بنجاح", false, 20, 850, 60, 488, 2000, false, null, true);

            // Removing the row drops the restored account from the list without running the search
            // again.
            dgv_Accounts.Rows.RemoveAt(idx);
        }


        #region " Designer Code "

        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Label L01;
        private System.Windows.Forms.TextBox txt_SearchString;
        private System.Windows.Forms.DataGridView dgv_Accounts;
        private SelveLor.Style.CustomButton btn_Back;
        private System.Windows.Forms.Panel P3;
        private System.Windows.Forms.Label lbl_AccId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_AccString;
        private System.Windows.Forms.Label LLL;

        /// <summary>
        /// Required designer variable.
        ///
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        ///
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit Dispose, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.P3 = new System.Windows.Forms.Panel();
            this.lbl_AccId = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_AccString = new System.Windows.Forms.TextBox();
            this.P2 = new System.Windows.Forms.Panel();
            this.dgv_Accounts = new System.Windows.Forms.DataGridView();
            this.P1 = new System.Windows.Forms.Panel();
            this.L01 = new System.Windows.Forms.Label();
            this.txt_SearchString = new System.Windows.Forms.TextBox();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.LLL = new System.Windows.Forms.Label();
            this.PP.SuspendLayout();
            this.P3.SuspendLayout();
            this.P2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Accounts)).BeginInit();
            this.P1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P3);
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 4;
            this.PP.Tag = "AccountsTree";
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // P3
            // 
            this.P3.Controls.Add(this.lbl_AccId);
            this.P3.Controls.Add(this.label1);
            this.P3.Controls.Add(this.txt_AccString);
            this.P3.Location = new System.Drawing.Point(20, 488);
            this.P3.Name = "P3";
            this.P3.Size = new System.Drawing.Size(218, 60);
            this.P3.TabIndex = 10;
            this.P3.Visible = false;
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.Location = new System.Drawing.Point(19, 2);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new System.Drawing.Size(100, 20);
            this.lbl_AccId.TabIndex = 11;
            this.lbl_AccId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(106, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.TabIndex = 11;
            this.label1.Text = "اسم الحساب";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_AccString
            // 
            this.txt_AccString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccString.Location = new System.Drawing.Point(19, 25);
            this.txt_AccString.Name = "txt_AccString";
            this.txt_AccString.Size = new System.Drawing.Size(184, 20);
            this.txt_AccString.TabIndex = 11;
            // 
            // P2
            // 
            this.P2.Controls.Add(this.dgv_Accounts);
            this.P2.Location = new System.Drawing.Point(20, 120);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(850, 347);
            this.P2.TabIndex = 3;
            // 
            // dgv_Accounts
            // 
            this.dgv_Accounts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Accounts.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dgv_Accounts.Location = new System.Drawing.Point(20, 20);
            this.dgv_Accounts.Name = "dgv_Accounts";
            this.dgv_Accounts.Size = new System.Drawing.Size(812, 307);
            this.dgv_Accounts.TabIndex = 11;
            this.dgv_Accounts.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_Accounts_CellMouseDown);
            // 
            // P1
            // 
            this.P1.Controls.Add(this.L01);
            this.P1.Controls.Add(this.txt_SearchString);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 80);
            this.P1.TabIndex = 2;
            // 
            // L01
            // 
            this.L01.BackColor = System.Drawing.Color.Transparent;
            this.L01.Location = new System.Drawing.Point(20, 16);
            this.L01.Name = "L01";
            this.L01.Size = new System.Drawing.Size(812, 20);
            this.L01.TabIndex = 63;
            this.L01.Text = "كلمات البحث";
            this.L01.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_SearchString
            // 
            this.txt_SearchString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SearchString.Location = new System.Drawing.Point(20, 37);
            this.txt_SearchString.MaxLength = 200;
            this.txt_SearchString.Name = "txt_SearchString";
            this.txt_SearchString.Size = new System.Drawing.Size(812, 20);
            this.txt_SearchString.TabIndex = 62;
            this.txt_SearchString.TextChanged += new System.EventHandler(this.txt_SearchString_TextChanged);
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
            this.btn_Back.TabIndex = 5;
            this.btn_Back.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(345, 105);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(200, 20);
            this.LLL.TabIndex = 64;
            this.LLL.Text = "الحسابات المحذوفة";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // AccountsDeleted
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(940, 609);
            this.Controls.Add(this.PP);
            this.Name = "AccountsDeleted";
            this.Text = "AccountsTree";
            this.PP.ResumeLayout(false);
            this.P3.ResumeLayout(false);
            this.P3.PerformLayout();
            this.P2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Accounts)).EndInit();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
