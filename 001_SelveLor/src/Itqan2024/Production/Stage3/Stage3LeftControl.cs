/*
 * One editable row of the left list, showing an account, a note and an amount for a MoneyDet. The
 * constructor builds the amount format from the Decimal-Places option, fills the fields from mdet,
 * stripes the row by its index and attaches an A_Searcher to the account box. Once loaded, any
 * change to the cost, the note or the hidden account id runs SaveLeftStage3Pro, which rebuilds the
 * opened right row's list from every left row, and sets form.isWarning. GetMoneyDet writes the
 * fields back into the same mdet. A resize relays the row out through Stage3Style.InitTypes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.Production.Stage3
{
    public class Stage3LeftControl : UserControl
    {
        public Classes.MoneyDet mdet;
        public StartProduction startProduction;
        private Panel P2;
        public Panel PP;
        public Label lbl_AccId;
        public TextBox txt_Note;
        public TextBox txt_AccountString;
        public TextBox txt_Cost;
        public Label lbl_Number;
        private bool loaded = false;
        private bool showsPos = false;
        /// <summary>
        /// The default format shows one decimal. An option value of 0 or 1 keeps this default.
        /// </summary>
        private string DecimalPlaces = "0.0";
        private IContainer components = null;

        public Stage3LeftControl(int i, Panel P2, Classes.MoneyDet mdet, StartProduction startProduction)
        {
            InitializeComponent();
            var DecPl = Classes.Database.SystemOptions.GetVal("Decimal-Places");
            // For example, a value of "3" gives "0.000".
            if (int.Parse(DecPl) > 1)
            {
                DecimalPlaces = "0.";
                for (int j = 0; j < int.Parse(DecPl); j++)
                    DecimalPlaces += "0";
            }
            this.P2 = P2;
            this.startProduction = startProduction;
            this.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.mdet = mdet;
            // This runs after DecimalPlaces is set, because it formats the amount with it. It also
            // runs before loaded is true, so the TextChanged events raised while filling the
            // fields do not trigger a save.
            LoadMoneyDet();
            lbl_Number.Text = (i+1).ToString();
            // Zero-based even rows (shown as 1, 3, 5 …) get background 9 and number color 0. Odd
            // rows swap the two.
            if (i % 2 == 0)
            {
                Style.ControlsStyle.PanelBackground(PP, 9, 4);
                lbl_Number.BackColor = Style.ControlsStyle.getColor(0, 0);
            }
            else
            {
                Style.ControlsStyle.PanelBackground(PP, 0, 4);
                lbl_Number.BackColor = Style.ControlsStyle.getColor(9, 0);
            }
            new Classes.A_Searcher(PP, PP.Parent, txt_AccountString, lbl_AccId, lbl_AccId, lbl_Number, txt_AccountString, "AccountChild", 4, 4);
            loaded = true;
        }

        private async void LoadMoneyDet()
        {
            // A null mdet is replaced by a blank one, so GetMoneyDet always has an object to fill.
            if (mdet == null)
                mdet = new Classes.MoneyDet();
            else
            {
                if (!string.IsNullOrWhiteSpace(mdet.theAccountId))
                {
                    txt_AccountString.Enabled = false;
                    txt_AccountString.Text = Classes.Accounts.RetreiveAccountString(mdet.theAccountId);
                    lbl_AccId.Text = mdet.theAccountId;
                    txt_AccountString.Enabled = true;
                }
                // The side is chosen once, here. For example, MoneyPos 0 with MoneyNeg 12.5 shows
                // 12.5, and later edits go back into MoneyNeg.
                showsPos = mdet.MoneyPos > 0;
                if (showsPos)
                    txt_Cost.Text = mdet.MoneyPos.ToString(DecimalPlaces);
                else
                    txt_Cost.Text = mdet.MoneyNeg.ToString(DecimalPlaces);
                txt_Note.Text = mdet.MoneyDetString;
            }
        }

        public Classes.MoneyDet GetMoneyDet()
        {
            // The amount goes back to the side that was shown on load: MoneyPos if it was positive, else MoneyNeg.
            mdet.theAccountId = lbl_AccId.Text;
            // Prefixing "0" makes empty text parse as 0, and "5.5" becomes "05.5", which parses as
            // 5.5.
            if (showsPos)
                mdet.MoneyPos = double.Parse("0"+txt_Cost.Text);
            else
                mdet.MoneyNeg = double.Parse("0"+txt_Cost.Text);
            mdet.MoneyDetString = txt_Note.Text;

            return mdet;
        }

        /// <summary>
        /// Enter acts like Tab, moving focus to the next control, and the key itself is suppressed.
        /// </summary>
        private void txt_Quantity_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        private async void PP_Resize(object sender, EventArgs e)
        {
            try
            {
                // Layout is skipped while the panel has no size. Any error from InitTypes is
                // swallowed.
                if (PP.Width == 0 || PP.Height == 0) return;
                await Stage3Style.InitTypes(this);
            }
            catch
            {
            }
        }

        private async void txt_Cost_TextChanged(object sender, EventArgs e)
        {
            // The loaded flag keeps the events raised during construction from saving.
            if (loaded)
            {
                try
                {

                    // Saving rebuilds the whole left list from every row, not just this one.
                    await Stage3Fun.SaveLeftStage3Pro(startProduction);
                    startProduction.form.isWarning = true;
                }
                catch
                {
                }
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

       
        /// <summary>
        /// Note, cost and the hidden lbl_AccId all route TextChanged to txt_Cost_TextChanged, so a
        /// change in the account id label also saves.
        /// </summary>
        private void InitializeComponent()
        {
            PP = new System.Windows.Forms.Panel();
            this.txt_Cost = new System.Windows.Forms.TextBox();
            this.txt_Note = new System.Windows.Forms.TextBox();
            this.txt_AccountString = new System.Windows.Forms.TextBox();
            this.lbl_Number = new System.Windows.Forms.Label();
            this.lbl_AccId = new System.Windows.Forms.Label();
            PP.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            PP.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            PP.Controls.Add(this.txt_Cost);
            PP.Controls.Add(this.txt_Note);
            PP.Controls.Add(this.txt_AccountString);
            PP.Controls.Add(this.lbl_Number);
            PP.Controls.Add(this.lbl_AccId);
            PP.Location = new System.Drawing.Point(0, 0);
            PP.Name = "PP";
            PP.Size = new System.Drawing.Size(600, 35);
            PP.TabIndex = 1;
            PP.Resize += new System.EventHandler(this.PP_Resize);
            // 
            // txt_Cost
            // 
            this.txt_Cost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Cost.Location = new System.Drawing.Point(12, 5);
            this.txt_Cost.Name = "txt_Cost";
            this.txt_Cost.Size = new System.Drawing.Size(95, 22);
            this.txt_Cost.TabIndex = 5;
            this.txt_Cost.Tag = "1";
            this.txt_Cost.Text = "0.0";
            this.txt_Cost.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Cost.TextChanged += new System.EventHandler(this.txt_Cost_TextChanged);
            // 
            // txt_Note
            // 
            this.txt_Note.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Note.Location = new System.Drawing.Point(113, 5);
            this.txt_Note.Name = "txt_Note";
            this.txt_Note.Size = new System.Drawing.Size(246, 22);
            this.txt_Note.TabIndex = 3;
            this.txt_Note.Tag = "";
            this.txt_Note.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Note.TextChanged += new System.EventHandler(this.txt_Cost_TextChanged);
            this.txt_Note.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Quantity_KeyDown);
            // 
            // txt_AccountString
            // 
            this.txt_AccountString.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txt_AccountString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccountString.Location = new System.Drawing.Point(365, 5);
            this.txt_AccountString.Name = "txt_AccountString";
            this.txt_AccountString.Size = new System.Drawing.Size(197, 22);
            this.txt_AccountString.TabIndex = 2;
            this.txt_AccountString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Quantity_KeyDown);
            // 
            // lbl_Number
            // 
            this.lbl_Number.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbl_Number.Location = new System.Drawing.Point(568, 0);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new System.Drawing.Size(32, 35);
            this.lbl_Number.TabIndex = 1;
            this.lbl_Number.Text = "11";
            this.lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.AutoSize = true;
            this.lbl_AccId.Location = new System.Drawing.Point(382, 9);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new System.Drawing.Size(0, 16);
            this.lbl_AccId.TabIndex = 9;
            this.lbl_AccId.Visible = false;
            this.lbl_AccId.TextChanged += new System.EventHandler(this.txt_Cost_TextChanged);
            // 
            // Stage3LeftControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(PP);
            this.Name = "Stage3LeftControl";
            this.Size = new System.Drawing.Size(600, 35);
            PP.ResumeLayout(false);
            PP.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
