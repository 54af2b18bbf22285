/*
 * Each instance is one row of a money-entry list: it shows a description, a date and two amounts,
 * loads them from a Classes.Money record or starts an empty one, and getmoney writes the edited
 * fields back into that record's four detail rows. The row talks to its container by control name:
 * edits click the parent's "button1", the description drives the shared "listBox1" keyword
 * suggestions, and notes read fields from the grandparent's "P1" panel. A row can be linked to a
 * separate MoneyIn entry, whose id is kept in Label_In.Tag, or attached to a sales invoice, marked
 * by a "$$$|<invoiceid>" value in MoneyHand. Handlers that react to edits do nothing until the
 * constructor has set Firsttime.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Windows.Forms.VisualStyles;
using System.Linq;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;

namespace SelveLor.Money.MFile
{
    public partial class MoneyFileControl : UserControl
    {
        /// <summary>
        /// Linked-entry list given by the container, split by GlobalVars.SEPD2 into
        /// "rowNumber,moneyId" pairs; the constructor uses it to find this row's linked MoneyIn
        /// entry.
        /// </summary>
        private string moneyinid = "";
        /// <summary>
        /// Container panel that holds the rows; its control count sets the row colour and its
        /// siblings are reached by name.
        /// </summary>
        Panel P2;
        Classes.Money money;
        Classes.Notes note = null;
        const int _FileIn = 1, _FileOut = 1;
        int MFileType;
        /// <summary>
        /// Read once per row when the control is created, so changing the option affects only rows
        /// built later.
        /// </summary>
        bool Invoice_Attached_Money_File = SystemOptions.GetVal("Invoice-Attached-Money-File").Equals("Y");
        /// <summary>
        /// Stays false while the constructor loads values, so the TextChanged handlers do not click
        /// the container's button or open suggestions on programmatic changes.
        /// </summary>
        bool Firsttime = false;
        bool canedit;

        /// <summary>
        /// lbl is the zero-based row index, shown as lbl + 1. Passing a null money creates a fresh
        /// record; canedit only applies to existing records.
        /// </summary>
        public MoneyFileControl(int lbl, Panel P2, Classes.Money money = null, int type = _FileIn, string moneyinid = "", bool canedit = true, bool showuser = false)
        {
            InitializeComponent();
            MFileType = type;
            Left = 30;
            this.moneyinid = moneyinid;
            this.canedit = canedit;
            this.P2 = P2;
            this.money = money;


            // user name
            Cmb_User.Visible = showuser;
            // With the user picker shown, the description box shrinks to 276 wide and moves right
            // of the 58-wide combo that shares its position.
            if (showuser)
            {
                Cmb_User.BringToFront();
                txt_MoneyString.Width = 276;
                txt_MoneyString.Left = Cmb_User.Right + 5;
            }
            // The data source is bound even when the combo is hidden, because LoadMoneyFile
            // selects a user and getmoney reads SelectedValue in both cases.
            Cmb_User.DataSource = Users.AllUsers();
            Cmb_User.DisplayMember = "UserString";
            Cmb_User.ValueMember = "UserId";

            LoadMoneyFile();
            ControlsStyle.DateTimePicker_LangProblem(txt_Date);
            // Set before the link search below, which matches entries against this text; for lbl =
            // 0 the row shows "1".
            lbl_Number.Text = "" + (lbl + 1);
            // Alternates row shading by how many controls P2 already holds: with 4 the style index
            // is 9, with 5 it is 0.
            if (P2.Controls.Count % 2 == 0)
                ControlsStyle.PanelBackground(panel1, 9, 4);
            else
                ControlsStyle.PanelBackground(panel1, 0, 4);
            //الربط مع حركة الصندوق
            string[] linkedEntries = moneyinid.Split(SelveLor.Welcome.Globals.GlobalVars.SEPD2);
            string[] linkedEntry;
            var linked = false;
            for (int i = 0; i < linkedEntries.Length; i++)
            {

                // An entry such as "3,57" gives row "3" and linked money id "57"; only the first
                // matching entry is used, because of the break below.
                linkedEntry = linkedEntries[i].Split(',');
                if (linkedEntry[0].Equals(lbl_Number.Text))
                {
                    try
                    {
                        // Sums the linked entry's moneyneg for the account in
                        // GlobalVars.MoneyFileStr; an empty result means no matching detail rows,
                        // so the amount falls back to "0.0" and the row stays unlinked.
                        txt_NegVal.Text = Functions.GetVal1(MySQLClass.cmd1, "SUM(moneyneg)", "moneydet",
                            "theaccountid = '" + MySqlHelper.EscapeString(SelveLor.Welcome.Globals.GlobalVars.MoneyFileStr ?? "") + "' and moneyid = '" + MySqlHelper.EscapeString(linkedEntry[1]) + "' ");
                        if (txt_NegVal.Text.Equals(""))
                            txt_NegVal.Text = "0.0";
                        else
                        {
                            // A found link locks the negative amount, since that value now comes
                            // from the linked entry, and colours the link button.
                            Label_In.Tag = linkedEntry[1];
                            txt_NegVal.Enabled = false;
                            Label_In.BackColor = ControlsStyle.getColor(1);
                            linked = true;
                        }
                    }
                    catch { }
                    break;
                }
            }

            // Without a link from the list, an existing record can still own a MoneyIn entry whose
            // fileid is this money id; its moneyneg sum fills and locks the negative amount the
            // same way.
            if (!linked && money != null)
            {
                string s = Functions.GetVal2("moneyid", "money", "fileid = '" + money.MoneyId + "' AND moneytype ='MoneyIn'");
                if (!string.IsNullOrWhiteSpace(s))
                {
                    string m = Functions.GetVal2("Sum(moneyneg)", "moneydet", "moneyid = '" + MySqlHelper.EscapeString(s) + "'");
                    if (!string.IsNullOrWhiteSpace(m))
                    {
                        txt_NegVal.Text = m;
                        txt_NegVal.Enabled = false;
                        Label_In.Tag = s;
                    }
                }

            }


            //attatch invoices with money file 
            if (money == null && Invoice_Attached_Money_File && lbl_Number.Text.Trim().Equals("1"))
            {
                // New first rows get the invoice-attach menu here; lbl_Number_Click builds the
                // same menu for saved rows.
                ContextMenuStrip cstrip = new ContextMenuStrip();
                cstrip.Font = ControlsStyle.coconFont[3];
                cstrip.Items.Add("ربط بفاتورة");
                cstrip.Items[cstrip.Items.Count - 1].Click += AttatchInvoice;
                lbl_Number.ContextMenuStrip = cstrip;
            }

            // From here on, edits to the amounts and description trigger the container's handlers.
            Firsttime = true;
        }

        /// <summary>
        /// Fills the controls from money, creating an empty record first when none was given, and
        /// ends by updating the row number's cursor and colour.
        /// </summary>
        private void LoadMoneyFile()
        {
            if (money == null)
            {
                INIMoney();
                try
                {
                    // Selection failures, e.g. a current user absent from the list, are swallowed
                    // and leave the default selection.
                    Cmb_User.SelectedValue = UserParameter.CurrentUser.UserId;
                }
                catch
                {

                }

            }
            else
            {
                // Editing an existing record is allowed only when canedit is true; the whole
                // control is disabled otherwise.
                Enabled = canedit;

                try
                {
                    // The owner user id is stored as text in the first detail's MoneyDetType; an
                    // empty or non-numeric value throws and is ignored, leaving no user picked.
                    Cmb_User.SelectedItem = ((List<Classes.Users>)Cmb_User.DataSource).FirstOrDefault(it => it.UserId == int.Parse(money.MoneyDetailList[0].MoneyDetType)); ;
                }
                catch
                {

                }

                //Privileges
                if (SelveLor.Welcome.Globals.GlobalVars.PrivilegesTable["Show-MFile-Details"].Equals("F"))
                {
                    // Without the detail privilege, two read-only "***" boxes are laid over both
                    // amount boxes, so values stay in the real boxes but are not seen.
                    TextBox T1 = new TextBox();
                    T1.Size = txt_NegVal.Size;
                    T1.TextAlign = HorizontalAlignment.Center;
                    T1.Text = "***";
                    T1.ReadOnly = true;
                    panel1.Controls.Add(T1);
                    T1.Location = txt_PosVal.Location;
                    T1.BringToFront();

                    TextBox T2 = new TextBox();
                    T2.Size = txt_NegVal.Size;
                    T2.TextAlign = HorizontalAlignment.Center;
                    T2.Text = "***";
                    T2.ReadOnly = true;
                    panel1.Controls.Add(T2);
                    T2.Location = txt_NegVal.Location;
                    T2.BringToFront();

                    //hide Makasa's button
                    Label_In.Enabled = false;
                }

            }
            // Any MoneyHand that is not an invoice marker is cleared, so only "$$$|..." values
            // survive into getmoney.
            if (!money.MoneyHand.StartsWith("$$$"))
                money.MoneyHand = "";

            // DumpVal holds the id of the note attached to this record; zero means a new, unsaved
            // note object is used.
            if (money.DumpVal != 0)
                note = Classes.Notes.retreiveNote(money.DumpVal);
            else
                note = new Classes.Notes('N');

            if (!string.IsNullOrWhiteSpace(money.MoneyHand) && money.MoneyHand.StartsWith("$$$"))//if true then he has invoice
            {

                // The invoice id is the part after the first '|'; if it is not a number the id
                // stays 0.
                long invid = 0; long.TryParse(money.MoneyHand.Split('|')[1], out invid);
                string s = Classes.Money.getMoneyFromInvoiceId(invid, MySQLClass.cmd1).MoneyString;
                string f = Functions.GetVal2("ROUND(SUM(moneyneg),1)", "moneydet", "theinvoiceid= '" + invid + "'");
                string d = Functions.GetVal2("invoicedate", "invoices", "invoiceid = '" + invid + "'");
                DateTime dt = DateTime.Now;
                DateTime.TryParse(d, out dt);
                lbl_MoneyId.Text = "" + money.MoneyId;
                // Builds an item summary of "itemstring#quantity" values, quantities made positive
                // with ABS, appended to the description after " : ".
                string q = Global.Functions.GetVal3("CONCAT(i.itemstring,'#',ABS(idet.quantity)) ",
                    "invoicesdet  AS idet LEFT JOIN items AS i ON i.itemid = idet.theitemid", "theinvoiceid = '" + invid + "'");

                txt_MoneyString.Text = s + " : " + q;
                txt_MoneyString.Tag = money.MoneyHand;
                txt_Date.Value = dt;
                txt_PosVal.Text = f;
                txt_NegVal.Text = "0.0";
                // Invoice-backed rows are read-only; panel1.Tag keeps the invoice's account id.
                panel1.Enabled = false;
                panel1.Tag = Functions.GetVal3("theaccountid", "invoices", "invoiceid = '" + invid + "'");


            }
            else
            {
                txt_MoneyString.Text = money.MoneyString;
                txt_Date.Value = money.MoneyDate;
                lbl_MoneyId.Text = "" + money.MoneyId;

                // The shown amounts mirror how getmoney stores them: in this branch the positive
                // box comes from detail 0's MoneyNeg and the negative box from detail 2's
                // MoneyPos, and the other branch uses the opposite columns.
                if (MFileType == _FileIn)
                {
                    txt_PosVal.Text = money.MoneyDetailList[0].MoneyNeg.ToString("0.0");
                    txt_NegVal.Text = money.MoneyDetailList[2].MoneyPos.ToString("0.0");
                }
                else
                {
                    txt_PosVal.Text = money.MoneyDetailList[0].MoneyPos.ToString("0.0");
                    txt_NegVal.Text = money.MoneyDetailList[2].MoneyNeg.ToString("0.0");
                }
            }
            ChangeCursorType();
        }

        /// <summary>
        /// getmoney and LoadMoneyFile index details 0 to 3 directly, so a fresh record needs
        /// exactly these four entries.
        /// </summary>
        private void INIMoney()
        {
            money = new Classes.Money();

            money.MoneyDetailList.Add(new MoneyDet());
            money.MoneyDetailList.Add(new MoneyDet());
            money.MoneyDetailList.Add(new MoneyDet());
            money.MoneyDetailList.Add(new MoneyDet());
        }

        /// <summary>
        /// Copies the controls into money and returns the same object; lbl_MoneyId must hold a
        /// number, and the amount boxes must parse unless an invoice is attached.
        /// </summary>
        public Classes.Money getmoney()
        {
            money.MoneyId = long.Parse(lbl_MoneyId.Text);
            money.MoneyString = txt_MoneyString.Text;
            money.MoneyDate = txt_Date.Value;
            money.CurrId = 1;
            money.CurrVal = 1;
            money.MoneyPrjId = 1;
            // Defaults to the logged-in user; a combo selection other than null or "0" replaces it
            // below.
            money.MoneyUserId = UserParameter.CurrentUser.UserId;
            if (txt_MoneyString.Tag != null)
                money.MoneyHand = txt_MoneyString.Tag.ToString();

            string userid = "";
            if (Cmb_User.SelectedValue != null && !Cmb_User.SelectedValue.ToString().Equals("0"))
            {
                userid = Cmb_User.SelectedValue.ToString();
                money.MoneyUserId = int.Parse(userid);
            }

            // Every detail gets the same user id text, or an empty string when no user is
            // selected.
            money.MoneyDetailList[0].MoneyDetType = userid;
            money.MoneyDetailList[1].MoneyDetType = userid;
            money.MoneyDetailList[2].MoneyDetType = userid;
            money.MoneyDetailList[3].MoneyDetType = userid;

            var hasInvoice = false;
            // For an attached invoice the positive box is refreshed from the invoice's rounded
            // moneyneg sum, while all four stored amounts are written as 0.
            if (money.MoneyHand.StartsWith("$$$"))//if true then he has invoice
            {
                string invid = money.MoneyHand.Split('|')[1];
                string f = Functions.GetVal2("ROUND(SUM(moneyneg),1)", "moneydet", "theinvoiceid= '" + MySqlHelper.EscapeString(invid) + "'");
                txt_PosVal.Text = f;
                hasInvoice = true;
            }

            // Each amount is posted twice on opposite sides: with positive 100 and negative 30 in
            // this branch, detail 0 gets MoneyNeg 100, detail 1 MoneyPos 100, detail 2 MoneyPos 30
            // and detail 3 MoneyNeg 30, and the unused side of each is set to 0.
            if (MFileType == _FileIn)
            {
                money.MoneyDetailList[0].MoneyNeg = hasInvoice ? 0 : double.Parse(txt_PosVal.Text);
                money.MoneyDetailList[1].MoneyPos = hasInvoice ? 0 : double.Parse(txt_PosVal.Text);

                money.MoneyDetailList[2].MoneyPos = hasInvoice ? 0 : double.Parse(txt_NegVal.Text);
                money.MoneyDetailList[3].MoneyNeg = hasInvoice ? 0 : double.Parse(txt_NegVal.Text);

                money.MoneyDetailList[2].MoneyNeg = 0;
                money.MoneyDetailList[3].MoneyPos = 0;
                money.MoneyDetailList[1].MoneyNeg = 0;
                money.MoneyDetailList[0].MoneyPos = 0;
            }
            else
            {
                money.MoneyDetailList[0].MoneyPos = hasInvoice ? 0 : double.Parse(txt_PosVal.Text);
                money.MoneyDetailList[1].MoneyNeg = hasInvoice ? 0 : double.Parse(txt_PosVal.Text);

                money.MoneyDetailList[2].MoneyNeg = hasInvoice ? 0 : double.Parse(txt_NegVal.Text);
                money.MoneyDetailList[3].MoneyPos = hasInvoice ? 0 : double.Parse(txt_NegVal.Text);

                money.MoneyDetailList[2].MoneyPos = 0;
                money.MoneyDetailList[3].MoneyNeg = 0;
                money.MoneyDetailList[1].MoneyPos = 0;
                money.MoneyDetailList[0].MoneyNeg = 0;
            }
            // defval carries the one-based row number.
            money.defval = int.Parse(lbl_Number.Text);
            ChangeCursorType();
            return money;
        }

        /// <summary>
        /// Returns 0 when the box text is not a number, unlike getmoney, which parses strictly.
        /// </summary>
        public double getValPos()
        {
            double v = 0;
            double.TryParse(txt_PosVal.Text, out v);
            return v;
        }
        public double getValNeg()
        {
            double v = 0;
            double.TryParse(txt_NegVal.Text, out v);
            return v;
        }

        public string getlblNumber()
        {
            return lbl_Number.Text;
        }

        /// <summary>
        /// A tag of "0" means no linked MoneyIn entry and is reported as an empty string.
        /// </summary>
        public string getInMoney()
        {
            if (Label_In.Tag.ToString().Equals("0"))
                return "";
            else
                return Label_In.Tag.ToString();
        }

        /// <summary>
        /// Each amount change after loading clicks the container's "button1" so its handler can
        /// react to the new value.
        /// </summary>
        private void txt_PosVal_TextChanged(object sender, EventArgs e)
        {
            if (!Firsttime)
                return;

            (this.Parent.Controls["button1"] as Button).PerformClick();
        }

        private void txt_NegVal_TextChanged(object sender, EventArgs e)
        {
            if (!Firsttime)
                return;

            (this.Parent.Controls["button1"] as Button).PerformClick();
        }

        /// <summary>
        /// A row with a description shows a hand cursor and gray number label; the note button is
        /// coloured only when a saved note id is present.
        /// </summary>
        public void ChangeCursorType()
        {
            if (txt_MoneyString.Text.Equals(""))
            {
                lbl_Number.Cursor = Cursors.Default;
                lbl_Number.BackColor = Color.Transparent;
            }
            else if (!txt_MoneyString.Text.Equals(""))
            {
                lbl_Number.Cursor = Cursors.Hand;
                lbl_Number.BackColor = Color.DarkGray;

                if (money.DumpVal != 0)
                    lbl_AddNote.BackColor = ControlsStyle.getColor(2);
            }
        }


        /// <summary>
        /// Only "MoneyString", "Pos" and "Neg" move focus; any other name does nothing.
        /// </summary>
        public void SetFocusTo(string name)
        {
            if (name.Equals("MoneyString"))
                txt_MoneyString.Focus();
            else if (name.Equals("Pos"))
                txt_PosVal.Focus();
            else if (name.Equals("Neg"))
                txt_NegVal.Focus();
        }

        public void setlbl_MoneyID(long x)
        {
            lbl_MoneyId.Text = "" + x;

        }

        /// <summary>
        /// Lays a panel over the row with a cancel image, a caption and an invoice-number box; the
        /// cancel image removes the overlay without changing the row.
        /// </summary>
        public void AttatchInvoice(object sender, EventArgs e)
        {
            Panel PSub = new Panel();
            PSub.Size = panel1.Size;
            PSub.Location = new Point(0, 0);

            PictureBox pb = new PictureBox();
            pb.Image = Image.FromFile("SystemFiles/V-Imgs/Cancel.png");
            pb.SizeMode = PictureBoxSizeMode.StretchImage;
            pb.Width = 30;
            pb.Cursor = Cursors.Hand;
            // The cancel image takes the height of the row number label so it fits the 30-high
            // row.
            pb.Height = lbl_Number.Height;
            pb.Click += (send, arg) =>
            {
                if (panel1.Controls.Contains(PSub))
                    panel1.Controls.Remove(PSub);
            };
            PSub.Controls.Add(pb);

            pb.Top += 7;
            pb.Left = PSub.Width - 40;

            Label lbl = new Label();
            lbl.Text = "رقم الفاتورة";
            lbl.ForeColor = Color.White;

            PSub.Controls.Add(lbl);
            lbl.Left = PSub.Width / 6 * 5 - 15;
            lbl.Top += 10;

            TextBox tb = new TextBox();
            tb.Size = txt_MoneyString.Size;
            tb.Width = 100;
            tb.Top += 10;
            tb.Left = lbl.Left - tb.Width;
            PSub.Controls.Add(tb);
            tb.KeyDown += (send, a) =>
            {
                KeyEventArgs b = (KeyEventArgs)a;

                // Only Enter is handled; the typed text becomes invoice id 0 when it is not a
                // number, and the lookup must return invoicetype "Sell" to attach.
                if (b.KeyCode == Keys.Enter)
                {
                    long invid = 0;
                    long.TryParse(tb.Text, out invid);
                    string v = Functions.GetVal2("invoicetype", "invoices", "invoiceid = '" + invid + "'");

                    if (!string.IsNullOrWhiteSpace(v) && v.Equals("Sell"))
                    {
                        string s = Classes.Money.getMoneyFromInvoiceId(invid, MySQLClass.cmd1).MoneyString;
                        string f = Functions.GetVal2("ROUND(SUM(moneyneg),1)", "moneydet", "theinvoiceid= '" + invid + "'");
                        string d = Functions.GetVal2("invoicedate", "invoices", "invoiceid = '" + invid + "'");
                        DateTime dt = DateTime.Now;
                        DateTime.TryParse(d, out dt);
                        txt_Date.Value = dt;
                        string q = Global.Functions.GetVal3("CONCAT(i.itemstring,'#',ABS(idet.quantity)) ",
                            "invoicesdet  AS idet LEFT JOIN items AS i ON i.itemid = idet.theitemid", "theinvoiceid = '" + invid + "'");
                        txt_MoneyString.Text = s + " : " + q;
                        // Stored in the description's Tag so getmoney copies it into MoneyHand,
                        // where the "$$$" prefix marks the invoice.
                        txt_MoneyString.Tag = "$$$|" + invid;
                        txt_PosVal.Text = f;
                        if (panel1.Controls.Contains(PSub))
                            panel1.Controls.Remove(PSub);
                        // After attaching, the row is locked and the container's
                        // "BtnFillInvoiceAccount" receives the invoice's account id in its Tag
                        // before being clicked.
                        panel1.Enabled = false;
                        (this.Parent.Controls["BtnFillInvoiceAccount"] as Button).Tag = Functions.GetVal3("theaccountid", "invoices", "invoiceid = '" + invid + "'");
                        (this.Parent.Controls["BtnFillInvoiceAccount"] as Button).PerformClick();
                    }
                    else
                    {
                        // A missing or non-sale invoice leaves the overlay open and selects the
                        // typed text for retyping.
                        tb.SelectionStart = 0;
                        tb.SelectionLength = tb.Text.Length;
                        tb.Focus();
                    }

                }

            };

            panel1.Controls.Add(PSub);
            PSub.BringToFront();
            tb.Focus();

        }

        /// <summary>
        /// Runs on mouse down, so the menu is rebuilt before a right click opens it; saved rows
        /// outside the invoice case get an empty menu.
        /// </summary>
        private void lbl_Number_Click(object sender, MouseEventArgs e)
        {
            if (money.MoneyId != 0)
            {
                ContextMenuStrip cstrip = new ContextMenuStrip();
                cstrip.Font = ControlsStyle.coconFont[3];
                if (Invoice_Attached_Money_File && lbl_Number.Text.Trim().Equals("1"))
                {
                    cstrip.Items.Add("ربط بفاتورة");
                    cstrip.Items[cstrip.Items.Count - 1].Click += AttatchInvoice;
                }

                lbl_Number.ContextMenuStrip = cstrip;
            }
        }

        private void delete_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show("هل تود الحذف فعلاً ؟", "تأكيد حذف", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Delete();
            }
        }

        /// <summary>
        /// Permanently deletes the record, its note and any linked MoneyIn entry, then resets the
        /// row to a fresh unsaved state with four empty details.
        /// </summary>
        public void Delete()
        {
            money.PermenantDeleteMoney();

            //clear entire filed
            txt_MoneyString.Text = "";
            txt_PosVal.Text = "0.0";
            txt_NegVal.Text = "0.0";

            if (money.DumpVal != 0)
            {
                Classes.Notes.removeNote(money.DumpVal);
                money.DumpVal = 0;
                note = new Classes.Notes('N');
                lbl_AddNote.BackColor = Color.Transparent;
            }

            // Label_In.Tag holds the linked entry id, or "0" when none; retreiveMoney returning
            // null means nothing is deleted here.
            var money1 = Classes.Money.retreiveMoney(long.Parse(Label_In.Tag.ToString()));
            if (money1 != null)
                money1.PermenantDeleteMoney();

            Label_In.Tag = "0";
            txt_NegVal.Enabled = true;
            Label_In.BackColor = Color.Transparent;
            money.MoneyId = 0;
            lbl_MoneyId.Text = "0";
            INIMoney();
            ChangeCursorType();
        }

        /// <summary>
        /// Suggests keywords for the last typed word: for "cash from Al" the search uses "Al", and
        /// the shared list opens just under the description box.
        /// </summary>
        private void txt_MoneyString_TextChanged(object sender, EventArgs e)
        {

            if (!txt_MoneyString.Text.Trim().Equals(""))
            {
                label1.Visible = false;
                if (!Firsttime)
                    return;
                ListBox lb = ((this.Parent.Controls["listBox1"]) as ListBox);
                // The list's Tag keeps the zero-based row index, so whoever handles a list choice
                // knows which row to update.
                lb.Tag = int.Parse(lbl_Number.Text) - 1;

                lb.Visible = true;
                lb.Location = new Point(Location.X + txt_MoneyString.Location.X, Location.Y + txt_MoneyString.Location.Y + txt_MoneyString.Size.Height);
                int index = txt_MoneyString.Text.LastIndexOf(' ');
                string str = "";
                if (index == -1)
                    str = txt_MoneyString.Text;
                else
                    str = txt_MoneyString.Text.Substring(index + 1);

                if (string.IsNullOrWhiteSpace(str))
                {
                    lb.Visible = false;
                    return;
                }
                var dt = KeyWords.SearcherByColumn(str);
                if (dt.Rows.Count == 0)
                {
                    lb.Visible = false;
                    return;
                }
                else
                {
                    lb.DataSource = dt;
                    lb.DisplayMember = "Word";
                    // Each suggestion gets 26 pixels of list height, so 3 matches give a 78-pixel
                    // list as wide as the description box.
                    lb.Size = new Size(txt_MoneyString.Size.Width, dt.Rows.Count * 26);
                }

            }
            else
            {
                label1.Visible = true;
                if (!Firsttime)
                    return;
                (this.Parent.Controls["listBox1"]).Visible = false;
            }
        }

        /// <summary>
        /// The note is put in this control's Tag so other rows, and this loop, can find it; only
        /// other rows' unsaved notes with NoteF4 "R" are passed to the dialog.
        /// </summary>
        private void lbl_AddNote_Click(object sender, EventArgs e)
        {
            this.Tag = note;
            note.NoteAccountId = ((this.Parent.Parent.Controls["P1"]).Controls["lbl_AccId"] as Label).Text;
            List<Classes.Notes> listnotes = new List<Classes.Notes>();

            for (int i = 0; i < this.Parent.Controls.Count; i++)
            {
                if (this.Parent.Controls[i].Tag != null && this.Parent.Controls[i].Tag != this.Tag && this.Parent.Controls[i].GetType().ToString().EndsWith("FileControl"))
                {
                    Classes.Notes n = (Classes.Notes)this.Parent.Controls[i].Tag;
                    if (n.NoteId == 0 && n.NoteF4.Equals("R"))
                        listnotes.Add(n);
                }
            }
            // The dialog is modal on the UI thread, so this call returns when it closes.
            new AddNewNote(note, lbl_AddNote, listnotes).ShowDialog();

        }

        /// <summary>
        /// Saves or removes this row's note and returns "moneyId,noteId", e.g. "57,12", or an empty
        /// string when there is nothing to record.
        /// </summary>
        public string GetMoneyNoteId()
        {
            int sss = 0;
            int.TryParse(lbl_MoneyId.Text, out sss);
            // The record must already have a money id, so the note can be tied to it.
            if (sss == 0)//if this money wasnt inserted before
                return "";

            if (note == null)
                return "";
            else if (note.NoteId != 0 && note.NoteF4.Trim().Equals(""))
            {
                // A saved note whose text field NoteF4 became blank is deleted and detached from
                // the record.
                Classes.Notes.removeNote(note.NoteId);

                money.DumpVal = 0;
                note.NoteId = 0;
                lbl_AddNote.BackColor = Color.Transparent;
                return "";
            }
            else if (!note.NoteF4.Trim().Equals(""))
            {
                // Phone and number fields are copied from the grandparent's P1 panel right before
                // the note is written.
                note.NoteF6 = ((this.Parent.Parent.Controls["P1"]).Controls["txt_PhoneNum"] as TextBox).Text;
                note.NoteF7 = ((this.Parent.Parent.Controls["P1"]).Controls["txt_FNumber"] as TextBox).Text;
                if (note.NoteId == 0)
                    note.insert();
                else
                    note.update();

                money.DumpVal = note.NoteId;
                return money.MoneyId + "," + note.NoteId;
            }
            else
                return "";

        }

        /// <summary>
        /// Arrow keys move through the open suggestion list, wrapping at both ends; Enter is
        /// suppressed so it only inserts the chosen word.
        /// </summary>
        private void txt_MoneyString_KeyDown(object sender, KeyEventArgs e)
        {
            ListBox lb = ((ListBox)this.Parent.Controls["listBox1"]);
            if (!lb.Visible)
                return;
            if (e.KeyCode == Keys.Up)
            {
                if (lb.SelectedIndex == 0)
                    lb.SelectedIndex = lb.Items.Count - 1;
                else
                    lb.SelectedIndex = lb.SelectedIndex - 1;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (lb.SelectedIndex == lb.Items.Count - 1)
                    lb.SelectedIndex = 0;
                else
                    lb.SelectedIndex = lb.SelectedIndex + 1;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                e.Handled = e.SuppressKeyPress = true;
                doit(lb.Text);
                lb.Visible = false;
            }
        }

        /// <summary>
        /// Replaces the last word with the chosen text: "cash fr" with "from" becomes "cash from",
        /// and the caret moves to the end.
        /// </summary>
        public void doit(string Text)
        {
            int index = txt_MoneyString.Text.LastIndexOf(' ');
            if (index == -1)
                txt_MoneyString.Text = Text;
            else
                txt_MoneyString.Text = txt_MoneyString.Text.Remove(index + 1) + Text;

            txt_MoneyString.SelectionStart = txt_MoneyString.Text.Length;
        }

        /// <summary>
        /// The list stays open when focus moves into it, so a suggestion can be picked with the
        /// mouse.
        /// </summary>
        private void txt_MoneyString_Leave(object sender, EventArgs e)
        {
            ListBox lb = ((ListBox)this.Parent.Controls["listBox1"]);
            if (!lb.Focused)
                lb.Visible = false;
        }

        /// <summary>
        /// Needs an account, taken from the Tag of "button2" in P2's parent, and a description
        /// before opening a MoneyIn tab; the globals set below let that tab write back the amount
        /// and link id.
        /// </summary>
        private void Label_In_Click(object sender, EventArgs e)
        {
            SelveLor.Welcome.Globals.GlobalVars.MoneyFileStr = ((P2.Parent.Controls["button2"]) as Button).Tag.ToString();
            if (string.IsNullOrWhiteSpace(SelveLor.Welcome.Globals.GlobalVars.MoneyFileStr))
            {
                ControlsStyle.StatusBarStyle(P2.Parent as Panel, "أدخل اسم الحساب");
                return;
            }
            else if (string.IsNullOrWhiteSpace(txt_MoneyString.Text))
            {
                ControlsStyle.StatusBarStyle(P2.Parent as Panel, "أدخل البيان");
                return;
            }
            SelveLor.Welcome.Globals.GlobalVars.MoneyFileButton = (P2.Controls["button1"] as Button);
            SelveLor.Welcome.Globals.GlobalVars.MoneyFileTextControl = txt_NegVal;
            SelveLor.Welcome.Globals.GlobalVars.MoneyFileLabelControl = Label_In;

            // An unlinked row opens a new MoneyIn entry; a linked one opens the existing entry by
            // appending its id.
            if (Label_In.Tag.ToString().Trim() == "" || Label_In.Tag.ToString().Trim() == "0")
                StartForm.myHome.TabMethod("new", "MoneyIn", "تعديل قيد");
            else
                StartForm.myHome.TabMethod("new", "MoneyIn" + Label_In.Tag.ToString(), "تعديل قيد");

        }

        public string Getnote()
        {
            return txt_MoneyString.Text;
        }
        /// <summary>
        /// Formatted with the global date-only format, not the picker's yyyy-MM-dd display.
        /// </summary>
        public string GetDate()
        {
            return txt_Date.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);
        }
        public string GetVal1()
        {
            return txt_PosVal.Text;

        }
        public string GetVal2()
        {
            return txt_NegVal.Text;

        }
    }
}
