using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Money;

namespace SelveLor.Welcome.Globals
{
    /// <summary>The members of FunctionsClass that the money and notes screens call.</summary>
    public static partial class FunctionsClass
    {
        /// <summary>
        /// The current user's privilege level on the account (table category_account: "0" to
        /// "5"), "" when the user has none set there or is the administrator.
        /// </summary>
        public static string User_Privilage(string accountId)
        {
            if (Global.UserParameter.CurrentUser == null || Global.Functions.IsAdmin()) return "";
            if (Classes.Category_Account.AccUserPriv == null) Classes.Category_Account.PrepareCat_User_Acc_Privilege();
            return Classes.Category_Account.AccUserPriv.TryGetValue(Global.UserParameter.CurrentUser.UserId + "_" + accountId, out string level) ? level : "";
        }

        /// <summary>
        /// A line of the cheque reader ("&lt;number &lt;bank/branch owner-account&lt;", as the scanner
        /// writes it) goes into the first cheque row without a number; addRow adds one when there is none.
        /// </summary>
        public static void FillCheckDataAsync(string line, Panel P2, Action addRow)
        {
            CheckDetail row = P2.Controls.OfType<CheckDetail>().FirstOrDefault(r => string.IsNullOrEmpty(r.GetCheckData1().ChID));
            if (row == null)
            {
                addRow();
                row = P2.Controls.OfType<CheckDetail>().Last();
            }
            string[] parts = line.Trim().Split(' ');
            row.GetCheckData();
            row.Check.ChID = parts[0].Substring(1);
            row.Check.BankId = int.Parse(parts[1].Split('/')[0].Substring(1));
            row.Check.AccountOwnerNo = parts[2].Substring(0, parts[2].Length - 1);
            row.LoadData(false);
        }

        /// <summary>
        /// F6: the last cheque row with a value is copied into the row after it (addRow adds one
        /// when it is the last), with the next number and a due date a month later.
        /// </summary>
        public static void ChecksInOutF6(Panel P2, Action addRow)
        {
            var rows = P2.Controls.OfType<CheckDetail>().ToList();
            int last = rows.FindLastIndex(r => r.GetCheckData1().CheckValue != 0);
            if (last < 0) return;
            if (last == rows.Count - 1)
            {
                addRow();
                rows = P2.Controls.OfType<CheckDetail>().ToList();
            }
            var from = rows[last].GetCheckData();
            var to = rows[last + 1].Check;
            to.ChID = long.TryParse(from.ChID, out long no) ? (no + 1).ToString() : from.ChID;
            to.BankId = from.BankId;
            to.BranchBank = from.BranchBank;
            to.AccountOwnerNo = from.AccountOwnerNo;
            to.CheckString = from.CheckString;
            to.CheckValue = from.CheckValue;
            to.CheckDate = from.CheckDate.AddMonths(1);
            rows[last + 1].LoadData(false);
            rows[last + 1].setfocusto();
        }

        /// <summary>
        /// Tabs on MainPanel: a label for each panel of PLIST, captioned from STRLIST, in a row from
        /// the right at its top; a click shows that panel (under the row) and hides the others. The
        /// first is shown.
        /// </summary>
        public static void CreateMyTab(Panel MainPanel, List<Panel> PLIST, List<string> STRLIST)
        {
            var labels = new List<Label>();
            for (int i = 0; i < PLIST.Count; i++)
            {
                Panel page = PLIST[i];
                Label tab = new Label
                {
                    Text = STRLIST[i],
                    Cursor = Cursors.Hand,
                    Location = new Point(MainPanel.Width - 113 * (i + 1) - 3, 4),
                    Size = new Size(110, 30),
                    TextAlign = ContentAlignment.MiddleCenter,
                    Font = Style.ControlsStyle.coconFont[4],
                    ForeColor = Color.White,
                    BackColor = Style.ControlsStyle.getColor(1, 0),
                    Tag = "MyTabLabel",
                    Anchor = AnchorStyles.Top | AnchorStyles.Right
                };
                MainPanel.Controls.Add(tab);
                labels.Add(tab);
                tab.Click += (s, e) =>
                {
                    foreach (Label l in labels) l.BackColor = Style.ControlsStyle.getColor(1, 0);
                    tab.BackColor = Style.ControlsStyle.getColor(1, -30);
                    foreach (Panel p in PLIST) p.Visible = p == page;
                    page.BringToFront();
                };
                page.Visible = i == 0;
            }
            if (labels.Count > 0) labels[0].BackColor = Style.ControlsStyle.getColor(1, -30);
        }

        /// <summary>
        /// Writes value in a searcher's box as the user types a name and takes it with Return: the
        /// box's searcher lists the rows holding it and writes the first one's id in lblId. A blank
        /// value leaves both as they are, and so does the value already in the box with its id chosen.
        /// </summary>
        public static void PopulateSercherValue(Control lblId, TextBox txt, string value)
        {
            if (string.IsNullOrWhiteSpace(value) || (txt.Text == value && lblId.Text != "")) return;
            lblId.Text = "";
            txt.Text = value;
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(txt, new object[] { new KeyEventArgs(Keys.Return) });
        }
    }
}
