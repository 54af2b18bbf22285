using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.OleDb;
using System.ComponentModel.Design;
using SelveLor.Style;
using Zen.Barcode;
using SelveLor.Welcome.Globals;
using SelveLor.Global;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using Ionic.Zip;


namespace SelveLor.Money
{
    /// <summary>
    /// Form for a manual journal entry. It has a header (description, currency and rate, project,
    /// date) and a scrolling grid of debit and credit lines.
    /// </summary>
    public class ByHand : System.Windows.Forms.Form
    {

        #region Variables

        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Label L01;
        private System.Windows.Forms.TextBox txt_MoneyString;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txt_Curr2;
        private System.Windows.Forms.TextBox txt_Curr1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.DateTimePicker txt_Date1;
        private System.Windows.Forms.Label lbl_Project;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txt_Project;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel PTotal;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TotalOut;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TotalIn;
        private PictureBox Scroll_D;
        private PictureBox Scroll_U;
        private Label LineLabel;
        private Label lbl_Curr1;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Fields
        private const int _ADD = 0;
        private const int _EDIT = 1;
        private string MoneyByHandId = "";
        private Classes.Money money = null;
        private int formType = _ADD;
        int NumOfP2Controls = 0;
        int NumofP2Records = 7;
        bool isNotFirstTime = false;
        #endregion
        #region Constructor

        public ByHand(string Str = "0")
        {
            InitializeComponent();
            //------------
            L01.Text = SelveLor.Global.Functions.getLangStr("QaidStatement");
            label25.Text = SelveLor.Global.Functions.getLangStr("QaidCurrency");
            label24.Text = SelveLor.Global.Functions.getLangStr("CurrencyValue");
            label22.Text = SelveLor.Global.Functions.getLangStr("ProjectName");
            label23.Text = SelveLor.Global.Functions.getLangStr("QaidDate");
            label17.Text = SelveLor.Global.Functions.getLangStr("AccountName");
            label18.Text = SelveLor.Global.Functions.getLangStr("Notes");
            label4.Text = SelveLor.Global.Functions.getLangStr("TotalCreditor");
            label5.Text = SelveLor.Global.Functions.getLangStr("TotalDebtor");

            LLL.Text = SelveLor.Global.Functions.getLangStr("QaidTransaction");
            label19.Text = SelveLor.Welcome.Globals.GlobalVars.langTable["lang_In"] == null ? "عليه" : SelveLor.Welcome.Globals.GlobalVars.langTable["lang_In"].ToString();
            label20.Text = SelveLor.Welcome.Globals.GlobalVars.langTable["lang_Out"] == null ? "له" : SelveLor.Welcome.Globals.GlobalVars.langTable["lang_Out"].ToString();
            //------------
            string[] m = Str.Split(SelveLor.Welcome.Globals.GlobalVars.SEP);
            MoneyByHandId = m[0];
            if (MoneyByHandId.Equals("0")) /* This is a new ByHand */
            {
                // businesslogic
                money = new Classes.Money();
                setFormType(_ADD);
            }
            else /* This ia an existing ByHand */
            {
                // businesslogic
                money = Classes.Money.retreiveMoney(long.Parse(MoneyByHandId), MySQLClass.cmd1, "money", "moneydet");
                setFormType(_EDIT);
            }
            txt_MoneyString.Text = money.MoneyString;
            txt_Curr2.Text = money.CurrVal.ToString();
            txt_Date1.Value = money.MoneyDate;
            lbl_Project.Text = money.MoneyPrjId.ToString();
        }

        #endregion

        #region Events - Paint - PP

