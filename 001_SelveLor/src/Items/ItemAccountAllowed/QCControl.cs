/*
 * Provides one numbered row of the form's account list, editing a single ItemAccountsAllowed
 * record. The constructor binds the record, shows index i as i + 1 with alternating colours, and
 * attaches an account searcher. GetItemAccountsAllowed later copies the row's account id back into
 * that same record for saving.
 */
using SelveLor.Classes;
using SelveLor.Properties;
using SelveLor.Style;
using System.Windows.Forms;

namespace SelveLor.Items.ItemAccountAllowed
{
    public class QCControl : UserControl
    {
        /// <summary>
        /// Never null after construction, because a null record passed in is replaced by a blank
        /// one.
        /// </summary>
        ItemAccountsAllowed itemallowed;
        private Label lbl_ItemId;
        private TextBox txt_ItemString;
        private Label lbl_Number;
        public Panel panel1;

        private System.ComponentModel.IContainer components = null;

        public QCControl(int i, Panel P2, ItemAccountsAllowed itemallowed)
        {
            InitializeComponent();
            this.itemallowed = itemallowed;
            LoadItemAccountsAllowed();
            lbl_Number.Text = (i + 1).ToString();

            // Even and odd rows swap the panel and number colours, so i = 0 uses style 9 on the
            // panel and i = 1 uses style 0.
            if (i % 2 == 0)
            {
                ControlsStyle.PanelBackground(panel1, 9, 4);
                lbl_Number.BackColor = ControlsStyle.getColor(0, 0);
            }
            else
            {
                ControlsStyle.PanelBackground(panel1, 0, 4);
                lbl_Number.BackColor = ControlsStyle.getColor(9, 0);
            }

            new A_Searcher(panel1, P2, txt_ItemString, lbl_ItemId, lbl_ItemId, txt_ItemString, "AccountChild", 4, 4, 0);
        }

        private void LoadItemAccountsAllowed()
        {
            if (itemallowed == null)
                itemallowed = new ItemAccountsAllowed();
            else
            {
                txt_ItemString.Enabled = false;
                lbl_ItemId.Enabled = false;

                // The account's display text is looked up from its id, and the id goes into
                // lbl_ItemId, which is the value GetItemAccountsAllowed reads back.
                txt_ItemString.Text = Classes.Accounts.RetreiveAccountString(itemallowed.theaccountid);
                lbl_ItemId.Text = itemallowed.theaccountid;

                txt_ItemString.Enabled = true;
                lbl_ItemId.Enabled = true;
            }
        }

        public ItemAccountsAllowed GetItemAccountsAllowed()
        {
            itemallowed.theaccountid = lbl_ItemId.Text;
            return itemallowed;
        }

        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter acts as Tab, moving focus to the next control; suppressing the key press
                // keeps the Enter from also reaching the TextBox.
                SendKeys.Send("{TAB}");
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        public void SetFocus()
        {
            txt_ItemString.Focus();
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
            panel1 = new Panel();
            lbl_ItemId = new Label();
            txt_ItemString = new TextBox();
            lbl_Number = new Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.White;
            panel1.Controls.Add(lbl_ItemId);
            panel1.Controls.Add(txt_ItemString);
            panel1.Controls.Add(lbl_Number);
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(581, 31);
            panel1.TabIndex = 2;
            // 
            // lbl_ItemId
            // 
            lbl_ItemId.BorderStyle = BorderStyle.FixedSingle;
            lbl_ItemId.Location = new System.Drawing.Point(18, 6);
            lbl_ItemId.Margin = new Padding(2, 0, 2, 0);
            lbl_ItemId.Name = "lbl_ItemId";
            lbl_ItemId.Size = new System.Drawing.Size(145, 18);
            lbl_ItemId.TabIndex = 9;
            lbl_ItemId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_ItemString
            // 
            txt_ItemString.Location = new System.Drawing.Point(166, 6);
            txt_ItemString.Margin = new Padding(1, 2, 1, 2);
            txt_ItemString.Name = "txt_ItemString";
            txt_ItemString.RightToLeft = RightToLeft.Yes;
            txt_ItemString.Size = new System.Drawing.Size(383, 20);
            txt_ItemString.TabIndex = 1;
            txt_ItemString.Tag = "";
            txt_ItemString.KeyDown += txt_ItemString_KeyDown;
            // 
            // lbl_Number
            // 
            lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
            lbl_Number.Location = new System.Drawing.Point(552, 0);
            lbl_Number.Margin = new Padding(1, 0, 1, 0);
            lbl_Number.Name = "lbl_Number";
            lbl_Number.Size = new System.Drawing.Size(26, 31);
            lbl_Number.TabIndex = 5;
            lbl_Number.Text = "11";
            lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // QCControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Margin = new Padding(0);
            Name = "QCControl";
            Size = new System.Drawing.Size(581, 31);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
