/*
 * Edits one meter-reading record (Classes.Kasia) as a row in a list panel: a resource, a previous
 * and a current reading, and a price. The difference and the total are derived from these and
 * can't be typed. The constructor loads any existing record and attaches an A_Searcher to the
 * resource box. Reading or price edits recompute difference = current − previous and total =
 * difference × price. A change to the total clicks a "caltot" button higher up once loading is
 * over. getData writes the boxes back into the same Kasia instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Welcome.Globals;
using SelveLor.Classes;

namespace SelveLor.Kasia
{
    public partial class kasiaControl : UserControl
    {
        /// <summary>
        /// The record being edited; LoadData creates an empty one when none is passed.
        /// </summary>
        Classes.Kasia kasia;
        public kasiaControl(int lbl, Panel P2, Classes.Kasia kasia)
        {
            InitializeComponent();
            this.kasia = kasia;
            lbl_Number.Text = (lbl + 1).ToString();
            if (P2.Controls.Count % 2 == 0) Style.ControlsStyle.PanelBackground(panel1, 0, 4); else Style.ControlsStyle.PanelBackground(panel1, 9, 4);
            LoadData();
            new Classes.A_Searcher(panel1, P2, txt_ResString, lbl_ResId, lbl_ResId,
                txt_PrevRead, "Resource", 4, 4, 0, false, false, true, false, null, null, null, null);
            load = false;
        }
        void LoadData()
        {
            if (kasia == null) kasia = new Classes.Kasia();
            else
            {
                // Each reading or price set below runs txt_PrevRead_TextChanged. Until all three
                // boxes parse it throws and is caught, so the derived values appear once the price
                // is set. txt_Total_TextChanged returns here because load is true.
                lbl_Id.Text = kasia.Id.ToString();
                lbl_ResId.Text = kasia.rscid.ToString();
                txt_ResString.Text = Classes.Resources.retreiveResourceString(kasia.rscid.ToString());
                txt_PrevRead.Text = kasia.PrevRead.ToString("0.000");
                txt_CurrRead.Text = kasia.CurrRead.ToString("0.000");
                txt_Price.Text = kasia.Price.ToString("0.000");
            }
            ChangeCursorType();
        }
        public Classes.Kasia getData()
        {
            // The "0" prefix makes empty boxes read as 0.
            kasia.Id = long.Parse("0" + lbl_Id.Text);
            kasia.rscid = int.Parse("0" + lbl_ResId.Text);
            kasia.PrevRead = double.Parse("0" + txt_PrevRead.Text);
            kasia.CurrRead = double.Parse("0" + txt_CurrRead.Text);
            kasia.Price = double.Parse("0" + txt_Price.Text);
            return kasia;
        }
        public void ChangeCursorType()
        {
            // The hand cursor and dark grey mark rows that have a resource id.
            if (lbl_ResId.Text.Equals(""))
            {
                lbl_Number.Cursor = Cursors.Default;
                lbl_Number.BackColor = System.Drawing.Color.Transparent;
            }
            else if (!lbl_ResId.Text.Equals(""))
            {
                lbl_Number.Cursor = Cursors.Hand;
                lbl_Number.BackColor = System.Drawing.Color.DarkGray;
            }
        }
        public void Setlbl_ID(long x)
        {
            lbl_Id.Text = x.ToString();
        }
        /// <summary>
        /// Shows the row red for one second, then restores the stripe chosen by row-number parity.
        /// </summary>
        public void SetForcus()
        {
            panel1.BackColor = Color.Red;
            Timer timer1 = new Timer();
            timer1.Interval = 1000;
            timer1.Tick += new System.EventHandler((sender, e) =>
            {
                timer1.Enabled = false;
                if (int.Parse(lbl_Number.Text) % 2 == 0) Style.ControlsStyle.PanelBackground(panel1, 0, 4); else Style.ControlsStyle.PanelBackground(panel1, 9, 4);
            });
            timer1.Enabled = true;
        }
        #region الأحداث
        /// <summary>
        /// Enter moves focus like Tab and is suppressed.
        /// </summary>
        private void txt_AccountString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                e.Handled = e.SuppressKeyPress = true;
            }
        }
        private void lbl_Number_MouseDown(object sender, MouseEventArgs e)
        {
            // The delete menu is offered only for saved rows (non-zero Id), on right-click.
            if (kasia.Id != 0)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    var my_menu = new ContextMenuStrip();
                    my_menu.Font = Style.ControlsStyle.coconFont[3];
                    my_menu.Items.Add("حذف");
                    my_menu.Items[0].Click += new System.EventHandler(delete_Click);
                    lbl_Number.ContextMenuStrip = my_menu;
                }
            }
        }
        private void delete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("هل تود الحذف فعلاً ؟", "تأكيد حذف", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                if (kasia.delete())
                {
                    // All boxes are cleared, and the difference and total reset to zero, after a
                    // delete.
                    lbl_ResId.Text = "0";
                    lbl_Id.Text = "0";
                    txt_ResString.Text = "";
                    txt_PrevRead.Text = "";
                    txt_CurrRead.Text = "";
                    txt_Price.Text = "";
                    txt_Different.Text = "0.000";
                    // Setting the total fires txt_Total_TextChanged, which clicks caltot because
                    // load is false by now.
                    txt_Total.Text = "0.000";
                    ChangeCursorType();
                }
            }
        }
        /// <summary>
        /// Example: previous 100, current 125.5 and price 2 give a difference of 25.500 and a total
        /// of 51.000. An empty or non-numeric box throws into the empty catch and leaves both
        /// values unchanged.
        /// </summary>
        private void txt_PrevRead_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double Prevrd = 0;
                double Currrd = 0;
                double Price = 0;
                Currrd = double.Parse(txt_CurrRead.Text);
                Prevrd = double.Parse(txt_PrevRead.Text);
                Price = double.Parse(txt_Price.Text);
                // A current reading of 0 or less sets both the difference and the total to 0.000.
                if(Currrd > 0)
                {
                    txt_Different.Text = (Currrd - Prevrd).ToString("0.000");
                    txt_Total.Text = ((Currrd - Prevrd) * Price).ToString("0.000");
                }
                else
                {
                    txt_Different.Text = ("0.000");
                    txt_Total.Text = ("0.000");
                }
            }
            catch { }
        }

        /// <summary>
        /// True during construction, so loading doesn't click the parent's total button.
        /// </summary>
        bool load = true;

        /// <summary>
        /// A missing parent chain or "caltot" button throws into the empty catch.
        /// </summary>
        private void txt_Total_TextChanged(object sender, EventArgs e)
        {
            if (load) return;
            try
            {
                ((Button)this.Parent.Parent.Parent.Parent.Controls["caltot"]).PerformClick();
            }
            catch { }
        }  
        #endregion
        #region מרבلب

        /// <summary>
        /// Returns the row total, or 0 when it doesn't parse.
        /// </summary>
        public double getprice()
        {
            try
            {
                return double.Parse(txt_Total.Text);
            }
            catch
            {
                return 0;
            }
        }

        #endregion

    }
}
