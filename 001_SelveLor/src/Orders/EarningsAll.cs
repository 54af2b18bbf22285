/*
 * Shows sell invoices with their earnings between two dates, filtered by customer, supplier,
 * project or manual number, and totals the earnings column. Date pickers, the two id labels, the
 * price combo and Enter in the manual-number box all call FilterValues_Changed, which queries
 * Invoices.allSellInvoicesBetween and rebinds the grid. The LoadData flag keeps those events from
 * querying while the constructor sets up the controls. The constructor then clears the flag and
 * runs one load itself. The grid layout is saved under the key "EarningsAll" when the back button
 * closes the tab, and is reapplied after each load.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using SelveLor.Properties;
using static SelveLor.Global.Functions;
using SelveLor.Orders;

namespace SelveLor.Orders
{
    public class EarningsAll : Form
    {
        public Panel PP;
        private Panel PInfo;
        private TextBox total;
        private Label label4;
        private Label Title;
        private Panel P1;
        private TextBox txt_AccountString;
        private Label LAccountName;
        private Label LDate2;
        private Label LDate1;
        private DateTimePicker startDate;
        private DateTimePicker endDate;
        private Panel P2;
        private DataGridView dgv;
        private Button button1;
        /// <summary>
        /// Holds the chosen account id as text, or empty when none is chosen; its TextChanged
        /// reruns the query, so any write that changes it reloads the grid.
        /// </summary>
        private Label lbl_AccountId;
        private CustomButton btn_Back;
        /// <summary>
        /// Holds the chosen project id as text; an empty label is sent to the query as project 0.
        /// </summary>
        private Label lbl_ProjectId;
        private TextBox txt_ProjectString;
        private Label LProjectName;
        private Label label1;
        private ComboBox cbox_AccountType;
        private TextBox txt_Manual;
        private Label L_ManualId;
        /// <summary>
        /// Shown only when Database.GlobalVars.STN is set; its SelectedIndex goes to the query, and
        /// it stays -1 while the combo has no selection.
        /// </summary>
        private ComboBox cmb_price;
        private System.ComponentModel.IContainer components = null;

        //---------------------------------------------
        private bool LoadData = true;

        //---------------------------------------------
        public EarningsAll(int cbSelectedIndex = 0)
        {
            InitializeComponent();

            // Fills the filter-type combo before anything reads its SelectedValue; setting
            // cmb_price here raises FilterValues_Changed, which returns at once because LoadData
            // is still true.
            Populate3FilterType();

            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.PanelBackground(P2, 1, 4);

            ControlsStyle.PanelBackground(PInfo, 1, 4);
            ControlsStyle.HeaderLabelStyle(Title, P1);

            ControlsStyle.FormatDgv(dgv, false, false, false, false, 1, false, RightToLeft.Yes);
            dgv.BorderStyle = BorderStyle.None;

            // Moving startDate raises ValueChanged, but no query runs yet because LoadData is
            // still true.
            PrepareFilter(startDate, endDate);

            // Without the Date-Search privilege the user is held to the default range of the last
            // month.
            if (GlobalVars.PrivilegesTable["Date-Search"].Equals("F"))
                startDate.Enabled = endDate.Enabled = false;

            new Classes.A_Searcher(P1, PP, txt_AccountString, lbl_AccountId, lbl_AccountId, txt_AccountString, "Account", 4);
            new Classes.A_Searcher(P1, PP, txt_ProjectString, lbl_ProjectId, lbl_ProjectId, txt_ProjectString, "Project", 4);

            lbl_AccountId.Left = txt_AccountString.Left;
            lbl_ProjectId.Left = txt_ProjectString.Left;
            // The flag is cleared just before the one explicit load; from here on every wired
            // event queries directly.
            LoadData = false;
            FilterValues_Changed(null, null);
        }

        /// <summary>The dates of the filter: from a month ago to today, in the program's date language.</summary>
        private void PrepareFilter(DateTimePicker start, DateTimePicker end)
        {
            ControlsStyle.DateTimePicker_LangProblem(start);
            ControlsStyle.DateTimePicker_LangProblem(end);
            // Only the start moves; AddMonths clamps to the shorter month, so the 31st goes back
            // to the 30th of a 30-day month.
            start.Value = DateTime.Today.AddMonths(-1);
        }

        //----------------------------
        private void Populate3FilterType()
        {
            Dictionary<string, string> dis = new Dictionary<string, string>();
            dis.Add("اسم الزبون", "Account");
            // Customer, project and manual number are always offered; the supplier entry appears
            // only when STN is false, otherwise the price combo is shown and set to its first item
            // instead.
            if (!Classes.Database.GlobalVars.STN)
                dis.Add("اسم المورد", "Supplier");
            else
            {
                cmb_price.Visible = true;
                cmb_price.SelectedIndex = 0;
            }
            dis.Add("اسم المشروع", "Project");
            dis.Add("الرقم اليدوي", "ManualId");
            // Key is the Arabic text shown to the user; Value is the code tested by the handlers
            // and passed to the query.
            cbox_AccountType.DataSource = new BindingSource(dis, null);
            cbox_AccountType.DisplayMember = "Key";
            cbox_AccountType.ValueMember = "Value";
        }

        //--------------------------
        private void FilterValues_Changed(object sender, EventArgs e)
        {
            if (LoadData) return;
            // A non-numeric label text would throw a FormatException here, before the query runs.
            long projectId = lbl_ProjectId.Text == "" ? 0 : long.Parse(lbl_ProjectId.Text);
            DataTable dt = Invoices.allSellInvoicesBetween(startDate.Value,
                                                 endDate.Value,
                                                 cbox_AccountType.SelectedValue.ToString(),
                                                 lbl_AccountId.Text, projectId, txt_Manual.Text,cmb_price.SelectedIndex);
            double total = 0;
            foreach (DataRow row in dt.Rows)
            {
                // A leading doubled minus is collapsed, so "--12.5" becomes "-12.5" and parses as
                // negative; Replace acts on every "--" in the value.
                if (row[8].ToString().StartsWith("--"))
                    row[8] = row[8].ToString().Replace("--", "-");
                // Column 2 holds a key into langTable and is replaced by its display text (the key itself
                // when that table has no word for it).
                row[2] = SelveLor.Global.Functions.getLangStr(row[2].ToString());
                // double.Parse uses the current culture; an empty or non-numeric cell throws, and
                // the grid is then not rebound.
                total += double.Parse(row[8].ToString());
            }
            // For example, rows of 10, -2.5 and 4.25 give 11.75, shown as "11.75".
            this.total.Text = total.ToString("0.00");
            dgv.DataSource = dt;
            // Column 0 holds the invoice id read on double-click, so it is hidden rather than
            // removed.
            dgv.Columns[0].Visible = false;
            // Column 3 is reset to visible on each load and hidden again only while an account id
            // is set.
            dgv.Columns[3].Visible = true;
            if (lbl_AccountId.Text != "")
                dgv.Columns[3].Visible = false;
            if (lbl_ProjectId.Text != "")
                dgv.Columns[4].Visible = false;

            // Applied after visibility is set, so the stored layout for "EarningsAll" is the last
            // word on the columns.
            ControlsStyle.DgvFormatStyle(dgv, "EarningsAll");
        }
        //------------------------------------------
        private void btn_Back_Click(object sender, EventArgs e)
        {
            // The layout is saved before the tab closes, so the next opening can reapply it.
            ControlsStyle.StoreDgvStyle(dgv, "EarningsAll", false);
            StartForm.myHome.TabClose();
        }
        //-----------------------------------
        private void gridviewInvoices_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Nothing opens when there is no selection or the hidden id cell is null or blank.
            if (dgv.SelectedCells == null || dgv.SelectedCells.Count == 0
            || dgv.SelectedCells[0].OwningRow.Cells[0].Value == null
            || string.IsNullOrWhiteSpace(dgv.SelectedCells[0].OwningRow.Cells[0].Value.ToString()))
                return;
            // The id is handed over through the shared GlobalVars.idParameter, so it is set before
            // the edit tab is opened.
            GlobalVars.idParameter = dgv.SelectedCells[0].OwningRow.Cells[0].Value.ToString();
            StartForm.myHome.TabMethod("new", "InvoicesEdit", Functions.getLangStr("InvoiceEdit", ""));
        }

        //------------------------------------------
        private void cbox_AccountType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each branch shows one group of filter inputs and clears it; clearing a non-empty
            // lbl_AccountId raises TextChanged and reloads the grid, while the ManualId branch
            // reloads nothing until Enter is pressed.
            if (cbox_AccountType.SelectedValue.ToString() == "Account")
            {
                visibleAccountFilter(true, false, false);
                LAccountName.Text = "اسم الزبون";
                txt_AccountString.Text = "";
                lbl_AccountId.Text = "";
            }
            else if (cbox_AccountType.SelectedValue.ToString() == "Supplier")
            {
                visibleAccountFilter(true, false, false);
                LAccountName.Text = "اسم المورد";
                txt_AccountString.Text = "";
                lbl_AccountId.Text = "";
            }
            else if (cbox_AccountType.SelectedValue.ToString() == "Project")
            {
                visibleAccountFilter(false, true, false);
                LAccountName.Text = "اسم المورد";
                txt_AccountString.Text = "";
                lbl_AccountId.Text = "";
            }
            else if (cbox_AccountType.SelectedValue.ToString() == "ManualId")
            {
                visibleAccountFilter(false,false, true);
                L_ManualId.Text = "الرقم اليدوي";
                txt_Manual.Text = "";
            }
        }
        /// <summary>
        /// The flags switch the account, project and manual-number groups; every caller here passes
        /// exactly one true.
        /// </summary>
        private void visibleAccountFilter(bool visible,bool visible1,bool visible2)
        {
            txt_AccountString.Visible = visible;
            lbl_AccountId.Visible = visible;
            LAccountName.Visible = visible;

            txt_ProjectString.Visible = visible1;
            lbl_ProjectId.Visible = visible1;
            LProjectName.Visible = visible1;

            txt_Manual.Visible = visible2;
            L_ManualId.Visible = visible2;
        }

        //-------------------
        private void dgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex -1 is the header row, so only header clicks reach the shared layout
            // handler.
            if (e.RowIndex == -1)
                ControlsStyle.DgvCellMouseDownClicked(e, dgv, "EarningsAll");
        }
        //-------------------
        private void txt_Manual_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressing the key keeps Enter out of the text box before the query reruns with
                // the current filters.
                e.Handled = e.SuppressKeyPress = true;
                FilterValues_Changed(sender, e);
            }
        }

        //-------------------
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when there is one, then the form and its controls
            // through the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //-------------------
        private void InitializeComponent()
        {
            PP = new Panel();
            btn_Back = new CustomButton();
            PInfo = new Panel();
            total = new TextBox();
            label4 = new Label();
            Title = new Label();
            P1 = new Panel();
            txt_Manual = new TextBox();
            L_ManualId = new Label();
            label1 = new Label();
            cbox_AccountType = new ComboBox();
            lbl_AccountId = new Label();
            txt_AccountString = new TextBox();
            LDate2 = new Label();
            LDate1 = new Label();
            startDate = new DateTimePicker();
            endDate = new DateTimePicker();
            lbl_ProjectId = new Label();
            txt_ProjectString = new TextBox();
            LAccountName = new Label();
            LProjectName = new Label();
            P2 = new Panel();
            dgv = new DataGridView();
            button1 = new Button();
            cmb_price = new ComboBox();
            PP.SuspendLayout();
            PInfo.SuspendLayout();
            P1.SuspendLayout();
            P2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            SuspendLayout();
            // PP
            PP.BackColor = Color.White;
            PP.Controls.Add(btn_Back);
            PP.Controls.Add(PInfo);
            PP.Controls.Add(Title);
            PP.Controls.Add(P1);
            PP.Controls.Add(P2);
            PP.Controls.Add(button1);
            PP.Location = new Point(-1, 0);
            PP.Margin = new Padding(0);
            PP.Name = "PP";
            PP.Size = new Size(890, 567);
            PP.TabIndex = 6;
            // btn_Back
            btn_Back.BackColor = Color.FromArgb(0, 0, 0);
            btn_Back.color = 1;
            btn_Back.Enable = true;
            btn_Back.Icon = Properties.Resources.FunBack;
            btn_Back.labelText = "رجوع";
            btn_Back.Location = new Point(810, 488);
            btn_Back.Name = "btn_Back";
            btn_Back.Size = new Size(60, 60);
            btn_Back.TabIndex = 1;
            btn_Back.Click += new EventHandler(btn_Back_Click);
            // PInfo
            PInfo.Controls.Add(total);
            PInfo.Controls.Add(label4);
            PInfo.Location = new Point(19, 488);
            PInfo.Name = "PInfo";
            PInfo.Size = new Size(206, 64);
            PInfo.TabIndex = 9;
            // total
            total.BackColor = Color.White;
            total.BorderStyle = BorderStyle.FixedSingle;
            total.Enabled = false;
            total.Location = new Point(42, 28);
            total.Name = "total";
            total.Size = new Size(112, 20);
            total.TabIndex = 45;
            total.Tag = "0";
            total.TextAlign = HorizontalAlignment.Center;
            // label4
            label4.Location = new Point(48, 6);
            label4.Name = "label4";
            label4.Size = new Size(106, 20);
            label4.TabIndex = 46;
            label4.Text = "مجموع الأرباح";
            label4.TextAlign = ContentAlignment.MiddleCenter;
            // Title
            Title.AutoSize = true;
            Title.Location = new Point(406, 14);
            Title.Name = "Title";
            Title.Size = new Size(63, 13);
            Title.TabIndex = 8;
            Title.Text = "عرض الأرباح";
            // P1
            P1.Controls.Add(cmb_price);
            P1.Controls.Add(txt_Manual);
            P1.Controls.Add(L_ManualId);
            P1.Controls.Add(label1);
            P1.Controls.Add(cbox_AccountType);
            P1.Controls.Add(lbl_AccountId);
            P1.Controls.Add(txt_AccountString);
            P1.Controls.Add(LDate2);
            P1.Controls.Add(LDate1);
            P1.Controls.Add(startDate);
            P1.Controls.Add(endDate);
            P1.Controls.Add(lbl_ProjectId);
            P1.Controls.Add(txt_ProjectString);
            P1.Controls.Add(LAccountName);
            P1.Controls.Add(LProjectName);
            P1.Location = new Point(19, 20);
            P1.Name = "P1";
            P1.Size = new Size(854, 100);
            P1.TabIndex = 7;
            // txt_Manual
            txt_Manual.Location = new Point(413, 39);
            txt_Manual.Name = "txt_Manual";
            txt_Manual.Size = new Size(230, 20);
            txt_Manual.TabIndex = 27;
            txt_Manual.Visible = false;
            txt_Manual.KeyDown += new KeyEventHandler(txt_Manual_KeyDown);
            // L_ManualId
            L_ManualId.Location = new Point(521, 17);
            L_ManualId.Name = "L_ManualId";
            L_ManualId.RightToLeft = RightToLeft.Yes;
            L_ManualId.Size = new Size(119, 20);
            L_ManualId.TabIndex = 26;
            L_ManualId.Text = "الرقم اليدوي";
            L_ManualId.TextAlign = ContentAlignment.BottomLeft;
            L_ManualId.Visible = false;
            // label1
            label1.Location = new Point(755, 20);
            label1.Name = "label1";
            label1.RightToLeft = RightToLeft.Yes;
            label1.Size = new Size(88, 17);
            label1.TabIndex = 18;
            label1.Text = "فلترة بــــ";
            // cbox_AccountType
            cbox_AccountType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbox_AccountType.FlatStyle = FlatStyle.Flat;
            cbox_AccountType.FormattingEnabled = true;
            cbox_AccountType.Location = new Point(668, 39);
            cbox_AccountType.Name = "cbox_AccountType";
            cbox_AccountType.RightToLeft = RightToLeft.Yes;
            cbox_AccountType.Size = new Size(172, 21);
            cbox_AccountType.TabIndex = 17;
            cbox_AccountType.SelectedIndexChanged += new EventHandler(cbox_AccountType_SelectedIndexChanged);
            // lbl_AccountId
            lbl_AccountId.Location = new Point(413, 19);
            lbl_AccountId.Name = "lbl_AccountId";
            lbl_AccountId.Size = new Size(116, 18);
            lbl_AccountId.TabIndex = 13;
            lbl_AccountId.TextAlign = ContentAlignment.MiddleRight;
            lbl_AccountId.TextChanged += new EventHandler(FilterValues_Changed);
            // txt_AccountString
            txt_AccountString.Location = new Point(413, 39);
            txt_AccountString.Name = "txt_AccountString";
            txt_AccountString.Size = new Size(230, 20);
            txt_AccountString.TabIndex = 12;
            txt_AccountString.Tag = "";
            // LDate2
            LDate2.Location = new Point(26, 16);
            LDate2.Name = "LDate2";
            LDate2.RightToLeft = RightToLeft.Yes;
            LDate2.Size = new Size(157, 21);
            LDate2.TabIndex = 10;
            LDate2.Text = "تاريخ النهاية";
            LDate2.TextAlign = ContentAlignment.BottomLeft;
            // LDate1
            LDate1.Location = new Point(263, 16);
            LDate1.Name = "LDate1";
            LDate1.RightToLeft = RightToLeft.Yes;
            LDate1.Size = new Size(122, 23);
            LDate1.TabIndex = 9;
            LDate1.Text = "تاريخ البداية";
            LDate1.TextAlign = ContentAlignment.BottomLeft;
            // startDate
            startDate.CustomFormat = "yyyy-MM-dd";
            startDate.Format = DateTimePickerFormat.Custom;
            startDate.Location = new Point(212, 39);
            startDate.Name = "startDate";
            startDate.Size = new Size(174, 20);
            startDate.TabIndex = 1;
            startDate.ValueChanged += new EventHandler(FilterValues_Changed);
            // endDate
            endDate.CustomFormat = "yyyy-MM-dd";
            endDate.Format = DateTimePickerFormat.Custom;
            endDate.Location = new Point(26, 39);
            endDate.Name = "endDate";
            endDate.Size = new Size(157, 20);
            endDate.TabIndex = 5;
            endDate.ValueChanged += new EventHandler(FilterValues_Changed);
            // lbl_ProjectId
            lbl_ProjectId.Location = new Point(413, 19);
            lbl_ProjectId.Name = "lbl_ProjectId";
            lbl_ProjectId.Size = new Size(116, 18);
            lbl_ProjectId.TabIndex = 16;
            lbl_ProjectId.TextAlign = ContentAlignment.MiddleRight;
            lbl_ProjectId.TextChanged += new EventHandler(FilterValues_Changed);
            // txt_ProjectString
            txt_ProjectString.Location = new Point(413, 39);
            txt_ProjectString.Name = "txt_ProjectString";
            txt_ProjectString.Size = new Size(230, 20);
            txt_ProjectString.TabIndex = 15;
            txt_ProjectString.Tag = "";
            // LAccountName
            LAccountName.Location = new Point(505, 16);
            LAccountName.Name = "LAccountName";
            LAccountName.RightToLeft = RightToLeft.Yes;
            LAccountName.Size = new Size(137, 20);
            LAccountName.TabIndex = 11;
            LAccountName.Text = "اسم الحساب";
            LAccountName.TextAlign = ContentAlignment.BottomLeft;
            // LProjectName
            LProjectName.Location = new Point(505, 16);
            LProjectName.Name = "LProjectName";
            LProjectName.RightToLeft = RightToLeft.Yes;
            LProjectName.Size = new Size(137, 20);
            LProjectName.TabIndex = 14;
            LProjectName.Text = "اسم المشروع";
            LProjectName.TextAlign = ContentAlignment.BottomLeft;
            // P2
            P2.Controls.Add(dgv);
            P2.Location = new Point(19, 140);
            P2.Name = "P2";
            P2.Size = new Size(854, 332);
            P2.TabIndex = 6;
            // dgv
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.BackgroundColor = SystemColors.ButtonHighlight;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new Point(20, 20);
            dgv.MultiSelect = false;
            dgv.Name = "dgv";
            dgv.ReadOnly = true;
            dgv.RowTemplate.DividerHeight = 1;
            dgv.RowTemplate.Height = 26;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.Size = new Size(812, 296);
            dgv.TabIndex = 0;
            dgv.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(gridviewInvoices_CellMouseDoubleClick);
            dgv.CellMouseDown += new DataGridViewCellMouseEventHandler(dgv_CellMouseDown);
            // button1
            button1.Location = new Point(359, 61);
            button1.Name = "button1";
            button1.Size = new Size(75, 26);
            button1.TabIndex = 3;
            button1.Text = "button1";
            button1.UseVisualStyleBackColor = true;
            // cmb_price
            cmb_price.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_price.FlatStyle = FlatStyle.Flat;
            cmb_price.FormattingEnabled = true;
            cmb_price.Items.AddRange(new object[] { "سعر (المعدل)", "آخر سعر" });
            cmb_price.Location = new Point(668, 69);
            cmb_price.Name = "cmb_price";
            cmb_price.Size = new Size(172, 21);
            cmb_price.TabIndex = 28;
            cmb_price.Visible = false;
            cmb_price.SelectedIndexChanged += new EventHandler(FilterValues_Changed);
            // EarningsAll
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1102, 741);
            Controls.Add(PP);
            Name = "EarningsAll";
            Text = "EarningsAll";
            PP.ResumeLayout(false);
            PP.PerformLayout();
            PInfo.ResumeLayout(false);
            PInfo.PerformLayout();
            P1.ResumeLayout(false);
            P1.PerformLayout();
            P2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);
        }
    }
}
