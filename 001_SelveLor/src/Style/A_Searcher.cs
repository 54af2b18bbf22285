using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Style;

namespace SelveLor.Classes
{
    /// <summary>
    /// The search box of the screens: as the user types in txt, a list under it (on PP) shows the
    /// matching rows of the type's table (accounts, items, projects, stores, users...). Choosing a
    /// row (Enter, click) writes its string in txt, its id in lblId, its second value (barcode,
    /// rate, phone) in lbl2 when that is another control, its name in lblName, and moves the focus
    /// to next. The screens react to the id through lblId's TextChanged.
    /// </summary>
    public partial class A_Searcher
    {
        public string theType;
        /// <summary>More SQL conditions, each starting with " and ".</summary>
        public string otherSearchOptions = "";

        readonly Control P, PP, lblId, lbl2, lblName, next;
        readonly TextBox txt;
        readonly int Width, widthPlace, Top;
        readonly bool sit_DropDown, St_Store, st_isAccId, st_Barcode;
        readonly PictureBox pic;
        readonly MySqlCommand cmd;
        /// <summary>The invoice or order screen the searcher belongs to, when there is one.</summary>
        public readonly Form form24, formOrder;
        readonly ListBox LPanel = new ListBox();
        List<string[]> rows = new List<string[]>();
        bool choosing = false, paused = false;

        public A_Searcher(Control P, Control PP, TextBox txt, Control lblId, Control lbl2, Control next, string type = "Account",
            int Width = 4, int widthPlace = 4, int Top = 0, bool sit_DropDown = false, bool St_Store = false, bool st_isAccId = true,
            bool st_Barcode = false, PictureBox pic = null, MySqlCommand cmd = null, Form form24 = null, Form formOrder = null)
            : this(P, PP, txt, lblId, lbl2, null, next, type, Width, widthPlace, Top, sit_DropDown, St_Store, st_isAccId, st_Barcode, pic, cmd, form24, formOrder)
        {
        }

        public A_Searcher(Control P, Control PP, TextBox txt, Control lblId, Control lbl2, Control lblName, Control next, string type,
            int Width = 4, int widthPlace = 4, int Top = 0, bool sit_DropDown = false, bool St_Store = false, bool st_isAccId = true,
            bool st_Barcode = false, PictureBox pic = null, MySqlCommand cmd = null, Form form24 = null, Form formOrder = null)
        {
            this.P = P; this.PP = PP ?? P; this.txt = txt; this.lblId = lblId; this.lbl2 = lbl2; this.lblName = lblName; this.next = next;
            theType = type; this.Width = Width; this.widthPlace = widthPlace; this.Top = Top;
            this.sit_DropDown = sit_DropDown; this.St_Store = St_Store; this.st_isAccId = st_isAccId; this.st_Barcode = st_Barcode;
            this.pic = pic; this.cmd = cmd; this.form24 = form24; this.formOrder = formOrder;
            LPanel.Visible = false;
            LPanel.Font = ControlsStyle.coconFont[4];
            LPanel.RightToLeft = RightToLeft.Yes;
            LPanel.IntegralHeight = false;
            LPanel.Height = 160;
            LPanel.MouseClick += (s, e) => Choose();
            this.PP.Controls.Add(LPanel);
            DisposeORInitCtrl(false);
        }

        /// <summary>The list is showing.</summary>
        public bool IsSearcherActive { get { return LPanel.Visible; } }

        public void HideLPanel() { LPanel.Visible = false; }

        /// <summary>Takes the handlers off the text box (true: while code fills it) or puts them back (false).</summary>
        public void DisposeORInitCtrl(bool dispose)
        {
            txt.TextChanged -= Txt_TextChanged; txt.KeyDown -= Txt_KeyDown; txt.Enter -= Txt_Enter; txt.Leave -= Txt_Leave;
            if (pic != null) pic.Click -= Pic_Click;
            paused = dispose;
            if (dispose) { HideLPanel(); return; }
            txt.TextChanged += Txt_TextChanged; txt.KeyDown += Txt_KeyDown; txt.Enter += Txt_Enter; txt.Leave += Txt_Leave;
            if (pic != null) pic.Click += Pic_Click;
        }