        private void PP_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Paint fires again and again, so this flag makes the grid and searchers get built
            // only on the first paint.
            if (!isNotFirstTime)
            {
                isNotFirstTime = true;
                // ################### [COLORS INITIALIZATION] Start
                // Main Panel
                PP.BackColor = ControlsStyle.getColor(0, 0);                
                // Panels
                ControlsStyle.PanelBackground(P1, 1);
                ControlsStyle.DateTimePicker_LangProblem(txt_Date1, "DateTime");
                ControlsStyle.PanelBackground(P2, 1);
                ControlsStyle.PanelBackground(PTotal, 1);
                // ################### [COLORS INITIALIZATION] End

                // ################### [STYLE AND COMPONENTS INITIALIZATION] Start

                ControlsStyle.HeaderLabelStyle(LLL, P2);

                LineLabel.Width = 2;
                Scroll_U.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_u.png");
                Scroll_D.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_d.png");
                // Searchers
                A_Searcher searcher = new A_Searcher(P1, PP, txt_Curr1, txt_Curr2, lbl_Curr1, txt_Date1, "CurrValWithDef", 4, 4, 0, false, false);
                A_Searcher searcher2 = new A_Searcher(P1, PP, txt_Project, lbl_Project, lbl_Project, txt_Date1, "ProjectWithDef", 4, 4, 0, false, false);

                // Menu Items
                ControlsStyle.Win8Box60(PP, 410, 1, "FunBack", "رجوع", new System.EventHandler(FunBack));
                ControlsStyle.Win8Box60(PP, 490, 1, "FunSearch", "بحث", new EventHandler(FunSearch));
                // Options and Print both go to Save2, which only shows a message.
                ControlsStyle.Win8Box60(PP, 570, -1, "OptionsHome", "خيارات", new EventHandler(Save2));
                ControlsStyle.Win8Box60(PP, 650, -1, "FunPrint", "طباعة", new EventHandler(Save2));
                ControlsStyle.Win8Box60(PP, 730, 1, "FunNew", "جديد", new EventHandler(FunNew));
                ControlsStyle.Win8Box60(PP, 810, 1, "FunSave", "حفظ", new EventHandler(Save));

                // ################### [STYLE AND COMPONENTS INITIALIZATION] End

                NumOfP2Controls = P2.Controls.Count;

                int i = 0;
                for (i = 0; i < money.MoneyDetailList.Count; i++)
                    P2.Controls.Add(newRecord(money.MoneyDetailList[i]));

                // Pads the grid with empty rows up to NumofP2Records, so a new entry starts with 7
                // blank lines and a short one is topped up to 7.
                for (; i < NumofP2Records; i++)
                {
                    P2.Controls.Add(newRecord(null));
                }

                // Row panels are built before they are added to P2, so the change events they
                // raise while being filled never count them. This explicit call works out the
                // first totals once every row is in place.
                Money_TextChanged(null, null);

                i = (int)NumofP2Records;

                // Only a window of NumofP2Records rows is shown. With 10 lines, rows 0–9 are added
                // and rows 7, 8 and 9 start hidden.
                for (; i < money.MoneyDetailList.Count; i++)
                    P2.Controls[NumOfP2Controls + i].Visible = false;


                orderItems();

            }
        }

        #endregion

        #region Events - Click - Save - Delete - Print - Copy

        #region Events - Click - Top

        private void FunBack(object sender, System.EventArgs e)
        {
            Welcome.StartForm.myHome.TabClose(false);
        }

        private void FunNew(object sender, System.EventArgs e)
        {
            // Opens a fresh tab for a new entry and leaves this form unchanged.
            Welcome.StartForm.myHome.TabMethod("new", "MoneyByHand", "قيد جديد");
        }

