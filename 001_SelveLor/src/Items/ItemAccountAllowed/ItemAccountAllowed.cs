/*
 * Edits which accounts are allowed for an item through a profile, using two modes that share the
 * panel PP. In list mode, P_Dgv shows the pairs that ItemAccountsAllowed.AllItemsPairsDT returns
 * for the id in lbl_ItemId, and the grid is refreshed whenever that label changes. Double-clicking
 * a row, or pressing New, hides the grid and fills VScroll with one QCControl per
 * ItemAccountsAllowed record loaded for a profile id. Save deletes the profile's records, then
 * writes back each row that has an account id, stamping the profile id into theItemId. Back
 * returns to the grid, or closes the tab when the grid is already showing.
 */
using SelveLor.Classes;
using SelveLor.Style;
using SelveLor.Welcome;
using MySql.Data.MySqlClient;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SelveLor.Items.ItemAccountAllowed
{
    public class ItemAccountAllowed : Form, IMessageFilter
    {
        private VerticalScroller VScroll;
        public Panel PP;
        private CustomButton btn_Back;
        private Panel P2;
        private Panel P1;
        private Label LLL;
        private Label LineLabel;
        private PictureBox Scroll_D;
        private PictureBox Scroll_U;
        private Panel PALL;
        private CustomButton btn_Save;
        private Button button1;
        private Label label5;
        private TextBox txt_ItemString_al;
        private Label label7;
        private Label label6;
        private Panel P_Dgv;
        private DataGridView dgv;
        private TextBox txt_ItemString;
        private Label label1;
        private CustomButton btn_New;
        private Label lbl_ItemId_al;
        private Label lbl_ItemId;
        private Label lbl_ItemId_bl;
        private TextBox txt_ItemString_bl;
        private Label label3;
               
        /// <summary>
        /// Stays true until PP's first paint, so the initial grid load and focus happen only once,
        /// from the Paint handler.
        /// </summary>
        private bool FTime = true;
        /// <summary>
        /// Profile searcher, replaced whenever lbl_ItemId_al gets a new non-blank id; the previous
        /// instance is disposed before a new one is built.
        /// </summary>
        A_Searcher bl_searcher = null;
        private System.ComponentModel.IContainer components = null;

        public ItemAccountAllowed()
        {
            InitializeComponent();
            VScroll = new VerticalScroller(PALL, Scroll_U,
                                            Scroll_D, "ItemAccAllowed", 6, this, true, null);

            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P_Dgv, 1, 4);
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.PanelBackground(P2, 1, 4);
            ControlsStyle.PanelBackground(PALL, 1, 4);
            ControlsStyle.FormatDgv(dgv, false, false, false, false, 1, false, RightToLeft.Yes);

            // These are relative paths, so the images load from the process's current directory,
            // and a missing file makes Image.FromFile throw from the constructor.
            Scroll_U.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_u.png");
            Scroll_D.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_d.png");
            ControlsStyle.HeaderLabelStyle(LLL, P1);

            P_Dgv.BringToFront();
            LLL.BringToFront();

            // Both searchers use the "ItemBarCodeal" key: the first is bound to the grid's filter
            // pair (txt_ItemString, lbl_ItemId), the second to the edit panel's item pair.
            new A_Searcher(P1, PP, txt_ItemString, lbl_ItemId, lbl_ItemId, txt_ItemString, "ItemBarCodeal", 4, 4, 0);
            new A_Searcher(P1, PP, txt_ItemString_al, lbl_ItemId_al, lbl_ItemId_al, txt_ItemString_al, "ItemBarCodeal", 4, 4, 0);


        }

        private void Btn_Back_Click(object sender, EventArgs e)
        {
            // A hidden grid means edit mode is showing, so Back switches to list mode and reloads
            // the grid instead of closing the tab.
            if (P_Dgv.Visible == false)
            {
                btn_New.Visible = true;
                btn_Save.Visible = false;
                P_Dgv.Visible = true;
                FillDataDgv();
                btn_New.BringToFront();
                txt_ItemString.Focus();
            }
            else
                StartForm.myHome.TabClose();

        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (FTime)
            {
                txt_ItemString.Focus();
                FillDataDgv();
                FTime = false;
            }
        }

        /// <summary>
        /// Reloads the pair list filtered by lbl_ItemId; the code expects at least four columns,
        /// gives the first three the relative fill weights 1:2:2 and hides the fourth.
        /// </summary>
        private void FillDataDgv()
        {   
            dgv.DataSource = ItemAccountsAllowed.AllItemsPairsDT(lbl_ItemId.Text);
            dgv.Columns[0].FillWeight = 1;
            dgv.Columns[1].FillWeight = 2;
            dgv.Columns[2].FillWeight = 2;
            dgv.Columns[3].FillWeight = 1;
            dgv.Columns[3].Visible = false;
           
        }

        private void FillData(string Id)
        {

            VScroll.Clear();
            VScroll.LoadData<ItemAccountsAllowed>(ItemAccountsAllowed.AllitemaccountsAllowed(Id), null);
        }

        [DllImport("user32.dll")]
        private static extern IntPtr WindowFromPoint(Point pt);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
        public bool PreFilterMessage(ref Message m)
        {
            // 0x20A is WM_MOUSEWHEEL, whose LParam carries the cursor's screen position; that
            // position, not the focus, picks the receiving window.
            if (m.Msg == 0x20a)
            {
                // WM_MOUSEWHEEL, find the control at screen position m.LParam
                Point pos = new Point(unchecked((short)(m.LParam.ToInt64() & 0xffff)), unchecked((short)((m.LParam.ToInt64() >> 16) & 0xffff)));
                // Each 16-bit half is cast to short so negative coordinates keep their sign; for
                // example, LParam 0x00C8FFF6 gives x = -10 and y = 200.
                IntPtr hWnd = WindowFromPoint(pos);
                // Only a different window that is a WinForms control gets the copy; returning true
                // then keeps the original message from being dispatched, while false lets normal
                // dispatch continue.
                if (hWnd != IntPtr.Zero && hWnd != m.HWnd && Control.FromHandle(hWnd) != null)
                {
                    SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txt_ItemString_al.Text))
            {
                txt_ItemString_al.Focus();
                ControlsStyle.StatusBarStyle(PP, "أدخل اسم الصنف", true, 20, 850, 60, 488);
            }
            else if (string.IsNullOrWhiteSpace(lbl_ItemId_bl.Text))
            {
                txt_ItemString_bl.Focus();
                ControlsStyle.StatusBarStyle(PP, "أدخل البروفيل", true, 20, 850, 60, 488);
            }
            else
                    try
                    {
                        // The profile's stored records are deleted before the rows are written
                        // back, so the stored set is rebuilt from the rows on screen.
                        ItemAccountsAllowed.delete(lbl_ItemId_bl.Text);

                        QCControl control = null;
                        // Every row below VScroll.rscindex is cast to QCControl; a row with a
                        // blank account id is skipped, and each kept record is tied to the profile
                        // id in lbl_ItemId_bl before Replace.
                        for (int X = 0; X < VScroll.rscindex; X++)
                        {
                            control = (QCControl)VScroll.MyControl[X];
                            ItemAccountsAllowed itemallowed = control.GetItemAccountsAllowed();

                            if (string.IsNullOrWhiteSpace(itemallowed.theaccountid))
                                continue;

                            itemallowed.theItemId = lbl_ItemId_bl.Text;
                            itemallowed.Replace();
                        }
                    ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, 20, 850, 60, 488);

                    }
                    catch (Exception ex)
                    {
                        // An exception from the delete or from any row's Replace ends the loop and
                        // puts its message in the status bar.
                        ControlsStyle.StatusBarStyle(PP, ex.Message, true, 20, 850, 60, 488);
                    }
                    finally
                    {

                    }
               
        }

        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
                return;

            // The item id comes from the row's itemparent cell, and the item's display text is
            // looked up again from that id rather than read from the grid.
            string itemid = dgv.Rows[e.RowIndex].Cells["itemparent"].Value.ToString();
            string itemstring = Classes.Items.retreiveItemString(itemid, null);

            txt_ItemString_al.Enabled = false;
            txt_ItemString_al.Text = itemstring;
            // The item id must be set before the profile id, because its TextChanged handler
            // clears lbl_ItemId_bl and rebuilds the profile searcher, which would wipe a profile
            // set earlier.
            lbl_ItemId_al.Text = itemid;
            txt_ItemString_al.Enabled = true;

            txt_ItemString_bl.Enabled = false;
            txt_ItemString_bl.Text = dgv.Rows[e.RowIndex].Cells[1].Value.ToString();
            // Setting this label also fires lbl_ItemId_bl_TextChanged, which loads this profile's
            // rows and focuses the first one; FillData below then loads them again.
            lbl_ItemId_bl.Text = dgv.Rows[e.RowIndex].Cells[0].Value.ToString();
            txt_ItemString_bl.Enabled = true;


            FillData(dgv.Rows[e.RowIndex].Cells[0].Value.ToString());
            btn_New.Visible = false;
            P_Dgv.Visible = false;
            btn_Save.Visible = true;


        }

        /// <summary>
        /// Switches to edit mode for a new entry: the item text is cleared and VScroll is refilled
        /// for an empty profile id.
        /// </summary>
        private void btn_New_Click(object sender, EventArgs e)
        {
            txt_ItemString_al.Text = "";
            P_Dgv.Visible = false;
            btn_New.Visible = false;
            btn_Save.Visible = true;
            FillData("");
            txt_ItemString_al.Focus();
        }

        /// <summary>
        /// Fires when the filter's item id changes, so the grid follows the selected item.
        /// </summary>
        private void lbl_AccId_TextChanged_1(object sender, EventArgs e)
        {
            FillDataDgv();
        }

        /// <summary>
        /// Once a profile is chosen, its accounts are loaded and focus moves to the first account
        /// row. The catch covers the case where no row exists.
        /// </summary>
        private void lbl_ItemId_bl_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(lbl_ItemId_bl.Text))
                try
                {
                    FillData(lbl_ItemId_bl.Text);
                    ((QCControl)VScroll.MyControl[0]).SetFocus();
                }
                catch
                {

                }
        }

        private void lbl_ItemId_al_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(lbl_ItemId_al.Text))
            {
                // The profile chosen for the previous item is cleared first; the new searcher's
                // key embeds the item id, so item 15 gives "ItemParent15".
                lbl_ItemId_bl.Text = "";

                bl_searcher?.DisposeORInitCtrl(true);
                bl_searcher = new A_Searcher(P1, PP, txt_ItemString_bl, lbl_ItemId_bl, lbl_ItemId_bl, txt_ItemString_bl, "ItemParent" + lbl_ItemId_al.Text, 4, 4, 0);
                txt_ItemString_bl.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btn_Save and btn_New share the position (810, 488), and btn_Save starts hidden; every
        /// handler that toggles them shows exactly one at a time.
        /// </summary>
        private void InitializeComponent()
        {
            PP = new Panel();
            LLL = new Label();
            P_Dgv = new Panel();
            P1 = new Panel();
            lbl_ItemId_bl = new Label();
            txt_ItemString_bl = new TextBox();
            label3 = new Label();
            lbl_ItemId_al = new Label();
            txt_ItemString_al = new TextBox();
            label5 = new Label();
            P2 = new Panel();
            label7 = new Label();
            label6 = new Label();
            button1 = new Button();
            PALL = new Panel();
            LineLabel = new Label();
            Scroll_D = new PictureBox();
            Scroll_U = new PictureBox();
            lbl_ItemId = new Label();
            dgv = new DataGridView();
            txt_ItemString = new TextBox();
            label1 = new Label();
            btn_Back = new CustomButton();
            btn_Save = new CustomButton();
            btn_New = new CustomButton();
            PP.SuspendLayout();
            P1.SuspendLayout();
            P2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Scroll_D).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Scroll_U).BeginInit();
            P_Dgv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            SuspendLayout();
            // 
            // PP
            // 
            PP.BackColor = Color.White;
            PP.Controls.Add(LLL);
            PP.Controls.Add(P_Dgv);
            PP.Controls.Add(P1);
            PP.Controls.Add(P2);
            PP.Controls.Add(btn_Back);
            PP.Controls.Add(btn_Save);
            PP.Controls.Add(btn_New);
            PP.Location = new Point(0, 0);
            PP.Name = "PP";
            PP.RightToLeft = RightToLeft.Yes;
            PP.Size = new Size(890, 567);
            PP.TabIndex = 0;
            PP.Paint += PP_Paint;
            // 
            // LLL
            // 
            LLL.BackColor = Color.Transparent;
            LLL.Location = new Point(338, 5);
            LLL.Name = "LLL";
            LLL.Size = new Size(200, 20);
            LLL.TabIndex = 64;
            LLL.Text = "بروفيلات الحسابات";
            LLL.TextAlign = ContentAlignment.BottomCenter;
            // 
            // P_Dgv
            // 
            P_Dgv.Controls.Add(lbl_ItemId);
            P_Dgv.Controls.Add(dgv);
            P_Dgv.Controls.Add(txt_ItemString);
            P_Dgv.Controls.Add(label1);
            P_Dgv.Location = new Point(20, 20);
            P_Dgv.Name = "P_Dgv";
            P_Dgv.Size = new Size(850, 451);
            P_Dgv.TabIndex = 1;
            // 
            // P1
            // 
            P1.Controls.Add(lbl_ItemId_bl);
            P1.Controls.Add(txt_ItemString_bl);
            P1.Controls.Add(label3);
            P1.Controls.Add(lbl_ItemId_al);
            P1.Controls.Add(txt_ItemString_al);
            P1.Controls.Add(label5);
            P1.Location = new Point(20, 20);
            P1.Name = "P1";
            P1.Size = new Size(850, 122);
            P1.TabIndex = 1;
            // 
            // lbl_ItemId_bl
            // 
            lbl_ItemId_bl.Location = new Point(137, 31);
            lbl_ItemId_bl.Name = "lbl_ItemId_bl";
            lbl_ItemId_bl.Size = new Size(112, 27);
            lbl_ItemId_bl.TabIndex = 11;
            lbl_ItemId_bl.TextAlign = ContentAlignment.BottomRight;
            lbl_ItemId_bl.TextChanged += lbl_ItemId_bl_TextChanged;
            // 
            // txt_ItemString_bl
            // 
            txt_ItemString_bl.BorderStyle = BorderStyle.FixedSingle;
            txt_ItemString_bl.Location = new Point(137, 60);
            txt_ItemString_bl.Name = "txt_ItemString_bl";
            txt_ItemString_bl.Size = new Size(296, 20);
            txt_ItemString_bl.TabIndex = 9;
            // 
            // label3
            // 
            label3.Location = new Point(255, 38);
            label3.Name = "label3";
            label3.Size = new Size(180, 20);
            label3.TabIndex = 10;
            label3.Text = "البروفيل";
            label3.TextAlign = ContentAlignment.BottomLeft;
            // 
            // lbl_ItemId_al
            // 
            lbl_ItemId_al.Location = new Point(518, 31);
            lbl_ItemId_al.Name = "lbl_ItemId_al";
            lbl_ItemId_al.Size = new Size(112, 27);
            lbl_ItemId_al.TabIndex = 8;
            lbl_ItemId_al.TextAlign = ContentAlignment.BottomRight;
            lbl_ItemId_al.TextChanged += lbl_ItemId_al_TextChanged;
            // 
            // txt_ItemString_al
            // 
            txt_ItemString_al.BorderStyle = BorderStyle.FixedSingle;
            txt_ItemString_al.Location = new Point(518, 60);
            txt_ItemString_al.Name = "txt_ItemString_al";
            txt_ItemString_al.Size = new Size(296, 20);
            txt_ItemString_al.TabIndex = 1;
            // 
            // label5
            // 
            label5.Location = new Point(636, 38);
            label5.Name = "label5";
            label5.Size = new Size(180, 20);
            label5.TabIndex = 7;
            label5.Text = "اسم الصنف";
            label5.TextAlign = ContentAlignment.BottomLeft;
            // 
            // P2
            // 
            P2.Controls.Add(label7);
            P2.Controls.Add(label6);
            P2.Controls.Add(button1);
            P2.Controls.Add(PALL);
            P2.Controls.Add(LineLabel);
            P2.Controls.Add(Scroll_D);
            P2.Controls.Add(Scroll_U);
            P2.Location = new Point(20, 152);
            P2.Name = "P2";
            P2.Size = new Size(850, 319);
            P2.TabIndex = 0;
            // 
            // label7
            // 
            label7.Location = new Point(110, 8);
            label7.Name = "label7";
            label7.Size = new Size(104, 20);
            label7.TabIndex = 91;
            label7.Text = "رقم الحساب";
            label7.TextAlign = ContentAlignment.BottomLeft;
            // 
            // label6
            // 
            label6.Location = new Point(619, 9);
            label6.Name = "label6";
            label6.Size = new Size(151, 20);
            label6.TabIndex = 91;
            label6.Text = "اسم الحساب";
            label6.TextAlign = ContentAlignment.BottomLeft;
            // 
            // button1
            // 
            button1.Location = new Point(700, 6);
            button1.Name = "button1";
            button1.Size = new Size(0, 0);
            button1.TabIndex = 90;
            button1.Text = "button1";
            button1.UseVisualStyleBackColor = true;
            // 
            // PALL
            // 
            PALL.BorderStyle = BorderStyle.FixedSingle;
            PALL.Location = new Point(37, 31);
            PALL.Name = "PALL";
            PALL.Size = new Size(777, 282);
            PALL.TabIndex = 89;
            // 
            // LineLabel
            // 
            LineLabel.BackColor = SystemColors.ControlLightLight;
            LineLabel.Location = new Point(24, 50);
            LineLabel.Name = "LineLabel";
            LineLabel.Size = new Size(2, 239);
            LineLabel.TabIndex = 88;
            // 
            // Scroll_D
            // 
            Scroll_D.Cursor = Cursors.Hand;
            Scroll_D.Location = new Point(17, 292);
            Scroll_D.Name = "Scroll_D";
            Scroll_D.Size = new Size(16, 16);
            Scroll_D.TabIndex = 87;
            Scroll_D.TabStop = false;
            // 
            // Scroll_U
            // 
            Scroll_U.Cursor = Cursors.Hand;
            Scroll_U.Location = new Point(17, 35);
            Scroll_U.Name = "Scroll_U";
            Scroll_U.Size = new Size(16, 16);
            Scroll_U.TabIndex = 86;
            Scroll_U.TabStop = false;
            // 
            // lbl_ItemId
            // 
            lbl_ItemId.Location = new Point(567, 13);
            lbl_ItemId.Name = "lbl_ItemId";
            lbl_ItemId.Size = new Size(112, 27);
            lbl_ItemId.TabIndex = 11;
            lbl_ItemId.TextAlign = ContentAlignment.BottomRight;
            lbl_ItemId.TextChanged += lbl_AccId_TextChanged_1;
            // 
            // dgv
            // 
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new Point(24, 86);
            dgv.Name = "dgv";
            dgv.Size = new Size(797, 335);
            dgv.TabIndex = 10;
            dgv.CellDoubleClick += dgv_CellDoubleClick;
            // 
            // txt_ItemString
            // 
            txt_ItemString.BorderStyle = BorderStyle.FixedSingle;
            txt_ItemString.Location = new Point(567, 42);
            txt_ItemString.Name = "txt_ItemString";
            txt_ItemString.Size = new Size(254, 20);
            txt_ItemString.TabIndex = 8;
            // 
            // label1
            // 
            label1.Location = new Point(700, 20);
            label1.Name = "label1";
            label1.Size = new Size(123, 20);
            label1.TabIndex = 9;
            label1.Text = "اسم الصنف";
            label1.TextAlign = ContentAlignment.BottomLeft;
            // 
            // btn_Back
            // 
            btn_Back.BackColor = Color.FromArgb(0, 0, 0);
            btn_Back.color = 1;
            btn_Back.Enable = true;
            btn_Back.Icon = Properties.Resources.FunBack;
            btn_Back.labelText = "رجوع";
            btn_Back.Location = new Point(730, 488);
            btn_Back.Name = "btn_Back";
            btn_Back.Size = new Size(60, 60);
            btn_Back.TabIndex = 1;
            btn_Back.Click += Btn_Back_Click;
            // 
            // btn_Save
            // 
            btn_Save.BackColor = Color.FromArgb(0, 0, 0);
            btn_Save.color = 1;
            btn_Save.Enable = true;
            btn_Save.Icon = Properties.Resources.FunSave;
            btn_Save.labelText = "حفظ";
            btn_Save.Location = new Point(810, 488);
            btn_Save.Name = "btn_Save";
            btn_Save.Size = new Size(60, 60);
            btn_Save.TabIndex = 1;
            btn_Save.Visible = false;
            btn_Save.Click += btn_Save_Click;
            // 
            // btn_New
            // 
            btn_New.BackColor = Color.FromArgb(0, 0, 0);
            btn_New.color = 1;
            btn_New.Enable = true;
            btn_New.Icon = Properties.Resources.FunNew;
            btn_New.labelText = "جديد";
            btn_New.Location = new Point(810, 488);
            btn_New.Name = "btn_New";
            btn_New.Size = new Size(60, 60);
            btn_New.TabIndex = 11;
            btn_New.Click += btn_New_Click;
            // 
            // ItemAccountAllowed
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(968, 587);
            Controls.Add(PP);
            Name = "ItemAccountAllowed";
            Text = "MoneyCollectionForm";
            PP.ResumeLayout(false);
            P1.ResumeLayout(false);
            P1.PerformLayout();
            P2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)Scroll_D).EndInit();
            ((System.ComponentModel.ISupportInitialize)Scroll_U).EndInit();
            P_Dgv.ResumeLayout(false);
            P_Dgv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);
        }
    }
}
