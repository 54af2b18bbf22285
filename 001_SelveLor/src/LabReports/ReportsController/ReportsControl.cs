/*
 * Shows one report record as an editable row: the constructor fills the fields from the given
 * record, or makes a blank one, then numbers the row and picks its background from the parity of
 * P2's control count. getReports copies the fields back into that same record object, and the host
 * calls lbl_ReportID after an insert to store the new id. Once the row has a name, the number
 * label turns grey with a hand cursor. For a stored row, pressing the label attaches a context
 * menu with a delete item. The components button opens a tab keyed by id and name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.LabReports.ReportsController
{
    public class ReportsControl : UserControl
    {
        Panel P2;
        Classes.TReports report;
        Panel panel1;
        private Label lbl_Number;
        private TextBox txt_ReportString;
        private TextBox txt_ReportDesc;
        private Label lbl_id;
        private ComboBox cmb_isActive;
        private Button btn_OpenComponent;
        private System.ComponentModel.IContainer components = null;
        public ReportsControl(int lbl, Panel P2, Classes.TReports report = null)
        {
            InitializeComponent();

            this.P2 = P2;
            this.report = report;
            loadReport();
            // lbl is zero-based, so row index 0 is shown as "1".
            lbl_Number.Text = (lbl + 1).ToString();

            btn_OpenComponent.ForeColor = Color.White;
            // Background alternates with P2's control count: a count of 2 gives style 9, a count
            // of 3 gives style 0.
            if (P2.Controls.Count % 2 == 0)
                ControlsStyle.PanelBackground(panel1, 9, 4);
            else
                ControlsStyle.PanelBackground(panel1, 0, 4);
        }

        void loadReport()
        {
            // A new row keeps lbl_id's default "0", so getReports returns Id 0 and SaveData
            // inserts it.
            if (report == null)
            {
                report = new Classes.TReports();
            }
            else
            {
                lbl_id.Text = report.Id.ToString();
                txt_ReportString.Text = report.TReportString;
                txt_ReportDesc.Text = report.TReportDesc;
                // 'Y' selects index 0; any other value selects index 1.
                cmb_isActive.SelectedIndex = report.isActive == 'Y' ? 0 : 1;
            }
            ChangeCursorType();
        }
        public Classes.TReports getReports()
        {
            report.Id = int.Parse(lbl_id.Text);
            report.TReportString = txt_ReportString.Text;
            report.TReportDesc = txt_ReportDesc.Text;
            report.isActive = cmb_isActive.SelectedIndex == 0 ? 'Y' : 'N';
            return report;
        }

        /// <summary>
        /// After a confirmed, successful delete, the row is set inactive (index 1) and the button
        /// is disabled, but report.Id stays the same.
        /// </summary>
        private void delete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("هل تود الحذف فعلاً ؟", "تأكيد حذف", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (report.delete())
                {
                    btn_OpenComponent.Enabled = false;
                    cmb_isActive.SelectedIndex = 1;
                    ChangeCursorType();
                }
            }
        }
        public void ChangeCursorType()
        {
            if (txt_ReportString.Text.Trim().Equals(""))
            {
                lbl_Number.Cursor = Cursors.Default;
                lbl_Number.BackColor = Color.Transparent;
            }
            else if (!txt_ReportString.Text.Trim().Equals(""))
            {
                lbl_Number.Cursor = Cursors.Hand;
                lbl_Number.BackColor = Color.DarkGray;
            }
        }
        public void SetFocusTo()
        {
            txt_ReportString.Focus();
        }
        public void lbl_ReportID(long x)
        {
            lbl_id.Text = x.ToString();
            btn_OpenComponent.Enabled = true;
        }

        /// <summary>
        /// Rows with Id 0 are not stored yet and get no menu; each press builds a new menu.
        /// </summary>
        private void lbl_Number_Click(object sender, MouseEventArgs e)
        {
            if (report.Id != 0)
            {
                ContextMenuStrip Menu = new ContextMenuStrip();
                Menu.Font = ControlsStyle.coconFont[3];
                Menu.Items.Add("حذف");
                Menu.Items[0].Click += new EventHandler(delete_Click);
                lbl_Number.ContextMenuStrip = Menu;
            }
        }
        private void txt_ReportString_TextChanged(object sender, EventArgs e)
        {
            // Selects the first status the first time a name is typed, so a new row defaults to
            // index 0 ('Y').
            if (cmb_isActive.SelectedIndex == -1 && !string.IsNullOrWhiteSpace(txt_ReportString.Text))
                cmb_isActive.SelectedIndex = 0;
        }

        private void btn_OpenComponent_Click(object sender, EventArgs e)
        {
            // lbl_id defaults to "0", not blank, so in practice the name is the check that blocks
            // the click.
            if (string.IsNullOrWhiteSpace(lbl_id.Text) || string.IsNullOrWhiteSpace(txt_ReportString.Text))
            {
                ControlsStyle.StatusBarStyle((Panel)P2.Parent.Parent, "أدخل اسم التقرير", true, 20, 850, 60, 488, 2000);
            }
            else
                Welcome.StartForm.myHome.TabMethod("new", "TableComponents" + lbl_id.Text + "|" + txt_ReportString.Text, "مكوّنات " + txt_ReportString.Text);
        }

        private void lbl_id_TextChanged(object sender, EventArgs e)
        {
            // Any non-blank id enables the button, including "0" when loadReport changes the text
            // to it.
            if (!string.IsNullOrWhiteSpace(lbl_id.Text))
                btn_OpenComponent.Enabled = true;
            else
                btn_OpenComponent.Enabled = false;
        }

        // ******************************* تصميم نماذج التقارير *******************************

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
            panel1 = new Panel();
            cmb_isActive = new ComboBox();
            lbl_id = new Label();
            txt_ReportDesc = new TextBox();
            txt_ReportString = new TextBox();
            lbl_Number = new Label();
            btn_OpenComponent = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(lbl_id);
            panel1.Controls.Add(txt_ReportDesc);
            panel1.Controls.Add(txt_ReportString);
            panel1.Controls.Add(lbl_Number);
            panel1.Controls.Add(btn_OpenComponent);
            panel1.Controls.Add(cmb_isActive);
            panel1.Location = new Point(0, 0);
            panel1.Margin = new Padding(3, 2, 3, 2);
            panel1.Name = "panel1";
            panel1.Size = new Size(583, 32);
            panel1.TabIndex = 0;
            // 
            // cmb_isActive
            // 
            cmb_isActive.DisplayMember = "Y";
            cmb_isActive.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_isActive.FlatStyle = FlatStyle.Flat;
            cmb_isActive.FormattingEnabled = true;
            cmb_isActive.Items.AddRange(new object[] { "نعم", "لا" });
            cmb_isActive.Location = new Point(93, 8);
            cmb_isActive.Margin = new Padding(3, 2, 3, 2);
            cmb_isActive.Name = "cmb_isActive";
            cmb_isActive.Size = new Size(69, 21);
            cmb_isActive.TabIndex = 4;
            cmb_isActive.Visible = false;
            // 
            // lbl_id
            // 
            lbl_id.AutoSize = true;
            lbl_id.Location = new Point(3, 10);
            lbl_id.Name = "lbl_id";
            lbl_id.Size = new Size(13, 13);
            lbl_id.TabIndex = 3;
            lbl_id.Text = "0";
            lbl_id.Visible = false;
            lbl_id.TextChanged += lbl_id_TextChanged;
            // 
            // txt_ReportDesc
            // 
            txt_ReportDesc.BorderStyle = BorderStyle.FixedSingle;
            txt_ReportDesc.Location = new Point(93, 8);
            txt_ReportDesc.Margin = new Padding(3, 2, 3, 2);
            txt_ReportDesc.Name = "txt_ReportDesc";
            txt_ReportDesc.Size = new Size(289, 20);
            txt_ReportDesc.TabIndex = 2;
            // 
            // txt_ReportString
            // 
            txt_ReportString.BorderStyle = BorderStyle.FixedSingle;
            txt_ReportString.Location = new Point(388, 8);
            txt_ReportString.Margin = new Padding(3, 2, 3, 2);
            txt_ReportString.Name = "txt_ReportString";
            txt_ReportString.Size = new Size(151, 20);
            txt_ReportString.TabIndex = 1;
            txt_ReportString.TextChanged += txt_ReportString_TextChanged;
            // 
            // lbl_Number
            // 
            lbl_Number.Font = new Font("Tahoma", 9.75F);
            lbl_Number.Location = new Point(544, 8);
            lbl_Number.Name = "lbl_Number";
            lbl_Number.Size = new Size(29, 16);
            lbl_Number.TabIndex = 0;
            lbl_Number.Text = "11";
            lbl_Number.TextAlign = ContentAlignment.MiddleCenter;
            lbl_Number.MouseDown += lbl_Number_Click;
            // 
            // btn_OpenComponent
            // 
            btn_OpenComponent.Cursor = Cursors.Hand;
            btn_OpenComponent.Enabled = false;
            btn_OpenComponent.FlatAppearance.BorderColor = Color.FromArgb(192, 192, 255);
            btn_OpenComponent.FlatAppearance.BorderSize = 2;
            btn_OpenComponent.FlatStyle = FlatStyle.Flat;
            btn_OpenComponent.Location = new Point(6, 8);
            btn_OpenComponent.Name = "btn_OpenComponent";
            btn_OpenComponent.Size = new Size(81, 20);
            btn_OpenComponent.TabIndex = 5;
            btn_OpenComponent.Text = "المكوّنات";
            btn_OpenComponent.UseVisualStyleBackColor = true;
            btn_OpenComponent.Click += btn_OpenComponent_Click;
            // 
            // ReportsControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(panel1);
            Margin = new Padding(3, 2, 3, 2);
            Name = "ReportsControl";
            Size = new Size(583, 32);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