        public void Dispose()
        {
            DisposeORInitCtrl(true);
            LPanel.Dispose();
        }

        void Txt_Enter(object sender, EventArgs e) { if (sit_DropDown) Search(""); }
        void Txt_Leave(object sender, EventArgs e) { if (!LPanel.Focused) HideLPanel(); }
        void Pic_Click(object sender, EventArgs e) { txt.Focus(); Search(""); }

        void Txt_TextChanged(object sender, EventArgs e)
        {
            if (choosing || paused || !txt.Enabled) return;
            if (txt.Text.Trim() == "")
            {
                lblId.Text = "";
                HideLPanel();
                return;
            }
            Search(txt.Text.Trim());
        }

        void Txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled && forwarded) return; // the screen's own KeyDown has handled this key and forwarded it (txtKeyDown)
            if (e.KeyCode == Keys.Down && LPanel.Visible && LPanel.Items.Count > 0)
                LPanel.SelectedIndex = Math.Min(LPanel.SelectedIndex + 1, LPanel.Items.Count - 1);
            else if (e.KeyCode == Keys.Up && LPanel.Visible && LPanel.Items.Count > 0)
                LPanel.SelectedIndex = Math.Max(LPanel.SelectedIndex - 1, 0);
            else if (e.KeyCode == Keys.Escape && LPanel.Visible)
                HideLPanel();
            else if (e.KeyCode == Keys.Return)
            {
                string t = txt.Text.Trim();
                // An exact id (st_isAccId) or barcode (st_Barcode) is taken as it is typed.
                int exact = rows.FindIndex(r => (st_isAccId && r[0] == t) || (st_Barcode && r.Length > 2 && (r[2] ?? "").Split(',', '█').Contains(t)));
                if (exact >= 0) LPanel.SelectedIndex = exact;
                if (LPanel.Visible && LPanel.SelectedIndex >= 0) Choose();
                else if (lblId.Text != "") next?.Focus();
            }
            else return;
            e.Handled = e.SuppressKeyPress = true;
        }

        void Choose()
        {
            if (LPanel.SelectedIndex < 0 || LPanel.SelectedIndex >= rows.Count) return;
            string[] row = rows[LPanel.SelectedIndex];
            HideLPanel();
            choosing = true;
            try
            {
                LastString = txt.Text;
                txt.Text = row[1];
                if (lbl2 != null && lbl2 != lblId && lbl2 != txt) lbl2.Text = row[2];
                if (lblName != null) lblName.Text = row[1];
                // The unit's row: its item and unit ("item unit"), which the 2024 barcode box reads from the tag.
                if (St_Store) txt.Tag = row[1];
                lblId.Text = row[0];
            }
            finally { choosing = false; }
            next?.Focus();
        }

        /// <summary>
        /// The query of the type: SELECT id, string, second FROM ... WHERE ... . Account types name
        /// the AccountSearchers row after "AccountChild" (AccountChildSell: searcher "Sell").
        /// </summary>
        string Query()
        {
            string t = theType;
            if (t.StartsWith("ItemParent") && t.Length > "ItemParent".Length && char.IsDigit(t["ItemParent".Length]))
                return "SELECT ItemId, ItemString, Barcode FROM items WHERE IFNULL(IsActive, 'Y') <> 'N' AND ItemParent = '" + MySqlHelper.EscapeString(t.Substring(10)) + "'";
            // The profiles of the profile tree (SubItem1: SType 1), by their names in the language.
            if (t.StartsWith("SubItem"))
                return "SELECT s.Id, w.WordString, s.Barcode FROM subitem AS s JOIN subitemwords AS w ON w.theId = s.Id AND w.LangId = ?lang WHERE s.SType = " + int.Parse(t.Substring("SubItem".Length));
            if (t.StartsWith("Item") || t == "item" || t == "Map")
            {
                // St_Store: the items are counted by their units (option Items-Unit-Equivalent), each unit with its
                // own barcode (as ItemUnitEquivalent.BarcodeSearcher finds them): a row for each unit, "item unit".
                if (St_Store)
                    return "SELECT ItemId, ItemUnitLabel, Barcode FROM (SELECT i.ItemId, CONCAT(i.ItemString, ' ', ie.ItemUnit) AS ItemUnitLabel, ie.Barcode, i.IsActive"
                        + " FROM itemunitequivalent AS ie JOIN items AS i ON i.ItemId = ie.theItemId) AS u WHERE IFNULL(IsActive, 'Y') <> 'N'";
                string q = "SELECT ItemId, ItemString, Barcode FROM items WHERE IFNULL(IsActive, 'Y') <> 'N'";
                if (t.StartsWith("ItemParent")) q += " AND ChRange > 0";
                else q += " AND (ChRange = 0 OR ChRange IS NULL)";
                return q;
            }
            if (t == "Account") return "SELECT AccountId, AccountString, Tel1 FROM accounts WHERE IFNULL(IsActive, 'Y') <> 'N'";
            if (t == "AccountParent") return "SELECT AccountId, AccountString, Tel1 FROM accounts WHERE IFNULL(IsActive, 'Y') <> 'N' AND AccountType = 2";
            if (t == "AccountPhone") return "SELECT AccountId, AccountString, Tel1 FROM accounts WHERE IFNULL(IsActive, 'Y') <> 'N' AND IFNULL(AccountType, 1) <> 2";
            if (t == "Doctor") return "SELECT DoctorId, DoctorString, Mobile FROM doctors WHERE 1 = 1";
            if (t == "Employee" || t.StartsWith("AccountChild"))
            {
                string q = "SELECT AccountId, AccountString, Tel1 FROM accounts WHERE IFNULL(IsActive, 'Y') <> 'N' AND IFNULL(AccountType, 1) <> 2";
                if (t == "Employee")
                    return q + " AND (AccountType IN (SELECT AccountTypeId FROM accounttypes WHERE isEmp = 'Y') OR IFNULL(EmployeeId, '0') NOT IN ('0', ''))";
                string searcher = t.StartsWith("AccountChild") ? t.Substring("AccountChild".Length) : t;
                string types = searcher == "" ? "" : AccountSearchers.retriveSearcher(searcher).SearcherType;
                if (types.StartsWith("N")) return q + " AND AccountType NOT IN " + types.Substring(1);
                return types == "" ? q : q + " AND AccountType IN " + types;
            }
            if (t.StartsWith("AccountType")) return "SELECT AccountTypeId, AccountTypeString, '' FROM accounttypes WHERE IFNULL(IsActive, 'Y') <> 'N'";
            if (t.ToLower().StartsWith("project")) return "SELECT ProjectId, ProjectString, ProjectAcc FROM projects WHERE IFNULL(IsActive, 'Y') <> 'N'";
            if (t.StartsWith("CurrVal")) return "SELECT CurrId, CurrString, CurrVal FROM currency WHERE IFNULL(IsActive, 'Y') <> 'N'";
            switch (t)
            {
                case "Store": return "SELECT StoreId, StoreString, DefAccount FROM stores WHERE IFNULL(IsActive, 'Y') <> 'N'";
                case "User": return "SELECT UserId, UserString, UserTen FROM users WHERE IFNULL(IsActive, 'Y') <> 'N'";
                case "Resource": return "SELECT ResourceId, ResourceString, ResourceAcc FROM resources WHERE IFNULL(IsActive, 'Y') <> 'N'";
                case "Place": return "SELECT AddressId, AddressString, '' FROM places WHERE IFNULL(IsActive, 'Y') <> 'N'";
                case "Group": return "SELECT CategoryID, CategoryString, '' FROM privilegescategories WHERE 1 = 1";
                case "tax": return "SELECT TaxId, TaxString, TaxValue FROM taxes WHERE IFNULL(IsActive, 'Y') <> 'N'";
                case "Discount": return "SELECT DiscountId, DiscountString, DiscountValue FROM discounts WHERE IFNULL(IsActive, 'Y') <> 'N'";
                case "pricelist": return "SELECT PriceListId, PriceListString, PriceListType FROM pricelists WHERE IFNULL(IsActive, 'Y') <> 'N'";
                case "ParticipationType": return "SELECT id, PTString, PPirce FROM participationtype WHERE 1 = 1";
                // The display in a derived column: Search splits the columns at their commas.
                case "Order": return "SELECT OrderId, OrderLabel, theAccountId FROM (SELECT *, CONCAT(OrderId, ' ', IFNULL(ManualId, '')) AS OrderLabel FROM orders) AS o WHERE 1 = 1";
                case "myforms": return "SELECT FormString, Formtext, Id FROM myforms WHERE 1 = 1";
                case "TReports": return "SELECT Id, TReportString, TReportDesc FROM treports WHERE isActive = 'Y'";
                case "TComponents": return "SELECT Id, TComponentString, ReportId FROM tcomponents WHERE isActive = 'Y'";
                case "TDropDownList": return "SELECT GroupID, tname, '' FROM tdropdownlist WHERE Id IN (SELECT MIN(Id) FROM tdropdownlist GROUP BY GroupID)";
                case "words": return "SELECT WordId, WordString, type FROM words WHERE LangId = '" + MySqlHelper.EscapeString(Welcome.Globals.GlobalVars.lang) + "'";
            }
            return null;
        }

        /// <summary>Fills the list with up to 50 rows whose string (or id, or second value) holds text.</summary>
        void Search(string text)
        {
            string q = Query();
            if (q == null) return;
            MySqlCommand c = cmd ?? MySQLClass.cmd1;
            rows = new List<string[]>();
            try
            {
                string[] cols = q.Substring(7, q.IndexOf(" FROM ") - 7).Split(',').Select(s => s.Trim()).ToArray();
                c.CommandText = q + otherSearchOptions + (text == "" ? "" : " AND (" + cols[1] + " LIKE ?txt OR " + cols[0] + " LIKE ?start"
                    + (cols[2].StartsWith("'") ? "" : " OR " + cols[2] + " LIKE ?txt") + ")") + " ORDER BY " + cols[1] + " LIMIT 50";
                c.Parameters.Clear();
                c.Parameters.AddWithValue("?txt", "%" + text + "%");
                c.Parameters.AddWithValue("?start", text + "%");
                c.Parameters.AddWithValue("?lang", Welcome.Globals.GlobalVars.lang);
                using (MySqlDataReader r = c.ExecuteReader())
                    while (r.Read())
                        rows.Add(new[] { r[0].ToString(), r[1].ToString(), r[2].ToString() });
            }
            catch { }
            LPanel.Items.Clear();
            LPanel.Items.AddRange(rows.Select(r => (object)r[1]).ToArray());
            if (rows.Count == 0) { HideLPanel(); return; }
            // A row given as the host (a row control smaller than the list) gives the list to the first
            // container that holds it under the box.
            Control host = PP;
            if (PP is UserControl && PP.Height < LPanel.Height)
                while (host.Parent != null && host.Height < host.PointToClient(txt.Parent.PointToScreen(txt.Location)).Y + txt.Height + Top + LPanel.Height)
                    host = host.Parent;
            if (LPanel.Parent != host) host.Controls.Add(LPanel);
            Point at = host.PointToClient(txt.Parent.PointToScreen(txt.Location));
            LPanel.Width = txt.Width * Width / 4;
            LPanel.Left = at.X + txt.Width * widthPlace / 4 - LPanel.Width;
            LPanel.Top = at.Y + txt.Height + Top;
            LPanel.SelectedIndex = 0;
            LPanel.Visible = true;
            LPanel.BringToFront();
        }
    }
}