        private void FunSearch(object sender, System.EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "MoneyByHandAll", "مستندات القيد");
        }
        private void Save2(object sender, System.EventArgs e)
        {
            MessageBox.Show("لم يتم التجهيز بعد");
        }
        private void Save(object sender, System.EventArgs e)
        {
            // The totals are read back from their one-decimal text, so the balance test compares
            // the shown values. For example, 0.1 + 0.2 debits shows as "0.3" and still matches a
            // 0.3 credit.
            double totalIn = double.Parse(TotalIn.Text);
            double totalOut = double.Parse(TotalOut.Text);
            if (txt_MoneyString.Text.Trim().Equals(""))
            {
                MessageBox.Show("قم بتعبئة بيان القيد أولا");
            }
            else if (lbl_Curr1.Text.Trim().Equals(""))
            {
                MessageBox.Show("قم بتعبئة العملة أولا");
            }
            else if (lbl_Project.Text.Trim().Equals(""))
            {
                MessageBox.Show("قم بتعبئة المشروع أولا");
            }
            else if (totalIn != totalOut)
            {
                MessageBox.Show("لا يمكن إضافة قيد غير متوازن");
            }
            else if (totalIn <= 0)
            {
                MessageBox.Show("لا يمكن إضافة قيد بقيمة صفر");
            }
            else
            {

                #region Businesslogic - MoneyClass

                money.MoneyString = txt_MoneyString.Text;
                money.MoneyDate = txt_Date1.Value;
                money.MoneyType = "ByHand";
                money.CurrId = int.Parse(lbl_Curr1.Text);
                // A user id is set only when none is stored yet, so editing keeps the id already
                // on the record.
                if (money.MoneyUserId == 0) money.MoneyUserId = UserParameter.CurrentUser.UserId;
                money.CurrVal = double.Parse(txt_Curr2.Text);
                money.MoneyPrjId = long.Parse(lbl_Project.Text);

                // Details are rebuilt from every row panel, hidden ones included, so lines
                // scrolled out of view are still saved. Rows with no account are dropped.
                money.MoneyDetailList.Clear();
                for (int i = 0; i < P2.Controls.Count; i++)
                    if (P2.Controls[i].GetType().ToString().EndsWith("Panel"))
                    {
                        MoneyDet det = getDet(i);
                        if (det != null && !det.theAccountId.Equals(""))
                            money.AddDetail(det);
                    }

                switch (formType)
                {
                    case _ADD:
                        money.Insert(MySQLClass.cmd1, "money", "moneydet");
                        // After the first insert the form switches to edit mode, so saving again
                        // updates the same record instead of inserting a copy.
                        setFormType(_EDIT);
                        break;
                    case _EDIT:
                        money.Update(null, "money", "moneydet");
                        break;
                }
                #endregion

                #region Status for user

                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, duration: 2000);

                #endregion
            }
        }

        private void setFormType(int type)
        {
            formType = type;
            switch (formType)
            {
                case _ADD:
                    break;
                case _EDIT:
                    break;
            }
        }

        #endregion

        #endregion
        #region Others - Functions

        private MoneyDet getDet(int j)
        {
            MoneyDet det = new MoneyDet();
            double v;
            for (int i = 0; i < P2.Controls[j].Controls.Count; i++)
            {
                switch (P2.Controls[j].Controls[i].Name)
                {
                    case "LBID":
                        string d = P2.Controls[j].Controls[i].Text.Trim();
                        if (d.Equals(""))
                            return null;
                        det.theAccountId = d;
                        break;
                    case "M_IN":
                        det.MoneyPos = double.TryParse(P2.Controls[j].Controls[i].Text.Trim(), out v) ? v : 0;
                        break;
                    case "M_OUT":
                        det.MoneyNeg = double.TryParse(P2.Controls[j].Controls[i].Text.Trim(), out v) ? v : 0;
                        break;
                    case "M_STR":
                        det.MoneyDetString = P2.Controls[j].Controls[i].Text.Trim();
                        break;
                }
            }
            return det;
        }

        private Panel newRecord(SelveLor.Classes.MoneyDet det = null)
        {
            if (det == null)
            {
                det = new MoneyDet();
            }

            Panel P = new Panel();
            P.Size = new Size(800, 40);
            P.Left = 33;

            TextBox txt = new TextBox();
            txt.BorderStyle = BorderStyle.FixedSingle;
            txt.Bounds = new Rectangle(524, 7, 228, 20);
            P.Controls.Add(txt);

            Label LBNumber = new Label();
            LBNumber.Bounds = new Rectangle(759, 5, 36, 30);
            LBNumber.BackColor = Color.Transparent;
            LBNumber.ForeColor = Color.White;
            LBNumber.TextAlign = ContentAlignment.MiddleCenter;
            // Worked out before P is added to P2, so the first record shows 1, the second 2, and
            // so on. NumOfP2Controls must already be set when this runs.
            LBNumber.Text = (P2.Controls.Count - NumOfP2Controls + 1) + "";
            P.Controls.Add(LBNumber);

            Label LBID = new Label();
            LBID.Name = "LBID";
            LBID.Visible = false;
            P.Controls.Add(LBID);
            // The hidden LBID holds the row's account id, and an empty value marks the row as
            // unused. Setting it to a value highlights the row number and recalculates the totals.
            LBID.TextChanged += (sender, e) =>
            {
                if (LBID.Text.Equals(""))
                {
                    LBNumber.Cursor = Cursors.Default;
                    LBNumber.BackColor = Color.Transparent;
                }
                else
                {
                    LBNumber.Cursor = Cursors.Hand;
                    LBNumber.BackColor = Color.DarkGray;
                    Money_TextChanged(null, null);
                }

            };

            TextBox TXTN = new TextBox();
            TXTN.BorderStyle = BorderStyle.FixedSingle;
            TXTN.Name = "M_STR";
            TXTN.Bounds = new Rectangle(272, 7, 219, 20);
            P.Controls.Add(TXTN);

            TextBox txt3 = new TextBox();
            txt3.BorderStyle = BorderStyle.FixedSingle;
            txt3.Bounds = new Rectangle(130, 7, 109, 20);
            txt3.RightToLeft = RightToLeft.No;
            txt3.TextAlign = HorizontalAlignment.Center;
            txt3.Name = "M_IN";
            txt3.Tag = "1";
            txt3.TextChanged += Money_TextChanged;
            P.Controls.Add(txt3);

            TextBox txt2 = new TextBox();
            txt2.BorderStyle = BorderStyle.FixedSingle;
            txt2.Bounds = new Rectangle(15, 7, 109, 20);
            txt2.RightToLeft = RightToLeft.No;
            txt2.TextAlign = HorizontalAlignment.Center;
            txt2.Name = "M_OUT";
            txt2.Tag = "1";
            txt2.TextChanged += Money_TextChanged;
            P.Controls.Add(txt2);

            // The fields are filled after the handlers are attached, so loading a saved line fires
            // the same events as typing would.
            txt.Text = new SelveLor.Classes.Accounts(det.theAccountId).AccountString;
            LBID.Text = det.theAccountId;
            txt3.Text = det.MoneyPos.ToString("0.0");
            txt2.Text = det.MoneyNeg.ToString("0.0");
            TXTN.Text = det.MoneyDetString;

            A_Searcher searcher = new A_Searcher(P, P2, txt, LBID, LBID, TXTN, "AccountChild", 4, 4, 0, false, false);


            // The parity of P2's count before this panel is added gives the rows alternating
            // backgrounds.
            if (P2.Controls.Count % 2 == 0)
                ControlsStyle.PanelBackground(P, 9);
            else
                ControlsStyle.PanelBackground(P, 0);

            return P;
        }

        /// <summary>
        /// Sums debit and credit over rows that have an account and shows each total with one
        /// decimal. Empty rows never count, whatever their boxes hold.
        /// </summary>
        private void Money_TextChanged(object sender, EventArgs e)
        {
            double IN = 0;
            double OUT = 0;
            for (int i = 0; i < P2.Controls.Count; i++)
                if (P2.Controls[i].GetType().ToString().EndsWith("Panel"))
                {
                    if (!SelveLor.Welcome.Globals.EffectsClass.getControlByName(P2.Controls[i], "LBID").Text.Equals(""))
                    {
                        double v;
                        IN += double.TryParse(SelveLor.Welcome.Globals.EffectsClass.getControlByName(P2.Controls[i], "M_IN").Text, out v) ? v : 0;
                        OUT += double.TryParse(SelveLor.Welcome.Globals.EffectsClass.getControlByName(P2.Controls[i], "M_OUT").Text, out v) ? v : 0;
                    }
                }
            TotalIn.Text = IN.ToString("0.0");
            TotalOut.Text = OUT.ToString("0.0");
        }

        /// <summary>
        /// Stacks the visible record panels from y = 50 down, each 40 high. With 7 rows they sit at
        /// 50, 90 … 290.
        /// </summary>
        private void orderItems()
        {
            int top = 50;
            for (int i = 0; i < P2.Controls.Count; i++)
            {
                if (P2.Controls[i].GetType().ToString().EndsWith("Panel") && P2.Controls[i].Visible == true)
                {
                    P2.Controls[i].Top = top;
                    top += P2.Controls[i].Height;
                }
            }
            txt_MoneyString.Focus();
        }

        private void P2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void Scroll_U_Click(object sender, EventArgs e)
        {
            // Record panels come after the designer controls, so the last visible index is the
            // bottom row of the window.
            int focusedPanel = -1;
            for (int i = 0; i < P2.Controls.Count; i++)
                if (P2.Controls[i].Visible == true) focusedPanel = i;

            // Scrolls up only while the window is past the first NumofP2Records rows. With 8
            // designer controls and rows at 9–15, it hides 15 and shows 8.
            if (focusedPanel > NumOfP2Controls + NumofP2Records - 1)
            {
                P2.Controls[focusedPanel].Visible = false;
                P2.Controls[focusedPanel - NumofP2Records].Visible = true;
                orderItems();
            }
        }

        private void Scroll_D_Click(object sender, EventArgs e)
        {
            int focusedPanel = -1;
            for (int i = 0; i < P2.Controls.Count; i++)
                if (P2.Controls[i].Visible == true) focusedPanel = i;

            // At the last row, scrolling down adds a new empty row, so the grid grows on demand.
            // Either way the top row of the window is then hidden to keep 7 in view.
            if (focusedPanel != P2.Controls.Count - 1)
            {
                P2.Controls[focusedPanel + 1].Visible = true;
            }
            else
            {
                P2.Controls.Add(newRecord(null));
            }
            P2.Controls[focusedPanel - NumofP2Records + 1].Visible = false;

            orderItems();
        }

        #endregion

        private void LLL_Click(object sender, EventArgs e)
        {

        }

        private void label21_Click(object sender, EventArgs e)
        {

        }

        private void label17_Click(object sender, EventArgs e)
        {

        }

        private void label18_Click(object sender, EventArgs e)
        {

        }

        private void label19_Click(object sender, EventArgs e)
        {

        }

        private void label20_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.LLL = new System.Windows.Forms.Label();
            this.PTotal = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.TotalOut = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TotalIn = new System.Windows.Forms.TextBox();
            this.P2 = new System.Windows.Forms.Panel();
            this.LineLabel = new System.Windows.Forms.Label();
            this.Scroll_D = new System.Windows.Forms.PictureBox();
            this.Scroll_U = new System.Windows.Forms.PictureBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.lbl_Curr1 = new System.Windows.Forms.Label();
            this.lbl_Project = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txt_Project = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txt_Date1 = new System.Windows.Forms.DateTimePicker();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txt_Curr2 = new System.Windows.Forms.TextBox();
            this.txt_Curr1 = new System.Windows.Forms.TextBox();
            this.L01 = new System.Windows.Forms.Label();
            this.txt_MoneyString = new System.Windows.Forms.TextBox();
            this.PP.SuspendLayout();
            this.PTotal.SuspendLayout();
            this.P2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).BeginInit();
            this.P1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.PTotal);
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.P1);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 3;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(395, 112);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(100, 20);
            this.LLL.TabIndex = 62;
            this.LLL.Text = "حركــــات القيــــد";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.LLL.Click += new System.EventHandler(this.LLL_Click);
            // 
            // PTotal
            // 
            this.PTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.PTotal.Controls.Add(this.label4);
            this.PTotal.Controls.Add(this.TotalOut);
            this.PTotal.Controls.Add(this.label5);
            this.PTotal.Controls.Add(this.TotalIn);
            this.PTotal.Location = new System.Drawing.Point(20, 488);
            this.PTotal.Name = "PTotal";
            this.PTotal.Size = new System.Drawing.Size(335, 60);
            this.PTotal.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(69, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 18);
            this.label4.TabIndex = 108;
            this.label4.Text = "إجمالي دائن";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // TotalOut
            // 
            this.TotalOut.BackColor = System.Drawing.Color.White;
            this.TotalOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TotalOut.Location = new System.Drawing.Point(47, 25);
            this.TotalOut.MaxLength = 200;
            this.TotalOut.Name = "TotalOut";
            this.TotalOut.ReadOnly = true;
            this.TotalOut.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TotalOut.Size = new System.Drawing.Size(109, 20);
            this.TotalOut.TabIndex = 107;
            this.TotalOut.TabStop = false;
            this.TotalOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(183, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 18);
            this.label5.TabIndex = 106;
            this.label5.Text = "إجمالي مدين";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // TotalIn
            // 
            this.TotalIn.BackColor = System.Drawing.Color.White;
            this.TotalIn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TotalIn.Location = new System.Drawing.Point(162, 25);
            this.TotalIn.MaxLength = 200;
            this.TotalIn.Name = "TotalIn";
            this.TotalIn.ReadOnly = true;
            this.TotalIn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TotalIn.Size = new System.Drawing.Size(109, 20);
            this.TotalIn.TabIndex = 105;
            this.TotalIn.TabStop = false;
            this.TotalIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // P2
            // 
            this.P2.Controls.Add(this.LineLabel);
            this.P2.Controls.Add(this.Scroll_D);
            this.P2.Controls.Add(this.Scroll_U);
            this.P2.Controls.Add(this.label21);
            this.P2.Controls.Add(this.label20);
            this.P2.Controls.Add(this.label19);
            this.P2.Controls.Add(this.label18);
            this.P2.Controls.Add(this.label17);
            this.P2.Location = new System.Drawing.Point(20, 120);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(850, 348);
            this.P2.TabIndex = 1;
            this.P2.Visible = false;
            this.P2.Paint += new System.Windows.Forms.PaintEventHandler(this.P2_Paint);
            // 
            // LineLabel
            // 
            this.LineLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.LineLabel.Location = new System.Drawing.Point(19, 69);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new System.Drawing.Size(10, 239);
            this.LineLabel.TabIndex = 73;
            // 
            // Scroll_D
            // 
            this.Scroll_D.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Scroll_D.Location = new System.Drawing.Point(12, 311);
            this.Scroll_D.Name = "Scroll_D";
            this.Scroll_D.Size = new System.Drawing.Size(16, 16);
            this.Scroll_D.TabIndex = 72;
            this.Scroll_D.TabStop = false;
            this.Scroll_D.Click += new System.EventHandler(this.Scroll_D_Click);
            // 
            // Scroll_U
            // 
            this.Scroll_U.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Scroll_U.Location = new System.Drawing.Point(12, 50);
            this.Scroll_U.Name = "Scroll_U";
            this.Scroll_U.Size = new System.Drawing.Size(16, 16);
            this.Scroll_U.TabIndex = 71;
            this.Scroll_U.TabStop = false;
            this.Scroll_U.Click += new System.EventHandler(this.Scroll_U_Click);
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Location = new System.Drawing.Point(786, 30);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(44, 20);
            this.label21.TabIndex = 70;
            this.label21.Text = "#";
            this.label21.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.label21.Click += new System.EventHandler(this.label21_Click);
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(51, 30);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(104, 20);
            this.label20.TabIndex = 69;
            this.label20.Text = "دائن";
            this.label20.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label20.Click += new System.EventHandler(this.label20_Click);
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Location = new System.Drawing.Point(163, 30);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(104, 20);
            this.label19.TabIndex = 68;
            this.label19.Text = "مدين";
            this.label19.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label19.Click += new System.EventHandler(this.label19_Click);
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(332, 30);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(195, 20);
            this.label18.TabIndex = 67;
            this.label18.Text = "ملاحظة";
            this.label18.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label18.Click += new System.EventHandler(this.label18_Click);
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Location = new System.Drawing.Point(585, 30);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(195, 20);
            this.label17.TabIndex = 66;
            this.label17.Text = "اسم الحساب";
            this.label17.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label17.Click += new System.EventHandler(this.label17_Click);
            // 
            // P1
            // 
            this.P1.Controls.Add(this.lbl_Curr1);
            this.P1.Controls.Add(this.lbl_Project);
            this.P1.Controls.Add(this.label22);
            this.P1.Controls.Add(this.txt_Project);
            this.P1.Controls.Add(this.label23);
            this.P1.Controls.Add(this.txt_Date1);
            this.P1.Controls.Add(this.label24);
            this.P1.Controls.Add(this.label25);
            this.P1.Controls.Add(this.txt_Curr2);
            this.P1.Controls.Add(this.txt_Curr1);
            this.P1.Controls.Add(this.L01);
            this.P1.Controls.Add(this.txt_MoneyString);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 80);
            this.P1.TabIndex = 0;
            // 
            // lbl_Curr1
            // 
            this.lbl_Curr1.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Curr1.Location = new System.Drawing.Point(376, 4);
            this.lbl_Curr1.Name = "lbl_Curr1";
            this.lbl_Curr1.Size = new System.Drawing.Size(29, 20);
            this.lbl_Curr1.TabIndex = 92;
            this.lbl_Curr1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbl_Curr1.Visible = false;
            // 
            // lbl_Project
            // 
            this.lbl_Project.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Project.Location = new System.Drawing.Point(220, 14);
            this.lbl_Project.Name = "lbl_Project";
            this.lbl_Project.Size = new System.Drawing.Size(49, 20);
            this.lbl_Project.TabIndex = 91;
            this.lbl_Project.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Location = new System.Drawing.Point(220, 14);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(135, 20);
            this.label22.TabIndex = 90;
            this.label22.Text = "المشروع";
            this.label22.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Project
            // 
            this.txt_Project.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Project.Location = new System.Drawing.Point(220, 35);
            this.txt_Project.MaxLength = 200;
            this.txt_Project.Name = "txt_Project";
            this.txt_Project.Size = new System.Drawing.Size(131, 20);
            this.txt_Project.TabIndex = 3;
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(109, 14);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(85, 20);
            this.label23.TabIndex = 88;
            this.label23.Text = "تاريخ القيد";
            this.label23.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Date1
            // 
            this.txt_Date1.CustomFormat = "tt mm:hh       yyyy-MM-dd";
            this.txt_Date1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date1.Location = new System.Drawing.Point(19, 35);
            this.txt_Date1.Name = "txt_Date1";
            this.txt_Date1.Size = new System.Drawing.Size(172, 20);
            this.txt_Date1.TabIndex = 4;
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Location = new System.Drawing.Point(379, 14);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(89, 20);
            this.label24.TabIndex = 86;
            this.label24.Text = "قيمة العملة";
            this.label24.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location = new System.Drawing.Point(469, 14);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(109, 20);
            this.label25.TabIndex = 85;
            this.label25.Text = "عملة القيد";
            this.label25.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Curr2
            // 
            this.txt_Curr2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Curr2.Location = new System.Drawing.Point(379, 35);
            this.txt_Curr2.MaxLength = 200;
            this.txt_Curr2.Name = "txt_Curr2";
            this.txt_Curr2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Curr2.Size = new System.Drawing.Size(87, 20);
            this.txt_Curr2.TabIndex = 2;
            this.txt_Curr2.Tag = "3";
            this.txt_Curr2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_Curr1
            // 
            this.txt_Curr1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Curr1.Location = new System.Drawing.Point(469, 35);
            this.txt_Curr1.MaxLength = 200;
            this.txt_Curr1.Name = "txt_Curr1";
            this.txt_Curr1.Size = new System.Drawing.Size(109, 20);
            this.txt_Curr1.TabIndex = 1;
            // 
            // L01
            // 
            this.L01.BackColor = System.Drawing.Color.Transparent;
            this.L01.Location = new System.Drawing.Point(638, 14);
            this.L01.Name = "L01";
            this.L01.Size = new System.Drawing.Size(195, 20);
            this.L01.TabIndex = 61;
            this.L01.Text = "بيان القيد";
            this.L01.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_MoneyString
            // 
            this.txt_MoneyString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_MoneyString.Location = new System.Drawing.Point(611, 35);
            this.txt_MoneyString.MaxLength = 200;
            this.txt_MoneyString.Name = "txt_MoneyString";
            this.txt_MoneyString.Size = new System.Drawing.Size(222, 20);
            this.txt_MoneyString.TabIndex = 0;
            // 
            // ByHand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(919, 611);
            this.Controls.Add(this.PP);
            this.Name = "ByHand";
            this.Text = "ByHand";
            this.PP.ResumeLayout(false);
            this.PTotal.ResumeLayout(false);
            this.PTotal.PerformLayout();
            this.P2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).EndInit();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
