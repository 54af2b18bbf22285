#define DEBUG
#define TRACE
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Money {
    public partial class MoneyInOut : Form {
        const int _ADD = 0;
        const int _EDIT = 1;
        public Panel PP;
        private Panel PTotal;
        private Label label3;
        private TextBox txt_Total;
        private Panel P2;
        private Label LL;
        private Label label27;
        private DateTimePicker txt_Date2;
        private Label lbl_Cat2;
        private Label label2;
        private TextBox txt_Cat2;
        private Label lbl_Cat1;
        private Label label18;
        private TextBox txt_Cat1;
        private Label label20;
        private TextBox txt_Note2;
        private Label label21;
        private TextBox txt_Note1;
        private TextBox lbl_Project;
        private Label label22;
        private TextBox txt_Project;
        private Label label23;
        private DateTimePicker txt_Date1;
        private Label label24;
        private Label label25;
        private TextBox txt_Curr2;
        private TextBox txt_Curr1;
        private Label label26;
        private TextBox txt_AccountString;
        private Panel P1;
        private Label L1;
        private Label L0;
        Label LEnd = new Label();
        private Label txt_AccountId;
        String FRMTYPE = "";

        Classes.Money money = null;
        int formType = _ADD;

        public MoneyInOut(String thisFormType) {
            InitializeComponent();
            // thisFormType must hold at least two parts split by '_'. The second part is "0" for a
            // new voucher or the id of a saved one to load, and long.Parse throws on any other
            // text.
            String[] Fs = thisFormType.Split('_');
            FRMTYPE = Fs[0];
            if (Fs[1].Equals("0")) {
                money = new Classes.Money();
                setFormType(0);
            } else {
                money = Classes.Money.retreiveMoney(long.Parse(Fs[1]), MySQLClass.cmd1, "money", "moneydet");
                setFormType(1);
            }

            EffectsClass.TextBox_Effects(txt_AccountString);

            // fonts
            txt_Date1.Font = txt_Date2.Font = txt_AccountString.Font = txt_Note1.Font = txt_Note2.Font = txt_Cat1.Font = txt_Cat2.Font = ControlsStyle.coconFont[4];
            txt_Total.Font = ControlsStyle.coconFont[5];
            LL.Font = L0.Font = ControlsStyle.coconFont[6];
            L1.Font = ControlsStyle.coconFont[7];
            lbl_Project.BackColor = Color.White;
            P1.AutoScroll = true;
            LEnd.Size = new Size(100, 100);
            LEnd.BackColor = Color.Transparent;
            // From here P1 holds three fixed controls (L1, L0, LEnd). The Count checks against 3,
            // 4 and 5 elsewhere count group-box rows on top of these.
            P1.Controls.Add(LEnd);
            P2.BackgroundImage = Image.FromFile("SystemFiles/Win8/Bg/pink.jpg");
            P2.BackgroundImageLayout = ImageLayout.Stretch;
            P1.BackgroundImage = Image.FromFile("SystemFiles/Win8/Bg/green.jpg");
            P1.BackgroundImageLayout = ImageLayout.Stretch;
            PTotal.BackgroundImage = Image.FromFile("SystemFiles/Win8/Bg/orange.jpg");
            PTotal.BackgroundImageLayout = ImageLayout.Stretch;
            EffectsClass.win8Panel(PP, new Panel(), "violet", "save", "إضافة القيد", 1, 3, 4, Save);
            EffectsClass.win8Panel(PP, new Panel(), "turquoise", "back", "رجوع للخلف", 1, 4, 4, null);
            ControlsStyle.DateTimePicker_LangProblem(txt_Date1, "DateTime");
            ControlsStyle.DateTimePicker_LangProblem(txt_Date2, "DateTime");
            orderItems();
        }
        /// <summary>
        /// Only records the mode: 0 matches _ADD and 1 matches _EDIT. Save reads it to choose
        /// insert or update.
        /// </summary>
        void setFormType(int type) {
            formType = type;
            switch (formType) {
                case 0:
                    break;
                case 1:
                    break;
            }
        }
        /// <summary>
        /// Stacks the row group boxes from y=60 with a 10 px gap. Two collapsed rows sit at 60 and
        /// 148, and LEnd lands at 316 so the scroll area runs past the last row.
        /// </summary>
        void orderItems() {
            int top = 60;
            int scrollValue = P1.VerticalScroll.Value;
            // In an AutoScroll panel, Top is relative to the scrolled view. Layout is therefore
            // done at scroll 0, and the user's position is restored afterwards.
            P1.VerticalScroll.Value = 0;
            for (int i = 0; i < P1.Controls.Count; i++) {
                if (P1.Controls[i].GetType().ToString().EndsWith("GroupBox")) {
                    P1.Controls[i].Top = top;
                    // Every GroupBox in P1 must carry a non-null Tag, either "Ex" or "No".
                    if (P1.Controls[i].Tag.ToString().Equals("Ex"))
                        P1.Controls[i].Height = 185;
                    else
                        P1.Controls[i].Height = 78;
                    top = top + P1.Controls[i].Height + 10;
                }
            }
            LEnd.Top = top + 80;
            checkScroll();
            P1.VerticalScroll.Value = scrollValue;
        }
        void checkScroll() {
            // Both branches keep the right edge at 575 (10+565, 25+550), so the panel grows
            // leftward to make room for the scrollbar.
            if (P1.VerticalScroll.Visible) {
                P1.Width = 565;
                P1.Left = 10;
            } else {
                P1.Width = 550;
                P1.Left = 25;
            }
        }
        MoneyDet getDet1(int j) {
            if (P1.Controls.Count <= j) return null;
            MoneyDet det = new MoneyDet();
            for (int i = 0; i < P1.Controls[j].Controls.Count; i++) {
                switch (P1.Controls[j].Controls[i].Name) {
                    case "LBID":
                        String AccountId = P1.Controls[j].Controls[i].Text.Trim();
                        if (AccountId.Equals("")) return null;
                        det.theAccountId = AccountId;
                        break;
                    case "MM":
                        double rowValue;
                        if (double.TryParse(P1.Controls[j].Controls[i].Text.Trim(), out rowValue)) det.MoneyPos = rowValue;
                        break;
                }
            }
            return det;
        }
        /// <summary>
        /// Books the same amount as getDet1 to the header account on the other side, so every row
        /// yields a balanced pair of entries.
        /// </summary>
        MoneyDet getDet2(int j) {
            if (P1.Controls.Count <= j) return null;
            MoneyDet det = new MoneyDet();
            det.theAccountId = txt_AccountId.Text;
            for (int i = 0; i < P1.Controls[j].Controls.Count; i++) {
                switch (P1.Controls[j].Controls[i].Name) {
                    case "MM":
                        double rowValue;
                        if (double.TryParse(P1.Controls[j].Controls[i].Text.Trim(), out rowValue)) det.MoneyNeg = rowValue;
                        break;
                }
            }
            return det;
        }
        void Save(Object sender, EventArgs e) {
            double MM;
            // The total is one-decimal text, so a sum such as 0.04 shows as "0.0" and is refused
            // here.
            if (!double.TryParse(txt_Total.Text, out MM)) MM = 0;
            if (MM <= 0) {
                MessageBox.Show("لا يمكن إضافة قيد بقيمة صفر");
                return;
            }
            money.MoneyString = "سند قبض";
            money.MoneyType = "MoneyIn";
            // Cleared first so that saving again rebuilds the details instead of appending
            // duplicates.
            money.MoneyDetailList.Clear();
            for (int i = 0; i < P1.Controls.Count; i++) if (P1.Controls[i].GetType().ToString().EndsWith("GroupBox")) {
                MoneyDet det1 = getDet1(i);
                MoneyDet det2 = getDet2(i);
                if (det1 != null && !det1.theAccountId.Equals("")) money.AddDetail(det1);
                if (det2 != null && !det2.theAccountId.Equals("")) money.AddDetail(det2);
            }
            switch (formType) {
                case 0:
                    money.Insert(MySQLClass.cmd1, "money", "moneydet");
                    // Switches to edit mode so a second press updates the inserted voucher rather
                    // than inserting another.
                    setFormType(1);
                    break;
                case 1:
                    money.Update(null, "money", "moneydet");
                    break;
            }
        }
        bool isNotFirstTime = false;
        private void PP_Paint(object sender, PaintEventArgs e) {
            // Paint fires repeatedly, so the flag makes sure the searchers are created only on the
            // first paint.
            if (!isNotFirstTime) {
                isNotFirstTime = true;
                new A_Searcher(P2, PP, txt_Project, lbl_Project, lbl_Project, txt_Date1, "ProjectCombo1", 4, 4);
                new A_Searcher(P2, PP, txt_AccountString, txt_AccountId, txt_AccountId, txt_Date1, "Account", 4, 4);
                new A_Searcher(P2, PP, txt_Curr1, txt_Curr2, txt_Curr2, txt_Date1, "CurrValCombo1", 4, 4);
            }
        }
        GroupBox newRecord(MoneyDet det = null) {
            if (det == null) {
                det = new MoneyDet();
            }
            GroupBox GR = new GroupBox();
            GR.Location = new Point(13, 0);
            GR.Size = new Size(520, 78);
            GR.BackColor = Color.Transparent;
            GR.Tag = "No";
            ComboBox CB = new ComboBox();
            CB.Items.Add("نقدا");
            CB.Items.Add("شيك");
            CB.Items.Add("خصم");
            CB.DropDownStyle = ComboBoxStyle.DropDownList;
            CB.Bounds = new Rectangle(425, 35, 85, 20);
            CB.Font = ControlsStyle.coconFont[5];
            GR.Controls.Add(CB);
            TextBox TBName = new TextBox();
            TBName.BorderStyle = BorderStyle.FixedSingle;
            TBName.Bounds = new Rectangle(145, 35, 265, 20);
            GR.Controls.Add(TBName);
            Label LBS = new Label();
            LBS.Bounds = new Rectangle(295, 20, 115, 15);
            LBS.BackColor = Color.Transparent;
            LBS.ForeColor = Color.White;
            LBS.Text = "إلى الصندوق";
            GR.Controls.Add(LBS);
            Label LBID = new Label();
            LBID.Name = "LBID";
            LBID.Bounds = new Rectangle(145, 19, 70, 15);
            LBID.BackColor = Color.Transparent;
            LBID.ForeColor = Color.White;
            LBID.RightToLeft = RightToLeft.No;
            GR.Controls.Add(LBID);
            Label LBM = new Label();
            LBM.Bounds = new Rectangle(10, 20, 110, 15);
            LBM.BackColor = Color.Transparent;
            LBM.ForeColor = Color.White;
            LBM.Text = "القيمة";
            GR.Controls.Add(LBM);
            TextBox TBM = new TextBox();
            TBM.BorderStyle = BorderStyle.FixedSingle;
            TBM.Bounds = new Rectangle(10, 35, 110, 20);
            TBM.RightToLeft = RightToLeft.No;
            TBM.Font = ControlsStyle.coconFont[5];
            TBM.TextAlign = HorizontalAlignment.Center;
            TBM.Name = "MM";
            TBM.Text = "0.0";
            TBM.TextChanged += Money_TextChanged;
            GR.Controls.Add(TBM);
            PictureBox Expander = new PictureBox();
            Expander.Bounds = new Rectangle(125, 42, 16, 16);
            Expander.Cursor = Cursors.Hand;
            Expander.Image = Image.FromFile("SystemFiles/V-Imgs/down.png");
            Expander.Visible = false;
            GR.Controls.Add(Expander);
            CB.SelectedIndexChanged += delegate (Object sender, EventArgs e) {
                // Changing the type collapses the row. Only the cheque option shows the expander.
                GR.Tag = "No";
                Expander.Image = Image.FromFile("SystemFiles/V-Imgs/down.png");
                orderItems();
                if (CB.SelectedIndex == 0) { //الصندوق
                    Expander.Visible = false;
                    TBName.Enabled = false;
                    TBName.Text = new Classes.Accounts(MySQLClass.UserOptions[7]).AccountString;
                    LBID.Text = MySQLClass.UserOptions[7];
                    TBName.Enabled = true;
                } else if (CB.SelectedIndex == 1) {//الشيكات
                    Expander.Visible = true;
                    TBName.Enabled = false;
                    TBName.Text = new Classes.Accounts(MySQLClass.UserOptions[8]).AccountString;
                    LBID.Text = MySQLClass.UserOptions[8];
                    TBName.Enabled = true;
                } else {
                    Expander.Visible = false;
                }
            };
            // Only the first row (nothing yet beyond the three fixed controls) defaults to cash.
            // This fires the handler above before GR is in P1.
            if (P1.Controls.Count < 4)
                CB.SelectedIndex = 0;
            A_Searcher ASearchAccounts = new A_Searcher(GR,
                P1, TBName, LBID, LBID, TBName, "Account", 5, 3);
            Expander.Click += delegate (object sender, EventArgs e) {
                if (GR.Tag.ToString().Equals("No")) {
                    GR.Tag = "Ex";
                    Expander.Image = Image.FromFile("SystemFiles/V-Imgs/up.png");
                } 
                else {
                    GR.Tag = "No";
                    Expander.Image = Image.FromFile("SystemFiles/V-Imgs/down.png");
                }
                orderItems();
            };
            // Attached after the default selection so that the default fill does not run this
            // while GR is outside P1, where IndexOf returns -1.
            LBID.TextChanged += delegate (Object sender, EventArgs e) {
                int pos = P1.Controls.IndexOf(GR);
                bool isHaveNext = false;
                if (pos + 1 < P1.Controls.Count) isHaveNext = true;
                String nextID = "";
                if (isHaveNext) {
                    for (int i = 0; i < P1.Controls[pos + 1].Controls.Count; i++)
                        if (P1.Controls[pos + 1].Controls[i].Name.Equals("LBID"))
                            nextID = P1.Controls[pos + 1].Controls[i].Text;
                }
                Money_TextChanged(null, null);
                // Keeps one trailing blank row. Filling the last row appends a new one, and
                // clearing a row drops the blank row after it.
                if (LBID.Text.Equals("")) {
                    if (isHaveNext && nextID.Equals("")) {
                        EffectsClass.ClearAll(P1.Controls[pos + 1]);
                    }
                } else {
                    if (!isHaveNext) {
                        GroupBox GN = newRecord();
                        P1.Controls.Add(GN);
                        orderItems();
                    }
                }
            };
            EffectsClass.TextBox_Effects(TBName);
            EffectsClass.TextBox_Effects(TBM, "1");
            return GR;
        }
        private void Money_TextChanged(object sender, EventArgs e) {
            // With the three fixed controls, fewer than five means at most one row, so a second
            // row is added.
            if (P1.Controls.Count < 5) {
                GroupBox GR = newRecord();
                P1.Controls.Add(GR);
                orderItems();
            }
            double Total = 0;
            for (int i = 0; i < P1.Controls.Count; i++) {
                if (P1.Controls[i].GetType().ToString().EndsWith("GroupBox")) {
                    // Only rows with an account count toward the total, and a non-numeric amount
                    // counts as nothing. For example, 12.5 and 3 give "15.5".
                    if (!EffectsClass.getControlByName(P1.Controls[i], "LBID").Text.Equals("")) {
                        double rowValue;
                        if (double.TryParse(EffectsClass.getControlByName(P1.Controls[i], "MM").Text, out rowValue)) Total += rowValue;
                    }
                }
            }
            txt_Total.Text = Total.ToString("0.0");
        }

        private void txt_AccountId_TextChanged(object sender, EventArgs e) {
            if (txt_AccountId.Text.Trim().Equals("")) {
                L1.Visible = true;
                LEnd.Top = 0;
                // The i-- assumes ClearAll removes the row from P1. Otherwise the same index would
                // be cleared forever.
                for (int i = 0; i < P1.Controls.Count; i++) {
                    if (P1.Controls[i].GetType().ToString().EndsWith("GroupBox")) {
                        EffectsClass.ClearAll(P1.Controls[i]);
                        i--;
                    }
                }
            } else {
                L1.Visible = false;
                // Exactly three controls means no rows yet, so picking an account adds the first
                // row.
                if (P1.Controls.Count == 3) {
                    GroupBox GR = newRecord();
                    P1.Controls.Add(GR);
                    orderItems();
                }
            }
            checkScroll();
        }
    }
}
